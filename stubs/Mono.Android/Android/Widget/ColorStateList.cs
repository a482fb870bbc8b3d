// Stand-in of Android.Content.Res.ColorStateList: the colours of a text by state; here one colour.
using Android.Graphics;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw=true)]
	public class ColorStateList : Java.Lang.Object
	{
		ColorStateList (Color color)
		{
			DefaultColor = color.ToArgb ();
		}

		public int DefaultColor { get; private set; }

		public static ColorStateList ValueOf (Color color)
		{
			return new ColorStateList (color);
		}
	}
}
