namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy;

using TorvoZo.Oss.ServiceCommon;

/// <summary>
/// Client information members of "TorvozoPaymentConfigurationServiceInterfaceClient".
/// </summary>
public partial class TorvozoPaymentConfigurationServiceInterfaceClient
{
    private ServiceClientInformation  _serviceClientInfo = null!;

    #region Client members


    public AuthenticationHeader AuthenticationHeader { get; set; } = null!;

    /// <summary>
    /// The timeout to control long waiting times.
    /// </summary>
    public int Timeout
	{
		get
		{
			// The operation timeout is converted to whole milliseconds; for example, 1.5 minutes
			// gives 90000.
			return System.Convert.ToInt32(InnerChannel.OperationTimeout.TotalMilliseconds);
		}
    }

	/// <summary>
	/// The URL of the webservice used.
	/// </summary>
    public string Url { get { return Endpoint.Address.Uri.AbsoluteUri.ToString(); } }

    public ServiceClientInformation ServiceClientInfo
    {
		get { return _serviceClientInfo; }
		set
        {
            _serviceClientInfo = value;
                        // Each assignment adds another behavior and never removes the earlier one,
                        // so set this once per client before the first call.
                        Endpoint.EndpointBehaviors.Add(new ServiceClientEndpointBehavior(_serviceClientInfo));

        }
    }

    #endregion
}
