using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Programminformationen (Hilfe > Info).
	/// </summary>
	public partial class frmAppInfo : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmAppInfo Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmAppInfo(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmAppInfo Constructor
		/// </summary>
		public frmAppInfo()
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
		void FrmAppInfoLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sAbout;
			lblAppName.ForeColor = mainForm.colorSolroza;
			lblAppName.Text = mainForm.APPNAME;
			lblVersion.Text = mainForm._cLang.sVersion + ": " + mainForm._cGAI._asVersion;

			lblCompanyStr.Text = mainForm.COMPANY_STR;
			lblCompanyOrt.Text = mainForm.COMPANY_ORT;
			lblCompanyTel.Text = mainForm.COMPANY_TEL;
			lblCompanyMail.Text = mainForm.COMPANY_MAIL;
			lblCompanyWww.Text = mainForm.COMPANY_WWW;
		}
		/// <summary>
		/// btnOk Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnOkClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
