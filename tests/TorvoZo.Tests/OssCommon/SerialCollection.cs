using Xunit;

namespace TorvoZo.Tests.OssCommon
{
    /// <summary>
    /// The Oss.Common tests run one after the other, not beside other test classes: run side by
    /// side under Mono they now and then crashed the test host in native code.
    /// </summary>
    [CollectionDefinition("OssCommon serial", DisableParallelization = true)]
    public class SerialCollection
    {
    }
}
