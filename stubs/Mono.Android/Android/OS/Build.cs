// Stand-in of Android.OS.Build: the device's Android version (a setting of the device).
namespace Android.OS
{
	public static partial class Build
	{
		public static partial class VERSION
		{
			public static BuildVersionCodes SdkInt {
				get { return Android.StandIn.Device.SdkVersion; }
			}
		}
	}

	public enum BuildVersionCodes
	{
		Froyo = 8,
		GingerbreadMr1 = 10,
		IceCreamSandwich = 14,
		JellyBean = 16,
	}
}
