using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Meldung: Die W-Datei konnte nicht erstellt werden. Die Daten gehen an den Support
	/// (SendeErrorMailAnSolroza). Für diesen Text gibt es keinen Eintrag in clsLanguage.
	/// </summary>
	public partial class frmDateiError : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmDateiError Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmDateiError(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmDateiError Constructor
		/// </summary>
		public frmDateiError()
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
		void FrmDateiErrorLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sError;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = "Die W-Datei konnte nicht erstellt werden!" + Environment.NewLine + Environment.NewLine +
				"Der Uhrenstreifen und die Daten werden an den SOLROZA-Support gesendet." + Environment.NewLine +
				"Bitte setzen Sie sich mit dem SOLROZA-Support in Verbindung.";
		}
		/// <summary>
		/// btnOk Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnOkClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
