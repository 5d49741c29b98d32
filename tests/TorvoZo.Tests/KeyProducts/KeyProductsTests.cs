/*
 * Checks chip and data-carrier identification. The lookups work from an ISO 15693 UID, from an ISO
 * 14443 UID with SAK, ATQA and optional version bytes, and from an EPC Gen2 TID, and the tests
 * also cover decoding of the card-flag bytes. The lookups read their tables from the library's
 * configuration, which the last test checks directly, so every chip expected here must be
 * configured there. Unknown makers or prefixes give null, while malformed input raises
 * ArgumentException.
 */
using System;
using TorvoZo.CP.KeyProducts;
using Xunit;

namespace TorvoZo.Tests.KeyProducts
{
    public class KeyProductsTests
    {
        [Fact]
        public void IdentifiesIso15693ChipTypeAndMakerFromUid()
        {
            // E0 = ISO 15693, 04 = NXP, IC code 01, type indicator 10b: an ICode SLIX.
            Iso15693ChipTypeInfo info = ChipTypeInfo.GetIso15693ChipTypeInformation(0xE004012012345678UL.ToString());

            // The string overload was given the number's decimal digits, as ulong.ToString()
            // writes them, and still found the chip; the 112 bytes are the memory size configured
            // for this chip type.
            Assert.Equal(Iso15693ChipType.ICodeSLIX, info.ChipType);
            Assert.Equal(Iso7816ManufacturerEnum.NXP, info.Manufacturer.Iso7816Code);
            Assert.StartsWith("NXP", info.Manufacturer.Name);
            Assert.Equal(DataCarrierTechnology.Iso15693, info.Technology.Code);
            Assert.Equal(112, info.MemorySizeInBytes);
        }

        [Fact]
        public void Iso15693LookupAlsoFindsChipsOfTheCombinedTechnology()
        {
            // Type indicator 11b is configured only for the ISO 14443A + ISO 15693 technology.
            Iso15693ChipTypeInfo info = ChipTypeInfo.GetIso15693ChipTypeInformation(0xE004013012345678UL);

            // Maker and IC code match the first test and only the type indicator differs, yet the
            // chip comes from the combined technology, so the ISO 15693 lookup searches that
            // technology too.
            Assert.Equal(Iso15693ChipType.ICodeSLI_SL2, info.ChipType);
            Assert.Equal(DataCarrierTechnology.Iso14443AandIso15693, info.Technology.Code);
            Assert.True(info.IsSecurityAvailable());
            // The ICode SLIX of the first test reports no security, so the answer depends on the
            // chip type and not only on the maker.
            Assert.False(ChipTypeInfo.GetIso15693ChipTypeInformation(0xE004012012345678UL).IsSecurityAvailable());
        }

        [Fact]
        public void Iso15693UidOfAnotherMakerOrNoIsoPrefixMatchesNothing()
        {
            // Maker byte 07 instead of 04 has no entry, and a first byte D0 instead of E0 is no
            // ISO 15693 prefix; both give null rather than an exception.
            Assert.Null(ChipTypeInfo.GetIso15693ChipTypeInformation(0xE007012012345678UL));
            Assert.Null(ChipTypeInfo.GetIso15693ChipTypeInformation(0xD004012012345678UL));
            // A four-character string is too short for a UID and is refused outright.
            Assert.Throws<ArgumentException>(() => ChipTypeInfo.GetIso15693ChipTypeInformation("E004"));
        }

        [Fact]
        public void IdentifiesIso14443ChipByUidSakAtqaAndVersion()
        {
            // 7-byte UID starting with 04 (NXP); SAK 00 and ATQA 0044 fit three chips, the version bytes pick one.
            decimal uid = 0x04A1B2C3D4E5F6;
            byte[] version = { 0x00, 0x04, 0x04, 0x02, 0x01, 0x00, 0x0F, 0x03 };

            var all = ChipTypeInfo.GetIso14443ChipTypeInformation(uid, 0x00, 0x0044);
            // The version bytes narrow the three candidates down to one; the empty array and the
            // null fill the overload's other inputs.
            var one = ChipTypeInfo.GetIso14443ChipTypeInformation(uid, 0x00, 0x0044, new byte[0], version, null);

            Assert.Equal(3, all.Count);
            Assert.Equal("NTAG213", Assert.Single(one).Name);
            Assert.Equal(Iso7816ManufacturerEnum.NXP, one[0].Manufacturer.Iso7816Code);
            // ATQA 0x00C4 is refused with ArgumentException rather than giving an empty list.
            Assert.Throws<ArgumentException>(() => ChipTypeInfo.GetIso14443ChipTypeInformation(uid, 0x00, 0x00C4));
        }

        [Fact]
        public void Iso14443LookupAlsoFindsChipsOfTheCombinedTechnology()
        {
            // SAK 28 with ATQA 0344 is configured only for the ISO 14443A + ISO 15693 technology.
            var found = ChipTypeInfo.GetIso14443ChipTypeInformation(0x04A1B2C3D4E5F6, 0x28, 0x0344);

            // Exactly one entry matches, named after both of its technologies.
            Assert.Equal("NRG + SLI-SL2", Assert.Single(found).Name);
        }

        [Fact]
        public void IdentifiesUhfChipFromTid()
        {
            // The TID is passed as 16 hexadecimal characters.
            EpcClass1Gen2ChipTypeInfo info = ChipTypeInfo.GetEpcClass1Gen2ChipTypeInformation("E280116020001234");

            Assert.Equal(EpcClass1Gen2ChipType.MonzaR6, info.ChipType);
            Assert.Equal(EpcClass1Gen2ManufacturerEnum.Impinj, info.Manufacturer.EpcClass1Gen2Code);
            // A nine-character TID is rejected.
            Assert.Throws<ArgumentException>(() => ChipTypeInfo.GetEpcClass1Gen2ChipTypeInformation("E2801160"+"0"));
        }

        [Fact]
        public void DecodesFlexSpaceCardFlags()
        {
            // Landscape flag, one-time printable full size on ISO ID-1 paper, maker code 8 (FlexSpace category), format FlexSpace.
            DataCarrierInfo info = DataCarrierInfo.ParseCardFlags(new byte[] { 0x08, 0x04, 0x12, 0x02 });

            // The first byte, 0x08, carries the info flags, here only the orientation flag.
            Assert.Equal(DataCarrierInfoFlags.PhysicalOrientationFeature, info.InfoFlags);
            Assert.Equal(ThermalType.OneTimePrintableFullSize, info.ThermalType);
            Assert.Equal(Structure.IsoID1Paper, info.Structure);
            Assert.Equal(DataCarrierFormat.FlexSpace, info.Format);
            Assert.Equal(DataCarrierManufacturerCategory.FlexSpace, info.Manufacturer.Category);
            // A card of the FlexSpace category gets its display names, here one, and a short form
            // from the configuration.
            Assert.Equal("KeyTicket Landscape", Assert.Single(info.Names));
            Assert.Equal("KT LS", info.CompactName);
            // The four bytes are packed in order, most significant first: 08, 04, 12, 02 give
            // 0x08041202.
            Assert.Equal(0x08041202UL, info.UInt64Value);
        }

        [Fact]
        public void DecodesTorvozoCardFlagsWithoutFlexSpaceNames()
        {
            DataCarrierInfo info = DataCarrierInfo.ParseCardFlags(new byte[] { 0x01, 0x48, 0x11, 0x83 });

            Assert.Equal(DataCarrierManufacturerCode.EM, info.Manufacturer.Code);
            Assert.Equal("EM", info.Manufacturer.Name);
            Assert.Equal(DataCarrierManufacturerCategory.Torvozo, info.Manufacturer.Category);
            Assert.Equal(ThermalType.ThermoReWriteFullSize, info.ThermalType);
            Assert.Equal(Structure.Keywrist, info.Structure);
            Assert.Equal(DataCarrierFormat.ProprietaryTorvozo, info.Format);
            // A maker of the Torvozo category yields no names, unlike the FlexSpace card above.
            Assert.Empty(info.Names);
        }

        [Fact]
        public void RejectsCardFlagsOfWrongSizeOrSegment()
        {
            // Two bytes are neither the one-byte flags-only form nor the full four bytes.
            Assert.Throws<ArgumentException>(() => DataCarrierInfo.ParseCardFlags(new byte[] { 0x01, 0x02 }));
            // Changing only the third byte of the valid flags below from 0x11 to 0x21 is enough to
            // be refused.
            Assert.Throws<ArgumentException>(() => DataCarrierInfo.ParseCardFlags(new byte[] { 0x01, 0x48, 0x21, 0x83 }));
            // A single byte is accepted and fills only the flags, so the format stays Undefined.
            DataCarrierInfo flagsOnly = DataCarrierInfo.ParseCardFlags(new byte[] { 0x81 });
            Assert.Equal(DataCarrierInfoFlags.NotPrintable | DataCarrierInfoFlags.OneTimeCodable, flagsOnly.InfoFlags);
            Assert.Equal(DataCarrierFormat.Undefined, flagsOnly.Format);
        }

        [Fact]
        public void LoadsItsConfiguration()
        {
            Assert.Equal("ISO/IEC 14443 Type A", DataCarrierTechnology.Iso14443A.ToFullString());
            Assert.Equal("Keywrist", Structure.Keywrist.ToFullString());
            Assert.Equal("Impinj", EpcClass1Gen2ManufacturerEnum.Impinj.ToFullString());
            // Chip ID 2 maps to ISO 15693, and an unconfigured ID gives null.
            Assert.Equal(DataCarrierTechnology.Iso15693, ChipIDInfo.Find(2).RFIDTechnology);
            Assert.Null(ChipIDInfo.Find(999));
        }
    }
}
