// Stand-in of Java.Lang.String: a Java string as an object (its Java side is the text).
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/String", DoNotGenerateAcw=true)]
	public sealed partial class String : Java.Lang.Object
	{
		public String (string original) : base (JNIEnv.NewString (original ?? throw new ArgumentNullException ("original")), JniHandleOwnership.TransferLocalRef)
		{
		}

		internal String (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public override string ToString ()
		{
			return (string) JNIEnv.Find (Handle).JavaSide;
		}
	}
}
