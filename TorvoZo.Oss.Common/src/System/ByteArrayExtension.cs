namespace System
{
    /// <summary>
    /// Represents extension methods for byte arrays.
    /// </summary>
    public static class ByteArrayExtension
    {
        /// <summary>
        /// Determines whether the given byte arrays have the same element in
        /// the same order.
        /// </summary>
        /// <param name="data1">The first byte array to test.</param>
        /// <param name="data2">The second byte array to test.</param>
        /// <returns>
        /// An System.Boolean value indicating whether <paramref name= "data1"/> and <paramref name= "data2"/> are identical.
        /// </returns>
        public static bool IsEqualTo(this byte[] data1, byte[] data2)
        {
            // Differing lengths return false before any byte is read, so the loop can index both
            // arrays with the same bound.
            if (data1.Length != data2.Length)
                return false;

            for (var index = 0; index < data1.Length; index++)
            {
                if (data1[index] != data2[index])
                    return false;
            }
            // Reached only when every byte matched, which includes two empty arrays.
            return true;
        }
    }
}
