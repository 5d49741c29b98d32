using System;
using System.Drawing;
using GBasic;
using GDevice;
using static GDevice.GDeclaration;
using GKDLibCS;

namespace GSDControl
{
    public enum CreateBarcodePermissionsStatusEnum
    {
        Ok,
        NoBarcode,
        WrongSerialNumber,
    }

    /// <summary>
    /// The access control barcode of a card: the field to print and its text.
    /// </summary>
    public class CreateBarcodePermissionsResult
    {
        public CreateBarcodePermissionsStatusEnum Status;
        public GRField BarcodePrintData;
        public string HumanReadableInformation = string.Empty;
    }

    /// <summary>
    /// The chip families the key detectors are told to read.
    /// </summary>
    public class GSupportedChipType
    {
        public static readonly GSupportedChipType Proxy = new GSupportedChipType(ChipType.Mifare, ChipType.MifareDesfire, ChipType.Legic, ChipType.HitagProxy, ChipType.ICode);

        private readonly ChipType[] _chips;

        private GSupportedChipType(params ChipType[] chips)
        {
            _chips = chips;
        }

        /// <summary>
        /// Every chip of the family, whatever company uses it.
        /// </summary>
        public ChipType[] GetAllForAllCompanies()
        {
            return (ChipType[])_chips.Clone();
        }
    }

    /// <summary>
    /// The access control of the company (set by GGSDControl.Init): its number on keycards and the
    /// barcode it puts on cards without a chip.
    /// </summary>
    public class GAccessControl
    {
        public static GAccessControl CurrentAccessControl;

        /// <summary>
        /// The kinds of access control (Ini\GSDControl.ini [Param] Type).
        /// </summary>
        public enum AccessControlTypeEnum
        {
            Type370KSi,
            TypeOcc,
        }

        public static AccessControlTypeEnum CurrentAccessControlType;

        public int CompanyNumber { get; private set; }
        private readonly int _barcodeX;
        private readonly int _barcodeY;
        private readonly int _barcodeHeight;

        public GAccessControl(int companyNumber, int barcodeX, int barcodeY, int barcodeHeight)
        {
            CompanyNumber = companyNumber;
            _barcodeX = barcodeX;
            _barcodeY = barcodeY;
            _barcodeHeight = barcodeHeight;
        }

        /// <summary>
        /// Keycards are read for the levels of the own company, checked against its authorization.
        /// </summary>
        public static ReadFlags GetBllReadFlags()
        {
            return ReadFlags.OwnCompanyOnly | ReadFlags.CheckAuthorization;
        }

        /// <summary>
        /// The barcode of the request's first permission: the company number (3 digits) and the
        /// permission's serial number, which must be digits; none when the request has no
        /// permission.
        /// </summary>
        public CreateBarcodePermissionsResult CreateBarcodePermissions(GRequest request)
        {
            CreateBarcodePermissionsResult result = new CreateBarcodePermissionsResult();
            if (request.RTicketsCodes.Count == 0)
            {
                result.Status = CreateBarcodePermissionsStatusEnum.NoBarcode;
                return result;
            }
            string serial = request.RTicketsCodes[1].PermissionSerialNumber ?? string.Empty;
            if (serial.Length == 0 || !IsDigits(serial))
            {
                result.Status = CreateBarcodePermissionsStatusEnum.WrongSerialNumber;
                return result;
            }
            string data = CompanyNumber.ToString("000") + serial;
            result.Status = CreateBarcodePermissionsStatusEnum.Ok;
            result.HumanReadableInformation = GGBasic.FormatSerialNumberWithLuhnKey(data, true);
            result.BarcodePrintData = new GRField
            {
                FieldType = EFieldType.EFT_AccessControlBarCode,
                Info = data,
                Location = new PointF(_barcodeX, _barcodeY),
                YDim = _barcodeHeight,
            };
            return result;
        }

        /// <summary>
        /// The permissions the access control database holds for the keycard (370 ones; another
        /// access control's are OCC permissions); null when the database cannot be read.
        /// </summary>
        public PermissionResponseView GetKeycardPermissions(string companyCode, RFDataCarrier dc)
        {
            GMDBResultSet rs;
            try
            {
                rs = new GSDGlobal().GGSD370.Query("SELECT * FROM KCPermission WHERE KCNr = @p0 AND ChipId = @p1 ORDER BY StartValidityDate, UPId",
                    (long)dc.Descriptor.SerialNumber, dc.Descriptor.ChipId);
            }
            catch (Exception)
            {
                return null;
            }
            if (rs == null)
                return null;
            PermissionResponseView response = new PermissionResponseView();
            while (!rs.EOF)
            {
                PermissionView p;
                if (CurrentAccessControlType == AccessControlTypeEnum.Type370KSi)
                {
                    GPermissionSkiKC p370 = new GPermissionSkiKC();
                    p370.ACSkiCustomerType_SDInternalRef = Convert.ToInt32(rs.get_rdoColumns("CustomerType_SDRef").Value);
                    p370.ACSkiValidity_SDInternalRef = Convert.ToInt32(rs.get_rdoColumns("Validity_SDRef").Value);
                    p = p370;
                }
                else
                    p = new GPermissionOcc();
                p.Id = GBString.ConvertFromSQL(rs.get_rdoColumns("UPId").Value);
                p.AccessControlPermId = p.Id;
                p.Label = GBString.ConvertFromSQL(rs.get_rdoColumns("Label").Value);
                p.TicketCode = GBString.ConvertFromSQL(rs.get_rdoColumns("TicketCode").Value);
                p.IssuerG7CompanyCode = GBString.ConvertFromSQL(rs.get_rdoColumns("IssuerCompanyCode").Value);
                p.IssuerControlId = Convert.ToInt32(rs.get_rdoColumns("IssuerControlId").Value);
                p.DomainNumber = Convert.ToInt32(rs.get_rdoColumns("DomainNumber").Value);
                p.StatusCode = (PermissionView.StatusCodeEnum)Convert.ToInt32(rs.get_rdoColumns("Status").Value);
                p.IsDeposit = Convert.ToInt32(rs.get_rdoColumns("Deposit").Value) != 0;
                p.StartValididityDate = GBDate.ConvertDateFromSQL(rs.get_rdoColumns("StartValidityDate").Value);
                p.IsKnownStartValididityDate = p.StartValididityDate.Year > 1900;
                p.EndValidityDate = GBDate.ConvertDateFromSQL(rs.get_rdoColumns("EndValidityDate").Value);
                response.Permissions.Add(p);
                rs.MoveNext();
            }
            rs.Close();
            return response;
        }

        public bool ConnectDB()
        {
            return new GSDGlobal().GGSD370.ConnectSD370();
        }

        public void DisconnectDB()
        {
            new GSDGlobal().GGSD370.DisconnectSD370();
        }

        private static bool IsDigits(string s)
        {
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                    return false;
            }
            return true;
        }
    }
}
