namespace DorvaVo
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;

	public partial class MainForm : Form
	{
		/// <summary>
		/// Schwerer Fehler: Meldung zeigen (wenn show), bei "EXIT" das Programm beenden, bei
		/// "WEITER" weitermachen.
		/// </summary>
		public void CriticalSection(string wo, string msg, bool show, string what)
		{
			if (show)
			{
				string sTitel = _cLang != null ? _cLang.sError : "Fehler";
				MessageBox.Show(wo + ":" + Environment.NewLine + msg, sTitel, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if (what.ToUpper() == "EXIT")
			{
				Environment.Exit(1);
			}
		}

		/// <summary>
		/// Zeitüberwachung beim Lesen vom BG; nach iTimeout ms setzt timerTimeOut bReadBgTimeOut.
		/// </summary>
		private void StartReadBgTimer(int iTimeout)
		{
			bReadBgTimeOut = false;
			timerTimeOut.Enabled = true;
			timerTimeOut.Interval = iTimeout;
			timerTimeOut.Start();
		}

		private void StopReadBgTimer()
		{
			bReadBgTimeOut = false;
			timerTimeOut.Stop();
			timerTimeOut.Enabled = false;
		}

		/// <summary>
		/// Außer für US und CA muss die Zeitzone des PCs eine der vom Server erlaubten sein (tz).
		/// </summary>
		public bool CheckTimeZone()
		{
			sSystemTimeZone = TimeZoneInfo.Local.StandardName;
			if (_sSelClockLang == "US" || _sSelClockLang == "CA")
			{
				return true;
			}
			return arrTimeZone != null && arrTimeZone.Contains(TimeZoneInfo.Local.Id);
		}

		/// <summary>
		/// Die PC-Uhr darf höchstens iMaxRefTimeDiff Sekunden von der Referenzzeit des Servers
		/// (Unix-Sekunden, UTC) abweichen.
		/// </summary>
		public bool CheckReferenzZeit()
		{
			long lRef;
			if (!long.TryParse(_cNet.HoleReferenzZeit().Trim(), out lRef))
			{
				return false;
			}
			long lPc = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			return Math.Abs(lPc - lRef) <= iMaxRefTimeDiff;
		}

		/// <summary>
		/// Zeitserver ntpSvr[j] bis zu versuche Mal fragen und die PC-Uhr stellen; true bei Antwort.
		/// Fehlen die Rechte zum Stellen der Uhr, wird das Programm als Administrator neu gestartet.
		/// </summary>
		public bool SetNtpZeit(int j, int versuche, int timeout)
		{
			for (int i = 0; i < versuche; i++)
			{
				sntp = new clsSNTPClient(ntpSvr[j]);
				try
				{
					sntp.Connect(timeout, true);
					return true;
				}
				catch (Win32Exception ex) when (ex.NativeErrorCode == ERROR_ACCESS_DENIED)
				{
					StartAsAdmin();
					return false;
				}
				catch (Exception ex)
				{
					WriteLog(ntpSvr[j] + ": " + ex.Message, "SETNTPZEIT");
				}
				finally
				{
					sntp = null;
				}
			}
			return false;
		}

		/// <summary>
		/// W-Datei und Uhrenstreifen per SFTP in das Verzeichnis der Flugwoche laden
		/// </summary>
		private bool SaveOnFtp()
		{
			try
			{
				_cSftp = new ClsSFtp(sFtpUri, sFtpUser, sFtpPw, sFtpWorkingDir);
				bool bOk = _cSftp.CheckDir(sFlugKw) && _cSftp.UploadFileConnect(sFlugKw);
				if (bOk)
				{
					bOk = _cSftp.UploadFile(sWdatei, sFlugKw) && _cSftp.UploadFile(solroza.UhrenStreifenSend, sFlugKw)
						&& _cSftp.CheckOnlineFileSize(sWdatei) == 1 && _cSftp.CheckOnlineFileSize(solroza.UhrenStreifenSend) == 1;
					_cSftp.SFTP_DISCONNECT();
				}
				if (!bOk)
				{
					WriteLog(_cSftp._sLastErrorMsg, "SAVEONFTP");
				}
				return bOk;
			}
			catch (Exception ex)
			{
				WriteLog(ex.Message, "SAVEONFTP");
				return false;
			}
			finally
			{
				_cSftp = null;
			}
		}

		/// <summary>
		/// Fernwartungs-Programm vom Update-Server in den Programmordner laden und starten
		/// </summary>
		public void OpenSupport()
		{
			string sFile = "TeamViewerQS_de-idcbqbvtx7.exe";
			string sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			try
			{
				string sRes = _cNet.DownloadNewUpdater(sPath, sFile);
				if (sRes != "1")
				{
					throw new Exception(sRes);
				}
				Process.Start(Path.Combine(sPath, sFile));
			}
			catch (Exception ex)
			{
				WriteLog(ex.Message, "OPENSUPPORT");
				MessageBox.Show("Der Support kann nicht gestartet werden!", "FEHLER", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Datensätze der W-Datei aus den gelesenen BG-Daten: Züchtersatz (Satz1), Uhrensatz
		/// (Satz2), je Taube aus lstSatzArt3 ein Taubensatz (Satz3) mit dem Status aus dem
		/// Uhrenstreifen. Jeder Satz beginnt mit Satzart und fünf Ziffern der Züchternummer.
		/// </summary>
		private bool ErstelleSatzart()
		{
			try
			{
				string sKopf = sBgZuechterNr.Substring(1, 5);
				if (!solroza.AddZuechterSatzSlave("1" + sKopf + iEinTauben.ToString().PadLeft(3, '0') + sBgZuechterNr + sBgZuechter))
				{
					return false;
				}
				// die 0 an Stelle 6 ersetzt AddUhrenSatz durch die Nummer der Uhr
				solroza.AddUhrenSatz("2" + sKopf + "0" + sBgUhrensatz);

				foreach (string sSatz in lstSatzArt3)
				{
					// die Taube des Uhrenstreifens mit dem Chip dieses Satzes
					string sChip = sSatz.Substring(sSatz.Length - 10, 8);
					clsTauben t = taube.FirstOrDefault(x => x.el == sChip);
					string sZeile = t == null ? "" : rtfPrint.Lines.FirstOrDefault(l => l.Contains(sChip)) ?? "";
					if (sZeile.Length > 21)
					{
						sZeile = sZeile.Substring(sZeile.Length - 21);
					}
					string sStatus = t == null ? "'" : t.status;
					if (!solroza.AddTauben("3" + sKopf + sSatz + "*" + sZeile.PadRight(21), sPrintAbschlag, sStatus, _sIntVersion, _sSelClockLang))
					{
						return false;
					}
				}
				solroza.UhrenStreifenSend = sUhrenstreifen;
				return true;
			}
			catch (Exception ex)
			{
				WriteLog(ex.Message, "ERSTELLESATZART");
				return false;
			}
		}

		/// <summary>
		/// Flugkategorien in der aktuellen Sprache: R Vereinsflug, N Nationalflug / Sonstiges
		/// </summary>
		public void SetListCategorieStd()
		{
			listCategoriesStd = new List<clsCategory>
			{
				new clsCategory { kategorie = "R", text = _cLang.sRvFlug },
				new clsCategory { kategorie = "N", text = _cLang.sNationalFlug }
			};
		}
	}
}
