/*
 * Holds the process-wide shared objects and runs the task. Main refuses to start a second copy of
 * the process, builds the GGTskOrder task into the shared TSK field, runs Init and only then Run,
 * and disposes the resource file manager on every exit path. Other classes, such as
 * GPersonToClient, read the static Error, trace and client-library fields declared here.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic;
using GBasicCS;
using GBasic;
using GData;
using GDta;
using Torvozo.Internationalization;

namespace GTskOrder
{
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	internal sealed class GGlobal
	{
		internal static GBGlobal MyGbasic = new GBGlobal();
		internal static GGCLient.GGCGlobal MyGGClient = new GGCLient.GGCGlobal();
		internal static GDGlobal MyGdata = new GDGlobal();
		internal static GTskOrder.GGTskOrder TSK;
		internal static GTrace trace;
		internal static GBasic.GError Error = new GBasic.GError();
		internal static GBasic.GConfig Config = new GBasic.GConfig();
		internal static GBasic.GMMessage MMessage = new GBasic.GMMessage();
		
		internal static GGlobal.eState AppState;
		
		
		internal static GPLApplication.GGPLApplication GGPLApplication_definst = new GPLApplication.GGPLApplication();
		
		// définition des constantes d'états d'applications
		public enum eState
		{
			EStateInit,
			EStateRun,
			EStatePause,
			EStateOffSchedule,
			EStateErrorDB
		}
		
		
		[STAThread]
		public static void Main()
		{
			try {
				// Information.UBound gives the last index of the array of processes sharing this
				// name. With only this process running it is 0 and startup goes on; with a second
				// copy running it is 1 and this copy ends.
				if (Information.UBound(System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName)) > 0) {
					return; // just one instance
				}
				
				TSK = new GTskOrder.GGTskOrder();
				//
				// Init                                                                     /
				//
				if (! TSK.Init()) {
					Interaction.MsgBox("L'initialisation de la tâche file d'attente a échouée");
					return;
				}
				//
				// Run                                                                      /
				//
				TSK.Run();
			} finally {
				ResourceFileManager.MyInstance.Dispose();
			}
		}
	}
}
