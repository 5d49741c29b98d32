using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesConfigurationServices.Proxy;
using TorvoZo.Common.Trace;
using User = TorvoZo.Oss.SalesChannelConfiguration.User;
using PointOfSaleSalesConfiguration = TorvoZo.Oss.SalesChannelConfiguration.PointOfSaleSalesConfiguration;

namespace TorvoZo.Oss.SalesConfigurationServices
{
    /// <summary>
    /// Es handelt sich hierbei um eine Proxy- bzw. Service-Klasse, die die WebMethoden des
    /// SalesConfigurationServices kapselt. Um eine Vereinheitlichung aller Applikationen zu erzielen, sollen sämtliche
    /// WebService-Methoden im eigenen Namespace von dieser Klasse gekapselt werden.
    /// 
    /// Sie wirkt als Proxy zu einem WebService und dient auch als Erweiterung / Parallele dessen.
    /// </summary>
    /// 
    public sealed class SalesConfigurationService
    {
        /// <summary>
        /// Diese beiden Handler werden von außen angehängt und nur als Kommunikatoren benutzt. Es werden Benachrichtigungen an die WaitingForm
        /// geschickt, wenn eine Webservice-Methode aufgerufen wird und wenn sie fertig ist.
        /// </summary>
        public delegate void WebserviceRequest(string methodName);

        /// <summary>
        /// Both events are static, so one subscription receives notifications from every call in
        /// the process, whichever client instance made it. Each notification carries the method
        /// name as a string literal.
        /// </summary>
        public static event WebserviceRequest OnWebServiceRequest;

        public delegate void WebserviceResponse(string methodName);

        /// <summary>
        /// Paired with OnWebServiceRequest. For one call, both events always receive the same
        /// method name.
        /// </summary>
        public static event WebserviceResponse OnWebServiceResponse;

        #region Service Proxy Methods


        /// <summary>
        /// Gets the sales configuration of a point of sale
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="salesChannelShortName">Name of Sales Channel which is associated to the Point of Sale</param>
        /// <param name="pointOfSaleName">Name of Point of Sale</param>
        /// <returns>
        /// A PointOfSaleSalesConfiguration class
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static PointOfSaleSalesConfiguration GetPointOfSaleConfiguration(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, string salesChannelShortName, string pointOfSaleName)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");
            // String.IsNullOrEmpty lets whitespace-only names through to the service. Null and
            // empty names both throw ArgumentOutOfRangeException, not ArgumentNullException.
            if (String.IsNullOrEmpty(pointOfSaleName))
                throw new ArgumentOutOfRangeException("pointOfSaleName");
            if (String.IsNullOrEmpty(salesChannelShortName))
                throw new ArgumentOutOfRangeException("salesChannelShortName");

            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                // Raised after the parameter checks. An invalid argument throws before any
                // notification, so listeners never see a start without a matching end.
                OnWebServiceRequest("GetPointOfSaleConfiguration");
            }

            GetPointOfSaleConfigurationResponse response = null;

            try
            {
                GetPointOfSaleConfigurationRequest request = new GetPointOfSaleConfigurationRequest();
                request.SalesChannelShortName = salesChannelShortName;
                request.PointOfSaleName = pointOfSaleName;

                response = salesConfigurationService.GetPointOfSaleConfiguration(salesConfigurationService.AuthenticationHeader, request);
            }
            catch
            {
                // Rethrows the original exception with its stack trace intact. Callers get the WCF
                // or SOAP fault unchanged, and the finally block still raises the end notification
                // first.
                throw;
            }
            finally
            {
                // Runs on both success and failure, so every OnWebServiceRequest is always paired
                // with exactly one OnWebServiceResponse. A waiting indicator opened by the start
                // notification is therefore closed even when the call throws.
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPointOfSaleConfiguration");
                }
            }

            // Ergebnisklasse analysieren
            PointOfSaleSalesConfiguration pointOfSaleSalesConfiguration = null;
            if (response != null)
            {
                // Only the response is null-checked. If the service returns a response whose
                // PointOfSaleSalesConfiguration is null, the outcome depends on how Convert
                // handles a null receiver, since it is called on that property unguarded.
                pointOfSaleSalesConfiguration = response.PointOfSaleSalesConfiguration.Convert();
            }

            return pointOfSaleSalesConfiguration;
        }

        /// <summary>
        /// Gets the sales configuration of a point of sale
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="salesChannelShortName">Name of Sales Channel which is associated to the Point of Sale</param>
        /// <param name="pointOfSaleName">Name of Point of Sale</param>
        /// <returns>
        /// A PointOfSaleSalesConfiguration class
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static PointOfSaleSalesConfiguration GetPointOfSaleConfigurationExtended(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, string salesChannelShortName, string pointOfSaleName)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");
            if (String.IsNullOrEmpty(pointOfSaleName))
                throw new ArgumentOutOfRangeException("pointOfSaleName");
            if (String.IsNullOrEmpty(salesChannelShortName))
                throw new ArgumentOutOfRangeException("salesChannelShortName");

            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPointOfSaleConfigurationExtended");
            }

            GetPointOfSaleConfigurationExtendedResponse response = null;

            try
            {
                GetPointOfSaleConfigurationExtendedRequest request = new GetPointOfSaleConfigurationExtendedRequest();
                request.SalesChannelShortName = salesChannelShortName;
                request.PointOfSaleName = pointOfSaleName;

                response = salesConfigurationService.GetPointOfSaleConfigurationExtended(salesConfigurationService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPointOfSaleConfigurationExtended");
                }
            }

            // Ergebnisklasse analysieren
            PointOfSaleSalesConfiguration pointOfSaleSalesConfiguration = null;
            if (response != null)
            {
                // Same pattern as GetPointOfSaleConfiguration. Only the response is null-checked,
                // so a null PointOfSaleSalesConfiguration goes straight into Convert.
                pointOfSaleSalesConfiguration = response.PointOfSaleSalesConfiguration.Convert();
            }

            return pointOfSaleSalesConfiguration;
        }
        /// <summary>
        /// Saves the sales channel properties for the given sales channel
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="salesChannelId">The unique id of the sales channel</param>
        /// <param name="salesChannelProperties">A dictionary containing the sales channel properties</param>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static void SaveSalesChannelProperties(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid salesChannelId, IDictionary<string, string> salesChannelProperties)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");
            // Guid.Empty is rejected as an id. A default(Guid) from an uninitialised field
            // therefore fails here instead of being sent to the service.
            if (salesChannelId == Guid.Empty)
                throw new ArgumentOutOfRangeException("salesChannelId");
            if (salesChannelProperties == null)
                throw new ArgumentNullException("salesChannelProperties");

            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("SaveSalesChannelProperties");
            }

            try
            {
                SaveSalesChannelPropertiesRequest request = new SaveSalesChannelPropertiesRequest();
                // Ids go over the wire as strings. Guid.ToString() gives the 36-character
                // hyphenated lowercase form.
                request.SalesChannelId = salesChannelId.ToString();
                // The null-conditional guards against ConvertProperties returning null, in which
                // case a null list is sent. An empty dictionary still passes the null check above
                // and is sent as whatever ConvertProperties makes of it.
                request.ClientPropertyList = ClientProperty.ConvertProperties(salesChannelProperties)?.ToArray();

                salesConfigurationService.SaveSalesChannelProperties(salesConfigurationService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("SaveSalesChannelProperties");
                }
            }
        }
        /// <summary>
        /// Saves the Point of Sale properties for the given sales channel
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="pointOfSaleId">The unique id of the Point of Sale</param>
        /// <param name="pointOfSaleProperties">A dictionary containing the Point of Sale properties</param>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static void SavePointOfSaleProperties(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid pointOfSaleId, IDictionary<string, string> pointOfSaleProperties)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");
            if (pointOfSaleId == Guid.Empty)
                throw new ArgumentOutOfRangeException("pointOfSaleId");
            if (pointOfSaleProperties == null)
                throw new ArgumentNullException("pointOfSaleProperties");

            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("SavePointOfSaleProperties");
            }

            try
            {
                SavePointOfSalePropertiesRequest request = new SavePointOfSalePropertiesRequest();
                request.PointOfSaleId = pointOfSaleId.ToString();
                // Same conversion as SaveSalesChannelProperties. The null check above rejects only
                // a null dictionary, not an empty one.
                request.ClientPropertyList = ClientProperty.ConvertProperties(pointOfSaleProperties)?.ToArray();

                salesConfigurationService.SavePointOfSaleProperties(salesConfigurationService.AuthenticationHeader, request);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("SavePointOfSaleProperties");
                }
            }
        }

        /// <summary>
        /// Gets all users that are visible for the current Sales Channel.
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>
        /// A list with users or an empty list if none are available.
        /// </returns>
        public static List<User> GetVisibleUsers(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            // The list is created before the call, so a null user array from the service gives an
            // empty list, not null.
            var userList = new List<User>();
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetVisibleUsers");
            }

            try
            {
                GetVisibleUsersRequest request = new GetVisibleUsersRequest();

                Proxy.User[] users = salesConfigurationService.GetVisibleUsers(salesConfigurationService.AuthenticationHeader, request);

                if (users != null)
                {
                    foreach (Proxy.User user in users)
                    {
                        try
                        {
                            userList.Add(user.Convert());
                        }
                        catch (Exception ex)
                        {
                            // A user that fails to convert is traced and skipped rather than
                            // failing the whole call. The returned list can therefore hold fewer
                            // entries than the service sent. The message reads user.UserName, so
                            // it assumes the array element itself is not null.
                            Trace.WriteException("SalesConfigurationService.GetVisibleUsers(): Exception converting user with name '" + user.UserName + "'", ex, "SSM", "OSS");
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetVisibleUsers");
                }
            }

            return userList;
        }

        /// <summary>
        /// Gets all users.
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>
        /// A list with users or an empty list if none are available.
        /// </returns>
        public static List<User> GetUsers(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            var userList = new List<User>();
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetUsers");
            }

            try
            {
                GetUsersRequest request = new GetUsersRequest();

                Proxy.User[] users = salesConfigurationService.GetUsers(salesConfigurationService.AuthenticationHeader, request);

                if (users != null)
                {
                    foreach (Proxy.User user in users)
                    {
                        try
                        {
                            userList.Add(user.Convert());
                        }
                        catch (Exception ex)
                        {
                            // Same per-item tolerance as GetVisibleUsers. One bad entry is traced
                            // and dropped, and the remaining users are still returned.
                            Trace.WriteException("SalesConfigurationService.GetUsers(): Exception converting user with name '" + user.UserName + "'", ex, "SSM", "OSS");
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetUsers");
                }
            }

            return userList;
        }


        /// <summary>
        /// Gets all details of an user.
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="userId">The id of the user</param>
        /// <returns>
        /// A User-class
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static User GetUser(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid userId)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");
            if (userId == Guid.Empty)
                throw new ArgumentOutOfRangeException("userId");

            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetUser");
            }

            User user = null;

            try
            {
                GetUserRequest request = new GetUserRequest();
                request.UserId = userId.ToString();

                GetUserResponse response = salesConfigurationService.GetUser(salesConfigurationService.AuthenticationHeader, request);

                if (response != null)
                {
                    // A null User inside a non-null response is passed straight to Convert.
                    user = response.User.Convert();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetUser");
                }
            }

            return user;
        }

        /// <summary>
        /// Gets contractors which are visible for the "current" client
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>
        /// A list with contractors or an empty list if none are available.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static List<ClientDescriptor> GetContractors(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            // Created up front, so a null array from the service gives an empty list.
            var contractors = new List<ClientDescriptor>();
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetContractors");
            }

            try
            {
                GetContractorsRequest request = new GetContractorsRequest();

                NamedClient[] clients = salesConfigurationService.GetContractors(salesConfigurationService.AuthenticationHeader, request);

                if (clients != null)
                {
                    foreach (NamedClient client in clients)
                    {
                        // Unlike the user lists, a failing conversion here is not caught per item.
                        // One bad entry aborts the whole call and the exception reaches the
                        // caller.
                        contractors.Add(client.Convert());
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetContractors");
                }
            }

            return contractors;
        }

        /// <summary>
        /// Gets all VisibleSalesChannels for the current Contractor (Client that is connected with WebService)
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>
        /// A list with Sales Channels or an empty list if none are available
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static List<ClientDescriptor> GetSalesChannels(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            var salesChannels = new List<ClientDescriptor>();
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetSalesChannels");
            }

            try
            {
                GetSalesChannelsRequest request = new GetSalesChannelsRequest();

                NamedClient[] channels = salesConfigurationService.GetSalesChannels(salesConfigurationService.AuthenticationHeader, request);

                if (channels != null)
                {
                    foreach (NamedClient channel in channels)
                    {
                        salesChannels.Add(channel.Convert());
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetSalesChannels");
                }
            }

            return salesChannels;
        }

        /// <summary>
        /// Gets details of of a Visible Sales Channel 
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="salesChannelId">The Sales Channel Id</param>
        /// <returns>
        /// A ClientDescriptor class
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static ClientDescriptor GetSalesChannel(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid salesChannelId)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            ClientDescriptor salesChannel = null;
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetSalesChannel");
            }

            try
            {
                GetSalesChannelRequest request = new GetSalesChannelRequest();
                // Unlike GetUser, salesChannelId is not checked for Guid.Empty. An empty id is
                // sent as "00000000-0000-0000-0000-000000000000" and the service decides the
                // outcome.
                request.SalesChannelId = salesChannelId.ToString();

                GetSalesChannelResponse response = salesConfigurationService.GetSalesChannel(salesConfigurationService.AuthenticationHeader, request);

                if (response != null)
                {
                    salesChannel = response.SalesChannel.Convert();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetSalesChannel");
                }
            }

            return salesChannel;
        }

        /// <summary>
        /// Gets all Point of sales for the given sales channel
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>
        /// A list with Point of sales or an empty list if none are available
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static List<PointOfSaleDescriptor> GetPointOfSales(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            var pointOfSales = new List<PointOfSaleDescriptor>();
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPointOfSales");
            }

            try
            {
                GetPointOfSalesRequest request = new GetPointOfSalesRequest();

                PointOfSale[] pos = salesConfigurationService.GetPointOfSales(salesConfigurationService.AuthenticationHeader, request);

                if (pos != null)
                {
                    foreach (PointOfSale po in pos)
                    {
                        pointOfSales.Add(po.Convert());
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPointOfSales");
                }
            }

            return pointOfSales;
        }

        /// <summary>
        /// Gets the Point of Sale for the given POS id 
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="pointOfSaleId">The id of the POS to search for</param>
        /// <returns>
        /// A PointOfSaleDescriptor class
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static PointOfSaleDescriptor GetPointOfSale(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid pointOfSaleId)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            PointOfSaleDescriptor pointOfSale = null;
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPointOfSale");
            }

            try
            {
                GetPointOfSaleRequest request = new GetPointOfSaleRequest();
                // pointOfSaleId is not checked for Guid.Empty, so the request is sent whatever its
                // value.
                request.PointOfSaleId = pointOfSaleId.ToString();

                GetPointOfSaleResponse response = salesConfigurationService.GetPointOfSale(salesConfigurationService.AuthenticationHeader, request);

                if (response != null)
                {
                    pointOfSale = response.PointOfSale.Convert();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPointOfSale");
                }
            }

            return pointOfSale;
        }

        /// <summary>
        /// Gets all Organizations 
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>
        /// A list with Organizations or an empty list if none are available
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static List<ClientDescriptor> GetOrganizations(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            var organizations = new List<ClientDescriptor>();
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetOrganizations");
            }

            try
            {
                GetOrganizationsRequest request = new GetOrganizationsRequest();

                NamedClient[] cs = salesConfigurationService.GetOrganizations(salesConfigurationService.AuthenticationHeader, request);

                if (cs != null)
                {
                    foreach (NamedClient c in cs)
                    {
                        organizations.Add(c.Convert());
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetOrganizations");
                }
            }

            return organizations;
        }

        /// <summary>
        /// Gets all elements of a catalog specified by the passed catalog id
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="catalogId">The id of the catalog</param>
        /// <returns>
        /// A SalesChannelCatalog-class or null if catalog could not be found
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static SalesChannelCatalog GetCatalog(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid catalogId)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            SalesChannelCatalog catalog = null;
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetCatalog");
            }

            try
            {
                GetCatalogRequest request = new GetCatalogRequest();
                // catalogId is not checked for Guid.Empty. The documented null result for a
                // missing catalog depends on the service returning a null response or a Catalog
                // that Convert maps to null.
                request.CatalogId = catalogId.ToString();

                GetCatalogResponse response = salesConfigurationService.GetCatalog(salesConfigurationService.AuthenticationHeader, request);

                if (response != null)
                {
                    catalog = response.Catalog.Convert();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetCatalog");
                }
            }

            return catalog;
        }


        /// <summary>
        /// Gets a list of all dates of public holidays
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>
        /// A List with dates or an empty list
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static List<Date> GetPublicHolidays(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            List<Date> dates = new List<Date>();
            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetPublicHolidays");
            }

            try
            {
                GetPublicHolidaysRequest request = new GetPublicHolidaysRequest();

                PublicHoliday[] publicHolidayDates = salesConfigurationService.GetPublicHolidays(salesConfigurationService.AuthenticationHeader, request);

                if (publicHolidayDates != null)
                {
                    foreach (PublicHoliday ph in publicHolidayDates)
                    {
                        // Each holiday is wrapped in a Date. Order and duplicates are kept exactly
                        // as the service returns them.
                        dates.Add(new Date(ph.Date));
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetPublicHolidays");
                }
            }

            return dates;
        }


        /// <summary>
        /// Loads the Pricing Setting from the current Customer (Wrapper Function for GetPricingSetting of CustomerConfigurationService)
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>        
        /// <param name="contractorId">ID of the contractor (current Customer)</param>
        /// <returns>
        /// Pricing in the limits of the point of sales or the customer
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static bool GetContactorPricingSetting(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid contractorId)
        {
            // Parameterchecks as usual
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");
            if (contractorId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contractorId");

            if (OnWebServiceRequest != null)
            {
                // This notification name keeps the method's own spelling "Contactor", so listeners
                // that match on names must use this spelling.
                OnWebServiceRequest("GetContactorPricingSetting");
            }

            bool netPrice = false;

            try
            {
                // The request carries no contractor id, so contractorId is checked for Guid.Empty
                // but never sent. The service decides which contractor answers, presumably from
                // the authentication header.
                GetContractorPricingSettingRequest request = new GetContractorPricingSettingRequest();

                GetContractorPricingSettingResponse response = salesConfigurationService.GetContractorPricingSetting(salesConfigurationService.AuthenticationHeader, request);

                if (response != null)
                {
                    // Returns the service's NetPrices flag. It stays false when the response is
                    // null, so "no response" and "gross prices" cannot be told apart by the
                    // caller.
                    netPrice = response.NetPrices;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetContactorPricingSetting");
                }
            }

            return netPrice;
        }

        /// <summary>
        /// Loads the contractor properties for the current contractor 
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <param name="contractorId">ID of the contractor (current Customer)</param>
        /// <returns>
        /// Contractor properties as a dictionary as dione with 'KeyValuePair&lt;string, string&gt;' pairs containing:
        /// Key = Settingsname, Value = SettingsValue
        /// </returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static IDictionary<string, string> GetContractorProperties(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService, Guid contractorId)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");
            if (contractorId == Guid.Empty)
                throw new ArgumentOutOfRangeException("contractorId");

            // Starts empty, so a null property array gives an empty dictionary, not null.
            IDictionary<string, string> contractorProperties = new Dictionary<string,string>();
            
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetContractorProperties");
            }

            try
            {
                // The contractor id is sent as its default Guid string form, for example
                // "0f8fad5b-d9cb-469f-a165-70867728950e".
                var request = new GetContractorPropertiesRequest { ContractorId = contractorId.ToString() };
                ClientProperty[] pricingClientProperties = salesConfigurationService.GetContractorProperties(salesConfigurationService.AuthenticationHeader, request);

                //convert        
                if (pricingClientProperties != null)
                {
                    foreach (ClientProperty pricingProperty in pricingClientProperties)
                    {
                        // Dictionary.Add throws ArgumentException on a duplicate key. If the
                        // service returns the same property name twice, the whole call fails
                        // instead of keeping one value.
                        contractorProperties.Add(pricingProperty.Convert());
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetContractorProperties");
                }
            }

            return contractorProperties;
        }
        /// <summary>
        /// Resolves the version number from the webservice passing in the relevreivant information needed to luckup the service.
        /// </summary>
        /// <param name="salesConfigurationService">The reference to the SalesConfigurationServices proxy</param>
        /// <returns>The resolved version number or null if the version cannot be resolved</returns>
        /// <exception cref="System.ArgumentNullException">$(Exception_ArgumentNull_SSM)</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">$(Exception_ArgumentOutOfRange_SSM)</exception>
        public static ServiceVersion GetVersion(TorvozoSalesConfigurationServiceInterfaceClient salesConfigurationService)
        {
            // Parameterchecks
            if (salesConfigurationService == null)
                throw new ArgumentNullException("salesConfigurationService");

            // Sichtbarmachung der Webservice-Behandlungslogik
            if (OnWebServiceRequest != null)
            {
                OnWebServiceRequest("GetVersion");
            }

            // Retrieve the required information from the webservice
            GetVersionResponse response = null;
     
            try
            {
                // A new empty GetVersionRequest is sent on each call. The service reads nothing
                // from the request body and relies on the authentication header.
                response = salesConfigurationService.GetVersion(salesConfigurationService.AuthenticationHeader, new GetVersionRequest());
            }
            catch
            {
                throw;
            }
            finally
            {
                if (OnWebServiceResponse != null)
                {
                    OnWebServiceResponse("GetVersion");
                }
            }

            //
            // Create the version number before sending it back to the object.
            //
            ServiceVersion ver = null;
            // A null response yields null rather than an exception, matching the documented "null
            // if the version cannot be resolved".
            if (response != null)
            {
                // SystemDate is passed through ServiceTimeConverter before it is stored, so the
                // version carries the converted time rather than the raw service value.
                ver = new ServiceVersion(response.SystemName, response.ServiceName, response.MajorVersion, response.MinorVersion, ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));
                ver.SystemVersionNumber = response.SystemVersion;
                ver.MicroVersion = response.MicroVersion;
                ver.SystemBuildNumber = response.SystemBuildNumber;
            }
            return ver;
        }

        #endregion
    }
}
