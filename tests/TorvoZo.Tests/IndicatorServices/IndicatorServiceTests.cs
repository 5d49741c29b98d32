/*
 * Runs IndicatorService's static calls through a basic-HTTP WCF client against a back-office host
 * that each test starts on a free loopback port. The constructor finds the port by briefly binding
 * a listener, starts the host there and points the client at its indicator endpoint. Dispose
 * aborts the client before disposing the host. The tests check the paging and language of
 * indicator types, and that a save writes the returned ids back onto the indicators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.IndicatorServices;
using TorvoZo.Oss.IndicatorServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.IndicatorServices
{
    /// <summary>
    /// Tests in this collection do not run in parallel with one another.
    /// </summary>
    [Collection("Back-office proxy services")]
    public class IndicatorServiceTests : IDisposable
    {
        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly TorvozoIndicatorServiceInterfaceClient _client;

        public IndicatorServiceTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // The probe releases the port again so that the host can bind it.
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            _client = new TorvozoIndicatorServiceInterfaceClient(new BasicHttpBinding(),
                new EndpointAddress(_backOffice.UriOf("webservice/sc/indicators/v1/services/DTAIndicatorServicePort")));
        }

        public void Dispose()
        {
            // Abort ends the client without a closing exchange with the host and without throwing
            // on a faulted channel.
            _client.Abort();
            _backOffice.Dispose();
        }

        [Fact]
        public void GetIndicatorTypes_ActiveTypesFromTheStartIndex_InTheRequestedLanguage()
        {
            var criteria = new Oss.Indicators.IndicatorTypeSearchCriteria { ActiveFilter = ActiveFilter.Active };

            // Page size 10 from index 0 returns both active types with nothing more. Starting at
            // index 1 skips the enumeration and leaves only the integer type.
            GetIndicatorTypesResultData all = IndicatorService.GetIndicatorTypes(_client, criteria, new PagingRequestData(10, 0), "de-AT");
            GetIndicatorTypesResultData fromSecond = IndicatorService.GetIndicatorTypes(_client, criteria, new PagingRequestData(10, 1), "de-AT");

            Assert.False(all.HasMore);
            Assert.Equal(2, all.IndicatorTypes.Count);
            var reason = Assert.IsType<Oss.Indicators.IndicatorTypeEnumeration>(all.IndicatorTypes[0]);
            Assert.Equal(new Guid("3e1f7a20-5b6c-4d8e-9f01-a2b3c4d5e6f7"), reason.Id);
            Assert.Equal("Rückgabegrund", reason.Name);
            // The enumeration values come in the host's order, ILL before WEATHER.
            Assert.Equal(new[] { "ILL", "WEATHER" }, new[] { reason.EnumerationValues[0].Key, reason.EnumerationValues[1].Key });
            Assert.Equal("Wetter", reason.EnumerationValues[1].Name);
            var groupSize = Assert.IsType<Oss.Indicators.IndicatorTypeInteger>(Assert.Single(fromSecond.IndicatorTypes));
            Assert.Equal("Gruppengröße", groupSize.Name);
        }

        [Fact]
        public void SaveIndicators_HandsTheNewIdsToTheIndicators_UnknownTypeIsAFault()
        {
            var assignment = new Oss.Indicators.IndicatorAssignment(IndicatorAssignmentType.Order, Guid.NewGuid());
            var reason = new Oss.Indicators.Indicator(new Guid("3e1f7a20-5b6c-4d8e-9f01-a2b3c4d5e6f7"), assignment, "ILL", 1);
            var groupSize = new Oss.Indicators.Indicator(new Guid("4f208b31-6c7d-4e9f-a012-b3c4d5e6f708"), assignment, "4", 1);

            // The ids come back in the order of the list passed in, and each one is also set as
            // the Id of its indicator.
            List<Guid> ids = IndicatorService.SaveIndicators(_client, new List<Oss.Indicators.Indicator> { reason, groupSize });

            Assert.Equal(2, ids.Distinct().Count());
            Assert.Equal(new Guid?[] { ids[0], ids[1] }, new[] { reason.Id, groupSize.Id });
            var unknown = new Oss.Indicators.Indicator(Guid.NewGuid(), assignment, "x", 1);
            // A type id the host does not know comes back as a BusinessExceptionInfo fault, and
            // the failed save leaves the indicator's Id null.
            Assert.Throws<FaultException<BusinessExceptionInfo>>(() => IndicatorService.SaveIndicators(_client, new List<Oss.Indicators.Indicator> { unknown }));
            Assert.Null(unknown.Id);
        }
    }
}
