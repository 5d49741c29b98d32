/*
 * Declares the managed side of a native COM object that exposes many read-only numeric and string
 * values, grouped by the name prefixes KLI_, KRE_ and KGU_, plus a few members that take input.
 * FromPermission, FromLeftRight, FromValidity, GetValidityTimespan, GetOverlapResult and the
 * KGU_lela indexer are the only members that accept arguments. Every other member is a
 * parameterless getter, so its result depends solely on state held inside the native object. The
 * interface derives from IUnknown only, so each call is bound to a vtable position given by
 * declaration order. A failing HRESULT from any call surfaces as a managed exception rather than a
 * return code.
 */
namespace CoUnit
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// ComImport with this Guid makes the runtime treat IValidity as an existing COM interface.
    /// Casting a COM object to it issues QueryInterface for this IID, so the Guid must equal the
    /// native interface ID or the cast throws InvalidCastException. InterfaceIsIUnknown binds calls
    /// by vtable slot, counted in declaration order after the three IUnknown slots. DispId values
    /// play no part in that binding, so inserting, removing or reordering members shifts every
    /// later slot and makes calls land on the wrong native function.
    /// </summary>
    [ComImport()]
    [Guid("DA245F32-341F-11D1-A9C6-0020AFED1553")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IValidity
    {
        /// <summary>
        /// InternalCall with no body means the runtime supplies the call path into the COM object;
        /// there is no managed code to step into. All six arguments are passed by value, and the
        /// ushort widths of nLikn and nRekn match those of KLI_likn and KRE_rekn further down.
        /// Nothing is returned, and the default HRESULT translation turns a native failure code
        /// into a thrown COMException or a mapped exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FromPermission([In] ushort nLikn, [In] ushort nRekn, [In] byte nTimeTyp, [In] byte nTimevalue, [In] ushort nCompanyNr, [In] uint nReaderNr);

        /// <summary>
        /// Both arguments are uint, the same width as KLI_ktnr and KRE_kpnr, whose names share
        /// their suffixes. They are passed by value, so the caller's variables are never changed by
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FromLeftRight([In] uint nKTNR, [In] uint nKPNR);

        /// <summary>
        /// Takes a single uint, the same width as KGU_gknr. Like the other From methods it returns
        /// nothing, so through this interface its effect can only be observed by reading getters
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FromValidity([In] uint nGKNR);

        /// <summary>
        /// Each getter from here on is a read-only property. Its get accessor occupies one vtable
        /// slot, and the native out value of that slot becomes the property value. The DispId
        /// numbers label members for name-based dispatch but do not choose the slot under an
        /// IUnknown-only interface.
        /// </summary>
        [DispId(4)]
        uint KLI_ktnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        ushort KLI_ponr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// MarshalAs BStr on the return makes the marshaler read the native result as a BSTR, copy
        /// it into a managed string and free the BSTR. A null BSTR arrives as a null string, so
        /// callers must check for null before using the text. The same handling applies to every
        /// string getter in this interface.
        /// </summary>
        [DispId(6)]
        string KLI_ktbz
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(7)]
        byte KLI_wety { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        string KLI_lika
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(9)]
        string KLI_lile
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(10)]
        ushort KLI_likn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(11)]
        string KLI_ktvr
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(12)]
        string KLI_kdv1
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(13)]
        string KLI_kdv2
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(14)]
        string KLI_kdv3
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(15)]
        string KLI_lead
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(16)]
        byte KLI_kxle { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(17)]
        byte KLI_kyle { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(18)]
        byte KLI_ksle { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as a 64-bit double; it is one of four floating-point values in the KLI_ group,
        /// together with KLI_pzli, KLI_wert and KLI_ssfa.
        /// </summary>
        [DispId(19)]
        double KLI_ktra { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(20)]
        byte KLI_ztwe { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(21)]
        byte KLI_ztty { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(22)]
        uint KLI_venr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(23)]
        uint KLI_vgnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(24)]
        ushort KLI_gust { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(25)]
        byte KLI_gsst { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(26)]
        ushort KLI_gtbn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(27)]
        ushort KLI_varw { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(28)]
        uint KLI_pnkt { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(29)]
        ushort KLI_gtpu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(30)]
        ushort KLI_dvzt { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(31)]
        ushort KLI_gutg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(32)]
        ushort KLI_guat { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(33)]
        byte KLI_gubi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(34)]
        ushort KLI_guja { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(35)]
        uint KLI_auvn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(36)]
        uint KLI_aubs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KLI_s1bi through KLI_s8nr repeat one triple eight times: a byte ...bi, a ushort ...pu
        /// and a uint ...nr, with consecutive DispIds 37 to 60. The interface offers no indexed
        /// access to them, so code walking all eight must call each named property in turn.
        /// </summary>
        [DispId(37)]
        byte KLI_s1bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(38)]
        ushort KLI_s1pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(39)]
        uint KLI_s1nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(40)]
        byte KLI_s2bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(41)]
        ushort KLI_s2pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(42)]
        uint KLI_s2nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(43)]
        byte KLI_s3bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(44)]
        ushort KLI_s3pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(45)]
        uint KLI_s3nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(46)]
        byte KLI_s4bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(47)]
        ushort KLI_s4pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(48)]
        uint KLI_s4nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(49)]
        byte KLI_s5bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(50)]
        ushort KLI_s5pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(51)]
        uint KLI_s5nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(52)]
        byte KLI_s6bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(53)]
        ushort KLI_s6pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(54)]
        uint KLI_s6nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(55)]
        byte KLI_s7bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(56)]
        ushort KLI_s7pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(57)]
        uint KLI_s7nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(58)]
        byte KLI_s8bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(59)]
        ushort KLI_s8pu { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(60)]
        uint KLI_s8nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(61)]
        uint KLI_zsnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(62)]
        byte KLI_flvo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(63)]
        byte KLI_flna { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(64)]
        byte KLI_flab { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(65)]
        byte KLI_flhs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(66)]
        byte KLI_flns { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KGU_bbit further down has the same suffix and the same ushort width. The two are
        /// separate slots, and nothing in this interface links their values.
        /// </summary>
        [DispId(67)]
        ushort KLI_bbit { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(68)]
        ushort KLI_bnbi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(69)]
        byte KLI_fllo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(70)]
        byte KLI_stat { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(71)]
        ushort KLI_ktko { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(72)]
        ushort KLI_oatr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(73)]
        byte KLI_flsd { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(74)]
        byte KLI_fld1 { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(75)]
        byte KLI_rasx { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(76)]
        byte KLI_rasy { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(77)]
        byte KLI_raax { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(78)]
        byte KLI_raay { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(79)]
        byte KLI_raxp { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(80)]
        byte KLI_rayp { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(81)]
        uint KLI_zinr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(82)]
        ushort KLI_rale { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(83)]
        byte KLI_fldp { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(84)]
        byte KLI_flvd { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(85)]
        ushort KLI_gimo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Each prefix group has exactly one double whose name starts with pz: KLI_pzli here,
        /// KRE_pzre and KGU_pzgk. These are the only doubles in the KRE_ and KGU_ groups.
        /// </summary>
        [DispId(86)]
        double KLI_pzli { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(87)]
        uint KLI_fdtl { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(88)]
        byte KLI_flpc { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(89)]
        uint KLI_kfnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(90)]
        byte KLI_flsn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KLI_g1bi through KLI_g9nr repeat a triple nine times: a byte ...bi, a byte ...tg and a
        /// ushort ...nr. The triples for g1 to g6 carry DispIds 91 to 108 in order.
        /// </summary>
        [DispId(91)]
        byte KLI_g1bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(92)]
        byte KLI_g1tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(93)]
        ushort KLI_g1nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(94)]
        byte KLI_g2bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(95)]
        byte KLI_g2tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(96)]
        ushort KLI_g2nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(97)]
        byte KLI_g3bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(98)]
        byte KLI_g3tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(99)]
        ushort KLI_g3nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(100)]
        byte KLI_g4bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(101)]
        byte KLI_g4tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(102)]
        ushort KLI_g4nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(103)]
        byte KLI_g5bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(104)]
        byte KLI_g5tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(105)]
        ushort KLI_g5nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(106)]
        byte KLI_g6bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(107)]
        byte KLI_g6tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(108)]
        ushort KLI_g6nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The g7 to g9 triples carry DispIds 227 to 235, yet they are declared here, ahead of
        /// KLI_opma with DispId 109. Because slots follow declaration order, these nine members
        /// occupy the vtable positions right after g6. Moving them into DispId order would shift
        /// every member after them.
        /// </summary>
        [DispId(227)]
        byte KLI_g7bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(228)]
        byte KLI_g7tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(229)]
        ushort KLI_g7nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(230)]
        byte KLI_g8bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(231)]
        byte KLI_g8tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(232)]
        ushort KLI_g8nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(233)]
        byte KLI_g9bi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(234)]
        byte KLI_g9tg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(235)]
        ushort KLI_g9nr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(109)]
        byte KLI_opma { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(110)]
        uint KLI_linr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(111)]
        double KLI_wert { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(112)]
        double KLI_ssfa { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(113)]
        ushort KLI_dvzi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(114)]
        byte KLI_flpe { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(115)]
        byte KLI_fwdl { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(116)]
        byte KLI_flpk { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KLI_s09b through KLI_s15n continue the s-series with DispIds 206 to 226, but both naming
        /// and width differ from s1 to s8. The middle member ...p is a uint here, whereas KLI_s1pu
        /// to KLI_s8pu are ushort. So only s09 onward can report values above 65535.
        /// </summary>
        [DispId(206)]
        byte KLI_s09b { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(207)]
        uint KLI_s09p { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(208)]
        uint KLI_s09n { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(209)]
        byte KLI_s10b { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(210)]
        uint KLI_s10p { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(211)]
        uint KLI_s10n { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(212)]
        byte KLI_s11b { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(213)]
        uint KLI_s11p { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(214)]
        uint KLI_s11n { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(215)]
        byte KLI_s12b { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(216)]
        uint KLI_s12p { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(217)]
        uint KLI_s12n { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(218)]
        byte KLI_s13b { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(219)]
        uint KLI_s13p { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(220)]
        uint KLI_s13n { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(221)]
        byte KLI_s14b { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(222)]
        uint KLI_s14p { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(223)]
        uint KLI_s14n { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(224)]
        byte KLI_s15b { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(225)]
        uint KLI_s15p { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(226)]
        uint KLI_s15n { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The KRE_ members begin here with DispIds 117 to 136. KRE_ponr, KRE_auvn, KRE_aubs,
        /// KRE_ktvr, KRE_kdv1 to KRE_kdv3, KRE_fllo, KRE_stat and KRE_oatr match KLI_ members in
        /// suffix and type, but each is its own slot with its own native implementation.
        /// </summary>
        [DispId(117)]
        uint KRE_kpnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(118)]
        ushort KRE_ponr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(119)]
        uint KRE_auvn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(120)]
        uint KRE_aubs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KRE_reka and KRE_rele form a string pair with the same name pattern as KLI_lika and
        /// KLI_lile and as KGU_lrka and KGU_lrle. Each is null-checked like any other BSTR result.
        /// </summary>
        [DispId(121)]
        string KRE_reka
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(122)]
        string KRE_rele
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(123)]
        ushort KRE_rekn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(124)]
        string KRE_kpbz
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(125)]
        string KRE_ktvr
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(126)]
        string KRE_kdv1
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(127)]
        string KRE_kdv2
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(128)]
        string KRE_kdv3
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(129)]
        double KRE_kpra { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(130)]
        uint KRE_gbkn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(131)]
        byte KRE_fllo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(132)]
        double KRE_pzre { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(133)]
        byte KRE_stat { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(134)]
        ushort KRE_kpko { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(135)]
        ushort KRE_oatr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(136)]
        uint KRE_kpvl { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The KGU_ members start here at DispId 137. KGU_ktnr and KGU_kpnr are uint, like the two
        /// FromLeftRight inputs and like KLI_ktnr and KRE_kpnr.
        /// </summary>
        [DispId(137)]
        uint KGU_gknr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(138)]
        ushort KGU_ponr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(139)]
        uint KGU_grnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(140)]
        uint KGU_ggnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(141)]
        uint KGU_rrnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(142)]
        uint KGU_ktnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(143)]
        uint KGU_kpnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(144)]
        ushort KGU_apnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(145)]
        uint KGU_tgnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(146)]
        uint KGU_agtg { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(147)]
        string KGU_lrka
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(148)]
        string KGU_lrle
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(149)]
        ushort KGU_bbit { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(150)]
        string KGU_ktvr
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(151)]
        uint KGU_sonr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(152)]
        byte KGU_flre { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(153)]
        ushort KGU_anre { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(154)]
        uint KGU_mdn1 { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// IndexerName gives this indexer the metadata name KGU_lela. C# callers write validity[i],
        /// while reflection and other languages see a parameterized property named KGU_lela. Each
        /// access makes one native call and returns one byte, so reading n bytes costs n calls. The
        /// uint argument is passed through unchecked, so any range handling happens on the native
        /// side.
        /// </summary>
        [IndexerName("KGU_lela")]
        [DispId(155)]
        byte this[[In] uint dwSizeIn] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(156)]
        uint KGU_mdnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(157)]
        uint KGU_kton { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(158)]
        uint KGU_agnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(159)]
        uint KGU_kdph { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(160)]
        uint KGU_siau { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(161)]
        uint KGU_mati { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(162)]
        uint KGU_masi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(163)]
        uint KGU_mak1 { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(164)]
        uint KGU_mak2 { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(165)]
        uint KGU_krti { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(166)]
        uint KGU_krkw { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(167)]
        uint KGU_krkz { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(168)]
        uint KGU_krkc { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(169)]
        uint KGU_krtp { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(170)]
        byte KGU_wanr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KGU_fwr1 is a ushort but KGU_fwr2 is a byte. Likewise, KGU_fltm, KGU_flto and KGU_flku
        /// are byte, ushort and uint. Code that copies these values must keep each width rather
        /// than assume a common type.
        /// </summary>
        [DispId(171)]
        ushort KGU_fwr1 { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(172)]
        byte KGU_fwr2 { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(173)]
        byte KGU_fltm { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(174)]
        ushort KGU_flto { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(175)]
        uint KGU_flku { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(176)]
        byte KGU_flri { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(177)]
        byte KGU_flrs { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(178)]
        byte KGU_flrn { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(179)]
        byte KGU_flra { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(180)]
        byte KGU_flrc { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(181)]
        byte KGU_flid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(182)]
        byte KGU_flph { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(183)]
        byte KGU_flsr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(184)]
        byte KGU_flmk { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(185)]
        byte KGU_flap { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(186)]
        byte KGU_flvt { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(187)]
        byte KGU_flfr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(188)]
        byte KGU_flpk { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(189)]
        byte KGU_flpv { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(190)]
        byte KGU_prwt { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(191)]
        byte KGU_flsb { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(192)]
        byte KGU_fllo { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(193)]
        double KGU_pzgk { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(194)]
        uint KGU_bvza { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(195)]
        uint KGU_blnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(196)]
        uint KGU_flsc { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(197)]
        uint KGU_akgr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returns two uint values through out parameters, so callers need not initialise pFrom and
        /// pUntil. The marshaler copies them back after the native call returns. The third argument
        /// is input only. Like the other methods it carries no DispId, and its position between
        /// KGU_akgr and KGU_flzb fixes its slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValidityTimespan(out uint pFrom, out uint pUntil, [In] uint dwFromMax);

        /// <summary>
        /// Declared between the two methods, so its slot depends on both of them staying where they
        /// are.
        /// </summary>
        [DispId(199)]
        byte KGU_flzb { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Takes a second IValidity and hands its interface pointer to the native object. MarshalAs
        /// Interface passes it as this interface type rather than as IUnknown or IDispatch. The
        /// result comes back through pOverlap as an int, the only signed integer anywhere in the
        /// interface, so callers must not read it as unsigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOverlapResult([In, MarshalAs(UnmanagedType.Interface)] IValidity pValidity, out int pOverlap);

        [DispId(201)]
        uint KGU_mabc { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(202)]
        uint KGU_krbc { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(203)]
        uint KGU_psnr { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(204)]
        byte KGU_fsec { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(205)]
        uint KGU_krsi { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KGU_flnk with DispId 237 and the two members after it are declared last. New members
        /// must be appended after them, so that every existing slot keeps its position.
        /// </summary>
        [DispId(237)]
        byte KGU_flnk { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// KLI_apid and KLI_idbd carry the KLI_ prefix but sit after all KGU_ members. Declaration
        /// order, not prefix, determines their slots, so they must not be moved up into the KLI_
        /// block.
        /// </summary>
        [DispId(238)]
        ushort KLI_apid { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(239)]
        byte KLI_idbd { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
