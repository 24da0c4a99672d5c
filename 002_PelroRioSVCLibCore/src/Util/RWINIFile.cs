using System;
using System.IO;

namespace PelroRio.SVCLib.Core.Util
{
	/// <summary>
	/// Reads settings from a classic INI file: [Section] lines followed by Key=Value lines.
	/// </summary>
	internal class RWINIFile : IRWINIFile
	{
		private readonly string _INIFilePath;

		internal RWINIFile(string INIFilePath)
		{
			_INIFilePath = INIFilePath;
		}

		/// <summary>
		/// The value of the first Key in Section; Default when the file, section or key is absent.
		/// </summary>
		public string GetString(string Section, string Key, string Default)
		{
			if (!File.Exists(_INIFilePath))
			{
				return Default;
			}
			bool inSection = false;
			foreach (string rawLine in File.ReadAllLines(_INIFilePath))
			{
				string line = rawLine.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && line.Contains("=") && !line.StartsWith(";"))
				{
					int pos = line.IndexOf('=');
					if (string.Equals(line.Substring(0, pos).Trim(), Key, StringComparison.OrdinalIgnoreCase))
					{
						return line.Substring(pos + 1).Trim();
					}
				}
			}
			return Default;
		}
	}
}
