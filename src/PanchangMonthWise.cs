/*
 * Builds panchang data for a date range and turns its entries into text. PanchangMonthWise widens
 * a requested day, month or year by two days on each side and loads BINARY_FILE records for that
 * span into DTBinaryFile through FillBinaryData; it then hands both ranges to FindEvents.
 * GetTimeDetails moves the row cursor akz forward through DTBinaryFile up to the next sunrise and
 * records, in one array per column, the times at which each value changes. PrintVal fills
 * PANCHANG1 templates with those times, formatted by TimeStr, and with names from the arrays given
 * to the Set...Nm properties. GetDateDetails sets the same snapshot fields from an
 * AccessingBinaryFile reader, and GetTimeDetails compares rows against that snapshot.
 */
using System; 
using System.Data; 
 
namespace DallaRa 
{ 
	public partial class Panchang 
	{ 
		public void GetTimeDetails() 
		{ 
			Astronomy astronomy = new Astronomy(); 
			// Any exception, such as a ninth change of one value overrunning its eight-slot array,
			// ends the scan silently and keeps the counts and times gathered up to that point.
			try 
			{ 
				// The last-seen values start from the snapshot fields left by FillBinaryData or
				// GetDateDetails, so a change is measured against that snapshot rather than
				// against the first row read.
				byte lastPakshi2 = this.akd; 
				byte lastKaren = this.ake; 
				byte lastYoga = this.akf; 
				byte lastPakshi = this.akb; 
				byte lastSunRasi = this.akg; 
				byte lastMoonRasi = this.akh; 
				// Each counter is the next write index into its array: akr for akq, akp for ako,
				// akn for akm, akl for akk, akt for aks and akv for aku.
				akr = 0; 
				akp = 0; 
				akn = 0; 
				akl = 0; 
				akt = 0; 
				akv = 0; 
				double currentDate = ala; 
				// The scan stops at the sunrise that SunRise returns for ala plus 1.5 days.
				double nextSunRise = astronomy.SunRise(ala + 1.5); 
				akj = new double[8]; 
				akk = new double[8]; 
				akm = new double[8]; 
				ako = new double[8]; 
				akq = new double[8]; 
				aks = new double[8]; 
				aku = new double[8]; 
				 
				// akz is advanced before a row is read, so the row it pointed to on entry counts
				// as already consumed; the loop ends at the end of the table or once the last row
				// read has an FDATE at or past nextSunRise.
				while (nextSunRise > currentDate) 
				{ 
					akz++; 
					if (akz >= DTBinaryFile.Rows.Count) 
					{ 
						break; 
					} 
					 
					// A change time is the FDATE of the row before the new value appears: rows
					// (100.2, NPAKSHI 3) then (100.6, NPAKSHI 4) store 100.2 in akq[0].
					if (lastPakshi != Convert.ToByte(DTBinaryFile.Rows[akz]["NPAKSHI"])) 
					{	 
						akq[akr] = Convert.ToDouble(DTBinaryFile.Rows[akz-1]["FDATE"]); 
						akr++; 
						lastPakshi = Convert.ToByte(DTBinaryFile.Rows[akz]["NPAKSHI"]); 
					} 
                     
					if (lastPakshi2 != Convert.ToByte(DTBinaryFile.Rows[akz]["NPAKSHI2"])) 
					{ 
						ako[akp] = Convert.ToDouble(DTBinaryFile.Rows[akz-1]["FDATE"]); 
						akp++; 
						lastPakshi2 = Convert.ToByte(DTBinaryFile.Rows[akz]["NPAKSHI2"]); 
					} 
                     
					if (lastKaren != Convert.ToByte(DTBinaryFile.Rows[akz]["NKAREN"])) 
					{ 
						akm[akn] = Convert.ToDouble(DTBinaryFile.Rows[akz-1]["FDATE"]); 
						akn++; 
                         
						// FindWeek is applied to the outgoing NKAREN value, before lastKaren is
						// updated; only results 5 or 6 also copy the time into aku.
						if (FindWeek(lastKaren) == 6 || FindWeek(lastKaren) == 5) 
						{ 
							aku[akv] = Convert.ToDouble(DTBinaryFile.Rows[akz-1]["FDATE"]); 
							akv++; 
						} 
					 
						lastKaren = Convert.ToByte(DTBinaryFile.Rows[akz]["NKAREN"]); 
					} 
                     
					if (lastYoga != Convert.ToByte(DTBinaryFile.Rows[akz]["NYOGA"])) 
					{ 
						aks[akt] = Convert.ToDouble(DTBinaryFile.Rows[akz-1]["FDATE"]); 
						akt++; 
						lastYoga = Convert.ToByte(DTBinaryFile.Rows[akz]["NYOGA"]); 
					} 
                     
					if (lastSunRasi != Convert.ToByte(DTBinaryFile.Rows[akz]["NSUNRASI"])) 
					{ 
						// Only one slot is used here, so akj[0] keeps the last NSUNRASI change
						// before the bound and akj has no counter.
						akj[0] = Convert.ToDouble(DTBinaryFile.Rows[akz-1]["FDATE"]); 
						lastSunRasi = Convert.ToByte(DTBinaryFile.Rows[akz]["NSUNRASI"]); 
					} 
                     
					if (lastMoonRasi != Convert.ToByte(DTBinaryFile.Rows[akz]["NMOONRASI"])) 
					{	 
						akk[akl] = Convert.ToDouble(DTBinaryFile.Rows[akz-1]["FDATE"]); 
						akl++; 
						lastMoonRasi = Convert.ToByte(DTBinaryFile.Rows[akz]["NMOONRASI"]); 
					} 
                     
					// currentDate is the value the while test compares with nextSunRise.
					currentDate = Convert.ToDouble(DTBinaryFile.Rows[akz]["FDATE"]); 
				} 
			} 
			catch (System.Exception) 
			{ 
			} 
		} 
		 
		 
		/// <summary>
		/// Throws on a malformed STITHI field, because this method has no catch.
		/// </summary>
		public void FillBinaryData(DtType piday, DtType pEndDate) 
		{ 
			DTBinaryFile = new System.Data.DataTable(); 
			System.Data.DataColumnCollection columns = DTBinaryFile.Columns; 
			// ID is the row's position in DTBinaryFile when it is added.
			columns.AddRange(new System.Data.DataColumn[] {new System.Data.DataColumn("FDATE", typeof(double)), new System.Data.DataColumn("NMAS", typeof(int)), new System.Data.DataColumn("NPAKSHI", typeof(int)), new System.Data.DataColumn("NTITHI", typeof(int)), new System.Data.DataColumn("NSUNRASI", typeof(int)), new System.Data.DataColumn("NMOONRASI", typeof(int)), new System.Data.DataColumn("NYOGA", typeof(int)), new System.Data.DataColumn("NPAKSHI2", typeof(int)), new System.Data.DataColumn("NKAREN", typeof(int)), new System.Data.DataColumn("ID", typeof(long))}); 
			//The names the festival engines read: sequence and end of a record (FindEvents, PanchangFestivalWise), month and tithi (PanchangFestivalWise) 
			columns.AddRange(new System.Data.DataColumn[] {new System.Data.DataColumn("rDay", typeof(long), "ID"), new System.Data.DataColumn("rValue", typeof(double), "FDATE"), new System.Data.DataColumn("sereal", typeof(long), "ID"), new System.Data.DataColumn("solarday", typeof(double), "FDATE"), new System.Data.DataColumn("sthiti", typeof(int), "NMAS"), new System.Data.DataColumn("thithi", typeof(int), "NPAKSHI"), new System.Data.DataColumn("lunarday", typeof(int), "NPAKSHI")}); 
			 
			Astronomy SunRise = new Astronomy(); 
			 
			int NLang = 0; 
			 
			TmType TmZn = new TmType(); 
			// PanchangMonthWise builds the same zone value, so both methods turn dates into day
			// numbers on the same basis.
			TmZn.StrToTmType("5.5"); 
			DtType day = new DtType(); 
			double FToDate = 0; 
			 
			// These are shared GlobalFunction values rather than locals, and Lmt1 is always kept
			// 2000 below Lmt.
			GlobalFunction.Lmt = 12964; 
			GlobalFunction.Lmt1 = GlobalFunction.Lmt- 2000; 
			 
			day.Day = piday.Day; 
			day.Month = piday.Month; 
			day.Year = piday.Year; 
			 
			FToDate = SunRise.Days(day, TmZn); 
			ala = SunRise.SunRise(FToDate); 
			 
			// If the sunrise found for the start day number lies after it, the previous day's
			// sunrise is used, so ala opens the window with the sunrise at or before the start.
			if (ala > FToDate) 
			{ 
				ala = SunRise.SunRise(FToDate - 1); 
			} 
			 
			day.Day = pEndDate.Day; 
			day.Month = pEndDate.Month; 
			day.Year = pEndDate.Year; 
			 
			FToDate = SunRise.Days(day, TmZn); 
			 
			// The end bound gets the same step-back, so the query runs from the start day's
			// sunrise to the end day's sunrise.
			double SunRiseTo = SunRise.SunRise(FToDate); 
			if (SunRiseTo > FToDate) 
			{ 
				SunRiseTo = SunRise.SunRise(FToDate - 1); 
			} 
			 
			// Ordering by Ftitht keeps DTBinaryFile in time order, and the akz-1 logic in
			// GetTimeDetails depends on that order.
			string Sql = "SELECT N, STITHI, SSUNRAS, SMOONRAS, SPAKSHI, SKAREN, SYOGA, SMAS FROM BINARY_FILE WHERE Ftitht BETWEEN " + this.ala + " AND " + SunRiseTo + " ORDER BY Ftitht"; 
			 
			alc = DBModule.GetDataTable(Sql, "BinaryFile", true); 
			// An empty result causes the same query to be issued again, up to two more times.
			if (alc.Rows.Count == 0) 
			{ 
				Sql = "SELECT N, STITHI, SSUNRAS, SMOONRAS, SPAKSHI, SKAREN, SYOGA, SMAS FROM BINARY_FILE WHERE Ftitht BETWEEN " + this.ala + " AND " + SunRiseTo + " ORDER BY Ftitht"; 
				alc = DBModule.GetDataTable(Sql, "BinaryFile", true); 
			} 
			if (alc.Rows.Count == 0) 
			{ 
				Sql = "SELECT N, STITHI, SSUNRAS, SMOONRAS, SPAKSHI, SKAREN, SYOGA, SMAS FROM BINARY_FILE WHERE Ftitht BETWEEN " + this.ala + " AND " + SunRiseTo + " ORDER BY Ftitht"; 
				alc = DBModule.GetDataTable(Sql, "BinaryFile", true); 
			} 
			day.Day = piday.Day; 
			day.Month = piday.Month; 
			day.Year = piday.Year; 
			 
			byte nMas = 0; 
			bool ck = false; 
			for (int i = 0; i < alc.Rows.Count; i++) 
			{ 
				FToDate = Convert.ToDouble(alc.Rows[i]["N"]); 
				// NTITHI comes from ala, not from the row, so every row added in one call gets the
				// same NTITHI.
				NLang = Convert.ToInt32(Astronomy.yw(this.ala + 0.25, 7)); 
				 
				// STITHI must hold at least six comma-separated byte values; fields 0 to 5 go to
				// NSUNRASI, NMOONRASI, NKAREN, NPAKSHI2, NMAS and NYOGA.
				string[] values = alc.Rows[i]["STITHI"].ToString().Split(','); 
				akg = Convert.ToByte(values[0]); 
				akh = Convert.ToByte(values[1]); 
				ake = Convert.ToByte(values[2]); 
				// NPAKSHI comes from NKAREN by integer halving plus one: NKAREN 7 gives 7 / 2 + 1
				// = 4, and NKAREN 0 gives 1.
				akb = Convert.ToByte((ake / 2) + 1); 
				akd = Convert.ToByte(values[3]); 
				nMas = Convert.ToByte(values[4]); 
				akf = Convert.ToByte(values[5]); 
				// After the loop the snapshot fields hold the last row's values, which
				// GetTimeDetails uses as its starting point.
				akc = nMas; 
				DataRow dr = DTBinaryFile.NewRow(); 
				// A skipped duplicate never takes an ID, so the IDs stay equal to row positions 0
				// to Count - 1.
				dr["ID"] = DTBinaryFile.Rows.Count; 
				dr["FDATE"] = FToDate; 
				dr["NMAS"] = akc; 
				dr["NPAKSHI"] = akb; 
				dr["NTITHI"] = NLang; 
				dr["NSUNRASI"] = akg; 
				dr["NMOONRASI"] = akh; 
				dr["NYOGA"] = akf; 
				dr["NPAKSHI2"] = akd; 
				dr["NKAREN"] = ake; 
				// A row is dropped if an existing row matches it on FDATE, NMAS, NPAKSHI, NTITHI,
				// NKAREN and NYOGA; NSUNRASI, NMOONRASI and NPAKSHI2 are not compared, and each
				// new row is checked against all rows kept so far.
				ck = false; 
				for (int j = 0; j < DTBinaryFile.Rows.Count; j++) 
				{ 
					if (Convert.ToDouble(DTBinaryFile.Rows[j]["FDATE"]) == Convert.ToDouble(dr["FDATE"]) 
						&& Convert.ToByte(DTBinaryFile.Rows[j]["NMAS"]) == Convert.ToByte(dr["NMAS"]) 
						&& Convert.ToByte(DTBinaryFile.Rows[j]["NPAKSHI"]) == Convert.ToByte(dr["NPAKSHI"]) 
						&& Convert.ToInt32(DTBinaryFile.Rows[j]["NTITHI"]) == Convert.ToInt32(dr["NTITHI"]) 
						&& Convert.ToInt32(DTBinaryFile.Rows[j]["NKAREN"]) == Convert.ToInt32(dr["NKAREN"]) 
						&& Convert.ToInt32(DTBinaryFile.Rows[j]["NYOGA"]) == Convert.ToInt32(dr["NYOGA"]) 
						&& Convert.ToInt32(DTBinaryFile.Rows[j]["NYOGA"]) == Convert.ToInt32(dr["NYOGA"]) 
						) 
					{ 
						ck = true; 
						break; 
					} 
				} 
				if (!ck) 
				{ 
					DTBinaryFile.Rows.Add(dr); 
				} 
			} 
		} 
		 
		/// <summary>
		/// PrintVal reads this array for event 1002 at the index FindWeek returns.
		/// </summary>
		public string[] SetKaranNm 
		{ 
			set 
			{ 
				ald = value;  
			} 
		} 
		 
		/// <summary>
		/// PrintVal indexes this array at (FVal + 1) % 27 and (FVal + 2) % 27, so it needs 27
		/// entries.
		/// </summary>
		public string[] SetYogaNm 
		{ 
			set 
			{ 
				ale = value; 
			} 
		} 
		 
		/// <summary>
		/// Read for events 3011 to 3013 at index nVal / 3, which ranges from 0 to 11.
		/// </summary>
		public string[] SetRasiNm3 
		{ 
			set 
			{ 
				alf = value; 
			} 
		} 
		 
		/// <summary>
		/// Read for events 4021 to 4023 at index nVal / 3, which ranges from 0 to 11.
		/// </summary>
		public string[] SetRasiNm 
		{ 
			set 
			{ 
				alg = value; 
			} 
		} 
		 
		/// <summary>
		/// The second index in PrintVal reaches 26 at most (nVal 35 gives 35 + 2 - 11), so this
		/// array needs 27 entries.
		/// </summary>
		public string[] SetNakshatraNm 
		{ 
			set 
			{ 
				alh = value; 
			} 
		} 
		 
		 
		/// <summary>
		/// Templates are split on "@", and each later segment starts three characters after an "@";
		/// FIndex selects the segment and how many FDays times are used. Any exception, such as a
		/// missing name array, returns the text built so far, often empty.
		/// </summary>
		public string PrintVal(byte FVal, double[] FDays, byte FIndex, int eventId, byte langcode) 
		{ 
			string strValue = string.Empty; 
			string strQry = string.Empty; 
			try 
			{ 
				// The SGUJARATI column is read only for langcode 1 with events 2001 to 2003 or
				// 3001 to 6999; all other cases read ENGLISH.
				if (((eventId > 2000) && (eventId < 2004)) || ((eventId > 3000) && (eventId < 7000)))
				{ 
					if (langcode == 1)
					{ 
						strQry = "SELECT SGUJARATI FROM PANCHANG1 WHERE ITEMNO = " + eventId; 
					} 
					else 
					{ 
						strQry = "SELECT ENGLISH FROM PANCHANG1 WHERE ITEMNO = " + eventId; 
					} 
				} 
				else 
				{ 
					strQry = "SELECT ENGLISH FROM PANCHANG1 WHERE ITEMNO = " + eventId; 
				} 
				 
				string PrintValValue = DBModule.GetExecuteScalar(strQry, "BinaryFile", true).ToString(); 
				 
				string strStart = string.Empty, strEnd = string.Empty, strMid = string.Empty; 
				string strLast = string.Empty, strEndTime = string.Empty, strLastTime = string.Empty; 
				byte NMonth; 
				 
				if (eventId == 1002) 
				{ 
					// The modulo wraps the value, so FVal 59 looks up FindWeek(0).
					strStart = ald[(this.FindWeek((byte)((FVal + 1) % 60)))]; 
					strMid = this.TimeStr(FDays[0]); 
					 
					if (FIndex == 1) 
					{ 
						// The first segment is the text before the first "@".
						strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
						strValue = strValue.Replace("NSTARTK", strStart).Replace("SSTARTD", strMid);	 
					} 
					else 
					{ 
						strEnd = ald[(this.FindWeek((byte)((FVal + 2) % 60)))]; 
						strEndTime = this.TimeStr(FDays[1]); 
						 
						if (FIndex == 2) 
						{ 
							// The second segment runs from three characters past the first "@" up
							// to the next "@".
							strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
							strValue = strValue.Substring(0, strValue.IndexOf("@")); 
							strValue = strValue.Replace("NSTARTK", strStart).Replace("SSTARTD", strMid).Replace("NENDK", strEnd).Replace("SENDD", strEndTime);	 
						} 
						else 
						{ 
							strLast = ald[(this.FindWeek((byte)((FVal + 3) % 60)))]; 
							strLastTime = this.TimeStr(FDays[2]); 
							 
							// The third segment runs from three characters past the last "@" to
							// the end.
							strValue = PrintValValue.Substring(PrintValValue.LastIndexOf("@") + 3); 
							strValue = strValue.Replace("NSTARTK", strStart).Replace("SSTARTD", strMid).Replace("NENDK", strEnd).Replace("SENDD", strEndTime).Replace("NLASTK", strLast).Replace("SLASTD", strLastTime);	  
						} 
					} 
				} 
				else if (eventId == 1003) 
				{ 
					strStart = ale[((FVal + 1) % 27)]; 
					strMid = this.TimeStr(FDays[0]); 
					 
					if (FIndex == 1) 
					{ 
						strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
						strValue = strValue.Replace("NSTARTK", strStart).Replace("SSTARTD", strMid); 
					} 
					else if (FIndex == 2) 
					{ 
						strEnd = ale[((FVal + 2) % 27)]; 
						strEndTime = this.TimeStr(FDays[1]); 
						 
						strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
						strValue = strValue.Replace("NSTARTK", strStart).Replace("SSTARTD", strMid).Replace("NENDK", strEnd).Replace("SENDD", strEndTime);	 
					} 
				} 
				else if (eventId == 1001) 
				{ 
					// Shown as a number from 1 to 15: FVal 17 gives 17 % 15 + 1 = 3.
					strStart = Convert.ToString((FVal % 15) + 1); 
					strMid = this.TimeStr(FDays[0]); 
					if (FIndex == 1) 
					{ 
						strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
						strValue = strValue.Replace("NSTARTK", strStart).Replace("SSTARTD", strMid); 
					} 
					else if (FIndex == 2) 
					{ 
						// FVal 14 repeats the start number, 15, as the end; otherwise the next
						// number is used, so FVal 3 gives 4 then 5, and FVal 29 gives 15 then 1.
						if (FVal == 14)		//for purnima 
						{ 
							strEnd = Convert.ToString((FVal % 15) + 1); 
						} 
						else 
						{ 
							strEnd = Convert.ToString(((FVal + 1) % 15) + 1); 
						} 
						strEndTime = this.TimeStr(FDays[FIndex - 1]); 
						 
						strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
						strValue = strValue.Replace("NSTARTK", strStart).Replace("SSTARTD", strMid).Replace("NENDK", strEnd).Replace("SENDD", strEndTime);	  
					} 
				} 
				else if (eventId == 2001) 
				{ 
					strMid = this.TimeStr(FDays[0]); 
					 
					if (FIndex == 1) 
					{ 
						// The choice of segment depends on the karan snapshot field ake, not on
						// FVal.
						if (this.FindWeek(ake) != 6) 
						{ 
							strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
							strValue = strValue.Replace("SSTARTD", strMid); 
						} 
						else 
						{ 
							strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
							strValue = strValue.Substring(0, strValue.IndexOf("@")); 
							strValue = strValue.Replace("SSTARTD", strMid); 
						} 
					} 
					else if (FIndex == 2) 
					{ 
						strEnd = this.TimeStr(FDays[1]); 
						 
						strValue = PrintValValue.Substring(PrintValValue.LastIndexOf("@") + 3); 
						strValue = strValue.Replace("SSTARTD", strMid).Replace("SENDD", strEnd); 
					} 
				} 
				else if (eventId == 2002) 
				{ 
					// The time index is FIndex itself, so FIndex 1 reads FDays[1], not FDays[0].
					strMid = this.TimeStr(FDays[FIndex]); 
					 
					if (FVal == 0) 
					{ 
						strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
						strValue = strValue.Replace("SSTARTD", strMid); 
					} 
					else 
					{ 
						strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
						strValue = strValue.Replace("SSTARTD", strMid); 
					} 
				} 
				else if (eventId == 2003) 
				{ 
					strMid = this.TimeStr(FDays[FIndex]); 
					 
					if (FVal == 0) 
					{ 
						strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
						strValue = strValue.Replace("SSTARTD", strMid); 
					} 
					else 
					{ 
						strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
						strValue = strValue.Replace("SSTARTD", strMid); 
					} 
				} 
				else if (eventId == 2004) 
				{ 
					strMid = this.TimeStr(FDays[0]); 
					 
					if (FVal == 0) 
					{ 
						// The letter and opening markup are put in front of every segment chosen
						// below.
						strStart = "S<FONT COLOR=RED>"; 
					} 
					else 
					{ 
						strStart = "V<FONT COLOR=RED>"; 
					} 
					 
					if (FIndex == 1) 
					{ 
						strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
						strValue = strStart + strValue.Replace("SSTARTD", strMid); 
					} 
					else 
					{ 
						strEnd = this.TimeStr(FDays[1]); 
						 
						if (FIndex == 2) 
						{ 
							strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
							strValue = strValue.Substring(0, strValue.IndexOf("@")); 
							strValue = strStart + strValue.Replace("SSTARTD", strMid).Replace("SENDD", strEnd);	 
						} 
						else 
						{ 
							strLastTime = this.TimeStr(FDays[2]); 
							 
							strValue = PrintValValue.Substring(PrintValValue.LastIndexOf("@") + 3); 
							strValue = strStart + strValue.Replace("SSTARTD", strMid).Replace("SENDD", strEnd).Replace("SLASTD", strLastTime);	  
						} 
					} 
				} 
				else if (eventId == 2005) 
				{ 
					strMid = this.TimeStr(FDays[0]); 
					 
					if (FVal == 0) 
					{ 
						strStart = "S<FONT COLOR=RED>"; 
					} 
					else 
					{ 
						strStart = "V<FONT COLOR=RED>"; 
					} 
					 
					if (FIndex == 1) 
					{ 
						strValue = PrintValValue.Substring(0, PrintValValue.IndexOf("@")); 
						strValue = strStart + strValue.Replace("SSTARTD", strMid); 
					} 
					else 
					{ 
						strEnd = this.TimeStr(FDays[1]); 
						 
						strValue = PrintValValue.Substring(PrintValValue.IndexOf("@") + 3); 
						strValue = strStart + strValue.Replace("SSTARTD", strMid).Replace("SENDD", strEnd);	  
					} 
				} 
				else if (eventId == 3011 || eventId == 3012 || eventId == 3013) 
				{ 
					strValue = string.Empty; 
					strMid = this.TimeStr(FDays[0]); 
					 
					// Example: FVal 11 gives nVal 12, which adds an alf[4] line, and since 12 % 12
					// == 0 it also adds alh[12 + 1 - 4] = alh[9]. FVal 5 gives nVal 6, which adds
					// only alf[2]. FVal 6 gives nVal 7, which adds only alh[7 + 0 - 2] = alh[5].
					int nVal = (FVal + 1) % 36; 
					NMonth = (byte)(nVal / 3); 
					 
					if ((NMonth * 3) == nVal) 
					{ 
						strValue = PrintValValue.Replace("NNAME", alf[NMonth]).Replace("SSTARTD", strMid) + "\r\n"; 
					} 
					 
					NMonth = (byte)(nVal + ((int)(nVal / 12) - (int)(nVal / 3))); 
					 
					if (((nVal % 3) != 0) || ((nVal % 12) == 0)) 
					{ 
						strValue = strValue + PrintValValue.Replace("NNAME", alh[NMonth]).Replace("SSTARTD", strMid) + "\r\n"; 
					} 
				} 
				else if (eventId == 4021 || eventId == 4022 || eventId == 4023) 
				{ 
					strValue = string.Empty; 
					 
					int nVal = 0; 
					byte localIndx = 0; 
					// One pass is made per FIndex, each using its own FDays entry, so FDays needs
					// at least FIndex values.
					for (localIndx = 0; localIndx < FIndex; localIndx++) 
					{ 
						nVal = (FVal + localIndx + 1) % 36; 
						strMid = this.TimeStr(FDays[localIndx]); 
						NMonth = (byte)(nVal / 3); 
						 
						if ((NMonth * 3) == nVal) 
						{ 
							strValue = strValue + PrintValValue.Replace("NNAME", alg[NMonth]).Replace("SSTARTD", strMid) + "\r\n"; 
						} 
						 
						NMonth = (byte)(nVal + ((int)(nVal / 12) - (int)(nVal / 3))); 
						 
						if (((nVal % 3) != 0) || ((nVal % 12) == 0)) 
						{ 
							strValue = strValue + PrintValValue.Replace("NNAME", alh[NMonth]).Replace("SSTARTD", strMid) + "\r\n"; 
						} 
					} 
				} 
			} 
			catch (Exception) 
			{ 
			} 
			return strValue; 
		} 
		 
		/// <summary>
		/// Returns "hh:mm" built from DaysToLocalHours; a rounded 60 minutes carries into the hour,
		/// so 9.9959 hours becomes 10:00. Any exception returns an empty string.
		/// </summary>
		public string TimeStr(double Days) 
		{ 
			string strVal = string.Empty; 
			try 
			{ 
				double aa, bb, cc; 
				// Because Days is a value parameter, the ref passed here cannot change the
				// caller's variable.
				double Hours = DaysToLocalHours(ref Days); 
				aa = System.Math.Floor(Hours); 
				bb = Hours - aa; 
				bb *= 60; 
				cc = System.Math.Round(bb); 
				if (cc > 59) 
				{ 
					aa = aa + 1; 
					cc = cc - 60; 
				} 
				strVal = string.Format("{0:00}:{1:00}", (int)aa, (int)cc); 
			} 
			catch (Exception) 
			{ 
			} 
			return strVal; 
		} 
		 
		/// <summary>
		/// The reader is created, and its header read, only on the first call; later calls reuse
		/// ali.
		/// </summary>
		public void GetDateDetails() 
		{ 
			Astronomy SunRise = new Astronomy(); 
			 
			if (ali == null) 
			{ 
				ali = new AccessingBinaryFile(); 
				ali.ReadFileHeader(); 
			} 
			try 
			{ 
				ali.ReadForward(1, this.ala, this.ala + 1); 
				// If ala lies after the date of the record read first, the reader moves one record
				// further forward.
				if (this.ala > ali.N1TD.Date) 
				{ 
					ali.ReadForward(1); 
				} 
				aki = ali.N1TD.Date; 
				// This uses the same NPAKSHI derivation as FillBinaryData: Karan / 2 + 1.
				akb = Convert.ToByte((ali.N1TD.Karan / 2) + 1); 
				akd = ali.N1TD.Yoga; 
				ake = ali.N1TD.Karan; 
				 
				// Mah is brought into 0 to 11 by subtracting 12 or 24: Mah 30 gives 6.
				if (ali.N1TD.Mah < 12) 
				{ 
					akc = ali.N1TD.Mah; 
				} 
				else if (ali.N1TD.Mah < 24) 
				{ 
					akc = Convert.ToByte(ali.N1TD.Mah - 12); 
				} 
				else 
				{ 
					akc = Convert.ToByte(ali.N1TD.Mah - 24); 
				} 
				 
				akf = ali.N1TD.Eclipse; 
				akg = ali.N1TD.SunRasiNx; 
				akh = ali.N1TD.MonRasiNx; 
				int CurrPos = ali.CurrRec; 
				// Two more reads follow, from the sunrise before ala up to aki and then over the
				// next day's window; their results are not read back in this method.
				double SunRiseFrom = SunRise.SunRise(this.ala - 0.5); 
				ali.ReadForward(1, SunRiseFrom, this.aki); 
				 
				double SunRisePFrom = SunRise.SunRise(this.ala + 1.5); 
				ali.ReadForward(1, SunRisePFrom, SunRisePFrom + 1); 
			} 
			catch (Exception) 
			{ 
			} 
		} 
		 
		/// <summary>
		/// Returns the FindEvents result, or 0 when the start sunrise lies outside BINARY_FILE's
		/// range or any exception occurs.
		/// </summary>
		public int PanchangMonthWise(DtType piday, string PanchangFestivals, byte pMonthYearFlag, out System.Collections.Hashtable strFestival, out System.Collections.Hashtable strDate, out System.Collections.Hashtable strFestivalEventVal, byte langcode) 
		{ 
			strFestival = new System.Collections.Hashtable(); 
			strDate = new System.Collections.Hashtable(); 
			strFestivalEventVal = new System.Collections.Hashtable(); 
			alj = new System.Data.DataTable(); 
			System.Data.DataColumnCollection columns = alj.Columns; 
			 
			int result = 0; 
			columns.AddRange(new System.Data.DataColumn[] {new System.Data.DataColumn("FDATE", typeof(int)), new System.Data.DataColumn("FEVENTFLAGS", typeof(string)), new System.Data.DataColumn("NDAYINMONTH", typeof(int)), new System.Data.DataColumn("NMONTH", typeof(int)), new System.Data.DataColumn("NYEAR", typeof(int)), new System.Data.DataColumn("SEVENTDATE", typeof(string)), new System.Data.DataColumn("SDAY", typeof(string))}); 
			 
			try 
			{ 
				TmType TmZn = new TmType(); 
				TmZn.StrToTmType("5.5"); 
				 
				Astronomy SunRise = new Astronomy(); 
				double FToDate = SunRise.SunRise(SunRise.Days(piday, TmZn)); 
				 
				string QrSt = "SELECT min(FTITHT) as FTITHT from BINARY_FILE"; 
				double MinDate = Convert.ToDouble(DBModule.GetExecuteScalar(QrSt, "BinaryFile", true)); 
				 
				// Both table bounds are passed through SunRise before the start sunrise is
				// compared with them.
				MinDate = SunRise.SunRise(MinDate); 
				if (FToDate < MinDate) 
				{ 
					return result; 
				} 
				 
				QrSt = "SELECT max(FTITHT) as FTITHT from BINARY_FILE"; 
				double MaxDate = Convert.ToDouble(DBModule.GetExecuteScalar(QrSt, "BinaryFile", true)); 
				MaxDate = SunRise.SunRise(MaxDate); 
				if (FToDate > MaxDate) 
				{ 
					return result; 
				} 
				 
				FillSubEvents(PanchangFestivals, langcode); 
				 
				DtType day = new DtType(); 
				DateTime fromdt = new DateTime(); 
				DateTime wrkfrmdt = new DateTime(); 
				DateTime wrktodt = new DateTime(); 
				DateTime todt = new DateTime(); 
				 
				GlobalFunction.Lmt = 12964; 
				GlobalFunction.Lmt1 = GlobalFunction.Lmt- 2000; 
				 
				day.Day = piday.Day; 
				// pMonthYearFlag 1 or 2 starts from day 1 of the month and extends by a month or a
				// year; 0 keeps the given day and covers that day alone.
				if (pMonthYearFlag >= 1) 
				{ 
					day.Day = 1; 
				} 
				day.Month = piday.Month; 
				day.Year = piday.Year; 
				 
				DateTime wrkdt = new DateTime(day.Year, day.Month, day.Day); 
				// For a 30-day month with flag 1, the work range runs from day 1 to day 30, and
				// the loaded range runs from two days before day 1 to the third day of the next
				// month.
				fromdt = wrkdt.AddDays(-2); 
				wrkdt = new DateTime(day.Year, day.Month, day.Day); 
				if (pMonthYearFlag == 1) 
				{ 
					wrkdt = wrkdt.AddMonths(1);	 
				} 
				else if (pMonthYearFlag == 2) 
				{ 
					wrkdt = wrkdt.AddYears(1);	 
				} 
				todt = wrkdt.AddDays(2); 
				 
				wrkfrmdt = new DateTime(day.Year, day.Month, day.Day); 
				 
				wrkdt = new DateTime(day.Year, day.Month, day.Day); 
				if (pMonthYearFlag == 1) 
				{ 
					wrkdt = wrkdt.AddMonths(1);	 
					wrkdt = wrkdt.AddDays(-1); 
				} 
				else if (pMonthYearFlag == 2) 
				{ 
					wrkdt = wrkdt.AddYears(1);	 
					wrkdt = wrkdt.AddDays(-1); 
				} 
				wrktodt = wrkdt; 
				 
				day.Day = fromdt.Day; 
				day.Month = fromdt.Month; 
				day.Year = fromdt.Year; 
				 
				DtType day1 = new DtType(); 
				day1.Day = todt.Day; 
				day1.Month = todt.Month; 
				day1.Year = todt.Year; 
				 
				// Loading the widened range lets GetTimeDetails find changes that fall just before
				// or after the work range.
				FillBinaryData(day, day1); 
				 
				// FindEvents gets both the loaded range (fromdt, todt) and the work range
				// (wrkfrmdt, wrktodt).
				result = FindEvents(ref piday, out strFestival, out strDate, out strFestivalEventVal, langcode, ref day, fromdt, todt, wrkfrmdt, wrktodt); 
			} 
			catch (Exception) 
			{ 
			} 
			return result; 
		} 
	} 
}
