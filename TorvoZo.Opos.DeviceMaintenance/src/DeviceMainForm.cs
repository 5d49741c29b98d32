/*
 * Builds a window with a toolbar of a label, two drop-down boxes and a button between separators,
 * and a status strip with one label; text, sizes and placement come from resources keyed by
 * control name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

using TorvoZo.Oss.Devices;

namespace TorvoZo.Opos.DeviceMaintenance
{
    public class DeviceMainForm : Form
    {
        private IContainer components;
        private ToolStrip tlsDeviceConfig;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tlsDeviceCmbDeviceType;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox tlsDeviceCmbPort;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tlsDeviceBtnConfig;
        private StatusStrip tlsDeviceStatus;
        private ToolStripStatusLabel tlsDeviceStatusLblPowerState;

        public DeviceMainForm()
        {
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
        /// Layout stays suspended until every item is added and configured, so each strip lays out
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceMainForm));
            this.tlsDeviceConfig = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tlsDeviceCmbDeviceType = new ToolStripComboBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tlsDeviceCmbPort = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tlsDeviceBtnConfig = new ToolStripButton();
            this.tlsDeviceStatus = new StatusStrip();
            this.tlsDeviceStatusLblPowerState = new ToolStripStatusLabel();
            this.tlsDeviceConfig.SuspendLayout();
            this.tlsDeviceStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlsDeviceConfig
            // 
            this.tlsDeviceConfig.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1,
                this.tlsDeviceCmbDeviceType,
                this.toolStripSeparator1,
                this.tlsDeviceCmbPort,
                this.toolStripSeparator2,
                this.tlsDeviceBtnConfig});
            resources.ApplyResources(this.tlsDeviceConfig, "tlsDeviceConfig");
            this.tlsDeviceConfig.Name = "tlsDeviceConfig";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // tlsDeviceCmbDeviceType
            // 
            this.tlsDeviceCmbDeviceType.Name = "tlsDeviceCmbDeviceType";
            resources.ApplyResources(this.tlsDeviceCmbDeviceType, "tlsDeviceCmbDeviceType");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tlsDeviceCmbPort
            // 
            this.tlsDeviceCmbPort.Name = "tlsDeviceCmbPort";
            resources.ApplyResources(this.tlsDeviceCmbPort, "tlsDeviceCmbPort");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tlsDeviceBtnConfig
            // 
            resources.ApplyResources(this.tlsDeviceBtnConfig, "tlsDeviceBtnConfig");
            this.tlsDeviceBtnConfig.Name = "tlsDeviceBtnConfig";
            // 
            // tlsDeviceStatus
            // 
            this.tlsDeviceStatus.Items.AddRange(new ToolStripItem[] {
                this.tlsDeviceStatusLblPowerState});
            resources.ApplyResources(this.tlsDeviceStatus, "tlsDeviceStatus");
            this.tlsDeviceStatus.Name = "tlsDeviceStatus";
            // 
            // tlsDeviceStatusLblPowerState
            // 
            this.tlsDeviceStatusLblPowerState.Name = "tlsDeviceStatusLblPowerState";
            resources.ApplyResources(this.tlsDeviceStatusLblPowerState, "tlsDeviceStatusLblPowerState");
            this.tlsDeviceStatusLblPowerState.Spring = true;
            // 
            // DeviceMainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tlsDeviceStatus);
            this.Controls.Add(this.tlsDeviceConfig);
            this.Name = "DeviceMainForm";
            this.tlsDeviceConfig.ResumeLayout(false);
            this.tlsDeviceConfig.PerformLayout();
            this.tlsDeviceStatus.ResumeLayout(false);
            this.tlsDeviceStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
