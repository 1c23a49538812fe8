/*
 * Drives the updater's form from start to end. A one-request local HTTP server hands out the setup
 * file, and the form is run with the argument list the main program builds. The test then checks
 * the path that was requested, the shares and progress shown, the saved file, and that the setup
 * was started. A second test points the form at a port where nothing listens and checks the error
 * text and the Quit button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MelvaTix;
using Xunit;

namespace Tests
{
	public class MelvaTixTests
	{
		/// <summary>
		/// Seven arguments, each with a leading '-'. Blanks in the path become '*', so a path with
		/// a blank shows whether the updater turns them back: the saved file must still land in
		/// that folder.
		/// </summary>
		private static string[] Arguments(string path, string url)
		{
			// as DorvaVo's frmStart.Check4Update builds them
			return new[] { "-SOLROZA*Fernabschlag", "-" + path.Replace(" ", "*"), "-" + url, "-setup.exe", "-3.6.0.0", "-01.12.2026", "-DE" };
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void DownloadsTheSetupIntoThePathAndStartsIt(bool withLength)
		{
			// The blank in the folder name goes through the '*' form of Arguments, and the GUID
			// keeps separate runs apart.
			string dir = Path.Combine(Path.GetTempPath(), "melvatix " + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string record = Path.Combine(dir, "runs.log");
			// The setup stub writes its run record to the file this variable names, and the last
			// assertion reads it.
			Environment.SetEnvironmentVariable("STANDIN_RECORD", record);
			byte[] setup = File.ReadAllBytes(Ui.RepoPath("build", "stubs", "setup.exe"));

			var listener = new HttpListener();
			// A port from 18000 to 18999, picked at random to lower the chance of clashing with
			// another run.
			int port = 18000 + new Random().Next(1000);
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
			string asked = null;
			// Serves exactly one request, so a second request from the updater would get no
			// answer. The requested path is kept for the assertion below.
			ThreadPool.QueueUserWorkItem(_ =>
			{
				HttpListenerContext ctx = listener.GetContext();
				asked = ctx.Request.Url.AbsolutePath;
				// without a length the server sends the file in chunks
				if (withLength) ctx.Response.ContentLength64 = setup.Length;
				else ctx.Response.SendChunked = true;
				ctx.Response.OutputStream.Write(setup, 0, setup.Length);
				ctx.Response.Close();
			});

			int progress = 0;
			var shown = new List<string>();
			Ui.Run(() =>
			{
				var form = new frmMain(Arguments(dir, "http://localhost:" + port + "/fernabschlag/update/"));
				var bar = Ui.Field<ProgressBar>(form, "progressBar1");
				// The bar is read while the form closes, after the download has ended, so a run
				// that stopped short leaves its last value here.
				form.FormClosing += (s, e) => progress = bar.Value;
				var label = Ui.Field<Label>(form, "lblDown");
				// Every label text is collected so the assertion can scan all shares shown, not
				// only the last one.
				label.TextChanged += (s, e) => shown.Add(label.Text);
				Application.Run(form);
			});
			listener.Stop();

			// The file name from the arguments is appended to the URL's path, giving
			// '/fernabschlag/update/' plus 'setup.exe'.
			Assert.Equal("/fernabschlag/update/setup.exe", asked);
			// no share shown below zero while the length is not known
			Assert.DoesNotContain(shown, t => Regex.IsMatch(t, "-[0-9]"));
			Assert.Equal(100, progress);
			Assert.Equal(setup, File.ReadAllBytes(Path.Combine(dir, "setup.exe")));
			// the setup runs as a process of its own
			for (int i = 0; i < 100 && !(File.Exists(record) && File.ReadAllText(record).EndsWith("\n")); i++) Thread.Sleep(100);
			// The wait above allows ten seconds (100 rounds of 100 ms) for the record to hold a
			// whole line, and that line must begin with the setup's name.
			Assert.StartsWith("setup.exe", File.ReadAllText(record));
		}

		[Fact]
		public void ServerThatDoesNotAnswerIsReportedAndQuitEnabled()
		{
			string label = null;
			bool quit = false;
			Ui.Run(() =>
			{
				// Nothing listens on port 1 of the local host, so the connection fails at once.
				var form = new frmMain(Arguments(Path.GetTempPath(), "http://localhost:1/fernabschlag/update/"));
				form.Shown += (s, e) =>
				{
					label = Ui.Field<Label>(form, "lblDown").Text;
					quit = Ui.Field<Button>(form, "btnQuit").Enabled;
					form.Close();
				};
				Application.Run(form);
			}, offline: true);

			// The text must be the German one, matching the '-DE' argument, and Quit must be
			// enabled so the user can leave.
			Assert.Equal(new ClsLang("DE").sCheckSolrozaServerErr, label);
			Assert.True(quit);
		}
	}
}
