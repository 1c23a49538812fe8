namespace DorvaVo
{
	partial class frmUpdate
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox rtfInfo;
		private System.Windows.Forms.Label lFrage;
		private System.Windows.Forms.Label lNewVer;
		private System.Windows.Forms.Label lblNeuVer;
		private System.Windows.Forms.Label lblAktVer;
		private System.Windows.Forms.Label lAktVer;
		private System.Windows.Forms.Label lNewVerDa;
		private System.Windows.Forms.Button btnJa;
		private System.Windows.Forms.Button btnNo;
		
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
			this.btnNo = new System.Windows.Forms.Button();
			this.btnJa = new System.Windows.Forms.Button();
			this.lNewVerDa = new System.Windows.Forms.Label();
			this.lAktVer = new System.Windows.Forms.Label();
			this.lblAktVer = new System.Windows.Forms.Label();
			this.lblNeuVer = new System.Windows.Forms.Label();
			this.lNewVer = new System.Windows.Forms.Label();
			this.lFrage = new System.Windows.Forms.Label();
			this.rtfInfo = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(12, 430);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(75, 23);
			this.btnNo.TabIndex = 0;
			this.btnNo.Text = "Nein";
			this.btnNo.UseVisualStyleBackColor = true;
			this.btnNo.Click += new System.EventHandler(this.BtnNoClick);
			// 
			// btnJa
			// 
			this.btnJa.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnJa.Location = new System.Drawing.Point(413, 430);
			this.btnJa.Name = "btnJa";
			this.btnJa.Size = new System.Drawing.Size(75, 23);
			this.btnJa.TabIndex = 1;
			this.btnJa.Text = "Ja";
			this.btnJa.UseVisualStyleBackColor = true;
			this.btnJa.Click += new System.EventHandler(this.BtnJaClick);
			// 
			// lNewVerDa
			// 
			this.lNewVerDa.Font = new System.Drawing.Font("Cambria", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lNewVerDa.Location = new System.Drawing.Point(12, 9);
			this.lNewVerDa.Name = "lNewVerDa";
			this.lNewVerDa.Size = new System.Drawing.Size(364, 21);
			this.lNewVerDa.TabIndex = 2;
			this.lNewVerDa.Text = "Update vorhanden";
			// 
			// lAktVer
			// 
			this.lAktVer.AutoSize = true;
			this.lAktVer.Font = new System.Drawing.Font("Cambria", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lAktVer.Location = new System.Drawing.Point(12, 58);
			this.lAktVer.Name = "lAktVer";
			this.lAktVer.Size = new System.Drawing.Size(110, 15);
			this.lAktVer.TabIndex = 3;
			this.lAktVer.Text = "Aktuelle Version:";
			// 
			// lblAktVer
			// 
			this.lblAktVer.AutoSize = true;
			this.lblAktVer.Location = new System.Drawing.Point(128, 59);
			this.lblAktVer.Name = "lblAktVer";
			this.lblAktVer.Size = new System.Drawing.Size(49, 13);
			this.lblAktVer.TabIndex = 4;
			this.lblAktVer.Text = "lblAktVer";
			// 
			// lblNeuVer
			// 
			this.lblNeuVer.AutoSize = true;
			this.lblNeuVer.Location = new System.Drawing.Point(128, 39);
			this.lblNeuVer.Name = "lblNeuVer";
			this.lblNeuVer.Size = new System.Drawing.Size(53, 13);
			this.lblNeuVer.TabIndex = 6;
			this.lblNeuVer.Text = "lblNeuVer";
			// 
			// lNewVer
			// 
			this.lNewVer.AutoSize = true;
			this.lNewVer.Font = new System.Drawing.Font("Cambria", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lNewVer.Location = new System.Drawing.Point(12, 38);
			this.lNewVer.Name = "lNewVer";
			this.lNewVer.Size = new System.Drawing.Size(90, 15);
			this.lNewVer.TabIndex = 5;
			this.lNewVer.Text = "Neue Version:";
			// 
			// lFrage
			// 
			this.lFrage.AutoSize = true;
			this.lFrage.Font = new System.Drawing.Font("Cambria", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lFrage.Location = new System.Drawing.Point(12, 402);
			this.lFrage.Name = "lFrage";
			this.lFrage.Size = new System.Drawing.Size(222, 15);
			this.lFrage.TabIndex = 7;
			this.lFrage.Text = "Möchten Sie das Update ausführen?";
			// 
			// rtfInfo
			// 
			this.rtfInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtfInfo.Location = new System.Drawing.Point(12, 85);
			this.rtfInfo.Name = "rtfInfo";
			this.rtfInfo.ReadOnly = true;
			this.rtfInfo.Size = new System.Drawing.Size(476, 301);
			this.rtfInfo.TabIndex = 8;
			this.rtfInfo.Text = "";
			// 
			// frmUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(501, 465);
			this.Controls.Add(this.rtfInfo);
			this.Controls.Add(this.lFrage);
			this.Controls.Add(this.lblNeuVer);
			this.Controls.Add(this.lNewVer);
			this.Controls.Add(this.lblAktVer);
			this.Controls.Add(this.lAktVer);
			this.Controls.Add(this.lNewVerDa);
			this.Controls.Add(this.btnJa);
			this.Controls.Add(this.btnNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUpdate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmUpdate";
			this.Load += new System.EventHandler(this.FrmUpdateLoad);
			this.Shown += new System.EventHandler(this.FrmUpdateShown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
