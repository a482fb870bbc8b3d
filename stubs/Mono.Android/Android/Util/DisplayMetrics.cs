// Stand-in of Android.Util.DisplayMetrics: the screen's size and density (device settings).
using Android.Runtime;

namespace Android.Util
{
	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw=true)]
	public partial class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Density { get; set; }
	}
}
