using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DorvaVo
{
	/// <summary>
	/// AES-Verschlüsselung (CBC, PKCS7, Text als Base64). decryptNeu liest die Antworten des
	/// Einstellungs-Servers, Encrypt/Decrypt das SMTP-Passwort in der config.ini.
	/// </summary>
	public class clsCrypt
	{
		// Schlüssel und IV der Server-Antworten, wenn der Aufrufer keine angibt
		private const string sStdKey = "Fernabschlag-Einstellungen";
		private const string sStdIv = "Fernabschlag-IV";

		private static readonly byte[] salt = Encoding.ASCII.GetBytes("DorvaVo.config");

		/// <summary>
		/// Server-Antwort entschlüsseln: Schlüssel = SHA-256 des Schlüsseltextes, IV = MD5 des IV-Textes
		/// </summary>
		public string decryptNeu(string text, string key, string iv)
		{
			if (key == "") key = sStdKey;
			if (iv == "") iv = sStdIv;
			using (SHA256 sha = SHA256.Create())
			using (MD5 md5 = MD5.Create())
			{
				return Run(false, text, sha.ComputeHash(Encoding.UTF8.GetBytes(key)), md5.ComputeHash(Encoding.UTF8.GetBytes(iv)));
			}
		}

		public string Encrypt(string text, string key)
		{
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, salt, 1000))
			{
				return Run(true, text, derive.GetBytes(32), derive.GetBytes(16));
			}
		}

		public string Decrypt(string text, string key)
		{
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(key, salt, 1000))
			{
				return Run(false, text, derive.GetBytes(32), derive.GetBytes(16));
			}
		}

		private static string Run(bool encrypt, string text, byte[] key, byte[] iv)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				aes.IV = iv;
				byte[] input = encrypt ? Encoding.UTF8.GetBytes(text) : Convert.FromBase64String(text.Trim());
				using (ICryptoTransform t = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
				{
					byte[] output = t.TransformFinalBlock(input, 0, input.Length);
					return encrypt ? Convert.ToBase64String(output) : Encoding.UTF8.GetString(output);
				}
			}
		}
	}
}
