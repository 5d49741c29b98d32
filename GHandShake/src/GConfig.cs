using GBasic;

namespace GHandShake
{
    /// <summary>
    /// Where HS2 requests go: the server's name and port, the issuer and receiver ids and the
    /// transmission type.
    /// </summary>
    public class GConfig
    {
        public GBString HS2ServerName = new GBString("127.0.0.1");
        public int HS2ServerPort = 5200;
        public int HS2IssuerID = 1;
        public int HS2ReceiverID = 1;
        public GGlobal.EACHS2TransmitType HS2TransmitType = GGlobal.EACHS2TransmitType.eachs2tttCommTcpIp;
    }
}
