/*
 * Reads and writes the levels a keycard holds for the current company through a data carrier
 * device, on behalf of a GRequest. The request carries the input and receives the serial number,
 * the values read and the status. Every public method first reads the keycard's directory, keeps
 * only the entries whose company and application match, then reads, writes or erases those levels.
 * The company comes from the current access control, which must be initialised before any call.
 * Fail turns any exception into a request status and a false result, so callers never see one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GBasicCS;
using GDevice;
using static GDevice.GDeclaration;
using GKDLibCS;
using GSDControl;

namespace GSDKeyD
{
    /// <summary>
    /// A line of what a keycard tells.
    /// </summary>
    public class DisplayProperty
    {
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public string Name { get; private set; }
        public string Value { get; private set; }

        public DisplayProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    /// <summary>
    /// The outcome of an encoding.
    /// </summary>
    public class EncodeResult
    {
        public bool Result;
        public int LevelsWritten;
    }

    /// <summary>
    /// Reads and writes the company's levels of a keycard. A level of application 1 is a
    /// permission ("ticket;start;end;serial", dates yyyyMMddHHmm), of application 2 the stored
    /// value (cents), of application 3 the holder; the text is ASCII. A permission's serial
    /// number is the keycard's followed by the level (two digits).
    /// </summary>
    public static class GKDEncode
    {
        public const int AppPermission = 1;
        public const int AppMonetic = 2;
        public const int AppPerso = 3;
        private const string DateFormat = "yyyyMMddHHmm";

        /// <summary>
        /// Read on every use rather than kept. With no access control it throws
        /// InvalidOperationException, which Fail reports as KD_InitOrSmartFail.
        /// </summary>
        private static int Company
        {
            get
            {
                if (GAccessControl.CurrentAccessControl == null)
                    throw new InvalidOperationException("The access control is not initialised");
                return GAccessControl.CurrentAccessControl.CompanyNumber;
            }
        }

        private static void Trace(TraceLevel level, string message)
        {
            GTrace.GetTrace(TraceSourceEnum.GKDLibCs, true).Print(level, message);
        }

        /// <summary>
        /// Keeps the directory's order; levels of another company or another application are never
        /// returned.
        /// </summary>
        private static List<DirectoryEntry> OwnLevels(Directory dir, int application)
        {
            List<DirectoryEntry> levels = new List<DirectoryEntry>();
            foreach (DirectoryEntry entry in dir.Entries)
            {
                if (entry.CompanyNumber == Company && entry.ApplicationNumber == application)
                    levels.Add(entry);
            }
            return levels;
        }

        /// <summary>
        /// Returns the lowest level number from 1 up that no directory entry uses and that is not
        /// already in used, so entries at 1, 2 and 4 give 3. The chosen level is added to used, so
        /// passing the same set again yields the next free one.
        /// </summary>
        private static int FreeLevel(Directory dir, HashSet<int> used)
        {
            foreach (DirectoryEntry entry in dir.Entries)
                used.Add(entry.LayerNumber);
            int level = 1;
            while (used.Contains(level))
                level++;
            used.Add(level);
            return level;
        }

        /// <summary>
        /// Always returns false, so callers can return its result directly. Only the
        /// missing-keycard and not-initialised cases set a status here; every other exception is
        /// left to DevStatusAndInfo.
        /// </summary>
        private static bool Fail(GRequest request, Exception ex)
        {
            Trace(TraceLevel.Error, "Keycard error: " + ex.Message);
            if (ex is KDException && ((KDException)ex).ErrorCode == KDException.NoKeycard)
            {
                request.Status = ERequestStatus.KD_NoKeycard;
                request.StatusText = ex.Message;
                request.UpdateInProcess();
            }
            else if (ex is InvalidOperationException)
            {
                request.Status = ERequestStatus.KD_InitOrSmartFail;
                request.StatusText = ex.Message;
                request.UpdateInProcess();
            }
            else
                DevStatusAndInfo.UpdateRequestWithException(request, ex);
            return false;
        }

        /// <summary>
        /// Writes the request's permissions on the keycard, each on a free level, and gives each
        /// its serial number. With autoRecycle the company's permissions already there are erased
        /// first; with deleteExpired those whose validity is over.
        /// </summary>
        public static EncodeResult ACEncodeKeycard(IDataCarrierUpdater bll, GRequest request, bool autoRecycle, bool deleteExpired, bool external, bool batch)
        {
            EncodeResult result = new EncodeResult();
            ReadingUnit unit = BLLDevice.MakeReadingUnit(external);
            try
            {
                Directory dir = bll.ReadDirectory(unit, GAccessControl.GetBllReadFlags());
                request.SerialNumber.Value = dir.Descriptor.ToString();
                // Levels erased here become free again for the new permissions written below.
                HashSet<int> erased = new HashSet<int>();
                foreach (DirectoryEntry level in OwnLevels(dir, AppPermission))
                {
                    // autoRecycle erases every company permission without reading it. Otherwise,
                    // with deleteExpired, each one is read and erased only when its end of
                    // validity is earlier than the local time now.
                    bool erase = autoRecycle;
                    if (!erase && deleteExpired)
                    {
                        GRTicketCode held = ParsePermission(bll.ReadLayer(unit, level.LayerNumber));
                        erase = held.EndValidity < DateTime.Now;
                    }
                    if (erase)
                    {
                        bll.EraseLayer(unit, level.LayerNumber);
                        erased.Add(level.LayerNumber);
                    }
                }
                // The levels in use are all directory entries, of every company, minus those just
                // erased. For example, entries at 1, 2 and 4 with 2 erased leave {1, 4}, so two
                // permissions go on levels 2 and 3.
                HashSet<int> used = new HashSet<int>();
                foreach (DirectoryEntry entry in dir.Entries)
                {
                    if (!erased.Contains(entry.LayerNumber))
                        used.Add(entry.LayerNumber);
                }
                foreach (GRTicketCode ticket in request.RTicketsCodes)
                {
                    int level = 1;
                    while (used.Contains(level))
                        level++;
                    used.Add(level);
                    // The serial is the keycard's serial followed by the level as two digits, so
                    // level 3 on keycard X gives X03; from level 100 up it has three digits.
                    ticket.PermissionSerialNumber = dir.Descriptor.ToString() + level.ToString("00", CultureInfo.InvariantCulture);
                    // The layer text is ticket code, start, end and serial separated by ';', with
                    // the dates in the fixed invariant format so ParsePermission can read them
                    // back.
                    string text = ticket.TicketCode + ";" + ticket.StartValidity.ToString(DateFormat, CultureInfo.InvariantCulture) + ";" + ticket.EndValidity.ToString(DateFormat, CultureInfo.InvariantCulture) + ";" + ticket.PermissionSerialNumber;
                    bll.WriteLayer(unit, level, AppPermission, Company, Encoding.ASCII.GetBytes(text));
                    result.LevelsWritten++;
                }
                Trace(TraceLevel.Info, string.Format("Keycard {0}: {1} permission(s) encoded{2}", dir.Descriptor, result.LevelsWritten, batch ? " (batch)" : string.Empty));
                result.Result = true;
            }
            catch (Exception ex)
            {
                // An exception part way leaves earlier erasures and writes on the keycard.
                // LevelsWritten then counts the permissions written before it, and Result is
                // false.
                result.Result = Fail(request, ex);
            }
            return result;
        }

        /// <summary>
        /// Splits on ';'. The first part is the ticket code; the dates are read only when at least
        /// three parts exist, the serial only when four do. A date not in the expected format
        /// throws FormatException, which reaches Fail through the calling method.
        /// </summary>
        private static GRTicketCode ParsePermission(byte[] data)
        {
            string[] parts = Encoding.ASCII.GetString(data).Split(';');
            GRTicketCode ticket = new GRTicketCode();
            ticket.TicketCode = parts[0];
            if (parts.Length > 2)
            {
                ticket.StartValidity = DateTime.ParseExact(parts[1], DateFormat, CultureInfo.InvariantCulture);
                ticket.EndValidity = DateTime.ParseExact(parts[2], DateFormat, CultureInfo.InvariantCulture);
            }
            if (parts.Length > 3)
                ticket.PermissionSerialNumber = parts[3];
            return ticket;
        }

        /// <summary>
        /// Reads the company's permissions of the keycard into the request (ReadPermissions).
        /// </summary>
        public static bool ReadPermission(BLLDevice bll, GRequest request, bool external)
        {
            ReadingUnit unit = BLLDevice.MakeReadingUnit(external);
            try
            {
                Directory dir = bll.ReadDirectory(unit, GAccessControl.GetBllReadFlags());
                // Cleared first, so the permissions and serial of a keycard read earlier with the
                // same request do not remain.
                request.ClearSerialAndData();
                request.SerialNumber.Value = dir.Descriptor.ToString();
                foreach (DirectoryEntry level in OwnLevels(dir, AppPermission))
                {
                    GRTicketCode ticket = ParsePermission(bll.ReadLayer(unit, level.LayerNumber));
                    // Each permission is stored with its level number, as text.
                    request.ReadPermissions.Add(ticket, level.LayerNumber.ToString(CultureInfo.InvariantCulture));
                }
                return true;
            }
            catch (Exception ex)
            {
                return Fail(request, ex);
            }
        }

        /// <summary>
        /// Reads the serial number and the holder of the keycard into the request.
        /// </summary>
        public static bool ReadPersoClient(BLLDevice bll, GRequest request, bool external)
        {
            ReadingUnit unit = BLLDevice.MakeReadingUnit(external);
            try
            {
                Directory dir = bll.ReadDirectory(unit, GAccessControl.GetBllReadFlags());
                request.SerialNumber.Value = dir.Descriptor.ToString();
                // When several holder levels exist, the last one read wins; with none, PersoClient
                // keeps what it held.
                foreach (DirectoryEntry level in OwnLevels(dir, AppPerso))
                    request.PersoClient = Encoding.ASCII.GetString(bll.ReadLayer(unit, level.LayerNumber));
                return true;
            }
            catch (Exception ex)
            {
                return Fail(request, ex);
            }
        }

        /// <summary>
        /// Reads the stored value of the keycard into MoneticAmount (0 when it has none).
        /// </summary>
        public static bool ReadMonetic(BLLDevice bll, GRequest request, bool external)
        {
            ReadingUnit unit = BLLDevice.MakeReadingUnit(external);
            try
            {
                Directory dir = bll.ReadDirectory(unit, GAccessControl.GetBllReadFlags());
                request.SerialNumber.Value = dir.Descriptor.ToString();
                // Reset first, so a keycard with no stored value reads as 0. The layer holds whole
                // cents as text, so "1250" becomes 12.5.
                request.MoneticAmount = 0;
                foreach (DirectoryEntry level in OwnLevels(dir, AppMonetic))
                    request.MoneticAmount = long.Parse(Encoding.ASCII.GetString(bll.ReadLayer(unit, level.LayerNumber)), CultureInfo.InvariantCulture) / 100.0;
                request.Status = ERequestStatus.Ok;
                return true;
            }
            catch (Exception ex)
            {
                return Fail(request, ex);
            }
        }

        /// <summary>
        /// Writes MoneticAmount as the stored value of the keycard.
        /// </summary>
        public static bool WriteMonetic(BLLDevice bll, GRequest request, bool external)
        {
            ReadingUnit unit = BLLDevice.MakeReadingUnit(external);
            try
            {
                Directory dir = bll.ReadDirectory(unit, GAccessControl.GetBllReadFlags());
                request.SerialNumber.Value = dir.Descriptor.ToString();
                List<DirectoryEntry> levels = OwnLevels(dir, AppMonetic);
                // An existing stored-value level is rewritten in place, the first one when there
                // are several; otherwise the lowest free level is taken.
                int level = levels.Count > 0 ? levels[0].LayerNumber : FreeLevel(dir, new HashSet<int>());
                // Converted to whole cents, so 12.5 becomes 1250; Math.Round with no mode rounds
                // halves to the even neighbour.
                long cents = (long)Math.Round(request.MoneticAmount * 100);
                bll.WriteLayer(unit, level, AppMonetic, Company, Encoding.ASCII.GetBytes(cents.ToString(CultureInfo.InvariantCulture)));
                request.Status = ERequestStatus.Ok;
                return true;
            }
            catch (Exception ex)
            {
                return Fail(request, ex);
            }
        }

        /// <summary>
        /// Erases the company's permissions of the keycard.
        /// </summary>
        public static bool ACCancelKeycard(BLLDevice bll, GRequest request, bool external)
        {
            ReadingUnit unit = BLLDevice.MakeReadingUnit(external);
            try
            {
                Directory dir = bll.ReadDirectory(unit, GAccessControl.GetBllReadFlags());
                request.SerialNumber.Value = dir.Descriptor.ToString();
                // Levels of other companies, and of this company's other applications, are kept.
                foreach (DirectoryEntry level in OwnLevels(dir, AppPermission))
                    bll.EraseLayer(unit, level.LayerNumber);
                return true;
            }
            catch (Exception ex)
            {
                return Fail(request, ex);
            }
        }

        /// <summary>
        /// Takes a keycard back: its permissions are erased and it is counted.
        /// </summary>
        public static bool Recycle(BLLDevice bll, GRequest request, bool external)
        {
            // The recycled count grows only when the cancellation succeeded; on failure Fail has
            // already set the request's status.
            if (!ACCancelKeycard(bll, request, external))
                return false;
            request.NumberOfRecycledKeycard++;
            return true;
        }

        /// <summary>
        /// What the keycard's identity tells: chip, serial number, levels.
        /// </summary>
        public static List<DisplayProperty> GetSerialNumberInfo(Directory dir)
        {
            List<DisplayProperty> list = new List<DisplayProperty>();
            // The chip id is shown as its ChipType name, or as the number when the enum has no
            // such member. The level count covers all entries, of every company.
            list.Add(new DisplayProperty("Chip", ((ChipType)dir.Descriptor.ChipId).ToString()));
            list.Add(new DisplayProperty("Serial number", dir.Descriptor.ToString()));
            list.Add(new DisplayProperty("Levels", dir.Entries.Count.ToString(CultureInfo.InvariantCulture)));
            return list;
        }
    }
}
