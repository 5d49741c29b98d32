/*
 * Enumerates the photo formats an entry can carry.
 */
namespace TorvoZo.TicketingInterface
{
	public enum PhotoType
	{
		/// <summary>
		/// None is zero, the default value.
		/// </summary>
		None, Jpeg, Bitmap
	}
}
