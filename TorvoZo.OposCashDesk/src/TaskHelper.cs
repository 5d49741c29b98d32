/*
 * Runs a function on a new single-threaded-apartment thread and returns a Task that completes with
 * the function's value or faults with its exception.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace TorvoZo.OposCashDesk
{
    public static class TaskHelper
    {
        public static Task<T> RunSTATask<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>();

            var thread = new Thread(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception exception)
                {
                    tcs.SetException(exception);
                }
            });

            // Apartment state can only be set before Start, so it is set first.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            return tcs.Task;
        }
    }
}
