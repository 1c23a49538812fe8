namespace DorvaVo
{
	partial class frmTimeShift
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.NumericUpDown nupTimeShift;
		private System.Windows.Forms.Label lblMinuten;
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
			this.lblInfo = new System.Windows.Forms.Label();
			this.nupTimeShift = new System.Windows.Forms.NumericUpDown();
			this.lblMinuten = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nupTimeShift)).BeginInit();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.ForeColor = System.Drawing.Color.Red;
			this.lblInfo.Location = new System.Drawing.Point(16, 15);
			this.lblInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(368, 60);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Bitte stellen Sie hier die Zeitverschiebung ein, die im Bediengerät eingestellt ist!";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nupTimeShift
			// 
			this.nupTimeShift.Location = new System.Drawing.Point(110, 88);
			this.nupTimeShift.Margin = new System.Windows.Forms.Padding(4);
			this.nupTimeShift.Maximum = new decimal(new int[] {
			720,
			0,
			0,
			0});
			this.nupTimeShift.Minimum = new decimal(new int[] {
			720,
			0,
			0,
			-2147483648});
			this.nupTimeShift.Name = "nupTimeShift";
			this.nupTimeShift.Size = new System.Drawing.Size(90, 23);
			this.nupTimeShift.TabIndex = 1;
			// 
			// lblMinuten
			// 
			this.lblMinuten.Location = new System.Drawing.Point(208, 90);
			this.lblMinuten.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblMinuten.Name = "lblMinuten";
			this.lblMinuten.Size = new System.Drawing.Size(150, 20);
			this.lblMinuten.TabIndex = 2;
			this.lblMinuten.Text = "Minuten";
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(16, 130);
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
			this.btnOk.Location = new System.Drawing.Point(234, 130);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(150, 28);
			this.btnOk.TabIndex = 4;
			this.btnOk.Text = "Übernehmen";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// frmTimeShift
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 172);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblMinuten);
			this.Controls.Add(this.nupTimeShift);
			this.Controls.Add(this.lblInfo);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTimeShift";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmTimeShift";
			this.Load += new System.EventHandler(this.FrmTimeShiftLoad);
			((System.ComponentModel.ISupportInitialize)(this.nupTimeShift)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
