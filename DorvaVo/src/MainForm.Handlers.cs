namespace DorvaVo
{
	using System;
	using System.Windows.Forms;

	public partial class MainForm : Form
	{
		private void MnuSupportClick(object sender, EventArgs e)
		{
			OpenSupport();
		}

		private void MnuTimeShiftClick(object sender, EventArgs e)
		{
			using (frmTimeShift f = new frmTimeShift(this))
			{
				f.ShowDialog();
			}

			WriteTimeShiftToIni();
			nupTimeShift.Value = _iTimeShift;
			SetStatusTimeShift();
		}

		private void MnuSetTimeZoneClick(object sender, EventArgs e)
		{
			using (frmSelZeitZone frmTz = new frmSelZeitZone(this))
			{
				frmTz.ShowDialog();
			}

			SetStatusTimeZone();
		}

		/// <summary>
		/// Takes the time shift from the panel, saves it and shows it in the status bar.
		/// </summary>
		private void BtnSetTsClick(object sender, EventArgs e)
		{
			_iTimeShift = (int)nupTimeShift.Value;
			WriteTimeShiftToIni();
			SetStatusTimeShift();
		}

		private void BtnBgNotFoundClick(object sender, EventArgs e)
		{
			ShowSettings("COM");
		}

		/// <summary>
		/// One-shot timer: SendZeit waits on the flag.
		/// </summary>
		private void TimerSendTimeTick(object sender, EventArgs e)
		{
			bSendTimeTimeOut = true;
			timerSendTime.Enabled = false;
		}

		/// <summary>
		/// One-shot read timer (StartReadBgTimer / StopReadBgTimer): the read loops wait on the flag.
		/// </summary>
		private void TimerTimeOutTick(object sender, EventArgs e)
		{
			bReadBgTimeOut = true;
			timerTimeOut.Enabled = false;
		}
	}
}
