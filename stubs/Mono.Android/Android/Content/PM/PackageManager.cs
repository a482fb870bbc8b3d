// Stand-in of Android.Content.PM.PackageManager: the activities that handle an intent, and the app's
// application info with the manifest's meta-data.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content.PM
{
	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw=true)]
	public partial class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();

		public IList<ResolveInfo> QueryIntentActivities (Intent intent, PackageInfoFlags flags)
		{
			var list = new List<ResolveInfo> ();
			// At most one empty ResolveInfo comes back in this stub; Android lists every matching
			// activity, each with its details.
			if (Device.CanResolveActivity (intent))
				list.Add (new ResolveInfo ());
			return list;
		}

		public ApplicationInfo GetApplicationInfo (string packageName, PackageInfoFlags flags)
		{
			if (packageName != Manifest.Package)
				throw new NameNotFoundException (packageName);
			return new ApplicationInfo {
				PackageName = packageName,
				MetaData = (flags & PackageInfoFlags.MetaData) != 0 ? Manifest.MetaData : null,
			};
		}

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException (string name) : base (name)
			{
			}
		}
	}

	[Flags]
	public enum PackageInfoFlags
	{
		MetaData = 128,
		MatchDefaultOnly = 65536,
	}

	[Register ("android/content/pm/ResolveInfo", DoNotGenerateAcw=true)]
	public partial class ResolveInfo : Java.Lang.Object
	{
	}

	[Register ("android/content/pm/ApplicationInfo", DoNotGenerateAcw=true)]
	public partial class ApplicationInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public Bundle MetaData { get; set; }
	}
}
