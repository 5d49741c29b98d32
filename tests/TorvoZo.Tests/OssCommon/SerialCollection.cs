using Xunit;

namespace TorvoZo.Tests.OssCommon
{
    /// <summary>
    /// The tests that use GDI+ (libgdiplus), WCF messages or the machine key store run one after
    /// the other, not beside the other test classes.
    /// </summary>
    [CollectionDefinition("OssCommon serial", DisableParallelization = true)]
    public class SerialCollection
    {
    }
}
