using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Description of frmAllgemein.
	/// </summary>
	public partial class frmAllgemein : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmAllgemeiner Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmAllgemein(MainForm mainForm) : this ()
		{
			// Load reads mainForm, so this constructor must be used; the parameterless one leaves
			// mainForm null.
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmAllgemein Constructor
		/// </summary>
		public frmAllgemein()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}
		/// <summary>
		/// Form Load Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmAllgemeinLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sBitteWaehlen;
			gbSelect.Text = mainForm._cLang.sAnzahlBg;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = mainForm._cLang.sWaehleOneOrMore;
			
			rbOneBg.Text = mainForm._cLang.sOneBg;
			rbMoreBg.Text = mainForm._cLang.sMoreBg;
			
			btnCancel.Text = mainForm._cLang.sCancel;
			btnOk.Text = mainForm._cLang.sResume;
			
			// Preselects the option currently stored in MainForm.
			if(mainForm._bMoreBGs)
				rbMoreBg.Checked = true;
			else
				rbOneBg.Checked = true;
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
			DialogResult = DialogResult.OK;
			Close();
		}
		/// <summary>
		/// FormClosing Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmAllgemeinFormClosing(object sender, FormClosingEventArgs e)
		{
			// Only OK stores the chosen option and writes it to the ini; Cancel and the title bar
			// keep the stored one.
			if (DialogResult != DialogResult.OK)
			{
				return;
			}
			if (rbOneBg.Checked)
			{
				mainForm._bMoreBGs = false;
			}else{
				mainForm._bMoreBGs = true;
			}
			mainForm.WriteAllgemeinToIni();
		}
	}
}
