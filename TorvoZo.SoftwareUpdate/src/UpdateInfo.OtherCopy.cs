/*
 * Describes the result of an update check. The four-argument constructor marks an update as
 * available with its details, while the parameterless one leaves UpdateAvailable false and all
 * other properties at their defaults.
 */
using System;

namespace TorvoZo.SoftwareUpdate
{
public class UpdateInfo
{
public bool UpdateAvailable { get; }
public Version Version { get; }
public string Summary { get; }
public string CustomData { get; }
public bool IsGeneralUpdate { get; }

internal UpdateInfo (Version version, string summary, string customData, bool isGeneralUpdate)
{
	UpdateAvailable = true;
	Version         = version;
	Summary         = summary;
	CustomData      = customData;
	IsGeneralUpdate = isGeneralUpdate;
}

internal UpdateInfo ()
{
}
}
}
