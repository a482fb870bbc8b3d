// Stand-in of Java.Lang.Object's implicit conversions from .NET values, as Xamarin has them.
namespace Java.Lang
{
	public partial class Object
	{
		public static implicit operator Object (string value)
		{
			return value == null ? null : new String (value);
		}

		public static implicit operator Object (int value)
		{
			return new Integer (value);
		}
	}
}
