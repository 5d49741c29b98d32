/*
 * Checks how CoUnitHelper turns COM HRESULTs into a CoUnitException and readable messages. It also
 * checks how the helper decodes capability bit masks into chip ids and position lists.
 */
using System;
using System.Runtime.InteropServices;
using CoUnit;
using Xunit;

namespace TorvoZo.Tests.CoUnit
{
    public class CoUnitTests
    {
        [Fact]
        public void HelperTurnsACoUnitHResultIntoAReadableException()
        {
            // FACILITY_ITF, type 13 (data medium), error 0x104
            Exception exc = CoUnitHelper.CreateCoUnitException(new COMException("failed", unchecked((int)0x80041B04)));

            Assert.IsType<CoUnitException>(exc);
            Assert.Equal("TorvoZo-CoUnit-DataMedium-Error: 'BufferTooSmall'", exc.Message);
            // The original COMException stays reachable as the inner exception.
            Assert.IsType<COMException>(exc.InnerException);
        }

        [Fact]
        public void HelperSplitsCo460CodesIntoSubTypeAndError()
        {
            // type 24 (CO460), sub-type 2 (read), error 0x25
            Assert.Equal("TorvoZo-CoUnit-CO460-Read-Error: '37' (0x25)", CoUnitHelper.CreatetMessageFromHResult(unchecked((int)0x800430A5)));
            Assert.Equal("TorvoZo-CoUnit-CO460-Extended-Error: type=5, error=1 (0x01)", CoUnitHelper.CreatetMessageFromHResult(unchecked((int)0x80043141)));
            // An HRESULT outside the CoUnit facility falls back to the generic message with its
            // hex code.
            Assert.Equal("TorvoZo-CoUnit-Error: '80004005'", CoUnitHelper.CreatetMessageFromHResult(unchecked((int)0x80004005)));
        }

        [Fact]
        public void HelperDecodesChipIdsAndPositions()
        {
            // Only bits 1 and 63 are set, so the ids are 1 and 63.
            Assert.Equal(new[] { 1, 63 }, CoUnitHelper.DecodeSupportedChipIds(0x8000000000000002UL));
            Assert.Equal(new[] { MediumPosition.Slot1, MediumPosition.Slot2 }, CoUnitHelper.DecodeSupportedMediumPositions(0x80000006));
            // Even with all bits set only three positions come back, so bits without a defined
            // position are ignored.
            Assert.Equal(new[] { IOPosition.Intern, IOPosition.Extern, IOPosition.Window }, CoUnitHelper.DecodeSupportedIOPositions(0xFFFFFFFF));
            // Every entry, including the last one, is followed by ", ".
            Assert.Equal("1, 63, ", CoUnitHelper.ConvertToString(new[] { 1, 63 }));
            // Bit index 64 is outside the 64 bits of a long.
            Assert.Throws<ArgumentOutOfRangeException>(() => CoUnitHelper.TestBit(1L, 64));
        }
    }
}
