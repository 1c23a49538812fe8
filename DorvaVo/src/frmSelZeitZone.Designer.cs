namespace DorvaVo
{
	partial class frmSelZeitZone
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblZeitZone;
		private System.Windows.Forms.ListBox lbZeitZone;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		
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
			this.lblZeitZone = new System.Windows.Forms.Label();
			this.lbZeitZone = new System.Windows.Forms.ListBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblZeitZone
			// 
			this.lblZeitZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblZeitZone.ForeColor = System.Drawing.Color.Red;
			this.lblZeitZone.Location = new System.Drawing.Point(16, 15);
			this.lblZeitZone.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblZeitZone.Name = "lblZeitZone";
			this.lblZeitZone.Size = new System.Drawing.Size(515, 24);
			this.lblZeitZone.TabIndex = 0;
			this.lblZeitZone.Text = "Zeitzone";
			// 
			// lbZeitZone
			// 
			this.lbZeitZone.FormattingEnabled = true;
			this.lbZeitZone.HorizontalScrollbar = true;
			this.lbZeitZone.ItemHeight = 16;
			this.lbZeitZone.Location = new System.Drawing.Point(16, 43);
			this.lbZeitZone.Margin = new System.Windows.Forms.Padding(4);
			this.lbZeitZone.Name = "lbZeitZone";
			this.lbZeitZone.Size = new System.Drawing.Size(515, 196);
			this.lbZeitZone.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(16, 250);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(176, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOk.Location = new System.Drawing.Point(355, 250);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(176, 28);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Übernehmen";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// frmSelZeitZone
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(549, 292);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lbZeitZone);
			this.Controls.Add(this.lblZeitZone);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelZeitZone";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmSelZeitZone";
			this.Load += new System.EventHandler(this.FrmSelZeitZoneLoad);
			this.ResumeLayout(false);
		}
	}
}
