/*
 * Main window: on load it checks internet access, asks the server for a service stop time,
 * advertising links and allowed clock languages, lets the user pick a UI and a clock language,
 * then loads mail settings, builds the UI and shows the start form. The clock-language property is
 * the hub for device dialects: assigning it switches the stored two-character command codes,
 * record length and INT version, toggles the time-zone and time-shift menus, and then loads FTP
 * and time-zone settings. The network loaders share the bInetError and bServerError flags and
 * return early when either is set, so those flags must be settled before they run. Win32 imports
 * allow reading and setting the system clock and time zone, and ClearVars resets the clock-read
 * and print state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Renci.SshNet;
using FileAccess = System.IO.FileAccess;
using Timer = System.Windows.Forms.Timer;

namespace DorvaVo
{
    public partial class MainForm : Form
    {
        #region dllimports
        /// <summary>
        /// Mirrors the Win32 SYSTEMTIME layout of eight consecutive 16-bit fields, so the struct
        /// can be passed by ref to GetSystemTime and SetSystemTime as it is.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            /// <summary>
            /// Counts from 0 for Sunday, as in the Win32 structure.
            /// </summary>
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        /// <summary>
        /// Win32 code for access denied, the usual failure when the process lacks the right to
        /// change the system time or time zone.
        /// </summary>
        public const int ERROR_ACCESS_DENIED = 0x5;
        /// <summary>
        /// unchecked is needed because 0x8013141B is above int.MaxValue; the cast keeps the bit
        /// pattern and yields a negative int, the usual form of an HRESULT.
        /// </summary>
        public const int CORSEC_E_MISSING_STRONGNAME = unchecked((int)0x8013141B);

        /// <summary>
        /// Fills the struct with the current time in UTC, not local time.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);

        /// <summary>
        /// Sets the clock from a UTC SYSTEMTIME; the Win32 BOOL result is read here as uint, where
        /// 0 means failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint SetSystemTime(ref SYSTEMTIME lpSystemTime);


        /// <summary>
        /// Both time-zone setters return false on failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern bool SetTimeZoneInformation([In] ref TimeZoneInformation lpTimeZoneInformation);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern bool SetDynamicTimeZoneInformation([In] ref DynamicTimeZoneInformation lpTimeZoneInformation);
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem mnuSetTimeZone;
        private ToolTip toolTip1;
        private Label lblMcStatus;
        private PictureBox pbMc;
        private PictureBox pictureBox6;
        private Panel panel1;
        private Panel pnlMain;
        private PictureBox pictureBox5;
        private PictureBox pbLn1;
        private PictureBox pictureBox4;
        private Panel pnlAllInfo;
        private ImageList ilMcLang;
        private Label lblMcLang;
        private PictureBox pbMcLang;
        private Label lblNetStatus;
        private PictureBox pbNet;
        private ImageList ilInfo;
        private PictureBox pbCom;
        private Label lblComStatus;
        private GroupBox gbInfo;
        private Label lblLogo;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Button btnBgNotFound;
        private PictureBox imgBgSo;
        private Label lblAkt;
        private ProgressBar pBarAkt;
        private Panel pnlAktInfo;
        private RichTextBox richTextBox1;
        private ToolStripMenuItem mnuTimeShift;
        private TextBox txtSendTime;
        private Label label1;
        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer through the using alias, so its Tick runs
        /// on the UI thread; timerUS further down is a System.Timers.Timer instead.
        /// </summary>
        private Timer timerMs;
        private Label lblSelClockLang;
        public ImageList ilLang;
        private ToolStripMenuItem mnuLanguage;
        private Timer timerSendTime;
        private Label lTimeDiff;
        private Label lblUhrDiff;
        private Label lKnockOffTime;
        private Label lblAnschlag;
        private Label lCloseKnockOff;
        private Label lblSolrozaAbschlag;
        private Label lGpsKnockOff;
        private Label lblGpsAbschlag;
        private GroupBox gbAbschlagInfo;
        private ImageList ilSBar;
        private ToolStripMenuItem mnuShowUhrenstreifen;
        private ToolStripMenuItem mnuUhrenstreifen;
        private ImageList ilMenu;
        public ImageList ilPrint;
        private ToolStripButton tsbPrintMail;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbPrintPrint;
        private ToolStripButton tsbPrintSave;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbPrintClose;
        private ToolStrip toolStrip2;
        private Timer timerTimeOut;
        public Timer timerMail;
        private Label lBgVer;
        private Label lBgSn;
        private Label lblBgVer;
        private Label lblBgSn;
        private Label lBgAllocateNo;
        private Label lblBgZuordnung;
        private Label lBgBreeder;
        private Label lblBgZuechter;
        private Label lBgBreederId;
        private Label lblBgZuechterNr;
        private GroupBox gbBgInfo;
        private RichTextBox rtfPrint;
        private GroupBox gbPrint;
        private ToolStripStatusLabel tsZeit;
        private ToolStripStatusLabel tsInet;
        private ToolStripStatusLabel tsBg;
        private ToolStripStatusLabel tsComPortStatus;
        private ToolStripStatusLabel tsComPort;
        private StatusStrip ssMain;
        private ToolStripMenuItem mnuInfo;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuLiesMich;
        private ToolStripMenuItem mnuOnlineHilfe;
        private ToolStripMenuItem mnuHilfe;
        private ToolStripMenuItem mnuAllgemein;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuEmail;
        private ToolStripMenuItem mnuComPort;
        private ToolStripMenuItem mnuEinstellungen;
        private ToolStripMenuItem mnuQuit;
        private ToolStripMenuItem mnuDatei;
        private MenuStrip menuMain;
        private ToolStripMenuItem mnuSupport;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuSolrozaDe;
        private GroupBox gbPtTs;
        private RadioButton rbUseLocal;
        private RadioButton rbUseUtc;
        private Label lblMinuten;
        private Button btnSetTs;
        private NumericUpDown nupTimeShift;
        private Label lblTsInfo;
        #endregion controls

        #region vars
        public bool bDebug = false; // für debugging auf true

        /// <summary>
        /// Static because the _cNet field initializer uses it, and field initializers cannot read
        /// instance fields.
        /// </summary>
        private static string sDomain = "vendor.example";
        private SplashScreen splashScreen;

        public clsIniFile ini;
        public clsSNTPClient sntp;
        public clsLanguage _cLang;
        public ClsSFtp _cSftp;

        private frmPcPlus mb;
        private frmSelCategory frmSelCat;
        private frmTfaOk frmTfaOk;
        private frmDateiError frmDateiError;
        private frmSerNoError frmSerNoError;

        /// <summary>
        /// TimeSpan.Parse reads "00:03" as hours:minutes, so this is three minutes, not three
        /// seconds.
        /// </summary>
        public TimeSpan tsDuration = TimeSpan.Parse("00:03");

        /// <summary>
        /// MainFormLoad treats an empty value or the DateTime.MinValue text as no stop time, and
        /// clears the value once the stop time has passed.
        /// </summary>
        public string m_StopTimeSe = "";

        public Color colorSolroza = ColorTranslator.FromHtml("#00497c");

        public string APPNAME = "SOLROZA Fernabschlag";
        public string COMPANY_STR = "Musterstraße 1";
        public string COMPANY_ORT = "12345 Musterstadt";
        public string COMPANY_TEL = "0000 000000";
        public string COMPANY_MAIL = "info@vendor.example";
        public string COMPANY_WWW = "https://vendor.example";
        public string stdHelpUrl = "https://vendor.example";
        public string sHelpUrl = "https://help.vendor.example/help/";
        public string APPNEUVER = "";
        public string UPDATER = "MelvaTix.exe";
        private string updateUri = "https://update.vendor.example/fernabschlag/update/";

        public bool APPUPDATE = false;
        public bool bWantUpdate = false;

        public string sPrintText;

        public clsGetAssemblyInfo _cGAI = new clsGetAssemblyInfo();
        public clsHelpers _cHelp = new clsHelpers();
        public clsSolroza solroza = new clsSolroza();
        /// <summary>
        /// Built from the static sDomain during field initialization, before the constructor body
        /// runs.
        /// </summary>
        public clsNet _cNet = new clsNet(sDomain);
        /// <summary>
        /// Created with the SerialPort defaults; the _Com* values below are kept in separate
        /// fields.
        /// </summary>
        private SerialPort _serialPort = new SerialPort();
        public string _ComPort = "";
        /// <summary>
        /// Parity and stop bits are stored as names matching members of the System.IO.Ports Parity
        /// and StopBits enums.
        /// </summary>
        private string _ComParity = "Odd";
        private string _ComStopBits = "One";
        private int _ComBaudRate = 19200;
        private int _ComDataBits = 8;
        private int _ComReadTimeOut = 10000;
        private int _ComWriteTimeOut = 5000;
        private string InputData = String.Empty;
        public string sRecvLineCom = String.Empty;
        private string sBgDaten = "";
        private string sRecv = ""; // BG-ANSWERS
        private string sRecvPrintHex = ""; // PRINTER ANSWERS

        private byte[] comBuffer;

        // ERROR-CODES

        public bool bServerError = false;
        public const int iSendTimeTimeOut = 30000; // 30 sek für die zeitsendung
        public bool bComError = false;
        public bool bMd5Error = false;
        public bool bSntpError = false;
        public bool bRefTimeError = false;
        public bool bTimeZoneError = false;
        public bool bSftpError = false;

        /// <summary>
        /// Starts true, so GetEmailSettings and GetFtpSettings stay idle until MainFormLoad has
        /// confirmed a connection and cleared the flag.
        /// </summary>
        public bool bInetError = true;
        public bool bMailSend = true;
        public bool bMailTimeOut = false;

        public string sShowInfo = "";
        private string sWdatei = "";
        private string sUhrenstreifen = "";
        private string sFlugTagMon = "";

        #region pfade

        public string _INIFILE = "config.ini";
        public string _LOGFILE = "err.log";
        public string _LOGBG = "bg.log";
        private string _INI_LANG = "lang.ini";
        public string _APPPATH = "";
        public string _INIPATH = "";
        public string _INI_LANG_PATH = "";
        public string _LOGPATH = "";
        public string _PATH2WD = "";
        public string _BUDIR = "backup";
        public string _PATH2BU = "";
        public string _PATHTOMYDOCUMENTS = "";
        public string _TFADIR = "DorvaVo";

        #endregion pfade

        public string sCheckUrl = "vendor.example";
        private bool bWantClose = false;
        private bool bWaitForTime = false;
        public bool bWriteLog;

        private bool bHaveSave = false;
        private bool bWithSignatur = false;

        private bool bBgConnected = false;
        private bool bBgReadMore;

        private string myMac = String.Empty;
        private int iBgTimeOut = 20000;
        private bool bSendTimeTimeOut = false;
        private bool bIsBg = false;
        private bool bBgTimeOut = false;
        public int iMailTimeOut = 30000;
        private bool bIsTfa = false;
        private bool bDoPrint;
        private bool bReadBgTimeOut;

        private string sBgVersion = "";
        private string sBgTransponder = "";
        private string sBgSn = "";
        private string sBgZuechter = "";
        private string sBgZuechterNr = "";
        private string sBgZeit = "";
        private string sBgUhrensatz = "";
        private string sEinTauben = "";
        private string sPrintEingesetzteTauben = "";

        public string sAuflassOrt = "";
        public string sAuflassDatum = "";
        public string sAuflassZeit = "";
        public string sAuflassKoord = "";

        public string sAbschlagZeit = "";
        public string sAbschlagDatum = "";


        // BG-VARS

        public char PON_RESULT = Convert.ToChar(0x8D);
        public char TERM = Convert.ToChar(0x84);
        public char PCFERNABSCHLAG = Convert.ToChar(65);
        public char FU_EN = Convert.ToChar(0x86);
        public char FU_DIS = Convert.ToChar(0x87);
        public char LG_RES = Convert.ToChar(0x88);
        public char AR_RES = Convert.ToChar(0x89);
        public char ESA_STATUS = Convert.ToChar(0x94);
        public char SCHLN = Convert.ToChar(0x80);
        public char INIT_XOR = Convert.ToChar(0xA5);

        public char ESA400OK = '1';
        public char ESA400NOTOK = '2';

        public char ARNOT = '0';
        public char AROK = '1';
        public char ARNOTOK = '2';

        public char ARSTATUS = Convert.ToChar(0x8c);

        /// <summary>
        /// ESA and ESA400 hold the same character, so a comparison against either matches the same
        /// input.
        /// </summary>
        public char ESA = Convert.ToChar(0x4B);
        public char ESA400 = Convert.ToChar(0x4B);

        public string ESA_STATUS_STR = "1010//   TEE401 V2.35k  49009999„";

        // BG-BYTES
        public Byte[] by_TERM = new Byte[1] { 0x84 };
        public Byte[] by_AR_STATUS = new Byte[1] { 0x8c };
        public Byte[] by_SCHLN = new Byte[1] { 0xa5 };
        public Byte[] by_ESA_STATUS = new Byte[1] { 0x94 };
        public Byte[] by_FU_EN = new Byte[1] { 0x86 };
        public Byte[] by_FU_DIS = new Byte[1] { 0x87 };
        public Byte[] by_FUC = new Byte[1] { 0x85 };


        // BG-DATENVARIABLEN

        private string _GETBGZUECHTER = "FA";
        /// <summary>
        /// These command codes and the record lengths below are the DE values; the _sSelClockLang
        /// setter swaps in another set for any other clock language and restores this set for DE.
        /// </summary>
        private string _GETBGZUECHTERNR = "F9";
        private string _GETBGVERSION = "F5"; // GET-VERSION
        private string _GETBGSERNO = "FF"; // GET-SOLROZA-SERIENNUMMER
        private string _GETBGZEIT = "F7"; // GET-SOLROZA-ZEIT
        private string _GETBGFLUGDATEN = "FD"; // GET-SOLROZA-FLUGDATEN
        private string _GETBGUHR = "F4"; // GET-UHRENSTREIFEN
        private string _GETBGZUORDNUNG = "F3";
        /// <summary>
        /// The _sSelClockLang setter never touches this code, so it keeps this value for every
        /// clock language.
        /// </summary>
        private string _GETBGZEITKORREKTUR = "C2";

        /// <summary>
        /// Record length for the DE command set; other clock languages use 31, while
        /// _BGFLUGDATEN_LEN_INT100 stays 33 in both cases.
        /// </summary>
        private int _BGFLUGDATEN_LEN = 69;
        private int _BGFLUGDATEN_LEN_INT100 = 33;
        /// <summary>
        /// MainFormLoad assigns this list to lstGueltigeBGs when the bglang setting is empty; the
        /// assignment shares the same list instance rather than copying it.
        /// </summary>
        public List<string> lstGueltigeBGsStd = new List<string> { "BRD 2.0", "V3.11INT" };
        public List<string> lstGueltigeBGs = new List<string>();

        /// <summary>
        /// ClearVars replaces these four lists with new empty ones.
        /// </summary>
        List<string> lstFlugDaten = new List<string>();
        List<string> lstZuordnung = new List<string>();
        List<string> lstSatzArt3 = new List<string>();
        List<clsTauben> taube = new List<clsTauben>();

        // MAIL-VARS
        public int iMaxMail = 10;
        public string _sUseSolrozaSmtp = "1";

        public string _sSmtpServer = "";
        public string _sSmtpUser = "";
        public string _sSmtpPw = "";
        public string _sSmtpFrom = "";
        public string _sSmtpPort = "";

        public string _sSolrozaSmtpServer = "smtp.1und1.de";
        // The vendor's mail account comes from the server's "mail" setting (GetEmailSettings).
        public string _sSolrozaSmtpUser = "";
        public string _sSolrozaSmtpPw = "";
        /// <summary>
        /// Defaults that GetEmailSettings overwrites from the server's mail setting.
        /// </summary>
        public string _sSolrozaSmtpPort = "587";
        public bool _bSolrozaSmtpSsl = true;
        public string _sSolrozaSmtpTo = "mailer@vendor.example";
        public bool _bSmtpSsl = false;
        public bool _bSmtpReplyTo = false;

        public string sEncKey = "<ENCRYPTION_KEY>";

        /// <summary>
        /// Created in MainFormLoad, so it is null for any code that runs earlier.
        /// </summary>
        public List<string> listMail;

        public bool bShowMailError;
        public bool bMailWasSend;

        // PRINTER-VARS
        private string sPrintDatum = "";
        private string sPrintZeit = "";
        private string sPrintZnr = "";
        private string sPrintZnrSign = "";
        private string sPrintSerno = "";
        private string sPrintAnschlag = "";
        private string sPrintAnschlagSign = "";
        private string sPrintAbschlag = "";
        private string sPrintAbschlagSign = "";

        private string sFlugDatum = "";
        public string sFlugKw = "";
        private string sWdateiName = "";
        private string sWdEndung = ".d00";

        private string sTagErsteTaube = "";
        private string sMonatErsteTaube = "";

        private int iLenTaubenStr = 78; // für die umgebrochene Text (Printer)
        private int iLenTaubenStrNot = 85; // für die umgebrochene Text (Printer)

        private int iEinTauben = 0;
        private int iHuEinTauben;
        public string[] ntpSvr;
        /// <summary>
        /// Default public NTP pool host names.
        /// </summary>
        public string[] ntpSvrStd = new[] { "0.pool.ntp.org", "1.pool.ntp.org", "2.pool.ntp.org" };
        public List<string> LstDruckHex = new List<string>();
        public List<string> LstDruck = new List<string>();

        private int iPrintEingesetzteTauben = 0;
        int iPrintPage = 0;
        public int iMailCount = 0;
        
        private string sSelLang = "DE";
        public string _sLang = "Deutsch";
        private string sSelClockLang = "DE";

        private string sFtpUriStd = "ftp://ftp.vendor.example/";

        public string sFtpUri = "";
        public string sFtpUser = "";
        public string sFtpPw = "";
        public string sFtpWorkingDir = "";

        public bool CheckLangVersion = true;
        private string sClockLang = "";

        /// <summary>
        /// Default clock languages; MainFormLoad replaces this list with the server's
        /// semicolon-separated bglang value when a UI or clock language is still unset.
        /// </summary>
        public List<string> lstGueltigeBgSprachen = new List<string> { "DE", "PT", "HU", "EG", "US", "CA", "IT" };

        public string sUpdateInfo = "";

        public int iMaxRefTimeDiff = 30;

        // für den timezone-switch
        public string sSystemTimeZone = "";
        public string sTimeZoneSoll = "";
        public string sTimeZoneSelected = "";

        /// <summary>
        /// Filled by GetFtpSettings from the semicolon-separated tz setting; an ERR answer leaves
        /// the previous array in place.
        /// </summary>
        public string[] arrTimeZone;
        public string sTimeZoneId;
        public string[] arrUsTimeZones;
        /// <summary>
        /// Filled from the us_tz setting, and only for US and CA clocks.
        /// </summary>
        public string[] arrUsTimeZoneIds;
        public bool _bTimeZoneError;

        /// <summary>
        /// Unlike the form timers, a System.Timers.Timer raises Elapsed on a thread-pool thread, so
        /// any UI access from it has to go through Invoke.
        /// </summary>
        private System.Timers.Timer timerUS;

        /// <summary>
        /// Reset to INT13 by every non-DE clock-language assignment and raised to INT20 for EG, HU,
        /// US and CA.
        /// </summary>
        public string _sIntVersion = "INT13";

        private string sHuAuflassortCode = "";
        private string sDebugSendTime = "";

        private string[] rtfFonts = new string[] { "Courier New Standard", "Courier Standard", "Courier", "Lucida Console", "Lucida Console Standard" };

        public int _iUsedTimeServer = -1;

        public bool bUseUtcTime = true;

        #endregion vars

        #region public vars

        /// <summary>
        /// Default category; the property stores any assigned value in upper case.
        /// </summary>
        private string sSelectedKategorie = "R";
        public List<clsCategory> listCategoriesStd = new List<clsCategory>();

        public string sUrlToWerbung = "";
        public string sUrlToSolrozaWerbung = "";

        public bool bCheckReferenzZeit;
        public bool bWaitForBg;
        public bool bFrmStartXClick;
        public bool bFrmServerErrorXClick;
        public bool bHaveCopyUhrenstreifen = false;
        public bool bIsTestflug;
        public bool bIsSlave = false;
        public bool _bMoreBGs = false;

        #endregion public vars

        /// <summary>
        /// Splash order: the splash object is created before InitializeComponent and shown after
        /// it, and MainFormLoad closes it. CreatePfade runs before any control exists.
        /// </summary>
        public MainForm(string[] args)
        {
            CreatePfade();
            splashScreen = new SplashScreen(30);
            InitializeComponent();
            ShowSplashScreen();

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            StartDataEvent();

            lblSelClockLang.Text = "";
            SetPnlAllToCenter();

            // Processes any pending window messages before the constructor returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Startup sequence: settle the network and server flags, honour a pending stop time, load
        /// ini data and server settings, ask for missing languages, then load mail settings and
        /// build the UI. Each server-error check shows the server-error form and returns.
        /// </summary>
        private void MainFormLoad(object sender, EventArgs e)
        {
            CloseSplashScreen();

            // With no connection, bInetError stays true and every server query in the else branch
            // is skipped; GetEmailSettings later returns at once.
            if (!_cNet.CheckInternetConnection(sCheckUrl, 3, 3000))
            {
                bInetError = true;
            }
            else
            {
                _cNet.CheckHttps();
                bInetError = false;
                bServerError = false;

                GetIniServerError();

                // The DateTime.MinValue text in day.month.year form is treated like an empty stop
                // time.
                if (m_StopTimeSe != "" && m_StopTimeSe != "01.01.0001 00:00:00")
                {
                    DateTime dtStop = DateTime.Parse(m_StopTimeSe);
                    TimeSpan tsRest = dtStop.Subtract(DateTime.Now);
                    // Only the hours, minutes and seconds of the remaining span are kept. For
                    // example, 1 h 20 min 5.7 s left gives 01:20:05, while a stop time 10 minutes
                    // in the past gives -00:10:00, which clears m_StopTimeSe.
                    tsRest = new TimeSpan(tsRest.Hours, tsRest.Minutes, tsRest.Seconds);
                    if (tsRest.TotalSeconds < 0)
                    {
                        m_StopTimeSe = "";
                    }
                    else
                    {
                        // A stop time that is still ahead blocks startup: the server-error form is
                        // shown and the rest of the load is skipped.
                        bServerError = true;
                        ShowFrmServerError();
                        return;
                    }
                }
                else m_StopTimeSe = "";

                // bServerError is checked again right after GetIniData.
                GetIniData();

                if (bServerError)
                {
                    ShowFrmServerError();
                    return;
                }

                try
                {
                    // The werbung setting must split into exactly two semicolon-separated parts;
                    // any other count leaves both URLs unchanged, and an exception sets only the
                    // vendor URL, to COMPANY_WWW.
                    string sWerbung = _cNet.GetSettings("werbung", _cGAI._asVersion, _sSelLang);
                    if (!String.IsNullOrEmpty(sWerbung) && !String.IsNullOrWhiteSpace(sWerbung))
                    {
                        string[] a = sWerbung.Split(';');
                        if (a.Length == 2)
                        {
                            sUrlToWerbung = a[0];
                            sUrlToSolrozaWerbung = a[1];
                        }
                    }
                }
                catch (Exception)
                {
                    sUrlToSolrozaWerbung = COMPANY_WWW;
                }
            }

            if (bServerError)
            {
                ShowFrmServerError();
                return;
            }

            // The server's list of allowed clock languages is fetched only when a UI or clock
            // language is still unset, and it is fetched before the selection dialogs below open.
            if (String.IsNullOrEmpty(_sSelLang) || String.IsNullOrWhiteSpace(_sSelLang) || String.IsNullOrEmpty(_sSelClockLang) || String.IsNullOrWhiteSpace(_sSelClockLang))
            {
                string sBgLang = _cNet.GetSettings("bglang", _cGAI._asVersion, "DE");
                if (!String.IsNullOrEmpty(sBgLang) || !String.IsNullOrWhiteSpace(sBgLang))
                {
                    string[] a = sBgLang.Split(';');
                    lstGueltigeBgSprachen = a.ToList();
                }
                else lstGueltigeBGs = lstGueltigeBGsStd;
            }

            if (String.IsNullOrEmpty(_sSelLang) || String.IsNullOrWhiteSpace(_sSelLang))
            {
                // A temporary EN language object exists only while the UI-language dialog is open;
                // when both dialogs are shown, the clock-language dialog runs with _cLang null.
                _cLang = new clsLanguage(_INI_LANG_PATH, "EN", false);
                using (frmSelLanguage frmLang = new frmSelLanguage(this))
                {
                    frmLang.ShowDialog();
                }
                _cLang = null;
            }

            if (String.IsNullOrEmpty(_sSelClockLang) || String.IsNullOrWhiteSpace(_sSelClockLang))
            {
                using (frmSelLanguage frmClockLang = new frmSelLanguage(this))
                {
                    frmClockLang.ShowDialog();
                }
            }

            listMail = new List<string>();
            CheckLangVersion = true;
            // The language file is checked and updated only when online.
            if (!bInetError && CheckForNewIniLangVersion()) UpdateLanguageFile();

            // GetEmailSettings runs after GetIniMailData and, when the server returns a mail
            // setting, writes the _sSmtp* fields itself.
            GetIniMailData();
            GetEmailSettings();
            MainFormSettings();
            SetLanguage();
            ShowFrmStart();
        }

        /// <summary>
        /// Assigning true also runs TfaInit; assigning false only stores the flag.
        /// </summary>
        private bool _bIsBg
        {
            get { return bIsBg; }
            set
            {
                bIsBg = value;
                // nach dem Auslesen der BG-Daten TFA-Daten-Arrays initialisieren
                if (value) TfaInit();
            }
        }

        /// <summary>
        /// Assigning true clears the print text and the printer-answer buffer and then starts
        /// DoPrint; assigning false only stores the flag.
        /// </summary>
        private bool _bDoPrint
        {
            get { return bDoPrint; }
            set
            {
                bDoPrint = value;
                if (value)
                {
                    sPrintText = "";
                    sRecvPrintHex = "";
                    DoPrint();
                }
            }
        }
        /// <summary>
        /// Any non-empty value, whitespace included, reapplies the UI language through SetLanguage;
        /// null or empty is only stored.
        /// </summary>
        public string _sSelLang
        {
            get { return sSelLang; }
            set
            {
                sSelLang = value;
                if (!String.IsNullOrEmpty(value) || !String.IsNullOrWhiteSpace(value))
                {
                    SetLanguage();
                }

            }
        }
        /// <summary>
        /// Each non-empty assignment reconfigures the clock dialect and the menus and then reloads
        /// FTP and time-zone data. It queries the server at least once, for tzid, so every
        /// assignment costs a network round trip.
        /// </summary>
        public string _sSelClockLang
        {
            get { return sSelClockLang; }
            set
            {
                sSelClockLang = value;
                if (!String.IsNullOrEmpty(value) || !String.IsNullOrWhiteSpace(value))
                {

                    mnuAllgemein.Visible = true;
                    mnuSetTimeZone.Visible = false;
                    // The time-shift menu and group box appear only for PT and IT clocks, compared
                    // without regard to case through ToUpper.
                    if (value.ToUpper() != "PT" && value.ToUpper() != "IT")
                    {
                        mnuTimeShift.Visible = false;
                        gbPtTs.Visible = false;
                    }
                    else
                    {
                        mnuTimeShift.Visible = true;
                        gbPtTs.Visible = true;
                    }

                    SetStatusTimeShift();

                    sTimeZoneId = _cNet.GetSettings("tzid", _cGAI._asVersion, _sSelClockLang);

                    // A SERVERERROR answer raises bServerError, which makes the GetFtpSettings
                    // call at the end of this setter return early.
                    if (sTimeZoneId == "SERVERERROR") bServerError = true;

                    // wenn nicht DE - Befehlscodes der Uhr anpassen
                    if (value.ToUpper() != "DE")
                    {
                        _GETBGZUECHTER = "B0";
                        _GETBGZUECHTERNR = "BE";
                        _GETBGVERSION = "F5";
                        _GETBGSERNO = "B3";
                        _GETBGZEIT = "B6";
                        _GETBGFLUGDATEN = "BA";
                        _GETBGUHR = "C4";
                        _GETBGZUORDNUNG = "BF";

                        _BGFLUGDATEN_LEN = 31;
                        _BGFLUGDATEN_LEN_INT100 = 33;

                        _sIntVersion = "INT13";
                        // Every non-DE clock starts at INT13; EG, HU, US and CA switch to INT20
                        // and also hide mnuAllgemein, which was made visible at the top of this
                        // setter.
                        switch (value.ToUpper())
                        {
                            case "EG":
                            case "HU":
                            case "US":
                            case "CA":
                                _sIntVersion = "INT20";
                                mnuAllgemein.Visible = false;
                                break;
                        }

                        // US and CA also get the time-zone menu and the ids from the us_tz
                        // setting; without a non-empty answer, arrUsTimeZoneIds keeps its previous
                        // content.
                        if (value.ToUpper() == "US" || value.ToUpper() == "CA")
                        {
                            mnuSetTimeZone.Visible = true;

                            string sUsTimeZone = _cNet.GetSettings("us_tz", _cGAI._asVersion, value);
                            if (!String.IsNullOrEmpty(sUsTimeZone) || !String.IsNullOrWhiteSpace(sUsTimeZone))
                            {
                                arrUsTimeZoneIds = sUsTimeZone.Split(';');
                            }
                        }

                    }
                    else
                    {
                        // DE (again): the command codes, record length and INT version of a DE clock
                        _GETBGZUECHTER = "FA";
                        _GETBGZUECHTERNR = "F9";
                        _GETBGVERSION = "F5";
                        _GETBGSERNO = "FF";
                        _GETBGZEIT = "F7";
                        _GETBGFLUGDATEN = "FD";
                        _GETBGUHR = "F4";
                        _GETBGZUORDNUNG = "F3";
                        _BGFLUGDATEN_LEN = 69;
                        _sIntVersion = "INT13";
                    }
                    SetStatusTimeZone();

                    // Runs on every non-empty clock-language assignment, because both the ftp and
                    // the tz queries inside depend on the clock language.
                    GetFtpSettings();
                }
            }
        }
        /// <summary>
        /// Shows the clock language in two labels and picks its image by the key
        /// mc-&lt;lang&gt;.png. The key is built from _sSelClockLang, not from the value just
        /// assigned. Without a loaded _cLang, only the label is cleared.
        /// </summary>
        public string _sClockLang
        {
            get { return sClockLang; }
            set
            {
                sClockLang = value;
                if (_cLang != null)
                {
                    lblSelClockLang.Text = _cLang.slSelClockLang + " " + sClockLang;
                    lblMcLang.Text = _sClockLang;
                    var sLangMc = "mc-" + _sSelClockLang.ToLower() + ".png";
                    // mc_kl.png (default, wenn kein -bild vorhanden ist)
                    if (!ilMcLang.Images.ContainsKey(sLangMc))
                    {
                        sLangMc = "mc_kl.png";
                    }

                    // A failed image lookup is swallowed and leaves the previous image in place.
                    try
                    {
                        pbMcLang.Image = ilMcLang.Images[ilMcLang.Images.IndexOfKey(sLangMc)];
                    }
                    catch (Exception)
                    {

                    }
                }
                else lblSelClockLang.Text = "";

            }
        }

        /// <summary>
        /// Stores a shift in minutes and derives whole hours with the sign flipped. For example,
        /// 120 gives iStundenDiff -2, and -90 gives +1 because integer division drops the 30
        /// minutes. A shift of 1 to 59 minutes either way sets bMustCalc but leaves iStundenDiff at
        /// 0, and 0 clears bMustCalc.
        /// </summary>
        public int _iTimeShift
        {
            get { return iTimeShift; }
            set
            {
                iTimeShift = value;

                bMinusMinutes = false;
                bMustCalc = false;
                iStundenDiff = 0;

                string sZeit = value.ToString();

                if (sZeit != "0")
                {
                    bMustCalc = true;
                    int iZeit = 0;

                    // The minus sign is cut off before parsing, so iZeit holds the absolute value
                    // and the sign lives only in bMinusMinutes.
                    string s = sZeit;
                    if (s[0] == '-')
                    {
                        bMinusMinutes = true;
                        iZeit = 0;
                        s = s.Substring(1);
                    }

                    int.TryParse(s, out iZeit);

                    if (iZeit > 0)
                    {
                        iStundenDiff = iZeit / 60;
                        if (!bMinusMinutes) iStundenDiff = -iStundenDiff;
                    }
                    else
                    {
                        bMustCalc = false;
                    }
                }

            }
        }
        /// <summary>
        /// Upper-cases every assigned value; assigning null throws a NullReferenceException.
        /// </summary>
        public string _sSelectedKategorie
        {
            get { return sSelectedKategorie; }
            set { sSelectedKategorie = value.ToUpper(); }
        }

        private bool bCanSendTime;

        private int iTimeShift = 0;
        private int iStundenDiff = 0;
        private bool bMinusMinutes = false;
        private bool bMustCalc = false;

        /// <summary>
        /// Expects at least seven semicolon-separated fields: server, user, password, port, SSL
        /// flag, recipient and reply-to flag. Fewer fields throw inside the try and end in error
        /// 1016. Only the exact text "true" enables SSL or reply-to.
        /// </summary>
        private void GetEmailSettings()
        {
            // nicht wenn internet oder server error
            if (bInetError || bServerError) return;

            try
            {
                string sSet = _cNet.GetSettings("mail", _cGAI._asVersion, "DE");

                if (!String.IsNullOrEmpty(sSet) || !String.IsNullOrWhiteSpace(sSet))
                {
                    string[] a = sSet.Split(';');
                    _sSolrozaSmtpServer = a[0];
                    _sSolrozaSmtpUser = a[1];
                    _sSolrozaSmtpPw = a[2];
                    _sSolrozaSmtpPort = a[3];
                    _bSolrozaSmtpSsl = false;
                    if (a[4] == "true") _bSolrozaSmtpSsl = true;
                    _sSolrozaSmtpTo = a[5];
                    _bSmtpReplyTo = false;
                    if (a[6] == "true") _bSmtpReplyTo = true;

                    // The vendor account also becomes the active SMTP account, overwriting
                    // whatever the _sSmtp* fields held before.
                    _sSmtpServer = _sSolrozaSmtpServer;
                    _sSmtpUser = _sSolrozaSmtpUser;
                    _sSmtpPw = _sSolrozaSmtpPw;
                    _sSmtpPort = _sSolrozaSmtpPort;
                    _bSmtpSsl = _bSolrozaSmtpSsl;

                    a = null;
                }

            }
            catch (Exception eMail)
            {
                WriteLog(eMail.Message, "MAILSETTINGS");
                string serr = "Beim Laden der E-Mail-Einstellungen ist ein Fehler aufgetreten.";
                serr += Environment.NewLine;
                serr += "ERROR: 1016";

                MessageBox.Show("1016: " + serr, _cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the FTP host and working directory, the credentials and the time-zone list. The
        /// credentials are always requested with DE; the other two queries use the clock language.
        /// </summary>
        private void GetFtpSettings()
        {
            // nicht wenn internet oder server error
            if (bInetError || bServerError) return;
            try
            {
                sFtpUri = _cNet.GetSettings("ftp", _cGAI._asVersion, _sSelClockLang);
                if (String.IsNullOrEmpty(sFtpUri) || String.IsNullOrWhiteSpace(sFtpUri)) sFtpUri = sFtpUriStd;

                if (sFtpUri.Substring(0, 6) == "ftp://")
                {
                    sFtpUri = sFtpUri.Substring(6);// ftp:// entfernen
                    sFtpWorkingDir = sFtpUri.Substring(sFtpUri.IndexOf('/')); // alles ab / merken
                    sFtpUri = sFtpUri.Substring(0, sFtpUri.IndexOf('/')); // nur den host bis zum / behalten
                    sFtpWorkingDir = sFtpWorkingDir.Substring(1); // / entfernen
                    if (sFtpWorkingDir != "") sFtpWorkingDir = sFtpWorkingDir.Substring(0, sFtpWorkingDir.Length - 1); // abschließendes / entfernen
                }

                // The ftpvars setting is read as user;password.
                string sSet = _cNet.GetSettings("ftpvars", _cGAI._asVersion, "DE");

                if (!String.IsNullOrEmpty(sSet) || !String.IsNullOrWhiteSpace(sSet))
                {
                    string[] a = sSet.Split(';');
                    sFtpUser = a[0];
                    sFtpPw = a[1];

                    a = null;
                }

                string s = _cNet.GetSettings("tz", _cGAI._asVersion, _sSelClockLang);

                // An ERR answer leaves arrTimeZone unchanged and only shows a message box.
                if (s != "ERR") arrTimeZone = s.Split(';');
                else MessageBox.Show("Beim ermitteln der Zeitzone ist ein Fehler aufgetreten!");

            }
            catch (Exception eFtp)
            {
                WriteLog(eFtp.Message, "FTPSETTINGS");
                string serr = "Beim Laden der FTP-Einstellungen ist ein Fehler aufgetreten.";
                serr += Environment.NewLine;
                serr += "ERROR: 1011";

                MessageBox.Show("1011: " + serr, _cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the clock-read and print state: scalar fields are blanked, the four lists are
        /// replaced, and solroza is rebuilt unless bBgReadMore is set.
        /// </summary>
        private void ClearVars()
        {
            rtfPrint.Text = "";

            sRecv = ""; // BG-ANSWERS
            sPrintText = "";
            sRecvPrintHex = ""; // PRINTER ANSWERS
            // Writing the field rather than _bDoPrint bypasses the setter, so no print starts
            // here.
            bDoPrint = false;

            bIsTfa = false;
            sBgVersion = "";
            sBgTransponder = "";
            sBgSn = "";
            sBgZuechter = "";
            sBgZuechterNr = "";
            sBgZeit = "";
            sBgUhrensatz = "";
            sEinTauben = "";
            iEinTauben = 0;

            sPrintDatum = "";
            sPrintZeit = "";
            sPrintZnr = "";
            sPrintZnrSign = "";
            sPrintSerno = "";
            sPrintAnschlag = "";
            sPrintAnschlagSign = "";
            sPrintAbschlag = "";
            sPrintAbschlagSign = "";

            sFlugDatum = "";
            sFlugKw = "";

            sWdateiName = "";
            sTagErsteTaube = "";
            ClearLabels(); // Labels in der fRM Info zurücksetzen

            if (lstSatzArt3 != null)
            {
                lstSatzArt3 = null;
            }
            if (lstFlugDaten != null)
            {
                lstFlugDaten = null;
            }
            if (lstZuordnung != null)
            {
                lstZuordnung = null;
            }
            if (taube != null)
            {
                taube = null;
            }
            // These are new list instances, so any code still holding the old lists keeps their
            // old content.
            lstFlugDaten = new List<string>();
            lstZuordnung = new List<string>();
            lstSatzArt3 = new List<string>();
            taube = new List<clsTauben>();

            // solroza is replaced only when bBgReadMore is false. Otherwise its content survives
            // this reset.
            if (!bBgReadMore)
            {
                solroza = null; // Tipesklasse zurücksetzen
                solroza = new clsSolroza();
            }


            iHuEinTauben = 0;
            sHuAuflassortCode = "";
        }
    }
}
