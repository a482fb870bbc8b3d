/*
 * Runs a WeChat payment for one order whose id, notify URL, price and newspaper name and id arrive
 * as Intent extras. OnCreate fills the price, order number and product labels and blocks the
 * screen with a login prompt when no user is logged in. The pay button asks bapi.WXByPay for
 * signed payment fields, registers the returned app id with the WeChat SDK and sends a PayReq on a
 * worker thread. If the send succeeds, the ll_pay panel appears, and its yes button checks the
 * order with the server on another thread. The flags rtnpay and rtnjson pass each worker result to
 * the RunOnUiThread callback that reads it.
 */
using System;
using System.Runtime;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.Json;
using Com.Tencent.MM.Sdk;
using Com.Tencent.MM.Sdk.Openapi;
using Com.Tencent.MM.Sdk.Modelpay;
using Com.Tencent.MM.Sdk.Modelmsg;
using TorleVex;


// 用于处理微信相关功能,相关集成需要先申请自己的微信AppId

namespace lorvetia
{
    [Activity(Label = "PayActivity",ScreenOrientation=ScreenOrientation.Portrait)]
    public class PayActivity : Activity
    {
        private TorleVex.Data.UserInfo uInfo=new TorleVex.Data.UserInfo();
		private TorleVex.userAPI uAPI = new TorleVex.userAPI();
		private TorleVex.businessAPI bapi=new TorleVex.businessAPI();
		private TorleVex.userAPI uapi=new TorleVex.userAPI();
        private string notifyurl=string.Empty;
        private string  orderid =string.Empty;
        private string newspapername=string.Empty;
        private string newspaperid=string.Empty;
        private string pname =string.Empty;
        private IWXAPI api;
		private float price;
        private TextView tv_pname;
        private bool rtnpay;
        private bool rtnjson;
        private LinearLayout ll_pay;
        /// <summary>
        /// 重写以处理从微信回调的请求
        /// </summary>
        /// <param name="intent">Intent.</param>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(Intent);
            SendAuth.Resp r = new SendAuth.Resp();
            Toast.MakeText(this, "AAAA" + r.Code, ToastLength.Short).Show();
            Toast.MakeText(this, "BBBB" + r.ErrStr, ToastLength.Short).Show();
        }
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);			
			SetContentView (Resource.Layout.PayLayout);			
			orderid = Intent.GetStringExtra ("orderid");
            notifyurl=Intent.GetStringExtra("notifyurl");
			// float.Parse throws if the "price" extra is missing or not a number, so the launching
			// Intent must always supply it.
			price = float.Parse(Intent.GetStringExtra("price"));
            newspapername =Intent.GetStringExtra("newspapername");
            newspaperid =Intent.GetStringExtra("newspaperid");
			// A null user is replaced by an empty UserInfo so that the userid check below cannot
			// dereference null.
			uInfo = uAPI.GetCurrentLoginUser() ?? new TorleVex.Data.UserInfo();
                        
            // The dialog cannot be cancelled, so its OK button is the only way out, and it leads
            // to the login screen. The rest of OnCreate still runs behind the dialog.
            if (uInfo.userid==null)
            {
    			AlertDialog.Builder tishiDialog=new AlertDialog.Builder(this);
    			tishiDialog.SetMessage("你还未登陆,或登录过时,请先登录！");
    			tishiDialog.SetPositiveButton("确定",OkClickLogin);
                tishiDialog.SetCancelable(false);           
    			tishiDialog.Create().Show();		
            }

            var tv_price = FindViewById<TextView>(Resource.Id.tv_price);
            tv_price.Text = "￥    "+ price;

            var tv_orderid = FindViewById<TextView>(Resource.Id.tv_orderid);
            tv_orderid.Text = "我读报订单号：" + orderid;

            tv_pname = FindViewById<TextView>(Resource.Id.tv_pname);
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even number.
            // A price of 9.6 or 10.4 becomes 10 and is labelled as the site-wide monthly plan,
            // while 10.6 becomes 11 and shows the newspaper name.
            tv_pname.Text = Convert.ToInt32(price)==10?"全站包月":newspapername;
            // pname repeats the label logic because it is the product name sent to WXByPay.
            pname = Convert.ToInt32(price)==10?"全站包月":newspapername;

            var btn_pay = FindViewById<ImageView>(Resource.Id.btn_pay);
            btn_pay.Click += Btn_Pay_Click;

            //微信支付确认框
            ll_pay= FindViewById<LinearLayout>(Resource.Id.ll_pay);
            var ask_yes=FindViewById<ImageView>(Resource.Id.ask_yes);
            ask_yes.Click+=OkPay;

			var ask_no=FindViewById<ImageView>(Resource.Id.ask_no);
            ask_no.Click+=(object sender, EventArgs e)=>{
                ll_pay.Visibility=ViewStates.Gone;
            };
		}

		protected void Btn_Pay_Click(object sender, EventArgs e)
		{
            // If this returns null, nothing happens and the user sees no message.
            var wxpaydata = bapi.WXByPay(pname, orderid, price, 11);
             String appId =string.Empty;
            if(wxpaydata!=null)
            {
                 // Every PayReq field is read by key from the same server response, so the key
                 // names must match what WXByPay returns.
                 appId =  ExtensionJson2Model.GetValue(wxpaydata, "appid");
                // 将该app注册到微信                
                api = WXAPIFactory.CreateWXAPI(this,null);
                api.RegisterApp(appId);
                // 以下内容是依照文档填写即可
                PayReq req = new PayReq();
                req.AppId = appId; //传入appid,微信app的appid
                req.PartnerId = ExtensionJson2Model.GetValue(wxpaydata, "partnerid"); // 商户id,
                req.PrepayId = ExtensionJson2Model.GetValue(wxpaydata, "prepayid"); // 预付单id
                req.NonceStr = ExtensionJson2Model.GetValue(wxpaydata, "noncestr"); // 随机串，防重发
                req.TimeStamp = ExtensionJson2Model.GetValue(wxpaydata, "timestamp");  // 时间戳
                req.PackageValue =ExtensionJson2Model.GetValue(wxpaydata, "package"); //固定值Sign=WXPay
                req.Sign =ExtensionJson2Model.GetValue(wxpaydata, "sign");// 签名
                
                // The progress dialog is dismissed in the UI callback on both the success and the
                // failure branch.
                ProgressDialog progressDialog=ProgressDialog.Show(this,null,"正在跳转微信支付中...",true);
				 
               // SendReq runs off the UI thread. Its result is stored in rtnpay and then read back
               // on the UI thread.
               new System.Threading.Thread(new System.Threading.ThreadStart(delegate {
                    rtnpay=api.SendReq(req);    //发送支付请求                   
					RunOnUiThread(()=>{

                            if(rtnpay)
                            {
                                // A successful SendReq only means the request reached WeChat. The
                                // panel lets the user confirm afterwards, and its yes button then
                                // checks the real payment state.
                                ll_pay.Visibility=ViewStates.Visible;
                            }else
                            {
                                Toast.MakeText(this,"支付失败,请重试！",ToastLength.Short).Show();
                            }
						progressDialog.Dismiss();
					});
                })).Start(); 
			}
		}
        
        /// <summary>
        /// Hides the confirm panel, then asks the server through CheckOrderAuth whether the order
        /// is paid. A true result is the only thing that counts as a completed payment.
        /// </summary>
        private void OkPay(object sender, EventArgs e)
		{                        
              ll_pay.Visibility=ViewStates.Gone;       
            try
            {			
					ProgressDialog progressDialogB=ProgressDialog.Show(this,null,"支付结果确认中...",true);
					 
					new System.Threading.Thread(new System.Threading.ThreadStart(delegate {
						
						rtnjson=uapi.CheckOrderAuth(orderid);

						//更新界面
						 RunOnUiThread(()=>{
							progressDialogB.Dismiss();			
							if(rtnjson==true)
							{
								Toast.MakeText(this, "支付完成！", ToastLength.Short).Show();
                                // On success, rtnwxpay = 1 is written to a private preferences
                                // file and committed before Finish closes the screen.
                                ISharedPreferences prefs =GetSharedPreferences("DranoRioSetWeiXinPay",FileCreationMode.Private);
	                            ISharedPreferencesEditor PreferencesEditor =  prefs.Edit(); 
	                            PreferencesEditor.PutInt("rtnwxpay",1);
				                PreferencesEditor.Commit(); 
                                Finish();
							}else
							{
								Toast.MakeText(this, "支付失败！", ToastLength.Short).Show();
							}      
						});	
					})).Start(); 
            }
            catch (Exception ex)
            {
                // This catch covers only showing the dialog and starting the thread. An exception
                // thrown inside the worker delegate is not caught here.
                Toast.MakeText(this, "支付失败！Error:"+ex.Message, ToastLength.Short).Show();
            }
		}

		/// <summary>
		/// Closes this screen first and then opens LoginRegActivity, so the user does not come back
		/// to an unpaid order screen with no login.
		/// </summary>
		private void OkClickLogin(object sender, DialogClickEventArgs e)
		{
				Finish();
				Intent intent = new Intent (this, typeof(LoginRegActivity));
				StartActivity(intent);
		}
    }
}
