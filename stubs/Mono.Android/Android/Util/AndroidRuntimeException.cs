// Stand-in of Android.Util.AndroidRuntimeException.
namespace Android.Util
{
	/// <summary>
	/// Only the message constructor exists here.
	/// </summary>
	public class AndroidRuntimeException : Java.Lang.Exception
	{
		public AndroidRuntimeException (string message) : base (message)
		{
		}
	}
}
