using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DorvaVo
{
	/// <summary>
	/// Liest und schreibt INI-Dateien ([Sektion], Schlüssel=Wert). Sektionen und Schlüssel werden
	/// ohne Rücksicht auf Groß- und Kleinschreibung verglichen; die Datei wird im ANSI-Zeichensatz
	/// gelesen, eine Datei mit Byte-Order-Mark in ihrem Zeichensatz.
	/// </summary>
	public class clsIniFile
	{
		private string path;
		private List<string> lines = new List<string>();
		private Encoding encoding = Encoding.Default;

		public clsIniFile(string INIPath)
		{
			path = INIPath;
		}

		/// <summary>
		/// Datei einlesen; GetSections und GetValue arbeiten auf dem Gelesenen.
		/// </summary>
		public void IniReader()
		{
			lines = new List<string>();
			if (!File.Exists(path))
			{
				return;
			}
			using (StreamReader sr = new StreamReader(path, Encoding.Default, true))
			{
				string line;
				while ((line = sr.ReadLine()) != null)
				{
					lines.Add(line);
				}
				encoding = sr.CurrentEncoding;
			}
		}

		/// <summary>
		/// Alle Sektionen in der Reihenfolge der Datei
		/// </summary>
		public List<string> GetSections()
		{
			List<string> sections = new List<string>();
			foreach (string line in lines)
			{
				string name = SectionName(line);
				if (name != null)
				{
					sections.Add(name);
				}
			}
			return sections;
		}

		/// <summary>
		/// Wert eines Schlüssels aus dem Gelesenen, sonst der Standardwert
		/// </summary>
		public string GetValue(string key, string section, string defaultValue = "")
		{
			int index = FindKey(section, key);
			return index < 0 ? defaultValue : KeyValue(lines[index]);
		}

		public string IniReadValue(string Section, string Key)
		{
			return ReadValue(Section, Key, "");
		}

		public string ReadValue(string Section, string Key, string Default)
		{
			IniReader();
			return GetValue(Key, Section, Default);
		}

		/// <summary>
		/// Schreibt einen Wert; Datei und Sektion werden bei Bedarf angelegt.
		/// </summary>
		public void IniWriteValue(string Section, string Key, string Value)
		{
			IniReader();
			string entry = Key + "=" + Value;
			int index = FindKey(Section, Key);
			if (index >= 0)
			{
				lines[index] = entry;
			}
			else
			{
				int sectionLine = FindSection(Section);
				if (sectionLine < 0)
				{
					lines.Add("[" + Section + "]");
					lines.Add(entry);
				}
				else
				{
					// hinter den letzten Eintrag der Sektion
					int insert = sectionLine + 1;
					while (insert < lines.Count && SectionName(lines[insert]) == null)
					{
						insert++;
					}
					while (insert > sectionLine + 1 && lines[insert - 1].Trim() == "")
					{
						insert--;
					}
					lines.Insert(insert, entry);
				}
			}
			File.WriteAllLines(path, lines, encoding);
		}

		private static string SectionName(string line)
		{
			string l = line.Trim();
			if (l.StartsWith("[") && l.EndsWith("]"))
			{
				return l.Substring(1, l.Length - 2).Trim();
			}
			return null;
		}

		private static string KeyName(string line)
		{
			string l = line.TrimStart();
			int eq = l.IndexOf('=');
			if (eq < 0 || l.StartsWith(";") || l.StartsWith("#"))
			{
				return null;
			}
			return l.Substring(0, eq).Trim();
		}

		private static string KeyValue(string line)
		{
			return line.Substring(line.IndexOf('=') + 1).Trim();
		}

		private int FindSection(string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				if (string.Equals(SectionName(lines[i]), section, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		private int FindKey(string section, string key)
		{
			int start = FindSection(section);
			if (start < 0)
			{
				return -1;
			}
			for (int i = start + 1; i < lines.Count && SectionName(lines[i]) == null; i++)
			{
				if (string.Equals(KeyName(lines[i]), key, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
	}
}
