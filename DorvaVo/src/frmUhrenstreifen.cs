/*
 * Lists PDF files from a folder under the working directory and lets the user open or delete one.
 * The Shown event calls LoadUhrenstreifen, which asks LadeFiles for "time;name" entries and turns
 * each into a list row. Selecting a row stores the file name in sSelPdf and opens the context
 * menu, and both menu actions read that field. Rows are ordered by the date column through
 * ListViewItemComparer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DorvaVo
{
    public partial class frmUhrenstreifen : Form
    {
		private MainForm mainForm;

		protected MainForm MainForm {
			get { return mainForm; }
		}
		
		/// <summary>
		/// Set in FrmUhrenstreifenLoad. PdfAnzeigen and PdfLoeschen join sSelPdf onto this folder,
		/// so the load must run before either menu action.
		/// </summary>
		string PATH2US = "";
		/// <summary>
		/// Holds the last selected file name with ".pdf" added. It stays set after the file is
		/// deleted and after the list reloads.
		/// </summary>
		string sSelPdf = "";
		List<string> lstFiles;
		
		private Cursor curStd;
        private Cursor curHand;
		
        public frmUhrenstreifen(MainForm mainForm) : this() {
			this.mainForm = mainForm;
		}

        public frmUhrenstreifen()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			curStd = Cursors.Default;
			curHand = Cursors.Hand;
		}
		
		void FrmUhrenstreifenLoad(object sender, EventArgs e)
		{
            // This is the same folder that LadeFiles builds again for itself.
            PATH2US = Path.Combine(mainForm._PATH2WD, mainForm._BUDIR);
            Text = mainForm._cLang.sMsgFuCaption + " - " + mainForm._cGAI._asProduct;
            lblUsInfo.Text = mainForm._cLang.sMsgFuInfoShowPdf;
        }
		
		void FrmUhrenstreifenShown(object sender, EventArgs e)
		{
			LoadUhrenstreifen();
		}
		
		/// <summary>
		/// A false result from LadeFiles returns before Clear, so the old rows stay. On success the
		/// rows are rebuilt, with the icon in column 0 taken from image 0.
		/// </summary>
		void LoadUhrenstreifen() {
			if (!LadeFiles())
				return;
			
			lvFiles.Items.Clear();
			
			lvFiles.SmallImageList = imgList;

            string sZuechterNr = "";
            string sFileName;
            string sCreationTime;
            // Walks the entries from last to first. Each entry is split at ';', so d[1] holds the
            // name only up to any further ';' in it.
            for(int i = lstFiles.Count - 1; i >= 0; i--) {
				string[] d = lstFiles[i].Split(';');
				sCreationTime = d[0];
				sFileName = d[1];
                // Uses a space to join chars 1–3, 4–5, and the two and three chars that follow the
                // first '_'. For example, "P12345xx_ABCDE…" gives "123 45 AB CDE". With no '_',
                // IndexOf returns -1 and the last two parts come from index 0 and index 2.
                sZuechterNr = sFileName.Substring(1, 3) + " " + sFileName.Substring(4, 2) + " " + sFileName.Substring(sFileName.IndexOf('_') + 1, 2)
                    + " " + sFileName.Substring(sFileName.IndexOf('_') + 3, 3);
				ListViewItem lvi = new ListViewItem();
				lvi.ImageIndex = 0;
				lvi.SubItems.Add(sZuechterNr);
                lvi.SubItems.Add(sFileName);
                lvi.SubItems.Add(sCreationTime);
                lvFiles.Items.Add(lvi);
			}
            // Column 3 holds the creation-time text, so the rows are ordered newest first by
            // parsed date.
            lvFiles.ListViewItemSorter = new ListViewItemComparer(3, SortOrder.Descending);
        }
		
		/// <summary>
		/// Returns false when the backup folder is missing or cannot be listed, which leaves the
		/// list unchanged.
		/// </summary>
		bool LadeFiles() {
			try {
				string path = Path.Combine(mainForm._PATH2WD, mainForm._BUDIR);
				if ( !Directory.Exists(path) ) {
					MessageBox.Show(mainForm._cLang.sMsgFuNoClockroll, mainForm._cLang.sInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				// Only names without extension longer than 25 chars are kept. LoadUhrenstreifen's
				// substrings read from this name.
				string[] files = Directory.GetFiles(path, "*.pdf");
                lstFiles = new List<string>();
                if ( files.Length > -1 ) {
                    foreach (String file in files) {
                        string fn = Path.GetFileNameWithoutExtension(file);
                        if (fn.Length > 25) {
                            // The sZuechterNr used for sorting is the file's creation time, not anything
                            // in its name.
                            DateTime dtCreation = File.GetCreationTime(file);
                            string sEntry = dtCreation.ToString() + ";" + fn;
                            lstFiles.Add(sEntry);
                        }
                    }
                    // Sorts by the whole entry text, which begins with the culture-formatted time.
                    // This is a text order, not a date order.
                    lstFiles.Sort();
                }
			}
			catch (System.Exception ex) {
				MessageBox.Show(mainForm._cLang.sMsgFuLoadErr, mainForm._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}
		
		void LvFilesItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// SubItems[2] is the file name without extension. ItemSelectionChanged fires on
			// deselection too, which this handler handles the same way.
			string fn = lvFiles.Items[e.Item.Index].SubItems[2].Text;
			fn += ".pdf";
			// Picking the same file again shows no menu, because sSelPdf already matches.
			if ( fn == sSelPdf )
				return;
			sSelPdf = fn;
						
			// Places the menu at the mouse position, converted to list coordinates.
			Point p = lvFiles.PointToClient( Cursor.Position );
			contextMenu.Show(lvFiles, p);
		}
		
		void BtnCloseClick(object sender, EventArgs e)
		{
			Close();
		}
		
		void LvFilesMouseLeave(object sender, EventArgs e)
		{
			if(this.Cursor == curHand)
			{
				this.Cursor =  curStd;
			}
		}
		
		void LvFilesMouseMove(object sender, MouseEventArgs e)
		{
			// Shows the hand cursor only over a row. MouseLeave puts back the default cursor.
			if(lvFiles.GetItemAt(e.Location.X, e.Location.Y) == null)
			{
				this.Cursor = curStd;
				return;
			}
			else
				this.Cursor = curHand;
		}
		
		void LvFilesMouseDown(object sender, MouseEventArgs e)
		{
		}
		
		void TsmAnzeigenClick(object sender, EventArgs e)
		{
			PdfAnzeigen();
		}
		
		void TsmLoeschenClick(object sender, EventArgs e)
		{
			PdfLoeschen();
		}
		
		void PdfLoeschen()
		{
			// Does nothing if no file has been selected yet.
			if ( string.IsNullOrEmpty(sSelPdf) || string.IsNullOrWhiteSpace(sSelPdf) )
				return;
			
			string sel = Path.Combine(PATH2US, sSelPdf);
			// If the file is already gone, the method returns without any message.
			if ( File.Exists(sel) ) {
				try {
					File.Delete(sel);
					// Reloads before the message, so the deleted row is gone when the box appears.
					LoadUhrenstreifen();
					lvFiles.Refresh();
					string msg = string.Format(mainForm._cLang.sMsgFuClockrollDel, sSelPdf);
					MessageBox.Show( msg, mainForm._cLang.sInformation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				catch (System.Exception ex) {
					mainForm.WriteLog( ex.Message, "PDFLOESCHEN");
					string msg = string.Format(mainForm._cLang.sMsgFuClockrollDelErr, sSelPdf);
					MessageBox.Show( msg, mainForm._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			} else
				return;
		}
		
		void PdfAnzeigen()
		{
			if ( string.IsNullOrEmpty(sSelPdf) || string.IsNullOrWhiteSpace(sSelPdf) )
				return;
			
			string sel = Path.Combine(PATH2US, sSelPdf);
			try {
                // The full path goes to _cHelp.OpenWithShell. Any exception is logged under
                // "PDFANZEIGEN" and shown to the user.
                mainForm._cHelp.OpenWithShell(sel);
			}
			catch (System.Exception ex) {
            	mainForm.WriteLog(ex.Message, "PDFANZEIGEN");
				MessageBox.Show( mainForm._cLang.sMsgFuNotDisplayed, mainForm._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		
		int sortColumn = -1;
		void LvFilesColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Only the date column (3) can be re-sorted. The first click sorts ascending, and each
			// later click reverses the order.
			if ( e.Column != 3 )
				return;
			
			if ( e.Column != sortColumn ) {
				// Set the sort column to the new column.
				sortColumn = e.Column;
				// Set the sort order to ascending by default.
				lvFiles.Sorting = SortOrder.Ascending;
			} else {
				// Determine what the last sort order was and change it.
				if (lvFiles.Sorting == SortOrder.Ascending)
					lvFiles.Sorting = SortOrder.Descending;
				else
					lvFiles.Sorting = SortOrder.Ascending;
			}
			lvFiles.Sort();
			// Create a comparer.
			this.lvFiles.ListViewItemSorter = new ListViewItemComparer(e.Column, lvFiles.Sorting);
		}
    }
	
	class ListViewItemComparer : System.Collections.IComparer {
		private int col;
		private System.Windows.Forms.SortOrder order;
		
		public ListViewItemComparer() {
			col = 0;
			order = System.Windows.Forms.SortOrder.Ascending;
		}
		
		public ListViewItemComparer(int column, System.Windows.Forms.SortOrder order) {
			col = column;
			this.order = order;
		}
		
		/// <summary>
		/// Parses both cells as DateTime. If either parse throws, both cells are compared as plain
		/// text instead. Descending order flips the sign of the result.
		/// </summary>
		public int Compare(object x, object y) {
			int returnVal;
			try {
				// Parse the two objects passed as a parameter as a DateTime.
				System.DateTime firstDate = DateTime.Parse(((ListViewItem)x).SubItems[col].Text);
				System.DateTime secondDate = DateTime.Parse(((ListViewItem)y).SubItems[col].Text);
				// Compare the two dates.
				returnVal = DateTime.Compare(firstDate, secondDate);
			}
			// In case the items are not dates, do a string comparison.
			catch {
				returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
			}
			
			// Determine whether the sort order is descending.
			if (order == System.Windows.Forms.SortOrder.Descending)
				// Invert the value returned by String.Compare.
				returnVal *= -1;
			return returnVal;
		}
	}
}
