/*
 * A dialog that configures and tests the card or ticket printer and its key detector, run with the
 * parent driver set in ObjPr. On load it picks card or ticket mode from the printer type, lists
 * the serial ports, loads its texts from the message table and fills the controls from GGlobal.
 * The port and model controls write to GGlobal at once and disconnect the key detector. OK copies
 * the other settings back through GetData, applies them to the printer and saves them to
 * ObjPr.Config, while Cancel only closes. The Test tab's buttons call the printer library or the
 * key detector directly and append each result as a line of txtDisplay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using GKDLibCS;
using GBasic;
using GBasicCS;

using static GSDControl.GAccessControl;

namespace GEvoSB
{
    internal partial class frmConfigureAndTest : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The texts given to these controls in InitializeComponent are placeholders; LoadMessage
        /// replaces them when the form loads.
        /// </summary>
        public System.Windows.Forms.ComboBox cboSerialPort;
        public System.Windows.Forms.Label lblSerialPort;
        public System.Windows.Forms.GroupBox fraConfigKD;
        public System.Windows.Forms.CheckBox chkPrintModeSublim;
        public GXNumeric.GNumeric gnumLuminosity;
        public GXNumeric.GNumeric gnumContrast;
        public System.Windows.Forms.Label lblContrast;
        public System.Windows.Forms.Label lblLuminosity;
        public System.Windows.Forms.GroupBox fraAdjust;
        public System.Windows.Forms.CheckBox chkTurnFormat;
        public System.Windows.Forms.CheckBox chkCompatCO370;
        public System.Windows.Forms.TabPage _SSTab1_TabPage0;
        public System.Windows.Forms.ComboBox cboStack;
        public System.Windows.Forms.Button cmdTestStacker;
        public System.Windows.Forms.Button cmdEjectBack;
        public System.Windows.Forms.Button cmdEjectFront;
        public System.Windows.Forms.Button cmdTestPrint;
        public System.Windows.Forms.Button cmdReadKeycardInternal;
        public System.Windows.Forms.TextBox txtDisplay;
        public System.Windows.Forms.Button cmdMoveToPrintHead;
        public System.Windows.Forms.Button cmdMoveToAntenna;
        public System.Windows.Forms.Label lblFeeder;
        public System.Windows.Forms.TabPage _SSTab1_TabPage1;
        public System.Windows.Forms.TabControl SSTab1;
        public System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdReadKeycardExternal;
        /// <summary>
        /// Both radios feed optKD_CheckedChanged, and they sit in the same group box, so checking
        /// one unchecks the other.
        /// </summary>
        internal System.Windows.Forms.RadioButton optKDGate;
        internal System.Windows.Forms.RadioButton optKDDuo;
        internal System.Windows.Forms.Label lblKDModel;
        internal System.Windows.Forms.Button CmdVersion;

        // Reference on parent object
        public GGEvoSB ObjPr;

        /// <summary>
        /// When false, Load removes the Config tab and disables OK, so the form can only run tests.
        /// </summary>
        public bool allowConfig;

        /// <summary>
        /// True when the parent's printer type is EVOLIS, set in Load. It picks the window title
        /// and keeps the feeder, sublimation, key reader and version controls visible. It also
        /// makes SelectStack send the feeder choice and adds the second stack to the stacker test.
        /// </summary>
        private bool bEvolisCard;

        private string Password;

        public frmConfigureAndTest()
        {
            // Load is hooked before InitializeComponent. The handler reads allowConfig and ObjPr,
            // so both must be set before the form is shown.
            Load += frmConfigureAndTest_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the component container only when disposing and it is set, then lets the base
        /// form dispose itself and its controls.
        /// </summary>
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and hooks their events. Because the port and radio
        /// handlers are hooked here, the values LoadData assigns to those controls already run
        /// them.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureAndTest));
            SSTab1 = new System.Windows.Forms.TabControl();
            _SSTab1_TabPage0 = new System.Windows.Forms.TabPage();
            fraConfigKD = new System.Windows.Forms.GroupBox();
            cboSerialPort = new System.Windows.Forms.ComboBox();
            lblSerialPort = new System.Windows.Forms.Label();
            chkPrintModeSublim = new System.Windows.Forms.CheckBox();
            fraAdjust = new System.Windows.Forms.GroupBox();
            gnumLuminosity = new GXNumeric.GNumeric();
            gnumContrast = new GXNumeric.GNumeric();
            lblContrast = new System.Windows.Forms.Label();
            lblLuminosity = new System.Windows.Forms.Label();
            chkTurnFormat = new System.Windows.Forms.CheckBox();
            chkCompatCO370 = new System.Windows.Forms.CheckBox();
            _SSTab1_TabPage1 = new System.Windows.Forms.TabPage();
            cmdReadKeycardExternal = new System.Windows.Forms.Button();
            CmdVersion = new System.Windows.Forms.Button();
            cboStack = new System.Windows.Forms.ComboBox();
            cmdTestStacker = new System.Windows.Forms.Button();
            cmdEjectBack = new System.Windows.Forms.Button();
            cmdEjectFront = new System.Windows.Forms.Button();
            cmdTestPrint = new System.Windows.Forms.Button();
            cmdReadKeycardInternal = new System.Windows.Forms.Button();
            txtDisplay = new System.Windows.Forms.TextBox();
            cmdMoveToPrintHead = new System.Windows.Forms.Button();
            cmdMoveToAntenna = new System.Windows.Forms.Button();
            lblFeeder = new System.Windows.Forms.Label();
            cmdCancel = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            lblKDModel = new System.Windows.Forms.Label();
            optKDDuo = new System.Windows.Forms.RadioButton();
            optKDGate = new System.Windows.Forms.RadioButton();
            SSTab1.SuspendLayout();
            _SSTab1_TabPage0.SuspendLayout();
            fraConfigKD.SuspendLayout();
            fraAdjust.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gnumLuminosity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gnumContrast).BeginInit();
            _SSTab1_TabPage1.SuspendLayout();
            SuspendLayout();
            //
            // SSTab1
            //
            SSTab1.Controls.Add(_SSTab1_TabPage0);
            SSTab1.Controls.Add(_SSTab1_TabPage1);
            SSTab1.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            SSTab1.ItemSize = new System.Drawing.Size(42, 18);
            SSTab1.Location = new System.Drawing.Point(9, 10);
            SSTab1.Name = "SSTab1";
            SSTab1.SelectedIndex = 0;
            SSTab1.Size = new System.Drawing.Size(681, 419);
            SSTab1.TabIndex = 0;
            //
            // _SSTab1_TabPage0
            //
            _SSTab1_TabPage0.Controls.Add(fraConfigKD);
            _SSTab1_TabPage0.Controls.Add(chkPrintModeSublim);
            _SSTab1_TabPage0.Controls.Add(fraAdjust);
            _SSTab1_TabPage0.Controls.Add(chkTurnFormat);
            _SSTab1_TabPage0.Controls.Add(chkCompatCO370);
            _SSTab1_TabPage0.Location = new System.Drawing.Point(4, 22);
            _SSTab1_TabPage0.Name = "_SSTab1_TabPage0";
            _SSTab1_TabPage0.Size = new System.Drawing.Size(673, 393);
            _SSTab1_TabPage0.TabIndex = 0;
            _SSTab1_TabPage0.Text = "Config";
            //
            // fraConfigKD
            //
            fraConfigKD.BackColor = System.Drawing.SystemColors.Control;
            fraConfigKD.Controls.Add(optKDGate);
            fraConfigKD.Controls.Add(optKDDuo);
            fraConfigKD.Controls.Add(lblKDModel);
            fraConfigKD.Controls.Add(cboSerialPort);
            fraConfigKD.Controls.Add(lblSerialPort);
            fraConfigKD.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            fraConfigKD.ForeColor = System.Drawing.SystemColors.ControlText;
            fraConfigKD.Location = new System.Drawing.Point(20, 235);
            fraConfigKD.Name = "fraConfigKD";
            fraConfigKD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            fraConfigKD.Size = new System.Drawing.Size(638, 123);
            fraConfigKD.TabIndex = 8;
            fraConfigKD.TabStop = false;
            fraConfigKD.Text = "fraConfigKD";
            //
            // cboSerialPort
            //
            cboSerialPort.BackColor = System.Drawing.SystemColors.Window;
            cboSerialPort.Cursor = System.Windows.Forms.Cursors.Default;
            cboSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSerialPort.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cboSerialPort.ForeColor = System.Drawing.SystemColors.WindowText;
            cboSerialPort.Location = new System.Drawing.Point(125, 72);
            cboSerialPort.Name = "cboSerialPort";
            cboSerialPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cboSerialPort.Size = new System.Drawing.Size(81, 24);
            cboSerialPort.TabIndex = 10;
            cboSerialPort.SelectedIndexChanged += cboSerialPort_SelectedIndexChanged;
            //
            // lblSerialPort
            //
            lblSerialPort.AutoSize = true;
            lblSerialPort.BackColor = System.Drawing.SystemColors.Control;
            lblSerialPort.Cursor = System.Windows.Forms.Cursors.Default;
            lblSerialPort.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblSerialPort.ForeColor = System.Drawing.SystemColors.ControlText;
            lblSerialPort.Location = new System.Drawing.Point(10, 76);
            lblSerialPort.Name = "lblSerialPort";
            lblSerialPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblSerialPort.Size = new System.Drawing.Size(77, 16);
            lblSerialPort.TabIndex = 9;
            lblSerialPort.Text = "Serial Port :";
            //
            // chkPrintModeSublim
            //
            chkPrintModeSublim.BackColor = System.Drawing.SystemColors.Control;
            chkPrintModeSublim.Cursor = System.Windows.Forms.Cursors.Default;
            chkPrintModeSublim.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkPrintModeSublim.ForeColor = System.Drawing.SystemColors.ControlText;
            chkPrintModeSublim.Location = new System.Drawing.Point(20, 20);
            chkPrintModeSublim.Name = "chkPrintModeSublim";
            chkPrintModeSublim.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkPrintModeSublim.Size = new System.Drawing.Size(281, 20);
            chkPrintModeSublim.TabIndex = 1;
            chkPrintModeSublim.Text = "Impression Sublimation ";
            chkPrintModeSublim.UseVisualStyleBackColor = false;
            //
            // fraAdjust
            //
            fraAdjust.BackColor = System.Drawing.SystemColors.Control;
            fraAdjust.Controls.Add(gnumLuminosity);
            fraAdjust.Controls.Add(gnumContrast);
            fraAdjust.Controls.Add(lblContrast);
            fraAdjust.Controls.Add(lblLuminosity);
            fraAdjust.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            fraAdjust.ForeColor = System.Drawing.SystemColors.ControlText;
            fraAdjust.Location = new System.Drawing.Point(20, 114);
            fraAdjust.Name = "fraAdjust";
            fraAdjust.RightToLeft = System.Windows.Forms.RightToLeft.No;
            fraAdjust.Size = new System.Drawing.Size(251, 96);
            fraAdjust.TabIndex = 3;
            fraAdjust.TabStop = false;
            fraAdjust.Text = "fraAdjust";
            //
            // gnumLuminosity
            //
            gnumLuminosity.BackColor = System.Drawing.SystemColors.Window;
            gnumLuminosity.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gnumLuminosity.FontSize = 10;
            gnumLuminosity.GAllowEmpty = false;
            gnumLuminosity.GEnabled = true;
            ((System.Windows.Forms.Control)gnumLuminosity).Location = new System.Drawing.Point(199, 26);
            ((System.Windows.Forms.Control)gnumLuminosity).Name = "gnumLuminosity";
            gnumLuminosity.Negative = true;
            ((System.Windows.Forms.Control)gnumLuminosity).Size = new System.Drawing.Size(41, 23);
            ((System.Windows.Forms.Control)gnumLuminosity).TabIndex = 5;
            gnumLuminosity.ViewFormat = "";
            //
            // gnumContrast
            //
            gnumContrast.BackColor = System.Drawing.SystemColors.Window;
            gnumContrast.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gnumContrast.FontSize = 10;
            gnumContrast.GAllowEmpty = false;
            gnumContrast.GEnabled = true;
            ((System.Windows.Forms.Control)gnumContrast).Location = new System.Drawing.Point(199, 61);
            ((System.Windows.Forms.Control)gnumContrast).Name = "gnumContrast";
            gnumContrast.Negative = true;
            ((System.Windows.Forms.Control)gnumContrast).Size = new System.Drawing.Size(41, 23);
            ((System.Windows.Forms.Control)gnumContrast).TabIndex = 7;
            gnumContrast.ViewFormat = "";
            //
            // lblContrast
            //
            lblContrast.AutoSize = true;
            lblContrast.BackColor = System.Drawing.SystemColors.Control;
            lblContrast.Cursor = System.Windows.Forms.Cursors.Default;
            lblContrast.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblContrast.ForeColor = System.Drawing.SystemColors.ControlText;
            lblContrast.Location = new System.Drawing.Point(10, 64);
            lblContrast.Name = "lblContrast";
            lblContrast.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblContrast.Size = new System.Drawing.Size(57, 16);
            lblContrast.TabIndex = 6;
            lblContrast.Text = "Constast";
            //
            // lblLuminosity
            //
            lblLuminosity.AutoSize = true;
            lblLuminosity.BackColor = System.Drawing.SystemColors.Control;
            lblLuminosity.Cursor = System.Windows.Forms.Cursors.Default;
            lblLuminosity.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblLuminosity.ForeColor = System.Drawing.SystemColors.ControlText;
            lblLuminosity.Location = new System.Drawing.Point(10, 29);
            lblLuminosity.Name = "lblLuminosity";
            lblLuminosity.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblLuminosity.Size = new System.Drawing.Size(68, 16);
            lblLuminosity.TabIndex = 4;
            lblLuminosity.Text = "Luminosity";
            //
            // chkTurnFormat
            //
            chkTurnFormat.BackColor = System.Drawing.SystemColors.Control;
            chkTurnFormat.Cursor = System.Windows.Forms.Cursors.Default;
            chkTurnFormat.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkTurnFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            chkTurnFormat.Location = new System.Drawing.Point(20, 54);
            chkTurnFormat.Name = "chkTurnFormat";
            chkTurnFormat.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkTurnFormat.Size = new System.Drawing.Size(271, 20);
            chkTurnFormat.TabIndex = 2;
            chkTurnFormat.Text = "Turn format";
            chkTurnFormat.UseVisualStyleBackColor = false;
            //
            // chkCompatCO370
            //
            chkCompatCO370.BackColor = System.Drawing.SystemColors.Control;
            chkCompatCO370.Cursor = System.Windows.Forms.Cursors.Default;
            chkCompatCO370.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chkCompatCO370.ForeColor = System.Drawing.SystemColors.ControlText;
            chkCompatCO370.Location = new System.Drawing.Point(20, 88);
            chkCompatCO370.Name = "chkCompatCO370";
            chkCompatCO370.RightToLeft = System.Windows.Forms.RightToLeft.No;
            chkCompatCO370.Size = new System.Drawing.Size(271, 20);
            chkCompatCO370.TabIndex = 24;
            chkCompatCO370.Text = "Compatibilty CO370";
            chkCompatCO370.UseVisualStyleBackColor = false;
            //
            // _SSTab1_TabPage1
            //
            _SSTab1_TabPage1.Controls.Add(cmdReadKeycardExternal);
            _SSTab1_TabPage1.Controls.Add(CmdVersion);
            _SSTab1_TabPage1.Controls.Add(cboStack);
            _SSTab1_TabPage1.Controls.Add(cmdTestStacker);
            _SSTab1_TabPage1.Controls.Add(cmdEjectBack);
            _SSTab1_TabPage1.Controls.Add(cmdEjectFront);
            _SSTab1_TabPage1.Controls.Add(cmdTestPrint);
            _SSTab1_TabPage1.Controls.Add(cmdReadKeycardInternal);
            _SSTab1_TabPage1.Controls.Add(txtDisplay);
            _SSTab1_TabPage1.Controls.Add(cmdMoveToPrintHead);
            _SSTab1_TabPage1.Controls.Add(cmdMoveToAntenna);
            _SSTab1_TabPage1.Controls.Add(lblFeeder);
            _SSTab1_TabPage1.Location = new System.Drawing.Point(4, 22);
            _SSTab1_TabPage1.Name = "_SSTab1_TabPage1";
            _SSTab1_TabPage1.Size = new System.Drawing.Size(673, 393);
            _SSTab1_TabPage1.TabIndex = 1;
            _SSTab1_TabPage1.Text = "Test";
            //
            // cmdReadKeycardExternal
            //
            cmdReadKeycardExternal.BackColor = System.Drawing.SystemColors.Control;
            cmdReadKeycardExternal.Cursor = System.Windows.Forms.Cursors.Default;
            cmdReadKeycardExternal.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdReadKeycardExternal.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdReadKeycardExternal.Location = new System.Drawing.Point(18, 299);
            cmdReadKeycardExternal.Name = "cmdReadKeycardExternal";
            cmdReadKeycardExternal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdReadKeycardExternal.Size = new System.Drawing.Size(197, 29);
            cmdReadKeycardExternal.TabIndex = 26;
            cmdReadKeycardExternal.Text = "Read KeyCard External";
            cmdReadKeycardExternal.UseVisualStyleBackColor = true;
            cmdReadKeycardExternal.Click += cmdReadKeycardExternal_Click;
            //
            // CmdVersion
            //
            CmdVersion.Location = new System.Drawing.Point(14, 334);
            CmdVersion.Name = "CmdVersion";
            CmdVersion.Size = new System.Drawing.Size(197, 29);
            CmdVersion.TabIndex = 25;
            CmdVersion.Text = "Version";
            CmdVersion.UseVisualStyleBackColor = true;
            CmdVersion.Click += CmdVersion_Click;
            //
            // cboStack
            //
            cboStack.BackColor = System.Drawing.SystemColors.Window;
            cboStack.Cursor = System.Windows.Forms.Cursors.Default;
            cboStack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboStack.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cboStack.ForeColor = System.Drawing.SystemColors.WindowText;
            cboStack.Location = new System.Drawing.Point(93, 16);
            cboStack.Name = "cboStack";
            cboStack.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cboStack.Size = new System.Drawing.Size(118, 24);
            cboStack.TabIndex = 15;
            //
            // cmdTestStacker
            //
            cmdTestStacker.BackColor = System.Drawing.SystemColors.Control;
            cmdTestStacker.Cursor = System.Windows.Forms.Cursors.Default;
            cmdTestStacker.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdTestStacker.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdTestStacker.Location = new System.Drawing.Point(18, 228);
            cmdTestStacker.Name = "cmdTestStacker";
            cmdTestStacker.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdTestStacker.Size = new System.Drawing.Size(197, 29);
            cmdTestStacker.TabIndex = 21;
            cmdTestStacker.Text = "Test Stacker";
            cmdTestStacker.UseVisualStyleBackColor = true;
            cmdTestStacker.Click += cmdTestStacker_Click;
            //
            // cmdEjectBack
            //
            cmdEjectBack.BackColor = System.Drawing.SystemColors.Control;
            cmdEjectBack.Cursor = System.Windows.Forms.Cursors.Default;
            cmdEjectBack.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdEjectBack.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdEjectBack.Location = new System.Drawing.Point(18, 156);
            cmdEjectBack.Name = "cmdEjectBack";
            cmdEjectBack.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdEjectBack.Size = new System.Drawing.Size(197, 29);
            cmdEjectBack.TabIndex = 19;
            cmdEjectBack.Text = "Eject back";
            cmdEjectBack.UseVisualStyleBackColor = true;
            cmdEjectBack.Click += cmdEjectBack_Click;
            //
            // cmdEjectFront
            //
            cmdEjectFront.BackColor = System.Drawing.SystemColors.Control;
            cmdEjectFront.Cursor = System.Windows.Forms.Cursors.Default;
            cmdEjectFront.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdEjectFront.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdEjectFront.Location = new System.Drawing.Point(18, 120);
            cmdEjectFront.Name = "cmdEjectFront";
            cmdEjectFront.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdEjectFront.Size = new System.Drawing.Size(197, 29);
            cmdEjectFront.TabIndex = 18;
            cmdEjectFront.Text = "Ejection Front";
            cmdEjectFront.UseVisualStyleBackColor = true;
            cmdEjectFront.Click += cmdEjectFront_Click;
            //
            // cmdTestPrint
            //
            cmdTestPrint.BackColor = System.Drawing.SystemColors.Control;
            cmdTestPrint.Cursor = System.Windows.Forms.Cursors.Default;
            cmdTestPrint.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdTestPrint.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdTestPrint.Location = new System.Drawing.Point(18, 192);
            cmdTestPrint.Name = "cmdTestPrint";
            cmdTestPrint.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdTestPrint.Size = new System.Drawing.Size(197, 29);
            cmdTestPrint.TabIndex = 20;
            cmdTestPrint.Text = "Test Print";
            cmdTestPrint.UseVisualStyleBackColor = true;
            cmdTestPrint.Click += cmdTestPrint_Click;
            //
            // cmdReadKeycardInternal
            //
            cmdReadKeycardInternal.BackColor = System.Drawing.SystemColors.Control;
            cmdReadKeycardInternal.Cursor = System.Windows.Forms.Cursors.Default;
            cmdReadKeycardInternal.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdReadKeycardInternal.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdReadKeycardInternal.Location = new System.Drawing.Point(18, 264);
            cmdReadKeycardInternal.Name = "cmdReadKeycardInternal";
            cmdReadKeycardInternal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdReadKeycardInternal.Size = new System.Drawing.Size(197, 29);
            cmdReadKeycardInternal.TabIndex = 22;
            cmdReadKeycardInternal.Text = "Read KeyCard Internal";
            cmdReadKeycardInternal.UseVisualStyleBackColor = true;
            cmdReadKeycardInternal.Click += cmdReadKeycardInternal_Click;
            //
            // txtDisplay
            //
            txtDisplay.AcceptsReturn = true;
            txtDisplay.BackColor = System.Drawing.SystemColors.Window;
            txtDisplay.Cursor = System.Windows.Forms.Cursors.IBeam;
            txtDisplay.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtDisplay.ForeColor = System.Drawing.SystemColors.WindowText;
            txtDisplay.Location = new System.Drawing.Point(235, 16);
            txtDisplay.MaxLength = 0;
            txtDisplay.Multiline = true;
            txtDisplay.Name = "txtDisplay";
            txtDisplay.ReadOnly = true;
            txtDisplay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            txtDisplay.Size = new System.Drawing.Size(435, 362);
            txtDisplay.TabIndex = 23;
            //
            // cmdMoveToPrintHead
            //
            cmdMoveToPrintHead.BackColor = System.Drawing.SystemColors.Control;
            cmdMoveToPrintHead.Cursor = System.Windows.Forms.Cursors.Default;
            cmdMoveToPrintHead.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdMoveToPrintHead.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdMoveToPrintHead.Location = new System.Drawing.Point(18, 84);
            cmdMoveToPrintHead.Name = "cmdMoveToPrintHead";
            cmdMoveToPrintHead.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdMoveToPrintHead.Size = new System.Drawing.Size(197, 29);
            cmdMoveToPrintHead.TabIndex = 17;
            cmdMoveToPrintHead.Text = "MoveToPrintHead";
            cmdMoveToPrintHead.UseVisualStyleBackColor = true;
            cmdMoveToPrintHead.Click += cmdMoveToPrintHead_Click;
            //
            // cmdMoveToAntenna
            //
            cmdMoveToAntenna.BackColor = System.Drawing.SystemColors.Control;
            cmdMoveToAntenna.Cursor = System.Windows.Forms.Cursors.Default;
            cmdMoveToAntenna.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdMoveToAntenna.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdMoveToAntenna.Location = new System.Drawing.Point(18, 48);
            cmdMoveToAntenna.Name = "cmdMoveToAntenna";
            cmdMoveToAntenna.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdMoveToAntenna.Size = new System.Drawing.Size(197, 29);
            cmdMoveToAntenna.TabIndex = 16;
            cmdMoveToAntenna.Text = "MoveToAntenna";
            cmdMoveToAntenna.UseVisualStyleBackColor = true;
            cmdMoveToAntenna.Click += cmdMoveToAntenna_Click;
            //
            // lblFeeder
            //
            lblFeeder.BackColor = System.Drawing.SystemColors.Control;
            lblFeeder.Cursor = System.Windows.Forms.Cursors.Default;
            lblFeeder.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblFeeder.ForeColor = System.Drawing.SystemColors.ControlText;
            lblFeeder.Location = new System.Drawing.Point(20, 16);
            lblFeeder.Name = "lblFeeder";
            lblFeeder.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lblFeeder.Size = new System.Drawing.Size(66, 19);
            lblFeeder.TabIndex = 14;
            lblFeeder.Text = "Feeder :";
            //
            // cmdCancel
            //
            cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdCancel.Location = new System.Drawing.Point(610, 435);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdCancel.Size = new System.Drawing.Size(80, 27);
            cmdCancel.TabIndex = 13;
            cmdCancel.Text = "cmdCancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += cmdCancel_Click;
            //
            // cmdOK
            //
            cmdOK.BackColor = System.Drawing.SystemColors.Control;
            cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            cmdOK.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            cmdOK.Location = new System.Drawing.Point(524, 435);
            cmdOK.Name = "cmdOK";
            cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            cmdOK.Size = new System.Drawing.Size(80, 27);
            cmdOK.TabIndex = 12;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += cmdOK_Click;
            //
            // lblKDModel
            //
            lblKDModel.AutoSize = true;
            lblKDModel.Location = new System.Drawing.Point(10, 31);
            lblKDModel.Name = "lblKDModel";
            lblKDModel.Size = new System.Drawing.Size(70, 16);
            lblKDModel.TabIndex = 11;
            lblKDModel.Text = "lblKDModel";
            //
            // optKDDuo
            //
            optKDDuo.AutoSize = true;
            optKDDuo.Location = new System.Drawing.Point(125, 27);
            optKDDuo.Name = "optKDDuo";
            optKDDuo.Size = new System.Drawing.Size(81, 20);
            optKDDuo.TabIndex = 12;
            optKDDuo.TabStop = true;
            optKDDuo.Text = "optKDDuo";
            optKDDuo.UseVisualStyleBackColor = true;
            optKDDuo.CheckedChanged += optKD_CheckedChanged;
            //
            // optKDGate
            //
            optKDGate.AutoSize = true;
            optKDGate.Location = new System.Drawing.Point(326, 27);
            optKDGate.Name = "optKDGate";
            optKDGate.Size = new System.Drawing.Size(85, 20);
            optKDGate.TabIndex = 13;
            optKDGate.TabStop = true;
            optKDGate.Text = "optKDGate";
            optKDGate.UseVisualStyleBackColor = true;
            optKDGate.CheckedChanged += optKD_CheckedChanged;
            //
            // frmConfigureAndTest
            //
            AutoScaleBaseSize = new System.Drawing.Size(6, 16);
            BackColor = System.Drawing.SystemColors.Control;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(702, 474);
            Controls.Add(SSTab1);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Cursor = System.Windows.Forms.Cursors.Default;
            Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Location = new System.Drawing.Point(3, 22);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmConfigureAndTest";
            RightToLeft = System.Windows.Forms.RightToLeft.No;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "frmConfigureAndTest";
            SSTab1.ResumeLayout(false);
            _SSTab1_TabPage0.ResumeLayout(false);
            fraConfigKD.ResumeLayout(false);
            fraConfigKD.PerformLayout();
            fraAdjust.ResumeLayout(false);
            fraAdjust.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gnumLuminosity).EndInit();
            ((System.ComponentModel.ISupportInitialize)gnumContrast).EndInit();
            _SSTab1_TabPage1.ResumeLayout(false);
            _SSTab1_TabPage1.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// These values are message numbers in group 0 of FindMessage, not positions. They must
        /// match the message file, so they must not be renumbered.
        /// </summary>
        private enum ELabel
        {

            ETitleEvolisCard = 0,
            ETabConfig = 1,
            ETabTest = 2,

            EfraAdjust = 3,
            EfraConfigKD = 4,
            EcmdEjectBack = 5,
            EcmdEjectFront = 6,
            EcmdMoveToAntenna = 7,
            EcmdMoveToPrintHead = 8,
            /// <summary>
            /// The numbers go from 8 to 11 here; only the messages this form reads are named.
            /// </summary>
            EcmdTestPrint = 11,
            ElblConstrast = 12,
            ElblLuminosity = 13,
            ElblSerialPort = 14,
            ETitleEvolisTicket = 15,
            EchkPrintModeSublim = 16,
            EchkTurnFormat = 17,
            EApplicationIDCardOK = 18,   // application identification information required by the client
            EApplicationIDCardNotOK = 19,   // application identification information required by the client
            ECmdTestStacker = 20,
            EChkCompatCO370 = 21,
            ElblFeeder = 22,
            EcmdVersion = 23,
            /// <summary>
            /// These three names match control fields of the form, so they are written as ELabel
            /// members wherever they are used.
            /// </summary>
            cmdReadKeycardInternal = 24,
            cmdReadKeycardExternal = 25,
            lblKDModel = 26,
        }

        /// <summary>
        /// The enum value is the message number, so ELabel.ETabTest asks for FindMessage(0, 2).
        /// </summary>
        private static string FindMsg(ELabel label)
        {
            // Group 0 holds this form's labels; group 1 holds the feeder names.
            return GGlobal.MMessage.FindMessage(0, (int)label);
        }

        // Load message, show texts
        private void LoadMessage()
        {
            // From GTranslate message files and auto generated texts
            cmdCancel.Text = UpgradeSupport.GUIGUIGlobal_definst.GU.Translator.GetGlobalMessage(GUI.GDeclaration.EGGUIDglobalMessages.cmdCancel);
            cmdOK.Text = UpgradeSupport.GUIGUIGlobal_definst.GU.Translator.GetGlobalMessage(GUI.GDeclaration.EGGUIDglobalMessages.cmdOK);

            // From FindMessage
            Text = FindMsg((ELabel)Conversions.ToInteger(Interaction.IIf(bEvolisCard, ELabel.ETitleEvolisCard, ELabel.ETitleEvolisTicket))); // "Configuration EVOLIS Card");
            // TabPages[0] and [1] are still Config and Test here, because Load removes the Config
            // tab only after LoadMessage has run.
            SSTab1.TabPages[0].Text = FindMsg(ELabel.ETabConfig); // "&Configuration");
            SSTab1.TabPages[1].Text = FindMsg(ELabel.ETabTest); // "&Tests");
            fraAdjust.Text = FindMsg(ELabel.EfraAdjust); // "Ajustement (Test Imprimante)");
            fraConfigKD.Text = FindMsg(ELabel.EfraConfigKD); // "Configuration KeyDetector");
            cmdEjectBack.Text = FindMsg(ELabel.EcmdEjectBack); // "Ejection Arrière");
            cmdEjectFront.Text = FindMsg(ELabel.EcmdEjectFront); // "Ejection Frontale");
            cmdMoveToAntenna.Text = FindMsg(ELabel.EcmdMoveToAntenna); // "Monter à l'Antenne");
            cmdMoveToPrintHead.Text = FindMsg(ELabel.EcmdMoveToPrintHead); // "Monter à la Tête d'Imp.");
            cmdReadKeycardInternal.Text = FindMsg(ELabel.cmdReadKeycardInternal); // "Lire Carte Interne")
            cmdReadKeycardExternal.Text = FindMsg(ELabel.cmdReadKeycardExternal); // "Lire Carte Exteren")
            cmdTestPrint.Text = FindMsg(ELabel.EcmdTestPrint); // "Test Impression")
            cmdTestStacker.Text = FindMsg(ELabel.ECmdTestStacker); //"Test Stacker"
            CmdVersion.Text = FindMsg(ELabel.EcmdVersion); //'Version
            lblContrast.Text = FindMsg(ELabel.ElblConstrast); // "Constast :");
            lblLuminosity.Text = FindMsg(ELabel.ElblLuminosity); // "Luminosité :");
            lblSerialPort.Text = FindMsg(ELabel.ElblSerialPort); // "Port Série KD :");
            chkPrintModeSublim.Text = FindMsg(ELabel.EchkPrintModeSublim); // "Impression Sublimation");
            chkTurnFormat.Text = FindMsg(ELabel.EchkTurnFormat); // "Format Carte (Largeur de Carte en Coté Court)")
            chkCompatCO370.Text = FindMsg(ELabel.EChkCompatCO370);   // 21
            lblKDModel.Text = FindMsg(ELabel.lblKDModel);
            // The two model radios are labelled with the names of the KD_DUO and KD_GATE printer
            // types rather than with messages.
            optKDDuo.Text = GDevice.GPrinterType.GetKnownPrinterType(GDevice.GDeclaration.EPrinterType.KD_DUO).Label;
            optKDGate.Text = GDevice.GPrinterType.GetKnownPrinterType(GDevice.GDeclaration.EPrinterType.KD_GATE).Label;
            lblFeeder.Text = FindMsg(ELabel.ElblFeeder); // "Feeder");

            // From Others
            cboStack.Items.Clear();
            // Three feeder entries come from message group 1. SelectStack casts the selected index
            // straight to ESetBacSelection, so the list order must match that enum.
            for (short stackIndex = 0; stackIndex <= 2; stackIndex += 1)
            {
                // The short loop index is the message number, so the entries are messages 0, 1 and
                // 2 of group 1, in that order.
                cboStack.Items.Add(GGlobal.MMessage.FindMessage(1, stackIndex));
            }

            // Starts on the first feeder; SelectStack reads this index whenever a move or test
            // print runs.
            cboStack.SelectedIndex = 0;

        }

        // From parent config value, fill Me and children controls
        private void LoadData()
        {
            // The sublimation box is the inverse of bPrintModeThermo.
            chkPrintModeSublim.CheckState = (CheckState)Conversions.ToInteger(Interaction.IIf(GGlobal.bPrintModeThermo, CheckState.Unchecked, CheckState.Checked));
            // The turn and CO370 boxes mirror their flags directly, unlike the sublimation box.
            chkTurnFormat.CheckState = (CheckState)Conversions.ToInteger(Interaction.IIf(GGlobal.bRotatePrint, CheckState.Checked, CheckState.Unchecked));
            chkCompatCO370.CheckState = (CheckState)Conversions.ToInteger(Interaction.IIf(GGlobal.bCompatCO370, CheckState.Checked, CheckState.Unchecked));
            // Only the contrast for the current print mode is shown, either thermal or
            // sublimation.
            gnumContrast.Text = Conversions.ToString(Interaction.IIf(GGlobal.bPrintModeThermo, GGlobal.AdjContrastThermo, GGlobal.AdjConstrastSublim));
            // One luminosity serves both print modes.
            gnumLuminosity.Text = Conversions.ToString(GGlobal.AdjLuminosity);

            // Index 0 is the blank entry. Setting SelectedIndex fires
            // cboSerialPort_SelectedIndexChanged, which writes NumPortKD back, calls DisconnectKD
            // and refreshes the read buttons.
            if ((GGlobal.NumPortKD == 0))
            {
                cboSerialPort.SelectedIndex = 0;
            }
            else
            {
                // On a DropDownList combo, setting Text only selects an item that matches exactly.
                // If "COM7" is not in the list, SelectedIndex stays -1 and the blank entry is used
                // instead.
                cboSerialPort.Text = "COM" + Conversions.ToString(GGlobal.NumPortKD);
                if (cboSerialPort.SelectedIndex < 0) { cboSerialPort.SelectedIndex = 0; }
            }

            // Checking either radio fires optKD_CheckedChanged, which writes KDModel back and
            // disconnects. Any model other than EKDGate falls back to Duo.
            if ((GGlobal.KDModel == GDevice.GDeclaration.EEvoKDModel.EKDGate))
            {
                optKDGate.Checked = true;
            }
            else
            {
                optKDDuo.Checked = true;
            }
        }

        private void optKD_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler. Switching model fires it once for the radio being
            // unchecked and once for the one being checked, and both times it reads optKDGate.
            GGlobal.KDModel = optKDGate.Checked ? GDevice.GDeclaration.EEvoKDModel.EKDGate : GDevice.GDeclaration.EEvoKDModel.EKDDuo;
            // This runs for every change, including the ones LoadData makes while the form loads,
            // so opening the form already calls ObjPr.DisconnectKD.
            DisconnectKD();
            UpdateContext();
        }

        //*****************************************************************
        // PORT SERIE CARTE GENERIQUE

        private void cboSerialPort_SelectedIndexChanged(object eventSender, EventArgs eventArgs)
        {
            // With nothing selected or the blank entry selected, the name comes back empty or
            // null, and NumPortKD becomes 0.
            var serialPortName = Conversions.ToString(cboSerialPort.SelectedItem);
            // The prefix test ignores case, so "com4" also gives port 4.
            if (!string.IsNullOrEmpty(serialPortName) && serialPortName.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
                // "COM12" becomes "12", then 12. A suffix that does not parse gives 0, which
                // disables both read buttons.
                serialPortName = serialPortName.Substring(3);
                if (!int.TryParse(serialPortName, out var serialPortNumber))
                    serialPortNumber = 0;
                // Stored as a short in GGlobal, which SaveConfig later writes under NumPortKD.
                GGlobal.NumPortKD = (short)serialPortNumber;
            }
            else
            {
                GGlobal.NumPortKD = 0;
            }
            DisconnectKD();
            UpdateContext();
        }

        /// <summary>
        /// For example, port 3 with Gate enables only the internal read, port 3 with Duo enables
        /// both, and port 0 disables both whatever the model.
        /// </summary>
        private void UpdateContext()
        {
            // External reading needs a port and the Duo model. Internal reading needs only a port.
            cmdReadKeycardExternal.Enabled = (GGlobal.NumPortKD > 0) & GGlobal.KDModel == GDevice.GDeclaration.EEvoKDModel.EKDDuo;
            cmdReadKeycardInternal.Enabled = GGlobal.NumPortKD > 0;
        }

        /// <summary>
        /// Cancel calls neither GetData nor SaveConfig. Port and model changes have already been
        /// written to GGlobal by their handlers and stay there in memory.
        /// </summary>
        private void cmdCancel_Click(object eventSender, EventArgs eventArgs)
        {
            Close();
        }


        private void cmdOK_Click(object eventSender, EventArgs eventArgs)
        {
            // ApplyParamToPrinter and SaveConfig run after GetData, so they work on what it has
            // set.
            GetData();

            // A printer error here is only traced; the settings are still saved and the form
            // closes.
            GGlobal.ApplyParamToPrinter();
            // Copied to a local because SaveConfig takes the config by ref.
            GBasic.GConfig config = ObjPr.Config;
            GGlobal.SaveConfig(ref config);
            Close();

        }

        /// <summary>
        /// The test calls GetData and ApplyParamToPrinter as OK does, so after a test the GGlobal
        /// fields already hold the form's values even if Cancel follows.
        /// </summary>
        private void cmdTestPrint_Click(object eventSender, EventArgs eventArgs)
        {
            // The current form values are applied to the printer for the test but not saved. Only
            // OK calls SaveConfig.
            GetData();
            GGlobal.ApplyParamToPrinter();

            // The wait cursor is reset both on the failure return and at the normal end.
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // The card is taken from the chosen feeder and brought under the head before drawing.
            // The failure message uses the MoveToPrintHead caption because that is the step that
            // failed.
            SkiBadge.ErrorEvolis Status = SelectStack();
            if (Status == SkiBadge.ErrorEvolis.EEvoOK) { Status = SkiBadge.sbEvCarteSousTete(); }

            if (Status != SkiBadge.ErrorEvolis.EEvoOK)
            {

                Display(RemoveAmp(cmdMoveToPrintHead.Text) + " : " + GGlobal.GetErrorTextEvolis(Status) + " (" + Conversions.ToString((int)Status) + ")");
                Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }

            // The printer name is drawn at 100,100 in bold Arial, height 50, in black; each colour
            // is set just before the text it applies to.
            SkiBadge.sbEvPageSetBkColor(1, 0);
            string szFontName = "Arial";
            SkiBadge.sbEvPageSetFontName(ref szFontName);
            SkiBadge.sbEvPageSetFontOrientation(0);
            SkiBadge.sbEvPageSetFontHeight(50);
            SkiBadge.sbEvPageSetFontBold(1);
            SkiBadge.sbEvPageSetFontItalic(0);
            SkiBadge.sbEvPageSetFontUnderlined(0);
            SkiBadge.sbEvPageSetTextColor(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black));
            SkiBadge.sbEvPageTextDraw(ref ObjPr.Printer.PrinterName, 100, 100);
            // The red, green and blue samples are drawn only in sublimation mode. Thermal mode
            // prints the printer name alone.
            if (!GGlobal.bPrintModeThermo)
            {
                string szText;
                // Lime is the full-green colour, so the three samples are pure red, green and
                // blue.
                SkiBadge.sbEvPageSetTextColor(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Red));
                szText = "ROUGE";
                SkiBadge.sbEvPageTextDraw(ref szText, 200, 100);
                SkiBadge.sbEvPageSetTextColor(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Lime));
                szText = "VERT ";
                SkiBadge.sbEvPageTextDraw(ref szText, 300, 100);
                SkiBadge.sbEvPageSetTextColor(System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Blue));
                szText = "BLEU";
                SkiBadge.sbEvPageTextDraw(ref szText, 400, 100);
            }

            // Unlike the other test buttons, the print result is shown as a number only, without
            // GetErrorTextEvolis.
            Status = SkiBadge.sbEvPrintPage(0);
            Display(RemoveAmp(cmdTestPrint.Text) + " : " + Conversions.ToString((int)Status));
            Cursor = System.Windows.Forms.Cursors.Default;

        }

        private void frmConfigureAndTest_Load(object eventSender, EventArgs eventArgs)
        {
            // ObjPr must be set before the form loads. bEvolisCard is set before LoadMessage
            // because the window title depends on it.
            bEvolisCard = ObjPr.Printer.PrinterTypeCode == GDevice.GDeclaration.EPrinterType.EVOLIS;

            // The blank first entry stands for "no port" (NumPortKD 0). LoadData relies on it
            // being index 0, so it must be added before LoadData runs.
            cboSerialPort.Items.Add("");
            // The port names follow the blank entry, so the first port is at index 1.
            cboSerialPort.Items.AddRange(GBasicCS.Tool.GetSerialPortNames());

            LoadMessage();
            // LoadData runs the port and model handlers, so the read buttons are enabled or
            // disabled here, before the visibility changes below.
            LoadData();

            if ((!bEvolisCard))
            {
                // KeyDetector configuration
                fraConfigKD.Visible = false;
                // Stacker feeder card
                lblFeeder.Visible = false;
                // These feeder, reader and version controls only apply to the card printer.
                cboStack.Visible = false;
                // The sublimation box is hidden but still read: GetData sets bPrintModeThermo from
                // it on OK or test print. For a ticket printer the mode therefore keeps the value
                // LoadData put in it.
                chkPrintModeSublim.Visible = false;
                cmdReadKeycardInternal.Visible = false;
                cmdReadKeycardExternal.Visible = false;
                CmdVersion.Visible = false;
            }

            // Without allowConfig only the Test tab remains and OK is disabled, so nothing can be
            // saved. Cancel still closes the form.
            if (!allowConfig)
            {
                // After removal the Test tab is the only page and becomes TabPages[0].
                SSTab1.TabPages.Remove(_SSTab1_TabPage0);
                cmdOK.Enabled = false;
            }
        }

        /// <summary>
        /// Reads the stack states once and reports stack 1, and stack 2 only for the card printer;
        /// no card is moved.
        /// </summary>
        private void cmdTestStacker_Click(object eventSender, EventArgs eventArgs)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            int iOccup = default, iAlert = default, iJam = default;
            // Fills three bit masks; the jam mask is read but not displayed.
            SkiBadge.sbEvGetCardState(ref iOccup, ref iAlert, ref iJam);

            // Bit 1 of iOccup means stack 1 is empty and bit 1 of iAlert means it is in alert;
            // Empty wins over Alert. For example, iOccup=2 and iAlert=1 shows "Stack 1 : Alert"
            // and "Stack 2 : Empty".
            Display("Stack 1 : " + Interaction.IIf((iOccup & 1) != 0, "Empty", Interaction.IIf((iAlert & 1) != 0, "Alert", "OK")));
            if (bEvolisCard)
            {
                // Bit 2 is reported only for the card printer, which has the second stack.
                Display("Stack 2 : " + Interaction.IIf((iOccup & 2) != 0, "Empty", Interaction.IIf((iAlert & 2) != 0, "Alert", "OK")));
            }

            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// No feeder is selected before ejecting, unlike the move and print buttons; the status is
        /// shown as text and number.
        /// </summary>
        private void cmdEjectBack_Click(object eventSender, EventArgs eventArgs)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            int Status = (int)SkiBadge.sbEvRejecteCarte();
            Cursor = System.Windows.Forms.Cursors.Default;
            Display(RemoveAmp(cmdEjectBack.Text) + " : " + GGlobal.GetErrorTextEvolis((SkiBadge.ErrorEvolis)Status) + " (" + Conversions.ToString(Status) + ")");
        }

        /// <summary>
        /// Same as the back ejection, using the front ejection call.
        /// </summary>
        private void cmdEjectFront_Click(object eventSender, EventArgs eventArgs)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            int Status = (int)SkiBadge.sbEvEjecteCarte();
            Cursor = System.Windows.Forms.Cursors.Default;
            Display(RemoveAmp(cmdEjectFront.Text) + " : " + GGlobal.GetErrorTextEvolis((SkiBadge.ErrorEvolis)Status) + " (" + Conversions.ToString(Status) + ")");
        }

        private void cmdMoveToAntenna_Click(object eventSender, EventArgs eventArgs)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            int Status = (int)SelectStack();
            // The move is attempted only when the feeder selection returned 0. Otherwise that
            // status is the one displayed.
            if (Status == 0) { Status = (int)SkiBadge.sbEvCarteSousAntenne(); }

            Cursor = System.Windows.Forms.Cursors.Default;
            Display(RemoveAmp(cmdMoveToAntenna.Text) + " : " + GGlobal.GetErrorTextEvolis((SkiBadge.ErrorEvolis)Status) + " (" + Conversions.ToString(Status) + ")");
        }

        private void cmdMoveToPrintHead_Click(object eventSender, EventArgs eventArgs)
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;

            int Status = (int)SelectStack();
            // Same sequence as the antenna move but ending under the print head;
            // cmdTestPrint_Click repeats it before drawing.
            if (Status == 0) { Status = (int)SkiBadge.sbEvCarteSousTete(); }

            Cursor = System.Windows.Forms.Cursors.Default;
            Display(RemoveAmp(cmdMoveToPrintHead.Text) + " : " + GGlobal.GetErrorTextEvolis((SkiBadge.ErrorEvolis)Status) + " (" + Conversions.ToString(Status) + ")");
        }

        /// <summary>
        /// Its result is what the move and print buttons check before moving the card.
        /// </summary>
        private SkiBadge.ErrorEvolis SelectStack()
        {
            SkiBadge.ErrorEvolis status;
            if (bEvolisCard)
            {
                // The combo index is passed as the feeder number without any mapping.
                status = SkiBadge.sbEvSetBacSelection((SkiBadge.ESetBacSelection)cboStack.SelectedIndex);
            }
            else
            {
                // Other printers have no feeder choice, so this reports OK and lets the caller go
                // on to move the card.
                status = SkiBadge.ErrorEvolis.EEvoOK;
            }

            return status;
        }

        private BLLDevice OpenPortKD()
        {
            BLLDevice bll = null;

            // OpenPort fills bll through the ref argument and reports success or failure in the
            // returned status.
            GDevice.DevStatusAndInfo se = ObjPr.OpenPort(ref bll);

            // Any status other than Ok shows a message box and returns null, so
            // every caller must check for null.
            if (se.Code != GDevice.GDeclaration.ERequestStatus.Ok)
            {
                // The box shows a fixed first line followed by the status info.
                Interaction.MsgBox("Error OpenPort KeyDetector" + Constants.vbCrLf + se.Info);
                return null;
            }
            else
                return bll;

        }

        /// <summary>
        /// Called by the port and model handlers on every change.
        /// </summary>
        private void DisconnectKD()
        {
            ObjPr.DisconnectKD();
        }

        private void cmdReadKeycardInternal_Click(object eventSender, EventArgs eventArgs)
        {
            ReadKCTest(bExternal: false);
        }

        private void cmdReadKeycardExternal_Click(object sender, EventArgs e)
        {
            ReadKCTest(bExternal: true);
        }

        /// <summary>
        /// bExternal chooses the reading unit passed to ReadDirectory; the result is appended to
        /// the display without clearing earlier output.
        /// </summary>
        private void ReadKCTest(bool bExternal)
        {
            // keyDir is assigned only in the try, and the catch returns, so it is set whenever the
            // display code after the using block runs.
            Directory keyDir;

            // Nothing is displayed when the port fails to open, because OpenPortKD has already
            // shown a message box.
            BLLDevice bll = OpenPortKD();
            if ((bll != null))
            {
                // The using block disposes the device even when the read throws, because the catch
                // and its return sit inside it.
                using (bll)
                {
                    try
                    {
                        // The directory is read inside the using block. It is printed after the
                        // device has been disposed.
                        keyDir = bll.ReadDirectory(BLLDevice.MakeReadingUnit(bExternal), GetBllReadFlags());
                    }
                    catch (Exception ex)
                    {
                        // A read failure is shown in the text box and ends the test, so nothing
                        // after it is displayed.
                        GDevice.DevStatusAndInfo devStatus = new GDevice.DevStatusAndInfo(ex);
                        // A DevStatusAndInfo built from the exception supplies the text shown.
                        Display(devStatus.ToString());
                        return;
                    }
                }

                // Output order: the descriptor line, then each serial number property indented by
                // a tab with its name padded to 25 characters, then one line per directory level,
                // such as "  Level 1: 12 - 3".
                Display(keyDir.Descriptor.ToStringWithLuhnNumber());
                foreach (GSDKeyD.DisplayProperty prop in GSDKeyD.GKDEncode.GetSerialNumberInfo(keyDir))
                    Display("\t" + prop.Name.PadRight(25) + ": " + prop.Value);

                foreach (DirectoryEntry entry in keyDir.Entries)
                    Display("  Level {0}: {1} - {2}", entry.LayerNumber, entry.ApplicationNumber, entry.CompanyNumber);
            }
        }

        /// <summary>
        /// Low-level message display method on text box control.
        /// </summary>
        /// <param name="msg"></param>
        private void Display(string msg)
        {
            // The line break is added here so that every Display call ends its own line in the
            // multiline box.
            txtDisplay.AppendText(msg + "\r\n");
        }

        /// <summary>
        /// Formats with string.Format before appending, as ReadKCTest does for each level line.
        /// </summary>
        private void Display(string format, params object[] @params)
        {
            Display(string.Format(format, @params));
        }

        private void ClearDisplay()
        {
            // Clears everything earlier tests appended; only the version button calls it.
            txtDisplay.ResetText();
        }

        //*************************************************************
        private string RemoveAmp(string text)
        {
            // InStr is 1-based. Only the first '&' is removed, so "&Tests" becomes "Tests" and
            // "A&&B" becomes "A&B".
            int d;
            d = Strings.InStr(text, "&", CompareMethod.Binary);
            if (d > 0)
            {
                return Strings.Left(text, d - 1) + Strings.Mid(text, d + 1);
            }
            return text;
        }

        /// <summary>
        /// Clears the display, then shows the key detector ID and two version strings; the port is
        /// opened and disposed for this test alone.
        /// </summary>
        private void CmdVersion_Click(object sender, EventArgs e)
        {
            BLLDevice bll = OpenPortKD();
            // OpenPortKD returns null on failure, and this test then does nothing.
            if (bll is object)
            {
                using (bll)
                {
                    // Display serial number and Software version.
                    ClearDisplay();
                    // To update before executing all commands
                    System.Windows.Forms.Application.DoEvents();
                    // A failure to read the ID is swallowed, so no ID line appears and the version
                    // lines below are still read.
                    try
                    {
                        uint serialNumber = bll.GetKeyDetectorID();
                        // The ID is shown as "#" followed by its decimal value, for example
                        // "#123456".
                        Display(string.Format("#{0}", serialNumber));
                    }
                    catch (Exception)
                    {
                    }

                    // Two versions are read, with enum values 0 and 1.
                    for (int i = 0; i <= 1; i++)
                    {
                        // The loop index is cast directly to KDVersionEnum, and each result is
                        // shown on its own line with a trailing space.
                        string versionName = bll.GetKDVersion((KDVersionEnum)i) + " ";
                        Display(versionName);
                    }
                }
            }
        }
    }
}
