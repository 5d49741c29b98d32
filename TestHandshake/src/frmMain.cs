/*
 * A Windows Forms test tool that builds handshake requests from the form's inputs and sends them
 * to a server. It shows the raw exchange in the upper text pane and the reply XML in the lower
 * browser pane. Every server call first goes through GetHs2Config, which refreshes one shared
 * config object from the settings-bound controls. GetCodingAndUTID turns the serial and chip-id
 * boxes into the coding and UTID that the permission and transaction inquiries need. Those boxes
 * can be typed in or filled by Read KC from a coding unit. That unit is held in _kd: Connect opens
 * it when a coder radio button is checked, and Disconnect releases it on a switch or when the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using GHandShake;
using GBasic;
using GKDLibCS;
using TorvoZo.Oss.Devices;

namespace TestHandshake
{
	/// <summary>
	/// The form is both the user interface and the program's entry point. Its fields hold the
	/// connected coding unit, the last data carrier read and the reusable handshake config.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		internal TextBox txtDisplay;
		internal Button cmdClear;
		internal Button cmdTestComm;
		internal GroupBox grpSettings;
		internal Label lblSerialNumber;
		internal TextBox txtSerialNumber;
		internal Button cmdReadKC;
		internal Button cmdSendRequest;
		internal TextBox txtIpAddress;
		internal Label lblChipId;
		internal TextBox txtChipId;
		internal ComboBox cboPermissionStatus;
		internal Button cmdIsAlive;
		private GroupBox groupBox1;
		private RadioButton optKDDuo;
		private RadioButton optCo370TX;
		private RadioButton optCoUnlimited;
		internal Button cmdInquiryTransaction;
		internal SplitContainer spltDisplay;
		internal WebBrowser WebBrowser1;
		internal CheckBox chkInquiryTransactionErroneous;
		internal CheckBox chkInquiryTransactionWithDetail;
		internal Button cmdInquiryCounter;
		internal CheckBox chkWithUserCounter;
		internal Label Label3;
		internal Label Label2;
		internal Label Label5;
		internal Label Label4;
		internal NumericUpDown updReceiver;
		internal NumericUpDown updIssuer;
		internal NumericUpDown updPort;
		internal CheckBox chkSuppressTSProperties;
		internal CheckBox chkSuppressPermissionDetail;
		private RadioButton optKDGate;
		internal CheckBox chkGeneric;
		internal Label lblChipIdGeneric;
		internal Button cmdGetPermissionsMultiDC;
		internal Button cmdGetPermissions;

		private bool bFormLoaded;
		/// <summary>
		/// Start point for DisplayTimeInfo. It stays at the DateTime default until SetTimeInfo
		/// first runs.
		/// </summary>
		private DateTime timeInfo;
		/// <summary>
		/// The coding unit that is open now. It is null before any coder is chosen and after
		/// Disconnect, and cmdReadKC_Click checks it before reading.
		/// </summary>
		private BLLDevice _kd;
		/// <summary>
		/// Result of the last successful ReadDataCarrier. When a read throws, the previous value is
		/// left in place.
		/// </summary>
		private RFDataCarrier _datacarrier;
		/// <summary>
		/// Created once in the constructor and never replaced; GetHs2Config refreshes its fields
		/// before each use.
		/// </summary>
		private GHandShake.GConfig MyHSConfig;

		[STAThread]
		public static void Main()
		{
			// Application.Run blocks until this form closes. The single-threaded apartment set by
			// STAThread is what the WebBrowser and OpenFileDialog controls need.
			Application.Run(new frmMain());
		}

		/// <summary>
		/// The handlers and MyHSConfig are set up before the controls are built. MyHSConfig is
		/// therefore ready before any button can run.
		/// </summary>
		public frmMain()
		{
			Load += new EventHandler(Form1_Load);
			FormClosed += new FormClosedEventHandler(Form1_FormClosed);
			MyHSConfig = new GHandShake.GConfig();
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The settings-bound controls also get their Value or Text assigned from the settings, so
		/// they show stored values as soon as they are built.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			txtDisplay = new TextBox();
			cmdClear = new Button();
			cmdTestComm = new Button();
			grpSettings = new GroupBox();
			updReceiver = new NumericUpDown();
			updIssuer = new NumericUpDown();
			updPort = new NumericUpDown();
			Label5 = new Label();
			Label4 = new Label();
			Label3 = new Label();
			Label2 = new Label();
			txtIpAddress = new TextBox();
			cmdIsAlive = new Button();
			cmdSendRequest = new Button();
			lblSerialNumber = new Label();
			txtSerialNumber = new TextBox();
			cmdReadKC = new Button();
			cmdGetPermissions = new Button();
			lblChipId = new Label();
			txtChipId = new TextBox();
			cboPermissionStatus = new ComboBox();
			groupBox1 = new GroupBox();
			optKDGate = new RadioButton();
			optKDDuo = new RadioButton();
			optCo370TX = new RadioButton();
			optCoUnlimited = new RadioButton();
			cmdInquiryTransaction = new Button();
			spltDisplay = new SplitContainer();
			WebBrowser1 = new WebBrowser();
			chkInquiryTransactionErroneous = new CheckBox();
			chkInquiryTransactionWithDetail = new CheckBox();
			cmdInquiryCounter = new Button();
			chkWithUserCounter = new CheckBox();
			chkSuppressTSProperties = new CheckBox();
			chkSuppressPermissionDetail = new CheckBox();
			chkGeneric = new CheckBox();
			lblChipIdGeneric = new Label();
			cmdGetPermissionsMultiDC = new Button();
			grpSettings.SuspendLayout();
			((ISupportInitialize)updReceiver).BeginInit();
			((ISupportInitialize)updIssuer).BeginInit();
			((ISupportInitialize)updPort).BeginInit();
			groupBox1.SuspendLayout();
			((ISupportInitialize)spltDisplay).BeginInit();
			spltDisplay.Panel1.SuspendLayout();
			spltDisplay.Panel2.SuspendLayout();
			spltDisplay.SuspendLayout();
			SuspendLayout();
			//
			// txtDisplay
			//
			txtDisplay.Dock = DockStyle.Fill;
			txtDisplay.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			txtDisplay.Location = new Point(0, 0);
			txtDisplay.Multiline = true;
			txtDisplay.Name = "txtDisplay";
			txtDisplay.ScrollBars = ScrollBars.Both;
			txtDisplay.Size = new Size(952, 120);
			txtDisplay.TabIndex = 2;
			//
			// cmdClear
			//
			cmdClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdClear.Location = new Point(888, 251);
			cmdClear.Name = "cmdClear";
			cmdClear.Size = new Size(72, 26);
			cmdClear.TabIndex = 3;
			cmdClear.Text = "Clear";
			cmdClear.Click += new EventHandler(cmdClear_Click);
			//
			// cmdTestComm
			//
			cmdTestComm.Location = new Point(279, 42);
			cmdTestComm.Name = "cmdTestComm";
			cmdTestComm.Size = new Size(118, 26);
			cmdTestComm.TabIndex = 4;
			cmdTestComm.Text = "Test Communication";
			cmdTestComm.Click += new EventHandler(cmdTestComm_Click);
			//
			// grpSettings
			//
			grpSettings.Controls.Add(updReceiver);
			grpSettings.Controls.Add(updIssuer);
			grpSettings.Controls.Add(updPort);
			grpSettings.Controls.Add(Label5);
			grpSettings.Controls.Add(Label4);
			grpSettings.Controls.Add(Label3);
			grpSettings.Controls.Add(Label2);
			grpSettings.Controls.Add(txtIpAddress);
			grpSettings.Controls.Add(cmdIsAlive);
			grpSettings.Controls.Add(cmdTestComm);
			grpSettings.Controls.Add(cmdSendRequest);
			grpSettings.Location = new Point(12, 4);
			grpSettings.Name = "grpSettings";
			grpSettings.Size = new Size(403, 129);
			grpSettings.TabIndex = 6;
			grpSettings.TabStop = false;
			grpSettings.Text = "Handshake Server Settings";
			//
			// updReceiver
			//
			updReceiver.DataBindings.Add(new Binding("Value", My.MySettings.Default, "Receiver", true, DataSourceUpdateMode.OnPropertyChanged));
			updReceiver.Location = new Point(106, 94);
			updReceiver.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			updReceiver.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			updReceiver.Name = "updReceiver";
			updReceiver.Size = new Size(56, 20);
			updReceiver.TabIndex = 27;
			updReceiver.Value = My.MySettings.Default.Receiver;
			//
			// updIssuer
			//
			updIssuer.DataBindings.Add(new Binding("Value", My.MySettings.Default, "Issuer", true, DataSourceUpdateMode.OnPropertyChanged));
			updIssuer.Location = new Point(106, 68);
			updIssuer.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			updIssuer.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			updIssuer.Name = "updIssuer";
			updIssuer.Size = new Size(56, 20);
			updIssuer.TabIndex = 26;
			updIssuer.Value = My.MySettings.Default.Issuer;
			//
			// updPort
			//
			updPort.DataBindings.Add(new Binding("Value", My.MySettings.Default, "Port", true, DataSourceUpdateMode.OnPropertyChanged));
			updPort.Location = new Point(106, 42);
			updPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
			updPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			updPort.Name = "updPort";
			updPort.Size = new Size(56, 20);
			updPort.TabIndex = 25;
			updPort.Value = My.MySettings.Default.Port;
			//
			// Label5
			//
			Label5.AutoSize = true;
			Label5.Location = new Point(15, 96);
			Label5.Name = "Label5";
			Label5.Size = new Size(53, 13);
			Label5.TabIndex = 24;
			Label5.Text = "Receiver:";
			//
			// Label4
			//
			Label4.AutoSize = true;
			Label4.Location = new Point(15, 73);
			Label4.Name = "Label4";
			Label4.Size = new Size(41, 13);
			Label4.TabIndex = 23;
			Label4.Text = "Issuer :";
			//
			// Label3
			//
			Label3.AutoSize = true;
			Label3.Location = new Point(15, 47);
			Label3.Name = "Label3";
			Label3.Size = new Size(29, 13);
			Label3.TabIndex = 6;
			Label3.Text = "Port:";
			//
			// Label2
			//
			Label2.AutoSize = true;
			Label2.Location = new Point(15, 21);
			Label2.Name = "Label2";
			Label2.Size = new Size(41, 13);
			Label2.TabIndex = 5;
			Label2.Text = "Server:";
			//
			// txtIpAddress
			//
			txtIpAddress.DataBindings.Add(new Binding("Text", My.MySettings.Default, "IpAddress", true, DataSourceUpdateMode.OnPropertyChanged));
			txtIpAddress.Location = new Point(106, 16);
			txtIpAddress.Name = "txtIpAddress";
			txtIpAddress.Size = new Size(142, 20);
			txtIpAddress.TabIndex = 2;
			txtIpAddress.Text = My.MySettings.Default.IpAddress;
			//
			// cmdIsAlive
			//
			cmdIsAlive.Location = new Point(279, 10);
			cmdIsAlive.Name = "cmdIsAlive";
			cmdIsAlive.Size = new Size(118, 26);
			cmdIsAlive.TabIndex = 22;
			cmdIsAlive.Text = "Is Alive";
			cmdIsAlive.Click += new EventHandler(cmdIsAlive_Click);
			//
			// cmdSendRequest
			//
			cmdSendRequest.Location = new Point(279, 74);
			cmdSendRequest.Name = "cmdSendRequest";
			cmdSendRequest.Size = new Size(118, 26);
			cmdSendRequest.TabIndex = 11;
			cmdSendRequest.Text = "SendRequest";
			cmdSendRequest.UseVisualStyleBackColor = true;
			cmdSendRequest.Click += new EventHandler(cmdSendRequest_Click);
			//
			// lblSerialNumber
			//
			lblSerialNumber.AutoSize = true;
			lblSerialNumber.Location = new Point(12, 199);
			lblSerialNumber.Name = "lblSerialNumber";
			lblSerialNumber.Size = new Size(33, 13);
			lblSerialNumber.TabIndex = 7;
			lblSerialNumber.Text = "UTID";
			//
			// txtSerialNumber
			//
			txtSerialNumber.Location = new Point(105, 195);
			txtSerialNumber.Name = "txtSerialNumber";
			txtSerialNumber.Size = new Size(196, 20);
			txtSerialNumber.TabIndex = 8;
			//
			// cmdReadKC
			//
			cmdReadKC.Location = new Point(122, 14);
			cmdReadKC.Name = "cmdReadKC";
			cmdReadKC.Size = new Size(73, 26);
			cmdReadKC.TabIndex = 9;
			cmdReadKC.Text = "Read KC";
			cmdReadKC.Click += new EventHandler(cmdReadKC_Click);
			//
			// cmdGetPermissions
			//
			cmdGetPermissions.Location = new Point(8, 230);
			cmdGetPermissions.Name = "cmdGetPermissions";
			cmdGetPermissions.Size = new Size(112, 45);
			cmdGetPermissions.TabIndex = 10;
			cmdGetPermissions.Text = "GetPermissions";
			cmdGetPermissions.Click += new EventHandler(cmdGetPermissions_Click);
			//
			// lblChipId
			//
			lblChipId.AutoSize = true;
			lblChipId.Location = new Point(12, 167);
			lblChipId.Name = "lblChipId";
			lblChipId.Size = new Size(40, 13);
			lblChipId.TabIndex = 18;
			lblChipId.Text = "Chip Id";
			//
			// txtChipId
			//
			txtChipId.Location = new Point(105, 167);
			txtChipId.Name = "txtChipId";
			txtChipId.Size = new Size(44, 20);
			txtChipId.TabIndex = 19;
			//
			// cboPermissionStatus
			//
			cboPermissionStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			cboPermissionStatus.FormattingEnabled = true;
			cboPermissionStatus.Location = new Point(126, 230);
			cboPermissionStatus.Name = "cboPermissionStatus";
			cboPermissionStatus.Size = new Size(98, 21);
			cboPermissionStatus.TabIndex = 20;
			//
			// groupBox1
			//
			groupBox1.Controls.Add(optKDGate);
			groupBox1.Controls.Add(optKDDuo);
			groupBox1.Controls.Add(optCo370TX);
			groupBox1.Controls.Add(optCoUnlimited);
			groupBox1.Controls.Add(cmdReadKC);
			groupBox1.Location = new Point(460, 12);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(201, 121);
			groupBox1.TabIndex = 23;
			groupBox1.TabStop = false;
			groupBox1.Text = "Coding Unit";
			//
			// optKDGate
			//
			optKDGate.AutoSize = true;
			optKDGate.Location = new Point(6, 89);
			optKDGate.Name = "optKDGate";
			optKDGate.Size = new Size(66, 17);
			optKDGate.TabIndex = 20;
			optKDGate.Text = "KD Gate";
			optKDGate.UseVisualStyleBackColor = true;
			optKDGate.CheckedChanged += new EventHandler(optCoder_CheckedChanged);
			//
			// optKDDuo
			//
			optKDDuo.AutoSize = true;
			optKDDuo.Location = new Point(6, 65);
			optKDDuo.Name = "optKDDuo";
			optKDDuo.Size = new Size(63, 17);
			optKDDuo.TabIndex = 19;
			optKDDuo.Text = "KD Duo";
			optKDDuo.UseVisualStyleBackColor = true;
			optKDDuo.CheckedChanged += new EventHandler(optCoder_CheckedChanged);
			//
			// optCo370TX
			//
			optCo370TX.AutoSize = true;
			optCo370TX.Location = new Point(6, 42);
			optCo370TX.Name = "optCo370TX";
			optCo370TX.Size = new Size(70, 17);
			optCo370TX.TabIndex = 18;
			optCo370TX.Text = "Co370TX";
			optCo370TX.UseVisualStyleBackColor = true;
			optCo370TX.CheckedChanged += new EventHandler(optCoder_CheckedChanged);
			//
			// optCoUnlimited
			//
			optCoUnlimited.AutoSize = true;
			optCoUnlimited.Location = new Point(6, 19);
			optCoUnlimited.Name = "optCoUnlimited";
			optCoUnlimited.Size = new Size(99, 17);
			optCoUnlimited.TabIndex = 17;
			optCoUnlimited.Text = "Coder Unlimited";
			optCoUnlimited.UseVisualStyleBackColor = true;
			optCoUnlimited.CheckedChanged += new EventHandler(optCoder_CheckedChanged);
			//
			// cmdInquiryTransaction
			//
			cmdInquiryTransaction.Location = new Point(273, 230);
			cmdInquiryTransaction.Name = "cmdInquiryTransaction";
			cmdInquiryTransaction.Size = new Size(112, 45);
			cmdInquiryTransaction.TabIndex = 25;
			cmdInquiryTransaction.Text = "Inquiry Transactions";
			cmdInquiryTransaction.UseVisualStyleBackColor = true;
			cmdInquiryTransaction.Click += new EventHandler(cmdInquiryTransaction_Click);
			//
			// spltDisplay
			//
			spltDisplay.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			spltDisplay.Location = new Point(8, 304);
			spltDisplay.Name = "spltDisplay";
			spltDisplay.Orientation = Orientation.Horizontal;
			spltDisplay.Panel1.Controls.Add(txtDisplay);
			spltDisplay.Panel2.Controls.Add(WebBrowser1);
			spltDisplay.Size = new Size(952, 361);
			spltDisplay.SplitterDistance = 120;
			spltDisplay.TabIndex = 26;
			//
			// WebBrowser1
			//
			WebBrowser1.Dock = DockStyle.Fill;
			WebBrowser1.Location = new Point(0, 0);
			WebBrowser1.MinimumSize = new Size(20, 20);
			WebBrowser1.Name = "WebBrowser1";
			WebBrowser1.Size = new Size(952, 237);
			WebBrowser1.TabIndex = 0;
			//
			// chkInquiryTransactionErroneous
			//
			chkInquiryTransactionErroneous.AutoSize = true;
			chkInquiryTransactionErroneous.Location = new Point(391, 234);
			chkInquiryTransactionErroneous.Name = "chkInquiryTransactionErroneous";
			chkInquiryTransactionErroneous.Size = new Size(99, 17);
			chkInquiryTransactionErroneous.TabIndex = 27;
			chkInquiryTransactionErroneous.Text = "With Erroneous";
			chkInquiryTransactionErroneous.UseVisualStyleBackColor = true;
			//
			// chkInquiryTransactionWithDetail
			//
			chkInquiryTransactionWithDetail.AutoSize = true;
			chkInquiryTransactionWithDetail.Location = new Point(391, 257);
			chkInquiryTransactionWithDetail.Name = "chkInquiryTransactionWithDetail";
			chkInquiryTransactionWithDetail.Size = new Size(81, 17);
			chkInquiryTransactionWithDetail.TabIndex = 28;
			chkInquiryTransactionWithDetail.Text = "With details";
			chkInquiryTransactionWithDetail.UseVisualStyleBackColor = true;
			//
			// cmdInquiryCounter
			//
			cmdInquiryCounter.Location = new Point(528, 230);
			cmdInquiryCounter.Name = "cmdInquiryCounter";
			cmdInquiryCounter.Size = new Size(112, 45);
			cmdInquiryCounter.TabIndex = 29;
			cmdInquiryCounter.Text = "Inquiry Counters";
			cmdInquiryCounter.UseVisualStyleBackColor = true;
			cmdInquiryCounter.Click += new EventHandler(cmdInquiryCounter_Click);
			//
			// chkWithUserCounter
			//
			chkWithUserCounter.AutoSize = true;
			chkWithUserCounter.Location = new Point(646, 230);
			chkWithUserCounter.Name = "chkWithUserCounter";
			chkWithUserCounter.Size = new Size(113, 17);
			chkWithUserCounter.TabIndex = 30;
			chkWithUserCounter.Text = "With User Counter";
			chkWithUserCounter.UseVisualStyleBackColor = true;
			//
			// chkSuppressTSProperties
			//
			chkSuppressTSProperties.AutoSize = true;
			chkSuppressTSProperties.Location = new Point(126, 257);
			chkSuppressTSProperties.Name = "chkSuppressTSProperties";
			chkSuppressTSProperties.Size = new Size(137, 17);
			chkSuppressTSProperties.TabIndex = 31;
			chkSuppressTSProperties.Text = "Suppress TS Properties";
			chkSuppressTSProperties.UseVisualStyleBackColor = true;
			//
			// chkSuppressPermissionDetail
			//
			chkSuppressPermissionDetail.AutoSize = true;
			chkSuppressPermissionDetail.Location = new Point(126, 280);
			chkSuppressPermissionDetail.Name = "chkSuppressPermissionDetail";
			chkSuppressPermissionDetail.Size = new Size(153, 17);
			chkSuppressPermissionDetail.TabIndex = 32;
			chkSuppressPermissionDetail.Text = "Suppress Permission Detail";
			chkSuppressPermissionDetail.UseVisualStyleBackColor = true;
			//
			// chkGeneric
			//
			chkGeneric.AutoSize = true;
			chkGeneric.Checked = My.MySettings.Default.UseGenericMode;
			chkGeneric.DataBindings.Add(new Binding("Checked", My.MySettings.Default, "UseGenericMode", true, DataSourceUpdateMode.OnPropertyChanged));
			chkGeneric.Location = new Point(15, 139);
			chkGeneric.Name = "chkGeneric";
			chkGeneric.Size = new Size(233, 17);
			chkGeneric.TabIndex = 33;
			chkGeneric.Text = "Generic mode. Leave unchecked for g7.cdf";
			chkGeneric.UseVisualStyleBackColor = true;
			chkGeneric.CheckedChanged += new EventHandler(chkGeneric_CheckedChanged);
			//
			// lblChipIdGeneric
			//
			lblChipIdGeneric.AutoSize = true;
			lblChipIdGeneric.BorderStyle = BorderStyle.FixedSingle;
			lblChipIdGeneric.Location = new Point(155, 167);
			lblChipIdGeneric.Name = "lblChipIdGeneric";
			lblChipIdGeneric.Size = new Size(496, 15);
			lblChipIdGeneric.TabIndex = 34;
			lblChipIdGeneric.Text = "In Generic mode, Chip Id is used to determine coding (optional). Empty means NoCoding i.e. all codings)";
			//
			// cmdGetPermissionsMultiDC
			//
			cmdGetPermissionsMultiDC.Location = new Point(765, 229);
			cmdGetPermissionsMultiDC.Name = "cmdGetPermissionsMultiDC";
			cmdGetPermissionsMultiDC.Size = new Size(112, 45);
			cmdGetPermissionsMultiDC.TabIndex = 35;
			cmdGetPermissionsMultiDC.Text = "GetPermissions MultiDC";
			cmdGetPermissionsMultiDC.Click += new EventHandler(cmdGetPermissionsMultiDC_Click);
			//
			// frmMain
			//
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(972, 665);
			Controls.Add(cmdGetPermissionsMultiDC);
			Controls.Add(lblChipIdGeneric);
			Controls.Add(chkGeneric);
			Controls.Add(chkSuppressPermissionDetail);
			Controls.Add(chkSuppressTSProperties);
			Controls.Add(chkWithUserCounter);
			Controls.Add(cmdInquiryCounter);
			Controls.Add(chkInquiryTransactionWithDetail);
			Controls.Add(chkInquiryTransactionErroneous);
			Controls.Add(spltDisplay);
			Controls.Add(cmdInquiryTransaction);
			Controls.Add(groupBox1);
			Controls.Add(cboPermissionStatus);
			Controls.Add(txtChipId);
			Controls.Add(lblChipId);
			Controls.Add(cmdGetPermissions);
			Controls.Add(txtSerialNumber);
			Controls.Add(lblSerialNumber);
			Controls.Add(grpSettings);
			Controls.Add(cmdClear);
			Name = "frmMain";
			Text = "Test Handshake";
			grpSettings.ResumeLayout(false);
			grpSettings.PerformLayout();
			((ISupportInitialize)updReceiver).EndInit();
			((ISupportInitialize)updIssuer).EndInit();
			((ISupportInitialize)updPort).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			spltDisplay.Panel1.ResumeLayout(false);
			spltDisplay.Panel1.PerformLayout();
			spltDisplay.Panel2.ResumeLayout(false);
			((ISupportInitialize)spltDisplay).EndInit();
			spltDisplay.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		// -------------------------------------------------------------------
		// Misc.Fcts
		// -------------------------------------------------------------------

		private void SetTimeInfo()
		{
			timeInfo = DateAndTime.Now;
		}
		/// <summary>
		/// Example: if SetTimeInfo ran 250 ms earlier, the line shows the current time, then 250
		/// (possibly with a fraction), then msg. DateAndTime.Now is read twice, so the two readings
		/// can differ slightly.
		/// </summary>
		private void DisplayTimeInfo(string msg)
		{
			// Shows the milliseconds elapsed since timeInfo was last set by SetTimeInfo.
			Display(Conversions.ToString(DateAndTime.Now) + " " + Conversions.ToString(DateAndTime.Now.Subtract(timeInfo).TotalMilliseconds) + " " + msg);
		}
		/// <summary>
		/// Every Display overload ends in DisplayNoCr. This one adds CRLF, so each message gets its
		/// own line.
		/// </summary>
		public void Display(string msg)
		{
			DisplayNoCr(msg + "\r\n");
		}

		public void DisplayNoCr(string msg)
		{
			// Putting the caret at the end before setting SelectedText appends the message without
			// rewriting Text, and keeps the view at the newest line.
			txtDisplay.SelectionStart = txtDisplay.Text.Length;
			txtDisplay.SelectedText = msg;
		}

		public void Display()
		{
			Display("");
		}

		/// <summary>
		/// The text follows string.Format rules, so a literal brace in a message must be doubled,
		/// and a placeholder index with no matching argument throws FormatException.
		/// </summary>
		public void Display(string format, params object[] @params)
		{
			Display(string.Format(format, @params));
		}

		/// <summary>
		/// Only the text pane is cleared here; ClearBrowser handles the XML pane.
		/// </summary>
		public void ClearDisplay()
		{
			txtDisplay.ResetText();
		}
		public void DisplayInWebBrowser(string xmldata)
		{
			// The .xml suffix gives a path different from the file GetTempFileName creates, and
			// makes the browser control load the content as XML.
			string temporaryFileName = System.IO.Path.GetTempFileName() + ".xml";
			// WriteAllText creates the file or overwrites it with exactly the given text, so an
			// empty string gives an empty file, as ClearBrowser uses.
			System.IO.File.WriteAllText(temporaryFileName, xmldata);
			// Navigate loads asynchronously, so the pane can show the previous content for a
			// moment after this returns.
			WebBrowser1.Navigate(temporaryFileName);
		}

		public void ClearBrowser()
		{
			// The browser is cleared by loading an empty temporary file, not by navigating
			// elsewhere.
			DisplayInWebBrowser(string.Empty);
		}

		// -------------------------------------------------------------------
		// Event Handlers
		// -------------------------------------------------------------------

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			// Only the two output panes are reset. The coding unit, the input boxes and the
			// settings keep their values.
			ClearDisplay();
			ClearBrowser();
		}

		private void cmdTestComm_Click(object sender, System.EventArgs e)
		{
			TestComm();
		}
		private void TestComm()
		{
			// Test receives the freshly refreshed config, so it uses the server, port, issuer and
			// receiver in the boxes at click time.
			GResponseView respView = GRequest.Test(GetHs2Config());

			// If server is OK, we are OK
			if (respView.Status == GResponseView.StatusEnum.OK)
			{
				Display("Communication  OK");
				return;
			}

			// Any status other than OK, including NOK, is reported through the error fields of the
			// response.
			DisplayErrorResponse(respView);


		}

		private void cmdIsAlive_Click(object sender, System.EventArgs e)
		{
			GHandShake.GConfig cg = GetHs2Config();
            // Only the server name and port are used here; issuer and receiver are ignored.
            GResponseView resp = GGlobal.IsAlive(cg.HS2ServerName.Value, cg.HS2ServerPort);

            if (resp.Status == GResponseView.StatusEnum.OK)
            {
                Display("IsAlive : OK");
                return;
            }

            DisplayErrorResponse(resp);
		}

		private void DisplayErrorResponse(GResponseView resp)
		{
			// The three GBError parts are joined with spaces. This needs GBError and its message
			// to be set whenever the status is not OK.
			Display(resp.GBError.message.Message + " " + resp.GBError.Info + " " + resp.GBError.System);
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			bFormLoaded = true;
			// InitGlobal runs once, at load, before any button can send a request.
			if (!GHandShake.GGlobal.InitGlobal())
			{
				this.Close();
			}

			// Permission
			FieldInfo[] fieldInfos = typeof(GHandShake.GGlobal.EACHS2InquiryPermissionStatus).GetFields();
			// An enum type also has a public instance field, value__, which is not a literal. The
			// IsLiteral test keeps only the named members, in the order GetFields returns them.
			foreach (var fieldInfo in fieldInfos)
			{
				// skip non-constants
				if (!fieldInfo.IsLiteral) continue;
				// GetValue(null) works because literal enum fields are static. The boxed value is
				// cast to the enum type, so the combo lists member names through ToString.
				object constantValue = fieldInfo.GetValue(null);
				GHandShake.GGlobal.EACHS2InquiryPermissionStatus value = (GHandShake.GGlobal.EACHS2InquiryPermissionStatus)constantValue;
				cboPermissionStatus.Items.Add(value);
			}
			// This needs at least one enum member. cmdGetPermissions_Click casts SelectedItem and
			// depends on an item being selected.
			cboPermissionStatus.SelectedIndex = 0;
			// Sets the initial visibility for generic mode. InitializeComponent sets
			// chkGeneric.Checked before the CheckedChanged handler is attached, so that handler
			// does not cover the starting value.
			UpdateContext();
		}
		private void chkGeneric_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateContext();
		}

		private void UpdateContext()
		{
			// The chip id is entered and shown only in generic mode, and GetCodingAndUTID reads
			// txtChipId only in that mode.
			lblChipIdGeneric.Visible = chkGeneric.Checked;
			txtChipId.Visible = chkGeneric.Checked;
			lblChipId.Visible = chkGeneric.Checked;
		}

		private void cmdSendRequest_Click(object sender, System.EventArgs e)
		{
			// Any file can be chosen, and its whole text is sent unchanged.
			var openFileDialog1 = new OpenFileDialog();
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Read the contents of the file into a string.
				var xmlToSend = System.IO.File.ReadAllText(openFileDialog1.FileName);

				Display("Send:\r\n" + xmlToSend);


				GHandShake.GConfig cg = GetHs2Config();

				GHandShake.GSocket socket = new GHandShake.GSocket();
                string recvData = null;
                // Both values are passed by ref so that SendAndReceive can fill them.
                GBasic.GError errHandShake = new GBasic.GError();

				// Disposing the WaitCursor restores the cursor on the early return as well.
				using (new WaitCursor(this))
				{

					// Only the server name and port are taken from the config. On failure the
					// message shown comes from GGlobal.GB.Error, not from errHandShake.
					if (!socket.SendAndReceive(cg.HS2ServerName.Value, cg.HS2ServerPort, xmlToSend, ref recvData, ref errHandShake, 20000))
					{
						Display(GGlobal.GB.Error.ToString());
						return;
					}

					Display("\r\nReceive:\r\n" + recvData);
					// The raw reply is both printed and rendered as XML.
					DisplayInWebBrowser(recvData);
				}
			}
		}

		private void cmdReadKC_Click(object sender, System.EventArgs e)
		{
			if (_kd == null)
			{
				// No coder radio button has been checked yet, or the unit was released, so there
				// is nothing to read from.
				Interaction.MsgBox("Please, Select a coding unit!");
				return;
			}

			using (new WaitCursor(this))
			{
				txtSerialNumber.Text = "";
				txtChipId.Text = "";
				// Refresh repaints at once, so the emptied boxes show while the read blocks the UI
				// thread.
				Refresh();

				// KD Duo reads the Code unit; every other unit reads the Card unit.
				ReadingUnit units = ReadingUnit.Card;
				if (optKDDuo.Checked)
				{
					units = ReadingUnit.Code;
				}

				// Read chip Id and serial number
				try
				{
					// The read runs on the UI thread. If it throws, the message is shown and both
					// boxes stay empty.
					_datacarrier = _kd.ReadDataCarrier(units);
				}
				catch (Exception ex)
				{
					Display("Read error: " + ex.Message);
					return;
				}

				RFDataCarrierDescriptor desc;
				desc = _datacarrier.Descriptor;

				// The check digit is added only outside generic mode. Generic mode keeps the raw
				// serial and passes the chip id separately.
				if (!chkGeneric.Checked)
				{
					// ChipId is cast to EChipType, and the serial number is turned into text
					// before the check digit is added.
					txtSerialNumber.Text = GDevice.GGDevice.MakeSerialNumberWithCheckDigit((GDevice.GDeclaration.EChipType)desc.ChipId, desc.SerialNumber.ToString());
				}
				else
				{
					txtSerialNumber.Text = desc.SerialNumber.ToString();
				}
				// The chip id box is filled in both modes, though it is visible only in generic
				// mode.
				txtChipId.Text = desc.ChipId.ToString();
			}
		}

		private void cmdGetPermissionsMultiDC_Click(object sender, System.EventArgs e)
		{

            GHandShake.GRequest request;
			// Coding and UTID come from the boxes as they are at click time, whether typed or
			// filled by Read KC.
			CodingAndUTID codingUtid = GetCodingAndUTID();
			Display("GetAllPermissionsMultiDC for {0} (coding={1})", codingUtid.UTID, codingUtid.Coding);

			GHandShake.GConfig cg;
			cg = GetHs2Config();

            request = new GHandShake.GRequest(cg.HS2IssuerID, cg.HS2ReceiverID);
            GHandShake.GGlobal.EACHS2InquiryOption inquiryOption = 
                    GHandShake.GGlobal.EACHS2InquiryOption.eachs2ioGetPermissions;

            // Unlike cmdGetPermissions_Click, this fixes the status to eacps2ipsNoRestriction and
            // ignores the suppress boxes, so only eachs2ioGetPermissions is sent.
            request.AddInquiryPermissionsMultiDC(codingUtid.Coding, codingUtid.UTID,
                    inquiryOption, GGlobal.EACHS2InquiryPermissionStatus.eacps2ipsNoRestriction);

			// DisplayAllPermissions calls GetHs2Config again and gets the same object whose issuer
			// and receiver were just used.
			DisplayAllPermissions(request);
		}


		private void cmdGetPermissions_Click(object sender, System.EventArgs e)
		{

			GHandShake.GRequest request;
			CodingAndUTID codingUtid = GetCodingAndUTID();
			Display("GetAllPermissions for {0} (coding={1})", codingUtid.UTID, codingUtid.Coding);

			GHandShake.GConfig cg = GetHs2Config();

			// SelectedItem holds one of the boxed enum values added in Form1_Load, so this cast
			// unboxes it.
			GHandShake.GGlobal.EACHS2InquiryPermissionStatus permissionStatus = (GHandShake.GGlobal.EACHS2InquiryPermissionStatus)cboPermissionStatus.SelectedItem;

			request = new GHandShake.GRequest(cg.HS2IssuerID, cg.HS2ReceiverID);

			GHandShake.GGlobal.EACHS2InquiryOption inquiryOption = GHandShake.GGlobal.EACHS2InquiryOption.eachs2ioGetPermissions;
			// The options are flags, so each checked box adds its bit to eachs2ioGetPermissions.
			if (chkSuppressTSProperties.Checked)
			{
				inquiryOption |= GHandShake.GGlobal.EACHS2InquiryOption.eachs2ioSuppressTSProperties;
			}
			if (chkSuppressPermissionDetail.Checked)
			{
				inquiryOption |= GHandShake.GGlobal.EACHS2InquiryOption.eachs2ioSuppressPermissionDetails;
			}

			request.AddInquiryPermissions(codingUtid.Coding, codingUtid.UTID, inquiryOption, permissionStatus);

			DisplayAllPermissions(request);
		}

		private CodingAndUTID GetCodingAndUTID()
		{
			GGlobal.EACHS2Coding coding;
			string UTID;

			// In non-generic mode, the coding and the UTID both come from the serial text. That
			// text must be in the check-digit form built by cmdReadKC_Click.
			if (!chkGeneric.Checked)
			{
				// MakeCoding and MakeUTID both get the full serial text and each extracts its own
				// part.
				coding = GGlobal.MakeCoding(txtSerialNumber.Text);
				UTID = GGlobal.MakeUTID(txtSerialNumber.Text);
			}
			else
			{
				// Generic mode
				int chipId = -1;
				// TryParse always writes chipId, so an empty or non-numeric entry gives 0, not -1.
				// That 0 is the value cast to EChipType.
				int.TryParse(txtChipId.Text, out chipId);
				// Not chipId : equals NoCoding
				coding = GGlobal.MakeCoding((GDevice.GDeclaration.EChipType)chipId);
				// In generic mode the serial box text is the UTID exactly as typed, without
				// trimming.
				UTID = txtSerialNumber.Text;
			}

			return new CodingAndUTID(coding, UTID);
		}

		public bool DisplayAllPermissions(GHandShake.GRequest XMLRequest)
		{
			// HS2 server
			GHandShake.GConfig hs2Cfg = GetHs2Config();

			// The returned view carries the sent text, the raw response, the status and the parsed
			// answer. StrSend is printed whatever the outcome.
			GResponseView ResView = XMLRequest.Send(hs2Cfg);

			Display("Send:" + ResView.StrSend + "\r\n");

			// If server is OK or NOK, we have a response
			if (ResView.Status == GResponseView.StatusEnum.OK | ResView.Status == GResponseView.StatusEnum.NOK)
			{
				// Parse answer
				DisplayInWebBrowser(ResView.StrResponse);
			}

			// A NOK reply has already been rendered above but still returns false here, so
			// permissions are listed only for OK.
			if (ResView.Status != GResponseView.StatusEnum.OK)
			{
				Display("Error: XMLRequest.Send failed status={0}", ResView.Status);
				return false;
			}

			if (ResView.HSHAnswer == null)
			{
				Display("Error: AnswerHSHData Is Nothing");
				return false;
			}
			// Only the current-permissions inquiry is read from the answer; any other inquiry in
			// it is ignored.
			GInquiry iInquiry = ResView.HSHAnswer.GetInquiry(GGlobal.EACHS2InquiryType.eachs2itCurrentInquiryPermissions);
			if (iInquiry == null)
			{
				Display("Error: CurrentInquiryPermissions Is Nothing");
				return false;
			}
			// Only the first ticket is listed; any further tickets are not visited.
			GTicket oTicket = iInquiry.GetFirstTicket();

			// A reply with no ticket is reported as no permissions and counts as a failure.
			if (oTicket == null)
			{
				Display("No permissions found !");
				return false;
			}

			Display("   NumberOfPermission: {0}", oTicket.GetNumberOfPermission());
			GPermission iPermission;
			iPermission = oTicket.GetFirstPermission();
			// GetNextPermission advances a cursor on oTicket and returns null after the last
			// permission.
			while (iPermission != null)
			{
				string G7Code = iPermission.GetG7TicketCode();
				// Example: UPID is left-aligned in 20 characters and Id right-aligned in 4. UPID
				// "ABC" with Id 7 prints "ABC" plus 17 spaces before " TicketCode:", and "Id:
				// 7".
				Display("  UPID:{0,-20} TicketCode:{1} Id:{2,4} Blocked:{3}", iPermission.UPId, G7Code, iPermission.GetG7TicketId(), iPermission.IsBlocked);
				iPermission = oTicket.GetNextPermission();
			}

			return true;
		}

		/// <summary>
		/// This returns the one shared MyHSConfig instance after overwriting it with the current UI
		/// values. Every caller sees the latest values. The NumericUpDown range of 1 to 65535 keeps
		/// each Convert.ToInt32 within int.
		/// </summary>
		private GHandShake.GConfig GetHs2Config()
		{
			MyHSConfig.HS2TransmitType = GGlobal.EACHS2TransmitType.eachs2tttCommTcpIp;
            MyHSConfig.HS2TransmitType = GGlobal.EACHS2TransmitType.eachs2tttCommTcpIp;
            // Trim affects only the value sent; the bound setting keeps whatever was typed.
            MyHSConfig.HS2ServerName.Value = txtIpAddress.Text.Trim();
			MyHSConfig.HS2ServerPort = Convert.ToInt32(updPort.Value);
			MyHSConfig.HS2IssuerID = Convert.ToInt32(updIssuer.Value);
			MyHSConfig.HS2ReceiverID = Convert.ToInt32(updReceiver.Value);
			return MyHSConfig;
		}

		private void optCoder_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			// CheckedChanged fires for the button being cleared and for the one being set. Acting
			// only on the checked one reconnects once per switch.
			if (rb != null && rb.Checked)
			{
				using (new WaitCursor(this))
				{
					// The old unit is released before the new one is opened, so at most one coding
					// unit is held in _kd.
					Disconnect();
					Connect();
				}
			}
		}
		/// <summary>
		/// The device is chosen from the checked coder radio button, and KD Duo takes the final
		/// else branch. Each branch connects before assigning _kd, so when a connect throws, _kd
		/// stays null from the Disconnect that came before.
		/// </summary>
		private void Connect()
		{
			// Connect
			if (optCoUnlimited.Checked)
			{
				var dev = new Co460Device();
				dev.ConnectCo460();
				_kd = new BLLCo460(dev.co460);
			}
			else if (optCo370TX.Checked)
			{
				BLLKDLib lib = new BLLKDLib(KDLibPort.USBCDC, 0);
				lib.Connect();
				_kd = lib;
			}
			else if (optKDGate.Checked) 
			{
				var reader = BLLSIO.CreateTicketReaderFamilyDevice("COM15", TicketReaderFamilyEnum.KdGate);
				reader.Connect();
				_kd = new BLLSIO(reader.Communication);
			}
			else
			{
				BLLKDLib lib = new BLLKDLib(KDLibPort.Com, 19200);
				lib.Connect();
				_kd = lib;
			}

			// The unit is written through its ToString via the format placeholder.
			Display("{0} connected", _kd);

			// Enable Chips
			try
			{
				// A failure here is shown in a message box, but the unit stays connected in _kd,
				// so Read KC can still be tried.
				_kd.EnableChips();
			}
			catch (Exception ex)
			{
				Interaction.MsgBox("Error EnableChips: " + ex.ToString());
			}
		}

		private void Disconnect()
		{
			if (_kd != null)
			{
				// For a Co460, the wrapped device is disconnected and disposed explicitly before
				// the wrapper itself is disposed.
				if (_kd is BLLCo460)
				{
					var dev = ((BLLCo460)_kd).Co460;
					dev.Disconnect();
					dev.Dispose();
				}

				// Dispose will close the channel
				_kd.Dispose();
				// Clearing _kd makes repeated calls harmless and makes cmdReadKC_Click ask for a
				// coding unit again.
				_kd = null;
			}
		}

		private void Form1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The bindings update the settings on each change, so Save stores the last values
			// shown.
			My.MySettingsProperty.Settings.Save();
			// The settings are saved before the unit is released, so they are kept even if
			// Disconnect throws.
			Disconnect();
		}

		private void cmdInquiryTransaction_Click(object sender, System.EventArgs e)
		{
			GHandShake.GConfig cg;
			GHandShake.GRequest request;
			CodingAndUTID codingUtid = GetCodingAndUTID();

			cg = GetHs2Config();

			request = new GHandShake.GRequest(cg.HS2IssuerID, cg.HS2ReceiverID);

			// LimitToLastMonth is always set. Without detail, the reply is reduced to the amount
			// of used tickets, with TS properties and permission details suppressed.
			GGlobal.EACHS2InquiryOption inquiryOption = GHandShake.GGlobal.EACHS2InquiryOption.eachs2ioLimitToLastMonth | GHandShake.GGlobal.EACHS2InquiryOption.eachs2ioGetTransactions;
			if (!chkInquiryTransactionWithDetail.Checked)
			{
				inquiryOption |= GGlobal.EACHS2InquiryOption.eachs2ioJustAmountOfUsedTicket;
				inquiryOption |= GGlobal.EACHS2InquiryOption.eachs2ioSuppressTSProperties;
				inquiryOption |= GGlobal.EACHS2InquiryOption.eachs2ioSuppressPermissionDetails;
			}
			// WithErroneous does not depend on the detail box. Example: detail unchecked and
			// erroneous checked gives LimitToLastMonth, GetTransactions, JustAmountOfUsedTicket,
			// SuppressTSProperties, SuppressPermissionDetails and WithErroneous combined.
			if (chkInquiryTransactionErroneous.Checked)
			{
				inquiryOption |= GGlobal.EACHS2InquiryOption.eachs2ioWithErroneous;
			}

			request.AddInquiryTransactions(codingUtid.Coding, codingUtid.UTID, inquiryOption,
					null, null, null);

			// Send uses the same refreshed config, so the server and port are those in the boxes
			// at click time.
			GResponseView respView = request.Send(cg);

            Display("Send:" + respView.StrSend + "\r\n");

            if (respView.Status != GResponseView.StatusEnum.OK)
            {
                Display("Error: XMLRequest.Send failed status={0}", respView.Status);
            }
            else
            {
                Display("InquiryTransaction for {0} (coding={1}) : SUCCESS", codingUtid.UTID, codingUtid.Coding);
            }

            // The response is shown even when the status is not OK. Inquiry Counters returns
            // before showing it.
            DisplayInWebBrowser(respView.StrResponse);
			

		}

		private void cmdInquiryCounter_Click(object sender, System.EventArgs e)
		{
			GHandShake.GConfig cg;
			GHandShake.GRequest request;
			CodingAndUTID codingUtid = GetCodingAndUTID();

			cg = GetHs2Config();

			request = new GHandShake.GRequest(cg.HS2IssuerID, cg.HS2ReceiverID);

			GGlobal.EACHS2InquiryOption inquiryOption = GGlobal.EACHS2InquiryOption.eachs2ioGetCounter;
			if (chkWithUserCounter.Checked){
				inquiryOption |= GGlobal.EACHS2InquiryOption.eachs2ioWithUserCounter;
			}

			// The counter inquiry takes only the option flags; the coding and UTID read above are
			// not passed to it.
			request.AddInquiryCounter(inquiryOption);

			GResponseView respView = request.Send(cg);

			// Here the sent text is printed under an InquiryCounter heading rather than the Send
			// prefix the other inquiries use.
			Display("InquiryCounter:\r\n" + respView.StrSend);

			if (respView.Status != GResponseView.StatusEnum.OK)
			{
				Display("Error: XMLRequest.Send failed status={0}", respView.Status);
				return;
			}

			DisplayInWebBrowser(respView.StrResponse);

		}

	}
}
