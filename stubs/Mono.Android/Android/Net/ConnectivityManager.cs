// Stand-in of Android.Net.ConnectivityManager: reports a network unless the device is switched offline.
using System;
using Android.Runtime;

namespace Android.Net
{
	[Register ("android/net/ConnectivityManager", DoNotGenerateAcw=true)]
	public class ConnectivityManager : Java.Lang.Object
	{
		public NetworkInfo ActiveNetworkInfo {
			get { return Android.StandIn.Device.Online ? new NetworkInfo () : null; }
		}
	}

	[Register ("android/net/NetworkInfo", DoNotGenerateAcw=true)]
	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected {
			get { return Android.StandIn.Device.Online; }
		}
	}
}
