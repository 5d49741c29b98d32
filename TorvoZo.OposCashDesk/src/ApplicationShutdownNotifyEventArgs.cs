/*
 * Event argument type holding a single settable boolean field, IsRemoteContinue.
 */
using System;

namespace TorvoZo.OposCashDesk
{
   public class ApplicationShutdownNotifyEventArgs : EventArgs
   {
      public bool IsRemoteContinue;
   }
}
