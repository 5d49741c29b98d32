/*
 * A half-second WinForms timer drives the kiosk. Each tick polls the key detector and shows a
 * newly laid card's permissions. Once any shown result has timed out, the tick instead checks the
 * servers, imports data and rotates the welcome texts and pictures. OnPaint then draws either the
 * report or the current message with a picture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GKDLibCS;

namespace GuiKDReader
{
    /// <summary>
    /// The kiosk's screen: the welcome messages and pictures in turn; a keycard laid on the key
    /// detector is read and its permissions shown (the report) for PermissionDelay seconds, an
    /// unknown one is told so. Between reads it imports data packages (Trans) and checks the
    /// servers every CheckServerDelay seconds. Escape quits.
    /// </summary>
    public class frmShow : Form
    {
        private readonly Timer _timer = new Timer();
        private string _message = string.Empty;
        private string _report = string.Empty;
        /// <summary>
        /// This is when a shown result expires. MinValue lets the first tick go straight to the
        /// idle work.
        /// </summary>
        private DateTime _shownUntil = DateTime.MinValue;
        /// <summary>
        /// MinValue makes the first idle tick pick a welcome text at once; the same holds for
        /// pictures below.
        /// </summary>
        private DateTime _nextWelcome = DateTime.MinValue;
        private DateTime _nextPicture = DateTime.MinValue;
        private DateTime _nextServerCheck;
        /// <summary>
        /// Starting at -1 means the first increment selects index 0.
        /// </summary>
        private int _welcomeIndex = -1;
        private int _pictureIndex = -1;
        private Image _picture;
        /// <summary>
        /// This is the descriptor of the card last shown. It is cleared when the antenna is empty,
        /// so the same card shows again when laid again, but not while it stays.
        /// </summary>
        private string _lastCard;
        /// <summary>
        /// This stops a tick from doing its work while an earlier tick is still in progress.
        /// </summary>
        private bool _busy;

        public frmShow()
        {
            Text = "GuiKDReader";
            FormBorderStyle = FormBorderStyle.None;
            WindowState = FormWindowState.Maximized;
            ClientSize = new Size(GGlobal._WindowWidth, GGlobal._WindowHeight);
            BackColor = GGlobal._BackgroundColor;
            BackgroundImage = GGlobal._BackgroundPicture;
            BackgroundImageLayout = ImageLayout.Stretch;
            DoubleBuffered = true;
            KeyPreview = true;
            // The first server check waits a full delay after the form is built.
            _nextServerCheck = DateTime.Now.AddSeconds(GGlobal._CheckServerDelay);
            _timer.Interval = 500;
            _timer.Tick += (s, e) => Poll();
            // The timer runs only between Load and FormClosed.
            Load += (s, e) => _timer.Start();
            FormClosed += (s, e) => _timer.Stop();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        /// <summary>
        /// Shows a message at once (before a long operation).
        /// </summary>
        public void ShowMessageImmediate(string msg)
        {
            _message = msg;
            _report = string.Empty;
            // Refresh paints synchronously, so the message is visible before the caller's long
            // operation holds the UI thread.
            Refresh();
        }

        private string Message(GGlobal.EMsgMain msg)
        {
            return GGlobal.MMessage.FindMessage((int)GGlobal.EUIDomain.EDomMain, (int)msg);
        }

        private void Poll()
        {
            if (_busy)
                return;
            _busy = true;
            try
            {
                DateTime now = DateTime.Now;
                RFDataCarrier dc = null;
                try
                {
                    // A read error is traced and treated like no card. dc stays null, but
                    // _lastCard is not cleared in that case.
                    if (GGlobal.bllkd.IsKeycardPresent(ReadingUnit.Card))
                        dc = GGlobal.bllkd.ReadDataCarrier(ReadingUnit.Card);
                    else
                        _lastCard = null;
                }
                catch (Exception ex)
                {
                    GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Keycard read error: " + ex.Message);
                }

                // The card is read on every tick while present, but shown only when its descriptor
                // differs from the last one shown.
                if (dc != null && dc.Descriptor.ToString() != _lastCard)
                {
                    _lastCard = dc.Descriptor.ToString();
                    ShowPermissions(dc);
                }
                else if (now >= _shownUntil)
                {
                    // The idle work runs only after the report time has passed. While a result is
                    // shown, ticks do nothing but repaint.
                    _report = string.Empty;
                    if (now >= _nextServerCheck)
                    {
                        _nextServerCheck = now.AddSeconds(GGlobal._CheckServerDelay);
                        // Reconnection is tried only when some server is down; the check itself is
                        // still rescheduled every delay.
                        if (!GGlobal.AllConnected)
                        {
                            ShowMessageImmediate(Message(GGlobal.EMsgMain.msgCheckingServer));
                            GGlobal.ReconnectServers();
                        }
                    }
                    ReceiveData();
                    Welcome(now);
                }
                // Repainting on every tick keeps the date-time band current.
                Invalidate();
            }
            finally
            {
                _busy = false;
            }
        }

        /// <summary>
        /// Reads the permissions of the keycard and shows them, or that it holds none.
        /// </summary>
        public void ShowPermissions(RFDataCarrier dc)
        {
            // The waiting message appears before the read, which may take a while.
            ShowMessageImmediate(Message(GGlobal.EMsgMain.msgPermission));
            List<PermissionData> permissions = Read.ReadPermissions(dc);
            if (permissions.Count == 0)
            {
                _message = Message(GGlobal.EMsgMain.ENoSkiPassOrReservation);
                _report = string.Empty;
            }
            else
            {
                _message = string.Empty;
                // A non-empty report takes precedence over _message, both in ShownText and in
                // OnPaint.
                _report = GGlobal._report.MakeReport(dc, permissions);
            }
            // With a delay of 10, the first idle tick after 10 seconds clears the report.
            _shownUntil = DateTime.Now.AddSeconds(GGlobal._PermissionDelay);
            Invalidate();
        }

        /// <summary>
        /// The text shown: the report of the last keycard, else the message.
        /// </summary>
        public string ShownText
        {
            get { return string.IsNullOrEmpty(_report) ? _message : _report; }
        }

        private void ReceiveData()
        {
            bool removable = false;
            // Because of the short-circuit, removable is tested and set only when no worktrans
            // data is pending. If both are pending, the removable drive is not asked for, and no
            // USB key removal prompt is shown.
            if (Trans.IsDataToReceiveWorktrans() || (removable = Trans.IsDataToReceiveRemovable()))
            {
                ShowMessageImmediate(Message(GGlobal.EMsgMain.msgReceiveData));
                Trans.ReceiveData();
                if (removable)
                {
                    ShowMessageImmediate(Message(GGlobal.EMsgMain.msgRemoveUsbKey));
                    // This blocks the UI thread until the drive is removed or the limit of 60 is
                    // reached.
                    Trans.WaitDriveIsRemoved(60);
                }
            }
        }

        private void Welcome(DateTime now)
        {
            if (now >= _nextWelcome)
            {
                _nextWelcome = now.AddSeconds(GGlobal._WelcomeMessageTime);
                if (GGlobal._WelcomeMessages.Count > 0)
                {
                    // The index wraps around; with 3 messages it goes 0, 1, 2, 0.
                    _welcomeIndex = (_welcomeIndex + 1) % GGlobal._WelcomeMessages.Count;
                    _message = GGlobal._WelcomeMessages[_welcomeIndex];
                }
                else
                    _message = Message(GGlobal.EMsgMain.EShowKC);
            }
            // Pictures rotate on their own period, independent of the messages.
            if (now >= _nextPicture && GGlobal._WelcomePictures.Count > 0)
            {
                _nextPicture = now.AddSeconds(GGlobal._PictureTime);
                _pictureIndex = (_pictureIndex + 1) % GGlobal._WelcomePictures.Count;
                try
                {
                    // The new picture is loaded before the old one is disposed, so a failed load
                    // keeps the previous picture. The index has already advanced, so the next turn
                    // moves past the bad file.
                    Image picture = GBasicCS.Tool.BitmapFromFile(GGlobal._WelcomePictures[_pictureIndex]);
                    if (_picture != null)
                        _picture.Dispose();
                    _picture = picture;
                }
                catch (Exception ex)
                {
                    GGlobal.WriteTrace(GBasicCS.TraceLevel.tlError, "Error loading picture <{0}> : {1}", GGlobal._WelcomePictures[_pictureIndex], ex.Message);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int width = ClientSize.Width;
            // The font is created and disposed on each paint.
            using (Font font = new Font(GGlobal._FontFace, 16, FontStyle.Bold))
            {
                // The cash desk band is drawn only when a cash desk is configured.
                if (GGlobal.CashDesk != null)
                    DrawBand(g, GGlobal.CashDesk.Label.Value, font, GGlobal._brushCashDesk, GGlobal._backColorCashDesk, GGlobal.YTCashDesk, GGlobal.YBCashDesk - GGlobal.YTCashDesk);
                DrawBand(g, DateTime.Now.ToString("g"), font, GGlobal._brushDateTime, GGlobal._backColorDateTime, GGlobal.YDateTime, GGlobal.YMaxValue - GGlobal.YDateTime);
                if (!string.IsNullOrEmpty(_report))
                    g.DrawString(_report, GGlobal._FontReport, GGlobal._brushPermission, new RectangleF(10, GGlobal.YTicket, width - 20, GGlobal.YAnnounceOther - GGlobal.YTicket));
                else
                {
                    // The picture is hidden while a result is shown. For example, the "no
                    // permission" message is shown without it for PermissionDelay seconds.
                    if (_picture != null && _shownUntil <= DateTime.Now)
                        g.DrawImage(_picture, new Rectangle((width - _picture.Width) / 2, GGlobal.YTicket, _picture.Width, _picture.Height));
                    // The welcome colours are used only when the current text is one of the
                    // configured welcome messages.
                    bool welcome = GGlobal._WelcomeMessages.Contains(_message);
                    DrawBand(g, _message, font, welcome ? GGlobal._brushWelcomeMessage : GGlobal._brushMessage,
                        welcome ? GGlobal._backColorWelcomeMessage : Color.Transparent, GGlobal.YMessage, GGlobal.HMessage);
                }
            }
        }

        private void DrawBand(Graphics g, string text, Font font, Brush brush, Color back, int y, int height)
        {
            // A band with no height or no text draws nothing.
            if (height <= 0 || string.IsNullOrEmpty(text))
                return;
            RectangleF band = new RectangleF(0, y, ClientSize.Width, height);
            // A transparent back colour skips the fill, leaving the form's background visible.
            if (back.A > 0)
                using (SolidBrush b = new SolidBrush(back))
                    g.FillRectangle(b, band);
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(text, font, brush, band, format);
        }
    }
}
