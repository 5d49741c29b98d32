/*
 * Event data reporting firmware update progress as a phase (State) plus a percentage within that
 * phase, which PercentageDone maps onto a single 0–100 scale for the whole update. An older pair
 * of members, UpdateState and UpdateProgress, stands beside them with its own constructor and is
 * marked obsolete. The two sets never feed each other.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    public class FirmwareUpdateChangedEventArgs : EventArgs
    {
        public enum State
        {
            Enter,
            Download,
            Reconnect,
            Exit,
            ManualSwitchOn
        }

        /// <summary>
        /// Defaults to Enter, the first member, when a constructor leaves it unset.
        /// </summary>
        readonly State _state;
        readonly double _statePercentage;
        FirmwareUpdateState _updateState = FirmwareUpdateState.Active;
        int _updateProgress;

        public FirmwareUpdateChangedEventArgs()
        {
        }

        public FirmwareUpdateChangedEventArgs(State state, double percentage)
        {
            _state = state;
            _statePercentage = percentage;
        }

        /// <summary>
        /// Sets only the obsolete fields; the phase stays Enter at 0 percent, so PercentageDone
        /// reports 0.
        /// </summary>
        [Obsolete("do not use any more!")]
        public FirmwareUpdateChangedEventArgs(FirmwareUpdateState state, int progress)
        {
            _updateState = state;
            _updateProgress = progress;
        }

        public State DownloadState
        {
            get
            {
                return (_state);
            }
        }

        public double StatePercentage
        {
            get
            {
                return (_statePercentage);
            }
        }

        /// <summary>
        /// Each phase gets a fixed band: Enter 0–10, Download 10–90, Reconnect 90–100, and Exit a
        /// flat 100. For example, Download at 50 gives 10 + 50 × 0.8 = 50, and Reconnect at 50
        /// gives 90 + 5 = 95. ManualSwitchOn matches no case and yields 0. The input is not
        /// clamped, so a phase percentage outside 0–100 leaves its band.
        /// </summary>
        public double PercentageDone
        {
            get
            {
                double result = 0.0;
                switch (_state)
                {
                    case State.Enter:
                        result = 0.0 + (_statePercentage * 0.1);
                        break;

                    case State.Download:
                        result = 10.0 + (_statePercentage * 0.8);
                        break;

                    case State.Reconnect:
                        result = 90.0 + (_statePercentage * 0.1);
                        break;

                    case State.Exit:
                        result = 100.0;
                        break;
                }
                return (result);
            }
        }

        [Obsolete("do not use any more!")]
        public FirmwareUpdateState UpdateState
        {
            get
            {
                return (_updateState);
            }
            set
            {
                _updateState = value;
            }
        }

        [Obsolete("use property 'PercentageDone' instead!")]
        public int UpdateProgress
        {
            get
            {
                return (_updateProgress);
            }
            set
            {
                _updateProgress = value;
            }
        }
    }
}
