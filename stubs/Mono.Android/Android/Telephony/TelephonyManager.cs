// Stand-in of Android.Telephony.TelephonyManager: the SIM's phone number is a device setting.
using Android.Runtime;

namespace Android.Telephony
{
	[Register ("android/telephony/TelephonyManager", DoNotGenerateAcw=true)]
	public partial class TelephonyManager : Java.Lang.Object
	{
		public string Line1Number {
			get { return Android.StandIn.Device.PhoneNumber; }
		}
	}
}
