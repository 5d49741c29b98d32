/*
 * Declares plain value types and enums with no behaviour of their own. There are fixed-width
 * header, row and locator records built from ushort and uint fields, a rectangle embedded in an
 * object-property record, a document object pairing those properties with a byte array, and a
 * document mask pairing a MASK_HEADER with an untyped object list. The unit enum and the WETY enum
 * mix explicit and implicit codes. Nothing here validates or links the records, so any relation
 * between them is kept by the code that fills them.
 */
using System;
using System.Collections;
namespace SkiMasks
{
//------------------------------------------------------------------------------
// Type: DevDesc
//------------------------------------------------------------------------------
  internal struct DevDesc
  {
     /// <summary>
     /// Like every ushort field in these structs, each count ranges from 0 to 65535. C# promotes
     /// ushort operands to int in arithmetic, so a computed result must be cast back explicitly
     /// before it is stored here.
     /// </summary>
     internal ushort ddNumOfBlocks;
     internal ushort ddBitsPerBlock;
  }

//---------------------------------------------------------------------------
// Type: MaskFileHeader
//---------------------------------------------------------------------------
  internal struct MASKFILE_HEADER
  {
     internal uint  mfType;
     internal ushort mfNumOfMasks;
     internal ushort mfAPID;
     internal uint  mfGridX;
     internal uint  mfGridY;
     internal uint  mfCX;
     internal uint  mfCY;
     internal uint  mfOX;
     internal uint  mfOY;
     internal uint  mfFlags;
  };


//---------------------------------------------------------------------------
// Type: TOHeader - header for target-type-data-section
//---------------------------------------------------------------------------
  internal struct TOHeader
  {
     internal ushort ohDeviceID;
     internal ushort ohNumOfRows;
  };

//---------------------------------------------------------------------------
// Type: TORow - one row in target-type-data-section
//---------------------------------------------------------------------------
  internal struct TORow
  {
     internal ushort orSourceIndex;
     internal ushort orTargetIndex;
     internal ushort orSize;
  };

//---------------------------------------------------------------------------
// Type: TDMaskLocator
//---------------------------------------------------------------------------
  internal struct TDMaskLocator
  {
     internal ushort mlOffsMaskNumber;
     internal ushort mlSizeMaskNumber;
  };

//---------------------------------------------------------------------------
// Type: TDRow
//---------------------------------------------------------------------------
  internal struct TDRow
  {
    internal ushort drVarNumber;
    internal ushort drSize;
    internal ushort drType;
  };

//---------------------------------------------------------------------------
// Type: TRect
//---------------------------------------------------------------------------
  internal struct TRect
  {
     internal int Left;
     internal int Top;
     internal int Right;
     internal int Bottom;
  };

//---------------------------------------------------------------------------
// Type: OBJ_PROPERTY
//---------------------------------------------------------------------------
  internal struct OBJ_PROPERTY
  {
    internal uint opType;
    internal uint opImageSize;
    internal uint opFormat;
    /// <summary>
    /// TRect is embedded by value, so changing opPosition on a copy of an OBJ_PROPERTY leaves the
    /// original rectangle untouched.
    /// </summary>
    internal TRect opPosition;
    internal uint opLineWidth;
    internal uint opLineStyle;
    internal uint opFlags;
    internal uint opGroup;
    /// <summary>
    /// The two colour fields are int while the other scalar fields are uint, so mixing them in one
    /// expression needs a cast.
    /// </summary>
    internal int opLineColor;
    internal int opShapeColor;
  };

//---------------------------------------------------------------------------
// Type: DOC_OBJECT
//---------------------------------------------------------------------------
 internal struct DOC_OBJECT
 {
   /// <summary>
   /// Embeds OBJ_PROPERTY, and with it the TRect position, by value, so assigning doProperty copies
   /// every field.
   /// </summary>
   internal OBJ_PROPERTY doProperty;
   /// <summary>
   /// doData is an array, so it is null in a default DOC_OBJECT. Copying a DOC_OBJECT copies only
   /// the reference, so both copies then see the same bytes.
   /// </summary>
   internal byte[] doData;
 };

//---------------------------------------------------------------------------
// Type: DOC_MASK
//---------------------------------------------------------------------------
 internal struct DOC_MASK
 {
   internal MASK_HEADER dmMaskHeader;
   /// <summary>
   /// ArrayList is non-generic, so items come back as object and need a cast. A DOC_OBJECT stored
   /// in it is boxed, so changing an unboxed copy does not change the list entry. In a default
   /// DOC_MASK this field is null until a list is assigned.
   /// </summary>
   internal ArrayList dmObjects;
 };

 /// <summary>
 /// Values are implicit: Pixel is 0, Millimiter 1 and Inch 2, so a default TUnit is Pixel.
 /// </summary>
 internal enum TUnit
  {
     Pixel,
     Millimiter,
     Inch
  }

 // Wer Typ
 internal enum WETY
   {
        /// <summary>
        /// Values jump in places, such as 24 to 32 and 37 to 50. Casting an int that falls in a
        /// gap, such as 25, to WETY gives an unnamed value rather than an error.
        /// </summary>
        Unbekannt = 0,
        Skipass = 1,
        Sektion = 2,
        /// <summary>
        /// Members without an initializer take the previous value plus one, so Punkte is 3 and
        /// Gutschein 20. That keeps the explicit Multiwahlabo = 21 contiguous with them.
        /// </summary>
        Punkte,
        Sonderpunkte,
        Wahlabostunden,
        Wahlabotage,
        Sonderskipass,
        Gebietswahlabo,
        SaisonSperre,
        WahlaboSperre,
        Baederpunkte,
        ErweiterteWahlabo,
        GebietswahlaboSuperski,
        Stundenkonto,
        Saison330,
        Kunden,
        Zeitskipass,
        StundenPunkte,
        Tagespunkte,
        Gutschein,
        Multiwahlabo = 21,
        Zeitwahlabo = 22,
        ErweitereSektion = 23,
        GebietswahlaboExt = 24,
        Bezugsberechtigung = 32,
        Megapunkte = 35,
        /// <summary>
        /// Follows Megapunkte = 35, so Skiverleih is 36 and Staffelpunkte 37.
        /// </summary>
        Skiverleih,                /* Transaktion für Leihgegenstände */   
        Staffelpunkte,
        SkipassSystems = 50,
        /// <summary>
        /// Counts on from SkipassSystems = 50, so WahlaboSystems through GebietswahlaboSinorg are
        /// 51 to 54.
        /// </summary>
        WahlaboSystems,
        PunktekarteSystems,
        SektionSinorg,
        GebietswahlaboSinorg,
        Skipass2TA = 59,
        /// <summary>
        /// Follows Skipass2TA = 59, so this is 60, and the explicit 61 that comes next does not
        /// overlap it.
        /// </summary>
        BezugsberechtigungTA,
        PunktekarteTA = 61,
        WahlabokarteTA = 62,
        Skipass1TA = 63,
        Zeitversetzung = 70,
        /// <summary>
        /// Counts up from Zeitversetzung = 70, so NachAlsHeute ends at 79.
        /// </summary>
        ZeitverschiebungFristSperried,
        ZeitverschiebungFristBereichRetour,
        RetourExternAuslage,
        Kopieren,
        UmpraegungSonderzeit,
        UmpraegungSonderkarte,
        Anonymisierung,
        zeitversetzungExtern,
        NachAlsHeute
   }
}
