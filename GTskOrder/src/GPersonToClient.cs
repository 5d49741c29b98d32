/*
 * Turns a web contact into a Flexible client record and writes it back. person2Client first
 * settles which client to use: an existing one found by the contact's client code, its G7CRMCODE
 * attribute or its EXTERNALREF attribute, or a new code generated from the contact ID. It then
 * copies identity, phone, address, country and client-type data onto that client. An existing
 * client is updated and a new one added, the photo is saved under the client code, and the contact
 * is stored again. Problems are written to the shared GGlobal.Error and trace objects.
 */
using System;
using System.Drawing.Imaging;
using GBasicCS;
using GDta;
using GGCLient;
using GData;
using GBasic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace GTskOrder
{
	public class GPersonToClient
	{

		//
		// Sans mail de confirmation                                                 /
		//
		public static bool person2Client(GB2CContact Contact, ref GClient Cli, GBDate OrderDate)
		{
			int clientNumber = 0;
			bool Result = false;
			
			GAddress ADDR = new GAddress();
			// IsFlex records whether the client already exists in Flexible; at the end it picks
			// Update over AddNew.
			bool IsFlex = false;
			
			//
			// Flexible                                                                 /
			//
			Cli = new GClient();
			// Client code defined
			if (!string.IsNullOrEmpty(Contact.ClientCode.Value)) {
				// No update needed in Flexible
				if (Contact.UpdateNeeded.Value == false) {
					Result = GGlobal.MyGGClient.GGC.FindClient(Contact.CompanyCode, Contact.ClientCode, ref Cli);
					if (Result) {
						return true;
					}
					// still not found => not real generation
					IsFlex = false;
					// The lookup failed, so the contact's own code is kept and the client is later
					// created under it through AddNew.
					Cli.Code.Value = Contact.ClientCode.Value;
				} else { // Flexible has been updated
					// Here a found client is updated and a missing one is created, both under the
					// contact's code.
					IsFlex = GGlobal.MyGGClient.GGC.FindClient(Contact.CompanyCode, Contact.ClientCode, ref Cli);
					Cli.Code.Value = Contact.ClientCode.Value;
				}
			} else { // no client number, so WEB must seek with G7CRMCODE (i.e a B2B customer number)
				GContactAttribute ContAtt = new GContactAttribute();
				Result = ContAtt.Find(Contact, new GBasic.GBString("G7CRMCODE"));
				if (Result) { // found a G7CRMCODE
					// A G7CRMCODE must be 9 characters, the same length as generated codes
					// (2-character prefix plus 7 digits). Any other length is logged and a new
					// code is generated instead.
					if (ContAtt.StringValue.Value.Length != 9) {
						GGlobal.Error.Class = "Person2Client";
						GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
						GGlobal.Error.Info = ContAtt.StringValue.Value;
						GGlobal.Error.message.Message = "Wrong Flexible client code length:" + ContAtt.StringValue.Value;
						GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.Real;
						GGlobal.trace.Print(TraceLevel.Exception, GGlobal.Error.message.Message);
						// generate a client number
						GGlobal.MyGGClient.GGC.FindLastClientCodeInDB(new GBasic.GBString((Contact.ContactID.Value.Substring(0, 2))), ref clientNumber);
						clientNumber++;
						Cli.Code.Value = Contact.ContactID.Value.Substring(0, 2) + clientNumber.ToString("0000000");
						IsFlex = false;
					} else {
						// Search client from G7CRMCODE
						IsFlex = GGlobal.MyGGClient.GGC.FindClient(Contact.CompanyCode, ContAtt.StringValue, ref Cli);
						Cli.Code.Value = ContAtt.StringValue.Value;
					}
				} else { // no client number, so WEB must seek from EXTERNALREF
					Result = ContAtt.Find(Contact, new GBasic.GBString("EXTERNALREF"));
					if (Result) { // found a EXTERNALREF
						// Search client from EXTERNALREF
						GBasic.GBString companyCode = Contact.CompanyCode;
						GBasic.GBString externalRef = ContAtt.StringValue;
						// FindClientFromRef takes its arguments by ref, so the possibly changed
						// values are copied back onto the attribute and the contact. The contact's
						// company code then flows into Cli.CompanyCode below.
						IsFlex = GGlobal.MyGGClient.GGC.FindClientFromRef(ref companyCode, ref externalRef, ref Cli);
						ContAtt.StringValue = externalRef;
						Contact.CompanyCode = companyCode;
						if (!IsFlex) { // no client found, keep the reference for creation
							GGlobal.MyGGClient.GGC.FindLastClientCodeInDB(new GBasic.GBString((Contact.ContactID.Value.Substring(0, 2))), ref clientNumber);
							clientNumber++;
							Cli.Code.Value = Contact.ContactID.Value.Substring(0, 2) + clientNumber.ToString("0000000");
							// The external reference is stored now so that the later default to
							// DTAContactID does not replace it.
							Cli.CExternalRef.Value = ContAtt.StringValue.Value;
						}
					} else { // not found in EXTERNALREF either => real generation
						GGlobal.MyGGClient.GGC.FindLastClientCodeInDB(new GBasic.GBString((Contact.ContactID.Value.Substring(0, 2))), ref clientNumber);
						clientNumber++;
						Cli.Code.Value = Contact.ContactID.Value.Substring(0, 2) + clientNumber.ToString("0000000");
						IsFlex = false;
					}
				}
			}
			
			Cli.CardQuantity = GGlobal.MyGGClient.GGC.CConfig.CardQuantity;
			//
			// Informations générales Client
			//
			
			Cli.CompanyCode.Value = Contact.CompanyCode.Value;
			
			Cli.SurName.Value = Contact.FirstName.Value;
			Cli.Name.Value = Contact.LastName.Value;
			if (string.IsNullOrEmpty(Cli.Name.Value)) {
				// Nom obligatoire dans Flexible
				Cli.Name.Value = ".";
			}
			
			// Any gender other than Woman maps to "M".
			Cli.Sex.Value = Conversions.ToString(Interaction.IIf(Contact.Gender == GDta.GDeclaration.EGender.Woman, "F", "M"));
			// Phones longer than 19 characters are cut to their first 20, so 25 characters become
			// 20. The contact itself is changed, not just the client.
			if (!string.IsNullOrEmpty(Contact.MobilePhone.Value) && (Contact.MobilePhone.Value.Length > 19)) {
				// Téléphone trop grand pour Flexible
				Contact.MobilePhone.Value = Contact.MobilePhone.Value.Substring(0, 20);
			}
			Cli.MobilNumber.Value = Contact.MobilePhone.Value;
			Cli.Mail.Value = Contact.EMail.Value;
			Cli.Mailing.Value = Contact.AcceptsMailing.Value;
			Cli.BirthDate.Value = Contact.BirthDate.Value;
			if (!string.IsNullOrEmpty(Contact.Phone.Value) && (Contact.Phone.Value.Length > 19)) {
				// Téléphone trop grand pour Flexible
				Contact.Phone.Value = Contact.Phone.Value.Substring(0, 20);
			}
			Cli.TelephonNumber.Value = Contact.Phone.Value;
			Cli.NPAI.Value = false;
			//
			// Informations générales Web
			//
			if (string.IsNullOrEmpty(Cli.CExternalRef.Value)) {
				// pas de référence externe forcée
				Cli.CExternalRef.Value = Contact.DTAContactID.Value;
			}
			//
			// Adresses                                                               /
			//
			Result = Contact.FindLastAddress(ref ADDR);
			if (Result) {
				// bInit is true once the region has been placed, or when there is none, so the
				// region fills at most one slot: the first empty one of Address3 and Address4.
				// Example: with empty third and fourth lines and region "Vaud", Address3 becomes
				// "Vaud" and Address4 is left as is.
				bool bInit = false;
				if (string.IsNullOrEmpty(ADDR.Region.Value)) {
					bInit = true;
				}
				
				Cli.Address1.Value = ADDR.FirstAddress.Value;
				if (!string.IsNullOrEmpty(ADDR.SecondAddress.Value)) {
					Cli.Address2.Value = ADDR.SecondAddress.Value;
				}
				if (!string.IsNullOrEmpty(ADDR.ThirdAddress.Value)) {
					Cli.Address3.Value = ADDR.ThirdAddress.Value;
				} else if (!bInit) {
					Cli.Address3.Value = ADDR.Region.Value;
					bInit = true;
				}
				if (!string.IsNullOrEmpty(ADDR.FourthAddress.Value)) {
					Cli.Address4.Value = ADDR.FourthAddress.Value;
				} else if (!bInit) {
					Cli.Address4.Value = ADDR.Region.Value;
					bInit = true;
				}
				if (!string.IsNullOrEmpty(ADDR.City.Value)) {
					Cli.Town.Value = ADDR.City.Value;
				}
				Cli.PostCode.Value = ADDR.PostalCode.Value;
				//
				// Country_ListCoide: Conversion de la valeur pax aux valeurs DTA
				if (!string.IsNullOrEmpty(ADDR.Country.Value)) {
					GFlexTranslater TRA = new GFlexTranslater();
					// An unknown country is logged but does not stop the save; Country_ListCode
					// then keeps whatever value it had.
					if (TRA.Find(new GBasic.GBString("COUNT"), ADDR.Country)) {
						Cli.Country_ListCode.Value = TRA.FCode.Value;
					} else {
						GGlobal.Error.Class = "Person2Client";
						GGlobal.Error.Method = System.Reflection.MethodBase.GetCurrentMethod().Name;
						GGlobal.Error.Info = ADDR.Country.Value;
						GGlobal.Error.message.Message = "No corresponding Flexible code to DTA Country code:" + ADDR.Country.Value;
						GGlobal.Error.Level = GBasic.GDeclaration.EErrorLevel.Real;
						GGlobal.trace.Print(TraceLevel.Exception, GGlobal.Error.message.Message);
					}
				}
			}
			//
			// Informations Marketing
			//
			// Clienttype : Conversion de la valeur DTA à la valeur pax
			GContactAttribute OATT = new GContactAttribute();
			Result = OATT.Find(Contact, new GBasic.GBString("G7CLIENTTYPE"));
			if (Result && !string.IsNullOrEmpty(OATT.StringValue.Value)) {
				GData.GInfoListItem OItem = new GData.GInfoListItem();
				// The client type is copied only when it exists in the company's CTYPE info list.
				// The attribute's value itself is stored, not a translated one.
				if (GGlobal.MyGdata.GD.FindInfoListItem(Cli.CompanyCode, new GBasic.GBString("CTYPE"), OATT.StringValue, ref OItem)) {
					Cli.ClientType.Value = OATT.StringValue.Value;
				}
			}
			
			if (IsFlex) {
				Result = Cli.Update(false);
			} else {
				Result = Cli.AddNew(false, OrderDate);
			}
			
			
			//
			// Photo                                                                /
			//
			if (Result & (Contact.Photo != null) && (Contact.Photo.Length > 0)) {
				try {
					string photoFile = GGlobal.MyGGClient.GGC.PathPhoto + "\\" + Cli.Code.Value + ".jpg";
					GBasicCS.Tool.BitmapFromByteArray(Contact.Photo).Save(photoFile, ImageFormat.Jpeg);
				} catch (Exception exc) {
					// Si l'écriture de la photo foire, on ne prend pas en compte l'erreur, mais on la log
					GGlobal.trace.Print(TraceLevel.Warning, exc.ToString());
				}
			}
			
			//
			// Maj du contact                                                       /
			//
			if (Contact.UpdateNeeded.Value == false) {
				Contact.ClientCode.Value = Cli.Code.Value;
				if (Result) {
					Result = Contact.Update(true);
				}
			} else {
				Contact.UpdateNeeded.Value = false;
				if (Result) {
					Result = Contact.Update(true);
				}
			}
			
			return Result;
		}
	}
}
