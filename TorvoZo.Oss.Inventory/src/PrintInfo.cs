using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Inventory
{
    /// <summary>
    /// A PrintInfo contains information about how and how many tickets should be printed
    /// </summary>

    [Serializable]
    public class PrintInfo
    {
        #region Fields

        private TicketMedia ticketMedia;
        private PrintMask printMask;

        #endregion // Fields

        #region Contructors

        /// <summary>
        /// Creates a new PrintInfo object
        /// </summary>
        /// <param name="ticketMedia">This TicketMedia</param>
        /// <param name="printMask">is printed on this PrintMask</param>
        public PrintInfo(TicketMedia ticketMedia, PrintMask printMask)
        {
            this.ticketMedia = ticketMedia;
            this.printMask = printMask;
        }

        #endregion // Contructors

        #region Properties

        public TicketMedia TicketMedia
        {
            get { return ticketMedia; }
        }

        public PrintMask PrintMask
        {
            get { return printMask; }
            // Internal setter, so code in this assembly can swap the print mask while the ticket
            // media stays fixed.
            internal set { printMask = value; }
        }

        #endregion // Properties

        #region Methods

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("PrintInfo { ");
            builder.Append(ticketMedia);
            builder.Append(", ");
            builder.Append(printMask);
            builder.Append(" }");

            return builder.ToString();
        }

        #endregion // Methods
    }

    /// <summary>
    /// A PrintInfoDictionary contains all PrintInfo objects for an enterprise
    /// </summary>
    [Serializable]
    public class PrintInfoDictionary
        : Dictionary<PrintInfoFilter, PrintInfo>
    {
        /// <summary>
        /// Default PrintInfo
        /// </summary>
        private PrintInfo defaultPrintInfo;

        /// <summary>
        /// Creates a new PrintInfoDictionary
        /// </summary>	
        public PrintInfoDictionary()
        { }

        /// <summary>
        /// Creates a new PrintInfoDictionary and sets the default print info
        /// </summary>  
        public PrintInfoDictionary(PrintInfo defaultPrintInfo)
        {
            this.defaultPrintInfo = defaultPrintInfo;
        }

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        protected PrintInfoDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Restore the default PrintInfo
            defaultPrintInfo = (PrintInfo)info.GetValue("defaultPrintInfo", typeof(PrintInfo));
        }

        #region ISerializable Members

        /// <summary>
        /// Serializes the settings options into a SerializationInfo
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The base writes the dictionary entries. The extra value is added after it, under the
            // same key name the deserialization constructor reads.
            base.GetObjectData(info, context);

            // add the default PrintInfo
            info.AddValue("defaultPrintInfo", defaultPrintInfo, typeof(PrintInfo));
        }

        #endregion // ISerializable Members

        #region Methods

        /// <summary>
        /// Returns the entry for the highest-ranked matching filter. Returns the default PrintInfo
        /// when nothing matches, which can be null if the dictionary was built without a default.
        /// </summary>
        public PrintInfo GetPrintInfo(TicketMediaType ticketMediaType, ObjectAttributesCollection attributes, PrintMaskUsage usage, String printerType)
        {
            IList<PrintInfoFilter> filters = this.GetPrintInfoFilters(ticketMediaType, attributes, usage, printerType);

            if (filters.Count > 0)
            {
                return this[filters[0]];
            }
            else
            {
                return this.defaultPrintInfo;
            }
        }

        /// <summary>
        /// Unlike GetPrintInfo, this never returns null. With no match and no default it returns an
        /// empty list. The order follows the filter ranking, best first.
        /// </summary>
        public IList<PrintInfo> GetPrintInfos(TicketMediaType ticketMediaType, ObjectAttributesCollection attributes, PrintMaskUsage usage, String printerType)
        {
            IList<PrintInfoFilter> filters = this.GetPrintInfoFilters(ticketMediaType, attributes, usage, printerType);

            List<PrintInfo> mediaAndPrintMaskCombos = new List<PrintInfo>();

            if (filters.Count > 0)
            {
                foreach (PrintInfoFilter filter in filters)
                {
                    mediaAndPrintMaskCombos.Add(this[filter]);
                }
            }
            else if (this.defaultPrintInfo != null)
            {
                mediaAndPrintMaskCombos.Add(this.defaultPrintInfo);
            }

            return mediaAndPrintMaskCombos;
        }

        /// <summary>
        /// This class defines a dictionary of PrintInfo objects.
        /// For each PrintInfo a PrintInfoFilter is defined which specifies
        /// on which ticket media the PrintInfo should apply.
        /// This method returns an ordered list of PrintInfoFilters applying to
        /// the given ticket media type and print mask usage. 
        /// 
        /// If you do not use a specific printer the printerType parameter must be the empty string "".
        /// </summary>
        /// <param name="ticketMediaType">Each print info defines one ticket media type.</param>
        /// <param name="usage">PrintMaskUsages are defined for each print job, e.g. PrintMaskUsage.IssuingForEnterpriseLongPeriodPass.</param>
        /// <param name="printerType">Each ticket printer has a specific printer type, e.g. EPSON, FTP, RIMAGE.</param>
        /// <returns>Returns the ordered list of printinfo filters, e.g. for Addon tickets there may be the following print info filters:
        /// 
        /// 1. PrintInfoFilter ({TicketMedia for all PrintMask usages}, Enterprise Id=10665), Printer Type: ALL, Filter: (MyPrintingColor = GreenBackground)}
        /// 2. PrintInfoFilter ({PrintMask usage: Issuing for Enterprise Day Pass (1..31 days)}, Enterprise Id=10665), Printer Type: RIMAGE, Filter: NULL}
        /// 3. PrintInfoFilter ({TicketMedia for all PrintMask usages}, Enterprise Id=10665), Printer Type: ALL, Filter: NULL}
        /// 4. PrintInfoFilter ({PrintMask usage: Issuing for Enterprise Day Pass (1..31 days)}, Enterprise Id=10665), Printer Type: ALL|RIMAGE|REEL|..., Filter: NULL}
        /// 
        /// </returns>
        private IList<PrintInfoFilter> GetPrintInfoFilters(TicketMediaType ticketMediaType, ObjectAttributesCollection attributes, PrintMaskUsage usage, String printerType)
        {
            // Selection narrows in three fallback stages. First it keeps filters whose usage
            // equals the requested usage exactly. If there are none, it keeps filters with any
            // defined usage. If there are still none, it keeps every match.
            TicketDescription obj = new TicketDescription(ticketMediaType, attributes, usage, printerType);

            List<PrintInfoFilter> filters = new List<PrintInfoFilter>();

            foreach (PrintInfoFilter filter in this.Keys)
            {
                if (filter.Match(obj))
                {
                    filters.Add(filter);
                }
            }

            List<PrintInfoFilter> ret = new List<PrintInfoFilter>();


            // An exact usage match wins even over a broader filter with a higher rank. This keeps
            // a usage-specific entry ahead of generic ones.
            foreach (PrintInfoFilter filter in filters)
            {
                if (filter.PrintMaskUsage == usage)
                {
                    ret.Add(filter);
                }
            }


            // This stage can admit PrintCtrlTestCard filters that Match accepted for an
            // OptionalTestCard request, since those have a defined usage that differs from the
            // requested one.
            if (ret.Count == 0)
            {
                foreach (PrintInfoFilter filter in filters)
                {
                    if (filter.PrintMaskUsage != PrintMaskUsage.Undefined)
                    {
                        ret.Add(filter);
                    }
                }
            }


            if (ret.Count == 0)
            {
                // This reuses the matches list itself, so the sort below reorders that list too.
                ret = filters;
            }


            if (ret.Count > 0)
            {
                // List.Sort is not stable, so filters of equal rank come out in no guaranteed
                // order, and Reverse does not change that. After the reverse, the highest rank
                // comes first, and callers take index 0.
                ret.Sort(new Comparison<PrintInfoFilter>(PrintInfoFilter.CompareRank));
                ret.Reverse();
            }



            return ret;
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets a list of all TicketMediaTypes in this dictionary
        /// This methods takes the default media type into consideration.
        /// </summary>
        public IList<TicketMediaType> TicketMediaTypes
        {
            // The default's media type is added first. Later types are added only if not already
            // present, so each appears once.
            get
            {
                List<TicketMediaType> ticketMediaTypes = new List<TicketMediaType>();

                if (defaultPrintInfo != null)
                {
                    // This throws if the default PrintInfo has a null TicketMedia.
                    // DefaultTicketMediaType checks for that case, but this property does not.
                    ticketMediaTypes.Add(defaultPrintInfo.TicketMedia.TicketMediaType);
                }

                foreach (PrintInfoFilter filter in this.Keys)
                {
                    if (!ticketMediaTypes.Contains(filter.TicketMediaType))
                    {
                        ticketMediaTypes.Add(filter.TicketMediaType);
                    }
                }

                return ticketMediaTypes;
            } //get
        }

        /// <summary>
        /// Returns the default TicketMediaType.
        /// </summary>
        public TicketMediaType DefaultTicketMediaType
        {
            get
            {
                if (this.defaultPrintInfo != null && this.defaultPrintInfo.TicketMedia != null)
                {
                    return this.defaultPrintInfo.TicketMedia.TicketMediaType;
                }
                else
                {
                    // With no default, this is the enum's zero value, which may not be a real
                    // media type.
                    return default(TicketMediaType);
                }
            }
        }

        /// <summary>
        /// Returns the default TicketMedia.
        /// </summary>
        public TicketMedia DefaultTicketMedia
        {
            get
            {
                if (this.defaultPrintInfo != null)
                {
                    return this.defaultPrintInfo.TicketMedia;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns all TicketMedias.
        /// </summary>
        public IList<TicketMedia> TicketMedias
        {
            get
            {
                List<TicketMedia> ticketMedias = new List<TicketMedia>();

                // The default's media is added even if it is null. After that, duplicates are
                // found with Contains, which uses TicketMedia's own equality.
                if (defaultPrintInfo != null)
                {
                    ticketMedias.Add(defaultPrintInfo.TicketMedia);
                }

                foreach (PrintInfo pi in this.Values)
                {
                    if (!ticketMedias.Contains(pi.TicketMedia))
                    {
                        ticketMedias.Add(pi.TicketMedia);
                    }
                }
                return ticketMedias;
            }
        }

        #endregion // Properties
    }

    /// <summary>
    /// Defines a filter for PrintInfo.
    /// The filter consists of a <see cref="TicketMediaType"/> and a printer type property.
    /// </summary>
    [Serializable]
    public class PrintInfoFilter
    {
        #region Fields

        private TicketMediaType ticketMediaType;
        private Filter attributeFilter;
        private String printerType;
        /// <summary>
        /// <see cref="TorvoZo.Oss.Common.Ticketing.PrintMaskUsage">PrintMaskUsage</see>
        /// </summary>
        private PrintMaskUsage printMaskUsage = PrintMaskUsage.Undefined;

        #endregion // Fields

        #region Properties

        public PrintMaskUsage PrintMaskUsage
        {
            get { return printMaskUsage; }
        }

        public TicketMediaType TicketMediaType
        {
            get { return ticketMediaType; }
        }

        #endregion // Properties


        #region Constructors

        /// <summary>
        /// An Undefined media type is rejected because Match compares media types for strict
        /// equality. Null or empty printerType and a null attributeFilter mean "any".
        /// </summary>
        public PrintInfoFilter(TicketMediaType ticketMediaType, Filter attributeFilter, PrintMaskUsage printMaskUsage, String printerType)
        {
            if (ticketMediaType == TicketMediaType.Undefined)
            {
                throw new ArgumentOutOfRangeException("ticketMediaType", "must not be <Undefined>");
            }

            this.ticketMediaType = ticketMediaType;
            this.printMaskUsage = printMaskUsage;
            this.attributeFilter = attributeFilter;
            this.printerType = printerType;
        }

        #endregion // Constructors

        #region Methods

        /// <summary>
        /// Check if this filter matches the given TicketDescription obj.
        /// </summary>
        public Boolean Match(TicketDescription obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            //filter
            if (this.ticketMediaType != obj.TicketMediaType)
            {
                return false;
            }

            // An Undefined usage on the filter matches every requested usage. A PrintCtrlTestCard
            // filter also accepts an OptionalTestCard request.
            if (this.printMaskUsage != PrintMaskUsage.Undefined)
            {
                Boolean printCtrlTestcard = false;
                if (this.printMaskUsage == PrintMaskUsage.PrintCtrlTestCard && obj.PrintMaskUsage == PrintMaskUsage.OptionalTestCard)
                {
                    printCtrlTestcard = true;
                }

                if ((this.printMaskUsage != obj.PrintMaskUsage) && !printCtrlTestcard)
                {
                    return false;
                }
            }

            // A filter with a printer type never matches a request that has no printer type. A
            // request with "*" matches any filter printer type. The comparison ignores case using
            // the current culture.
            if (!String.IsNullOrEmpty(this.printerType))
            {
                if (String.IsNullOrEmpty(obj.PrinterType))
                {
                    return false;
                }

                // value '*' must match every printer type in the filter : 
                if (!obj.PrinterType.Equals("*"))
                {
                    if (!obj.PrinterType.Equals(this.printerType, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return false;
                    }
                }
            }

            if (this.attributeFilter != null)
            {
                if (!this.attributeFilter.Matches(obj.Attributes))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rank is the number of categories covered by the filter.
        /// Categories are the ticket media type, the printer type, the print mask usage
        /// and the number of attributes in a filter.
        /// </summary>
        public int Rank
        {
            // Starts at 1 for the media type, which every filter has. So a filter with only a
            // media type has rank 1, and one with a printer type, a usage and a two-part attribute
            // filter has rank 1 + 1 + 1 + 2 = 5.
            get
            {
                int rank = 1;
                if (!String.IsNullOrEmpty(this.printerType))
                {
                    rank++;
                }

                if (this.printMaskUsage != PrintMaskUsage.Undefined)
                {
                    rank++;
                }

                if (this.attributeFilter != null)
                {
                    rank += this.attributeFilter.Parts;
                }

                return rank;
            }
        }

        /// <summary>
        /// Ascending by rank only. There is no priority tie-break here, unlike
        /// PriceFilter.CompareRank. GetPrintInfoFilters reverses the sorted list to put the best
        /// filter first.
        /// </summary>
        public static int CompareRank(PrintInfoFilter filter1, PrintInfoFilter filter2)
        {
            if (filter1 == null)
            {
                throw new ArgumentNullException("filter1");
            }

            if (filter2 == null)
            {
                throw new ArgumentNullException("filter2");
            }

            return filter1.Rank.CompareTo(filter2.Rank);
        }


        #endregion // Methods

        #region Overrides
        /// <summary>
        /// eg PrintInfoFilter {Media=ImageCard, Printer=RIMAGE, Usage=PrintMarker}
        /// </summary>
        public override String ToString()
        {
            // Leaves out the attribute filter, so filters that differ only in attributes print the
            // same.
            StringBuilder sb = new StringBuilder();
            sb.Append("PrintInfoFilter {");
            sb.Append("Media=");
            sb.Append(ticketMediaType);
            sb.Append(", Printer=");
            sb.Append(this.printerType);
            sb.Append(", Usage=");
            sb.Append(this.printMaskUsage);
            sb.Append("}");
            return sb.ToString();
        }

        #endregion Overrides
    }
}
