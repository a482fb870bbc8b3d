// Stand-in of the phone itself: where its storage lives and whether it has a network.
using System;
using System.IO;

namespace Android.StandIn
{
	public static partial class Device
	{
		static string storage;

		/// <summary>The device folder: preferences, app files, external storage and databases live under it.
		/// Set by the device program or a test; the default is ANDROID_DEVICE_DIR or ./.device.</summary>
		public static string StorageFolder {
			get {
				if (storage == null)
					storage = Path.GetFullPath (Environment.GetEnvironmentVariable ("ANDROID_DEVICE_DIR") ?? ".device");
				Directory.CreateDirectory (storage);
				return storage;
			}
			set { storage = value; }
		}

		/// <summary>Connectivity reports a network unless the device is switched offline.</summary>
		public static bool Online { get; set; } = true;
	}
}
