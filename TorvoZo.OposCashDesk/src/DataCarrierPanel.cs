/*
 * Shows the permissions read from a data carrier as pages, one at a time, and offers eject,
 * cancel, receipt, history and green pass actions for the shown page. UpdateView reacts to
 * document hints. A ReadTicket hint with ShowDataCarrier set makes the panel visible, pushes the
 * parent form onto the ticket handler's UI provider once and starts a read. A cleared
 * ShowDataCarrier flag hides the panel and pops that form. After a read, UpdateControlState builds
 * _layerList from the inherited _itemList and UpdateLayer fills the labels for _currentLayer,
 * which the next and previous buttons move. The carrier (_dcRead), the main form and the sales
 * service manager are inherited state shared by the handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Permissions;
using TorvoZo.ApplicationBase;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.OposCashDesk
{
	public partial class DataCarrierPanel : TorvoZo.OposCashDesk.TicketInformation.ReadTicketBaseCtrl, IVintageOposView
	{
		/// <summary>
		/// True while this panel's parent form is pushed onto the ticket handler's UI provider; it
		/// pairs every push with exactly one pop.
		/// </summary>
		private bool _pop;
		private VintageOposDoc doc;
		/// <summary>
		/// The read items that can be shown as pages: those with a ticket order item, a package
		/// order item or a permission. It is rebuilt on each read and emptied by ClearControls.
		/// </summary>
		private List<TorvoZo.OposCashDesk.TicketInformation.ReadTicketItemInfo> _layerList = new List<TorvoZo.OposCashDesk.TicketInformation.ReadTicketItemInfo>();
		/// <summary>
		/// Index into _layerList of the shown page. It is reset to 0 on each read, and the
		/// navigation handlers keep it within 0..Count-1.
		/// </summary>
		private int _currentLayer = 0;

		/// <summary>
		/// The document whose ShowDataCarrier flag drives visibility. UpdateView and UpdateLayer
		/// use doc without a null check, so it must be set before hints arrive.
		/// </summary>
		internal VintageOposDoc Doc
		{
			get { return doc; }
			set { doc = value; }
		}

		/// <summary>
		/// Write-only; it stores into the inherited _mainForm, which is used for client settings,
		/// order history and receipt printing.
		/// </summary>
		public VintageOposForm MainForm
		{
			set { this._mainForm = value; }
		}

		public DataCarrierPanel()
			: base()
		{
			InitializeComponent();
		}
		public DataCarrierPanel(TorvoZo.Oss.SalesServices.SalesServiceManager salesServiceManager, VintageOposForm mainForm)
			: base(salesServiceManager, mainForm)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Dispatches on the hint. Production hints are ignored. Reboot and config hints only fetch
		/// a fresh sales service manager and return. The remaining hints either toggle visibility
		/// or start a read.
		/// </summary>
		public void UpdateView(UpdateHint hint)
		{
			if (hint == UpdateHint.LockCashdeskBeforeProduction ||
				hint == UpdateHint.UnlockCashdeskAfterProduction)
			{
				//do nothing, no production in oss
				return;
			}
			else if (hint == UpdateHint.PostRebootOfBusinessLogicSuccessful ||
					 hint == UpdateHint.ConfigChanged)
			{
				// get new sales service manager because of configuration change
				SalesServiceManager = SalesServiceManagerController.SalesServiceManager;

				return;
			}

			if (hint == UpdateHint.ShowDataCarrierChanged)
			{
				// Hiding only happens when the flag and the current visibility disagree, so a
				// repeated hint does nothing.
				if (!doc.ShowDataCarrier && this.Visible)
				{
					this.Visible = false;

					// Pops only if this panel pushed before, then clears the flag so a later read
					// can push again.
					if (_pop)
					{
						var ticketHandler = GetTicketHandler();
						if (ticketHandler != null)
						{
							ticketHandler.TicketProcessingUIProvider.PopParent();
						}
						_pop = false;
					}

					return;
				}
				else if (doc.ShowDataCarrier && !this.Visible)
				{
					this.Visible = true;
					return;
				}
			}
			else
			{
				// A ReadTicket hint is ignored while ShowDataCarrier is false, so a read only runs
				// when the data carrier view is requested.
				if (doc.ShowDataCarrier && hint == UpdateHint.ReadTicket)
				{
					if (!this.Visible)
					{
						this.Visible = true;
					}

					// The parent form is pushed only once per showing, so repeated reads while
					// visible don't stack it on the provider.
					if (!_pop)
					{
						var ticketHandler = GetTicketHandler();
						if (ticketHandler != null)
						{
							ticketHandler.TicketProcessingUIProvider.PushParent(this.ParentForm);
						}
						_pop = true;
					}

					//Normales OSS Ticket lesen
					this.DoBeginReadTicket();

					return;
				}
				else if (hint == UpdateHint.ConfigChanged)
				{
					this._layerList.Clear();
					UpdateLayer();
					UpdateButtonState();
				}
			}
		}

		/// <summary>
		/// Ejects the carrier without a finalizing action and clears ShowDataCarrier. UpdateView
		/// hides the panel and pops the parent once a ShowDataCarrierChanged hint reports the
		/// cleared flag.
		/// </summary>
		void buttonBack_Click(object sender, EventArgs e)
		{
			//Datenträger auswerfen
			this.DoBeginEjectOrRemoveTicket(_dcRead, finalizingAction: "none");

			doc.ShowDataCarrier = false;
		}


		/// <summary>
		/// Shows the reading text and a wait cursor around the base build. Application.DoEvents
		/// lets the label and the cursor repaint before the base work occupies the UI thread.
		/// </summary>
		protected override void BuildDisplayItems()
		{
			this.labelLayer.Text = Properties.Resources.VintageOposReadingTicket;
			this.ParentForm.Cursor = Cursors.WaitCursor;
			Application.DoEvents();

			base.BuildDisplayItems();

			this.ParentForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Only runs the page build when a carrier was read; the cursor reset below runs in every
		/// case.
		/// </summary>
		protected override void UpdateControlState()
		{
			if (_dcRead != null)
			{
				labelDataCarrierSerialnumber.Text = this._dcRead.Identification.ToString();

				this._layerList.Clear();
				// Items matching none of the three cases are left out. For example, read items
				// [ticket order item, item with none of the three, permission only] give two
				// pages.
				foreach (var item in this._itemList)
				{
					if (item.TicketOrderItem != null)
					{
						this._layerList.Add(item);
					}
					else if (item.OrderItem is PackageOrderItem)
					{
						this._layerList.Add(item);
					}
					else if (item.Permission != null)
					{
						this._layerList.Add(item);
					}
				}

				// Each new read starts at the first page.
				_currentLayer = 0;
				UpdateLayer();
				// This must follow UpdateLayer: ShowLayerControls(true) there makes both arrows
				// visible, and this call hides them again when there is only one page.
				UpdateButtonState();
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Arrows are hidden with fewer than two pages; otherwise they are enabled by position. For
		/// example, with Count 3 and _currentLayer 2, Next is disabled (3 &lt; 3 is false) and
		/// Previous is enabled.
		/// </summary>
		private void UpdateButtonState()
		{
			if (this._layerList.Count < 2)
			{
				this.buttonNextPermission.Visible = false;
				this.buttonPreviousPermission.Visible = false;
			}
			else
			{
				this.buttonNextPermission.Visible = true;
				this.buttonPreviousPermission.Visible = true;

				this.buttonNextPermission.Enabled = _currentLayer + 1 < _layerList.Count;
				this.buttonPreviousPermission.Enabled = _currentLayer > 0;
			}

			// Disabled whenever the page state refreshes; only OnCancelTicketOrderItemFinished
			// enables it after a successful cancel.
			this.buttonCancelationReceipt.Enabled = false;
			this.buttonGreenPassCheck.Visible = GreenPassManager.GreenPassService != null;
		}

		/// <summary>
		/// Clears every field, then fills them from _layerList[_currentLayer]. The ticket order
		/// item comes from the item itself or its parent. Items with neither show only the
		/// permission's valid-to date and serial number. An empty list shows the no-data text with
		/// all fields hidden.
		/// </summary>
		private void UpdateLayer()
		{
			ClearAllLabels();

			if (this._layerList.Count == 0)
			{
				this.labelLayer.Text = Properties.Resources.VintageOposNoPermissionDataFound;
				ShowLayerControls(false);
				this.buttonGreenPassCheck.Enabled = false;
				return;
			}
			else if (this._layerList.Count > _currentLayer)
			{
				var readTicketItemInfo = this._layerList[_currentLayer];

				ShowLayerControls(true);

				// The green pass check is offered only when neither the ticket item nor the
				// permission is canceled.
				if (readTicketItemInfo.TicketItem != null && readTicketItemInfo.TicketItem.Canceled)
				{
					this.buttonGreenPassCheck.Enabled = false;
				}
				else if (readTicketItemInfo.Permission != null && readTicketItemInfo.Permission.Canceled)
				{
					this.buttonGreenPassCheck.Enabled = false;
				}
				else
				{
					this.buttonGreenPassCheck.Enabled = true;
				}

				TicketOrderItem ticketOrderItem = null;
				if (readTicketItemInfo.TicketOrderItem != null)
				{
					ticketOrderItem = readTicketItemInfo.TicketOrderItem;
				}
				else if (readTicketItemInfo.ParentTicketOrderItem != null)
				{
					ticketOrderItem = readTicketItemInfo.ParentTicketOrderItem;
				}
				else
				{
					if (readTicketItemInfo.Permission != null)
					{
						this.labelValidToText.Text = readTicketItemInfo.Permission.ValidTo.ToString();
						this.labelPermissionSerialnumberText.Text = readTicketItemInfo.Permission.SerialNumber;

						ShowNotCancelableReason(readTicketItemInfo);

						ShowUsedState(readTicketItemInfo);

						UpdateLayerLabel();
						return;
					}
					else
					{
						this.labelLayer.Text = Properties.Resources.VintageOposNoPermissionDataFound;
						ShowLayerControls(false);
						return;
					}
				}

				// The contractor text falls back to the id as a string when no contractor object
				// is found. It stays empty when the id is Guid.Empty and no contractor is
				// returned.
				var contractorId = SalesServiceManager.GetContractorIdForProduct(ticketOrderItem.ProductId);
				string contractorName = "";
				if (contractorId != Guid.Empty)
				{
					contractorName = contractorId.ToString();
				}
				var contractor = SalesServiceManager.GetContractor(contractorId);
				if (contractor != null)
				{
					contractorName = contractor.Name;
				}
				
				#region Addt. Kundennummer von Dataträger holen

				// Appends the company number of the carrier's RF layer that matches the
				// permission's layer number. Without a layer number, a carrier with exactly one
				// layer is used. For example, contractor "A" and company number 12 give "A - 12".
				// Any exception leaves the name as it was.
				try
				{
					if (readTicketItemInfo.DataCarrier != null && readTicketItemInfo.DataCarrier.Layers != null && readTicketItemInfo.Permission != null)
					{
						if (readTicketItemInfo.Permission.LayerNumber != null)
						{
							foreach (var layer in readTicketItemInfo.DataCarrier.Layers)
							{
								var rfLayer = layer as RFLayer;
								if (rfLayer != null)
								{
									if ((long)rfLayer.LayerNumber == readTicketItemInfo.Permission.LayerNumber)
									{
										if (string.IsNullOrEmpty(contractorName))
										{
											contractorName = rfLayer.CompanyNumber.ToString();
										}
										else
										{
											contractorName += " - " + rfLayer.CompanyNumber.ToString();
										}
									}
								}
							}
						}
						else
						{
							if (readTicketItemInfo.DataCarrier.Layers.Count == 1)
							{
								var rfLayer = readTicketItemInfo.DataCarrier.LayerList[0] as RFLayer;
								if (rfLayer != null)
								{
									if (string.IsNullOrEmpty(contractorName))
									{
										contractorName = rfLayer.CompanyNumber.ToString();
									}
									else
									{
										contractorName += " - " + rfLayer.CompanyNumber.ToString();
									}
								}
							}
						}
					}
				}
				catch
				{ }

				#endregion

				// The point of sale name wins over the sales channel short name. Without an order
				// or seller, the part of the logon context attribute before the first '/' is used;
				// for example "X/Y" gives "X". Otherwise the unknown text stays.
				string salesChannelName = Properties.Resources.VintageOposUnknown;
				if (readTicketItemInfo.Order != null && readTicketItemInfo.Order.Seller != null)
				{
					if (!string.IsNullOrEmpty(readTicketItemInfo.Order.Seller.PointOfSaleName))
					{
						salesChannelName = readTicketItemInfo.Order.Seller.PointOfSaleName;
					}
					else if (!string.IsNullOrEmpty(readTicketItemInfo.Order.Seller.SalesChannelShortName))
					{
						salesChannelName = readTicketItemInfo.Order.Seller.SalesChannelShortName;
					}
				}
				else
				{
					string logonContext = null;
					foreach (AttributeInstance att in ticketOrderItem.GetAllAttributes())
					{
						if (att.Name != null && att.Name.Equals("TorvoZo.Oss.SalesServices.Reporting.LogonContext"))
						{
							logonContext = (string)att.Value;
							break;
						}
					}
					if (!string.IsNullOrEmpty(logonContext))
					{
						var parts = logonContext.Split('/');
						if (parts.Length > 0)
						{
							salesChannelName = parts[0];
						}
					}
				}

				// When the channel found equals this desk's configured short name, the full
				// channel name is appended after " - ".
				if (this.doc.SalesServiceManager.CurrentPointOfSaleSalesConfig != null &&
					this.doc.SalesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelShortName == salesChannelName &&
					!string.IsNullOrEmpty(doc.SalesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelName))
				{
					//Wenn der Name des Verkaufsstelle mit name des Verkaufskanals übereinstimmt,
					//dann zusätzlich den Name des Verkaufskanals anzeigen
					salesChannelName += " - " + doc.SalesServiceManager.CurrentPointOfSaleSalesConfig.SalesChannelName;
				}

				UpdateLayerLabel();

				this.labelProductText.Text = ticketOrderItem.ProductName;
				if (ticketOrderItem.ConsumerCategory != null)
				{
					this.labelProductText.Text += " - " + ticketOrderItem.ConsumerCategory.DisplayName;
				}

				if (readTicketItemInfo.Permission != null)
				{
					this.labelValidToText.Text = readTicketItemInfo.Permission.ValidTo.ToString();
				}

				if (readTicketItemInfo.Order != null)
				{
					this.labelOrderDateText.Text = readTicketItemInfo.Order.Date.ToString();
					this.labelOrderNumberText.Text = readTicketItemInfo.Order.ConfirmationNumber;
				}

				this.labelPointOfSaleText.Text = salesChannelName;
				this.labelContractorText.Text = contractorName;

				if (ticketOrderItem.Product != null && ticketOrderItem.Product.ProductCategory != null)
				{
					this.labelValidInPoolText.Text = ticketOrderItem.Product.ProductCategory.DisplayName;
				}
				else
				{
					this.labelValidInPoolText.Text = "";
				}

				string reservationId, lockerNumber;
				// A locker reservation replaces the serial number with the locker number. The
				// zero-length LinkArea then stops the text from acting as a history link.
				if (readTicketItemInfo.TicketItem.GetReservationIdAndLockerNumber(out reservationId, out lockerNumber))
				{
					this.labelPermissionSerialnumberText.Text = lockerNumber;
					labelPermissionSerialnumberText.LinkArea = new LinkArea(0, 0);
					this.labelPermissionSerialnumber.Text = Properties.Resources.VintageOposLockerNumber;
				}
				else
				{

					if (readTicketItemInfo.Permission != null)
					{
						this.labelPermissionSerialnumberText.Text = readTicketItemInfo.Permission.SerialNumber;
						// The link covers the whole serial number; an empty serial gives a
						// zero-length link.
						labelPermissionSerialnumberText.LinkArea = new LinkArea(0, string.IsNullOrEmpty(this.labelPermissionSerialnumberText.Text) ? 0 : this.labelPermissionSerialnumberText.Text.Length);
						this.labelPermissionSerialnumber.Text = Properties.Resources.VintageOposPermissionSerialnumber;
					}
					else
					{
						this.labelPermissionSerialnumberText.Text = readTicketItemInfo.TicketItem.PermissionSerialNumber;
						labelPermissionSerialnumberText.LinkArea = new LinkArea(0, string.IsNullOrEmpty(this.labelPermissionSerialnumberText.Text) ? 0 : this.labelPermissionSerialnumberText.Text.Length);
						this.labelPermissionSerialnumber.Text = Properties.Resources.VintageOposPermissionSerialnumber;
					}
				}

				this.labelPriceText.Text = ticketOrderItem.UnitPrice.ToString();
				// A zero refund is shown as "-" rather than a zero amount.
				if (readTicketItemInfo.MoneyBack != TorvoZo.Oss.Common.Price.Zero)
				{
					this.labelMoneyBackText.Text = readTicketItemInfo.MoneyBack.ToString();
				}
				else
				{
					this.labelMoneyBackText.Text = "-";
				}
				// Only the button caption depends on the package case; ShowUsedState sets the
				// state text and the cancel button's enabled state in both cases.
				if (readTicketItemInfo.OrderItem is PackageOrderItem)
				{
					this.buttonCancel.Text = Properties.Resources.VintageOpos_CancelPackage;
					ShowUsedState(readTicketItemInfo);
				}
				else
				{
					this.buttonCancel.Text = Properties.Resources.VintageOpos_CancelTicket;
					ShowUsedState(readTicketItemInfo);
				}

				var contingentBookingId = readTicketItemInfo.TicketItem.GetContingentBookingIdAttributeValue();
				// The booking row is shown only when the contingent booking id attribute is
				// present, with the product name in parentheses when that is present too.
				if (!string.IsNullOrEmpty(contingentBookingId))
				{
					this.labelBookingId.Visible = true;
					this.labelBookingIdText.Visible = true;
					this.labelBookingIdText.Text = contingentBookingId;

					var contingentProductName = readTicketItemInfo.TicketItem.GetContingentProductNameAttributeValue();

					if (!string.IsNullOrEmpty(contingentProductName))
					{
						this.labelBookingIdText.Text += " (" + contingentProductName + ")";
					}
				}
				else
				{
					this.labelBookingId.Visible = false;
					this.labelBookingIdText.Visible = false;
				}

				ShowNotCancelableReason(readTicketItemInfo);

				//Zusätzliche Artikel auflisten
				int additionalOrderItemCount = 0;
				foreach (var orderItem in ticketOrderItem.OrderItems)
				{
					additionalOrderItemCount++;
				}

				if (additionalOrderItemCount == 0)
				{
					this.labelAdditionalProduct.Visible = false;
				}
				else
				{
					this.labelAdditionalProduct.Visible = true;
					if (additionalOrderItemCount == 1)
					{
						this.labelAdditionalProduct.Text = Properties.Resources.VintageOposAdditionalProduct;
					}
					else if (additionalOrderItemCount > 1)
					{
						this.labelAdditionalProduct.Text = Properties.Resources.VintageOposAdditionalProducts;
					}

					// The first additional item reuses the designer labels. Each further item gets
					// a new label pair, named with the marker names that
					// ClearAdditionalProductLabels searches for. The price label's flow break ends
					// each pair's row.
					int index = 0;

					Label name = null;
					Label price = null;

					foreach (var orderItem in ticketOrderItem.OrderItems)
					{
						index++;

						if (index == 1)
						{
							name = this.labelAdditionalProductName;
							price = this.labelAdditionalProductPrice;
						}
						else
						{
							name = new Label();
							name.Name = "@additionalProductName";
							name.BackColor = labelAdditionalProductName.BackColor;
							name.ForeColor = labelAdditionalProductName.ForeColor;
							name.Font = labelAdditionalProductName.Font;
							name.Size = labelAdditionalProductName.Size;
							name.TextAlign = labelAdditionalProductName.TextAlign;
							name.Margin = labelAdditionalProductName.Margin;
							this.panelDataCarrier.Controls.Add(name);

							price = new Label();
							price.Name = "@additionalProductPrice";
							price.BackColor = labelAdditionalProductPrice.BackColor;
							price.ForeColor = labelAdditionalProductPrice.ForeColor;
							price.Font = labelAdditionalProductPrice.Font;
							price.Size = labelAdditionalProductPrice.Size;
							price.TextAlign = labelAdditionalProductPrice.TextAlign;
							price.Margin = labelAdditionalProductPrice.Margin;
							this.panelDataCarrier.SetFlowBreak(price, true);
							this.panelDataCarrier.Controls.Add(price);
						}

						name.Text = orderItem.ProductName;
						name.Visible = true;

						// The placeholder stays if the price lookup throws.
						price.Text = "-,--";
						try
						{
							// The unit price is the item price divided by the read item's
							// quantity; for example 20.00 with quantity 2 shows a gross price of
							// 10.00.
							price.Text = (orderItem.Price / readTicketItemInfo.OrderItem.Quantity.Number).GrossPrice.ToString();
						}
						catch
						{
						}
						price.Visible = true;
					}
				}
			}
		}


		/// <summary>
		/// With several pages the label shows the 1-based position; for example index 1 of 3 gives
		/// "&lt;text&gt; 2 / 3".
		/// </summary>
		private void UpdateLayerLabel()
		{
			if (this._layerList.Count > 1)
			{
				this.labelLayer.Text = Properties.Resources.VintageOposPermission + " " + (_currentLayer + 1).ToString() + " / " + this._layerList.Count.ToString();
			}
			else
			{
				this.labelLayer.Text = Properties.Resources.VintageOposPermission;
			}
		}


		/// <summary>
		/// The first matching case wins. IsPermissionUsed is nullable, and null means the usage is
		/// unknown, which still blocks cancelling. Zero refund shows unused but also disables
		/// cancel. The blocked suffix is added after any case.
		/// </summary>
		private void ShowUsedState(TorvoZo.OposCashDesk.TicketInformation.ReadTicketItemInfo item)
		{
			if (item.TicketItem != null && item.TicketItem.Canceled)
			{
				this.labelValidText.Text = Properties.Resources.VintageOposCanceled;
				this.buttonCancel.Enabled = false;
			}
			else if (item.IsPermissionUsed == true)
			{
				this.labelValidText.Text = Properties.Resources.VintageOposUsed;
				this.buttonCancel.Enabled = false;
			}
			else if (item.IsPermissionUsed == null)
			{
				this.labelValidText.Text = Properties.Resources.VintageOposDcPossiblyUsed;
				this.buttonCancel.Enabled = false;
			}
			else if (item.MoneyBack == TorvoZo.Oss.Common.Price.Zero)
			{
				this.labelValidText.Text = Properties.Resources.VintageOposUnused;
				this.buttonCancel.Enabled = false;
			}
			else if (item.PackageOrderItem != null)
			{
				this.labelValidText.Text = Properties.Resources.VintageOpos_OnlyWholePackageCanBeCancelled;
				this.buttonCancel.Enabled = true;
			}
			else
			{
				this.labelValidText.Text = Properties.Resources.VintageOposUnused;
				this.buttonCancel.Enabled = true;
			}

			if (item.TicketItem != null && item.TicketItem.PermissionStatus == Oss.Orders.PermissionStatus.Blocked)
			{
				this.labelValidText.Text += " / " + Properties.Resources.VintageOposPermissionBlocked;
			}
		}

		private void ShowNotCancelableReason(TorvoZo.OposCashDesk.TicketInformation.ReadTicketItemInfo item)
		{
			// The note label is shown only for items that can't be cancelled, with the mapped
			// reason text and a closing period.
			if (!item.IsCancelable)
			{
				string text = Properties.Resources.NotCancelableReasonNote + " " + GetNotCancelabeReasonText(item.NotCancelableReason) + ".";
				this.labelNote.Text = text;
				this.labelNote.Visible = true;
			}
			else
			{
				this.labelNote.Text = "";
				this.labelNote.Visible = false;
			}
		}


		/// <summary>
		/// Resets the value labels and removes extra additional-product labels. Valid text, note
		/// and booking fields are set on every page by later steps.
		/// </summary>
		private void ClearAllLabels()
		{
			this.labelProductText.Text = "";
			this.labelValidToText.Text = "";

			this.labelOrderDateText.Text = "";
			this.labelOrderNumberText.Text = "";

			this.labelPointOfSaleText.Text = "";
			this.labelContractorText.Text = "";
			this.labelValidInPoolText.Text = "";

			this.labelPermissionSerialnumberText.Text = "";

			this.labelPriceText.Text = "";
			this.labelMoneyBackText.Text = "";

			ClearAdditionalProductLabels();
		}


		/// <summary>
		/// Maps each known reason to its resource text; an unknown enum value falls back to its
		/// name.
		/// </summary>
		public static string GetNotCancelabeReasonText(TorvoZo.Oss.SalesServices.ReadTicketItem.NotCancelableReasons notCancelableReason)
		{
			string text = "";
			switch (notCancelableReason)
			{
				case ReadTicketItem.NotCancelableReasons.NoCancelationPriceFound:
					text = Properties.Resources.NotCancelableReasons_NoCancelationPriceFound;
					break;
				case ReadTicketItem.NotCancelableReasons.None:
					text = Properties.Resources.NotCancelableReasons_None;
					break;
				case ReadTicketItem.NotCancelableReasons.NoSalesDataFound:
					text = Properties.Resources.NotCancelableReasons_NoSalesDataFound;
					break;
				case ReadTicketItem.NotCancelableReasons.TicketCanceled:
					text = Properties.Resources.NotCancelableReasons_TicketCanceled;
					break;
				case ReadTicketItem.NotCancelableReasons.TicketConsumed:
					text = Properties.Resources.NotCancelableReasons_TicketConusmed;
					break;
				case ReadTicketItem.NotCancelableReasons.TicketIsPackageItem:
					text = Properties.Resources.NotCancelableReasons_TicketIsPackageItem;
					break;
				case ReadTicketItem.NotCancelableReasons.TicketIsSubItem:
					text = Properties.Resources.NotCancelableReasons_TicketIsSubItem;
					break;
				case ReadTicketItem.NotCancelableReasons.TicketPossiblyUsed:
					text = Properties.Resources.NotCancelableReasons_TicketPossiblyUsed;
					break;
				case ReadTicketItem.NotCancelableReasons.TicketSoldAtAnotherSalesChannel:
					text = Properties.Resources.NotCancelableReasons_TicketSoldAtAnotherSalesChannel;
					break;
				case ReadTicketItem.NotCancelableReasons.TicketUsed:
					text = Properties.Resources.NotCancelableReasons_TicketUsed;
					break;

				default:
					text = notCancelableReason.ToString();
					break;
			}

			return text;
		}

		/// <summary>
		/// Resets to the empty state: no page title, "-" as the carrier serial, no pages, and every
		/// page field hidden.
		/// </summary>
		protected override void ClearControls()
		{
			this.labelLayer.Text = "";
			this.labelDataCarrierSerialnumber.Text = "-";

			this._layerList.Clear();
			ShowLayerControls(false);
			ClearAdditionalProductLabels();
		}

		private void ClearAdditionalProductLabels()
		{
			this.labelAdditionalProduct.Visible = false;
			this.labelAdditionalProductName.Visible = false;
			this.labelAdditionalProductPrice.Visible = false;

			// Matches are collected first and removed afterwards, so the Controls collection is
			// not changed while the foreach enumerates it.
			List<Label> labelsToDelete = new List<Label>();
			foreach (Control control in this.panelDataCarrier.Controls)
			{
				var label = control as Label;

				if (label != null)
				{
					if (label.Name == "@additionalProductName" || label.Name == "@additionalProductPrice")
					{
						labelsToDelete.Add(label);
					}
				}
			}

			foreach (var label in labelsToDelete)
			{
				this.panelDataCarrier.Controls.Remove(label);
			}
		}


		/// <summary>
		/// Toggles the page fields, the cancel button and the arrows together. The
		/// additional-product labels and the green pass button are handled elsewhere.
		/// </summary>
		private void ShowLayerControls(bool show)
		{
			this.labelProductText.Visible = show;

			this.labelValidTo.Visible = show;
			this.labelValidToText.Visible = show;

			this.labelOrderDate.Visible = show;
			this.labelOrderDateText.Visible = show;
			this.labelOrderNumber.Visible = show;
			this.labelOrderNumberText.Visible = show;

			this.labelPointOfSale.Visible = show;
			this.labelPointOfSaleText.Visible = show;
			this.labelContractor.Visible = show;
			this.labelContractorText.Visible = show;
			this.labelValidInPool.Visible = show;
			this.labelValidInPoolText.Visible = show;

			this.labelPermissionSerialnumber.Visible = show;
			this.labelPermissionSerialnumberText.Visible = show;

			this.labelPrice.Visible = show;
			this.labelPriceText.Visible = show;

			this.labelMoneyBack.Visible = show;
			this.labelMoneyBackText.Visible = show;

			this.labelBookingId.Visible = show;
			this.labelBookingIdText.Visible = show;

			this.labelValidText.Visible = show;

			this.labelNote.Visible = show;

			this.buttonCancel.Visible = show;
			this.buttonNextPermission.Visible = show;
			this.buttonPreviousPermission.Visible = show;
		}


		void buttonEjectDatacarrier_Click(object sender, EventArgs e)
		{
			//Datenträger auswerfen
			this.DoBeginEjectOrRemoveTicket(_dcRead, finalizingAction: "none");
		}


		/// <summary>
		/// Reads the current page without a bounds check. The button is hidden by
		/// ShowLayerControls(false) whenever no page is shown. A package item cancels the whole
		/// package; any other item cancels just that ticket item.
		/// </summary>
		void buttonCancel_Click(object sender, EventArgs e)
		{
			var dataCarrier = this._dcRead;
			var layerItem = this._layerList[_currentLayer];

			if (layerItem.OrderItem is PackageOrderItem)
			{
				//Das komplette Paket zurückbuchen
				this.CancelPackage(layerItem);
			}
			else
			{
				this.DoBeginCancelTicketItem(dataCarrier, layerItem);
			}
		}


		protected override void OnCancelTicketOrderItemStarted()
		{
			this.ParentForm.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// With AutoReceipt on, a successful cancel clears ShowDataCarrier and a failed one keeps
		/// the panel shown. With it off, the receipt button is enabled only after success.
		/// </summary>
		protected override void OnCancelTicketOrderItemFinished(bool cancelationError)
		{
			this.ParentForm.Cursor = Cursors.Default;

			if (this._mainForm.ClientSettings.AutoReceipt)
			{
				doc.ShowDataCarrier = cancelationError;
			}
			else
			{
				this.buttonCancelationReceipt.Enabled = !cancelationError;
			}
		}

		void buttonNextPermission_Click(object sender, EventArgs e)
		{
			// Guards the upper bound, so a click on the last page does nothing.
			if (this._layerList.Count > (this._currentLayer + 1))
			{
				this._currentLayer++;
				UpdateButtonState();
				UpdateLayer();
			}
		}

		void buttonPreviousPermission_Click(object sender, EventArgs e)
		{
			// Guards the lower bound at the first page.
			if (this._currentLayer > 0)
			{
				this._currentLayer--;
				UpdateButtonState();
				UpdateLayer();
			}
		}

		/// <summary>
		/// Disables the parent form and shows a wait cursor while the history lookup runs; the
		/// finally block always restores both. A permission that already carries history is used as
		/// is. Otherwise it is looked up by serial number with the configured history timeout.
		/// </summary>
		private void labelPermissionSerialnumberText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.ParentForm.Enabled = false;

			var previousCursor = this.ParentForm.Cursor;
			this.ParentForm.Cursor = Cursors.WaitCursor;

			try
			{
				var layerItem = this._layerList[_currentLayer];
				if (layerItem != null)
				{
					PermissionData permission = null;

					if (layerItem.Permission != null)
					{
						if (layerItem.Permission.History != null && layerItem.Permission.History.Count > 0)
						{
							permission = layerItem.Permission;
						}
						else if (layerItem.Permission.Id != Guid.Empty)
						{
							var searchCriteria = new GetPermissionSearchCriteria(layerItem.Permission.SerialNumber);
							searchCriteria.Timeout = _mainForm.ClientSettings.PermissionHistoryResponseTimeout;
							permission = SalesServiceManager.GetPermission(searchCriteria);
						}
						else if (!string.IsNullOrEmpty(layerItem.Permission.SerialNumber))
						{
							var searchCriteria = new GetPermissionSearchCriteria(layerItem.Permission.SerialNumber);
							searchCriteria.Timeout = _mainForm.ClientSettings.PermissionHistoryResponseTimeout;
							permission = SalesServiceManager.GetPermission(searchCriteria);
						}
					}
					else if (layerItem.TicketItem != null)
					{
						var searchCriteria = new GetPermissionSearchCriteria(layerItem.TicketItem.PermissionSerialNumber);
						searchCriteria.Timeout = _mainForm.ClientSettings.PermissionHistoryResponseTimeout;
						permission = SalesServiceManager.GetPermission(searchCriteria);
					}

					if (permission != null)
					{
						var form = new ApplicationBase.PermissionHistoryGui.PermissionHistoryForm(permission);
						form.ShowDialog();
					}
					else
					{
						ShowError(Properties.Resources.ReadTicketDlg_PermissionHistoryError, new Exception(Properties.Resources.ReadTicketDlg_PermissionHistoryNotFoundForPermission));
					}
				}
			}
			catch (SalesServiceManagerException salesServiceManagerException)
			{
				bool handled = false;

				// A pending-permission error from the server gets its own message; all other
				// service errors get the generic history error.
				if (salesServiceManagerException.ServerExceptionDetails != null &&
					salesServiceManagerException.ErrorCode == SalesServiceErrorCode.DTA_PermissionPending)
				{
					ShowError(Properties.Resources.ReadTicketDlg_PendingPermissionNoHistory, salesServiceManagerException);
					handled = true;
				}

				if (!handled)
				{
					ShowError(Properties.Resources.ReadTicketDlg_PermissionHistoryError, salesServiceManagerException);
				}
			}
			catch (Exception ex)
			{
				ShowError(Properties.Resources.ReadTicketDlg_PermissionHistoryError, ex);
			}
			finally
			{
				this.ParentForm.Cursor = previousCursor;
				this.ParentForm.Enabled = true;
			}
		}

		void buttonCancelationReceipt_Click(object sender, EventArgs e)
		{
			//Storno Repot drucken
			this._mainForm.PrintCancelationReceipt();
		}

		/// <summary>
		/// Shows the history of the current page's order as a one-element list.
		/// </summary>
		private void labelOrderNumberText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var layerItem = this._layerList[_currentLayer];
			if (layerItem != null)
			{
				var list = new List<Order>();
				list.Add(layerItem.Order);
				this._mainForm.ShowOrderHistory(list);
			}
		}

		/// <summary>
		/// Builds a whitelist entry for the current page and opens the green pass check-in dialog.
		/// Any exception, including a page without a permission, is only written to the trace.
		/// </summary>
		void buttonGreenPassCheck_Click(object sender, EventArgs e)
		{
			var dataCarrier = this._dcRead;
			var layerItem = this._layerList[_currentLayer];

			try
			{
				string dataCarrierId = layerItem.DataCarrier.ToString();
				var dataCarrierIdentification = layerItem.DataCarrier.Identification as DataCarrierDescriptor;
				if (dataCarrierIdentification != null)
				{
					// For a DataCarrierDescriptor the id is "ChipId-SerialNumber"; other
					// identifications use the carrier's ToString.
					dataCarrierId = dataCarrierIdentification.ChipId.ToString() + "-" + dataCarrierIdentification.SerialNumber.ToString();
				}

				string permissionId = "";//default
				permissionId = layerItem.Permission.SerialNumber;

				if (!string.IsNullOrEmpty(dataCarrierId) && !string.IsNullOrEmpty(permissionId))
				{
					// DateTime.MinValue stands for a permission without an ActiveTo date.
					DateTime expiryDate = DateTime.MinValue;
					if (layerItem.Permission.ActiveTo.HasValue)
					{
						expiryDate = layerItem.Permission.ActiveTo.Value;
					}

					//TicketItem contact attribute
					string contactName = "";
					// The contact name is read only when the ticket item has a contact id and the
					// attribute value is a string.
					if (layerItem.TicketItem != null && layerItem.TicketItem.ContactId != Guid.Empty)
					{
						var contact = layerItem.TicketItem.GetFirstAttribute("TorvoZo.Oss.SalesServices.Reporting.Contact.Name", null, null);
						if (contact != null && contact.Value is string)
						{
							contactName = contact.Value as string;
						}
					}

					// Taken from the label, so it includes any consumer category suffix set by
					// UpdateLayer.
					string ticketName = labelProductText.Text;

					DateTime greenPassDate = GreenPassCheckInForm.GetGreenPassDate(permissionId, dataCarrierId, GreenPassManager.GreenPassService);

					GpcWhiteListEntry cachingEntry = new GpcWhiteListEntry()
					{
						ContactName = contactName,
						DataCarrierId = dataCarrierId,
						PermissionId = permissionId,
						ExpiryDate = expiryDate,
						GreenPassDate = greenPassDate,
						TicketName = ticketName,
						SingleDayRegistrationLimited = false
					};
					new GreenPassCheckInForm(cachingEntry, GreenPassManager.GreenPassService, this._salesServiceManager, false).ShowDialog();
				}
			}
			catch (Exception ex)
			{
				TorvoZo.Common.Trace.Trace.WriteException("DataCarrierPanel: Green Pass Check could not be done!", ex, "*");
			}
		}
	}
}
