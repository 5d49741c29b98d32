/*
 * Event data for a device download: it carries the current phase and a percentage within that
 * phase, and folds both into one overall progress figure.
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
            ManualSwitchOn
        }

        private readonly State _state;
        private readonly double _statePercentage;

        /// <summary>
        /// Chains to the parameterless base constructor, so only the timestamp is set and the
        /// source stays null.
        /// </summary>
        public DownloadNotifyEventArgs(State state, double percentage)
        {
            _state = state;
            _statePercentage = percentage;
        }

        public DownloadNotifyEventArgs(object source, State state, double percentage) : base(source)
        {
            _state = state;
            _statePercentage = percentage;
        }

        public State DownloadState
        {
            get { return _state; }
        }

        public double StatePercentage
        {
            get { return _statePercentage; }
        }

        /// <summary>
        /// Maps phase progress onto 0–100. Enter spans 0–10, Download 10–90, Reconnect 90–100, and
        /// Exit is fixed at 100. For example, Download at 50 gives 10 + 40 = 50. ManualSwitchOn
        /// matches no case, so it yields 0.
        /// </summary>
        public double PercentageDone
        {
            get
            {
                double total = 0;

                switch (_state)
                {
                    case State.Enter:
                        total = 0 + _statePercentage*0.1;
                        break;
                    case State.Download:
                        total = 10 + (_statePercentage*0.8);
                        break;
                    case State.Reconnect:
                        total = 90 + (_statePercentage*0.1);
                        break;
                    case State.Exit:
                        total = 100;
                        break;
                }
                return total;
            }
        }
    }
}
