// Stand-in of the WeChat SDK (com.tencent.mm.sdk.modelpay): the WeChat Pay request.
using Com.Tencent.MM.Sdk.Modelbase;

namespace Com.Tencent.MM.Sdk.Modelpay
{
	/// <summary>Asks WeChat to pay a prepaid order. The stand-in never pays it.</summary>
	public class PayReq : BaseReq
	{
		public string AppId { get; set; }
		public string PartnerId { get; set; }
		public string PrepayId { get; set; }
		public string NonceStr { get; set; }
		public string TimeStamp { get; set; }
		public string PackageValue { get; set; }
		public string Sign { get; set; }

		internal override string Describe ()
		{
			return "pay, app " + AppId + ", partner " + PartnerId + ", prepay id " + PrepayId + ", package " + PackageValue;
		}
	}
}
