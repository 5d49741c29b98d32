#region usings

using System;
using System.Text;
using System.Collections.Generic;
using TorvoZo.Oss.DataCarriers;

#endregion


namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// This class handles parameters during sending readcard commands
	/// </summary>
	[Serializable]
	public class DataCarrierReadParams
		: ProductionParamsBase
	{
        #region private Members
        
        /// <summary>
        /// Defaults to false, so the carrier stays in the shaft unless ejection is requested.
        /// </summary>
        private bool _eject;

        private DataCarrierReadOption _readOption;

        private SecureReadOptions _secureReadFlags;

        private bool _createOnly;
        
        private DataCarrierTechnology _technology = DataCarrierTechnology.TorvoZo;

        private bool _iso14443AUidStandard = true;

        /// <summary>
        /// Never null, because the array constructor and the setter both reject null and the
        /// default holds DefaultPos. An empty array is allowed and then matches no position.
        /// </summary>
        private DataCarrierReadWritePosition[] _readPositions = new DataCarrierReadWritePosition[] 
        { DataCarrierReadWritePosition.DefaultPos };

        private bool _checkRfidTicketManufacturers = false;

        /// <summary>
        /// Never null, because the setter rejects null. It is only listed in ToString while
        /// CheckAllowedRfidTicketManufacturers is set.
        /// </summary>
        private List<RfidTicketManufacturer> _allowedRfidTicketManufacturers
            = new List<RfidTicketManufacturer>();

        /// <summary>
        /// Starts inside the 1 to 7 range that RetriesOnError enforces.
        /// </summary>
        private int _readRetryCount = 3;

        #endregion

        #region ctors

        public DataCarrierReadParams()
		{
		}

        public DataCarrierReadParams(DataCarrierReadWritePosition readPosition)
        {
            // Wraps the single position in a one-element array, so ReadPositions always holds an
            // array.
            _readPositions = new DataCarrierReadWritePosition[] { readPosition };
        }

        public DataCarrierReadParams(DataCarrierReadWritePosition[] readPositions)
        {
            if (readPositions == null)
                throw new ArgumentNullException("readPositions");
            // The array is stored as given, not copied, so later changes made by the caller show
            // through ReadPositions.
            _readPositions = readPositions;
        }
        #endregion

        #region public Properties

        /// <summary>
        /// determines if the data carrier should be ejected from the shaft after reading
        /// </summary>
        public bool Eject
		{
			get { return _eject; }    
			set {  _eject = value; }
		}

        /// <summary>
        /// determines the technology of the card (will be ignored on some devices!)
        /// </summary>
        public DataCarrierTechnology Technology
        {
            get { return _technology; }
            set { _technology = value; }
        }

        /// <summary>
        /// RFID special read parameter containing options on how to read the card
        /// </summary>
        public DataCarrierReadOption ReadOption
		{
			get { return _readOption; }    
			set { _readOption = value; }
		}

        /// <summary>
        /// RFID special read parameter containing options on how a card should be 
        /// secured during card handling
        /// </summary>
        public SecureReadOptions SecureReadOptions
		{
			get { return _secureReadFlags; }    
			set { _secureReadFlags = value; }
		}


        /// <summary>
        /// RFID special read parameter containing a flag if this card is a virgin card
        /// and should be initialized
        /// </summary>
        public bool CreateOnly
		{
			get { return _createOnly; }    
			set { _createOnly = value; }
		}

        /// <summary>
        /// RFID special read parameter containing a flag if a card for option UID 
        /// has reversed byte ordering
        /// respectively Mifare, TopUp and Desfire cards have byte position referenced as ISO standard
        /// </summary>
        public bool Iso14443AUidStandard
        {
            get { return _iso14443AUidStandard; }
            set { _iso14443AUidStandard = value; }
        }

        /// <summary>
        /// RFID special read parameter containing a flag if a card for option UID 
        /// has reversed byte ordering
        /// </summary>
        [Obsolete("use property 'Iso14443AUidStandard' instead!")]
        public bool Iso14443AUidReversed
        {
            // Shares the field with Iso14443AUidStandard and passes the value through unchanged,
            // so both properties always read the same.
            get { return _iso14443AUidStandard; }
            set { _iso14443AUidStandard = value; }
        }

        /// <summary>
        /// determines the position the card should be read
        /// </summary>
        public DataCarrierReadWritePosition[] ReadPositions
        {
            get
            {
                return _readPositions;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _readPositions = value;
            }
        }

        public bool ContainsReadPosition(DataCarrierReadWritePosition positionRequested)
        {
            bool contains = false;

            // Linear search by equality; an empty array always returns false.
            foreach (DataCarrierReadWritePosition position in _readPositions)
            {
                if (position == positionRequested)
                {
                    contains = true;
                    break;
                }
            }
            return contains;
        }

        public List<RfidTicketManufacturer> AllowedRfidTicketManufacturers
        {
            get
            {
                return _allowedRfidTicketManufacturers;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _allowedRfidTicketManufacturers = value;
            }
        }

        public bool CheckAllowedRfidTicketManufacturers
        { 
            get { return _checkRfidTicketManufacturers; }
            set { _checkRfidTicketManufacturers = value; }
        }

        [Obsolete("use property 'CheckAllowedRfidTicketManufacturers' instead!")]
        public bool CheckAllowedRfidTicketManufactures
        {
            // Obsolete alias that shares the field with CheckAllowedRfidTicketManufacturers.
            get { return _checkRfidTicketManufacturers; }
            set { _checkRfidTicketManufacturers = value; }
        }

        /// <summary>
        /// determines the number of SCK2 retries if an error occurs (timeout or error 
        /// stating transient connection problem on card)
        /// </summary>
        public int RetriesOnError
        {
            get { return _readRetryCount; }
            set 
            {
                // Clamps instead of throwing: 0 or a negative value becomes 1, 10 becomes 7, and 4
                // stays 4.
                if (value < 1)
                    _readRetryCount = 1;
                else if (value > 7)
                    _readRetryCount = 7;
                else
                    _readRetryCount = value; 
            }
        }

        #endregion

        #region public Methods

        /// <summary>
        /// One-line form for logging. Each read position is followed by a comma and a space,
        /// including the last one.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DataCarrierReadParams {");

            sb.Append("ReadPositions=(");
            if (_readPositions != null)
            {
                foreach (DataCarrierReadWritePosition position in _readPositions)
                {
                    sb.Append(position.ToString());
                    sb.Append(", ");
                }
            }
            sb.Append("), ");

            sb.Append("RfidTechnology=(");
            sb.Append(_technology.ToString());
            sb.Append("), ");

            sb.Append("RfidReadOption=");
            sb.Append(_readOption.ToString());
            sb.Append(", ");

            sb.Append("RfidSecureOptions=(");
            sb.Append(_secureReadFlags.ToString());
            sb.Append("), ");

            sb.Append("RfidCheckAllowedManufacturers=");
            sb.Append(_checkRfidTicketManufacturers.ToString());
            sb.Append(", ");
            // The manufacturer list is logged only while the check is switched on, with each entry
            // written as "Name (Code), ".
            if (_checkRfidTicketManufacturers)
            {
                sb.Append("RfidAllowedManufacturerList=(");
                foreach (RfidTicketManufacturer tm in _allowedRfidTicketManufacturers)
                {
                    sb.Append(tm.Name);
                    sb.Append(" (");
                    sb.Append(tm.Code.ToString());
                    sb.Append("), ");
                }
                sb.Append("), ");
            }
            
            sb.Append("CreateOnly=");
            sb.Append(_createOnly.ToString());
            sb.Append(", ");

            sb.Append("Iso14443AUidStandard=");
            sb.Append(_iso14443AUidStandard.ToString());
            sb.Append(", ");

            sb.Append("RetriesOnError=");
            sb.Append(_readRetryCount.ToString());
            sb.Append(", ");

            sb.Append("Eject=");
            sb.Append(_eject.ToString());

            sb.Append("} ");

            return sb.ToString();
        }

        #endregion             
    }
}
