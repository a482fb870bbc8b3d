/*
 * Runs the sign-in screen, which holds a login panel and a registration panel in one layout and
 * switches between them by visibility. OnCreate binds the views, records network availability
 * once, wires the click handlers and last calls PwdCheck to refill saved credentials. Login and
 * registration each validate fields on the UI thread, call userAPI on a worker thread, store the
 * result in loginuser and read it back inside RunOnUiThread to dismiss the progress dialog and
 * react. WeChat sign-in sends an authorization request through the SDK and gets the reply through
 * OnNewIntent and the IWXAPIEventHandler callbacks.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Views.Animations;
using Android.Content.PM;
using Com.Tencent.MM.Sdk.Modelbase;
using Com.Tencent.MM.Sdk.Modelmsg;
using Com.Tencent.MM.Sdk.Openapi;
using System.Threading;
using TorleVex;
using TorleVex.Model;

namespace lorvetia
{
	[Activity (Label = "LoginRegActivity", ScreenOrientation = ScreenOrientation.Portrait)]				
	public class LoginRegActivity : Activity,IWXAPIEventHandler
	{
		/// <summary>
		/// Result of the latest Login or Register call; written on the worker thread and read only
		/// in the UI action queued right after it.
		/// </summary>
		private loginUser loginuser;
		private Button Iv_Login,Iv_reg;
		private EditText Et_phone,Et_pwd;
		private TextView Tv_Tit;
		private EditText phone;
		private EditText pwd;
		private EditText confirmpwd;
		private RelativeLayout Rl_Login;
		private LinearLayout Ll_Login,Rl_Reg;
		private CheckBox Cb_Check;
		/// <summary>
		/// Set once in OnCreate; both click handlers use this stored value and do not recheck
		/// connectivity.
		/// </summary>
		private bool isNetWork;
		private TorleVex.userAPI userapi = new TorleVex.userAPI ();
		public override bool OnKeyDown (Keycode keyCode, KeyEvent e)
		{
			// Back closes the screen and consumes the key, so the base handler never sees it.
			if (keyCode == Keycode.Back) {
				Finish ();	
				return true;
			}	
			return base.OnKeyDown (keyCode, e);
		}
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (lorvetia.Resource.Layout.login);
			ImageView back= FindViewById<ImageView> (lorvetia.Resource.Id.back_image);
			back.Click += delegate {
				this.Finish();
			};
			TextView Tv_Reg= FindViewById<TextView>(lorvetia.Resource.Id.registir_user_name_editText);
			Rl_Login= FindViewById<RelativeLayout> (Resource.Id.Rl_Login);
			Ll_Login= FindViewById<LinearLayout> (Resource.Id.Ll_Login);
			Rl_Reg= FindViewById<LinearLayout> (Resource.Id.Rl_Regist);
			Iv_Login = FindViewById<Button> (Resource.Id.Iv_Login);
			Iv_reg = FindViewById<Button> (Resource.Id.Iv_reg);
			Tv_Tit= FindViewById<TextView> (Resource.Id.tvtitle);
			isNetWork = TorleVex.WebHelper.CheckNetWork (this);
			Et_phone= FindViewById<EditText> (Resource.Id.phone);
			Et_pwd= FindViewById<EditText> (Resource.Id.pwd);
			Cb_Check= FindViewById<CheckBox> (Resource.Id.Cb_Check);
			Iv_Login.Click += Iv_Login_Click;
			// Opening registration hides both login containers, shows the registration panel and
			// retitles the header; a successful Register switches the same views back.
			Tv_Reg.Click+= delegate {
				Rl_Reg.Visibility=ViewStates.Visible;
				Rl_Login.Visibility=ViewStates.Gone;
				Ll_Login.Visibility=ViewStates.Gone;
				Tv_Tit.SetText("注册",TextView.BufferType.Normal);	
			};
			phone = FindViewById<EditText> (Resource.Id.registir_phone_editText);
			pwd = FindViewById<EditText> (Resource.Id.registir_password_editText);
			confirmpwd = FindViewById<EditText> (Resource.Id.registir_ok_password_editText);
			Iv_reg.Click += Iv_reg_Click;
			FindViewById<ImageView> (Resource.Id.wx_login).Click += WX_Login_Click;
			// Must run after Cb_Check, Et_phone and Et_pwd are bound, because it writes into them.
			PwdCheck ();
		}
		protected void Iv_Login_Click (object sender, EventArgs e)
		{
			if (!isNetWork) {
				Toast.MakeText (this, "网络不给力", ToastLength.Short).Show ();
				return;
			}
			if (string.IsNullOrEmpty (Et_phone.Text)) {
				Toast.MakeText (this, "用户名不能为空", ToastLength.Short).Show ();
				return;
			}
			if (string.IsNullOrEmpty (Et_pwd.Text)) {
				Toast.MakeText (this, "密码不能为空", ToastLength.Short).Show ();
				return;
			}
			// When checked, the entered name and password are stored in private preferences for
			// PwdCheck to restore on the next launch; when unchecked, both keys are removed so
			// nothing is refilled.
			if (Cb_Check.Checked) {
				ISharedPreferences preferences = GetSharedPreferences ("DranoRioLoginpwdd", FileCreationMode.Private);
				ISharedPreferencesEditor editor = preferences.Edit ();
				editor.PutString ("username", Et_phone.Text);	
				editor.PutString ("userpwd", Et_pwd.Text);	
				editor.Commit ();
			} else {
				GetSharedPreferences ("DranoRioLoginpwdd", FileCreationMode.Private).Edit ().Remove ("username").Remove ("userpwd").Commit ();
			}
			
			ProgressDialog dialog = ProgressDialog.Show (this, null, "加载中...", true);
			// The network call runs off the UI thread; the dialog stays up until the queued UI
			// action dismisses it.
			new Thread (new ThreadStart (delegate {  
				loginuser = userapi.Login (Et_phone.Text, Et_pwd.Text, true);
				RunOnUiThread(new Action(() =>
				{
					dialog.Dismiss();
					// Success is judged only by a non-empty uid; on success the screen closes,
					// otherwise the dialog is gone and the user can retry.
					if (loginuser.uid!=null&&loginuser.uid.Length!=0)
					{
						this.Finish();
					}
					else
					{
						Toast.MakeText (this,"登录失败，请输入正确的用户名或密码",ToastLength.Short).Show ();
					}
				}));
			})).Start (); 
		}
			
		protected void Iv_reg_Click (object sender, EventArgs e)
		{
			if (!isNetWork) {
				Toast.MakeText (this, "网络不给力", ToastLength.Short).Show ();
				return;
			}
			// Length is checked first, so an empty or five-character password gets this message
			// rather than the empty-field one.
			if (pwd.Text.Length < 6) {
				Toast.MakeText (this, "密码输入格式错误，请重试！", ToastLength.Short).Show ();
				return;
			} 
			if (string.IsNullOrEmpty (phone.Text)) {
				Toast.MakeText (this, "用户名不能为空", ToastLength.Short).Show ();
				return;
			}
			if (string.IsNullOrEmpty (pwd.Text)) {
				Toast.MakeText (this, "密码不能为空", ToastLength.Short).Show ();
				return;
			}
			if (pwd.Text != confirmpwd.Text) {
				Toast.MakeText (this, "两次密码输入不一致，请重新输入", ToastLength.Short).Show ();
				return;
			}
			ProgressDialog dialog = ProgressDialog.Show (this, null, "加载中...", true);
			new Thread (new ThreadStart (delegate {  
				
			loginuser=userapi.Register (phone.Text, pwd.Text, true);
			RunOnUiThread(new Action(() =>
			{				
				dialog.Dismiss();
				 // Error number 10001 gets its own message; any other result counts as success
				 // only when uid is non-empty.
				 if (loginuser.errno!="10001")
				 {
				 	if (loginuser.uid!=null&&loginuser.uid.Length!=0)
			       {
					 	    Rl_Reg.Visibility=ViewStates.Gone;
							Rl_Login.Visibility=ViewStates.Visible;
							Ll_Login.Visibility=ViewStates.Visible;
							Tv_Tit.SetText("登录",TextView.BufferType.Normal);	
							Toast.MakeText (this,"注册成功",ToastLength.Short).Show ();
				     }
			        else
					{
						Toast.MakeText (this,"注册失败，请重新注册",ToastLength.Short).Show ();
					}
				 }
				 else
				 {
						Toast.MakeText (this,"注册失败，用户名已存在！",ToastLength.Short).Show ();
				 }
			}));
			})).Start (); 
						
		}
		
		protected void OnSearchKeypress (object sender, View.KeyEventArgs e)
		{
			if (e.KeyCode == Keycode.Enter) {
				if (Et_pwd.Focusable){
					Iv_Login.PerformClick();
				}
				else if (confirmpwd.Focusable){
					Iv_reg.PerformClick();
				}
			} 
			else {
				e.Handled = false;
			}
		}
		
		public void PwdCheck ()
		{
			// Fills the login fields only when both a saved name and a saved password are present;
			// if either is missing, the fields and checkbox keep their layout defaults.
			ISharedPreferences preferences = GetSharedPreferences ("DranoRioLoginpwdd", FileCreationMode.Private);
			string loginname = preferences.GetString ("username", System.String.Empty);
			string loginpwd = preferences.GetString ("userpwd", System.String.Empty);
			if (!string.IsNullOrEmpty (loginname) && !string.IsNullOrEmpty (loginpwd)) {
				Cb_Check.Checked = true;
				Et_phone.SetText (loginname, TextView.BufferType.Normal);
				Et_pwd.SetText (loginpwd, TextView.BufferType.Normal);
			
			}
		}
		/// <summary>
		/// Builds a fresh IWXAPI on each tap, registers the app id and sends an authorization
		/// request for the user-info scope; the reply comes back later through OnNewIntent.
		/// </summary>
		protected void WX_Login_Click (object sender, EventArgs e)
		{
			SendAuth.Req req = new SendAuth.Req();
			api = WXAPIFactory.CreateWXAPI(this, "YOUR_WECHAT_APP_ID");
			api.RegisterApp("YOUR_WECHAT_APP_ID");
			req.Scope = "snsapi_userinfo";
			req.State = "wechat_sdk_demo_test";
			api.SendReq(req);
		}
		/// <summary>
		/// Null until WX_Login_Click runs, which is why OnNewIntent uses a null-conditional call.
		/// </summary>
		private IWXAPI api;
 		protected override void OnNewIntent (Intent intent)
        {
            base.OnNewIntent (intent);
            // HandleIntent passes the WeChat reply to OnReq or OnResp on this activity; api is
            // set only once WX_Login_Click has run.
            api?.HandleIntent (intent, this);
			SendAuth.Resp resp=new SendAuth.Resp();
			Toast.MakeText (this, resp.OpenId, ToastLength.Short).Show ();
			Toast.MakeText (this,resp.Code , ToastLength.Short).Show ();
		}
		public void  OnReq (BaseReq req)
        {
        }
        
        /// <summary>
        /// Receives the reply dispatched by HandleIntent and shows its OpenId and code; the cast
        /// assumes every response is an auth response, and another type would throw here.
        /// </summary>
        public void  OnResp (BaseResp resp)
        {
		 	Toast.MakeText (this, resp.OpenId, ToastLength.Short).Show ();
		    Toast.MakeText (this,((SendAuth.Resp)resp).Code , ToastLength.Short).Show ();
        }
		
	}
}
