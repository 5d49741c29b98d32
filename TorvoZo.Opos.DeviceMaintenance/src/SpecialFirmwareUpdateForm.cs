using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using TorvoZo.Oss.Devices;
using TorvoZo.Opos.DeviceMaintenance.Properties;

namespace TorvoZo.Opos.DeviceMaintenance
{
	/// <summary>
	/// SpecialFirmwareUpdateForm Klasse
	/// </summary>
	/// <remarks>
	/// This is to be used with special devices that need a special batch file to complete the
	/// update - e.g. the LAN2USB converter.
	/// </remarks>
	public partial class SpecialFirmwareUpdateForm : Form
	{
		private string _batchFileName;
		private BackgroundWorker _backgroundWorker;
		private CultureInfo _cultureInfo;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public SpecialFirmwareUpdateForm(string batchFileName)
		{
			if (string.IsNullOrEmpty(batchFileName))
			{
				throw new ArgumentNullException("batchFileName");
			}

			_batchFileName = batchFileName;
			// Captured on the UI thread for the worker, which does not share this culture, so the
			// localized error message matches the dialog.
			_cultureInfo = Thread.CurrentThread.CurrentUICulture;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_backgroundWorker = new BackgroundWorker();
			_backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
			_backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
		}

		private void SpecialFirmwareUpdateForm_Shown(object sender, EventArgs e)
		{
			_backgroundWorker.RunWorkerAsync();
		}

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs args)
		{
			Thread.CurrentThread.CurrentUICulture = _cultureInfo;
			ProcessStartInfo startInfo = new ProcessStartInfo(_batchFileName);
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
			bool failed = false;

			try
			{
				// Do the update
				Process process = Process.Start(startInfo);

				//
				// Wait up to 60 sec. Then either the process has ended within that time - or
				// something has gone wrong and it needs to be cancelled:
				//
				// NOTE: There is no other way to find out what actually happened in the updater batch -
				//       we can only wait for the process to end ...
				//
				process.WaitForExit(60000);
				// WaitForExit waits at most 60000 ms, which is one minute; after it, HasExited
				// decides between the exit code check and the timeout path.
				if (process.HasExited)
				{
					//
					// We have used a patched version of the updater tools together
					// with the patched version of the lan2usb tool - this is to be used until there will be
					// a new lan2usb_USBCFG_08.BIN firmware available.
					// The updater tools indicate a "reset" with a special return code
					// to distinguish from normal behavior.
					//
					if (process.ExitCode != 47110815)
					{
						// Only exit code 47110815 counts as success; any other code, including 0,
						// is a failure.
						failed = true;		// updater has not indicated the reset
					}
				}
				else
				{
					// Close only releases this Process object and does not end the updater.
					process.CloseMainWindow();
					process.Close();
					failed = true;		// updater has not finished in time
				}
			}

			catch
			{
				// Any exception, such as a batch file that cannot be started, counts as failure.
				failed = true;			// updater could not be run
			}

			finally
			{
				if (failed)
				{
					// Runs in finally, so each failure path shows exactly one message.
					MessageBox.Show(Resources.FirmwareUpdateFailed, Resources.FirmwareUpdateErrorDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			args.Result = !failed;
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
		{
			// Check for errors:
			if (args.Error != null)
			{
				throw args.Error;
			}

			DialogResult = (bool)args.Result ? DialogResult.OK : DialogResult.Abort;

			Close();
		}
	}
}
