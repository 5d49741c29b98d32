/*
 * Search criteria for permissions on one data carrier, which the constructor requires to be
 * non-null. Contractor, start and end dates and the valid-only flag are optional.
 */
using System;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.SalesServices;

public class GetPermissionsSearchCriteria
{
	private Guid? _contractorId;

	private DataCarrier _dataCarrier;

	private DateTime? _startDate;

	private DateTime? _endDate;

	private bool? _onlyValidOnes;

	public Guid? ContractorId
	{
		get
		{
			return _contractorId;
		}
		set
		{
			// A null value is ignored rather than stored, so once this criterion is set it cannot
			// be cleared. StartDate, EndDate and OnlyValidOnes behave the same way.
			if (value.HasValue)
			{
				_contractorId = value;
			}
		}
	}

	public DataCarrier DataCarrier => _dataCarrier;

	public DateTime? StartDate
	{
		get
		{
			return _startDate;
		}
		set
		{
			if (value.HasValue)
			{
				_startDate = value;
			}
		}
	}

	public DateTime? EndDate
	{
		get
		{
			return _endDate;
		}
		set
		{
			if (value.HasValue)
			{
				_endDate = value;
			}
		}
	}

	public bool? OnlyValidOnes
	{
		get
		{
			return _onlyValidOnes;
		}
		set
		{
			if (value.HasValue)
			{
				_onlyValidOnes = value;
			}
		}
	}

	public GetPermissionsSearchCriteria(DataCarrier dataCarrier)
	{
		if (dataCarrier == null)
		{
			throw new ArgumentNullException("dataCarrier");
		}
		_dataCarrier = dataCarrier;
	}
}
