using System;

namespace TorvoZo.Oss.Common.Apm
{
	/// <summary>
	/// Represents a color definition for visualization.
	/// </summary>
	[Serializable]
	public class VmColor
	{
		private string _colorName;
		private byte _red;
		private byte _green;
		private byte _blue;
		private byte _alpha;

		/// <summary>
		/// Gets the color name only.
		/// </summary>
		public string ColorName
		{
			get { return _colorName; }
		}

		/// <summary>
		/// Gets the red amount.
		/// </summary>
		public byte Red
		{
			get { return _red; }
		}

		/// <summary>
		/// Gets the green amount.
		/// </summary>
		public byte Green
		{
			get { return _green; }
		}

		/// <summary>
		/// Gets the blue amount.
		/// </summary>
		public byte Blue
		{
			get { return _blue; }
		}

		/// <summary>
		/// Gets the alpha amount.
		/// </summary>
		public byte Alpha
		{
			get { return _alpha; }
		}

		/// <summary>
		/// Builds a new instance of this class.
		/// </summary>
		public VmColor(string colorName, byte red, byte green, byte blue, byte alpha)
		{
			// A null or empty name is rejected with the same exception type, and the name is
			// checked before any channel is stored.
			if (string.IsNullOrEmpty(colorName))
				throw new ArgumentNullException("colorName");

			// The limit is on the character count, so a 16-character name is accepted and 17
			// throws.
			if (colorName.Length > 16)
				throw new ArgumentOutOfRangeException("colorName", "Length must not exceed 16 characters.");

			_colorName = colorName;
			_red = red;
			_green = green;
			_blue = blue;
			_alpha = alpha;
		}

	}
}
