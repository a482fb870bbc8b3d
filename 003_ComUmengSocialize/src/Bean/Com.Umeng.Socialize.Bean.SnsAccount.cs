/*
 * Binds a Java class as a managed peer type with no callable members. Only its class lookup,
 * threshold type and handle constructor exist, so instances can only come from Java objects handed
 * over by other bindings.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Socialize.Bean
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='SnsAccount']"
	[Register ("com/umeng/socialize/bean/SnsAccount", DoNotGenerateAcw=true)]
	public class SnsAccount : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/socialize/bean/SnsAccount", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SnsAccount); }
		}

		protected SnsAccount (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
