using System;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.Properties;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// The contact's data privacy consents: mailings, use of personal data, handing it to third parties.
    /// </summary>
    public class B2CDataPrivacyCtrl : UserControl
    {
        private TorvoZo.Oss.Contacts.Contact _contact;
        private readonly CheckBox _cbxAcceptsMailing = new CheckBox();
        private readonly CheckBox _cbxAcceptPersonalDataUsage = new CheckBox();
        private readonly CheckBox _cbxThirdParties = new CheckBox();

        public B2CDataPrivacyCtrl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            _cbxAcceptsMailing.Text = Resources.DataPrivacy_AcceptsMailing;
            _cbxAcceptPersonalDataUsage.Text = Resources.DataPrivacy_AcceptPersonalDataUsage;
            _cbxThirdParties.Text = Resources.DataPrivacy_AcceptsSubmissionToThirdParties;
            foreach (CheckBox checkBox in new[] { _cbxAcceptsMailing, _cbxAcceptPersonalDataUsage, _cbxThirdParties })
            {
                checkBox.AutoSize = true;
                checkBox.CheckedChanged += CheckBox_CheckedChanged;
                panel.Controls.Add(checkBox);
            }
            Controls.Add(panel);
            Height = 80;
        }

        public TorvoZo.Oss.Contacts.Contact Contact
        {
            get { return _contact; }
            set
            {
                _contact = null;
                _cbxAcceptsMailing.Checked = value != null && value.AcceptsMailing == true;
                _cbxAcceptPersonalDataUsage.Checked = value != null && value.AcceptPersonalDataUsage == true;
                _cbxThirdParties.Checked = value != null && value.AcceptsSubmissionOfPersonalDataForThirdParties == true;
                _contact = value;
            }
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_contact == null)
                return;
            _contact.AcceptsMailing = _cbxAcceptsMailing.Checked;
            _contact.AcceptPersonalDataUsage = _cbxAcceptPersonalDataUsage.Checked;
            _contact.AcceptsSubmissionOfPersonalDataForThirdParties = _cbxThirdParties.Checked;
        }
    }
}
