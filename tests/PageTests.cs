/*
 * Drives the newspaper page screen, the issue contents screen, the A-Z paper list and the
 * paper-file screen through the static Device. The page screen keeps its pages in the "myScroller"
 * horizontal pager: each child is a WebView whose Tag is the page id, and PageId reads the one on
 * screen. Other helpers set a date picker and press its confirm button, and tap a list row by its
 * title. Opened checks the top activity by its full type name. View reads go through Device.Run,
 * so they happen on the UI thread.
 */
using System;
using System.Linq;
using Android.App;
using Android.StandIn;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>J11 the newspaper page (PageActivity) and J20 the issue contents (SubListActivity), the A-Z list
	/// screen (MainPaperListActivity) and the paper-file screen, with the rules they rest on.</summary>
	public class PageTests : AppTest
	{
		public PageTests(ServerFixture f) : base(f) { }

		static HorizontalPager WaitPager()
		{
			var pager = (HorizontalPager)Device.FindView("myScroller");
			// Waits for at least one page and then for idle, so the pager's current screen has
			// settled.
			Assert.True(Device.WaitUntil(() => pager.ChildCount > 0));
			Device.WaitIdle();
			return pager;
		}

		static HorizontalPager OpenPage(params string[] extras)
		{
			Device.Start("lorvetia.PageActivity", extras);
			return WaitPager();
		}

		static WebView OnScreen(HorizontalPager pager)
		{
			return Device.Run(() => (WebView)pager.GetChildAt(pager.CurrentScreen));
		}

		static string PageId(HorizontalPager pager)
		{
			return OnScreen(pager).Tag.ToString();
		}

		static void PickDate(string picker, string confirm, int year, int month, int day)
		{
			var p = (DatePicker)Device.FindView(picker);
			// DatePicker months start at 0, so month 5 is passed as 4.
			Device.Run(() => p.UpdateDate(year, month - 1, day));
			Device.Tap(confirm);
		}

		static void TapRow(string list, string text)
		{
			var lv = (ListView)Device.FindView(list);
			// The first visible row whose item_title matches; First throws when none does.
			var row = Device.Run(() => Enumerable.Range(0, lv.ChildCount).Select(lv.GetChildAt)
				.First(r => r.FindViewById<TextView>(Resource.Id.item_title)?.Text == text));
			Device.Tap(row);
		}

		static Activity Opened(string type)
		{
			var a = Device.CurrentActivity;
			Assert.Equal(type, a.GetType().FullName);
			return a;
		}

		[Fact]
		public void NewspaperPageJob()
		{
			var pager = OpenPage("newspaperid", "101");
			Assert.Contains("北方晨报", Device.Screen());
			Assert.Equal("2024052110101", PageId(pager));
			var page = OnScreen(pager);
			// The free first page embeds the JavaScript call with isfree "yes"; calling that
			// interface opens the article with both extras.
			Assert.Contains("Dranorio.Article('202405211010101','yes')", page.Html);

			Assert.True(page.CallJavascriptInterface("Dranorio", "Article", "202405211010101", "yes"));
			Device.WaitIdle();
			var article = Opened("lorvetia.ArticleActivity");
			Assert.Equal("202405211010101", article.Intent.GetStringExtra("articleid"));
			Assert.Equal("yes", article.Intent.GetStringExtra("isfree"));
			Device.Back();

			// Moving forward reaches the second page and shows the last-page toast; moving back
			// returns to the first.
			Device.Swipe(pager, true);
			Assert.Equal("2024052110102", PageId(pager));
			Assert.Contains("已经是最后一版", Device.Toasts);
			Device.Swipe(pager, false);
			Assert.Equal("2024052110101", PageId(pager));

			// iv_page_tm toggles between the pager and the contents list; the second tap below
			// closes the list again.
			Device.Tap("iv_page_tm");
			var screen = Device.Screen();
			Assert.Contains("01：要闻", screen);
			Assert.Contains("02：社会", screen);
			TapRow("newspaperlist", "公交线路优化调整");
			Assert.Equal("202405211010102", Opened("lorvetia.ArticleActivity").Intent.GetStringExtra("articleid"));
			Device.Back();
			Device.Tap("iv_page_tm");

			Device.Tap("btnSearch");
			// A date with no issue only shows a toast, while a date with an issue reloads the
			// pager at that issue's first page.
			PickDate("newspaper_datetime_picker", "IV_newspaper_datePicker", 2024, 1, 1);
			Assert.Contains("没有找到相关的报纸，请重新选择", Device.Toasts);
			Device.Tap("btnSearch");
			PickDate("newspaper_datetime_picker", "IV_newspaper_datePicker", 2024, 5, 20);
			WaitPager();
			Assert.Equal("2024052010101", PageId(pager));

			// Saving to the shelf disables the button, swaps its image and marks the paper as
			// cached locally.
			Device.Tap("ibuttonss");
			Assert.Contains("加入报架成功！", Device.Toasts);
			Assert.Contains("#ibuttonss image=ibutton_saveok 1x1 disabled", Device.Screen());
			Assert.True(new TorleVex.paperAPI().IsCachePaper("101"));
		}

		[Fact]
		public void HotspotsBeyondTheFreePageStayClosed()
		{
			new TorleVex.userAPI().Login("reader", "reader123");
			var pager = OpenPage("newspaperid", "101");
			Device.Swipe(pager, true);
			var page = OnScreen(pager);
			// When the logged-in reader reaches the second page, its hotspot passes an empty
			// isfree, and the article screen shows that only the first page is free.
			Assert.Contains("Dranorio.Article('202405211010201','')", page.Html);

			page.CallJavascriptInterface("Dranorio", "Article", "202405211010201", "");
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is ArticleActivity));
			string screen = "";
			Assert.True(Eventually(() => (screen = Device.Screen()).Contains("只有第一版免费")), screen);
			Assert.Equal("", Device.CurrentActivity.Intent.GetStringExtra("isfree"));
		}

		[Fact]
		public void ArticleListLoadsMoreAndReopensOnce()
		{
			var pager = OpenPage("newspaperid", "201", "datetime", "2024-5-20");
			Assert.Equal("2024052020101", PageId(pager));
			Device.Tap("iv_page_tm");
			var list = (ListView)Device.FindView("newspaperlist");
			// The first batch stops before section 04, and pressing load more brings the list to
			// 13 rows.
			Assert.DoesNotContain("04：观点", Device.Screen());
			Device.Tap("loadMoreButton");
			Assert.True(Device.WaitUntil(() => list.ChildCount == 13));
			Assert.Contains("让孩子走出教室", Device.Screen());

			Device.Tap("iv_page_tm");
			Device.Tap("iv_page_tm");
			// Closing and reopening the contents shows only the first batch again, with exactly
			// one load-more button.
			var screen = Device.Screen();
			Assert.DoesNotContain("04：观点", screen);
			Assert.Single(screen.Split('\n'), l => l.Contains("#loadMoreButton"));
			int started = Device.StartedIntents.Count;
			TapRow("newspaperlist", "联赛第十轮战罢");
			// One tap on a row starts exactly one activity.
			Assert.Equal(started + 1, Device.StartedIntents.Count);
			Device.Back();
			Device.Tap("loadMoreButton");
			Assert.True(Device.WaitUntil(() => list.ChildCount == 13));
		}

		[Fact]
		public void APickedDateReplacesThePageOpenedById()
		{
			var pager = OpenPage("pageid", "2024052110102", "newspaperid", "101");
			Assert.Equal("2024052110102", PageId(pager));
			Device.Tap("btnSearch");
			PickDate("newspaper_datetime_picker", "IV_newspaper_datePicker", 2024, 5, 20);
			WaitPager();
			// The picked date replaces the pager's contents with that issue's two pages, and the
			// page opened by id is dropped.
			Assert.Equal("2024052010101", PageId(pager));
			var pages = Device.Run(() => Enumerable.Range(0, pager.ChildCount).Select(i => pager.GetChildAt(i).Tag.ToString()).ToArray());
			Assert.Equal(new[] { "2024052010101", "2024052010102" }, pages);
		}

		[Fact]
		public void IssueContentsJob()
		{
			Device.Start("lorvetia.activity.SubListActivity", "pageid", "2024052020101");
			var screen = Device.Screen();
			Assert.Contains("体育导报", screen);
			Assert.Contains("03：综合", screen);
			Assert.DoesNotContain("04：观点", screen);
			var list = (ListView)Device.FindView("NewsPaperTopPage");
			Device.Tap("button1");
			// button1 loads the rest of the contents, 13 rows, and rows opened here are free.
			Assert.True(Device.WaitUntil(() => list.ChildCount == 13));
			Assert.Contains("让孩子走出教室", Device.Screen());
			TapRow("NewsPaperTopPage", "联赛第十轮战罢");
			Assert.Equal("yes", Opened("lorvetia.ArticleActivity").Intent.GetStringExtra("isfree"));
			Device.Back();

			// Tv_BM lists the sections, and picking one opens that page in the pager.
			Device.Tap("Tv_BM");
			Assert.Contains("第04版：观点", Device.Screen());
			TapRow("PapelTopPage", "第02版：全民健身");
			Assert.Equal("2024052020102", PageId(WaitPager()));
			Device.Tap("iv_page_tm");
			Assert.Contains("02：全民健身", Device.Screen());
			Device.Back();

			// Tv_BK offers the date picker, which behaves as on the page screen: a toast for no
			// issue, the issue's first page otherwise.
			Device.Tap("Tv_BK");
			PickDate("newspaper_datetime", "datetime_submit", 2024, 1, 1);
			Assert.Contains("没有找到相关的报纸，请重新选择", Device.Toasts);
			PickDate("newspaper_datetime", "datetime_submit", 2024, 5, 21);
			Assert.Equal("2024052120101", PageId(WaitPager()));
			Device.Back();

			Device.Tap("BtnJumpto_Image");
			Assert.Equal("2024052020101", PageId(WaitPager()));
			Device.Back();
			// Going back from here leaves no activity open.
			Assert.Null(Device.CurrentActivity);
		}

		[Fact]
		public void PaperListAndPaperFileScreens()
		{
			Device.Start("lorvetia.activity.MainPaperListActivity");
			var list = (ListView)Device.FindView("lv_paper");
			Assert.True(Device.WaitUntil(() => list.ChildCount == 6));
			Device.WaitIdle();
			var bar = (ViewGroup)Device.FindView("llayout");
			// 19.5 letter heights lands in the middle of the 20th letter, T.
			float y = Device.Run(() => bar.GetChildAt(19).Height * 19.5f);
			Device.Run(() => bar.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 5, y, 0)));
			var screen = Device.Screen();
			Assert.Contains("TextView #tv_show \"T\"", screen);
			Device.Run(() => bar.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 5, y, 0)));
			// Lifting the finger removes the letter popup from the screen dump.
			Assert.DoesNotContain("#tv_show", Device.Screen());

			Device.Start("lorvetia.PaperFileActivity");
			Assert.Contains("[activity lorvetia.PaperFileActivity]", Device.Screen());
			Device.Back();
			// The letter bar still holds 26 letters after returning from the paper-file screen.
			Assert.Equal(26, Device.Run(() => ((ViewGroup)Device.CurrentActivity.FindViewById(Resource.Id.llayout)).ChildCount));
		}
	}
}
