using System;
using System.Globalization;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Auswahl der Kalenderwoche des Fluges, wenn sie aus den Flugdaten nicht ermittelt werden kann.
	/// Setzt MainForm.sFlugKw zweistellig ("01".."53").
	/// </summary>
	public partial class frmFlugKw : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmFlugKw Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmFlugKw(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmFlugKw Constructor
		/// </summary>
		public frmFlugKw()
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
		void FrmFlugKwLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sBitteWaehlen;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = mainForm._cLang.slSelFlugKw;
			
			btnOk.Text = mainForm._cLang.sResume;
			
			cbFlugKw.Items.Clear();
			for (int i = 1; i <= 53; i++)
			{
				cbFlugKw.Items.Add(i.ToString("00"));
			}
			// Vorauswahl: aktuelle Kalenderwoche (ISO 8601)
			string sKw = mainForm._cHelp.FlugKW(DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture));
			cbFlugKw.SelectedIndex = Math.Max(0, cbFlugKw.Items.IndexOf(sKw));
		}
		/// <summary>
		/// btnOk Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnOkClick(object sender, EventArgs e)
		{
			mainForm.sFlugKw = cbFlugKw.SelectedItem.ToString();
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
