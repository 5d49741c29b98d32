namespace torvozo.com.tdi.common.v1.data
{
    /// <summary>
    /// Credentials sent with every TDI request: either user name and password or an API key.
    /// </summary>
    public class AuthenticationHeader
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ApiKey { get; set; }
    }
}
