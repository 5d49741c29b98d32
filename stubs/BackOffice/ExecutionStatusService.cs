// Stand-in for the back office's execution status service (part 045's client): answers the status of
// the asynchronous jobs listed in Data/ExecutionStatus.xml.
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorvoZo.Oss.ExecutionStatusServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/status/v1/services/DTAExecutionStatusServiceInterfacePort", typeof(TorvozoExecutionStatusServiceInterface))]
    public class ExecutionStatusService : TorvozoExecutionStatusServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("ExecutionStatus.xml");

        public GetExecutionStatusResponse1 GetExecutionStatus(GetExecutionStatusRequest1 request)
        {
            string executionId = request.GetExecutionStatusRequest?.ExecutionId;
            XElement execution = _data.Root.Elements("Execution")
                .FirstOrDefault(e => String.Equals((string)e.Attribute("id"), executionId, StringComparison.OrdinalIgnoreCase));
            if (execution == null)
            {
                throw new FaultException<BusinessExceptionInfo>(
                    new BusinessExceptionInfo { errorNumber = "404", errorMessage = "Unknown execution id " + executionId },
                    new FaultReason("Unknown execution id"));
            }

            var entries = execution.Elements("Entry").Select(e => new ExecutionStatusEntry
            {
                EntityId = (string)e.Attribute("entityId"),
                EntityType = (string)e.Attribute("entityType"),
                Status = (ExecutionStatusEnum)Enum.Parse(typeof(ExecutionStatusEnum), (string)e.Attribute("status")),
                ErrorCode = (string)e.Attribute("errorCode"),
                ErrorMessage = (string)e.Attribute("errorMessage"),
                ClientContext = e.Attribute("salesChannel") == null ? null : new ClientContext
                {
                    SalesChannelShortName = (string)e.Attribute("salesChannel"),
                    CatalogShortName = (string)e.Attribute("catalog"),
                    ContractorShortName = (string)e.Attribute("contractor")
                },
                CreationTimestamp = (DateTime?)e.Attribute("created") ?? default(DateTime),
                CreationTimestampSpecified = e.Attribute("created") != null,
                Duration = (ulong?)e.Attribute("duration") ?? 0,
                DurationSpecified = e.Attribute("duration") != null
            }).ToArray();

            // A job is finished when no entry of it is pending any more.
            return new GetExecutionStatusResponse1(new GetExecutionStatusResponse
            {
                Finished = entries.All(e => e.Status != ExecutionStatusEnum.Pending),
                ExecutionId = (string)execution.Attribute("id"),
                ExecutionStatus = entries
            });
        }

        public Task<GetExecutionStatusResponse1> GetExecutionStatusAsync(GetExecutionStatusRequest1 request)
        {
            return Task.FromResult(GetExecutionStatus(request));
        }

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "ExecutionStatusService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request)
        {
            return Task.FromResult(GetVersion(request));
        }
    }
}
