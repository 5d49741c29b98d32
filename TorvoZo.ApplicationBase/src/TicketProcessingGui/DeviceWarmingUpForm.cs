/*
 * Shows a dialog while a device warms up, reading its warm-up level and mirroring it in a progress
 * bar. OnShown reads the level once and starts a two-second WinForms timer. Each tick reads the
 * level again and closes the form with Retry once it reaches 100. A device that is not an
 * IThermoHead counts as fully warm at 100. An exception from a read or from the progress bar ends
 * the dialog with DialogResult None and is kept in Exception for the caller, while the Proceed
 * button, when shown, closes with the button's own DialogResult.
 */
using System;
using System.Text;
using System.Windows.Forms;

using TorvoZo.ApplicationBase.Properties;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.Oss.Devices;

namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
    public class DeviceWarmingUpForm : System.Windows.Forms.Form
    {
        #region Private Fields
        private Device _device;
        /// <summary>
        /// Last warm-up level read from the device. It is guarded by _warmUpStateSynchronizer and
        /// is also the value last pushed into the progress bar.
        /// </summary>
        private int _warmupState;
        private Synchronizer _deviceNotifyEventSynchronizer = new TorvoZo.Oss.Devices.Synchronizer();
        private Synchronizer _warmUpStateSynchronizer = new Synchronizer();
        private Exception _exception;
        #endregion

        #region Public Properties
        /// <summary>
        /// Takes the same lock that ApplyDeviceWarmUpState holds across both the store and the
        /// progress bar update, so a reader waits until that update has finished.
        /// </summary>
        public int DeviceWarmUpState
        {
            get
            {
                lock (_warmUpStateSynchronizer)
                {
                    return _warmupState;
                }
            }
        }
        private void ApplyDeviceWarmUpState(int newWarmUpState)
        {
            lock (_warmUpStateSynchronizer)
            {
                _warmupState = newWarmUpState;
                // ProgressBar.Value throws for a value outside Minimum..Maximum. That exception ends
                // in the catch of OnShown or of the tick and is recorded as Exception.
                this.progressBar1.Value = newWarmUpState;
            }
        }
        /// <summary>
        /// Stays null until a read or a progress bar update fails. A caller that sees DialogResult
        /// None finds the cause here.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _exception;
            }
        }
        #endregion

        #region CTOR
        /// <summary>
        /// Leaves _device null, so OnShown and each tick fall back to level 100, as for a device
        /// that is not an IThermoHead.
        /// </summary>
        private DeviceWarmingUpForm()
        {
            InitializeComponent();
        }
        public DeviceWarmingUpForm(System.Windows.Forms.Form owner, Device device, string caption, bool hideProceedButton)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            _device = device;

            InitializeComponent();
            this.Text = caption;

            this.pbxIcon.Image = TorvoZo.ApplicationBase.Properties.Resources.MB_Warning;
            // With the button hidden, the message is only the first resource text. Otherwise the
            // two texts are joined with a dash, so texts A and B show as "A - B".
            if (hideProceedButton)
            {
                this.btnProceed.Visible = false;
                this.lblMessage.Text = TorvoZo.ApplicationBase.Properties.Resources.DeviceWarmingUpForm_MessagePart1;
            }
            else
            {
                this.btnProceed.Visible = true;

                StringBuilder SB = new StringBuilder();
                SB.Append(TorvoZo.ApplicationBase.Properties.Resources.DeviceWarmingUpForm_MessagePart1);
                SB.Append(" - ");
                SB.Append(TorvoZo.ApplicationBase.Properties.Resources.DeviceWarmingUpForm_MessagePart2);
                this.lblMessage.Text = SB.ToString();
            }
        }
        #endregion

        #region Public Methods
        protected override void OnShown(EventArgs args)
        {
            try
            {
                // Fallback for a device that reports no level. OnShown does not check for
                // completion itself, so with 100 the first tick, two seconds later, closes the
                // form with Retry.
                int initialWarmUpState = 100;
                IThermoHead thermoHead = _device as IThermoHead;
                if (thermoHead != null)
                {
                    initialWarmUpState = thermoHead.WarmUpState;
                }
                ApplyDeviceWarmUpState(initialWarmUpState);

                // Polling starts only after the first value has been shown. If that first read or
                // update throws, the timer never starts.
                this.timerWarmUpStateWatcher.Start();
            }
            catch (Exception e)
            {
                // A failing first query ends the dialog as a failing poll does.
                _exception = e;
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                this.Close();
            }
            // Runs after the try and after the catch, so the base Shown handling still happens
            // even when the form was just closed.
            base.OnShown(args);
        }
        private void btnProceed_Click(object sender, EventArgs args)
        {
            // The designer sets this button's DialogResult to Cancel, so Proceed reports Cancel to
            // the caller.
            this.DialogResult = this.btnProceed.DialogResult;
            Close();
        }
        private void timerWarmUpStateWatcher_Elapsed(object sender, EventArgs args)
        {
            try
            {
                int theNewWarmUpState = 100;
                IThermoHead thermoHead = _device as IThermoHead;
                if (thermoHead != null)
                {
                    theNewWarmUpState = thermoHead.WarmUpState;
                }
                ApplyDeviceWarmUpState(theNewWarmUpState);
                // Rereads the level through the locked property. A partial level such as 40 leaves
                // the dialog open until a later tick.
                if (this.DeviceWarmUpState == 100)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Retry;
                    this.Close();
                }
            }
            catch (Exception e)
            {
                // Detaching the handler means any tick that still arrives before the form is gone
                // neither polls the device nor overwrites the recorded exception.
                this.timerWarmUpStateWatcher.Tick -= new System.EventHandler(this.timerWarmUpStateWatcher_Elapsed);
                _exception = e;
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                this.Close();
            }
        }
        #endregion

        /// <summary>
        /// components holds the polling timer, so disposing it here also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceWarmingUpForm));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnProceed = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.timerWarmUpStateWatcher = new System.Windows.Forms.Timer(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.pbxIcon = new System.Windows.Forms.PictureBox();
            this.ctrlMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).BeginInit();
            this.ctrlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(226)))), ((int)(((byte)(231)))));
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(226)))), ((int)(((byte)(231)))));
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;
            // 
            // btnProceed
            // 
            resources.ApplyResources(this.btnProceed, "btnProceed");
            this.btnProceed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnProceed.CausesValidation = false;
            this.btnProceed.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnProceed.FlatAppearance.BorderSize = 0;
            this.btnProceed.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnProceed.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.btnProceed.ForeColor = System.Drawing.Color.White;
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.UseVisualStyleBackColor = false;
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            // 
            // timerWarmUpStateWatcher
            // 
            this.timerWarmUpStateWatcher.Interval = 2000;
            this.timerWarmUpStateWatcher.Tick += new System.EventHandler(this.timerWarmUpStateWatcher_Elapsed);
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // pbxIcon
            // 
            resources.ApplyResources(this.pbxIcon, "pbxIcon");
            this.pbxIcon.Name = "pbxIcon";
            this.pbxIcon.TabStop = false;
            // 
            // ctrlMain
            // 
            this.ctrlMain.BackColor = System.Drawing.Color.White;
            this.ctrlMain.Controls.Add(this.lblMessage);
            this.ctrlMain.Controls.Add(this.pbxIcon);
            this.ctrlMain.Controls.Add(this.progressBar1);
            this.ctrlMain.Controls.Add(this.btnProceed);
            resources.ApplyResources(this.ctrlMain, "ctrlMain");
            this.ctrlMain.Name = "ctrlMain";
            // 
            // DeviceWarmingUpForm
            // 
            this.AcceptButton = this.btnProceed;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlMain);
            this.Name = "DeviceWarmingUpForm";
            ((System.ComponentModel.ISupportInitialize)(this.pbxIcon)).EndInit();
            this.ctrlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region CtrlFields
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton btnProceed;
        private System.Windows.Forms.Timer timerWarmUpStateWatcher;
        private System.Windows.Forms.ProgressBar progressBar1;

        private System.ComponentModel.IContainer components;
        #endregion
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pbxIcon;
        private System.Windows.Forms.Panel ctrlMain;
    }
}
