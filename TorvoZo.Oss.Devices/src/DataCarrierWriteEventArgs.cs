/*
 * Carries the details of a data carrier write notification: the writer, the carrier, the stage of
 * the write and when the event was created. Every field is set once by a constructor and exposed
 * read-only.
 */
using System;

using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices {
  public class DataCarrierWriteEventArgs : System.EventArgs {
    readonly System.DateTime time;
    readonly WriteState state;
    readonly IDataCarrierWriter writer;
    readonly DataCarrier dataCarrier;



    /// <summary>
    /// Stamps the local clock at construction, so Time is when these args were built, not when a
    /// handler reads them.
    /// </summary>
    public DataCarrierWriteEventArgs(IDataCarrierWriter writer, DataCarrier dataCarrier, WriteState state) {
      this.time = System.DateTime.Now;
      this.writer = writer;
      this.dataCarrier = dataCarrier;
      this.state = state;
    }
    
    
    /// <summary>
    /// Uses a timestamp given by the caller instead.
    /// </summary>
    public DataCarrierWriteEventArgs(IDataCarrierWriter writer, DataCarrier dataCarrier, WriteState state, System.DateTime time) {
      this.time = time;
      this.writer = writer;
      this.dataCarrier = dataCarrier;
      this.state = state;
    }
    #region Properties


    public System.DateTime Time {
      get {
        return time;
      }
    }

    public WriteState State {
      get {
        return state;
      }
    }

    /// <summary>
    /// Gets the data carrier writer
    /// </summary>
    public IDataCarrierWriter Writer {
      get {
        return writer;
      }
    }


    /// <summary>
    /// Gets the <see cref="TorvoZo.Oss.DataCarriers.DataCarrier"/>
    /// </summary>
    public DataCarrier DataCarrier {
      get {
        return dataCarrier;
      }
    }

    #endregion


    /// <summary>
    /// Indicates the state of the operation
    /// </summary>
    public enum WriteState {
      /// <summary>
      /// Stages of a write, in order from Starting through Printing to Finished; the constructors
      /// accept any value and enforce no sequence.
      /// </summary>
      Starting,
      Printing,
      Finished
    }
  }
}
