namespace DorvaVo
{
	partial class frmAllgemein
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.RadioButton rbOneBg;
		private System.Windows.Forms.RadioButton rbMoreBg;
		private System.Windows.Forms.GroupBox gbSelect;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAllgemein));
			this.gbSelect = new System.Windows.Forms.GroupBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.rbMoreBg = new System.Windows.Forms.RadioButton();
			this.rbOneBg = new System.Windows.Forms.RadioButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnOk = new System.Windows.Forms.Button();
			this.gbSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// gbSelect
			// 
			this.gbSelect.Controls.Add(this.pictureBox2);
			this.gbSelect.Controls.Add(this.pictureBox1);
			this.gbSelect.Controls.Add(this.rbMoreBg);
			this.gbSelect.Controls.Add(this.rbOneBg);
			this.gbSelect.Controls.Add(this.lblInfo);
			this.gbSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbSelect.Location = new System.Drawing.Point(16, 15);
			this.gbSelect.Margin = new System.Windows.Forms.Padding(4);
			this.gbSelect.Name = "gbSelect";
			this.gbSelect.Padding = new System.Windows.Forms.Padding(4);
			this.gbSelect.Size = new System.Drawing.Size(515, 223);
			this.gbSelect.TabIndex = 0;
			this.gbSelect.TabStop = false;
			this.gbSelect.Text = " Anzahl Bediengeräte (MC-Serie) ";
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(14, 155);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(54, 61);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 4;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(14, 103);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(54, 57);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 3;
			this.pictureBox1.TabStop = false;
			// 
			// rbMoreBg
			// 
			this.rbMoreBg.Location = new System.Drawing.Point(85, 171);
			this.rbMoreBg.Margin = new System.Windows.Forms.Padding(4);
			this.rbMoreBg.Name = "rbMoreBg";
			this.rbMoreBg.Size = new System.Drawing.Size(405, 30);
			this.rbMoreBg.TabIndex = 2;
			this.rbMoreBg.TabStop = true;
			this.rbMoreBg.Text = "Ich verwende MEHRERE Bediengeräte.";
			this.rbMoreBg.UseVisualStyleBackColor = true;
			// 
			// rbOneBg
			// 
			this.rbOneBg.Location = new System.Drawing.Point(85, 114);
			this.rbOneBg.Margin = new System.Windows.Forms.Padding(4);
			this.rbOneBg.Name = "rbOneBg";
			this.rbOneBg.Size = new System.Drawing.Size(405, 30);
			this.rbOneBg.TabIndex = 1;
			this.rbOneBg.TabStop = true;
			this.rbOneBg.Text = "Ich verwende NUR EIN Bediengerät.";
			this.rbOneBg.UseVisualStyleBackColor = true;
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.ForeColor = System.Drawing.Color.Red;
			this.lblInfo.Location = new System.Drawing.Point(21, 20);
			this.lblInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(469, 80);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Bitte wählen Sie hier aus ob Sie nur ein oder mehrere Bediengeräte (MC-Serie) verwenden.";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.ImageKey = "delete.png";
			this.btnCancel.ImageList = this.imageList1;
			this.btnCancel.Location = new System.Drawing.Point(16, 246);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(176, 28);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "base_checkmark_32.png");
			this.imageList1.Images.SetKeyName(1, "delete.png");
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOk.ImageKey = "base_checkmark_32.png";
			this.btnOk.ImageList = this.imageList1;
			this.btnOk.Location = new System.Drawing.Point(357, 246);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(174, 28);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Übernehmen";
			this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// frmAllgemein
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(549, 283);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.gbSelect);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAllgemein";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmAllgemein";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAllgemeinFormClosing);
			this.Load += new System.EventHandler(this.FrmAllgemeinLoad);
			this.gbSelect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
