// Stand-in of Android.OS.Bundle.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Bundle", DoNotGenerateAcw=true)]
	public partial class Bundle : Java.Lang.Object
	{
		public Bundle ()
		{
		}
	}
}
