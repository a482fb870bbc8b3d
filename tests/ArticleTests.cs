using System;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Webkit;
using TorleVex.Data;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>J12: the article screen, as PageActivity, the favourites list and a push open it.</summary>
	public class ArticleTests : AppTest
	{
		// Issue 2024-05-21 of paper 101: page 01 (free) holds articles 0101..0103, page 02 holds 0201..0203.
		const string Issue = "20240521101";

		public ArticleTests (ServerFixture f) : base (f) {}

		/// <summary>A reader of their own (the server keeps its orders across tests), logged in; gives the user id.</summary>
		static string Login ()
		{
			// Registering through the user API also leaves the new user logged in, which the gate
			// and favourite tests rely on; the name is "reader" plus 8 hex digits of a new Guid.
			return new TorleVex.userAPI ().Register ("reader" + Guid.NewGuid ().ToString ("N").Substring (0, 8), "reader123").uid;
		}

		static lorvetia.HorizontalPager Open (params string[] extras)
		{
			// Extras come as name and value in turn, e.g. "articleid", an id, "isfree", "yes". The
			// pager's child count is awaited because its pages are not there the moment the
			// activity starts.
			Device.Start ("ArticleActivity", extras);
			var pager = (lorvetia.HorizontalPager) Device.FindView ("dranorio_paper");
			Assert.True (Device.WaitUntil (() => pager.ChildCount > 0));
			return pager;
		}

		static WebView OnScreen (lorvetia.HorizontalPager pager)
		{
			// Each pager child is read as a WebView. CurrentScreen indexes the one shown, and its
			// Tag holds that article's id, which the swipe tests compare.
			return Device.Run (() => (WebView) pager.GetChildAt (pager.CurrentScreen));
		}

		/// <summary>How many reports of the outside services start so.</summary>
		static int Reported (string start)
		{
			// Counting under a lock on Device.Reports keeps the list from changing while it is
			// enumerated.
			lock (Device.Reports)
				return Device.Reports.Count (r => r.StartsWith (start));
		}

		static string Pref (string key)
		{
			// Reads the "dranorio_article" preferences of the activity on top; a missing key gives
			// "".
			return Device.Run (() => Device.CurrentActivity.GetSharedPreferences ("dranorio_article", FileCreationMode.Private).GetString (key, ""));
		}

		[Fact]
		public void ReaderOpensAnArticleSwipesOnAndUsesItsTools ()
		{
			string uid = Login ();
			var pager = Open ("articleid", Issue + "0101", "isfree", "yes");
			Assert.Contains ("城市公园扩建完成", OnScreen (pager).Html);
			Assert.Contains ("#tv_page_title \"北方晨报\"", Device.Screen ());

			// Swiping forward moves to the next article of page 01, 0102, whose id the shown
			// WebView's Tag carries.
			Device.Swipe (pager, true);
			Assert.Equal (Issue + "0102", OnScreen (pager).Tag.ToString ());
			Device.Tap ("article_type");
			Device.Tap ("article_font_four");
			Device.Tap ("article_favro");
			Device.Tap ("article_sound");
			Device.Tap ("article_share");
			Device.Tap ("article_shareSina");
			// The Sina share report is awaited by count before the screen is read.
			Assert.True (Device.WaitUntil (() => Reported ("Umeng share to sina") == 1));

			string screen = Device.Screen ();
			// article_font_four maps to the 'tdfont' size, and it is applied by script after the
			// day skin call.
			Assert.Contains ("js: Sun('sun'); ShowFonSize('tdfont')", screen);
			Assert.Contains ("[toast] 收藏成功，您可以离线阅读该新闻", screen);
			Assert.Contains ("[report] Speech: ", screen);
			Assert.Contains ("[report] Umeng share to sina: 【#公交线路优化调整#】http://share.example/article.aspx?nid=" + Issue + "0102", screen);
			// The favourite is stored as one read mark for the user under 0102, the article on
			// screen when it was tapped, not under the article first opened.
			Assert.Single (new DaoService ().GetReadMarkByUserIdAndArticleId (uid, Issue + "0102"));
		}

		[Fact]
		public void BackFromAPushedArticleGoesHome ()
		{
			// The "pushmessage" extra marks an article opened from a push; Back then goes to the
			// home screen and leaves no ArticleActivity behind.
			Open ("articleid", Issue + "0101", "isfree", "yes", "pushmessage", "push");
			Device.Back ();
			Assert.IsType<Main1Activity> (Device.CurrentActivity);
			Assert.DoesNotContain (Device.Activities, a => a is ArticleActivity);
		}

		[Fact]
		public void GatesLeadToLoginAndToSubscribe ()
		{
			// Without "isfree" and without a user, an article on page 02 shows the login dialog;
			// confirming it closes the article screen and opens login.
			Device.Start ("ArticleActivity", "articleid", Issue + "0201");
			WaitFor ("你还未登陆,登录后可免费阅读！");
			Device.PressDialogButton ("确定");
			Assert.IsType<LoginRegActivity> (Device.CurrentActivity);
			Assert.DoesNotContain (Device.Activities, a => a is ArticleActivity);

			Login ();
			Device.Start ("ArticleActivity", "articleid", Issue + "0201");
			// With a user but no paid order, the same article shows the subscribe dialog.
			// Confirming it starts SubscribeActivity with paper id 101, the issue id and that
			// issue's date.
			WaitFor ("对不起，只有第一版免费，请先订阅");
			Device.PressDialogButton ("确定");
			var subscribe = Device.StartedIntents.Last ();
			Assert.Equal ("101", subscribe.GetStringExtra ("subscribe_newspaperid"));
			Assert.Equal (Issue, subscribe.GetStringExtra ("subscribe_issueid"));
			Assert.Equal ("2024-05-21", subscribe.GetStringExtra ("subscribe_currentissue"));
			Assert.IsType<SubscribeActivity> (Device.CurrentActivity);
		}

		[Fact]
		public void UnpaidIssueStaysClosedBeyondItsFreePage ()
		{
			Login ();
			var pager = Open ("articleid", Issue + "0102", "isfree", "yes");
			// Two swipes go from 0102 to 0103, the last article of free page 01, and then into
			// page 02, where the unpaid issue asks for a subscription.
			Device.Swipe (pager, true);
			Assert.Equal (Issue + "0103", OnScreen (pager).Tag.ToString ());
			Device.Swipe (pager, true);
			WaitFor ("对不起，只有第一版免费，请先订阅");
		}

		[Fact]
		public void PaidIssueOpensBeyondItsFreePage ()
		{
			Login ();
			string errmsg;
			// Orders the issue through the business API and marks the order paid on the server.
			// Page 02 then opens without "isfree" and shows article content, and swiping on brings
			// no subscribe prompt.
			var order = new TorleVex.businessAPI ().OrderByWXSms ("101", "WXISSUE", out errmsg, 1f, 11, "2024-05-21");
			Fixture.Server.MarkOrderPaid ((string) order ["orderid"]);

			var pager = Open ("articleid", Issue + "0201");
			Assert.Contains ("<h4>", OnScreen (pager).Html);
			Device.Swipe (pager, true);
			Assert.Equal (Issue + "0202", OnScreen (pager).Tag.ToString ());
			Assert.DoesNotContain ("请先订阅", Device.Screen ());
		}

		[Fact]
		public void FontSizeAndNightAreSavedAndReachEveryPage ()
		{
			var pager = Open ("articleid", Issue + "0101", "isfree", "yes");
			Device.Tap ("article_type");
			// article_font_three maps to "bfont" and article_skinchange to "night". Both are saved
			// to the preferences and sent to every page the pager holds, not only the one shown,
			// in the order day skin, size, night skin.
			Device.Tap ("article_font_three");
			Device.Tap ("article_skinchange");
			Assert.Equal ("bfont", Pref ("fontsize"));
			Assert.Equal ("night", Pref ("textcolor"));
			Device.Run (() => {
				for (int i = 0; i < pager.ChildCount; i++)
					Assert.Equal (new[] { "Sun('sun')", "ShowFonSize('bfont')", "Sun('night')" }, ((WebView) pager.GetChildAt (i)).JavascriptCalls);
			});

			Device.Back ();
			// Once reopened, the page's HTML already carries the saved "bfont" class, so script
			// makes only the night call. The type panel then shows image=yejian2w in the screen
			// dump.
			pager = Open ("articleid", Issue + "0101", "isfree", "yes");
			var page = OnScreen (pager);
			Assert.Contains ("class = \"bfont\"", page.Html);
			Assert.Contains ("max-width:300px", page.Html);
			Assert.Equal (new[] { "Sun('night')" }, page.JavascriptCalls);
			Device.Tap ("article_type");
			Assert.Contains ("image=yejian2w", Device.Screen ());
		}

		[Fact]
		public void FavouriteNeedsLoginAndTogglesForTheArticleOnScreen ()
		{
			Open ("articleid", Issue + "0101", "isfree", "yes");
			// Without a user, the favourite tap only toasts a request to log in first and stores
			// nothing.
			Device.Tap ("article_favro");
			Assert.Contains ("[toast] 请登录后再收藏", Device.Screen ());
			Device.Back ();

			string uid = Login ();
			var pager = Open ("articleid", Issue + "0101", "isfree", "yes");
			Device.Tap ("article_favro");
			Assert.Contains ("[toast] 收藏成功，您可以离线阅读该新闻", Device.Screen ());
			// The favourite icon follows the article on screen: shoucang shows on the next
			// article, and shoucangw shows again after swiping back. A second tap on it deletes
			// the read mark.
			Device.Swipe (pager, true);
			Assert.Contains ("#article_favro image=shoucang ", Device.Screen ());
			Device.Swipe (pager, false);
			Assert.Contains ("#article_favro image=shoucangw ", Device.Screen ());
			Device.Tap ("article_favro");
			Assert.Contains ("[toast] 删除成功", Device.Screen ());
			Assert.Empty (new DaoService ().GetReadMarkByUserIdAndArticleId (uid, Issue + "0101"));
		}

		[Fact]
		public void ReadAloudAndSharesReachTheOutsideServices ()
		{
			Open ("articleid", Issue + "0101", "isfree", "yes");
			Device.Tap ("article_share");
			Device.Tap ("article_shareweixin");
			Device.Back ();
			// Without a user the WeChat share sends nothing, so no report starts with "WeChat".
			Assert.Equal (0, Reported ("WeChat"));

			Login ();
			Open ("articleid", Issue + "0101", "isfree", "yes");
			Device.Tap ("article_sound");
			// A second sound tap stops the speech and resets the icon to sound_startw.
			Device.Tap ("article_sound");
			Device.Tap ("article_share");
			Device.Tap ("articlem_shareTweibo");
			Device.Tap ("article_shareweixin");
			Device.Tap ("article_sharefriend");
			// The chat and timeline shares each add one WeChat request, so two are awaited before
			// the screen is read.
			Assert.True (Device.WaitUntil (() => Reported ("WeChat request") == 2));
			string screen = Device.Screen ();
			Assert.Contains ("[report] Speech stopped", screen);
			Assert.Contains ("#article_sound image=sound_startw", screen);
			Assert.Contains ("[report] Umeng share to tencent: 【#城市公园扩建完成#】", screen);
			Assert.Contains ("share to chat: \"城市公园扩建完成\" (摘自《北方晨报》", screen);
			Assert.Contains ("share to timeline: \"城市公园扩建完成\"", screen);

			// Offline, the Sina share gives the network toast instead of a share report.
			Device.Online = false;
			Open ("articleid", Issue + "0101", "isfree", "yes");
			Device.Tap ("article_share");
			Device.Tap ("article_shareSina");
			Assert.Contains ("[toast] 无法连接到网络", Device.Screen ());
		}
	}
}
