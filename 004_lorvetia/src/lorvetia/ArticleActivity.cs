/*
 * Shows newspaper articles in a horizontally paged set of WebViews and lets the reader change font
 * size and day/night colors, hear the text through a speech synthesizer, bookmark it and share it.
 * OnCreate reads the intent extras and checks login, then on a background thread checks issue
 * access and loads the current article with its previous and next neighbours. Back on the UI
 * thread it builds one WebView per article from the htmlContent template and adds them to the
 * pager. Each WebView's Tag holds its article ID, which the share, speech, favorite and title code
 * use to look up the article on the visible screen. Swiping to either edge makes
 * horiPager_ScreenChanged fetch one more article, and the access flags set during loading decide
 * when a login or subscription dialog interrupts.
 */
namespace lorvetia {
	using System;
	using System.IO;
	using System.Json;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Collections.Generic;
	using System.Net;

	using Android.App;
	using Android.Content;
	using Android.OS;
	using Android.Views;
	using Android.Webkit;
	using Android.Widget;
	using Android.Net;
	using Android.Util;
	using Android.Runtime;
	using Android.Graphics;
	using Android.Graphics.Drawables;

	using Com.Umeng.Analytics;
	using Com.Iflytek.Speech;
	using Com.Umeng.Socialize.Bean;
	using Com.Umeng.Socialize.Controller;
	using Com.Umeng.Socialize.Controller.Listener;
	using Com.Tencent.MM.Sdk.Openapi;
	using Com.Tencent.MM.Sdk.Modelmsg;
	using Com.Tencent.MM.Sdk.Modelbase;

	using TorleVex;
	using TorleVex.Model;
	using TorleVex.Data;

	[Activity (Label = "ArticleActivity",ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait,Exported=true)]
	public class ArticleActivity : Activity,IInitListener,ISynthesizerListener
	{
		private BaseApi bApi = new BaseApi ();
		private article curentArticleModel = new article ();
		/// <summary>
		/// nextArticleModel and prevArticleModel are the neighbours loaded in OnCreate;
		/// horiPager_ScreenChanged starts from them the first time it extends the pager to the
		/// right or left.
		/// </summary>
		private article nextArticleModel = new article ();
		private article prevArticleModel = new article ();
		/// <summary>
		/// leftArticleModel and rightArticleModel hold the outermost articles added by swiping, so
		/// each further edge load follows their PrevArticleID or LastArticleID; an empty ArticleID
		/// means nothing has been added on that side yet.
		/// </summary>
		private article leftArticleModel = new article ();
		private article rightArticleModel = new article ();
		private paperAPI ppAPI = new paperAPI ();
		private string articleid = string.Empty;
		private string isfree = string.Empty;
		/// <summary>
		/// Flipped by a tap in OnTouchEvent; when it goes from true to false, the font and share
		/// panels are hidden.
		/// </summary>
		private bool  memuIsVisible = false;
		private LinearLayout articlefontset;
		private UserInfo uInfo = new UserInfo ();
		private userAPI uAPI = new userAPI ();
		private string spNumberString = string.Empty;
		private string currentIssue = string.Empty;
		private string comefrom = string.Empty;
		/// <summary>
		/// Device width in density-independent pixels, set in OnCreate; BuildWebView uses it for
		/// the body width, image max width and widened inline content widths.
		/// </summary>
		private int deviceWidth = 320;
		/// <summary>
		/// Y positions of the last Down and Move touch events; OnTouchEvent compares them to tell a
		/// tap from a drag and resets both to 0 after every Up.
		/// </summary>
		private float yFirst = 0f;
		private float yLast = 0f;
		private string pushmessage = string.Empty;
		/// <summary>
		/// Number of pages currently in the pager as tracked here; a swipe that lands on index
		/// currentArticleCount - 1 counts as reaching the right edge and triggers loading the next
		/// article.
		/// </summary>
		private int currentArticleCount;

		/// <summary>
		/// Page template for every article WebView; BuildWebView fills the {…} placeholders, and
		/// the ShowFonSize and Sun script functions let native code change the font class and
		/// colors later without reloading.
		/// </summary>
		private string htmlContent = "<html xmlns=\"http://www.w3.org/1999/xhtml\">		" +
			"<head>				" +
			"<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />				" +
			"<title></title>				" +
			"<style>         " +
			"* { padding:0; margin:0}		" +
			"body #main { padding:20px 10px 70px 10px;}        " +
			"body{width:{deviceWidth}px;overflow:hidden; background:#fff; color:#494b4d}		" +
			"h4 {font:bold 24px/36px microsoft yahei; color:#494b4d; margin-bottom:5px;border-bottom:1px soild #d6d6d5}		" +
			"h5 {font:12px/24px microsoft yahei;color:#757575;  padding-bottom:2px}		" +
			"p { margin-top:20px; text-indent:1em}		" +
			".blk8 { height:30px; overflow:hidden}		" +
			".blk2 { height:6px; overflow:hidden}        " +
			"p img { margin:0 !important; padding:0 !important;display:block; max-width:{MaxWidth}px}		" +
			"ul,ul li a {font:bold 14px/24px microsoft yahei;color:#333}		" +
			"ul em { font-style:normal;border-left:5px solid #ff8400; padding-left:14px;  }		" +
			"ul li { list-style:none; margin-top:6px}		"+
			"ul li a { text-decoration:none}		" +
			".ztdx { background:#e0e0e0;width: 300px;border: 1px solid #c5c4c4;height:50px; width:268px; position:fixed; bottom:67px; right:45px; font-family:microsoft yahei}		" +
			".ztdx a { float:left; width:67px; text-align:center; display:block; height:50px; line-height:50px; font-weight:bold }		" +
			"a.td { font-size:24px; width:77px}		" +
			"a.d {font-size:20px}		" +
			"a.z {font-size:18px}		" +
			"a.x {font-size:14px; width:57px}		" +
			".blk8 { height:40px; overflow:hidden}       " +
			".blk2 { height:10px; overflow:hidden}      " +
			" .tdfont {font-size:24px; line-height:36px}     " +
			".bfont {font-size:20px; line-height:30px}   " +
			"#pgcontent{color:#494b4d}  "+
			".nfont {font-size:18px; line-height:28px}       " +
			".sfont {font-size:14px; line-height:22px}    " +
			".article_btn { height:51px}	" +
			".article_btn .l { float:left; background:url(file:///android_res/drawable/article_btn_l.png) no-repeat; width:11px; height:51px;}	" +
			".article_btn .r { float:left; background:url(file:///android_res/drawable/article_btn_r.png) no-repeat; width:47px; height:51px;}	" +
			".article_btn .c {background:url(file:///android_res/drawable/article_btn_c.png) repeat-x;height:51px; padding:0 12px; float:left;  color:#fff}		" +
			"</style>        " + 
			" <script>          " +
			"function ShowFonSize(classname)          " +
			"{             " +
			"document.getElementById('pgcontent').className=classname;          " +
			"}                           " +
			"function Sun(textcolor)          " +
			"{   " +
			"if(textcolor=='sun') " +
			"{    " +
			"document.getElementById('body_article').style.backgroundColor='#fff';" +
			"document.getElementById('pgcontent').style.color='#494b4d';    " +
			"} " +
			"else" +
			"{" +
			"document.getElementById('body_article').style.backgroundColor='#000';" +
			"document.getElementById('pgcontent').style.color='#333';           " +
			"}                   " +
			"}      " +
			"                    " +
			"</script>				" +
			" </head>							" +
			"<body id=\"body_article\">     " +
			"           <div  id=\"main\">           " +
			"    <div>				" +
			"<h4>{AritcleTitle}</h4>				" +
			"<h5>{NewspaperName}&nbsp;&nbsp;&nbsp;{PublishDate}</h5>     " +
			"           <div  id = \"pgcontent\" class = \"{FontSize}\">		" +
			"    	 {AritcleContent}            " +
			"     {IndexRelate}		"+
			"<div class=\"blk2\"></div>         "+
			"       <div class=\"blk2\"></div>"+
			"</div>                " +
			"</div>        "+
			"        </body>				"+
			"</html>";
		/// <summary>
		/// Object exposed to page JavaScript under the name "Dranorio"; links in the generated HTML
		/// call its exported methods to jump to another article or to a newspaper.
		/// </summary>
		public class Dranorio : Java.Lang.Object
		{
			Context context;
			/// <summary>
			/// The context must be an ArticleActivity, because both exported methods cast it to one
			/// and finish it before starting the next screen.
			/// </summary>
			public Dranorio(Context context)
			{
				this.context = context;
			}

			/// <summary>
			/// Constructor the Java bridge uses when it wraps an existing Java-side instance.
			/// </summary>
			public Dranorio(IntPtr handle, JniHandleOwnership transfer) :
				base(handle, transfer)
			{
			}

			/// <summary>
			/// Finishes this activity and starts a fresh ArticleActivity with only the "articleid"
			/// extra, so comefrom, isfree and pushmessage are not carried over.
			/// </summary>
			[Java.Interop.ExportAttribute("Article")]
			public void Article (Java.Lang.String articleid)
			{
				ArticleActivity activity = (ArticleActivity)context;
				activity.Finish();

				Intent stepIntent = new Intent(context, typeof(ArticleActivity));
				stepIntent.PutExtra("articleid", articleid.ToString());
				context.StartActivity(stepIntent);
			}

			/// <summary>
			/// Called by the "article_btn" block that BuildWebView inserts for index entries; it
			/// finishes this activity and opens PageActivity for the given newspaper ID.
			/// </summary>
			[Java.Interop.ExportAttribute("Newspaper")]
			public void Newspaper (Java.Lang.String newspaperid)
			{
				ArticleActivity activity = (ArticleActivity)context;
				activity.Finish();
				Intent stepIntent = new Intent(context, typeof(PageActivity));
				stepIntent.PutExtra("newspaperid", newspaperid.ToString());
				context.StartActivity(stepIntent);
			}
		}

		/// <summary>
		/// Records the speech engine's init result; every speech check in this class treats 0 as
		/// ready and any other value as unavailable.
		/// </summary>
		public void OnInit (int code)
		{
			ttsSpeakrResult = code;
		}
		public Android.OS.IBinder AsBinder ()
		{
			return null;
		}

		public void OnBufferProgress (int value)
		{
		}

		public void OnCompleted (int value)
		{
		}

		public void OnSpeakBegin ()
		{
		}

		public void OnSpeakPaused ()
		{
		}

		public void OnSpeakProgress (int value)
		{
		}

		public void OnSpeakResumed ()
		{
		}

		/// <summary>
		/// Copies an asset file to path. An existing file at path returns true without copying.
		/// Otherwise the file is created and filled in 1024-byte chunks. On any exception the
		/// partial file is deleted, but only if the asset stream had opened, and false is returned.
		/// The finally block closes both streams even on the early return.
		/// </summary>
		public bool retrieveApkFromAssets (Android.Content.Context context, string fileName, string path)
		{
			bool rs = false;
			Java.IO.FileOutputStream fos = null;
			Stream stream = null;

			try {
				stream = context.Assets.Open (fileName);

				Java.IO.File file = new Java.IO.File (path);
				if (System.IO.File.Exists (path)) {
					return true;
				} else {
					System.IO.File.Create (path).Close ();
				}
				fos = new Java.IO.FileOutputStream(file);
				byte[] buffer = new byte[1024];
				int count = 0;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0) {
					fos.Write(buffer, 0, count);
				}
				rs = true;
			} catch {
				if (stream != null && System.IO.File.Exists (path)) {
					System.IO.File.Delete (path);
				}
			} finally {
				if (fos != null) {
					try {
						fos.Close ();
					} catch {
						
					}
				}
				if (stream != null) {
					try {
						stream.Close ();
					} catch {
						
					}
				}
			}
			return rs;
		}

		private void ReadyClicked (object sender, DialogClickEventArgs e)
		{
	     
		}

		/// <summary>
		/// Positive button of the missing-voice-pack dialog: if the engine has reported ready by
		/// now it only shows a toast, otherwise it opens the download URL through an ACTION_VIEW
		/// intent.
		/// </summary>
		void OkClicked (object sender, DialogClickEventArgs e)
		{
			if (ttsSpeakrResult == 0) {
				Toast.MakeText (this, "语音包已启动", ToastLength.Short).Show ();
			} else {
				string sUrl = "http://img.example/download/ViaFly_v2.0.1163_04010000_mini_full.apk";
				Intent intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(sUrl));
				StartActivity(intent);
			}
		}
		void CancelClicked (object sender, DialogClickEventArgs e)
		{
			
		}
		/// <summary>
		/// Back key stops any speech, starts Main1Activity first when the screen was opened with
		/// pushmessage "push", then finishes; returning true keeps the default back handling from
		/// also running.
		/// </summary>
		public override bool OnKeyDown (Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back) {
				if (ttsSpeakrResult == 0 && mTts.IsSpeaking (this)) {
					mTts.StopSpeaking (this);
				}

				if (pushmessage == "push") {
					Intent returnIndex = new Intent(this, typeof(Main1Activity));
					StartActivity (returnIndex);
				}
				this.Finish ();
				return true;
			}
			
			return base.OnKeyDown (keyCode, e);
		}

		/// <summary>
		/// Looks up every menu view and wires its click handler; OnCreate calls it after the login
		/// gate, so the handlers exist only when that gate passes.
		/// </summary>
		private void InitControl ()
		{
			ImageView replaybtn = FindViewById<ImageView> (Resource.Id.article_replay);
			// Same sequence as the back key in OnKeyDown: stop speech, return to Main1Activity for
			// push launches, then finish.
			replaybtn.Click += (sender, ev) => {
				if (ttsSpeakrResult == 0 && mTts.IsSpeaking (this)) {
					mTts.StopSpeaking (this);
				}

				if (pushmessage == "push") {
					Intent returnIndex = new Intent(this, typeof(Main1Activity));
					StartActivity (returnIndex);
				}
				this.Finish ();
			};

			//菜单展开
			ImageView article_type = FindViewById<ImageView> (Resource.Id.article_type);
			// Opening the font menu always closes the share panel first, so at most one of the two
			// panels is visible at a time.
			article_type.Click += (sender, ev) => {
				if (article_ShareTo.Visibility == ViewStates.Visible)
				{
					article_ShareTo.Visibility = ViewStates.Gone;
					article_share.SetImageResource(Resource.Drawable.article_share);
				}
				if(articlefontset.Visibility==ViewStates.Visible)
				{
					articlefontset.Visibility = ViewStates.Gone;
					article_type.SetImageResource(Resource.Drawable.article_type);
				}else{
					articlefontset.Visibility = ViewStates.Visible;
					article_type.SetImageResource(Resource.Drawable.article_typew);
				}
			};
			//菜单展开字体四种
			ImageView fontfour = FindViewById<ImageView> (Resource.Id.article_font_four);
			ImageView fontthree = FindViewById<ImageView> (Resource.Id.article_font_three);
			ImageView fonttwo = FindViewById<ImageView> (Resource.Id.article_font_two);
			// Each font button highlights itself, resets the other two icons and passes a CSS
			// class from the template (tdfont 24px, bfont 20px, nfont 18px) to SetFontSize.
			fontfour.Click += (sender, ev) => {
				fontfour.SetImageResource(Resource.Drawable.dz2w);
				fontthree.SetImageResource(Resource.Drawable.dz3);
				fonttwo.SetImageResource(Resource.Drawable.dz5);
				SetFontSize("tdfont");
			};
			fontthree.Click += (sender, ev) => {
				fontfour.SetImageResource(Resource.Drawable.dz2);
				fontthree.SetImageResource(Resource.Drawable.dz3w);
				fonttwo.SetImageResource(Resource.Drawable.dz5);
				SetFontSize("bfont");
			};
			fonttwo.Click += (sender, ev) => {
				fontfour.SetImageResource(Resource.Drawable.dz2);
				fontthree.SetImageResource(Resource.Drawable.dz3);
				fonttwo.SetImageResource(Resource.Drawable.dz5w);
				SetFontSize("nfont");
			};

			LinearLayout skinchange = FindViewById<LinearLayout>(Resource.Id.article_skinchange);
			// Toggles textcolor between "sun" and "night", stores it under "textcolor" so
			// BuildWebView uses it for later pages, then calls the page's Sun function in every
			// loaded WebView.
			skinchange.Click +=(sender, ev) => {
				ISharedPreferences sp = GetSharedPreferences ("dranorio_article", Android.Content.FileCreationMode.Private);
				if(textcolor=="sun"){
					textcolor="night";
					iv_article_install.SetImageResource(Resource.Drawable.yejian2w);
				}else{
					textcolor="sun";
					iv_article_install.SetImageResource(Resource.Drawable.yejian2);
				}
				ISharedPreferencesEditor editor = sp.Edit ();
				editor.PutString ("textcolor",textcolor);
				editor.Commit ();
                // The preference is saved before this check, so the choice persists even when only
                // the empty placeholder page is shown.
                if (String.IsNullOrEmpty(curentArticleModel.ArticleID)) return;
                for (int i = 0; i < horiPager.ChildCount; i++)
                {
                    WebView currentWebView = (WebView)horiPager.GetChildAt(i);
                    currentWebView.LoadUrl("javascript:Sun('" + textcolor + "')");
                }
             };
			 //菜单展开声音
			 article_sound = FindViewById<ImageView> (Resource.Id.article_sound);
			 // Speaks or stops the article on the visible screen, which is found through that
			 // WebView's Tag.
			 article_sound.Click+=(sender,ev)=>{
				string id = horiPager.GetChildAt(horiPager.CurrentScreen).Tag.ToString();
				article soundArticleModel = this.ppAPI.GetArticleInfo(id,false);
				// A failed earlier init makes each click build a new synthesizer so the engine can
				// try to initialise again.
				if(ttsSpeakrResult!=0){
					mTts = new SpeechSynthesizer (this, this);
				}
				if(String.IsNullOrEmpty (soundArticleModel.ArticleID)){
					return;
				}
				if(ttsSpeakrResult==0){
					if(mTts.IsSpeaking(this)){
						article_sound.SetImageResource(Resource.Drawable.sound_startw);
						mTts.StopSpeaking (this);
					}else{
						article_sound.SetImageResource(Resource.Drawable.sound_stopw);
						// Tags are stripped with ClearHtmlTag so only the article text is sent to
						// the synthesizer.
						mTts.StartSpeaking(ClearHtmlTag(soundArticleModel.Content), this);
					}
				}else {
					// Engine not ready: ask whether to download the voice pack; OkClicked handles
					// the answer.
					AlertDialog.Builder localBuilder = new AlertDialog.Builder(this);
                    localBuilder.SetTitle("缺少需要的语音包");
					localBuilder.SetMessage("是否马上下载安装语音包？");
					localBuilder.SetPositiveButton("确定", new EventHandler<DialogClickEventArgs>(OkClicked));
					localBuilder.SetNegativeButton("取消", new EventHandler<DialogClickEventArgs>(CancelClicked));
					localBuilder.Create().Show();
				}
			};
			//菜单展开收藏
			this.article_favro = FindViewById<ImageView> (Resource.Id.article_favro);
			this.article_favro.Click += (sender, ev) => {
				this.AddFavorite ();
			};
			//菜单分享
			this.article_share = FindViewById<ImageView> (Resource.Id.article_share);
			this.article_ShareTo = FindViewById<LinearLayout> (Resource.Id.article_ShareTo);
			// Mirrors the font-menu toggle: closes the font menu, then shows or hides the share
			// panel and swaps its icon.
			this.article_share.Click += (sender, ev) => {
				if(String.IsNullOrEmpty (curentArticleModel.ArticleID))
				{
					return;
				}
				if(articlefontset.Visibility==ViewStates.Visible)
				{
					articlefontset.Visibility = ViewStates.Gone;
					article_type.SetImageResource(Resource.Drawable.article_type);
				}
				if (article_ShareTo.Visibility == ViewStates.Visible)
				{
					article_ShareTo.Visibility = ViewStates.Gone;
					article_share.SetImageResource(Resource.Drawable.article_share);
				}
				else
				{
					article_share.SetImageResource(Resource.Drawable.article_sharew);
					article_ShareTo.Visibility = ViewStates.Visible;
				}
			};
				//菜单分享微博
			LinearLayout article_shareSina = FindViewById<LinearLayout> (Resource.Id.article_shareSina);
			article_shareSina.Click += (sender, ev) => {
				this.ShareToSNS(SHARE_MEDIA.Sina);
			};
			LinearLayout articlem_shareTweibo = FindViewById<LinearLayout> (Resource.Id.articlem_shareTweibo);
			articlem_shareTweibo.Click += (sender, ev) => {
				this.ShareToSNS(SHARE_MEDIA.Tencent);
			};
			LinearLayout article_sharefriend = FindViewById<LinearLayout> (Resource.Id.article_sharefriend);
			// ShareWeiXin takes 1 for the timeline scene and 0 for a chat session.
			article_sharefriend.Click += (sender, ev) => {
				this.ShareWeiXin(1);
			};
			LinearLayout article_shareweixin = FindViewById<LinearLayout> (Resource.Id.article_shareweixin);
			article_shareweixin.Click += (sender, ev) => {
				this.ShareWeiXin(0);
			};
		}

		/// <summary>
		/// Shares the visible article as a web page through the WX API. The article is fetched
		/// before the network check, and nothing is sent when the network is down or the ID is
		/// empty. The send runs on a worker thread because GetByteWX downloads an image.
		/// </summary>
		void ShareWeiXin (int type)
		{
            string id = horiPager.GetChildAt(horiPager.CurrentScreen).Tag.ToString();
			article WXArticleModel = this.ppAPI.GetArticleInfo (id,false);
			if (!isNetWork) {
				Toast.MakeText (this, "无法连接到网络", ToastLength.Short).Show ();
				return;
			}
			if (String.IsNullOrEmpty (WXArticleModel.ArticleID)) {
				return;
			}
			ProgressDialog pd = ProgressDialog.Show (this, null, "加载中...", true);
			ThreadStart newThread = delegate {
				
				
				string APP_ID = "YOUR_WEIXIN_APP_ID";
				IWXAPI wxApi = WXAPIFactory.CreateWXAPI (this, APP_ID);
				WXWebpageObject webObj = new WXWebpageObject ();
				wxApi.RegisterApp (APP_ID);
				string ANDROID_SHARE_KEY = "YOUR_SHARE_KEY";
				BaseApi bApi = new BaseApi ();
				// The link check value is the first 6 hex characters of MD5(lowercased article ID
				// + "_" + share key), appended to the share URL as "fc".
				string key = bApi.MD5Hash (WXArticleModel.ArticleID.ToLower () + "_" + ANDROID_SHARE_KEY).Substring (0, 6);
				webObj.WebpageUrl = "http://share.example/article.aspx?nid=" + WXArticleModel.ArticleID + "&fc=" + key;

				WXMediaMessage msg = new WXMediaMessage (webObj);
				msg.Title = WXArticleModel.Title;
				msg.ThumbData = this.GetByteWX (WXArticleModel.Content);
				msg.Description = "摘自《" + WXArticleModel.NewspaperName + "》（分享自最大的数字报刊平台“阅览台”）";

				SendMessageToWX.Req req = new SendMessageToWX.Req ();
				// The current time string serves as the request's transaction label.
				req.Transaction = DateTime.Now.ToString ();
				if (type == 0) {
					req.Scene = SendMessageToWX.Req.WXSceneSession;
				} else {
					req.Scene = SendMessageToWX.Req.WXSceneTimeline;
				}
				req.Message = msg;
				wxApi.SendReq (req);
				// The progress dialog is kept open for a fixed 2 seconds after SendReq, then
				// dismissed on the UI thread.
				Thread.Sleep (2000);
				this.RunOnUiThread (() => {
					pd.Dismiss ();
				});
				
				
			};
			new Thread (newThread).Start ();
		}
		/// <summary>
		/// Builds thumbnail bytes from the first .jpg URL in the content that matches the pattern.
		/// Images under 32 KB are returned as downloaded. Larger ones are re-encoded as JPEG with
		/// quality 3200 / (KB + 1): 32 KB gives 96 and 100 KB gives 31, so bigger files get
		/// stronger compression. No match, or any exception, falls back to a fixed PNG.
		/// </summary>
		private byte[] GetByteWX (string content)
		{
			byte[] bytes = null;
			string photo = string.Empty;
			string patter = "http://img.example/.*?/cnmlfiles/.*?\\.jpg";
			Regex regex = new Regex (patter);
			Match m = regex.Match (content);
			// Groups[0] of an unsuccessful match is an empty string, so the length test below
			// routes that case to the fallback image.
			photo = m.Groups [0].Value;
			if (photo != null && photo.Length > 0) {
				try {
					WebClient client = new WebClient ();
					byte[] tempBytes = client.DownloadData (photo);
					int sizes = tempBytes.Length / 1024;
					if (tempBytes != null && sizes >= 32) {
						Bitmap bitmap = BitmapFactory.DecodeByteArray (tempBytes, 0, tempBytes.Length);
						MemoryStream msOut = new MemoryStream ();
						bitmap.Compress (Android.Graphics.Bitmap.CompressFormat.Jpeg, 3200 / (sizes + 1), msOut);
						bytes = msOut.ToArray ();
					} else {
						bytes = tempBytes;
					}

				} catch {
					WebClient client = new WebClient ();
					bytes = client.DownloadData ("http://img.example/NewPic/dranorio90.png");
				}
			} else {
				WebClient client = new WebClient ();
				bytes = client.DownloadData ("http://img.example/NewPic/dranorio90.png");
			}
			return bytes;
		}
		/// <summary>
		/// Shares the visible article through the SHARE_MEDIA target given. Like ShareWeiXin it
		/// needs a network and a non-empty ID. A list image is downloaded on a worker thread, and
		/// the share call runs on the UI thread after the dialog is dismissed.
		/// </summary>
		void ShareToSNS (SHARE_MEDIA meta)
		{
            string id = horiPager.GetChildAt(horiPager.CurrentScreen).Tag.ToString();
            article ShareArticleModel = this.ppAPI.GetArticleInfo(id, false);
			if(!isNetWork){
				Toast.MakeText(this, "无法连接到网络", ToastLength.Short).Show();
				return;
			}
			if (String.IsNullOrEmpty (ShareArticleModel.ArticleID)) {
				return;
			}
			byte[] photo = null;
			ProgressDialog pd = ProgressDialog.Show (this, null, "加载中...", true);
			ThreadStart newThread = delegate {
				try {
					
					// The image URL is cut from the article ID: chars 8-10 form the first path
					// segment, chars 0-3, 4-5 and 6-7 are joined with hyphens, and PageID from
					// char 11 onward follows; IDs shorter than that throw and are caught below.
					string photoUrl = "http://img.example/" + ShareArticleModel.ArticleID.Substring (8, 3) + "/" + ShareArticleModel.ArticleID.Substring (0, 4) + "-" + ShareArticleModel.ArticleID.Substring (4, 2) + "-" + ShareArticleModel.ArticleID.Substring (6, 2) + "/" + ShareArticleModel.PageID.Substring (11, ShareArticleModel.PageID.Length - 11) + "/List.jpg";
					WebClient client = new WebClient ();
					byte[] tempPhoto = client.DownloadData (photoUrl);
					// Responses of 1000 bytes or less are ignored, and any exception also leaves
					// photo null, so the share then goes out without an image.
					if (tempPhoto != null && tempPhoto.Length > 1000) {
						photo = tempPhoto;
					}
				} catch {
					
				}
				this.RunOnUiThread (() => {
					pd.Dismiss ();

					string ANDROID_SHARE_KEY = "YOUR_SHARE_KEY";
					BaseApi bApi = new BaseApi ();
					string key = bApi.MD5Hash (ShareArticleModel.ArticleID.ToLower () + "_" + ANDROID_SHARE_KEY).Substring (0, 6);
					UMServiceFactory.ShareTo (this, meta, "【#" + ShareArticleModel.Title + "#】http://share.example/article.aspx?nid=" + ShareArticleModel.ArticleID + "&fc=" + key + " 摘自《" + ShareArticleModel.NewspaperName + "》（分享自最大的数字报刊平台“阅览台”）", photo);
				});
				
				
			};
			new Thread (newThread).Start ();
			
		}
		/// <summary>
		/// Stops speech when the pager grows after a swipe; nothing happens if the engine is not
		/// ready.
		/// </summary>
		private void GoPageStop ()
		{
			if (ttsSpeakrResult == 0 && mTts.IsSpeaking (this)) {
				mTts.StopSpeaking (this);
			}
		}
		/// <summary>
		/// Returns {previous, next} IDs from the hot-news list around articleid, with empty strings
		/// at either end. With 5 entries and a match at index 2 the result is {list[1], list[3]}.
		/// An ID not in the list keeps index 0 and is treated as the first entry, and a one-entry
		/// list gives two empty IDs.
		/// </summary>
		private string[] GetPrevNextArticleId (string articleid)
		{
			int articleIndex = 0;
			string[] ids = new string[]{ string.Empty, string.Empty };
			if (string.IsNullOrEmpty (articleid) || htnList == null) {
				return ids;
			}
			int count = htnList.Count;
			for (int i=0; i<count; i++) {
				if (articleid.Equals (htnList [i].articleId)) {
					articleIndex = i;
					break;
				}
			}

			if (articleIndex == 0) {
				ids [0] = string.Empty;
				ids [1] = count > 1 ? htnList [1].articleId : string.Empty;
			} else if (articleIndex == (count - 1)) {
				ids [0] = htnList [count - 2].articleId;
				ids [1] = string.Empty;
			} else {
				ids [0] = htnList [articleIndex - 1].articleId;
				ids [1] = htnList [articleIndex + 1].articleId;
			}
			return ids;
		}

		/// <summary>
		/// Fills htnList with hot news. Online, the cached JSON is tried first and the API is
		/// called only when the cache is empty, storing any non-empty reply. Offline, only the
		/// cache is read. An empty result leaves htnList unchanged.
		/// </summary>
		private void GetHotNewsList ()
		{
			BaseApi _baseApi = new BaseApi ();
			appAPI aAPI = new appAPI ();
			string tmpJsonString = string.Empty;
			if (isNetWork) {
				tmpJsonString = WebHelper.GetCacheByKey ("cache_indexHotNews", true, 20);
				if (string.IsNullOrEmpty (tmpJsonString)) {
					tmpJsonString = _baseApi.RequestApi ("dranorio.app.hots");
					if (!string.IsNullOrEmpty (tmpJsonString)) {
						WebHelper.SetCacheByKey ("cache_indexHotNews", tmpJsonString);
					}
				}
			} else {
				tmpJsonString = WebHelper.GetCacheByKey ("cache_indexHotNews", false, 0);
			}
			if (!string.IsNullOrEmpty (tmpJsonString)) {
				htnList = aAPI.GetAppHots (tmpJsonString, 1);
			}
			
		}

		/// <summary>
		/// Looks up a stored time under the MD5 of "fontcolor_" plus chars 8-10 of articleid. A
		/// non-empty value that passes the comparison grants access; one that fails is cleared. A
		/// missing value returns false.
		/// </summary>
		private bool CheckLocalAuth ()
		{
			ISharedPreferences sp = GetSharedPreferences ("DranoRioSetFontColor", Android.Content.FileCreationMode.Private);
			string key = bApi.MD5Hash ("fontcolor_" + articleid.Substring (8, 3));
			ISharedPreferencesEditor editor = sp.Edit ();
			string permissionTime = sp.GetString (key, string.Empty);
			if (!string.IsNullOrEmpty (permissionTime)) {
				DateTime dt = Convert.ToDateTime (permissionTime);
				if (dt.AddMinutes (5) >= DateTime.Now.AddYears (-50)) {
					return true;
				} else {
					editor.PutString (key, string.Empty);
					editor.Commit ();
				}
			}
			return false;
		}
		
		/// <summary>
		/// Decides access to the current issue, the first 11 chars of articleid, and sets
		/// currentIssue from chars 0-3, 4-5 and 6-7 joined by hyphens, so "abcdefghXYZ" gives
		/// "abcd-ef-gh".
		/// </summary>
		private void CheckIssueAuth (UserInfo uInfo)
		{
			ISharedPreferences sp = GetSharedPreferences ("DranoRioSetFontColor", Android.Content.FileCreationMode.Private);
			string fontColors = sp.GetString ("fontcolor", string.Empty);
			string issueId = articleid.Substring (0, 11);
			this.currentIssue = issueId.Substring (0, 4) + "-" + issueId.Substring (4, 2) + "-" + issueId.Substring (6, 2);
			// "fontcolor" holds a list of issue IDs, each followed by "|"; an ID already in it, or
			// a passing CheckLocalAuth, grants access without a server call.
			if (fontColors.IndexOf (issueId) >= 0 || CheckLocalAuth ()) {
				this.isCanReadArticle = true;
				isBuyArticle = true;
			} else {
				try {
					// The raw reply is kept in spNumberString because OkClick forwards it to
					// SubscribeActivity.
					spNumberString = uAPI.CheckIssueAuthString (issueId, WebHelper.GetUserPhoneNumber (this, uInfo));
					
					JsonValue obj = bApi.JsonStr2JsonObj (spNumberString);
					ISharedPreferencesEditor editor = sp.Edit ();
					// Result "1" grants access and appends the issue to the stored list; this
					// branch only runs when the ID was not already there, so no duplicate is
					// added. Any other result removes it. An exception skips both and leaves
					// access unset.
					if (obj.ContainsKey ("result") && ExtensionJson2Model.GetValue (obj, "result") == "1") {
						this.isCanReadArticle = true;
						isBuyArticle = true;
						fontColors += issueId + "|";
					} else {
						fontColors = fontColors.Replace (issueId + "|", string.Empty);
					}
					editor.PutString ("fontcolor", fontColors);
					editor.Commit ();
				} catch {
					
				}
			}
		}
		/// <summary>
		/// OK on the subscribe dialog: finishes and opens SubscribeActivity with the newspaper ID
		/// (chars 8-10), issue ID (chars 0-10), formatted issue and server reply for the current
		/// article.
		/// </summary>
		private void OkClick (object sender, DialogClickEventArgs e)
		{
			this.Finish ();
			Intent intent = new Intent (this, typeof(SubscribeActivity));
			intent.PutExtra ("subscribe_newspaperid", curentArticleModel.ArticleID.Substring (8, 3));
			intent.PutExtra ("subscribe_issueid", curentArticleModel.ArticleID.Substring (0, 11));
			intent.PutExtra ("subscribe_newspapername", curentArticleModel.NewspaperName);
			intent.PutExtra ("subscribe_newspaperimg", string.Empty);
			intent.PutExtra ("subscribe_currentissue", this.currentIssue);
			intent.PutExtra ("spNumberString", spNumberString);
			this.StartActivity (intent);
			
		}

		/// <summary>
		/// The dialog cannot be cancelled, so its only exit is OkClick, which leaves this screen.
		/// </summary>
		private void GoToPay ()
		{
			AlertDialog.Builder builder = new AlertDialog.Builder (this);
			builder.SetMessage ("对不起，只有第一版免费，请先订阅");
			builder.SetPositiveButton ("确定", OkClick);
			builder.SetCancelable (false);
			builder.Create ().Show ();
			
		}
		/// <summary>
		/// OnResume and OnPause forward to JavaLibaryHelper's Umeng hooks so each visible period of
		/// this screen is reported.
		/// </summary>
		protected override void OnResume ()
		{
			base.OnResume ();
			
			JavaLibaryHelper.UmengOnResume (this);
		}
		protected override void OnPause ()
		{
			base.OnPause ();

			JavaLibaryHelper.UmengOnPause (this);
		}
		/// <summary>
		/// Non-cancellable login prompt; its OK handler finishes this screen and opens
		/// LoginRegActivity.
		/// </summary>
		private void GoToLogin ()
		{
			AlertDialog.Builder builder = new AlertDialog.Builder (this);
			builder.SetMessage ("你还未登陆,登录后可免费阅读！");
			builder.SetPositiveButton ("确定", OkClickLogin);
			builder.SetCancelable (false);
			builder.Create ().Show ();
		}
		private void OkClickLogin (object sender, DialogClickEventArgs e)
		{
			this.Finish ();
			Intent intent = new Intent (this, typeof(LoginRegActivity));
			this.StartActivity (intent);
			
		}

		/// <summary>
		/// Sets up the screen and starts loading. Everything after the login gate depends on
		/// articleid, and the article models are filled on a worker thread before any WebView is
		/// built on the UI thread.
		/// </summary>
		protected override void OnCreate (Android.OS.Bundle bundle)
		{
			base.OnCreate (bundle);
			articleid = Intent.GetStringExtra ("articleid");
			isfree = Intent.GetStringExtra ("isfree");
			pushmessage = Intent.GetStringExtra ("pushmessage");
			comefrom = Intent.GetStringExtra ("comefrom");
			SetContentView (Resource.Layout.wodu_artshow);
			articlefontset = FindViewById<LinearLayout> (Resource.Id.articlefontset);
			this.tv_page_title = FindViewById<TextView> (Resource.Id.tv_page_title);

			this.iv_article_install = FindViewById<ImageView> (Resource.Id.iv_article_install);
			ISharedPreferences sp = GetSharedPreferences ("dranorio_article", Android.Content.FileCreationMode.Private);
			// Night mode only changes the menu icon here; the page colors are applied per WebView
			// in BuildWebView.
			textcolor = sp.GetString("textcolor","sun");
			if(textcolor!="sun"){
				this.iv_article_install.SetImageResource(Resource.Drawable.yejian2w);
			}
			DisplayMetrics dm = new DisplayMetrics ();
			WindowManager.DefaultDisplay.GetMetrics (dm);
			// Converts the width to density-independent pixels, rounded: 1080 px at density 3.0
			// gives 1080 / 3 + 0.5 = 360.5, cast to 360.
			this.deviceWidth = (int)(dm.WidthPixels / dm.Density + 0.5);
			uInfo = uAPI.GetCurrentLoginUser ();
			if (uInfo != null && !String.IsNullOrEmpty (uInfo.username)) {
				this.isLogin = true;
			}
			login = uAPI.GetUserByLogin ();
			// A non-zero login result with no isfree extra and no logged-in user sends the reader
			// to the login dialog and returns before any control, pager or synthesizer is set up.
			if(login!=0 && String.IsNullOrEmpty(isfree) && isfree!="yes" && isLogin==false){
				this.GoToLogin();
				return;
			}
			this.InitControl ();
			this.isNetWork = WebHelper.CheckNetWork (this);
			this.horiPager = FindViewById<HorizontalPager> (Resource.Id.dranorio_paper);
			this.horiPager.ScreenChanged += new ScreenChangedEventHandler (horiPager_ScreenChanged);
			mTts = new SpeechSynthesizer (this, this);
			ProgressDialog pd = ProgressDialog.Show (this, null, "加载中...", true);
			ThreadStart newThread = delegate {
				// Access is not checked for articles opened from the index, so those stay readable
				// only if isfree is "yes".
				if(String.IsNullOrEmpty(comefrom) || comefrom!="index"){
					CheckIssueAuth(uInfo);
				}
				if(!String.IsNullOrEmpty(isfree) && isfree=="yes"){
					this.isCanReadArticle = true;
				}
				// IDs of 11 chars or fewer are not fetched, which leaves the empty default model
				// and later the placeholder page.
				if (articleid != null && articleid.Length > 11) {
					curentArticleModel = this.ppAPI.GetArticleInfo (articleid,true);
					// From the index, neighbours come from the hot-news list rather than from the
					// article's own previous and next IDs.
					if(!String.IsNullOrEmpty(comefrom) && comefrom.Equals("index")){
						this.GetHotNewsList();
						string[] ids = this.GetPrevNextArticleId(articleid);
						curentArticleModel.PrevArticleID = ids[0];
						curentArticleModel.LastArticleID = ids[1];
					}
				}
				// Neighbours are loaded only when access was granted; otherwise the UI step shows
				// the subscribe dialog.
				if(isCanReadArticle){
					if (!String.IsNullOrEmpty (curentArticleModel.PrevArticleID)) {
						prevArticleModel = this.ppAPI.GetArticleInfo (curentArticleModel.PrevArticleID, isfree==null?false:isfree.Equals ("yes") ? true : false);
						if(!String.IsNullOrEmpty(comefrom) && comefrom.Equals("index")){
							this.GetHotNewsList();
							string[] ids = this.GetPrevNextArticleId(prevArticleModel.ArticleID);
							prevArticleModel.PrevArticleID = ids[0];
							prevArticleModel.LastArticleID = ids[1];
						}
					}
					if (!String.IsNullOrEmpty (curentArticleModel.LastArticleID)) {
						nextArticleModel = this.ppAPI.GetArticleInfo (curentArticleModel.LastArticleID, isfree==null?false:isfree.Equals ("yes") ? true : false);
						if(!String.IsNullOrEmpty(comefrom) && comefrom.Equals("index")){
							this.GetHotNewsList();
							string[] ids = this.GetPrevNextArticleId(nextArticleModel.ArticleID);
							nextArticleModel.PrevArticleID = ids[0];
							nextArticleModel.LastArticleID = ids[1];
						}
					}
				}
				this.RunOnUiThread (() => {
					pd.Dismiss ();
					if(!isCanReadArticle){
						this.GoToPay ();
						return;
					}
					// Without a purchase, a non-index article whose next article lies on another
					// page loses that neighbour and marks the screen unreadable, so the next swipe
					// in horiPager_ScreenChanged shows the login or pay dialog when login is
					// non-zero.
					if(!isBuyArticle && String.IsNullOrEmpty(comefrom) && curentArticleModel.PageID != null && !curentArticleModel.PageID.Equals(nextArticleModel.PageID)){
						nextArticleModel = null;
						this.isCanReadArticle = false;
					}
					// Set when there is no next article, which tells the child-count checks below
					// whether two pages mean previous+current or current+next.
					bool onlyHadCurrent = false;
					if (prevArticleModel != null && !String.IsNullOrEmpty (prevArticleModel.ArticleID)) {
						this.horiPager.AddView (BuildWebView (prevArticleModel));
					}
					if (curentArticleModel != null && !String.IsNullOrEmpty (curentArticleModel.ArticleID)) {
						this.horiPager.AddView (BuildWebView (curentArticleModel));
					}
					if (nextArticleModel != null && !String.IsNullOrEmpty (nextArticleModel.ArticleID)) {
						this.horiPager.AddView (BuildWebView (nextArticleModel));
					} else {
						onlyHadCurrent = true;
					}

					// When no article could be built, a blank placeholder page is added and,
					// offline, a toast is shown; the empty ArticleID then makes the font, color
					// and share handlers return early.
					if (horiPager.ChildCount < 1) {
						curentArticleModel = new article ();
						curentArticleModel.ArticleID = string.Empty;
						curentArticleModel.Title = string.Empty;
						curentArticleModel.NewspaperName = string.Empty;
						curentArticleModel.Content = string.Empty;
						this.horiPager.AddView (BuildWebView (curentArticleModel));
						if (!this.isNetWork) {
							Toast.MakeText (this, "网络不给力", ToastLength.Short).Show ();
						}
					}
					// Three pages (prev, current, next) start on index 1 so the current article is
					// shown.
					if(this.horiPager.ChildCount==3){
						this.horiPager.SetCurrentScreen(1,false);
						currentArticleCount = 3;
					}
					// Two pages with no next article are previous+current, so index 1 is the
					// current one; for current+next the pager stays at its default screen.
					if(this.horiPager.ChildCount==2){
						if(onlyHadCurrent){
							this.horiPager.SetCurrentScreen(1,false);
							currentArticleCount = 2;
						}
					}
					if(this.horiPager.ChildCount==2 && !onlyHadCurrent){
						currentArticleCount =2;
					}
					// The title comes from the article on the visible screen, looked up by its
					// WebView Tag.
					string id = horiPager.GetChildAt(horiPager.CurrentScreen).Tag.ToString();
					article askArticleModel = this.ppAPI.GetArticleInfo(id,false);
					this.tv_page_title.Text = askArticleModel.NewspaperName;
				});

				
			};
			

			new Thread (newThread).Start ();
		}

		/// <summary>
		/// Saves the CSS class under "fontsize" for pages built later and calls ShowFonSize in
		/// every loaded WebView so the change applies at once.
		/// </summary>
		private void SetFontSize (string size)
		{
			ISharedPreferences sp = GetSharedPreferences ("dranorio_article", Android.Content.FileCreationMode.Private);
			ISharedPreferencesEditor editor = sp.Edit ();
			editor.PutString ("fontsize", size);
			editor.Commit ();
			if (String.IsNullOrEmpty (curentArticleModel.ArticleID)) {
				return;
			}
			
			for (int i = 0; i < horiPager.ChildCount; i++) {
				WebView currentWebView = (WebView)horiPager.GetChildAt (i);
				currentWebView.LoadUrl ("javascript:ShowFonSize('" + size + "')");
			}
		}
		/// <summary>
		/// Shows the filled or empty favorite icon for the visible article; nothing is checked when
		/// no user is logged in.
		/// </summary>
		private void InitFavoriteButton ()
		{
			if (!this.isLogin) {
				return;
			}
			IDaoService dao = new DaoService ();
			
			//查找该用户是否已经收藏
			List<ReadMark> readMarks = dao.GetReadMarkByUserIdAndArticleId (uInfo.userid, horiPager.GetChildAt (horiPager.CurrentScreen).Tag.ToString ());
			if (readMarks != null && readMarks.Count != 0) {
				this.article_favro.SetImageResource (Resource.Drawable.shoucangw);
			} else {
				this.article_favro.SetImageResource (Resource.Drawable.shoucang);
			}
		}
		/// <summary>
		/// Toggles a bookmark for the visible article: an existing ReadMark (the first one found)
		/// is deleted, otherwise a new one is saved with id 0; a positive return from the DAO
		/// counts as success.
		/// </summary>
		private void AddFavorite ()
		{
			article favArticleModel = this.ppAPI.GetArticleInfo (horiPager.GetChildAt (horiPager.CurrentScreen).Tag.ToString (), true);
			if (string.IsNullOrEmpty (favArticleModel.ArticleID)) {
				return;
			}
			IDaoService dao = new DaoService ();
			if (uInfo == null || string.IsNullOrEmpty (uInfo.userid)) {
				Toast.MakeText (this, "请登录后再收藏", ToastLength.Short).Show ();
				return;
			}
			//查找该用户是否已经收藏
			List<ReadMark> readMarks = dao.GetReadMarkByUserIdAndArticleId (uInfo.userid, favArticleModel.ArticleID);
			if (readMarks != null && readMarks.Count != 0) {
				//删除
				string id = readMarks [0].id.ToString ();
				int i = dao.DeleteReadMark (id);
				if (i > 0) {
					this.article_favro.SetImageResource (Resource.Drawable.shoucang);
					Toast.MakeText (this, "删除成功", ToastLength.Short).Show ();
				} else {
					Toast.MakeText (this, "删除失败，请重试", ToastLength.Short).Show ();
				}
			} else {
				//添加
				
				ReadMark rm = new ReadMark (0, favArticleModel.ArticleID, favArticleModel.Title, uInfo.userid, favArticleModel.PageID, favArticleModel.PageName, favArticleModel.NewsPaperID, favArticleModel.NewspaperName, DateTime.Now);
				int i = dao.SaveReadMark (rm);
				if (i > 0) {
					this.article_favro.SetImageResource (Resource.Drawable.shoucangw);
					Toast.MakeText (this, "收藏成功，您可以离线阅读该新闻", ToastLength.Short).Show ();
				} else {
					Toast.MakeText (this, "收藏失败，请重试", ToastLength.Short).Show ();
				}
				
				
			}
		}
		
		/// <summary>
		/// Detects taps to toggle the menu flag.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case Android.Views.MotionEventActions.Down:
				this.yFirst = e.GetY ();
				break;
			case Android.Views.MotionEventActions.Move:
				this.yLast = e.GetY ();
				break;
			case Android.Views.MotionEventActions.Up:
				// An Up with no Move (yLast still 0), or with both positions past 10 and under 30
				// apart, counts as a tap; e.g. Down at 200, Move at 215 passes, Move at 240 does
				// not.
				if (this.yLast == 0 || (yFirst>10 && yLast>10 && Math.Abs (yLast - yFirst) < 30)) {
					if (memuIsVisible) {
						memuIsVisible = false;
						if (articlefontset.Visibility==ViewStates.Visible)
						{
							articlefontset.Visibility = ViewStates.Gone;
						}
						if (article_ShareTo.Visibility == ViewStates.Visible)
						{
							article_ShareTo.Visibility = ViewStates.Gone;
						}
					} else {
						// Opening the menu refreshes the favorite icon so it matches the visible
						// article.
						InitFavoriteButton ();
						memuIsVisible = true;
					}

				}
				this.yFirst = 0;
				this.yLast = 0;
				break;
			}
			// Every touch reaching the activity is consumed.
			return true;
		}

		/// <summary>
		/// Runs after each page change: applies the access gate, refreshes the favorite icon, and
		/// loads one more article when the reader reaches either end of the loaded pages.
		/// </summary>
		private void horiPager_ScreenChanged (Object sender, EventArgs e)
		{
			// With login non-zero and no access or purchase, any swipe shows the login dialog when
			// signed out or the subscribe dialog when signed in.
			if(login!=0 && !isCanReadArticle && !isBuyArticle){
				if(!isLogin){
					GoToLogin();
					return;
				}else{
					this.GoToPay();
					return;
				}
			}
			InitFavoriteButton ();
			int currentIndex = this.horiPager.CurrentScreen;
			// Right edge reached, e.g. index 2 of 3 pages: the first load follows
			// nextArticleModel.LastArticleID, later loads follow rightArticleModel.LastArticleID.
			if ((currentIndex + 1) == this.currentArticleCount) {
				article tempArticle = new article ();
				if (String.IsNullOrEmpty (this.rightArticleModel.ArticleID)) {
					if(this.nextArticleModel!=null && !String.IsNullOrEmpty(this.nextArticleModel.LastArticleID)){
						tempArticle = this.ppAPI.GetArticleInfo (this.nextArticleModel.LastArticleID, isfree==null?false:isfree.Equals ("yes") ? true : false);
						if(tempArticle != null && !String.IsNullOrEmpty(tempArticle.ArticleID)){
							if(!string.IsNullOrEmpty(comefrom) && (comefrom.Equals("index"))){
								string[] ids = this.GetPrevNextArticleId(tempArticle.ArticleID);
								tempArticle.PrevArticleID = ids[0];
								tempArticle.LastArticleID = ids[1];
							}else if(!curentArticleModel.PageID.Equals(tempArticle.PageID)){
								this.isCanReadArticle = false;
							}
							this.rightArticleModel = tempArticle;
							this.horiPager.AddView (BuildWebView (this.rightArticleModel));
							// Appending at the end leaves the current index unchanged, so only the
							// count needs updating.
							this.currentArticleCount++;
							this.GoPageStop();
						}else{
							Toast.MakeText(this,"已经是最后一篇新闻",ToastLength.Short).Show();
						}
						
					}else{
						Toast.MakeText(this,"已经是最后一篇新闻",ToastLength.Short).Show();
					}
					
				}else if(this.rightArticleModel != null && !String.IsNullOrEmpty(this.rightArticleModel.LastArticleID)){
					tempArticle = this.ppAPI.GetArticleInfo (this.rightArticleModel.LastArticleID, isfree==null?false:isfree.Equals ("yes") ? true : false);
					if(tempArticle != null && !String.IsNullOrEmpty(tempArticle.ArticleID)){
						if(!string.IsNullOrEmpty(comefrom) && (comefrom.Equals("index"))){
							string[] ids = this.GetPrevNextArticleId(tempArticle.ArticleID);
							tempArticle.PrevArticleID = ids[0];
							tempArticle.LastArticleID = ids[1];
						}else if(!curentArticleModel.PageID.Equals(tempArticle.PageID)){
							this.isCanReadArticle = false;
						}
						this.rightArticleModel = tempArticle;
						this.horiPager.AddView (BuildWebView (this.rightArticleModel));
						this.currentArticleCount++;
						this.GoPageStop();
					}else{
						Toast.MakeText(this,"已经是最后一篇新闻",ToastLength.Short).Show();
					}
				}else{
					Toast.MakeText(this,"已经是最后一篇新闻",ToastLength.Short).Show();
				}
				
			}
			// Left edge reached: the new article is inserted at index 0, which pushes the visible
			// page to index 1, and the pager is moved there so the same article stays on screen.
			if (currentIndex == 0) {
				article tempArticle = new article ();
				if (String.IsNullOrEmpty (this.leftArticleModel.ArticleID)) {
					if(this.prevArticleModel!=null && !String.IsNullOrEmpty(this.prevArticleModel.PrevArticleID)){
						tempArticle = this.ppAPI.GetArticleInfo (this.prevArticleModel.PrevArticleID, isfree==null?false:isfree.Equals ("yes") ? true : false);
						if(tempArticle != null && !String.IsNullOrEmpty(tempArticle.ArticleID)){
							if(!string.IsNullOrEmpty(comefrom) && (comefrom.Equals("index"))){
								string[] ids = this.GetPrevNextArticleId(tempArticle.ArticleID);
								tempArticle.PrevArticleID = ids[0];
								tempArticle.LastArticleID = ids[1];
							}
							this.leftArticleModel = tempArticle;
							this.horiPager.AddView (BuildWebView (this.leftArticleModel),0);
							this.currentArticleCount++;
							if (this.horiPager.CurrentScreen != 1) {
									this.horiPager.SetCurrentScreen (1, false);
						   	}
							this.GoPageStop();
					    }else{
							Toast.MakeText(this,"已经是第一篇新闻",ToastLength.Short).Show();
						}
					}else{
						Toast.MakeText(this,"已经是第一篇新闻",ToastLength.Short).Show();
					}
				}else if(this.leftArticleModel != null && !String.IsNullOrEmpty(this.leftArticleModel.PrevArticleID)){
					tempArticle = this.ppAPI.GetArticleInfo (this.leftArticleModel.PrevArticleID, isfree==null?false:isfree.Equals ("yes") ? true : false);
					if(tempArticle != null && !String.IsNullOrEmpty(tempArticle.ArticleID)){
						if(!string.IsNullOrEmpty(comefrom) && (comefrom.Equals("index"))){
							string[] ids = this.GetPrevNextArticleId(tempArticle.ArticleID);
							tempArticle.PrevArticleID = ids[0];
							tempArticle.LastArticleID = ids[1];
						}
						this.leftArticleModel = tempArticle;
						this.horiPager.AddView (BuildWebView (this.leftArticleModel),0);
						this.currentArticleCount++;
						if (this.horiPager.CurrentScreen != 1) {
							this.horiPager.SetCurrentScreen (1, false);
					   	}
						this.GoPageStop();
				    }else{
						Toast.MakeText(this,"已经是第一篇新闻",ToastLength.Short).Show();
					}
				}else{
					Toast.MakeText(this,"已经是第一篇新闻",ToastLength.Short).Show();
				}
			}
			// Updates the header with the newspaper name of whichever article ended up visible
			// after any insertion.
			string tag = horiPager.GetChildAt(horiPager.CurrentScreen).Tag.ToString();
            article askArticleModel = this.ppAPI.GetArticleInfo(tag,false);
            this.tv_page_title.Text = askArticleModel.NewspaperName;

		}
		//去掉标签
		private string ClearHtmlTag (string txt)
		{
			
			// Removes every "<…>" span, so "<p>Hi <b>all</b></p>" becomes "Hi all"; entities such
			// as &nbsp; are left as they are.
			return Regex.Replace (txt, "<(.[^>]*)>", "", RegexOptions.IgnoreCase);
		}
		/// <summary>
		/// Builds a JavaScript-enabled WebView for one article from htmlContent, using the stored
		/// font class (default "nfont") and theme, and tags it with the article ID.
		/// </summary>
		private WebView BuildWebView (article model)
		{
			
			ISharedPreferences sp = GetSharedPreferences ("dranorio_article", Android.Content.FileCreationMode.Private);
			string size = sp.GetString ("fontsize", string.Empty);
			textcolor = sp.GetString("textcolor","sun");
			if (size.Length == 0) {
				size = "nfont";
			}
			string Relate = string.Empty;
			// Index entries with a full ID get a button that calls Dranorio.Newspaper; it is
			// inserted before {NewspaperId} and {NewspaperName} are replaced, so the placeholders
			// inside it are filled too.
			if (!string.IsNullOrEmpty (comefrom) && (comefrom.Equals ("index")) && model.ArticleID.Length>11) {
				Relate = "<div class=\"blk2\"></div><div class=\"blk2\"></div> \r\n                 <div class=\"article_btn\" onclick=\"Dranorio.Newspaper('{NewspaperId}')\"><div class=\"l\"></div> \r\n				<div class=\"c\" style=\"font:20px/47px microsoft yahei;\">{NewspaperName}</div><div class=\"r\"></div></div>  </div>";
			}
			WebView webview = new WebView (this);
			webview.Settings.JavaScriptEnabled = true;
			webview.SetWebChromeClient (new WebChromeClient ());
			webview.AddJavascriptInterface (new Dranorio (this), "Dranorio");
			// Content gets \" unescaped and inline "width:320px;" widened to deviceWidth - 10, and
			// images are capped at deviceWidth - 20; with a width of 360 that is 350 and 340. An
			// empty title also blanks the publish date, which keeps the placeholder page empty.
			webview.LoadDataWithBaseURL (null, htmlContent.Replace ("{FontSize}", size).Replace("{IndexRelate}", Relate).Replace("{deviceWidth}", this.deviceWidth.ToString())
			                             .Replace ("{AritcleTitle}", model.Title).Replace("{NewspaperId}",model.ArticleID.Length>11?model.ArticleID.Substring(8,3):string.Empty).Replace("{NewspaperName}",model.NewspaperName).Replace ("{PublishDate}", string.IsNullOrEmpty(model.Title)?string.Empty:model.PublishDate.ToString ("yyyy-MM-dd"))
			                             .Replace ("{AritcleContent}", model.Content.Replace ("\\\"", "\"").Replace("width:320px;","width:"+(deviceWidth-10)+"px;")).Replace("{MaxWidth}",(deviceWidth-20).ToString()), "text/html", "UTF-8", null);
			// Applies the stored day or night colors through the page's Sun function.
			webview.LoadUrl("javascript:Sun('" + textcolor + "')");
			// Other methods read this Tag to find which article the visible page shows.
			webview.Tag = model.ArticleID;
			return webview;
		}
		private HorizontalPager horiPager;
		private bool isLogin;
		/// <summary>
		/// Set by the access checks, by isfree "yes", and cleared when paging crosses to another
		/// page without a purchase; horiPager_ScreenChanged gates swipes on it.
		/// </summary>
		private bool isCanReadArticle;
		private bool isNetWork;
		/// <summary>
		/// Result of GetUserByLogin; any non-zero value turns on the login and pay gates in
		/// OnCreate and horiPager_ScreenChanged.
		/// </summary>
		private int login;
        //文章页语音
        private ImageView article_sound;
        //文章页分享
        private ImageView article_share;
        private ImageView article_favro;
		private LinearLayout article_ShareTo;
		/// <summary>
		/// Hot-news entries used for neighbour IDs when opened from the index; stays null until
		/// GetHotNewsList gets a non-empty JSON reply.
		/// </summary>
		private List<hotnews> htnList;
		/// <summary>
		/// Set only when CheckIssueAuth grants access; it exempts the reader from the page-boundary
		/// restriction and the swipe gate.
		/// </summary>
		private bool isBuyArticle = false;
		private TextView tv_page_title;
		private ImageView iv_article_install;
        /// <summary>
        /// Init code from OnInit; the speech checks treat 0 as ready.
        /// </summary>
        private int ttsSpeakrResult;
        //语音对象
        private SpeechSynthesizer mTts;
		/// <summary>
		/// Either "sun" or "night", passed to the page's Sun function and stored under "textcolor".
		/// </summary>
		private string textcolor = "sun";
	}
}
