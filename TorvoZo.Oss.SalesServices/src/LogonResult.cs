/*
 * Outcome of a logon attempt: success, cancelation, a wrong PIN, an exception and the resulting
 * authentication context.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesServices;

public class LogonResult
{
	private bool _ok;

	private bool _canceled;

	private bool _wrongPinCode;

	private Exception _exception;

	private AuthenticationContext _authenticationContext;

	public bool Canceled
	{
		get
		{
			return _canceled;
		}
		set
		{
			_canceled = value;
		}
	}

	public bool WrongPinCode
	{
		get
		{
			return _wrongPinCode;
		}
		set
		{
			_wrongPinCode = value;
		}
	}

	public Exception Exception
	{
		get
		{
			return _exception;
		}
		set
		{
			_exception = value;
		}
	}

	/// <summary>
	/// True only when the object was built with successful set to true and no exception is stored.
	/// The parameterless constructor gives false, and setting Exception later turns a success into
	/// a failure. Canceled and WrongPinCode do not affect it.
	/// </summary>
	public bool Successful => _ok && _exception == null;

	public AuthenticationContext AuthenticationContext
	{
		get
		{
			return _authenticationContext;
		}
		set
		{
			_authenticationContext = value;
		}
	}

	public LogonResult()
	{
	}

	public LogonResult(bool successful)
	{
		_ok = successful;
	}

	public LogonResult(Exception exception)
	{
		_ok = false;
		_exception = exception;
	}
}
