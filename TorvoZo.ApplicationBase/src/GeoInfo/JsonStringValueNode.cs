/*
 * Holds one string as a JSON value node and returns it unchanged through Value and ToString.
 */
namespace TorvoZo.ApplicationBase.GeoInfo;

public class JsonStringValueNode : JsonValueNode
{
	#region Private Fields

	private string _value;

	#endregion Private Fields

	#region Public Constructors

	public JsonStringValueNode(string value)
	{
		_value = value;
	}

	#endregion Public Constructors

	#region Public Properties

	public string Value => _value;

	#endregion Public Properties

	#region Public Methods

	/// <summary>
	/// Returns the stored text as is, with no quotes or escaping added, and returns null if null
	/// was passed in.
	/// </summary>
	public override string ToString() => _value;

	#endregion Public Methods
}
