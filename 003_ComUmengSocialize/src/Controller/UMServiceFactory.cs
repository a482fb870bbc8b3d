/*
 * Binds a Java class with one static method, ShareTo, which passes a context, an enum constant, a
 * string and a byte array to Java. The method ID is cached on the first call. The string and the
 * array are copied into new Java objects, and the array's contents are copied back after the call.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Socialize.Controller
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.socialize.controller']/class[@name='UMServiceFactory']"
	[Register ("com/umeng/socialize/controller/UMServiceFactory", DoNotGenerateAcw=true)]
	public class UMServiceFactory : Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/socialize/controller/UMServiceFactory", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (UMServiceFactory); }
		}

		protected UMServiceFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_shareTo_Landroid_content_Context_Lcom_umeng_socialize_bean_SHARE_MEDIA_Ljava_lang_String_arrayB;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.controller']/class[@name='UMServiceFactory']/method[@name='shareTo' and count(parameter)=4 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.umeng.socialize.bean.SHARE_MEDIA'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='byte[]']]"
		[Register ("shareTo", "(Landroid/content/Context;Lcom/umeng/socialize/bean/SHARE_MEDIA;Ljava/lang/String;[B)V", "")]
		public static unsafe void ShareTo (global::Android.Content.Context p0, global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p1, string p2, byte[] p3)
		{
			if (id_shareTo_Landroid_content_Context_Lcom_umeng_socialize_bean_SHARE_MEDIA_Ljava_lang_String_arrayB == IntPtr.Zero)
				id_shareTo_Landroid_content_Context_Lcom_umeng_socialize_bean_SHARE_MEDIA_Ljava_lang_String_arrayB = JNIEnv.GetStaticMethodID (class_ref, "shareTo", "(Landroid/content/Context;Lcom/umeng/socialize/bean/SHARE_MEDIA;Ljava/lang/String;[B)V");
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// NewArray copies the managed bytes into a new Java byte array, held as a local
			// reference.
			IntPtr native_p3 = JNIEnv.NewArray (p3);
			try {
				// The context and enum are wrapped in JValue from their existing handles, so no
				// local reference is created or freed for them.
				JNIEnv.CallStaticVoidMethod  (class_ref, id_shareTo_Landroid_content_Context_Lcom_umeng_socialize_bean_SHARE_MEDIA_Ljava_lang_String_arrayB, new JValue (p0), new JValue (p1), new JValue (native_p2), new JValue (native_p3));
			} finally {
				// CopyArray writes the Java array back into p3, so any change the Java method made
				// to the bytes is visible to the caller; this runs in finally, even when the call
				// throws.
				if (p3 != null) {
					JNIEnv.CopyArray (native_p3, p3);
					JNIEnv.DeleteLocalRef (native_p3);
				}
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}
	}
}
