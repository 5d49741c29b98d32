namespace GData.GDeclaration
{
    /// <summary>
    /// The language of a label: today is the language of the user interface.
    /// </summary>
    public enum EListLanguage
    {
        today,
        French,
        English,
        German,
        Italian,
    }
}
