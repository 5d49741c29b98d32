/*
 * Event data for progress reports during a firmware upload, carrying a phase from the nested State
 * enum and a percentage within that phase. PercentageDone maps each phase onto its own slice of
 * one overall scale, which runs from 0 to 100 when the phase percentage does, so a listener can
 * drive a single progress bar. The phase and percentage are readonly and are set only by the
 * two-argument constructor. The older FirmwareUpdateState and integer progress pair is kept in
 * separate fields behind obsolete members and never feeds into PercentageDone.
 */
#region usings

using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;

#endregion


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Summary description for FirmwareUpdateChangedEventArgs.
	/// </summary>
	public class FirmwareUpdateChangedEventArgs
		: EventArgs
	{
        #region public members
        /// <summary>
        /// defines possible states signaling 
        /// progress during upload via 'FirmwareUpload' command
        /// </summary>
        public enum State
        {
            /// <summary>
            /// FirmwareUpload command entered
            /// </summary>
            Enter,
            /// <summary>
            /// downloading the firmware image to device
            /// </summary>
            Download,
            /// <summary>
            /// reconnecting to device
            /// </summary>
            Reconnect,
            /// <summary>
            /// any result of FirmwareUpload and reconnect to device
            /// </summary>
            Exit,
            /// <summary>
            /// PercentageDone has no case for this state, so events carrying it report 0 overall.
            /// </summary>
            ManualSwitchOn
        };
        #endregion public members
        #region private members
		
        /// <summary>
        /// Readonly, so only the two-argument constructor sets these; the other constructors leave
        /// State.Enter (the enum's first value) and 0.
        /// </summary>
        private readonly State _state;
        private readonly double _statePercentage;

        private int _updateProgress;

        /// <summary>
        /// Defaults to Active and is independent of _state; only the obsolete members touch it.
        /// </summary>
        private FirmwareUpdateState _updateState = FirmwareUpdateState.Active;
        #endregion private members
        #region public Properties

        public State DownloadState
        {
            get { return _state; }
        }

        public double StatePercentage
        {
            get { return _statePercentage; }
        }

        public double PercentageDone
        {
            get
            {
                // Slices: Enter covers 0–10, Download 10–90, Reconnect 90–100, and Exit is fixed
                // at 100 whatever its percentage. For example, Download at 50 gives 10 + 50 × 0.8
                // = 50, and Reconnect at 50 gives 90 + 5 = 95.
                double percentageDone = 0d;
                switch (_state)
                {
                    case State.Enter:
                        percentageDone += _statePercentage * 0.1;
                        break;
                    case State.Download:
                        percentageDone += (10d + (_statePercentage * 0.8));
                        break;
                    case State.Reconnect:
                        percentageDone += (90d + (_statePercentage * 0.1));
                        break;
                    case State.Exit:
                        percentageDone += 100d;
                        break;
                }
                return percentageDone;
            }
        }

        [Obsolete("do not use any more!")]
        public FirmwareUpdateState UpdateState
        {
            get { return _updateState; }
            set { _updateState = value; }
        }

        [Obsolete("use property 'PercentageDone' instead!")]
        public int UpdateProgress
        {
            get { return _updateProgress; }
            set { _updateProgress = value; }
        }
        #endregion public Properties
        #region ctors

        public FirmwareUpdateChangedEventArgs()
		{
		}

        public FirmwareUpdateChangedEventArgs(State state, double percentage)
        {
            _state = state;
            _statePercentage = percentage;
        }


        /// <summary>
        /// Sets only the legacy fields, so DownloadState stays Enter and PercentageDone returns 0
        /// for events built this way.
        /// </summary>
        [Obsolete("do not use any more!")]
        public FirmwareUpdateChangedEventArgs(FirmwareUpdateState state, int progress)
        {
            _updateState = state;
            _updateProgress = progress;
        }
        #endregion ctors
    }
}
