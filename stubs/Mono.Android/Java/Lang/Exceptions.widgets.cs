// Stand-in of the Java exceptions the view stand-ins throw, as Xamarin maps them
// (java.lang.IllegalArgumentException, java.lang.IllegalStateException, java.lang.UnsupportedOperationException).
namespace Java.Lang
{
	public partial class IllegalArgumentException : Exception
	{
		public IllegalArgumentException (string message) : base (message)
		{
		}
	}

	public partial class IllegalStateException : Exception
	{
		public IllegalStateException (string message) : base (message)
		{
		}
	}

	public partial class UnsupportedOperationException : Exception
	{
		public UnsupportedOperationException (string message) : base (message)
		{
		}
	}
}
