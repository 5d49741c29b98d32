/*
 * Turns TicketMediaType values into localized display text from the application resources: the
 * constructor registers value-and-text pairs with the LocalizedEnumConverter base, and Instance
 * hands out one lazily built shared converter.
 */
namespace TorvoZo.ApplicationBase
{
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.ApplicationBase.Properties;

    public class TicketMediaTypeConverter : LocalizedEnumConverter<TicketMediaType>
    {
        /// <summary>
        /// Holds the converter built by the first Instance read; stays null until then.
        /// </summary>
        private static TicketMediaTypeConverter _instance;

        public TicketMediaTypeConverter()
        {
            // Registration runs only when the base reports zero entries; if any entry is already
            // present, the constructor adds nothing.
            if (base.Count == 0)
            {
                // Each call pairs one enum value with the resource string shown for it.
                base.AddEnumItem(TicketMediaType.Undefined, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeUndefined);
                base.AddEnumItem(TicketMediaType.Barcode, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeBarcode);
                // Bon takes its text from the TicketMediaTypeBon resource entry.
                base.AddEnumItem(TicketMediaType.Bon, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeBon);
                base.AddEnumItem(TicketMediaType.Keycard, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeKeycard);
                base.AddEnumItem(TicketMediaType.Keyticket, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeKeyticket);
                base.AddEnumItem(TicketMediaType.Magnet, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeMagnet);
                base.AddEnumItem(TicketMediaType.Swatch, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeSwatch);
                base.AddEnumItem(TicketMediaType.SwatchIdCard, global::TorvoZo.ApplicationBase.Properties.Resources.TicketMediaTypeSwatchIdCard);
            }
        }

        public static TicketMediaTypeConverter Instance
        {
            get
            {
                // The first read constructs and stores the converter; later reads return that
                // stored object without building another.
                if (_instance == null)
                {
                    _instance = new TicketMediaTypeConverter();
                }
                return _instance;
            }
        }
    }
}
