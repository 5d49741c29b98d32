/*
 * Notification args for reading a data carrier, with the device as Source and a read state. The
 * constructor always overwrites the Undefined initializer with the state it is given.
 */
namespace TorvoZo.Oss.Devices
{
    public class ReadDataCarrierNotificationEventArgs : NotifySentEventArgs
    {
        public enum ReadDataCarrierState
        {
            Undefined,
            BeginRead,
            EndRead,
            Reading
        };

        public ReadDataCarrierNotificationEventArgs(IDevice device, ReadDataCarrierState state)
            : base(device)
        {
            State = state;
        }

        public ReadDataCarrierState State { get; set; } = ReadDataCarrierState.Undefined;
    }
}
