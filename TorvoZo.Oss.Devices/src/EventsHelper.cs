// Raising events safely, which the first commit calls but does not hold; written from its callers.
using System;
using System.Threading.Tasks;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Raises an event on each of its subscribers; a failing subscriber does not keep the others
    /// from being called. FireAsync raises it on a worker thread.
    /// </summary>
    public static class EventsHelper
    {
        public static void Fire<T>(this EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler == null)
            {
                return;
            }
            foreach (EventHandler<T> subscriber in handler.GetInvocationList())
            {
                try
                {
                    subscriber(sender, args);
                }
                catch (Exception exc)
                {
                    TorvoZo.Common.Trace.Trace.Write("EventsHelper.Fire() - subscriber failed: " + exc.Message,
                        System.Diagnostics.TraceLevel.Warning, "CDL", "CDL");
                }
            }
        }

        public static void FireAsync<T>(EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler == null)
            {
                return;
            }
            Task.Run(() => Fire(handler, sender, args));
        }
    }
}
