using System.Text.RegularExpressions;

namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// A pattern with the wildcards '?' (one character) and '*' (any characters) that must match a
    /// whole text.
    /// </summary>
    public class Wildcard : Regex
    {
        public Wildcard(string pattern)
            : base("^" + Regex.Escape(pattern).Replace("\\?", ".").Replace("\\*", ".*") + "$", RegexOptions.Singleline)
        {
        }
    }
}
