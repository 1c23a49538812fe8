/*
 * Dialog that shows the current version next to mainForm.APPNEUVER and asks whether to update.
 * Shown fills every label and button from mainForm._cLang and loads info.txt from the application
 * folder as plain text. If loading fails, the box stays empty. The designer gives the Yes and No
 * buttons the matching DialogResult, and their handlers close the form.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DorvaVo
{
	public partial class frmUpdate : Form
	{
		private MainForm mainForm;

		protected MainForm MainForm {
			get { return mainForm; }
		}
		
		public frmUpdate(MainForm mainForm) : this()
		{
			this.mainForm = mainForm;
		}
		
		public frmUpdate()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		void FrmUpdateLoad(object sender, EventArgs e)
		{
			Text = "Update - " + mainForm._cGAI._asProduct;
		}
		
		void FrmUpdateShown(object sender, EventArgs e)
		{
            lNewVerDa.Text = string.Format(mainForm._cLang.sLNewVerDa, "SOLROZA - " + mainForm._cLang.sAppName );
			lNewVer.Text = mainForm._cLang.sLNewVer + ":";
			lAktVer.Text = mainForm._cLang.sLAktVer + ":";

			lFrage.Text = mainForm._cLang.sLFrage;
			
			btnJa.Text = mainForm._cLang.sBtnJa;
			btnNo.Text = mainForm._cLang.sBtnNo;
			
			// Keeps the text after the first ':' of _asVersion, trimmed. If there is no ':', the
			// whole string is kept.
			lblAktVer.Text = mainForm._cGAI._asVersion.Substring(mainForm._cGAI._asVersion.IndexOf(':') + 1).Trim();
			lblNeuVer.Text = mainForm.APPNEUVER;
			
			try {
				string fileName = Path.Combine(mainForm._APPPATH, "info.txt");
				rtfInfo.LoadFile(fileName, RichTextBoxStreamType.PlainText);
			}
			catch (Exception ex) {
				
			}
		}
		
		void BtnJaClick(object sender, EventArgs e)
		{
			Close();
		}
		
		void BtnNoClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
