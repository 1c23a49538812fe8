namespace DorvaVo
{
	partial class frmSelComPort
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox lbComPorts;
		private System.Windows.Forms.Label lblNoCom;
		private System.Windows.Forms.Button btnRefresh;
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
			this.lbComPorts = new System.Windows.Forms.ListBox();
			this.lblNoCom = new System.Windows.Forms.Label();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbComPorts
			// 
			this.lbComPorts.FormattingEnabled = true;
			this.lbComPorts.ItemHeight = 16;
			this.lbComPorts.Location = new System.Drawing.Point(16, 15);
			this.lbComPorts.Margin = new System.Windows.Forms.Padding(4);
			this.lbComPorts.Name = "lbComPorts";
			this.lbComPorts.Size = new System.Drawing.Size(236, 148);
			this.lbComPorts.TabIndex = 0;
			// 
			// lblNoCom
			// 
			this.lblNoCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNoCom.ForeColor = System.Drawing.Color.Red;
			this.lblNoCom.Location = new System.Drawing.Point(16, 171);
			this.lblNoCom.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblNoCom.Name = "lblNoCom";
			this.lblNoCom.Size = new System.Drawing.Size(368, 40);
			this.lblNoCom.TabIndex = 2;
			this.lblNoCom.Text = "";
			// 
			// btnRefresh
			// 
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRefresh.Location = new System.Drawing.Point(264, 15);
			this.btnRefresh.Margin = new System.Windows.Forms.Padding(4);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(120, 28);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.Text = "Aktualisieren";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClick);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(16, 219);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(150, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnOk.Location = new System.Drawing.Point(234, 219);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(150, 28);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Übernehmen";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// frmSelComPort
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 262);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblNoCom);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.lbComPorts);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelComPort";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmSelComPort";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelComPortFormClosing);
			this.Load += new System.EventHandler(this.FrmSelComPortLoad);
			this.ResumeLayout(false);
		}
	}
}
