/*
 * Windows Forms dialog for maintaining a single device: the user picks a device type and port,
 * connects, reads the device's name, version, serial number and state, and can start a cleaning
 * cycle or load firmware. The command line can supply the type, port and UI culture, and the
 * constructor then connects at once. At most one device object is held in _device, because Connect
 * always tears down the old one before creating a new one. State changes raised by the device are
 * routed to the UI thread, where they fill the fields and enable the buttons. Closing the form
 * releases the device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.Oss.Devices;
using PowerState = TorvoZo.Oss.Devices.PowerState;

namespace TorvoZo.Opos.DeviceMaintenance
{
	/// <summary>
	/// Keeps the selected device, its configuration and the controls in step; the device exists
	/// from Connect until DisconnectAndDestroyDevice or the form closing.
	/// </summary>
	public class DeviceMaintenanceForm : Form
	{
		/// <summary>
		/// Current device, or null when none is connected; CreateAndConnectDevice refuses to
		/// replace a non-null value, so every reconnect must destroy it first.
		/// </summary>
		private TorvoZo.Oss.Devices.Device      _device;
        /// <summary>
        /// Configuration last passed to Connect; firmware download reuses it to rebuild the device
        /// and to read the port name of a Cox70Tx.
        /// </summary>
        private DeviceConfig                    _deviceConfig;

		private System.Windows.Forms.Label      labelVersion;
		private System.Windows.Forms.Label      labelVersionString;
		private System.Windows.Forms.Label      labelSerialNumber;
		private System.Windows.Forms.TextBox    textBoxVersion;
		private System.Windows.Forms.TextBox    textBoxVersionString;
		private System.Windows.Forms.TextBox    textBoxSerialNr;
		private System.Windows.Forms.Button     buttonDownload;
		private System.Windows.Forms.Label      labelName;
		private System.Windows.Forms.TextBox    textBoxName;
		private System.Windows.Forms.Label      labelDevice;
		private System.Windows.Forms.Label      labelState;
		private System.Windows.Forms.Button     buttonClose;
		private System.Windows.Forms.Button     buttonStartCleaningCycle;
		private System.Windows.Forms.Button     buttonConnect;
		private System.Windows.Forms.TextBox    textBoxPowerState;
		private System.Windows.Forms.ComboBox   cmbDeviceType;
		private System.Windows.Forms.ComboBox   cmbDevicePort;
		private System.Windows.Forms.Label      labelType;
		private System.Windows.Forms.Label      labelPort;
        private System.Windows.Forms.Button     buttonReset;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Expected parameters are device name, port name and an optional culture name, in that
        /// order; fewer than two parameters means nothing connects and the user must use the
        /// Connect button.
        /// </summary>
        public DeviceMaintenanceForm( string[] cmdParams, string cultureName, bool allowReset )
        {
            // An explicit cultureName wins over the third command-line parameter, which is used
            // only when cultureName is null or empty.
            string s = cultureName;
            if( string.IsNullOrEmpty( s ) && cmdParams.Length > 2 )
            {
                s = cmdParams[2];
            }

            if( !string.IsNullOrEmpty( s ) )
            {
                try
                {
                    // An unknown culture name makes the CultureInfo constructor throw, and the
                    // catch falls back to the thread's current culture rather than failing the
                    // form.
                    Thread.CurrentThread.CurrentUICulture= new System.Globalization.CultureInfo( s );
                }
                catch
                {
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            }

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Device_StateChanged hands its control updates to the UI thread, so the window handle
            // is created here, before Connect can start device initialization. This setting keeps
            // WinForms from throwing when a control is touched off the UI thread.
            IntPtr formHandle = Handle;
            CheckForIllegalCrossThreadCalls = false;

            // Each item pairs the numeric DeviceType with a display name;
            // DetermineCmbDeviceTypeIndex later finds an entry by that number.
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.CoderLight, "Coder Light" ) );
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.Cox70Tx, "Cox70TX" ) );
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.CoderUnlimited, "Coder Unlimited" ) );
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.CoderBasic, "Coder Basic" ) );
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.Cox70TDM, "Cox70TDM" ) );
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.KeyDetectorDuo, "KeyDetector DUO" ));
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.KeyDetectorGate, "KeyDetector.Gate" ));
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.MobileReaderGate, "MobileReader.Gate" ));
            cmbDeviceType.Items.Add( new ListBoxItem( (int)DeviceType.CoderSimulatorGui, "Coder Simulator GUI" ));
            // Selecting the first entry raises SelectedIndexChanged, which fills the port list for
            // that type, so the port list is never empty.
            cmbDeviceType.SelectedIndex = 0;

            DeviceConfig deviceConfig = null;

            // GetDeviceType returns Undefined for any name it does not recognise, and in that case
            // no configuration is built and no device is connected at start.
            if( cmdParams.Length >= 2 )
            {
                DeviceType type = GetDeviceType( cmdParams[0] );
                if( DeviceType.Undefined != type )
                {
                    int iLpt = 0;
                    string scNumber = cmdParams[1];    // e.g. COM1
                    if (scNumber.Length >= 4)
                    {
                        string scSubString = scNumber.Substring(3);
                        iLpt = System.Convert.ToInt32(scSubString);
                    }

                    deviceConfig = DeviceConfigFactory.CreateDeviceConfig( type, cmdParams[1] );

                    // The type must be selected before the port: changing the type refills the
                    // port list, and only then can DetermineCmbDevicePortIndex find the given port
                    // name in it.
                    cmbDeviceType.SelectedIndex = DetermineCmbDeviceTypeIndex( type );
                    cmbDevicePort.SelectedIndex = DetermineCmbDevicePortIndex( cmdParams[1] );
                }
            }

            if( null != deviceConfig )
            {
                Connect( deviceConfig );

                // PowerState is read straight after the asynchronous start, so it shows only the
                // state at that moment; later changes reach the buttons through
                // Device_StateChanged.
                bool powerup = ( _device.PowerState == PowerState.Online );

                cmbDeviceType.Enabled = !powerup;
                cmbDevicePort.Enabled = !powerup;
                buttonConnect.Enabled = !powerup;
                // The cleaning and download buttons need both an online device and support for the
                // matching interface.
                buttonStartCleaningCycle.Enabled = powerup && _device is ICleanable;
                buttonDownload.Enabled = powerup && _device is IUpdatable;
            }
            else
            {
                buttonStartCleaningCycle.Enabled = false;
                buttonDownload.Enabled = false;
            }

            // The reset button is enabled purely from the caller's allowReset flag, independent of
            // the device.
            buttonReset.Enabled = allowReset;
        }

        public DeviceMaintenanceForm( string[] cmdParams )
            : this (cmdParams, null, false)
        {
        }

		/// <summary>
		/// Rebuilds the port list for the newly selected type; each item's Value is the port number
		/// for LPT and serial ports, and 0 for USB or no port.
		/// </summary>
		private void comboBoxDevice_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			cmbDevicePort.Items.Clear();

			DeviceType type = (DeviceType) ((ListBoxItem)cmbDeviceType.SelectedItem).Value;
			switch( type )
			{
			case DeviceType.Cox70Tx:
				cmbDevicePort.Items.Add( new ListBoxItem( 1, "LPT1" ) );
				cmbDevicePort.Items.Add( new ListBoxItem( 2, "LPT2" ) );
				cmbDevicePort.Items.Add( new ListBoxItem( 3, "LPT3" ) );
				cmbDevicePort.Items.Add( new ListBoxItem( 4, "LPT4" ) );
				cmbDevicePort.SelectedIndex = 0;
				break;

			case DeviceType.CoderLight:
            case DeviceType.KeyDetectorDuo:
            case DeviceType.Cox70TDM:
            case DeviceType.KeyDetectorGate:
            case DeviceType.MobileReaderGate:
            case DeviceType.SD705:
            case DeviceType.SD805:
                // Serial names come from SerialPort.GetPortNames and are ordered with
                // DeviceHelper.ComPortNameSorter; item values start at 1, so a third port gets
                // Value 3.
                List<string> serialPortNames = new List<string>( SerialPort.GetPortNames() );
                serialPortNames.Sort(DeviceHelper.ComPortNameSorter );
                // With no serial ports present, COM1 is still offered so that a configuration can
                // be built.
                if( serialPortNames.Count == 0 )
                {
                    serialPortNames.Add( "COM1" );
                }

                for( int i = 0; i < serialPortNames.Count; ++i )
                {
                    cmbDevicePort.Items.Add( new ListBoxItem( i + 1, serialPortNames[i] ) );
                }
                
                cmbDevicePort.SelectedIndex = 0;
				break;

            case DeviceType.CoderBasic:
            case DeviceType.CoderUnlimited:
            case DeviceType.SD905:
                cmbDevicePort.Items.Add( new ListBoxItem( 0, "USB" ) );
				cmbDevicePort.SelectedIndex = 0;
				break;

            case DeviceType.CoderSimulatorGui:
                cmbDevicePort.Items.Add( new ListBoxItem( 0, "None" ) );
                cmbDevicePort.SelectedIndex = 0;
                break;

            // Any type without its own case, including ones not listed in the type box, falls back
            // to a single "None" port.
            default:
				cmbDevicePort.Items.Add( new ListBoxItem( 0, "None" ) );
				cmbDevicePort.SelectedIndex = 0;
				break;
			}
		}

		/// <summary>
		/// Linear search by numeric value; when nothing matches, the result is 0, so the first type
		/// in the list is selected.
		/// </summary>
		private int DetermineCmbDeviceTypeIndex( DeviceType deviceType )
		{
			int index = 0;

			for( int i = 0; i < cmbDeviceType.Items.Count; i++ )
			{
				ListBoxItem item = (ListBoxItem) cmbDeviceType.Items[i];
				if( (int)deviceType == item.Value )
				{
					index = i;
					break;
				}
			}

			return index;
		}

		/// <summary>
		/// Matches port names ignoring case, so "com3" selects "COM3"; an unknown name yields 0,
		/// the first port.
		/// </summary>
		private int DetermineCmbDevicePortIndex( string portName )
		{
			int index = 0;

			for( int i = 0; i < cmbDevicePort.Items.Count; i++ )
			{
				if( ((ListBoxItem)cmbDevicePort.Items[i]).Name.Equals( portName, StringComparison.InvariantCultureIgnoreCase ) )
				{
					index = i;
					break;
				}
			}

			return index;
		}

        /// <summary>
        /// Subscribes to both events before BeginInitialize so that no event raised during
        /// initialization is missed; initialization runs asynchronously and also powers the device
        /// on.
        /// </summary>
        private void CreateAndConnectDevice( DeviceConfig deviceConfig )
        {
            // A still-existing device is left untouched and the user gets an error instead;
            // callers that want a fresh device call DisconnectAndDestroyDevice first.
            if( null != _device )
            {
                MessageBox.Show( Properties.Resources.DeviceExisting, Properties.Resources.DeviceErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            if( null != deviceConfig )
            {
                _device = DeviceFactory.CreateDevice( deviceConfig );
                _device.StateChanged += Device_StateChanged;
                _device.ErrorDetected += Device_ErrorDetected;
                _device.BeginInitialize( DeviceInitializeOptions.Asynchronous | DeviceInitializeOptions.StartPowerOn );
            }
        }

		/// <summary>
		/// Release, shutdown, unsubscribe and dispose run in that order, and clearing _device
		/// afterwards lets CreateAndConnectDevice run again and makes Device_StateChanged ignore
		/// late events.
		/// </summary>
		private void DisconnectAndDestroyDevice()
		{
            if( null != _device )
			{
                _device.Release();
                _device.Shutdown();
                _device.StateChanged -= Device_StateChanged;
                _device.ErrorDetected -= Device_ErrorDetected;
                _device.Dispose();
                _device = null;
			}
		}

		/// <summary>
		/// The form is disabled with a wait cursor while connecting, and the finally block restores
		/// both even when creating the configuration or connecting throws.
		/// </summary>
		private void buttonConnect_Click(object sender, System.EventArgs e)
		{
            Enabled = false;
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;

			textBoxName.Text = String.Empty;
			textBoxSerialNr.Text = String.Empty;
			textBoxVersion.Text = String.Empty;
			textBoxVersionString.Text = String.Empty;
			buttonDownload.Enabled = false;
            buttonStartCleaningCycle.Enabled = false;

            // DoEvents lets the cleared fields and disabled buttons repaint before the connection
            // work begins.
            Application.DoEvents();

            try
            {
                int deviceType = ((ListBoxItem)cmbDeviceType.SelectedItem).Value;
                string deviceParamString = ((ListBoxItem)cmbDevicePort.SelectedItem).Name;

                DeviceConfig deviceConfig = DeviceConfigFactory.CreateDeviceConfig( (DeviceType)deviceType, deviceParamString );
                Connect( deviceConfig );
            }
            finally
            {
                Cursor = oldCursor;
                Enabled = true;
            }
		}

		/// <summary>
		/// Maps a command-line device name, ignoring case, to a DeviceType; several spellings map
		/// to the same type, for example "COx70" and "COx70TX" both give Cox70Tx.
		/// </summary>
		private DeviceType GetDeviceType( string deviceName )
		{
			DeviceType type = DeviceType.Undefined;

			if( deviceName.Equals( "COx70TDM", StringComparison.OrdinalIgnoreCase ) )
			{
				type = DeviceType.Cox70TDM;
			}
			else if( deviceName.Equals( "COx70", StringComparison.OrdinalIgnoreCase )  || deviceName.Equals( "COx70TX", StringComparison.OrdinalIgnoreCase ) )
			{
				type = DeviceType.Cox70Tx;
			}
			else if( deviceName.Equals( "KeyDetector", StringComparison.OrdinalIgnoreCase ) || 
                     deviceName.Equals( "KeyDetectorDuo", StringComparison.OrdinalIgnoreCase ) || 
                     deviceName.Equals( "KeyDetector DUO", StringComparison.OrdinalIgnoreCase ) )
			{
				type = DeviceType.KeyDetectorDuo;
			}
			else if( deviceName.Equals( "CoderBasic", StringComparison.OrdinalIgnoreCase ) )
			{
				type = DeviceType.CoderBasic;
			}
            else if (deviceName.Equals("CoderLight", StringComparison.OrdinalIgnoreCase))
            {
                type = DeviceType.CoderLight;
            }
            else if( deviceName.Equals( "CoderUnlimited", StringComparison.OrdinalIgnoreCase ) )
			{
				type = DeviceType.CoderUnlimited;
			}
            else if( deviceName.Equals( "KeyDetector.Gate", StringComparison.OrdinalIgnoreCase ) )
            {
                type = DeviceType.KeyDetectorGate;
            }
            else if( deviceName.Equals( "MobileReader.Gate", StringComparison.OrdinalIgnoreCase ) )
            {
                type = DeviceType.MobileReaderGate;
            }

			return type;
		}

		/// <summary>
		/// The old device is destroyed before the null check, so even a failing call leaves the
		/// form without a device.
		/// </summary>
		private void Connect( DeviceConfig deviceConfig )
		{
			DisconnectAndDestroyDevice();

            if( null == deviceConfig )
			{
				throw new ArgumentNullException( "deviceConfig", "Device configuration must be defined!" );
			}

			// The configuration is stored before the device is created so later reconnects in the
			// firmware path can use it.
			_deviceConfig = deviceConfig;

            CreateAndConnectDevice( deviceConfig );
        }

        /// <summary>
        /// May be raised on a device thread; BeginInvoke re-enters this method asynchronously on
        /// the UI thread, and only that second call touches the controls.
        /// </summary>
        private void Device_StateChanged(object sender, StateChangedEventArgs args)
        {
            if( InvokeRequired )
            {
                BeginInvoke( (MethodInvoker)delegate { Device_StateChanged( sender, args ); } );
                return;
            }

            // Events queued before the device was destroyed arrive with _device already null and
            // are dropped here.
            if( null == _device )
            {
                return;
            }

            // Only power-state changes update the form; events that are activity-state changes are
            // ignored even if they also carry a power state.
            if( !( args is ActivityStateChangedEventArgs ) && ( args is PowerStateChangedEventArgs ) )
            {
                PowerState powerState = ( (PowerStateChangedEventArgs)args ).PowerState;
                textBoxPowerState.Text = powerState.ToString();

                if( powerState == PowerState.Online )
                {
                    textBoxName.Text = _device.Name;
                    textBoxVersionString.Text = _device.VersionString;
                    textBoxVersion.Text = _device.Version.ToString();
                    textBoxSerialNr.Text = _device.SerialNumber.ToString();

                    PowerState onLinePowerState = _device.PowerState;
                    DeviceState deviceState = _device.DeviceState;
                    DeviceBusyState busyState = _device.DeviceBusyState;

                    // Once online, the plain power-state text is replaced by a combined "device
                    // state / power state / busy state" line read from the device.
                    textBoxPowerState.Text = deviceState.ToString() + " / " + onLinePowerState.ToString() + " / " + busyState.ToString();

                    buttonStartCleaningCycle.Enabled = (_device is ICleanable) ? true : false;
                    buttonDownload.Enabled = (_device is IUpdatable ) ? true : false;
                    buttonClose.Enabled = true;
                }
                else if( powerState == PowerState.Offline)
                {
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
        /// Formats the device's message together with the type and message of args.Exception, so it
        /// expects that exception to be set; unlike state changes, this is not routed through
        /// BeginInvoke.
        /// </summary>
        private void Device_ErrorDetected(object sender, ErrorDetectedEventArgs args)
        {
            string errorDetails = string.Format( Properties.Resources.ShowDeviceErrorDetails, args.Message, args.Exception.GetType(), args.Exception.Message );
            MessageBox.Show( this, errorDetails, Properties.Resources.DeviceErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

		/// <summary>
		/// Every failure inside, including a missing device when the dialog is set up, ends in the
		/// outer catch and is shown by ShowException.
		/// </summary>
		private void buttonDownload_Click(object sender, System.EventArgs e)
		{
			try
			{
				using( OpenFileDialog openFileDialog = new OpenFileDialog() )
				{
					openFileDialog.Title = "Open firmware files for " + _device.Name;
					// The initial folder is the firmware subfolder for the connected device type
					// beneath the application's start folder, e.g. Firmware\COx70 for a
					// Cox70TxDevice.
					openFileDialog.InitialDirectory = Application.StartupPath + "\\" + GetFirmwareSubDirectory();
					openFileDialog.Filter = CreateFirmwareFileNameFilter();
					openFileDialog.FilterIndex = 1 ;
					openFileDialog.RestoreDirectory = false;

					if( openFileDialog.ShowDialog() == DialogResult.OK )
					{
						if( _device == null )
						{
                            int deviceType = ((ListBoxItem)cmbDeviceType.SelectedItem).Value;
                            string deviceParamString = ((ListBoxItem)cmbDevicePort.SelectedItem).Name;

                            DeviceConfig deviceConfig = DeviceConfigFactory.CreateDeviceConfig( (DeviceType)deviceType, deviceParamString );
                            Connect( deviceConfig );
						}

						if( _device is IUpdatable )
						{
							// Firmware is not loaded over a wireless connection; the user is
							// warned and nothing changes.
							if( ((IUpdatable)_device).IsWirelessConnection() )
							{
								MessageBox.Show( Properties.Resources.FirmwareUpdateWirelessConnection,
									Properties.Resources.FirmwareUpdateDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
								return;
							}

                            // Cox70Tx devices whose major version is below 2, or whose state or
                            // version cannot be read, take a separate path that copies the file to
                            // the port with a batch file instead of using FirmwareUpdateForm.
                            Cox70TxDevice cox70Device = _device as Cox70TxDevice;
                            if (cox70Device != null)
                            {
                                bool performResetAgain = false;
                                try
                                {
                                    PowerState tmpPowerState = cox70Device.PowerState;
                                    if (cox70Device.Version.Major < 2)
                                    {
                                        performResetAgain = true;
                                    }
                                }
                                catch
                                {
                                    performResetAgain = true;
                                }
                            
                                if (performResetAgain)
                                {
                                    // The device is destroyed first, presumably so the port is
                                    // free for the copy command in the batch file.
                                    DisconnectAndDestroyDevice();

                                    Cox70TxConfig cdrConfig = _deviceConfig as Cox70TxConfig;
                                    if (cdrConfig == null)
                                    {
                                        MessageBox.Show(
                                            string.Format( Properties.Resources.NoValidPortConfigFoundForDevice, _device.Name ),
                                            Properties.Resources.FirmwareUpdateErrorDlgCaption,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error );
                                        return;
                                    }

                                    string scFileName = Path.GetFileName(openFileDialog.FileName);
                                    string portName = cdrConfig.PortName;
                                    // Any batch file left from an earlier run is deleted and
                                    // rewritten from scratch for this file and port.
                                    string batchFileName = Path.GetTempPath() + "\\\\TorvoZo.COx70Download.bat";
                                    if (File.Exists(batchFileName))
                                    {
                                        File.Delete(batchFileName);
                                    }

                                    using (StreamWriter writer = new StreamWriter(batchFileName))
                                    {
                                        // The batch file copies the chosen firmware file to the
                                        // configured port name and then exits with a fixed code.
                                        writer.Write("copy \"" + Path.GetDirectoryName(openFileDialog.FileName) + "\\" + scFileName + "\" ");
                                        writer.WriteLine(portName);
                                        writer.WriteLine("exit 47110815");
                                    }

                                    // The user is asked to power-cycle the device, and the code
                                    // then waits three seconds before running the batch file.
                                    MessageBox.Show( Properties.Resources.CodingDevicePowerOffWaitOn,
                                        Properties.Resources.ResetCodingDeviceDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information );

                                    Thread.Sleep(3000);

                                    using (SpecialFirmwareUpdateForm dlgCoder = new SpecialFirmwareUpdateForm(batchFileName))
                                    {
                                        DialogResult result = dlgCoder.ShowDialog();
                                        bool updateFailed = false;
                                        if (result != DialogResult.OK)
                                        {
                                            updateFailed = false;
                                        }

                                        // After the batch dialog the device is rebuilt from the
                                        // same configuration, and the update counts as failed when
                                        // its version differs from the one encoded in the file
                                        // name.
                                        CreateAndConnectDevice(cdrConfig);
                                        try
                                        {
                                            if (_device.Version != GetVersionFromFileName(scFileName))
                                            {
                                                updateFailed = true;
                                            }
                                        }
                                        catch
                                        {
                                            // Any exception while reading or comparing the
                                            // versions, including a file name that
                                            // GetVersionFromFileName cannot parse, also counts as
                                            // failure.
                                            updateFailed = true;
                                        }

                                        if (updateFailed)
                                        {
                                            // On failure the device is rebuilt once more and the
                                            // version fields are cleared before the error is
                                            // shown.
                                            DisconnectAndDestroyDevice();
                                            CreateAndConnectDevice(cdrConfig);
                                            textBoxVersion.Text = string.Empty;
                                            textBoxVersionString.Text = string.Empty;

                                            MessageBox.Show( Properties.Resources.FirmwareUpdateFailed,
                                                Properties.Resources.FirmwareUpdateErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    return;

                                }
                            }


							// All other updatable devices first have the file name checked by the
							// device itself, then go through FirmwareUpdateForm.
							if( !((IUpdatable) _device).IsFirmwareFileNameCorrect( openFileDialog.FileName ) )
							{
								MessageBox.Show( Properties.Resources.InvalidFirmwareForDevice,
									Properties.Resources.FirmwareUpdateErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
								return;
							}

                            using ( FirmwareUpdateForm dlg = new FirmwareUpdateForm( _device, openFileDialog.FileName, null ) )
                            {
                                // Any result other than Yes recreates the device from the stored
                                // configuration and clears the version fields; after Yes the
                                // current device is kept as it is.
                                if( dlg.ShowDialog() != DialogResult.Yes )
                                {
                                    DisconnectAndDestroyDevice();
                                    textBoxVersion.Text = string.Empty;
                                    textBoxVersionString.Text = string.Empty;
                                    CreateAndConnectDevice( _deviceConfig );
                                }
                            }
                        }
						else
						{
                            MessageBox.Show( string.Format( Properties.Resources.IUpdatableNotSupportedByDevice, _device.Name ),
								Properties.Resources.FirmwareUpdateErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information );
						}
					}
				}
			}
            catch ( Exception ex )
			{
				ShowException( ex );
			}
		}

        /// <summary>
        /// The button is disabled while StartCleaningCycle runs, and the finally block restores its
        /// earlier state whether the call succeeds, throws or the user cancels.
        /// </summary>
        private void buttonStartCleaningCycle_Click(object sender, System.EventArgs e)
        {
            bool oldButtonState = buttonStartCleaningCycle.Enabled;

            try
            {
                ICleanable device = _device as ICleanable;

                if( device != null )
                {
                    // The cycle starts only when the user confirms the prompt to feed a cleaning
                    // card with OK.
                    if( MessageBox.Show( this, Properties.Resources.FeedCleaningCard, Properties.Resources.CleaningCycleDlgCaption,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information ) == DialogResult.OK )
                    {
                        buttonStartCleaningCycle.Enabled = false;
                        device.StartCleaningCycle( 7000 );
                    }
                }
                else
                {
                    MessageBox.Show( string.Format( Properties.Resources.ICleanableNotSupportedByDevice, _device.Name ),
                        Properties.Resources.DeviceErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Information );
                }
            }
            catch( Exception exc )
            {
                ShowException( exc );
            }
            finally
            {
                buttonStartCleaningCycle.Enabled = oldButtonState;
            }
        }

        /// <summary>
        /// Shows the exception's type, source and message in an error box.
        /// </summary>
        private void ShowException( Exception exc )
		{
			MessageBox.Show( string.Format( Properties.Resources.ShowExceptionDetails, exc.GetType(), exc.Source, exc.Message ),
				Properties.Resources.ExceptionDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		/// <summary>
		/// Picks the folder by exact runtime type, so a subclass of a listed device falls through
		/// to "."; for example a CoderBasicDevice gives Firmware\CO460, and an unlisted type gives
		/// Firmware\., the Firmware folder itself.
		/// </summary>
		private string GetFirmwareSubDirectory()
		{
			if( _device == null )
			{
				throw new InvalidOperationException( "device must be defined" );
			}

			StringBuilder builder = new StringBuilder();

			builder.Append( "Firmware" );
			builder.Append( "\\" );
            Type type = _device.GetType();
			if( type == typeof( Cox70TxDevice ) )
			{
				builder.Append( "COx70" );
			}
			else if( type == typeof( Co460Device ) )
			{
				builder.Append( "CO460" );
			}
			else if( type == typeof( CoderBasicDevice ) )
			{
				builder.Append( "CO460" );
			}
			else if( type == typeof( CoderUnlimitedDevice ) )
			{
				builder.Append( "CO460" );
			}
			else if( type == typeof( Cox70TDMDevice ) )
			{
				builder.Append( "Opos" );
			}
			else if( type == typeof( KeyDetectorDuoDevice ) )
			{
				builder.Append( "KDDuo" );
			}
            else if( type == typeof( CoderLightDevice ) )
            {
                builder.Append( "CoderLight" );
            }
            else
			{
				builder.Append( "." );
			}

			return builder.ToString();
		}

		/// <summary>
		/// Uses the device's own filter when it is IUpdatable; otherwise every file is offered.
		/// </summary>
		private string CreateFirmwareFileNameFilter()
		{
			if( _device == null )
			{
				throw new InvalidOperationException( "device must be defined" );
			}

			string firmwareUpdateFilter = "All files (*.*)|*.*";

			IUpdatable updatable = _device as IUpdatable;
			if( updatable != null )
			{
				firmwareUpdateFilter = updatable.CreateFirmwareFileNameFilter().ToString();
			}

			return firmwareUpdateFilter;
		}

        /// <summary>
        /// Reads a version from names shaped like TXaabbcc.x70, e.g. "TX020105.x70" gives a first
        /// dot at 8, prefix "TX", extension "x70" and Version 2.1.5.
        /// </summary>
        private static Version GetVersionFromFileName(string fileName)
        {
			int startIndex     = 2;
        
			int indexOffirstPoint = fileName.IndexOf('.', startIndex);
			// A missing dot or a dot before position 7 gives null, e.g. "TX0201.x70" has its dot
			// at 6.
			if (indexOffirstPoint == -1 || indexOffirstPoint < 7) return null;

			string prefix = fileName.Substring(0, 2);
			if (string.Compare(prefix, "TX", StringComparison.OrdinalIgnoreCase) != 0) return null;

			// The extension is everything after the first dot, so "TX020105.x70.bak" has extension
			// "x70.bak" and gives null.
			string extension = fileName.Substring(indexOffirstPoint + 1);
			if (string.Compare(extension, "x70", StringComparison.OrdinalIgnoreCase) != 0) return null;

			string substringMajor = fileName.Substring(startIndex, 2);
			string substringMinor = fileName.Substring(startIndex + 2, 2);
			string substringBuild = fileName.Substring(startIndex + 4, 2);

			// int.Parse throws on non-digit pairs such as "TXAB0105.x70", and the download path
			// treats that as a failed update.
			return new Version( int.Parse(substringMajor, CultureInfo.InvariantCulture),
								int.Parse(substringMinor, CultureInfo.InvariantCulture),
								int.Parse(substringBuild, CultureInfo.InvariantCulture) );
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing the form always releases and disposes the device, so it is not left open after
        /// the dialog is gone.
        /// </summary>
        private void DeviceMaintenanceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            DisconnectAndDestroyDevice();
        }

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Only designer components are disposed here; the device is released in the FormClosed
            // handler.
            if (disposing && ( components != null ))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceMaintenanceForm));
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelVersionString = new System.Windows.Forms.Label();
			this.labelSerialNumber = new System.Windows.Forms.Label();
			this.textBoxVersion = new System.Windows.Forms.TextBox();
			this.textBoxVersionString = new System.Windows.Forms.TextBox();
			this.textBoxSerialNr = new System.Windows.Forms.TextBox();
			this.buttonDownload = new System.Windows.Forms.Button();
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelDevice = new System.Windows.Forms.Label();
			this.labelState = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonStartCleaningCycle = new System.Windows.Forms.Button();
			this.buttonConnect = new System.Windows.Forms.Button();
			this.textBoxPowerState = new System.Windows.Forms.TextBox();
			this.cmbDeviceType = new System.Windows.Forms.ComboBox();
			this.cmbDevicePort = new System.Windows.Forms.ComboBox();
			this.labelType = new System.Windows.Forms.Label();
			this.labelPort = new System.Windows.Forms.Label();
			this.buttonReset = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelVersion
			// 
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			// 
			// labelVersionString
			// 
			resources.ApplyResources(this.labelVersionString, "labelVersionString");
			this.labelVersionString.Name = "labelVersionString";
			// 
			// labelSerialNumber
			// 
			resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
			this.labelSerialNumber.Name = "labelSerialNumber";
			// 
			// textBoxVersion
			// 
			resources.ApplyResources(this.textBoxVersion, "textBoxVersion");
			this.textBoxVersion.Name = "textBoxVersion";
			this.textBoxVersion.ReadOnly = true;
			this.textBoxVersion.TabStop = false;
			// 
			// textBoxVersionString
			// 
			resources.ApplyResources(this.textBoxVersionString, "textBoxVersionString");
			this.textBoxVersionString.Name = "textBoxVersionString";
			this.textBoxVersionString.ReadOnly = true;
			this.textBoxVersionString.TabStop = false;
			// 
			// textBoxSerialNr
			// 
			resources.ApplyResources(this.textBoxSerialNr, "textBoxSerialNr");
			this.textBoxSerialNr.Name = "textBoxSerialNr";
			this.textBoxSerialNr.ReadOnly = true;
			this.textBoxSerialNr.TabStop = false;
			// 
			// buttonDownload
			// 
			resources.ApplyResources(this.buttonDownload, "buttonDownload");
			this.buttonDownload.Name = "buttonDownload";
			this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
			// 
			// labelName
			// 
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			// 
			// textBoxName
			// 
			resources.ApplyResources(this.textBoxName, "textBoxName");
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.ReadOnly = true;
			this.textBoxName.TabStop = false;
			// 
			// labelDevice
			// 
			resources.ApplyResources(this.labelDevice, "labelDevice");
			this.labelDevice.Name = "labelDevice";
			// 
			// labelState
			// 
			resources.ApplyResources(this.labelState, "labelState");
			this.labelState.Name = "labelState";
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonStartCleaningCycle
			// 
			resources.ApplyResources(this.buttonStartCleaningCycle, "buttonStartCleaningCycle");
			this.buttonStartCleaningCycle.Name = "buttonStartCleaningCycle";
			this.buttonStartCleaningCycle.Click += new System.EventHandler(this.buttonStartCleaningCycle_Click);
			// 
			// buttonConnect
			// 
			resources.ApplyResources(this.buttonConnect, "buttonConnect");
			this.buttonConnect.Name = "buttonConnect";
			this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
			// 
			// textBoxPowerState
			// 
			resources.ApplyResources(this.textBoxPowerState, "textBoxPowerState");
			this.textBoxPowerState.Name = "textBoxPowerState";
			this.textBoxPowerState.ReadOnly = true;
			this.textBoxPowerState.TabStop = false;
			// 
			// cmbDeviceType
			// 
			this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbDeviceType, "cmbDeviceType");
			this.cmbDeviceType.Name = "cmbDeviceType";
			this.cmbDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
			// 
			// cmbDevicePort
			// 
			this.cmbDevicePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbDevicePort, "cmbDevicePort");
			this.cmbDevicePort.Name = "cmbDevicePort";
			// 
			// labelType
			// 
			resources.ApplyResources(this.labelType, "labelType");
			this.labelType.Name = "labelType";
			// 
			// labelPort
			// 
			resources.ApplyResources(this.labelPort, "labelPort");
			this.labelPort.Name = "labelPort";
			// 
			// buttonReset
			// 
			resources.ApplyResources(this.buttonReset, "buttonReset");
			this.buttonReset.Name = "buttonReset";
			// 
			// DeviceMaintenanceForm
			// 
			this.AcceptButton = this.buttonClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.labelPort);
			this.Controls.Add(this.labelDevice);
			this.Controls.Add(this.cmbDeviceType);
			this.Controls.Add(this.cmbDevicePort);
			this.Controls.Add(this.buttonConnect);
			this.Controls.Add(this.textBoxPowerState);
			this.Controls.Add(this.buttonStartCleaningCycle);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.labelState);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.buttonDownload);
			this.Controls.Add(this.textBoxSerialNr);
			this.Controls.Add(this.textBoxVersionString);
			this.Controls.Add(this.textBoxVersion);
			this.Controls.Add(this.labelSerialNumber);
			this.Controls.Add(this.labelVersionString);
			this.Controls.Add(this.labelVersion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceMaintenanceForm";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceMaintenanceForm_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
