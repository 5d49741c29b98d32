/*
 * Builds the link between DeviceErrorCode values and display texts for the LocalizedEnumConverter
 * base. The constructor is the class's only member: it checks that no items are registered yet and
 * then passes one value-and-text pair per listed member to AddEnumItem. Each text is taken from
 * Properties.Resources under the name DeviceErrorCode followed by the member name. Blank lines
 * split the calls into groups by kind of code, such as message codes, device state codes and
 * firmware download codes.
 */
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;

namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
	public class DeviceErrorCodeTypeConverter : LocalizedEnumConverter<DeviceErrorCode>
	{
		public DeviceErrorCodeTypeConverter()
		{
			// The guard makes the constructor add nothing when Count is not zero; with an empty
			// converter, all 57 calls below run in order.
			if (Count == 0)
			{
				// Undefined is registered like any other code, so an Undefined value also maps to
				// a text of its own.
				AddEnumItem(DeviceErrorCode.Undefined, Properties.Resources.DeviceErrorCodeUndefined);

				// Codes about message exchange with a device, from the general MessageError to
				// specific read, write, command, parameter, format, sequence, completeness and
				// encryption failures.
				AddEnumItem(DeviceErrorCode.MessageError, Properties.Resources.DeviceErrorCodeMessageError);
				AddEnumItem(DeviceErrorCode.MessageNoResponse, Properties.Resources.DeviceErrorCodeMessageNoResponse);
				AddEnumItem(DeviceErrorCode.MessageUnexpectedResponse, Properties.Resources.DeviceErrorCodeMessageUnexpectedResponse);
				AddEnumItem(DeviceErrorCode.MessageNoAcknowledge, Properties.Resources.DeviceErrorCodeMessageNoAcknowledge);
				AddEnumItem(DeviceErrorCode.MessageReadError, Properties.Resources.DeviceErrorCodeMessageReadError);
				AddEnumItem(DeviceErrorCode.MessageWriteError, Properties.Resources.DeviceErrorCodeMessageWriteError);
				AddEnumItem(DeviceErrorCode.MessageInvalidCommand, Properties.Resources.DeviceErrorCodeMessageInvalidCommand);
				AddEnumItem(DeviceErrorCode.MessageInvalidParameter, Properties.Resources.DeviceErrorCodeMessageInvalidParameter);
				AddEnumItem(DeviceErrorCode.MessageInvalidFormat, Properties.Resources.DeviceErrorCodeMessageInvalidFormat);
				AddEnumItem(DeviceErrorCode.MessageInvalidSequence, Properties.Resources.DeviceErrorCodeMessageInvalidSequence);
				AddEnumItem(DeviceErrorCode.MessageNotComplete, Properties.Resources.DeviceErrorCodeMessageNotComplete);
				AddEnumItem(DeviceErrorCode.MessageEncryptionError, Properties.Resources.DeviceErrorCodeMessageEncryptionError);

				// Device state codes covering initialization, connection, claiming, readiness,
				// paper, warm-up, authorization, factory and equipment conditions.
				AddEnumItem(DeviceErrorCode.DeviceNotInitialized, Properties.Resources.DeviceErrorCodeDeviceNotInitialized);
				AddEnumItem(DeviceErrorCode.DeviceAlreadyInitialized, Properties.Resources.DeviceErrorCodeDeviceAlreadyInitialized);
				AddEnumItem(DeviceErrorCode.DeviceNotConnected, Properties.Resources.DeviceErrorCodeDeviceNotConnected);
				AddEnumItem(DeviceErrorCode.DeviceNotReady, Properties.Resources.DeviceErrorCodeDeviceNotReady);
				AddEnumItem(DeviceErrorCode.DeviceNotClaimed, Properties.Resources.DeviceErrorCodeDeviceNotClaimed);
				AddEnumItem(DeviceErrorCode.DeviceAlreadyClaimed, Properties.Resources.DeviceErrorCodeDeviceAlreadyClaimed);
				AddEnumItem(DeviceErrorCode.DeviceBusy, Properties.Resources.DeviceErrorCodeDeviceBusy);
				AddEnumItem(DeviceErrorCode.DeviceOutOfPaper, Properties.Resources.DeviceErrorCodeDeviceOutOfPaper);
				AddEnumItem(DeviceErrorCode.DeviceWarmingUp, Properties.Resources.DeviceErrorCodeDeviceWarmingUp);
				AddEnumItem(DeviceErrorCode.DeviceNotAuthorized, Properties.Resources.DeviceErrorCodeDeviceNotAuthorized);
				AddEnumItem(DeviceErrorCode.DeviceNoFactory, Properties.Resources.DeviceErrorCodeDeviceNoFactory);
				AddEnumItem(DeviceErrorCode.DeviceNoEquipment, Properties.Resources.DeviceErrorCodeDeviceNoEquipment);

				// Firmware download and update failures.
				AddEnumItem(DeviceErrorCode.FirmwareDownloadInvalidFileName, Properties.Resources.DeviceErrorCodeFirmwareDownloadInvalidFileName);
				AddEnumItem(DeviceErrorCode.FirmwareDownloadInvalidSubDevice, Properties.Resources.DeviceErrorCodeFirmwareDownloadInvalidSubDevice);
				AddEnumItem(DeviceErrorCode.FirmwareDownloadFailed, Properties.Resources.DeviceErrorCodeFirmwareDownloadFailed);
				AddEnumItem(DeviceErrorCode.FirmwareUpdateError, Properties.Resources.DeviceErrorCodeFirmwareUpdateError);

				// Failures of an operation in progress, from the general DeviceError through
				// initialization, connect and claim errors and data carrier read and write errors
				// to ticket feed, transport, print and erase errors.
				AddEnumItem(DeviceErrorCode.DeviceError, Properties.Resources.DeviceErrorCodeDeviceError);
				AddEnumItem(DeviceErrorCode.DeviceInitializationError, Properties.Resources.DeviceErrorCodeDeviceInitializationError);
				AddEnumItem(DeviceErrorCode.DeviceConnectError, Properties.Resources.DeviceErrorCodeDeviceConnectError);
				AddEnumItem(DeviceErrorCode.DeviceClaimError, Properties.Resources.DeviceErrorCodeDeviceClaimError);
				AddEnumItem(DeviceErrorCode.DataCarrierReadError, Properties.Resources.DeviceErrorCodeDataCarrierReadError);
				AddEnumItem(DeviceErrorCode.DataCarrierWriteError, Properties.Resources.DeviceErrorCodeDataCarrierWriteError);
				AddEnumItem(DeviceErrorCode.TicketFeedError, Properties.Resources.DeviceErrorCodeTicketFeedError);
				AddEnumItem(DeviceErrorCode.TicketTransportError, Properties.Resources.DeviceErrorCodeTicketTransportError);
				AddEnumItem(DeviceErrorCode.TicketPrintError, Properties.Resources.DeviceErrorCodeTicketPrintError);
				AddEnumItem(DeviceErrorCode.TicketEraseError, Properties.Resources.DeviceErrorCodeTicketEraseError);

				// Hardware faults of the thermo head and of the mechanics.
				AddEnumItem(DeviceErrorCode.DeviceThermoHeadError, Properties.Resources.DeviceErrorCodeDeviceThermoHeadError);
				AddEnumItem(DeviceErrorCode.DeviceMechanicalError, Properties.Resources.DeviceErrorCodeDeviceMechanicalError);

				// Codes about the ticket or data carrier itself, including those that reject RFID
				// media by identification, manufacturer or lack of security, and those for no
				// ticket, no data carrier read, or no data carrier present.
				AddEnumItem(DeviceErrorCode.TicketNotSupported, Properties.Resources.DeviceErrorCodeTicketNotSupported);
				AddEnumItem(DeviceErrorCode.TicketNotReUsable, Properties.Resources.DeviceErrorCodeTicketNotReUsable);
				AddEnumItem(DeviceErrorCode.TicketNotPrintable, Properties.Resources.DeviceErrorCodeTicketNotPrintable);
				AddEnumItem(DeviceErrorCode.TicketNotErasable, Properties.Resources.DeviceErrorCodeTicketNotErasable);
				AddEnumItem(DeviceErrorCode.TicketWithoutCoding, Properties.Resources.DeviceErrorCodeTicketWithoutCoding);
				AddEnumItem(DeviceErrorCode.DataCarrierLayerOccupied, Properties.Resources.DeviceErrorCodeDataCarrierLayerOccupied);
				AddEnumItem(DeviceErrorCode.RfidIdentificationNotAllowed, Properties.Resources.DeviceErrorCodeRfidIdentificationNotAllowed);
				AddEnumItem(DeviceErrorCode.RfidManufacturerNotAllowed, Properties.Resources.DeviceErrorCodeRfidManufacturerNotAllowed);
				AddEnumItem(DeviceErrorCode.RfidUnsecureTicketNotAllowed, Properties.Resources.DeviceErrorCodeRfidUnsecureTicketNotAllowed);
				AddEnumItem(DeviceErrorCode.NoTicket, Properties.Resources.DeviceErrorCodeNoTicket);
				AddEnumItem(DeviceErrorCode.NoDataCarrierRead, Properties.Resources.DeviceErrorCodeNoDataCarrierRead);
				AddEnumItem(DeviceErrorCode.DataCarrierNotPresent, Properties.Resources.DeviceErrorCodeDataCarrierNotPresent);

				// Each resource name here repeats the member name after the DeviceErrorCode
				// prefix; a new member needs a matching resource entry and its own AddEnumItem
				// call in this block.
				AddEnumItem(DeviceErrorCode.DataVerificationError, Properties.Resources.DeviceErrorCodeDataVerificationError);
				AddEnumItem(DeviceErrorCode.TicketProductionInterference, Properties.Resources.DeviceErrorCodeTicketProductionInterference);
				AddEnumItem(DeviceErrorCode.AbortedByUser, Properties.Resources.DeviceErrorCodeAbortedByUser);
				AddEnumItem(DeviceErrorCode.DataCarrierBlocked, Properties.Resources.DeviceErrorCodeDataCarrierBlocked);
			}
		}
	}
}
