/*
 * Pairs a cancellation order, fixed at construction, with a permission result that can be set
 * later. Nothing here checks either value for null.
 */
using TorvoZo.Oss.Permissions;

namespace TorvoZo.Oss.SalesServices
{
  class TicketCancelationData
  {
    private TicketCancelationOrder _cancelationInputData;
    private CancelPermissionResult _cancelPermissionResult;

    /// <summary>
    /// Read-only, so the order can be replaced only by building a new instance.
    /// </summary>
    public TicketCancelationOrder CancelationInputData
    {
      get { return _cancelationInputData; }
    }

    public CancelPermissionResult CancelPermissionResult
    {
      get { return _cancelPermissionResult; }
      set { _cancelPermissionResult = value; }
    }

    public TicketCancelationData(TicketCancelationOrder cancelationInputData)
    {
      _cancelationInputData = cancelationInputData;
    }
  }
}
