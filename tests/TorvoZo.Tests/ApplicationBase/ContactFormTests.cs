/*
 * Checks the B2C contact form's field validation, its camera photo capture and the JSON parser
 * behind its zip and city lookup. Validation is reached through reflection on the form's
 * non-public UpdateContact, and each check fixes one field before calling it again. The photo test
 * writes a PNG and names it in CAMERA_PICTURE before showing the form, then clears both in a
 * finally block. While the capture dialog is open, a WinForms timer started by TakePhoto clicks
 * its buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorvoZo.ApplicationBase;
using TorvoZo.ApplicationBase.ContactGui;
using TorvoZo.ApplicationBase.GeoInfo;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Inventory;
using Xunit;

namespace TorvoZo.Tests.ApplicationBase
{
    public class ContactFormTests
    {
        private static string ValidationError(B2CContactForm form)
        {
            // The lookup is by name. If the method is renamed, update is null and Invoke throws
            // outside the catch, which fails the test.
            MethodInfo update = typeof(B2CContactForm).GetMethod("UpdateContact", BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                // Reflection wraps whatever UpdateContact throws in a TargetInvocationException.
                update.Invoke(form, new object[] { form.Contact });
                // Null means the contact passed every check.
                return null;
            }
            catch (TargetInvocationException exc)
            {
                // Any inner exception other than ValidationException fails the test here. The
                // message is the key of the failing field, such as "B2CEmail".
                return Assert.IsType<ValidationException>(exc.InnerException).Message;
            }
        }

        [Fact]
        public void ContactFormRequiresTheFieldsTheSaleAndTheETicketAskFor()
        {
            // Only the names are set, so the required e-mail, city and postcode are all still
            // empty.
            var contact = new Contact(Guid.NewGuid()) { FirstName = "Anna", LastName = "Berger" };
            // The sales channel asks for the e-mail, the e-ticket for the postcode of the ticket's contact.
            using (var form = new B2CContactForm(new ContactFormHeader("Contact"), null, new ClientSettings(), contact, null,
                PhotoRequiredType.No, new List<ETicketDefinitionFieldType> { ETicketDefinitionFieldType.TicketItemContactZipCode },
                false, new List<ContactFieldType> { ContactFieldType.Email }, null, null, true))
            {
                Assert.Equal("B2CEmail", ValidationError(form));

                form.Contact.Email = "anna.berger@";
                // An address without a domain is still rejected under the same key as a missing
                // one.
                Assert.Equal("B2CEmail", ValidationError(form));

                // A non-mobile e-ticket always needs the city.
                form.Contact.Email = "anna.berger@example.com";
                // Errors come one at a time in a fixed order: e-mail, then city, then postcode.
                // Each fix reveals the next one.
                Assert.Equal("AddressCity", ValidationError(form));

                form.Address.City = "Innsbruck";
                Assert.Equal("AddressZipCode", ValidationError(form));

                // With the postcode set, nothing required is missing and validation passes.
                form.Address.ZipCode = "6020";
                Assert.Null(ValidationError(form));
            }
        }

        /// <summary>
        /// Takes the photo as the user does once the capture form shows the camera: Capture, then OK. Any other
        /// dialog (an error) is closed and told, and so is a capture form that can't take one within 20 seconds.
        /// </summary>
        private static Timer TakePhoto(List<string> dialogs)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            // This is the WinForms timer, so Tick runs on the UI thread inside the modal dialog's
            // message loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The list is copied because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open is PhotoCaptureForm)
                    {
                        List<Button> buttons = open.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToList();
                        Button ok = buttons.Single(b => b.DialogResult == DialogResult.OK);
                        Button capture = buttons.Single(b => b.DialogResult == DialogResult.None);
                        // OK is tried first so that a captured picture is accepted at once.
                        // Capture is clicked while OK is still disabled.
                        if (ok.Enabled)
                            ok.PerformClick();
                        else if (capture.Enabled)
                            capture.PerformClick();
                        else if (DateTime.Now > end)
                        {
                            dialogs.Add("no photo taken");
                            open.Close();
                        }
                    }
                    else if (open.Modal)
                    {
                        dialogs.Add(open.GetType().Name + ": " + open.Text);
                        open.Close();
                    }
                }
            };
            // The caller disposes the timer with using, which ends the ticks once the click
            // returns.
            timer.Start();
            return timer;
        }

        [Fact]
        public void TheCaptureTakesTheCamerasPictureAsTheContactsPhoto()
        {
            // The camera's picture: red above, blue below.
            string picture = Path.Combine(Path.GetTempPath(), "camera-" + Guid.NewGuid().ToString("N") + ".png");
            // Its 64x48 size has the 4:3 shape of the 640x480 camera frame.
            using (var bitmap = new Bitmap(64, 48))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Blue);
                    // The top 24 of the 48 rows are red.
                    graphics.FillRectangle(Brushes.Red, 0, 0, 64, 24);
                }
                bitmap.Save(picture, ImageFormat.Png);
            }
            Environment.SetEnvironmentVariable("CAMERA_PICTURE", picture);
            try
            {
                var contact = new Contact(Guid.NewGuid()) { FirstName = "Anna", LastName = "Berger" };
                using (var form = new B2CContactForm(new ContactFormHeader("Contact"), null, new ClientSettings(), contact, null,
                    PhotoRequiredType.Optional, new List<ETicketDefinitionFieldType>(), false, new List<ContactFieldType>(), null, null, true))
                {
                    // Showing the form without a dialog keeps control here and lets TakePhoto tell
                    // it apart from modal dialogs.
                    form.Show();
                    Button capture = (Button)form.Controls.Find("btnPhotoCapture", true).Single();
                    Assert.True(capture.Enabled);

                    var dialogs = new List<string>();
                    // The click is expected to block in the capture dialog until the timer has
                    // driven it to OK or closed it.
                    using (TakePhoto(dialogs))
                        capture.PerformClick();

                    Assert.Empty(dialogs);
                    Assert.Equal(B2CContactCtrl.PhotoChangeState.Changed, form.ContactImageChanges);
                    // The camera's 640x480 frame, scaled down to the photo's 600 pixels at most.
                    var photo = (Bitmap)form.ContactImage.Image;
                    Assert.Equal(599, photo.Width);
                    // Sampling at a quarter and three quarters of the height stays away from the
                    // red and blue boundary, where scaling mixes the colours.
                    Color top = photo.GetPixel(300, photo.Height / 4), bottom = photo.GetPixel(300, photo.Height * 3 / 4);
                    // The loose thresholds allow for the colour drift that scaling causes.
                    Assert.True(top.R > 200 && top.B < 50, top.ToString());
                    Assert.True(bottom.B > 200 && bottom.R < 50, bottom.ToString());
                }
            }
            finally
            {
                // Cleared so that later tests do not see the picture.
                Environment.SetEnvironmentVariable("CAMERA_PICTURE", null);
                File.Delete(picture);
            }
        }

        /// <summary>An answer of the address fields' zip and city lookup, read by its JSON parser (internal to the library).</summary>
        [Fact]
        public void TheZipLookupReadsEscapedCharactersInAnAnswer()
        {
            // The parser is looked up by its full name in the library's assembly, because the test
            // cannot name the type directly.
            Type parserType = typeof(JsonStringValueNode).Assembly.GetType("TorvoZo.ApplicationBase.GeoInfo.JsonParser");
            object answer = parserType.GetMethod("Parse").Invoke(Activator.CreateInstance(parserType),
                new object[] { "{\"postalcodes\":[{\"placeName\":\"Saint-Luc \\\"Tignousa\\\"\",\"adminName3\":\"Z\\u00fcrich\",\"countryCode\":\"CH\"}]}" });

            // The path goes from the root object to its first property (postalcodes) and then to
            // that array's first element.
            var place = (JsonObjectNode)((JsonArrayNode)((JsonObjectNode)answer).Properties[0].Value).Values[0];
            // The properties are compared in their order in the document, and each value must be
            // fully unescaped.
            Assert.Equal(new[] { "Saint-Luc \"Tignousa\"", "Z\u00fcrich", "CH" }, place.Properties.Select(p => ((JsonStringValueNode)p.Value).Value));
        }
    }
}
