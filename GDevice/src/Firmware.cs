namespace GDevice
{
    public enum FirmwareDownloadStateEnum
    {
        DownloadInProgress,
        WaitingForManualSwitchOn,
    }

    /// <summary>
    /// How far a firmware update is: percentage and state.
    /// </summary>
    public class FirmwareUpdateProgress
    {
        public int Percentage { get; private set; }
        public FirmwareDownloadStateEnum State { get; private set; }

        public FirmwareUpdateProgress(int percentage, FirmwareDownloadStateEnum state)
        {
            Percentage = percentage;
            State = state;
        }
    }

    /// <summary>
    /// A firmware file the device can be updated with, and what it is (Firmware, Boot, Script).
    /// </summary>
    public class GFirmwareUpdate
    {
        public string Filename { get; private set; }
        public string Name { get; private set; }

        public GFirmwareUpdate(string filename, string name)
        {
            Filename = filename;
            Name = name;
        }
    }

    /// <summary>
    /// A device whose firmware the host can update: it lists the newer files of its update folder,
    /// applies one, and tells the progress.
    /// </summary>
    public interface IFirmwareUpdatable
    {
        GFirmwareUpdate[] QueryFirmwareUpdates();

        bool ApplyFirmwareUpdate(GFirmwareUpdate firmwareUpdate);

        FirmwareUpdateProgress GetFirmwareUpdateProgress();
    }
}
