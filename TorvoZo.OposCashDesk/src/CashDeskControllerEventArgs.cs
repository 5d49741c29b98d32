using System;
using TorvoZo.Oss.Orders;


namespace TorvoZo.OposCashDesk
{

   /// <summary>
   /// Purpose: Interface definition as contact between CashDeskView (GUI), CashDeskController (CashDeskController - State Machine) and CashDeskModel (HardwareController)<BR/> 
   /// ViewingContext is equal to interface CashDeskView/CashDeskViewObserver and ControllerContext to CashDeskController's interface<BR/>
   /// Classes that are involved in the CashDeskController and UI are:<CODE/>
   ///   - CashDeskController<BR/>
   ///   - CashDeskView<BR/>
   ///   - CashDeskViewObserver<BR/> 
   /// <P/>
   /// </summary>
   public class CashDeskControllerEventArgs : EventArgs
   {
      /// <summary>
      /// Status of an CashDeskController event
      /// </summary>
      public enum Status
      {
         /// <summary>
         /// Unknown
         /// </summary>
         Unknown = 0x00,

         /// <summary>
         /// ProductionDone
         /// </summary>
         ProductionDone = 0x01,
         
         /// <summary>
         /// ProductionCanceled
         /// </summary>
         ProductionCanceled = 0x02,

         /// <summary>
         /// ProductionError
         /// </summary>
         ProductionError = 0x03
      };

      private Order _order;                           // Ticket order
      private Status _status;                         // Status of an CashDeskController status event

      /// <summary>
      /// Gets a <see cref="Status">status</see> of an CashDeskController event.
      /// </summary>
      public Status StatusX
      {
         get
         {
            return _status;
         }
      }

      /// <summary>
      /// Gets the <see cref="Order">order</see> of an CashDeskController event.
      /// </summary>
      public Order OrderX
      {
         get
         {
            return _order;
         }
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      public CashDeskControllerEventArgs(Order order,        // Ticket order
                                         Status status)      // Status of a CashDeskController event
      {
         // The order is stored by reference, so the sender passes a copy when the event must not
         // change with the live order.
         _order = order;
         _status = status;
      }
   }
}
