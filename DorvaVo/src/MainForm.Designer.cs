namespace DorvaVo
{
    partial class MainForm
    {
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mnuDatei = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuComPort = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAllgemein = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTimeShift = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetTimeZone = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUhrenstreifen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowUhrenstreifen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHilfe = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOnlineHilfe = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLiesMich = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSolrozaDe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.tsInet = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsComPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsComPortStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsBg = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsZeit = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblLogo = new System.Windows.Forms.Label();
            this.lblSelClockLang = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pbLn1 = new System.Windows.Forms.PictureBox();
            this.gbInfo = new System.Windows.Forms.GroupBox();
            this.pnlAllInfo = new System.Windows.Forms.Panel();
            this.pbNet = new System.Windows.Forms.PictureBox();
            this.lblNetStatus = new System.Windows.Forms.Label();
            this.pbCom = new System.Windows.Forms.PictureBox();
            this.lblComStatus = new System.Windows.Forms.Label();
            this.pbMc = new System.Windows.Forms.PictureBox();
            this.lblMcStatus = new System.Windows.Forms.Label();
            this.pbMcLang = new System.Windows.Forms.PictureBox();
            this.lblMcLang = new System.Windows.Forms.Label();
            this.pnlAktInfo = new System.Windows.Forms.Panel();
            this.lblAkt = new System.Windows.Forms.Label();
            this.pBarAkt = new System.Windows.Forms.ProgressBar();
            this.btnBgNotFound = new System.Windows.Forms.Button();
            this.imgBgSo = new System.Windows.Forms.PictureBox();
            this.gbBgInfo = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lBgVer = new System.Windows.Forms.Label();
            this.lblBgVer = new System.Windows.Forms.Label();
            this.lBgSn = new System.Windows.Forms.Label();
            this.lblBgSn = new System.Windows.Forms.Label();
            this.lBgBreeder = new System.Windows.Forms.Label();
            this.lblBgZuechter = new System.Windows.Forms.Label();
            this.lBgBreederId = new System.Windows.Forms.Label();
            this.lblBgZuechterNr = new System.Windows.Forms.Label();
            this.lBgAllocateNo = new System.Windows.Forms.Label();
            this.lblBgZuordnung = new System.Windows.Forms.Label();
            this.gbAbschlagInfo = new System.Windows.Forms.GroupBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.lKnockOffTime = new System.Windows.Forms.Label();
            this.lblAnschlag = new System.Windows.Forms.Label();
            this.lCloseKnockOff = new System.Windows.Forms.Label();
            this.lblSolrozaAbschlag = new System.Windows.Forms.Label();
            this.lGpsKnockOff = new System.Windows.Forms.Label();
            this.lblGpsAbschlag = new System.Windows.Forms.Label();
            this.lTimeDiff = new System.Windows.Forms.Label();
            this.lblUhrDiff = new System.Windows.Forms.Label();
            this.gbPtTs = new System.Windows.Forms.GroupBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblTsInfo = new System.Windows.Forms.Label();
            this.nupTimeShift = new System.Windows.Forms.NumericUpDown();
            this.lblMinuten = new System.Windows.Forms.Label();
            this.btnSetTs = new System.Windows.Forms.Button();
            this.rbUseUtc = new System.Windows.Forms.RadioButton();
            this.rbUseLocal = new System.Windows.Forms.RadioButton();
            this.gbPrint = new System.Windows.Forms.GroupBox();
            this.rtfPrint = new System.Windows.Forms.RichTextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbPrintPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintMail = new System.Windows.Forms.ToolStripButton();
            this.tsbPrintClose = new System.Windows.Forms.ToolStripButton();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSendTime = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerMs = new System.Windows.Forms.Timer(this.components);
            this.timerSendTime = new System.Windows.Forms.Timer(this.components);
            this.timerTimeOut = new System.Windows.Forms.Timer(this.components);
            this.timerMail = new System.Windows.Forms.Timer(this.components);
            this.ilInfo = new System.Windows.Forms.ImageList(this.components);
            this.ilSBar = new System.Windows.Forms.ImageList(this.components);
            this.ilPrint = new System.Windows.Forms.ImageList(this.components);
            this.ilMcLang = new System.Windows.Forms.ImageList(this.components);
            this.ilLang = new System.Windows.Forms.ImageList(this.components);
            this.ilMenu = new System.Windows.Forms.ImageList(this.components);
            this.menuMain.SuspendLayout();
            this.ssMain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn1)).BeginInit();
            this.gbInfo.SuspendLayout();
            this.pnlAllInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbNet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMcLang)).BeginInit();
            this.pnlAktInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgBgSo)).BeginInit();
            this.gbBgInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.gbAbschlagInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.gbPtTs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupTimeShift)).BeginInit();
            this.gbPrint.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDatei,
            this.mnuEinstellungen,
            this.mnuUhrenstreifen,
            this.mnuHilfe});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(706, 24);
            this.menuMain.TabIndex = 0;
            this.menuMain.Text = "menuMain";
            // 
            // mnuDatei
            // 
            this.mnuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuit});
            this.mnuDatei.Name = "mnuDatei";
            this.mnuDatei.Size = new System.Drawing.Size(46, 20);
            this.mnuDatei.Text = "&Datei";
            // 
            // mnuQuit
            // 
            this.mnuQuit.Name = "mnuQuit";
            this.mnuQuit.Size = new System.Drawing.Size(180, 22);
            this.mnuQuit.Text = "&Beenden";
            this.mnuQuit.Click += new System.EventHandler(this.MnuQuitClick);
            // 
            // mnuEinstellungen
            // 
            this.mnuEinstellungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuComPort,
            this.mnuEmail,
            this.toolStripMenuItem1,
            this.mnuAllgemein,
            this.mnuLanguage,
            this.mnuTimeShift,
            this.mnuSetTimeZone});
            this.mnuEinstellungen.Name = "mnuEinstellungen";
            this.mnuEinstellungen.Size = new System.Drawing.Size(90, 20);
            this.mnuEinstellungen.Text = "&Einstellungen";
            // 
            // mnuComPort
            // 
            this.mnuComPort.Name = "mnuComPort";
            this.mnuComPort.Size = new System.Drawing.Size(200, 22);
            this.mnuComPort.Text = "Serielle Schnittstelle";
            this.mnuComPort.Click += new System.EventHandler(this.MnuComPortClick);
            // 
            // mnuEmail
            // 
            this.mnuEmail.Name = "mnuEmail";
            this.mnuEmail.Size = new System.Drawing.Size(200, 22);
            this.mnuEmail.Text = "E-Mail";
            this.mnuEmail.Click += new System.EventHandler(this.MnuEmailClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(197, 6);
            // 
            // mnuAllgemein
            // 
            this.mnuAllgemein.Name = "mnuAllgemein";
            this.mnuAllgemein.Size = new System.Drawing.Size(200, 22);
            this.mnuAllgemein.Text = "Allgemein";
            this.mnuAllgemein.Click += new System.EventHandler(this.MnuAllgemeinClick);
            // 
            // mnuLanguage
            // 
            this.mnuLanguage.Name = "mnuLanguage";
            this.mnuLanguage.Size = new System.Drawing.Size(200, 22);
            this.mnuLanguage.Text = "Sprache";
            this.mnuLanguage.Click += new System.EventHandler(this.LanguageToolStripMenuItemClick);
            // 
            // mnuTimeShift
            // 
            this.mnuTimeShift.Name = "mnuTimeShift";
            this.mnuTimeShift.Size = new System.Drawing.Size(200, 22);
            this.mnuTimeShift.Text = "Zeitverschiebung";
            this.mnuTimeShift.Visible = false;
            this.mnuTimeShift.Click += new System.EventHandler(this.MnuTimeShiftClick);
            // 
            // mnuSetTimeZone
            // 
            this.mnuSetTimeZone.Name = "mnuSetTimeZone";
            this.mnuSetTimeZone.Size = new System.Drawing.Size(200, 22);
            this.mnuSetTimeZone.Text = "Zeitzone";
            this.mnuSetTimeZone.Visible = false;
            this.mnuSetTimeZone.Click += new System.EventHandler(this.MnuSetTimeZoneClick);
            // 
            // mnuUhrenstreifen
            // 
            this.mnuUhrenstreifen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowUhrenstreifen});
            this.mnuUhrenstreifen.Name = "mnuUhrenstreifen";
            this.mnuUhrenstreifen.Size = new System.Drawing.Size(59, 20);
            this.mnuUhrenstreifen.Text = "&Ansicht";
            // 
            // mnuShowUhrenstreifen
            // 
            this.mnuShowUhrenstreifen.Name = "mnuShowUhrenstreifen";
            this.mnuShowUhrenstreifen.Size = new System.Drawing.Size(180, 22);
            this.mnuShowUhrenstreifen.Text = "Abschlagliste";
            this.mnuShowUhrenstreifen.Click += new System.EventHandler(this.AnzeigenToolStripMenuItemClick);
            // 
            // mnuHilfe
            // 
            this.mnuHilfe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOnlineHilfe,
            this.mnuSupport,
            this.mnuLiesMich,
            this.toolStripMenuItem2,
            this.mnuSolrozaDe,
            this.toolStripMenuItem3,
            this.mnuInfo});
            this.mnuHilfe.Name = "mnuHilfe";
            this.mnuHilfe.Size = new System.Drawing.Size(44, 20);
            this.mnuHilfe.Text = "&Hilfe";
            // 
            // mnuOnlineHilfe
            // 
            this.mnuOnlineHilfe.Name = "mnuOnlineHilfe";
            this.mnuOnlineHilfe.Size = new System.Drawing.Size(180, 22);
            this.mnuOnlineHilfe.Text = "Online-Hilfe";
            this.mnuOnlineHilfe.Click += new System.EventHandler(this.MnuOnlineHilfeClick);
            // 
            // mnuSupport
            // 
            this.mnuSupport.Name = "mnuSupport";
            this.mnuSupport.Size = new System.Drawing.Size(180, 22);
            this.mnuSupport.Text = "Support";
            this.mnuSupport.Click += new System.EventHandler(this.MnuSupportClick);
            // 
            // mnuLiesMich
            // 
            this.mnuLiesMich.Name = "mnuLiesMich";
            this.mnuLiesMich.Size = new System.Drawing.Size(180, 22);
            this.mnuLiesMich.Text = "Liesmich";
            this.mnuLiesMich.Click += new System.EventHandler(this.MnuLiesMichClick);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(177, 6);
            // 
            // mnuSolrozaDe
            // 
            this.mnuSolrozaDe.Name = "mnuSolrozaDe";
            this.mnuSolrozaDe.Size = new System.Drawing.Size(180, 22);
            this.mnuSolrozaDe.Text = "Webseite";
            this.mnuSolrozaDe.Click += new System.EventHandler(this.mnuSolrozaDe_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(177, 6);
            // 
            // mnuInfo
            // 
            this.mnuInfo.Name = "mnuInfo";
            this.mnuInfo.Size = new System.Drawing.Size(180, 22);
            this.mnuInfo.Text = "Info";
            this.mnuInfo.Click += new System.EventHandler(this.MnuInfoClick);
            // 
            // ssMain
            // 
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsInet,
            this.tsComPort,
            this.tsComPortStatus,
            this.tsBg,
            this.tsZeit});
            this.ssMain.Location = new System.Drawing.Point(0, 357);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(706, 22);
            this.ssMain.TabIndex = 1;
            this.ssMain.Text = "ssMain";
            // 
            // tsInet
            // 
            this.tsInet.Name = "tsInet";
            this.tsInet.Size = new System.Drawing.Size(51, 17);
            this.tsInet.Text = "Internet";
            // 
            // tsComPort
            // 
            this.tsComPort.Name = "tsComPort";
            this.tsComPort.Size = new System.Drawing.Size(33, 17);
            this.tsComPort.Text = "COM";
            // 
            // tsComPortStatus
            // 
            this.tsComPortStatus.Name = "tsComPortStatus";
            this.tsComPortStatus.Size = new System.Drawing.Size(12, 17);
            this.tsComPortStatus.Text = "-";
            // 
            // tsBg
            // 
            this.tsBg.Name = "tsBg";
            this.tsBg.Size = new System.Drawing.Size(70, 17);
            this.tsBg.Text = "Bediengerät";
            // 
            // tsZeit
            // 
            this.tsZeit.Name = "tsZeit";
            this.tsZeit.Size = new System.Drawing.Size(27, 17);
            this.tsZeit.Text = "Zeit";
            this.tsZeit.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(124)))));
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(706, 3);
            this.panel1.TabIndex = 2;
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlMain.Controls.Add(this.gbInfo);
            this.pnlMain.Controls.Add(this.pbLn1);
            this.pnlMain.Controls.Add(this.pictureBox3);
            this.pnlMain.Controls.Add(this.pictureBox2);
            this.pnlMain.Controls.Add(this.lblSelClockLang);
            this.pnlMain.Controls.Add(this.lblLogo);
            this.pnlMain.Controls.Add(this.pictureBox1);
            this.pnlMain.Location = new System.Drawing.Point(3, 28);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(700, 120);
            this.pnlMain.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblLogo
            // 
            this.lblLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogo.Location = new System.Drawing.Point(54, 2);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(440, 26);
            this.lblLogo.TabIndex = 1;
            this.lblLogo.Text = "Fernabschlag";
            // 
            // lblSelClockLang
            // 
            this.lblSelClockLang.Location = new System.Drawing.Point(56, 28);
            this.lblSelClockLang.Name = "lblSelClockLang";
            this.lblSelClockLang.Size = new System.Drawing.Size(440, 16);
            this.lblSelClockLang.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(600, 4);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 40);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(652, 4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(40, 40);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;
            // 
            // pbLn1
            // 
            this.pbLn1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(124)))));
            this.pbLn1.Location = new System.Drawing.Point(8, 47);
            this.pbLn1.Name = "pbLn1";
            this.pbLn1.Size = new System.Drawing.Size(684, 2);
            this.pbLn1.TabIndex = 5;
            this.pbLn1.TabStop = false;
            // 
            // gbInfo
            // 
            this.gbInfo.Controls.Add(this.pnlAllInfo);
            this.gbInfo.Location = new System.Drawing.Point(8, 52);
            this.gbInfo.Name = "gbInfo";
            this.gbInfo.Size = new System.Drawing.Size(684, 66);
            this.gbInfo.TabIndex = 6;
            this.gbInfo.TabStop = false;
            this.gbInfo.Text = " Status ";
            // 
            // pnlAllInfo
            // 
            this.pnlAllInfo.Controls.Add(this.lblMcLang);
            this.pnlAllInfo.Controls.Add(this.pbMcLang);
            this.pnlAllInfo.Controls.Add(this.lblMcStatus);
            this.pnlAllInfo.Controls.Add(this.pbMc);
            this.pnlAllInfo.Controls.Add(this.lblComStatus);
            this.pnlAllInfo.Controls.Add(this.pbCom);
            this.pnlAllInfo.Controls.Add(this.lblNetStatus);
            this.pnlAllInfo.Controls.Add(this.pbNet);
            this.pnlAllInfo.Location = new System.Drawing.Point(12, 9);
            this.pnlAllInfo.Name = "pnlAllInfo";
            this.pnlAllInfo.Size = new System.Drawing.Size(660, 48);
            this.pnlAllInfo.TabIndex = 0;
            // 
            // pbNet
            // 
            this.pbNet.Location = new System.Drawing.Point(2, 0);
            this.pbNet.Name = "pbNet";
            this.pbNet.Size = new System.Drawing.Size(24, 24);
            this.pbNet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbNet.TabIndex = 0;
            this.pbNet.TabStop = false;
            // 
            // lblNetStatus
            // 
            this.lblNetStatus.Location = new System.Drawing.Point(30, 0);
            this.lblNetStatus.Name = "lblNetStatus";
            this.lblNetStatus.Size = new System.Drawing.Size(290, 24);
            this.lblNetStatus.TabIndex = 1;
            this.lblNetStatus.Text = "Internet";
            this.lblNetStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbCom
            // 
            this.pbCom.Location = new System.Drawing.Point(330, 0);
            this.pbCom.Name = "pbCom";
            this.pbCom.Size = new System.Drawing.Size(24, 24);
            this.pbCom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbCom.TabIndex = 2;
            this.pbCom.TabStop = false;
            // 
            // lblComStatus
            // 
            this.lblComStatus.Location = new System.Drawing.Point(358, 0);
            this.lblComStatus.Name = "lblComStatus";
            this.lblComStatus.Size = new System.Drawing.Size(300, 24);
            this.lblComStatus.TabIndex = 3;
            this.lblComStatus.Text = "COM";
            this.lblComStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbMc
            // 
            this.pbMc.Location = new System.Drawing.Point(2, 24);
            this.pbMc.Name = "pbMc";
            this.pbMc.Size = new System.Drawing.Size(24, 24);
            this.pbMc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbMc.TabIndex = 4;
            this.pbMc.TabStop = false;
            // 
            // lblMcStatus
            // 
            this.lblMcStatus.Location = new System.Drawing.Point(30, 24);
            this.lblMcStatus.Name = "lblMcStatus";
            this.lblMcStatus.Size = new System.Drawing.Size(290, 24);
            this.lblMcStatus.TabIndex = 5;
            this.lblMcStatus.Text = "Bediengerät";
            this.lblMcStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbMcLang
            // 
            this.pbMcLang.Location = new System.Drawing.Point(330, 24);
            this.pbMcLang.Name = "pbMcLang";
            this.pbMcLang.Size = new System.Drawing.Size(24, 24);
            this.pbMcLang.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbMcLang.TabIndex = 6;
            this.pbMcLang.TabStop = false;
            // 
            // lblMcLang
            // 
            this.lblMcLang.Location = new System.Drawing.Point(358, 24);
            this.lblMcLang.Name = "lblMcLang";
            this.lblMcLang.Size = new System.Drawing.Size(300, 24);
            this.lblMcLang.TabIndex = 7;
            this.lblMcLang.Text = "Sprache";
            this.lblMcLang.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlAktInfo
            // 
            this.pnlAktInfo.BackColor = System.Drawing.Color.White;
            this.pnlAktInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAktInfo.Controls.Add(this.imgBgSo);
            this.pnlAktInfo.Controls.Add(this.btnBgNotFound);
            this.pnlAktInfo.Controls.Add(this.pBarAkt);
            this.pnlAktInfo.Controls.Add(this.lblAkt);
            this.pnlAktInfo.Location = new System.Drawing.Point(144, 87);
            this.pnlAktInfo.Name = "pnlAktInfo";
            this.pnlAktInfo.Size = new System.Drawing.Size(417, 205);
            this.pnlAktInfo.TabIndex = 4;
            this.pnlAktInfo.Visible = false;
            // 
            // lblAkt
            // 
            this.lblAkt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAkt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(124)))));
            this.lblAkt.Location = new System.Drawing.Point(10, 15);
            this.lblAkt.Name = "lblAkt";
            this.lblAkt.Size = new System.Drawing.Size(395, 90);
            this.lblAkt.TabIndex = 0;
            this.lblAkt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pBarAkt
            // 
            this.pBarAkt.Location = new System.Drawing.Point(23, 115);
            this.pBarAkt.Name = "pBarAkt";
            this.pBarAkt.Size = new System.Drawing.Size(370, 23);
            this.pBarAkt.TabIndex = 1;
            // 
            // btnBgNotFound
            // 
            this.btnBgNotFound.Location = new System.Drawing.Point(23, 156);
            this.btnBgNotFound.Name = "btnBgNotFound";
            this.btnBgNotFound.Size = new System.Drawing.Size(370, 32);
            this.btnBgNotFound.TabIndex = 2;
            this.btnBgNotFound.Text = "Bediengerät nicht gefunden?";
            this.btnBgNotFound.UseVisualStyleBackColor = true;
            this.btnBgNotFound.Visible = false;
            this.btnBgNotFound.Click += new System.EventHandler(this.BtnBgNotFoundClick);
            // 
            // imgBgSo
            // 
            this.imgBgSo.Location = new System.Drawing.Point(425, 10);
            this.imgBgSo.Name = "imgBgSo";
            this.imgBgSo.Size = new System.Drawing.Size(250, 183);
            this.imgBgSo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgBgSo.TabIndex = 3;
            this.imgBgSo.TabStop = false;
            this.imgBgSo.Visible = false;
            // 
            // gbBgInfo
            // 
            this.gbBgInfo.Controls.Add(this.lblBgZuordnung);
            this.gbBgInfo.Controls.Add(this.lBgAllocateNo);
            this.gbBgInfo.Controls.Add(this.lblBgZuechterNr);
            this.gbBgInfo.Controls.Add(this.lBgBreederId);
            this.gbBgInfo.Controls.Add(this.lblBgZuechter);
            this.gbBgInfo.Controls.Add(this.lBgBreeder);
            this.gbBgInfo.Controls.Add(this.lblBgSn);
            this.gbBgInfo.Controls.Add(this.lBgSn);
            this.gbBgInfo.Controls.Add(this.lblBgVer);
            this.gbBgInfo.Controls.Add(this.lBgVer);
            this.gbBgInfo.Controls.Add(this.pictureBox4);
            this.gbBgInfo.Location = new System.Drawing.Point(6, 152);
            this.gbBgInfo.Name = "gbBgInfo";
            this.gbBgInfo.Size = new System.Drawing.Size(340, 108);
            this.gbBgInfo.TabIndex = 5;
            this.gbBgInfo.TabStop = false;
            this.gbBgInfo.Text = " Bediengerät ";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(296, 14);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(36, 36);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // lBgVer
            // 
            this.lBgVer.Location = new System.Drawing.Point(8, 16);
            this.lBgVer.Name = "lBgVer";
            this.lBgVer.Size = new System.Drawing.Size(132, 16);
            this.lBgVer.TabIndex = 1;
            this.lBgVer.Text = "Version:";
            // 
            // lblBgVer
            // 
            this.lblBgVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBgVer.Location = new System.Drawing.Point(140, 16);
            this.lblBgVer.Name = "lblBgVer";
            this.lblBgVer.Size = new System.Drawing.Size(150, 16);
            this.lblBgVer.TabIndex = 2;
            // 
            // lBgSn
            // 
            this.lBgSn.Location = new System.Drawing.Point(8, 34);
            this.lBgSn.Name = "lBgSn";
            this.lBgSn.Size = new System.Drawing.Size(132, 16);
            this.lBgSn.TabIndex = 3;
            this.lBgSn.Text = "Seriennummer:";
            // 
            // lblBgSn
            // 
            this.lblBgSn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBgSn.Location = new System.Drawing.Point(140, 34);
            this.lblBgSn.Name = "lblBgSn";
            this.lblBgSn.Size = new System.Drawing.Size(150, 16);
            this.lblBgSn.TabIndex = 4;
            // 
            // lBgBreeder
            // 
            this.lBgBreeder.Location = new System.Drawing.Point(8, 52);
            this.lBgBreeder.Name = "lBgBreeder";
            this.lBgBreeder.Size = new System.Drawing.Size(132, 16);
            this.lBgBreeder.TabIndex = 5;
            this.lBgBreeder.Text = "Züchter:";
            // 
            // lblBgZuechter
            // 
            this.lblBgZuechter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBgZuechter.Location = new System.Drawing.Point(140, 52);
            this.lblBgZuechter.Name = "lblBgZuechter";
            this.lblBgZuechter.Size = new System.Drawing.Size(194, 16);
            this.lblBgZuechter.TabIndex = 6;
            // 
            // lBgBreederId
            // 
            this.lBgBreederId.Location = new System.Drawing.Point(8, 70);
            this.lBgBreederId.Name = "lBgBreederId";
            this.lBgBreederId.Size = new System.Drawing.Size(132, 16);
            this.lBgBreederId.TabIndex = 7;
            this.lBgBreederId.Text = "Züchter-Nr.:";
            // 
            // lblBgZuechterNr
            // 
            this.lblBgZuechterNr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBgZuechterNr.Location = new System.Drawing.Point(140, 70);
            this.lblBgZuechterNr.Name = "lblBgZuechterNr";
            this.lblBgZuechterNr.Size = new System.Drawing.Size(194, 16);
            this.lblBgZuechterNr.TabIndex = 8;
            // 
            // lBgAllocateNo
            // 
            this.lBgAllocateNo.Location = new System.Drawing.Point(8, 88);
            this.lBgAllocateNo.Name = "lBgAllocateNo";
            this.lBgAllocateNo.Size = new System.Drawing.Size(132, 16);
            this.lBgAllocateNo.TabIndex = 9;
            this.lBgAllocateNo.Text = "Zuordnungen:";
            // 
            // lblBgZuordnung
            // 
            this.lblBgZuordnung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBgZuordnung.Location = new System.Drawing.Point(140, 88);
            this.lblBgZuordnung.Name = "lblBgZuordnung";
            this.lblBgZuordnung.Size = new System.Drawing.Size(194, 16);
            this.lblBgZuordnung.TabIndex = 10;
            // 
            // gbAbschlagInfo
            // 
            this.gbAbschlagInfo.Controls.Add(this.lblUhrDiff);
            this.gbAbschlagInfo.Controls.Add(this.lTimeDiff);
            this.gbAbschlagInfo.Controls.Add(this.lblGpsAbschlag);
            this.gbAbschlagInfo.Controls.Add(this.lGpsKnockOff);
            this.gbAbschlagInfo.Controls.Add(this.lblSolrozaAbschlag);
            this.gbAbschlagInfo.Controls.Add(this.lCloseKnockOff);
            this.gbAbschlagInfo.Controls.Add(this.lblAnschlag);
            this.gbAbschlagInfo.Controls.Add(this.lKnockOffTime);
            this.gbAbschlagInfo.Controls.Add(this.pictureBox5);
            this.gbAbschlagInfo.Location = new System.Drawing.Point(6, 263);
            this.gbAbschlagInfo.Name = "gbAbschlagInfo";
            this.gbAbschlagInfo.Size = new System.Drawing.Size(340, 90);
            this.gbAbschlagInfo.TabIndex = 6;
            this.gbAbschlagInfo.TabStop = false;
            this.gbAbschlagInfo.Text = " Abschlag ";
            this.gbAbschlagInfo.Visible = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(300, 12);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            // 
            // lKnockOffTime
            // 
            this.lKnockOffTime.Location = new System.Drawing.Point(8, 16);
            this.lKnockOffTime.Name = "lKnockOffTime";
            this.lKnockOffTime.Size = new System.Drawing.Size(142, 16);
            this.lKnockOffTime.TabIndex = 1;
            this.lKnockOffTime.Text = "Einsatzzeit:";
            // 
            // lblAnschlag
            // 
            this.lblAnschlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAnschlag.Location = new System.Drawing.Point(150, 16);
            this.lblAnschlag.Name = "lblAnschlag";
            this.lblAnschlag.Size = new System.Drawing.Size(145, 16);
            this.lblAnschlag.TabIndex = 2;
            // 
            // lCloseKnockOff
            // 
            this.lCloseKnockOff.Location = new System.Drawing.Point(8, 34);
            this.lCloseKnockOff.Name = "lCloseKnockOff";
            this.lCloseKnockOff.Size = new System.Drawing.Size(142, 16);
            this.lCloseKnockOff.TabIndex = 3;
            this.lCloseKnockOff.Text = "Abschlag:";
            // 
            // lblSolrozaAbschlag
            // 
            this.lblSolrozaAbschlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSolrozaAbschlag.Location = new System.Drawing.Point(150, 34);
            this.lblSolrozaAbschlag.Name = "lblSolrozaAbschlag";
            this.lblSolrozaAbschlag.Size = new System.Drawing.Size(145, 16);
            this.lblSolrozaAbschlag.TabIndex = 4;
            // 
            // lGpsKnockOff
            // 
            this.lGpsKnockOff.Location = new System.Drawing.Point(8, 52);
            this.lGpsKnockOff.Name = "lGpsKnockOff";
            this.lGpsKnockOff.Size = new System.Drawing.Size(142, 16);
            this.lGpsKnockOff.TabIndex = 5;
            this.lGpsKnockOff.Text = "GPS-Abschlag:";
            // 
            // lblGpsAbschlag
            // 
            this.lblGpsAbschlag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGpsAbschlag.Location = new System.Drawing.Point(150, 52);
            this.lblGpsAbschlag.Name = "lblGpsAbschlag";
            this.lblGpsAbschlag.Size = new System.Drawing.Size(180, 16);
            this.lblGpsAbschlag.TabIndex = 6;
            // 
            // lTimeDiff
            // 
            this.lTimeDiff.Location = new System.Drawing.Point(8, 70);
            this.lTimeDiff.Name = "lTimeDiff";
            this.lTimeDiff.Size = new System.Drawing.Size(142, 16);
            this.lTimeDiff.TabIndex = 7;
            this.lTimeDiff.Text = "Zeitdifferenz:";
            // 
            // lblUhrDiff
            // 
            this.lblUhrDiff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUhrDiff.Location = new System.Drawing.Point(150, 70);
            this.lblUhrDiff.Name = "lblUhrDiff";
            this.lblUhrDiff.Size = new System.Drawing.Size(180, 16);
            this.lblUhrDiff.TabIndex = 8;
            // 
            // gbPtTs
            // 
            this.gbPtTs.Controls.Add(this.rbUseLocal);
            this.gbPtTs.Controls.Add(this.rbUseUtc);
            this.gbPtTs.Controls.Add(this.btnSetTs);
            this.gbPtTs.Controls.Add(this.lblMinuten);
            this.gbPtTs.Controls.Add(this.nupTimeShift);
            this.gbPtTs.Controls.Add(this.lblTsInfo);
            this.gbPtTs.Controls.Add(this.pictureBox6);
            this.gbPtTs.Location = new System.Drawing.Point(352, 152);
            this.gbPtTs.Name = "gbPtTs";
            this.gbPtTs.Size = new System.Drawing.Size(348, 120);
            this.gbPtTs.TabIndex = 7;
            this.gbPtTs.TabStop = false;
            this.gbPtTs.Text = " Zeitverschiebung ";
            this.gbPtTs.Visible = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(304, 14);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 0;
            this.pictureBox6.TabStop = false;
            // 
            // lblTsInfo
            // 
            this.lblTsInfo.Location = new System.Drawing.Point(10, 16);
            this.lblTsInfo.Name = "lblTsInfo";
            this.lblTsInfo.Size = new System.Drawing.Size(290, 32);
            this.lblTsInfo.TabIndex = 1;
            this.lblTsInfo.Text = "Zeitverschiebung der Uhr in Minuten:";
            // 
            // nupTimeShift
            // 
            this.nupTimeShift.Location = new System.Drawing.Point(10, 54);
            this.nupTimeShift.Maximum = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.nupTimeShift.Minimum = new decimal(new int[] {
            720,
            0,
            0,
            -2147483648});
            this.nupTimeShift.Name = "nupTimeShift";
            this.nupTimeShift.Size = new System.Drawing.Size(70, 20);
            this.nupTimeShift.TabIndex = 2;
            // 
            // lblMinuten
            // 
            this.lblMinuten.Location = new System.Drawing.Point(86, 56);
            this.lblMinuten.Name = "lblMinuten";
            this.lblMinuten.Size = new System.Drawing.Size(80, 16);
            this.lblMinuten.TabIndex = 3;
            this.lblMinuten.Text = "Minuten";
            // 
            // btnSetTs
            // 
            this.btnSetTs.Location = new System.Drawing.Point(190, 51);
            this.btnSetTs.Name = "btnSetTs";
            this.btnSetTs.Size = new System.Drawing.Size(148, 25);
            this.btnSetTs.TabIndex = 4;
            this.btnSetTs.Text = "Übernehmen";
            this.btnSetTs.UseVisualStyleBackColor = true;
            this.btnSetTs.Click += new System.EventHandler(this.BtnSetTsClick);
            // 
            // rbUseUtc
            // 
            this.rbUseUtc.Checked = true;
            this.rbUseUtc.Location = new System.Drawing.Point(10, 86);
            this.rbUseUtc.Name = "rbUseUtc";
            this.rbUseUtc.Size = new System.Drawing.Size(120, 20);
            this.rbUseUtc.TabIndex = 5;
            this.rbUseUtc.TabStop = true;
            this.rbUseUtc.Text = "UTC";
            this.rbUseUtc.UseVisualStyleBackColor = true;
            // 
            // rbUseLocal
            // 
            this.rbUseLocal.Location = new System.Drawing.Point(140, 86);
            this.rbUseLocal.Name = "rbUseLocal";
            this.rbUseLocal.Size = new System.Drawing.Size(150, 20);
            this.rbUseLocal.TabIndex = 6;
            this.rbUseLocal.Text = "Lokale Zeit";
            this.rbUseLocal.UseVisualStyleBackColor = true;
            // 
            // gbPrint
            // 
            this.gbPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPrint.Controls.Add(this.rtfPrint);
            this.gbPrint.Controls.Add(this.toolStrip2);
            this.gbPrint.Location = new System.Drawing.Point(352, 152);
            this.gbPrint.Name = "gbPrint";
            this.gbPrint.Size = new System.Drawing.Size(348, 201);
            this.gbPrint.TabIndex = 8;
            this.gbPrint.TabStop = false;
            this.gbPrint.Text = " Uhrenstreifen ";
            this.gbPrint.Visible = false;
            // 
            // rtfPrint
            // 
            this.rtfPrint.BackColor = System.Drawing.Color.White;
            this.rtfPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfPrint.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfPrint.Location = new System.Drawing.Point(3, 41);
            this.rtfPrint.Name = "rtfPrint";
            this.rtfPrint.ReadOnly = true;
            this.rtfPrint.Size = new System.Drawing.Size(342, 157);
            this.rtfPrint.TabIndex = 1;
            this.rtfPrint.Text = "";
            this.rtfPrint.WordWrap = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrintPrint,
            this.toolStripSeparator3,
            this.tsbPrintSave,
            this.toolStripSeparator4,
            this.tsbPrintMail,
            this.tsbPrintClose});
            this.toolStrip2.Location = new System.Drawing.Point(3, 16);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(342, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbPrintPrint
            // 
            this.tsbPrintPrint.Name = "tsbPrintPrint";
            this.tsbPrintPrint.Size = new System.Drawing.Size(56, 22);
            this.tsbPrintPrint.Text = "Drucken";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrintSave
            // 
            this.tsbPrintSave.Name = "tsbPrintSave";
            this.tsbPrintSave.Size = new System.Drawing.Size(64, 22);
            this.tsbPrintSave.Text = "Speichern";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrintMail
            // 
            this.tsbPrintMail.Name = "tsbPrintMail";
            this.tsbPrintMail.Size = new System.Drawing.Size(45, 22);
            this.tsbPrintMail.Text = "E-Mail";
            // 
            // tsbPrintClose
            // 
            this.tsbPrintClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbPrintClose.Name = "tsbPrintClose";
            this.tsbPrintClose.Size = new System.Drawing.Size(66, 22);
            this.tsbPrintClose.Text = "Schließen";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(352, 280);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(348, 50);
            this.richTextBox1.TabIndex = 9;
            this.richTextBox1.Text = "";
            this.richTextBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(352, 339);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Zeit gesendet:";
            this.label1.Visible = false;
            // 
            // txtSendTime
            // 
            this.txtSendTime.Location = new System.Drawing.Point(432, 336);
            this.txtSendTime.Name = "txtSendTime";
            this.txtSendTime.ReadOnly = true;
            this.txtSendTime.Size = new System.Drawing.Size(160, 20);
            this.txtSendTime.TabIndex = 11;
            this.txtSendTime.Visible = false;
            // 
            // timerSendTime
            // 
            this.timerSendTime.Interval = 30000;
            this.timerSendTime.Tick += new System.EventHandler(this.TimerSendTimeTick);
            // 
            // timerTimeOut
            // 
            this.timerTimeOut.Interval = 20000;
            this.timerTimeOut.Tick += new System.EventHandler(this.TimerTimeOutTick);
            // 
            // timerMail
            // 
            this.timerMail.Interval = 30000;
            this.timerMail.Tick += new System.EventHandler(this.TimerMailTick);
            // 
            // ilInfo
            // 
            this.ilInfo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilInfo.ImageStream")));
            this.ilInfo.TransparentColor = System.Drawing.Color.Transparent;
            this.ilInfo.Images.SetKeyName(0, "com_closed.png");
            this.ilInfo.Images.SetKeyName(1, "com_none.png");
            this.ilInfo.Images.SetKeyName(2, "com_open.png");
            this.ilInfo.Images.SetKeyName(3, "warning.png");
            this.ilInfo.Images.SetKeyName(4, "info.png");
            this.ilInfo.Images.SetKeyName(5, "ok.png");
            this.ilInfo.Images.SetKeyName(6, "error.png");
            this.ilInfo.Images.SetKeyName(7, "inet_off.png");
            this.ilInfo.Images.SetKeyName(8, "inet_on.png");
            this.ilInfo.Images.SetKeyName(9, "time.png");
            this.ilInfo.Images.SetKeyName(10, "timezone.png");
            this.ilInfo.Images.SetKeyName(11, "mail.png");
            this.ilInfo.Images.SetKeyName(12, "upload.png");
            this.ilInfo.Images.SetKeyName(13, "print.png");
            this.ilInfo.Images.SetKeyName(14, "lang.png");
            this.ilInfo.Images.SetKeyName(15, "mc_init.png");
            this.ilInfo.Images.SetKeyName(16, "mc_off.png");
            this.ilInfo.Images.SetKeyName(17, "mc_on.png");
            // 
            // ilSBar
            // 
            this.ilSBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSBar.ImageStream")));
            this.ilSBar.TransparentColor = System.Drawing.Color.Transparent;
            this.ilSBar.Images.SetKeyName(0, "inet_off.png");
            this.ilSBar.Images.SetKeyName(1, "inet_on.png");
            // 
            // ilPrint
            // 
            this.ilPrint.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilPrint.ImageStream")));
            this.ilPrint.TransparentColor = System.Drawing.Color.Transparent;
            this.ilPrint.Images.SetKeyName(0, "print.png");
            this.ilPrint.Images.SetKeyName(1, "save.png");
            this.ilPrint.Images.SetKeyName(2, "mail.png");
            this.ilPrint.Images.SetKeyName(3, "close.png");
            // 
            // ilMcLang
            // 
            this.ilMcLang.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMcLang.ImageStream")));
            this.ilMcLang.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMcLang.Images.SetKeyName(0, "mc_kl.png");
            this.ilMcLang.Images.SetKeyName(1, "mc-de.png");
            this.ilMcLang.Images.SetKeyName(2, "mc-pt.png");
            this.ilMcLang.Images.SetKeyName(3, "mc-hu.png");
            this.ilMcLang.Images.SetKeyName(4, "mc-eg.png");
            this.ilMcLang.Images.SetKeyName(5, "mc-us.png");
            this.ilMcLang.Images.SetKeyName(6, "mc-ca.png");
            this.ilMcLang.Images.SetKeyName(7, "mc-it.png");
            // 
            // ilLang
            // 
            this.ilLang.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLang.ImageStream")));
            this.ilLang.TransparentColor = System.Drawing.Color.Transparent;
            this.ilLang.Images.SetKeyName(0, "de.png");
            this.ilLang.Images.SetKeyName(1, "en.png");
            this.ilLang.Images.SetKeyName(2, "pt.png");
            this.ilLang.Images.SetKeyName(3, "hu.png");
            this.ilLang.Images.SetKeyName(4, "eg.png");
            this.ilLang.Images.SetKeyName(5, "it.png");
            // 
            // ilMenu
            // 
            this.ilMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMenu.ImageStream")));
            this.ilMenu.TransparentColor = System.Drawing.Color.Transparent;
            this.ilMenu.Images.SetKeyName(0, "settings.png");
            this.ilMenu.Images.SetKeyName(1, "help.png");
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(706, 379);
            this.Controls.Add(this.pnlAktInfo);
            this.Controls.Add(this.txtSendTime);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.gbPrint);
            this.Controls.Add(this.gbPtTs);
            this.Controls.Add(this.gbAbschlagInfo);
            this.Controls.Add(this.gbBgInfo);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.menuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuMain;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
            this.Load += new System.EventHandler(this.MainFormLoad);
            this.Shown += new System.EventHandler(this.MainFormShown);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn1)).EndInit();
            this.gbInfo.ResumeLayout(false);
            this.pnlAllInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbNet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMcLang)).EndInit();
            this.pnlAktInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgBgSo)).EndInit();
            this.gbBgInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.gbAbschlagInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.gbPtTs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupTimeShift)).EndInit();
            this.gbPrint.ResumeLayout(false);
            this.gbPrint.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
