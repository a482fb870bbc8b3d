// Stand-in of Android.Graphics.BitmapFactory: reads the size of a PNG, JPEG or GIF from its header; other bytes
// give null, as on Android.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw=true)]
	public partial class BitmapFactory : Java.Lang.Object
	{
		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds;
			public int InSampleSize;
			public int OutWidth;
			public int OutHeight;
		}

		public static Bitmap DecodeByteArray (byte[] data, int offset, int length)
		{
			var bytes = new byte [length];
			Array.Copy (data, offset, bytes, 0, length);
			return Decode (bytes, null, null);
		}

		public static Bitmap DecodeStream (Stream stream)
		{
			return DecodeStream (stream, null, null);
		}

		public static Bitmap DecodeStream (Stream stream, Rect outPadding, Options opts)
		{
			var ms = new MemoryStream ();
			stream.CopyTo (ms);
			return Decode (ms.ToArray (), opts, null);
		}

		public static Bitmap DecodeFile (string pathName)
		{
			return File.Exists (pathName) ? Decode (File.ReadAllBytes (pathName), null, Path.GetFileNameWithoutExtension (pathName)) : null;
		}

		/// <summary>The app's picture of that id; null for a drawable that is not a picture (XML).</summary>
		public static Bitmap DecodeResource (Android.Content.Res.Resources res, int id)
		{
			var picture = res.GetDrawable (id) as Android.Graphics.Drawables.BitmapDrawable;
			return picture == null ? null : picture.Bitmap;
		}

		internal static Bitmap Decode (byte[] bytes, Options opts, string name)
		{
			int width, height;
			if (!ReadSize (bytes, out width, out height)) {
				if (opts != null)
					opts.OutWidth = opts.OutHeight = -1;
				return null;
			}
			// An InSampleSize of 3 divides by 3 here, so a 100-pixel width gives 33. Android
			// rounds the sample down to a power of two, so it would give 50.
			int sample = opts == null ? 1 : Math.Max (1, opts.InSampleSize);
			width = Math.Max (1, width / sample);
			height = Math.Max (1, height / sample);
			if (opts != null) {
				opts.OutWidth = width;
				opts.OutHeight = height;
				if (opts.InJustDecodeBounds)
					return null;
			}
			return new Bitmap (width, height, sample == 1 ? bytes : null, name);
		}

		internal static bool IsJpeg (byte[] b)
		{
			return b.Length > 3 && b [0] == 0xFF && b [1] == 0xD8;
		}

		static bool ReadSize (byte[] b, out int width, out int height)
		{
			width = height = 0;
			// Only PNG, GIF and JPEG headers give a size in this stub. WebP or BMP bytes, which
			// Android decodes, give null here.
			if (b.Length >= 24 && b [0] == 0x89 && b [1] == 'P' && b [2] == 'N' && b [3] == 'G') {
				width = b [16] << 24 | b [17] << 16 | b [18] << 8 | b [19];
				height = b [20] << 24 | b [21] << 16 | b [22] << 8 | b [23];
			} else if (b.Length >= 10 && b [0] == 'G' && b [1] == 'I' && b [2] == 'F') {
				width = b [6] | b [7] << 8;
				height = b [8] | b [9] << 8;
			} else if (IsJpeg (b)) {
				int i = 2;
				while (i + 9 < b.Length && b [i] == 0xFF) {
					int marker = b [i + 1];
					if (marker == 0xFF) {
						i++;
						continue;
					}
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
						height = b [i + 5] << 8 | b [i + 6];
						width = b [i + 7] << 8 | b [i + 8];
						break;
					}
					i += 2 + (b [i + 2] << 8 | b [i + 3]);
				}
			}
			return width > 0 && height > 0;
		}
	}
}
