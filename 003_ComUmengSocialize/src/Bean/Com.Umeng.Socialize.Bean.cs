/*
 * Exposes two Java classes to C# through JNI: a user record holding an account list, a default
 * platform and a login account, and a comment record with a timestamp, gender, several strings and
 * a static JSON parser. Each property looks up its Java field ID on first use, caches it in a
 * static IntPtr, and then reads or writes that field on the wrapped object's Handle. Both classes
 * resolve their Java class through class_ref, which caches the lookup in java_class_handle, so
 * every field, method and constructor lookup goes through it. Reads hand the returned local
 * reference to a wrapper, while writes create a temporary local reference, store it and delete it.
 */
namespace Com.Umeng.Socialize.Bean;

using System;
using Android.Runtime;

/// <summary>
/// DoNotGenerateAcw = true stops an Android callable wrapper being generated, so the named Java
/// class must already exist at runtime.
/// </summary>
[Android.Runtime.Register("com/umeng/socialize/bean/SocializeUser", DoNotGenerateAcw = true)]
public class SocializeUser : Java.Lang.Object
{

    [Android.Runtime.Register("accounts")]
    public global::System.Collections.IList Accounts
    {
        get
        {
            // Zero means the field ID has not been looked up yet; the ID stays valid while the
            // class is loaded, so one lookup serves every instance, and two threads racing here
            // only repeat the same lookup.
            if (id_accounts == IntPtr.Zero)
                id_accounts = JNIEnv.GetFieldID(class_ref, "accounts", "Ljava/util/List;");
            // GetObjectField returns a local reference, and TransferLocalRef hands it to the list
            // wrapper, so the caller has nothing to free.
            return Android.Runtime.JavaList.FromJniHandle(JNIEnv.GetObjectField(Handle, id_accounts), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (id_accounts == IntPtr.Zero)
                id_accounts = JNIEnv.GetFieldID(class_ref, "accounts", "Ljava/util/List;");
            // The value is turned into a local JNI reference that the Java field can store.
            IntPtr native_value = Android.Runtime.JavaList.ToLocalJniHandle(value);
            JNIEnv.SetField(Handle, id_accounts, native_value);
            // After SetField the Java field holds its own reference, so the temporary local
            // reference is deleted at once; otherwise repeated sets on a thread that never returns
            // to Java would fill the local reference table.
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    static IntPtr id_default_platform;
    [Android.Runtime.Register("default_platform")]
    public SHARE_MEDIA DefaultPlatform
    {
        get
        {
            if (id_default_platform == IntPtr.Zero)
                id_default_platform = JNIEnv.GetFieldID(class_ref, "default_platform", "Lcom/umeng/socialize/bean/SHARE_MEDIA;");
            // GetObject wraps the local reference as the managed SHARE_MEDIA type and takes
            // ownership of it.
            return GetObject<Com.Umeng.Socialize.Bean.SHARE_MEDIA>(JNIEnv.GetObjectField(Handle, id_default_platform), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (id_default_platform == IntPtr.Zero)
                id_default_platform = JNIEnv.GetFieldID(class_ref, "default_platform", "Lcom/umeng/socialize/bean/SHARE_MEDIA;");
            IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
            JNIEnv.SetField(Handle, id_default_platform, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    static IntPtr id_loginAccount;
    [Android.Runtime.Register("loginAccount")]
    public SnsAccount LoginAccount
    {
        get
        {
            if (id_loginAccount == IntPtr.Zero)
                id_loginAccount = JNIEnv.GetFieldID(class_ref, "loginAccount", "Lcom/umeng/socialize/bean/SnsAccount;");
            // Same pattern as DefaultPlatform: the field's local reference is wrapped as
            // SnsAccount and owned by the wrapper.
            return GetObject<Com.Umeng.Socialize.Bean.SnsAccount>(JNIEnv.GetObjectField(Handle, id_loginAccount), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (id_loginAccount == IntPtr.Zero)
                id_loginAccount = JNIEnv.GetFieldID(class_ref, "loginAccount", "Lcom/umeng/socialize/bean/SnsAccount;");
            IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
            JNIEnv.SetField(Handle, id_loginAccount, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    internal static IntPtr java_class_handle;

    /// <summary>
    /// FindClass stores the class handle in java_class_handle on the first call and returns the
    /// cached handle afterwards.
    /// </summary>
    internal static IntPtr class_ref
    {
        get { return JNIEnv.FindClass("com/umeng/socialize/bean/SocializeUser", ref java_class_handle); }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed type
    /// this wrapper binds.
    /// </summary>
    protected override IntPtr ThresholdClass
    {
        get { return class_ref; }
    }

    protected override global::System.Type ThresholdType
    {
        get { return typeof(SocializeUser); }
    }

    /// <summary>
    /// Wraps an existing Java object, such as one returned by GetObject; transfer says whether the
    /// wrapper takes over the reference.
    /// </summary>
    protected SocializeUser(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    static IntPtr id_ctor;

    [Android.Runtime.Register(".ctor", "()V", "")]
    public SocializeUser() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // A non-zero Handle means one was already attached during base construction, so no second
        // Java object is created.
        if (Handle != IntPtr.Zero)
            return;

        // A managed subclass has its own Java peer class, so CreateInstance builds an object of
        // that type through its no-argument constructor instead of the base class's.
        if (GetType() != typeof(SocializeUser))
        {
            SetHandle(
                    JNIEnv.CreateInstance(GetType(), "()V", new JValue[0]),
                    JniHandleOwnership.TransferLocalRef);
            return;
        }
        // Only an exact SocializeUser reaches here; the cached <init> ID with signature ()V calls
        // the Java no-argument constructor.
        if (id_ctor == IntPtr.Zero)
            id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
        SetHandle(
                JNIEnv.NewObject(class_ref, id_ctor),
                JniHandleOwnership.TransferLocalRef);
    }

    /// <summary>
    /// Declared last but used by both Accounts accessors; static fields start at zero, so its
    /// position does not affect the lazy lookup.
    /// </summary>
    static IntPtr id_accounts;
}

/// <summary>
/// Binds the Java comment class, which also implements Parcelable; its fields follow the same
/// cached-ID access pattern as SocializeUser.
/// </summary>
[Android.Runtime.Register("com/umeng/socialize/bean/UMComment", DoNotGenerateAcw = true)]
public class UMComment : BaseMsg, Android.OS.IParcelable
{
    static IntPtr CREATOR_jfieldId;

    [Android.Runtime.Register("CREATOR")]
    public static Android.OS.IParcelableCreator Creator
    {
        get
        {
            // CREATOR is a static Java field, so its ID comes from GetStaticFieldID and it is read
            // from class_ref, not from an instance Handle.
            if (CREATOR_jfieldId == IntPtr.Zero)
                CREATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
            return GetObject<Android.OS.IParcelableCreator>(JNIEnv.GetStaticObjectField(class_ref, CREATOR_jfieldId), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (CREATOR_jfieldId == IntPtr.Zero)
                CREATOR_jfieldId = JNIEnv.GetStaticFieldID(class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
            IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
            // Writing the static field changes the value seen by every instance and by Java code
            // reading CREATOR.
            JNIEnv.SetStaticField(class_ref, CREATOR_jfieldId, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    static IntPtr dt_jfieldId;

    [Android.Runtime.Register("dt")]
    public long Dt
    {
        get
        {
            // The signature J is a Java long, which maps straight to C# long.
            if (dt_jfieldId == IntPtr.Zero)
                dt_jfieldId = JNIEnv.GetFieldID(class_ref, "dt", "J");
            return JNIEnv.GetLongField(Handle, dt_jfieldId);
        }
        set
        {
            if (dt_jfieldId == IntPtr.Zero)
                dt_jfieldId = JNIEnv.GetFieldID(class_ref, "dt", "J");
            // A primitive value is passed directly, so there is no local reference to delete.
            JNIEnv.SetField(Handle, dt_jfieldId, value);
        }
    }

    static IntPtr gender_jfieldId;
    [Android.Runtime.Register("gender")]
    public Com.Umeng.Socialize.Bean.Gender Gender
    {
        get
        {
            if (gender_jfieldId == IntPtr.Zero)
                gender_jfieldId = JNIEnv.GetFieldID(class_ref, "gender", "Lcom/umeng/socialize/bean/Gender;");
            // The Gender field's local reference is wrapped and owned by the returned managed
            // object.
            return GetObject<Com.Umeng.Socialize.Bean.Gender>(JNIEnv.GetObjectField(Handle, gender_jfieldId), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (gender_jfieldId == IntPtr.Zero)
                gender_jfieldId = JNIEnv.GetFieldID(class_ref, "gender", "Lcom/umeng/socialize/bean/Gender;");
            IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
            JNIEnv.SetField(Handle, gender_jfieldId, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    static IntPtr signature_jfieldId;
    [Android.Runtime.Register("signature")]
    public string Signature
    {
        get
        {
            if (signature_jfieldId == IntPtr.Zero)
                signature_jfieldId = JNIEnv.GetFieldID(class_ref, "signature", "Ljava/lang/String;");
            // GetString converts the Java string to a C# string and, with TransferLocalRef,
            // releases the local reference it was given.
            return JNIEnv.GetString(JNIEnv.GetObjectField(Handle, signature_jfieldId), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (signature_jfieldId == IntPtr.Zero)
                signature_jfieldId = JNIEnv.GetFieldID(class_ref, "signature", "Ljava/lang/String;");
            // NewString creates a new Java string as a local reference; it is deleted after
            // SetField because the field then holds its own reference.
            IntPtr native_value = JNIEnv.NewString(value);
            JNIEnv.SetField(Handle, signature_jfieldId, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    static IntPtr uid_jfieldId;
    [Android.Runtime.Register("uid")]
    public string Uid
    {
        get
        {
            if (uid_jfieldId == IntPtr.Zero)
                uid_jfieldId = JNIEnv.GetFieldID(class_ref, "uid", "Ljava/lang/String;");
            return JNIEnv.GetString(JNIEnv.GetObjectField(Handle, uid_jfieldId), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (uid_jfieldId == IntPtr.Zero)
                uid_jfieldId = JNIEnv.GetFieldID(class_ref, "uid", "Ljava/lang/String;");
            IntPtr native_value = JNIEnv.NewString(value);
            JNIEnv.SetField(Handle, uid_jfieldId, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    static IntPtr uname_jfieldId;
    [Android.Runtime.Register("uname")]
    public string Uname
    {
        get
        {
            if (uname_jfieldId == IntPtr.Zero)
                uname_jfieldId = JNIEnv.GetFieldID(class_ref, "uname", "Ljava/lang/String;");
            return JNIEnv.GetString(JNIEnv.GetObjectField(Handle, uname_jfieldId), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (uname_jfieldId == IntPtr.Zero)
                uname_jfieldId = JNIEnv.GetFieldID(class_ref, "uname", "Ljava/lang/String;");
            IntPtr native_value = JNIEnv.NewString(value);
            JNIEnv.SetField(Handle, uname_jfieldId, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    static IntPtr user_icon_jfieldId;
    [Android.Runtime.Register("user_icon")]
    public string UserIcon
    {
        get
        {
            if (user_icon_jfieldId == IntPtr.Zero)
                user_icon_jfieldId = JNIEnv.GetFieldID(class_ref, "user_icon", "Ljava/lang/String;");
            return JNIEnv.GetString(JNIEnv.GetObjectField(Handle, user_icon_jfieldId), JniHandleOwnership.TransferLocalRef);
        }

        set
        {
            if (user_icon_jfieldId == IntPtr.Zero)
                user_icon_jfieldId = JNIEnv.GetFieldID(class_ref, "user_icon", "Ljava/lang/String;");
            IntPtr native_value = JNIEnv.NewString(value);
            JNIEnv.SetField(Handle, user_icon_jfieldId, native_value);
            JNIEnv.DeleteLocalRef(native_value);
        }
    }

    internal static IntPtr java_class_handle;

    internal static IntPtr class_ref
    {
        // Uses its own java_class_handle cache, separate from SocializeUser's.
        get { return JNIEnv.FindClass("com/umeng/socialize/bean/UMComment", ref java_class_handle); }
    }

    protected override IntPtr ThresholdClass
    {
        get { return class_ref; }
    }

    protected override global::System.Type ThresholdType
    {
        get { return typeof(UMComment); }
    }

    protected UMComment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    static IntPtr id_ctor;

    [Android.Runtime.Register(".ctor", "()V", "")]
    public UMComment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // Same guard as in SocializeUser: when a handle is already set, construction stops here.
        if (Handle != IntPtr.Zero)
            return;

        // Subclasses get an instance of their own Java peer type, not of this class.
        if (GetType() != typeof(UMComment))
        {
            SetHandle(
                    JNIEnv.CreateInstance(GetType(), "()V", new JValue[0]),
                    JniHandleOwnership.TransferLocalRef);
            return;
        }
        if (id_ctor == IntPtr.Zero)
            id_ctor = JNIEnv.GetMethodID(class_ref, "<init>", "()V");
        // NewObject runs the Java no-argument constructor, and the new local reference becomes
        // this wrapper's Handle.
        SetHandle(
                JNIEnv.NewObject(class_ref, id_ctor),
                JniHandleOwnership.TransferLocalRef);
    }

    static IntPtr id_parseJson_Lorg_json_JSONObject_;
    [Android.Runtime.Register("parseJson", "(Lorg/json/JSONObject;)Lcom/umeng/socialize/bean/UMComment;", "")]
    public static unsafe global::Com.Umeng.Socialize.Bean.UMComment ParseJson(global::Org.Json.JSONObject p0)
    {
        // The static method ID is looked up once by name and full signature, which must match the
        // Java declaration exactly or the lookup fails.
        if (id_parseJson_Lorg_json_JSONObject_ == IntPtr.Zero)
            id_parseJson_Lorg_json_JSONObject_ = JNIEnv.GetStaticMethodID(class_ref, "parseJson", "(Lorg/json/JSONObject;)Lcom/umeng/socialize/bean/UMComment;");
        // The JSONObject is passed as a JValue argument, and the returned local reference is
        // wrapped as a UMComment owned by the wrapper.
        return GetObject<global::Com.Umeng.Socialize.Bean.UMComment>(JNIEnv.CallStaticObjectMethod(class_ref, id_parseJson_Lorg_json_JSONObject_, new JValue(p0)), JniHandleOwnership.TransferLocalRef);
    }
}
