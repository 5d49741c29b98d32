using System;
using System.Data.Common;
using System.Runtime.Serialization.Formatters.Binary;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.Orders
{
  /// <summary>
  /// Represents a change of state of a order.
  /// </summary>
  [Serializable]
  public abstract class OrderStateHistory
  {
    /// <summary>
    /// All fields are set only in the constructors, so an entry cannot be changed after it is
    /// created.
    /// </summary>
    private DateTime _changedAt;
    private string _changedByOrganizationShortName;
    private string _changedByOrganizationExternalId;
    private string _changedByUserName;
    private string _changedByPointOfSaleName;

    /// <summary>
    /// Gets the point in time at which the order was changed.
    /// </summary>
    public DateTime ChangedAt
    {
      get { return _changedAt; }
    }

    /// <summary>
    /// Gets the organization, the order was changed by.
    /// </summary>
    public string ChangedByOrganizationShortName
    {
      get { return _changedByOrganizationShortName; }
    }

    /// <summary>
    /// Gets the organization, the order was changed by.
    /// </summary>
    public string ChangedByOrganizationExternalId
    {
      get { return _changedByOrganizationExternalId; }
    }

    /// <summary>
    /// Gets the user, the order was changed by.
    /// </summary>
    public string ChangedByUserName
    {
      get { return _changedByUserName; }
    }

    /// <summary>
    /// Gets the POS, the order was changed by.
    /// </summary>
    public string ChangedByPointOfSaleName
    {
      get { return _changedByPointOfSaleName; }
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="changedAt">Indicates the moment the order was changed.</param>
    /// <param name="organizationShortName">Indicates organization the order was changed by.</param>
    /// <param name="organizationExternalId">Indicates the organization external id of the organization the order was changed by.</param>
    /// <param name="userName">Indicates the user the order was changed by.</param>
    /// <param name="pointOfSaleName">Indicates the pos the order was changed by.</param>
    public OrderStateHistory(DateTime changedAt, string organizationShortName, string organizationExternalId, string userName, string pointOfSaleName)
    {
      _changedAt = changedAt;
      _changedByOrganizationShortName = organizationShortName;
      _changedByOrganizationExternalId = organizationExternalId;
      _changedByUserName = userName;
      _changedByPointOfSaleName = pointOfSaleName;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="orderStateHistory">The historic order state to make a copy of</param>
    public OrderStateHistory(OrderStateHistory orderStateHistory)
    {
      // Copies field by field from another instance, for use by subclass Clone implementations; a
      // null argument throws NullReferenceException.
      _changedAt = orderStateHistory.ChangedAt;
      _changedByOrganizationShortName = orderStateHistory.ChangedByOrganizationShortName;
      _changedByOrganizationExternalId = orderStateHistory.ChangedByOrganizationExternalId;
      _changedByUserName = orderStateHistory.ChangedByUserName;
      _changedByPointOfSaleName = orderStateHistory.ChangedByPointOfSaleName;
    }

    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns>The clone.</returns>
    public abstract OrderStateHistory Clone();
  }
}
