/*
 * Collects fixed-width text records from several clocks into in-memory lists and writes them out
 * as one text file. A breeder record goes into Satz1 and clock records into Satz2. Each
 * AddUhrenSatz call sets iUhrNr, and later pigeon and extra records carry that number until the
 * next clock record is added. Pigeon records are sorted by status into Satz3, Satz3NoKon or
 * Satz3VTaube. When the clock number is above 1, a record is matched by the 8 characters at index
 * 82 against those already stored, then merged, moved or replaced. CreateWDatei finally joins all
 * lists in a fixed order and writes the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace DorvaVo
{
	#region clsSolroza
	/// <summary>
	/// Description of Allgemeines.
	/// </summary>
	public class clsSolroza
	{
		/// <summary>
		/// WDatei Inhalt aus Sting
		/// </summary>
		public string sWdatei;
		/// <summary>
		/// Zähler UhrenDatenSätze
		/// </summary>
		public int iUhrNr;
		/// <summary>
		/// Reingelegte Tauben mitzählen
		/// </summary>
		public int iRegistrierteTauben;
		/// <summary>
		/// StringList für SerNo
		/// </summary>
		public List<string> LstSerno = new List<string>();
		/// <summary>
		/// Züchterliste
		/// </summary>
		public List<string> Satz1 = new List<string>();
		/// <summary>
		/// Clock records after AddUhrenSatz has written the running clock number into index 6.
		/// </summary>
		public List<string> Satz2 = new List<string>();
		/// <summary>
		/// Taubenliste inkl aller Veränderungen etc
		/// </summary>
		public List<string> Satz3 = new List<string>();
		/// <summary>
		/// TaubenListe ohne Konkorde. falls eingelegt (nur für SLAVE)
		/// </summary>
		public List<string> Satz3NoKon = new List<string>();
		/// <summary>
		/// Taubenliste für alle Ausputzten Tauben, VTauben
		/// </summary>
		public List<string> Satz3VTaube = new List<string>();
		/// <summary>
		/// Taubenliste mit den Aus/Zusatz-DatensÄtzen 
		/// </summary>
		public List<string> Zusatz = new List<string>();
		/// <summary>
		/// Pfade der Uhrenstreifen-PDFs
		/// </summary>
		public List<string> Uhrenstreifen = new List<string>();
		/// <summary>
		/// Pfad der Uhrenstreifen-PDF zum Senden
		/// </summary>
		public string UhrenStreifenSend = "";
		/// <summary>
		/// Hex-Liste zu TDF gehörend
		/// </summary>
		public List<string> PrintHex = new List<string>();
		/// <summary>
		/// clsSolroza Ctor
		/// </summary>
		public clsSolroza()
		{
			// Starts as null; CreateWDatei builds on it by string concatenation, which treats null
			// as empty.
			this.sWdatei = null;
		}
		/// <summary>
		/// daten an sernobildende liste anfügen
		/// </summary>
		/// <param name="sn">Serialnummer</param>
		/// <returns></returns>
		public bool AddSerno(string sn)
		{
			// Returns false when sn already exists by exact string equality and leaves the list
			// unchanged; otherwise appends sn and returns true.
			if (this.LstSerno.Count == 0)
			{
				this.LstSerno.Add(sn);
			} else
			{
				foreach (string s in this.LstSerno)
				{
					if (s == sn) {
						return false;
					}
				}
				this.LstSerno.Add(sn);
			}
			return true;
		}
		/// <summary>
		/// Züchtersatz (Satz1) anfügen
		/// </summary>
		/// <param name="satz">Züchtersatz, SOLROZA-Daten</param>
		/// <returns></returns>
		public bool AddZuechterSatz(string satz)
		{
			// Only one breeder record is stored. A later identical record returns true, and a
			// different one returns false without changing Satz1.
			if (this.Satz1.Count == 0)
			{
				this.Satz1.Add(satz);
			} else if (this.Satz1[0] != satz) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Instead of rejecting a differing breeder record, splits both into type (chars 0-5),
		/// participant count (chars 6-8) and the rest (chars 9 on). When type and rest match, the
		/// counts are summed in place, e.g. 002 and 003 give 005. A count that fails to parse
		/// counts as 0. A sum above 999 gives four digits, because PadLeft only pads. Both records
		/// must be at least 9 characters long, or Substring throws.
		/// </summary>
		public bool AddZuechterSatzSlave(string satz)
		{
			if (this.Satz1.Count == 0)
			{
				this.Satz1.Add(satz);
			} else if (this.Satz1[0] != satz) {
				
				string SerType = this.Satz1[0].Substring(0,6);
				string Teilnehmer = this.Satz1[0].Substring(6,3);
				string _WBD = this.Satz1[0].Substring(9);
				
				string nSerType = satz.Substring(0,6);
				string nTeilnehmer = satz.Substring(6,3);
				string n_WBD = satz.Substring(9);
				
				if(SerType+_WBD != nSerType+n_WBD){
					return false;
				}
				
				int count = 0;
				int LstTeilneh, NSTeilneh;
				int.TryParse(Teilnehmer, out LstTeilneh);
				int.TryParse(nTeilnehmer, out NSTeilneh);
				count = LstTeilneh+NSTeilneh;
				string cCount = count.ToString().PadLeft(3, '0');
				//[Teilnehmer] = :Teilnehmer1+:Teilnehmer2
				this.Satz1[0]=SerType+cCount+_WBD;
			}
			return true;
		}

		
		/// <summary>
		/// Uhrensatz (Satz2) anfügen
		/// </summary>
		/// <param name="satz">Uhrendaten, SOLROZA-Daten</param>
		/// <returns></returns>
		public bool AddUhrenSatz(string satz)
		{
			bool result;
			try
			{
				// Clocks are numbered 1, 2, 3 in call order. The number replaces the character at
				// index 6, so the third clock record gets "3" there. From 10 on, two digits are
				// inserted and the record grows by one character. Exceptions are rethrown to the
				// caller.
				this.iUhrNr = this.Satz2.Count + 1;
				
				//sql script anpassung
				//7 Zeichen Header, sonst werden die Uhren doppelt gemeldet (SLAVE)
				this.Satz2.Add(satz.Substring(0, 6) + this.iUhrNr.ToString() + satz.Substring(7));
				
				result = true;
			}
			catch (Exception e)
			{
				result = false;
				throw e;
			}
			return result;
		}
		/// <summary>
		/// Rewrites a record for a "V" status. The date is read from abschlag as the first
		/// space-separated token after char 22, 9 days are added, and the result is written into
		/// satz. The other format reads M/D/Y and writes DDMM over chars 27-30. INT13 reads D.M.Y.
		/// Null or empty satz is returned unchanged, and parse errors propagate.
		/// </summary>
		private string ManipuliereVTaube(string satz, string abschlag, string sIntVersion = "INT13")
		{
			string newVal = satz;
			try{
				
				if (!string.IsNullOrEmpty(satz) || !string.IsNullOrWhiteSpace(satz))
				{
					//bei ausputzten tauben den Beringungszeitpunkt auf ein festes Datum setzen.
					
					if (sIntVersion.ToUpper() != "INT13")
					{ //INT16
						string otDate = abschlag.Substring(22);
						string nDate = otDate.Split(new[] { " " }, StringSplitOptions.None)[0];
						string[] parts = nDate.Split(new[] { "/" }, StringSplitOptions.None);
						//date of build in WDatei.
						DateTime inputDt = new DateTime(Convert.ToInt32(parts[2]), Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]));
						
						//9 days added
						inputDt = inputDt.AddDays(9);
						
						string d = inputDt.Day.ToString().PadLeft(2, '0');
						string m = inputDt.Month.ToString().PadLeft(2, '0');
						newVal = satz.Substring(0, 27) + d + m + satz.Substring(31);
					} else { //INT13
						
						//ankommende Tauben | Verteilzeit
						if (satz.IndexOf('*') == 92)
						{
							string otDate = abschlag.Substring(22);
							string nDate = otDate.Split(new[] { " " }, StringSplitOptions.None)[0];
							string[] parts = nDate.Split(new[] { "." }, StringSplitOptions.None);
							//date of build in WDatei.
							DateTime inputDt = new DateTime(Convert.ToInt32(parts[2]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[0]));
							
							//9 days added
							inputDt = inputDt.AddDays(9);

							string d = inputDt.Day.ToString().PadLeft(2, '0');
							string m = inputDt.Month.ToString().PadLeft(2, '0');
							string y = "0";
							newVal = satz.Substring(0, 19) + y + d + m + "090909" + satz.Substring(30);
						}
						
						//inseriert | reinverteilzeit
						if (satz.IndexOf('*') == 55)
						{
							newVal = satz.Substring(0, 19) + "0" + satz.Substring(20);
						}
					}
				}
			}catch(Exception){throw;}
			return newVal;
		}
		/// <summary>
		/// Zeroes the time field while keeping the record length. INT13 overwrites chars 19-29 with
		/// 11 zeros (the clock digit included). The other format overwrites 13 characters from
		/// index 26, or from index 27 when sClockLang is "HU". Null or empty satz is returned
		/// unchanged.
		/// </summary>
		private string ManipuliereEinTaube(string satz, string sIntVersion = "INT13", string sClockLang = "")
		{
			string newVal = satz;
			try{
				//Einlegen ohne Konkorde
				if (!string.IsNullOrEmpty(satz) || !string.IsNullOrWhiteSpace(satz))
				{
					if (sIntVersion.ToUpper() != "INT13")
					{
						if(sClockLang != "HU"){
							//uhr
							newVal =  satz.Substring(0, 26) + "0000000000000" + satz.Substring(39);
						} else{
							newVal =  satz.Substring(0, 27) + "0000000000000" + satz.Substring(40);
						}
					} else 
					{
						//uhr
						newVal = satz.Substring(0, 19) + "00000000000" + satz.Substring(30);
					}
				}
			}catch(Exception){throw;}
			return newVal;
		}
		
		/// <summary>
		/// Returns the index of the first Satz3 entry that contains elnr anywhere in its text, or
		/// -1. Setting a to Count ends the loop after the first hit.
		/// </summary>
		private int TaubeIsInSatz3(string elnr)
		{
			int index = -1;
			for(int a=0; a < Satz3.Count; a++){
				int q = Satz3[a].IndexOf(elnr);
				if (q > -1){
					index = a;
					a = Satz3.Count;
				}
			}
			return index;
		}
		/// <summary>
		/// Same search as TaubeIsInSatz3, but over any list. The key may match at any position in a
		/// record, not only at index 82.
		/// </summary>
		private int GetTaubenIndex(string elnr, List<string> wo)
		{
			int index = -1;
			for(int a=0; a < wo.Count; a++){
				int q = wo[a].IndexOf(elnr);
				if (q > -1){
					index = a;
					a = wo.Count;
				}
			}
			return index;
		}
		
		/// <summary>
		/// Always uses the INT13 layout and never looks up earlier records. It replaces the clock
		/// digit at index 19 and routes by status: "!" or "#" goes to Satz3 unchanged, "V" goes to
		/// Satz3VTaube with a rewritten date, anything else goes to Satz3NoKon with a zeroed time.
		/// Any exception, for example a record shorter than 20 characters, returns false.
		/// </summary>
		public bool AddTaubenBesonders(string satz, string abschlag, string status = "'")
		{
			string sNeu1 = "";
			string serno2 = "";
			
			try{
				
				string serno1 = satz.Substring(0, 19);
				serno2 = satz.Substring(20);
	
				satz = serno1 + this.iUhrNr + serno2;
				
				if (status == "!" || status == "#")
				{
					this.Satz3.Add(satz);
				} else {
					if (status != "V")
					{
						sNeu1 =  ManipuliereEinTaube(satz, "INT13");
						Satz3NoKon.Add(sNeu1);
					}
					else
					{
						sNeu1 = ManipuliereVTaube(satz, abschlag);
						Satz3VTaube.Add(sNeu1);
					}
				}
				
				return true;
			}catch(Exception){
				return false;
			}
		}
		/// <summary>
		/// Taubendaten (Satz3) anfügen
		/// </summary>
		/// <param name="satz">Taubensatz, SOLROZA-Daten</param>
		/// <param name="status">Datum Maximum bzw Konkorde+Zeit</param>
		/// <param name="sIntVersion"></param>
		/// <returns></returns>
		public bool AddTauben(string satz, string abschlag, string status = "'", string sIntVersion = "INT13", string sClockLang = "")
		{
			string sNeu = "";
			string serno1 = "";
			string serno2 = "";
			string serno = "";
			int index = -1;
			string BenannteWerteValues = "";
			string BenannteWerteValuesNeu = "";
			
			try{
				if (sIntVersion.ToUpper() != "INT13")
				{
					if(sClockLang != "HU"){
						serno1 = satz.Substring(0, 26); 
						serno2 = satz.Substring(27);
					} else{
						serno1 = satz.Substring(0, 27); 
						serno2 = satz.Substring(28);
					}
										
				} else {
					serno1 = satz.Substring(0, 19); 
					serno2 = satz.Substring(20);
				}
	
				satz = serno1 + this.iUhrNr + serno2;
				
				//Erster Teilnehmer.
				if(this.iUhrNr == 1){
					if (status == "!" || status == "#"){
						Satz3.Add(satz);
					} else{
						if (status != "V")
						{
							sNeu = ManipuliereEinTaube(satz, sIntVersion, sClockLang);
							Satz3NoKon.Add(sNeu);
						}
						else
						{
							sNeu = ManipuliereVTaube(satz, abschlag, sIntVersion);
							Satz3VTaube.Add(sNeu);
						}
					}
				} else{
					
					serno = satz.Substring(82,8);
					index = -1;
					
					// "V": copies are removed from Satz3 and Satz3NoKon, their names carried over,
					// and the record is stored in Satz3VTaube with a date rewrite in INT13 layout
					// (replacing or appending).
					if (status == "V")
					{
						//Verändert: vorhandene Datensätze entfernen, benannte Werte übernehmen
						
						index = GetTaubenIndex(serno, Satz3);
						
						if(index > -1){
						
							BenannteWerteValues = GetAlteBennungen(index, Satz3);
							BenannteWerteValuesNeu = satz.Substring(30, 52);
						
							satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
							
							Satz3.RemoveAt(index);
						}

						index = GetTaubenIndex(serno, Satz3NoKon);
						if(index > -1){
							BenannteWerteValues = GetAlteBennungen(index, Satz3NoKon);
							BenannteWerteValuesNeu = satz.Substring(30, 52);
						
							satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
							Satz3NoKon.RemoveAt(index);
						}
						
						index = GetTaubenIndex(serno, Satz3VTaube);
						
						if(index > -1){
							BenannteWerteValues = GetAlteBennungen(index, Satz3VTaube);
							BenannteWerteValuesNeu = satz.Substring(30, 52);
							satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);

							satz = ManipuliereVTaube(satz, abschlag);
							Satz3VTaube[index] = satz;
						} else {
							satz = ManipuliereVTaube(satz, abschlag);
							Satz3VTaube.Add(satz);
						}
					} else {
						// "!" or "#": a copy in Satz3NoKon is moved to Satz3. A copy already in
						// Satz3 is replaced, but the earlier of the two times is kept.
						if ((status == "!") || (status == "#"))
						{
							
							//Ein-Lege-Datensätze sollen immer gültig sein.
							
							index = GetTaubenIndex(serno, Satz3VTaube);
							if(index > -1){
							
								BenannteWerteValues = GetAlteBennungen(index, Satz3VTaube);
								BenannteWerteValuesNeu = satz.Substring(30, 52);
								satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
							
								satz = ManipuliereVTaube(satz, abschlag);
								Satz3VTaube[index] = satz;
							} else {
								//Existiert der Satz in Satz3NoKon? Dann diesen ersetzen, sonst Satz anhängen
								
								index = GetTaubenIndex(serno, Satz3NoKon);
								
								if(index > -1){
									BenannteWerteValues = GetAlteBennungen(index, Satz3NoKon);
									BenannteWerteValuesNeu = satz.Substring(30, 52);
									satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
									
									Satz3NoKon.RemoveAt(index);
									
									
									Satz3.Add(satz);
								} else {

									//Wurde der Datensatz vorher bereits benutzt, z.b. Konkorde eingelegt
									index = GetTaubenIndex(serno, Satz3);											
									if(index > -1){
										
										BenannteWerteValues = GetAlteBennungen(index, Satz3);
										BenannteWerteValuesNeu = satz.Substring(30, 52);
										string tOld = Satz3[index].Substring(20, 10);
										string tNew = satz.Substring(20, 10);
										
										//Wenn alte Datumszeit kleiner, dann bleibt die alte Zeit.
										if (PruefeZeit1KleinerZeit2(tOld, tNew))
										{
											//verändere mit Daten
											string sStart = satz.Substring(0, 19);
											string sUhrNr = Satz3[index].Substring(19, 1);
											string sEnd = Satz3[index].Substring(Satz3[index].IndexOf('*'));
											string sMid = satz.Substring(30, 62);
											satz =  sStart + sUhrNr + tOld + sMid + sEnd;
										}
										
										satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
										
										Satz3[index] = satz;
									} else {
										Satz3.Add(satz);
									}
								}
							}
							
						} else{
							
							//Existiert der Satz in Satz3VTaube? Dann diesen ersetzen.
								
							index = GetTaubenIndex(serno, Satz3VTaube);
								
							if(index > -1){
								BenannteWerteValues = GetAlteBennungen(index, Satz3VTaube);
								BenannteWerteValuesNeu = satz.Substring(30, 52);
								satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
								
								satz = ManipuliereVTaube(satz, abschlag);
								Satz3VTaube[index] = satz;
							} else {
								// Other statuses with a copy in Satz3NoKon replace it with a
								// zeroed time. A copy in Satz3 keeps its stored chars 0-29 and its
								// tail, taking only chars 30-91 from the new record.
								index = GetTaubenIndex(serno, Satz3NoKon);	
							
								if(index > -1){
									BenannteWerteValues = GetAlteBennungen(index, Satz3NoKon);
									BenannteWerteValuesNeu = satz.Substring(30, 52);
									satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
									
									satz = ManipuliereEinTaube(satz, "INT13"); 
									Satz3NoKon[index] = satz;
								} else {
									index = GetTaubenIndex(serno, Satz3);
									
									//Wurde der Datensatz vorher bereits benutzt, z.b. Konkorde eingelegt
									if(index > -1){
										
										BenannteWerteValues = GetAlteBennungen(index, Satz3);
										BenannteWerteValuesNeu = satz.Substring(30, 52);
										satz = CheckBenennungen(satz, BenannteWerteValuesNeu, BenannteWerteValues);
										
										//Die vorhandene Zeit bleibt.
										string cContTime = Satz3[index].Substring(20, 10);
										string cStart = Satz3[index].Substring(0, 20);
										string sEnd = Satz3[index].Substring(Satz3[index].IndexOf('*'));
										string sMid = satz.Substring(30, 62);
										satz = cStart + cContTime + sMid + sEnd;
										
										Satz3[index] = satz;
									} else{
										sNeu = ManipuliereEinTaube(satz, "INT13");
										Satz3NoKon.Add(sNeu);
									}
								}
							}
						}
					}
				}
				
				return true;
			}catch(Exception){return false;}
		}
		/// <summary>
		/// Parses both DDMMhhmmss strings in the current year and returns true only when zeit1 is
		/// strictly earlier. For the same DDMM with hhmmss 120000 against 113000, it returns false.
		/// Both dates get the same year, so December sorts after January. Any parse error, such as
		/// a day that does not exist in the current year, returns false.
		/// </summary>
		private bool PruefeZeit1KleinerZeit2(string zeit1, string zeit2)
		{
			DateTime today = DateTime.Now;
			int year = today.Year;
			try{
				
				//Zeit ohne Jahr.
				string cDay1 = zeit1.Substring(0, 2);
				string cMonth1 = zeit1.Substring(2, 2);
				
				string cHour1 = zeit1.Substring(4, 2);
				string cMinute1 = zeit1.Substring(6, 2);
				string cSecond1 = zeit1.Substring(8, 2);
				
				//Zahl
				int iDay1 = Convert.ToInt32(cDay1);
				int iMonth1 = Convert.ToInt32(cMonth1);
				
				int iHours1 = Convert.ToInt32(cHour1);
				int iMinutes1 = Convert.ToInt32(cMinute1);
				int iSeconds1 = Convert.ToInt32(cSecond1);
				
				DateTime date1 = new DateTime(year, iMonth1, iDay1, iHours1, iMinutes1, iSeconds1);
				
				long a = UnixTimestampFromDateTime(date1);
				

				string cDay2 = zeit2.Substring(0, 2);
				string cMonth2 = zeit2.Substring(2, 2);
				
				string cHour2 = zeit2.Substring(4, 2);
				string cMinute2 = zeit2.Substring(6, 2);
				string cSecond2 = zeit2.Substring(8, 2);
				
				//Zahl
				int iDay2 = Convert.ToInt32(cDay2);
				int iMonth2 = Convert.ToInt32(cMonth2);
				
				int iHours2 = Convert.ToInt32(cHour2);
				int iMinutes2 = Convert.ToInt32(cMinute2);
				int iSeconds2 = Convert.ToInt32(cSecond2);
				
				DateTime date2 = new DateTime(year, iMonth2, iDay2, iHours2, iMinutes2, iSeconds2);
				
				long b = UnixTimestampFromDateTime(date2);
				
				if(a < b){
					return true;
				}
				
				return false;
			}catch(Exception){
				return false;
			}
		}
		/// <summary>
		/// Seconds since 1970-01-01, computed from ticks without regard to DateTime.Kind. Callers
		/// only compare two such values.
		/// </summary>
		public long UnixTimestampFromDateTime(DateTime date)
		{
			return (date.Ticks - new DateTime(1970, 1, 1).Ticks) / TimeSpan.TicksPerSecond;
		}
		/// <summary>
		/// Chars 30-81 (52 characters) hold the named values. When old and new differ, the new
		/// block is used, unless it is the empty pattern (8 spaces, 44 zeros) and the old one is
		/// not. In that case the old block is kept, so a later clock without names cannot erase
		/// them.
		/// </summary>
		private string CheckBenennungen(string satz, string benannteNeu, string benannteAlt){
						//benannte Werte anpassen
			if(benannteAlt != benannteNeu){
				string newVal;
				//wenn benannte Werte neu == 0, aber alt != 0
				if(benannteNeu == "        00000000000000000000000000000000000000000000" && benannteAlt != "        00000000000000000000000000000000000000000000"){
					newVal = satz.Substring(0, 30) + benannteAlt + satz.Substring(82);
				} else {
					newVal = satz.Substring(0, 30) + benannteNeu + satz.Substring(82);
				}
				satz = newVal;
			}
			
			return satz;
		}
		/// <summary>
		/// Verteilzeiten anfügen.
		/// </summary>
		/// <param name="satz">TaubenSatz, SOLROZA-Daten</param>
		/// <returns></returns>
		public bool AddTaubenSatz(string satz, string abschlag, string status = "!")
		{
			// INT13 layout only, with no carrying over of names. Clock 1 routes by status. For
			// later clocks with "V", copies are removed from Satz3 and Satz3NoKon, and the record
			// is added to Satz3VTaube only if none is stored there. Other statuses skip any record
			// already in Satz3VTaube. Exceptions are rethrown.
			try
			{
//verteilzeit
				string cBand = satz.Substring(0, 19); 
				string serno2 = satz.Substring(20); 
				
				string sNeu = "";
				int index = -1;
				bool b = false;
				satz = cBand + this.iUhrNr + serno2;
				if (this.iUhrNr == 1)
				{
					if (status == "!" || status == "#")
					{
						this.Satz3.Add(satz);
					}
					else if (status != "V")
					{
						sNeu = ManipuliereEinTaube(satz, "INT13", "");
						Satz3NoKon.Add(sNeu);
					}
					else
					{
						sNeu = ManipuliereVTaube(satz, abschlag, "INT13");
						Satz3VTaube.Add(sNeu);
					}
				}
				else
				{

					string cCert = satz.Substring(82, 8);
					
					index = -1;
					//wenn verändertert, ausputzten Sonderregeln
					if (status == "V")
					{
						index = GetTaubenIndex(cCert, Satz3);
						if (index > -1)
						{
							Satz3.RemoveAt(index);
						}
						
						index = GetTaubenIndex(cCert, Satz3NoKon);
						if (index > -1)
						{
							Satz3NoKon.RemoveAt(index);
						}
						
						index = GetTaubenIndex(cCert, Satz3VTaube);
						if (index == -1)
						{
							sNeu = ManipuliereVTaube(satz, abschlag);
							
							Satz3VTaube.Add(sNeu);
						}
					}
					else if (status == "!" || status == "#")
					{
						b = false;
						index = -1;
						
						index = GetTaubenIndex(cCert, Satz3VTaube);
						if (index > -1)
						{
							b = true;
						}
						if (!b)
						{
							index = GetTaubenIndex(cCert, Satz3NoKon);
							if (index > -1)
							{
								Satz3NoKon.RemoveAt(index);
							}
						
							index = GetTaubenIndex(cCert, Satz3);
							if (index > -1)
							{
								// Chars 20-29 hold the time as DDMMhhmmss. The stored record is
								// replaced only when the new time is earlier.
								if (PruefeZeit1KleinerZeit2(satz.Substring(20, 10), Satz3[index].Substring(20, 10)))
								{
									Satz3[index] = satz;
								}
							}
							else
							{
								Satz3.Add(satz);
							}
						}
					}
					else
					{
						// Other statuses: a record already in Satz3 only loses its Satz3NoKon
						// duplicate. Otherwise it is added with a zeroed time, unless Satz3NoKon
						// already holds it.
						b = false;
						index = -1;
						index = GetTaubenIndex(cCert, Satz3VTaube);
						if (index > -1)
						{
							b = true;
						}
						if (!b)
						{
							index = GetTaubenIndex(cCert, Satz3);
							
							if (index > -1)
							{
								index = GetTaubenIndex(cCert, Satz3NoKon);
								if (index > -1)
								{
									Satz3NoKon.RemoveAt(index);
								}
							}
							else
							{
								index = GetTaubenIndex(cCert, Satz3NoKon);
								if (index == -1)
								{
									sNeu = ManipuliereEinTaube(satz, "INT13");
									Satz3NoKon.Add(sNeu);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return true;
		}
		/// <summary>
		/// Returns the 52-character named-value block at chars 30-81 of the stored record.
		/// </summary>
		private string GetAlteBennungen(int idx, List<string> liste){
			return liste[idx].Substring(30, 52);
		}
		/// <summary>
		/// Zusatz-/Ausputzdatensätze anfügen
		/// </summary>
		/// <param name="satz">AbSatz, SOLROZA-Daten</param>
		/// <returns></returns>
		public bool AddZusatz(string satz)
		{
			// Inserts the clock number after the first two characters without replacing any, so
			// with clock 2 "xy…" becomes "xy2…".
			try
			{
				this.Zusatz.Add(satz.Substring(0, 2) + this.iUhrNr + satz.Substring(2));
			}
			catch (Exception)
			{
				throw;
			}
			return true;
		}
		
		/// <summary>
		/// Appends the path without checking whether it exists or is a duplicate.
		/// </summary>
		public bool Path2Pdf(string f){
			try{
				Uhrenstreifen.Add(f);
			}catch(Exception){
				throw;
			}
			return true;
		}
		
		public bool AddPrintHex(string hexstr)
		{
			try{
				PrintHex.Add(hexstr);
			}catch(Exception){
				throw;
			}
			return true;
		}
		/// <summary>
		/// Anzahl registrierte Tauben (inkl. Konkordetauben etc) erzählen
		/// </summary>
		/// <returns></returns>
		public int GetAnzahlRegistrierteTauben()
		{
			return this.iRegistrierteTauben;
		}
		/// <summary>
		/// Genaue WDatei String erstellen
		/// </summary>
		/// <param name="iTauben"></param>
		/// <param name="land"></param>
		/// <param name="fname"></param>
		/// <param name="version"></param>
		/// <param name="createdTxt"></param>
		/// <returns></returns>
		public bool CreateWDatei(int iTauben, string land, string fname, string version, string createdTxt = "Created with SOLROZA Remote knockoff")
		{
			// Output order is Satz1, Satz2, Satz3, Satz3VTaube, Satz3NoKon, then Zusatz. For land
			// "DE", only records passing Satz3IstGueltig are written. If their count differs from
			// iTauben, the method returns false before the file is touched. Otherwise an existing
			// file is deleted and createdTxt is written on the first line.
			string fileWDatei = "";
			int sendeTauben = 0;
			this.iRegistrierteTauben = 0;
			try
			{
				//Satz 1: Züchterdaten
				foreach (string satz1 in Satz1)
				{
					this.sWdatei = this.sWdatei + satz1 + Environment.NewLine;
				}
				//Satz 2 Uhrendaten
				foreach (string s in Satz2)
				{
					this.sWdatei = this.sWdatei + s + Environment.NewLine;
				}
				//Satz 3 Taubendaten
				foreach (string satz3 in Satz3)
				{

					this.iRegistrierteTauben++;
					if (land.ToUpper() == "DE")
					{
						if (Satz3IstGueltig(satz3))
						{
							sendeTauben++;
							this.sWdatei = this.sWdatei + satz3 + Environment.NewLine;
						}
					}
					else
					{
						this.sWdatei = this.sWdatei + satz3 + Environment.NewLine;
					}
				}
				foreach (string satz3 in Satz3VTaube)
				{

					this.iRegistrierteTauben++;
					if (land.ToUpper() == "DE")
					{
						if (Satz3IstGueltig(satz3))
						{
							sendeTauben++;
							this.sWdatei = this.sWdatei + satz3 + Environment.NewLine;
						}
					}
					else
					{
						this.sWdatei = this.sWdatei + satz3 + Environment.NewLine;
					}
				}
				foreach (string satz3 in Satz3NoKon)
				{
					if (land.ToUpper() == "DE")
					{
						if (Satz3IstGueltig(satz3))
						{
							sendeTauben++;
							this.sWdatei = this.sWdatei + satz3 + Environment.NewLine;
						}
					}
					else
					{
						this.sWdatei = this.sWdatei + satz3 + Environment.NewLine;
					}
				}
				//Satz 4
				int j = 0;
				foreach (string z in Zusatz)
				{
					// The last Zusatz entry gets no newline of its own; WriteLine adds the final
					// one.
					if (j < this.Zusatz.Count-1) {
						this.sWdatei = this.sWdatei + z + Environment.NewLine;
					} else {
						this.sWdatei += z;
					}
					j++;
				}
				
				//nur wenn ungleich, dann wurden nicht alle Tauben übernommen.
				if(land.ToUpper() == "DE" && sendeTauben != iTauben)
					return false;
				
				try
				{
					if (File.Exists(fname))
					{
						File.Delete(fname);
					}
				}
				catch(Exception e){
					throw e;
				}
				if (!File.Exists(fname)){
					fileWDatei = createdTxt+Environment.NewLine+ this.sWdatei;
				}
				// append false replaces any earlier content of fname.
				using (StreamWriter streamWriter = new StreamWriter(fname, false))
				{
					streamWriter.WriteLine(fileWDatei);
					streamWriter.Close();
				}
			}
			catch (Exception)
			{
				throw;
			}
			return true;
		}
		/// <summary>
		/// Prüft, ob eine übergabe an die WDatei gültig ist
		/// </summary>
		/// <param name="s"></param>
		/// <returns></returns>
		public bool Satz3IstGueltig(string s)
		{
			// After trimming, the record must be 114 or 115 characters long, have its first '*' at
			// index 92, and contain only letters, digits or spaces before it. IsLetterOrDigit also
			// accepts non-ASCII letters. A null record or any exception gives false.
			bool result = false;
			try
			{
				string test = s.Trim();

				//viel länger als 114 (+1 Uhr = 115) Zeichen wollen wir nicht. Alles andere ist ein Protokollfehler
				if (test.Length == 114 || test.Length == 115)
				{
					if (test.Length >= 92 && test.IndexOf('*') == 92)
					{
						test = test.Substring(0, test.IndexOf('*'));
						if (test.Length == 92)
						{
							result = test.All(c =>
																			 Char.IsLetterOrDigit(c) ||
																			 c == ' ');
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
	}
	#endregion
	#region clsWDatei
	/// <summary>
	/// Description of Allgemeines.
	/// </summary>
	public class clsWDatei {
		/// <summary>
		/// clsWDatei Ctor
		/// </summary>
		public clsWDatei ()
		{
			
		}
	}
	#endregion
}
