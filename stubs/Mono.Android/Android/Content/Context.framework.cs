// Stand-in of Android.Content.Context: the members the framework part of the stand-in gives it
// (preferences, resources, package, content resolver, broadcasts, activity start, system services).
using System;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.StandIn;
using Android.Util;

namespace Android.Content
{
	public partial class Context
	{
		public const string LayoutInflaterService = "layout_inflater";
		public const string TelephonyService = "phone";
		public const string InputMethodService = "input_method";

		public virtual Context ApplicationContext {
			get { return Device.Application; }
		}

		public virtual ContentResolver ContentResolver {
			get { return ContentResolver.Instance; }
		}

		public virtual Resources Resources {
			get { return Resources.Instance; }
		}

		public virtual PackageManager PackageManager {
			get { return PackageManager.Instance; }
		}

		public virtual string PackageName {
			get { return Manifest.Package; }
		}

		public virtual AssetManager Assets {
			get { return AssetManager.Instance; }
		}

		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			// The mode is ignored in this stub; Android sets the file's access from it.
			return SharedPreferencesStore.Get (name);
		}

		public virtual void SendBroadcast (Intent intent)
		{
			Device.Deliver (intent);
		}

		/// <summary>Outside an activity the new activity needs a task of its own, as on Android.</summary>
		public virtual void StartActivity (Intent intent)
		{
			if ((intent.Flags & ActivityFlags.NewTask) == 0)
				throw new AndroidRuntimeException ("Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
			Device.StartActivity (intent, null, -1);
		}

		partial void SystemService (string name, ref Java.Lang.Object service)
		{
			switch (name) {
			case LayoutInflaterService:
				service = Android.Views.LayoutInflater.From (this);
				break;
			case TelephonyService:
				service = new Android.Telephony.TelephonyManager ();
				break;
			case InputMethodService:
				service = new Android.Views.InputMethods.InputMethodManager ();
				break;
			}
		}
	}

	public enum FileCreationMode
	{
		Private = 0,
		WorldReadable = 1,
		WorldWriteable = 2,
		Append = 32768,
	}
}
