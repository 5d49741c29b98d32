using TorvoZo.Communications;

namespace TestHandshake
{
    /// <summary>
    /// The Co460 (Coder Unlimited) the tool reads keycards with: its USB line, opened by
    /// ConnectCo460.
    /// </summary>
    internal class Co460Device
    {
        public UsbCommunication co460;

        public void ConnectCo460()
        {
            co460 = new UsbCommunication();
            co460.Connect();
        }
    }
}
