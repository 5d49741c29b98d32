// Stand-in for the back office's point-of-sale installation service (part 015's ASMX client, SOAP 1.1):
// hands a terminal, known by its hardware address in Data/PosInstall.xml, its login and server
// configuration, with the passwords encrypted as the client decrypts them (CryptoHelperXss).
// The client's proxy is no WCF contract, and Mono's WCF server writes XmlSerializer message contracts
// without their namespace, so the service reads and writes the bare SOAP bodies itself.
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using TorvoZo.Oss.PointOfSaleInstallationServices.Proxy;
using TorvoZo.Security.Cryptography;

namespace TorvoZo.Stubs.BackOffice
{
    [ServiceContract(Name = "Torvozo.PosInstallService.V9", Namespace = PosInstallService.Namespace)]
    public interface IPosInstallService
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Process(Message request);
    }

    [BackOfficeService("webservice/install/v9/posInstallService", typeof(IPosInstallService))]
    public class PosInstallService : IPosInstallService
    {
        public const string Namespace = "http://www.torvozo.com/dcm-install/v9";

        private readonly XDocument _data = BackOfficeHost.LoadData("PosInstall.xml");

        public Message Process(Message request)
        {
            string action = request.Headers.Action;
            try
            {
                if (action == "http://www.torvozo.com/dcm-install/v9:getVersionIn")
                    return Reply(request, GetVersion());
                if (action == "http://www.torvozo.com/dcm-install/v9/tns:getCredentialsAndConfigurationIn")
                    return Reply(request, GetCredentialsAndConfiguration(Read<GetCredentialsAndConfigurationRequest>(request)));
                throw new InvalidOperationException("Unknown action " + action);
            }
            catch (Exception e)
            {
                return Message.CreateMessage(request.Version, MessageFault.CreateFault(FaultCode.CreateSenderFaultCode("Client", ""), e.Message), (string)null);
            }
        }

        private GetVersionResponse GetVersion()
        {
            XElement version = _data.Root.Element("Version");
            return new GetVersionResponse((string)version.Attribute("system"), "PosInstallService",
                (string)version.Attribute("major"), (string)version.Attribute("minor"), (string)version.Attribute("micro"), DateTime.Now);
        }

        private GetCredentialsAndConfigurationResponse GetCredentialsAndConfiguration(GetCredentialsAndConfigurationRequest request)
        {
            if (!SignatureIsValid(request.Signature))
                throw new InvalidOperationException("Invalid signature");
            XElement terminal = _data.Root.Elements("Terminal")
                .FirstOrDefault(t => String.Equals((string)t.Attribute("MACAddress"), request.MACAddress, StringComparison.OrdinalIgnoreCase));
            if (terminal == null)
                throw new InvalidOperationException("Unknown device " + request.MACAddress);

            var configuration = new CredentialsAndConfiguration();
            foreach (XAttribute attribute in terminal.Attributes())
            {
                PropertyInfo property = typeof(CredentialsAndConfiguration).GetProperty(attribute.Name.LocalName);
                if (property != null && property.PropertyType == typeof(string))
                    property.SetValue(configuration, attribute.Value, null);
            }
            configuration.CryptoInformation = NewCryptoInformation();
            configuration.Password = Encrypt((string)terminal.Attribute("Password"), configuration.CryptoInformation);
            configuration.XmppCryptoInformation = NewCryptoInformation();
            configuration.XmppClientPassword = Encrypt((string)terminal.Attribute("XmppClientPassword"), configuration.XmppCryptoInformation);
            return new GetCredentialsAndConfigurationResponse(configuration);
        }

        /// <summary>The signature is "challenge:key" (Base64), the key derived from the challenge as the client derives it.</summary>
        private static bool SignatureIsValid(string signature)
        {
            string[] parts = (signature ?? "").Split(':');
            if (parts.Length != 2)
                return false;
            try
            {
                return Convert.ToBase64String(CryptoHelperXss.CreateKey(Convert.FromBase64String(parts[0]))) == parts[1];
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static CryptoInformation NewCryptoInformation()
        {
            var salt = new byte[16];
            var iv = new byte[16];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(salt);
                random.GetBytes(iv);
            }
            return new CryptoInformation(Convert.ToBase64String(salt), Convert.ToBase64String(iv));
        }

        private static EncryptedString Encrypt(string plainText, CryptoInformation crypto)
        {
            return new EncryptedString(CryptoHelperXss.Encrypt(plainText, Convert.FromBase64String(crypto.SaltAsBase64), Convert.FromBase64String(crypto.IvAsBase64)));
        }

        /// <summary>The body element of a bare message is named after its type.</summary>
        private static XmlSerializer SerializerFor(Type type)
        {
            return new XmlSerializer(type, new XmlRootAttribute(type.Name) { Namespace = Namespace });
        }

        private static T Read<T>(Message request)
        {
            using (XmlDictionaryReader reader = request.GetReaderAtBodyContents())
                return (T)SerializerFor(typeof(T)).Deserialize(reader);
        }

        private static Message Reply(Message request, object body)
        {
            var document = new XDocument();
            using (XmlWriter writer = document.CreateWriter())
                SerializerFor(body.GetType()).Serialize(writer, body);
            return Message.CreateMessage(request.Version, (string)null, document.Root.CreateReader());
        }
    }
}
