/*
 * Download progress event that maps a per-stage percentage onto one overall 0 to 100 scale. Enter
 * covers 0 to 10, Download covers 10 to 90, Reconnect covers 90 to 100, and Exit is always 100.
 * StatePercentage is expected in 0 to 100 and is not clamped, so values outside that range give
 * results outside the stage's band.
 */
namespace TorvoZo.Oss.Devices
{
    public class DownloadNotifyEventArgs : NotifySentEventArgs
    {
        public enum State
        {
            Enter,
            Download,
            Reconnect,
            Exit,
            ManualSwitchOn  // special state for ticket printers (download to printer, manually switch on and finally download a second time (second time we transfer made changed that occured when power was switched off))
        };

        /// <summary>
        /// The constants come in pairs: a band start in percent and a factor that scales 0 to 100
        /// to the band's width, such as 0.8 for the 80-point download band.
        /// </summary>
        private const double ENTER_PERCENTAGE_MIN = 0d;
        private const double RangeUntilEnterFinished = 0.1;
        private const double MIN_DOWNLOAD_PERCENTAGE = 10d;
        private const double RangeUntilDownloadFinished = 0.8;
        private const double RECONNECT_PERCENTAGE_MIN = 90d;
        private const double RangeUntilReconnectFinished = 0.1;

        private readonly State _state;
        private readonly double _statePercentage;

        /// <summary>
        /// Without a source argument, Source stays null.
        /// </summary>
        public DownloadNotifyEventArgs(State state, double percentage)
        {
            _state = state;
            _statePercentage = percentage;
        }

        public DownloadNotifyEventArgs(object source, State state, double percentage)
            : base(source)
        {
            _state = state;
            _statePercentage = percentage;
        }

        public State DownloadState
        {
            get
            {
                return _state;
            }
        }

        public double StatePercentage
        {
            get
            {
                return _statePercentage;
            }
        }

        /// <summary>
        /// Example: Download at 50 gives 10 + 50 × 0.8 = 50, and Reconnect at 100 gives 90 + 100 ×
        /// 0.1 = 100.
        /// </summary>
        public double PercentageDone
        {
            get
            {
                // Starts at 0, which is also the result for any state without a case below, such
                // as ManualSwitchOn.
                double done = 0;

                switch (_state)
                {
                    case State.Enter:
                        {
                            done = ENTER_PERCENTAGE_MIN + (_statePercentage * RangeUntilEnterFinished);
                            break;
                        }

                    case State.Download:
                        {
                            done = MIN_DOWNLOAD_PERCENTAGE + (_statePercentage * RangeUntilDownloadFinished);
                            break;
                        }

                    case State.Reconnect:
                        {
                            done = RECONNECT_PERCENTAGE_MIN + (_statePercentage * RangeUntilReconnectFinished);
                            break;
                        }

                    case State.Exit:
                        {
                            done = 100;
                            break;
                        }
                }

                return done;
            }
        }
    }
}
