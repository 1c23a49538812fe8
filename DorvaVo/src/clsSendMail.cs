/*
 * Builds and sends e-mail through System.Net.Mail. SetSmtpServer creates the SmtpClient, the
 * write-only properties and public fields supply addresses, text and attachments, and then
 * SendAndWait or Send assembles a MailMessage. SendAndWait blocks, retries SMTP failures and adds
 * reply-to and attachments; Send starts an asynchronous send without them and learns the outcome
 * in SendCompletedCallback. Both report through the shared public fields bMailSent, IsError,
 * sErrMsg and sMessage, which each send clears first, and both stop early when CheckVars rejects
 * the addresses.
 */
using System.Net;
using System.Net.Mail;
using System.Text;
using System;

namespace DorvaVo
{
    public class clsSendMail
    {
        // SMTP-Client
        private SmtpClient _smtp;

        /// <summary>
        /// Set to true only after the server accepted the message; for Send this happens later, in
        /// the completion callback.
        /// </summary>
        public bool bMailSent = false;

        //vars
        private string _sServer;
        private string _sUser;
        private string _sPw;
        private int _iPort;						// Standardport = 25
        private bool _bSsl;						// Verschlüsselt? Standard = false

        private bool _bHasAttachment = false;   // Standard = false
        private string _sAttFile;				// Dateiname mit Pfad
        /// <summary>
        /// The attachment paths read by SendAndWait when bHasAttachment is true; the array must
        /// then be set, or building the message throws.
        /// </summary>
        public string[] multiAttFile;			// Dateiname mit Pfad

        private string _sTo;					// Empfänger
        private string _sFrom;					// Absender
        private string _sCc;					// Kopie
        private string _sBcc;					// Blindkopie
        private string _sSub;					// Betreffzeile
        private string _sBody;					// Nachrichtentext
        private bool _bBodyIsHtml = false;		// ist Text im Email HTML-Encodiert? (Standard = false)
        private string _sReplyTo;				// Antwort an

        private bool _bReplyTo = false;

        // Err-Ereignisse
        public bool IsError = false;			// Fehler vorhanden
        public string sErrMsg;					// Error Message
        public string sErrInnerException;		// InnerException
        public string sMessage;					// Message


        #region Encodings
        // encoding des Nachrichtentexts
        private Encoding _encBody = System.Text.Encoding.UTF8;
        public Encoding encBody { set { _encBody = value; } }

        // encoding des Betreffs
        private Encoding _encSub = System.Text.Encoding.UTF8;
        public Encoding encSub { set { _encSub = value; } }

        // encoding des Headers
        private Encoding _encHeader;
        /// <summary>
        /// Copied from the last MailMessage built by a send method; null before the first send.
        /// </summary>
        public Encoding encHeader { get { return _encHeader; } }


        #endregion ENDE Encodings


		#region Properties

		#region Mail
		/// <summary>
		/// Empfänger (mehrere mit Komma oder Semikolon trennen)
		/// </summary>
		public string sTo { set { _sTo = value; } }

		/// <summary>
		/// Absender
		/// </summary>
		public string sFrom { set { _sFrom = value; } }

		/// <summary>
		/// Antwortadresse
		/// </summary>
		public string sReplyTo { set { _sReplyTo = value; } }

		/// <summary>
		/// wenn true, nehme Antwortadresse (eigene Adresse sonst)
		/// </summary>
		public bool bReplyTo { set { _bReplyTo = value; } }

		/// <summary>
		/// Kopie
		/// </summary>
		public string sCc { set { _sCc = value; } }

		/// <summary>
		/// Blindkopie
		/// </summary>
		public string sBcc { set { _sBcc = value; } }

		/// <summary>
		/// Betreffzeile
		/// </summary>
		public string sSubject { set { _sSub = value; } }

		/// <summary>
		/// Nachrichtentext
		/// </summary>
		public string sBody { set { _sBody = value; } }

		/// <summary>
		/// Ist die Mail im HTML-Format
		/// </summary>
		public bool bBodyIsHtml { get { return _bBodyIsHtml; } set { _bBodyIsHtml = value; } }

		/// <summary>
		/// hat die Mail Attachment
		/// </summary>
		public bool bHasAttachment { get { return _bHasAttachment; } set { _bHasAttachment = value; } }

		/// <summary>
		/// Dateiname mit Pfad des Attachments
		/// </summary>
		public string sAttFile { get { return _sAttFile; } set { _sAttFile = value; } }
		#endregion Mail

		#endregion

		public clsSendMail()
        {
            // nothing to do
        }

        /// <summary>
        /// Stores the settings and creates a new SmtpClient on every call, so later calls replace
        /// server, credentials and SSL flag. Until this runs, both send methods stop with an error
        /// text.
        /// </summary>
        public void SetSmtpServer(string host, string user, string pw, int port, bool ssl)
        {
            _sServer = host;
            _sUser = user;
            _sPw = pw;
            _iPort = port;
            _bSsl = ssl;

            try
            {
                _smtp = new SmtpClient(_sServer, _iPort);
                _smtp.Credentials = new NetworkCredential(_sUser, _sPw);
                _smtp.EnableSsl = _bSsl;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits on ',' if the string contains any comma, otherwise on ';'. Example: "A;B" gives A
        /// and B, but "A,B;C" gives A and "B;C", which MailAddress then rejects; an empty entry
        /// from a trailing separator fails the same way.
        /// </summary>
        private string[] SplitAddr(string addr)
        {
            char trenner = ';';
            if (addr.IndexOf(',') > -1) { trenner = ','; }

            return addr.Split(trenner);
        }

        /// <summary>
        /// Sends synchronously with up to three tries, waiting 5 s after each SmtpException, so
        /// with the 20 s timeout a failing send can block for about 3 × (20 + 5) = 75 s. Errors
        /// while building the message, such as a malformed address or a missing attachment file,
        /// aren't caught and reach the caller.
        /// </summary>
        public void SendAndWait()
        {
            IsError = false;
            bMailSent = false;

            sMessage = null;

            sErrMsg = null;
            sErrInnerException = null;

            if (_smtp == null)
            {
                IsError = true;
                sErrMsg = "Kein SMTP-Client vorhanden.";
                return;
            }

            // Check ob alle wichtigen EMail-Adressen vorhanden sind
            // -----------------------------------------------------
            string sCheck = CheckVars();
            if (sCheck != "-1")
            {
                IsError = true;
                sErrMsg = sCheck;
                return;
            }

            // Mail-Message zusammenstellen
            // ----------------------------

            MailMessage msg = new MailMessage();

            msg.SubjectEncoding = _encSub;	// Encoding für den Betreff
            msg.BodyEncoding = _encBody;	// Encoding für den Nachrichtentext
            _encHeader = msg.HeadersEncoding; // Encoding für den Header

            // Absender adresse
            msg.From = new MailAddress(_sFrom, "SOLROZA Fernabschlag");

            // bestimme Empänger
            MailAddress toAddress = null;

            string[] adressen = SplitAddr(_sTo);

            foreach (string item in adressen)
            {
                // MailAddress throws on an entry it can't parse, which ends the method with that
                // exception before any mail is sent.
                toAddress = new MailAddress(item);
                msg.To.Add(toAddress);
            }

            // Reply to
            if (_bReplyTo)
            {
                // Used only when bReplyTo is true; sReplyTo must then hold exactly one valid
                // address.
                msg.ReplyToList.Add(new MailAddress(_sReplyTo));
            }

            // CC
            if (!string.IsNullOrEmpty(_sCc) && !string.IsNullOrWhiteSpace(_sCc))
            {
                // CC and BCC each take a single address and aren't split like the recipient list.
                MailAddress cc = new MailAddress(_sCc);
                msg.CC.Add(cc);
            }

            // BCC
            if (!string.IsNullOrEmpty(_sBcc) && !string.IsNullOrWhiteSpace(_sBcc))
            {
                MailAddress bcc = new MailAddress(_sBcc);
                msg.Bcc.Add(bcc);
            }

            // Betreffzeile und Nachrichtentext setzen
            msg.Subject = _sSub;
            msg.Body = _sBody;
            msg.IsBodyHtml = bBodyIsHtml;

            // Attachment setzen
            if (_bHasAttachment)
            {
                // Each path becomes one attachment read from disk; a missing file throws here,
                // before any send attempt.
                for (int i = 0; i < multiAttFile.Length; i++)
                {
                    Attachment data = new Attachment(multiAttFile[i]);
                    msg.Attachments.Add(data);
                }
            }

            // try to send mail
            // ----------------

            _smtp.Timeout = 20000;
            bMailSent = false;

            int versuche = 3;
            int wartezeit = 5000;

            // the message, and with it the attachment files, is released however sending ends
            try
            {
                // The loop ends once bMailSent is true or after three tries; only SmtpException is
                // retried, and any other exception passes through the finally to the caller.
                for (int i = 0; i < versuche && bMailSent == false; i++)
                {
                    try
                    {
                        _smtp.Send(msg);

                        bMailSent = true;
                        IsError = false;
                        sErrMsg = null;
                        sErrInnerException = null;

                        i = versuche;
                    }
                    catch (SmtpException ex)
                    {
                        IsError = true;
                        sErrMsg = ex.Message;
                        sErrInnerException = ex.InnerException != null ? ex.InnerException.Message : null;
                        // The wait also follows the last failed try, and IsError, sErrMsg and
                        // sErrInnerException keep the details of that last failure.
                        System.Threading.Thread.Sleep(wartezeit);

                    }

                }
            }
            finally
            {
                msg.Dispose();
            }


        }

        /// <summary>
        /// Starts an asynchronous send and returns at once, so bMailSent stays false until
        /// SendCompletedCallback runs. Unlike SendAndWait, it adds neither reply-to nor attachments
        /// and doesn't retry.
        /// </summary>
        public void Send()
        {
            IsError = false;
            bMailSent = false;

            sMessage = null;

            sErrMsg = null;

            if (_smtp == null)
            {
                IsError = true;
                sErrMsg = "Kein SMTP-Client vorhanden.";
                return;
            }

            // Check ob alle wichtigen EMail-Adressen vorhanden sind
            // -----------------------------------------------------
            string sCheck = CheckVars();
            if (sCheck != "-1")
            {
                IsError = true;
                sErrMsg = sCheck;
                return;
            }

            // Mail-Message zusammenstellen
            // ----------------------------

            MailMessage msg = new MailMessage();

            msg.SubjectEncoding = _encSub;	// Encoding für den Betreff
            msg.BodyEncoding = _encBody;	// Encoding für den Nachrichtentext
            _encHeader = msg.HeadersEncoding; // Encoding für den Header

            // Absender adresse
            msg.From = new MailAddress(_sFrom, "SOLROZA mobil");

            // bestimme Empänger
            MailAddress toAddress = null;

            string[] adressen = SplitAddr(_sTo);

            foreach (string item in adressen)
            {
                toAddress = new MailAddress(item);
                msg.To.Add(toAddress);
            }

            // CC
            if (!string.IsNullOrEmpty(_sCc) && !string.IsNullOrWhiteSpace(_sCc))
            {
                MailAddress cc = new MailAddress(_sCc);
                msg.CC.Add(cc);
            }

            // BCC
            if (!string.IsNullOrEmpty(_sBcc) && !string.IsNullOrWhiteSpace(_sBcc))
            {
                MailAddress bcc = new MailAddress(_sBcc);
                msg.Bcc.Add(bcc);
            }

            // Betreffzeile und Nachrichtentext setzen
            msg.Subject = _sSub;
            msg.Body = _sBody;
            msg.IsBodyHtml = bBodyIsHtml;

            // sende Mail asynchron
            try
            {
                // Removing before adding keeps exactly one handler on the client however often
                // Send is called, so each send triggers one callback.
                _smtp.SendCompleted -= SendCompletedCallback;
                _smtp.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);

                string userState = "test message1";
                // SmtpClient refuses a second send while one is still running; that exception,
                // like any other thrown here, goes through SetErrMsg.
                _smtp.SendAsync(msg, userState);
            }
            catch (System.Exception ex)
            {
                SetErrMsg(ex.Message);
                bMailSent = false;
            }
        }

        /// <summary>
        /// Runs when SendAsync finishes. An error passes its full text through SetErrMsg and leaves
        /// bMailSent false; otherwise sMessage and bMailSent record the sent mail.
        /// </summary>
        private void SendCompletedCallback(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            string token = (string)e.UserState;

            if (e.Cancelled)
            {
                sMessage = string.Format("[{0}] Send canceled.", token);
                bMailSent = false;
            }
            if (e.Error != null)
            {
                SetErrMsg(e.Error.ToString());
                bMailSent = false;
                return;
            }

            sMessage = "Mail gesendet";
            bMailSent = true;
        }


        /// <summary>
        /// Stores the message, but replaces any message that contains "MUST BE AUTHENTICATED", in
        /// any letter case, with a fixed German hint to check user and password. It leaves IsError
        /// unchanged, so a failed asynchronous send shows only in sErrMsg and bMailSent.
        /// </summary>
        private void SetErrMsg(string msg)
        {
            sErrMsg = msg;

            if (msg.ToUpper().IndexOf("MUST BE AUTHENTICATED") > -1)
            {
                sErrMsg = "Authentification am SMTP-Server fehlgeschlagen. \r\nBitte überprüfen Sie den Benutzer und das Passwort.";
            }
        }


        /// <summary>
        /// Returns "-1" when both recipient and sender hold more than white space; otherwise it
        /// returns the German text for the first one missing, and both send methods treat anything
        /// but "-1" as the error message.
        /// </summary>
        private string CheckVars()
        {
            string sRet = "-1";

            if (string.IsNullOrEmpty(_sTo) || string.IsNullOrWhiteSpace(_sTo))
            {
                sRet = "Sie haben keine Empfänger-Adresse angegeben.";
                return sRet;
            }
            if (string.IsNullOrEmpty(_sFrom) || string.IsNullOrWhiteSpace(_sFrom))
            {
                sRet = "Sie haben keine Absender-Adresse angegeben.";
                return sRet;
            }

            return sRet;
        }
        #region setNewEncoding
        /// <summary>
        /// Maps each name, ignoring case, to a .NET encoding for subject and body; any other name
        /// falls back to Encoding.Default, and a null name throws. Example: "utf8" selects UTF-8,
        /// while "latin1" selects Encoding.Default.
        /// </summary>
        public void SetEncoding(string sSubject, string sBody)
        {
            // subject
            switch (sSubject.ToUpper())
            {
                case "UTF7":
                    _encSub = System.Text.Encoding.UTF7;
                    break;
                case "UTF8":
                    _encSub = System.Text.Encoding.UTF8;
                    break;
                case "UTF32":
                    _encSub = System.Text.Encoding.UTF32;
                    break;
                case "ASCII":
                    _encSub = System.Text.Encoding.ASCII;
                    break;
                case "BIGENDIANUNICODE":
                    _encSub = System.Text.Encoding.BigEndianUnicode;
                    break;
                case "UNICODE":
                    _encSub = System.Text.Encoding.Unicode;
                    break;
                default:
                    _encSub = System.Text.Encoding.Default;
                    break;
            }

            // body
            switch (sBody.ToUpper())
            {
                case "UTF7":
                    _encBody = System.Text.Encoding.UTF7;
                    break;
                case "UTF8":
                    _encBody = System.Text.Encoding.UTF8;
                    break;
                case "UTF32":
                    _encBody = System.Text.Encoding.UTF32;
                    break;
                case "ASCII":
                    _encBody = System.Text.Encoding.ASCII;
                    break;
                case "BIGENDIANUNICODE":
                    _encBody = System.Text.Encoding.BigEndianUnicode;
                    break;
                case "UNICODE":
                    _encBody = System.Text.Encoding.Unicode;
                    break;
                default:
                    _encBody = System.Text.Encoding.Default;
                    break;
            }
        }


        #endregion setNewEncoding
    }
}
