using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Common.Identifications
{
    /// <summary>
    /// Immutable pair of name and description; both are set only through the constructor.
    /// </summary>
    public class IdentificationType
    {
        private string _name;
        private string _description;

        /// <summary>
        /// internal Identification Typ
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Kurzbeschreibung
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// No check is done here; null name or description is stored as given.
        /// </summary>
        public IdentificationType(string name, string description)
        {
            _name = name;
            _description = description;
        }
    }

    /// <summary>
    /// Container für eine Liste der verfügbaren Identifikationstypen
    /// </summary>
    [System.Serializable]
    public class IdentificationTypeCollection : Collection<IdentificationType>
    {
    }

}
