/*
 * Loads one INI file of translations and exposes each user-interface and message text of the
 * program as a public string field in a chosen language. The constructor parses the file once,
 * treats every section except SETTINGS as a language, and builds a map from each language's
 * section name to its display name in the chosen language. It then fills each public s field by
 * looking up a fixed key in the chosen language's section, passing the matching private std text
 * as the default. The other methods reuse the same parsed file: GetNeededField fills four field
 * labels for a language it is given, GetAktClockLang looks up one clock-language name, and
 * GetVersion reads the version from SETTINGS. Only the constructor parses the file, and C#
 * construction guarantees it has run before any of these methods can be called.
 */
namespace DorvaVo
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Die Sprachdaten werden eingelesen und sind dann von außen zugreifbar
    /// Einmal Saubere Variablen mit dem std-prefix und dann noch einmal angesprochen mit dem s mit
    /// dem clsIniFile arbeiten und in einem Dictionary speichern
    /// Nach allem eine Funktion zum suchen des Aktuellen Clock-Lang Strings
    /// </summary>
    public class clsLanguage
    {
        #region Variables

        /// <summary>
        /// Datei welche eingelesen werden soll.
        /// Wird im Konstruktor des Objektes angegeben.
        /// </summary>
        private clsIniFile _cIr;

        /// <summary>
        /// Dictionary welches die verschiedenen Sprach-Strings aufnimmt.
        /// Z.B. in der German-Datei ämter, im Dictionary dann aemter und die
        /// Bezeichnung in German steht im Value nullter-Stelle.
        /// </summary>
        public Dictionary<string, string> laender = new Dictionary<string, string>();

        /// <summary>
        /// Sprachen welche sich im Configfile befinden.
        /// Abzüglich SETTINGS
        /// </summary>
        public List<string> listSprachen = new List<string>();

        #endregion Variables

        #region Strings

        // Sprachbestandteile
        public string _sLangVersion = "";

        /// <summary>
        /// Built-in English names of the six languages. Each is passed as the default when the
        /// constructor looks up the fixed keys "en", "de", "pt", "hu", "eg" and "it" in the chosen
        /// section.
        /// </summary>
        private string stdEn = "English";
        private string stdDe = "German";
        private string stdPt = "Portuguese";
        private string stdHu = "Hungary";
        private string stdEg = "Egypt";
        private string stdIt = "Italian";

        /// <summary>
        /// Localized language names filled in the constructor. They are separate from laender:
        /// laender is keyed by whatever section names the file contains, while these six fields
        /// always use the same six fixed keys.
        /// </summary>
        public string sEn = "";
        public string sDe = "";
        public string sPt = "";
        public string sHu = "";
        public string sEg = "";
        public string sIt = "";

        /// <summary>
        /// From here on the texts come in pairs: a private std field holding the built-in wording,
        /// and a public s field that the constructor overwrites with the looked-up translation. To
        /// add a text, declare both fields and add one GetValue line with its INI key in the
        /// constructor or in GetNeededField. Without that line the public field keeps its
        /// initializer, usually an empty string.
        /// </summary>
        private string stdAppName = "Remote knockoff";
        public string sAppName = "";

        private string stdVersion = "Version";
        public string sVersion = "";

        private string stdFile = "File";
        public string sFile = "";

        private string stdQuit = "Exit";
        public string sQuit = "";

        private string stdSettings = "Settings";
        public string sSettings = "";

        private string stdComPort = "Serial interface (COM)";
        public string sComPort = "";

        private string stdEmail = "E-Mail";
        public string sEmail = "";

        private string stdGeneral = "General";
        public string sGeneral = "";

        private string stdLanguage = "Language";
        public string sLanguage = "";

        private string stdView = "View";
        public string sView = "";

        private string stdKnockofflist = "Knockofflist";
        public string sKnockofflist = "";

        private string stdHelp = "Help";
        public string sHelp = "";

        private string stdHelpOnline = "Online Help";
        public string sHelpOnline = "";

        private string stdReadMe = "Read me";
        public string sReadMe = "";

        private string stdSupport = "Support";
        public string sSupport = "";

        private string stdAbout = "About";
        public string sAbout = "";

        private string stdUpdate = "Update";
        public string sUpdate = "";

        private string stdResume = "Resume";
        public string sResume = "";

        private string stdSelect = "Select";
        public string sSelect = "";

        private string stdRefresh = "Refresh";
        public string sRefresh = "";

        private string stdError = "Error";
        public string sError = "";

        private string stdInformation = "Information";
        public string sInformation = "";

        private string stdWarning = "Warning";
        public string sWarning = "";

        private string stdCancel = "Cancel";
        public string sCancel = "";

        private string stdSave = "Save";
        public string sSave = "";

        private string stdErrorOccurred = "An error has occurred";
        public string sErrorOccurred = "";

        private string stdQuestion = "Question";
        public string sQuestion = "";

        private string stdAchtung = "Exclamation";
        public string sAchtung = "";

        private string stdTimeout = "Timeout";
        public string sTimeout = "";

        /// <summary>
        /// The public twin already starts with "Visit", but the constructor replaces it with the
        /// lookup of key "visit". For this pair, and for the later pairs whose initializers repeat
        /// their defaults, the std value passed to GetValue is what matters when the key is absent.
        /// </summary>
        private string stdSolrozaDe = "Visit";
        public string sSolrozaDe = "Visit";

        private string stdWantClose = "Do you want to exit the program?";
        public string sWantClose = "";

        private string stdWaitForBg = "Wait for clock...\r\n\r\nYou can now connect your clock.";
        public string sWaitForBg = "";

        private string stdCheckInternetCon = "Check internet connection...";
        public string sCheckInternetCon = "";

        private string stdCheckProgram = "Check program integrity...";
        public string sCheckProgram = "";

        private string stdCheckUpdater = "Check SOLROZA updater...";
        public string sCheckUpdater = "";

        private string stdCheckForUpdates = "Check updates...";
        public string sCheckForUpdates = "";

        private string stdCheckSystemTime = "Check system time...";
        public string sCheckSystemTime = "";

        private string stdInetNeeded = "Internet connection is mandatory!";
        public string sInetNeeded = "";

        private string stdCheckSolroza = "Check connection to the SOLROZA-Server...";
        public string sCheckSolroza = "";

        private string stdErrorInternetCon = "No internet connection!";
        public string sErrorInternetCon = "";

        private string stdErrorProgram = "Integrity check error!";
        public string sErrorProgram = "";

        private string stdErrorSystemTime = "Systemtime can not be set!";
        public string sErrorSystemTime = "";

        private string stdErrorCloseMsg = "SOLROZA Fernabschlag closes!";
        public string sErrorCloseMsg = "";

        /// <summary>
        /// This default is German while most other defaults are English. It is the text used for
        /// key errorNewInstall when the chosen section has no entry for it.
        /// </summary>
        private string stdErrorNewInstall = "Sollte das Problem erneut auftreten, installieren Sie bitte SOLROZA Fernabschlag neu.";
        public string sErrorNewInstall = "";

        private string stdErrorNoCom = "There are no serial ports on your system.";
        public string sErrorNoCom = "";

        /// <summary>
        /// Several pairs from here on have an empty std default. If the chosen section lacks one of
        /// these keys, the public field gets an empty text instead of built-in wording, so callers
        /// showing it may display nothing.
        /// </summary>
        private string stdErrorReadTimeOut = "";
        public string sErrorReadTimeOut = "";

        private string stdErrorReadTimeOut2Clock = "";
        public string sErrorReadTimeOut2Clock = "";

        private string stdErrorReReadClock = "";
        public string sErrorReReadClock = "";

        private string stdErrorClockRoll = "";
        public string sErrorClockRoll = "";

        private string stdErrorReadClock = "";
        public string sErrorReadClock = "";

        private string stdErrorFtp = "";
        public string sErrorFtp = "";

        private string stdWelcome = "Welcome to SOLROZA Fernabschlag.\r\n\r\nPlease note that the system time is reset.";
        public string sWelcome = "";

        /// <summary>
        /// The default is joined at compile time from two literals into one string. The CR LF pairs
        /// leave a blank line between the two sentences.
        /// </summary>
        private string stdMsgKnockoff = "Bitte den Flug der abgeschlagen werden soll auswählen." +

                                        "\r\n\r\nSollten mehrere Züchter im BG vorhanden sein, müssen Sie zunächst den Züchter auswählen.";

        public string sMsgKnockoff = "";

        private string stdMsgMailSetInfo = "Please enter below your return address and at right the recipient addresses.";
        public string sMsgMailSetInfo = "";

        private string stdInetCon = "Internet connected";
        public string sInetCon = "";

        private string stdInetNoCon = "Internet not connected";
        public string sInetNoCon = "";

        private string stdClockCon = "Clock connected";
        public string sClockCon = "";

        private string stdClockNoCon = "Clock not connected";
        public string sClockNoCon = "";

        private string stdComOpen = "Port open";
        public string sComOpen = "";

        private string stdComClosed = "Port closed";
        public string sComClosed = "";

        private string stdClockFound = "Clock identified";
        public string sClockFound = "";

        private string stdClockInit = "Clock initialization";
        public string sClockInit = "";

        private string stdListRead = "Readout Knockofflist";
        public string sListRead = "";

        private string stdCheckClockKnockoff = "Check if clock has been knocked off";
        public string sCheckClockKnockoff = "";

        private string stdReadClockVersion = "Reading version of the clock";
        public string sReadClockVersion = "";

        private string stdReadSerialClock = "Reading serial number of the clock";
        public string sReadSerialClock = "";

        private string stdReadBreeder = "Reading name of fancier";
        public string sReadBreeder = "";

        private string stdReadBreederNo = "Reading id-code of fancier";
        public string sReadBreederNo = "";

        private string stdReadClockTime = "Reading clock-time";
        public string sReadClockTime = "";

        private string stdReadClockFlight = "Reading flight-data";
        public string sReadClockFlight = "";

        private string stdReadAllocateTbl = "Reading allocation-table";
        public string sReadAllocateTbl = "";

        private string stdClockNotSupported = "The clock is not supported";
        public string sClockNotSupported = "";

        private string stdClockRollSend = "Sending race data and clockroll";
        public string sClockRollSend = "";

        /// <summary>
        /// The "##" sequence is stored as part of the text. This class gives it no special meaning,
        /// so any handling is left to the code that shows the message.
        /// </summary>
        private string stdClockRollTrans = "The race-data and the clockroll have been transferred to the server.##Please turn the clock off.";
        public string sClockRollTrans = "";

        private string stdClockRollMailErr = "The race-data and the clockroll could not be sent by e-mail,##but have been transferred to the server.";
        public string sClockRollMailErr = "";

        private string stdGbBgInfo = "E-Mail information";
        public string sGbBgInfo = "";

        private string stdGbAbschlagInfo = "Knockoff information";
        public string sGbAbschlagInfo = "";

        private string stdlBgVer = "Version";
        public string slBgVer = "";

        private string stdlBgSn = "Serial number";
        public string slBgSn = "";

        private string stdlBgBreeder = "Fancier";
        public string slBgBreeder = "";

        private string stdlBgBreederId = "ID-Code";
        public string slBgBreederId = "";

        private string stdlBgAllocateNo = "Number of pigeons in allocationtable";
        public string slBgAllocateNo = "";

        private string stdlKnockOffTime = "Knockofftime";
        public string slKnockOffTime = "";

        private string stdlCloseKnockOff = "Closing knockoff";
        public string slCloseKnockOff = "";

        private string stdlTimeDiff = "Time difference";
        public string slTimeDiff = "";

        private string stdGbSmtp = "E-Mail settings";
        public string sGbSmtp = "";

        private string stdGbMails = "Recipient e-mails";
        public string sGbMails = "";

        private string stdlSender = "Sender e-mail";
        public string slSender = "";

        private string stdChkNoMail = "No e-mail send";
        public string sChkNoMail = "";

        private string stdBtnTestMail = "Send test e-mail";
        public string sBtnTestMail = "";

        private string stdSelectLanguage = "Select your language";
        public string sSelectLanguage = "";

        /// <summary>
        /// The escaped quotes put PC+ in quotation marks inside the message. The line breaks are
        /// literal CR LF pairs, so a translation in the INI file would need its own way to express
        /// them.
        /// </summary>
        private string stdPcModus = "Befindet sich das Bediengerät im Fernabschlag-Modus?\r\n\r\nIm Display muss das \"PC+\" Symbol zu sehen sein!";
        public string sPcModus = "";

        private string stdCurrentLanguage = "Current language";
        public string sCurrentLanguage = "";

        private string stdlSelClockLang = "Current clock language:";
        public string slSelClockLang = "";

        private string stdPrint = "Print";
        public string sPrint = "";

        private string stdPrintList = "Printing list";
        public string sPrintList = "";

        private string stdFieldClockroll = "Knockoff-List";
        public string sFieldClockroll = "";

        private string stdFieldClosingKnockoff = "Closing Knockoff";
        public string sFieldClosingKnockoff = "";

        private string stdFieldRemoteKnockoff = "Remote Knockoff";
        public string sFieldRemoteKnockoff = "";

        private string stdFieldBasketingTime = "Basketing Time";
        public string sFieldBasketingTime = "";

        private string stdClockLangChange = "Should the clock language be changed?";
        public string sClockLangChange = "";

        private string stdTimeSync = "Time is synchronized...";
        public string sTimeSync = "";

        private string stdFileCreated = "Created with SOLROZA Remote knockoff";
        public string sFileCreated = "";

        private string stdGbUiLanguage = "Select program language";
        public string sGbUiLanguage = "";

        private string stdGbClockLanguage = "Select clock language";
        public string sGbClockLanguage = "";

        private string stdlSelFlugKw = "Please select calender week of the flight.";
        public string slSelFlugKw = "";

        private string stdMsgMustSelectUiLang = "You must select the language of the program.";
        public string sMsgMustSelectUiLang = "";

        private string stdMsgMustSelectClockLang = "You must select the language of the clock.";
        public string sMsgMustSelectClockLang = "";

        /// <summary>
        /// This field has no std twin and is not set by the constructor. It stays empty until
        /// GetAktClockLang runs, and each call to that method overwrites it with the latest lookup.
        /// </summary>
        public string sIsAktClockLang = "";

        /// <summary>
        /// The text contains the placeholders {0} and {1}. A translation under key msgNochEinBg
        /// needs the same placeholders if callers format it with string.Format, because an index
        /// beyond the supplied arguments throws FormatException. The constructor stores it in
        /// sNochEinBg, whose name lacks the Msg part.
        /// </summary>
        private string stdMsgNochEinBg = "Möchten Sie ein weiteres Bediengerät von \r\n{0} ({1})\r\n abschlagen?\r\n\r\nBITTE BEACHTEN:\r\nEs muss sich dabei um den gleichen Flug handeln!";
        public string sNochEinBg = "";

        private string stdMsgNaechstesBg = "Bitte schließen Sie das andere Bediengerät des gleichen Züchters (gleicher Flug) an.";
        public string sMsgNaechstesBg = "";

        /// <summary>
        /// The placeholder {0} takes one value. A translation of lNewVerDa must keep the
        /// placeholder for the text to be filled in when formatted.
        /// </summary>
        private string stdLNewVerDa = "A newer version of {0} is available.";
        public string sLNewVerDa = "";

        private string stdLAktVer = "Your version";
        public string sLAktVer = "";

        private string stdLNewVer = "New version";
        public string sLNewVer = "";

        private string stdLFrage = "Do you want install the update?";
        public string sLFrage = "";

        private string stdBtnNo = "No";
        public string sBtnNo = "";

        private string stdBtnJa = "Yes";
        public string sBtnJa = "";

        private string stdMailSub = "Racefile and Clockroll from";
        public string sMailSub = "";

        private string stdMailBody = "** This is an automatically generated e-mail of SOLROZA-Remoteknockoff **";
        public string sMailBody = "";

        /// <summary>
        /// The placeholders {0} to {2} expect three values when formatted. A translation under key
        /// mailheader must not reference a higher index, because string.Format throws
        /// FormatException for an index beyond the supplied arguments.
        /// </summary>
        private string stdMailHeader = "It contains the racefile and the clockroll of:\r\n\r\n{0}\r\n{1}\r\n{2}\r\n\r\nPlease notice the attachment!";
        public string sMailHeader = "";

        private string stdZuechterName = "Name of fancier";
        public string sZuechterName = "";

        private string stdMsgSaveOnlyOnServer = "The racefile and clockroll only save on server.";
        public string sMsgSaveOnlyOnServer = "";

        private string stdMsgMaxMailAddr = "";
        public string sMsgMaxMailAddr = "";

        private string stdMsgCheckEmail = "";
        public string sMsgCheckEmail = "";

        private string stdMsgUngueltigeEmail = "";
        public string sMsgUngueltigeEmail = "";

        private string stdMsgAbsenderEingeben = "";
        public string sMsgAbsenderEingeben = "";

        private string stdMsgAbsenderUngueltig = "";
        public string sMsgAbsenderUngueltig = "";

        private string stdMsgTestMail = "";
        public string sMsgTestMail = "";

        private string stdMsgTestMailOk = "";
        public string sMsgTestMailOk = "";

        private string stdMsgWarteTestMail = "";
        public string sMsgWarteTestMail = "";

        private string stdMsgTestMailErr = "";
        public string sMsgTestMailErr = "";

        private string stdMsgFuInfoShowPdf = "";
        public string sMsgFuInfoShowPdf = "";

        private string stdMsgFuCaption = "";
        public string sMsgFuCaption = "";

        private string stdMsgFuNoClockroll = "";
        public string sMsgFuNoClockroll = "";

        private string stdMsgFuLoadErr = "";
        public string sMsgFuLoadErr = "";

        private string stdMsgFuNotDisplayed = "";
        public string sMsgFuNotDisplayed = "";

        private string stdMsgFuClockrollDel = "";
        public string sMsgFuClockrollDel = "";

        private string stdMsgFuClockrollDelErr = "";
        public string sMsgFuClockrollDelErr = "";

        private string stdMsgClockReRead = "";
        public string sMsgClockReRead = "";

        private string stdMsgCheckVerbindung = "";
        public string sMsgCheckVerbindung = "";

        private string stdTimeShiftInfo = "Please set here the time shift which is set in the clock!";
        public string sTimeShiftInfo = "";

        private string stdMinuten = "Minutes";
        public string sMinuten = "";

        private string stdTimeShift = "Time shift";
        public string sTimeShift = "";

        /// <summary>
        /// From here on the public fields are initialized with the same text as their std defaults.
        /// The constructor still replaces each of them from the file, exactly as it does for the
        /// empty ones.
        /// </summary>
        private string stdErrorClockInit = "The clock could not be initialized\r\nPlease connect it again.";
        public string sErrorClockInit = "The clock could not be initialized\r\nPlease connect it again.";

        private string stdMsgRefTimeError = "Es ist eine Zeitdifferenz festgestellt worden!\r\nDer Fernabschlag kann nicht ausgeführt werden.";
        public string sMsgRefTimeError = "Es ist eine Zeitdifferenz festgestellt worden!\r\nDer Fernabschlag kann nicht ausgeführt werden.";

        private string stdSekunde = "Second";
        public string sSekunde = "Second";

        private string stdSekunden = "Seconds";
        public string sSekunden = "Seconds";

        private string stdKeine = "No";
        public string sKeine = "No";

        private string stdWirdVorbereitet = "SOLROZA Fernabschlag wird vorbereitet";
        public string sWirdVorbereitet = "SOLROZA Fernabschlag wird vorbereitet";

        private string stdMsgCheckTimezone = "Checking time zone";
        public string sMsgCheckTimezone = "Checking time zone";

        private string stdMsgTimezoneError = "The wrong time zone is set in your system!";
        public string sMsgTimezoneError = "The wrong time zone is set in your system!";

        private string stdErrCheckTimezone = "When determining the time zone an error as occured!";
        public string sErrCheckTimezone = "When determining the time zone an error as occured!";

        private string stdBtnBgNotFound = "I have connected the BG, but it is not detected!";
        public string sBtnBgNotFound = "I have connected the BG, but it is not detected!";

        private string stdZeitzone = "Time zone";
        public string sZeitzone = "Time zone";

        private string stdGleicherFlug = "Is it really the same race?";
        public string sGleicherFlug = "Is it really the same race?";

        /// <summary>
        /// This field has no std twin of its own. The constructor reads key "clockroll" with
        /// stdFieldClockroll as the default, so when the key is missing the value passed is
        /// "Knockoff-List", not the initializer "Clockroll".
        /// </summary>
        public string sClockRoll = "Clockroll";

        private string stdBitteWaehlen = "Please select";
        public string sBitteWaehlen = "Please select";

        private string stdWaehleOneOrMore = "Please select here if you only use one or more clocks (MC series).";
        public string sWaehleOneOrMore = "Please select here if you only use one or more clocks (MC series).";

        private string stdOneBg = "I ONLY use ONE clock";
        public string sOneBg = "I ONLY use ONE clock";

        private string stdMoreBg = "I use MORE clocks";
        public string sMoreBg = "I use MORE clocks";

        private string stdAnzahlBg = "Number of clocks";
        public string sAnzahlBg = "Number of clocks";

        private string stdMsgSerNoNotActivated = "SOLROZA Remoteknockoff is not activated on this clock!\r\nThe files are not created!\r\n\r\nPlease contact our support.";
        public string sMsgSerNoNotActivated = "SOLROZA Remoteknockoff is not activated on this clock!\r\nThe files are not created!\r\n\r\nPlease contact our support.";

        private string stdRvFlug = "Club race";
        public string sRvFlug = "Club race";

        private string stdNationalFlug = "National race / Miscellaneous";
        public string sNationalFlug = "National race / Miscellaneous";

        private string stdSelCatInfo = "Please select here if you would knockoff a CLUB RACE or a NATIONAL RACE / Miscellaneous";
        public string sSelCatInfo = "Please select here if you would knockoff a CLUB RACE or a NATIONAL RACE / Miscellaneous";

        private string stdSelCat = "Select a categorie";
        public string sSelCat = "Select a categorie";

        #endregion Strings

        #region constructor

        /// <summary>
        /// path names the INI file handed to clsIniFile, and lang names the section whose entries
        /// become the texts, "EN" when omitted. Every public s field is assigned here except the
        /// four field labels handled by GetNeededField and sIsAktClockLang. The steps run in a
        /// fixed order: parse the file, list the language sections, fill laender, then read the
        /// individual keys.
        /// </summary>
        public clsLanguage(string path, string lang = "EN", bool check = false)
        {
            // The parser instance is kept in _cIr so that GetNeededField, GetAktClockLang and
            // GetVersion can query the same data later without reading the file again.
            _cIr = new clsIniFile(path);

            // Einlesen der-Ini-Datei
            _cIr.IniReader();

            // Sprachen welche als Section in der Ini angegeben sind einlagern
            foreach (string section in _cIr.GetSections())
            {
                // SETTINGS is excluded from the language list because it holds program data such
                // as the version read by GetVersion. The != comparison is ordinal and
                // case-sensitive, so a section spelled "settings" would be listed as a language.
                if (section != "SETTINGS")
                {
                    // Entries keep the order returned by GetSections. This list also drives the
                    // laender loop below, so it must be complete before that loop runs.
                    listSprachen.Add(section);
                }
            }
            // für alle angegebenen Sprachen die jeweiligen Sprachstrings einladen

            // Bezeichnung der Clocklanguages aus deren Ini-File lesen und in das Dictionary

            foreach (string sektion in listSprachen)
            {
                // Each language's section name is used as a key inside the chosen section, so the
                // chosen section is expected to name every language in its own tongue, with the
                // section name itself as the default. Example: with lang "DE" and sections EN and
                // DE, laender receives EN mapped to the value of key EN in section DE, or "EN"
                // when that key is missing. Dictionary.Add throws ArgumentException if GetSections
                // returns the same name twice.
                laender.Add(sektion, _cIr.GetValue(sektion, lang, sektion));
            }

            // Bezeichnung aus der aktuell angegebenen Sprachdatei
            // die Bezeichner sollen ja auch in der jeweiligen Sprache angegeben sein

            sEn = _cIr.GetValue("en", lang, stdEn);
            // These six lookups use fixed keys no matter which sections exist. A language section
            // added to the file therefore shows up in listSprachen and laender but gets no field
            // here.
            sDe = _cIr.GetValue("de", lang, stdDe);
            sPt = _cIr.GetValue("pt", lang, stdPt);
            sHu = _cIr.GetValue("hu", lang, stdHu);
            sEg = _cIr.GetValue("eg", lang, stdEg);
            sIt = _cIr.GetValue("it", lang, stdIt);

            // Sprachstrings welche nur in der Update.Ini stehen müssen
            // Zuerst mit fix versehen
            sAppName = _cIr.GetValue("fernabschlag", lang, stdAppName);
            // Keys and field names do not always match; the line above reads sAppName from
            // "fernabschlag", for example. Renaming a field does not change its key, and changing
            // a key means the INI file must use the new spelling.
            sCheckInternetCon = _cIr.GetValue("checkInternetCon", lang, stdCheckInternetCon);
            sCheckProgram = _cIr.GetValue("checkProgram", lang, stdCheckProgram);
            sCheckUpdater = _cIr.GetValue("checkUpdater", lang, stdCheckUpdater);
            sCheckForUpdates = _cIr.GetValue("checkForUpdates", lang, stdCheckForUpdates);
            sCheckSystemTime = _cIr.GetValue("checkSystemTime", lang, stdCheckSystemTime);
            sInetNeeded = _cIr.GetValue("inetNeeded", lang, stdInetNeeded);
            sErrorInternetCon = _cIr.GetValue("errorInternetCon", lang, stdErrorInternetCon);
            sErrorProgram = _cIr.GetValue("errorProgram", lang, stdErrorProgram);
            sErrorSystemTime = _cIr.GetValue("errorSystemTime", lang, stdErrorSystemTime);
            sErrorCloseMsg = _cIr.GetValue("errorCloseMsg", lang, stdErrorCloseMsg);
            sErrorNewInstall = _cIr.GetValue("errorNewInstall", lang, stdErrorNewInstall);
            sErrorNoCom = _cIr.GetValue("errorNoCom", lang, stdErrorNoCom);
            sWelcome = _cIr.GetValue("welcome", lang, stdWelcome);
            sMsgKnockoff = _cIr.GetValue("msgKnockoff", lang, stdMsgKnockoff);
            sErrorReadTimeOut = _cIr.GetValue("errorReadTimeOut", lang, stdErrorReadTimeOut);
            sErrorReadTimeOut2Clock = _cIr.GetValue("errorReadTimeOut2Clock", lang, stdErrorReadTimeOut2Clock);
            sErrorReReadClock = _cIr.GetValue("errorReReadClock", lang, stdErrorReReadClock);
            sErrorReadClock = _cIr.GetValue("errorReadClock", lang, stdErrorReadClock);
            sErrorClockRoll = _cIr.GetValue("errorClockRoll", lang, stdErrorClockRoll);
            sErrorFtp = _cIr.GetValue("errorFtp", lang, stdErrorFtp);
            sMsgMailSetInfo = _cIr.GetValue("msgMailSetInfo", lang, stdMsgMailSetInfo);

            // Sprachstrings welche gesammelt aus der Lang.Ini genommen werden
            // allgemeine Strings
            sVersion = _cIr.GetValue("version", lang, stdVersion);
            sFile = _cIr.GetValue("file", lang, stdFile);
            sQuit = _cIr.GetValue("quit", lang, stdQuit);
            sSettings = _cIr.GetValue("settings", lang, stdSettings);
            sComPort = _cIr.GetValue("comport", lang, stdComPort);
            sEmail = _cIr.GetValue("email", lang, stdEmail);
            sGeneral = _cIr.GetValue("general", lang, stdGeneral);
            sLanguage = _cIr.GetValue("language", lang, stdLanguage);
            sView = _cIr.GetValue("view", lang, stdView);
            sKnockofflist = _cIr.GetValue("knockofflist", lang, stdKnockofflist);
            sHelp = _cIr.GetValue("help", lang, stdHelp);
            sHelpOnline = _cIr.GetValue("helponline", lang, stdHelpOnline);
            sReadMe = _cIr.GetValue("readme", lang, stdReadMe);
            sSupport = _cIr.GetValue("support", lang, stdSupport);
            sAbout = _cIr.GetValue("about", lang, stdAbout);
            sUpdate = _cIr.GetValue("update", lang, stdUpdate);
            sResume = _cIr.GetValue("resume", lang, stdResume);
            sSelect = _cIr.GetValue("select", lang, stdSelect);
            sRefresh = _cIr.GetValue("refresh", lang, stdRefresh);
            sError = _cIr.GetValue("error", lang, stdError);
            // The key is spelled "errorOccurd". The INI entry must use exactly this key, or the
            // English default is passed for sErrorOccurred.
            sErrorOccurred = _cIr.GetValue("errorOccurd", lang, stdErrorOccurred);
            sInformation = _cIr.GetValue("information", lang, stdInformation);
            sWarning = _cIr.GetValue("warning", lang, stdWarning);
            sCancel = _cIr.GetValue("cancel", lang, stdCancel);
            sSave = _cIr.GetValue("save", lang, stdSave);
            sQuestion = _cIr.GetValue("question", lang, stdQuestion);
            sAchtung = _cIr.GetValue("achtung", lang, stdAchtung);
            sTimeout = _cIr.GetValue("timeout", lang, stdTimeout);
            // sSolrozaDe is filled from key "visit", so the key gives no hint of the field name
            // when you search the INI file.
            sSolrozaDe = _cIr.GetValue("visit", lang, stdSolrozaDe);
            sWantClose = _cIr.GetValue("want_close", lang, stdWantClose);
            sWaitForBg = _cIr.GetValue("wait_for_clock", lang, stdWaitForBg);
            sInetCon = _cIr.GetValue("inetCon", lang, stdInetCon);
            sInetNoCon = _cIr.GetValue("inetNoCon", lang, stdInetNoCon);
            sClockCon = _cIr.GetValue("clockCon", lang, stdClockCon);
            sClockNoCon = _cIr.GetValue("clockNoCon", lang, stdClockNoCon);
            sComOpen = _cIr.GetValue("comOpen", lang, stdComOpen);
            sComClosed = _cIr.GetValue("comClosed", lang, stdComClosed);
            sClockFound = _cIr.GetValue("clockFound", lang, stdClockFound);
            sClockInit = _cIr.GetValue("clockInit", lang, stdClockInit);
            sListRead = _cIr.GetValue("listRead", lang, stdListRead);
            sCheckClockKnockoff = _cIr.GetValue("checkClockKnockoff", lang, stdCheckClockKnockoff);
            sReadClockVersion = _cIr.GetValue("readClockVersion", lang, stdReadClockVersion);
            sReadSerialClock = _cIr.GetValue("readSerialClock", lang, stdReadSerialClock);
            sReadBreeder = _cIr.GetValue("readBreeder", lang, stdReadBreeder);
            sReadBreederNo = _cIr.GetValue("readBreederNo", lang, stdReadBreederNo);
            sReadClockTime = _cIr.GetValue("readClockTime", lang, stdReadClockTime);
            sReadClockFlight = _cIr.GetValue("readClockFlight", lang, stdReadClockFlight);
            sReadAllocateTbl = _cIr.GetValue("readAllocateTbl", lang, stdReadAllocateTbl);
            sClockNotSupported = _cIr.GetValue("clockNotSupported", lang, stdClockNotSupported);
            sClockRollSend = _cIr.GetValue("clockRollSend", lang, stdClockRollSend);
            sClockRollTrans = _cIr.GetValue("clockRollTrans", lang, stdClockRollTrans);
            sClockRollMailErr = _cIr.GetValue("clockRollMailErr", lang, stdClockRollMailErr);
            sGbBgInfo = _cIr.GetValue("gbBgInfo", lang, stdGbBgInfo);
            sGbAbschlagInfo = _cIr.GetValue("gbAbschlagInfo", lang, stdGbAbschlagInfo);
            slBgVer = _cIr.GetValue("lBgVer", lang, stdlBgVer);
            slBgSn = _cIr.GetValue("lBgSn", lang, stdlBgSn);
            slBgBreeder = _cIr.GetValue("lBgBreeder", lang, stdlBgBreeder);
            slBgBreederId = _cIr.GetValue("lBgBreederId", lang, stdlBgBreederId);
            slBgAllocateNo = _cIr.GetValue("lBgAllocateNo", lang, stdlBgAllocateNo);
            slKnockOffTime = _cIr.GetValue("lKnockOffTime", lang, stdlKnockOffTime);
            slCloseKnockOff = _cIr.GetValue("lCloseKnockOff", lang, stdlCloseKnockOff);
            slTimeDiff = _cIr.GetValue("lTimeDiff", lang, stdlTimeDiff);
            sGbSmtp = _cIr.GetValue("gbSmtp", lang, stdGbSmtp);
            sGbMails = _cIr.GetValue("gbMails", lang, stdGbMails);
            slSender = _cIr.GetValue("lSender", lang, stdlSender);
            sChkNoMail = _cIr.GetValue("chkNoMail", lang, stdChkNoMail);
            sBtnTestMail = _cIr.GetValue("btnTestMail", lang, stdBtnTestMail);
            sSelectLanguage = _cIr.GetValue("selectLanguage", lang, stdSelectLanguage);
            sPcModus = _cIr.GetValue("pcmodus", lang, stdPcModus);
            sCurrentLanguage = _cIr.GetValue("currentLanguage", lang, stdCurrentLanguage);
            // The key "lSelClockLanguage" is longer than the field name slSelClockLang. The same
            // applies to sClockLangChange two lines below that, which is read from
            // "msgClockLangChange".
            slSelClockLang = _cIr.GetValue("lSelClockLanguage", lang, stdlSelClockLang);
            sGbUiLanguage = _cIr.GetValue("gbUiLanguage", lang, stdGbUiLanguage);
            sGbClockLanguage = _cIr.GetValue("gbClockLanguage", lang, stdGbClockLanguage);
            slSelFlugKw = _cIr.GetValue("lSelFlugKw", lang, stdlSelFlugKw);
            sPrint = _cIr.GetValue("print", lang, stdPrint);
            sPrintList = _cIr.GetValue("printList", lang, stdPrintList);
            sClockLangChange = _cIr.GetValue("msgClockLangChange", lang, stdClockLangChange);
            sTimeSync = _cIr.GetValue("timeSync", lang, stdTimeSync);
            sFileCreated = _cIr.GetValue("fileCreated", lang, stdFileCreated);
            sMsgMustSelectUiLang = _cIr.GetValue("mustSelectUiLang", lang, stdMsgMustSelectUiLang);
            sMsgMustSelectClockLang = _cIr.GetValue("mustSelectClockLang", lang, stdMsgMustSelectClockLang);
            // The key is msgNochEinBg, but the public field it fills is sNochEinBg, while its
            // default comes from stdMsgNochEinBg.
            sNochEinBg = _cIr.GetValue("msgNochEinBg", lang, stdMsgNochEinBg);
            sCheckSolroza = _cIr.GetValue("checkSolroza", lang, stdCheckSolroza);
            sLNewVerDa = _cIr.GetValue("lNewVerDa", lang, stdLNewVerDa);
            sLNewVer = _cIr.GetValue("lNewVer", lang, stdLNewVer);
            sLAktVer = _cIr.GetValue("lAktVer", lang, stdLAktVer);
            sLFrage = _cIr.GetValue("lFrage", lang, stdLFrage);
            sBtnNo = _cIr.GetValue("btnNo", lang, stdBtnNo);
            sBtnJa = _cIr.GetValue("btnJa", lang, stdBtnJa);
            sMailSub = _cIr.GetValue("mailSubject", lang, stdMailSub);
            sMailBody = _cIr.GetValue("mailBody", lang, stdMailBody);
            sMailHeader = _cIr.GetValue("mailheader", lang, stdMailHeader);
            sZuechterName = _cIr.GetValue("zuechtername", lang, stdZuechterName);
            sMsgMaxMailAddr = _cIr.GetValue("msgmaxmailaddr", lang, stdMsgMaxMailAddr);
            sMsgCheckEmail = _cIr.GetValue("msgcheckemail", lang, stdMsgCheckEmail);
            sMsgUngueltigeEmail = _cIr.GetValue("msgungueltigeemail", lang, stdMsgUngueltigeEmail);
            sMsgAbsenderEingeben = _cIr.GetValue("msgabsendereingeben", lang, stdMsgAbsenderEingeben);
            sMsgAbsenderUngueltig = _cIr.GetValue("msgabsenderungueltig", lang, stdMsgAbsenderUngueltig);
            sMsgTestMail = _cIr.GetValue("msgtestmail", lang, stdMsgTestMail);
            sMsgTestMailOk = _cIr.GetValue("msgtestmailok", lang, stdMsgTestMailOk);
            sMsgTestMailErr = _cIr.GetValue("msgtestmailerr", lang, stdMsgTestMailErr);
            sMsgWarteTestMail = _cIr.GetValue("msgwartetestmail", lang, stdMsgWarteTestMail);
            sMsgFuInfoShowPdf = _cIr.GetValue("fuinfoshowpdf", lang, stdMsgFuInfoShowPdf);
            sMsgFuCaption = _cIr.GetValue("fucaption", lang, stdMsgFuCaption);
            sMsgFuNoClockroll = _cIr.GetValue("funoclockroll", lang, stdMsgFuNoClockroll);
            sMsgFuLoadErr = _cIr.GetValue("fuloaderr", lang, stdMsgFuLoadErr);
            sMsgFuNotDisplayed = _cIr.GetValue("funotdisplayed", lang, stdMsgFuNotDisplayed);
            sMsgFuClockrollDel = _cIr.GetValue("fuclockrolldel", lang, stdMsgFuClockrollDel);
            sMsgFuClockrollDelErr = _cIr.GetValue("fuclockrolldelerr", lang, stdMsgFuClockrollDelErr);
            sMsgSaveOnlyOnServer = _cIr.GetValue("msgsaveonlyonserver", lang, stdMsgSaveOnlyOnServer);
            sMsgClockReRead = _cIr.GetValue("msgclockreread", lang, stdMsgClockReRead);
            sMsgNaechstesBg = _cIr.GetValue("msgnaechstesbg", lang, stdMsgNaechstesBg);
            sMsgCheckVerbindung = _cIr.GetValue("msgcheckverbindung", lang, stdMsgCheckVerbindung);
            sTimeShiftInfo = _cIr.GetValue("timeshiftinfo", lang, stdTimeShiftInfo);
            sMinuten = _cIr.GetValue("minuten", lang, stdMinuten);
            sTimeShift = _cIr.GetValue("timeshift", lang, stdTimeShift);
            sErrorClockInit = _cIr.GetValue("errorClockInit", lang, stdErrorClockInit);
            sMsgRefTimeError = _cIr.GetValue("msgRefTimeError", lang, stdMsgRefTimeError);
            // Unlike most keys, these four keys keep the s prefix of their field names, such as
            // "sSekunde" and "sWirdVorbereitet".
            sSekunde = _cIr.GetValue("sSekunde", lang, stdSekunde);
            sSekunden = _cIr.GetValue("sSekunden", lang, stdSekunden);
            sKeine = _cIr.GetValue("sKeine", lang, stdKeine);
            sWirdVorbereitet = _cIr.GetValue("sWirdVorbereitet", lang, stdWirdVorbereitet);
            sMsgCheckTimezone = _cIr.GetValue("msgchecktimezone", lang, stdMsgCheckTimezone);
            sMsgTimezoneError = _cIr.GetValue("msgtimezoneerror", lang, stdMsgTimezoneError);
            sBtnBgNotFound = _cIr.GetValue("btnbgnotfound", lang, stdBtnBgNotFound);
            sZeitzone = _cIr.GetValue("zeitzone", lang, stdZeitzone);
            sGleicherFlug = _cIr.GetValue("gleicherflug", lang, stdGleicherFlug);
            sErrCheckTimezone = _cIr.GetValue("errchecktimezone", lang, stdErrCheckTimezone);
            // This reads the same "clockroll" key that GetNeededField uses for sFieldClockroll,
            // but always from the constructor's lang. The two fields can therefore hold different
            // languages after GetNeededField is called with another language.
            sClockRoll = _cIr.GetValue("clockroll", lang, stdFieldClockroll);
            sBitteWaehlen = _cIr.GetValue("bittewaehlen", lang, stdBitteWaehlen);
            sWaehleOneOrMore = _cIr.GetValue("waehleoneormore", lang, stdWaehleOneOrMore);
            sOneBg = _cIr.GetValue("sonebg", lang, stdOneBg);
            sMoreBg = _cIr.GetValue("smorebg", lang, stdMoreBg);
            sAnzahlBg = _cIr.GetValue("sanzahlbg", lang, stdAnzahlBg);
            // The key is notactivated.
            sMsgSerNoNotActivated = _cIr.GetValue("notactivated", lang, stdMsgSerNoNotActivated);
            // The last group reads the race-category texts. Any text added after this point must
            // be assigned before the constructor ends, or its public field keeps its initializer.
            sRvFlug = _cIr.GetValue("rvflug", lang, stdRvFlug);
            sNationalFlug = _cIr.GetValue("nationalflug", lang, stdNationalFlug);
            sSelCatInfo = _cIr.GetValue("selcatinfo", lang, stdSelCatInfo);
            sSelCat = _cIr.GetValue("selcat", lang, stdSelCat);
        }

        #endregion constructor

        #region Methods

        /// <summary>
        /// Fills the four field labels, which the constructor leaves empty, from the section named
        /// by lang. The section does not have to match the constructor's language, so these labels
        /// can be in a different language from the rest of the texts. Each call overwrites all four
        /// fields.
        /// </summary>
        public void GetNeededField(string lang)
        {
            // The same key "clockroll" also feeds sClockRoll in the constructor, but here it is
            // read from the section passed to this method.
            sFieldClockroll = _cIr.GetValue("clockroll", lang, stdFieldClockroll);
            // The key is knockofftime.
            sFieldClosingKnockoff = _cIr.GetValue("knockofftime", lang, stdFieldClosingKnockoff);
            // The remote-knockoff and basketing-time labels follow the same pattern: each key
            // falls back to its English std default.
            sFieldRemoteKnockoff = _cIr.GetValue("remoteknockoff", lang, stdFieldRemoteKnockoff);
            sFieldBasketingTime = _cIr.GetValue("basketingtime", lang, stdFieldBasketingTime);
        }

        /// <summary>
        /// Looks up the name of one clock language as written in the UI language's section. The
        /// result is stored in sIsAktClockLang and also returned, so callers can use either.
        /// </summary>
        public string GetAktClockLang(string uilang, string clocklang)
        {
            // The clock language is upper-cased to form the key, and the UI language is
            // lower-cased to form the section, with an empty default. Example: uilang "DE" and
            // clocklang "en" look up key "EN" in section "de". Both conversions use the current
            // culture, and a null argument throws NullReferenceException before any lookup.
            sIsAktClockLang = _cIr.GetValue(clocklang.ToUpper(), uilang.ToLower(), "");

            // The method returns the same string it just stored, so the field and the return value
            // always agree after a call.
            return sIsAktClockLang;
        }

        /// <summary>
        /// Methode zum holen der Versionsnummer
        /// Die Sprachdatei lang.ini gibt es nur einmal
        /// und nicht in einer übersetzten Version
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        {
            // Any exception raised by the lookup is rethrown with a bare throw, which keeps its
            // original stack trace. The caller sees the exception unchanged.
            try
            {
                // This uses the two-argument GetValue with no default and reads from SETTINGS, the
                // one section the constructor leaves out of the language list.
                return _cIr.GetValue("version", "SETTINGS");
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Methods
    }
}
