/*
 * Runs the main form's start-up, shutdown and settings handling. On first show the form exits if
 * any start-up error flag is set; otherwise it asks for missing COM or mail settings, opens the
 * serial port and enters the waiting state of WarteBG. Settings live in an INI file under the
 * roaming application-data folder. Every reader and writer puts a fresh clsIniFile into the shared
 * ini field and sets it back to null when done; read failures go to CriticalSection with "EXIT"
 * and write failures with "WEITER". SetLanguage re-applies all captions from clsLanguage and
 * re-translates the info panel through the sShowInfo key that callers such as WarteBG set. Each
 * settings dialog is modal and is followed by a re-read of the INI, so the fields match what was
 * stored.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

#region INCLUDES
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using System.Net;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography;
using System.Timers;
using System.Reflection;
using System.Drawing.Imaging;


using Microsoft.Win32;
using Control = System.Windows.Forms.Control;
#endregion

namespace DorvaVo
{
    public partial class MainForm : Form
    {
      /// <summary>
      /// Shown handler. If any of the five error or X-click flags is set, the application exits
      /// before the UI is touched.
      /// </summary>
      private void MainFormShown(object sender, EventArgs e)
		{
		  if(bMd5Error ||bSntpError || bInetError || bFrmStartXClick || bFrmServerErrorXClick) {
		    Application.Exit();
		    return;
		  }

		  // All three status indicators start as off, so later steps only switch on the ones that
		  // succeed.
		  SetStatusBg(false);
		  SetStatusInet(false);
		  SetStatusComPort(false);
		 
		  WindowState = FormWindowState.Maximized;
		  
		  // bInetError is already false here because of the early exit above, so this branch
		  // always runs once that check has passed.
		  if(!bInetError) {
		   SetStatusInet(true);
		   GetFtpSettings();
  	   
		    // An empty port name opens the COM dialog before anything else. ShowSettings("COM")
		    // stores the choice and reloads the INI fields.
		    if (!_cHelp.CheckString(_ComPort)) {
		    //  Als erstes muß man hier die Einstellungen prüfen...
		      ShowSettings("COM");
		    }
		  
		    if(!bComError) {
		    
		      // The mail dialog is offered only when sending is enabled and either the sender
		      // address is missing or no recipient was read.
		      if (!_cHelp.CheckString(_sSmtpFrom) || listMail.Count == 0) {
		        if(bMailSend) { ShowSettings("MAIL"); }
		      }
		  
		      // The form only waits for the device once the port has actually opened.
		      if (ComPortOpen()) {
		        WarteBG();
		      }
		    }
		  }
		}
		
		/// <summary>
		/// Sets sShowInfo to "WAITFORBG" so that a later SetLanguage call can re-translate the
		/// label. The panel is shown without the progress bar but with the image and the not-found
		/// button.
		/// </summary>
		private void WarteBG()
		{
		  bWaitForBg = true;
		  SetStatusBg(false);
		  sShowInfo = "WAITFORBG";
		  ShowInfoPanel(_cLang.sWaitForBg, false, true);
		}
		/// <summary>
		///   Es kann eine Vorab-Dialogfrage erscheinen. Ist alles schon passiert, erscheint wieder die normale Abfrage
		/// </summary>
		/// <param name = "sender"></param>
		/// <param name = "e"></param>
		private void MainFormFormClosing(object sender, FormClosingEventArgs e)
		{
		  // The confirmation and cleanup run only on a normal close. When any error, update or
		  // X-click flag is set, the form closes without asking and without writing the INI.
		  if (!bMd5Error &&!bInetError && !bSntpError && !bWantUpdate && !bRefTimeError && !bTimeZoneError && !bFrmStartXClick && !bFrmServerErrorXClick) {
		    // The default button is No (Button2), so pressing Enter keeps the program open.
		    // Answering No cancels the close.
		    if (MessageBox.Show(_cLang.sWantClose, _cLang.sQuit + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
		      bWantClose = false;
		      e.Cancel = true;
		      return;
		    }
		
		    bWantClose = true;
		    // Settings are written before the port is closed, so a failure while closing cannot
		    // lose them.
		    WriteIniData();
		
		    if (_serialPort != null) {
		      if (_serialPort.IsOpen){
		        ComPortClose();
		      }
		      _serialPort.Dispose();
		    }

		    // Pumps pending window messages once more before the form goes away.
		    Application.DoEvents();
		  }
		}
		
		/// <summary>
		/// Puts the form into its initial empty state: labels and status texts are cleared, the
		/// fixed small size is set, images are assigned and fonts are checked.
		/// </summary>
		private void MainFormSettings()
		{
		  rbUseUtc.Checked = true;
		  
		  lblLogo.ForeColor = colorSolroza;
		  gbInfo.ForeColor = colorSolroza;
		  menuMain.ForeColor = colorSolroza;
		  
		  txtSendTime.Text = "";
		  
		  // The time-shift menu is visible only for clock languages PT and IT. This is the same
		  // pair for which LanguageToolStripMenuItemClick opens the time-shift dialog.
		  if (_sSelClockLang != "PT" && _sSelClockLang != "IT") {
		    mnuTimeShift.Visible = false;
		  }else{
		    mnuTimeShift.Visible = true;
		  }
		  
		  
		  lblComStatus.Text = "";
		  lblNetStatus.Text = "";
		  lblMcLang.Text = "";
		  lblMcStatus.Text = "";
		  
		  tsComPort.Text = "";
		  tsComPortStatus.Text = "";
		  tsBg.Text = "";
		  tsInet.Text = "";
		  tsZeit.Text = "";
		  
		  ClearLabels();
		  // Sets the fixed 722x418 size; MainFormShown maximises the window later.
		  SetFormSize(false);
		  
		  // The image lists are guarded so that an empty list leaves the default images in place.
		  if (ilSBar.Images.Count > 0) {
		    tsInet.Image = ilSBar.Images[0];
		  }
		  
		  tsbPrintClose.Visible = false;
		  tsbPrintSave.Visible = false;
		  
		  if (ilPrint.Images.Count > 0) {
		    tsbPrintClose.Image = ilPrint.Images[3];
		    tsbPrintPrint.Image = ilPrint.Images[0];
		    tsbPrintSave.Image = ilPrint.Images[1];
		    tsbPrintMail.Image = ilPrint.Images[2];
		  }
		  
		  HideInfoPanel();
		  sShowInfo = "";
		  ClearBgInfo();
		  
		  // -----------------------------------------------
		  // Hier noch die vorhandenen Schriften prüfen.
		  // -----------------------------------------------

		  CheckFonts();
		  
		  // ---------------------------------------------------------------------------
		  // Prüfen, ob der temp.-TeamViewer vorhanden ist, und gegebenenfalls löschen
		  // ---------------------------------------------------------------------------
		  
		  DeleteOldTeamViewer();
		  
		  Application.DoEvents();
		}
	  /// <summary>
	  /// Removes a leftover helper executable from the program folder if it exists. Any error, such
	  /// as missing rights or a file in use, is swallowed, so start-up goes on.
	  /// </summary>
	  private void DeleteOldTeamViewer()
	  {
	    try{
		  string sPathToLocalTeamViewer = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "TeamViewerQS_de-idcbqbvtx7.exe");
		  if (File.Exists(sPathToLocalTeamViewer)) {
		    File.Delete(sPathToLocalTeamViewer);
		  }
	    }catch{;}		  
	  }
	  /// <summary>
	  /// Prüfen, ob alle erforderlichen Schriften vorhanden sind
	  /// </summary>
	  private void CheckFonts()
	  {
	    // Courier New is tried first. If it is missing, the first entry of rtfFonts that exists
	    // replaces rtfPrint's font at the same size. If Courier New exists, rtfPrint's font is
	    // left unchanged.
	    string sFontName = "Courier New";
	    FontStyle fStyle = System.Drawing.FontStyle.Regular;
	    float fSize = rtfPrint.Font.Size;
	    bool bFontSet = false;
	    if (!_cHelp.CheckFontExists(sFontName, fStyle)) {
	      for(int i = 0; i < rtfFonts.Length; i++) {
	        if (_cHelp.CheckFontExists(rtfFonts[i], fStyle)) {
	          rtfPrint.Font = new Font(rtfFonts[i], fSize, FontStyle.Regular);
	          bFontSet = true;
	          break;
	        }
	      }
	    }else{
	      bFontSet = true;
	    }

		// The warning appears only when neither Courier New nor any rtfFonts entry exists.
		if (!bFontSet) {
		  string sTxt = "Eine erforderliche Schriftart ist auf Ihrem System nicht vorhanden!" + Environment.NewLine;
		  sTxt += "Der Uhrenstreifen kann nicht richtig dargestellt werden!" + Environment.NewLine + Environment.NewLine;
		  sTxt += "Bitte wenden Sie sich an unseren Support!";
		  MessageBox.Show(sTxt, _cLang.sWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		  
	  }

		#region SETLANGUAGE
		/// <summary>
		/// Rebuilds clsLanguage from the language file and the selected language, then writes every
		/// caption from it. It must run again after CheckForNewIniLangVersion, which leaves _cLang
		/// null.
		/// </summary>
		private void SetLanguage()
		{
		  _cLang = null;
		  _cLang = new clsLanguage(_INI_LANG_PATH, _sSelLang, CheckLangVersion);
		  
		  // The window title joins the translated application name and version label with the
		  // _cGAI version.
		  this.Text = "SOLROZA - " + _cLang.sAppName + " .::. " + _cLang.sVersion + ": " + _cGAI._asVersion;
		
		  lblLogo.Text = _cLang.sAppName;
		
		  mnuDatei.Text = _cLang.sFile;
		  mnuQuit.Text = _cLang.sQuit;
		
		  mnuEinstellungen.Text = _cLang.sSettings;
		  mnuComPort.Text = _cLang.sComPort;
		  mnuEmail.Text = _cLang.sEmail;
		  mnuAllgemein.Text = _cLang.sGeneral;
		  mnuLanguage.Text = _cLang.sLanguage;
		  mnuUhrenstreifen.Text = _cLang.sView;
		  mnuShowUhrenstreifen.Text = _cLang.sKnockofflist;
		  mnuHilfe.Text = _cLang.sHelp;
		  mnuOnlineHilfe.Text = _cLang.sHelpOnline;
		  mnuSupport.Text = _cLang.sSupport;
		  mnuLiesMich.Text = _cLang.sReadMe;
		  mnuInfo.Text = _cLang.sAbout;
		  mnuTimeShift.Text = _cLang.sTimeShift;
		  mnuSolrozaDe.Text = string.Format("{0} solroza.de",_cLang.sSolrozaDe);
		
		  gbBgInfo.Text = " " + _cLang.sGbBgInfo + " ";
		
		  lBgVer.Text = _cLang.slBgVer + ":";
		  lBgSn.Text = _cLang.slBgSn + ":";
		  lBgBreeder.Text = _cLang.slBgBreeder + ":";
		  lBgBreederId.Text = _cLang.slBgBreederId + ":";
		  lBgAllocateNo.Text = _cLang.slBgAllocateNo + ":";
		
		  gbAbschlagInfo.Text = " " + _cLang.sGbAbschlagInfo + " ";
		
		  lKnockOffTime.Text = _cLang.slKnockOffTime + ":";

		  lCloseKnockOff.Text = "SOLROZA-" + _cLang.slCloseKnockOff + ":"; 
		  lGpsKnockOff.Text = "GPS-" + _cLang.slCloseKnockOff + ":"; 
		  
		  lTimeDiff.Text = _cLang.slTimeDiff + ":";

		  gbPrint.Text = " " + _cLang.sClockRoll + " ";
		
		  // ------------------
		
		  _sClockLang = _cLang.GetAktClockLang(_sSelLang, _sSelClockLang);
		  // _sClockLang comes from GetAktClockLang just above and is shown both in the label and
		  // in the tooltip of pbMcLang.
		  lblSelClockLang.Text = _cLang.slSelClockLang + " " + _sClockLang;
		  toolTip1.SetToolTip(pbMcLang, _cLang.slSelClockLang + " " + _sClockLang);
		
		  lblMcLang.Text = _sClockLang;
		  // The icon key is built from the lower-cased clock language; for example "DE" gives
		  // "mc-de.png". An unknown key falls back to "mc_kl.png".
		  string sIconName = "mc-" + _sSelClockLang.ToLower() + ".png";
		  if (! ilMcLang.Images.ContainsKey(sIconName)) {
		    sIconName = "mc_kl.png";
		  }
		
		  // If the fallback icon is also missing, IndexOfKey returns -1 and the indexer throws.
		  // The empty catch then keeps the current image.
		  try {
		    pbMcLang.Image = ilMcLang.Images[ilMcLang.Images.IndexOfKey(sIconName)];
		  }catch(Exception) {;}
		
		  // ----------------
		
		  btnBgNotFound.Text = _cLang.sBtnBgNotFound;
		  
		  // Time-shift and time-zone status texts are refreshed so they use the new language.
		  SetStatusTimeShift();
		  SetStatusTimeZone();
		  
		  // -----------------------------
		  // Status in Statusleiste setzen
		  // -----------------------------
		  if (bInetError) {
		    // The status bar is redrawn from the current flags rather than reset, so only the
		    // texts change language.
		    SetStatusInet(false);
		  }else{
		    SetStatusInet(true);
		  }
		
		  if (bComError) {
		    SetStatusComPort(false);
		  }else{
		    SetStatusComPort(true);
		  }
		
		  if (bBgConnected) {
		    SetStatusBg(true);
		  }else{
		    SetStatusBg(false);
		  }
		  // ---------------------------
		
		  // ---------------------------
		  // Infos/Labels neu übersetzen
		  // ---------------------------
		
		  if (pnlAktInfo.Visible) {
		    // Only a visible info panel is re-translated. The key was set by whoever showed the
		    // panel.
		    string sMsg;
		
		    // The key is upper-cased before matching. An empty or unknown key clears the label.
		    switch(sShowInfo.ToUpper()) 
		    {
		      case "CLOCKINIT":
		        lblAkt.Text = _cLang.sClockInit;
		        break;
		        
		      case "READBGVER":
		        lblAkt.Text = _cLang.sReadClockVersion;
		        break;
		        
		      case "CLOCKFOUND":
		        lblAkt.Text = _cLang.sClockFound;
		        break;
		
		      // Only the last CRLF-separated line of the wait text is shown; for example "A\r\nB"
		      // gives "B". A text without CRLF is used whole.
		      case "WAITFORBG":
		        {
		          sMsg = _cLang.sWaitForBg;
		          string[] separators = new string[] {"\r\n"};
		          string[] arrMsg = sMsg.Split(separators, StringSplitOptions.None);
		          sMsg = arrMsg[arrMsg.Length-1];
		        }
		        lblAkt.Text = sMsg;
		        break;
		
		      case "READBGTIME":
		        lblAkt.Text = _cLang.sReadClockTime;
		        break;
		
		      case "READLIST":
		        lblAkt.Text = _cLang.sListRead;
		        break;
		
		      case "READBGSN":
		        lblAkt.Text = _cLang.sReadSerialClock;
		        break;
		
		      case "READBGBREEDER":
		        lblAkt.Text = _cLang.sReadBreeder;
		        break;
		
		      case "CLOCKROLLSEND":
		        lblAkt.Text = _cLang.sClockRollSend;
		        break;
		
		      case "READBGBREEDERNO":
		        lblAkt.Text = _cLang.sReadBreederNo;
		        break;
		
		      case "READALLOCATETBL":
		        lblAkt.Text = _cLang.sReadAllocateTbl;
		        break;
		        
		     case "MSGKNOCKOFF":
		        lblAkt.Text = _cLang.sMsgKnockoff;
		        break;
		        
		     case "READBGFLIGHT":
		        lblAkt.Text = _cLang.sReadClockFlight;
		        break;
		        
		      default:
		        lblAkt.Text = "";
		        break;
		    }
		  }
		
		  // ------------
		
		  btnSetTs.Text = _cLang.sResume;
		  lblTsInfo.Text = _cLang.sTimeShiftInfo;
		  lblMinuten.Text = _cLang.sMinuten;
		  // Shows the stored time shift in minutes in the up-down control.
		  nupTimeShift.Text = _iTimeShift.ToString();

		  // --------------------------------------------------------
		  // Aktuellen Zeitersatz im Menü neu setzen
		  // --------------------------------------------------------
		  SetListCategorieStd();
		}
		/// <summary>
		///   Prüfen, ob es eine neue Sprachdatei gibt
		/// </summary>
		/// <returns></returns>
		public bool CheckForNewIniLangVersion()
		{
		  // Returns true when the language file is missing (it must be downloaded) or when the
		  // server reports a higher version. _cLang is null on every return, so callers must call
		  // SetLanguage afterwards.
		  _cLang = null;
		
		  if (! File.Exists(_INI_LANG_PATH)) {
		    return true;
		  }
		
		  _cLang = new clsLanguage(_INI_LANG_PATH, _sSelLang, CheckLangVersion);
		  string sAkt = _cLang.GetVersion();
		
		  try {
		    string sServerVersion = _cNet.GetSettings("lang", _cGAI._asVersion, "DE");
		
		    // Versions are compared part by part, so "1.2.10" is newer than "1.2.9". An installed
		    // version that does not parse counts as 0.0, one from the server as no update.
		    Version vAkt;
		    Version vCheck;
		
		    // Version.TryParse needs at least major.minor, so a single number such as "5" does not
		    // parse.
		    if (!Version.TryParse(sAkt, out vAkt)) vAkt = new Version(0, 0);
		
		    // Example: installed "1.2" and server "1.3" give true; equal versions give false.
		    if (Version.TryParse(sServerVersion, out vCheck) && vAkt < vCheck) {
		      return true;
		    }else{
		      return false;
		    }
		  }catch(Exception ex) {
		    WriteLog("1012: " + ex.Message, "CheckForNewIniLangVersion");
		    return false;
		  }finally{
		    _cLang = null;
		  }
		}
		/// <summary>
		///   Holt die aktuelle Sprachdatei vom Server
		/// </summary>
		/// <returns></returns>
		public bool UpdateLanguageFile()
		{
		  // Downloads the file from updateUri plus the language file name into the program folder,
		  // the same path CreatePfade stores in _INI_LANG_PATH. Returns true only if the download
		  // completes.
		  bool bRetVal = false;
		  string sFullPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), _INI_LANG);
		
		  string pcUrl = updateUri + _INI_LANG;
		
		  WebClient webClient = new WebClient();
		
		  try {
		    // A malformed URL throws here and ends up in the catch, which logs 1013 and returns
		    // false.
		    Uri uri = new Uri(pcUrl);
		    webClient.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
		    webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 10.6; Windows NT 6.1; Trident/5.0; InfoPath.2; SLCC1; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET CLR 2.0.50727) 3gpp-gba UNTRUSTED/1.0");
		    webClient.DownloadFile(uri, sFullPath);
		    bRetVal = true;
		  }catch(Exception ex) {
		    WriteLog("1013: " + ex.Message, "UpdateLanguageFile");
		    bRetVal = false;
		  }finally{
		    // The client is disposed in finally on both success and failure.
		    webClient.Dispose();
		  }
		
		  return bRetVal;
		}
		
	  /// <summary>
	  /// Empties the result labels for the device, breeder and knock-off times.
	  /// </summary>
	  private void ClearLabels()
	  {
	    lblAnschlag.Text = "";
	    lblBgSn.Text = "";
	    lblBgVer.Text = "";
	    lblBgZuechter.Text = "";
	    lblBgZuechterNr.Text = "";
	    lblBgZuordnung.Text = "";
	    lblGpsAbschlag.Text = "";
	    lblSolrozaAbschlag.Text = "";
	    lblUhrDiff.Text = "";
	  }
		#endregion SETLANGUAGE
		
		
	  /// <summary>
	  /// An instance whose first argument is "restarted" exits at once. Any other instance starts a
	  /// copy of itself with that argument and the "runas" verb, which asks for elevation, and then
	  /// continues. If that start throws, for example because the prompt is declined, the process
	  /// exits.
	  /// </summary>
	  private void StartAsAdmin()
	  {
	    try {
	      string[] arrArgs = System.Environment.GetCommandLineArgs();
	      if (arrArgs.Length > 1 && arrArgs[1] == "restarted") {
	        System.Environment.Exit(0);
	      }else{
	        ProcessStartInfo psi = new ProcessStartInfo(Application.ExecutablePath, "restarted");
	        psi.Verb = "runas";
	        Process.Start(psi);
	      }
	    }catch(Exception) {
	      System.Environment.Exit(0);
	      return ;
	    }
	  }
	  /// <summary>
	  /// Spash-Screen anzeigen
	  /// </summary>
	  private void ShowSplashScreen()
	  {
	    // DoEvents lets the splash screen paint before the UI thread is blocked for two seconds.
	    splashScreen.Show();
	    Application.DoEvents();
	    System.Threading.Thread.Sleep(2000);
	  }
	  /// <summary>
	  /// The splash form is disposed here, so it cannot be shown again afterwards.
	  /// </summary>
	  private void CloseSplashScreen()
	  {
	    splashScreen.Close();
	    splashScreen.Dispose();
	  }
	  private void ShowFrmStart()
	  {
	    // Modal dialog; the using block disposes it after it closes.
	    using(frmStart f = new frmStart(this)) {
	      f.ShowDialog();
	    }
	  }
	  private void ShowFrmServerError()
	  {
	    // Modal dialog, disposed when it closes, like the start dialog.
	    using(frmServerError f = new frmServerError(this)) {
	      f.ShowDialog();
	    }	  
	  }
	  /// <summary>
	  /// Pfade unter %APPDATA% und in den Eigenen Dokumenten anlegen
	  /// </summary>
		private void CreatePfade()
		{
		  // Sets the path fields used everywhere else and creates missing folders. GetIniData and
		  // every INI writer depend on _INIPATH, so this must run first.
		  clsFileHelper cfh = new clsFileHelper();
		  // Pfad unter %APPDATA% (\roaming)
		  string sAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		  _APPPATH = Path.Combine(sAppData, "DorvaVo");
		  cfh.CheckDirectoryExists(_APPPATH, true);
		
		  _INIPATH = Path.Combine(_APPPATH, _INIFILE);
		  // The language file sits beside the executable, not in the application-data folder.
		  _INI_LANG_PATH = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), _INI_LANG);
		
		  _LOGPATH = Path.Combine(_APPPATH, "log");
		  _PATH2WD = Path.Combine(_APPPATH, "wdatei");
		  
		  // Personal resolves to the user's documents folder.
		  _PATHTOMYDOCUMENTS = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		
		  cfh.CheckDirectoryExists(_LOGPATH, true);
		  cfh.CheckDirectoryExists(_PATH2WD, true);
		
		  // This documents subfolder is the one AnzeigenToolStripMenuItemClick opens in Explorer.
		  string sTypesFernAbsPath = Path.Combine (_PATHTOMYDOCUMENTS, _TFADIR);
		  cfh.CheckDirectoryExists(sTypesFernAbsPath, true);
		}
		/// <summary>
		/// Ini für TFA holen
		/// </summary>
		public void GetIniData()
		{
		  // When no INI exists, one is created from the current field values first.
		  if (! File.Exists(_INIPATH)) {
		    WriteIniData();  // CREATE INI FILE
		  }
		
		  ini = new clsIniFile(_INIPATH);
		
		  try {
		    _sSelLang = ini.IniReadValue("SETTINGS", "lang");
		    _sLang = ini.IniReadValue("SETTINGS", "curlang");
		
		    _sSelClockLang = ini.IniReadValue("SETTINGS", "clocklang");
		    _sClockLang = ini.IniReadValue("SETTINGS", "curclocklang");
		
		    // ReadValue takes a default for a missing key; IniReadValue takes none.
		    _ComPort = ini.ReadValue("COM", "portname", "");
		    
		    // On a non-numeric value TryParse sets iMaxMail to 0. For example "abc" gives 0, and
		    // GetIniMailData then reads no addresses.
		    Int32.TryParse(ini.ReadValue("MAIL", "max", "10"), out iMaxMail);
		
		    // This only switches logging on; a "0" leaves an earlier true unchanged.
		    if (ini.ReadValue("SETTINGS", "log", "0") == "1") {
		      bWriteLog = true;
		    }
		
		    sCheckUrl = ini.ReadValue("SETTINGS", "url", "solroza.de");
		    // The www-prefixed form of the default host is stored without the prefix.
		    if (sCheckUrl == "www.solroza.de") {
		      sCheckUrl = "solroza.de";
		    }
		
		 	// An invalid time shift parses to 0.
		 	string sTs = ini.ReadValue("SETTINGS", "timeshift", "0");
		    Int32 iTS = 0;
			Int32.TryParse(sTs, out iTS);
			_iTimeShift = iTS;
		   
		    sTimeZoneSelected = ini.ReadValue("TIMEZONE", "seltz", "");
		    
		    if (ini.ReadValue("SETTINGS", "copy", "0") == "1") {
		      bHaveCopyUhrenstreifen = true;
		    }else{
		      bHaveCopyUhrenstreifen = false;
		    }
		    
		    if (ini.ReadValue("SETTINGS", "morebgs", "0") == "1") {
		      _bMoreBGs = true;
		    }else{
		      _bMoreBGs = false;
		    }
		
		  }catch(Exception ex) {
		    WriteLog("1014: " + ex.Message, "GETINIDATA");
		    // A read failure is passed to CriticalSection with "EXIT".
		    CriticalSection("GETINIDATA", ex.Message, true, "EXIT");
		
		  }finally{
		    ini = null;
		  }
		}
		/// <summary>
		///   Ini für Mail-Einstellungen holen
		/// </summary>
		public void GetIniMailData()
		{
		  // listMail is cleared first, so repeated calls do not duplicate addresses.
		  ini = new clsIniFile(_INIPATH);
		  listMail.Clear();
		  
		  try {
		    _sUseSolrozaSmtp = ini.IniReadValue("SMTP", "smtpuse");
		
		    // Sending is on by default; only an explicit "0" switches it off.
		    bMailSend = true;
		 	if(ini.ReadValue("SMTP", "send", "1") == "0") {
		      bMailSend = false;
		    }
		    // --------------------------------------------------
		    // Standardwert setzen
		    // --------------------------------------------------
		    _sUseSolrozaSmtp = "1";
		    
		    if (_sUseSolrozaSmtp != "1") {
		      _sSmtpServer = ini.IniReadValue("SMTP", "smtpserver");
		      _sSmtpUser =   ini.IniReadValue("SMTP", "smtpuser");
		      _sSmtpPw =     ini.IniReadValue("SMTP", "smtppw");
		      // The stored password is decrypted with sEncKey only when it is non-empty.
		      if(_cHelp.CheckString(_sSmtpPw)) {
		        clsCrypt cc = new clsCrypt();
		        try {
		          _sSmtpPw = cc.Decrypt(_sSmtpPw, sEncKey);
		        }catch(Exception ex) {
		          WriteLog("1015: " + ex.Message, "GETINIMAILDATA(1)");
		          throw ex;
		        }
		        cc = null;
		      }
		      _sSmtpPort =   ini.IniReadValue("SMTP", "smtpport");
		      if (ini.IniReadValue("SMTP", "smtpssl") == "1") {
		        _bSmtpSsl = true;
		      }else{
		        _bSmtpSsl = false;
		      }
		    }else{
		      // Uses the built-in server fields, always with SSL.
		      _sSmtpServer = _sSolrozaSmtpServer;
		      _sSmtpUser = _sSolrozaSmtpUser;
		      _sSmtpPw = _sSolrozaSmtpPw;
		      _sSmtpPort = _sSolrozaSmtpPort;
		      _bSmtpSsl = true;
		    }
		
		    _sSmtpFrom = ini.IniReadValue("SMTP", "smtpfrom");
		
		    iMailCount = 0;
		    // Reads slots mail0 to mail(iMaxMail-1) and skips empty ones. For example, with max 10
		    // and only mail0 and mail3 set, listMail and iMailCount both end at 2.
		    for(int i = 0; i < iMaxMail;i++) {
		      string sk = "mail" + i.ToString();
		      string sAdr = ini.IniReadValue("MAIL", sk);
		      if (_cHelp.CheckString(sAdr)) {
		        listMail.Add(sAdr);
		        iMailCount += 1;
		      }
		    }
		  }catch(Exception ex) {
		    WriteLog("1016: " + ex.Message, "GETINIMAILDATA(2)");
		    CriticalSection("GETINIMAILDATA", ex.Message, true, "EXIT");
		  }
		  
		  ini = null;
		
		}
		/// <summary>
		///   Ini für TFA schreiben
		/// </summary>
		public void WriteIniData()
		{
		  // Writes only the port, mail maximum, check URL, time shift and time zone. Language,
		  // copy flag and more-BGs flag each have their own writer below.
		  ini = new clsIniFile(_INIPATH);
		
		  try {
		    ini.IniWriteValue("COM", "portname", _ComPort);
		    ini.IniWriteValue("MAIL", "max", iMaxMail.ToString());
		
		    ini.IniWriteValue("SETTINGS", "url", sCheckUrl);
		    ini.IniWriteValue("SETTINGS", "timeshift", _iTimeShift.ToString());
		
		    ini.IniWriteValue("TIMEZONE", "seltz", sTimeZoneSelected);
		    
		  }catch(Exception ex) {
		    WriteLog("1017: " + ex.Message, "WRITEINIDATA");
		    // "WEITER" is passed to CriticalSection here, where the readers pass "EXIT".
		    CriticalSection("WRITEINIDATA", ex.Message, true, "WEITER");
		
		  }finally{
		    ini = null;
		  }
		}
		/// <summary>
		///   Nach der TS soll sich das Programm ohne Exit beenden
		/// </summary>
		public void WriteTimeShiftToIni()
		{
		  // Writes only the time shift, leaving every other key untouched.
		  ini = new clsIniFile(_INIPATH);
		
		  try {
		    ini.IniWriteValue("SETTINGS", "timeshift", _iTimeShift.ToString());
		
		  }catch(Exception ex) {
		    WriteLog("1018: " + ex.Message, "WRITETIMESHIFTTOINI");
		    CriticalSection("WRITETIMESHIFTTOINI", ex.Message, true, "WEITER");
		
		  }finally{
		    ini = null;
		  }
		}
		/// <summary>
		///   Nach einem Server-Fehler soll sich das Programm ohne Exit beenden
		/// </summary>
		public void WriteServerErrorToIni()
		{
		  // Stores m_StopTimeSe under the key "se", which GetIniServerError reads back.
		  ini = new clsIniFile(_INIPATH);
		
		  try {
		    ini.IniWriteValue("SETTINGS", "se", m_StopTimeSe);
		
		  }catch(Exception ex) {
		    WriteLog("1018: " + ex.Message, "WRITETIMESHIFTTOINI");
		    CriticalSection("WRITESERVERERRORTOINI", ex.Message, true, "WEITER");
		
		  }finally{
		    ini = null;
		  }
		}
		public void GetIniServerError()
		{
		  // A missing key gives an empty m_StopTimeSe.
		  ini = new clsIniFile(_INIPATH);
		
		  try {
		    m_StopTimeSe = ini.ReadValue("SETTINGS", "se", "");
		
		  }catch(Exception ex) {
		    WriteLog("1018: " + ex.Message, "WRITETIMESHIFTTOINI");
		    CriticalSection("WRITESERVERERRORTOINI", ex.Message, true, "WEITER");
		
		  }finally{
		    ini = null;
		  }
		}
		/// <summary>
		///   Gewählte Zeitzone in INI schreiben
		/// </summary>
		public void WriteSelectedTimeZoneToIni()
		{
		  ini = new clsIniFile(_INIPATH);
		 
		  try {
		  	// Only the time-zone key is written.
		  	ini.IniWriteValue("TIMEZONE", "seltz", sTimeZoneSelected);
		  }catch(Exception ex) {
		    WriteLog("1018: " + ex.Message, "WriteSelectedTimeZoneToIni".ToUpper());
		    CriticalSection("WriteSelectedTimeZoneToIni".ToUpper(), ex.Message, true, "WEITER");
		
		  }finally{
		    ini = null;
		  }
		}
		/// <summary>
		///   Allgemeine Einstellungen in INI schreiben
		/// </summary>
		public void WriteAllgemeinToIni()
		{
		  ini = new clsIniFile(_INIPATH);
		
		  try {
		    int x = 0;
		    // The flag is stored as "1" or "0", the form GetIniData compares against.
		    if (_bMoreBGs) {
		      x = 1;
		    }
		    ini.IniWriteValue("SETTINGS", "morebgs", x.ToString());
		
		  }catch(Exception ex) {
		    WriteLog("1018: " + ex.Message, "WRITEALLGEMEINTOINI");
		    CriticalSection("WRITEALLGEMEINTOINI", ex.Message, true, "WEITER");
		
		  }finally{
		    ini = null;
		  }
		}
		/// <summary>
		///   Gewählte Sprache in INI schreiben
		/// </summary>
		public void WriteSelLanguageToINI()
		{
		  ini = new clsIniFile(_INIPATH);
		
		  try {
		    // Both the selected language and the current language are written together.
		    ini.IniWriteValue("SETTINGS", "lang", _sSelLang);
		    ini.IniWriteValue("SETTINGS", "curlang", _sLang);
		
		  }catch(Exception ex) {
		    WriteLog("1019: " + ex.Message, "WRITESELLANGUAGETOINI");
		    CriticalSection("WriteSelLanguageToINI", ex.Message, true, "WEITER");
		
		  }finally{
		    ini = null;
		  }
		}
		public void WriteSelClockLanguageToINI()
		{
		  ini = new clsIniFile(_INIPATH);	
		
		  try {
		    // Writes the clock language pair; failures go straight to CriticalSection without a
		    // log entry.
		    ini.IniWriteValue("SETTINGS", "clocklang", _sSelClockLang);
		    ini.IniWriteValue("SETTINGS", "curclocklang", _sClockLang);
		  }catch(Exception ex) {
		    CriticalSection("WriteSelClockLanguageToINI", ex.Message, true, "WEITER");
		  }finally{
		    ini = null;
		  }
		}
		public void WriteCopyUhrenstreifenToIni()
		{
		  ini = new clsIniFile(_INIPATH);	
		
		  try {
		    // Stored as "1" or "0" to match the comparison in GetIniData.
		    if (bHaveCopyUhrenstreifen) {
		      ini.IniWriteValue("SETTINGS", "copy", "1");
		    }else{
		      ini.IniWriteValue("SETTINGS", "copy", "0");
		    }
		  }catch(Exception ex) {
		    CriticalSection("WriteCopyUhrenstreifenToIni", ex.Message, true, "WEITER");
		  }finally{
		    ini = null;
		  }
		}
		
		//  ----------------------
		//  ===       MENUS    ===
		//  ----------------------
		#region MENUS
		
		#region MENUS SETTINGS
		
		/// <summary>
		/// Einstellungen anzeigen
		/// </summary>
		/// <param name="what"></param>
		private void ShowSettings(string what)
		{
		    // Keys are matched case-insensitively; an unknown key does nothing.
		    if (what.ToUpper() == "COM") {
		      using(frmSelComPort f = new frmSelComPort(this)) {
		          f.ShowDialog();
		      }
		      // The dialog may change _ComPort. Writing first and then re-reading also reloads
		      // every other field GetIniData sets from the file.
		      WriteIniData();
		      GetIniData();
		
		      // The port is opened and the wait state entered only when no COM error is flagged.
		      if (! bComError) {
		        ComPortOpen();
		    
		        if (_serialPort.IsOpen) {
		          WarteBG();
		        }
		      }
		    }
		
		    if (what.ToUpper() == "MAIL") {
		      using(frmEmail f = new frmEmail(this)) {
		        f.ShowDialog();
		      }
		      
		      // Reloads the mail settings, refilling listMail from the file.
		      GetIniMailData();
		    }
		    
		    if (what.ToUpper() == "ALLGEMEIN") {
		      using(frmAllgemein f = new frmAllgemein(this)) {
		        f.ShowDialog();
		      }
		      
		      // After the general dialog, fields such as _bMoreBGs are reloaded from the INI.
		      GetIniData();
		    }		    
		}
		#endregion
		#region INFOPANEL
		
		private void SetPanelToCenter(Panel pnl)
		{
		  // Centers with integer division. For example, a client width of 722 and a panel width of
		  // 417 give x = 361 - 208 = 153.
		  pnl.Location = new Point((ClientSize.Width / 2) - (pnl.Size.Width / 2), (ClientSize.Height / 2) - (pnl.Size.Height / 2));
		  Application.DoEvents();
		}
		
		private void SetPnlAllToCenter()
		{
		  // pnlAllInfo is centered inside gbInfo. pnlMain is centered horizontally only and keeps
		  // its vertical position.
		  pnlAllInfo.Location = new Point((gbInfo.Size.Width / 2) - (pnlAllInfo.Size.Width / 2), (gbInfo.Size.Height / 2) - (pnlAllInfo.Size.Height / 2));
		  Application.DoEvents();
		  pnlMain.Location = new Point((ClientSize.Width / 2) - (pnlMain.Size.Width / 2), pnlMain.Location.Y);
		
		}
		/// <summary>
		/// The panel is 417x205 normally and 688x205 with image and button. The size is set before
		/// centering, so centering uses the final size.
		/// </summary>
		public void ShowInfoPanel(string msg, bool bShowBar = true, bool bShowImg = false)
		{
		  btnBgNotFound.Visible = false;
		  imgBgSo.Visible = false;
		  pnlAktInfo.Size = new System.Drawing.Size(417, 205);
		  if (bShowImg) {
		    btnBgNotFound.Location = new Point(23, 156);
		    btnBgNotFound.Visible = true;
		    imgBgSo.Visible = true;
		    pnlAktInfo.Size = new System.Drawing.Size(688, 205);
		  }
		
		  SetPanelToCenter(pnlAktInfo);
		  pnlAktInfo.BringToFront();
		
		  lblAkt.Text = msg;
		
		  pnlAktInfo.Visible = true;
		
		  Application.DoEvents();
		
		  // The bar is fixed at 70 of 100 and does not show real progress. The wait cursor is set
		  // only here and reset by HideInfoPanel.
		  if (bShowBar) {
		    pBarAkt.Visible = true;
		    pBarAkt.Enabled = true;
		    pBarAkt.Minimum = 0;
		    pBarAkt.Maximum = 100;
		    pBarAkt.Value = 70;
		    this.Cursor = Cursors.WaitCursor;
		  }else{
		    pBarAkt.Enabled = false;
		    pBarAkt.Visible = false;
		  }
		}
		
		/// <summary>
		/// Clears the label and restores the default cursor that ShowInfoPanel may have set.
		/// </summary>
		public void HideInfoPanel()
		{
		  lblAkt.Text = "";
		  pnlAktInfo.Visible = false;
		  this.Cursor = Cursors.Default;
		  pBarAkt.Enabled = false;
		}
		#endregion
		#region FORM SIZE
		
		/// <summary>
		///   Standard: Form 722x418, sonst maximiert
		/// </summary>
		private void SetFormSize(bool xl = false)
		{
		  // false gives the fixed 722x418 size; true maximises the window.
		  if(!xl) {
		    this.Size = new Size(722, 418);
		    Application.DoEvents();
		    return ;
		  }
		
		  WindowState = FormWindowState.Maximized;
		  Application.DoEvents();
		}
		#endregion
		private void MnuQuitClick(object sender, EventArgs e)
		{
		  Application.Exit();
		}
		private void MnuComPortClick(object sender, EventArgs e)
		{
		  ShowSettings("COM");
		}
		private void MnuEmailClick(object sender, EventArgs e)
		{
		  ShowSettings("MAIL");
		}
		/// <summary>
		///   Einstellungen Sprache aufrufen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LanguageToolStripMenuItemClick(object sender, EventArgs e)
		{
		  // After the language dialog, the time zone is checked, and clock languages PT/IT or
		  // US/CA get their own follow-up dialog.
		  using(frmSelLanguage f = new frmSelLanguage(this)) {
		    f.ShowDialog();
		  }
		  
		  if (! CheckTimeZone()) {
		    MessageBox.Show("Überprüfung der Zeitzone erforderlich!");
		  }		  
		  
		  // For PT/IT the chosen shift is saved and then shown in the up-down control and the
		  // status bar.
		  if (_sSelClockLang.ToUpper() == "PT" || _sSelClockLang.ToUpper() == "IT") {
		    using(frmTimeShift f = new frmTimeShift(this)) {
		        f.ShowDialog();
		    }
		    
	        WriteTimeShiftToIni();
	        nupTimeShift.Value = _iTimeShift;
		    SetStatusTimeShift();

		  }
		  
		  if (_sSelClockLang.ToUpper() == "US" || _sSelClockLang.ToUpper() == "CA") {
		    using(frmSelZeitZone frmTz = new frmSelZeitZone(this)) {
		      frmTz.ShowDialog();
		    }
		  }
		}
		private void AnzeigenToolStripMenuItemClick(object sender, EventArgs e)
		{
		  // Opens the same documents subfolder that CreatePfade creates.
		  string sTypesFernAbsPath = Path.Combine (_PATHTOMYDOCUMENTS, _TFADIR);
		  OpenExplorer(sTypesFernAbsPath);
		}
		private void OpenExplorer(string pfad)
		{
		  try{
		    // A folder that does not exist is ignored silently.
		    if (Directory.Exists(pfad)) {
		      Process.Start("explorer.exe", pfad);
		    }
		  }catch(Exception ex) {
		      throw ex;
		  }		
		}
		private void MnuAllgemeinClick(object sender, EventArgs e)
		{
		  ShowSettings("ALLGEMEIN");
		}
		private void MnuOnlineHilfeClick(object sender, EventArgs e)
		{
		  // The help page gets the upper-cased selected language as a query parameter.
		  string sUrl = sHelpUrl + "index.php?mod=tfa&lang=" + _sSelLang.ToUpper();
		  LoadHelp(sUrl);
		}
		private void MnuLiesMichClick(object sender, EventArgs e)
		{
		  // The read-me lies beside the program, like lang.ini.
		  string sPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "liesmich.txt");
		  try {
		    // A missing file is turned into an exception so that it reaches the same message box
		    // as a failing shell open.
		    if (! File.Exists(sPath)) {
		      throw new FileNotFoundException(sPath);
		    }
		    _cHelp.OpenWithShell(sPath);
		  }catch(Exception) {
		    MessageBox.Show("Die Liesmich-Datei kann nicht angezeigt werden!", "FEHLER", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		  }
		}
		private void MnuInfoClick(object sender, EventArgs e)
		{
		  using(frmAppInfo f = new frmAppInfo(this)) {
		    f.ShowDialog();
		  }
		}
		private void mnuSolrozaDe_Click(object sender, EventArgs e)
		{
		  LoadHelp(COMPANY_WWW);
		}
		/// <summary>
		/// An empty or whitespace URL falls back to sHelpUrl. Whenever sHelpUrl equals stdHelpUrl,
		/// any URL passed in, including COMPANY_WWW, is replaced by stdHelpUrl.
		/// </summary>
		public void LoadHelp(string sUrl = "")
		{
		  if (string.IsNullOrEmpty(sUrl) || string.IsNullOrWhiteSpace(sUrl)) {
		    sUrl = sHelpUrl;
		  }
		  if (sHelpUrl == stdHelpUrl) {
		    sUrl = stdHelpUrl;
		  }
		  
		  try {
		    // Any failure to open the URL shows an error box instead of throwing.
		    _cHelp.OpenWithShell(sUrl);
		  }catch(Exception) {
		    MessageBox.Show("Die Hilfe kann nicht angezeigt werden!", "FEHLER", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		  }
		}
		#endregion
    }
}
