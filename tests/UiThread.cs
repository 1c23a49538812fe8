using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Runs a form's message loop on a thread of its own, as the program's Main does.</summary>
	static class UiThread
	{
		public static void Run(Action body, int timeoutMs = 60000)
		{
			Exception error = null;
			var thread = new Thread(() =>
			{
				try { body(); }
				catch (Exception ex) { error = ex; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(timeoutMs))
			{
				throw new TimeoutException("UI thread did not finish");
			}
			if (error != null)
			{
				throw new Exception("UI thread failed", error);
			}
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		public static string RepoPath(params string[] parts)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!System.IO.File.Exists(System.IO.Path.Combine(dir, "README.md")))
			{
				dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			return System.IO.Path.Combine(dir, System.IO.Path.Combine(parts));
		}
	}
}
