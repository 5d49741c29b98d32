// Written from its callers in Ski370Device.cs (the first commit calls these members but does not
// hold them): the mapping between the CoUnit data cards (IDataMedium) and the data carriers.
using CoUnit;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
	public partial class Ski370Device
	{
        /// <summary>
        /// Largest layer the data card hands out (bytes).
        /// </summary>
        private const int MaxLayerSize = 1024;

        /// <summary>
        /// A barcode data card (chip id 12): its first filled layer holds the barcode text.
        /// </summary>
        private DataCarrier CreateBarcodeDataCarrier(IDataMedium dataCard, ReadWriteOptions readOptions)
        {
            uint numLayers = 0;
            dataCard.GetNumLayers(out numLayers);

            byte[] barcodeData = new byte[0];
            for (uint layer = 0; layer < numLayers && barcodeData.Length == 0; layer++)
            {
                ushort companyNumber;
                ushort applicationNumber;
                barcodeData = ReadLayer(dataCard, layer, out companyNumber, out applicationNumber);
            }

            string barcode = Encoding.ASCII.GetString(barcodeData);
            DataCarrier dataCarrier = new DataCarrier(new BarcodeTicketIdentification(barcode), DataCarrierReadWritePosition.BarcodeReaderPESR);
            dataCarrier.AddNewBarcodeLayer(LayerAction.Read, BarcodeSymbology.Unknown, barcodeData);

            return dataCarrier;
        }

        /// <summary>
        /// An RFID data card: identified by its serial number, each filled layer an RF layer (all
        /// of its data as fixed data). With ReadSerialNrOnly no layers are taken.
        /// </summary>
        private DataCarrier CreateRFIDDataCarrier(IDataMedium dataCard, ReadWriteOptions readOptions)
        {
            uint serialNumber = 0;
            dataCard.GetSerialNr(out serialNumber);

            DataCarrier dataCarrier = new DataCarrier(new RfidTicketIdentification(serialNumber), DataCarrierReadWritePosition.RFID);

            if ((readOptions & ReadWriteOptions.ReadSerialNrOnly) == 0)
            {
                uint numLayers = 0;
                dataCard.GetNumLayers(out numLayers);
                for (uint layer = 0; layer < numLayers; layer++)
                {
                    ushort companyNumber;
                    ushort applicationNumber;
                    byte[] data = ReadLayer(dataCard, layer, out companyNumber, out applicationNumber);
                    if (data.Length > 0)
                    {
                        dataCarrier.AddNewRFLayer(LayerAction.Read, (int)layer, applicationNumber, companyNumber,
                            data, data.Length * 8, new byte[0], 0);
                    }
                }
            }

            return dataCarrier;
        }

        /// <summary>
        /// Transfers the pending layer changes of the data carrier onto the data card: RF layers to
        /// create or update are set (fixed data, then variable data), those to delete deleted; the
        /// main barcode layer to write is added.
        /// </summary>
        private void UpdateDataCard(IDataMedium dataCard, DataCarrier dataCarrier, Ski370SystemType systemType)
        {
            if (dataCard == null)
            {
                throw new ArgumentNullException("dataCard");
            }

            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            Trace.Write("Ski370Device.UpdateDataCard() - system type is " + systemType, System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);

            foreach (Layer layer in dataCarrier.Layers)
            {
                RFLayer rfLayer = layer as RFLayer;
                if (rfLayer == null)
                {
                    continue;
                }

                if (rfLayer.LayerAction == LayerAction.Create || rfLayer.LayerAction == LayerAction.Update)
                {
                    byte[] fixedData = rfLayer.GetData() ?? new byte[0];
                    byte[] variableData = rfLayer.GetVariableData() ?? new byte[0];
                    byte[] data = new byte[fixedData.Length + variableData.Length];
                    Array.Copy(fixedData, data, fixedData.Length);
                    Array.Copy(variableData, 0, data, fixedData.Length, variableData.Length);
                    if (data.Length > 0)
                    {
                        dataCard.SetLayerEx((uint)rfLayer.LayerNumber, (uint)data.Length, ref data[0],
                            (ushort)rfLayer.CompanyNumber, (ushort)rfLayer.ApplicationNumber);
                    }
                }
                else if (rfLayer.LayerAction == LayerAction.Delete)
                {
                    dataCard.DeleteLayer((uint)rfLayer.LayerNumber);
                }
            }

            this.UpdateDataCardCreateBarcodeLayer(dataCard, dataCarrier);
        }

        /// <summary>
        /// Adds the barcode's data as a new layer after the data card's layers.
        /// </summary>
        private void UpdateDataCardCreateBarcodeLayer(IDataMedium dataCard, BarcodeLayer barcodeLayer)
        {
            byte[] data = barcodeLayer.GetData();
            if (data == null || data.Length == 0)
            {
                return;
            }

            uint numLayers = 0;
            dataCard.GetNumLayers(out numLayers);
            dataCard.SetLayer(numLayers, (uint)data.Length, ref data[0]);
        }

        /// <summary>
        /// Traces chip id, serial number and the filled layers of a data card.
        /// </summary>
        private static void TraceDataCard(IDataMedium dataCard)
        {
            try
            {
                uint chipId = 0;
                uint serialNumber = 0;
                uint numLayers = 0;
                dataCard.GetChipID(out chipId);
                dataCard.GetSerialNr(out serialNumber);
                dataCard.GetNumLayers(out numLayers);

                StringBuilder text = new StringBuilder();
                text.AppendFormat("data card: chip id={0}, serial number={1}, layers={2}", chipId, serialNumber, numLayers);
                for (uint layer = 0; layer < numLayers; layer++)
                {
                    ushort companyNumber;
                    ushort applicationNumber;
                    byte[] data = ReadLayer(dataCard, layer, out companyNumber, out applicationNumber);
                    if (data.Length > 0)
                    {
                        text.AppendFormat("; layer {0}: company={1}, application={2}, data={3}", layer, companyNumber,
                            applicationNumber, DataCarrierHelper.ByteArrayToDisplayString(data));
                    }
                }

                Trace.Write(text.ToString(), System.Diagnostics.TraceLevel.Verbose, TraceGroupName, TraceCategory);
            }
            catch (Exception exc)
            {
                Trace.WriteException("Ski370Device.TraceDataCard()", exc, TraceGroupName, TraceCategory);
            }
        }

        /// <summary>
        /// The data of a layer (empty for an empty layer), with its company and application number.
        /// </summary>
        private static byte[] ReadLayer(IDataMedium dataCard, uint layer, out ushort companyNumber, out ushort applicationNumber)
        {
            companyNumber = 0;
            applicationNumber = 0;

            int empty = 0;
            dataCard.IsLayerEmpty(layer, out empty);
            if (empty != 0)
            {
                return new byte[0];
            }

            byte[] buffer = new byte[MaxLayerSize];
            uint length = (uint)buffer.Length;
            uint expiry;
            dataCard.GetLayerEx(layer, ref length, out buffer[0], out companyNumber, out applicationNumber, out expiry);

            byte[] data = new byte[Math.Min(length, (uint)buffer.Length)];
            Array.Copy(buffer, data, data.Length);
            return data;
        }
	}
}
