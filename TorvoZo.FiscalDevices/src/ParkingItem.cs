using System;
using System.Globalization;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds information about a parking service, e.g. entry time, paid until time.
    /// </summary>
    [Serializable]
    public class ParkingItem : Item
    {
        /// <summary>
        /// Adds parking stay data to a normal item; null strings read as empty through the getters.
        /// </summary>
        private string _entryAreaId;
        private string _entryAreaName;
        private string _entryDeviceId;
        private string _entryDeviceName;
        private DateTime _entryTime;
        private DateTime _paidUntil;
        private string _ticketId;
        private TicketType _ticketType;
        private string _tariffId;
        private string _tariffName;

        /// <summary>
        /// Gets the Entry Area Id.
        /// </summary>
        /// <value>The Entry Area Id.</value>
        public string EntryAreaId
        {
            get {return this._entryAreaId ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the Entry Area Name.
        /// </summary>
        /// <value>The Entry Area Name.</value>
        public string EntryAreaName
        {
            get {return this._entryAreaName ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the Entry Device Id.
        /// </summary>
        /// <value>The Entry Device Id.</value>
        public string EntryDeviceId
        {
            get {return this._entryDeviceId ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the Entry Device Name.
        /// </summary>
        /// <value>The Entry Device Name.</value>
        public string EntryDeviceName
        {
            get {return this._entryDeviceName ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the Date and Time, when the user entered the parking structure.
        /// </summary>
        /// <value>The entry date and time.</value>
        public DateTime EntryTime
        {
            get {return this._entryTime;} 
        }

        /// <summary>
        /// Gets the Date and Time, until the parking fee has been paid.
        /// </summary>
        /// <value>The date and time, when the parking fee has been paid until.</value>
        public DateTime PaidUntil
        {
            get {return this._paidUntil;} 
        }

        /// <summary>
        /// Gets the Ticket Id.
        /// </summary>
        /// <value>The ticket id.</value>
        public string TicketId
        {
            get {return this._ticketId ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the Ticket Type.
        /// </summary>
        /// <value>The ticket type.</value>
        public TicketType TicketType
        {
            get {return this._ticketType;} 
        }

        /// <summary>
        /// Gets the Tariff Id.
        /// </summary>
        /// <value>The Tariff Id.</value>
        public string TariffId
        {
            get {return this._tariffId ?? string.Empty;} 
        }

        /// <summary>
        /// Gets the Tariff Name.
        /// </summary>
        /// <value>The Tariff Name.</value>
        public string TariffName
        {
            get {return this._tariffName ?? string.Empty;} 
        }

        /// <summary>
        /// Item fields go to the base constructor first; the parking fields are stored unchecked,
        /// so PaidUntil may come before EntryTime.
        /// </summary>
        public ParkingItem(
            string id,
            string name,
            string description,
            decimal quantity,
            string quantityUnit,
            decimal unitPrice, 
            decimal totalPrice, 
            string taxId,
            ItemType itemType,
            Discount discount,
            string entryAreaId, string entryAreaName, string entryDeviceId, string entryDeviceName,
            DateTime entryTime, DateTime paidUntil, string ticketId, TicketType ticketType, 
            string tariffId, string tariffName) :
                base(id, name, description, quantity, quantityUnit, unitPrice, totalPrice, taxId, itemType, discount)
        {
            this._entryAreaId = entryAreaId;
            this._entryAreaName = entryAreaName;
            this._entryDeviceId = entryDeviceId;
            this._entryDeviceName = entryDeviceName;
            this._entryTime = entryTime;
            this._paidUntil = paidUntil;
            this._ticketId = ticketId;
            this._ticketType = ticketType;
            this._tariffId = tariffId;
            this._tariffName = tariffName;
        }

        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        protected override string ToExtString()
        {
            // Starts from the base text so item fields come first and parking fields are appended.
            StringBuilder stream = new StringBuilder(base.ToExtString());
            stream.AppendFormat("EntryAreaId='{0}'", this.EntryAreaId);
            stream.AppendLine();
            stream.AppendFormat("EntryAreaName='{0}'", this.EntryAreaName);
            stream.AppendLine();
            stream.AppendFormat("EntryDeviceId='{0}'", this.EntryDeviceId);
            stream.AppendLine();
            stream.AppendFormat("EntryDeviceName='{0}'", this.EntryDeviceName);
            stream.AppendLine();
            // The "s" sortable pattern gives yyyy-MM-ddTHH:mm:ss without zone or fractions, e.g.
            // 2020-03-01T08:15:00.
            stream.AppendFormat("EntryTime='{0}'", this.EntryTime.ToString("s", CultureInfo.InvariantCulture));
            stream.AppendLine();
            stream.AppendFormat("PaidUntil='{0}'", this.PaidUntil.ToString("s", CultureInfo.InvariantCulture));
            stream.AppendLine();
            stream.AppendFormat("TicketId='{0}'", this.TicketId);
            stream.AppendLine();
            stream.AppendFormat("TicketType='{0}'", this.TicketType.ToString());
            stream.AppendLine();
            stream.AppendFormat("TariffId='{0}'", this.TariffId);
            stream.AppendLine();
            stream.AppendFormat("TariffName='{0}'", this.TariffName);
            stream.AppendLine();
            
            return stream.ToString();
        }
    }
}
