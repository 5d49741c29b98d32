using GBasic;

namespace GDta
{
    /// <summary>
    /// A sales partner (web shop, reseller) and the cash desk its sales are booked on.
    /// </summary>
    public class GPartner
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
        public GBString CashDeskCode = new GBString();
        public GBString UserCode = new GBString();

        public bool Find(GBString companyCode, GBString code)
        {
            GMDBResultSet rs = GGDta.Find("Partner", "SELECT * FROM Partner WHERE CompanyCode = @p0 AND Code = @p1", companyCode.Value, code.Value);
            if (rs == null)
                return false;
            GMDBMapper.Load(this, rs);
            return true;
        }
    }

    /// <summary>
    /// A sales contract and the cash desk model (place of sale) it belongs to.
    /// </summary>
    public class GContract
    {
        public GBString CompanyCode = new GBString();
        public GBString Code = new GBString();
        public GBString CashDeskModelCode = new GBString();

        public bool Find(GBString companyCode, GBString code)
        {
            GMDBResultSet rs = GGDta.Find("Contract", "SELECT * FROM Contract WHERE CompanyCode = @p0 AND Code = @p1", companyCode.Value, code.Value);
            if (rs == null)
                return false;
            GMDBMapper.Load(this, rs);
            return true;
        }
    }

    /// <summary>
    /// A contract as given to a partner: the catalogue published to it.
    /// </summary>
    public class GPartnerContract
    {
        public GBString Partner_CompanyCode = new GBString();
        public GBString Partner_Code = new GBString();
        public GBString Contract_CompanyCode = new GBString();
        public GBString Contract_Code = new GBString();

        public bool Find(GBString partnerCompanyCode, GBString partnerCode, GBString contractCompanyCode, GBString contractCode)
        {
            GMDBResultSet rs = GGDta.Find("PartnerContract", "SELECT * FROM PartnerContract WHERE Partner_CompanyCode = @p0 AND Partner_Code = @p1 AND Contract_CompanyCode = @p2 AND Contract_Code = @p3",
                partnerCompanyCode.Value, partnerCode.Value, contractCompanyCode.Value, contractCode.Value);
            if (rs == null)
                return false;
            GMDBMapper.Load(this, rs);
            return true;
        }

        /// <summary>
        /// The published ticket of a product for a consumer and price category.
        /// </summary>
        public bool GetPublishedTicket(GBString productId, GBString consumerCategoryId, GBString priceCategoryId, ref GPublishedTicket ticket)
        {
            GMDBResultSet rs = GGDta.Find("PublishedTicket",
                "SELECT * FROM PublishedTicket WHERE Partner_CompanyCode = @p0 AND Partner_Code = @p1 AND Contract_CompanyCode = @p2 AND Contract_Code = @p3 AND ProductID = @p4 AND ConsumerCategoryID = @p5 AND PriceCategoryID = @p6",
                Partner_CompanyCode.Value, Partner_Code.Value, Contract_CompanyCode.Value, Contract_Code.Value, productId.Value, consumerCategoryId.Value, priceCategoryId.Value);
            if (rs == null)
                return false;
            ticket = new GPublishedTicket();
            GMDBMapper.Load(ticket, rs);
            return true;
        }
    }

    /// <summary>
    /// A product of the published catalogue and the ticket of the price group it is sold as.
    /// </summary>
    public class GPublishedTicket
    {
        public GBString CompanyCode = new GBString();
        public GBString InternalRef = new GBString();
        public GBString ProductID = new GBString();
        public GBString ConsumerCategoryID = new GBString();
        public GBString PriceCategoryID = new GBString();
        public GBString PriceGroupCompanyCode = new GBString();
        public GBString PriceGroupCode = new GBString();
        public GBString TicketCompanyCode = new GBString();
        public GBString TicketCode = new GBString();
        public short TicketMinUnit;
        public short TicketUsage;
    }
}
