/*
 * Immutable event data for a reported device error, holding a message, the source object, an
 * optional exception and the local time at which the args were created.
 */
using System;

namespace TorvoZo.Oss.Devices
{
// ____________________________________________________________________
public class ErrorDetectedEventArgs : EventArgs
{
    // ================================================================

    #region Members

    private readonly DateTime _timestamp;
    private readonly object _source;
    private readonly Exception _exception;
    private readonly string _message;

    #endregion

    // ================================================================

    #region Constructors

    // ----------------------
    // device error from where
    // exception info
    // ----------------------
    public ErrorDetectedEventArgs(string message, object source, Exception exc)
    {
        // Local time is captured at construction, not when a handler runs; none of the three
        // arguments is checked, so any of them may be null.
        _timestamp = DateTime.Now;
        _message = message;
        _source = source;
        _exception = exc;
    }

    // ----------------------
    // device error from where
    // exception info
    // ----------------------
    public ErrorDetectedEventArgs(object source, Exception exc)
    {
        // The source must be non-null here because the default message is built from its runtime
        // type.
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        _timestamp = DateTime.Now;
        // For example, a source of type SD705 gives "Error on TorvoZo.Oss.Devices.SD705".
        _message = "Error on " + source.GetType().ToString();
        _source = source;
        // The exception may still be null; only the source is required by this constructor.
        _exception = exc;
    }

    #endregion

    // ================================================================

    #region Public properties

    // ____________________________________________________________________
    public DateTime Time { get { return _timestamp; } }

    // ____________________________________________________________________
    public string Message { get { return _message; } }

    // ____________________________________________________________________
    public object Source { get { return _source; } }

    // ____________________________________________________________________
    public Exception Exception { get { return _exception; } }

    #endregion
}

}
