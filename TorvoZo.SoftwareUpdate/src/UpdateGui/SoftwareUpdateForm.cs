/*
 * Runs the update controller's current update as soon as the dialog is shown, then closes with a
 * DialogResult that tells the caller what happened. The constructor builds a fixed layout of
 * labels from SoftwareUpdateResources and a Cancel button. OnShown calls RunUpdate synchronously,
 * which checks for an update, downloads it, applies it when asked, and reports each failure
 * through ShowError. The caller reads the outcome from ShowDialog: OK on success, Cancel when
 * there is no update, and Abort when download or apply failed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AppLife.Api;
using TorvoZo.SoftwareUpdate.Properties;

namespace TorvoZo.SoftwareUpdate.UpdateGui
{
    /// <summary>
    /// Update dialog: downloads the update the controller found and, when asked to, applies it.
    /// Without an update it tells so and closes.
    /// </summary>
    public class SoftwareUpdateForm : Form
    {
        private readonly UpdateController _updateController;
        private readonly SoftwareUpdateResources _resources;
        /// <summary>
        /// Decides whether RunUpdate stops after the download or also applies the update.
        /// </summary>
        private readonly bool _applyUpdate;
        private readonly Label _labelHeader;
        private readonly Label _labelGlossary;
        private readonly Label _labelUpdateUri;
        private readonly Label _labelProgress;
        private readonly Button _buttonCancel;

        /// <summary>
        /// Downloads the update only.
        /// </summary>
        public SoftwareUpdateForm(UpdateController updateController, SoftwareUpdateResources resources)
            : this(updateController, resources, false, false)
        {
        }

        /// <summary>
        /// Downloads the update and applies it after download if applyUpdate is true; with
        /// forceUpdate the user cannot cancel.
        /// </summary>
        public SoftwareUpdateForm(UpdateController updateController, SoftwareUpdateResources resources, bool applyUpdate, bool forceUpdate)
        {
            // Both dependencies are required, because the labels and every error message are read
            // from them.
            if (updateController == null) throw new ArgumentNullException("updateController");
            if (resources == null) throw new ArgumentNullException("resources");
            _updateController = updateController;
            _resources = resources;
            _applyUpdate = applyUpdate;

            Text = resources.Caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(460, 180);

            // The header falls back to DialogHeader only when FormHeaderText is null. An empty
            // string is shown as it is.
            _labelHeader = new Label { Location = new Point(12, 12), Size = new Size(436, 20), Font = new Font(Font, FontStyle.Bold), Text = resources.FormHeaderText ?? resources.DialogHeader };
            _labelGlossary = new Label { Location = new Point(12, 38), Size = new Size(436, 36), Text = resources.FormGlossaryText };
            // Shows the label text, a space, then the controller's UpdateLocation.
            _labelUpdateUri = new Label { Location = new Point(12, 80), Size = new Size(436, 20), Text = resources.LabelUpdateUri + " " + updateController.UpdateLocation };
            _labelProgress = new Label { Location = new Point(12, 106), Size = new Size(436, 20), Text = resources.LabelDownloadingProgress };
            _buttonCancel = new Button { Location = new Point(373, 145), Size = new Size(75, 23), Text = "Cancel", DialogResult = DialogResult.Cancel, Enabled = !forceUpdate };
            Controls.AddRange(new Control[] { _labelHeader, _labelGlossary, _labelUpdateUri, _labelProgress, _buttonCancel });
            CancelButton = _buttonCancel;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs after the form is first displayed. RunUpdate's result becomes the dialog's
            // result, and Close ends ShowDialog.
            DialogResult = RunUpdate();
            Close();
        }

        private DialogResult RunUpdate()
        {
            // With no current update, the dialog reports it and returns Cancel without trying a
            // download.
            if (_updateController.CurrentUpdate == null)
            {
                ShowError(_resources.DialogMsgNoUpdatePossible, Resources.UpdateSWNoUpdatePossible);
                return DialogResult.Cancel;
            }
            try
            {
                // Only UpdateException is caught here. Any other exception is not handled by this
                // method.
                _updateController.DownloadUpdate();
            }
            catch (UpdateException)
            {
                ShowError(_resources.DialogMsgUpdateSWDownloadValidationFailed, Resources.UpdateSWDownloadValidationFailed);
                return DialogResult.Abort;
            }
            if (_applyUpdate)
            {
                // The label changes before apply, because the apply call is made with
                // ApplyUpdateOptions.CloseApplication.
                _labelProgress.Text = _resources.TextApplicationRestart;
                try
                {
                    _updateController.ApplyUpdate(ApplyUpdateOptions.CloseApplication);
                }
                catch (UpdateException)
                {
                    ShowError(_resources.DialogMsgUpdateSWApplyUpdateFailed, Resources.UpdateSWApplyUpdateFailed);
                    return DialogResult.Abort;
                }
            }
            // OK covers both a download-only run and a download followed by a successful apply.
            return DialogResult.OK;
        }

        private void ShowError(string text, string defaultText)
        {
            // Falls back to the built-in Resources string when the configured text is null or
            // empty. For example, an empty DialogMsgNoUpdatePossible shows
            // Resources.UpdateSWNoUpdatePossible. The caption is always DialogHeader.
            MessageBox.Show(this, String.IsNullOrEmpty(text) ? defaultText : text, _resources.DialogHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
