/*
 * Runs the startup checks for the program and shows their outcome before the owning MainForm
 * continues. Load sets the title and fetches the advert image. Shown then calls SetForm, DoCheck
 * and SetStatus in that order, all on the UI thread, with DoEvents and short sleeps so progress
 * stays visible. DoCheck runs the stages in turn: internet, program hash, server settings, updater
 * and update, time zone and time servers, reference time, COM ports and file preparation. It
 * records each result as a flag on mainForm and marks each stage with a picture from imgLn and
 * imgKreis. SetStatus reads those flags back into the coloured report, and BtnOkClick lets the
 * program continue only when all five error flags are clear.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;

namespace DorvaVo
{
    public partial class frmStart : Form
    {
        /// <summary>
        /// Returns the MainForm passed to the constructor. Every handler here dereferences
        /// mainForm, so the form must be built through the MainForm constructor.
        /// </summary>
        protected MainForm MainForm
        {
            get { return mainForm; }
        }
            private MainForm mainForm;
            /// <summary>
            /// Chains to the parameterless constructor so InitializeComponent has created the
            /// controls before the owner is stored.
            /// </summary>
            public frmStart(MainForm mainForm)
            : this()
            {
                this.mainForm = mainForm;
            }
            /// <summary>
            /// Shared foreground colour for the logo, the status label and the default status text,
            /// parsed from an HTML hex string.
            /// </summary>
            public Color colorSolroza = System.Drawing.ColorTranslator.FromHtml("#00497c");
            /// <summary>
            /// Only this form's private LoadUpdateInfoFile joins updateUri and updateInfo into a
            /// download address; Check4Update uses the download on mainForm._cNet instead.
            /// </summary>
            private string updateUri = "http://www.mobil.fernabschlag.example/fernabschlag/update/";
            private string updateInfo = "info.txt";
            /// <summary>
            /// Set by BtnOkClick just before Close, so FrmStartFormClosing can tell a close through
            /// OK from any other close that reports UserClosing.
            /// </summary>
            private bool bBtnOkClick = false;
            private DateTime m_StopTime;
            public frmStart()
            {
                InitializeComponent();
                // Lets the form accept a transparent BackColor.
                this.SetStyle(ControlStyles.SupportsTransparentBackColor, true); 
            }
            /// <summary>
            /// Builds the title from the language's app name and version label and the version and
            /// build strings of _cGAI; the second assignment replaces the first. The advert image
            /// is then loaded before the form first appears.
            /// </summary>
            void FrmStartLoad(object sender, EventArgs e)
            {
                this.Text = "SOLROZA - " + mainForm._cLang.sAppName;
                this.Text = String.Format("SOLROZA - {0} .::. {1}: {2} Build: {3}",mainForm._cLang.sAppName,mainForm._cLang.sVersion,mainForm._cGAI._asVersion,mainForm._cGAI._asBuildNr);
                LoadWerbung();
            }
            /// <summary>
            /// Shown fires once the window is visible, so the progress pictures and status label
            /// can be seen while the blocking checks run. SetForm must come first to disable the
            /// buttons and lay the label over the report. DoCheck fills the mainForm flags that
            /// SetStatus then reads.
            /// </summary>
            void FrmStartShown(object sender, EventArgs e)
            {
                SetForm();
                DoCheck();
                SetStatus();
            }
            /// <summary>
            /// Replaces the designer's advert picture with an image fetched from
            /// mainForm.sUrlToWerbung. Any failure, such as an unreachable server or data that is
            /// not an image, is swallowed, and the designer picture stays. The request runs
            /// synchronously inside Load, so a slow server delays the first display of the form.
            /// </summary>
            private void LoadWerbung()
            {
                try
                {
                    string urlString = mainForm.sUrlToWerbung;
                    // Together the two tests skip a null, empty or whitespace-only address.
                    if (!String.IsNullOrEmpty(urlString) && !String.IsNullOrWhiteSpace(urlString))
                    {
                        System.Net.WebRequest request = System.Net.WebRequest.Create(urlString);
                        using (System.Net.WebResponse response = request.GetResponse())
                        {
                            using (Stream stream = response.GetResponseStream())
                            {
                                // a copy: GDI+ needs an image's stream for as long as the image lives
                                using (Image img = Image.FromStream(stream))
                                {
                                    this.imgWerbung.Image = new Bitmap(img);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        /// <summary>
        /// Places lblStatus exactly over rtfStatus and hides rtfStatus, so only the single progress
        /// line shows while DoCheck runs. All three buttons stay disabled until SetStatus calls
        /// EnableButtons, or until the error path of Check4Update enables OK.
        /// </summary>
        private void SetForm()
        {
            lblLogo.ForeColor = colorSolroza;
            lblStatus.ForeColor = colorSolroza;
            lblStatus.Location = new Point(rtfStatus.Location.X, rtfStatus.Location.Y);
            lblStatus.Size = new Size(rtfStatus.Size.Width, rtfStatus.Size.Height);
            rtfStatus.Visible = false;
            lblStatus.Text = "SOLROZA CLUB-Abschlag";
            btnSupport.Enabled = false;
            btnHelp.Enabled = false;
            btnOk.Enabled = false;
        }
        /// <summary>
        /// Writes the report as a ladder. Each check is shown only if every earlier one passed, and
        /// the first failing check prints its red message, enables the buttons and ends the report.
        /// Example: all flags clear, APPUPDATE true and COM ports present gives six lines. These
        /// are connection OK, integrity OK, update available (in red), time server OK, reference
        /// time OK and COM ports present. After a two-second pause the welcome text replaces them.
        /// </summary>
        private void SetStatus()
        {
            lblStatus.Visible = false;
            rtfStatus.Visible = true;
            rtfStatus.Text = "";
            rtfStatus.ForeColor = colorSolroza;
            string sOut = Environment.NewLine;
            // A connection failure comes first because DoCheck runs no other stage when the
            // connection test fails.
            if (mainForm.bInetError)
            {
                sOut = mainForm._cLang.sErrorInternetCon + Environment.NewLine + mainForm._cLang.sInetNeeded + Environment.NewLine + Environment.NewLine + mainForm._cLang.sErrorCloseMsg;
                AddText(rtfStatus, sOut, Color.Red);
                EnableButtons();
            }
            else
            {
                sOut = "Verbindung zum SOLROZA-Server: OK" + Environment.NewLine;
                AddText(rtfStatus, sOut, Color.Green);
                // bMd5Error is only reached once the connection has passed, which matches the
                // order in which DoCheck sets the two flags.
                if (mainForm.bMd5Error)
                {
                    sOut = mainForm._cLang.sErrorProgram + Environment.NewLine + mainForm._cLang.sErrorNewInstall + Environment.NewLine + Environment.NewLine + mainForm._cLang.sErrorCloseMsg;
                    AddText(rtfStatus, sOut, Color.Red);
                    EnableButtons();
                }
                else
                {
                    sOut = "Programmintegrität: OK" + Environment.NewLine;
                    AddText(rtfStatus, sOut, Color.Green);
                    // An available update is shown in red but does not end the report or enable
                    // the buttons; BtnOkClick does not look at APPUPDATE.
                    if (mainForm.APPUPDATE)
                    {
                        sOut = "UPDATE vorhanden: JA" + Environment.NewLine;
                        AddText(rtfStatus, sOut, Color.Red);
                    }
                    else
                    {
                        sOut = "UPDATE vorhanden: NEIN" + Environment.NewLine;
                        AddText(rtfStatus, sOut, Color.Green);
                    }

                    // DoCheck sets bSntpError when fetching the settings throws or when no time
                    // server in ntpSvr answers.
                    if (mainForm.bSntpError)
                    {
                        sOut = mainForm._cLang.sErrorSystemTime + " " + mainForm._cLang.sErrorNewInstall + Environment.NewLine + Environment.NewLine + mainForm._cLang.sErrorCloseMsg;
                        EnableButtons();
                        AddText(rtfStatus, sOut, Color.Red);
                    }
                    else
                    {
                        sOut = "Verbindung zum Zeitserver: OK" + Environment.NewLine;
                        AddText(rtfStatus, sOut, Color.Green);

                        if (mainForm.bTimeZoneError)
                        {
                            // DateTime.Now already has Local kind, so ToLocalTime returns the same
                            // value. The message pairs the system time-zone text with the current
                            // local time so the user can compare them.
                            DateTime dtNow = DateTime.Now;
                            sOut = mainForm._cLang.sMsgTimezoneError + Environment.NewLine + Environment.NewLine + mainForm.sSystemTimeZone + Environment.NewLine + dtNow.ToLocalTime().ToString() + Environment.NewLine + Environment.NewLine + mainForm._cLang.sErrorCloseMsg;
                            EnableButtons();
                            AddText(rtfStatus, sOut, Color.Red);
                        }
                        else
                        {
                            // Only OK is enabled and the method returns at once. Help and support
                            // stay disabled, the COM-port line and the welcome text are not shown,
                            // and BtnOkClick will exit the application because bRefTimeError is
                            // set.
                            if (mainForm.bRefTimeError)
                            {
                                sOut = mainForm._cLang.sMsgRefTimeError+ Environment.NewLine + Environment.NewLine + mainForm._cLang.sErrorCloseMsg;
                                AddText(rtfStatus, sOut, Color.Red);
                                btnOk.Enabled = true;
                                return;
                            }
                            else
                            {
                                sOut = "Referenzzeit: OK" + Environment.NewLine;
                                AddText(rtfStatus, sOut, Color.Green);
                            }
                            // Enumerates the COM ports a second time, independent of DoCheck's
                            // result. A missing port is shown in red, but no flag is set and OK
                            // still proceeds.
                            clsComPort ccp = new clsComPort();
                            if (ccp.GetAvailableComPorts())
                            {
                                sOut = "COM-Ports vorhanden: JA" + Environment.NewLine;
                                AddText(rtfStatus, sOut, Color.Green);
                            }
                            else
                            {
                                sOut = "COM-Ports vorhanden: NEIN" + Environment.NewLine;
                                AddText(rtfStatus, sOut, Color.Red);
                            }
                            // Blocks the UI thread for two seconds, then swaps the list for the
                            // welcome label and enables the buttons.
                            System.Threading.Thread.Sleep(2000);
                            rtfStatus.Visible = false;
                            lblStatus.Visible = true;
                            lblStatus.Text = mainForm._cLang.sWelcome;
                            EnableButtons();
                        }
                    }
                }
            }
        }
        private void EnableButtons()
        {
            btnOk.Enabled = true;
            btnHelp.Enabled = true;
            btnSupport.Enabled = true;
        }
        /// <summary>
        /// Appends the text, then selects exactly the appended range and colours it, so earlier
        /// runs keep their own colours. Example: with TextLength 20, appending 10 characters
        /// selects positions 20 to 29. The selection is left on the new text.
        /// </summary>
        private void AddText(RichTextBox rtb, String txt, Color col)
        {
            var start = rtb.TextLength;
            rtb.AppendText(txt);
            rtb.Select(start, txt.Length);
            rtb.SelectionColor = col;
        }
        /// <summary>
        /// Colours the appended text with the box's current ForeColor, which SetStatus sets to
        /// colorSolroza.
        /// </summary>
        private void AddText(RichTextBox rtb, String txt)
        {
            AddText(rtb, txt, rtb.ForeColor);
        }
        /// <summary>
        /// Runs the stages in order. Before each stage the connecting line picture is set to imgLn
        /// index 1 (key "ln_blue.png"), and after it the stage's circle shows its ok or err image.
        /// A failed connection test only sets bInetError, and a failed hash only sets bMd5Error;
        /// every later stage is skipped and its pictures keep their designer images.
        /// </summary>
        private void DoCheck()
        {
            // Reset so reference time is checked only when LadeEinstellungen receives a tolerance
            // other than -1.
            mainForm.bCheckReferenzZeit = false;
            // Falls back to a fixed host when no check address is configured.
            if ((String.IsNullOrEmpty(mainForm.sCheckUrl) || String.IsNullOrWhiteSpace(mainForm.sCheckUrl)))
            {
                mainForm.sCheckUrl = "www.fernabschlag.example";
            }
            lblStatus.Text = mainForm._cLang.sCheckInternetCon;
            pbLn1.Image = imgLn.Images[1];
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);
            if (mainForm._cNet.CheckInternetConnection(mainForm.sCheckUrl, 3, 3000))
            {
                mainForm._cNet.CheckHttps();    // check proxy
                // Both flags are cleared here; the hash result below sets bMd5Error again if the
                // check fails.
                mainForm.bMd5Error = false;
                mainForm.bInetError = false;
                // Index 4 is the key "kreis_net_ok.png" and index 5, used on failure, is
                // "kreis_net_err.png".
                pbK1.Image = imgKreis.Images[4];
                pbLn2.Image = imgLn.Images[1];
                lblStatus.Text = mainForm._cLang.sCheckProgram;
                Application.DoEvents();
                System.Threading.Thread.Sleep(300);
                bool bMd5Ok = CheckMD5();
                if (bMd5Ok)
                {
                    // Index 1 is "kreis_integrity_ok.png"; index 2 marks a failed hash.
                    pbK2.Image = imgKreis.Images[1];
                    mainForm.bMd5Error = false;
                    Application.DoEvents();
                    // The lists and the reference-time tolerance are fetched only after the hash
                    // has been accepted.
                    LadeEinstellungen();
                    
                    // bSftpError is cleared here without any connection attempt.
                    mainForm.bSftpError = false;
                    pbLn3.Image = imgLn.Images[1];
                    lblStatus.Text = mainForm._cLang.sCheckUpdater;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                    // Check4Update runs only when CheckUpdaterExists reports the updater in place.
                    // Otherwise the circle gets index 8, "kreis_update_err.png", the same image
                    // that marks an available update.
                    if (CheckUpdaterExists())
                    {
                        lblStatus.Text = mainForm._cLang.sCheckForUpdates;
                        Application.DoEvents();
                        // When the user accepts an update, this call closes the form, starts the
                        // updater and calls Application.Exit.
                        Check4Update();

                        if (mainForm.APPUPDATE)
                        {
                            pbK3.Image = imgKreis.Images[8];
                        }
                        else
                        {
                            pbK3.Image = imgKreis.Images[7];
                        }
                    }
                    else
                    {
                        pbK3.Image = imgKreis.Images[8];
                    }

                    pbLn4.Image = imgLn.Images[1];
                    lblStatus.Text = mainForm._cLang.sCheckSystemTime;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                    try
                    {
                        // An "ERR" reply selects the standard server list, and any exception
                        // during either request sets bSntpError. Split on ';' yields one entry per
                        // server, so "a;b" gives two names.
                        String sNtpSvrs = mainForm._cNet.GetSettings("ntp", mainForm._cGAI._asVersion, mainForm._sSelClockLang);
                        if (sNtpSvrs != "ERR")
                        {
                            mainForm.ntpSvr = sNtpSvrs.Split(';');
                        }
                        else
                        {
                            mainForm.ntpSvr = mainForm.ntpSvrStd;
                        }

                        // On an "ERR" reply for the time zones, arrTimeZone keeps its previous
                        // value and only a message is shown.
                        String sTimeZones = mainForm._cNet.GetSettings("tz", mainForm._cGAI._asVersion, mainForm._sSelClockLang);
                        if (sTimeZones != "ERR")
                        {
                            mainForm.arrTimeZone = sTimeZones.Split(';');
                        }
                        else
                        {
                            MessageBox.Show(mainForm._cLang.sErrCheckTimezone);
                        }
                    }
                    catch (Exception)
                    {
                        mainForm.bSntpError = true;
                    }
                    // Outside "US" and "CA" the system time zone is checked automatically. For
                    // those two regions the user picks a zone in frmSelZeitZone, but only when
                    // none is stored yet.
                    if (mainForm._sSelClockLang != "US" && mainForm._sSelClockLang != "CA")
                    {
                        lblStatus.Text = mainForm._cLang.sMsgCheckTimezone;
                        if (!mainForm.CheckTimeZone())
                        {
                            mainForm.bTimeZoneError = true;
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(mainForm.sTimeZoneSelected) || String.IsNullOrWhiteSpace(mainForm.sTimeZoneSelected))
                        {
                            using (frmSelZeitZone form = new frmSelZeitZone(mainForm))
                            {
                                form.ShowDialog();
                            }
                        }
                    }
                    lblStatus.Text = "";
                    lblStatus.Text = mainForm._cLang.sCheckSystemTime;
                    // CheckZeitServer tries every server in ntpSvr in order. This stage only ever
                    // sets bSntpError and never clears it.
                    if (!CheckZeitServer())
                    {
                        mainForm.bSntpError = true;
                    }

                    // Without a tolerance from the server, bRefTimeError keeps its current value.
                    if (mainForm.bCheckReferenzZeit)
                    {
                        if (!mainForm.CheckReferenzZeit())
                        {
                            mainForm.bRefTimeError = true;
                        }
                        else
                        {
                            mainForm.bRefTimeError = false;
                        }
                    }

                    // Index 10 is "kreis_time_ok.png" and index 11 is "kreis_time_err.png".
                    if (!mainForm.bSntpError)
                    {
                       pbK4.Image = imgKreis.Images[10];
                    }
                    else
                    {
                       pbK4.Image = imgKreis.Images[11];
                    }

                    pbLn5.Image = imgLn.Images[1];
                    lblStatus.Text = "COM-Ports werden geprüft ...";
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                    // Index 13 is "kreis_com_ok.png" and index 14 is "kreis_com_err.png". Missing
                    // ports change only the picture.
                    clsComPort ccp = new clsComPort();
                    if (ccp.GetAvailableComPorts())
                    {
                        pbK5.Image = imgKreis.Images[13];
                    }
                    else
                    {
                        pbK5.Image = imgKreis.Images[14];
                    }
                    // Copies the prepared files once. The final line picture then marks the end of
                    // all stages.
                    Vorbereiten();
                    pbLn6.Image = imgLn.Images[1];
                    lblStatus.Text = "";
                }
                else
                {
                    // From here on, no settings, update, time or COM-port stage runs, so the flags
                    // of those stages keep their earlier values.
                    mainForm.bMd5Error = true;
                    pbK2.Image = imgKreis.Images[2];
                }
            }
            else
            {
                mainForm.bInetError = true;
                pbK1.Image = imgKreis.Images[5];
            }
        }


        /// <summary>
        /// Runs the same stages as DoCheck with the first two swapped: the hash check uses pbK1 and
        /// the connection uses pbK2. It also tests the SFTP connection and sets the time through
        /// SetNtpZeit, which uses only the first server, where DoCheck uses CheckZeitServer.
        /// </summary>
        private void DoCheck_ORG()
        {
            mainForm.bCheckReferenzZeit = false;
            if ((String.IsNullOrEmpty(mainForm.sCheckUrl) || String.IsNullOrWhiteSpace(mainForm.sCheckUrl)))
            {
                mainForm.sCheckUrl = "www.fernabschlag.example";
            }
            lblStatus.Text = mainForm._cLang.sCheckProgram;
            pbLn1.Image = imgLn.Images[1];
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);
            bool bMd5Ok = CheckMD5();
            if (bMd5Ok)
            {
                mainForm.bMd5Error = false;
                pbK1.Image = imgKreis.Images[1];
                pbLn2.Image = imgLn.Images[1];
                lblStatus.Text = mainForm._cLang.sCheckInternetCon;
                Application.DoEvents();
                System.Threading.Thread.Sleep(300);
                if (mainForm._cNet.CheckInternetConnection(mainForm.sCheckUrl, 3, 3000))
                {
                    mainForm.bInetError = false;
                    LadeEinstellungen();
                    if (CheckSFtpVerbindung())
                    {
                        mainForm.bSftpError = false;
                    }
                    else
                    {
                        mainForm.bSftpError = true;
                    }
                    pbK2.Image = imgKreis.Images[4];
                    pbLn3.Image = imgLn.Images[1];
                    lblStatus.Text = mainForm._cLang.sCheckUpdater;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                    if (CheckUpdaterExists())
                    {
                        lblStatus.Text = mainForm._cLang.sCheckForUpdates;
                        Application.DoEvents();
                        Check4Update();

                        if (mainForm.APPUPDATE)
                        {
                            pbK3.Image = imgKreis.Images[8];
                        }
                        else
                        {
                            pbK3.Image = imgKreis.Images[7];
                        }
                    }
                    else
                    {
                        pbK3.Image = imgKreis.Images[8];
                    }

                    pbLn4.Image = imgLn.Images[1];
                    lblStatus.Text = mainForm._cLang.sCheckSystemTime;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                    try
                    {

                        String sNtpSvrs = mainForm._cNet.GetSettings("ntp", mainForm._cGAI._asVersion, mainForm._sSelClockLang);
                        if (sNtpSvrs != "ERR")
                        {
                            mainForm.ntpSvr = sNtpSvrs.Split(';');
                        }
                        else
                        {
                            mainForm.ntpSvr = mainForm.ntpSvrStd;
                        }

                        String sTimeZones = mainForm._cNet.GetSettings("tz", mainForm._cGAI._asVersion, mainForm._sSelClockLang);
                        if (sTimeZones != "ERR")
                        {
                            mainForm.arrTimeZone = sTimeZones.Split(';');
                        }
                        else
                        {
                            MessageBox.Show(mainForm._cLang.sErrCheckTimezone);
                        }
                    }
                    catch (Exception)
                    {
                        mainForm.bSntpError = true;
                    }
                    if (mainForm._sSelClockLang != "US" && mainForm._sSelClockLang != "CA")
                    {
                        lblStatus.Text = mainForm._cLang.sMsgCheckTimezone;
                        if (!mainForm.CheckTimeZone())
                        {
                            mainForm.bTimeZoneError = true;
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(mainForm.sTimeZoneSelected) || String.IsNullOrWhiteSpace(mainForm.sTimeZoneSelected))
                        {
                            using (frmSelZeitZone form = new frmSelZeitZone(mainForm))
                            {
                                form.ShowDialog();
                            }
                        }
                    }
                    lblStatus.Text = "";
                    lblStatus.Text = mainForm._cLang.sCheckSystemTime;
                    // SetNtpZeit reports a failure itself and also sets bSntpError.
                    if (!SetNtpZeit())
                    {
                        mainForm.bSntpError = true;
                    }
                    lblStatus.Text = "";

                    if (mainForm.bCheckReferenzZeit)
                    {
                        if (!mainForm.CheckReferenzZeit())
                        {
                            mainForm.bRefTimeError = true;
                        }
                        else
                        {
                            mainForm.bRefTimeError = false;
                        }
                    }

                    if (!mainForm.bSntpError)
                    {
                        pbK4.Image = imgKreis.Images[10];
                    }
                    else
                    {
                        pbK4.Image = imgKreis.Images[11];
                    }

                    pbLn5.Image = imgLn.Images[1];
                    lblStatus.Text = "COM-Ports werden geprüft ...";
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(300);
                    clsComPort ccp = new clsComPort();
                    if (ccp.GetAvailableComPorts())
                    {
                        pbK5.Image = imgKreis.Images[13];
                    }
                    else
                    {
                        pbK5.Image = imgKreis.Images[14];
                    }
                    Vorbereiten();
                    pbLn6.Image = imgLn.Images[1];
                    lblStatus.Text = "";
                }
                else
                {
                    mainForm.bInetError = true;
                    pbK2.Image = imgKreis.Images[5];
                }

            }
            else
            {
                mainForm.bMd5Error = true;
                pbK1.Image = imgKreis.Images[2];
            }
        }
        /// <summary>
        /// Runs only while bHaveCopyUhrenstreifen is false. It copies the files from _BUDIR under
        /// _PATH2WD into _TFADIR under _PATHTOMYDOCUMENTS. A missing source folder counts as done,
        /// and a failed copy or an exception leaves the flag false. WriteCopyUhrenstreifenToIni
        /// runs after every attempt, whatever the outcome.
        /// </summary>
        private void Vorbereiten()
        {
            if (!mainForm.bHaveCopyUhrenstreifen)
            {
                lblStatus.Text = mainForm._cLang.sWirdVorbereitet;
                Application.DoEvents();
                clsFileHelper cFileHelper = new clsFileHelper();
                try
                {
                    String sBuDir = Path.Combine(mainForm._PATH2WD, mainForm._BUDIR);
                    if (cFileHelper.CheckDirectoryExists(sBuDir, false))
                    {
                        String sEndPath = Path.Combine(mainForm._PATHTOMYDOCUMENTS, mainForm._TFADIR);
                        if (cFileHelper.CopyFilesFromTo(sBuDir, sEndPath))
                        {
                            mainForm.bHaveCopyUhrenstreifen = true;
                        }
                        else
                        {
                            mainForm.bHaveCopyUhrenstreifen = false;
                        }
                    }
                    else
                    {
                        mainForm.bHaveCopyUhrenstreifen = true;
                    }

                }
                catch (Exception)
                {
                    mainForm.bHaveCopyUhrenstreifen = false;
                }
                finally
                {
                    cFileHelper = null;
                }
                mainForm.WriteCopyUhrenstreifenToIni();
            }
        }

        /// <summary>
        /// Fetches four settings from the server, each with its own fallback. These are the valid
        /// BG list, the BG languages, the help address and the reference-time tolerance.
        /// </summary>
        private void LadeEinstellungen()
        {
            String sBgs = mainForm._cNet.GetSettings("bg", mainForm._cGAI._asVersion, "DE");
            // a failed request ("ERROR", "SERVERERROR") gives no list: the standard list is used
            if (sBgs != "ERROR" && sBgs != "SERVERERROR" && (!String.IsNullOrEmpty(sBgs) || !String.IsNullOrWhiteSpace(sBgs)))
            {
                String[] sarrBgs = sBgs.Split(';');
                // OfType<String> over a string array keeps every element; ToList turns it into the
                // list the rest of the program reads.
                mainForm.lstGueltigeBGs = sarrBgs.OfType<String>().ToList();
            }
            else
            {
                mainForm.lstGueltigeBGs = mainForm.lstGueltigeBGsStd;
            }
            // Strips every space from each entry, whether the list came from the server or from
            // the standard list.
            for (int i = 0; i < mainForm.lstGueltigeBGs.Count; i++)
            {
                mainForm.lstGueltigeBGs[i] = mainForm.lstGueltigeBGs[i].Replace(" ", "");
            }

            String sBgSprachen = mainForm._cNet.GetSettings("bglang", mainForm._cGAI._asVersion, "DE");
            // No fallback here: on a failed request lstGueltigeBgSprachen keeps its previous
            // value.
            if (sBgSprachen != "ERROR" && sBgSprachen != "SERVERERROR" && (!String.IsNullOrEmpty(sBgSprachen) || !String.IsNullOrWhiteSpace(sBgSprachen)))
            {
                String[] sarrBgSprachen = sBgSprachen.Split(';');
                mainForm.lstGueltigeBgSprachen = sarrBgSprachen.OfType<String>().ToList();
            }

            mainForm.sHelpUrl = mainForm._cNet.GetSettings("help", mainForm._cGAI._asVersion, "DE");
            // Accepts "err" in any case, "ERROR", "SERVERERROR" and blank replies as failures and
            // uses stdHelpUrl instead.
            if (mainForm.sHelpUrl.ToLower() == "err" || mainForm.sHelpUrl == "ERROR" || mainForm.sHelpUrl == "SERVERERROR" || String.IsNullOrEmpty(mainForm.sHelpUrl) || String.IsNullOrWhiteSpace(mainForm.sHelpUrl))
            {
                mainForm.sHelpUrl = mainForm.stdHelpUrl;
            }
            // This request passes _sSelClockLang where the others pass the version string.
            String sRef = mainForm._cNet.GetSettings("ref", mainForm._sSelClockLang, "DE");
            int iRef = 0;
            // without a number from the server the check keeps its built-in tolerance
            if (!int.TryParse(sRef, out iRef)) iRef = mainForm.iMaxRefTimeDiff;
            // Example: "120" turns the check on with a tolerance of 120, "-1" turns it off, and
            // "abc" turns it on with the current iMaxRefTimeDiff.
            if (iRef == -1)
            {
                mainForm.bCheckReferenzZeit = false;
            }
            else
            {
                mainForm.bCheckReferenzZeit = true;
                mainForm.iMaxRefTimeDiff = iRef;
            }
        }
        /// <summary>
        /// First deletes an older updater file from _APPPATH, ignoring failures. If UPDATER is
        /// missing in _APPPATH but present beside the running assembly, it copies it across and
        /// returns whether the copy worked. In every other case it returns true, including when
        /// neither file exists. Check4Update then tests the file itself and treats its absence as
        /// no update.
        /// </summary>
        private bool CheckUpdaterExists()
        {
            bool bRet = false;
            String filePathDest = Path.Combine(mainForm._APPPATH, mainForm.UPDATER);
            String filePathSour = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), mainForm.UPDATER);
            String sOldUpdater = Path.Combine(mainForm._APPPATH, "MelvaTixr.exe");
            if (File.Exists(sOldUpdater))
            {
                // alte Updater-Exe löschen -- umbenannt in DorvaVoUpdater.exe
                try
                {
                    File.Delete(sOldUpdater);
                }
                catch (Exception)
                {
                }
            }
            if ((!File.Exists(filePathDest)) && (File.Exists(filePathSour)))
            {
                try
                {
                    // The overwrite flag only matters if the file appears between the existence
                    // test and the copy.
                    File.Copy(filePathSour, filePathDest, true);
                    bRet = true;
                }
                catch (Exception)
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Decides whether an update exists and, if the user agrees, launches the updater and
        /// exits. Without the updater file APPUPDATE is forced to false. Otherwise APPUPDATE is
        /// only ever set true here.
        /// </summary>
        private void Check4Update()
        {
            String sUpd = Path.Combine(mainForm._APPPATH, mainForm.UPDATER);
            if (!File.Exists(sUpd))
            {
                mainForm.APPUPDATE = false;
                return;
            }
            String sInstalledVer = mainForm._cGAI._asVersion.Substring(mainForm._cGAI._asVersion.IndexOf(':') + 1).Trim();
            try
            {
                String[] sUpDate = mainForm._cNet.CheckUpdate();
                // Element 0 is the server's version, where "0.0.0" means no version; element 1 is
                // passed on to the updater as the info argument.
                String sNeuVer = sUpDate[0];
                if (sNeuVer != "0.0.0")
                {
                    mainForm.APPNEUVER = sNeuVer;
                    // compared part by part: 3.10.0.0 is higher than 3.9.0.0
                    Version localVer;
                    Version onlineVer;
                    // If either side fails to parse, no update is flagged.
                    if (Version.TryParse(sInstalledVer, out localVer) && Version.TryParse(sNeuVer, out onlineVer))
                    {
                        if (localVer < onlineVer)
                        {
                            mainForm.APPUPDATE = true;
                        }
                    }
                }

                if (mainForm.APPUPDATE)
                {
                    // Downloads the info file into _APPPATH before frmUpdate opens.
                    mainForm._cNet.LoadUpdateInfoFile(mainForm._APPPATH);
                    using (frmUpdate form = new frmUpdate(mainForm))
                    {
                        // Only DialogResult.Yes records the wish to update and closes this form.
                        // Any other answer continues the startup checks.
                        if (form.ShowDialog(this) == DialogResult.Yes)
                        {
                            mainForm.bWantUpdate = true;
                            this.Close();
                        }
                    }
                    if (mainForm.bWantUpdate)
                    {
                        try
                        {
                            // Each argument becomes one space-separated token with a leading '-',
                            // so spaces in the name and path are replaced by '*'. Example: an app
                            // path "C:\Program Files\X" is passed as "-C:\Program*Files\X".
                            String sAppName = mainForm.APPNAME.Replace(" ", "*");
                            String sAppPath = mainForm._APPPATH.Replace(" ", "*");
                            String sUpdateUrl = mainForm._cNet.GetUrl(mainForm._cNet.updateUri);
                            String sExeName = "setup.exe";
                            String sApNeuVer = sUpDate[0];
                            String sInfo = sUpDate[1];
                            String stxCommand = "-" + sAppName + " -" + sAppPath + " -" + sUpdateUrl + " -" + sExeName + " -" + sApNeuVer + " -" + sInfo + " -" + mainForm._sSelLang; 

                            System.Diagnostics.Process.Start(sUpd, stxCommand);
                            Application.Exit();
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Das Update konnte nicht gestartet werden!", "FEHLER", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while fetching or comparing versions ends here. The message is shown
                // and OK is enabled so the user can leave the form.
                MessageBox.Show("Das Update konnte nicht ausgeführt werden." + System.Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnOk.Enabled = true;
            }
        }

 

        /// <summary>
        /// Downloads updateUri plus updateInfo into _APPPATH, replacing any existing file. It sends
        /// fixed Accept and User-Agent headers and returns false on any failure. The WebClient is
        /// disposed in finally on both paths.
        /// </summary>
        private bool LoadUpdateInfoFile()
        {
            bool bRet = false;
            String sFlInfo = updateInfo;
            String sPath = Path.Combine(mainForm._APPPATH, sFlInfo);
            String filename = sFlInfo;
            String strURL = null;
            strURL = updateUri + filename;
            WebClient wClient = new WebClient();
            try
            {
                Uri urll = new Uri(strURL);
                wClient.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
                wClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 10.6; Windows NT 6.1; Trident/5.0; InfoPath.2; SLCC1; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET CLR 2.0.50727) 3gpp-gba UNTRUSTED/1.0");
                wClient.DownloadFile(urll, sPath);
                bRet = true;
            }
            catch (Exception)
            {
                bRet = false;
            }
            finally
            {
                wClient.Dispose();
            }
            return bRet;
        }
        /// <summary>
        /// Connects only to ntpSvr[0]. On failure it shows a message, sets bSntpError and returns
        /// false.
        /// </summary>
        private bool SetNtpZeit()
        {
            clsSNTPClient cSntp = new clsSNTPClient(mainForm.ntpSvr[0]);
            try
            {
                cSntp.Connect(6000, true);
            }
            catch(Exception)
            {
                MessageBox.Show("Fehler bei der Verbindung zum Zeitserver.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                mainForm.bSntpError = true;
                return false;
            }
            finally
            {
                cSntp = null;
            }
            return true;
        }

        /// <summary>
        /// Tries the servers in order and stops calling SetNtpZeit after the first success, storing
        /// that index in _iUsedTimeServer. Example: with three servers, where the first fails and
        /// the second succeeds, _iUsedTimeServer becomes 1 and the third is not tried. An empty
        /// list, or no answer at all, shows a message and returns false.
        /// </summary>
        private bool CheckZeitServer()
        {
            bool bConnected = false;
            for (int j = 0; j < mainForm.ntpSvr.Length; j++)
            {
                if (!bConnected)
                {
                    Application.DoEvents();
                    if (mainForm.SetNtpZeit(j, 3, 6000))
                    {
                        bConnected = true;
                        mainForm._iUsedTimeServer = j;
                    }
                }
            }
            if (!bConnected)
            {
                MessageBox.Show("Verbindung zum Zeitserver konnte nicht hergestellt werden!", "FEHLER", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return bConnected;
        }

        /// <summary>
        /// Hashes the running executable with MD5 and writes the 16 bytes as 32 hex characters in
        /// upper case. CalcMd5FromMd5 then hashes that text again, and the result must equal the
        /// value the server gives for the current version. A mismatch passes only in debug mode.
        /// Any exception shows a message and returns false.
        /// </summary>
        private bool CheckMD5()
        {
            try
            {
                var md5 = new MD5CryptoServiceProvider();
                var stream = new FileStream(Process.GetCurrentProcess().MainModule.FileName, FileMode.Open, FileAccess.Read);
                md5.ComputeHash(stream);
                stream.Close();

                var sb = new StringBuilder();
                for (var i = 0; i < md5.Hash.Length; i++)
                {
                    // "x2" writes each byte as two hex digits, so byte 0x0A becomes "0a" before
                    // the string is upper-cased.
                    sb.Append(md5.Hash[i].ToString("x2"));
                }
                string smd = sb.ToString().ToUpperInvariant();
                smd = CalcMd5FromMd5(smd);  // Compatible Check für alten App-Code
                if (CheckMD5OnServer(smd))
                {
                    return true;
                }
                else
                {
                    if (mainForm._cHelp.IsDebug())
                    {
                        return true;    // Bei Debug-Modus den MD5-test ignorieren!
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler bei der Programmintegrität." + System.Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return false;
        }
        /// <summary>
        /// Encodes the hex text as UTF-7 bytes, hashes them with MD5 and returns the hash as
        /// upper-case hex. On an exception it shows a message and returns "-1".
        /// </summary>
        private string CalcMd5FromMd5(String smd)
        {
            var md5 = new MD5CryptoServiceProvider();
            var sBuild = new StringBuilder();
            try
            {
                byte[] aa = System.Text.Encoding.UTF7.GetBytes(smd);
                md5.ComputeHash(aa);
                for (int i = 0; i < md5.Hash.Length; i++)
                {
                    sBuild.Append(md5.Hash[i].ToString("x2"));
                }
                return sBuild.ToString().ToUpperInvariant();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler bei der Kompatibilitätsprüfung (002)." + System.Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return "-1";
            }
            finally
            {
                md5 = null;
                sBuild = null;
            }
        }
        private bool CheckMD5OnServer(String md)
        {
            // An exact, case-sensitive comparison with the value from _cNet.GetMD5 for the
            // installed version.
            if (mainForm._cNet.GetMD5(mainForm._cGAI._asVersion) == md)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Form.Close called from code also reports UserClosing, so this test alone cannot tell
        /// code from the window's close box. Only BtnOkClick sets bBtnOkClick before Close. Every
        /// other close, including the one in Check4Update, also sets bFrmStartXClick on mainForm.
        /// </summary>
        private void FrmStartFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!bBtnOkClick)
                {
                    mainForm.bFrmStartXClick = true;
                }
            }
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            // Appends the help page query to sHelpUrl with the selected language in upper case, so
            // "de" becomes "lang=DE". sHelpUrl must therefore end where the page name can follow
            // directly.
            String sNewUrl = mainForm.sHelpUrl + "index.php?mod=tfa&lang=" + mainForm._sSelLang.ToUpper();
            mainForm.LoadHelp(sNewUrl);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // All five error flags must be clear to continue; update availability and COM ports
            // play no part. Any set flag exits the application instead of closing the form.
            if (!mainForm.bInetError && !mainForm.bMd5Error && !mainForm.bSntpError && !mainForm.bTimeZoneError && !mainForm.bRefTimeError)
            {
                bBtnOkClick = true;
                this.Close();
            }
            else
            {
                Application.Exit();
            }
        }

        private void BtnSupportClick(object sender, EventArgs e)
        {
            mainForm.OpenSupport();
        }
        /// <summary>
        /// Works only when mainForm holds no SFTP object. It creates one, connects and disconnects
        /// as a test, then sets _cSftp back to null so no session is left behind. Any exception
        /// returns false.
        /// </summary>
        private bool CheckSFtpVerbindung()
        {
            bool bRet = false;
            try
            {
                if (mainForm._cSftp == null)
                {
                    mainForm._cSftp = new ClsSFtp("online.fernabschlag.example", "<SFTP_USER>", "<SFTP_PASSWORD>", mainForm.sFtpWorkingDir);
                    if (mainForm._cSftp.SFTP_CONNECT())
                    {
                        mainForm._cSftp.SFTP_DISCONNECT();
                        bRet = true;
                    }
                    mainForm._cSftp = null;
                }
            }
            catch (Exception)
            {
            }
            return bRet;
        }

        private void imgWerbung_Click(object sender, EventArgs e)
        {
            // Opens sUrlToSolrozaWerbung through the shell and ignores any failure.
            String sUrl = mainForm.sUrlToSolrozaWerbung;
            try
            {
                mainForm._cHelp.OpenWithShell(sUrl);
            }
            catch(Exception)
            {
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }
    }
}
