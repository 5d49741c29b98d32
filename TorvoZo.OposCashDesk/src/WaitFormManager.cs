/* 
 * WaitFormManager.cs  
 * 
 * this class is intended for the static management
 * of the WaitForm window.
 * 
 * static WaitFormManager.OposMainForm
 * must be the reference to the OposCashDesk mainForm-window
 * since this reference is needed for positioning the WaitForm
 * relatively to the main form 
 */

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using TorvoZo.Common.UiTorvoZoBasics;
using TorvoZo.Common.Trace;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Holds one wait form in static state and shows or closes it on background workers; formState,
    /// guarded by formStateLocker, decides between a delayed show and a close that comes before it.
    /// </summary>
    class WaitFormManager
    {
        // statics to control WaitForm
        private static WebWaitForm form = null;
        /// <summary>
        /// Opening means a show worker has passed its delay; Closing means a close came first; None
        /// is the state of a new form.
        /// </summary>
        private enum FormStates { Opening, Closing, None };
        private static FormStates formState = FormStates.None;
        private static readonly object formStateLocker = new object();
        public static OposCashDeskBaseForm OposMainForm = null;

        /// <summary>
        /// Centers form over parent: a parent at (100,50) sized 800×600 and a form of 400×200 give
        /// (100+200, 50+200) = (300,250).
        /// </summary>
        private static Point GetFormLocation(Form parent, Form form)
        {
            var parentX = parent.Location.X;
            var parentY = parent.Location.Y;
            var parentW = parent.Size.Width;
            var parentH = parent.Size.Height;
            
            return new Point { 
                X = parentX + ((parentW - form.Size.Width)/2),
                Y = parentY + ((parentH - form.Size.Height)/2)
            };
        }

        // this opens the WaitForm window inside another thread
        public static void ShowWaitForm(string title, string textline1, string textline2,
            WebWaitFormIcon icon, Form parent = null)
        {
            Trace.Write("OposCashDeskBaseForm.ShowWaitForm " + title + " / " + textline1, System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");

            // Closing runs synchronously here, so it cannot see or null the form field set on
            // the next line.
            BgCloseForm_DoWork(null, null);

            // create instance
            form = new WebWaitForm(title, textline1, textline2, icon);

            // With CenterScreen, WinForms ignores Location, so (400,200) takes effect only after
            // one of the branches below switches to Manual.
            FormStartPosition startPosition = FormStartPosition.CenterScreen;
            Point p = new Point { X = 400, Y = 200 };
            if (form != null)
            {
                form.TopLevel = true;
                form.TopMost = true;
                if (parent != null)
                {
                    p = GetFormLocation(parent, form);
                    startPosition = FormStartPosition.Manual;
                }
                else if (OposMainForm != null)
                {
                    p = GetFormLocation(OposMainForm, form);
                    startPosition = FormStartPosition.Manual;
                }

                form.Location = p;

                form.StartPosition = startPosition;
                // Resets the state for the new form, so a Closing left over from the earlier close
                // does not block this show.
                formState = FormStates.None;

                BackgroundWorker bgShow = new BackgroundWorker();
                bgShow.DoWork += new DoWorkEventHandler(BgShowForm_DoWork);
                bgShow.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The 1.5 second wait lets a close arriving first set Closing so the form is never shown;
        /// ShowDialog then blocks this worker until the form closes.
        /// </summary>
        static void BgShowForm_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(1500);
            lock (formStateLocker)
            {
                if (formState == FormStates.Closing)
                    return;
                else
                    formState = FormStates.Opening;
            }
            try
            {
                if (form != null)
                {
                    Trace.Write("OposCashDeskBaseForm.BgShowForm_DoWork", System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
                    form.TopLevel = true;
                    form.TopMost = true;
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Trace.Write("OposCashDeskBaseForm.BgShowForm_DoWork " + ex.Message,
                    System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
            }
        }

        /// <summary>
        /// Returns before the form is actually closed.
        /// </summary>
        public static void CloseWaitForm()
        {
            BackgroundWorker bgClose = new BackgroundWorker();
            bgClose.DoWork += new DoWorkEventHandler(BgCloseForm_DoWork);
            bgClose.RunWorkerAsync();
        }

        static void BgCloseForm_DoWork(object sender, DoWorkEventArgs e)
        {
            // If a show is already Opening, the state stays so the loop below waits for the form;
            // otherwise Closing cancels a pending show.
            lock (formStateLocker)
            {
                if (formState != FormStates.Opening)
                    formState = FormStates.Closing;
            }

            if (form != null)
            {
                // Polls every 200 ms while a started show has not made the form visible yet.
                while (!form.Visible && formState == FormStates.Opening)
                {
                    System.Threading.Thread.Sleep(200);
                }
                Trace.Write("OposCashDeskBaseForm.BgCloseForm_DoWork", System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
                if (form != null)
                    form.CloseDialog();
                // With the field cleared, a show worker that runs later finds no form and shows
                // nothing.
                form = null;
            }
        }
    }
}
