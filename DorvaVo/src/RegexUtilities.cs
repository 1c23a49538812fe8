using System.Text.RegularExpressions;

namespace DorvaVo
{
	public class RegexUtilities
	{
		/// <summary>
		/// Prüft die Form einer E-Mail-Adresse: Name@Domain.Endung, ohne Leerzeichen
		/// </summary>
		public bool IsValidEmail(string strIn)
		{
			if (string.IsNullOrEmpty(strIn))
			{
				return false;
			}
			return Regex.IsMatch(strIn.Trim(), @"^[A-Za-z0-9._%+\-]+@([A-Za-z0-9\-]+\.)+[A-Za-z]{2,}$");
		}

		/// <summary>
		/// true, wenn der Text genau ein Buchstabe A-Z (groß oder klein) ist
		/// </summary>
		public bool IsBuchstabe(string s)
		{
			return Regex.IsMatch(s, "^[A-Za-z]$");
		}
	}
}
