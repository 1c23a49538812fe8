using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using Renci.SshNet;

namespace DorvaVo
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Reads the device step by step in a fixed order: knock-off check, version, serial, breeder,
    /// breeder number, time, flight data and assignment table. The first failing step ends the read
    /// with false.
    /// </summary>
    private bool LeseBgDaten()
    {
      this.sShowInfo = "CHECKKNOCKOFF";
      this.ShowInfoPanel(this._cLang.sCheckClockKnockoff, true, false);
      if (!this.GetBgUhr())
      {
        this.HideInfoPanel();
        return false;
      }
      this.sShowInfo = "READBGVER";
      this.ShowInfoPanel(this._cLang.sReadClockVersion, true, false);
      if (!this.GetBgDaten(this._GETBGVERSION, "BGVERSION", 5000))
      {
        this.HideInfoPanel();
        return false;
      }
      // The version is checked before the DE override below, so lstGueltigeBGs must hold the
      // version as the device reports it.
      if (!this.CheckBgVersionOk(this.sBgVersion))
      {
        this.Cursor = Cursors.Default;
        int num = (int) MessageBox.Show(this._cLang.sClockNotSupported);
        return false;
      }
      if (this._sSelClockLang == "DE")
      {
        // When both strings appear in the print text, "BRD 2.2" wins because it is checked last.
        if (this.rtfPrint.Text.Contains("BRD 2.1") || this.rtfPrint.Text.Contains("BRD2.1"))
          this.sBgVersion = "BRD 2.1";
        if (this.rtfPrint.Text.Contains("BRD 2.2") || this.rtfPrint.Text.Contains("BRD2.2"))
          this.sBgVersion = "BRD 2.2";
      }
      this.lblBgVer.Text = this.sBgVersion;
      this.sShowInfo = "READBGSN";
      this.ShowInfoPanel(this._cLang.sReadSerialClock, true, false);
      // For these languages the serial number is read from the seventh line of the print text, not
      // from the device. With fewer lines, sBgSn stays unchanged.
      if (this._sSelClockLang == "PT" || this._sSelClockLang == "EG" || (this._sSelClockLang == "HU" || this._sSelClockLang == "US") || (this._sSelClockLang == "CA" || this._sSelClockLang == "IT"))
      {
        if (this.rtfPrint.Lines.Length > 6)
        {
          string str = this.rtfPrint.Lines[6];
          // Takes up to 11 characters after the first ':'. Without a colon, IndexOf returns -1
          // and they are taken from the start of the line.
          this.sBgSn = str.Substring(str.IndexOf(':') + 1).PadRight(11).Substring(0, 11).Trim();
          if (this.sBgSn.IndexOf('-') > -1)
            this.sBgSn = this.sBgSn.Substring(0, this.sBgSn.IndexOf('-') - 1).Trim();
        }
      }
      else if (!this.GetBgDaten(this._GETBGSERNO, "BGSERNO", 5000))
      {
        this.HideInfoPanel();
        return false;
      }
      this.lblBgSn.Text = this.sBgSn;
      this.sShowInfo = "READBGBREEDER";
      this.ShowInfoPanel(this._cLang.sReadBreeder, true, false);
      if (!this.GetBgDaten(this._GETBGZUECHTER, "BGZUECHTER", 5000))
      {
        this.HideInfoPanel();
        return false;
      }
      this.lblBgZuechter.Text = this.sBgZuechter;
      this.sShowInfo = "READBGBREEDERNO";
      this.ShowInfoPanel(this._cLang.sReadBreederNo, true, false);
      if (!this.GetBgDaten(this._GETBGZUECHTERNR, "BGZUECHTERNR", 5000))
      {
        this.HideInfoPanel();
        return false;
      }
      this.lblBgZuechterNr.Text = this.sBgZuechterNr;
      this.sShowInfo = "READBGBTIME";
      this.ShowInfoPanel(this._cLang.sReadClockTime, true, false);
      if (!this.GetBgDaten(this._GETBGZEIT, "BGZEIT", 5000))
      {
        this.HideInfoPanel();
        return false;
      }
      this.sShowInfo = "READBGBFLIGHT";
      this.ShowInfoPanel(this._cLang.sReadClockFlight, true, false);
      if (!this.GetBgFlugDaten())
      {
        this.HideInfoPanel();
        return false;
      }
      this.sShowInfo = "READALLOCATETBL";
      this.ShowInfoPanel(this._cLang.sReadAllocateTbl, true, false);
      if (!this.GetBgZuordnung())
      {
        this.HideInfoPanel();
        return false;
      }
      this.HideInfoPanel();
      return true;
    }

    /// <summary>
    /// Shows nothing when the form is closing. Otherwise it resets all device state and returns to
    /// waiting before showing the message.
    /// </summary>
    private void ZeigeFehler(string von = "")
    {
      if (this.bWantClose)
        return;
      string str1 = "";
      string sError = this._cLang.sErrorOccurred;
      switch (von)
      {
        case "HOLEVBRINGE":
          str1 = this._cLang.sErrorReadClock;
          break;
        case "BGDATEN":
          str1 = this._cLang.sErrorReadClock;
          break;
        case "ERSTELLESATZART":
          str1 = this._cLang.sErrorClockRoll;
          break;
        case "SAVEONFTP":
          str1 = this._cLang.sErrorFtp;
          break;
        default:
          str1 = this._cLang.sErrorOccurred;
          break;
      }
      string str2 = str1 + "\r\n\r\n";
      // When Satz2 already holds records, a different hint is shown than when nothing was read.
      string text = (this.solroza.Satz2.Count <= 0 ? str2 + this._cLang.sErrorReReadClock : str2 + this._cLang.sErrorReadTimeOut2Clock);
      this.ClearVars();
      this.ClearBgInfo();
      this.WarteBG();
      int num = (int) MessageBox.Show(text, sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// Runs the whole read. The device is logged only after the read, the ring matching and the
    /// record build have all succeeded.
    /// </summary>
    private void SolrozaAuslesen()
    {
      this.ShowAbschlagInfo();
      this.gbBgInfo.Visible = true;
      this.WindowState = FormWindowState.Maximized;
      if (!this.LeseBgDaten())
      {
        this.ZeigeFehler("BGDATEN");
      }
      else
      {
        if (!this.HoleVbRinge())
        {
          this.ZeigeFehler("HOLEVBRINGE");
        }
        else
        {
          if (!this.ErstelleSatzart())
          {
            this.ZeigeFehler("ERSTELLESATZART");
          }
          else
          {
            this.WriteBG2Log(this.sBgSn);
            string format = "";
            try
            {
              format = string.Format(this._cLang.sNochEinBg, sBgZuechter, sPrintZnr);
            }
            catch (Exception ex)
            {
              format = string.Format(this._cLang.sNochEinBg, sBgZuechter, sPrintZnr);
            }
            this.bBgReadMore = false;
            // Reading another device is offered only for DE and PT, and only when _bMoreBGs is
            // set; the default button is No. In that case no file is created and the collected
            // data is kept.
            if (this._sSelClockLang == "DE" || this._sSelClockLang == "PT")
            {
              if ((this._bMoreBGs && MessageBox.Show(format, "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
                this.bBgReadMore = true;
            }
            if (this.bBgReadMore)
            {
              string str = this._cLang.sMsgNaechstesBg;
              this.ShowInfoPanel(str, false, false);
            }
            else
            {
              this.bBgReadMore = false;
              // "XX" means the flight week is not known yet. It is derived from the first Satz2
              // record, and the user is asked only when it is still "XX".
              if (this.sFlugKw.ToUpper() == "XX")
              {
                string sSatz = this.solroza.Satz2[0];
                this.sFlugTagMon = this.GetFlugMonat(sSatz.Substring(7, 2), sSatz.Substring(9, 2));
                this.sFlugKw = this._cHelp.FlugKW(this.sFlugDatum);
                if (this.sFlugKw.ToUpper() == "XX")
                {
                  using (frmFlugKw frm = new frmFlugKw(this))
                    frm.ShowDialog();
                }
              }
              this.Cursor = Cursors.WaitCursor;
              this.sShowInfo = "CLOCKROLLSEND";
              this.ShowInfoPanel(this._cLang.sClockRollSend, true, false);
              // The ending is set here only for DE, IT and US. Other languages keep the sWdEndung
              // they already have.
              if (this._sSelClockLang == "DE" || this._sSelClockLang == "IT" || this._sSelClockLang == "US")
              {
                this.sWdEndung = ".d00";
                if (this._sSelectedKategorie == "N")
                  this.sWdEndung = ".d01";
              }
              // Example: sBgZuechterNr "01234567890", sFlugKw "23", INT13 gives
              // "w1234523_67890.d00". Other versions insert "_" + sBgSn before the ending.
              string str2 = (this._sIntVersion == "INT13" ? "w" + this.sBgZuechterNr.Substring(1, 5) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(6) + this.sWdEndung : "w" + this.sBgZuechterNr.Substring(1, 5) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(6) + "_" + this.sBgSn + this.sWdEndung);
              // HU splits the breeder number after 2 digits instead of 5: "01234567890" gives
              // "w1223_34567890" plus the ending.
              if (this._sSelClockLang == "HU")
                str2 = "w" + this.sBgZuechterNr.Substring(1, 2) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(3) + this.sWdEndung;
              if ((this._sSelClockLang == "CA" || this._sSelClockLang == "US"))
                str2 = "w" + this.sBgZuechterNr.Substring(1, 5) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(6) + this.sWdEndung;
              var str3 = Path.Combine(this._PATH2WD, str2);
              this.sWdateiName = str2;
              if (!Directory.Exists(this._PATH2WD))
                Directory.CreateDirectory(this._PATH2WD);
              if (this._sSelClockLang == "DE")
              {
                // For DE the printed pigeon count replaces the counted one. If the text does not
                // parse, TryParse sets 0 and 0 is used.
                int.TryParse(this.sPrintEingesetzteTauben, out this.iPrintEingesetzteTauben);
                if (this.iEinTauben != this.iPrintEingesetzteTauben)
                  this.iEinTauben = this.iPrintEingesetzteTauben;
              }
              string sToPrintFlugDatum = "** " + this._cLang.sFileCreated + " - " + this._cLang.sVersion + ": " + this._cGAI._asVersion + "**";
              if (this.solroza.CreateWDatei(this.iEinTauben, this._sSelClockLang, str3, this._cGAI._asVersion, sToPrintFlugDatum))
              {
                this.sWdatei = str3;
                // A test flight creates the file and the clock roll without uploading them or
                // sending mail.
                if (this.bIsTestflug)
                {
                  int num1 = (int) MessageBox.Show("Die W-Datei und der Uhrenstreifen wurden erstellt aber nicht übertagen.\r\n\r\nBitte schalten Sie das Bediengerät aus.", "Fernabschlag - Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                  // A failed upload ends the run through ZeigeFehler, which also resets the device
                  // state.
                  if (!this.SaveOnFtp())
                  {
                    this.Cursor = Cursors.Default;
                    this.HideInfoPanel();
                    this.ZeigeFehler("SAVEONFTP");
                    return;
                  }
                  // A failed mail only shows a warning. The run still goes on to the success
                  // dialog.
                  if (!this.SendeMailAnRv())
                  {
                    this.Cursor = Cursors.Default;
                    this.HideInfoPanel();
                    string sErrTxt = this._cLang.sClockRollMailErr;
                    int num = (int) MessageBox.Show(sErrTxt, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  }
                  this.Cursor = Cursors.Default;
                  this.HideInfoPanel();
                  using (this.frmTfaOk = new frmTfaOk(this))
                  {
                    int num2 = (int) this.frmTfaOk.ShowDialog();
                    this.mb = (frmPcPlus) null;
                  }
                }
                this.ClearVars();
                this.ClearBgInfo();
                this.WarteBG();
                try
                {
                  // A failure to delete the sent clock roll is only logged and does not stop the
                  // run.
                  if (File.Exists(this.solroza.UhrenStreifenSend))
                    File.Delete(this.solroza.UhrenStreifenSend);
                }
                catch (Exception ex)
                {
                  this.WriteLog(ex.Message, "DELETE-US");
                }
                // A new clsSolroza gives the next device an empty data set.
                this.solroza = (clsSolroza) null;
                this.solroza = new clsSolroza();
              }
              else
              {
                this.Cursor = Cursors.Default;
                this.HideInfoPanel();
                using (this.frmDateiError = new frmDateiError(this))
                {
                  int num = (int) this.frmDateiError.ShowDialog();
                  this.mb = (frmPcPlus) null;
                }
                // When the file cannot be created, an error mail is sent and the state is reset,
                // the same as after success.
                this.SendeErrorMailAnSolroza();
                this.ClearVars();
                this.ClearBgInfo();
                this.WarteBG();
                this.solroza = (clsSolroza) null;
                this.solroza = new clsSolroza();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Appends one line "SERIAL;date" to the device log and writes a header line when the file is
    /// first created.
    /// </summary>
    private void WriteBG2Log(string sn)
    {
      string str1 = Path.Combine(this._LOGPATH, this._LOGBG);
      if (!Directory.Exists(this._LOGPATH))
        Directory.CreateDirectory(this._LOGPATH);
      string str3 = DateTime.Now.ToShortDateString();
      string str4 = sn.ToUpper() + ";" + str3;
      if (!File.Exists(str1))
      {
        // The handle from File.Create is closed before the StreamWriter opens the same file. The
        // header is placed in front of the first entry.
        using (File.Create(str1))
          str4 = this._LOGFILE + ": Erstellt am " + DateTime.Now.ToShortDateString() + " um " + DateTime.Now.ToLongTimeString() + Environment.NewLine + Environment.NewLine + str4;
      }
      try
      {
        using (StreamWriter streamWriter = new StreamWriter(str1, true))
          streamWriter.WriteLine(str4);
      }
      catch (Exception ex)
      {
        this.WriteLog(ex.Message, "WRITEBGLOG");
      }
    }

    /// <summary>
    /// One-shot timer: it sets the timeout flag and then stops itself.
    /// </summary>
    private void TimerMailTick(object sender, EventArgs e)
    {
      this.bMailTimeOut = true;
      this.timerMail.Enabled = false;
    }

    /// <summary>
    /// The version must match an entry in lstGueltigeBGs exactly after trimming, including letter
    /// case.
    /// </summary>
    private bool CheckBgVersionOk(string ver)
    {
      return this.lstGueltigeBGs.Contains(ver.Trim());
    }

    private bool GetBgDaten(string cmd, string what, int iTimeOut = 5000)
    {
      try
      {
        this.sBgDaten = "";
        this.StartReadBgTimer(iTimeOut);
        this.SendHexData(cmd);
        // The reply counts as complete once the hex text contains "04". Until then the UI keeps
        // pumping messages so that the serial data, the timeout timer and closing can all come in.
        while (this.sBgDaten.IndexOf("04") == -1 && (!this.bWantClose && !this.bReadBgTimeOut))
          Application.DoEvents();
        if (this.bWantClose)
          return false;
        if (this.bReadBgTimeOut)
        {
          int num = (int) MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        byte[] bytes = this._cHelp.HexStringToByteArray(this.sBgDaten);
        string str = Encoding.Default.GetString(bytes, 0, bytes.Length);
        // Fields start at character 1, so the first character of the reply is always skipped.
        switch (what.ToUpper())
        {
          case "BGVERSION":
            // Spaces are removed from the version, so "X 1" and "X1" compare the same against
            // lstGueltigeBGs.
            this.sBgVersion = str.Substring(1, 14).Trim();
            this.sBgVersion = this.sBgVersion.Replace(" ", "");
            this.sBgTransponder = str.Substring(15, 8);
            break;
          case "BGSERNO":
            try
            {
              // A serial reply shorter than 11 characters returns false here without a log entry.
              this.sBgSn = str.Substring(1, 10);
              break;
            }
            catch (Exception ex)
            {
              return false;
            }
          case "BGZUECHTER":
            this.sBgZuechter = str.Substring(1, 20).Trim();
            break;
          case "BGZUECHTERNR":
            this.sBgZuechterNr = str.Substring(1, 11).Trim();
            break;
          case "BGZEIT":
            this.sBgZeit = str.Substring(1, 18).Trim();
            break;
        }
        return true;
      }
      catch (Exception ex)
      {
        this.WriteLog(ex.Message, "GETBGDATEN");
        return false;
      }
    }

    private bool GetBgUhr()
    {
      try
      {
        this.sBgDaten = "";
        this.StartReadBgTimer(this.iBgTimeOut);
        this.SendHexData(this._GETBGUHR);
        while (this.sBgDaten.IndexOf("04") == -1 && (!this.bWantClose && !this.bReadBgTimeOut))
          Application.DoEvents();
        if (this.bWantClose)
          return false;
        if (this.bReadBgTimeOut)
        {
          int num = (int) MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        // The command echo, "04" and "8F" are removed from the hex text before it is turned into
        // bytes.
        this.sBgDaten = this.sBgDaten.Replace(this._GETBGUHR, string.Empty);
        this.sBgDaten = this.sBgDaten.Replace("04", string.Empty);
        this.sBgDaten = this.sBgDaten.Replace("8F", string.Empty);
        this.sBgDaten.Trim();
        byte[] bytes = this._cHelp.HexStringToByteArray(this.sBgDaten);
        string str1 = Encoding.Default.GetString(bytes, 0, bytes.Length);
        string str2 = str1.Trim();
        if (this._sSelClockLang == "DE")
          str2 = this._cHelp.DeleteOtherThanAscii(str2);
        int length = str2.Length;
        // Requires at least 26 characters, or Substring throws; the catch then logs the error and
        // returns false. These two endings mean the device has not been knocked off yet.
        string sEnde = str2.Substring(str2.Length - 26);
        if (sEnde == "00200000000000002000000000" || sEnde == "00000000000000000000000000")
        {
          this.ShowMsgBox("Das Bediengerät ist noch nicht abgeschlagen!" + Environment.NewLine + "Sie müssen erst abschlagen.", "EXLAMATION");
          return false;
        }
        if (this._sSelClockLang != "DE")
        {
          // Outside DE the reply carries two tab-separated fields. The second field is taken
          // first, and the record is again 26 characters long. Without a tab, sBgUhrensatz is left
          // unchanged.
          if (str2.IndexOf('\t') > 0)
          {
            string[] strArray1 = str2.Split('\t');
            this.sBgUhrensatz = "";
            this.sBgUhrensatz = strArray1[1].Substring(0, 4);
            this.sBgUhrensatz += strArray1[1].Substring(8, 6);
            this.sBgUhrensatz += strArray1[0].Substring(0, 4);
            this.sBgUhrensatz += strArray1[0].Substring(8, 6);
            this.sBgUhrensatz += strArray1[0].Substring(22, 6);
          }
        }
        else
        {
          this.bIsTestflug = false;
          // For DE, a 41-character reply starting with 13 zeros is padded to 42 characters and
          // marks a test flight. Any other length that is not 42 fails.
          if (length == 41 && str2.Substring(0, 13) == "0000000000000")
          {
            str2 = "0" + str2;
            this.bIsTestflug = true;
          }
          if (str2.Length != 42)
            return false;
          // Builds a 26-character clock record from slices of 4, 6, 4, 6 and 6 characters. Every
          // offset assumes exactly 42 characters.
          this.sBgUhrensatz = str2.Substring(0, 4);
          this.sBgUhrensatz += str2.Substring(8, 6);
          this.sBgUhrensatz += str2.Substring(14, 4);
          this.sBgUhrensatz += str2.Substring(36, 6);
          this.sBgUhrensatz += str2.Substring(22, 6);
        }
        return true;
      }
      catch (Exception ex)
      {
        this.WriteLog(ex.Message, "GETBGUHR");
        return false;
      }
    }

    private bool GetBgFlugDaten()
    {
      try
      {
        this.sBgDaten = "";
        this.StartReadBgTimer(this.iBgTimeOut);
        this.SendHexData(this._GETBGFLUGDATEN);
        while (this.sBgDaten.IndexOf("04") == -1 && (!this.bWantClose && !this.bReadBgTimeOut))
          Application.DoEvents();
        if (this.bWantClose)
          return false;
        if (this.bReadBgTimeOut)
        {
          int num = (int) MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        byte[] numArray = this._cHelp.HexStringToByteArray(this.sBgDaten);
        Encoding.Default.GetString(numArray, 0, numArray.Length);
        this.sBgDaten = this.sBgDaten.Replace(this._GETBGFLUGDATEN, "");
        this.sBgDaten = this.sBgDaten.Replace("04", "");
        // "09" is treated as the field separator between records.
        this.sBgDaten = this.sBgDaten.Replace("09", ";");
        string[] strArray1 = this.sBgDaten.Split(';');
        string[] strArray2 = new string[strArray1.Length];
        for (int index = 0; index < strArray1.Length; ++index)
        {
          numArray = this._cHelp.HexStringToByteArray(strArray1[index]);
          string str = Encoding.Default.GetString(numArray, 0, numArray.Length).Trim();
          string sAscii = this._cHelp.DeleteOtherThanAscii(str);
          strArray2[index] = sAscii;
          // Only records of exactly _BGFLUGDATEN_LEN characters are kept, and EG, US and CA also
          // accept _BGFLUGDATEN_LEN_INT100. A record ending in '=' is dropped.
          if (this._sSelClockLang != "EG" && this._sSelClockLang != "US" && this._sSelClockLang != "CA")
          {
            if (strArray2[index].Length == this._BGFLUGDATEN_LEN && strArray2[index][strArray2[index].Length - 1] != '=')
              this.lstFlugDaten.Add(strArray2[index]);
          }
          else if (strArray2[index].Length == this._BGFLUGDATEN_LEN || strArray2[index].Length == this._BGFLUGDATEN_LEN_INT100)
          {
            if (strArray2[index][strArray2[index].Length - 1] != '=')
              this.lstFlugDaten.Add(strArray2[index]);
          }
        }
        this.sEinTauben = this.lstFlugDaten.Count.ToString();
        int.TryParse(this.sEinTauben, out this.iEinTauben);
        // When the two counts differ, the count in taube wins over the number of records read.
        if (this.iEinTauben != this.taube.Count)
        {
          this.iEinTauben = this.taube.Count;
          this.sEinTauben = this.iEinTauben.ToString();
        }
        return true;
      }
      catch (Exception ex)
      {
        this.WriteLog(ex.Message, "GETBGFLUGDATEN");
        this.HideInfoPanel();
        return false;
      }
    }

    private bool GetBgZuordnung()
    {
      try
      {
        this.sBgDaten = "";
        // The assignment table gets three times the normal timeout.
        this.StartReadBgTimer(this.iBgTimeOut * 3);
        this.SendHexData(this._GETBGZUORDNUNG);
        if (this.sBgDaten.Length > 0)
        {
          byte[] numArray = this._cHelp.HexStringToByteArray(this.sBgDaten);
          Encoding.Default.GetString(numArray, 0, numArray.Length);
        }
        while (this.sBgDaten.IndexOf("04") == -1 && (!this.bWantClose && !this.bReadBgTimeOut))
        {
          if (!this.bReadBgTimeOut)
          {
            byte[] bytes = this._cHelp.HexStringToByteArray(this.sBgDaten);
            // Progress display that counts 21 characters per entry. For example, 42 characters
            // show 2.
            int num = Encoding.Default.GetString(bytes, 0, bytes.Length).Length / 21;
            this.lblBgZuordnung.Text = string.Concat(num);
            Application.DoEvents();
          }
          else
            break;
        }
        if (this.bWantClose)
          return false;
        if (this.bReadBgTimeOut)
        {
          int num = (int) MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        byte[] numArray1 = this._cHelp.HexStringToByteArray(this.sBgDaten);
        Encoding.Default.GetString(numArray1, 0, numArray1.Length);
        this.sBgDaten = this.sBgDaten.Replace(this._GETBGZUORDNUNG, "");
        this.sBgDaten = this.sBgDaten.Replace("04", "");
        this.sBgDaten = this.sBgDaten.Replace("09", ";");
        string[] strArray1 = this.sBgDaten.Split(';');
        string[] strArray2 = new string[strArray1.Length];
        string str1 = "";
        for (int index = 0; index < strArray1.Length; ++index)
        {
          byte[] numArray2 = this._cHelp.HexStringToByteArray(strArray1[index]);
          string str2 = Encoding.Default.GetString(numArray2, 0, numArray2.Length).Trim();
          string str3 = this._cHelp.DeleteOtherThanAscii(str2);
          strArray2[index] = str3;
          this.lstZuordnung.Add(strArray2[index]);
          str1 = str1 + strArray2[index] + Environment.NewLine;
        }
        // Each entry plus its two-character line break is counted as 21 characters.
        int num1 = str1.Length / 21;
        this.lblBgZuordnung.Text = string.Concat(num1);
        return true;
      }
      catch (Exception ex)
      {
        this.HideInfoPanel();
        this.WriteLog(ex.Message, "GETBGZUORDNUNG");
        return false;
      }
    }

    /// <summary>
    /// Pairs each flight record with its ring number through the chip code, and adds one record to
    /// lstSatzArt3 per match. A flight record whose chip has no entry in lstZuordnung adds nothing.
    /// Only the first matching entry is used, because of the break statements. Any exception is
    /// logged and returns false.
    /// </summary>
    private bool HoleVbRinge()
    {
      this.sHuAuflassortCode = "";
      this.iHuEinTauben = 0;
      try
      {
        if (this.lstFlugDaten.Count <= 0)
        {
          this.WriteLog("Keine Flugdaten vorhanden", "HOLEVBRINGE");
          return false;
        }
        for (int index1 = 0; index1 < this.lstFlugDaten.Count; ++index1)
        {
          // The first 8 characters of a flight record are the chip code; the rest (str1) holds the
          // timing data. The assignment entries use the same 8-character chip prefix.
          string sChip = this.lstFlugDaten[index1].Substring(0, 8);
          string str1 = this.lstFlugDaten[index1].Substring(8);
          // For HU, the release-site code is taken from characters 16 to 19 of the first record
          // that matched. Every later record carrying that code is counted, whether or not it
          // matches. The first matching record is counted separately, where the code is set.
          if (this.sSelClockLang == "HU" && this.sHuAuflassortCode != "" && this.lstFlugDaten[index1].Substring(16, 4) == this.sHuAuflassortCode)
            ++this.iHuEinTauben;
          for (int index2 = 0; index2 < this.lstZuordnung.Count; ++index2)
          {
            string str2 = this.lstZuordnung[index2].Substring(0, 8);
            if (sChip == str2)
            {
              if (this.sSelClockLang == "HU" && this.sHuAuflassortCode == "")
              {
                this.sHuAuflassortCode = this.lstFlugDaten[index1].Substring(16, 4);
                ++this.iHuEinTauben;
              }
              string str3 = this.lstZuordnung[index2].Substring(8);
              RegexUtilities regexUtilities = new RegexUtilities();
              // A single leading country letter is padded to two characters, for DE only, so that
              // the country field is always 2 characters wide.
              if (!regexUtilities.IsBuchstabe(str3.Substring(1, 1)) && regexUtilities.IsBuchstabe(str3.Substring(0, 1)))
              {
                string str4 = str3.Substring(0, 1).PadRight(2);
                if (this.sSelClockLang == "DE")
                  str3 = str4 + str3.Substring(1);
              }
              string s1 = "";
              string str6 = str3.Substring(0, 2).Trim();
              if ((str6 == "D" || str6 == "A") && this.sSelClockLang == "DE")
              {
                string str4 = str6.PadRight(2);
                string str7 = str3.Substring(2, 4);
                string str8 = str3.Substring(6, 2);
                string str9 = str3.Substring(8).PadLeft(4, '0');
                // Example: "D 01232412" becomes "D " + "24" + "0123" + "0012" = "D 2401230012".
                // The two-digit part moves in front of the four-digit part, and each part is
                // padded to 4 characters.
                str3 = this.sSelClockLang != "DE" ? str4 + str8 + str7.PadLeft(4, ' ') + str9.PadLeft(4, ' ') : str4 + str8 + str7.PadLeft(4, '0') + str9.PadLeft(4, '0');
              }
              else
              {
                string str4 = str6.PadRight(2);
                string str7 = str3.Substring(2, 2);
                string str8 = str3.Substring(4);
                string str9 = "";
                string str10 = "";
                if (regexUtilities.IsBuchstabe(str8.Substring(str8.Length - 1)))
                {
                  str10 = str8.Substring(str8.Length - 1);
                  str9 = str8.Substring(0, str8.Length - 1);
                }
                else
                  str9 = str8;
                // Example outside DE: "NL18123456A" becomes "NL" + "18" + "  123456" + "A". A
                // trailing letter is split off so that only the digits are padded to 8. DE pads
                // with zeros instead of spaces.
                str3 = this.sSelClockLang != "DE" ? str4.PadRight(2) + str7 + str9.PadLeft(8, ' ') + str10 : str4.PadRight(2) + str7 + str9.PadLeft(8, '0') + str10;
              }
              regexUtilities = (RegexUtilities) null;
              // The ring field is 13 characters wide for INT13 and 20 otherwise. Every offset used
              // further down depends on this width.
              s1 = this._sIntVersion != "INT13" ? str3.PadRight(20) : str3.PadRight(13);
              if (this._sSelClockLang == "DE")
              {
                string sM = str1.Substring(50, 1) == "1" ? "M" : " ";
                string sNr = str1.Substring(51, 2);
                string sV = str1.Substring(53, 1) == "1" ? "V" : " ";
                string sW = str1.Substring(54, 1) == "1" ? "W" : " ";
                string sP = str1.Substring(55, 1) == "1" ? "P" : " ";
                string sD = str1.Substring(56, 1) == "1" ? "D" : " ";
                string sA = str1.Substring(57, 1) == "1" ? "A" : " ";
                string sB = str1.Substring(58, 1) == "1" ? "B" : " ";
                string sC = str1.Substring(59, 1) == "1" ? "C" : " ";
                string sZeit1 = str1.Substring(8, 8);
                string sZeit2 = str1.Substring(16, 8);
                string sZeit3 = str1.Substring(24, 8);
                string sNullen = "".PadLeft(16, '0');
                string s5 = "00";
                string sTag = str1.Substring(6, 2);
                string sTagErsteTaube = this.sTagErsteTaube;
                string sFlugTagMon = this.sFlugTagMon;
                int result1 = -1;
                int result2 = -1;
                int.TryParse(sTag, out result1);
                int.TryParse(sTagErsteTaube, out result2);
                // An arrival day lower than the first pigeon's day is taken to fall in the next
                // month, so the month is raised by one. Example: first pigeon on day 30, this one
                // on day 01, sFlugTagMon "05" gives "06".
                if (result1 < result2)
                {
                  int result3 = -1;
                  int.TryParse(this.sFlugTagMon, out result3);
                  if (result3 > -1)
                  {
                    int num = result3 + 1;
                    sFlugTagMon = num.ToString().PadLeft(2, '0');
                  }
                }
                string str39 = s1 + "1" + str1.Substring(6, 2) + sFlugTagMon;
                // The DE record is the ring plus "1", day and month, then data characters 0 to 5
                // and the flags in the order V W P M A B C D. The flags are read from the data in
                // a different order. Then come the number, "00", three 8-character times, 16
                // zeros, the chip code and "FF".
                string str40 = str39 + str1.Substring(0, 6) + sV + sW + sP + sM + sA + sB + sC + sD + sNr + s5 + sZeit1 + sZeit2 + sZeit3 + sNullen + str2 + "FF";
                this.lstSatzArt3.Add(str40);
                break;
              }
              else
              {
                int length = str1.Length;
                string s5 = "";
                string s6 = "";
                string s7 = "";
                string s8 = "";
                string str38;
                // A 25-character data part carries its day at characters 8 and 9; other lengths
                // carry it at characters 6 and 7.
                if (length != 25)
                {
                  str38 = s1 + "1" + str1.Substring(6, 2) + this.sFlugTagMon + str1 + str2 + "FF";
                  if (this._sIntVersion == "INT13")
                  {
                    s6 = str38.Substring(24, 2);
                    s5 = str38.Substring(0, 14);
                    s7 = str38.Substring(16, 8);
                    s8 = str38.Substring(26);
                  }
                  else
                  {
                    s6 = str38.Substring(31, 2);
                    s5 = str38.Substring(0, 21);
                    s7 = str38.Substring(23, 8) + "00";
                    s8 = str38.Substring(33);
                  }
                }
                else
                {
                  str38 = s1 + "1" + str1.Substring(8, 2) + this.sFlugTagMon + str1 + str2 + "FF";
                  if (this._sIntVersion == "INT13")
                  {
                    s6 = str38.Substring(24, 2);
                    s5 = str38.Substring(0, 14);
                    s7 = str38.Substring(16, 8);
                    s8 = str38.Substring(26);
                  }
                  else
                  {
                    s6 = str38.Substring(33, 2);
                    s5 = str38.Substring(0, 21);
                    s7 = str38.Substring(23, 10);
                    s8 = str38.Substring(35);
                  }
                }
                // Reorders the record so that the two day characters from the data follow the "1"
                // directly, and removes them from their place in the data. The non-INT13 short
                // form pads the month block with "00".
                string s10 = s5 + s6 + s7 + s8;
                this.lstSatzArt3.Add(s10);
                break;
              }
            }
          }
        }
        return true;
      }
      catch (Exception ex)
      {
        this.WriteLog(ex.Message, "HOLEVBRINGE");
        return false;
      }
    }

    private void ClearBgInfo()
    {
      this.lblBgVer.Text = "";
      this.lblBgSn.Text = "";
      this.lblBgZuordnung.Text = "";
      this.lblBgZuechter.Text = "";
      this.lblBgZuechterNr.Text = "";
      this.lblAnschlag.Text = "";
      this.lblGpsAbschlag.Text = "";
      this.lblSolrozaAbschlag.Text = "";
      this.lblUhrDiff.Text = "";
      this.sBgVersion = "";
      this.sBgSn = "";
      this.sBgZeit = "";
      this.sBgZuechter = "";
      this.sBgZuechterNr = "";
      this.rtfPrint.Clear();
      this._bDoPrint = false;
      this._bIsBg = false;
      this.SetFormSize(false);
      // Lets the cleared labels repaint at once.
      Application.DoEvents();
    }
  }
}
