// Stand-in of Xamarin's Android.Runtime.JNINativeWrapper: the callbacks Java would call are plain managed delegates here.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate (Delegate dlg)
		{
			if (dlg == null)
				throw new ArgumentNullException ("dlg");
			return dlg;
		}
	}
}
