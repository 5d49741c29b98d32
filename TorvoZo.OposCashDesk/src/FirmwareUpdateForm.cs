/*
 * Runs a list of coding-device firmware updates in a dialog whose close button is disabled.
 * Showing the form starts a BackgroundWorker, whose DoWork applies each update in turn through the
 * TicketHandler. Device notifications are marshalled back to the UI thread to refresh the version
 * labels, hints and progress bar. On a failure the operator picks Yes to retry the same file or No
 * to abort, which rethrows the exception. RunWorkerCompleted then stores any exception for the
 * Error property and closes the form, so callers read Error after the form has closed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.ApplicationBase;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk {
  public partial class FirmwareUpdateForm : Form {
    private readonly TicketHandler                     TicketHandler;
    private readonly Collection<FirmwareUpdate>        FirmwareUpdates;
    private BackgroundWorker                           BackgroundWorker;
    /// <summary>
    /// UI culture of the thread that creates the form, reapplied on the worker thread so resource
    /// strings built there use the same language.
    /// </summary>
    private readonly CultureInfo                       CultureInfo;

    /// <summary>
    /// Installed and file version text of the update in progress. The worker writes it and the
    /// notification handler reads it on the UI thread; it stays empty until the first update
    /// starts, so the labels are left untouched before then.
    /// </summary>
    private string[]                                   _actualFirmwareVersions = Array.Empty<string>();

    // turn off the close button of the window, so the operator can not interrupt the firmware update.
    const int CS_NOCLOSE = 0x200;

    /// <summary>
    /// Set only in RunWorkerCompleted, and null after a run without failure.
    /// </summary>
    Exception                       _error;


    /// <summary>
    /// Both arguments are required. The worker is wired up here but only started once the form is
    /// shown, and the device name label is filled from the coding device config.
    /// </summary>
    public FirmwareUpdateForm(TicketHandler ticketHandler,
                              Collection<FirmwareUpdate> firmwareUpdates) {
      if (ticketHandler == null) {
        throw new ArgumentNullException("ticketHandler");
      }

      if (firmwareUpdates == null) {
        throw new ArgumentNullException("firmwareUpdates");
      }

      TicketHandler = ticketHandler;
      FirmwareUpdates = firmwareUpdates;
      CultureInfo = Thread.CurrentThread.CurrentUICulture;
      InitializeComponent();

      BackgroundWorker = new BackgroundWorker();
      BackgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
      BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

      lblDeviceName.Text = GetDeviceDisplayName();
    }

    /// <summary>
    /// Releases the worker when the window closes; nulling it lets the null check skip a second
    /// dispose.
    /// </summary>
    protected override void OnClosed(EventArgs e) {
      if (BackgroundWorker != null) {
        BackgroundWorker.Dispose();
        BackgroundWorker = null;
      }
      base.OnClosed(e);
    }

    /// <summary>
    /// Read by WinForms when it creates the window handle; the style is OR-ed in so the base class
    /// styles are kept.
    /// </summary>
    protected override CreateParams CreateParams {
      get {
        CreateParams cp = base.CreateParams;
        cp.ClassStyle = cp.ClassStyle | CS_NOCLOSE;
        return cp;
      }
    }

    /// <summary>
    /// Starting here rather than in the constructor means the window handle exists before a
    /// notification calls Invoke, and RunWorkerCompleted is raised back on this UI thread.
    /// </summary>
    private void FirmwareUpdateForm_Shown(object sender, EventArgs e) {
      BackgroundWorker.RunWorkerAsync(); // start update
    }

    #region - BackgroundWorker -
    private void backgroundWorker_DoWork(object sender, DoWorkEventArgs args) {
      Thread.CurrentThread.CurrentUICulture = CultureInfo;

      if ((TicketHandler != null) && (FirmwareUpdates != null)) {
        try {
          // Subscribed for the whole loop and removed in finally even when an update aborts.
          // Removal with a new delegate works because delegates compare by target and method.
          TicketHandler.CodingDevice.NotifySent += new EventHandler<NotifySentEventArgs>(device_NotificationSent);

          foreach (FirmwareUpdate firmwareUpdate in FirmwareUpdates) {
            // Prefix string pf firmware version = first two chars of filename e.g. = "CA" for command file "cata_001_004.bin"
            string prefixForFirmwareVersion = Path.GetFileName(firmwareUpdate.FullFileName);
            // File names shorter than two characters get no prefix; for example "ab_01.bin" puts
            // "ab " in front of both version strings.
            if (prefixForFirmwareVersion.Length >= 2) {
              prefixForFirmwareVersion = prefixForFirmwareVersion.Substring(0, 2) + " ";
            } else {
              prefixForFirmwareVersion = string.Empty;
            }

            // A length of two is what lets the notification handler start writing the version
            // labels.
            _actualFirmwareVersions = new string[2];
            _actualFirmwareVersions[0] = prefixForFirmwareVersion + firmwareUpdate.InstalledFirmwareVersion.ToString();
            _actualFirmwareVersions[1] = prefixForFirmwareVersion + firmwareUpdate.FileVersion.ToString();

            bool retry;
            do {
              try {
                TicketHandler.UpdateCodingDeviceFirmware(firmwareUpdate.FullFileName, firmwareUpdate.SubDeviceId);
                // A call that returns without the device back in Ready state is treated as a
                // failure and goes through the same retry prompt.
                if (TicketHandler.CodingDevice.DeviceState != Oss.Devices.DeviceState.Ready) {
                  throw new ApplicationException(Properties.Resources.FirmwareUpdateFailed_DeviceBootMode);
                }
                retry = false;
              } catch (Exception ex) {
                StringBuilder message = new StringBuilder();
                message.Append("Firmware update failed for: Device=");
                message.Append(GetDeviceDisplayName());
                message.Append(", Version=");
                message.Append(firmwareUpdate.FileVersion.ToString());
                Trace.WriteException(message.ToString(), ex, "Cashdesk", "OPOS");
                // The prompt runs on the worker thread, and this loop waits for the operator's
                // answer.
                DialogResult result = StandardMessageBox.Show(null,
                                                              Properties.Resources.FirmwareUpdateFailedDlgMessage,
                                                              Properties.Resources.OposCashDesk,
                                                              MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Question,
                                                              Properties.Resources.FirmwareUpdateFailedDlgHeader);
                if (result == DialogResult.Yes) {
                  retry = true;
                } else {
                  // Rethrowing skips all remaining updates. After finally unsubscribes,
                  // BackgroundWorker hands the exception to RunWorkerCompleted as args.Error.
                  throw;
                }
              }
            } while (retry);
          }
        } finally {
          TicketHandler.CodingDevice.NotifySent -= new EventHandler<NotifySentEventArgs>(device_NotificationSent);
        }
      }
    }

    private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args) {
      _error = null;

      if (args.Error != null) {
        _error = args.Error;
      }

      // Closes on success and on failure alike; the caller tells them apart through Error.
      Close();
    }

    private void device_NotificationSent(object sender, NotifySentEventArgs args) {
      // Notifications can arrive on another thread. Invoke re-enters this method on the UI thread
      // and blocks the sender until the labels are updated.
      if (InvokeRequired) {
        Invoke(new EventHandler<NotifySentEventArgs>(device_NotificationSent), sender, args);
        return;
      }

      DownloadNotifyEventArgs downloadArgs = args as DownloadNotifyEventArgs;

      if (downloadArgs != null) {
        // Labels are only written when their text differs, which avoids redrawing them on every
        // notification.
        if (_actualFirmwareVersions.Length == 2) {
          if (lblActualVersionNumber.Text != _actualFirmwareVersions[0]) {
            lblActualVersionNumber.Text = _actualFirmwareVersions[0];
          }

          if (lblNewVersionNumber.Text != _actualFirmwareVersions[1]) {
            lblNewVersionNumber.Text = _actualFirmwareVersions[1];
          }
        }

        // During manual switch-on the red hint shows below 50 percent and the normal hint from 50
        // on, so 30.0 shows the red hint. DoEvents lets the labels repaint, and the early return
        // leaves the progress bar at its last value.
        if (downloadArgs.DownloadState == DownloadNotifyEventArgs.State.ManualSwitchOn) {
          if (downloadArgs.StatePercentage < 50.0) {
            lblHintManualSwitchOn.Visible = true;
            lblHint.Visible = false;
          } else {
            lblHintManualSwitchOn.Visible = false;
            lblHint.Visible = true;
          }
          Application.DoEvents();
          return;
        }

        // The cast truncates, so 42.9 percent shows as 42.
        int percentage = (int)downloadArgs.PercentageDone;
        progressBarUpdate.Value = percentage;
      }
    }
    #endregion

    /// <summary>
    /// Returns an empty string when there is no ticket handler or no coding device config.
    /// </summary>
    private string GetDeviceDisplayName() {
      string deviceName = string.Empty;

      if (TicketHandler != null) {
        DeviceConfig deviceConfig = TicketHandler.RetrieveCodingDeviceConfig();
        if (deviceConfig != null) {
          deviceName = deviceConfig.Name;
        }
      }

      return deviceName;
    }

    public Exception Error {
      get {
        return _error;
      }
    }
  }
}
