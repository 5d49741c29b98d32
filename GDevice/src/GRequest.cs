using System;
using System.Drawing;
using GBasic;
using GBasicCS;
using static GDevice.GDeclaration;

namespace GDevice
{
    /// <summary>
    /// A field of a print layout: what it holds (Info), where (mm from the top-left corner of the
    /// card), its direction (degrees), size and style (1 inverse, 2 bold, 4 underlined, 8 italic;
    /// for a barcode, bit 1 prints the text under it).
    /// </summary>
    public class GRField
    {
        public EFieldType FieldType;
        public string Info = string.Empty;
        public PointF Location;
        public EFieldWritingDirection WritingDirection;
        public int TextRotation;
        public float XDim;
        public float YDim;
        public string Font = string.Empty;
        public float FontHeight;
        public float FontWidth;
        public int Style;
        public int TextColor;
        public int BackColor = ColorTranslator.ToOle(Color.White);
        public short AutoIncr;

        public GRField Clone()
        {
            return (GRField)MemberwiseClone();
        }

        /// <summary>
        /// The font of a text field as PrintContext draws it.
        /// </summary>
        public PrintTextParam MakePrintTextParam()
        {
            PrintTextParam ptp = new PrintTextParam();
            if (!string.IsNullOrEmpty(Font))
                ptp.FontName = Font;
            ptp.FontHeight = FontHeight;
            ptp.FontWidth = FontWidth;
            ptp.Bold = Style == 2;
            ptp.Rotation = TextRotation;
            return ptp;
        }
    }

    /// <summary>
    /// A permission (ticket) of a request, as encoded on a keycard: the serial number the coder
    /// gave it is set by the encoder.
    /// </summary>
    public class GRTicketCode
    {
        public string CompanyCode = string.Empty;
        public string TicketCode = string.Empty;
        public DateTime StartValidity;
        public DateTime EndValidity;
        public string PermissionSerialNumber = string.Empty;
    }

    /// <summary>
    /// A print or encode request the program hands to a printer driver: the copies asked and
    /// printed, the card source, the layout fields, the permissions (RTicketsCodes, from 1), the
    /// keycard read (serial number, person, stored value) and the state the driver reports.
    /// </summary>
    public class GRequest
    {
        public ERequestStatus Status;
        public string StatusText = string.Empty;
        public short Quantity = 1;
        public short NumberOfPrinted;
        public short NumberOfRecycledKeycard;
        public bool IsSpecimen;
        public EPaperSource PaperSource;
        public ERTRequestMoneticType MoneticFunction;
        public double MoneticAmount;
        public string Background = string.Empty;
        public string PersoClient = string.Empty;
        public GBString SerialNumber = new GBString();
        public GGenericCollection<GRField> Fields = new GGenericCollection<GRField>();
        public GGenericCollection<GRTicketCode> RTicketsCodes = new GGenericCollection<GRTicketCode>();
        public GGenericCollection<GRTicketCode> ReadPermissions = new GGenericCollection<GRTicketCode>();

        private int _fieldIndex;

        /// <summary>
        /// Publishes the state of the request (the device trace; the program reads the request).
        /// </summary>
        public bool UpdateInProcess()
        {
            GTrace.GetTrace(TraceSourceEnum.DEVICE, true).Print(TraceLevel.Verbose, "Request {0} {1}/{2} {3}", Status, NumberOfPrinted, Quantity, StatusText);
            return true;
        }

        /// <summary>
        /// Forgets what an earlier read of a keycard gave.
        /// </summary>
        public void ClearSerialAndData()
        {
            SerialNumber.Value = string.Empty;
            PersoClient = string.Empty;
            MoneticAmount = 0;
            ReadPermissions.Clear();
        }

        /// <summary>
        /// A copy of the first layout field; false when there is none.
        /// </summary>
        public bool FindFirstField(ref GRField field)
        {
            _fieldIndex = 0;
            return FindNextField(ref field);
        }

        public bool FindNextField(ref GRField field)
        {
            if (_fieldIndex >= Fields.Count)
                return false;
            _fieldIndex++;
            field = Fields[_fieldIndex].Clone();
            return true;
        }
    }

    /// <summary>
    /// The state of a device and its text, as the drivers give it back.
    /// </summary>
    public class DevStatusAndInfo
    {
        public ERequestStatus Code;
        public string Info = string.Empty;

        public DevStatusAndInfo(ERequestStatus code)
        {
            Code = code;
        }

        public DevStatusAndInfo(ERequestStatus code, string info)
        {
            Code = code;
            Info = info ?? string.Empty;
        }

        /// <summary>
        /// A device error: a timeout or a line fault is a communication failure, any other a
        /// keycard failure.
        /// </summary>
        public DevStatusAndInfo(Exception ex)
        {
            if (ex is TimeoutException)
                Code = ERequestStatus.Comm_TimeOut_KDWIWF;
            else if (ex is System.IO.IOException)
                Code = ERequestStatus.CommunicationFail;
            else
                Code = ERequestStatus.DataCarrierFail;
            Info = ex.Message;
        }

        /// <summary>
        /// Puts the state of a device error in the request and publishes it.
        /// </summary>
        public static void UpdateRequestWithException(GRequest request, Exception ex)
        {
            DevStatusAndInfo status = new DevStatusAndInfo(ex);
            request.Status = status.Code;
            request.StatusText = status.Info;
            request.UpdateInProcess();
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Info) ? Code.ToString() : Code + ": " + Info;
        }
    }
}
