/*
 * Guards the one-time COM security setup with a static flag. Initialize runs the setup only while
 * the flag is false and then sets it. CheckInitialization throws a DeviceException whenever the
 * flag is false.
 */
using System;

namespace TorvoZo.Oss.Devices
{
	public static class Ski370DeviceInitializer
	{
	    private static bool _initialized = true;

		public static Boolean IsInitialized()
		{
			return _initialized;
		}

		public static void CheckInitialization()
		{
			if (!_initialized)
			{
				throw new DeviceException(DeviceErrorCode.Unspecified, "Assembly is not initialized correctly!");
			}
		}

		public static void Initialize()
		{
			if (!_initialized)
			{
                // A cAuthSvc of -1 lets COM pick the authentication services. It asks for no
                // authentication and anonymous impersonation, and leaves the pointer arguments
                // null.
                OLE32.CoInitializeSecurity(
                    IntPtr.Zero, 
                    -1, 
                    IntPtr.Zero, 
                    IntPtr.Zero, 
                    OLE32.RpcAuthnLevel.None, 
                    OLE32.RpcImpLevel.Anonymous, 
                    IntPtr.Zero, 
                    OLE32.EoAuthnCap.None, 
                    IntPtr.Zero);

                // This line is reached only if the call did not throw, so a failed setup leaves
                // the flag false.
                _initialized = true;
            }
		}
	}
}
