using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Ticketing
{
    /// <summary>
    /// Represents the settings to print an indicator on a ticket.
    /// </summary>
    [Serializable]
    public class PrintItemTextIndicator : PrintItemText
    {
        /// <summary>
        /// Gets or sets the product indicator query id.
        /// </summary>
        public Guid IndicatorTypeId { get; set; }

        /// <summary>
        /// Represents the settings to print an indicator on a ticket.
        /// </summary>
        internal PrintItemTextIndicator()
        {
        }

        /// <summary>
        /// Represents the settings to print an indicator on a ticket.
        /// </summary>
        /// <param name="indicatorTypeId">
        /// The product indicator query id.
        /// </param>
        /// <param name="format">
        /// The text format.
        /// </param>
        /// <param name="condition">
        /// An optional condition, depending on product is on the ticket.
        /// </param>
        /// <param name="additionalProductIds">
        /// The product ids of additional products.
        /// </param>
        public PrintItemTextIndicator(Guid indicatorTypeId, string format, PrintItemCondition? condition, List<Guid> additionalProductIds)
            : base(format, condition, additionalProductIds)
        {
            // The shorter constructors chain here with a null condition and null additional
            // product ids, and the id-only one also passes an empty format. The base class
            // receives these before IndicatorTypeId is set.
            IndicatorTypeId = indicatorTypeId;
        }

        /// <summary>
        /// Represents the settings to print an indicator on a ticket.
        /// </summary>
        /// <param name="indicatorTypeId">
        /// The product indicator query id.
        /// </param>
        /// <param name="format">
        /// The text format.
        /// </param>
        public PrintItemTextIndicator(Guid indicatorTypeId, string format)
            : this(indicatorTypeId, format, null, null)
        {
        }

        /// <summary>
        /// Represents the settings to print an indicator on a ticket.
        /// </summary>
        /// <param name="indicatorTypeId">
        /// The product indicator query id.
        /// </param>
        public PrintItemTextIndicator(Guid indicatorTypeId)
            : this(indicatorTypeId, string.Empty, null, null)
        {
        }
    }
}
