using System;
using TorvoZo.TicketingInterface;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// Content of PhotoDefinition
	/// </summary>
	[Serializable]
	public class PhotoDefinition
	{
		/// <summary>
		/// The PhotoDefinition's PhotoType.
		/// </summary>
		private PhotoType _photoType;

		/// <summary>
		/// The PhotoDefinition's Height.
		/// </summary>
		private Int64 _height;

		/// <summary>
		/// The PhotoDefinition's Width.
		/// </summary>
		private Int64 _width;

		/// <summary>
		/// The PhotoDefinition's DataLength.
		/// </summary>
		private Int64 _dataLength;

		/// <summary>
		/// The PhotoDefinition's PhotoData.
		/// </summary>
		private byte[] _photoData;

		/// <summary>
		/// The PhotoDefinition's PhotoType.
		/// </summary>
		public PhotoType PhotoType
		{
			get{ return _photoType; }
		}

		/// <summary>
		/// The PhotoDefinition's Height.
		/// </summary>
		public Int64 Height
		{
			get{ return _height; }
		}

		/// <summary>
		/// The PhotoDefinition's Width.
		/// </summary>
		public Int64 Width
		{
			get{ return _width; }
		}

		/// <summary>
		/// The PhotoDefinition's DataLength.
		/// </summary>
		public Int64 DataLength
		{
			get{ return _dataLength; }
		}

		/// <summary>
		/// The PhotoDefinition's PhotoData.
		/// </summary>
		public byte[] PhotoData
		{
			get{ return _photoData; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="photoType">photo type</param>
		/// <param name="photoHeight">photo height</param>
		/// <param name="photoWidth">photo width</param>
		/// <param name="dataLength">length of the photo data</param>
		/// <param name="photoData">photo data</param>
		public PhotoDefinition(
			PhotoType photoType,
			Int64 photoHeight,
			Int64 photoWidth,
			Int64 dataLength,
			byte[] photoData 
			)
		{
			// None of the values is validated, so the stated data length is not checked against
			// the array length or against height and width.
			_photoType = photoType;
			_height = photoHeight;
			_width = photoWidth;
			_dataLength = dataLength;
			// The array is stored without copying, so later changes by the caller show through
			// PhotoData.
			_photoData = photoData;
		}
	}
}
