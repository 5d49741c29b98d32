using System;
using System.Text;

namespace TorvoZo.Oss.Common.Identifications
{
    /// <summary>
    /// Represents eTicket data.
    /// </summary>
    [Serializable]
    public class ETicketData
    {
        /// <summary>
        /// Gets or sets the eTicket delivery type.
        /// </summary>
        public ETicketDeliveryType DeliveryType { get; set; }

        /// <summary>
        /// Gets or sets the result of the eTicket external system.
        /// </summary>
        public ETicketSystemResult ETicketSystemResult { get; set; }

        /// <summary>
        /// Gets or sets the email of the recipient of the eTicket.
        /// </summary>
        public string RecipientEmail { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketData"/> class.
        /// </summary>
        /// <param name="deliveryType">
        /// The eTicket delivery type.
        /// </param>
        public ETicketData(ETicketDeliveryType deliveryType)
        {
            // ETicketSystemResult and RecipientEmail stay null, and both ToString and the copy
            // constructor allow for that.
            DeliveryType = deliveryType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketData"/> class.
        /// </summary>
        /// <param name="deliveryType">
        /// The eTicket delivery type.
        /// </param>
        /// <param name="eTicketSystemResult">
        /// The result of the eTicket external system.
        /// </param>
        /// <param name="recipientEmail">
        /// The email of the recipient of the eTicket.
        /// </param>
        public ETicketData(
            ETicketDeliveryType deliveryType, ETicketSystemResult eTicketSystemResult, string recipientEmail)
        {
            DeliveryType = deliveryType;
            ETicketSystemResult = eTicketSystemResult;
            // The given result object itself is kept, so later changes to it show here. Use the
            // copy constructor to get an independent instance.
            RecipientEmail = recipientEmail;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketData"/> class.
        /// </summary>
        public ETicketData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ETicketData"/> class.
        /// </summary>
        public ETicketData(ETicketData obj)
        {
            if (obj == null) {
                throw new ArgumentNullException(nameof(obj));
            }

            // A string and an enum share nothing mutable, so only the result needs a new object.
            DeliveryType = obj.DeliveryType;
            RecipientEmail = obj.RecipientEmail;
            // A null result stays null instead of reaching the ETicketSystemResult copy
            // constructor, which throws on null.
            if (obj.ETicketSystemResult != null) {
                ETicketSystemResult = new ETicketSystemResult(obj.ETicketSystemResult);
            }
        }

        /// <summary>
        /// This is used for logging only.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var s = new StringBuilder();

            s.Append("ETicketData: {");
            s.Append($"DeliveryType={DeliveryType}, ");
            // Empty or missing parts are left out, so a bare instance prints as "ETicketData:
            // {DeliveryType=Email, }", since Email is the zero value.
            if (string.IsNullOrEmpty(RecipientEmail) == false) {
                s.Append($"RecipientEmail={RecipientEmail}, ");
            }
            if (ETicketSystemResult != null) {
                s.Append("ETicketSystemResult: {");
                s.Append($"Status={ETicketSystemResult.Status}, ");
                if (string.IsNullOrEmpty(ETicketSystemResult.WebLink) == false) {
                    s.Append($"WebLink={ETicketSystemResult.WebLink}, ");
                }
                // Canceled is written only when it has a value, and without a trailing separator.
                if (ETicketSystemResult.Canceled.HasValue) {
                    s.Append($"Canceled={ETicketSystemResult.Canceled.Value}");
                }
                s.Append("}");
            }

            s.Append("}");
            return s.ToString();
        }
    }
}
