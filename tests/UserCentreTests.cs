/*
 * Drives the app on a test device against a server fixture to check the user centre, profile
 * editing, password change, feedback, settings and push switch, first on working paths and then on
 * refusals. Small helpers open screens, read view text through Device.Run, fetch list rows and
 * capture the toast that one input raises. Tests mix taps and typing with direct userAPI calls
 * that set up or check server state. Order inside each test matters, since each step relies on the
 * screen the step before it left open, and Reset clears the device between phases.
 */
using System;
using System.Linq;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using TorleVex;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>The user centre, profile, password, feedback and settings jobs (J14-J18), then their rules.</summary>
	public class UserCentreTests : AppTest
	{
		const string Article = "202405211010101"; // paper 101, issue 2024-05-21, page 01, article 01

		public UserCentreTests(ServerFixture f) : base(f) { }

		/// <summary>Registers a new user (who is then logged in, as the app's register does); returns the name.</summary>
		static string NewUser(string password = "pw123456")
		{
			// The name is "u" plus the first ten hex digits of a new GUID, so each call registers
			// a fresh account that no earlier run has taken.
			var name = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
			// A non-empty token is the only sign the registration worked; without it the test
			// stops here.
			Assert.False(string.IsNullOrEmpty(new userAPI().Register(name, password).token));
			return name;
		}

		/// <summary>The settings screen as Main1's popup opens it; its back arrow opens the user centre.</summary>
		static void OpenSettings() { Device.Start("lorvetia.activity.UserIntallActivity"); }

		static void OpenUserCentre()
		{
			OpenSettings();
			// The user centre is reached through the settings screen's return_index arrow, not
			// started on its own.
			Device.Tap("return_index");
		}

		static string Text(string id)
		{
			var view = (TextView)Device.FindView(id);
			// The view is looked up first, and its Text is then read inside Device.Run.
			return Device.Run(() => view.Text);
		}

		static View Row(string listId, int position)
		{
			var list = (ListView)Device.FindView(listId);
			// GetChildAt counts only the rows the list has laid out, so position 0 is the first
			// row shown.
			return Device.Run(() => list.GetChildAt(position));
		}

		/// <summary>The toast that an input brings (earlier toasts are cleared first).</summary>
		static string ToastAfter(Action input)
		{
			// Calling Screen before the input is what clears the earlier toasts, so Last below is
			// the toast this input raised.
			Device.Screen();
			input();
			Assert.True(Device.WaitUntil(() => Device.Toasts.Count > 0), "no toast");
			return Device.Toasts.Last();
		}

		static Intent LastIntent() { return Device.StartedIntents.Last(); }

		[Fact]
		public void UserCentreOpensMessagesSubscriptionsAndFavourites()
		{
			// Setup favourites one article through its screen and pays a monthly order for paper
			// 101 on the fixture server, so the favourite and subscription lists each hold that
			// entry.
			LogInReader();
			Device.Start("lorvetia.ArticleActivity", "articleid", Article, "isfree", "yes");
			Assert.Contains("收藏成功", ToastAfter(() => Device.Tap("article_favro")));
			string error;
			var order = new businessAPI().OrderByWXSms("101", "WXMONTH", out error);
			Fixture.Server.MarkOrderPaid(order.GetValue("orderid"));
			// Reset clears the article screen and its toasts before the user centre opens.
			Device.Reset();

			OpenUserCentre();
			Assert.Contains("TextView #User_Name \"13800138000\"", Device.Screen());
			// Rows 0 to 2 follow the order of the messages the fixture server sends.
			Device.Tap(Row("Lv_user", 0)); // a url message asks first
			Assert.Contains("[dialog] 需要打开浏览器阅读", Device.Screen());
			Device.PressDialogButton("确定");
			Assert.Equal("http://wap.news.example/", LastIntent().Data.ToString());
			Device.Back();
			Device.Tap(Row("Lv_user", 1)); // a paper message
			Assert.IsType<PageActivity>(Device.CurrentActivity);
			Assert.Equal("101", LastIntent().GetStringExtra("newspaperid"));
			Device.Back();
			Device.Tap(Row("Lv_user", 2)); // a content message
			Assert.Contains("WebView #newsWebView url=http://wap.news.example/msg/1.html", Device.Screen());
			Device.Key((Keycode)24); // volume up leaves the page open
			Assert.IsType<WebViewActivity>(Device.CurrentActivity);
			Device.Back();

			Device.Tap("Ll_dy");
			Assert.StartsWith("尊敬的用户：你已经订阅了", Text("DY_count"));
			var list = (ListView)Device.FindView("Lv_user");
			// The row is picked by its Tv_name text rather than by position, so the check does not
			// rest on where paper 101 sits among the subscriptions.
			var paper = Device.Run(() => Enumerable.Range(0, list.ChildCount).Select(list.GetChildAt)
				.First(r => ((TextView)r.FindViewById(Resource.Id.Tv_name)).Text == "北方晨报"));
			Device.Tap(paper);
			Assert.IsType<PageActivity>(Device.CurrentActivity);
			Assert.Equal("101", LastIntent().GetStringExtra("newspaperid"));
			Device.Back();

			Device.Tap("Ll_sc");
			// One favourite, the article added in setup.
			Assert.Equal("1", Text("SC_count"));
			Assert.Contains("TextView #papername \"北方晨报\"", Device.Screen());
			Device.Tap(Row("Lv_user", 0));
			Assert.IsType<ArticleActivity>(Device.CurrentActivity);
			Assert.Equal(Article, LastIntent().GetStringExtra("articleid"));
		}

		[Fact]
		public void EditProfileSavesToTheServer()
		{
			var name = NewUser();
			// The telephone is set on the server before the form opens; the form does not show it,
			// so the last check proves a save keeps it.
			new userAPI().ModifyUserInfo(new TorleVex.Data.UserInfo { telphone = "13900000001" }, false);
			OpenUserCentre();
			Device.Tap("Btn_UserInfoUpdate");
			Assert.Equal(name, Text("Update_username"));
			Type("Update_realname", "李四");
			Type("Update_Address", "杭州");
			Type("Update_zipcode", "310000");
			Offline(true); // a failed update keeps what the form does not show
			Assert.Equal("修改失败", ToastAfter(() => Device.Tap("btn_Update")));
			Online();
			Assert.Equal("修改成功", ToastAfter(() => Device.Tap("btn_Update")));

			var info = new userAPI().GetUserInfo();
			// The text typed in Update_Address comes back from the server as city.
			Assert.Equal(new[] { "李四", "杭州", "310000", "13900000001" }, new[] { info.realname, info.city, info.zipcode, info.telphone });
		}

		[Fact]
		public void ChangePasswordOnTheServer()
		{
			var name = NewUser("pw123456");
			OpenUserCentre();
			Device.Tap("Btn_UserPwdUpdate");
			Type("Update_oldpwd", "pw123456");
			Type("Update_newpwd", "new98765");
			Type("Update_confirmpwd", "new98765");
			// Enter on the confirm box submits the change without the button.
			Assert.Equal("密码修改成功", ToastAfter(() => Device.Key(Keycode.Enter, "Update_confirmpwd")));
			Assert.False(Device.WaitUntil(() => Device.Toasts.Count > 1, 2000)); // one change, not one per key down and up

			// The new password now logs in, and the old one gives an empty uid.
			Assert.False(string.IsNullOrEmpty(new userAPI().Login(name, "new98765", false).uid));
			Assert.True(string.IsNullOrEmpty(new userAPI().Login(name, "pw123456", false).uid));
		}

		[Fact]
		public void FeedbackReachesTheServer()
		{
			LogInReader();
			OpenSettings();
			Device.Tap("Feedback");
			Type("fb_content", "希望增加更多报纸");
			Type("fd_lxfs", "13900000000");
			Assert.Equal("提交成功", ToastAfter(() => Device.Tap("fb_anniu")));
			// the contact box is sent as the feedback's uname
			Assert.Contains(Fixture.Server.FeedbackReceived, f => f[0] == "13900000000" && f[1] == "希望增加更多报纸");
		}

		[Fact]
		public void SettingsClearCacheRateHelpAboutAndLogOut()
		{
			LogInReader();
			// Two entries whose keys contain "canclearcache" or "urlimage" add up to 6144 + 4096 =
			// 10240 bytes, shown as 10.00kb at 1024 bytes per kb; the 2048-byte hot news entry is
			// not counted.
			WebHelper.SetCacheByKey("news_canclearcache_", new string('x', 6144));
			WebHelper.SetCacheByKey("logo.urlimage", new string('x', 4096));
			WebHelper.SetCacheByKey("cache_indexHotNews", new string('x', 2048));
			OpenUserCentre();
			Device.Tap("BtnSetting");
			Assert.IsType<lorvetia.activity.UserIntallActivity>(Device.CurrentActivity);
			Assert.Equal("10.00kb", Text("tv_cache_size")); // the files marked clearable
			Assert.Equal("缓存清理成功", ToastAfter(() => Device.Tap("cleanupcatch")));
			Assert.Equal("0.00kb", Text("tv_cache_size")); // only files marked clearable go
			// The entry left out of the size survives the clear.
			Assert.NotNull(WebHelper.GetCacheByKey("cache_indexHotNews", false, 0));

			Device.Tap("givescore");
			// Rating opens the market page for the app's own package.
			Assert.Equal("market://details?id=lorvetia.lorvetia", LastIntent().Data.ToString());
			Device.Back();
			Device.Tap("tablerow_help");
			Assert.Contains("TextView #title_center \"功能介绍\"", Device.Screen());
			Device.Back();
			Device.Tap("tablerow_fanke");
			Assert.Contains("“我读报”—中国最大的数字报刊发行机构。", Text("content"));
			Device.Back();

			Assert.Equal("注销成功", ToastAfter(() => Device.Tap("true_show")));
			// Logging out removes the stored login user, so the user centre sends the reader to
			// LoginRegActivity.
			Assert.Null(new userAPI().GetCurrentLoginUser());
			OpenUserCentre(); // now asks for a login
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);
		}

		[Fact]
		public void PushSwitchDecidesWhatTheNextStartDoes()
		{
			// Matches any device report that starts with the push prefix and the given state.
			Func<string, bool> reported = text => Device.Reports.Any(r => r.StartsWith("Baidu push: " + text));
			Device.Launch(); // the first start turns push on
			Assert.True(reported("bound"));
			// Each pass taps the switch once, so the first pass turns push off and the second
			// turns it back on.
			foreach (var next in new[] { "unbound", "bound" })
			{
				Device.Reset();
				OpenSettings();
				Device.Tap("tablerow_setmessage");
				// The switch image shows the state just set: closed on the first pass, open on the
				// second.
				Assert.Contains(next == "bound" ? "image=userinstall_open" : "image=userinstall_close", Device.Screen());
				// Reset and Launch stand for the next app start, which binds or unbinds push by
				// the stored switch.
				Device.Reset();
				Device.Launch();
				Assert.True(reported(next), next);
			}
		}

		[Fact]
		public void EmptyFieldsAreRefusedBeforeAnythingIsSent()
		{
			LogInReader();
			OpenUserCentre();
			Device.Tap("Btn_UserPwdUpdate");
			// Fields are checked in order old, new, confirm; each toast names the first empty one.
			Assert.Equal("旧密码不能为空", ToastAfter(() => Device.Tap("btn_updatepwd")));
			Type("Update_oldpwd", "reader123");
			Assert.Equal("新密码不能为空", ToastAfter(() => Device.Tap("btn_updatepwd")));
			Type("Update_newpwd", "reader456");
			Assert.Equal("确认密码不能为空", ToastAfter(() => Device.Tap("btn_updatepwd")));
			Device.Back();

			Device.Tap("Btn_UserInfoUpdate");
			// Clearing the username is enough to refuse the save.
			Type("Update_username", "");
			Assert.Equal("用户名不能为空", ToastAfter(() => Device.Tap("btn_Update")));
			Device.Back();

			Device.Tap("BtnSetting");
			Device.Tap("Feedback");
			// Comparing the count before and after shows that neither refused submit reached the
			// server.
			int before = Fixture.Server.FeedbackReceived.Length;
			Assert.Equal("意见反馈不能为空", ToastAfter(() => Device.Tap("fb_anniu")));
			Type("fb_content", "内容");
			Assert.Equal("联系方式不能为空", ToastAfter(() => Device.Tap("fb_anniu")));
			Assert.Equal(before, Fixture.Server.FeedbackReceived.Length);
		}

		[Fact]
		public void PasswordChangeRefusesAMismatchAWrongPasswordAndAnEndedSession()
		{
			var name = NewUser("pw123456");
			OpenUserCentre();
			Device.Tap("Btn_UserPwdUpdate");
			Type("Update_oldpwd", "pw123456");
			Type("Update_newpwd", "new98765");
			Type("Update_confirmpwd", "new98766");
			// A mismatch between new and confirm is refused with its own toast.
			Assert.Equal("两次密码输入不一致，请重新输入", ToastAfter(() => Device.Tap("btn_updatepwd")));
			Type("Update_oldpwd", "wrong000");
			Type("Update_confirmpwd", "new98765");
			// With the boxes matching again, the wrong old password gets the failure toast.
			Assert.Equal("密码修改失败，请重试", ToastAfter(() => Device.Tap("btn_updatepwd")));
			// Back while the confirm box has the focus closes the screen
			Device.Key(Keycode.Back, "Update_confirmpwd");
			// The password screen closes back to UserActivity.
			Assert.IsType<lorvetia.activity.UserActivity>(Device.CurrentActivity);

			// The screen still believes it is logged in, so the next submit finds the session gone
			// and lands on the login screen.
			Assert.True(new userAPI().Logout()); // the session ends on the server
			Device.Tap("Btn_UserPwdUpdate");
			Type("Update_oldpwd", "pw123456");
			Type("Update_newpwd", "new98765");
			Type("Update_confirmpwd", "new98765");
			Device.Tap("btn_updatepwd");
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);
			// The old password still logs in, so the refused change was never applied.
			Assert.False(string.IsNullOrEmpty(new userAPI().Login(name, "pw123456", false).uid));
		}

		[Fact]
		public void NoSubscriptionsShowThePromptAndNoRows()
		{
			NewUser();
			// a stored push reply that does not parse leaves the messages empty
			WebHelper.SetCacheByKey(new BaseApi().MD5Hash("dranorio.app.push") + "_canclearcache_", "{\"info\":[}");
			OpenUserCentre();
			// The unparsable cached reply gives an empty message list.
			Assert.Contains("ListView #Lv_user rows=0", Device.Screen());
			Device.Tap("Ll_dy");
			// With no subscriptions the prompt image shows and the list has no rows.
			Assert.Equal(ViewStates.Visible, Device.FindView("img_user_one").Visibility);
			Assert.Contains("ListView #Lv_user rows=0", Device.Screen());
		}
	}
}
