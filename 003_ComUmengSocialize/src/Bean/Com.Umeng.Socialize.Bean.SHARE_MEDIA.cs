/*
 * Binds a Java enum and exposes two of its constants as static properties, each of which reads the
 * Java static field on every get.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Socialize.Bean
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='SHARE_MEDIA']"
	[Register ("com/umeng/socialize/bean/SHARE_MEDIA", DoNotGenerateAcw=true)]
	public class SHARE_MEDIA : Java.Lang.Enum
	{
		static IntPtr SINA_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='SHARE_MEDIA']/field[@name='SINA']"
		[Register ("SINA")]
		public unsafe static Com.Umeng.Socialize.Bean.SHARE_MEDIA Sina {
			get {
				// The field ID is looked up once by name and type signature. The value is not
				// cached, so each get returns a peer for the current Java object.
				if (SINA_jfieldId == IntPtr.Zero)
					SINA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SINA", "Lcom/umeng/socialize/bean/SHARE_MEDIA;");
				IntPtr native_value = JNIEnv.GetStaticObjectField (class_ref, SINA_jfieldId);
				// TransferLocalRef hands the local reference from GetStaticObjectField to the peer
				// lookup, which then owns and releases it.
				return Java.Lang.Object.GetObject<Com.Umeng.Socialize.Bean.SHARE_MEDIA> (native_value, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TENCENT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='SHARE_MEDIA']/field[@name='TENCENT']"
		[Register ("TENCENT")]
		public unsafe static Com.Umeng.Socialize.Bean.SHARE_MEDIA Tencent {
			get {
				if (TENCENT_jfieldId == IntPtr.Zero)
					TENCENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TENCENT", "Lcom/umeng/socialize/bean/SHARE_MEDIA;");
				IntPtr native_value = JNIEnv.GetStaticObjectField (class_ref, TENCENT_jfieldId);
				// Same lookup as Sina, against the TENCENT field.
				return Java.Lang.Object.GetObject<Com.Umeng.Socialize.Bean.SHARE_MEDIA> (native_value, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr java_class_handle;
		/// <summary>
		/// The class lookup is shared by both field properties and is kept in java_class_handle
		/// after the first access.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/socialize/bean/SHARE_MEDIA", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SHARE_MEDIA); }
		}

		protected SHARE_MEDIA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
