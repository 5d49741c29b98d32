using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Contacts;
using MapSdDate = TorvoZo.Oss.Common.Date;

namespace TorvoZo.Oss.ContactServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class TooManyRowsFoundException : SearchException
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TooManyRowsFoundException))]
    public class SearchException : BusinessException
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CancelSubscriptionException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SearchException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotFoundException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValidationException))]
    public class BusinessException
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorMessage { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public class PagedResult
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool HasMore { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int BlockSize { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlockSizeSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int FirstRow { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirstRowSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public class ETicketSystemResult
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ETicketStatus Status { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WebLink { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool Canceled { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CanceledSpecified { get; set; }

        public ETicketSystemResult()
        {
        }

        internal ETicketSystemResult(Common.Identifications.ETicketSystemResult result)
        {
            Status = (ETicketStatus)Enum.Parse(typeof(ETicketStatus), result.Status.ToString(), true);
            if (!string.IsNullOrEmpty(result.WebLink))
            {
                WebLink = result.WebLink;
            }

            if (result.Canceled != null)
            {
                Canceled = result.Canceled.Value;
                CanceledSpecified = true;
            }
        }

        internal Common.Identifications.ETicketSystemResult Convert()
        {
            var sdResult = new Common.Identifications.ETicketSystemResult((Common.Identifications.ETicketStatus)Enum.Parse(typeof(Common.Identifications.ETicketStatus), Status.ToString(), true));
            if (!string.IsNullOrEmpty(WebLink))
            {
                sdResult.WebLink = WebLink;
            }

            if (CanceledSpecified)
            {
                sdResult.Canceled = Canceled;
            }

            return sdResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/eticketdata")]
    public class ETicketData
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RecipientEmail { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DeliveryType DeliveryType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ETicketSystemResult ETicketSystemResult { get; set; }

        public ETicketData()
        {
        }

        internal ETicketData(Common.Identifications.ETicketData data)
        {
            DeliveryType = (DeliveryType)Enum.Parse(typeof(DeliveryType), data.DeliveryType.ToString(), true);
            if (data.ETicketSystemResult != null)
            {
                ETicketSystemResult = new ETicketSystemResult(data.ETicketSystemResult);
            }

            if (!string.IsNullOrEmpty(data.RecipientEmail))
            {
                RecipientEmail = data.RecipientEmail;
            }
        }

        internal Common.Identifications.ETicketData Convert()
        {
            var sdData = new Common.Identifications.ETicketData((Common.Identifications.ETicketDeliveryType)Enum.Parse(typeof(Common.Identifications.ETicketDeliveryType), DeliveryType.ToString(), true));
            if (!string.IsNullOrEmpty(RecipientEmail))
            {
                sdData.RecipientEmail = RecipientEmail;
            }

            if (ETicketSystemResult != null)
            {
                sdData.ETicketSystemResult = ETicketSystemResult.Convert();
            }

            return sdData;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HashedCreditCard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicensePlateIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ETicketAbleIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    public abstract class Identification
    {
        internal abstract Common.Identifications.Identification Convert();

        internal static Identification Convert(Common.Identifications.Identification sdIdentification)
        {
            if (sdIdentification == null)
            {
                throw new ArgumentNullException(nameof(sdIdentification));
            }

            if (sdIdentification is Common.Identifications.GenericIdentification)
            {
                return new GenericIdentification((Common.Identifications.GenericIdentification)sdIdentification);
            }

            if (sdIdentification is Common.Identifications.BarcodeTicketIdentification)
            {
                return new BarcodeIdentification((Common.Identifications.BarcodeTicketIdentification)sdIdentification);
            }

            if (sdIdentification is Common.Identifications.MagnetTicketIdentification)
            {
                return new GenericIdentification((Common.Identifications.MagnetTicketIdentification)sdIdentification);
            }

            if (sdIdentification is Common.Identifications.DataCarrierDescriptor)
            {
                return new DataCarrierDescriptor((Common.Identifications.DataCarrierDescriptor)sdIdentification);
            }

            if (sdIdentification is Common.Identifications.RfidTicketIdentification)
            {
                return new GenericIdentification((Common.Identifications.RfidTicketIdentification)sdIdentification);
            }

            if (sdIdentification is Common.Identifications.LicensePlateIdentification)
            {
                return new LicensePlateIdentification((Common.Identifications.LicensePlateIdentification)sdIdentification);
            }

            if (sdIdentification is Common.Identifications.CreditCardIdentification)
            {
                return new HashedCreditCard((Common.Identifications.CreditCardIdentification)sdIdentification);
            }

            throw new NotSupportedException(sdIdentification.ToString());
        }

        internal static List<Common.Identifications.Identification> Convert(IList<Identification> identificationList)
        {
            var sdIdentification = new List<Common.Identifications.Identification>();
            if (identificationList != null && identificationList.Count > 0)
            {
                foreach (var id in identificationList)
                {
                    try
                    {
                        sdIdentification.Add(id.Convert());
                    }
                    catch (Exception e)
                    {
                        Trace.WriteException("Exception converting identification: " + id, e, "SSM", "OSS");
                    }
                }
            }

            return sdIdentification;
        }

        internal static List<Identification> Convert(IList<Common.Identifications.Identification> identifications)
        {
            List<Identification> result = null;
            if (identifications != null && identifications.Count > 0)
            {
                result = new List<Identification>();
                foreach (var sdId in identifications)
                {
                    result.Add(Convert(sdId));
                }
            }

            return result;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class HashedCreditCard : Identification
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HashedNo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MaskedNo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CardType { get; set; }

        public HashedCreditCard()
        {
        }

        internal HashedCreditCard(Common.Identifications.CreditCardIdentification sdHashedCreditCardIdentification)
        {
            HashedNo = sdHashedCreditCardIdentification.HashedNumber;

            if (!string.IsNullOrEmpty(sdHashedCreditCardIdentification.CardType))
            {
                CardType = sdHashedCreditCardIdentification.CardType;
            }

            if (!string.IsNullOrEmpty(sdHashedCreditCardIdentification.MaskedNumber))
            {
                MaskedNo = sdHashedCreditCardIdentification.MaskedNumber;
            }
        }

        internal override Common.Identifications.Identification Convert()
        {
            return Common.Identifications.IdentificationHelper.CreateCreditCardIdentification(HashedNo, MaskedNo, CardType);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class LicensePlateIdentification : Identification
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LicenseNo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CountryCodeEnum Country { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Province { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string LicenseType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Vehicle { get; set; }

        public LicensePlateIdentification()
        {
        }

        internal LicensePlateIdentification(Common.Identifications.LicensePlateIdentification lpIdentification)
        {
            LicenseNo = lpIdentification.LicenseNumber;
            Country = (CountryCodeEnum)Enum.Parse(typeof(CountryCodeEnum), lpIdentification.Country.ToString(), true);
            Province = lpIdentification.Province;
            LicenseType = lpIdentification.LicenseType;
            Vehicle = lpIdentification.Vehicle;
        }

        internal override Common.Identifications.Identification Convert()
        {
            return Common.Identifications.IdentificationHelper.CreateLicensePlateIdentification(
                LicenseNo,
                LicenseType,
                (CountryCode)Enum.Parse(typeof(CountryCode), Country.ToString(), true),
                Province,
                Vehicle);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    public abstract class ETicketAbleIdentification : Identification
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ETicketData ETicketData { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class BarcodeIdentification : ETicketAbleIdentification
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identificator { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BarcodeSymbologyEnum Symbology { get; set; }

        public BarcodeIdentification()
        {
        }

        internal BarcodeIdentification(Common.Identifications.BarcodeTicketIdentification sdBarcodeIdentification)
        {
            Identificator = sdBarcodeIdentification.TicketId;
            Symbology = BarcodeSymbologyHelper.Convert(sdBarcodeIdentification.Symbology);
            if (sdBarcodeIdentification.ETicketData != null)
            {
                ETicketData = new ETicketData(sdBarcodeIdentification.ETicketData);
            }
        }

        internal override Common.Identifications.Identification Convert()
        {
            var sdIdent = Common.Identifications.IdentificationHelper.CreateBarcodeTicketIdentification(Identificator, BarcodeSymbologyHelper.Convert(this.Symbology));
            if (ETicketData != null)
            {
                sdIdent.ETicketData = ETicketData.Convert();
            }

            return sdIdent;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class GenericIdentification : ETicketAbleIdentification
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identificator { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Type { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string SubType { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string InfoField1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string InfoField2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ExternalId { get; set; }

        public GenericIdentification()
        {
        }

        internal GenericIdentification(Common.Identifications.GenericIdentification sdGenericIdentification)
        {
            Identificator = sdGenericIdentification.Identificator;
            Type = sdGenericIdentification.Type;
            SubType = sdGenericIdentification.SubType;
            ExternalId = sdGenericIdentification.ExternalId;
            if (sdGenericIdentification.ETicketData != null)
            {
                ETicketData = new ETicketData(sdGenericIdentification.ETicketData);
            }
        }

        internal GenericIdentification(Common.Identifications.MagnetTicketIdentification sdMagnetIdentification)
        {
            Identificator = sdMagnetIdentification.TicketId;
            Type = "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification";
            SubType = sdMagnetIdentification.Symbology.ToString();
            if (sdMagnetIdentification.ETicketData != null)
            {
                ETicketData = new ETicketData(sdMagnetIdentification.ETicketData);
            }
        }

        internal GenericIdentification(Common.Identifications.RfidTicketIdentification sdRfidIdentification)
        {
            Type = "Keycard";
            Identificator = sdRfidIdentification.SerialNumber.ToString();
            if (sdRfidIdentification.ETicketData != null)
            {
                ETicketData = new ETicketData(sdRfidIdentification.ETicketData);
            }
        }

        internal override Common.Identifications.Identification Convert()
        {
            Common.Identifications.Identification resultIdentification = null;
            if (string.Compare(Type, "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification", true) == 0)
            {
                var symb = (MagnetRecordingType)Enum.Parse(typeof(MagnetRecordingType), SubType, true);
                resultIdentification = IdentificationHelper.CreateMagnetTicketIdentification(Identificator, symb);
            }
            else if (string.Compare(Type, "Keycard", true) == 0)
            {
                if (!ulong.TryParse(Identificator, out var serialNumber))
                {
                    throw new ApplicationException("wrong serial number when trying to convert generic identification as RfidTicketIdentification!");
                }

                resultIdentification = new Common.Identifications.RfidTicketIdentification(serialNumber);
            }
            else
            {
                resultIdentification = new Common.Identifications.GenericIdentification(Identificator, Type, SubType, ExternalId);
            }

            if (ETicketData != null)
            {
                resultIdentification.ETicketData = ETicketData.Convert();
            }

            return resultIdentification;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class DataCarrierDescriptor : ETicketAbleIdentification
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ChipId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SerialNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short LuhnNumber { get; set; }

        public DataCarrierDescriptor()
        {
        }

        internal DataCarrierDescriptor(Common.Identifications.DataCarrierDescriptor sdDcDescriptor)
        {
            ChipId = sdDcDescriptor.ChipId.ToString();
            SerialNumber = sdDcDescriptor.SerialNumber.ToString();
            LuhnNumber = (short)sdDcDescriptor.LuhnNumber;
            if (sdDcDescriptor.ETicketData != null)
            {
                ETicketData = new ETicketData(sdDcDescriptor.ETicketData);
            }
        }

        internal override Common.Identifications.Identification Convert()
        {
            Common.Identifications.Identification resultIdentification = null;

            var chipType = System.Convert.ToUInt32(ChipId);
            var snumber = System.Convert.ToUInt64(SerialNumber);
            var luhnnumber = System.Convert.ToUInt32(LuhnNumber);
            if (chipType != 0 &&
                chipType != 12 &&
                chipType != 32)
            {
                resultIdentification = IdentificationHelper.CreateDataCarrierDescriptor(chipType, snumber, luhnnumber);

                if (ETicketData != null)
                {
                    resultIdentification.ETicketData = ETicketData.Convert();
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return resultIdentification;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class BlockingInfo
    {
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order=0)]
        public System.DateTime Date { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Reason { get; set; }

        public BlockingInfo()
        {
        }

        internal BlockingInfo(Contacts.BlockingInfo blockingInfo) 
        {
            Date = new DateTime(blockingInfo.Date.Year, blockingInfo.Date.Month, blockingInfo.Date.Day);
            Reason = blockingInfo.Reason;
        }

        internal Contacts.BlockingInfo Convert()
        {
            return new Contacts.BlockingInfo(new MapSdDate(Date), Reason);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.torvozo.com/dta/saleschannel/v16/contactdata")]
    public class TerminationInfo
    {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool Terminated { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime TerminationDate { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminationDateSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Reason { get; set; }

        public TerminationInfo()
        {
        }

        internal TerminationInfo(Contacts.TerminationInfo info)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            Terminated = info.Terminated;
            if (info.TerminationDate.HasValue)
            {
                TerminationDate = new DateTime(info.TerminationDate.Value.Year, info.TerminationDate.Value.Month, info.TerminationDate.Value.Day);
                TerminationDateSpecified = true;
            }

            if (info.Reason != null)
            {
                Reason = info.Reason;
            }
        }

        internal Contacts.TerminationInfo Convert()
        {
            var info = new Contacts.TerminationInfo(Terminated);
            if (TerminationDateSpecified)
            {
                info.TerminationDate = new MapSdDate(TerminationDate);
            }

            if (Reason != null)
            {
                info.Reason = Reason;
            }

            return info;
        }
    }
}
