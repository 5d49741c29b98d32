/*
 * Runs a maintenance dialog for a single device: the user picks a device type and port, the form
 * creates and connects one device object, shows its name, version, serial number and power state,
 * and offers a cleaning cycle and a firmware download. Command-line arguments (type, port,
 * optional culture) can preselect the combos and connect at once. Every new device goes through
 * Connect, which destroys the current _device with DisconnectAndDestroyDevice before
 * CreateAndConnectDevice builds a new one and subscribes to its events; closing the form destroys
 * it as well. Device events are marshalled to the UI thread with Invoke before any control is
 * touched. A firmware download takes the IUpdatable path through FirmwareUpdateForm, except for
 * Cox70Tx devices below major version 2 (or whose state cannot be read), which get a batch file
 * that copies the firmware to the port, run through SpecialFirmwareUpdateForm.
 */
#define CODE_ANALYSIS
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices.Gui
{
    public partial class DeviceMaintenanceForm : Form
    {
        #region fields
        /// <summary>
        /// The one device the form owns, or null when there is none. Only CreateAndConnectDevice
        /// assigns it and only DisconnectAndDestroyDevice clears it; the event handlers and button
        /// handlers read it.
        /// </summary>
        private Device _device;
        /// <summary>
        /// Config last passed to Connect. It outlives the device, so the download path can rebuild
        /// the device from it, as a Cox70TxConfig in the batch path or after a firmware dialog that
        /// did not end with Yes.
        /// </summary>
        private DeviceConfig _deviceConfig;
        #endregion fields

        #region constructors

        /// <summary>
        /// Initializes a new instance of the Oss.Devices.DeviceMaintenanceForm class.
        /// </summary>
        /// <param name="cmdParams"></param>
        /// <param name="cultureName"></param>
        public DeviceMaintenanceForm(string[] cmdParams, string cultureName, bool allowReset)
        {
            // set culture
            string cultureNameToUse = cultureName;
            // An explicit cultureName wins and the third command-line argument is the fallback,
            // e.g. args {"CoderLight", "COM3", "de-DE"} with cultureName null give "de-DE".
            // cmdParams must not be null, because its Length is read further down in any case.
            if (String.IsNullOrEmpty(cultureNameToUse) && cmdParams.Length > 2)
            {
                cultureNameToUse = cmdParams[2];
            }

            if (!String.IsNullOrEmpty(cultureNameToUse))
            {
                try
                {
                    // The CultureInfo constructor throws for a name it does not know; that case is
                    // caught below.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureNameToUse);
                }
                catch
                {
                    // An unknown culture name falls back to the thread's formatting culture
                    // instead of aborting the form.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }

            // The UI culture has to be set before this call, because ApplyResources inside it
            // loads the localized texts for the current UI culture.
            InitializeComponent();

            // Switches off the WinForms check that throws when a control is used from a thread
            // other than the UI thread; the device handlers below still marshal through Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;    // this way we suppress the exception: Cross-thread operation not valid

            // init device combo box
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.CoderLight, "Coder Light"));
            // Each item pairs a DeviceType value, stored as int in val, with its display text.
            // DetermineCmbDeviceTypeIndex searches by that value, and
            // comboBoxDevice_SelectedIndexChanged casts val back to DeviceType.
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.Cox70Tx, "Cox70TX"));
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.CoderUnlimited, "Coder Unlimited"));
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.CoderBasic, "Coder Basic"));
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.Cox70TDM, "Cox70TDM"));
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.KeyDetectorDuo, "KeyDetector DUO"));
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.KeyDetectorGate, "KeyDetector.Gate"));
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.MobileReaderGate, "MobileReader.Gate"));
            cmbDeviceType.Items.Add(new ListBoxItem((int)DeviceType.CoderSimulatorGui, "Coder Simulator GUI"));
            // Going from no selection to index 0 raises SelectedIndexChanged, which fills the port
            // combo for the first entry. The port list has to exist before
            // DetermineCmbDevicePortIndex runs below.
            cmbDeviceType.SelectedIndex = 0;

            // Stays null unless the arguments name a known device type; null skips the automatic
            // connect.
            DeviceConfig deviceConfig = null;

            // check if commandline arguments were passed
            if (cmdParams.Length >= 2)
            {
                // An unknown first argument gives Undefined, and then the port argument is ignored
                // too. GetDeviceType has no name for CoderSimulatorGui, so that type can only be
                // picked in the combo.
                DeviceType deviceType = GetDeviceType(cmdParams[0]);
                if (DeviceType.Undefined != deviceType)
                {
                    // The second argument is a port name in the form the port combo shows, e.g.
                    // "COM3", "LPT1" or "USB".
                    string portName = cmdParams[1];
                    int portNumber;
                    // For names of four or more characters, the text after the first three is
                    // parsed as a number, e.g. "COM12" gives 12. A name such as "None" gives "e",
                    // and Convert.ToInt32 throws FormatException out of the constructor.
                    if (portName.Length >= 4)
                    {
                        portNumber = Convert.ToInt32(portName.Substring(3));
                    }

                    // The config gets the raw port name as given, not the combo's entry.
                    deviceConfig = DeviceConfigFactory.CreateDeviceConfig(deviceType, portName);

                    // Selecting the type refills the port combo through SelectedIndexChanged, so
                    // the port lookup below searches the list for this type.
                    cmbDeviceType.SelectedIndex = DetermineCmbDeviceTypeIndex(deviceType);

                    // The lookup ignores case. A name not in the list, e.g. "COM9" when only COM1
                    // to COM3 exist, leaves index 0 selected on screen while the config keeps the
                    // name that was given.
                    cmbDevicePort.SelectedIndex = DetermineCmbDevicePortIndex(portName);
                }
            }

            // connect device
            if (null != deviceConfig)
            {
                // Connect creates _device and calls BeginInitialize. The controls below are set
                // from the PowerState read right after that; later changes arrive through
                // Device_StateChanged.
                Connect(deviceConfig);
                // enable/disable controls
                bool powerOn = (_device.PowerState == PowerState.On);
                // While the device is powered on, type, port and Connect are locked; otherwise the
                // user can pick and connect another device.
                cmbDeviceType.Enabled = !powerOn;
                cmbDevicePort.Enabled = !powerOn;
                buttonConnect.Enabled = !powerOn;
                // Cleaning and download need power on and the matching interface on the device.
                buttonStartCleaningCycle.Enabled = powerOn && _device is ICleanable;
                buttonDownload.Enabled = powerOn && _device is IUpdatable;
            }
            else
            {
                // no device is connected yet!
                buttonStartCleaningCycle.Enabled = false;
                // With no device, only the two device actions are disabled; the type and port
                // combos and Connect stay usable.
                buttonDownload.Enabled = false;
            }

            // Reset depends only on the caller's flag, not on connection state.
            buttonReset.Enabled = allowReset;
        }

        /// <summary>
        /// Culture comes from the third argument or the current culture, and reset is disabled.
        /// </summary>
        public DeviceMaintenanceForm(string[] cmdParams) : this(cmdParams, null, false)
        {
        }
        #endregion constructors

        #region private methods
        /// <summary>
        ///     Handler for the cmbDeviceType.SelectedIndexChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxDevice_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The list is rebuilt from scratch on every type change.
            cmbDevicePort.Items.Clear();

            // Every item of the type combo must be a ListBoxItem whose val is a DeviceType value,
            // or this cast fails.
            ListBoxItem item = (ListBoxItem)cmbDeviceType.SelectedItem;
            DeviceType deviceType = (DeviceType)item.val;

            switch (deviceType)
            {
                // Cox70Tx uses parallel ports: a fixed list LPT1 to LPT4 with values 1 to 4.
                case DeviceType.Cox70Tx:
                    cmbDevicePort.Items.Add(new ListBoxItem(1, "LPT1"));
                    cmbDevicePort.Items.Add(new ListBoxItem(2, "LPT2"));
                    cmbDevicePort.Items.Add(new ListBoxItem(3, "LPT3"));
                    cmbDevicePort.Items.Add(new ListBoxItem(4, "LPT4"));
                    cmbDevicePort.SelectedIndex = 0;
                    break;
                // SD805 and SD705 are not in the type combo but share the serial-port branch.
                case DeviceType.CoderLight:
                case DeviceType.KeyDetectorDuo:
                case DeviceType.Cox70TDM:
                case DeviceType.KeyDetectorGate:
                case DeviceType.MobileReaderGate:
                case DeviceType.SD805:
                case DeviceType.SD705:
                    // The list holds the serial ports the system reports now, ordered by
                    // DeviceHelper.ComPortNameSorter. The item values are 1-based list positions,
                    // not port numbers: if the sorted list is COM3, COM7, they get 1 and 2.
                    List<string> portnames = new List<string>(SerialPort.GetPortNames());
                    portnames.Sort(DeviceHelper.ComPortNameSorter);
                    if (portnames.Count == 0)
                    {       // fix for unit-test
                        // Keeps the combo non-empty, so SelectedIndex = 0 below has an item.
                        portnames.Add("COM1");
                    }
                    for (int i = 0; i < portnames.Count; i++)
                    {
                        cmbDevicePort.Items.Add(new ListBoxItem(i + 1, portnames[i]));
                    }
                    cmbDevicePort.SelectedIndex = 0;
                    break;
                // USB coders get a single "USB" entry with value 0.
                case DeviceType.CoderBasic:
                case DeviceType.CoderUnlimited:
                    cmbDevicePort.Items.Add(new ListBoxItem(0, "USB"));
                    cmbDevicePort.SelectedIndex = 0;
                    break;
                // The simulator needs no port, so it gets only "None".
                case DeviceType.CoderSimulatorGui:
                    cmbDevicePort.Items.Add(new ListBoxItem(0, "None"));
                    cmbDevicePort.SelectedIndex = 0;
                    break;
                // Any other type, Undefined included, also gets "None". Every branch ends with an
                // item selected, so cmbDevicePort.SelectedItem is not null after this handler.
                default:
                    cmbDevicePort.Items.Add(new ListBoxItem(0, "None"));
                    cmbDevicePort.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Determines the index of a device type in the device type combobox.
        /// </summary>
        /// <param name="deviceType">the device type</param>
        /// <returns>the index of the device type</returns>
        private int DetermineCmbDeviceTypeIndex(DeviceType deviceType)
        {
            // Linear scan, first match wins; a type not in the combo silently yields 0, the first
            // entry.
            int index = 0;
            for (int i = 0; i < cmbDeviceType.Items.Count; i++)
            {
                ListBoxItem item = (ListBoxItem)cmbDeviceType.Items[i];
                if ((int)deviceType == item.val)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Determines the index of the port in the port combobox.
        /// </summary>
        /// <param name="portName">the name of the port</param>
        /// <returns>the index of the port int the combobox</returns>
        private int DetermineCmbDevicePortIndex(string portName)
        {
            // Same rule for ports: no match yields 0. The comparison ignores case, so "com3" finds
            // "COM3".
            int index = 0;
            for (int i = 0; i < cmbDevicePort.Items.Count; i++)
            {
                ListBoxItem item = (ListBoxItem)cmbDevicePort.Items[i];
                if (item.name.Equals(portName, StringComparison.InvariantCultureIgnoreCase))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Creates a new device according to the specified device configuration and connects it.
        /// </summary>
        /// <param name="deviceConfig">the device configuration</param>
        private void CreateAndConnectDevice(DeviceConfig deviceConfig)
        {
            // check if device is already created
            if (_device != null)
            {
                // An existing device is never replaced here; callers have to destroy it first, as
                // Connect does.
                MessageBox.Show(Properties.Resources.DeviceExisting, Properties.Resources.DeviceErrorDlgCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A null config does nothing and leaves _device null.
            if (deviceConfig != null)
            {
                // Handlers are attached before BeginInitialize, so state and error events raised
                // during initialization reach the form.
                _device = DeviceFactory.CreateDevice(deviceConfig);
                _device.StateChanged += new EventHandler<StateChangedEventArgs>(Device_StateChanged);
                _device.ErrorDetected += new EventHandler<ErrorDetectedEventArgs>(Device_ErrorDetected);
                // Full initialization is started; its outcome reaches the form through
                // StateChanged and ErrorDetected.
                _device.BeginInitialize(DeviceInitializeOptions.Full);
            }
        }

        /// <summary>
        /// Disconnects and destroys the currently selected device.
        /// </summary>
        private void DisconnectAndDestroyDevice()
        {
            // release and destroy the device

            if (_device != null)
            {
                // Release and Shutdown run while the handlers are still attached, so events raised
                // during shutdown still reach the form.
                _device.Release();
                _device.Shutdown();

                // Removing with a new delegate instance works because delegates compare equal when
                // target and method match.
                _device.StateChanged -= new EventHandler<StateChangedEventArgs>(Device_StateChanged);
                _device.ErrorDetected -= new EventHandler<ErrorDetectedEventArgs>(Device_ErrorDetected);
                // After Dispose the field is nulled, so a second call does nothing and
                // CreateAndConnectDevice can build a new device.
                _device.Dispose();
                _device = null;
            }
        }

        /// <summary>
        ///     Handler for the Connect button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonConnect_Click(object sender, System.EventArgs e)
        {
            // Disabling the whole form blocks repeated clicks while connecting; the finally block
            // restores it and the cursor even when Connect throws.
            this.Enabled = false;
            Cursor prevCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // Old device details are cleared so stale values are not shown while the new device
            // starts.
            textBoxName.Text = string.Empty;
            textBoxSerialNr.Text = string.Empty;
            textBoxVersion.Text = string.Empty;
            textBoxVersionString.Text = string.Empty;
            buttonDownload.Enabled = false;
            buttonStartCleaningCycle.Enabled = false;

            // DoEvents lets the cleared fields and the wait cursor paint before Connect runs.
            Application.DoEvents();
            try
            {
                // A manual connect always follows the current combo selections and replaces any
                // device created from the command line. An exception from Connect propagates after
                // the finally block.
                DeviceType deviceType = (DeviceType)((ListBoxItem)cmbDeviceType.SelectedItem).val;
                string portName = ((ListBoxItem)cmbDevicePort.SelectedItem).name;
                DeviceConfig deviceConfig = DeviceConfigFactory.CreateDeviceConfig(deviceType, portName);
                Connect(deviceConfig);
            }
            finally
            {
                this.Cursor = prevCursor;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// The method uses no instance state; the attribute silences the analysis rule that asks
        /// for static.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private DeviceType GetDeviceType(string deviceName)
        {
            // Undefined for any unmatched name; the constructor uses it to skip the automatic
            // connect.
            DeviceType rv = DeviceType.Undefined;

            // Matching is ordinal and ignores case, and several aliases map to one type, e.g.
            // "cox70" and "COx70TX" both give Cox70Tx.
            if (deviceName.Equals("COx70TDM", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.Cox70TDM;
            }
            else if (deviceName.Equals("COx70", StringComparison.OrdinalIgnoreCase) ||
                deviceName.Equals("COx70TX", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.Cox70Tx;
            }
            else if (deviceName.Equals("KeyDetector", StringComparison.OrdinalIgnoreCase) ||
                deviceName.Equals("KeyDetectorDuo", StringComparison.OrdinalIgnoreCase) ||
                deviceName.Equals("KeyDetector DUO", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.KeyDetectorDuo;
            }
            else if (deviceName.Equals("CoderBasic", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.CoderBasic;
            }
            else if (deviceName.Equals("CoderLight", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.CoderLight;
            }
            else if (deviceName.Equals("CoderUnlimited", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.CoderUnlimited;
            }
            else if (deviceName.Equals("KeyDetector.Gate", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.KeyDetectorGate;
            }
            else if (deviceName.Equals("MobileReader.Gate", StringComparison.OrdinalIgnoreCase))
            {
                rv = DeviceType.MobileReaderGate;
            }
            return rv;
        }

        /// <summary>
        /// Releases any existing device, then creates and connects the device of the specified configuration.
        /// </summary>
        /// <param name="deviceConfig">the device configuration</param>
        private void Connect(DeviceConfig deviceConfig)
        {
            // release and destroy any existing device
            DisconnectAndDestroyDevice();

            // The old device is destroyed before this check, so a null config leaves the form with
            // no device and then throws.
            if (deviceConfig == null)
            {
                throw new ArgumentNullException("deviceConfig", "Device configuration must be defined!");
            }
            // Stored before creation, so the download path can rebuild the device from it later.
            _deviceConfig = deviceConfig;

            // create and connect device
            CreateAndConnectDevice(deviceConfig);
        }

        /// <summary>
        ///     Handler for device state events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Device_StateChanged(object sender, StateChangedEventArgs args)
        {
            // Events may be raised off the UI thread. Invoke re-runs this handler on the UI thread
            // and waits until it returns.
            if (InvokeRequired)
            {
                Invoke(new EventHandler<StateChangedEventArgs>(Device_StateChanged), sender, args);
                return;
            }

            // Activity changes are dropped; only power-state changes update the UI.
            if (args is ActivityStateChangedEventArgs)
            {
                // we ignore this type
                return;
            }

            if (args is PowerStateChangedEventArgs)
            {
                PowerState powerState = ((PowerStateChangedEventArgs)args).PowerState;
                // The bare power state is shown first and replaced below when the power is On.
                textBoxPowerState.Text = powerState.ToString();
                if (powerState == PowerState.On)
                {
                    // get device state
                    textBoxName.Text = _device.Name;
                    textBoxVersionString.Text = _device.VersionString;
                    textBoxVersion.Text = _device.Version.ToString();
                    textBoxSerialNr.Text = _device.SerialNumber.ToString();
                    PowerState powerS = _device.PowerState;
                    DeviceState devS = _device.DeviceState;
                    DeviceBusyState devBS = _device.DeviceBusyState;
                    // The field then reads "<DeviceState> / <PowerState> / <DeviceBusyState>".
                    textBoxPowerState.Text = devS.ToString() + " / " + powerS.ToString() + " / " + devBS.ToString();

                    // Close is enabled again only here; it follows the power state.
                    buttonStartCleaningCycle.Enabled = _device is ICleanable;
                    buttonDownload.Enabled = _device is IUpdatable;
                    buttonClose.Enabled = true;
                }
                else if (powerState == PowerState.Off)
                {
                    // Off and every other state disable cleaning, download and Close alike.
                    buttonStartCleaningCycle.Enabled = false;
                    buttonDownload.Enabled = false;
                    buttonClose.Enabled = false;
                }
                else
                {
                    buttonStartCleaningCycle.Enabled = false;
                    buttonDownload.Enabled = false;
                    buttonClose.Enabled = false;
                }
            }
        }

        /// <summary>
        ///     Handler for device error events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Device_ErrorDetected(object sender, ErrorDetectedEventArgs args)
        {
            // Same marshalling as for state changes. Because Invoke waits, args.DialogResult is
            // set before the raising code continues.
            if (InvokeRequired)
            {
                Invoke(new EventHandler<ErrorDetectedEventArgs>(Device_ErrorDetected), sender, args);
                return;
            }

            // The resource format gets three arguments: the event message, the exception type and
            // the exception message. args.Exception has to be non-null here.
            string errorMessage = string.Format(Properties.Resources.ShowDeviceErrorDetails, args.Message,
                args.Exception.GetType(), args.Exception.Message);

            DialogResult result = MessageBox.Show(this, errorMessage, Properties.Resources.DeviceErrorDlgCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);

            args.DialogResult = result;
        }

        /// <summary>
        /// Handler for download event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDownload_Click(object sender, System.EventArgs e)
        {
            // Any exception in the whole download flow is shown by ShowException instead of
            // propagating.
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    // The dialog setup reads _device for its name, firmware folder and filter, so
                    // a device has to exist at this point.
                    openFileDialog.Title = "Open firmware files for " + _device.Name;
                    // Opens in the Firmware folder under the application folder, e.g.
                    // <startup>\Firmware\COx70 for a Cox70TxDevice.
                    openFileDialog.InitialDirectory = Application.StartupPath + "\\" + GetFirmwareSubDirectory();
                    // The filter comes from the device if it is IUpdatable, otherwise all files
                    // are shown.
                    openFileDialog.Filter = CreateFirmwareFileNameFilter();
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.RestoreDirectory = false;

                    DialogResult dr = openFileDialog.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        // With no device, one is connected from the current combo selections
                        // before the update.
                        if (null == _device)
                        {
                            DeviceType deviceType = (DeviceType)((ListBoxItem)cmbDeviceType.SelectedItem).val;
                            string portName = ((ListBoxItem)cmbDevicePort.SelectedItem).name;
                            DeviceConfig deviceConfig = DeviceConfigFactory.CreateDeviceConfig(deviceType, portName);
                            Connect(deviceConfig);
                        }
                        if (_device is IUpdatable)
                        {
                            // check if a firmware update via wireless connection was requested
                            if (((IUpdatable)_device).IsWirelessConnection())
                            {
                                MessageBox.Show(Properties.Resources.FirmwareUpdateWirelessConnection, Properties.Resources.FirmwareUpdateDlgCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // check for cox70
                            if (_device is Cox70TxDevice)
                            {
                                // When true, the batch-copy path is used instead of the standard
                                // IUpdatable path.
                                bool doSpecial = false;
                                try
                                {
                                    // Reading PowerState or Version can throw, and any exception
                                    // selects the batch path as well. Major version 1, e.g. 1.9.0,
                                    // selects it; 2.0.0 goes the standard way.
                                    PowerState ps = _device.PowerState;      // Throw exception if device is not a cox70
                                    if (_device.Version.Major < 2)           // Version < 2.0.0: Old firmware which can't be updated via wireless connection
                                    {
                                        doSpecial = true;
                                    }
                                }
                                catch
                                {
                                    // the examined device is not a cox70 (at least an old one with Version < 2.0.0 !)
                                    doSpecial = true;
                                }
                                if (doSpecial)
                                {
                                    //------------------------------------------------------------------
                                    // destroy device, otherwise we cannot access the port and the update will fail
                                    // i.e. the Cox70TxDevice has opened the assigned LPT-port exclusively !
                                    DisconnectAndDestroyDevice();
                                    //------------------------------------------------------------------
                                    Cox70TxConfig cox70Config = _deviceConfig as Cox70TxConfig;
                                    // cox70Config is null when the stored config is not a
                                    // Cox70TxConfig; the user gets an error and the update stops.
                                    if (null == cox70Config)                     // the examined device is not a cox70
                                    {
                                        MessageBox.Show(Properties.Resources.NoValidPortConfig + " " + _device.Name + ".",
                                            Properties.Resources.FirmwareUpdateErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return;
                                    }
                                    // Only the file name is kept, for the version check below; the
                                    // batch file rebuilds the full path from directory and name.
                                    string firmwareFileName = Path.GetFileName(openFileDialog.FileName);
                                    // The copy destination is the port name from the config, e.g.
                                    // "LPT1", so copy writes the file straight to the port.
                                    string destination = cox70Config.PortName;
                                    // A fixed name in the temp folder; any earlier file of that
                                    // name is deleted before writing.
                                    string batchFileName = Path.GetTempPath() + @"\\" + "TorvoZo.COx70Download.bat";
                                    if (File.Exists(batchFileName))
                                    {
                                        File.Delete(batchFileName);
                                    }
                                    using (StreamWriter batchFile = new StreamWriter(batchFileName))
                                    {
                                        // The batch holds one quoted copy line, e.g. copy
                                        // "C:\fw\TX020100.x70" LPT1, followed by an exit line with
                                        // a fixed exit code.
                                        batchFile.Write("copy ");
                                        batchFile.Write("\"");
                                        batchFile.Write(Path.GetDirectoryName(openFileDialog.FileName));
                                        batchFile.Write("\\");
                                        batchFile.Write(firmwareFileName);
                                        batchFile.Write("\"");
                                        batchFile.Write(" ");
                                        batchFile.WriteLine(destination);
                                        batchFile.WriteLine("exit 47110815");
                                    }
                                    // Asks the user to power the device off and on; the message
                                    // box blocks until acknowledged.
                                    MessageBox.Show(Properties.Resources.CodingDevicePowerOffWaitOn,
                                                     Properties.Resources.ResetCodingDeviceDlgCaption,
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Information);

                                    // Wait until the CoX70 has gone from power-off to power-on in order to perform the update as fast as possible
                                    // (default 5s would take too long for the user)  Because we don't know when power-off has been detected
                                    // we simply wait a little time here before calling the form which will force a firmware update.
                                    Thread.Sleep(3000);   // Wait 3 seconds so that the CoX70 will detect power-off

                                    // The form gets the path of the batch file. Success is judged
                                    // afterwards by the version the device reports, not by the
                                    // dialog result.
                                    using (SpecialFirmwareUpdateForm specialFirmwareForm = new SpecialFirmwareUpdateForm(batchFileName))
                                    {
                                        DialogResult drf = specialFirmwareForm.ShowDialog();
                                        bool failed = false;
                                        if (drf != DialogResult.OK)
                                        {
                                            // device reset failed: no question about successful update can be taken
                                            failed = false;
                                        }
                                        // Examine status of firmware update by trying to open the COx70 device
                                        CreateAndConnectDevice(cox70Config);
                                        // The device version is compared with the one in the file
                                        // name: "TX020100.x70" gives 2.1.0, and a device reporting
                                        // 2.1.0 counts as success. A name that does not parse
                                        // yields null, which never equals a device version, so the
                                        // update counts as failed.
                                        try
                                        {
                                            // Try to get version of connected device and compare it to the version in the selected file.
                                            Version versionFromDevice = _device.Version;

                                            if (versionFromDevice != GetVersionFromFileName(firmwareFileName))
                                            {
                                                failed = true;
                                            }
                                        }
                                        catch
                                        {
                                            // we are here because device could not be opened or version retrieval from device failed
                                            failed = true;
                                        }
                                        // After a failure the version fields are cleared, so the
                                        // form shows no version from before the update.
                                        if (failed)
                                        {
                                            DisconnectAndDestroyDevice();
                                            // Try to recover from old firmware update so we show the user an unloaded device ...
                                            CreateAndConnectDevice(cox70Config);
                                            // because we have destroyed the device before update did take place we need to recreate the device here
                                            // otherwise the UI would show no device at all after selecting firmware with a wrong version !
                                            textBoxVersion.Text = string.Empty;
                                            textBoxVersionString.Text = string.Empty;
                                            MessageBox.Show(Properties.Resources.FirmwareUpdateFailed,
                                                Properties.Resources.FirmwareUpdateErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    // The batch path always returns here and never falls through
                                    // to the standard update.
                                    return;
                                }
                            }
                            // now we are sure that device supports firmware update in standard way ...
                            // check if selected firmware file can be processed by device
                            if (!((IUpdatable)_device).IsFirmwareFileNameCorrect(openFileDialog.FileName))
                            {
                                // The device itself judges whether the file name fits; a wrong
                                // file stops the update with an error.
                                MessageBox.Show(Properties.Resources.InvalidFirmwareForDevice, Properties.Resources.FirmwareUpdateErrorDlgCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            // firmware file seems to be ok ...
                            using (FirmwareUpdateForm firmwareForm = new FirmwareUpdateForm(_device, openFileDialog.FileName))
                            {
                                // Any result other than Yes rebuilds the device from _deviceConfig
                                // and clears the version fields; Yes keeps the device as it is.
                                dr = firmwareForm.ShowDialog();
                                if (DialogResult.Yes != dr)
                                {
                                    DisconnectAndDestroyDevice();
                                    textBoxVersion.Text = string.Empty;
                                    textBoxVersionString.Text = string.Empty;
                                    CreateAndConnectDevice(_deviceConfig);
                                }
                            }
                        }
                        else
                        {       // IUpdatable not supported!
                            // Devices without IUpdatable only get an information message.
                            MessageBox.Show(_device.Name + " " + Properties.Resources.IUpdatableNotSupported, Properties.Resources.FirmwareUpdateErrorDlgCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception exc)
            {       // Display according error message
                // Shows type, source and message of the exception and leaves the form open.
                ShowException(exc);
            }
        }

        /// <summary>
        /// Handler for starting a cleaning cycle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartCleaningCycle_Click(object sender, EventArgs e)
        {
            // The saved state is restored in finally, so the button stays disabled only while
            // StartCleaningCycle runs and comes back even when it throws.
            bool oldButtonState = buttonStartCleaningCycle.Enabled;
            try
            {
                // The as-cast yields null for a device that cannot clean, which leads to the
                // information message below.
                ICleanable cleanableDevice = _device as ICleanable;
                if (cleanableDevice != null)
                {
                    DialogResult res = MessageBox.Show(this, Properties.Resources.FeedCleaningCard, Properties.Resources.CleaningCycleDlgCaption,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    // Cancel leaves the device untouched.
                    if (res == DialogResult.OK)
                    {
                        buttonStartCleaningCycle.Enabled = false;
                        cleanableDevice.StartCleaningCycle();
                    }
                }
                else
                {
                    MessageBox.Show(_device.Name + " " + Properties.Resources.ICleanableNotSupported, Properties.Resources.DeviceErrorDlgCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exc)
            {   // Display according error message
                ShowException(exc);
            }
            finally
            {
                buttonStartCleaningCycle.Enabled = oldButtonState;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private void ShowException(Exception exc)
        {
            // The resource format gets three arguments: exception type, source and message.
            string errorMessage = string.Format(Properties.Resources.ShowExceptionDetails,
                exc.GetType(), exc.Source, exc.Message);
            MessageBox.Show(errorMessage, Properties.Resources.ExceptionDlgCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns a path relative to the application folder: "Firmware\" plus a folder picked by
        /// the exact runtime type, e.g. CoderBasicDevice gives "Firmware\CO460". Subclasses do not
        /// match any branch and get "Firmware\.", the Firmware folder itself.
        /// </summary>
        private string GetFirmwareSubDirectory()
        {
            if (_device == null)
            {
                // Without a device there is no type to pick a folder from.
                throw new InvalidOperationException("device must be defined");
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("Firmware");
            sb.Append(@"\");

            Type deviceType = _device.GetType();
            if (deviceType == typeof(Cox70TxDevice))
            {
                sb.Append("COx70");
            }
            else if (deviceType == typeof(Co460Device))
            {
                sb.Append("CO460");
            }
            else if (deviceType == typeof(CoderBasicDevice))
            {
                sb.Append("CO460");
            }
            else if (deviceType == typeof(CoderUnlimitedDevice))
            {
                sb.Append("CO460");
            }
            else if (deviceType == typeof(Cox70TDMDevice))
            {
                sb.Append("Opos");
            }
            else if (deviceType == typeof(KeyDetectorDuoDevice))
            {
                sb.Append("KDDuo");
            }
            else if (deviceType == typeof(CoderLightDevice))
            {
                sb.Append("CoderLight");
            }
            else
            {
                // "." keeps the path valid and points at the Firmware folder itself.
                sb.Append(".");
            }
            return sb.ToString();
        }

        /// <summary>
        /// The string becomes the OpenFileDialog Filter; for an IUpdatable device it is the
        /// ToString of the device's FileFilterCollection.
        /// </summary>
        private string CreateFirmwareFileNameFilter()
        {
            if (_device == null)
            {
                throw new InvalidOperationException("device must be defined");
            }

            // Fallback for devices that are not IUpdatable.
            string filter = "All files (*.*)|*.*";
            IUpdatable updatable = _device as IUpdatable;
            if (updatable != null)
            {
                FileFilterCollection filters = updatable.CreateFirmwareFileNameFilter();
                filter = filters.ToString();
            }
            return filter;
        }

        /// <summary>
        /// Parses names of the form "TX" + six digits + ".x70", e.g. "TX020100.x70" gives major 2,
        /// minor 1, build 0. Returns null when there is no dot from index 2 on, the dot lies before
        /// index 7, the prefix is not TX, or the text after the dot is not x70; case is ignored.
        /// </summary>
        private static Version GetVersionFromFileName(string fileName)
        {
            // The digits start right after the two-letter prefix, so the dot search starts there
            // too.
            int dotPos = 2;
            int dotIdx = fileName.IndexOf('.', dotPos);
            // E.g. "TX0201.x70" has its dot at 6 and returns null.
            if ((dotIdx == -1) || (dotIdx < 7))
            {       // at least x.xx.xx.x70 needed
                return null;
            }

            if (string.Compare(fileName.Substring(0, 2), "TX", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return null;
            }

            // Everything after the first dot must equal x70, so "TX020100.x70.bak" returns null.
            if (string.Compare(fileName.Substring(dotIdx + 1), "x70", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return null;
            }

            // Each part is two characters; Int32.Parse throws on non-digits, e.g. "TXAB0100.x70",
            // which the batch path catches and counts as a failed update.
            string majorVersion = fileName.Substring(dotPos, 2);
            string minorVersion = fileName.Substring(dotPos + 2, 2);
            string buildVersion = fileName.Substring(dotPos + 2 * 2, 2);

            return new Version(Int32.Parse(majorVersion, CultureInfo.InvariantCulture),
                                Int32.Parse(minorVersion, CultureInfo.InvariantCulture),
                                Int32.Parse(buildVersion, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Close raises FormClosed, which destroys the device.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The device is released however the form closes: Close button, Esc through CancelButton,
        /// or the title bar.
        /// </summary>
        private void DeviceMaintenanceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // release and destroy any existing device
            DisconnectAndDestroyDevice();
        }
        #endregion private methods
    }
}
