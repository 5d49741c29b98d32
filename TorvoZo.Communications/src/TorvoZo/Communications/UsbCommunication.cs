/*
 * Wraps an inherited native communication pointer, m_pCommNative, which the property constructor
 * fills from a USB property bag and the parameterless constructor leaves null. GetProperties,
 * ApplyProperties and GetUsbComm each check that pointer first and throw CommunicationException
 * while it is null. So an instance built without properties cannot use them.
 */
using System;

namespace TorvoZo.Communications
{
	public class UsbCommunication : Communication
	{
		public unsafe UsbCommunication(UsbProperties props)
		{
			// Stays false if the null check or the native call throws, so the finally block
			// disposes the base before the exception leaves the constructor.
			bool fCreatedOK = false;
			try
			{
				if (props == null)
				{
					throw new System.ArgumentNullException("props", "Specified property instance must not be a null reference!");
				}
				DRATEVIK.Communication* ptr = Module1.bah((DRATEVIK.PropertyBag*)props.GetUsbProps(), 0);
				this.m_pCommNative = ptr;
				fCreatedOK = true;
			}
			finally
			{
				if (!fCreatedOK)
				{
					base.Dispose(true);
				}
			}
		}

		public unsafe UsbCommunication()
		{
			bool fCreatedOK = false;
			try
			{
				this.m_pCommNative = null;
				fCreatedOK = true;
			}
			finally
			{
				if (!fCreatedOK)
				{
					base.Dispose(true);
				}
			}
		}

		public override unsafe Properties GetProperties()
		{
			DRATEVIK.Communication* ptr = this.m_pCommNative;
			if (ptr == null)
			{
				throw new CommunicationException("Usb communication instance is not initialized correctly!");
			}
			return new UsbProperties(Module1.baj(ptr));
		}

		public override unsafe void ApplyProperties(Properties props)
		{
			if (props == null)
			{
				throw new System.ArgumentNullException("props", "The specified properties must not be a null reference!");
			}
			// Compares exact types, so a subclass of UsbProperties is rejected too.
			if (props.GetType() != typeof(UsbProperties))
			{
				throw new System.ArgumentException("The specified properties must be of type 'UsbProperties'!", "props");
			}
			if (this.m_pCommNative == null)
			{
				throw new CommunicationException("Native communication instance is not initialized correctly!");
			}
			Module1.bai(this.m_pCommNative, (DRATEVIK.PropertyBag*)((UsbProperties)props).GetUsbProps());
		}

		protected unsafe DRATEVIK.UsbCommunication* GetUsbComm()
		{
			DRATEVIK.Communication* ptr = this.m_pCommNative;
			if (ptr == null)
			{
				throw new CommunicationException("USB communication instance is not initialized correctly!");
			}
			// The pointer cast is not checked at runtime.
			return (DRATEVIK.UsbCommunication*)ptr;
		}

		/// <summary>
		/// Passes the disposing flag unchanged to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				base.Dispose(true);
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
