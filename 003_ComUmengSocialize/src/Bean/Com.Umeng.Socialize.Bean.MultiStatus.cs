/*
 * Wraps the Java class MultiStatus, which holds an int status code, a code map keyed by
 * SHARE_MEDIA, and string-keyed Integer maps read through AllChildren and written through
 * SetInfoCode. Managed calls reach the Java object in Handle through JNI method IDs that are
 * looked up once and cached in static fields. Each virtual member also has an n_ callback and a
 * lazily built delegate, named in its Register attribute, through which Java calls reach a managed
 * subclass's override. Members compare GetType() with ThresholdType to choose between a normal
 * virtual call for the plain wrapper and a nonvirtual call on the Java class for subclasses.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Umeng.Socialize.Bean {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']"
	[Register ("com/umeng/socialize/bean/MultiStatus", DoNotGenerateAcw=true)]
	public class MultiStatus : Java.Lang.Object {


		/// <summary>
		/// Filled by FindClass on first use of class_ref, and every method and constructor lookup
		/// below resolves the Java class through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/umeng/socialize/bean/MultiStatus", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MultiStatus); }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists, and transfer says whether
		/// the wrapper takes over the reference.
		/// </summary>
		protected MultiStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the Java (int) constructor, used only when the object is exactly a
		/// MultiStatus.
		/// </summary>
		static IntPtr id_ctor_I;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']/constructor[@name='MultiStatus' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe MultiStatus (int p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java object was created first and the runtime is
			// attaching this managed peer, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, CreateInstance builds an object of the subclass's own Java
			// peer class with the same (I)V signature, so Java calls to overridden methods come
			// back to the subclass.
			if (GetType () != typeof (MultiStatus)) {
				SetHandle (
						JNIEnv.CreateInstance (GetType (), "(I)V", new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				return;
			}

			// In the plain MultiStatus case the constructor ID is looked up once and the object is
			// created directly, and SetHandle with TransferLocalRef makes the new local reference
			// the handle this wrapper keeps.
			if (id_ctor_I == IntPtr.Zero)
				id_ctor_I = JNIEnv.GetMethodID (class_ref, "<init>", "(I)V");
			SetHandle (
					JNIEnv.NewObject (class_ref, id_ctor_I, new JValue (p0)),
					JniHandleOwnership.TransferLocalRef);
		}


		/// <summary>
		/// Delegate that Java uses to call getAllChildren on managed subclasses; it is built on the
		/// first request and reused, and it is found through the handler name in the Register
		/// attribute on AllChildren.
		/// </summary>
		static Delegate cb_getAllChildren;
#pragma warning disable 0169
		static Delegate GetGetAllChildrenHandler ()
		{
			if (cb_getAllChildren == null)
				cb_getAllChildren = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetAllChildren);
			return cb_getAllChildren;
		}

		/// <summary>
		/// Runs when Java calls getAllChildren on an object backed by a managed subclass. It finds
		/// the managed peer without taking ownership of the Java reference, then turns the returned
		/// dictionary into a local Java map reference for the caller.
		/// </summary>
		static IntPtr n_GetAllChildren (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.ToLocalJniHandle (__this.AllChildren);
		}
#pragma warning restore 0169

		static IntPtr id_getAllChildren;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']/method[@name='getAllChildren' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> AllChildren {
			[Register ("getAllChildren", "()Ljava/util/Map;", "GetGetAllChildrenHandler")]
			get {
				if (id_getAllChildren == IntPtr.Zero)
					id_getAllChildren = JNIEnv.GetMethodID (class_ref, "getAllChildren", "()Ljava/util/Map;");
				// For an exact MultiStatus this is a normal virtual call. For a subclass,
				// CallNonvirtualObjectMethod on ThresholdClass runs the Java MultiStatus code
				// directly, so a base call from an override does not loop back through
				// n_GetAllChildren into itself. JavaDictionary takes over the returned local
				// reference in both branches.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getAllChildren), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getAllChildren), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getPlatformCode;
#pragma warning disable 0169
		static Delegate GetGetPlatformCodeHandler ()
		{
			if (cb_getPlatformCode == null)
				cb_getPlatformCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlatformCode);
			return cb_getPlatformCode;
		}

		static IntPtr n_GetPlatformCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			// The enum-keyed dictionary from the managed getter becomes a local Java map reference
			// that is returned to the Java caller.
			return global::Android.Runtime.JavaDictionary<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA, global::Java.Lang.Integer>.ToLocalJniHandle (__this.PlatformCode);
		}
#pragma warning restore 0169

		static Delegate cb_setPlatformCode_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetPlatformCode_Ljava_util_Map_Handler ()
		{
			if (cb_setPlatformCode_Ljava_util_Map_ == null)
				cb_setPlatformCode_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPlatformCode_Ljava_util_Map_);
			return cb_setPlatformCode_Ljava_util_Map_;
		}

		static void n_SetPlatformCode_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer, because the map reference belongs to the Java caller for the length
			// of this call and the managed dictionary only views it.
			global::System.Collections.Generic.IDictionary<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA, global::Java.Lang.Integer> p0 = global::Android.Runtime.JavaDictionary<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA, global::Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PlatformCode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and setter of PlatformCode each cache their own method ID, since they are
		/// separate Java methods.
		/// </summary>
		static IntPtr id_getPlatformCode;
		static IntPtr id_setPlatformCode_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']/method[@name='getPlatformCode' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IDictionary<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA, global::Java.Lang.Integer> PlatformCode {
			[Register ("getPlatformCode", "()Ljava/util/Map;", "GetGetPlatformCodeHandler")]
			get {
				if (id_getPlatformCode == IntPtr.Zero)
					id_getPlatformCode = JNIEnv.GetMethodID (class_ref, "getPlatformCode", "()Ljava/util/Map;");
				// Uses the same virtual or nonvirtual choice as AllChildren, based on whether the
				// runtime type is exactly MultiStatus.
				if (GetType () == ThresholdType)
					return global::Android.Runtime.JavaDictionary<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA, global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getPlatformCode), JniHandleOwnership.TransferLocalRef);
				else
					return global::Android.Runtime.JavaDictionary<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA, global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, id_getPlatformCode), JniHandleOwnership.TransferLocalRef);
			}
			// Setting calls setPlatformCode on the Java object, and a subclass calls the Java base
			// implementation nonvirtually.
			[Register ("setPlatformCode", "(Ljava/util/Map;)V", "GetSetPlatformCode_Ljava_util_Map_Handler")]
			set {
				if (id_setPlatformCode_Ljava_util_Map_ == IntPtr.Zero)
					id_setPlatformCode_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setPlatformCode", "(Ljava/util/Map;)V");
				IntPtr native_value = JavaDictionary<Com.Umeng.Socialize.Bean.SHARE_MEDIA, Java.Lang.Integer>.ToLocalJniHandle (value);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setPlatformCode_Ljava_util_Map_, new JValue (value.ToInteroperableCollection ()));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setPlatformCode_Ljava_util_Map_, new JValue (value.ToInteroperableCollection ()));
				JNIEnv.DeleteLocalRef (native_value);
			}
		}

		static Delegate cb_getStCode;
#pragma warning disable 0169
		static Delegate GetGetStCodeHandler ()
		{
			if (cb_getStCode == null)
				cb_getStCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStCode);
			return cb_getStCode;
		}

		/// <summary>
		/// An int result needs no reference handling and goes straight back to the Java caller.
		/// </summary>
		static int n_GetStCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			return __this.StCode;
		}
#pragma warning restore 0169

		static Delegate cb_setStCode_I;
#pragma warning disable 0169
		static Delegate GetSetStCode_IHandler ()
		{
			if (cb_setStCode_I == null)
				cb_setStCode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetStCode_I);
			return cb_setStCode_I;
		}

		static void n_SetStCode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			// Java's setStCode argument arrives as a plain int and is assigned through the managed
			// property, so a subclass override of StCode runs.
			__this.StCode = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getStCode;
		static IntPtr id_setStCode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']/method[@name='getStCode' and count(parameter)=0]"
		public virtual unsafe int StCode {
			[Register ("getStCode", "()I", "GetGetStCodeHandler")]
			get {
				if (id_getStCode == IntPtr.Zero)
					id_getStCode = JNIEnv.GetMethodID (class_ref, "getStCode", "()I");
				// The code is read from the Java object on every access, and nothing is cached on
				// the managed side.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getStCode);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_getStCode);
			}
			[Register ("setStCode", "(I)V", "GetSetStCode_IHandler")]
			set {
				if (id_setStCode_I == IntPtr.Zero)
					id_setStCode_I = JNIEnv.GetMethodID (class_ref, "setStCode", "(I)V");
				// The int is passed by value in a JValue, so no local reference is created or
				// released.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setStCode_I, new JValue (value));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_setStCode_I, new JValue (value));
			}
		}

		static Delegate cb_getChildCode_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetChildCode_Ljava_lang_String_Handler ()
		{
			if (cb_getChildCode_Ljava_lang_String_ == null)
				cb_getChildCode_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetChildCode_Ljava_lang_String_);
			return cb_getChildCode_Ljava_lang_String_;
		}

		static int n_GetChildCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer copies the Java string into a managed string and leaves
			// the caller's reference alone.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.GetChildCode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getChildCode_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']/method[@name='getChildCode' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getChildCode", "(Ljava/lang/String;)I", "GetGetChildCode_Ljava_lang_String_Handler")]
		public virtual unsafe int GetChildCode (string p0)
		{
			if (id_getChildCode_Ljava_lang_String_ == IntPtr.Zero)
				id_getChildCode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getChildCode", "(Ljava/lang/String;)I");
			// A new Java string is made for p0, and its local reference is deleted once the int
			// result is stored in __ret.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			int __ret;
			if (GetType () == ThresholdType)
				__ret = JNIEnv.CallIntMethod  (Handle, id_getChildCode_Ljava_lang_String_, new JValue (native_p0));
			else
				__ret = JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_getChildCode_Ljava_lang_String_, new JValue (native_p0));
			// The result is kept in __ret so that the string reference can be released on both
			// dispatch paths before returning.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		static Delegate cb_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
#pragma warning disable 0169
		static Delegate GetGetPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_Handler ()
		{
			if (cb_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_ == null)
				cb_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_);
			return cb_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
		}

		static int n_GetPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			// The SHARE_MEDIA argument is wrapped as its managed peer without taking ownership,
			// then passed to the managed GetPlatformStatus.
			global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0 = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.GetPlatformStatus (p0);
		}
#pragma warning restore 0169

		static IntPtr id_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']/method[@name='getPlatformStatus' and count(parameter)=1 and parameter[1][@type='com.umeng.socialize.bean.SHARE_MEDIA']]"
		[Register ("getPlatformStatus", "(Lcom/umeng/socialize/bean/SHARE_MEDIA;)I", "GetGetPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_Handler")]
		public virtual unsafe int GetPlatformStatus (global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0)
		{
			if (id_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_ == IntPtr.Zero)
				id_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_ = JNIEnv.GetMethodID (class_ref, "getPlatformStatus", "(Lcom/umeng/socialize/bean/SHARE_MEDIA;)I");
			// p0 goes into the JValue as its existing handle, so no local reference is created
			// here and none needs deleting.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod  (Handle, id_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_, new JValue (p0));
			else
				return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, id_getPlatformStatus_Lcom_umeng_socialize_bean_SHARE_MEDIA_, new JValue (p0));
		}

		static Delegate cb_setInfoCode_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetSetInfoCode_Ljava_util_Map_Handler ()
		{
			if (cb_setInfoCode_Ljava_util_Map_ == null)
				cb_setInfoCode_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetInfoCode_Ljava_util_Map_);
			return cb_setInfoCode_Ljava_util_Map_;
		}

		static void n_SetInfoCode_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Umeng.Socialize.Bean.MultiStatus __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.MultiStatus> (native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming map is wrapped with DoNotTransfer, because the Java caller keeps
			// ownership of the reference during this call.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Integer>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetInfoCode (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setInfoCode_Ljava_util_Map_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.umeng.socialize.bean']/class[@name='MultiStatus']/method[@name='setInfoCode' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String,java.lang.Integer&gt;']]"
		[Register ("setInfoCode", "(Ljava/util/Map;)V", "GetSetInfoCode_Ljava_util_Map_Handler")]
		public virtual unsafe void SetInfoCode (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Integer> p0)
		{
			// The method ID is looked up on the first call and reused afterwards, as with the
			// other members.
			if (id_setInfoCode_Ljava_util_Map_ == IntPtr.Zero)
				id_setInfoCode_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "setInfoCode", "(Ljava/util/Map;)V");
			IntPtr native_p0 = JavaDictionary<string, Java.Lang.Integer>.ToLocalJniHandle (p0);
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_setInfoCode_Ljava_util_Map_, new JValue (p0.ToInteroperableCollection ()));
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_setInfoCode_Ljava_util_Map_, new JValue (p0.ToInteroperableCollection ()));
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
