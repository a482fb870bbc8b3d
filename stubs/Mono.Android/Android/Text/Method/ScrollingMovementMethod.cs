// Stand-in of Android.Text.Method.ScrollingMovementMethod (+ IMovementMethod): makes a TextView scroll its text.
using Android.Runtime;

namespace Android.Text.Method
{
	[Register ("android/text/method/MovementMethod", DoNotGenerateAcw=true)]
	public interface IMovementMethod : IJavaObject
	{
	}

	/// <summary>
	/// Only Instance exists here; Android's class has the touch and key handling that scrolls.
	/// </summary>
	[Register ("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw=true)]
	public class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
		static ScrollingMovementMethod instance;

		public static IMovementMethod Instance {
			get { return instance ?? (instance = new ScrollingMovementMethod ()); }
		}
	}
}
