// Stand-in of Android.Views' small enums: ViewStates, ScrollbarStyles.
namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum ScrollbarStyles
	{
		InsideOverlay = 0,
		InsideInset = 16777216,
		OutsideOverlay = 33554432,
		OutsideInset = 50331648,
	}
}
