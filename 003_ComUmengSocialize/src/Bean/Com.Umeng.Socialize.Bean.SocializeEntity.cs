/*
 * Declares a managed peer for a Java class without binding any of its methods or fields. It
 * carries only the cached class lookup, the threshold pair and the protected handle constructor,
 * so it is reached only through other bindings.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Socialize.Bean
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='SocializeEntity']"
	[Register ("com/umeng/socialize/bean/SocializeEntity", DoNotGenerateAcw=true)]
	public class SocializeEntity : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/socialize/bean/SocializeEntity", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SocializeEntity); }
		}

		protected SocializeEntity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
