using System;

namespace TorvoZo.Oss.Devices
{
// ************************************************************************

/// <summary>
/// Represents a device version number.
/// </summary>

public abstract class ExtendedVersionInfo
{
    // ===================================================================
    #region Predefined Object

    // ____________________________________________________________________
    /// <summary>Initializes a new instance of the ExtendedVersionInfo class.</summary>

    public ExtendedVersionInfo()
    {
    }

    #endregion
    // ===================================================================

    #region Properties

    // ____________________________________________________________________
    /// <summary>
    /// Gets or sets the DeviceType property.
    /// Different types of devices (e.g. transponders, readers)
    /// may use different application settings (commands, events, ...);
    /// so it's necessary to know what type of device is connected to the pc.
    /// </summary>

    public string DeviceType { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the BoardId property.</summary>

    public string BoardId { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the SerialNumber property.</summary>

    public string SerialNumber { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the Release property.</summary>

    public byte Release { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the Update property.</summary>

    public byte Update { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the Revision property.</summary>

    public byte Revision { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the VersionDate property.</summary>

    public DateTime VersionDate { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the HwVersion property.</summary>

    public byte HwVersion { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the AppMode property.</summary>

    public byte AppMode { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the BootKernel property.</summary>

    public bool BootKernel { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets or sets the VersionString property.</summary>

    public string VersionString { get; set; }

    #endregion
    // ___________________________________________________________________
}
}
