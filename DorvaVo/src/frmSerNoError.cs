using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Meldung: Der Fernabschlag ist für dieses Bediengerät (Seriennummer) nicht freigeschaltet.
	/// </summary>
	public partial class frmSerNoError : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmSerNoError Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmSerNoError(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmSerNoError Constructor
		/// </summary>
		public frmSerNoError()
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
		void FrmSerNoErrorLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sError;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = mainForm._cLang.sMsgSerNoNotActivated;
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
