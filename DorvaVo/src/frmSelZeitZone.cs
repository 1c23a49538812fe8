using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Auswahl der Zeitzone für US- und CA-Bediengeräte.
	/// </summary>
	public partial class frmSelZeitZone : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// Zeitzonen-Ids der Einträge in lbZeitZone, in derselben Reihenfolge.
		/// </summary>
		private List<string> lstZoneIds = new List<string>();

		/// <summary>
		/// frmSelZeitZone Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmSelZeitZone(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmSelZeitZone Constructor
		/// </summary>
		public frmSelZeitZone()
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
		void FrmSelZeitZoneLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sZeitzone;
			lblZeitZone.ForeColor = mainForm.colorSolroza;
			lblZeitZone.Text = mainForm._cLang.sZeitzone;

			btnCancel.Text = mainForm._cLang.sCancel;
			btnOk.Text = mainForm._cLang.sResume;

			if (mainForm.arrUsTimeZoneIds != null)
			{
				foreach (string id in mainForm.arrUsTimeZoneIds)
				{
					if (String.IsNullOrWhiteSpace(id))
						continue;
					string name = id;
					try
					{
						name = TimeZoneInfo.FindSystemTimeZoneById(id).DisplayName;
					}
					catch (Exception)
					{
						// Unbekannte Id: die Id selbst anzeigen
					}
					lstZoneIds.Add(id);
					lbZeitZone.Items.Add(name);
				}
			}
			lbZeitZone.SelectedIndex = lstZoneIds.IndexOf(mainForm.sTimeZoneSelected ?? "");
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
			// Ohne Auswahl wie Abbrechen: nichts wird geändert.
			if (lbZeitZone.SelectedIndex >= 0)
			{
				mainForm.sTimeZoneSelected = lstZoneIds[lbZeitZone.SelectedIndex];
				mainForm.WriteSelectedTimeZoneToIni();
				this.DialogResult = DialogResult.OK;
			}
			Close();
		}
	}
}
