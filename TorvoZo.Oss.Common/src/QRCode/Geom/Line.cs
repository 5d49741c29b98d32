// Written from its callers (the first commit names it in QRCode.Util.DebugCanvas but does not hold
// it): a line between two points of the QR code geometry.
namespace TorvoZo.Oss.Common.QRCode.Geom
{
	public class Line
	{
		public Line(Point p1, Point p2)
		{
			P1 = p1;
			P2 = p2;
		}

		public Point P1 { get; set; }

		public Point P2 { get; set; }
	}
}
