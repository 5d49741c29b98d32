/*
 * Three levels of photo requirement; No is zero and so the default.
 */
namespace TorvoZo.Oss.Inventory
{
	public enum PhotoRequiredType
    {
		No,
		Optional,
		Mandatory
	}
}
