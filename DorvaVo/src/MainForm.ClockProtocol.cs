/*
 * Handles the serial link to the clock device: it opens and configures the COM port, receives its
 * bytes, runs the remote knock-off handshake and shows connection states on the form. Bytes arrive
 * on the port's event thread (or a polling thread under Mono) and are passed to DoWithData on the
 * UI thread. DoWithData appends them to shared fields (sRecv, sRecvLineCom, comBuffer, sPrintText)
 * and sets flags such as _bDoPrint. The flow goes TfaInit, then the user confirms, then a received
 * 0x8C triggers DoAbschlag and SendZeit, and then DoPrint reads the printed list up to 0x90 and
 * builds the PDF. Each wait is a busy loop that calls Application.DoEvents and polls those fields
 * or timeout flags, so the flags must be reset before a wait starts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Timers;
using System.Net.NetworkInformation;
using System.Xml.Serialization;

namespace DorvaVo
{
    public partial class MainForm : Form
    {

        #region form methods

        /// <summary>
        /// Puts the clock connection state into the status bar item, the info label and the picture
        /// box, and stores it in bBgConnected for other code to read.
        /// </summary>
        private void SetStatusBg(bool bCon)
        {
            string sTxt = this._cLang.sClockNoCon;
            Color clr = Color.Red;
            // ilInfo index 16 is the error image and 17 is the OK image; only the connected branch
            // changes img.
            int img = 16; // ERROR
            if (bCon)
            {
                this.tsBg.ForeColor = Color.Green;
                this.tsBg.Text = this._cLang.sClockCon;
                sTxt = this._cLang.sClockCon;
                clr = Color.Green;
                img = 17; // OK
                this.bBgConnected = true;

            }
            else
            {
                this.tsBg.ForeColor = Color.Red;
                this.tsBg.Text = this._cLang.sClockNoCon;
                sTxt = this._cLang.sClockNoCon;
                clr = Color.Red;
                this.bBgConnected = false;
            }

            this.lblMcStatus.Text = sTxt;
            this.lblMcStatus.ForeColor = clr;
            this.pbMc.Image = this.ilInfo.Images[img];
            // Makes the new status paint at once, because callers such as TfaInit keep the UI
            // thread busy in wait loops after this call.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Shows the configured time shift in tsZeit. For any language other than PT and IT it
        /// hides tsZeit and empties it. SetStatusTimeZone uses the same item, so whichever of the
        /// two runs last decides what is shown.
        /// </summary>
        private void SetStatusTimeShift()
        {
            // nur für PT und IT
            if (_sSelClockLang != "PT" && _sSelClockLang != "IT")
            {
                this.tsZeit.Visible = false;
                this.tsZeit.Text = String.Empty;
                return;
            }

            // For example, _iTimeShift 60 gives the sTimeShift text, then ": 60 ", then the
            // sMinuten text in lower case.
            string sT = String.Format(_cLang.sTimeShift + ": {0} " + _cLang.sMinuten.ToLower(), this._iTimeShift);
            this.tsZeit.Text = sT;
            this.tsZeit.ForeColor = Color.Green;
            this.tsZeit.Visible = true;
        }

        /// <summary>
        /// Shows the display name of the selected Windows time zone in tsZeit, for US and CA only.
        /// Every other language hides the shared item, as SetStatusTimeShift does.
        /// </summary>
        private void SetStatusTimeZone()
        {
            // US und CA
            if (_sSelClockLang != "US" && _sSelClockLang != "CA")
            {
                this.tsZeit.Visible = false;
                this.tsZeit.Text = String.Empty;
                return;
            }

            string st = string.Empty;
            try
            {
                var tzn = this.sTimeZoneSelected;
                // Single throws when no system zone has this id, including when sTimeZoneSelected
                // is null. The catch then shows "ERROR" in place of the name.
                var tz = System.TimeZoneInfo.GetSystemTimeZones().Single(t => t.Id == tzn);
                st = String.Format("Time Zone: {0} ", tz.DisplayName);
            }
            catch (Exception ex)
            {
                st = String.Format("Time Zone: {0} ", "ERROR");
            }

            this.tsZeit.Text = st;
            this.tsZeit.ForeColor = Color.Green;
            this.tsZeit.Visible = true;
        }

        /// <summary>
        /// Rebuilds the COM port status from two facts: whether any port exists at all (asked fresh
        /// from clsComPort on every call) and whether our port is open. ilInfo image 1 means no
        /// port, 2 open and 0 closed.
        /// </summary>
        private void SetStatusComPort(bool isOpen)
        {
            bool serport = false;
            string sTxt = this._cLang.sErrorNoCom;
            Color clr = Color.Red;
            clsComPort prt = new clsComPort();
            if (!prt.GetAvailableComPorts())
            {
                //keinen COM-Port gefunden
                this.pbCom.Image = this.ilInfo.Images[1];
            }
            else
            {
                serport = true;
                if (isOpen)
                {
                    sTxt = this._cLang.sComOpen;
                    clr = Color.Green;
                    this.pbCom.Image = this.ilInfo.Images[2];
                }
                else
                {
                    sTxt = this._cLang.sComClosed;
                    clr = Color.Red;
                    this.pbCom.Image = this.ilInfo.Images[0];
                }
            }

            if (serport)
            {
                // With ports present the label reads, for example, "COM4 - " followed by the open
                // or closed text.
                this.lblComStatus.Text = String.Format("{0} - {1}", this._ComPort, sTxt);
            }
            else
            {
                this.lblComStatus.Text = sTxt;
            }

            this.lblComStatus.ForeColor = clr;

            // Statusbar: z.B.: COM4 - Trans
            if (serport)
            {
                this.tsComPort.Text = this._ComPort;
            }
            else 
            {
                this.tsComPort.Text = "";
            }

            // The open or closed colour and text are set even when no port exists; the block below
            // then replaces the status text with the no-port error.
            if (isOpen)
            {
                this.tsComPort.ForeColor = Color.Green;
                this.tsComPortStatus.ForeColor = Color.Green;
                this.tsComPortStatus.Text = "- (" + this._cLang.sComOpen + ")";
            }
            else
            {
                this.tsComPort.ForeColor = Color.Red;
                this.tsComPortStatus.ForeColor = Color.Red;
                this.tsComPortStatus.Text = "- (" + this._cLang.sComClosed + ")";
            }

            if (!serport)
            {
                this.tsComPortStatus.ForeColor = Color.Red;
                this.tsComPortStatus.Text = this._cLang.sErrorNoCom;
            }
        }

        /// <summary>
        /// Shows internet connectivity in the status bar and the info panel. ilSBar images 0/1 and
        /// ilInfo images 7/8 stand for offline/online.
        /// </summary>
        private void SetStatusInet(bool bCon)
        {
            string sTxt = this._cLang.sInetNoCon;
            Color clr = Color.Red;
            int img = 0;
            int img2 = 7;
            try
            {


                if (bCon)
                {
                    sTxt = this._cLang.sInetCon;
                    clr = Color.Green;
                    img = 1;
                    img2 = 8;
                }
            }
            catch (Exception ex)
            {
                return;
            }

            this.tsInet.Image = this.ilSBar.Images[img];
            this.tsInet.ForeColor = clr;
            this.tsInet.Text = sTxt;

            this.pbNet.Image = this.ilInfo.Images[img2];

            this.lblNetStatus.ForeColor = clr;
            this.lblNetStatus.Text = sTxt;
        }

        #endregion

        #region manage COM-Port

        /// <summary>
        /// Opens _serialPort with the saved settings and returns true only if the port ends up
        /// open. A blank port name, or a port not in the current system list, opens the settings
        /// page instead of trying; no ports at all gives an error box.
        /// </summary>
        private bool ComPortOpen()
        {
            if (!this._cHelp.CheckString(this._ComPort))
            {
                ShowSettings("COM");
                return false;
            }

            clsComPort prt = new clsComPort();
            //prüfen ob überhaupt ein (irgend einer) COM-Port vorhanden ist
            if (prt.GetAvailableComPorts())
            {
                //prüfen ob der aus den Settings gelesene COM-Port verfügbar ist
                if (!prt._aComPorts.Contains<string>(this._ComPort))
                {
                    ShowSettings("COM");
                    return false;
                }
            }
            else
            {
                MessageBox.Show(this._cLang.sErrorNoCom, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            try
            {
                // The port is closed first, because SerialPort refuses to change PortName while
                // open; reopening also applies any changed settings.
                ComPortClose();

                this._serialPort.PortName = this._ComPort;
                this._serialPort.BaudRate = this._ComBaudRate;
                this._serialPort.DataBits = this._ComDataBits;
                // Parity and StopBits are parsed from their enum names as saved in the settings,
                // such as "None" or "One". An unknown name throws, and the catch below reports it
                // with the EXIT action.
                this._serialPort.Parity = (Parity)Enum.Parse(typeof(Parity), this._ComParity);
                this._serialPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), this._ComStopBits);
                this._serialPort.WriteTimeout = this._ComWriteTimeOut;
                this._serialPort.ReadTimeout = this._ComReadTimeOut;
                this._serialPort.Open();
                
                // Drops anything left in the driver buffers so the first received chunk belongs to
                // the new session.
                this.ComPortClearBuffer();

                if (this._serialPort.IsOpen)
                {
                    this.SetStatusComPort(true);
                    return true;
                }
                else
                {
                    this.SetStatusComPort(false);
                }
            }
            catch (Exception ex)
            {
                this.CriticalSection("OPENCOMPORT", ex.Message, true, "EXIT");
                this.WriteLog(ex.Message, "OPENCOMPORT");
            }

            return false;
        }

        /// <summary>
        /// Closes the port only if it is open and then shows the closed state. Errors go to
        /// CriticalSection with the WEITER action and then to the log.
        /// </summary>
        private void ComPortClose()
        {
            try
            {
                if (this._serialPort.IsOpen)
                {
                    this._serialPort.Close();
                    this.SetStatusComPort(false);
                }
            }
            catch (Exception ex)
            {
                this.CriticalSection("COMPORTCLOSE", ex.Message, true, "WEITER");
                this.WriteLog(ex.Message, "COMPORTCLOSE");
            }
        }

        /// <summary>
        /// what is compared without regard to case: "IN" or "OUT" discards one buffer, and any
        /// other value (default "all") discards both. A closed port is left alone.
        /// </summary>
        private void ComPortClearBuffer(string what = "all")
        {
            try
            {
                if (this._serialPort.IsOpen)
                {
                    if (what.ToUpper() == "IN")
                    {
                        this._serialPort.DiscardInBuffer();
                    }
                    else if (what.ToUpper() == "OUT")
                    {
                        this._serialPort.DiscardOutBuffer();
                    }
                    else
                    {
                        this._serialPort.DiscardInBuffer();
                        this._serialPort.DiscardOutBuffer();
                    }
                }
            }
            catch (Exception ex)
            {
                this.WriteLog(ex.Message, "COMPORTCLEARBUFFER");
                this.CriticalSection("COMPORTCLEARBUFFER", ex.Message, true, "WEITER");
            }
        }

        /// <summary>
        /// Writes the text with the port's own encoding. When the port is closed nothing is sent
        /// and no error is raised.
        /// </summary>
        private void SendCmd(string cmd)
        {
            if (this._serialPort.IsOpen)
            { this._serialPort.Write(cmd); }
        }

        /// <summary>
        /// Converts a hex string such as "85" into bytes and sends them. A closed port is skipped
        /// silently; send errors are logged and thrown again to the caller, which SendZeit catches.
        /// </summary>
        private void SendHexData(string hexcmd)
        {
            if (this._serialPort.IsOpen)
            {
                try
                {
                    SendByteArray(this._cHelp.HexStringToByteArray(hexcmd));
                }
                catch (Exception ex)
                {
                    this.WriteLog(ex.Message, "SENDHEXDATA");
                    throw ex;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Writes the whole array to the open port. Write errors, for example a write timeout, are
        /// logged and passed back to the caller.
        /// </summary>
        private void SendByteArray(byte[] cmd)
        {
            if (this._serialPort.IsOpen)
            {
                try
                {
                    this._serialPort.Write(cmd, 0, cmd.Length);
                }
                catch (Exception ex)
                {
                    this.WriteLog(ex.Message, "SENDBYTEARRAY");
                    throw ex;
                }
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Runs on the serial port's event thread, or on the Mono polling thread with e null, which
        /// is never read.
        /// </summary>
        private void port_DataReceived_1(object sender, SerialDataReceivedEventArgs e)
        {
            if (!this._serialPort.IsOpen)
            {
                return;
            }

            // The pause lets the rest of a burst reach the driver buffer, so fewer but larger
            // chunks are handed on.
            Thread.Sleep(100);
            InputData = String.Empty;
            byte[] buffer = null;
            while (this._serialPort.BytesToRead > 0)
            {
                Application.DoEvents();
                // A new array for each chunk matters: DoWithData runs later on the UI thread and
                // changes the array in place.
                buffer = new byte[this._serialPort.BytesToRead];
                if (this._serialPort.Read(buffer, 0, buffer.Length) <= 0)
                {
                    return;
                }

                if (buffer.Length != 0)
                {
                    try
                    {
                        // 0x40 @ - print ON quittieren
                        if (_cHelp.GetFirstOccurance(64, buffer) > -1)
                        {
                            // The print-on byte 0x40 is acknowledged with 0x11 at once from this
                            // thread, before the UI thread gets the data.
                            SendHexData("11");
                        }

                        // BeginInvoke queues DoWithData on the UI thread and returns, so chunks
                        // are handled in the order they were read.
                        this.BeginInvoke(new SetDoWithData(DoWithData), new object[] { buffer });
                    }
                    catch (Exception ex)
                    {
                        this.CriticalSection("COMPORTRECEIVE", ex.Message, true, "WEITER");
                    }
                }
            }
        }

        /// <summary>
        /// Handles one received chunk on the UI thread. It logs its hex, adds it to the running
        /// buffers and acts on control bytes: 0x8D resets the session, 0x8C in knock-off mode
        /// starts DoAbschlag, 0x40 starts the clock list and 0x90 ends it.
        /// </summary>
        private void DoWithData(byte[] buffer)
        {
            try
            {
                // timeout while sending time: ignore further data
                if (bSendTimeTimeOut)
                {
                    // After a time-send timeout the session is abandoned, so the chunk is dropped
                    // and the form returns to the waiting state.
                    WarteBG();
                    return;
                }
                // daten ungekürzt
                comBuffer = buffer;
            
                // (0x81) überschreiben ANSI(129) in ISO-8859-2(252) "ü"
                for (int i = 0; i < buffer.Length;i++)
                {
                    if (buffer[i] == 129)
                    { buffer[i] = 252; }
                }

                // sRecvLineCom holds only this chunk's hex and is what the waits in DoAbschlag
                // check. sBgDaten, sRecv and sRecvPrintHex keep growing until ClearVars or the
                // print start clears them.
                sRecvLineCom = _cHelp.ByteArrayToHexString(comBuffer);
                richTextBox1.Text = richTextBox1.Text + Environment.NewLine + sRecvLineCom;

                sBgDaten += _cHelp.ByteArrayToHexString(buffer);
                sRecv += Encoding.Default.GetString(buffer, 0, buffer.Length);
                sPrintText = sRecv;
                sRecvPrintHex += _cHelp.ByteArrayToHexString(comBuffer);
            
                // 0x8D
                if (_cHelp.GetFirstOccurance(PON_RESULT, buffer) > -1)
                {
                    // PON_RESULT (0x8D) in a chunk starts a new evaluation: all collected data is
                    // reset and the device is marked as found.
                    this.ClearVars();
                    _bIsBg = true;
                }

                // bIsTfa is set only after the user confirms in TfaInit, so an earlier 0x8C is
                // ignored. The match is on hex text, so any "8C" in the line counts.
                if (bIsTfa && sRecvLineCom.IndexOf("8C") > -1)
                { 
                    // journal == 0x8C -> Abschlag durchführen
                    this.DoAbschlag();
                }

                // 0x40 @ - print ON
                if (_cHelp.GetFirstOccurance(64, buffer) > -1)
                {
                    // At print start all print text is emptied. This chunk's own text is not
                    // shown, because sPrintText was set to "" and sRecv is cleared; later chunks
                    // add up from this point.
                    sPrintText= "";
                    sRecvPrintHex = "";
                    this.rtfPrint.Text= "";
                    // The 2 second timer ends the list read if no further chunk comes; each chunk
                    // below restarts it.
                    StartTimerUhrenstreifen();
                    _bDoPrint = true;
                    sRecv = "";
                }

                if (_bDoPrint)
                {
                    if (bIsTfa)
                    {
                        StopTimerUhrenstreifen();
                        StartTimerUhrenstreifen();

                        // sPrintText holds everything received since the print start. Text after
                        // an '@' is kept when one is present; otherwise IndexOf gives -1 and the
                        // whole string is shown.
                        string sText = sPrintText.Substring(sPrintText.IndexOf('@') + 1);
                        byte[] bText = Encoding.GetEncoding("ISO-8859-2").GetBytes(sText);

                        rtfPrint.Text = sText;
                    }
                    else
                    {
                        // Outside knock-off mode the printout is not shown and the chunk is not
                        // checked for 0x90.
                        StopTimerUhrenstreifen();
                        gbPrint.Visible = false;
                        return;
                    }
                }

                // 0x90
                if (_cHelp.GetFirstOccurance(144, buffer) > -1)
                {
                    // 0x90 ends the clock list. Clearing _bDoPrint here with 0x90 already in sRecv
                    // lets DoPrint's wait end normally and not as a timeout.
                    StopTimerUhrenstreifen();
                    _bDoPrint = false;
                
                    sPrintText = "";
                }
            }
            catch (Exception ex)
            {
                this.CriticalSection("DOWITHDATA", ex.Message, true, "WEITER");
            }
        }

        /// <summary>
        /// Empties the print buffers and the print view together, so the hex and the text copies
        /// cannot disagree.
        /// </summary>
        private void ClearRtfPrint()
        {
            sPrintText = "";
            sRecvPrintHex = "";
            rtfPrint.Text = "";
        }

        /// <summary>
        /// A new timer is created on every start; the one running before is stopped first, so only
        /// the timer assigned to timerUS can end the list read.
        /// </summary>
        private void StartTimerUhrenstreifen()
        {
            StopTimerUhrenstreifen();
            // Elapsed fires on a thread-pool thread 2000 ms after the last restart, that is, after
            // 2 seconds with no new chunk.
            timerUS = new System.Timers.Timer(2000);
            timerUS.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            timerUS.Enabled = true;
        }

        /// <summary>
        /// Stops the current timer if one was ever created. The object stays in timerUS until
        /// StartTimerUhrenstreifen replaces it.
        /// </summary>
        private void StopTimerUhrenstreifen()
        {
            if (timerUS != null)
            {
                timerUS.Stop();
                timerUS.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It only clears _bDoPrint, which DoPrint's loop takes as a
        /// read timeout when no 0x90 has arrived.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            this._bDoPrint = false;
            this.StopTimerUhrenstreifen();
        }

        /// <summary>
        /// Clears the print view. When called from another thread it calls itself again on the UI
        /// thread through Invoke, and waits for that.
        /// </summary>
        private void UhrenstreifenError()
        {
            if (this.InvokeRequired)
            {
                UhrenstreifenErrorCallback UECallback = new UhrenstreifenErrorCallback(UhrenstreifenError);
                this.Invoke(UECallback);
            }
            else
            { 
                this.rtfPrint.Text = "";
                this.ClearRtfPrint();
            }
        }

        /// <summary>
        /// Hooks port_DataReceived_1 to the port. Each call adds another subscription and, under
        /// Mono, another polling thread, so repeated calls deliver each chunk more than once.
        /// </summary>
        private void StartDataEvent()
        {
            this._serialPort.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived_1); 

            // Mono löst DataReceived nie aus: dort fragt ein Hintergrund-Thread den offenen Port ab
            // und ruft den Handler auf, wenn Daten da sind, wie es das Ereignis täte.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // Checks the port every 50 ms until the form is disposed. Exceptions in a pass are
                // dropped so that polling goes on.
                Thread poll = new Thread(() =>
                {
                    while (!IsDisposed)
                    {
                        try
                        {
                            if (_serialPort.IsOpen && _serialPort.BytesToRead > 0)
                            {
                                port_DataReceived_1(_serialPort, null);
                            }
                        }
                        catch (Exception) { }
                        Thread.Sleep(50);
                    }
                });
                poll.IsBackground = true;
                poll.Start();
            }
        }

        /// <summary>
        /// Starts a session with a newly found clock. It sends the init frame and waits up to 5
        /// seconds for the reply, then checks the serial number online. After that it asks whether
        /// to do a remote knock-off (and for DE, IT and US a category). On every failure or refusal
        /// it goes back to WarteBG. The knock-off itself starts later, in DoWithData.
        /// </summary>
        private void TfaInit()
        {
            if (this.InvokeRequired)
            {
                TfaInitCallback TICallBack = new TfaInitCallback(TfaInit);
                this.Invoke(TICallBack);
            }
            else
            { 

                // Knock-off mode stays off during the init exchange, so data seen now cannot
                // trigger DoAbschlag.
                bIsTfa = false;
                this.ClearVars();
                this.ClearBgInfo();
                this.StopReadBgTimer();
                // The read timer sets bReadBgTimeOut after 5000 ms; it bounds the wait loop below.
                this.StartReadBgTimer(5000); // maximal 5 sekunden warten bis Testdaten empfangen sind

                // Info für panelTS anzeigen SHOW INFO
                sShowInfo = "CLOCKFOUND";
                this.ShowInfoPanel(_cLang.sClockFound + "...");

                this.tsBg.ForeColor = Color.Orange;
                this.tsBg.Text = this._cLang.sClockInit + "...";
                this.lblMcStatus.Text = this._cLang.sClockInit + "...";
                this.lblMcStatus.ForeColor = Color.Orange;
                this.pbMc.Image = this.ilInfo.Images[15];
                SendTfaInit();

                sShowInfo = "CLOCKINIT";
                this.ShowInfoPanel(_cLang.sClockInit + "...");

                // Busy-waits on the UI thread while DoWithData fills sRecv through queued
                // BeginInvoke calls. DoEvents is what lets those calls run.
                while (sRecv.IndexOf(Encoding.Default.GetString(by_SCHLN)) == -1 && !bReadBgTimeOut)
                {
                    Application.DoEvents();
                }

                if (bReadBgTimeOut)
                {
                    // timeout
                    MessageBox.Show(_cLang.sErrorClockInit, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    SetStatusBg(false);
                    this.Cursor = Cursors.Default;
                    this.WarteBG();
                    return;
                }

                this.StopReadBgTimer();

                string sERR = string.Empty;
                // CheckBgKey looks only at comBuffer, that is, the last chunk received, not the
                // whole reply.
                if (this.CheckBgKey(this.comBuffer, out sERR) == false)
                {
                    this.SetStatusBg(false);
                    this.Cursor = Cursors.Default;
                    this.WarteBG();

                    // SN-ERR means the server rejected the serial number and shows the serial
                    // number dialog. SERVERERROR means the check itself failed and shows the
                    // server error form.
                    if (sERR != "SN-OK")
                    {
                        if (sERR == "SN-ERR")
                        {
                            using (frmSerNoError frmSerNoError = this.frmSerNoError = new frmSerNoError(this))
                            {
                                DialogResult result = this.frmSerNoError.ShowDialog();
                                this.mb = null;
                            }
                        }
                        else
                        {
                            m_StopTimeSe = string.Empty;
                            ShowFrmServerError();
                        }
                    }
                  
                    this.SetStatusBg(false);
                    this.Cursor = Cursors.Default;
                    this.WarteBG();
                    return;
                }
                else
                {
                    this.SetStatusBg(true);
                    Thread.Sleep(500);
                    this.HideInfoPanel();

                    // The flag stays off while the dialogs are open, so a 0x8C that arrives
                    // meanwhile does not start DoAbschlag.
                    bIsTfa = false;

                  
                    this.CheckTimeZone();

                    // this.mb holds the open dialog so other code can reach it while it is modal.
                    // Any answer other than Yes ends the session.
                    using (frmPcPlus mb = this.mb = new frmPcPlus(this))
                    {
                        DialogResult result = mb.ShowDialog();
                        this.mb = null;
                        if (result == DialogResult.Yes)
                        {
                            // From here on, DoWithData reacts to 0x8C by calling DoAbschlag.
                            bIsTfa = true;
                            // Kategorieauswahl
                            if (this.sSelClockLang == "DE" || this.sSelClockLang == "IT" || this.sSelClockLang == "US")
                            {
                                using (frmSelCategory frmSelCategory = this.frmSelCat = new frmSelCategory(this))
                                {
                                    result = this.frmSelCat.ShowDialog();
                                    frmSelCat = null;
                                }
                            }
                        }
                        else
                        {
                            this.WarteBG();
                            return;
                        }
                    }

                    // Abschlagzeichen erfolgt dann in DoWithData
                    sShowInfo = "MSGKNOCKOFF";
                    this.ShowInfoPanel(_cLang.sMsgKnockoff, false, false);
                }
            }
        }
   
        /// <summary>
        /// Confirms the knock-off to the clock and waits for its 0x86 reply, then sends the time.
        /// If the time cannot be sent, an error box appears, and its second part depends on whether
        /// solroza.Satz2 already holds records.
        /// </summary>
        private void DoAbschlag()
        {
            // Abschlag wurde durchgeführt
            sRecvLineCom = "";

            // Five-byte frame: ARSTATUS, ESA, ARNOT twice, then TERM. It is written straight to
            // the port with no IsOpen check.
            byte[] bAbschlag = new byte[5];
            bAbschlag[0] = Convert.ToByte(ARSTATUS);
            bAbschlag[1] = Convert.ToByte(ESA);

            bAbschlag[2] = Convert.ToByte(ARNOT);
            bAbschlag[3] = Convert.ToByte(ARNOT);
            bAbschlag[4] = Convert.ToByte(TERM);

            _serialPort.Write(bAbschlag, 0, bAbschlag.Length);

            // wait for response
            this.HideInfoPanel();
            // sRecvLineCom was emptied above, so only a chunk received after this write can end
            // the wait. Closing the form (bWantClose) also ends it.
            while (sRecvLineCom.IndexOf("86") == -1 && !bWantClose)
            {
                Application.DoEvents();
            }

            if (bWantClose)
            {
                // Abbruch
                return;
            }

            // BG bestätigt Abschlag 0x86

            // "Zeitnachricht senden"
            bWaitForTime = true;
            // bWaitForTime is set before sending; DoPrint clears it again.
            if (!this.SendZeit())
            {
                HideInfoPanel();
                string sErr = _cLang.sErrorSystemTime + "\r\n\r\n";
                if (solroza.Satz2.Count > 0)
                {
                    sErr += this._cLang.sErrorReadTimeOut2Clock;
                }
                else
                {
                    sErr += this._cLang.sErrorReReadClock;
                }
                ShowMsgBox(sErr);
            }
        }

        /// <summary>
        /// Reads the clock list that follows the time message and turns it into the PDF. It waits
        /// for the 0x90 end byte, checks the list's language from its title line, marks the header
        /// as a remote knock-off, fetches the knock-off time and, for long lines, signature data,
        /// then calls CreatePdfFile. Every failure path clears the session and returns to WarteBG.
        /// </summary>
        private void DoPrint()
        {
            if (this.InvokeRequired)
            {
                // DoPrint again on the UI thread
                DoPrintCallback DPcallback = new DoPrintCallback(DoPrint);
                this.Invoke(DPcallback);
            }
            else
            {
            
                if (!bIsTfa)
                {
                    StopTimerUhrenstreifen();
                    gbPrint.Visible = false;
                    return;
                }

                // The print button stays off until the list is complete.
                this.tsbPrintPrint.Enabled = false;
                
                // error 3.0.5.0
                // hack ZEITMELDUNG wird vorzeitig gelöscht, dadurch springt als
                // infoladebalken an dieser Stelle an - ist aber nicht erwünscht
                bWaitForTime = false;

                SetFormSize(true);
                gbPrint.Visible = true;
                // sRecv is turned into hex text and searched for "90", the end byte, on each pass
                // of the loop.
                string sFull = _cHelp.StringToHex(sRecv);
            
                sShowInfo = "LISTREAD";
                ShowInfoPanel(_cLang.sListRead + "...");
       
                // _bDoPrint turns false either when the timer fires after 2 seconds without data
                // or when 0x90 arrives. Only the first case, with no "90" yet, is a timeout.
                while (sFull.IndexOf("90") == -1 && !bWantClose)
                {
                    sFull = _cHelp.StringToHex(sRecv);
                
                    // 3.0.5.0 - 90 bei Sens 2 noch nicht da (Uhren sens 1 hat das Ende 90, Print 1 00 5E rein(Beende Uhrenstreifen)
                    if (!_bDoPrint && sFull.IndexOf("90") == -1) 
                    {
                        StopTimerUhrenstreifen();
                        HideInfoPanel();
                        string sErr = _cLang.sErrorReadTimeOut + Environment.NewLine + Environment.NewLine;
                        if (solroza.Satz2.Count > 0)
                        {
                            sErr += _cLang.sErrorReadTimeOut2Clock;
                        }
                        else
                        {
                            sErr += this._cLang.sErrorReReadClock;
                        }
                        this.ClearVars();
                        this.ClearBgInfo();
                        this.WarteBG();
                        MessageBox.Show(sErr, _cLang.sTimeout.ToUpper(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                
                    Application.DoEvents();
                }

                StopTimerUhrenstreifen();
                HideInfoPanel();

                if (bWantClose)
                {
                    return;
                }

                // Reached only when the list is complete, because the loop exits on "90" or on
                // bWantClose, and bWantClose has already returned.
                if (sFull.IndexOf("90") > -1)
                {
                    // PRINT: -> END
                    this.tsbPrintPrint.Enabled = true;
                
                    bHaveSave = false;

                    string sCheck = "";
                    // Line index 1 of the printout is the list title. It is compared, in upper
                    // case, with the clockroll field name of the selected language.
                    sCheck = this.rtfPrint.Lines[1].Trim().ToUpper();
                    this._cLang.GetNeededField(_sSelClockLang);

                    string sUhren = this._cLang.sFieldClockroll.ToUpper();
                    string sCheckLang = "";
                    string sNewLang = "";

                    // A title of another supported language (DE, PT, HU, IT) offers to switch
                    // _sSelClockLang; an unknown title ends with a not-supported message.
                    if (sCheck != sUhren)
                    {
                        switch (sCheck)
                        {
                            case "UHRENSTREIFEN":
                                sCheckLang = "DE";
                                sNewLang = this._cLang.sDe;
                                break;
                            case "LISTAGEM RESULTADOS":
                                sCheckLang = "PT";
                                sNewLang = this._cLang.sPt;
                                break;
                            case "VERSENYLISTA":
                                sCheckLang = "HU";
                                sNewLang = this._cLang.sHu;
                                break;
                            case "LISTA ARRIVI":
                                sCheckLang = "IT";
                                sNewLang = this._cLang.sIt;
                                break;
                            default:
                                sCheckLang = "ERR";
                                sNewLang = "";
                                break;
                        }

                        if (sCheckLang == "ERR")
                        {
                            MessageBox.Show(this._cLang.sClockNotSupported, this._cLang.sError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.ClearVars();
                            this.ClearBgInfo();
                            this.WarteBG();
                            return;
                        }

                        DialogResult drLang = MessageBox.Show(String.Format(this._cLang.sClockLangChange, sNewLang), this._cLang.sQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drLang == DialogResult.Yes)
                        {
                            this._sSelClockLang = sCheckLang;
                            // After the user accepts, the title counts as a match, so processing
                            // continues with the new language. sUhren was built from the old
                            // language.
                            sCheck = sUhren;
                        }
                        else
                        {
                            this.ClearVars();
                            this.ClearBgInfo();
                            this.WarteBG();
                            return;
                        }
                    }
                
                    // Each line equal to the title gets the remote knock-off text added; the lines
                    // are copied into a new array because rtfPrint.Lines gives a copy.
                    if (sCheck == sUhren)
                    {
                        this.bWithSignatur = false;

                        string[] sHeader = new string[this.rtfPrint.Lines.Length];
                        //headerzeile und headertext in rtfPrint mit Fernabschlag ergänzen
                        for (int iHd = 0; iHd < this.rtfPrint.Lines.Length; iHd++)
                        {
                            sHeader[iHd] = this.rtfPrint.Lines[iHd];
                            if (sHeader[iHd].ToUpper() == sUhren)
                            {
                                sHeader[iHd] = sHeader[iHd] + " - " + _cLang.sFieldRemoteKnockoff;
                            }

                            // signatur für MemberPlus - muss vollständig namentlich sein
                            if (iHd == 4 && sHeader[iHd].Length > 75) // brutto: 75 Zeichen
                            {
                                // A line at index 4 longer than 75 characters means a full name is
                                // printed, so signature data are fetched below.
                                bWithSignatur = true;
                            }
                        }

                        rtfPrint.Clear();
                        rtfPrint.Lines = sHeader;

                        // HoleAbschlagZeit must succeed before a PDF is built; otherwise the print
                        // view is hidden and the session reset.
                        if (!this.HoleAbschlagZeit())
                        {
                            this.rtfPrint.Clear();
                            gbPrint.Visible = false;
                            string sErr = _cLang.sErrorOccurred + "\r\n\r\n";
                            if (solroza.Satz2.Count > 0)
                            {
                                sErr += this._cLang.sErrorReadTimeOut2Clock;
                            }
                            else
                            {
                                sErr += this._cLang.sErrorReReadClock;
                            }
                            ShowMsgBox(sErr);
                            this.ClearVars();
                            this.ClearBgInfo();
                            this.WarteBG();
                            return;
                        }

                        // hole Daten für Memberplus-Signatur
                        if (bWithSignatur)
                        {
                            // Hungarian lists use their own signature reader; sFlugTagMon is
                            // filled only in the signature case.
                            if (_sSelClockLang != "HU")
                            {
                                HoleSignaturDaten();
                            }
                            else
                            {
                                HoleSignaturDatenUngarn();
                            }
                            sFlugTagMon = GetFlugMonat();
                        }

                        // ALLES DA - PDF-FErnabschlag erstellen

                        string sResPdf = this.CreatePdfFile();
                        // CreatePdfFile answers "-1" for an error, "SAME" or "SNERR" for cases
                        // that need a new reading, and anything else for success. Only success
                        // writes the W file and keeps the session data. For example, "SAME" leaves
                        // again true, so the data and solroza are reset.
                        bool again = true;
                        if (sResPdf != "-1")
                        {
                            if (sResPdf != "SAME")
                            {
                                if (sResPdf != "SNERR")
                                {
                                    ErstelleWDatei();
                                    again = false;
                                }
                                else
                                {
                                    again = true;
                                    using (frmSerNoError frmSerNoError = this.frmSerNoError = new frmSerNoError(this))
                                    {
                                        DialogResult result = this.frmSerNoError.ShowDialog();
                                        this.mb = null;
                                    }
                                }
                            }

                            // solroza is replaced by a new instance so the next reading starts
                            // with empty record lists.
                            if (again)
                            {
                                ClearVars();
                                ClearBgInfo();
                                solroza = null;
                                solroza = new clsSolroza();
                                WarteBG();
                                return;
                            }
                        }
                        else
                        {
                            string sErr = _cLang.sErrorOccurred + "\r\n\r\n";
                            if (solroza.Satz2.Count > 0)
                            {
                                sErr += this._cLang.sErrorReadTimeOut2Clock;
                            }
                            else
                            {
                                sErr += this._cLang.sErrorReReadClock;
                            }
                            ShowMsgBox(sErr);
                            this.ClearVars();
                            this.ClearBgInfo();
                            this.WarteBG();
                            return;
                        }
                    }
                    else
                    {
                        // Reached when the title still differs from the clockroll field name after
                        // the language check.
                        this.rtfPrint.Clear();
                        gbPrint.Visible = false;
                        string sFehler = this._cLang.sErrorOccurred + "\r\n\r\n";
                        if (solroza.Satz2.Count > 0)
                        {
                            sFehler += this._cLang.sErrorReadTimeOut2Clock;
                        }
                        else
                        {
                            sFehler += this._cLang.sErrorReReadClock;
                        }
                        ShowMsgBox(sFehler);
                        this.ClearVars();
                        this.ClearBgInfo();
                        this.WarteBG();
                    }



                }


            }
        }       

        /// <summary>
        /// Checks the reply to the init frame. A 15-byte reply carries the serial number, which is
        /// sent to the server: "OK" passes, "NO" rejects it (SN-ERR) and reports it through
        /// SendeSernoErrAnSolroza, and any other answer gives SERVERERROR. Replies of any other
        /// length pass with SN-OK.
        /// </summary>
        private Boolean CheckBgKey(byte[] cb, out string sERR)
        {
            sERR = "SN-OK";

            string xString = string.Empty;
            string yString = string.Empty;
            string sFound = string.Empty;
            byte[] byFind = null;
            byte[] byResult = null;
            int iPos = -1;
            Boolean bReturn = false;

            // The bytes are decoded with the system's default code page, so each byte becomes one
            // character for the index search below.
            string zString = Encoding.Default.GetString(cb);

            //Wert (ASCI) die nach der 0x80 steht
            //80 für EOA (Ende of auswertung)
            byFind = Encoding.Unicode.GetBytes("\0x80");
            sFound = Encoding.Default.GetString(byFind);
            iPos = zString.IndexOf(sFound);
            // Takes the single character after the found marker.
            yString = zString.Substring(iPos + 1, 1);
            byResult = Encoding.Default.GetBytes(yString);

            if (byResult != null)
            {
                // Ende einer Auswertung
                byte[] byte_GS = { 165 };
                int iFound = byResult[0];
                int iTest = byte_GS[0];
                bReturn = true;

                if (cb.Length == 15)
                {
                    string Endres = _cHelp.ByteArrayToString(cb);
                    string xi = string.Empty;
                    //Seriennummer: BG ohne STX,Space und 3 nn
                    xi = Endres.Substring(5);

                    // Needs the network; the answer is compared without regard to case.
                    string sChkResult = _cNet.CheckSerNoOnline(xi);
                    if (sChkResult.ToUpper() != "OK")
                    {
                        bReturn = false;
                        sERR = "SN-ERR";
                        if (sChkResult.ToUpper() == "NO")
                        {
                            SendeSernoErrAnSolroza(xi);
                        }
                        else { sERR = "SERVERERROR"; }
                    }

                }
            }
            else
            {
                bReturn = false;
            }

            return bReturn;

        }

        /// <summary>
        /// Builds the six-byte init frame PON_RESULT, PCFERNABSCHLAG, ARNOT three times, TERM and
        /// writes it straight to the port, with no IsOpen check.
        /// </summary>
        private void SendTfaInit()
        {
            byte[] send = new byte[6];
            send[0] = (byte)Convert.ToByte(PON_RESULT);
            send[1] = (byte)Convert.ToByte(PCFERNABSCHLAG);
            send[2] = (byte)Convert.ToByte(ARNOT);
            send[3] = (byte)Convert.ToByte(ARNOT);
            send[4] = (byte)Convert.ToByte(ARNOT);
            send[5] = (byte)Convert.ToByte(TERM);

            _serialPort.Write(send, 0, send.Length);


            // The frame is also added as hex to the debug text box, next to the received lines.
            richTextBox1.Text = richTextBox1.Text + Environment.NewLine + _cHelp.ByteArrayToHexString(send);
        }

        /// <summary>
        /// Sends the current time to the clock after the knock-off. It first contacts the time
        /// server. If the send-time timer has not fired, it sends the time frame twice, one second
        /// apart, built as 0x85, six time bytes, 0x0D, checksum, 0x84. It returns false on a
        /// timeout, on close, when GetZeitArr fails or when an exception occurs.
        /// </summary>
        private bool SendZeit()
        {
            ShowInfoPanel(this._cLang.sTimeSync);
      
            // ECHO-Serverzeit holen
            if (_iUsedTimeServer < 0)
            { this._iUsedTimeServer = 0; }

            // A negative server index is set to 0 first, so ntpSvr is always read from its first
            // entry or a later one.
            this.sntp = new clsSNTPClient(ntpSvr[_iUsedTimeServer]);
            try
            {
                this.sntp.Connect(6000, true);
                sntp = null;

                // Arms the send-time timeout; DoWithData drops incoming data once bSendTimeTimeOut
                // is set.
                this.StartSendTimeTimer(iSendTimeTimeOut);

                DateTime dtCheck = DateTime.Now;

                // Spins, letting the UI run, until DateTime.Now moves past the stored value, that
                // is, for at least one clock tick.
                while (dtCheck == DateTime.Now)
                {
                    Application.DoEvents();
                }

                if (bSendTimeTimeOut)
                {
                    // Timeout: bSendTimeTimeOut
                    return false;
                }

                StopSendTimeTimer();


                if (bWantClose)
                {
                    return false;
                }

                // GetZeitArr is called again for each of the two sends, so the second frame
                // carries the time at its own sending, about a second later.
                for (int iN = 0; iN < 2; iN++)
                { 
                    string[] sArr = this.GetZeitArr();
                    if (sArr[0] == "-1")
                    {
                        return false;
                    }
                    //sende zeit
                    this.SendHexData("85");
                    // sArr[0] to sArr[5] are seconds, minutes, hours, day, month and two-digit
                    // year, each as hex text.
                    for (int i = 0; i < 6; i++)
                    {
                        // sende Sek. Min. Std. Tag Monat Jahr
                        this.SendHexData(sArr[i]);
                    }

                    this.SendHexData("0D"); // immer 0D
                    this.SendHexData(sArr[6]); // Prüfsumme
                                               // sende (0x84)
                    this.SendHexData("84");

                    if (iN == 0)
                    {
                        Thread.Sleep(1000);

                        dtCheck = DateTime.Now;
                        while (dtCheck == DateTime.Now)
                        {
                            Application.DoEvents();
                        }
                    }
                }

                if (bWantClose)
                {
                    return false;
                }
                
                HideInfoPanel();

                return true;
            }
            catch (Exception ex)
            {
                HideInfoPanel();
                this.WriteLog(ex.Message, "SENDZEIT");
                return false;
            }
        }   

        /// <summary>
        /// Builds the seven hex strings of the time frame from the current UTC time converted to
        /// the chosen zone. For PT and IT with bMustCalc it adds iStundenDiff hours. Any error
        /// returns the single entry "-1", which SendZeit checks.
        /// </summary>
        private string[] GetZeitArr()
        {
            try
            { 
                // lokale Zeit
                System.DateTime dtLocal = System.DateTime.Now;

                System.TimeZoneInfo local = null;
                
                // get Timezone local - check for bunndesland in AT (Vienne crashed)
                try
                {
                    // Outside US and CA the zone comes from sTimeZoneId. US and CA use the zone
                    // picked by the user, or the system's own zone when none is picked. A zone
                    // that cannot be found falls back to the local zone in the catch.
                    if (_sSelClockLang != "US" && _sSelClockLang != "CA")
                    {
                        local = System.TimeZoneInfo.FindSystemTimeZoneById(this.sTimeZoneId);
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(this.sTimeZoneSelected) || String.IsNullOrWhiteSpace(this.sTimeZoneSelected))
                        {
                            local = System.TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfo.Local.Id);
                        }
                        else
                        {
                            local = System.TimeZoneInfo.FindSystemTimeZoneById(this.sTimeZoneSelected);
                        }
                    }
                    
                }
                catch (Exception ex2)
                {
                    // if local timezone does not exists => set it to default, otherwise it crashes
                    local = System.TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfo.Local.Id);       
                }

                System.DateTime dtUtcNow = System.DateTime.UtcNow;
                
                // UtcNow is converted, not Now, so the result follows the chosen zone whatever the
                // PC's zone is.
                System.DateTime dtZoneTime = System.TimeZoneInfo.ConvertTimeFromUtc(dtUtcNow, local);

                Int32 iJahr = 0;
                Int32 iChecksum;
                
                DateTime dtSendTime;
                // The hour offset goes onto dtLocal too, so the time shown in txtSendTime matches
                // what is sent.
                if (_sSelClockLang == "PT" && bMustCalc || _sSelClockLang == "IT" && bMustCalc)
                {
                    TimeSpan ts = new TimeSpan(0, iStundenDiff, 0, 0);
                    dtLocal = dtLocal.Add(ts);
                    dtSendTime = dtZoneTime.Add(ts);
                }
                else
                {
                    dtSendTime = dtZoneTime;
                }



                sDebugSendTime = dtUtcNow.ToString();
                

                string[] sTime = new string[7];
                // The last two digits of the year as a number; for example, a year ending in 24
                // gives 24, which is sent as "18".
                iJahr = Convert.ToInt32(dtSendTime.Year.ToString().Substring(2, 2));
                this.txtSendTime.Text = dtLocal.ToString();
                //...(3) Sekunde
                sTime[0] = dtSendTime.Second.ToString("X2");
     
                //...(4) Minute
                sTime[1] = dtSendTime.Minute.ToString("X2");

                //...(5) Stunde
                sTime[2] = dtSendTime.Hour.ToString("X2");

                //...(6) Tag
                sTime[3] = dtSendTime.Day.ToString("X2");
                //...(7) Monat
                sTime[4] = dtSendTime.Month.ToString("X2");
                //...(8) Jahr
                sTime[5] = iJahr.ToString("X2");

                sTime[6] = "0";
                // The checksum is the plain sum of the six values. For example, 30 s, 15 min, 12
                // h, day 24, month 6 and year 24 give 111, sent as "6F". X2 only sets a minimum
                // width, so a sum above 255 gives three digits.
                iChecksum = (dtSendTime.Second +
                      dtSendTime.Minute +
                      dtSendTime.Hour +
                      dtSendTime.Day +
                      dtSendTime.Month +
                      iJahr);

                sDebugSendTime = dtSendTime.Second.ToString() + "." +
                                 dtSendTime.Minute.ToString() + "." +
                                 dtSendTime.Hour.ToString() + "." +
                                 dtSendTime.Day.ToString() + "." +
                                 dtSendTime.Month.ToString() + "." +
                                 iJahr.ToString();

                sTime[6] = iChecksum.ToString("X2");
                return sTime;
            }
            catch (Exception ex)
            {
                this.WriteLog(ex.Message, "GETZEITARR");
                return new string[] { "-1" };

            }
        }

        /// <summary>
        /// Shows an OK box whose title and icon follow typ, compared without regard to case. Any
        /// value other than ERROR, QUESTION, EXCLAMATION or WARNING gives the information style.
        /// </summary>
        public void ShowMsgBox(string msg, string typ = "ERROR")
        {
            MessageBoxIcon mbi;
            string sText = "";
            switch (typ.ToUpper())
            {
                case "ERROR":
                    sText = this._cLang.sError;
                    mbi = MessageBoxIcon.Error;
                    break;
                case "QUESTION":
                    sText = this._cLang.sQuestion;
                    mbi = MessageBoxIcon.Question;
                    break;
                case "EXCLAMATION":
                    sText = this._cLang.sAchtung;
                    mbi = MessageBoxIcon.Exclamation;
                    break;
                case "WARNING":
                    sText = this._cLang.sWarning;
                    mbi = MessageBoxIcon.Warning;
                    break;
                default:
                    sText = this._cLang.sInformation;
                    mbi = MessageBoxIcon.Information;
                    break;
            }

            MessageBox.Show(msg, sText, MessageBoxButtons.OK, mbi);
        }

        /// <summary>
        /// Appends an entry to the log file, creating the folder and, on first use, the file with a
        /// header line. Each entry is a date and time line followed by the tag and the message.
        /// </summary>
        public void WriteLog(string msg, string what)
        {
            string logfile = Path.Combine(this._LOGPATH, this._LOGFILE);
            string mytext = "";

            // prüfen ob Verzeichnis vorhanden
            if (!Directory.Exists(this._LOGPATH))
            {
                Directory.CreateDirectory(this._LOGPATH);
            }

            string dateTime = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();

            // The tag is upper-cased and padded to 12 characters, for example "SENDZEIT" plus four
            // spaces, so messages line up in a column.
            mytext = String.Format("{0, -12}{1}", what.ToUpper(), msg);
            mytext = dateTime + Environment.NewLine + mytext;

            // prüfen ob Datei existiert, falls nicht mit entsprechendem Header erstellen
            if (!File.Exists(logfile))
            {
                // The using closes the handle from File.Create at once, so the StreamWriter below
                // can open the same file.
                using (File.Create(logfile))
                  { mytext = this._LOGFILE + ": Erstellt am " + DateTime.Now.ToShortDateString() + " um " + DateTime.Now.ToLongTimeString() + Environment.NewLine + Environment.NewLine + mytext;}
            }

            // A failed write is dropped without notice, so logging never raises an error from
            // within other catch blocks.
            try
            {
                using (StreamWriter colFile = new StreamWriter(logfile, true))
                { colFile.WriteLine(mytext);
                    }
            }
            catch (Exception ex)
            {
                // nix zu machen
            }
        }


        #endregion
    }
}
