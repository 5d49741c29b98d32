using System;
using System.Globalization;
using GBasic;

namespace GHandShake
{
    /// <summary>
    /// The handshake library's globals: the HS2 enums, the check of a server being alive and
    /// the coding and UTID of a keycard serial number. A program's own GGlobal may derive from it.
    /// </summary>
    public class GGlobal
    {
        private static readonly GBGlobal _gbGlobal = new GBGlobal();

        public static GGBasic GB
        {
            get { return _gbGlobal.GB; }
        }

        protected GGlobal()
        {
        }

        /// <summary>
        /// The kinds of inquiry of an HS2 request.
        /// </summary>
        public enum EACHS2InquiryType
        {
            eachs2itCurrentInquiryPermissions = 1,
            eachs2itCurrentInquiryPermissionsMultiDC = 2,
            eachs2itInquiryTransactions = 3,
            eachs2itInquiryCounter = 4,
        }

        /// <summary>
        /// What an inquiry asks for (flags).
        /// </summary>
        [Flags]
        public enum EACHS2InquiryOption
        {
            eachs2ioNone = 0,
            eachs2ioGetPermissions = 1,
            eachs2ioSuppressTSProperties = 2,
            eachs2ioSuppressPermissionDetails = 4,
            eachs2ioGetTransactions = 8,
            eachs2ioLimitToLastMonth = 16,
            eachs2ioJustAmountOfUsedTicket = 32,
            eachs2ioWithErroneous = 64,
            eachs2ioGetCounter = 128,
            eachs2ioWithUserCounter = 256,
        }

        /// <summary>
        /// Which permissions a permission inquiry returns.
        /// </summary>
        public enum EACHS2InquiryPermissionStatus
        {
            eacps2ipsNoRestriction = 0,
            eacps2ipsValid = 1,
            eacps2ipsBlocked = 2,
        }

        /// <summary>
        /// The coding (chip family) of a data carrier; NoCoding stands for all codings.
        /// </summary>
        public enum EACHS2Coding
        {
            eachs2cNoCoding = 0,
            eachs2cMifare = 1,
            eachs2cMifareDesfire = 2,
            eachs2cLegic = 3,
            eachs2cHitag = 4,
            eachs2cICode = 5,
        }

        /// <summary>
        /// How a request reaches the server.
        /// </summary>
        public enum EACHS2TransmitType
        {
            eachs2tttCommTcpIp = 0,
        }

        /// <summary>
        /// Initialises the installation's basics (folders) the library's errors are kept with.
        /// </summary>
        public static bool InitGlobal()
        {
            return GB.InitFromWebService();
        }

        /// <summary>
        /// Asks the server at host:port whether it is alive.
        /// </summary>
        public static GResponseView IsAlive(string host, int port)
        {
            GConfig config = new GConfig();
            config.HS2ServerName.Value = host;
            config.HS2ServerPort = port;
            GRequest request = new GRequest(config.HS2IssuerID, config.HS2ReceiverID);
            request.AddIsAlive();
            return request.Send(config);
        }

        /// <summary>
        /// The coding of a chip type (GDevice's chip numbers are the HS2 codings).
        /// </summary>
        public static EACHS2Coding MakeCoding(GDevice.GDeclaration.EChipType chipType)
        {
            return Enum.IsDefined(typeof(EACHS2Coding), (int)chipType) ? (EACHS2Coding)(int)chipType : EACHS2Coding.eachs2cNoCoding;
        }

        /// <summary>
        /// The coding of a serial number in check-digit form ("chip-serial-check", see
        /// GGDevice.MakeSerialNumberWithCheckDigit).
        /// </summary>
        public static EACHS2Coding MakeCoding(string serialNumberWithCheckDigit)
        {
            string[] parts = (serialNumberWithCheckDigit ?? string.Empty).Trim().Split('-');
            int chip;
            if (parts.Length != 3 || !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out chip))
                return EACHS2Coding.eachs2cNoCoding;
            return MakeCoding((GDevice.GDeclaration.EChipType)chip);
        }

        /// <summary>
        /// The UTID of a serial number in check-digit form: the serial number alone.
        /// </summary>
        public static string MakeUTID(string serialNumberWithCheckDigit)
        {
            string[] parts = (serialNumberWithCheckDigit ?? string.Empty).Trim().Split('-');
            return parts.Length == 3 ? parts[1] : (serialNumberWithCheckDigit ?? string.Empty).Trim();
        }
    }
}
