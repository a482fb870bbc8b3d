/*
 * Checks the data layer end to end: the user, paper, app and business API classes call the shared
 * server from the "server" collection, and the DAO and the file cache are tested on their own.
 * Several API calls keep state outside the test. A login or registration stores the current user
 * through the DAO. Shelf additions are mirrored in a local cache. Replies are written to cache
 * files that are served back when the network fails. The offline test points
 * WebRequest.DefaultWebProxy at a dead address and must put the fixture's proxy back so that later
 * tests reach the server again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using TorleVex;
using TorleVex.Data;
using TorleVex.Model;
using Xunit;

namespace lorvetia.tests
{
	/// <summary>The data layer (TorleVex) against the stand-in server: one test per API job, then the cache and DAO rules.</summary>
	[Collection("server")]
	public class DataTests
	{
		/// <summary>
		/// Kept so that tests can mark an order paid on the server and can restore the proxy.
		/// </summary>
		readonly ServerFixture fx;
		/// <summary>
		/// xUnit builds a new class instance for each test, so each test gets its own API objects;
		/// the stored login user is still shared.
		/// </summary>
		readonly userAPI users = new userAPI();
		readonly paperAPI papers = new paperAPI();
		readonly appAPI app = new appAPI();

		public DataTests(ServerFixture fx)
		{
			this.fx = fx;
		}

		/// <summary>Registers a new user, which also stores it as the logged-in user.</summary>
		loginUser NewUser(string password = "pw123456")
		{
			// A GUID in "N" format is 32 hex digits, so the name is "u" plus 10 of them (11
			// characters), which keeps registrations from colliding with names already on the
			// server.
			var name = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
			var user = users.Register(name, password);
			// The errno goes into the failure message so a refused registration shows its code.
			Assert.False(string.IsNullOrEmpty(user.token), "register " + user.errno);
			// Falls back to the requested name when the reply has no uname, because later tests
			// log in and re-register with user.uname.
			user.uname = user.uname ?? name;
			return user;
		}

		newspaper AnyPaper()
		{
			// First throws on an empty top-sale list, so a test needing a paper fails here rather
			// than later.
			return papers.GetNewspaperTopSale().First();
		}

		[Fact]
		public void LoginWithTheRightPasswordOnly()
		{
			// Clears the stored user first, so GetCurrentLoginUser can only return what this login
			// saved.
			users.DeleteUserInfo();
			var ok = users.Login("reader", "reader123");
			Assert.False(string.IsNullOrEmpty(ok.uid));
			Assert.Equal(ok.token, users.GetCurrentLoginUser().sessiontoken);
			Assert.Equal("reader", users.GetCurrentLoginUser().username);

			var wrong = users.Login("reader", "not-it", false);
			Assert.True(string.IsNullOrEmpty(wrong.uid));
			// A wrong password leaves uid empty and reports errno "-1".
			Assert.Equal("-1", wrong.errno);
		}

		[Fact]
		public void RegisterRefusesATakenName()
		{
			var user = NewUser();
			Assert.Equal(user.uid, users.GetCurrentLoginUser().userid);

			var again = users.Register(user.uname, "other123");
			// A second registration of a taken name gets errno "10001" and no token.
			Assert.Equal("10001", again.errno);
			Assert.True(string.IsNullOrEmpty(again.token));
		}

		[Fact]
		public void UserInfoAndItsUpdate()
		{
			var user = NewUser();
			var info = users.GetUserInfo();
			Assert.Equal(user.uname, info.username);

			info.realname = "张三";
			info.city = "Hangzhou";
			var reply = users.ModifyUserInfo(info);
			Assert.False(string.IsNullOrEmpty(reply.userid));
			Assert.Equal("张三", users.GetUserInfo().realname);
			// the stored user keeps its session token after the profile save
			Assert.Equal(user.token, users.GetCurrentLoginUser().sessiontoken);
		}

		[Fact]
		public void ChangePassword()
		{
			var user = NewUser("old12345");
			// The wrong old password must be refused before the right one is used; after the
			// change "old12345" is no longer valid.
			Assert.False(users.ModifyUserPassword("wrong999", "new12345"));
			Assert.True(users.ModifyUserPassword("old12345", "new12345"));

			// Only the new password logs in now, which shows the change reached the server.
			Assert.Equal(user.uid, users.Login(user.uname, "new12345", false).uid);
			Assert.True(string.IsNullOrEmpty(users.Login(user.uname, "old12345", false).uid));
		}

		[Fact]
		public void HotNews()
		{
			var hots = app.GetAppHots(1);
			Assert.NotEmpty(hots);
			Assert.All(hots, h => Assert.False(string.IsNullOrEmpty(h.articleId)));
		}

		[Fact]
		public void CategoriesPapersTopSaleAndSearch()
		{
			var categories = papers.GetPaperCategories();
			// At least two distinct ids, so the per-category fetch below covers more than one
			// category.
			Assert.True(categories.Select(c => c.id).Distinct().Count() >= 2);
			Assert.All(categories, c => Assert.False(string.IsNullOrEmpty(c.name)));

			// Takes the first batch of up to 10 papers from every category and joins them into one
			// list.
			var inCategory = categories.SelectMany(c => papers.GetCategoryPapers(c.id, false, 1, 10)).ToList();
			Assert.True(inCategory.Count >= 3);
			Assert.All(inCategory, p => Assert.False(string.IsNullOrEmpty(p.SmallPicture)));

			Assert.NotEmpty(papers.GetNewspaperTopSale());

			var target = inCategory[0];
			var found = papers.SearchNewspapers(target.NewspaperName);
			Assert.Contains(found, p => p.NewsPaperID == target.NewsPaperID);
			// A random GUID in the query makes sure no name matches, so the search must return an
			// empty list.
			Assert.Empty(papers.SearchNewspapers("no such paper " + Guid.NewGuid().ToString("N")));
		}

		[Fact]
		public void PaperPageArticleAndArticleList()
		{
			var id = AnyPaper().NewsPaperID;
			var first = papers.GetPaperInfo(id);
			Assert.False(string.IsNullOrEmpty(first.PageId));
			Assert.False(string.IsNullOrEmpty(first.PagePicture.Big));
			Assert.NotEmpty(first.ArticleList);
			// Each article's PageBriefhotPoint holds exactly four comma-separated values.
			Assert.All(first.ArticleList, a => Assert.Equal(4, a.PageBriefhotPoint.Split(',').Length));

			var next = papers.GetPageInfo(first.NextPageid);
			Assert.Equal(first.NextPageid, next.PageId);
			// The next page must point back to the first through PrePageId, so the two links
			// agree.
			Assert.Equal(first.PageId, next.PrePageId);

			var article = papers.GetArticleInfo(first.ArticleList[0].ArticleID, true);
			Assert.Equal(first.ArticleList[0].ArticleID, article.ArticleID);
			Assert.False(string.IsNullOrEmpty(article.Content));

			// header rows carry ArticleID "0"; only the paper's first page is tagged free
			var batch1 = papers.GetArticleList(id, null, 1, 1);
			// The first batch starts with a header row whose ArticleID is "0"; every row after it
			// is tagged "firstpage", and no row after the header in the second batch is.
			Assert.Equal("0", batch1[0].ArticleID);
			Assert.All(batch1.Skip(1), a => Assert.Equal("firstpage", a.HotPoint));
			var batch2 = papers.GetArticleList(id, null, 2, 1);
			Assert.NotEmpty(batch2.Skip(1));
			Assert.All(batch2.Skip(1), a => Assert.NotEqual("firstpage", a.HotPoint));

			// A batch size of 1000 asks for the whole page list in one call.
			Assert.NotEmpty(papers.GetPageList(id, null, 1, 1000));
			Assert.Equal(1, users.GetUserByLogin());
		}

		[Fact]
		public void ShelfAddListAndDelete()
		{
			var user = NewUser();
			var paper = AnyPaper();

			// AddServiceBJ returns the updated shelf, and the shelf list and the local cache check
			// must both agree with it afterwards.
			Assert.Contains(papers.AddServiceBJ(user.uid, paper.NewsPaperID, paper.NewspaperName), f => f.NewsPaperID == paper.NewsPaperID);
			Assert.Contains(papers.GetPaperFileList(user.uid), f => f.NewsPaperID == paper.NewsPaperID);
			Assert.True(papers.IsCachePaper(paper.NewsPaperID));

			// Deleting must undo all three: the reply, the local cache flag and the server's shelf
			// list.
			Assert.True(papers.DelPaperFile(paper.NewsPaperID, user.uid));
			Assert.False(papers.IsCachePaper(paper.NewsPaperID));
			Assert.DoesNotContain(papers.GetPaperFileList(user.uid), f => f.NewsPaperID == paper.NewsPaperID);
		}

		[Fact]
		public void PushMessagesOfEachType()
		{
			// The push list must hold at least one message of each of the three types.
			var types = app.GetAppPush().Select(p => p.type).ToList();
			Assert.Contains("url", types);
			Assert.Contains("paper", types);
			Assert.Contains("content", types);
		}

		[Fact]
		public void Feedback()
		{
			Assert.True(app.Feedback("13800000000", "字太小了"));
		}

		[Fact]
		public void OrderPayRequestAndUnpaidCheck()
		{
			var user = NewUser();
			var paper = AnyPaper();
			var page = papers.GetPaperInfo(paper.NewsPaperID);
			// The issue id is the first 11 characters of an article id on the paper's first page.
			string issueId = page.ArticleList[0].ArticleID.Substring(0, 11);
			string phone = WebHelper.GetUserPhoneNumber(new Android.Content.Context(), users.GetCurrentLoginUser());

			string auth = users.CheckIssueAuthString(issueId, phone);
			// Before any payment the issue check must not report "1".
			Assert.NotEqual("1", new BaseApi().JsonStr2JsonObj(auth).GetValue("result"));
			// Takes the first plan with bid 1; feevalue divided by 100f gives the amount passed to
			// the order, e.g. 500 becomes 5.0.
			var plan = users.GetUserSpnInfos(auth).First(p => p.bid == 1);

			string error;
			var order = new businessAPI().OrderByWXSms(paper.NewsPaperID, plan.bookingkeys, out error, plan.feevalue / 100f);
			Assert.NotNull(order);
			string orderId = order.GetValue("orderid");
			var pay = new businessAPI().WXByPay("订阅", orderId, plan.feevalue / 100f);
			Assert.False(string.IsNullOrEmpty(pay.GetValue("prepayid")));
			// The order exists and has a prepay id, but it is not authorised until the server
			// records the payment.
			Assert.False(users.CheckOrderAuth(orderId));

			// After the server marks the order paid, both the order check and the issue check
			// pass.
			fx.Server.MarkOrderPaid(orderId);
			Assert.True(users.CheckOrderAuth(orderId));
			Assert.Equal("1", new BaseApi().JsonStr2JsonObj(users.CheckIssueAuthString(issueId, phone)).GetValue("result"));
		}

		[Fact]
		public void NewVersionIsKeptLocally()
		{
			var version = app.GetNewVersion();
			Assert.False(string.IsNullOrEmpty(version.version));
			Assert.False(string.IsNullOrEmpty(version.url));

			// The saved version must be readable both as the current version and by its version
			// string.
			app.SaveVersion(version);
			Assert.Equal(version.version, app.GetCurrentVersion().version);
			Assert.Equal(version.url, app.GetVersion(version.version).url);
		}

		[Fact]
		public void PhoneNumberIsTheUsersThenTheSimsThenTheName()
		{
			var context = new Android.Content.Context();
			var user = new UserInfo { username = "reader", telphone = "13800138000" };
			// Device.PhoneNumber is static, so the finally block clears it for later tests.
			Android.StandIn.Device.PhoneNumber = "+8613900139000";
			try
			{
				// The user's own telphone is used first.
				Assert.Equal("13800138000", WebHelper.GetUserPhoneNumber(context, user));
				user.telphone = null;
				// Without one, the device number is used with its "+86" prefix removed:
				// "+8613900139000" gives "13900139000".
				Assert.Equal("13900139000", WebHelper.GetUserPhoneNumber(context, user));
				Android.StandIn.Device.PhoneNumber = null;
				// With no number at all the username is returned, and a null user gives an empty
				// string.
				Assert.Equal("reader", WebHelper.GetUserPhoneNumber(context, user));
				Assert.Equal("", WebHelper.GetUserPhoneNumber(context, null));
			}
			finally
			{
				Android.StandIn.Device.PhoneNumber = null;
			}
		}

		[Fact]
		public void CacheExpiresButServesAnyAgeOffline()
		{
			// The cache value is stored in a file named after the key, under dranorio/cache_file
			// on external storage.
			WebHelper.SetCacheByKey("test_canclearcache_", "cached");
			Assert.Equal("cached", WebHelper.GetCacheByKey("test_canclearcache_", true, 20));

			string file = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "dranorio", "cache_file", "test_canclearcache_");
			// Backdating the file by 30 minutes makes it older than the 20 allowed, so the
			// expiring read returns null; the non-expiring read returns the value however old it
			// is.
			File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddMinutes(-30));
			Assert.Null(WebHelper.GetCacheByKey("test_canclearcache_", true, 20));
			Assert.Equal("cached", WebHelper.GetCacheByKey("test_canclearcache_", false, 0));
		}

		[Fact]
		public void OfflineReadsTheLastReply()
		{
			// Both calls are made online first so that their replies are cached before the network
			// is cut.
			string stamp = papers.GetTimeStamp("time");
			var categories = papers.GetPaperCategories();
			Assert.False(string.IsNullOrEmpty(stamp));

			// Routes every request to port 1 on loopback, so no request reaches the server.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
			try
			{
				// The time stamp and the categories come back from the last cached reply, while
				// the hot list comes back empty.
				Assert.Equal(stamp, papers.GetTimeStamp("time"));
				Assert.Equal(categories.Count, papers.GetPaperCategories().Count);
				Assert.Empty(app.GetAppHots(1));
			}
			finally
			{
				// Restores the fixture's proxy even when an assertion fails, or every later test
				// would be offline.
				WebRequest.DefaultWebProxy = fx.Proxy;
			}
		}

		[Fact]
		public void DaoKeepsOneUser()
		{
			IDaoService dao = new DaoService();
			dao.SaveUserInfo(new UserInfo { userid = "1", username = "a", sessiontoken = "t1" });
			// A second save for the same userid merges into the stored row: the token from the
			// first save stays and the new realname is added.
			dao.SaveUserInfo(new UserInfo { userid = "1", username = "a", realname = "A" });
			var stored = dao.GetUserInfo().Single();
			Assert.Equal("t1", stored.sessiontoken);
			Assert.Equal("A", stored.realname);

			// Saving a different userid replaces the row, so exactly one user remains and it has
			// no token.
			dao.SaveUserInfo(new UserInfo { userid = "2", username = "b" });
			Assert.Null(dao.GetUserInfo().Single().sessiontoken);
			// The first delete removes the single row and the second finds none; afterwards
			// BaseApi sees no current user.
			Assert.Equal(1, dao.DeleteUserInfo());
			Assert.Equal(0, dao.DeleteUserInfo());
			Assert.Null(new BaseApi().Current_UserInfo);
		}

		[Fact]
		public void DaoReadMarksBelongToTheirUser()
		{
			IDaoService dao = new DaoService();
			string uid = Guid.NewGuid().ToString("N");
			// Each save reports 1 row written; the uid is random, so marks from other tests never
			// match.
			Assert.Equal(1, dao.SaveReadMark(new ReadMark(0, "a1", "一", uid, "p", "1版", "n", "报", DateTime.Now.AddDays(-1))));
			Assert.Equal(1, dao.SaveReadMark(new ReadMark(0, "a2", "二", uid, "p", "1版", "n", "报", DateTime.Now)));
			dao.SaveReadMark(new ReadMark(0, "a1", "一", "other" + uid, "p", "1版", "n", "报", DateTime.Now));

			// Marks come back newest first, so a2 (now) comes before a1 (a day ago), and the other
			// user's a1 is left out.
			Assert.Equal(new[] { "a2", "a1" }, dao.GetReadMarkByUserId(uid).Select(m => m.articleid));
			var mark = dao.GetReadMarkByUserIdAndArticleId(uid, "a1").Single();
			// Deleting by id removes only this user's a1; the mark with the same article id under
			// the other user stays.
			Assert.Equal(1, dao.DeleteReadMark(mark.id.ToString()));
			Assert.Empty(dao.GetReadMarkByUserIdAndArticleId(uid, "a1"));
			Assert.Single(dao.GetReadMarkByUserIdAndArticleId("other" + uid, "a1"));
		}
	}
}
