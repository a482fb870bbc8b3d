// Stand-in of the app's HTTP servers, reached through http_proxy:
//   http://api.newsreader.example/rest/server        the do_method API (users, papers, issues, articles, orders)
//   http://paper.example/api/PhoneHandler.ashx         the device's phone number
//   http://vr.ocr-service.example/Api.ashx             paper recognition (a photo equal to a paper's sample image)
//   http://img.example/...                             images (a blank PNG)
//   http://wap.news.example/...                        the wap site, message pages, morning/evening news pages
// Every answer comes from the request, data.json and the server's state (users, tokens, shelves, orders, feedback).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Json;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace StandIn.Server
{
	public sealed partial class NewsServer : IDisposable
	{
		// The protocol's keys, as the client (TorleVex.BaseApi) has them.
		const string ApiKey = "YOUR_API_KEY", SignKey = "YOUR_SIGN_KEY", PasswordKey = "YOUR_PASSWORD_KEY";
		const string Img = "http://img.example/", Wap = "http://wap.news.example/";
		static readonly string[] UserFields = { "realname", "telphone", "zipcode", "province", "city", "country", "street", "doorplate", "cellnumber", "email" };

		sealed class Paper { public string Id, Name, Group, Abstract; public int Class, Grade; public bool Recommend; public byte[] Sample; public List<Issue> Issues = new List<Issue>(); }
		sealed class Issue { public Paper Paper; public DateTime Date; public string Id; public List<Page> Pages = new List<Page>(); }
		sealed class Page { public Issue Issue; public int No; public string Id, Title; public List<Art> Articles = new List<Art>(); }
		sealed class Art { public Page Page; public int No; public string Id, Title, Text, Spot; public bool Pic; }
		sealed class User { public string Uid, Name, Password, Avatar; public Dictionary<string, string> Info = new Dictionary<string, string>(); public Dictionary<string, DateTime> Shelf = new Dictionary<string, DateTime>(); }
		sealed class Order { public string Id, Uid, Ppid; public JsonValue Plan; public DateTime Start, End; public bool Paid; }

		readonly HttpHost host;
		readonly JsonValue data;
		readonly List<Paper> papers = new List<Paper>();
		readonly List<Art> articles = new List<Art>();
		readonly List<User> users = new List<User>();
		readonly Dictionary<string, User> tokens = new Dictionary<string, User>();
		readonly List<Order> orders = new List<Order>();
		readonly List<string[]> feedback = new List<string[]>();
		readonly object gate = new object();
		readonly Random random = new Random();

		public NewsServer(int port, string dataFile = null)
		{
			dataFile = dataFile ?? Path.Combine(Path.GetDirectoryName(typeof(NewsServer).Assembly.Location), "data.json");
			data = JsonValue.Parse(File.ReadAllText(dataFile, Encoding.UTF8));
			foreach (JsonValue p in data["papers"])
			{
				var paper = new Paper { Id = p["id"], Name = p["name"], Group = p["group"], Abstract = p["abstract"], Class = p["class"], Grade = p["grade"], Recommend = (int)p["recommend"] != 0 };
				if (p.ContainsKey("sample")) paper.Sample = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), (string)p["sample"]));
				foreach (JsonValue i in p["issues"])
				{
					var issue = new Issue { Paper = paper, Date = DateTime.ParseExact(i["date"], "yyyy-MM-dd", CultureInfo.InvariantCulture) };
					issue.Id = issue.Date.ToString("yyyyMMdd") + paper.Id;
					foreach (JsonValue g in i["pages"])
					{
						var page = new Page { Issue = issue, No = issue.Pages.Count + 1, Title = g["title"] };
						page.Id = issue.Id + page.No.ToString("00");
						foreach (JsonValue a in g["articles"])
						{
							var art = new Art { Page = page, No = page.Articles.Count + 1, Title = a["title"], Text = a["text"], Pic = a.ContainsKey("pic"),
								Spot = string.Join(",", ((JsonArray)a["spot"]).Select(n => ((int)n).ToString())) };
							art.Id = page.Id + art.No.ToString("00");
							page.Articles.Add(art);
							articles.Add(art);
						}
						issue.Pages.Add(page);
					}
					paper.Issues.Add(issue);
				}
				papers.Add(paper);
			}
			foreach (JsonValue u in data["users"])
			{
				var user = NewUser(u["uid"], u["username"], u["password"]);
				foreach (var f in UserFields) if (u.ContainsKey(f)) user.Info[f] = u[f];
			}
			host = new HttpHost(port, Handle);
		}

		public int Port { get { return host.Port; } }
		// The phone-number service's answer; none by default.
		public string PhoneNumber { get; set; }
		public void Start() { host.Start(); }
		public void Dispose() { host.Dispose(); }

		// Only a test marks an order paid (the WeChat stand-in never completes a payment).
		public void MarkOrderPaid(string orderId)
		{
			lock (gate)
			{
				var order = orders.FirstOrDefault(o => o.Id == orderId);
				if (order == null) throw new ArgumentException("no such order: " + orderId);
				order.Paid = true;
			}
		}

		Response Handle(Request req)
		{
			var p = req.Params;
			lock (gate)
			{
				switch (req.Host)
				{
					case "api.newsreader.example":
						return req.Path == "/rest/server" ? Response.Json(Api(p)) : Response.NotFound;
					case "paper.example":
						return req.Path == "/api/PhoneHandler.ashx" && Get(p, "act") == "justnum" ? Response.Text(PhoneNumber ?? "") : Response.NotFound;
					case "vr.ocr-service.example":
						if (req.Path != "/Api.ashx" || Get(p, "act") != "ocrnewspaper") return Response.NotFound;
						var hit = papers.FirstOrDefault(x => x.Sample != null && x.Sample.SequenceEqual(req.Body));
						return Response.Json(new JsonObject { { "NewspaperId", hit == null ? "" : hit.Id } });
					case "img.example":
						var ext = Path.GetExtension(req.Path).ToLowerInvariant();
						return ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".gif" ? new Response { Type = "image/png", Body = Png.Blank(16, 16) } : Response.NotFound;
					case "wap.news.example":
						return WapPage(req.Path);
				}
			}
			return Response.NotFound;
		}

		Response WapPage(string path)
		{
			var web = data["web"];
			if (web.ContainsKey(path)) return Response.Text(web[path], "text/html; charset=utf-8");
			// /mms/<yyyyMMdd><m|n|>.html: that day's morning, evening or midday news.
			DateTime date;
			if (!path.StartsWith("/mms/") || !path.EndsWith(".html") || path.Length < 18
				|| !DateTime.TryParseExact(path.Substring(5, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return Response.NotFound;
			var f = path.Substring(13, path.Length - 18);
			if (!data["mms"].ContainsKey(f) || date > DateTime.Today) return Response.NotFound;
			var mms = data["mms"][f];
			var sb = new StringBuilder("<html><body><h1>" + (string)mms["title"] + "</h1><h2>" + date.ToString("yyyy年MM月dd日") + "</h2><ul>");
			foreach (JsonValue item in mms["items"]) sb.Append("<li>").Append((string)item).Append("</li>");
			return Response.Text(sb.Append("</ul></body></html>").ToString(), "text/html; charset=utf-8");
		}

		#region the do_method API

		// Methods whose requests the client signs; a sign sent with any other method is checked too.
		static readonly HashSet<string> Signed = new HashSet<string> { "dranorio.app.allpush", "dranorio.business.order", "dranorio.business.pay",
			"wodubao.user.info", "wodubao.user.modifyinfo", "wodubao.user.modifypwd", "wodubao.user.papers" };

		JsonValue Api(Dictionary<string, string> p)
		{
			var m = Get(p, "do_method");
			if (Get(p, "api_key") != ApiKey) return Fail("1001", "invalid api_key");
			bool signed = Signed.Contains(m) || (m == "dranorio.paper.news" && Get(p, "free") == "1");
			if ((signed || p.ContainsKey("sign")) && (Get(p, "sign_method") != "md5" || Get(p, "sign") != Sign(p)))
				return Fail("1002", "invalid sign");
			switch (m)
			{
				case "wodubao.app.hots":
				case "dranorio.app.hots": return new JsonArray(((JsonArray)data["hots"]).Select(id => HotNews(Find((string)id))));
				case "dranorio.app.version": return data["version"];
				case "dranorio.app.push": return new JsonObject { { "info", data["pushes"] } };
				case "dranorio.app.allpush": return AllPush(p);
				case "dranorio.app.feedback": return Feedback(p);
				case "dranorio.app.smscode": return data["smscodes"];
				case "dranorio.app.mms": return Mms(p);
				case "dranorio.business.order": return NewOrder(p);
				case "dranorio.business.pay": return Pay(p);
				case "wodubao.business.ispay": return IsPaid(p);
				case "wodubao.user.login": return Login(p);
				case "wodubao.user.logout": return Logout(p);
				case "wodubao.user.info": return UserInfo(p);
				case "wodubao.user.register": return p.ContainsKey("avatar") ? Avatar(p) : Register(p);
				case "wodubao.user.modifyinfo": return ModifyInfo(p);
				case "wodubao.user.modifypwd": return ModifyPassword(p);
				case "wodubao.user.papers": return UserPapers(p);
				case "wodubao.user.needlog": return new JsonObject { { "result", (int)data["needLogin"] } };
				case "wodubao.paper.checkauth": return CheckAuth(p);
				case "dranorio.paper.checkissue": return Result(IssueOf(Get(p, "ppid"), Get(p, "date"), false) != null);
				case "dranorio.paper.recommend": return new JsonObject { { "NewspaperList", PaperList(papers.Where(x => x.Recommend).OrderByDescending(x => x.Grade), "LogoUrl") } };
				case "dranorio.paper.class": return new JsonObject { { "category", data["categories"] } };
				case "dranorio.paper.byclass": return ByClass(p);
				case "dranorio.paper.paperinfo":
					var issue = IssueOf(Get(p, "ppid"), Get(p, "date"), true);
					return issue == null ? Fail("2001", "no such issue") : PageJson(issue.Pages[0], "PageId");
				case "dranorio.paper.pageinfo":
					var page = papers.SelectMany(x => x.Issues).SelectMany(x => x.Pages).FirstOrDefault(x => x.Id == Get(p, "pid"));
					return page == null ? Fail("2002", "no such page") : PageJson(page, "PageId");
				case "dranorio.paper.pagelist": return PageList(p, false);
				case "dranorio.paper.newslist": return PageList(p, true);
				case "dranorio.paper.news": return News(p);
				case "dranorio.paper.search": return Search(p);
				case "dranorio.paper.lbs": return Lbs(p);
				case "dranorio.paper.calendar":
					var cal = papers.FirstOrDefault(x => x.Id == Get(p, "ppid"));
					return cal == null ? Fail("2003", "no such paper") : new JsonObject { { "ppid", cal.Id }, { "RecordList", new JsonArray(cal.Issues.Select(i => (JsonValue)i.Date.ToString("yyyy-MM-dd"))) } };
				case "dranorio.news.rele": return Related(p);
				case "dranorio.paper.bygroup": return ByGroup(p);
				case "dranorio.user.getfavs": return GetShelf(p);
				case "dranorio.user.addfavs": return AddShelf(p);
				case "dranorio.user.delfavs": return DelShelf(p);
			}
			return Fail("1000", "unknown do_method");
		}

		static string Get(Dictionary<string, string> p, string key) { string v; return p.TryGetValue(key, out v) ? v : ""; }
		static int Int(Dictionary<string, string> p, string key, int fallback) { int v; return int.TryParse(Get(p, key), out v) ? v : fallback; }
		static JsonObject Fail(string errno, string errmsg) { return new JsonObject { { "result", "0" }, { "errno", errno }, { "errmsg", errmsg } }; }
		static JsonObject Result(bool ok) { return new JsonObject { { "result", ok ? "1" : "0" } }; }
		static JsonObject Ok() { return new JsonObject { { "result", "1" }, { "errno", "0" }, { "errmsg", "" } }; }

		static string Md5(string text)
		{
			using (var md5 = MD5.Create())
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
		}

		// As BaseApi.Sign: every param but session_token (and the sign itself), sorted by key, key=value joined, the key, MD5.
		static string Sign(Dictionary<string, string> p)
		{
			return Md5(string.Join("", p.Where(c => c.Key != "session_token" && c.Key != "sign").OrderBy(c => c.Key).Select(c => c.Key + "=" + c.Value)) + SignKey);
		}

		// The inverse of BaseApi.EncryptPassword: salt[0..3] + hex(bytes XOR MD5(key+salt)) + salt[3..6]. Null when malformed.
		static string DecryptPassword(string text)
		{
			if (text.Length < 8 || text.Length % 2 != 0) return null;
			var key = Encoding.UTF8.GetBytes(Md5(PasswordKey + text.Substring(0, 3) + text.Substring(text.Length - 3)));
			var hex = text.Substring(3, text.Length - 6);
			var bytes = new byte[hex.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				int b;
				if (!int.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b)) return null;
				bytes[i] = (byte)(b ^ key[i % key.Length]);
			}
			return Encoding.UTF8.GetString(bytes);
		}

		// The user the session_token was issued to, when that user is also the uid the request names.
		User Owner(Dictionary<string, string> p)
		{
			User u;
			return tokens.TryGetValue(Get(p, "session_token"), out u) && u.Uid == Get(p, "uid") ? u : null;
		}

		static readonly JsonObject BadToken = Fail("1003", "invalid session_token");

		#endregion

		#region users

		User NewUser(string uid, string name, string password)
		{
			var user = new User { Uid = uid, Name = name, Password = password };
			foreach (JsonValue id in data["shelf"]) user.Shelf[id] = DateTime.Now;
			users.Add(user);
			return user;
		}

		string NewToken(User u)
		{
			var token = Guid.NewGuid().ToString("N");
			tokens[token] = u;
			return token;
		}

		JsonValue Login(Dictionary<string, string> p)
		{
			User u;
			if (Get(p, "type") == "ph")
				u = Get(p, "phone") == "" ? null : users.FirstOrDefault(x => x.Info.ContainsKey("telphone") && x.Info["telphone"] == Get(p, "phone"));
			else
				u = users.FirstOrDefault(x => x.Name == Get(p, "username") && x.Password == DecryptPassword(Get(p, "pwd")));
			if (u == null) return Fail("10002", "用户名或密码错误");
			var reply = LoginJson(u);
			reply["errno"] = "0";
			reply["errmsg"] = "";
			return reply;
		}

		JsonObject LoginJson(User u)
		{
			string phone;
			return new JsonObject { { "uid", u.Uid }, { "uname", u.Name }, { "phone", u.Info.TryGetValue("telphone", out phone) ? phone : "" }, { "session_token", NewToken(u) } };
		}

		JsonValue Logout(Dictionary<string, string> p)
		{
			if (Owner(p) == null) return BadToken;
			tokens.Remove(Get(p, "session_token"));
			return Ok();
		}

		JsonValue Register(Dictionary<string, string> p)
		{
			var name = Get(p, "uname");
			var password = DecryptPassword(Get(p, "pwd"));
			if (name == "" || string.IsNullOrEmpty(password)) return Fail("10004", "用户名和密码不能为空");
			if (users.Any(x => x.Name == name)) return Fail("10001", "用户名已存在");
			var u = NewUser((users.Select(x => int.Parse(x.Uid)).DefaultIfEmpty(1000).Max() + 1).ToString(), name, password);
			// A name that is a mobile number is also the user's phone (phone-number login finds it).
			if (name.Length == 11 && name.All(char.IsDigit)) u.Info["telphone"] = name;
			var reply = Ok();
			reply["data"] = LoginJson(u);
			return reply;
		}

		JsonValue Avatar(Dictionary<string, string> p)
		{
			var u = Owner(p);
			if (u == null) return BadToken;
			u.Avatar = Get(p, "avatar");
			return Ok();
		}

		JsonObject UserJson(User u)
		{
			var o = new JsonObject { { "UserId", u.Uid }, { "UserName", u.Name } };
			foreach (var f in UserFields)
			{
				string v;
				o[char.ToUpperInvariant(f[0]) + f.Substring(1)] = u.Info.TryGetValue(f, out v) ? v : "";
			}
			return o;
		}

		JsonValue UserInfo(Dictionary<string, string> p)
		{
			var u = Owner(p);
			return u == null ? BadToken : UserJson(u);
		}

		JsonValue ModifyInfo(Dictionary<string, string> p)
		{
			var u = Owner(p);
			if (u == null) return BadToken;
			foreach (var f in UserFields) if (p.ContainsKey(f)) u.Info[f] = p[f];
			return UserJson(u);
		}

		JsonValue ModifyPassword(Dictionary<string, string> p)
		{
			var u = Owner(p);
			if (u == null) return BadToken;
			if (DecryptPassword(Get(p, "oldpwd")) != u.Password) return Fail("10003", "原密码错误");
			var password = DecryptPassword(Get(p, "newpwd"));
			if (string.IsNullOrEmpty(password)) return Fail("10004", "新密码不能为空");
			u.Password = password;
			return Ok();
		}

		JsonValue Feedback(Dictionary<string, string> p)
		{
			if (Get(p, "content").Trim() == "") return Fail("3001", "反馈内容不能为空");
			feedback.Add(new[] { Get(p, "uname"), Get(p, "content"), DateTime.Now.ToString("s") });
			return Ok();
		}

		JsonValue AllPush(Dictionary<string, string> p)
		{
			var u = Owner(p);
			if (u == null) return BadToken;
			return new JsonObject { { "appinfo", new JsonObject { { "info", data["pushes"] } } }, { "userinfo", new JsonObject { { "RecordList", Subscriptions(u) } } } };
		}

		JsonValue Mms(Dictionary<string, string> p)
		{
			DateTime date;
			var f = Get(p, "f");
			if (!data["mms"].ContainsKey(f) || !DateTime.TryParseExact(Get(p, "date"), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date) || date > DateTime.Today)
				return Fail("4001", "no news for that day");
			var reply = Ok();
			reply["url"] = Wap + "mms/" + date.ToString("yyyyMMdd") + f + ".html";
			return reply;
		}

		#endregion

		#region shelf (favourite papers)

		JsonValue GetShelf(Dictionary<string, string> p)
		{
			// No uid (the first start's shelf): the token's user, or the default shelf when nobody is logged in.
			User u;
			if (Get(p, "uid") == "")
				return ShelfJson(tokens.TryGetValue(Get(p, "session_token"), out u) ? u.Shelf
					: ((JsonArray)data["shelf"]).ToDictionary(id => (string)id, id => DateTime.Today));
			u = Owner(p);
			return u == null ? BadToken : ShelfJson(u.Shelf);
		}

		JsonValue AddShelf(Dictionary<string, string> p)
		{
			var u = Owner(p);
			if (u == null) return BadToken;
			// papers: "<ppid>=<name>", several joined by commas.
			foreach (var item in Get(p, "papers").Split(','))
			{
				var id = item.Split('=')[0];
				if (papers.Any(x => x.Id == id) && !u.Shelf.ContainsKey(id)) u.Shelf[id] = DateTime.Now;
			}
			return ShelfJson(u.Shelf);
		}

		JsonValue DelShelf(Dictionary<string, string> p)
		{
			var u = Owner(p);
			if (u == null) return BadToken;
			return new JsonObject { { "count", u.Shelf.Remove(Get(p, "ppid")) ? "1" : "0" } };
		}

		JsonObject ShelfJson(Dictionary<string, DateTime> shelf)
		{
			return new JsonObject { { "papers", new JsonArray(shelf.Select(kv => papers.First(x => x.Id == kv.Key)).Select(x => (JsonValue)new JsonObject {
				{ "NewsPaperID", x.Id }, { "NewsPaperName", x.Name }, { "NewsPaperLogo", Logo(x) }, { "AddTime", shelf[x.Id].ToString("yyyy-MM-dd HH:mm:ss") } })) } };
		}

		#endregion

		#region papers, issues, pages, articles

		static string Logo(Paper x) { return Img + "logo/" + x.Id + ".png"; }
		static string PagePicture(Page g, string size) { return Img + g.Issue.Paper.Id + "/" + g.Issue.Date.ToString("yyyy-MM-dd") + "/" + g.No.ToString("00") + "/" + size + ".jpg"; }
		static string ArticlePicture(Art a) { return a.Pic ? Img + a.Page.Issue.Paper.Id + "/cnmlfiles/" + a.Id + ".jpg" : ""; }

		Art Find(string id) { return articles.FirstOrDefault(a => a.Id == id); }

		// date "" means the latest issue.
		Issue IssueOf(string ppid, string date, bool latestWhenEmpty)
		{
			var paper = papers.FirstOrDefault(x => x.Id == ppid);
			if (paper == null) return null;
			if (date == "") return latestWhenEmpty ? paper.Issues.OrderBy(i => i.Date).Last() : null;
			DateTime d;
			return DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? paper.Issues.FirstOrDefault(i => i.Date == d) : null;
		}

		JsonArray PaperList(IEnumerable<Paper> list, string logoKey)
		{
			return new JsonArray(list.Select(x =>
			{
				var latest = x.Issues.OrderBy(i => i.Date).Last();
				return (JsonValue)new JsonObject { { "NewsPaperID", x.Id }, { "NewspaperName", x.Name }, { logoKey, Logo(x) }, { "Abstract", x.Abstract },
					{ "Publisher", latest.Date.ToString("yyyy-MM-dd") }, { "LastPageId", latest.Pages[0].Id }, { "BigPicture", PagePicture(latest.Pages[0], "Big") },
					{ "Grade", x.Grade } };
			}));
		}

		static IEnumerable<T> PageOf<T>(IEnumerable<T> list, Dictionary<string, string> p)
		{
			long skip = (long)(Int(p, "page", 1) - 1) * Int(p, "perpage", 10);
			return skip < 0 || skip > int.MaxValue ? Enumerable.Empty<T>() : list.Skip((int)skip).Take(Int(p, "perpage", 10));
		}

		JsonValue ByClass(Dictionary<string, string> p)
		{
			var list = papers.Where(x => x.Class == Int(p, "classid", -1) && (Get(p, "type") != "recommend" || x.Recommend));
			return new JsonObject { { "NewspaperList", PaperList(PageOf(list, p), "LogoUrl") } };
		}

		JsonValue ByGroup(Dictionary<string, string> p)
		{
			// Groups by first letter; each group's list travels as JSON text (the client parses it again).
			var groups = new JsonArray(papers.GroupBy(x => x.Group).OrderBy(g => g.Key).Select(g => (JsonValue)new JsonObject { { "GroupName", g.Key },
				{ "NewspaperList", Json.Write(new JsonArray(g.Select(x => (JsonValue)new JsonObject { { "NewspaperId", x.Id }, { "NewspaperName", x.Name }, { "LogoUrl", Logo(x) } }))) } }));
			switch (Get(p, "type"))
			{
				case "all": return new JsonObject { { "papers", groups } };
				case "time": return new JsonObject { { "timestamp", Md5(Json.Write(groups)) } };
			}
			return Fail("2004", "unknown type");
		}

		JsonObject ArticleJson(Art a, string titleKey = "Title", string idKey = "ArticleID")
		{
			var g = a.Page;
			var o = new JsonObject { { idKey, a.Id }, { titleKey, a.Title }, { "PageID", g.Id }, { "ArticleNo", a.No }, { "PageBriefhotPoint", a.Spot },
				{ "NewsPaperID", g.Issue.Paper.Id }, { "NewspaperName", g.Issue.Paper.Name }, { "PublishDate", g.Issue.Date.ToString("yyyy-MM-dd") },
				{ "PageName", "第" + g.No.ToString("00") + "版：" + g.Title }, { "ArticlePic", ArticlePicture(a) } };
			if (titleKey != "Title") o["Title"] = a.Title;
			return o;
		}

		JsonObject PageJson(Page g, string idKey, string listKey = "ArticleList", string titleKey = "Title")
		{
			var pages = g.Issue.Pages;
			return new JsonObject { { idKey, g.Id }, { titleKey, g.Title }, { "PageNo", g.No.ToString("00") }, { "IssueID", g.Issue.Id },
				{ "NewspaperId", g.Issue.Paper.Id }, { "NewspaperName", g.Issue.Paper.Name }, { "PublishDate", g.Issue.Date.ToString("yyyy-MM-dd") },
				{ "PagePicture", new JsonObject { { "Big", PagePicture(g, "Big") }, { "Small", PagePicture(g, "Small") } } },
				{ "PrePageId", g.No > 1 ? pages[g.No - 2].Id : "" }, { "NextPageid", g.No < pages.Count ? pages[g.No].Id : "" },
				{ listKey, new JsonArray(g.Articles.Select(a => (JsonValue)ArticleJson(a))) } };
		}

		JsonValue PageList(Dictionary<string, string> p, bool news)
		{
			var issue = IssueOf(Get(p, "ppid"), Get(p, "date"), true);
			if (issue == null) return Fail("2001", "no such issue");
			return new JsonObject { { "PageList", new JsonArray(PageOf(issue.Pages, p).Select(g =>
				(JsonValue)(news ? PageJson(g, "PageId", "NewsList", "PageTitle") : PageJson(g, "PageID")))) } };
		}

		JsonValue News(Dictionary<string, string> p)
		{
			// A free request is signed; any other carries the reader's session token.
			if (Get(p, "free") != "1" && Owner(p) == null) return BadToken;
			var a = Find(Get(p, "nid"));
			if (a == null) return Fail("2005", "no such article");
			var all = a.Page.Issue.Pages.SelectMany(g => g.Articles).ToList();
			int i = all.IndexOf(a);
			var o = ArticleJson(a);
			o["Content"] = a.Text + (a.Pic ? "<p><img src=\"" + ArticlePicture(a) + "\"/></p>" : "");
			o["PrevArticleID"] = i > 0 ? all[i - 1].Id : "";
			o["LastArticleID"] = i < all.Count - 1 ? all[i + 1].Id : "";
			o["PagePic"] = PagePicture(a.Page, "Small");
			o["NewspaperLogo"] = Logo(a.Page.Issue.Paper);
			return o;
		}

		JsonValue Search(Dictionary<string, string> p)
		{
			// The client URL-encodes the keyword itself before sending, so it is decoded once more here.
			var key = HttpHost.Decode(Get(p, "key"));
			var ids = Get(p, "pids").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (Get(p, "type") != "all")
				return new JsonObject { { "ResultList", PaperList(PageOf(papers.Where(x => x.Name.Contains(key) && (ids.Length == 0 || ids.Contains(x.Id))), p), "NewspaperLogo") } };
			DateTime from, to;
			bool hasFrom = DateTime.TryParseExact(Get(p, "sTime"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out from);
			bool hasTo = DateTime.TryParseExact(Get(p, "eTime"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out to);
			var found = articles.Where(a => (a.Title.Contains(key) || a.Text.Contains(key)) && (ids.Length == 0 || ids.Contains(a.Page.Issue.Paper.Id))
				&& (!hasFrom || a.Page.Issue.Date >= from) && (!hasTo || a.Page.Issue.Date <= to));
			return new JsonObject { { "ResultList", new JsonArray(PageOf(found, p).Select(a => (JsonValue)ArticleJson(a, "ArticleTitle"))) } };
		}

		JsonValue Lbs(Dictionary<string, string> p)
		{
			// key: JSON of place features; an article matches when its text names one of them. show "pic" wants a picture, "video" finds none.
			JsonValue features;
			try { features = JsonValue.Parse(Get(p, "key")); }
			catch (Exception) { return Fail("2006", "bad key"); }
			var names = (features.JsonType == JsonType.Object ? ((JsonObject)features).Select(kv => kv.Value) : (IEnumerable<JsonValue>)features)
				.Where(v => v != null && v.JsonType == JsonType.String).Select(v => (string)v).Where(s => s != "").ToList();
			var show = Get(p, "show");
			var found = articles.Where(a => names.Any(n => a.Title.Contains(n) || a.Text.Contains(n)) && show != "video" && (show != "pic" || a.Pic));
			return new JsonObject { { "ResultList", new JsonArray(PageOf(found, p).Select(a => (JsonValue)ArticleJson(a, "ArticleTitle", "ArticleId"))) } };
		}

		JsonValue Related(Dictionary<string, string> p)
		{
			var key = Get(p, "key");
			var found = articles.Where(a => key != "" && (a.Title.Contains(key) || a.Text.Contains(key)) && (Get(p, "ppid") == "" || a.Page.Issue.Paper.Id == Get(p, "ppid")));
			return new JsonObject { { "data", new JsonArray(found.Take(Int(p, "num", 5)).Select(a => (JsonValue)ArticleJson(a))) } };
		}

		JsonObject HotNews(Art a)
		{
			return new JsonObject { { "title", a.Title }, { "img", a.Pic ? ArticlePicture(a) : PagePicture(a.Page, "Small") }, { "img2", PagePicture(a.Page, "Big") },
				{ "paperName", a.Page.Issue.Paper.Name }, { "nid", a.Id }, { "paperId", a.Page.Issue.Paper.Id }, { "date", a.Page.Issue.Date.ToString("yyyy-MM-dd") },
				{ "articleId", a.Id } };
		}

		#endregion

		#region subscriptions and orders

		JsonValue Plan(string field, string value)
		{
			return ((JsonArray)data["plans"]).FirstOrDefault(x => (string)x[field] == value);
		}

		// A paid order of the user covers the issue (yyyyMMdd + paper id) when its paper matches (or it is whole-site) and the date is in its period.
		bool Covered(string uid, string issueId)
		{
			DateTime date;
			if (uid == "" || issueId.Length != 11 || !DateTime.TryParseExact(issueId.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return false;
			return orders.Any(o => o.Paid && o.Uid == uid && (o.Ppid == "" || o.Ppid == issueId.Substring(8)) && o.Start <= date && date < o.End);
		}

		JsonValue CheckAuth(Dictionary<string, string> p)
		{
			var reply = Result(Covered(Get(p, "uid"), Get(p, "nid")));
			var sp = Get(p, "spnumber");
			reply["default"] = new JsonArray(((JsonArray)data["plans"]).Where(x => sp == "" || (string)x["spnumber"] == sp));
			return reply;
		}

		JsonValue NewOrder(Dictionary<string, string> p)
		{
			var u = Owner(p);
			if (u == null) return BadToken;
			// The WeChat order names its plan by bookingkeys (subscrtype); the WAP order by product id (spid).
			var plan = p.ContainsKey("subscrtype") ? Plan("bookingkeys", Get(p, "subscrtype")) : Plan("spid", Get(p, "productid"));
			if (plan == null) return Fail("5001", "no such plan");
			int bid = plan["bid"];
			var paper = papers.FirstOrDefault(x => x.Id == Get(p, "ppid"));
			if (paper == null && bid != 6) return Fail("5002", "no such paper");
			float price;
			if (!float.TryParse(Get(p, "price").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out price) || Math.Abs(price * 100 - (float)plan["feevalue"]) > 0.5)
				return Fail("5003", "price does not match the plan");
			DateTime start;
			if (!DateTime.TryParseExact(Get(p, "starttime"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
				start = bid == 1 && paper != null ? paper.Issues.Max(i => i.Date) : DateTime.Today;
			var order = new Order { Id = DateTime.Now.ToString("yyyyMMdd") + (orders.Count + 1).ToString("000000"), Uid = u.Uid, Ppid = bid == 6 ? "" : paper.Id, Plan = plan, Start = start,
				End = bid == 1 ? start.AddDays(1) : bid == 2 ? start.AddDays(10) : start.AddMonths(1) };
			orders.Add(order);
			var reply = Ok();
			reply["orderid"] = order.Id;
			reply["notifyurl"] = "http://api.newsreader.example/rest/wxnotify";
			return reply;
		}

		JsonValue Pay(Dictionary<string, string> p)
		{
			if (Owner(p) == null) return BadToken;
			var order = orders.FirstOrDefault(o => o.Id == Get(p, "orderid") && o.Uid == Get(p, "uid"));
			if (order == null) return Fail("5004", "no such order");
			if (order.Paid) return Fail("5005", "order already paid");
			// The WeChat pay request for the order (the WeChat stand-in never completes it).
			var wx = data["wxpay"];
			var fields = new SortedDictionary<string, string>(StringComparer.Ordinal) { { "appid", wx["appid"] }, { "partnerid", wx["partnerid"] },
				{ "prepayid", "wx" + Md5(order.Id + (string)wx["partnerid"]).Substring(0, 24).ToLowerInvariant() }, { "noncestr", Md5(random.Next().ToString()).ToLowerInvariant() },
				{ "timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString() }, { "package", "Sign=WXPay" } };
			var reply = Ok();
			foreach (var kv in fields) reply[kv.Key] = kv.Value;
			reply["sign"] = Md5(string.Join("&", fields.Select(kv => kv.Key + "=" + kv.Value)) + "&key=" + (string)wx["key"]);
			return reply;
		}

		JsonValue IsPaid(Dictionary<string, string> p)
		{
			if (Owner(p) == null) return BadToken;
			var order = orders.FirstOrDefault(o => o.Id == Get(p, "orderid") && o.Uid == Get(p, "uid"));
			return order == null ? Fail("5004", "no such order") : new JsonObject { { "PayState", order.Paid ? "1" : "0" } };
		}

		JsonArray Subscriptions(User u)
		{
			return new JsonArray(orders.Where(o => o.Paid && o.Uid == u.Uid).Select(o =>
			{
				var paper = papers.FirstOrDefault(x => x.Id == o.Ppid);
				return (JsonValue)new JsonObject { { "NewsPaperID", o.Ppid }, { "NewspaperName", paper == null ? (string)o.Plan["businessname"] : paper.Name },
					{ "NewspaperLogo", paper == null ? "" : Logo(paper) }, { "PublishDate", paper == null ? "" : paper.Issues.Max(i => i.Date).ToString("yyyy-MM-dd") },
					{ "STime", o.Start.ToString("yyyy-MM-dd") }, { "ETime", o.End.ToString("yyyy-MM-dd") } };
			}));
		}

		JsonValue UserPapers(Dictionary<string, string> p)
		{
			var u = Owner(p);
			return u == null ? BadToken : new JsonObject { { "RecordList", Subscriptions(u) } };
		}

		#endregion
	}
}
