using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Meldung: Flugdaten und Uhrenstreifen wurden übertragen. "##" im Text ist ein Zeilenumbruch.
	/// </summary>
	public partial class frmTfaOk : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmTfaOk Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmTfaOk(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmTfaOk Constructor
		/// </summary>
		public frmTfaOk()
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
		void FrmTfaOkLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sInformation;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = mainForm._cLang.sClockRollTrans.Replace("##", Environment.NewLine);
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
