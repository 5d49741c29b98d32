using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using System;
using System.Runtime.Serialization;

namespace TorvoZo.Oss.SalesServices {
  /// <summary>
  /// Serializing this type also serializes the order, ticket item, context and server details, so
  /// those types must be serializable as well.
  /// </summary>
  [Serializable]
  public class TicketProductionException : Exception
  {
    #region Constructors and destructors

    ///<summary>
    ///Constructs a new TicketProductionException
    ///</summary>
    public TicketProductionException()
      : base()
    {
    }

    ///<summary>
    ///Constructs a new TicketProductionException with an inner exception
    ///</summary>
    ///<param name="message">Exception message</param>
    ///<param name="innerException">Inner exception, reason for this exception</param>
    public TicketProductionException(String message, Exception innerException)
      : base(message, innerException)
    {
    }

    ///<summary>
    ///Constructs a new TicketProductionException with a specified message
    ///</summary>
    ///<param name="message">Exception message</param>
    public TicketProductionException(String message)
      : base(message)
    {
    }

    /// <summary>
    /// Only this constructor sets the error code and server details. The public constructors leave
    /// the error code at its zero value and the details null.
    /// </summary>
    internal TicketProductionException(
      String message, 
      Exception innerException,
      ExtendedServerExceptionDetails serverExceptionDetails,
      SalesServiceErrorCode errorCode
      ) : 
      base(message, innerException)
    {
      _serverExceptionDetails = serverExceptionDetails;
      _errorCode = errorCode;
    }

    ///<summary>
    ///Constructs a new instance of <see cref="TicketProductionException"/> with the specified serialization and context information.
    ///</summary>
    ///<param name="info">The information about the object that is being deserialized.</param>
    ///<param name="context">The streaming context about the source or destination of the exception.</param>
    protected TicketProductionException
      (SerializationInfo info, 
      StreamingContext context)
      : base(info, context)
    {
      // Each key read here must match a name written in GetObjectData. GetValue throws if a key is
      // absent, so renaming or dropping a key breaks reading data written under the old names.
      _errorCode = (SalesServiceErrorCode)info.GetValue("ErrorCode", typeof(SalesServiceErrorCode));
      _serverExceptionDetails = (ExtendedServerExceptionDetails)info.GetValue("ServerExceptionDetails", typeof(ExtendedServerExceptionDetails));
      _order = (Order)info.GetValue("Order", typeof(Order));
      _ticketItem = (TicketItem)info.GetValue("TicketItem", typeof(TicketItem));
      _ticketProcessingContext = (TicketProcessingContext)info.GetValue("TicketProcessingContext", typeof(TicketProcessingContext));
    }

    #endregion

    #region Public properties

    public SalesServiceErrorCode ErrorCode
    {
      get
      {
        return _errorCode;
      }
    }

    internal ExtendedServerExceptionDetails ExtendedServerExceptionDetails
    {
      get
      {
        return _serverExceptionDetails;
      }
    }

    /// <summary>
    /// This returns the extended details through their base type. Code inside the assembly uses the
    /// internal property to get the full type.
    /// </summary>
    public ServerExceptionDetails ServerExceptionDetails
    {
      get
      {
        return _serverExceptionDetails;
      }
    }

    /// <summary>
    /// Order, ticket item and context are assigned after construction and stay null until set.
    /// </summary>
    public TicketItem TicketItem
    {
      get
      {
        return _ticketItem;
      }
      set
      {
        _ticketItem = value;
      }
    }

    public Order Order
    {
      get
      {
        return _order;
      }
      set
      {
        _order = value;
      }
    }

    public TicketProcessingContext TicketProcessingContext
    {
      get
      {
        return _ticketProcessingContext;
      }
      set
      {
        _ticketProcessingContext = value;
      }
    }
    #endregion

    #region public methods
    
    /// <summary>
    /// Gets the object data for this exception.
    /// </summary>
    /// <param name="info">Serialization info.</param>
    /// <param name="context">Streaming context.</param>
    public override void GetObjectData(
      SerializationInfo info, 
      StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      info.AddValue("ErrorCode", _errorCode);
      info.AddValue("ServerExceptionDetails", _serverExceptionDetails);
      info.AddValue("Order", _order);
      info.AddValue("TicketItem", _ticketItem);
      info.AddValue("TicketProcessingContext", _ticketProcessingContext);

      // The base call adds the standard exception fields alongside the ones above.
      base.GetObjectData(info, context);
    }

    /// <summary>
    /// The copy gets the new message and, when present, the inner exception.
    /// </summary>
    public Object Clone(String message)
    {
      if (InnerException != null)
      {
        return new TicketProductionException(message, InnerException);
      }
      else
      {
        return new TicketProductionException(message);
      }
    }

    #endregion

    #region Private members

    private SalesServiceErrorCode _errorCode;

    private ExtendedServerExceptionDetails _serverExceptionDetails;

    private TicketItem _ticketItem;
    private Order _order;
    private TicketProcessingContext _ticketProcessingContext;
    #endregion
  }
}
