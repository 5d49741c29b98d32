/*
 * Gives derived service managers static helpers for formatting a service version, choosing a web
 * proxy and turning exceptions from service calls into ServiceManagerException. WrapException is
 * the entry point for errors: for a SoapException it calls CreateServerExceptionDetails to parse
 * the SOAP detail XML and, when that yields details, DetermineServiceErrorCode to map their error
 * number to a ServiceErrorCode. It then replaces the caller's exception through its ref parameter.
 * TraceExceptionHelper writes an exception to the trace and, for a ServiceManagerException with
 * server details, adds a line with its error code and extended details. The class keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using TorvoZo.Common.Trace;
using System.Diagnostics;
using TorvoZo.Oss.ServiceCommon;
using System.Web.Services.Protocols;
using System.Xml;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Provides a baseclass for all service managers.
	/// </summary>
	public abstract class ServiceManagerBase
	{
		/// <summary>
		/// Creates a custom string containing Name and version information of the service from a <see cref="ServiceVersion"/> instance.
		/// </summary>
		/// <param name="serviceVersion">The version information of the service</param>
		/// <returns>Name and version of the service if the <paramref name="serviceVersion"/> is not null, otherwise null.</returns>
		protected static string CreateServiceVersionString( ServiceVersion serviceVersion )
		{
			StringBuilder builder = new StringBuilder();

			// A null serviceVersion leaves the builder empty, which makes the method return null;
			// any non-null instance yields at least "-: ".
			if ( serviceVersion != null )
			{
				if ( !string.IsNullOrEmpty( serviceVersion.ServiceName ) )
				{
					builder.Append( serviceVersion.ServiceName );
				}
				else
				{
					builder.Append( "-" );
				}

				builder.Append( ": " );

				// A system version number replaces the dotted form entirely; otherwise missing
				// major or minor parts become "0", so Major "2", empty Minor and Micro "5" under
				// name "Shop" give "Shop: 2.0.5".
				if ( !string.IsNullOrEmpty( serviceVersion.SystemVersionNumber ) )
				{
					builder.Append( serviceVersion.SystemVersionNumber );
				}
				else
				{
					if ( !string.IsNullOrEmpty( serviceVersion.MajorVersion ) )
					{
						builder.Append( serviceVersion.MajorVersion );
					}
					else
					{
						builder.Append( "0" );
					}

					builder.Append( "." );

					if ( !string.IsNullOrEmpty( serviceVersion.MinorVersion ) )
					{
						builder.Append( serviceVersion.MinorVersion );
					}
					else
					{
						builder.Append( "0" );
					}

					// The micro part is optional: without it the result stops at "major.minor",
					// for example "2.0".
					if ( !string.IsNullOrEmpty( serviceVersion.MicroVersion ) )
					{
						builder.Append( "." );
						builder.Append( serviceVersion.MicroVersion );
					}
				}
			}

			if ( builder.Length == 0 )
			{
				return null;
			}

			return builder.ToString();
		}

		protected static IWebProxy GetServiceProxy( ProxySettings proxySettings )
		{
			WebProxy proxy = new WebProxy();

			// Without settings the system default proxy is returned, so the address, bypass flag
			// and credentials below apply only when settings are given.
			if ( proxySettings == null )
			{
				return WebRequest.DefaultWebProxy;
			}

			proxy.BypassProxyOnLocal = proxySettings.BypassProxyOnLocal;
			// An empty address leaves the proxy without an address; any value the Uri constructor
			// rejects is reported as an ArgumentException that names the expected form.
			if ( !string.IsNullOrEmpty( proxySettings.ProxyAddress ) )
			{
				try
				{
					proxy.Address = new Uri( proxySettings.ProxyAddress );
				}
				catch
				{
					throw new ArgumentException( "Proxy address has wrong format: " + proxySettings.ProxyAddress + " (must be 'http://host[:port]'" );
				}
			}
			proxy.Credentials = CredentialCache.DefaultCredentials;

			return proxy;
		}

		/// <summary>
		/// Generates a more extended <see cref="ServerExceptionDetails"/> instance from the specified detail part of a <see cref="SoapException"/>..
		/// </summary>
		/// <param name="soapExc"></param>
		/// <returns>Server exception instance if beside a valie SOAP exception detail part exists.</returns>
		protected static ExtendedServerExceptionDetails CreateServerExceptionDetails( SoapException soapExc )
		{
			// Null is returned when the detail part is missing, when no usable child element
			// exists or when any step in the try block throws, including a null soapExc.
			ExtendedServerExceptionDetails svrExcDetails = null;

			try
			{
				if ( soapExc.Detail == null )
				{
					return svrExcDetails;
				}

				XmlDocument doc = new XmlDocument();
				doc.LoadXml( soapExc.Detail.OuterXml );

				XmlNode detailNode = null;

				// The first child of the detail root whose name does not contain "hostname" in any
				// casing is taken as the error element; the hostname element is read separately
				// below.
				foreach ( XmlNode node in doc.DocumentElement.ChildNodes )
				{
					if ( node.Name.ToLowerInvariant().Contains( "hostname" ) )
					{
						continue;
					}
					detailNode = node;
					break;
				}

				if ( detailNode != null )
				{
					var detailName = detailNode.Name;

					string errorNr = null;
					string errorMsg = null;
					string errorSource = null;
					string hostname = null;
					string systemName = null;

					var parameterList = new List<string>();
					// Children are matched by name suffix, ignoring case, in document order, so a
					// repeated element overwrites an earlier one, and ErrorSource and ErrorClass
					// both fill errorSource, with the later one kept.
					foreach ( XmlNode innerNode in detailNode.ChildNodes )
					{
						if ( innerNode.Name.EndsWith( "System", StringComparison.OrdinalIgnoreCase ) )
						{
							systemName = innerNode.InnerText;
						}
						else if ( innerNode.Name.EndsWith( "ErrorNumber", StringComparison.OrdinalIgnoreCase ) )
						{
							errorNr = innerNode.InnerText;
						}
						else if ( innerNode.Name.EndsWith( "ErrorCode", StringComparison.OrdinalIgnoreCase ) )
						{
							// The error code gets the text of a preceding System element as its
							// prefix; with System text "DCM" and code "45" the error number
							// becomes "DCM45", and with no System element before it the code
							// stands alone.
							errorNr = systemName + innerNode.InnerText;
						}
						else if ( innerNode.Name.EndsWith( "ErrorMessage", StringComparison.OrdinalIgnoreCase ) )
						{
							errorMsg = innerNode.InnerText;
						}
						else if ( innerNode.Name.EndsWith( "ErrorSource", StringComparison.OrdinalIgnoreCase ) )
						{
							errorSource = innerNode.InnerText;
						}
						else if ( innerNode.Name.EndsWith( "ErrorClass", StringComparison.OrdinalIgnoreCase ) )
						{
							errorSource = innerNode.InnerText;
						}
						else if ( innerNode.Name.EndsWith( "ErrorParameter", StringComparison.OrdinalIgnoreCase ) )
						{
							parameterList.Add( innerNode.InnerText );
						}
					}


					// get hostname node
					XmlNode hostnameNode = null;

					// The hostname is searched among the siblings of the error element, not its
					// children, and only the first element ending in "Hostname" is used.
					foreach ( XmlNode node in doc.DocumentElement.ChildNodes )
					{
						if ( node.Name.EndsWith( "Hostname", StringComparison.OrdinalIgnoreCase ) )
						{
							hostnameNode = node;
							break;
						}
					}

					if ( hostnameNode != null )
					{
						hostname = hostnameNode.InnerText;
					}


					svrExcDetails = new ExtendedServerExceptionDetails( detailName, errorMsg, errorNr, parameterList, soapExc.Code.ToString(), soapExc.Message, soapExc.Actor );

					// Error source and hostname are set only when non-empty, so empty elements
					// leave the values the constructor gives.
					if ( !string.IsNullOrEmpty( errorSource ) )
					{
						svrExcDetails.ErrorSource = errorSource;
					}

					if ( !string.IsNullOrEmpty( hostname ) )
					{
						svrExcDetails.Hostname = hostname;
					}

				} // if detailNode != null
			}
			catch { }

			return svrExcDetails;
		}



		/// <summary>
		/// Determines a specific service error code identified a passed exception.
		/// </summary>
		/// <param name="excDetails">The exception details recieved from the server</param>
		/// <returns>A specific service error code.</returns>
		private static ServiceErrorCode DetermineServiceErrorCode( ExtendedServerExceptionDetails excDetails )
		{
			// WrapException only calls this with non-null details, so the null check guards other
			// callers.
			if ( excDetails == null )
			{
				throw new ArgumentNullException( "excDetails" );
			}

			// Any error number that is empty or lacks a DTA or DCM prefix keeps this general error
			// code.
			ServiceErrorCode retValue = ServiceErrorCode.Service_GeneralError;

			// First we try to recieve the error number of the exception details
			// and calculate a corresponding ServiceErrorCode value.
			if ( !string.IsNullOrEmpty( excDetails.ErrorNumber ) )
			{
				// The prefix check is ordinal and case-sensitive, so "dta12" falls through to the
				// general code; "DTA12" parses the digits after the prefix and casts 12 to
				// ServiceErrorCode.
				if ( excDetails.ErrorNumber.StartsWith( "DTA", StringComparison.Ordinal ) )
				{
					try
					{

						var detaNr = Int32.Parse( excDetails.ErrorNumber.Substring( 3 ) );
						// Enum.ToObject accepts any integer, so a number without a named member
						// still becomes a ServiceErrorCode value; only a non-numeric or
						// overflowing suffix reaches the catch.
						retValue = ( ServiceErrorCode )Enum.ToObject( typeof( ServiceErrorCode ), detaNr );
					}
					catch
					{
						retValue = ServiceErrorCode.DTA_OtherError;
					}
				}
				else if ( excDetails.ErrorNumber.StartsWith( "DCM", StringComparison.Ordinal ) )
				{
					try
					{
						// The DCM branch mirrors the DTA one, falling back to DCM_OtherError when
						// the digits after "DCM" cannot be parsed.
						var dcmNr = Int32.Parse( excDetails.ErrorNumber.Substring( 3 ) );
						retValue = ( ServiceErrorCode )Enum.ToObject( typeof( ServiceErrorCode ), dcmNr );
					}
					catch
					{
						retValue = ServiceErrorCode.DCM_OtherError;
					}
				}
			}

			return retValue;
		}

		protected static void TraceExceptionHelper( Exception exc, string message, string traceGroup, string traceCategory )
		{
			// The trace back queue is written before the exception itself, so its entries come
			// first in the trace output.
			Trace.WriteTraceBackQueue();
			Trace.WriteException( message, exc, traceGroup, traceCategory );

			ServiceManagerException oShopExc = exc as ServiceManagerException;

			// The extra line is written only for a ServiceManagerException that holds server
			// details; other exceptions get just the WriteException entry.
			if ( oShopExc != null && oShopExc.ServerExceptionDetails != null )
			{
				StringBuilder msg = new StringBuilder( "(@@@) Server Exception Details: " );
				msg.Append( "ErrorCode='" );
				msg.Append( oShopExc.ErrorCode.ToString() );
				msg.Append( ", " );
				msg.Append( oShopExc.ServerExceptionDetails.ToExtendedString() );

				Trace.Write( msg.ToString(), TraceLevel.Error, traceGroup, traceCategory );
			}
		}

		protected static bool WrapException( ref Exception exc, string message, List<Type> excludeExceptionTypes )
		{
			if ( excludeExceptionTypes != null )
			{
				// Types are compared for exact equality, so a subclass of an excluded type is
				// still wrapped; a null list wraps everything.
				foreach ( Type exType in excludeExceptionTypes )
				{
					if ( exc.GetType() == exType )
					{
						// Returning false leaves exc untouched, telling the caller to rethrow the
						// original exception.
						return false;
					}
				}
			}

			SoapException soapExc = exc as SoapException;

			if ( soapExc != null )
			{
				ExtendedServerExceptionDetails svrExcDetails = CreateServerExceptionDetails( soapExc );

				if ( svrExcDetails != null )
				{
					ServiceErrorCode errorCode = DetermineServiceErrorCode( svrExcDetails );

					// Only this path sets an error code and server details; the two plain
					// constructor calls below leave the error code at its default value.
					exc = new ServiceManagerException( message, exc, svrExcDetails, errorCode );
				}
				else
				{
					exc = new ServiceManagerException( message, exc );
				}
			}
			else
			{
				exc = new ServiceManagerException( message, exc );
			}

			return true;
		}
	}
}
