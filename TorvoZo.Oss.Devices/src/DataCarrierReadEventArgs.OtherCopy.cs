using System;

using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices {
  /// <summary>
  /// Event args for a DataCarrierReadEvent.
  /// </summary>
  public class DataCarrierReadEventArgs : System.EventArgs {
    /// <summary>
    /// Timestamp, reader and carrier are fixed at construction. The parameterless constructor
    /// leaves Reader and DataCarrier null and Timestamp at DateTime.MinValue.
    /// </summary>
    readonly DateTime _timestamp;
    readonly IDataCarrierReader _reader;
    readonly DataCarrier _dcRead;


    /// <summary>
    /// Gets the timestamp of the event, <see cref="System.DateTime.Now"/> will be assigned in the constructor
    /// </summary>
    public System.DateTime Timestamp {
      get {
        return _timestamp;
      }
    }


    /// <summary>
    /// Gets the reader device which created the event
    /// </summary>
    public IDataCarrierReader Reader {
      get {
        return _reader;
      }
    }


    /// <summary>
    /// Gets the assigned <see cref="TorvoZo.Oss.DataCarriers.DataCarrier"/>
    /// </summary>
    public DataCarrier DataCarrier {
      get {
        return _dcRead;
      }
    }


    /// <summary>
    /// Parameterless constructor
    /// </summary>
    public DataCarrierReadEventArgs() {
    }
    
    
    
    /// <summary>
    /// Creates a new object, <see cref="System.DateTime.Now"/> will be set
    /// as the time stamp of the event.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="dataCarrier">Read <see cref="TorvoZo.Oss.DataCarriers.DataCarrier"/></param>
    public DataCarrierReadEventArgs(IDataCarrierReader reader, DataCarrier dataCarrier) {
      // DateTime.Now is local time taken when the args are built, not when the carrier was read.
      // Use the three-argument constructor to pass the actual read time.
      this._timestamp = System.DateTime.Now;
      this._reader = reader;
      this._dcRead = dataCarrier;
    }
    
    
    
    /// <summary>
    /// Creates a new object with specified timestamp.
    /// </summary>
    /// <param name="reader"></param>
    /// <param name="dataCarrier"></param>
    /// <param name="time"></param>
    public DataCarrierReadEventArgs(IDataCarrierReader reader, DataCarrier dataCarrier, System.DateTime time) {
      this._timestamp = time;
      this._reader = reader;
      this._dcRead = dataCarrier;
    }
  }
}
