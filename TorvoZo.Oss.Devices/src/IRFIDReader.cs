/*
 * Declares an RFID reader's operations over two layer models. One is a FreeSpaceDirectory, read by
 * chip ID, serial number and read unit. The other is a Directory, read from an antenna. Each read
 * returns the directory that the matching layer read, write, create and delete calls then take.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using static TorvoZo.Oss.Devices.Bll4;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Devices
{
  public interface IRFIDReader : IBll4Configurator
  {
    uint GetId();

    TransactionCounter ReadTransactionCounter(
      ReadUnit antenna);

    OnlineId ReadOnlineId(
      ReadUnit antenna,
      OnlineIdReadFlags options);

    /// <summary>
    /// Raw path: an ISO command goes in as bytes and bytes come back, with no typed result.
    /// </summary>
    Byte[] SendIsoCommand(Byte[] isoCommand);

    FreeSpaceDirectory ReadFreeSpaceDirectory(
      uint chipId,
      ulong serialNumber,
      ReadUnit readUnit);

    FreeSpaceLayer ReadFreeSpaceLayer(
      FreeSpaceDirectory directory,
      FreeSpaceDirectoryEntry dirEntry);

    /// <summary>
    /// Silences the CA1726 preferred-term rule, which flags the word Flags in the directoryFlags
    /// parameter name.
    /// </summary>
    [SuppressMessage(
      "Microsoft.Naming",
      "CA1726:UsePreferredTerms",
      MessageId = "Flags")]
    void WriteLayer(
      FreeSpaceDirectory directory,
      byte directoryFlags,
      int layerNumber,
      Date? expirationDate,
      Byte[] layerData);

    [SuppressMessage(
      "Microsoft.Naming",
      "CA1726:UsePreferredTerms",
      MessageId = "Flags")]
    int CreateLayer(
      FreeSpaceDirectory directory,
      byte directoryFlags,
      Date? expirationDate,
      Byte[] layerData);

    void DeleteLayer(FreeSpaceDirectory directory, int layerNumber);

    PhysicalCardDataCollection ReadCardData(
      ReadUnit antenna,
      ReadFlags options);

    /// <summary>
    /// Overload keyed by an earlier PhysicalCardDataCollection rather than by an antenna and
    /// ReadFlags.
    /// </summary>
    PhysicalCardDataCollection ReadCardData(
      PhysicalCardDataCollection cardDatas);

    Directory ReadDirectory(
      ReadUnit antenna);

    Layer ReadLayer(Directory directory, int layerNumber);

    void WriteLayer(
      Directory directory, int layerNumber, int applicationNumber,
      int companyNumber, LayerData layerData,
      WriteFlags writeFlags);

    int CreateLayer(
      Directory directory, int applicationNumber, int companyNumber,
      LayerData layerData, WriteFlags writeFlags);

    void DeleteLayer(Directory directory, int layerNumber);
  }
}
