// Stand-in of Android.Widget.PopupWindow: a window with a content view shown under an anchor view, on the
// screen dump over the anchor's activity.
using System;
using System.Text;
using Android.App;
using Android.Runtime;
using Android.StandIn;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/PopupWindow", DoNotGenerateAcw=true)]
	public partial class PopupWindow : Java.Lang.Object, IShownWindow
	{
		Activity owner;

		public PopupWindow (View contentView, int width, int height)
		{
			ContentView = contentView;
			Width = width;
			Height = height;
		}

		public View ContentView { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }

		Activity IShownWindow.Owner {
			get { return owner; }
		}

		void IShownWindow.Describe (StringBuilder sb)
		{
			sb.AppendLine ("[popup " + Width + "x" + Height + "]");
		}

		public bool IsShowing {
			get { return Device.IsShowing (this); }
		}

		public void ShowAsDropDown (View anchor, int xoff, int yoff)
		{
			if (IsShowing)
				return;
			owner = anchor.Context as Activity;
			Device.Show (this);
		}

		public void Dismiss ()
		{
			Device.Hide (this);
		}
	}
}
