namespace DorvaVo
{
	partial class frmSelLanguage
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gbUiLanguage;
		private System.Windows.Forms.ListBox lbUiLanguage;
		private System.Windows.Forms.GroupBox gbClockLanguage;
		private System.Windows.Forms.ListBox lbClockLanguage;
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
			this.gbUiLanguage = new System.Windows.Forms.GroupBox();
			this.lbUiLanguage = new System.Windows.Forms.ListBox();
			this.gbClockLanguage = new System.Windows.Forms.GroupBox();
			this.lbClockLanguage = new System.Windows.Forms.ListBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.gbUiLanguage.SuspendLayout();
			this.gbClockLanguage.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbUiLanguage
			// 
			this.gbUiLanguage.Controls.Add(this.lbUiLanguage);
			this.gbUiLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbUiLanguage.Location = new System.Drawing.Point(16, 15);
			this.gbUiLanguage.Margin = new System.Windows.Forms.Padding(4);
			this.gbUiLanguage.Name = "gbUiLanguage";
			this.gbUiLanguage.Padding = new System.Windows.Forms.Padding(4);
			this.gbUiLanguage.Size = new System.Drawing.Size(250, 223);
			this.gbUiLanguage.TabIndex = 0;
			this.gbUiLanguage.TabStop = false;
			this.gbUiLanguage.Text = " Programmsprache ";
			// 
			// lbUiLanguage
			// 
			this.lbUiLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbUiLanguage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lbUiLanguage.FormattingEnabled = true;
			this.lbUiLanguage.ItemHeight = 16;
			this.lbUiLanguage.Location = new System.Drawing.Point(14, 28);
			this.lbUiLanguage.Margin = new System.Windows.Forms.Padding(4);
			this.lbUiLanguage.Name = "lbUiLanguage";
			this.lbUiLanguage.Size = new System.Drawing.Size(222, 180);
			this.lbUiLanguage.TabIndex = 0;
			this.lbUiLanguage.SelectedIndexChanged += new System.EventHandler(this.LbUiLanguageSelectedIndexChanged);
			// 
			// gbClockLanguage
			// 
			this.gbClockLanguage.Controls.Add(this.lbClockLanguage);
			this.gbClockLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbClockLanguage.Location = new System.Drawing.Point(281, 15);
			this.gbClockLanguage.Margin = new System.Windows.Forms.Padding(4);
			this.gbClockLanguage.Name = "gbClockLanguage";
			this.gbClockLanguage.Padding = new System.Windows.Forms.Padding(4);
			this.gbClockLanguage.Size = new System.Drawing.Size(250, 223);
			this.gbClockLanguage.TabIndex = 1;
			this.gbClockLanguage.TabStop = false;
			this.gbClockLanguage.Text = " Sprache des Bediengeräts ";
			// 
			// lbClockLanguage
			// 
			this.lbClockLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbClockLanguage.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lbClockLanguage.FormattingEnabled = true;
			this.lbClockLanguage.ItemHeight = 16;
			this.lbClockLanguage.Location = new System.Drawing.Point(14, 28);
			this.lbClockLanguage.Margin = new System.Windows.Forms.Padding(4);
			this.lbClockLanguage.Name = "lbClockLanguage";
			this.lbClockLanguage.Size = new System.Drawing.Size(222, 180);
			this.lbClockLanguage.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(16, 246);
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
			this.btnOk.Location = new System.Drawing.Point(355, 246);
			this.btnOk.Margin = new System.Windows.Forms.Padding(4);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(176, 28);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Übernehmen";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// frmSelLanguage
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(549, 283);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.gbClockLanguage);
			this.Controls.Add(this.gbUiLanguage);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelLanguage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmSelLanguage";
			this.Load += new System.EventHandler(this.FrmSelLanguageLoad);
			this.gbUiLanguage.ResumeLayout(false);
			this.gbClockLanguage.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
