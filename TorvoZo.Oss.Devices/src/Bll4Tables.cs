/*
 * Models permission tables as a list of fixed five-byte entries. Bll4PermissionTableEntry either
 * packs its five bytes from separate fields, after checking each against a range, or takes raw
 * bytes as they are. Bll4PermissionTable collects entries, ignores adds of entries it already
 * contains, and derives a CRC16 checksum from the entry bytes joined in collection order. The
 * checksum is recomputed on every read and never stored, so it always matches the current entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;
namespace TorvoZo.Oss.Devices
{
    [Serializable()]
    public class Bll4PermissionTableEntry
    {
        /// <summary>
        /// Defaults to five zero bytes, so an entry made with the parameterless constructor still
        /// has the required length.
        /// </summary>
        byte[] _data = new byte[5];
        public Bll4PermissionTableEntry()
        {
        }
        public Bll4PermissionTableEntry(byte permission, byte range, byte validUntil, ushort companyNr, ushort applicationNr, byte checksum)
        {
            // Accepted ranges: permission 16 to 240, range 1 to 5, validUntil 0 to 3, companyNr 1
            // to 0x1FFF (13 bits) and applicationNr 0 to 0x1FF (9 bits).
            if( permission < 16 )
            {
                throw new ArgumentOutOfRangeException("permission", "permission exceeds range (0x10 - 0xF0)");
            }
            if( permission > 240 )
            {
                throw new ArgumentOutOfRangeException("permission", "permission exceeds range (0x10 - 0xF0)");
            }
            if( range < 1 )
            {
                throw new ArgumentOutOfRangeException("range", "range exceeds range (0x02 - 0x05)");
            }
            if( range > 5 )
            {
                throw new ArgumentOutOfRangeException("range", "range exceeds range (0x02 - 0x05)");
            }
            if( validUntil < 0 )
            {
                throw new ArgumentOutOfRangeException("validUntil", "valid until exceeds range (0x00 - 0x03)");
            }
            if( validUntil > 3 )
            {
                throw new ArgumentOutOfRangeException("validUntil", "valid until exceeds range (0x00 - 0x03)");
            }
            if( companyNr < 1 )
            {
                throw new ArgumentOutOfRangeException("companyNr", "company number exceeds range (0x0001 - 0x1FFF)");
            }
            if( companyNr > 0x1FFF )
            {
                throw new ArgumentOutOfRangeException("companyNr", "company number exceeds range (0x0001 - 0x1FFF)");
            }
            if( applicationNr < 0 )
            {
                throw new ArgumentOutOfRangeException("applicationNr", "application number exceeds range (0x000 - 0x1FF)");
            }
            if( applicationNr > 0x1FF )
            {
                throw new ArgumentOutOfRangeException("applicationNr", "application number exceeds range (0x000 - 0x1FF)");
            }
            // Packing: byte 0 is permission ORed with range; byte 1 holds validUntil in bits 7-6
            // and companyNr bits 12-7 in bits 5-0; byte 2 holds companyNr bits 6-0 in bits 7-1 and
            // applicationNr bit 8 in bit 0; byte 3 is the low byte of applicationNr; byte 4 is the
            // checksum as given. Example: validUntil 2, companyNr 0x1234 and applicationNr 0x1AB
            // give 0xA4, 0x69 and 0xAB for bytes 1 to 3.
            byte[] data = new byte[5];
            data[0] = permission;
            data[0] |= range;
            data[1] = (byte)((companyNr & 0x1F80) >> 7);
            data[1] |= (byte)((validUntil & 3) << 6);
            data[2] = (byte)((applicationNr & 0x100) >> 8);
            data[2] |= (byte)((companyNr & 0x7F) << 1);
            data[3] = (byte)(applicationNr & 0xFF);
            data[4] = checksum;
            _data = data;
        }
        /// <summary>
        /// Uses the same packing as above but has no range value: byte 0 is permission unchanged,
        /// permission itself is not range-checked, and applicationNr must be at least 1 here.
        /// </summary>
        public Bll4PermissionTableEntry(byte permission, byte validUntil, ushort companyNr,
                                ushort applicationNr, byte checksum)
        {
            if( validUntil < 0 )
            {
                throw new ArgumentOutOfRangeException("validUntil", "valid until exceeds valid range (0x00 - 0x03)");
            }
            if( validUntil > 3 )
            {
                throw new ArgumentOutOfRangeException("validUntil", "valid until exceeds valid range (0x00 - 0x03)");
            }
            if( companyNr < 1 )
            {
                throw new ArgumentOutOfRangeException("companyNr", "company number exceeds valid range (0x0001 - 0x1FFF)");
            }
            if( companyNr > 0x1FFF )
            {
                throw new ArgumentOutOfRangeException("companyNr", "company number exceeds valid range (0x0001 - 0x1FFF)");
            }
            if( applicationNr < 1 )
            {
                throw new ArgumentOutOfRangeException("applicationNr", "application number exceeds valid range (0x001 - 0x1FF)");
            }
            if( applicationNr > 0x1FF )
            {
                throw new ArgumentOutOfRangeException("applicationNr", "application number exceeds valid range (0x001 - 0x1FF)");
            }
            byte[] data = new byte[5];
            data[0] = permission;
            data[1] = (byte)((companyNr & 0x1F80) >> 7);
            data[1] |= (byte)((validUntil & 3) << 6);
            data[2] = (byte)((applicationNr & 0x100) >> 8);
            data[2] |= (byte)((companyNr & 0x7F) << 1);
            data[3] = (byte)(applicationNr & 0xFF);
            data[4] = checksum;
            _data = data;
        }
        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later changes to that array show
        /// up in the entry.
        /// </summary>
        public Bll4PermissionTableEntry(byte[] data)
        {
            if( data == null )
            {
                throw new ArgumentNullException("data");
            }
            if( data.Length != 5 )
            {
                throw new ArgumentException("specified data length must be exactly 5 bytes!", "data");
            }
            _data = data;
        }
        /// <summary>
        /// Serialized as a hex string attribute; the setter enforces the same five-byte rule as the
        /// array constructor and also keeps the given array by reference.
        /// </summary>
        [XmlAttribute(DataType = "hexBinary")]
        public byte[] Data
        {
            get
            {
                return _data;
            }
            set
            {
                if( value == null )
                {
                    throw new ArgumentNullException("value");
                }
                if( value.Length != 5 )
                {
                    throw new ArgumentException("specified data length must be exactly 5 bytes!", "value");
                }
                _data = value;
            }
        }
    }
    [Serializable()]
    [SuppressMessage("Microsoft.Naming",
    "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class Bll4PermissionTable: XmlSerializableCollection<Bll4PermissionTableEntry>
    {
        public Bll4PermissionTable()
        {
        }
        /// <summary>
        /// Adding an entry the table already contains does nothing, so repeated calls with the same
        /// entry add it only once.
        /// </summary>
        public void AddEntry(Bll4PermissionTableEntry entry)
        {
            if( !this.Contains(entry) )
            {
                this.Add(entry);
            }
        }
        /// <summary>
        /// Removing an entry that is not present is a no-op rather than an error.
        /// </summary>
        public void RemoveEntry(Bll4PermissionTableEntry entry)
        {
            if( this.Contains(entry) )
            {
                this.Remove(entry);
            }
        }
        public void ClearAllEntries()
        {
            this.Clear();
        }
        /// <summary>
        /// Returns the table itself, not a copy, so changes made through the result change the
        /// table.
        /// </summary>
        public ICollection<Bll4PermissionTableEntry> GetEntries()
        {
            return this;
        }
        [XmlIgnore]
        public ushort Checksum
        {
            get
            {
                return CalculateChecksum();
            }
        }
        /// <summary>
        /// Joins each entry's five bytes in enumeration order and runs CRC16 over them, so
        /// reordering the entries changes the result; an empty table hashes an empty array.
        /// </summary>
        public ushort CalculateChecksum()
        {
            ushort rc = 0;
            List<byte> data = new List<byte>(this.Count * 5);
            foreach(Bll4PermissionTableEntry entry in this)
            {
                data.Add(entry.Data[0]);
                data.Add(entry.Data[1]);
                data.Add(entry.Data[2]);
                data.Add(entry.Data[3]);
                data.Add(entry.Data[4]);
            }
            rc = (ushort)CRC16.Compute(data.ToArray());
            return rc;
        }
        /// <summary>
        /// Reports only the type name, not the entries.
        /// </summary>
        public override string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Bll4PermissionTable {");
            sb.Append("Type=");
            sb.Append(GetType().Name);
            sb.Append("}");
            return sb.ToString();
        }
    }
}
