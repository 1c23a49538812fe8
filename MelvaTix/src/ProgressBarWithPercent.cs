/*
 * Draws a horizontal progress bar with its current value written as a percentage centred over it.
 * All drawing happens in OnPaint, which is called only because the constructor turns on user
 * painting. The value text ignores Minimum, so it matches a true percentage only when Minimum is 0
 * and Maximum is 100.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelvaTix
{
	public class ProgressBarWithPercent : ProgressBar
	{
		private System.ComponentModel.IContainer components = null;

		public ProgressBarWithPercent()
		{
			InitializeComponent();
			// Without UserPaint the native control draws itself and OnPaint is never called, so
			// neither the custom fill nor the text would appear.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle rec = this.ClientRectangle;
			Graphics g = e.Graphics;
			ProgressBarRenderer.DrawHorizontalBar(g, rec);

			if (Value > 0)
			{
				// The fill width is Value/Maximum of the client width, rounded: with Value 40,
				// Maximum 100 and width 403, it is 161.2, so 161 pixels.
				Rectangle rect = new Rectangle(rec.X, rec.Y, (int)Math.Round(((float)Value / Maximum) * rec.Width), rec.Height);
				ProgressBarRenderer.DrawHorizontalChunks(g, rect);
			}

			using (Font fnt = new Font(FontFamily.GenericMonospace, 10f))
			{
				string text = string.Format("{0} %", Value);

				SizeF len = g.MeasureString(text, fnt);
				// Centres the measured text; the extra 2 pixels move it slightly downward.
				Point location = new Point((int)((rec.Width / 2) - len.Width / 2), (int)((rec.Height / 2) - len.Height / 2 + 2));
				g.DrawString(text, fnt, Brushes.Black, location);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
