using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
	/// <summary>
	/// The stand-ins of stubs/ (stubs/standins.sh), started once for the tests that need them and
	/// stopped with the test run. Their behaviour is switched in the servers' override.json.
	/// </summary>
	static class StandIns
	{
		private static Process process;
		public static string State;

		public static void Start()
		{
			if (process != null) return;
			if (Listening(443) || Listening(22)) throw new InvalidOperationException("port 443 or 22 is in use: stop the running stand-ins first");
			State = Path.Combine(Path.GetTempPath(), "vendor-" + Guid.NewGuid().ToString("N"));
			process = Process.Start(new ProcessStartInfo("bash", "\"" + Ui.RepoPath("stubs", "standins.sh") + "\" " + State) { UseShellExecute = false });
			EventHandler stop = (s, e) => Process.Start("kill", process.Id.ToString()).WaitForExit();
			AppDomain.CurrentDomain.DomainUnload += stop;
			AppDomain.CurrentDomain.ProcessExit += stop;
			for (int i = 0; i < 100 && !(Listening(443) && Listening(25) && Listening(22) && File.Exists(Path.Combine(State, "clock.port"))); i++) Thread.Sleep(100);
		}

		private static bool Listening(int port)
		{
			try
			{
				using (new TcpClient("127.0.0.1", port)) return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		/// <summary>Overrides the vendor server's settings, e.g. "\"servererror\": true"; none: its defaults.</summary>
		public static void Set(string json = null)
		{
			Start();
			File.WriteAllText(Path.Combine(State, "override.json"), "{" + (json ?? "") + "}");
		}

		/// <summary>The mails the mail server stand-in has received, oldest first.</summary>
		public static string[] Mails()
		{
			string dir = Path.Combine(State, "mail");
			return Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f).Select(File.ReadAllText).ToArray() : new string[0];
		}

		/// <summary>The serial port the clock stand-in is on.</summary>
		public static string ClockPort()
		{
			return File.ReadAllText(Path.Combine(State, "clock.port"));
		}

		/// <summary>What the clock stand-in has received and sent, and its port opened and closed.</summary>
		public static string[] ClockLog()
		{
			string log = Path.Combine(State, "clock.log");
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		public static string[] Requests()
		{
			string log = Path.Combine(State, "requests.log");
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}
	}
}
