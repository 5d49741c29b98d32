/*
 * Describes an error for handlers that may show it to a user: the message, the source object, the
 * exception and which message box buttons to offer. Every constructor stamps the local time. Two
 * constructors build the message from the source's type name and so reject a null source.
 * DialogResult is the only writable member, so a handler can pass back the user's choice.
 */
using System;
using System.Windows.Forms;

namespace TorvoZo.Oss.Devices 
{
  public class ErrorDetectedEventArgs : EventArgs 
  {
    readonly DateTime _timestamp;
    readonly object _source;
    readonly Exception _exception;
    readonly string _message;
    /// <summary>
    /// Stays at the default MessageBoxButtons value, OK, when a constructor without a buttons
    /// argument is used.
    /// </summary>
    MessageBoxButtons _buttons;
    /// <summary>
    /// Holds DialogResult.None until a handler assigns it.
    /// </summary>
    DialogResult _dialogResult;




    /// <summary>
    /// The result of the UI dialogue
    /// </summary>
    public DialogResult DialogResult
    {
      get { return _dialogResult; }
      set { _dialogResult = value; }
    }



    /// <summary>
    /// Message and source are stored as given; neither is checked for null here.
    /// </summary>
    public ErrorDetectedEventArgs(string message, object source, Exception exc)
    {
      this._timestamp = System.DateTime.Now;
      this._message = message;
      this._source = source;
      this._exception = exc;
    }
    


    public ErrorDetectedEventArgs(string message, object source, Exception exc, MessageBoxButtons buttons)
    {
      this._timestamp = System.DateTime.Now;
      this._message = message;
      this._source = source;
      this._exception = exc;
      this._buttons = buttons;
    }
    


    public ErrorDetectedEventArgs(object source, Exception exc, MessageBoxButtons buttons)
    {
      if (source == null) {
        throw new ArgumentNullException("source");
      }
      this._timestamp = System.DateTime.Now;
      // The type name becomes the message, so source is required. A DataCarrierReadResult source
      // gives "Error on TorvoZo.Oss.Devices.DataCarrierReadResult".
      this._message = "Error on " + source.GetType().ToString();
      this._source = source;
      this._exception = exc;
      this._buttons = buttons;
    }
    



    /// <summary>
    /// Works like the buttons overload but leaves Buttons at its default.
    /// </summary>
    public ErrorDetectedEventArgs(object source, Exception exc) 
    {
      if (source == null) {
        throw new ArgumentNullException("source");
      }
      this._timestamp = System.DateTime.Now;
      this._message = "Error on " + source.GetType().ToString();
      this._source = source;
      this._exception = exc;
    }


    public DateTime Time 
    {
      get 
      {
        return _timestamp;
      }
    }



    public string Message 
    {
      get 
      {
        return _message;
      }
    }


    public object Source 
    {
      get 
      {
        return _source;
      }
    }


    public Exception Exception 
    {
      get 
      {
        return _exception;
      }
    }
    


    public MessageBoxButtons Buttons 
    {
      get 
      {
        return _buttons;
      }
    }
  }
}
