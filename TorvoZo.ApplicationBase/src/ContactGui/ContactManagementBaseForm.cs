/*
 * Lets the user find, pick, create, edit, delete and print B2C contacts in a modal dialog. Two
 * search paths fill the same binding source that feeds the grid: a full-text search that runs
 * against the contact search service 500 ms after typing stops, and a detail search that sends the
 * shared filter criteria to the sales service manager and collects the results in pages. Static
 * state outlives each form instance, so a reopened form can show the last results and reselect the
 * last row: the search criteria, the list of recently retrieved contacts, the last selected index
 * and the flag telling which search produced the list. The public constructor must be used at run
 * time, because every handler depends on the manager, settings and header it stores, and the Load
 * handler then restores the selection or starts a new contact. Editing goes through a nested
 * B2CContactForm, after which the list is re-sorted and rebuilt; printing copies the current
 * contact into fields that the page handler reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.Properties;

using TorvoZo.Oss.Common;
using TorvoZo.Common.Trace;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Common.Identifications;
using System.Drawing.Printing;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>Form for editing contact data in combination with applications for consumer products</summary>
    public class ContactManagementBaseForm : Form
    {
        #region properties

        /// <summary>
        /// Shared by every instance of the form. The filter control edits this object in place, the
        /// constructor refills its contact type ids, and the reset paths clear it. ApplyFilter
        /// copies its fields into a fresh criteria object, so the wildcard suffixes added there
        /// never appear in this object.
        /// </summary>
        protected static ContactSearchCriteria _b2CSearchCriteria = new ContactSearchCriteria(new ContactPagingRequestData(ContactGuiHelper.ContactSearchCriteriaInitialBlockSize));

        /// <summary>
        /// Static list of the contacts last shown, in grid order. Both search paths and
        /// EditB2CContact rebuild it, and the constructor copies it back into the grid when
        /// remembered contacts are requested. Because it matches the grid order, recentlySetIndex
        /// can be used as a position in the binding source.
        /// </summary>
        private static List<Contact> recentlyRetrievedContacts = new List<Contact>();
        /// <summary>
        /// Grid row of the last selection, kept across form instances; -1 means none. The selection
        /// handler writes it only after Load has finished, and Load restores it as the binding
        /// position.
        /// </summary>
        private static int recentlySetIndex = -1;

        /// <summary>
        /// Row index of the first selected grid row, written by the SelectionChanged handler and
        /// exposed through IDXB2C; it stays -1 until a row is selected.
        /// </summary>
        private int _idxB2C = -1;

        /// <summary>
        /// In this class this field and the next two are only handed on to B2CContactForm when a
        /// contact is edited.
        /// </summary>
        protected PhotoRequiredType _photoRequired;

        protected List<ETicketDefinitionFieldType> _eTicketDefinitions;

        protected bool _isMobileFlowTicket;
        /// <summary>
        /// Supplies the caption, the product name and the sequence numbers shown in the header. The
        /// constructor reads FormCaption from it right away, so it must not be null.
        /// </summary>
        private ContactFormHeader _contactFormHeader;
        protected SalesServiceManager _salesServiceManager;
        /// <summary>
        /// Its CreateNewContactByDefault value decides at start-up whether Load opens a new contact
        /// at once, and the checkbox handler writes that value back and saves the settings.
        /// </summary>
        private ClientSettings _clientSettings;

        /// <summary>
        /// True when the grid was filled by the full-text search, false after a detail search that
        /// returned at least one contact. When it is true, editing and printing reload the full
        /// contact by id, because full-text results carry only the few fields copied in
        /// GetFullTextSearchContacts.
        /// </summary>
        protected static bool contactsFoundByFullTextSearch = true;

        private bool _inProduction; // indicates that this form is currently used by the production application

        // indicates that a new B2C contact will be created by default when someone presses the
        // 'OK' button (in produciton mode)
        private bool _createNewContactByDefault;

        // indicates whether the recentlySetIndex should be kept inside the selection handler of the grid
        private bool updateRecentlySetIndex;

        /// <summary>
        /// Set when remembered contacts were put into the grid, either by the constructor or after
        /// an edit. Load keeps the OK button enabled only if this is true, and the reset handler
        /// clears it.
        /// </summary>
        private bool recentlyRetrievedContactsShown;        
        /// <summary>
        /// In this class these two values are only handed on to B2CContactForm.
        /// </summary>
        protected Product _product;
        protected Category _consumerCategory;

        /// <summary>ContactTypeData for B2C contact</summary>
        protected ContactTypeData _b2CContactTypeData;
        /// <summary>
        /// Each entry's Id becomes a contact type filter, both in the constructor and in
        /// ApplyFilter. The constructor iterates this list, so it must not be null.
        /// </summary>
        protected List<ContactTypeData> _b2CContactTypesData;

        /// <summary>Index for one B2C row in a grid</summary>
        public int IDXB2C { get { return _idxB2C; } }
        /// <summary>
        /// Gives RetrieveContactImage and derived forms access to the header, for example to use
        /// its caption in message boxes.
        /// </summary>
        protected ContactFormHeader ContactFormHeaderX { get { return _contactFormHeader; } }


        /// <summary>
        /// Debounce timer for the full-text box: each keystroke restarts it, and only a 500 ms
        /// pause triggers a query.
        /// </summary>
        private Timer _fullTextSearchTimer;

        /// <summary>
        /// The page handler gets only the print event arguments, so PrintContact stores the contact
        /// and its photo here before printing starts. The photo may stay null, and the page is then
        /// printed without an image.
        /// </summary>
        private Contact _printContact;
        private Photo _printContactPhoto;

        #endregion properties

        #region Controls

        private System.ComponentModel.IContainer components;
        private SdButton btnResetFilter;
        private SdButton btnEditContact;
        private SdButton btnDeleteContact;
        private SdButton btnNewContact;
        private SdButton btnEditSearchCriteria;
        private SdButton btnFetchContacts;
        /// <summary>
        /// Holds the contacts currently listed. Its Current item is the contact that edit, delete,
        /// print and double-click act on.
        /// </summary>
        protected B2CBindingSource b2CContactListBindingSource;
        private B2CContactFilterCtrl b2CContactFilterCtrl1;
        private CheckBox checkBoxCreateNewContactByDefault;
        /// <summary>
        /// Read-only and single-select with full-row selection. Its columns are bound by property
        /// name to LastName, FirstName, City and ZipCode instead of being generated.
        /// </summary>
        private DataGridView b2CContactDataGridView;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn CityB2C;
        private DataGridViewTextBoxColumn ZipCodeB2C;
        private TabControl tabControlContactSearch;
        private TabPage tabPageFullTextSearch;
        private Panel panel1;
        private TabPage tabPageDetailSearch;
        private Label labelContactFullTextSearch;
        private Label labelFullTextSearchInstruction;
        private FilterTextBox tbxFullTextSearch;
        private SdButton btnPrintContact;
        private Panel panelUserControl;
        private SdButton buttonOK;
        private SdButton buttonCancel;
        private FlowLayoutPanel buttonsRightflowLayoutPanel;
        private Label labelHeader;
        private TableLayoutPanel tableLayoutPanelSearchText;

        #endregion Controls

        #region Initialization

        /// <summary>Constructor for GUI builder</summary>
        protected ContactManagementBaseForm()
        {
            // Must run first, because the handlers attached below and in the other constructor
            // refer to controls it creates.
            InitializeComponent();
            // Mono's grid adds a bound row without RowsAdded and binds again (at handle creation) with RowsRemoved alone,
            // so the OK button follows the row count on the binding's own events as well.
            b2CContactListBindingSource.ListChanged += (sender, e) => buttonOK.Enabled = b2CContactDataGridView.RowCount != 0;
            b2CContactDataGridView.DataBindingComplete += (sender, e) => buttonOK.Enabled = b2CContactDataGridView.RowCount != 0;

            // Makes the detail filter control fill its tab page.
            b2CContactFilterCtrl1.Dock = DockStyle.Fill;
            // Pressing Enter in the filter control starts the same detail search as the search
            // button.
            this.b2CContactFilterCtrl1.OnEnterButtonPressed += new EventHandler<EventArgs>(this.b2CContactFilterCtrl1_EnterButtonPressed);
        }

        /// <summary>Constructor</summary>
        /// <param name="contactFormHeader"></param>
        /// <param name="manager">A SalesServiceManager instance.</param>
        /// <param name="clientSettings">Application settings for client</param>
        /// <param name="photoRequired"></param>
        /// <param name="eTicketDefinitions"></param>
        /// <param name="isMobileFlowTicket"></param>
        /// <param name="showRecentlyRetrievedContacts"></param>
        /// <param name="product"></param>
        /// <param name="consumerCategory"></param>
        /// <param name="inProduction">indicates that the form will be used in the production application</param>
        /// <param name="b2CContactTypeData">contactTypeData for B2C contact allowing all fields of a contact to be altered</param>
        /// <param name="b2CContactTypesData">contactTypeData for B2C contact way</param>
        public ContactManagementBaseForm(ContactFormHeader contactFormHeader,
                                         SalesServiceManager manager,
                                         ClientSettings clientSettings,
                                         PhotoRequiredType photoRequired,
                                         List<ETicketDefinitionFieldType> eTicketDefinitions,
                                         bool isMobileFlowTicket,
                                         bool showRecentlyRetrievedContacts,
                                         Product product,
                                         Category consumerCategory,
                                         bool inProduction,
                                         ContactTypeData b2CContactTypeData,
                                         List<ContactTypeData> b2CContactTypesData)
                                         : this()
        {
            // Only these three arguments are checked. contactFormHeader and b2CContactTypesData
            // are also dereferenced in this constructor, so callers must pass them non-null.
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }

            if (clientSettings == null)
            {
                throw new ArgumentNullException("clientSettings");
            }

            if (b2CContactTypeData == null)
            {
                throw new ArgumentNullException("b2CContactTypeData");
            }

            // Read once here; Load uses this copy together with _inProduction to decide whether to
            // open a new contact at once.
            _createNewContactByDefault = clientSettings.CreateNewContactByDefault;
            _b2CContactTypeData = b2CContactTypeData;
            _b2CContactTypesData = b2CContactTypesData;
            
            // Initialize search criteria. Note that retrival of contacts will fail 
            // without a contact type id
            _b2CSearchCriteria.ContactTypeIds.Clear();

            // One id is added per configured B2C type. An empty list leaves ContactTypeIds empty,
            // which the comment above says makes retrieval fail.
            foreach (ContactTypeData contactTypeData in _b2CContactTypesData)
            {
                _b2CSearchCriteria.ContactTypeIds.Add(contactTypeData.Id);
            }

            _contactFormHeader = contactFormHeader;
            _salesServiceManager = manager;
            _clientSettings = clientSettings;

            _product = product;
            _consumerCategory = consumerCategory;
            _inProduction = inProduction;

            // Hands the shared criteria object to the filter control, so values the user enters
            // there end up in _b2CSearchCriteria once EndCurrentEdit runs.
            b2CContactFilterCtrl1.SearchCriteria = _b2CSearchCriteria;


            // Example: a header caption "Sales" gives the window title "Sales  -  " followed by
            // the ContactSearch resource text.
            this.Text = _contactFormHeader.FormCaption + "  -  " + Resources.ContactSearch;
            
            

            // Only refreshes the header label, which needs _contactFormHeader, so it has to come
            // after that field is set.
            ActivateContactTypeFilter();

            _photoRequired = photoRequired;
            _eTicketDefinitions = eTicketDefinitions;
            _isMobileFlowTicket = isMobileFlowTicket;

            // Refills the grid from the static list. The first-item block runs at most once and
            // only when the list has entries. With an empty list the shown flag stays false, so
            // Load later disables OK.
            if (showRecentlyRetrievedContacts)
            {
                bool first = false;
                foreach (Contact contact in recentlyRetrievedContacts)
                {
                    if (first == false)
                    {
                        recentlyRetrievedContactsShown = true;

                        ActivateContactTypeFilter();

                        first = true;
                    }

                    b2CContactListBindingSource.Add(contact);
                }

                // Sets OK directly instead of waiting for the row events, because the rows come
                // from the remembered list.
                buttonOK.Enabled = recentlyRetrievedContacts.Count > 0;
            }

            // A true value fires CheckedChanged, which writes the same value back to
            // _clientSettings and saves it. That works only because _clientSettings was assigned
            // above.
            checkBoxCreateNewContactByDefault.Checked = _createNewContactByDefault;

            // The default-new-contact choice matters only in production mode, so the checkbox is
            // hidden otherwise.
            checkBoxCreateNewContactByDefault.Visible = _inProduction;

            if (!_inProduction)
            {
                // move bottom edge of the grid down since obviously one row is
                // hidden and a partially visible row at the bottom would look odd
                b2CContactDataGridView.Height += checkBoxCreateNewContactByDefault.Height +
                                            checkBoxCreateNewContactByDefault.Margin.Top +
                                                checkBoxCreateNewContactByDefault.Margin.Bottom;
            }

            // The timer must exist before TextChanged is attached, because the handler stops and
            // starts it.
            InitFullTextSearchTimer();

            tbxFullTextSearch.TextChanged += new EventHandler(tbxFullTextSearch_TextChanged);
        }

        /// <summary>
        /// Restarting on every change gives one query per pause. For example, typing "Mey" quickly
        /// and then waiting queries once, about 500 ms after the last key.
        /// </summary>
        private void tbxFullTextSearch_TextChanged(object sender, EventArgs e)
        {
            _fullTextSearchTimer.Stop();

            _fullTextSearchTimer.Start();
        }

        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the tick handler can update the
        /// grid directly.
        /// </summary>
        private void InitFullTextSearchTimer()
        {
            _fullTextSearchTimer = new Timer();
            _fullTextSearchTimer.Interval = 500; // ms
            _fullTextSearchTimer.Tick += new EventHandler(fullTextSearchTimer_Tick);
        }

        /// <summary>
        /// Stopped first so that one pause produces one query instead of one every 500 ms.
        /// </summary>
        private void fullTextSearchTimer_Tick(object sender, EventArgs e)
        {
            _fullTextSearchTimer.Stop();

            GetFullTextSearchContacts();
        }

        /// <summary>
        /// Fewer than three characters clear the grid without a query. That branch leaves the
        /// static recently retrieved list and the index unchanged.
        /// </summary>
        private void GetFullTextSearchContacts()
        {
            string searchString = tbxFullTextSearch.Text;

            if (searchString.Length < 3)
            {
                b2CContactListBindingSource.Clear();
                return;
            }

            Cursor = Cursors.WaitCursor;

            // URL and credentials come from the contact search service descriptor in the manager's
            // configuration.
            Uri uri = _salesServiceManager.Config.ContactSearchServiceDescriptor.Url;
            string clientName = _salesServiceManager.Config.ContactSearchServiceDescriptor.Authentication.ClientName;
            string userName = _salesServiceManager.Config.ContactSearchServiceDescriptor.Authentication.UserName;
            string password = _salesServiceManager.Config.ContactSearchServiceDescriptor.Authentication.Password;

            List<ContactSearchInfo> contactSearchInfos = ContactSearch.GetContacts(uri, clientName, userName, password, searchString);            

            // clear binding list before adding new contacts
            b2CContactListBindingSource.Clear();
            // Clears the static list and the remembered index, so that together with the loop
            // below they match the new result rows.
            ResetRecentlyRetrievedContacts();

            foreach (ContactSearchInfo contactSearchInfo in contactSearchInfos)
            {
                // Only the first address of a search result is used. It becomes an Address with
                // Guid.Empty as its id, plus the city, zip and address text.
                List<TorvoZo.Oss.Common.Address> addresses = new List<TorvoZo.Oss.Common.Address>();

                if (contactSearchInfo.ContactDataAddress.Count > 0)
                {
                    addresses.Add(new TorvoZo.Oss.Common.Address(Guid.Empty,
                                                                contactSearchInfo.ContactDataAddress[0].City,
                                                                contactSearchInfo.ContactDataAddress[0].Zip,
                                                                contactSearchInfo.ContactDataAddress[0].Address));
                }

                // Only the exact strings "Male" and "Female" are mapped; any other value,
                // including null, gives GenderType.None.
                TorvoZo.Oss.Common.GenderType? gender = TorvoZo.Oss.Common.GenderType.None;
                if (contactSearchInfo.Gender == "Male")
                {
                    gender = TorvoZo.Oss.Common.GenderType.Male;
                }
                else if (contactSearchInfo.Gender == "Female")
                {
                    gender = TorvoZo.Oss.Common.GenderType.Female;
                }

                // DateTime.TryParse uses the current culture. A missing or unreadable birthdate
                // leaves birthDate null instead of failing.
                DateTime birthDateParsingResult;
                Date? birthDate;
                birthDate = null;

                if (DateTime.TryParse(contactSearchInfo.Birthdate, out birthDateParsingResult))
                {
                    birthDate = new Date(birthDateParsingResult);
                }
                
                // Results without an Id are skipped. A non-empty Id has to be a GUID string,
                // because the Guid constructor throws FormatException otherwise and that is not
                // caught here.
                if (contactSearchInfo != null && contactSearchInfo.Id != null)
                {
                    // Every full-text hit gets the single B2C contact type id of this form,
                    // whatever type it has on the server.
                    Contact contactData = new Contact(_b2CContactTypeData.Id)
                    {
                        Id = new Guid(contactSearchInfo.Id),
                        FirstName = contactSearchInfo.FirstName,
                        LastName = contactSearchInfo.LastName,
                        Salutation = contactSearchInfo.Salutation,
                        Gender = gender,
                        BirthDate= birthDate,
                        Abbreviation= contactSearchInfo.Abbreviation
                    };

                    foreach (TorvoZo.Oss.Common.Address address in addresses)
                    {
                        contactData.Addresses.Add(address);
                    }
                    b2CContactListBindingSource.Add(contactData);

                    // Kept in step with the grid so a later form instance can show the same rows.
                    recentlyRetrievedContacts.Add(contactData);

                    // Set only when at least one contact was added; with no hits the flag keeps
                    // its previous value.
                    contactsFoundByFullTextSearch = true;
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Public and static so callers outside the form can forget the remembered results. Inside
        /// the form it runs before each list rebuild so list and index start empty.
        /// </summary>
        public static void ResetRecentlyRetrievedContacts()
        {
            recentlyRetrievedContacts.Clear();
            recentlySetIndex = -1;
        }

        /// <summary>Updates the display of the current contact filter</summary>
        protected void ActivateContactTypeFilter()
        {
            UpdateFilterDisplay();
        }

        /// <summary>Create printable string of a contact filter</summary>
        /// <param name="b2CSearchCriteria">ContactSearchCriteria B2C</param>
        private String CreateContactFilterDisplayString(ContactSearchCriteria b2CSearchCriteria)
        {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(b2CSearchCriteria.LastName))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(Resources.ContactFilterTag_B2CLastName);
                sb.Append("=");
                sb.Append(b2CSearchCriteria.LastName);
            }

            if (!string.IsNullOrEmpty(b2CSearchCriteria.FirstName))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(Resources.ContactFilterTag_B2CFirstName);
                sb.Append("=");
                sb.Append(b2CSearchCriteria.FirstName);
            }

            if (!string.IsNullOrEmpty(b2CSearchCriteria.AddressZipCode))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(Resources.ContactFilterTag_AddressZipCode);
                sb.Append("=");
                sb.Append(b2CSearchCriteria.AddressZipCode);
            }

            if (!string.IsNullOrEmpty(b2CSearchCriteria.AddressCity))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(Resources.ContactFilterTag_AddressCity);
                sb.Append("=");
                sb.Append(b2CSearchCriteria.AddressCity);
            }

            if (!string.IsNullOrEmpty(b2CSearchCriteria.Email))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(Resources.ContactFilterTag_Email);
                sb.Append("=");
                sb.Append(b2CSearchCriteria.Email);
            }

            if (sb.Length == 0)
            {
                sb.Append(Resources.ContactFilterTag_NoFilter);
            }

            return sb.ToString();         
        }

        /// <summary>
        /// Builds the header as the B2C contacts text, then " - " and the product name if there is
        /// one, then " (n/m)" only when both numbers are set. Example: sequence 2 of total 5
        /// appends " (2/5)".
        /// </summary>
        protected void UpdateFilterDisplay()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Resources.ContactManagementForm_B2CContacts);

            // add information about which product we are currently handling
            string composedProducName = _contactFormHeader.GetComposedProductName;
            if (!string.IsNullOrEmpty(composedProducName))
            {
                sb.Append(" - ");
                sb.Append(composedProducName);
            }

            if (_contactFormHeader.SequenceNumber != null)
            {
                if (_contactFormHeader.TotalNumber != null)
                {
                    sb.Append(" (");
                    sb.Append(_contactFormHeader.SequenceNumber);
                    sb.Append("/");
                    sb.Append(_contactFormHeader.TotalNumber);
                    sb.Append(")");
                }
            }

            labelHeader.Text = sb.ToString();
        }

        /// <summary>Activate new filter criteria</summary>
        /// <param name="criteria">Filter criteria to be activated.</param>
        protected void ApplyFilter(ContactSearchCriteria criteria)
        {
            // When the user has already agreed to search without a filter, this flag suppresses
            // the later warning about a large result. Email is not part of the emptiness check, so
            // an email-only filter still triggers the question.
            bool retrievingWithAllFilterEntriesEmpty = false;
            if (string.IsNullOrEmpty(criteria.LastName) &&
                string.IsNullOrEmpty(criteria.FirstName) &&
                string.IsNullOrEmpty(criteria.AddressZipCode) &&
                string.IsNullOrEmpty(criteria.AddressCity))
            {
                // Ask
                if (StandardMessageBox.Show(this, Resources.NoFilterSet, _contactFormHeader.FormCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                retrievingWithAllFilterEntriesEmpty = true;
            }
            
            // Init search criteria from current filter settings
            ContactSearchCriteria b2CSearchCriteria = new ContactSearchCriteria(criteria.PagingData);

            // Type ids come from the list of B2C types, as in the constructor.
            if (_b2CContactTypeData != null)
            {
                foreach (ContactTypeData contactTypeData in _b2CContactTypesData)
                {
                    b2CSearchCriteria.ContactTypeIds.Add(contactTypeData.Id);
                }
            }

            b2CSearchCriteria.FirstName = criteria.FirstName;
            b2CSearchCriteria.LastName = criteria.LastName;
            b2CSearchCriteria.AddressCity = criteria.AddressCity;
            b2CSearchCriteria.AddressZipCode = criteria.AddressZipCode;
            b2CSearchCriteria.Email = criteria.Email;

            // set a wildcard char, because three or more three characters will be retrieved
            if (b2CSearchCriteria.LastName != null && b2CSearchCriteria.LastName.Length > 0 && b2CSearchCriteria.LastName.Substring(b2CSearchCriteria.LastName.Length - 1, 1) != "*")
            {
                b2CSearchCriteria.LastName = b2CSearchCriteria.LastName + "*";
            }
            if (b2CSearchCriteria.FirstName != null && b2CSearchCriteria.FirstName.Length > 0 && b2CSearchCriteria.FirstName.Substring(b2CSearchCriteria.FirstName.Length - 1, 1) != "*")
            {
                b2CSearchCriteria.FirstName = b2CSearchCriteria.FirstName + "*";
            }

            try
            {
                // Retrieve filtered contacts (if too many contacts retrieved
                // this will throw a SalesServiceManagerException with error code 10001)
                using (new DialogWrapper(new StandardMessageBoxForm(this, Resources.ContactManagementForm_RetrievingContacts, _contactFormHeader.FormCaption, StandardMessageDlgButtons.None, MessageBoxIcon.Information), this))
                {
                    // The first request always starts at entry 0 with the initial block size. Its
                    // reported total decides whether more blocks are fetched and whether the user
                    // is stopped or warned.
                    b2CSearchCriteria.PagingData.StartIndex = 0;
                    b2CSearchCriteria.PagingData.BlockSize = ContactGuiHelper.ContactSearchCriteriaInitialBlockSize;
                    GetContactsResultData _contacts_ = _salesServiceManager.GetContacts(b2CSearchCriteria);

                    // Too many hits end the search before the grid is touched, so the previous
                    // results stay visible.
                    if (_contacts_.PagingInfo.TotalNumberOfEntries > ContactGuiHelper.MaxNumberOfContacts)
                    {
                        // a search yielding too many results will take so long that a time out has to be expected!
                        // do not allow such a search!
                        StringBuilder mb = new StringBuilder();
                        mb.Append(Resources.ContactManagementForm_MaximumContactsExceeded);

                        mb.Append("\r\n"); mb.Append("\r\n");

                        mb.Append(Resources.ContactManagementForm_ShrinkByFilter);
                        StandardMessageBox.Show(mb.ToString(), _contactFormHeader.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Between the warning threshold and the maximum the user decides; answering No
                    // leaves the grid unchanged.
                    if (_contacts_.PagingInfo.TotalNumberOfEntries > ContactGuiHelper.NumberOfContactsForWarning && !retrievingWithAllFilterEntriesEmpty)
                    {
                        // warn user, that searching this filter may take some time
                        StringBuilder mb = new StringBuilder();
                        mb.Append(String.Format(Resources.ContactManagementForm_HugeNumberOfContacts, _contacts_.PagingInfo.TotalNumberOfEntries.ToString()));

                        mb.Append("\r\n"); mb.Append("\r\n");

                        mb.Append(Resources.ContactManagementForm_AskForRetrievingContacts);

                        if (StandardMessageBox.Show(mb.ToString(), _contactFormHeader.FormCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }                    
                    
                    // contacts is set straight to the first result's list, so the AddRange calls
                    // below extend that same list.
                    List<Contact> contacts = new List<Contact>();
                    contacts = _contacts_.Contacts;

                    // Further blocks of 50 are fetched while the start index stays below both the
                    // maximum and the total. Example: 20 of 130 entries in the first block leads
                    // to requests at 20, 70 and 120, and the loop stops at 170. The index grows by
                    // 50 whatever a block actually returned.
                    if (_contacts_.PagingInfo.TotalNumberOfEntries > _contacts_.PagingInfo.BlockSize)
                    {
                        int startIndex = contacts.Count;
                        b2CSearchCriteria.PagingData.BlockSize = 50;

                        while (startIndex < ContactGuiHelper.MaxNumberOfContacts &&
                                startIndex < _contacts_.PagingInfo.TotalNumberOfEntries)
                        {
                            b2CSearchCriteria.PagingData.StartIndex = startIndex;
                            try
                            {
                                _contacts_ = _salesServiceManager.GetContacts(b2CSearchCriteria);

                                contacts.AddRange(_contacts_.Contacts);
                            }
                            catch (Exception ex)
                            {
                                // A failing block ends paging and keeps what was already fetched,
                                // so the user sees a partial list instead of an error.
                                Trace.WriteException("Error retrieving all contacts!", ex, "Cashdesk", "OPOS");
                                break; // give up trying to retrieve all contacts and display only those retrieved
                            }

                            startIndex += 50;
                        }
                    }

                    // retrieving contacts was successfull. Render results in grid
                    b2CContactListBindingSource.Clear();


                    // Rebuilds the static list in the same sorted order as the grid, so row
                    // indexes and the remembered index stay comparable.
                    List<Contact> sortedContacts = SortContacts(contacts);
                    ResetRecentlyRetrievedContacts();
                    foreach (Contact contactData in sortedContacts)
                    {
                        recentlyRetrievedContacts.Add(contactData);
                        b2CContactListBindingSource.Add(contactData);

                        // Set inside the loop, so an empty result leaves the flag as it was.
                        contactsFoundByFullTextSearch = false;
                    }
                }
            }
            catch (SalesServiceManagerException exc)
            {
                StringBuilder mb = new StringBuilder();
                if (exc.ErrorCode == SalesServiceErrorCode.DTA_TooManyRowsFound)
                {
                    mb.Append(Resources.ContactManagementForm_MaximumContactsExceeded);


                    mb.Append("\r\n");
                    mb.Append("\r\n");

                    mb.Append(Resources.ContactManagementForm_ShrinkByFilter);
                }
                else
                {
                    mb.Append(Resources.ContactManagementForm_ErrorRetrievingContacts);

                    mb.Append("\r\n");
                    mb.Append(exc.Message);

                    mb.Append("\r\n");

                    mb.Append(Resources.ContactManagementForm_ChangeSearchCritera);
                }
                StandardMessageBox.Show(mb.ToString(), _contactFormHeader.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                // Unexpected failures are traced and only a generic message is shown to the user.
                Trace.WriteException("Error retrieving contacts!", e, "Cashdesk", "OPOS");

                StringBuilder mb = new StringBuilder();
                mb.Append(Resources.ContactManagementForm_ErrorRetrievingContacts);

                mb.Append("\r\n");

                mb.Append(Resources.ContactManagementForm_ChangeSearchCritera);
                StandardMessageBox.Show(mb.ToString(), _contactFormHeader.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns null for a null id. If loading fails it shows a warning and still returns null,
        /// so callers go on without a photo.
        /// </summary>
        private Photo RetrieveContactImage(Guid? contactId)
        {
            Photo image = null;

            if (contactId != null)
            {
                try
                {
                    image = _salesServiceManager.GetContactImage((Guid)contactId);
                }
                catch
                {
                    StandardMessageBox.Show(Resources.GetContactImage_Failed_Message + " " + Resources.PhotoRequiredDlg_Message, 
                                            ContactFormHeaderX.FormCaption,
                                            MessageBoxButtons.OK, 
                                            MessageBoxIcon.Warning, 
                                            Resources.PhotoRequiredDlg_Header);
                }
            }
            return image;
        }

        /// <summary>
        /// Shows the given name as the question text with the DeleteContact header; only Yes
        /// returns true.
        /// </summary>
        private bool isDeleteContactConfirmation(string name)
        {

            // Show confirmation message to avoid undesired contact data deletion
            if (StandardMessageBox.Show(name, Resources.OposCashDesk, MessageBoxButtons.YesNo, MessageBoxIcon.Question, Resources.DeleteContact) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Button Eventhandlers

        /// <summary>Handles 'Delete contact' button pressed</summary>
        /// <param name="args"></param>
        private void btnDeleteContact_Click(object sender, EventArgs args)
        {
            try
            {
                Contact b2CContact = b2CContactListBindingSource.Current as Contact;
                if (b2CContact != null)
                {
                    // Example: "Meyer , Anna".
                    string contactLabel = b2CContact.LastName+ " , "+ b2CContact.FirstName;
                    if (isDeleteContactConfirmation(contactLabel))
                    {
                        _salesServiceManager.DeleteContact(b2CContact);
                        b2CContactListBindingSource.Remove(b2CContact);
                        recentlyRetrievedContacts.Remove(b2CContact);
                    }
                }
            }
            catch (Exception e)
            {
                StandardMessageBox.Show(e.Message, _contactFormHeader.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Edit B2C contact in contact edit form B2C</summary>
        /// <param name="b2cContact">ContactData B2C</param>
        /// <exception cref="ArgumentNullException"><paramref name="b2cContact"/> is <see langword="null"/>.</exception> 
        private DialogResult EditB2CContact(Contact b2cContact, bool showAllFields)
        {
            if (b2cContact == null)
            {
                throw new ArgumentNullException("b2cContact");
            }

            // Full-text hits are only partial copies, so the complete contact is loaded first; a
            // failed reload returns Cancel without any message.
            if (contactsFoundByFullTextSearch)
            {
                if (b2cContact.Id != Guid.Empty) // don't try to retrieve the contact when it has been newly created instead of retrieved from the server
                {
                    try
                    {
                        b2cContact = _salesServiceManager.GetContact(b2cContact.Id);
                    }
                    catch
                    {
                        return DialogResult.Cancel;
                    }
                }
            }

            // Fetched before the dialog opens; a missing photo is passed on as null.
            Photo image = RetrieveContactImage(b2cContact.Id);

            B2CContactForm contactForm = new B2CContactForm(_contactFormHeader,
                                                            _salesServiceManager,
                                                            _clientSettings,
                                                            b2cContact,
                                                            image,
                                                            _photoRequired,
                                                            _eTicketDefinitions,
                                                            _isMobileFlowTicket,
                                                            null,
                                                            _product,
                                                            _consumerCategory,
                                                            showAllFields);

            // Modal; the form is disposed as soon as it closes, because only its result is needed.
            DialogResult result = contactForm.ShowDialog();
            contactForm.Dispose();

            // Check if any filter criteria needs to be reset
            if (result == DialogResult.OK)
            {
                if (b2cContact.BirthDate != null)
                {
                    // Truncate the time part from the birth date because of possibly 
                    // different time zones between client and server (available in 
                    // Date type which only consists of a date but not of a time!).
                    b2cContact.BirthDate = new Date(new DateTime(((Date)b2cContact.BirthDate).Year,
                                                                 ((Date)b2cContact.BirthDate).Month,
                                                                 ((Date)b2cContact.BirthDate).Day));
                }
                // A changed contact that no longer fits the shared criteria resets them, so the
                // header does not describe a filter the list no longer follows. Example: the
                // filter LastName "Mey" and a contact renamed to "Schmid" lead to a reset.
                if (!ContactMatchesFilterCriteria(b2cContact, _b2CSearchCriteria))
                {
                    _b2CSearchCriteria.Reset();
                    UpdateFilterDisplay();
                }
                // A contact created through New is not in the list yet, so it is added before
                // sorting.
                if (!b2CContactListBindingSource.Contains(b2cContact))
                {
                    b2CContactListBindingSource.Add(b2cContact);
                }

                List<Contact> sortedContacts = SortContactsAfterEditContactB2C(b2CContactListBindingSource);

                // The static list is rebuilt from the sorted copy. The first-item block runs once
                // to mark the list as shown and refresh the header.
                ResetRecentlyRetrievedContacts();

                bool first = false;
                foreach (Contact contactData in sortedContacts)
                {
                    if (first == false)
                    {
                        recentlyRetrievedContactsShown = true;

                        ActivateContactTypeFilter();

                        first = true;
                    }

                    recentlyRetrievedContacts.Add(contactData);
                }

                // Binding is suspended while the list is rebuilt, so the grid does not react to
                // each clear and add.
                b2CContactListBindingSource.SuspendBinding();
                b2CContactListBindingSource.Clear();
                foreach (Contact contactData in sortedContacts)
                {
                    b2CContactListBindingSource.Add(contactData);
                }
                b2CContactListBindingSource.ResumeBinding();

                // Moves the selection to the edited contact in its new sorted place.
                b2CContactListBindingSource.Position = b2CContactListBindingSource.IndexOf(b2cContact);
                b2CContactListBindingSource.ResetCurrentItem();

                if (_inProduction)
                {
                    // simulate that OK button was pressed since forms are used in
                    // production that way
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            return result;
        }

        /// <summary>Handles 'Edit contact' button pressed</summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void btnEditContact_Click(object sender, EventArgs args)
        {
            try
            {
                Contact b2CContact = b2CContactListBindingSource.Current as Contact;
                if (b2CContact != null)
                {
                    EditB2CContact(b2CContact, false);
                }
            }
            catch (Exception e)
            {
                StandardMessageBox.Show(e.Message, _contactFormHeader.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Starts a new contact prefilled from the shared criteria with wildcards removed. A zip or
        /// city value also switches the dialog to all fields. Example: LastName "Mey*" and City
        /// "Bern" give LastName "Mey", a first address with City "Bern", and all fields shown.
        /// </summary>
        private void btnNewContact_Click(object sender, EventArgs e)
        {
            try
            {
                bool showAllFields = false;

                // Use B2C contact data type
                Contact b2cContact = new Contact(_b2CContactTypeData.Id);

                // Remove wild card characters 
                string filterValue = RemoveWildCardChars(_b2CSearchCriteria.LastName);
                if (!string.IsNullOrEmpty(filterValue))
                {
                    b2cContact.LastName = filterValue;
                }
                filterValue = RemoveWildCardChars(_b2CSearchCriteria.FirstName);
                if (!string.IsNullOrEmpty(filterValue))
                {
                    b2cContact.FirstName = filterValue;
                }
                filterValue = RemoveWildCardChars(_b2CSearchCriteria.AddressZipCode);
                if (!string.IsNullOrEmpty(filterValue))
                {
                    // Zip and city share one first address, created by whichever of the two is set
                    // first.
                    if (b2cContact.Addresses.Count == 0)
                    {
                        b2cContact.Addresses.Add(new Address());
                    }
                    b2cContact.Addresses[0].ZipCode = filterValue;
                    showAllFields = true;
                }
                filterValue = RemoveWildCardChars(_b2CSearchCriteria.AddressCity);
                if (!string.IsNullOrEmpty(filterValue))
                {
                    if (b2cContact.Addresses.Count == 0)
                    {
                        b2cContact.Addresses.Add(new Address());
                    }
                    b2cContact.Addresses[0].City = filterValue;
                    showAllFields = true;
                }

                // create new contact and show it in edit mode
                EditB2CContact(b2cContact, showAllFields);
            }
            catch (Exception exc)
            {
                StandardMessageBox.Show(exc.Message, _contactFormHeader.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Remove wild card characters that are treated specifically</summary>
        private static String RemoveWildCardChars(String text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            else
            {
                char[] wildCards = new char[] { '*', '%' };
                StringBuilder result = new StringBuilder();

                // Copy all characters execpt wildcards
                foreach (string ch in text.Split(wildCards))
                {
                    result.Append(ch);
                }
                return result.ToString();
            }
        }

        private void btnStartSearch_Click(object sender, EventArgs e)
        {
            StartContactSearch();
        }

        /// <summary>
        /// EndCurrentEdit pushes pending input from the filter control into the shared criteria
        /// before they are applied.
        /// </summary>
        private void StartContactSearch()
        {
            b2CContactFilterCtrl1.EndCurrentEdit();

            SuspendLayout();
            ApplyFilter(_b2CSearchCriteria);
            ResumeLayout();
        }

        private void b2CContactFilterCtrl1_EnterButtonPressed(object sender, EventArgs e)
        {
            StartContactSearch();
        }

        /// <summary>
        /// Static reset for callers outside the form: it clears the shared criteria and the
        /// remembered list but leaves recentlySetIndex unchanged.
        /// </summary>
        public static void ResetFilter()
        {
              _b2CSearchCriteria.Reset();
              recentlyRetrievedContacts.Clear();
        }

        /// <summary>
        /// Clears the criteria, the grid and the remembered list together, so the next form
        /// instance also starts empty.
        /// </summary>
        private void ButtonResetFilter_Click(object sender, EventArgs e)
        {
            SuspendLayout();
            
            _b2CSearchCriteria.Reset();

            b2CContactListBindingSource.Clear();            
            // Gives the control the same, now reset, criteria object again.
            b2CContactFilterCtrl1.SearchCriteria = _b2CSearchCriteria;
                        
            ContactManagementBaseForm.ResetRecentlyRetrievedContacts();
            UpdateFilterDisplay();

            //comply with find button to start search at first search column
            Application.DoEvents();

            ResumeLayout();

            // Cleared last, so a later Load disables OK unless contacts are shown again.
            recentlyRetrievedContactsShown = false;
        }
        #endregion

        #region Filtering

        /// <summary>
        /// Checks a contact against the criteria held locally, not on the server. With no name, zip
        /// or city it matches. Names get '*' appended, so they act as prefixes; city and zip must
        /// match the first address as given; a contact without an address fails any city or zip
        /// filter. Example: LastName "mey" becomes "mey*" and matches "Meyer".
        /// </summary>
        private bool ContactMatchesFilterCriteria(Contact contact,
                                                  ContactSearchCriteria searchCriteria)
        {
            if (contact == null)
            {
                throw new ArgumentNullException("contact");
            }
            if (searchCriteria == null)
            {
                throw new ArgumentNullException("searchCriteria");
            }

            if (string.IsNullOrEmpty(searchCriteria.LastName) &&
                string.IsNullOrEmpty(searchCriteria.FirstName) &&
                string.IsNullOrEmpty(searchCriteria.AddressZipCode) &&
                string.IsNullOrEmpty(searchCriteria.AddressCity))
            {
                return true;
            }

            // Check filter criteria that are given
            if (searchCriteria.LastName != null &&
                !CheckContactDetail(contact.LastName, searchCriteria.LastName + "*"))
            {
                return false;
            }
            if (searchCriteria.FirstName != null &&
                !CheckContactDetail(contact.FirstName, searchCriteria.FirstName + "*"))
            {
                return false;
            }
            if (searchCriteria.AddressCity != null)
            {
                if (contact.Addresses.Count > 0)
                {
                    if (!CheckContactDetail(contact.Addresses[0].City, searchCriteria.AddressCity))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            if (searchCriteria.AddressZipCode != null)
            {
                if (contact.Addresses.Count > 0)
                {
                    if (!CheckContactDetail(contact.Addresses[0].ZipCode, searchCriteria.AddressZipCode))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An empty contact value never matches. Both sides are lower-cased, so case is ignored,
        /// and '%' in the filter is turned into '?' before the Wildcard match.
        /// </summary>
        private static bool CheckContactDetail(string contactData,
                                               string filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            if (string.IsNullOrEmpty(contactData))
            {
                return false;
            }

            Wildcard wildcard = new Wildcard(filter.Replace('%', '?').ToLower());

            return wildcard.IsMatch(contactData.ToLower());
        }

        #endregion
        
        #region Events

        /// <summary>Selects double clicked row's contact and closes dialog</summary>
        /// <param name="args"></param>
        private void b2CContactDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs args)
        {
            Contact contact = b2CContactListBindingSource.Current as Contact;
            
            if (contact != null)
            {
                if (_inProduction)
                {
                    // simulate that OK button was pressed since forms are used in
                    // production that way
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    EditB2CContact(contact, false);
                }
            }
        }

        /// <summary>
        /// Same steps as StartContactSearch, for the fetch button.
        /// </summary>
        private void btnFetchContacts_Click(object sender, EventArgs e)
        {
            b2CContactFilterCtrl1.EndCurrentEdit();

            SuspendLayout();
            ApplyFilter(_b2CSearchCriteria);
            ResumeLayout();
        }

        #endregion


        /// <summary>
        /// MultiSelect is off, so at most one row is selected; the loop takes that row and stops.
        /// The remembered index changes only after Load, so setup and restore do not overwrite it.
        /// </summary>
        private void b2CContactDataGridView_SelectionChanged(object sender, EventArgs e)
        {
           foreach (DataGridViewRow row in b2CContactDataGridView.SelectedRows)
            {
                _idxB2C = row.Index;

                if (updateRecentlySetIndex)
                {
                    recentlySetIndex = row.Index;
                }

                break;
            }
        }

        /// <summary>
        /// Together with the removal handler and the binding events, this keeps OK enabled exactly
        /// while the grid has rows.
        /// </summary>
        void b2CContactDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (b2CContactDataGridView.RowCount != 0)
            {
                buttonOK.Enabled = true;
            }	
        }

        private void b2CContactDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (b2CContactDataGridView.RowCount == 0)
            {
                buttonOK.Enabled = false;
            }	
        }

        /// <summary>
        /// Runs once when the form is shown. It disables OK unless remembered contacts are listed
        /// and switches to the full-text tab. It then either opens a new contact at once, in
        /// production with create-by-default set, or restores the last selected row. After that it
        /// lets selections update the remembered index.
        /// </summary>
        private void ContactManagementBaseForm_Load(object sender, EventArgs e)
        {
            if (!recentlyRetrievedContactsShown)
            {
                buttonOK.Enabled = false;
            }

            MaximizeBox = false;

            // Full-text search is always the first tab shown, whatever tab was active before.
            ActivateFullTextSearch();

            if (_createNewContactByDefault &&
                _inProduction)
            {
                // if e.g. a new sales experience is started in the production application  
                // immediately start editing a new B2C contact (without requesting a search first!)
                Contact b2CContact = new Contact(_b2CContactTypeData.Id);

                EditB2CContact(b2CContact, false);
            }
            else
            {
                // keep current contact selected (after a form is closed and 
                // then reopened it will hold the information that a contact was 
                // editted or selected last and that index is remembered
                // and can be set now)
                try
                {
                    if (recentlySetIndex != -1)
                    {
                        b2CContactListBindingSource.Position = recentlySetIndex;
                    }
                }
                catch
                {
                    // seems to be a problem with recently retrieved contacts
                    // don't any other contacts initially!? Forget about remembering
                    // which contact was selected last!
                    recentlySetIndex = -1;
                }
            }

            // Enabled only now, so selection events raised while the form is filled and restored
            // leave recentlySetIndex alone.
            updateRecentlySetIndex = true;
        }

        /// <summary>
        /// DoEvents lets the tab switch complete before focus moves to the text box. The
        /// detail-only buttons are disabled because they act on the filter control.
        /// </summary>
        private void ActivateFullTextSearch() {
            tabControlContactSearch.SelectedTab = tabPageFullTextSearch;
            Application.DoEvents();
            this.tbxFullTextSearch.Focus();
            this.tbxFullTextSearch.SelectAll();
            btnFetchContacts.Enabled = false;
            btnResetFilter.Enabled = false;
            btnEditSearchCriteria.Enabled = false;
        }

        /// <summary>
        /// The counterpart for the detail tab: it focuses the filter control and enables fetch,
        /// reset and search.
        /// </summary>
        private void ActivateDetailSearch() {
            tabControlContactSearch.SelectedTab = tabPageDetailSearch;
            Application.DoEvents();
            b2CContactFilterCtrl1.SetInitialFocus();
            btnFetchContacts.Enabled = true;
            btnResetFilter.Enabled = true;
            btnEditSearchCriteria.Enabled = true;
        }

        /// <summary>
        /// Every toggle is saved straight away, so the choice persists without pressing OK.
        /// </summary>
        private void checkBoxCreateNewContactByDefault_CheckedChanged(object sender, EventArgs e)
        {
            _clientSettings.CreateNewContactByDefault =
                checkBoxCreateNewContactByDefault.Checked;

            _clientSettings.Save();
        }

        /// <summary>
        /// Index 1 is the detail page, the second page added in InitializeComponent; any other
        /// index counts as full-text.
        /// </summary>
        private void tabControlContactSearch_SelectedIndexChanged(object sender, EventArgs e) {
            if (tabControlContactSearch.SelectedIndex == 1) {
                ActivateDetailSearch();
            } else {
                ActivateFullTextSearch();
            }
        }

        /// <summary>
        /// The button always prints through the preview dialog.
        /// </summary>
        private void btnPrintContact_Click(object sender, EventArgs e)
        {
            try
            {
                Contact contact = b2CContactListBindingSource.Current as Contact;
                if (contact != null)
                    PrintContact(true);
            }
            catch (Exception ex)
            {
                StandardMessageBox.Show(ex.Message, _contactFormHeader.FormCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the full contact for full-text hits and stores it with its photo in fields,
        /// because the page handler cannot receive them as arguments. A failed reload returns
        /// quietly. preview picks between a preview dialog and a printer dialog with zero margins.
        /// </summary>
        private void PrintContact(bool preview)
        {
            Contact contact = b2CContactListBindingSource.Current as Contact;

            if (contactsFoundByFullTextSearch)
            {
                if (contact.Id != Guid.Empty) // don't try to retrieve the contact when it has been newly created instead of retrieved from the server
                {
                    try
                    {
                        contact = _salesServiceManager.GetContact(contact.Id);
                    }
                    catch
                    {
                        return;
                    }
                }
            }


            if (contact == null)
                return;

            _printContact = contact;
            _printContactPhoto = RetrieveContactImage(contact.Id);

            if (preview)
            {

                // The preview window is sized to 660 by 1000 pixels and owned by this form; a
                // failure to copy the icon is ignored.
                PrintPreviewDialog dlg = new PrintPreviewDialog();
                dlg.Width = 660;
                dlg.Height = 1000;
                dlg.Owner = this;
                try
                {
                    dlg.Icon = this.Icon;
                }
                catch
                {
                }

                PrintDocument doc = new PrintDocument();
                doc.DocumentName = Resources.PrintContactHeader_ContactDataInfo;
                doc.PrintPage += new PrintPageEventHandler(PrintPage_HandlerContact);
                dlg.Document = doc;

                dlg.ShowDialog();
                // Removing a new delegate for the same method and target detaches the handler
                // added above, so the document keeps no reference to this form.
                doc.PrintPage -= new PrintPageEventHandler(PrintPage_HandlerContact);
            }
            else
            {

                PrintDialog d = new PrintDialog();
                if (d.ShowDialog() == DialogResult.OK)
                {
                    PrinterSettings ppSettings = d.PrinterSettings;
                    // Margins are set to zero on the chosen printer's default page settings before
                    // printing.
                    ppSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                    PrintDocument doc = new PrintDocument();
                    doc.DocumentName = Resources.PrintContactHeader_ContactDataInfo;
                    doc.PrinterSettings = ppSettings;
                    doc.PrintPage += new PrintPageEventHandler(PrintPage_HandlerContact);
                    doc.Print();
                    doc.PrintPage -= new PrintPageEventHandler(PrintPage_HandlerContact);
                }
            } 
        }

        /// <summary>
        /// Draws one page: a centered title, label and value rows, the photo at the top right, then
        /// three consent lines. The labels are resource strings used as dictionary keys, so two
        /// labels with the same text would make Add throw ArgumentException.
        /// </summary>
        private void PrintPage_HandlerContact(object sender, PrintPageEventArgs e)
        {
            int areaWidth = (int)e.PageSettings.PrintableArea.Width;

            Dictionary<string, string> content = new Dictionary<string, string>();
            content.Add(Resources.PrintContact_Abbreviation, _printContact.Abbreviation);
            content.Add(Resources.PrintContact_Salutation, _printContact.Salutation);
            content.Add(Resources.PrintContact_Title, _printContact.Title);
            content.Add(Resources.PrintContact_LastName, _printContact.LastName);
            content.Add(Resources.PrintContact_FirstName, _printContact.FirstName);
            if (_printContact.BirthDate != null)
                content.Add(Resources.PrintContact_BirthDate, ((Date)_printContact.BirthDate).ToString());
            else
                content.Add(Resources.PrintContact_BirthDate, "");

            content.Add(Resources.PrintContact_Phone, _printContact.Phone);
            content.Add(Resources.PrintContact_Email, _printContact.Email);
            if (_printContact.Gender == GenderType.Male)
                content.Add(Resources.PrintContact_Gender, Resources.PrintContact_Male);
            else if (_printContact.Gender == GenderType.Female)
                content.Add(Resources.PrintContact_Gender, Resources.PrintContact_Female);
            else
                content.Add(Resources.PrintContact_Gender, "");

            if (_printContact.Addresses.Count > 0)
            {
                content.Add(Resources.PrintContact_Address1stLine, _printContact.Addresses[0].Address1stLine);
                content.Add(Resources.PrintContact_Address2ndLine, _printContact.Addresses[0].Address2ndLine);
                content.Add(Resources.PrintContact_Address3rdLine, _printContact.Addresses[0].Address3rdLine);
                content.Add(Resources.PrintContact_Address4thLine, _printContact.Addresses[0].Address4thLine);
                content.Add(Resources.PrintContact_ZipCode, _printContact.Addresses[0].ZipCode);
                content.Add(Resources.PrintContact_City, _printContact.Addresses[0].City);
                content.Add(Resources.PrintContact_Region, _printContact.Addresses[0].RegionName);
                if (_printContact.Addresses[0].CountryCode != null)
                    content.Add(Resources.PrintContact_Country, (string)CountryCodeEnumConverter.Instance.ConvertTo(_printContact.Addresses[0].CountryCode.Value, typeof(string)));               
                else
                    content.Add(Resources.PrintContact_Country, "");
            }

            string head = Resources.PrintContactHeader_ContactDataInfo;
            Font headFont = new Font("Arial", 16);
            Font contentFont = new Font("Arial", 12);
            Brush containerBrush = Brushes.Black;
            int yOffset = 50;
            int xLeft = 50;
            SizeF size = e.Graphics.MeasureString(head, headFont);
            // Centers the title between 50-unit side margins. Example: a printable width of 827
            // and a title 300 wide give x = 50 + (827 - 100 - 300) / 2 = 263.
            Point headPoint = new Point(xLeft + (areaWidth - 2 * xLeft - (int)size.Width) / 2, yOffset);
            e.Graphics.DrawString(head, headFont, containerBrush, headPoint);

            SizeF contentLetterSize = e.Graphics.MeasureString("A", contentFont);
            int keyMax = 0;
            foreach (string key in content.Keys)
            {
                SizeF keySize = e.Graphics.MeasureString(key, contentFont);
                if ((int)keySize.Width > keyMax)
                    keyMax = (int)keySize.Width;
            }
            // Rows start three title heights below the top offset of 50.
            int yPos = yOffset + (int)size.Height * 3;

            // The photo is scaled so its longer side is 150. Example: 300×200 gives factor 0.5, so
            // 150×100; 200×400 gives factor 0.375, so 75×150. It is drawn right-aligned inside the
            // 50-unit margin at the first row's height.
            if (_printContactPhoto != null)
            {
                double maxWidth = 150;
                
                double width = 150;
                double height = 150;
                if (_printContactPhoto.Width > _printContactPhoto.Height)
                {
                    double factor = maxWidth / _printContactPhoto.Width;
                    height = _printContactPhoto.Height * factor;
                }
                else
                {
                    double factor = maxWidth / _printContactPhoto.Height;
                    width = _printContactPhoto.Width * factor;
                }

                e.Graphics.DrawImage(_printContactPhoto.Image, areaWidth - (xLeft + (int)width), yPos, (int)width, (int)height);
            }

            foreach(string key in content.Keys)
            {
                e.Graphics.DrawString(key, contentFont, containerBrush, new Point(xLeft, yPos));
                e.Graphics.DrawString(content[key], contentFont, containerBrush, new Point(xLeft + keyMax + 20, yPos));
                // Each row moves down by the height of a letter plus 10.
                yPos += (int)contentLetterSize.Height + 10;
            }

            string acceptPersonalDataUsage = Resources.PrintContact_No;
            string acceptMailing = Resources.PrintContact_No;
            string acceptSubmission = Resources.PrintContact_No;

            // The consent values are nullable: only true prints Yes, while false or null prints
            // No.
            if (_printContact.AcceptPersonalDataUsage == true)
                acceptPersonalDataUsage = Resources.PrintContact_Yes;

            if (_printContact.AcceptsMailing == true)
                acceptMailing = Resources.PrintContact_Yes;

            if (_printContact.AcceptsSubmissionOfPersonalDataForThirdParties == true)
                acceptSubmission = Resources.PrintContact_Yes;

            // This extra step leaves one empty row between the data rows and the consent lines.
            yPos += (int)contentLetterSize.Height + 10;
            e.Graphics.DrawString(Resources.PrintContact_AcceptsUsageOfPersonalData + " " + acceptPersonalDataUsage, contentFont, containerBrush, new Point(xLeft, yPos));

            yPos += (int)contentLetterSize.Height + 10;
            e.Graphics.DrawString(Resources.PrintContact_AcceptsMailing + " " + acceptMailing, contentFont, containerBrush, new Point(xLeft, yPos));

            yPos += (int)contentLetterSize.Height + 10;
            e.Graphics.DrawString(Resources.PrintContact_AcceptsSubmissionOfPersonalData + " " + acceptSubmission, contentFont, containerBrush, new Point(xLeft, yPos));

            // The contact always fits on a single page.
            e.HasMorePages = false;
        }

        #region overrides
        /// <summary>Close form when ENTER is pressed (as doing the same with lost focus)</summary>
        /// <param name="e">KeyEvent</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Enter before its controls. Enter closes with OK
            // only while OK is enabled, that is while rows are listed; the base handler still
            // runs.
            if (e.KeyCode == Keys.Enter)
            {
                if (buttonOK.Enabled)
                {
                    e.Handled = true;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created binding source.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion overrides

        #region Sorting and searching

        /// <summary>
        /// Copies the binding source items into a list and sorts the copy; the binding source
        /// itself is not reordered.
        /// </summary>
        private List<Contact> SortContactsAfterEditContactB2C(BindingSource b2CContactListBindingSourceX)
        {
            List<Contact> tempList = new List<Contact>();

            foreach (Contact c in b2CContactListBindingSourceX)
            {
                tempList.Add(c);
            }
            return SortContacts(tempList);
        }

        /// <summary>
        /// Adds the given contact to a copy of the listed items, then sorts.
        /// </summary>
        private List<Contact> SortContactsAfterNewContact(BindingSource b2CContactListBindingSourceX, Contact b2CContact)
        {
            List<Contact> tempList = new List<Contact>();

            foreach (Contact c in b2CContactListBindingSourceX)
            {
                tempList.Add(c);
            }
            tempList.Add(b2CContact);

            return SortContacts(tempList);
        }

        /// <summary>
        /// Drops null entries, so the sort comparer never receives null contacts.
        /// </summary>
        private List<Contact> ExtractAllB2CContacts(List<Contact> contacts)
        {
            List<Contact> tempList = new List<Contact>();
            foreach (Contact contactData in contacts)
            {
                if (contactData != null)
                {
                    tempList.Add(contactData);
                }
            }
            return tempList;
        }

        /// <summary>
        /// Returns a new sorted list and leaves the input list unchanged. List.Sort is not stable,
        /// so contacts with equal names may swap places.
        /// </summary>
        protected List<Contact> SortContacts(List<Contact> contacts)
        {
            List<Contact> sortedList = new List<Contact>();

            // First sort B2C contacts according to last name
            List<Contact> tempListOfB2CContacts = ExtractAllB2CContacts(contacts);
            tempListOfB2CContacts.Sort(SortB2CContactByLastName);
            foreach (Contact contactData in tempListOfB2CContacts)
            {
                sortedList.Add(contactData);
            }

            return sortedList;
        }

        /// <summary>
        /// Orders by last name, then by first name, using string.CompareTo, which compares with the
        /// current culture.
        /// </summary>
        private int SortB2CContactByLastName(Contact c1, Contact c2)
        {
            int result = c1.LastName.CompareTo(c2.LastName);

            if (result == 0)
            {
                // Same last name, compare first names
                return c1.FirstName.CompareTo(c2.FirstName);
            }
            else
            {
                return result;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout. Texts and positions come from the form's resources. OK and
        /// Cancel carry DialogResult values and serve as the Accept and Cancel buttons, and
        /// KeyPreview lets OnKeyDown see Enter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblFullTextSearch;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactManagementBaseForm));
            this.b2CContactListBindingSource = new B2CBindingSource(this.components);
            this.btnPrintContact = new SdButton();
            this.btnResetFilter = new SdButton();
            this.btnFetchContacts = new SdButton();
            this.btnEditContact = new SdButton();
            this.btnDeleteContact = new SdButton();
            this.btnNewContact = new SdButton();
            this.btnEditSearchCriteria = new SdButton();
            this.checkBoxCreateNewContactByDefault = new System.Windows.Forms.CheckBox();
            this.b2CContactFilterCtrl1 = new B2CContactFilterCtrl();
            this.b2CContactDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CityB2C = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ZipCodeB2C = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlContactSearch = new System.Windows.Forms.TabControl();
            this.tabPageFullTextSearch = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanelSearchText = new System.Windows.Forms.TableLayoutPanel();
            this.tbxFullTextSearch = new FilterTextBox();
            this.labelContactFullTextSearch = new System.Windows.Forms.Label();
            this.labelFullTextSearchInstruction = new System.Windows.Forms.Label();
            this.tabPageDetailSearch = new System.Windows.Forms.TabPage();
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new SdButton();
            this.buttonOK = new SdButton();
            lblFullTextSearch = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.b2CContactListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2CContactDataGridView)).BeginInit();
            this.tabControlContactSearch.SuspendLayout();
            this.tabPageFullTextSearch.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanelSearchText.SuspendLayout();
            this.tabPageDetailSearch.SuspendLayout();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFullTextSearch
            // 
            resources.ApplyResources(lblFullTextSearch, "lblFullTextSearch");
            lblFullTextSearch.Name = "lblFullTextSearch";
            // 
            // b2CContactListBindingSource
            // 
            this.b2CContactListBindingSource.DataSource = typeof(Contact);
            // 
            // btnPrintContact
            // 
            resources.ApplyResources(this.btnPrintContact, "btnPrintContact");
            this.btnPrintContact.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnPrintContact.CausesValidation = false;
            this.btnPrintContact.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPrintContact.FlatAppearance.BorderSize = 0;
            this.btnPrintContact.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnPrintContact.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnPrintContact.ForeColor = System.Drawing.Color.White;
            this.btnPrintContact.Name = "btnPrintContact";
            this.btnPrintContact.UseVisualStyleBackColor = false;
            this.btnPrintContact.Click += new System.EventHandler(this.btnPrintContact_Click);
            // 
            // btnResetFilter
            // 
            resources.ApplyResources(this.btnResetFilter, "btnResetFilter");
            this.btnResetFilter.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnResetFilter.CausesValidation = false;
            this.btnResetFilter.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnResetFilter.FlatAppearance.BorderSize = 0;
            this.btnResetFilter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnResetFilter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnResetFilter.ForeColor = System.Drawing.Color.White;
            this.btnResetFilter.Name = "btnResetFilter";
            this.btnResetFilter.UseVisualStyleBackColor = false;
            this.btnResetFilter.Click += new System.EventHandler(this.ButtonResetFilter_Click);
            // 
            // btnFetchContacts
            // 
            resources.ApplyResources(this.btnFetchContacts, "btnFetchContacts");
            this.btnFetchContacts.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnFetchContacts.CausesValidation = false;
            this.btnFetchContacts.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnFetchContacts.FlatAppearance.BorderSize = 0;
            this.btnFetchContacts.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnFetchContacts.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnFetchContacts.ForeColor = System.Drawing.Color.White;
            this.btnFetchContacts.Name = "btnFetchContacts";
            this.btnFetchContacts.UseVisualStyleBackColor = false;
            this.btnFetchContacts.Click += new System.EventHandler(this.btnFetchContacts_Click);
            // 
            // btnEditContact
            // 
            resources.ApplyResources(this.btnEditContact, "btnEditContact");
            this.btnEditContact.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnEditContact.CausesValidation = false;
            this.btnEditContact.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnEditContact.FlatAppearance.BorderSize = 0;
            this.btnEditContact.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnEditContact.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnEditContact.ForeColor = System.Drawing.Color.White;
            this.btnEditContact.Name = "btnEditContact";
            this.btnEditContact.UseVisualStyleBackColor = false;
            this.btnEditContact.Click += new System.EventHandler(this.btnEditContact_Click);
            // 
            // btnDeleteContact
            // 
            resources.ApplyResources(this.btnDeleteContact, "btnDeleteContact");
            this.btnDeleteContact.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnDeleteContact.CausesValidation = false;
            this.btnDeleteContact.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDeleteContact.FlatAppearance.BorderSize = 0;
            this.btnDeleteContact.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnDeleteContact.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnDeleteContact.ForeColor = System.Drawing.Color.White;
            this.btnDeleteContact.Name = "btnDeleteContact";
            this.btnDeleteContact.UseVisualStyleBackColor = false;
            this.btnDeleteContact.Click += new System.EventHandler(this.btnDeleteContact_Click);
            // 
            // btnNewContact
            // 
            resources.ApplyResources(this.btnNewContact, "btnNewContact");
            this.btnNewContact.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnNewContact.CausesValidation = false;
            this.btnNewContact.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNewContact.FlatAppearance.BorderSize = 0;
            this.btnNewContact.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnNewContact.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnNewContact.ForeColor = System.Drawing.Color.White;
            this.btnNewContact.Name = "btnNewContact";
            this.btnNewContact.UseVisualStyleBackColor = false;
            this.btnNewContact.Click += new System.EventHandler(this.btnNewContact_Click);
            // 
            // btnEditSearchCriteria
            // 
            resources.ApplyResources(this.btnEditSearchCriteria, "btnEditSearchCriteria");
            this.btnEditSearchCriteria.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.btnEditSearchCriteria.CausesValidation = false;
            this.btnEditSearchCriteria.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnEditSearchCriteria.FlatAppearance.BorderSize = 0;
            this.btnEditSearchCriteria.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.btnEditSearchCriteria.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.btnEditSearchCriteria.ForeColor = System.Drawing.Color.White;
            this.btnEditSearchCriteria.Name = "btnEditSearchCriteria";
            this.btnEditSearchCriteria.UseVisualStyleBackColor = false;
            this.btnEditSearchCriteria.Click += new System.EventHandler(this.btnStartSearch_Click);
            // 
            // checkBoxCreateNewContactByDefault
            // 
            resources.ApplyResources(this.checkBoxCreateNewContactByDefault, "checkBoxCreateNewContactByDefault");
            this.checkBoxCreateNewContactByDefault.Name = "checkBoxCreateNewContactByDefault";
            this.checkBoxCreateNewContactByDefault.UseVisualStyleBackColor = true;
            this.checkBoxCreateNewContactByDefault.CheckedChanged += new System.EventHandler(this.checkBoxCreateNewContactByDefault_CheckedChanged);
            // 
            // b2CContactFilterCtrl1
            // 
            resources.ApplyResources(this.b2CContactFilterCtrl1, "b2CContactFilterCtrl1");
            this.b2CContactFilterCtrl1.BackColor = System.Drawing.Color.FromArgb(227, 228, 229);
            this.b2CContactFilterCtrl1.Name = "b2CContactFilterCtrl1";
            this.b2CContactFilterCtrl1.SearchCriteria = null;
            // 
            // b2CContactDataGridView
            // 
            this.b2CContactDataGridView.AllowUserToAddRows = false;
            this.b2CContactDataGridView.AllowUserToDeleteRows = false;
            this.b2CContactDataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.b2CContactDataGridView, "b2CContactDataGridView");
            this.b2CContactDataGridView.AutoGenerateColumns = false;
            this.b2CContactDataGridView.CausesValidation = false;
            this.b2CContactDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.b2CContactDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn7,
            this.CityB2C,
            this.ZipCodeB2C});
            this.b2CContactDataGridView.DataSource = this.b2CContactListBindingSource;
            this.b2CContactDataGridView.MultiSelect = false;
            this.b2CContactDataGridView.Name = "b2CContactDataGridView";
            this.b2CContactDataGridView.ReadOnly = true;
            this.b2CContactDataGridView.RowHeadersVisible = false;
            this.b2CContactDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.b2CContactDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.b2CContactDataGridView.ShowCellErrors = false;
            this.b2CContactDataGridView.ShowCellToolTips = false;
            this.b2CContactDataGridView.ShowEditingIcon = false;
            this.b2CContactDataGridView.ShowRowErrors = false;
            this.b2CContactDataGridView.TabStop = false;
            this.b2CContactDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.b2CContactDataGridView_CellDoubleClick);
            this.b2CContactDataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.b2CContactDataGridView_RowsAdded);
            this.b2CContactDataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.b2CContactDataGridView_RowsRemoved);
            this.b2CContactDataGridView.SelectionChanged += new System.EventHandler(this.b2CContactDataGridView_SelectionChanged);
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn13.DataPropertyName = "LastName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn13, "dataGridViewTextBoxColumn13");
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn7.DataPropertyName = "FirstName";
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CityB2C
            // 
            this.CityB2C.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CityB2C.DataPropertyName = "City";
            resources.ApplyResources(this.CityB2C, "CityB2C");
            this.CityB2C.Name = "CityB2C";
            this.CityB2C.ReadOnly = true;
            this.CityB2C.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ZipCodeB2C
            // 
            this.ZipCodeB2C.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ZipCodeB2C.DataPropertyName = "ZipCode";
            resources.ApplyResources(this.ZipCodeB2C, "ZipCodeB2C");
            this.ZipCodeB2C.Name = "ZipCodeB2C";
            this.ZipCodeB2C.ReadOnly = true;
            this.ZipCodeB2C.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabControlContactSearch
            // 
            resources.ApplyResources(this.tabControlContactSearch, "tabControlContactSearch");
            this.tabControlContactSearch.Controls.Add(this.tabPageFullTextSearch);
            this.tabControlContactSearch.Controls.Add(this.tabPageDetailSearch);
            this.tabControlContactSearch.Name = "tabControlContactSearch";
            this.tabControlContactSearch.SelectedIndex = 0;
            this.tabControlContactSearch.SelectedIndexChanged += new System.EventHandler(this.tabControlContactSearch_SelectedIndexChanged);
            // 
            // tabPageFullTextSearch
            // 
            this.tabPageFullTextSearch.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPageFullTextSearch, "tabPageFullTextSearch");
            this.tabPageFullTextSearch.Name = "tabPageFullTextSearch";
            this.tabPageFullTextSearch.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(227, 228, 229);
            this.panel1.Controls.Add(this.tableLayoutPanelSearchText);
            this.panel1.Controls.Add(this.labelContactFullTextSearch);
            this.panel1.Controls.Add(this.labelFullTextSearchInstruction);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanelSearchText
            // 
            resources.ApplyResources(this.tableLayoutPanelSearchText, "tableLayoutPanelSearchText");
            this.tableLayoutPanelSearchText.Controls.Add(this.tbxFullTextSearch, 1, 0);
            this.tableLayoutPanelSearchText.Controls.Add(lblFullTextSearch, 0, 0);
            this.tableLayoutPanelSearchText.Name = "tableLayoutPanelSearchText";
            // 
            // tbxFullTextSearch
            // 
            resources.ApplyResources(this.tbxFullTextSearch, "tbxFullTextSearch");
            this.tbxFullTextSearch.Name = "tbxFullTextSearch";
            // 
            // labelContactFullTextSearch
            // 
            resources.ApplyResources(this.labelContactFullTextSearch, "labelContactFullTextSearch");
            this.labelContactFullTextSearch.ForeColor = System.Drawing.Color.Black;
            this.labelContactFullTextSearch.Name = "labelContactFullTextSearch";
            // 
            // labelFullTextSearchInstruction
            // 
            resources.ApplyResources(this.labelFullTextSearchInstruction, "labelFullTextSearchInstruction");
            this.labelFullTextSearchInstruction.Name = "labelFullTextSearchInstruction";
            // 
            // tabPageDetailSearch
            // 
            this.tabPageDetailSearch.Controls.Add(this.b2CContactFilterCtrl1);
            resources.ApplyResources(this.tabPageDetailSearch, "tabPageDetailSearch");
            this.tabPageDetailSearch.Name = "tabPageDetailSearch";
            this.tabPageDetailSearch.UseVisualStyleBackColor = true;
            // 
            // panelUserControl
            // 
            this.panelUserControl.BackColor = System.Drawing.Color.White;
            this.panelUserControl.Controls.Add(this.labelHeader);
            this.panelUserControl.Controls.Add(this.btnFetchContacts);
            this.panelUserControl.Controls.Add(this.btnPrintContact);
            this.panelUserControl.Controls.Add(this.tabControlContactSearch);
            this.panelUserControl.Controls.Add(this.btnResetFilter);
            this.panelUserControl.Controls.Add(this.btnDeleteContact);
            this.panelUserControl.Controls.Add(this.btnEditContact);
            this.panelUserControl.Controls.Add(this.b2CContactDataGridView);
            this.panelUserControl.Controls.Add(this.checkBoxCreateNewContactByDefault);
            this.panelUserControl.Controls.Add(this.btnNewContact);
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            this.panelUserControl.Controls.Add(this.btnEditSearchCriteria);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.Black;
            this.labelHeader.Name = "labelHeader";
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
            // ContactManagementBaseForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelUserControl);
            this.KeyPreview = true;
            this.Name = "ContactManagementBaseForm";
            this.Load += new System.EventHandler(this.ContactManagementBaseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.b2CContactListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b2CContactDataGridView)).EndInit();
            this.tabControlContactSearch.ResumeLayout(false);
            this.tabPageFullTextSearch.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanelSearchText.ResumeLayout(false);
            this.tableLayoutPanelSearchText.PerformLayout();
            this.tabPageDetailSearch.ResumeLayout(false);
            this.panelUserControl.ResumeLayout(false);
            this.panelUserControl.PerformLayout();
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
