// Stand-in of the Java side of the Umeng social SDK (com.umeng.socialize): the SHARE_MEDIA platforms and the share
// service, which records each share (platform, text, image size) on the device instead of posting it.
using Android.Content;

namespace Android.StandIn.JavaSide
{
	[JavaClass ("com/umeng/socialize/bean/SHARE_MEDIA")]
	public sealed class SHARE_MEDIA
	{
		public static readonly SHARE_MEDIA SINA = new SHARE_MEDIA ("sina");
		public static readonly SHARE_MEDIA TENCENT = new SHARE_MEDIA ("tencent");

		readonly string name;

		SHARE_MEDIA (string name)
		{
			this.name = name;
		}

		public override string ToString ()
		{
			return name;
		}
	}

	[JavaClass ("com/umeng/socialize/controller/UMServiceFactory")]
	public static class UMServiceFactory
	{
		public static void shareTo (Context context, SHARE_MEDIA platform, string text, byte [] image)
		{
			if (context == null || platform == null)
				throw new System.NullReferenceException ("shareTo needs a context and a platform");
			Device.Report ("Umeng share to " + platform + ": " + text + " (image " + (image == null ? "none" : image.Length + " bytes") + ")");
		}
	}
}
