using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Stores all data belonging to a magnetic track
	/// </summary>
	public class Co460MagneticTrack : PhysicalCardData
	{
		#region variables
		
		private Co460.RecordingType	_recordingType = Co460.RecordingType.Unknown;
		private byte				_trackNumber = 1;
		private byte				_bitDensity = 0;
		private byte				_readError = 0;
		private byte[]				_trackData = new byte[0];

		#endregion

		#region properties

		/// <summary>
		/// recording type of the track
		/// </summary>
		/// <value> default is <code>Co460.RecordingType.Unknown</code> </value>
		public Co460.RecordingType RecordingType
		{
			get { return _recordingType; }
			set { _recordingType = value; }
		}

		/// <summary>
		/// number of the track
		/// </summary>
		/// <value> value range is 1 to 3, default is 1 </value>
		public byte TrackNumber
		{
			get { return _trackNumber; }
			set 
			{
				// Rejects values outside 1 to 3 instead of clamping them, unlike Thickness on the
				// barcode block.
				if ( (value < 1) || (value > 3) )
					throw new ArgumentOutOfRangeException("value", "TrackNumber valid value range is 1 to 3.");
				_trackNumber = value; 
			}
		}

		/// <summary>
		/// bit-density
		/// </summary>
		/// <value> default is 0 </value>
		public byte BitDensity
		{
			get { return _bitDensity; }
			set { _bitDensity = value; }
		}

		/// <summary>
		/// error code
		/// </summary>
		/// <value> default is 0 </value>
		public byte ReadError
		{
			get { return _readError; }
			set { _readError = value; }
		}

		/// <summary>
		/// the read track-data
		/// </summary>
		/// <exception cref="ArgumentNullException"> the value parameter can not be null </exception>
		public byte[] TrackData
		{
			get { return _trackData; }
			// Null is rejected so the getter never returns null; an empty array is allowed and
			// stands for no data.
			set 
			{ 
				// not really a readonly-property but we do not deliver empty members in case
				// of setting to null
				if (value == null)
					throw new ArgumentNullException("TrackData");

				_trackData = value;
			}
		}

		#endregion

		#region overrides

		public override string ToString()
		{
			// Bytes above 0x7F do not survive ASCII decoding and come out as '?', so this text is
			// for display only.
			return Encoding.ASCII.GetString(_trackData);
		}

		public override string ToExtendedString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Co460MagneticTrack {");
			sb.Append(" TrackNr=");
			sb.Append(_trackNumber.ToString());
			sb.Append(" RecordingType=");
			sb.Append(_recordingType.ToString());
			sb.Append(" BitDensity=");
			sb.Append(_bitDensity.ToString());
			sb.Append(" ReadError=");
			sb.Append(_readError.ToString());
			sb.Append(" TrackData=(");
      sb.Append(Encoding.ASCII.GetString(_trackData));
			sb.Append(") }");

			return sb.ToString();
		}

		#endregion
	}
}
