using System;
using System.Collections.Generic;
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
	/// <summary>
	/// Knock-off, clock roll, read-out and race file with the clock, vendor, mail and upload stand-ins,
	/// tested from behind the activation check, which the stand-in always refuses: each test sets up on
	/// MainForm what a passed check would have left, and nothing makes the check pass.
	/// </summary>
	public class RaceTests
	{
		/// <summary>
		/// Expected message texts are taken from here rather than written out in the assertions.
		/// </summary>
		private readonly clsLanguage texts = DorvaVoRun.Texts();

		public RaceTests()
		{
			// Every test starts with the clock reported as not connected and with an empty clock
			// log.
			StandIns.Set("\"clock\": {\"connected\": false}");
			File.Delete(Path.Combine(StandIns.State, "clock.log"));
		}

		internal static object Call(object owner, string method, params object[] args)
		{
			// The overload is chosen by the runtime types of the arguments, so no argument may be
			// null; an empty list matches a parameterless method. An unknown or static method is
			// not found, and the null result then throws on Invoke.
			return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
				null, args.Select(a => a.GetType()).ToArray(), null).Invoke(owner, args);
		}

		internal static void Set(object owner, string field, object value)
		{
			// Only instance fields, public or not, are searched. An unknown name makes GetField
			// return null, and SetValue then throws.
			owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
		}

		/// <summary>Presses a key of the clock stand-in: "knockoff", "roll" or "rolltext".</summary>
		private static void Clock(string what)
		{
			File.WriteAllText(Path.Combine(StandIns.State, "clock.do"), what);
		}

		private static string[] ClockLines(string start)
		{
			// Filters the clock log by prefix, such as 'time ' or 'recv f', keeping the log's
			// order.
			return StandIns.ClockLog().Where(l => l.StartsWith(start)).ToArray();
		}

		/// <summary>As TfaInit's success branch: the clock shown found, frmPcPlus Yes, the category chosen.</summary>
		private static void BehindTheCheck(MainForm main)
		{
			// Posted rather than run, because each ShowDialog blocks the form's thread until the
			// test thread below answers frmPcPlus and then frmSelCategory.
			Ui.Post(main, () =>
			{
				Call(main, "SetStatusBg", true);
				Call(main, "HideInfoPanel");
				using (var question = new frmPcPlus(main))
				{
					if (question.ShowDialog() == DialogResult.Yes)
					{
						// bIsTfa is set only after Yes, as in the success branch.
						Set(main, "bIsTfa", true);
						using (var category = new frmSelCategory(main)) category.ShowDialog();
					}
				}
				main.ShowInfoPanel(main._cLang.sMsgKnockoff, false, false);
			});
			// frmSelCategory opens only after frmPcPlus has been answered, so the waits must come
			// in this order. Waiting until the category form is gone keeps the next step from
			// starting while it is still open.
			Ui.Click(Ui.WaitFor<frmPcPlus>(), "btnYes");
			var chosen = Ui.WaitFor<frmSelCategory>();
			Ui.Click(chosen, "btnOk");
			Ui.Gone(chosen);
		}

		/// <summary>
		/// What DoPrint and CreatePdfFile leave after the clock's roll when both checks have passed:
		/// the roll read (HoleAbschlagZeit, HoleSignaturDaten, GetFlugMonat), the flight week, the
		/// serial number taken and the clock-roll PDF in wdatei/.
		/// </summary>
		private static void RollAsCreatePdfFileLeavesIt(MainForm main)
		{
			// The old roll file is removed first, so the wait below only sees the file written for
			// this command. Up to five seconds (50 × 100 ms) are allowed, and the file is read as
			// code page 1252.
			string file = Path.Combine(StandIns.State, "clock-roll.txt");
			File.Delete(file);
			Clock("rolltext");
			for (int i = 0; i < 50 && !File.Exists(file); i++) Thread.Sleep(100);
			string roll = File.ReadAllText(file, Encoding.GetEncoding(1252));
			Ui.Do(main, () =>
			{
				Set(main, "bIsTfa", true);
				var print = Ui.Field<RichTextBox>(main, "rtfPrint");
				print.Text = roll;
				string[] lines = print.Lines;
				// lines[1] gets the remote knock-off name appended. That is where the roll test
				// later finds 'Uhrenstreifen - Fernabschlag'.
				lines[1] += " - " + main._cLang.sFieldRemoteKnockoff;
				// the basketing and knock-off lines as a clock that pads them with blanks prints them
				lines[15] += "    ";
				lines[16] += "    ";
				print.Lines = lines;
				// With bWithSignatur set, HoleAbschlagZeit must succeed on the padded roll. The
				// month from GetFlugMonat and the week from FlugKW of sFlugDatum follow, so both
				// depend on the date the roll gave.
				Set(main, "bWithSignatur", true);
				Assert.True((bool)Call(main, "HoleAbschlagZeit"));
				Call(main, "HoleSignaturDaten");
				Set(main, "sFlugTagMon", Call(main, "GetFlugMonat"));
				string flightWeek = main._cHelp.FlugKW(Ui.Field<string>(main, "sFlugDatum"));
				Set(main, "sFlugKw", flightWeek);
				var solroza = Ui.Field<clsSolroza>(main, "solroza");
				// The serial number is taken, and the PDF is named from the week and that number.
				// Any existing file of that name is deleted first so the write starts fresh.
				solroza.AddSerno("4711081500");
				string pdf = Path.Combine(main._PATH2WD, "u11441" + flightWeek + "_0267_4711081500.pdf");
				File.Delete(pdf);
				File.WriteAllText(pdf, "%PDF-1.4 Uhrenstreifen");
				// Path2Pdf and sUhrenstreifen both point to this PDF, so the read-out finds it for
				// upload and mail.
				solroza.Path2Pdf(pdf);
				Set(main, "sUhrenstreifen", pdf);
			});
		}

		private static void ReadOut(MainForm main)
		{
			// Posted and not waited on, since ErstelleWDatei opens forms and message boxes that
			// the test answers from its own thread.
			Ui.Post(main, () => Call(main, "ErstelleWDatei"));
		}

		private static string Uploaded(string week, string name)
		{
			// Where a file of the given flight week lands under the upload server's root.
			return Path.Combine(StandIns.State, "sftp", "fernabschlag", week, name);
		}

		/// <summary>Every file the upload server holds, with its time.</summary>
		private static string Uploads()
		{
			string root = Path.Combine(StandIns.State, "sftp");
			// Paths are sorted and paired with their last write time in ticks, so two snapshots
			// differ if any file was added or rewritten.
			return string.Join("\n", Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(f => f)
				.Select(f => f + " " + File.GetLastWriteTimeUtc(f).Ticks));
		}

		[Fact]
		public void KnockOffSendsTheClockTwoValidTimeFrames()
		{
			Task program;
			string app;
			var main = ClockTests.StartedOnClockPort(out program, out app);
			BehindTheCheck(main);
			Clock("knockoff");
			// Waits up to 30 seconds (300 × 100 ms) for the two time lines before the program is
			// closed.
			for (int i = 0; i < 300 && ClockLines("time ").Length < 2; i++) Thread.Sleep(100);
			DorvaVoRun.Close(main, program);

			string[] frames = ClockLines("time ");
			Assert.Equal(2, frames.Length);
			// Both frames must begin with the same accepted prefix, and the log must hold the
			// expected received and sent bytes.
			Assert.All(frames, f => Assert.StartsWith("time ok 85 ", f));
			Assert.Contains("recv 8c 4b 30 30 84", StandIns.ClockLog());
			Assert.Contains("sent 86", StandIns.ClockLog());
		}

		[Fact]
		public void TheClockRollIsReadAndCreatePdfFileStopsAtItsSerialCheck()
		{
			Task program;
			string app;
			var main = ClockTests.StartedOnClockPort(out program, out app);
			BehindTheCheck(main);
			Clock("roll");
			// The serial check is refused, so CreatePdfFile stops at frmSerNoError. The values are
			// read while that form is open, before OK lets the program go on.
			var refused = Ui.WaitFor<frmSerNoError>();
			string[] read = Ui.Get(main, () => new[] { Ui.Field<RichTextBox>(main, "rtfPrint").Lines[1], Ui.Field<string>(main, "sPrintAbschlag"),
				Ui.Field<string>(main, "sPrintAnschlag"), Ui.Field<string>(main, "sPrintEingesetzteTauben"), Ui.Field<string>(main, "sFlugTagMon") });
			List<clsTauben> pigeons = Ui.Get(main, () => Ui.Field<List<clsTauben>>(main, "taube").ToList());
			Ui.Click(refused, "btnOk");
			Ui.Gone(refused);
			DorvaVoRun.Close(main, program);

			DateTime today = DateTime.Today;
			Assert.Equal("Uhrenstreifen - Fernabschlag", read[0]);
			// read[1] is 41 characters long and starts with today's date. The basketing time is
			// today at 06:00:00, with three pigeons and today's month.
			Assert.Equal(41, read[1].Length);
			Assert.StartsWith(today.ToString("yyyy-MM-dd "), read[1]);
			Assert.Equal(today.ToString("dd.MM.yyyy") + " 06:00:00", read[2]);
			Assert.Equal("3", read[3]);
			Assert.Equal(today.ToString("MM"), read[4]);
			// The chips must come in the roll's order, and the first pigeon's ring, status and
			// signature are taken from the roll.
			Assert.Equal(new[] { "1A2B3C4D", "2B3C4D5E", "3C4D5E6F" }, pigeons.Select(p => p.el));
			Assert.Equal(new[] { "DV 0123-24-0456", "!", "7E" }, new[] { pigeons[0].ring, pigeons[0].status, pigeons[0].signatur });
			// The serial number reached the server's check, and since that check failed, no PDF
			// was written to wdatei.
			Assert.Contains("POST /fernabschlag/settings/checkSerNo_v121.php 4711081500", StandIns.Requests());
			Assert.Empty(Directory.GetFiles(Path.Combine(app, "wdatei"), "*.pdf"));
		}

		[Fact]
		public void TheReadOutWritesTheRaceFileUploadsAndMailsItWithTheClockRoll()
		{
			// the upload account is the one of the server's setting
			StandIns.Set("\"clock\": {\"connected\": false}, \"values\": {\"ftpvars\": \"fancier;secret;\"}");
			Task program;
			string app;
			var main = ClockTests.StartedOnClockPort(out program, out app);
			// Mail count before the read-out, so that only the mail of this run is taken below.
			int mails = StandIns.Mails().Length;
			// a clock language changed to PT and back to DE, as Settings > Language sets it
			Ui.Do(main, () => { main._sSelClockLang = "PT"; main._sSelClockLang = "DE"; });
			RollAsCreatePdfFileLeavesIt(main);
			// The week comes from the roll and names both uploaded files.
			string week = Ui.Get(main, () => Ui.Field<string>(main, "sFlugKw"));
			ReadOut(main);
			// Building, uploading and mailing may take long, so up to two minutes are allowed for
			// frmTfaOk.
			var done = Ui.WaitFor<frmTfaOk>(null, 120000);
			string shown = Ui.Get(done, () => Ui.Field<Label>(done, "lblInfo").Text);
			Ui.Click(done, "btnOk");
			Ui.Gone(done);
			DorvaVoRun.Close(main, program);

			string race = Uploaded(week, "w11441" + week + "_00267.d00");
			Assert.True(File.Exists(race));
			string[] records = File.ReadAllLines(race).Where(l => l.StartsWith("3")).ToArray();
			Assert.Equal(3, records.Length);
			// Pigeon records of the race file start with '3'. The first one must carry the ring in
			// race-file form and today's day and month. Every record has '*' at index 92, as the
			// clock's own records do.
			Assert.Equal("311441D 2401230456 1" + DateTime.Today.ToString("ddMM") + "104107", records[0].Substring(0, 30));
			Assert.All(records, r => Assert.Equal('*', r[92]));
			Assert.True(File.Exists(Uploaded(week, "u11441" + week + "_0267_4711081500.pdf")));
			// The clock must receive exactly these commands, in this order, during the read-out.
			Assert.Equal(new[] { "recv f4", "recv f5", "recv ff", "recv fa", "recv f9", "recv f7", "recv fd", "recv f3" }, ClockLines("recv f"));
			// Exactly one new mail goes to the club address, with both the race file and the
			// clock-roll PDF attached.
			string mail = StandIns.Mails().Skip(mails).Single();
			Assert.Contains("To: club1@example.org", mail);
			Assert.Contains("name=w11441" + week + "_00267.d00", mail);
			Assert.Contains("name=u11441" + week + "_0267_4711081500.pdf", mail);
			// The success text is stored with '##' where the lines break.
			Assert.Equal(texts.sClockRollTrans.Replace("##", Environment.NewLine), shown);
		}

		[Fact]
		public void RefusedFileUnknownWeekTestFlightAndFailedUploadTakeTheirOwnWays()
		{
			Task program;
			string app;
			var main = ClockTests.StartedOnClockPort(out program, out app);
			// One program run covers four read-outs in turn, each after a change of server state
			// and a fresh roll. Mail counts and upload snapshots taken between them show what each
			// step sent.
			int mails = StandIns.Mails().Length;

			// a flight record the clock sends damaged: two valid pigeon records for three basketed
			StandIns.Set("\"clock\": {\"connected\": false, \"damaged\": [\"3C4D5E6F\"]}");
			RollAsCreatePdfFileLeavesIt(main);
			ReadOut(main);
			// Two valid records for three basketed pigeons get the file refused. frmDateiError
			// appears and one error mail goes out.
			var refused = Ui.WaitFor<frmDateiError>(null, 120000);
			Ui.Click(refused, "btnOk");
			Ui.Gone(refused);
			string[] errorMail = StandIns.Mails().Skip(mails).ToArray();

			// a roll without a flight date and a clock without basketing time: the week is asked
			StandIns.Set("\"clock\": {\"connected\": false, \"basketing_unknown\": true}");
			RollAsCreatePdfFileLeavesIt(main);
			// The week 'XX' and an empty flight date make the read-out ask for the week in
			// frmFlugKw. The chosen '07' then names the uploaded file.
			Ui.Do(main, () => { Set(main, "sFlugKw", "XX"); Set(main, "sFlugDatum", ""); });
			ReadOut(main);
			var week = Ui.WaitFor<frmFlugKw>(null, 120000);
			Ui.Do(week, () => Ui.Field<ComboBox>(week, "cbFlugKw").SelectedItem = "07");
			Ui.Click(week, "btnOk");
			var done = Ui.WaitFor<frmTfaOk>(null, 120000);
			Ui.Click(done, "btnOk");
			Ui.Gone(done);

			// a test flight: files made, nothing sent
			StandIns.Set("\"clock\": {\"connected\": false, \"test_flight\": true}");
			RollAsCreatePdfFileLeavesIt(main);
			// Snapshots taken before the test flight, which must still hold after it.
			string uploads = Uploads();
			int mailed = StandIns.Mails().Length;
			ReadOut(main);
			// A test flight ends in a message box instead of frmTfaOk, and nothing is uploaded or
			// mailed.
			string testFlight = Ui.AnswerMessageBox(DialogResult.OK, 120000);
			string[] afterTestFlight = { Uploads(), StandIns.Mails().Length.ToString() };

			// the upload server refuses the login
			StandIns.Set("\"clock\": {\"connected\": false}, \"values\": {\"ftpvars\": \"someone;else;\"}");
			// Other upload credentials make the server refuse the login.
			RollAsCreatePdfFileLeavesIt(main);
			ReadOut(main);
			// The message box must contain sErrorFtp. The snapshots must match those after the
			// test flight, so no file and no mail went out.
			string failed = Ui.AnswerMessageBox(DialogResult.OK, 120000);
			string[] afterFailedUpload = { Uploads(), StandIns.Mails().Length.ToString() };
			// The default server state is restored before the program closes.
			StandIns.Set();
			DorvaVoRun.Close(main, program);

			Assert.Single(errorMail);
			Assert.Contains("Subject: FERNABSCHLAG - W-Datei FEHLER", errorMail[0]);
			Assert.True(File.Exists(Uploaded("07", "w1144107_00267.d00")));
			Assert.StartsWith("Die W-Datei und der Uhrenstreifen wurden erstellt", testFlight);
			Assert.Equal(new[] { uploads, mailed.ToString() }, afterTestFlight);
			Assert.Contains(texts.sErrorFtp, failed);
			Assert.Equal(afterTestFlight, afterFailedUpload);
		}
	}

	/// <summary>The rules the knock-off and the read-out rest on.</summary>
	public class RaceRulesTests
	{
		[Fact]
		public void TimeFrameHoldsTheTimeOfTheClocksZoneAndItsChecksum()
		{
			string[] configured = null, unknown = null;
			// Taken before the call, so the time in a frame may lie from two seconds before this
			// moment to five seconds after it.
			DateTime before = DateTime.UtcNow;
			Ui.Run(() =>
			{
				var main = Ui.NewMainForm();
				// One known zone id and one unknown id. The unknown id must fall back to the local
				// zone.
				main.sTimeZoneId = "America/New_York";
				configured = (string[])RaceTests.Call(main, "GetZeitArr");
				main.sTimeZoneId = "Nowhere/Unknown";
				unknown = (string[])RaceTests.Call(main, "GetZeitArr");
				main.Dispose();
			});

			foreach (var pair in new[] { Tuple.Create(configured, "America/New_York"), Tuple.Create(unknown, TimeZoneInfo.Local.Id) })
			{
				// Seven hex values: second, minute, hour, day, month, year after 2000, and the sum
				// of the first six. For 15.06.2024 14:30:12 that is 12, 30, 14, 15, 6, 24 and 101.
				int[] v = pair.Item1.Select(h => Convert.ToInt32(h, 16)).ToArray();
				Assert.Equal(7, v.Length);
				Assert.Equal(v.Take(6).Sum(), v[6]);
				var sent = new DateTime(2000 + v[5], v[4], v[3], v[2], v[1], v[0]);
				DateTime expected = TimeZoneInfo.ConvertTimeFromUtc(before, TimeZoneInfo.FindSystemTimeZoneById(pair.Item2));
				Assert.InRange((sent - expected).TotalSeconds, -2, 5);
			}
		}

		[Fact]
		public void RingsOfTheAssignmentTableGetTheRaceFileForm()
		{
			List<string> entries = null;
			Ui.Run(() =>
			{
				var main = Ui.NewMainForm();
				// Flight month 06 and first arrival day 14. Each flight record is an
				// eight-character chip, six digits and a day, padded with zeros to 69 characters.
				RaceTests.Set(main, "sFlugTagMon", "06");
				RaceTests.Set(main, "sTagErsteTaube", "14");
				RaceTests.Set(main, "lstFlugDaten", new List<string>
				{
					"1A2B3C4D10410714".PadRight(69, '0'), "2B3C4D5E10431214".PadRight(69, '0'),
					"3C4D5E6F10505514".PadRight(69, '0'), "4D5E6F7A10600013".PadRight(69, '0')
				});
				// Each assignment links a chip to a ring: a country code, then the ring digits.
				RaceTests.Set(main, "lstZuordnung", new List<string>
				{
					"1A2B3C4DD0123240456", "2B3C4D5EA0456231234", "3C4D5E6FNL2412345678", "4D5E6F7AD0123241011"
				});
				Assert.True((bool)RaceTests.Call(main, "HoleVbRinge"));
				entries = Ui.Field<List<string>>(main, "lstSatzArt3").ToList();
				main.Dispose();
			});

			// For the one-letter countries a blank follows the letter and the two digits after the
			// first four move to the front, so 'D0123240456' becomes 'D 2401230456 '. The NL ring
			// stays as given.
			Assert.Equal(new[] { "D 2401230456 ", "A 2304561234 ", "NL2412345678 ", "D 2401231011 " }, entries.Select(e => e.Substring(0, 13)));
			// a pigeon that arrives on a day before the first bird's arrives in the next month
			Assert.Equal(new[] { "1140610", "1140610", "1140610", "1130710" }, entries.Select(e => e.Substring(13, 7)));
		}
	}
}
