using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents a generic device.
    /// </summary>
    /// <remarks>
    /// <para>
    /// For more information about the concept of devices in the TorvoZo OSS please refer to the opening
    /// remarks for the <see cref="IDevice"/> interface.  The information in those remarks is crucial
    /// to understand your role as implementer of this class.
    /// </para>
    /// <para>
    /// We recommended that device implementers derive from this class (and not directly from the
    /// <see cref="IDevice"/> interface) because <see cref="Device"/> already contains several
    /// default contributions to the <see cref="IDevice"/> base.
    /// </para>
    /// <para>
    /// When implementing (deriving from) the class bear the following in mind:
    /// </para>
    /// <list type="bullet">
    /// <item>
    /// <term>Error Reporting</term>
    /// <description>
    /// Please report all failures by throwing corresponding exceptions.  The exception should be derived
    /// from <see cref="TorvoZo.Oss.Common.DeviceException"/> (if an error in the device occurs) 
    /// or appropriate other exception types in all other cases.  Out-parameters or return values should
    /// not be used for the exceptional cases.
    /// </description>
    /// </item>
    /// <item>
    /// <term>Method Overloads</term>
    /// <description>
    /// For some methods we recommend convenience overloads if possible.  The <see cref="Initialize()"/>
    /// method is a good example.  Please understand that those overloads are not necessary part of the
    /// interface and only mentioned because we recommended it.  For this reason those methods should
    /// never be declared as virtual.
    /// </description>
    /// </item>
    /// <item>
    /// <term>Multi-Threading</term>
    /// <description>
    /// Since access to a device may be qualified with feature accessors, there exists a certain degree of complexity
    /// that may be difficult to understand and subtle errors in multi-thread synchronization can easily occur.
    /// Therefore we recommend to read the literature and follow the corresponding best-practices.
    /// In addition, a few guidelines can be set up that should allow a developer to
    /// synchronize his probably complex multi-thread device code correctly.
    /// </description>
    /// </item>
    /// <item>
    /// <term>Diagnostics/Tracing</term>
    /// <description>
    /// If possible a device should forward error conditions and other remarkable events from the device in form
    /// of error events and state change notifications.  Otherwise extensive tracing should also lead to additional
    /// insight and be extremely helpful for diagnostics.
    /// </description>
    /// </item>
    /// </list>
    /// </remarks>
    /// <seealso cref="IDevice"/>
    /// <seealso cref="DeviceSO"/>
    public abstract class Device : IDevice, IVersionInfoProvider, IStateful, IDisposable
    {

        #region Constructor
        /// <summary>
        /// Constructs a new device base object.
        /// </summary>
        protected Device()
        {
            // CreateDefaultConfig is abstract and runs from this base constructor, so the derived
            // override executes before the derived constructor body. It must not rely on state
            // that body sets. Configuration starts non-null only if the override returns non-null.
            _config = this.CreateDefaultConfig();
        }
        #endregion


        #region Events

        /// <summary>
        /// Called when the state changes.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The object which changes its state contains a property <see cref="IStateful.State"/> which
        /// represents the state of this object.  A change of the state has to be reported by raising
        /// the <see cref="StateChanged"/> event.
        /// </para>
        /// </remarks>
        private EventHandler<StateChangedEventArgs> StateChanged_event;
        /// <summary>
        /// Occurs when the state changes.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged
        {
            // This is a lock-free subscribe. The current delegate is read and combined into a new
            // delegate, and the result is published only if the field still holds the instance
            // that was read. If another thread changed it in between, the loop retries with the
            // fresh value, so concurrent adds and removes are never lost.
            add
            {
                EventHandler<StateChangedEventArgs> originalValue;
                EventHandler<StateChangedEventArgs> computedValue;

                do
                {
                    // The field is read once into a local so that the compare-exchange tests
                    // exactly the instance that was combined.
                    originalValue = StateChanged_event;
                    computedValue = (EventHandler<StateChangedEventArgs>)System.Delegate.Combine(originalValue, value);
                }
                while (originalValue != Interlocked.CompareExchange<EventHandler<StateChangedEventArgs>>(ref StateChanged_event, computedValue, originalValue));
            }
            // Same retry scheme for unsubscribe. Delegate.Remove returns null once the last
            // handler is gone, so the field returns to null. Removing a handler that was never
            // added leaves the delegate unchanged.
            remove
            {
                EventHandler<StateChangedEventArgs> originalValue;
                EventHandler<StateChangedEventArgs> computedValue;

                do
                {
                    originalValue = StateChanged_event;
                    computedValue = (EventHandler<StateChangedEventArgs>)System.Delegate.Remove(originalValue, value);
                }
                while (originalValue != Interlocked.CompareExchange<EventHandler<StateChangedEventArgs>>(ref StateChanged_event, computedValue, originalValue));
            }
        }
        /// <summary>
        /// Raises the <see cref="StateChanged"/> event.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected virtual void OnStateChanged(StateChangedEventArgs args)
        {
            // The delegate value is taken at call time. A handler removed while this call is
            // running can still be invoked this time.
            EventsHelper.Fire(StateChanged_event, this, args);
        }



        /// <summary>
        /// Called when a notify is sent from device.
        /// </summary>
        private EventHandler<NotifySentEventArgs> NotifySent_event;
        /// <summary>
        /// Occurs when a notify is sent from device.
        /// </summary>
        public event EventHandler<NotifySentEventArgs> NotifySent
        {
            // Same compare-exchange retry loop as StateChanged, so concurrent subscriptions from
            // different threads cannot drop each other.
            add
            {
                EventHandler<NotifySentEventArgs> originalValue;
                EventHandler<NotifySentEventArgs> computedValue;

                do
                {
                    originalValue = NotifySent_event;
                    computedValue = (EventHandler<NotifySentEventArgs>)System.Delegate.Combine(originalValue, value);
                }
                while (originalValue != Interlocked.CompareExchange<EventHandler<NotifySentEventArgs>>(ref NotifySent_event, computedValue, originalValue));
            }
            // Same unsubscribe loop as StateChanged; the field becomes null after the last handler
            // is removed.
            remove
            {
                EventHandler<NotifySentEventArgs> originalValue;
                EventHandler<NotifySentEventArgs> computedValue;

                do
                {
                    originalValue = NotifySent_event;
                    computedValue = (EventHandler<NotifySentEventArgs>)System.Delegate.Remove(originalValue, value);
                }
                while (originalValue != Interlocked.CompareExchange<EventHandler<NotifySentEventArgs>>(ref NotifySent_event, computedValue, originalValue));
            }
        }
        /// <summary>
        /// Raises the <see cref="NotifySent"/> event.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected virtual void OnNotifySent(NotifySentEventArgs args)
        {
            // Passes the delegate as it stands at call time, the same as OnStateChanged.
            EventsHelper.Fire(NotifySent_event, this, args);
        }



        /// <summary>
        /// Called when an error in the device is detected.
        /// </summary>
        private EventHandler<ErrorDetectedEventArgs> ErrorDetected_event;
        /// <summary>
        /// Occurs when an error in the device is detected.
        /// </summary>
        public event EventHandler<ErrorDetectedEventArgs> ErrorDetected
        {
            // Same compare-exchange retry loop as StateChanged.
            add
            {
                EventHandler<ErrorDetectedEventArgs> originalValue;
                EventHandler<ErrorDetectedEventArgs> computedValue;

                do
                {
                    originalValue = ErrorDetected_event;
                    computedValue = (EventHandler<ErrorDetectedEventArgs>)System.Delegate.Combine(originalValue, value);
                }
                while (originalValue != Interlocked.CompareExchange<EventHandler<ErrorDetectedEventArgs>>(ref ErrorDetected_event, computedValue, originalValue));
            }
            // Same unsubscribe loop as StateChanged.
            remove
            {
                EventHandler<ErrorDetectedEventArgs> originalValue;
                EventHandler<ErrorDetectedEventArgs> computedValue;

                do
                {
                    originalValue = ErrorDetected_event;
                    computedValue = (EventHandler<ErrorDetectedEventArgs>)System.Delegate.Remove(originalValue, value);
                }
                while (originalValue != Interlocked.CompareExchange<EventHandler<ErrorDetectedEventArgs>>(ref ErrorDetected_event, computedValue, originalValue));
            }
        }
        /// <summary>
        /// Raises the <see cref="ErrorDetected"/> event.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected virtual DialogResult OnErrorDetected(ErrorDetectedEventArgs args)
        {
            // Handlers answer by setting args.DialogResult.
            EventsHelper.Fire(ErrorDetected_event, this, args);
            // The result is read after Fire returns, so a handler's answer is what the caller
            // sees. If no handler sets it, the value the caller put into args comes back
            // unchanged.
            return args.DialogResult;
        }
        #endregion


        #region IDisposable interface

        /// <summary>
        /// Ensures that all managed and unmanaged resources are released before the
        /// device is destroyed.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs first and SuppressFinalize second, so the finalizer no longer
            // runs Dispose(false) on an object already cleaned up. If Dispose(true) throws,
            // suppression is skipped and the finalizer still runs later.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Derived classes override this method to dispose their data
        /// </summary>
        /// <param name="disposing">If true, the method has been called directly or indirectly by
        /// a user's code. Managed and unmanaged resources can be disposed. If
        /// false, the method has been called by the runtime from inside the
        /// finalizer and you should not reference other objects. Only unmanaged
        /// resources can be disposed in that case</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
            }
            // The flag is set on every call, including repeated calls and the call from the
            // finalizer. An override that checks Disposed has to do so before calling
            // base.Dispose, because this line sets it.
            _disposed = true;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Device"/> has been disposed.
        /// </summary>
        protected bool Disposed { get { return _disposed; } }

        /// <summary>
        /// Becomes true after the first Dispose call and never goes back to false.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Finalizes this instance.
        /// </summary>
        ~Device()
        {
            // False tells overrides they are running on the finalizer thread. Other managed
            // objects may already be finalized, so only unmanaged resources may be touched.
            this.Dispose(false);
        }

        #endregion


        #region Configuration

        /// <summary>
        /// Creates default configuration for the device.
        /// </summary>
        /// <remarks>
        /// Derived classes are not responsible for maintaining default configurations.
        /// </remarks>
        /// <returns>Returns a new, default configuration.</returns>
        protected abstract DeviceConfig CreateDefaultConfig();

        
        /// <summary>
        /// Device configuration on which device initialization determines.
        /// </summary>
        /// <value>A device configuration that has to be listed on <see cref="Initialize()"/>.</value>
        /// <remarks>
        /// Use this property to retrieve and setup a device's configuration.
        /// </remarks>
        /// <exception cref="System.ArgumentNullException">
        /// If <paramref name="value"/> is a null reference (Nothing in Visual Basic).
        /// </exception>
        public DeviceConfig Configuration
        {
            get { return _config; }
            set 
            {
                // Rejecting null means that once set, Configuration is never null again. Before
                // that it holds whatever CreateDefaultConfig returned.
                if (value == null) throw new ArgumentNullException("value");
                _config = value; 
            }
        }
        
        private DeviceConfig _config;
        #endregion


        #region IDevice Members

        /// <summary>Trace group string that identifies traces from the device as described in the TRACE class.</summary>
        /// <remarks>
        /// <para>
        /// Overwrite this property to serve a unique name for the device group tracing.  The property
        /// will be used to compute the actual trace strings.  Refer to the security offerings of .NET to
        /// prevent use of unnecessary trace information.
        /// </para>
        /// </remarks>
        protected abstract string TraceGroup { get; }

        /// <summary>
        /// <para>
        /// Gets the name of the device, as assigned to the device at installation time.  A
        /// port name usually is templated like this: <c>"Skiway2Taxi0"</c>.
        /// </para>
        /// <para> Typically, the part before the instance number is 'COM', 'LPT', 'USB' or 'Lamp' or based on one of these.</para>
        /// <para> This name can be used for I/O resource related operations like 
        /// <c>CreateFile()</c> or <c>DeleteFile()</c> </para>
        /// </summary>
        /// 
        /// <seealso cref="Name"/>
        public virtual string PortName
        {
            // The base has no port and returns an empty string. A device that opens an I/O
            // resource has to override this.
            get { return string.Empty; }
        }

        /// <summary>
        /// Name is empty only until the first successful assignment, because the setter rejects
        /// empty values.
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// Gets or sets the name of the device in the device manager.
        /// </summary>
        /// <value>The name of the device.</value>
        public virtual string Name
        {
            get { return _name; }
            set 
            {
                // Both null and the empty string are rejected, and both with
                // ArgumentNullException.
                if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
                _name = value; 
            }
        }



        /// <summary>
        /// Called when a fault appeared on the current device.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultAppeared;

        /// <summary>
        /// Called when a fault disappeared on the current device.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceFault>> FaultDisappeared;

        /// <summary>
        /// Called when a warning appeared on the current device.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningAppeared;

        /// <summary>
        /// Called when a warning disappeared on the current device.
        /// </summary>
        public event EventHandler<IncidentEventArgs<DeviceWarning>> WarningDisappeared;



        /// <summary>
        /// Raises the <see cref="FaultAppeared"/> event, if a fault appeared.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected void OnFaultAppeared(IncidentEventArgs<DeviceFault> args)
        {
            // This device is passed as the sender, so handlers of the DeviceSO_ forwarders below
            // see this object rather than the device that raised the original event. The event
            // value is taken at call time.
            EventsHelper.Fire(FaultAppeared, this, args);
        }

        /// <summary>
        /// Called when a fault is detected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="IncidentEventArgs{DeviceFault}"/> instance containing the event data.</param>
        protected void DeviceSO_FaultAppeared(object sender, IncidentEventArgs<DeviceFault> args)
        {
            // just redirect the event
            OnFaultAppeared(args);
        }

        /// <summary>
        /// Raises the <see cref="FaultDisappeared"/> event, if a fault was appeared ago.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected void OnFaultDisappeared(IncidentEventArgs<DeviceFault> args)
        {
            // Same sender replacement and call-time delegate value as OnFaultAppeared.
            EventsHelper.Fire(FaultDisappeared, this, args);
        }

        /// <summary>
        /// Called when a fault disappeared.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="IncidentEventArgs{DeviceFault}"/> instance containing the event data.</param>
        protected void DeviceSO_FaultDisappeared(object sender, IncidentEventArgs<DeviceFault> args)
        {
            // just redirect the event
            OnFaultDisappeared(args);
        }

        /// <summary>
        /// Raises the <see cref="WarningAppeared"/> event, if a warning appeared.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected void OnWarningAppeared(IncidentEventArgs<DeviceWarning> args)
        {
            // Same sender replacement and call-time delegate value as OnFaultAppeared.
            EventsHelper.Fire(WarningAppeared, this, args);
        }

        /// <summary>
        /// Called when a warning is detected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="IncidentEventArgs&lt;DeviceWarning&gt;"/> instance containing the event data.</param>
        protected void DeviceSO_WarningAppeared(object sender, IncidentEventArgs<DeviceWarning> args)
        {
            // just redirect the event
            OnWarningAppeared(args);
        }

        /// <summary>
        /// Raises the <see cref="WarningDisappeared"/> event, if a warning was appeared ago.
        /// </summary>
        /// <param name="args">
        /// Event arguments.  The <see cref="System.EventArgs.Empty"/> object is used, if no argument
        /// is passed.
        /// </param>
        protected void OnWarningDisappeared(IncidentEventArgs<DeviceWarning> args)
        {
            // Same sender replacement and call-time delegate value as OnFaultAppeared.
            EventsHelper.Fire(WarningDisappeared, this, args);
        }

        /// <summary>
        /// Called when a warning disappeard.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="IncidentEventArgs&lt;DeviceWarning&gt;"/> instance containing the event data.</param>
        protected void DeviceSO_WarningDisappeared(object sender, IncidentEventArgs<DeviceWarning> args)
        {
            // just redirect the event
            OnWarningDisappeared(args);
        }



        /// <summary>
        /// Gets the device's current power saving state.
        /// </summary>
        /// <value>
        /// One value from the <see cref="PowerState"/> enumeration.  The default value is
        /// <see cref="TorvoZo.Oss.Devices.PowerState.Normal"/>.
        /// </value>
        public abstract PowerState PowerState { get; }



        /// <summary>
        ///  <para>
        /// 	Checks if the device is really online; used by a back-end instance in order to
        ///     provide <see cref="IsOnline()"/> implementation
        ///   </para>
        /// </summary>
        /// <returns>true, if device is online, false otherwise</returns>
        /// <remarks> Normally this method should not be called by a front-end.
        /// </remarks>
        public abstract bool IsOnline();


        /// <summary>
        /// Gets a value indicating whether the device is busy.
        /// </summary>
        /// <value>
        /// True if the device is busy.  Returns false, if the value cannot be computed.
        /// </value>
        /// <remarks>
        /// <para>
        /// Overwrite this property to implement the correct device busy detection mechanism.
        /// </para>
        /// </remarks>
        public abstract DeviceBusyState DeviceBusyState { get; }

        /// <summary> Status of the device
        /// </summary>
        /// <value>A value combining all current bits that coded a faults and warnings</value>
        /// <remarks> Not elegant but for the testtool it should be sufficient </remarks>
        /// <seealso cref="TorvoZo.Oss.Devices.DeviceState"/>
        public abstract DeviceState DeviceState { get; }

        /// <summary>
        /// Gets a collection of faults already occured.
        /// </summary>
        /// <value>A collection of device faults.</value>
        public abstract ICollection<DeviceFault> Faults { get; }

        /// <summary>
        /// Gets a collection of warnings already occured.
        /// </summary>
        /// <value>A collection of device warnings.</value>
        public abstract ICollection<DeviceWarning> Warnings { get; }


        #region Init, Bring Online / Switch on

        /// <summary>
        /// Initializes the device with the given options.
        /// </summary>
        /// <param name="deviceInitOptions">Options for the device initialization.</param>
        public abstract void Initialize(DeviceInitializeOptions deviceInitOptions);

        /// <summary>
        /// Shuts the device down.
        /// </summary>
        public abstract void Shutdown();

        /// <summary>
        /// Starts the initialization process asynchronously.
        /// </summary>
        /// <param name="deviceInitOptions">Options for the device initialization.</param>
        /// <param name="finishedCallback">Called when the initialization has finished.</param>
        /// <returns>Returns an <see cref="IAsyncResult"/> for the asynchronous operation.</returns>
        public abstract IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback);

        /// <summary>
        /// Completes an asynchronous initialization.
        /// </summary>
        /// <param name="ar">The result returned by <see cref="BeginInitialize()"/>.</param>
        public abstract void EndInitialize(IAsyncResult ar);

        /// <summary>
        /// Determines whether the device is initialized.
        /// </summary>
        /// <returns>true, if the device is initialized.</returns>
        public abstract bool IsInitialized();

        /// <summary>
        /// Checks that the device is initialized.
        /// </summary>
        public abstract void CheckInitialized();

        /// <summary>
        /// Waits until the device is initialized.
        /// </summary>
        /// <param name="timeout">The time to wait.</param>
        /// <returns>true, if the device got initialized in time.</returns>
        public abstract bool WaitUntilInitialized(int timeout);

        /// <summary>
        /// Determines whether the device is alive.
        /// </summary>
        /// <returns>true, if the device is alive.</returns>
        public abstract bool IsAlive();

        /// <summary>
        /// Activates the keep alive service.
        /// </summary>
        public abstract void ActivateKeepAliveService();

        /// <summary>
        /// Deactivates the keep alive service.
        /// </summary>
        public abstract void DeactivateKeepAliveService();

        /// <summary>
        /// Steers the device to standard init if a configuration exists
        /// - use the config settings for option flags
        /// </summary>
        /// <seealso cref="CreateDefaultConfig"/>
        public void Initialize()
        {
            // Only exclusive access is requested and keep-alive stays off. BeginInitialize() does
            // the reverse and requests only EnableKeepAlive.
            DeviceInitializeOptions deviceInitOptions = DeviceInitializeOptions.ExclusiveAccess;
            this.Initialize(deviceInitOptions);
        }

        /// <summary>
        /// Steers the device to standard init if a configuration exists
        /// - use the config settings for option flags
        /// </summary>
        /// <seealso cref="CreateDefaultConfig"/>
        public void Initialize(bool activateKeepAlive)
        {
            DeviceInitializeOptions deviceInitOptions = DeviceInitializeOptions.ExclusiveAccess;
            // Exclusive access is always requested; keep-alive is added as an extra flag only when
            // asked for.
            if (activateKeepAlive)
            {
                deviceInitOptions |= DeviceInitializeOptions.EnableKeepAlive;
            }
            Initialize(deviceInitOptions);
        }

        /// <summary>
        /// Starts the initialization process asynchronously within a thread owned by the device object.
        /// </summary>
        /// <remarks>
        /// <para>
        /// After the method returns, the returned <see cref="IAsyncResult"/> must be used
        /// to wait until the initialization completes and finally <see cref="EndInitialize"/>
        /// must be called.
        /// </para>
        /// </remarks>
        /// <returns>
        /// Returns an <see cref="IAsyncResult"/> interface that may be used to wait for the
        /// asynchronous operation by using the <see cref="IAsyncResult.AsyncWaitHandle"/> object.
        /// </returns>
        public IAsyncResult BeginInitialize()
        {
            // Passes EnableKeepAlive alone, without ExclusiveAccess, and no callback. The caller
            // has to wait on the returned IAsyncResult and then call EndInitialize.
            return BeginInitialize(DeviceInitializeOptions.EnableKeepAlive, null);
        }
      

        /// <summary>
        /// Starts the initialization process asynchronously within a thread owned by the device object.
        /// </summary>
        /// <param name="deviceInitOptions">Options for the device initialization.</param>
        /// <remarks>
        /// <para>
        /// After the method returns, the returned <see cref="IAsyncResult"/> must be used
        /// to wait until the initialization completes and finally <see cref="EndInitialize"/>
        /// must be called.
        /// </para>
        /// </remarks>
        /// <returns>
        /// Returns an <see cref="IAsyncResult"/> interface that may be used to wait for the
        /// asynchronous operation by using the <see cref="IAsyncResult.AsyncWaitHandle"/> object.
        /// </returns>
        public IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions)
        {
            // No callback is registered, so completion can only be observed through the returned
            // IAsyncResult.
            return BeginInitialize(deviceInitOptions, null);
        }
        
        #endregion


        #region Claim / Acquire / Grap / Get / Take / Lock it for my own use

        /// <summary>
        /// Claims the device for exclusive use by the current client.
        /// </summary>
        /// <param name="timeout">The time to wait for the claim.</param>
        /// <returns>True, if claim succeded</returns>
        public abstract bool Claim(int timeout);

        /// <summary>
        /// Releases the claimed device.
        /// </summary>
        public abstract void Release();

        /// <summary>
        /// Determines whether the device is claimed.
        /// </summary>
        /// <returns>true, if the device is claimed.</returns>
        public abstract bool IsClaimed();

        /// <summary>
        /// Checks that the device is claimed.
        /// </summary>
        public abstract void CheckClaimed();

        /// <summary>
        /// Checks that the device is initialized, ready and claimed.
        /// </summary>
        public abstract void CheckInitializedAndReadyAndClaimed();

        /// <summary>
        /// Claims, acquires, grabs, gets, takes and locks the device for exclusive use by the current client.
        /// </summary>
        /// <returns>True, if claim succeded</returns>
        public virtual bool Claim()
        {
            // Uses a fixed timeout of 7500 in the units Claim(int) takes. The method is virtual,
            // so a derived device can choose another default.
            return Claim(7500);
        }

        /// <summary> When overridden in a derived class, this method handles the device being claimed.
        /// </summary>
        /// <remarks> The default implementation is empty and should be overriden.</remarks>        
        protected virtual void OnDeviceClaimed()
        {
        }
        /// <summary> When overridden in a derived class, this method handles the devices releasing.
        /// </summary>
        /// <remarks> The default implementation is empty and should be overriden.</remarks>        
        protected virtual void OnDeviceReleased()
        {
        }
        #endregion


        #region Device information

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        public abstract string DeviceType { get; }

        /// <summary>
        /// Gets the board id of the device.
        /// </summary>
        public abstract string BoardId { get; }

        /// <summary>
        /// Gets the version of the device.
        /// </summary>
        public abstract Version Version { get; }

        /// <summary>
        /// Gets the version date of the device.
        /// </summary>
        public abstract DateTime VersionDate { get; }

        /// <summary>
        /// Gets the version of the device as text.
        /// </summary>
        public abstract string VersionString { get; }

        /// <summary>
        /// Gets the serial number of the device.
        /// </summary>
        public abstract string SerialNumber { get; }

        /// <summary>
        /// Gets the type information of the device.
        /// </summary>
        public abstract DeviceTypeInformation TypeInformation { get; }

        /// <summary>
        /// Gets the serial number information of the device.
        /// </summary>
        public abstract IList<SerialNumberInfo> SerialNumberInfo { get; }

        /// <summary>
        /// Gets the version information of the device.
        /// </summary>
        public abstract IList<VersionInfo> VersionInfo { get; }

        /// <summary>
        /// Gets the unique id of the device.
        /// </summary>
        public abstract ulong UniqueId { get; }

        /// <summary>
        /// Gets the capabilities of the device.
        /// </summary>
        public abstract DeviceCapabilities Capabilities { get; }

        /// <summary>
        /// Determines whether the device supports the given interface.
        /// </summary>
        /// <param name="interfaceType">The interface type.</param>
        /// <returns>true, if the interface is supported.</returns>
        public abstract bool SupportsInterface(Type interfaceType);

        #endregion

        #endregion
    }
}
