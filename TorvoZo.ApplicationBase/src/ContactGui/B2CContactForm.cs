/*
 * Shows a modal dialog that creates or edits a consumer contact with its address, photo and
 * data-privacy details, then saves it through a SalesServiceManager. The constructor merges
 * mandatory contact fields from the caller, the sales channel, the product and the e-ticket
 * definitions, and splits them into address rules and contact rules for the child controls and for
 * validation on OK. On OK the contact is validated, cleaned of empty strings and an empty address,
 * created or updated, and its photo is saved or deleted. The dialog closes only after a successful
 * save. The form can also collapse to show just the contact control and the buttons.
 */
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.SalesServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Address = TorvoZo.Oss.Common.Address;

namespace TorvoZo.ApplicationBase.ContactGui
{
    public class B2CContactForm : Form
    {
        /// <summary>
        /// The contact passed to the constructor. It is also handed to the contact and data-privacy
        /// controls.
        /// </summary>
        private TorvoZo.Oss.Contacts.Contact _contact;
        private SalesServiceManager _salesServiceManager;
        private ClientSettings _clientSettings;
        private string _caption;
        private ContactFormHeader _contactFormHeader;
        /// <summary>
        /// Set once in the constructor and checked in ValidateAdditionalMandatoryFields, which
        /// throws "B2CPhoto" when no photo is present.
        /// </summary>
        private bool _photoRequired;
        /// <summary>
        /// Full form height taken after InitializeComponent. IsCollapsed restores it when the form
        /// expands.
        /// </summary>
        private int _originalHeight;
        private int _originalPanelAddressHeight;
        private int _originalPanelGDPR;
        private int _originalPanelContactHeight;
        private int _titleHeight;
        /// <summary>
        /// Starts false. The constructor's calls to ToggleCollapsed set the real starting state.
        /// </summary>
        private bool _isCollapsed;
        private System.ComponentModel.IContainer components;
        private AddressCtrl ctrlAddress;
        private B2CContactCtrl ctrlB2CContact;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCollapse;
        private System.Windows.Forms.CheckBox checkBoxShowAllClientFields;
        private B2CDataPrivacyCtrl ctrlDataPrivacy;
        private System.Windows.Forms.Panel panelUserControl;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
        private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Panel panelCollapseButton;
        private System.Windows.Forms.Panel panelTop;
        /// <summary>
        /// Address-field rules derived from the merged mandatory list. The same list object is
        /// given to ctrlAddress and read again during validation.
        /// </summary>
        private List<AddressMandatoryFields> _addressMandatoryFields = new List<AddressMandatoryFields>();
        private List<ContactMandatoryFields> _contactMandatoryFields = new List<ContactMandatoryFields>();

        /// <summary>
        /// The order below matters: the controls exist only after InitializeComponent, and the
        /// mandatory lists must be filled before they are assigned to the child controls.
        /// </summary>
        public B2CContactForm(ContactFormHeader contactFormHeader, SalesServiceManager manager,
            ClientSettings clientSettings, TorvoZo.Oss.Contacts.Contact contact, Photo contactPhoto,
            PhotoRequiredType photoRequired, List<ETicketDefinitionFieldType> eTicketDefinitions,
            bool isMobileFlowTicket, List<ContactFieldType> mandatoryFields, Product product, Category consumerCategory, bool showAllFields)
        {
            _salesServiceManager = manager;
            _caption = contactFormHeader.FormCaption;
            _contactFormHeader = contactFormHeader;
            _contact = contact;
            // Only Mandatory enforces a photo on save. Every other PhotoRequiredType value leaves
            // it optional.
            _photoRequired = photoRequired == PhotoRequiredType.Mandatory;

            InitializeComponent();

            // Read after InitializeComponent because the designer resources set the sizes. Reading
            // them earlier would give default values.
            _originalHeight = Height;
            _originalPanelAddressHeight = ctrlAddress.Height;
            _originalPanelGDPR = ctrlDataPrivacy.Height;
            _originalPanelContactHeight = ctrlB2CContact.Height;
            // The window's non-client height (title bar and borders). Height includes it, so the
            // collapsed height must add it. Taken from the sizes: under Mono the client area's
            // screen position is the window's own, so the distance between the two tops is 0.
            _titleHeight = Height - ClientSize.Height;

            // Set after InitializeComponent because the designer assigns DialogResult.OK to
            // buttonOK, which the next line must override.
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // The Click handler sets DialogResult itself once the contact is saved. A button's
            // DialogResult closes a modal form under Mono at once, before a failed save could
            // keep it open.
            this.buttonOK.DialogResult = DialogResult.None;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);

            Text = _caption;

            // A non-empty last name marks an existing contact, so the title reads "Edit".
            // Otherwise it reads "Add new".
            if (!string.IsNullOrEmpty(contact.LastName))
                Text = Text + "  -  " + Resources.EditContact;
            else
                Text = Text + "  -  " + Resources.AddNewContact;

            ctrlB2CContact.Caption = _caption;

            ctrlB2CContact.ClientSettings = clientSettings;
            ctrlB2CContact.AssignContact(contact, contactPhoto, photoRequired);

            ctrlDataPrivacy.Contact = contact;

            // Makes sure the address control always has an address to bind to. If that address is
            // still empty when OK is pressed, VerifyRemoveAddress removes it again before saving.
            Oss.Common.Address address = null;
            if ( contact.Addresses.Count == 0 )
            {
                Oss.Common.Address newAddress = new Oss.Common.Address();
                contact.Addresses.Add(newAddress);
                address = newAddress;
            }
            else
            {
                address = contact.Addresses[0];
            }

            ctrlAddress.Address = address;

            // A null list falls back to the sales channel's B2C mandatory fields. It stays empty
            // when there is no manager or no current point-of-sale config. A non-null list from
            // the caller is extended in place by the merges below.
            if (mandatoryFields == null)
            {
                mandatoryFields = new List<ContactFieldType>();
                if (_salesServiceManager != null && _salesServiceManager.CurrentPointOfSaleSalesConfig != null)
                    mandatoryFields = _salesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannel.B2CContactMandatoryFields;
            }


            // Product and e-ticket fields are added without duplicates. Example: the channel lists
            // Email, the product adds Email and City, so the result is Email and City, each once.
            if (product != null)
            {
                List<ContactFieldType> productMandatoryFields =
                    product.GetB2CContactMandatoryFields(consumerCategory, null, false);

                foreach (ContactFieldType field in productMandatoryFields)
                {
                    if (!mandatoryFields.Contains(field))
                        mandatoryFields.Add(field);
                }
            }

            List<ContactFieldType> eTicketMandatoryFields =
                ContactGuiHelper.GetContactFieldsFromETicketDefinitions(eTicketDefinitions, isMobileFlowTicket);

            foreach (ContactFieldType field in eTicketMandatoryFields)
            {
                if (!mandatoryFields.Contains(field))
                    mandatoryFields.Add(field);
            }

            // Splits the merged fields into the address control's rules. Example: City becomes
            // AddressMandatoryFields.City, while Email goes into the contact list further down.
            if (mandatoryFields.Contains(ContactFieldType.Address1stLine))
                _addressMandatoryFields.Add(AddressMandatoryFields.Address);

            if (mandatoryFields.Contains(ContactFieldType.City))
                _addressMandatoryFields.Add(AddressMandatoryFields.City);

            if (mandatoryFields.Contains(ContactFieldType.CountryCode))
                _addressMandatoryFields.Add(AddressMandatoryFields.Nation);

            if (mandatoryFields.Contains(ContactFieldType.RegionName))
                _addressMandatoryFields.Add(AddressMandatoryFields.Region);

            if (mandatoryFields.Contains(ContactFieldType.ZipCode))
                _addressMandatoryFields.Add(AddressMandatoryFields.Zip);


            if (mandatoryFields.Contains(ContactFieldType.BirthDate))
                _contactMandatoryFields.Add(ContactMandatoryFields.Birthdate);

            if (mandatoryFields.Contains(ContactFieldType.Email))
                _contactMandatoryFields.Add(ContactMandatoryFields.Email);

            if (mandatoryFields.Contains(ContactFieldType.Gender))
                _contactMandatoryFields.Add(ContactMandatoryFields.Gender);

            if (mandatoryFields.Contains(ContactFieldType.Phone))
                _contactMandatoryFields.Add(ContactMandatoryFields.Phone);

            if (mandatoryFields.Contains(ContactFieldType.Salutation))
                _contactMandatoryFields.Add(ContactMandatoryFields.Salutation);

            ctrlAddress.AdditonalMandatoryFields = _addressMandatoryFields;
            ctrlB2CContact.AdditionalMandatoryFields = _contactMandatoryFields;


            // The header label shows the full name, with a space only when both parts are present.
            // For example, first name "Ann" and an empty last name give "Ann".
            // B2CContactForm_Shown later overwrites this text.
            if (contact != null)
            {
                string firstname = "";
                string lastname = "";
                string spacer = "";

                if (contact.FirstName != null && contact.FirstName.Length > 0)
                    firstname = contact.FirstName;

                if (contact.LastName != null && contact.LastName.Length > 0)
                    lastname = contact.LastName;

                if (firstname.Length > 0 && lastname.Length > 0)
                    spacer = " ";

                this.labelHeader.Text = firstname + spacer + lastname;
            }

            _clientSettings = clientSettings;

            // Changing Checked raises CheckedChanged when the value differs from the current
            // state, so the handler may save the same setting back here.
            checkBoxShowAllClientFields.Checked = clientSettings.ShowAllContactFields;

            // Because _isCollapsed starts false, two toggles leave the form expanded and one
            // leaves it collapsed. Each toggle also sets the button text and the form height.
            if (clientSettings.ShowAllContactFields || showAllFields)
            {
                ToggleCollapsed();
                ToggleCollapsed();
            }
            else
            {
                ToggleCollapsed();
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            OnCancelButtonClick(e);
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            OnOkButtonClick(e);
        }

        public Photo ContactImage
        {
            get
            {
                return ctrlB2CContact.ContactPhoto;
            }
        }

        public B2CContactCtrl.PhotoChangeState ContactImageChanges
        {
            get
            {
                return ctrlB2CContact.PhotoChanges;
            }
        }

        /// <summary>
        /// Validation runs first and throws on the first rule that fails, so nothing is saved when
        /// a required field is missing. The empty address is then dropped and empty strings are set
        /// to null before the create or update call.
        /// </summary>
        private void UpdateContact(Oss.Contacts.Contact contact)
        {
            ValidateAdditionalMandatoryFields(contact);

            VerifyRemoveAddress(ref contact);
            SetEmptyStringsToNull(Contact);
            if (_salesServiceManager != null)
            {
                // An empty Guid means the contact has never been stored, so it is created. Any
                // other Id is updated.
                if (Contact.Id == Guid.Empty)
                    _salesServiceManager.CreateContact(Contact);
                else
                    _salesServiceManager.UpdateContact(Contact);

                // A photo is saved only when one is present and marked Changed. It is deleted only
                // when none is present and the state is Deleted. Any other combination leaves the
                // stored image untouched.
                if (ctrlB2CContact.ContactPhoto !=  null)
                {
                    if (ctrlB2CContact.PhotoChanges == B2CContactCtrl.PhotoChangeState.Changed)
                        _salesServiceManager.SaveContactImage(Contact, ctrlB2CContact.ContactPhoto);
                }
                else
                {
                    if (ctrlB2CContact.PhotoChanges == B2CContactCtrl.PhotoChangeState.Deleted)
                        _salesServiceManager.DeleteContactImage(Contact);
                }
            }
        }
        
        /// <summary>
        /// Only the first address is checked. If IsEmpty reports true, it is removed, so a contact
        /// without an entered address is saved with no address.
        /// </summary>
        private void VerifyRemoveAddress(ref Oss.Contacts.Contact contact)
        {
            if (contact.Addresses.Count > 0)
            {
                if (contact.Addresses[0].IsEmpty())
                    contact.Addresses.RemoveAt(0);
            }

        }
        /// <summary>
        /// Turns empty strings into null on the contact and on its first address only.
        /// Whitespace-only strings are kept as they are.
        /// </summary>
        private void SetEmptyStringsToNull(Contact b2cContact)
        {
            if (string.IsNullOrEmpty(b2cContact.Abbreviation))
                b2cContact.Abbreviation = null;
            if (string.IsNullOrEmpty(b2cContact.Salutation))
                b2cContact.Salutation = null;
            if (string.IsNullOrEmpty(b2cContact.Title))
                b2cContact.Title = null;
            if (string.IsNullOrEmpty(b2cContact.Phone))
                b2cContact.Phone = null;
            if (string.IsNullOrEmpty(b2cContact.Email))
                b2cContact.Email = null;

            if (b2cContact.Addresses.Count > 0)
            {
                if (string.IsNullOrEmpty(b2cContact.Addresses[0].Address1stLine))
                    b2cContact.Addresses[0].Address1stLine = null;
                if (string.IsNullOrEmpty(b2cContact.Addresses[0].Address2ndLine))
                    b2cContact.Addresses[0].Address2ndLine = null;
                if (string.IsNullOrEmpty(b2cContact.Addresses[0].Address3rdLine))
                    b2cContact.Addresses[0].Address3rdLine = null;
                if (string.IsNullOrEmpty(b2cContact.Addresses[0].Address4thLine))
                    b2cContact.Addresses[0].Address4thLine = null;
                if (string.IsNullOrEmpty(b2cContact.Addresses[0].ZipCode))
                    b2cContact.Addresses[0].ZipCode = null;
                if (string.IsNullOrEmpty(b2cContact.Addresses[0].City))
                    b2cContact.Addresses[0].City = null;
                if (string.IsNullOrEmpty(b2cContact.Addresses[0].RegionName))
                    b2cContact.Addresses[0].RegionName = null;
            }
        }

        /// <summary>
        /// Reads the contact held by the contact control, not the _contact field.
        /// </summary>
        public Oss.Contacts.Contact Contact
        {
            get
            {
                return ctrlB2CContact.Contact;
            }
        }

        public Address Address
        {
            get
            {
                return ctrlAddress.Address;
            }
        }

        /// <summary>
        /// A validation exception found inside exc produces a field-specific message. Any other
        /// exception gets the standard error text.
        /// </summary>
        private string CreateErrorMessage(Exception exc)
        {
            string errMessage;

            ValidationException valExc = ContactGuiHelper.ExtractContactValidationException(exc);
            if (valExc != null)
                errMessage = ContactGuiHelper.CreateValidationErrorMessage(valExc);
            else
                errMessage = ContactGuiHelper.CreateStandardErrorMessage(exc);

            return errMessage;
        }

        /// <summary>
        /// EndEdit is called on the address and contact only after UpdateContact succeeds. Any
        /// exception, including a validation failure, goes to the catch block, which shows the
        /// message and leaves the dialog open.
        /// </summary>
        protected void OnOkButtonClick(EventArgs args)
        {
            try
            {
                UpdateContact(Contact);
                (Address as IEditableObject)?.EndEdit();
                (Contact as IEditableObject)?.EndEdit();
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exc)
            {
                string errMessage = CreateErrorMessage(exc);
                StandardMessageBox.Show(this, errMessage, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error, "");
                // None keeps the dialog open after a failed save so the user can correct the input.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// CancelEdit is called on the address and contact before the dialog closes with Cancel.
        /// </summary>
        protected void OnCancelButtonClick(EventArgs args)
        {
            (Address as IEditableObject)?.CancelEdit();
            (Contact as IEditableObject)?.CancelEdit();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Sets focus to the contact control, then builds the header from the product name and an
        /// optional position. Example: product "Adult", sequence 2 and total 5 give "Adult (2/5)".
        /// The position part is added only when both numbers are non-null.
        /// </summary>
        private void B2CContactForm_Shown(object sender, EventArgs args)
        {
            ctrlB2CContact.SetInitialFocus();
            var generalPart = new StringBuilder();
            var productName = _contactFormHeader.GetComposedProductName;
            if (!string.IsNullOrEmpty(productName))
            {
                generalPart.Append(productName);
            }
            if (_contactFormHeader.SequenceNumber != null && _contactFormHeader.TotalNumber != null)
            {
                generalPart.Append(" (");
                generalPart.Append(_contactFormHeader.SequenceNumber);
                generalPart.Append("/");
                generalPart.Append(_contactFormHeader.TotalNumber);
                generalPart.Append(")");
            }
            this.labelHeader.Text = generalPart.ToString();
            this.labelHeader.Visible = true;
            this.labelHeader.Visible = false;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws, so the message shown always
        /// names the earliest missing field. Last name, first name and e-mail format are always
        /// checked. The other contact rules apply only when present in _contactMandatoryFields, and
        /// the address rules apply to the first address only when one exists.
        /// </summary>
        private void ValidateAdditionalMandatoryFields(Oss.Contacts.Contact contact)
        {
            if (contact != null)
            {
                if (String.IsNullOrEmpty(contact.LastName))
                    throw new ValidationException("B2CLastName");

                if (String.IsNullOrEmpty(contact.FirstName))
                    throw new ValidationException("B2CFirstName");

                if (_photoRequired && ContactImage == null)
                    throw new ValidationException("B2CPhoto");

                if (_contactMandatoryFields.Contains(ContactMandatoryFields.Birthdate))
                {
                    if (contact.BirthDate == null)
                        throw new ValidationException("B2CBirthdate");
                }

                if (_contactMandatoryFields.Contains(ContactMandatoryFields.Email))
                    if (string.IsNullOrEmpty(contact.Email))
                        throw new ValidationException("B2CEmail");

                // A non-empty e-mail is format-checked even when e-mail is not mandatory. Because
                // of the earlier check, a mandatory e-mail fails with the same key whether it is
                // empty or malformed.
                if (!string.IsNullOrEmpty(contact.Email) && !FormatHelper.IsMailFormatValid(contact.Email))
                    throw new ValidationException("B2CEmail");

                if (_contactMandatoryFields.Contains(ContactMandatoryFields.Gender))
                {
                    if (contact.Gender == null)
                        throw new ValidationException("Gender");
                }

                if (_contactMandatoryFields.Contains(ContactMandatoryFields.Phone))
                {
                    if (string.IsNullOrEmpty(contact.Phone))
                        throw new ValidationException("B2CPhone");
                }

                if (_contactMandatoryFields.Contains(ContactMandatoryFields.Salutation))
                {
                    if (string.IsNullOrEmpty(contact.Salutation))
                        throw new ValidationException("B2CSalutation");
                }

                if (contact.Addresses != null && contact.Addresses.Count > 0)
                {
                    if (_addressMandatoryFields.Contains(AddressMandatoryFields.Address))
                    {
                        if (string.IsNullOrEmpty(contact.Addresses[0].Address1stLine))
                            throw new ValidationException("AddressFirstLine");
                    }
                    if (_addressMandatoryFields.Contains(AddressMandatoryFields.City))
                    {
                        if (string.IsNullOrEmpty(contact.Addresses[0].City))
                            throw new ValidationException("AddressCity");
                    }
                    if (_addressMandatoryFields.Contains(AddressMandatoryFields.Nation))
                    {
                        if (contact.Addresses[0].CountryCode == null)
                            throw new ValidationException("Country");
                    }
                    if (_addressMandatoryFields.Contains(AddressMandatoryFields.Region))
                    {
                        if (string.IsNullOrEmpty(contact.Addresses[0].RegionName))
                            throw new ValidationException("AddressRegion");
                    }
                    if (_addressMandatoryFields.Contains(AddressMandatoryFields.Zip))
                    {
                        if (string.IsNullOrEmpty(contact.Addresses[0].ZipCode))
                            throw new ValidationException("AddressZipCode");
                    }
                }
            }
        }

        /// <summary>
        /// Collapsing hides the address and data-privacy controls and sets the contact control's
        /// own collapsed mode. The new height reaches the bottom of the button panel plus the
        /// non-client height. Example: panel Y 400, panel height 40 and title height 30 give a
        /// Height of 470.
        /// </summary>
        private bool IsCollapsed
        {
            get
            {
                return _isCollapsed;
            }
            set
            {
                _isCollapsed = value;
                ctrlDataPrivacy.Visible = !_isCollapsed;
                ctrlAddress.Visible = !_isCollapsed;
                ctrlB2CContact.IsCollapsed = _isCollapsed;
                if (_isCollapsed)
                {
                    Height = buttonsRightflowLayoutPanel.Location.Y + buttonsRightflowLayoutPanel.Height + _titleHeight;
                }
                else
                {
                    Height = _originalHeight;
                }
            }
        }

        /// <summary>
        /// The button caption follows the new state, using ButtonCollapseMore while collapsed and
        /// ButtonCollapseLess while expanded.
        /// </summary>
        private void ToggleCollapsed()
        {
            IsCollapsed = !IsCollapsed;
            if (IsCollapsed)
                buttonCollapse.Text = Resources.ButtonCollapseMore;
            else
                buttonCollapse.Text = Resources.ButtonCollapseLess;
        }

        private void buttonCollapse_Click(object sender, EventArgs e)
        {
            ToggleCollapsed();
        }

        /// <summary>
        /// Stores the checkbox state in the client settings and saves it at once. It affects
        /// whether later forms open expanded, not the current layout.
        /// </summary>
        private void checkBoxShowAllClientFields_CheckedChanged(object sender, EventArgs e)
        {
            _clientSettings.ShowAllContactFields = checkBoxShowAllClientFields.Checked;
            _clientSettings.Save();
        }

        #region Windows Form Designer generated code
       
        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// Form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and their nesting. Layout is suspended while sizes and texts are
        /// applied from the resources, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(B2CContactForm));
            this.buttonCollapse = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.checkBoxShowAllClientFields = new System.Windows.Forms.CheckBox();
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.buttonOK = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.panelCollapseButton = new System.Windows.Forms.Panel();
            this.ctrlDataPrivacy = new TorvoZo.ApplicationBase.ContactGui.B2CDataPrivacyCtrl();
            this.ctrlAddress = new TorvoZo.ApplicationBase.ContactGui.AddressCtrl();
            this.ctrlB2CContact = new TorvoZo.ApplicationBase.ContactGui.B2CContactCtrl();
            this.labelHeader = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.panelCollapseButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCollapse
            // 
            resources.ApplyResources(this.buttonCollapse, "buttonCollapse");
            this.buttonCollapse.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonCollapse.FlatAppearance.BorderSize = 0;
            this.buttonCollapse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonCollapse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.buttonCollapse.ForeColor = System.Drawing.Color.White;
            this.buttonCollapse.Name = "buttonCollapse";
            this.buttonCollapse.UseVisualStyleBackColor = false;
            this.buttonCollapse.Click += new System.EventHandler(this.buttonCollapse_Click);
            // 
            // checkBoxShowAllClientFields
            // 
            resources.ApplyResources(this.checkBoxShowAllClientFields, "checkBoxShowAllClientFields");
            this.checkBoxShowAllClientFields.Name = "checkBoxShowAllClientFields";
            this.checkBoxShowAllClientFields.UseVisualStyleBackColor = true;
            this.checkBoxShowAllClientFields.CheckedChanged += new System.EventHandler(this.checkBoxShowAllClientFields_CheckedChanged);
            // 
            // panelUserControl
            // 
            this.panelUserControl.BackColor = System.Drawing.Color.White;
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            this.panelUserControl.Controls.Add(this.panelCollapseButton);
            this.panelUserControl.Controls.Add(this.ctrlDataPrivacy);
            this.panelUserControl.Controls.Add(this.ctrlAddress);
            this.panelUserControl.Controls.Add(this.ctrlB2CContact);
            this.panelUserControl.Controls.Add(this.labelHeader);
            this.panelUserControl.Controls.Add(this.panelTop);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonCancel);
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            // 
            // panelCollapseButton
            // 
            this.panelCollapseButton.Controls.Add(this.checkBoxShowAllClientFields);
            this.panelCollapseButton.Controls.Add(this.buttonCollapse);
            resources.ApplyResources(this.panelCollapseButton, "panelCollapseButton");
            this.panelCollapseButton.Name = "panelCollapseButton";
            // 
            // ctrlDataPrivacy
            // 
            this.ctrlDataPrivacy.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.ctrlDataPrivacy, "ctrlDataPrivacy");
            this.ctrlDataPrivacy.Name = "ctrlDataPrivacy";
            // 
            // ctrlAddress
            // 
            this.ctrlAddress.Address = null;
            resources.ApplyResources(this.ctrlAddress, "ctrlAddress");
            this.ctrlAddress.BackColor = System.Drawing.Color.White;
            this.ctrlAddress.Name = "ctrlAddress";
            // 
            // ctrlB2CContact
            // 
            resources.ApplyResources(this.ctrlB2CContact, "ctrlB2CContact");
            this.ctrlB2CContact.BackColor = System.Drawing.Color.White;
            this.ctrlB2CContact.Caption = null;
            this.ctrlB2CContact.IsCollapsed = false;
            this.ctrlB2CContact.Name = "ctrlB2CContact";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.Black;
            this.labelHeader.Name = "labelHeader";
            // 
            // panelTop
            // 
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // B2CContactForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelUserControl);
            this.Name = "B2CContactForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.B2CContactForm_Shown);
            this.panelUserControl.ResumeLayout(false);
            this.panelUserControl.PerformLayout();
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.panelCollapseButton.ResumeLayout(false);
            this.panelCollapseButton.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Bundles a dialog outcome with the photo and its change state. It defaults to Cancel with no
    /// photo.
    /// </summary>
    public class B2CContactImageResult
    {
        private B2CContactCtrl.PhotoChangeState _contactImageChange;
        public DialogResult DialogResult { get { return _dialogResult; } }
        private DialogResult _dialogResult = DialogResult.Cancel;

        public Photo ContactImage
        {
            get
            {
                return _contactImage;
            }
        }

        public B2CContactCtrl.PhotoChangeState ContactImageChange
        {
            get
            {
                return _contactImageChange;
            }
        }
        private Photo _contactImage;

        /// <summary>
        /// Carries the photo and change state read from the form together with its DialogResult.
        /// </summary>
        public B2CContactImageResult(Photo contactImage,
            B2CContactCtrl.PhotoChangeState contactImageChange,
            DialogResult dialogResult)
        {
            _contactImage = contactImage;
            _contactImageChange = contactImageChange;
            _dialogResult = dialogResult;
        }

        /// <summary>
        /// Carries a result with no photo, using the state Unchanged, so a caller does not save or
        /// delete an image.
        /// </summary>
        public B2CContactImageResult(DialogResult dialogResult)
        {
            _contactImage = null;
            _contactImageChange = B2CContactCtrl.PhotoChangeState.Unchanged;
            _dialogResult = dialogResult;
        }
    }
}
