/*
 * An asynchronous operation that does no work and starts itself as soon as it is constructed.
 */
using System;

namespace TorvoZo.Oss.Devices;

public class DummyAsyncOperation : AsyncOperation
{
	public DummyAsyncOperation(AsyncCallback finishedCallback) : base(finishedCallback, null)
	{
		BeginOperation();
	}

	protected override void DoTheWork(object? state)
	{
	}
}
