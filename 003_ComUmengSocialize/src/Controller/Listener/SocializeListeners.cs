/*
 * Binds a Java listener holder class and its nested listener types for use from C#, with calls
 * crossing in both directions. Each Java interface has two helpers. An invoker wraps a Java
 * implementation and forwards managed calls to it through JNI, using method IDs it looks up lazily
 * and caches. An implementor is a Java-visible object that turns Java callbacks into calls on C#
 * delegate fields, passing a stored sender. Static n_ callbacks are the entry points from Java,
 * and each is handed to the runtime by the Get...Handler method named in a Register connector.
 * LoginListener binds an abstract Java class through a thin invoker, and the EventArgs classes
 * carry callback arguments to handlers.
 */
using System;

using Android.Runtime;

using Java.Interop;



using System.Collections.Generic;



namespace Com.Umeng.Socialize.Controller.Listener {
	[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners", DoNotGenerateAcw=true)]
	public abstract partial class SocializeListeners : global::Java.Lang.Object {

		/// <summary>
		/// Wraps a Java instance that already exists; transfer tells the base class whether this
		/// wrapper now owns the JNI reference.
		/// </summary>
		protected SocializeListeners (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Presents a Java object implementing DirectShareListener as IDirectShareListener. Managed
		/// calls go out through JNI. Calls from Java land on the static n_ callbacks, which resolve
		/// the managed object bound to the incoming handle.
		/// </summary>
		[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners$DirectShareListener", DoNotGenerateAcw=true)]
		internal class IDirectShareListenerInvoker : Java.Lang.Object, IDirectShareListener {

			/// <summary>
			/// Handle of the interface type, looked up once when the type initializes; Validate
			/// tests against it, while method lookups use the object's own class held in class_ref.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/umeng/socialize/controller/listener/SocializeListeners$DirectShareListener");
			/// <summary>
			/// Global reference to the concrete class of the wrapped object; it is set in the
			/// constructor and zero once Dispose has released it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed object bound to the handle, creating a wrapper if none exists;
			/// transfer decides whether the JNI reference is taken over.
			/// </summary>
			public static IDirectShareListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IDirectShareListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the argument of the base constructor call, so a handle whose object does not
			/// implement the interface throws InvalidCastException before the base class adopts it;
			/// the message names the actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.umeng.socialize.controller.listener.SocializeListeners.DirectShareListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference before base disposal and zeroes the field, so a
			/// second Dispose skips the delete instead of releasing the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Because Validate runs inside the base call, Handle is known to implement the
			/// interface by the time the body reads it.
			/// </summary>
			public IDirectShareListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is valid only for the current
				// native frame. It is promoted to a global reference so it stays usable across
				// later calls, and then the local one is freed.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Class against which the base type resolves members; here it is the wrapped object's
			/// concrete class rather than the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			/// <summary>
			/// Reports the invoker type as the managed type paired with ThresholdClass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IDirectShareListenerInvoker); }
			}

			/// <summary>
			/// Cached delegate for Java-to-managed onAuthenticated calls; it is static so it is
			/// built once and stays referenced for native code that calls through it.
			/// </summary>
			static Delegate cb_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
#pragma warning disable 0169
			/// <summary>
			/// The runtime finds this method through the connector string on
			/// IDirectShareListener.OnAuthenticated. The first call wraps n_OnAuthenticated with
			/// JNINativeWrapper, and every later call returns that same delegate.
			/// </summary>
			static Delegate GetOnAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_Handler ()
			{
				if (cb_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_ == null)
					cb_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_);
				return cb_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
			}

			/// <summary>
			/// Entry point when Java invokes onAuthenticated on a Java object backed by managed
			/// code. Both handles belong to the Java caller, so they are read with DoNotTransfer,
			/// mapped to managed objects, and the call is forwarded to whatever class implements
			/// the interface.
			/// </summary>
			static void n_OnAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// __this may be an IDirectShareListenerImplementor or any other managed
				// implementation; dispatch goes through the interface.
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IDirectShareListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IDirectShareListener> (native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0 = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnAuthenticated (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID is per instance because class_ref can differ between wrapped objects; zero
			/// means not yet looked up.
			/// </summary>
			IntPtr id_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
			/// <summary>
			/// Managed-to-Java direction: JValue(p0) passes the SHARE_MEDIA wrapper's existing
			/// handle, so no reference is created here or needs freeing.
			/// </summary>
			public void OnAuthenticated (global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0)
			{
				if (id_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_ == IntPtr.Zero)
					id_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_ = JNIEnv.GetMethodID (class_ref, "onAuthenticated", "(Lcom/umeng/socialize/bean/SHARE_MEDIA;)V");
				// CallVoidMethod dispatches virtually, so the Java object's own override of
				// onAuthenticated runs.
				JNIEnv.CallVoidMethod  (Handle, id_onAuthenticated_Lcom_umeng_socialize_bean_SHARE_MEDIA_, new JValue (p0));
			}

			static Delegate cb_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
#pragma warning disable 0169
			/// <summary>
			/// Connector target for OnOauthComplete; it follows the same create-once rule as the
			/// onAuthenticated handler, with one more IntPtr for the second argument.
			/// </summary>
			static Delegate GetOnOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_Handler ()
			{
				if (cb_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_ == null)
					cb_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_);
				return cb_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
			}

			/// <summary>
			/// Three IntPtrs follow jnienv, one for the object and one per argument, matching the
			/// Action&lt;IntPtr, IntPtr, IntPtr, IntPtr&gt; cast in the handler.
			/// </summary>
			static void n_OnOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IDirectShareListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IDirectShareListener> (native__this, JniHandleOwnership.DoNotTransfer);
				// The Java string is read into a managed string; DoNotTransfer leaves the caller's
				// reference untouched.
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p1 = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnOauthComplete (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_;
			/// <summary>
			/// Lazily resolves the method ID on first use, as OnAuthenticated does.
			/// </summary>
			public void OnOauthComplete (string p0, global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p1)
			{
				if (id_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_ == IntPtr.Zero)
					id_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_ = JNIEnv.GetMethodID (class_ref, "onOauthComplete", "(Ljava/lang/String;Lcom/umeng/socialize/bean/SHARE_MEDIA;)V");
				// NewString creates a new Java string holding p0 as a local reference. That
				// reference is deleted right after the call, because local references otherwise
				// last until the native frame returns and the table holding them has limited room.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JNIEnv.CallVoidMethod (Handle, id_onOauthComplete_Ljava_lang_String_Lcom_umeng_socialize_bean_SHARE_MEDIA_, new JValue (native_p0), new JValue (p1));
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		/// <summary>
		/// Carries the single onAuthenticated argument to event handlers; it is read-only after
		/// construction.
		/// </summary>
		public class AuthenticatedEventArgs : global::System.EventArgs {

			public AuthenticatedEventArgs (global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0)
			{
				this.p0 = p0;
			}

			/// <summary>
			/// Backing field for P0; it is assigned only in the constructor.
			/// </summary>
			global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0;
			public global::Com.Umeng.Socialize.Bean.SHARE_MEDIA P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Holds both onOauthComplete arguments in their Java order: P0 is the string and P1 is the
		/// SHARE_MEDIA.
		/// </summary>
		public class OauthCompleteEventArgs : global::System.EventArgs {

			public OauthCompleteEventArgs (string p0, global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			/// <summary>
			/// P0 is the managed string produced by the n_ callback, or whatever string a managed
			/// caller supplied.
			/// </summary>
			string p0;
			public string P0 {
				get { return p0; }
			}

			global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p1;
			public global::Com.Umeng.Socialize.Bean.SHARE_MEDIA P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Java-visible DirectShareListener whose callbacks raise C# delegates. The Register name
		/// is the Java class that the constructor instantiates, so passing this object to Java
		/// routes Java's onAuthenticated and onOauthComplete calls to the delegate fields below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/umeng/socialize/controller/listener/SocializeListeners_DirectShareListenerImplementor")]
		internal sealed class IDirectShareListenerImplementor : global::Java.Lang.Object, IDirectShareListener {

			/// <summary>
			/// Sender handed to every handler; it is fixed at construction and may be null.
			/// </summary>
			object sender;

			/// <summary>
			/// Builds the Java peer with its no-argument constructor. TransferLocalRef hands
			/// ownership of the returned local reference to this wrapper.
			/// </summary>
			public IDirectShareListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.CreateInstance ("mono/com/umeng/socialize/controller/listener/SocializeListeners_DirectShareListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				this.sender = sender;
			}

#pragma warning disable 0649
			/// <summary>
			/// Public delegate field, not an event, so assigning it replaces any earlier handler;
			/// null means the callback is dropped.
			/// </summary>
			public EventHandler<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.AuthenticatedEventArgs> OnAuthenticatedHandler;
#pragma warning restore 0649

			/// <summary>
			/// Copies the field to __h before the null test, so a handler cleared between test and
			/// call cannot cause a NullReferenceException; each call builds a new
			/// AuthenticatedEventArgs.
			/// </summary>
			public void OnAuthenticated (global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0)
			{
				var __h = OnAuthenticatedHandler;
				if (__h != null)
					__h (sender, new global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.AuthenticatedEventArgs (p0));
			}

#pragma warning disable 0649
			public EventHandler<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.OauthCompleteEventArgs> OnOauthCompleteHandler;
#pragma warning restore 0649

			/// <summary>
			/// Same snapshot-then-invoke pattern; both arguments are wrapped in one
			/// OauthCompleteEventArgs.
			/// </summary>
			public void OnOauthComplete (string p0, global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p1)
			{
				var __h = OnOauthCompleteHandler;
				if (__h != null)
					__h (sender, new global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.OauthCompleteEventArgs (p0, p1));
			}

			/// <summary>
			/// True only when both delegate fields are null. For example, with
			/// OnAuthenticatedHandler set and OnOauthCompleteHandler null it returns false, and
			/// after OnAuthenticatedHandler is also nulled it returns true.
			/// </summary>
			internal static bool __IsEmpty (IDirectShareListenerImplementor value)
			{
				return value.OnAuthenticatedHandler == null && value.OnOauthCompleteHandler == null;
			}
		}


		/// <summary>
		/// Invoker for FetchCommetsListener with the same shape as IDirectShareListenerInvoker; its
		/// completion callback carries an int, a Java List and a SocializeEntity.
		/// </summary>
		[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners$FetchCommetsListener", DoNotGenerateAcw=true)]
		internal class IFetchCommetsListenerInvoker : Java.Lang.Object, IFetchCommetsListener {

			/// <summary>
			/// Interface class handle looked up once at type initialization; only Validate uses it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/umeng/socialize/controller/listener/SocializeListeners$FetchCommetsListener");
			IntPtr class_ref;

			/// <summary>
			/// Maps a JNI handle to a managed IFetchCommetsListener, reusing an existing binding
			/// when there is one.
			/// </summary>
			public static IFetchCommetsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFetchCommetsListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects a handle whose object does not implement FetchCommetsListener, before the
			/// base constructor takes it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.umeng.socialize.controller.listener.SocializeListeners.FetchCommetsListener"));
				return handle;
			}

			/// <summary>
			/// Releases the global class reference once and zeroes it, so repeated disposal does no
			/// second delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Construction order is Validate, then the base wrap, then the class lookup in the
			/// body, which relies on Handle being set.
			/// </summary>
			public IFetchCommetsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// The local class reference is promoted to global and then freed at once, so only
				// the global reference survives the constructor.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Concrete class of the wrapped object, used as the base for member resolution.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IFetchCommetsListenerInvoker); }
			}

			/// <summary>
			/// Static cache for the five-argument delegate, holding jnienv, this, int, list and
			/// entity.
			/// </summary>
			static Delegate cb_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_;
#pragma warning disable 0169
			/// <summary>
			/// Connector target for OnComplete; the delegate type (Action&lt;IntPtr, IntPtr, int,
			/// IntPtr, IntPtr&gt;) must match the JNI signature, with the Java int as a plain int.
			/// </summary>
			static Delegate GetOnComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_Handler ()
			{
				if (cb_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_ == null)
					cb_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr, IntPtr>) n_OnComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_);
				return cb_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_;
			}

			/// <summary>
			/// The Java int p0 arrives directly; only the object arguments need handle conversion.
			/// </summary>
			static void n_OnComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchCommetsListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchCommetsListener> (native__this, JniHandleOwnership.DoNotTransfer);
				// JavaList.FromJniHandle exposes the Java List as IList<UMComment>, with
				// DoNotTransfer leaving the caller's reference alone.
				System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMComment> p1 = global::Android.Runtime.JavaList<global::Com.Umeng.Socialize.Bean.UMComment>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Com.Umeng.Socialize.Bean.SocializeEntity p2 = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.SocializeEntity> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.OnComplete (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Lazily resolved method ID for onComplete; zero means it is still unknown.
			/// </summary>
			IntPtr id_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_;
			public void OnComplete (int p0, System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMComment> p1, global::Com.Umeng.Socialize.Bean.SocializeEntity p2)
			{
				if (id_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_ == IntPtr.Zero)
					id_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(ILjava/util/List;Lcom/umeng/socialize/bean/SocializeEntity;)V");
				// ToLocalJniHandle gives a local reference for the managed list, which is passed
				// as a JValue and freed after the call so repeated calls don't fill the local
				// reference table.
				IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Umeng.Socialize.Bean.UMComment>.ToLocalJniHandle (p1);
				JNIEnv.CallVoidMethod (Handle, id_onComplete_ILjava_util_List_Lcom_umeng_socialize_bean_SocializeEntity_, new JValue (p0), new JValue (native_p1), new JValue (p2));
				// Deleted only after CallVoidMethod returns, because the Java side may read the
				// list during the call.
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// Each invoker class has its own static cb_onStart, so the four same-named fields do
			/// not share a delegate.
			/// </summary>
			static Delegate cb_onStart;
#pragma warning disable 0169
			/// <summary>
			/// Connector target named by IFetchCommetsListener.OnStart; it creates the wrapped
			/// delegate once.
			/// </summary>
			static Delegate GetOnStartHandler ()
			{
				if (cb_onStart == null)
					cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
				return cb_onStart;
			}

			/// <summary>
			/// Java's onStart arrives here with only the object handle; the handle is resolved and
			/// OnStart is called on the managed implementation.
			/// </summary>
			static void n_OnStart (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchCommetsListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchCommetsListener> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnStart ();
			}
#pragma warning restore 0169

			IntPtr id_onStart;
			/// <summary>
			/// With no arguments, only the cached method ID and Handle cross to Java.
			/// </summary>
			public void OnStart ()
			{
				if (id_onStart == IntPtr.Zero)
					id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onStart);
			}

		}

		/// <summary>
		/// One args class shared by all four completion events. Each constructor fills its own
		/// group of fields and leaves the others at their defaults, so handlers must read the
		/// properties that match the listener they subscribed to.
		/// </summary>
		public class CompleteEventArgs : global::System.EventArgs {
                        /// <summary>
                        /// Comments overload: fills P0, P1 and P2. Overload choice follows the
                        /// static argument types, so a null list typed as IList&lt;UMComment&gt;
                        /// still lands here.
                        /// </summary>
                        public CompleteEventArgs (int p0, System.Collections.Generic.IList<Com.Umeng.Socialize.Bean.UMComment> p1, Com.Umeng.Socialize.Bean.SocializeEntity p2)
                        {
                                this.p0 = p0;
                                this.p1 = p1;
                                this.p2 = p2;
                        }

                        int p0;
                        public int P0 {
                                get { return p0; }
                        }

                        System.Collections.Generic.IList<Com.Umeng.Socialize.Bean.UMComment> p1;
                        public System.Collections.Generic.IList<Com.Umeng.Socialize.Bean.UMComment> P1 {
                                get { return p1; }
                        }

                        Com.Umeng.Socialize.Bean.SocializeEntity p2;
                        public Com.Umeng.Socialize.Bean.SocializeEntity P2 {
                                get { return p2; }
                        }

                        /// <summary>
                        /// Friends overload: only P00 and P10 are set. For example,
                        /// CompleteEventArgs(3, friends) gives P00 = 3 and P10 = friends, while P0
                        /// stays 0 and P1, P2 and the remaining fields stay null or 0.
                        /// </summary>
                        public CompleteEventArgs (int p0, global::System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMFriend> p1)
                        {
                                this.p00 = p0;
                                this.p10 = p1;
                        }

                        int p00;
                        public int P00 {
                                get { return p00; }
                        }

                        global::System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMFriend> p10;
                        public global::System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMFriend> P10 {
                                get { return p10; }
                        }

                        /// <summary>
                        /// User overload: sets only P01 and P11; the SocializeUser type keeps this
                        /// overload apart from the list and dictionary overloads.
                        /// </summary>
                        public CompleteEventArgs (int p0, global::Com.Umeng.Socialize.Bean.SocializeUser p1)
                        {
                                this.p01 = p0;
                                this.p11 = p1;
                        }

                        int p01;
                        public int P01 {
                                get { return p01; }
                        }

                        global::Com.Umeng.Socialize.Bean.SocializeUser p11;
                        public global::Com.Umeng.Socialize.Bean.SocializeUser P11 {
                                get { return p11; }
                        }

                        /// <summary>
                        /// Data overload: sets only P02 and P12, storing the dictionary reference
                        /// as given.
                        /// </summary>
                        public CompleteEventArgs (int p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1)
                        {
                                this.p02 = p0;
                                this.p12 = p1;
                        }

                        int p02;
                        public int P02 {
                                get { return p02; }
                        }

                        global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p12;
                        public global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> P12 {
                                get { return p12; }
                        }
		}

	        /// <summary>
	        /// Java-visible FetchCommetsListener that raises C# delegates; the constructor
	        /// instantiates the Java class named in Register.
	        /// </summary>
	        [global::Android.Runtime.Register ("mono/com/umeng/socialize/controller/listener/SocializeListeners_FetchCommetsListenerImplementor")]
                internal sealed class IFetchCommetsListenerImplementor : global::Java.Lang.Object, IFetchCommetsListener {

                        object sender;

                        /// <summary>
                        /// Creates the Java peer through its ()V constructor and takes over the
                        /// returned local reference; sender is kept for handler calls.
                        /// </summary>
                        public IFetchCommetsListenerImplementor (object sender)
                                : base (
                                        global::Android.Runtime.JNIEnv.CreateInstance ("mono/com/umeng/socialize/controller/listener/SocializeListeners_FetchCommetsListenerImplementor", "()V"),
                                        JniHandleOwnership.TransferLocalRef)
                        {
                                this.sender = sender;
                        }

#pragma warning disable 0649
                        /// <summary>
                        /// Typed with the shared CompleteEventArgs; events from this implementor
                        /// fill P0, P1 and P2.
                        /// </summary>
                        public EventHandler<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs> OnCompleteHandler;
#pragma warning restore 0649

                        /// <summary>
                        /// Snapshots the handler before testing it for null, then raises it with
                        /// the three-argument CompleteEventArgs.
                        /// </summary>
                        public void OnComplete (int p0, System.Collections.Generic.IList<Com.Umeng.Socialize.Bean.UMComment> p1, Com.Umeng.Socialize.Bean.SocializeEntity p2)
                        {
                                var __h = OnCompleteHandler;
                                if (__h != null)
                                        __h (sender, new global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs (p0, p1, p2));
                        }

#pragma warning disable 0649
                             /// <summary>
                             /// Plain EventHandler, since onStart carries no data.
                             /// </summary>
                             public EventHandler OnStartHandler;
#pragma warning restore 0649

                             /// <summary>
                             /// Each call passes a new empty EventArgs with the stored sender;
                             /// nothing happens when no handler is set.
                             /// </summary>
                             public void OnStart ()
                             {
                                var __h = OnStartHandler;
                                if (__h != null)
                                       __h (sender, new EventArgs ());
                             }

                             /// <summary>
                             /// True when neither OnCompleteHandler nor OnStartHandler is set.
                             /// </summary>
                             internal static bool __IsEmpty (IFetchCommetsListenerImplementor value)
                             {
                                return value.OnCompleteHandler == null && value.OnStartHandler == null;
                             }
                        }


/// <summary>
/// Invoker for FetchFriendsListener; it matches the comments invoker except that onComplete takes
/// an int and a Java List only.
/// </summary>
[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners$FetchFriendsListener", DoNotGenerateAcw=true)]
		internal class IFetchFriendsListenerInvoker : Java.Lang.Object, IFetchFriendsListener {

			/// <summary>
			/// Interface class handle used by Validate; the per-object class goes in class_ref.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/umeng/socialize/controller/listener/SocializeListeners$FetchFriendsListener");
			IntPtr class_ref;

			public static IFetchFriendsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFetchFriendsListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.umeng.socialize.controller.listener.SocializeListeners.FetchFriendsListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IFetchFriendsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IFetchFriendsListenerInvoker); }
			}

			/// <summary>
			/// Static delegate cache for the four-argument onComplete callback.
			/// </summary>
			static Delegate cb_onComplete_ILjava_util_List_;
#pragma warning disable 0169
			static Delegate GetOnComplete_ILjava_util_List_Handler ()
			{
				if (cb_onComplete_ILjava_util_List_ == null)
					cb_onComplete_ILjava_util_List_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnComplete_ILjava_util_List_);
				return cb_onComplete_ILjava_util_List_;
			}

			/// <summary>
			/// Converts the Java List into IList&lt;UMFriend&gt; and forwards it with the int to
			/// the managed OnComplete.
			/// </summary>
			static void n_OnComplete_ILjava_util_List_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchFriendsListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchFriendsListener> (native__this, JniHandleOwnership.DoNotTransfer);
				// DoNotTransfer because the list reference belongs to the Java caller's frame.
				System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMFriend> p1 = global::Android.Runtime.JavaList<global::Com.Umeng.Socialize.Bean.UMFriend>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnComplete (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onComplete_ILjava_util_List_;
			public void OnComplete (int p0, System.Collections.Generic.IList<global::Com.Umeng.Socialize.Bean.UMFriend> p1)
			{
				if (id_onComplete_ILjava_util_List_ == IntPtr.Zero)
					id_onComplete_ILjava_util_List_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(ILjava/util/List;)V");
				// The managed list becomes a local JNI reference for the call and is deleted
				// straight after.
				IntPtr native_p1 = global::Android.Runtime.JavaList<global::Com.Umeng.Socialize.Bean.UMFriend>.ToLocalJniHandle (p1);
				JNIEnv.CallVoidMethod (Handle, id_onComplete_ILjava_util_List_, new JValue (p0), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// cb_onStart here belongs to IFetchFriendsListenerInvoker and is separate from the
			/// same-named fields in the other invokers.
			/// </summary>
			static Delegate cb_onStart;
#pragma warning disable 0169
			static Delegate GetOnStartHandler ()
			{
				if (cb_onStart == null)
					cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
				return cb_onStart;
			}

			static void n_OnStart (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchFriendsListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchFriendsListener> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnStart ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance onStart method ID, resolved against this object's class on first call.
			/// </summary>
			IntPtr id_onStart;
			public void OnStart ()
			{
				if (id_onStart == IntPtr.Zero)
					id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onStart);
			}

		}

		/// <summary>
		/// Java-visible FetchFriendsListener that raises C# delegates with the stored sender.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/umeng/socialize/controller/listener/SocializeListeners_FetchFriendsListenerImplementor")]
                internal sealed class IFetchFriendsListenerImplementor : global::Java.Lang.Object, IFetchFriendsListener {

                        object sender;

                        public IFetchFriendsListenerImplementor (object sender)
                                : base (
                                        global::Android.Runtime.JNIEnv.CreateInstance ("mono/com/umeng/socialize/controller/listener/SocializeListeners_FetchFriendsListenerImplementor", "()V"),
                                        JniHandleOwnership.TransferLocalRef)
                        {
                                this.sender = sender;
                        }

#pragma warning disable 0649
                        /// <summary>
                        /// Same CompleteEventArgs type as the other fetch implementors, but here
                        /// the two-argument list overload fills P00 and P10.
                        /// </summary>
                        public EventHandler<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs> OnCompleteHandler;
#pragma warning restore 0649

                        /// <summary>
                        /// Because p1 is typed IList&lt;UMFriend&gt;, the constructor call resolves
                        /// to the friends overload even when p1 is null.
                        /// </summary>
                        public void OnComplete (int p0, System.Collections.Generic.IList<Com.Umeng.Socialize.Bean.UMFriend> p1)
                        {
                                var __h = OnCompleteHandler;
                                if (__h != null)
                                        __h (sender, new global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs (p0, p1));
                        }

#pragma warning disable 0649
                             /// <summary>
                             /// Set to receive onStart; null means the notice is dropped.
                             /// </summary>
                             public EventHandler OnStartHandler;
#pragma warning restore 0649

                             public void OnStart ()
                             {
                                var __h = OnStartHandler;
                                if (__h != null)
                                       __h (sender, new EventArgs ());
                             }

                             /// <summary>
                             /// Reports whether both delegate fields are null.
                             /// </summary>
                             internal static bool __IsEmpty (IFetchFriendsListenerImplementor value)
                             {
                                return value.OnCompleteHandler == null && value.OnStartHandler == null;
                             }
                        }

/// <summary>
/// Invoker for FetchUserListener, whose completion passes an int and a single SocializeUser.
/// </summary>
[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners$FetchUserListener", DoNotGenerateAcw=true)]
		internal class IFetchUserListenerInvoker : Java.Lang.Object, IFetchUserListener {

			static IntPtr java_class_ref = JNIEnv.FindClass ("com/umeng/socialize/controller/listener/SocializeListeners$FetchUserListener");
			IntPtr class_ref;

			/// <summary>
			/// Returns the bound managed object for the handle, or creates an IFetchUserListener
			/// wrapper.
			/// </summary>
			public static IFetchUserListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IFetchUserListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.umeng.socialize.controller.listener.SocializeListeners.FetchUserListener"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IFetchUserListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IFetchUserListenerInvoker); }
			}

			/// <summary>
			/// Static cache for the delegate that serves (int, SocializeUser) callbacks.
			/// </summary>
			static Delegate cb_onComplete_ILcom_umeng_socialize_bean_SocializeUser_;
#pragma warning disable 0169
			static Delegate GetOnComplete_ILcom_umeng_socialize_bean_SocializeUser_Handler ()
			{
				if (cb_onComplete_ILcom_umeng_socialize_bean_SocializeUser_ == null)
					cb_onComplete_ILcom_umeng_socialize_bean_SocializeUser_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnComplete_ILcom_umeng_socialize_bean_SocializeUser_);
				return cb_onComplete_ILcom_umeng_socialize_bean_SocializeUser_;
			}

			static void n_OnComplete_ILcom_umeng_socialize_bean_SocializeUser_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchUserListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchUserListener> (native__this, JniHandleOwnership.DoNotTransfer);
				// The SocializeUser handle is mapped with GetObject rather than a collection
				// helper, since it is a single object.
				global::Com.Umeng.Socialize.Bean.SocializeUser p1 = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.SocializeUser> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnComplete (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onComplete_ILcom_umeng_socialize_bean_SocializeUser_;
			/// <summary>
			/// Lazily resolves onComplete against class_ref and then calls it.
			/// </summary>
			public void OnComplete (int p0, global::Com.Umeng.Socialize.Bean.SocializeUser p1)
			{
				if (id_onComplete_ILcom_umeng_socialize_bean_SocializeUser_ == IntPtr.Zero)
					id_onComplete_ILcom_umeng_socialize_bean_SocializeUser_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(ILcom/umeng/socialize/bean/SocializeUser;)V");
				// p1 travels as a JValue of the wrapper's handle, so, unlike the list and map
				// invokers, there is no temporary reference to delete.
				JNIEnv.CallVoidMethod  (Handle, id_onComplete_ILcom_umeng_socialize_bean_SocializeUser_, new JValue (p0), new JValue (p1));
			}

			/// <summary>
			/// Static cb_onStart field belonging to this invoker class alone.
			/// </summary>
			static Delegate cb_onStart;
#pragma warning disable 0169
			static Delegate GetOnStartHandler ()
			{
				if (cb_onStart == null)
					cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
				return cb_onStart;
			}

			static void n_OnStart (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchUserListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IFetchUserListener> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnStart ();
			}
#pragma warning restore 0169

			IntPtr id_onStart;
			public void OnStart ()
			{
				if (id_onStart == IntPtr.Zero)
					id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onStart);
			}

		}

		/// <summary>
		/// Java-visible FetchUserListener whose callbacks raise C# delegates.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/umeng/socialize/controller/listener/SocializeListeners_FetchUserListenerImplementor")]
                internal sealed class IFetchUserListenerImplementor : global::Java.Lang.Object, IFetchUserListener {

                        object sender;

                        public IFetchUserListenerImplementor (object sender)
                                : base (
                                        global::Android.Runtime.JNIEnv.CreateInstance ("mono/com/umeng/socialize/controller/listener/SocializeListeners_FetchUserListenerImplementor", "()V"),
                                        JniHandleOwnership.TransferLocalRef)
                        {
                                this.sender = sender;
                        }

#pragma warning disable 0649
                        /// <summary>
                        /// Raised with CompleteEventArgs built by the user overload, so only P01
                        /// and P11 are filled.
                        /// </summary>
                        public EventHandler<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs> OnCompleteHandler;
#pragma warning restore 0649

                        /// <summary>
                        /// Snapshots OnCompleteHandler and raises it only when it is not null.
                        /// </summary>
                        public void OnComplete (int p0, Com.Umeng.Socialize.Bean.SocializeUser p1)
                        {
                                var __h = OnCompleteHandler;
                                if (__h != null)
                                        __h (sender, new global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs (p0, p1));
                        }

#pragma warning disable 0649
                             /// <summary>
                             /// EventHandler for onStart; it carries no event data.
                             /// </summary>
                             public EventHandler OnStartHandler;
#pragma warning restore 0649

                             public void OnStart ()
                             {
                                var __h = OnStartHandler;
                                if (__h != null)
                                       __h (sender, new EventArgs ());
                             }

                             /// <summary>
                             /// True when no handler is attached for either callback.
                             /// </summary>
                             internal static bool __IsEmpty (IFetchUserListenerImplementor value)
                             {
                                return value.OnCompleteHandler == null && value.OnStartHandler == null;
                             }
                        }


		/// <summary>
		/// Binds an abstract Java class rather than an interface. Managed subclasses override its
		/// virtual methods, and each method either calls Java virtually or, for a subclass, calls
		/// the Java base implementation directly.
		/// </summary>
		[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners$LoginListener", DoNotGenerateAcw=true)]
		public abstract class LoginListener : global::Java.Lang.Object {

                        /// <summary>
                        /// Holds the class handle after the first lookup; the class_ref getter
                        /// fills it through FindClass's ref overload and returns it from then on.
                        /// </summary>
                        internal static IntPtr java_class_handle;
                        internal static IntPtr class_ref {
                                get {
                                        return JNIEnv.FindClass ("com/umeng/socialize/controller/listener/SocializeListeners$LoginListener", ref java_class_handle);
                                }
                        }

                        /// <summary>
                        /// Class against which non-virtual base calls are made; it is always the
                        /// LoginListener class, not a subclass.
                        /// </summary>
                        protected override IntPtr ThresholdClass {
                                get { return class_ref; }
                        }

                        /// <summary>
                        /// Compared with GetType() in each method to tell a direct instance from a
                        /// managed subclass.
                        /// </summary>
                        protected override global::System.Type ThresholdType {
                                get { return typeof (LoginListener); }
                        }

			/// <summary>
			/// Used by the runtime and by LoginListenerInvoker to wrap a Java object that already
			/// exists.
			/// </summary>
			protected LoginListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor method ID, shared by all instances because class_ref never changes.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Starts with no handle and then creates a Java peer unless one already exists.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public LoginListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle is already present when this object is being created for a Java
				// instance that came first; creating a second Java object would break that
				// pairing.
				if (Handle != IntPtr.Zero)
					return;

                                // A managed subclass needs its own Java peer class so that Java
                                // calls to overridden methods reach the managed overrides;
                                // CreateInstance(GetType(), "()V") builds an instance of that
                                // class.
                                if (GetType () != typeof (LoginListener)) {
                                        SetHandle (
                                                global::Android.Runtime.JNIEnv.CreateInstance (GetType (), "()V"),
                                                JniHandleOwnership.TransferLocalRef);
                                        return;
                                }

                                // Only an exact LoginListener reaches this point, and it builds
                                // the plain Java class through its cached ()V constructor.
                                if (id_ctor == IntPtr.Zero)
                                        id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
                                SetHandle (
                                        global::Android.Runtime.JNIEnv.NewObject (class_ref, id_ctor),
                                        JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Static delegate for Java-to-managed dissmiss calls, created once.
			/// </summary>
			static Delegate cb_dissmiss;
#pragma warning disable 0169
			/// <summary>
			/// Named by the connector on Dissmiss; the runtime uses it when a managed subclass
			/// overrides the method.
			/// </summary>
			static Delegate GetDissmissHandler ()
			{
				if (cb_dissmiss == null)
					cb_dissmiss = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Dissmiss);
				return cb_dissmiss;
			}

			/// <summary>
			/// Called from Java; it resolves the managed object and calls its Dissmiss, which
			/// reaches the subclass override if there is one.
			/// </summary>
			static void n_Dissmiss (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.LoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.LoginListener> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.Dissmiss ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Static, unlike the per-instance IDs in the interface invokers, because lookups
			/// always use the fixed LoginListener class.
			/// </summary>
			static IntPtr id_dissmiss;
			/// <summary>
			/// Connector GetDissmissHandler makes this method overridable from Java's side through
			/// managed subclasses.
			/// </summary>
			[global::Android.Runtime.Register ("dissmiss", "()V", "GetDissmissHandler")]
			public virtual void Dissmiss ()
			{
				if (id_dissmiss == IntPtr.Zero)
					id_dissmiss = JNIEnv.GetMethodID (class_ref, "dissmiss", "()V");
				// When the object's type equals ThresholdType, no managed override exists and a
				// virtual Java call is correct. For a subclass, a virtual call would dispatch to
				// the subclass's Java peer, back into the managed override, and loop without end
				// if that override calls base.Dissmiss(); the non-virtual call runs the
				// LoginListener Java body instead.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_dissmiss);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_dissmiss);
			}

			/// <summary>
			/// Cached delegate for loginFailed callbacks with one Java int argument.
			/// </summary>
			static Delegate cb_loginFailed_I;
#pragma warning disable 0169
			static Delegate GetLoginFailed_IHandler ()
			{
				if (cb_loginFailed_I == null)
					cb_loginFailed_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_LoginFailed_I);
				return cb_loginFailed_I;
			}

			/// <summary>
			/// p0 arrives as a plain int, since (I)V needs no handle conversion.
			/// </summary>
			static void n_LoginFailed_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.LoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.LoginListener> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.LoginFailed (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for loginFailed, resolved once for all instances.
			/// </summary>
			static IntPtr id_loginFailed_I;
			[global::Android.Runtime.Register ("loginFailed", "(I)V", "GetLoginFailed_IHandler")]
			public virtual void LoginFailed (int p0)
			{
				if (id_loginFailed_I == IntPtr.Zero)
					id_loginFailed_I = JNIEnv.GetMethodID (class_ref, "loginFailed", "(I)V");
				// Same dispatch rule as Dissmiss: a virtual call for an exact type, a non-virtual
				// base call from a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_loginFailed_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_loginFailed_I, new JValue (p0));
			}

			/// <summary>
			/// Static delegate for loginSuccessed; Z in the signature is a Java boolean, marshalled
			/// as bool.
			/// </summary>
			static Delegate cb_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z;
#pragma warning disable 0169
			static Delegate GetLoginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_ZHandler ()
			{
				if (cb_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z == null)
					cb_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_LoginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z);
				return cb_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z;
			}

			/// <summary>
			/// Takes the SHARE_MEDIA handle and the boolean, then calls the managed LoginSuccessed,
			/// which may be overridden.
			/// </summary>
			static void n_LoginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.LoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.LoginListener> (native__this, JniHandleOwnership.DoNotTransfer);
				// SHARE_MEDIA is mapped from a handle the caller keeps, so DoNotTransfer is used.
				global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0 = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Bean.SHARE_MEDIA> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.LoginSuccessed (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Lazily set method ID for the (SHARE_MEDIA, boolean) overload.
			/// </summary>
			static IntPtr id_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z;
			[global::Android.Runtime.Register ("loginSuccessed", "(Lcom/umeng/socialize/bean/SHARE_MEDIA;Z)V", "GetLoginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_ZHandler")]
			public virtual void LoginSuccessed (global::Com.Umeng.Socialize.Bean.SHARE_MEDIA p0, bool p1)
			{
				if (id_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z == IntPtr.Zero)
					id_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z = JNIEnv.GetMethodID (class_ref, "loginSuccessed", "(Lcom/umeng/socialize/bean/SHARE_MEDIA;Z)V");
				// The GetType() test picks virtual or non-virtual dispatch, so a subclass calling
				// base.LoginSuccessed() reaches Java's implementation rather than itself.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, id_loginSuccessed_Lcom_umeng_socialize_bean_SHARE_MEDIA_Z, new JValue (p0), new JValue (p1));
			}

		}

		/// <summary>
		/// Concrete wrapper for Java LoginListener objects that have no managed subclass behind
		/// them, since the abstract class itself cannot be instantiated.
		/// </summary>
		[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners$LoginListener", DoNotGenerateAcw=true)]
		internal class LoginListenerInvoker : LoginListener {

			/// <summary>
			/// Only wraps an existing handle and never creates a Java object.
			/// </summary>
			public LoginListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Returning its own type makes GetType() == ThresholdType true in the base methods, so
			/// calls on this wrapper use virtual Java dispatch and run whatever Java subclass the
			/// object really is.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (LoginListenerInvoker); }
			}

		}

		/// <summary>
		/// Invoker for UMDataListener, whose completion passes an int and a Java Map.
		/// </summary>
		[global::Android.Runtime.Register ("com/umeng/socialize/controller/listener/SocializeListeners$UMDataListener", DoNotGenerateAcw=true)]
		internal class IUMDataListenerInvoker : Java.Lang.Object, IUMDataListener {

			/// <summary>
			/// Interface handle, fetched once, for the Validate check.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/umeng/socialize/controller/listener/SocializeListeners$UMDataListener");
			IntPtr class_ref;

			public static IUMDataListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IUMDataListener> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.umeng.socialize.controller.listener.SocializeListeners.UMDataListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference exactly once, then disposes the base.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs before wrapping, and the body then caches the object's concrete class
			/// as a global reference.
			/// </summary>
			public IUMDataListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IUMDataListenerInvoker); }
			}

			/// <summary>
			/// Static delegate cache for the map-carrying onComplete callback.
			/// </summary>
			static Delegate cb_onComplete_ILjava_util_Map_;
#pragma warning disable 0169
			static Delegate GetOnComplete_ILjava_util_Map_Handler ()
			{
				if (cb_onComplete_ILjava_util_Map_ == null)
					cb_onComplete_ILjava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, IntPtr>) n_OnComplete_ILjava_util_Map_);
				return cb_onComplete_ILjava_util_Map_;
			}

			/// <summary>
			/// Called from Java with an int and a Map handle and forwards both to the managed
			/// OnComplete.
			/// </summary>
			static void n_OnComplete_ILjava_util_Map_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IUMDataListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IUMDataListener> (native__this, JniHandleOwnership.DoNotTransfer);
				// JavaDictionary.FromJniHandle exposes the Map as IDictionary<string,
				// Java.Lang.Object>; the caller keeps its reference.
				System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnComplete (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Zero until the first OnComplete call looks the method up.
			/// </summary>
			IntPtr id_onComplete_ILjava_util_Map_;
			public void OnComplete (int p0, System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1)
			{
				if (id_onComplete_ILjava_util_Map_ == IntPtr.Zero)
					id_onComplete_ILjava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(ILjava/util/Map;)V");
				// The dictionary becomes a local reference for the call and is deleted right after
				// it, as the list-passing invokers do.
				IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p1);
				JNIEnv.CallVoidMethod (Handle, id_onComplete_ILjava_util_Map_, new JValue (p0), new JValue (native_p1));
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// This class's own static cb_onStart, unrelated to the fields of the same name in
			/// other invokers.
			/// </summary>
			static Delegate cb_onStart;
#pragma warning disable 0169
			static Delegate GetOnStartHandler ()
			{
				if (cb_onStart == null)
					cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
				return cb_onStart;
			}

			/// <summary>
			/// Resolves the Java handle to the managed IUMDataListener and calls OnStart.
			/// </summary>
			static void n_OnStart (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IUMDataListener __this = global::Java.Lang.Object.GetObject<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.IUMDataListener> (native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnStart ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance method ID, resolved against the wrapped object's class.
			/// </summary>
			IntPtr id_onStart;
			public void OnStart ()
			{
				if (id_onStart == IntPtr.Zero)
					id_onStart = JNIEnv.GetMethodID (class_ref, "onStart", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onStart);
			}

		}

		/// <summary>
		/// Java-visible UMDataListener that raises C# delegates with the stored sender.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/umeng/socialize/controller/listener/SocializeListeners_UMDataListenerImplementor")]
                internal sealed class IUMDataListenerImplementor : global::Java.Lang.Object, IUMDataListener {

                        /// <summary>
                        /// Passed as sender to both handlers.
                        /// </summary>
                        object sender;

                        /// <summary>
                        /// Instantiates the Java class from Register and takes ownership of its
                        /// local reference.
                        /// </summary>
                        public IUMDataListenerImplementor (object sender)
                                : base (
                                        global::Android.Runtime.JNIEnv.CreateInstance ("mono/com/umeng/socialize/controller/listener/SocializeListeners_UMDataListenerImplementor", "()V"),
                                        JniHandleOwnership.TransferLocalRef)
                        {
                                this.sender = sender;
                        }

#pragma warning disable 0649
                        /// <summary>
                        /// Raised with CompleteEventArgs from the dictionary overload, so only P02
                        /// and P12 carry data.
                        /// </summary>
                        public EventHandler<global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs> OnCompleteHandler;
#pragma warning restore 0649

			/// <summary>
			/// p1's declared dictionary type selects the data overload of CompleteEventArgs, even
			/// when p1 is null.
			/// </summary>
			public void OnComplete (int p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1)
                        {
                                var __h = OnCompleteHandler;
                                if (__h != null)
                                        __h (sender, new global::Com.Umeng.Socialize.Controller.Listener.SocializeListeners.CompleteEventArgs (p0, p1));
                        }

#pragma warning disable 0649
                             /// <summary>
                             /// No-data handler for onStart.
                             /// </summary>
                             public EventHandler OnStartHandler;
#pragma warning restore 0649

                             public void OnStart ()
                             {
                                var __h = OnStartHandler;
                                if (__h != null)
                                       __h (sender, new EventArgs ());
                             }

                             /// <summary>
                             /// True only when both OnCompleteHandler and OnStartHandler are null.
                             /// </summary>
                             internal static bool __IsEmpty (IUMDataListenerImplementor value)
                             {
                                return value.OnCompleteHandler == null && value.OnStartHandler == null;
                             }

                             }
	}
}
