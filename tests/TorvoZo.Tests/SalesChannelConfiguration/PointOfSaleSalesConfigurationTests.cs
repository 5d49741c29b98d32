/*
 * Tests PointOfSaleSalesConfiguration with no service involved. The raw string dictionaries for
 * the sales channel and the point of sale are filled directly, and the typed accessors on
 * SalesChannel and PointOfSale are expected to parse those strings or fall back when a key is
 * missing. The other tests cover contractor lookups over ContractorPosMap and the
 * contingent-system data, which is valid only when a user, a password and a link exist for the
 * same suffix.
 */
using System;
using TorvoZo.Oss.SalesChannelConfiguration;
using Xunit;

namespace TorvoZo.Tests.SalesChannelConfiguration
{
    public class PointOfSaleSalesConfigurationTests
    {
        /// <summary>
        /// Each test builds its own configuration, so entries added in one test never reach
        /// another.
        /// </summary>
        private static PointOfSaleSalesConfiguration NewConfiguration()
        {
            return new PointOfSaleSalesConfiguration(Guid.NewGuid(), "Desk 1", Guid.NewGuid(), "Valley station", "VS", false,
                new OrganizationDetail("Ski area", "SA", Guid.NewGuid()));
        }

        [Fact]
        public void CashDeskReadsTypedSalesChannelAndPointOfSaleProperties()
        {
            var configuration = NewConfiguration();
            // Values are stored as text, and the accessor parses "3" into the int 3.
            configuration.SalesChannelProperties["TraceLevel"] = "3";
            configuration.SalesChannelProperties["DeleteDefaultLayer"] = "true";
            configuration.PointOfSaleProperties["Support-Email"] = "help@example.org";
            configuration.PointOfSaleProperties["DPlus1Time"] = "04:30";

            Assert.Equal(3, configuration.SalesChannel.TraceLevel);
            Assert.Equal("1,10,19,21,32", configuration.SalesChannel.DeleteLayerAppIds);
            // ReadDataCarrierOnly, ReadOnlineDataCount and AllowDepot have no entries, so these
            // are the values the accessors give for missing keys; a missing AllowDepot gives null.
            Assert.True(configuration.SalesChannel.ReadDataCarrierOnly);
            Assert.Equal(1, configuration.SalesChannel.ReadOnlineDataCount);
            Assert.Null(configuration.SalesChannel.AllowDepot);
            Assert.Equal("help@example.org", configuration.PointOfSale.SupportEmail);
            // The text "04:30" parses to four hours thirty minutes.
            Assert.Equal(new TimeSpan(4, 30, 0), configuration.PointOfSale.DPlus1Time);
            // A description that was never set reads as an empty string, not null.
            Assert.Equal(string.Empty, configuration.PointOfSale.Description);
        }

        [Fact]
        public void ContractorLookupUsesTheDefaultOnlyWithoutAnId()
        {
            var configuration = NewConfiguration();
            var contractor = Guid.NewGuid();
            // The first entry is flagged as the default by its last argument; the second belongs
            // to the contractor looked up below.
            configuration.ContractorPosMap.Add(new PosMapItemValue(Guid.NewGuid(), "DEF", null, "D01", true));
            configuration.ContractorPosMap.Add(new PosMapItemValue(contractor, "OTHER", null, "O07", false));

            // Called without a contractor id, the lookup returns the cash desk id of the default
            // entry.
            Assert.Equal("D01", configuration.GetCashDeskId());
            Assert.Equal("O07", configuration.GetOfflinePrefix(contractor));
            // An unknown contractor gives null instead of falling back to the default entry.
            Assert.Null(configuration.GetOfflinePrefix(Guid.NewGuid()));
        }

        [Fact]
        public void ContingentSystemNeedsUserPasswordAndLink()
        {
            var configuration = NewConfiguration();
            configuration.PointOfSaleProperties["ContingentSystemUser_X"] = "user";
            configuration.PointOfSaleProperties["ContingentSystemLink_X"] = "http://127.0.0.1/contingent";

            // With only the user and the link the data is invalid. Adding the password under the
            // same suffix X makes it valid.
            Assert.False(configuration.GetContingentManagementConfigData("X").IsDataValid);
            configuration.PointOfSaleProperties["ContingentSystemPwd_X"] = "secret";
            Assert.True(configuration.GetContingentManagementConfigData("X").IsDataValid);
        }
    }
}
