using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Frage, ob sich das Bediengerät im Fernabschlag-Modus ("PC+") befindet.
	/// Ja gibt DialogResult.Yes, Nein gibt DialogResult.No.
	/// </summary>
	public partial class frmPcPlus : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmPcPlus Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmPcPlus(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmPcPlus Constructor
		/// </summary>
		public frmPcPlus()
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
		void FrmPcPlusLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sAppName;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = mainForm._cLang.sPcModus;
			
			btnYes.Text = mainForm._cLang.sBtnJa;
			btnNo.Text = mainForm._cLang.sBtnNo;
		}
		/// <summary>
		/// btnYes Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnYesClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
			Close();
		}
		/// <summary>
		/// btnNo Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnNoClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.No;
			Close();
		}
	}
}
