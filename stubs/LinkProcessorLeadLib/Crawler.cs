// Stand-in for the maker's licence COM object (LinkProcessorLeadLib.Crawler, also registered as
// LeadProcessorLib.Crawler). Its INI calls read and write INI files for real, with the semantics of
// the Windows profile calls they wrap, and IsInternetAvailable looks at this machine's network
// interfaces. Every licence, activation, registration, trial and session answer refuses, as for a
// copy that has no key and was never registered; nothing in it can turn it into a licensed copy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace LinkProcessorLeadLib
{
	public class Crawler
	{
		/// <summary>
		/// What CheckGridVals, Activate and Initialize answer for an unregistered copy; GridPrinting
		/// (the session value the forms keep and compare these answers with) never equals it, nor 0
		/// or 1.
		/// </summary>
		private const int NotRegistered = -1;

		private const int SessionValue = 2;

		public string verdpth
		{
			set
			{
			}
		}

		public int GridProptery
		{
			set
			{
			}
		}

		public int GridPropertyB
		{
			get { return 0; }
		}

		public string SDYVer
		{
			set
			{
			}
		}

		public string SetRKApp
		{
			set
			{
			}
		}

		public string GetImportInfo
		{
			get { return ""; }
		}

		public int nxyz232
		{
			get { return 0; }
		}

		public int GetConnVal
		{
			get { return 0; }
		}

		public int GetnConnVal
		{
			get { return 0; }
		}

		public int GridPrinting
		{
			get { return SessionValue; }
		}

		public string xAllDone
		{
			get { return ""; }
		}

		public int CheckGridVals()
		{
			return NotRegistered;
		}

		public int Activate()
		{
			return NotRegistered;
		}

		public int Initialize(int windowHandle, string workingPath)
		{
			return NotRegistered;
		}

		public void EnhanceRegisteration(short level)
		{
		}

		public void setConnection(int connection)
		{
		}

		/// <summary>
		/// The worker id is a fixed id of this machine, taken from its name.
		/// </summary>
		public string GetWorkerProc()
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
				return BitConverter.ToString(hash, 0, 8).Replace("-", "");
			}
		}

		/// <summary>
		/// 1 while an interface other than loopback is up, else 0. No address is called.
		/// </summary>
		public int IsInternetAvailable()
		{
			return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback) ? 1 : 0;
		}

		/// <summary>
		/// Reads a key as GetPrivateProfileString does: the default when the file, section or key is
		/// missing, section and key matched without regard to case, surrounding blanks and one pair
		/// of enclosing quotes removed, and the answer cut to size - 1 characters.
		/// </summary>
		public string ReadConfig(string section, string key, string defaultValue, int size, string path)
		{
			string value = (defaultValue ?? "").TrimEnd(' ');
			try
			{
				if (File.Exists(path))
				{
					string[] lines = File.ReadAllLines(path);
					int index = FindKey(lines, FindSection(lines, section), key);
					if (index >= 0)
					{
						string line = lines[index];
						value = line.Substring(line.IndexOf('=') + 1).Trim();
						if (value.Length > 1 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
						{
							value = value.Substring(1, value.Length - 2);
						}
					}
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return value.Length > size - 1 ? value.Substring(0, Math.Max(size - 1, 0)) : value;
		}

		/// <summary>
		/// Writes a key as WritePrivateProfileString does: the file and the section are created when
		/// missing, an existing key is replaced in place, and a failed write changes nothing.
		/// </summary>
		public void WriteConfig(string section, string key, string value, string path)
		{
			try
			{
				List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
				string entry = key + "=" + value;
				int start = FindSection(lines, section);
				if (start < 0)
				{
					lines.Add("[" + section + "]");
					lines.Add(entry);
				}
				else
				{
					int index = FindKey(lines, start, key);
					if (index >= 0)
					{
						lines[index] = entry;
					}
					else
					{
						int last = start;
						for (int i = start + 1; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
						{
							if (lines[i].Trim() != "")
							{
								last = i;
							}
						}
						lines.Insert(last + 1, entry);
					}
				}
				File.WriteAllLines(path, lines);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>
		/// The index of the section's header line, or -1.
		/// </summary>
		private static int FindSection(IList<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.IndexOf(']') > 0 && string.Equals(line.Substring(1, line.IndexOf(']') - 1).Trim(), section, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The index of the key's line within the section that starts at the given line, or -1.
		/// </summary>
		private static int FindKey(IList<string> lines, int start, string key)
		{
			if (start < 0)
			{
				return -1;
			}
			for (int i = start + 1; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
			{
				int equals = lines[i].IndexOf('=');
				if (equals > 0 && !lines[i].TrimStart().StartsWith(";") && string.Equals(lines[i].Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
	}
}

namespace LeadProcessorLib
{
	/// <summary>
	/// The same licence object under the name the third program's library gives it.
	/// </summary>
	public class Crawler : LinkProcessorLeadLib.Crawler
	{
	}
}
