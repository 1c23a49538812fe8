using System.Drawing;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Randloses Startfenster mit dem Programmnamen, solange das Hauptfenster aufgebaut wird
	/// </summary>
	public class SplashScreen : Form
	{
		/// <param name="fontSize">Schriftgröße des Programmnamens in Punkt</param>
		public SplashScreen(int fontSize)
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			BackColor = Color.White;
			Size = new Size(480, 200);

			Label lblName = new Label();
			lblName.Dock = DockStyle.Fill;
			lblName.TextAlign = ContentAlignment.MiddleCenter;
			lblName.Font = new Font("Microsoft Sans Serif", fontSize, FontStyle.Bold);
			lblName.ForeColor = ColorTranslator.FromHtml("#00497c");
			lblName.Text = "SOLROZA Fernabschlag";
			Controls.Add(lblName);
		}
	}
}
