using System;
using System.IO;
using System.Linq;
using System.Net;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Tests.BackOffice;

namespace TorvoZo.Tests.SalesServicesJobs
{
    /// <summary>
    /// A <see cref="SalesServiceManager"/> as the cash desk builds it (one descriptor per service, the paths of
    /// its settings), pointed at the back-office stand-in of <see cref="BackOfficeFixture"/>, logged on as the
    /// stand-in's cashier with its first catalog loaded; offline data and caches in a temp directory.
    /// Made per test class: <c>new SalesServiceManagerFixture(backOffice)</c>, disposed with it.
    /// </summary>
    public sealed class SalesServiceManagerFixture : IDisposable
    {
        public const string Client = "RESORT";
        public const string SalesChannel = "VALLEY";
        public const string PointOfSale = "CASH1";
        public const string User = "cashier";
        public const string Password = "secret";

        public SalesServiceManagerFixture(BackOfficeFixture backOffice)
            : this(backOffice, User, Password, true)
        {
        }

        public SalesServiceManagerFixture(BackOfficeFixture backOffice, string user, string password, bool logon)
        {
            Directory = Path.Combine(Path.GetTempPath(), "ssm-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Directory);
            Config = CreateConfig(backOffice, user, password, Directory);
            Manager = new SalesServiceManager(Config);
            if (!logon)
                return;
            LogonResult = Manager.Logon(false);
            if (!LogonResult.Successful)
                throw new InvalidOperationException("Logon at the back-office stand-in failed", LogonResult.Exception);
            CatalogInfo = Manager.GetCatalogInfos().First();
            Catalog = Manager.LoadCatalog(CatalogInfo);
        }

        /// <summary>The configuration the cash desk gives: every service under the stand-in's base address.</summary>
        public static SalesServiceManagerConfig CreateConfig(BackOfficeFixture backOffice, string user, string password, string directory)
        {
            // Each job test makes a manager of its own, whose offline worker may still finish a call after the
            // test; Mono lets two connections a server by default, so the managers of one run would wait on
            // each other's calls (the cash desk has one manager).
            ServicePointManager.FindServicePoint(backOffice.Host.BaseAddress).ConnectionLimit = 64;
            var authentication = new AuthenticationContext(Client, Client, user, password, new SalesContext(SalesChannel, PointOfSale));
            Func<string, ServiceDescriptor> descriptor = path => new ServiceDescriptor(backOffice.Host.UriOf(path), authentication, 30000);
            return new SalesServiceManagerConfig
            {
                DefaultLanguageCode = "en",
                InventoryServiceDescriptor = descriptor("webservice/sc/v16/services/DTAInventoryServiceInterfacePort"),
                PermissionServiceDescriptor = descriptor("webservice/sc/v16/services/DTAPermissionServiceInterfacePort"),
                SalesServiceDescriptor = descriptor("webservice/sc/v16/services/DTASalesServiceInterfacePort"),
                ContactServiceDescriptor = descriptor("webservice/sc/v16/services/DTAContactServiceInterfacePort"),
                SalesConfigurationServiceDescriptor = descriptor("webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort"),
                SalesMessageServiceDescriptor = descriptor("webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort"),
                IndicatorServiceDescriptor = descriptor("webservice/sc/indicators/v1/services/DTAIndicatorServicePort"),
                ExecutionStatusServiceDescriptor = descriptor("webservice/status/v1/services/DTAExecutionStatusServiceInterfacePort"),
                PaymentShiftServiceDescriptor = descriptor("webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort"),
                PaymentConfigurationServiceDescriptor = descriptor("webservice/payment/v1/services/DTAPaymentConfigurationServiceInterfacePort"),
                PointOfSaleConfigurationServiceDescriptor = descriptor("webservice/pointofsale/v23/pointOfSaleConfigurationService"),
                DeviceConfigurationServiceDescriptor = descriptor("webservice/device/v23/deviceConfigurationService"),
                DeviceProfileConfigurationServiceDescriptor = descriptor("webservice/profile/v28/deviceProfileConfigurationService"),
                ContractServiceDescriptor = new ContractServiceDescriptor(backOffice.Contracts.Address,
                    new ContractServiceAuthenticationData(Client, SalesChannel, PointOfSale, user, password) { WorkingClientName = Client }, 30000),
                OfflineDataDirectory = directory,
                OfflineCacheDirectory = directory,
                LocalCatalogDirectory = directory,
                OfflineDeviceId = "CASH1-TEST"
            };
        }

        public string Directory { get; }

        public SalesServiceManagerConfig Config { get; }

        public SalesServiceManager Manager { get; }

        public LogonResult LogonResult { get; }

        public CatalogInfo CatalogInfo { get; }

        public CatalogContext Catalog { get; }

        public void Dispose()
        {
            Manager.Dispose();
            try
            {
                System.IO.Directory.Delete(Directory, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
