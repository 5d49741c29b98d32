namespace TorvoZo.Oss.Devices
{
	using System;
	using TorvoZo.Oss.Common;

	public partial class CoderSimulatorForm : System.Windows.Forms.Form
	{
		#region Nested Types

		public class DataCarrierWithImprint
		{
			public DataCarriers.DataCarrier DataCarrier
			{ 
				get;
				set; 
			}
			public Photo Imprint
			{ 
				get;
				set; 
			}
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pbxTicketImprint;
		private System.Windows.Forms.PropertyGrid tbgCoderProperties;
		private System.Windows.Forms.TabControl tabCtrlCoderSimulator;
		private System.Windows.Forms.TabPage tpgTicketImprints;
		private System.Windows.Forms.TabPage tpgCoderProps;
		private System.Windows.Forms.MenuStrip menuMain;
		private System.Windows.Forms.ToolStripMenuItem mniOptions;
		private System.Windows.Forms.ToolStripMenuItem mniOptionsReadWrittenDataCarrier;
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
		private System.Windows.Forms.ToolStripMenuItem mniDataCarrierSaveImprint;
		private System.Windows.Forms.ToolStripSeparator mniDataCarrierSeparator3;
		private System.Windows.Forms.TextBox tbxRandChipId;
		private System.Windows.Forms.Label lblRandChipId;
		private System.Windows.Forms.TextBox tbxRandSerialNumber;
		private System.Windows.Forms.Label lblRandSerialNumber;
		private System.Windows.Forms.RadioButton btnUseRandSerialNumber;
		private System.Windows.Forms.RadioButton btnUseFixSerialNumber;
		private System.Windows.Forms.TabPage tpgActions;
		private System.Windows.Forms.ListBox lsbActions;
        private System.Windows.Forms.TableLayoutPanel pnlTicketImprint;
        private System.Windows.Forms.Button btnPreviousImprint;
        private System.Windows.Forms.Button btnNextImprint;
        private System.Windows.Forms.Label lblImprintIndicator;
        private System.Windows.Forms.TabPage tpgBehavior;
        private System.Windows.Forms.GroupBox gbxRaiseException;
        private System.Windows.Forms.Label lblMethodName;
        private System.Windows.Forms.ComboBox cmbMethodName;
        private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.ComboBox cmbExceptionError;
		private System.Windows.Forms.CheckBox cbxRaiseException;
		private System.Windows.Forms.Label lblExceptionError;
		private System.Windows.Forms.GroupBox gbxBehaviours;
		private System.Windows.Forms.Button btnResetBehaviour;
		private System.Windows.Forms.Label lblBehaviours;
		private System.Windows.Forms.ComboBox cmbBehaviours;

		#endregion

		#region Ctor

		public CoderSimulatorForm(CoderSimulatorDevice coderSimulator)
		{
			if (coderSimulator == null)
				throw new ArgumentNullException(nameof(coderSimulator));

			InitializeComponent();

			this.Text = coderSimulator.Configuration.Name;
			_coderSimulator = coderSimulator;
			this.HandleCreated += new EventHandler(CoderSimulatorForm_HandleCreated);
			this.HandleDestroyed += new EventHandler(CoderSimulatorForm_HandleDestroyed);

			//Fill Ticket Inserted Position Combobox
			this.cmbTicketInsertedPosition.Items.Add(new ComboBoxItem1(TicketPosition.Manual));
			this.cmbTicketInsertedPosition.Items.Add(new ComboBoxItem1(TicketPosition.External));
			this.cmbTicketInsertedPosition.Items.Add(new ComboBoxItem1(TicketPosition.Leporello1));
            this.cmbTicketInsertedPosition.Items.Add(new ComboBoxItem1(TicketPosition.Leporello2));
			this.cmbTicketInsertedPosition.SelectedIndex = 0;

			//Fill Ticket Removed Position Combobox
			this.cmbTicketRemovedPosition.Items.Add(new ComboBoxItem1(TicketPosition.Front));
			this.cmbTicketRemovedPosition.Items.Add(new ComboBoxItem1(TicketPosition.Leporello1));
            this.cmbTicketRemovedPosition.Items.Add(new ComboBoxItem1(TicketPosition.Leporello2));
			this.cmbTicketRemovedPosition.SelectedIndex = 0;

			//Fill Methods Name of ICoder-Interface Combobox
			this.cmbMethodName.Items.Add("Initialize");
			this.cmbMethodName.Items.Add("Feed");
			this.cmbMethodName.Items.Add("ReadDataCarrier");
			this.cmbMethodName.Items.Add("UpdatePrintBuffer");
			this.cmbMethodName.Items.Add("PrintTicket");
			this.cmbMethodName.Items.Add("WriteDataCarrier");
			this.cmbMethodName.Items.Add("Eject");

			//Fill Exception Error Combobox
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.NoDataCarrierRead));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.NoTicket));
            this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.TicketWithoutCoding));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DeviceInitializationError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DeviceConnectError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DeviceMechanicalError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DeviceOutOfPaper));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DeviceThermoHeadError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DataCarrierReadError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DataCarrierWriteError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.DataCarrierWriteError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.TicketEjectError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.TicketEraseError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.TicketFeedError));
            this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.TicketJam));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.TicketPrintError));
			this.cmbExceptionError.Items.Add(new ComboBoxItem2(DeviceErrorCode.TicketTransportError));

			//Fill Behaviour Combobox
			this.cmbBehaviours.Items.Add("Standard");			
			this.cmbBehaviours.Items.Add("Pitaya Vending");
			this.cmbBehaviours.Items.Add("Pitaya Reload");

			if (_coderSimulator.Behavior is PitayaStandardBehavior)
				this.cmbBehaviours.SelectedIndex = 1;
			else if (_coderSimulator.Behavior is PitayaReloadDataCarrierBehavior)
				this.cmbBehaviours.SelectedIndex = 2;
            else 
			    this.cmbBehaviours.SelectedIndex = 0;

			// Set ExceptionsMode to false
			this.cbxRaiseException.Checked = false;

			this.mniOptions.DropDownOpened += new System.EventHandler(this.mniOptions_DropDownOpened);

			UpdateImprintIndicatorControls();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
        {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoderSimulatorForm));
            this.menuLsbActionContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pbxTicketImprint = new System.Windows.Forms.PictureBox();
            this.tbgCoderProperties = new System.Windows.Forms.PropertyGrid();
            this.tabCtrlCoderSimulator = new System.Windows.Forms.TabControl();
            this.tpgTicketImprints = new System.Windows.Forms.TabPage();
            this.pnlTicketImprint = new System.Windows.Forms.TableLayoutPanel();
            this.btnPreviousImprint = new System.Windows.Forms.Button();
            this.btnNextImprint = new System.Windows.Forms.Button();
            this.lblImprintIndicator = new System.Windows.Forms.Label();
            this.tpgActions = new System.Windows.Forms.TabPage();
            this.lsbActions = new System.Windows.Forms.ListBox();
            this.tpgTicketIdentification = new System.Windows.Forms.TabPage();
            this.btnUseRandSerialNumber = new System.Windows.Forms.RadioButton();
            this.btnUseFixSerialNumber = new System.Windows.Forms.RadioButton();
            this.tbxRandChipId = new System.Windows.Forms.TextBox();
            this.lblRandChipId = new System.Windows.Forms.Label();
            this.tbxFixChipId = new System.Windows.Forms.TextBox();
            this.tbxRandSerialNumber = new System.Windows.Forms.TextBox();
            this.lblFixChipId = new System.Windows.Forms.Label();
            this.lblRandSerialNumber = new System.Windows.Forms.Label();
            this.tbxFixSerialNumber = new System.Windows.Forms.TextBox();
            this.lblFixSerialNumber = new System.Windows.Forms.Label();
            this.tpgCoderEvents = new System.Windows.Forms.TabPage();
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
            this.tpgBehavior = new System.Windows.Forms.TabPage();
            this.gbxBehaviours = new System.Windows.Forms.GroupBox();
            this.btnResetBehaviour = new System.Windows.Forms.Button();
            this.lblBehaviours = new System.Windows.Forms.Label();
            this.cmbBehaviours = new System.Windows.Forms.ComboBox();
            this.gbxRaiseException = new System.Windows.Forms.GroupBox();
            this.cbxRaiseException = new System.Windows.Forms.CheckBox();
            this.lblError = new System.Windows.Forms.Label();
            this.cmbExceptionError = new System.Windows.Forms.ComboBox();
            this.lblMethodName = new System.Windows.Forms.Label();
            this.cmbMethodName = new System.Windows.Forms.ComboBox();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mniDataCarrier = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDataCarrierAutoSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDataCarrierSaveImprint = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniDataCarrierPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mniDataCarrierPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEventsRaiseTicketInserted = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEventsRaiseTicketRemoved = new System.Windows.Forms.ToolStripMenuItem();
            this.mniOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mniOptionsReadWrittenDataCarrier = new System.Windows.Forms.ToolStripMenuItem();
            this.lblExceptionError = new System.Windows.Forms.Label();
            this.menuLsbActionContext.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTicketImprint)).BeginInit();
            this.tabCtrlCoderSimulator.SuspendLayout();
            this.tpgTicketImprints.SuspendLayout();
            this.pnlTicketImprint.SuspendLayout();
            this.tpgActions.SuspendLayout();
            this.tpgTicketIdentification.SuspendLayout();
            this.tpgCoderEvents.SuspendLayout();
            this.gbxTicketRemoved.SuspendLayout();
            this.gbxTicketInserted.SuspendLayout();
            this.grbPowerState.SuspendLayout();
            this.tpgCoderProps.SuspendLayout();
            this.tpgBehavior.SuspendLayout();
            this.gbxBehaviours.SuspendLayout();
            this.gbxRaiseException.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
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
            this.pbxTicketImprint.BackgroundImage = global::TorvoZo.Oss.Devices.Properties.Resources.TicketTypeBon;
            resources.ApplyResources(this.pbxTicketImprint, "pbxTicketImprint");
            this.pnlTicketImprint.SetColumnSpan(this.pbxTicketImprint, 3);
            this.pbxTicketImprint.Name = "pbxTicketImprint";
            this.pbxTicketImprint.TabStop = false;
            this.pbxTicketImprint.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxTicketImprint_Paint);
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
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgTicketImprints);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgActions);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgTicketIdentification);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgCoderEvents);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgCoderProps);
            this.tabCtrlCoderSimulator.Controls.Add(this.tpgBehavior);
            resources.ApplyResources(this.tabCtrlCoderSimulator, "tabCtrlCoderSimulator");
            this.tabCtrlCoderSimulator.Multiline = true;
            this.tabCtrlCoderSimulator.Name = "tabCtrlCoderSimulator";
            this.tabCtrlCoderSimulator.SelectedIndex = 0;
            // 
            // tpgTicketImprints
            // 
            this.tpgTicketImprints.BackColor = System.Drawing.Color.DarkKhaki;
            this.tpgTicketImprints.Controls.Add(this.pnlTicketImprint);
            resources.ApplyResources(this.tpgTicketImprints, "tpgTicketImprints");
            this.tpgTicketImprints.Name = "tpgTicketImprints";
            this.tpgTicketImprints.UseVisualStyleBackColor = true;
            // 
            // pnlTicketImprint
            // 
            this.pnlTicketImprint.AllowDrop = true;
            this.pnlTicketImprint.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.pnlTicketImprint, "pnlTicketImprint");
            this.pnlTicketImprint.Controls.Add(this.btnPreviousImprint, 0, 0);
            this.pnlTicketImprint.Controls.Add(this.btnNextImprint, 2, 0);
            this.pnlTicketImprint.Controls.Add(this.lblImprintIndicator, 1, 0);
            this.pnlTicketImprint.Controls.Add(this.pbxTicketImprint, 0, 1);
            this.pnlTicketImprint.Name = "pnlTicketImprint";
            this.pnlTicketImprint.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlTicketImprint_DragDrop);
            this.pnlTicketImprint.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlTicketImprint_DragEnter);
            this.pnlTicketImprint.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.pnlTicketImprint_QueryContinueDrag);
            // 
            // btnPreviousImprint
            // 
            resources.ApplyResources(this.btnPreviousImprint, "btnPreviousImprint");
            this.btnPreviousImprint.Name = "btnPreviousImprint";
            this.btnPreviousImprint.UseVisualStyleBackColor = true;
            this.btnPreviousImprint.Click += new System.EventHandler(this.btnPreviousImprint_Click);
            // 
            // btnNextImprint
            // 
            resources.ApplyResources(this.btnNextImprint, "btnNextImprint");
            this.btnNextImprint.Name = "btnNextImprint";
            this.btnNextImprint.UseVisualStyleBackColor = true;
            this.btnNextImprint.Click += new System.EventHandler(this.btnNextImprint_Click);
            // 
            // lblImprintIndicator
            // 
            resources.ApplyResources(this.lblImprintIndicator, "lblImprintIndicator");
            this.lblImprintIndicator.Name = "lblImprintIndicator";
            // 
            // tpgActions
            // 
            this.tpgActions.Controls.Add(this.lsbActions);
            resources.ApplyResources(this.tpgActions, "tpgActions");
            this.tpgActions.Name = "tpgActions";
            this.tpgActions.UseVisualStyleBackColor = true;
            // 
            // lsbActions
            // 
            this.lsbActions.ContextMenuStrip = this.menuLsbActionContext;
            resources.ApplyResources(this.lsbActions, "lsbActions");
            this.lsbActions.FormattingEnabled = true;
            this.lsbActions.Name = "lsbActions";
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
            // btnUseRandSerialNumber
            // 
            resources.ApplyResources(this.btnUseRandSerialNumber, "btnUseRandSerialNumber");
            this.btnUseRandSerialNumber.Checked = true;
            this.btnUseRandSerialNumber.Name = "btnUseRandSerialNumber";
            this.btnUseRandSerialNumber.TabStop = true;
            this.btnUseRandSerialNumber.UseVisualStyleBackColor = true;
            this.btnUseRandSerialNumber.CheckedChanged += new System.EventHandler(this.btnUseRandSerialNumber_CheckedChanged);
            // 
            // btnUseFixSerialNumber
            // 
            resources.ApplyResources(this.btnUseFixSerialNumber, "btnUseFixSerialNumber");
            this.btnUseFixSerialNumber.Name = "btnUseFixSerialNumber";
            this.btnUseFixSerialNumber.UseVisualStyleBackColor = true;
            this.btnUseFixSerialNumber.CheckedChanged += new System.EventHandler(this.btnUseFixSerialNumber_CheckedChanged);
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
            // 
            // lblFixSerialNumber
            // 
            resources.ApplyResources(this.lblFixSerialNumber, "lblFixSerialNumber");
            this.lblFixSerialNumber.Name = "lblFixSerialNumber";
            // 
            // tpgCoderEvents
            // 
            this.tpgCoderEvents.Controls.Add(this.gbxTicketRemoved);
            this.tpgCoderEvents.Controls.Add(this.gbxTicketInserted);
            this.tpgCoderEvents.Controls.Add(this.grbPowerState);
            resources.ApplyResources(this.tpgCoderEvents, "tpgCoderEvents");
            this.tpgCoderEvents.Name = "tpgCoderEvents";
            this.tpgCoderEvents.UseVisualStyleBackColor = true;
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
            // tpgBehavior
            // 
            this.tpgBehavior.Controls.Add(this.gbxBehaviours);
            this.tpgBehavior.Controls.Add(this.gbxRaiseException);
            resources.ApplyResources(this.tpgBehavior, "tpgBehavior");
            this.tpgBehavior.Name = "tpgBehavior";
            this.tpgBehavior.UseVisualStyleBackColor = true;
            // 
            // gbxBehaviours
            // 
            resources.ApplyResources(this.gbxBehaviours, "gbxBehaviours");
            this.gbxBehaviours.Controls.Add(this.btnResetBehaviour);
            this.gbxBehaviours.Controls.Add(this.lblBehaviours);
            this.gbxBehaviours.Controls.Add(this.cmbBehaviours);
            this.gbxBehaviours.Name = "gbxBehaviours";
            this.gbxBehaviours.TabStop = false;
            // 
            // btnResetBehaviour
            // 
            resources.ApplyResources(this.btnResetBehaviour, "btnResetBehaviour");
            this.btnResetBehaviour.Name = "btnResetBehaviour";
            this.btnResetBehaviour.UseVisualStyleBackColor = true;
            // 
            // lblBehaviours
            // 
            resources.ApplyResources(this.lblBehaviours, "lblBehaviours");
            this.lblBehaviours.Name = "lblBehaviours";
            // 
            // cmbBehaviours
            // 
            resources.ApplyResources(this.cmbBehaviours, "cmbBehaviours");
            this.cmbBehaviours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBehaviours.FormattingEnabled = true;
            this.cmbBehaviours.Name = "cmbBehaviours";
            this.cmbBehaviours.SelectedIndexChanged += new System.EventHandler(this.cmbBehaviours_SelectedIndexChanged);
            // 
            // gbxRaiseException
            // 
            resources.ApplyResources(this.gbxRaiseException, "gbxRaiseException");
            this.gbxRaiseException.Controls.Add(this.cbxRaiseException);
            this.gbxRaiseException.Controls.Add(this.lblError);
            this.gbxRaiseException.Controls.Add(this.cmbExceptionError);
            this.gbxRaiseException.Controls.Add(this.lblMethodName);
            this.gbxRaiseException.Controls.Add(this.cmbMethodName);
            this.gbxRaiseException.Name = "gbxRaiseException";
            this.gbxRaiseException.TabStop = false;
            // 
            // cbxRaiseException
            // 
            resources.ApplyResources(this.cbxRaiseException, "cbxRaiseException");
            this.cbxRaiseException.Name = "cbxRaiseException";
            this.cbxRaiseException.UseVisualStyleBackColor = true;
            this.cbxRaiseException.CheckedChanged += new System.EventHandler(this.cbxRaiseException_CheckedChanged);
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            // 
            // cmbExceptionError
            // 
            resources.ApplyResources(this.cmbExceptionError, "cmbExceptionError");
            this.cmbExceptionError.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExceptionError.FormattingEnabled = true;
            this.cmbExceptionError.Name = "cmbExceptionError";
            this.cmbExceptionError.SelectedIndexChanged += new System.EventHandler(this.cmbExceptionError_SelectedIndexChanged);
            // 
            // lblMethodName
            // 
            resources.ApplyResources(this.lblMethodName, "lblMethodName");
            this.lblMethodName.Name = "lblMethodName";
            // 
            // cmbMethodName
            // 
            resources.ApplyResources(this.cmbMethodName, "cmbMethodName");
            this.cmbMethodName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMethodName.FormattingEnabled = true;
            this.cmbMethodName.Name = "cmbMethodName";
            this.cmbMethodName.SelectedIndexChanged += new System.EventHandler(this.cmbMethodName_SelectedIndexChanged);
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
            this.mniDataCarrierSeparator3,
            this.mniDataCarrierSaveImprint,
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
            // mniDataCarrierSeparator3
            // 
            this.mniDataCarrierSeparator3.Name = "mniDataCarrierSeparator3";
            resources.ApplyResources(this.mniDataCarrierSeparator3, "mniDataCarrierSeparator3");
            // 
            // mniDataCarrierSaveImprint
            // 
            this.mniDataCarrierSaveImprint.Name = "mniDataCarrierSaveImprint";
            resources.ApplyResources(this.mniDataCarrierSaveImprint, "mniDataCarrierSaveImprint");
            this.mniDataCarrierSaveImprint.Click += new System.EventHandler(this.saveImprintToolStripMenuItem_Click);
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
            this.mniEventsRaiseTicketInserted,
            this.mniEventsRaiseTicketRemoved});
            this.mniEvents.Name = "mniEvents";
            resources.ApplyResources(this.mniEvents, "mniEvents");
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
            // lblExceptionError
            // 
            resources.ApplyResources(this.lblExceptionError, "lblExceptionError");
            this.lblExceptionError.Name = "lblExceptionError";
            // 
            // $this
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
            this.tpgTicketImprints.ResumeLayout(false);
            this.pnlTicketImprint.ResumeLayout(false);
            this.pnlTicketImprint.PerformLayout();
            this.tpgActions.ResumeLayout(false);
            this.tpgTicketIdentification.ResumeLayout(false);
            this.tpgTicketIdentification.PerformLayout();
            this.tpgCoderEvents.ResumeLayout(false);
            this.gbxTicketRemoved.ResumeLayout(false);
            this.gbxTicketInserted.ResumeLayout(false);
            this.grbPowerState.ResumeLayout(false);
            this.grbPowerState.PerformLayout();
            this.tpgCoderProps.ResumeLayout(false);
            this.tpgBehavior.ResumeLayout(false);
            this.gbxBehaviours.ResumeLayout(false);
            this.gbxRaiseException.ResumeLayout(false);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
