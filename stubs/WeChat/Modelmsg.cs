// Stand-in of the WeChat SDK (com.tencent.mm.sdk.modelmsg): sign-in (SendAuth) and share (SendMessageToWX) messages.
using Com.Tencent.MM.Sdk.Modelbase;

namespace Com.Tencent.MM.Sdk.Modelmsg
{
	public class SendAuth
	{
		/// <summary>Asks WeChat to sign the person in (OAuth).</summary>
		public class Req : BaseReq
		{
			public string Scope { get; set; }
			public string State { get; set; }

			internal override string Describe ()
			{
				return "sign-in, scope " + Scope + ", state " + State;
			}
		}

		public class Resp : BaseResp
		{
			public string Code { get; set; }
		}
	}

	public class SendMessageToWX
	{
		/// <summary>Asks WeChat to share a message to a chat or to the moments timeline.</summary>
		public class Req : BaseReq
		{
			public const int WXSceneSession = 0;
			public const int WXSceneTimeline = 1;

			public int Scene { get; set; }
			public WXMediaMessage Message { get; set; }

			internal override string Describe ()
			{
				string to = Scene == WXSceneTimeline ? "timeline" : "chat";
				if (Message == null)
					return "share to " + to + " with no message";
				return "share to " + to + ": " + Message.Describe ();
			}
		}
	}

	public class WXMediaMessage
	{
		/// <summary>The content a message carries (a web page here).</summary>
		public interface IMediaObject
		{
		}

		readonly IMediaObject mediaObject;

		public WXMediaMessage (IMediaObject mediaObject)
		{
			this.mediaObject = mediaObject;
		}

		public string Title { get; set; }
		public string Description { get; set; }
		public byte[] ThumbData { get; set; }

		internal string Describe ()
		{
			return "\"" + Title + "\" (" + Description + ") " + ((mediaObject as WXWebpageObject)?.WebpageUrl ?? "") +
				", thumbnail " + (ThumbData == null ? 0 : ThumbData.Length) + " bytes";
		}
	}

	public class WXWebpageObject : WXMediaMessage.IMediaObject
	{
		public string WebpageUrl { get; set; }
	}
}
