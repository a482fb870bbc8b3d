// Stand-in of Android.Widget.Gallery: the app only declares a field of this type.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/Gallery", DoNotGenerateAcw=true)]
	public class Gallery : ViewGroup
	{
		public Gallery (Context context) : base (context)
		{
		}

		public Gallery (Context context, IAttributeSet attrs) : base (context, attrs)
		{
		}
	}
}
