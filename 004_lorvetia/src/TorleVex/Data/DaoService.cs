/*
 * Keeps the app's local data in one SQLite file under the device storage folder. The constructor
 * creates the tables once per path per process, and every public method then goes through Run,
 * which opens a fresh connection, wraps the work in a transaction and commits only if the work
 * returns. One static lock serializes all access, across instances too. Execute and Query bind
 * values by position as @p0, @p1 and so on, and DateTime values are stored as tick counts and
 * rebuilt from them when read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mono.Data.Sqlite;
using TorleVex.Model;
using lorvetia;

namespace TorleVex.Data
{
    /// <summary>
    /// 本地数据库（SQLite，位于设备的 databases/dranorio.db）：登录用户、收藏、版本、报架缓存、报纸索引缓存
    /// </summary>
    public class DaoService : IDaoService
    {
        /// <summary>
        /// Shared by every instance, so no two DaoService objects use the database at once. Run
        /// takes it again inside the constructor's lock, which works because C# locks are
        /// re-entrant on the same thread.
        /// </summary>
        static readonly object dbLock = new object();
        /// <summary>
        /// Paths whose schema has already been created in this process; the set is only read and
        /// written under dbLock.
        /// </summary>
        static readonly HashSet<string> created = new HashSet<string>();

        /// <summary>
        /// Every statement is CREATE TABLE IF NOT EXISTS, so running this against an existing file
        /// changes nothing. AppVersion and CacheBJ are keyed, which the delete-then-insert and
        /// INSERT OR IGNORE code below relies on; UserInfo and CachePaperList have no key.
        /// </summary>
        const string Schema =
            "CREATE TABLE IF NOT EXISTS UserInfo (userid TEXT, username TEXT, sessiontoken TEXT, realname TEXT, telphone TEXT, zipcode TEXT, province TEXT, city TEXT, country TEXT, street TEXT, doorplate TEXT, cellnumber TEXT, email TEXT);" +
            "CREATE TABLE IF NOT EXISTS ReadMark (id INTEGER PRIMARY KEY AUTOINCREMENT, articleid TEXT, articletitle TEXT, userid TEXT, pageid TEXT, pagename TEXT, newspaperid TEXT, newspapername TEXT, addtime INTEGER);" +
            "CREATE TABLE IF NOT EXISTS AppVersion (version TEXT PRIMARY KEY, isupdate INTEGER, isforce INTEGER, url TEXT);" +
            "CREATE TABLE IF NOT EXISTS CacheBJ (NewsPaperID TEXT PRIMARY KEY, NewsPaperName TEXT, NewsPaperLogo TEXT, AddTime INTEGER);" +
            "CREATE TABLE IF NOT EXISTS CachePaperList (Sort INTEGER, NewspaperId TEXT, NewspaperName TEXT, LogoUrl TEXT, GroupName TEXT);";

        readonly string dbPath;

        public DaoService()
        {
            string folder = Path.Combine(Android.StandIn.Device.StorageFolder, "databases");
            dbPath = Path.Combine(folder, "dranorio.db");
            lock (dbLock)
            {
                // Skips setup when this process already created the schema and the file still
                // exists; if the file was deleted, its tables are created again.
                if (created.Contains(dbPath) && File.Exists(dbPath))
                    return;
                Directory.CreateDirectory(folder);
                Run(cmd => { cmd.CommandText = Schema; return cmd.ExecuteNonQuery(); });
                created.Add(dbPath);
            }
        }

        #region 数据库操作

        /// <summary>
        /// Each call opens and closes its own connection under dbLock. If work throws, Commit is
        /// skipped and disposing the transaction rolls it back, so a multi-step save such as
        /// delete-then-insert is never left half done.
        /// </summary>
        T Run<T>(Func<SqliteCommand, T> work)
        {
            lock (dbLock)
            {
                using (var conn = new SqliteConnection("Data Source=" + dbPath + ";Version=3;"))
                {
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = tran;
                        T result = work(cmd);
                        tran.Commit();
                        return result;
                    }
                }
            }
        }

        static int Execute(SqliteCommand cmd, string sql, params object[] values)
        {
            cmd.CommandText = sql;
            cmd.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i] ?? DBNull.Value));
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs one SELECT inside Run and maps every row with read. All rows are read while the
        /// lock is held, and a query with no rows gives an empty list, not null.
        /// </summary>
        List<T> Query<T>(Func<SqliteDataReader, T> read, string sql, params object[] values)
        {
            return Run(cmd =>
            {
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i] ?? DBNull.Value));
                var list = new List<T>();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(read(reader));
                }
                return list;
            });
        }

        static string Text(SqliteDataReader r, int i)
        {
            // Maps SQL NULL to a null string, so a field that was saved as null reads back as
            // null.
            return r.IsDBNull(i) ? null : r.GetString(i);
        }

        #endregion

        #region 用户

        public List<UserInfo> GetUserInfo()
        {
            return Query(r => new UserInfo
            {
                userid = Text(r, 0),
                username = Text(r, 1),
                sessiontoken = Text(r, 2),
                realname = Text(r, 3),
                telphone = Text(r, 4),
                zipcode = Text(r, 5),
                province = Text(r, 6),
                city = Text(r, 7),
                country = Text(r, 8),
                street = Text(r, 9),
                doorplate = Text(r, 10),
                cellnumber = Text(r, 11),
                email = Text(r, 12)
            }, "SELECT userid, username, sessiontoken, realname, telphone, zipcode, province, city, country, street, doorplate, cellnumber, email FROM UserInfo");
        }

        /// <summary>
        /// 只保存一个用户。同一用户的资料不带token时保留原有的token。
        /// </summary>
        public int SaveUserInfo(UserInfo u)
        {
            return Run(cmd =>
            {
                // Example: if user "7" is saved with an empty token while the table holds user "7"
                // with token "abc", then "abc" is kept. If the stored row belongs to another user
                // or the table is empty, ExecuteScalar gives null and NULL is saved.
                string token = u.sessiontoken;
                if (string.IsNullOrEmpty(token))
                {
                    cmd.CommandText = "SELECT sessiontoken FROM UserInfo WHERE userid = @p0";
                    cmd.Parameters.Add(new SqliteParameter("@p0", (object)u.userid ?? DBNull.Value));
                    token = cmd.ExecuteScalar() as string;
                }
                // The token lookup has to come before this delete, because the delete removes the
                // row the old token is read from; the method returns the insert's count, 1.
                Execute(cmd, "DELETE FROM UserInfo");
                return Execute(cmd, "INSERT INTO UserInfo (userid, username, sessiontoken, realname, telphone, zipcode, province, city, country, street, doorplate, cellnumber, email) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
                    u.userid, u.username, token, u.realname, u.telphone, u.zipcode, u.province, u.city, u.country, u.street, u.doorplate, u.cellnumber, u.email);
            });
        }

        public int DeleteUserInfo()
        {
            return Run(cmd => Execute(cmd, "DELETE FROM UserInfo"));
        }

        #endregion

        #region 收藏

        const string ReadMarkColumns = "SELECT id, articleid, articletitle, userid, pageid, pagename, newspaperid, newspapername, addtime FROM ReadMark ";

        static ReadMark ReadMarkOf(SqliteDataReader r)
        {
            // Column order follows ReadMarkColumns. The id is narrowed with Convert.ToInt32, which
            // throws above int.MaxValue, and the addtime ticks rebuild the saved DateTime.
            return new ReadMark(Convert.ToInt32(r.GetInt64(0)), Text(r, 1), Text(r, 2), Text(r, 3), Text(r, 4), Text(r, 5), Text(r, 6), Text(r, 7), new DateTime(r.GetInt64(8)));
        }

        /// <summary>
        /// 用户的收藏，最新的在前
        /// </summary>
        public List<ReadMark> GetReadMarkByUserId(string userId)
        {
            // id DESC breaks ties between marks with the same addtime, putting the later insert
            // first.
            return Query(ReadMarkOf, ReadMarkColumns + "WHERE userid = @p0 ORDER BY addtime DESC, id DESC", userId);
        }

        public List<ReadMark> GetReadMarkByUserIdAndArticleId(string userId, string articleId)
        {
            return Query(ReadMarkOf, ReadMarkColumns + "WHERE userid = @p0 AND articleid = @p1", userId, articleId);
        }

        public int DeleteReadMark(string id)
        {
            // The id string is parsed to match the INTEGER key. A non-numeric string throws
            // FormatException before anything is deleted, and null parses as 0, which no
            // AUTOINCREMENT row has.
            return Run(cmd => Execute(cmd, "DELETE FROM ReadMark WHERE id = @p0", Convert.ToInt64(id)));
        }

        public int SaveReadMark(ReadMark rm)
        {
            // id is left out so SQLite assigns it, and addtime is stored as its tick count, which
            // ReadMarkOf turns back into a DateTime.
            return Run(cmd => Execute(cmd, "INSERT INTO ReadMark (articleid, articletitle, userid, pageid, pagename, newspaperid, newspapername, addtime) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                rm.articleid, rm.articletitle, rm.userid, rm.pageid, rm.pagename, rm.newspaperid, rm.newspapername, rm.addtime.Ticks));
        }

        #endregion

        #region 版本

        static appVersion VersionOf(SqliteDataReader r)
        {
            return new appVersion { version = Text(r, 0), isupdate = Convert.ToInt32(r.GetInt64(1)), isforce = Convert.ToInt32(r.GetInt64(2)), url = Text(r, 3) };
        }

        public appVersion GetVersionById(string version)
        {
            var list = Query(VersionOf, "SELECT version, isupdate, isforce, url FROM AppVersion WHERE version = @p0", version);
            return list.Count > 0 ? list[0] : null;
        }

        public appVersion GetlatestVersion()
        {
            // The latest version is the row with the highest rowid, that is, the last one
            // inserted, not the highest version string.
            var list = Query(VersionOf, "SELECT version, isupdate, isforce, url FROM AppVersion ORDER BY rowid DESC LIMIT 1");
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 保存（或替换同一版本号的）版本，它成为最后保存的版本
        /// </summary>
        public int SaveVersion(appVersion v)
        {
            return Run(cmd =>
            {
                // Deleting and reinserting, rather than updating in place, gives the saved version
                // a new row after the remaining ones, which the rowid ordering in GetlatestVersion
                // reads as newest.
                Execute(cmd, "DELETE FROM AppVersion WHERE version = @p0", v.version);
                return Execute(cmd, "INSERT INTO AppVersion (version, isupdate, isforce, url) VALUES (@p0, @p1, @p2, @p3)", v.version, v.isupdate, v.isforce, v.url);
            });
        }

        #endregion

        #region 报架缓存

        /// <summary>
        /// 用列表替换报架缓存
        /// </summary>
        public int CreateCacheBJ(List<paperfile> list)
        {
            return Run(cmd =>
            {
                Execute(cmd, "DELETE FROM CacheBJ");
                // count sums only the rows actually inserted. A duplicate NewsPaperID is ignored
                // and adds 0, so a list A, B, A stores and returns 2.
                int count = 0;
                foreach (paperfile f in list)
                    count += Execute(cmd, "INSERT OR IGNORE INTO CacheBJ (NewsPaperID, NewsPaperName, NewsPaperLogo, AddTime) VALUES (@p0, @p1, @p2, @p3)", f.NewsPaperID, f.NewsPaperName, f.NewsPaperLogo, f.AddTime.Ticks);
                return count;
            });
        }

        public List<paperfile> GetListCacheBJ()
        {
            return Query(r => new paperfile { NewsPaperID = Text(r, 0), NewsPaperName = Text(r, 1), NewsPaperLogo = Text(r, 2), AddTime = new DateTime(r.GetInt64(3)) },
                "SELECT NewsPaperID, NewsPaperName, NewsPaperLogo, AddTime FROM CacheBJ ORDER BY rowid");
        }

        public bool IsCachePaper(string pid)
        {
            // COUNT(*) always yields exactly one row, so [0] cannot fail; because NewsPaperID is
            // the primary key, the count is 0 or 1.
            return Query(r => r.GetInt64(0), "SELECT COUNT(*) FROM CacheBJ WHERE NewsPaperID = @p0", pid)[0] > 0;
        }

        public int DeleteCacheBJ(string ppid)
        {
            return Run(cmd => Execute(cmd, "DELETE FROM CacheBJ WHERE NewsPaperID = @p0", ppid));
        }

        /// <summary>
        /// 加入报架；已在报架上的报纸不再加入（返回0）
        /// </summary>
        public int AddCacheBJ(paperfile f)
        {
            return Run(cmd => Execute(cmd, "INSERT OR IGNORE INTO CacheBJ (NewsPaperID, NewsPaperName, NewsPaperLogo, AddTime) VALUES (@p0, @p1, @p2, @p3)", f.NewsPaperID, f.NewsPaperName, f.NewsPaperLogo, f.AddTime.Ticks));
        }

        #endregion

        #region 报纸索引缓存

        /// <summary>
        /// 用列表替换报纸索引缓存，保持列表的顺序
        /// </summary>
        public int CreateCachePaperList(List<paperlist> list)
        {
            return Run(cmd =>
            {
                Execute(cmd, "DELETE FROM CachePaperList");
                // Sort takes the list index from 0, and GetCachePaperList orders by it. Duplicate
                // ids are all kept because this table has no key.
                for (int i = 0; i < list.Count; i++)
                    Execute(cmd, "INSERT INTO CachePaperList (Sort, NewspaperId, NewspaperName, LogoUrl, GroupName) VALUES (@p0, @p1, @p2, @p3, @p4)", i, list[i].NewspaperId, list[i].NewspaperName, list[i].LogoUrl, list[i].GroupName);
                return list.Count;
            });
        }

        public List<paperlist> GetCachePaperList()
        {
            // Sort is selected third to match the argument order of the paperlist constructor, so
            // the select list and the constructor call must change together.
            return Query(r => new paperlist(Text(r, 0), Text(r, 1), Convert.ToInt32(r.GetInt64(2)), Text(r, 3), Text(r, 4)),
                "SELECT NewspaperId, NewspaperName, Sort, LogoUrl, GroupName FROM CachePaperList ORDER BY Sort");
        }

        #endregion
    }
}
