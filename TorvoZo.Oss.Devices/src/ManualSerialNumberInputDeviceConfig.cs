/*
 * Holds settings for a device built on the coder simulator configuration, and can carry a dialog
 * form given at construction.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Devices;

[Serializable]
public class ManualSerialNumberInputDeviceConfig : CoderSimulatorConfig
{
    /// <summary>
    /// Left out of serialization, so DialogForm returns null after deserializing, and also for an
    /// instance built without a form.
    /// </summary>
    [NonSerialized]
    private Form _dialogForm;
    public Form DialogForm
    {
        get { return _dialogForm; }
    }

    public ManualSerialNumberInputDeviceConfig(string name, string description)
        : base(name, description)
    { }

    public ManualSerialNumberInputDeviceConfig()
        : base("Coder Simulator")
    { }

    public ManualSerialNumberInputDeviceConfig(string name, string description, Form dialogForm)
        : base(name, description)
    {
        _dialogForm = dialogForm;
    }
}
