/*
 * Edits mail settings in a dialog: whether mail is sent, which SMTP server is used, the sender and
 * up to iMaxMail recipient addresses. When the form is shown, values held on MainForm fill the
 * controls. The first recipient uses the designer field txtMail1, and each further one uses a
 * panel built at run time by DrawMailPanel and tracked in listPnl, with the panel's list index
 * encoded in its Name. Save & Close validates through PruefeSmtpEingaben and CheckMailIsValid,
 * then writes the SMTP and MAIL sections of the ini file at mainForm._INIPATH. The test button
 * sends a message with clsSendMail and polls until it is sent, fails or MainForm's mail timer
 * expires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Description of frmEmail.
	/// </summary>
	public class frmEmail : Form
	{
		/// <summary>
		/// Read-only access to the owning main form; it is null when only the parameterless
		/// constructor has run.
		/// </summary>
		protected MainForm MainForm
		{
			get { return this.mainForm; }
		}
		
		private MainForm mainForm;
		/// <summary>
		/// Dynamic recipient panels in display order: position n holds the panel named "Mail_n",
		/// labelled "E-Mail n+2". The list is created in FrmEmailShown and is null before then.
		/// </summary>
		private List<Panel> listPnl;
		/// <summary>
		/// Ini accessor, created anew on each SaveMailData call.
		/// </summary>
		private clsIniFile ini;
		/// <summary>
		/// Index of the panel most recently added by DrawMailPanel.
		/// </summary>
		private int iPnlIdx;
		
		private IContainer components;
		public CheckBox chkKeineEmail;
		public Label lblMailInfo;
		private Panel panel2;
		private RadioButton rbSolrozaSmtp;
		private RadioButton rbOwnSmtp;
		private Panel pnlSmtp;
		private Panel pnlFrom;
		public Button btnCancel;
		public Button btnSaveClose;
		private ImageList ilMail;
		private FlowLayoutPanel flowNewMail;
		private PictureBox imgAddMail1;
		private PictureBox imgRemoveMail;
		public Label label6;
		private TextBox txtMail1;
		private Panel pnlMail1;
		private FlowLayoutPanel flowMailAddr;
		public GroupBox gbMails;
		public Button btnTestMail;
		private Panel panel1;
		public Label lSender;
		private TextBox txtSmtpFrom;
		private Button btnShowPw;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox txtSmtpServer;
		private TextBox txtSmtpPort;
		private TextBox txtSmtpUser;
		private TextBox txtSmtpPw;
		private CheckBox cbSsl;
		public GroupBox gbSmtp;
		
		/// <summary>
		/// Every handler reads language strings and settings from mainForm, and only this
		/// constructor sets it.
		/// </summary>
		public frmEmail(MainForm mainForm) : this()
		{
			this.mainForm = mainForm;
		}
		
		/// <summary>
		/// Mask character for the password box; BtnShowPwClick also shows it on the button while
		/// the password is visible.
		/// </summary>
		char _cPwChar = '●';
		
		public frmEmail()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// SetStyle here is required to ensure label runs transparently above panel
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
		
		/// <summary>
		/// wird vorab ausgeführt
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmEmailLoad(object sender, EventArgs e)
		{
			// Runs before Shown; FrmEmailShown replaces the info text set here with the language
			// string.
			Text = mainForm.Text + " - " + mainForm._cLang.sGbSmtp;
			lblMailInfo.Text = "Bitte geben Sie unten Ihre E-Mail-Adresse und rechts die Empfängeradressen ein.";
		}
		
		/// <summary>
		/// Form wird sichtbar
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmEmailShown(object sender, EventArgs e)
		{
			// Sprache in Controls schreiben
			gbSmtp.Text		= mainForm._cLang.sGbSmtp;
			gbMails.Text	= mainForm._cLang.sGbMails;
			chkKeineEmail.Text = mainForm._cLang.sChkNoMail;
			lSender.Text	= mainForm._cLang.slSender;
			btnTestMail.Text = mainForm._cLang.sBtnTestMail;
			btnCancel.Text = mainForm._cLang.sCancel;
			btnSaveClose.Text = mainForm._cLang.sSave + " && " + mainForm._cLang.sQuit;
			lblMailInfo.Text = mainForm._cLang.sMsgMailSetInfo;
			
			// listPnl must exist before ShowMailAddr, which calls DrawMailPanel for each stored
			// address after the first.
			listPnl = new List<Panel>();
			
			txtSmtpPw.PasswordChar = _cPwChar;
			ShowSmtpSettings();
			ShowMailAddr();
			
			// The box starts unchecked, so setting true raises ChkKeineEmailCheckedChanged, which
			// also disables the test button and updates the info text; setting false on the
			// unchecked box raises no event.
			if (mainForm.bMailSend)
			{
				chkKeineEmail.Checked = false;
				flowMailAddr.Visible = true;
				pnlFrom.Visible = true;
			}
			else
			{
				chkKeineEmail.Checked = true;
				flowMailAddr.Visible = false;
				pnlFrom.Visible = false;
			}
		}
		
		/// <summary>
		/// Lädt SMTP-Einstellungen aus der Ini in die Felder
		/// </summary>
		private void ShowSmtpSettings()
		{
			// Any flag value other than "1" selects the own server, and the panel is filled from
			// MainForm's stored values. The designer hides both radio buttons, so this stored flag
			// alone decides the mode. Setting Checked here also runs the radio handlers, which set
			// the flag to "0" or "1".
			if (mainForm._sUseSolrozaSmtp != "1")
			{
				pnlSmtp.Visible = true;
				rbOwnSmtp.Checked = true;
				txtSmtpServer.Text = mainForm._sSmtpServer;
				txtSmtpUser.Text = mainForm._sSmtpUser;
				txtSmtpPw.Text = mainForm._sSmtpPw;
				txtSmtpPort.Text = mainForm._sSmtpPort;
				
				if (mainForm._bSmtpSsl)
				{
					cbSsl.Checked = true;
				}
				else
				{
					cbSsl.Checked = false;
				}
			}
			else
			{
				rbSolrozaSmtp.Checked = true;
				
				pnlSmtp.Visible = false;
			}
		}
		
		/// <summary>
		/// Liest IniDatei und schreibt alle gefundenen Adressen ein
		/// </summary>
		private void ShowMailAddr()
		{
			// The sender is loaded from MainForm in both server modes.
			txtSmtpFrom.Text = mainForm._sSmtpFrom;
			
			// Image 0 of ilMail is the add icon and image 1 is the remove icon.
			imgAddMail1.Image = ilMail.Images[0];
			
			// With no stored addresses, nothing is cleared and txtMail1 keeps its current text.
			if (mainForm.listMail.Count > 0)
			{
				flowNewMail.Controls.Clear();
				
				// setze erste Maildadresse in das Feld
				txtMail1.Text = mainForm.listMail[0];
				
				// setze alle anderen Maildadressen in freies Feld
				for (int i = 1; i < mainForm.listMail.Count; i++)
				{
					// Passing i makes DrawMailPanel fill the new field from listMail[i]. For
					// example, three stored addresses give txtMail1 plus panels Mail_0 and Mail_1,
					// labelled E-Mail 2 and 3.
					DrawMailPanel(i);
				}
			}
		}
		
		/// <summary>
		/// neue E-Mail-Adresse hinzufügen.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ImgAddMail1Click(object sender, EventArgs e)
		{
			AddMail();
		}
		
		/// <summary>
		/// ausgewählte E-Mail-Adresse entfernen.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ImgRemoveMailClick(object sender, EventArgs e)
		{
			// Each remove icon created by DrawMailPanel sits directly in a panel named "Mail_n",
			// and n is that panel's current position in listPnl, so "Mail_3" removes listPnl[3].
			// The designer's imgRemoveMail has no click handler.
			PictureBox pbox = (PictureBox)sender;

			RemoveMailAddress(Convert.ToInt32(pbox.Parent.Name.Substring(pbox.Parent.Name.IndexOf('_') +1)));
		}
		
		/// <summary>
		/// Zeichnet die Panels und die Felder
		/// </summary>
		private void DrawMailPanel(int i = 0)
		{
			// Panel zur Collection hinzufügen
			listPnl.Add(new Panel());
			// iPnlIdx is the index of the panel just added, and the label number is two higher, so
			// the first dynamic panel (index 0) shows "E-Mail 2".
			iPnlIdx = listPnl.Count - 1;
			int nr = iPnlIdx + 2;
			
			// ImgRemoveMailClick parses the index from this name, and RemoveMailAddress rewrites
			// it when positions shift.
			listPnl[iPnlIdx].Name = "Mail_" + iPnlIdx;
			listPnl[iPnlIdx].Size = new Size(359, 28);
			
			Label lMail2 = new Label();
			lMail2.Name = "email_" + nr;
			lMail2.Location = new Point(0, 0);
			lMail2.Size = new Size(62, 23);
			lMail2.Text = "E-Mail " + nr + ":";
			lMail2.TextAlign = ContentAlignment.MiddleLeft;
			lMail2.Font = new Font(lMail2.Font, FontStyle.Regular);
			
			// freies Dynamisches Feld an einem bestimmten Formular hinzufügen
			TextBox txtMail2 = new TextBox();
			txtMail2.Location = new Point(63, 3);
			txtMail2.Name = "txtMail_" + nr;
			txtMail2.Size = new Size(207, 20);
			txtMail2.Font= new Font(txtMail2.Font, FontStyle.Regular);
			
			// setze Maildadresse in das Feld
			if (i > 0)
			{
				// Only ShowMailAddr passes i > 0; AddMail uses the default 0, so the new field
				// stays empty.
				txtMail2.Text = mainForm.listMail[i];
			}
			
			//Hinzufügen-Button
			PictureBox imgAddMail2 = new PictureBox();
			imgAddMail2.Location = new Point(278, 3);
			imgAddMail2.Name = "imgAddMail1";
			imgAddMail2.Size = new Size(20, 20);
			imgAddMail1.TabStop = false;
			imgAddMail2.Image = ilMail.Images[0];
			// Each added panel's plus icon runs the same handler as the fixed one, so AddMail's
			// limit applies whichever icon is clicked.
			imgAddMail2.Click += new EventHandler(ImgAddMail1Click);
			
			//Löschen-Button
			PictureBox imgRemoveMail2 = new PictureBox();
			imgRemoveMail2.Location = new Point(310, 3);
			// This name is never read back; removal uses the parent panel's name.
			imgRemoveMail2.Name = "irm_" + iPnlIdx;
			imgRemoveMail2.Size = new Size(20, 20);
			imgRemoveMail2.TabStop = false;
			imgRemoveMail2.Image = ilMail.Images[1];
			imgRemoveMail2.Click += new EventHandler(ImgRemoveMailClick);
			
			// Controls ins jeweilige Panel laden
			listPnl[iPnlIdx].Controls.Add(lMail2);
			listPnl[iPnlIdx].Controls.Add(txtMail2);
			listPnl[iPnlIdx].Controls.Add(imgAddMail2);
			listPnl[iPnlIdx].Controls.Add(imgRemoveMail2);
			
			// Panels ins Flowlayout laden
			flowNewMail.Controls.Add(listPnl[iPnlIdx]);
		}
		
		/// <summary>
		/// AddMail
		/// </summary>
		private void AddMail()
		{
			// Adding is refused once txtMail1 and listPnl hold iMaxMail fields, e.g. with iMaxMail 5
			// at most four dynamic fields besides txtMail1: keys mail0 to mail4, all read again.
			if (listPnl.Count > mainForm.iMaxMail - 2)
			{
				// sMsgMaxMailAddr is a format string whose placeholder receives iMaxMail.
				MessageBox.Show(string.Format(mainForm._cLang.sMsgMaxMailAddr, mainForm.iMaxMail),
				                mainForm._cLang.sInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			
			DrawMailPanel();
		}
		
		/// <summary>
		/// Löscht eine Mailadresse aus den Feldern
		/// und aus der Panel-Liste
		/// </summary>
		/// <param name="idx"></param>
		private void RemoveMailAddress(int idx)
		{
			// Removes the panel from the list, rebuilds flowNewMail from scratch and renumbers the
			// rest. For example, with Mail_0 to Mail_2 and idx 1, the old Mail_2 becomes Mail_1
			// and shows the label "E-Mail 3".
			listPnl.RemoveAt(idx);
			flowNewMail.Controls.Clear();
			
			int i = 0;
			int iLbl = 2;
			foreach (Panel pnlMail in listPnl)
			{
				if (pnlMail != null)
				{
					pnlMail.Name = "Mail_"+ i;
					flowNewMail.Controls.Add(pnlMail);
					i ++;
					
					// Only the label text and the text box name change; child controls are matched
					// by exact type.
					foreach (Control ctr in pnlMail.Controls)
					{
					if (ctr.GetType() == typeof(Label))
						{
							
							ctr.Text = "E-Mail " + iLbl + ":";
						}
						
					if (ctr.GetType()== typeof(TextBox))
						{
							ctr.Name = "txtMail_"+ iLbl + ":";
						}
					}
					iLbl ++;
				}
			}
		}
		
		/// <summary>
		/// Prüft ob die eingegebenen Mailadressen gültig sind.
		/// </summary>
		/// <returns></returns>
		private bool CheckMailIsValid()
		{
			// Returns false at the first invalid address, after showing a warning and moving focus
			// to that field.
			var regC	  = new RegexUtilities();
			
			// Standard-Mailfeld prüfen
			string sMail = txtMail1.Text;
			// txtMail1 is checked in every case, while dynamic fields that are blank or whitespace
			// are skipped.
			if (!regC.IsValidEmail(sMail))
			{
				MessageBox.Show(mainForm._cLang.sMsgCheckEmail, mainForm._cLang.sMsgUngueltigeEmail,
				                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtMail1.Focus();
				return false;
			}
			
			// Dynamische Mailfelder prüfen
			foreach (Panel pnlMail in listPnl)
			{
				foreach (Control ctr in pnlMail.Controls)
				{
					if (ctr.GetType() == typeof(System.Windows.Forms.TextBox))
					{
						// falls die Felder nicht leer sind, prüfen
						if (!String.IsNullOrEmpty(ctr.Text) && !String.IsNullOrWhiteSpace(ctr.Text))
						{
							sMail = ctr.Text;

							if (!regC.IsValidEmail(sMail))
							{
								MessageBox.Show(mainForm._cLang.sMsgCheckEmail, mainForm._cLang.sMsgUngueltigeEmail,
												MessageBoxButtons.OK, MessageBoxIcon.Warning);
								ctr.Focus();
								return false;
							}
						}
					}
				}
			}
			return true;
		}
		
		private bool SaveMailData()
		{
			// Keys are written one at a time, so a later check that returns false leaves the keys
			// already written in the file; for example, send=1 stays even when the SMTP input is
			// then rejected.
			ini = new clsIniFile(mainForm._INIPATH);
			
			try
			{
				if (chkKeineEmail.Checked)
				{
					// With mailing off, only the send flag is written and no input is validated.
					ini.IniWriteValue("SMTP", "send", "0");
					return true;
				}
				else
				{
					ini.IniWriteValue("SMTP", "send", "1");
				}
				
				if (mainForm._sUseSolrozaSmtp != "1")
				{
					if (!PruefeSmtpEingaben())
					{
						return false;
					}
					
					// smtpuse is 2 for the own server and 1 for the preset one.
					ini.IniWriteValue("SMTP", "smtpuse", "2");
					ini.IniWriteValue("SMTP", "smtpserver", txtSmtpServer.Text);
					ini.IniWriteValue("SMTP", "smtpport", txtSmtpPort.Text);
					ini.IniWriteValue("SMTP", "smtpuser", txtSmtpUser.Text);
					
					var cC = new clsCrypt();
					// The password is trimmed and stored encrypted by clsCrypt with MainForm's
					// key.
					var crypt = cC.Encrypt(txtSmtpPw.Text.Trim(), mainForm.sEncKey);
					ini.IniWriteValue("SMTP", "smtppw", crypt);
					
					if (cbSsl.Checked)
					{
						ini.IniWriteValue("SMTP", "smtpssl", "1");
					}
					else
					{
						ini.IniWriteValue("SMTP", "smtpssl", "0");
					}
				}
				else
				{
					// the provider's server needs only the sender, which PruefeSmtpEingaben checks
					if (!PruefeSmtpEingaben())
					{
						return false;
					}
					ini.IniWriteValue("SMTP", "smtpuse", "1");
				}
				
				// The sender is written before the recipients are validated.
				ini.IniWriteValue("SMTP", "smtpfrom", txtSmtpFrom.Text);

				if (!CheckMailIsValid())
				{
					return false;
				}
				
				// Slots mail0 to mail(iMaxMail-1) are blanked first, so addresses removed in the
				// dialog do not remain from an earlier save.
				for (int i = 0; i < mainForm.iMaxMail; i ++)
				{
					ini.IniWriteValue("MAIL", "mail" + i, "");
				}
				
				// Non-empty dynamic fields go into consecutive keys from mail1 on, so a blank
				// panel leaves no gap: fields "a", "", "c" become mail1=a and mail2=c.
				int iMail = 1;
				// Mail-Standardfeld in INI-Datei schreiben
				ini.IniWriteValue("MAIL", "mail0", txtMail1.Text);
				
				// restliche Mailfelder in INI-Datei schreiben
				foreach (Panel pnlMail in listPnl)
				{
					foreach (Control ctr in pnlMail.Controls)
					{
						if (ctr.GetType() == typeof(System.Windows.Forms.TextBox))
						{
							// falls die Felder nicht leer sind Speichern
							if (!String.IsNullOrEmpty(ctr.Text) && !String.IsNullOrWhiteSpace(ctr.Text))
							{
								ini.IniWriteValue("MAIL", "mail" + iMail, ctr.Text);
								iMail ++;
							}
						}
					}
				}
			}
			catch (Exception)
			{
				throw;
			}

			// Returning true means every check passed and the dialog may close.
			return true;
		}
		
		private void BtnTestMailClick(object sender, EventArgs e)
		{
			SendTestMail();
		}
		
		void BtnCancelClick(object sender, EventArgs e)
		{
			Close();
		}
		
		void BtnSaveCloseClick(object sender, EventArgs e)
		{
			// The dialog stays open whenever saving returns false.
			if (!SaveMailData())
			{
				return;
			}
			
			Close();
		}
		
		/// <summary>
		/// Testmail versenden
		/// </summary>
		private void SendTestMail()
		{
			// SMTP-Eingaben prüfen
			if (!PruefeSmtpEingaben())
			{
				return;
			}
			
			// Testmail senden
			SendeTestMail();
		}
		
		/// <summary>
		/// Validates the inputs shared by saving and the test mail. Server and port are checked
		/// only for the own server, and the sender in both modes. Each failure shows a message,
		/// focuses the field and returns false.
		/// </summary>
		private bool PruefeSmtpEingaben()
		{
			if (mainForm._sUseSolrozaSmtp != "1")
			{
				if (!mainForm._cHelp.CheckString(txtSmtpServer.Text.Trim()))
				{
					mainForm.ShowMsgBox("Sie müssen einen SMTP-Server angeben.", "ERROR");
					txtSmtpServer.Focus();
					return false;
				}
				
				if (!mainForm._cHelp.CheckString(txtSmtpPort.Text.Trim()))
				{
					mainForm.ShowMsgBox("Sie müssen den SMTP-Port angeben.", "ERROR");
					txtSmtpPort.Focus();
					return false;
				}
				
				// An unparsable port leaves iPort at 0 and is rejected like an explicit 0: "abc"
				// and "0" fail, while "587" passes.
				int iPort = 0;
				int.TryParse(txtSmtpPort.Text.Trim(), out iPort);
				if (iPort == 0)
				{
					mainForm.ShowMsgBox("Sie müssen einen gültigen SMTP-Port angeben.", "ERROR");
					txtSmtpPort.Focus();
					return false;
				}
				
			}

			if (!mainForm._cHelp.CheckString(txtSmtpFrom.Text.Trim()))
			{
				mainForm.ShowMsgBox(mainForm._cLang.sMsgAbsenderEingeben, "ERROR");
				txtSmtpFrom.Focus();
				return false;
			}
				
			// Absenderadresse prüfen
			var regexC = new RegexUtilities();
			
			if (!regexC.IsValidEmail(txtSmtpFrom.Text.Trim()))
			{
				mainForm.ShowMsgBox(mainForm._cLang.sMsgAbsenderUngueltig, "ERROR");
				txtSmtpFrom.Focus();
				return false;
			}
			
			return true;
		}

		void BtnShowPwClick(object sender, EventArgs e)
		{
			// The button text serves as the state: "A" means the password is masked, and a
			// PasswordChar of '\0' shows plain text.
			if (btnShowPw.Text == "A")
			{
				txtSmtpPw.PasswordChar = '\0';
				btnShowPw.Text = _cPwChar.ToString();
			}
			else
			{
				txtSmtpPw.PasswordChar = _cPwChar;
				btnShowPw.Text = "A";
			}
		}

		void RbSolrozaSmtpCheckedChanged(object sender, EventArgs e)
		{
			// Both radio handlers keep MainForm's mode flag in step with the selection, and they
			// also run when ShowSmtpSettings sets Checked.
			if (rbSolrozaSmtp.Checked)
			{
				mainForm._sUseSolrozaSmtp = "1";
				pnlSmtp.Visible = false;
			}
			else
			{
				mainForm._sUseSolrozaSmtp = "0";
				pnlSmtp.Visible = true;
			}
		}

		void RbOwnSmtpCheckedChanged(object sender, EventArgs e)
		{
			if (rbOwnSmtp.Checked)
			{
				mainForm._sUseSolrozaSmtp = "0";
			}
			else
			{
				mainForm._sUseSolrozaSmtp = "1";
			}
		}
		
		private bool SendeTestMail()
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				
				clsSendMail cSmtp = new clsSendMail();
				// In preset mode, MainForm's stored server data are used; otherwise the values
				// typed in the dialog are used, not the saved ones.
				if (mainForm._sUseSolrozaSmtp == "1")
				{
					cSmtp.SetSmtpServer(mainForm._sSmtpServer, mainForm._sSmtpUser, mainForm._sSmtpPw,
					                    Convert.ToInt32(mainForm._sSmtpPort), mainForm._bSmtpSsl);
				}
				else
				{
					var iPort = 0;
					Int32.TryParse(txtSmtpPort.Text, out iPort);

					bool bSsl = false;
					if (cbSsl.Checked)
					{
						bSsl = true;
					}

					cSmtp.SetSmtpServer(txtSmtpServer.Text, txtSmtpUser.Text, txtSmtpPw.Text, iPort, bSsl);
				}

				// The sender comes from MainForm in both modes; txtSmtpFrom appears only in the
				// subject and, when enabled, in the reply-to.
				cSmtp.sFrom = mainForm._sSolrozaSmtpUser;
				
				// Empfängerliste zusammensetzen
				string sMailAddr = ";" + txtMail1.Text;
				foreach (Panel pnlMail in listPnl)
				{
					foreach (Control ctr in pnlMail.Controls)
					{
						if (ctr.GetType() == typeof(System.Windows.Forms.TextBox))
						{
							// falls die Felder nicht leer sind Speichern
							if (!String.IsNullOrEmpty(ctr.Text) && !String.IsNullOrWhiteSpace(ctr.Text))
							{
								sMailAddr += ";" + ctr.Text;
							}
						}
					}
				}
				
				// remove first ""; in string
				sMailAddr = sMailAddr.Substring(1);										

				cSmtp.sTo = sMailAddr;
				cSmtp.bReplyTo = mainForm._bSmtpReplyTo;
				if (mainForm._bSmtpReplyTo)
				{
					cSmtp.sReplyTo = txtSmtpFrom.Text;
				}
				
				// sende TestMail
				cSmtp.sSubject = mainForm._cLang.sMsgTestMail + " - " + txtSmtpFrom.Text;
				cSmtp.sBody = mainForm._cLang.sMsgTestMailOk;
				cSmtp.bBodyIsHtml = false;
				// The timer must be running before the wait loop, because its expiry flag
				// bMailTimeOut is the only thing that ends the loop when neither completion nor an
				// error arrives.
				mainForm.StartMailTimer();
				
				// SendeMail über Asynchron-Methode - wartet auf das Ereignis SendCompleted
				var bSend = false;
				cSmtp.SendAndWait();
				
				// warte ein wenig auf den SendComplete-Event; ein Fehler beim Senden beendet das Warten
				while (!mainForm.bMailTimeOut && !bSend && cSmtp.sErrMsg == null)
				{
					// DoEvents keeps the UI responsive and lets the send callbacks set bMailSent
					// or sErrMsg; the loop spins until one of them or the timeout flag is set.
					Application.DoEvents();
					if (cSmtp.bMailSent)
					{
						bSend = true;
					}
				}
				
				// The timer is stopped before any result is shown.
				mainForm.StopMailTimer();
				
				if (bSend)
				{
					Cursor = Cursors.Default;
					mainForm.ShowMsgBox(mainForm._cLang.sMsgTestMailOk, "INFORMATION");
					return true;
				}
				else
				{
					if (mainForm.bMailTimeOut)
					{
						Cursor = Cursors.Default;
						mainForm.ShowMsgBox(mainForm._cLang.sMsgTestMailErr, "ERROR");
						return false;
					}
					else if (cSmtp.sErrMsg != null)
					{
						Cursor = Cursors.Default;
						// On a send error, the inner exception text is logged under TESTMAIL and
						// the error message is shown directly.
						mainForm.WriteLog(cSmtp.sErrInnerException, "TESTMAIL");
						MessageBox.Show(cSmtp.sErrMsg, mainForm._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				
				Cursor = Cursors.Default;
				return true;
			}
			catch (Exception)
			{
				// The cursor is reset and the mail timer stopped before the exception propagates.
				Cursor = Cursors.Default;
				mainForm.StopMailTimer();
				throw;
			}
		}
		
		void ChkKeineEmailCheckedChanged(object sender, EventArgs e)
		{
			// Turning mailing off hides the recipients and sender; turning it on first reloads
			// MainForm's mail data through GetIniMailData.
			if (chkKeineEmail.Checked)
			{
				btnTestMail.Enabled = false;
				flowMailAddr.Visible = false;
				pnlFrom.Visible = false;
			}
			else
			{
				mainForm.GetIniMailData();
				
				flowMailAddr.Visible = true;
				pnlFrom.Visible = true;
				
				btnTestMail.Enabled = true;
			}

			SetMailInfoText();
		}

		private void SetMailInfoText()
		{
			// The label shows the mailing hint, or sMsgSaveOnlyOnServer when mailing is off.
			var sText = mainForm._cLang.sMsgMailSetInfo;
			
			if (chkKeineEmail.Checked)
			{
				sText = mainForm._cLang.sMsgSaveOnlyOnServer;
			}
			
			lblMailInfo.Text = sText;
		}
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components holds the designer's non-control parts, such as ilMail.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmail));
			this.gbSmtp = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.chkKeineEmail = new System.Windows.Forms.CheckBox();
			this.lblMailInfo = new System.Windows.Forms.Label();
			this.rbOwnSmtp = new System.Windows.Forms.RadioButton();
			this.rbSolrozaSmtp = new System.Windows.Forms.RadioButton();
			this.pnlFrom = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtSmtpFrom = new System.Windows.Forms.TextBox();
			this.lSender = new System.Windows.Forms.Label();
			this.pnlSmtp = new System.Windows.Forms.Panel();
			this.btnShowPw = new System.Windows.Forms.Button();
			this.cbSsl = new System.Windows.Forms.CheckBox();
			this.txtSmtpPw = new System.Windows.Forms.TextBox();
			this.txtSmtpUser = new System.Windows.Forms.TextBox();
			this.txtSmtpPort = new System.Windows.Forms.TextBox();
			this.txtSmtpServer = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.gbMails = new System.Windows.Forms.GroupBox();
			this.flowMailAddr = new System.Windows.Forms.FlowLayoutPanel();
			this.pnlMail1 = new System.Windows.Forms.Panel();
			this.imgRemoveMail = new System.Windows.Forms.PictureBox();
			this.imgAddMail1 = new System.Windows.Forms.PictureBox();
			this.txtMail1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.flowNewMail = new System.Windows.Forms.FlowLayoutPanel();
			this.btnTestMail = new System.Windows.Forms.Button();
			this.ilMail = new System.Windows.Forms.ImageList(this.components);
			this.btnSaveClose = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbSmtp.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnlFrom.SuspendLayout();
			this.pnlSmtp.SuspendLayout();
			this.gbMails.SuspendLayout();
			this.flowMailAddr.SuspendLayout();
			this.pnlMail1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgRemoveMail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgAddMail1)).BeginInit();
			this.SuspendLayout();
			// 
			// gbSmtp
			// 
			this.gbSmtp.Controls.Add(this.panel2);
			this.gbSmtp.Controls.Add(this.rbOwnSmtp);
			this.gbSmtp.Controls.Add(this.rbSolrozaSmtp);
			this.gbSmtp.Controls.Add(this.pnlFrom);
			this.gbSmtp.Controls.Add(this.pnlSmtp);
			this.gbSmtp.Location = new System.Drawing.Point(12, 12);
			this.gbSmtp.Name = "gbSmtp";
			this.gbSmtp.Size = new System.Drawing.Size(326, 242);
			this.gbSmtp.TabIndex = 0;
			this.gbSmtp.TabStop = false;
			this.gbSmtp.Text = " E-Mail -Einstellungen ";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.chkKeineEmail);
			this.panel2.Controls.Add(this.lblMailInfo);
			this.panel2.Location = new System.Drawing.Point(6, 19);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(314, 157);
			this.panel2.TabIndex = 17;
			// 
			// chkKeineEmail
			// 
			this.chkKeineEmail.Location = new System.Drawing.Point(17, 110);
			this.chkKeineEmail.Name = "chkKeineEmail";
			this.chkKeineEmail.Size = new System.Drawing.Size(285, 24);
			this.chkKeineEmail.TabIndex = 1;
			this.chkKeineEmail.Text = "Keine E-Mail senden";
			this.chkKeineEmail.UseVisualStyleBackColor = true;
			this.chkKeineEmail.CheckedChanged += new System.EventHandler(this.ChkKeineEmailCheckedChanged);
			// 
			// lblMailInfo
			// 
			this.lblMailInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMailInfo.ForeColor = System.Drawing.Color.Red;
			this.lblMailInfo.Location = new System.Drawing.Point(5, 4);
			this.lblMailInfo.Name = "lblMailInfo";
			this.lblMailInfo.Size = new System.Drawing.Size(305, 82);
			this.lblMailInfo.TabIndex = 0;
			this.lblMailInfo.Text = "lblMailInfo";
			// 
			// rbOwnSmtp
			// 
			this.rbOwnSmtp.Location = new System.Drawing.Point(11, 49);
			this.rbOwnSmtp.Name = "rbOwnSmtp";
			this.rbOwnSmtp.Size = new System.Drawing.Size(309, 24);
			this.rbOwnSmtp.TabIndex = 16;
			this.rbOwnSmtp.TabStop = true;
			this.rbOwnSmtp.Text = "Eigenen SMTP-Server verwenden";
			this.rbOwnSmtp.UseVisualStyleBackColor = true;
			this.rbOwnSmtp.Visible = false;
			this.rbOwnSmtp.CheckedChanged += new System.EventHandler(this.RbOwnSmtpCheckedChanged);
			// 
			// rbSolrozaSmtp
			// 
			this.rbSolrozaSmtp.Location = new System.Drawing.Point(11, 22);
			this.rbSolrozaSmtp.Name = "rbSolrozaSmtp";
			this.rbSolrozaSmtp.Size = new System.Drawing.Size(309, 24);
			this.rbSolrozaSmtp.TabIndex = 15;
			this.rbSolrozaSmtp.TabStop = true;
			this.rbSolrozaSmtp.Text = "SOLROZA SMTP-Server verwenden";
			this.rbSolrozaSmtp.UseVisualStyleBackColor = true;
			this.rbSolrozaSmtp.Visible = false;
			this.rbSolrozaSmtp.CheckedChanged += new System.EventHandler(this.RbSolrozaSmtpCheckedChanged);
			// 
			// pnlFrom
			// 
			this.pnlFrom.Controls.Add(this.panel1);
			this.pnlFrom.Controls.Add(this.txtSmtpFrom);
			this.pnlFrom.Controls.Add(this.lSender);
			this.pnlFrom.Location = new System.Drawing.Point(6, 179);
			this.pnlFrom.Name = "pnlFrom";
			this.pnlFrom.Size = new System.Drawing.Size(314, 57);
			this.pnlFrom.TabIndex = 14;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel1.Location = new System.Drawing.Point(5, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(305, 2);
			this.panel1.TabIndex = 14;
			// 
			// txtSmtpFrom
			// 
			this.txtSmtpFrom.Location = new System.Drawing.Point(91, 21);
			this.txtSmtpFrom.Name = "txtSmtpFrom";
			this.txtSmtpFrom.Size = new System.Drawing.Size(219, 20);
			this.txtSmtpFrom.TabIndex = 13;
			// 
			// lSender
			// 
			this.lSender.Location = new System.Drawing.Point(5, 24);
			this.lSender.Name = "lSender";
			this.lSender.Size = new System.Drawing.Size(100, 23);
			this.lSender.TabIndex = 12;
			this.lSender.Text = "Absendeadresse:";
			// 
			// pnlSmtp
			// 
			this.pnlSmtp.Controls.Add(this.btnShowPw);
			this.pnlSmtp.Controls.Add(this.cbSsl);
			this.pnlSmtp.Controls.Add(this.txtSmtpPw);
			this.pnlSmtp.Controls.Add(this.txtSmtpUser);
			this.pnlSmtp.Controls.Add(this.txtSmtpPort);
			this.pnlSmtp.Controls.Add(this.txtSmtpServer);
			this.pnlSmtp.Controls.Add(this.label4);
			this.pnlSmtp.Controls.Add(this.label3);
			this.pnlSmtp.Controls.Add(this.label2);
			this.pnlSmtp.Controls.Add(this.label1);
			this.pnlSmtp.Location = new System.Drawing.Point(6, 76);
			this.pnlSmtp.Name = "pnlSmtp";
			this.pnlSmtp.Size = new System.Drawing.Size(314, 100);
			this.pnlSmtp.TabIndex = 13;
			this.pnlSmtp.Visible = false;
			// 
			// btnShowPw
			// 
			this.btnShowPw.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnShowPw.Location = new System.Drawing.Point(280, 70);
			this.btnShowPw.Name = "btnShowPw";
			this.btnShowPw.Size = new System.Drawing.Size(30, 23);
			this.btnShowPw.TabIndex = 19;
			this.btnShowPw.Text = "A";
			this.btnShowPw.UseVisualStyleBackColor = true;
			this.btnShowPw.Click += new System.EventHandler(this.BtnShowPwClick);
			// 
			// cbSsl
			// 
			this.cbSsl.Location = new System.Drawing.Point(170, 24);
			this.cbSsl.Name = "cbSsl";
			this.cbSsl.Size = new System.Drawing.Size(104, 24);
			this.cbSsl.TabIndex = 18;
			this.cbSsl.Text = "SSL";
			this.cbSsl.UseVisualStyleBackColor = true;
			// 
			// txtSmtpPw
			// 
			this.txtSmtpPw.Location = new System.Drawing.Point(91, 72);
			this.txtSmtpPw.Name = "txtSmtpPw";
			this.txtSmtpPw.Size = new System.Drawing.Size(183, 20);
			this.txtSmtpPw.TabIndex = 17;
			// 
			// txtSmtpUser
			// 
			this.txtSmtpUser.Location = new System.Drawing.Point(91, 49);
			this.txtSmtpUser.Name = "txtSmtpUser";
			this.txtSmtpUser.Size = new System.Drawing.Size(219, 20);
			this.txtSmtpUser.TabIndex = 16;
			// 
			// txtSmtpPort
			// 
			this.txtSmtpPort.Location = new System.Drawing.Point(91, 26);
			this.txtSmtpPort.Name = "txtSmtpPort";
			this.txtSmtpPort.Size = new System.Drawing.Size(45, 20);
			this.txtSmtpPort.TabIndex = 15;
			// 
			// txtSmtpServer
			// 
			this.txtSmtpServer.Location = new System.Drawing.Point(91, 3);
			this.txtSmtpServer.Name = "txtSmtpServer";
			this.txtSmtpServer.Size = new System.Drawing.Size(219, 20);
			this.txtSmtpServer.TabIndex = 14;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 75);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 23);
			this.label4.TabIndex = 13;
			this.label4.Text = "Passwort:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 23);
			this.label3.TabIndex = 12;
			this.label3.Text = "Benutzer:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(5, 29);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 11;
			this.label2.Text = "Port:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 10;
			this.label1.Text = "SMTP-Server:";
			// 
			// gbMails
			// 
			this.gbMails.Controls.Add(this.flowMailAddr);
			this.gbMails.Location = new System.Drawing.Point(354, 12);
			this.gbMails.Name = "gbMails";
			this.gbMails.Size = new System.Drawing.Size(408, 242);
			this.gbMails.TabIndex = 1;
			this.gbMails.TabStop = false;
			this.gbMails.Text = "Empfänger-Adressen";
			// 
			// flowMailAddr
			// 
			this.flowMailAddr.Controls.Add(this.pnlMail1);
			this.flowMailAddr.Controls.Add(this.flowNewMail);
			this.flowMailAddr.Location = new System.Drawing.Point(6, 19);
			this.flowMailAddr.Margin = new System.Windows.Forms.Padding(5);
			this.flowMailAddr.Name = "flowMailAddr";
			this.flowMailAddr.Size = new System.Drawing.Size(394, 217);
			this.flowMailAddr.TabIndex = 0;
			// 
			// pnlMail1
			// 
			this.pnlMail1.Controls.Add(this.imgRemoveMail);
			this.pnlMail1.Controls.Add(this.imgAddMail1);
			this.pnlMail1.Controls.Add(this.txtMail1);
			this.pnlMail1.Controls.Add(this.label6);
			this.pnlMail1.Location = new System.Drawing.Point(3, 3);
			this.pnlMail1.Name = "pnlMail1";
			this.pnlMail1.Size = new System.Drawing.Size(346, 39);
			this.pnlMail1.TabIndex = 0;
			// 
			// imgRemoveMail
			// 
			this.imgRemoveMail.Location = new System.Drawing.Point(316, 9);
			this.imgRemoveMail.Name = "imgRemoveMail";
			this.imgRemoveMail.Size = new System.Drawing.Size(20, 20);
			this.imgRemoveMail.TabIndex = 3;
			this.imgRemoveMail.TabStop = false;
			// 
			// imgAddMail1
			// 
			this.imgAddMail1.Location = new System.Drawing.Point(278, 9);
			this.imgAddMail1.Name = "imgAddMail1";
			this.imgAddMail1.Size = new System.Drawing.Size(20, 20);
			this.imgAddMail1.TabIndex = 2;
			this.imgAddMail1.TabStop = false;
			this.imgAddMail1.Click += new System.EventHandler(this.ImgAddMail1Click);
			// 
			// txtMail1
			// 
			this.txtMail1.Location = new System.Drawing.Point(65, 9);
			this.txtMail1.Name = "txtMail1";
			this.txtMail1.Size = new System.Drawing.Size(207, 20);
			this.txtMail1.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(3, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 17);
			this.label6.TabIndex = 0;
			this.label6.Text = "E-Mail 1:";
			// 
			// flowNewMail
			// 
			this.flowNewMail.AutoScroll = true;
			this.flowNewMail.Location = new System.Drawing.Point(3, 48);
			this.flowNewMail.Name = "flowNewMail";
			this.flowNewMail.Size = new System.Drawing.Size(391, 169);
			this.flowNewMail.TabIndex = 1;
			// 
			// btnTestMail
			// 
			this.btnTestMail.Image = ((System.Drawing.Image)(resources.GetObject("btnTestMail.Image")));
			this.btnTestMail.Location = new System.Drawing.Point(12, 276);
			this.btnTestMail.Name = "btnTestMail";
			this.btnTestMail.Size = new System.Drawing.Size(186, 23);
			this.btnTestMail.TabIndex = 14;
			this.btnTestMail.Text = "Testmail senden";
			this.btnTestMail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnTestMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnTestMail.UseVisualStyleBackColor = true;
			this.btnTestMail.Click += new System.EventHandler(this.BtnTestMailClick);
			// 
			// ilMail
			// 
			this.ilMail.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilMail.ImageStream")));
			this.ilMail.TransparentColor = System.Drawing.Color.Transparent;
			this.ilMail.Images.SetKeyName(0, "112_Plus_Green_32x42_72.png");
			this.ilMail.Images.SetKeyName(1, "112_Minus_Orange_24x24_72.png");
			// 
			// btnSaveClose
			// 
			this.btnSaveClose.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveClose.Image")));
			this.btnSaveClose.Location = new System.Drawing.Point(576, 276);
			this.btnSaveClose.Name = "btnSaveClose";
			this.btnSaveClose.Size = new System.Drawing.Size(186, 23);
			this.btnSaveClose.TabIndex = 15;
			this.btnSaveClose.Text = "Speichern && Schließen";
			this.btnSaveClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSaveClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnSaveClose.UseVisualStyleBackColor = true;
			this.btnSaveClose.Click += new System.EventHandler(this.BtnSaveCloseClick);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(286, 276);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(186, 23);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// frmEmail
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(767, 311);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSaveClose);
			this.Controls.Add(this.btnTestMail);
			this.Controls.Add(this.gbMails);
			this.Controls.Add(this.gbSmtp);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEmail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmEmail";
			this.Load += new System.EventHandler(this.FrmEmailLoad);
			this.Shown += new System.EventHandler(this.FrmEmailShown);
			this.gbSmtp.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnlFrom.ResumeLayout(false);
			this.pnlFrom.PerformLayout();
			this.pnlSmtp.ResumeLayout(false);
			this.pnlSmtp.PerformLayout();
			this.gbMails.ResumeLayout(false);
			this.flowMailAddr.ResumeLayout(false);
			this.pnlMail1.ResumeLayout(false);
			this.pnlMail1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgRemoveMail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgAddMail1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
