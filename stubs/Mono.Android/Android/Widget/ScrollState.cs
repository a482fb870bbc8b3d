// Stand-in of Android.Widget.ScrollState: what a list's scroll listener hears.
namespace Android.Widget
{
	public enum ScrollState
	{
		Idle = 0,
		TouchScroll = 1,
		Fling = 2,
	}
}
