/*
 * Search criteria for one permission identified by its serial number, with optional contractor,
 * history, time range and timeout filters. ToExtendedString renders the values that are set as one
 * line of text.
 */
using System;
using System.Text;
using System.Threading;

namespace TorvoZo.Oss.SalesServices;

public class GetPermissionSearchCriteria
{
	private string _permissionSerialNumber;

	private Guid? _contractorId;

	private int? _timeout;

	public string PermissionSerialNumber => _permissionSerialNumber;

	public Guid? ContractorId
	{
		get
		{
			return _contractorId;
		}
		set
		{
			// Null is rejected, so once a contractor id is set it cannot be cleared. Timeout
			// behaves the same way.
			if (!value.HasValue)
			{
				throw new ArgumentNullException("ContractorId");
			}
			_contractorId = value;
		}
	}

	/// <summary>
	/// Defaults to true and is always written by ToExtendedString.
	/// </summary>
	public bool IncludeHistory { get; set; } = true;


	public DateTime? FromTimestamp { get; set; }

	public DateTime? ToTimestamp { get; set; }

	public int? Timeout
	{
		get
		{
			return _timeout;
		}
		set
		{
			if (!value.HasValue)
			{
				throw new ArgumentNullException("Timeout");
			}
			_timeout = value;
		}
	}

	/// <summary>
	/// Both null and empty serial numbers raise ArgumentNullException.
	/// </summary>
	public GetPermissionSearchCriteria(string permissionSerialNumber)
	{
		if (string.IsNullOrEmpty(permissionSerialNumber))
		{
			throw new ArgumentNullException("permissionSerialNumber");
		}
		_permissionSerialNumber = permissionSerialNumber;
	}

	private GetPermissionSearchCriteria()
	{
	}

	/// <summary>
	/// Writes only the optional values that are set, with timestamps in the current UI culture. For
	/// example, serial "P1" with nothing else set gives {PermissionSerialNumber='P1'
	/// IncludeHistory=True}.
	/// </summary>
	public string ToExtendedString()
	{
		StringBuilder stringBuilder = new StringBuilder("{");
		stringBuilder.Append($"PermissionSerialNumber='{_permissionSerialNumber}'");
		if (_contractorId.HasValue)
		{
			stringBuilder.Append($" ContractorId='{_contractorId.Value}'");
		}
		stringBuilder.Append($" IncludeHistory={IncludeHistory}");
		if (FromTimestamp.HasValue)
		{
			stringBuilder.Append($" FromTimestamp='{FromTimestamp.Value.ToString(Thread.CurrentThread.CurrentUICulture)}'");
		}
		if (ToTimestamp.HasValue)
		{
			stringBuilder.Append($" ToTimestamp='{ToTimestamp.Value.ToString(Thread.CurrentThread.CurrentUICulture)}'");
		}
		if (_timeout.HasValue)
		{
			stringBuilder.Append($" Timeout='{_timeout.Value}'");
		}
		stringBuilder.Append("}");
		return stringBuilder.ToString();
	}
}
