// Stand-in of the phone's hardware and SIM: screen size and density, Android version, phone number.
using Android.OS;

namespace Android.StandIn
{
	public static partial class Device
	{
		public static int ScreenWidth { get; set; } = 480;
		public static int ScreenHeight { get; set; } = 800;
		public static float Density { get; set; } = 1.5f;

		/// <summary>The Android version the device reports (Build.VERSION.SdkInt).</summary>
		public static BuildVersionCodes SdkVersion { get; set; } = BuildVersionCodes.JellyBean;

		/// <summary>The SIM's number (TelephonyManager.Line1Number); none by default, as on most SIMs.</summary>
		public static string PhoneNumber { get; set; } = System.Environment.GetEnvironmentVariable ("ANDROID_PHONE_NUMBER");
	}
}
