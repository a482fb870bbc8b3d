using System;
using System.Linq;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>J7 login and register, J13 subscribe and pay.</summary>
	public class AccountTests : AppTest
	{
		public AccountTests(ServerFixture f) : base(f) { }

		/// <summary>
		/// Waits until at least one toast exists and the optional extra condition holds, then
		/// returns the newest toast. Device.Toasts keeps earlier toasts, so a caller that expects
		/// its second or later message passes a count or content condition. Without that condition
		/// the wait would pass at once and return the previous toast.
		/// </summary>
		static string Toast(Func<bool> until = null)
		{
			Assert.True(Device.WaitUntil(() => Device.Toasts.Count > 0 && (until == null || until())));
			return Device.Toasts.Last();
		}

		static string LoggedIn()
		{
			// Asks the app's user API for the user stored on the device; null means nobody is
			// logged in, otherwise the stored username is returned.
			var user = new TorleVex.userAPI().GetCurrentLoginUser();
			return user == null ? null : user.username;
		}

		// Registers a fresh user through the register panel (registering logs the user in): paid orders stay
		// with that user and not with `reader`, whom other tests share.
		static string Register()
		{
			// A Guid in "N" format is 32 hex digits; "u" plus the first 10 of them gives an
			// 11-character name such as "u3f9a0c12be", new on each call.
			var name = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
			Device.Start("lorvetia.LoginRegActivity");
			// Tapping the user-name field switches the screen to its register panel, whose title
			// changes, as RegisterMessagesAndSuccess checks.
			Device.Tap("registir_user_name_editText");
			// The name goes into the phone field, and RegisterMessagesAndSuccess shows that this
			// is the name the logged-in user then carries.
			Type("registir_phone_editText", name);
			Type("registir_password_editText", "secret1");
			Type("registir_ok_password_editText", "secret1");
			Device.Tap("Iv_reg");
			Assert.Equal("注册成功", Toast());
			// Back leaves the login panel shown after the success toast, so each caller goes on to
			// its own screen.
			Device.Back();
			return name;
		}

		// The subscribe icon of the first row (北方晨报, latest issue 2024-05-21) of the catalogue's top list.
		static void TapSubscribeIcon()
		{
			// The catalogue is started only when it is not already on top, so a caller returning
			// there after paying taps the list it is on instead of a new one.
			if (!(Device.CurrentActivity is PaperListActivity))
				Device.Start("lorvetia.PaperListActivity");
			// The lookup runs through Device.Run on the activity on top and finds the first row's
			// Iv_sub, and the view it returns is then tapped.
			Device.Tap(Device.Run(() => Device.CurrentActivity.FindViewById(Resource.Id.Iv_sub)));
		}

		// From the subscribe screen: the order, then WeChat pay; returns the order id the pay screen shows.
		static string OrderAndPay()
		{
			// Places the order for the plan currently chosen; the next line waits for the pay
			// screen rather than assuming it is on top at once.
			Device.Tap("dingyue_again");
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is PayActivity));
			// btn_pay leads to the WeChat pay request, which SubscribeAndPayWithWeChat checks, and
			// to the ll_pay confirmation box; the order id is read only once that box is visible.
			Device.Tap("btn_pay");
			var box = Device.FindView("ll_pay");
			Assert.True(Device.WaitUntil(() => box.Visibility == ViewStates.Visible));
			// The order label holds text, a full-width colon '：', then the id. Split keeps the
			// part after the first colon, so "label：A17" gives "A17". Text without that colon
			// throws IndexOutOfRangeException here.
			return ((TextView)Device.FindView("tv_orderid")).Text.Split('：')[1];
		}

		[Fact]
		public void LogInRemembersNameAndPassword()
		{
			Device.Start("lorvetia.LoginRegActivity");
			Type("phone", "reader");
			Type("pwd", "reader123");
			Device.Tap("Cb_Check");
			Device.Tap("Iv_Login");
			// A null CurrentActivity shows that the login screen finished with no activity under
			// it, since it was started directly.
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity == null));
			Assert.Equal("reader", LoggedIn());

			// Reopening the login screen checks what it restored after a login with the box
			// ticked: the box shows ticked and both fields are refilled.
			Device.Start("lorvetia.LoginRegActivity");
			var screen = Device.Screen();
			Assert.Contains("CheckBox #Cb_Check [x]", screen);
			Assert.Contains("EditText #phone \"reader\"", screen);
			Assert.Contains("EditText #pwd \"reader123\"", screen);

			// unticked, the next login forgets them
			Device.Tap("Cb_Check");
			Device.Tap("Iv_Login");
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity == null));
			Device.Start("lorvetia.LoginRegActivity");
			screen = Device.Screen();
			Assert.Contains("CheckBox #Cb_Check [ ]", screen);
			// The password must be gone from the whole screen dump, not only from the pwd field.
			Assert.DoesNotContain("reader123", screen);
		}

		[Fact]
		public void LogInMessages()
		{
			Device.Start("lorvetia.LoginRegActivity");
			Device.Tap("Iv_Login");
			Assert.Equal("用户名不能为空", Toast());
			Type("phone", "reader");
			Device.Tap("Iv_Login");
			// Each further message is awaited by a rising toast count (any toast, then more than
			// 1, then more than 2), so each assertion reads the toast its own tap produced.
			Assert.Equal("密码不能为空", Toast(() => Device.Toasts.Count > 1));
			Type("pwd", "wrong-password");
			Device.Tap("Iv_Login");
			Assert.Equal("登录失败，请输入正确的用户名或密码", Toast(() => Device.Toasts.Count > 2));
			// A failed login keeps the login screen on top and stores no user.
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);
			Assert.Null(LoggedIn());
		}

		[Fact]
		public void RegisterMessagesAndSuccess()
		{
			Device.Start("lorvetia.LoginRegActivity");
			Device.Tap("registir_user_name_editText");
			Assert.Contains("TextView #tvtitle \"注册\"", Device.Screen());
			// A five-character password is rejected even though the name is still empty, so the
			// format message comes first; six characters pass that check.
			Type("registir_password_editText", "12345");
			Device.Tap("Iv_reg");
			Assert.Equal("密码输入格式错误，请重试！", Toast());
			Type("registir_password_editText", "123456");
			Type("registir_ok_password_editText", "123456");
			Device.Tap("Iv_reg");
			Assert.Equal("用户名不能为空", Toast(() => Device.Toasts.Count > 1));
			// "reader" is the user that LogInRemembersNameAndPassword logs in with, so registering
			// it again fails on the duplicate name and stores nobody.
			Type("registir_phone_editText", "reader");
			Device.Tap("Iv_reg");
			Assert.Equal("注册失败，用户名已存在！", Toast(() => Device.Toasts.Count > 2));
			Assert.Null(LoggedIn());

			var name = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
			Type("registir_phone_editText", name);
			// The confirmation now differs from the password by one digit, which gives the
			// mismatch toast and still no user.
			Type("registir_ok_password_editText", "123457");
			Device.Tap("Iv_reg");
			Assert.Equal("两次密码输入不一致，请重新输入", Toast(() => Device.Toasts.Count > 3));
			Assert.Null(LoggedIn());
			Type("registir_ok_password_editText", "123456");
			Device.Tap("Iv_reg");
			Assert.Equal("注册成功", Toast(() => Device.Toasts.Count > 4));
			// After success the screen shows the login panel again and the new name is the stored
			// user, so registering also logs the user in.
			var screen = Device.Screen();
			Assert.Contains("TextView #tvtitle \"登录\"", screen);
			Assert.Contains("Button #Iv_Login", screen);
			Assert.Equal(name, LoggedIn());
		}

		[Fact]
		public void WeChatLoginReachesWeChatAndSignsNobodyIn()
		{
			var login = (LoginRegActivity)Device.Start("lorvetia.LoginRegActivity");
			// The WeChat sign-in request is reported with the snsapi_userinfo scope, yet the same
			// login activity stays on top and nobody is stored.
			Device.Tap("wx_login");
			Assert.Contains(Device.Reports, r => r.Contains("WeChat request") && r.Contains("sign-in, scope snsapi_userinfo"));
			Assert.Same(login, Device.CurrentActivity);
			Assert.Null(LoggedIn());
		}

		[Fact]
		public void SubscribeAndPayWithWeChat()
		{
			Register();
			TapSubscribeIcon();
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is SubscribeActivity));
			var screen = Device.Screen();
			// The subscribe screen opens on a single-issue plan: one day from the latest issue,
			// 2024-05-21 to 2024-05-22, priced 1, with the monthly whole-site offer listed below.
			Assert.Contains("\"订阅 北方晨报\"", screen);
			Assert.Contains("\"(2024-05-21~2024-05-22)\"", screen);
			Assert.Contains("\"资费 1元\"", screen);
			Assert.Contains("10元 包月 可阅读全站报纸", screen);

			var order = OrderAndPay();
			Assert.Contains(Device.Reports, r => r.Contains("WeChat request") && r.Contains("pay, app wx"));
			// Confirming before the server knows the order is paid gives the failure toast and
			// keeps the pay screen, so the same order can be confirmed again.
			Device.Tap("ask_yes");
			Assert.Equal("支付失败！", Toast());
			Assert.IsType<PayActivity>(Device.CurrentActivity);

			// The person pays in WeChat (here the test's own call), then confirms again.
			Device.Tap("btn_pay");
			var box = Device.FindView("ll_pay");
			Assert.True(Device.WaitUntil(() => box.Visibility == ViewStates.Visible));
			// Marks the order id read from the pay screen as paid on the fixture's server; the
			// next confirmation then succeeds and returns to the catalogue.
			Fixture.Server.MarkOrderPaid(order);
			Device.Tap("ask_yes");
			Assert.Equal("支付完成！", Toast());
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is PaperListActivity));

			TapSubscribeIcon();
			// Earlier toasts remain in the list, so the wait is for this exact text. Tapping the
			// icon of the paid paper again keeps the catalogue on top instead of opening the
			// subscribe screen.
			Assert.Equal("您已经订阅该报纸，无需再次订阅", Toast(() => Device.Toasts.Contains("您已经订阅该报纸，无需再次订阅")));
			Assert.IsType<PaperListActivity>(Device.CurrentActivity);
		}

		[Fact]
		public void SubscribeAndPayAskForLoginFirst()
		{
			// The device starts with no user, so the subscribe icon opens the login screen instead
			// of subscribing.
			TapSubscribeIcon();
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);

			// SubscribeActivity started directly, with an empty plan list "{}", shows the
			// not-logged-in dialog, and its confirm button leads to login.
			Device.Start("lorvetia.SubscribeActivity", "subscribe_newspaperid", "101", "subscribe_newspapername", "北方晨报",
				"subscribe_currentissue", "2024-05-21", "spNumberString", "{}");
			Assert.Contains("你还未登陆,或登录过时,请先登录！", Device.Screen());
			Device.PressDialogButton("确定");
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);

			// PayActivity started directly with an order id of "1" also needs a user; confirming
			// its dialog opens the login screen.
			Device.Start("lorvetia.PayActivity", "orderid", "1", "price", "1", "newspapername", "北方晨报");
			Device.PressDialogButton("确定");
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);
			// Neither screen is left on the back stack after handing over to login.
			Assert.False(Device.Activities.Any(a => a is PayActivity || a is SubscribeActivity));
		}

		[Fact]
		public void ChosenPlanSetsPeriodPriceAndOrder()
		{
			Register();
			TapSubscribeIcon();
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is SubscribeActivity));
			// radio_3 sets the period to 2024-05-21 to 2024-06-21 with a price of 5. radio_4 then
			// switches the title from the paper to the whole site, priced 10.
			Device.Tap("radio_3");
			var screen = Device.Screen();
			Assert.Contains("\"(2024-05-21~2024-06-21)\"", screen);
			Assert.Contains("\"资费 5元\"", screen);
			Device.Tap("radio_4");
			screen = Device.Screen();
			Assert.Contains("\"订阅 全站\"", screen);
			Assert.Contains("\"资费 10元\"", screen);

			OrderAndPay();
			// The pay screen's product name and price follow the last chosen plan. ask_no closes
			// the confirmation box, so ll_pay drops out of the screen dump.
			screen = Device.Screen();
			Assert.Contains("TextView #tv_pname \"全站包月\"", screen);
			Assert.Contains("TextView #tv_price \"￥ 10\"", screen);
			Device.Tap("ask_no");
			Assert.DoesNotContain("ll_pay", Device.Screen());

			// with no plan on offer there is nothing to order
			Device.Start("lorvetia.SubscribeActivity", "subscribe_newspaperid", "101", "subscribe_newspapername", "北方晨报",
				"subscribe_currentissue", "2024-05-21", "spNumberString", "{}");
			// The failure text appears on screen and the subscribe screen stays on top.
			Device.Tap("dingyue_again");
			Assert.Contains("下单失败", Device.Screen());
			Assert.IsType<SubscribeActivity>(Device.CurrentActivity);
		}

		[Fact]
		public void LogOutForgetsTheCachedEntitlement()
		{
			Register();
			TapSubscribeIcon();
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is SubscribeActivity));
			var order = OrderAndPay();
			Fixture.Server.MarkOrderPaid(order);
			Device.Tap("ask_yes");
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is PaperListActivity));
			TapSubscribeIcon();
			Assert.Equal("您已经订阅该报纸，无需再次订阅", Toast(() => Device.Toasts.Contains("您已经订阅该报纸，无需再次订阅")));

			// The true_show button on the settings screen logs out. Its toast is awaited by text
			// because earlier toasts remain.
			Device.Start("lorvetia.activity.UserIntallActivity");
			Device.Tap("true_show");
			Assert.Equal("注销成功", Toast(() => Device.Toasts.Contains("注销成功")));
			Register();
			// A new user then reaches the subscribe screen for the same paper instead of getting
			// the already-subscribed toast, so the entitlement cached for the previous user did
			// not carry over after logout.
			TapSubscribeIcon();
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is SubscribeActivity));
		}
	}
}
