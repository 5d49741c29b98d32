/*
 * Lets the user assign None, Keycard or Barcode to each of five printer inputs (Tray1 to Tray3,
 * Leporello1 and Leporello2). The constructor fills each combo with the same three localized texts
 * and preselects entries from the stored settings. TrayConfigs maps the current selections back to
 * a dictionary. Stored values are the fixed strings "Keycard" and "Barcode", while the combos show
 * the resource texts, so both directions translate between the two. A None selection is never
 * stored, which means a missing key and None are the same state.
 */
using System;
using System.Windows.Forms;
using TorvoZo.ApplicationBase;

namespace TorvoZo.OposCashDesk
{
	/// <summary>
	/// Form to configure Device Trays
	/// </summary>
	public class DeviceTrayConfiguratorForm2 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox cmbTray3;
		private System.Windows.Forms.TextBox tbxTray3;
		private System.Windows.Forms.ComboBox cmbTray2;
		private System.Windows.Forms.TextBox tbxTray2;
		private System.Windows.Forms.ComboBox cmbTray1;
		private System.Windows.Forms.TextBox tbxTray1;
		private System.Windows.Forms.Panel panelUserControl;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
		private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;
		private System.Windows.Forms.Label labelHeader;
		private System.Windows.Forms.ComboBox cmbLeporello2;
		private System.Windows.Forms.ComboBox cmbLeporello1;
		private System.Windows.Forms.TextBox tbxLeporello2;
		private System.Windows.Forms.TextBox tbxLeporello1;

		/// <summary>
		/// Standardkonstruktor wird nicht benutzt
		/// </summary>
		private DeviceTrayConfiguratorForm2()
		{
		    InitializeComponent();
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="printerType">Typ des Druckers (z.B. FP400)</param>
		/// <param name="settings">Aktuelle Einstellungen</param>
		public DeviceTrayConfiguratorForm2(string printerType, OposClientSettings settings)
		{
			// Rejects empty as well as null, although the exception reports a null argument.
			if(string.IsNullOrEmpty(printerType))
			{
				throw new ArgumentNullException("printerType");
			}

			InitializeComponent();

			this.labelHeader.Text = printerType;
			this.cmbTray1.Items.Add(Properties.Resources.DeviceConfigurationDlg_None);
			this.cmbTray1.Items.Add(Properties.Resources.DeviceConfigurationDlg_Keycard);
			this.cmbTray1.Items.Add(Properties.Resources.DeviceConfigurationDlg_Barcode);
			// Index 0 is the None text, so every slot starts unassigned until a stored setting
			// overrides it.
			this.cmbTray1.SelectedIndex = 0;

			this.cmbTray2.Items.Add(Properties.Resources.DeviceConfigurationDlg_None);
			this.cmbTray2.Items.Add(Properties.Resources.DeviceConfigurationDlg_Keycard);
			this.cmbTray2.Items.Add(Properties.Resources.DeviceConfigurationDlg_Barcode);
			this.cmbTray2.SelectedIndex = 0;

			this.cmbTray3.Items.Add(Properties.Resources.DeviceConfigurationDlg_None);
			this.cmbTray3.Items.Add(Properties.Resources.DeviceConfigurationDlg_Keycard);
			this.cmbTray3.Items.Add(Properties.Resources.DeviceConfigurationDlg_Barcode);
			this.cmbTray3.SelectedIndex = 0;

			this.cmbLeporello1.Items.Add(Properties.Resources.DeviceConfigurationDlg_None);
			this.cmbLeporello1.Items.Add(Properties.Resources.DeviceConfigurationDlg_Keycard);
			this.cmbLeporello1.Items.Add(Properties.Resources.DeviceConfigurationDlg_Barcode);
			this.cmbLeporello1.SelectedIndex = 0;

			this.cmbLeporello2.Items.Add(Properties.Resources.DeviceConfigurationDlg_None);
			this.cmbLeporello2.Items.Add(Properties.Resources.DeviceConfigurationDlg_Keycard);
			this.cmbLeporello2.Items.Add(Properties.Resources.DeviceConfigurationDlg_Barcode);
			this.cmbLeporello2.SelectedIndex = 0;

			//init device settings
			foreach (string key in settings.DeviceTrayConfigs.Keys)
			{
				if (!string.IsNullOrEmpty(key))
				{
					string value = string.Empty;
					// The key comes from the same dictionary, so the lookup finds it and value
					// holds the stored string.
					settings.DeviceTrayConfigs.TryGetValue(key, out value);

					if (!string.IsNullOrEmpty(value))
					{
						string selectedValue = "";
						// Turns the stored invariant word into the display text that was added to
						// the combos. For example, {"Tray2": "Barcode"} selects the Barcode
						// resource text in cmbTray2.
						switch (value)
						{
							case "Keycard":
								selectedValue = Properties.Resources.DeviceConfigurationDlg_Keycard;
								break;
							case "Barcode":
								selectedValue = Properties.Resources.DeviceConfigurationDlg_Barcode;
								break;
							default:
								// Inside the switch this continues the foreach, so an unrecognised
								// value such as "Magstripe" leaves that slot at None.
								continue;
						}

						if (key == "Tray1")
						{
							this.cmbTray1.SelectedItem = selectedValue;
						}
						else if (key == "Tray2")
						{
							this.cmbTray2.SelectedItem = selectedValue;
						}
						else if (key == "Tray3")
						{
							this.cmbTray3.SelectedItem = selectedValue;
						}
						else if (key == "Leporello1")
						{
							this.cmbLeporello1.SelectedItem = selectedValue;
						}
						else if (key == "Leporello2")
						{
							this.cmbLeporello2.SelectedItem = selectedValue;
						}
					}
				}
			}
		}

		/// <summary>
		/// Erzeugt die Konfiguration
		/// </summary>
		public SerializableDictionary<string, string> TrayConfigs
		{
			get
			{
				return this.CreateTrayConfigs();
			}
		}

		/// <summary>
		/// Erzeugt eine SerializableDictionary aus den auf der Form ausgewählten Konfigurationen
		/// </summary>
		/// <returns>SerializableDictionary</returns>
		private SerializableDictionary<string, string> CreateTrayConfigs()
		{
			// A slot whose text matches neither Keycard nor Barcode, which is the None case, gets
			// no entry. With all five slots at None, the dictionary is empty.
			SerializableDictionary<string, string> config = new SerializableDictionary<string, string>();

			// The combos use DropDownList style, so Text is always one of the three added items;
			// the comparison relies on the same resource strings used when filling them.
			if (this.cmbTray1.Text == Properties.Resources.DeviceConfigurationDlg_Keycard)
			{
				config.Add("Tray1", "Keycard");
			}
			else if (this.cmbTray1.Text == Properties.Resources.DeviceConfigurationDlg_Barcode)
			{
				config.Add("Tray1", "Barcode");
			}

			if (this.cmbTray2.Text == Properties.Resources.DeviceConfigurationDlg_Keycard)
			{
				config.Add("Tray2", "Keycard");
			}
			else if (this.cmbTray2.Text == Properties.Resources.DeviceConfigurationDlg_Barcode)
			{
				config.Add("Tray2", "Barcode");
			}

			if (this.cmbTray3.Text == Properties.Resources.DeviceConfigurationDlg_Keycard)
			{
				config.Add("Tray3", "Keycard");
			}
			else if (this.cmbTray3.Text == Properties.Resources.DeviceConfigurationDlg_Barcode)
			{
				config.Add("Tray3", "Barcode");
			}

			if (this.cmbLeporello1.Text == Properties.Resources.DeviceConfigurationDlg_Keycard)
			{
				config.Add("Leporello1", "Keycard");
			}
			else if (this.cmbLeporello1.Text == Properties.Resources.DeviceConfigurationDlg_Barcode)
			{
				config.Add("Leporello1", "Barcode");
			}

			if (this.cmbLeporello2.Text == Properties.Resources.DeviceConfigurationDlg_Keycard)
			{
				config.Add("Leporello2", "Keycard");
			}
			else if (this.cmbLeporello2.Text == Properties.Resources.DeviceConfigurationDlg_Barcode)
			{
				config.Add("Leporello2", "Barcode");
			}

			return config;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The combos and text boxes are not added to components, so they are released through
			// the form's Controls collection by base.Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceTrayConfiguratorForm2));
			this.tbxTray1 = new System.Windows.Forms.TextBox();
			this.cmbTray1 = new System.Windows.Forms.ComboBox();
			this.tbxTray2 = new System.Windows.Forms.TextBox();
			this.cmbTray2 = new System.Windows.Forms.ComboBox();
			this.tbxTray3 = new System.Windows.Forms.TextBox();
			this.cmbTray3 = new System.Windows.Forms.ComboBox();
			this.panelUserControl = new System.Windows.Forms.Panel();
			this.cmbLeporello2 = new System.Windows.Forms.ComboBox();
			this.cmbLeporello1 = new System.Windows.Forms.ComboBox();
			this.tbxLeporello2 = new System.Windows.Forms.TextBox();
			this.tbxLeporello1 = new System.Windows.Forms.TextBox();
			this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonCancel = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.buttonOK = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.labelHeader = new System.Windows.Forms.Label();
			this.panelUserControl.SuspendLayout();
			this.buttonsRightflowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbxTray1
			// 
			resources.ApplyResources(this.tbxTray1, "tbxTray1");
			this.tbxTray1.CausesValidation = false;
			this.tbxTray1.Name = "tbxTray1";
			this.tbxTray1.ReadOnly = true;
			// 
			// cmbTray1
			// 
			resources.ApplyResources(this.cmbTray1, "cmbTray1");
			this.cmbTray1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTray1.FormattingEnabled = true;
			this.cmbTray1.Name = "cmbTray1";
			// 
			// tbxTray2
			// 
			resources.ApplyResources(this.tbxTray2, "tbxTray2");
			this.tbxTray2.CausesValidation = false;
			this.tbxTray2.Name = "tbxTray2";
			this.tbxTray2.ReadOnly = true;
			// 
			// cmbTray2
			// 
			resources.ApplyResources(this.cmbTray2, "cmbTray2");
			this.cmbTray2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTray2.FormattingEnabled = true;
			this.cmbTray2.Name = "cmbTray2";
			// 
			// tbxTray3
			// 
			resources.ApplyResources(this.tbxTray3, "tbxTray3");
			this.tbxTray3.CausesValidation = false;
			this.tbxTray3.Name = "tbxTray3";
			this.tbxTray3.ReadOnly = true;
			// 
			// cmbTray3
			// 
			resources.ApplyResources(this.cmbTray3, "cmbTray3");
			this.cmbTray3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTray3.FormattingEnabled = true;
			this.cmbTray3.Name = "cmbTray3";
			// 
			// panelUserControl
			// 
			resources.ApplyResources(this.panelUserControl, "panelUserControl");
			this.panelUserControl.BackColor = System.Drawing.Color.White;
			this.panelUserControl.Controls.Add(this.cmbLeporello2);
			this.panelUserControl.Controls.Add(this.cmbLeporello1);
			this.panelUserControl.Controls.Add(this.tbxLeporello2);
			this.panelUserControl.Controls.Add(this.tbxLeporello1);
			this.panelUserControl.Controls.Add(this.cmbTray3);
			this.panelUserControl.Controls.Add(this.tbxTray3);
			this.panelUserControl.Controls.Add(this.cmbTray2);
			this.panelUserControl.Controls.Add(this.tbxTray2);
			this.panelUserControl.Controls.Add(this.cmbTray1);
			this.panelUserControl.Controls.Add(this.tbxTray1);
			this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
			this.panelUserControl.Controls.Add(this.labelHeader);
			this.panelUserControl.Name = "panelUserControl";
			// 
			// cmbLeporello2
			// 
			resources.ApplyResources(this.cmbLeporello2, "cmbLeporello2");
			this.cmbLeporello2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLeporello2.FormattingEnabled = true;
			this.cmbLeporello2.Name = "cmbLeporello2";
			// 
			// cmbLeporello1
			// 
			resources.ApplyResources(this.cmbLeporello1, "cmbLeporello1");
			this.cmbLeporello1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLeporello1.FormattingEnabled = true;
			this.cmbLeporello1.Name = "cmbLeporello1";
			// 
			// tbxLeporello2
			// 
			resources.ApplyResources(this.tbxLeporello2, "tbxLeporello2");
			this.tbxLeporello2.CausesValidation = false;
			this.tbxLeporello2.Name = "tbxLeporello2";
			this.tbxLeporello2.ReadOnly = true;
			// 
			// tbxLeporello1
			// 
			resources.ApplyResources(this.tbxLeporello1, "tbxLeporello1");
			this.tbxLeporello1.CausesValidation = false;
			this.tbxLeporello1.Name = "tbxLeporello1";
			this.tbxLeporello1.ReadOnly = true;
			// 
			// buttonsRightflowLayoutPanel
			// 
			resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
			this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
			this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonCancel);
			this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonOK);
			this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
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
			// 
			// labelHeader
			// 
			resources.ApplyResources(this.labelHeader, "labelHeader");
			this.labelHeader.Name = "labelHeader";
			// 
			// DeviceTrayConfiguratorForm2
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelUserControl);
			this.Name = "DeviceTrayConfiguratorForm2";
			this.panelUserControl.ResumeLayout(false);
			this.panelUserControl.PerformLayout();
			this.buttonsRightflowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
