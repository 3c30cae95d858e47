// Stand-in for the school-records client's cache.dll: the logged-in database and school, read
// from the sample school file that connect.ini names.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SIMS.Entities
{
	public class Cache
	{
		public static string ConnectINIDirectoryLocation;
		public static Database CurrentDatabase;
		public static School CurrentSchool;
	}

	public class DatabaseMode
	{
	}

	public class School
	{
		public School(string name)
		{
			SchoolName = name;
		}

		public string SchoolName { get; private set; }
	}

	/// <summary>
	/// The sample school: one record a line, fields split by commas, the first naming the kind.
	/// </summary>
	public class Database
	{
		private readonly string folder;
		private readonly string[][] records;

		public DatabaseMode DatabaseMode { get; set; }

		private Database(string folder, string[][] records)
		{
			this.folder = folder;
			this.records = records;
		}

		/// <summary>
		/// Reads the data file that connect.ini names in ConnectINIDirectoryLocation.
		/// </summary>
		public static Database Open()
		{
			string folder = Cache.ConnectINIDirectoryLocation;
			string name = File.ReadAllLines(Path.Combine(folder, "connect.ini")).Select(l => l.Trim())
				.First(l => l.StartsWith("DatabaseName=", StringComparison.OrdinalIgnoreCase)).Substring(13);
			return new Database(folder, File.ReadAllLines(Path.Combine(folder, name))
				.Where(l => l.Trim() != "").Select(l => l.Split(',')).ToArray());
		}

		/// <summary>
		/// The logged-in database; every process asks for it, so none works before a login.
		/// </summary>
		public static Database Current
		{
			get
			{
				if (Cache.CurrentDatabase == null)
					throw new InvalidOperationException("Nobody is logged in.");
				return Cache.CurrentDatabase;
			}
		}

		public IEnumerable<string[]> Records(string kind)
		{
			return records.Where(r => r[0] == kind);
		}

		/// <summary>
		/// The photo in a file relative to the data folder, or null where no file is named.
		/// </summary>
		public Image Photo(string file)
		{
			if (file == "")
				return null;
			using (Image image = Image.FromFile(Path.Combine(folder, file)))
				return new Bitmap(image);
		}

		/// <summary>
		/// Matches a value against a pattern in which % stands for any text, case ignored.
		/// </summary>
		public static bool Like(string pattern, string value)
		{
			return Regex.IsMatch(value, "^" + Regex.Escape(pattern).Replace("%", ".*") + "$", RegexOptions.IgnoreCase);
		}
	}
}
