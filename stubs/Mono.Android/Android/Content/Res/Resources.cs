// Stand-in of Android.Content.Res.Resources: the app's strings and drawables by id.
using System;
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

		public class NotFoundException : AndroidRuntimeException
		{
			public NotFoundException (string message) : base (message)
			{
			}
		}
	}
}
