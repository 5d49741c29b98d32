// Written from its callers (the first commit names it but does not hold it): turns images into
// black and white for the thermal ticket printers (Floyd-Steinberg error diffusion).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Dithering of bitmaps for printers with fewer grey levels than the image.
	/// </summary>
	public static class BitmapDither
	{
		/// <summary>
		/// Dithers the bitmap in place to pure black and white.
		/// </summary>
		public static void ConvertBitmap(Bitmap bitmap)
		{
			FloydSteinbergDither(bitmap, 1);
		}

		/// <summary>
		/// Dithers the bitmap in place to grey levels of the given bit depth (1 gives black and
		/// white), spreading each pixel's rounding error onto its neighbours.
		/// </summary>
		public static void FloydSteinbergDither(Bitmap bitmap, int bitsPerPixel)
		{
			if (bitmap == null)
				throw new ArgumentNullException("bitmap");
			if (bitsPerPixel < 1 || bitsPerPixel > 8)
				throw new ArgumentOutOfRangeException("bitsPerPixel");

			int width = bitmap.Width;
			int height = bitmap.Height;
			int[] argb = ReadPixels(bitmap);

			float[] grey = new float[width * height];
			for (int i = 0; i < grey.Length; i++)
			{
				int c = argb[i];
				grey[i] = 0.299f * ((c >> 16) & 0xFF) + 0.587f * ((c >> 8) & 0xFF) + 0.114f * (c & 0xFF);
			}

			float step = 255f / ((1 << bitsPerPixel) - 1);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int i = y * width + x;
					float old = grey[i];
					float value = (float)Math.Round(Math.Min(255f, Math.Max(0f, old)) / step) * step;
					float error = old - value;
					grey[i] = value;

					if (x + 1 < width)
						grey[i + 1] += error * 7 / 16;
					if (y + 1 < height)
					{
						if (x > 0)
							grey[i + width - 1] += error * 3 / 16;
						grey[i + width] += error * 5 / 16;
						if (x + 1 < width)
							grey[i + width + 1] += error * 1 / 16;
					}
				}
			}

			for (int i = 0; i < argb.Length; i++)
			{
				int g = (int)grey[i];
				argb[i] = (argb[i] & unchecked((int)0xFF000000)) | (g << 16) | (g << 8) | g;
			}
			WritePixels(bitmap, argb);
		}

		/// <summary>
		/// Returns a new 1 bit per pixel copy of the bitmap: pixels darker than middle grey are
		/// black.
		/// </summary>
		public static Bitmap ConvertTo1bpp(Bitmap bitmap)
		{
			if (bitmap == null)
				throw new ArgumentNullException("bitmap");

			int width = bitmap.Width;
			int height = bitmap.Height;
			int[] argb = ReadPixels(bitmap);

			Bitmap result = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
			result.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
			BitmapData data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
			try
			{
				// Palette entry 0 is black and 1 is white.
				byte[] row = new byte[data.Stride];
				for (int y = 0; y < height; y++)
				{
					Array.Clear(row, 0, row.Length);
					for (int x = 0; x < width; x++)
					{
						int c = argb[y * width + x];
						int grey = (299 * ((c >> 16) & 0xFF) + 587 * ((c >> 8) & 0xFF) + 114 * (c & 0xFF)) / 1000;
						if (grey >= 128)
							row[x >> 3] |= (byte)(0x80 >> (x & 7));
					}
					Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row.Length);
				}
			}
			finally
			{
				result.UnlockBits(data);
			}
			return result;
		}

		private static int[] ReadPixels(Bitmap bitmap)
		{
			int width = bitmap.Width;
			int height = bitmap.Height;
			int[] argb = new int[width * height];
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < height; y++)
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), argb, y * width, width);
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
			return argb;
		}

		private static void WritePixels(Bitmap bitmap, int[] argb)
		{
			int width = bitmap.Width;
			int height = bitmap.Height;
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < height; y++)
					Marshal.Copy(argb, y * width, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width);
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
		}
	}
}
