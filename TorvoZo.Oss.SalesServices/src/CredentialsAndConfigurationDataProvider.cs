/*
 * Fetches the data a point of sale needs for installation from a web service and traces both the
 * request and the reply. The single static method configures a service client, logs its inputs at
 * verbose level and passes the call to
 * PointOfSaleInstallationService.GetCredentialsAndConfigurationData. On failure it hands the
 * exception to SalesServiceManager helpers, which decide whether a replacement or the original
 * exception is thrown. On success it logs a summary of the returned fields and returns the result,
 * which may be null.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.PointOfSaleInstallation;
using TorvoZo.Oss.PointOfSaleInstallationServices;
using TorvoZo.Oss.PointOfSaleInstallationServices.Proxy;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.SalesServices
{
	/// <summary>
	/// Provides methods to retrieve information that is needed during installation of a point of sale.
	/// </summary>
	public sealed class CredentialsAndConfigurationDataProvider
	{
		/// <summary>
		/// Retrieves information that is needed during installation of a point of sale.
		/// </summary>
		/// <param name="deviceId">The unique ID of the device that will be installed.</param>
		/// <param name="posInstallServiceUri">The URI of the PointOfSaleInstallationService.</param>
		/// <param name="webServiceTimeout">An optional value specifying the service timeout in milliseconds.</param>
		/// <param name="proxy">An optional proxy.</param>
		/// <returns>Information that is needed during installation of a point of sale.</returns>
		public static CredentialsAndConfigurationData GetCredentialsAndConfigurationData(string deviceId, Uri posInstallServiceUri, int? webServiceTimeout = null, IWebProxy proxy = null)
		{
			// Checked first because AbsoluteUri is read from it below. deviceId is not checked
			// here and is passed on as given.
			if (posInstallServiceUri == null)
			{
				throw new ArgumentNullException("posInstallServiceUri");
			}
			TorvozoPosInstallService webService = new TorvozoPosInstallService();
			webService.Url = posInstallServiceUri.AbsoluteUri;
			// A missing timeout becomes -1. For example, null gives -1 and 5000 stays 5000.
			webService.Timeout = webServiceTimeout.HasValue ? webServiceTimeout.Value : -1;
			webService.EnableDecompression = true;
			webService.Proxy = proxy;
			webService.UseDefaultCredentials = true;

			StringBuilder message = new StringBuilder("CredentialsAndConfigurationDataProvider.GetCredentialsAndConfigurationData() entered - PosInstallServiceUri='");
			message.Append(posInstallServiceUri);
			message.Append("' DeviceId='");
			message.Append(deviceId);
			message.Append("'");
			// The timeout is traced only when the caller supplied one, so a trace without it means
			// -1 was used.
			if (webServiceTimeout.HasValue)
			{
				message.Append(" WebServiceTimeout='");
				message.Append(webServiceTimeout.Value.ToString());
				message.Append("'");
			}
			Trace.Write(message.ToString(), TraceLevel.Verbose, "SSM", "OSS");

			// Stays null if the service returns null. In that case the summary trace below is
			// skipped and null is returned.
			CredentialsAndConfigurationData credentialsAndConfigurationData = null;

			try
			{
				credentialsAndConfigurationData = PointOfSaleInstallationService.GetCredentialsAndConfigurationData(webService, deviceId);
			}
			catch (Exception e)
			{
				string operationDescription = "CredentialsAndConfigurationDataProvider.GetCredentialsAndConfigurationData() failed";
				// WrapException can replace e through the ref parameter. Its return value chooses
				// between throwing that replacement and rethrowing the original.
				bool rethrowException = SalesServiceManager.WrapException(ref e, operationDescription);
				// Runs after wrapping, so the trace shows the exception that may actually be
				// thrown.
				SalesServiceManager.TraceExceptionHelper(e, operationDescription);
				if (rethrowException)
				{
					// Throws the possibly replaced exception, and its stack trace starts at this
					// line.
					throw e;
				}
				// A bare throw rethrows the originally caught exception with its stack trace kept,
				// even if e was reassigned above.
				throw;
			}
			// Logged at Info level whether or not the service returned data.
			Trace.Write("CredentialsAndConfigurationDataProvider.GetCredentialsAndConfigurationData() finished", TraceLevel.Info, "SSM", "OSS");
			if (credentialsAndConfigurationData != null)
			{
				message = new StringBuilder("CredentialsAndConfigurationDataProvider.GetCredentialsAndConfigurationData() - ");
				message.Append("CredentialsAndConfigurationData={");
				message.Append("DtaServerAddress='");
				message.Append(credentialsAndConfigurationData.DtaServerAddress);
				message.Append("' DcmServerAddress='");
				message.Append(credentialsAndConfigurationData.DcmServerAddress);
				message.Append("' ClientName='");
				message.Append(credentialsAndConfigurationData.DeviceName);
				message.Append("' UserName='");
				message.Append(credentialsAndConfigurationData.UserName);
				message.Append("' DeviceName='");
				message.Append(credentialsAndConfigurationData.DeviceName);
				message.Append("'");
				// Each optional field is appended only when it is neither null nor empty. For
				// example, an empty SalesChannelId adds nothing, while a value of 42 adds
				// SalesChannelId='42'.
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.SalesChannelName))
				{
					message.Append(" SalesChannelName='");
					message.Append(credentialsAndConfigurationData.SalesChannelName);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.SalesChannelId))
				{
					message.Append(" SalesChannelId='");
					message.Append(credentialsAndConfigurationData.SalesChannelId);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.XmppDomainName))
				{
					message.Append(" XmppDomainName='");
					message.Append(credentialsAndConfigurationData.XmppDomainName);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.XmppPubSubService))
				{
					message.Append(" XmppPubSubService='");
					message.Append(credentialsAndConfigurationData.XmppPubSubService);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.XmppClientPubSubNode))
				{
					message.Append(" XmppClientPubSubNode='");
					message.Append(credentialsAndConfigurationData.XmppClientPubSubNode);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.XmppClientName))
				{
					message.Append(" XmppClientName='");
					message.Append(credentialsAndConfigurationData.XmppClientName);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.XmppServerAddress))
				{
					message.Append(" XmppServerAddress='");
					message.Append(credentialsAndConfigurationData.XmppServerAddress);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.XmppServerPort))
				{
					message.Append(" XmppServerPort='");
					message.Append(credentialsAndConfigurationData.XmppServerPort);
					message.Append("'");
				}
				if (!String.IsNullOrEmpty(credentialsAndConfigurationData.SconServerAddress))
				{
					message.Append(" SconServerAddress='");
					message.Append(credentialsAndConfigurationData.SconServerAddress);
					message.Append("'");
				}
				message.Append("}");
				Trace.Write(message.ToString(), TraceLevel.Verbose, "SSM", "OSS");
			}
			return credentialsAndConfigurationData;
		}
	}
}
