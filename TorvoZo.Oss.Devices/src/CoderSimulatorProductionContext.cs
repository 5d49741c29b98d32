/*
 * Holds the production, feed, write, print and erase parameter sets for one simulated ticket
 * production in a single object with get and set properties. Print parameters are the one set kept
 * non-null: both public constructors and the PrintParams setter reject null, and the field starts
 * out with a fresh TicketPrintParams. The other sets may be null, and EjectPosition reads the
 * eject position through the production parameters, giving null when there are none.
 */
using System;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// assembles print, feed, write and erase parameters 
  /// </summary>
  class CoderSimulatorProductionContext
  {
    /// <summary>
    /// Private, so outside code can't build a context without going through the print-parameter
    /// check.
    /// </summary>
    private CoderSimulatorProductionContext()
    {
    }

    public CoderSimulatorProductionContext(TicketFeedParams feedParams, DataCarrierWriteParams writeParams, TicketPrintParams printParams)
    {
      if (printParams == null)
      {
        throw new ArgumentNullException("printParams", "internal error - CoderSimulatorProductionContext no printParams");
      }
      _feedParams = feedParams;
      _writeParams = writeParams;
      _printParams = printParams;
    }

    /// <summary>
    /// Unlike the three-set constructor, this one also requires production parameters; feed, write
    /// and erase sets may still be null.
    /// </summary>
    public CoderSimulatorProductionContext(ProductionParams prodParams, TicketFeedParams feedParams, DataCarrierWriteParams writeParams, TicketPrintParams printParams, TicketEraseParams eraseParams)
    {
      if (prodParams == null)
      {
        throw new ArgumentNullException("prodParams", "internal error - CoderSimulatorProductionContext no prodParams");
      }
      if (printParams == null)
      {
        throw new ArgumentNullException("printParams", "internal error - CoderSimulatorProductionContext no printParams");
      }
      _prodParams = prodParams;
      _feedParams = feedParams;
      _writeParams = writeParams;
      _printParams = printParams;
      _eraseParams = eraseParams;
    }

    //
    // Members
    ProductionParams _prodParams;
    TicketFeedParams _feedParams;
    DataCarrierWriteParams _writeParams;
    /// <summary>
    /// Both public constructors overwrite this initial value, so it only survives in objects made
    /// through the private constructor.
    /// </summary>
    TicketPrintParams _printParams = new TicketPrintParams();
    TicketEraseParams _eraseParams;

    //
    // Properties
    //
    public ProductionParams ProdParams
    {
      get
      {
        return _prodParams;
      }
      set
      {
        _prodParams = value;
      }
    }

    public TicketFeedParams FeedParams
    {
      get
      {
        return _feedParams;
      }
      set
      {
        _feedParams = value;
      }
    }

    public DataCarrierWriteParams WriteParams
    {
      get
      {
        return _writeParams;
      }
      set
      {
        _writeParams = value;
      }
    }

    public TicketEraseParams EraseParams
    {
      get
      {
        return _eraseParams;
      }
      set
      {
        _eraseParams = value;
      }
    }

    public TicketPrintParams PrintParams
    {
      get
      {
        return _printParams;
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException("value", "internal error - CoderSimulatorProductionContext no PrintParams");
        }
        _printParams = value;
      }
    }

    /// <summary>
    /// Nullable so that missing production parameters can be told apart from a real position: with
    /// ProdParams null this returns null rather than a default TicketPosition.
    /// </summary>
    public TicketPosition? EjectPosition
    {
      get
      {
        TicketPosition? ret = null;
        if (ProdParams != null)
        {
          ret = ProdParams.TicketEjectPosition;
        }
        return ret;
      }
    }
  }
}
