// Small data types of the device framework that the first commit uses but does not hold;
// written from their callers (members used only).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// File dialog filters, e.g. for firmware files ("description|pattern|...").
    /// </summary>
    public class FileFilterCollection : Collection<FileFilter>
    {
        public FileFilterCollection()
        {
        }

        public FileFilterCollection(params FileFilter[] filters)
        {
            foreach (FileFilter filter in filters)
            {
                Add(filter);
            }
        }

        public override string ToString()
        {
            return string.Join("|", this);
        }
    }

    /// <summary>
    /// Chip ids (RFID chip types) a reader accepts.
    /// </summary>
    [Serializable]
    public class ChipIdCollection : Collection<ChipId>
    {
        public void AddRange(IEnumerable<ChipId> chipIds)
        {
            foreach (ChipId chipId in chipIds)
            {
                Add(chipId);
            }
        }

        /// <summary>
        /// The chip ids as the integers the devices' SetChipIds takes.
        /// </summary>
        public int[] ToIntArray()
        {
            int[] result = new int[Count];
            for (int i = 0; i < Count; i++)
            {
                result[i] = (int)this[i];
            }
            return result;
        }

        public override string ToString()
        {
            return string.Join(",", this);
        }

        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ChipId chipId in this)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.AppendFormat("{0} (0x{1:X})", chipId, (int)chipId);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// One piece of data read from a card (online id, magnetic track, barcode block, BLL4 layer...).
    /// </summary>
    [Serializable]
    public abstract class PhysicalCardData
    {
        public virtual string ToExtendedString()
        {
            return ToString();
        }
    }

    /// <summary>
    /// A closed range of values.
    /// </summary>
    [Serializable]
    public class Range<T> where T : IComparable<T>
    {
        public Range()
        {
        }

        public Range(T min, T max)
        {
            LowerBound = min;
            UpperBound = max;
        }

        public T LowerBound { get; set; }
        public T UpperBound { get; set; }

        public bool Contains(T value)
        {
            return value.CompareTo(LowerBound) >= 0 && value.CompareTo(UpperBound) <= 0;
        }

        public override string ToString()
        {
            return "[" + LowerBound + ".." + UpperBound + "]";
        }
    }

    /// <summary>
    /// A two-dimensional vector of floats (e.g. an imprint offset in mm).
    /// </summary>
    [Serializable]
    public struct VectorF
    {
        public VectorF(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }
        public float Y { get; set; }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ")";
        }
    }

    /// <summary>
    /// A configuration record written into a BLL4 reader (address, count and data bytes).
    /// </summary>
    [Serializable]
    public class Bll4ConfigRecord
    {
        public Bll4ConfigRecord()
        {
        }

        public Bll4ConfigRecord(int type, int address, byte[] data)
        {
            Type = type;
            Address = address;
            Data = data;
        }

        public int Type { get; set; }
        public int Address { get; set; }
        public byte[] Data { get; set; }

        public int Count
        {
            get { return Data == null ? 0 : Data.Length; }
        }

        public override string ToString()
        {
            return "Bll4ConfigRecord: Type=" + Type + ", Address=" + Address + ", Count=" + Count;
        }
    }

    /// <summary>
    /// The BLL4 config records of a device configuration.
    /// </summary>
    [Serializable]
    public class Bll4ConfigRecordCollection : List<Bll4ConfigRecord>
    {
    }

    /// <summary>
    /// The access system a reader's permission table is made for.
    /// </summary>
    public enum AccessSystemConfig
    {
        Off = 0,
        Ski = 1,
        SkiCompatible1 = 2,
        Gate = 3,
        PermissionTable = 4,
    }

    /// <summary>
    /// Reports the progress of a firmware download.
    /// </summary>
    public delegate void FirmwareUpdateNotificationCallback(DownloadNotifyEventArgs args);

    /// <summary>
    /// Technologies a data carrier is read or written with.
    /// </summary>
    [Flags]
    public enum DataCarrierTechnology
    {
        None = 0,
        TorvoZo = 1,
        FreeSpace = 2,
        OnCardCompatibility = 4,
        NotSpecified = 8,
        NoTechnology = 16,
        Mifare = 32,
        ReadMagnetic = 64,
        ReadContactless = 128,
        ReadMagneticIfChip = 256,
        // Technologies TicketHandler (064) asks a read for.
        Rfid = 512,
        Barcode = 1024,
        // Every read technology (029's automation reads tickets to cancel with it).
        All = TorvoZo | FreeSpace | OnCardCompatibility | Mifare | ReadMagnetic | ReadContactless | Rfid | Barcode,
    }
}
