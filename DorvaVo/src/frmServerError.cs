using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Hinweis, dass der SOLROZA-Server einen Fehler gemeldet hat (500).
	/// </summary>
	public partial class frmServerError : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmServerError Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmServerError(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmServerError Constructor
		/// </summary>
		public frmServerError()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		/// <summary>
		/// Form Load Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmServerErrorLoad(object sender, EventArgs e)
		{
			// Die Sperrzeit beginnt mit der ersten Meldung und wird in der config.ini gehalten.
			if (String.IsNullOrEmpty(mainForm.m_StopTimeSe))
			{
				mainForm.m_StopTimeSe = DateTime.Now.Add(mainForm.tsDuration).ToString();
				mainForm.WriteServerErrorToIni();
			}

			this.Text = mainForm.APPNAME + " - Serverfehler";
			lblMessage.ForeColor = mainForm.colorSolroza;
			lblMessage.Text = "Der SOLROZA-Server meldet einen Fehler!" + Environment.NewLine + Environment.NewLine
				+ "Das Programm kann ab " + mainForm.m_StopTimeSe + " wieder verwendet werden." + Environment.NewLine + Environment.NewLine
				+ "Bitte versuchen Sie es später noch einmal.";
		}
		/// <summary>
		/// btnOk Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnOkClick(object sender, EventArgs e)
		{
			this.Close();
			Application.Exit();
		}
		/// <summary>
		/// FormClosing Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmServerErrorFormClosing(object sender, FormClosingEventArgs e)
		{
			// X und OK: das Programm endet ohne weitere Abfrage
			if (e.CloseReason == CloseReason.UserClosing)
			{
				mainForm.bFrmServerErrorXClick = true;
			}
		}
	}
}
