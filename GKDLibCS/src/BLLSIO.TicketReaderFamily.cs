using System;
using System.Collections.Generic;
using TorvoZo.Oss.Devices;

namespace GKDLibCS
{
    /// <summary>
    /// The key detector of a ticket reader family device: the telegrams go to the BLL4 reader on
    /// the device's line (042's TicketReaderFamilyIO). The chips are the reader's chip ids, the
    /// authorizations its permission table (one entry a company, for all its applications); the
    /// levels are the reader's layers, their data the fixed data bits. A card the reader can't
    /// read is no keycard on the antenna.
    /// </summary>
    public partial class BLLSIO
    {
        private Bll4 _reader;
        private Bll4.Directory _directory;

        private Bll4 Reader
        {
            get
            {
                if (_reader == null)
                    _reader = new Bll4(new TicketReaderFamilyIO(_comm), _comm);
                return _reader;
            }
        }

        /// <summary>
        /// The device of the ticket reader family on the port (not yet connected): a mobile
        /// reader for the portable kind, a KeyDetector Gate for the others.
        /// </summary>
        public static TicketReaderFamily CreateTicketReaderFamilyDevice(string portName, TicketReaderFamilyEnum deviceType)
        {
            switch (deviceType)
            {
                case TicketReaderFamilyEnum.PortableReader:
                    MobileReaderGateConfig mobileConfig = new MobileReaderGateConfig();
                    mobileConfig.PortName = portName;
                    return new MobileReaderGate(mobileConfig);
                default:
                    KeyDetectorGateConfig config = new KeyDetectorGateConfig();
                    config.PortName = portName;
                    return new KeyDetectorGate(config);
            }
        }

        private static Bll4.ReadUnit ToReadUnit(ReadingUnit unit)
        {
            return unit == ReadingUnit.External ? Bll4.ReadUnit.ExternalAntenna : Bll4.ReadUnit.InternalAntenna;
        }

        /// <summary>
        /// Runs a reader command; the reader's errors become the KD library's (no keycard for a
        /// card it can't read).
        /// </summary>
        private T Run<T>(Func<T> command)
        {
            try
            {
                return command();
            }
            catch (Bll4DeviceException ex)
            {
                if (ex.Bll4ErrorCode == Bll4ErrorCode.ReadError)
                    throw new KDException(KDException.NoKeycard, "No keycard");
                throw new KDException((int)ex.Bll4ErrorCode, ex.Message);
            }
        }

        /// <summary>The directory of the card on the unit: the one read last, else read now.</summary>
        private Bll4.Directory CardDirectory(ReadingUnit unit)
        {
            if (_directory == null || _directory.ReadUnit != ToReadUnit(unit))
                ReadDirectory(unit, ReadFlags.None);
            return _directory;
        }

        public override uint GetKeyDetectorID()
        {
            return Run(() => Reader.GetId());
        }

        public override void EnableChips(IEnumerable<ChipType> chips)
        {
            List<int> ids = new List<int>();
            foreach (ChipType chip in chips)
                ids.Add((int)chip);
            Run(() =>
            {
                Reader.ClearChipIds();
                Reader.SpecifyChipIds(ids.ToArray());
                return true;
            });
        }

        public override void SendAllAuthorizations()
        {
            Bll4PermissionTable table = new Bll4PermissionTable();
            lock (Authorizations)
            {
                foreach (Authorization authorization in Authorizations)
                    table.AddEntry(new Bll4PermissionTableEntry(0x10, 1, 0, (ushort)authorization.CompanyNumber, 0, 0));
            }
            Run(() =>
            {
                Reader.SetPermissionTable(table, true);
                return true;
            });
        }

        /// <summary>
        /// The directory of the keycard; with OwnCompanyOnly only the levels of the authorized
        /// companies.
        /// </summary>
        public override Directory ReadDirectory(ReadingUnit unit, ReadFlags flags)
        {
            _directory = null;
            Bll4.Directory directory = Run(() => Reader.ReadDirectory(ToReadUnit(unit), Bll4.ReadFlags.None));
            _directory = directory;
            HashSet<int> own = new HashSet<int>();
            lock (Authorizations)
            {
                foreach (Authorization authorization in Authorizations)
                    own.Add(authorization.CompanyNumber);
            }
            List<DirectoryEntry> entries = new List<DirectoryEntry>();
            foreach (Bll4.DirectoryEntry entry in directory.DirectoryEntries)
            {
                if ((flags & ReadFlags.OwnCompanyOnly) == 0 || own.Contains(entry.CompanyNumber))
                    entries.Add(new DirectoryEntry(entry.LayerNumber, entry.ApplicationNumber, entry.CompanyNumber));
            }
            return new Directory(new Descriptor((int)directory.ChipId, directory.SerialNumber), entries);
        }

        public override byte[] ReadLayer(ReadingUnit unit, int layerNumber)
        {
            return Run(() => Reader.ReadLayer(CardDirectory(unit), (byte)layerNumber).LevelData.FixedData);
        }

        public override void WriteLayer(ReadingUnit unit, int layerNumber, int applicationNumber, int companyNumber, byte[] data)
        {
            Run(() =>
            {
                Reader.WriteLayer(CardDirectory(unit), layerNumber, applicationNumber, companyNumber,
                    new Bll4.LayerData(data, data.Length * 8, null, 0), Bll4.WriteFlags.None);
                return true;
            });
        }

        public override void EraseLayer(ReadingUnit unit, int layerNumber)
        {
            Run(() =>
            {
                Reader.DeleteLayer(CardDirectory(unit), layerNumber);
                return true;
            });
        }

        public override bool IsKeycardPresent(ReadingUnit unit)
        {
            try
            {
                ReadDirectory(unit, ReadFlags.None);
                return true;
            }
            catch (KDException ex)
            {
                if (ex.ErrorCode != KDException.NoKeycard)
                    throw;
                return false;
            }
        }
    }
}
