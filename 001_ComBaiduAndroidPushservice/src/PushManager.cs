/*
 * Wraps a Java class whose four static methods are called from managed code: two take an activity,
 * two take a context, and StartWork also passes an int and a string. Each wrapper resolves its
 * method ID once into its own static field and converts managed arguments into JNI local
 * references. It then calls the static Java method on the cached class and deletes those
 * references in a finally block. The only state kept is those cached IDs and the class handle, and
 * the shown code imposes no call order.
 */
using System;
using Android.Runtime;

namespace Com.Baidu.Android.Pushservice
{
	[global::Android.Runtime.Register ("com/baidu/android/pushservice/PushManager", DoNotGenerateAcw=true)]
	public class PushManager : Java.Lang.Object {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class on first access and keeps it in java_class_handle; every static
		/// call below goes through this property.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/baidu/android/pushservice/PushManager", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PushManager); }
		}

		protected PushManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_activityStarted_Landroid_app_Activity_;
		[Register ("activityStarted", "(Landroid/app/Activity;)V", "")]
		public static unsafe void ActivityStarted (global::Android.App.Activity p0)
		{
			// Zero means the ID has not been looked up yet. The lookup is by name and JNI
			// signature, so a renamed Java method fails here rather than at the call.
			if (id_activityStarted_Landroid_app_Activity_ == IntPtr.Zero)
				id_activityStarted_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "activityStarted", "(Landroid/app/Activity;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_activityStarted_Landroid_app_Activity_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_activityStoped_Landroid_app_Activity_;
		[Register ("activityStoped", "(Landroid/app/Activity;)V", "")]
		public static unsafe void ActivityStoped (global::Android.App.Activity p0)
		{
			if (id_activityStoped_Landroid_app_Activity_ == IntPtr.Zero)
				id_activityStoped_Landroid_app_Activity_ = JNIEnv.GetStaticMethodID (class_ref, "activityStoped", "(Landroid/app/Activity;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_activityStoped_Landroid_app_Activity_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_startWork_Landroid_content_Context_ILjava_lang_String_;
		[Register ("startWork", "(Landroid/content/Context;ILjava/lang/String;)V", "")]
		public static unsafe void StartWork (global::Android.Content.Context p0, int p1, string p2)
		{
			if (id_startWork_Landroid_content_Context_ILjava_lang_String_ == IntPtr.Zero)
				id_startWork_Landroid_content_Context_ILjava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "startWork", "(Landroid/content/Context;ILjava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			// The managed string is copied into a new Java string, and native_p2 is released
			// alongside native_p0 in the finally block.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_startWork_Landroid_content_Context_ILjava_lang_String_, new JValue (native_p0), new JValue (p1), new JValue (native_p2));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static IntPtr id_stopWork_Landroid_content_Context_;
		[Register ("stopWork", "(Landroid/content/Context;)V", "")]
		public static unsafe void StopWork (global::Android.Content.Context p0)
		{
			if (id_stopWork_Landroid_content_Context_ == IntPtr.Zero)
				id_stopWork_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "stopWork", "(Landroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				JNIEnv.CallStaticVoidMethod  (class_ref, id_stopWork_Landroid_content_Context_, new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
