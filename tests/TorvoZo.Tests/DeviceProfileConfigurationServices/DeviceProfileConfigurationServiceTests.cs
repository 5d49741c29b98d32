/*
 * Runs DeviceProfileConfigurationService.GetProfilesForDevice against the shared back office host
 * and checks how the proxy's profiles are converted into the Oss.DeviceProfileConfiguration types.
 * The constructor points a client at the v28 profile path with an APM header, and Dispose aborts
 * it. One test filters by profile type for APM01 and walks the vending profile's nested settings.
 * The other passes no filter for POS01 and gets a prime card profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.DeviceProfileConfigurationServices;
using TorvoZo.Oss.DeviceProfileConfigurationServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.DeviceProfileConfigurationServices
{
    [Collection("BackOffice")]
    public class DeviceProfileConfigurationServiceTests : IDisposable
    {
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoDeviceProfileConfigurationServiceInterfaceClient _client;

        public DeviceProfileConfigurationServiceTests(BackOffice.BackOfficeFixture backOffice)
        {
            _backOffice = backOffice.Host;
            _client = new TorvozoDeviceProfileConfigurationServiceInterfaceClient(
                TorvozoDeviceProfileConfigurationServiceInterfaceClient.EndpointConfiguration.Torvozo_DeviceProfileConfigurationServicePort,
                _backOffice.UriOf("webservice/profile/v28/deviceProfileConfigurationService").AbsoluteUri);
            _client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "apm01", "secret", "APM");
        }

        public void Dispose()
        {
            _client.Abort();
        }

        [Fact]
        public void GetProfilesForDevice_ConvertsTheVendingProfileAndItsSettings()
        {
            // The type list restricts the result; here only ApmVending is asked for.
            List<DeviceProfile> profiles = DeviceProfileConfigurationService.GetProfilesForDevice(_client, "APM01", new List<DeviceProfileType> { DeviceProfileType.ApmVending });

            // Assert.Single fails unless exactly one profile came back, and IsType requires
            // exactly VmProfile, not a subtype of it.
            var vending = Assert.IsType<VmProfile>(Assert.Single(profiles));
            Assert.Equal(DeviceProfileType.ApmVending, vending.Type);
            Assert.Equal(new Guid("5b6c7d8e-9fa0-4b1c-8d2e-3f4a5b6c7d8e"), vending.DeviceProfileAssignments.Single().AssigneeId);
            Assert.True(vending.OneTouchSettings.ShowCatalogOnCards);
            OneTouchGroup group = vending.OneTouchSettings.OneTouchGroups.Single();
            Assert.Equal("Tageskarten", group.Name.Single().Text);
            // Green is the green component of the product's background colour, kept as the raw
            // number.
            Assert.Equal(0x66, group.OneTouchProducts.Single().BackgroundColor.Green);
            Assert.Equal(LockerProductionType.SeperateIfNoOtherTicket, vending.LockerSettings.LockerProductionType);
            Assert.Equal(ApmReceiptType.AutomaticReceipt, vending.ReceiptTicketVending);
        }

        [Fact]
        public void GetProfilesForDevice_TenantProfileDecryptsTheServicePassword()
        {
            // A null type list means no filter; for this device the host holds only the prime card
            // profile.
            List<DeviceProfile> profiles = DeviceProfileConfigurationService.GetProfilesForDevice(_client, "POS01", null);

            var primeCard = Assert.IsType<Oss.DeviceProfileConfiguration.PrimeCardServiceProfile>(Assert.Single(profiles));
            // The converted profile carries the password decrypted, as plain text.
            Assert.Equal("partner-secret", primeCard.Password);
            Assert.Equal(PrimeCardTicketProductionType.Tickets, primeCard.Elements.Single().TicketProductionType);
        }
    }
}
