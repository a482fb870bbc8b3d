// Stand-in of Android.Widget.ListView: taking a footer view off the list again.
using Android.Views;

namespace Android.Widget
{
	public partial class ListView
	{
		public bool RemoveFooterView (View v)
		{
			if (!footers.Remove (v))
				return false;
			Build ();
			return true;
		}
	}
}
