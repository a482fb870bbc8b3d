// Stand-in of Xamarin's Android.Runtime.ResourceIdManager: the ids in Resource.designer.cs are final here.
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}
