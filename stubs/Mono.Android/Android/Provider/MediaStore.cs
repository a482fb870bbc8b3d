// Stand-in of Android.Provider.MediaStore: the camera intent's output extra.
namespace Android.Provider
{
	public static partial class MediaStore
	{
		public const string ExtraOutput = "output";
	}
}
