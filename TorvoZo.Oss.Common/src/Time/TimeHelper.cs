// Written from its callers (the first commit names it but does not hold it): timeout arithmetic of
// the device polling loops, in milliseconds.
using System;

namespace TorvoZo.Oss.Common.Time
{
	public static class TimeHelper
	{
		/// <summary>
		/// Milliseconds since start.
		/// </summary>
		public static int GetElapsedTime(DateTime start)
		{
			return (int)(DateTime.Now - start).TotalMilliseconds;
		}

		/// <summary>
		/// Milliseconds left of a timeout that began at start; 0 once it is over.
		/// </summary>
		public static int GetRemainingTime(DateTime start, int timeout)
		{
			return Math.Max(0, timeout - GetElapsedTime(start));
		}

		/// <summary>
		/// Whether more than timeout milliseconds have passed since start.
		/// </summary>
		public static bool IsTimeExpired(DateTime start, int timeout)
		{
			return GetElapsedTime(start) > timeout;
		}
	}
}
