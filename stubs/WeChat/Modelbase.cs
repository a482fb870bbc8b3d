// Stand-in of the WeChat SDK (com.tencent.mm.sdk.modelbase): the base request and response types.
namespace Com.Tencent.MM.Sdk.Modelbase
{
	/// <summary>A request the app hands to WeChat.</summary>
	public abstract class BaseReq
	{
		public string Transaction { get; set; }

		/// <summary>How the WeChat stand-in records the request.</summary>
		internal abstract string Describe ();
	}

	/// <summary>A reply WeChat sends back to the app.</summary>
	public abstract class BaseResp
	{
		public string OpenId { get; set; }
		public string ErrStr { get; set; }
	}
}
