/*
 * Holds a suspend flag with an optional begin and end time for the suspension.
 */
using System;

namespace TorvoZo.Oss.Permissions
{
    [Serializable]
    public class SuspendInfo
    {
        private bool _suspend;
        private DateTime? _suspendBegin;
        private DateTime? _suspendEnd;

        public bool Suspend { get { return _suspend; } }
        public DateTime? SuspendBegin { get { return _suspendBegin; } set { _suspendBegin = value; } }
        public DateTime? SuspendEnd { get { return _suspendEnd; } set { _suspendEnd = value; } }

        public SuspendInfo(bool suspend, DateTime suspendBegin, DateTime suspendEnd)
        {
            _suspend = suspend;
            _suspendBegin = suspendBegin;
            _suspendEnd = suspendEnd;
        }

        /// <summary>
        /// Leaves both dates null; afterwards only the dates can change, because Suspend has no
        /// setter.
        /// </summary>
        public SuspendInfo(bool suspend)
        {
            _suspend = suspend;
        }
    }
}
