namespace GUI.GDeclaration
{
    /// <summary>
    /// The texts shared by every screen (buttons...).
    /// </summary>
    public enum EGGUIDglobalMessages
    {
        cmdOK,
        cmdCancel,
    }
}
