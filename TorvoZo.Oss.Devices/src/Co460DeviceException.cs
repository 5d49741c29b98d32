using System;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.Devices;

/// <summary>
/// The class is abstract, so only subclasses are thrown, and catching this type catches every fault
/// from this unit family. A serializable subclass needs its own (SerializationInfo,
/// StreamingContext) constructor that calls the protected one here, or deserializing it fails.
/// </summary>
[Serializable]
public abstract class Co460DeviceException : DeviceException
{
    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="Co460DeviceException"/> class.
    /// </summary>
    public Co460DeviceException()
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="Co460DeviceException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    public Co460DeviceException(string message)
        : base(message)
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="Co460DeviceException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="innerException">The inner exception.</param>
    public Co460DeviceException(string message, Exception innerException)
        : base(message, innerException)
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="Co460DeviceException"/> class.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
    protected Co460DeviceException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    { }
    #endregion
}
