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
            Assert.IsType<COMException>(exc.InnerException);
        }

        [Fact]
        public void HelperSplitsCo460CodesIntoSubTypeAndError()
        {
            // type 24 (CO460), sub-type 2 (read), error 0x25
            Assert.Equal("TorvoZo-CoUnit-CO460-Read-Error: '37' (0x25)", CoUnitHelper.CreatetMessageFromHResult(unchecked((int)0x800430A5)));
            Assert.Equal("TorvoZo-CoUnit-CO460-Extended-Error: type=5, error=1 (0x01)", CoUnitHelper.CreatetMessageFromHResult(unchecked((int)0x80043141)));
            Assert.Equal("TorvoZo-CoUnit-Error: '80004005'", CoUnitHelper.CreatetMessageFromHResult(unchecked((int)0x80004005)));
        }

        [Fact]
        public void HelperDecodesChipIdsAndPositions()
        {
            Assert.Equal(new[] { 1, 63 }, CoUnitHelper.DecodeSupportedChipIds(0x8000000000000002UL));
            Assert.Equal(new[] { MediumPosition.Slot1, MediumPosition.Slot2 }, CoUnitHelper.DecodeSupportedMediumPositions(0x80000006));
            Assert.Equal(new[] { IOPosition.Intern, IOPosition.Extern, IOPosition.Window }, CoUnitHelper.DecodeSupportedIOPositions(0xFFFFFFFF));
            Assert.Equal("1, 63, ", CoUnitHelper.ConvertToString(new[] { 1, 63 }));
            Assert.Throws<ArgumentOutOfRangeException>(() => CoUnitHelper.TestBit(1L, 64));
        }

        [Fact]
        public void GenericPermissionHoldsItsLayers()
        {
            CoUnitGenericPermission permission = new CoUnitGenericPermission { ApplNr = 7, CompanyNr = 42 };
            ISDGenericPermission2 com = permission;
            byte[] fix = { 1, 2, 3 }, var = { 9, 8, 7, 6 };
            com.PutDataComponent(0, (uint)fix.Length, ref fix[0]);
            com.PutDataComponent(1, (uint)var.Length, ref var[0]);

            byte[] buffer = new byte[8];
            uint size = (uint)buffer.Length;
            com.GetDataComponent(1, ref size, out buffer[0]);
            Assert.Equal(var, new ArraySegment<byte>(buffer, 0, (int)size));
            size = (uint)buffer.Length;
            ((IUnknownPermission)permission).GetData(ref size, out buffer[0]);
            Assert.Equal(fix, new ArraySegment<byte>(buffer, 0, (int)size));
            Assert.Equal(42u, ((IUnknownPermission)permission).CompanyNr);

            size = 2;
            Assert.Throws<OutOfMemoryException>(() => com.GetDataComponent(1, ref size, out buffer[0]));
            Assert.Throws<ArgumentException>(() => com.PutDataComponent(2, 1u, ref fix[0]));
        }
    }
}
