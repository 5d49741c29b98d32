using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketHandlingSettings class.
	/// </summary>
	[Serializable]
    public class TicketHandlingSettings
    {
		/// <summary>
		/// ProcessingBreak.
		/// </summary>
		private int? _processingBreak;

		/// <summary>
		/// ProcessingBreak.
		/// </summary>
		public int? ProcessingBreak
		{
			get { return _processingBreak; }
			set { _processingBreak = value; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="processingBreak">new processing break</param>
		public TicketHandlingSettings( int? processingBreak ) 
		{
			// A null break is kept as null, which is different from zero.
			_processingBreak = processingBreak;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		public TicketHandlingSettings ()
		{
		}
	}
}
