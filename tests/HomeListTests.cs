/*
 * Drives the home screen through the static Device to test its three lists. These are the hot-news
 * list, the bookshelf grid in the horizontal pager, and the A-Z list of all papers. Helpers find a
 * view by its text, climb from it to its row in a list, and dispatch touch gestures on the UI
 * thread. Tests switch the network with Offline/Online and use Device.Reset between launches,
 * which lets a later launch read what an earlier one cached. The screen height is global, so it is
 * saved when the test object is built and restored in Dispose.
 */
using System;
using System.Linq;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using TorleVex;
using TorleVex.Data;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>Home screen lists (Main1Activity): hot news, the bookshelf, all papers A-Z.</summary>
	public class HomeListTests : AppTest
	{
		/// <summary>
		/// Read when the test object is built, so Dispose can undo a test that shrinks the screen.
		/// </summary>
		readonly int screenHeight = Device.ScreenHeight;

		public HomeListTests(ServerFixture f) : base(f) { }

		public override void Dispose()
		{
			Device.ScreenHeight = screenHeight;
			base.Dispose();
		}

		HorizontalPager Pager;
		ListView News, Papers;
		GridView Shelf;

		/// <summary>
		/// rows is the minimum number of children the news list must reach; the default of 0 passes
		/// at once.
		/// </summary>
		void Home(int rows = 0)
		{
			Device.Start("lorvetia.Main1Activity");
			Pager = (HorizontalPager)Device.FindView("horizontalPager1");
			// Pager child 0 is the hot-news list and child 1 is the shelf grid; the A-Z list is
			// found by its id.
			News = (ListView)Pager.GetChildAt(0);
			Shelf = (GridView)Pager.GetChildAt(1);
			Papers = (ListView)Device.FindView("lv_paper");
			Assert.True(Device.WaitUntil(() => News.ChildCount >= rows));
		}

		/// <summary>The text view showing this text under a view (null when none).</summary>
		static TextView Text(View root, string text)
		{
			// Depth-first search that returns the first match in child order.
			var tv = root as TextView;
			if (tv != null && tv.Text == text)
				return tv;
			var group = root as ViewGroup;
			for (int i = 0; group != null && i < group.ChildCount; i++)
			{
				var found = Text(group.GetChildAt(i), text);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The row or cell of a list that holds this text.</summary>
		static View Row(AdapterView list, string text)
		{
			View v = Text(list, text);
			// Climbs from the matched text up to the list's direct child; gives null when the text
			// is absent.
			while (v != null && v.Parent != list)
				v = (View)v.Parent;
			return v;
		}

		static void Drag(View v, float fromY, float toY)
		{
			// Down, move and up run in one UI call at x 100; from 50 to 300 pulls the list down to
			// refresh, from 700 to 0 pushes it up to load more.
			Device.Run(() =>
			{
				v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, fromY, MetaState.None));
				v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, 100, toY, MetaState.None));
				v.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 100, toY, MetaState.None));
			});
		}

		/// <summary>A finger on the index-th letter of the letter bar.</summary>
		static void Letter(ViewGroup bar, int index, MotionEventActions action)
		{
			// Aims at the middle of the index-th letter and assumes equal letter heights: with
			// 8-pixel letters, index 19 gives 8 × 19.5 = 156.
			float y = bar.GetChildAt(index).Height * (index + 0.5f);
			Device.Run(() => bar.DispatchTouchEvent(MotionEvent.Obtain(0, 0, action, 5, y, MetaState.None)));
		}

		static bool Toasted(string text)
		{
			return Device.WaitUntil(() => Device.Toasts.Contains(text));
		}

		static string Extra(string name)
		{
			// Reads an extra from the most recently started intent.
			return Device.StartedIntents.Last().GetStringExtra(name);
		}

		[Fact]
		public void HotNewsListRefreshesLoadsMoreAndOpensAStory()
		{
			Home(21);
			Assert.Contains("城市公园扩建完成", Device.Screen());

			Drag(News, 50, 300);
			Assert.True(Toasted("暂无更新"));
			// 23 children: the pull header, 21 stories and the footer.
			Assert.Equal(23, News.ChildCount); // the pull header, 21 stories, the footer

			// At most five load-more drags, each waiting up to 3000 for the last-page footer text.
			for (int i = 0; i < 5 && Text(News, "已经是最后一页") == null; i++)
			{
				Drag(News, 700, 0);
				Device.WaitUntil(() => Text(News, "已经是最后一页") != null, 3000);
			}
			Assert.NotNull(Text(News, "已经是最后一页"));

			Device.Tap(Text(News, "城市公园扩建完成"));
			Assert.IsType<ArticleActivity>(Device.CurrentActivity);
			Assert.Equal("202405211010101", Extra("articleid"));
			Assert.Equal("index", Extra("comefrom"));

			// a hot list of one story opens it with no neighbours
			var hots = System.Json.JsonValue.Parse(WebHelper.GetCacheByKey("cache_indexHotNews", false, 0));
			// Rewrites the cached hot list to a one-element array holding its first story, so the
			// article opens with no neighbours.
			WebHelper.SetCacheByKey("cache_indexHotNews", new System.Json.JsonArray(hots[0]).ToString());
			Device.Start("lorvetia.ArticleActivity", "articleid", "202405211010101", "isfree", "yes", "comefrom", "index");
			WaitFor("interfaces=Dranorio"); // the story's page
		}

		[Fact]
		public void HotNewsOfflineComeFromTheCacheAndRefreshNeedsTheNetwork()
		{
			// never online yet: nothing to show; the first refresh online fills the list
			Offline(true);
			// With no network and no cache, the first start shows the network toast and no
			// stories.
			Home();
			Assert.True(Toasted("网络不给力"));
			Assert.Null(Text(News, "城市公园扩建完成"));
			Online();
			Drag(News, 50, 300);
			Assert.True(Toasted("已更新最新资讯"));
			Assert.NotNull(Text(News, "城市公园扩建完成"));

			// online once, then offline: the last list, and refresh says there is no network
			Device.Reset();
			// One online start fills the cache; after a reset, the offline start shows the same 21
			// rows from it.
			Home(21);
			Device.Reset();
			Offline(true);
			Home(21);
			Assert.NotNull(Text(News, "田径锦标赛开幕"));
			Drag(News, 50, 300);
			Assert.True(Toasted("网络不给力"));
		}

		[Fact]
		public void BookshelfOpensAPaperDeletesOneAndLeadsToAllPapers()
		{
			string uid = LogInReader();
			var papi = new paperAPI();
			// Puts two papers on the reader's shelf through the API before the home screen loads
			// it.
			papi.AddServiceBJ(uid, "101", "北方晨报");
			papi.AddServiceBJ(uid, "102", "都市快报");
			Home();
			Device.Tap("tv_bj");
			Assert.True(Device.WaitUntil(() => Row(Shelf, "都市快报") != null));
			Assert.NotNull(Row(Shelf, "北方晨报"));

			// A long press shows the delete mark on the cell; the deletion must then leave both
			// the server shelf and the local shelf cache.
			Assert.True(Device.Run(() => Row(Shelf, "都市快报").LongPress()));
			var mark = Row(Shelf, "都市快报").FindViewById(Resource.Id.delete_markView);
			Device.Tap(mark);
			Device.PressDialogButton("确定");
			Assert.True(Toasted("删除成功"));
			Assert.Null(Row(Shelf, "都市快报"));
			Assert.DoesNotContain(papi.GetServiceBJ(uid), p => p.NewsPaperID == "102");
			Assert.DoesNotContain(new DaoService().GetListCacheBJ(), p => p.NewsPaperID == "102");

			// The add-paper cell switches the pager to screen 2, the A-Z list.
			Device.Tap(Text(Shelf, "添加报纸"));
			Assert.Equal(2, Pager.CurrentScreen);
			Device.Tap("tv_bj");
			Assert.True(Device.WaitUntil(() => Row(Shelf, "北方晨报") != null));
			Device.Tap(Text(Shelf, "北方晨报"));
			Assert.IsType<PageActivity>(Device.CurrentActivity);
			Assert.Equal("101", Extra("newspaperid"));
		}

		[Fact]
		public void BookshelfKeepsAPaperTheServerWouldNotDeleteAndShowsTheLocalStoreOffline()
		{
			// Nobody is logged in here, and the delete is refused, so the paper stays on the shelf
			// and the offline start still shows it from the local store.
			Home();
			Device.Tap("tv_bj");
			Assert.True(Device.WaitUntil(() => Row(Shelf, "都市快报") != null));
			Device.Run(() => Row(Shelf, "都市快报").LongPress());
			Device.Tap(Row(Shelf, "都市快报").FindViewById(Resource.Id.delete_markView));
			Device.PressDialogButton("确定");
			Assert.True(Toasted("删除失败"));

			Device.Reset();
			Offline(true);
			Home();
			Device.Tap("tv_bj");
			Assert.True(Device.WaitUntil(() => Row(Shelf, "都市快报") != null));
			Assert.NotNull(Row(Shelf, "北方晨报"));
		}

		[Fact]
		public void AllPapersGroupedByLetterJumpOpenAndAddToTheShelf()
		{
			string uid = LogInReader();
			var papi = new paperAPI();
			// Removes paper 201 first, so adding it can succeed whatever earlier runs left on the
			// shelf.
			papi.DelPaperFile("201", uid);
			Device.ScreenHeight = 160; // a small screen: the list is longer than it
			Home();
			Device.Tap("tv_paper");
			Assert.True(Device.WaitUntil(() => Papers.ChildCount == 6));
			// Six rows in three letter groups: rows 0, 2 and 4 carry the letters B, D and T.
			Assert.Equal(new[] { "B", "D", "T" }, new[] { 0, 2, 4 }.Select(i => ((TextView)Papers.GetChildAt(i).FindViewById(Resource.Id.tv_item_index)).Text));

			// the letter bar: a finger on "T" brings the T group up and shows the letter; on "B" back to the top
			var bar = (ViewGroup)Device.FindView("linearlayout");
			var letter = (TextView)Device.FindView("tv_show");
			// Letter 19 of A-Z is T and letter 1 is B.
			Letter(bar, 19, MotionEventActions.Down);
			Assert.True(Papers.FirstVisiblePosition > 0);
			Assert.Equal("T", letter.Text);
			Assert.Equal(ViewStates.Visible, letter.Visibility);
			Letter(bar, 1, MotionEventActions.Move);
			Assert.Equal(0, Papers.FirstVisiblePosition);
			Letter(bar, 1, MotionEventActions.Up);
			Assert.Equal(ViewStates.Invisible, letter.Visibility);

			// The add icon saves the paper both on the server shelf and in the local cache.
			Device.Tap(Row(Papers, "体育导报").FindViewById(Resource.Id.iv_add_bj));
			Assert.True(Toasted("已加入报架"));
			Assert.Contains(papi.GetServiceBJ(uid), p => p.NewsPaperID == "201");
			Assert.Contains(new DaoService().GetListCacheBJ(), p => p.NewsPaperID == "201");

			Device.Tap(Text(Papers, "体育导报"));
			Assert.IsType<PageActivity>(Device.CurrentActivity);
			Assert.Equal("201", Extra("newspaperid"));
			Assert.EndsWith("logo/201.png", Extra("newspaperlogo"));
			Device.Back();
			// Returning must not add the letters again, so the bar still holds 26.
			Assert.Equal(26, bar.ChildCount); // the letter bar holds A-Z once after each return
		}

		[Fact]
		public void AllPapersOfflineComeFromTheCacheAndAddingNeedsALogin()
		{
			// Offline with no cache, the adapter is set but has no rows.
			Offline(true);
			Home();
			Device.Tap("tv_paper");
			Assert.True(Device.WaitUntil(() => Papers.Adapter != null));
			Assert.Equal(0, Papers.ChildCount);

			Device.Reset();
			Online();
			Home();
			Device.Tap("tv_paper");
			Assert.True(Device.WaitUntil(() => Papers.ChildCount == 6));
			Device.Reset();
			Offline(true);
			Home();
			Device.Tap("tv_paper");
			Assert.True(Device.WaitUntil(() => Papers.ChildCount == 6));

			// Adding a paper while logged out shows the login toast and opens the login screen.
			Device.Tap(Row(Papers, "北方晨报").FindViewById(Resource.Id.iv_add_bj));
			Assert.Contains("请先登录", Device.Toasts);
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);
		}
	}
}
