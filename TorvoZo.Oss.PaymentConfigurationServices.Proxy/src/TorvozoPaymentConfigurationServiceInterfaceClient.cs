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
                        // Each assignment replaces the earlier behavior.
                        Endpoint.EndpointBehaviors.Remove(typeof(ServiceClientEndpointBehavior));
                        Endpoint.EndpointBehaviors.Add(new ServiceClientEndpointBehavior(_serviceClientInfo));

        }
    }

    #endregion
}
