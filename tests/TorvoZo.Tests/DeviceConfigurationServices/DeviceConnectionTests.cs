/*
 * Calls DeviceConfigurationService with a per-test client against the shared back office and
 * checks how each answer is converted for a known set of device ids. One call can return different
 * result types by device, and values the server leaves out come back as null rather than defaults.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.DeviceConfigurationServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.DeviceConfigurationServices
{
    /// <summary>What a device reads of its configuration at start: its servers, software to install and trace levels.</summary>
    [Collection("BackOffice")]
    public class DeviceConnectionTests : IDisposable
    {
        private readonly TorvozoDeviceConfigurationServiceInterfaceClient _client;

        public DeviceConnectionTests(BackOffice.BackOfficeFixture backOffice)
        {
            _client = new TorvozoDeviceConfigurationServiceInterfaceClient(
                TorvozoDeviceConfigurationServiceInterfaceClient.EndpointConfiguration.Torvozo_DeviceConfigurationServicePort,
                backOffice.Host.UriOf("webservice/device/v23/deviceConfigurationService").AbsoluteUri);
            _client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "pos01", "secret", "POS");
        }

        public void Dispose()
        {
            _client.Abort();
        }

        [Fact]
        public void GetDeviceConnectionData_TicketMachineWithItsOwnUser_IsAnAutonomousSalesDevice()
        {
            // The same call returns a different connection data subclass by device: the ticket
            // machine gets AutonomousSalesDeviceConnectionData with its own user and working
            // client, the cash desk ManualCashConnectionData with update and messaging settings.
            var machine = Assert.IsType<AutonomousSalesDeviceConnectionData>(DeviceConfigurationService.GetDeviceConnectionData(_client, "APM01"));
            var cashDesk = Assert.IsType<ManualCashConnectionData>(DeviceConfigurationService.GetDeviceConnectionData(_client, "POS01"));

            Assert.Equal("kiosk", machine.UserName);
            Assert.Equal("RESORT", machine.WorkingClientName);
            Assert.Equal(new Uri("http://127.0.0.1:8080/update/"), cashDesk.UpdateServerUri);
            Assert.Equal(5222, cashDesk.XmppServerPort);
            Assert.Equal("devices/POS01", cashDesk.XmppClientPubSubNode);
        }

        [Fact]
        public void GetTraceConfig_GroupWithoutLevel_KeepsItsLevelUnset()
        {
            TraceConfig config = DeviceConfigurationService.GetTraceConfig(_client, "POS01");

            Assert.Equal(5u, config.MaxNumberOfArchivedTraceFiles);
            Assert.Equal(TraceLevel.Verbose, config.TraceEntries[0].Level);
            Assert.Equal("Cashdesk", config.TraceEntries[2].Group);
            // The third entry names a group but no level, and the conversion keeps Level null
            // instead of filling in a default.
            Assert.Null(config.TraceEntries[2].Level);
        }

        [Fact]
        public void ExistsPointOfSaleWithDeviceId_OnlyForAPointOfSaleDevice()
        {
            Assert.True(DeviceConfigurationService.ExistsPointOfSaleWithDeviceId(_client, "POS01"));
            // A device that exists but is no point of sale and an unknown id both give false; the
            // unknown one raises no fault.
            Assert.False(DeviceConfigurationService.ExistsPointOfSaleWithDeviceId(_client, "GATE01"));
            Assert.False(DeviceConfigurationService.ExistsPointOfSaleWithDeviceId(_client, "NOSUCH"));
        }

        [Fact]
        public void GetDeviceSoftware_GivesTheFilesToInstallWithTheirDeploymentJob()
        {
            List<SoftwareFileInfo> files = DeviceConfigurationService.GetDeviceSoftware(_client, "POS01");

            Assert.Equal(new[] { "CashDesk.msi", "FiscalPrinter.dll" }, files.ConvertAll(f => f.FileName));
            // The download URI is the cash desk's update server URI followed by the file name.
            Assert.Equal(new Uri("http://127.0.0.1:8080/update/CashDesk.msi"), files[0].DownloadUri);
            Assert.Equal(new Guid("9d1e0000-0000-4000-8000-000000000001"), files[0].LastDeploymentJobId);
            // A file without a deployment job has a null job id.
            Assert.Null(files[1].LastDeploymentJobId);
        }
    }
}
