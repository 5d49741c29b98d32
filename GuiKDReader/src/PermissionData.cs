/*
 * Turns one access-control permission into the texts the kiosk prints: its label, a validity
 * message with the relevant date, its last use, its issuer's domain label and its consumption
 * lines.
 */
using System;
using GACSki370;
using GKDLibCS;
using GSDControl;

namespace GuiKDReader
{
    partial class PermissionData
    {
        /// <summary>
        /// What the kiosk shows of a permission of the access control: its ticket, whether and
        /// until when it is valid, its last use, its issuer and its consumption.
        /// </summary>
        public static PermissionData PrepareData(RFDataCarrier dc, PermissionView perm)
        {
            PermissionData buf = new PermissionData();
            DateTime now = DateTime.Now;
            // The ticket code comes before the label only when the display option is on and the
            // permission has one; otherwise the label alone is shown.
            buf.strSkipass = GGlobal._DisplayTicketCode && !string.IsNullOrEmpty(perm.TicketCode) ? perm.TicketCode + " " + perm.Label : perm.Label;
            buf.IsValid = perm.IsValidNow(now);

            GGlobal.EMsgValid validity;
            // A start date still in the future is checked first, and deposits never expire. For
            // example, a start tomorrow with an end date last week gives NotValidYet.
            if (perm.IsKnownStartValididityDate && perm.StartValididityDate > now)
                validity = GGlobal.EMsgValid.NotValidYet;
            else if (!perm.IsDeposit && perm.EndValidityDate.Date < now.Date)
                validity = GGlobal.EMsgValid.Expired;
            else
                validity = GGlobal.EMsgValid.Valid;
            buf.strValidity = GGlobal.MMessage.FindMessage((int)GGlobal.EUIDomain.EDomValid, (int)validity);
            // Deposits get no end date appended because they have no expiry; a not-yet-valid
            // permission shows its start date instead.
            if (validity == GGlobal.EMsgValid.NotValidYet)
                buf.strValidity += " " + perm.StartValididityDate.ToString("dd/MM/yyyy");
            else if (!perm.IsDeposit)
                buf.strValidity += " " + perm.EndValidityDate.ToString("dd/MM/yyyy");

            if (perm.IsKnownLastUsageDate)
                buf.strLastUsage = GGlobal.MMessage.FindMessage((int)GGlobal.EUIDomain.EDomMain, (int)GGlobal.EMsgMain.ELastUsage) + " " + perm.LastUsageDate.ToString("dd/MM/yyyy HH:mm");

            GACSkiDomain acSkiDomain = new GACSkiDomain();
            // The issuer is labelled only when an issuer id is set and its domain is found;
            // otherwise IssuerCompanyLabel keeps its default.
            if (perm.IssuerControlId > 0 && acSkiDomain.FindByCompanyID(perm.IssuerControlId))
                buf.IssuerCompanyLabel = acSkiDomain.SDLabel + " (" + perm.IssuerControlId.ToString() + ")";

            buf.Conso.AddRange(perm.DisplayProperties);
            return buf;
        }
    }
}
