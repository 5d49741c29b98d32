/*
 * A WinForms user control for editing one Contact. The name, title, salutation, abbreviation,
 * email and phone text boxes bind through a BindingSource that holds only the current contact,
 * while the gender combo and birthday input write to the contact from event handlers. A caller
 * sets ClientSettings, then calls AssignContact to supply the contact, photo and photo
 * requirement. The upload, capture and remove buttons replace the held photo and record the change
 * in PhotoChanges, which callers read with Contact and ContactPhoto after EndCurrentEdit.
 * IsCollapsed and AdditionalMandatoryFields only change which panels are shown and how tall the
 * control is.
 */
using System;
using System.Drawing;
using TorvoZo.Oss.Common;
using System.Collections.Generic;
using TorvoZo.Oss.Inventory;
using System.Diagnostics;
using TorvoZo.Oss.Contacts;
using Camera_NET;
using System.ComponentModel;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.ApplicationBase.Camera;

namespace TorvoZo.ApplicationBase.ContactGui
{
    public class B2CContactCtrl : UserControl
    {
        /// <summary>
        /// Passed to both photo dialogs, and is null there if the property was never set.
        /// </summary>
        private ClientSettings _clientSettings = null;
        /// <summary>
        /// The contact currently bound. While it is null, the gender and birthday handlers and the
        /// remove button leave everything unchanged.
        /// </summary>
        private Contact _contact = null;
        /// <summary>
        /// The photo shown in pbxPhoto. Whether it is null decides if the remove button is enabled.
        /// </summary>
        private Photo _contactPhoto = null;
        /// <summary>
        /// Read only by UpdatePhotoUploadPanelState to choose which photo hint panel to show.
        /// </summary>
        private PhotoRequiredType _contactPhotoRequired;
        /// <summary>
        /// Passed only to the capture dialog. The upload dialog builds its header from a resource
        /// string instead.
        /// </summary>
        private string _caption = null;
        private PhotoChangeState _photoChange = PhotoChangeState.Unchanged;
        /// <summary>
        /// Starts empty, which matches the constructor hiding every optional field panel.
        /// </summary>
        private List<ContactMandatoryFields> _additionalMandatoryFields = new List<ContactMandatoryFields>();
        /// <summary>
        /// The three heights are read once in the constructor and never updated, so the collapsed
        /// size is always worked out from the designer layout.
        /// </summary>
        private int _originalHeight;
        private int _originalPanelTopHeight;
        private int _originalPanelBottomHeight;
        /// <summary>
        /// Assigning this public field directly skips the panel and height changes that the
        /// IsCollapsed setter makes.
        /// </summary>
        public bool _isCollapsed = false;

        /// <summary>
        /// This stays Unchanged until the photo is uploaded, captured or removed. AssignContact
        /// does not reset it.
        /// </summary>
        internal PhotoChangeState PhotoChanges
        {
            get { return _photoChange; }
        }

        public B2CContactCtrl()
        {
            InitializeComponent();
            // These heights are read straight after the designer layout and before any panel is
            // hidden. IsCollapsed depends on them.
            _originalHeight = this.Height;
            _originalPanelTopHeight = panelTop.Height;
            _originalPanelBottomHeight = panelBottom.Height;
            // The handler is attached after InitializeComponent, so the birthday value set by the
            // designer never reaches it.
            birthdayInput.PropertyChanged += new PropertyChangedEventHandler(this.BirthdayInput_PropertyChanged);
            // The items must exist before a contact is assigned, because the Contact setter
            // selects an item by its display string.
            this.FillGenderCtrl();

            // All optional panels start hidden. AdditionalMandatoryFields and
            // UpdatePhotoUploadPanelState make them visible later.
            pnlPhotoUpload.Visible = false; 
            panelPhotoRequiredOptional.Visible = false; 
            pnlBirthDate.Visible = false;
            pnlSalutation.Visible = false;
            this.pnlGender.Visible = false;
            this.pnlEmail.Visible = false;
            this.pnlPhone.Visible = false;

            // The capture button is enabled only when at least one DirectShow camera is found. Any
            // exception during probing is swallowed and leaves the button as the designer set it.
            try
            {
                // This instance is used only to refresh the device list before DsVideoCamera
                // counts the cameras.
                CameraChoice cameraChoice = new Camera_NET.CameraChoice();
                cameraChoice.UpdateDeviceList();

                if (DsVideoCamera.GetDsVideoCameras().Count > 0)
                    btnPhotoCapture.Enabled = true;
            }
            catch
            {
                //Failed to find cameras?
            }
        }

        /// <summary>
        /// Runs on any property change of the birthday input, not just Value, and each time
        /// re-reads both Valid and Value.
        /// </summary>
        private void BirthdayInput_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_contact != null)
            {
                // Invalid input clears the birth date rather than leaving the last valid value in
                // place.
                if (birthdayInput.Valid)
                    _contact.BirthDate = new Date(birthdayInput.Value);
                else
                    _contact.BirthDate = null;
            }
        }
        
        public bool IsCollapsed
        {
            get { return _isCollapsed; }
            set 
            { 
                // Setting the same value twice is harmless, because the height is computed from
                // the stored original heights and not from the current one.
                _isCollapsed = value;
                panelPhoto.Visible = !_isCollapsed;
                panelTop.Visible = !_isCollapsed;
                panelBottom.Visible = !_isCollapsed;

                // Only the middle panel's share of the height remains. For example, with an
                // original height of 300, top 80 and bottom 120, the collapsed height is 100.
                if (IsCollapsed)
                    this.Height = _originalHeight - _originalPanelBottomHeight - _originalPanelTopHeight;
                else
                    this.Height = _originalHeight;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<ContactMandatoryFields> AdditionalMandatoryFields
        {
            get { return _additionalMandatoryFields; }
            // Field visibility is applied only when the list is assigned, so changes made to the
            // returned list have no visible effect. A null list throws at the first Contains.
            set
            {
                _additionalMandatoryFields = value;
                // All five panels are reassigned on every set, so a field missing from the new
                // list is hidden again. Duplicate entries make no difference.
                this.pnlBirthDate.Visible = _additionalMandatoryFields.Contains(ContactMandatoryFields.Birthdate);
                this.pnlEmail.Visible     = _additionalMandatoryFields.Contains(ContactMandatoryFields.Email);
                this.pnlGender.Visible    = _additionalMandatoryFields.Contains(ContactMandatoryFields.Gender);
                this.pnlPhone.Visible     = _additionalMandatoryFields.Contains(ContactMandatoryFields.Phone);
                this.pnlSalutation.Visible= _additionalMandatoryFields.Contains(ContactMandatoryFields.Salutation);
            }
        }

        /// <summary>
        /// Stored only so it can be handed to PhotoCaptureForm when the capture button is pressed.
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ClientSettings ClientSettings
        {
            get { return _clientSettings; }
            set
            {
                // A null value is rejected, so a non-null value stays non-null once it has been
                // set. Before that the property is null.
                if (value == null) throw new ArgumentNullException("value");
                _clientSettings = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Contact Contact 
        {
            get { return _contact; }
            // Only AssignContact calls this setter, so the binding source and the controls are
            // refreshed only through that path.
            private set 
            {
                if (value != null)
                {
                    _contact = value;
                    // A birth date in the future is clamped to the current time before the contact
                    // is bound.
                    if (value.BirthDate.HasValue)
                        if (value.BirthDate.Value.DateTime > System.DateTime.Now)
                            _contact.BirthDate = new Date(System.DateTime.Now);
                    // Clearing before adding keeps the binding source at exactly one item, the
                    // current contact.
                    B2CContactBindingSource.Clear();
                    B2CContactBindingSource.Add(_contact);
                    // Conversion failures are ignored, and the combo box keeps its previous
                    // selection.
                    try
                    {
                        // Setting SelectedItem can raise cbxGender_SelectedIndexChanged, which
                        // converts the text back and writes Gender. That is why _contact is
                        // assigned before this line.
                        this.cbxGender.SelectedItem = GenderTypeConverter.Instance.ConvertTo(_contact.Gender, typeof(string)) as string;
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (_contact.BirthDate != null)
                            this.birthdayInput.Value = _contact.BirthDate.Value.DateTime;
                        else
                            this.birthdayInput.Value = DateTime.MinValue;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Only the binding is cleared here. The gender and birthday controls keep
                    // whatever they last showed.
                    _contact = null;
                    B2CContactBindingSource.Clear();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Photo ContactPhoto
        {
            // Changed only by AssignContact and the upload, capture and remove handlers.
            get { return _contactPhoto; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PhotoRequiredType PhotoRequired
        {
            get { return _contactPhotoRequired; }
            private set { _contactPhotoRequired = value; }
        }

        /// <summary>
        /// Contact is set before the photo state, so the gender and birthday controls are refreshed
        /// from the new contact first.
        /// </summary>
        public void AssignContact(Contact contact, Photo contactPhoto, PhotoRequiredType photoRequired)
        {
            // Setting Contact first ensures the binding and the gender and birthday controls
            // follow the new contact even when the photo arguments are null.
            this.Contact = contact;
            this.PhotoRequired = photoRequired;
            _contactPhoto = contactPhoto;
            if (contactPhoto != null)
            {
                pbxPhoto.Image = contactPhoto.Image;
            }
            else
            {
                pbxPhoto.Image = null;
            }
            // The remove button state follows the photo just assigned, so a null photo disables
            // it.
            UpdatePhotoRemoveButtonStatus();
            // Panels are only ever made visible here, so a panel shown by an earlier call stays
            // visible after a later call with another requirement.
            UpdatePhotoUploadPanelState();
        }

        private void FillGenderCtrl()
        {
            // Items are added in the order DisplayValues yields them. This runs once, from the
            // constructor.
            foreach (string dispValue in GenderTypeConverter.DisplayValues)
            {
                this.cbxGender.Items.Add(dispValue);
            }
        }

        private void btnPhotoUpload_Click(object sender, EventArgs args)
        {
            // The dialog receives the current contact and settings as they are, either of which
            // may still be null.
            PhotoUploadForm puf = new PhotoUploadForm(new ContactFormHeader(Resources.B2C_PhotoSelection), _contact, _clientSettings);

            // A cancelled dialog, or an OK with no image, leaves the photo, the picture box and
            // PhotoChanges untouched.
            if (puf.ShowDialog() == DialogResult.OK && puf.Image != null)
            {
                _contactPhoto = new Photo(puf.Image);
                if (_contactPhoto != null)
                {
                    pbxPhoto.Image = _contactPhoto.Image;
                }
                else
                {
                    pbxPhoto.Image = null;
                }
                // Any accepted upload marks the photo as Changed, even when it replaces a photo
                // that was never saved.
                _photoChange = PhotoChangeState.Changed;
                UpdatePhotoRemoveButtonStatus();
            }

        }

        public void SetInitialFocus()
        {
            // Focus goes to the last name box, which sits in panelMiddle, the only contact panel
            // that stays visible when the control is collapsed.
            this.tbxLastName.Focus();
        }

        public void EndCurrentEdit()
        {
            // Every text box binds to the same binding source, so this one binding manager commits
            // pending edits for all bound fields.
            this.tbxAbbreviation.DataBindings["Text"].BindingManagerBase.EndCurrentEdit();
        }

        private void cbxGender_SelectedIndexChanged(object sender, EventArgs e)
        {
            try 
            {
                // The combo's display text is turned back into a gender value. Any exception from
                // the conversion is swallowed, and the contact keeps its previous gender.
                object gender = GenderTypeConverter.Instance.ConvertFrom(this.cbxGender.Text);
                GenderType? castedGender = null ;
                // Unknown is stored as a null gender, not as a value.
                if (gender is GenderType && (GenderType) gender != GenderType.None)
                {
                    castedGender = (GenderType)gender;
                }
                // The selection can change before any contact is assigned, for example through
                // user input. In that case nothing is stored.
                if (this._contact != null)
                {
					_contact.Gender = castedGender;
				}
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs after each change to _contactPhoto, so the remove button stays in line with whether
        /// a photo is held.
        /// </summary>
        private void UpdatePhotoRemoveButtonStatus()
        {
            this.btnPhotoRemove.Enabled = (_contactPhoto != null);
        }

        /// <summary>
        /// Mandatory shows pnlPhotoUpload and Optional shows the khaki panel. Any other value
        /// changes neither.
        /// </summary>
        private void UpdatePhotoUploadPanelState()
        {
            if (_contactPhotoRequired == PhotoRequiredType.Mandatory)
            {
                this.pnlPhotoUpload.Visible = true;
            }
            else if (_contactPhotoRequired == PhotoRequiredType.Optional)
            {
                this.panelPhotoRequiredOptional.Visible = true;
            }
        }

        /// <summary>
        /// Scales the image down to fit within 600 x 800 pixels.
        /// </summary>
        /// <param name="imgPhoto"></param>
        /// <returns></returns>
        private Image SizeImage(Image imgPhoto)
        {
            // Only images larger than 600 x 800 are resized. An image at or below that size is
            // returned as the same instance, undisposed.
            if (imgPhoto.Width > 600 || imgPhoto.Height > 800)
            {
                //Image resizing
                const float maxWidth = 600F; 
                const float maxHeight = 800F; 
                Size newSize = new Size(600, 800); 

                // The larger of the two ratios sets one scale for both sides, so the aspect ratio
                // is kept. For example, 1200 x 900 gives ratioX 2 and ratioY 1.125, so the result
                // is 600 x 450.
                float sourceRatioX = (float)imgPhoto.Width / maxWidth; 
                float sourceRatioY = (float)imgPhoto.Height / maxHeight;
                // When the ratios are equal, the else branch runs. For example, 1200 x 1600 gives
                // 2 and 2 and becomes 600 x 800, and a portrait 900 x 1600 gives 1.5 and 2 and
                // becomes 450 x 800.
                if (sourceRatioX > sourceRatioY)
                {
                    newSize = Size.Truncate(new SizeF(imgPhoto.Width / sourceRatioX, imgPhoto.Height / sourceRatioX));
                }
                else
                {
                    newSize = Size.Truncate(new SizeF(imgPhoto.Width / sourceRatioY, imgPhoto.Height / sourceRatioY)); 
                }
                // GetThumbnailImage takes a null abort callback and IntPtr.Zero as its callback
                // data.
                Image imgnew = imgPhoto.GetThumbnailImage(newSize.Width, newSize.Height, null, IntPtr.Zero);
                // The source image is disposed here, so callers must use only the returned image
                // afterwards.
                imgPhoto.Dispose();
                return imgnew;
            }
            return imgPhoto;
        }

        private void btnPhotoCapture_Click(object sender, EventArgs e)
        {
            // Unlike the upload dialog, this one receives the caption set through the Caption
            // property.
            PhotoCaptureForm pcf = new PhotoCaptureForm(_caption, _contact, _clientSettings);

            if (pcf.ShowDialog() == DialogResult.OK && pcf.Image != null)
            {
                // Captured images are passed through SizeImage, but uploaded images are stored at
                // their incoming size.
                _contactPhoto = new Photo(SizeImage(pcf.Image));
                if (_contactPhoto != null)
                {
                    pbxPhoto.Image = _contactPhoto.Image;
                }
                else
                {
                    pbxPhoto.Image = null;
                }
                // Like an upload, a capture marks the photo as Changed even if the same contact
                // had no photo before.
                _photoChange = PhotoChangeState.Changed;
                UpdatePhotoRemoveButtonStatus();
            }
        }

        private void btnPhotoRemove_Click(object sender, EventArgs e)
        {
            // Removal is ignored while no contact is assigned. Otherwise the photo state becomes
            // Deleted even if no photo existed.
            if (_contact != null)
            {
                _contactPhoto = null;
                _photoChange = PhotoChangeState.Deleted;
                pbxPhoto.Image = null;
                UpdatePhotoRemoveButtonStatus();
            }
        }

        /// <summary>
        /// Writes the panel's location to the trace listeners on every repaint and does not affect
        /// drawing.
        /// </summary>
        private void panelPhotoRequiredOptional_Paint(object sender, PaintEventArgs e)
        {
            Point p = panelPhotoRequiredOptional.Location;
            Trace.WriteLine(p.X.ToString() + " " + p.Y.ToString());
        }

        #region UserControl Overrides

        /// <summary>
        /// The components container owns the binding source created in InitializeComponent, so
        /// disposing it here releases that binding source as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region WindowsForm Designer Code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its DataSource is the Contact type, so the text box bindings can resolve property names
        /// before any contact is added. AllowNew is false, so only the Contact setter supplies
        /// items.
        /// </summary>
        private System.Windows.Forms.BindingSource B2CContactBindingSource;
        private System.Windows.Forms.TextBox tbxAbbreviation;
        private System.Windows.Forms.TextBox tbxEmail;
        private System.Windows.Forms.TextBox tbxFirstName;
        private System.Windows.Forms.TextBox tbxLastName;
        private System.Windows.Forms.TextBox tbxPhone;
        /// <summary>
        /// Has no data binding. Its items come from FillGenderCtrl, and its value reaches the
        /// contact only through the SelectedIndexChanged handler.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxGender;
        private System.Windows.Forms.PictureBox pbxPhoto;
        private SdButton btnPhotoUpload;
        private System.Windows.Forms.Panel pnlFirstName;
        private System.Windows.Forms.Panel pnlLastName;
        private System.Windows.Forms.Label lblSalutation;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox tbxSalutation;
        private System.Windows.Forms.TextBox tbxTitle;
        private System.Windows.Forms.Panel pnlPhotoUpload;
        private SdButton btnPhotoCapture;
        private SdButton btnPhotoRemove;
        private Panel panelPhotoRequiredOptional;
        private Panel pnlBirthDate;
        private Panel pnlEmail;
        private Panel pnlPhone;
        private Panel pnlSalutation;
        private Label lblAbbreviation;
        private Label lblBirthDate;
        private Label lblEmail;
        private Label lblFirstName;
        private Label lblLastName;
        private Label lblPhone;
        private Label lblGender;
        /// <summary>
        /// Also unbound. BirthdayInput_PropertyChanged copies its value to the contact, and the
        /// Contact setter copies the contact's date back into it.
        /// </summary>
        private BirthdayInput birthdayInput;
        private Panel panelContact;
        private Panel panelPhoto;
        private Panel panelMiddle;
        private Panel panelTop;
        private Panel panelBottom;
        private Panel pnlGender;

        /// <summary>
        /// Sizes, positions and texts come from the resource file through ApplyResources, while
        /// bindings and handlers are set up in code. panelContact holds panelTop, panelMiddle and
        /// panelBottom, and IsCollapsed hides the top and bottom panels along with panelPhoto.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(B2CContactCtrl));
            this.tbxAbbreviation = new System.Windows.Forms.TextBox();
            this.B2CContactBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tbxEmail = new System.Windows.Forms.TextBox();
            this.tbxFirstName = new System.Windows.Forms.TextBox();
            this.tbxLastName = new System.Windows.Forms.TextBox();
            this.tbxPhone = new System.Windows.Forms.TextBox();
            this.cbxGender = new System.Windows.Forms.ComboBox();
            this.pbxPhoto = new System.Windows.Forms.PictureBox();
            this.btnPhotoUpload = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.pnlFirstName = new System.Windows.Forms.Panel();
            this.pnlLastName = new System.Windows.Forms.Panel();
            this.lblSalutation = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbxSalutation = new System.Windows.Forms.TextBox();
            this.tbxTitle = new System.Windows.Forms.TextBox();
            this.pnlPhotoUpload = new System.Windows.Forms.Panel();
            this.btnPhotoCapture = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.btnPhotoRemove = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.panelPhotoRequiredOptional = new System.Windows.Forms.Panel();
            this.pnlBirthDate = new System.Windows.Forms.Panel();
            this.birthdayInput = new TorvoZo.ApplicationBase.ContactGui.BirthdayInput();
            this.pnlEmail = new System.Windows.Forms.Panel();
            this.pnlPhone = new System.Windows.Forms.Panel();
            this.pnlSalutation = new System.Windows.Forms.Panel();
            this.lblAbbreviation = new System.Windows.Forms.Label();
            this.lblBirthDate = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblGender = new System.Windows.Forms.Label();
            this.panelContact = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.pnlGender = new System.Windows.Forms.Panel();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelPhoto = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.B2CContactBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPhoto)).BeginInit();
            this.pnlFirstName.SuspendLayout();
            this.pnlLastName.SuspendLayout();
            this.panelContact.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelPhoto.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxAbbreviation
            // 
            resources.ApplyResources(this.tbxAbbreviation, "tbxAbbreviation");
            this.tbxAbbreviation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.B2CContactBindingSource, "Abbreviation", true));
            this.tbxAbbreviation.Name = "tbxAbbreviation";
            // 
            // B2CContactBindingSource
            // 
            this.B2CContactBindingSource.AllowNew = false;
            this.B2CContactBindingSource.DataSource = typeof(TorvoZo.Oss.Contacts.Contact);
            // 
            // tbxEmail
            // 
            resources.ApplyResources(this.tbxEmail, "tbxEmail");
            this.tbxEmail.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.B2CContactBindingSource, "Email", true));
            this.tbxEmail.Name = "tbxEmail";
            // 
            // tbxFirstName
            // 
            resources.ApplyResources(this.tbxFirstName, "tbxFirstName");
            this.tbxFirstName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.B2CContactBindingSource, "FirstName", true));
            this.tbxFirstName.Name = "tbxFirstName";
            // 
            // tbxLastName
            // 
            resources.ApplyResources(this.tbxLastName, "tbxLastName");
            this.tbxLastName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.B2CContactBindingSource, "LastName", true));
            this.tbxLastName.Name = "tbxLastName";
            // 
            // tbxPhone
            // 
            resources.ApplyResources(this.tbxPhone, "tbxPhone");
            this.tbxPhone.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.B2CContactBindingSource, "Phone", true));
            this.tbxPhone.Name = "tbxPhone";
            // 
            // cbxGender
            // 
            this.cbxGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGender.FormattingEnabled = true;
            resources.ApplyResources(this.cbxGender, "cbxGender");
            this.cbxGender.Name = "cbxGender";
            this.cbxGender.SelectedIndexChanged += new System.EventHandler(this.cbxGender_SelectedIndexChanged);
            // 
            // pbxPhoto
            // 
            this.pbxPhoto.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.pbxPhoto, "pbxPhoto");
            this.pbxPhoto.Name = "pbxPhoto";
            this.pbxPhoto.TabStop = false;
            // 
            // btnPhotoUpload
            // 
            this.btnPhotoUpload.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnPhotoUpload.FlatAppearance.BorderSize = 0;
            this.btnPhotoUpload.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnPhotoUpload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            resources.ApplyResources(this.btnPhotoUpload, "btnPhotoUpload");
            this.btnPhotoUpload.ForeColor = System.Drawing.Color.White;
            this.btnPhotoUpload.Name = "btnPhotoUpload";
            this.btnPhotoUpload.UseVisualStyleBackColor = false;
            this.btnPhotoUpload.Click += new System.EventHandler(this.btnPhotoUpload_Click);
            // 
            // pnlFirstName
            // 
            resources.ApplyResources(this.pnlFirstName, "pnlFirstName");
            this.pnlFirstName.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlFirstName.Controls.Add(this.tbxFirstName);
            this.pnlFirstName.Name = "pnlFirstName";
            this.pnlFirstName.TabStop = true;
            // 
            // pnlLastName
            // 
            resources.ApplyResources(this.pnlLastName, "pnlLastName");
            this.pnlLastName.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlLastName.Controls.Add(this.tbxLastName);
            this.pnlLastName.Name = "pnlLastName";
            this.pnlLastName.TabStop = true;
            // 
            // lblSalutation
            // 
            resources.ApplyResources(this.lblSalutation, "lblSalutation");
            this.lblSalutation.Name = "lblSalutation";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // tbxSalutation
            // 
            resources.ApplyResources(this.tbxSalutation, "tbxSalutation");
            this.tbxSalutation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.B2CContactBindingSource, "Salutation", true));
            this.tbxSalutation.Name = "tbxSalutation";
            // 
            // tbxTitle
            // 
            resources.ApplyResources(this.tbxTitle, "tbxTitle");
            this.tbxTitle.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.B2CContactBindingSource, "Title", true));
            this.tbxTitle.Name = "tbxTitle";
            // 
            // pnlPhotoUpload
            // 
            resources.ApplyResources(this.pnlPhotoUpload, "pnlPhotoUpload");
            this.pnlPhotoUpload.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlPhotoUpload.Name = "pnlPhotoUpload";
            // 
            // btnPhotoCapture
            // 
            this.btnPhotoCapture.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            resources.ApplyResources(this.btnPhotoCapture, "btnPhotoCapture");
            this.btnPhotoCapture.FlatAppearance.BorderSize = 0;
            this.btnPhotoCapture.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnPhotoCapture.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnPhotoCapture.ForeColor = System.Drawing.Color.White;
            this.btnPhotoCapture.Name = "btnPhotoCapture";
            this.btnPhotoCapture.UseVisualStyleBackColor = false;
            this.btnPhotoCapture.Click += new System.EventHandler(this.btnPhotoCapture_Click);
            // 
            // btnPhotoRemove
            // 
            this.btnPhotoRemove.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnPhotoRemove.FlatAppearance.BorderSize = 0;
            this.btnPhotoRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnPhotoRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            resources.ApplyResources(this.btnPhotoRemove, "btnPhotoRemove");
            this.btnPhotoRemove.ForeColor = System.Drawing.Color.White;
            this.btnPhotoRemove.Name = "btnPhotoRemove";
            this.btnPhotoRemove.UseVisualStyleBackColor = false;
            this.btnPhotoRemove.Click += new System.EventHandler(this.btnPhotoRemove_Click);
            // 
            // panelPhotoRequiredOptional
            // 
            resources.ApplyResources(this.panelPhotoRequiredOptional, "panelPhotoRequiredOptional");
            this.panelPhotoRequiredOptional.BackColor = System.Drawing.Color.Khaki;
            this.panelPhotoRequiredOptional.Name = "panelPhotoRequiredOptional";
            this.panelPhotoRequiredOptional.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPhotoRequiredOptional_Paint);
            // 
            // pnlBirthDate
            // 
            resources.ApplyResources(this.pnlBirthDate, "pnlBirthDate");
            this.pnlBirthDate.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlBirthDate.Name = "pnlBirthDate";
            this.pnlBirthDate.TabStop = true;
            // 
            // birthdayInput
            // 
            this.birthdayInput.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.birthdayInput, "birthdayInput");
            this.birthdayInput.Name = "birthdayInput";
            this.birthdayInput.Valid = true;
            this.birthdayInput.Value = new System.DateTime(2011, 4, 9, 0, 0, 0, 0);
            // 
            // pnlEmail
            // 
            resources.ApplyResources(this.pnlEmail, "pnlEmail");
            this.pnlEmail.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.TabStop = true;
            // 
            // pnlPhone
            // 
            resources.ApplyResources(this.pnlPhone, "pnlPhone");
            this.pnlPhone.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlPhone.Name = "pnlPhone";
            this.pnlPhone.TabStop = true;
            // 
            // pnlSalutation
            // 
            resources.ApplyResources(this.pnlSalutation, "pnlSalutation");
            this.pnlSalutation.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlSalutation.Name = "pnlSalutation";
            this.pnlSalutation.TabStop = true;
            // 
            // lblAbbreviation
            // 
            resources.ApplyResources(this.lblAbbreviation, "lblAbbreviation");
            this.lblAbbreviation.Name = "lblAbbreviation";
            // 
            // lblBirthDate
            // 
            resources.ApplyResources(this.lblBirthDate, "lblBirthDate");
            this.lblBirthDate.Name = "lblBirthDate";
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // lblFirstName
            // 
            resources.ApplyResources(this.lblFirstName, "lblFirstName");
            this.lblFirstName.Name = "lblFirstName";
            // 
            // lblLastName
            // 
            resources.ApplyResources(this.lblLastName, "lblLastName");
            this.lblLastName.Name = "lblLastName";
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // lblGender
            // 
            resources.ApplyResources(this.lblGender, "lblGender");
            this.lblGender.Name = "lblGender";
            // 
            // panelContact
            // 
            this.panelContact.Controls.Add(this.panelBottom);
            this.panelContact.Controls.Add(this.panelMiddle);
            this.panelContact.Controls.Add(this.panelTop);
            resources.ApplyResources(this.panelContact, "panelContact");
            this.panelContact.Name = "panelContact";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.birthdayInput);
            this.panelBottom.Controls.Add(this.cbxGender);
            this.panelBottom.Controls.Add(this.lblBirthDate);
            this.panelBottom.Controls.Add(this.lblGender);
            this.panelBottom.Controls.Add(this.lblEmail);
            this.panelBottom.Controls.Add(this.lblPhone);
            this.panelBottom.Controls.Add(this.tbxPhone);
            this.panelBottom.Controls.Add(this.tbxEmail);
            this.panelBottom.Controls.Add(this.pnlEmail);
            this.panelBottom.Controls.Add(this.pnlPhone);
            this.panelBottom.Controls.Add(this.pnlBirthDate);
            this.panelBottom.Controls.Add(this.pnlGender);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // pnlGender
            // 
            resources.ApplyResources(this.pnlGender, "pnlGender");
            this.pnlGender.BackColor = System.Drawing.Color.FromArgb(252, 195, 0);
            this.pnlGender.Name = "pnlGender";
            this.pnlGender.TabStop = true;
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.lblLastName);
            this.panelMiddle.Controls.Add(this.pnlFirstName);
            this.panelMiddle.Controls.Add(this.lblFirstName);
            this.panelMiddle.Controls.Add(this.pnlLastName);
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblAbbreviation);
            this.panelTop.Controls.Add(this.tbxAbbreviation);
            this.panelTop.Controls.Add(this.lblSalutation);
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.tbxSalutation);
            this.panelTop.Controls.Add(this.tbxTitle);
            this.panelTop.Controls.Add(this.pnlSalutation);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panelPhoto
            // 
            this.panelPhoto.Controls.Add(this.btnPhotoCapture);
            this.panelPhoto.Controls.Add(this.btnPhotoUpload);
            this.panelPhoto.Controls.Add(this.pbxPhoto);
            this.panelPhoto.Controls.Add(this.btnPhotoRemove);
            this.panelPhoto.Controls.Add(this.pnlPhotoUpload);
            this.panelPhoto.Controls.Add(this.panelPhotoRequiredOptional);
            resources.ApplyResources(this.panelPhoto, "panelPhoto");
            this.panelPhoto.Name = "panelPhoto";
            // 
            // B2CContactCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelContact);
            this.Controls.Add(this.panelPhoto);
            this.Name = "B2CContactCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.B2CContactBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPhoto)).EndInit();
            this.pnlFirstName.ResumeLayout(false);
            this.pnlFirstName.PerformLayout();
            this.pnlLastName.ResumeLayout(false);
            this.pnlLastName.PerformLayout();
            this.panelContact.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelMiddle.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelPhoto.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Enums

        /// <summary>
        /// The first member is explicitly 0, so a default PhotoChangeState is Unchanged.
        /// </summary>
        public enum PhotoChangeState : int
        {
            Unchanged = 0,
            /// <summary>
            /// Set by the upload and capture handlers whenever a dialog returns an image.
            /// </summary>
            Changed,
            /// <summary>
            /// Set by the remove handler whenever a contact is assigned, whether or not a photo was
            /// held.
            /// </summary>
            Deleted
        }

        #endregion
    }
}
