// Stand-in for the back office's sales message service (part 063's contract): answers the notifications
// listed in Data/SalesMessages.xml that were created after the requested time and are meant for all or
// for one of the requested recipients.
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using TorvoZo.Oss.SalesMessageServices.Proxy;

namespace TorvoZo.Stubs.BackOffice
{
    [BackOfficeService("webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort", typeof(TorvozoSalesMessageServiceInterface))]
    public class SalesMessageService : TorvozoSalesMessageServiceInterface
    {
        private readonly XDocument _data = BackOfficeHost.LoadData("SalesMessages.xml");

        public GetNotificationsResponse GetNotifications(GetNotificationsRequest1 request)
        {
            DateTime after = request.GetNotificationsRequest.TimeStamp.ToUniversalTime();
            string[] recipients = request.GetNotificationsRequest.Recipients;
            return new GetNotificationsResponse(_data.Root.Elements("Notification")
                .Where(n => Time(n.Attribute("created")) > after)
                .Where(n => recipients == null || !n.Elements("Recipient").Any()
                    || n.Elements("Recipient").Any(r => recipients.Contains(r.Value, StringComparer.OrdinalIgnoreCase)))
                .Select(n => new Notification
                {
                    Id = (string)n.Attribute("id"),
                    Name = (string)n.Attribute("name"),
                    Description = n.Elements("Description").Select(d => new LocalizedText { LanguageCode = (string)d.Attribute("lang"), Text = d.Value }).ToArray(),
                    Severity = (SeverityTypeEnum)Enum.Parse(typeof(SeverityTypeEnum), (string)n.Attribute("severity")),
                    ValidFrom = Time(n.Attribute("validFrom")),
                    ValidTo = Time(n.Attribute("validTo"))
                }).ToArray());
        }

        public GetVersionResponse1 GetVersion(GetVersionRequest1 request)
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse1(new GetVersionResponse
            {
                SystemName = (string)version.Attribute("system"),
                ServiceName = "SalesMessageService",
                MajorVersion = (string)version.Attribute("major"),
                MinorVersion = (string)version.Attribute("minor"),
                MicroVersion = (string)version.Attribute("micro"),
                SystemDate = DateTime.Now,
                SystemVersion = (string)version.Attribute("version"),
                SystemBuildNumber = (string)version.Attribute("build")
            });
        }

        private static DateTime Time(XAttribute attribute)
        {
            return XmlConvert.ToDateTime((string)attribute, XmlDateTimeSerializationMode.Utc);
        }

        public Task<GetVersionResponse1> GetVersionAsync(GetVersionRequest1 request) => Task.FromResult(GetVersion(request));

        public Task<GetNotificationsResponse> GetNotificationsAsync(GetNotificationsRequest1 request) => Task.FromResult(GetNotifications(request));
    }
}
