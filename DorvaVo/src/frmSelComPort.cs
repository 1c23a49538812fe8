using System;
using System.Windows.Forms;

namespace DorvaVo
{
	/// <summary>
	/// Auswahl der seriellen Schnittstelle (COM).
	/// </summary>
	public partial class frmSelComPort : Form
	{
		private MainForm mainForm;
		protected MainForm MainForm
		{
			get { return mainForm; }
		}
		/// <summary>
		/// true, wenn mit btnOk eine Schnittstelle übernommen wurde
		/// </summary>
		private bool bPortSelected = false;

		/// <summary>
		/// frmSelComPort Initializer mit zusätzlichem Hauptform Typen
		/// </summary>
		/// <param name="mainForm"></param>
		public frmSelComPort(MainForm mainForm) : this ()
		{
			this.mainForm = mainForm;
		}

		/// <summary>
		/// frmSelComPort Constructor
		/// </summary>
		public frmSelComPort()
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
		void FrmSelComPortLoad(object sender, EventArgs e)
		{
			this.Text = mainForm._cLang.sComPort;
			lblNoCom.ForeColor = mainForm.colorSolroza;

			btnRefresh.Text = mainForm._cLang.sRefresh;
			btnCancel.Text = mainForm._cLang.sCancel;
			btnOk.Text = mainForm._cLang.sResume;

			FillComPorts();
		}
		/// <summary>
		/// Schnittstellen einlesen, die aktuelle vorauswählen
		/// </summary>
		private void FillComPorts()
		{
			clsComPort prt = new clsComPort();
			lbComPorts.Items.Clear();

			if (prt.GetAvailableComPorts())
			{
				lbComPorts.Items.AddRange(prt._aComPorts);
				lbComPorts.SelectedIndex = Array.IndexOf(prt._aComPorts, mainForm._ComPort);
				lblNoCom.Text = "";
			}
			else
			{
				lblNoCom.Text = mainForm._cLang.sErrorNoCom;
			}
		}
		/// <summary>
		/// btnRefresh Click Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnRefreshClick(object sender, EventArgs e)
		{
			FillComPorts();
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
			// Ohne Auswahl wie Abbrechen: FormClosing setzt bComError.
			if (lbComPorts.SelectedIndex >= 0)
			{
				mainForm._ComPort = (string)lbComPorts.SelectedItem;
				mainForm.bComError = false;
				bPortSelected = true;
				this.DialogResult = DialogResult.OK;
			}
			Close();
		}
		/// <summary>
		/// FormClosing Methode
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmSelComPortFormClosing(object sender, FormClosingEventArgs e)
		{
			// Abbrechen, X oder keine Schnittstelle: es wurde keine gewählt.
			if (!bPortSelected)
			{
				mainForm.bComError = true;
			}
		}
	}
}
