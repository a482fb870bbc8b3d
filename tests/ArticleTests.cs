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

		static void Login ()
		{
			new TorleVex.userAPI ().Login ("reader", "reader123");
		}

		static lorvetia.HorizontalPager Open (params string[] extras)
		{
			Device.Start ("ArticleActivity", extras);
			var pager = (lorvetia.HorizontalPager) Device.FindView ("dranorio_paper");
			Assert.True (Device.WaitUntil (() => pager.ChildCount > 0));
			return pager;
		}

		static string WaitForScreen (string text)
		{
			string screen = "";
			for (int i = 0; i < 100 && !screen.Contains (text); i++) {
				Thread.Sleep (100);
				screen = Device.Screen ();
			}
			Assert.Contains (text, screen);
			return screen;
		}

		static WebView OnScreen (lorvetia.HorizontalPager pager)
		{
			return Device.Run (() => (WebView) pager.GetChildAt (pager.CurrentScreen));
		}

		/// <summary>A finger drawn across the pager: to the left shows the next article, to the right the previous.</summary>
		static void Swipe (View pager, bool toNext)
		{
			float from = toNext ? 400 : 80, to = toNext ? 80 : 400;
			foreach (var step in new[] { Tuple.Create (MotionEventActions.Down, from), Tuple.Create (MotionEventActions.Move, to), Tuple.Create (MotionEventActions.Up, to) })
				Device.Run (() => pager.DispatchTouchEvent (MotionEvent.Obtain (0, 0, step.Item1, step.Item2, 300, MetaState.None)));
		}

		static string Pref (string key)
		{
			return Device.Run (() => Device.CurrentActivity.GetSharedPreferences ("dranorio_article", FileCreationMode.Private).GetString (key, ""));
		}

		[Fact]
		public void ReaderOpensAnArticleSwipesOnAndUsesItsTools ()
		{
			Login ();
			var pager = Open ("articleid", Issue + "0101", "isfree", "yes");
			Assert.Contains ("城市公园扩建完成", OnScreen (pager).Html);
			Assert.Contains ("#tv_page_title \"北方晨报\"", Device.Screen ());

			Swipe (pager, true);
			Assert.Equal (Issue + "0102", OnScreen (pager).Tag.ToString ());
			Device.Tap ("article_type");
			Device.Tap ("article_font_four");
			Device.Tap ("article_favro");
			Device.Tap ("article_sound");
			Device.Tap ("article_share");
			Device.Tap ("article_shareSina");
			Assert.True (Device.WaitUntil (() => Device.Reports.Any (r => r.StartsWith ("Umeng share to sina"))));

			string screen = Device.Screen ();
			Assert.Contains ("js: Sun('sun'); ShowFonSize('tdfont')", screen);
			Assert.Contains ("[toast] 收藏成功，您可以离线阅读该新闻", screen);
			Assert.Contains ("[report] Speech: ", screen);
			Assert.Contains ("[report] Umeng share to sina: 【#公交线路优化调整#】http://share.example/article.aspx?nid=" + Issue + "0102", screen);
			Assert.Single (new DaoService ().GetReadMarkByUserIdAndArticleId ("1001", Issue + "0102"));
		}
	}
}
