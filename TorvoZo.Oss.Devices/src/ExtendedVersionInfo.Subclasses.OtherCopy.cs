using System;

namespace TorvoZo.Oss.Devices
{
// ************************************************************************

/// <summary>
/// Represents the bootloader version number "x.x.x".
/// </summary>

public class BootloaderVersionInfo : ExtendedVersionInfo
{
    // ===================================================================
    #region Predefined Object

    // ____________________________________________________________________
    /// <summary>Initializes a new instance of the BootloaderVersionInfo class.</summary>

    public BootloaderVersionInfo() : base()
    {
    }

    #endregion
    // ===================================================================
    #region Properties

    // ____________________________________________________________________
    /// <summary>Gets the FwVersion property.</summary>

    public Version FwVersion
    {
        get
        {
            // The three bytes map straight to major, minor and build, each from 0 to 255. For
            // example, Release 2, Update 1, Revision 7 gives 2.1.7. Version never throws here
            // because no byte can be negative.
            return new Version((Int32)Release, (Int32)Update, (Int32)Revision);
        }
    }

    #endregion
    // ===================================================================
    #region Instance Methods

    // ____________________________________________________________________
    /// <summary>
    /// Converts the value of this instance to its equivalent string representation.
    /// </summary>

    public override string ToString()
    {
        // FwVersion always returns a new object, so the null check never applies. An unset
        // instance shows "0.0.0".
        return "BootloaderVersionInfo: " + FwVersion?.ToString();
    }

    #endregion
    // ___________________________________________________________________
}

// ************************************************************************

/// <summary>
/// Represents the application version number "x.x.x".
/// </summary>

public class ApplicationVersionInfo : ExtendedVersionInfo
{
    // ===================================================================
    #region Predefined Object

    // ____________________________________________________________________
    /// <summary>Initializes a new instance of the ApplicationVersionInfo class.</summary>

    public ApplicationVersionInfo() : base()
    {
    }

    #endregion
    // ===================================================================
    #region Properties

    // ____________________________________________________________________
    /// <summary>Gets the FwVersion property.</summary>

    public Version FwVersion
    {
        get
        {
            // This builds the same three-part version from Release, Update and Revision as the
            // bootloader version does.
            return new Version((Int32)Release, (Int32)Update, (Int32)Revision);
        }
    }

    #endregion
    // ===================================================================
    #region Instance Methods

    // ____________________________________________________________________
    /// <summary>
    /// Converts the value of this instance to its equivalent string representation.
    /// </summary>

    public override string ToString()
    {
        return "ApplicationVersionInfo: " + FwVersion?.ToString();
    }

    #endregion
    // ___________________________________________________________________
}

// ************************************************************************

/// <summary>
/// Represents the script package version number "x.x.x".
/// </summary>

public class ScriptPackageVersionInfo : ExtendedVersionInfo
{
    // ===================================================================
    #region Predefined Object

    // ____________________________________________________________________
    /// <summary>Initializes a new instance of the ScriptPackageVersionInfo class.</summary>

    public ScriptPackageVersionInfo() : base()
    {
    }

    #endregion
    // ===================================================================
    #region Properties

    // ____________________________________________________________________
    /// <summary>Gets or sets the PackagePrefix property.</summary>

    public string PackagePrefix { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets the PackageVersion property.</summary>

    public Version PackageVersion
    {
        get
        {
            // PackagePrefix is not part of this version. Two packages with different prefixes can
            // report the same version.
            return new Version((Int32)Release, (Int32)Update, (Int32)Revision);
        }
    }

    #endregion
    // ===================================================================
    #region Instance Methods

    // ____________________________________________________________________
    /// <summary>
    /// Converts the value of this instance to its equivalent string representation.
    /// </summary>

    public override string ToString()
    {
        // The prefix is not shown in this text either.
        return "ScriptPackageVersionInfo: " + PackageVersion?.ToString();
    }

    #endregion
    // ___________________________________________________________________
}

// ************************************************************************

/// <summary>
/// Represents the firmware version number "x.x.x".
/// </summary>

public class FirmwareFileVersionInfo : ExtendedVersionInfo
{
    // ===================================================================
    #region Predefined Object

    // ____________________________________________________________________
    /// <summary>Initializes a new instance of the FirmwareFileVersionInfo class.</summary>

    public FirmwareFileVersionInfo() : base()
    {
    }

    #endregion
    // ===================================================================
    #region Properties

    // ____________________________________________________________________
    /// <summary>Gets or sets the FileExtension property.</summary>

    public string FileExtension { get; set; }

    // ____________________________________________________________________
    /// <summary>Gets the FileVersion property.</summary>

    public Version FileVersion
    {
        get
        {
            // FileExtension is not part of this version or of the text below.
            return new Version((Int32)Release, (Int32)Update, (Int32)Revision);
        }
    }

    #endregion
    // ===================================================================
    #region Instance Methods

    // ____________________________________________________________________
    /// <summary>
    /// Converts the value of this instance to its equivalent string representation.
    /// </summary>

    public override string ToString()
    {
        return "FirmwareFileVersionInfo: " + FileVersion?.ToString();
    }

    #endregion
    // ___________________________________________________________________
}
}
