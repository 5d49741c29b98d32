using System;
using System.Windows.Forms;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
  #region CoderSimulatorFormManager class
  /// <summary>
  /// <see cref="CoderSimulatorForm"/> wrapper class for the .NET <see cref="Control"/>.
  /// The <see cref="CoderSimulatorForm"/> runs in a separate thread.
  /// <para>
  /// This class takes care of creation and disposal of that Thread and <see cref="CoderSimulatorForm"/>.
  /// </para>
  /// <para>
  /// The <see cref="CoderSimulatorForm"/> can be operated from different threads
  /// by using the stylish 'BeginInvoke' from the delegate function.
  /// </para>
  /// </summary>
  public sealed class CoderSimulatorFormManager
  {
    //
    // CTOR
    public CoderSimulatorFormManager()
    {
    }

    //
    // members
    private Synchronizer _simulatorFormSynchronizer = new Synchronizer();
    /// <summary>
    /// Assigned on the form thread; readers take the lock, but creation happens before the opened
    /// event is signalled, so the creator sees it after WaitOne.
    /// </summary>
    private CoderSimulatorForm _simulatorForm;
    private Thread _simulatorFormThread;
    /// <summary>
    /// Manual reset: stays signalled after the form opens until CloseSimulatorForm resets it, so a
    /// later creation waits for a fresh signal.
    /// </summary>
    private System.Threading.ManualResetEvent _simulatorFormOpened = new ManualResetEvent(false);

    /// <summary>
    /// The Managed <see cref="CoderSimulatorForm"/> object - or null.
    /// </summary>
    public CoderSimulatorForm ManagedForm
    {
      get
      {
        // Returns null before creation and after CloseSimulatorForm; callers that dereference it
        // must run only while the form exists.
        lock (_simulatorFormSynchronizer)
        {
          return _simulatorForm;
        }
      }
    }

    /// <summary>
    /// creates a Simulator Form and a Managed Thread if none exists yet.
    /// Returns when Window has been opened.
    /// </summary>
    public void CreateSimulatorForm(CoderSimulatorDevice parent)
    {
      // The lock is held across WaitOne, so a second caller blocks until the first form has opened
      // instead of starting another thread.
      lock (_simulatorFormSynchronizer)
      {
        // Only one form and thread exist at a time; a repeated call just re-shows the existing
        // form.
        if (_simulatorForm == null)
        {
          // simulator form does not exist
          // Create a thread
          _simulatorFormThread = new Thread(SimulatorFormMainFunction);
          _simulatorFormThread.Name = "Coder Simulator Form thread";
          // Windows Forms requires a single-threaded apartment for its message loop and controls.
          _simulatorFormThread.SetApartmentState(ApartmentState.STA);
          // Background thread, so an open simulator window does not keep the process alive at
          // exit.
          _simulatorFormThread.IsBackground = true;
          // Start the SimulatorForm
          _simulatorFormThread.Start(parent);
          // Wait until SimulatorForm has been opened
          _simulatorFormOpened.WaitOne();
          if (_simulatorForm == null)
          {
            // form could not be opened; re-arm for a later attempt
            _simulatorFormOpened.Reset();
            return;
          }
        }
        // If the thread function threw before signalling, no form is left; if it threw after
        // creating the form, the form may exist but be closed.
        if (!_simulatorForm.Visible)
        {
          // make Simulator Form visible
          _simulatorForm.Show();
        }
      }
      return;
    }

    /// <summary>
    /// Close window without calling 'FormClose' event
    /// </summary>
    public void CloseSimulatorForm()
    {
      lock (_simulatorFormSynchronizer)
      {
        // To close without calling the FormClose event 'CloseWindow' must be called from here.
        if (_simulatorForm != null)
        {
          // Runs under the lock from a non-form thread; CloseWindow is expected to marshal to the
          // form thread itself.
          _simulatorForm.CloseWindow();
          _simulatorForm = null;
        }
        // Only a Running thread is joined; a thread in another state, such as waiting inside the
        // message loop, is left to end with its form.
        if (_simulatorFormThread != null &&
            _simulatorFormThread.ThreadState == System.Threading.ThreadState.Running)
        {
          // end thread (if not current)
          if (!_simulatorFormThread.Join(2500))
          {
            // Thread.Abort throws PlatformNotSupportedException on .NET 6, so reaching this line
            // raises instead of ending the thread.
            _simulatorFormThread.Abort();
          }
        }
        // Re-arms the event so the next CreateSimulatorForm waits for its own new form.
        _simulatorFormOpened.Reset();
      }
    }

    //
    // private helper
    //

    /// <summary>
    /// Thread function: creates the simulator form and runs its message loop.
    /// </summary>
    private void SimulatorFormMainFunction(object state)
    {
      try
      {
        Thread t = System.Threading.Thread.CurrentThread;
        // Form text follows the regional culture rather than the installed UI language.
        t.CurrentUICulture = t.CurrentCulture;
        // create instance 
        _simulatorForm = new CoderSimulatorForm((CoderSimulatorDevice)state);
        // initialize window handle
        IntPtr wnd = _simulatorForm.Handle;
        // make window visible
        _simulatorForm.Show();
        // Signal Manager main thread that form has been opened
        _simulatorFormOpened.Set();
        // start window activity. Function returns after form closure
        Application.Run(_simulatorForm);
      }
      catch (Exception x)
      {
        // log exception and don't make it bubble up
        // because it would terminate thread immediately
        Trace.WriteException("CoderSimulatorFormManager.OperateSimulatorForm() - error", x, "CoderSimulator", "CDL");
        if (!_simulatorFormOpened.WaitOne(0))
        {
          // release the waiting creator without a form
          _simulatorForm = null;
          _simulatorFormOpened.Set();
        }
      }
    }
  
  }
  #endregion CoderSimulatorFormManager class
}
