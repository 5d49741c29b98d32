namespace TestHandshake.My
{
    /// <summary>
    /// The program's settings as Visual Basic's My.Settings gives them.
    /// </summary>
    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get { return MySettings.Default; }
        }
    }
}
