// Stand-in of the phone itself: where its storage lives and whether it has a network.
using System;
using System.Collections.Generic;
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

		/// <summary>What the stand-ins of outside services report (a share, a WeChat request, speech...);
		/// the screen dump shows them.</summary>
		public static readonly List<string> Reports = new List<string> ();

		public static void Report (string line)
		{
			lock (Reports)
				Reports.Add (line);
		}

		/// <summary>Notifications on the status bar, as their title and text; the push stand-in posts them.</summary>
		public static readonly List<string> Notifications = new List<string> ();

		/// <summary>The open side menu of an activity (its behind view), or null when it is closed.
		/// The sliding menu's Java side sets it.</summary>
		public static Func<Android.App.Activity, Android.Views.View> OpenSideMenu = a => null;
	}
}
