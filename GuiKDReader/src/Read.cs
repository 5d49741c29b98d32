/*
 * Reads every permission held by an RFID card and turns each into a PermissionData display record.
 * ReadPermissions first takes the permissions the access-control backend returns for the card. It
 * builds a PermissionData for each one that is kept, and records the serial numbers it has seen.
 * For 370 access control, it then searches the GDta reservations for the card. Each reservation is
 * enriched with 370 properties, DG ticket data or a computed end date. Reservations already read,
 * outdated or already produced are dropped. At most one reader log entry is saved per call, and
 * the static _lastKC/_dtLastKC pair stops the same card being logged again within 300 seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GKDLibCS;
using GSDControl;
using GSale;
using GACSki370;
using GData;
using GACPermission;
using GBasic;
using GBasicCS;

namespace GuiKDReader
{
	partial class PermissionData
	{
		/// <summary>
		/// Display label of the ticket; for reservations it comes from the DG ticket label or from
		/// the customer type and validity labels.
		/// </summary>
		public string strSkipass;					// ex 115055 GATE FOR 3 DAYS
		/// <summary>
		/// Labels of reservations linked to this one through its OrderItemID; stays null when there
		/// are none.
		/// </summary>
		public string[] LinkTickets;
		/// <summary>
		/// ReadPermissions ORs this into its gate validity, which decides whether reservations are
		/// searched; PrepareResa always sets it true.
		/// </summary>
		public bool IsValid;
		public string strValidity;					// ex from 08/03/2024, from reservation 08/03/2024
		public string strLastUsage;
		public string IssuerCompanyLabel;
		/// <summary>
		/// Property name/value pairs filled through AddConso; the constructor creates the list so
		/// adding never meets null.
		/// </summary>
		public List<PermissionView.DisplayProperty> Conso;
		/// <summary>
		/// Set only by PrepareResa; ReadPermissions reads it from the first reservation result to
		/// build the reader log.
		/// </summary>
		public Reservation Reservation;				// only if come from a reservation  

		/// <summary>
		/// Main ticket first, then the linked ones: strSkipass "A" with LinkTickets ["B","C"] gives
		/// ["A","B","C"]; with no links it gives just ["A"].
		/// </summary>
		public string[] MainAndLinkTickets
		{
			get
			{
				if (LinkTickets == null || LinkTickets.Length == 0) return new string[] { strSkipass };
				else
				{
					string[] tickets =new  string[LinkTickets.Length + 1];
					tickets[0] = strSkipass;
					LinkTickets.CopyTo(tickets, 1);
					return tickets;
				}
			}
		}


		/// <summary>
		/// Add a property value to conso
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		private void AddConso(string name, string value)
		{ 
			Conso.Add(new PermissionView.DisplayProperty(name, value));
		}

		/// <summary>
		/// Strings start empty so display code gets "" rather than null; LinkTickets and
		/// Reservation stay null.
		/// </summary>
		public PermissionData() 
			{ 
				strSkipass = "";
				strValidity = "";
				strLastUsage = "";
				IssuerCompanyLabel = "";
				Conso = new List<PermissionView.DisplayProperty>();
			}
		/// <summary>
		/// Builds the display record for one reservation: label, linked tickets, a validity text
		/// and the issuing company's label.
		/// </summary>
		public static PermissionData PrepareResa(RFDataCarrier dc, Reservation resa)
		{
			PermissionData buf = new PermissionData();
			buf.Reservation = resa;
			buf.IsValid = true;
			buf.strSkipass = resa.strSkipass;
			// Linked reservations are those whose MainOrderItemID equals this reservation's
			// OrderItemID, looked up by the card number with its Luhn digit.
			Reservation[] resas =Read.GetReservations(dc.Descriptor.ToStringWithLuhnNumber(), resa.OrderItemID); 
			if (resas != null && resas.Length > 0)
			{
				List<string> labels = new List<string>();
				foreach (Reservation linked in resas)
					labels.Add(linked.strSkipass);
				buf.LinkTickets = labels.ToArray();
			}

			// A depot ticket has no fixed start, so it shows the pending message; otherwise the
			// text is the "valid from" message plus the start date as dd/MM/yyyy.
			if (resa.IsDepotTicket)
				buf.strValidity = GGlobal.MMessage.FindMessage((int)GGlobal.EUIDomain.EDomMain, (int)GGlobal.EMsgMain.msgReservationPending);
			else
				buf.strValidity = GGlobal.MMessage.FindMessage((int)GGlobal.EUIDomain.EDomMain, (int)GGlobal.EMsgMain.msgReservationValidFrom) + " " + resa.ValidityStartDate.ToString("dd/MM/yyyy");


			// The company is read from the serial number; a result of 0 means none could be parsed
			// and the label stays empty.
			int company = GetCompanyIdFromPsnr(resa.PermissionSerialNumber);
			GACSkiDomain acSkiDomain = new GACSkiDomain();
			// When the ski domain is found the label reads as its SDLabel followed by the company
			// in brackets, for example "Label (345)".
			if (company > 0)
			{
				if (acSkiDomain.FindByCompanyID(company))
					buf.IssuerCompanyLabel = acSkiDomain.SDLabel + " (" + company.ToString() + ")";

			}
			return buf;
		}

		/// <summary>
		///  Splits psrn with "-" as separator, and returns n° of the company 
		/// If psrn is blank or the company part is not a number => 0
		/// </summary>
		/// <param name="psrn"></param>
		/// <returns>n° of the company </returns>
		static private  int GetCompanyIdFromPsnr(string psrn)
		{
			// Blank or null input gives 0 before any split is tried.
			if (String.IsNullOrWhiteSpace(psrn))
				return 0;
			string[] parts = psrn.Split('-');
			string sCpy;
			// Four parts means a chip id prefix, as ReadPermissions builds for 370 keys:
			// "12-345-6-12" gives "345". Any other count takes the first part: "345-6-12" gives
			// "345".
			if (parts.Length == 4)
				sCpy = parts[1];
			else
				sCpy = parts[0];
			int company = 0; 
			// A part that is not a number leaves company at 0, which callers treat as no company.
			int.TryParse(sCpy,out company);
			return  company   ;
		}
	}

	/// <summary>
	/// Holds the card-reading logic; every member is static, and the last logged card is shared
	/// across calls.
	/// </summary>
	class Read
	{
		/// <summary>
		/// Card descriptor and time of the last saved reader log; the first call has no previous
		/// card, so it always logs.
		/// </summary>
		static string _lastKC;
		static DateTime _dtLastKC;

		///<summary>
		/// Search and returns all permission for the carrier <c>dc</c> 
		///</summary>
		static public List<PermissionData> ReadPermissions(RFDataCarrier dc)
		{
			List<PermissionData> PdList = new List<PermissionData>();
			bool isGateValid = false;
			GReaderLog rdLog = null;
			// Serial numbers of backend permissions, stored as both key and value;
			// GetPermissionFromReservations skips reservations whose serial number is a key here.
			Dictionary<string, string> psnrs = new Dictionary<string, string>();

			// * 01 * Read Permission from SSR (Backend)

			// permission From SSR dans PermissionResponseView
			PermissionResponseView permSSR = GAccessControl.CurrentAccessControl.GetKeycardPermissions(UpgradeSupport.GD.CompanyCode.Value, dc);

			// build the list of PermissionData (show)
			if ((permSSR != null) && (permSSR.Permissions != null))
			{
				foreach (PermissionView perm in permSSR.Permissions)
				{
					// 370 Permission ?
					if (perm is GPermissionSkiKC)
					{
						GPermissionSkiKC perm370 = (GPermissionSkiKC)perm;

						// The 370 key is the chip id prefixed to MakePsnr's result, giving four
						// dash-separated parts.
						string psnr = dc.Descriptor.ChipId.ToString() + '-' + MakePsnr(perm370.Id);
						if (!string.IsNullOrEmpty(psnr))
							psnrs[psnr] = psnr;

						// A domain number of 0 with any status other than NOTFOUND is only traced
						// and gets no display record; its serial number is still recorded above.
						if (perm370.DomainNumber == 0 && perm370.StatusCode != PermissionView.StatusCodeEnum.NOTFOUND)
						{
							GGlobal.WriteTrace(TraceLevel.INFO, "Skip unknown permission: {0}", perm370.Id);
							continue;//we skip it.
						}
					}
					else if (perm is GPermissionOcc)
					{
						GPermissionOcc permOcc = (GPermissionOcc)perm;
						string psnr = MakePsnr(permOcc.Id);
						if (!string.IsNullOrEmpty(psnr))
							psnrs[psnr] = psnr;

						if (permOcc.DomainNumber == 0 && permOcc.StatusCode != PermissionView.StatusCodeEnum.NOTFOUND)
						{
							GGlobal.WriteTrace(TraceLevel.INFO, "Skip unknown permission: {0}", permOcc.Id);
							continue;//we skip it.
						}
					}
					else
					{
						GGlobal.WriteTrace(TraceLevel.ERROR, "Unknown permission - Type:{0} <{1}> StatusCode:{2} StatusMsg:<{3}>",
												perm.GetType(), perm.Label, perm.StatusCode, perm.StatusMsg);
						continue;
					}

					// Only permissions issued by this company that carry a ticket code or ticket
					// codes are refreshed from the remote database before display.
					if (perm.IssuerG7CompanyCode == UpgradeSupport.GD.CompanyCode.Value & (!string.IsNullOrEmpty(perm.TicketCode) | perm.TicketCodes != null))
					{
						// Update Permission with remote database : this permission belong to us, we have to check in remote DB some complementary information 
						// (this permission belong to us --> (perm.IssuerG7CompanyCode == GlobalsCS.GAccessControl.CompanyCode) && (perm.TicketCode != ""|| perm.TicketCodes != null))
						
						GACPermission.GGACPermission.UpdatePermissionWithRemoteDatabase(perm, 
							new GSDControl.DataCarrierIdView(dc.Descriptor));
					}

					GGlobal.WriteTrace(TraceLevel.INFO, "Found permission: {0} <{1}> Status:{2} EndValidity:{3:d}",
											perm.Id, perm.Label, perm.StatusCode, perm.EndValidityDate);

					// Every kept permission is shown; the gate counts as valid as soon as one of
					// them is valid.
					PermissionData PerimData = PermissionData.PrepareData(dc, perm);
					PdList.Add(PerimData);
					isGateValid |= PerimData.IsValid;

					// The log is taken from the first backend permission that is valid now, is a
					// GPermissionSkiKC and belongs to a pool that is saved; later ones are
					// ignored.
					if (rdLog == null && perm.IsValidNow(DateTime.Now) && perm is GPermissionSkiKC && GGlobal.IsPoolToSave(perm.DomainNumber))
						rdLog = MakeReaderLogFromPermission(dc, perm);
				}
			}


			// Search in Reservation data (GDta)
			if (GAccessControl.CurrentAccessControlType == GAccessControl.AccessControlTypeEnum.Type370KSi & GGlobal.InitGDtaAnd370Ok &
				(!isGateValid | GGlobal.IsGDtaConnected & GGlobal.Is370Connected))
			{
				// The enclosing test searches reservations when no valid permission was found, or
				// when GDta and 370 are both connected. Reaching this inner branch therefore means
				// no permission was valid, so the user sees a checking message and the servers are
				// reconnected before the query.
				if (!(GGlobal.IsGDtaConnected & GGlobal.Is370Connected))
				{ 
					GGlobal.ShowMessageImmediate(GGlobal.MMessage.FindMessage((int)GGlobal.EUIDomain.EDomMain, (int)GGlobal.EMsgMain.msgCheckingReservation));
					GGlobal.ReconnectServers();   // Not connected, first try to reconnect the servers
				}
				// Only reservations whose serial numbers were not already seen among the backend
				// permissions come back here.
				List<PermissionData> perimReservation = GetPermissionFromReservations(dc, psnrs);
				if (perimReservation != null && perimReservation.Count > 0)
				{
					PdList.AddRange(perimReservation);
					// Only the first reservation result can supply the log, and only when no
					// backend permission already did.
					Reservation resa = perimReservation[0].Reservation;
					if (rdLog == null && resa.IsValidNow(DateTime.Now) && GGlobal.IsPoolToSave(resa.DomainNumber))
						rdLog = MakeReaderLogFromReservation(dc, resa);
				}
			}

			// Save Reader log
			if (rdLog != null)
			{
				// Logs when the card differs from the last logged one, or when more than 300
				// seconds have passed. The same card read twice within five minutes is logged
				// once.
				if (_lastKC != dc.Descriptor.ToString() | DateTime.Now.Subtract(_dtLastKC).TotalSeconds > 300)
				{													// Not already inserted
					_lastKC = dc.Descriptor.ToString();
					_dtLastKC = DateTime.Now;
					ReaderLogManager.AddNew(rdLog);
				}
			}

			// Trace status of connections
			GGlobal.TraceGSaleConnectionStatus();
			GGlobal.TraceGDtaConnectionStatus();
			GGlobal.Trace370ConnectionStatus();

			return PdList;
		}

		/// <summary>
		/// Copies the permission's identity, domain, customer type, validity references and dates
		/// into a new log row. The card number is the descriptor text, and cash desk code "999" is
		/// used when no cash desk is set.
		/// </summary>
		static private GReaderLog MakeReaderLogFromPermission(RFDataCarrier dc, PermissionView pview)
		{
			GReaderLog buf = new GReaderLog();
			GPermissionSki370 p = (GPermissionSki370)pview;
			buf.Reservation = false;
			buf.CompanyCode = UpgradeSupport.GD.CompanyCode.Value;
			buf.CashDeskCode = (GGlobal.CashDesk != null ? GGlobal.CashDesk.Code.Value : "999").ToString() ;
			buf.ReadDate = DateTime.Now;
			buf.IssuerControlId = pview.IssuerControlId;
			buf.DomainNumber = pview.DomainNumber;
			buf.CardNumber = dc.Descriptor.ToString();
			buf.PermissionSerialNumber = pview.AccessControlPermId;
			buf.CustomerSDRef = p.ACSkiCustomerType_SDInternalRef;
			buf.ValiditySDRef = p.ACSkiValidity_SDInternalRef;
			buf.Depot = pview.IsDeposit;
			// The start date may be unknown, in which case it is stored as a null date rather than
			// a default value.
			if (pview.IsKnownStartValididityDate)
				buf.StartValidityDate.Value = pview.StartValididityDate;
			else
				buf.StartValidityDate.SetDateNull();
			buf.EndValidityDate.Value = pview.EndValidityDate;
			return buf;
		}


		/// <summary>
		/// Same log row built from a reservation; depot tickets get a null end date because they
		/// have no fixed validity end.
		/// </summary>
		static private GReaderLog MakeReaderLogFromReservation(RFDataCarrier dc, Reservation resa)
		{
			GReaderLog buf = new GReaderLog();
			buf.Reservation = true;
			buf.CompanyCode = UpgradeSupport.GD.CompanyCode.Value;
			buf.CashDeskCode = (GGlobal.CashDesk != null ? GGlobal.CashDesk.Code.Value : "999").ToString() ;
			buf.ReadDate = DateTime.Now;
			buf.IssuerControlId = resa.IssuerControlId;
			buf.DomainNumber = resa.DomainNumber;
			buf.CardNumber = dc.Descriptor.ToString();
			buf.PermissionSerialNumber = resa.PermissionSerialNumber; 
			buf.CustomerSDRef = resa.CustomerSDRef;
			buf.ValiditySDRef = resa.ValiditySDRef;
			buf.Depot = resa.IsDepotTicket;
			buf.StartValidityDate.Value = resa.ValidityStartDate;
			if (!resa.IsDepotTicket)
				buf.EndValidityDate.Value = resa.ValidityEndDate;
			else
				buf.EndValidityDate.SetDateNull();
			return buf;
		}

		/// <summary>
		/// Format the Upid to psnr.
		/// </summary>
		/// <returns>company-code-chipId.
		/// If the upid has not 3 parts separated by "_", null is returned.</returns>
		static private string MakePsnr(string upid)
		{
			// Turns "012_0345_6" into "12-345-6": each part goes through int.Parse and back, which
			// drops leading zeros. Any count other than three parts gives null.
			string[] s = upid.Split('_');
			if (s.Length != 3)
				return null;
			int company = int.Parse(s[0]);
			int code = int.Parse(s[1]);
			int chipId = int.Parse(s[2]);
			return company.ToString() + '-' + code.ToString() + '-' + chipId.ToString();
		}


		/// <summary>
		/// Reads all valid reservations in Gdta and return the PermissionData of not already read reservations 
		/// </summary>
		/// <param name="dc"></param>
		/// <param name="psnrs">list of PermissionData already read that we don't want to regenerate from reservations</param>
		/// <returns></returns>
		static private List<PermissionData> GetPermissionFromReservations(RFDataCarrier dc,Dictionary<string, string> psnrs)
		{
			List<Reservation> reservations = new List<Reservation> ();
			// "0" asks for main tickets only; linked ones are gathered later by PrepareResa.
			Reservation[] resas = Read.GetReservations(dc.Descriptor.ToStringWithLuhnNumber(), "0");
			foreach (Reservation resa in resas)
			{
				// Already shown from the backend, so no second record is made.
				if (psnrs.ContainsKey(resa.PermissionSerialNumber))
				{
					continue;
				}

				// A non-depot reservation whose end date is before today is dropped; depot tickets
				// skip this check because they have no end date.
				if (!resa.IsDepotTicket && DateTime.Compare(resa.ValidityEndDate,DateTime.Today)<0)
				{
					GGlobal.WriteTrace(TraceLevel.INFO, "Skip outdated reservation {0}", resa);
					continue;
				}
				// A non-depot reservation starting after today is kept without checking
				// production. Otherwise, including every depot ticket, it is kept only if WDL
				// shows it was not produced.
				if ((!resa.IsDepotTicket && DateTime.Compare(resa.ValidityStartDate,DateTime.Today)>0) || !IsReservationProduced(dc, resa.PermissionSerialNumber))
					// if start date is reached (or depot ticket), we have to control the reservation was not already produced
				{
					GGlobal.WriteTrace(TraceLevel.INFO, "Found reservation {0}", resa);
					reservations.Add(resa);
				}
				else
				{
					GGlobal.WriteTrace(TraceLevel.INFO, "Skip already produced reservation {0}", resa);
					continue;
				}
			}
			List<PermissionData> pds = new List<PermissionData>();
			foreach (Reservation resa in reservations)
			{
				pds.Add(PermissionData.PrepareResa(dc, resa));
			}
			return pds;
		}

		/// <summary>
		/// Check if the reservation was already produced in WDL Gsd
		/// </summary>
		/// <param name="psnr"></param>
		/// <returns></returns>
		static private bool IsReservationProduced(RFDataCarrier dc,string psnr)
		{
			// A row with a non-null prdt for this card serial number and permission serial number
			// counts as produced.
			string sql = "SELECT ktja FROM WDL WHERE kcnr=" + dc.Descriptor.SerialNumber + 
				" AND psnr" + GBString.VBtoSQLEgal(psnr) + " AND prdt IS NOT NULL";
			GMDBResultSet resS=null;
			// On a query failure the reservation is treated as produced, so it is hidden rather
			// than shown twice.
			if (!UpgradeSupport.GGSD370.ExecuteQueryWithResultNoNbr(ref sql, ref resS))
			{
				GGlobal.WriteTrace(TraceLevel.ERROR,UpgradeSupport.GB.Error.ToString());
				return true;  // another error !? --> we assume is produced
			}
			bool isProduced = !resS.EOF;
			resS.Close();  
			return isProduced;
		}

		///<summary>
		/// Reads all reservations (coupons) of the identification
		/// If mainOrderItemID = "0" then the reservation is not linked to another
		/// If mainOrderItemID = XXX then the reservation is linked to a reservation with OrderItemID = XXX 
		///</summary>
		///<param name="identification"> RFID Card number </param>
		///<param name="mainOrderItemID"> "0" for a main ticket, else the OrderItemID of the main ticket </param>
		static public Reservation[] GetReservations(string identification, string mainOrderItemID)
		{
			// Each result row becomes one Reservation; a row is dropped with a trace when its
			// lookups or product format fail.
			List<Reservation> list = new List<Reservation>();

			// SQL query
			string sql = "Select [Order].Partner_CompanyCode, [Order].Partner_Code, [Order].Contract_CompanyCode, [Order].Contract_Code, OrderItem.OrderItemID, OrderItem.ProductId, ACPermissionSerialNumber, PriceCategoryID, ProductID, ValidityStartDate, IsDepotTicket " +
				"FROM [Order], OrderItem, TicketItem WHERE OrderItem.Order_InternalRef = [Order].InternalRef AND OrderItem.OrderItemID = TicketItem.OrderItemID AND IdentificationType = 1 AND IsCanceled = 0 " +
				"AND Identification" + GBString.VBtoSQLEgal(identification) + " AND MainOrderItemID" + GBString.VBtoSQLEgal(mainOrderItemID);
	   
			GMDBResultSet rs = null;
			// A failed query gives an empty array rather than null, so callers can loop without
			// checking.
			if (!GDta.GGDta.ExecuteQueryWithResultNoNbr(ref sql, ref rs)) 
			{
				GGlobal.WriteTrace(TraceLevel.ERROR,UpgradeSupport.GB.Error.ToString());
				return new Reservation[0];
			}

			while(!rs.EOF)
			{
				Reservation buf = new Reservation();

				buf.Partner_CompanyCode = GBString.ConvertFromSQL(rs.get_rdoColumns("Partner_CompanyCode").Value);
				buf.Partner_Code = GBString.ConvertFromSQL(rs.get_rdoColumns("Partner_Code").Value);
				buf.Contract_CompanyCode = GBString.ConvertFromSQL(rs.get_rdoColumns("Contract_CompanyCode").Value);
				buf.Contract_Code = GBString.ConvertFromSQL(rs.get_rdoColumns("Contract_Code").Value);

				buf.OrderItemID = GBString.ConvertFromSQL(rs.get_rdoColumns("OrderItemID").Value);
				buf.ProductId = GBString.ConvertFromSQL(rs.get_rdoColumns("ProductId").Value);
				buf.PriceCategoryID = GBString.ConvertFromSQL(rs.get_rdoColumns("PriceCategoryID").Value);
				buf.PermissionSerialNumber = GBString.ConvertFromSQL(rs.get_rdoColumns("ACPermissionSerialNumber").Value);
				buf.ValidityStartDate = GBDate.ConvertDateFromSQL(rs.get_rdoColumns("ValidityStartDate").Value);
				buf.IsDepotTicket = GBBoolean.ConvertFromSQL(rs.get_rdoColumns("IsDepotTicket").Value);

				// Look for the 370 properties (consumer, validity, domain) of the published ticket
				bool found370Properties = Find370Properties(buf);
				GACSkiCustomerType acSkiCs=new  GACSkiCustomerType();
				GACSkiValidity acSkiVal = new GACSkiValidity();
				
				// With 370 properties, both the customer type and the validity must exist, or the
				// row is dropped; the validity supplies the domain number.
				if (found370Properties)
				{
					if (!acSkiCs.Find(ref buf.CustomerSDRef))
					{
						GGlobal.WriteTrace(TraceLevel.ERROR, "GACSkiCustomerType not found. Id:{0} OrderItemID:{1} CustomerSDRef:{2} ", identification, buf.OrderItemID, buf.CustomerSDRef);
						rs.MoveNext();
						continue;
					}
					if (!acSkiVal.Find(buf.ValiditySDRef))
					{
						GGlobal.WriteTrace(TraceLevel.ERROR, "GACSkiValidity not found. Id:{0} OrderItemID:{1} ValiditySDRef:{2} ", identification, buf.OrderItemID, buf.ValiditySDRef);
						rs.MoveNext();
						continue;
					}

					buf.DomainNumber = acSkiVal.SDDomainCode;
				}

				// ProductId must be two dash-separated parts, which become the ticket code usage;
				// any other shape drops the row.
				string[] sProduct = buf.ProductId.Split('-');
				if (sProduct.Length != 2)
				{
					GGlobal.WriteTrace(TraceLevel.ERROR, "Invalid ProductId in reservation.  Id:{0} OrderItemID:{1} ProductID:{2} ", identification, buf.OrderItemID, buf.ProductId);
					rs.MoveNext();
					continue;
				}
				buf.TicketCodeUsage = new GTicketCodeUsage(sProduct[0], sProduct[1]);

				// Read resa in DG if it is ours, otherwise use the 370 properties
				if (!(buf.Partner_CompanyCode == UpgradeSupport.GD.CompanyCode.Value & FindResaInDG(buf, identification)))
				{
					// Reached when the partner is another company or FindResaInDG failed. Because
					// & evaluates both sides, FindResaInDG has already run for every row. Without
					// 370 properties the row is dropped here.
					if (!found370Properties)
					{
						rs.MoveNext();
						continue;
					}

					// The label joins the customer type and validity labels with a space; this
					// replaces any label FindResaInDG set.
					buf.strSkipass = acSkiCs.SDLabel.Value + ' ' + acSkiVal.SDLabel.Value; 
					if (!buf.IsDepotTicket)
						// If not a DepotTicket, we compute the EndValidityDate, from start and ACSkiValidity
						buf.ValidityEndDate = CalculateEndValidityDate(buf.ValidityStartDate, acSkiVal);
				}

				list.Add(buf);
				rs.MoveNext();
			}
			rs.Close();
			return list.ToArray();
		}

	/// <summary>
	/// Finds the credit record matching the validity's law-control type to get its unit and count,
	/// then derives the end date from the start date.
	/// </summary>
	private static DateTime CalculateEndValidityDate(DateTime startDate, GACSkiValidity ACSkiValidity)
	{
		GACSkiHourCredit acSkiHouCredit = new GACSkiHourCredit();

		GACSkiTimeCredit acSkiTmCred = new GACSkiTimeCredit();

		GACSkiNoConsTimeCredit acSkiNoConsTimeCred = new GACSkiNoConsTimeCredit();

		GACSkiPointCredit acSkiPtCred = new GACSkiPointCredit(); 

		GACSkiMultiCredit acSkiMultCred = new GACSkiMultiCredit();

		GACSkiSectionCredit acSkiSecCred = new GACSkiSectionCredit();

		GDeclaration.ESDRefUnit sdInternalRefUnit=default;
        int sDNumberOfUnit =default;

        bool isFound = false;
		// Only the six credit kinds listed are handled; any other law control leaves isFound
		// false.
		switch (ACSkiValidity.SDLawControl)
		{
		case GDeclaration.ELawControl.GACSkiHourCredit_SDDecl:
			if(isFound = acSkiHouCredit.Find(ACSkiValidity.SDInternalRef))
			{
				(sdInternalRefUnit,sDNumberOfUnit) = (acSkiHouCredit.SDRefUnit, acSkiHouCredit.SDNumberOfUnit); 
			}
			break;
		case GDeclaration.ELawControl.GACSkiTimeCredit_SDDecl:
			if(isFound = acSkiTmCred.Find(ACSkiValidity.SDInternalRef))
			{
				(sdInternalRefUnit,sDNumberOfUnit) = (acSkiTmCred.SDRefUnit, acSkiTmCred.SDNumberOfUnit); 
			}

			break;
		case GDeclaration.ELawControl.GACSkiNoConsTimeCredit_SDDecl:
			if(isFound = acSkiNoConsTimeCred.Find(ACSkiValidity.SDInternalRef))
			{
				(sdInternalRefUnit,sDNumberOfUnit) = (acSkiNoConsTimeCred.SDRefUnit, acSkiNoConsTimeCred.SDNumberOfUnit); 
			}
			break;
		case GDeclaration.ELawControl.GACSkiPointCredit_SDDecl:
                if (isFound = acSkiPtCred.Find(ACSkiValidity.SDInternalRef))
				{
					(sdInternalRefUnit, sDNumberOfUnit) = (acSkiPtCred.SDRefUnit, acSkiPtCred.SDNumberOfUnit);
				}
                break;
		case GDeclaration.ELawControl.GACSkiSectionCredit_SDDecl:
                if (isFound = acSkiSecCred.Find(ACSkiValidity.SDInternalRef))
                {
                    (sdInternalRefUnit, sDNumberOfUnit) = (acSkiSecCred.SDRefUnit, acSkiSecCred.SDNumberOfUnit);
                }
                break;
		case GDeclaration.ELawControl.GACSkiMultiCredit_SDDecl:
			if(isFound = acSkiMultCred.Find(ACSkiValidity.SDInternalRef))
			{ 
				(sdInternalRefUnit,sDNumberOfUnit) = (acSkiMultCred.SDRefUnit, acSkiMultCred.SDNumberOfUnit); 
			}
			break;
		}

		// When the credit record is not found, the reservation is valid on its start day only.
		if (!isFound) // end date = start date
			return startDate;

		switch (sdInternalRefUnit)
		{
		case GDeclaration.ESDRefUnit.SDRefUnitDay:
			// Day counts include the start day: 3 days from 08/03 end on 10/03.
			return startDate.AddDays(sDNumberOfUnit - 1);
		case GDeclaration.ESDRefUnit.SDRefUnitYear:
			// A count of 1 year from 08/03/2024 ends on 08/03/2025.
			return startDate.AddYears(sDNumberOfUnit);
		case GDeclaration.ESDRefUnit.SDRefUnitValDefEndOfValidity:
			// This unit ignores the start date and uses the configured end date.
			return UpgradeSupport.GD.GDConfig.EndDate.Value;
		default: // should not occure, if it does we put the end date = start date
			return startDate;
		}
	}

	/// <summary>
	/// Find resa in GDta/DG
	/// </summary>
	/// <param name="resa"></param>
	/// <param name="identification"></param>
		private  static bool FindResaInDG(Reservation resa, string identification)
		{
			
			// Reads the reservation's product and price category from DG. It sets strSkipass and,
			// for non-depot tickets, ValidityEndDate, and returns false with a trace at the first
			// lookup that fails.
			GData.GTicket dgTicket = GDataProxy.GetTicket(resa.TicketCodeUsage);
			if (dgTicket == null)
			{
				GGlobal.WriteTrace(TraceLevel.ERROR, "Invalid Product in reservation.  Id:{0} OrderItemID:{1} ProductID:{2} ", identification, resa.OrderItemID, resa.ProductId);
				return false;
			}

			// PriceCategoryID must have exactly two dash-separated parts.
			string[] spriceCategory = resa.PriceCategoryID.Split('-');// example: Adult
		
			if (spriceCategory.Length != 2)
			{
				GGlobal.WriteTrace(TraceLevel.ERROR, "Invalid PriceCategoryID in reservation.  Id:{0} OrderItemID:{1} PriceCategoryID:{2} ", identification, resa.OrderItemID, resa.PriceCategoryID);
				return false;
			}

			// The second part is passed first and the first part second to build the price group
			// key.
			GPriceGroup pGrp = GDataProxy.GetPriceGroup(new GCodeAndCompany(spriceCategory[1], spriceCategory[0]));
			if (pGrp == null)
			{
				GGlobal.WriteTrace(TraceLevel.ERROR, "Invalid PriceGroup in reservation.  Id:{0} OrderItemID:{1} PriceCategoryID:{2} ", identification, resa.OrderItemID, resa.PriceCategoryID);
				return false;
			}


			// Get end validity : 
			if (!resa.IsDepotTicket)
			{
				// The end date is computed from the price group, start date and usage; depot
				// tickets keep no end date.
				GBasic.GBDate dtMax = new GBasic.GBDate();
				// Compute validty end date for non-depot ticket
				if (dgTicket.CalculateStopValidityDateInPG(pGrp, new GBasic.GBDate(resa.ValidityStartDate), resa.TicketCodeUsage.Usage, ref dtMax))
				{
					resa.ValidityEndDate = dtMax.Value;
				}
				else
				{
					GGlobal.WriteTrace(TraceLevel.ERROR, "Error CalculateStopValidityDateInPG {0} {1} StartDate:{2} : {3}",
																	pGrp.Code.Value, resa.TicketCodeUsage,resa.ValidityStartDate,
																	UpgradeSupport.GB.Error.ToString());
					// On a failed computation the end date falls back to the start date, so the
					// reservation counts as valid that one day.
					resa.ValidityEndDate =  resa.ValidityStartDate; // error ? default value
				}
			}
			// The label is the localized label of the DG ticket.
			resa.strSkipass = GGlobal.GetLocLabel(dgTicket);

			return true;
		}

	/// <summary>
	/// Find 370 property of resa value and write it in reservation 
	/// </summary>
	/// <param name="resa"></param>
	/// <returns></returns>
	public static bool Find370Properties(Reservation resa)
	{
		// Reads the published property pairs of the ticket matching the reservation's partner,
		// contract, product and price category.
		string sql="Select PKey, PValue FROM PublishedTicket, PublishedProperty " +
			"WHERE PublishedTicket.CompanyCode = PublishedProperty.PublishedTicket_CompanyCode AND PublishedTicket.InternalRef = PublishedProperty.PublishedTicket_InternalRef " +
			    "AND Partner_CompanyCode" + GBasic.GBString.VBtoSQLEgal(resa.Partner_CompanyCode) + " AND Partner_Code" + GBasic.GBString.VBtoSQLEgal(resa.Partner_Code) +
				" AND Contract_CompanyCode" + GBasic.GBString.VBtoSQLEgal(resa.Contract_CompanyCode) + " AND [Contract_Code]" + GBasic.GBString.VBtoSQLEgal(resa.Contract_Code) + 
				" AND ProductId" + GBasic.GBString.VBtoSQLEgal(resa.ProductId) + " AND PriceCategoryID" + GBasic.GBString.VBtoSQLEgal(resa.PriceCategoryID);
		GMDBResultSet rs=null;
		if (!GDta.GGDta.ExecuteQueryWithResultNoNbr(ref sql, ref rs))
		{
			GGlobal.WriteTrace(TraceLevel.ERROR, UpgradeSupport.GB.Error.ToString());
			return false;
		}

		while (!rs.EOF)  // look for 370 Ski+ properties, If the ticket is not an Ski+Ticket, we don't find the properties 
		{
				
			string name=GBasic.GBString.ConvertFromSQL(rs.get_rdoColumns("PKey").Value);
			int value;
			// The switch runs only when PValue parses as an int; unknown keys and non-numeric
			// values are ignored.
			if(int.TryParse(GBasic.GBString.ConvertFromSQL(rs.get_rdoColumns("PValue").Value),out value))

			switch (name)
			{
			case "370-Consumer":
				resa.CustomerSDRef = value;
				break;
			case "370-Validity":
				resa.ValiditySDRef = value;
				break;
			case "370-Domain":
				resa.IssuerControlId = value;
				break;
			}
			rs.MoveNext();
		}
		rs.Close();
		// All three values must be positive; a ticket with none of these properties, which is not
		// a 370 ticket, returns false.
		return resa.CustomerSDRef>0 & resa.ValiditySDRef > 0 & resa.IssuerControlId > 0;
	}


	}


}
