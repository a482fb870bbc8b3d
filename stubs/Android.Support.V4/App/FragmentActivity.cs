// Stand-in of Android.Support.V4.App.FragmentActivity (Android support library v4): the base that the SlidingMenu
// binding's SlidingFragmentActivity derives from; fragments are not used by this app.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
	[Register ("android/support/v4/app/FragmentActivity", DoNotGenerateAcw=true)]
	public partial class FragmentActivity : Android.App.Activity
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get { return JNIEnv.FindClass ("android/support/v4/app/FragmentActivity", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (FragmentActivity); }
		}

		protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
