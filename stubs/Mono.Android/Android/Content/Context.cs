// Stand-in of Android.Content.Context.
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw=true)]
	public partial class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";

		public Context ()
		{
		}

		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>The system services this stand-in has; the framework adds its own in SystemService.</summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			if (name == ConnectivityService)
				return new Android.Net.ConnectivityManager ();
			Java.Lang.Object service = null;
			SystemService (name, ref service);
			// An unknown name throws in this stub; Android's getSystemService returns null for it.
			if (service == null)
				throw new Java.Lang.Exception ("No system service " + name);
			return service;
		}

		partial void SystemService (string name, ref Java.Lang.Object service);
	}
}
