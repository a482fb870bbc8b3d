// Stand-in of the WeChat SDK (com.tencent.mm.sdk.openapi): the API object the app talks to WeChat through.
// Each request is recorded on the device; WeChat itself is not here, so no sign-in, share confirmation
// or payment ever comes back to the app.
using Android.Content;
using Com.Tencent.MM.Sdk.Modelbase;

namespace Com.Tencent.MM.Sdk.Openapi
{
	public interface IWXAPIEventHandler
	{
		void OnReq (BaseReq req);
		void OnResp (BaseResp resp);
	}

	public interface IWXAPI
	{
		bool RegisterApp (string appId);
		bool SendReq (BaseReq req);
		bool HandleIntent (Intent intent, IWXAPIEventHandler handler);
	}

	public static class WXAPIFactory
	{
		public static IWXAPI CreateWXAPI (Context context, string appId)
		{
			return new WXApi (appId);
		}
	}

	class WXApi : IWXAPI
	{
		string appId;

		public WXApi (string appId)
		{
			this.appId = appId;
		}

		public bool RegisterApp (string appId)
		{
			this.appId = appId;
			Android.StandIn.Device.Report ("WeChat: app registered as " + appId);
			return true;
		}

		/// <summary>Hands the request to WeChat: it is recorded and WeChat never answers.</summary>
		public bool SendReq (BaseReq req)
		{
			if (req == null)
				return false;
			Android.StandIn.Device.Report ("WeChat request (app " + appId + "): " + req.Describe ());
			return true;
		}

		/// <summary>Reads a reply that WeChat sent in an intent. WeChat never replies here, so no intent
		/// carries one and the handler is never called.</summary>
		public bool HandleIntent (Intent intent, IWXAPIEventHandler handler)
		{
			return false;
		}
	}
}
