// Replaces the link database of the Abot crawler fork (Abot.Core): the SQLite file links.db in
// CrawlConfiguration.autoSaveDirectory, table links, one row per queued link (crawled=0), set to
// crawled=1 once fetched, searchengine=1 for a search-engine result link. The forms read it back.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace Abot.Core
{
	internal class LinkDatabase
	{
		internal class Row
		{
			public string Url;

			public string Parent;

			public int Depth;

			public bool Crawled;
		}

		private readonly string path;

		private readonly bool resume;

		private readonly object dbLock = new object();

		private SQLiteConnection connection;

		private bool prepared;

		public LinkDatabase(string directory, bool resume)
		{
			this.path = Path.Combine(string.IsNullOrEmpty(directory) ? Directory.GetCurrentDirectory() : directory, "links.db");
			this.resume = resume;
		}

		// Opens on first use (and again after Close). The first opening of a fresh crawl empties the
		// table; a resumed crawl keeps it.
		private SQLiteConnection Open()
		{
			if (connection == null)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				connection = new SQLiteConnection("Data Source=" + path + ";Version=3;");
				connection.Open();
				Execute("CREATE TABLE IF NOT EXISTS links (id INTEGER PRIMARY KEY AUTOINCREMENT, url TEXT UNIQUE, parent TEXT, depth INTEGER, crawled INTEGER DEFAULT 0, searchengine INTEGER DEFAULT 0)");
				if (!prepared && !resume)
				{
					Execute("DELETE FROM links");
				}
				prepared = true;
			}
			return connection;
		}

		private SQLiteCommand Command(string sql, params object[] nameValues)
		{
			SQLiteCommand command = new SQLiteCommand(sql, Open());
			for (int i = 0; i < nameValues.Length; i += 2)
			{
				command.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
			}
			return command;
		}

		private void Execute(string sql, params object[] nameValues)
		{
			using (SQLiteCommand command = Command(sql, nameValues))
			{
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Adds a queued link (kept as it is when already there) and returns its row id, or -1.
		/// </summary>
		public long Add(string url, string parent, int depth, bool searchEngine)
		{
			lock (dbLock)
			{
				try
				{
					Execute("INSERT OR IGNORE INTO links (url, parent, depth, searchengine) VALUES (@url, @parent, @depth, @se)", "@url", url, "@parent", parent, "@depth", depth, "@se", searchEngine ? 1 : 0);
					using (SQLiteCommand command = Command("SELECT id FROM links WHERE url = @url", "@url", url))
					{
						return Convert.ToInt64(command.ExecuteScalar());
					}
				}
				catch (Exception)
				{
					return -1L;
				}
			}
		}

		public void MarkCrawled(string url, string parent, int depth)
		{
			lock (dbLock)
			{
				try
				{
					Execute("INSERT OR IGNORE INTO links (url, parent, depth) VALUES (@url, @parent, @depth)", "@url", url, "@parent", parent, "@depth", depth);
					Execute("UPDATE links SET crawled = 1 WHERE url = @url", "@url", url);
				}
				catch (Exception)
				{
				}
			}
		}

		public string UrlOf(long id)
		{
			lock (dbLock)
			{
				try
				{
					using (SQLiteCommand command = Command("SELECT url FROM links WHERE id = @id", "@id", id))
					{
						return command.ExecuteScalar() as string;
					}
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		public long CountPending()
		{
			lock (dbLock)
			{
				try
				{
					using (SQLiteCommand command = Command("SELECT COUNT(*) FROM links WHERE crawled = 0"))
					{
						return Convert.ToInt64(command.ExecuteScalar());
					}
				}
				catch (Exception)
				{
					return -1L;
				}
			}
		}

		/// <summary>
		/// All rows except search-engine result links, in queue order (for a resumed crawl).
		/// </summary>
		public List<Row> ReadRows()
		{
			List<Row> rows = new List<Row>();
			lock (dbLock)
			{
				try
				{
					using (SQLiteCommand command = Command("SELECT url, parent, depth, crawled FROM links WHERE searchengine = 0 ORDER BY id"))
					using (SQLiteDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							rows.Add(new Row
							{
								Url = reader.GetString(0),
								Parent = reader.IsDBNull(1) ? "" : reader.GetString(1),
								Depth = reader.IsDBNull(2) ? 0 : reader.GetInt32(2),
								Crawled = !reader.IsDBNull(3) && reader.GetInt32(3) == 1
							});
						}
					}
				}
				catch (Exception)
				{
				}
			}
			return rows;
		}

		public void Close()
		{
			lock (dbLock)
			{
				try
				{
					if (connection != null)
					{
						connection.Close();
						connection.Dispose();
					}
				}
				catch (Exception)
				{
				}
				connection = null;
			}
		}
	}
}
