using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DorvaVo;
using Xunit;

namespace Tests
{
	/// <summary>The rules of the server talk the start rests on, against the vendor-server stand-in.</summary>
	public class NetRulesTests
	{
		public NetRulesTests()
		{
			StandIns.Set();
		}

		[Fact]
		public void ServerErrorIsAnsweredAtOnceOtherFailuresAndEmptyAnswersAfterThreeTries()
		{
			// Three kinds of answer. An unknown setting gives ERROR after three requests. An empty
			// value gives an empty string after three requests. A server error gives SERVERERROR
			// after only one.
			var net = new clsNet("vendor.example");
			int before = StandIns.Requests().Length;
			Assert.Equal("ERROR", net.GetSettings("nosuchsetting", "3.5.0.0"));
			Assert.Equal(3, StandIns.Requests().Length - before);

			StandIns.Set("\"lang\": \"\"");
			before = StandIns.Requests().Length;
			string empty = null;
			// Runs on a background thread joined with a ten-second limit, so endless retrying
			// fails the test instead of blocking it. IsBackground keeps such a thread from holding
			// the process open.
			var asking = new Thread(() => empty = net.GetSettings("lang", "3.5.0.0")) { IsBackground = true };
			asking.Start();
			Assert.True(asking.Join(10000));
			Assert.Equal("", empty);
			Assert.Equal(3, StandIns.Requests().Length - before);

			StandIns.Set("\"servererror\": true");
			before = StandIns.Requests().Length;
			Assert.Equal("SERVERERROR", net.GetSettings("bg", "3.5.0.0"));
			Assert.Equal(1, StandIns.Requests().Length - before);
		}

		[Fact]
		public void WithoutAValidCertificateNothingIsAskedOverHttp()
		{
			// the stand-in's certificate does not name localhost
			var net = new clsNet("localhost");
			// The scheme must stay https when the certificate does not match the host. MD5ERROR
			// then shows that no request got through, over https or plain http.
			net.CheckHttps();

			Assert.Equal("https://", net._sHttp);
			Assert.Equal("MD5ERROR", net.GetMD5("3.5.0.0"));
		}

		[Theory]
		[InlineData("3.4.9.9", false)]
		[InlineData("3.10.0.0", true)]
		public void AnUpdateIsOfferedOnlyForAHigherVersion(string online, bool offered)
		{
			StandIns.Set("\"update_version\": \"" + online + "\"");
			Ui.FreshConfig();
			MainForm main = null;
			Task check = Ui.Start(() =>
			{
				main = Ui.NewMainForm();
				main._sSelLang = "DE";
				var start = new frmStart(main);
				// The two private steps of frmStart are found by name and run in this order,
				// without the form being shown.
				foreach (string step in new[] { "CheckUpdaterExists", "Check4Update" })
				{
					typeof(frmStart).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(start, null);
				}
			});
			// When an update is offered, Check4Update waits on frmUpdate. The test therefore
			// answers No from its own thread before joining; with no offer there is no dialog and
			// the task ends by itself.
			if (offered)
			{
				Ui.Click(Ui.WaitFor<frmUpdate>(), "btnNo");
			}
			Ui.Join(check);

			Assert.Equal(offered, main.APPUPDATE);
			// No to the offer leaves bWantUpdate false, while APPUPDATE still records that a
			// higher version exists.
			Assert.False(main.bWantUpdate);
		}

		[Fact]
		public void TimeZoneMustBeOneOfTheServersExceptForUsAndCa()
		{
			MainForm main = null;
			bool[] checks = null;
			Ui.Run(() =>
			{
				main = Ui.NewMainForm();
				main.arrTimeZone = new[] { "Europe/Vienna", TimeZoneInfo.Local.Id };
				// The local zone is in the first list, so that check passes. With only Lisbon
				// listed it must fail, and with the US clock language the list no longer decides.
				bool inList = main.CheckTimeZone();
				main.arrTimeZone = new[] { "Europe/Lisbon" };
				bool notInList = main.CheckTimeZone();
				main._sSelClockLang = "US";
				checks = new[] { inList, notInList, main.CheckTimeZone() };
			});

			Assert.Equal(new[] { true, false, true }, checks);
			// CheckTimeZone also stores the local zone's standard name.
			Assert.Equal(TimeZoneInfo.Local.StandardName, main.sSystemTimeZone);
		}

		[Fact]
		public void ReferenceTimeOutOfRangeFails()
		{
			bool[] checks = null;
			Ui.Run(() =>
			{
				var main = Ui.NewMainForm();
				bool within = main.CheckReferenzZeit();
				// A fresh form passes with its default largest difference, while -1 as the largest
				// allowed difference must fail.
				main.iMaxRefTimeDiff = -1;
				checks = new[] { within, main.CheckReferenzZeit() };
			});

			Assert.Equal(new[] { true, false }, checks);
		}
	}
}
