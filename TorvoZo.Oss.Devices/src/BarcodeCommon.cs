using System.Collections.Generic;

namespace TorvoZo.Oss.Devices {
  /// <summary>
  /// Barcode common class
  /// </summary>
  public abstract class BarcodeCommon {
    //Fields
    protected string _rawData = "";
    
    //Errors
    protected List<string> _errors = new List<string>();

    //Properties

    /// <summary>
    /// Get the raw data attached to barcode
    /// </summary>
    public string RawData {
      get { 
        return this._rawData; 
      }
    }

    /// <summary>
    /// Get a list of errors
    /// </summary>
    public List<string> Errors {
      get {
        return this._errors;
      }
    }

    /// <summary>
    /// Add a new error to the erro list.
    /// </summary>
    /// <param name="errorMessage"></param>
    public void Error(string errorMessage){
      // The message stays in Errors after the DeviceException is caught. This method never returns
      // normally.
      _errors.Add(errorMessage);
      throw new DeviceException(errorMessage);
    }
  }
}
