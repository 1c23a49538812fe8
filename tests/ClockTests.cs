/*
 * Runs the program against the clock on a serial port that StandIns provides. StandIns.Set decides
 * how the clock, vendor server and mail server behave, Ui starts the program and clicks through
 * its dialogs, and the asserts read back the clock's traffic log, the vendor requests, the
 * delivered mails and config.ini. Every end-to-end test reaches the main form through
 * StartedOnClockPort. ClockDataRulesTests instead calls MainForm's private DoWithData by
 * reflection, with no port involved.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DorvaVo;
using Xunit;

namespace Tests
{
	/// <summary>DorvaVo with the clock stand-in on a serial port, and the vendor and mail stand-ins.</summary>
	public class ClockTests
	{
		private readonly clsLanguage texts = DorvaVoRun.Texts();

		public ClockTests()
		{
			// Runs before every test: resets StandIns and removes the clock log left by an earlier
			// test, so ClockLog shows only this test's traffic. File.Delete does nothing when the
			// file is missing.
			StandIns.Set();
			File.Delete(Path.Combine(StandIns.State, "clock.log"));
		}

		/// <summary>
		/// Starts DorvaVo with its mail set up (so the mail dialog does not come first) and chooses the
		/// clock stand-in's port in the port dialog of the first start.
		/// </summary>
		internal static MainForm StartedOnClockPort(out Task program, out string app)
		{
			app = DorvaVoRun.Configure();
			var ini = new clsIniFile(Path.Combine(app, "config.ini"));
			ini.IniWriteValue("SMTP", "smtpfrom", "fancier@example.org");
			ini.IniWriteValue("MAIL", "mail0", "club1@example.org");
			program = Ui.StartDorvaVo(fresh: false);
			string status;
			Ui.Click(DorvaVoRun.Checked(out status), "btnOk");
			var ports = Ui.WaitFor<frmSelComPort>();
			// Ui.Do sets the selection on the dialog's UI thread; the port chosen here is what the
			// first test later finds under COM/portname.
			Ui.Do(ports, () => Ui.Field<ListBox>(ports, "lbComPorts").SelectedItem = StandIns.ClockPort());
			Ui.Click(ports, "btnOk");
			return Ui.WaitFor<MainForm>();
		}

		private static string Info(MainForm main)
		{
			// Returns an empty string while pnlAktInfo is hidden, so text left in lblAkt on a
			// hidden panel never counts as shown.
			return Ui.Get(main, () => Ui.Field<Panel>(main, "pnlAktInfo").Visible ? Ui.Field<Label>(main, "lblAkt").Text : "");
		}

		private static void WaitForInfo(MainForm main, string text)
		{
			// Polls at most 100 times at 100 ms, about ten seconds, and returns quietly on
			// timeout; the caller's assert then reports the text that was actually shown.
			for (int i = 0; i < 100 && Info(main) != text; i++) Thread.Sleep(100);
		}

		[Fact]
		public void TheChosenPortOpensIsKeptAndAPortThatIsGoneBringsTheDialogBack()
		{
			StandIns.Set("\"clock\": {\"connected\": false}");
			Task program;
			string app;
			var main = StartedOnClockPort(out program, out app);
			WaitForInfo(main, texts.sWaitForBg);
			string[] shown = Ui.Get(main, () => new[] { Ui.Field<Label>(main, "lblComStatus").Text, Ui.Field<ToolStripStatusLabel>(main, "tsComPortStatus").Text });
			string info = Info(main);
			DorvaVoRun.Close(main, program);
			string kept = DorvaVoRun.Ini(app, "COM", "portname");

			// A port name that does not exist replaces the stored one, so the second start must
			// bring back the port dialog, which must still list the clock's port.
			new clsIniFile(Path.Combine(app, "config.ini")).IniWriteValue("COM", "portname", "/dev/ttyUSB99");
			program = Ui.StartDorvaVo(fresh: false);
			string status;
			Ui.Click(DorvaVoRun.Checked(out status), "btnOk");
			var ports = Ui.WaitFor<frmSelComPort>();
			bool listed = Ui.Get(ports, () => Ui.Field<ListBox>(ports, "lbComPorts").Items.Contains(StandIns.ClockPort()));
			Ui.Click(ports, "btnCancel");
			DorvaVoRun.Close(Ui.WaitFor<MainForm>(), program);

			Assert.Equal(new[] { StandIns.ClockPort() + " - " + texts.sComOpen, "- (" + texts.sComOpen + ")" }, shown);
			Assert.Equal(texts.sWaitForBg, info);
			Assert.Equal(StandIns.ClockPort(), kept);
			Assert.True(listed);
		}

		[Fact]
		public void AConnectedClockIsInitialisedAndRefusedByTheActivationCheck()
		{
			// Mails sent earlier are counted first so that Skip below leaves only this test's
			// mails; Single then fails on none or on more than one.
			int mails = StandIns.Mails().Length;
			Task program;
			string app;
			var main = StartedOnClockPort(out program, out app);
			var refused = Ui.WaitFor<frmSerNoError>();
			string shown = Ui.Get(refused, () => Ui.Field<Label>(refused, "lblInfo").Text);
			Ui.Click(refused, "btnOk");
			Ui.Gone(refused);
			WaitForInfo(main, texts.sWaitForBg);
			string info = Info(main);
			DorvaVoRun.Close(main, program);

			string[] clock = StandIns.ClockLog();
			Assert.Contains("sent 8d", clock);
			Assert.Contains("recv 8d 41 30 30 30 84", clock);
			Assert.Contains("sent a5 20 30 30 31 34 37 31 31 30 38 31 35 30 30", clock);
			// The serial-number check is a POST to the vendor whose recorded line ends in
			// 4711081500; the vendor's refusal is what brings up frmSerNoError.
			Assert.Contains("POST /fernabschlag/settings/checkSerNo_v121.php 4711081500", StandIns.Requests());
			Assert.Equal(texts.sMsgSerNoNotActivated, shown);
			string mail = StandIns.Mails().Skip(mails).Single();
			Assert.Contains("Subject: FERNABSCHLAG - Nicht freigeschaltete Seriennummer", mail);
			Assert.Equal(texts.sWaitForBg, info);
		}

		[Fact]
		public void AClockThatDoesNotAnswerTheInitFrameEndsInTheInitTimeout()
		{
			// With answer_init false the clock receives the init frame, as the log assert shows,
			// but never answers it, so the wait runs out and sErrorClockInit appears in a message
			// box.
			StandIns.Set("\"clock\": {\"answer_init\": false}");
			Task program;
			string app;
			var main = StartedOnClockPort(out program, out app);
			string timeout = Ui.AnswerMessageBox();
			WaitForInfo(main, texts.sWaitForBg);
			string info = Info(main);
			DorvaVoRun.Close(main, program);

			Assert.Equal(texts.sErrorClockInit, timeout);
			Assert.Equal(texts.sWaitForBg, info);
			Assert.Contains("recv 8d 41 30 30 30 84", StandIns.ClockLog());
		}

		[Fact]
		public void ClosingWithThePortOpenAsksWritesConfigAndClosesThePort()
		{
			StandIns.Set("\"clock\": {\"connected\": false}");
			Task program;
			string app;
			var main = StartedOnClockPort(out program, out app);
			WaitForInfo(main, texts.sWaitForBg);
			var port = Ui.Field<System.IO.Ports.SerialPort>(main, "_serialPort");
			bool open = Ui.Get(main, () => port.IsOpen);
			// Deleting config.ini first means the portname read after the join can only come from
			// the write done while closing.
			File.Delete(Path.Combine(app, "config.ini"));
			Ui.Post(main, main.Close);
			string question = Ui.AnswerMessageBox(DialogResult.Yes);
			Ui.Join(program);

			Assert.True(open);
			Assert.Equal(texts.sWantClose, question);
			Assert.Equal(StandIns.ClockPort(), DorvaVoRun.Ini(app, "COM", "portname"));
			Assert.False(port.IsOpen);
		}
	}

	/// <summary>The rules DoWithData applies to what the clock sends, outside knock-off mode.</summary>
	public class ClockDataRulesTests
	{
		[Fact]
		public void The0x81ByteIsReadAsUmlautAndA0x40OutsideKnockOffShowsNoClockRoll()
		{
			string recv = null, hex = null, roll = null;
			bool shown = true;
			Ui.Run(() =>
			{
				var main = Ui.NewMainForm();
				MethodInfo doWithData = typeof(MainForm).GetMethod("DoWithData", BindingFlags.Instance | BindingFlags.NonPublic);
				doWithData.Invoke(main, new object[] { new byte[] { 0x4B, 0x81, 0x68 } });
				recv = Ui.Field<string>(main, "sRecv");
				hex = Ui.Field<string>(main, "sBgDaten");
				doWithData.Invoke(main, new object[] { Encoding.Default.GetBytes("@Uhrenstreifen") });
				roll = Ui.Field<RichTextBox>(main, "rtfPrint").Text;
				shown = Ui.Field<GroupBox>(main, "gbPrint").Visible;
				main.Dispose();
			});

			// The 0x81 byte comes back as ü in sRecv, and sBgDaten holds each byte as two hex
			// digits plus a space, with that byte as FC.
			Assert.Equal("Küh", recv);
			Assert.Equal("4B FC 68 ", hex);
			// A frame starting with @ outside knock-off mode leaves rtfPrint empty and gbPrint
			// hidden.
			Assert.Equal("", roll);
			Assert.False(shown);
		}
	}
}
