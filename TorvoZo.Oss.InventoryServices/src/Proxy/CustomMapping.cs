namespace TorvoZo.Oss.InventoryServices.Proxy
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Xml.Serialization;

  using TorvoZo.Oss.Common;
  using TorvoZo.Oss.Common.Attributes;
  using TorvoZo.Oss.Common.Time;
  using TorvoZo.Oss.Inventory;
  using TorvoZo.Common.Financial;

  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
  [DebuggerStepThroughAttribute()]
  [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
  public class PrintMaskMapItemValue {
    
    private string ticketMediaIdField;
    
    private string printMaskIdField;
    
    [XmlElementAttribute(Order=0)]
    public string TicketMediaId {
      get {
        return this.ticketMediaIdField;
      }
      set {
        this.ticketMediaIdField = value;
      }
    }
    
    [XmlElementAttribute(Order=1)]
    public string PrintMaskId {
      get {
        return this.printMaskIdField;
      }
      set {
        this.printMaskIdField = value;
      }
    }
  }


  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
  [DebuggerStepThroughAttribute()]
  [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
  public class PackageProduct : MerchandizeProduct {
    
    private ulong minItemQuantityField;
    
    private bool minItemQuantityFieldSpecified;
    
    private PackageItem[] packageItemsField;
    
    [XmlElementAttribute(Order=0)]
    public ulong MinItemQuantity {
      get {
        return this.minItemQuantityField;
      }
      set {
        this.minItemQuantityField = value;
      }
    }
    
    [XmlIgnoreAttribute()]
    public bool MinItemQuantitySpecified {
      get {
        return this.minItemQuantityFieldSpecified;
      }
      set {
        this.minItemQuantityFieldSpecified = value;
      }
    }
    
    [XmlArrayAttribute(Order=1)]
    [XmlArrayItemAttribute(IsNullable=false)]
    public PackageItem[] PackageItems {
      get {
        return this.packageItemsField;
      }
      set {
        this.packageItemsField = value;
      }
    }

    protected void ConvertArguments(
      ConversionContext context,
      TorvoZo.Oss.Inventory.Catalog catalog,
      out Guid id,
      out string name,
      out string description,
      out List<TorvoZo.Oss.Common.LocalizedText> localizedName,
      out List<TorvoZo.Oss.Common.LocalizedText> localizedDescription,
      out string accountNumber,
      out ulong sortOrder,
      out TorvoZo.Oss.Inventory.Category productCategory,
      out TorvoZo.Oss.Inventory.Category consumerCategory,
      out TorvoZo.Oss.Inventory.Category priceCategory,
      out Guid? defaultConsumerCategoryId,
      out Guid? defaultPriceCategoryId,
      out bool additionalProductOnly,
      out TorvoZo.Oss.Inventory.TaxModel taxModel,
      out bool automaticReceipt,
      out bool reservedForSpecialUseCase,
      out string externalId,
      out bool active,
      out DataDeletionMode? contactDataDeletionMode,
      out int? contactDataDeletionOffsetDays,
      out Quantity minIssueQuantity,
      out Quantity maxIssueQuantity,
      out TorvoZo.Common.Financial.Money minVariablePrice,
      out TorvoZo.Common.Financial.Money maxVariablePrice,
      out TorvoZo.Oss.Common.Time.TimePeriod issueValidityPeriod,
      out Quantity minItemQuantity,
      out bool contactRequired,
      out bool externalContingentManagement,
      out bool internalContingentManagement)
    {
      this.ConvertArguments(
        context,
        catalog,
        out id,
        out name,
        out description,
        out localizedName,
        out localizedDescription,
        out accountNumber,
        out sortOrder,
        out productCategory,
        out consumerCategory,
        out priceCategory,
        out defaultConsumerCategoryId,
        out defaultPriceCategoryId,
        out additionalProductOnly,
        out taxModel,
        out automaticReceipt,
        out reservedForSpecialUseCase,
        out externalId,
        out active,
        out contactDataDeletionMode,
        out contactDataDeletionOffsetDays,
        out minIssueQuantity,
        out maxIssueQuantity,
        out minVariablePrice,
        out maxVariablePrice,
        out issueValidityPeriod,
        out contactRequired,
        out externalContingentManagement,
        out internalContingentManagement);


      minItemQuantity = new Quantity(1, QuantityUnit.ItemQuantityUnit);
      if ((this.MinItemQuantitySpecified) && (this.MinItemQuantity > 0))
      {
        minItemQuantity = new Quantity(System.Convert.ToDecimal(this.MinItemQuantity), QuantityUnit.ItemQuantityUnit);
      }
      else
      {
        minItemQuantity = new Quantity(1, QuantityUnit.ItemQuantityUnit);
      }
    }

    protected override void AddValues(TorvoZo.Oss.Inventory.Product product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, Guid? defaultConsumerCategoryId, Guid? defaultPriceCategoryId)
    {
      base.AddValues(product, context, catalog, defaultConsumerCategoryId, defaultPriceCategoryId);
      this.AddPackageItems((Package)product, context, catalog);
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
      bool additionalProductOnlyUnused;
      TorvoZo.Oss.Inventory.TaxModel taxModel;
      bool automaticReceipt;
      bool reservedForSpecialUseCase;
      string externalId;
      bool active;
      DataDeletionMode? contactDataDeletionMode;
      int? contactDataDeletionOffsetDays;
      Quantity minIssueQuantity;
      Quantity maxIssueQuantity;
      TorvoZo.Common.Financial.Money minVariablePrice;
      TorvoZo.Common.Financial.Money maxVariablePrice;
      TorvoZo.Oss.Common.Time.TimePeriod issueValidityPeriod;
      Quantity minItemQuantityUnused;
      bool contactRequired;
      bool externalContingentManagement;
      bool internalContingentManagement;

      this.ConvertArguments(
        context,
        catalog,
        out id,
        out name,
        out description,
        out localizedName,
        out localizedDescription,
        out accountNumber,
        out sortOrder,
        out productCategory,
        out consumerCategory,
        out priceCategory,
        out defaultConsumerCategoryId,
        out defaultPriceCategoryId,
        out additionalProductOnlyUnused,
        out taxModel,
        out automaticReceipt,
        out reservedForSpecialUseCase,
        out externalId,
        out active,
        out contactDataDeletionMode,
        out contactDataDeletionOffsetDays,
        out minIssueQuantity,
        out maxIssueQuantity,
        out minVariablePrice,
        out maxVariablePrice,
        out issueValidityPeriod,
        out minItemQuantityUnused,
        out contactRequired,
        out externalContingentManagement,
        out internalContingentManagement);

      Package product = new Package(
        id,
        name,
        description,
        accountNumber,
        sortOrder,
        productCategory,
        consumerCategory,
        priceCategory,
        additionalProductOnlyUnused,
        taxModel,
        automaticReceipt,
        reservedForSpecialUseCase,
        externalId,
        active,
        contactDataDeletionMode,
        contactDataDeletionOffsetDays,
        minIssueQuantity,
        maxIssueQuantity,
        minVariablePrice,
        maxVariablePrice,
        issueValidityPeriod,
        minItemQuantityUnused,
        contactRequired,
        externalContingentManagement,
        internalContingentManagement);

      if (includeLocalizedNames)
      {
        if (localizedName != null)
        {
          foreach (TorvoZo.Oss.Common.LocalizedText name1 in localizedName)
          {
            product.LocalizedName.Add(name1);
          }
        }
        
        if (localizedDescription != null)
        {
          foreach (TorvoZo.Oss.Common.LocalizedText description1 in localizedDescription)
          {
            product.LocalizedDescription.Add(description1);
          }
        }
      }

      this.AddValues(product, context, catalog, defaultConsumerCategoryId, defaultPriceCategoryId);
      return product;
    }

    protected void AddPackageItems(Package product, ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
    {
      var packageItems = new List<TorvoZo.Oss.Inventory.PackageItem>();
      foreach (var packageItem in this.PackageItems)
      {
        packageItems.Add(packageItem.Convert(context, catalog));
      }

      packageItems.Sort(SortPackageItems);

      foreach (var packageItem in packageItems)
      {
        product.AddPackageItem(packageItem);
      }
    }

    public static int SortPackageItems(TorvoZo.Oss.Inventory.PackageItem packageItem1, TorvoZo.Oss.Inventory.PackageItem packageItem2)
    {
      var packageItem1SortOrder = default(short);
      var packageItem2SortOrder = default(short);

      if (packageItem1.SortOrder != null)
      {
        packageItem1SortOrder = (short)packageItem1.SortOrder;
      }

      if (packageItem2.SortOrder != null)
      {
        packageItem2SortOrder = (short)packageItem2.SortOrder;
      }

      return packageItem1SortOrder.CompareTo(packageItem2SortOrder);
    }
  }

  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
  [DebuggerStepThroughAttribute()]
  [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
  public class PackageItem {
    
    private string productIdField;
    
    private ulong quantityField;
    
    private VariableQuantityInput variablePackageItemField;
    
    private string consumerCategoryIdField;
    
    private Attribute[] attributesField;

    private ulong sortOrderField;

    private bool sortOrderFieldSpecified;
    
    [XmlElementAttribute(Order=0)]
    public string ProductId {
      get {
        return this.productIdField;
      }
      set {
        this.productIdField = value;
      }
    }
    
    [XmlElementAttribute(Order=1)]
    public ulong Quantity {
      get {
        return this.quantityField;
      }
      set {
        this.quantityField = value;
      }
    }
    
    [XmlElementAttribute(Order=2)]
    public VariableQuantityInput VariablePackageItem {
      get {
        return this.variablePackageItemField;
      }
      set {
        this.variablePackageItemField = value;
      }
    }
    
    [XmlElementAttribute(Order=3)]
    public string ConsumerCategoryId {
      get {
        return this.consumerCategoryIdField;
      }
      set {
        this.consumerCategoryIdField = value;
      }
    }
    
    [XmlArrayAttribute(Order=4)]
    [XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata", IsNullable=false)]
    public Attribute[] Attributes {
      get {
        return this.attributesField;
      }
      set {
        this.attributesField = value;
      }
    }

    [XmlElementAttribute(Order = 5)]
    public ulong SortOrder
    {
      get
      {
        return this.sortOrderField;
      }
      set
      {
        this.sortOrderField = value;
      }
    }

    [XmlIgnoreAttribute()]
    public bool SortOrderSpecified
    {
      get
      {
        return this.sortOrderFieldSpecified;
      }
      set
      {
        this.sortOrderFieldSpecified = value;
      }
    }

    public TorvoZo.Oss.Inventory.PackageItem Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
    {
      TorvoZo.Oss.Inventory.PackageItem product;
      var quantity = new TorvoZo.Oss.Common.Quantity(System.Convert.ToDecimal(this.Quantity), QuantityUnit.ItemQuantityUnit);
      var consumerCategory = (TorvoZo.Oss.Inventory.Category)null;
      var attributes = new ObjectAttributesCollection();
      TorvoZo.Oss.Inventory.Product performingProduct;

      if (this.Attributes != null)
      {
        foreach (var attribute in this.Attributes)
        {
          attributes.Add(catalog != null ? attribute.Convert(context, catalog) : attribute.Convert(context));
        }
      }

      performingProduct = null;
      if (catalog != null)
      {
        performingProduct = catalog.GetProduct(new Guid(this.ProductId));
      }
      else if (context.ContainsFinished(this.ProductId))
      {
        performingProduct = context.GetProduct(this.ProductId);
      }

      if (!string.IsNullOrEmpty(this.ConsumerCategoryId))
      {
        consumerCategory = catalog != null ?
          catalog.CreateConsumerCategory(this.ConsumerCategoryId) :
          context.CreateConsumerCategory(this.ConsumerCategoryId, performingProduct);
      }

      if (this.VariablePackageItem != null)
      {
        var minQuantity = TorvoZo.Oss.Common.Quantity.Zero;

        if (this.VariablePackageItem.MinQuantitySpecified)
        {
          minQuantity = new TorvoZo.Oss.Common.Quantity(System.Convert.ToDecimal(this.VariablePackageItem.MinQuantity), QuantityUnit.ItemQuantityUnit);
        }

        var maxQuantity = TorvoZo.Oss.Common.Quantity.Zero;
        if (this.VariablePackageItem.MaxQuantitySpecified)
        {
          maxQuantity = new TorvoZo.Oss.Common.Quantity(System.Convert.ToDecimal(this.VariablePackageItem.MaxQuantity), QuantityUnit.ItemQuantityUnit);
        }

        product = new TorvoZo.Oss.Inventory.PackageItem(
            quantity,
            minQuantity,
            maxQuantity,
            performingProduct,
            attributes,
            consumerCategory);
      }
      else
      {
        product = new TorvoZo.Oss.Inventory.PackageItem(
            quantity,
            performingProduct,
            attributes,
            consumerCategory);
      }

      if (this.SortOrderSpecified)
      {
        product.SortOrder = this.SortOrder;
      }

      if (performingProduct == null)
      {
        if (catalog != null)
        {
          throw new InvalidOperationException(string.Format("Error converting PackageItem, Product with ID '{0}' not found in catalog.", this.ProductId));
        }

        context.RegisterForFixup(product, this.ProductId);
      }

      return product;
    }
  }

  [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
  [DebuggerStepThroughAttribute()]
  [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
  public class VariableQuantityInput {
    
    private ulong minQuantityField;
    
    private bool minQuantityFieldSpecified;
    
    private ulong maxQuantityField;
    
    private bool maxQuantityFieldSpecified;
    
    [XmlElementAttribute(Order=0)]
    public ulong MinQuantity {
      get {
        return this.minQuantityField;
      }
      set {
        this.minQuantityField = value;
      }
    }
    
    [XmlIgnoreAttribute()]
    public bool MinQuantitySpecified {
      get {
        return this.minQuantityFieldSpecified;
      }
      set {
        this.minQuantityFieldSpecified = value;
      }
    }
    
    [XmlElementAttribute(Order=1)]
    public ulong MaxQuantity {
      get {
        return this.maxQuantityField;
      }
      set {
        this.maxQuantityField = value;
      }
    }
    
    [XmlIgnoreAttribute()]
    public bool MaxQuantitySpecified {
      get {
        return this.maxQuantityFieldSpecified;
      }
      set {
        this.maxQuantityFieldSpecified = value;
      }
    }
  }
}
