namespace DorvaVo
{
	partial class frmUhrenstreifen
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox imgHelp;
		private System.Windows.Forms.ToolStripMenuItem tsmLoeschen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem tsmAnzeigen;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.Label lblUsInfo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ColumnHeader colDatum;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.ColumnHeader colFile;
		private System.Windows.Forms.ColumnHeader colZuechterNr;
		private System.Windows.Forms.ColumnHeader colIcon;
		private System.Windows.Forms.ListView lvFiles;
		
		/// <summary>
		/// Disposing resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUhrenstreifen));
			this.lvFiles = new System.Windows.Forms.ListView();
			this.colIcon = new System.Windows.Forms.ColumnHeader();
			this.colZuechterNr = new System.Windows.Forms.ColumnHeader();
			this.colFile = new System.Windows.Forms.ColumnHeader();
			this.colDatum = new System.Windows.Forms.ColumnHeader();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblUsInfo = new System.Windows.Forms.Label();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmAnzeigen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmLoeschen = new System.Windows.Forms.ToolStripMenuItem();
			this.imgHelp = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgHelp)).BeginInit();
			this.SuspendLayout();
			// 
			// lvFiles
			// 
			this.lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colIcon,
			this.colZuechterNr,
			this.colFile,
			this.colDatum});
			this.lvFiles.FullRowSelect = true;
			this.lvFiles.GridLines = true;
			this.lvFiles.Location = new System.Drawing.Point(12, 108);
			this.lvFiles.MultiSelect = false;
			this.lvFiles.Name = "lvFiles";
			this.lvFiles.Size = new System.Drawing.Size(576, 268);
			this.lvFiles.TabIndex = 0;
			this.lvFiles.UseCompatibleStateImageBehavior = false;
			this.lvFiles.View = System.Windows.Forms.View.Details;
			this.lvFiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.LvFilesItemSelectionChanged);
			this.lvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LvFilesMouseDown);
			this.lvFiles.MouseLeave += new System.EventHandler(this.LvFilesMouseLeave);
			this.lvFiles.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LvFilesMouseMove);
			// 
			// colIcon
			// 
			this.colIcon.Text = "";
			this.colIcon.Width = 30;
			// 
			// colZuechterNr
			// 
			this.colZuechterNr.Text = "Züchter-Nr.:";
			this.colZuechterNr.Width = 120;
			// 
			// colFile
			// 
			this.colFile.Text = "Uhrenstreifen";
			this.colFile.Width = 250;
			// 
			// colDatum
			// 
			this.colDatum.Text = "Datum";
			this.colDatum.Width = 150;
			// 
			// imgList
			// 
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "pdf.png");
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(437, 382);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(151, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Fenster &schließen";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LightGray;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.imgHelp);
			this.panel1.Controls.Add(this.lblUsInfo);
			this.panel1.Location = new System.Drawing.Point(12, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(576, 89);
			this.panel1.TabIndex = 2;
			// 
			// lblUsInfo
			// 
			this.lblUsInfo.Location = new System.Drawing.Point(3, 9);
			this.lblUsInfo.Name = "lblUsInfo";
			this.lblUsInfo.Size = new System.Drawing.Size(493, 67);
			this.lblUsInfo.TabIndex = 0;
			this.lblUsInfo.Text = "lblUsInfo";
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmAnzeigen,
			this.toolStripSeparator1,
			this.tsmLoeschen});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(153, 76);
			// 
			// tsmAnzeigen
			// 
			this.tsmAnzeigen.Image = ((System.Drawing.Image)(resources.GetObject("tsmAnzeigen.Image")));
			this.tsmAnzeigen.Name = "tsmAnzeigen";
			this.tsmAnzeigen.Size = new System.Drawing.Size(152, 22);
			this.tsmAnzeigen.Text = "&Anzeigen";
			this.tsmAnzeigen.Click += new System.EventHandler(this.TsmAnzeigenClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(120, 6);
			// 
			// tsmLoeschen
			// 
			this.tsmLoeschen.Image = ((System.Drawing.Image)(resources.GetObject("tsmLoeschen.Image")));
			this.tsmLoeschen.Name = "tsmLoeschen";
			this.tsmLoeschen.Size = new System.Drawing.Size(152, 22);
			this.tsmLoeschen.Text = "&Löschen";
			this.tsmLoeschen.Click += new System.EventHandler(this.TsmLoeschenClick);
			// 
			// imgHelp
			// 
			this.imgHelp.Image = ((System.Drawing.Image)(resources.GetObject("imgHelp.Image")));
			this.imgHelp.Location = new System.Drawing.Point(523, 19);
			this.imgHelp.Name = "imgHelp";
			this.imgHelp.Size = new System.Drawing.Size(48, 48);
			this.imgHelp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgHelp.TabIndex = 1;
			this.imgHelp.TabStop = false;
			this.imgHelp.Visible = false;
			// 
			// frmUhrenstreifen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(600, 417);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lvFiles);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmUhrenstreifen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmUhrenstreifen";
			this.Load += new System.EventHandler(this.FrmUhrenstreifenLoad);
			this.Shown += new System.EventHandler(this.FrmUhrenstreifenShown);
			this.panel1.ResumeLayout(false);
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgHelp)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
