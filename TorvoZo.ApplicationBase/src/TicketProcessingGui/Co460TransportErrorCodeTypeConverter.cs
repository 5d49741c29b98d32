/*
 * Pairs each member of Co460TransportErrorCode with a display text from Properties.Resources by
 * passing value-and-text pairs to AddEnumItem of the LocalizedEnumConverter base, all inside the
 * constructor.
 */
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;

namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
	public class Co460TransportErrorCodeTypeConverter : LocalizedEnumConverter<Co460TransportErrorCode>
	{
        public Co460TransportErrorCodeTypeConverter()
        {
            // Registration runs only while the converter holds no items; if Count is already above
            // zero, none of the eleven calls below run, so this constructor never adds a second
            // copy of the list.
            if (Count == 0)
			{
				// Each text argument is read when this constructor runs, so it comes from
				// whichever resource culture applies at that moment.
				AddEnumItem(Co460TransportErrorCode.NoError, Properties.Resources.Co460TransportErrorCodeNoError);
				AddEnumItem(Co460TransportErrorCode.NoTicketAtSourcePos, Properties.Resources.Co460TransportErrorCodeNoTicketAtSourcePos);
				AddEnumItem(Co460TransportErrorCode.TicketAtTargetPos, Properties.Resources.Co460TransportErrorCodeTicketAtTargetPos);
				AddEnumItem(Co460TransportErrorCode.TicketJam, Properties.Resources.Co460TransportErrorCodeTicketJam);
				AddEnumItem(Co460TransportErrorCode.TicketShuntBlocked, Properties.Resources.Co460TransportErrorCodeTicketShuntBlocked);
				AddEnumItem(Co460TransportErrorCode.TicketCutterBlocked, Properties.Resources.Co460TransportErrorCodeTicketCutterBlocked);
				AddEnumItem(Co460TransportErrorCode.WrongTicketLength, Properties.Resources.Co460TransportErrorCodeWrongTicketLength);
				AddEnumItem(Co460TransportErrorCode.TicketHoldBackByUser, Properties.Resources.Co460TransportErrorCodeTicketHoldBackByUser);
				AddEnumItem(Co460TransportErrorCode.TicketRemovedByUser, Properties.Resources.Co460TransportErrorCodeTicketRemovedByUser);
				AddEnumItem(Co460TransportErrorCode.TransportImpossible, Properties.Resources.Co460TransportErrorCodeTransportImpossible);
				AddEnumItem(Co460TransportErrorCode.TrayUnitBlocked, Properties.Resources.Co460TransportErrorCodeTrayUnitBlocked);
			}
        }
    }
}
