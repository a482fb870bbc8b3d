/*
 * Exposes the Java enum Gender to managed code through JNI, covering its two static constants and
 * its static lookup methods. Each member gets the Java class from class_ref, looks up a field or
 * method ID the first time it runs and keeps it in a static field, then calls into the JVM and
 * wraps the returned reference as a managed Gender. There is no public constructor, so instances
 * come from Java references passed to the protected handle constructor.
 */
using System;
using Android.Runtime;

namespace Com.Umeng.Socialize.Bean
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='Gender']"
	[Register ("com/umeng/socialize/bean/Gender", DoNotGenerateAcw=true)]
	public class Gender : Java.Lang.Enum
	{
		/// <summary>
		/// Cached JNI field ID for FEMALE, shared by the getter and setter; IntPtr.Zero means it
		/// has not been looked up yet.
		/// </summary>
		static IntPtr FEMALE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='Gender']/field[@name='FEMALE']"
		[Register ("FEMALE")]
		public unsafe static Com.Umeng.Socialize.Bean.Gender Female {
			get {
				// The lookup runs only on first use, and later calls reuse the cached ID while the
				// class stays loaded.
				if (FEMALE_jfieldId == IntPtr.Zero)
					FEMALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FEMALE", "Lcom/umeng/socialize/bean/Gender;");
				IntPtr native_value = JNIEnv.GetStaticObjectField (class_ref, FEMALE_jfieldId);
				// TransferLocalRef gives the local reference to the wrapper, so this getter has no
				// DeleteLocalRef, unlike the setter.
				return Java.Lang.Object.GetObject<Com.Umeng.Socialize.Bean.Gender> (native_value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (FEMALE_jfieldId == IntPtr.Zero)
					FEMALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FEMALE", "Lcom/umeng/socialize/bean/Gender;");
				// The setter makes its own local reference for value and must release it after the
				// write, or local references would pile up in the current JNI frame.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, FEMALE_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Holds the field ID for MALE, cached lazily in the same way as FEMALE_jfieldId.
		/// </summary>
		static IntPtr MALE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='Gender']/field[@name='MALE']"
		[Register ("MALE")]
		public unsafe static Com.Umeng.Socialize.Bean.Gender Male {
			get {
				if (MALE_jfieldId == IntPtr.Zero)
					MALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MALE", "Lcom/umeng/socialize/bean/Gender;");
				IntPtr native_value = JNIEnv.GetStaticObjectField (class_ref, MALE_jfieldId);
				return Java.Lang.Object.GetObject<Com.Umeng.Socialize.Bean.Gender> (native_value, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (MALE_jfieldId == IntPtr.Zero)
					MALE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MALE", "Lcom/umeng/socialize/bean/Gender;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				JNIEnv.SetStaticField (class_ref, MALE_jfieldId, native_value);
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Filled by FindClass on first use of class_ref, and every JNI call in this type resolves
		/// the Java class through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/socialize/bean/Gender", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Gender); }
		}

		protected Gender (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached method ID for convertToEmun, looked up on the first call.
		/// </summary>
		static IntPtr id_convertToEmun_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='Gender']/method[@name='convertToEmun' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("convertToEmun", "(Ljava/lang/String;)Lcom/umeng/socialize/bean/Gender;", "")]
		public unsafe static global::Com.Umeng.Socialize.Bean.Gender ConvertToEmun (string p0)
		{
			if (id_convertToEmun_Ljava_lang_String_ == IntPtr.Zero)
				id_convertToEmun_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "convertToEmun", "(Ljava/lang/String;)Lcom/umeng/socialize/bean/Gender;");

			// The managed string is copied into a new Java string, whose local reference is
			// deleted only after the call returns and the result has been wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Umeng.Socialize.Bean.Gender __ret = Java.Lang.Object.GetObject<Com.Umeng.Socialize.Bean.Gender> (JNIEnv.CallStaticObjectMethod  (class_ref, id_convertToEmun_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='Gender']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/umeng/socialize/bean/Gender;", "")]
		public unsafe static global::Com.Umeng.Socialize.Bean.Gender ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/umeng/socialize/bean/Gender;");

			// Follows the same steps as ConvertToEmun; for a name that matches no constant, a Java
			// enum's valueOf throws IllegalArgumentException, which reaches managed code as a Java
			// exception.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::Com.Umeng.Socialize.Bean.Gender __ret = Java.Lang.Object.GetObject<Com.Umeng.Socialize.Bean.Gender> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='Gender']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/umeng/socialize/bean/Gender;", "")]
		public unsafe static Com.Umeng.Socialize.Bean.Gender[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/umeng/socialize/bean/Gender;");
			// GetArray takes over the returned local reference and copies the Java array into a
			// new managed Gender array, one element per constant.
			return (Com.Umeng.Socialize.Bean.Gender[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Com.Umeng.Socialize.Bean.Gender));
		}

	}
}
