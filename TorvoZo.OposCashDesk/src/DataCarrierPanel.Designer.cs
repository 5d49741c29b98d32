namespace TorvoZo.OposCashDesk
{
	partial class DataCarrierPanel
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.FlowLayoutPanel panelDataCarrier;

		private System.Windows.Forms.Label labelHeader;

		private ApplicationBase.SdStyleGuideControls.SdButton buttonBack;
		private System.Windows.Forms.Label labelDataCarrier;
		private System.Windows.Forms.Label labelDataCarrierSerialnumber;
		private ApplicationBase.SdStyleGuideControls.SdButton buttonEjectDatacarrier;
		private System.Windows.Forms.Label labelProductText;
		private System.Windows.Forms.Label labelLayer;
		private System.Windows.Forms.Label labelValidToText;
		private System.Windows.Forms.Label labelValidTo;
		private System.Windows.Forms.Label labelPriceText;
		private System.Windows.Forms.Label labelPrice;
		private System.Windows.Forms.Label labelValidText;
		private System.Windows.Forms.LinkLabel labelPermissionSerialnumberText;
		private System.Windows.Forms.Label labelPermissionSerialnumber;
		private System.Windows.Forms.Label labelValidInPoolText;
		private System.Windows.Forms.Label labelValidInPool;
		private System.Windows.Forms.Label labelContractorText;
		private System.Windows.Forms.Label labelContractor;
		private System.Windows.Forms.Label labelPointOfSaleText;
		private System.Windows.Forms.Label labelPointOfSale;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonNextPermission;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonPreviousPermission;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
		private System.Windows.Forms.Label labelAdditionalProduct;
		private System.Windows.Forms.Label labelAdditionalProductPrice;
		private System.Windows.Forms.Label labelAdditionalProductName;
		private System.Windows.Forms.Panel panelContent;
		private System.Windows.Forms.Label labelOrderDateText;
		private System.Windows.Forms.Label labelOrderDate;
		private System.Windows.Forms.Label labelNote;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancelationReceipt;
		private System.Windows.Forms.LinkLabel labelOrderNumberText;
		private System.Windows.Forms.Label labelOrderNumber;
		private System.Windows.Forms.Label labelMoneyBackText;
		private System.Windows.Forms.Label labelMoneyBack;
		private System.Windows.Forms.FlowLayoutPanel buttonsFlowLayoutPanel;
		private System.Windows.Forms.Label labelButtonSeperator1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonGreenPassCheck;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panelPermissionTitle;
		private System.Windows.Forms.Label labelBookingId;
		private System.Windows.Forms.Label labelBookingIdText;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCarrierPanel));
			this.panelDataCarrier = new System.Windows.Forms.FlowLayoutPanel();
			this.labelDataCarrier = new System.Windows.Forms.Label();
			this.labelDataCarrierSerialnumber = new System.Windows.Forms.Label();
			this.panelPermissionTitle = new System.Windows.Forms.Panel();
			this.buttonNextPermission = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.buttonPreviousPermission = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.labelLayer = new System.Windows.Forms.Label();
			this.labelProductText = new System.Windows.Forms.Label();
			this.labelValidTo = new System.Windows.Forms.Label();
			this.labelValidToText = new System.Windows.Forms.Label();
			this.labelOrderDate = new System.Windows.Forms.Label();
			this.labelOrderDateText = new System.Windows.Forms.Label();
			this.labelOrderNumber = new System.Windows.Forms.Label();
			this.labelOrderNumberText = new System.Windows.Forms.LinkLabel();
			this.labelPointOfSale = new System.Windows.Forms.Label();
			this.labelPointOfSaleText = new System.Windows.Forms.Label();
			this.labelContractor = new System.Windows.Forms.Label();
			this.labelContractorText = new System.Windows.Forms.Label();
			this.labelValidInPool = new System.Windows.Forms.Label();
			this.labelValidInPoolText = new System.Windows.Forms.Label();
			this.labelPermissionSerialnumber = new System.Windows.Forms.Label();
			this.labelPermissionSerialnumberText = new System.Windows.Forms.LinkLabel();
			this.labelPrice = new System.Windows.Forms.Label();
			this.labelPriceText = new System.Windows.Forms.Label();
			this.labelMoneyBack = new System.Windows.Forms.Label();
			this.labelMoneyBackText = new System.Windows.Forms.Label();
			this.labelBookingId = new System.Windows.Forms.Label();
			this.labelBookingIdText = new System.Windows.Forms.Label();
			this.labelValidText = new System.Windows.Forms.Label();
			this.labelNote = new System.Windows.Forms.Label();
			this.labelAdditionalProduct = new System.Windows.Forms.Label();
			this.labelAdditionalProductName = new System.Windows.Forms.Label();
			this.labelAdditionalProductPrice = new System.Windows.Forms.Label();
			this.labelHeader = new System.Windows.Forms.Label();
			this.panelContent = new System.Windows.Forms.Panel();
			this.buttonsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.labelButtonSeperator1 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonEjectDatacarrier = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonCancel = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonCancelationReceipt = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonGreenPassCheck = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonBack = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
			this.panelDataCarrier.SuspendLayout();
			this.panelPermissionTitle.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.buttonsFlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDataCarrier
			// 
			resources.ApplyResources(this.panelDataCarrier, "panelDataCarrier");
			this.panelDataCarrier.Controls.Add(this.labelDataCarrier);
			this.panelDataCarrier.Controls.Add(this.labelDataCarrierSerialnumber);
			this.panelDataCarrier.Controls.Add(this.panelPermissionTitle);
			this.panelDataCarrier.Controls.Add(this.labelProductText);
			this.panelDataCarrier.Controls.Add(this.labelValidTo);
			this.panelDataCarrier.Controls.Add(this.labelValidToText);
			this.panelDataCarrier.Controls.Add(this.labelOrderDate);
			this.panelDataCarrier.Controls.Add(this.labelOrderDateText);
			this.panelDataCarrier.Controls.Add(this.labelOrderNumber);
			this.panelDataCarrier.Controls.Add(this.labelOrderNumberText);
			this.panelDataCarrier.Controls.Add(this.labelPointOfSale);
			this.panelDataCarrier.Controls.Add(this.labelPointOfSaleText);
			this.panelDataCarrier.Controls.Add(this.labelContractor);
			this.panelDataCarrier.Controls.Add(this.labelContractorText);
			this.panelDataCarrier.Controls.Add(this.labelValidInPool);
			this.panelDataCarrier.Controls.Add(this.labelValidInPoolText);
			this.panelDataCarrier.Controls.Add(this.labelPermissionSerialnumber);
			this.panelDataCarrier.Controls.Add(this.labelPermissionSerialnumberText);
			this.panelDataCarrier.Controls.Add(this.labelPrice);
			this.panelDataCarrier.Controls.Add(this.labelPriceText);
			this.panelDataCarrier.Controls.Add(this.labelMoneyBack);
			this.panelDataCarrier.Controls.Add(this.labelMoneyBackText);
			this.panelDataCarrier.Controls.Add(this.labelBookingId);
			this.panelDataCarrier.Controls.Add(this.labelBookingIdText);
			this.panelDataCarrier.Controls.Add(this.labelValidText);
			this.panelDataCarrier.Controls.Add(this.labelNote);
			this.panelDataCarrier.Controls.Add(this.labelAdditionalProduct);
			this.panelDataCarrier.Controls.Add(this.labelAdditionalProductName);
			this.panelDataCarrier.Controls.Add(this.labelAdditionalProductPrice);
			this.panelDataCarrier.Name = "panelDataCarrier";
			// 
			// labelDataCarrier
			// 
			this.labelDataCarrier.BackColor = System.Drawing.Color.Gray;
			resources.ApplyResources(this.labelDataCarrier, "labelDataCarrier");
			this.labelDataCarrier.ForeColor = System.Drawing.SystemColors.Window;
			this.labelDataCarrier.Name = "labelDataCarrier";
			//
			// labelDataCarrierSerialnumber
			//
			this.labelDataCarrierSerialnumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.panelDataCarrier.SetFlowBreak(this.labelDataCarrierSerialnumber, true);
			resources.ApplyResources(this.labelDataCarrierSerialnumber, "labelDataCarrierSerialnumber");
			this.labelDataCarrierSerialnumber.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelDataCarrierSerialnumber.Name = "labelDataCarrierSerialnumber";
			// 
			// panelPermissionTitle
			// 
			this.panelPermissionTitle.BackColor = System.Drawing.SystemColors.Control;
			this.panelPermissionTitle.Controls.Add(this.buttonNextPermission);
			this.panelPermissionTitle.Controls.Add(this.buttonPreviousPermission);
			this.panelPermissionTitle.Controls.Add(this.labelLayer);
			this.panelDataCarrier.SetFlowBreak(this.panelPermissionTitle, true);
			resources.ApplyResources(this.panelPermissionTitle, "panelPermissionTitle");
			this.panelPermissionTitle.Name = "panelPermissionTitle";
			// 
			// buttonNextPermission
			// 
			this.buttonNextPermission.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
			resources.ApplyResources(this.buttonNextPermission, "buttonNextPermission");
			this.buttonNextPermission.ForeColor = System.Drawing.Color.White;
			this.buttonNextPermission.Name = "buttonNextPermission";
			this.buttonNextPermission.UseVisualStyleBackColor = false;
			this.buttonNextPermission.Click += new System.EventHandler(this.buttonNextPermission_Click);
			// 
			// buttonPreviousPermission
			// 
			this.buttonPreviousPermission.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
			resources.ApplyResources(this.buttonPreviousPermission, "buttonPreviousPermission");
			this.buttonPreviousPermission.ForeColor = System.Drawing.Color.White;
			this.buttonPreviousPermission.Name = "buttonPreviousPermission";
			this.buttonPreviousPermission.UseVisualStyleBackColor = false;
			this.buttonPreviousPermission.Click += new System.EventHandler(this.buttonPreviousPermission_Click);
			// 
			// labelLayer
			// 
			this.labelLayer.BackColor = System.Drawing.Color.Gray;
			resources.ApplyResources(this.labelLayer, "labelLayer");
			this.labelLayer.ForeColor = System.Drawing.SystemColors.Window;
			this.labelLayer.Name = "labelLayer";
			// 
			// labelProductText
			// 
			this.labelProductText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.panelDataCarrier.SetFlowBreak(this.labelProductText, true);
			resources.ApplyResources(this.labelProductText, "labelProductText");
			this.labelProductText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelProductText.Name = "labelProductText";
			// 
			// labelValidTo
			// 
			this.labelValidTo.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelValidTo, "labelValidTo");
			this.labelValidTo.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelValidTo.Name = "labelValidTo";
			// 
			// labelValidToText
			// 
			this.labelValidToText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelValidToText, true);
			resources.ApplyResources(this.labelValidToText, "labelValidToText");
			this.labelValidToText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelValidToText.Name = "labelValidToText";
			// 
			// labelOrderDate
			// 
			this.labelOrderDate.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelOrderDate, "labelOrderDate");
			this.labelOrderDate.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelOrderDate.Name = "labelOrderDate";
			// 
			// labelOrderDateText
			// 
			this.labelOrderDateText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelOrderDateText, true);
			resources.ApplyResources(this.labelOrderDateText, "labelOrderDateText");
			this.labelOrderDateText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelOrderDateText.Name = "labelOrderDateText";
			// 
			// labelOrderNumber
			// 
			this.labelOrderNumber.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelOrderNumber, "labelOrderNumber");
			this.labelOrderNumber.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelOrderNumber.Name = "labelOrderNumber";
			// 
			// labelOrderNumberText
			// 
			this.labelOrderNumberText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelOrderNumberText, true);
			resources.ApplyResources(this.labelOrderNumberText, "labelOrderNumberText");
			this.labelOrderNumberText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelOrderNumberText.Name = "labelOrderNumberText";
			this.labelOrderNumberText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelOrderNumberText_LinkClicked);
			// 
			// labelPointOfSale
			// 
			this.labelPointOfSale.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelPointOfSale, "labelPointOfSale");
			this.labelPointOfSale.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelPointOfSale.Name = "labelPointOfSale";
			// 
			// labelPointOfSaleText
			// 
			this.labelPointOfSaleText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelPointOfSaleText, true);
			resources.ApplyResources(this.labelPointOfSaleText, "labelPointOfSaleText");
			this.labelPointOfSaleText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelPointOfSaleText.Name = "labelPointOfSaleText";
			// 
			// labelContractor
			// 
			this.labelContractor.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelContractor, "labelContractor");
			this.labelContractor.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelContractor.Name = "labelContractor";
			// 
			// labelContractorText
			// 
			this.labelContractorText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelContractorText, true);
			resources.ApplyResources(this.labelContractorText, "labelContractorText");
			this.labelContractorText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelContractorText.Name = "labelContractorText";
			// 
			// labelValidInPool
			// 
			this.labelValidInPool.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelValidInPool, "labelValidInPool");
			this.labelValidInPool.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelValidInPool.Name = "labelValidInPool";
			// 
			// labelValidInPoolText
			// 
			this.labelValidInPoolText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelValidInPoolText, true);
			resources.ApplyResources(this.labelValidInPoolText, "labelValidInPoolText");
			this.labelValidInPoolText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelValidInPoolText.Name = "labelValidInPoolText";
			// 
			// labelPermissionSerialnumber
			// 
			this.labelPermissionSerialnumber.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelPermissionSerialnumber, "labelPermissionSerialnumber");
			this.labelPermissionSerialnumber.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelPermissionSerialnumber.Name = "labelPermissionSerialnumber";
			// 
			// labelPermissionSerialnumberText
			// 
			this.labelPermissionSerialnumberText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelPermissionSerialnumberText, true);
			resources.ApplyResources(this.labelPermissionSerialnumberText, "labelPermissionSerialnumberText");
			this.labelPermissionSerialnumberText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelPermissionSerialnumberText.Name = "labelPermissionSerialnumberText";
			this.labelPermissionSerialnumberText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelPermissionSerialnumberText_LinkClicked);
			// 
			// labelPrice
			// 
			this.labelPrice.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelPrice, "labelPrice");
			this.labelPrice.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelPrice.Name = "labelPrice";
			// 
			// labelPriceText
			// 
			this.labelPriceText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelPriceText, true);
			resources.ApplyResources(this.labelPriceText, "labelPriceText");
			this.labelPriceText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelPriceText.Name = "labelPriceText";
			// 
			// labelMoneyBack
			// 
			this.labelMoneyBack.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelMoneyBack, "labelMoneyBack");
			this.labelMoneyBack.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelMoneyBack.Name = "labelMoneyBack";
			// 
			// labelMoneyBackText
			// 
			this.labelMoneyBackText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelMoneyBackText, true);
			resources.ApplyResources(this.labelMoneyBackText, "labelMoneyBackText");
			this.labelMoneyBackText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelMoneyBackText.Name = "labelMoneyBackText";
			// 
			// labelBookingId
			// 
			this.labelBookingId.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelBookingId, "labelBookingId");
			this.labelBookingId.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelBookingId.Name = "labelBookingId";
			// 
			// labelBookingIdText
			// 
			this.labelBookingIdText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelBookingIdText, true);
			resources.ApplyResources(this.labelBookingIdText, "labelBookingIdText");
			this.labelBookingIdText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelBookingIdText.Name = "labelBookingIdText";
			// 
			// labelValidText
			// 
			this.labelValidText.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelValidText, true);
			resources.ApplyResources(this.labelValidText, "labelValidText");
			this.labelValidText.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelValidText.Name = "labelValidText";
			// 
			// labelNote
			// 
			this.labelNote.BackColor = System.Drawing.SystemColors.ControlLight;
			this.labelNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDataCarrier.SetFlowBreak(this.labelNote, true);
			resources.ApplyResources(this.labelNote, "labelNote");
			this.labelNote.Name = "labelNote";
			// 
			// labelAdditionalProduct
			// 
			this.labelAdditionalProduct.BackColor = System.Drawing.Color.Gray;
			this.panelDataCarrier.SetFlowBreak(this.labelAdditionalProduct, true);
			resources.ApplyResources(this.labelAdditionalProduct, "labelAdditionalProduct");
			this.labelAdditionalProduct.ForeColor = System.Drawing.SystemColors.Window;
			this.labelAdditionalProduct.Name = "labelAdditionalProduct";
			// 
			// labelAdditionalProductName
			// 
			this.labelAdditionalProductName.BackColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.labelAdditionalProductName, "labelAdditionalProductName");
			this.labelAdditionalProductName.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelAdditionalProductName.Name = "labelAdditionalProductName";
			// 
			// labelAdditionalProductPrice
			// 
			this.labelAdditionalProductPrice.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelDataCarrier.SetFlowBreak(this.labelAdditionalProductPrice, true);
			resources.ApplyResources(this.labelAdditionalProductPrice, "labelAdditionalProductPrice");
			this.labelAdditionalProductPrice.ForeColor = System.Drawing.SystemColors.InfoText;
			this.labelAdditionalProductPrice.Name = "labelAdditionalProductPrice";
			// 
			// labelHeader
			// 
			resources.ApplyResources(this.labelHeader, "labelHeader");
			this.labelHeader.BackColor = System.Drawing.Color.Gray;
			this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
			this.labelHeader.Name = "labelHeader";
			// 
			// panelContent
			// 
			this.panelContent.Controls.Add(this.buttonsFlowLayoutPanel);
			this.panelContent.Controls.Add(this.labelHeader);
			this.panelContent.Controls.Add(this.panelDataCarrier);
			resources.ApplyResources(this.panelContent, "panelContent");
			this.panelContent.Name = "panelContent";
			// 
			// buttonsFlowLayoutPanel
			// 
			resources.ApplyResources(this.buttonsFlowLayoutPanel, "buttonsFlowLayoutPanel");
			this.buttonsFlowLayoutPanel.Controls.Add(this.labelButtonSeperator1);
			this.buttonsFlowLayoutPanel.Controls.Add(this.label1);
			this.buttonsFlowLayoutPanel.Controls.Add(this.buttonEjectDatacarrier);
			this.buttonsFlowLayoutPanel.Controls.Add(this.label4);
			this.buttonsFlowLayoutPanel.Controls.Add(this.buttonCancel);
			this.buttonsFlowLayoutPanel.Controls.Add(this.label3);
			this.buttonsFlowLayoutPanel.Controls.Add(this.buttonCancelationReceipt);
			this.buttonsFlowLayoutPanel.Controls.Add(this.label2);
			this.buttonsFlowLayoutPanel.Controls.Add(this.buttonGreenPassCheck);
			this.buttonsFlowLayoutPanel.Controls.Add(this.label5);
			this.buttonsFlowLayoutPanel.Controls.Add(this.buttonBack);
			this.buttonsFlowLayoutPanel.Name = "buttonsFlowLayoutPanel";
			// 
			// labelButtonSeperator1
			// 
			resources.ApplyResources(this.labelButtonSeperator1, "labelButtonSeperator1");
			this.labelButtonSeperator1.Name = "labelButtonSeperator1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// buttonEjectDatacarrier
			// 
			resources.ApplyResources(this.buttonEjectDatacarrier, "buttonEjectDatacarrier");
			this.buttonEjectDatacarrier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
			this.buttonEjectDatacarrier.ForeColor = System.Drawing.Color.White;
			this.buttonEjectDatacarrier.Name = "buttonEjectDatacarrier";
			this.buttonEjectDatacarrier.UseVisualStyleBackColor = false;
			this.buttonEjectDatacarrier.Click += new System.EventHandler(this.buttonEjectDatacarrier_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
			this.buttonCancel.ForeColor = System.Drawing.Color.White;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// buttonCancelationReceipt
			// 
			resources.ApplyResources(this.buttonCancelationReceipt, "buttonCancelationReceipt");
			this.buttonCancelationReceipt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
			this.buttonCancelationReceipt.ForeColor = System.Drawing.Color.White;
			this.buttonCancelationReceipt.Name = "buttonCancelationReceipt";
			this.buttonCancelationReceipt.UseVisualStyleBackColor = false;
			this.buttonCancelationReceipt.Click += new System.EventHandler(this.buttonCancelationReceipt_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// buttonGreenPassCheck
			// 
			resources.ApplyResources(this.buttonGreenPassCheck, "buttonGreenPassCheck");
			this.buttonGreenPassCheck.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
			this.buttonGreenPassCheck.ForeColor = System.Drawing.Color.White;
			this.buttonGreenPassCheck.Name = "buttonGreenPassCheck";
			this.buttonGreenPassCheck.UseVisualStyleBackColor = false;
			this.buttonGreenPassCheck.Click += new System.EventHandler(this.buttonGreenPassCheck_Click);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// buttonBack
			// 
			resources.ApplyResources(this.buttonBack, "buttonBack");
			this.buttonBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
			this.buttonBack.ForeColor = System.Drawing.Color.White;
			this.buttonBack.Name = "buttonBack";
			this.buttonBack.UseVisualStyleBackColor = false;
			this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
			// 
			// DataCarrierPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelContent);
			this.Name = "DataCarrierPanel";
			this.panelDataCarrier.ResumeLayout(false);
			this.panelPermissionTitle.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			this.buttonsFlowLayoutPanel.ResumeLayout(false);
			this.buttonsFlowLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
