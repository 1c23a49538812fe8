/*
 * Reads a clock printout held line by line in rtfPrint and turns it into shared form fields, a
 * list of pigeon rows and a PDF; the column layout of each line depends on the clock language in
 * _sSelClockLang. HoleAbschlagZeit stores the basketing and knockoff lines, and HoleSignaturDaten
 * or HoleSignaturDatenUngarn fill taube and set sTagErsteTaube. GetFlugMonat combines those into
 * sFlugDatum, which CreatePdfFile needs for the week part of the file name. CreatePdfFile decodes
 * sRecvPrintHex page by page, writes the PDF under _PATH2WD, copies it to a dated file and records
 * its path in sUhrenstreifen, which SendeMailAnRv checks before mailing. The three mail methods
 * share timerMail and bMailTimeOut through StartMailTimer and StopMailTimer, and poll until the
 * mail is sent, fails or times out.
 */
namespace DorvaVo
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public partial class MainForm : Form
	{
		#region Private Methods
		/// <summary>
		/// Works out the two-digit flight month from the day of the first pigeon (sTagErsteTaube)
		/// and the day and month in sPrintAnschlag. It also writes sFlugDatum as a side effect. It
		/// returns "-1" when no first-pigeon day is known and "XX" when either day parses to zero
		/// or fails to parse. So sPrintAnschlag must already hold the basketing line from
		/// HoleAbschlagZeit.
		/// </summary>
		private string GetFlugMonat()
		{
			// The check covers null, empty and blank values alike; callers treat "-1" as "no
			// pigeon day found yet".
			if (String.IsNullOrEmpty(sTagErsteTaube) || String.IsNullOrWhiteSpace(sTagErsteTaube))
			{               
				return "-1";
			}

			int iTagErsteTaube = 0;
			int iTagAnschlag = 0;
			int iMonatAnschlag = 0;
			string sMonatFlug = "";

			try
			{
                // By default sPrintAnschlag is read day first: the day is at positions 0-1 and the
                // month at 3-4. A failed TryParse leaves the value at 0, which later leads to
                // "XX".
                if (_sSelClockLang != "EG" && _sSelClockLang != "US" && _sSelClockLang != "CA" && _sSelClockLang != "HU")
                {
                    Int32.TryParse(sTagErsteTaube, out iTagErsteTaube);
                    Int32.TryParse(sPrintAnschlag.Substring(0, 2), out iTagAnschlag);
                    Int32.TryParse(sPrintAnschlag.Substring(3, 2), out iMonatAnschlag);
                }
                else
                {
                    // EG, US and CA store the month first, so day and month swap places against
                    // the default layout.
                    if (_sSelClockLang != "HU")
                    {
                        Int32.TryParse(sTagErsteTaube, out iTagErsteTaube);
                        Int32.TryParse(sPrintAnschlag.Substring(3, 2), out iTagAnschlag);
                        Int32.TryParse(sPrintAnschlag.Substring(0, 2), out iMonatAnschlag);
                    }
                    else
                    {
                        // HU uses the same month-first order, but both fields are shifted three
                        // characters to the right: the month is at 3-4 and the day at 6-7.
                        Int32.TryParse(sTagErsteTaube, out iTagErsteTaube);
                        Int32.TryParse(sPrintAnschlag.Substring(3+3, 2), out  iTagAnschlag);
                        Int32.TryParse(sPrintAnschlag.Substring(0+3, 2), out iMonatAnschlag);
                    }
                }

                // Both days must be positive. A zero here means unparsable text or a literal 0,
                // and the method answers "XX" without touching sFlugDatum.
                if (iTagErsteTaube > 0 && iTagAnschlag > 0)
				{
					// A first-pigeon day smaller than the basketing day means the arrival fell in
					// the next month. For example, basketing on day 28 of month 12 with a first
					// pigeon on day 2 gives 12 % 12 + 1 = 1. An equal or larger day keeps the
					// month.
					if (iTagErsteTaube < iTagAnschlag)
					{
						// Wir sind im nächsten Monat, nach Dezember im Januar
						iMonatAnschlag = iMonatAnschlag % 12 + 1;
					}
					// The month is zero-padded so that month 1 becomes "01".
					if (iMonatAnschlag < 10)
					{
						sMonatFlug = "0" + iMonatAnschlag.ToString();
					}
					else
					{
						sMonatFlug = iMonatAnschlag.ToString();
					}
					// The shared sTagErsteTaube is overwritten with its padded form, so "2"
					// becomes "02" for every later reader.
					if (iTagErsteTaube < 10)
					{
						sTagErsteTaube = "0" + iTagErsteTaube.ToString();
					}
				}
				else
				{
					return "XX";
				}

				// The year always comes from the current system date, even when the month wrapped
				// from 12 to 1. Example: "02" and "01" give "02.01." followed by the current year.
				sFlugDatum = sTagErsteTaube + "." + sMonatFlug + "." + DateTime.Now.Year.ToString();

				return sMonatFlug;
			}
			catch (Exception ex)
			{
				// Any exception, for example a Substring on an sPrintAnschlag shorter than the
				// needed columns, is logged under GETFLUGMONAT and passed on to the caller.
				WriteLog(ex.Message, "GETFLUGMONAT");
				throw;
			}
		}

		/// <summary>
		/// Same month calculation as the parameterless version, but the basketing day and month
		/// come from the caller as text instead of from sPrintAnschlag.
		/// </summary>
		private string GetFlugMonat(string anTag, string anMonat)
		{
			if (String.IsNullOrEmpty(sTagErsteTaube) || String.IsNullOrWhiteSpace(sTagErsteTaube))
			{
				return "-1";
			}

			int iTagErsteTaube = 0;
			int iTagAnschlag = 0;
			int iMonatAnschlag = 0;
			string sMonatFlug = "";

			try
			{
				// Unlike the other overload, this one does not zero-pad sTagErsteTaube. A
				// one-digit day therefore stays one digit in sFlugDatum.
				Int32.TryParse(sTagErsteTaube, out iTagErsteTaube);
				Int32.TryParse(anTag, out iTagAnschlag);
				Int32.TryParse(anMonat, out iMonatAnschlag);
				// Returns "XX" when either day is zero or unparsable; in that case sFlugDatum
				// keeps its previous value.
				if (iTagErsteTaube > 0 && iTagAnschlag > 0)
				{
					if (iTagErsteTaube < iTagAnschlag)
					{
						// Wir sind im nächsten Monat, nach Dezember im Januar
						iMonatAnschlag = iMonatAnschlag % 12 + 1;
					}
					if (iMonatAnschlag < 10)
					{
						sMonatFlug = "0" + iMonatAnschlag.ToString();
					}
					else
					{
						sMonatFlug = iMonatAnschlag.ToString();
					}
				}
				else
				{
					return "XX";
				}

				// sFlugDatum is built as day.month.year, with the year taken from the current
				// date.
				sFlugDatum = sTagErsteTaube + "." + sMonatFlug + "." + DateTime.Now.Year.ToString();

				return sMonatFlug;
			}
			catch (Exception ex)
			{
				WriteLog(ex.Message, "GETFLUGMONAT");
				throw;
			}
		}

		/// <summary>
		/// Reads the Hungarian printout layout from rtfPrint into taube and counts each added row
		/// in iEinTauben. The first-pigeon day and month are captured only while sTagErsteTaube is
		/// still empty, so the caller must clear it before a new read.
		/// </summary>
		private Boolean HoleSignaturDatenUngarn()
		{
			try
			{
				// Column of the two-digit first-pigeon day in HU rows; the month sits three
				// columns earlier, at 34.
				int iField = 37;
				string sLine = "";
				int iNum = 0;
				int iCountLines = rtfPrint.Lines.Length;
                // This sets the shared full-row length to 78. HoleSignaturDaten reuses the field
                // for the DE layout, which does not set it itself.
                iLenTaubenStr = 78;

                string sSignatur = "";
				string sRfg = "";
				string sRing = "";
				string sAnkunft = "";
				string sEl = "";
				string sStatus = "";
				string sTeamUng = "";

				for (int i = 0; i < iCountLines; i++)
				{
					sLine = rtfPrint.Lines[i];
					iNum = 0;

					sSignatur = "";
					sRfg = "";
					sRing = "";
					sAnkunft = "";
					sEl = "";
					sStatus = "";
					sTeamUng = "";

					// Only lines of at least 76 characters are taken as pigeon rows. That length
					// covers the status column at 62, the last fixed column read below.
					if (sLine.Length > 75) // Komplette Zeile
					{
						// A pigeon row starts with a positive number in its first four characters;
						// headers and text lines parse to 0 and are skipped.
						Int32.TryParse(sLine.Substring(0, 4), out iNum);
						if (iNum > 0)
						{
							// Only row number 1 supplies the first-pigeon day and month, and only
							// if no earlier read has set them.
							if (sTagErsteTaube == "" && iNum == 1)
							{
								sTagErsteTaube = sLine.Substring(iField, 2);

 								sMonatErsteTaube = sLine.Substring(iField - 3, 2);
							}

							// Fixed HU columns: rank 0-2, ring 13-32, arrival 41-48, el 50-57,
							// team 59-60 and status 62.
							sRfg = sLine.Substring(0, 3).Trim();
							sRing = sLine.Substring(13, 20).Trim();
							sAnkunft = sLine.Substring(41, 8).Trim();

							sEl = sLine.Substring(50, 8).Trim();
							sTeamUng = sLine.Substring(59, 2).Trim(); // neu Team
							sStatus = sLine.Substring(62, 1).Trim();

							// Only a full 78-character row carries the two-character signature at
							// its end. Shorter rows are still added, with an empty signature.
							if (sLine.Length == iLenTaubenStr)
							{
								sSignatur = sLine.Substring(sLine.Length-2);
							}

							taube.Add(new clsTauben()
							{
								rfg = sRfg,
								ring = sRing,
								el = sEl,
								ankunft = sAnkunft,
								signatur = sSignatur,
								status = sStatus,
								teamUngarn = sTeamUng
							});
							iEinTauben++;
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				WriteLog(ex.Message, "HOLESIGNATURDATENUNGARN");
				throw;
			}
		}

        /// <summary>
        /// Reads pigeon rows for all clock languages except the dedicated HU reader into taube and
        /// counts them in iEinTauben. Along the way it sets sTagErsteTaube and, for most languages,
        /// the two accepted full-row lengths. Column positions are fixed per language, except for
        /// IT, where the arrival time is located by its colon.
        /// </summary>
        private Boolean HoleSignaturDaten()
		{
			try
			{

				int iNum = 0;
				// Minimum line length for a row to be looked at: 75 by default, 64 for PT, 67 for
				// IT and 65 for DE.
				int iMinLen = 75;

				
					if (_sSelClockLang == "PT")
					{
						iMinLen = 64;
					}
					if (_sSelClockLang == "IT")
					{
						iMinLen = 67;
					}
					if (_sSelClockLang == "DE")
					{
						iMinLen = 65;
					}

					for (int i = 0; i < rtfPrint.Lines.Length; i++)
				{
					string sLine = rtfPrint.Lines[i];

					if (sLine.Length >= iMinLen) // Komplette Zeile
					{
						iNum = 0;
						if (sLine.Length > 4)
						{
							// A positive number in the first four characters marks a pigeon row;
							// anything else parses to 0 and the line is skipped.
							Int32.TryParse(sLine.Substring(0, 4), out iNum);

							if (iNum > 0)
							{
								#region Tauben
								// Column of the two-digit first-pigeon day, together with the two
								// row lengths that count as complete (with and without a trailing
								// signature).
								int iPosTagErsteTaube = 30;
								// DE has no case here, so iPosTagErsteTaube stays 30 and the two line
								// lengths keep their current values.
								switch(_sSelClockLang.ToUpper())
								{
									case "PT":
										iPosTagErsteTaube = 26;
										iLenTaubenStr = 79;
										iLenTaubenStrNot = 79;
										break;
									case "IT":
										iPosTagErsteTaube = 30;
										iLenTaubenStr = 79;
										iLenTaubenStrNot = 79;
										break;
									case "US":
										iPosTagErsteTaube = 34;
										iLenTaubenStr = 79;
										iLenTaubenStrNot = 86;
										break;
									case "CA":
										iPosTagErsteTaube= 34;
										iLenTaubenStr = 79;
										iLenTaubenStrNot = 86;
										break;
									case "HU":
										iPosTagErsteTaube = 37;
										iLenTaubenStr = 78;
										iLenTaubenStrNot = 85;
										break;
									case "EG":
										iPosTagErsteTaube = 34;
										iLenTaubenStr = 79;
										iLenTaubenStrNot = 86;
										break;
								}

								string sSignatur = "";
								string sRing = "";
								string sAnkunft = "";
								string sEl = "";
								string sRfg = "";
								string sStatus = "";
								string sRfgNot = "";

								// Extracts rank, ring, el, arrival and status at the fixed columns
								// of each layout. An unknown language matches no case and leaves
								// all fields empty.
								switch (_sSelClockLang.ToUpper())
								{
									case "DE":
										sRfg = sLine.Substring(0, 4).Trim();
										sRing = sLine.Substring(5, 16).Trim();
										sEl = sLine.Substring(21, 8).Trim();
										sAnkunft = sLine.Substring(30, 8).Trim();
										sStatus = sLine.Substring(62, 1).Trim();
										break;
									case "PT":
										sRfg = sLine.Substring(0, 3).Trim();
										sRing = sLine.Substring(12, 13).Trim();
										sEl = sLine.Substring(40, 8).Trim();
										sAnkunft = sLine.Substring(30, 8).Trim();
										sStatus = sLine.Substring(60, 1).Trim();
										break;
									case "IT":
										// IT rows can shift, so the first colon in the line (the
										// one inside the arrival time) anchors the arrival, el and
										// status columns.
										int iColonPos = sLine.IndexOf(":");
										int iStartPosAnkunft = 37;
										int iStartPosEl = 46;
										int iStartPosStatus = 66;
										sRfg = sLine.Substring(0, 3).Trim();
										sRfgNot = sLine.Substring(4, 3).Trim();
										sRing = sLine.Substring(12, 13).Trim();
										// Example: a colon at 41 gives arrival 39-46, el 48-55 and
										// status 68. With no colon past 30, the fixed positions
										// 37, 46 and 66 are used.
										if (iColonPos > 30)
										{
											iStartPosAnkunft = iColonPos - 2;
											iStartPosEl = iStartPosAnkunft + 9;
											iStartPosStatus = iStartPosEl + 20;
											sAnkunft = sLine.Substring(iStartPosAnkunft, 8).Trim();
											sEl = sLine.Substring(iStartPosEl, 8).Trim();
											sStatus = sLine.Substring(iStartPosStatus, 1).Trim();
										}
										else
										{
											sAnkunft = sLine.Substring(37, 8).Trim();
											sEl = sLine.Substring(46, 8).Trim();
											sStatus = sLine.Substring(66, 1).Trim();
										}
										break;
									case "HU":
										sRfg = sLine.Substring(0, 3).Trim();
										sRing = sLine.Substring(13, 20).Trim();
										sEl = sLine.Substring(50, 8).Trim();
										sAnkunft = sLine.Substring(41, 8).Trim();
										sStatus = sLine.Substring(62, 1).Trim();
										break;
									case "US":
										sRfg = sLine.Substring(0, 3).Trim();
										sRing = sLine.Substring(12, 20).Trim();
										sEl = sLine.Substring(51, 8).Trim();
										sAnkunft = sLine.Substring(38, 11).Trim();
										sStatus = sLine.Substring(71, 1).Trim();
										break;
									case "CA":
										sRfg = sLine.Substring(0, 3).Trim();
										sRing = sLine.Substring(12, 20).Trim();
										sEl = sLine.Substring(51, 8).Trim();
										sAnkunft = sLine.Substring(38, 11).Trim();
										sStatus = sLine.Substring(71, 1).Trim();
										break;
									case "EG":
										sRfg = sLine.Substring(0, 3).Trim();
										sRing = sLine.Substring(12, 20).Trim();
										sEl = sLine.Substring(51, 8).Trim();
										sAnkunft = sLine.Substring(38, 11).Trim();
										sStatus = sLine.Substring(71, 1).Trim();
										break;
								}

								// Row number 1 sets the first-pigeon day when none is known; the
								// trimmed value can be empty if that column is blank.
								if (iNum == 1 && sTagErsteTaube == "")
								{
									sTagErsteTaube = sLine.Substring(iPosTagErsteTaube, 2);
									sTagErsteTaube = sTagErsteTaube.Trim();
								}
								// If it is still empty, the first later row whose status is not
								// "V" and whose day column is not blank supplies the day.
								if (sTagErsteTaube == "" && sStatus != "V")
								{
									sTagErsteTaube = sLine.Substring(iPosTagErsteTaube, 2);
									sTagErsteTaube = sTagErsteTaube.Trim();
								}

								// A signature is taken only from rows whose length equals one of
								// the two full-row lengths. Outside DE, a "*" row without one gets
								// the placeholder "++".
								if (sLine.Length == iLenTaubenStr || sLine.Length == iLenTaubenStrNot)
								{
									sSignatur = sLine.Substring(sLine.Length - 2);
								}
								else if (_sSelClockLang != "DE" && sStatus == "*")
								{
									sSignatur = "++";
								}

								if (_sSelClockLang != "IT")
								{
									if (_sSelClockLang != "DE")
									{
										// Rows are kept only at five exact lengths. For US (79 and
										// 86) these are 79, 86, 75, 76 and 84; for HU (78 and 85)
										// they are 78, 85, 75 and 83, since a 74-character row
										// already failed the 75-character minimum.
										if (sLine.Length == iLenTaubenStr || sLine.Length == iLenTaubenStrNot ||
											sLine.Length == iLenTaubenStr - 4 || sLine.Length == iLenTaubenStr - 3 || sLine.Length == iLenTaubenStrNot-2)
										{
											// Rows with status "*" and all other rows are added
											// with the same fields; both branches count in
											// iEinTauben.
											if (sStatus != "*")
											{
												taube.Add(new clsTauben()
												{
													rfg = sRfg,
													einrfg = sRfgNot,
													ring = sRing,
													el = sEl,
													ankunft = sAnkunft,
													signatur = sSignatur,
													status = sStatus,
													teamUngarn = ""
												});
												iEinTauben++;
											}
											else
											{
												if (sStatus == "*")
												{
													taube.Add(new clsTauben()
													{
														rfg = sRfg,
														einrfg = sRfgNot,
														ring = sRing,
														el = sEl,
														ankunft = sAnkunft,
														signatur = sSignatur,
														status = sStatus,
														teamUngarn = ""
													});
													iEinTauben++;
												}
											}
										}
									}
									else 
									{
										// DE applies the same five-length rule, using whatever
										// iLenTaubenStr and iLenTaubenStrNot hold from an earlier
										// assignment.
										if (sLine.Length == iLenTaubenStr || sLine.Length == iLenTaubenStrNot ||
											sLine.Length == iLenTaubenStr - 4 || sLine.Length == iLenTaubenStr - 3 || sLine.Length == iLenTaubenStrNot-2)
										{
											if (sStatus != "*")
											{
												taube.Add(new clsTauben()
												{
													rfg = sRfg,
													einrfg = sRfgNot,
													ring = sRing,
													el = sEl,
													ankunft = sAnkunft,
													signatur = sSignatur,
													status = sStatus,
													teamUngarn = ""
												});
												iEinTauben++;
											}
											else
											{
												if (sStatus == "*")
												{
													taube.Add(new clsTauben()
													{
														rfg = sRfg,
														einrfg = sRfgNot,
														ring = sRing,
														el = sEl,
														ankunft = sAnkunft,
														signatur = sSignatur,
														status = sStatus,
														teamUngarn = ""
													});
													iEinTauben++;
												}
											}
										}
									
									}


								}
								else if (_sSelClockLang == "IT")
								{
									// IT rows have no length rule. A row is dropped only if it
									// mentions "NON ABBINATO" or "ALLENAMENTO" and its el value is
									// not exactly 8 characters long.
									if ((sLine.IndexOf("NON ABBINATO") >= 0 || sLine.IndexOf("ALLENAMENTO") >= 0) && sEl.Length != 8)
									{
										//Szenario 2:
										// Tauben NICHT in WD aufnehmen
									}
									else
									{
										//Szenario 3:
										if (sStatus != "*")
										{
											taube.Add(new clsTauben()
											{
												rfg = sRfg,
												einrfg = sRfgNot,
												ring = sRing,
												el = sEl,
												ankunft = sAnkunft,
												signatur = sSignatur,
												status = sStatus,
												teamUngarn = ""
											});
											iEinTauben++;
										}
										else
										{
											if (sStatus == "*")
											{
												taube.Add(new clsTauben()
												{
													rfg = sRfg,
													einrfg = sRfgNot,
													ring = sRing,
													el = sEl,
													ankunft = sAnkunft,
													signatur = sSignatur,
													status = sStatus,
													teamUngarn = ""
												});
												iEinTauben++;
											}
										}
									}
								}

								#endregion
							}
						}
					}
				}
				// Returns true whenever parsing finishes; a row that is too short for its
				// Substring calls throws instead.
				return true;
			}
			catch (Exception ex)
			{
				// Errors are logged under HOLESIGNATURDATEN and passed on to the caller.
				WriteLog(ex.Message, "HOLESIGNATURDATEN");
				throw;
			}

		}

		/// <summary>
		/// Finds the basketing line and the knockoff line in rtfPrint and stores their times and
		/// signatures in shared fields. It returns false only when an exception occurred, so a
		/// printout without these lines still yields true, with the fields unchanged.
		/// </summary>
		private bool HoleAbschlagZeit()
		{
			try
			{


				#region Abschlagszeit

				// Loads the language's labels for basketing time and knockoff. Their spaces are
				// stripped so that they can be matched against lines stripped the same way.
				_cLang.GetNeededField(_sSelClockLang);
				string sKnockoff = _cLang.sFieldClosingKnockoff.Replace(" ", "");
				string sStarttime = _cLang.sFieldBasketingTime.Replace(" ", "");

				// Scanning starts at index 14. Each line is uppercased and stripped of spaces, so
				// the label search ignores case and spacing, while the values are cut from the
				// original trimmed line.
				for (int i = 14; i < rtfPrint.Lines.Length; i++)
				{
					string sLine = rtfPrint.Lines[i].ToUpper();
					sLine = sLine.Replace(" ", "");

					string sLinePos = "";


					if (_sSelClockLang == "DE")
					{
						string sEinRfg = "EingesetzteTauben:";
						string sEinRfl = "RegistrierteTauben:";

						// For DE, a line carrying both the used and the registered pigeon counts
						// supplies the used count: six characters after its first colon, trimmed.
						if ((sLine.IndexOf(sEinRfg.ToUpper()) > -1) && (sLine.IndexOf(sEinRfl.ToUpper()) > -1))
						{
							sLinePos = rtfPrint.Lines[i].Trim();
							sPrintEingesetzteTauben = sLinePos.Substring(sLinePos.IndexOf(':') + 1,6).Trim();
						}
					}
                    // Basketing line. sPrintAnschlag receives 19 characters starting three
                    // characters after the first colon; GetFlugMonat later reads day and month
                    // from it.
                    if (sLine.IndexOf(sStarttime.ToUpper()) > -1) // Einsetzzeit 
                    {
                        if (_sSelClockLang != "EG")
                        {
                            sLinePos = rtfPrint.Lines[i].Trim();
                            sLinePos = sLinePos.Substring(sLinePos.IndexOf(':') + 3).Trim();
                            sPrintAnschlag = sLinePos.Substring(0, 19).Trim();

                            if (rtfPrint.Lines[i].Trim().Length > 54)
                            {
                                // The signature is the last two characters of the trimmed line.
                                // It is read only when the trimmed line is over 54 characters, or
                                // over 64 for EG.
                                sPrintAnschlagSign = rtfPrint.Lines[i].Trim().Substring(rtfPrint.Lines[i].Trim().Length - 2);
                            }
                        }
                        else
                        {
                            sLinePos = rtfPrint.Lines[i].Trim();
                            // EG locates the value two characters before the first '/' instead of
                            // after the colon.
                            sLinePos = sLinePos.Substring(sLinePos.IndexOf('/')-2).Trim();
                            sPrintAnschlag = sLinePos.Substring(0, 19).Trim();

                            if (rtfPrint.Lines[i].Trim().Length > 64)
                            {
                                sPrintAnschlagSign = rtfPrint.Lines[i].Trim().Substring(rtfPrint.Lines[i].Trim().Length - 2);
                            }
                        }
					}
					// Knockoff line. Using the sample "ABSCHLAG: 2010-06-19 09:39:42.59 FF", the
					// 19 characters after the colon give date "2010-06-19" and time "09:39:42".
					if (sLine.IndexOf(sKnockoff.ToUpper()) > -1) // Abschlagszeit
					{
						// Alt: [  4] = ABSCHLAG: 2010-06-19 07:31:04.51 FF

						// [  0] = DATUM: 2010-06-19
						// [  1] = ZEIT: 07:07:47
						// [  2] = ZNR EINRICHTEN: 11441 02 67
						// [  3] = SER-NR: 2010062002
						// [  4] = EINSATZZEIT: 2010-06-19 08:40:54.00 FF
						// [  5] = ABSCHLAG: 2010-06-19 09:39:42.59 FF

						sLinePos = rtfPrint.Lines[i].Trim();
						sLinePos = sLinePos.Substring(sLinePos.IndexOf(':') + 1).Trim();
						string sAbschlag = sLinePos.Substring(0, 19);
						sAbschlagDatum = sAbschlag.Substring(0, 10);
						sAbschlagZeit = sAbschlag.Substring(11);

						// The first 41 characters keep both the clock's and the GPS knockoff time;
						// ShowAbschlagInfo later splits them at position 20.
						sPrintAbschlag = sLinePos.Substring(0, 41);

						// The knockoff signature is read only from trimmed lines over 70
						// characters.
						if (rtfPrint.Lines[i].Trim().Length > 70)
						{
							sPrintAbschlagSign = rtfPrint.Lines[i].Trim().Substring(rtfPrint.Lines[i].Trim().Length - 2);
						}
						// The scan stops at the first knockoff line, so a basketing line below it
						// is never read.
						break;
					}
				}
				#endregion

				return true;
			}
			catch (Exception ex)
			{
				// Unlike the other readers, this one swallows the error after logging it and
				// reports it as false.
				WriteLog(ex.Message, "HOLEABSCHLAGZEIT");
				return false;
			}
		}

		/// <summary>
		/// Converts the received hex print data into text pages and reads header fields from
		/// rtfPrint. It then checks the serial number online and against earlier reads, builds the
		/// file name from the clock number, flight week and serial, and saves one PDF page per
		/// print page. It returns the PDF path, "SNERR" for a serial rejected online, "SAME" for a
		/// serial already read, or "-1" after any exception.
		/// </summary>
		private string CreatePdfFile()
		{
			// "-1" is also what the catch returns, so every failure, including a failed copy after
			// saving, yields "-1".
			string sFileOut = "-1";
			string sZeitbasis = "";
			string sFilename = "";
			string sFulName = "";
			try
			{
				// Wandel die Hex in Byte Charakter
				string[] sPrintPageCode = new string[1] { "0C" };

				// These byte edits work on the text of the hex string: every "90" and "8F" is
				// removed and every "94" becomes "F6", before pages are split and decoded.
				sRecvPrintHex = sRecvPrintHex.Replace("90", "");
				sRecvPrintHex = sRecvPrintHex.Replace("8F", "");
				sRecvPrintHex = sRecvPrintHex.Replace("94", "F6");

				// A trimmed string shorter than 8 characters makes the trailing-marker check
				// throw, which ends in the catch with "-1".
				sRecvPrintHex = sRecvPrintHex.Trim();

				// 0D0A0C im Letzen Eintrag entfernen
				if (sRecvPrintHex.Substring(sRecvPrintHex.Length - 8, 8) == "0D 0A 0C")
				{
					sRecvPrintHex = sRecvPrintHex.Substring(0, sRecvPrintHex.Length - 8);
					sRecvPrintHex = sRecvPrintHex.Trim();
				}

				// The cleaned hex string is kept in LstDruckHex before it is split.
				LstDruckHex.Add(sRecvPrintHex);

				// Pages are split at each "0C" in the text, and each part is then decoded through
				// a byte array into a string.
				string[] sPrintPage = sRecvPrintHex.Split(sPrintPageCode, StringSplitOptions.None);
				string[] sPrintPageTxt = new string[sPrintPage.Length];

				for (int iPgCount = 0; iPgCount <= sPrintPage.Length - 1; iPgCount++)
				{
					byte[] bArr = new byte[0];

					bArr = _cHelp.HexStringToByteArray(sPrintPage[iPgCount]);

					sPrintPageTxt[iPgCount] = _cHelp.ByteArrayToString(bArr);
				}

				#region Tipesheader ersetzen

				// In every page, the first occurrence of the clock-roll label is followed by " - "
				// plus the application name and version.
				for (int i = 0; i < sPrintPageTxt.Length; i++)
				{
					int inst = -1;
					string sOrgString = sPrintPageTxt[i];
					string sFnd = _cLang.sFieldClockroll;

					inst = sOrgString.IndexOf(sFnd);
					if (inst > -1)
					{
						inst = inst + sFnd.Length;

						string sFirst = sOrgString.Substring(0, inst);
						string sScnd = sOrgString.Substring(inst);

						sOrgString = sFirst + " - " + _cLang.sAppName + " v" + _cGAI._asVersion + sScnd;
					}

					sPrintPageTxt[i] = sOrgString;
				}
				#endregion

				// Pageheader einlesen
				sPrintDatum = rtfPrint.Lines[2].Substring(rtfPrint.Lines[2].IndexOf(':') + 2, 8);
				sPrintZeit = rtfPrint.Lines[3].Substring(rtfPrint.Lines[3].IndexOf(':') + 2, 8);
				sPrintZnr = rtfPrint.Lines[4].Substring(rtfPrint.Lines[4].IndexOf(':') + 1, 14).Trim();
				if (rtfPrint.Lines[4].Length > 29)
				{
					sPrintZnrSign = rtfPrint.Lines[4].Substring(rtfPrint.Lines[4].Length - 2).Trim();
				}
				sPrintSerno = rtfPrint.Lines[6].Substring(rtfPrint.Lines[6].IndexOf(':') + 2).Trim();

				#region KW + Dateiname ermitteln
				sFilename = "";

				sZeitbasis = rtfPrint.Lines[4].Substring(rtfPrint.Lines[4].IndexOf(':') + 1, 14).Trim();
                sFulName = sZeitbasis;
                sZeitbasis = sZeitbasis.Replace(" ", "");
				string sZnrKurz = sZeitbasis.Substring(0, 5);
				sZeitbasis = sZeitbasis.Substring(5);

				// FlugKW works on sFlugDatum, which GetFlugMonat has to have set beforehand; the
				// result is also kept in the field sFlugKw.
				string sFlugKw = _cHelp.FlugKW(sFlugDatum);
				this.sFlugKw = sFlugKw;
				string sVrgnum = "";
				// Only the first 10 characters of the serial are checked and used in the file
				// name.
				if (sPrintSerno.Length > 10)
				{
					sVrgnum = sPrintSerno.Substring(0, 10);
				}
				else
				{
					sVrgnum = sPrintSerno;
				}

				// Any answer other than "OK", in any letter case, stops the method before any file
				// is written.
				if (_cNet.CheckSerNoOnline(sVrgnum).ToUpper() != "OK")
				{
					return "SNERR";
				} 

				// Überprüfen, ob die Seriennummer schon existiert, falls ja MessageBox
				if (!solroza.AddSerno(sVrgnum))
				{
					// AddSerno returning false stops the method after a warning, so an already
					// known serial produces no new PDF.
					MessageBox.Show(_cLang.sMsgClockReRead, _cLang.sWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return "SAME";
				}

				if (_sSelClockLang != "HU")
				{
					// Continuing the example, this gives "u11441" + week + "_0267_" + serial +
					// ".pdf". For DE, IT and US in category "N", "_d01_" is inserted after the
					// week.
					sFilename = "u" + sZnrKurz + sFlugKw + "_" + sZeitbasis + "_" + sVrgnum + ".pdf";
					if ((_sSelClockLang == "DE" && _sSelectedKategorie == "N") || (_sSelClockLang == "IT" && _sSelectedKategorie == "N") || (_sSelClockLang == "US" && _sSelectedKategorie == "N"))
					{
						sFilename = "u" + sZnrKurz + sFlugKw + "_d01_" + sZeitbasis + "_" + sVrgnum + ".pdf";
					}
				}
				else
				{
					// HU splits the unstripped clock-number text at spaces and joins its second
					// and third parts; this assumes at least three parts, otherwise an
					// IndexOutOfRangeException ends in the catch.
					string[] uVgr = sFulName.Split(' ');
					sFilename = "u" + uVgr[0] + sFlugKw + "_" + uVgr[1] + uVgr[2] + "_" + sVrgnum + ".pdf";
				}

				#endregion
				// An existing file of the same name under _PATH2WD is replaced when the document
				// is saved.
				string sFullPathPdfFile = Path.Combine(_PATH2WD, sFilename);
				#region PDF Erstellen
				// Create new PDF document

				PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();

				// Create new page (size is A4 by default)

				PdfSharp.Drawing.XPdfFontOptions fontText = new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default);
				// The PDF uses the same font name and size as the rtfPrint control, with Unicode
				// encoding.
				PdfSharp.Drawing.XFont font = new PdfSharp.Drawing.XFont(rtfPrint.Font.Name, rtfPrint.Font.Size, PdfSharp.Drawing.XFontStyleEx.Regular, fontText);

				for (int iPages = 0; iPages < sPrintPageTxt.Length; iPages++)
				{
					// Show the page manually using a XTextFormatter

					PdfSharp.Pdf.PdfPage mPage = document.AddPage();

					PdfSharp.Drawing.Layout.XTextFormatter tf = new PdfSharp.Drawing.Layout.XTextFormatter(PdfSharp.Drawing.XGraphics.FromPdfPage(mPage));
					tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;
					// Each page's text is drawn top-left into a box starting 60 points from the
					// left and top, 600 points high. The formatter does not flow text to a new
					// page, so text beyond that box is not shown.
					tf.DrawString(sPrintPageTxt[iPages], font, PdfSharp.Drawing.XBrushes.Black, new PdfSharp.Drawing.XRect(60, 60, mPage.Width - 60, 600), PdfSharp.Drawing.XStringFormats.TopLeft);
				}

				document.Save(sFullPathPdfFile);
				document.Close();
				document.Dispose();

				// The dated copy is made before the path is handed to solroza.Path2Pdf. A failed
				// copy ends in the catch, so "-1" is returned although the PDF is already saved.
				CopyUhrenstreifen(sFullPathPdfFile);

				solroza.Path2Pdf(sFullPathPdfFile);

				sFileOut = sFullPathPdfFile;
				// sUhrenstreifen must be non-empty before SendeMailAnRv will send anything.
				sUhrenstreifen = sFullPathPdfFile;

				#endregion

				return sFileOut;

			}
			catch (Exception ex)
			{
				// The error is shown to the user and logged before "-1" is returned.
				MessageBox.Show(ex.Message);
				WriteLog(ex.Message, "CREATEPDFFILE");
				return sFileOut;
			}
		}

		/// <summary>
		/// Copies the given file into _TFADIR under the user's documents folder, with a time stamp
		/// taken from its last write time appended to the name.
		/// </summary>
		private void CopyUhrenstreifen(string f)
		{
			clsFileHelper c = new clsFileHelper();
			string p = Path.Combine(_PATHTOMYDOCUMENTS, _TFADIR);
			try
			{
				// No copy is made when CheckDirectoryExists returns false for the target folder.
				if (c.CheckDirectoryExists(p, true))
				{
                   string dFile = Path.GetFileNameWithoutExtension(f);
                   string extFile = Path.GetExtension(f);
                   DateTime dWrite = File.GetLastWriteTime(f);
                   string dWriteStr =
                    dWrite.Year.ToString() +
                    dWrite.Month.ToString().PadLeft(2, '0') +
                    dWrite.Day.ToString().PadLeft(2, '0') + "_" +
                    dWrite.Hour.ToString().PadLeft(2, '0') +
                    dWrite.Minute.ToString().PadLeft(2, '0') +
                    dWrite.Second.ToString().PadLeft(2, '0');
                // The stamp is the year followed by zero-padded month, day, hour, minute and
                // second. A file last written on month 3, day 7 at 9:05:03 gets "x", the year and
                // "0307_090503" before its extension.
                string dFileName = dFile + "x" + dWriteStr + extFile;
                string fuellPfad = Path.Combine(p,dFileName);

					// An existing copy with the same stamp is overwritten.
					File.Copy(f, fuellPfad,true);
				}
			}
			catch (Exception ex)
			{
				WriteLog(ex.Message, "COPYUHRENSTREIFEN");
				// Errors are logged and thrown on, so CreatePdfFile's catch turns them into "-1".
				throw ex;
			}
		}

		/// <summary>
		/// Looks in the log file _LOGBG for a line containing the serial number followed by ";" and
		/// today's date. It returns "JA" when found, "NEIN" when the log file is missing, "ERR_SN"
		/// for a serial that fails CheckString or is not 10 characters long, and an empty string
		/// when the file exists without a match.
		/// </summary>
		private string CheckBgHeute(string sn)
		{
			string sOut = "";

			if (!_cHelp.CheckString(sn))
			{
				return "ERR_SN";
			}

			if (sn.Length != 10)
			{
				return "ERR_SN";
			}

			string logbg = Path.Combine(_LOGPATH, _LOGBG);

			if (!File.Exists(logbg))
			{
				return "NEIN";
			}

			// The date uses the current culture's short date format, so it only matches log lines
			// written under the same format.
			string sNow = DateTime.Now.ToShortDateString();

			string snFind = sn + ";" + sNow;

			try
			{
				string sLine = "";

				using (StreamReader sr = new StreamReader(logbg))
				{
					while ((sLine = sr.ReadLine()) != null)
					{
						// A plain substring test is used, so the key can appear anywhere in a
						// line; the first hit ends the search.
						if (sLine.IndexOf(snFind) > -1)
						{
							sOut = "JA";
							break;
						}
					}
				}
			}

			catch (Exception ex)
			{
				WriteLog(ex.Message, "CHECKBGHEUTE");
				// Read errors are logged and thrown on to the caller.
				throw;
			}
			return sOut;
		}

		/// <summary>
		/// Writes the current rtfPrint text to a temporary error file under _PATH2WD, mails it as
		/// an attachment together with the serial and breeder labels shown on the form, and then
		/// deletes the file. All exceptions are swallowed, so callers get no sign of failure.
		/// </summary>
		private void SendeErrorMailAnSolroza()
		{
			clsSendMail sm = new clsSendMail();

			try
			{
				string sFileNameErr = "uhrenstreifen_error.txt";
				string sFilePathErr = Path.Combine(_PATH2WD, sFileNameErr);

				// Any existing file of this name is overwritten.
				File.WriteAllText(sFilePathErr, rtfPrint.Text);

				// Absender setzen
				sm.SetSmtpServer(_sSmtpServer, _sSmtpUser, _sSmtpPw, Convert.ToInt32(_sSmtpPort), _bSmtpSsl);

				sm.sFrom = _sSmtpUser;

				// "UNBEKANNT" appears in the body whenever _sSmtpFrom is not a valid address; this
				// method sets no reply-to header.
				string sReplyTo = "UNBEKANNT";

				RegexUtilities ru = new RegexUtilities();
				if (ru.IsValidEmail(_sSmtpFrom))
				{
					sReplyTo = _sSmtpFrom;
				}

				// Recipients are given as one semicolon-separated string.
				sm.sTo = _sSolrozaSmtpTo + ";entwickler@mail.example";
				sm.sSubject = "FERNABSCHLAG - W-Datei FEHLER";

				string sBody = String.Format(
					"Fehlerhafte W-Datei!" + "\r\n" +
					"Seriennummer: {0} " +
					"\r\n" +
					" Zeit: {1} " +
					"\r\n" +
					"Züchternummer: {2} " +
					"\r\n" +
					"Züchter: {3} " +
					"\r\n" +
					"Mail: {4}",
					lblBgSn.Text, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(), lblBgZuechterNr.Text, lblBgZuechter.Text, sReplyTo);



				sm.sBody = sBody;
				sm.bBodyIsHtml = false;
				sm.bHasAttachment = true;
				sm.multiAttFile = new string[] {sFilePathErr };

				bool bDone = false;
				// The timer is started before sending. The loop then ends when bMailTimeOut is
				// set, sm.bMailSent becomes true or sm.sErrMsg is set, and DoEvents keeps window
				// messages processed meanwhile.
				StartMailTimer();
				Application.DoEvents();
				sm.SendAndWait();
				while (!bMailTimeOut && !bDone && sm.sErrMsg == null)
				{
					Application.DoEvents();
					if (sm.bMailSent)
					{
						bDone = true;
					}
				}
				// The timer is stopped in every case the loop can end with; a timeout and a send
				// error lead to the same path here.
				StopMailTimer();

				// Fehler der W-Datei löschen
				if (File.Exists(sFilePathErr))
				{
					// The error file is deleted after the wait; if an exception occurs earlier, it
					// stays on disk.
					File.Delete(sFilePathErr);
				}

				return;
			}
			catch (Exception ex)
			{
				// An exception, for example a non-numeric SMTP port in Convert.ToInt32, ends the
				// method silently.
				return;
			}
			finally
			{
				sm = null;
			}
		}

		/// <summary>
		/// Mails a notice about a serial number not enabled for use, with the time and the sender
		/// address or "UNBEKANNT". It uses the same timer-bounded wait as the other mail methods
		/// and swallows all exceptions.
		/// </summary>
		private void SendeSernoErrAnSolroza(string sn)
		{
			clsSendMail sm = new clsSendMail();

			try
			{
				// Absender setzen
				sm.SetSmtpServer(_sSmtpServer, _sSmtpUser, _sSmtpPw, Convert.ToInt32(_sSmtpPort), _bSmtpSsl);

				sm.sFrom = _sSmtpUser;

				string sReplyTo = "UNBEKANNT";

				RegexUtilities ru = new RegexUtilities();
				if (ru.IsValidEmail(_sSmtpFrom))
				{
					sReplyTo = _sSmtpFrom;
				}

				sm.sTo = _sSolrozaSmtpTo + ";entwickler@mail.example";
				sm.sSubject = "FERNABSCHLAG - Nicht freigeschaltete Seriennummer";

				string sBody = String.Format(
					"Nicht freigeschaltete Seriennummer!" + "\r\n" +
					"Seriennummer: {0} " +
					"\r\n" +
					" Zeit: {1} " +
					"\r\n" +
					"Absender: {2}",
					sn, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(), sReplyTo);

				// The body carries no attachment; only the serial, the time and the sender text go
				// out.
				sm.sBody = sBody;
				sm.bBodyIsHtml = false;
				sm.bHasAttachment = false;

				bool bDone = false;
				StartMailTimer();
				Application.DoEvents();
				sm.SendAndWait();
				while (!bMailTimeOut && !bDone && sm.sErrMsg == null)
				{
					Application.DoEvents();
					if (sm.bMailSent)
					{
						bDone = true;
					}
				}
				StopMailTimer();

				return;
			}
			catch (Exception ex)
			{
				return;
			}
			finally
			{
				sm = null;
			}
		}

		/// <summary>
		/// Mails the PDF and the W file to the addresses in listMail, with a blind copy to
		/// _sSolrozaSmtpTo. It returns false when either path is empty, when an exception occurs,
		/// or when a send error was reported while recipients existed, and true otherwise,
		/// including on timeout without an error. bMailWasSend is set only when the mail was
		/// confirmed as sent.
		/// </summary>
		private Boolean SendeMailAnRv()
		{
			Boolean bSendResult = true;

			// Both flags are reset at the start so that the caller reads only this attempt's
			// outcome.
			bShowMailError = true;

			bMailWasSend = false;

			try
			{
				Application.DoEvents();
				// Both the PDF path from CreatePdfFile and the W file path must be set, or nothing
				// is sent and the method returns false.
				if (sUhrenstreifen != "" && sWdatei != "")
				{
					string sRecipients = "";

					clsSendMail sm = new clsSendMail();

					sm.SetSmtpServer(_sSmtpServer, _sSmtpUser, _sSmtpPw, Convert.ToInt32(_sSmtpPort), _bSmtpSsl);

					RegexUtilities ru = new RegexUtilities();
					// The user's address becomes the reply-to only when it is valid and bMailSend
					// is true; otherwise fixed sender and reply addresses are used.
					if (ru.IsValidEmail(_sSmtpFrom) && bMailSend)
					{
						sm.sFrom = _sSmtpUser;
						sm.sReplyTo = _sSmtpFrom;
					}
					else
					{
						sm.sFrom = "absender@mail.example";
						sm.sReplyTo = "antwort@mail.example";
					}

					sm.bReplyTo = _bSmtpReplyTo;

					if (bMailSend)
					{
						// Addresses are joined with a leading ";" that is removed below. For
						// example, "a" and "b" become ";a;b" and then "a;b".
						for (int i = 0; i < listMail.Count; i++)
						{
							sRecipients = sRecipients + ";" + listMail[i];
						}
					}

					if (sRecipients.Length > 1)
					{
						sRecipients = sRecipients.Substring(1);
						sm.sTo = sRecipients;
						sm.sBcc = _sSolrozaSmtpTo;
					}
					else
					{
						// Without recipients, the mail goes only to _sSolrozaSmtpTo, and error
						// display is switched off for this send.
						sm.sTo = _sSolrozaSmtpTo;
						bSendResult = false;
						bShowMailError = false;
					}

					sm.sSubject = String.Format(_cLang.sMailSub + ": {0}", sBgZuechter + " - " + _sSmtpFrom);

					// Each line is 4 spaces, the label padded to 13 characters, ": " and the
					// value, so the values line up in the plain-text body.
					string breedName = String.Format("{0,-4}{1,-13}{2,-2}{3,-1}", "", _cLang.sZuechterName, ":", sBgZuechter);
					string breedNr = String.Format("{0,-4}{1,-13}{2,-2}{3,-1}", "", _cLang.slBgBreederId, ":", sBgZuechterNr);
					string bgSn = String.Format("{0,-4}{1,-13}{2,-2}{3,-1}", "", _cLang.slBgSn, ":", sBgSn);


					string sBody = String.Format(
						_cLang.sMailHeader
						, breedName, breedNr, bgSn) + "\r\n\r\n"
						+ String.Format(
						_cLang.sMailBody
						, _cGAI._asVersion);
					sm.sBody = sBody;
					sm.bBodyIsHtml = false;
					sm.bHasAttachment = true;
					// The attachments are solroza.UhrenStreifenSend and the W file; sUhrenstreifen
					// itself serves only as the guard above.
					sm.multiAttFile = new string[] { solroza.UhrenStreifenSend, sWdatei };

					bool bDone = false;

					StartMailTimer();
					Application.DoEvents();
					sm.SendAndWait();
					while (!bMailTimeOut && !bDone && sm.sErrMsg == null)
					{
						Application.DoEvents();
						if (sm.bMailSent)
						{
							bDone = true;
						}
					}
					StopMailTimer();

					// A confirmed send marks bMailWasSend. An error counts only if recipients
					// existed, and it is logged from sErrInnerException.
					if (bDone == true)
					{
						bMailWasSend = true;
					}
					else if (bSendResult)
					{
						if (sm.sErrMsg != null)
						{
							WriteLog(sm.sErrInnerException, "SENDMAILANRV");
							sm = null;
							return false;
						}
					}

					sm = null;

					return true;

				} // Mail

				return false;
			}

			catch (Exception ex)
			{
				// Exceptions are logged under SENDMAIL and end in false.
				WriteLog(ex.Message, "SENDMAIL");
			}

			return false;
		}

		/// <summary>
		/// Clears bMailTimeOut before starting, so that a timeout left from an earlier wait cannot
		/// end the next wait loop at once. The interval is iMailTimeOut.
		/// </summary>
		public void StartMailTimer()
		{
			bMailTimeOut = false;
			timerMail.Enabled = true;
			timerMail.Interval = iMailTimeOut;
			timerMail.Start();
		}

		/// <summary>
		/// The timeout flag is cleared here as well, so it is false again after every wait.
		/// </summary>
		public void StopMailTimer()
		{
			bMailTimeOut = false;
			timerMail.Stop();
			timerMail.Enabled = false;
		}

		/// <summary>
		/// The default argument requires iSendTimeTimeOut to be a compile-time constant; callers
		/// can pass a different interval.
		/// </summary>
		private void StartSendTimeTimer(int iTimeout = iSendTimeTimeOut)
		{
			bSendTimeTimeOut = false;
			timerSendTime.Enabled = true;
			timerSendTime.Interval = iTimeout;
			timerSendTime.Start();
		}

		private void StopSendTimeTimer()
		{
			// Like the mail timer, this clears its timeout flag when stopped.
			bSendTimeTimeOut  = false;
			timerSendTime.Stop();
			timerSendTime.Enabled = false;
		}
		
		/// <summary>
		/// Building the W file is done entirely by SolrozaAuslesen.
		/// </summary>
		private void ErstelleWDatei()
		{
			// Uhrenstreifen auslesen...
			SolrozaAuslesen();
		}

		/// <summary>
		/// Shows the basketing time and the clock's and GPS knockoff times from sPrintAbschlag,
		/// plus their difference in seconds. It depends on HoleAbschlagZeit having filled
		/// sPrintAnschlag and sPrintAbschlag.
		/// </summary>
		private void ShowAbschlagInfo()
		{
			try
			{
				gbAbschlagInfo.Visible = true;
				lblAnschlag.Text = sPrintAnschlag;
				string sSolrozaTime = "";
				string sGpsTime = "";
				// The first 20 characters are the clock's knockoff time and everything from
				// position 21 on is the GPS time. A shorter sPrintAbschlag throws after the group
				// box and the basketing label have already been set.
				sSolrozaTime = sPrintAbschlag.Substring(0, 20).Trim();
				sGpsTime = sPrintAbschlag.Substring(21).Trim();
				lblSolrozaAbschlag.Text = sSolrozaTime;
				lblGpsAbschlag.Text = sGpsTime;

				// TimeDiff answers "0", "ERR" or a signed number of seconds as text; any other
				// non-numeric answer leaves lblUhrDiff unchanged.
				string sTimeDiff = _cHelp.TimeDiff(sSolrozaTime, sGpsTime);

				if (sTimeDiff == "0")
				{
					lblUhrDiff.Text = _cLang.sKeine;
				}
				else if (sTimeDiff == "ERR")
				{
					lblUhrDiff.Text = "";
				}
				else
				{


					long lDiff;

					if (long.TryParse(sTimeDiff, out lDiff))
					{
						// Singular wording is used for exactly one second in either direction,
						// plural for everything else.
						if (lDiff == 1 || lDiff == -1)
						{
							lblUhrDiff.Text = sTimeDiff + " " + _cLang.sSekunde;
						}
						else
						{
							lblUhrDiff.Text = sTimeDiff + " " + _cLang.sSekunden;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are only logged, so the form keeps whatever labels were set before the
				// failure.
				WriteLog(ex.Message, "SHOWABSCHLAGINFO");
			}
		}
		#endregion
	}
}
