// Written for the build: the VirtSki engine's tables. Each table record is a TTableObject whose
// public properties, in declaration order, are its fields (the mask file stores them in that order);
// the fields are those the engine and the device API read and write.
using System;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Zennenix.VirtSki
{
    /// <summary>Base of the table records: fields read and written by name.</summary>
    [Obfuscation(Exclude = true)]
    internal class TTableObject
    {
        /// <summary>
        /// Looks up a public property by exact, case-sensitive name on oObject's runtime type, not
        /// on this instance, so any object works. It returns null both for an unknown field and for
        /// a field whose value is null, and callers cannot tell the two apart.
        /// </summary>
        public object GetProperty(object oObject, string sField)
        {
            PropertyInfo oProp = oObject.GetType().GetProperty(sField);
            return oProp == null ? null : oProp.GetValue(oObject, null);
        }

        /// <summary>
        /// Unknown field names are ignored. The value goes through Convert.ChangeType to the
        /// property's type, so the string "12" or the long 12 set on ktnr becomes the int 12. A
        /// value that cannot convert throws, for example "abc" for an int field, 300 for a byte
        /// field, or null for any int, short or byte field.
        /// </summary>
        public void SetProperty(object oObject, string sField, object oValue)
        {
            PropertyInfo oProp = oObject.GetType().GetProperty(sField);
            if (oProp != null)
                oProp.SetValue(oObject, Convert.ChangeType(oValue, oProp.PropertyType), null);
        }
    }

    /// <summary>A field of a table record: its name and type.</summary>
    internal class TField
    {
        /// <summary>
        /// sField is a property name in the form GetProperty and SetProperty expect. oType is a
        /// TypeCode, which covers the Int32, Int16, Byte and String field types the records use.
        /// </summary>
        public string sField;
        public TypeCode oType;
    }

    [Obfuscation(Exclude = true)]
    internal class TKGU : TTableObject
    {
        /// <summary>
        /// All nine fields are int and read 0 on a new record until SetProperty or an initializer
        /// sets them.
        /// </summary>
        public int ktnr { get; set; }
        public int kpnr { get; set; }
        public int tgnr { get; set; }
        public int flku { get; set; }
        public int mabc { get; set; }
        public int mak1 { get; set; }
        public int mak2 { get; set; }
        public int masi { get; set; }
        public int mati { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKKM : TTableObject
    {
        public int ktnr { get; set; }
        public int kpnr { get; set; }
        public string ktbz { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKZZ : TTableObject
    {
        public int manr { get; set; }
        public int zenr { get; set; }
        public int tptp { get; set; }
        public int xpos { get; set; }
        public int ypos { get; set; }
        public int widt { get; set; }
        public int hght { get; set; }
        public int rota { get; set; }
        public int colr { get; set; }
        public int fonr { get; set; }
        public int fhgt { get; set; }
        public int optn { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKMZ : TTableObject
    {
        public int manr { get; set; }
        public int zenr { get; set; }
        public int zinr { get; set; }
        public string ktxt { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKMV : TTableObject
    {
        public int manr { get; set; }
        public int ktnr { get; set; }
        public int kpnr { get; set; }
    }

    /// <summary>
    /// Mixes int, string and byte fields. The byte fields accept only 0 to 255, so SetProperty
    /// throws an OverflowException for a larger number such as 300.
    /// </summary>
    [Obfuscation(Exclude = true)]
    internal class TKDF : TTableObject
    {
        public int fonr { get; set; }
        public string fobz { get; set; }
        public int hght { get; set; }
        public int widt { get; set; }
        public int escm { get; set; }
        public int orie { get; set; }
        public int weig { get; set; }
        public byte ital { get; set; }
        public byte ulin { get; set; }
        public byte sout { get; set; }
        public byte cset { get; set; }
        public byte outp { get; set; }
        public byte clip { get; set; }
        public byte qual { get; set; }
        public byte pitc { get; set; }
        public string fnam { get; set; }
        public int anpo { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKZI : TTableObject
    {
        public int manr { get; set; }
        public int zinr { get; set; }
        /// <summary>
        /// bmps is typed object, so GetProperty returns whatever value is stored there without
        /// converting it.
        /// </summary>
        public object bmps { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TGGR : TTableObject
    {
        public int grnr { get; set; }
        public string grbz { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKLI : TTableObject
    {
        public int ktnr { get; set; }
        public int apid { get; set; }
        public int likn { get; set; }
        public string lile { get; set; }
        public string ktbz { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKRE : TTableObject
    {
        public int kpnr { get; set; }
        public int rekn { get; set; }
        public string rele { get; set; }
        public string kpbz { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TWFX : TTableObject
    {
        /// <summary>
        /// fxnr is a short and holds only -32768 to 32767, so SetProperty with 40000 throws an
        /// OverflowException.
        /// </summary>
        public short fxnr { get; set; }
        public string fxte { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TPPO : TTableObject
    {
        /// <summary>
        /// Both numbers are short with the same range limit, while pobz is a string that may be
        /// null.
        /// </summary>
        public short ponr { get; set; }
        public short gsnr { get; set; }
        public string pobz { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TMZZ : TTableObject
    {
        public int zsnr { get; set; }
        public string ktvr { get; set; }
        public int stzl { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TGGG : TTableObject
    {
        public int ggnr { get; set; }
        public string ktvr { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TMTZ : TTableObject
    {
        public int tgnr { get; set; }
        public int sanr { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKLI2 : TTableObject
    {
        public int ktnr { get; set; }
        public int likn { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TUKU : TTableObject
    {
        public int uknr { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TBBN : TTableObject
    {
        public int bbnr { get; set; }
    }

    [Obfuscation(Exclude = true)]
    internal class TKTS : TTableObject
    {
        public int ktnr { get; set; }
    }

    /// <summary>The masks of a personality (one collection a table).</summary>
    internal class TVSMask
    {
        /// <summary>
        /// These are plain public fields, one collection per table, and each is null until
        /// assigned. Code reading a mask must check or create every collection before using it.
        /// </summary>
        public Collection<TKGU> KGU;
        public Collection<TKKM> KKM;
        public Collection<TKZZ> KZZ;
        public Collection<TKMZ> KMZ;
        public Collection<TKMV> KMV;
        public Collection<TKDF> KDF;
        public Collection<TKZI> KZI;
        public Collection<TGGR> GGR;
        public Collection<TKLI> KLI;
        public Collection<TKRE> KRE;
        public Collection<TWFX> WFX;
        public Collection<TMZZ> MZZ;
        public Collection<TGGG> GGG;
        public Collection<TMTZ> MTZ;
        public Collection<TPSZ> PSZ;
        public Collection<TPSA> PSA;
        public Collection<TKLI2> KLI2;
    }

    /// <summary>A ticket type (KLI) of a pool.</summary>
    internal class TVSKLI
    {
        /// <summary>
        /// Not a TTableObject. It uses the same names as TKLI's fields but as plain public fields,
        /// so the reflection helpers do not apply to it.
        /// </summary>
        public int apid;
        public int ktnr;
        public int likn;
        public string lile;
        public string ktbz;
    }

    /// <summary>A person type (KRE) of a pool.</summary>
    internal class TVSKRE
    {
        /// <summary>
        /// Same names as TKRE's fields, again as plain fields outside TTableObject.
        /// </summary>
        public int kpnr;
        public int rekn;
        public string rele;
        public string kpbz;
    }

    /// <summary>A device (cash desk, reader or other) of a pool.</summary>
    internal class TVSGGR
    {
        /// <summary>
        /// Carries grnr and grbz like a TGGR record, plus per-device values that no table record
        /// here holds.
        /// </summary>
        public int devid;
        public int grnr;
        public int kalenr;
        public int kanr;
        public int stid;
        public int sper;
        public int lift;
        public int sek1;
        public int sek2;
        public int tolz;
        public string grbz;
        public int grpnr;
        public string grpbz;
    }

    /// <summary>A pool of a personality with its cash desks, readers, other devices, KLIs and KREs.</summary>
    internal class TVSPool
    {
        public int ponr;
        public int gsnr;
        public string pobz;
        /// <summary>
        /// Kassa, Leser and MIZ all hold TVSGGR, so a device's kind is shown only by which
        /// collection it sits in. All five collections are null until assigned.
        /// </summary>
        public Collection<TVSGGR> Kassa;
        public Collection<TVSGGR> Leser;
        public Collection<TVSGGR> MIZ;
        public Collection<TVSKLI> KLI;
        public Collection<TVSKRE> KRE;
    }

    /// <summary>A loaded personality.</summary>
    internal class TVSPers
    {
        /// <summary>
        /// Every collection and array starts null and has no fixed length. aPoNr holds ushort
        /// values, while TPPO.ponr is a short.
        /// </summary>
        public int nPID;
        public string sName;
        public Collection<TVSPool> Pool;
        public Collection<TVSMask> Mask;
        public Collection<TPPO> PPO;
        public ushort[] aPoNr;
        public int[] aGrNr;
    }
}
