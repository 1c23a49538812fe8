/*
 * Runs an updater window that downloads a setup file and starts it. The constructor cleans the
 * command-line arguments and picks the language for ClsLang. When the form is shown, it pings a
 * server, checks the URL, and starts the download on a worker thread. Progress and completion
 * events come back through BeginInvoke, because the labels and the bar belong to the UI thread.
 * The exit button stays disabled from SetForm until a step fails or the download ends.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace MelvaTix
{
	public partial class frmMain : Form
	{
		public string[] aParams;
		public Color colorSolroza = ColorTranslator.FromHtml("#00497c");
		public ClsLang _cLang;
		private string sDownErrMsg = string.Empty;
		private bool bDownloadErr = false;

		private string sSelLang = "DE";
		public string _sSelLang
		{
			get { return sSelLang; }
			// Stores the value in upper case, so "en" becomes "EN".
			set { sSelLang = value.ToUpper(); }
		}
		public frmMain(string[] args)
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			if ((args != null) && (args.Length >= 1))
			{
				aParams = args;
				// PrepairParams reads indexes up to 6, so any non-empty argument list needs seven
				// entries; a shorter list makes the constructor throw.
				PrepairParams();
			}
			else
			{
				aParams = null;
			}
			// This is created after PrepairParams, so the language from argument 6 is already in
			// _sSelLang when the texts are loaded.
			_cLang = new ClsLang(_sSelLang);
		}

		#region Form Events
		private void FrmMain_Load(object sender, EventArgs e)
		{

		}

		private void FrmMain_Shown(object sender, EventArgs e)
		{
			SetForm();
			if (aParams != null)
			{
				lblDown.Text = _cLang.sCheckSolrozaServer;
				this.Cursor = Cursors.WaitCursor;
				// The ping runs on the UI thread, so the window does not respond while it waits.
				if (!CheckSolrozaServer())
				{
					lblDown.Text = _cLang.sCheckSolrozaServerErr;
					btnQuit.Enabled = true;
					this.Cursor = Cursors.Default;
					return;
				}
				this.Cursor = Cursors.Default;
				lblDown.Text = _cLang.sCheckSolrozaServerOk;

				string sUrl = aParams[2] + @"/" + aParams[3];
				if (CheckUrlIsValid(sUrl))
				{
					StartDownload();
				}
				else
				{
					lblDown.Text = _cLang.sDownloadErr;
					btnQuit.Enabled = true;
				}
			}
			else
			{
				btnQuit.Enabled = true;
			}
		}

		private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		#endregion Form Events

		/// <summary>
		/// Loads the fixed texts and placeholders first; with arguments, the program name, version
		/// and date from the parameters replace the placeholders.
		/// </summary>
		private void SetForm()
		{
			this.Text = @".:: SOLROZA Update ::.";
			btnQuit.Enabled = false;
			btnQuit.Text = _cLang.sBeenden;


			l_Version.Text = _cLang.sNeueVersion + @":";
			l_Datum.Text = _cLang.sVersionsDatum + @":";
			lblProgramm.Text = @"UPDATER";
			lblVersion.Text = @"N/A";
			lblDatum.Text = @"N/A";
			lblDown.Text = @"";

			if (aParams != null)
			{
				lblProgramm.Text = aParams[0];
				lblVersion.Text = aParams[4];
				lblDatum.Text = aParams[5];
			}
		}

		private void PrepairParams()
		{
			/*
			* 0 Programm (set to label, remove - )
			* 1 Path (path to save download)
			* 2 Url (url to download)
			* 3 SetupName
			* 4 Programm Version (set to label, remove - )
			* 5 Datum (set to label, remove - )
			* 6 Language
			*/
			if (aParams == null)
			{
				return;
			}
			try
			{
				// Every argument loses its first character after trimming, and '*' stands for a
				// space: "-My*Tool" becomes "My Tool".
				aParams[0] = aParams[0].Trim().Substring(1);
				aParams[0] = aParams[0].Replace("*", " ");

				aParams[1] = aParams[1].Trim().Substring(1).Replace("*", " ");

				aParams[2] = aParams[2].Trim().Substring(1);
				if (aParams[2].Substring(aParams[2].Length - 1, 1) == @"/")
				{
					aParams[2] = aParams[2].Substring(0, aParams[2].Length - 1);
				}

				aParams[3] = aParams[3].Trim().Substring(1);

				aParams[4] = aParams[4].Trim().Substring(1);

				aParams[5] = aParams[5].Trim().Substring(1);

				aParams[6] = aParams[6].Trim().Substring(1);

				_sSelLang = aParams[6];
			}
			catch (Exception)
			{
				throw;
			}
		}

		private bool CheckSolrozaServer(string host = "solroza.example", int versuche = 3, int timeout = 1000)
		{
			// CheckOnlineState
			bool bExitValue = false;
			Ping p = new Ping();
			try
			{
				// Tries up to versuche pings and stops at the first success. Each failure waits 2
				// seconds, even after the last attempt, so three failures with the defaults take
				// up to about 9 seconds.
				for (int i = versuche; ((i > 0) && (!bExitValue)); i--)
				{
					if ((p.Send(host, timeout)).Status == IPStatus.Success)
					{
						bExitValue = true;
					}
					else
					{
						Thread.Sleep(2000);
					}
				}
			}
			catch (Exception)
			{
				// Any exception, such as a host name that cannot be resolved, counts as
				// unreachable.
				return false;
			}
			finally
			{
				p.Dispose();
			}
			return bExitValue;
		}

		private void StartDownload()
		{
			if (aParams == null)
			{
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			string url = aParams[2] + @"/" + aParams[3];
			// The setup is saved under the folder from argument 1 with the same file name that is
			// used in the URL.
			string savetopath = Path.Combine(aParams[1], aParams[3]);

			// The download is started from a separate thread, and the handlers below marshal every
			// UI update back with BeginInvoke.
			Thread download = new Thread(() =>
			{
				using (WebClient client = new WebClient())
				{
					// ohne folgende Zeilen kann ein SSL fehler auftreten
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

					client.DownloadProgressChanged += client_DownloadProgressChanged;
					client.DownloadFileCompleted += client_DownloadFileCompleted;

					try
					{
						client.DownloadFileAsync(new Uri(url), savetopath);
					}
					catch (Exception ex)
					{
						bDownloadErr = true;
						sDownErrMsg = ex.Message;
					}
				}
			});
			download.Start();
		}

		private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			this.BeginInvoke((MethodInvoker)(() =>
			{
				try
				{
					double bytesIn = e.BytesReceived;
					double totalBytes = e.TotalBytesToReceive;
					// Example: 2,453,668 of 16,305,357 bytes gives 15.05, which is shown as 15 on
					// the bar and in the label.
					double percentage = bytesIn / totalBytes * 100;
					// without a content length (-1) the share is not known: label and bar stay as they are
					if (totalBytes <= 0) return;

					var sReceived = CalcBytes(bytesIn, @"mb");  // 2.34 mb
					var sTotal = CalcBytes(totalBytes, @"mb");  // 15.55 mb
					lblDown.Text = string.Format(_cLang.sDownProzent, sReceived, sTotal, Math.Truncate(percentage));

					progressBar1.Value = (int)Math.Truncate(percentage);
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}));
		}

		private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			this.BeginInvoke((MethodInvoker)(() =>
			{
				if (e.Error != null)
				{
					MessageBox.Show(e.Error.Message, _cLang.sFehler, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					lblDown.Text = e.Error.Message;
				}
				else
				{
					if ((bDownloadErr) == false)
					{
						// The UI thread sleeps here, so DoEvents lets each new label text paint
						// before the pause and the setup start.
						Application.DoEvents();
						lblDown.Text = _cLang.sDownloadOk;
						Application.DoEvents();
						Thread.Sleep(500);
						Application.DoEvents();
						lblDown.Text = _cLang.sStarteSetup;
						Application.DoEvents();
						Thread.Sleep(500 * 4);
						StartSetup();
						Application.Exit();
					}
					else
					{
						lblDown.Text = _cLang.sDownloadErr;
						// This path handles a failure caught when the download was started; its
						// message was saved by the worker thread.
						MessageBox.Show(sDownErrMsg);
						Application.Exit();
					}
				}
				this.Cursor = Cursors.Default;

				btnQuit.Enabled = true;
			}));
		}

		/// <summary>
		/// Divides by 1024 for "kb" or by 1024 twice for "mb" and formats with two decimals in the
		/// current culture; any other unit returns "0".
		/// </summary>
		private string CalcBytes(double val, string to = "kb")
		{
			try
			{
				if (to == "kb")
				{
					return (val / 1024).ToString("0.00") + " kb";
				}
				if (to == "mb")
				{
					return (val / 1024 / 1024).ToString("0.00") + " mb";
				}
				return "0";
			}
			catch (Exception)
			{
				return "0";
			}
		}

		private bool CheckUrlIsValid(string url)
		{
			Uri uriResult;
			// Only checks that the string parses as an absolute URI; it does not check that the
			// server or the file exists.
			return Uri.TryCreate(url, UriKind.Absolute, out uriResult);
		}

		private void BtnQuit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void StartSetup()
		{
			try
			{
				// The using block disposes only the Process object; the started setup keeps
				// running.
				using (Process.Start(Path.Combine(aParams[1], aParams[3])))
				{
				}
				Application.Exit();
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				// On failure the exit button is enabled again, and the error is shown with the
				// localized message.
				btnQuit.Enabled = true;

				MessageBox.Show(_cLang.sStarteSetupErr + Environment.NewLine + Environment.NewLine + ex.Message, _cLang.sFehler, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

	}
}
