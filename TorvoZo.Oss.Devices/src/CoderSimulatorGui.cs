using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using TorvoZo.Oss.DataCarriers;


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// <see cref="Coder"/> Simulator
	/// </summary>
	public class CoderSimulatorGui : CoderSimulatorDevice
	{
    //
    // CTOR
    public CoderSimulatorGui()
      : base()
    {
    }
    /// <summary>
    /// The config is handed to the base class, which keeps it as this device's configuration.
    /// </summary>
    public CoderSimulatorGui(CoderSimulatorGuiConfig config)
      : base(config)
    {
    }

    //
    // members
    CoderSimulatorFormManager _coderFormManager = new CoderSimulatorFormManager();


    //
    // Overloaded methods

    protected override DeviceConfig CreateDefaultConfig()
    {
      return new CoderSimulatorGuiConfig();
    }

    protected override void InitializeImpl(DeviceInitializeOptions deviceInitOptions)
    {
      // The form must exist before base initialization, because the base initializes products that
      // may drive the form.
      _coderFormManager.CreateSimulatorForm(this);
      // this also initializes products
      base.InitializeImpl(deviceInitOptions);
      // delayed result
      CheckAndRaiseException("Initialize", _coderFormManager);
    }

    /// <summary>
    /// Shutdown simulator form and destroy simulator engine here
    /// </summary>
    protected override void ShutdownImpl()
    {
      // Base shutdown runs first so its last commands still reach an open form.
      base.ShutdownImpl();
      // Wait for some milliseconds in order to let the operator see what happened during last operation.
      // Otherwise the closing of the simulator form may hide important information.
      Application.DoEvents();
      // Keeps the last simulated operation visible for 300 ms before the window closes.
      Thread.Sleep(300);
      _coderFormManager.CloseSimulatorForm();
    }

    //
    // events
    //
    protected override void OnDeviceClaimedImpl()
    {
      base.OnDeviceClaimedImpl();
      // ManagedForm is null before InitializeImpl and after ShutdownImpl; claiming outside that
      // window throws NullReferenceException.
      _coderFormManager.ManagedForm.Claim();
      // Short pause so the form thread can show the claim before the next command.
      Thread.Sleep(100);
    }

    protected override void OnDeviceReleasedImpl()
    {
      base.OnDeviceReleasedImpl();
      _coderFormManager.ManagedForm.Release();
      Thread.Sleep(100);
    }


    //
    // command simulations
    //

    protected override void EjectImpl(TicketPosition destination)
    {
      // Base validates arguments first, so invalid input never reaches the form.
      base.EjectImpl(destination); // this checks arguments
      // delayed result
      _coderFormManager.ManagedForm.Eject(destination);
      // wait 100 ms to avoid that consecutive actions (e.g. feed) will over-ride this.
      // it seems that feed will be sometimes executed in the meantime
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("Eject", _coderFormManager);
    }

    /// <summary>
    /// Has no delay and no error check, unlike the other commands; errors from the form surface
    /// only at the next checked command.
    /// </summary>
    protected override void SetDefaultEjectPositionImpl(TicketPosition ejectPos)
    {
      base.SetDefaultEjectPositionImpl(ejectPos);
      // delayed result
      _coderFormManager.ManagedForm.SetDefaultEjectPosition(ejectPos);
    }

    protected override void WriteDataCarrierImpl(DataCarrier dataCarrier)
    {
      base.WriteDataCarrierImpl(dataCarrier); // this checks arguments
      // delayed result
      _coderFormManager.ManagedForm.WriteDataCarrier(dataCarrier);
      // Every simulated command waits 100 ms so the form can process it and record a result before
      // CheckAndRaiseException reads it.
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("WriteDataCarrier", _coderFormManager);
    }

    protected override void ClearPrintBufferImpl()
    {
      base.ClearPrintBufferImpl();
      // delayed result
      _coderFormManager.ManagedForm.ClearPrintBuffer();
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("ClearPrintBuffer", _coderFormManager);
    }

    protected override void UpdatePrintBufferImpl(Bitmap imprint)
    {
      base.UpdatePrintBufferImpl(imprint);
      // delayed result
      _coderFormManager.ManagedForm.UpdatePrintBuffer(imprint);
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("UpdatePrintBuffer", _coderFormManager);
    }

    protected override void PrintTicketImpl(Bitmap imprint, TicketPrintParams printParams)
    {
      base.PrintTicketImpl(imprint, printParams);
      // delayed result
      _coderFormManager.ManagedForm.PrintTicket(imprint, printParams);
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("PrintTicket", _coderFormManager);
    }

    protected override void PrintTicketImpl(TicketPrintParams printParams)
    {
      base.PrintTicketImpl(printParams);
      // delayed result
      _coderFormManager.ManagedForm.PrintTicket(printParams);
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("PrintTicket", _coderFormManager);
    }

    protected override void TransportImpl(TicketPosition source, TicketPosition destination, TransportOptions options)
    {
      base.TransportImpl(source, destination, options); // this checks arguments
      // delayed result
      _coderFormManager.ManagedForm.Transport(source, destination, options);
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("Transport", _coderFormManager);
    }

    protected override void FeedImpl(TicketPosition feedPosition, int timeout)
    {
      base.FeedImpl(feedPosition, timeout); // this checks arguments
      // delayed result
      _coderFormManager.ManagedForm.FeedTicket(feedPosition);
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("Feed", _coderFormManager);
    }

    //
    // Read commands
    //

    protected override DataCarrier ReadDataCarrierImpl(DataCarrierReadParams readParams, int timeout)
    {
      DataCarrier dataCarrier = base.ReadDataCarrierImpl(readParams, timeout); // this checks arguments
      // delayed result
      _coderFormManager.ManagedForm.ReadDataCarrier(dataCarrier);
      Thread.Sleep(100);
      // delayed result
      CheckAndRaiseException("ReadDataCarrier", _coderFormManager);
      return dataCarrier;
    }
    
    protected override void EraseTicketImpl(TicketEraseParams eraseParams)
    {
      base.EraseTicketImpl(eraseParams); // this checks arguments
      // delayed result
      _coderFormManager.ManagedForm.EraseTicket(eraseParams);
      // Erase waits 200 ms, twice the other commands.
      Thread.Sleep(200);
      // delayed result
      CheckAndRaiseException("EraseTicket", _coderFormManager);
    }

    //
    // Shutter
    //
    protected override void OpenShutterImpl()
    {
      base.OpenShutterImpl();
      // No sleep here, so the result check may run before the form has handled the shutter
      // command.
      _coderFormManager.ManagedForm.OpenShutter();
      // delayed result.
      CheckAndRaiseException("OpenShutter", _coderFormManager);
    }
    /// <summary>
    /// Public, unlike the other Impl overrides, so callers can close the shutter directly.
    /// </summary>
    public override void CloseShutterImpl()
    {
      base.CloseShutterImpl();
      _coderFormManager.ManagedForm.CloseShutter();
      // delayed result
      CheckAndRaiseException("CloseShutter", _coderFormManager);
    }

    /// <summary>
    /// Inhibit automatic print-feed at timeout, initialize ticket-eject position 
    /// </summary>
    protected override void InitializeTicketProductionImpl(params ProductionParamsBase[] prodParamsList)
    {
      base.InitializeTicketProductionImpl(prodParamsList);
      // delayed result
      _coderFormManager.ManagedForm.InitializeTicketProduction(prodParamsList);
    }
    /// <summary>
    /// Turn on automatic print-feed at timeout, switch to normal d-port operation
    /// Set Code128 special mode off
    /// </summary>
    protected override void FinalizeTicketProductionImpl()
    {
      base.FinalizeTicketProductionImpl();
      // delayed result
      _coderFormManager.ManagedForm.FinalizeTicketProduction();
    }

    protected override void InitProductionImpl(params ProductionParamsBase[] prodParamsList)
    {
      // Calls the base ticket-production initialization, not base.InitProductionImpl.
      base.InitializeTicketProductionImpl(prodParamsList);

      // delayed result
      _coderFormManager.ManagedForm.InitProduction(prodParamsList);
    }

    protected override void EndProductionImpl()
    {
      // Calls the base ticket-production finalization, not base.EndProductionImpl.
      base.FinalizeTicketProductionImpl();

      // delayed result
      _coderFormManager.ManagedForm.EndProduction();
    }

    // Dispose members
    protected override void Dispose(bool disposing)
    {
      try
      {
        // Nothing extra to release here; the form is closed in ShutdownImpl.
        if (!Disposed)
        {
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

  }
}
