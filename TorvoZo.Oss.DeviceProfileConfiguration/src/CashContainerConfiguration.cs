using System;

using TorvoZo.Oss.Common.Apm;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  /// <summary>
  /// Object containg generic information of a configuration for a cash container.
  /// A concrete container might add additional attributes.
  /// </summary>
  [Serializable]
  public class CashContainerConfiguration
  {
    /// <summary>
    /// The code and APM type are fixed at construction, and so is the escrow flag; every level
    /// setting is optional and set afterwards.
    /// </summary>
    public CashContainerConfiguration( CashContainerCode cashContainerCode, ApmType apmType, bool usedAsEscrow )
    {
      // Protected fields let a concrete container add attributes based on these values.
      this._cashContainerCode = cashContainerCode;
      this._apmType = apmType;
      this._usedAsEscrow = usedAsEscrow;
    }

    /// <summary>
    /// Gets or sets the identifier in case the data object is part of a persistance layer.
    /// </summary>
    public Guid? Id 
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Gets the type of the APM which contains the cash container.
    /// </summary>
    public ApmType ApmType
    {
      get { return _apmType; }
    }

    /// <summary>
    /// Gets the code identyfing the cash container.
    /// </summary>
    public CashContainerCode CashContainerCode
    {
      get { return _cashContainerCode; }
    }

    /// <summary>
    /// Gets the maximal allowed level of the cash container.
    /// </summary>
    public ulong? MaximalLevel
    {
      // Null means no maximal level is configured. No ordering between this and the warning or
      // minimal levels is enforced here.
      get { return _maximalLevel; }
      set { _maximalLevel = value; }
    }

    /// <summary>
    /// Gets the level of the cash container at which the warning 'container full' is set off.
    /// </summary>
    public ulong? MaximalWarningLevel
    {
      get { return _maximalWarningLevel; }
      set { _maximalWarningLevel = value; }
    }

    /// <summary>
    /// Gets the minimal allowed level of the cash container.
    /// </summary>
    public ulong? MinimalLevel
    {
      get { return _minimalLevel; }
      set { _minimalLevel = value; }
    }

    /// <summary>
    /// Gets the level of the cash container at which the warning 'container empty' is set off.
    /// </summary>
    public ulong? MinimalWarningLevel
    {
      get { return _minimalWarningLevel; }
      set { _minimalWarningLevel = value; }
    }

    /// <summary>
    /// Gets the denomination for which the cash container is filled when a single 
    /// payment mode is used.
    /// </summary>
    public Denomination SingleDenomination
    {
      // No default is assigned; it keeps the default value of Denomination until set.
      get { return _singleDenomination; }
      set { _singleDenomination = value; }
    }

    /// <summary>
    /// Gets the level for which the cash container is in payout mode.
    /// </summary>
    public ulong? PayoutLevel
    {
      get { return _payoutLevel; }
      set { _payoutLevel = value; }
    }

    /// <summary>
    /// Gets the default fill level of the cash container.
    /// </summary>
    public ulong? DefaultFillLevel
    {
      get { return _defaultFillLevel; }
      set { _defaultFillLevel = value; }
    }

    /// <summary>
    /// Gets the flag whether the cash container may be used as escrow.
    /// </summary>
    public bool UsedAsEscrow
    {
      get { return _usedAsEscrow; }
    }


    /// <summary>
    /// Null means no coin size restriction is configured for this container.
    /// </summary>
    public CoinSizeRestriction? CoinSizeRestriction { get; set; }


    #region privat_sectoin

    /// <summary>
    /// Protected so derived container configurations can read the code directly.
    /// </summary>
    protected CashContainerCode _cashContainerCode;
    private Guid? _id;
    private ApmType _apmType;

    // Maximal allowed capacity of the cash container.
    protected ulong? _maximalLevel;

    // Level of the cash container where the warning 'container full' is stet off.
    protected ulong? _maximalWarningLevel;

    // Minimal allowed capacity of the cash container.
    protected ulong? _minimalLevel;

    // Level of the cash container where the warning 'container empty' is stet off.
    protected ulong? _minimalWarningLevel;

    // Denomination for which the cash container is filled when a single payment mode is used e.g for coins.
    protected Denomination _singleDenomination;

    // Level for whichthe cash container is in payout mode.
    protected ulong? _payoutLevel;

    // Level for which to fill the cash container in refill.
    protected ulong? _defaultFillLevel;

    // Information wether the cash container might be used as escrow.
    protected bool _usedAsEscrow;

    #endregion

  }
}
