/*
 * A WPF dialog for picking one contact from results fetched through a sales service manager. There
 * are two ways to search: a filter search run by the search button, and a full-text search run by
 * a 500 ms timer while the user types. Both searches store their result in _contacts and call
 * FillGrid, which builds one radio button and one label per contact. After the dialog closes with
 * OK, the caller reads the chosen contact through GetContactContract. Both search paths turn a
 * service failure into an empty list rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Contacts;
using System.Windows.Controls;
using System.Text;
using Forms = System.Windows.Forms;
using TorvoZo.Oss.Common;

namespace TorvoZo.OposWpfCustomControls
{
    public partial class ContactSelectionDlg : Window
    {
        /// <summary>
        /// Holds the current search result; null means nothing is shown, and FillGrid then leaves
        /// the grid empty.
        /// </summary>
        private List<Contact> _contacts;
        /// <summary>
        /// Caches contact type ids by key, so the service is queried once per key for the dialog's
        /// lifetime.
        /// </summary>
        private Dictionary<string, List<Guid>> _contactTypes = new Dictionary<string, List<Guid>>();
        /// <summary>
        /// Holds the radio buttons in the order FillGrid created them; each button's Tag carries
        /// its Contact.
        /// </summary>
        private List<RadioButton> _radioButtons = new List<RadioButton>();
        /// <summary>
        /// A contact with this id starts out checked whenever it appears in a result list.
        /// </summary>
        private Guid _currentContactId;
        private SalesServiceManager _salesServiceManager;
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that created it, so the full-text search
        /// runs on the UI thread and can touch controls directly.
        /// </summary>
        private Forms.Timer _fullTextSearchTimer;
        private bool _contactsFoundByFullTextSearch = false;

        /// <summary>
        /// These properties are public and the window is its own DataContext, so the window can
        /// bind its captions to these localized resource strings.
        /// </summary>
        public string ResStr_ButtonSearchTitle { get { return Properties.Resources.Common_ButtonSearch; } }
        public string ResStr_ContactSelection { get { return Properties.Resources.ContactDlg_ContactSelection; } }
        public string ResStr_SelectContact { get { return Properties.Resources.ContactDlg_SelectContact; } }
        public string ResStr_ButtonOk { get { return Properties.Resources.Common_ButtonOk; } }
        public string ResStr_ButtonCancel { get { return Properties.Resources.Common_ButtonCancel; } }

        public string ResStr_ContactFilter { get { return Properties.Resources.ContactDlg_ContactFilter; } }
        public string ResStr_SearchStringLabel { get { return Properties.Resources.ContactDlg_SearchStringLabel; } }
        public string ResStr_LastNameLabel { get { return Properties.Resources.ContactDlg_LastNameLabel; } }
        public string ResStr_FirstNameLabel { get { return Properties.Resources.ContactDlg_FirstNameLabel; } }
        public string ResStr_ZipLabel { get { return Properties.Resources.ContactDlg_ZipLabel; } }
        public string ResStr_CityLabel { get { return Properties.Resources.ContactDlg_CityLabel; } }
        public string ResStr_ButtonResetFilterTitle { get { return Properties.Resources.ContactDlg_ButtonResetFilterTitle; } }

        private ContactSelectionDlg()
        {
            // DataContext is set before InitializeComponent so the bindings to the ResStr_
            // properties resolve when the window markup is loaded.
            DataContext = this;
            InitializeComponent();
        }

        public ContactSelectionDlg(SalesServiceManager salesServiceManager, Guid currentContactId)
        {
            DataContext = this;

            _salesServiceManager = salesServiceManager;
            _currentContactId = currentContactId;

            InitializeComponent();

            // The search button stays disabled until contactFilter_TextChanged sees a usable last
            // name.
            buttonSearch.IsEnabled = false;

            InitFullTextSearchTimer();
        }

        /// <summary>
        /// The query always asks the service for B2C contact types, whatever the key. The key only
        /// chooses the cache entry that stores the ids.
        /// </summary>
        public List<Guid> GetContactTypeIds(String typeId)
        {
            if (!_contactTypes.ContainsKey(typeId))
            {
                var searchCriteria = new ContactTypeSearchCriteria()
                {
                    Type = TorvoZo.Oss.Common.ContactType.B2C
                };

                var contactTypeDatas = _salesServiceManager.GetContactTypes(searchCriteria);

                var ids = new List<Guid>();

                foreach (var contactType in contactTypeDatas)
                {
                    ids.Add(contactType.Id);
                }

                _contactTypes.Add(typeId, ids);
            }

            return _contactTypes[typeId];
        }

        private void FillGrid()
        {
            // Rebuilds the grid from scratch, so a result list that is empty or null leaves no
            // stale rows or radio buttons behind.
            grid.ColumnDefinitions.Clear();
            grid.RowDefinitions.Clear();
            grid.Children.Clear();
            _radioButtons.Clear();

            if (_contacts == null)
            {
                return;
            }

            // Column 0 is a fixed 30-pixel column for the radio buttons, and column 1 takes the
            // rest of the width for the labels.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            for (int i = 0; i < _contacts.Count; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            int gridRowIndex = 0;
            foreach (var contact in _contacts)
            {
                // The buttons are not given a GroupName, but they share the grid as their parent,
                // so WPF lets only one of them be checked at a time.
                var radioButton = new RadioButton();
                radioButton.Margin = new Thickness(2, 5, 2, 5);
                radioButton.Tag = contact;
                _radioButtons.Add(radioButton);

                if (_currentContactId == contact.Id)
                {
                    radioButton.IsChecked = true;
                }

                var label = new Label();

                // Builds "LastName FirstName (BirthDate) Address1stLine ZipCode City". Only the
                // first address is used, and empty address parts are left out together with their
                // separating space.
                var labelText = new StringBuilder();

                labelText.Append(contact.LastName);
                labelText.Append(" ");
                labelText.Append(contact.FirstName);

                if (contact.BirthDate != null)
                {
                    labelText.Append(" (");
                    labelText.Append(contact.BirthDate.Value.ToString());
                    labelText.Append(")");
                }

                if (contact.Addresses.Count > 0)
                {
                    if (!String.IsNullOrEmpty(contact.Addresses[0].Address1stLine))
                    {
                        labelText.Append(" ");
                        labelText.Append(contact.Addresses[0].Address1stLine);
                    }

                    if (!String.IsNullOrEmpty(contact.Addresses[0].ZipCode))
                    {
                        labelText.Append(" ");
                        labelText.Append(contact.Addresses[0].ZipCode);
                    }

                    if (!String.IsNullOrEmpty(contact.Addresses[0].City))
                    {
                        labelText.Append(" ");
                        labelText.Append(contact.Addresses[0].City);
                    }
                }

                label.Content = labelText.ToString();

                grid.Children.Add(radioButton);
                grid.Children.Add(label);

                Grid.SetColumn(radioButton, 0);
                Grid.SetRow(radioButton, gridRowIndex);

                Grid.SetColumn(label, 1);
                Grid.SetRow(label, gridRowIndex);

                ++gridRowIndex;
            }

        }

        /// <summary>
        /// Returns the Tag of the first checked button. It returns null when nothing is checked or
        /// after a search has cleared the grid.
        /// </summary>
        public Contact GetContactContract()
        {
            foreach (var radioButton in _radioButtons)
            {
                if (radioButton.IsChecked == true)
                {
                    var contact = radioButton.Tag as Contact;

                    if (contact != null)
                    {
                        return contact;
                    }
                }
            }

            return null;
        }

        void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void buttonSearch_Click(object sender, RoutedEventArgs e)
        {
            int _maxContactsInList = 100;
            // Clearing the full-text box fires its TextChanged handler. The text is then shorter
            // than 3 characters, so the handler returns without restarting the timer.
            tbxFullText.Text = string.Empty;

            try
            {
                var contactSearchCriteria = new TorvoZo.Oss.Contacts.ContactSearchCriteria(new ContactPagingRequestData(_maxContactsInList));

                foreach (var contactTypeId in GetContactTypeIds("B2C"))
                {
                    contactSearchCriteria.ContactTypeIds.Add(contactTypeId);
                }

                // Adding "*" turns the name fields into prefix matches. For example, "Mei" becomes
                // "Mei*".
                contactSearchCriteria.LastName = tbxLastName.Text + "*";
                contactSearchCriteria.FirstName = tbxFirstName.Text + "*";
                contactSearchCriteria.AddressZipCode = tbxZip.Text;
                contactSearchCriteria.AddressCity = tbxCity.Text;

                var contactsRead = _salesServiceManager.GetContacts(contactSearchCriteria);

                // When more than 100 contacts match, a warning asks the user to refine the search
                // and the list is cleared instead of showing a partial page.
                if (contactsRead.PagingInfo.TotalNumberOfEntries > 100)
                {
                    MessageBox.Show(String.Format(Properties.Resources.ContactDlg_RefineSearch, _maxContactsInList), Properties.Resources.Common_Error, MessageBoxButton.OK, MessageBoxImage.Warning);
                    _contacts = null;
                }
                else
                {
                    _contacts = contactsRead.Contacts.ToList();
                }
            }
            catch
            {
                _contacts = null;
            }

            FillGrid();
        }

        private void contactFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The wildcards are removed before the length is counted, so at least two real
            // characters are needed. For example, "M*" counts 1 and keeps the button disabled,
            // while "Me*" counts 2 and enables it.
            if (tbxLastName.Text.Replace("*", "").Replace("?", "").Length > 1)
            {
                buttonSearch.IsEnabled = true;
            }
            else
            {
                buttonSearch.IsEnabled = false;
            }
        }

        private void tbxFullText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text shorter than 3 characters does not restart the timer. A tick that is already
            // pending still fires, and GetFullTextSearchContacts then clears the list.
            if (tbxFullText.Text.Length < 3)
            {
                return;
            }

            // Stop followed by Start resets the countdown, so the search runs 500 ms after the
            // last qualifying keystroke rather than once per keystroke.
            _fullTextSearchTimer.Stop();
            _fullTextSearchTimer.Start();
        }

        private void InitFullTextSearchTimer()
        {
            _fullTextSearchTimer = new Forms.Timer();
            _fullTextSearchTimer.Interval = 500;
            _fullTextSearchTimer.Tick += fullTextSearchTimer_Tick;
        }

        private void fullTextSearchTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each debounce period leads to exactly one search.
            _fullTextSearchTimer.Stop();
            try
            {
                GetFullTextSearchContacts();
            }
            catch
            {
                // Any failure from the search service leaves an empty list instead of an error.
                _contacts = null;
                FillGrid();
            }
            finally
            {
                // Restores the cursor in every case, including when the search throws after the
                // wait cursor was set.
                this.Cursor = null;
            }
        }

        private void GetFullTextSearchContacts()
        {
            var searchString = tbxFullText.Text;

            // Checks the length again because the text may have shrunk since the timer was
            // started.
            if (searchString.Length < 3)
            {
                _contacts = null;
                FillGrid();
                return;
            }

            this.Cursor = System.Windows.Input.Cursors.Wait;

            var contactSearchServiceBaseUrl = _salesServiceManager.Config.ContactSearchServiceDescriptor.Url;
            var clientName = _salesServiceManager.Config.ContactSearchServiceDescriptor.Authentication.ClientName;
            var userName = _salesServiceManager.Config.ContactSearchServiceDescriptor.Authentication.UserName;
            var password = _salesServiceManager.Config.ContactSearchServiceDescriptor.Authentication.Password;

            // The full-text service is called with the address and credentials taken from the
            // sales service configuration.
            var contacts = ContactSearch.GetContacts(contactSearchServiceBaseUrl, clientName, userName, password, searchString);

            _contacts = new List<Contact>();

            foreach (var contact in contacts)
            {
                var addresses = new List<Address>();

                // Only the first address returned by the service is copied.
                if (contact.ContactDataAddress.Count > 0)
                {
                    addresses.Add(new Address(new Guid(), contact.ContactDataAddress[0].City, contact.ContactDataAddress[0].Zip, contact.ContactDataAddress[0].Address));
                }

                var gender = TorvoZo.Oss.Common.GenderType.None;

                // Only the exact strings "Male" and "Female" are mapped. Any other value,
                // including null, gives GenderType.None.
                if (contact.Gender == "Male")
                {
                    gender = TorvoZo.Oss.Common.GenderType.Male;
                }
                else if (contact.Gender == "Female")
                {
                    gender = TorvoZo.Oss.Common.GenderType.Female;
                }

                DateTime birthdate;
                TorvoZo.Oss.Common.Date? date = null;

                // A birthdate that cannot be parsed gives a null BirthDate, and FillGrid then
                // shows no date.
                if (DateTime.TryParse(contact.Birthdate, out birthdate))
                {
                    date = new TorvoZo.Oss.Common.Date(birthdate);
                }

                // Entries without an Id are skipped. A malformed Id makes the Guid constructor
                // throw, and fullTextSearchTimer_Tick then catches the error and clears the list.
                if (contact != null && contact.Id != null)
                {
                    // Each contact is typed with the first B2C contact type id, so at least one
                    // B2C type must exist, or the index throws.
                    var addedContact = new Contact(GetContactTypeIds("B2C")[0]);

                    addedContact.Id = new Guid(contact.Id);
                    addedContact.FirstName = contact.FirstName;
                    addedContact.LastName = contact.LastName;
                    addedContact.Salutation = contact.Salutation;
                    addedContact.Gender = gender;
                    addedContact.BirthDate = date;
                    addedContact.Abbreviation = contact.Abbreviation;

                    foreach (Address address in addresses)
                    {
                        addedContact.Addresses.Add(address);
                    }

                    _contacts.Add(addedContact);
                    _contactsFoundByFullTextSearch = true;
                }
            }

            FillGrid();

            this.Cursor = null;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stopping the timer keeps a pending tick from searching and filling the grid after
            // the window has closed.
            if (_fullTextSearchTimer != null)
            {
                _fullTextSearchTimer.Stop();
            }
        }

        private void buttonResetFilter_Click(object sender, RoutedEventArgs e)
        {
            // Each assignment fires the matching TextChanged handler. With empty text, the search
            // button is disabled and no full-text search is scheduled, but the grid keeps the
            // results it already shows.
            tbxFullText.Text = string.Empty;
            tbxLastName.Text = string.Empty;
            tbxFirstName.Text = string.Empty;
            tbxZip.Text = string.Empty;
            tbxCity.Text = string.Empty;
        }
    }
}
