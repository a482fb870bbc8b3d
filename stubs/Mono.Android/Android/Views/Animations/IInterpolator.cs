// Stand-in of Android.Views.Animations.IInterpolator: maps an animation's elapsed fraction to its progress
// (the SlidingMenu binding's canvas transformers take one).
using Android.Runtime;

namespace Android.Views.Animations
{
	[Register ("android/view/animation/Interpolator", DoNotGenerateAcw=true)]
	public interface IInterpolator : IJavaObject
	{
		float GetInterpolation (float input);
	}
}
