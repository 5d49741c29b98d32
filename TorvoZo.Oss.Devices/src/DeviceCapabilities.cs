/*
 * Describes what a device can do. This covers its equipment, trays, supported chip IDs, printer
 * geometry, ticket feed and eject positions, paper type, and a list of device-function and
 * ticket-media pairs. The pairs are kept in insertion order, and every query scans the list in
 * full. ToString builds a one-line summary of all of it. TicketPrinterCapabilities holds the
 * printer's pixel depth, resolution, size and intensity ranges. Its setters validate their input,
 * and it works out the printable area in millimetres.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Devices
{
    #region DeviceKind
    /// <summary>
    /// class describes the capabilities of the of a device/printer
    /// </summary>
    [Serializable]
    public class DeviceCapabilities
    {
        #region Private Member
        private DeviceEquipment _deviceEquipment;
        private TrayEquipment _trayEquipment;
        /// <summary>
        /// Not validated, so any integer is accepted, including negative ones.
        /// </summary>
        private int _trayCount;

        /// <summary>
        /// Starts out empty instead of null. The setter rejects null and the getter hands out this
        /// same instance, so callers can change it in place.
        /// </summary>
        private ChipIdCollection _supportedChipIds = new ChipIdCollection();

        /// <summary>
        /// Starts with BitsPerPixel at 0, so IsPrintingDevice returns false until a depth is set.
        /// </summary>
        private TicketPrinterCapabilities _printingCaps = new TicketPrinterCapabilities();
        /// <summary>
        /// Kept as arrays. The list properties copy in both directions, so callers never hold these
        /// arrays directly.
        /// </summary>
        private TicketPosition[] _feedPositions = new TicketPosition[0];
        private TicketPosition[] _ejectPositions = new TicketPosition[0];

        /// <summary>
        /// A mutable function/medium pair. Items reached through FunctionList can be edited after
        /// they have been added.
        /// </summary>
        [Serializable]
        public class FunctionToMedia
        {
            #region Member
            private DeviceFunction _function;
            private TicketMediaType _ticketMediaType;
            #endregion

            #region Constructors
            public FunctionToMedia()
            {
            }
            public FunctionToMedia(DeviceFunction function, TicketMediaType media)
            {
                _function = function;
                _ticketMediaType = media;
            }
            #endregion

            #region Properties
            public DeviceFunction Function
            {
                get { return _function;}
                set { _function = value;}
            }

            public TicketMediaType Media
            {
                get { return _ticketMediaType; }
                set { _ticketMediaType = value; }
            }
	        #endregion
        }

        /// <summary>
        /// Duplicates are allowed, because AddDeviceFunctionality appends without checking.
        /// </summary>
        private List<FunctionToMedia> _functionToMediaList = new List<FunctionToMedia>();

        private PaperType _paperType;
        #endregion

        #region Constructors
        public DeviceCapabilities()
        {}
        #endregion

        #region Public Properties
        public DeviceEquipment Equipment 
        { 
            get { return _deviceEquipment; } 
            set { _deviceEquipment = value; } 
        }

        public TrayEquipment TrayEquipment 
        { 
            get { return _trayEquipment; } 
            set { _trayEquipment = value; }
        }

        public Int32 TrayCount 
        { 
            get { return _trayCount; } 
            set { _trayCount = value; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public ChipIdCollection SupportedChipIds
        {
            get { return _supportedChipIds; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _supportedChipIds = value;
            }
        }

        public TicketPrinterCapabilities PrintingCaps
        {
            get { return _printingCaps; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _printingCaps = value;
            }
        }

        /// <summary>
        /// True once BitsPerPixel has been given any value. Its setter rejects values of 0 or less,
        /// so 0 only remains while it has never been set.
        /// </summary>
        public bool IsPrintingDevice()
        {
            return _printingCaps.BitsPerPixel > 0;
        }

        /// <summary>
        /// Each get returns a new list, so changes to it do not reach this object until the list is
        /// assigned back. The setter takes a snapshot of the list's contents at that moment.
        /// </summary>
        public List<TicketPosition> TicketFeedPositions
        {
            get { return new List<TicketPosition>(this._feedPositions); }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _feedPositions = value.ToArray();
            }
        }

        public List<TicketPosition> TicketEjectPositions
        {
            get { return new List<TicketPosition>(this._ejectPositions); }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _ejectPositions = value.ToArray();
            }
        }

        /// <summary>
        /// Returns the live internal list. Adding or removing through it changes this object
        /// directly, with no checks.
        /// </summary>
        public IList<FunctionToMedia> FunctionList
        {
            get { return _functionToMediaList; }
        }

        /// <summary>
        /// Appends even when the same pair is already present. The query methods then report it as
        /// many times as it was added.
        /// </summary>
        public void AddDeviceFunctionality(DeviceFunction deviceFunction, TicketMediaType ticketMediaType)
        {
            _functionToMediaList.Add(new FunctionToMedia(deviceFunction, ticketMediaType));
        }

        /// <summary>
        /// Removes every function/medium pair.
        /// </summary>
        public void ClearDeviceFunctionality()
        {
            _functionToMediaList.Clear();
        }

        /// <summary>
        /// Stops at the first pair equal in both function and medium. With an empty list the result
        /// is false.
        /// </summary>
        public bool HasFunctionality(DeviceFunction requestedFunction, TicketMediaType requestedMedia)
        {
            bool hasFunctinality = false;
            foreach (FunctionToMedia functionToMedia in _functionToMediaList)
            {
                if (functionToMedia.Function == requestedFunction && 
                    functionToMedia.Media == requestedMedia)
                {
                    hasFunctinality = true;
                    break;
                }
            }
            return hasFunctinality;
        }

        /// <summary>
        /// Returns the media paired with the function in insertion order, duplicates included. The
        /// result is empty, not null, when there is no match.
        /// </summary>
        public List<TicketMediaType> ExtractTicketMediaTypeForFunctionality(DeviceFunction requestedFunction)
        {
            List<TicketMediaType> listTmt = new List<TicketMediaType>();
            foreach(FunctionToMedia funcMedia in _functionToMediaList)
            {
                if (funcMedia.Function == requestedFunction)
                {
                    listTmt.Add(funcMedia.Media);
                }
            }
            return listTmt;
        }

        /// <summary>
        /// The mirror of ExtractTicketMediaTypeForFunctionality: filters on medium and collects
        /// functions. It returns an empty list when there is no match.
        /// </summary>
        public List<DeviceFunction> ExtractFunctionalityForTicketMediaType(TicketMediaType requestedMedia)
        {
            List<DeviceFunction> listDf = new List<DeviceFunction>();
            foreach (FunctionToMedia funcMedia in _functionToMediaList)
            {
                if (funcMedia.Media == requestedMedia)
                {
                    listDf.Add(funcMedia.Function);
                }
            }
            return listDf;
        }

        public PaperType PaperType
        {
            get { return _paperType; }
            set { _paperType = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Does the same work as ExtractFunctionalityForTicketMediaType but takes the list as an
        /// argument. ToString uses it once for each medium it prints.
        /// </summary>
        private static List<DeviceFunction> ExtractDeviceFuntionList(List<DeviceCapabilities.FunctionToMedia> listFuncToMedia, TicketMediaType ticketMediaType)
        {
            List<DeviceFunction> listDf = new List<DeviceFunction>();
            foreach(DeviceCapabilities.FunctionToMedia f2m in listFuncToMedia)
            {
                if (f2m.Media == ticketMediaType)
                {
                    listDf.Add(f2m.Function);
                }
            }
            return listDf;
        }

        #endregion

        #region Object overrides
        /// <summary>
        /// The media sections appear in a fixed order and only when they have at least one
        /// function. Pairs with any medium outside those seven are not printed. Every item is
        /// followed by ", ", so each list ends with a separator before its closing parenthesis.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DeviceCapabilities={");

            sb.Append(" CoderEquipment=("); sb.Append(_deviceEquipment.ToString()); sb.Append("), ");
            sb.Append("TrayEquipment=("); sb.Append(_trayEquipment.ToString()); sb.Append("), ");
            sb.Append("TrayCount="); sb.Append(_trayCount.ToString(CultureInfo.InvariantCulture)); sb.Append(", ");
            sb.Append("PaperType=");
            sb.Append(_paperType.ToString()); sb.Append(", ");

            List<DeviceFunction> listDf;

            listDf = DeviceCapabilities.ExtractDeviceFuntionList(_functionToMediaList, TicketMediaType.Keycard);
            if (listDf.Count > 0)
            {
                sb.Append("Functionality-Keycard=(");
                foreach (DeviceFunction df in listDf)
                {
                    sb.Append(df.ToString());
                    sb.Append(", ");
                }
                sb.Append("), ");
            }

            listDf = DeviceCapabilities.ExtractDeviceFuntionList(_functionToMediaList, TicketMediaType.Keyticket);
            if (listDf.Count > 0)
            {
                sb.Append("Functionality-Keyticket=(");
                foreach (DeviceFunction df in listDf)
                {
                    sb.Append(df.ToString());
                    sb.Append(", ");
                }
                sb.Append("), ");
            }
            listDf = DeviceCapabilities.ExtractDeviceFuntionList(_functionToMediaList, TicketMediaType.Swatch);
            if (listDf.Count > 0)
            {
                sb.Append("Functionality-Swatch=(");
                foreach (DeviceFunction df in listDf)
                {
                    sb.Append(df.ToString());
                    sb.Append(", ");
                }
                sb.Append("), ");
            }
            listDf = DeviceCapabilities.ExtractDeviceFuntionList(_functionToMediaList, TicketMediaType.Barcode);
            if (listDf.Count > 0)
            {
                sb.Append("Functionality-Barcode=(");
                foreach (DeviceFunction df in listDf)
                {
                    sb.Append(df.ToString());
                    sb.Append(", ");
                }
                sb.Append("), ");
            }
            listDf = DeviceCapabilities.ExtractDeviceFuntionList(_functionToMediaList, TicketMediaType.Magnetic);
            if (listDf.Count > 0)
            {
                sb.Append("Functionality-Magnetic=(");
                foreach (DeviceFunction df in listDf)
                {
                    sb.Append(df.ToString());
                    sb.Append(", ");
                }
                sb.Append("), ");
            }

            listDf = DeviceCapabilities.ExtractDeviceFuntionList(_functionToMediaList, TicketMediaType.Bon);
            if (listDf.Count > 0)
            {
                sb.Append("Functionality-Bon=(");
                foreach (DeviceFunction df in listDf)
                {
                    sb.Append(df.ToString());
                    sb.Append(", ");
                }
                sb.Append("), ");
            }

            listDf = DeviceCapabilities.ExtractDeviceFuntionList(_functionToMediaList, TicketMediaType.Receipt);
            if (listDf.Count > 0)
            {
                sb.Append("Functionality-Receipt=(");
                foreach (DeviceFunction df in listDf)
                {
                    sb.Append(df.ToString());
                    sb.Append(", ");
                }
                sb.Append("), ");
            }


            // Prints the printer details only when both Width and Height are nonzero. Otherwise it
            // prints "(none)".
            if (_printingCaps != null && PrintingCaps.Width != 0 && PrintingCaps.Height != 0)
            {
                sb.Append(_printingCaps.ToString());
            }
            else
            {
                sb.Append("TicketPrinterCapabilities=(none)");
            }
            sb.Append(", ");
            sb.Append("TicketFeedPositions=(");
            foreach (TicketPosition tp in _feedPositions)
            {
                sb.Append(tp.ToString());
                sb.Append(", ");
            }
            sb.Append("), ");
            sb.Append("TicketEjectPositions=(");
            foreach (TicketPosition tp in _ejectPositions)
            {
                sb.Append(tp.ToString());
                sb.Append(", ");
            }
            // This separator is a single space, not ", ", so the chip ID section follows the eject
            // positions without a comma.
            sb.Append(") ");

            if (_supportedChipIds != null)
            {
                sb.Append("SupportedChipIds=(");
                foreach (ChipId item in _supportedChipIds)
                {
                    // Chip IDs are written as their integer values, not their names.
                    sb.Append(((int)item).ToString(CultureInfo.InvariantCulture));
                    sb.Append(", ");
                }
                sb.Append(") ");
            }
            else
            {
                sb.Append("SupportedChipIds=(no change)");
            }

            sb.Append("} ");

            return sb.ToString();
        }
        #endregion
    }
    #endregion

    #region DeviceFunctionality
    /// <summary>
    /// Printer geometry and limits. Resolutions default to 100 and width and height to 1, and the
    /// setters reject values that would make PrintableArea divide by zero or come out empty.
    /// </summary>
    [Serializable]
    public class TicketPrinterCapabilities
    {
        /// <summary>
        /// Starts at 0, and the setter can never set it back to 0. That is the basis of
        /// DeviceCapabilities.IsPrintingDevice.
        /// </summary>
        private int _bitsPerPixel;
        private float _hRes = 100F;
        private float _vRes = 100F;
        private int _width = 1;
        private int _height = 1;

        private float _horOffset;
        private float _vertOffset;

        /// <summary>
        /// The defaults are single-point ranges: 100 to 100 for both intensities and 0 to 0 for
        /// head pressure.
        /// </summary>
        private Range<float> _validPrintIntensities = new Range<float>(100F, 100F);
        private Range<float> _validEraseIntensities = new Range<float>(100F, 100F);
        private Range<Int32> _validPrintHeadPressures = new Range<Int32>(0, 0);

        /// <summary>
        /// Throws ArgumentException with the property name as its message for any value of 0 or
        /// less.
        /// </summary>
        public int BitsPerPixel
        {
            get { return _bitsPerPixel; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException("BitsPerPixel");
                }
                _bitsPerPixel = value;
            }
        }
        public float HorizontalResolution
        {
            get { return _hRes; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException("HorizontalResolution");
                }
                _hRes = value;
            }
        }
        public float VerticalResolution
        {
            get { return _vRes; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException("VerticalResolution");
                }
                _vRes = value;
            }
        }
        /// <summary>
        /// Width and Height must be at least 1.
        /// </summary>
        public Int32 Width
        {
            get { return _width; }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException("Width");
                }
                _width = value;
            }
        }
        public Int32 Height
        {
            get { return _height; }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException("Height");
                }
                _height = value;
            }
        }
        /// <summary>
        /// The offsets are not checked, so they can be negative or zero.
        /// </summary>
        public float HorizontalOffset
        {
            get { return _horOffset; }
            set { _horOffset = value; }
        }
        public float VerticalOffset
        {
            get { return _vertOffset; }
            set { _vertOffset = value; }
        }
        /// <summary>
        /// The printable area in mm (Width and Height at the printer's resolution).
        /// </summary>
        public System.Drawing.SizeF PrintableArea
        {
            // Converts pixels to millimetres using 25.4 mm per inch. For example, a width of 800
            // at a resolution of 200 gives 800 × 25.4 / 200 = 101.6 mm. With the defaults, the
            // area is 0.254 by 0.254 mm.
            get { return new System.Drawing.SizeF(_width * 25.4F / _hRes, _height * 25.4F / _vRes); }
        }

        /// <summary>
        /// The printer's resolution in dpi.
        /// </summary>
        public Barcodes.BarcodeGenerator.Resolution PrintableResolution
        {
            get { return new Barcodes.BarcodeGenerator.Resolution(_hRes, _vRes); }
        }

        /// <summary>
        /// The range setters accept any value without checks.
        /// </summary>
        public Range<float> ValidPrintIntensities
        {
            get { return _validPrintIntensities; }
            set { _validPrintIntensities = value; }
        }
        public Range<float> ValidEraseIntensities
        {
            get { return _validEraseIntensities; }
            set { _validEraseIntensities = value; }
        }
        public Range<Int32> ValidPrintHeadPressures
        {
            get { return _validPrintHeadPressures; }
            set { _validPrintHeadPressures = value; }
        }

        #region Object overrides
        /// <summary>
        /// Only pixel depth, size, resolution and the print and erase intensity ranges are
        /// included. Offsets and head pressures are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketPrinterCapabilities={");

            sb.Append("BitsPerPixel=");
            sb.Append(_bitsPerPixel.ToString(CultureInfo.InvariantCulture));
            sb.Append(", ");
            sb.Append("Width=");
            sb.Append(_width.ToString(CultureInfo.InvariantCulture));
            sb.Append(", ");
            sb.Append("Height=");
            sb.Append(_height.ToString(CultureInfo.InvariantCulture));
            sb.Append(", ");
            sb.Append("HRes=");
            sb.Append(_hRes.ToString(CultureInfo.InvariantCulture));
            sb.Append(", ");
            sb.Append("VRes=");
            sb.Append(_vRes.ToString(CultureInfo.InvariantCulture));
            sb.Append(", ");
            sb.Append("PrintIntensityRange=[");
            sb.Append(_validPrintIntensities.LowerBound.ToString(CultureInfo.InvariantCulture));
            sb.Append(", ");
            sb.Append(_validPrintIntensities.UpperBound.ToString(CultureInfo.InvariantCulture));
            sb.Append("], ");
            sb.Append("EraseIntensityRange=[");
            sb.Append(_validEraseIntensities.LowerBound.ToString(CultureInfo.InvariantCulture));
            sb.Append(", ");
            sb.Append(_validEraseIntensities.UpperBound.ToString(CultureInfo.InvariantCulture));
            sb.Append("] ");

            sb.Append("} ");

            return sb.ToString();
        }
        #endregion
    }
    #endregion
}
