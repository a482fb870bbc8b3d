// Stand-in of Android.Content.Res.AssetManager: the app's Assets folder beside its assembly.
using System;
using System.IO;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content.Res
{
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw=true)]
	public partial class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager ();

		public Stream Open (string fileName)
		{
			var file = Path.Combine (Device.AppFolder, "Assets", fileName);
			if (!System.IO.File.Exists (file))
				throw new Java.IO.FileNotFoundException (fileName);
			return System.IO.File.OpenRead (file);
		}
	}
}
