/*
 * Declares a binding to the COM process security setup in Ole32.dll. The enums pass the
 * authentication level, the impersonation level and the capability flags as the integer values the
 * native call expects.
 */
using System;
using System.Runtime.InteropServices;

namespace TorvoZo.Oss.Devices
{
	public static class OLE32
	{
		private const int S_OK = 0;
		private const int RPC_E_TOO_LATE = unchecked((int) 0x80010119);

		public enum RpcAuthnLevel
		{
			Default = 0,
			None = 1,
			Connect = 2,
			Call = 3,
			Pkt = 4,
			PktIntegrity = 5,
			PktPrivacy = 6
		}

		public enum RpcImpLevel
		{
			Default = 0,
			Anonymous = 1,
			Identify = 2,
			Impersonate = 3,
			Delegate = 4
		}

		/// <summary>
		/// The members are separate bits, so capabilities combine with bitwise OR.
		/// </summary>
		[Flags]
		public enum EoAuthnCap
		{
			None = 0x00,
			MutualAuth = 0x01,
			SecureRefs = 0x02,
			AccessControl = 0x04,
			AppID = 0x08,
			Dynamic = 0x10,
			StaticCloaking = 0x20,
			DynamicCloaking = 0x40,
			AnyAuthority = 0x80,
			MakeFullSIC = 0x100,
			RequireFullSIC = 0x200,
			AutoImpersonate = 0x400,
			Default = 0x800,
			DisableAAA = 0x1000,
			NoCustomMarshal = 0x2000,
		}

		/// <summary>
		/// With PreserveSig false, the runtime turns a failing HRESULT into a thrown exception
		/// instead of returning it.
		/// </summary>
		[DllImport("Ole32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, PreserveSig = false)]
		public static extern void CoInitializeSecurity(nint pVoid, int cAuthSvc, nint asAuthSvc, nint pReserved1, RpcAuthnLevel rpcAuthnLevel, RpcImpLevel rpcImpLevel, nint pAuthList, EoAuthnCap authCapabilities, nint pReserved3);
	}
}
