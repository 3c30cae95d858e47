using System;

namespace ManagedINI
{
	/// <summary>
	/// Reads keys out of a plain INI file.
	/// </summary>
	public class INIManager
	{
		/// <summary>
		/// Returns the value of a key in a section, section and key names matched without regard
		/// to case, or null when the file has no such key.
		/// </summary>
		public static string ReadKey(string Section, string Key, string File)
		{
			string section = null;
			foreach(string raw in System.IO.File.ReadAllLines(File))
			{
				string line = raw.Trim();
				if(line.StartsWith("[") && line.EndsWith("]"))
					section = line.Substring(1, line.Length - 2).Trim();
				else if(string.Equals(section, Section, StringComparison.OrdinalIgnoreCase) && line.IndexOf('=') > 0
					&& string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
					return line.Substring(line.IndexOf('=') + 1).Trim();
			}
			return null;
		}
	}
}
