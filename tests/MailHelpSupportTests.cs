/*
 * Exercises the mail settings dialog, the help, support and About menu items, and the start form's
 * links in the running program. Every program the application launches is recorded as one line in
 * the file named by STANDIN_RECORD: the program name, a tab, then the argument. Opened polls that
 * file. The mail dialog's recipient rows are private panels in listPnl, reached through Ui.Field.
 * SendMailRulesTests use clsSendMail on its own against the mail server in StandIns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DorvaVo;
using Xunit;

namespace Tests
{
	/// <summary>
	/// DorvaVo's mail settings, help and support, with the mail server, browser, file manager and
	/// support tool stand-ins.
	/// </summary>
	public class MailHelpSupportTests
	{
		/// <summary>
		/// A new file name for each test instance, because xUnit builds a new instance for each
		/// test, so the counts in Opened start from zero in every test.
		/// </summary>
		private readonly string record = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
		private readonly clsLanguage texts = DorvaVoRun.Texts();

		public MailHelpSupportTests()
		{
			StandIns.Set();
			// Set for the whole process, so programs the application starts inherit it and write
			// their runs into this test's record file.
			Environment.SetEnvironmentVariable("STANDIN_RECORD", record);
		}

		/// <summary>Waits until a stand-in has recorded its count-th run; returns what it was asked to open.</summary>
		private string Opened(string program, int count = 1)
		{
			for (int i = 0; i < 100; i++)
			{
				string[] runs = File.Exists(record) ? File.ReadAllLines(record).Where(l => l.StartsWith(program + "\t")).ToArray() : new string[0];
				if (runs.Length >= count) return runs[count - 1].Substring(program.Length + 1);
				Thread.Sleep(100);
			}
			// Reached after 100 polls of 100 ms, about ten seconds, without the count-th run; the
			// file may not exist at all while nothing has run.
			throw new TimeoutException(program + " did not run");
		}

		private static frmEmail OpenEmail(MainForm main)
		{
			DorvaVoRun.Menu(main, "mnuEmail");
			return Ui.WaitFor<frmEmail>();
		}

		private static List<Panel> Panels(frmEmail mail)
		{
			return Ui.Field<List<Panel>>(mail, "listPnl");
		}

		private static void Type(frmEmail mail, string field, string text)
		{
			Ui.Do(mail, () => Ui.Field<TextBox>(mail, field).Text = text);
		}

		/// <summary>Adds a recipient field with the + picture and types the address into it.</summary>
		private static void AddRecipient(frmEmail mail, string address)
		{
			Ui.Click(Ui.Field<PictureBox>(mail, "imgAddMail1"));
			// The newest recipient panel is the last one in listPnl, and its first TextBox is the
			// address field.
			Ui.Do(mail, () => Panels(mail).Last().Controls.OfType<TextBox>().First().Text = address);
		}

		[Fact]
		public void RecipientsAreSavedShownAgainAndTheTestMailArrives()
		{
			string app = DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);
			var mail = OpenEmail(main);
			Type(mail, "txtSmtpFrom", "fancier@example.org");
			Type(mail, "txtMail1", "club1@example.org");
			AddRecipient(mail, "club2@example.org");
			AddRecipient(mail, "club3@example.org");
			Ui.Click(mail, "btnTestMail");
			// The test mail goes out while all three recipients are still present, which is why
			// the arrived mail lists club2 even though club2 is removed afterwards.
			string sent = Ui.AnswerMessageBox();
			// the second recipient is removed with its - picture
			Ui.Click(Panels(mail)[0].Controls.OfType<PictureBox>().First(p => p.Name.StartsWith("irm_")));
			Ui.Click(mail, "btnSaveClose");
			Ui.Gone(mail);

			mail = OpenEmail(main);
			string[] shown = Ui.Get(mail, () => new[] { Ui.Field<TextBox>(mail, "txtSmtpFrom").Text, Ui.Field<TextBox>(mail, "txtMail1").Text }
				.Concat(Panels(mail).Select(p => p.Controls.OfType<TextBox>().First().Text)).ToArray());
			Ui.Click(mail, "btnCancel");
			Ui.Gone(mail);
			DorvaVoRun.Close(main, program);

			Assert.Equal(texts.sMsgTestMailOk, sent);
			string arrived = StandIns.Mails().Last();
			// Recipients are joined into one To header with comma and space. The sender typed in
			// txtSmtpFrom appears only as Reply-To, while the envelope sender is the mailer
			// account.
			Assert.Contains("To: club1@example.org, club2@example.org, club3@example.org", arrived);
			Assert.Contains("Reply-To: fancier@example.org", arrived);
			Assert.Contains("X-Envelope-From: mailer@vendor.example", arrived);
			Assert.Equal("fancier@example.org", DorvaVoRun.Ini(app, "SMTP", "smtpfrom"));
			// After club2's panel is removed, mail0 and mail1 hold the two remaining addresses and
			// mail2 reads as empty.
			Assert.Equal(new[] { "club1@example.org", "club3@example.org", "" }, new[] { "mail0", "mail1", "mail2" }.Select(k => DorvaVoRun.Ini(app, "MAIL", k)));
			Assert.Equal(new[] { "fancier@example.org", "club1@example.org", "club3@example.org" }, shown);
		}

		[Fact]
		public void AnEmptySenderAnInvalidAddressAndTooManyRecipientsAreRefused()
		{
			string app = DorvaVoRun.Configure();
			// Caps the recipient count at 2 before the program starts, so the limit message below
			// is formatted with 2.
			new clsIniFile(Path.Combine(app, "config.ini")).IniWriteValue("MAIL", "max", "2");
			Task program;
			var main = DorvaVoRun.Started(out program);
			var mail = OpenEmail(main);
			Type(mail, "txtMail1", "club1@example.org");
			Ui.Click(mail, "btnSaveClose");
			string noSender = Ui.AnswerMessageBox();
			Type(mail, "txtSmtpFrom", "fancier@example.org");
			AddRecipient(mail, "club2-at-example.org");
			Ui.Click(mail, "btnSaveClose");
			string invalid = Ui.AnswerMessageBox();
			// The invalid address keeps the dialog open, so the following clicks still act on the
			// same frmEmail.
			bool stillOpen = Ui.Get(mail, () => mail.Visible);
			// txtMail1 and one field are the two addresses config.ini holds
			Ui.Click(Ui.Field<PictureBox>(mail, "imgAddMail1"));
			string tooMany = Ui.AnswerMessageBox();
			// Still one panel: the refused + click added no field.
			int fields = Ui.Get(mail, () => Panels(mail).Count);
			Ui.Click(mail, "btnCancel");
			Ui.Gone(mail);
			DorvaVoRun.Close(main, program);

			Assert.Equal(texts.sMsgAbsenderEingeben, noSender);
			Assert.Equal(texts.sMsgCheckEmail, invalid);
			Assert.True(stillOpen);
			Assert.Equal(string.Format(texts.sMsgMaxMailAddr, 2), tooMany);
			Assert.Equal(1, fields);
			// Every save was refused and the dialog was then cancelled, so mail0 reads empty.
			Assert.Equal("", DorvaVoRun.Ini(app, "MAIL", "mail0"));
		}

		[Fact]
		public void ATestMailTheServerRefusesIsReportedWithTheServersError()
		{
			DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);
			// The wrong password is set on the main form's UI thread before the dialog opens, so
			// the test mail's login uses it.
			Ui.Do(main, () => main._sSmtpPw = "not-the-password");
			var mail = OpenEmail(main);
			Type(mail, "txtSmtpFrom", "fancier@example.org");
			Type(mail, "txtMail1", "club1@example.org");
			int before = StandIns.Mails().Length;
			Ui.Click(mail, "btnTestMail");
			string error = Ui.AnswerMessageBox();
			Ui.Click(mail, "btnCancel");
			Ui.Gone(mail);
			DorvaVoRun.Close(main, program);

			// the server's error ends the wait for the mail at once and is shown, not sMsgTestMailErr
			Assert.StartsWith("535 ", error);
			Assert.Equal(before, StandIns.Mails().Length);
		}

		[Fact]
		public void KnockofflistOpensTheDocumentsFolderInTheFileManager()
		{
			DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);
			DorvaVoRun.Menu(main, "mnuShowUhrenstreifen");
			string folder = Opened("explorer.exe");
			DorvaVoRun.Close(main, program);

			// The expected folder is DorvaVo under the user's Personal (Documents) folder.
			Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DorvaVo"), folder);
		}

		[Fact]
		public void HelpItemsOpenTheServersHelpTheVendorSiteAndTheReadMe()
		{
			DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);
			DorvaVoRun.Menu(main, "mnuOnlineHilfe");
			// All three items open through xdg-open, so the second and third runs are read with
			// counts 2 and 3.
			string help = Opened("xdg-open");
			DorvaVoRun.Menu(main, "mnuSolrozaDe");
			string site = Opened("xdg-open", 2);
			DorvaVoRun.Menu(main, "mnuLiesMich");
			string readMe = Opened("xdg-open", 3);
			DorvaVoRun.Close(main, program);

			Assert.Equal("https://help.vendor.example/help/index.php?mod=tfa&lang=DE", help);
			Assert.Equal(main.COMPANY_WWW, site);
			Assert.Equal(Path.Combine(DorvaVoRun.Dir, "liesmich.txt"), readMe);
		}

		[Fact]
		public void SupportFetchesTheToolStartsItAndTheNextStartRemovesIt()
		{
			// The support tool's file in DorvaVoRun.Dir; File.Exists on this path shows that it
			// was fetched, removed and fetched again.
			string tool = Path.Combine(DorvaVoRun.Dir, "TeamViewerQS_de-idcbqbvtx7.exe");
			DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);
			DorvaVoRun.Menu(main, "mnuSupport");
			Opened("TeamViewerQS_de-idcbqbvtx7.exe");
			bool fetched = File.Exists(tool);
			DorvaVoRun.Close(main, program);

			// the next start removes it before its checks; frmStart's Support button fetches it again
			program = Ui.StartDorvaVo(fresh: false);
			string status;
			var start = DorvaVoRun.Checked(out status);
			// Checked while the start form is up and before its Support button is pressed, so the
			// file's absence shows that it was removed at start.
			bool removed = !File.Exists(tool);
			Ui.Click(start, "btnSupport");
			// Count 2 because the record file still holds the line from the first program run.
			Opened("TeamViewerQS_de-idcbqbvtx7.exe", 2);
			Ui.Click(start, "btnOk");
			// After OK the port dialog appears; cancelling it leads to the main form, which is
			// then closed.
			Ui.Click(Ui.WaitFor<frmSelComPort>(), "btnCancel");
			DorvaVoRun.Close(Ui.WaitFor<MainForm>(), program);

			Assert.True(fetched);
			Assert.True(removed);
			Assert.True(File.Exists(tool));
		}

		[Fact]
		public void AboutShowsTheProgramsNameVersionAndCompany()
		{
			DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);
			DorvaVoRun.Menu(main, "mnuInfo");
			var about = Ui.WaitFor<frmAppInfo>();
			string[] shown = Ui.Get(about, () => new[] { "lblAppName", "lblVersion", "lblCompanyStr", "lblCompanyWww" }
				.Select(l => Ui.Field<Label>(about, l).Text).ToArray());
			Ui.Click(about, "btnOk");
			Ui.Gone(about);
			DorvaVoRun.Close(main, program);

			// The version label is sVersion, a colon, a space, then _cGAI._asVersion.
			Assert.Equal(new[] { main.APPNAME, texts.sVersion + ": " + main._cGAI._asVersion, main.COMPANY_STR, main.COMPANY_WWW }, shown);
		}

		[Fact]
		public void FrmStartsHelpAndAdvertisingOpenTheirPages()
		{
			DorvaVoRun.Configure();
			Task program = Ui.StartDorvaVo(fresh: false);
			string status;
			var start = DorvaVoRun.Checked(out status);
			Ui.Click(start, "btnHelp");
			string help = Opened("xdg-open");
			Ui.Click(Ui.Field<PictureBox>(start, "imgWerbung"));
			string advertised = Opened("xdg-open", 2);
			Ui.Click(start, "btnOk");
			Ui.Click(Ui.WaitFor<frmSelComPort>(), "btnCancel");
			DorvaVoRun.Close(Ui.WaitFor<MainForm>(), program);

			Assert.Equal("https://help.vendor.example/help/index.php?mod=tfa&lang=DE", help);
			Assert.Equal("https://vendor.example/", advertised);
		}
	}

	/// <summary>clsSendMail's rules, against the mail server stand-in.</summary>
	public class SendMailRulesTests
	{
		[Fact]
		public void CommaSeparatedRecipientsCopiesAndAttachmentsArrive()
		{
			StandIns.Set();
			// Each attachment is written to a new temp folder with a line of text; the asserts
			// look for their file names in the arrived mail.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string[] files = { Path.Combine(dir, "W0242_05.txt"), Path.Combine(dir, "Uhrenstreifen.pdf") };
			foreach (string f in files) File.WriteAllText(f, "Inhalt " + f);
			var sm = new clsSendMail();
			// SetSmtpServer must come first: without it, SendAndWait only sets sErrMsg to the
			// no-client message, as the next test shows.
			sm.SetSmtpServer("mail.vendor.example", "mailer@vendor.example", "mailer-password", 25, true);
			sm.sFrom = "mailer@vendor.example";
			sm.sTo = "club1@example.org,club2@example.org";
			sm.sCc = "copy@example.org";
			sm.sBcc = "vendor@example.org";
			sm.sSubject = "Flug";
			sm.sBody = "Anbei";
			sm.bHasAttachment = true;
			sm.multiAttFile = files;
			sm.SendAndWait();
			string arrived = StandIns.Mails().Last();

			Assert.True(sm.bMailSent);
			Assert.Contains("To: club1@example.org, club2@example.org", arrived);
			Assert.Contains("Cc: copy@example.org", arrived);
			// X-Envelope-To lists the To, Cc and Bcc addresses in that order, while no Bcc header
			// is written into the message itself.
			Assert.Contains("X-Envelope-To: club1@example.org, club2@example.org, copy@example.org, vendor@example.org", arrived);
			Assert.DoesNotContain("Bcc:", arrived);
			Assert.Contains("name=W0242_05.txt", arrived);
			Assert.Contains("name=Uhrenstreifen.pdf", arrived);
		}

		[Fact]
		public void WithoutServerRecipientOrSenderNothingIsSent()
		{
			// One clsSendMail is reused, so sErrMsg is read after each SendAndWait, before the
			// next call replaces it.
			var sm = new clsSendMail();
			sm.sTo = "club1@example.org";
			sm.sFrom = "mailer@vendor.example";
			sm.SendAndWait();
			string noServer = sm.sErrMsg;
			sm.SetSmtpServer("mail.vendor.example", "mailer@vendor.example", "mailer-password", 25, true);
			// A lone space counts as no recipient.
			sm.sTo = " ";
			sm.SendAndWait();
			string noRecipient = sm.sErrMsg;
			sm.sTo = "club1@example.org";
			sm.sFrom = "";
			sm.SendAndWait();

			Assert.Equal("Kein SMTP-Client vorhanden.", noServer);
			Assert.Equal("Sie haben keine Empfänger-Adresse angegeben.", noRecipient);
			Assert.Equal("Sie haben keine Absender-Adresse angegeben.", sm.sErrMsg);
			// IsError and bMailSent describe the last call, the one without a sender.
			Assert.True(sm.IsError);
			Assert.False(sm.bMailSent);
		}
	}
}
