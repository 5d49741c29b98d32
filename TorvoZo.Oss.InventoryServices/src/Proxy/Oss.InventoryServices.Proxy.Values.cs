namespace TorvoZo.Oss.InventoryServices.Proxy
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Xml;
	using System.Xml.Serialization;

	using TorvoZo.Common.Financial;
	using TorvoZo.Common.Trace;
	using TorvoZo.Oss.Common;
	using TorvoZo.Oss.Common.Attributes;
	using TorvoZo.Oss.Common.Time;
	using TorvoZo.Oss.Common.Ticketing;
	using TorvoZo.Oss.Inventory;
	using TorvoZo.Oss.ServiceCommon;

	[XmlInclude(typeof(PackageProduct))]
	[XmlInclude(typeof(TicketProduct))]
	[XmlInclude(typeof(ValidationProduct))]
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class MerchandizeProduct : Product
	{
		private bool contactRequiredField;
		private VariablePriceInput variablePriceInputField;
		private ulong maxIssueQuantityField;
		private bool maxIssueQuantityFieldSpecified;
		private ulong minIssueQuantityField;
		private bool minIssueQuantityFieldSpecified;
		private string issueValidityPeriodIdField;
		private AdditionalProductItemMapItem[] additionalProductItemsField;
		private string defaultConsumerCategoryIdField;
		private string defaultPriceCategoryIdField;
		private bool externalContingentManagementField;
		private bool internalContingentField;

		public MerchandizeProduct()
		{
			externalContingentManagementField = false;
			internalContingentField = false;
		}

		[XmlElement(Order = 0)]
		public bool ContactRequired
		{
			get { return contactRequiredField; }
			set { contactRequiredField = value; }
		}

		[XmlElement(Order = 1)]
		public VariablePriceInput VariablePriceInput
		{
			get { return variablePriceInputField; }
			set { variablePriceInputField = value; }
		}

		[XmlElement(Order = 2)]
		public ulong MaxIssueQuantity
		{
			get { return maxIssueQuantityField; }
			set { maxIssueQuantityField = value; }
		}

		[XmlIgnore]
		public bool MaxIssueQuantitySpecified
		{
			get { return maxIssueQuantityFieldSpecified; }
			set { maxIssueQuantityFieldSpecified = value; }
		}

		[XmlElement(Order = 3)]
		public ulong MinIssueQuantity
		{
			get { return minIssueQuantityField; }
			set { minIssueQuantityField = value; }
		}

		[XmlIgnore]
		public bool MinIssueQuantitySpecified
		{
			get { return minIssueQuantityFieldSpecified; }
			set { minIssueQuantityFieldSpecified = value; }
		}

		[XmlElement(Order = 4)]
		public string IssueValidityPeriodId
		{
			get { return issueValidityPeriodIdField; }
			set { issueValidityPeriodIdField = value; }
		}

		[XmlArray(Order = 5)]
		[XmlArrayItem(IsNullable = false)]
		public AdditionalProductItemMapItem[] AdditionalProductItems
		{
			get { return additionalProductItemsField; }
			set { additionalProductItemsField = value; }
		}

		[XmlElement(Order = 6)]
		public string DefaultConsumerCategoryId
		{
			get { return defaultConsumerCategoryIdField; }
			set { defaultConsumerCategoryIdField = value; }
		}

		[XmlElement(Order = 7)]
		public string DefaultPriceCategoryId
		{
			get { return defaultPriceCategoryIdField; }
			set { defaultPriceCategoryIdField = value; }
		}

		[XmlElement(Order = 8)]
		[DefaultValue(false)]
		public bool ExternalContingentManagement
		{
			get { return externalContingentManagementField; }
			set { externalContingentManagementField = value; }
		}

		[XmlElement(Order = 9)]
		[DefaultValue(false)]
		public bool InternalContingent
		{
			get { return internalContingentField; }
			set { internalContingentField = value; }
		}

		protected void ConvertArguments(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, out Guid id, out string name, out string description, out List<TorvoZo.Oss.Common.LocalizedText> localizedName, out List<TorvoZo.Oss.Common.LocalizedText> localizedDescription, out string accountNumber, out ulong sortOrder, out TorvoZo.Oss.Inventory.Category productCategory, out TorvoZo.Oss.Inventory.Category consumerCategory, out TorvoZo.Oss.Inventory.Category priceCategory, out Guid? defaultConsumerCategoryId, out Guid? defaultPriceCategoryId, out bool additionalProductOnly, out TorvoZo.Oss.Inventory.TaxModel taxModel, out bool automaticReceipt, out bool reservedForSpecialUseCase, out string externalId, out bool active, out DataDeletionMode? contactDataDeletionMode, out int? contactDataDeletionOffsetDays, out Common.Quantity minIssueQuantity, out Common.Quantity maxIssueQuantity, out TorvoZo.Common.Financial.Money minVariablePrice, out TorvoZo.Common.Financial.Money maxVariablePrice, out TorvoZo.Oss.Common.Time.TimePeriod issueValidityPeriod, out bool contactRequired, out bool externalContingentManagement, out bool internalContingentManagement)
		{
			ConvertArguments(context, catalog, out id, out name, out description, out localizedName, out localizedDescription, out accountNumber, out sortOrder, out productCategory, out consumerCategory, out priceCategory, out additionalProductOnly, out taxModel, out automaticReceipt, out reservedForSpecialUseCase, out externalId, out active, out contactDataDeletionMode, out contactDataDeletionOffsetDays);
			maxIssueQuantity = new Common.Quantity(999, QuantityUnit.ItemQuantityUnit);
			if (MinIssueQuantitySpecified)
			{
				minIssueQuantity = new Common.Quantity(System.Convert.ToDecimal(MinIssueQuantity), QuantityUnit.ItemQuantityUnit);
			}
			else
			{
				minIssueQuantity = new Common.Quantity(1, QuantityUnit.ItemQuantityUnit);
			}
			if (MaxIssueQuantitySpecified)
			{
				maxIssueQuantity = new Common.Quantity(System.Convert.ToDecimal(MaxIssueQuantity), QuantityUnit.ItemQuantityUnit);
			}
			else
			{
				maxIssueQuantity = new Common.Quantity(999, QuantityUnit.ItemQuantityUnit);
			}
			minVariablePrice = TorvoZo.Common.Financial.Money.Zero;
			maxVariablePrice = TorvoZo.Common.Financial.Money.Zero;
			if (VariablePriceInput != null)
			{
				if (VariablePriceInput.VariablePriceMin != null)
				{
					minVariablePrice = VariablePriceInput.VariablePriceMin.Convert(context);
				}
				if (VariablePriceInput.VariablePriceMax != null)
				{
					maxVariablePrice = VariablePriceInput.VariablePriceMax.Convert(context);
				}
			}
			if (!string.IsNullOrEmpty(IssueValidityPeriodId))
			{
				if (catalog != null)
				{
					issueValidityPeriod = catalog.GetTimePeriod(new Guid(IssueValidityPeriodId));
				}
				else
				{
					issueValidityPeriod = context.ResolveReference<TorvoZo.Oss.Common.Time.TimePeriod>(IssueValidityPeriodId);
				}
			}
			else
			{
				issueValidityPeriod = null;
			}
			contactRequired = ContactRequired;
			externalContingentManagement = ExternalContingentManagement;
			internalContingentManagement = InternalContingent;
			defaultConsumerCategoryId = null;
			if (!string.IsNullOrEmpty(DefaultConsumerCategoryId))
			{
				defaultConsumerCategoryId = new Guid(DefaultConsumerCategoryId);
			}
			defaultPriceCategoryId = null;
			if (!string.IsNullOrEmpty(DefaultPriceCategoryId))
			{
				defaultPriceCategoryId = new Guid(DefaultPriceCategoryId);
			}
		}

		protected override void AddValues(TorvoZo.Oss.Inventory.Product product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, Guid? defaultConsumerCategoryId, Guid? defaultPriceCategoryId)
		{
			base.AddValues(product, context, catalog, defaultConsumerCategoryId, defaultPriceCategoryId);
			TorvoZo.Oss.Inventory.MerchandizeProduct wpProduct = product as TorvoZo.Oss.Inventory.MerchandizeProduct;
			if (wpProduct != null)
			{
				// These properties are optional.
				wpProduct.DefaultConsumerCategory = MerchandizeProduct.GetConsumerCategoryForId(wpProduct, defaultConsumerCategoryId);
				wpProduct.DefaultPriceCategory = MerchandizeProduct.GetPriceCategoryForId(wpProduct, defaultPriceCategoryId);
			}
			AddAdditionalProducts((TorvoZo.Oss.Inventory.MerchandizeProduct)product, context, catalog);
		}

		private static TorvoZo.Oss.Inventory.Category GetConsumerCategoryForId(TorvoZo.Oss.Inventory.Product product, Guid? consumerCategoryId)
		{
			if (product == null)
				throw new ArgumentNullException("product");

			TorvoZo.Oss.Inventory.Category consumerCategory = null;
			if (consumerCategoryId.HasValue && product.HasConsumerCategory)
			{
				if (product.ConsumerCategory.AttributeInstance.IsUnassigned)
				{
					try
					{
						consumerCategory = new TorvoZo.Oss.Inventory.Category(product.ConsumerCategory.AttributeInstance.ModifyValue(consumerCategoryId.ToString()));
					}
					catch (Exception ex)
					{
						Trace.Write(string.Format("MerchandizeProduct.Convert: Error converting default consumer category ID: '{0}', ExceptionMessage: '{1}'", consumerCategoryId.ToString().ToString(), ex.Message), System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
					}
				}
				else
				{
					consumerCategory = product.ConsumerCategory;
				}
			}

			return consumerCategory;
		}

		private static TorvoZo.Oss.Inventory.Category GetPriceCategoryForId(TorvoZo.Oss.Inventory.Product product, Guid? priceCategoryId)
		{
			if (product == null)
				throw new ArgumentNullException("product");

			TorvoZo.Oss.Inventory.Category priceCategory = null;
			if (priceCategoryId.HasValue && product.HasPriceCategory)
			{
				if (product.PriceCategory.AttributeInstance.IsUnassigned)
				{
					try
					{
						priceCategory = new TorvoZo.Oss.Inventory.Category(product.PriceCategory.AttributeInstance.ModifyValue(priceCategoryId.ToString()));
					}
					catch (Exception ex)
					{
						Trace.Write(string.Format("MerchandizeProduct.Convert: Error converting default price category ID: '{0}', ExceptionMessage: '{1}'", priceCategoryId.ToString().ToString(), ex.Message), System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
					}
				}
				else
				{
					priceCategory = product.PriceCategory;
				}
			}

			return priceCategory;
		}

		public override TorvoZo.Oss.Inventory.Product Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, bool includeLocalizedNames)
		{
			Guid id;
			string name;
			string description;
			List<TorvoZo.Oss.Common.LocalizedText> localizedName;
			List<TorvoZo.Oss.Common.LocalizedText> localizedDescription;
			string accountNumber;
			ulong sortOrder;
			TorvoZo.Oss.Inventory.Category productCategory;
			TorvoZo.Oss.Inventory.Category consumerCategory;
			TorvoZo.Oss.Inventory.Category priceCategory;
			Guid? defaultConsumerCategoryId;
			Guid? defaultPriceCategoryId;
			bool additionalProductOnly;
			TorvoZo.Oss.Inventory.TaxModel taxModel;
			bool automaticReceipt;
			bool reservedForSpecialUseCase;
			string externalId;
			bool active;
			DataDeletionMode? contactDataDeletionMode;
			int? contactDataDeletionOffsetDays;
			Common.Quantity minIssueQuantity;
			Common.Quantity maxIssueQuantity;
			TorvoZo.Common.Financial.Money minVariablePrice;
			TorvoZo.Common.Financial.Money maxVariablePrice;
			TorvoZo.Oss.Common.Time.TimePeriod issueValidityPeriod;
			ConvertArguments(context, catalog, out id, out name, out description, out localizedName, out localizedDescription, out accountNumber, out sortOrder, out productCategory, out consumerCategory, out priceCategory, out defaultConsumerCategoryId, out defaultPriceCategoryId, out additionalProductOnly, out taxModel, out automaticReceipt, out reservedForSpecialUseCase, out externalId, out active, out contactDataDeletionMode, out contactDataDeletionOffsetDays, out minIssueQuantity, out maxIssueQuantity, out minVariablePrice, out maxVariablePrice, out issueValidityPeriod, out contactRequiredField, out externalContingentManagementField, out internalContingentField);
			var newProduct = new TorvoZo.Oss.Inventory.MerchandizeProduct(id, name, description, accountNumber, sortOrder, productCategory, consumerCategory, priceCategory, additionalProductOnly, taxModel, automaticReceipt, reservedForSpecialUseCase, externalId, active, contactDataDeletionMode, contactDataDeletionOffsetDays, minIssueQuantity, maxIssueQuantity, minVariablePrice, maxVariablePrice, issueValidityPeriod, contactRequiredField, externalContingentManagementField, internalContingentField);
			if (includeLocalizedNames)
			{
				if (localizedName != null)
				{
					foreach (var locText in localizedName)
					{
						newProduct.LocalizedName.Add(locText);
					}
				}
				if (localizedDescription != null)
				{
					foreach (var locText in localizedDescription)
					{
						newProduct.LocalizedDescription.Add(locText);
					}
				}
			}
			AddValues(newProduct, context, catalog, defaultConsumerCategoryId, defaultPriceCategoryId);
			return newProduct;
		}

		protected void AddAdditionalProducts(TorvoZo.Oss.Inventory.MerchandizeProduct product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
		{
			if (product == null)
				throw new ArgumentNullException("product");
			if (AdditionalProductItems != null)
			{
				foreach (var addProductItem in AdditionalProductItems)
				{
					var additionalOferKey = addProductItem?.Key;
					var additionalOferValue = addProductItem?.Value;
					if (additionalOferKey != null)
					{
						TorvoZo.Oss.Inventory.Category additionalConsumerCategory = null;
						if (additionalOferKey.ConsumerCategoryId != null)
						{
							// Create category in underlying product category tree.
							try
							{
								additionalConsumerCategory = catalog != null ? catalog.CreateConsumerCategory(product.ConsumerCategory, additionalOferKey.ConsumerCategoryId) : context.CreateConsumerCategory(product.ConsumerCategory, additionalOferKey.ConsumerCategoryId, product.Name);
							}
							catch (Exception ex)
							{
								Trace.Write("InventoryServiceTypes.AddAdditionalProducts() for consumer category '" + additionalOferKey.ConsumerCategoryId + "' failed - Details=" + ex.Message, System.Diagnostics.TraceLevel.Error, "Inventory", "OSS");
								throw;
							}
						}

						TorvoZo.Oss.Inventory.Category additionalPriceCategory = null;
						if (additionalOferKey.PriceCategoryId != null)
						{
							// Create category in underlying product category tree.
							try
							{
								additionalPriceCategory = catalog != null ? catalog.CreatePriceCategory(product.PriceCategory, additionalOferKey.PriceCategoryId) : context.CreatePriceCategory(product.PriceCategory, additionalOferKey.PriceCategoryId, product.Name);
							}
							catch (Exception ex)
							{
								Trace.Write("InventoryServiceTypes.AddAdditionalProducts() for price category '" + additionalOferKey.PriceCategoryId + "' failed - Details=" + ex.Message, System.Diagnostics.TraceLevel.Error, "Inventory", "OSS");
								throw;
							}
						}
						product.AddAdditionalProductItem(additionalConsumerCategory, additionalPriceCategory, additionalOferValue.AdditionalProductItem.Convert(context, catalog));
					}
					else
					{
						product.AddAdditionalProductItem(null, null, addProductItem.Value.AdditionalProductItem.Convert(context, catalog));
					}
				}
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class VariablePriceInput 
	{
		private Money variablePriceMinField;
		private Money variablePriceMaxField;

		[XmlElement(Order = 0)]
		public Money VariablePriceMin
		{
			get { return variablePriceMinField; }
			set { variablePriceMinField = value; }
		}

		[XmlElement(Order = 1)]
		public Money VariablePriceMax
		{
			get { return variablePriceMaxField; }
			set { variablePriceMaxField = value; }
		}

		public VariablePriceInput()
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commondata")]
	public class Money
	{
		private decimal amountField;
		private CurrencyCodeEnum currencyCodeField;

		[XmlElement(Order = 0)]
		public decimal Amount
		{
			get { return amountField; }
			set { amountField = value; }
		}

		[XmlElement(Order = 1)]
		public CurrencyCodeEnum CurrencyCode
		{
			get { return currencyCodeField; }
			set { currencyCodeField = value; }
		}

		public Money()
		{
		}

		public TorvoZo.Common.Financial.Money Convert(ConversionContext context)
		{
			return new TorvoZo.Common.Financial.Money(this.Amount, context.GetCurrency(this.CurrencyCode.ToString()));
		}

		public override string ToString()
		{
			return this.Amount.ToString() + " " + this.CurrencyCode.ToString();
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class AdditionalProductItemMapItem
	{
		private AdditionalProductItemMapItemKey keyField;
		private AdditionalProductItemMapItemValue valueField;

		[XmlElement(Order = 0)]
		public AdditionalProductItemMapItemKey Key
		{
			get { return keyField; }
			set { keyField = value; }
		}

		[XmlElement(Order = 1)]
		public AdditionalProductItemMapItemValue Value
		{
			get { return valueField; }
			set { valueField = value; }
		}

		public AdditionalProductItemMapItem()
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class AdditionalProductItemMapItemKey
	{
		private string consumerCategoryIdField;
		private string priceCategoryIdField;

		[XmlElement(Order = 0)]
		public string ConsumerCategoryId
		{
			get { return consumerCategoryIdField; }
			set { consumerCategoryIdField = value; }
		}

		[XmlElement(Order = 1)]
		public string PriceCategoryId
		{
			get { return priceCategoryIdField; }
			set { priceCategoryIdField = value; }
		}

		public AdditionalProductItemMapItemKey()
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class AdditionalProductItemMapItemValue
	{
		private AdditionalProductItem additionalProductItemField;

		[XmlElement(Order = 0)]
		public AdditionalProductItem AdditionalProductItem
		{
			get { return additionalProductItemField; }
			set { additionalProductItemField = value; }
		}

		public AdditionalProductItemMapItemValue()
		{
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class AdditionalProductItem 
	{
		private string productIdField;
		private ulong quantityField;
		private AdditionalProductUsageEnum usageTypeField;
		private bool issueOnSameTicketField;
		private string[] consumerCategoryIdsField;
		private Attribute[] attributesField;
		private PrintMaskMapItem[] printMaskMapField;

		[XmlElement(Order = 0)]
		public string ProductId
		{
			get { return productIdField; }
			set { productIdField = value; }
		}

		[XmlElement(Order = 1)]
		public ulong Quantity
		{
			get { return quantityField; }
			set { quantityField = value; }
		}

		[XmlElement(Order = 2)]
		public AdditionalProductUsageEnum UsageType
		{
			get { return usageTypeField; }
			set { usageTypeField = value; }
		}

		[XmlElement(Order = 3)]
		public bool IssueOnSameTicket
		{
			get { return issueOnSameTicketField; }
			set { issueOnSameTicketField = value; }
		}

		[XmlArray(Order = 4)]
		[XmlArrayItem("CategoryId", Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
		public string[] ConsumerCategoryIds
		{
			get { return consumerCategoryIdsField; }
			set { consumerCategoryIdsField = value; }
		}

		[XmlArray(Order = 5)]
		[XmlArrayItem(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
		public Attribute[] Attributes
		{
			get { return attributesField; }
			set { attributesField = value; }
		}

		[XmlArray(Order = 6)]
		[XmlArrayItem(IsNullable = false)]
		public PrintMaskMapItem[] PrintMaskMap
		{
			get { return printMaskMapField; }
			set { printMaskMapField = value; }
		}

		public AdditionalProductItem()
		{
		}

		public TorvoZo.Oss.Inventory.AdditionalProductItem Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
		{
			ObjectAttributesCollection attributes = new ObjectAttributesCollection();
			if (Attributes != null)
			{
				foreach (Attribute attribute in Attributes)
				{
					attributes.Add(catalog != null ? attribute.Convert(context, catalog, null) : attribute.Convert(context));
				}
			}
			TorvoZo.Oss.Inventory.AdditionalProductItem addProductItem = new TorvoZo.Oss.Inventory.AdditionalProductItem(null, new Common.Quantity(System.Convert.ToDecimal(Quantity), QuantityUnit.ItemQuantityUnit), (TorvoZo.Oss.Inventory.AdditionalProductItem.UsageType)Enum.Parse(typeof(TorvoZo.Oss.Inventory.AdditionalProductItem.UsageType), UsageType.ToString()), attributes, IssueOnSameTicket, catalog != null ? catalog.CreateConsumerCategory(ConsumerCategoryIds) : context.CreateConsumerCategory(ConsumerCategoryIds));
			if (catalog != null)
			{
				TorvoZo.Oss.Inventory.Product product = catalog.GetProduct(new Guid(ProductId));
				if (product != null)
				{
					addProductItem.Product = product;
				}
				else
				{
					throw new InvalidOperationException(string.Format("Error converting AdditionalProductItem, Product with ID '{0}' not found in catalog.", this.ProductId));
				}
			}
			else
			{
				if (context.ContainsFinished(ProductId))
				{
					addProductItem.Product = context.GetProduct(ProductId);
				}
				else
				{
					context.RegisterForFixup(addProductItem, ProductId);
				}
			}
			AddPrintInfos(addProductItem, context, catalog);
			return addProductItem;
		}

		protected void AddPrintInfos(TorvoZo.Oss.Inventory.AdditionalProductItem additionalProductItem, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
		{
			if (PrintMaskMap != null)
			{
				foreach (PrintMaskMapItem item in PrintMaskMap)
				{
					PrintMaskMapItemKey key = item.Key;
					PrintMaskMapItemValue value = item.Value;

					List<AttributeInstance> attributeInstances = new List<AttributeInstance>();
					if (key.Attributes != null)
					{
						foreach (Attribute att in key.Attributes)
						{
							attributeInstances.Add(catalog != null ? att.Convert(context, catalog, null) : att.Convert(context));
						}
					}
					if (key.ConsumerCategoryId != null)
					{
						attributeInstances.Add((catalog != null ? catalog.CreateConsumerCategory(key.ConsumerCategoryId).AttributeInstance : context.CreateConsumerCategory(key.ConsumerCategoryId).AttributeInstance));
					}
					if (key.PriceCategoryId != null)
					{
						attributeInstances.Add((catalog != null ? catalog.CreatePriceCategory(key.PriceCategoryId).AttributeInstance : context.CreatePriceCategory(key.PriceCategoryId).AttributeInstance));
					}
					Filter filter = Filter.CreateFilter(attributeInstances);
					
					TorvoZo.Oss.Common.Ticketing.PrintMask printMask = null;
					if (value.PrintMaskId != null)
					{
						if (catalog != null)
							printMask = catalog.GetPrintMask(new Guid(value.PrintMaskId));
						else
							printMask = context.ResolveReference<TorvoZo.Oss.Common.Ticketing.PrintMask>(value.PrintMaskId);
					}

					TorvoZo.Oss.Common.Ticketing.TicketMedia ticketMedia = null;
					if (value.TicketMediaId != null)
					{
						if (catalog != null)
							ticketMedia = catalog.GetTicketMedia(new Guid(value.TicketMediaId));
						else
							ticketMedia = context.ResolveReference<TorvoZo.Oss.Common.Ticketing.TicketMedia>(value.TicketMediaId);
					}

					var key0 = (TicketMediaType)Enum.Parse(typeof(TicketMediaType), key.TicketMediaType.ToString());

					string printMaskPrinterType = null;
					if (printMask != null)
						printMaskPrinterType = printMask.PrinterType;

					var key1 = new PrintInfoFilter(key0, filter, (PrintMaskUsage)Enum.Parse(typeof(PrintMaskUsage), key.PrintMaskUsage.ToString()), printMaskPrinterType);
					additionalProductItem.AddPrintInfo(key1, ticketMedia, printMask);
				}
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class PrintMaskMapItem
	{
		private PrintMaskMapItemKey keyField;
		private PrintMaskMapItemValue valueField;

		[XmlElement(Order = 0)]
		public PrintMaskMapItemKey Key
		{
			get { return keyField; }
			set { keyField = value; }
		}

		[XmlElement(Order = 1)]
		public PrintMaskMapItemValue Value
		{
			get { return valueField; }
			set { valueField = value; }
		}

		public PrintMaskMapItem()
		{
		}

		public override string ToString()
		{
			return "[ConsumerCategory:" + this.Key.ConsumerCategoryId + ", PriceCategory:" + this.Key.PriceCategoryId + ", PrintMaskUsage:" + this.Key.PrintMaskUsage.ToString() + ", TicketMediaType:" + this.Key.TicketMediaType.ToString() + "]" ;
		}
	}

	[System.CodeDom.Compiler.GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
	[System.Diagnostics.DebuggerStepThrough]
	[XmlType(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
	public class PrintMaskMapItemKey
	{
		private TicketMediaTypeEnum ticketMediaTypeField;
		private string consumerCategoryIdField;
		private string priceCategoryIdField;
		private Attribute[] attributesField;
		private PrintMaskUsageEnum printMaskUsageField;

		[XmlElement(Order = 0)]
		public TicketMediaTypeEnum TicketMediaType
		{
			get { return ticketMediaTypeField; }
			set { ticketMediaTypeField = value; }
		}

		[XmlElement(Order = 1)]
		public string ConsumerCategoryId
		{
			get { return consumerCategoryIdField; }
			set { consumerCategoryIdField = value; }
		}

		[XmlElement(Order = 2)]
		public string PriceCategoryId
		{
			get { return priceCategoryIdField; }
			set { priceCategoryIdField = value; }
		}

		[XmlArray(Order = 3)]
		[XmlArrayItem(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable = false)]
		public Attribute[] Attributes
		{
			get { return attributesField; }
			set { attributesField = value; }
		}

		[XmlElement(Order = 4)]
		public PrintMaskUsageEnum PrintMaskUsage
		{
			get { return printMaskUsageField; }
			set { printMaskUsageField = value; }
		}

		public PrintMaskMapItemKey()
		{
		}
	}
}
