/*
 * Defines a serializable DeviceException subtype that can be constructed only from a message and
 * an inner exception.
 */
using System;

namespace TorvoZo.Oss.Devices;

[Serializable]
public class Ski370DeviceException : DeviceException
{
	public Ski370DeviceException (string message, Exception inner) : base (message, inner)
	{
	}
}
