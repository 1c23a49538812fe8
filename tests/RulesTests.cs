/*
 * Unit tests for the helper classes the program rests on. They cover ini reading and writing, the
 * hex, week and time-difference helpers, the password cipher, and the clsSolroza records. Those
 * records sort pigeons by status, merge a second clock with the first, take serial numbers and
 * write the race file. The record tests build 114-character pigeon records with Satz and add a
 * clock record with Uhr first. Each test works on its own objects and temp files.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DorvaVo;
using Xunit;

namespace Tests
{
	public class IniFileTests
	{
		[Fact]
		public void LookupsIgnoreCaseAndFallBackToTheDefault()
		{
			// Written with Encoding.Default: a comment line, a key whose value holds '=', and two
			// sections.
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "; comment\n[EN]\nDE = German\nkey=a=b\n[SETTINGS]\nversion=1.2\n", Encoding.Default);
			var ini = new clsIniFile(path);
			ini.IniReader();

			Assert.Equal(new[] { "EN", "SETTINGS" }, ini.GetSections());
			// GetValue takes the key before the section and ignores case in both. A value keeps
			// everything after the first '='.
			Assert.Equal("German", ini.GetValue("de", "en"));
			Assert.Equal("a=b", ini.GetValue("KEY", "En"));
			// version lives in SETTINGS, not EN, so the default comes back. IniReadValue gives an
			// empty string for a missing section, and ReadValue takes the section first.
			Assert.Equal("fallback", ini.GetValue("version", "EN", "fallback"));
			Assert.Equal("", ini.IniReadValue("MISSING", "version"));
			Assert.Equal("1.2", ini.ReadValue("settings", "VERSION", "x"));
		}

		[Fact]
		public void WritingCreatesFileAndSectionAndReplacesAKey()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
			var ini = new clsIniFile(path);
			// The file does not exist yet, and the first write creates it.
			ini.IniWriteValue("COM", "portname", "COM1");
			ini.IniWriteValue("MAIL", "mail0", "a@b.example");
			// The same key in other case replaces its entry in place, and the line takes the new
			// spelling while the section header keeps its first one. A new key of an existing
			// section goes to the end of that section.
			ini.IniWriteValue("com", "PORTNAME", "COM2");
			ini.IniWriteValue("COM", "speed", "19200");

			Assert.Equal(new[] { "[COM]", "PORTNAME=COM2", "speed=19200", "[MAIL]", "mail0=a@b.example" }, File.ReadAllLines(path));
		}
	}

	public class HelpersTests
	{
		private readonly clsHelpers help = new clsHelpers();

		[Fact]
		public void HexFormIsUpperCaseWithASpaceAfterEachByte()
		{
			// Each byte becomes two upper-case digits and a blank, the last blank included.
			// Parsing accepts the form with or without blanks.
			Assert.Equal("8D 41 0A ", help.ByteArrayToHexString(new byte[] { 0x8D, 0x41, 0x0A }));
			// Each character becomes one byte, 'ü' giving FC.
			Assert.Equal("41 FC ", help.StringToHex("Aü"));
			Assert.Equal(new byte[] { 0x8D, 0x41, 0x0A }, help.HexStringToByteArray("8D 41 0A "));
			Assert.Equal(new byte[] { 0x8D, 0x41, 0x0A }, help.HexStringToByteArray("8D410A"));
			// GetFirstOccurance gives the index of the first match, or -1 when there is none.
			Assert.Equal(2, help.GetFirstOccurance(0x0A, new byte[] { 0x8D, 0x41, 0x0A }));
			Assert.Equal(-1, help.GetFirstOccurance(0x90, new byte[] { 0x8D }));
		}

		[Theory]
		[InlineData("15.06.2024", "24")]
		[InlineData("03.01.2024", "01")]
		[InlineData("30.12.2024", "01")]
		[InlineData("01.01.2027", "53")]
		[InlineData("", "XX")]
		[InlineData("32.01.2024", "XX")]
		public void FlugKwIsTheIsoWeekOfTheFlightDate(string date, string week)
		{
			// Weeks at the year's edges follow ISO 8601: 30.12.2024 lies in week 01 of 2025, and
			// 01.01.2027 in week 53 of 2026. An empty or impossible date gives XX.
			Assert.Equal(week, help.FlugKW(date));
		}

		[Fact]
		public void TimeDiffCountsWholeSecondsOfTheClockAgainstGps()
		{
			// The first time minus the second, in whole seconds: 09:39:40 against 09:39:42 gives
			// -2. An empty time gives ERR.
			Assert.Equal("0", help.TimeDiff("15.06.2024 09:39:42", "15.06.2024 09:39:42"));
			Assert.Equal("-2", help.TimeDiff("15.06.2024 09:39:40", "15.06.2024 09:39:42"));
			Assert.Equal("ERR", help.TimeDiff("", "15.06.2024 09:39:42"));
		}
	}

	public class CryptTests
	{
		[Fact]
		public void PasswordRoundTripsOnlyWithItsKey()
		{
			var crypt = new clsCrypt();
			// The stored form differs from the input, and decrypting with another key throws
			// instead of yielding other text.
			string stored = crypt.Encrypt("geheim ü", "key-1");

			Assert.NotEqual("geheim ü", stored);
			Assert.Equal("geheim ü", crypt.Decrypt(stored, "key-1"));
			Assert.ThrowsAny<Exception>(() => crypt.Decrypt(stored, "key-2"));
		}
	}

	public class SolrozaRecordTests
	{
		// a pigeon record of a DE clock: header, ring, clock number, DDMMhhmmss, named values, chip, FF, '*', roll data
		private static string Satz(string chip, string time = "1506143012", string named = null)
		{
			// Layout by index: 0–5 header, 6–18 ring, 19 the '1', 20–29 time, 30–81 named values,
			// 82–89 chip, 90–91 FF, 92 '*', and 93–113 roll data.
			string s = "312345" + "D 2401230012 " + "1" + time + (named ?? "VWPMAB  0100" + new string('1', 24) + new string('0', 16)) + chip + "FF" + "*" + "0001 14:30:12 ! 1A2B3";
			Assert.Equal(114, s.Length);
			return s;
		}

		private static clsSolroza Uhr(clsSolroza solroza)
		{
			// Adds a clock record. SecondClockMergesWithTheFirst calls it again before the second
			// clock's pigeons are added.
			solroza.AddUhrenSatz("2123450" + new string('1', 26));
			return solroza;
		}

		[Fact]
		public void FirstClockSortsPigeonsByStatus()
		{
			var s = Uhr(new clsSolroza());
			// Status '!' goes to Satz3. A blank status without a knock-off goes to Satz3NoKon,
			// with indexes 19 to 29 zeroed. 'V' with a knock-off goes to Satz3VTaube, dated 24.06,
			// nine days after 15.06.
			Assert.True(s.AddTauben(Satz("AAAA0001"), "", "!"));
			Assert.True(s.AddTauben(Satz("AAAA0002"), "", " "));
			Assert.True(s.AddTauben(Satz("AAAA0003"), "15.06.2024 09:39:42   15.06.2024 09:39:42", "V"));

			Assert.Single(s.Satz3);
			Assert.Equal("00000000000", s.Satz3NoKon.Single().Substring(19, 11));
			Assert.Equal("02406", s.Satz3VTaube.Single().Substring(19, 5));
		}

		[Fact]
		public void SecondClockMergesWithTheFirst()
		{
			const string abschlag = "15.06.2024 09:39:42   15.06.2024 09:39:42";
			var s = Uhr(new clsSolroza());
			// First clock: 0001 blank without a knock-off, 0002 and 0003 arrived, and 0004 and
			// 0005 changed with a knock-off.
			s.AddTauben(Satz("AAAA0001"), "", " ");
			s.AddTauben(Satz("AAAA0002", "1506100000"), "", "!");
			s.AddTauben(Satz("AAAA0003"), "", "!");
			s.AddTauben(Satz("AAAA0004"), abschlag, "V");
			s.AddTauben(Satz("AAAA0005"), abschlag, "V");
			Uhr(s);
			// basketed without time before, arrived now: into Satz3
			s.AddTauben(Satz("AAAA0001"), "", "!");
			// an earlier arrival time stays
			s.AddTauben(Satz("AAAA0002", "1506120000"), "", "!");
			// changed: out of Satz3 into Satz3VTaube
			s.AddTauben(Satz("AAAA0003"), abschlag, "V");
			// changed before: stays in Satz3VTaube, whatever the second clock says
			s.AddTauben(Satz("AAAA0004"), abschlag, "!");
			s.AddTauben(Satz("AAAA0005"), abschlag, " ");

			Assert.Empty(s.Satz3NoKon);
			// 0002 keeps the first clock's earlier time, 10:00:00 rather than 12:00:00, and stays
			// first. 0001 follows with '2' at index 19, where first-clock records carry '1', and
			// Satz3NoKon ends up empty.
			Assert.Equal(new[] { "AAAA0002", "AAAA0001" }, s.Satz3.Select(x => x.Substring(82, 8)));
			Assert.Equal("1506100000", s.Satz3[0].Substring(20, 10));
			Assert.Equal('2', s.Satz3[1][19]);
			// Satz3VTaube keeps its first-clock order and takes 0003 at the end.
			Assert.Equal(new[] { "AAAA0004", "AAAA0005", "AAAA0003" }, s.Satz3VTaube.Select(x => x.Substring(82, 8)));
			// each with the ringing date nine days after the knock-off
			Assert.All(s.Satz3VTaube, x => Assert.Equal("02406", x.Substring(19, 5)));
		}

		[Fact]
		public void EachSerialNumberIsTakenOnce()
		{
			var s = new clsSolroza();
			// AddSerno returns false for any number already taken, whatever the order they came
			// in.
			Assert.True(s.AddSerno("4711081500"));
			Assert.True(s.AddSerno("4711081501"));
			Assert.False(s.AddSerno("4711081501"));
			Assert.False(s.AddSerno("4711081500"));
		}

		[Theory]
		[InlineData(0, true)]
		[InlineData(1, false)]
		[InlineData(2, false)]
		[InlineData(3, false)]
		public void Satz3IstGueltigChecksLengthStarAndCharacters(int fault, bool valid)
		{
			string s = Satz("AAAA0001");
			// The faults are one character short, the '*' at index 92 replaced, and a '-' in place
			// of a digit at index 40.
			if (fault == 1) s = s.Substring(0, 113);
			if (fault == 2) s = s.Substring(0, 92) + "#" + s.Substring(93);
			if (fault == 3) s = s.Substring(0, 40) + "-" + s.Substring(41);
			Assert.Equal(valid, new clsSolroza().Satz3IstGueltig(s));
		}

		[Fact]
		public void CreateWDateiWritesOnlyWhenTheValidCountMatchesTheBasketedPigeons()
		{
			var s = Uhr(new clsSolroza());
			s.AddZuechterSatzSlave("112345002" + "01234567890Max Mustermann");
			s.AddTauben(Satz("AAAA0001"), "", "!");
			s.AddTauben(Satz("AAAA0002"), "", " ");
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".d00");

			// Two records against three basketed pigeons give false, and no file is written.
			Assert.False(s.CreateWDatei(3, "DE", file, "3.5.0.0"));
			Assert.False(File.Exists(file));

			var t = Uhr(new clsSolroza());
			t.AddZuechterSatzSlave("112345002" + "01234567890Max Mustermann");
			t.AddTauben(Satz("AAAA0001"), "", "!");
			t.AddTauben(Satz("AAAA0002"), "", " ");
			// The optional last argument becomes the file's first line.
			Assert.True(t.CreateWDatei(2, "DE", file, "3.5.0.0", "created"));
			string[] lines = File.ReadAllLines(file);
			Assert.Equal("created", lines[0]);
			Assert.Equal(5, lines.Count(l => l.Length > 0));
		}
	}
}
