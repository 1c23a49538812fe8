using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Auswahl der Flugkategorie (Vereinsflug "R" / Nationalflug "N") aus MainForm.listCategoriesStd.
	/// Je Eintrag ein RadioButton "rb" + kategorie (z.B. rbR, rbN) in gbCategory.
	/// </summary>
	public partial class frmSelCategory : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// frmSelCategory Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmSelCategory(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmSelCategory Constructor
		/// </summary>
		public frmSelCategory()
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
		void FrmSelCategoryLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sSelCat;
			gbCategory.Text = mainForm._cLang.sSelCat;
			lblInfo.ForeColor = mainForm.colorSolroza;
			lblInfo.Text = mainForm._cLang.sSelCatInfo;
			
			btnOk.Text = mainForm._cLang.sResume;
			
			// Ein RadioButton je Kategorie; die Kategorie steht im Tag
			int y = 90;
			foreach (clsCategory cat in mainForm.listCategoriesStd)
			{
				RadioButton rb = new RadioButton();
				rb.Name = "rb" + cat.kategorie;
				rb.Text = cat.text;
				rb.Tag = cat;
				rb.Location = new Point(40, y);
				rb.Size = new Size(440, 30);
				rb.TabIndex = gbCategory.Controls.Count;
				rb.UseVisualStyleBackColor = true;
				gbCategory.Controls.Add(rb);
				// Preselects the category currently stored in MainForm.
				rb.Checked = cat.kategorie == mainForm._sSelectedKategorie;
				y += 35;
			}
			// Focus on btnOk, so that no RadioButton is checked by receiving the focus
			this.ActiveControl = btnOk;
		}
		/// <summary>
		/// btnOk Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnOkClick(object sender, EventArgs e)
		{
			foreach (Control c in gbCategory.Controls)
			{
				RadioButton rb = c as RadioButton;
				if (rb != null && rb.Checked)
				{
					mainForm._sSelectedKategorie = ((clsCategory)rb.Tag).kategorie;
				}
			}
			this.DialogResult = DialogResult.OK;
			Close();
		}
	}
}
