namespace DorvaVo
{
	partial class frmAppInfo
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblAppName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCompanyStr;
		private System.Windows.Forms.Label lblCompanyOrt;
		private System.Windows.Forms.Label lblCompanyTel;
		private System.Windows.Forms.Label lblCompanyMail;
		private System.Windows.Forms.Label lblCompanyWww;
		private System.Windows.Forms.Button btnOk;
		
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
			this.lblAppName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCompanyStr = new System.Windows.Forms.Label();
			this.lblCompanyOrt = new System.Windows.Forms.Label();
			this.lblCompanyTel = new System.Windows.Forms.Label();
			this.lblCompanyMail = new System.Windows.Forms.Label();
			this.lblCompanyWww = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAppName
			// 
			this.lblAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAppName.ForeColor = System.Drawing.Color.Red;
			this.lblAppName.Location = new System.Drawing.Point(16, 15);
			this.lblAppName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblAppName.Name = "lblAppName";
			this.lblAppName.Size = new System.Drawing.Size(368, 30);
			this.lblAppName.TabIndex = 0;
			this.lblAppName.Text = "SOLROZA Fernabschlag";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 50);
			this.lblVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(368, 22);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.Text = "Version";
			// 
			// lblCompanyStr
			// 
			this.lblCompanyStr.Location = new System.Drawing.Point(16, 90);
			this.lblCompanyStr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCompanyStr.Name = "lblCompanyStr";
			this.lblCompanyStr.Size = new System.Drawing.Size(368, 22);
			this.lblCompanyStr.TabIndex = 2;
			this.lblCompanyStr.Text = "Straße";
			// 
			// lblCompanyOrt
			// 
			this.lblCompanyOrt.Location = new System.Drawing.Point(16, 114);
			this.lblCompanyOrt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCompanyOrt.Name = "lblCompanyOrt";
			this.lblCompanyOrt.Size = new System.Drawing.Size(368, 22);
			this.lblCompanyOrt.TabIndex = 3;
			this.lblCompanyOrt.Text = "Ort";
			// 
			// lblCompanyTel
			// 
			this.lblCompanyTel.Location = new System.Drawing.Point(16, 138);
			this.lblCompanyTel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCompanyTel.Name = "lblCompanyTel";
			this.lblCompanyTel.Size = new System.Drawing.Size(368, 22);
			this.lblCompanyTel.TabIndex = 4;
			this.lblCompanyTel.Text = "Telefon";
			// 
			// lblCompanyMail
			// 
			this.lblCompanyMail.Location = new System.Drawing.Point(16, 162);
			this.lblCompanyMail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCompanyMail.Name = "lblCompanyMail";
			this.lblCompanyMail.Size = new System.Drawing.Size(368, 22);
			this.lblCompanyMail.TabIndex = 5;
			this.lblCompanyMail.Text = "E-Mail";
			// 
			// lblCompanyWww
			// 
			this.lblCompanyWww.Location = new System.Drawing.Point(16, 186);
			this.lblCompanyWww.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCompanyWww.Name = "lblCompanyWww";
			this.lblCompanyWww.Size = new System.Drawing.Size(368, 22);
			this.lblCompanyWww.TabIndex = 6;
			this.lblCompanyWww.Text = "Internet";
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOk.Location = new System.Drawing.Point(234, 222);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(150, 28);
			this.btnOk.TabIndex = 7;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// frmAppInfo
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(400, 264);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.lblCompanyWww);
			this.Controls.Add(this.lblCompanyMail);
			this.Controls.Add(this.lblCompanyTel);
			this.Controls.Add(this.lblCompanyOrt);
			this.Controls.Add(this.lblCompanyStr);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblAppName);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAppInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmAppInfo";
			this.Load += new System.EventHandler(this.FrmAppInfoLoad);
			this.ResumeLayout(false);
		}
	}
}
