using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.ContactGui;
using TorvoZo.ApplicationBase.OrderGui;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Orders;
using TorvoZo.Tests.BackOffice;
using Xunit;

namespace TorvoZo.Tests.OposCashDeskJobs
{
    /// <summary>
    /// The contact step of a sale at the main window: a product that takes its holder's photo asks for the holder
    /// (VintageOposOrderItemDataProvider's contact dialog, then the photo selection for a holder without one); the order carries the holder's name
    /// to the back office as a reporting attribute of the ticket (SalesServiceManager.CompleteOrderForReporting), which the
    /// green-pass check and the order history show.
    /// </summary>
    [Collection("BackOffice")]
    public sealed class SaleContactTests
    {
        private readonly BackOfficeFixture _backOffice;

        public SaleContactTests(BackOfficeFixture backOffice)
        {
            _backOffice = backOffice;
        }

        /// <summary>
        /// The cashier picks "Season pass" and a piece for an adult and buys; in the contact dialog creates the holder as a new
        /// contact, its photo taken with the camera: no photo selection asks for it again, the payment asks for the season
        /// pass's price, the keycard is produced, the green-pass check after it and the order's ticket line in
        /// the order history name the holder.
        /// </summary>
        [Fact]
        public void SeasonPassSoldToANewContact_IsBookedWithTheHoldersNameOnItsTicket()
        {
            string picture = Path.Combine(Path.GetTempPath(), "camera-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new Bitmap(64, 48))
                bitmap.Save(picture, ImageFormat.Png);
            Environment.SetEnvironmentVariable("CAMERA_PICTURE", picture);
            var ticketLines = new List<string>();
            try
            {
                CashDesk.SellAtTheMainWindow(_backOffice, window =>
                {
                    OrderPanelTests.Pick(window, "Season pass");
                    OrderPanelTests.AddOne(window, "Adult");
                }, dialog => CreateContact(dialog) || TakePhoto(dialog), (window, sold, dialogs) =>
                {
                    Assert.Equal(new Money(590m, "EUR"), sold.Price.ActualPrice);
                    Assert.DoesNotContain(dialogs, dialog => dialog.StartsWith("PhotoUploadForm:"));
                    TicketItem keycard = Assert.Single(sold.TotalTicketItems.SelectMany(item => item.AssignedTicketItems).Cast<TicketItem>());
                    Assert.NotNull(keycard.Identification);
                    // The green-pass check after the production (closed without a registration).
                    Assert.Contains(dialogs, dialog => dialog.StartsWith("GreenPassCheckInForm:") && dialog.Contains("Hanna Tester"));

                    // The order history, as the window's History opens it: the order found by its confirmation number.
                    using (CashDesk.CloseDialogsOf(window, dialogs, dialog => FindOrder(dialog, sold.ConfirmationNumber, ticketLines)))
                        window.ShowOrderHistory(null);
                    Assert.EndsWith(" / Hanna Tester", Assert.Single(ticketLines));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("CAMERA_PICTURE", null);
                File.Delete(picture);
            }
        }

        /// <summary>
        /// Two season passes for adults: in the first contact dialog the cashier finds Anna Berger by her last name, in the second
        /// she is listed among the recent contacts; each time Ok, enabled with her row selected, chooses her, and the green-pass
        /// check names her on both keycards (her photo is there, none is asked).
        /// </summary>
        [Fact]
        public void SeasonPassesSoldToAnExistingContact_OkChoosesTheListedContact()
        {
            var okEnabled = new List<bool>();
            CashDesk.SellAtTheMainWindow(_backOffice, window =>
            {
                OrderPanelTests.Pick(window, "Season pass");
                OrderPanelTests.AddOne(window, "Adult");
                OrderPanelTests.AddOne(window, "Adult");
            }, dialog => ChooseBerger(dialog, okEnabled), (window, sold, dialogs) =>
            {
                Assert.Equal(new[] { true, true }, okEnabled);
                Assert.Equal(new Money(1180m, "EUR"), sold.Price.ActualPrice);
                Assert.DoesNotContain(dialogs, dialog => dialog.StartsWith("PhotoUploadForm:"));
                // The green-pass check after the production lists both tickets.
                string greenPass = Assert.Single(dialogs, dialog => dialog.StartsWith("GreenPassCheckInForm:"));
                Assert.Equal(2, Regex.Matches(greenPass, "Anna Berger").Count);
            });
        }

        /// <summary>
        /// In the first contact dialog the cashier searches the last name Berger in the detail search; in each she Oks with
        /// Anna Berger listed (where Ok is disabled, she is chosen as a double-click on her row does).
        /// </summary>
        private static bool ChooseBerger(Form dialog, List<bool> okEnabled)
        {
            if (!(dialog is ContactSelectForm))
                return false;
            var ok = (Button)dialog.Controls.Find("buttonOK", true).Single();
            dialog.BeginInvoke(new Action(() =>
            {
                if (okEnabled.Count == 0)
                {
                    var tabs = (TabControl)dialog.Controls.Find("tabControlContactSearch", true).Single();
                    tabs.SelectedTab = (TabPage)dialog.Controls.Find("tabPageDetailSearch", true).Single();
                    ((Button)dialog.Controls.Find("btnResetFilter", true).Single()).PerformClick();
                    ((TextBox)dialog.Controls.Find("tbxLastName", true).Single()).Text = "Berger";
                    ((Button)dialog.Controls.Find("btnEditSearchCriteria", true).Single()).PerformClick();
                }
                Contact chosen = ((ContactSelectForm)dialog).SelectedContact;
                okEnabled.Add(ok.Enabled && chosen != null && chosen.LastName == "Berger");
                if (ok.Enabled)
                    ok.PerformClick();
                else
                    dialog.DialogResult = DialogResult.OK; // as a double-click on her row chooses her
            }));
            return true;
        }

        /// <summary>In the contact dialog the cashier asks for a new contact, types the holder's names, captures the photo and OKs.</summary>
        private static bool CreateContact(Form dialog)
        {
            if (dialog is ContactSelectForm)
            {
                dialog.BeginInvoke(new Action(((Button)dialog.Controls.Find("btnNewContact", true).Single()).PerformClick));
                return true;
            }
            if (!(dialog is B2CContactForm))
                return false;
            foreach (var name in new[] { Tuple.Create("tbxFirstName", "Hanna"), Tuple.Create("tbxLastName", "Tester") })
            {
                var textBox = (TextBox)dialog.Controls.Find(name.Item1, true).Single();
                textBox.Text = name.Item2;
                textBox.DataBindings["Text"].WriteValue();
            }
            var expand = (Button)dialog.Controls.Find("buttonCollapse", true).Single();
            var capture = (Button)dialog.Controls.Find("btnPhotoCapture", true).Single();
            var ok = (Button)dialog.Controls.Find("buttonOK", true).Single();
            dialog.BeginInvoke(new Action(() =>
            {
                // The form opens collapsed, its photo hidden.
                if (expand.Text == TorvoZo.ApplicationBase.Properties.Resources.ButtonCollapseMore)
                    expand.PerformClick();
                capture.PerformClick();
                ok.PerformClick();
            }));
            return true;
        }

        /// <summary>
        /// In the capture form the camera's button captures once the camera's picture shows, and OK once it is taken.
        /// </summary>
        private static bool TakePhoto(Form dialog)
        {
            if (!(dialog is PhotoCaptureForm))
                return false;
            List<Button> buttons = dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToList();
            Button camera = buttons.Single(b => b.Text == TorvoZo.ApplicationBase.Properties.Resources.PhotoUploadForm_Capture);
            Button ok = buttons.Single(b => b.DialogResult == DialogResult.OK);
            dialog.BeginInvoke(new Action(() =>
            {
                foreach (Button button in new[] { camera, ok })
                {
                    DateTime end = DateTime.UtcNow.AddSeconds(20);
                    while (!button.Enabled && DateTime.UtcNow < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    button.PerformClick();
                }
                if (!ok.Enabled)
                    dialog.Close();
            }));
            return true;
        }

        /// <summary>In the order history the cashier searches the order by its confirmation number; the lines of its tickets.</summary>
        private static bool FindOrder(Form dialog, string confirmationNumber, List<string> ticketLines)
        {
            if (!(dialog is OrderHistoryForm))
                return false;
            dialog.BeginInvoke(new Action(() =>
            {
                ((TextBox)dialog.Controls.Find("textBoxOrderConfirmationNumber", true).Single()).Text = confirmationNumber;
                ((Button)dialog.Controls.Find("buttonSearch", true).Single()).PerformClick();
                var tree = (TreeView)dialog.Controls.Find("orderTreeView", true).Single();
                ticketLines.AddRange(tree.Nodes.Cast<TreeNode>().SelectMany(order => order.Nodes.Cast<TreeNode>())
                    .SelectMany(item => item.Nodes.Cast<TreeNode>()).Where(node => node.Tag is TicketItem).Select(node => node.Text));
                dialog.Close();
            }));
            return true;
        }
    }
}
