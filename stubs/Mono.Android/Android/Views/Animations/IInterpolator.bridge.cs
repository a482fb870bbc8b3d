// Stand-in of Android.Views.Animations.IInterpolator (android.view.animation.Interpolator), as the SlidingMenu
// binding names it.
using Android.Runtime;

namespace Android.Views.Animations
{
	[Register ("android/view/animation/Interpolator")]
	public partial interface IInterpolator : IJavaObject
	{
	}
}
