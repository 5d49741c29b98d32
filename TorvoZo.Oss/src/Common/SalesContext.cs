using System;
using System.Text;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Identifies a sales channel by id or by name, plus an optional point of sale by id or name.
    /// Every constructor except the parameterless one sets exactly one channel identifier.
    /// </summary>
    public class SalesContext
    {
        /// <summary>
        /// Gets the Point-Of-Sale Id.
        /// </summary>
        /// <value>The Point-Of-Sale Id.</value>
        public Guid? PointOfSaleId { get; private set; }

        /// <summary>
        /// Gets the Point-Of-Sale name.
        /// </summary>
        /// <value>The Point-Of-Sale name.</value>
        public string PointOfSaleName { get; private set; }

        /// <summary>
        /// Gets the Sales Channel Id.
        /// </summary>
        /// <value>The Sales Channel Id.</value>
        public Guid? SalesChannelId { get; private set; }

        /// <summary>
        /// Gets the Sales Channel name.
        /// </summary>
        /// <value>The Sales Channel name.</value>
        public string SalesChannelName { get; private set; }

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="salesChannelId">The Sales Channel Id.</param>
        public SalesContext(Guid salesChannelId)
        {
            // Guid.Empty is not rejected by any constructor.
            SalesChannelId = salesChannelId;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="salesChannelId">The Sales Channel Id.</param>
        /// <param name="pointOfSaleId">The Point-Of-Sale Id.</param>
        public SalesContext(Guid salesChannelId, Guid pointOfSaleId)
        {
            SalesChannelId = salesChannelId;
            PointOfSaleId = pointOfSaleId;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="salesChannelId">The Sales Channel Id.</param>
        /// <param name="pointOfSaleName">The Point-Of-Sale name.</param>
        public SalesContext(Guid salesChannelId, string pointOfSaleName)
        {
            // Empty names are rejected here too, still as ArgumentNullException.
            if (String.IsNullOrEmpty(pointOfSaleName))
            {
                throw new ArgumentNullException("pointOfSaleName", "Point-Of-Sale name must be defined.");
            }
            SalesChannelId = salesChannelId;
            PointOfSaleName = pointOfSaleName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="salesChannelName">The Sales Channel name.</param>
        public SalesContext(string salesChannelName)
        {
            // The name is checked before any property is assigned.
            if (String.IsNullOrEmpty(salesChannelName))
            {
                throw new ArgumentNullException("salesChannelName", "Sales Channel name must be defined.");
            }
            SalesChannelName = salesChannelName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="salesChannelName">The Sales Channel name.</param>
        /// <param name="pointOfSaleId">The Point-Of-Sale Id.</param>
        public SalesContext(string salesChannelName, Guid pointOfSaleId)
        {
            if (String.IsNullOrEmpty(salesChannelName))
            {
                throw new ArgumentNullException("salesChannelName", "Sales Channel name must be defined.");
            }
            SalesChannelName = salesChannelName;
            PointOfSaleId = pointOfSaleId;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="salesChannelName">The Sales Channel name.</param>
        /// <param name="pointOfSaleName">The Point-Of-Sale name.</param>
        public SalesContext(string salesChannelName, string pointOfSaleName)
        {
            // Both names are checked before either is stored, so a failure leaves nothing half
            // set.
            if (String.IsNullOrEmpty(salesChannelName))
            {
                throw new ArgumentNullException("salesChannelName", "Sales Channel name must be defined.");
            }
            if (String.IsNullOrEmpty(pointOfSaleName))
            {
                throw new ArgumentNullException("pointOfSaleName", "Point-Of-Sale name must be defined.");
            }
            SalesChannelName = salesChannelName;
            PointOfSaleName = pointOfSaleName;
        }

        /// <summary>
        /// Obsolete constructor
        /// </summary>
        /// <remarks>Left non-private for serialization, will become private later on</remarks>
        public SalesContext()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Unset fields are skipped; the order is channel name, channel id, point-of-sale name,
            // point-of-sale id.
            StringBuilder builder = new StringBuilder();
            builder.Append('{');
            if (!String.IsNullOrEmpty(SalesChannelName))
            {
                builder.Append($"SalesChannelName='{SalesChannelName}' ");
            }
            if (SalesChannelId.HasValue)
            {
                builder.Append($"SalesChannelId='{SalesChannelId.Value}' ");
            }
            if (!String.IsNullOrEmpty(PointOfSaleName))
            {
                builder.Append($"PointOfSaleName='{PointOfSaleName}' ");
            }
            if (PointOfSaleId.HasValue)
            {
                builder.Append($"PointOfSaleId='{PointOfSaleId.Value}' ");
            }
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// The id comes before the name here, unlike ToString. A channel "Web" with point of sale
        /// "Desk" gives SalesContext={SalesChannelName='Web' PointOfSaleName='Desk'}.
        /// </summary>
        public string ToExtendedString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SalesContext={");
            if (SalesChannelId.HasValue)
            {
                builder.Append("SalesChannelId='");
                builder.Append(this.SalesChannelId.Value);
                builder.Append("' ");
            }
            if (!String.IsNullOrEmpty(SalesChannelName))
            {
                builder.Append("SalesChannelName='");
                builder.Append(this.SalesChannelName);
                builder.Append("' ");
            }
            if (this.PointOfSaleId.HasValue)
            {
                builder.Append("PointOfSaleId='");
                builder.Append(this.PointOfSaleId.Value);
                builder.Append("' ");
            }
            if (!String.IsNullOrEmpty(this.PointOfSaleName))
            {
                builder.Append("PointOfSaleName='");
                builder.Append(this.PointOfSaleName);
                // The last field has no trailing space, but earlier fields do, so a context
                // without a point-of-sale name ends with "' }".
                builder.Append("'");
            }
            builder.Append("}");
            return builder.ToString();
        }
        #endregion
    }
}
