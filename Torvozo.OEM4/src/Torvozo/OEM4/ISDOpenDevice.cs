/*
 * Declares the public contract for a device-driver object. Nearly every member takes an int handle
 * and returns an int, and text, serial numbers and versions come back either as return values or
 * through ref parameters. Handles travel as plain ints: GetCommHandle, GetTrackHandle and
 * GetMaskHandle return int, and CloseHandle takes one, so the compiler cannot tell one kind of
 * handle from another. The other members cover ports, tracks and images, printing, barcodes,
 * masks, keyboards, firmware, chip configuration and GetVirtSki queries, plus two read-write
 * properties. Because the interface is public, any signature change here breaks every implementer
 * and caller.
 */
using System;
using System.Timers;
using System.Drawing.Imaging;
using System.Management;

namespace Torvozo.OEM4
{
    [System.Reflection.Obfuscation(Exclude = true)]
    public interface ISDOpenDevice
    {
        /// <summary>
        /// Returns a plain int. Every handle in this interface is an int, so passing a track or
        /// mask handle where nHandle is expected still compiles.
        /// </summary>
        int GetCommHandle();
        /// <summary>
        /// Unlike GetCommHandle, this takes an application id and a mask number. Its int result has
        /// the same type as the nTrackHandle parameters further down.
        /// </summary>
        int GetTrackHandle( int nApplicationId, int nMaskNo );
        int CloseHandle(int nHandle);
        /// <summary>
        /// nDevice, nPort and nBaudrate are uint, so a negative int variable needs an explicit cast
        /// and a negative literal does not compile.
        /// </summary>
        int OpenPort(int nHandle, uint nDevice, uint nPort, uint nBaudrate );
        int SetReadOption(int nHandle, int nValue);
        int SetReadFlags(int nHandle, int nValue);
        /// <summary>
        /// ReadTicket, ReadMifareTicket and ReadOnlineId take nHandle and nTrackHandle side by
        /// side. Both are int, so swapping them compiles without warning.
        /// </summary>
        int ReadTicket(int nHandle, int nTrackHandle, int nTimeout);
        int ReadMifareTicket(int nHandle, int nTrackHandle, int nTimeout);
        int ReadOnlineId(int nHandle, int nTrackHandle);
        /// <summary>
        /// nFlags is uint here, while SetReadFlags takes an int nValue, so the same bit pattern may
        /// need a cast depending on which member is called.
        /// </summary>
        int SetOnlineIdReadFlags(int nHandle, uint nFlags);
        int GetNumOfTrays(int nHandle);
        int ChooseTray(int nHandle, int nTrayNo, bool lRetract);
        int GetTicket(int nHandle, bool lTray);
        int ExitTicket(int nHandle, int nMode);
        /// <summary>
        /// As C# requires for ref arguments, sSerialNumber must be definitely assigned before the
        /// call. The text comes back through it, apart from the int result.
        /// </summary>
        int GetSerialNumberString(int nHandle, ref string sSerialNumber, bool lCommHandle);
        /// <summary>
        /// GetSerialNumber and GetSerialNumberHigh return uint and GetSerialNumber64 returns ulong,
        /// so none of the three can return a negative value the way the int members can.
        /// </summary>
        uint GetSerialNumber(int nHandle, bool lCommHandle );
        uint GetSerialNumberHigh(int nHandle, bool lCommHandle );
        ulong GetSerialNumber64(int nHandle, bool lCommHandle);
        int GetChipID(int nHandle, bool lCommHandle);
        int GetLuhnDigit(int nHandle, bool lCommHandle);
        int GetCheckDigit(int nHandle, bool lCommHandle);
        int SetReadingDevice(int nHandle, int nAntenna);
        int SetOPOS(int nHandle, bool lOPOS);
        int SetBLL4(int nHandle, bool lBLL4);
        int SetSIO(int nHandle, bool lSIO);
        int SetSound(int nHandle, int nDuration, int nOnTime, int nOffTime, int nFrequency);
        int SetLED(int nHandle, int nColor, int nDuration, int nDurationCol1, int nDurationCol2);
        int SetIO(int nHandle, int nPort, bool lSwitchOn, int nDuration);
        int GetInput(int nHandle);
        /// <summary>
        /// Returns a string rather than an int, as do GetPrinterVersion, GetMaskName and the
        /// GetVirtSki members whose names end in Name.
        /// </summary>
        string GetVersion(int nHandle, bool lInfo);
        /// <summary>
        /// Returns uint, unlike most getters here, so a comparison with a negative int constant
        /// needs a cast.
        /// </summary>
        uint GetDeviceID(int nHandle);
        string GetPrinterVersion(int nHandle, int nVersionID);
        int DrawBitmap(int nHandle, string sBitmapFile);
        /// <summary>
        /// Position and height are int here but double in DrawBarcodeInch, which also has no
        /// lCommHandle flag. Moving from one call to the other means changing both the types and
        /// the argument count.
        /// </summary>
        int DrawBarcodePixel(int nHandle, int nXPos, int nYPos, int nRotation, int nHeight, string sBarcode, bool lCommHandle);
        int DrawBarcodeInch(int nHandle, double nXPos, double nYPos, int nRotation, double nHeight, String sBarcode);
        int SetBarcodeVerify(int nHandle, bool lVerify);
        /// <summary>
        /// The mask handle comes first and the device handle second, the reverse of most members;
        /// both are int, so swapping them compiles. The date is passed as separate day, month and
        /// year ints rather than a DateTime.
        /// </summary>
        int ProduceTicket(int nMaskHandle, int nHandle, int nDay, int nMonth, int nYear, bool lEject);
        int EraseTicket(int nHandle, bool lEject, int nClearFrom, int nClearTo);
        int SetStrobeTime(int nHandle, int nStrobeTime);
        int SetEraseStrobeTime(int nHandle, int nEraseStrobeTime);
        int GetStrobeTime(int nHandle);
        int GetEraseStrobeTime(int nHandle);
        int SetMMPrintStrobeTime(int nHandle, int nStrobeTime);
        int GetMMPrintStrobeTime(int nHandle);
        int SetMMEraseStrobeTime(int nHandle, int nStrobeTime);
        int GetMMEraseStrobeTime(int nHandle);
        int IsInPrintingPosition(int nHandle);
        int SetSecurity(int nHandle, string sSecurityCode);
        int InitSecurity(int nHandle, string sSecurityCode);
        /// <summary>
        /// Both outputs are ref strings, so the caller must assign each variable before the call,
        /// and either may be replaced.
        /// </summary>
        int GetSecurityAttributes( int nHandle, ref string sSecAttributes, ref string sSecCode );
        /// <summary>
        /// Returns void, so a caller gets no status back. The same holds for SetDebugMode,
        /// SetTraceMode, SetConstants, SetVendorID and the other void members.
        /// </summary>
        void InitCRC(int nHandle, string sCRCEncoded);
        void SetDebugMode(bool lOn);
        void SetTraceMode(bool lOn);
        /// <summary>
        /// Returns bool rather than int; IsKeyDetector is the only other member with a bool result.
        /// </summary>
        bool SetTraceLevel( string sGroup, int nLevel );
        int SetFreespace( int nHandle, bool lFreespace );
        int SetSegmentType( int nTrackHandle, int nSegmentType );
        void SetConstants( int nHandle, int nApplicationId, int nCompanyId );
        void SetVendorID( int nVendorID );
        int GetLayerCOID( int nHandle, int nLayerNr, bool lCommHandle );
        int GetLayerAPID( int nHandle, int nLayerNr, bool lCommHandle );
        int GetLayerVEND( int nHandle, int nLayerNr, bool lCommHandle );
        int GetSegmentType( int nTrackHandle );
        int GetTrackIndex( int nHandle, int nLayerNr, bool lCommHandle );
        int SearchTrack( int nHandle, int nTrackHandle, int nApplicationId, int nCompanyId, int nTimeout );
        int ReadTrack( int nHandle, int nTrackHandle, int nCompanyNr, int nTimeout );
        /// <summary>
        /// sImage is ref, so the caller's string must be assigned first and may be replaced.
        /// WriteTrackImage, by contrast, takes sImage by value.
        /// </summary>
        int ReadTrackImage( int nHandle, int nTrackHandle, int nTrackIdx, ref string sImage);
        int ReadBarcode( int nHandle, int nBarcodeType, int nXPosition, int nHeight, int nOperation, ref string sBarcode);
        int ReadBarcodeEx(int nHandle);
        /// <summary>
        /// Seven ref outputs in one call: the barcode text plus six ints. The caller must
        /// initialise every one of them before calling.
        /// </summary>
        int GetBarcodeDetail( int nHandle, int nIndex, ref string sBarcode, ref int nXPos, ref int nYPos, ref int nHeight, ref int nSymbology, ref int nReadDirection, ref int nReadSide);
        int ReadMagnetData(int nHandle, int nTrackNr);
        int GetMagnetDataDetail( int nHandle, int nIndex, ref string sHexData, ref int nBitDensity, ref int nCodingType, ref int nTrackNr);
        int InitTrackData(int nHandle, int nChipId, int nApplicationId, int nCompanyId, string sImage, int nImageSize, bool lCommHandle);
        /// <summary>
        /// The expiry is a DateTime here, whereas SetTData and ProduceTicket split dates into int
        /// parts. nTimeout is uint, unlike the int timeouts of ReadTicket and SearchTrack.
        /// UpdateTrack below has an identical parameter list.
        /// </summary>
        int WriteTrack(int nHandle, int nTrackHandle, DateTime dExpiry, int nCS, uint nTimeout);
        int UpdateTrack(int nHandle, int nTrackHandle, DateTime dExpiry, int nCS, uint nTimeout);
        int WriteTrackImage(int nHandle, int nTrackHandle, int nTrackIdx, string sImage);
        /// <summary>
        /// The size in bits is passed as a separate int alongside the image string.
        /// </summary>
        int WriteSkiTrackImage(int nHandle, int nTrackHandle, int nAppl, int nGes, string sImage, int nSizeInBits);
        int KillTrack(int nHandle, int nTrackHandle, int nLayerNr );
        int GetFixBits(int nHandle, bool lCommHandle);
        int GetVarBits(int nHandle, bool lCommHandle);
        int SetupChips(int nHandle);
        int ClearChipIDs(int nHandle);
        int AddChipID(int nHandle, int nChipID);
        int SetChipIDs(int nHandle);
        int GetMaskHandle(string sFileName);
        /// <summary>
        /// From LoadTEDFile through SetCoding, the first parameter is nMaskHandle, an int of the
        /// type GetMaskHandle returns.
        /// </summary>
        int LoadTEDFile( int nMaskHandle, string sFileName );
        int SelectTEDMask( int nMaskHandle, int nMaskNr );
        int SetTicketBitmap( int nMaskHandle, string sFileName, int nImageIndex );
        /// <summary>
        /// The four SetTicket Data members differ only in value type: int, double, string, or a
        /// date and time split into six ints.
        /// </summary>
        int SetTicketIData( int nMaskHandle, int nVarNr, int nValue );
        int SetTicketDData( int nMaskHandle, int nVarNr, double nValue );
        int SetTicketCData( int nMaskHandle, int nVarNr, string sValue );
        int SetTicketTData( int nMaskHandle, int nVarNr, int nDay, int nMonth, int nYear, int nHour, int nMinute, int nSecond );
        int GetTicketVariable(int nMaskHandle, int nVarNr, ref string sValue);
        /// <summary>
        /// Takes an lCommHandle flag even though its first parameter is a mask handle.
        /// </summary>
        int RemoveTicketVars(int nMaskHandle, bool lCommHandle);
        int SetPrinting(int nMaskHandle, bool lPrinting);
        int SetCoding(int nMaskHandle, bool lCoding);
        int KeyboardClear(int nHandle);
        int KeyboardEnable(int nHandle);
        int KeyboardDisable(int nHandle);
        int KeyboardRead(int nHandle);
        int GetKey(int nHandle, int nBufferIndex);
        int GetHeadTemperature(int nHandle);
        int HasOperatingTemperature(int nHandle);
        int SetPreheating(int nHandle, bool Preheating);
        int SetPreheatingTimeout(int nHandle, int Timeout);
        int GetPreheatingTimeout(int nHandle);
        int SetVarBitOffset(int nHandle, int nBitOffset, bool lCommHandle);
        int SetVarBitBegin(int nHandle, int nVarNo, bool lCommHandle);
        /// <summary>
        /// The setters take values by value, while GetIData, GetCData and GetTData return them
        /// through ref parameters. GetIData's ref is uint although SetIData takes int.
        /// </summary>
        int SetIData(int nHandle, int nVarNr, int nValue, bool lCommHandle);
        int SetCData(int nHandle, int nVarNr, string sValue, bool lCommHandle);
        int SetTData(int nHandle, int nVarNr, int nDay, int nMonth, int nYear, int nHour, int nMinute, int nSecond, bool lCommHandle);
        /// <summary>
        /// A ref argument must match the parameter type exactly, so a caller holding an int needs a
        /// separate uint variable for nValue.
        /// </summary>
        int GetIData(int nHandle, int nVarNr, ref uint nValue, bool lCommHandle);
        int GetCData(int nHandle, int nVarNr, ref string sValue, bool lCommHandle);
        int GetTData(int nHandle, int nVarNr, ref int nDay, ref int nMonth, ref int nYear, ref int nHour, ref int nMinute, ref int nSecond, bool lCommHandle);
        int SetTDFPath(string sTDFPathName);
        int SetTDFilename( string TDFFileName, int ApplicationId, int CompanyIdFrom, int CompanyIdTo );
        int GetNumOfMasks(int nHandle, int nApplicationId);
        int GetMaskNumber(int nHandle, int nApplicationId, int nMaskIndex);
        string GetMaskName(int nHandle, int nApplicationId, int nMaskIndex);
        int GetNumOfVars(int nHandle, bool lCommHandle);
        int GetVarNumber(int nHandle, int nVarIndex, bool lCommHandle);
        int GetVarDimension(int nHandle, int nVarIndex, bool lCommHandle);
        int FindVarDimension(int nTrackHandle, int nVarNo);
        int GetVarType(int nHandle, int nVarIndex, bool lCommHandle);
        int SelectMask(int nHandle, int nApplicationId, int nMaskNo, bool lCommHandle);
        /// <summary>
        /// Day, month and year come back through three ref ints, which the caller must assign
        /// before the call.
        /// </summary>
        int GetExpirence(int nHandle, ref int nDay, ref int nMonth, ref int nYear, bool lCommHandle);
        int GetNextFirmwareFile( int nHandle, string sPath, ref string sFilename );
        int UpdateFirmware( int nHandle, uint nWindowHandle, int nMessage, string sFilename, bool lDowngrade );
        void SetDeviceMessages( uint nWindowHandle, int nMessage );
        void SetDllFilePath( string sPath );
        void SetLogFilePath( string sPath );
        bool IsKeyDetector( int nHandle );
        int GetEquipment( int nHandle );
        int GetTrayEquipment(int nHandle);
        int SetTargetPosition( int nHandle, int nPosition );
        int SetMetamorphosis(int nHandle, bool lOnOff);
        int IsMetamorphose(int nHandle);
        int TransportTicket(int nHandle, int nSource, int nDest, int nOptions);
        int GetInsertedTickets(int nHandle);
        int EnableSpeedOptimizing(int nHandle, int nOptimizeType);
        int PurgeMechanics(int nHandle);
        int SetCutCommand(int nHandle, int nCommand);
        int StartTicketStripe(int nHandle, int nLen);
        int StopTicketStripe(int nHandle);
        /// <summary>
        /// The four outputs are ref Byte, so each caller variable must be a byte and assigned
        /// before the call.
        /// </summary>
        int GetLayerHeader(int nHandle, int nLayerNr, ref Byte n0, ref Byte n1, ref Byte n2, ref Byte n3);
        int LoadPRSFile(int nHandle, String sFileName);
        /// <summary>
        /// Returns void, unlike LoadPRSFile and LoadMSKFile, which return int.
        /// </summary>
        void FreePRSFile(int nHandle, int nPersID);
        int LoadMSKFile(int nHandle, int nPersID, String sFileName);
        int GetKeyCardMask(int nHandle, int nKtNr, int nKpNr);
        int GetBarcodeMask(int nHandle, int nKtNr, int nKpNr);
        /// <summary>
        /// Width and height come back through ref ints; HasMaskABarcode has the same shape.
        /// </summary>
        int HasMaskAPhotoPlaceHolder(int nHandle, int nMaNr, ref int nWidth, ref int nHeight);
        int HasMaskABarcode(int nHandle, int nMaNr, ref int nWidth, ref int nHeight);
        int IsTicketCombinationValid(int nHandle, int nKtNr, int nKpNr);
        int GetTicketCombinationAddressFlag(int nHandle, int nKtNr, int nKpNr);
        int GetTicketCombinationPhotoFlag(int nHandle, int nKtNr, int nKpNr);
        int GetVirtSkiPoolCount(int nHandle, int nPersIdx);
        int GetVirtSkiPoolNr(int nHandle, int nPersIdx, int nPoolIdx);
        String GetVirtSkiPoolName(int nHandle, int nPersIdx, int nPoolIdx);
        int GetVirtSkiKLICount(int nHandle, int nPersIdx, int nPoolIdx);
        int GetVirtSkiKRECount(int nHandle, int nPersIdx, int nPoolIdx);
        int GetVirtSkiKLILongNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        int GetVirtSkiKLIShortNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        String GetVirtSkiKLILongName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        String GetVirtSkiKLIShortName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        int GetVirtSkiKRELongNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        int GetVirtSkiKREShortNr(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        String GetVirtSkiKRELongName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        String GetVirtSkiKREShortName(int nHandle, int nPersIdx, int nPoolIdx, int nIdx);
        int GetVirtSkiAPID(int nHandle, int nKtNr);
        int GetVirtSkiWETY(int nHandle, int nKtNr);
        int GetVirtSkiPNKT(int nHandle, int nKtNr);
        int GetVirtSkiFLPK(int nHandle, int nKtNr);
        int GetVirtSkiGUST(int nHandle, int nKtNr);
        int GetVirtSkiVARW(int nHandle, int nKtNr);
        int SetMask(int nHandle, int nMaNr, bool lBarcode);
        /// <summary>
        /// Like ProduceTicket, it puts the mask handle first, and it adds hour and minute. Its
        /// eleven int parameters in a row can be misordered without any compile error.
        /// </summary>
        int ProduceSkiTicket(int nMaskHandle, int nHandle, int nGrNr, int nKtNr, int nKpNr, int nLayerNr, int nDay, int nMonth, int nYear, int nHour, int nMinute);
        int ModifySkiPointValue(int nHandle, int nPointValue);
        int SetSkiVarPointValue(int nHandle, int nVarPointValue);
        int KillSkiTicket( int nHandle, int nGrNr, int nLayerNr);
        int ReadSkiTicket(int nHandle, int nGrNr, int nLayerNr);
        int CreateVirtSkiImage(int nHandle, int nGrNr, int nKtNr, int nKpNr, int nLayerNr, int nChipId, String sTID, int nDay, int nMonth,int nYear, int nHour, int nMinute);
        int ReadVirtSkiImage(int nHandle, int nGrNr, int nAppl, int nGes, int nChipId, String sTID, String sImage);
        int ReadBarcodeSerialNr(int nHandle, int nGrNr, String sBarcode);
        int GetVirtSkiGsNr( int nHandle, int nGrNr );
        int GetVirtSkiKaNr(int nHandle, int nGrNr);
        /// <summary>
        /// sText is ref and must be assigned before the call. Two ints, nParam and nParam2, follow
        /// the table and field strings.
        /// </summary>
        int GetVirtSkiText(int nHandle, String sTable, String sField, int nParam, int nParam2, ref String sText);
        int SetMaskDataString(int nHandle, String sTable, String sField, String sValue);
        int SetMaskDataInteger(int nHandle, String sTable, String sField, int nValue);
        int SetMaskDataDouble(int nHandle, String sTable, String sField, double nValue);
        int ClearAllMaskData(int nHandle);
        void InitTorvozoLogin(string sUsername, string sPassword);
        int CreateVSPersonality(int nHandle, String sODBC, int nPoolNr, int nLanguage, String sFile );
        int ClearConfigRecords(int nHandle);
        /// <summary>
        /// keyIndex and keyType are byte, so int values must be cast and only 0 to 255 fit; the key
        /// itself is passed as a string.
        /// </summary>
        int AddMifareClassicKeys(int nHandle, byte keyIndex, byte keyType, string key);
        /// <summary>
        /// offset, size and the key index parameters are byte (0 to 255), while sector and the two
        /// numbers before offset are int.
        /// </summary>
        int AddMifareClassicSectorDescription(int nHandle, int sector, int applicationNr, int companyNr, byte offset, byte size, byte keyIndexRead, byte keyIndexWrite, byte options);
        /// <summary>
        /// Compared with AddMifareClassicSectorDescription, this takes an int aid instead of a
        /// sector and adds a third byte key index.
        /// </summary>
        int AddMADAndSectorDescription(int nHandle, int aid, int applicationNr, int companyNr, byte offset, byte size, byte keyIndexReadData, byte keyIndexWriteData, byte keyIndexAccessMAD, byte options);
        int AddMifareUltralightPageDescription(int nHandle, int page, int applicationNr, int companyNr, byte offset, byte size, byte options);
        int AddInfineonMyDPageDescription(int nHandle, int page, int applicationNr, int companyNr, byte offset, byte size, byte options);
        int SetConfigRecords(int nHandle);
        void DrawSkiMaskFrames(bool lDrawFrame);
        int SetHighSpeedEject ( int nHandle, bool lActivate );
        int IsAlive(int nHandle);
        int GetCardFlags(int nHandle, bool lCommHandle);
        int GetThermalType(int nHandle, bool lCommHandle);
        int GetStructure(int nHandle, bool lCommHandle);
        int GetManufacturerCode(int nHandle, bool lCommHandle);
        int GetChipFlagsVersion(int nHandle, bool lCommHandle);
        int AddWindowsPrinter( int nHandle, string sPrinter );
        int SetWindowsPrintOffset( int nHandle, double nX, double nY );
        int SetWindowsPrintRotation(int nHandle, int nAngle);
        int SetWindowsTicketFrame( int nHandle, bool lEnabled );
        void SetDitheringMode(bool lUseOldMode);
        void CDLTest();
        /// <summary>
        /// Both properties are read-write, so every implementer must provide a getter and a setter
        /// for each.
        /// </summary>
        string Pfad { get; set; }
        TVSProd VSProd { get; set; }
    }

    /// <summary>
    /// Being internal, this enum cannot appear in the public interface's member signatures without
    /// an accessibility error. Values are implicit: NumOfVars 0, VarNumber 1, VarDimension 2,
    /// VarType 3.
    /// </summary>
    internal enum TVarProperty
    {
        NumOfVars,
        VarNumber,
        VarDimension,
        VarType
    }
}
