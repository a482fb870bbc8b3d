// Stand-in of Android.Graphics.Drawables: Drawable, BitmapDrawable (a picture), ColorDrawable (a plain colour).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
	[Register ("android/graphics/drawable/Drawable", DoNotGenerateAcw=true)]
	public abstract class Drawable : Java.Lang.Object
	{
		/// <summary>How the screen dump shows it.</summary>
		internal abstract string Describe ();

	}

	[Register ("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw=true)]
	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public Bitmap Bitmap { get; private set; }

		internal override string Describe ()
		{
			return Bitmap == null ? "none" : Bitmap.ToString ();
		}
	}

	[Register ("android/graphics/drawable/ColorDrawable", DoNotGenerateAcw=true)]
	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color)
		{
			Color = color;
		}

		public Color Color { get; private set; }

		internal override string Describe ()
		{
			return Color.ToString ();
		}
	}
}
