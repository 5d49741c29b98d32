/*
 * Event data that carries a single preheat progress value and returns it unchanged, with no phase
 * weighting.
 */
namespace TorvoZo.Oss.Devices
{
    public class PreheatNotifyEventArgs : NotifySentEventArgs
    {
        private readonly double _percentageDone;

        /// <summary>
        /// Leaves the base source unset; only the timestamp is recorded.
        /// </summary>
        public PreheatNotifyEventArgs(double percentageDone)
        {
            _percentageDone = percentageDone;
        }

        public PreheatNotifyEventArgs(object source, double percentageDone) : base(source)
        {
            _percentageDone = percentageDone;
        }

        public double PercentageDone
        {
            get { return _percentageDone; }
        }
    }
}
