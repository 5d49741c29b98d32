using System;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Summary for AsyncOperation.
	/// </summary>
	internal class InitializeAsyncOperation : AsyncOperation
	{
	/// <summary>
	/// The parameterless constructor passes nulls to the base constructor and is private, so only
	/// the checked constructor below can be used.
	/// </summary>
	private InitializeAsyncOperation() : base(null, null)
	{}

	/// <summary>
	/// Der Konstruktor mit den notwendigen Parametern.
	/// </summary>
	/// <param name="deviceSO">Referenz auf die Instanz, die asynchron
	///                        initialisiert werden soll.</param>
	/// <param name="synchronizer">Referenz auf das Synchronisationsobjekt, damit
	///                            wärend des Initialisierens aus anderen Threads
	///                            nicht in die von diesem Thread bediente
	///                            Bibliothek zugefriffen werden kann.</param>
	/// <param name="completedCallback">Referenz auf die Methode, die bei
	///                                 Beendigung des asynchronen Vorgangs
	///                                 aufgerufen werden soll.</param>
	/// <exception cref="ArgumentNullException">Wenn der erste Parameter Null ist.</exception>
	/// <exception cref="ArgumentNullException">Wenn der zweite Parameter Null ist.</exception>
	public InitializeAsyncOperation(DeviceSO deviceSO, Synchronizer synchronizer,
									AsyncCallback completedCallback)
	: base("async device initialization thread", completedCallback, null)
	{
		// Both arguments are checked only after the base constructor has already run.
		if (deviceSO == null)
			throw new ArgumentNullException("deviceSO");
		if (synchronizer == null)
			throw new ArgumentNullException("synchronizer");
		_deviceSO = deviceSO;
		_synchronizer = synchronizer;
	}

	/// <summary>
	///  Diese Methode wird im separaten Thread ausgeführt und initialisiert
	/// die Instanz asynchron.
	/// </summary>
	/// <param name="state">Zeiger auf eine optionale Instanz des zusätzlichen
	///                     Parameters aus der Konstruktion des InitializeAsyncOperation-
	///                     Objekts.</param>
	protected override void DoTheWork(object state)
	{
		// Runs on the worker thread while holding _synchronizer.
		lock (_synchronizer)
		{
			_deviceSO.Initialize();
		}
	}

	private DeviceSO	 _deviceSO	   = null;
	private Synchronizer _synchronizer = null;
	}
}
