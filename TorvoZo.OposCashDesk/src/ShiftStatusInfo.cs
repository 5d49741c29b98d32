/*
 * Immutable pairing of a display text with an optional shift status. A null status is stored as
 * given, so readers must check HasValue before using it.
 */
namespace TorvoZo.OposCashDesk
{
    using TorvoZo.Oss.PaymentShifts;

    public class ShiftStatusInfo
    {
        private readonly string _text;
        private readonly ShiftStatusEnum? _shiftStatusEnum;

        public string Text
        {
            get { return _text; }
        }

        public ShiftStatusEnum? ShiftStatusEnum
        {
            get { return _shiftStatusEnum; }
        }

        public ShiftStatusInfo(string text, ShiftStatusEnum? shiftStatusEnum)
        {
            _text = text;
            _shiftStatusEnum = shiftStatusEnum;
        }
    }
}
