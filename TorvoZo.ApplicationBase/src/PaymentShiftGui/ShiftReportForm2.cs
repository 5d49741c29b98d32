/*
 * A read-only dialog that writes a plain-text summary of a shift search into a rich text box. It
 * lists the search range, the report time, the number of shifts found and the search criteria,
 * then one block per shift with its type, id, accounting date, open and close times and status.
 * The constructor builds the controls and fills the text at once through ViewShifts. ViewShifts
 * writes only through AppendToView and AppendToViewNewline. The amount lines print zero with an
 * empty currency symbol, because both totals keep their starting values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.SalesServices;
using TorvoZo.ApplicationBase.SdStyleGuideControls;

namespace TorvoZo.ApplicationBase.PaymentShiftGui
{
    /// <summary>
    /// Shows the result of creating a new shift report, i.e. listing all the shifts. Kind of in-place-report...
    /// </summary>
    public class ShiftReportForm2 : System.Windows.Forms.Form
    {
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private SdButton buttonClose;
        private System.Windows.Forms.RichTextBox richTextBoxShifts;
        #endregion

        #region constructors/destructor
        /// <summary>
        /// Constructor, initializer.
        /// </summary>
        public ShiftReportForm2(List<Shift> shifts, ShiftSearchCriteria shiftSearchCriteria)
        {
            // Has to run before ViewShifts, which writes into the rich text box created here.
            InitializeComponent();
            ViewShifts(shifts, shiftSearchCriteria);
        }

        /// <summary>
        /// Controls cleanup of resources.
        /// </summary>
        /// <param name="disposing">Indicates whether or not the user code should
        /// release managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Nothing here clears the text box, so calling this again appends a second report below
        /// the first.
        /// </summary>
        public void ViewShifts(List<Shift> shifts, ShiftSearchCriteria shiftSearchCriteria)
        {
            // Never assigned afterwards, so each amount line has only a space before the number.
            // With a culture that uses a decimal point this gives "Total Amount= 0.0".
            string currencySymbol = String.Empty;
            decimal totalAmount = 0.0M;
            decimal currentShiftAmount = 0.0M;

            // An open timestamp that is not set is shown as an empty string. A null shifts list
            // throws at Count.
            AppendToView("Open time range=" + shiftSearchCriteria.FromOpenTimestamp.ToString() + " - " + shiftSearchCriteria.ToOpenTimestamp.ToString(), 0);
            // Uses the local time at the moment the report is built.
            AppendToView("DateTime of shift report =" + DateTime.Now.ToString(), 0);
            AppendToView("Shifts found =" + shifts.Count.ToString(), 0);

            string shiftStatus = String.Empty;
            string pointOfSaleId = String.Empty;
            string toOpenTimestamp = String.Empty;
            // Unset criteria become empty strings, so the criteria line keeps only the separating
            // spaces. With nothing set it reads "SearchCriteria =" followed by two spaces.
            if (shiftSearchCriteria.ShiftStatus.HasValue)
                shiftStatus = shiftSearchCriteria.ShiftStatus.ToString();
            if (shiftSearchCriteria.PointOfSaleId.HasValue)
                pointOfSaleId = shiftSearchCriteria.PointOfSaleId.ToString();
            if (shiftSearchCriteria.ToOpenTimestamp.HasValue)
                toOpenTimestamp = shiftSearchCriteria.ToOpenTimestamp.ToString();
            AppendToView("SearchCriteria =" + shiftStatus + " " + pointOfSaleId + " " + toOpenTimestamp, 0);
            AppendToViewNewline();

            foreach (Shift shift in shifts)
            {
                string type = string.Empty;
                // A shift that is neither a UserShift nor a PointOfSaleShift is labelled "Unknown"
                // rather than rejected.
                if (shift is UserShift)
                    type = "UserShift";
                else if (shift is PointOfSaleShift)
                    type = "PointOfSaleShift";
                else
                    type = "Unknown";

                // A shift with no close time shows "?" instead of a blank.
                string closeTimestamp = "?";
                if ((shift.CloseTimestamp.HasValue))
                    closeTimestamp = shift.CloseTimestamp.ToString();

                // Stays empty when no accounting date is set. AppendToView then writes no line for
                // it, so that shift's block is one line shorter.
                string accDate = string.Empty;
                if (shift.AccountingDate.HasValue)
                    accDate = "Accounting Date =" + shift.AccountingDate.ToString();

                AppendToView("Type =" + type, 0);
                AppendToView("Id ='" + shift.Id.ToString() + "'", 0);
                AppendToView(accDate, 0);
                AppendToView("Open =" + shift.OpenTimestamp.ToString(), 0);
                AppendToView("Close =" + closeTimestamp, 0);
                AppendToView("Status =" + shift.Status.ToString(), 0);
                // Reset for each shift and never added to totalAmount, so every shift line shows
                // zero and so does the final total.
                currentShiftAmount = 0.0M;
                AppendToView("Total Amount Shift=" + currencySymbol + " " + currentShiftAmount.ToString(), 0);
                AppendToViewNewline();
            }
            // Together with the newline after the last shift block, this leaves a blank line
            // before the grand total.
            AppendToViewNewline();
            AppendToView("Total Amount=" + currencySymbol + " " + totalAmount.ToString(), 0);
        }
        #endregion

        #region helpers
        private void AppendToViewNewline()
        {
            // Writes only "\n", which is the line separator AppendToView also uses.
            this.richTextBoxShifts.AppendText("\n");
        }

        private void AppendToView(string data, int indent)
        {
            // Empty text writes nothing, not even the newline. A null string throws here.
            if (data.Length == 0)
                return;
            // Each indent level adds one tab. Every call in this class passes 0.
            for (int i = 0; i < indent; i++)
            {
                this.richTextBoxShifts.AppendText("\t");
            }
            this.richTextBoxShifts.AppendText(data + "\n");
        }
        #endregion
        #region GUI-Events
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftReportForm2));
            this.buttonClose = new SdButton();
            this.richTextBoxShifts = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // richTextBoxShifts
            // 
            resources.ApplyResources(this.richTextBoxShifts, "richTextBoxShifts");
            this.richTextBoxShifts.BackColor = System.Drawing.Color.White;
            this.richTextBoxShifts.Name = "richTextBoxShifts";
            this.richTextBoxShifts.ReadOnly = true;
            // 
            // ShiftReportForm2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.richTextBoxShifts);
            this.Controls.Add(this.buttonClose);
            this.Name = "ShiftReportForm2";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
