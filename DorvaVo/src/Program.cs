using System;
using System.Windows.Forms;

namespace DorvaVo
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainForm mainForm = new MainForm(args);
			ApplicationContext context = new ApplicationContext(mainForm);
			// Application.Exit aus einem modalen Dialog (z.B. frmStart) beendet unter Mono nur die
			// Schleife des Dialogs; ist das Hauptfenster danach geschlossen, endet auch diese hier.
			Timer ende = new Timer();
			ende.Interval = 500;
			ende.Tick += (sender, e) =>
			{
				if (mainForm.IsDisposed)
				{
					ende.Stop();
					context.MainForm = null;
					Application.ExitThread();
				}
			};
			ende.Start();
			Application.Run(context);
			ende.Dispose();
		}
	}
}
