using System.Collections.Generic;

namespace System
{
	/// <summary>
	/// Extension Class for splitting array to list of arrays
	/// </summary>
    public static class ByteArrayExtension
    {
		/// <summary>
		/// Split the array to arrays of the blockSize
		/// </summary>
		/// <param name="data">byte array to be split by the blockSize</param>
		/// <param name="blockSize">size of the resulting arrays</param>
		/// <returns>List of the resulting arrays</returns>
        public static List<byte[]> Split(this byte[] data, int blockSize)
        {
            // Null data is rejected up front; an empty array passes through and yields an empty
            // list because the segment count is zero.
            if (data == null) {
                throw new ArgumentNullException("data");
            }
            // Only zero is rejected; a negative blockSize still reaches the division and produces
            // a negative or zero count, so callers must pass a positive size.
            if (blockSize == 0) {
                throw new ArgumentException("blockSize");
            }

            List<byte[]> lstResult = new List<byte[]>();
            // Calulate number of resulting segments
            int segments = data.Length / blockSize;
            // Round up so a partial tail still gets its own block, e.g. 10 bytes at blockSize 4
            // gives 2 full blocks plus 1 of 2 bytes, 3 in all.
            if (((data.Length % blockSize) > 0)) {
                segments++;
            }

            for (int intIdx = 0; (intIdx < segments); intIdx++) {
                // Only the last block can be shorter; with 10 bytes and size 4 the third pass
                // copies Min(10 - 8, 4) = 2 bytes.
                int intBytesToCopy = Math.Min(data.Length - (intIdx * blockSize), blockSize);
                byte[] tabTemp = new byte[intBytesToCopy];
                Array.Copy(data, (intIdx * blockSize), tabTemp, 0, intBytesToCopy);
                lstResult.Add(tabTemp);
            }

            return lstResult;
        }
    }
}
