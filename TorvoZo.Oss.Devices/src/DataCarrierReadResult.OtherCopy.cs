using System;

using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices {
  /// <summary>
  /// Demonstrates the state which is reached after having searched for a data carrier.
  /// </summary>
  [Serializable()]
  public class DataCarrierReadResult {
    DataCarrier _dcRead;                // iff TimedOut = false, then this is the result
    /// <summary>
    /// A new result counts as timed out until AssignDataCarrier is called, so HasTimeout is true
    /// and DataCarrier is null by default.
    /// </summary>
    FinishState _finishState = FinishState.Timeout;


    /// <summary>
    /// Constructor
    /// </summary>
    public DataCarrierReadResult() {
    }


    /// <summary>
    /// The data carrier found
    /// </summary>
    public DataCarrier DataCarrier {
      get {
        return _dcRead;
      }
      // Setting this directly leaves State unchanged. AssignDataCarrier keeps State and
      // DataCarrier consistent.
      set {
        _dcRead = value;
      }
    }


    /// <summary>
    /// Returns one of the <see cref="FinishState"/> values representing the state of the read operation.
    /// </summary>
    public FinishState State {
      get {
        return this._finishState;
      }
    }


    /// <summary>
    /// Sets the Result to <b>Timeout</b>, <see cref="DataCarrier"/> returns <b>null</b> after this method has been called.
    /// </summary>
    void SetTimedOut() {
      _dcRead = null;
      _finishState = FinishState.Timeout;
    }
    

    
    void SetFinished(DataCarrier dcRead) {
      // Rejecting null means the DataCarrierRead state is never recorded here without a carrier.
      if (dcRead == null) {
        throw new ArgumentNullException("dcRead", "data carrier must not be null");
      }
      this._dcRead = dcRead;
      this._finishState = FinishState.DataCarrierRead;
    }
    
    
    void SetAborted() {
      _dcRead = null;
      _finishState = FinishState.Aborted;
    }
    

    /// <summary>
    /// This is the only public way to change State. A null argument records a timeout and clears
    /// any earlier carrier.
    /// </summary>
    public void AssignDataCarrier(DataCarrier dcRead) {
      if (dcRead != null) {
        SetFinished(dcRead);
      } else {
        SetTimedOut();
      }
    }
    
    
    
    /// <summary>
    /// Returns true if no data carrier has been found. In such a case
    /// <see cref="DataCarrier"/> returns <b>null</b>.
    /// </summary>
    public bool HasTimeout() {
      return _finishState == FinishState.Timeout;
    }


    #region FinishState enum

    public enum FinishState {
      /// <summary>
      /// Timeout is 0, so default(FinishState) also reads as a timeout.
      /// </summary>
      Timeout,
      Aborted,
      DataCarrierRead
    }

    #endregion
  }
}
