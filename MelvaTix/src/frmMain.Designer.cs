namespace MelvaTix
{
	partial class frmMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.lblProgramm = new System.Windows.Forms.Label();
			this.l_Version = new System.Windows.Forms.Label();
			this.l_Datum = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblDatum = new System.Windows.Forms.Label();
			this.lblDown = new System.Windows.Forms.Label();
			this.btnQuit = new System.Windows.Forms.Button();
			this.progressBar1 = new MelvaTix.ProgressBarWithPercent();
			this.SuspendLayout();
			// 
			// lblProgramm
			// 
			this.lblProgramm.BackColor = System.Drawing.Color.Transparent;
			this.lblProgramm.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProgramm.ForeColor = System.Drawing.Color.White;
			this.lblProgramm.Location = new System.Drawing.Point(15, 79);
			this.lblProgramm.Name = "lblProgramm";
			this.lblProgramm.Size = new System.Drawing.Size(414, 43);
			this.lblProgramm.TabIndex = 4;
			this.lblProgramm.Text = "lblProgramm";
			this.lblProgramm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// l_Version
			// 
			this.l_Version.BackColor = System.Drawing.Color.Transparent;
			this.l_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.l_Version.ForeColor = System.Drawing.Color.White;
			this.l_Version.Location = new System.Drawing.Point(34, 136);
			this.l_Version.Name = "l_Version";
			this.l_Version.Size = new System.Drawing.Size(110, 23);
			this.l_Version.TabIndex = 5;
			this.l_Version.Text = "New version:";
			// 
			// l_Datum
			// 
			this.l_Datum.BackColor = System.Drawing.Color.Transparent;
			this.l_Datum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.l_Datum.ForeColor = System.Drawing.Color.White;
			this.l_Datum.Location = new System.Drawing.Point(34, 159);
			this.l_Datum.Name = "l_Datum";
			this.l_Datum.Size = new System.Drawing.Size(110, 23);
			this.l_Datum.TabIndex = 6;
			this.l_Datum.Text = "Releasedate:";
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.Color.Transparent;
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVersion.ForeColor = System.Drawing.Color.White;
			this.lblVersion.Location = new System.Drawing.Point(150, 136);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(86, 23);
			this.lblVersion.TabIndex = 7;
			this.lblVersion.Text = "x.x.x";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblDatum
			// 
			this.lblDatum.BackColor = System.Drawing.Color.Transparent;
			this.lblDatum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDatum.ForeColor = System.Drawing.Color.White;
			this.lblDatum.Location = new System.Drawing.Point(150, 159);
			this.lblDatum.Name = "lblDatum";
			this.lblDatum.Size = new System.Drawing.Size(86, 23);
			this.lblDatum.TabIndex = 8;
			this.lblDatum.Text = "99.99.9999";
			this.lblDatum.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblDown
			// 
			this.lblDown.BackColor = System.Drawing.Color.Transparent;
			this.lblDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDown.ForeColor = System.Drawing.Color.White;
			this.lblDown.Location = new System.Drawing.Point(18, 201);
			this.lblDown.Name = "lblDown";
			this.lblDown.Size = new System.Drawing.Size(403, 23);
			this.lblDown.TabIndex = 9;
			this.lblDown.Text = "State ...";
			this.lblDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnQuit
			// 
			this.btnQuit.AutoSize = true;
			this.btnQuit.BackColor = System.Drawing.Color.White;
			this.btnQuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnQuit.Image = global::MelvaTix.Properties.Resources.delete_26x26;
			this.btnQuit.Location = new System.Drawing.Point(18, 277);
			this.btnQuit.Name = "btnQuit";
			this.btnQuit.Size = new System.Drawing.Size(164, 35);
			this.btnQuit.TabIndex = 10;
			this.btnQuit.Text = "Exit";
			this.btnQuit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnQuit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnQuit.UseVisualStyleBackColor = false;
			this.btnQuit.Click += new System.EventHandler(this.BtnQuit_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(18, 227);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(403, 23);
			this.progressBar1.TabIndex = 3;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::MelvaTix.Properties.Resources.update_bg_ohne_taube;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(438, 322);
			this.Controls.Add(this.btnQuit);
			this.Controls.Add(this.lblDown);
			this.Controls.Add(this.lblDatum);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.l_Datum);
			this.Controls.Add(this.l_Version);
			this.Controls.Add(this.lblProgramm);
			this.Controls.Add(this.progressBar1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmMain";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.Shown += new System.EventHandler(this.FrmMain_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ProgressBarWithPercent progressBar1;
		private System.Windows.Forms.Label lblProgramm;
		private System.Windows.Forms.Label l_Version;
		private System.Windows.Forms.Label l_Datum;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblDatum;
		private System.Windows.Forms.Label lblDown;
		private System.Windows.Forms.Button btnQuit;
	}
}
