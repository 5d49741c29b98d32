using System;


namespace TorvoZo.OposCashDesk
{
   /// <summary>
   /// Exception Class for an item which is thrown when a CashDeskController error occurs
   /// </summary>
   [Serializable]
   public class CashDeskControllerException : Exception
   {
      /// <summary>
      /// Error type of a CashDeskController
      /// </summary>
      public enum Error
      {
         Unknown = 0x00,                  // Unknown

         IncompleteOrder = 0x01,          // Incomplete Order

         CashDeskBusy = 0x02              // CashDesk is busy
      }

      /// <summary>
      /// This value is set in the constructor and has no public accessor.
      /// </summary>
      private Error _error;               // Error value of the Exception object

      /// <summary>
      /// The message is passed to the base Exception, and the error category is kept separately.
      /// </summary>
      public CashDeskControllerException(string message,
                               Error error) :
      base(message)
      {
         _error = error;
      }
   }
}
