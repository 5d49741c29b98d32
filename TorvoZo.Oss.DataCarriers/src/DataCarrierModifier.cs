using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.DataCarriers
{
    /// <summary>
    /// DataCarrierModifier is the base class for modifying a data carrier of any type.
    /// It deletes or updates the given layer of a data carrier or it creates and add
    /// a new layer to a data carrier with the given values.
    /// </summary>
    public class DataCarrierModifier
    {
        // initialization with protected default constructor
        // only intended to call by derived classes
        protected DataCarrierModifier() {}

        #region Creating methods

        /// <summary>
        /// Create a new RF layer with the given information about company number, application number
        /// expiration date, invalidation flag, fix data and variable data. The new layer is added to the 
        /// layers of the specified data carrier instance.
        /// Attention: The created layer is appended to the end of all layers. The layer number 
        /// may slightly differ to the layer number given of the DataCarrier Studio. But the access
        /// in this library is always corresponding to the appended order of the layers and is
        /// therefore proper.
        /// </summary>
        /// <param name="dc">dataCarrier instance to add the newly created layer.</param>
        /// <param name="applicationNumber">target application number.</param>
        /// <param name="companyNumber">company number.</param>
        /// <param name="fixedData">fix data written to the layer.</param>
        /// <param name="variableData">variable data written to the layer.</param>
        /// <returns>Formerly created RFLayer instance.</returns>
        public static RFLayer CreateRFLayer
        (
            DataCarrier     dc,
            int             applicationNumber,
            int             companyNumber,
            BitArray        fixedData,
            BitArray        variableData
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException("dc", "specified data carrier instance must not be a null reference!");
            }

            // This overload hands fixedData and variableData straight to the carrier. No expiry
            // header is built or inserted, and neither array is null-checked here.
            RFLayer rfLayer = dc.AddNewRFLayer
            (
                LayerAction.Create,
                0,
                applicationNumber,
                companyNumber,
                fixedData,
                variableData
            );

            // The returned layer has already been appended to dc by AddNewRFLayer.
            return rfLayer;
        }

        /// <summary>
        /// Creates an RF layer from the given data (as a layer read hands it: bytes and bit
        /// lengths) and appends it. With overwriteIfExists, the layers of the same application and
        /// company that are to be written (any action but Read) are taken out first, so the new
        /// layer takes their place.
        /// </summary>
        public static RFLayer CreateRFLayer
        (
            DataCarrier     dc,
            int             applNr,
            int             compNr,
            Date            expDate,
            bool            overwriteIfExists,
            byte[]          fixedData,
            int             bitCountFixedData,
            byte[]          variableData,
            int             bitCountVariableData,
            bool            dataContainsExpiryDate
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException("dc", "specified data carrier instance must not be a null reference!");
            }

            if (overwriteIfExists)
            {
                foreach (RFLayer existing in dc.RetrieveLayers<RFLayer>())
                {
                    if (existing.ApplicationNumber == applNr && existing.CompanyNumber == compNr && existing.LayerAction != LayerAction.Read)
                    {
                        dc.Remove(existing);
                    }
                }
            }

            return dc.AddNewRFLayer(LayerAction.Create, 0, applNr, compNr, expDate, fixedData, bitCountFixedData, variableData, bitCountVariableData, dataContainsExpiryDate);
        }

        /// <summary>
        /// Create a new RF layer with the given information about company number, application number
        /// expiration date, invalidation flag, fix data and variable data. The new layer is added to the 
        /// layers of the specified data carrier instance.
        /// </summary>
        /// <param name="dc">dataCarrier instance to add the newly created layer.</param>
        /// <param name="applNr">target application number.</param>
        /// <param name="compNr">company number.</param>
        /// <param name="expDate">expiration date.</param>
        /// <param name="invalidated">flag whether data carrier is invalidated or not.</param>
        /// <param name="fixedData">fix data written to the layer. 
        /// The fix data should not contain expiration date information or invalidation flag
        /// so set the 'dataContainsExpiryDate' to false.</param>
        /// <param name="variableData">variable data written to the layer.</param>
        /// <returns>Formerly created RFLayer instance.</returns>
        public static RFLayer CreateRFLayer
        (
            DataCarrier     dc,
            int             applNr,
            int             compNr,
            TorvoZo.Oss.Common.Date expDate,
            bool            invalidated,
            BitArray        fixedData,
            BitArray        variableData
        )
        {
            // Delegates with dataContainsExpiryDate = false. fixedData is therefore expected
            // without expiry bits, and the header is prepended automatically.
            return CreateRFLayer(dc, applNr, compNr, expDate, invalidated, fixedData, variableData, false);
        }

        /// <summary>
        /// Create a new RF layer with the given information about company number, application number
        /// expiration date, invalidation flag, fix data and variable data. The new layer is added to the 
        /// layers of the specified data carrier instance.
        /// </summary>
        /// <param name="dc">dataCarrier instance to add the newly created layer.</param>
        /// <param name="applNr">target application number.</param>
        /// <param name="compNr">company number.</param>
        /// <param name="expDate">expiration date.</param>
        /// <param name="invalidated">flag whether data carrier is invalidated or not.</param>
        /// <param name="fixedData">fix data written to the layer. 
        /// The fix data contains the expiration date information and invalidation flag.</param>
        /// <param name="variableData">variable data written to the layer.</param>
        /// <param name="dataContainsExpiryDate">indicates whether the fix data already contains 
        /// expiration date information and invalidation flag bit or not. Set this flag to true if
        /// your fix data contains these information bits. Most libraries expecting the fix data
        /// without these information bits and inserts them automatically. But for backward
        /// compatibility we kept this parameter.</param>
        /// <returns>Formerly created RFLayer instance.</returns>
        public static RFLayer CreateRFLayer
        (
            DataCarrier     dc,
            int             applNr,
            int             compNr,
            Date            expDate,
            bool            invalidated,
            BitArray        fixedData,
            BitArray        variableData,
            bool            dataContainsExpiryDate
        )
        {
            // safety checks
            if (dc == null)
            {
                throw new ArgumentNullException("dc", "specified data carrier instance must not be a null reference!");
            }
            if (fixedData == null)
            {
                throw new ArgumentNullException("fixedData");
            }
            if (variableData == null)
            {
                throw new ArgumentNullException("variableData");
            }

            // attention: the layer number may slightly differ to the layer number given of 
            // the DataCarrier Studio. But the access in this library is always corresponding to
            // the appended order of the layers and is therefore proper.
            RFLayer rfLayer = dc.AddNewRFLayer
            (
                LayerAction.Create,
                0,
                applNr,
                compNr,
                expDate,
                invalidated
            );

            // create byte array filled with the required fix data
            byte[] fixData = new byte[0];
            int numberOfFixBits = 0;

            // Both branches assign fixData and numberOfFixBits, so the initial empty array and zero are
            // never passed on to SetData.
            if (dataContainsExpiryDate == true)
            {
                // expiry date already contained in fix data bits
                // so transform the fix data completely into the byte array
                fixData = DataCarrierHelper.BitArrayToByteArray(fixedData);
                // Here the bit count stays the caller's length. The expiry fields are written over
                // the leading bits already present, so fixedData must have room for them.
                numberOfFixBits = fixedData.Length;

                // fill fix data with expiration date information
                if (applNr == 32)
                {
                    // Application number 32 takes the OCC header format; every other application
                    // number takes the standard format. The same switch is repeated in the create,
                    // invalidate and update paths and must stay consistent across them.
                    DataCarrierHelper.FillFixDataWithExpirationDateOCC(ref fixData, expDate, invalidated);
                }
                else
                {
                    DataCarrierHelper.FillFixDataWithExpirationDateStandard(ref fixData, expDate, invalidated);
                }
            }
            else
            {
                // expiry data is not contained in fix data so we need to create space at the 
                // beginning of the chain for putting the expiration date bits

                // transform new fix data to byte array
                byte[] newFixData = DataCarrierHelper.BitArrayToByteArray(fixedData);
                int newFixBits = fixedData.Length;

                // create new fix data chain with the needed space of expiration date infos
                if (applNr == 32)
                {
                    // OCC layout: 4 header bytes (32 bits) are reserved in front of the user fix
                    // data. For example, 20 user bits packed into 3 bytes give a 7 byte buffer and
                    // 32 + 20 = 52 fix bits. The bit count comes from fixedData.Length, not from
                    // the byte length, so padding bits in the last user byte are not counted.
                    fixData = new byte[4+newFixData.Length];
                    numberOfFixBits = 32+newFixBits;

                    // fill fix data with expiration date information
                    DataCarrierHelper.FillFixDataWithExpirationDateOCC(ref fixData, expDate, invalidated);

                    // copy user defined fix data bits to the fix data chain
                    System.Array.Copy(newFixData, 0, fixData, 4, newFixData.Length);
                }
                else
                {
                    // Standard layout: 2 header bytes (16 bits) are reserved in front of the user
                    // fix data. For example, 20 user bits in 3 bytes give a 5 byte buffer and 16 +
                    // 20 = 36 fix bits.
                    fixData = new byte[2+newFixData.Length];
                    numberOfFixBits = 16+newFixBits;

                    // fill fix data with expiration date information
                    DataCarrierHelper.FillFixDataWithExpirationDateStandard(ref fixData, expDate, invalidated);

                    // copy user defined fix data bits to the fix data chain
                    System.Array.Copy(newFixData, 0, fixData, 2, newFixData.Length);
                }
            }

            // update RFLayer with specific application infos and data
            // fix data is automatically filled with application relevant expiration date and invalidation flag
            rfLayer.SetData(fixData, numberOfFixBits);

            // set layer specific variable data
            rfLayer.SetVariableData(variableData);

            // The layer already sits in dc; the data set above is applied to that same instance.
            return rfLayer;
        }

        /// <summary>
        /// Create a new free space layer with the given information about layer flags, directory
        /// flags, layer data. The new layer is appended to the layers of the specified data
        /// carrier instance automatically.
        /// Attention: The created layer is appended to the end of all layers. The layer number 
        /// may slightly differ to the layer number given of the DataCarrier Studio. But the access
        /// in this library is always corresponding to the appended order of the layers and is
        /// therefore proper.
        /// </summary>
        /// <param name="dc">Data carrier instance which the created layer is appended to.</param>
        /// <param name="layerFlags">Layer flags for free space layer.</param>
        /// <param name="directoryFlags">Directory flags for free space layer.</param>
        /// <param name="expiryDate">Expiration date to be contained in the free space layer.</param>
        /// <param name="layerData">Data to be contained in the free space layer.</param>
        /// <returns>Just created FreeSpaceLayer instance.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public static FreeSpaceLayer CreateFreeSpaceLayer
        (
            DataCarrier    dc,
            Byte           layerFlags,
            Byte           directoryFlags,
            Date?          expiryDate,
            Byte[]         layerData
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }

            if (layerData == null)
            {
                throw new ArgumentNullException
                  ("data", "specified layer data must not be a null reference!");
            }
            // At most 40 bytes are accepted; exactly 40 bytes and an empty array both pass.
            if (layerData.Length > 40)
            {
                throw new ArgumentException
                  ("layer data length must not be greater than 40 bytes", "data");
            }

            // create layer
            FreeSpaceLayer result = dc.AddNewFreeSpaceLayer
            (
                LayerAction.Create,
                0,
                0,
                layerFlags,
                directoryFlags,
                expiryDate,
                new Byte[0],
                layerData
            );

            return result;
        }

        /// <summary>
        /// Create a new free space layer with the given information about layer flags, directory
        /// flags, expiry date and layer data. The new layer is appended to the layers of 
        /// the specified data carrier instance automatically.
        /// Attention: The created layer is appended to the end of all layers. The layer number may
        /// slightly differ to the layer number given of the DataCarrier Studio. But the access 
        /// in this library is always corresponding to the appended order of the layers and is
        /// therefore proper.
        /// </summary>
        /// <param name="dc">Data carrier instance which the created layer is appended to.</param>
        /// <param name="layerFlags">Layer flags for free space layer.</param>
        /// <param name="directoryFlags">Directory flags for free space layer.</param>
        /// <param name="expiryDate">Expiration date to be contained in the free space layer.</param>
        /// <param name="layerData">Data to be contained in the free space layer.</param>
        /// <returns>Just created FreeSpaceLayer instance.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        [Obsolete("use method 'CreateFreeSpaceLayer()' with DateTime as expiration date instead!")]
        public static FreeSpaceLayer CreateFreeSpaceLayer
        (
            DataCarrier dc,
            Byte        layerFlags,
            Byte        directoryFlags,
            Byte[]      expiryDate,
            Byte[]      layerData
        )
        {
            // safety checks
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (expiryDate == null)
            {
                throw new ArgumentNullException
                  ("expiryDate", "specified expiry date must not be a null reference!");
            }
            // The expiry date must be exactly 2 bytes long; this check and the next one reject
            // every other length.
            if (expiryDate.Length < 2)
            {
                throw new ArgumentException
                  ("expiry date length must not be less than 2 bytes", "expiryDate");
            }
            if (expiryDate.Length > 2)
            {
                throw new ArgumentException
                  ("expiry date length must not be greater than 2 bytes", "expiryDate");
            }
            if (layerData == null)
            {
                throw new ArgumentNullException
                  ("data", "specified layer data must not be a null reference!");
            }
            if (layerData.Length > 40)
            {
                throw new ArgumentException
                  ("layer data length must not be greater than 40 bytes", "data");
            }
            
            // expiry date available ?
            TorvoZo.Oss.Common.Date? date = null;
            // The 2 byte date is only converted when its first byte is non-zero; otherwise the
            // layer is created without an expiry date.
            if (expiryDate[0] != 0 && expiryDate[0] != 0)
            {
                date = DataCarrierHelper.CreateFreeSpaceDate(expiryDate);
            }

            // create layer
            FreeSpaceLayer result = dc.AddNewFreeSpaceLayer
            (
                LayerAction.Create,
                0,
                0,
                layerFlags,
                directoryFlags,
                date,
                new Byte[0],
                layerData
            );

            return result;
        }

        /// <summary>
        /// Create a new Magnet layer with the given information about track number, recording type, bit density and data. 
        /// The data should only contain numbers valid for the associated track number. 
        /// The new layer is added to the layers of the specified data carrier instance.
        /// Attention: The created layer is appended to the end of all layers. The layer number 
        /// may slightly differ to the layer number given of the DataCarrier Studio. But the access
        /// in this library is always corresponding to the appended order of the layers and is
        /// therefore proper.
        /// </summary>
        /// <param name="dc">Data carrier instance which the created layer is appended to.</param>
        /// <param name="trackNumber">Track number the specified data is written to.</param>
        /// <param name="recordingType">Recording type the specified data is formed to.</param>
        /// <param name="bitDensity">Bit density of the track.</param>
        /// <param name="data">Data to be contained in the magnet layer.</param>
        /// <returns>Just created MagnetLayer instance.</returns>
        public static MagnetLayer CreateMagnetLayer
        (
            DataCarrier        dc,
            int                trackNumber,
            MagnetRecordingType   recordingType,
            int                bitDensity,
            Byte[]             data
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }

            // create layer
            MagnetLayer result = dc.AddNewMagnetLayer
            (
                LayerAction.Create,
                recordingType,
                trackNumber,
                bitDensity,
                data
            );

            return result;
        }

        public static MagnetLayer CreateIsoMagnetLayer
        (
            DataCarrier     dc,
            int             trackNumber,
            string          data
        )
        {
            // The string is ASCII-encoded, so characters outside ASCII become '?'. A null string
            // makes GetBytes throw before dc is checked.
            return CreateIsoMagnetLayer(dc, trackNumber, Encoding.ASCII.GetBytes(data));
        }

        public static MagnetLayer CreateIsoMagnetLayer
        (
            DataCarrier     dc,
            int             trackNumber,
            Byte[]          data
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            // Only tracks 1 to 3 are accepted.
            if (trackNumber < 1)
            {
                throw new ArgumentOutOfRangeException("trackNumber");
            }
            if (trackNumber > 3)
            {
                throw new ArgumentOutOfRangeException("trackNumber");
            }
            // Maximum lengths are 76 bytes for track 1, 37 for track 2 and 104 for track 3; a
            // length equal to the limit passes.
            if (trackNumber == 1)
            {
                if (data.Length > 76)
                {
                    throw new ArgumentException("data exceeds maximum of 76 characters for track 1!", "data");
                }
            }
            else if (trackNumber == 2)
            {
                if (data.Length > 37)
                {
                    throw new ArgumentException("data exceeds maximum of 37 characters for track 2!", "data");
                }
            }
            else if (trackNumber == 3)
            {
                if (data.Length > 104)
                {
                    throw new ArgumentException("data exceeds maximum of 104 numbers of track 3!", "data");
                }
            }

            // Tracks 1 and 3 are written at a density of 210, and track 2 at 75.
            int bitDensity = 210;
            if (trackNumber == 2)
            {
                bitDensity = 75;
            }

            // create layer
            MagnetLayer result = dc.AddNewMagnetLayer
            (
                LayerAction.Create,
                MagnetRecordingType.Iso,
                trackNumber,
                bitDensity,
                data
            );

            return result;
        }

        /// <summary>
        /// Create a new BarcodeLayer with the given information about the initial barcode data to be written.
        /// The new layer is added to the layers of the specified data carrier instance.
        /// Attention: The created layer is appended to the end of all layers. The layer number 
        /// may slightly differ to the layer number given of the DataCarrier Studio. But the access
        /// in this library is always corresponding to the appended order of the layers and is
        /// therefore proper.
        /// </summary>
        /// <param name="dc">Data carrier instance which the created layer is appended to.</param>
        /// <param name="barcodeData">Initial barcode data to be written to the barcode layer.</param>
        /// <param name="writePosition">Position for writing the barcode.</param>
        /// <returns>Just created barcode layer instance.</returns>
        public static BarcodeLayer CreateBarcodeLayer
        (
            DataCarrier        dc,
            String             barcodeData,
            BarcodePosition    writePosition
        )
        {
            // A null string makes GetBytes throw ArgumentNullException before dc is checked.
            return CreateBarcodeLayer(dc, Encoding.ASCII.GetBytes(barcodeData), writePosition);
        }

        /// <summary>
        /// Create a new BarcodeLayer with the given information about the initial barcode data to be written.
        /// The new layer is added to the layers of the specified data carrier instance.
        /// Attention: The created layer is appended to the end of all layers. The layer number 
        /// may slightly differ to the layer number given of the DataCarrier Studio. But the access
        /// in this library is always corresponding to the appended order of the layers and is
        /// therefore proper.
        /// </summary>
        /// <param name="dc">Data carrier instance which the created layer is appended to.</param>
        /// <param name="barcodeData">Initial barcode data to be written to the barcode layer.</param>
        /// <returns>Just created barcode layer instance.</returns>
        public static BarcodeLayer CreateBarcodeLayer(DataCarrier dc, String barcodeData)
        {
            // safety check
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (barcodeData == null)
            {
                throw new ArgumentNullException
                  ("barcodeData", "specified layer data must not be a null reference!");
            }

            // create layer
            BarcodeLayer result = dc.AddNewBarcodeLayer
            (
                LayerAction.Create,
                BarcodeSymbology.EAN,
                Encoding.ASCII.GetBytes(barcodeData),
                new BarcodePosition()
            );

            return result;
        }

        /// <summary>
        /// Create a new BarcodeLayer with the given information about the initial barcode data to be written.
        /// The new layer is added to the layers of the specified data carrier instance.
        /// Attention: The created layer is appended to the end of all layers. The layer number 
        /// may slightly differ to the layer number given of the DataCarrier Studio. But the access
        /// in this library is always corresponding to the appended order of the layers and is
        /// therefore proper.
        /// </summary>
        /// <param name="dc">Data carrier instance which the created layer is appended to.</param>
        /// <param name="barcodeData">Initial barcode data to be written to the barcode layer.</param>
        /// <param name="writePosition">Position for writing the barcode.</param>
        /// <returns>Just created barcode layer instance.</returns>
        public static BarcodeLayer CreateBarcodeLayer
        (
            DataCarrier dc,
            Byte[]      barcodeData,
            BarcodePosition writePosition
        )
        {
            // safety check
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (barcodeData == null)
            {
                throw new ArgumentNullException
                  ("barcodeData", "specified layer data must not be a null reference!");
            }

            // create layer
            BarcodeLayer result = dc.AddNewBarcodeLayer
            (
                LayerAction.Create,
                BarcodeSymbology.EAN,
                barcodeData,
                writePosition
            );

            return result;
        }
        #endregion

        #region Modifying/Updating methods

        /// <summary>
        /// Invalidate the specified RFLayer.
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be invalidated.</param>
        /// <param name="layer">RFLayer instance to be invalidated.</param>
        /// <returns>Updated layer instance which is to be written by the card operator class.</returns>
        public static Layer InvalidateRFLayer
        (
            DataCarrier    dc,
            RFLayer        layer
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }

            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "specified layer instance must not be a null reference!");
            }

            // clone RFLayer and update for invalidation
            RFLayer rfLayer2 = (RFLayer) layer.Clone();

            // The original bit count is kept, so invalidation rewrites only the header bits and
            // never changes the fix data length.
            int numberOfFixBits = layer.DataBits.Length;
            byte[] fixData = layer.GetData();

            // update expiry date within fix data
            if (layer.ApplicationNumber == 32)
            {
                // The layer's current expiry date is written back unchanged; only the invalidation
                // flag inside the fix data becomes true.
                DataCarrierHelper.FillFixDataWithExpirationDateOCC(ref fixData, rfLayer2.ExpiryDate, true);
            }
            else
            {
                DataCarrierHelper.FillFixDataWithExpirationDateStandard(ref fixData, rfLayer2.ExpiryDate, true);
            }

            // update fix data
            rfLayer2.SetData(fixData, numberOfFixBits);

            // set invalidation flag
            rfLayer2.Invalidated = true;
            
            // set layer operation
            rfLayer2.LayerAction = LayerAction.Update;

            // store changes data carrier
            dc.Add(rfLayer2);

            // The caller receives the clone that was added to the carrier. The passed layer
            // instance keeps its former action and data.
            return rfLayer2;
        }

        /// <summary>
        /// Delete the specified Layer.
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be deleted.</param>
        /// <param name="layer">Layer instance to be delete.</param>
        /// <returns>Updated layer instance which is to be written by the card operator class.</returns>
        public static Layer DeleteLayer
        (
            DataCarrier     dc,
            Layer           layer
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }

            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "specified layer instance must not be a null reference!");
            }

            // The clone is marked for deletion, not the passed instance, so the read layer object
            // itself stays unchanged.
            Layer result = (Layer) layer.Clone();

            // set layer operation
            result.LayerAction = LayerAction.Delete;

            // store changes data carrier
            dc.Add(result);

            return result;
        }

        /// <summary>
        /// Delete all layers of the data carrier.
        /// </summary>
        /// <param name="dc">Data carrier instance which the layers are to be deleted.</param>
        public static void DeleteAllLayers
        (
            DataCarrier dc
        )
        {
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }

            // An empty carrier is left untouched.
            if (dc.Layers.Count > 0)
            {
                // always read first list of current layers for not deleting added layers in this loop
                List<Layer> layers = dc.RetrieveLayers(typeof(Layer), LayerAction.Read);

                foreach (Layer layer in layers)
                {
                    // delete all single layers
                    DeleteLayer(dc, layer);
                }
            }
        }

        /// <summary>
        /// Updates a given RFLayer instance with new expiration date and new fix and variable data.
        /// The invalidation flag is updated automatically to the given former value.
        /// Attention: Only layer with layer action 'Read' are allowed for modifications!
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">RFLayer instance to be updated.</param>
        /// <param name="newExpiryDate">New expiration date for updating the given layer.</param>
        /// <param name="newFixedData">New fix data for updating the given layer.</param>
        /// <param name="newVariableData">New variable data for updating the given layer.</param>
        /// <returns>Updated layer instance which is to be written by the card operator class.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static Layer UpdateLayer
        (
            DataCarrier     dc,
            RFLayer         layer,
            Date            newExpiryDate,
            BitArray        newFixedData,
            BitArray        newVariableData
        )
        {
            // safety checks
            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "layer instance must not be a null instance!");
            }

            // layer is checked here because its Invalidated value is read before delegating; the
            // carrier itself is checked by the callee. The current invalidation state is kept.
            return UpdateLayer(dc, layer, newExpiryDate, layer.Invalidated, newFixedData, newVariableData);
        }

        /// <summary>
        /// Updates a given RFLayer instance with new expiration date, new invalidation flag and new
        /// fix and variable data. Attention: Only layer with layer action 'Read' are allowed for 
        /// modifications!
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">RFLayer instance to be updated.</param>
        /// <param name="newExpiryDate">New expiration date for updating the given layer.</param>
        /// <param name="newInvalidated">New invalidation state for updating the given layer.</param>
        /// <param name="newFixedData">New fix data for updating the given layer.</param>
        /// <param name="newVariableData">New variable data for updating the given layer.</param>
        /// <returns>Updated layer instance which is to be written by the card operator class.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static Layer UpdateLayer
        (
            DataCarrier     dc,
            RFLayer         layer,
            Date            newExpiryDate,
            Boolean         newInvalidated,
            BitArray        newFixedData,
            BitArray        newVariableData
        )
        {
            // safety checks
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "data carrier instance must not be a null instance!");
            }
            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "layer instance must not be a null instance!");
            }
            if (newFixedData == null)
            {
                throw new ArgumentNullException
                  ("newFixedData", "layer data must not be a null instance!");
            }
            if (newVariableData == null)
            {
                throw new ArgumentNullException
                  ("newVariableData", "layer data must not be a null instance!");
            }
            // Only layers as read from the card may be modified. A layer already marked Create,
            // Update or Delete is rejected, so the same layer cannot be queued for a second change
            // through this method.
            if (layer.LayerAction != LayerAction.Read)
            {
                throw new ArgumentException
                  ("only layer with layer action 'Read' are allowed for modifications!");
            }

            // clone layer
            RFLayer result = (RFLayer) layer.Clone();

            // update operation
            result.LayerAction = LayerAction.Update;

            // update expiry and invalidation inforamtion
            result.ExpiryDate = newExpiryDate;
            // The expiry and invalidation values are written twice, once as layer properties and
            // once inside the fix data bytes below, so both stay in agreement.
            result.Invalidated = newInvalidated;

            // apply fix data
            int len = (int) Math.Ceiling((float)newFixedData.Length / 8);
            byte[] data = new byte[len];
            newFixedData.CopyTo(data, 0);

            // No space is prepended here, unlike creation with dataContainsExpiryDate = false. The
            // expiry fields overwrite the leading bits of newFixedData in place, so the caller
            // must supply those bits.
            if (result.ApplicationNumber == 32)
            {
                DataCarrierHelper.FillFixDataWithExpirationDateOCC(ref data, newExpiryDate, newInvalidated);
            }
            else
            {
                DataCarrierHelper.FillFixDataWithExpirationDateStandard(ref data, newExpiryDate, newInvalidated);
            }

            // fill fix data with expiration date info automatically
            result.SetData(data);

            // apply variable data
            result.SetVariableData(newVariableData);

            // add layer to the list of layers
            dc.Add(result);

            return result;
        }

        /// <summary>
        /// Updates a given MifareLayer instance with new layer data in form of a bit array.
        /// Attention: Only layer with layer action 'Read' are allowed for modifications!
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">MifareLayer instance to be updated.</param>
        /// <param name="newLayerData">New layer data in form of a bit array for updating the given layer.</param>
        /// <returns>Updated layer instance which is to be written by the card operator class.</returns>
        public static Layer UpdateLayer
        (
            DataCarrier     dc,
            MifareLayer     layer,
            BitArray        newLayerData
        )
        {
            // safety checks
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "specified layer instance must not be a null reference!");
            }
            if (newLayerData == null)
            {
                throw new ArgumentNullException
                  ("newLayerData", "specified bit array must not be a null reference!");
            }
            if (layer.LayerAction != LayerAction.Read)
            {
                throw new ArgumentException
                  ("Only layer with layer action 'Read' are allowed for modifications!");
            }

            // A new layer is built from the layer number, application number and company number of
            // the read layer. No other property of the read layer is carried over.
            MifareLayer result = dc.AddNewMifareLayer
            (
                LayerAction.Update,
                layer.LayerNumber,
                layer.ApplicationNumber,
                layer.CompanyNumber,
                newLayerData
            );


            return result;
        }

        /// <summary>
        /// Update the specified FreeSpaceLayer with new information about layer flags, directory flags
        /// expiry date and layer data. The updated layer instance is to be written by the card operator
        /// class.
        /// Attention: Only layer with layer action 'Read' are allowed for modifications!
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">FreeSpaceLayer instance to be updated.</param>
        /// <param name="newLayerFlags">Layer flags for updating the given layer.</param>
        /// <param name="newDirectoryFlags">Directory flags for updating the given layer.</param>
        /// <param name="newExpiryDate">New expiry date for updating the given layer.</param>
        /// <param name="newLayerData">Layer data for updating the given layer.</param>
        /// <returns>Updated layer instance which is be written by the card operator class.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        [Obsolete("use method 'DataCarrierModifier.UpdateLayer(...) instead!")]
        public static Layer UpdateFreeSpaceLayer
        (
            DataCarrier    dc,
            FreeSpaceLayer layer,
            Byte           newLayerFlags,
            Byte           newDirectoryFlags,
            Byte[]         newExpiryDate,
            Byte[]         newLayerData
        )
        {
            // pass through to UpdateLayer()
            return UpdateLayer(dc, layer, newLayerFlags, newDirectoryFlags, newExpiryDate, newLayerData);
        }


        /// <summary>
        /// Update the specified FreeSpaceLayer with new information about layer flags, directory flags
        /// expiry date and layer data. The updated layer instance is to be written by the card operator
        /// class.
        /// Attention: Only layer with layer action 'Read' are allowed for modifications!
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">FreeSpaceLayer instance to be updated.</param>
        /// <param name="newLayerFlags">Layer flags for updating the given layer.</param>
        /// <param name="newDirectoryFlags">Directory flags for updating the given layer.</param>
        /// <param name="newExpiryDate">New expiry date for updating the given layer.</param>
        /// <param name="newLayerData">New layer data for updating the given layer.</param>
        /// <returns>Updated layer instance which is be written by the card operator class.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        [Obsolete("use method 'DataCarrierModifier.UpdateLayer(...) with DateTime as expiration date instead!")]
        public static Layer UpdateLayer
        (
            DataCarrier     dc,
            FreeSpaceLayer  layer,
            Byte            newLayerFlags,
            Byte            newDirectoryFlags,
            Byte[]          newExpiryDate,
            Byte[]          newLayerData
        )
        {
            // safety checks
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "specified layer instance must not be a null reference!");
            }
            if (newExpiryDate == null)
            {
                throw new ArgumentNullException
                  ("newExpiryDate", "specified expiry date must not be a null reference!");
            }
            if (newExpiryDate.Length < 2)
            {
                throw new ArgumentException
                  ("expiry date length must not be less than 2 bytes", "newExpiryDate");
            }
            if (newExpiryDate.Length > 2)
            {
                throw new ArgumentException
                  ("expiry date length must not be greater than 2 bytes", "newExpiryDate");
            }
            if (newLayerData == null)
            {
                throw new ArgumentNullException
                  ("newData", "specified layer data must not be a null reference!");
            }
            if (newLayerData.Length > 40)
            {
                throw new ArgumentException
                  ("layer data length must not be greater than 40 bytes", "newData");
            }
            if (layer.LayerAction != LayerAction.Read)
            {
                throw new ArgumentException
                  ("only layer with layer action 'Read' are allowed for modifications!");
            }
            
            // updated layer
            FreeSpaceLayer result = null;

            // expiry date available ?
            Date? date = null;
            // The 2 byte date is only converted when its first byte is non-zero; otherwise no
            // expiry date is passed on.
            if (newExpiryDate[0] != 0 && newExpiryDate[0] != 0)
            {
                date = DataCarrierHelper.CreateFreeSpaceDate(newExpiryDate);
            }

            // Layer number and error code are taken from the read layer, so the update targets the
            // same layer on the card. Passing a null date means no expiry date is set.
            result = dc.AddNewFreeSpaceLayer
            (
                LayerAction.Update,
                layer.LayerNumber,
                layer.ErrorCode,
                newLayerFlags,
                newDirectoryFlags,
                date,
                new Byte[0],
                newLayerData
            );

            return result;
        }

        /// <summary>
        /// Update the specified FreeSpaceLayer with new information about layer flags, directory flags
        /// expiry date and layer data. The updated layer instance is to be written by the card operator
        /// class.
        /// Attention: Only layer with layer action 'Read' are allowed for modifications!
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">FreeSpaceLayer instance to be updated.</param>
        /// <param name="newLayerFlags">Layer flags for updating the given layer.</param>
        /// <param name="newDirectoryFlags">Directory flags for updating the given layer.</param>
        /// <param name="newExpiryDate">New expiry date for updating the given layer.</param>
        /// <param name="newLayerData">New layer data for updating the given layer.</param>
        /// <returns>Updated layer instance which is be written by the card operator class.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public static Layer UpdateLayer
        (
            DataCarrier    dc,
            FreeSpaceLayer layer,
            Byte           newLayerFlags,
            Byte           newDirectoryFlags,
            Date?          newExpiryDate,
            Byte[]         newLayerData
        )
        {
            // safety checks
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "specified layer instance must not be a null reference!");
            }
            if (newLayerData == null)
            {
                throw new ArgumentNullException
                  ("newLayerData", "specified layer data must not be a null reference!");
            }
            // At most 40 bytes are accepted; an empty array passes. A null newExpiryDate is
            // allowed and means no expiry date.
            if (newLayerData.Length > 40)
            {
                throw new ArgumentException
                  ("layer data length must not be greater than 40 bytes", "newLayerData");
            }
            if (layer.LayerAction != LayerAction.Read)
            {
                throw new ArgumentException
                  ("only layer with layer action 'Read' are allowed for modifications!");
            }

            // create updated layer
            FreeSpaceLayer result = dc.AddNewFreeSpaceLayer
            (
                LayerAction.Update,
                layer.LayerNumber,
                layer.ErrorCode,
                newLayerFlags,
                newDirectoryFlags,
                newExpiryDate,
                new Byte[0],
                newLayerData
            );

            return result;
        }

        /// <summary>
        /// Updates a given MagnetLayer instance with new layer data.
        /// Attention: Only layer with layer action 'Read' are allowed for modifications!
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">MagnetLayer instance to be updated.</param>
        /// <param name="newData">New layer data for updating the given layer.</param>
        /// <returns>Updated layer instance which is to be written by the card operator class.</returns>
        public static Layer UpdateMagnetLayer
        (
            DataCarrier dc,
            MagnetLayer layer,
            Byte[]      newData
        )
        {
            // safety checks
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "specified layer instance must not be a null reference!");
            }
            if (layer.LayerAction != LayerAction.Read)
            {
                throw new ArgumentException
                  ("only layer with layer action 'Read' are allowed for modifications!");
            }
            if (newData == null)
            {
                throw new ArgumentNullException
                  ("newData", "specified layer data must not be a null reference!");
            }
            // Unlike creation, an update with empty track data is rejected.
            if (newData.Length == 0)
            {
                throw new ArgumentException
                  ("layer data length must be greater than 0 bytes", "newData");
            }

            // Coding type, track number and bit density are carried over from the read layer; only
            // the data changes.
            MagnetLayer result = dc.AddNewMagnetLayer
            (
                LayerAction.Update,
                layer.CodingType,
                layer.TrackNumber,
                layer.BitDensity,
                newData
            );

            return result;
        }

        /// <summary>
        /// Reset the layer action of the given layer to 'Unspecified', so the card operator has
        /// no action on the layer when the data carrier is written back.
        /// </summary>
        /// <param name="dc">Data carrier instance which the layer is to be updated.</param>
        /// <param name="layer">Layer to be reset.</param>
        /// <returns>layer instance with layer action now set to 'Unspecified'.</returns>
        public static Layer RevertLayerAction(DataCarrier dc, Layer layer)
        {
            if (dc == null)
            {
                throw new ArgumentNullException
                  ("dc", "specified data carrier instance must not be a null reference!");
            }
            if (layer == null)
            {
                throw new ArgumentNullException
                  ("layer", "specified data carrier instance must not be a null reference!");
            }

            // The passed instance is changed in place; nothing is cloned or added to the carrier,
            // and dc is only checked for null.
            layer.LayerAction = LayerAction.Unspecified;

            return layer;
        }

        #endregion

        /// <summary>
        /// Has the given datacarrier a layer with layer action not equal 'Read' or 'Unspecified' ?
        /// </summary>
        /// <param name="dataCarrier">datacarrier instance</param>
        /// <returns>true - has an updated layer, false - has not.</returns>
        [Obsolete("use mehod 'DataCarrier.HasPendingLayerUpdates()' instead!")]
        public static Boolean HasPendingLayerUpdates
        (
            DataCarrier dataCarrier
        )
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            Boolean result = false;

            // Any action other than Read or Unspecified counts as pending, for example Create,
            // Update or Delete. The loop stops at the first such layer, and a carrier without
            // layers returns false.
            foreach (Layer layer in dataCarrier.Layers)
            {
                if (layer.LayerAction != LayerAction.Read && layer.LayerAction != LayerAction.Unspecified)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }
    }
}
