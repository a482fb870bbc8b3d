// Stand-in of Java.Lang.Integer: a boxed Java int (its Java side is the int itself).
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Integer", DoNotGenerateAcw=true)]
	public sealed partial class Integer : Java.Lang.Object
	{
		public Integer (int value) : base (JNIEnv.HandleOf (value), JniHandleOwnership.TransferLocalRef)
		{
		}

		internal Integer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public int IntValue ()
		{
			return (int) JNIEnv.Find (Handle).JavaSide;
		}
	}
}
