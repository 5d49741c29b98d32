/*
 * Creates a client for the sales configuration web service and uses it to look up the user behind
 * an authentication context. The constructor builds the HTTP binding through SalesServiceManager,
 * applies a positive timeout to it and creates the client. If any of that throws, the failure is
 * traced and the client is left null instead of the exception being passed on. Each GetUser call
 * first puts an authentication header onto that shared client, then fetches every user and picks
 * one by name and optional organization.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Diagnostics;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.SalesConfigurationServices;

using Trace = TorvoZo.Common.Trace.Trace;
using ServiceModelBase = TorvoZo.Oss.SalesConfigurationServices.Proxy.TorvozoSalesConfigurationServiceInterfaceClient;
using ConfigAuthenticationHeader = TorvoZo.Oss.SalesConfigurationServices.Proxy.AuthenticationHeader;


namespace TorvoZo.Oss.SalesServices {

	//================================================================================

	public class UserManager {

		//--------------------------------------------------------------------------

		private	Uri					_url;
		private ServiceModelBase	_salesConfigurationWebService;

		//------------------------------------------------------------------------------

		public Uri Url {
			get {
				return _url;
			}
		}
		//------------------------------------------------------------------------------

		public int	Timeout {
			get {
				return _timeout;
			}
			set {
				_timeout = value;
			}
		}       
		/// <summary>
		/// The timeout is in milliseconds, and -1 marks it as unset. Changing Timeout after
		/// construction does not change the binding, which was already built in the constructor.
		/// </summary>
		private int _timeout = -1;

		//------------------------------------------------------------------------------

		public UserManager(Uri serviceUrl, int timeout, ProxySettings proxySettings) {

			if (serviceUrl == null) {
				throw new ArgumentNullException("serviceUrl");
			}

			_url = serviceUrl;
			_timeout = timeout;

			Trace.Write("UserManager.UserManager() entered", TraceLevel.Verbose, "SSM", "OSS");
			try {

				BasicHttpBinding binding = SalesServiceManager.CreateServiceBinding(serviceUrl, _timeout, proxySettings);

				// Only a positive value overrides the four binding timeouts; with zero or a
				// negative value they stay as CreateServiceBinding left them.
				if (_timeout > 0) {
					// timeout in milliseconds
					binding.SendTimeout = TimeSpan.FromMilliseconds(_timeout);
					binding.ReceiveTimeout = TimeSpan.FromMilliseconds(_timeout);
					binding.OpenTimeout = TimeSpan.FromMilliseconds(_timeout);
					binding.CloseTimeout = TimeSpan.FromMilliseconds(_timeout);
				}

				EndpointAddress endpointAddress = new EndpointAddress(serviceUrl.AbsoluteUri);

				_salesConfigurationWebService = new SalesConfigurationServices.Proxy.TorvozoSalesConfigurationServiceInterfaceClient(binding, endpointAddress);
			} catch (Exception ex) {
				// Construction still succeeds with a null client. A later GetUser then fails when
				// it assigns the header, and because that happens inside its try block, the error
				// goes through the wrapping path.
				Trace.WriteException("UserManager.UserManager() failed - Initialization of configuration service failed!", ex, "SSM", "OSS");

				_salesConfigurationWebService = null;
			}

			Trace.Write("UserManager.UserManager() finished", TraceLevel.Verbose, "SSM", "OSS");
		}
		//------------------------------------------------------------------------------

		public User GetUser(AuthenticationContext authentication, Guid? organizationId, string correlationId) {

			if (authentication == null) {
				throw new ArgumentNullException("authentication");
			}

			Trace.Write("UserManager.GetUser() entered", TraceLevel.Verbose, "SSM", "OSS");
			Trace.Write(string.Format("UserManager.GetUser() - OrganizationId='{0}'", organizationId.HasValue ? organizationId.Value.ToString() : "-"), TraceLevel.Verbose, "SSM", "OSS");

			List<User> userList = new List<User>();
			try {
				// The header must be set before GetUsers, because the call reads credentials and
				// the correlation id from the client instance.
				_salesConfigurationWebService.AuthenticationHeader = new ConfigAuthenticationHeader(authentication.ClientName, authentication.WorkingClientName, authentication.UserName, authentication.Password, correlationId);

				userList = SalesConfigurationService.GetUsers(_salesConfigurationWebService);
			} catch (Exception exception) {
				string message = "UserManager.GetUsers() failed";

				// If WrapAndTraceException returns no replacement, the bare throw rethrows the
				// original exception with its stack trace intact.
				Exception ex = SalesServiceManager.WrapAndTraceException(exception, SalesServiceManager.AnalyzeException(exception), message);
				if (ex != null) {
					throw ex;
				} else {
					throw;
				}
			}
			// A user is chosen only when the name matches. With no organizationId, the first name
			// match wins. With an organizationId, the user's organization must also be equal, and
			// users without one are skipped. If nothing matches, the first user is returned
			// whatever its name: for list [alice, bob] and name "carol" it returns alice. An empty
			// list returns null.
			if (userList.Count > 0) {

				User matchingUser = null;
				foreach (User objUser in userList) {
					// The comparison ignores case, so "Admin" matches "admin".
					if (objUser.Name.Equals(authentication.UserName, StringComparison.OrdinalIgnoreCase)) {
						if (organizationId == null) {
							matchingUser = objUser;
						} else if (organizationId.HasValue == true) {
							if (objUser.OrganizationId.HasValue == true) {
								if (objUser.OrganizationId.Value.Equals(organizationId.Value) == true) {
									matchingUser = objUser;
								}
							}
						}
						// Stopping at the first match means an earlier entry wins over later
						// entries with the same name.
						if (matchingUser != null) {
							break;
						}
					}
				}
				if (matchingUser == null) {
					matchingUser = userList[0]; // first (and maybe only) user is default
				}
				Trace.Write(string.Format("UserManager.GetUser() finished - UserName='{0}' UserId='{1}'", matchingUser.Name, matchingUser.Id), TraceLevel.Verbose, "SSM", "OSS");
				return matchingUser;
			} else {
				Trace.Write("UserManager.GetUser() finished - User not found", TraceLevel.Verbose, "SSM", "OSS");
				return null;
			}
		}
	}


	//================================================================================
}
