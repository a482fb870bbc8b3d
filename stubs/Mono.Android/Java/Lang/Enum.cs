// Stand-in of Java.Lang.Enum: the base of bound Java enums (their constants are Java-side objects).
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Enum", DoNotGenerateAcw=true)]
	public abstract partial class Enum : Java.Lang.Object
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
