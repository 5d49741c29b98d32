namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// File helpers of the ticketing interfaces.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Creates an empty file that every user may write (the catalog file is shared by all users of the
        /// cash desk), through the application libraries' helper.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        public static void CreateFileWithFullControlForEverybody(string fileName)
        {
            TorvoZo.ApplicationBase.ApplicationBaseHelper.CreateFileWithFullControlForEverybody(fileName);
        }
    }
}
