/*
 * Gives the driver one static instance of each library's global object (basic, device, UI, access
 * control, key detector and messages) and a trace sink tagged for this driver.
 */
using GBasic;
using GDevice;
using GUI;
using GSDControl;
using GSDKeyD;

using GBasicCS;

namespace GDrvKDGate
{
	internal enum MessageDomainEnum
	{
		Driver,
		frmConfigureTest,
	}

	static class GGlobal
	{
		/// <summary>
		/// Both overloads forward to the shared GTrace; the first formats args into format.
		/// </summary>
		public static void Trace(GBasicCS.TraceLevel level, string format, params object[] args)
		{
			_trace.Print(level, format, args);
		}
		public static void Trace(GBasicCS.TraceLevel level, string msg)
		{
			_trace.Print(level, msg);
		}
		/// <summary>
		/// Each library's global object is created once, and the fields below expose its main
		/// member to the whole driver.
		/// </summary>
		private static GBasic.GBGlobal _GBasic_inst = new GBasic.GBGlobal();
		public static GBasic.GGBasic GB = _GBasic_inst.GB;

		private static GDevice.GDevGlobal _GDevice_inst = new GDevice.GDevGlobal();
		public static GDevice.GGDevice GDev = _GDevice_inst.GDev;

		private static GUI.GUIGlobal _GUI_inst = new GUI.GUIGlobal();
		public static GUI.GGUI GU = _GUI_inst.GU;

		private static GSDControl.GSDGlobal _GSDControl_inst = new GSDControl.GSDGlobal();
		public static GSDControl.GGSDControl GGSDC = _GSDControl_inst.GGSDC;
		public static GSDControl.GGSDHS2 GGSDHS2 = _GSDControl_inst.GGSDHS2;

		private static GSDKeyD.GSDKDGlobal _GSDKeyD_inst = new GSDKeyD.GSDKDGlobal();
		public static GSDKeyD.GGSDKeyD GSDKD = _GSDKeyD_inst.GSDKD;
		 
		public static GBasic.GMMessage MMessage = new GBasic.GMMessage();
		
		/// <summary>
		/// Declared last, so static fields are initialized before it in textual order, and tracing
		/// only works once static initialization is complete.
		/// </summary>
		private static GTrace _trace = new GTrace(TraceSourceEnum.GDrvKDGate);

		
	}
}
