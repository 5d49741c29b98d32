using System;
using Bll4 = TorvoZo.Oss.Bll4;
using Co460 = TorvoZo.Oss.Kernel.Co460;

namespace TorvoZo.Oss.Devices
{
    public partial class Co460DeviceSO : ICo460Extension, IDataCarrierReaderAsync
    {
        #region Bll4 free space layer

        /// <summary>
        /// The suppression covers the naming rule hit by the word "Flags" in the directoryFlags
        /// parameter name.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Common.Date? expirationDate, byte[] layerData)
        {
            // Every argument is passed through unchanged and nothing is checked here. The int
            // returned is whatever CreateFreeSpaceLayer returns.
            return _bll4DataCarrierAccess.CreateFreeSpaceLayer(directory, directoryFlags, expirationDate, layerData);
        }

        /// <summary>
        /// This overload takes a FreeSpaceDirectory and the later one takes a Bll4.Directory. The
        /// static type of the directory argument alone decides whether a free space layer or an
        /// TorvoZo layer is deleted.
        /// </summary>
        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            _bll4DataCarrierAccess.DeleteFreeSpaceLayer(directory, layerNumber);
        }

        #endregion

        #region Bll4 TorvoZo layer

        /// <summary>
        /// Reads a torvoZo directory from a data carrier.
        /// </summary>
        /// <param name="antenna">The read antenna.</param>
        /// <returns>Returns a torvoZo directory.</returns>
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            // The TorvoZo layer members keep no state of their own. Results and exceptions come
            // straight from _bll4DataCarrierAccess.
            return _bll4DataCarrierAccess.ReadDirectory(antenna);
        }

        /// <summary>
        /// Reads a torvoZo layer from a data carrier.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="layerNumber">The layer number.</param>
        /// <returns>Returns a torvoZo layer.</returns>
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            return _bll4DataCarrierAccess.ReadLayer(directory, layerNumber);
        }

        /// <summary>
        /// Writes a torvoZo layer to a data carrier.
        /// </summary>
        /// <param name="directory">The torvoZo Directory of the card.</param>
        /// <param name="layerNumber">The number of the layer.</param>
        /// <param name="applicationNumber">The application number.</param>
        /// <param name="companyNumber">The company number.</param>
        /// <param name="layerData">The data for the torvoZo layer.</param>
        /// <param name="writeFlags">The flags for writing.</param>
        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            // The layer number picks the existing layer to write to. CreateLayer below takes none
            // and reports the number it used as its return value.
            _bll4DataCarrierAccess.WriteTorvoZoLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Creates a torvoZo layer to a data carrier.
        /// </summary>
        /// <param name="directory">The torvoZo Directory of the card.</param>
        /// <param name="applicationNumber">The application number.</param>
        /// <param name="companyNumber">The company number.</param>
        /// <param name="layerData">The data for the torvoZo layer.</param>
        /// <param name="writeFlags">The flags for writing.</param>
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            // The int returned is whatever CreateTorvoZoLayer returns. Same-named overloads are
            // told apart only by parameter types, so a FreeSpaceDirectory argument reaches the
            // free space variant instead.
            return _bll4DataCarrierAccess.CreateTorvoZoLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Deletes a torvoZo layer to a data carrier.
        /// </summary>
        /// <param name="directory">The torvoZo Directory of the card.</param>
        /// <param name="layerNumber">The number of the layer.</param>
        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            _bll4DataCarrierAccess.DeleteTorvoZoLayer(directory, layerNumber);
        }
        #endregion

        /// <summary>
        /// Result of a scan: the sensor flags and the source position found.
        /// </summary>
        private class ScanResult
        {
            /// <summary>
            /// Initializes a new instance of the ScanResult class.
            /// </summary>
            /// <param name="sensors">The sensor flags.</param>
            /// <param name="source">The source position.</param>
            public ScanResult(Co460.SensorFlags sensors, Co460.TransportPosition source)
            {
                // This is a plain mutable pair. Both values can be replaced after construction
                // through the public setters.
                Sensors = sensors;
                SourcePosition = source;
            }

            /// <summary>
            /// Gets or sets the sensor flags.
            /// </summary>
            public Co460.SensorFlags Sensors { get; set; }

            /// <summary>
            /// Gets or sets the source position.
            /// </summary>
            public Co460.TransportPosition SourcePosition { get; set; }
        }
    }
}
