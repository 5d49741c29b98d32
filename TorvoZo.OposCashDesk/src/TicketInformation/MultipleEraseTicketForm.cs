/*
 * Dialog that hosts MultipleEraseTicketCtrl and passes the constructor arguments to it. It also
 * keeps the wait cursor showing while the form's Cursor is set to WaitCursor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.ApplicationBase;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.OposCashDesk.TicketInformation
{
    public partial class MultipleEraseTicketForm : Form
    {
        /// <summary>
        /// Windows message sent when the cursor must be set for the window under the mouse.
        /// </summary>
        private const int WM_SETCURSOR = 0x0020;
        protected override void WndProc(ref Message msg)
        {
            base.WndProc(ref msg);
            // Default handling can switch to the arrow over child controls, so the wait cursor is
            // applied again afterwards while the form is busy.
            if (msg.Msg == WM_SETCURSOR && Cursor == Cursors.WaitCursor) {
                Cursor.Current = Cursor;  // Reassert wait cursor
            }
        }

        /// <summary>
        /// Parent location and size from the constructor; stays Empty when no parent is given.
        /// </summary>
        Rectangle _parentRect = Rectangle.Empty;

        public MultipleEraseTicketForm(Form parent, Oss.SalesServices.SalesServiceManager salesServiceManager, List<int> applIdToDelete, List<int> compIdToDelete, List<int> occCompIdToDelete) 
        {
            InitializeComponent();
            this.SuspendLayout();

            if (parent != null)
            {
                _parentRect = new Rectangle(parent.Location, parent.Size);
            }

            // Throws for a null manager or null application or component ID lists, so construction
            // fails in those cases.
            multipleEraseTicketCtrl.Initialize(salesServiceManager, applIdToDelete, compIdToDelete, occCompIdToDelete);
            this.ResumeLayout();
        }

        /// <summary>
        /// Handle load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MultipleEraseTicketForm_Load(object sender, EventArgs args)
        {
            ArrayList controls = new ArrayList();
            controls.Add(this.buttonClose);
        }

        /// <summary>
        /// Handle shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MultipleEraseTicketForm_Shown(object sender, EventArgs args)
        {
            // Processes pending messages so the form finishes painting once it is first shown.
            Application.DoEvents();
        }


        /// <summary>
        /// Handle closing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ReadTicketForm_FormClosing(object sender, FormClosingEventArgs args)
        {
        }

        /// <summary>
        /// Handle closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ReadTicketForm_FormClosed(object sender, FormClosedEventArgs args)
        {
        }
    }
}
