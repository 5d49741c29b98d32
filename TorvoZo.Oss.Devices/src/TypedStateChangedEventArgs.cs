/*
 * Event argument types for device state changes. A shared base records the sender and a timestamp
 * taken at construction, and three subclasses each carry one state value (power, busy state or
 * device state), which ToString returns.
 */
using System;

namespace TorvoZo.Oss.Devices;

public abstract class StateChangedEventArgs(object source) : EventArgs
{
    private DateTime _time = DateTime.Now;
    private readonly object _source = source;

    public DateTime Time
    {
        get { return _time; }
        // Time can be replaced after construction, while Source is fixed.
        set { _time = value; }
    }

    public object Source => _source;
}

public class PowerStateChangedEventArgs(object source, PowerState powerState) : StateChangedEventArgs(source)
{
    private PowerState _powerState = powerState;

    public PowerState PowerState => _powerState;

    /// <summary>
    /// Only PowerState.Online counts as connected; any other value returns false.
    /// </summary>
    public bool IsConnected() => _powerState == PowerState.Online;

    public override string ToString() => _powerState.ToString();
}

public class ActivityStateChangedEventArgs(object source, DeviceBusyState deviceBusyState) : StateChangedEventArgs(source)
{
    private readonly DeviceBusyState _deviceBusyState = deviceBusyState;

    public DeviceBusyState ActivityState =>
        _deviceBusyState;

    public override string ToString() => _deviceBusyState.ToString();
}

public class DeviceStateChangedEventArgs(object source, DeviceState deviceState) : StateChangedEventArgs(source)
{
    private readonly DeviceState _deviceState = deviceState;

	public DeviceState DeviceState => _deviceState;

	public override string ToString() => _deviceState.ToString();
}
