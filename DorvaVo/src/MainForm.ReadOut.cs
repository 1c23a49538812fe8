/*
 * Reads one connected device through a hex command-and-response channel and turns its data into an
 * output file. LeseBgDaten runs the queries in a fixed order. These cover stamp status, version,
 * serial, breeder name and number, time, flight records and the assignment table. Each query sends
 * a command and then pumps messages until sBgDaten, which is filled elsewhere, contains "04", a
 * timeout flag is set, or the form is closing. HoleVbRinge then joins flight records to assignment
 * entries by their 8-character chip prefix and builds records in lstSatzArt3. SolrozaAuslesen
 * drives the whole chain, has clsSolroza write the W file, calls SaveOnFtp and SendeMailAnRv, and
 * resets form fields and the clsSolroza instance for the next device. All steps share form fields,
 * so they must run in this order.
 */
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
    /// Runs the read steps in order and returns false at the first one that fails, so later
    /// commands are never sent after a failure. Each step first sets sShowInfo and shows its
    /// progress panel. Most failures hide the panel. The unsupported-version branch instead resets
    /// the cursor and shows a message box, leaving the panel as it was. Returns true only after the
    /// assignment table has been read.
    /// </summary>
    private bool LeseBgDaten()
    {
      this.sShowInfo = "CHECKKNOCKOFF";
      this.ShowInfoPanel(this._cLang.sCheckClockKnockoff, true, false);
      // GetBgUhr returns false when the device reports it has not been stamped, which stops the
      // whole read before any data query.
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
      // sBgVersion was just set by the BGVERSION query with all spaces removed, and it must appear
      // in lstGueltigeBGs after trimming.
      if (!this.CheckBgVersionOk(this.sBgVersion))
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(this._cLang.sClockNotSupported);
        return false;
      }
      // For DE the label text can be overridden by text found in rtfPrint. If both "BRD 2.1" and
      // "BRD 2.2" appear, the second check runs last, so the result is "BRD 2.2".
      if (this._sSelClockLang == "DE")
      {
        if (this.rtfPrint.Text.Contains("BRD 2.1") || this.rtfPrint.Text.Contains("BRD2.1"))
          this.sBgVersion = "BRD 2.1";
        if (this.rtfPrint.Text.Contains("BRD 2.2") || this.rtfPrint.Text.Contains("BRD2.2"))
          this.sBgVersion = "BRD 2.2";
      }
      this.lblBgVer.Text = this.sBgVersion;
      this.sShowInfo = "READBGSN";
      this.ShowInfoPanel(this._cLang.sReadSerialClock, true, false);
      // For these six language codes the serial is taken from the seventh line of rtfPrint instead
      // of from the device. With six lines or fewer, sBgSn keeps whatever value it had and no
      // error is raised.
      if (this._sSelClockLang == "PT" || this._sSelClockLang == "EG" || (this._sSelClockLang == "HU" || this._sSelClockLang == "US") || (this._sSelClockLang == "CA" || this._sSelClockLang == "IT"))
      {
        if (this.rtfPrint.Lines.Length > 6)
        {
          string str = this.rtfPrint.Lines[6];
          // Takes up to 11 characters after the first ':'. Without a colon, IndexOf returns -1
          // and they are taken from the start of the line.
          this.sBgSn = str.Substring(str.IndexOf(':') + 1).PadRight(11).Substring(0, 11).Trim();
          // Cuts the serial before the hyphen and also drops the character right before it. For
          // example "AB12-3" has its hyphen at index 4, so Substring(0, 3) gives "AB1".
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
      // The time is stored in sBgZeit only; no label is updated for it here.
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
    /// Maps the step tag to a localized message, and does nothing while the form is closing.
    /// HOLEVBRINGE and BGDATEN share the same text, and unknown tags fall back to the generic
    /// error.
    /// </summary>
    private void ZeigeFehler(string von = "")
    {
      if (this.bWantClose)
        return;
      string sFehler = "";
      string sError = this._cLang.sErrorOccurred;
      switch (von)
      {
        case "HOLEVBRINGE":
          sFehler = this._cLang.sErrorReadClock;
          break;
        case "BGDATEN":
          sFehler = this._cLang.sErrorReadClock;
          break;
        case "ERSTELLESATZART":
          sFehler = this._cLang.sErrorClockRoll;
          break;
        case "SAVEONFTP":
          sFehler = this._cLang.sErrorFtp;
          break;
        default:
          sFehler = this._cLang.sErrorOccurred;
          break;
      }
      string sFehlerAbsatz = sFehler + "\r\n\r\n";
      // The second paragraph depends on solroza.Satz2. When it is empty, the user is asked to read
      // the device again; otherwise the timeout text is used.
      string text = (this.solroza.Satz2.Count <= 0 ? sFehlerAbsatz + this._cLang.sErrorReReadClock : sFehlerAbsatz + this._cLang.sErrorReadTimeOut2Clock);
      // State is reset and the form returns to waiting before the modal message, so the user
      // already sees the cleared form behind it.
      this.ClearVars();
      this.ClearBgInfo();
      this.WarteBG();
      MessageBox.Show(text, sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    /// <summary>
    /// Chains the read, the ring join and ErstelleSatzart, and passes the first failure to
    /// ZeigeFehler with its tag. On success it logs the serial and may ask whether another device
    /// follows. Otherwise it builds the W file name, writes the file, sends it and resets
    /// everything for the next device.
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
            string sFrage = "";
            try
            {
              sFrage = string.Format(this._cLang.sNochEinBg, sBgZuechter, sPrintZnr);
            }
            catch (Exception ex)
            {
              sFrage = string.Format(this._cLang.sNochEinBg, sBgZuechter, sPrintZnr);
            }
            this.bBgReadMore = false;
            // Only DE and PT offer the prompt, only when _bMoreBGs is set, and the default button
            // is No. When the user answers Yes, this call writes no file and resets no state; it
            // only shows the next-device message.
            if (this._sSelClockLang == "DE" || this._sSelClockLang == "PT")
            {
              if ((this._bMoreBGs && MessageBox.Show(sFrage, "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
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
              // A week of "XX" is derived again from the first Satz2 record. Characters 7-8 and
              // 9-10 go to GetFlugMonat, then FlugKW is computed from sFlugDatum. If the week is
              // still "XX", the user picks it in frmFlugKw. Satz2 must hold at least one record
              // here, or the indexing throws.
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
              // Only DE, IT and US set the extension here: category "N" gives ".d01" and any other
              // category gives ".d00". Other languages keep the current sWdEndung.
              if (this._sSelClockLang == "DE" || this._sSelClockLang == "IT" || this._sSelClockLang == "US")
              {
                this.sWdEndung = ".d00";
                if (this._sSelectedKategorie == "N")
                  this.sWdEndung = ".d01";
              }
              // sBgZuechterNr needs at least six characters. Example: "012345678", week "21",
              // serial "SN1", ".d00". Substring(1,5) is "12345" and Substring(6) is "678", so
              // INT13 gives "w1234521_678.d00" and other versions give "w1234521_678_SN1.d00".
              string sWdName = (this._sIntVersion == "INT13" ? "w" + this.sBgZuechterNr.Substring(1, 5) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(6) + this.sWdEndung : "w" + this.sBgZuechterNr.Substring(1, 5) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(6) + "_" + this.sBgSn + this.sWdEndung);
              // HU splits the breeder number differently. With "012345678" and week "21",
              // Substring(1,2) "12" and Substring(3) "345678" give "w1221_345678.d00".
              if (this._sSelClockLang == "HU")
                sWdName = "w" + this.sBgZuechterNr.Substring(1, 2) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(3) + this.sWdEndung;
              // CA and US always use the name without the serial, whatever _sIntVersion is.
              if ((this._sSelClockLang == "CA" || this._sSelClockLang == "US"))
                sWdName = "w" + this.sBgZuechterNr.Substring(1, 5) + this.sFlugKw + "_" + this.sBgZuechterNr.Substring(6) + this.sWdEndung;
              var sWdPfad = Path.Combine(this._PATH2WD, sWdName);
              this.sWdateiName = sWdName;
              if (!Directory.Exists(this._PATH2WD))
                Directory.CreateDirectory(this._PATH2WD);
              // For DE the count of entered birds is replaced by the parsed
              // sPrintEingesetzteTauben. If parsing fails, TryParse yields 0 and the count becomes
              // 0.
              if (this._sSelClockLang == "DE")
              {
                int.TryParse(this.sPrintEingesetzteTauben, out this.iPrintEingesetzteTauben);
                if (this.iEinTauben != this.iPrintEingesetzteTauben)
                  this.iEinTauben = this.iPrintEingesetzteTauben;
              }
              string sCreatedTxt = "** " + this._cLang.sFileCreated + " - " + this._cLang.sVersion + ": " + this._cGAI._asVersion + "**";
              // The full path is stored in sWdatei only when CreateWDatei returns true.
              if (this.solroza.CreateWDatei(this.iEinTauben, this._sSelClockLang, sWdPfad, this._cGAI._asVersion, sCreatedTxt))
              {
                this.sWdatei = sWdPfad;
                // bIsTestflug is set by GetBgUhr for a 41-character DE response with 13 leading
                // zeros. In that case only a notice is shown, with no upload and no mail.
                if (this.bIsTestflug)
                {
                  MessageBox.Show("Die W-Datei und der Uhrenstreifen wurden erstellt aber nicht übertagen.\r\n\r\nBitte schalten Sie das Bediengerät aus.", "Fernabschlag - Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                  // A failed upload ends through ZeigeFehler, which resets the form. On this path
                  // solroza is not replaced and UhrenStreifenSend is not deleted.
                  if (!this.SaveOnFtp())
                  {
                    this.Cursor = Cursors.Default;
                    this.HideInfoPanel();
                    this.ZeigeFehler("SAVEONFTP");
                    return;
                  }
                  // A failed mail only shows a message, and the success dialog still follows.
                  if (!this.SendeMailAnRv())
                  {
                    this.Cursor = Cursors.Default;
                    this.HideInfoPanel();
                    MessageBox.Show(this._cLang.sClockRollMailErr, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                  }
                  this.Cursor = Cursors.Default;
                  this.HideInfoPanel();
                  using (this.frmTfaOk = new frmTfaOk(this))
                  {
                    this.frmTfaOk.ShowDialog();
                    this.mb = null;
                  }
                }
                this.ClearVars();
                this.ClearBgInfo();
                this.WarteBG();
                try
                {
                  // A failed delete is logged under "DELETE-US" and does not stop the reset below.
                  if (File.Exists(this.solroza.UhrenStreifenSend))
                    File.Delete(this.solroza.UhrenStreifenSend);
                }
                catch (Exception ex)
                {
                  this.WriteLog(ex.Message, "DELETE-US");
                }
                // A new clsSolroza gives the next device an empty data set.
                this.solroza = null;
                this.solroza = new clsSolroza();
              }
              else
              {
                // When CreateWDatei fails, the user sees the error dialog, an error mail is sent,
                // and the same reset as the success path runs.
                this.Cursor = Cursors.Default;
                this.HideInfoPanel();
                using (this.frmDateiError = new frmDateiError(this))
                {
                  this.frmDateiError.ShowDialog();
                  this.mb = null;
                }
                this.SendeErrorMailAnSolroza();
                this.ClearVars();
                this.ClearBgInfo();
                this.WarteBG();
                this.solroza = null;
                this.solroza = new clsSolroza();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Appends one "SERIAL;date" line, with the serial upper-cased and the date in the current
    /// culture's short format. When the file is new, a header and a blank line are placed before
    /// the first entry. Folder and file creation are outside the try, so only the write itself is
    /// logged on failure.
    /// </summary>
    private void WriteBG2Log(string sn)
    {
      string sLogDatei = Path.Combine(this._LOGPATH, this._LOGBG);
      if (!Directory.Exists(this._LOGPATH))
        Directory.CreateDirectory(this._LOGPATH);
      string sDatum = DateTime.Now.ToShortDateString();
      string sZeile = sn.ToUpper() + ";" + sDatum;
      if (!File.Exists(sLogDatei))
      {
        // The using disposes the stream returned by File.Create, so the StreamWriter below can
        // open the same file.
        using (File.Create(sLogDatei))
          sZeile = this._LOGFILE + ": Erstellt am " + DateTime.Now.ToShortDateString() + " um " + DateTime.Now.ToLongTimeString() + Environment.NewLine + Environment.NewLine + sZeile;
      }
      try
      {
        using (StreamWriter streamWriter = new StreamWriter(sLogDatei, true))
          streamWriter.WriteLine(sZeile);
      }
      catch (Exception ex)
      {
        this.WriteLog(ex.Message, "WRITEBGLOG");
      }
    }

    /// <summary>
    /// Disables the timer, so each enable sets bMailTimeOut at most once.
    /// </summary>
    private void TimerMailTick(object sender, EventArgs e)
    {
      this.bMailTimeOut = true;
      this.timerMail.Enabled = false;
    }

    /// <summary>
    /// A null ver throws on Trim; otherwise the trimmed text must be found in lstGueltigeBGs.
    /// </summary>
    private bool CheckBgVersionOk(string ver)
    {
      return this.lstGueltigeBGs.Contains(ver.Trim());
    }

    /// <summary>
    /// Clears sBgDaten, starts the read timer, sends cmd and pumps messages until the response is
    /// complete. It then turns the hex text into bytes, decodes them with Encoding.Default and cuts
    /// fixed fields chosen by what, always skipping character 0. A response too short for its field
    /// throws, which is logged, and the method returns false. An unknown what returns true and
    /// stores nothing.
    /// </summary>
    private bool GetBgDaten(string cmd, string what, int iTimeOut = 5000)
    {
      try
      {
        this.sBgDaten = "";
        this.StartReadBgTimer(iTimeOut);
        this.SendHexData(cmd);
        // Application.DoEvents lets the receive handler append to sBgDaten and the timer set
        // bReadBgTimeOut. On the close and timeout returns, StopReadBgTimer is not called.
        while (this.sBgDaten.IndexOf("04") == -1 && (!this.bWantClose && !this.bReadBgTimeOut))
          Application.DoEvents();
        if (this.bWantClose)
          return false;
        if (this.bReadBgTimeOut)
        {
          MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        byte[] bytes = this._cHelp.HexStringToByteArray(this.sBgDaten);
        string str = Encoding.Default.GetString(bytes, 0, bytes.Length);
        switch (what.ToUpper())
        {
          case "BGVERSION":
            // Characters 1-14 are trimmed and all spaces removed. So a field reading "BRD 2.1"
            // becomes "BRD2.1", and that form is what CheckBgVersionOk compares. Characters 15-22
            // are kept as sBgTransponder.
            this.sBgVersion = str.Substring(1, 14).Trim();
            this.sBgVersion = this.sBgVersion.Replace(" ", "");
            this.sBgTransponder = str.Substring(15, 8);
            break;
          case "BGSERNO":
            // This case has its own catch, which returns false without writing to the log.
            try
            {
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

    /// <summary>
    /// Sends _GETBGUHR and waits with iBgTimeOut. It then removes the echoed command and every "04"
    /// and "8F" from the hex text before decoding. For DE the text is also filtered by
    /// DeleteOtherThanAscii. Returns false, with a message, when the last 26 characters match
    /// either stored pattern. A decoded text shorter than 26 characters throws in Substring, which
    /// is logged, and the method returns false.
    /// </summary>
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
          MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        this.sBgDaten = this.sBgDaten.Replace(this._GETBGUHR, string.Empty);
        this.sBgDaten = this.sBgDaten.Replace("04", string.Empty);
        this.sBgDaten = this.sBgDaten.Replace("8F", string.Empty);
        this.sBgDaten.Trim();
        byte[] bytes = this._cHelp.HexStringToByteArray(this.sBgDaten);
        string sUhrRoh = Encoding.Default.GetString(bytes, 0, bytes.Length);
        string sUhr = sUhrRoh.Trim();
        if (this._sSelClockLang == "DE")
          sUhr = this._cHelp.DeleteOtherThanAscii(sUhr);
        int length = sUhr.Length;
        string sEnde = sUhr.Substring(sUhr.Length - 26);
        if (sEnde == "00200000000000002000000000" || sEnde == "00000000000000000000000000")
        {
          this.ShowMsgBox("Das Bediengerät ist noch nicht abgeschlagen!" + Environment.NewLine + "Sie müssen erst abschlagen.", "EXLAMATION");
          return false;
        }
        // Non-DE responses are split at tabs, and fields 1 and 0 supply a 26-character
        // sBgUhrensatz. If no tab appears after position 0, sBgUhrensatz keeps its old value and
        // true is still returned.
        if (this._sSelClockLang != "DE")
        {
          if (sUhr.IndexOf('\t') > 0)
          {
            string[] asFelder = sUhr.Split('\t');
            this.sBgUhrensatz = "";
            this.sBgUhrensatz = asFelder[1].Substring(0, 4);
            this.sBgUhrensatz += asFelder[1].Substring(8, 6);
            this.sBgUhrensatz += asFelder[0].Substring(0, 4);
            this.sBgUhrensatz += asFelder[0].Substring(8, 6);
            this.sBgUhrensatz += asFelder[0].Substring(22, 6);
          }
        }
        else
        {
          // The test-flight flag is reset only on the DE path. For a 41-character text starting
          // with 13 zeros, one "0" is prefixed to reach the 42 characters required below.
          this.bIsTestflug = false;
          if (length == 41 && sUhr.Substring(0, 13) == "0000000000000")
          {
            sUhr = "0" + sUhr;
            this.bIsTestflug = true;
          }
          if (sUhr.Length != 42)
            return false;
          // Builds 26 characters from positions 0-3, 8-13, 14-17, 36-41 and 22-27, in that order.
          this.sBgUhrensatz = sUhr.Substring(0, 4);
          this.sBgUhrensatz += sUhr.Substring(8, 6);
          this.sBgUhrensatz += sUhr.Substring(14, 4);
          this.sBgUhrensatz += sUhr.Substring(36, 6);
          this.sBgUhrensatz += sUhr.Substring(22, 6);
        }
        return true;
      }
      catch (Exception ex)
      {
        this.WriteLog(ex.Message, "GETBGUHR");
        return false;
      }
    }

    /// <summary>
    /// Sends _GETBGFLUGDATEN and waits, then removes the echoed command and "04". "09" is turned
    /// into ';' to split the hex text into records, and each record is decoded and filtered
    /// separately. lstFlugDaten is not cleared here, so records are appended to what it already
    /// holds.
    /// </summary>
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
          MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        byte[] numArray = this._cHelp.HexStringToByteArray(this.sBgDaten);
        Encoding.Default.GetString(numArray, 0, numArray.Length);
        this.sBgDaten = this.sBgDaten.Replace(this._GETBGFLUGDATEN, "");
        this.sBgDaten = this.sBgDaten.Replace("04", "");
        this.sBgDaten = this.sBgDaten.Replace("09", ";");
        string[] asSaetze = this.sBgDaten.Split(';');
        string[] asSaetzeAscii = new string[asSaetze.Length];
        for (int index = 0; index < asSaetze.Length; ++index)
        {
          numArray = this._cHelp.HexStringToByteArray(asSaetze[index]);
          string str = Encoding.Default.GetString(numArray, 0, numArray.Length).Trim();
          string sAscii = this._cHelp.DeleteOtherThanAscii(str);
          asSaetzeAscii[index] = sAscii;
          // Most languages accept only _BGFLUGDATEN_LEN; EG, US and CA also accept
          // _BGFLUGDATEN_LEN_INT100. In every case a record ending in '=' is dropped.
          if (this._sSelClockLang != "EG" && this._sSelClockLang != "US" && this._sSelClockLang != "CA")
          {
            if (asSaetzeAscii[index].Length == this._BGFLUGDATEN_LEN && asSaetzeAscii[index][asSaetzeAscii[index].Length - 1] != '=')
              this.lstFlugDaten.Add(asSaetzeAscii[index]);
          }
          else if (asSaetzeAscii[index].Length == this._BGFLUGDATEN_LEN || asSaetzeAscii[index].Length == this._BGFLUGDATEN_LEN_INT100)
          {
            if (asSaetzeAscii[index][asSaetzeAscii[index].Length - 1] != '=')
              this.lstFlugDaten.Add(asSaetzeAscii[index]);
          }
        }
        // Whatever the list count is, iEinTauben and sEinTauben end equal to taube.Count, because
        // any difference is overwritten.
        this.sEinTauben = this.lstFlugDaten.Count.ToString();
        int.TryParse(this.sEinTauben, out this.iEinTauben);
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

    /// <summary>
    /// Sends _GETBGZUORDNUNG and waits up to three times iBgTimeOut. While waiting, it shows a
    /// running count of decoded characters divided by 21. Every split entry is added to
    /// lstZuordnung after decoding and filtering, including empty ones. lstZuordnung is not cleared
    /// here.
    /// </summary>
    private bool GetBgZuordnung()
    {
      try
      {
        this.sBgDaten = "";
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
            // Integer division, so 105 decoded characters show as 5 and 104 show as 4.
            int num = Encoding.Default.GetString(bytes, 0, bytes.Length).Length / 21;
            this.lblBgZuordnung.Text = num.ToString();
            Application.DoEvents();
          }
          else
            break;
        }
        if (this.bWantClose)
          return false;
        if (this.bReadBgTimeOut)
        {
          MessageBox.Show(this._cLang.sErrorReadTimeOut + Environment.NewLine + this._cLang.sMsgCheckVerbindung, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return false;
        }
        this.StopReadBgTimer();
        byte[] numArray1 = this._cHelp.HexStringToByteArray(this.sBgDaten);
        Encoding.Default.GetString(numArray1, 0, numArray1.Length);
        this.sBgDaten = this.sBgDaten.Replace(this._GETBGZUORDNUNG, "");
        this.sBgDaten = this.sBgDaten.Replace("04", "");
        this.sBgDaten = this.sBgDaten.Replace("09", ";");
        string[] asEintraege = this.sBgDaten.Split(';');
        string[] asEintraegeAscii = new string[asEintraege.Length];
        string sAlle = "";
        for (int index = 0; index < asEintraege.Length; ++index)
        {
          byte[] numArray2 = this._cHelp.HexStringToByteArray(asEintraege[index]);
          string sEintrag = Encoding.Default.GetString(numArray2, 0, numArray2.Length).Trim();
          string sEintragAscii = this._cHelp.DeleteOtherThanAscii(sEintrag);
          asEintraegeAscii[index] = sEintragAscii;
          this.lstZuordnung.Add(asEintraegeAscii[index]);
          sAlle = sAlle + asEintraegeAscii[index] + Environment.NewLine;
        }
        // Each entry adds its length plus Environment.NewLine to sAlle. Three 19-character entries
        // give 3 × (19 + 2) = 63 characters, so the label shows 3.
        int num1 = sAlle.Length / 21;
        this.lblBgZuordnung.Text = num1.ToString();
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
    /// For each flight record, finds the first assignment entry with the same chip prefix, builds
    /// one record into lstSatzArt3 and breaks. Flight records without a match produce nothing. Any
    /// exception, such as a string too short for its offsets, is logged and returns false. Records
    /// already added stay in lstSatzArt3.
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
          // The first 8 characters of a flight record are the chip code; the rest (sDaten) holds the
          // timing data. The assignment entries use the same 8-character chip prefix.
          string sChip = this.lstFlugDaten[index1].Substring(0, 8);
          string sDaten = this.lstFlugDaten[index1].Substring(8);
          // For HU, the first matched record fixes sHuAuflassortCode from characters 16-19 and
          // counts itself. Later records with that code are counted here before matching, whether
          // or not they match. Records before the first match are never counted.
          if (this.sSelClockLang == "HU" && this.sHuAuflassortCode != "" && this.lstFlugDaten[index1].Substring(16, 4) == this.sHuAuflassortCode)
            ++this.iHuEinTauben;
          for (int index2 = 0; index2 < this.lstZuordnung.Count; ++index2)
          {
            string sZuordnungChip = this.lstZuordnung[index2].Substring(0, 8);
            if (sChip == sZuordnungChip)
            {
              if (this.sSelClockLang == "HU" && this.sHuAuflassortCode == "")
              {
                this.sHuAuflassortCode = this.lstFlugDaten[index1].Substring(16, 4);
                ++this.iHuEinTauben;
              }
              string sRing = this.lstZuordnung[index2].Substring(8);
              RegexUtilities regexUtilities = new RegexUtilities();
              // When IsBuchstabe accepts the first character and rejects the second, the
              // one-character country is padded to two. Only DE rewrites sRing with it, so
              // "D05..." becomes "D 05...".
              if (!regexUtilities.IsBuchstabe(sRing.Substring(1, 1)) && regexUtilities.IsBuchstabe(sRing.Substring(0, 1)))
              {
                string sLandFeld = sRing.Substring(0, 1).PadRight(2);
                if (this.sSelClockLang == "DE")
                  sRing = sLandFeld + sRing.Substring(1);
              }
              string sRingFeld = "";
              string sLand = sRing.Substring(0, 2).Trim();
              // Layout is country in 0-1, sVerband in 2-5, year in 6-7 and number from 8. Example
              // "D 05122112": "D", "0512", "21", "12". The number pads to "0012", giving "D
              // 2105120012".
              if ((sLand == "D" || sLand == "A") && this.sSelClockLang == "DE")
              {
                string sLandFeld = sLand.PadRight(2);
                string sVerband = sRing.Substring(2, 4);
                string sJahr = sRing.Substring(6, 2);
                string sNummer = sRing.Substring(8).PadLeft(4, '0');
                sRing = this.sSelClockLang != "DE" ? sLandFeld + sJahr + sVerband.PadLeft(4, ' ') + sNummer.PadLeft(4, ' ') : sLandFeld + sJahr + sVerband.PadLeft(4, '0') + sNummer.PadLeft(4, '0');
              }
              else
              {
                // Layout is country in 0-1, year in 2-3, then the rest. A last character accepted
                // by IsBuchstabe is split off as sZusatz. The number is left-padded to eight
                // characters, with '0' for DE and spaces otherwise. Example non-DE "NL211234567"
                // gives "NL21 1234567" if the last digit is rejected.
                string sLandFeld = sLand.PadRight(2);
                string sJahr = sRing.Substring(2, 2);
                string sRingRest = sRing.Substring(4);
                string sNummer = "";
                string sZusatz = "";
                if (regexUtilities.IsBuchstabe(sRingRest.Substring(sRingRest.Length - 1)))
                {
                  sZusatz = sRingRest.Substring(sRingRest.Length - 1);
                  sNummer = sRingRest.Substring(0, sRingRest.Length - 1);
                }
                else
                  sNummer = sRingRest;
                sRing = this.sSelClockLang != "DE" ? sLandFeld.PadRight(2) + sJahr + sNummer.PadLeft(8, ' ') + sZusatz : sLandFeld.PadRight(2) + sJahr + sNummer.PadLeft(8, '0') + sZusatz;
              }
              regexUtilities = null;
              // The ring field is padded to 13 characters for INT13 and 20 otherwise; longer rings
              // are not cut. The offsets below assume exactly these widths.
              sRingFeld = this._sIntVersion != "INT13" ? sRing.PadRight(20) : sRing.PadRight(13);
              // DE records need sDaten of at least 60 characters. Positions 50 and 53-59 are flags
              // written as a letter for '1' and a space otherwise. Positions 51-52 hold sNr, and
              // the three times sit at 8-15, 16-23 and 24-31.
              if (this._sSelClockLang == "DE")
              {
                string sM = sDaten.Substring(50, 1) == "1" ? "M" : " ";
                string sNr = sDaten.Substring(51, 2);
                string sV = sDaten.Substring(53, 1) == "1" ? "V" : " ";
                string sW = sDaten.Substring(54, 1) == "1" ? "W" : " ";
                string sP = sDaten.Substring(55, 1) == "1" ? "P" : " ";
                string sD = sDaten.Substring(56, 1) == "1" ? "D" : " ";
                string sA = sDaten.Substring(57, 1) == "1" ? "A" : " ";
                string sB = sDaten.Substring(58, 1) == "1" ? "B" : " ";
                string sC = sDaten.Substring(59, 1) == "1" ? "C" : " ";
                string sZeit1 = sDaten.Substring(8, 8);
                string sZeit2 = sDaten.Substring(16, 8);
                string sZeit3 = sDaten.Substring(24, 8);
                string sNullen = "".PadLeft(16, '0');
                string sFueller = "00";
                string sTag = sDaten.Substring(6, 2);
                string sTagErsteTaube = this.sTagErsteTaube;
                string sFlugTagMon = this.sFlugTagMon;
                int iTag = -1;
                int iTagErsteTaube = -1;
                int.TryParse(sTag, out iTag);
                int.TryParse(sTagErsteTaube, out iTagErsteTaube);
                // A day earlier than the first bird's day moves the record into the next month.
                // For example, first bird on day 30 and this one on 01 turns month "06" into "07".
                // sFlugTagMon itself is left unchanged.
                if (iTag < iTagErsteTaube)
                {
                  int iMonat = -1;
                  int.TryParse(this.sFlugTagMon, out iMonat);
                  if (iMonat > -1)
                  {
                    int num = iMonat + 1;
                    sFlugTagMon = num.ToString().PadLeft(2, '0');
                  }
                }
                string sSatzKopf = sRingFeld + "1" + sDaten.Substring(6, 2) + sFlugTagMon;
                // Layout: ring field, "1", day, month, sDaten 0-5, flags in the order V W P M A B
                // C D, sNr, "00", three times, 16 zeros, chip, "FF".
                string sSatz = sSatzKopf + sDaten.Substring(0, 6) + sV + sW + sP + sM + sA + sB + sC + sD + sNr + sFueller + sZeit1 + sZeit2 + sZeit3 + sNullen + sZuordnungChip + "FF";
                this.lstSatzArt3.Add(sSatz);
                break;
              }
              else
              {
                int length = sDaten.Length;
                string sAnfang = "";
                string sTagDaten = "";
                string sMitte = "";
                string sRest = "";
                string sSatz;
                // The header day comes from sDaten 6-7, or 8-9 when sDaten is 25 long. The full
                // sDaten follows. The pieces below then drop the header day and insert the day
                // from sDaten after the "1".
                if (length != 25)
                {
                  sSatz = sRingFeld + "1" + sDaten.Substring(6, 2) + this.sFlugTagMon + sDaten + sZuordnungChip + "FF";
                  if (this._sIntVersion == "INT13")
                  {
                    sTagDaten = sSatz.Substring(24, 2);
                    sAnfang = sSatz.Substring(0, 14);
                    sMitte = sSatz.Substring(16, 8);
                    sRest = sSatz.Substring(26);
                  }
                  else
                  {
                    // Non-INT13 with ring width 20: month plus sDaten 0-5 moves after the inserted
                    // day, and "00" is added, so the record grows by two characters.
                    sTagDaten = sSatz.Substring(31, 2);
                    sAnfang = sSatz.Substring(0, 21);
                    sMitte = sSatz.Substring(23, 8) + "00";
                    sRest = sSatz.Substring(33);
                  }
                }
                else
                {
                  sSatz = sRingFeld + "1" + sDaten.Substring(8, 2) + this.sFlugTagMon + sDaten + sZuordnungChip + "FF";
                  if (this._sIntVersion == "INT13")
                  {
                    sTagDaten = sSatz.Substring(24, 2);
                    sAnfang = sSatz.Substring(0, 14);
                    sMitte = sSatz.Substring(16, 8);
                    sRest = sSatz.Substring(26);
                  }
                  else
                  {
                    // For length 25 the moved block is month plus sDaten 0-7, and sDaten 8-9
                    // becomes the day. The record length is unchanged.
                    sTagDaten = sSatz.Substring(33, 2);
                    sAnfang = sSatz.Substring(0, 21);
                    sMitte = sSatz.Substring(23, 10);
                    sRest = sSatz.Substring(35);
                  }
                }
                string sSatzNeu = sAnfang + sTagDaten + sMitte + sRest;
                this.lstSatzArt3.Add(sSatzNeu);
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

    /// <summary>
    /// Clears the labels, the read strings and rtfPrint, drops the print and device flags and
    /// shrinks the form. Application.DoEvents repaints before the caller continues. The lists
    /// filled by the read steps are not touched here.
    /// </summary>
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
      Application.DoEvents();
    }
  }
}
