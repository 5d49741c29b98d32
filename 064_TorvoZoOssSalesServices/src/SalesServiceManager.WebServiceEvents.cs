using System;
using System.Collections.Generic;
using TorvoZo.Oss.ContactServices;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.DeviceProfileConfigurationServices;
using TorvoZo.Oss.ExecutionStatusServices;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.PaymentConfigurationServices;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesConfigurationServices;
using TorvoZo.Oss.SalesMessageServices;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Web service notifications of all services the manager uses, in one place for the client
    /// (wait form, stop clock trace), and the company numbers of the point of sale.
    /// </summary>
    public partial class SalesServiceManager
    {
        public delegate void WebserviceRequest(string webService, string methodName);

        public delegate void WebserviceResponse(string webService, string methodName);

        /// <summary>
        /// Raised when one of the services calls a web service method.
        /// </summary>
        public static event WebserviceRequest OnWebServiceRequest;

        /// <summary>
        /// Raised when the web service method has answered (or failed).
        /// </summary>
        public static event WebserviceResponse OnWebServiceResponse;

        /// <summary>
        /// Hooks the services' own static notifications once; each is passed on with the service name.
        /// </summary>
        static SalesServiceManager()
        {
            InventoryServices.Inventory.OnWebServiceRequest += m => RaiseWebServiceRequest("InventoryService", m);
            InventoryServices.Inventory.OnWebServiceResponse += m => RaiseWebServiceResponse("InventoryService", m);
            ContactService.OnWebServiceRequest += m => RaiseWebServiceRequest("ContactService", m);
            ContactService.OnWebServiceResponse += m => RaiseWebServiceResponse("ContactService", m);
            SalesConfigurationService.OnWebServiceRequest += m => RaiseWebServiceRequest("SalesConfigurationService", m);
            SalesConfigurationService.OnWebServiceResponse += m => RaiseWebServiceResponse("SalesConfigurationService", m);
            PaymentConfigurationService.OnWebServiceRequest += m => RaiseWebServiceRequest("PaymentConfigurationService", m);
            PaymentConfigurationService.OnWebServiceResponse += m => RaiseWebServiceResponse("PaymentConfigurationService", m);
            SalesMessageService.OnWebServiceRequest += m => RaiseWebServiceRequest("SalesMessageService", m);
            SalesMessageService.OnWebServiceResponse += m => RaiseWebServiceResponse("SalesMessageService", m);
            ExecutionStatusService.OnWebServiceRequest += m => RaiseWebServiceRequest("ExecutionStatusService", m);
            ExecutionStatusService.OnWebServiceResponse += m => RaiseWebServiceResponse("ExecutionStatusService", m);
            DeviceConfigurationService.OnWebServiceRequest += m => RaiseWebServiceRequest("DeviceConfigurationService", m);
            DeviceConfigurationService.OnWebServiceResponse += m => RaiseWebServiceResponse("DeviceConfigurationService", m);
            DeviceProfileConfigurationService.OnWebServiceRequest += m => RaiseWebServiceRequest("DeviceProfileConfigurationService", m);
            DeviceProfileConfigurationService.OnWebServiceResponse += m => RaiseWebServiceResponse("DeviceProfileConfigurationService", m);
        }

        private static void RaiseWebServiceRequest(string webService, string methodName)
        {
            WebserviceRequest handler = OnWebServiceRequest;
            if (handler != null)
                handler(webService, methodName);
        }

        private static void RaiseWebServiceResponse(string webService, string methodName)
        {
            WebserviceResponse handler = OnWebServiceResponse;
            if (handler != null)
                handler(webService, methodName);
        }

        /// <summary>
        /// The company numbers of the point of sale's contractors (sales configuration), each once.
        /// </summary>
        public List<int> GetCompanyIds()
        {
            List<int> result = new List<int>();
            PointOfSaleSalesConfiguration configuration = CurrentPointOfSaleSalesConfig;
            if (configuration != null)
            {
                foreach (PosMapItemValue posMapItemValue in configuration.ContractorPosMap)
                {
                    int companyId;
                    if (int.TryParse(posMapItemValue.CompanyId, out companyId) && !result.Contains(companyId))
                        result.Add(companyId);
                }
            }
            return result;
        }

        /// <summary>
        /// The company numbers of other card companies whose layers may be deleted too. The sales
        /// configuration names none, so the list is empty.
        /// </summary>
        public List<int> GetOccCompanyIds()
        {
            return new List<int>();
        }
    }
}
