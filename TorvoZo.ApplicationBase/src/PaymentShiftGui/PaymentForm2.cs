/*
 * A fixed dialog that lets the user pick one payment method for an amount, plus a bank card issuer
 * if one applies, and returns a ready-built PaymentItem. The constructor builds one item per
 * payment type in advance, in the same order as the rows of listBoxPaymentItems, so a list row
 * index is also an index into _paymentItems. The issuer list box maps to _bankcardIssuer the same
 * way. The caller closes the dialog with the apply button and then reads Payment, which combines
 * both selections and attaches an issuer only to electronic items.
 */
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.PaymentShifts;
using System;
using System.Collections.Generic;
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.SalesServices;
using System.Windows.Forms;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;
using System.Drawing;
using TorvoZo.Common.Financial;

namespace TorvoZo.ApplicationBase.PaymentShiftGui
{
    /// <summary>
    /// Small dialog for selecting some payment information
    /// </summary>
    public class PaymentForm2 : Form
    {
        #region variables
        /// <summary>
        /// Matches listBoxPaymentItems row for row: entry i is the item for row i. Payment and the
        /// selection handler both rely on this.
        /// </summary>
        List<PaymentItem> _paymentItems = new List<PaymentItem>();
        /// <summary>
        /// Stays null when the constructor gets no issuer list. In that case Payment never assigns
        /// an issuer.
        /// </summary>
        List<BankCardIssuer> _bankcardIssuer = null;
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private SdButton buttonApply;
        private System.Windows.Forms.ListBox listBoxPaymentItems;
        private System.Windows.Forms.Label labelTimestamp;
        private System.Windows.Forms.Label labelTransactionNumber;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.ListBox listBoxBankcardIssuer;
        #endregion

        #region constructors
        /// <summary>
        /// Constructor, initializer.
        /// </summary>
        public PaymentForm2(List<PaymentType> paymentTypes, List<BankCardIssuer> cardIssuers, DateTime timestamp, Money amount, string transactionNumber)
        {
            // Creates the labels and list boxes that the rest of the constructor fills.
            InitializeComponent();

            if (paymentTypes == null)
                throw new ArgumentNullException("paymentTypes");
            // An empty list is rejected because the constructor later selects row 0, and Payment
            // indexes by the selected row. Neither works when the list box has no rows.
            if (paymentTypes.Count == 0)
                throw new InvalidOperationException("No payment types defined.");

            labelTimestamp.Text = timestamp.ToLongDateString() + " " + timestamp.ToLongTimeString();
            labelAmount.Text = amount.Currency.CurrencySymbol + " " + amount.AmountString;
            labelTransactionNumber.Text = transactionNumber;

            foreach (PaymentType paymentType in paymentTypes)
            {
                if (paymentType.Type == PaymentTypeEnum.Electronic)
                {
                    // Each branch appends exactly one item, so the item just added is always the
                    // last one. The list box row added after the branches relies on this.
                    ElectronicPaymentItem electronicPaymentItem;
                    // Electronic items also carry the dialog's timestamp and transaction number,
                    // so their data is complete before the user picks anything.
                    electronicPaymentItem = new ElectronicPaymentItem(paymentType, amount, TorvoZo.Oss.PaymentShifts.PaymentItemUsage.Payment, timestamp, false);
                    electronicPaymentItem.TransactionNumber = transactionNumber;
                    //We are a dummy for OPOS and we take some valid generated value
                    electronicPaymentItem.AuthorizationNumber = string.Format("OPOS_AUTHNO_{0}", DateTime.Now.Ticks.ToString());
                    _paymentItems.Add(electronicPaymentItem);
                }
                else if (paymentType.Type == PaymentTypeEnum.Invoice)
                {
                    PaymentItem p = new PaymentItem(paymentType, amount, TorvoZo.Oss.PaymentShifts.PaymentItemUsage.Payment);
                    // Invoice items get a new contact id each time, so every dialog instance
                    // yields a different id.
                    p.ContactId = Guid.NewGuid();
                    _paymentItems.Add(p);
                }
                else
                    _paymentItems.Add(new PaymentItem(paymentType, amount, TorvoZo.Oss.PaymentShifts.PaymentItemUsage.Payment));
                // Adds the row for the item just appended. For example, a type with ShortName "CC"
                // and LongName "Credit card" appears as "CC, Credit card".
                listBoxPaymentItems.Items.Add(_paymentItems[_paymentItems.Count - 1].PaymentType.ShortName + ", " + _paymentItems[_paymentItems.Count - 1].PaymentType.LongName);
             }

            // Issuers are optional. With a null list the issuer box stays empty and has no
            // selection.
            if (cardIssuers != null)
            {
                // The caller's list is kept by reference, and issuer row i maps to its element i.
                _bankcardIssuer = cardIssuers;
                foreach (BankCardIssuer bankCardIssuer in _bankcardIssuer)
                    listBoxBankcardIssuer.Items.Add(bankCardIssuer.ShortName + ", " + bankCardIssuer.LongName);
                // Preselects the first issuer, so Payment has an issuer to assign even if the user
                // never touches this box.
                if (listBoxBankcardIssuer.Items.Count > 0)
                    listBoxBankcardIssuer.SelectedIndex = 0;
            }

            // Setting the index raises SelectedIndexChanged, which enables or disables the issuer
            // box for the first item. It has to come last because the handler indexes
            // _paymentItems, which must already be complete.
            listBoxPaymentItems.SelectedIndex = 0;
        }

        /// <summary>
        /// The selected payment item.
        /// </summary>
        public PaymentItem Payment
        {
            get 
            {
                // The issuer is written into the stored item itself, so every read changes and
                // returns the same object. Non-electronic items, a missing issuer list or no
                // issuer selection leave the item as it was built.
                if (_paymentItems[listBoxPaymentItems.SelectedIndex] is ElectronicPaymentItem && _bankcardIssuer != null && listBoxBankcardIssuer.SelectedIndex >= 0)
                    ((ElectronicPaymentItem)_paymentItems[listBoxPaymentItems.SelectedIndex]).BankCardIssuer = _bankcardIssuer[listBoxBankcardIssuer.SelectedIndex];
                return _paymentItems[listBoxPaymentItems.SelectedIndex]; 
            }
        }
        #endregion

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The dialog has no control box, so this button is the visible way to close it. The
            // caller then reads Payment.
            Close();
        }

        private void listBoxPaymentItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only electronic items take an issuer, so the issuer box is usable only while one of
            // them is selected.
            if (_paymentItems[listBoxPaymentItems.SelectedIndex] is ElectronicPaymentItem)
                listBoxBankcardIssuer.Enabled = true;
            else
                listBoxBankcardIssuer.Enabled = false;
        }

        #region overrides from form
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentForm2));
            this.buttonApply = new SdButton();
            this.listBoxPaymentItems = new System.Windows.Forms.ListBox();
            this.labelTimestamp = new System.Windows.Forms.Label();
            this.labelTransactionNumber = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.listBoxBankcardIssuer = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // buttonApply
            // 
            this.buttonApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.ForeColor = System.Drawing.Color.White;
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // listBoxPaymentItems
            // 
            this.listBoxPaymentItems.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxPaymentItems, "listBoxPaymentItems");
            this.listBoxPaymentItems.Name = "listBoxPaymentItems";
            this.listBoxPaymentItems.SelectedIndexChanged += new System.EventHandler(this.listBoxPaymentItems_SelectedIndexChanged);
            // 
            // labelTimestamp
            // 
            resources.ApplyResources(this.labelTimestamp, "labelTimestamp");
            this.labelTimestamp.Name = "labelTimestamp";
            // 
            // labelTransactionNumber
            // 
            resources.ApplyResources(this.labelTransactionNumber, "labelTransactionNumber");
            this.labelTransactionNumber.Name = "labelTransactionNumber";
            // 
            // labelAmount
            // 
            resources.ApplyResources(this.labelAmount, "labelAmount");
            this.labelAmount.Name = "labelAmount";
            // 
            // listBoxBankcardIssuer
            // 
            this.listBoxBankcardIssuer.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxBankcardIssuer, "listBoxBankcardIssuer");
            this.listBoxBankcardIssuer.Name = "listBoxBankcardIssuer";
            // 
            // PaymentForm2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.listBoxBankcardIssuer);
            this.Controls.Add(this.labelAmount);
            this.Controls.Add(this.labelTransactionNumber);
            this.Controls.Add(this.labelTimestamp);
            this.Controls.Add(this.listBoxPaymentItems);
            this.Controls.Add(this.buttonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaymentForm2";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
