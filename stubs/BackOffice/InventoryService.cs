// Stand-in for the back office's inventory service (part 049's client): builds the catalogues of
// Data/Inventory.xml (string attribute types, taxes, tax models, categories, time periods, price lists, products with their
// price maps and attributes), hands out catalogues, products and price lists by id and calculates the price of a
// product for its categories from its price list and the taxes of its tax model.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.InventoryServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/sc/v16/services/DTAInventoryServiceInterfacePort", typeof(TorvozoInventoryServiceInterface))]
    public class InventoryService : TorvozoInventoryServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("Inventory.xml");

        public GetCatalogResponse1 GetCatalog(GetCatalogRequest1 request)
        {
            XElement catalog = _data.Root.Elements("Catalog").FirstOrDefault(c => SameId(c, request.GetCatalogRequest.CatalogId));
            if (catalog == null)
                throw Unknown("catalog", request.GetCatalogRequest.CatalogId);
            return new GetCatalogResponse1(new GetCatalogResponse { Catalog = Catalog(catalog) });
        }

        public GetProductResponse1 GetProduct(GetProductRequest1 request)
        {
            XElement product = _data.Root.Elements("Catalog").Elements("Product").FirstOrDefault(p => SameId(p, request.GetProductRequest.ProductId));
            if (product == null)
                throw Unknown("product", request.GetProductRequest.ProductId);
            return new GetProductResponse1(new GetProductResponse { Product = Product(product) });
        }

        public GetPriceListResponse1 GetPriceList(GetPriceListRequest1 request)
        {
            XElement priceList = _data.Root.Elements("Catalog").Elements("PriceList").FirstOrDefault(p => SameId(p, request.GetPriceListRequest.PriceListId));
            return new GetPriceListResponse1(new GetPriceListResponse { PriceList = priceList == null ? null : PriceList(priceList) });
        }

        /// <summary>
        /// The unit price of the product for the consumer and price category: the item of highest
        /// priority of the price list its price map names, in the asked currency, with the taxes of
        /// its tax model included in the amount.
        /// </summary>
        public CalculatePriceResponse1 CalculatePrice(CalculatePriceRequest1 request)
        {
            CalculatePriceRequest query = request.CalculatePriceRequest;
            XElement product = _data.Root.Elements("Catalog").Elements("Product").FirstOrDefault(p => SameId(p, query.ProductId));
            if (product == null)
                throw Unknown("product", query.ProductId);
            XElement prices = product.Elements("Prices").FirstOrDefault(p =>
                SameId(p.Attribute("consumerCategory"), query.ConsumerCategoryId) && SameId(p.Attribute("priceCategory"), query.PriceCategoryId));
            XElement priceList = prices == null ? null : product.Parent.Elements("PriceList").FirstOrDefault(l => SameId(l, (string)prices.Attribute("priceList")));
            XElement item = priceList?.Elements("Item")
                .Where(i => (string)i.Attribute("currency") == query.CurrencyCode.ToString())
                .OrderByDescending(i => (int)i.Attribute("priority")).FirstOrDefault();
            if (item == null)
            {
                throw new FaultException<PriceCalculationException>(
                    new PriceCalculationException { errorNumber = "2001", errorMessage = "No price for the product in these categories and currency" },
                    new FaultReason("No price for the product"));
            }

            decimal gross = (decimal)item.Attribute("price");
            var taxDetails = new List<TaxDetail>();
            XElement taxModel = product.Parent.Elements("TaxModel").FirstOrDefault(m => SameId(m, (string)product.Attribute("taxModel")));
            decimal totalRate = 0;
            var taxes = taxModel == null ? new XElement[0] : ((string)taxModel.Attribute("taxes")).Split(' ')
                .Select(id => product.Parent.Elements("Tax").First(t => SameId(t, id))).ToArray();
            foreach (XElement tax in taxes)
                totalRate += (decimal)tax.Attribute("percentage") / 100;
            decimal net = Math.Round(gross / (1 + totalRate), 2);
            foreach (XElement tax in taxes)
            {
                decimal rate = (decimal)tax.Attribute("percentage") / 100;
                taxDetails.Add(new TaxDetail
                {
                    Name = (string)tax.Attribute("name"),
                    TaxShortName = (string)tax.Attribute("shortName"),
                    TaxValue = rate,
                    TaxValueSpecified = true,
                    TaxAmount = Math.Round(net * rate, 2),
                    SortOrder = taxDetails.Count.ToString(CultureInfo.InvariantCulture)
                });
            }

            var price = new Price
            {
                AmountGross = gross,
                AmountGrossSpecified = true,
                AmountNet = net,
                AmountNetSpecified = true,
                CurrencyCode = query.CurrencyCode,
                TaxDetails = taxDetails.ToArray()
            };
            return new CalculatePriceResponse1(new CalculatePriceResponse
            {
                CalculatedPrice = new CalculatedPrice { BasePrice = price, BestPrice = price, Success = true }
            });
        }

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "InventoryService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        private static CatalogInfo CatalogInfo(XElement catalog)
        {
            return new CatalogInfo
            {
                Id = (string)catalog.Attribute("id"),
                ContractorId = (string)catalog.Attribute("contractor"),
                Name = Texts(catalog),
                ShortName = (string)catalog.Attribute("shortName")
            };
        }

        private static Contractor Contractor(XElement contractor)
        {
            var currency = (CurrencyCodeEnum)Enum.Parse(typeof(CurrencyCodeEnum), (string)contractor.Attribute("currency"));
            var language = (LanguageCodeEnum)Enum.Parse(typeof(LanguageCodeEnum), (string)contractor.Attribute("language"));
            return new Contractor
            {
                Id = (string)contractor.Attribute("id"),
                Name = Texts(contractor),
                DefaultLanguageCode = language,
                SupportedLanguages = new[] { language },
                DefaultCurrency = new Currency { CurrencyCode = currency, RoundingRule = RoundingRuleEnum.ROUND_NEAREST_PRECISION_UP, RoundingPrecision = 0.05m },
                SupportedCurrencies = new Currency[0],
                NetPrices = (bool)contractor.Attribute("netPrices"),
                Implementation = ImplementationEnum.NO_SYSTEM
            };
        }

        private static Catalog Catalog(XElement catalog)
        {
            return new Catalog
            {
                AttributeTypes = catalog.Elements("StringAttributeType").Select(StringAttributeType).ToArray(),
                Taxes = catalog.Elements("Tax").Select(Tax).ToArray(),
                TaxModels = catalog.Elements("TaxModel").Select(TaxModel).ToArray(),
                TicketMedias = catalog.Elements("TicketMedia").Select(TicketMedia).ToArray(),
                PrintMasks = new PrintMask[0],
                TimePeriods = catalog.Elements("TimePeriod").Select(TimePeriod).ToArray(),
                ConsumerCategories = Categories(catalog, "ConsumerCategory"),
                PriceCategories = Categories(catalog, "PriceCategory"),
                ProductCategories = Categories(catalog, "ProductCategory"),
                ValidityCategories = new Category[0],
                PriceLists = catalog.Elements("PriceList").Select(PriceList).ToArray(),
                Products = catalog.Elements("Product").Select(Product).ToArray(),
                ReferencedProducts = new Product[0]
            };
        }

        private static AttributeType StringAttributeType(XElement attributeType)
        {
            return new StringAttributeType { Id = (string)attributeType.Attribute("id"), Name = Texts(attributeType), Active = true };
        }

        private static Tax Tax(XElement tax)
        {
            return new Tax
            {
                Id = (string)tax.Attribute("id"),
                ShortName = (string)tax.Attribute("shortName"),
                Name = Texts(tax),
                Active = true,
                Percentage = (decimal)tax.Attribute("percentage"),
                ValidFrom = (DateTime)tax.Attribute("validFrom")
            };
        }

        // A medium tickets are issued on, of a type="..." of the medium types.
        private static TicketMedia TicketMedia(XElement ticketMedia)
        {
            return new TicketMedia
            {
                Id = (string)ticketMedia.Attribute("id"),
                Name = Texts(ticketMedia),
                Active = true,
                TicketMediaType = (TicketMediaTypeEnum)Enum.Parse(typeof(TicketMediaTypeEnum), (string)ticketMedia.Attribute("type")),
                Erasable = (bool?)ticketMedia.Attribute("erasable") ?? false
            };
        }

        private static TaxModel TaxModel(XElement taxModel)
        {
            return new TaxModel
            {
                Id = (string)taxModel.Attribute("id"),
                ShortName = (string)taxModel.Attribute("shortName"),
                Active = true,
                TaxId = ((string)taxModel.Attribute("taxes")).Split(' ')
            };
        }

        // A daily series (from, to, start and end time) or the negation of another time period.
        private static TimePeriod TimePeriod(XElement timePeriod)
        {
            TimePeriod result;
            if (timePeriod.Attribute("not") != null)
            {
                result = new NotTimePeriodNode { TimePeriodId = (string)timePeriod.Attribute("not") };
            }
            else
            {
                result = new DailyTimePeriodSeries
                {
                    ValidFrom = (DateTime)timePeriod.Attribute("from"),
                    ValidTo = (DateTime)timePeriod.Attribute("to"),
                    StartTime = DateTime.Today.Add(TimeSpan.Parse((string)timePeriod.Attribute("start"), CultureInfo.InvariantCulture)),
                    EndTime = DateTime.Today.Add(TimeSpan.Parse((string)timePeriod.Attribute("end"), CultureInfo.InvariantCulture))
                };
            }
            result.Id = (string)timePeriod.Attribute("id");
            result.Name = Texts(timePeriod);
            result.Active = true;
            return result;
        }

        private static Category[] Categories(XElement catalog, string kind)
        {
            return catalog.Elements(kind).Select(c => new Category
            {
                Id = (string)c.Attribute("id"),
                ExternalId = (string)c.Attribute("externalId"),
                Name = Texts(c),
                Active = true
            }).ToArray();
        }

        private static PriceList PriceList(XElement priceList)
        {
            return new PriceList
            {
                Id = (string)priceList.Attribute("id"),
                Name = Texts(priceList),
                Active = true,
                Type = PriceTypeEnum.Price,
                PriceListItems = priceList.Elements("Item").Select(i => new PriceListItem
                {
                    UnitPrice = new Money
                    {
                        Amount = (decimal)i.Attribute("price"),
                        CurrencyCode = (CurrencyCodeEnum)Enum.Parse(typeof(CurrencyCodeEnum), (string)i.Attribute("currency"))
                    },
                    Priority = (string)i.Attribute("priority"),
                    Quantity = (string)i.Attribute("quantity")
                }).ToArray()
            };
        }

        private static Product Product(XElement product)
        {
            var merchandize = new MerchandizeProduct
            {
                Id = (string)product.Attribute("id"),
                Name = Texts(product),
                Active = true,
                ProductCategoryId = (string)product.Attribute("category"),
                ConsumerCategoryIds = ((string)product.Attribute("consumerCategories")).Split(' '),
                PriceCategoryIds = ((string)product.Attribute("priceCategories")).Split(' '),
                TaxModelId = (string)product.Attribute("taxModel"),
                PriceMaps = product.Elements("Prices").Select(p => new PriceMap
                {
                    ConsumerCategoryId = (string)p.Attribute("consumerCategory"),
                    PriceCategoryId = (string)p.Attribute("priceCategory"),
                    PriceListId = new[] { (string)p.Attribute("priceList") }
                }).ToArray(),
                Attributes = product.Elements("Attribute").Select(ProductAttribute).ToArray()
            };
            return product.Attribute("coding") == null ? merchandize : TicketProduct(product, merchandize);
        }

        // A product with a coding attribute is a ticket product, coded (and printed when printing="true") on a ticket medium
        // (its default medium: ticketMedia="..."), its holder's photo taken at the sale when photo="Optional" or "Mandatory".
        private static TicketProduct TicketProduct(XElement product, MerchandizeProduct merchandize)
        {
            string ticketMediaId = (string)product.Attribute("ticketMedia");
            return new TicketProduct
            {
                Id = merchandize.Id,
                Name = merchandize.Name,
                Active = merchandize.Active,
                ProductCategoryId = merchandize.ProductCategoryId,
                ConsumerCategoryIds = merchandize.ConsumerCategoryIds,
                PriceCategoryIds = merchandize.PriceCategoryIds,
                TaxModelId = merchandize.TaxModelId,
                PriceMaps = merchandize.PriceMaps,
                Attributes = merchandize.Attributes,
                Coding = (bool)product.Attribute("coding"),
                Printing = (bool?)product.Attribute("printing") ?? false,
                PhotoRequired = (NoOptionalMandatoryEnum)Enum.Parse(typeof(NoOptionalMandatoryEnum), (string)product.Attribute("photo") ?? "No"),
                DefaultTicketMediaId = ticketMediaId,
                // Its medium for every category.
                PrintMaskMap = ticketMediaId == null ? null : new[]
                {
                    new PrintMaskMapItem
                    {
                        Key = new PrintMaskMapItemKey
                        {
                            TicketMediaType = TicketMedia(product.Parent.Elements("TicketMedia").First(m => SameId(m, ticketMediaId))).TicketMediaType,
                            PrintMaskUsage = PrintMaskUsageEnum.Default
                        },
                        Value = new PrintMaskMapItemValue { TicketMediaId = ticketMediaId }
                    }
                }
            };
        }

        // An attribute of a product for all its categories: an int="..." or a string="..." value under its key.
        private static AttributeMapItem ProductAttribute(XElement attribute)
        {
            AttributeValue value = attribute.Attribute("int") != null
                ? new IntAttributeValue { Value = (int)attribute.Attribute("int") }
                : (AttributeValue)new StringAttributeValue { Value = (string)attribute.Attribute("string") };
            return new AttributeMapItem
            {
                Value = new AttributeMapItemValue
                {
                    Attribute = new TorvoZo.Oss.InventoryServices.Proxy.Attribute { Key = (string)attribute.Attribute("key"), Value = value }
                }
            };
        }

        // The name of an element in each language it is given in: name="..." is English, name-de="..." German.
        private static LocalizedText[] Texts(XElement element)
        {
            return element.Attributes().Where(a => a.Name.LocalName == "name" || a.Name.LocalName.StartsWith("name-", StringComparison.Ordinal))
                .Select(a =>
                {
                    var text = new LocalizedText { Text = a.Value };
                    text.SetLanguage(a.Name.LocalName == "name" ? "en" : a.Name.LocalName.Substring(5));
                    return text;
                }).ToArray();
        }

        private static bool SameId(XElement element, string id)
        {
            return SameId(element.Attribute("id"), id);
        }

        private static bool SameId(XAttribute attribute, string id)
        {
            return attribute != null && string.Equals(attribute.Value, id, StringComparison.OrdinalIgnoreCase);
        }

        private static Exception Unknown(string what, string id)
        {
            return new FaultException<InvalidIdException>(
                new InvalidIdException { errorNumber = "404", errorMessage = "Unknown " + what + " " + id },
                new FaultReason("Unknown " + what + " " + id));
        }

        private static Exception NotOffered()
        {
            return new NotSupportedException("The back-office stand-in does not offer this inventory operation");
        }

        public GetCatalogInfoForProductResponse1 GetCatalogInfoForProduct(GetCatalogInfoForProductRequest1 request)
        {
            XElement product = _data.Root.Elements("Catalog").Elements("Product").FirstOrDefault(p => SameId(p, request.GetCatalogInfoForProductRequest.ProductId));
            if (product == null)
                throw Unknown("product", request.GetCatalogInfoForProductRequest.ProductId);
            return new GetCatalogInfoForProductResponse1(new GetCatalogInfoForProductResponse { CatalogInfo = CatalogInfo(product.Parent) });
        }

        public Task<GetCatalogInfoForProductResponse1> GetCatalogInfoForProductAsync(GetCatalogInfoForProductRequest1 request)
        {
            return Task.FromResult(GetCatalogInfoForProduct(request));
        }

        public GetETicketInfoForProductResponse1 GetETicketInfoForProduct(GetETicketInfoForProductRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetETicketInfoForProductResponse1> GetETicketInfoForProductAsync(GetETicketInfoForProductRequest1 request)
        {
            return Task.FromResult(GetETicketInfoForProduct(request));
        }

        /// <summary>The contractors of the data (no country or region of their own to filter by).</summary>
        public GetContractorsResponse1 GetContractors(GetContractorsRequest1 request)
        {
            return new GetContractorsResponse1(new GetContractorsResponse { ContractorList = _data.Root.Elements("Contractor").Select(Contractor).ToArray() });
        }

        public Task<GetContractorsResponse1> GetContractorsAsync(GetContractorsRequest1 request)
        {
            return Task.FromResult(GetContractors(request));
        }

        public GetContractorResponse1 GetContractor(GetContractorRequest1 request)
        {
            XElement contractor = _data.Root.Elements("Contractor").FirstOrDefault(c => SameId(c, request.GetContractorRequest.ContractorId));
            if (contractor == null)
                throw Unknown("contractor", request.GetContractorRequest.ContractorId);
            return new GetContractorResponse1(new GetContractorResponse { Contractor = Contractor(contractor) });
        }

        public Task<GetContractorResponse1> GetContractorAsync(GetContractorRequest1 request)
        {
            return Task.FromResult(GetContractor(request));
        }

        public GetAccessLocationsOfContractorResponse1 GetAccessLocationsOfContractor(GetAccessLocationsOfContractorRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetAccessLocationsOfContractorResponse1> GetAccessLocationsOfContractorAsync(GetAccessLocationsOfContractorRequest1 request)
        {
            return Task.FromResult(GetAccessLocationsOfContractor(request));
        }

        public Task<GetCatalogResponse1> GetCatalogAsync(GetCatalogRequest1 request)
        {
            return Task.FromResult(GetCatalog(request));
        }

        public GetCatalogWithAllProductsResponse1 GetCatalogWithAllProducts(GetCatalogWithAllProductsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetCatalogWithAllProductsResponse1> GetCatalogWithAllProductsAsync(GetCatalogWithAllProductsRequest1 request)
        {
            return Task.FromResult(GetCatalogWithAllProducts(request));
        }

        public GetCatalogInfosResponse1 GetCatalogInfos(GetCatalogInfosRequest1 request)
        {
            return new GetCatalogInfosResponse1(new GetCatalogInfosResponse { CatalogInfos = _data.Root.Elements("Catalog").Select(CatalogInfo).ToArray() });
        }

        public Task<GetCatalogInfosResponse1> GetCatalogInfosAsync(GetCatalogInfosRequest1 request)
        {
            return Task.FromResult(GetCatalogInfos(request));
        }

        public GetProductsResponse1 GetProducts(GetProductsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetProductsResponse1> GetProductsAsync(GetProductsRequest1 request)
        {
            return Task.FromResult(GetProducts(request));
        }

        public Task<GetProductResponse1> GetProductAsync(GetProductRequest1 request)
        {
            return Task.FromResult(GetProduct(request));
        }

        public GetTaxModelsResponse GetTaxModels(GetTaxModelsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTaxModelsResponse> GetTaxModelsAsync(GetTaxModelsRequest1 request)
        {
            return Task.FromResult(GetTaxModels(request));
        }

        /// <summary>The tax model of a catalogue with the taxes it names.</summary>
        public GetTaxModelResponse1 GetTaxModel(GetTaxModelRequest1 request)
        {
            XElement taxModel = _data.Root.Elements("Catalog").Elements("TaxModel").FirstOrDefault(m => SameId(m, request.GetTaxModelRequest.TaxModelId));
            if (taxModel == null)
                throw Unknown("tax model", request.GetTaxModelRequest.TaxModelId);
            string[] taxIds = ((string)taxModel.Attribute("taxes")).Split(' ');
            return new GetTaxModelResponse1(new GetTaxModelResponse
            {
                TaxModel = TaxModel(taxModel),
                Taxes = taxModel.Parent.Elements("Tax").Where(t => taxIds.Any(id => SameId(t, id))).Select(Tax).ToArray()
            });
        }

        public Task<GetTaxModelResponse1> GetTaxModelAsync(GetTaxModelRequest1 request)
        {
            return Task.FromResult(GetTaxModel(request));
        }

        public GetPrintMasksResponse1 GetPrintMasks(GetPrintMasksRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetPrintMasksResponse1> GetPrintMasksAsync(GetPrintMasksRequest1 request)
        {
            return Task.FromResult(GetPrintMasks(request));
        }

        public GetPrintMaskResponse1 GetPrintMask(GetPrintMaskRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetPrintMaskResponse1> GetPrintMaskAsync(GetPrintMaskRequest1 request)
        {
            return Task.FromResult(GetPrintMask(request));
        }

        public GetTicketMediasResponse1 GetTicketMedias(GetTicketMediasRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTicketMediasResponse1> GetTicketMediasAsync(GetTicketMediasRequest1 request)
        {
            return Task.FromResult(GetTicketMedias(request));
        }

        public GetTicketMediaResponse1 GetTicketMedia(GetTicketMediaRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTicketMediaResponse1> GetTicketMediaAsync(GetTicketMediaRequest1 request)
        {
            return Task.FromResult(GetTicketMedia(request));
        }

        public GetAttributeTypesResponse1 GetAttributeTypes(GetAttributeTypesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetAttributeTypesResponse1> GetAttributeTypesAsync(GetAttributeTypesRequest1 request)
        {
            return Task.FromResult(GetAttributeTypes(request));
        }

        public GetAttributeTypeResponse1 GetAttributeType(GetAttributeTypeRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetAttributeTypeResponse1> GetAttributeTypeAsync(GetAttributeTypeRequest1 request)
        {
            return Task.FromResult(GetAttributeType(request));
        }

        public GetTimePeriodsResponse1 GetTimePeriods(GetTimePeriodsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTimePeriodsResponse1> GetTimePeriodsAsync(GetTimePeriodsRequest1 request)
        {
            return Task.FromResult(GetTimePeriods(request));
        }

        public GetTimePeriodResponse1 GetTimePeriod(GetTimePeriodRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTimePeriodResponse1> GetTimePeriodAsync(GetTimePeriodRequest1 request)
        {
            return Task.FromResult(GetTimePeriod(request));
        }

        public GetConsumerCategoriesResponse1 GetConsumerCategories(GetConsumerCategoriesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetConsumerCategoriesResponse1> GetConsumerCategoriesAsync(GetConsumerCategoriesRequest1 request)
        {
            return Task.FromResult(GetConsumerCategories(request));
        }

        public GetConsumerCategoryResponse1 GetConsumerCategory(GetConsumerCategoryRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetConsumerCategoryResponse1> GetConsumerCategoryAsync(GetConsumerCategoryRequest1 request)
        {
            return Task.FromResult(GetConsumerCategory(request));
        }

        public GetProductCategoriesResponse1 GetProductCategories(GetProductCategoriesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetProductCategoriesResponse1> GetProductCategoriesAsync(GetProductCategoriesRequest1 request)
        {
            return Task.FromResult(GetProductCategories(request));
        }

        public GetProductCategoryResponse1 GetProductCategory(GetProductCategoryRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetProductCategoryResponse1> GetProductCategoryAsync(GetProductCategoryRequest1 request)
        {
            return Task.FromResult(GetProductCategory(request));
        }

        public GetValidityCategoriesResponse1 GetValidityCategories(GetValidityCategoriesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetValidityCategoriesResponse1> GetValidityCategoriesAsync(GetValidityCategoriesRequest1 request)
        {
            return Task.FromResult(GetValidityCategories(request));
        }

        public GetValidityCategoryResponse1 GetValidityCategory(GetValidityCategoryRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetValidityCategoryResponse1> GetValidityCategoryAsync(GetValidityCategoryRequest1 request)
        {
            return Task.FromResult(GetValidityCategory(request));
        }

        public Task<CalculatePriceResponse1> CalculatePriceAsync(CalculatePriceRequest1 request)
        {
            return Task.FromResult(CalculatePrice(request));
        }

        public CalculatePricesResponse CalculatePrices(CalculatePricesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CalculatePricesResponse> CalculatePricesAsync(CalculatePricesRequest1 request)
        {
            return Task.FromResult(CalculatePrices(request));
        }

        public CalculateTaxedProductPriceResponse1 CalculateTaxedProductPrice(CalculateTaxedProductPriceRequest1 request)
        {
            throw NotOffered();
        }

        public Task<CalculateTaxedProductPriceResponse1> CalculateTaxedProductPriceAsync(CalculateTaxedProductPriceRequest1 request)
        {
            return Task.FromResult(CalculateTaxedProductPrice(request));
        }

        public GetCatalogVersionResponse1 GetCatalogVersion(GetCatalogVersionRequest1 request)
        {
            XElement catalog = _data.Root.Elements("Catalog").FirstOrDefault(c => SameId(c, request.GetCatalogVersionRequest.CatalogId));
            if (catalog == null)
                throw Unknown("catalog", request.GetCatalogVersionRequest.CatalogId);
            return new GetCatalogVersionResponse1(new GetCatalogVersionResponse { Version = (int)catalog.Attribute("version") });
        }

        public Task<GetCatalogVersionResponse1> GetCatalogVersionAsync(GetCatalogVersionRequest1 request)
        {
            return Task.FromResult(GetCatalogVersion(request));
        }

        public GetPriceCategoriesResponse1 GetPriceCategories(GetPriceCategoriesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetPriceCategoriesResponse1> GetPriceCategoriesAsync(GetPriceCategoriesRequest1 request)
        {
            return Task.FromResult(GetPriceCategories(request));
        }

        public GetPriceCategoryResponse1 GetPriceCategory(GetPriceCategoryRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetPriceCategoryResponse1> GetPriceCategoryAsync(GetPriceCategoryRequest1 request)
        {
            return Task.FromResult(GetPriceCategory(request));
        }

        public GetPriceListsResponse1 GetPriceLists(GetPriceListsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetPriceListsResponse1> GetPriceListsAsync(GetPriceListsRequest1 request)
        {
            return Task.FromResult(GetPriceLists(request));
        }

        public Task<GetPriceListResponse1> GetPriceListAsync(GetPriceListRequest1 request)
        {
            return Task.FromResult(GetPriceList(request));
        }

        public GetContractorSystemAvailabilityStatusResponse1 GetContractorSystemAvailabilityStatus(GetContractorSystemAvailabilityStatusRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetContractorSystemAvailabilityStatusResponse1> GetContractorSystemAvailabilityStatusAsync(GetContractorSystemAvailabilityStatusRequest1 request)
        {
            return Task.FromResult(GetContractorSystemAvailabilityStatus(request));
        }

        public GetIdentificationTypesResponse1 GetIdentificationTypes(GetIdentificationTypesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetIdentificationTypesResponse1> GetIdentificationTypesAsync(GetIdentificationTypesRequest1 request)
        {
            return Task.FromResult(GetIdentificationTypes(request));
        }

        public GetSupportedGenericIdentificationTypesResponse GetSupportedGenericIdentificationTypes(GetSupportedGenericIdentificationTypesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetSupportedGenericIdentificationTypesResponse> GetSupportedGenericIdentificationTypesAsync(GetSupportedGenericIdentificationTypesRequest1 request)
        {
            return Task.FromResult(GetSupportedGenericIdentificationTypes(request));
        }

        public GetProductsWithPricesResponse GetProductsWithPrices(GetProductsWithPricesRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetProductsWithPricesResponse> GetProductsWithPricesAsync(GetProductsWithPricesRequest1 request)
        {
            return Task.FromResult(GetProductsWithPrices(request));
        }

        public GetProductsWithPricesI18nResponse GetProductsWithPricesI18n(GetProductsWithPricesI18nRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetProductsWithPricesI18nResponse> GetProductsWithPricesI18nAsync(GetProductsWithPricesI18nRequest1 request)
        {
            return Task.FromResult(GetProductsWithPricesI18n(request));
        }

        public GetProductGroupsResponse1 GetProductGroups(GetProductGroupsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetProductGroupsResponse1> GetProductGroupsAsync(GetProductGroupsRequest1 request)
        {
            return Task.FromResult(GetProductGroups(request));
        }

        public GetDynamicPricingRuleResponse1 GetDynamicPricingRule(GetDynamicPricingRuleRequest1 request)
        {
            XElement rule = _data.Root.Elements("Rule").FirstOrDefault(r => SameId(r, request.GetDynamicPricingRuleRequest.RuleId));
            if (rule == null)
                throw Unknown("rule", request.GetDynamicPricingRuleRequest.RuleId);
            return new GetDynamicPricingRuleResponse1(new GetDynamicPricingRuleResponse
            {
                Rule = new Rule { Id = (string)rule.Attribute("id"), Name = (string)rule.Attribute("name"), Description = Texts(rule.Element("Description")) }
            });
        }

        public Task<GetDynamicPricingRuleResponse1> GetDynamicPricingRuleAsync(GetDynamicPricingRuleRequest1 request)
        {
            return Task.FromResult(GetDynamicPricingRule(request));
        }

        public GetTicketDefinitionMandatoryDataResponse GetTicketDefinitionMandatoryData(GetTicketDefinitionMandatoryDataRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTicketDefinitionMandatoryDataResponse> GetTicketDefinitionMandatoryDataAsync(GetTicketDefinitionMandatoryDataRequest1 request)
        {
            return Task.FromResult(GetTicketDefinitionMandatoryData(request));
        }

        public GetRequiredETicketKeysResponse1 GetRequiredETicketKeys(GetRequiredETicketKeysRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetRequiredETicketKeysResponse1> GetRequiredETicketKeysAsync(GetRequiredETicketKeysRequest1 request)
        {
            return Task.FromResult(GetRequiredETicketKeys(request));
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request)
        {
            return Task.FromResult(GetVersion(request));
        }

        public GetTicketMediaProductAssignmentsResponse GetTicketMediaProductAssignments(GetTicketMediaProductAssignmentsRequest1 request)
        {
            throw NotOffered();
        }

        public Task<GetTicketMediaProductAssignmentsResponse> GetTicketMediaProductAssignmentsAsync(GetTicketMediaProductAssignmentsRequest1 request)
        {
            return Task.FromResult(GetTicketMediaProductAssignments(request));
        }
    }
}
