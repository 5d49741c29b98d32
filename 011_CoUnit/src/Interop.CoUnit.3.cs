namespace CoUnit
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Interop declaration of the native validity object. Because the interface is IUnknown-based,
    /// each member is bound by its position in the vtable, not by its DispId. Members must stay in
    /// exactly this order, with these parameter and return types. Inserting, removing or reordering
    /// any member shifts every later slot, so calls would reach the wrong native function without
    /// any error.
    /// </summary>
    [ComImport()]
    [Guid("DA245F32-341F-11D1-A9C6-0020AFED1553")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IValidity
    {
        /// <summary>
        /// Fills the record from a permission. Parameter widths (ushort, byte, uint) must match the
        /// native signature exactly, because a wider or narrower type changes the stack layout of
        /// the call. A failing HRESULT from the native side is thrown as a COMException, since
        /// PreserveSig is not set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FromPermission([In] ushort nLikn, [In] ushort nRekn, [In] byte nTimeTyp, [In] byte nTimevalue, [In] ushort nCompanyNr, [In] uint nReaderNr);

        /// <summary>
        /// Fills the record from a pair of numbers. Both are 32-bit unsigned, so negative values
        /// from the caller's side need an explicit conversion before the call. It must keep the
        /// second vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FromLeftRight([In] uint nKTNR, [In] uint nKPNR);

        /// <summary>
        /// Fills the record from a single validity number. It must keep the third vtable slot. The
        /// property getters below read from whatever record was built most recently, so one of the
        /// three From methods has to run first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FromValidity([In] uint nGKNR);

        /// <summary>
        /// The DispId values document the native dispatch numbers only. On this IUnknown interface
        /// they do not affect which slot a call goes to.
        /// </summary>
        [DispId(4)]
        uint KLI_ktnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        ushort KLI_ponr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Getters marked as BStr are copied into managed strings, and the marshaler frees the
        /// native BSTR. A null BSTR comes back as null, not as an empty string, so callers have to
        /// handle both.
        /// </summary>
        [DispId(6)]
        string KLI_ktbz
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(7)]
        byte KLI_wety { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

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
        ushort KLI_likn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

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
        byte KLI_kxle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(17)]
        byte KLI_kyle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(18)]
        byte KLI_ksle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Doubles are returned as 8-byte floating-point values. Keep the type as double, because
        /// changing it to float or decimal breaks the return-value layout.
        /// </summary>
        [DispId(19)]
        double KLI_ktra { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(20)]
        byte KLI_ztwe { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(21)]
        byte KLI_ztty { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(22)]
        uint KLI_venr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(23)]
        uint KLI_vgnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(24)]
        ushort KLI_gust { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(25)]
        byte KLI_gsst { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(26)]
        ushort KLI_gtbn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(27)]
        ushort KLI_varw { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(28)]
        uint KLI_pnkt { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(29)]
        ushort KLI_gtpu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(30)]
        ushort KLI_dvzt { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(31)]
        ushort KLI_gutg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(32)]
        ushort KLI_guat { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(33)]
        byte KLI_gubi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(34)]
        ushort KLI_guja { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(35)]
        uint KLI_auvn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(36)]
        uint KLI_aubs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(37)]
        byte KLI_s1bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(38)]
        ushort KLI_s1pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(39)]
        uint KLI_s1nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(40)]
        byte KLI_s2bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(41)]
        ushort KLI_s2pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(42)]
        uint KLI_s2nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(43)]
        byte KLI_s3bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(44)]
        ushort KLI_s3pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(45)]
        uint KLI_s3nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(46)]
        byte KLI_s4bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(47)]
        ushort KLI_s4pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(48)]
        uint KLI_s4nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(49)]
        byte KLI_s5bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(50)]
        ushort KLI_s5pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(51)]
        uint KLI_s5nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(52)]
        byte KLI_s6bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(53)]
        ushort KLI_s6pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(54)]
        uint KLI_s6nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(55)]
        byte KLI_s7bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(56)]
        ushort KLI_s7pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(57)]
        uint KLI_s7nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(58)]
        byte KLI_s8bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(59)]
        ushort KLI_s8pu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(60)]
        uint KLI_s8nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(61)]
        uint KLI_zsnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(62)]
        byte KLI_flvo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(63)]
        byte KLI_flna { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(64)]
        byte KLI_flab { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(65)]
        byte KLI_flhs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(66)]
        byte KLI_flns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(67)]
        ushort KLI_bbit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(68)]
        ushort KLI_bnbi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(69)]
        byte KLI_fllo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(70)]
        byte KLI_stat { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(71)]
        ushort KLI_ktko { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(72)]
        ushort KLI_oatr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(73)]
        byte KLI_flsd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(74)]
        byte KLI_fld1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(75)]
        byte KLI_rasx { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(76)]
        byte KLI_rasy { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(77)]
        byte KLI_raax { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(78)]
        byte KLI_raay { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(79)]
        byte KLI_raxp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(80)]
        byte KLI_rayp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(81)]
        uint KLI_zinr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(82)]
        ushort KLI_rale { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(83)]
        byte KLI_fldp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(84)]
        byte KLI_flvd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(85)]
        ushort KLI_gimo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(86)]
        double KLI_pzli { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(87)]
        uint KLI_fdtl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(88)]
        byte KLI_flpc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(89)]
        uint KLI_kfnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(90)]
        byte KLI_flsn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(91)]
        byte KLI_g1bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(92)]
        byte KLI_g1tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(93)]
        ushort KLI_g1nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(94)]
        byte KLI_g2bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(95)]
        byte KLI_g2tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(96)]
        ushort KLI_g2nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(97)]
        byte KLI_g3bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(98)]
        byte KLI_g3tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(99)]
        ushort KLI_g3nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(100)]
        byte KLI_g4bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(101)]
        byte KLI_g4tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(102)]
        ushort KLI_g4nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(103)]
        byte KLI_g5bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(104)]
        byte KLI_g5tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(105)]
        ushort KLI_g5nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(106)]
        byte KLI_g6bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(107)]
        byte KLI_g6tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(108)]
        ushort KLI_g6nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// These three groups carry DispIds 227 to 235, yet they sit between 108 and 109. Their
        /// slot follows their position in this declaration, not their number. Moving them to sort
        /// by DispId would shift every member after them.
        /// </summary>
        [DispId(227)]
        byte KLI_g7bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(228)]
        byte KLI_g7tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(229)]
        ushort KLI_g7nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(230)]
        byte KLI_g8bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(231)]
        byte KLI_g8tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(232)]
        ushort KLI_g8nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(233)]
        byte KLI_g9bi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(234)]
        byte KLI_g9tg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(235)]
        ushort KLI_g9nr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// From here the DispIds continue at 109, while the vtable position continues right after
        /// the g9 group.
        /// </summary>
        [DispId(109)]
        byte KLI_opma { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(110)]
        uint KLI_linr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(111)]
        double KLI_wert { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(112)]
        double KLI_ssfa { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(113)]
        ushort KLI_dvzi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(114)]
        byte KLI_flpe { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(115)]
        byte KLI_fwdl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(116)]
        byte KLI_flpk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The s09 to s15 groups use uint for the middle value, whereas the s1 to s8 groups use
        /// ushort for the matching value. Keep each declared width as it is, because the native
        /// getters return values of different sizes.
        /// </summary>
        [DispId(206)]
        byte KLI_s09b { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(207)]
        uint KLI_s09p { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(208)]
        uint KLI_s09n { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(209)]
        byte KLI_s10b { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(210)]
        uint KLI_s10p { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(211)]
        uint KLI_s10n { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(212)]
        byte KLI_s11b { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(213)]
        uint KLI_s11p { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(214)]
        uint KLI_s11n { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(215)]
        byte KLI_s12b { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(216)]
        uint KLI_s12p { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(217)]
        uint KLI_s12n { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(218)]
        byte KLI_s13b { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(219)]
        uint KLI_s13p { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(220)]
        uint KLI_s13n { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(221)]
        byte KLI_s14b { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(222)]
        uint KLI_s14p { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(223)]
        uint KLI_s14n { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(224)]
        byte KLI_s15b { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(225)]
        uint KLI_s15p { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(226)]
        uint KLI_s15n { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Values in this group (KRE) and the next (KGU) come from the same record as the KLI
        /// values. Their slots continue the same vtable after the s15 group.
        /// </summary>
        [DispId(117)]
        uint KRE_kpnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(118)]
        ushort KRE_ponr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(119)]
        uint KRE_auvn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(120)]
        uint KRE_aubs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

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
        ushort KRE_rekn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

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
        double KRE_kpra { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(130)]
        uint KRE_gbkn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(131)]
        byte KRE_fllo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(132)]
        double KRE_pzre { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(133)]
        byte KRE_stat { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(134)]
        ushort KRE_kpko { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(135)]
        ushort KRE_oatr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(136)]
        uint KRE_kpvl { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(137)]
        uint KGU_gknr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(138)]
        ushort KGU_ponr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(139)]
        uint KGU_grnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(140)]
        uint KGU_ggnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(141)]
        uint KGU_rrnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(142)]
        uint KGU_ktnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(143)]
        uint KGU_kpnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(144)]
        ushort KGU_apnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(145)]
        uint KGU_tgnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(146)]
        uint KGU_agtg { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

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
        ushort KGU_bbit { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(150)]
        string KGU_ktvr
        { [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        [DispId(151)]
        uint KGU_sonr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(152)]
        byte KGU_flre { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(153)]
        ushort KGU_anre { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(154)]
        uint KGU_mdn1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Indexed getter exposed to other .NET languages under the name KGU_lela instead of Item.
        /// It takes one 32-bit unsigned index and returns one byte. The valid index range is
        /// decided by the native side; an out-of-range index surfaces only as whatever HRESULT it
        /// returns, raised as a COMException.
        /// </summary>
        [IndexerName("KGU_lela")]
        [DispId(155)]
        byte this[[In] uint dwSizeIn] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(156)]
        uint KGU_mdnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(157)]
        uint KGU_kton { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(158)]
        uint KGU_agnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(159)]
        uint KGU_kdph { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(160)]
        uint KGU_siau { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(161)]
        uint KGU_mati { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(162)]
        uint KGU_masi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(163)]
        uint KGU_mak1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(164)]
        uint KGU_mak2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(165)]
        uint KGU_krti { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(166)]
        uint KGU_krkw { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(167)]
        uint KGU_krkz { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(168)]
        uint KGU_krkc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(169)]
        uint KGU_krtp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(170)]
        byte KGU_wanr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(171)]
        ushort KGU_fwr1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(172)]
        byte KGU_fwr2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(173)]
        byte KGU_fltm { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(174)]
        ushort KGU_flto { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(175)]
        uint KGU_flku { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(176)]
        byte KGU_flri { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(177)]
        byte KGU_flrs { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(178)]
        byte KGU_flrn { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(179)]
        byte KGU_flra { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(180)]
        byte KGU_flrc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(181)]
        byte KGU_flid { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(182)]
        byte KGU_flph { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(183)]
        byte KGU_flsr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(184)]
        byte KGU_flmk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(185)]
        byte KGU_flap { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(186)]
        byte KGU_flvt { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(187)]
        byte KGU_flfr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(188)]
        byte KGU_flpk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(189)]
        byte KGU_flpv { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(190)]
        byte KGU_prwt { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(191)]
        byte KGU_flsb { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(192)]
        byte KGU_fllo { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(193)]
        double KGU_pzgk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(194)]
        uint KGU_bvza { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(195)]
        uint KGU_blnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(196)]
        uint KGU_flsc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(197)]
        uint KGU_akgr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Sits between the getters with DispIds 197 and 199, so it takes the slot after KGU_akgr.
        /// The native side writes both out values. The third argument is passed in as an upper
        /// bound for the start value. Callers receive the results through the out parameters, not
        /// through a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValidityTimespan(out uint pFrom, out uint pUntil, [In] uint dwFromMax);

        [DispId(199)]
        byte KGU_flzb { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Compares this record with another object implementing this interface. The other object
        /// is marshaled as a COM interface pointer, so it must be a COM object or a managed object
        /// exposed through COM. The result comes back as a signed 32-bit integer through the out
        /// parameter. Its slot lies between DispIds 199 and 201, which keeps the surrounding
        /// getters in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOverlapResult([In, MarshalAs(UnmanagedType.Interface)] IValidity pValidity, out int pOverlap);

        [DispId(201)]
        uint KGU_mabc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(202)]
        uint KGU_krbc { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(203)]
        uint KGU_psnr { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(204)]
        byte KGU_fsec { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(205)]
        uint KGU_krsi { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The last three members carry DispIds 237 to 239 and occupy the final vtable slots. New
        /// members can only be appended after them; adding them anywhere else would shift existing
        /// slots.
        /// </summary>
        [DispId(237)]
        byte KGU_flnk { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(238)]
        ushort KLI_apid { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [DispId(239)]
        byte KLI_idbd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
