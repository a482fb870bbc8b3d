// Stand-in of Android.OS.IBinder and IInterface (a window token is a binder).
using Android.Runtime;

namespace Android.OS
{
	public interface IBinder : IJavaObject
	{
	}

	public interface IInterface : IJavaObject
	{
		IBinder AsBinder ();
	}
}
