using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace DorvaVo
{
	/// <summary>
	/// Kleine Hilfsfunktionen: Zeichenketten, Hex-Darstellung der BG-Daten, Kalenderwoche, Zeiten.
	/// </summary>
	public class clsHelpers
	{
		/// <summary>
		/// true, wenn der Text weder null noch leer noch nur Leerzeichen ist
		/// </summary>
		public bool CheckString(string s)
		{
			return !String.IsNullOrEmpty(s) && !String.IsNullOrWhiteSpace(s);
		}

		/// <summary>
		/// Öffnet eine Datei oder Adresse mit dem Programm, das das System dafür hat, wie
		/// Process.Start(datei) unter Windows. Mono (ab 6.x) öffnet so unter Linux nur Programme,
		/// weder Dokumente noch Adressen; dort öffnet sie xdg-open.
		/// </summary>
		public void OpenWithShell(string datei)
		{
			if (Type.GetType("Mono.Runtime") != null && Environment.OSVersion.Platform == PlatformID.Unix)
			{
				Process.Start("xdg-open", "\"" + datei + "\"");
			}
			else
			{
				Process.Start(datei);
			}
		}

		/// <summary>
		/// Jedes Byte als zwei Großbuchstaben mit folgendem Leerzeichen: { 0x8D, 0x41 } gibt "8D 41 ".
		/// </summary>
		public string ByteArrayToHexString(byte[] data)
		{
			StringBuilder sb = new StringBuilder(data.Length * 3);
			foreach (byte b in data)
			{
				sb.Append(b.ToString("X2")).Append(' ');
			}
			return sb.ToString();
		}

		/// <summary>
		/// Hex-Darstellung der ANSI-Bytes eines Textes, wie ByteArrayToHexString
		/// </summary>
		public string StringToHex(string s)
		{
			return ByteArrayToHexString(Encoding.Default.GetBytes(s));
		}

		/// <summary>
		/// Hex-Text mit oder ohne Leerzeichen in Bytes
		/// </summary>
		public byte[] HexStringToByteArray(string hex)
		{
			string s = hex.Replace(" ", "").Replace("\r", "").Replace("\n", "");
			byte[] data = new byte[s.Length / 2];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
			}
			return data;
		}

		public string ByteArrayToString(byte[] data)
		{
			return Encoding.Default.GetString(data);
		}

		/// <summary>
		/// Position des ersten Bytes mit dem Wert, sonst -1
		/// </summary>
		public int GetFirstOccurance(int value, byte[] data)
		{
			return Array.IndexOf(data, (byte)value);
		}

		/// <summary>
		/// Entfernt alle Zeichen außer den druckbaren ASCII-Zeichen (Leerzeichen bis ~)
		/// </summary>
		public string DeleteOtherThanAscii(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				if (c >= ' ' && c <= '~')
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Kalenderwoche (ISO 8601) eines Datums "dd.MM.yyyy", zweistellig; "XX", wenn das Datum
		/// nicht lesbar ist.
		/// </summary>
		public string FlugKW(string datum)
		{
			DateTime d;
			if (!DateTime.TryParseExact(datum, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
			{
				return "XX";
			}
			// die Woche gehört zu dem Jahr, in dem ihr Donnerstag liegt
			DateTime donnerstag = d.AddDays(3 - ((int)d.DayOfWeek + 6) % 7);
			return ((donnerstag.DayOfYear - 1) / 7 + 1).ToString("00");
		}

		/// <summary>
		/// Abweichung der Uhrzeit von der GPS-Zeit in ganzen Sekunden; "ERR", wenn eine Zeit nicht
		/// lesbar ist.
		/// </summary>
		public string TimeDiff(string uhr, string gps)
		{
			DateTime dUhr, dGps;
			if (!DateTime.TryParse(uhr, out dUhr) || !DateTime.TryParse(gps, out dGps))
			{
				return "ERR";
			}
			return ((long)Math.Round((dUhr - dGps).TotalSeconds)).ToString();
		}

		/// <summary>
		/// true, wenn die Schriftart auf dem System vorhanden ist und den Stil kennt
		/// </summary>
		public bool CheckFontExists(string name, FontStyle style)
		{
			foreach (FontFamily family in FontFamily.Families)
			{
				if (string.Equals(family.Name, name, StringComparison.OrdinalIgnoreCase))
				{
					return family.IsStyleAvailable(style);
				}
			}
			return false;
		}

		/// <summary>
		/// true nur in einem Debug-Build
		/// </summary>
		public bool IsDebug()
		{
#if DEBUG
			return true;
#else
			return false;
#endif
		}
	}
}
