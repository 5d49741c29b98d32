/*
 * Converts back-office inventory answers into the catalogue model through Inventory's static calls
 * and ConversionContext, and checks the ConversionReport that can be written as HTML or XML. Each
 * test starts a back-office host on a free loopback port and a client whose authentication header
 * carries a cash-desk sales context. Dispose aborts the client and disposes the host. Catalogue
 * and product calls take a language and the CHF and EUR currency list. A conversion records
 * unresolved and circular references in its report and leaves those items out rather than
 * stopping.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.InventoryServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.InventoryServices
{
    using Currency = TorvoZo.Common.Financial.Currency;
    using Inventory = TorvoZo.Oss.InventoryServices.Inventory;
    using LocalizedText = TorvoZo.Oss.InventoryServices.Proxy.LocalizedText;
    using AttributeTypeConstants = TorvoZo.Oss.Inventory.AttributeTypeConstants;

    /// <summary>
    /// Tests in this collection do not run in parallel with one another.
    /// </summary>
    [Collection("OssCommon serial")]
    public class InventoryTests : IDisposable
    {
        /// <summary>
        /// Path of the inventory endpoint; UriOf joins it to the host's base address.
        /// </summary>
        private const string ServicePath = "webservice/sc/v16/services/DTAInventoryServiceInterfacePort";
        private static readonly Guid WinterCatalog = new Guid("a3c1e2d4-5b6f-4a70-8c91-0d2e3f4a5b61");
        private static readonly Guid SummerCatalog = new Guid("b7e8f9a0-1b2c-4d3e-8f4a-5b6c7d8e9f02");
        private static readonly Guid DayPass = new Guid("55555555-6666-4777-8888-999999999901");
        /// <summary>
        /// Category ids are kept as strings, the form that the proxy types and
        /// CreateConsumerCategory take.
        /// </summary>
        private const string Adult = "11111111-2222-4333-8444-555555555501";
        private const string Standard = "22222222-3333-4444-8555-666666666601";
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoInventoryServiceInterfaceClient _client;
        /// <summary>
        /// The currencies handed to every conversion and price calculation.
        /// </summary>
        private readonly CurrencyCollection _currencies = new CurrencyCollection { new Currency("CHF"), new Currency("EUR") };

        public InventoryTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            _client = new TorvozoInventoryServiceInterfaceClient(
                TorvozoInventoryServiceInterfaceClient.EndpointConfiguration.Torvozo_InventoryServicePort,
                _backOffice.UriOf(ServicePath).AbsoluteUri);
            // Every call through this client carries this header with the Cash desks and Valley 1
            // sales context.
            _client.AuthenticationHeader = new Oss.InventoryServices.Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret",
                new Oss.InventoryServices.Proxy.SalesContext(new Oss.Common.SalesContext("Cash desks", "Valley 1")), "c-1");
        }

        public void Dispose()
        {
            _client.Abort();
            _backOffice.Dispose();
        }

        [Fact]
        public void GetCatalog_ConvertsCategoriesTaxModelAndProductWithItsPrices()
        {
            // Requested in German, so the day pass is expected under its German name.
            CatalogResult result = Inventory.GetCatalog(WinterCatalog, null, "de", false, _currencies, _client);

            Assert.True(result.ConversionOkay);
            Assert.Equal(0, result.ConversionReport.CountErrors);
            Oss.Inventory.Product dayPass = result.Catalog.GetProduct(DayPass);
            Assert.Equal("Tageskarte", dayPass.Name);
            Assert.Equal("VAT 8.1", dayPass.TaxModel.ShortName);
            // Three prices on the day pass, one of them 62.00.
            Assert.Equal(3, dayPass.Prices.Count);
            Assert.Contains(62.00m, dayPass.Prices.Values.Select(m => m.Amount));
            // The negation names the daily series given after it: the reference is fixed up.
            var outsideMornings = Assert.IsType<Oss.Common.Time.NotTimePeriodNode>(result.Catalog.GetTimePeriod(new Guid("66666666-7777-4888-8999-000000000001")));
            Assert.Same(result.Catalog.GetTimePeriod(new Guid("66666666-7777-4888-8999-000000000002")), outsideMornings.TimePeriodNode);
        }

        [Fact]
        public void GetProduct_ThenCalculatePrice_GivesTheUnitPriceWithItsTax()
        {
            CatalogResult winter = Inventory.GetCatalog(WinterCatalog, null, "en", false, _currencies, _client);
            // The product is fetched again in English against the catalogue already converted,
            // whose categories the price calculation then uses.
            Oss.Inventory.Product dayPass = Inventory.GetProduct(DayPass, winter.Catalog, "en", false, _currencies, _client);

            // One item and a zero second quantity, with the adult consumer and standard price
            // categories taken from the same catalogue.
            PriceCalculation calculation = Inventory.CalculatePrice(dayPass, new Currency("CHF"), new ObjectAttributesCollection(),
                new Quantity(1, QuantityUnit.ItemQuantityUnit), Quantity.Zero,
                winter.Catalog.CreateConsumerCategory(Adult), winter.Catalog.CreatePriceCategory(Standard), null, null, false,
                DateTime.Now, DateTime.Now, "en", _currencies, Guid.Empty, _client, null, null);

            Assert.Equal("Day pass", dayPass.Name);
            Assert.Equal(62.00m, calculation.UnitPrice.GrossPrice.Amount);
            // 62.00 gross at 8.1% gives 62.00 / 1.081 = 57.354..., shown as 57.35.
            Assert.Equal(57.35m, calculation.UnitPrice.NetPrice.Amount);
            Assert.Equal(8.1m, Assert.Single(calculation.UnitPrice.TaxDetails).TaxRatePercentage);
        }

        [Fact]
        public void Conversion_UnknownTaxModelAndCircularTimePeriods_AreErrorsOfTheHtmlReport()
        {
            // A catalogue's parts as the service may send them: two time periods that are each other's negation, and a
            // product naming a tax model the catalogue does not hold.
            var context = new ConversionContext("de", _currencies);
            // The categories are added to the context before any conversion, so the product below
            // finds its category ids.
            context.AddProductCategory(context.CreateAttributeType(Categories("33333333-4444-4555-8666-777777777702"),
                AttributeTypeConstants.AttributeTypeNameProductCategory, AttributeTypeConstants.AttributeTypeIdProductCategory));
            context.AddConsumerCategory(context.CreateAttributeType(Categories(Adult),
                AttributeTypeConstants.AttributeTypeNameConsumerCategory, AttributeTypeConstants.AttributeTypeIdConsumerCategory));
            context.AddPriceCategory(context.CreateAttributeType(Categories(Standard),
                AttributeTypeConstants.AttributeTypeNamePriceCategory, AttributeTypeConstants.AttributeTypeIdPriceCategory));
            // Each period names the other as its negation, so neither converts and both are
            // reported as CircularReferences.
            Assert.Empty(context.Convert(new Oss.InventoryServices.Proxy.TimePeriod[]
            {
                new NotTimePeriodNode { Id = "66666666-7777-4888-8999-000000000003", Name = Texts("Not the other"), Active = true, TimePeriodId = "66666666-7777-4888-8999-000000000004" },
                new NotTimePeriodNode { Id = "66666666-7777-4888-8999-000000000004", Name = Texts("Not the first"), Active = true, TimePeriodId = "66666666-7777-4888-8999-000000000003" }
            }));
            // The product names a tax model the context does not hold, so no product is converted
            // and one UnresolvedReference is recorded.
            Assert.Empty(context.Convert(new Oss.InventoryServices.Proxy.Product[0], new Oss.InventoryServices.Proxy.Product[]
            {
                new MerchandizeProduct { Id = "55555555-6666-4777-8888-999999999902", Name = Texts("Summer hike pass"), Active = true,
                    ProductCategoryId = "33333333-4444-4555-8666-777777777702",
                    TaxModelId = "deadbeef-0000-4000-8000-000000000000", ConsumerCategoryIds = new[] { Adult }, PriceCategoryIds = new[] { Standard } }
            }, SummerCatalog, false));

            ConversionReport report = context.ConversionReport;
            Assert.Equal(ConversionIssueKind.UnresolvedReference, report.GetFailedProducts().Single().Error.Kind);
            var circular = report.GetFailedItems(typeof(Oss.InventoryServices.Proxy.TimePeriod));
            Assert.Equal(2, circular.Count);
            Assert.All(circular, i => Assert.Equal(ConversionIssueKind.CircularReferences, i.Error.Kind));

            // A new temp folder for each run, deleted in finally even when an assert fails.
            string folder = Path.Combine(Path.GetTempPath(), "i9-report-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string file = Path.Combine(folder, "Report.html");
                using (var stream = new FileStream(file, FileMode.Create))
                {
                    // Besides the HTML, a ConversionReport_Files folder with its images appears
                    // beside the file, which the last assert checks.
                    report.ToHtml(stream);
                }
                string html = File.ReadAllText(file);
                Assert.Contains("UnresolvedReference", html);
                Assert.Contains("CircularReferences", html);
                Assert.Contains("Summer hike pass", html);
                Assert.True(File.Exists(Path.Combine(folder, "ConversionReport_Files", "ConversionReport_Plus.gif")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ToXml_OfAConversionThatFailedAsAWhole_TellsOfTheCriticalError()
        {
            var stream = new MemoryStream();
            // A report built from a message alone stands for a conversion that failed as a whole.
            new ConversionReport("Catalogue not found").ToXml(stream);
            var report = System.Xml.Linq.XDocument.Load(stream).Root;
            Assert.Equal("Conversion failed", report.Element("Summary").Element("Status").Value);
            Assert.Equal("true", report.Element("Statistics").Element("HasCriticalError").Value);
        }

        private static Oss.InventoryServices.Proxy.Category[] Categories(string id)
        {
            return new[] { new Oss.InventoryServices.Proxy.Category { Id = id, Name = Texts(id), Active = true } };
        }

        private static LocalizedText[] Texts(string text)
        {
            var localized = new LocalizedText { Text = text };
            // Every name these helpers build is in English.
            localized.SetLanguage("en");
            return new[] { localized };
        }

        [Fact]
        public void GetTaxModel_GivesTheModelWithTheTaxesItNames()
        {
            // The tax model is fetched on its own by id, together with the taxes it names.
            Oss.Inventory.TaxModel model = Inventory.GetTaxModel(new Guid("c4d5e6f7-0a1b-4c2d-8e3f-4a5b6c7d8e90"), "en", _client);

            Assert.Equal("VAT 8.1", model.ShortName);
            Assert.Equal(new Guid("c4d5e6f7-0a1b-4c2d-8e3f-4a5b6c7d8e90"), model.Id);
            Assert.Equal("VAT", Assert.Single(model.Taxes).ShortName);
        }

        [Fact]
        public void GetDynamicPricingRule_GivesItsNameAndDescription()
        {
            Oss.Inventory.Rule rule = Inventory.GetDynamicPricingRule(new Guid("77777777-8888-4999-8aaa-000000000001"), _client);

            Assert.Equal("Family discount", rule.Name);
            // The rule comes with two description entries.
            Assert.Equal(2, rule.Description.Count);
        }
    }
}
