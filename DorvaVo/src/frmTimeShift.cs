using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Zeitverschiebung des Bediengeräts in Minuten (PT, IT).
	/// </summary>
	public partial class frmTimeShift : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmTimeShift Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmTimeShift(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmTimeShift Constructor
		/// </summary>
		public frmTimeShift()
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
		void FrmTimeShiftLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sTimeShift;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = mainForm._cLang.sTimeShiftInfo;
			lblMinuten.Text = mainForm._cLang.sMinuten;

			btnCancel.Text = mainForm._cLang.sCancel;
			btnOk.Text = mainForm._cLang.sResume;

			// Wert aus MainForm, auf den erlaubten Bereich begrenzt
			nupTimeShift.Value = Math.Max(nupTimeShift.Minimum, Math.Min(nupTimeShift.Maximum, mainForm._iTimeShift));
		}
		/// <summary>
		/// btnCancel Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnCancelClick(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// btnOk Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnOkClick(object sender, EventArgs e)
		{
			mainForm._iTimeShift = (int)nupTimeShift.Value;
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
