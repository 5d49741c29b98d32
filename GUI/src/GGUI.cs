/*
 * Gives the programs one shared user-interface object that shows a start-up splash window, looks
 * up shared screen texts in the user's language and sends mail over SMTP. GUIGlobal hands out the
 * single GGUI instance, and its Init should be called after GBasic is initialised. That instance
 * keeps the splash window between ShowSplash and UnloadSplash.
 */
using System;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using GBasic;
using GBasicCS;
using GPLApplication;
using GUI.GDeclaration;
using Torvozo.Internationalization;

namespace GUI
{
    /// <summary>
    /// Gives the library object; every instance gives the same one.
    /// </summary>
    public class GUIGlobal
    {
        /// <summary>
        /// Created once, when the class is first used, and never replaced, so every GUIGlobal
        /// returns this same object.
        /// </summary>
        private static readonly GGUI _gu = new GGUI();

        public GGUI GU
        {
            get { return _gu; }
        }
    }

    /// <summary>
    /// A mail to send: server and account, sender, recipients (separated by ';' or ','),
    /// subject and text.
    /// </summary>
    public class MSMailParam
    {
        public string MSMail_Server;
        public int MSMail_Port;
        public bool MSMail_SSL;
        public string MSMail_User;
        public string MSMail_Password;
        public string MSMail_From;
        public string MSMail_ToList;
        public string MSMail_bccList;
        public string MSMail_Subject;
        public string MSMail_Message;
    }

    /// <summary>
    /// The texts shared by the screens, in the user's language (resource file GUI).
    /// </summary>
    public class GTranslator
    {
        public string GetGlobalMessage(EGGUIDglobalMessages message)
        {
            // The message's enum name is the resource key. Only when the resource file has no such
            // text are the built-in fallbacks used, with the enum name itself as the last resort.
            string text = ResourceFileManager.MyInstance.GetString("GUI", message.ToString());
            if (text != null)
                return text;
            switch (message)
            {
                case EGGUIDglobalMessages.cmdOK:
                    return "OK";
                case EGGUIDglobalMessages.cmdCancel:
                    return "Cancel";
                default:
                    return message.ToString();
            }
        }
    }

    /// <summary>
    /// The user interface library: splash screen, shared texts, mail.
    /// </summary>
    public class GGUI
    {
        public GTranslator Translator = new GTranslator();
        private Form _splash;

        /// <summary>
        /// Needs GBasic initialised.
        /// </summary>
        public bool Init()
        {
            GGBasic gb = new GBGlobal().GB;
            // An empty GPath is taken as the sign that GBasic has not been initialised; the error
            // is reported through GBasic and false is returned.
            if (string.IsNullOrEmpty(gb.GPath))
            {
                gb.ErrorInitMessage("GBasic is not initialised", GetType().Name, "Init", string.Empty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the program's name and icon in a window without border while it starts.
        /// </summary>
        public void ShowSplash(ApplicationEnum application)
        {
            // Closes any splash still shown, so at most one exists at a time.
            UnloadSplash();
            GGPLApplication pl = new GGPLApplication();
            _splash = new Form();
            _splash.FormBorderStyle = FormBorderStyle.None;
            _splash.StartPosition = FormStartPosition.CenterScreen;
            _splash.ShowInTaskbar = false;
            _splash.TopMost = true;
            _splash.Size = new Size(360, 120);
            _splash.BackColor = Color.White;
            _splash.Icon = pl.GetApplicationIcon(application);
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold);
            label.Text = pl.GetApplicationName(application);
            _splash.Controls.Add(label);
            _splash.Show();
            // Paints the window at once; Show alone would leave painting to the message loop,
            // which may not run while the program starts.
            _splash.Refresh();
        }

        public void UnloadSplash()
        {
            // Does nothing when no splash is shown, and clearing the field makes a second call do
            // nothing as well.
            if (_splash != null)
            {
                _splash.Close();
                _splash.Dispose();
                _splash = null;
            }
        }

        /// <summary>
        /// Sends the mail through its SMTP server; false (and the error traced) on failure.
        /// </summary>
        public static bool SendToEMail(MSMailParam data)
        {
            try
            {
                using (MailMessage mail = new MailMessage())
                {
                    // A missing or malformed sender or recipient address throws and ends in the
                    // catch below; a null subject or body becomes empty.
                    mail.From = new MailAddress(data.MSMail_From);
                    foreach (string to in Split(data.MSMail_ToList))
                        mail.To.Add(to);
                    foreach (string bcc in Split(data.MSMail_bccList))
                        mail.Bcc.Add(bcc);
                    mail.Subject = data.MSMail_Subject ?? string.Empty;
                    mail.Body = data.MSMail_Message ?? string.Empty;
                    // A port of 0 or less means the standard SMTP port 25, and credentials are
                    // given only when a user name is set.
                    using (SmtpClient smtp = new SmtpClient(data.MSMail_Server, data.MSMail_Port > 0 ? data.MSMail_Port : 25))
                    {
                        smtp.EnableSsl = data.MSMail_SSL;
                        if (!string.IsNullOrEmpty(data.MSMail_User))
                            smtp.Credentials = new NetworkCredential(data.MSMail_User, data.MSMail_Password);
                        smtp.Send(mail);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged with the server name, and the caller sees only false.
                new GBGlobal().GB.Error.InitWithStringAndLog(TraceLevel.Error, ex.Message, "GGUI", "SendToEMail", data.MSMail_Server, string.Empty);
                return false;
            }
        }

        private static string[] Split(string list)
        {
            // A null list gives no entries and empty pieces are dropped, so "a;,b" gives two.
            return (list ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
