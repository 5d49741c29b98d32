// Written from its callers (the first commit names it in QRCode.Util.DebugCanvas but does not hold
// it): a point of the QR code geometry.
namespace TorvoZo.Oss.Common.QRCode.Geom
{
	public class Point
	{
		public Point(int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; set; }

		public int Y { get; set; }
	}
}
