namespace Torvozo.OEM4
{
    public partial class SDOpenDevice
    {
        public int ExitTicket(int nHandle, int nMode) { throw null; }
        public int EraseTicket(int nHandle, bool lEject, int nClearFrom, int nClearTo) { throw null; }
        public int SetPreheating(int nHandle, bool Preheating) { throw null; }
    }
}
