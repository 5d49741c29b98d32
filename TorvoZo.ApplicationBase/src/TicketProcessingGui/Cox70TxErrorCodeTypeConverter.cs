/*
 * Gives each of the five listed Cox70TxErrorCode members a display text from Properties.Resources,
 * handing value-and-text pairs to the LocalizedEnumConverter base in the constructor.
 */
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;

namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
	public class Cox70TxErrorCodeTypeConverter : LocalizedEnumConverter<Cox70TxErrorCode>
	{
        public Cox70TxErrorCodeTypeConverter()
        {
            // Pairs are added only when Count is zero, so a converter that already holds items is
            // left as it is.
            if (Count == 0)
			{
				AddEnumItem(Cox70TxErrorCode.NoError, Properties.Resources.Cox70TxErrorCodeNoError);
				AddEnumItem(Cox70TxErrorCode.WrongTicketLength, Properties.Resources.Cox70TxErrorCodeWrongTicketLength);
				AddEnumItem(Cox70TxErrorCode.BarcodeScannerError, Properties.Resources.Cox70TxErrorCodeBarcodeScannerError);
				AddEnumItem(Cox70TxErrorCode.BarcodeData, Properties.Resources.Cox70TxErrorCodeBarcodeData);
				AddEnumItem(Cox70TxErrorCode.ObjectNotEntirelyOnTicket, Properties.Resources.Cox70TxErrorCodeObjectNotEntirelyOnTicket);
			}
        }
    }
}
