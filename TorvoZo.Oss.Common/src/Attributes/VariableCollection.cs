namespace TorvoZo.Oss.Common.Attributes
{
	/// <summary>
	/// Represents an xml serializable collection of VariableDefinitions.
	/// </summary>
	public class VariableCollection : XmlSerializableCollection<VariableDefinition>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public VariableCollection()
		{ }
	}
}
