using System;
using System.Runtime;
using System.Security.Cryptography;



namespace TorvoZo.Communications
{
  /// <summary>
  /// class TorvoZoSecurityProtocol<para/>
  /// A class that allows wrapping a communication instance by an additional security (encryption) layer
  /// </summary>
  public class TorvoZoSecurityProtocol : Protocol
  {
    /// <summary>
    /// Creates a protocol instance by a specified inner communication instance
    /// </summary>
    /// <param name="innerComm">The inner communication instance that shall be wrapped by the security protocol</param>
    /// <param name="props">The properties for the secure communication (like type of security algorithms, etc.)</param>
    public TorvoZoSecurityProtocol(Communication innerComm, TorvoZoSecurityProperties props)
    {
      // If initialization throws, the base part is disposed before the exception is rethrown, so a
      // half-built instance does not hold onto base resources.
      try
      {
        Init2(innerComm, props);
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// This protocol constructor is only meant to be used by the implementation of this protocol itself!
    /// </summary>
    public unsafe TorvoZoSecurityProtocol()
    {
      try
      {
        // Both pointers start out null; GetProperties, ApplyProperties and GetNativeProtocol throw
        // until a native instance is assigned.
        m_pCommInner = null;
        m_pCommNative = null;
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }

    private unsafe void Init2(Communication innerComm, TorvoZoSecurityProperties props)
    {
      // Check the specified inner communication instance
      if (innerComm == null)
      {
        throw new ArgumentNullException("inner communication", "The specified inner communication must not be a null reference!");
      }
      // An InternalID of zero means the inner wrapper has no native communication, and that ID is
      // cast directly to a native pointer further down.
      if (innerComm.InternalID == 0)
      {
        throw new ArgumentNullException("inner communication", "The specified inner communication is not initialized correctly (native communication is missing)!");
      }
      m_pCommInner = innerComm;  // keep a reference to the inner communication
      // Create the native communication instance
      SDSP.SecurityProperties* pSecProps = props.GetSecurityProps();
      SDSP.Communication* pCommInner = (SDSP.Communication*)innerComm.InternalID;
      // The secure native instance is stacked on the inner native communication, so the inner
      // instance must stay alive as long as this one does; the managed reference kept just above
      // serves that purpose.
      m_pCommNative = NativeMethods.Communication_CreateInstance2((SDSP.PropertyBag*)pSecProps, pCommInner);
    }

    private void Dispose_Managed()
    {

    }

    private void Dispose_Unmanaged()
    {

    }

    /// <summary>
    /// Returns the protocol-specific properties of the secure communication.
    /// </summary>
    /// <returns>Returns the protocol-specific properties</returns>
    public override unsafe Properties GetProperties()
    {
      SDSP.Communication* pCommSecure = m_pCommNative;
      if (pCommSecure == null)
      {
        throw new CommunicationException("Security protocol instance is not initialized correctly!");
      }
      // The native property bag is wrapped in a new TorvoZoSecurityProperties object on each call.
      var pPropsSecure = NativeMethods.Communication_GetProperties(pCommSecure);
      return new TorvoZoSecurityProperties(pPropsSecure);
    }

    /// <summary>
    /// With this method, the given Properties are applied to the communication.
    /// </summary>
    /// <param name="props">The properties to apply</param>
    public override unsafe void ApplyProperties(TorvoZo.Communications.Properties props)
    {
      // First, check the given properties-parameter
      if (props == null)
      {
        throw new ArgumentNullException("props", "The specified properties must not be a null reference!");
      }
      // This is an exact type check, so subclasses of TorvoZoSecurityProperties are rejected as
      // well.
      if (props.GetType() != typeof(TorvoZoSecurityProperties))
      {
        throw new ArgumentException("The specified properties must be of type 'TorvoZoSecurityProperties'!", "props");
      }
      // Check the native communication
      if (m_pCommNative == null)
      {
        throw new CommunicationException("Native communication instance is not initialized correctly!");
      }
      TorvoZoSecurityProperties torvoZoSecurityProps = (TorvoZoSecurityProperties)props;

      // Call native ApplyProperties function
      NativeMethods.Communication_ApplyProperties(m_pCommNative, (SDSP.PropertyBag*)torvoZoSecurityProps.GetSecurityProps());
    }

    /// <summary>
    /// Returns the native communication structure as 'TorvoZoSecurityProtocol'-type, which is a securized protocol structure
    /// </summary>
    protected unsafe SDSP.SecurityProtocol* GetNativeProtocol()
    {
      SDSP.Communication* pNative = m_pCommNative;
      if (pNative == null)
      {
        throw new CommunicationException("Security protocol instance is not initialized correctly!");
      }
      // The cast assumes the native instance created here is laid out as a security protocol
      // structure.
      return (SDSP.SecurityProtocol*)pNative;
    }

    /// <summary>
    /// Both branches only forward to the base class, and the empty try blocks make sure the base
    /// disposal still runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        try
        {
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
    }
    
  }
}
