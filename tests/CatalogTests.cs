using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>J8 paper catalogue, J9 morning and evening news, J10 photo recognition; then the rules they rest on.</summary>
	public class CatalogTests : AppTest
	{
		public CatalogTests(ServerFixture f) : base(f) { }

		static ListView List(string idName)
		{
			return (ListView)Device.FindView(idName);
		}

		/// <summary>The names in the catalogue's rows.</summary>
		static string[] Names()
		{
			var lv = List("Lv");
			// Reads each row's Tv_name and skips rows that have none, so an empty list gives an
			// empty array.
			return Device.Run(() => Enumerable.Range(0, lv.ChildCount).Select(i => lv.GetChildAt(i).FindViewById<TextView>(Resource.Id.Tv_name))
				.Where(t => t != null).Select(t => t.Text).ToArray());
		}

		static string Text(string idName)
		{
			var view = (TextView)Device.FindView(idName);
			return Device.Run(() => view.Text);
		}

		/// <summary>Picks a category in the popup; returns the label shown beside its button.</summary>
		static string PickCategory(string button, string label)
		{
			// tvlist opens the category popup; the label is read while the popup is open, before
			// its button is tapped.
			Device.Tap("tvlist");
			string text = Text(label);
			Device.Tap(button);
			// The popup's TopSale view leaves the screen once the new list has arrived, so its
			// absence is the signal to go on.
			Assert.True(Eventually(() => Device.FindView("TopSale") == null), "the popup closes when the list arrives");
			return text;
		}

		static void Search(string key)
		{
			Device.Tap("iv_search");
			var field = (EditText)Device.FindView("et_content");
			Device.Run(() => field.Text = key);
			// iv_search first shows the field; Enter on it submits the key that was set.
			Device.Key(Keycode.Enter, "et_content");
		}

		static void Tap(string listId, int row)
		{
			var list = List(listId);
			// Taps the row view itself, found by its index among the list's children.
			Device.Tap(Device.Run(() => list.GetChildAt(row)));
		}

		[Fact]
		public void CatalogueTopListCategorySearchOpenPaperAndSideMenu()
		{
			Device.Start("PaperListActivity");
			// The top list shows two papers; a category replaces them and sets the list title to
			// that category's label.
			Assert.Equal(new[] { "北方晨报", "都市快报" }, Names());

			Assert.Equal("体育", PickCategory("CompetitiveSports", "tvCompetitiveSports"));
			Assert.Equal("体育", Text("tvlist"));
			Assert.Equal(new[] { "体育导报" }, Names());

			Search("都市");
			// Search results arrive later, hence Eventually; the title changes to the
			// search-results label.
			Assert.True(Eventually(() => Names().SequenceEqual(new[] { "都市快报" })));
			Assert.Equal("搜索结果", Text("tvlist"));

			// Tapping the only result opens PageActivity for paper 102.
			Tap("Lv", 0);
			Assert.IsType<PageActivity>(Device.CurrentActivity);
			Assert.Equal("102", Device.CurrentActivity.Intent.GetStringExtra("newspaperid"));

			Device.Back();
			Device.Tap("ivListIcon");
			Assert.Contains("[side menu]", Device.Screen());
			// Opening news from the side menu removes the catalogue from the stack; the camera
			// entry then opens CameraActivity on top of PhotoActivity.
			Device.Tap("LL_News");
			Assert.IsType<NewsActivity>(Device.CurrentActivity);
			Assert.DoesNotContain(Device.Activities, a => a is PaperListActivity);
			Device.Tap("leftmenu_button");
			Device.Tap("leftmenu_camera");
			Assert.IsType<CameraActivity>(Device.CurrentActivity);
			Assert.IsType<PhotoActivity>(Device.Activities[Device.Activities.Count - 2]);
		}

		[Fact]
		public void EachCategoryButtonLoadsTheCategoryOfItsLabel()
		{
			Device.Start("PaperListActivity");
			// The buttons whose category once differed from their label.
			var buttons = new[] { "IntellectualDaily", "Entertainment", "Car", "CompetitiveSports", "Digital" };
			var labels = new[] { "tvIntellectualDaily", "tvEntertainment", "tvCar", "tvCompetitiveSports", "tvDigital" };
			// For each pair, the label read in the popup must equal the title after loading, so a
			// button that loads some other category fails here. Digital comes last and leaves no
			// rows.
			for (int i = 0; i < buttons.Length; i++)
				Assert.Equal(PickCategory(buttons[i], labels[i]), Text("tvlist"));
			Assert.Empty(Names()); // 数码 has no paper

			Device.Tap("tvlist");
			// The "all" button restores the two-paper top list and its title.
			Device.Tap("all");
			Assert.True(Eventually(() => Names().Length == 2));
			Assert.Equal("订阅排行", Text("tvlist"));
		}

		[Fact]
		public void SearchWithAnEmptyKeywordAsksForOneOnceAndKeepsTheList()
		{
			Device.Start("PaperListActivity");
			// A blank key gives exactly one toast, clears the field and keeps the top list's
			// title. A key matching no paper gives the results title with no rows.
			Search("  ");
			Assert.Equal(new[] { "请输入关键字" }, Device.Toasts);
			Assert.Equal("", Text("et_content"));
			Assert.Equal("订阅排行", Text("tvlist"));

			Search("没有这份报");
			Assert.True(Eventually(() => Text("tvlist") == "搜索结果" && Names().Length == 0));
		}

		[Fact]
		public void SubscribeIconLeadsToLoginThenToSubscribeAndTheListStays()
		{
			Device.Start("PaperListActivity");
			var lv = List("Lv");
			// The first row's icon needs a user and opens login; Back returns to the list with
			// both rows still shown.
			Device.Tap(Device.Run(() => lv.GetChildAt(0).FindViewById(Resource.Id.Iv_sub)));
			Assert.IsType<LoginRegActivity>(Device.CurrentActivity);
			Device.Back();
			Assert.IsType<PaperListActivity>(Device.CurrentActivity);
			Assert.Equal(2, Names().Length);

			// Registering logs the user in, so the second row's icon opens SubscribeActivity for
			// paper 102 and Back returns to the list.
			new TorleVex.userAPI().Register("c" + Guid.NewGuid().ToString("N").Substring(0, 10), "pw123456");
			Device.Tap(Device.Run(() => lv.GetChildAt(1).FindViewById(Resource.Id.Iv_sub)));
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is SubscribeActivity));
			Assert.Equal("102", Device.CurrentActivity.Intent.GetStringExtra("subscribe_newspaperid"));
			Device.Back();
			Assert.IsType<PaperListActivity>(Device.CurrentActivity);
		}

		[Fact]
		public void NewsDayListOpensTheEditionPageAndItsCacheOffline()
		{
			Device.Start("NewsActivity");
			var days = List("news_list");
			// The day list holds 42 rows.
			Assert.Equal(42, Device.Run(() => days.ChildCount));
			Tap("news_list", 1); // today's evening news
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is ViewNewsActivity));
			string today = DateTime.Now.ToString("yyyy年MM月dd日");
			Assert.Equal("新闻晚报", Text("newsTitle"));
			Assert.Equal(today, Text("newsSubTitle"));
			var web = (WebView)Device.FindView("newsWebView");
			// The evening page's URL ends in "/mms/", the date as yyyyMMdd, then "n.html".
			Assert.EndsWith("/mms/" + DateTime.Now.ToString("yyyyMMdd") + "n.html", web.Url);
			Device.Key((Keycode)24); // volume up leaves the page open
			Assert.IsType<ViewNewsActivity>(Device.CurrentActivity);
			// The page is saved under dranorio/cache_file in external storage, and a file there
			// holding the evening text is awaited.
			string cache = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "dranorio", "cache_file");
			Assert.True(Device.WaitUntil(() => Directory.Exists(cache) && Directory.GetFiles(cache).Any(f => File.ReadAllText(f).Contains("晚高峰交通平稳"))));

			Device.Back();
			// Offline, the same row shows the cached HTML and toasts the weak-network message.
			Device.Online = false;
			Tap("news_list", 1);
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is ViewNewsActivity));
			web = (WebView)Device.FindView("newsWebView");
			Assert.Contains("晚高峰交通平稳", web.Html);
			Assert.Contains("网络不给力", Device.Toasts);
		}

		[Fact]
		public void NewsOfflineWithoutCacheSaysTheEditionIsComing()
		{
			Device.Online = false;
			Device.Start("NewsActivity");
			Tap("news_list", 5); // yesterday's morning news
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is ViewNewsActivity));
			Assert.Equal("新闻早报", Text("newsTitle"));
			// With no cache for that edition, the offline page shows the coming-soon text instead.
			Assert.Contains("即将奉上今天的新闻早报,敬请期待！", ((WebView)Device.FindView("newsWebView")).Html);
		}

		[Fact]
		public void PhotoOfAPaperIsRecognisedAndOpensIt()
		{
			Device.Start("PhotoActivity");
			// PhotoActivity opens the camera at once; TakePhoto returns to it with the picture
			// shown in leftpicture.
			Assert.IsType<CameraActivity>(Device.CurrentActivity);
			Device.TakePhoto(Sample("201"));
			Assert.IsType<PhotoActivity>(Device.CurrentActivity);
			Assert.Contains("ImageView #leftpicture image=", Device.Screen());
			Device.Tap("btnident");
			// Recognising the sample for paper 201 opens PageActivity with that paper id.
			Assert.True(Device.WaitUntil(() => Device.CurrentActivity is PageActivity));
			Assert.Equal("201", Device.CurrentActivity.Intent.GetStringExtra("newspaperid"));
		}

		[Fact]
		public void PhotoMessagesAndCancel()
		{
			// Cancelling the camera leaves the photo screen.
			Device.Start("PhotoActivity");
			Device.Back();
			// Back from the camera closes the photo screen too, so no activity is left.
			Assert.Null(Device.CurrentActivity);

			// An unknown picture is not recognised.
			var other = Path.Combine(Device.StorageFolder, "other.jpg");
			var bytes = File.ReadAllBytes(Sample("101"));
			// Flipping the lowest bit of the third-last byte makes the picture differ from the
			// sample for 101. Recognition then fails with the error toast and the photo screen
			// stays on top.
			bytes[bytes.Length - 3] ^= 1;
			File.WriteAllBytes(other, bytes);
			Device.Start("PhotoActivity");
			Device.TakePhoto(other);
			Device.Tap("btnident");
			Assert.True(Eventually(() => Device.Toasts.Contains("识别出错")));
			Assert.IsType<PhotoActivity>(Device.CurrentActivity);

			// With no camera app there is no photo to recognise.
			Device.Reset();
			// With no camera no photo is taken, so identify asks for one first; the finally block
			// turns the camera back on for later tests.
			Device.HasCamera = false;
			try
			{
				Device.Start("PhotoActivity");
				Device.Tap("btnident");
				Assert.Contains("请先拍照", Device.Toasts);
			}
			finally
			{
				Device.HasCamera = true;
			}
		}
	}
}
