/*
 * Enables visual styles and default text rendering, then runs the main form with the command-line
 * arguments until it closes.
 */
using System;
using System.Windows.Forms;

namespace MelvaTix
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
			Application.Run(new frmMain(args));
		}
	}
}
