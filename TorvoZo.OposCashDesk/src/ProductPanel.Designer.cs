namespace TorvoZo.OposCashDesk
{
    partial class ProductPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panelTickets;
        private System.Windows.Forms.Label labelTicketTypes;
        private System.Windows.Forms.TabControl tabControlProducts;
        private System.Windows.Forms.TabPage tabPageTickets;
        private System.Windows.Forms.TabPage tabPagePackages;
        private System.Windows.Forms.Panel panelPackages;
        private System.Windows.Forms.TabPage tabPageProducts;
        private System.Windows.Forms.Panel panelProducts;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Label labelContractor;
        private System.Windows.Forms.Label labelPool;
        private System.Windows.Forms.ComboBox comboBoxCatalog;
        private System.Windows.Forms.ComboBox comboBoxPool;
        private System.Windows.Forms.Label labelSeparatorLineGold;
        private System.Windows.Forms.Label labelSeparatorLineGray;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductPanel));
            this.panelTickets = new System.Windows.Forms.Panel();
            this.labelTicketTypes = new System.Windows.Forms.Label();
            this.tabControlProducts = new System.Windows.Forms.TabControl();
            this.tabPageTickets = new System.Windows.Forms.TabPage();
            this.tabPagePackages = new System.Windows.Forms.TabPage();
            this.panelPackages = new System.Windows.Forms.Panel();
            this.tabPageProducts = new System.Windows.Forms.TabPage();
            this.panelProducts = new System.Windows.Forms.Panel();
            this.panelContent = new System.Windows.Forms.Panel();
            this.labelSeparatorLineGray = new System.Windows.Forms.Label();
            this.labelSeparatorLineGold = new System.Windows.Forms.Label();
            this.labelContractor = new System.Windows.Forms.Label();
            this.labelPool = new System.Windows.Forms.Label();
            this.comboBoxCatalog = new System.Windows.Forms.ComboBox();
            this.comboBoxPool = new System.Windows.Forms.ComboBox();
            this.tabControlProducts.SuspendLayout();
            this.tabPageTickets.SuspendLayout();
            this.tabPagePackages.SuspendLayout();
            this.tabPageProducts.SuspendLayout();
            this.panelContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTickets
            // 
            resources.ApplyResources(this.panelTickets, "panelTickets");
            this.panelTickets.BackColor = System.Drawing.Color.White;
            this.panelTickets.Name = "panelTickets";
            this.panelTickets.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panelTickets_Scroll);
            this.panelTickets.Resize += new System.EventHandler(this.panelTickets_Resize);
            // 
            // labelTicketTypes
            // 
            resources.ApplyResources(this.labelTicketTypes, "labelTicketTypes");
            this.labelTicketTypes.BackColor = System.Drawing.Color.FromArgb(113, 120, 125);
            this.labelTicketTypes.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelTicketTypes.Name = "labelTicketTypes";
            // 
            // tabControlProducts
            // 
            resources.ApplyResources(this.tabControlProducts, "tabControlProducts");
            this.tabControlProducts.Controls.Add(this.tabPageTickets);
            this.tabControlProducts.Controls.Add(this.tabPagePackages);
            this.tabControlProducts.Controls.Add(this.tabPageProducts);
            this.tabControlProducts.Name = "tabControlProducts";
            this.tabControlProducts.SelectedIndex = 0;
            // 
            // tabPageTickets
            // 
            this.tabPageTickets.Controls.Add(this.panelTickets);
            resources.ApplyResources(this.tabPageTickets, "tabPageTickets");
            this.tabPageTickets.Name = "tabPageTickets";
            this.tabPageTickets.UseVisualStyleBackColor = true;
            // 
            // tabPagePackages
            // 
            this.tabPagePackages.Controls.Add(this.panelPackages);
            resources.ApplyResources(this.tabPagePackages, "tabPagePackages");
            this.tabPagePackages.Name = "tabPagePackages";
            this.tabPagePackages.UseVisualStyleBackColor = true;
            // 
            // panelPackages
            // 
            resources.ApplyResources(this.panelPackages, "panelPackages");
            this.panelPackages.BackColor = System.Drawing.Color.White;
            this.panelPackages.Name = "panelPackages";
            // 
            // tabPageProducts
            // 
            this.tabPageProducts.Controls.Add(this.panelProducts);
            resources.ApplyResources(this.tabPageProducts, "tabPageProducts");
            this.tabPageProducts.Name = "tabPageProducts";
            this.tabPageProducts.UseVisualStyleBackColor = true;
            // 
            // panelProducts
            // 
            resources.ApplyResources(this.panelProducts, "panelProducts");
            this.panelProducts.BackColor = System.Drawing.Color.White;
            this.panelProducts.Name = "panelProducts";
            // 
            // panelContent
            // 
            this.panelContent.BackColor = System.Drawing.Color.White;
            this.panelContent.Controls.Add(this.labelSeparatorLineGray);
            this.panelContent.Controls.Add(this.labelSeparatorLineGold);
            this.panelContent.Controls.Add(this.labelContractor);
            this.panelContent.Controls.Add(this.labelPool);
            this.panelContent.Controls.Add(this.comboBoxCatalog);
            this.panelContent.Controls.Add(this.tabControlProducts);
            this.panelContent.Controls.Add(this.comboBoxPool);
            this.panelContent.Controls.Add(this.labelTicketTypes);
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.Name = "panelContent";
            // 
            // labelSeparatorLineGray
            // 
            resources.ApplyResources(this.labelSeparatorLineGray, "labelSeparatorLineGray");
            this.labelSeparatorLineGray.BackColor = System.Drawing.Color.FromArgb(79, 84, 87);
            this.labelSeparatorLineGray.Name = "labelSeparatorLineGray";
            // 
            // labelSeparatorLineGold
            // 
            resources.ApplyResources(this.labelSeparatorLineGold, "labelSeparatorLineGold");
            this.labelSeparatorLineGold.BackColor = System.Drawing.Color.FromArgb(255, 214, 49);
            this.labelSeparatorLineGold.Name = "labelSeparatorLineGold";
            // 
            // labelContractor
            // 
            resources.ApplyResources(this.labelContractor, "labelContractor");
            this.labelContractor.BackColor = System.Drawing.Color.FromArgb(113, 120, 125);
            this.labelContractor.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelContractor.Name = "labelContractor";
            // 
            // labelPool
            // 
            resources.ApplyResources(this.labelPool, "labelPool");
            this.labelPool.BackColor = System.Drawing.Color.FromArgb(113, 120, 125);
            this.labelPool.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.labelPool.Name = "labelPool";
            // 
            // comboBoxCatalog
            // 
            resources.ApplyResources(this.comboBoxCatalog, "comboBoxCatalog");
            this.comboBoxCatalog.BackColor = System.Drawing.Color.White;
            this.comboBoxCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCatalog.FormattingEnabled = true;
            this.comboBoxCatalog.Name = "comboBoxCatalog";
            this.comboBoxCatalog.SelectedIndexChanged += new System.EventHandler(this.comboBoxCatalog_SelectedIndexChanged);
            // 
            // comboBoxPool
            // 
            resources.ApplyResources(this.comboBoxPool, "comboBoxPool");
            this.comboBoxPool.BackColor = System.Drawing.Color.White;
            this.comboBoxPool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPool.FormattingEnabled = true;
            this.comboBoxPool.Name = "comboBoxPool";
            this.comboBoxPool.SelectedIndexChanged += new System.EventHandler(this.comboBoxPool_SelectedIndexChanged);
            // 
            // ProductPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelContent);
            this.Name = "ProductPanel";
            this.tabControlProducts.ResumeLayout(false);
            this.tabPageTickets.ResumeLayout(false);
            this.tabPagePackages.ResumeLayout(false);
            this.tabPageProducts.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
