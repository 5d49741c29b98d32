/*
 * Turns calls to the generated SOAP proxy into domain objects through stateless static methods.
 * GetVersion sends an empty request and builds a ServiceVersion from the reply, converting the
 * service's system date to local terms. GetCredentialsAndConfigurationData sends the device id
 * with a freshly generated signature and the crypto helper's version. It then converts the reply,
 * and that conversion decrypts both passwords. Each method returns null when the reply carries no
 * payload.
 */
using TorvoZo.Oss.Common;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.PointOfSaleInstallation;
using TorvoZo.Oss.PointOfSaleInstallationServices.Proxy;
using TorvoZo.Security.Cryptography;
using System;
using System.Security.Cryptography;
using static TorvoZo.Security.Cryptography.CryptoHelperXss;

namespace TorvoZo.Oss.PointOfSaleInstallationServices
{
  public sealed class PointOfSaleInstallationService
  {
    #region Static service methods

    /// <summary>
    /// Gets version of point-of-sale installation service.
    /// </summary>
    /// <param name="posInstallService">Defines point-of-sale installation web service instance.</param>
    /// <exception cref="ArgumentNullException">Thrown if parameter 'posInstallService' is null.</exception>
    public static ServiceVersion GetVersion(TorvozoPosInstallService posInstallService)
    {
      if (posInstallService == null)
      {
        throw new ArgumentNullException("posInstallService", "Point-Of-Sale installation service must be defined!");
      }

      // Execute generated web service proxy function
      GetVersionResponse response = posInstallService.GetVersion(new GetVersionRequest());

      // Convert response to ServiceVersion object
      ServiceVersion serviceVersion = null;
      // A null reply yields a null ServiceVersion rather than an exception, so callers must check
      // the result.
      if (response != null)
      {
        serviceVersion = new ServiceVersion(response.SystemName, response.ServiceName,
                                            response.MajorVersion, response.MinorVersion, ServiceTimeConverter.ConvertTimeFromService(response.SystemDate));

        // The constructor takes only major and minor, so the micro part is set afterwards, before
        // the version string is composed from it.
        serviceVersion.MicroVersion        = response.MicroVersion;
        // For example, major 2, minor 5 and micro 1 give "2.5.1".
        serviceVersion.SystemVersionNumber = $"{serviceVersion.MajorVersion}.{serviceVersion.MinorVersion}.{serviceVersion.MicroVersion}";
      }

      return (serviceVersion);
    }
    public static CredentialsAndConfigurationData GetCredentialsAndConfigurationData(TorvozoPosInstallService posInstallService, string deviceId)
    {
      if (posInstallService == null)
      {
        throw new ArgumentNullException("posInstallService", "Point-Of-Sale installation service must be defined!");
      }
      if (deviceId == null)
      {
        throw new ArgumentNullException(nameof(deviceId));
      }

      GetCredentialsAndConfigurationRequest request = new GetCredentialsAndConfigurationRequest();
      // The caller's device id is sent in the request's MACAddress field unchanged.
      request.MACAddress                            = deviceId;
      // A new signature is built for every request, so two calls never reuse a challenge.
      request.Signature                             = PrepareSignature();
      request.Version                               = CryptoHelperXss.Version.ToString();

      // Execute generated web service proxy function
      GetCredentialsAndConfigurationResponse response = posInstallService.GetCredentialsAndConfiguration(request);

      // Convert response to CredentialsAndConfigurationData object
      CredentialsAndConfigurationData cred = null;
      if (response.CredentialsAndConfiguration != null)
      {
        // Convert decrypts Password and XmppClientPassword with the Base64 salt and IV from their
        // CryptoInformation entries. Optional fields are copied only when non-empty.
        cred = response.CredentialsAndConfiguration.Convert();
      }

      return (cred);
    }

    private static string PrepareSignature()
    {
      // Sixteen random bytes encode to 24 Base64 characters, including the "==" padding.
      var challenge = new byte[16];
      new RNGCryptoServiceProvider().GetBytes(challenge);
      var key = CreateKey(challenge);
      // The result has the form "challenge:key", with each part Base64-encoded and the key coming
      // from CreateKey applied to the same challenge.
      return Convert.ToBase64String(challenge) + ":" + Convert.ToBase64String(key);
    }

    #endregion Static service methods
  }
}
