/*
 * Holds client, order, order line and per-unit extra-info records as public fields, and writes
 * each as one row through GMDBMapper into the database held by GGGCLient.DB, in the tables Client,
 * ClientOrder, SOOrder and SMIOrder. Each class gives the mapper its table name and a list of
 * column names spelled exactly like its fields. A field added to a class is therefore stored only
 * once its name is also added to that list. Only the client can be updated as well as inserted,
 * and its row is found by company and code. A client's creation date is set just before its insert
 * and is never part of an update.
 */
using GBasic;
using GGCLient.GDeclaration;

namespace GGCLient
{
    /// <summary>
    /// A client of the cash desks.
    /// </summary>
    public class GClient
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
        public GBString Name = new GBString();
        public GBString SurName = new GBString();
        public GBString Sex = new GBString();
        public GBDate BirthDate = new GBDate();
        public GBString Address1 = new GBString();
        public GBString Address2 = new GBString();
        public GBString Address3 = new GBString();
        public GBString Address4 = new GBString();
        public GBString PostCode = new GBString();
        public GBString Town = new GBString();
        public GBString Country_ListCode = new GBString();
        public GBString Nationality_ListCode = new GBString();
        public GBString TelephonNumber = new GBString();
        public GBString MobilNumber = new GBString();
        public GBString Mail = new GBString();
        public GBBoolean Mailing = new GBBoolean();
        public GBBoolean NPAI = new GBBoolean();
        public GBString ClientType = new GBString();
        public GBString CExternalRef = new GBString();
        /// <summary>
        /// CardQuantity is a plain int, unlike the wrapped fields around it, and is still one of
        /// the stored columns.
        /// </summary>
        public int CardQuantity;

        /// <summary>
        /// The date the client was first seen (its first order).
        /// </summary>
        public GBDate CreationDate = new GBDate();

        /// <summary>
        /// Column names in the order the insert passes them, and each must match a field name of
        /// this class exactly. Update builds its column set from this list, so a column added here
        /// is both inserted and updated unless Update excludes it.
        /// </summary>
        private static readonly string[] Columns =
        {
            "CompanyCode", "Code", "Name", "SurName", "Sex", "BirthDate", "Address1", "Address2", "Address3", "Address4", "PostCode", "Town", "Country_ListCode",
            "Nationality_ListCode", "TelephonNumber", "MobilNumber", "Mail", "Mailing", "NPAI", "ClientType", "CExternalRef", "CardQuantity", "CreationDate",
        };

        /// <summary>
        /// Records today as the first order date, so a client added without an order still gets a
        /// creation date.
        /// </summary>
        public bool AddNew(bool commit)
        {
            return AddNew(commit, new GBDate(System.DateTime.Today));
        }

        /// <summary>
        /// Replaces CreationDate with a new GBDate built from firstOrderDate.Value rather than
        /// keeping the caller's object, then inserts every column; the result is whatever the
        /// mapper's insert returns.
        /// </summary>
        public bool AddNew(bool commit, GBDate firstOrderDate)
        {
            CreationDate = new GBDate(firstOrderDate.Value);
            return GMDBMapper.Insert(GGGCLient.DB, this, "Client", Columns);
        }

        /// <summary>
        /// Rewrites every column except the keys and CreationDate on the row whose CompanyCode and
        /// Code match. Leaving out CreationDate keeps the first-seen date set at insert. The key
        /// columns only locate the row, so changing Code before this call targets another row
        /// rather than renaming this one.
        /// </summary>
        public bool Update(bool commit)
        {
            return GMDBMapper.Update(GGGCLient.DB, this, "Client", new[] { "CompanyCode", "Code" }, System.Array.FindAll(Columns, c => c != "CompanyCode" && c != "Code" && c != "CreationDate"));
        }
    }

    /// <summary>
    /// An order of a client (the header).
    /// </summary>
    public class GOrder
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
        public GBString Client_Code = new GBString();
        public GBDate OrderDate = new GBDate();
        public GBDate EditionDate = new GBDate();
        public GBDate ExpectedSaleDate = new GBDate();
        public GBDate CancelDate = new GBDate();
        public GBString CancelReason_ListCode = new GBString();
        public GBDouble TotalAmount = new GBDouble();
        public GBString ExternalRef = new GBString();
        public GBString OrderSource_ListCode = new GBString();
        public GBBoolean SendToHome = new GBBoolean();
        public GBString SaleCashDeskModel = new GBString();
        public EOrderWorkTable WorkTable;

        /// <summary>
        /// Inserts the header as one ClientOrder row with its fourteen listed columns and returns
        /// the mapper's result.
        /// </summary>
        public bool AddNew(ref bool afterTest)
        {
            return GMDBMapper.Insert(GGGCLient.DB, this, "ClientOrder", new[]
            {
                "CompanyCode", "Code", "Client_Code", "OrderDate", "EditionDate", "ExpectedSaleDate", "CancelDate", "CancelReason_ListCode", "TotalAmount",
                "ExternalRef", "OrderSource_ListCode", "SendToHome", "SaleCashDeskModel", "WorkTable",
            });
        }
    }

    /// <summary>
    /// A ticket line of an order.
    /// </summary>
    public class GSOOrder
    {
        public double InternalRef;
        public double MainInternalRef;
        public short LinkQuantity;
        public GBString CompanyCode = new GBString();
        public GBString Order_Code = new GBString();
        public GBString OrderCompanyCode = new GBString();
        public GBString Client_Code = new GBString();
        public GBString ClientCompanyCode = new GBString();
        public GBString SCashState_InternalRef = new GBString();
        public GBString TicketCompanyCode = new GBString();
        public GBString TicketCode = new GBString();
        public short TicketMinUnit;
        public short TicketUsage;
        public GBString TicketLabel = new GBString();
        public GBString PriceGroupCode = new GBString();
        public GBString MainCurrencyCode = new GBString();
        public short Quantity;
        public short InsertNum;
        public GBDouble TicketPrice = new GBDouble();
        public GBDouble Amount = new GBDouble();
        public GBDouble TaxRate = new GBDouble();
        public GBBoolean Deposit = new GBBoolean();
        public GBDate StartValidityDate = new GBDate();
        public GBDate EndValidityDate = new GBDate();
        public GBDate InsertDate = new GBDate();
        public EOrderWorkTable WorkTable;

        /// <summary>
        /// Inserts the line as one SOOrder row with its twenty-six listed columns, including the
        /// company codes of the order, client and ticket it refers to.
        /// </summary>
        public bool AddNew(ref bool afterTest)
        {
            return GMDBMapper.Insert(GGGCLient.DB, this, "SOOrder", new[]
            {
                "InternalRef", "MainInternalRef", "LinkQuantity", "CompanyCode", "Order_Code", "OrderCompanyCode", "Client_Code", "ClientCompanyCode", "SCashState_InternalRef",
                "TicketCompanyCode", "TicketCode", "TicketMinUnit", "TicketUsage", "TicketLabel", "PriceGroupCode", "MainCurrencyCode", "Quantity", "InsertNum",
                "TicketPrice", "Amount", "TaxRate", "Deposit", "StartValidityDate", "EndValidityDate", "InsertDate", "WorkTable",
            });
        }
    }

    /// <summary>
    /// An extra information (more info) given for one unit of an order line.
    /// </summary>
    public class GSMIOrder
    {
        public double InternalRef;
        public double SOOrder_InternalRef;
        /// <summary>
        /// Spelled Companycode, with a lower-case c unlike in the other classes; the insert list
        /// uses the same spelling, and the two must stay identical for the mapper to match them.
        /// </summary>
        public GBString Companycode = new GBString();
        public GBString Order_Code = new GBString();
        public short NumOrder;
        public GBString MoreInfoCompanyCode = new GBString();
        public GBString MoreInfoCode = new GBString();
        public GBString Info = new GBString();
        public EOrderWorkTable WorkTable;

        /// <summary>
        /// Inserts the extra information as one SMIOrder row. InternalRef, SOOrder_InternalRef and
        /// NumOrder are written as given, so any left unset go in as 0.
        /// </summary>
        public bool AddNew(ref bool afterTest)
        {
            return GMDBMapper.Insert(GGGCLient.DB, this, "SMIOrder", new[]
            {
                "InternalRef", "SOOrder_InternalRef", "Companycode", "Order_Code", "NumOrder", "MoreInfoCompanyCode", "MoreInfoCode", "Info", "WorkTable",
            });
        }
    }

    /// <summary>
    /// A payment of an order.
    /// </summary>
    public class GPaymentOrder
    {
    }
}
