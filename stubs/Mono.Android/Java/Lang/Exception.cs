// Stand-in of Java.Lang.Exception (Xamarin maps Java exceptions to managed ones).
namespace Java.Lang
{
	public partial class Exception : System.Exception
	{
		public Exception ()
		{
		}

		public Exception (string message) : base (message)
		{
		}
	}
}
