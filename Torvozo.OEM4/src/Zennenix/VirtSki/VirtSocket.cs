/*
 * Four record classes derived from TTableObject, each holding one row's values as public get/set
 * properties over private backing fields. No property validates, converts or trims its value, so
 * whatever a caller assigns is stored and returned unchanged. The classes share no state and need
 * no call order. A new instance starts with ints at zero, DateTime fields at DateTime.MinValue and
 * strings at null until they are set.
 */
namespace Zennenix.VirtSki

{
using System;
using System.ComponentModel.Design;
using System.Reflection;
using System.Runtime.InteropServices;


#region TTableObject

/// <summary>
/// LayoutKind.Auto leaves field order to the runtime, so Marshal.SizeOf or PtrToStructure on these
/// types throws rather than giving a fixed byte layout.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), Obfuscation(Exclude=true)]
 class TPSZ : TTableObject
{
    /// <summary>
    /// sanr is an int in both TPSZ and TPSA, but nothing here links the two classes, so any match
    /// between them is left to callers.
    /// </summary>
    private int Fsanr;
    public int sanr
    {
        get { return Fsanr; }
        set { Fsanr = value; }
    }

    /// <summary>
    /// Unset, vndt and bsdt stay DateTime.MinValue, and nothing checks how the two dates are
    /// ordered.
    /// </summary>
    private DateTime Fvndt;
    public DateTime vndt
    {
        get { return Fvndt; }
        set { Fvndt = value; }
    }

    private DateTime Fbsdt;
    public DateTime bsdt
    {
        get { return Fbsdt; }
        set { Fbsdt = value; }
    }
}


[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto), Obfuscation(Exclude=true)]
 class TPSA : TTableObject
{
    private int Fsanr;
    public int sanr
    {
        get { return Fsanr; }
        set { Fsanr = value; }
    }

    /// <summary>
    /// sabz is null until assigned, and null and an empty string stay distinct.
    /// </summary>
    private string Fsabz;
    public string sabz
    {
        get { return Fsabz; }
        set { Fsabz = value; }
    }
}


/// <summary>
/// Every field of TUAD is a string with no length limit or format check, so null, empty and
/// whitespace values all pass through as given.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
 class TUAD : TTableObject
{
    private string Fadnr;
    public string adnr
    {
        get { return Fadnr; }
        set { Fadnr = value; }
    }

    /// <summary>
    /// adr1 through adr7 are independent slots that need not be filled in order, so a gap such as
    /// adr3 null with adr4 set is kept.
    /// </summary>
    private string Fadr1;
    public string adr1
    {
        get { return Fadr1; }
        set { Fadr1 = value; }
    }

    private string Fadr2;
    public string adr2
    {
        get { return Fadr2; }
        set { Fadr2 = value; }
    }

    private string Fadr3;
    public string adr3
    {
        get { return Fadr3; }
        set { Fadr3 = value; }
    }

    private string Fadr4;
    public string adr4
    {
        get { return Fadr4; }
        set { Fadr4 = value; }
    }

    private string Fadr5;
    public string adr5
    {
        get { return Fadr5; }
        set { Fadr5 = value; }
    }

    private string Fadr6;
    public string adr6
    {
        get { return Fadr6; }
        set { Fadr6 = value; }
    }

    private string Fadr7;
    public string adr7
    {
        get { return Fadr7; }
        set { Fadr7 = value; }
    }

    private string Fstnr;
    public string stnr
    {
        get { return Fstnr; }
        set { Fstnr = value; }
    }

    private string Fplnr;
    public string plnr
    {
        get { return Fplnr; }
        set { Fplnr = value; }
    }

    private string Fortb;
    public string ortb
    {
        get { return Fortb; }
        set { Fortb = value; }
    }

    private string Fvnjp;
    public string vnjp
    {
        get { return Fvnjp; }
        set { Fvnjp = value; }
    }

    private string Fnnjp;
    public string nnjp
    {
        get { return Fnnjp; }
        set { Fnnjp = value; }
    }

    private string Ftele;
    public string tele
    {
        get { return Ftele; }
        set { Ftele = value; }
    }

    private string Ffaxn;
    public string faxn
    {
        get { return Ffaxn; }
        set { Ffaxn = value; }
    }

    private string Fmobn;
    public string mobn
    {
        get { return Fmobn; }
        set { Fmobn = value; }
    }

    private string Fmail;
    public string mail
    {
        get { return Fmail; }
        set { Fmail = value; }
    }

    private string Fwebp;
    public string webp
    {
        get { return Fwebp; }
        set { Fwebp = value; }
    }

    /// <summary>
    /// inf1 through inf5 follow the same pattern, with no shared storage.
    /// </summary>
    private string Finf1;
    public string inf1
    {
        get { return Finf1; }
        set { Finf1 = value; }
    }

    private string Finf2;
    public string inf2
    {
        get { return Finf2; }
        set { Finf2 = value; }
    }

    private string Finf3;
    public string inf3
    {
        get { return Finf3; }
        set { Finf3 = value; }
    }

    private string Finf4;
    public string inf4
    {
        get { return Finf4; }
        set { Finf4 = value; }
    }

    private string Finf5;
    public string inf5
    {
        get { return Finf5; }
        set { Finf5 = value; }
    }
}


/// <summary>
/// TVAR holds three independent strings, each null until set, with no relation enforced among them.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
 class TVAR : TTableObject
{
    private string Fvar1;
    public string var1
    {
        get { return Fvar1; }
        set { Fvar1 = value; }
    }

    private string Fvar2;
    public string var2
    {
        get { return Fvar2; }
        set { Fvar2 = value; }
    }

    private string Fvar3;
    public string var3
    {
        get { return Fvar3; }
        set { Fvar3 = value; }
    }
}


#endregion
}
