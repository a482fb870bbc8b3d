// Stand-in of Android.Views.Display and IWindowManager: the device's one screen.
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Views
{
	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	[Register ("android/view/Display", DoNotGenerateAcw=true)]
	public partial class Display : Java.Lang.Object
	{
		internal static readonly IWindowManager WindowManager = new Manager ();

		/// <summary>
		/// Sets only width, height and density, where Android also fills densityDpi, xdpi and ydpi.
		/// </summary>
		public void GetMetrics (DisplayMetrics outMetrics)
		{
			outMetrics.WidthPixels = Device.ScreenWidth;
			outMetrics.HeightPixels = Device.ScreenHeight;
			outMetrics.Density = Device.Density;
		}

		sealed class Manager : Java.Lang.Object, IWindowManager
		{
			readonly Display display = new Display ();

			public Display DefaultDisplay {
				get { return display; }
			}
		}
	}
}
