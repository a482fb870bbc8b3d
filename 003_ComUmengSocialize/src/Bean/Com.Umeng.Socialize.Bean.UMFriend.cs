/*
 * Gives a Java class a managed peer type that has no bound members. The only pieces are the lazy
 * class lookup, the threshold overrides and a handle constructor, so objects arrive only from
 * other Java calls.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Socialize.Bean
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='UMFriend']"
	[Register ("com/umeng/socialize/bean/UMFriend", DoNotGenerateAcw=true)]
	public class UMFriend : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/socialize/bean/UMFriend", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UMFriend); }
		}

		protected UMFriend (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
