// Stand-in of the Java side of the SlidingMenu library (com.slidingmenu.lib): an activity's menu keeps the view
// behind the content, its width and whether it shows; the screen dump shows the behind view while it is open.
using System.Reflection;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.StandIn.JavaSide
{
	[JavaClass ("com/slidingmenu/lib/SlidingMenu")]
	public class SlidingMenu
	{
		public View Behind { get; private set; }
		public int BehindWidth { get; private set; }
		public bool IsMenuShowing { get; private set; }

		internal void setMenu (View view)
		{
			Behind = view;
		}

		public void setBehindWidth (int width)
		{
			BehindWidth = width;
		}

		public void toggle (bool animate)
		{
			IsMenuShowing = !IsMenuShowing;
		}
	}

	[JavaClass ("com/slidingmenu/lib/app/SlidingActivity")]
	public class SlidingActivity
	{
		static SlidingActivity ()
		{
			Device.OpenSideMenu = activity => {
				var side = JNIEnv.JavaSideOf (activity) as SlidingActivity;
				return side != null && side.menu != null && side.menu.IsMenuShowing ? side.menu.Behind : null;
			};
		}

		SlidingMenu menu;

		/// <summary>As SlidingActivity.onCreate: Activity.onCreate, then the menu of this activity.</summary>
		public void onCreate (Bundle savedInstanceState)
		{
			var activity = (Android.App.Activity) JNIEnv.PeerOf (this);
			typeof (Android.App.Activity).GetMethod ("OnCreate", BindingFlags.Instance | BindingFlags.NonPublic, null, new [] { typeof (Bundle) }, null)
				.Invoke (activity, new object [] { savedInstanceState });
			menu = new SlidingMenu ();
		}

		public void setBehindContentView (View view)
		{
			if (menu == null)
				throw new System.NullReferenceException ("setBehindContentView before onCreate");
			menu.setMenu (view);
		}

		public SlidingMenu getSlidingMenu ()
		{
			return menu;
		}
	}
}
