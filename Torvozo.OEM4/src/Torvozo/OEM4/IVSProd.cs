/*
 * Declares a public set of read-write properties with no behaviour of its own: mostly int, several
 * strings, two uint and one bool. Any implementing class must supply a getter and a setter for
 * each. An internal delegate type returning int is declared beside the interface.
 */
namespace Torvozo.OEM4
{
    #region Interface
    [System.Reflection.Obfuscation(Exclude = true)]
    public interface IVSProd
    {
        int repu { get; set; }
        int anpu { get; set; }
        int rest { get; set; }
        int ktnr { get; set; }
        int likn { get; set; }
        int wety { get; set; }
        int ztty { get; set; }
        int ztwe { get; set; }
        int kpnr { get; set; }
        int rekn { get; set; }
        int fixb { get; set; }
        int varb { get; set; }
        int kanr { get; set; }
        int lfnr { get; set; }
        int depot { get; set; }
        string ktbz { get; set; }
        string lile { get; set; }
        string kpbz { get; set; }
        string rele { get; set; }
        string image { get; set; }
        int zone { get; set; }
        int wety2 { get; set; }
        int ztty2 { get; set; }
        int usec { get; set; }
        int vipb { get; set; }
        int staffel { get; set; }
        int prody { get; set; }
        int prodm { get; set; }
        int prodd { get; set; }
        int prodh { get; set; }
        int prodn { get; set; }
        int dvy { get; set; }
        int dvm { get; set; }
        int dvd { get; set; }
        int dvh { get; set; }
        int dvn { get; set; }
        int stid { get; set; }
        /// <summary>
        /// beginn and ablauf are the only unsigned properties, so assigning an int to them needs an
        /// explicit cast.
        /// </summary>
        uint beginn { get; set; }
        uint ablauf { get; set; }
        string barcode { get; set; }
        int bclfnr { get; set; }
        int gsnr { get; set; }
        int chid { get; set; }
        string permission { get; set; }
        bool contains_barcode
        {
            get;
            set;
        }
    }

    #endregion

    /// <summary>
    /// Being internal, this delegate cannot be named outside its assembly. It takes three strings
    /// followed by three ints.
    /// </summary>
    internal delegate int TPB_CreatePersonality( string sServer, string sODBC, string sVSPers, int nPoolNr, int nLanguage,  int nType );
}
