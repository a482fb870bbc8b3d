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

		/// <summary>The app's drawable of that number: a picture named after its Resource.Drawable entry.</summary>
		internal static Drawable FromResource (Context context, int resid)
		{
			string name = Android.Views.ResourceNames.NameOf ("Drawable", resid);
			if (name == null)
				throw new ArgumentException ("Resource ID #0x" + resid.ToString ("x"));
			return new BitmapDrawable (new Bitmap (1, 1, null, name));
		}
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
