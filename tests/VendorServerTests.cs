using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DorvaVo;
using Xunit;

namespace Tests
{
	/// <summary>DorvaVo's start against the vendor-server and time-server stand-ins.</summary>
	public class VendorServerTests
	{
		public VendorServerTests()
		{
			StandIns.Set();
		}

		[Fact]
		public void FirstStartAsksTheLanguagesPassesAllChecksAndTheNextStartAsksNone()
		{
			// A first start has no language set, so frmSelLanguage comes first. The UI and clock
			// languages are both picked by their code's index in the form's lists.
			Task program = Ui.StartDorvaVo();
			var lang = Ui.WaitFor<frmSelLanguage>();
			Ui.Do(lang, () =>
			{
				Ui.Field<ListBox>(lang, "lbUiLanguage").SelectedIndex = Ui.Field<List<string>>(lang, "lstUiCodes").IndexOf("DE");
				Ui.Field<ListBox>(lang, "lbClockLanguage").SelectedIndex = Ui.Field<List<string>>(lang, "lstClockCodes").IndexOf("DE");
			});
			Ui.Click(lang, "btnOk");
			string status;
			// Checked gives frmStart with its status text once the checks are done. Cancelling the
			// COM port choice still leads to MainForm.
			Ui.Click(DorvaVoRun.Checked(out status), "btnOk");
			Ui.Click(Ui.WaitFor<frmSelComPort>(), "btnCancel");
			var main = Ui.WaitFor<MainForm>();
			string inet = Ui.Get(main, () => Ui.Field<ToolStripStatusLabel>(main, "tsInet").Text);
			string app = main._APPPATH;
			DorvaVoRun.Close(main, program);

			// Each check must show its OK line in the German texts chosen above.
			foreach (string ok in new[] { "Verbindung zum SOLROZA-Server: OK", "Programmintegrität: OK", "UPDATE vorhanden: NEIN",
				"Verbindung zum Zeitserver: OK", "Referenzzeit: OK", "COM-Ports vorhanden" })
			{
				Assert.Contains(ok, status);
			}
			Assert.Equal(DorvaVoRun.Texts().sInetCon, inet);
			// Both choices are saved in the SETTINGS section of config.ini, which lets the second
			// start skip the language form.
			Assert.Equal("DE", DorvaVoRun.Ini(app, "SETTINGS", "lang"));
			Assert.Equal("DE", DorvaVoRun.Ini(app, "SETTINGS", "clocklang"));

			// the next start asks no language: frmStart follows at once
			program = Ui.StartDorvaVo(fresh: false);
			Ui.Click(DorvaVoRun.Checked(out status), "btnOk");
			Ui.Click(Ui.WaitFor<frmSelComPort>(), "btnCancel");
			DorvaVoRun.Close(Ui.WaitFor<MainForm>(), program);
		}

		[Fact]
		public void SettingsFromTheServerAreUsed()
		{
			DorvaVoRun.Configure();
			Task program = Ui.StartDorvaVo(fresh: false);
			string status;
			var start = DorvaVoRun.Checked(out status);
			// The banner image is loaded from the server's advertising address, and its width of
			// 468 shows that it came through.
			int banner = Ui.Get(start, () => Ui.Field<PictureBox>(start, "imgWerbung").Image.Width);
			Ui.Click(start, "btnOk");
			Ui.Click(Ui.WaitFor<frmSelComPort>(), "btnCancel");
			var main = Ui.WaitFor<MainForm>();
			DorvaVoRun.Close(main, program);

			// Each value below must be the one the server's settings give.
			Assert.Equal(468, banner);
			Assert.Equal("https://vendor.example/", main.sUrlToSolrozaWerbung);
			Assert.Equal(new[] { "BRD2.0", "BRD2.2", "V3.11INT" }, main.lstGueltigeBGs);
			Assert.Equal(7, main.lstGueltigeBgSprachen.Count);
			Assert.Equal("https://help.vendor.example/help/", main.sHelpUrl);
			Assert.Equal(30, main.iMaxRefTimeDiff);
			Assert.Equal(new[] { "ntp.vendor.example" }, main.ntpSvr);
			Assert.Contains("Europe/Berlin", main.arrTimeZone);
			Assert.Equal("Europe/Berlin", main.sTimeZoneId);
			Assert.Equal("mail.vendor.example", main._sSmtpServer);
			Assert.Equal("25", main._sSmtpPort);
			Assert.Equal("club@vendor.example", main._sSolrozaSmtpTo);
			Assert.Equal("upload.example", main.sFtpUri);
			Assert.Equal("fernabschlag", main.sFtpWorkingDir);
			Assert.Equal("<SFTP_USER>", main.sFtpUser);
		}

		[Fact]
		public void ANewerLanguageFileIsDownloadedAndUsed()
		{
			// The repository's lang.ini is put in place first, so the server's 1.1.0 is the
			// version that must end up in use.
			File.Copy(Ui.RepoPath("DorvaVo", "lang.ini"), Path.Combine(DorvaVoRun.Dir, "lang.ini"), true);
			DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);
			string used = Ui.Get(main, () => main._cLang.GetVersion());
			DorvaVoRun.Close(main, program);

			Assert.Equal("1.1.0", used);
			// The GET of lang.ini in the request log shows that the file was fetched, not only
			// read locally.
			Assert.Contains("GET /fernabschlag/update/lang.ini ", StandIns.Requests());
		}

		[Fact]
		public void YesToTheUpdateStartsTheUpdaterWhichInstallsTheNewSetup()
		{
			StandIns.Set("\"update_version\": \"3.6.0.0\", \"update_date\": \"24.12.2026\"");
			string record = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");
			Environment.SetEnvironmentVariable("STANDIN_RECORD", record);
			string app = DorvaVoRun.Configure();
			Task program = Ui.StartDorvaVo(fresh: false);
			// Waits up to two minutes, and only for a frmUpdate whose btnJa is visible.
			var update = Ui.WaitFor<frmUpdate>(f => Ui.Field<Button>(f, "btnJa").Visible, 120000);
			string[] shown = Ui.Get(update, () => new[] { "lblAktVer", "lblNeuVer" }.Select(l => Ui.Field<Label>(update, l).Text)
				.Concat(new[] { Ui.Field<RichTextBox>(update, "rtfInfo").Text }).ToArray());
			Ui.Click(update, "btnJa");
			// Yes ends the program, so its task is joined before the updater's record is awaited
			// for up to 30 seconds.
			Ui.Join(program);
			// the updater is a program of its own: it downloads the setup and starts it
			for (int i = 0; i < 300 && !(File.Exists(record) && File.ReadAllText(record).EndsWith("\n")); i++) Thread.Sleep(100);

			Assert.Equal("3.5.0.0", shown[0]);
			Assert.Equal("3.6.0.0", shown[1]);
			Assert.Contains("Kleinere Fehlerbehebungen", shown[2]);
			Assert.StartsWith("setup.exe", File.ReadAllText(record));
			// The updater must have saved the setup into the application folder.
			Assert.True(File.Exists(Path.Combine(app, "setup.exe")));
		}

		[Fact]
		public void AServerErrorBlocksTheStartsUntilItsStopTimeHasPassed()
		{
			string app = DorvaVoRun.Configure();
			// The config is made before the error is set, so the first start meets the server
			// error.
			StandIns.Set("\"servererror\": true");
			Task program = Ui.StartDorvaVo(fresh: false);
			Ui.Click(Ui.WaitFor<frmServerError>(), "btnOk");
			Ui.Join(program);
			// The stop time is stored under 'se' in SETTINGS and read back from there.
			DateTime stop = DateTime.Parse(DorvaVoRun.Ini(app, "SETTINGS", "se"));

			// the server answers again, but the stop time has not passed
			StandIns.Set();
			program = Ui.StartDorvaVo(fresh: false);
			// The server answers again, yet frmServerError appears because the stored stop time
			// has not passed. Closing the form ends the program.
			var blocked = Ui.WaitFor<frmServerError>();
			Ui.Post(blocked, blocked.Close);
			Ui.Join(program);

			// A stop time one second in the past lets the next start run through to MainForm.
			new clsIniFile(Path.Combine(app, "config.ini")).IniWriteValue("SETTINGS", "se", DateTime.Now.AddSeconds(-1).ToString());
			Task again;
			DorvaVoRun.Close(DorvaVoRun.Started(out again), again);

			// Measured at the end of the test, the stored stop lies two to four minutes ahead.
			Assert.InRange(stop, DateTime.Now.AddMinutes(2), DateTime.Now.AddMinutes(4));
		}

		[Fact]
		public void AProgramWhoseHashTheServerDoesNotHoldShowsTheIntegrityErrorAndCloses()
		{
			// The server checks the program against another file's hash, so it holds none that
			// matches.
			StandIns.Set("\"check_file\": \"/bin/sh\"");
			DorvaVoRun.Configure();
			Task program = Ui.StartDorvaVo(fresh: false);
			string status;
			Ui.Click(DorvaVoRun.Checked(out status), "btnOk");
			Ui.Join(program);

			// The program ends after OK. The status shows sErrorProgram and no integrity OK line.
			Assert.Contains(DorvaVoRun.Texts().sErrorProgram, status);
			Assert.DoesNotContain("Programmintegrität: OK", status);
		}

		[Fact]
		public void PtClockGetsTheTimeShiftAndUsClockTheTimeZone()
		{
			string app = DorvaVoRun.Configure();
			Task program;
			var main = DorvaVoRun.Started(out program);

			// The clock language is changed from the Language menu.
			DorvaVoRun.Menu(main, "mnuLanguage");
			ChooseClock("PT");
			// the PC is in Berlin, not in one of the server's zones for PT
			Ui.AnswerMessageBox();
			// After the message box, PT asks for a time shift, and 60 minutes are set.
			var shift = Ui.WaitFor<frmTimeShift>();
			Ui.Do(shift, () => Ui.Field<NumericUpDown>(shift, "nupTimeShift").Value = 60);
			Ui.Click(shift, "btnOk");
			Ui.Gone(shift);
			// The status bar text, the PT panel's visibility and the General menu's availability
			// are read here.
			string[] pt = Ui.Get(main, () => new[] { Ui.Field<ToolStripStatusLabel>(main, "tsZeit").Text,
				Ui.Field<GroupBox>(main, "gbPtTs").Visible.ToString(), Ui.Field<ToolStripMenuItem>(main, "mnuAllgemein").Available.ToString() });
			// the time shift panel of the main window
			Ui.Do(main, () => Ui.Field<NumericUpDown>(main, "nupTimeShift").Value = -30);
			// Posted to the form's thread. Afterwards timeshift must hold the panel's -30,
			// replacing the 60.
			Ui.Post(main, () => Ui.Field<Button>(main, "btnSetTs").PerformClick());
			DorvaVoRun.Menu(main, "mnuAllgemein");
			var general = Ui.WaitFor<frmAllgemein>();
			// rbMoreBg with OK stores morebgs as 1, and the following rbOneBg with Cancel must
			// leave that value.
			Ui.Do(general, () => Ui.Field<RadioButton>(general, "rbMoreBg").Checked = true);
			Ui.Click(general, "btnOk");
			Ui.Gone(general);
			// Cancel keeps what OK stored
			DorvaVoRun.Menu(main, "mnuAllgemein");
			general = Ui.WaitFor<frmAllgemein>();
			Ui.Do(general, () => Ui.Field<RadioButton>(general, "rbOneBg").Checked = true);
			Ui.Click(general, "btnCancel");
			Ui.Gone(general);
			string shiftAfterPanel = DorvaVoRun.Ini(app, "SETTINGS", "timeshift");

			DorvaVoRun.Menu(main, "mnuLanguage");
			ChooseClock("US");
			// Choosing US asks for a zone at once, and the Set Time Zone menu then changes it to
			// Denver.
			ChooseZone("America/Chicago");
			DorvaVoRun.Menu(main, "mnuSetTimeZone");
			ChooseZone("America/Denver");
			// For US the General menu is hidden and the zone menu is shown. The status bar names
			// the zone with a trailing blank.
			string[] us = Ui.Get(main, () => new[] { Ui.Field<ToolStripStatusLabel>(main, "tsZeit").Text,
				Ui.Field<ToolStripMenuItem>(main, "mnuAllgemein").Available.ToString(), Ui.Field<ToolStripMenuItem>(main, "mnuSetTimeZone").Available.ToString() });
			DorvaVoRun.Close(main, program);

			clsLanguage texts = DorvaVoRun.Texts();
			Assert.Equal(new[] { texts.sTimeShift + ": 60 " + texts.sMinuten.ToLower(), "True", "True" }, pt);
			Assert.Equal("-30", shiftAfterPanel);
			Assert.Equal("1", DorvaVoRun.Ini(app, "SETTINGS", "morebgs"));
			Assert.Equal(new[] { "Time Zone: " + TimeZoneInfo.FindSystemTimeZoneById("America/Denver").DisplayName + " ", "False", "True" }, us);
			Assert.Equal("America/Denver", DorvaVoRun.Ini(app, "TIMEZONE", "seltz"));
			Assert.Equal("US", DorvaVoRun.Ini(app, "SETTINGS", "clocklang"));
			// arrUsTimeZoneIds also holds US zones that were not chosen.
			Assert.Contains("America/Phoenix", main.arrUsTimeZoneIds);
		}

		private static void ChooseClock(string code)
		{
			var lang = Ui.WaitFor<frmSelLanguage>();
			// Selects the clock language by its code's index in lstClockCodes, then waits until
			// the form has closed.
			Ui.Do(lang, () => Ui.Field<ListBox>(lang, "lbClockLanguage").SelectedIndex = Ui.Field<List<string>>(lang, "lstClockCodes").IndexOf(code));
			Ui.Click(lang, "btnOk");
			Ui.Gone(lang);
		}

		private static void ChooseZone(string id)
		{
			var zone = Ui.WaitFor<frmSelZeitZone>();
			Ui.Do(zone, () =>
			{
				// Selects the zone by its id's index in lstZoneIds; for an unknown id the index is
				// -1 and nothing is selected.
				Ui.Field<ListBox>(zone, "lbZeitZone").SelectedIndex = Ui.Field<List<string>>(zone, "lstZoneIds").IndexOf(id);
			});
			Ui.Click(zone, "btnOk");
			Ui.Gone(zone);
		}
	}
}
