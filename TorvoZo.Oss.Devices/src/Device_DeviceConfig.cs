namespace TorvoZo.Oss.Devices
{
  using System;
  using System.Text;

  using TorvoZo.Oss.Common.Identifications;

  #region  Class Device_DeviceConfigCodeSample
  // This sample demonstrates how to configure the device CoderUnlimited_Config for the usage with TT Carriers (MIFARE Ultralight chips).

  internal class Device_DeviceConfigCodeSample
  {
    /// <summary>
    /// Builds four independent config objects in turn; each sets its own update option, and none is
    /// sent to a device here.
    /// </summary>
    private static void SampleCode()
    { // Setting the new page descriptions

      // configTT is a TT-Carrier configuration (CoderUnlimited_Config)
      CoderUnlimitedConfig configTT = new CoderUnlimitedConfig();

      // Create Descriptors for MIFARE Ultralight pages
      MifareUltralightPageDescription descriptor00 = new MifareUltralightPageDescription(0x00, 0x07, 1000, 0x00, 0x10, 0x00);
      // The first constructor argument is the page number (0x00 to 0x04); the other arguments are
      // the same for every page except the third, which counts up with the page (1000 + page).
      MifareUltralightPageDescription descriptor01 = new MifareUltralightPageDescription(0x01, 0x07, 1001, 0x00, 0x10, 0x00);	
      MifareUltralightPageDescription descriptor02 = new MifareUltralightPageDescription(0x02, 0x07, 1002, 0x00, 0x10, 0x00);	
      MifareUltralightPageDescription descriptor03 = new MifareUltralightPageDescription(0x03, 0x07, 1003, 0x00, 0x10, 0x00);	
      MifareUltralightPageDescription descriptor04 = new MifareUltralightPageDescription(0x04, 0x07, 1004, 0x00, 0x10, 0x00);	

      // Fill the config
      configTT.ConfigRecords.Add(descriptor00);
      // Records are added in page order, so the list index matches the page number.
      configTT.ConfigRecords.Add(descriptor01);
      configTT.ConfigRecords.Add(descriptor02);
      configTT.ConfigRecords.Add(descriptor03);
      configTT.ConfigRecords.Add(descriptor04);

      // Pass the config to the configuration object.
      configTT.ConfigRecordsUpdateOption = ConfigRecordsUpdateOption.Update;



      ////////////////////////////////////

      // Setting the new keys

      // config is a configuration from type CoderUnlimited_Config
      DeviceConfig configKeys = new CoderUnlimitedConfig();

      // Typically for TT-Carriers following key settings are used: 

      // KeySet = 2, KeyType = 1, Key = <key>,
      // KeySet = 3, KeyType = 0, Key = <key>
      MifareClassicKeys key06 = new MifareClassicKeys(0x02, 0x01, new byte[6] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
      // The two keys differ only in KeySet (2 vs 3) and KeyType (1 vs 0); the all-zero key bytes
      // are placeholders for the real key.
      MifareClassicKeys key07 = new MifareClassicKeys(0x03, 0x00, new byte[6] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });


      // Sector 1, KeySet, KeyA and KeyB Type = 2 = predefined readable, KeyB Key = KeySet, KeyB Default Key for decoding = 1, Access condition sector trailer = 0 
      // (according to document #7781862105111007270) 
      MifareClassicSectorDescription descriptor = new MifareClassicSectorDescription(0x01, 0x08, 1001, 0x00, 0x20, 0x03, 0x02, 0x00);

      // refresh device configuration
      configKeys.ConfigRecords.Add(key06);
      // Keys are added before the sector description that refers to them by KeySet.
      configKeys.ConfigRecords.Add(key07);
      configKeys.ConfigRecords.Add(descriptor);
      // Pass the config to the configuration object.
      configKeys.ConfigRecordsUpdateOption = ConfigRecordsUpdateOption.Update;



      ////////////////////////////////////
      // Define supported Chip ID's: 

      // ConfigId is a configuration from type CoderUnlimited_Config

      CoderUnlimitedConfig configId = new CoderUnlimitedConfig();

      // Every chip type the device should accept must be listed; ChipIdsUpdateOption.Update below
      // is what marks the list for transfer.
      configId.ChipIds.Add(ChipId.MifareStandardEV1_4K_Nokia);
      configId.ChipIds.Add(ChipId.MifareStandard4K_Nokia_TORVOZO_S50);
      configId.ChipIds.Add(ChipId.MifareStandard1K_S70);
      configId.ChipIds.Add(ChipId.MifareStandard1k);
      configId.ChipIds.Add(ChipId.MifareStandardEV1_1K_Nokia_S70);
      configId.ChipIds.Add(ChipId.MifareUlc);
      configId.ChipIds.Add(ChipId.MifareUlc_Nokia);
      configId.ChipIds.Add(ChipId.MifareUlc_NXP);
      configId.ChipIds.Add(ChipId.MifareUlc_ObjectId);
      configId.ChipIds.Add(ChipId.MifareUlEV1_ObjectId);
      configId.ChipIds.Add(ChipId.MifareUltralight);
      configId.ChipIds.Add(ChipId.MifareUltralightC_NXP);
      configId.ChipIds.Add(ChipId.MifareUltralightEV1_NXP);
      configId.ChipIds.Add(ChipId.MifareClassic1K);
      configId.ChipIds.Add(ChipId.MifareClassic1K_CEM);
      configId.ChipIds.Add(ChipId.MifareClassic1K_Nokia_S50);
      configId.ChipIds.Add(ChipId.MifareClassic1K_Nokia_S70);
      configId.ChipIds.Add(ChipId.MifareClassic1K_STM);
      configId.ChipIds.Add(ChipId.MifareClassic1K_STM_EV1);
      configId.ChipIds.Add(ChipId.MifareClassic1K_NXP_PLUS_SL3);
      // ChipId.Unknown is included, so chips that match no listed type are accepted too.
      configId.ChipIds.Add(ChipId.Unknown);
      configId.ChipIds.Add(ChipId.MifareNTAG203_NXP);
      configId.ChipIds.Add(ChipId.MifareNTAG210_NXP);
      configId.ChipIds.Add(ChipId.MifareNTAG213_NXP);
      configId.ChipIds.Add(ChipId.MifareNTAG215_NXP);
      configId.ChipIds.Add(ChipId.MifareNTAG216_NXP);
      configId.ChipIds.Add(ChipId.MifareNTAG424DNA);
      configId.ChipIds.Add(ChipId.MifareNTAG210);
      configId.ChipIds.Add(ChipId.MifareNTAG216);
      configId.ChipIds.Add(ChipId.MifareNTAG213);
      configId.ChipIds.Add(ChipId.MifareNTAG215);
      configId.ChipIds.Add(ChipId.MifareDPlusEV1);
      configId.ChipIds.Add(ChipId.MifareUlcSilidur2K);
      configId.ChipIds.Add(ChipId.MifareUltralightEV1_NGA);

      // Without this option the ChipIds list is not applied to the device.
      configId.ChipIdsUpdateOption = ChipIdsUpdateOption.Update;

      // defines the access system config
      // only Ski_V1 is supported here

      // ConfigSys is a configuration from type CoderUnlimited_Config
      CoderUnlimitedConfig configSys = new CoderUnlimitedConfig();

      // Flags are combined with a bitwise OR, so both Ski and SkiCompatible1 are set at once.
      configSys.AccessSystemConfig = AccessSystemConfig.Ski | AccessSystemConfig.SkiCompatible1;

      // The access system setting goes through the permission table update option, not a separate
      // one.
      configSys.PermissionTableUpdateOption = PermissionTableUpdateOption.Update;
    }  
  }
  #endregion

  class Devices_IRFIDReaderCodeSample
  {
    private static IRFIDReader CreateIRFIDReaderDevice()
    {
      ///////////////////////////////
      // IMPLEMENTATION DECIDED BY INTEGRATOR
      ///////////////////////////////
      return null;
    }

    private static void SampleCode()
    {
      // CreateIRFIDReaderDevice returns null here, so the integrator must supply a reader before
      // this sample can run.
      IRFIDReader iRFIDReader = CreateIRFIDReaderDevice();

      // read out the reader IC serial number
      byte[] serialNumberRetriveCommand = new byte[] { 0x30, 0x50 };

      // send the command
      byte[] response = iRFIDReader.SendIsoCommand(serialNumberRetriveCommand);

      // response must at least contain the RequestId, SW0, SW1
      if (response.Length < 4)
      {
        throw new DeviceException(DeviceErrorCode.MessageNotComplete);
      }

      // Bytes 2 and 3 hold SW0 and SW1; they are reversed so BitConverter yields SW0 as the high
      // byte. For example, 0x6A 0x82 gives 0x6A82.
      uint sw0sw1 = BitConverter.ToUInt16(DeviceHelper.ReverseByteOrder(response, 2, 2), 0);

      // Any status other than 0x0000 counts as a failure.
      if (sw0sw1 != 0)
      {
        throw new Exception("Iso Command Error " + sw0sw1);
      }

      // at least 4 bytes for the reader serial number / response code: SW0SW1 is expected
      if (response.Length < 8)
      {
        // A 4-byte header plus a 4-byte serial number gives 8 bytes.
        throw new DeviceException(DeviceErrorCode.MessageNotComplete);
      }

      // create uint32 with swapped byte order (little endian to big endian)
      uint readerIcSerialNumber = BitConverter.ToUInt32(DeviceHelper.ReverseByteOrder(response, 4, 4), 0);

      // print
      Console.WriteLine("Reader IC Serial Number is " + readerIcSerialNumber);

      ///////////////////////////////
      // Read EEPROM
      ///////////////////////////////

      IRFIDReader irfidReader = CreateIRFIDReaderDevice();

      // start address (= register)
      int startAddress = 8;
      // length to read = number of registers
      int lengthToRead = 4;

      // Create command
      byte[] readEepromCommand = new byte[] {
        0x30,     // read
        0x51, // data
        // start address and length need big endian byte order
        BitConverter.GetBytes((short)startAddress)[1],  // msb
        BitConverter.GetBytes((short)startAddress)[0],  // lsb
        (byte)lengthToRead
      };

      // send the command
      byte[] readEepromResponse = irfidReader.SendIsoCommand(readEepromCommand);

      // response must at least contain the RequestId, SW0, SW1
      if (readEepromResponse.Length < 4)
      {
        // A reply shorter than the 4-byte header cannot be decoded.
        throw new DeviceException(DeviceErrorCode.MessageNotComplete);
      }

      // This reuses the status variable from the serial number read.
      sw0sw1 = BitConverter.ToUInt16(DeviceHelper.ReverseByteOrder(readEepromResponse, 2, 2), 0);

      if (sw0sw1 != 0)
      {
        throw new DeviceException("Iso Command Error " + sw0sw1);
      }

      // the data must be as long as the requested data plus 4( requestId + sw0 + sw1)
      if (readEepromResponse.Length < 4 + lengthToRead)
      {
        // For example, lengthToRead = 4 needs at least 8 bytes.
        throw new DeviceException(DeviceErrorCode.MessageNotComplete);
      }

      // The payload starts after the 4-byte header.
      byte[] value = new byte[lengthToRead];
      Array.Copy(readEepromResponse, 4, value, 0, lengthToRead);

      Console.WriteLine("Eeprom Data for startaddress " + String.Format("0x{0,02:X2}", startAddress) + " is " + 
        DeviceHelper.ConvertByteArrayToHexString(value));

      // just for demonstration purposes
      if (startAddress == 8)
      {
        // 4 bytes were requested
        uint uartCardData = BitConverter.ToUInt32(DeviceHelper.ReverseByteOrder(value, 0, value.Length), 0);
        
        // At address 8 the 4 bytes hold the reader IC serial number, so it matches the first
        // query.
        Console.WriteLine("Reader IC Serial Number is " + uartCardData);
      
      }
    }
  }
}
