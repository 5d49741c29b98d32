namespace TestHandshake
{
    /// <summary>
    /// The coding and UTID of the keycard an inquiry is about.
    /// </summary>
    internal class CodingAndUTID
    {
        public GGlobal.EACHS2Coding Coding { get; private set; }
        public string UTID { get; private set; }

        public CodingAndUTID(GGlobal.EACHS2Coding coding, string utid)
        {
            Coding = coding;
            UTID = utid;
        }
    }
}
