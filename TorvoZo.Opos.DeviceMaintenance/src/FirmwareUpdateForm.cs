using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TorvoZo.Oss.Devices;
using TorvoZo.Opos.DeviceMaintenance.Properties;

namespace TorvoZo.Opos.DeviceMaintenance
{
	/// <summary>
	/// UpdateForm Klasse
	/// </summary>
	public partial class FirmwareUpdateForm : Form
	{
		private Device _device;
		private string _firmwareFileName;
		private int? _subDeviceId;
		private BackgroundWorker _backgroundWorker;
		private CultureInfo _cultureInfo;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="subDeviceId">
		/// [optional] sub device ID of device to update
		/// </param>
		public FirmwareUpdateForm(Device device, string firmwareFileName, int? subDeviceId)
		{
			if (device == null)
			{
				throw new ArgumentNullException("device");
			}

			if (firmwareFileName == null)
			{
				throw new ArgumentNullException("firmwareFileName");
			}

			_device = device;
			_firmwareFileName = firmwareFileName;
			_subDeviceId = subDeviceId;
			// Captures the UI thread's culture here, because the worker thread does not share it
			// and the localized resource strings must match the dialog.
			_cultureInfo = Thread.CurrentThread.CurrentUICulture;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_backgroundWorker = new BackgroundWorker();
			_backgroundWorker.WorkerReportsProgress = true;
			_backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
			_backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
		}

		/// <summary>
		/// Starts the update on Shown so the dialog is already visible when the device transfer
		/// begins.
		/// </summary>
		private void FirmwareUpdateForm_Shown(object sender, EventArgs e)
		{
			_backgroundWorker.RunWorkerAsync();
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs args)
		{
			Thread.CurrentThread.CurrentUICulture = _cultureInfo;

			bool result = false;

			// Do the file download:
			IUpdatable updatableDevice = _device as IUpdatable;
			// If the device is not IUpdatable or the file name is empty, nothing is sent, no
			// message appears and the dialog ends with Abort.
			if (updatableDevice != null && !string.IsNullOrEmpty(_firmwareFileName))
			{
				try
				{
					// Subscribed only while the update runs; the finally block always
					// unsubscribes, so the device keeps no handler pointing at this form.
					_device.NotifySent += device_NotificationSent;

					if (_subDeviceId != null)
					{
						updatableDevice.UpdateFirmware(_firmwareFileName, _subDeviceId.Value);
					}
					else
					{
						updatableDevice.UpdateFirmware(_firmwareFileName);
					}
					result = true;
				}

				catch (Exception e)
				{
					// A failed update is reported here and becomes a false result, so
					// RunWorkerCompleted sees no Error for it.
					StringBuilder builder = new StringBuilder();
					builder.Append(Resources.FirmwareUpdateFailed);
					builder.Append(" - ");
					builder.Append(String.Format(Resources.ShowExceptionDetails, e.GetType(), e.Source, e.Message));
					MessageBox.Show(builder.ToString(), Resources.FirmwareUpdateErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				finally
				{
					_device.NotifySent -= device_NotificationSent;
				}
			}

			args.Result = result;
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
		{
			// Check for errors:
			if (args.Error != null)
			{
				throw args.Error;
			}

			// A true result gives OK and false gives Abort, which tells the caller whether the
			// firmware was sent.
			DialogResult = (bool)args.Result ? DialogResult.OK : DialogResult.Abort;

			Close();
		}

		private void device_NotificationSent(object sender, NotifySentEventArgs args) {
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate { device_NotificationSent(sender, args); });
				return;
			}
			DownloadNotifyEventArgs dargs = args as DownloadNotifyEventArgs;
			if (dargs != null) {
                // There was the need to look up when manual switch-on is to be performed.
                // All devices where this is needed indicate DownloadState.ManualSwitchOn when
                // 50 percent are reached (manual switch-off) - if less than 50 percent are
                // left (StatePercentage), then the manual switch-on is needed, otherwise
                // the device is being reconnected.
                // To this end, we look at both, DownloadState.ManualSwitchOn and
                // StatePercentage until we get rid of this coding for a few devices.
				if (dargs.DownloadState == DownloadNotifyEventArgs.State.ManualSwitchOn)
				{
					// For example, ManualSwitchOn at 30 percent shows the red manual switch-on hint,
					// while ManualSwitchOn at 50 or more shows the normal hint.
					if (dargs.StatePercentage < 50)
					{
                        // Lets assume this is about the manual switch on of 
                        // the MSK, POS-DM or BoUT-DM
						lblHintManualSwitchOn.Visible = true;
						lblHint.Visible = false;
					}
					else
					{
                        // Otherwise the device is in the automatic reconnect
						lblHintManualSwitchOn.Visible = false;
						lblHint.Visible = true;
					}

					// Pump the message dispatcher since the main thread is busy
					Application.DoEvents();
				}
				else
				{
					int percentDone = (int)dargs.PercentageDone;
					// ProgressBar.Value throws ArgumentOutOfRangeException outside
					// Minimum..Maximum, so the device must report values within the bar's range.
					progressBarUpdate.Value = percentDone;

					lblProgress.Text = percentDone.ToString() + " %";
				}
			}
		}
	}
}
