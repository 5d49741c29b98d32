/*
 * Runs as a tray-icon background task that repeatedly hands queued sales orders for one company to
 * DTA2Gescom.InsertDTASales. Init must succeed before Run: it initializes the shared global
 * services, reads the timer interval, the alert recipients and an optional daily time window from
 * GTSKOrder.ini, resolves the company, and sets the loader's source code. Run then shows the icon,
 * starts the timer and pumps messages until bExitApp is set. Each tick checks the window and loads
 * orders. A load failure sends an alert mail and ends the loop. The Pause menu and a double-click
 * toggle between running and paused.
 */
using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Drawing;
using GGCLient;
using GDta;
using GPLApplication;

namespace GTskOrder
{
	internal class GGTskOrder
	{
		internal GData.GCompany company;
		/// <summary>
		/// Its SourceCode is set at the end of a successful Init, and the tick handler calls it
		/// with the company code.
		/// </summary>
		internal DTA2Gescom OrderLoader = new DTA2Gescom();
		/// <summary>
		/// Timer period in milliseconds, read from the ini file with a default of 20000 (20 s) and
		/// applied to the timer in Run.
		/// </summary>
		int TimerInterval;
		
		private System.Windows.Forms.Timer _MyTimer;
        /// <summary>
        /// The setter moves the Tick handler from the old timer to the new one, so replacing the
        /// timer never leaves MyTimer_Tick wired to a discarded instance. Assigning null only
        /// detaches it.
        /// </summary>
        private System.Windows.Forms.Timer MyTimer
        {
            get
            {
                return _MyTimer;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set
            {
                System.EventHandler handler = this.MyTimer_Tick;
                if (this._MyTimer != null)
                {
                    this._MyTimer.Tick -= handler;
                }
                this._MyTimer = value;
                if (this._MyTimer != null)
                {
                    this._MyTimer.Tick += handler;
                }
            }
        }
        private System.Windows.Forms.NotifyIcon _MyNotifyIcon;
        /// <summary>
        /// Same pattern as MyTimer, here for DoubleClick, which toggles pause exactly like the menu
        /// item.
        /// </summary>
        private System.Windows.Forms.NotifyIcon MyNotifyIcon
        {
            get
            {
                return _MyNotifyIcon;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] set
            {
                System.EventHandler handler = this.MyNotityIcon_DoubleClick;
                if (this._MyNotifyIcon != null)
                {
                    this._MyNotifyIcon.DoubleClick -= handler;
                }
                this._MyNotifyIcon = value;
                if (this._MyNotifyIcon != null)
                {
                    this._MyNotifyIcon.DoubleClick += handler;
                }
            }
        }
        MenuItem mnuPause;
        MenuItem mnuQuit;
        bool bExitApp;
		/// <summary>
		/// Ends up true only when both StartHour and StopHour parse as dates and neither equals
		/// MinValue. While false, every tick loads orders regardless of the time.
		/// </summary>
		internal bool bStartAndStop = false;
		internal System.DateTime HourStart = System.DateTime.MinValue;
		internal System.DateTime HourStop = System.DateTime.MinValue;
		/// <summary>
		/// Tick counter that drives the periodic garbage collection and is reset at 30.
		/// </summary>
		int compteur = 0;
		/// <summary>
		/// Recipients for Emergency mails. When it is empty, failures are only traced.
		/// </summary>
		string ToList = string.Empty;
		
		public GGTskOrder()
		{
			MyTimer = new System.Windows.Forms.Timer();
			MyNotifyIcon = new System.Windows.Forms.NotifyIcon();
		}
		
		/// <summary>
		/// Each step runs only if the previous one succeeded, and the first failure returns false.
		/// Run and the tick handler rely on the trace, company and loader source being set here.
		/// </summary>
		public bool Init()
		{
			bool tmpInit = default;
			if (!GGlobal.MyGbasic.GB.Init(true))
				tmpInit = false;
    		else if (!GGlobal.MyGdata.GD.Init())
    			tmpInit = false;
    		else
    		{
    			bool returnValue = default;
    			string pErrorMessage = string.Empty;
    			if (!GGlobal.MyGGClient.GGC.Init(ref returnValue, ref pErrorMessage ))
    				tmpInit = false;
    			else if (!GGDta.Init())
    				tmpInit = false;
    			else
    			{
					GGlobal.Config.Init(GGlobal.MyGbasic.GB.GPath + @"\Ini\GTSKOrder.ini");
					GGlobal.Config.ReadLong("Config", "Timer", 20000, ref TimerInterval);
					string Value = string.Empty;
                    bool argErrorMessage = false;
                    GGlobal.Config.ReadString("Config", "ToList", string.Empty, ref ToList, ref argErrorMessage);
					Value = string.Empty;
                    bool argErrorMessage1 = false;
					if (GGlobal.Config.ReadString("Config", "StartHour", "", ref Value, ref argErrorMessage1) == true)
					{
						if (Information.IsDate(Value))
						{
							HourStart = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(Value);
							bStartAndStop = true;
						}
					}
					if (bStartAndStop == true)
					{
                        bool argErrorMessage2 = false;
						// StopHour is read only after a valid StartHour. A non-date value disables
						// the window. If the read itself fails, HourStop stays MinValue and the
						// check below clears the flag.
						if (GGlobal.Config.ReadString("Config", "StopHour", "", ref Value, ref argErrorMessage2) == true)
						{
							if (Information.IsDate(Value))
							{
								HourStop = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(Value);
								bStartAndStop = true;
							}
							else
								bStartAndStop = false;
						}
					}
					if (bStartAndStop == true)
						bStartAndStop = ((System.DateTime.Compare(HourStart, System.DateTime.MinValue) != 0) & (System.DateTime.Compare(HourStop, System.DateTime.MinValue) != 0));					
					company = GetCompany();
					if (company == null)
						tmpInit = false;
					else
					{	
						// The trace is created only at this point, so failures in the earlier
						// steps return false without any trace output.
						GGlobal.trace = new GBasicCS.GTrace(GBasicCS.TraceSourceEnum.EAPP);

						// The client configuration must exist for the company code and must name
						// the order source used for queued orders. Otherwise Init fails.
						if (!GGlobal.MyGGClient.GGC.CConfig.Find(company.Code) == true)
						{
							GGlobal.trace.Print(GBasicCS.TraceLevel.EError, "Config client illisible");
							tmpInit = false;
						}
						else if (string.IsNullOrEmpty(GGlobal.MyGGClient.GGC.CConfig.OSourceForQueue.Value))
						{
							GGlobal.trace.Print(GBasicCS.TraceLevel.EError, "Origine des commandes prise en file d'attente non renseignée dans la gescom");
							tmpInit = false;
						}
						else
						{
							OrderLoader.SourceCode = GGlobal.MyGGClient.GGC.CConfig.OSourceForQueue.Value;
							tmpInit = true;
						}
					}	
    			}
    		}
    		return tmpInit;
		}

		/// <summary>
		/// Uses the company code already configured in GD when it is present. Otherwise it queries
		/// the Company table and accepts the result only when exactly one row comes back, so zero
		/// or two companies yield null. The code must also be found by FindCompany.
		/// </summary>
		private GData.GCompany GetCompany()
		{
			int lResult = default;
			GBasic.GBString sCompanyCode = new GBasic.GBString();
			if (!string.IsNullOrEmpty(GGlobal.MyGdata.GD.CompanyCode.Value))
				sCompanyCode.Value = GGlobal.MyGdata.GD.CompanyCode.Value;
			else
			{
				string sql = "SELECT Code FROM Company";
				GBasic.GMDBResultSet rs = null;
				if (!GGlobal.MyGdata.GD.ExecuteQueryWithResult(sql, ref rs, ref lResult))
					return null;
				if (lResult != 1)
					return null;
				sCompanyCode.SQLToVB(rs.get_rdoColumns("Code").Value);
			}
			GData.GCompany objCompany = new GData.GCompany();
			if (GGlobal.MyGdata.GD.FindCompany(sCompanyCode, ref objCompany) == true)
				return objCompany;
			else
				return null;
		}

		/// <summary>
		/// Blocks until bExitApp is set. Calling DoEvents every 500 ms lets the timer ticks and
		/// menu clicks run on this thread. The finally block hides and disposes the icon even if an
		/// exception escapes, so it does not linger in the tray.
		/// </summary>
		public void Run()
		{	
			try
			{
				
				GGlobal.AppState = GGlobal.eState.EStateRun;
				
				GGlobal.trace.Print(GBasicCS.TraceLevel.EInfo, "GTSKOrder Début du programme");
				
				MyNotifyIcon.ContextMenu = BuildContextMenu();
				
				DisplayAppState();
				
				MyNotifyIcon.Visible = true;
				
				MyTimer.Interval = TimerInterval;
                MyTimer.Enabled = true;
                
				
				frmGTskOrder FormTimer = new frmGTskOrder();
                FormTimer.Show();
                
				
				while (!(bExitApp))
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
				}
				
				
				GGlobal.trace.Print(GBasicCS.TraceLevel.EInfo, "GTSKOrder Arrêt du programme");
				
			}
			finally
			{
				
				MyNotifyIcon.Visible = false;
				if (MyNotifyIcon.Icon != null)
				{
					MyNotifyIcon.Icon.Dispose();
					MyNotifyIcon.Icon = null;
				}
				
				MyNotifyIcon.Dispose();
				
				// Going through the property setter detaches the DoubleClick handler before the
				// reference is dropped.
				MyNotifyIcon = null;
			}
		}
        /// <summary>
        /// mnuPause and mnuQuit are kept in fields because DisplayAppState and mnuPause_Click
        /// update mnuPause later, so this must run before DisplayAppState.
        /// </summary>
        private System.Windows.Forms.ContextMenu BuildContextMenu()
        {
            System.Windows.Forms.ContextMenu menu = default;
            
            menu = new System.Windows.Forms.ContextMenu();
            
            mnuPause = new System.Windows.Forms.MenuItem("Pause", new System.EventHandler(mnuPause_Click));
            mnuPause.DefaultItem = true;
            menu.MenuItems.Add(mnuPause);
            
            menu.MenuItems.Add("-");
            
            mnuQuit = new System.Windows.Forms.MenuItem("Quitter", new System.EventHandler(mnuQuit_Click));
            menu.MenuItems.Add(mnuQuit);
            
            return menu;
        }
        /// <summary>
        /// Only Run and Pause swap with each other. Any other state is kept as it is, while the
        /// timer is still re-enabled because that state is not Pause.
        /// </summary>
        public void mnuPause_Click(Object eventSender, EventArgs eventArgs)
        {
			switch(GGlobal.AppState)
			{
				case GGlobal.eState.EStateRun:
					GGlobal.AppState = GGlobal.eState.EStatePause;
					break;
				
				case GGlobal.eState.EStatePause:
					GGlobal.AppState = GGlobal.eState.EStateRun;
					break;
			}
			
			mnuPause.Checked = GGlobal.AppState == GGlobal.eState.EStatePause;
			
			MyTimer.Enabled = ! (GGlobal.AppState == GGlobal.eState.EStatePause) ;
			
			DisplayAppState();
        }
        public void mnuQuit_Click(Object eventSender, EventArgs eventArgs)
        {
			ExitTsk();
        }
		
		/// <summary>
		/// Builds the tooltip from a base text plus a suffix for Pause, OffSchedule or ErrorDB, and
		/// reloads the application icon. Pause stays enabled only in the Run and Pause states.
		/// </summary>
		public void DisplayAppState()
		{
			string msg = "Chargement des commandes";
			
			Icon MyIcon = GGlobal.GGPLApplication_definst.GetApplicationIcon(ApplicationEnum.EGTSKOrders);
			
			switch(GGlobal.AppState)
			{
				case GGlobal.eState.EStatePause:
					msg = msg + " - En Pause";
					break;
				
				case GGlobal.eState.EStateOffSchedule:
					msg = msg + " - Arrêté";
					break;
				
				case GGlobal.eState.EStateErrorDB:
					msg = msg + " - En erreur";
					break;
			}
			
			
			MyNotifyIcon.Text = msg;
			MyNotifyIcon.Icon = MyIcon;
			
			mnuPause.Enabled = GGlobal.AppState == GGlobal.eState.EStateRun | GGlobal.AppState == GGlobal.eState.EStatePause;
		}
		
		/// <summary>
		/// Only raises the flag; Run's loop notices it within about 500 ms and then cleans up.
		/// </summary>
		public void ExitTsk()
		{
			bExitApp = true;
		}
		/// <summary>
		/// Passes null event args; mnuPause_Click does not use them.
		/// </summary>
		private void MyNotityIcon_DoubleClick(System.Object eventSender, System.EventArgs eventArgs)
		{
			mnuPause_Click(eventSender, null);
		}
        /// <summary>
        /// If Tick is raised again before the previous call has returned, the new call is skipped
        /// rather than run on top of it.
        /// </summary>
        bool bInTick = false;
		private void MyTimer_Tick(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (bInTick == false)
			{
				bInTick = true;
				bool PlageH = true;
				compteur++;
				// Compared as full DateTime values, so the window works when the configured hours
				// hold times only.
				System.DateTime HourNow = DateAndTime.TimeOfDay;
				
				if (bStartAndStop)
				{
					// Example: start 08:00 and stop 18:00 give an in-window range of 08:00 to
					// 18:00:59. Start 22:00 and stop 06:00 wrap over midnight, so times from 22:00
					// onward or up to 06:00:59 qualify. The 59 seconds make the whole stop minute
					// count.
					if (System.DateTime.Compare(HourStart, HourStop) <= 0)
						PlageH = ((System.DateTime.Compare(HourNow, HourStart) >= 0) & (System.DateTime.Compare(HourNow, DateAndTime.DateAdd(DateInterval.Second, 59, HourStop)) <= 0));
					else
						PlageH = ((System.DateTime.Compare(HourNow, HourStart) >= 0) | (System.DateTime.Compare(HourNow, DateAndTime.DateAdd(DateInterval.Second, 59, HourStop)) <= 0));
				}
				
				if (PlageH == true)
				{
					GGlobal.trace.Print(GBasicCS.TraceLevel.EDebug, "Début de recherche de commandes");
					// On failure the global error text is mailed if there is any, and bExitApp
					// ends Run's loop, stopping the whole task rather than retrying.
					if (OrderLoader.InsertDTASales(company.Code) == false)
					{
						if (!string.IsNullOrEmpty(GGlobal.Error.message.Message))
							Emergency(GGlobal.Error.message.Message);
						bExitApp = true;
					}
					GGlobal.trace.Print(GBasicCS.TraceLevel.EDebug, "Fin de traitement de commandes");
				}
				
				// Counts every tick, including those outside the window. At the default 20 s
				// interval this forces a collection about every 10 minutes.
				if (compteur == 30)
				{
					System.GC.Collect();
					System.GC.WaitForPendingFinalizers();
					compteur = 0;
					GGlobal.trace.Print(GBasicCS.TraceLevel.EDebug, "Vérification mémoire");
				}
				bInTick = false;
			}
		}
		
		/// <summary>
		/// Gives up with an error trace when there are no recipients, no company, or no mail server
		/// name. Otherwise it mails through the company's own server settings and sender address.
		/// </summary>
		internal void Emergency(string ErrorMessage)
		{
			if (string.IsNullOrEmpty(ToList))
			{
				GGlobal.trace.Print(GBasicCS.TraceLevel.EError, "Mail non envoyé : Pas de liste d'envoi");
				return;
			}
			
			if (company == null)
			{
				GGlobal.trace.Print(GBasicCS.TraceLevel.EError, "Mail non envoyé : Exploitant non chargé");
				return;
			}
			
			if (string.IsNullOrEmpty(company.MailServerName.Value))
			{
				GGlobal.trace.Print(GBasicCS.TraceLevel.EError, "Mail non envoyé : Configuration de messagerie de l'exploitant absente ou incomplète");
				return;
			}
			
			GUI.MSMailParam data = new GUI.MSMailParam();
			
			data.MSMail_bccList = "hotline@vendor.example";
			data.MSMail_From = company.Mail.Value;
			// The body holds the current date and time, the company name, a fixed task label and
			// the error text, one per line.
			data.MSMail_Message = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + "\r\n" + company.Name.Value + "\r\n" + "Tache de gestion des commandes" + "\r\n" + ErrorMessage + "";
			data.MSMail_Password = company.MailServerPwd.Value;
			data.MSMail_Port = company.MailServerPort;
			data.MSMail_Server = company.MailServerName.Value;
			data.MSMail_SSL = company.MailSSL.Value;
			data.MSMail_Subject = company.Name.Value + " : Erreur sur tache de gestion des commandes en file d'attente";
			data.MSMail_ToList = ToList;
			data.MSMail_User = company.MailServerLogin.Value;
			
			GUI.GGUI.SendToEMail(data);
		}
		
		
	}
}
