using System;
using System.IO;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the programs' forms as their Main does, and acts on their windows from the test thread
	/// the way a user would: waits for a window, reads its controls, clicks its buttons.
	/// </summary>
	static class Ui
	{
		[DllImport("libc")]
		private static extern int unshare(int flags);
		[DllImport("libc")]
		private static extern int setns(int fd, int flags);
		[DllImport("libc")]
		private static extern int open(string path, int flags);
		[DllImport("libc")]
		private static extern int close(int fd);
		private const int CLONE_NEWNET = 0x40000000;

		private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		/// <summary>
		/// One UI thread for all tests, as a program has: the window system's connection is made on
		/// it, so its messages (WM_QUIT too) come back to it.
		/// </summary>
		static Ui()
		{
			var thread = new Thread(() =>
			{
				Application.EnableVisualStyles();
				pump = new Control();
				pump.CreateControl();
				foreach (Action a in work.GetConsumingEnumerable()) a();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static Exception Failure;
		private static Task running = Task.FromResult(true);

		/// <summary>Runs body on the UI thread; offline in a network of its own where no server answers.</summary>
		public static Task Start(Action body, bool offline = false)
		{
			EndLeftOver();
			var done = new TaskCompletionSource<bool>();
			running = done.Task;
			Failure = null;
			work.Add(() =>
			{
				int net = -1;
				if (offline)
				{
					net = open("/proc/thread-self/ns/net", 0);
					unshare(CLONE_NEWNET);
				}
				try { body(); }
				catch (Exception ex) { Failure = ex; }
				finally
				{
					if (net >= 0) { setns(net, CLONE_NEWNET); close(net); }
					done.SetResult(true);
				}
			});
			return done.Task;
		}

		/// <summary>A program that a failed test left running is closed, so the next test starts alone.</summary>
		private static void EndLeftOver()
		{
			for (int i = 0; i < 60 && !running.IsCompleted; i++)
			{
				pump.BeginInvoke((Action)(() =>
				{
					foreach (Form f in OpenForms()) f.Dispose();
					Application.ExitThread();
				}));
				running.Wait(1000);
			}
		}

		public static void Run(Action body, bool offline = false, int timeoutMs = 120000)
		{
			Join(Start(body, offline), timeoutMs);
		}

		public static void Join(Task program, int timeoutMs = 120000)
		{
			if (!program.Wait(timeoutMs)) throw new TimeoutException("the program did not end" + Shown());
			if (Failure != null) throw new Exception("UI thread failed", Failure);
		}

		/// <summary>Starts DorvaVo as a user does: its Main, by default with a fresh configuration folder.</summary>
		public static Task StartDorvaVo(bool offline = false, bool fresh = true)
		{
			if (fresh) FreshConfig();
			MethodInfo main = typeof(DorvaVo.MainForm).Assembly.EntryPoint;
			return Start(() => main.Invoke(null, new object[] { new string[0] }), offline);
		}

		/// <summary>config.ini and the logs go to a new ApplicationData folder.</summary>
		public static string FreshConfig()
		{
			string dir = Path.Combine(Path.GetTempPath(), "cfg-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			return Path.Combine(dir, "DorvaVo");
		}

		/// <summary>A main window as its constructor leaves it, without the start checks of Load.</summary>
		public static DorvaVo.MainForm NewMainForm()
		{
			var form = new DorvaVo.MainForm(new string[0]);
			typeof(DorvaVo.MainForm).GetMethod("CloseSplashScreen", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
			return form;
		}

		public static T WaitFor<T>(Func<T, bool> ready = null, int timeoutMs = 60000) where T : Form
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
			while (DateTime.Now < end)
			{
				if (Failure != null) throw new Exception("UI thread failed", Failure);
				// Mono lists a form as open (Form.OnLoad) before its Load handler has run: act on it once Load is done
				foreach (T form in OpenForms().OfType<T>().Where(f => f.Visible && !f.IsDisposed && Field<bool>(f, "is_loaded")))
				{
					if (ready == null || Get(form, () => ready(form))) return form;
				}
				Thread.Sleep(100);
			}
			throw new TimeoutException("no window " + typeof(T).Name + Shown());
		}

		/// <summary>The windows open now, for a failure's message.</summary>
		private static string Shown()
		{
			return "; open: " + string.Join(", ", OpenForms().Select(f => f.GetType().Name + (f.Visible ? "" : " (hidden)")
				+ (f.GetType().Name == "MessageBoxForm" ? " \"" + Field<string>(f, "msgbox_text") + "\"" : "")));
		}

		private static Form[] OpenForms()
		{
			try { return Application.OpenForms.Cast<Form>().ToArray(); }
			catch (InvalidOperationException) { return new Form[0]; }
		}

		public static R Get<R>(Control c, Func<R> f)
		{
			return (R)c.Invoke(f);
		}

		public static void Do(Control c, Action a)
		{
			c.Invoke(a);
		}

		/// <summary>
		/// Acts without waiting for the action itself, as a click that may open a modal dialog must,
		/// then waits until the program is idle again, as a user waits before the next click.
		/// </summary>
		public static void Post(Control c, Action a)
		{
			WaitIdle(c, a);
			// a dialog that was closed leaves its loop only with the next message
			Thread.Sleep(200);
			WaitIdle(pump, () => { });
		}

		private static Control pump;

		/// <summary>Runs a on the UI thread, then waits for its message loop to be idle.</summary>
		private static void WaitIdle(Control c, Action a)
		{
			var idle = new TaskCompletionSource<bool>();
			bool started = false;
			// idle in a message loop, not in the DoEvents of a handler that is still running
			EventHandler onIdle = (s, e) => { if (started && !Environment.StackTrace.Contains("Application.DoEvents")) idle.TrySetResult(true); };
			Application.Idle += onIdle;
			c.BeginInvoke((Action)(() => { started = true; a(); }));
			// or the program has ended
			Task.WaitAny(new[] { idle.Task, running }, 60000);
			Application.Idle -= onIdle;
		}

		public static T Field<T>(object owner, string name)
		{
			for (Type t = owner.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null) return (T)f.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		public static void Click(Form form, string button)
		{
			Post(form, () => Field<Button>(form, button).PerformClick());
		}

		/// <summary>Clicks a control that is no button (a picture), through its Click event.</summary>
		public static void Click(Control control)
		{
			Post(control, () => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty }));
		}

		/// <summary>Waits for a message box, answers it with the button of that result, returns its text.</summary>
		public static string AnswerMessageBox(DialogResult answer = DialogResult.OK, int timeoutMs = 60000)
		{
			Form box = WaitFor<Form>(f => f.GetType().Name == "MessageBoxForm", timeoutMs);
			string text = Get(box, () => Field<string>(box, "msgbox_text"));
			Post(box, () => Field<Button[]>(box, "buttons").First(b => b != null && b.Text.Replace("&", "") == answer.ToString()).PerformClick());
			Gone(box);
			return text;
		}

		/// <summary>Waits until a window has closed.</summary>
		public static void Gone(Form form)
		{
			for (int i = 0; i < 300 && !form.IsDisposed && form.IsHandleCreated && form.Visible; i++) Thread.Sleep(100);
		}

		public static string RepoPath(params string[] parts)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "README.md")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			return Path.Combine(dir, Path.Combine(parts));
		}
	}
}
