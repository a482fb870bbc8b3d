/*
 * Exposes a Java push-service class to C# as a managed wrapper. It publishes that class's
 * constants (action strings, status and error codes, key strings, login and open types, method
 * names) and forwards a few static Java methods through JNI. Each static wrapper follows the same
 * sequence: resolve the Java class through the cached class_ref, look up the method ID once and
 * keep it in a static field, then call the method and convert the returned reference into a
 * managed value. The constructors either adopt an existing Java handle or create a new Java
 * instance, so every wrapper ends up owning a live handle.
 */
using System;
using Android.Runtime;

namespace Com.Baidu.Android.Pushservice
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.baidu.android.pushservice']/class[@name='PushConstants']"
    [global::Android.Runtime.RegisterAttribute("com/baidu/android/pushservice/PushConstants", DoNotGenerateAcw = true)]
    public class PushConstants : global::Java.Lang.Object
    {

        /// <summary>
        /// Each RegisterAttribute links a C# constant to the Java field of the name given. Because
        /// these are C# const members, their values are copied into calling assemblies when those
        /// assemblies are compiled. Editing a value here therefore changes neither the Java side
        /// nor any assembly that was already built against this one.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("ACTION_MESSAGE")]
        public const string ActionMessage = "com.baidu.android.pushservice.action.MESSAGE";

        [global::Android.Runtime.RegisterAttribute("ACTION_METHOD")]
        public const string ActionMethod = "com.baidu.android.pushservice.action.METHOD";

        [global::Android.Runtime.RegisterAttribute("ACTION_RECEIVE")]
        public const string ActionReceive = "com.baidu.android.pushservice.action.RECEIVE";

        [global::Android.Runtime.RegisterAttribute("ACTION_RECEIVER_NOTIFICATION_CLICK")]
        public const string ActionReceiverNotificationClick = "com.baidu.android.pushservice.action.notification.CLICK";

        [global::Android.Runtime.RegisterAttribute("ACTION_SDK_MESSAGE")]
        public const string ActionSdkMessage = "com.baidu.android.pushservice.action.SDK_MESSAGE";

        [global::Android.Runtime.RegisterAttribute("ACTION_SDK_RECEIVE")]
        public const string ActionSdkReceive = "com.baidu.android.pushservice.action.sdk.RECEIVE";

        [global::Android.Runtime.RegisterAttribute("ACTION_WEB_RECEIVE")]
        public const string ActionWebReceive = "com.baidu.android.pushservice.action.web.RECEIVE";

        /// <summary>
        /// Online is 0 and offline is 1, so any nonzero status counts as offline.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("BIND_STATUS_OFFLINE")]
        public const int BindStatusOffline = 1;

        [global::Android.Runtime.RegisterAttribute("BIND_STATUS_ONLINE")]
        public const int BindStatusOnline = 0;

        /// <summary>
        /// ErrorSuccess is 0. The other codes fall into groups: 10001 to 10003, 20001, and an
        /// unbroken run from 30600 to 30609. These codes are the kind of int that GetErrorMsg below
        /// accepts.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("ERROR_AUTHENTICATION_FAILED")]
        public const int ErrorAuthenticationFailed = 30603;

        [global::Android.Runtime.RegisterAttribute("ERROR_BIND_NOT_EXIST")]
        public const int ErrorBindNotExist = 30608;

        [global::Android.Runtime.RegisterAttribute("ERROR_BIND_OVERLOAD")]
        public const int ErrorBindOverload = 30609;

        [global::Android.Runtime.RegisterAttribute("ERROR_CHANNEL_TOKEN_TIMEOUT")]
        public const int ErrorChannelTokenTimeout = 30607;

        [global::Android.Runtime.RegisterAttribute("ERROR_DATA_NOT_FOUND")]
        public const int ErrorDataNotFound = 30605;

        [global::Android.Runtime.RegisterAttribute("ERROR_METHOD_ERROR")]
        public const int ErrorMethodError = 30601;

        [global::Android.Runtime.RegisterAttribute("ERROR_NETWORK_ERROR")]
        public const int ErrorNetworkError = 10001;

        [global::Android.Runtime.RegisterAttribute("ERROR_PARAMS_ERROR")]
        public const int ErrorParamsError = 30602;

        [global::Android.Runtime.RegisterAttribute("ERROR_QUOTA_USE_UP")]
        public const int ErrorQuotaUseUp = 30604;

        [global::Android.Runtime.RegisterAttribute("ERROR_SERVER_INTERNAL_ERROR")]
        public const int ErrorServerInternalError = 30600;

        [global::Android.Runtime.RegisterAttribute("ERROR_SERVICE_NOT_AVAILABLE")]
        public const int ErrorServiceNotAvailable = 10002;

        [global::Android.Runtime.RegisterAttribute("ERROR_SERVICE_NOT_AVAILABLE_TEMP")]
        public const int ErrorServiceNotAvailableTemp = 10003;

        [global::Android.Runtime.RegisterAttribute("ERROR_SUCCESS")]
        public const int ErrorSuccess = 0;

        [global::Android.Runtime.RegisterAttribute("ERROR_TIME_EXPIRES")]
        public const int ErrorTimeExpires = 30606;

        [global::Android.Runtime.RegisterAttribute("ERROR_UNKNOWN")]
        public const int ErrorUnknown = 20001;

        /// <summary>
        /// String keys, compared character for character; each value must stay exactly as written,
        /// spaces and all, to match what the Java side uses.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("EXTRA_ACCESS_TOKEN")]
        public const string ExtraAccessToken = "access_token";

        [global::Android.Runtime.RegisterAttribute("EXTRA_API_KEY")]
        public const string ExtraApiKey = "secret_key";

        [global::Android.Runtime.RegisterAttribute("EXTRA_APP")]
        public const string ExtraApp = "app";

        [global::Android.Runtime.RegisterAttribute("EXTRA_APP_ID")]
        public const string ExtraAppId = "app_id";

        [global::Android.Runtime.RegisterAttribute("EXTRA_BIND_NAME")]
        public const string ExtraBindName = "bind_name";

        [global::Android.Runtime.RegisterAttribute("EXTRA_BIND_STATUS")]
        public const string ExtraBindStatus = "bind_status";

        [global::Android.Runtime.RegisterAttribute("EXTRA_CB_URL")]
        public const string ExtraCbUrl = "cb_url";

        [global::Android.Runtime.RegisterAttribute("EXTRA_CONTENT")]
        public const string ExtraContent = "content";

        [global::Android.Runtime.RegisterAttribute("EXTRA_ERROR_CODE")]
        public const string ExtraErrorCode = "error_msg";

        [global::Android.Runtime.RegisterAttribute("EXTRA_EXTRA")]
        public const string ExtraExtra = "extra_extra_custom_content";

        [global::Android.Runtime.RegisterAttribute("EXTRA_FETCH_NUM")]
        public const string ExtraFetchNum = "fetch_num";

        [global::Android.Runtime.RegisterAttribute("EXTRA_FETCH_TYPE")]
        public const string ExtraFetchType = "fetch_type";

        [global::Android.Runtime.RegisterAttribute("EXTRA_GID")]
        public const string ExtraGid = "gid";

        [global::Android.Runtime.RegisterAttribute("EXTRA_GROUP_FETCH_NUM")]
        public const string ExtraGroupFetchNum = "group_fetch_num";

        [global::Android.Runtime.RegisterAttribute("EXTRA_GROUP_FETCH_TYPE")]
        public const string ExtraGroupFetchType = "group_fetch_type";

        [global::Android.Runtime.RegisterAttribute("EXTRA_HASHCODE")]
        public const string ExtraHashcode = "hash_code";

        [global::Android.Runtime.RegisterAttribute("EXTRA_METHOD")]
        public const string ExtraMethod = "method";

        [global::Android.Runtime.RegisterAttribute("EXTRA_MSG")]
        public const string ExtraMsg = "push_ msg";

        [global::Android.Runtime.RegisterAttribute("EXTRA_MSGID")]
        public const string ExtraMsgid = "msgid";

        [global::Android.Runtime.RegisterAttribute("EXTRA_MSG_IDS")]
        public const string ExtraMsgIds = "msg_ids";

        [global::Android.Runtime.RegisterAttribute("EXTRA_MSG_KEY")]
        public const string ExtraMsgKey = "push_ msg_key";

        [global::Android.Runtime.RegisterAttribute("EXTRA_NOTIFICATION_CONTENT")]
        public const string ExtraNotificationContent = "notification_content";

        [global::Android.Runtime.RegisterAttribute("EXTRA_NOTIFICATION_TITLE")]
        public const string ExtraNotificationTitle = "notification_title";

        [global::Android.Runtime.RegisterAttribute("EXTRA_OPENTYPE")]
        public const string ExtraOpentype = "open_type";

        [global::Android.Runtime.RegisterAttribute("EXTRA_PUSH_MESSAGE")]
        public const string ExtraPushMessage = "message";

        [global::Android.Runtime.RegisterAttribute("EXTRA_PUSH_MESSAGE_STRING")]
        public const string ExtraPushMessageString = "message_string";

        [global::Android.Runtime.RegisterAttribute("EXTRA_PUSH_SDK_VERSION")]
        public const string ExtraPushSdkVersion = "push_sdk_version";

        [global::Android.Runtime.RegisterAttribute("EXTRA_TAGS")]
        public const string ExtraTags = "tags";

        [global::Android.Runtime.RegisterAttribute("EXTRA_TAGS_LIST")]
        public const string ExtraTagsList = "tags_list";

        [global::Android.Runtime.RegisterAttribute("EXTRA_TIMESTAMP")]
        public const string ExtraTimestamp = "time_stamp";

        [global::Android.Runtime.RegisterAttribute("EXTRA_USER_ID")]
        public const string ExtraUserId = "user_id";

        [global::Android.Runtime.RegisterAttribute("EXTRA_WEB_BIND_API_KEY")]
        public const string ExtraWebBindApiKey = "com.baidu.pushservice.webapp.apikey";

        /// <summary>
        /// The login types are 0, 1 and 2, with 9 kept apart as the unknown value.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("LOGIN_TYPE_ACCESS_TOKEN")]
        public const int LoginTypeAccessToken = 1;

        [global::Android.Runtime.RegisterAttribute("LOGIN_TYPE_API_KEY")]
        public const int LoginTypeApiKey = 0;

        [global::Android.Runtime.RegisterAttribute("LOGIN_TYPE_BDUSS")]
        public const int LoginTypeBduss = 2;

        [global::Android.Runtime.RegisterAttribute("LOGIN_TYPE_UNKNOWN")]
        public const int LoginTypeUnknown = 9;

        /// <summary>
        /// Each method-name value starts with "method_".
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("METHOD_APPSTART")]
        public const string MethodAppstart = "method_appstart";

        [global::Android.Runtime.RegisterAttribute("METHOD_APPSTOP")]
        public const string MethodAppstop = "method_appstop";

        [global::Android.Runtime.RegisterAttribute("METHOD_BIND")]
        public const string MethodBind = "method_bind";

        [global::Android.Runtime.RegisterAttribute("METHOD_COUNT")]
        public const string MethodCount = "method_count";

        [global::Android.Runtime.RegisterAttribute("METHOD_COUNTGMSG")]
        public const string MethodCountgmsg = "method_countgmsg";

        [global::Android.Runtime.RegisterAttribute("METHOD_DELETE")]
        public const string MethodDelete = "method_delete";

        [global::Android.Runtime.RegisterAttribute("METHOD_DEL_TAGS")]
        public const string MethodDelTags = "method_del_tags";

        [global::Android.Runtime.RegisterAttribute("METHOD_FETCH")]
        public const string MethodFetch = "method_fetch";

        [global::Android.Runtime.RegisterAttribute("METHOD_FETCHGMSG")]
        public const string MethodFetchgmsg = "method_fetchgmsg";

        [global::Android.Runtime.RegisterAttribute("METHOD_GBIND")]
        public const string MethodGbind = "method_gbind";

        [global::Android.Runtime.RegisterAttribute("METHOD_GINFO")]
        public const string MethodGinfo = "method_ginfo";

        [global::Android.Runtime.RegisterAttribute("METHOD_GLIST")]
        public const string MethodGlist = "method_glist";

        [global::Android.Runtime.RegisterAttribute("METHOD_GUNBIND")]
        public const string MethodGunbind = "method_gunbind";

        [global::Android.Runtime.RegisterAttribute("METHOD_LISTTAGS")]
        public const string MethodListtags = "method_listtags";

        [global::Android.Runtime.RegisterAttribute("METHOD_ONLINE")]
        public const string MethodOnline = "method_online";

        [global::Android.Runtime.RegisterAttribute("METHOD_SEND")]
        public const string MethodSend = "method_send";

        [global::Android.Runtime.RegisterAttribute("METHOD_SEND_MSG_TO_SERVER")]
        public const string MethodSendMsgToServer = "method_send_msg_to_server";

        [global::Android.Runtime.RegisterAttribute("METHOD_SEND_MSG_TO_USER")]
        public const string MethodSendMsgToUser = "method_send_msg_to_user";

        [global::Android.Runtime.RegisterAttribute("METHOD_SET_TAGS")]
        public const string MethodSetTags = "method_set_tags";

        [global::Android.Runtime.RegisterAttribute("METHOD_UNBIND")]
        public const string MethodUnbind = "method_unbind";

        /// <summary>
        /// User-initiated opening is 0 and notification-initiated opening is 1.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("OPEN_BY_NOTIFICATION")]
        public const int OpenByNotification = 1;

        [global::Android.Runtime.RegisterAttribute("OPEN_BY_USER")]
        public const int OpenByUser = 0;

        /// <summary>
        /// The constant's C# name differs from its value, "pkg_name", so callers have to use the
        /// value when they read or write data.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute("PACKAGE_NAME")]
        public const string PackageName = "pkg_name";
        /// <summary>
        /// Holds the cached global class reference filled in by JNIEnv.FindClass on first use.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// The ref argument lets JNIEnv.FindClass cache its result: on the first call it looks up
        /// the class and stores the handle in java_class_handle, and later calls return that stored
        /// handle. The constructor and every static method below go through this property.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("com/baidu/android/pushservice/PushConstants", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report this wrapper's Java class and managed type to
        /// the Java.Lang.Object base. The base uses them to tell this exact type apart from managed
        /// subclasses.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (PushConstants); }
        }

        /// <summary>
        /// Wraps an existing Java reference without creating a new object. transfer states whether
        /// the wrapper takes over the reference (and how) or leaves ownership with the caller.
        /// </summary>
        protected PushConstants (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Holds the Java no-argument constructor ID. It stays IntPtr.Zero until the first direct
        /// construction of PushConstants looks it up.
        /// </summary>
        static IntPtr id_ctor;
        [global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
        public PushConstants () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle may already exist by this point (the base constructor ran with
            // IntPtr.Zero). In that case a second Java object must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, JNIEnv.CreateInstance builds the Java object from the
            // subclass's own type, so the Java side matches that subclass rather than the bound
            // class. TransferLocalRef hands the new local reference to the wrapper.
            if (GetType () != typeof (PushConstants)) {
                SetHandle (
                        JNIEnv.CreateInstance (GetType (), "()V", new JValue[]{}),
                        JniHandleOwnership.TransferLocalRef);
                return;
            }

            // Zero means the ID has not been looked up yet. The lookup runs once, and later
            // constructions reuse the stored ID.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            SetHandle (
                    JNIEnv.NewObject (class_ref, id_ctor),
                    JniHandleOwnership.TransferLocalRef);
        }


        /// <summary>
        /// Cache for the Java method ID of createMethodIntent. It is filled on the first call and
        /// reused afterwards, and the static methods below use the same scheme.
        /// </summary>
        static IntPtr id_createMethodIntent_Landroid_content_Context_;
        [global::Android.Runtime.RegisterAttribute ("createMethodIntent", "(Landroid/content/Context;)Landroid/content/Intent;", "")]
        public static unsafe global::Android.Content.Intent CreateMethodIntent (global::Android.Content.Context p0)
        {
            if (id_createMethodIntent_Landroid_content_Context_ == IntPtr.Zero)
                id_createMethodIntent_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "createMethodIntent", "(Landroid/content/Context;)Landroid/content/Intent;");
            // The Context goes in as a JValue, and the returned local reference is wrapped as a
            // managed Intent. TransferLocalRef gives that reference to the wrapper, so nothing is
            // deleted here by hand.
            return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (JNIEnv.CallStaticObjectMethod  (class_ref, id_createMethodIntent_Landroid_content_Context_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Cache for the getErrorMsg method ID, taking an int code such as the Error constants
        /// above.
        /// </summary>
        static IntPtr id_getErrorMsg_I;
        [global::Android.Runtime.RegisterAttribute ("getErrorMsg", "(I)Ljava/lang/String;", "")]
        public static unsafe string GetErrorMsg (int p0)
        {
            if (id_getErrorMsg_I == IntPtr.Zero)
                id_getErrorMsg_I = JNIEnv.GetStaticMethodID (class_ref, "getErrorMsg", "(I)Ljava/lang/String;");
            // JNIEnv.GetString reads the Java string into a managed string. TransferLocalRef lets
            // that call take ownership of the returned local reference.
            return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_getErrorMsg_I, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Cache for the restartPushService method ID. It has the same signature as
        /// startPushService but is looked up on its own.
        /// </summary>
        static IntPtr id_restartPushService_Landroid_content_Context_;
        [global::Android.Runtime.RegisterAttribute ("restartPushService", "(Landroid/content/Context;)V", "")]
        public static unsafe void RestartPushService (global::Android.Content.Context p0)
        {
            if (id_restartPushService_Landroid_content_Context_ == IntPtr.Zero)
                id_restartPushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "restartPushService", "(Landroid/content/Context;)V");
            // The Java method returns void, so the call produces no reference to release or
            // convert.
            JNIEnv.CallStaticVoidMethod  (class_ref, id_restartPushService_Landroid_content_Context_, new JValue (p0));
        }

        /// <summary>
        /// Cache for the rsaEncrypt method ID. This is the only wrapper here that must turn its
        /// argument into a Java object before the call.
        /// </summary>
        static IntPtr id_rsaEncrypt_Ljava_lang_String_;
        [global::Android.Runtime.RegisterAttribute ("rsaEncrypt", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public static unsafe string RsaEncrypt (string p0)
        {
            if (id_rsaEncrypt_Ljava_lang_String_ == IntPtr.Zero)
                id_rsaEncrypt_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "rsaEncrypt", "(Ljava/lang/String;)Ljava/lang/String;");
            // A managed string cannot be passed to JNI directly, so JNIEnv.NewString makes a Java
            // string and returns a local reference to it.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_rsaEncrypt_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
            // The argument's local reference is deleted only after the result has been read into a
            // managed string. Without this step, each call would leave one more local reference
            // behind until control returns to Java.
            JNIEnv.DeleteLocalRef (native_p0);
            return __ret;
        }

        /// <summary>
        /// Cache for the startPushService method ID, filled on the first call like the other static
        /// wrappers.
        /// </summary>
        static IntPtr id_startPushService_Landroid_content_Context_;
        [global::Android.Runtime.RegisterAttribute ("startPushService", "(Landroid/content/Context;)V", "")]
        public static unsafe void StartPushService (global::Android.Content.Context p0)
        {
            if (id_startPushService_Landroid_content_Context_ == IntPtr.Zero)
                id_startPushService_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "startPushService", "(Landroid/content/Context;)V");
            // The Context is passed as the only argument, and the void call returns nothing to
            // convert.
            JNIEnv.CallStaticVoidMethod  (class_ref, id_startPushService_Landroid_content_Context_, new JValue (p0));
        }
    }
}
