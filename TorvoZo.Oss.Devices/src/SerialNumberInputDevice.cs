/*
 * A coder simulator device whose data carrier reads come from a modal dialog, where a user types a
 * chip id, a serial number and a Luhn check number. The dialog is taken from the config or created
 * in BeginInitialize or Initialize, and it is hidden and disposed in Shutdown, so reads depend on
 * one of those having run first. Each read clears the dialog and then shows it again and again
 * until the input verifies or the user cancels. Verified values are also stored in FixChipId and
 * FixSerialNumber, and the resulting carrier is stored in RecentlyReadDataCarrier.
 */
using System;
using System.Windows.Forms;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices;

public class SerialNumberInputDevice : CoderSimulatorDevice
{
    private Form? _dataInputForm;

    public SerialNumberInputDevice()
    {
        UseRandomizer = false;
        ReadRecentlyWrittenDataCarrier = false;
    }

    public SerialNumberInputDevice(ManualSerialNumberInputDeviceConfig config) : base(config)
    {
        UseRandomizer = false;
        ReadRecentlyWrittenDataCarrier = false;
    }

    protected override DeviceConfig CreateDefaultConfig() => new ManualSerialNumberInputDeviceConfig();

    public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config) =>
        new CoderSimulatorDeviceSO(comm);

    public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions,
        AsyncCallback? finishedCallback)
    {
        // The config's DialogForm is used if set, and a SerialNumberInputDeviceForm is created
        // only when it is null; the cast throws if Configuration is another config type.
        _dataInputForm = ((ManualSerialNumberInputDeviceConfig)Configuration!).DialogForm;

        _dataInputForm ??= new SerialNumberInputDeviceForm(this);

        return base.BeginInitialize(deviceInitOptions, finishedCallback);
    }

	public override void Initialize(DeviceInitializeOptions deviceInitOptions)
    {
        _dataInputForm = ((ManualSerialNumberInputDeviceConfig)Configuration!).DialogForm;

        _dataInputForm ??= new SerialNumberInputDeviceForm(this);

        base.Initialize(deviceInitOptions);
    }

	public override void Shutdown()
	{
		base.Shutdown();

		if (_dataInputForm != null)
		{
			_dataInputForm.Hide();
			_dataInputForm.Dispose();
			_dataInputForm = null;
		}
	}

	protected override DataCarrier? ReadDataCarrierImpl(DataCarrierReadParams readParams, int timeout)
    {
        DataCarrier? result = null;

        RecentlyReadDataCarrier = null;

        // To avoid cyclic dependencies in the assembly references we have included the interface from the outside.
        // We expect an InputForm but don't mind about the actual implementation. 
        var ui = (_dataInputForm as ISerialNumberInputUIProvider)!;
        ui.ClearInputData();

        var error = SerialNumberInputError.None;

        do
        {
            _dataInputForm!.TopMost = true;
            // TopMost is set only while the modal dialog is showing.
            DialogResult dialogResult = _dataInputForm.ShowDialog();
            _dataInputForm.TopMost = false;

            // Results other than OK and Cancel leave error as it was: on a first pass, where it is
            // still None, the loop ends and null is returned, but after a failed OK the dialog is
            // shown again.
            switch (dialogResult)
            {
                case DialogResult.OK:
                {
                    error = VerifyAndSetData(ui.GetChipId(), ui.GetSerialNumber(), ui.GetLuhn());
                    
                    if (error != SerialNumberInputError.None)
                    {
                        ui.ShowErrorMessage(error);
                    }
                    else
                    {
                        // This parses the same getter values that VerifyAndSetData has just
                        // accepted.
                        result = new(
                            IdentificationHelper.CreateDataCarrierDescriptor(
                                uint.Parse(ui.GetChipId()),
                                ulong.Parse(ui.GetSerialNumber()),
                                uint.Parse(ui.GetLuhn())));
                        RecentlyReadDataCarrier = result;
                    }
                    break;
                }
                case DialogResult.Cancel:
                    throw new DeviceException(DeviceErrorCode.AbortedByUser);
            }
        } while (error != SerialNumberInputError.None);

        return result;
    }

    /// <summary>
    /// The checks run in order: any empty field gives MissingData; a chip id or Luhn that is not a
    /// uint, or a serial number that is not a ulong, gives SerialNumberRangeExceeded; a serial
    /// number shorter than 7 characters gives InvalidSerialNumber; a Luhn that differs from the one
    /// computed from chip id and serial number gives WrongLuhn. FixChipId and FixSerialNumber are
    /// set as each check passes, even if a later check fails.
    /// </summary>
    private SerialNumberInputError VerifyAndSetData(
        string? chipId,
        string? serialNumber,
        string? luhnNumber)
    {
        if (string.IsNullOrEmpty(chipId) || string.IsNullOrEmpty(serialNumber) || string.IsNullOrEmpty(luhnNumber))
        {
            return SerialNumberInputError.MissingData;
        }

        if (uint.TryParse(chipId, out uint chipIdInt))
        {
            FixChipId = chipIdInt;
        }
        else
        {
            return SerialNumberInputError.SerialNumberRangeExceeded;
        }

        ulong serialNumberInt;
        // The length is counted on the raw text, so leading zeros count: "0001234" passes and is
        // stored as FixSerialNumber "1234".
        if (serialNumber.Length >= 7)
        {
            if (ulong.TryParse(serialNumber, out serialNumberInt))
            {
                FixSerialNumber = serialNumberInt.ToString();
            }
            else
            {
                return SerialNumberInputError.SerialNumberRangeExceeded;
            }
        }
        else
        {
            return SerialNumberInputError.InvalidSerialNumber;
        }

        if (uint.TryParse(luhnNumber, out uint luhnNumberInt))
        {
            uint calculated = IdentificationHelper.CalculateLuhnNumber(chipIdInt, serialNumberInt);
            if (calculated != luhnNumberInt)
            {
                return SerialNumberInputError.WrongLuhn;
            }
        }
        else
        {
            return SerialNumberInputError.SerialNumberRangeExceeded;
        }

        return SerialNumberInputError.None;
    }

    /// <summary>
    /// Adds no cleanup of its own, since the form is released in Shutdown; the base disposal runs
    /// in every case.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (!Disposed)
            {
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
}
