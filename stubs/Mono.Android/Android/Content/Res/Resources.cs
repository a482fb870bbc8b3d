// Stand-in of Android.Content.Res.Resources: the app's strings and drawables by id.
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw=true)]
	public partial class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new Resources ();

		public string GetString (int id)
		{
			return ResourceTable.String (id);
		}

		/// <summary>The picture of a drawable file (Resources/drawable*/name.*); throws when it has no file.</summary>
		public Drawable GetDrawable (int id)
		{
			var bitmap = BitmapFactory.DecodeFile (ResourceTable.FileOf ("Drawable", "drawable", id));
			if (bitmap == null)
				throw new NotFoundException ("Drawable ID #0x" + id.ToString ("x") + " is not a picture");
			return new BitmapDrawable (bitmap);
		}

		public class NotFoundException : AndroidRuntimeException
		{
			public NotFoundException (string message) : base (message)
			{
			}
		}
	}
}
