// Stand-in of Android.App.Application: the app's process-wide context.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Application", DoNotGenerateAcw=true)]
	public partial class Application : Context
	{
		public Application ()
		{
		}

		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public override Context ApplicationContext {
			get { return this; }
		}
	}
}
