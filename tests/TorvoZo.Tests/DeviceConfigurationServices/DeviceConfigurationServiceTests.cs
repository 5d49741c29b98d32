/*
 * Sends deployment reports and installed-file lists through DeviceConfigurationService to the
 * shared back office and reads what the server stored through its static accessors. The per-test
 * client is built in the constructor with a device authentication header and dropped with Abort in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.DeviceConfigurationServices.Proxy;
using Xunit;
using StandIn = TorvoZo.Stubs.BackOffice.DeviceConfigurationService;

namespace TorvoZo.Tests.DeviceConfigurationServices
{
    [Collection("BackOffice")]
    public class DeviceConfigurationServiceTests : IDisposable
    {
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoDeviceConfigurationServiceInterfaceClient _client;

        public DeviceConfigurationServiceTests(BackOffice.BackOfficeFixture backOffice)
        {
            _backOffice = backOffice.Host;
            _client = new TorvozoDeviceConfigurationServiceInterfaceClient(
                TorvozoDeviceConfigurationServiceInterfaceClient.EndpointConfiguration.Torvozo_DeviceConfigurationServicePort,
                _backOffice.UriOf("webservice/device/v23/deviceConfigurationService").AbsoluteUri);
            _client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "pos01", "secret", "POS");
        }

        public void Dispose()
        {
            _client.Abort();
        }

        [Fact]
        public void SaveDeploymentMessage_SendsEachFileStateOfTheJob()
        {
            // A new job id per test keeps the stored messages of this job apart from those of any
            // other test in the shared back office.
            var jobId = Guid.NewGuid();
            var finished = new Oss.DeviceConfiguration.FileDeploymentMessage(DeploymentTaskState.Finished) { FileName = "Pos.msi", Comment = "installed" };
            var failed = new Oss.DeviceConfiguration.FileDeploymentMessage(DeploymentTaskState.Not_Broadcasted) { FileName = "Drivers.zip", StateTransitionDate = new DateTime(2026, 1, 10, 9, 15, 0) };

            DeviceConfigurationService.SaveDeploymentMessage(_client, new List<Oss.DeviceConfiguration.FileDeploymentMessage> { finished, failed }, "POS01", jobId);

            // The stored list keeps the send order, so the two messages are checked by index.
            List<Oss.DeviceConfigurationServices.Proxy.FileDeploymentMessage> saved = StandIn.DeploymentMessages(jobId);
            Assert.Equal(2, saved.Count);
            Assert.Equal("Pos.msi", saved[0].FileName);
            Assert.Equal(DeploymentTaskStateEnum.Finished, saved[0].DeploymentTaskState);
            // The first message sets no transition date, so its Specified flag stays false and
            // XmlSerializer leaves the element out; the second sets one and the flag is true.
            Assert.False(saved[0].StateTransitionDateSpecified);
            Assert.Equal(DeploymentTaskStateEnum.Not_Broadcasted, saved[1].DeploymentTaskState);
            Assert.True(saved[1].StateTransitionDateSpecified);
        }

        [Fact]
        public void ReportInstalledSoftwareFiles_UnknownDevice_FaultCarriesTheExceptionInfo()
        {
            var fault = Assert.Throws<FaultException<ExceptionInfo>>(
                () => DeviceConfigurationService.ReportInstalledSoftwareFiles(_client, new List<string> { "Pos.msi" }, "NOPE"));

            // An unknown device id comes back as a typed fault with its error number as text.
            Assert.Equal("1", fault.Detail.errorNumber);
        }

        [Fact]
        public void ReportInstalledSoftwareFiles_SendsTheFileNames()
        {
            DeviceConfigurationService.ReportInstalledSoftwareFiles(_client, new List<string> { "Pos.msi", "Drivers.zip" }, "APM01");

            // The names arrive in the order they were given.
            Assert.Equal(new[] { "Pos.msi", "Drivers.zip" }, StandIn.InstalledSoftwareFiles("APM01"));
        }
    }
}
