// Stand-in of Android.Views.ViewGroup.LayoutParams, the type the SlidingMenu binding names (the rest of ViewGroup
// is the widget stand-in's).
using System;
using Android.Runtime;

namespace Android.Views
{
	public partial class ViewGroup
	{
		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw=true)]
		public partial class LayoutParams : Java.Lang.Object
		{
		}
	}
}
