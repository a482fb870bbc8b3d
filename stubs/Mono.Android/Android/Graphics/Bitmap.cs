// Stand-in of Android.Graphics.Bitmap: an image of a size, without pixels. It keeps the encoded bytes it was
// decoded from while unchanged; Compress writes those back when the format matches, else a blank JPEG of its size.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw=true)]
	public sealed partial class Bitmap : Java.Lang.Object
	{
		internal Bitmap (int width, int height, byte[] source, string name)
		{
			Width = width;
			Height = height;
			Source = source;
			Name = name;
		}

		public int Width { get; private set; }
		public int Height { get; private set; }

		/// <summary>The encoded image this bitmap was decoded from unscaled; null once drawn on or made blank.</summary>
		internal byte[] Source { get; set; }

		/// <summary>Where the image came from (a drawable's name), for the screen dump; may be null.</summary>
		internal string Name { get; set; }

		public static Bitmap CreateBitmap (int width, int height, Config config)
		{
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			return new Bitmap (width, height, null, null);
		}

		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			byte[] bytes = Source != null && BitmapFactory.IsJpeg (Source) ? Source : JpegOf (Width, Height, quality);
			stream.Write (bytes, 0, bytes.Length);
			return true;
		}

		public override string ToString ()
		{
			return (Name != null ? Name + " " : "") + Width + "x" + Height;
		}

		static readonly byte[] luminance = {
			16, 11, 12, 14, 12, 10, 16, 14, 13, 14, 18, 17, 16, 19, 24, 40, 26, 24, 22, 22, 24, 49, 35, 37, 29, 40, 58, 51, 61, 60, 57, 51,
			56, 55, 64, 72, 92, 78, 64, 68, 87, 69, 55, 56, 80, 109, 81, 87, 95, 98, 103, 104, 103, 62, 77, 113, 121, 112, 100, 120, 92, 101, 103, 99 };

		/// <summary>A baseline greyscale JPEG of a blank (mid-grey) picture: every 8x8 block has only a zero DC
		/// difference and end-of-block, each coded by a one-bit Huffman code. The quality scales the table as libjpeg does.</summary>
		static byte[] JpegOf (int width, int height, int quality)
		{
			quality = Math.Max (1, Math.Min (100, quality));
			int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
			var ms = new MemoryStream ();
			ms.Write (new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, (byte) 'J', (byte) 'F', (byte) 'I', (byte) 'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 }, 0, 20);
			ms.Write (new byte[] { 0xFF, 0xDB, 0, 67, 0 }, 0, 5);
			foreach (byte q in luminance)
				ms.WriteByte ((byte) Math.Max (1, Math.Min (255, (q * scale + 50) / 100)));
			ms.Write (new byte[] { 0xFF, 0xC0, 0, 11, 8, (byte) (height >> 8), (byte) height, (byte) (width >> 8), (byte) width, 1, 1, 0x11, 0 }, 0, 13);
			var dht = new byte [40];
			dht [0] = 0xFF; dht [1] = 0xC4; dht [3] = 38; dht [5] = 1; dht [22] = 0x10; dht [23] = 1;
			ms.Write (dht, 0, 40);
			ms.Write (new byte[] { 0xFF, 0xDA, 0, 8, 1, 1, 0, 0, 63, 0 }, 0, 10);
			long bits = 2L * ((width + 7) / 8) * ((height + 7) / 8);
			ms.Write (new byte [bits / 8], 0, (int) (bits / 8));
			if (bits % 8 != 0)
				ms.WriteByte ((byte) (0xFF >> (int) (bits % 8)));
			ms.Write (new byte[] { 0xFF, 0xD9 }, 0, 2);
			return ms.ToArray ();
		}

		public sealed class Config : Java.Lang.Object
		{
			Config ()
			{
			}

			public static readonly Config Argb8888 = new Config ();
		}

		public sealed class CompressFormat : Java.Lang.Object
		{
			CompressFormat ()
			{
			}

			public static readonly CompressFormat Jpeg = new CompressFormat ();
		}
	}
}
