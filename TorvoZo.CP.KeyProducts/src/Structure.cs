namespace TorvoZo.CP.KeyProducts
{
	/// <summary>
	/// Defines every structure of data carriers.
	/// </summary>
	public enum Structure
	{
		/// <summary>
		/// Undefined structure.
		/// </summary>
		Undefined = -1,

		/// <summary>
		/// laminated "cards".
		/// </summary>
		IsoID1Laminated = 0,

		/// <summary>
		/// cards made out of (PVC) plastics.
		/// </summary>
		IsoID1Plastics = 1,

		/// <summary>
		/// cards made out of paper.
		/// </summary>
		IsoID1Paper = 2,

		/// <summary>
		/// Value 6 is skipped. The numbers are compared with the StructureID stored in the XML, so
		/// they must stay fixed.
		/// </summary>
		Keyring = 3,
		
		Keywrist = 4,
		
		Keywatch = 5,
        
        /// <summary>
		/// Laminated ISO ID3 structure.
		/// </summary>
		IsoID3Laminated = 7,

        /// <summary>
		/// Extra large laminated card, 100 mm x 54 mm, also known as credit card beyond ISO format.
		/// </summary>
		XL54x100Laminated = 8,

		/// <summary>
		/// KW disposable
		/// </summary>
		KeywristDisposable = 9,
    }
}
