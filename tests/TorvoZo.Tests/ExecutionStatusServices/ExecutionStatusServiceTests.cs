/*
 * Runs ExecutionStatusService.GetExecutionStatus against the shared back office host twice: once
 * for a known job, whose two entries are converted into Oss.ExecutionStatus types, and once for an
 * unknown job. The client points at ServicePath with a header that has no device part, and Dispose
 * aborts it.
 */
using System;
using System.Linq;
using System.ServiceModel;
using TorvoZo.Oss.ExecutionStatus;
using TorvoZo.Oss.ExecutionStatusServices;
using TorvoZo.Oss.ExecutionStatusServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.ExecutionStatusServices
{
    [Collection("BackOffice")]
    public class ExecutionStatusServiceTests : IDisposable
    {
        private const string ServicePath = "webservice/status/v1/services/DTAExecutionStatusServiceInterfacePort";
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoExecutionStatusServiceInterfaceClient _client;

        public ExecutionStatusServiceTests(BackOffice.BackOfficeFixture backOffice)
        {
            _backOffice = backOffice.Host;
            _client = new TorvozoExecutionStatusServiceInterfaceClient(
                TorvozoExecutionStatusServiceInterfaceClient.EndpointConfiguration.Torvozo_ExecutionStatusServicePort,
                _backOffice.UriOf(ServicePath).AbsoluteUri);
            _client.AuthenticationHeader = new AuthenticationHeader("RESORT", "RESORT", "cashier", "secret");
        }

        public void Dispose()
        {
            _client.Abort();
        }

        [Fact]
        public void GetExecutionStatus_ConvertsTheJobAndItsEntries()
        {
            ExecutionStatusResult result = ExecutionStatusService.GetExecutionStatus(_client, new Guid("6f1c2a40-8d4e-4b7a-9c1e-2f5b7d3a9e01"));

            Assert.True(result.Finished);
            Assert.Equal(new Guid("6f1c2a40-8d4e-4b7a-9c1e-2f5b7d3a9e01"), result.ExecutionId);
            // Entries keep the order the service sends them: the executed entry first, the failed
            // one second.
            Assert.Equal(2, result.ExecutionStatus.Count);
            Oss.ExecutionStatus.ExecutionStatusEntry executed = result.ExecutionStatus[0];
            Assert.Equal(new Guid("0b6a7c1e-3d2f-4e5a-8b9c-1d2e3f4a5b6c"), executed.EntityId);
            Assert.Equal(Oss.ExecutionStatus.ExecutionStatusEnum.Executed, executed.Status);
            Assert.Equal("WINTER", executed.ClientContext.CatalogShortName);
            // Duration is a nullable unsigned number; it holds 1200 for the executed entry and
            // stays null for the failed one, as the failed entry's client context does.
            Assert.Equal(1200UL, executed.Duration);
            Oss.ExecutionStatus.ExecutionStatusEntry failed = result.ExecutionStatus[1];
            Assert.Equal(Oss.ExecutionStatus.ExecutionStatusEnum.Failed, failed.Status);
            Assert.Equal("E17", failed.ErrorCode);
            Assert.Null(failed.ClientContext);
            Assert.Null(failed.Duration);
        }

        [Fact]
        public void GetExecutionStatus_UnknownJob_FaultCarriesTheBusinessException()
        {
            // A fresh Guid is unknown to the host, so the call throws the typed fault instead of
            // returning; Throws matches FaultException<BusinessExceptionInfo> exactly.
            var fault = Assert.Throws<FaultException<BusinessExceptionInfo>>(
                () => ExecutionStatusService.GetExecutionStatus(_client, Guid.NewGuid()));

            // errorNumber is a string in the fault detail.
            Assert.Equal("404", fault.Detail.errorNumber);
        }
    }
}
