// Stand-in of Android.Graphics' drawing types the app uses to round a picture's corners: Canvas, Paint, Rect,
// RectF, PorterDuff, Xfermode. Bitmaps here have no pixels, so drawing only changes the target from its source.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Canvas", DoNotGenerateAcw=true)]
	public class Canvas : Java.Lang.Object
	{
		readonly Bitmap bitmap;

		public Canvas (Bitmap bitmap)
		{
			this.bitmap = bitmap;
		}

		void Drawn ()
		{
			bitmap.Source = null;
		}

		public void DrawARGB (int a, int r, int g, int b)
		{
			Drawn ();
		}

		public void DrawRoundRect (RectF rect, float rx, float ry, Paint paint)
		{
			Drawn ();
		}

		/// <summary>
		/// Android draws the src region of the bitmap into dst through the paint. This stub ignores
		/// src, dst and paint; it only drops the target's encoded bytes and takes the drawn
		/// bitmap's name.
		/// </summary>
		public void DrawBitmap (Bitmap bitmap, Rect src, Rect dst, Paint paint)
		{
			Drawn ();
			this.bitmap.Name = bitmap.Name;
		}
	}

	[Register ("android/graphics/Paint", DoNotGenerateAcw=true)]
	public class Paint : Java.Lang.Object
	{
		public bool AntiAlias { get; set; }
		public Color Color { get; set; }
		public Xfermode Xfermode { get; private set; }

		public Xfermode SetXfermode (Xfermode xfermode)
		{
			Xfermode = xfermode;
			return xfermode;
		}
	}

	[Register ("android/graphics/Xfermode", DoNotGenerateAcw=true)]
	public class Xfermode : Java.Lang.Object
	{
	}

	[Register ("android/graphics/PorterDuffXfermode", DoNotGenerateAcw=true)]
	public class PorterDuffXfermode : Xfermode
	{
		public PorterDuffXfermode (PorterDuff.Mode mode)
		{
			Mode = mode;
		}

		internal PorterDuff.Mode Mode { get; private set; }
	}

	public class PorterDuff : Java.Lang.Object
	{
		public enum Mode
		{
			SrcIn = 5,
		}
	}

	[Register ("android/graphics/Rect", DoNotGenerateAcw=true)]
	public sealed class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;

		public Rect (int left, int top, int right, int bottom)
		{
			Left = left; Top = top; Right = right; Bottom = bottom;
		}
	}

	[Register ("android/graphics/RectF", DoNotGenerateAcw=true)]
	public class RectF : Java.Lang.Object
	{
		public float Left, Top, Right, Bottom;

		public RectF (Rect r)
		{
			Left = r.Left; Top = r.Top; Right = r.Right; Bottom = r.Bottom;
		}
	}
}
