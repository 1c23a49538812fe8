namespace DorvaVo
{
    partial class frmStart
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStart));
            this.pbLn6 = new System.Windows.Forms.PictureBox();
            this.pbK5 = new System.Windows.Forms.PictureBox();
            this.pbLn5 = new System.Windows.Forms.PictureBox();
            this.pbK4 = new System.Windows.Forms.PictureBox();
            this.pbLn4 = new System.Windows.Forms.PictureBox();
            this.pbK3 = new System.Windows.Forms.PictureBox();
            this.pbLn3 = new System.Windows.Forms.PictureBox();
            this.pbK2 = new System.Windows.Forms.PictureBox();
            this.pbLn2 = new System.Windows.Forms.PictureBox();
            this.pbK1 = new System.Windows.Forms.PictureBox();
            this.pbLn1 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblLogo = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSupport = new System.Windows.Forms.Button();
            this.imgLn = new System.Windows.Forms.ImageList(this.components);
            this.imgKreis = new System.Windows.Forms.ImageList(this.components);
            this.rtfStatus = new System.Windows.Forms.RichTextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.imgWerbung = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbLn6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWerbung)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLn6
            // 
            this.pbLn6.Image = ((System.Drawing.Image)(resources.GetObject("pbLn6.Image")));
            this.pbLn6.Location = new System.Drawing.Point(565, 156);
            this.pbLn6.Margin = new System.Windows.Forms.Padding(0);
            this.pbLn6.Name = "pbLn6";
            this.pbLn6.Size = new System.Drawing.Size(30, 6);
            this.pbLn6.TabIndex = 21;
            this.pbLn6.TabStop = false;
            // 
            // pbK5
            // 
            this.pbK5.Image = ((System.Drawing.Image)(resources.GetObject("pbK5.Image")));
            this.pbK5.Location = new System.Drawing.Point(491, 121);
            this.pbK5.Margin = new System.Windows.Forms.Padding(0);
            this.pbK5.Name = "pbK5";
            this.pbK5.Size = new System.Drawing.Size(74, 74);
            this.pbK5.TabIndex = 20;
            this.pbK5.TabStop = false;
            // 
            // pbLn5
            // 
            this.pbLn5.Image = ((System.Drawing.Image)(resources.GetObject("pbLn5.Image")));
            this.pbLn5.Location = new System.Drawing.Point(461, 156);
            this.pbLn5.Margin = new System.Windows.Forms.Padding(0);
            this.pbLn5.Name = "pbLn5";
            this.pbLn5.Size = new System.Drawing.Size(30, 6);
            this.pbLn5.TabIndex = 19;
            this.pbLn5.TabStop = false;
            // 
            // pbK4
            // 
            this.pbK4.Image = ((System.Drawing.Image)(resources.GetObject("pbK4.Image")));
            this.pbK4.Location = new System.Drawing.Point(387, 121);
            this.pbK4.Margin = new System.Windows.Forms.Padding(0);
            this.pbK4.Name = "pbK4";
            this.pbK4.Size = new System.Drawing.Size(74, 74);
            this.pbK4.TabIndex = 18;
            this.pbK4.TabStop = false;
            // 
            // pbLn4
            // 
            this.pbLn4.Image = ((System.Drawing.Image)(resources.GetObject("pbLn4.Image")));
            this.pbLn4.Location = new System.Drawing.Point(357, 156);
            this.pbLn4.Margin = new System.Windows.Forms.Padding(0);
            this.pbLn4.Name = "pbLn4";
            this.pbLn4.Size = new System.Drawing.Size(30, 6);
            this.pbLn4.TabIndex = 17;
            this.pbLn4.TabStop = false;
            // 
            // pbK3
            // 
            this.pbK3.Image = ((System.Drawing.Image)(resources.GetObject("pbK3.Image")));
            this.pbK3.Location = new System.Drawing.Point(283, 121);
            this.pbK3.Margin = new System.Windows.Forms.Padding(0);
            this.pbK3.Name = "pbK3";
            this.pbK3.Size = new System.Drawing.Size(74, 74);
            this.pbK3.TabIndex = 16;
            this.pbK3.TabStop = false;
            // 
            // pbLn3
            // 
            this.pbLn3.Image = ((System.Drawing.Image)(resources.GetObject("pbLn3.Image")));
            this.pbLn3.Location = new System.Drawing.Point(253, 156);
            this.pbLn3.Margin = new System.Windows.Forms.Padding(0);
            this.pbLn3.Name = "pbLn3";
            this.pbLn3.Size = new System.Drawing.Size(30, 6);
            this.pbLn3.TabIndex = 15;
            this.pbLn3.TabStop = false;
            // 
            // pbK2
            // 
            this.pbK2.Image = ((System.Drawing.Image)(resources.GetObject("pbK2.Image")));
            this.pbK2.Location = new System.Drawing.Point(179, 121);
            this.pbK2.Margin = new System.Windows.Forms.Padding(0);
            this.pbK2.Name = "pbK2";
            this.pbK2.Size = new System.Drawing.Size(74, 74);
            this.pbK2.TabIndex = 14;
            this.pbK2.TabStop = false;
            // 
            // pbLn2
            // 
            this.pbLn2.Image = ((System.Drawing.Image)(resources.GetObject("pbLn2.Image")));
            this.pbLn2.Location = new System.Drawing.Point(149, 156);
            this.pbLn2.Margin = new System.Windows.Forms.Padding(0);
            this.pbLn2.Name = "pbLn2";
            this.pbLn2.Size = new System.Drawing.Size(30, 6);
            this.pbLn2.TabIndex = 13;
            this.pbLn2.TabStop = false;
            // 
            // pbK1
            // 
            this.pbK1.Image = ((System.Drawing.Image)(resources.GetObject("pbK1.Image")));
            this.pbK1.Location = new System.Drawing.Point(75, 121);
            this.pbK1.Margin = new System.Windows.Forms.Padding(0);
            this.pbK1.Name = "pbK1";
            this.pbK1.Size = new System.Drawing.Size(74, 74);
            this.pbK1.TabIndex = 12;
            this.pbK1.TabStop = false;
            // 
            // pbLn1
            // 
            this.pbLn1.Image = ((System.Drawing.Image)(resources.GetObject("pbLn1.Image")));
            this.pbLn1.Location = new System.Drawing.Point(45, 156);
            this.pbLn1.Margin = new System.Windows.Forms.Padding(0);
            this.pbLn1.Name = "pbLn1";
            this.pbLn1.Size = new System.Drawing.Size(30, 6);
            this.pbLn1.TabIndex = 11;
            this.pbLn1.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(543, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 96);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 12);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(134, 96);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 23;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(95, 12);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(524, 96);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 24;
            this.pictureBox3.TabStop = false;
            // 
            // lblLogo
            // 
            this.lblLogo.AutoSize = true;
            this.lblLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblLogo.Location = new System.Drawing.Point(57, 69);
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.Size = new System.Drawing.Size(224, 37);
            this.lblLogo.TabIndex = 25;
            this.lblLogo.Text = "Fernabschlag";
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.ImageKey = "help.ico";
            this.btnHelp.ImageList = this.imageList1;
            this.btnHelp.Location = new System.Drawing.Point(479, 326);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(149, 33);
            this.btnHelp.TabIndex = 26;
            this.btnHelp.Text = "Hilfe";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "help.ico");
            this.imageList1.Images.SetKeyName(1, "base_checkmark_32.png");
            this.imageList1.Images.SetKeyName(2, "1683_Lightbulb_32x32.png");
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ImageKey = "base_checkmark_32.png";
            this.btnOk.ImageList = this.imageList1;
            this.btnOk.Location = new System.Drawing.Point(479, 521);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(149, 33);
            this.btnOk.TabIndex = 27;
            this.btnOk.Text = "OK";
            this.btnOk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSupport.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupport.ImageKey = "1683_Lightbulb_32x32.png";
            this.btnSupport.ImageList = this.imageList1;
            this.btnSupport.Location = new System.Drawing.Point(479, 380);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(149, 33);
            this.btnSupport.TabIndex = 28;
            this.btnSupport.Text = "&SOLROZA-Support";
            this.btnSupport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSupport.UseVisualStyleBackColor = true;
            this.btnSupport.Click += new System.EventHandler(this.BtnSupportClick);
            // 
            // imgLn
            // 
            this.imgLn.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLn.ImageStream")));
            this.imgLn.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLn.Images.SetKeyName(0, "ln_grey.png");
            this.imgLn.Images.SetKeyName(1, "ln_blue.png");
            // 
            // imgKreis
            // 
            this.imgKreis.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgKreis.ImageStream")));
            this.imgKreis.TransparentColor = System.Drawing.Color.Transparent;
            this.imgKreis.Images.SetKeyName(0, "kreis_integrity.png");
            this.imgKreis.Images.SetKeyName(1, "kreis_integrity_ok.png");
            this.imgKreis.Images.SetKeyName(2, "kreis_integrity_err.png");
            this.imgKreis.Images.SetKeyName(3, "kreis_net.png");
            this.imgKreis.Images.SetKeyName(4, "kreis_net_ok.png");
            this.imgKreis.Images.SetKeyName(5, "kreis_net_err.png");
            this.imgKreis.Images.SetKeyName(6, "kreis_update.png");
            this.imgKreis.Images.SetKeyName(7, "kreis_update_ok.png");
            this.imgKreis.Images.SetKeyName(8, "kreis_update_err.png");
            this.imgKreis.Images.SetKeyName(9, "kreis_time.png");
            this.imgKreis.Images.SetKeyName(10, "kreis_time_ok.png");
            this.imgKreis.Images.SetKeyName(11, "kreis_time_err.png");
            this.imgKreis.Images.SetKeyName(12, "kreis_com.png");
            this.imgKreis.Images.SetKeyName(13, "kreis_com_ok.png");
            this.imgKreis.Images.SetKeyName(14, "kreis_com_err.png");
            // 
            // rtfStatus
            // 
            this.rtfStatus.BackColor = System.Drawing.Color.White;
            this.rtfStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.rtfStatus.Location = new System.Drawing.Point(45, 198);
            this.rtfStatus.Name = "rtfStatus";
            this.rtfStatus.ReadOnly = true;
            this.rtfStatus.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtfStatus.Size = new System.Drawing.Size(550, 122);
            this.rtfStatus.TabIndex = 29;
            this.rtfStatus.Text = "";
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(12, 121);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(30, 30);
            this.lblStatus.TabIndex = 30;
            this.lblStatus.Text = "label1";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imgWerbung
            // 
            this.imgWerbung.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgWerbung.Image = ((System.Drawing.Image)(resources.GetObject("imgWerbung.Image")));
            this.imgWerbung.Location = new System.Drawing.Point(15, 326);
            this.imgWerbung.Name = "imgWerbung";
            this.imgWerbung.Size = new System.Drawing.Size(450, 230);
            this.imgWerbung.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgWerbung.TabIndex = 31;
            this.imgWerbung.TabStop = false;
            this.imgWerbung.Click += new System.EventHandler(this.imgWerbung_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(642, 564);
            this.Controls.Add(this.imgWerbung);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.rtfStatus);
            this.Controls.Add(this.btnSupport);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblLogo);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbLn6);
            this.Controls.Add(this.pbK5);
            this.Controls.Add(this.pbLn5);
            this.Controls.Add(this.pbK4);
            this.Controls.Add(this.pbLn4);
            this.Controls.Add(this.pbK3);
            this.Controls.Add(this.pbLn3);
            this.Controls.Add(this.pbK2);
            this.Controls.Add(this.pbLn2);
            this.Controls.Add(this.pbK1);
            this.Controls.Add(this.pbLn1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmStart";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStartFormClosing);
            this.Load += new System.EventHandler(this.FrmStartLoad);
            this.Shown += new System.EventHandler(this.FrmStartShown);
            ((System.ComponentModel.ISupportInitialize)(this.pbLn6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbK1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLn1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgWerbung)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.RichTextBox rtfStatus;
        private System.Windows.Forms.ImageList imgKreis;
        private System.Windows.Forms.ImageList imgLn;
        private System.Windows.Forms.Button btnSupport;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pbLn1;
        private System.Windows.Forms.PictureBox pbK1;
        private System.Windows.Forms.PictureBox pbLn2;
        private System.Windows.Forms.PictureBox pbK2;
        private System.Windows.Forms.PictureBox pbLn3;
        private System.Windows.Forms.PictureBox pbK3;
        private System.Windows.Forms.PictureBox pbLn4;
        private System.Windows.Forms.PictureBox pbK4;
        private System.Windows.Forms.PictureBox pbLn5;
        private System.Windows.Forms.PictureBox pbK5;
        private System.Windows.Forms.PictureBox pbLn6;
        private System.Windows.Forms.PictureBox imgWerbung;
        private System.Windows.Forms.Timer timer1;
    }
}
