/*
 * Holds the XML namespace URI that the configuration root elements declare.
 */
namespace TorvoZo.CP.KeyProducts.Config
{
    internal static class Constants
    {
        public const string CPKeyProductsNamespaceUri = "http://www.vendor.example/cp";
    }
}
