// Stand-in of a phone with or without a camera app (what answers the IMAGE_CAPTURE action).
namespace Android.StandIn
{
	public static partial class Device
	{
		/// <summary>Whether the phone has a camera app; false removes it, so nothing handles IMAGE_CAPTURE.</summary>
		public static bool HasCamera {
			get { return systemActivities.ContainsKey ("android.media.action.IMAGE_CAPTURE"); }
			set {
				if (value)
					systemActivities ["android.media.action.IMAGE_CAPTURE"] = typeof (CameraActivity);
				else
					systemActivities.Remove ("android.media.action.IMAGE_CAPTURE");
			}
		}
	}
}
