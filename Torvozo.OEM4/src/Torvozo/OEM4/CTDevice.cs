/*
 * Holds device settings, data-carrier contents, mask variables, mask-file data and product records
 * as plain objects that other code fills in and reads back. Nearly every member is a private field
 * with a get/set property that stores and returns the value unchanged, with no validation, events
 * or locking. So these types keep no invariants of their own, and any consistency between fields,
 * or any thread safety, is up to the callers. The types hold one another by reference:
 * TDataCarrier holds a TTorvoZo and a list of TCodingMaskVar, and TTEDFile holds lists of TMaskVar
 * and TMaskVarBitmap. The only computed members are TVSProd's fixb and varb getters, which derive
 * their results from chid and the stored fixb value.
 */
#region using statements

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using Zennenix.VirtSki;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using static TorvoZo.Oss.Devices.Bll4;
using Layer = TorvoZo.Oss.Devices.Bll4.Layer;
using FreeSpaceLayer = TorvoZo.Oss.Devices.Bll4.FreeSpaceLayer;

#endregion

namespace Torvozo.OEM4
{
   //**************** begin of TDevice **************************************************
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   internal class TDevice
   {
      /// <summary>
      /// TDevice has no constructor, so until a caller assigns them every int and double here is
      /// zero, every bool false, the DateTime is DateTime.MinValue, and every reference, list or
      /// array field except FFSHeader is null. Code that reads a fresh TDevice must allow for those
      /// defaults. The class's StructLayout attribute uses LayoutKind.Auto, which leaves field
      /// order in memory to the runtime, so no code may rely on the declared order.
      /// </summary>
      private int FHandle;
      private int FType;
      private int FPort;
      private int FBaudrate;
      private int FAntenna;
      private int FTray;
      private int FProperties;
      private int FPropertiesEx;
      private int FTrackHandle;
      private int FTargetPosition;
      private int FOptimizeType;
      private int FCutMode;
      private int FSkiPointValue;
      private int FSkiVarPointValue;
      private int FStrobeTime;
      private int FEraseStrobeTime;
      private int FMMStrobeTime;
      private int FMMEraseStrobeTime;
      private int FMaNr;

      /// <summary>
      /// Stored through nPrintRotation with no range check, so any int, including negative values,
      /// is kept exactly as given.
      /// </summary>
      private int FPrintRotation;
      /// <summary>
      /// These offsets are doubles, unlike the int settings above, so fractional values survive the
      /// round trip through nXOffset and nYOffset.
      /// </summary>
      private double FXOffset;
      private double FYOffset;

      /// <summary>
      /// An enum-typed field accepts any value of its underlying type, including values that are
      /// not defined members, because nTpTp stores what it is given without an Enum.IsDefined
      /// check.
      /// </summary>
      private TPrinterType FTpTp;

      /// <summary>
      /// This field is unsigned, so it can hold values above int.MaxValue. Code that converts nHWID
      /// to int must allow for that wrap, for example 0xFFFFFFFF becoming -1 in an unchecked cast.
      /// </summary>
      private uint FHWID;
      /// <summary>
      /// Each flag is an independent bool, and nothing in the class makes combinations exclusive.
      /// For example, FRFID and FVirtSki can both be true at once, and callers must decide what
      /// such a combination means.
      /// </summary>
      private bool FOpened;
      private bool FSecurityOK;
      private bool FFreeSpace;
      private bool FVerify;
      private bool FMMPrint;
      private bool FGetTicketFromTray;
      private bool FPrinterDriver;
      private bool FKDGateReader;
      private bool FRFID;
      private bool FVirtSki;
      private bool FBarcodeMask;
      private bool FKeyboardEnabled;
      private bool FDemoPrint;
      private bool FDTA;
      private bool FCanExpire;
      private bool FVirtualVS;
      private bool FAllDTs;
      private bool FDrawTicketFrame;

      /// <summary>
      /// This field stays at DateTime.MinValue until it is set. Neither it nor FCanExpire is
      /// compared with the clock anywhere in this class; they are only stored for callers.
      /// </summary>
      private DateTime FLicenseExpiry;
      /// <summary>
      /// FDevice and FBaseDevice are separate references with separate setters, and nothing here
      /// keeps them pointing at related objects.
      /// </summary>
      private TorvoZo.Oss.Devices.Device FDevice;
      private BaseDevice FBaseDevice;
      private String FVersion;
      private String FVersionOld;
      private String FKeyBoard;
      private String FSecAttributes;
      private String FSecCode;
      private String FCRC;
      private String FClientID;
      private DataCarrier FBarcodeDC;
      private DataCarrierReadOption FReadOption;
      private ReadFlags FReadFlags;
      private OnlineIdReadFlags FOnlineIdReadFlags;
      /// <summary>
      /// The property hands out the list reference itself. Adding to the list returned by
      /// aBarcodeArray therefore changes this device's contents, and assigning a list shares it
      /// with whoever else holds it.
      /// </summary>
      private List<SkiMasks.TBarcode> FBarcodeArray;
      /// <summary>
      /// Bitmap is IDisposable, but the oBitmap setter only swaps the reference. Replacing it does
      /// not dispose the previous bitmap, so disposal stays with the code that created it.
      /// </summary>
      private Bitmap FBitmap;
      private int FApplID;
      private int FCompID;
      private ProductionParams FProdParams;
      /// <summary>
      /// This array is null until assigned and is shared by reference through aChipIDs rather than
      /// copied.
      /// </summary>
      private int[] FChipIDs;
      private PrintMask FPrintMask;

      /// <summary>
      /// This list is null until a caller assigns one, so callers must check it before enumerating
      /// oConfigRecords.
      /// </summary>
      private List<Bll4ConfigRecord> FConfigRecords;

      /// <summary>
      /// Like every property in TDevice, this one is a direct pass-through to its field. Assigning
      /// it performs no device input or output and no validation.
      /// </summary>
      public int nHandle
      {
         get {return FHandle;}
         set {FHandle = value;}
      }
      public int nType
      {
         get {return FType;}
         set {FType = value;}
      }
      public int nPort
      {
         get {return FPort;}
         set {FPort = value;}
      }
      public int nBaudrate
      {
         get {return FBaudrate;}
         set {FBaudrate = value;}
      }
      public int nAntenna
      {
         get {return FAntenna;}
         set {FAntenna = value;}
      }
      public int nTray
      {
         get {return FTray;}
         set {FTray = value;}
      }
      public int nProperties
      {
         get {return FProperties;}
         set {FProperties = value;}
      }
      public int nPropertiesEx
      {
         get {return FPropertiesEx;}
         set {FPropertiesEx = value;}
      }
      public String sSecAttributes
      {
         get {return FSecAttributes;}
         set {FSecAttributes = value;}
      }
      public String sSecCode
      {
         get {return FSecCode;}
         set {FSecCode = value;}
      }
      public String sCRC
      {
         get {return FCRC;}
         set {FCRC = value;}
      }
      /// <summary>
      /// This field starts as a four-element array of zeros, so reads before any assignment see a
      /// non-null array. The getter returns the internal array itself, so a caller writing into it
      /// changes this device's header. The setter replaces the reference and accepts null or a
      /// different length.
      /// </summary>
      private byte[] FFSHeader = new byte[4];
      public byte[] aFSHeader
      {
         get
         {
            return FFSHeader;
         }
         set {FFSHeader = value;}
      }
      /// <summary>
      /// Setting lOpened has no side effect: it neither opens nor closes anything, and only records
      /// what callers report.
      /// </summary>
      public bool lOpened
      {
         get {return FOpened;}
         set {FOpened = value;}
      }
      public TorvoZo.Oss.Devices.Device oDevice
      {
         get {return FDevice;}
         set {FDevice = value;}
      }
      public uint nHWID
      {
         get {return FHWID;}
         set {FHWID = value;}
      }
      public String sVersion
      {
         get {return FVersion;}
         set {FVersion = value;}
      }
      public String sVersionOld
      {
         get {return FVersionOld;}
         set {FVersionOld = value;}
      }
      public int nStrobeTime
      {
         get {return FStrobeTime;}
         set {FStrobeTime = value;}
      }
      public int nEraseStrobeTime
      {
         get {return FEraseStrobeTime;}
         set {FEraseStrobeTime = value;}
      }
      public int nMMStrobeTime
      {
         get {return FMMStrobeTime;}
         set {FMMStrobeTime = value;}
      }
      public int nMMEraseStrobeTime
      {
         get {return FMMEraseStrobeTime;}
         set {FMMEraseStrobeTime = value;}
      }
      /// <summary>
      /// This flag is only stored. No member of TDevice derives it from sSecAttributes, sSecCode or
      /// sCRC.
      /// </summary>
      public bool lSecurityOK
      {
         get {return FSecurityOK;}
         set {FSecurityOK = value;}
      }
      public DataCarrier dcBarcode
      {
         get {return FBarcodeDC;}
         set {FBarcodeDC = value;}
      }

      public BaseDevice oBaseDevice
      {
         get { return FBaseDevice; }
         set { FBaseDevice = value; }
      }

      public bool lFreeSpace
      {
         get {return FFreeSpace;}
         set {FFreeSpace = value;}
      }
      public DataCarrierReadOption nReadOption
      {
         get {return FReadOption;}
         set {FReadOption = value;}
      }
      public ReadFlags nReadFlags
      {
         get { return FReadFlags; }
         set { FReadFlags = value; }
      }
      public OnlineIdReadFlags nOnlineIdReadFlags
      {
         get { return FOnlineIdReadFlags; }
         set { FOnlineIdReadFlags = value; }
      }
      public String sKeyboard
      {
         get {return FKeyBoard;}
         set {FKeyBoard = value;}
      }
      public bool lKeyboardEnabled
      {
         get {return FKeyboardEnabled;}
         set {FKeyboardEnabled = value;}
      }
      public List<SkiMasks.TBarcode> aBarcodeArray
      {
         get {return FBarcodeArray;}
         set {FBarcodeArray = value;}
      }
      public Bitmap oBitmap
      {
         get {return FBitmap;}
         set {FBitmap = value;}
      }
      public bool lVerify
      {
         get {return FVerify;}
         set {FVerify = value;}
      }
      public int nTrackHandle
      {
         get {return FTrackHandle;}
         set {FTrackHandle = value;}
      }
      public int nApplID
      {
         get {return FApplID;}
         set {FApplID = value;}
      }
      public int nCompID
      {
         get {return FCompID;}
         set {FCompID = value;}
      }
      public int nTargetPosition
      {
         get {return FTargetPosition;}
         set {FTargetPosition = value;}
      }
      public bool lMMPrint
      {
         get {return FMMPrint;}
         set {FMMPrint = value;}
      }
      public int nOptimizeType
      {
         get {return FOptimizeType;}
         set {FOptimizeType = value;}
      }
      public ProductionParams oProdParams
      {
         get {return FProdParams;}
         set {FProdParams = value;}
      }
      public int nCutMode
      {
         get {return FCutMode;}
         set {FCutMode = value;}
      }
      public bool lGetTicketFromTray
      {
         get {return FGetTicketFromTray;}
         set {FGetTicketFromTray = value;}
      }
      public bool lPrinterDriver
      {
         get {return FPrinterDriver;}
         set {FPrinterDriver = value;}
      }
      public bool lKDGateReader
      {
         get {return FKDGateReader;}
         set {FKDGateReader = value;}
      }
      public bool lRFID
      {
         get {return FRFID;}
         set {FRFID = value;}
      }
      public int[] aChipIDs
      {
         get {return FChipIDs;}
         set {FChipIDs = value;}
      }
      public bool lVirtSki
      {
         get {return FVirtSki;}
         set {FVirtSki = value;}
      }
      public bool lDemoPrint
      {
         get {return FDemoPrint;}
         set {FDemoPrint = value;}
      }
      public bool lCanExpire
      {
         get {return FCanExpire;}
         set {FCanExpire = value;}
      }
      public bool lDTA
      {
         get {return FDTA;}
         set {FDTA = value;}
      }
      public bool lVirtualVS
      {
         get {return FVirtualVS;}
         set {FVirtualVS = value;}
      }
      public bool lAllDTs
      {
         get {return FAllDTs;}
         set {FAllDTs = value;}
      }
      /// <summary>
      /// This expression-bodied form behaves the same as the block-bodied properties around it.
      /// </summary>
      public String sClientID { get => FClientID; set => FClientID = value; }
      public DateTime dtLicenseExpiry
      {
         get {return FLicenseExpiry;}
         set {FLicenseExpiry = value;}
      }
      public PrintMask oPrintMask
      {
         get {return FPrintMask;}
         set {FPrintMask = value;}
      }
      public int nMaNr
      {
         get {return FMaNr;}
         set {FMaNr = value;}
      }
      public bool lBarcodeMask
      {
         get {return FBarcodeMask;}
         set {FBarcodeMask = value;}
      }
      /// <summary>
      /// The value is returned exactly as stored, including undefined enum values.
      /// </summary>
      public TPrinterType nTpTp
      {
         get {return FTpTp;}
         set {FTpTp = value;}
      }
      public List<Bll4ConfigRecord> oConfigRecords
      {
         get {return FConfigRecords;}
         set {FConfigRecords = value;}
      }
      public int nSkiPointValue
      {
        get {return FSkiPointValue;}
        set {FSkiPointValue = value;}
      }
      public int nSkiVarPointValue
      {
          get { return FSkiVarPointValue; }
          set { FSkiVarPointValue = value; }
      }
      public double nXOffset
      {
         get {return FXOffset;}
         set {FXOffset = value;}
      }
      public double nYOffset
      {
         get {return FYOffset;}
         set {FYOffset = value;}
      }
      public int nPrintRotation
      {
         get {return FPrintRotation;}
         set {FPrintRotation = value;}
      }
      public bool lDrawTicketFrame
      {
         get {return FDrawTicketFrame;}
         set {FDrawTicketFrame = value;}
      }

    }  //**************** end of TDevice ****************************************************

   //**************** begin of TTorvoZo *************************************************
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   internal class TTorvoZo
   {
      /// <summary>
      /// TTorvoZo exposes public fields with no properties, so callers read and write them
      /// directly. Every int starts at zero and sBarcode at null.
      /// </summary>
      public int nGrNr;
      public int nKtNr;
      public int nKpNr;
      public int nLayerNr;
      /// <summary>
      /// The date and time parts are kept as separate ints rather than a DateTime, so no calendar
      /// check happens. nMonth = 13 or nDay = 31 with nMonth = 2 is stored as given, and anything
      /// that builds a DateTime from them can throw.
      /// </summary>
      public int nDay;
      public int nMonth;
      public int nYear;
      public int nHour;
      public int nMinute;
      public int nCreateRes;
      public int nApID;
      public int nGsNr;
      public String sBarcode;
   }  //**************** end of TTorvoZo ***************************************************

   //**************** begin of TDataCarrier *********************************************
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   internal class TDataCarrier
   {
      /// <summary>
      /// TDataCarrier holds one read or prepared data carrier. It is kept as private fields with
      /// pass-through properties, none initialized, so every reference and list is null until
      /// assigned.
      /// </summary>
      private int FHandle;
      private int FCommHandle;
      private int FTrackIdx;
      private int FSegmentType;
      private DataCarrierReadResult FDataCarrierReadResult; //original status of all read blocks
      private Directory FDirectory;              // Directory Layer
      private FreeSpaceDirectory FFSDirectory;      // Directory Layer freespace
      private OnlineId FOnlineId;               // OnlineId
      private Layer FLayer;                  // Magnetic or Contactless Layer
      private FreeSpaceLayer FFSLayerBll4;          // Magnetic or Contactless Layer freespace
                                                    // * BL4 only:
                                                    // -------------
      private int FApplicationId;              // Application ID
      private int FMaskNo;                     // must be same as <MaNr> from TUser, TFareMedia, TEvent, TMask
      private int FTDFMaskNo;                  // must be same as <MaNr> from in TDFFile - > PrintMask
      /// <summary>
      /// nVarBitOffset and nVarBitBegin are stored independently, and no relation between them, or
      /// with any layer size, is enforced here.
      /// </summary>
      private int FVarBitOffset;
      private int FVarBitBegin;
      private SkiMasks.TDFFileConverter FTDFFile;
      // * BL4 and BL5:
      // --------------
      private CodingMask FCodingMask;
      // * BL5 only:
      // -----------
      private List<TCodingMaskVar> FCodingMaskVar;
      private TExpiryDate FExpiryDate;
      /// <summary>
      /// Fields without an access modifier are private by C# default, just like the explicitly
      /// private fields above.
      /// </summary>
      byte[] FImageData;
      int FChipID;
      string FSerialNr;
      int FLuhnDigit;

      /// <summary>
      /// oTorvoZo holds a reference, not a copy, so changes made through another holder of the same
      /// TTorvoZo are visible here.
      /// </summary>
      TTorvoZo FTorvoZo;

      /// <summary>
      /// These two lists are only stored. Nothing here ties their counts to oLayer or to each
      /// other.
      /// </summary>
      List<BarcodeLayer> FBarcodes;
      List<MagnetLayer> FMagnetLayer;
      public int nHandle
      {
         get {return FHandle;}
         set {FHandle = value;}
      }
      public int nCommHandle
      {
         get {return FCommHandle;}
         set {FCommHandle = value;}
      }
      /// <summary>
      /// Because the setter stores whatever it is given, assigning a new read result replaces the
      /// earlier one outright.
      /// </summary>
      public DataCarrierReadResult oDataCarrierReadResult
      {
         get {return FDataCarrierReadResult;}
         set {FDataCarrierReadResult = value;}
      }
      public Directory oDirectory
      {
         get {return FDirectory;}
         set {FDirectory = value;}
      }
      public FreeSpaceDirectory oFSDirectory
      {
         get {return FFSDirectory;}
         set {FFSDirectory = value;}
      }
      public OnlineId oOnlineId
      {
         get {return FOnlineId;}
         set {FOnlineId = value;}
      }
      public Layer oLayer
      {
         get {return FLayer;}
         set {FLayer = value;}
      }
      public FreeSpaceLayer oFSLayerBll4
      {
         get {return FFSLayerBll4;}
         set {FFSLayerBll4 = value;}
      }
      public int nApplicationId
      {
         get {return FApplicationId;}
         set {FApplicationId = value;}
      }
      public int nMaskNo
      {
         get {return FMaskNo;}
         set {FMaskNo = value;}
      }
      public int nTDFMaskNo
      {
         get {return FTDFMaskNo;}
         set {FTDFMaskNo = value;}
      }
      public int nTrackIdx
      {
         get {return FTrackIdx;}
         set {FTrackIdx = value;}
      }
      public int nSegmentType
      {
         get {return FSegmentType;}
         set {FSegmentType = value;}
      }
      public int nVarBitOffset
      {
         get { return FVarBitOffset; }
         set { FVarBitOffset = value; }
      }
      public int nVarBitBegin
      {
         get { return FVarBitBegin; }
         set { FVarBitBegin = value; }
      }
      public SkiMasks.TDFFileConverter oTDFFile
      {
         get { return FTDFFile; }
         set { FTDFFile = value; }
      }
      public CodingMask oCodingMask
      {
         get {return FCodingMask;}
         set {FCodingMask = value;}
      }
      public List<TCodingMaskVar> aCodingMaskVar
      {
         get {return FCodingMaskVar;}
         set {FCodingMaskVar = value;}
      }
      public TExpiryDate oExpiryDate
      {
         get {return FExpiryDate;}
         set {FExpiryDate = value;}
      }
      /// <summary>
      /// The byte array is shared by reference, so writing into the array returned by aImageData
      /// changes this carrier's image data.
      /// </summary>
      public byte[] aImageData
      {
         get {return FImageData;}
         set {FImageData = value;}
      }
      public int nChipID
      {
         get {return FChipID;}
         set {FChipID = value;}
      }
      public String sSerialNr
      {
         get {return FSerialNr;}
         set {FSerialNr = value;}
      }
      /// <summary>
      /// The Luhn digit is stored as given. This class does not compute it from sSerialNr or check
      /// it against sSerialNr.
      /// </summary>
      public int nLuhnDigit
      {
         get {return FLuhnDigit;}
         set {FLuhnDigit = value;}
      }
      public TTorvoZo oTorvoZo
      {
         get {return FTorvoZo;}
         set {FTorvoZo = value;}
      }
      public List<BarcodeLayer> aBarcodes
      {
         get {return FBarcodes;}
         set {FBarcodes = value;}
      }
      public List<MagnetLayer> aMagnetLayer
      {
         get { return FMagnetLayer; }
         set { FMagnetLayer = value; }
      }


   }  //**************** end of TDataCarrier ***********************************************

   //**************** begin of TMaskVar *************************************************
   //Typedeclaration for variable type
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   internal class TMaskVar
   {
      //vartype definitions
      //variable with all x - string or integer
      //variable with all 9 - integer only
      private int FVarNr;
      /// <summary>
      /// A single variable keeps separate slots for string, int, double and DateTime values, all
      /// present at once. Nothing here enforces that only the slot matching nVarType is filled, so
      /// callers pick which slot to read from nVarType.
      /// </summary>
      private int FVarType;
      private String FValueString;
      private int FValueInteger;
      private double FValueDouble;
      private DateTime FValueDateTime;
      /// <summary>
      /// No value setter updates FValueSet. Assigning sValue, nValue, fValue or dtValue leaves
      /// lValueSet unchanged, so callers must set it themselves.
      /// </summary>
      private bool FValueSet;
      public int nVarNr
      {
         get {return FVarNr;}
         set {FVarNr = value;}
      }
      public int nVarType
      {
         get {return FVarType;}
         set {FVarType = value;}
      }
      public String sValue
      {
         get {return FValueString;}
         set {FValueString = value;}
      }
      public int nValue
      {
         get {return FValueInteger;}
         set {FValueInteger = value;}
      }
      public double fValue
      {
         get {return FValueDouble;}
         set {FValueDouble = value;}
      }
      public DateTime dtValue
      {
         get {return FValueDateTime;}
         set {FValueDateTime = value;}
      }
      public bool lValueSet
      {
         get {return FValueSet;}
         set {FValueSet = value;}
      }
   }  //**************** end of TMaskVar ***************************************************
   /// <summary>
   /// TMaskVarBitmap adds no members, but as a distinct type it lets TTEDFile keep bitmap variables
   /// in their own list. Because List&lt;T&gt; is invariant, a List&lt;TMaskVarBitmap&gt; cannot be
   /// passed where a List&lt;TMaskVar&gt; is expected, even though each element is a TMaskVar.
   /// </summary>
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   internal class TMaskVarBitmap : TMaskVar
   {
   }
   //**************** begin of TCodingMaskVar *******************************************
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   internal class TCodingMaskVar : TMaskVar
   {
   }  //**************** end of TCodingMaskVar *********************************************

   //**************** begin of TTEDFile *************************************************
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   internal class TTEDFile
   {
      /// <summary>
      /// TTEDFile holds one mask file's data and settings as pass-through properties. No
      /// constructor initializes its lists or references, so they start as null.
      /// </summary>
      private int FHandle;
      /// <summary>
      /// Width, height and DPI are independent ints and are not derived from oBitmap. Replacing the
      /// bitmap leaves these three values unchanged unless a caller updates them too.
      /// </summary>
      private int FWidthPixel;
      private int FHeightPixel;
      private int FDPI;
      private PrintMask FPrintMask;
      private String FFileName;
      private List<TMaskVar> FMaskVar;
      private List<TMaskVarBitmap> FMaskVarBitmap;
      /// <summary>
      /// lPrinting and lCoding are separate flags, so both, either or neither can be set.
      /// </summary>
      private bool FPrinting;
      private bool FCoding;
      private Bitmap FBitmap;
      private DataCarrier FBarcodeDC;
      /// <summary>
      /// There are two distinct barcode lists, aBarcodeArray and aBarcodeArrayFile. Each holds its
      /// own reference, and assigning one never affects the other.
      /// </summary>
      private List<SkiMasks.TBarcode> FBarcodeArray;
      private List<SkiMasks.TBarcode> FBarcodeArrayFile;

      public int nHandle
      {
         get {return FHandle;}
         set {FHandle = value;}
      }
      public int nWidthPixel
      {
         get {return FWidthPixel;}
         set {FWidthPixel = value;}
      }
      public int nHeightPixel
      {
         get {return FHeightPixel;}
         set {FHeightPixel = value;}
      }
      public int nDPI
      {
         get {return FDPI;}
         set {FDPI = value;}
      }
      public PrintMask oPrintMask
      {
         get {return FPrintMask;}
         set {FPrintMask = value;}
      }
      public String sFileName
      {
         get {return FFileName;}
         set {FFileName = value;}
      }
      public List<TMaskVar> aMaskVar
      {
         get {return FMaskVar;}
         set {FMaskVar = value;}
      }
      public List<TMaskVarBitmap> aMaskVarBitmap
      {
         get {return FMaskVarBitmap;}
         set {FMaskVarBitmap = value;}
      }
      public bool lPrinting
      {
         get {return FPrinting;}
         set {FPrinting = value;}
      }
      public bool lCoding
      {
         get {return FCoding;}
         set {FCoding = value;}
      }
      public Bitmap oBitmap
      {
         get {return FBitmap;}
         set {FBitmap = value;}
      }
      public DataCarrier dcBarcode
      {
         get {return FBarcodeDC;}
         set {FBarcodeDC = value;}
      }
      public List<SkiMasks.TBarcode> aBarcodeArray
      {
         get {return FBarcodeArray;}
         set {FBarcodeArray = value;}
      }
      public List<SkiMasks.TBarcode> aBarcodeArrayFile
      {
         get { return FBarcodeArrayFile; }
         set { FBarcodeArrayFile = value; }
      }
   }  //**************** end of TTEDFile ***************************************************
   /// <summary>
   /// TVSProd is the one public type in this namespace, the others being internal, and it
   /// implements IVSProd. Its StructLayout attribute likewise leaves field order to the runtime.
   /// </summary>
   [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
   public class TVSProd : IVSProd
   {
      /// <summary>
      /// Every int starts at zero. The two-character suffix of Ffixb and Fvarb matters below,
      /// because the fixb and varb getters do not simply return these fields.
      /// </summary>
      private int Frepu, Fanpu, Frest, Fktnr, Flikn, Fwety, Fztty, Fztwe, Fkpnr, Frekn, Ffixb, Fvarb, Fkanr, Flfnr, Fdepot;
      private int Fzone, Fwety2, Fztty2, Fusec, Fvipb, Fstaffel;
      private int Fprody, Fprodm, Fprodd, Fprodh, Fprodn, Fdvy, Fdvm, Fdvd, Fdvh, Fdvn, Fstid;
      private String Fktbz, Flile, Fkpbz, Frele, Fimage, Fbarcode;
      /// <summary>
      /// beginn and ablauf are unsigned, so they cannot hold negative values and can exceed
      /// int.MaxValue.
      /// </summary>
      private uint Fbeginn, Fablauf;
      private int Fbclfnr, Fgsnr;
      private int Fchid;
      private String Fpermission;
      private bool Fcontains_barcode;

      /// <summary>
      /// GetFixB splits chid into two groups. The first group is chid 3 or lower (including
      /// negatives), chid 7, or chid 20 and higher, and it always yields the constant 92. Every
      /// other chid, that is 4 to 6 and 8 to 19, yields the stored Ffixb. For example, chid 2 with
      /// Ffixb 200 gives 92, and chid 5 with Ffixb 150 gives 150.
      /// </summary>
      private int GetFixB()
      {
         int ret;
         if (Fchid <= 3 || Fchid == 7 || Fchid >= 20)
            ret = 92;
         else
            ret = Ffixb;

         return (ret);
      }

      /// <summary>
      /// GetVarB uses the same chid split as GetFixB but works only from Ffixb. In the first group
      /// it returns Ffixb minus 108, and otherwise it returns 0. For example, chid 2 with Ffixb 200
      /// gives 92, and chid 10 gives 0 whatever Ffixb holds.
      /// </summary>
      private int GetVarB()
      {
         int ret;
         if (Fchid <= 3 || Fchid == 7 || Fchid >= 20)
            ret = Ffixb - 92 - 16;
         else
            ret = 0;

         return (ret);
      }


      public int repu { get => Frepu; set => Frepu = value; }
      public int anpu { get => Fanpu; set => Fanpu = value; }
      public int rest { get => Frest; set => Frest = value; }
      public int ktnr { get => Fktnr; set => Fktnr = value; }
      public int likn { get => Flikn; set => Flikn = value; }
      public int wety { get => Fwety; set => Fwety = value; }
      public int ztty { get => Fztty; set => Fztty = value; }
      public int ztwe { get => Fztwe; set => Fztwe = value; }
      public int kpnr { get => Fkpnr; set => Fkpnr = value; }
      public int rekn { get => Frekn; set => Frekn = value; }

      //Bug in WSSkidll: fixB/varB= always <fixb>-92 bzw <varb>
      public int fixb
      {
         // This getter returns the value derived by GetFixB, not Ffixb directly. For chid in the
         // first group, reading fixb after writing 200 returns 92. Since the derivation happens on
         // each read, changing chid later changes what fixb returns, whatever order the setters
         // ran in.
         get
         {
            int fixB = GetFixB();

            return (fixB);
         }

         set
         {
            // The setter stores the raw value. Both the fixb and varb getters read it later, so
            // this one write affects two properties.
            Ffixb = value;
         }
      }

      public int varb
      {
         // This getter returns the result of GetVarB, which depends on Ffixb and chid. varb
         // therefore moves together with fixb's stored value: setting fixb to 200 with chid 2
         // makes varb read 92.
         get
         {
            int varB = GetVarB();
            return (varB);
         }
          set
         {
            Fvarb = value;
         }
      }

      public int kanr { get => Fkanr; set => Fkanr = value; }
      public int lfnr { get => Flfnr; set => Flfnr = value; }
      public int depot { get => Fdepot; set => Fdepot = value; }
      public String ktbz { get => Fktbz; set => Fktbz = value; }
      public String lile { get => Flile; set => Flile = value; }
      public String kpbz { get => Fkpbz; set => Fkpbz = value; }
      public String rele { get => Frele; set => Frele = value; }
      public String image { get => Fimage; set => Fimage = value; }
      public int zone { get => Fzone; set => Fzone = value; }
      public int wety2 { get => Fwety2; set => Fwety2 = value; }
      public int ztty2 { get => Fztty2; set => Fztty2 = value; }
      public int usec { get => Fusec; set => Fusec = value; }
      public int vipb { get => Fvipb; set => Fvipb = value; }
      public int staffel { get => Fstaffel; set => Fstaffel = value; }
      public int prody { get => Fprody; set => Fprody = value; }
      public int prodm { get => Fprodm; set => Fprodm = value; }
      public int prodd { get => Fprodd; set => Fprodd = value; }
      public int prodh { get => Fprodh; set => Fprodh = value; }
      public int prodn { get => Fprodn; set => Fprodn = value; }
      public int dvy { get => Fdvy; set => Fdvy = value; }
      public int dvm { get => Fdvm; set => Fdvm = value; }
      public int dvd { get => Fdvd; set => Fdvd = value; }
      public int dvh { get => Fdvh; set => Fdvh = value; }
      public int dvn { get => Fdvn; set => Fdvn = value; }
      public int stid { get => Fstid; set => Fstid = value; }
      public uint beginn { get => Fbeginn; set => Fbeginn = value; }
      public uint ablauf { get => Fablauf; set => Fablauf = value; }
      public String barcode { get => Fbarcode; set => Fbarcode = value; }
      public int bclfnr { get => Fbclfnr; set => Fbclfnr = value; }
      public int gsnr { get => Fgsnr; set => Fgsnr = value; }
      /// <summary>
      /// Changing chid switches which group GetFixB and GetVarB use. A record's fixb and varb can
      /// change by assigning chid alone, without touching fixb.
      /// </summary>
      public int chid { get => Fchid; set => Fchid = value; }
      public String permission { get => Fpermission; set => Fpermission = value; }
      /// <summary>
      /// This flag is stored independently of barcode. It can be true while barcode is null or
      /// empty, and false while barcode holds text.
      /// </summary>
      public bool contains_barcode { get => Fcontains_barcode; set => Fcontains_barcode = value; }
   } // TVSProd
}
