// Stand-in for the maker's central back-office server, which can't be had here. It hosts, on 127.0.0.1,
// each SOAP service the proxies call: every class marked [BackOfficeService] implements a client's own
// contract interface and works on the data file it reads from Data/. GET <service>?wsdl answers 200.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml.Linq;

namespace TorvoZo.Stubs.BackOffice
{
    /// <summary>Marks a service of the stand-in: the path it is hosted under and the contract it serves.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BackOfficeServiceAttribute : Attribute
    {
        public BackOfficeServiceAttribute(string path, Type contract)
        {
            Path = path;
            Contract = contract;
        }

        public string Path { get; }

        public Type Contract { get; }
    }

    /// <summary>Hosts every service of the stand-in under one base address.</summary>
    public sealed class BackOfficeHost : IDisposable
    {
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        // Mono's HTTP listener registry is not safe for hosts opened or closed at the same time (tests run in parallel).
        private static readonly object _listenerLock = new object();

        public BackOfficeHost(Uri baseAddress)
        {
            BaseAddress = baseAddress;
        }

        public Uri BaseAddress { get; }

        /// <summary>The address of the service hosted under the given path.</summary>
        public Uri UriOf(string path) => new Uri(BaseAddress, path);

        public void Start()
        {
            // Mono's WCF holds a pool thread per synchronous call while the pool adds only one thread
            // each half second: with many clients at once the first calls would wait for seconds.
            int workers, ports;
            ThreadPool.GetMinThreads(out workers, out ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 100), Math.Max(ports, 100));
            lock (_listenerLock)
                StartHosts();
        }

        private void StartHosts()
        {
            foreach (Type type in typeof(BackOfficeHost).Assembly.GetTypes())
            {
                var service = (BackOfficeServiceAttribute)Attribute.GetCustomAttribute(type, typeof(BackOfficeServiceAttribute));
                if (service == null)
                    continue;
                var host = new ServiceHost(type, UriOf(service.Path));
                host.AddServiceEndpoint(service.Contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "");
                host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });
                host.Open();
                _hosts.Add(host);
            }
        }

        public void Dispose()
        {
            lock (_listenerLock)
            {
                foreach (ServiceHost host in _hosts)
                    host.Abort();
                _hosts.Clear();
            }
        }

        /// <summary>Loads a data file of the stand-in from the Data folder beside the assembly.</summary>
        public static XDocument LoadData(string fileName)
        {
            // CodeBase, not Location: a test runner may run a shadow copy of the assembly, without the Data folder.
            string folder = Path.GetDirectoryName(new Uri(typeof(BackOfficeHost).Assembly.CodeBase).LocalPath);
            return XDocument.Load(Path.Combine(Path.Combine(folder, "Data"), fileName));
        }

        /// <summary>The user a caller names: a key card number stands for the user holding it (the keycard of
        /// the users of SalesConfiguration.xml, who log on with the card's PIN).</summary>
        public static string UserNameOf(string userName)
        {
            XElement holder = _users.Value.FirstOrDefault(u => (string)u.Attribute("keycard") == userName);
            return holder == null ? userName : (string)holder.Attribute("userName");
        }

        private static readonly Lazy<XElement[]> _users = new Lazy<XElement[]>(() => LoadData("SalesConfiguration.xml").Root.Elements("User").ToArray());

        /// <summary>The user of SalesConfiguration.xml a caller logs on as, by name or by key card, or null;
        /// <paramref name="passwordMatches"/> tells whether the password (for a key card its PIN) is the user's.</summary>
        public static XElement LogonUser(string userName, string password, out bool passwordMatches)
        {
            XElement user = _users.Value.FirstOrDefault(u =>
                string.Equals((string)u.Attribute("userName"), userName, StringComparison.OrdinalIgnoreCase) || (string)u.Attribute("keycard") == userName);
            passwordMatches = user != null && (string)user.Attribute((string)user.Attribute("keycard") == userName ? "pin" : "password") == password;
            return user;
        }

        /// <summary>Reads the SOAP header the client sent with the current call, or null.</summary>
        public static T Header<T>(string name, string ns) where T : class
        {
            var headers = OperationContext.Current.IncomingMessageHeaders;
            int index = headers.FindHeader(name, ns);
            return index < 0 ? null : headers.GetHeader<T>(index);
        }
    }

    internal static class Program
    {
        private static void Main(string[] args)
        {
            var host = new BackOfficeHost(new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/"));
            host.Start();
            // The REST contract service listens on the next port: beside Mono's WCF listener an HttpListener
            // can't bind the same address and port.
            var contracts = new ContractService(new UriBuilder(host.BaseAddress) { Port = host.BaseAddress.Port + 1 }.Uri);
            contracts.Start();
            var contactSearch = new ContactSearchService(new UriBuilder(host.BaseAddress) { Port = host.BaseAddress.Port + 1 }.Uri);
            contactSearch.Start();
            Console.WriteLine("Back-office stand-in listening on " + host.BaseAddress + " (REST contract service on " + contracts.Address + ", contact search on " + contactSearch.Address + "); Enter stops it.");
            Console.ReadLine();
            contactSearch.Dispose();
            contracts.Dispose();
            host.Dispose();
        }
    }
}
