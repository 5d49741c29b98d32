using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Orders;
using TorvoZo.TicketingInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    public class GreenPassCheckInForm : Form
    {
        private GreenPassService _greenPassService;
        private TorvoZo.Oss.SalesServices.SalesServiceManager _salesServiceManager;
        private bool _afterProduction;
        private GreenPassCheckPanel _greenPassCheckPanel;

        private GreenPassCheckInForm(GreenPassService greenPassService, TorvoZo.Oss.SalesServices.SalesServiceManager salesServiceManager, bool afterProduction)
        {
            _greenPassService = greenPassService;
            _salesServiceManager = salesServiceManager;
            _afterProduction = afterProduction;
            InitializeComponent();
        }


        public GreenPassCheckInForm(Order order, GreenPassService greenPassService, TorvoZo.Oss.SalesServices.SalesServiceManager salesServiceManager, bool afterProduction)
            : this(greenPassService, salesServiceManager, afterProduction)
        {
            var ticketItems = new List<TicketItem>();

            //Check if order contains empty permissions
            bool bReloadOrder = false;
            foreach (var totalTicketItem in order.TotalTicketItems)
            {
                foreach (TicketItem assignedTicketItem in ((TicketItemBase)totalTicketItem).AssignedTicketItems)
                {
                    if (string.IsNullOrEmpty(assignedTicketItem.PermissionSerialNumber))
                    {
                        bReloadOrder = true;
                        break;
                    }
                    ticketItems.Add(assignedTicketItem);
                }
            }

            //Reload order
            if (bReloadOrder)
            {
                ticketItems.Clear();
                try
                {
                    //Reload order
                    Order reloadedOrder = salesServiceManager.GetOrder(order.Id);

                    foreach (var totalTicketItem in reloadedOrder.TotalTicketItems)
                    {
                        foreach (TicketItem assignedTicketItem in ((TicketItemBase)totalTicketItem).AssignedTicketItems)
                        {
                            ticketItems.Add(assignedTicketItem);
                        }
                    }
                }
                catch (Exception e)
                {
                    TorvoZo.Common.Trace.Trace.WriteException("GreenPassCheckInForm: Could not reload order", e, "*");
                }

            }

            var whiteListEntries = GetWhiteListEntries(ticketItems);
            SetTable(whiteListEntries);
        }

       
        public GreenPassCheckInForm(TorvoZo.Oss.Orders.TicketItem ticketItem, GreenPassService greenPassService, TorvoZo.Oss.SalesServices.SalesServiceManager salesServiceManager, bool afterProduction)
            : this(greenPassService, salesServiceManager, afterProduction)
        {
            var ticketItems = new List<TicketItem>();
            ticketItems.Add(ticketItem);
            
            var whiteListEntries = GetWhiteListEntries(ticketItems);          
            SetTable(whiteListEntries);
        }



        public GreenPassCheckInForm(GpcWhiteListEntry gpcWhiteListEntry, GreenPassService greenPassService, TorvoZo.Oss.SalesServices.SalesServiceManager salesServiceManager, bool afterProduction)
           : this(greenPassService, salesServiceManager, afterProduction)
        {
          SetTable(new List<GpcWhiteListEntry>() { gpcWhiteListEntry });
        }

        public static bool IncludesEditableItems(Order order)
        {
            if (order == null)
            {
                return false;
            }

            if (order.IsNotProduced)
            {
                return false;
            }

            if (order.TotalTicketItemsCount == 0)
            {
                return false;
            }

            foreach (var totalItem in order.TotalTicketItems)
            {
                foreach (var item in totalItem.AssignedTicketItems)
                {
                    if (IncludesEditableItems((TicketItem)item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool IncludesEditableItems(TicketItem ticketItem)
        {
            if ((!string.IsNullOrEmpty(ticketItem.PermissionSerialNumber)) && ticketItem.Identification != null && !string.IsNullOrEmpty(ticketItem.Identification.ToString()))
            {
                if (!ticketItem.ParentTicketOrderItem.HasExternalContingentSystemProduct)
                {
                    return true;
                }
            }
            return false;
        }
        #region private methods


        private Label GetLabel(string text)
        {
            return new System.Windows.Forms.Label() { Text = text, };
        }

        private List<GpcWhiteListEntry> GetWhiteListEntries(List<TicketItem> ticketItems)
        {
            var whiteListEntries = new List<GpcWhiteListEntry>();

            foreach (var ticketItem in ticketItems)
            {
                try
                {
                    //Skip if permission number is empty
                    if (string.IsNullOrEmpty(ticketItem.PermissionSerialNumber))
                    {
                        continue;
                    }

                    //Skip if ticket item product is an external contingent system product
                    if (ticketItem.ParentTicketOrderItem.HasExternalContingentSystemProduct)
                    {
                        continue;
                    }

                    //Skip if data carrier is empty
                    if (ticketItem.Identification == null)
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(ticketItem.Identification.ToString()))
                    {
                        continue;
                    }

                    DateTime? validTo = DateTime.MinValue;
                    if ((ticketItem.Permission != null) && ticketItem.Permission.ValidTo.HasValue)
                    {
                        if (ticketItem.Permission.ValidTo.Value >= ticketItem.ParentTicketOrderItem.ValidFrom)
                        { 
                            validTo = ticketItem.Permission.ValidTo.Value;
                        }
                    }

                    if ((validTo.HasValue == false) || (validTo.Value == DateTime.MinValue))
                    {
                        //We didn't get the valid to date of the ticket item - use TicketProduct to calculate valid to
                        validTo = SalesServiceManagerHelper.CalculateValidTo(ticketItem.ParentTicketOrderItem.TicketProduct, ticketItem.ParentTicketOrderItem.ValidFrom); //calculate from product info
                    }

                    //For performance reasons just get validto from the device if there are a few ticket items
                    if ((validTo.HasValue == false) || (validTo.Value == DateTime.MinValue) && ticketItems.Count < 7)
                    {
                        try
                        {
                            //Get permission validto from device
                            var contractorId = _salesServiceManager.GetContractorIdForProduct(ticketItem.ParentTicketOrderItem.ProductId);
                            var permissionData = _salesServiceManager.GetPermissionInfo(ticketItem.PermissionSerialNumber, contractorId, 5000);
                            if (permissionData != null)
                            {
                                if (permissionData.ActiveTo != null)
                                {
                                    validTo = permissionData.ActiveTo;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }


                    //Try to get green pass registration date (only necessary/allowed for not produced orders)                     
                    DateTime greenPassDate = DateTime.MinValue;
                    if (_afterProduction == false)
                    {
                        try
                        {
                            string dataCarrierId =  ticketItem.Identification.ToString();
                            DataCarrierDescriptor cd = ticketItem.Identification as DataCarrierDescriptor;
                            if (cd != null)
                            {
                                dataCarrierId = cd.ChipId.ToString() + "-" + cd.SerialNumber.ToString();
                            }

                            greenPassDate = GetGreenPassDate(ticketItem.PermissionSerialNumber, dataCarrierId, _greenPassService);
                        }
                        catch (Exception e)
                        {
                            TorvoZo.Common.Trace.Trace.WriteException("GreenPassCheckInForm::GetWhiteListEntries: Could not retrieve ticket status", e, "*");
                        }
                    }

                    //Add white list entry                    
                    var contactName = "";
                    if (ticketItem.ContactId != Guid.Empty)
                    {
                        var attr = ticketItem.GetFirstAttribute("TorvoZo.Oss.SalesServices.Reporting.Contact.Name", null, null);
                        if (attr != null && attr.Value is string) contactName = attr.Value as string;
                    }
                    var item = new GpcWhiteListEntry()
                    {
                        TicketName = ticketItem.ParentTicketOrderItem.ProductName,
                        DataCarrierId = ticketItem.Identification.ToString(),
                        PermissionId = ticketItem.PermissionSerialNumber,
                        ExpiryDate = validTo.Value,
                        GreenPassDate = greenPassDate,
                        ContactName = contactName,
                        SingleDayRegistrationLimited = false,
                    };

                    //Set data carrier to id#serial when type is DataCarrierDescriptor
                    DataCarrierDescriptor cd1 = ticketItem.Identification as DataCarrierDescriptor;
                    if (cd1 != null)
                    {
                        item.DataCarrierId = cd1.ChipId.ToString() + "-" + cd1.SerialNumber.ToString();
                    }

                    //Append consumer category to ticket name
                    if ((ticketItem.ParentTicketOrderItem.ConsumerCategory != null) && (!string.IsNullOrEmpty(ticketItem.ParentTicketOrderItem.ConsumerCategory.DisplayName)) )
                    {
                        item.TicketName = item.TicketName + " - " + ticketItem.ParentTicketOrderItem.ConsumerCategory.DisplayName;
                    }

                    whiteListEntries.Add(item);
                }
                catch (Exception e)
                {
                    TorvoZo.Common.Trace.Trace.WriteException("GreenPassCheckInForm::GetWhiteListEntries: Could not add whitelist entry!", e, "*");
                }
            }
            return whiteListEntries;
        }

        private void SetTable(List<GpcWhiteListEntry> whiteListEntries)
        {
            //Add table with entries
            try
            {
                _greenPassCheckPanel = new GreenPassCheckPanel(whiteListEntries, _greenPassService.MaxRegistrationDays, panelGreenPassSelection);
            }
            catch (Exception e)
            {
                TorvoZo.Common.Trace.Trace.WriteException("GreenPassCheckInForm::SetTable: Could not initialize green pass check panel", e, "*");
            }

        }

        public static DateTime GetGreenPassDate(string pid, string dcid, GreenPassService greenPassService)
        {
            DateTime greenPassDate = DateTime.MinValue;
            var whiteListEntry = greenPassService.GetTicketStatus(pid, dcid);
            if (whiteListEntry != null)
            {
                if (whiteListEntry.BelowAgeLimit)
                {
                    greenPassDate = DateTime.MaxValue;
                }
                else
                {
                    //Note: Always set proper timezone within the gpc webservice c# code
                    greenPassDate = whiteListEntry.DccValidUntil;
                }
            }
            else
            {
                TorvoZo.Common.Trace.Trace.Write("No gpc whitelist entry found for  " + pid + "/" + dcid, System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
            }

            return greenPassDate;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            //Register ticket status for edited items
            try
            {
                //Get updated items
                List<GpcWhiteListEntry> updateItems = _greenPassCheckPanel.GetGreenPassUpdateList();

                bool bErrorOccured = false;
                foreach (var updateItem in updateItems)
                {
                    TorvoZo.Common.Trace.Trace.Write("Update Gpc Whitelistentry for pid/dcid " + updateItem.PermissionId + "/" + updateItem.DataCarrierId + " to " + updateItem.GreenPassDate.ToShortDateString(), System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
                    try
                    {
                        bool belowAgeLimit = updateItem.GreenPassDate == DateTime.MaxValue;
                        DateTime validUntil = updateItem.GreenPassDate;
                        if (validUntil == DateTime.MinValue)
                        {
                            validUntil = new DateTime(2000, 01, 01); //don't write DateTime.MinValue to server
                        }
                        if (belowAgeLimit)
                        {
                            //below age limit - register for one year
                            validUntil = System.DateTime.Now.AddYears(1);
                        }

                        //Do the registration
                        var result = _greenPassService.RegisterTicketStatus(updateItem.PermissionId, updateItem.DataCarrierId, validUntil,  belowAgeLimit);

                        if ((result== torvozo.com.tdi.gpc.v1.data.OperationResult.OK) || (result == torvozo.com.tdi.gpc.v1.data.OperationResult.OKWithBelowAgeLimitFlag))
                        {
                            TorvoZo.Common.Trace.Trace.Write("Successful gpc registration for pid/dcid " + updateItem.PermissionId + "/" + updateItem.DataCarrierId + " to " + updateItem.GreenPassDate.ToShortDateString(), System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
                        }
                        else
                        {
                            TorvoZo.Common.Trace.Trace.Write("Could not do the gpc registration for pid/dcid " + updateItem.PermissionId + "/" + updateItem.DataCarrierId + " to " + updateItem.GreenPassDate.ToShortDateString() + " with status " + result.ToString(), System.Diagnostics.TraceLevel.Error, "Cashdesk", "OPOS");
                            bErrorOccured = true;
                        }

                        
                    }
                    catch (Exception e3)
                    {
                        TorvoZo.Common.Trace.Trace.WriteException("GreenPassCheckInForm: Could not do the gpc registration!", e3, "*");
                        bErrorOccured = true;
                    }
                }

                if (bErrorOccured)
                {
                        string msg = Properties.Resources.GpcRegistrationErrorInfo;
                        string caption = Properties.Resources.GpcRegistrationErrorHeader;
                        System.Windows.Forms.MessageBox.Show(this, msg, caption, MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
            catch
            {
                string msg = Properties.Resources.GpcRegistrationErrorInfo;
                string caption = Properties.Resources.GpcRegistrationErrorHeader;
                System.Windows.Forms.MessageBox.Show(this, msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        #endregion

        #region dialog stuff
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GreenPassCheckInForm));
            panelUserControl = new System.Windows.Forms.Panel();
            labelApprovalReceived = new Label();
            labelInfoText = new Label();
            panelGreenPassSelection = new System.Windows.Forms.Panel();
            buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.buttonOK = new ApplicationBase.SdStyleGuideControls.SdButton();
            panelUserControl.SuspendLayout();
            buttonsRightflowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // panelUserControl
            // 
            panelUserControl.BackColor = System.Drawing.Color.White;
            this.panelUserControl.Controls.Add(labelApprovalReceived);            
            panelUserControl.Controls.Add(labelInfoText);
            panelUserControl.Controls.Add(panelGreenPassSelection);
            panelUserControl.Controls.Add(buttonsRightflowLayoutPanel);
            resources.ApplyResources(panelUserControl, "panelUserControl");
            panelUserControl.Name = "panelUserControl";
            // 
            // labelApprovalReceived
            // 
            resources.ApplyResources(labelApprovalReceived, "labelApprovalReceived");
            labelApprovalReceived.BackColor = System.Drawing.Color.FromArgb(255, 243, 206);
            labelApprovalReceived.Name = "labelApprovalReceived";
            // 
            // labelInfoText
            // 
            resources.ApplyResources(labelInfoText, "labelInfoText");
            labelInfoText.BackColor = System.Drawing.Color.FromArgb(255, 243, 206);
            labelInfoText.Name = "labelInfoText";
            // 
            // panelGreenPassSelection
            // 
            resources.ApplyResources(panelGreenPassSelection, "panelGreenPassSelection");
            panelGreenPassSelection.Name = "panelGreenPassSelection";
            // 
            // buttonsRightflowLayoutPanel
            // 
            resources.ApplyResources(buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
            buttonsRightflowLayoutPanel.Controls.Add(this.buttonCancel);
            buttonsRightflowLayoutPanel.Controls.Add(this.buttonOK);
            buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
            this.buttonOK.ForeColor = System.Drawing.Color.White;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // GreenPassCheckInForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;           
            Controls.Add(panelUserControl);
            Name = "GreenPassCheckInForm";     
            

            panelUserControl.ResumeLayout(false);
            buttonsRightflowLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion


        // Required designer variable.
        private IContainer components = null;

        private Panel panelUserControl;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
        private FlowLayoutPanel buttonsRightflowLayoutPanel;
        private Label labelInfoText;
        private Panel panelGreenPassSelection;
        private Label labelApprovalReceived;

        #endregion
    }
}
