using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Auswahl der Programmsprache und der Sprache des Bediengeräts.
	/// </summary>
	public partial class frmSelLanguage : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// Sprachcodes der Einträge in lbUiLanguage und lbClockLanguage, in derselben Reihenfolge.
		/// </summary>
		private List<string> lstUiCodes = new List<string>();
		private List<string> lstClockCodes = new List<string>();

		/// <summary>
		/// frmSelLanguage Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmSelLanguage(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmSelLanguage Constructor
		/// </summary>
		public frmSelLanguage()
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
		void FrmSelLanguageLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sSelectLanguage;
			gbUiLanguage.Text = mainForm._cLang.sGbUiLanguage;
			gbClockLanguage.Text = mainForm._cLang.sGbClockLanguage;
			gbUiLanguage.ForeColor = mainForm.colorSolroza;
			gbClockLanguage.ForeColor = mainForm.colorSolroza;

			btnCancel.Text = mainForm._cLang.sCancel;
			btnOk.Text = mainForm._cLang.sResume;

			// Programmsprachen: die Sektionen der lang.ini, angezeigt mit ihrem Namen
			foreach (string code in mainForm._cLang.listSprachen)
			{
				string name;
				if (!mainForm._cLang.laender.TryGetValue(code, out name))
					name = code;
				lstUiCodes.Add(code);
				lbUiLanguage.Items.Add(name);
			}
			lbUiLanguage.SelectedIndex = lstUiCodes.IndexOf(mainForm._sSelLang ?? "");

			// Sprachen des Bediengeräts
			foreach (string code in mainForm.lstGueltigeBgSprachen)
			{
				if (String.IsNullOrWhiteSpace(code))
					continue;
				lstClockCodes.Add(code);
				lbClockLanguage.Items.Add(code);
			}
			FillClockNames();
			lbClockLanguage.SelectedIndex = lstClockCodes.IndexOf(mainForm._sSelClockLang ?? "");
		}
		/// <summary>
		/// Namen der Bediengerät-Sprachen in der gewählten (sonst aktuellen) Programmsprache
		/// </summary>
		private void FillClockNames()
		{
			string uiCode = mainForm._sSelLang;
			if (lbUiLanguage.SelectedIndex >= 0)
				uiCode = lstUiCodes[lbUiLanguage.SelectedIndex];
			if (String.IsNullOrWhiteSpace(uiCode))
				uiCode = "EN";

			for (int i = 0; i < lstClockCodes.Count; i++)
			{
				string name = mainForm._cLang.GetAktClockLang(uiCode, lstClockCodes[i]);
				if (String.IsNullOrEmpty(name))
					name = lstClockCodes[i];
				if ((string)lbClockLanguage.Items[i] != name)
					lbClockLanguage.Items[i] = name;
			}
		}
		/// <summary>
		/// lbUiLanguage SelectedIndexChanged Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void LbUiLanguageSelectedIndexChanged(object sender, EventArgs e)
		{
			if (mainForm != null && mainForm._cLang != null)
				FillClockNames();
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
			if (lbUiLanguage.SelectedIndex < 0)
			{
				MessageBox.Show(mainForm._cLang.sMsgMustSelectUiLang, mainForm._cLang.sWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (lbClockLanguage.SelectedIndex < 0)
			{
				MessageBox.Show(mainForm._cLang.sMsgMustSelectClockLang, mainForm._cLang.sWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// Alles vor dem Setzen von _sSelLang lesen: dessen Setter baut _cLang neu auf.
			string uiCode = lstUiCodes[lbUiLanguage.SelectedIndex];
			string uiName = (string)lbUiLanguage.SelectedItem;
			string clockCode = lstClockCodes[lbClockLanguage.SelectedIndex];
			string clockName = (string)lbClockLanguage.SelectedItem;

			mainForm._sLang = uiName;
			mainForm._sSelLang = uiCode;
			mainForm.WriteSelLanguageToINI();

			mainForm._sSelClockLang = clockCode;
			mainForm._sClockLang = clockName;
			mainForm.WriteSelClockLanguageToINI();

			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
