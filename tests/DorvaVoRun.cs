using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DorvaVo;

namespace Tests
{
	/// <summary>Steps of a DorvaVo run that many tests share.</summary>
	static class DorvaVoRun
	{
		public static string Dir = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);

		/// <summary>A config.ini as a first start leaves it (languages chosen); returns its folder.</summary>
		public static string Configure(string clock = "DE", string lang = "DE")
		{
			string app = Ui.FreshConfig();
			Directory.CreateDirectory(app);
			var ini = new clsIniFile(Path.Combine(app, "config.ini"));
			ini.IniWriteValue("SETTINGS", "url", "vendor.example");
			ini.IniWriteValue("SETTINGS", "lang", lang);
			ini.IniWriteValue("SETTINGS", "clocklang", clock);
			return app;
		}

		public static string Ini(string app, string section, string key)
		{
			return new clsIniFile(Path.Combine(app, "config.ini")).IniReadValue(section, key);
		}

		/// <summary>Waits for frmStart's checks to end; returns the window and its status text.</summary>
		public static frmStart Checked(out string status)
		{
			// btnOk is enabled already before the checks begin (Shown), so the status text tells their end
			var start = Ui.WaitFor<frmStart>(f => Ui.Field<Button>(f, "btnOk").Enabled && Ui.Field<RichTextBox>(f, "rtfStatus").TextLength > 0, 120000);
			status = Ui.Get(start, () => Ui.Field<RichTextBox>(start, "rtfStatus").Text);
			return start;
		}

		/// <summary>Starts DorvaVo, passes frmStart with OK and leaves the port dialog with Cancel.</summary>
		public static MainForm Started(out Task program, bool fresh = false)
		{
			program = Ui.StartDorvaVo(fresh: fresh);
			string status;
			Ui.Click(Checked(out status), "btnOk");
			Ui.Click(Ui.WaitFor<frmSelComPort>(), "btnCancel");
			return Ui.WaitFor<MainForm>();
		}

		/// <summary>Closes the main window as a user does: the question answered with Yes.</summary>
		public static void Close(MainForm main, Task program)
		{
			Ui.Post(main, main.Close);
			Ui.AnswerMessageBox(DialogResult.Yes);
			Ui.Join(program);
		}

		public static void Menu(MainForm main, string item)
		{
			Ui.Post(main, () => Ui.Field<ToolStripMenuItem>(main, item).PerformClick());
		}

		public static clsLanguage Texts(string lang = "DE")
		{
			return new clsLanguage(Path.Combine(Dir, "lang.ini"), lang);
		}
	}
}
