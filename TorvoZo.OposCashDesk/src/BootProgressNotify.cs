using System.Diagnostics;

using TorvoZo.Common.Trace;

using Trace = TorvoZo.Common.Trace.Trace;


namespace TorvoZo.OposCashDesk
{
   /// <summary>
   /// BootProgress-Event arguments.
   /// </summary>
   public class BootProgressEventArgs : System.EventArgs
   {
      string _message;

      bool _isNewLine;

      bool _traceIt;


      /// <summary>
      /// Bilingual message to print.
      /// </summary>
      public string Message
      {
         get
         {
            return _message;
         }
      }


      /// <summary>
      /// Determines whether the message shall be printed on a new line.
      /// </summary>
      public bool IsNewLine
      {
         get
         {
            return _isNewLine;
         }
      }


      /// <summary>
      /// Determines whether traces are enabled.
      /// </summary>
      public bool TraceIt
      {
         get
         {
            return _traceIt;
         }
         set
         {
            _traceIt = value;
         }
      }


      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="message">Message to print.</param>
      /// <param name="isNewLine">Determines whether the message shall be printed on a new line.</param>
      public BootProgressEventArgs(string message,
                                   bool isNewLine)
      {
         _message = message;
         _isNewLine = isNewLine;

         // Tracing defaults to on; a handler or caller may clear TraceIt before OnNotify reads it.
         _traceIt = true;
      }
   }


   /// <summary>
   /// Class for notification of application boot progress.
   /// </summary>
   public class BootProgressNotify
   {
      // Delegate
      public delegate void BootProgress(object sender, BootProgressEventArgs e);

      // Events

      public event BootProgressNotify.BootProgress OnBootProgress;


      /// <summary>
      /// The message is traced only when there are subscribers; with no subscribers nothing is
      /// traced.
      /// </summary>
      protected void OnNotify(BootProgressEventArgs e)
      {
         if (OnBootProgress != null)
         {
            if (e.TraceIt)
            {
               Trace.Write(e.Message, TraceLevel.Info, TraceContext.Boot, TraceSubContext.Opos);
            }

            // The event is read twice, so a subscriber leaving between the check and the call
            // could cause a null reference.
            OnBootProgress(this, e);
         }
      }


      /// <summary>
      /// Builds fresh arguments with tracing on and raises the boot progress event.
      /// </summary>
      public void Notify(string message, bool isNewLine)
      {
         BootProgressEventArgs e = new BootProgressEventArgs(message, isNewLine);
         OnNotify(e);
      }
   }
}
