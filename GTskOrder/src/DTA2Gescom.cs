/*
 * Turns waiting orders for one company into commercial orders, writing one ticket line for each
 * ticket item and then marking the source order as accounted. InsertDTASales drives the run. It
 * collects the waiting order references, then for each order loads it, resolves the cash desk
 * codes, converts the order contact to a client, builds the order lines and flattens them to one
 * entry per ticket before AddCRMOrderOfDTAOrder writes the header, lines and extra-info rows. The
 * cash desk codes and the cash state reference are set on the first order and reused for every
 * later one. ColMainOrder is a pool of main lines shared between the split step and
 * FindMostSignificantMainProduct. DeclaredTicket, DeclaredPriceGroup and ColMoreInfo cache the
 * mandatory extra-info keys of the last ticket checked.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;

namespace GTskOrder
{

	/// <summary>
	/// One instance keeps the cash desk codes and the cash state reference across all orders it
	/// integrates, so orders handled by the same instance share them.
	/// </summary>
	internal class DTA2Gescom
	{

		#region "Variables"

		/// <summary>
		/// Copied into the order header's source list code; nothing here assigns it, so the caller
		/// must set it before integrating.
		/// </summary>
		internal string SourceCode;
		/// <summary>
		/// Pool of main order lines not yet chosen as the parent of a split additional line; it is
		/// reset to null each time an order takes the split path.
		/// </summary>
		private GDta.GCollectionGOrderItem ColMainOrder;
		/// <summary>
		/// Cash state reference written on every ticket line; it is built on the first order
		/// written and kept for the life of the instance.
		/// </summary>
		private string scashinternalref;
		/// <summary>
		/// Cash desk codes stay null until GetCashStateCodes first runs; a non-null UserCode means
		/// the codes were already taken from an earlier order's partner and contract.
		/// </summary>
		private GBasic.GBString CashDeskCode;
		private GBasic.GBString CashDeskModelCode;
		private GBasic.GBString UserCode;
		/// <summary>
		/// Cache for SaleMoreInfoManager: the price group and ticket last checked, plus the
		/// mandatory extra-info keys of that ticket.
		/// </summary>
		private GData.GTicket DeclaredTicket;
		private GData.GPriceGroup DeclaredPriceGroup;
		private Microsoft.VisualBasic.Collection ColMoreInfo;

		#endregion

		#region "Constructors"

		/// <summary>
		/// The empty reference and null codes make the first integrated order trigger the partner
		/// and contract lookups and the reference build.
		/// </summary>
		public DTA2Gescom()
		{
			this.scashinternalref = string.Empty;
			this.CashDeskCode = null;
			this.CashDeskModelCode = null;
			this.UserCode = null;
		}

		#endregion

		#region "Public Methods"

		/// <summary>
		/// Returns true when there is nothing to do or every order got through its hard checks, and
		/// returns false at the first hard failure, leaving later orders untouched. An order is
		/// marked as accounted only when details, ticket entries and the CRM order all succeed.
		/// Otherwise the order is skipped without an error and keeps its null accounting date.
		/// </summary>
		public bool InsertDTASales(GBasic.GBString Company)
		{
			// Création des structures de données pour la gestion de GDTA
			GBasic.GCollectionGBString IRCol = new GBasic.GCollectionGBString();
			
			// Main
			if (!GetInternalRefOfDTASale(ref IRCol,Company))
				return false;
			else if (IRCol.Count == 0)
				return true;
			// Reached only when at least one waiting order was found.
			GGlobal.trace.Print(GBasicCS.TraceLevel.TVerbose,"Lecture base GDTA : " + IRCol.Count.ToString() + " commande(s) trouvée(s)");
			foreach (GBasic.GBString InternalRef in IRCol)
            {
				// Commande Internet
				IntegrationOrder InternetSale = new IntegrationOrder();
				// Once an earlier order has set a non-empty UserCode, an order that cannot be
				// loaded is skipped. On the first order, or while the user code is empty, a load
				// failure ends the run.
				if (! GetDTASale(Company, InternalRef, ref InternetSale))
				{
					// UserCode is set by GetCashStateCodes, so this test reflects whether a
					// previous order in this run, or in an earlier call on the same instance, got
					// that far.
					if (this.UserCode != null && !string.IsNullOrEmpty(this.UserCode.Value))
						continue;
					else
						return false;
				}

				//Gestion des établissement de vente et point de livraison (SC et SCM)
				if (! GetCashStateCodes(InternetSale))
					return false;

				//Gestion du Client
				GGCLient.GClient G7Client = null;
				// Without a contact id, G7Client stays null and AddCRMOrderOfDTAOrder creates a
				// placeholder client for the order.
				if (!String.IsNullOrEmpty(InternetSale.Contact_ContactID.Value))
				{
					if (! TreatContact(InternetSale, ref G7Client))
						return false;
				}

				// Gestion des détails de commande
				GBasic.GGenericCollection<IntegrationOrderItem> itemCol = null;
				// A false result from any of these three steps skips the order quietly; because
				// its accounting date is not set, the selection query picks it up again on a later
				// run.
				if(GetDTASaleDetails(InternetSale, ref itemCol))
				{ 
					GBasic.GGenericCollection<IntegrationTicketOrder> ticketCol = null;
					// ticketCol stays null when the order has no lines; AddCRMOrderOfDTAOrder then
					// writes a header with a zero total and no ticket lines.
					if (GetTicketItems(InternetSale, itemCol, ref ticketCol))
					{
						if (AddCRMOrderOfDTAOrder(InternetSale, ticketCol, G7Client, Company))
						{
							// Setting the accounting date takes the order out of the waiting
							// selection, which only picks orders whose accounting date equals the
							// null date.
							InternetSale.AccountingDate.Value = DateAndTime.Today;
							if (! InternetSale.Update(false))
							{
									// A failed save ends the whole run; orders after this one wait
									// for the next call.
									GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
									return false;
							}
						}
					}
				}
			}
			// Also returned when every order was skipped by a soft failure.
			return true;
		}

		#endregion

		#region "Private Methods"

        /// <summary>
        /// Appends to the caller's collection the internal reference of every order that carries a
        /// WAITING_QUEUE attribute, has a null accounting date and belongs to the given contract
        /// company. The references come in partner, contract and insert date order. A query failure
        /// fills the global error and returns false, leaving the collection unchanged.
        /// </summary>
        private bool GetInternalRefOfDTASale(ref GBasic.GCollectionGBString IRCol, GBasic.GBString Company)
        {
            GBasic.GMDBResultSet rs = null;     // Résultat de requête de base de données
            string szQuery;                     // Requête de base de données 
            bool bRetVal;                       // Valeur de retour
            GBasic.GBString TmpBString;         // String temporaire
            // The null date is turned into the SQL literal for the current database type so that
            // it can be compared with AccountingDate.
            GBasic.GBDate ZeroDateNull = new GBasic.GBDate();
            ZeroDateNull.SetDateNull();
            //---------------------------------------
            //----- Sélection des commandes internet Waiting
            szQuery = "SELECT InternalRef FROM [Order], OrderAttribute ";
            szQuery += " WHERE OrderAttribute.Order_InternalRef = [Order].InternalRef AND OrderAttribute.AKey = 'WAITING_QUEUE'";
            szQuery += " AND AccountingDate=" + ZeroDateNull.DateVBtoSQL(GDta.GGDta.BaseType);
            szQuery += " AND Contract_CompanyCode" + Company.VBtoSQLEgal();
            szQuery += " ORDER BY Partner_CompanyCode,Partner_Code,Contract_Code,InsertDate";
            // rs is filled only when the query succeeds; the EOF loop relies on that.
            bRetVal = GDta.GGDta.ExecuteQueryWithResultNoNbr(ref szQuery, ref rs);

            if (bRetVal == true)
            {
                while (!rs.EOF)
                {
                    TmpBString = new GBasic.GBString();
                    TmpBString.SQLToVB(rs.get_rdoColumns("InternalRef").Value);
                    IRCol.Add(TmpBString);
                    rs.MoveNext();
                }
                // The result set is closed only on the success path, since rs is not set
                // otherwise.
                rs.Close();
            }
            else
            {
                // The global error fields are filled before the trace so that callers reading
                // GGlobal.Error see why the run stopped.
                GGlobal.Error.Class = this.GetType().Name;
                GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
                GGlobal.Error.Info = Company.Value;
                GGlobal.Error.message.Message = "Erreur de requête";
                GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
                GGlobal.trace.Print(GBasicCS.TraceLevel.TError, GGlobal.Error.message.Message);
            }
            return bRetVal;
        }

		/// <summary>
		/// Loads the order into the caller's object through Find. On a miss it records a minor
		/// error that names the company and reference, and returns false. Company is used only in
		/// that message.
		/// </summary>
		private bool GetDTASale(GBasic.GBString Company, GBasic.GBString InternalRef, ref IntegrationOrder InternetSale)
		{
			if (InternetSale.Find(InternalRef)==false)
			{
				GGlobal.Error.message.Message = "Pas de ventes sur la transaction : " + Company.Value + " " + InternalRef.Value;
				GGlobal.Error.Class = this.GetType().Name;
				GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
				GGlobal.Error.Info = Company.Value + " " + InternalRef.Value;
				GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
				GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds the order lines to integrate. For each line with more than one unit, every ticket
		/// whose contact differs from the line contact adds one to its B2CNum, which starts at 1.
		/// If no line gets a count above 1, every line is copied with its tickets. Otherwise main
		/// lines are handled first, then additional lines, and a line marked in this way is split
		/// into single-unit lines with one ticket each. Example: a main line X with quantity 3 and
		/// tickets for contacts A (the line contact), B and C gets B2CNum 3 and becomes X, X##2 and
		/// X##3.
		/// </summary>
		private bool GetDTASaleDetails(IntegrationOrder InternetSale, ref GBasic.GGenericCollection<IntegrationOrderItem> itemCol)
		{
			GDta.GCollectionGOrderItem colorder = null;

			if(!InternetSale.GetAllOrderItems(ref colorder))
			{
				// The message printed is whatever GetAllOrderItems left in the global error.
				GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
				return false;
			}

			itemCol = new GBasic.GGenericCollection<IntegrationOrderItem>();
			List<B2C_Per_Order> lorder = new List<B2C_Per_Order>();
			bool B2C=false;
			foreach (GDta.GOrderItem ord in colorder)
			{
				B2C_Per_Order order = new B2C_Per_Order();
				order.MainId = ord.MainOrderItemID.Value;
				order.Id = ord.OrderItemID.Value;
				order.B2CNum = 1;
				// Lines with one unit, or a quantity of -1, are never counted as B2C, so their
				// B2CNum stays 1.
				if (System.Math.Abs(ord.Quantity) > 1)
				{
					GBasic.GGenericCollection<GDta.GTicketItem> tickcol = new GBasic.GGenericCollection<GDta.GTicketItem>();
					if (ord.GetAllTicketItems(ref tickcol))
					{
						foreach (GDta.GTicketItem tick in tickcol)
						{
							if (tick.Contact_ContactID.Value != ord.Contact_ContactID.Value)
							{
								order.B2CNum++;
								B2C = true;
							}
						}
					}
				}
				lorder.Add(order);
			}
			// Fast path: no line has tickets for other contacts, so every line is copied one to
			// one with its ticket items loaded.
			if (! B2C)
			{
				foreach (GDta.GOrderItem ord in colorder)
				{
					IntegrationOrderItem norder = new IntegrationOrderItem(ord);
					ord.GetAllTicketItems(ref norder.TicketItems);
					itemCol.Add(norder, norder.OrderItemID.Value);
				}
				return true;
			}
			// Clearing the pool makes FindMostSignificantMainProduct rebuild it from this order's
			// main lines on its first call.
			this.ColMainOrder = null;
			bool split = false;
			foreach (GDta.GOrderItem ord in colorder)
			{
				// Main lines go into itemCol before any additional line, which
				// AddCRMOrderOfDTAOrder needs so that an attached line can find its main line's
				// reference.
				if (ord.MainOrderItemID.Value == "0")
				{
					IntegrationOrderItem norder = new IntegrationOrderItem(ord);          
					int subItemB2CNum = 0;
					int ownB2CNum = 0;
					// subItemB2CNum is the highest B2CNum among the lines attached to this main
					// line, and ownB2CNum is the line's own value. A main line with no attached
					// lines leaves subItemB2CNum at 0.
					foreach (B2C_Per_Order order in lorder)
					{
						if (order.MainId == ord.OrderItemID.Value && subItemB2CNum < order.B2CNum)
						{
							subItemB2CNum = order.B2CNum;
						}
						if (order.Id == ord.OrderItemID.Value && ownB2CNum < order.B2CNum)
						{
							ownB2CNum = order.B2CNum;
						}
					}
					// The line stays whole only when both maxima equal 1, which means it has at
					// least one attached line and neither it nor any attached line was marked.
					// Every other main line is split into single-unit lines.
					if (subItemB2CNum == 1 & ownB2CNum == 1)
					{
						itemCol.Add(norder, norder.OrderItemID.Value);
					}
					else
					{
						GGlobal.trace.Print(GBasicCS.TraceLevel.TVeryVerbose,"OrderItem : " + norder.OrderItemID.Value + " split ");
						norder.GetAllTicketItems();
						// The sign of the original quantity is kept, so a line of -3 becomes three
						// lines of -1.
						split = (ord.Quantity < 0);
						if (split)
							norder.Quantity = -1;
						else
							norder.Quantity = 1;
						itemCol.Add(norder, norder.OrderItemID.Value);
						// Each extra unit gets a copy of the line with the suffix "##" and its
						// number. Example: quantity 3 adds X##2 and X##3 after the original line
						// X, which now has quantity ±1.
						for (int i = 2, loopTo = System.Math.Abs(ord.Quantity); i <= loopTo; i++)
						{
							IntegrationOrderItem sorder = new IntegrationOrderItem(ord);
							sorder.OrderItemID.Value = ord.OrderItemID.Value + "##" + i.ToString();
							if (split)
								sorder.Quantity = -1;
							else
								sorder.Quantity = 1;
							// The new line is also registered in the order's own item collection
							// under its suffixed id.
							InternetSale.OrderItems.Add(sorder, sorder.OrderItemID.Value);
							// j starts at 1 and is bumped before the test, so the first ticket (j
							// = 2) stays on the original line and the next ticket moves to the new
							// line, after which the loop stops.
							int j = 1;
							foreach (GDta.GTicketItem tick in norder.TicketItems)
							{
								j++;
								if (j > 2)
								{
									tick.OrderItemID.Value = sorder.OrderItemID.Value;
									sorder.TicketItems.Add(tick);
									// The ticket is removed from the original line so that each
									// ticket ends up on exactly one line.
									norder.TicketItems.Remove(norder.TicketItems.IndexOf(tick));
									break;
								}
							}
							itemCol.Add(sorder, sorder.OrderItemID.Value);
						}
					}
				}
			}
			// Additional lines are handled after all main lines, so their parents are already in
			// itemCol.
			foreach (GDta.GOrderItem ord in colorder)
			{
				if (ord.MainOrderItemID.Value != "0")
				{
					IntegrationOrderItem norder = new IntegrationOrderItem(ord);
					// main is built from this same additional line, not from its parent; it stays
					// under the original id and keeps one ticket after the split.
					IntegrationOrderItem main = new IntegrationOrderItem(ord);
					int ownB2CNum = 0;
					int siblingB2CNum = 0;
					// siblingB2CNum is the highest B2CNum among all additional lines that share
					// this line's parent. Main lines carry the parent id "0", so the parent's own
					// value is not part of it.
					foreach (B2C_Per_Order order in lorder)
					{
						if (order.MainId == ord.MainOrderItemID.Value && siblingB2CNum < order.B2CNum)
						{
							siblingB2CNum = order.B2CNum;
						}
						if (order.Id == ord.OrderItemID.Value && ownB2CNum < order.B2CNum)
						{
							ownB2CNum = order.B2CNum;
						}
					}
					// The line stays whole only when neither it nor any line sharing its parent
					// was marked.
					if (ownB2CNum == 1 & siblingB2CNum == 1)
					{
						itemCol.Add(norder, norder.OrderItemID.Value);
					}
					else
					{
						GGlobal.trace.Print(GBasicCS.TraceLevel.TVeryVerbose,"OrderItem (additional product): " + ord.OrderItemID.Value + " split ");
						// The sign is read before the quantity is reset to ±1.
						split = (main.Quantity < 0);
						if (main.GetAllTicketItems())
						{
							if (split)
								main.Quantity = -1;
							else
								main.Quantity = 1;
						}
						itemCol.Add(main, ord.OrderItemID.Value);
						// The bound is read once before the loop starts, so removing tickets
						// inside the loop does not change it. Each pass moves the first remaining
						// ticket (the collection is indexed from 1) to a new line. With tickets
						// t1, t2 and t3, t1 goes to Y##2, t2 goes to Y##3, and the original line
						// keeps t3.
						for (int i = 2, loopTo1 = main.TicketItems.Count; i <= loopTo1; i++)
						{
							norder = new IntegrationOrderItem(ord);
							norder.OrderItemID.Value = main.OrderItemID.Value + "##" + i.ToString();
							if (split)
								norder.Quantity = -1;
							else
								norder.Quantity = 1;
							InternetSale.OrderItems.Add(norder, norder.OrderItemID.Value);
							// The parent is chosen from the ticket being moved, so the new line is
							// attached to the main line that best matches that ticket.
							norder.MainOrderItemID.Value = this.FindMostSignificantMainProduct(colorder, ord.MainOrderItemID.Value, main.TicketItems[1]);
							norder.TicketItems.Add(main.TicketItems[1]);
							main.TicketItems.Remove(1);
							itemCol.Add(norder, norder.OrderItemID.Value);
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Flattens the lines into one entry per ticket item, and gives one entry with an empty
		/// ticket item to a line that has no tickets. It returns false for a null collection. For
		/// an empty one it returns true and leaves ticketItems null, and the caller treats that as
		/// having no ticket lines.
		/// </summary>
		private bool GetTicketItems(IntegrationOrder InternetSale, GBasic.GGenericCollection<IntegrationOrderItem> orderItems, ref GBasic.GGenericCollection<IntegrationTicketOrder> ticketItems)
		{
			if (orderItems == null)
				return false;

			if (orderItems.Count == 0)
				return true;

			ticketItems = new GBasic.GGenericCollection<IntegrationTicketOrder>();

			foreach (IntegrationOrderItem item in orderItems)
			{
				if (item.TicketItems.Count == 0)
				{
					// The empty ticket item gives the entry a blank TicketItemID, so
					// AddCRMOrderOfDTAOrder updates the line's status instead of a ticket's
					// status.
					IntegrationTicketOrder ticor = new IntegrationTicketOrder(item, new GDta.GTicketItem());
					ticketItems.Add(ticor, ticor.OrderItemID.Value);
				}
				
				foreach (GDta.GTicketItem ticket in item.TicketItems)
				{
					IntegrationTicketOrder ticor = new IntegrationTicketOrder(item, ticket);
					ticketItems.Add(ticor, ticor.OrderItemID.Value);
				}
			}
			return true;
		}

		// Trouve le produit principal le plus significatif
		private string FindMostSignificantMainProduct(GDta.GCollectionGOrderItem colorder, string mainId, GDta.GTicketItem tick)
		{
			string orderitemid = string.Empty;
			string orderitemid2 = string.Empty;
			
			//Ajouter les produits principaux s'il ne sont pas déjà ajoutées
			if (this.ColMainOrder == null)
			{
				this.ColMainOrder = new GDta.GCollectionGOrderItem();
			}
			
			// ColMainOrder is filled only while empty, so main lines already used stay out until
			// all of them have been given out; the list is kept between calls for the same order.
			if (ColMainOrder.Count == 0)
			{
				foreach (GDta.GOrderItem ord in colorder)
				{
					if (ord.MainOrderItemID.Value == "0")
					{
						if (ord.OrderItemID.Value.StartsWith(mainId))
						{
							GDta.GOrderItem mord = new GDta.GOrderItem();
							// The pool holds clones, so removing entries does not touch the
							// order's own line collection.
							mord = ord.Clone();
							ColMainOrder.Add(mord, mord.OrderItemID.Value);
						}
					}
				}
			}
			
            GBasic.GGenericCollection<GDta.GTicketItem> taccol = new GBasic.GGenericCollection<GDta.GTicketItem>();
			foreach (GDta.GOrderItem ord in ColMainOrder)
			{
				// taccol is filled through ref for each pooled line before its tickets are
				// compared.
				ord.GetAllTicketItems(ref taccol);
				foreach (GDta.GTicketItem tac in taccol)
				{
					// Identification is compared only when both tickets are bookings with a data
					// carrier.
					if (!tac.IsBookingWithoutDataCarrier && !tick.IsBookingWithoutDataCarrier && tac.Identification.Value == tick.Identification.Value)
					{
						orderitemid = ord.OrderItemID.Value;
					}

					if (tac.Contact_ContactID.Value == tick.Contact_ContactID.Value)
					{
						orderitemid = ord.OrderItemID.Value;
					}
				}
				orderitemid2 = ord.OrderItemID.Value;
			}

			//Aucun principal correspondant : on retourne le dernier principal
			if (orderitemid == string.Empty)
			{
				orderitemid = orderitemid2;
			}
			// Removal is by order item id, the key under which the line was added to the pool.
			this.ColMainOrder.Remove(orderitemid);
			return orderitemid;
		}

		/// <summary>
		/// Converts the order's contact into a client through person2Client. It fails with a minor
		/// error when the contact cannot be found, is not a B2C contact, or cannot be converted. On
		/// success G7Client holds the converted client for AddCRMOrderOfDTAOrder.
		/// </summary>
		private bool TreatContact(IntegrationOrder InternetSale, ref GGCLient.GClient G7Client)
		{
			GDta.GContact G7Contact= GDta.GContact.GetContact(InternetSale.Contact_CompanyCode, InternetSale.Contact_ContactID);			
			if (G7Contact != null)
			{
				if (G7Contact is GDta.GB2CContact)
				{
					// The order date is passed along with the contact, so the conversion is done
					// as of the date the order was placed.
					if (!GPersonToClient.person2Client((GDta.GB2CContact)G7Contact, ref G7Client, InternetSale.OrderDate))
					{
						GGlobal.Error.message.Message = "Erreur de conversion contact vers client Gescom : " + ((GDta.GB2CContact)G7Contact).ClientCode.Value + " | " + G7Contact.ContactID.Value;
						GGlobal.Error.Class = this.GetType().Name;
						GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
						GGlobal.Error.Info = ((GDta.GB2CContact)G7Contact).ClientCode.Value + " | " + G7Contact.ContactID.Value;
						GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
						GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
						return false;
					}
				}
				else
				{
					GGlobal.Error.message.Message = "Le contact n'est pas un B2C : " + G7Contact.ContactID.Value;
					GGlobal.Error.Class = this.GetType().Name;
					GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
					GGlobal.Error.Info = G7Contact.ContactID.Value;
					GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}
			}
			else
			{
				GGlobal.Error.message.Message = "Contact non trouve dans la GDTA : " + InternetSale.ConfirmationNumber.Value;
				GGlobal.Error.Class = this.GetType().Name;
				GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
				GGlobal.Error.Info = InternetSale.ConfirmationNumber.Value;
				GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
				GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills the cash desk code and user code from the order's partner and the cash desk model
		/// code from its contract. This runs only once per instance, so every later order reuses
		/// the values taken from the first order, even when its partner or contract differs.
		/// </summary>
		private bool GetCashStateCodes(IntegrationOrder ST)
		{
			GDta.GPartner PT = new GDta.GPartner();
			GDta.GContract CT = new GDta.GContract();

			// On Sortede la méthode s'il y a déjà on point de vente connu
			if (this.UserCode != null)
				return true;

			// On initialise les méthodes
			this.UserCode= new GBasic.GBString();
			// The three code objects are created before the lookups, so they are never null once
			// this method has run.
			this.CashDeskCode= new GBasic.GBString();
			this.CashDeskModelCode= new GBasic.GBString();

			// Méthode pour trouver le Partnaire
			if (PT.Find(ST.Partner_CompanyCode, ST.Partner_Code) == false)
			{
				GGlobal.Error.Class = this.GetType().Name;
				GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
				GGlobal.Error.Info = ST.Partner_CompanyCode.Value + " " + ST.Partner_Code.Value;
				GGlobal.Error.message.Message = "Partenaire non trouvé : " + ST.Partner_CompanyCode.Value + " " + ST.Partner_Code.Value;
				GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
				GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
				return false;
			}

			// point de vente et lieu de livraison
			this.CashDeskCode.Value = PT.CashDeskCode.Value;
			this.UserCode.Value = PT.UserCode.Value;

			// On recherche le contrat
			if (CT.Find(ST.Contract_CompanyCode, ST.Contract_Code) == false)
			{
				GGlobal.Error.Class = this.GetType().Name;
				GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
				GGlobal.Error.Info = ST.Contract_CompanyCode.Value + " " + ST.Contract_Code.Value;
				GGlobal.Error.message.Message = "Contrat non trouvé : " + ST.Contract_CompanyCode.Value + " " + ST.Contract_Code.Value;
				GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
				GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
				return false;
			}

			// lieu de vente
			this.CashDeskModelCode.Value = CT.CashDeskModelCode.Value;

			return true;
		}

		/// <summary>
		/// Writes one CRM order for a source order. It first writes the header with a new order
		/// code, the total and an optional delivery cash desk model. Then, for each ticket entry,
		/// it resolves the published ticket, price group, ticket and tax rate, writes a ticket
		/// line, and adds extra-info rows from item attributes and from client fields. Finally it
		/// marks the source ticket or line as integrated. Any failure returns false at once;
		/// anything already written for the order stays in place.
		/// </summary>
		private bool AddCRMOrderOfDTAOrder(IntegrationOrder ST, GBasic.GGenericCollection<IntegrationTicketOrder> OrderCol, GGCLient.GClient client, GBasic.GBString CompanyCode)
		{
			GGCLient.GOrder GC_OC = new GGCLient.GOrder();
			GGCLient.GSOOrder GC_ST = new GGCLient.GSOOrder();
			GGCLient.GPaymentOrder GC_PT = new GGCLient.GPaymentOrder();
			GGCLient.GSMIOrder GC_SMII = new GGCLient.GSMIOrder();
			GData.GTax dataTax = new GData.GTax();
			GDta.GPartnerContract PC= new GDta.GPartnerContract();
			// The partner-contract record is needed later to resolve each entry's published
			// ticket.
			if (!PC.Find(ST.Partner_CompanyCode, ST.Partner_Code, ST.Contract_CompanyCode, ST.Contract_Code))
			{
				GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
				GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
				return false;
			}

			// Built from the trimmed company, user, cash desk model and cash desk codes plus a
			// ddMMyyyyhhmmss timestamp (hh is the 12-hour hour). It is built once, so every order
			// from this instance shares one cash state reference.
			if (string.IsNullOrEmpty(this.scashinternalref))
				this.scashinternalref = CompanyCode.Value.Trim() + this.UserCode.Value.Trim() + this.CashDeskModelCode.Value.Trim() + this.CashDeskCode.Value.Trim() + DateAndTime.Now.ToString("ddMMyyyyhhmmss");

			//Gestion du numero de commande et du client
			bool ret0;
			// Without a client, a placeholder named File_d_attente is created. Its code is the
			// cash desk code followed by the next client number padded to seven digits. Example:
			// cash desk CD1 and last code 41 give CD10000042.
			if (client == null)
			{
				client = new GGCLient.GClient();
				int lastClientCode = 0;
				ret0 = GGlobal.MyGGClient.GGC.FindLastClientCodeInDB(this.CashDeskCode, ref lastClientCode);
				lastClientCode = lastClientCode + 1;
				client.Code.Value = this.CashDeskCode.Value + lastClientCode.ToString("000000#");
				//Enregistrement du client
				client.CompanyCode.Value = CompanyCode.Value;
				client.Name.Value = "File_d_attente";
				client.AddNew(false);
			}
			
			long lastOrderCode = 0;
			// The next order number is padded to twelve digits after the trimmed cash desk code.
			// Example: CD1 and last number 56 give CD1000000000057.
			bool ret2 = GGlobal.MyGGClient.GGC.FindLastOrderCodeInDB(this.CashDeskCode, ref lastOrderCode);
			lastOrderCode++;
			string orderCode = this.CashDeskCode.Value.Trim() + Strings.Format(lastOrderCode, "00000000000#");
			
			// Insertion de l'entête de commande
			GC_OC.Code.Value = orderCode;
			GC_OC.Client_Code.Value = client.Code.Value;
			GC_OC.CompanyCode.Value = CompanyCode.Value;
			GC_OC.EditionDate.Value = DateAndTime.Now;
			GC_OC.OrderDate.Value = ST.OrderDate.Value;
			GC_OC.CancelDate.SetDateNull();
			GC_OC.CancelReason_ListCode.Value = "*";
			// The total is the sum of price times quantity over the raw entries, computed before
			// any sign change applied to individual lines.
			GC_OC.TotalAmount.Value = GetOrderAmount(OrderCol);
			GC_OC.WorkTable = GGCLient.GDeclaration.EOrderWorkTable.EWTEdit;
			GC_OC.ExternalRef.Value = ST.ConfirmationNumber.Value;
			GC_OC.ExpectedSaleDate.Value = DateAndTime.Today;
			GC_OC.OrderSource_ListCode.Value = this.SourceCode;
			// Home delivery is the default; a DELIVERYPOINT attribute that names a known cash desk
			// model switches it off and sets the sale cash desk model.
			GC_OC.SendToHome.Value = true;

            GBasic.GGenericCollection<GDta.GOrderAttribute> attribCol = null;
			ret2 = ST.GetAllAttributes(ref attribCol);
            if (!ret2)
            {
                GGlobal.trace.Print(GBasicCS.TraceLevel.TError, GGlobal.Error.message.Message);
                return ret2;
            }
			if (attribCol != null && attribCol.Count > 0)
			{
				foreach (GDta.GOrderAttribute attrib in attribCol)
				{
					// The key is matched in upper case, and only string attributes with a value
					// are used; when several match, the last one found wins.
					if ((attrib.AKey.Value.ToUpper() ?? "") == ("DELIVERYPOINT" ?? "") && attrib.Type == GDta.GDeclaration.EAttributeType.OAString && string.IsNullOrEmpty(attrib.StringValue.Value) == false)
					{
						// On regarde le lieu de livraison
						GData.GCashDeskModel cdm = new GData.GCashDeskModel();

                        ret2 = GGlobal.MyGdata.GD.FindCashDeskModel(CompanyCode, attrib.StringValue, ref cdm);
                        if (ret2)
                        {
							GC_OC.SaleCashDeskModel.Value = cdm.Code.Value;
                            GC_OC.SendToHome.Value = false;
                        }
					}
				}
			}

			bool AfterTest = false;
            ret2 = GC_OC.AddNew(ref AfterTest);
            if (!ret2)
            {
				GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
				return ret2;
			}

            // The new last order code is stored only after the header was saved.
            GGlobal.MyGGClient.GGC.LastOrderCode = lastOrderCode;
			GBasic.GCollectionDouble InternalRefCol = new GBasic.GCollectionDouble();
			GBasic.GBDouble TaxRate = new GBasic.GBDouble();
			GBasic.GBBoolean Mandatory = new GBasic.GBBoolean();
			GBasic.GBBoolean Copy = new GBasic.GBBoolean();
			short LinkOrder = 0;
			GGCLient.GDeclaration.EInfoClient infoClient = default(GGCLient.GDeclaration.EInfoClient);
			// Détail tickets de la commande
			int Quantity = 0;
			// A null collection is treated as empty. GC_ST is reused for every entry, so each
			// field is set again on each pass.
			foreach (IntegrationTicketOrder ticketOrder in OrderCol ?? new GBasic.GGenericCollection<IntegrationTicketOrder>())
			{
				GDta.GPublishedTicket PTick = new GDta.GPublishedTicket();
				// The chain published ticket, price group, ticket in that price group, then tax
				// rate at the order's insert date must all resolve; a miss stops the whole order.
				if (!PC.GetPublishedTicket(ticketOrder.ProductID, ticketOrder.ConsumerCategoryID, ticketOrder.PriceCategoryID, ref PTick))
				{
					GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}

				GData.GPriceGroup DPriceGroup = new GData.GPriceGroup();
				if (!GGlobal.MyGdata.GD.FindPriceGroup(PTick.PriceGroupCompanyCode, PTick.PriceGroupCode, ref DPriceGroup))
				{
					GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}

				GData.GTicket DTicket = new GData.GTicket();
				if (!GGlobal.MyGdata.GD.FindTicketInPG(DPriceGroup.CompanyCode, DPriceGroup.Code, PTick.TicketCompanyCode, PTick.TicketCode, PTick.TicketMinUnit, ref DTicket))
				{
					GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}

				if (!GGlobal.MyGdata.GD.FindTaxRate(DTicket.Tax_CompanyCode, DTicket.TaxCode, ST.InsertDate, ref TaxRate))
				{
					GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}

				GGCLient.GClient G7Client = new GGCLient.GClient();
				GDta.GContact G7Contact = null;

				// The ticket's own contact is used when it is set and differs from the line
				// contact; otherwise the line contact is used.
				if (!string.IsNullOrEmpty(ticketOrder.TContact_Id.Value) && (ticketOrder.TContact_Id.Value ?? "") != (ticketOrder.Contact_ContactID.Value ?? ""))
				{
					G7Contact = GDta.GContact.GetContact(ticketOrder.TContact_CompanyCode, ticketOrder.TContact_Id);
				}
				else
				{
					G7Contact = GDta.GContact.GetContact(ticketOrder.Contact_CompanyCode, ticketOrder.Contact_ContactID);
				}
				
				if (G7Contact != null)
				{
					if (G7Contact is GDta.GB2CContact)
					{
						ret2 = GPersonToClient.person2Client((GDta.GB2CContact)G7Contact, ref G7Client, ST.OrderDate);
						if (!ret2)
						{
							GGlobal.Error.message.Message = "Erreur de conversion contact vers client Gescom : " + G7Contact.ContactID.Value;
							GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
							GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
							return false;
						}
					}
					else
					{
						// A contact that is not B2C falls back to the order's client, which is the
						// converted contact or the placeholder.
						G7Client = client;
					}
				}
				else
				{
					GGlobal.Error.message.Message = "Contact non trouvé dans la base GDTA : " + ticketOrder.TContact_Id.Value;
					GGlobal.Error.Class = this.GetType().Name;
					GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
					GGlobal.Error.Info = ticketOrder.Order_InternalRef.Value;
					GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}

				// Quantity counts entries, starting at 1, and becomes the line's insert number.
				Quantity = Quantity + 1;

				GC_ST.Order_Code.Value = orderCode;
				GC_ST.OrderCompanyCode.Value = CompanyCode.Value;
				GC_ST.Amount.Value = ticketOrder.TicketPrice.Value;
				GC_ST.SCashState_InternalRef.Value = this.scashinternalref;
				GC_ST.Client_Code.Value = G7Client.Code.Value;
				GC_ST.ClientCompanyCode.Value = G7Client.CompanyCode.Value;
				GC_ST.CompanyCode.Value = CompanyCode.Value;
				GC_ST.Deposit.Value = ticketOrder.IsDepotTicket.Value;

				// A missing start of validity defaults to today.
				if (ticketOrder.ValidityStartDate.DateIsNull())
				{
					GC_ST.StartValidityDate.Value = DateAndTime.Today;
				}
				else
				{
					GC_ST.StartValidityDate.Value = ticketOrder.ValidityStartDate.Value;
				}


			   // The end date goes through a local because a property cannot be passed by ref; if
			   // the price group calculation fails, the end date equals the start date.
			   GBasic.GBDate endValidityDate = GC_ST.EndValidityDate;
			   ret2 = DTicket.CalculateStopValidityDateInPG(DPriceGroup, GC_ST.StartValidityDate, PTick.TicketUsage, ref endValidityDate);
			   GC_ST.EndValidityDate = endValidityDate;
			   
			   if (ret2 == false)
			   {
					GC_ST.EndValidityDate.Value = GC_ST.StartValidityDate.Value;
			   }

				GC_ST.InsertDate.Value = DateAndTime.Now;
				GC_ST.InternalRef = GGlobal.MyGbasic.GB.InternalRef();

				// A main entry registers its new reference under its order item id, and an
				// attached entry looks up its parent's reference by MainOrderItemID. That is why
				// main entries must come first in OrderCol, and why split lines carry ids like
				// X##2 that match their parent's key.
				if (ticketOrder.MainOrderItemID.Value == "0")
				{
					GC_ST.MainInternalRef = 0;
					GC_ST.LinkQuantity = 0;
					InternalRefCol.Add(GC_ST.InternalRef, ticketOrder.OrderItemID.Value);
				}
				else
				{
					GC_ST.MainInternalRef = InternalRefCol.FindItem(ticketOrder.MainOrderItemID.Value);
					GC_ST.LinkQuantity = 1;
				}

				GC_ST.MainCurrencyCode.Value = GGlobal.MyGdata.GD.MainCurrency.Code.Value;
				GC_ST.PriceGroupCode.Value = PTick.PriceGroupCode.Value;

				// Operations other than sales are written with the quantity and price negated.
				if (ticketOrder.OperationType == GDta.GDeclaration.EOperationType.EOTSale)
				{
					GC_ST.Quantity = (short)ticketOrder.Quantity;
					GC_ST.TicketPrice.Value = ticketOrder.TicketPrice.Value;
				}
				else
				{
					GC_ST.Quantity = (short)(ticketOrder.Quantity * (-1));
					GC_ST.TicketPrice.Value = ticketOrder.TicketPrice.Value * (-1);
				}
				
				GC_ST.TaxRate.Value = TaxRate.Value;
				GC_ST.TicketCode.Value = PTick.TicketCode.Value;
				GC_ST.TicketCompanyCode.Value = PTick.TicketCompanyCode.Value;
				GC_ST.TicketLabel.Value = DTicket.Label.Value;
				GC_ST.TicketMinUnit = PTick.TicketMinUnit;
				GC_ST.TicketUsage = PTick.TicketUsage;
				GC_ST.InsertNum = (short)Quantity;
				GC_ST.WorkTable = GGCLient.GDeclaration.EOrderWorkTable.EWTEdit;
				AfterTest = false;
                ret2 = GC_ST.AddNew(ref AfterTest);

                if (!ret2)
                {
					GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}

				// Gestion des attributs de commande
				GBasic.GGenericCollection<GDta.GOrderItemAttribute> attribtColl = new GBasic.GGenericCollection<GDta.GOrderItemAttribute>();
                ret2 = ticketOrder.GetAllAttributes(ref attribtColl);
				foreach (GDta.GOrderItemAttribute attribut in attribtColl)
				{
					if (this.SaleMoreInfoManager(PTick, attribut.AKey.Value))
					{
						GC_SMII = new GGCLient.GSMIOrder();
						GC_SMII.Companycode.Value = GC_ST.CompanyCode.Value;
						GC_SMII.MoreInfoCompanyCode.Value = attribut.AKey.Value.Substring(0, attribut.AKey.Value.LastIndexOf('-'));
						GC_SMII.MoreInfoCode.Value = attribut.AKey.Value.Substring(attribut.AKey.Value.LastIndexOf('-') + 1);
						GC_SMII.Info.Value = attribut.StringValue.Value;

						for (short i = 1, loopTo2 = GC_ST.Quantity; i <= loopTo2; i++)
						{
							GC_SMII.NumOrder = i;
							GC_SMII.Order_Code.Value = orderCode;
							GC_SMII.SOOrder_InternalRef = GC_ST.InternalRef;
							GC_SMII.WorkTable = GGCLient.GDeclaration.EOrderWorkTable.EWTEdit;
							GC_SMII.InternalRef = GGlobal.MyGbasic.GB.InternalRef();
							AfterTest = false;
                            ret2 = GC_SMII.AddNew(ref AfterTest);

							if (ret2 == false)
							{
								GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
                                GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
                                return false;
							}
						}
					}
				}

				//Gestion des attributs du produit
				GBasic.GBBoolean ExternalCode = new GBasic.GBBoolean();
				GData.GMoreInfo MoreInfo = new GData.GMoreInfo();
				GBasic.GBDate startValidityDate = GC_ST.StartValidityDate;
				endValidityDate = GC_ST.EndValidityDate;
				short ticketUsage = GC_ST.TicketUsage;
				ret2 = DTicket.FindFirstLinkMoreInfoInPG(DPriceGroup, ref MoreInfo, ref Mandatory, ref Copy, ref startValidityDate, ref endValidityDate, ref ticketUsage, ref LinkOrder, ref ExternalCode);
				GC_ST.TicketUsage = ticketUsage;
				GC_ST.EndValidityDate = endValidityDate;
				GC_ST.StartValidityDate = startValidityDate;

				while (ret2 == true)
				{
					// On continue si on a le transfert
					bool sendAttribMapping = true;
					// Only links with Copy set are used. A link is skipped when an item attribute
					// already supplied the same extra-info, or when the mapped client value is
					// empty or "*". Otherwise its value comes from the client field that
					// FindInfoClientCorrespondToMI maps to that extra-info.
					if (Copy.Value == true)
					{
						//on regarde si on n'est pas déjà passé par SaleMoreInfoManager
						foreach (GDta.GOrderItemAttribute attrib in attribtColl)
						{
							if (MoreInfo.Code.Value == attrib.AKey.Value.Substring(attrib.AKey.Value.LastIndexOf('-') + 1) && MoreInfo.CompanyCode.Value == attrib.AKey.Value.Substring(0, attrib.AKey.Value.LastIndexOf('-')))
							{
								sendAttribMapping = false;
							}
						}
						GBasic.GBString moreInfoCompanyCode = MoreInfo.CompanyCode;
						GBasic.GBString moreInfoCode = MoreInfo.Code;
						bool infoClientFound = GGlobal.MyGGClient.GGC.FindInfoClientCorrespondToMI(ref moreInfoCompanyCode, ref moreInfoCode, ref infoClient);
						MoreInfo.Code = moreInfoCode;
						MoreInfo.CompanyCode = moreInfoCompanyCode;
						if (infoClientFound && sendAttribMapping)
						{
							GC_SMII = new GGCLient.GSMIOrder();
							GC_SMII.Companycode.Value = GC_ST.CompanyCode.Value;
							GC_SMII.MoreInfoCompanyCode.Value = MoreInfo.CompanyCode.Value;
							GC_SMII.MoreInfoCode.Value = MoreInfo.Code.Value;
							GC_SMII.Info.Value = this.GetCRMMapping(G7Client, infoClient);

							if ((GC_SMII.Info.Value ?? "") == "*" | string.IsNullOrEmpty(GC_SMII.Info.Value))
							{
								sendAttribMapping = false;
							}

							if (sendAttribMapping)
							{
								for (short i = 1, loopTo3 = GC_ST.Quantity; i <= loopTo3; i++)
								{
									GC_SMII.NumOrder = i;
									GC_SMII.Order_Code.Value = orderCode;
									GC_SMII.SOOrder_InternalRef = GC_ST.InternalRef;
									GC_SMII.WorkTable = GGCLient.GDeclaration.EOrderWorkTable.EWTEdit;
									GC_SMII.InternalRef = GGlobal.MyGbasic.GB.InternalRef();
									AfterTest = false;
									ret2 = GC_SMII.AddNew(ref AfterTest);

									if (ret2 == false)
									{
										GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
										GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
										return false;
									}
								}
							}
						}
					}
					// The current dates and usage are passed back in so the next link call sees
					// the values updated by the previous one.
					startValidityDate = GC_ST.StartValidityDate;
					endValidityDate = GC_ST.EndValidityDate;
					ticketUsage = GC_ST.TicketUsage;
					ret2 = DTicket.FindNextLinkMoreInfoInPG(ref MoreInfo, ref Mandatory, ref Copy, ref startValidityDate, ref endValidityDate, ref ticketUsage, ref LinkOrder, ref ExternalCode);
					GC_ST.TicketUsage = ticketUsage;
					GC_ST.EndValidityDate = endValidityDate;
					GC_ST.StartValidityDate = startValidityDate;
				}
				
				// Mettre à jour le ticket item
				if (ticketOrder.TicketItemID.Value != "")
				{
					ticketOrder.TIntegrationStatus = GDta.GDeclaration.EIntegrationStatus.EDEnded;
					ret2 = ticketOrder.updateTicketItem(false);
				}
				else
				{
					ticketOrder.IntegrationStatus = GDta.GDeclaration.EIntegrationStatus.EDEnded;
					ret2 = ticketOrder.UpdateIntegrationStatus(false);
				}

				if (!ret2)
				{
                    GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.ELMinor;
					GGlobal.trace.Print(GBasicCS.TraceLevel.TError,GGlobal.Error.message.Message);
					return false;
				}
			}
            // With no ticket entries this still holds the header's successful save result, so the
            // order counts as written.
            return ret2;
		}

		/// <summary>
		/// Sums price times quantity over all entries and returns 0 for a null or empty collection.
		/// Example: entries of 30 × 1 and 12.5 × 2 give 55.
		/// </summary>
		private double GetOrderAmount(GBasic.GGenericCollection<IntegrationTicketOrder> ticketCol)
		{
			if (ticketCol == null || ticketCol.Count == 0)
				return 0;
           double retOrderAmount = 0;
           foreach (IntegrationTicketOrder ticket in ticketCol)
				retOrderAmount = retOrderAmount + ticket.TicketPrice.Value * ticket.Quantity;

           return retOrderAmount;
        }

		/// <summary>
		/// Returns whether MoreInfoCode is a mandatory extra-info key of the published ticket. The
		/// price group and ticket lookups and the key list are rebuilt only when the price group,
		/// ticket or min unit differs from the cached one, so repeated checks on one ticket reuse
		/// the list. A failed lookup returns false.
		/// </summary>
		private bool SaleMoreInfoManager(GDta.GPublishedTicket PubTicket, string MoreInfoCode)
		{
			bool retValue;
			//Contrôle sur la validité du produit
			if (this.DeclaredTicket == null)
				this.DeclaredTicket = new GData.GTicket();
			if (this.DeclaredPriceGroup == null)
				this.DeclaredPriceGroup = new GData.GPriceGroup();
			if (this.ColMoreInfo == null)
				this.ColMoreInfo = new Microsoft.VisualBasic.Collection();

			retValue = true;
			// On the first call the freshly created cache objects hold empty codes, so the
			// comparison normally triggers a load.
			if (PubTicket.PriceGroupCode.Value != this.DeclaredPriceGroup.Code.Value | PubTicket.PriceGroupCompanyCode.Value != this.DeclaredPriceGroup.CompanyCode.Value | PubTicket.TicketCompanyCode.Value != this.DeclaredTicket.CompanyCode.Value | PubTicket.TicketCode.Value != this.DeclaredTicket.Code.Value | PubTicket.TicketMinUnit != this.DeclaredTicket.MinUnit)
			{
				GData.GMoreInfo DMoreInfo = new GData.GMoreInfo();
				GBasic.GBBoolean Mandatory = new GBasic.GBBoolean();
				GBasic.GBBoolean Copy = new GBasic.GBBoolean();
				GBasic.GBBoolean ExternalCode = new GBasic.GBBoolean();
				GBasic.GBDate StartDate = new GBasic.GBDate();
				GBasic.GBDate EndDate = new GBasic.GBDate();
				short TicketUsage = 0;
				short LinkOrder = 0;
				retValue = GGlobal.MyGdata.GD.FindPriceGroup(PubTicket.PriceGroupCompanyCode, PubTicket.PriceGroupCode, ref this.DeclaredPriceGroup);
				if (!retValue)
				{
					return false;
				}

				retValue = GGlobal.MyGdata.GD.FindTicketInPG(this.DeclaredPriceGroup.CompanyCode, this.DeclaredPriceGroup.Code, PubTicket.TicketCompanyCode, PubTicket.TicketCode, PubTicket.TicketMinUnit, ref this.DeclaredTicket);
				
				if (!retValue)
				{
					return false;
				}

				this.ColMoreInfo = new Microsoft.VisualBasic.Collection();
				retValue = this.DeclaredTicket.FindFirstLinkMoreInfoInPG(this.DeclaredPriceGroup, ref DMoreInfo, ref Mandatory, ref Copy, ref StartDate, ref EndDate, ref TicketUsage, ref LinkOrder, ref ExternalCode);
				while (retValue == true)
				{
					if (Mandatory.Value)
					{
						GBasic.GCodeAndCompany MoreInfoKey = new GBasic.GCodeAndCompany();
						MoreInfoKey.CompanyCode = DMoreInfo.CompanyCode.Value;
						MoreInfoKey.Code = DMoreInfo.Code.Value;
						// Keys are stored as company-code joined by '-', the same form as the item
						// attribute keys that AddCRMOrderOfDTAOrder splits at their last '-'.
						this.ColMoreInfo.Add(MoreInfoKey, DMoreInfo.CompanyCode.Value + "-" + DMoreInfo.Code.Value);
					}
					retValue = this.DeclaredTicket.FindNextLinkMoreInfoInPG(ref DMoreInfo, ref Mandatory, ref Copy, ref StartDate, ref EndDate, ref TicketUsage, ref LinkOrder, ref ExternalCode);
				}
			}

			// A ticket with no mandatory extra-info gives false for any key.
			if (this.ColMoreInfo.Count > 0)
			{
				retValue = this.ColMoreInfo.Contains(MoreInfoCode);
			}
			else
			{
				retValue = false;
			}
			return retValue;
		}

		/// <summary>
		/// Returns the client field that matches the extra-info mapping. A null birth date gives an
		/// empty string. The photo value is the photo folder path plus the client code. Unlisted
		/// values give an empty string, which the caller treats as no value and does not write.
		/// </summary>
		private string GetCRMMapping(GGCLient.GClient cli, GGCLient.GDeclaration.EInfoClient Info)
		{
			switch (Info)
			{
				case GGCLient.GDeclaration.EInfoClient.EICAdresse1:
					return cli.Address1.Value;
				case GGCLient.GDeclaration.EInfoClient.EICAdresse2:
					return cli.Address2.Value;
				case GGCLient.GDeclaration.EInfoClient.EICAdresse3:
					return cli.Address3.Value;
				case GGCLient.GDeclaration.EInfoClient.EICAdresse4:
					return cli.Address4.Value;
				case GGCLient.GDeclaration.EInfoClient.EICBirthDate:
					if (cli.BirthDate.DateIsNull())
					{
						return string.Empty;
					}
					else
					{
						return cli.BirthDate.DateFormatString();
					}
				case GGCLient.GDeclaration.EInfoClient.EICCode:
					return cli.Code.Value;
				case GGCLient.GDeclaration.EInfoClient.EICCountry:
					return cli.Country_ListCode.Value;
				case GGCLient.GDeclaration.EInfoClient.EICName:
					return cli.Name.Value;
				case GGCLient.GDeclaration.EInfoClient.EICNationality:
					return cli.Nationality_ListCode.Value;
				case GGCLient.GDeclaration.EInfoClient.EICPhoto:
					return GGlobal.MyGGClient.GGC.PathPhoto + "\\" + cli.Code.Value;
				case GGCLient.GDeclaration.EInfoClient.EICPostCode:
					return cli.PostCode.Value;
				case GGCLient.GDeclaration.EInfoClient.EICSex:
					return cli.Sex.Value;
				case GGCLient.GDeclaration.EInfoClient.EICSurName:
					return cli.SurName.Value;
				case GGCLient.GDeclaration.EInfoClient.EICTown:
					return cli.Town.Value;
				default:
					return string.Empty;
			}
		}

		#endregion

		#region "Structures de données"

		/// <summary>
		/// Per-line record used to spot B2C lines: the line id, its parent id ("0" for a main line)
		/// and 1 plus the number of its tickets whose contact differs from the line contact.
		/// </summary>
		private struct B2C_Per_Order
		{
			public string MainId;
			public string Id;
			public int B2CNum;
		}
	   #endregion
	}
}
