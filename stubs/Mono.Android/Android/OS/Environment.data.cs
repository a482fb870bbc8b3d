// Stand-in of Android.OS.Environment: the external storage is the "sdcard" folder of the device folder.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Environment", DoNotGenerateAcw=true)]
	public partial class Environment : Java.Lang.Object
	{
		public static Java.IO.File ExternalStorageDirectory {
			get { return new Java.IO.File (System.IO.Path.Combine (Android.StandIn.Device.StorageFolder, "sdcard")); }
		}
	}
}
