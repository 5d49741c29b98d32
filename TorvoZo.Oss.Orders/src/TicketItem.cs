using System;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.Inventory;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// A <see cref="TicketItem"/> represents a single ticket that belongs to a <see cref="TicketOrderItem"/>.
  /// </summary>
  [Serializable]
  public class TicketItem : TicketItemBase
  {
    #region fields

    /// <summary>
    /// Backing store for the <see cref="Id"/> property.
    /// </summary>
    private Guid _id = Guid.Empty;
    
    /// <summary>
    /// Holds every identification; the Identification property reads and writes only the entry at
    /// index 0.
    /// </summary>
    private IList<TorvoZo.Oss.Common.Identifications.Identification> _identifications =
      new List<TorvoZo.Oss.Common.Identifications.Identification>();
    private TorvoZo.Oss.Permissions.PermissionData _permission;
    private Guid _permissionId;
    /// <summary>
    /// Used only while _permission is null; once a PermissionData is set, PermissionSerialNumber
    /// reports its serial number instead.
    /// </summary>
    private string _permissionSerialNumber; // this one is used if PermissionData is not available that contains the serial number

    private Guid _contactId;
    /// <summary>
    /// Cached contact object; ContactId's setter clears it whenever the key changes, so it never
    /// points at a different contact than _contactId.
    /// </summary>
    private Contact _contact;
    private TorvoZo.Oss.Common.Photo _contactImage;

    private TicketOrderItem _parentTicketOrderItem;
    private AdditionalProductItem _additionalProductItem;

    // A 'booking' is a ticket item that does not have to been printed on a DataCarrier.
    // Note that there is also the concept of an order with bookings only, which is 
    // conceptually different.
    private bool _isBookingWithoutDataCarrier;

    private bool _canceled;

    private ObjectAttributesCollection _attributes = new ObjectAttributesCollection();

    private SalesStatus _salesStatus = SalesStatus.NoStatus;

    private PermissionStatus _permissionStatus = PermissionStatus.NoStatus; 

    private List<OrderStateHistory> _orderStateHistories = new List<OrderStateHistory>();

    private int _version;

    /// <summary>
    /// When true, Attributes and OrderStateHistories throw on read. Only the copy constructor sets
    /// it, from the instance being copied.
    /// </summary>
    private bool _compressed = false; // indicates if a ticketitem does not save/use state histories and attributes to keep memory foot print small

    private int? _fiscalTransactionNumber;

    private List<TicketReplacement> _ticketReplacements = new List<TicketReplacement>();

    #endregion

    #region properties

    /// <summary>
    /// Gets or sets the unique key of the <see cref="TicketItem"/>.
    /// </summary>
    public Guid Id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Gets the identifications of the <see cref="TicketItem"/>.
    /// </summary>
    public IList<Identification> Identifications
    {
      get { return _identifications; }
    }

    /// <summary>
    /// Gets or sets the first identification of the <see cref="TicketItem"/>.
    /// </summary>
    public Identification Identification
    {
      get
      {
        // With an empty list this yields null instead of throwing an index exception.
        if (_identifications.Count <= 0)
        {
          return null;
        }
        return _identifications[0];
      }
      set
      {
        // Writing replaces index 0, so entries after the first survive. On an empty list the value
        // is appended, so it becomes index 0.
        if (_identifications.Count > 0)
        {
          _identifications[0] = value;
          return;
        }
        _identifications.Add(value);
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="PermissionData"/> of the <see cref="TicketItem"/>.
    /// </summary>
    public PermissionData Permission
    {
      get { return _permission; }
      set { _permission = value; }
    }

    /// <summary>
    /// Gets or sets the unique key of the permission. If a <see cref="Permission"/> is set, its key is returned.
    /// </summary>
    public Guid PermissionId
    {
      get
      {
        // A set Permission takes precedence: its Id hides any value stored through the setter, and
        // that stored value shows again once Permission is cleared.
        if (_permission != null)
        {
          return _permission.Id;
        }
        return _permissionId;
      }
      set { _permissionId = value; }
    }

    /// <summary>
    /// Gets or sets the serial number of the permission. If a <see cref="Permission"/> is set, its serial number is returned.
    /// </summary>
    public string PermissionSerialNumber
    {
      get
      {
        if (_permission != null)
        {
          return _permission.SerialNumber;
        }
        return _permissionSerialNumber;
      }
      set { _permissionSerialNumber = value; }
    }

    /// <summary>
    /// Gets or sets the associated contact key. Changing it resets <see cref="Contact"/>.
    /// </summary>
    public Guid ContactId
    {
      get { return _contactId; }
      set
      {
        // Assigning the same key keeps the cached Contact; only an actual change drops it.
        if (_contactId != value)
        {
          _contactId = value;
          _contact = null;
        }
      }
    }

    /// <summary>
    /// Gets or sets the associated <see cref="Contact"/>.
    /// </summary>
    public Contact Contact
    {
      get { return _contact; }
      set { _contact = value; }
    }

    /// <summary>
    /// Gets or sets the image of the associated contact.
    /// </summary>
    public Photo ContactImage
    {
      get { return _contactImage; }
      set { _contactImage = value; }
    }

    /// <summary>
    /// Gets the <see cref="TicketOrderItem"/> element this instance belongs to.
    /// </summary>
    public override TicketOrderItem ParentTicketOrderItem
    {
      get { return _parentTicketOrderItem; }
    }

    /// <summary>
    /// Sets the <see cref="TicketOrderItem"/> element this instance belongs to.
    /// </summary>
    /// <param name="parentTicketOrderItem">The parent element. Must not be <see langword="null"/>.</param>
    internal void SetParentTicketOrderItem(TicketOrderItem parentTicketOrderItem)
    {
      if (parentTicketOrderItem == null)
      {
        throw new ArgumentNullException(nameof(parentTicketOrderItem));
      }
      _parentTicketOrderItem = parentTicketOrderItem;
    }

    /// <summary>
    /// Gets or sets the <see cref="AdditionalProductItem"/>.
    /// </summary>
    public AdditionalProductItem AdditionalProductItem
    {
      get { return _additionalProductItem; }
      set { _additionalProductItem = value; }
    }

    /// <summary>
    /// Gets or sets whether this ticket item is a booking that is not printed on a data carrier.
    /// </summary>
    public bool IsBookingWithoutDataCarrier
    {
      get { return _isBookingWithoutDataCarrier; }
      set { _isBookingWithoutDataCarrier = value; }
    }

    /// <summary>
    /// Gets or sets whether this ticket item is canceled.
    /// </summary>
    public bool Canceled
    {
      get { return _canceled; }
      set { _canceled = value; }
    }

    /// <summary>
    /// Gets the attributes of this ticket item.
    /// </summary>
    /// <exception cref="InvalidOperationException">The ticket item is compressed.</exception>
    public ObjectAttributesCollection Attributes
    {
      get
      {
        // This throws even though _attributes is always allocated, so the rule applies to every
        // member that goes through this property.
        if (_compressed)
        {
          throw new InvalidOperationException("compressed orders do not support attributes");
        }
        return _attributes;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="SalesStatus"/>.
    /// </summary>
    public SalesStatus SalesStatus
    {
      get { return _salesStatus; }
      set { _salesStatus = value; }
    }

    /// <summary>
    /// Gets or sets the <see cref="PermissionStatus"/>.
    /// </summary>
    public PermissionStatus PermissionStatus
    {
      get { return _permissionStatus; }
      set { _permissionStatus = value; }
    }

    /// <summary>
    /// Gets or sets the order state histories.
    /// </summary>
    /// <exception cref="InvalidOperationException">The ticket item is compressed.</exception>
    public List<OrderStateHistory> OrderStateHistories
    {
      get
      {
        if (_compressed)
        {
          throw new InvalidOperationException("compressed orders do not support order state histories");
        }
        return _orderStateHistories;
      }
      // The setter does not check _compressed, and it accepts null. After null is assigned, the
      // getter returns null.
      set { _orderStateHistories = value; }
    }

    /// <summary>
    /// Gets or sets the version.
    /// </summary>
    public int Version
    {
      get { return _version; }
      set { _version = value; }
    }

    /// <summary>
    /// Gets whether this ticket item is compressed.
    /// </summary>
    public bool Compressed
    {
      get { return _compressed; }
      private set { _compressed = value; }
    }

    /// <summary>
    /// Gets or sets the fiscal transaction number.
    /// </summary>
    public int? FiscalTransactionNumber
    {
      get { return _fiscalTransactionNumber; }
      set { _fiscalTransactionNumber = value; }
    }

    /// <summary>
    /// Gets the ticket replacements.
    /// </summary>
    public List<TicketReplacement> TicketReplacements
    {
      get { return _ticketReplacements; }
    }

    /// <summary>
    /// Gets or sets the sort order.
    /// </summary>
    public short? SortOrder { get; set; }

    /// <summary>
    /// Gets or sets the identification status.
    /// </summary>
    public IdentificationStatus? IdentificationStatus { get; set; }

    /// <summary>
    /// Gets or sets the key of the original ticket item.
    /// </summary>
    public Guid? OriginalTicketItemId { get; set; }

    /// <summary>
    /// Gets or sets the key of the next ticket item.
    /// </summary>
    public Guid? NextTicketItemId { get; set; }

    /// <summary>
    /// Returns a collection containing only this instance.
    /// </summary>
    public override TicketItemCollection AssignedTicketItems
    {
      // A new one-element collection is built on every read, so adding to it never changes this
      // item.
      get { return new TicketItemCollection() { this }; }
    }

    /// <summary>
    /// Gets or sets the ticket number.
    /// </summary>
    public int? TicketNumber { get; set; }

    #endregion

    /// <summary>
    /// Initialize a new instance of the <see cref="TicketItem"/> class.
    /// </summary>
    /// <param name="parentTicketOrderItem">A reference to the parent <see cref="TicketOrderItem"/>.</param>
    public TicketItem(TicketOrderItem parentTicketOrderItem, AdditionalProductItem additionalProductItem)
    {
      // The parent is mandatory because ToString and other members read from it without checking
      // for null. additionalProductItem may be null.
      if (parentTicketOrderItem == null)
      {
        throw new ArgumentNullException(nameof(parentTicketOrderItem));
      }
      _parentTicketOrderItem = parentTicketOrderItem;
      _additionalProductItem = additionalProductItem;
    }

    /// <summary>
    /// Initialize a new instance of the <see cref="TicketItem"/> class.
    /// </summary>
    /// <param name="id">Unique key of the <see cref="TicketItem"/>.</param>
    /// <param name="parentTicketOrderItem">A reference to the parent <see cref="TicketOrderItem"/>.</param>
    /// <param name="identification">The <see cref="Identification"/> of the ticket item. Can be <see langword="null"/>.</param>
    /// <param name="permissionId">Unique key of the <see cref="PermissionData"/> element.</param>
    /// <param name="permissionSerialNumber">The <see cref="PermissionData.SerialNumber"/>.</param>
    /// <param name="contactId">The associated <see cref="Contact.Id"/>. Set to <see cref="Guid.Empty" /> if no contact is passed.</param>
    /// <exception cref="ArgumentNullException">At least one of the given arguments is <see langword="null"/> (<see cref="Nothing"/> in Visual Basic).</exception>
    public TicketItem(Guid id, TicketOrderItem parentTicketOrderItem, Identification identification, Guid permissionId,
      string permissionSerialNumber, Guid contactId)
    {
      if (parentTicketOrderItem == null)
      {
        throw new ArgumentNullException(nameof(parentTicketOrderItem));
      }

      _id = id;
      _parentTicketOrderItem = parentTicketOrderItem;
      
      // A null identification leaves the list empty, and Identification then returns null.
      if (identification != null)
      {
        _identifications.Add(identification);
      }
      _permissionId = permissionId;
      _permissionSerialNumber = permissionSerialNumber;
      _contactId = contactId;
    }

    /// <summary>
    /// Initialize a new instance of the <see cref="TicketItem"/> class.
    /// </summary>
    /// <param name="id">Unique key of the <see cref="TicketItem"/></param>
    /// <param name="parentOrderItem">A reference to the parent <see cref="TicketOrderItem"/>.</param>
    /// <param name="identification">The <see cref="Identification"/> of the ticket item. Can be <see langword="null"/>.</param>
    /// <param name="permissionId">Unique key of the <see cref="PermissionData"/> element.</param>
    /// <param name="permissionSerialNumber">The <see cref="SerialNumber"/> of the <see cref="PermissionData"/>.</param>
    /// <param name="contactId">The associated <see cref="Contact.Id"/>. Set to <see cref="Guid.Empty" /> if no contact is passed.</param>
    /// <param name="attributes">The <see cref="ObjectAttributesCollection"/> to use. Must not be <see langword="null"/>.</param>
    /// <exception cref="ArgumentNullException">at least one of the given arguments is null (Nothing in Visual Basic)</exception>
    public TicketItem(Guid id, TicketOrderItem parentOrderItem, Identification identification, 
      Guid permissionId, string permissionSerialNumber, Guid contactId,
      ObjectAttributesCollection attributes)
      : this(id, parentOrderItem, identification, 
      permissionId, permissionSerialNumber, contactId)
    {
      // The base constructor has already run, so a null here throws after the other fields were
      // assigned. The given collection is kept by reference, not copied.
      if (attributes == null)
      {
        throw new ArgumentNullException(nameof(attributes));
      }
      _attributes = attributes;
    }

    /// <summary>
    /// This constructor is intended for cloning main attributes of a <see cref="TicketItem"/>. It <b>does not</b> clone the
    /// <see cref="ObjectAttributesCollection"/>.
    /// </summary>
    /// <param name="other">the instance from which to copy from</param>
    public TicketItem(TicketItem other)
    {
      this._id = other._id;
      foreach (var identification in other._identifications)
      {
        // Identifications and ticket replacements are cloned one by one, so editing the copy's
        // entries leaves the source untouched.
        _identifications.Add((TorvoZo.Oss.Common.Identifications.Identification)identification.Clone());
      }
      // Permission, contact, image, parent and additional product are shared references; changes
      // made through one item show up on the other.
      _permission = other._permission;
      _permissionId = other._permissionId;
      _additionalProductItem = other._additionalProductItem;
      _permissionSerialNumber = other._permissionSerialNumber;
      _permissionStatus = other._permissionStatus;
      _contactId = other._contactId;
      _contact = other._contact; // noninstance copy, only handle over reference
      _contactImage = other._contactImage;
      _parentTicketOrderItem = other._parentTicketOrderItem;
      _additionalProductItem = other._additionalProductItem;
      _isBookingWithoutDataCarrier = other._isBookingWithoutDataCarrier;
      _canceled = other._canceled;
      _salesStatus = other._salesStatus;
      _version = other._version;
      _fiscalTransactionNumber = other._fiscalTransactionNumber;
      // SortOrder gets copied below
      foreach (var ticketReplacement in other._ticketReplacements)
      {
        _ticketReplacements.Add(ticketReplacement.Clone()); // TicketReplacement: clone, so that we get real deep copy
      }
      SortOrder = other.SortOrder;
      TicketNumber = other.TicketNumber;
      IdentificationStatus = other.IdentificationStatus;
      OriginalTicketItemId = other.OriginalTicketItemId;
      NextTicketItemId = other.NextTicketItemId;
      // This is copied before the history loop below. Because that loop reads
      // other.OrderStateHistories, cloning a compressed item throws InvalidOperationException.
      _compressed = other._compressed;
      // Attributes are deep-cloned here despite the summary above. The loop reads _attributes
      // directly, so a compressed source passes this step.
      foreach (var attribute in other._attributes)
      {
        _attributes.Add((AttributeInstance)attribute.Clone());
      }
      foreach (var orderStateHistory in other.OrderStateHistories)
      {
        _orderStateHistories.Add(orderStateHistory.Clone());
      }
    }

    /// <summary>
    /// For more information see <see cref="TicketItem.TicketItem(TicketItem)"/>.
    /// </summary>
    /// <returns>clone of this instance</returns>
    public TicketItem Clone()
    {
      return new TicketItem(this);
    }

    /// <summary>
    /// Sets the string value of the attribute with the given <paramref name="key"/>. If no such attribute exists,
    /// a new one is created using <paramref name="stringAttribType"/>.
    /// </summary>
    /// <param name="stringAttribType">The attribute type, must be an <see cref="AttributeType{T}">AttributeType(of String)</see>.</param>
    /// <param name="key">The key of the attribute. Must not be <see langword="null"/> or empty.</param>
    /// <param name="name">The name of a newly created attribute.</param>
    /// <param name="value">The value to assign. Must not be <see langword="null"/>.</param>
    public void AttachStringAttributeValue(AttributeType stringAttribType, string key, string name, string value)
    {
      if (stringAttribType == null)
      {
        throw new ArgumentNullException(nameof(stringAttribType));
      }
      // Only the runtime check enforces the string type, since the parameter is declared as the
      // non-generic AttributeType.
      if (!(stringAttribType is AttributeType<string>))
      {
        throw new ArgumentException("must be of type 'AttributeType<string>'", nameof(stringAttribType));
      }
      // An empty key is rejected with ArgumentNullException as well, not ArgumentException.
      if (string.IsNullOrEmpty(key))
      {
        throw new ArgumentNullException(nameof(key));
      }
      if (value == null)
      {
        throw new ArgumentNullException(nameof(value));
      }

      var existingAttr = Attributes.GetAttributeByKey(key);
      if (existingAttr != null)
      {
        // ModifyValue returns a new instance. The old one is removed and the new one added, so the
        // updated attribute moves to the end of the collection.
        var modifiedAttr = existingAttr.ModifyValue(value);
        modifiedAttr.IsVariable = true;
        Attributes.Remove(existingAttr);
        Attributes.Add(modifiedAttr);
        return;
      }

      // A new attribute always gets IsVariable = true, the same as a modified one, so both paths
      // leave the same flag.
      var newAttr = stringAttribType.CreateAttribute(value);
      newAttr.Key = key;
      newAttr.Name = name;
      newAttr.IsVariable = true;
      Attributes.Add(newAttr);
    }

    /// <summary>
    /// Sets the boolean value of the attribute with the given <paramref name="key"/>. If no such attribute exists,
    /// a new one is created using <paramref name="booleanAttribType"/>.
    /// </summary>
    /// <param name="booleanAttribType">The attribute type, must be an <see cref="AttributeType{T}">AttributeType(of Boolean)</see>.</param>
    /// <param name="key">The key of the attribute. Must not be <see langword="null"/> or empty.</param>
    /// <param name="name">The name of a newly created attribute.</param>
    /// <param name="value">The value to assign.</param>
    public void AttachBooleanAttributeValue(AttributeType booleanAttribType, string key, string name, bool value)
    {
      if (booleanAttribType == null)
      {
        throw new ArgumentNullException(nameof(booleanAttribType));
      }
      if (!(booleanAttribType is AttributeType<bool>))
      {
        throw new ArgumentException("must be of type 'AttributeType<bool>'", nameof(booleanAttribType));
      }
      if (string.IsNullOrEmpty(key))
      {
        throw new ArgumentNullException(nameof(key));
      }

      var existingAttr = Attributes.GetAttributeByKey(key);
      if (existingAttr != null)
      {
        // Same replace-and-append pattern as the string variant; the bool value is passed on
        // without a type check against the existing attribute.
        var modifiedAttr = existingAttr.ModifyValue(value);
        modifiedAttr.IsVariable = true;
        Attributes.Remove(existingAttr);
        Attributes.Add(modifiedAttr);
        return;
      }

      var newAttr = booleanAttribType.CreateAttribute(value);
      newAttr.Key = key;
      newAttr.Name = name;
      newAttr.IsVariable = true;
      Attributes.Add(newAttr);
    }

    /// <summary>
    /// Gets the string value of the attribute with the given <paramref name="key"/>.
    /// </summary>
    /// <param name="key">The key of the attribute.</param>
    /// <returns>The string value, otherwise <see langword="null"/>.</returns>
    public string RetrieveStringAttributeValue(string key)
    {
      string result = null;
      // A key whose value is not a string yields null, the same as a missing key.
      var attr = Attributes.GetAttributeByKey(key);
      if (attr != null && attr.Value is string)
      {
        result = (string)attr.Value;
      }
      return result;
    }

    /// <summary>
    /// Removes the attribute with the given <paramref name="key"/> if it exists.
    /// </summary>
    /// <param name="key">The key of the attribute. Must not be <see langword="null"/> or empty.</param>
    public void RemoveAttributeInstance(string key)
    {
      if (string.IsNullOrEmpty(key))
      {
        throw new ArgumentNullException(nameof(key));
      }
      var attr = Attributes.GetAttributeByKey(key);
      if (attr != null)
      {
        Attributes.Remove(attr);
      }
    }

    /// <summary>
    /// Gets the first attribute that is being matched by the given <paramref name="name" />, <paramref name="key" /> and
    /// <paramref name="metainfo"/>.
    /// </summary>
    /// <param name="name">A unique name that differentiates one attribute from the other, e.g. "FISHLM_TIMESTAMP_BOARDING_PERSON_OUT".</param>
    /// <param name="key">A key that references a wellknown attribute, e.g. <see cref="Attributes.AttributeDefinition.StartTime"/>.</param>
    /// <param name="metainfo">A string that is being managed by the client application.</param>
    /// <returns>The first matching <see cref="AttributeInstance"/> element <c>in</c> <see cref="TicketItem.Attributes">Attributes</see>, otherwise <see langword="null"/>.
    /// </returns>
    /// <remarks>All three parameters can be <see langword="null"/>. If so, they
    /// are not used for validation.
    /// </remarks>
    public AttributeInstance GetFirstAttribute(string name, string key = null, string metainfo = null)
    {
      // This reads the backing field, not the Attributes property, so it works on compressed items
      // too. With all three filters null, it returns the first attribute.
      foreach (var currAttribute in _attributes)
      {
        bool matches = true;
        if (name != null && currAttribute.Name != name)
        {
          matches = false;
        }
        if (key != null && currAttribute.Key != key)
        {
          matches = false;
        }
        if (metainfo != null && currAttribute.MetaInfo != metainfo)
        {
          matches = false;
        }
        if (matches == true)
        {
          return currAttribute;
        }
      }
      return null;
    }

    /// <summary>
    /// Using this method, it is possible to add an attribute to this instance.
    /// </summary>
    /// <param name="attributeType">The <see cref="AttributeType"/> of the attribute being added.</param>
    /// <param name="name">the name for the <see cref="AttributeInstance"/> being added</param>
    /// <param name="key">the key for the <see cref="AttributeInstance"/> being added</param>
    /// <param name="metainfo">the meta info for the <see cref="AttributeInstance"/> being added</param>
    /// <param name="value">the string value to assign</param>
    /// <returns>the <see cref="AttributeInstance"/> that has been added</returns>
    public AttributeInstance AddStringAttribute(AttributeType attributeType, string name, string key, string metainfo, string value)
    {
      // Unlike the Attach methods, this never looks for an existing key. Calling it twice with the
      // same key leaves two attributes, and the lookups only ever return the first.
      AttributeInstance attribute = attributeType.CreateAttribute(value);
      attribute.Name = name;
      attribute.Key = key;
      attribute.MetaInfo = metainfo;
      _attributes.Add(attribute);
      return attribute;
    }

    /// <summary>
    /// Creates an <see cref="AttributeInstance{T}">AttributeInstance(of Boolean)</see> attribute containing the <paramref name="value"/> that
    /// has been passed in. Called with the attribute <paramref name="attributeType"/>, a <paramref name="name"/>,
    /// <paramref name="key"/>, <paramref name="metainfo"/> and the <paramref name="value"/>, the new attribute
    /// will be added to the internal collection.
    /// </summary>
    /// <param name="attributeType">The <see cref="AttributeType"/> to use.</param>
    /// <param name="name">The <see cref="AttributeInstance.Name"/> to assign.</param>
    /// <param name="key">The <see cref="AttributeInstance.Key"/> to assign.</param>
    /// <param name="metainfo">The <see cref="AttributeInstance.MetaInfo"/> to assign.</param>
    /// <param name="value">The value to assign.</param>
    /// <returns>The <see cref="AttributeInstance{T}">AttributeInstance(of Boolean)</see> that has been created.</returns>
    public AttributeInstance AddBooleanAttribute(AttributeType attributeType, string name, string key, string metainfo, bool value)
    {
      AttributeInstance attribute = attributeType.CreateAttribute(value);
      attribute.Name = name;
      attribute.Key = key;
      attribute.MetaInfo = metainfo;
      _attributes.Add(attribute);
      return attribute;
    }

    public override string ToString()
    {
      StringBuilder builder = new StringBuilder();
      // The fallback order is ProductName, then Product.Name, then "(no name)". Consumer and price
      // categories follow, each after a "/", only when present. Example: "Adult/Standard".
      if (!string.IsNullOrEmpty(_parentTicketOrderItem.ProductName))
      {
        builder.Append(_parentTicketOrderItem.ProductName);
      }
      else if (_parentTicketOrderItem.Product != null)
      {
        builder.Append(_parentTicketOrderItem.Product.Name);
      }
      else
      {
        builder.Append("(no name)");
      }
      if (_parentTicketOrderItem.ConsumerCategory != null)
      {
        builder.Append("/");
        builder.Append(_parentTicketOrderItem.ConsumerCategory.ToString());
      }
      if (_parentTicketOrderItem.PriceCategory != null)
      {
        builder.Append("/");
        builder.Append(_parentTicketOrderItem.PriceCategory.ToString());
      }
      return builder.ToString();
    }

    /// <summary>
    /// Using key &quot;ItemNo&quot;, the method will return <see langword="true"/> if that exists and split up
    /// its value into two strings if they are separated with an underscore.
    /// </summary>
    /// <param name="reservationId">Will be set to the reservation ID if &quot;ItemNo&quot; exists.</param>
    /// <param name="lockerNumber">Will be set to the locker number if &quot;ItemNo&quot; exists and contains one. Otherwise "-".</param>
    /// <returns>The attribute with key &quot;ItemNo&quot; exists!</returns>
    public bool GetReservationIdAndLockerNumber(out string reservationId, out string lockerNumber)
    {
      // Both out values stay empty when the attribute is missing and false is returned.
      reservationId = "";
      lockerNumber = "";

      var attr = GetFirstAttribute(null, "ItemNo", null);
      if (attr != null)
      {
        // The value is cast to string without a check. Only index 0 and index 1 are used. Example:
        // "R42_7" gives reservation "R42" and locker "7". "R42" alone gives locker "-". Parts
        // after a second underscore are dropped.
        var resIdAndLocker = ((string)attr.Value).Split('_');
        reservationId = resIdAndLocker[0];
        if (resIdAndLocker.Length > 1)
        {
          lockerNumber = resIdAndLocker[1];
        }
        else
        {
          lockerNumber = "-";
        }
        return true;
      }
      return false;
    }

    /// <summary>
    /// These strings serve as both Key and Name of the attributes they create. The Get methods
    /// below match on both, so renaming one side would hide existing values.
    /// </summary>
    private const string ContingentExternalProductIdAttributeKey = "ExternalProductID";
    private const string ContingentExternalProductNameAttributeKey = "ExternalProductName";
    private const string ContingentReservationIdAttributeKey = "ExternalReservationID";
    private const string ContingentBookingIdAttributeKey = "ExternalBookingID";

    /// <summary>
    /// Uses the <see cref="Catalog.DefaultStringAttributeType"/> of the <see cref="Catalog"/> and calls
    /// <see cref="TicketItem.AddContingentAttributes"/> with the values <paramref name="reservationId" />
    /// <paramref name="contingentProductId"/> and <paramref name="contingentProductName"/>.
    /// </summary>
    /// <param name="catalog">The <see cref="Catalog"/> to use for the creation of the attribute(s).</param>
    /// <param name="contingentProductId">A string value for the product ID used in the contingent provider's system.</param>
    /// <param name="contingentProductName">The confirmed product name of the contingent (if unknown set to the <see cref="ContingentProduct.ProductCategoryName"/>).</param>
    /// <param name="reservationId">A string value for an existing reservation that the <see cref="TicketItem"/> is being booked against.</param>
    public void AddContingentAttributes(Catalog catalog, string contingentProductId, string contingentProductName, string reservationId)
    {
      if (catalog == null)
      {
        throw new ArgumentNullException(nameof(catalog));
      }
      if (string.IsNullOrEmpty(contingentProductId))
      {
        // The parameter names given here are literal strings, not nameof, so they do not match the
        // method's parameter names.
        throw new ArgumentNullException("contingentProduct.ProductId");
      }
      if (string.IsNullOrEmpty(contingentProductName))
      {
        throw new ArgumentNullException("contingentProduct.ProductName");
      }
      if (string.IsNullOrEmpty(reservationId))
      {
        throw new ArgumentNullException(nameof(reservationId));
      }

      AttributeType stringAttribType = catalog.DefaultStringAttributeType;
      // With no default string type in the catalog, the call returns silently and nothing is
      // written, even though all arguments were valid.
      if (stringAttribType != null)
      {
        // Argument order differs from this method's: the reservation ID comes first in the private
        // overload.
        this.AddContingentAttributes(stringAttribType, reservationId, contingentProductId, contingentProductName);
      }
    }

    /// <summary>
    /// Creates a custom attribute instance from the passed-in value.
    /// </summary>
    /// <remarks>
    /// <para>This implementation works with artificial keys and names for the custom attributes.<br />
    /// Key/Name for the reservation ID is &quot;ExternalReservationID&quot;, for the external product ID &quot;ExternalProductID&quot; and
    /// for the product name it is &quot;ExternalProductName&quot;. Existing attributes with these keys get their values replaced.</para>
    /// </remarks>
    /// <param name="stringAttribType">Type of the attribute that has to be an attribute of type <see cref="AttributeType{T}">AttributeType(of TValue)</see>.</param>
    /// <param name="reservationId">A string value for an existing reservation that the ticket is being booked against.</param>
    /// <param name="externalProductId">A string value for the product ID used in the contingent provider's system.</param>
    /// <param name="externalProductName">The confirmed product name of the contingent (if unknown set to the <see cref="ContingentProduct.ProductCategoryName"/>).</param>
    /// <exception cref="ArgumentNullException">An argument is null (<see langword="Nothing"/> in Visual Basic).</exception>
    private void AddContingentAttributes(AttributeType stringAttribType, string reservationId, string externalProductId, string externalProductName)
    {
      if (stringAttribType == null)
      {
        throw new ArgumentNullException(nameof(stringAttribType));
      }
      if (string.IsNullOrEmpty(reservationId))
      {
        throw new ArgumentNullException(nameof(reservationId));
      }
      if (string.IsNullOrEmpty(externalProductId))
      {
        throw new ArgumentNullException(nameof(externalProductId));
      }
      if (string.IsNullOrEmpty(externalProductName))
      {
        throw new ArgumentNullException(nameof(externalProductName));
      }

      // Each of the three keys is replaced or created independently. If a validation above fails,
      // nothing has been written yet, because all checks run first.
      var resIdAttr = Attributes.Where(a => a.Key == ContingentReservationIdAttributeKey).FirstOrDefault();
      if (resIdAttr != null)
      {
        var modifiedResIdAttr = resIdAttr.ModifyValue(reservationId);
        modifiedResIdAttr.IsVariable = true;
        Attributes.Remove(resIdAttr);
        Attributes.Add(modifiedResIdAttr);
      }
      else
      {
        // The key constant is passed as both name and key. The Get methods rely on this, because
        // they filter on both.
        var resIdAttr1 = this.AddStringAttribute(stringAttribType, ContingentReservationIdAttributeKey, ContingentReservationIdAttributeKey, null, reservationId);
        resIdAttr1.IsVariable = true;
      }

      var extPrdIdAttr = Attributes.Where(a => a.Key == ContingentExternalProductIdAttributeKey).FirstOrDefault();
      if (extPrdIdAttr != null)
      {
        var modifiedExtPrdIdAttr = extPrdIdAttr.ModifyValue(externalProductId);
        modifiedExtPrdIdAttr.IsVariable = true;
        Attributes.Remove(extPrdIdAttr);
        Attributes.Add(modifiedExtPrdIdAttr);
      }
      else
      {
        var extPrdIdAttr1 = this.AddStringAttribute(stringAttribType, ContingentExternalProductIdAttributeKey, ContingentExternalProductIdAttributeKey, null, externalProductId);
        extPrdIdAttr1.IsVariable = true;
      }
      var extPrdNameAttr = Attributes.Where(a => a.Key == ContingentExternalProductNameAttributeKey).FirstOrDefault();
      if (extPrdNameAttr != null)
      {
        var modifiedextPrdNameAttr = extPrdNameAttr.ModifyValue(externalProductName);
        modifiedextPrdNameAttr.IsVariable = true;
        Attributes.Remove(extPrdNameAttr);
        Attributes.Add(modifiedextPrdNameAttr);
      }
      else
      {
        var extPrdNameAttr1 = this.AddStringAttribute(stringAttribType, ContingentExternalProductNameAttributeKey, ContingentExternalProductNameAttributeKey, null, externalProductName);
        extPrdNameAttr1.IsVariable = true;
      }
    }

    /// <summary>
    /// Uses the <see cref="Catalog.DefaultStringAttributeType"/> of <paramref name="catalog"/> to create a custom attribute
    /// that contains the value of the <paramref name="bookingId"/> parameter.
    /// </summary>
    /// <remarks>
    /// <para>The key/name of the attribute is &quot;ExternalBookingID&quot;. If the catalog does not offer a
    /// default string attribute type, nothing is added.</para>
    /// </remarks>
    /// <param name="catalog">The <see cref="Catalog"/> to use. Its <see cref="Catalog.DefaultStringAttributeType">DefaultStringAttributeType</see> is being used.</param>
    /// <param name="bookingId">The string value that will be used for the new attribute.</param>
    /// <exception cref="ArgumentNullException">An argument is null (<see langword="Nothing"/> in Visual Basic).</exception>
    public void AddContingentBookingIdAttribute(Catalog catalog, string bookingId)
    {
      if (catalog == null)
      {
        throw new ArgumentNullException(nameof(catalog));
      }
      if (string.IsNullOrEmpty(bookingId))
      {
        throw new ArgumentNullException(nameof(bookingId));
      }

      AttributeType stringAttribType = catalog.DefaultStringAttributeType;
      if (stringAttribType != null)
      {
        // The lookup sits inside the catalog check, so without a default string type an existing
        // booking attribute is not updated either.
        var bookingIdAttr = Attributes.Where(a => a.Key == ContingentBookingIdAttributeKey).FirstOrDefault();
        if (bookingIdAttr != null)
        {
          var modifiedBookingIdAttr = bookingIdAttr.ModifyValue(bookingId);
          modifiedBookingIdAttr.IsVariable = true;
          Attributes.Remove(bookingIdAttr);
          Attributes.Add(modifiedBookingIdAttr);
        }
        else
        {
          var bookingIdAttr1 = this.AddStringAttribute(stringAttribType, ContingentBookingIdAttributeKey, ContingentBookingIdAttributeKey, null, bookingId);
          bookingIdAttr1.IsVariable = true;
        }
      }
    }

    /// <summary>
    /// Removes only the first attribute found for each of the four keys. This goes through
    /// Attributes, so it throws on compressed items.
    /// </summary>
    public void RemoveAllContingentAttributes()
    {
      var extPrdIdAttr = Attributes.Where(a => a.Key == ContingentExternalProductIdAttributeKey).FirstOrDefault();
      if (extPrdIdAttr != null)
      {
        Attributes.Remove(extPrdIdAttr);
      }

      var extPrdNameAttr = Attributes.Where(a => a.Key == ContingentExternalProductNameAttributeKey).FirstOrDefault();
      if (extPrdNameAttr != null)
      {
        Attributes.Remove(extPrdNameAttr);
      }

      var resIdAttr = Attributes.Where(a => a.Key == ContingentReservationIdAttributeKey).FirstOrDefault();
      if (resIdAttr != null)
      {
        Attributes.Remove(resIdAttr);
      }

      var bookingIdAttr = Attributes.Where(a => a.Key == ContingentBookingIdAttributeKey).FirstOrDefault();
      if (bookingIdAttr != null)
      {
        Attributes.Remove(bookingIdAttr);
      }
    }

    /// <summary>
    /// Gets the string value of an attribute with the key &quot;ExternalReservationID&quot;.
    /// </summary>
    /// <returns>The value of the attribute, otherwise &quot;string.empty&quot;.</returns>
    public string GetContingentReservationIdAttributeValue()
    {
      string reservationId = string.Empty;
      // Matches on both name and key. An attribute that carries the key under a different name
      // returns string.Empty here, even though the Add methods would have found and replaced it.
      AttributeInstance attrInst = this.GetFirstAttribute(ContingentReservationIdAttributeKey, ContingentReservationIdAttributeKey, null);

      if (attrInst != null)
      {
        // The cast throws InvalidCastException if the value is not a string. A stored null is
        // returned as null, not as string.Empty.
        reservationId = (string)attrInst.Value;
      }
      return reservationId;
    }

    /// <summary>
    /// Gets the string value of an attribute with the key &quot;ExternalBookingID&quot;.
    /// </summary>
    /// <returns>The value of the attribute, otherwise &quot;string.empty&quot;.</returns>
    public string GetContingentBookingIdAttributeValue()
    {
      string bookingId = string.Empty;
      AttributeInstance attrInst = this.GetFirstAttribute(ContingentBookingIdAttributeKey, ContingentBookingIdAttributeKey, null);

      if (attrInst != null)
      {
        bookingId = (string)attrInst.Value;
      }
      return bookingId;
    }


    /// <summary>
    /// Gets the string value of an attribute with the key &quot;ExternalProductName&quot;.
    /// </summary>
    /// <returns>The value of the attribute, otherwise &quot;string.empty&quot;.</returns>
    public string GetContingentProductNameAttributeValue()
    {
      string productName = string.Empty;
      AttributeInstance attrInst = this.GetFirstAttribute(ContingentExternalProductNameAttributeKey, ContingentExternalProductNameAttributeKey, null);

      if (attrInst != null)
      {
        productName = (string)attrInst.Value;
      }
      return productName;
    }

    /// <summary>
    /// Gets the string value of an attribute with the key &quot;ExternalProductID&quot;.
    /// </summary>
    /// <returns>The value of the attribute, otherwise &quot;string.empty&quot;.</returns>
    public string GetContingentProductIdAttributeValue()
    {
      string productId = string.Empty;
      AttributeInstance attrInst = this.GetFirstAttribute(ContingentExternalProductIdAttributeKey, ContingentExternalProductIdAttributeKey, null);

      if (attrInst != null)
      {
        productId = (string)attrInst.Value;
      }
      return productId;
    }
  }
}
