/*
 * Bundles a token, a path and a base URI, set once by the constructor and stored without checks,
 * so nulls or any lengths pass through unchanged.
 */
using System;

namespace TorvoZo.Oss.DeviceConfiguration
{
    [Serializable]
    public class MediaServiceAuthorization
    {
        // properties ------------------------------------------------------
        public string Token { get; private set; }

        public string Path { get; private set; }

        public Uri BaseUri { get; private set; }

        // constructors ----------------------------------------------------
        public MediaServiceAuthorization(string token, string path, Uri baseUri)
        {
            Token = token;
            Path = path;
            BaseUri = baseUri;
        }
    }
}
