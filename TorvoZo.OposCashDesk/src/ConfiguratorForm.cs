/*
 * Hosts the configurator control in a fixed dialog and ties its OK/Cancel outcome to an edit
 * transaction on the client settings. The settings enter edit mode when the form loads. On OK, the
 * control writes its values into the settings and is checked for validity, and the close is
 * cancelled while it is invalid. Once the form has actually closed, OK commits, saves and applies
 * the trace level, and any other result rolls the edit back.
 */
using System;
using System.Windows.Forms;
using TorvoZo.Oss.Permissions;
using System.Threading;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk
{
	/// <summary>
	/// Summary description for ConfiguratorForm.
	/// </summary>
	public class ConfiguratorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelUserControl;

		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
		private OposClientSettings _clientSettings;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;

		private ConfiguratorCtrl configuratorCtrl;
		private Mutex _applicationMutex;

		#region Constructor

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="applicationMutex">Mutex der laufenden Instanz</param>
		/// <param name="clientSettings">Settings</param>
		/// <param name="salesServiceManager">Verwalter für Führungsgrößen</param>
		public ConfiguratorForm( Mutex applicationMutex, 
			OposClientSettings clientSettings,
			SalesServiceManager salesServiceManager )
		{
			// The mutex is checked only here; the test constructor below skips it and stores null.
			if( applicationMutex == null )
			{
				throw new ArgumentNullException( "applicationMutex" );
			}	
			if( clientSettings == null ) 
			{
				throw new ArgumentNullException( "clientSettings" );
			}
			_clientSettings = clientSettings;
			_applicationMutex = applicationMutex;

			InitializeComponent();

			// Must follow InitializeComponent, because configuratorCtrl is created there.
			configuratorCtrl.Initialize(clientSettings, salesServiceManager);
		}

		/// <summary>
		/// Konstruktor für den Test
		/// </summary>
		/// <param name="clientSettings"></param>
		/// <param name="salesServiceManager"></param>
		public ConfiguratorForm(OposClientSettings clientSettings,
			SalesServiceManager salesServiceManager)
		{
			if (clientSettings == null)
			{
				throw new ArgumentNullException("clientSettings");
			}

			_clientSettings = clientSettings;
			_applicationMutex = null;

			InitializeComponent();

			configuratorCtrl.Initialize(clientSettings, salesServiceManager);
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfiguratorForm));
			this.panelUserControl = new System.Windows.Forms.Panel();
			this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonCancel = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.buttonOK = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.configuratorCtrl = new ConfiguratorCtrl();
			this.panelUserControl.SuspendLayout();
			this.buttonsRightflowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelUserControl
			// 
			this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
			this.panelUserControl.Controls.Add(this.configuratorCtrl);
			resources.ApplyResources(this.panelUserControl, "panelUserControl");
			this.panelUserControl.Name = "panelUserControl";
			// 
			// buttonsRightflowLayoutPanel
			// 
			this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
			this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonCancel);
			this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonOK);
			resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
			this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatAppearance.BorderSize = 0;
			this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
			this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.ForeColor = System.Drawing.Color.White;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.Color.FromArgb(141, 147, 151);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatAppearance.BorderSize = 0;
			this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(255, 214, 49);
			this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(127, 134, 138);
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.ForeColor = System.Drawing.Color.White;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = false;
			// 
			// configuratorCtrl
			// 
			resources.ApplyResources(this.configuratorCtrl, "configuratorCtrl");
			this.configuratorCtrl.BackColor = System.Drawing.Color.White;
			this.configuratorCtrl.ChangesInfoX = ConfiguratorCtrl.ChangesInfo.None;
			this.configuratorCtrl.Name = "configuratorCtrl";
			// 
			// ConfiguratorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelUserControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ConfiguratorForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfiguratorForm_FormClosed);
			this.Load += new System.EventHandler(this.ConfiguratorForm_Load);
			this.panelUserControl.ResumeLayout(false);
			this.buttonsRightflowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void OnShown( EventArgs args )
		{
			base.OnShown( args );
			// Walks the nested controls by name; ControlCollection returns null for an unknown
			// key, so renaming any of these three controls makes this line throw.
			var containercombo = configuratorCtrl.Controls["ctrlConfiguration"].Controls["tbpgPrinter"].Controls["cmbPrinterType"];
			containercombo.Focus();
		}

		/// <summary>
		/// Passes through the control's change flags so the caller can react after ShowDialog
		/// returns.
		/// </summary>
		public ConfiguratorCtrl.ChangesInfo ChangesInfo
		{
			get
			{
				return configuratorCtrl.ChangesInfoX;
			}
		}

		public bool Restart
		{
			get
			{
				return configuratorCtrl.Restart;
			}
		}

		/// <summary>
		/// Beim Schliessen validieren
		/// </summary>
		/// <param name="args"></param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs args)
		{
			// Wenn mit OK geschlossen wird, dann validieren und alle UserControl aufrufen, die
			// dann ihre Werte beim jeweiligen Control speichern.
			if ( this.DialogResult == DialogResult.OK )
			{
				// Values go into the settings, which are still in edit mode, before validation. An
				// invalid result keeps the dialog open with that edit still pending rather than
				// rolled back.
				configuratorCtrl.WriteValuesToConfig();

				if (!configuratorCtrl.IsValid())
				{
					args.Cancel = true;
				}
			}

			base.OnClosing( args );
		}

		/// <summary>
		/// CleanUp any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Opens the edit that ConfiguratorForm_FormClosed later ends or cancels.
		/// </summary>
		private void ConfiguratorForm_Load( object sender, EventArgs e )
		{
			_clientSettings.BeginEdit();
		}


		/// <summary>
		/// Runs only for a close that OnClosing did not cancel, so an OK close reaching this point
		/// has already passed IsValid.
		/// </summary>
		private void ConfiguratorForm_FormClosed( object sender, FormClosedEventArgs e )
		{
			if ( this.DialogResult == DialogResult.OK )
			{
				_clientSettings.EndEdit();
				_clientSettings.Save();

				Program.SetTraceLevelToAllTraceGroups(_clientSettings.TraceLevel);
			}
			else
			{
				_clientSettings.CancelEdit();
			}
		}
	}
}
