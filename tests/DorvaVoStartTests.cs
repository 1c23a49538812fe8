/*
 * Starts the program without the vendor server and checks the start form's report. Then every
 * config.ini section that MainForm writes is read back by a second MainForm.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DorvaVo;
using Xunit;

namespace Tests
{
	public class DorvaVoStartTests
	{
		[Fact]
		public void WithoutVendorServerFrmStartReportsNoInternetAndOkCloses()
		{
			// With offline: true the vendor server cannot be reached, so the status text holds
			// both the no-internet and the must-close message, and OK ends the program.
			var program = Ui.StartDorvaVo(offline: true);
			string status;
			var start = DorvaVoRun.Checked(out status);
			Ui.Click(start, "btnOk");
			Ui.Join(program);

			Assert.Contains(DorvaVoRun.Texts().sErrorInternetCon, status);
			Assert.Contains(DorvaVoRun.Texts().sErrorCloseMsg, status);
		}

		[Fact]
		public void ConfigIniIsWrittenAndReadBack()
		{
			string appPath = Ui.FreshConfig();
			// Stored as ToString's current-culture text, so the assert compares exactly that
			// string after the read-back.
			string stop = DateTime.Now.AddMinutes(3).ToString();
			MainForm second = null;
			Ui.Run(() =>
			{
				var first = Ui.NewMainForm();
				first._ComPort = "/dev/ttyUSB3";
				first.iMaxMail = 4;
				first._iTimeShift = -90;
				first.sTimeZoneSelected = "America/Chicago";
				first.WriteIniData();
				first._bMoreBGs = true;
				first.WriteAllgemeinToIni();
				first.bHaveCopyUhrenstreifen = true;
				first.WriteCopyUhrenstreifenToIni();
				first.m_StopTimeSe = stop;
				first.WriteServerErrorToIni();
				first._sLang = "English";
				first._sSelLang = "EN";
				first.WriteSelLanguageToINI();
				first.Dispose();

				// A new instance holds none of the first one's fields, so its values after
				// GetIniData and GetIniServerError come from config.ini.
				second = Ui.NewMainForm();
				second.GetIniData();
				second.GetIniServerError();
				second.Dispose();
			});

			Assert.True(File.Exists(Path.Combine(appPath, "config.ini")));
			Assert.Equal("/dev/ttyUSB3", second._ComPort);
			Assert.Equal(4, second.iMaxMail);
			Assert.Equal(-90, second._iTimeShift);
			Assert.Equal("America/Chicago", second.sTimeZoneSelected);
			Assert.True(second._bMoreBGs);
			Assert.True(second.bHaveCopyUhrenstreifen);
			Assert.Equal(stop, second.m_StopTimeSe);
			Assert.Equal("EN", second._sSelLang);
			Assert.Equal("English", second._sLang);
			Assert.Equal("vendor.example", second.sCheckUrl);
		}
	}
}
