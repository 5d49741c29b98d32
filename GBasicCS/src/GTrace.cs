/*
 * Writes timestamped, level-filtered text lines to one log file per trace source in a Log folder,
 * and keeps each file under a size cap. A static table of source definitions supplies each
 * source's description, minimum level and size limit in kilobytes. Instances are looked up by enum
 * value, and GetTrace can optionally cache them. The active level is a per-source DWORD in the
 * registry, re-read at most every 10 seconds; IsTraceEnabled combines it with the source minimum
 * before Print appends. An oversized file is cut back to its most recent entries when an instance
 * is built with shrinking enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Security;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;

namespace GBasicCS
{
    /// <summary>
    /// Traces diverses selon un niveau spécifique, reprises dans un fichier sous le répertoire Log
    /// </summary>
    public class GTrace
    {
        /// <summary>
        /// Returns one new instance per entry of the source table, in table order. These instances
        /// are built without shrinking their log files and are not added to the GetTrace cache, so
        /// they are separate from the instances GetTrace hands out.
        /// </summary>
        public static GTrace[] GetAllSources()
        {
            List<GTrace> result = new List<GTrace>();
            foreach (TraceSourceDef s in _sources)
            {
                result.Add(new GTrace(s.Source, false));
            }
            return result.ToArray();
        }

        #region Tags

        public const string TAG_XML_SEND = "\r\nXML_Send:";
        public const string TAG_XML_RECV = "\r\nXML_Recv:";

        #endregion Tags

        #region class methods

        public static string ByteArrayToString(byte[] barr)
        {
            return barr == null || barr.Length == 0 ? "" : ByteArrayToString(barr, barr.Length);
        }

        /// <summary>
        /// Renders the first length bytes as uppercase two-digit hex with no separators, so { 0x0A,
        /// 0xFF } gives "0AFF". A null array, or a length of zero or less, gives an empty string.
        /// </summary>
        public static string ByteArrayToString(byte[] barr, int length)
        {
            if(barr == null || length <= 0)
                return string.Empty;
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < length; i++)
                b.Append(barr[i].ToString("X02"));
            return b.ToString();
        }

        #endregion

        #region static def of feature

        /// <summary>
        /// Describes one trace source: its enum value, a display description, the level that is
        /// always logged whatever the registry says, and the log size cap. The two shorter
        /// constructors default to TraceLevel.Error and a 1000 KB cap.
        /// </summary>
        class TraceSourceDef
        {
            TraceSourceEnum _source;
            TraceLevel _minLevel;
            /// <summary>
            /// ShrinkTraceFile multiplies this value by 1024 to get bytes, and a value of zero
            /// disables shrinking.
            /// </summary>
            int _maxSize;//in  kb.
            string _description;

            public TraceSourceDef(TraceSourceEnum source, string description)
                : this(source, description, TraceLevel.Error, 1000)
            { }

            public TraceSourceDef(TraceSourceEnum source, string description, TraceLevel minLevel)
                : this(source, description, minLevel, 1000)
            { }

            public TraceSourceDef(TraceSourceEnum source, string description, TraceLevel minLevel, int maxSize)
            {
                _source = source;
                _description = description;
                _minLevel = minLevel;
                this._maxSize = maxSize;
            }

            public TraceSourceEnum Source
            {
                get
                {
                    return _source;
                }
            }

            /// <summary>
            /// The enum name serves as both the registry subkey name and the log file base name, so
            /// renaming an enum member moves both the setting and the file.
            /// </summary>
            internal string Name
            {
                get
                {
                    return _source.ToString();
                }
            }

            public string Description
            {
                get
                {
                    return _description;
                }
            }

            public TraceLevel MinLevel
            {
                get
                {
                    return _minLevel;
                }
            }

            public int MaxSize
            {
                get { return _maxSize; }
            }
        }

        #endregion static def of feature

        #region static member

        /// <summary>
        /// Le niveau de trace par defaut est N_ERROR 
        /// </summary>
        private static TraceSourceDef[] _sources = new TraceSourceDef[]
        {
            new TraceSourceDef(TraceSourceEnum.GKDLibCs, "Coding Library"),
            new TraceSourceDef(TraceSourceEnum.GACDTA, "DTA: Access Control", TraceLevel.Error, 100000),
            new TraceSourceDef(TraceSourceEnum.GDTAPublish, "DTA: Catalog Publishing", TraceLevel.Off),
            new TraceSourceDef(TraceSourceEnum.GDTASale, "DTA: Orders Integration", TraceLevel.Off),
            new TraceSourceDef(TraceSourceEnum.GUiDta, "DTA: GUIDTA",TraceLevel.Error),
            new TraceSourceDef(TraceSourceEnum.GDTAImport, "DTA: Catalogue Import",TraceLevel.Verbose, 5000),
            new TraceSourceDef(TraceSourceEnum.GMDB, "Databases Manager", TraceLevel.Error, 50000),
            new TraceSourceDef(TraceSourceEnum.GSale, "Cash Desks Shared Database"),
            new TraceSourceDef(TraceSourceEnum.GInvoicing, "Invoicing", TraceLevel.Off),
            new TraceSourceDef(TraceSourceEnum.GICRide, "Invoicing: Pay per Use", TraceLevel.Off),
            new TraceSourceDef(TraceSourceEnum.GICSector, "Invoicing: xls (all)", TraceLevel.Off),
            new TraceSourceDef(TraceSourceEnum.GICSectorIndiv, "Invoicing: xls (indiv)", TraceLevel.Off),
            new TraceSourceDef(TraceSourceEnum.GHandshake, "Handshake"),
            new TraceSourceDef(TraceSourceEnum.GAutomat, "Skibadge", TraceLevel.Info),
            new TraceSourceDef(TraceSourceEnum.GDrvCoUnlimited, "Coder: Unlimited"),
            new TraceSourceDef(TraceSourceEnum.GDrvKDGate, "Coder: KD.Gate/MobileReader"),
            new TraceSourceDef(TraceSourceEnum.GSD360, "Coder: CO370TX"),
            new TraceSourceDef(TraceSourceEnum.GDrvKeyDuo, "Coder: KeyDetector Duo"),
            new TraceSourceDef(TraceSourceEnum.GEvoSB, "Printer: Evolis (Skibadge)"),
            new TraceSourceDef(TraceSourceEnum.GDrvPF4USB, "Printer: Intermec PF4i"),
            new TraceSourceDef(TraceSourceEnum.GDrvWinPrinter, "Printer: Windows printer"),
            new TraceSourceDef(TraceSourceEnum.Display, "Display(Torvozo KC350)"),
            new TraceSourceDef(TraceSourceEnum.GTSKPrinting,"Printing Task"),
            new TraceSourceDef(TraceSourceEnum.GTSKPhoto, "Photo Task (Ski 370)", TraceLevel.Info),
            new TraceSourceDef(TraceSourceEnum.GAdmin, "Administration", TraceLevel.Info),
            new TraceSourceDef(TraceSourceEnum.Template, "Business Templates"),
            new TraceSourceDef(TraceSourceEnum.GuiCheckUpdate, "Flexible Update"),
            new TraceSourceDef(TraceSourceEnum.GuiKDReader, "Self Service Reader"),        
            new TraceSourceDef(TraceSourceEnum.Crash, "Crash (exception)"),
            new TraceSourceDef(TraceSourceEnum.PaymentTerminal, "Payment Terminal", TraceLevel.Error,10000),
            new TraceSourceDef(TraceSourceEnum.FiscalDevice, "Fiscal Device"),
            new TraceSourceDef(TraceSourceEnum.CashDeskServices, "Cash Desk "),
            new TraceSourceDef(TraceSourceEnum.TransferDatabase, "Transfer/Check database", TraceLevel.Info),
            new TraceSourceDef(TraceSourceEnum.GBasicError, "Error details (GBasic.GError)"),
			new TraceSourceDef(TraceSourceEnum.GTSKOrder, "Tache de chargement des commandes", TraceLevel.Error, 50000),
            new TraceSourceDef(TraceSourceEnum.GWSDTA, "WebService", TraceLevel.Error, 100000),
            new TraceSourceDef(TraceSourceEnum.DEVICE, "Devices"),
            new TraceSourceDef(TraceSourceEnum.EAPP, "Application"),
        };



        /// <summary>
        /// current traces (instantiated by User)
        /// </summary>
        private static List<GTrace> _currentTraces = new List<GTrace>();

        #endregion static member

        #region non static member

        /// <summary>
        /// la définition de la source de trace
        /// </summary>
        private TraceSourceDef _sourceDef;

        /// <summary>
        /// Cached registry level. With _lastReadInRegistry it lets CurrentTraceLevel skip the
        /// registry on most calls. _lastReadInRegistry starts at DateTime.MinValue, so the first
        /// read always goes to the registry.
        /// </summary>
        private TraceLevel _traceLevel;
        private DateTime _lastReadInRegistry;
        /// <summary>
        /// Log folder, computed on first use by the Path property and then reused.
        /// </summary>
        private string _path;

        #region Constructors

        public GTrace(TraceSourceEnum source)
            : this(source, true)
        {
        }

        /// <param name="source"></param>
        /// <param name="shrinkTraceFile">specify if log file is checked if it must be shrunk</param>
        public GTrace(TraceSourceEnum source, bool shrinkTraceFile)
        {
            // Linear search of the static table. A source with no definition leaves _sourceDef
            // null, and the constructor then throws.
            foreach (TraceSourceDef d in _sources)
            {
                if (source == d.Source)
                {
                    _sourceDef = d;
                    break;
                }
            }
            if (_sourceDef == null)
            {
                throw new Exception("Invalid TraceSourceEnum " + source.ToString());
            }
            // Shrinking happens only here, at construction, so a long-lived instance never trims
            // its file again while it keeps appending.
            if (shrinkTraceFile && _sourceDef.MaxSize > 0)
            {
                ShrinkTraceFile();
            }
        }

        private GTrace(TraceSourceDef def)
        {
            _sourceDef = def;
        }

        #endregion Constructors

        #region GetTrace

        /// <summary>
        /// Returns the first cached instance for the source, or creates and caches a new one. The
        /// shrinkTraceFile flag only takes effect when the instance is first created.
        /// </summary>
        public static GTrace GetTrace(TraceSourceEnum source, bool shrinkTraceFile)
        {
            //find if on the same source already exist
            foreach (GTrace gt in _currentTraces)
            {
                if(gt.Source == source)
                {
                    return gt;
                }
            }
            GTrace gTrace = new GTrace(source, shrinkTraceFile);
            _currentTraces.Add(gTrace);
            return gTrace;
        }

        #endregion GetTrace

        #region TraceLevel

        /// <summary>
        /// reaches or sets the Registry key which contains Trace Info
        /// </summary>
        /// <remarks>NOTE: this Registry key is machine dependant</remarks>
        protected string RegistryKey
        {
            // The key sits under the .Default hive of HKEY_USERS, with one subkey per source named
            // after its enum value, so the path does not depend on the current user.
            get
            {
                // APPROVED reg Users
                // Registry construct MUST specify ".Default" prefix (under HKU)
                return @".Default\Software\IXNOREL\Trace\" + _sourceDef.Name;
            }
        }

        /// <summary>
        /// Stores the level in the cache and stamps the cache time, so CurrentTraceLevel returns
        /// the new value for the next 10 seconds without reading the registry back. The subkey is
        /// created if it is missing, and Level is written as a DWORD.
        /// </summary>
        public void SetTraceLevel(TraceLevel newTraceLevel)
        {
            _traceLevel = newTraceLevel;
            _lastReadInRegistry = DateTime.Now;
            // APPROVED reg Users
            RegistryKey localKey = Registry.Users.CreateSubKey(RegistryKey);
            localKey.SetValue("Level", _traceLevel, RegistryValueKind.DWord);
        }

        public TraceSourceEnum Source
        {
            get
            {
                return _sourceDef.Source;
            }
        }

        public string Description
        {
            get
            {
                return _sourceDef.Description;
            }
        }

        public TraceLevel MinTraceLevel
        {
            get
            {
                return _sourceDef.MinLevel;
            }
        }

        public TraceLevel CurrentTraceLevel
        {
            get
            {
                // Registry reads are throttled: within 10 seconds of the last read or of
                // SetTraceLevel, the cached value is returned. An external registry edit therefore
                // takes up to 10 seconds to apply.
                if (DateTime.Now.Subtract(_lastReadInRegistry).TotalSeconds < 10)
                {
                    return _traceLevel; // cache, read in registry each 10 seconds
                }
                _traceLevel = ReadTraceLevelInRegistry();
                _lastReadInRegistry = DateTime.Now;
                return _traceLevel;
            }
        }

        protected TraceLevel ReadTraceLevelInRegistry()
        {
            // A missing key, a missing Level value, or a value of another registry type all yield
            // TraceLevel.Off, leaving only the source minimum in effect.
            TraceLevel sourceTraceLevel = TraceLevel.Off;
            // APPROVED reg Users
            RegistryKey localKey = Microsoft.Win32.Registry.Users.OpenSubKey(RegistryKey, false);
            if (localKey != null)
            {
                object value = localKey.GetValue("Level");
                if (value != null)
                {
                    // DWORD values come back from GetValue as a boxed int, which is the form the
                    // cast to TraceLevel takes.
                    if (value is int || value is UInt32)
                    {
                        sourceTraceLevel = (TraceLevel)value;
                    }
                }
            }
            return sourceTraceLevel;
        }

        protected string Path
        {
            get
            {
                // The base folder comes from GG7.GetGLocalPath, with a fixed fallback when that
                // returns nothing. Log is appended once and the result is kept.
                if (string.IsNullOrEmpty(_path))
                {
                    _path = GG7.GetGLocalPath();
                    if (string.IsNullOrEmpty(_path))
                    {
                        _path = @"c:\ixnorel7"; // default value
                    }
                    // The inner Path call returns the base just stored in _path, because _path is
                    // no longer empty. The result is therefore base\Log, with no further
                    // recursion.
                    _path = System.IO.Path.Combine(Path, "Log");
                }
                return _path;
            }
        }

        public string TraceFilename
        {
            get
            {
                // For example, source GMDB gives <Log folder>\GMDB.log.
                return System.IO.Path.Combine(Path, _sourceDef.Name + ".log");
            }
        }

        #endregion TraceLevel

        #region Print

        /// <summary>
        /// TraceLevel values run Off=0, Error=1, Warning=2, Info=3, Verbose=4. For example, with
        /// minimum Error and registry Info, Warning (2 &lt;= 3) is written and Verbose (4) is not.
        /// With registry Off, only Off and Error messages pass.
        /// </summary>
        public bool IsTraceEnabled(TraceLevel level)
        {
            // (level == 0): toujours tracé
            // (level <= this.CurrentTraceLevel): le niveau de la trace doit exister (être plus "petit") par rapport a la trace demandée
            // (trace demandée <= this.MinTraceLevel): le niveau minimal de la source est toujours tracé
            return (level == TraceLevel.Off) || (level <= CurrentTraceLevel) || (level <= MinTraceLevel);
        }

        /// <summary>
        /// Print msg
        /// </summary>
        public void Print(TraceLevel level, string msg)
        {
            // A null or empty message is dropped even when its level is enabled.
            if (IsTraceEnabled(level) && msg != null && msg.Length != 0)
            {
                // Continuation lines of a multi-line message are indented by 26 spaces, so their
                // text starts after the timestamp prefix. PartialLoad relies on this leading
                // whitespace to tell continuation lines from new entries.
                string lead = "\r\n" + new string(' ', 26);
                msg = msg.Replace("\r\n", lead);

                // Time, Tag, Level, Text
                string
                    s = DateTime.Now.ToString("yyyy'-'MM'-'dd HH':'mm':'ss'.'fff", CultureInfo.InvariantCulture) +
                    " " + TraceLevelName.Letter(level) + " " + msg + "\r\n";
                // The folder is created on every write. Any I/O failure is swallowed, so a failed
                // write loses the line without telling the caller.
                try
                {
                    Directory.CreateDirectory(Path); //if folder does not exist
                    File.AppendAllText(TraceFilename, s); // Note: UTF8 text file
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Idem ci dessus mais avec format spécifier
        /// </summary>
        public void Print(TraceLevel level, string format, params Object[] args)
        {
            // The string is formatted before the level check in the other overload, so it is built
            // even when the level is disabled. A format string that does not match args makes
            // string.Format throw here.
            Print(level, string.Format(format, args));
        }

        /// <summary>
        /// Sérialise un objet pour le Log
        /// </summary>
        /// <param name="level">Niveau de log</param>
        /// <param name="message">Message</param>
        /// <param name="obj">Objet à sérialiser</param>
        public void PrintObject(TraceLevel level, string message, object obj)
        {
            // The level is checked first, so the serialization cost is paid only when the entry
            // will actually be written.
            if (IsTraceEnabled(level))
            {
                StringBuilder builder = new StringBuilder();
                // With a message, the XML is wrapped as <Trace info="...">xml</Trace>, with the
                // message escaped for use inside the attribute. Without a message, the serialized
                // XML is logged alone.
                bool isProvidedInfo = !string.IsNullOrEmpty(message);
                if (isProvidedInfo)
                {
                    builder.Append("<Trace info=\"");
                    builder.Append(SecurityElement.Escape(message));
                    builder.Append("\">");
                }
                builder.Append(SerializeObject(obj));
                if (isProvidedInfo)
                {
                    builder.Append("</Trace>");
                }
                Print(level, builder.ToString());
            }
        }

        /// <summary>
        /// Méthode privée permettant de sérialiser un objet
        /// </summary>
        /// <param name="obj">Objet à sérialiser</param>
        private string SerializeObject(object obj)
        {
            // A null object logs as the literal text null, while a serialization failure logs an
            // empty body.
            if (obj == null)
            {
                return "null";
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            // The writer encoding and the decode below both use Encoding.Default, so the bytes
            // round-trip. The XML declaration is omitted so the fragment can sit inside the Trace
            // wrapper.
            settings.Encoding = Encoding.Default;
            settings.OmitXmlDeclaration = true;

            MemoryStream ms = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(ms, settings);
            try
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(writer, obj);
                // APPROVED on utilise le stream defini juste en haut: son encoding est Encoding.Default
                return Encoding.Default.GetString(ms.ToArray());
            }
            catch (Exception) { }

            return "";
        }

        #endregion Print

        #region Trace File

        /// <summary>
        /// Failures, such as a file held open elsewhere, are ignored.
        /// </summary>
        public void DeleteTraceFile()
        {
            try
            {
                File.Delete(TraceFilename);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Cette méthode permet de vérifier la taille du fichier de log pour ne pas depasser la capacité max
        /// et d'effectuer un rollback le cas echeant
        /// </summary>
        protected void ShrinkTraceFile()
        {
            if (_sourceDef.MaxSize == 0)
            {
                return;// pas d'autolimite
            }

            FileInfo fi = new FileInfo(TraceFilename);
            // on transforme les kb en octet
            long maxSizeAllowed = _sourceDef.MaxSize * 1024;
            // For example, MaxSize 1000 gives a limit of 1,024,000 bytes. At or above that size
            // the file is cut to its last 768,000 bytes (0.75 of the limit), then trimmed forward
            // to a whole entry.
            if (!fi.Exists || fi.Length < maxSizeAllowed)
            {
                return;
            }
            ShrinkFile((int)(maxSizeAllowed * 0.75));   // if more than maxSizeAllowed, then nb of chars becomes lower than maxSizeAllowed * 0.75
        }

        /// <summary>
        /// Load only the nb last chars of the log file
        /// </summary>
        public string PartialLoad(long size)
        {
            byte[] bytes = null;
            // The file is opened with FileShare.ReadWrite, so the tail can be read while the file
            // is open for writing elsewhere.
            using (FileStream f = new FileStream(TraceFilename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // A file shorter than the request is read whole, and the seek from the end then
                // lands at offset 0.
                if (f.Length < size) // if file size < minimum size to load then load all
                    size = (int)f.Length;
                bytes = new byte[size];
                f.Seek(-size, SeekOrigin.End);
                f.Read(bytes, 0, bytes.Length);
            }
            // The byte cut can fall mid-line. The loop moves to just after the first CRLF followed
            // by a non-whitespace character, which is the start of a new timestamped entry rather
            // than an indented continuation line. If there is no such break, or it ends the text,
            // the result is empty. The first line is dropped even when the whole file was read.
            string s = Encoding.UTF8.GetString(bytes);
            int i = 0;
            do
            {
                i = s.IndexOf("\r\n", i);
                if (i < 0 || i + 2 >= s.Length)
                    return string.Empty;
                i += 2;
            } while (Char.IsWhiteSpace(s[i]));
            return s.Substring(i);
        }

        /// <summary>
        /// Privé, appelé par ShrinkTraceFile
        /// </summary>
        private void ShrinkFile(int newlen)
        {
            // Replaces the file with the retained tail. Failures are swallowed, so shrinking never
            // makes the trace constructor throw.
            try
            {
                string s = PartialLoad(newlen);
                File.WriteAllText(TraceFilename, s, Encoding.Default);
            }
            catch (Exception) { }
        }

        #endregion Trace File

        #endregion non static member

    }

}
