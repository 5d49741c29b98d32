using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.ContactGui;
using TorvoZo.OposCashDesk;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;
using Xunit;
using Resources = TorvoZo.OposCashDesk.Properties.Resources;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The desk's contact form (Contacts on the menu stripe) against the back-office stand-in: its full text search
    /// (the contact search service) and its detail search started by Enter in a filter field.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class ContactSearchTests
    {
        private readonly BackOfficeFixture _backOffice;

        public ContactSearchTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        [Fact]
        public void FullTextFindsTheContactsTheWordsBegin_EnterInTheDetailSearchSearchesByLastName()
        {
            DeskForm desk = CashDesk.Boot(_backOffice);
            try
            {
                SalesServiceManager manager = desk.Doc.SalesServiceManager;
                // A contact created while the back office runs.
                var tester = new Contact(SalesServiceManagerController.GetB2CContactTypeData().Id) { FirstName = "Hanna", LastName = "Tester", Type = ContactType.B2C };
                manager.CreateContact(tester);

                var dialogs = new List<string>();
                var listedAfter = new Dictionary<string, List<Contact>>();
                // As VintageOposForm's Contacts button opens it.
                using (var form = new ContactManagementForm(new ContactFormHeader(Resources.B2C_ContactManagement), manager, desk.Doc.Settings, true, null, null,
                    SalesServiceManagerController.GetB2CContactTypeData(), SalesServiceManagerController.GetB2CContactTypesData()))
                using (CashDesk.CloseDialogsOf(form, dialogs))
                {
                    var grid = (DataGridView)form.Controls.Find("b2CContactDataGridView", true)[0];
                    Func<List<Contact>> listed = () => grid.Rows.Cast<DataGridViewRow>().Select(r => (Contact)r.DataBoundItem).ToList();
                    // The form opens on the full text search, which searches half a second after the typing.
                    var fullText = (TextBox)form.Controls.Find("tbxFullTextSearch", true)[0];
                    var lastName = (TextBox)form.Controls.Find("tbxLastName", true)[0];
                    ShowAsTheDeskDoes(form,
                        (() => fullText.Text = "Tes", () => listed().Any(c => c.Id == tester.Id)),
                        (() => { listedAfter["Tes"] = listed(); fullText.Text = "Berg"; }, () => !listed().Any(c => c.Id == tester.Id)),
                        (() =>
                        {
                            listedAfter["Berg"] = listed();
                            // Detail search: the filter reset, a last name typed and Enter.
                            var tabs = (TabControl)form.Controls.Find("tabControlContactSearch", true)[0];
                            tabs.SelectedTab = (TabPage)form.Controls.Find("tabPageDetailSearch", true)[0];
                            ((Button)form.Controls.Find("btnResetFilter", true)[0]).PerformClick();
                            listedAfter["Reset filter"] = listed();
                            lastName.Focus();
                            lastName.Text = "Berger";
                            PressKey(lastName, Keys.Enter);
                        }, () => listed().Count > 0 || dialogs.Count > 0),
                        (() => listedAfter["Berger"] = listed(), () => true));
                }

                Assert.Contains(listedAfter["Tes"], c => c.Id == tester.Id);
                Assert.All(listedAfter["Tes"], c => Assert.Equal("Tester", c.LastName));
                Contact berger = Assert.Single(listedAfter["Berg"]);
                Assert.Equal("Anna Berger", berger.FirstName + " " + berger.LastName);
                Assert.Empty(listedAfter["Reset filter"]);
                Assert.True(dialogs.Count == 0, string.Join(" | ", dialogs));
                berger = Assert.Single(listedAfter["Berger"]);
                Assert.Equal("Anna Berger", berger.FirstName + " " + berger.LastName);
            }
            finally
            {
                CashDesk.Close(desk);
            }
        }

        /// <summary>
        /// New contact in the desk's contact form, which opens collapsed: Ok with the first name missing says so and keeps the
        /// form open with what was typed; the first name typed then and Ok create the contact, which the contact form lists.
        /// </summary>
        [Fact]
        public void NewContact_AMistakeKeepsTheFormAndItsInput_TheCorrectedOkCreatesTheContact()
        {
            DeskForm desk = CashDesk.Boot(_backOffice);
            try
            {
                var dialogs = new List<string>();
                var seen = new List<string>();
                string lastName = "Valid" + Guid.NewGuid().ToString("N").Substring(0, 6);
                using (var form = new ContactManagementForm(new ContactFormHeader(Resources.B2C_ContactManagement), desk.Doc.SalesServiceManager,
                    desk.Doc.Settings, true, null, null, SalesServiceManagerController.GetB2CContactTypeData(), SalesServiceManagerController.GetB2CContactTypesData()))
                using (CashDesk.CloseDialogsOf(form, dialogs, dialog => dialog is B2CContactForm && FillIn(dialog, lastName, seen)))
                {
                    var grid = (DataGridView)form.Controls.Find("b2CContactDataGridView", true)[0];
                    var newContact = (Button)form.Controls.Find("btnNewContact", true)[0];
                    ShowAsTheDeskDoes(form, (() => form.BeginInvoke(new Action(newContact.PerformClick)),
                        () => grid.Rows.Cast<DataGridViewRow>().Any(r => ((Contact)r.DataBoundItem).LastName == lastName)));
                    Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => ((Contact)r.DataBoundItem).FirstName == "Vera" && ((Contact)r.DataBoundItem).LastName == lastName);
                }
                Assert.Equal(new[] { "Ok and Cancel shown", "still open: " + lastName }, seen);
                string message = Assert.Single(dialogs);
                Assert.StartsWith("MessageBoxForm: ", message);
                Assert.Contains(TorvoZo.ApplicationBase.Properties.Resources.ContactForm_InvalidB2CFirstName, message);
            }
            finally
            {
                CashDesk.Close(desk);
            }
        }

        /// <summary>In the collapsed form the cashier types the last name alone and Oks; after the message types the first name and Oks.</summary>
        private static bool FillIn(Form dialog, string lastName, List<string> seen)
        {
            var ok = (Button)dialog.Controls.Find("buttonOK", true).Single();
            var cancel = (Button)dialog.Controls.Find("buttonCancel", true).Single();
            Func<string, TextBox> box = name => (TextBox)dialog.Controls.Find(name, true).Single();
            dialog.BeginInvoke(new Action(() =>
            {
                if (new[] { ok, cancel }.All(b => dialog.PointToClient(b.PointToScreen(new System.Drawing.Point(0, b.Height))).Y <= dialog.ClientSize.Height))
                    seen.Add("Ok and Cancel shown");
                box("tbxLastName").Text = lastName;
                box("tbxLastName").DataBindings["Text"].WriteValue();
                ok.PerformClick();
                // Once the form's own loop has run on after the message.
                var later = new Timer { Interval = 300 };
                later.Tick += (sender, e) =>
                {
                    later.Dispose();
                    if (!Application.OpenForms.Cast<Form>().Contains(dialog))
                        return;
                    seen.Add("still open: " + box("tbxLastName").Text + box("tbxFirstName").Text);
                    box("tbxFirstName").Text = "Vera";
                    box("tbxFirstName").DataBindings["Text"].WriteValue();
                    ok.PerformClick();
                };
                later.Start();
            }));
            return true;
        }

        /// <summary>
        /// Shows the form modally, as the desk does, and runs each step in its message loop once the step before has
        /// come to its end (or 10 s passed); then closes it.
        /// </summary>
        private static void ShowAsTheDeskDoes(Form form, params (Action Do, Func<bool> Done)[] steps)
        {
            int step = -1;
            DateTime end = DateTime.MaxValue;
            bool busy = false;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (busy || (step >= 0 && !steps[step].Done() && DateTime.UtcNow < end))
                        return;
                    busy = true;
                    if (++step == steps.Length)
                    {
                        timer.Stop();
                        form.Close();
                    }
                    else
                    {
                        end = DateTime.UtcNow.AddSeconds(10);
                        steps[step].Do();
                    }
                    busy = false;
                };
                timer.Start();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// A key pressed in the control as Mono's X11 driver passes it: a key-down message in the thread's queue, which the
        /// modal loop pre-processes (dialog keys) before the control gets it.
        /// </summary>
        private static void PressKey(Control control, Keys key)
        {
            Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            const int WM_KEYDOWN = 0x100;
            xplatUI.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, WM_KEYDOWN), (IntPtr)(int)key, IntPtr.Zero });
        }
    }
}
