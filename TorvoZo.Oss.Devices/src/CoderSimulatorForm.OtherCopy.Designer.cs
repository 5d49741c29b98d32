namespace TorvoZo.Oss.Devices
{
    partial class CoderSimulatorForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoderSimulatorForm));
            this.lsbActions = new System.Windows.Forms.ListBox();
            this.menuLsbActionContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pbxTicketImprint = new System.Windows.Forms.PictureBox();
            this.tbgCoderProperties = new System.Windows.Forms.PropertyGrid();
            this.tabCtrlCoderSimulator = new System.Windows.Forms.TabControl();
            this.tpgTicketImprint = new System.Windows.Forms.TabPage();
            this.pnlTicketImprint = new System.Windows.Forms.TableLayoutPanel();
            this.tpgTicketIdentification = new System.Windows.Forms.TabPage();
            this.tbxRandChipId = new System.Windows.Forms.TextBox();
            this.lblRandChipId = new System.Windows.Forms.Label();
            this.tbxFixChipId = new System.Windows.Forms.TextBox();
            this.tbxRandSerialNumber = new System.Windows.Forms.TextBox();
            this.lblFixChipId = new System.Windows.Forms.Label();
            this.lblRandSerialNumber = new System.Windows.Forms.Label();
            this.tbxFixSerialNumber = new System.Windows.Forms.TextBox();
            this.lblFixSerialNumber = new System.Windows.Forms.Label();
            this.tpgCoderEvents = new System.Windows.Forms.TabPage();
            this.grbTicketDetected = new System.Windows.Forms.GroupBox();
            this.lblTicketDectedPosition = new System.Windows.Forms.Label();
            this.cmbTicketDectedPosition = new System.Windows.Forms.ComboBox();
            this.btnRaiseTicketDetected = new System.Windows.Forms.Button();
            this.gbxTicketRemoved = new System.Windows.Forms.GroupBox();
            this.lblTicketRemovedPosition = new System.Windows.Forms.Label();
            this.cmbTicketRemovedPosition = new System.Windows.Forms.ComboBox();
            this.btnRaiseTicketRemoved = new System.Windows.Forms.Button();
            this.gbxTicketInserted = new System.Windows.Forms.GroupBox();
            this.lblTicketInsertedPosition = new System.Windows.Forms.Label();
            this.cmbTicketInsertedPosition = new System.Windows.Forms.ComboBox();
            this.btnRaiseTicketInserted = new System.Windows.Forms.Button();
            this.grbPowerState = new System.Windows.Forms.GroupBox();
            this.btnPowerStateOffline = new System.Windows.Forms.RadioButton();
            this.btnPowerStateOnline = new System.Windows.Forms.RadioButton();
            this.tpgCoderProps = new System.Windows.Forms.TabPage();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mniDataCarrier = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDataCarrierAutoSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveImprintToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDataCarrierPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEventsRaiseTicketDetected = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEventsRaiseTicketInserted = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEventsRaiseTicketRemoved = new System.Windows.Forms.ToolStripMenuItem();
            this.mniOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mniOptionsReadWrittenDataCarrier = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUseFixSerialNumber = new System.Windows.Forms.RadioButton();
            this.btnUseRandSerialNumber = new System.Windows.Forms.RadioButton();
            this.menuLsbActionContext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTicketImprint)).BeginInit();
            this.tabCtrlCoderSimulator.SuspendLayout();
            this.tpgTicketImprint.SuspendLayout();
            this.pnlTicketImprint.SuspendLayout();
            this.tpgTicketIdentification.SuspendLayout();
            this.tpgCoderEvents.SuspendLayout();
            this.grbTicketDetected.SuspendLayout();
            this.gbxTicketRemoved.SuspendLayout();
            this.gbxTicketInserted.SuspendLayout();
            this.grbPowerState.SuspendLayout();
            this.tpgCoderProps.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lsbActions
            // 
            this.lsbActions.ContextMenuStrip = this.menuLsbActionContext;
            resources.ApplyResources(this.lsbActions, "lsbActions");
            this.lsbActions.FormattingEnabled = true;
            this.lsbActions.Name = "lsbActions";
            // 
            // menuLsbActionContext
            // 
            this.menuLsbActionContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearToolStripMenuItem1});
            this.menuLsbActionContext.Name = "contextMenuStripListBox";
            resources.ApplyResources(this.menuLsbActionContext, "menuLsbActionContext");
            // 
            // clearToolStripMenuItem1
            // 
            this.clearToolStripMenuItem1.Name = "clearToolStripMenuItem1";
            resources.ApplyResources(this.clearToolStripMenuItem1, "clearToolStripMenuItem1");
            this.clearToolStripMenuItem1.Click += new System.EventHandler(this.clearToolStripMenuItem1_Click);
            // 
            // pbxTicketImprint
            // 
            this.pbxTicketImprint.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.pbxTicketImprint, "pbxTicketImprint");
            this.pbxTicketImprint.Name = "pbxTicketImprint";
            this.pbxTicketImprint.TabStop = false;
            this.pbxTicketImprint.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBoxTicket_Paint);
            this.pbxTicketImprint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxTicketImprint_MouseDown);
            this.pbxTicketImprint.Resize += new System.EventHandler(this.PictureBoxTicket_Resize);
            // 
            // tbgCoderProperties
            // 
            resources.ApplyResources(this.tbgCoderProperties, "tbgCoderProperties");
            this.tbgCoderProperties.Name = "tbgCoderProperties";
            this.tbgCoderProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridCoder_PropertyValueChanged);
            // 
            // tabCtrlCoderSimulator
            // 
            this.tabCtrlCoderSimulator.AllowDrop = true;
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgTicketImprint);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgTicketIdentification);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgCoderEvents);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgCoderProps);
            resources.ApplyResources(this.tabCtrlCoderSimulator, "tabCtrlCoderSimulator");
            this.tabCtrlCoderSimulator.Multiline = true;
            this.tabCtrlCoderSimulator.Name = "tabCtrlCoderSimulator";
            this.tabCtrlCoderSimulator.SelectedIndex = 0;
            // 
            // tpgTicketImprint
            // 
            this.tpgTicketImprint.BackColor = System.Drawing.Color.DarkKhaki;
            this.tpgTicketImprint.Controls.Add(this.pnlTicketImprint);
            resources.ApplyResources(this.tpgTicketImprint, "tpgTicketImprint");
            this.tpgTicketImprint.Name = "tpgTicketImprint";
            this.tpgTicketImprint.UseVisualStyleBackColor = true;
            // 
            // pnlTicketImprint
            // 
            this.pnlTicketImprint.AllowDrop = true;
            this.pnlTicketImprint.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.pnlTicketImprint, "pnlTicketImprint");
            this.pnlTicketImprint.Controls.Add(this.pbxTicketImprint, 0, 1);
            this.pnlTicketImprint.Controls.Add(this.lsbActions, 0, 0);
            this.pnlTicketImprint.Name = "pnlTicketImprint";
            this.pnlTicketImprint.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlTicketImprint_DragDrop);
            this.pnlTicketImprint.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlTicketImprint_DragEnter);
            this.pnlTicketImprint.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.pnlTicketImprint_QueryContinueDrag);
            // 
            // tpgTicketIdentification
            // 
            this.tpgTicketIdentification.Controls.Add(this.btnUseRandSerialNumber);
            this.tpgTicketIdentification.Controls.Add(this.btnUseFixSerialNumber);
            this.tpgTicketIdentification.Controls.Add(this.tbxRandChipId);
            this.tpgTicketIdentification.Controls.Add(this.lblRandChipId);
            this.tpgTicketIdentification.Controls.Add(this.tbxFixChipId);
            this.tpgTicketIdentification.Controls.Add(this.tbxRandSerialNumber);
            this.tpgTicketIdentification.Controls.Add(this.lblFixChipId);
            this.tpgTicketIdentification.Controls.Add(this.lblRandSerialNumber);
            this.tpgTicketIdentification.Controls.Add(this.tbxFixSerialNumber);
            this.tpgTicketIdentification.Controls.Add(this.lblFixSerialNumber);
            resources.ApplyResources(this.tpgTicketIdentification, "tpgTicketIdentification");
            this.tpgTicketIdentification.Name = "tpgTicketIdentification";
            this.tpgTicketIdentification.UseVisualStyleBackColor = true;
            // 
            // tbxRandChipId
            // 
            resources.ApplyResources(this.tbxRandChipId, "tbxRandChipId");
            this.tbxRandChipId.Name = "tbxRandChipId";
            this.tbxRandChipId.TextChanged += new System.EventHandler(this.tbxRandChipId_TextChanged);
            // 
            // lblRandChipId
            // 
            resources.ApplyResources(this.lblRandChipId, "lblRandChipId");
            this.lblRandChipId.Name = "lblRandChipId";
            // 
            // tbxFixChipId
            // 
            resources.ApplyResources(this.tbxFixChipId, "tbxFixChipId");
            this.tbxFixChipId.Name = "tbxFixChipId";
            this.tbxFixChipId.TextChanged += new System.EventHandler(this.tbxFixChipId_TextChanged);
            this.tbxFixChipId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxFixChipId_KeyPress);
            // 
            // tbxRandSerialNumber
            // 
            resources.ApplyResources(this.tbxRandSerialNumber, "tbxRandSerialNumber");
            this.tbxRandSerialNumber.Name = "tbxRandSerialNumber";
            this.tbxRandSerialNumber.TextChanged += new System.EventHandler(this.tbxRandSerialNumber_TextChanged);
            // 
            // lblFixChipId
            // 
            resources.ApplyResources(this.lblFixChipId, "lblFixChipId");
            this.lblFixChipId.Name = "lblFixChipId";
            // 
            // lblRandSerialNumber
            // 
            resources.ApplyResources(this.lblRandSerialNumber, "lblRandSerialNumber");
            this.lblRandSerialNumber.Name = "lblRandSerialNumber";
            // 
            // tbxFixSerialNumber
            // 
            resources.ApplyResources(this.tbxFixSerialNumber, "tbxFixSerialNumber");
            this.tbxFixSerialNumber.Name = "tbxFixSerialNumber";
            this.tbxFixSerialNumber.TextChanged += new System.EventHandler(this.tbxFixSerialNumber_TextChanged);
            this.tbxFixSerialNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxFixSerialNumber_KeyPress);
            // 
            // lblFixSerialNumber
            // 
            resources.ApplyResources(this.lblFixSerialNumber, "lblFixSerialNumber");
            this.lblFixSerialNumber.Name = "lblFixSerialNumber";
            // 
            // tpgCoderEvents
            // 
            this.tpgCoderEvents.Controls.Add(this.grbTicketDetected);
            this.tpgCoderEvents.Controls.Add(this.gbxTicketRemoved);
            this.tpgCoderEvents.Controls.Add(this.gbxTicketInserted);
            this.tpgCoderEvents.Controls.Add(this.grbPowerState);
            resources.ApplyResources(this.tpgCoderEvents, "tpgCoderEvents");
            this.tpgCoderEvents.Name = "tpgCoderEvents";
            this.tpgCoderEvents.UseVisualStyleBackColor = true;
            // 
            // grbTicketDetected
            // 
            resources.ApplyResources(this.grbTicketDetected, "grbTicketDetected");
            this.grbTicketDetected.Controls.Add(this.lblTicketDectedPosition);
            this.grbTicketDetected.Controls.Add(this.cmbTicketDectedPosition);
            this.grbTicketDetected.Controls.Add(this.btnRaiseTicketDetected);
            this.grbTicketDetected.Name = "grbTicketDetected";
            this.grbTicketDetected.TabStop = false;
            // 
            // lblTicketDectedPosition
            // 
            resources.ApplyResources(this.lblTicketDectedPosition, "lblTicketDectedPosition");
            this.lblTicketDectedPosition.Name = "lblTicketDectedPosition";
            // 
            // cmbTicketDectedPosition
            // 
            resources.ApplyResources(this.cmbTicketDectedPosition, "cmbTicketDectedPosition");
            this.cmbTicketDectedPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTicketDectedPosition.FormattingEnabled = true;
            this.cmbTicketDectedPosition.Name = "cmbTicketDectedPosition";
            // 
            // btnRaiseTicketDetected
            // 
            resources.ApplyResources(this.btnRaiseTicketDetected, "btnRaiseTicketDetected");
            this.btnRaiseTicketDetected.Name = "btnRaiseTicketDetected";
            this.btnRaiseTicketDetected.UseVisualStyleBackColor = true;
            this.btnRaiseTicketDetected.Click += new System.EventHandler(this.btnRaiseTicketDetected_Click);
            // 
            // gbxTicketRemoved
            // 
            resources.ApplyResources(this.gbxTicketRemoved, "gbxTicketRemoved");
            this.gbxTicketRemoved.Controls.Add(this.lblTicketRemovedPosition);
            this.gbxTicketRemoved.Controls.Add(this.cmbTicketRemovedPosition);
            this.gbxTicketRemoved.Controls.Add(this.btnRaiseTicketRemoved);
            this.gbxTicketRemoved.Name = "gbxTicketRemoved";
            this.gbxTicketRemoved.TabStop = false;
            // 
            // lblTicketRemovedPosition
            // 
            resources.ApplyResources(this.lblTicketRemovedPosition, "lblTicketRemovedPosition");
            this.lblTicketRemovedPosition.Name = "lblTicketRemovedPosition";
            // 
            // cmbTicketRemovedPosition
            // 
            resources.ApplyResources(this.cmbTicketRemovedPosition, "cmbTicketRemovedPosition");
            this.cmbTicketRemovedPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTicketRemovedPosition.FormattingEnabled = true;
            this.cmbTicketRemovedPosition.Name = "cmbTicketRemovedPosition";
            // 
            // btnRaiseTicketRemoved
            // 
            resources.ApplyResources(this.btnRaiseTicketRemoved, "btnRaiseTicketRemoved");
            this.btnRaiseTicketRemoved.Name = "btnRaiseTicketRemoved";
            this.btnRaiseTicketRemoved.UseVisualStyleBackColor = true;
            this.btnRaiseTicketRemoved.Click += new System.EventHandler(this.btnRaiseTicketRemoved_Click);
            // 
            // gbxTicketInserted
            // 
            resources.ApplyResources(this.gbxTicketInserted, "gbxTicketInserted");
            this.gbxTicketInserted.Controls.Add(this.lblTicketInsertedPosition);
            this.gbxTicketInserted.Controls.Add(this.cmbTicketInsertedPosition);
            this.gbxTicketInserted.Controls.Add(this.btnRaiseTicketInserted);
            this.gbxTicketInserted.Name = "gbxTicketInserted";
            this.gbxTicketInserted.TabStop = false;
            // 
            // lblTicketInsertedPosition
            // 
            resources.ApplyResources(this.lblTicketInsertedPosition, "lblTicketInsertedPosition");
            this.lblTicketInsertedPosition.Name = "lblTicketInsertedPosition";
            // 
            // cmbTicketInsertedPosition
            // 
            resources.ApplyResources(this.cmbTicketInsertedPosition, "cmbTicketInsertedPosition");
            this.cmbTicketInsertedPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTicketInsertedPosition.FormattingEnabled = true;
            this.cmbTicketInsertedPosition.Name = "cmbTicketInsertedPosition";
            // 
            // btnRaiseTicketInserted
            // 
            resources.ApplyResources(this.btnRaiseTicketInserted, "btnRaiseTicketInserted");
            this.btnRaiseTicketInserted.Name = "btnRaiseTicketInserted";
            this.btnRaiseTicketInserted.UseVisualStyleBackColor = true;
            this.btnRaiseTicketInserted.Click += new System.EventHandler(this.btnRaiseTicketInserted_Click);
            // 
            // grbPowerState
            // 
            resources.ApplyResources(this.grbPowerState, "grbPowerState");
            this.grbPowerState.Controls.Add(this.btnPowerStateOffline);
            this.grbPowerState.Controls.Add(this.btnPowerStateOnline);
            this.grbPowerState.Name = "grbPowerState";
            this.grbPowerState.TabStop = false;
            // 
            // btnPowerStateOffline
            // 
            resources.ApplyResources(this.btnPowerStateOffline, "btnPowerStateOffline");
            this.btnPowerStateOffline.Name = "btnPowerStateOffline";
            this.btnPowerStateOffline.UseVisualStyleBackColor = true;
            this.btnPowerStateOffline.Click += new System.EventHandler(this.btnPowerStateOffline_Click);
            // 
            // btnPowerStateOnline
            // 
            resources.ApplyResources(this.btnPowerStateOnline, "btnPowerStateOnline");
            this.btnPowerStateOnline.Checked = true;
            this.btnPowerStateOnline.Name = "btnPowerStateOnline";
            this.btnPowerStateOnline.TabStop = true;
            this.btnPowerStateOnline.UseVisualStyleBackColor = true;
            this.btnPowerStateOnline.Click += new System.EventHandler(this.btnPowerStateOnline_Click);
            // 
            // tpgCoderProps
            // 
            this.tpgCoderProps.Controls.Add(this.tbgCoderProperties);
            resources.ApplyResources(this.tpgCoderProps, "tpgCoderProps");
            this.tpgCoderProps.Name = "tpgCoderProps";
            this.tpgCoderProps.UseVisualStyleBackColor = true;
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniDataCarrier,
            this.mniEvents,
            this.mniOptions});
            this.menuMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Name = "menuMain";
            // 
            // mniDataCarrier
            // 
            this.mniDataCarrier.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniDataCarrierSave,
            this.mniDataCarrierLoad,
            this.mniDataCarrierClear,
            this.mniDataCarrierSeparator1,
            this.mniDataCarrierAutoSave,
            this.toolStripMenuItem1,
            this.saveImprintToolStripMenuItem,
            this.mniDataCarrierSeparator2,
            this.mniDataCarrierPrint,
            this.mniDataCarrierPrintPreview});
            this.mniDataCarrier.Name = "mniDataCarrier";
            resources.ApplyResources(this.mniDataCarrier, "mniDataCarrier");
            // 
            // mniDataCarrierSave
            // 
            this.mniDataCarrierSave.Name = "mniDataCarrierSave";
            resources.ApplyResources(this.mniDataCarrierSave, "mniDataCarrierSave");
            this.mniDataCarrierSave.Click += new System.EventHandler(this.mniDataCarrierSave_Click);
            // 
            // mniDataCarrierLoad
            // 
            this.mniDataCarrierLoad.Name = "mniDataCarrierLoad";
            resources.ApplyResources(this.mniDataCarrierLoad, "mniDataCarrierLoad");
            this.mniDataCarrierLoad.Click += new System.EventHandler(this.mniDataCarrierLoad_Click);
            // 
            // mniDataCarrierClear
            // 
            this.mniDataCarrierClear.Name = "mniDataCarrierClear";
            resources.ApplyResources(this.mniDataCarrierClear, "mniDataCarrierClear");
            this.mniDataCarrierClear.Click += new System.EventHandler(this.mniDataCarrierClear_Click);
            // 
            // mniDataCarrierSeparator1
            // 
            this.mniDataCarrierSeparator1.Name = "mniDataCarrierSeparator1";
            resources.ApplyResources(this.mniDataCarrierSeparator1, "mniDataCarrierSeparator1");
            // 
            // mniDataCarrierAutoSave
            // 
            this.mniDataCarrierAutoSave.Name = "mniDataCarrierAutoSave";
            resources.ApplyResources(this.mniDataCarrierAutoSave, "mniDataCarrierAutoSave");
            this.mniDataCarrierAutoSave.Click += new System.EventHandler(this.mniDataCarrierAutoSave_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // saveImprintToolStripMenuItem
            // 
            this.saveImprintToolStripMenuItem.Name = "saveImprintToolStripMenuItem";
            resources.ApplyResources(this.saveImprintToolStripMenuItem, "saveImprintToolStripMenuItem");
            this.saveImprintToolStripMenuItem.Click += new System.EventHandler(this.saveImprintToolStripMenuItem_Click);
            // 
            // mniDataCarrierSeparator2
            // 
            this.mniDataCarrierSeparator2.Name = "mniDataCarrierSeparator2";
            resources.ApplyResources(this.mniDataCarrierSeparator2, "mniDataCarrierSeparator2");
            // 
            // mniDataCarrierPrint
            // 
            this.mniDataCarrierPrint.Name = "mniDataCarrierPrint";
            resources.ApplyResources(this.mniDataCarrierPrint, "mniDataCarrierPrint");
            this.mniDataCarrierPrint.Click += new System.EventHandler(this.mniDataCarrierPrint_Click);
            // 
            // mniDataCarrierPrintPreview
            // 
            this.mniDataCarrierPrintPreview.Name = "mniDataCarrierPrintPreview";
            resources.ApplyResources(this.mniDataCarrierPrintPreview, "mniDataCarrierPrintPreview");
            this.mniDataCarrierPrintPreview.Click += new System.EventHandler(this.mniDataCarrierPrintPreview_Click);
            // 
            // mniEvents
            // 
            this.mniEvents.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniEventsRaiseTicketDetected,
            this.mniEventsRaiseTicketInserted,
            this.mniEventsRaiseTicketRemoved});
            this.mniEvents.Name = "mniEvents";
            resources.ApplyResources(this.mniEvents, "mniEvents");
            // 
            // mniEventsRaiseTicketDetected
            // 
            this.mniEventsRaiseTicketDetected.Name = "mniEventsRaiseTicketDetected";
            resources.ApplyResources(this.mniEventsRaiseTicketDetected, "mniEventsRaiseTicketDetected");
            this.mniEventsRaiseTicketDetected.Click += new System.EventHandler(this.mniEventsRaiseTicketDetected_Click);
            // 
            // mniEventsRaiseTicketInserted
            // 
            this.mniEventsRaiseTicketInserted.Name = "mniEventsRaiseTicketInserted";
            resources.ApplyResources(this.mniEventsRaiseTicketInserted, "mniEventsRaiseTicketInserted");
            this.mniEventsRaiseTicketInserted.Click += new System.EventHandler(this.mniEventsRaiseTicketInserted_Click);
            // 
            // mniEventsRaiseTicketRemoved
            // 
            this.mniEventsRaiseTicketRemoved.Name = "mniEventsRaiseTicketRemoved";
            resources.ApplyResources(this.mniEventsRaiseTicketRemoved, "mniEventsRaiseTicketRemoved");
            this.mniEventsRaiseTicketRemoved.Click += new System.EventHandler(this.mniEventsRaiseTicketRemoved_Click);
            // 
            // mniOptions
            // 
            this.mniOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniOptionsReadWrittenDataCarrier});
            this.mniOptions.Name = "mniOptions";
            resources.ApplyResources(this.mniOptions, "mniOptions");
            // 
            // mniOptionsReadWrittenDataCarrier
            // 
            this.mniOptionsReadWrittenDataCarrier.Name = "mniOptionsReadWrittenDataCarrier";
            resources.ApplyResources(this.mniOptionsReadWrittenDataCarrier, "mniOptionsReadWrittenDataCarrier");
            this.mniOptionsReadWrittenDataCarrier.Click += new System.EventHandler(this.mniOptionsReadWrittenDataCarrier_Click);
            // 
            // btnUseFixSerialNumber
            // 
            resources.ApplyResources(this.btnUseFixSerialNumber, "btnUseFixSerialNumber");
            this.btnUseFixSerialNumber.Name = "btnUseFixSerialNumber";
            this.btnUseFixSerialNumber.UseVisualStyleBackColor = true;
            this.btnUseFixSerialNumber.CheckedChanged += new System.EventHandler(this.btnUseFixSerialNumber_CheckedChanged);
            // 
            // btnUseRandSerialNumber
            // 
            resources.ApplyResources(this.btnUseRandSerialNumber, "btnUseRandSerialNumber");
            this.btnUseRandSerialNumber.Checked = true;
            this.btnUseRandSerialNumber.Name = "btnUseRandSerialNumber";
            this.btnUseRandSerialNumber.TabStop = true;
            this.btnUseRandSerialNumber.UseVisualStyleBackColor = true;
            this.btnUseRandSerialNumber.CheckedChanged += new System.EventHandler(this.btnUseRandSerialNumber_CheckedChanged);
            // 
            // CoderSimulatorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.tabCtrlCoderSimulator);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "CoderSimulatorForm";
            this.Load += new System.EventHandler(this.CoderSimulatorForm_Load);
            this.Shown += new System.EventHandler(this.CoderSimulatorForm_Shown);
            this.LocationChanged += new System.EventHandler(this.CoderSimulatorForm_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.CoderSimulatorForm_SizeChanged);
            this.menuLsbActionContext.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxTicketImprint)).EndInit();
            this.tabCtrlCoderSimulator.ResumeLayout(false);
            this.tpgTicketImprint.ResumeLayout(false);
            this.pnlTicketImprint.ResumeLayout(false);
            this.tpgTicketIdentification.ResumeLayout(false);
            this.tpgTicketIdentification.PerformLayout();
            this.tpgCoderEvents.ResumeLayout(false);
            this.grbTicketDetected.ResumeLayout(false);
            this.gbxTicketRemoved.ResumeLayout(false);
            this.gbxTicketInserted.ResumeLayout(false);
            this.grbPowerState.ResumeLayout(false);
            this.grbPowerState.PerformLayout();
            this.tpgCoderProps.ResumeLayout(false);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox lsbActions;
        private System.Windows.Forms.PictureBox pbxTicketImprint;
        private System.Windows.Forms.PropertyGrid tbgCoderProperties;
        private System.Windows.Forms.TabControl tabCtrlCoderSimulator;
        private System.Windows.Forms.TabPage tpgTicketImprint;
        private System.Windows.Forms.TabPage tpgCoderProps;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem mniOptions;
        private System.Windows.Forms.ToolStripMenuItem mniOptionsReadWrittenDataCarrier;
        private System.Windows.Forms.TableLayoutPanel pnlTicketImprint;
        private System.Windows.Forms.ToolStripMenuItem mniDataCarrier;
        private System.Windows.Forms.ToolStripMenuItem mniDataCarrierSave;
        private System.Windows.Forms.ToolStripMenuItem mniDataCarrierLoad;
        private System.Windows.Forms.ToolStripMenuItem mniDataCarrierClear;
        private System.Windows.Forms.TabPage tpgTicketIdentification;
        private System.Windows.Forms.TextBox tbxFixSerialNumber;
        private System.Windows.Forms.Label lblFixSerialNumber;
        private System.Windows.Forms.ToolStripSeparator mniDataCarrierSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mniDataCarrierAutoSave;
        private System.Windows.Forms.TextBox tbxFixChipId;
        private System.Windows.Forms.Label lblFixChipId;
        private System.Windows.Forms.ContextMenuStrip menuLsbActionContext;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator mniDataCarrierSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mniDataCarrierPrint;
        private System.Windows.Forms.ToolStripMenuItem mniDataCarrierPrintPreview;
        private System.Windows.Forms.TabPage tpgCoderEvents;
        private System.Windows.Forms.ToolStripMenuItem mniEvents;
        private System.Windows.Forms.ToolStripMenuItem mniEventsRaiseTicketInserted;
        private System.Windows.Forms.ToolStripMenuItem mniEventsRaiseTicketRemoved;
        private System.Windows.Forms.GroupBox grbPowerState;
        private System.Windows.Forms.RadioButton btnPowerStateOffline;
        private System.Windows.Forms.RadioButton btnPowerStateOnline;
        private System.Windows.Forms.GroupBox gbxTicketRemoved;
        private System.Windows.Forms.Label lblTicketRemovedPosition;
        private System.Windows.Forms.ComboBox cmbTicketRemovedPosition;
        private System.Windows.Forms.Button btnRaiseTicketRemoved;
        private System.Windows.Forms.GroupBox gbxTicketInserted;
        private System.Windows.Forms.Label lblTicketInsertedPosition;
        private System.Windows.Forms.ComboBox cmbTicketInsertedPosition;
        private System.Windows.Forms.Button btnRaiseTicketInserted;
        private System.Windows.Forms.ToolStripMenuItem saveImprintToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.GroupBox grbTicketDetected;
        private System.Windows.Forms.Label lblTicketDectedPosition;
        private System.Windows.Forms.ComboBox cmbTicketDectedPosition;
        private System.Windows.Forms.Button btnRaiseTicketDetected;
        private System.Windows.Forms.ToolStripMenuItem mniEventsRaiseTicketDetected;
        private System.Windows.Forms.TextBox tbxRandChipId;
        private System.Windows.Forms.Label lblRandChipId;
        private System.Windows.Forms.TextBox tbxRandSerialNumber;
        private System.Windows.Forms.Label lblRandSerialNumber;
        private System.Windows.Forms.RadioButton btnUseRandSerialNumber;
        private System.Windows.Forms.RadioButton btnUseFixSerialNumber;
    }
}
