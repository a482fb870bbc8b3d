// Stand-in of Android.OS.Environment: external storage is a folder under the device folder.
using System.IO;
using Android.StandIn;

namespace Android.OS
{
	public static partial class Environment
	{
		public static Java.IO.File ExternalStorageDirectory {
			get {
				var dir = Path.Combine (Device.StorageFolder, "sdcard");
				Directory.CreateDirectory (dir);
				return new Java.IO.File (dir);
			}
		}
	}
}
