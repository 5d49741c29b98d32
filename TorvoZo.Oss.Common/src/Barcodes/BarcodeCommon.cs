using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Barcodes
{
	/// <summary>
	/// Base class for all barcode types
	/// </summary>
	internal abstract class BarcodeCommon
	{
		/// <summary>
		/// The raw string data submitted to the parser class
		/// </summary>
		protected string Raw_Data = "";

		/// <summary>
		/// The raw data
		/// </summary>
		public string RawData { get { return Raw_Data; } }

		/// <summary>
		/// List of errors
		/// </summary>
		protected List<string> _Errors = new List<string>();
		
		/// <summary>
		/// Returns a list of errors generated while validating the barcode
		/// </summary>
		public List<string> Errors { get { return _Errors; } }

		/// <summary>
		/// Adds an error string to the error list and throws an exception
		/// </summary>
		public void Error(string ErrorMessage)
		{
			// The message is recorded before the exception is thrown, so it stays in Errors even
			// when the exception is caught.
			_Errors.Add(ErrorMessage);
			throw new Exception(ErrorMessage);
		}

		internal static bool CheckNumericOnly(string Data)
		{
			long temp = 0;

			if (Data != null)
			{
				// When the whole string fits in a long, it is accepted immediately; otherwise it
				// is checked in blocks.
				if (Int64.TryParse(Data, out temp))
					return true;
			}
			else
				return false;

			// We got here, so something in the string wasn't numeric.
			// We will test a block at a time in case an overflow occurred
			int block_size = 18; 
			string s = Data;
			// Block count rounds up. Example: 40 characters gives 2 full blocks of 18 plus one of
			// 4, so 3 blocks.
			string[] blocks = new string[(Data.Length / block_size) + 
				((Data.Length % block_size == 0) ? 0 : 1)];

            Int32 i = 0;
            while (i < blocks.Length)
            {
                if (s.Length >= block_size)
                {
                    // Eighteen digits always fit in a long, so a block fails only if it contains a
                    // character that is not a digit.
                    blocks[i++] = s.Substring(0, block_size);
                    s = s.Substring(block_size);
                }
                else
                    blocks[i++] = s.Substring(0);
            }
			foreach (string chunck in blocks)
			{
				if (!Int64.TryParse(chunck, out temp))
					return false;
			}

			return true;
		}

	}
}
