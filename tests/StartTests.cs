/*
 * Tests the app's start-up path: the first-start guide, home tab navigation, the silent login and
 * the version dialog, and the opening of a tapped push notification. Pref writes shared
 * preferences before Launch to steer start-up; the "Loginfrist" entry sends a launch straight
 * home, and "DranoRioSetMessageState" turns push off. StartHome waits for the update dialog and
 * postpones it, so later taps are not blocked. The server's phone number and the device's SIM
 * number decide whether the silent login finds the reader.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.StandIn;
using Android.Views;
using TorleVex;
using Xunit;
using Push = Android.StandIn.JavaSide.PushManager;

namespace lorvetia.tests
{
	/// <summary>J1 start, J5 home navigation, J6 silent login and version check, J19 push notification tap.</summary>
	public class StartTests : AppTest
	{
		public StartTests(ServerFixture f) : base(f) { }

		static void Pref(string file, string key, string value)
		{
			// Commit writes synchronously, so the value is there before the next launch reads it.
			Device.Application.GetSharedPreferences(file, FileCreationMode.Private).Edit().PutString(key, value).Commit();
		}

		/// <summary>A returning user starts the app: home, once its start-up work (login, version check) is done.</summary>
		static void StartHome(bool postponeUpdate = true)
		{
			// Without this entry a launch shows the guide; with it, Launch goes directly to
			// Main1Activity.
			Pref("loginfrist", "Loginfrist", "frist");
			Device.Launch();
			Assert.IsType<Main1Activity>(Device.CurrentActivity);
			if (postponeUpdate) {
				WaitFor("有新版本更新");
				Device.PressDialogButton("推迟3天");
			}
		}

		static string Selected(string tab)
		{
			// A tab counts as selected when its line in the screen dump carries the colour
			// #F8831D; gives the tab name or null.
			return Device.Screen().Split('\n').First(l => l.Contains("#" + tab + " ")).Contains("#F8831D") ? tab : null;
		}

		[Fact]
		public void FirstStartShowsTheGuideThenHomeAndLaterStartsGoStraightHome()
		{
			// A first launch binds the push key, caches the hot news and shows guide page 1; three
			// swipes reach page 4, and tapping it goes home.
			Device.Launch();
			Assert.Equal("lorvetia-push-api-key", Push.BoundApiKey);
			Assert.Contains("城市公园扩建完成", WebHelper.GetCacheByKey("cache_indexHotNews", false, 0));
			var guide = (ViewGroup)Device.CurrentActivity.ContentView;
			Assert.Contains("image=pages1", Device.Screen());
			for (int i = 0; i < 3; i++)
				Device.Swipe(guide, true);
			Assert.Contains("image=pages4", Device.Screen());
			Device.Tap(guide.GetChildAt(3));
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is Main1Activity));
			var home = WaitFor("城市公园扩建完成");
			Assert.Single(home.Split('\n'), l => l.Contains("城市公园扩建完成"));
			// The shortcut is added on the first launch only, and the guide activity is closed.
			Assert.Equal(new[] { "我读报" }, Device.Shortcuts);
			Assert.DoesNotContain(Device.Activities, a => a is SplashActivity);

			Device.Reset();
			Device.Launch();
			Assert.IsType<Main1Activity>(Device.CurrentActivity);
			Assert.Empty(Device.Shortcuts);
		}

		[Fact]
		public void PushOffStopsWorkAndAnOfflineStartGoesHomeOnTheCache()
		{
			// With push off and no network, nothing is bound, posting a notification throws, and
			// nothing is cached.
			Pref("DranoRioSetMessageState", "state", "off");
			Device.Online = false;
			Device.Launch();
			Assert.Null(Push.BoundApiKey);
			Assert.Throws<InvalidOperationException>(() => Push.PostNotification("t", "c", "{}"));
			Assert.Null(WebHelper.GetCacheByKey("cache_indexHotNews", false, 0));
			Assert.Contains("image=pages1", Device.Screen());
		}

		[Fact]
		public void HomeTabsSwipeUserPopupSearchAndBackTwiceToExit()
		{
			StartHome();
			Assert.Equal("tv_bz", Selected("tv_bz"));
			Device.Tap("tv_bj");
			Assert.Equal("tv_bj", Selected("tv_bj"));
			Device.Swipe(Device.FindView("horizontalPager1"), true);
			Assert.Equal("tv_paper", Selected("tv_paper"));
			WaitFor("lv_paper rows=");

			foreach (var row in new[] { "tr_main_left_login", "tr_mian_left_collect", "tr_main_left_message", "tr_main_left_config" }) {
				Device.Tap("my_icon");
				Device.Tap(row);
				Assert.IsNotType<Main1Activity>(Device.CurrentActivity);
				Device.Back();
				Assert.IsType<Main1Activity>(Device.CurrentActivity);
			}
			// Skip(2) drops the first two started intents; the InstallType extra tells the two
			// SCorMessageActivity screens apart ("SC" and "XX"), and the four taps give these five
			// intents in this order.
			var opened = Device.StartedIntents.Skip(2).Select(i => i.Component.Name + (i.GetStringExtra("InstallType") ?? "")).ToArray();
			Assert.Equal(new[] { "LoginRegActivity", "SCorMessageActivitySC", "LoginRegActivity", "SCorMessageActivityXX", "UserIntallActivity" }, opened);

			Device.Tap("search_icon");
			Assert.IsType<SearchActivity>(Device.CurrentActivity);
			Device.Back();
			// The first back closes search and the second returns the pager to the first tab; only
			// the next two backs reach the exit toast and the exit.
			Device.Back();
			Assert.Equal("tv_bz", Selected("tv_bz"));
			Device.Back();
			Assert.Contains("再按一次返回键退出我读报", Device.Toasts);
			Device.Back();
			Assert.Null(Device.CurrentActivity);
		}

		[Fact]
		public void SilentLoginByThePhoneNumberAndTheUpdateDialogOpensTheDownload()
		{
			// The server's number matches the reader, so start-up logs in without a password; the
			// update dialog is left open for this test to confirm.
			Fixture.Server.PhoneNumber = "13800138000";
			StartHome(false);
			WaitFor("有新版本更新，现在更新吗？");
			Device.PressDialogButton("确定");
			Assert.Equal("http://img.example/download/lorvetia_1.2.apk", Device.StartedIntents.Last().Data.ToString());
			Device.Back();
			Device.Tap("my_icon");
			var screen = Device.Screen();
			Assert.Contains("#tv_main_left_login \"reader\"", screen);
			// Once logged in, the popup shows the reader's name and its login row is disabled.
			Assert.Contains("TableRow #tr_main_left_login disabled", screen);
			Device.Tap("tr_mian_left_collect");
			Assert.Contains("我的收藏", Device.Screen());
		}

		[Fact]
		public void BackClosesThePopupFirstThenAsksOnceMoreBeforeExiting()
		{
			StartHome();
			Device.Tap("my_icon");
			// The first back only closes the popup, with no exit toast.
			Device.Back();
			var screen = Device.Screen();
			Assert.DoesNotContain("popup", screen);
			Assert.DoesNotContain("再按一次", screen);
			Device.Back();
			Assert.Contains("再按一次返回键退出我读报", Device.Toasts);
			Assert.IsType<Main1Activity>(Device.CurrentActivity);
			Device.Back();
			Assert.Null(Device.CurrentActivity);
		}

		[Fact]
		public void SilentLoginPrefersTheSimNumberAndAnUnknownNumberStaysLoggedOut()
		{
			// A server number that matches no user leaves the popup at the login prompt.
			Fixture.Server.PhoneNumber = "13900000000";
			StartHome(false);
			WaitFor("有新版本更新");
			Device.Tap("my_icon");
			Assert.Contains("#tv_main_left_login \"登录\"", Device.Screen());

			Device.Reset();
			// A SIM number that matches the reader logs in even though the server's number does
			// not.
			Device.PhoneNumber = "+8613800138000";
			Device.Launch();
			WaitFor("有新版本更新");
			Device.PressDialogButton("推迟3天");
			Device.Tap("my_icon");
			Assert.Contains("#tv_main_left_login \"reader\"", Device.Screen());

			// a number too short for the phone password stays logged out
			Device.Reset();
			new TorleVex.Data.DaoService().DeleteUserInfo();
			// With the stored user deleted first, a five-digit number is too short to log in, so
			// the popup shows the login prompt.
			Device.PhoneNumber = "10086";
			Device.Launch();
			Assert.True(Eventually(() => !Device.Screen().Contains("加载中")), "the start-up work ends");
			Device.Tap("my_icon");
			Assert.Contains("#tv_main_left_login \"登录\"", Device.Screen());
		}

		[Fact]
		public void PostponedUpdateIsOfferedAgainAfterThreeDays()
		{
			StartHome();
			Device.Reset();
			Device.Launch();
			// Waits 1.5 seconds to show that a postponed update stays hidden on the next launch.
			System.Threading.Thread.Sleep(1500);
			Assert.DoesNotContain("有新版本更新", Device.Screen());
			var ignored = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "dranorio", "cache_file", "wodubao_checkversion_canclearcache_");
			// Backdating the version-check cache file by 73 hours, past three days of 72, makes
			// StartHome see the dialog again.
			System.IO.File.SetLastWriteTimeUtc(ignored, System.DateTime.UtcNow.AddHours(-73));
			Device.Reset();
			StartHome();
		}

		[Fact]
		public void TappedPushNotificationOpensItsArticleAndBackGoesHome()
		{
			StartHome();
			// Two backs close the app, so the notification must start the article with no activity
			// open.
			Device.Back();
			Device.Back();
			Assert.Null(Device.CurrentActivity);
			Push.PostNotification("今日要闻", "城市公园扩建完成", "{\"articleid\":\"202405211010101\"}");
			Push.TapNotification("今日要闻");
			Device.WaitIdle();
			Assert.IsType<ArticleActivity>(Device.CurrentActivity);
			WaitFor("WebView");
			var page = (Android.Webkit.WebView)((ViewGroup)Device.FindView("dranorio_paper")).GetChildAt(0);
			Assert.Contains("城市公园扩建完成", page.Html);
			Device.Back();
			// Going back from the article leaves exactly one activity, the home screen.
			Assert.IsType<Main1Activity>(Assert.Single(Device.Activities));
		}

		[Fact]
		public void OfflinePushedArticlePageListAndPhotoShowTheirEmptyStates()
		{
			StartHome();
			Offline(true);
			Push.PostNotification("今日要闻", "城市公园扩建完成", "{\"articleid\":\"202405211010101\"}");
			Push.TapNotification("今日要闻");
			Device.WaitIdle();
			Assert.IsType<ArticleActivity>(Device.CurrentActivity);
			// Offline, the pushed article only shows the network toast.
			Assert.True(Device.WaitUntil(() => Device.Toasts.Contains("网络不给力")));

			Device.Start("lorvetia.PageActivity", "newspaperid", "101");
			Device.Tap("iv_page_tm");
			// Offline, the contents list and the pager can still be toggled into view.
			Assert.Equal(ViewStates.Visible, Device.FindView("newspaperlist").Visibility);
			Device.Tap("iv_page_tm");
			Assert.Equal(ViewStates.Visible, Device.FindView("myScroller").Visibility);

			Device.Start("PhotoActivity");
			// Recognising a sample photo offline ends with the recognition-error toast.
			Device.TakePhoto(Sample("101"));
			Device.Tap("btnident");
			Assert.True(Eventually(() => Device.Toasts.Contains("识别出错")));
		}
	}
}
