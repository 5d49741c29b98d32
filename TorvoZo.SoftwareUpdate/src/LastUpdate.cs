/*
 * Holds a fixed snapshot of the most recent update attempt: its versions, completion time,
 * optional outcome, error text and log path. Convert builds one from the AppLife.Api record, and
 * ToExtendedString renders it as a single line of text.
 */
using System;
using System.Text;

namespace TorvoZo.SoftwareUpdate
{
public class LastUpdate
{
private DateTime     _completedTime;
private string       _errorText;
private string       _logPath;
private UpdateResult? _result;
private Version      _startingVersion;
private Version      _updateVersion;

public DateTime CompletedTime { get { return _completedTime; } }

public string ErrorText { get { return _errorText; } }

public string LogPath { get { return _logPath; } }

public UpdateResult? Result { get { return _result; } }

public Version StartingVersion { get { return _startingVersion; } }

public Version UpdateVersion { get { return _updateVersion; } }

internal LastUpdate (
	Version      startingVersion,
	Version      updateVersion,
	DateTime     completedTime,
	UpdateResult? result,
	string       errorText,
	string       logPath)
{
	_startingVersion = startingVersion;
	_updateVersion   = updateVersion;
	_completedTime   = completedTime;
	_result          = result;
	_errorText       = errorText;
	_logPath         = logPath;
}

internal static LastUpdate Convert (
	AppLife.Api.LastUpdate lastUpdate)
{
	if (lastUpdate == null)
	{
		throw new ArgumentNullException ("lastUpdate");
	}
	// The result stays null when the source has none. Otherwise it is mapped by member name, so
	// both enums must share names, and a name missing from UpdateResult makes Enum.Parse throw
	// ArgumentException.
	UpdateResult? res = null;
	if (lastUpdate.Result.HasValue)
	{
		res = (UpdateResult) Enum.Parse (
			typeof (UpdateResult), lastUpdate.Result.Value.ToString ());
	}
	return (new LastUpdate (
		lastUpdate.StartingVersion,
		lastUpdate.UpdateVersion,
		lastUpdate.CompletedTime,
		res,
		lastUpdate.ErrorText,
		lastUpdate.LogPath));
}

/// <summary>
/// Produces text such as {StartingVersion='1.0' UpdateVersion='1.1' CompletedTime='...'
/// Result='...'}. Null versions, a missing result and empty error or log texts are left out.
/// CompletedTime is a value type, so it is always written, in the current culture's format.
/// </summary>
public string ToExtendedString ()
{
	StringBuilder buf = new StringBuilder ("{");
	if (_startingVersion != null)
	{
		buf.Append ("StartingVersion='");
		buf.Append (_startingVersion.ToString ());
		buf.Append ("'");
	}
	if (_updateVersion != null)
	{
		buf.Append (" UpdateVersion='");
		buf.Append (_updateVersion.ToString ());
		buf.Append ("'");
	}
	buf.Append (" CompletedTime='");
	buf.Append (_completedTime.ToString ());
	buf.Append ("'");
	if (_result.HasValue)
	{
		buf.Append (" Result='");
		buf.Append (_result.ToString ());
		buf.Append ("'");
	}
	if (!String.IsNullOrEmpty (_errorText))
	{
		buf.Append (" ErrorText='");
		buf.Append (_errorText.ToString ());
		buf.Append ("'");
	}
	if (!String.IsNullOrEmpty (_logPath))
	{
		buf.Append (" LogPath='");
		buf.Append (_logPath.ToString ());
		buf.Append ("'");
	}
	buf.Append ("}");
	return buf.ToString ();

}

}
}
