/*
 * Round-trips a string-to-int dictionary through Binary.Write and Binary.Read on a memory stream
 * and checks that every entry survives.
 */
using System.Collections.Generic;
using System.IO;
using BinaryFormatting;
using Xunit;

namespace TorvoZo.Tests.BinaryFormatting
{
    public class BinaryTests
    {
        [Fact]
        public void WritesAnObjectAndReadsItBack()
        {
            var products = new Dictionary<string, int> { { "Day pass", 42 }, { "Week pass", 7 } };
            using (var stream = new MemoryStream())
            {
                Binary.Write(stream, products);
                // Rewinds the stream, because writing leaves the position at the end of the data.
                stream.Position = 0;
                var read = (Dictionary<string, int>)Binary.Read(stream);
                Assert.Equal(products, read);
            }
        }
    }
}
