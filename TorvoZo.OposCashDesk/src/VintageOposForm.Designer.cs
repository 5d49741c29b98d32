namespace TorvoZo.OposCashDesk
{
	partial class VintageOposForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusStripStatusLabelText;
		private System.Windows.Forms.ToolStripStatusLabel statusStripStatusLabelClient;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarProduction;

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VintageOposForm));
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelServiceAccess = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStripStatusLabelText = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelTicketProduction = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBarProduction = new System.Windows.Forms.ToolStripProgressBar();
			this.statusStripStatusLabelClient = new System.Windows.Forms.ToolStripStatusLabel();
			this.miniToolStrip = new System.Windows.Forms.ToolStrip();
			this.panelMenu = new System.Windows.Forms.Panel();
			this.flowLayoutPanelMenu = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonHome = new TorvoZo.OposCashDesk.MenuButton();
			this.labelSeparator0 = new System.Windows.Forms.Label();
			this.buttonCancelation = new TorvoZo.OposCashDesk.MenuButton();
			this.menuButtonTransactionHistory = new TorvoZo.OposCashDesk.MenuButton();
			this.buttonContact = new TorvoZo.OposCashDesk.MenuButton();
			this.buttonPickUp = new TorvoZo.OposCashDesk.MenuButton();
			this.buttonReports = new TorvoZo.OposCashDesk.MenuButton();
			this.buttonConfiguration = new TorvoZo.OposCashDesk.MenuButton();
			this.label1 = new System.Windows.Forms.Label();
			this.ticketFunctionsPanel = new System.Windows.Forms.Panel();
			this.ticketFunctionsLabel = new System.Windows.Forms.Label();
			this.ticketFunctionsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.menuButtonDeleteImprintsBatch = new TorvoZo.OposCashDesk.MenuButton();
			this.menuButtonDeleteImprint = new TorvoZo.OposCashDesk.MenuButton();
			this.menuButtonEjectTicket = new TorvoZo.OposCashDesk.MenuButton();
			this.checkBoxPredeleteTicket = new TorvoZo.OposCashDesk.MenuCheckBox();
			this.checkBoxManualTicketFeed = new TorvoZo.OposCashDesk.MenuCheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.menuButtonPrintShoppingBasket = new TorvoZo.OposCashDesk.MenuButton();
			this.labelSeparator1 = new System.Windows.Forms.Label();
			this.menuButtonChangeClient = new TorvoZo.OposCashDesk.MenuButton();
			this.labelSeparatorChangeClient = new System.Windows.Forms.Label();
			this.flowLayoutPanelMenu2 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonExit = new TorvoZo.OposCashDesk.MenuButton();
			this.label3 = new System.Windows.Forms.Label();
			this.menuButtonSubMenuRight = new TorvoZo.OposCashDesk.MenuButton();
			this.label4 = new System.Windows.Forms.Label();
			this.labelShoppingBasket = new System.Windows.Forms.Label();
			this.labelSeparatorLine = new System.Windows.Forms.Label();
			this.productPanel = new TorvoZo.OposCashDesk.ProductPanel();
			this.panelMain = new System.Windows.Forms.Panel();
			this.panelBase = new System.Windows.Forms.Panel();
			this.panelMenuStripe = new System.Windows.Forms.Panel();
			this.panelOrderBase = new TorvoZo.OposCashDesk.VintageOpos.OrderBasePanel();
			this.orderPanel = new TorvoZo.OposCashDesk.OrderPanel();
			this.panelShoppingBasketBase = new TorvoZo.OposCashDesk.VintageOpos.ShoppingBasketBasePanel();
			this.shoppingBasketControl = new System.Windows.Forms.Integration.ElementHost();
			this.shoppingBasket = new TorvoZo.ShoppingBasketControl.ShoppingBasket();
			this.dataCarrierPanel = new TorvoZo.OposCashDesk.DataCarrierPanel();
			this.contextMenuStripRight = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip.SuspendLayout();
			this.panelMenu.SuspendLayout();
			this.flowLayoutPanelMenu.SuspendLayout();
			this.ticketFunctionsPanel.SuspendLayout();
			this.ticketFunctionsFlowLayoutPanel.SuspendLayout();
			this.flowLayoutPanelMenu2.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.panelBase.SuspendLayout();
			this.panelOrderBase.SuspendLayout();
			this.panelShoppingBasketBase.SuspendLayout();
			this.panelMenuStripe.SuspendLayout();
			this.contextMenuStripRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip
			// 
			this.statusStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(63)))), ((int)(((byte)(70)))));
			this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelServiceAccess,
            this.statusStripStatusLabelText,
            this.toolStripStatusLabelTicketProduction,
            this.toolStripProgressBarProduction,
            this.statusStripStatusLabelClient});
			resources.ApplyResources(this.statusStrip, "statusStrip");
			this.statusStrip.Name = "statusStrip";
			// 
			// toolStripStatusLabelServiceAccess
			// 
			resources.ApplyResources(this.toolStripStatusLabelServiceAccess, "toolStripStatusLabelServiceAccess");
			this.toolStripStatusLabelServiceAccess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(63)))), ((int)(((byte)(70)))));
			this.toolStripStatusLabelServiceAccess.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
			this.toolStripStatusLabelServiceAccess.Name = "toolStripStatusLabelServiceAccess";
			this.toolStripStatusLabelServiceAccess.Click += new System.EventHandler(this.ToolStripStatusLabelServiceAccess_Click);
			// 
			// statusStripStatusLabelText
			// 
			this.statusStripStatusLabelText.ForeColor = System.Drawing.Color.LightGray;
			this.statusStripStatusLabelText.Name = "statusStripStatusLabelText";
			resources.ApplyResources(this.statusStripStatusLabelText, "statusStripStatusLabelText");
			// 
			// toolStripStatusLabelTicketProduction
			// 
			this.toolStripStatusLabelTicketProduction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.toolStripStatusLabelTicketProduction.Margin = new System.Windows.Forms.Padding(12, 3, 0, 2);
			this.toolStripStatusLabelTicketProduction.Name = "toolStripStatusLabelTicketProduction";
			resources.ApplyResources(this.toolStripStatusLabelTicketProduction, "toolStripStatusLabelTicketProduction");
			// 
			// toolStripProgressBarProduction
			// 
			this.toolStripProgressBarProduction.ForeColor = System.Drawing.Color.Lime;
			this.toolStripProgressBarProduction.Name = "toolStripProgressBarProduction";
			resources.ApplyResources(this.toolStripProgressBarProduction, "toolStripProgressBarProduction");
			// 
			// statusStripStatusLabelClient
			// 
			this.statusStripStatusLabelClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(63)))), ((int)(((byte)(70)))));
			this.statusStripStatusLabelClient.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.statusStripStatusLabelClient.Margin = new System.Windows.Forms.Padding(0, 3, 5, 2);
			this.statusStripStatusLabelClient.Name = "statusStripStatusLabelClient";
			this.statusStripStatusLabelClient.Spring = true;
			resources.ApplyResources(this.statusStripStatusLabelClient, "statusStripStatusLabelClient");
			// 
			// miniToolStrip
			// 
			this.miniToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonDropDown;
			this.miniToolStrip.CanOverflow = false;
			resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
			this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.miniToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.miniToolStrip.Name = "miniToolStrip";
			// 
			// panelMenu
			// 
			resources.ApplyResources(this.panelMenu, "panelMenu");
			this.panelMenu.BackColor = System.Drawing.Color.FromArgb(79, 84, 87);
			this.panelMenu.Controls.Add(this.flowLayoutPanelMenu);
			this.panelMenu.Controls.Add(this.flowLayoutPanelMenu2);
			this.panelMenu.Name = "panelMenu";
			// 
			// flowLayoutPanelMenu
			// 
			this.flowLayoutPanelMenu.BackColor = System.Drawing.Color.FromArgb(79, 84, 87);
			this.flowLayoutPanelMenu.Controls.Add(this.buttonHome);
			this.flowLayoutPanelMenu.Controls.Add(this.labelSeparator0);
			this.flowLayoutPanelMenu.Controls.Add(this.buttonCancelation);
			this.flowLayoutPanelMenu.Controls.Add(this.menuButtonTransactionHistory);
			this.flowLayoutPanelMenu.Controls.Add(this.buttonContact);
			this.flowLayoutPanelMenu.Controls.Add(this.buttonPickUp);
			this.flowLayoutPanelMenu.Controls.Add(this.buttonReports);
			this.flowLayoutPanelMenu.Controls.Add(this.buttonConfiguration);
			this.flowLayoutPanelMenu.Controls.Add(this.label1);
			this.flowLayoutPanelMenu.Controls.Add(this.ticketFunctionsPanel);
			this.flowLayoutPanelMenu.Controls.Add(this.label2);
			this.flowLayoutPanelMenu.Controls.Add(this.menuButtonPrintShoppingBasket);
			this.flowLayoutPanelMenu.Controls.Add(this.labelSeparator1);
			this.flowLayoutPanelMenu.Controls.Add(this.menuButtonChangeClient);
			this.flowLayoutPanelMenu.Controls.Add(this.labelSeparatorChangeClient);
			resources.ApplyResources(this.flowLayoutPanelMenu, "flowLayoutPanelMenu");
			this.flowLayoutPanelMenu.Name = "flowLayoutPanelMenu";
			// 
			// buttonHome
			// 
			resources.ApplyResources(this.buttonHome, "buttonHome");
			this.buttonHome.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.buttonHome.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonHome.FlatAppearance.BorderSize = 0;
			this.buttonHome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.buttonHome.Image = global::TorvoZo.OposCashDesk.Properties.Resources.home;
			this.buttonHome.Name = "buttonHome";
			this.buttonHome.UseVisualStyleBackColor = false;
			this.buttonHome.Click += new System.EventHandler(this.ButtonHome_Click);
			// 
			// labelSeparator0
			// 
			this.labelSeparator0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			resources.ApplyResources(this.labelSeparator0, "labelSeparator0");
			this.labelSeparator0.Name = "labelSeparator0";
			// 
			// buttonCancelation
			// 
			resources.ApplyResources(this.buttonCancelation, "buttonCancelation");
			this.buttonCancelation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.buttonCancelation.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonCancelation.FlatAppearance.BorderSize = 0;
			this.buttonCancelation.ForeColor = System.Drawing.Color.White;
			this.buttonCancelation.Image = global::TorvoZo.OposCashDesk.Properties.Resources.read_ticket;
			this.buttonCancelation.Name = "buttonCancelation";
			this.buttonCancelation.UseVisualStyleBackColor = false;
			this.buttonCancelation.Click += new System.EventHandler(this.ButtonCancelation_Click);
			// 
			// menuButtonTransactionHistory
			// 
			resources.ApplyResources(this.menuButtonTransactionHistory, "menuButtonTransactionHistory");
			this.menuButtonTransactionHistory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.menuButtonTransactionHistory.Cursor = System.Windows.Forms.Cursors.Hand;
			this.menuButtonTransactionHistory.FlatAppearance.BorderSize = 0;
			this.menuButtonTransactionHistory.ForeColor = System.Drawing.Color.White;
			this.menuButtonTransactionHistory.Image = global::TorvoZo.OposCashDesk.Properties.Resources.transaction_history;
			this.menuButtonTransactionHistory.Name = "menuButtonTransactionHistory";
			this.menuButtonTransactionHistory.UseVisualStyleBackColor = false;
			this.menuButtonTransactionHistory.Click += new System.EventHandler(this.MenuButtonOrders_Click);
			// 
			// buttonContact
			// 
			resources.ApplyResources(this.buttonContact, "buttonContact");
			this.buttonContact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.buttonContact.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonContact.FlatAppearance.BorderSize = 0;
			this.buttonContact.ForeColor = System.Drawing.Color.White;
			this.buttonContact.Image = global::TorvoZo.OposCashDesk.Properties.Resources.contact;
			this.buttonContact.Name = "buttonContact";
			this.buttonContact.UseVisualStyleBackColor = true;
			this.buttonContact.Click += new System.EventHandler(this.ButtonContact_Click);
			// 
			// buttonPickUp
			// 
			resources.ApplyResources(this.buttonPickUp, "buttonPickUp");
			this.buttonPickUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.buttonPickUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonPickUp.FlatAppearance.BorderSize = 0;
			this.buttonPickUp.ForeColor = System.Drawing.Color.White;
			this.buttonPickUp.Image = global::TorvoZo.OposCashDesk.Properties.Resources.pickup;
			this.buttonPickUp.Name = "buttonPickUp";
			this.buttonPickUp.UseVisualStyleBackColor = false;
			this.buttonPickUp.Click += new System.EventHandler(this.ButtonPickUp_Click);
			// 
			// buttonReports
			// 
			resources.ApplyResources(this.buttonReports, "buttonReports");
			this.buttonReports.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.buttonReports.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonReports.FlatAppearance.BorderSize = 0;
			this.buttonReports.ForeColor = System.Drawing.Color.White;
			this.buttonReports.Image = global::TorvoZo.OposCashDesk.Properties.Resources.reports1;
			this.buttonReports.Name = "buttonReports";
			this.buttonReports.UseVisualStyleBackColor = true;
			this.buttonReports.Click += new System.EventHandler(this.ButtonReports_Click);
			// 
			// buttonConfiguration
			// 
			resources.ApplyResources(this.buttonConfiguration, "buttonConfiguration");
			this.buttonConfiguration.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.buttonConfiguration.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonConfiguration.FlatAppearance.BorderSize = 0;
			this.buttonConfiguration.ForeColor = System.Drawing.Color.White;
			this.buttonConfiguration.Image = global::TorvoZo.OposCashDesk.Properties.Resources.config;
			this.buttonConfiguration.Name = "buttonConfiguration";
			this.buttonConfiguration.UseVisualStyleBackColor = true;
			this.buttonConfiguration.Click += new System.EventHandler(this.ButtonConfiguration_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(108)))), ((int)(((byte)(112)))));
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ticketFunctionsPanel
			// 
			this.ticketFunctionsPanel.Controls.Add(this.ticketFunctionsLabel);
			this.ticketFunctionsPanel.Controls.Add(this.ticketFunctionsFlowLayoutPanel);
			resources.ApplyResources(this.ticketFunctionsPanel, "ticketFunctionsPanel");
			this.ticketFunctionsPanel.Name = "ticketFunctionsPanel";
			// 
			// ticketFunctionsLabel
			// 
			resources.ApplyResources(this.ticketFunctionsLabel, "ticketFunctionsLabel");
			this.ticketFunctionsLabel.ForeColor = System.Drawing.Color.White;
			this.ticketFunctionsLabel.Name = "ticketFunctionsLabel";
			// 
			// ticketFunctionsFlowLayoutPanel
			// 
			this.ticketFunctionsFlowLayoutPanel.Controls.Add(this.menuButtonDeleteImprintsBatch);
			this.ticketFunctionsFlowLayoutPanel.Controls.Add(this.menuButtonDeleteImprint);
			this.ticketFunctionsFlowLayoutPanel.Controls.Add(this.menuButtonEjectTicket);
			this.ticketFunctionsFlowLayoutPanel.Controls.Add(this.checkBoxPredeleteTicket);
			this.ticketFunctionsFlowLayoutPanel.Controls.Add(this.checkBoxManualTicketFeed);
			resources.ApplyResources(this.ticketFunctionsFlowLayoutPanel, "ticketFunctionsFlowLayoutPanel");
			this.ticketFunctionsFlowLayoutPanel.Name = "ticketFunctionsFlowLayoutPanel";
			// 
			// menuButtonDeleteImprintsBatch
			// 
			resources.ApplyResources(this.menuButtonDeleteImprintsBatch, "menuButtonDeleteImprintsBatch");
			this.menuButtonDeleteImprintsBatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.menuButtonDeleteImprintsBatch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.menuButtonDeleteImprintsBatch.FlatAppearance.BorderSize = 0;
			this.menuButtonDeleteImprintsBatch.ForeColor = System.Drawing.Color.White;
			this.menuButtonDeleteImprintsBatch.Image = global::TorvoZo.OposCashDesk.Properties.Resources.batch_ticket_recycle;
			this.menuButtonDeleteImprintsBatch.Name = "menuButtonDeleteImprintsBatch";
			this.menuButtonDeleteImprintsBatch.UseVisualStyleBackColor = true;
			this.menuButtonDeleteImprintsBatch.Click += new System.EventHandler(this.MenuButtonDeleteImprintsBatch_Click);
			// 
			// menuButtonDeleteImprint
			// 
			resources.ApplyResources(this.menuButtonDeleteImprint, "menuButtonDeleteImprint");
			this.menuButtonDeleteImprint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.menuButtonDeleteImprint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.menuButtonDeleteImprint.FlatAppearance.BorderSize = 0;
			this.menuButtonDeleteImprint.ForeColor = System.Drawing.Color.White;
			this.menuButtonDeleteImprint.Image = global::TorvoZo.OposCashDesk.Properties.Resources.ticket_recycle;
			this.menuButtonDeleteImprint.Name = "menuButtonDeleteImprint";
			this.menuButtonDeleteImprint.UseVisualStyleBackColor = true;
			this.menuButtonDeleteImprint.Click += new System.EventHandler(this.MenuButtonDeleteImprint_Click);
			// 
			// menuButtonEjectTicket
			// 
			resources.ApplyResources(this.menuButtonEjectTicket, "menuButtonEjectTicket");
			this.menuButtonEjectTicket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.menuButtonEjectTicket.Cursor = System.Windows.Forms.Cursors.Hand;
			this.menuButtonEjectTicket.FlatAppearance.BorderSize = 0;
			this.menuButtonEjectTicket.ForeColor = System.Drawing.Color.White;
			this.menuButtonEjectTicket.Image = global::TorvoZo.OposCashDesk.Properties.Resources.ticket_eject;
			this.menuButtonEjectTicket.Name = "menuButtonEjectTicket";
			this.menuButtonEjectTicket.UseVisualStyleBackColor = true;
			this.menuButtonEjectTicket.Click += new System.EventHandler(this.MenuButtonEjectTicket_Click);
			// 
			// checkBoxPredeleteTicket
			// 
			resources.ApplyResources(this.checkBoxPredeleteTicket, "checkBoxPredeleteTicket");
			this.checkBoxPredeleteTicket.FlatAppearance.BorderSize = 0;
			this.checkBoxPredeleteTicket.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.checkBoxPredeleteTicket.ForeColor = System.Drawing.Color.White;
			this.checkBoxPredeleteTicket.Image = global::TorvoZo.OposCashDesk.Properties.Resources.ticket_predelete_white;
			this.checkBoxPredeleteTicket.Name = "checkBoxPredeleteTicket";
			this.checkBoxPredeleteTicket.UseVisualStyleBackColor = true;
			this.checkBoxPredeleteTicket.CheckedChanged += new System.EventHandler(this.CheckBoxPredeleteTicket_CheckedChanged);
			// 
			// checkBoxManualTicketFeed
			// 
			resources.ApplyResources(this.checkBoxManualTicketFeed, "checkBoxManualTicketFeed");
			this.checkBoxManualTicketFeed.FlatAppearance.BorderSize = 0;
			this.checkBoxManualTicketFeed.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.checkBoxManualTicketFeed.ForeColor = System.Drawing.Color.White;
			this.checkBoxManualTicketFeed.Image = global::TorvoZo.OposCashDesk.Properties.Resources.manualfeed_white;
			this.checkBoxManualTicketFeed.Name = "checkBoxManualTicketFeed";
			this.checkBoxManualTicketFeed.UseVisualStyleBackColor = true;
			this.checkBoxManualTicketFeed.CheckedChanged += new System.EventHandler(this.CheckBoxManualTicketFeed_CheckedChanged);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(108)))), ((int)(((byte)(112)))));
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// menuButtonPrintShoppingBasket
			// 
			resources.ApplyResources(this.menuButtonPrintShoppingBasket, "menuButtonPrintShoppingBasket");
			this.menuButtonPrintShoppingBasket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.menuButtonPrintShoppingBasket.Cursor = System.Windows.Forms.Cursors.Hand;
			this.menuButtonPrintShoppingBasket.FlatAppearance.BorderSize = 0;
			this.menuButtonPrintShoppingBasket.ForeColor = System.Drawing.Color.White;
			this.menuButtonPrintShoppingBasket.Image = global::TorvoZo.OposCashDesk.Properties.Resources.print;
			this.menuButtonPrintShoppingBasket.Name = "menuButtonPrintShoppingBasket";
			this.menuButtonPrintShoppingBasket.UseVisualStyleBackColor = true;
			this.menuButtonPrintShoppingBasket.Click += new System.EventHandler(this.MenuButtonPrintShoppingBasket_Click);
			// 
			// labelSeparator1
			// 
			this.labelSeparator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(108)))), ((int)(((byte)(112)))));
			resources.ApplyResources(this.labelSeparator1, "labelSeparator1");
			this.labelSeparator1.Name = "labelSeparator1";
			// 
			// menuButtonChangeClient
			// 
			resources.ApplyResources(this.menuButtonChangeClient, "menuButtonChangeClient");
			this.menuButtonChangeClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.menuButtonChangeClient.Cursor = System.Windows.Forms.Cursors.Hand;
			this.menuButtonChangeClient.FlatAppearance.BorderSize = 0;
			this.menuButtonChangeClient.ForeColor = System.Drawing.Color.White;
			this.menuButtonChangeClient.Image = global::TorvoZo.OposCashDesk.Properties.Resources.change_client;
			this.menuButtonChangeClient.Name = "menuButtonChangeClient";
			this.menuButtonChangeClient.UseVisualStyleBackColor = true;
			this.menuButtonChangeClient.Click += new System.EventHandler(this.MenuButtonChangeClient_Click);
			// 
			// labelSeparatorChangeClient
			// 
			this.labelSeparatorChangeClient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(108)))), ((int)(((byte)(112)))));
			resources.ApplyResources(this.labelSeparatorChangeClient, "labelSeparatorChangeClient");
			this.labelSeparatorChangeClient.Name = "labelSeparatorChangeClient";
			// 
			// flowLayoutPanelMenu2
			// 
			this.flowLayoutPanelMenu2.Controls.Add(this.buttonExit);
			this.flowLayoutPanelMenu2.Controls.Add(this.label3);
			this.flowLayoutPanelMenu2.Controls.Add(this.menuButtonSubMenuRight);
			this.flowLayoutPanelMenu2.Controls.Add(this.label4);
			this.flowLayoutPanelMenu2.Controls.Add(this.labelShoppingBasket);
			resources.ApplyResources(this.flowLayoutPanelMenu2, "flowLayoutPanelMenu2");
			this.flowLayoutPanelMenu2.Name = "flowLayoutPanelMenu2";
			// 
			// buttonExit
			// 
			resources.ApplyResources(this.buttonExit, "buttonExit");
			this.buttonExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.buttonExit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonExit.FlatAppearance.BorderSize = 0;
			this.buttonExit.ForeColor = System.Drawing.Color.White;
			this.buttonExit.Image = global::TorvoZo.OposCashDesk.Properties.Resources.exit;
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.UseVisualStyleBackColor = false;
			this.buttonExit.Click += new System.EventHandler(this.ButtonExit_Click);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(108)))), ((int)(((byte)(112)))));
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// menuButtonSubMenuRight
			// 
			resources.ApplyResources(this.menuButtonSubMenuRight, "menuButtonSubMenuRight");
			this.menuButtonSubMenuRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.menuButtonSubMenuRight.Cursor = System.Windows.Forms.Cursors.Hand;
			this.menuButtonSubMenuRight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.menuButtonSubMenuRight.FlatAppearance.BorderSize = 0;
			this.menuButtonSubMenuRight.ForeColor = System.Drawing.Color.White;
			this.menuButtonSubMenuRight.Image = global::TorvoZo.OposCashDesk.Properties.Resources.menu;
			this.menuButtonSubMenuRight.Name = "menuButtonSubMenuRight";
			this.menuButtonSubMenuRight.UseVisualStyleBackColor = true;
			this.menuButtonSubMenuRight.Click += new System.EventHandler(this.MenuButtonSubMenuRight_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(108)))), ((int)(((byte)(112)))));
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelShoppingBasket
			// 
			resources.ApplyResources(this.labelShoppingBasket, "labelShoppingBasket");
			this.labelShoppingBasket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(84)))), ((int)(((byte)(87)))));
			this.labelShoppingBasket.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelShoppingBasket.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labelShoppingBasket.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.labelShoppingBasket.Image = global::TorvoZo.OposCashDesk.Properties.Resources.basket;
			this.labelShoppingBasket.Name = "labelShoppingBasket";
			// 
			// labelSeparatorLine
			// 
			this.labelSeparatorLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			resources.ApplyResources(this.labelSeparatorLine, "labelSeparatorLine");
			this.labelSeparatorLine.Name = "labelSeparatorLine";
			// 
			// productPanel
			// 
			resources.ApplyResources(this.productPanel, "productPanel");
			this.productPanel.BackColor = System.Drawing.SystemColors.Control;
			this.productPanel.Name = "productPanel";
			// 
			// panelMain
			// 
			this.panelMain.Controls.Add(this.panelBase);
			this.panelMain.Controls.Add(this.productPanel);
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			// 
			// panelBase
			// 
			this.panelBase.Controls.Add(this.panelOrderBase);
			this.panelBase.Controls.Add(this.dataCarrierPanel);
			resources.ApplyResources(this.panelBase, "panelBase");
			this.panelBase.Name = "panelBase";
			// 
			// panelMenuStripe
			// 
			this.panelMenuStripe.Controls.Add(this.labelSeparatorLine);
			this.panelMenuStripe.Controls.Add(this.panelMenu);
			resources.ApplyResources(this.panelMenuStripe, "panelMenuStripe");
			this.panelMenuStripe.Name = "panelMenuStripe";
			// 
			// panelOrderBase
			// 
			this.panelOrderBase.Controls.Add(this.orderPanel);
			this.panelOrderBase.Controls.Add(this.panelShoppingBasketBase);
			resources.ApplyResources(this.panelOrderBase, "panelOrderBase");
			this.panelOrderBase.Name = "panelOrderBase";
			// 
			// orderPanel
			// 
			resources.ApplyResources(this.orderPanel, "orderPanel");
			this.orderPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.orderPanel.Name = "orderPanel";
			// 
			// panelShoppingBasketBase
			// 
			this.panelShoppingBasketBase.BackColor = System.Drawing.Color.Gold;
			this.panelShoppingBasketBase.Controls.Add(this.shoppingBasketControl);
			resources.ApplyResources(this.panelShoppingBasketBase, "panelShoppingBasketBase");
			this.panelShoppingBasketBase.Name = "panelShoppingBasketBase";
			// 
			// shoppingBasketControl
			// 
			this.shoppingBasketControl.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.shoppingBasketControl, "shoppingBasketControl");
			this.shoppingBasketControl.Name = "shoppingBasketControl";
			this.shoppingBasketControl.Child = this.shoppingBasket;
			// 
			// dataCarrierPanel
			// 
			resources.ApplyResources(this.dataCarrierPanel, "dataCarrierPanel");
			this.dataCarrierPanel.Name = "dataCarrierPanel";
			// 
			// contextMenuStripRight
			// 
			this.contextMenuStripRight.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStripRight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.toolStripSeparator5,
            this.checkForUpdatesToolStripMenuItem});
			this.contextMenuStripRight.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStripRight, "contextMenuStripRight");
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.CheckForUpdatesToolStripMenuItem_Click);
			// 
			// VintageOposForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.panelMenuStripe);
			this.Name = "VintageOposForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VintageOposForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VintageOposForm_FormClosed);
			this.Load += new System.EventHandler(this.VintageOposForm_Load);
			this.Shown += new System.EventHandler(this.VintageOposForm_Shown);
			this.Resize += new System.EventHandler(this.VintageOposForm_Resize);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.panelMenu.ResumeLayout(false);
			this.flowLayoutPanelMenu.ResumeLayout(false);
			this.flowLayoutPanelMenu.PerformLayout();
			this.ticketFunctionsPanel.ResumeLayout(false);
			this.ticketFunctionsFlowLayoutPanel.ResumeLayout(false);
			this.flowLayoutPanelMenu2.ResumeLayout(false);
			this.flowLayoutPanelMenu2.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.panelBase.ResumeLayout(false);
			this.panelOrderBase.ResumeLayout(false);
			this.panelShoppingBasketBase.ResumeLayout(false);
			this.panelMenuStripe.ResumeLayout(false);
			this.panelMenuStripe.PerformLayout();
			this.contextMenuStripRight.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelServiceAccess;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTicketProduction;
		private System.Windows.Forms.ToolStrip miniToolStrip;
		private ProductPanel productPanel;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panelMenuStripe;
		private System.Windows.Forms.Panel panelBase;
		private OrderPanel orderPanel;
		private DataCarrierPanel dataCarrierPanel;
		private System.Windows.Forms.Panel panelMenu;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMenu;
		private MenuButton buttonHome;
		private System.Windows.Forms.Label labelSeparator0;
		private MenuButton buttonCancelation;
		private MenuButton menuButtonTransactionHistory;
		private MenuButton buttonContact;
		private MenuButton buttonPickUp;
		private MenuButton buttonReports;
		private MenuButton buttonConfiguration;
		private MenuButton buttonExit;
		private System.Windows.Forms.Label labelSeparator1;
		private System.Windows.Forms.Label labelSeparatorChangeClient;
		private System.Windows.Forms.Label labelSeparatorLine;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripRight;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMenu2;
		private MenuButton menuButtonSubMenuRight;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.Label label1;
		private MenuButton menuButtonPrintShoppingBasket;
		private MenuButton menuButtonDeleteImprintsBatch;
		private MenuButton menuButtonDeleteImprint;
		private MenuButton menuButtonEjectTicket;
		private MenuCheckBox checkBoxPredeleteTicket;
		private MenuCheckBox checkBoxManualTicketFeed;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel ticketFunctionsPanel;
		private System.Windows.Forms.Label ticketFunctionsLabel;
		private System.Windows.Forms.FlowLayoutPanel ticketFunctionsFlowLayoutPanel;
		private MenuButton menuButtonChangeClient;
		private System.Windows.Forms.Label label3;
		private TorvoZo.OposCashDesk.VintageOpos.OrderBasePanel panelOrderBase;
		private TorvoZo.OposCashDesk.VintageOpos.ShoppingBasketBasePanel panelShoppingBasketBase;
		private System.Windows.Forms.Integration.ElementHost shoppingBasketControl;
		private TorvoZo.ShoppingBasketControl.ShoppingBasket shoppingBasket;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelShoppingBasket;
	}
}
