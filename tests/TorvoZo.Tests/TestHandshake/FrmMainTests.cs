/*
 * Runs the handshake test tool's main form against a stub HS2 access control server that reads a
 * data file from the repository. Private controls are reached and event handlers are called
 * through reflection, so the tests depend on the form's field and method names. OpenForm runs the
 * load handler first, then sets address, port and serial number. Each test then fires the
 * permissions inquiry and reads the display text box.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HS2Server;
using TestHandshake;
using TorvoZo.Tests.GBasic;
using Xunit;

namespace TorvoZo.Tests.TestHandshake
{
    /// <summary>
    /// The G7 collection's G7Install fixture supplies the repository folder where the data file is
    /// found.
    /// </summary>
    [Collection("G7")]
    public class FrmMainTests
    {
        private readonly G7Install _g7;

        public FrmMainTests(G7Install g7)
        {
            _g7 = g7;
        }

        private static T Field<T>(frmMain form, string name)
        {
            // GetField returns null for an unknown name, so a renamed control fails here with a
            // NullReferenceException.
            return (T)typeof(frmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private static void Click(frmMain form, string handler)
        {
            // Calls a non-public handler with the form as sender and empty event arguments, the
            // way a click would.
            typeof(frmMain).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// The form as the tool opens it, pointed at the stand-in server, the UTID of a keycard
        /// read in check-digit form.
        /// </summary>
        private static frmMain OpenForm(int port, string serialNumberWithCheckDigit)
        {
            frmMain form = new frmMain();
            // The load handler runs first, as it does when the tool opens; the controls are set
            // only after it.
            Click(form, "Form1_Load");
            Field<CheckBox>(form, "chkGeneric").Checked = false;
            Field<TextBox>(form, "txtIpAddress").Text = "127.0.0.1";
            Field<NumericUpDown>(form, "updPort").Value = port;
            // The serial number is entered with its check digit, as MakeSerialNumberWithCheckDigit
            // builds it for a Mifare chip.
            Field<TextBox>(form, "txtSerialNumber").Text = serialNumberWithCheckDigit;
            return form;
        }

        private static string DataFile
        {
            get { return Path.Combine(G7Install.RepoFolder, "stubs", "HS2Server", "Data", "AccessControl.xml"); }
        }

        [Fact]
        public void APermissionsInquiryShowsTheKeycardsPermissions()
        {
            // The form is pointed at server.Port, the port the stub reports; the form and the
            // server are both disposed at the end.
            using (HS2AccessControlServer server = new HS2AccessControlServer(DataFile, 0))
            using (frmMain form = OpenForm(server.Port, GDevice.GGDevice.MakeSerialNumberWithCheckDigit(GDevice.GDeclaration.EChipType.Mifare, "1234567890")))
            {
                Click(form, "cmdGetPermissions_Click");
                string shown = Field<TextBox>(form, "txtDisplay").Text;
                Assert.Contains("coding=eachs2cMifare", shown);
                Assert.Contains("NumberOfPermission: 2", shown);
                // Each permission line is matched exactly, padding included; the blocked
                // permission shows Blocked:True.
                Assert.Contains("UPID:12_345_1             TicketCode:DAY1 Id:   7 Blocked:False", shown);
                Assert.Contains("UPID:12_346_1             TicketCode:SEASON Id:   3 Blocked:True", shown);
                // the Legic carrier of the same serial number is not this keycard
                Assert.DoesNotContain("12_400_3", shown);
            }
        }

        [Fact]
        public void AnUnknownKeycardHasNoPermissionsAndTheValidFilterDropsBlockedOnes()
        {
            using (HS2AccessControlServer server = new HS2AccessControlServer(DataFile, 0))
            using (frmMain form = OpenForm(server.Port, GDevice.GGDevice.MakeSerialNumberWithCheckDigit(GDevice.GDeclaration.EChipType.Mifare, "999")))
            {
                Click(form, "cmdGetPermissions_Click");
                Assert.Contains("No permissions found !", Field<TextBox>(form, "txtDisplay").Text);

                Field<TextBox>(form, "txtSerialNumber").Text = GDevice.GGDevice.MakeSerialNumberWithCheckDigit(GDevice.GDeclaration.EChipType.Mifare, "1234567890");
                ComboBox status = Field<ComboBox>(form, "cboPermissionStatus");
                // Filtering on Valid drops the blocked 12_346_1, so only one of the keycard's two
                // permissions remains.
                status.SelectedItem = GHandShake.GGlobal.EACHS2InquiryPermissionStatus.eacps2ipsValid;
                // cmdClear_Click runs between the two inquiries; the assertions below expect only
                // the filtered result.
                Click(form, "cmdClear_Click");
                Click(form, "cmdGetPermissions_Click");
                string shown = Field<TextBox>(form, "txtDisplay").Text;
                Assert.Contains("NumberOfPermission: 1", shown);
                Assert.DoesNotContain("12_346_1", shown);
            }
        }
    }
}
