namespace TorvoZo.OposCashDesk
{
    partial class ConfiguratorCtrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguratorCtrl));
            this.ctrlConfiguration = new System.Windows.Forms.TabControl();
            this.tbpgConnections = new System.Windows.Forms.TabPage();
            this.panelMultiKeyLogon = new System.Windows.Forms.Panel();
            this.buttonDelete = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.buttonChange = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.buttonNew = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.listViewKeyLogonClients = new System.Windows.Forms.ListView();
            this.columnHeaderKey = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderClient = new System.Windows.Forms.ColumnHeader();
            this.checkBoxMultiKeyLogon = new System.Windows.Forms.CheckBox();
            this.checkBoxKeyLogon = new System.Windows.Forms.CheckBox();
            this.tbxHost = new System.Windows.Forms.TextBox();
            this.lblHost = new System.Windows.Forms.Label();
            this.tbxUser = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbxPassword = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblClient = new System.Windows.Forms.Label();
            this.tbxClient = new System.Windows.Forms.TextBox();
            this.tbpgPrinter = new System.Windows.Forms.TabPage();
            this.btnWindowsPrinter = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.chkTicketSoftEject = new System.Windows.Forms.CheckBox();
            this.lblEraseIntensityPercent = new System.Windows.Forms.Label();
            this.lblPrintIntensityPercent = new System.Windows.Forms.Label();
            this.btnTrayConfig = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.btnResetDevice = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.btnMaintenanceApp = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.lblEraseIntensity = new System.Windows.Forms.Label();
            this.lblPrintIntensity = new System.Windows.Forms.Label();
            this.tbrEraseIntensity = new System.Windows.Forms.TrackBar();
            this.tbrPrintIntensity = new System.Windows.Forms.TrackBar();
            this.cmbPrinterPort = new System.Windows.Forms.ComboBox();
            this.lblPrinterPort = new System.Windows.Forms.Label();
            this.lblTickets = new System.Windows.Forms.Label();
            this.lsvTickets = new System.Windows.Forms.ListView();
            this.columnChipIds = new System.Windows.Forms.ColumnHeader();
            this.cmbPrinterType = new System.Windows.Forms.ComboBox();
            this.lblPrinterType = new System.Windows.Forms.Label();
            this.tbpgFiscal = new System.Windows.Forms.TabPage();
            this.btnServiceDlg = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.pnlCurrencyCode = new System.Windows.Forms.Panel();
            this.tbxCurrencyCode = new System.Windows.Forms.TextBox();
            this.pnlCommChannel = new System.Windows.Forms.Panel();
            this.tbxCommChannel = new System.Windows.Forms.TextBox();
            this.grbContractor = new System.Windows.Forms.GroupBox();
            this.cmbCountryCode = new System.Windows.Forms.ComboBox();
            this.tbxContractorZip = new System.Windows.Forms.TextBox();
            this.tbxContractorCity = new System.Windows.Forms.TextBox();
            this.tbxContractorAddress2 = new System.Windows.Forms.TextBox();
            this.tbxContractorAddress1 = new System.Windows.Forms.TextBox();
            this.tbxContractorName = new System.Windows.Forms.TextBox();
            this.lblContractorCountry = new System.Windows.Forms.Label();
            this.lblContractorCity = new System.Windows.Forms.Label();
            this.lblContractorZip = new System.Windows.Forms.Label();
            this.lblContractorAddress2 = new System.Windows.Forms.Label();
            this.lblContractorAddress1 = new System.Windows.Forms.Label();
            this.lblContractorName = new System.Windows.Forms.Label();
            this.tbxDeviceId = new System.Windows.Forms.TextBox();
            this.tbxTaxNumber = new System.Windows.Forms.TextBox();
            this.lblDeviceId = new System.Windows.Forms.Label();
            this.lblTaxNumber = new System.Windows.Forms.Label();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.lblCommChannel = new System.Windows.Forms.Label();
            this.tbpgView = new System.Windows.Forms.TabPage();
            this.panelLanguageBar = new System.Windows.Forms.Panel();
            this.toolStripLanguage = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonDefaultLanguage = new System.Windows.Forms.ToolStripButton();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.tbpgReceipt = new System.Windows.Forms.TabPage();
            this.groupBoxReceiptParameter = new System.Windows.Forms.GroupBox();
            this.chkAllowPrintingOfReceiptFromTransactionList = new System.Windows.Forms.CheckBox();
            this.lblNumberOfReceiptCopies = new System.Windows.Forms.Label();
            this.numericUpDownNumberOfReceipts = new System.Windows.Forms.NumericUpDown();
            this.checkBoxAddressHeaderOnReceipt = new System.Windows.Forms.CheckBox();
            this.chkBoxAutoReceipt = new System.Windows.Forms.CheckBox();
            this.groupBoxReceiptTemplateSelection = new System.Windows.Forms.GroupBox();
            this.chkBoxSmallPickupReceipt = new System.Windows.Forms.CheckBox();
            this.listBoxReceiptTemplates = new System.Windows.Forms.ListBox();
            this.buttonReceiptTemplateAdd = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.buttonReceiptTemplateRemove = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.tbpgReservation = new System.Windows.Forms.TabPage();
            this.chkBoxBulkReservationProduction = new System.Windows.Forms.CheckBox();
            this.lblPickUpReceiptBarcodeType = new System.Windows.Forms.Label();
            this.comboBoxBarcodeTypes = new System.Windows.Forms.ComboBox();
            this.checkBoxAllowReservations = new System.Windows.Forms.CheckBox();
            this.tbpgEnvironment = new System.Windows.Forms.TabPage();
            this.groupBoxSerices = new System.Windows.Forms.GroupBox();
            this.lblPermissionService = new System.Windows.Forms.Label();
            this.lblServiceTimout = new System.Windows.Forms.Label();
            this.pictureBoxConfigurationService = new System.Windows.Forms.PictureBox();
            this.tbxServiceTimeout = new System.Windows.Forms.TextBox();
            this.tbxUrlConfigurationService = new System.Windows.Forms.TextBox();
            this.tbxUrlPermissionService = new System.Windows.Forms.TextBox();
            this.lblConfigurationService = new System.Windows.Forms.Label();
            this.lblSalesService = new System.Windows.Forms.Label();
            this.progressBarCheckServices = new System.Windows.Forms.ProgressBar();
            this.tbxUrlSalesService = new System.Windows.Forms.TextBox();
            this.pictureBoxContactService = new System.Windows.Forms.PictureBox();
            this.lblInventoryService = new System.Windows.Forms.Label();
            this.pictureBoxInventoryService = new System.Windows.Forms.PictureBox();
            this.tbxUrlInventoryService = new System.Windows.Forms.TextBox();
            this.pictureBoxSalesService = new System.Windows.Forms.PictureBox();
            this.lblContactService = new System.Windows.Forms.Label();
            this.pictureBoxPermissionService = new System.Windows.Forms.PictureBox();
            this.tbxUrlContactService = new System.Windows.Forms.TextBox();
            this.buttonCheckServices = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.groupBoxTracve = new System.Windows.Forms.GroupBox();
            this.labelSendTraceFile = new System.Windows.Forms.Label();
            this.lblTracelevel = new System.Windows.Forms.Label();
            this.comboBoxTracelevel = new System.Windows.Forms.ComboBox();
            this.buttonSendTraceFile = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.checkBoxIsWSTrace = new System.Windows.Forms.CheckBox();
            this.buttonViewTraceFile = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.tabPageOnline = new System.Windows.Forms.TabPage();
            this.checkBoxReadTicketSerialNumberOnly = new System.Windows.Forms.CheckBox();
            this.tbxPointOfSale = new System.Windows.Forms.TextBox();
            this.labelPos = new System.Windows.Forms.Label();
            this.labelOrganization = new System.Windows.Forms.Label();
            this.tbxOrganization = new System.Windows.Forms.TextBox();
            this.tabPagePaymentShift = new System.Windows.Forms.TabPage();
            this.dateTimePickerShiftTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerShiftFrom = new System.Windows.Forms.DateTimePicker();
            this.comboBoxShiftStatus = new System.Windows.Forms.ComboBox();
            this.lblPaymentShiftService = new System.Windows.Forms.Label();
            this.tbxUrlPaymentShiftService = new System.Windows.Forms.TextBox();
            this.buttonShiftReport = new ApplicationBase.SdStyleGuideControls.SdButton();
            this.checkBoxPaymentRandom = new System.Windows.Forms.CheckBox();
            this.tabPageContactAssigment = new System.Windows.Forms.TabPage();
            this.chkBoxCreateNewContactByDefault = new System.Windows.Forms.CheckBox();
            this.chkBoxForceContactAssignment = new System.Windows.Forms.CheckBox();
            this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.ctrlConfiguration.SuspendLayout();
            this.tbpgConnections.SuspendLayout();
            this.panelMultiKeyLogon.SuspendLayout();
            this.tbpgPrinter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbrEraseIntensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrPrintIntensity)).BeginInit();
            this.tbpgFiscal.SuspendLayout();
            this.pnlCurrencyCode.SuspendLayout();
            this.pnlCommChannel.SuspendLayout();
            this.grbContractor.SuspendLayout();
            this.tbpgView.SuspendLayout();
            this.panelLanguageBar.SuspendLayout();
            this.toolStripLanguage.SuspendLayout();
            this.tbpgReceipt.SuspendLayout();
            this.groupBoxReceiptParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfReceipts)).BeginInit();
            this.groupBoxReceiptTemplateSelection.SuspendLayout();
            this.tbpgReservation.SuspendLayout();
            this.tbpgEnvironment.SuspendLayout();
            this.groupBoxSerices.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfigurationService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInventoryService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSalesService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPermissionService)).BeginInit();
            this.groupBoxTracve.SuspendLayout();
            this.tabPageOnline.SuspendLayout();
            this.tabPagePaymentShift.SuspendLayout();
            this.tabPageContactAssigment.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlConfiguration
            // 
            this.ctrlConfiguration.Controls.Add(this.tbpgConnections);
            this.ctrlConfiguration.Controls.Add(this.tbpgPrinter);
            this.ctrlConfiguration.Controls.Add(this.tbpgFiscal);
            this.ctrlConfiguration.Controls.Add(this.tbpgView);
            this.ctrlConfiguration.Controls.Add(this.tbpgReceipt);
            this.ctrlConfiguration.Controls.Add(this.tbpgReservation);
            this.ctrlConfiguration.Controls.Add(this.tabPageContactAssigment);
            this.ctrlConfiguration.Controls.Add(this.tbpgEnvironment);
            this.ctrlConfiguration.Controls.Add(this.tabPageOnline);
            this.ctrlConfiguration.Controls.Add(this.tabPagePaymentShift);
            resources.ApplyResources(this.ctrlConfiguration, "ctrlConfiguration");
            this.ctrlConfiguration.Name = "ctrlConfiguration";
            this.ctrlConfiguration.SelectedIndex = 0;
            // 
            // tbpgConnections
            // 
            this.tbpgConnections.AllowDrop = true;
            this.tbpgConnections.BackColor = System.Drawing.Color.White;
            this.tbpgConnections.Controls.Add(this.panelMultiKeyLogon);
            this.tbpgConnections.Controls.Add(this.checkBoxMultiKeyLogon);
            this.tbpgConnections.Controls.Add(this.checkBoxKeyLogon);
            this.tbpgConnections.Controls.Add(this.tbxHost);
            this.tbpgConnections.Controls.Add(this.lblHost);
            this.tbpgConnections.Controls.Add(this.tbxUser);
            this.tbpgConnections.Controls.Add(this.lblPassword);
            this.tbpgConnections.Controls.Add(this.tbxPassword);
            this.tbpgConnections.Controls.Add(this.lblUser);
            this.tbpgConnections.Controls.Add(this.lblClient);
            this.tbpgConnections.Controls.Add(this.tbxClient);
            resources.ApplyResources(this.tbpgConnections, "tbpgConnections");
            this.tbpgConnections.Name = "tbpgConnections";
            this.tbpgConnections.UseVisualStyleBackColor = true;
            this.tbpgConnections.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbpgConnections_DragDrop);
            this.tbpgConnections.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbpgConnections_DragEnter);
            // 
            // panelMultiKeyLogon
            // 
            resources.ApplyResources(this.panelMultiKeyLogon, "panelMultiKeyLogon");
            this.panelMultiKeyLogon.Controls.Add(this.buttonDelete);
            this.panelMultiKeyLogon.Controls.Add(this.buttonChange);
            this.panelMultiKeyLogon.Controls.Add(this.buttonNew);
            this.panelMultiKeyLogon.Controls.Add(this.listViewKeyLogonClients);
            this.panelMultiKeyLogon.Name = "panelMultiKeyLogon";
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            this.buttonDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.buttonDelete.ForeColor = System.Drawing.Color.White;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonChange
            // 
            resources.ApplyResources(this.buttonChange, "buttonChange");
            this.buttonChange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonChange.FlatAppearance.BorderSize = 0;
            this.buttonChange.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonChange.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.buttonChange.ForeColor = System.Drawing.Color.White;
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.UseVisualStyleBackColor = false;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonNew.FlatAppearance.BorderSize = 0;
            this.buttonNew.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.buttonNew.ForeColor = System.Drawing.Color.White;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // listViewKeyLogonClients
            // 
            resources.ApplyResources(this.listViewKeyLogonClients, "listViewKeyLogonClients");
            this.listViewKeyLogonClients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderKey,
            this.columnHeaderClient});
            this.listViewKeyLogonClients.FullRowSelect = true;
            this.listViewKeyLogonClients.GridLines = true;
            this.listViewKeyLogonClients.Name = "listViewKeyLogonClients";
            this.listViewKeyLogonClients.UseCompatibleStateImageBehavior = false;
            this.listViewKeyLogonClients.View = System.Windows.Forms.View.Details;
            this.listViewKeyLogonClients.SelectedIndexChanged += new System.EventHandler(this.listViewKeyLogonClients_SelectedIndexChanged);
            // 
            // columnHeaderKey
            // 
            resources.ApplyResources(this.columnHeaderKey, "columnHeaderKey");
            // 
            // columnHeaderClient
            // 
            resources.ApplyResources(this.columnHeaderClient, "columnHeaderClient");
            // 
            // checkBoxMultiKeyLogon
            // 
            resources.ApplyResources(this.checkBoxMultiKeyLogon, "checkBoxMultiKeyLogon");
            this.checkBoxMultiKeyLogon.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxMultiKeyLogon.Name = "checkBoxMultiKeyLogon";
            this.checkBoxMultiKeyLogon.UseVisualStyleBackColor = false;
            this.checkBoxMultiKeyLogon.CheckedChanged += new System.EventHandler(this.checkBoxMultiKeyLogon_CheckedChanged);
            // 
            // checkBoxKeyLogon
            // 
            resources.ApplyResources(this.checkBoxKeyLogon, "checkBoxKeyLogon");
            this.checkBoxKeyLogon.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxKeyLogon.Name = "checkBoxKeyLogon";
            this.checkBoxKeyLogon.UseVisualStyleBackColor = false;
            this.checkBoxKeyLogon.CheckedChanged += new System.EventHandler(this.checkBoxKeyLogon_CheckedChanged);
            // 
            // tbxHost
            // 
            resources.ApplyResources(this.tbxHost, "tbxHost");
            this.tbxHost.Name = "tbxHost";
            this.tbxHost.TextChanged += new System.EventHandler(this.host_TextChanged);
            // 
            // lblHost
            // 
            resources.ApplyResources(this.lblHost, "lblHost");
            this.lblHost.BackColor = System.Drawing.Color.Transparent;
            this.lblHost.Name = "lblHost";
            // 
            // tbxUser
            // 
            resources.ApplyResources(this.tbxUser, "tbxUser");
            this.tbxUser.Name = "tbxUser";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Name = "lblPassword";
            // 
            // tbxPassword
            // 
            resources.ApplyResources(this.tbxPassword, "tbxPassword");
            this.tbxPassword.Name = "tbxPassword";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            this.lblUser.Name = "lblUser";
            // 
            // lblClient
            // 
            resources.ApplyResources(this.lblClient, "lblClient");
            this.lblClient.BackColor = System.Drawing.Color.Transparent;
            this.lblClient.Name = "lblClient";
            this.lblClient.DoubleClick += new System.EventHandler(this.lblClient_DoubleClick);
            // 
            // tbxClient
            // 
            resources.ApplyResources(this.tbxClient, "tbxClient");
            this.tbxClient.Name = "tbxClient";
            // 
            // tbpgPrinter
            // 
            this.tbpgPrinter.BackColor = System.Drawing.Color.White;
            this.tbpgPrinter.Controls.Add(this.btnWindowsPrinter);
            this.tbpgPrinter.Controls.Add(this.chkTicketSoftEject);
            this.tbpgPrinter.Controls.Add(this.lblEraseIntensityPercent);
            this.tbpgPrinter.Controls.Add(this.lblPrintIntensityPercent);
            this.tbpgPrinter.Controls.Add(this.btnTrayConfig);
            this.tbpgPrinter.Controls.Add(this.btnResetDevice);
            this.tbpgPrinter.Controls.Add(this.btnMaintenanceApp);
            this.tbpgPrinter.Controls.Add(this.lblEraseIntensity);
            this.tbpgPrinter.Controls.Add(this.lblPrintIntensity);
            this.tbpgPrinter.Controls.Add(this.tbrEraseIntensity);
            this.tbpgPrinter.Controls.Add(this.tbrPrintIntensity);
            this.tbpgPrinter.Controls.Add(this.cmbPrinterPort);
            this.tbpgPrinter.Controls.Add(this.lblPrinterPort);
            this.tbpgPrinter.Controls.Add(this.lblTickets);
            this.tbpgPrinter.Controls.Add(this.lsvTickets);
            this.tbpgPrinter.Controls.Add(this.cmbPrinterType);
            this.tbpgPrinter.Controls.Add(this.lblPrinterType);
            resources.ApplyResources(this.tbpgPrinter, "tbpgPrinter");
            this.tbpgPrinter.Name = "tbpgPrinter";
            this.tbpgPrinter.UseVisualStyleBackColor = true;
            // 
            // btnWindowsPrinter
            // 
            resources.ApplyResources(this.btnWindowsPrinter, "btnWindowsPrinter");
            this.btnWindowsPrinter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnWindowsPrinter.FlatAppearance.BorderSize = 0;
            this.btnWindowsPrinter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnWindowsPrinter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.btnWindowsPrinter.ForeColor = System.Drawing.Color.White;
            this.btnWindowsPrinter.Name = "btnWindowsPrinter";
            this.btnWindowsPrinter.UseVisualStyleBackColor = false;
            this.btnWindowsPrinter.Click += new System.EventHandler(this.btnWindowsPrinter_Click);
            // 
            // chkTicketSoftEject
            // 
            resources.ApplyResources(this.chkTicketSoftEject, "chkTicketSoftEject");
            this.chkTicketSoftEject.BackColor = System.Drawing.Color.Transparent;
            this.chkTicketSoftEject.Name = "chkTicketSoftEject";
            this.chkTicketSoftEject.UseVisualStyleBackColor = false;
            // 
            // lblEraseIntensityPercent
            // 
            this.lblEraseIntensityPercent.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblEraseIntensityPercent, "lblEraseIntensityPercent");
            this.lblEraseIntensityPercent.Name = "lblEraseIntensityPercent";
            // 
            // lblPrintIntensityPercent
            // 
            this.lblPrintIntensityPercent.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPrintIntensityPercent, "lblPrintIntensityPercent");
            this.lblPrintIntensityPercent.Name = "lblPrintIntensityPercent";
            // 
            // btnTrayConfig
            // 
            resources.ApplyResources(this.btnTrayConfig, "btnTrayConfig");
            this.btnTrayConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnTrayConfig.FlatAppearance.BorderSize = 0;
            this.btnTrayConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnTrayConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.btnTrayConfig.ForeColor = System.Drawing.Color.White;
            this.btnTrayConfig.Name = "btnTrayConfig";
            this.btnTrayConfig.UseVisualStyleBackColor = false;
            this.btnTrayConfig.Click += new System.EventHandler(this.btnTrayConfig_Click);
            // 
            // btnResetDevice
            // 
            resources.ApplyResources(this.btnResetDevice, "btnResetDevice");
            this.btnResetDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnResetDevice.FlatAppearance.BorderSize = 0;
            this.btnResetDevice.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnResetDevice.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.btnResetDevice.ForeColor = System.Drawing.Color.White;
            this.btnResetDevice.Name = "btnResetDevice";
            this.btnResetDevice.UseVisualStyleBackColor = false;
            // 
            // btnMaintenanceApp
            // 
            resources.ApplyResources(this.btnMaintenanceApp, "btnMaintenanceApp");
            this.btnMaintenanceApp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnMaintenanceApp.FlatAppearance.BorderSize = 0;
            this.btnMaintenanceApp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnMaintenanceApp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.btnMaintenanceApp.ForeColor = System.Drawing.Color.White;
            this.btnMaintenanceApp.Name = "btnMaintenanceApp";
            this.btnMaintenanceApp.UseVisualStyleBackColor = false;
            this.btnMaintenanceApp.Click += new System.EventHandler(this.btnDeviceMaintenanceApp_Click);
            // 
            // lblEraseIntensity
            // 
            this.lblEraseIntensity.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblEraseIntensity, "lblEraseIntensity");
            this.lblEraseIntensity.Name = "lblEraseIntensity";
            // 
            // lblPrintIntensity
            // 
            this.lblPrintIntensity.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPrintIntensity, "lblPrintIntensity");
            this.lblPrintIntensity.Name = "lblPrintIntensity";
            // 
            // tbrEraseIntensity
            // 
            resources.ApplyResources(this.tbrEraseIntensity, "tbrEraseIntensity");
            this.tbrEraseIntensity.Name = "tbrEraseIntensity";
            this.tbrEraseIntensity.Scroll += new System.EventHandler(this.tbrEraseIntensity_Scroll);
            // 
            // tbrPrintIntensity
            // 
            resources.ApplyResources(this.tbrPrintIntensity, "tbrPrintIntensity");
            this.tbrPrintIntensity.Name = "tbrPrintIntensity";
            this.tbrPrintIntensity.Scroll += new System.EventHandler(this.tbrPrintIntensity_Scroll);
            // 
            // cmbPrinterPort
            // 
            this.cmbPrinterPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinterPort.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPrinterPort, "cmbPrinterPort");
            this.cmbPrinterPort.Name = "cmbPrinterPort";
            // 
            // lblPrinterPort
            // 
            this.lblPrinterPort.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPrinterPort, "lblPrinterPort");
            this.lblPrinterPort.Name = "lblPrinterPort";
            // 
            // lblTickets
            // 
            this.lblTickets.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblTickets, "lblTickets");
            this.lblTickets.Name = "lblTickets";
            // 
            // lsvTickets
            // 
            this.lsvTickets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnChipIds});
            this.lsvTickets.FullRowSelect = true;
            this.lsvTickets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lsvTickets.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("lsvTickets.Items")))});
            resources.ApplyResources(this.lsvTickets, "lsvTickets");
            this.lsvTickets.MultiSelect = false;
            this.lsvTickets.Name = "lsvTickets";
            this.lsvTickets.ShowGroups = false;
            this.lsvTickets.UseCompatibleStateImageBehavior = false;
            this.lsvTickets.View = System.Windows.Forms.View.Details;
            // 
            // columnChipIds
            // 
            resources.ApplyResources(this.columnChipIds, "columnChipIds");
            // 
            // cmbPrinterType
            // 
            this.cmbPrinterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinterType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPrinterType, "cmbPrinterType");
            this.cmbPrinterType.Name = "cmbPrinterType";
            this.cmbPrinterType.DropDown += new System.EventHandler(this.cmbPrinterType_DropDown);
            this.cmbPrinterType.SelectedIndexChanged += new System.EventHandler(this.printerType_SelectedIndexChanged);
            this.cmbPrinterType.DropDownClosed += new System.EventHandler(this.cmbPrinterType_DropDownClosed);
            this.cmbPrinterType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbPrinterType_KeyDown);
            this.cmbPrinterType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbPrinterType_KeyUp);
            // 
            // lblPrinterType
            // 
            this.lblPrinterType.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPrinterType, "lblPrinterType");
            this.lblPrinterType.Name = "lblPrinterType";
            // 
            // tbpgFiscal
            // 
            this.tbpgFiscal.Controls.Add(this.btnServiceDlg);
            this.tbpgFiscal.Controls.Add(this.pnlCurrencyCode);
            this.tbpgFiscal.Controls.Add(this.pnlCommChannel);
            this.tbpgFiscal.Controls.Add(this.grbContractor);
            this.tbpgFiscal.Controls.Add(this.tbxDeviceId);
            this.tbpgFiscal.Controls.Add(this.tbxTaxNumber);
            this.tbpgFiscal.Controls.Add(this.lblDeviceId);
            this.tbpgFiscal.Controls.Add(this.lblTaxNumber);
            this.tbpgFiscal.Controls.Add(this.lblCurrency);
            this.tbpgFiscal.Controls.Add(this.lblCommChannel);
            resources.ApplyResources(this.tbpgFiscal, "tbpgFiscal");
            this.tbpgFiscal.Name = "tbpgFiscal";
            this.tbpgFiscal.UseVisualStyleBackColor = true;
            // 
            // btnServiceDlg
            // 
            resources.ApplyResources(this.btnServiceDlg, "btnServiceDlg");
            this.btnServiceDlg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnServiceDlg.FlatAppearance.BorderSize = 0;
            this.btnServiceDlg.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnServiceDlg.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.btnServiceDlg.ForeColor = System.Drawing.Color.White;
            this.btnServiceDlg.Name = "btnServiceDlg";
            this.btnServiceDlg.UseVisualStyleBackColor = false;
            this.btnServiceDlg.Click += new System.EventHandler(this.btnServiceDlg_Click);
            // 
            // pnlCurrencyCode
            // 
            resources.ApplyResources(this.pnlCurrencyCode, "pnlCurrencyCode");
            this.pnlCurrencyCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.pnlCurrencyCode.Controls.Add(this.tbxCurrencyCode);
            this.pnlCurrencyCode.Name = "pnlCurrencyCode";
            // 
            // tbxCurrencyCode
            // 
            resources.ApplyResources(this.tbxCurrencyCode, "tbxCurrencyCode");
            this.tbxCurrencyCode.Name = "tbxCurrencyCode";
            // 
            // pnlCommChannel
            // 
            resources.ApplyResources(this.pnlCommChannel, "pnlCommChannel");
            this.pnlCommChannel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.pnlCommChannel.Controls.Add(this.tbxCommChannel);
            this.pnlCommChannel.Name = "pnlCommChannel";
            // 
            // tbxCommChannel
            // 
            resources.ApplyResources(this.tbxCommChannel, "tbxCommChannel");
            this.tbxCommChannel.Name = "tbxCommChannel";
            // 
            // grbContractor
            // 
            resources.ApplyResources(this.grbContractor, "grbContractor");
            this.grbContractor.Controls.Add(this.cmbCountryCode);
            this.grbContractor.Controls.Add(this.tbxContractorZip);
            this.grbContractor.Controls.Add(this.tbxContractorCity);
            this.grbContractor.Controls.Add(this.tbxContractorAddress2);
            this.grbContractor.Controls.Add(this.tbxContractorAddress1);
            this.grbContractor.Controls.Add(this.tbxContractorName);
            this.grbContractor.Controls.Add(this.lblContractorCountry);
            this.grbContractor.Controls.Add(this.lblContractorCity);
            this.grbContractor.Controls.Add(this.lblContractorZip);
            this.grbContractor.Controls.Add(this.lblContractorAddress2);
            this.grbContractor.Controls.Add(this.lblContractorAddress1);
            this.grbContractor.Controls.Add(this.lblContractorName);
            this.grbContractor.Name = "grbContractor";
            this.grbContractor.TabStop = false;
            // 
            // cmbCountryCode
            // 
            this.cmbCountryCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountryCode.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCountryCode, "cmbCountryCode");
            this.cmbCountryCode.Name = "cmbCountryCode";
            this.cmbCountryCode.Sorted = true;
            // 
            // tbxContractorZip
            // 
            resources.ApplyResources(this.tbxContractorZip, "tbxContractorZip");
            this.tbxContractorZip.Name = "tbxContractorZip";
            // 
            // tbxContractorCity
            // 
            resources.ApplyResources(this.tbxContractorCity, "tbxContractorCity");
            this.tbxContractorCity.Name = "tbxContractorCity";
            // 
            // tbxContractorAddress2
            // 
            resources.ApplyResources(this.tbxContractorAddress2, "tbxContractorAddress2");
            this.tbxContractorAddress2.Name = "tbxContractorAddress2";
            // 
            // tbxContractorAddress1
            // 
            resources.ApplyResources(this.tbxContractorAddress1, "tbxContractorAddress1");
            this.tbxContractorAddress1.Name = "tbxContractorAddress1";
            // 
            // tbxContractorName
            // 
            resources.ApplyResources(this.tbxContractorName, "tbxContractorName");
            this.tbxContractorName.Name = "tbxContractorName";
            // 
            // lblContractorCountry
            // 
            resources.ApplyResources(this.lblContractorCountry, "lblContractorCountry");
            this.lblContractorCountry.Name = "lblContractorCountry";
            // 
            // lblContractorCity
            // 
            resources.ApplyResources(this.lblContractorCity, "lblContractorCity");
            this.lblContractorCity.Name = "lblContractorCity";
            // 
            // lblContractorZip
            // 
            resources.ApplyResources(this.lblContractorZip, "lblContractorZip");
            this.lblContractorZip.Name = "lblContractorZip";
            // 
            // lblContractorAddress2
            // 
            resources.ApplyResources(this.lblContractorAddress2, "lblContractorAddress2");
            this.lblContractorAddress2.Name = "lblContractorAddress2";
            // 
            // lblContractorAddress1
            // 
            resources.ApplyResources(this.lblContractorAddress1, "lblContractorAddress1");
            this.lblContractorAddress1.Name = "lblContractorAddress1";
            // 
            // lblContractorName
            // 
            resources.ApplyResources(this.lblContractorName, "lblContractorName");
            this.lblContractorName.Name = "lblContractorName";
            // 
            // tbxDeviceId
            // 
            resources.ApplyResources(this.tbxDeviceId, "tbxDeviceId");
            this.tbxDeviceId.Name = "tbxDeviceId";
            // 
            // tbxTaxNumber
            // 
            resources.ApplyResources(this.tbxTaxNumber, "tbxTaxNumber");
            this.tbxTaxNumber.Name = "tbxTaxNumber";
            // 
            // lblDeviceId
            // 
            resources.ApplyResources(this.lblDeviceId, "lblDeviceId");
            this.lblDeviceId.Name = "lblDeviceId";
            // 
            // lblTaxNumber
            // 
            resources.ApplyResources(this.lblTaxNumber, "lblTaxNumber");
            this.lblTaxNumber.Name = "lblTaxNumber";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // lblCommChannel
            // 
            resources.ApplyResources(this.lblCommChannel, "lblCommChannel");
            this.lblCommChannel.Name = "lblCommChannel";
            // 
            // tbpgView
            // 
            this.tbpgView.BackColor = System.Drawing.Color.White;
            this.tbpgView.Controls.Add(this.panelLanguageBar);
            this.tbpgView.Controls.Add(this.labelLanguage);
            resources.ApplyResources(this.tbpgView, "tbpgView");
            this.tbpgView.Name = "tbpgView";
            this.tbpgView.UseVisualStyleBackColor = true;
            // 
            // panelLanguageBar
            // 
            resources.ApplyResources(this.panelLanguageBar, "panelLanguageBar");
            this.panelLanguageBar.BackColor = System.Drawing.Color.Transparent;
            this.panelLanguageBar.Controls.Add(this.toolStripLanguage);
            this.panelLanguageBar.Name = "panelLanguageBar";
            // 
            // toolStripLanguage
            // 
            resources.ApplyResources(this.toolStripLanguage, "toolStripLanguage");
            this.toolStripLanguage.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLanguage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolStripButtonDefaultLanguage});
            this.toolStripLanguage.Name = "toolStripLanguage";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonDefaultLanguage
            // 
            this.toolStripButtonDefaultLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDefaultLanguage.Image = global::TorvoZo.OposCashDesk.Properties.Resources.language_reset;
            resources.ApplyResources(this.toolStripButtonDefaultLanguage, "toolStripButtonDefaultLanguage");
            this.toolStripButtonDefaultLanguage.Name = "toolStripButtonDefaultLanguage";
            this.toolStripButtonDefaultLanguage.Click += new System.EventHandler(this.toolStripButtonDefaultLanguage_Click);
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.BackColor = System.Drawing.Color.Transparent;
            this.labelLanguage.Name = "labelLanguage";
            // 
            // tbpgReceipt
            // 
            this.tbpgReceipt.Controls.Add(this.groupBoxReceiptParameter);
            this.tbpgReceipt.Controls.Add(this.groupBoxReceiptTemplateSelection);
            resources.ApplyResources(this.tbpgReceipt, "tbpgReceipt");
            this.tbpgReceipt.Name = "tbpgReceipt";
            this.tbpgReceipt.UseVisualStyleBackColor = true;
            // 
            // groupBoxReceiptParameter
            // 
            resources.ApplyResources(this.groupBoxReceiptParameter, "groupBoxReceiptParameter");
            this.groupBoxReceiptParameter.Controls.Add(this.chkAllowPrintingOfReceiptFromTransactionList);
            this.groupBoxReceiptParameter.Controls.Add(this.lblNumberOfReceiptCopies);
            this.groupBoxReceiptParameter.Controls.Add(this.numericUpDownNumberOfReceipts);
            this.groupBoxReceiptParameter.Controls.Add(this.checkBoxAddressHeaderOnReceipt);
            this.groupBoxReceiptParameter.Controls.Add(this.chkBoxAutoReceipt);
            this.groupBoxReceiptParameter.Name = "groupBoxReceiptParameter";
            this.groupBoxReceiptParameter.TabStop = false;
            // 
            // chkAllowPrintingOfReceiptFromTransactionList
            // 
            resources.ApplyResources(this.chkAllowPrintingOfReceiptFromTransactionList, "chkAllowPrintingOfReceiptFromTransactionList");
            this.chkAllowPrintingOfReceiptFromTransactionList.Name = "chkAllowPrintingOfReceiptFromTransactionList";
            this.chkAllowPrintingOfReceiptFromTransactionList.UseVisualStyleBackColor = true;
            // 
            // lblNumberOfReceiptCopies
            // 
            resources.ApplyResources(this.lblNumberOfReceiptCopies, "lblNumberOfReceiptCopies");
            this.lblNumberOfReceiptCopies.Name = "lblNumberOfReceiptCopies";
            // 
            // numericUpDownNumberOfReceipts
            // 
            resources.ApplyResources(this.numericUpDownNumberOfReceipts, "numericUpDownNumberOfReceipts");
            this.numericUpDownNumberOfReceipts.Name = "numericUpDownNumberOfReceipts";
            // 
            // checkBoxAddressHeaderOnReceipt
            // 
            resources.ApplyResources(this.checkBoxAddressHeaderOnReceipt, "checkBoxAddressHeaderOnReceipt");
            this.checkBoxAddressHeaderOnReceipt.Name = "checkBoxAddressHeaderOnReceipt";
            this.checkBoxAddressHeaderOnReceipt.UseVisualStyleBackColor = true;
            // 
            // chkBoxAutoReceipt
            // 
            resources.ApplyResources(this.chkBoxAutoReceipt, "chkBoxAutoReceipt");
            this.chkBoxAutoReceipt.Name = "chkBoxAutoReceipt";
            this.chkBoxAutoReceipt.UseVisualStyleBackColor = true;
            // 
            // groupBoxReceiptTemplateSelection
            // 
            resources.ApplyResources(this.groupBoxReceiptTemplateSelection, "groupBoxReceiptTemplateSelection");
            this.groupBoxReceiptTemplateSelection.Controls.Add(this.chkBoxSmallPickupReceipt);
            this.groupBoxReceiptTemplateSelection.Controls.Add(this.listBoxReceiptTemplates);
            this.groupBoxReceiptTemplateSelection.Controls.Add(this.buttonReceiptTemplateAdd);
            this.groupBoxReceiptTemplateSelection.Controls.Add(this.buttonReceiptTemplateRemove);
            this.groupBoxReceiptTemplateSelection.Name = "groupBoxReceiptTemplateSelection";
            this.groupBoxReceiptTemplateSelection.TabStop = false;
            // 
            // chkBoxSmallPickupReceipt
            // 
            resources.ApplyResources(this.chkBoxSmallPickupReceipt, "chkBoxSmallPickupReceipt");
            this.chkBoxSmallPickupReceipt.Name = "chkBoxSmallPickupReceipt";
            this.chkBoxSmallPickupReceipt.UseVisualStyleBackColor = true;
            // 
            // listBoxReceiptTemplates
            // 
            resources.ApplyResources(this.listBoxReceiptTemplates, "listBoxReceiptTemplates");
            this.listBoxReceiptTemplates.FormattingEnabled = true;
            this.listBoxReceiptTemplates.Name = "listBoxReceiptTemplates";
            this.listBoxReceiptTemplates.SelectedIndexChanged += new System.EventHandler(this.listBoxReceiptTemplates_SelectedIndexChanged);
            // 
            // buttonReceiptTemplateAdd
            // 
            resources.ApplyResources(this.buttonReceiptTemplateAdd, "buttonReceiptTemplateAdd");
            this.buttonReceiptTemplateAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonReceiptTemplateAdd.FlatAppearance.BorderSize = 0;
            this.buttonReceiptTemplateAdd.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonReceiptTemplateAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.buttonReceiptTemplateAdd.ForeColor = System.Drawing.Color.White;
            this.buttonReceiptTemplateAdd.Name = "buttonReceiptTemplateAdd";
            this.buttonReceiptTemplateAdd.UseVisualStyleBackColor = false;
            this.buttonReceiptTemplateAdd.Click += new System.EventHandler(this.buttonReceiptTemplateAdd_Click);
            // 
            // buttonReceiptTemplateRemove
            // 
            resources.ApplyResources(this.buttonReceiptTemplateRemove, "buttonReceiptTemplateRemove");
            this.buttonReceiptTemplateRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonReceiptTemplateRemove.FlatAppearance.BorderSize = 0;
            this.buttonReceiptTemplateRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonReceiptTemplateRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.buttonReceiptTemplateRemove.ForeColor = System.Drawing.Color.White;
            this.buttonReceiptTemplateRemove.Name = "buttonReceiptTemplateRemove";
            this.buttonReceiptTemplateRemove.UseVisualStyleBackColor = false;
            this.buttonReceiptTemplateRemove.Click += new System.EventHandler(this.buttonReceiptTemplateRemove_Click);
            // 
            // tbpgReservation
            // 
            this.tbpgReservation.Controls.Add(this.chkBoxBulkReservationProduction);
            this.tbpgReservation.Controls.Add(this.lblPickUpReceiptBarcodeType);
            this.tbpgReservation.Controls.Add(this.comboBoxBarcodeTypes);
            this.tbpgReservation.Controls.Add(this.checkBoxAllowReservations);
            resources.ApplyResources(this.tbpgReservation, "tbpgReservation");
            this.tbpgReservation.Name = "tbpgReservation";
            this.tbpgReservation.UseVisualStyleBackColor = true;
            // 
            // chkBoxBulkReservationProduction
            // 
            resources.ApplyResources(this.chkBoxBulkReservationProduction, "chkBoxBulkReservationProduction");
            this.chkBoxBulkReservationProduction.Name = "chkBoxBulkReservationProduction";
            this.chkBoxBulkReservationProduction.UseVisualStyleBackColor = true;
            //
            // lblPickUpReceiptBarcodeType
            // 
            resources.ApplyResources(this.lblPickUpReceiptBarcodeType, "lblPickUpReceiptBarcodeType");
            this.lblPickUpReceiptBarcodeType.Name = "lblPickUpReceiptBarcodeType";
            // 
            // comboBoxBarcodeTypes
            // 
            this.comboBoxBarcodeTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBarcodeTypes.FormattingEnabled = true;
            this.comboBoxBarcodeTypes.Items.AddRange(new object[] {
            resources.GetString("comboBoxBarcodeTypes.Items"),
            resources.GetString("comboBoxBarcodeTypes.Items1"),
            resources.GetString("comboBoxBarcodeTypes.Items2"),
            resources.GetString("comboBoxBarcodeTypes.Items3")});
            resources.ApplyResources(this.comboBoxBarcodeTypes, "comboBoxBarcodeTypes");
            this.comboBoxBarcodeTypes.Name = "comboBoxBarcodeTypes";
            // 
            // checkBoxAllowReservations
            // 
            resources.ApplyResources(this.checkBoxAllowReservations, "checkBoxAllowReservations");
            this.checkBoxAllowReservations.Name = "checkBoxAllowReservations";
            this.checkBoxAllowReservations.UseVisualStyleBackColor = true;
            // 
            // tbpgEnvironment
            // 
            this.tbpgEnvironment.BackColor = System.Drawing.Color.White;
            this.tbpgEnvironment.Controls.Add(this.groupBoxSerices);
            this.tbpgEnvironment.Controls.Add(this.groupBoxTracve);
            resources.ApplyResources(this.tbpgEnvironment, "tbpgEnvironment");
            this.tbpgEnvironment.Name = "tbpgEnvironment";
            this.tbpgEnvironment.UseVisualStyleBackColor = true;
            // 
            // groupBoxSerices
            // 
            this.groupBoxSerices.Controls.Add(this.lblPermissionService);
            this.groupBoxSerices.Controls.Add(this.lblServiceTimout);
            this.groupBoxSerices.Controls.Add(this.pictureBoxConfigurationService);
            this.groupBoxSerices.Controls.Add(this.tbxServiceTimeout);
            this.groupBoxSerices.Controls.Add(this.tbxUrlConfigurationService);
            this.groupBoxSerices.Controls.Add(this.tbxUrlPermissionService);
            this.groupBoxSerices.Controls.Add(this.lblConfigurationService);
            this.groupBoxSerices.Controls.Add(this.lblSalesService);
            this.groupBoxSerices.Controls.Add(this.progressBarCheckServices);
            this.groupBoxSerices.Controls.Add(this.tbxUrlSalesService);
            this.groupBoxSerices.Controls.Add(this.pictureBoxContactService);
            this.groupBoxSerices.Controls.Add(this.lblInventoryService);
            this.groupBoxSerices.Controls.Add(this.pictureBoxInventoryService);
            this.groupBoxSerices.Controls.Add(this.tbxUrlInventoryService);
            this.groupBoxSerices.Controls.Add(this.pictureBoxSalesService);
            this.groupBoxSerices.Controls.Add(this.lblContactService);
            this.groupBoxSerices.Controls.Add(this.pictureBoxPermissionService);
            this.groupBoxSerices.Controls.Add(this.tbxUrlContactService);
            this.groupBoxSerices.Controls.Add(this.buttonCheckServices);
            resources.ApplyResources(this.groupBoxSerices, "groupBoxSerices");
            this.groupBoxSerices.Name = "groupBoxSerices";
            this.groupBoxSerices.TabStop = false;
            // 
            // lblPermissionService
            // 
            resources.ApplyResources(this.lblPermissionService, "lblPermissionService");
            this.lblPermissionService.Name = "lblPermissionService";
            // 
            // lblServiceTimout
            // 
            resources.ApplyResources(this.lblServiceTimout, "lblServiceTimout");
            this.lblServiceTimout.Name = "lblServiceTimout";
            // 
            // pictureBoxConfigurationService
            // 
            resources.ApplyResources(this.pictureBoxConfigurationService, "pictureBoxConfigurationService");
            this.pictureBoxConfigurationService.Name = "pictureBoxConfigurationService";
            this.pictureBoxConfigurationService.TabStop = false;
            // 
            // tbxServiceTimeout
            // 
            resources.ApplyResources(this.tbxServiceTimeout, "tbxServiceTimeout");
            this.tbxServiceTimeout.Name = "tbxServiceTimeout";
            // 
            // tbxUrlConfigurationService
            // 
            resources.ApplyResources(this.tbxUrlConfigurationService, "tbxUrlConfigurationService");
            this.tbxUrlConfigurationService.Name = "tbxUrlConfigurationService";
            this.tbxUrlConfigurationService.ReadOnly = true;
            // 
            // tbxUrlPermissionService
            // 
            resources.ApplyResources(this.tbxUrlPermissionService, "tbxUrlPermissionService");
            this.tbxUrlPermissionService.Name = "tbxUrlPermissionService";
            this.tbxUrlPermissionService.ReadOnly = true;
            // 
            // lblConfigurationService
            // 
            resources.ApplyResources(this.lblConfigurationService, "lblConfigurationService");
            this.lblConfigurationService.Name = "lblConfigurationService";
            // 
            // lblSalesService
            // 
            resources.ApplyResources(this.lblSalesService, "lblSalesService");
            this.lblSalesService.Name = "lblSalesService";
            // 
            // progressBarCheckServices
            // 
            resources.ApplyResources(this.progressBarCheckServices, "progressBarCheckServices");
            this.progressBarCheckServices.Name = "progressBarCheckServices";
            // 
            // tbxUrlSalesService
            // 
            resources.ApplyResources(this.tbxUrlSalesService, "tbxUrlSalesService");
            this.tbxUrlSalesService.Name = "tbxUrlSalesService";
            this.tbxUrlSalesService.ReadOnly = true;
            // 
            // pictureBoxContactService
            // 
            resources.ApplyResources(this.pictureBoxContactService, "pictureBoxContactService");
            this.pictureBoxContactService.Name = "pictureBoxContactService";
            this.pictureBoxContactService.TabStop = false;
            // 
            // lblInventoryService
            // 
            resources.ApplyResources(this.lblInventoryService, "lblInventoryService");
            this.lblInventoryService.Name = "lblInventoryService";
            // 
            // pictureBoxInventoryService
            // 
            resources.ApplyResources(this.pictureBoxInventoryService, "pictureBoxInventoryService");
            this.pictureBoxInventoryService.Name = "pictureBoxInventoryService";
            this.pictureBoxInventoryService.TabStop = false;
            // 
            // tbxUrlInventoryService
            // 
            resources.ApplyResources(this.tbxUrlInventoryService, "tbxUrlInventoryService");
            this.tbxUrlInventoryService.Name = "tbxUrlInventoryService";
            this.tbxUrlInventoryService.ReadOnly = true;
            // 
            // pictureBoxSalesService
            // 
            resources.ApplyResources(this.pictureBoxSalesService, "pictureBoxSalesService");
            this.pictureBoxSalesService.Name = "pictureBoxSalesService";
            this.pictureBoxSalesService.TabStop = false;
            // 
            // lblContactService
            // 
            resources.ApplyResources(this.lblContactService, "lblContactService");
            this.lblContactService.Name = "lblContactService";
            // 
            // pictureBoxPermissionService
            // 
            resources.ApplyResources(this.pictureBoxPermissionService, "pictureBoxPermissionService");
            this.pictureBoxPermissionService.Name = "pictureBoxPermissionService";
            this.pictureBoxPermissionService.TabStop = false;
            // 
            // tbxUrlContactService
            // 
            resources.ApplyResources(this.tbxUrlContactService, "tbxUrlContactService");
            this.tbxUrlContactService.Name = "tbxUrlContactService";
            this.tbxUrlContactService.ReadOnly = true;
            // 
            // buttonCheckServices
            // 
            resources.ApplyResources(this.buttonCheckServices, "buttonCheckServices");
            this.buttonCheckServices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonCheckServices.FlatAppearance.BorderSize = 0;
            this.buttonCheckServices.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonCheckServices.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.buttonCheckServices.ForeColor = System.Drawing.Color.White;
            this.buttonCheckServices.Name = "buttonCheckServices";
            this.buttonCheckServices.UseVisualStyleBackColor = false;
            this.buttonCheckServices.Click += new System.EventHandler(this.buttonCheckServices_Click);
            // 
            // groupBoxTracve
            // 
            this.groupBoxTracve.Controls.Add(this.labelSendTraceFile);
            this.groupBoxTracve.Controls.Add(this.lblTracelevel);
            this.groupBoxTracve.Controls.Add(this.comboBoxTracelevel);
            this.groupBoxTracve.Controls.Add(this.buttonSendTraceFile);
            this.groupBoxTracve.Controls.Add(this.checkBoxIsWSTrace);
            this.groupBoxTracve.Controls.Add(this.buttonViewTraceFile);
            resources.ApplyResources(this.groupBoxTracve, "groupBoxTracve");
            this.groupBoxTracve.Name = "groupBoxTracve";
            this.groupBoxTracve.TabStop = false;
            // 
            // labelSendTraceFile
            // 
            resources.ApplyResources(this.labelSendTraceFile, "labelSendTraceFile");
            this.labelSendTraceFile.Name = "labelSendTraceFile";
            // 
            // lblTracelevel
            // 
            resources.ApplyResources(this.lblTracelevel, "lblTracelevel");
            this.lblTracelevel.Name = "lblTracelevel";
            // 
            // comboBoxTracelevel
            // 
            this.comboBoxTracelevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTracelevel.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTracelevel, "comboBoxTracelevel");
            this.comboBoxTracelevel.Name = "comboBoxTracelevel";
            this.comboBoxTracelevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxTracelevel_SelectedIndexChanged);
            // 
            // buttonSendTraceFile
            // 
            this.buttonSendTraceFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonSendTraceFile.FlatAppearance.BorderSize = 0;
            this.buttonSendTraceFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonSendTraceFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.buttonSendTraceFile, "buttonSendTraceFile");
            this.buttonSendTraceFile.ForeColor = System.Drawing.Color.White;
            this.buttonSendTraceFile.Name = "buttonSendTraceFile";
            this.buttonSendTraceFile.UseVisualStyleBackColor = false;
            this.buttonSendTraceFile.Click += new System.EventHandler(this.buttonSendTraceFile_Click);
            // 
            // checkBoxIsWSTrace
            // 
            resources.ApplyResources(this.checkBoxIsWSTrace, "checkBoxIsWSTrace");
            this.checkBoxIsWSTrace.Name = "checkBoxIsWSTrace";
            this.checkBoxIsWSTrace.UseVisualStyleBackColor = true;
            // 
            // buttonViewTraceFile
            // 
            this.buttonViewTraceFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonViewTraceFile.FlatAppearance.BorderSize = 0;
            this.buttonViewTraceFile.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonViewTraceFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.buttonViewTraceFile, "buttonViewTraceFile");
            this.buttonViewTraceFile.ForeColor = System.Drawing.Color.White;
            this.buttonViewTraceFile.Name = "buttonViewTraceFile";
            this.buttonViewTraceFile.UseVisualStyleBackColor = false;
            this.buttonViewTraceFile.Click += new System.EventHandler(this.buttonViewTraceFile_Click);
            // 
            // tabPageOnline
            // 
            this.tabPageOnline.Controls.Add(this.checkBoxReadTicketSerialNumberOnly);
            this.tabPageOnline.Controls.Add(this.tbxPointOfSale);
            this.tabPageOnline.Controls.Add(this.labelPos);
            this.tabPageOnline.Controls.Add(this.labelOrganization);
            this.tabPageOnline.Controls.Add(this.tbxOrganization);
            resources.ApplyResources(this.tabPageOnline, "tabPageOnline");
            this.tabPageOnline.Name = "tabPageOnline";
            this.tabPageOnline.UseVisualStyleBackColor = true;
            // 
            // checkBoxReadTicketSerialNumberOnly
            // 
            resources.ApplyResources(this.checkBoxReadTicketSerialNumberOnly, "checkBoxReadTicketSerialNumberOnly");
            this.checkBoxReadTicketSerialNumberOnly.Name = "checkBoxReadTicketSerialNumberOnly";
            this.checkBoxReadTicketSerialNumberOnly.UseVisualStyleBackColor = true;
            // 
            // tbxPointOfSale
            // 
            resources.ApplyResources(this.tbxPointOfSale, "tbxPointOfSale");
            this.tbxPointOfSale.Name = "tbxPointOfSale";
            // 
            // labelPos
            // 
            resources.ApplyResources(this.labelPos, "labelPos");
            this.labelPos.Name = "labelPos";
            // 
            // labelOrganization
            // 
            resources.ApplyResources(this.labelOrganization, "labelOrganization");
            this.labelOrganization.Name = "labelOrganization";
            // 
            // tbxOrganization
            // 
            resources.ApplyResources(this.tbxOrganization, "tbxOrganization");
            this.tbxOrganization.Name = "tbxOrganization";
            // 
            // tabPagePaymentShift
            // 
            this.tabPagePaymentShift.BackColor = System.Drawing.Color.Transparent;
            this.tabPagePaymentShift.Controls.Add(this.dateTimePickerShiftTo);
            this.tabPagePaymentShift.Controls.Add(this.dateTimePickerShiftFrom);
            this.tabPagePaymentShift.Controls.Add(this.comboBoxShiftStatus);
            this.tabPagePaymentShift.Controls.Add(this.lblPaymentShiftService);
            this.tabPagePaymentShift.Controls.Add(this.tbxUrlPaymentShiftService);
            this.tabPagePaymentShift.Controls.Add(this.buttonShiftReport);
            this.tabPagePaymentShift.Controls.Add(this.checkBoxPaymentRandom);
            resources.ApplyResources(this.tabPagePaymentShift, "tabPagePaymentShift");
            this.tabPagePaymentShift.Name = "tabPagePaymentShift";
            this.tabPagePaymentShift.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerShiftTo
            // 
            resources.ApplyResources(this.dateTimePickerShiftTo, "dateTimePickerShiftTo");
            this.dateTimePickerShiftTo.Name = "dateTimePickerShiftTo";
            this.dateTimePickerShiftTo.ValueChanged += new System.EventHandler(this.dateTimePickerShiftTo_ValueChanged);
            // 
            // dateTimePickerShiftFrom
            // 
            resources.ApplyResources(this.dateTimePickerShiftFrom, "dateTimePickerShiftFrom");
            this.dateTimePickerShiftFrom.Name = "dateTimePickerShiftFrom";
            this.dateTimePickerShiftFrom.ValueChanged += new System.EventHandler(this.dateTimePickerShiftFrom_ValueChanged);
            // 
            // comboBoxShiftStatus
            // 
            this.comboBoxShiftStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShiftStatus.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxShiftStatus, "comboBoxShiftStatus");
            this.comboBoxShiftStatus.Name = "comboBoxShiftStatus";
            // 
            // lblPaymentShiftService
            // 
            resources.ApplyResources(this.lblPaymentShiftService, "lblPaymentShiftService");
            this.lblPaymentShiftService.Name = "lblPaymentShiftService";
            // 
            // tbxUrlPaymentShiftService
            // 
            this.tbxUrlPaymentShiftService.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.tbxUrlPaymentShiftService, "tbxUrlPaymentShiftService");
            this.tbxUrlPaymentShiftService.Name = "tbxUrlPaymentShiftService";
            this.tbxUrlPaymentShiftService.ReadOnly = true;
            // 
            // buttonShiftReport
            // 
            this.buttonShiftReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonShiftReport.FlatAppearance.BorderSize = 0;
            this.buttonShiftReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonShiftReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.buttonShiftReport, "buttonShiftReport");
            this.buttonShiftReport.ForeColor = System.Drawing.Color.White;
            this.buttonShiftReport.Name = "buttonShiftReport";
            this.buttonShiftReport.UseVisualStyleBackColor = false;
            this.buttonShiftReport.Click += new System.EventHandler(this.buttonShiftReport_Click);
            // 
            // checkBoxPaymentRandom
            // 
            resources.ApplyResources(this.checkBoxPaymentRandom, "checkBoxPaymentRandom");
            this.checkBoxPaymentRandom.Name = "checkBoxPaymentRandom";
            this.checkBoxPaymentRandom.UseVisualStyleBackColor = true;
            // 
            // tabPageContactAssigment
            // 
            this.tabPageContactAssigment.BackColor = System.Drawing.Color.Transparent;
            this.tabPageContactAssigment.Controls.Add(this.chkBoxCreateNewContactByDefault);
            this.tabPageContactAssigment.Controls.Add(this.chkBoxForceContactAssignment);
            resources.ApplyResources(this.tabPageContactAssigment, "tabPageContactAssigment");
            this.tabPageContactAssigment.Name = "tabPageContactAssigment";
            this.tabPageContactAssigment.UseVisualStyleBackColor = true;
            // 
            // chkBoxCreateNewContactByDefault
            // 
            resources.ApplyResources(this.chkBoxCreateNewContactByDefault, "chkBoxCreateNewContactByDefault");
            this.chkBoxCreateNewContactByDefault.Name = "chkBoxCreateNewContactByDefault";
            this.chkBoxCreateNewContactByDefault.UseVisualStyleBackColor = true;
            // 
            // chkBoxForceContactAssignment
            // 
            resources.ApplyResources(this.chkBoxForceContactAssignment, "chkBoxForceContactAssignment");
            this.chkBoxForceContactAssignment.Name = "chkBoxForceContactAssignment";
            this.chkBoxForceContactAssignment.UseVisualStyleBackColor = true;
            // 
            // ConfiguratorCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlConfiguration);
            this.Name = "ConfiguratorCtrl";
            this.ctrlConfiguration.ResumeLayout(false);
            this.tbpgConnections.ResumeLayout(false);
            this.tbpgConnections.PerformLayout();
            this.panelMultiKeyLogon.ResumeLayout(false);
            this.tbpgPrinter.ResumeLayout(false);
            this.tbpgPrinter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbrEraseIntensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbrPrintIntensity)).EndInit();
            this.tbpgFiscal.ResumeLayout(false);
            this.tbpgFiscal.PerformLayout();
            this.pnlCurrencyCode.ResumeLayout(false);
            this.pnlCurrencyCode.PerformLayout();
            this.pnlCommChannel.ResumeLayout(false);
            this.pnlCommChannel.PerformLayout();
            this.grbContractor.ResumeLayout(false);
            this.grbContractor.PerformLayout();
            this.tbpgView.ResumeLayout(false);
            this.tbpgView.PerformLayout();
            this.panelLanguageBar.ResumeLayout(false);
            this.panelLanguageBar.PerformLayout();
            this.toolStripLanguage.ResumeLayout(false);
            this.toolStripLanguage.PerformLayout();
            this.tbpgReceipt.ResumeLayout(false);
            this.groupBoxReceiptParameter.ResumeLayout(false);
            this.groupBoxReceiptParameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberOfReceipts)).EndInit();
            this.groupBoxReceiptTemplateSelection.ResumeLayout(false);
            this.groupBoxReceiptTemplateSelection.PerformLayout();
            this.tbpgReservation.ResumeLayout(false);
            this.tbpgReservation.PerformLayout();
            this.tbpgEnvironment.ResumeLayout(false);
            this.groupBoxSerices.ResumeLayout(false);
            this.groupBoxSerices.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfigurationService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInventoryService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSalesService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPermissionService)).EndInit();
            this.groupBoxTracve.ResumeLayout(false);
            this.groupBoxTracve.PerformLayout();
            this.tabPageOnline.ResumeLayout(false);
            this.tabPageOnline.PerformLayout();
            this.tabPagePaymentShift.ResumeLayout(false);
            this.tabPagePaymentShift.PerformLayout();
            this.tabPageContactAssigment.ResumeLayout(false);
            this.tabPageContactAssigment.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TabControl ctrlConfiguration;
        private System.Windows.Forms.TabPage tbpgPrinter;
        private System.Windows.Forms.TabPage tbpgConnections;
        private System.Windows.Forms.TabPage tbpgEnvironment;
        private System.Windows.Forms.Label lblPrinterType;
        private System.Windows.Forms.ComboBox cmbPrinterType;
        private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser;
        private System.Windows.Forms.Label lblTickets;
        private System.Windows.Forms.ListView lsvTickets;
        private System.Windows.Forms.Label lblPrinterPort;
        private System.Windows.Forms.ComboBox cmbPrinterPort;
        private System.Windows.Forms.Label lblEraseIntensity;
        private System.Windows.Forms.Label lblPrintIntensity;
        private System.Windows.Forms.TrackBar tbrEraseIntensity;
        private System.Windows.Forms.TrackBar tbrPrintIntensity;
        private System.Windows.Forms.ColumnHeader columnChipIds;
        private System.Windows.Forms.TextBox tbxClient;
        private System.Windows.Forms.TextBox tbxUser;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbxPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.TextBox tbxHost;
        private System.Windows.Forms.Label lblHost;
        private ApplicationBase.SdStyleGuideControls.SdButton btnMaintenanceApp;
        private System.Windows.Forms.Label lblEraseIntensityPercent;
        private System.Windows.Forms.Label lblPrintIntensityPercent;
        private System.Windows.Forms.CheckBox chkTicketSoftEject;
        private System.Windows.Forms.ComboBox comboBoxTracelevel;
        private System.Windows.Forms.Label lblTracelevel;
        private System.Windows.Forms.Label lblServiceTimout;
        private System.Windows.Forms.TextBox tbxServiceTimeout;
        private System.Windows.Forms.TextBox tbxUrlContactService;
        private System.Windows.Forms.Label lblContactService;
        private System.Windows.Forms.TextBox tbxUrlInventoryService;
        private System.Windows.Forms.Label lblInventoryService;
        private System.Windows.Forms.TextBox tbxUrlSalesService;
        private System.Windows.Forms.Label lblSalesService;
        private System.Windows.Forms.TextBox tbxUrlPermissionService;
        private System.Windows.Forms.Label lblPermissionService;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonCheckServices;
        private System.Windows.Forms.PictureBox pictureBoxPermissionService;
        private System.Windows.Forms.PictureBox pictureBoxContactService;
        private System.Windows.Forms.PictureBox pictureBoxInventoryService;
        private System.Windows.Forms.PictureBox pictureBoxSalesService;
        private System.Windows.Forms.ProgressBar progressBarCheckServices;
        private ApplicationBase.SdStyleGuideControls.SdButton btnTrayConfig;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonSendTraceFile;
        private System.Windows.Forms.Label labelSendTraceFile;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonViewTraceFile;
        private System.Windows.Forms.CheckBox checkBoxIsWSTrace;
        private System.Windows.Forms.TextBox tbxUrlConfigurationService;
        private System.Windows.Forms.Label lblConfigurationService;
        private System.Windows.Forms.PictureBox pictureBoxConfigurationService;
        private System.Windows.Forms.CheckBox checkBoxKeyLogon;
        private System.Windows.Forms.TabPage tbpgView;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.ToolStrip toolStripLanguage;
        private System.Windows.Forms.TabPage tbpgFiscal;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblCommChannel;
        private System.Windows.Forms.Label lblTaxNumber;
        private System.Windows.Forms.Label lblDeviceId;
        private System.Windows.Forms.TextBox tbxCommChannel;
        private System.Windows.Forms.TextBox tbxDeviceId;
        private System.Windows.Forms.TextBox tbxTaxNumber;
        private System.Windows.Forms.TextBox tbxCurrencyCode;
        private System.Windows.Forms.GroupBox grbContractor;
        private System.Windows.Forms.Label lblContractorCity;
        private System.Windows.Forms.Label lblContractorZip;
        private System.Windows.Forms.Label lblContractorAddress2;
        private System.Windows.Forms.Label lblContractorAddress1;
        private System.Windows.Forms.Label lblContractorName;
        private System.Windows.Forms.Label lblContractorCountry;
        private System.Windows.Forms.TextBox tbxContractorZip;
        private System.Windows.Forms.TextBox tbxContractorCity;
        private System.Windows.Forms.TextBox tbxContractorAddress2;
        private System.Windows.Forms.TextBox tbxContractorAddress1;
        private System.Windows.Forms.TextBox tbxContractorName;
        private System.Windows.Forms.ComboBox cmbCountryCode;
        private System.Windows.Forms.Panel pnlCommChannel;
        private System.Windows.Forms.Panel pnlCurrencyCode;
        private ApplicationBase.SdStyleGuideControls.SdButton btnServiceDlg;
        private System.Windows.Forms.Panel panelLanguageBar;
        private ApplicationBase.SdStyleGuideControls.SdButton btnResetDevice;
        private System.Windows.Forms.ToolStripButton toolStripButtonDefaultLanguage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TabPage tabPagePaymentShift;
        private System.Windows.Forms.CheckBox checkBoxPaymentRandom;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonShiftReport;
        private System.Windows.Forms.Label lblPaymentShiftService;
        private System.Windows.Forms.ComboBox comboBoxShiftStatus;
        private System.Windows.Forms.DateTimePicker dateTimePickerShiftTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerShiftFrom;
        private System.Windows.Forms.Panel panelMultiKeyLogon;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonDelete;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonChange;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonNew;
        private System.Windows.Forms.ListView listViewKeyLogonClients;
        private System.Windows.Forms.ColumnHeader columnHeaderKey;
        private System.Windows.Forms.ColumnHeader columnHeaderClient;
        private System.Windows.Forms.CheckBox checkBoxMultiKeyLogon;
        private System.Windows.Forms.TabPage tbpgReceipt;
        private System.Windows.Forms.CheckBox checkBoxAddressHeaderOnReceipt;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberOfReceipts;
        private System.Windows.Forms.CheckBox chkBoxAutoReceipt;
        private System.Windows.Forms.Label lblNumberOfReceiptCopies;
        private System.Windows.Forms.GroupBox groupBoxSerices;
        private System.Windows.Forms.GroupBox groupBoxTracve;
        private System.Windows.Forms.TabPage tabPageOnline;
        private System.Windows.Forms.CheckBox checkBoxReadTicketSerialNumberOnly;
        private System.Windows.Forms.TextBox tbxPointOfSale;
        private System.Windows.Forms.Label labelPos;
        private System.Windows.Forms.Label labelOrganization;
        private System.Windows.Forms.TextBox tbxOrganization;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonReceiptTemplateRemove;
        private ApplicationBase.SdStyleGuideControls.SdButton buttonReceiptTemplateAdd;
        private System.Windows.Forms.ListBox listBoxReceiptTemplates;
        private System.Windows.Forms.GroupBox groupBoxReceiptParameter;
        private System.Windows.Forms.GroupBox groupBoxReceiptTemplateSelection;
        private System.Windows.Forms.TabPage tbpgReservation;
        private System.Windows.Forms.CheckBox checkBoxAllowReservations;
        private System.Windows.Forms.Label lblPickUpReceiptBarcodeType;
        private System.Windows.Forms.ComboBox comboBoxBarcodeTypes;
        private System.Windows.Forms.TextBox tbxUrlPaymentShiftService;
        private System.Windows.Forms.CheckBox chkBoxSmallPickupReceipt;
        private ApplicationBase.SdStyleGuideControls.SdButton btnWindowsPrinter;
        private System.Windows.Forms.CheckBox chkAllowPrintingOfReceiptFromTransactionList;
        private System.Windows.Forms.TabPage tabPageContactAssigment;
        private System.Windows.Forms.CheckBox chkBoxCreateNewContactByDefault;
        private System.Windows.Forms.CheckBox chkBoxForceContactAssignment;
        private System.Windows.Forms.CheckBox chkBoxBulkReservationProduction;
    }
}
