/*
 * Carries preheat progress as a single value set at construction, which PercentageDone returns
 * unchanged; unlike the download args, it is not rescaled per stage.
 */
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
    public class PreheatNotifyEventArgs : NotifySentEventArgs
    {
        public PreheatNotifyEventArgs(double percentageDone)
        {
            _percentageDone = percentageDone;
        }

        public PreheatNotifyEventArgs(object source, double percentageDone)
            : base(source)
        {
            _percentageDone = percentageDone;
        }

        public double PercentageDone
        {
            get
            {
                return _percentageDone;
            }
        }

        private readonly double _percentageDone;
    }
}
