/*
 * Builds day-by-day panchang tables from the given date to the end of its month. For each civil
 * day it finds sunrise, reads the Sun and Moon longitudes there, and works out the yoga, karana
 * and Moon sign in force; CallPanchang3Report adds tithi, nakshatra, lunar month, eras, Moon rise
 * and set, and solar-month day. Results go into Hashtables keyed by a running row index, not by
 * date, because a day gets an extra row for each further element that also ends before the next
 * sunrise; pDayArr maps every row back to its day of month. Each end is found by asking
 * CalculateTransit when the relevant angle reaches the next boundary, and the next search restarts
 * from that time. The methods share class fields (aii, NextSunRise, SunDeg, MonDeg, AdhikFlag and
 * the per-element number and end fields) and overwrite GlobalFunction settings.
 */
using System;
using System.Collections;
namespace DallaRa
{
	public partial class Panchang
	{
		/// <summary>
		/// The yoga index comes from the sum of Moon and Sun longitudes at sunrise, cut into 27
		/// parts of 360/27 = 13.33°. Returns the number of rows written, which is also the next
		/// unused key; pYoga holds 0-based yogas and pYEnding adjusted end times, or 0 when the
		/// yoga runs past the next sunrise. A thrown exception is swallowed and the count reached
		/// so far is returned.
		/// </summary>
		public int CallYogaReport(DtType piday,out Hashtable pDayArr,out Hashtable pDay,out Hashtable pYoga,out Hashtable pYEnding)
		{
			GlobalFunction.ActiveSet.OptSunRise = false;
			// Lmt1 gets 10964 in every report method here; CallPlanetRasiEntry reaches the same
			// value as 12964 − 2000.
			GlobalFunction.Lmt1 = 10964;
			Astronomy cx = new Astronomy ();
			int i;
			TmType tod = new TmType ();
			pDayArr = new Hashtable();
			pDay = new Hashtable();
			pYoga = new Hashtable();
			pYEnding = new Hashtable();
			// Noon only picks the day handed to SunRise; every later time is measured from the
			// sunrise found.
			tod.Hour = 12; tod.Minute = 0; tod.Second = 0;
			bool oldFlag = GlobalFunction.OptCalculationMode;
			GlobalFunction.OptCalculationMode = true;
			GlobalFunction.ActiveSet.OptSunRise = false;
			int DayCount=0,NextOffset=0;
			try
			{
				cx.CalcMonthDays (piday.Year);
				int p0 = cx.daysInMonth[piday.Month];
				// Rows cover piday through the last day of its month: day 20 of a 31-day month
				// gives MonthLen 31 − 20 + 1 = 12.
				int MonthLen = p0 - piday.Day + 1;
				for(i=0;i<MonthLen;++i)
				{
					double Days = cx.Days (piday,tod);
					aii = cx.SunRise (Days);

					double x = aii;
					// Asks for sunrise from a point a day and a half after this sunrise, inside
					// the following day; anything ending at or after it belongs to the next day's
					// rows.
					NextSunRise = cx.SunRise (aii+1.5);
					double xs = cx.SunSet (aii);
					double xst = cx.TimeNum (xs);
					double xrt = cx.TimeNum (x);
					SunDeg=cx.CalcDegreePanchang(1,aii);
					MonDeg=cx.CalcDegreePanchang(2,aii);
					// If yw returns 350 for the sum, 350 * 3 / 40 = 26.25 gives wd 26.
					int wd = (int)Math.Floor(Astronomy.yw(MonDeg+SunDeg,360)*3/40);
					YogaNo = ( short )( wd + 1 );
					WeekDay = ( short )Astronomy.yw( aii + GlobalFunction.ActiveSet.dZone/360 - 1,7 );
					pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);
					//	Yoga
					YogaEnd = aii;
					// xN is the boundary that closes the current yoga. YogaNo takes xN with 0 read
					// as 27, so pYoga still gets wd: xN 5 stores 4, xN 0 stores 26.
					double xN = Astronomy.yw(wd+1,27);
					// Search kind 4 is the one used for yoga in CallPanchang3Report too; nakshatra
					// and rasi use 2, tithi and karana 3.
					double xtn = CalculateTransit (YogaEnd,xN*360/27,4,1);
					// DaysToLocalHours takes xtn by ref, and the comparisons with NextSunRise use
					// the value it leaves.
					YogaEnd = DaysToLocalHours(ref xtn);
					YogaNo = ( short )xN;
					if(YogaNo == 0 ) YogaNo = 27;
					pYoga.Add(DayCount,YogaNo - 1);
					// Remembers this day's first row so DayCount can be rewound after extra rows
					// are opened.
					int NextSameDay = DayCount;
					//	no transition before the next sunrise, so no ending
					if(!(xtn < NextSunRise)) pYEnding.Add(DayCount,0);
					// Each pass records the current row's end, then finds the next boundary; a
					// yoga that also ends before the next sunrise gets a new row with the same day
					// and weekday. The yoga still running at the next sunrise gets no row here and
					// becomes the next day's first row.
					while(xtn < NextSunRise)
					{
						AdjustEndHour(ref YogaEnd);
						pYEnding.Add(DayCount,YogaEnd);
						aii = xtn;
						// After the advance, xN is both the boundary ending the new yoga and that
						// yoga's 1-based number.
						xN = Astronomy.yw(xN+1,27);
						xtn = CalculateTransit (aii,xN*360/27,4,1);
						YogaEnd = DaysToLocalHours(ref xtn);
						if(xtn < NextSunRise)
						{
							// NextOffset keeps the last row opened for this day so the next day
							// can start after it.
							NextOffset = DayCount + 1;
							++DayCount;
							if(!pDayArr.Contains(DayCount))
							{
								pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);
							}
							YogaNo = ( short )xN;
							if(YogaNo == 0 ) YogaNo = 27;
							pYoga.Add(DayCount,YogaNo - 1);
						}
					}
					// Rewinds to the first row, then steps past any extra row: first row 4 with
					// one extra row gives NextOffset 5 and the next day starts at 6, with none it
					// starts at 5. A NextOffset left from an earlier day is below DayCount and is
					// ignored.
					DayCount= NextSameDay;
					piday = cx.AddDays (piday,1);
					if(NextOffset > DayCount)DayCount = NextOffset;
					++DayCount;
				}
				GlobalFunction.OptCalculationMode = oldFlag;
			}
			catch (System.Exception)
			{
			}
			return(DayCount);
		}
		/// <summary>
		/// Karana comes from the Moon − Sun elongation in 6° steps, a raw index 0..59 for an
		/// elongation in 0..360. pKaranNo keeps that raw index with 0 written as 60, pKaran the
		/// folded 0-based karana, pKEnding the end time or 0.
		/// </summary>
		public int CallKaranReport(DtType piday,out Hashtable pDayArr,out Hashtable pDay,out Hashtable pKaran,out Hashtable pKEnding,out Hashtable pKaranNo)
		{
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 10964;
			Astronomy cx = new Astronomy ();
			int i;
			TmType tod = new TmType ();
			pDayArr = new Hashtable();
			pDay = new Hashtable();
			pKaran = new Hashtable();
			pKEnding = new Hashtable();
			pKaranNo = new Hashtable();
			tod.Hour = 12; tod.Minute = 0; tod.Second = 0;
			bool oldFlag = GlobalFunction.OptCalculationMode;
			GlobalFunction.OptCalculationMode = true;
			GlobalFunction.ActiveSet.OptSunRise = false;
			int DayCount=0,NextOffset=0;
			try
			{
				cx.CalcMonthDays (piday.Year);
				int p0 = cx.daysInMonth[piday.Month];
				int MonthLen = p0 - piday.Day + 1;
				for(i=0;i<MonthLen;++i)
				{
					double Days = cx.Days (piday,tod);
					aii = cx.SunRise (Days);

					double x = aii;
					NextSunRise = cx.SunRise (aii+1.5);
					double xs = cx.SunSet (aii);
					double xst = cx.TimeNum (xs);
					double xrt = cx.TimeNum (x);
					SunDeg=cx.CalcDegreePanchang(1,aii);
					MonDeg=cx.CalcDegreePanchang(2,aii);
					short wd = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg,360) / 6);
					if(wd == 0)wd = 60;
					pKaranNo.Add(DayCount,wd);
					// Folding: raw 0, stored as 60, maps to 10; raw 57..59 map to 7..9; raw 1..56
					// cycle through 0..6, so raw 8 gives (8 − 1) % 7 = 0 and raw 9 gives 1.
					if(wd == 60)wd = 10;
					else if(wd > 56)wd -= 50;
					else wd = (short)((wd - 1) % 7);
					KaranaNo = ( short )( wd + 1 );
					// Recomputed because the folding overwrote wd; the boundary search needs the
					// raw index.
					wd = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg,360) / 6);
					WeekDay = ( short )Astronomy.yw( aii + GlobalFunction.ActiveSet.dZone/360 - 1,7 );
					pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);
					double xN = Astronomy.yw(wd+1,60);
					double xtn = CalculateTransit (aii,xN*6,3,1);
					KaranaEnd = DaysToLocalHours(ref xtn);
					pKaran.Add(DayCount,KaranaNo - 1);
					int NextSameDay = DayCount;
					//	no transition before the next sunrise, so no ending
					if(!(xtn < NextSunRise)) pKEnding.Add(DayCount,0);
					while(xtn < NextSunRise)
					{
						AdjustEndHour(ref KaranaEnd);
						// Hashtable.Add throws on a key already present, so an existing ending for
						// this row is overwritten instead.
						if(!pKEnding.Contains(DayCount))
						{
							pKEnding.Add(DayCount,KaranaEnd);
						}
						else pKEnding[DayCount] = KaranaEnd;
						aii = xtn;
						// The raw index of the karana that begins at this transit equals the
						// boundary just crossed, so it is taken before xN advances.
						wd = (short)xN;
						xN = Astronomy.yw(xN+1,60);
						xtn = CalculateTransit (aii,xN*6,3,1);
						KaranaEnd = DaysToLocalHours(ref xtn);
						if(xtn < NextSunRise)
						{
							NextOffset = DayCount + 1;
							++DayCount;
							if(!pDayArr.Contains(DayCount))
							{
								pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);
							}
							if(wd == 0)wd = 60;
							pKaranNo.Add(DayCount,wd);
							if(wd == 60)wd = 10;
							else if(wd > 56)wd -= 50;
							else wd = (short)((wd - 1) % 7);
							KaranaNo = ( short )( wd + 1 );
							pKaran.Add(DayCount,KaranaNo - 1);
						}
					}
					DayCount= NextSameDay;
					piday = cx.AddDays (piday,1);
					if(NextOffset > DayCount)DayCount = NextOffset;
					++DayCount;
				}
				GlobalFunction.OptCalculationMode = oldFlag;
			}
			catch (System.Exception)
			{
			}
			return(DayCount);
		}
		/// <summary>
		/// Moon sign at sunrise is floor(MonDeg / 30) + 1, 1..12; pRashi gets a 0-based sign and
		/// pREnding the sign's end or 0.
		/// </summary>
		public int CallRasiReport(DtType piday,out Hashtable pDayArr,out Hashtable pDay,out Hashtable pRashi,out Hashtable pREnding)
		{
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 10964;
			Astronomy cx = new Astronomy ();
			int i;
			TmType tod = new TmType ();
			pDayArr = new Hashtable();
			pDay = new Hashtable();
			pRashi = new Hashtable();
			pREnding = new Hashtable();
			pRashi = new Hashtable();
			tod.Hour = 12; tod.Minute = 0; tod.Second = 0;
			bool oldFlag = GlobalFunction.OptCalculationMode;
			GlobalFunction.OptCalculationMode = true;
			GlobalFunction.ActiveSet.OptSunRise = false;
			int DayCount=0,NextOffset=0;
			try
			{
				cx.CalcMonthDays (piday.Year);
				int p0 = cx.daysInMonth[piday.Month];
				int MonthLen = p0 - piday.Day + 1;
				for(i=0;i<MonthLen;++i)
				{
					double Days = cx.Days (piday,tod);
					aii = cx.SunRise (Days);
					double x = aii;
					NextSunRise = cx.SunRise (aii+1.5);
					double xs = cx.SunSet (aii);
					double xst = cx.TimeNum (xs);
					double xrt = cx.TimeNum (x);
					SunDeg=cx.CalcDegreePanchang(1,aii);
					MonDeg=cx.CalcDegreePanchang(2,aii);
					MoonRasi = (int)Math.Floor(MonDeg /30)+1;
					WeekDay = ( short )Astronomy.yw( aii + GlobalFunction.ActiveSet.dZone/360 - 1,7 );
					pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);
					double TB = 1e-5;
					// Starts the search 1e-5 days (0.864 s) before sunrise, so a boundary reached
					// exactly at sunrise lies after the start.
					MoonRasiEnd = aii-TB;
					double N = Astronomy.yw(MoonRasi,12);
					double xtn = CalculateTransit (MoonRasiEnd,N*30,2,1);
					MoonRasiEnd = DaysToLocalHours(ref xtn);
					int tAji;
					// With a change before the next sunrise the row holds MoonRasi % 12 (3 gives
					// 3, 12 gives 0); otherwise MoonRasi − 1 (3 gives 2).
					if(xtn < NextSunRise) tAji = MoonRasi % 12;else tAji = MoonRasi-1;
					pRashi.Add(DayCount,tAji);
					int NextSameDay = DayCount;
					//	no transition before the next sunrise, so no ending
					if(!(xtn < NextSunRise)) pREnding.Add(DayCount,0);
					while(xtn < NextSunRise)
					{
						AdjustEndHour(ref MoonRasiEnd);
						pREnding.Add(DayCount,MoonRasiEnd);
						aii = xtn;
						// MoonRasi takes the boundary just crossed before N advances; the extra
						// row below stores MoonRasi % 12.
						MoonRasi = ( short )N;
						N = Astronomy.yw(N+1,12);
						xtn = CalculateTransit (aii,N*30,2,1);
						MoonRasiEnd = DaysToLocalHours(ref xtn);
						if(xtn < NextSunRise)
						{
							NextOffset = DayCount + 1;
							++DayCount;
							if(!pDayArr.Contains(DayCount))
							{
								pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);
							}
							if(xtn < NextSunRise)tAji = MoonRasi % 12;else tAji = MoonRasi-1;
							pRashi.Add(DayCount,tAji);
						}
					}
					DayCount= NextSameDay;
					piday = cx.AddDays (piday,1);
					if(NextOffset > DayCount)DayCount = NextOffset;
					++DayCount;
				}
				GlobalFunction.OptCalculationMode = oldFlag;
			}
			catch (System.Exception)
			{
			}
			return(DayCount);
		}
		/// <summary>
		/// One pass per day fills sunrise, sunset, day length, eras, month, adhik flag, Moon rise
		/// and set and solar-month day in the first row, then runs tithi, nakshatra, yoga, karana
		/// and rasi sections. Each section starts from the same first row, so extra rows are shared
		/// by key; a row first opened by a later section gets day, weekday, paksha, month and adhik
		/// entries but nothing in the tithi tables.
		/// </summary>
		public int CallPanchang3Report(DtType piday,out Hashtable pDayArr,out Hashtable pDay,out Hashtable pSunRise,out Hashtable pSunSet,out Hashtable pDayDuration,out Hashtable pPaksh,out Hashtable pTithi,out Hashtable pTithiEnding,out Hashtable pNakshatra,out Hashtable pNEnding,out Hashtable pYoga,out Hashtable pYEnding,out Hashtable pKaran,out Hashtable pKEnding,out Hashtable pRashi,out Hashtable pREnding,out Hashtable pChSamvat,out Hashtable pChSaka,out Hashtable pChMah,out Hashtable pMoonRise,out Hashtable pMoonSet,out Hashtable pPunjabiDate,out Hashtable pAdhik)
		{
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 10964;
			string ss = string.Empty;
			string sp = string.Empty;
			Astronomy cx = new Astronomy ();
			int i;
			TmType tod = new TmType ();
			pDayArr = new Hashtable();
			pDay = new Hashtable();
			pSunRise = new Hashtable();
			pSunSet = new Hashtable();
			pDayDuration = new Hashtable();
			pPaksh = new Hashtable();
			pTithi = new Hashtable();
			pTithiEnding = new Hashtable();
			pNakshatra = new Hashtable();
			pNEnding = new Hashtable();
			pYoga = new Hashtable();
			pYEnding = new Hashtable();
			pKaran = new Hashtable();
			pKEnding = new Hashtable();
			pRashi = new Hashtable();
			pREnding = new Hashtable();
			pChSamvat = new Hashtable();
			pChSaka = new Hashtable();
			pChMah = new Hashtable();
			pPunjabiDate = new Hashtable();
			pAdhik = new Hashtable();
			pMoonRise = new Hashtable();
			pMoonSet = new Hashtable();
			tod.Hour = 12; tod.Minute = 0; tod.Second = 0;
			double temp = 0;
			double tTemp = 0;
			int DayCount=0,NextOffset=0;
			try
			{
				cx.CalcMonthDays (piday.Year);
				int p0 = cx.daysInMonth[piday.Month];
				int MonthLen = p0 - piday.Day + 1;
				for(i=0;i<MonthLen;++i)
				{
					double Days = cx.Days (piday,tod);
					aii = cx.SunRise (Days);

					double x = aii;
					NextSunRise = cx.SunRise (aii+1.5);
					double xs = cx.SunSet (aii);
					double DayDuration = cx.TimeNum(xs) - cx.TimeNum(x);
					SunDeg=cx.CalcDegreePanchang(1,aii);
					MonDeg=cx.CalcDegreePanchang(2,aii);
					// tt counts 12° steps of elongation, nk 13.33° steps of Moon longitude, wd
					// 13.33° steps of the sum and wj 6° steps of elongation.
					int tt = (int)Math.Floor(Astronomy.yw(MonDeg - SunDeg,360) / 12);
					int nk = (int)Math.Floor(Astronomy.yw(MonDeg,360) *3/40);
					int wd = (int)Math.Floor(Astronomy.yw(MonDeg + SunDeg,360) *3/40);
					int wj = (int)Math.Floor(Astronomy.yw(MonDeg - SunDeg,360) / 6);
					// Tithi counts within the paksha: tt 17 gives 17 % 15 + 1 = 3, with Paksha
					// floor(17 / 15) = 1.
					TithiNo = ( short )( tt % 15 + 1 );
					NakshatraNo = ( short )Astronomy.yw(( nk + 1 ),27);
					if(NakshatraNo == 0 ) NakshatraNo = 27;
					YogaNo = ( short )( wd + 1 );
					MoonRasi = ( int )Math.Floor(MonDeg/30)+1;
					// Raw 0 maps straight to 10, the result CallKaranReport reaches through 60.
					if(wj == 0) wj = 10;
					else if(wj > 56) wj -= 50;
					else wj = ( short )( (wj - 1) % 7);
					KaranaNo = ( short )( wj + 1 );
					wj = (int)Math.Floor(Astronomy.yw(MonDeg - SunDeg,360) / 6);
					// Same folding for the following karana: wj 59 wraps to 0 and gives
					// NextKaranaNo 11.
					wj = ( short )( ( wj + 1 ) % 60);
					if(wj == 0) wj = 10;
					else if(wj > 56) wj -= 50;
					else wj = ( short )( (wj - 1) % 7);
					NextKaranaNo = ( short )( wj + 1 );
					// Back to the raw index for the karana section's boundary search.
					wj = (int)Math.Floor(Astronomy.yw(MonDeg - SunDeg,360) / 6);
					// CalcAdhikMas fills temp with the month count behind LunarMonth and also
					// writes the AdhikFlag field.
					AdhikFlag = CalcAdhikMas(ref temp,MonDeg,SunDeg,aii);
					Paksha = ( short )Math.Floor(tt/15.0);
					LunarMonth = ( short )( (temp + 1)%12 );
					int chMonth = piday.Month;
					// Samvat starts at year + 57 and drops by one when the civil month is below 6
					// and the still 0-based LunarMonth is above 6, or when LunarMonth is 0 in the
					// second paksha without an adhik flag. Year 2024, month 3, LunarMonth 10 gives
					// Samvat 2080 and Saka 2080 − 135 = 1945.
					Samvat = piday.Year + 57;	// Samvat
					if(chMonth < 6 && LunarMonth > 6)Samvat -= 1;
					else if(LunarMonth == 0 && Paksha == 1)Samvat -= 1;
					if(LunarMonth == 0 && Paksha == 1)if(AdhikFlag >= 1)Samvat+=1;
					LunarMonth = ( short )(LunarMonth + 1 );Paksha = ( short )(Paksha + 1);
					Saka = Samvat - 135;	// Saka year
					WeekDay = ( short )Astronomy.yw( aii + GlobalFunction.ActiveSet.dZone/360 - 1,7 );
					// Takes the noon day number, not sunrise.
					int PunjabiDate = CalcPunjabiDate(Days);
					pPunjabiDate.Add(DayCount,PunjabiDate);

					pChSamvat.Add(DayCount,Samvat);pChSaka.Add(DayCount,Saka);pChMah.Add(DayCount,LunarMonth-1);pAdhik.Add(DayCount,AdhikFlag);
					pTithi.Add(DayCount,TithiNo);
					pDayArr.Add(DayCount,piday.Day);pSunRise.Add(DayCount,aii);pSunSet.Add(DayCount,xs);pDay.Add(DayCount,WeekDay);
					pDayDuration.Add(DayCount,DayDuration);
					// Rise and set come back as strings through ss and sp, for this date at the
					// active latitude and longitude.
					cx.MoonRiseSet(GlobalFunction.ActiveSet.Latitude,GlobalFunction.ActiveSet.Longitude,piday,ref ss,ref sp);
					pMoonRise.Add(DayCount,ss);
					pMoonSet.Add(DayCount,sp);

					TithiEnd = aii;
					NakshatraEnd = aii;
					YogaEnd = aii;
					KaranaEnd = aii;
					// Every section searches from this sunrise; rasi starts 1e-5 days earlier as
					// in CallRasiReport.
					MoonRasiEnd = aii - 1e-5;

					//	Tithi
					double N = Astronomy.yw(tt+1,30);
					double xtn = CalculateTransit(TithiEnd,N*12,3,1);
					TithiEnd = DaysToLocalHours(ref xtn);
					pPaksh.Add(DayCount,Paksha-1);
					// AjmFirst tracks the last row's paksha, AjnFirst the 0-based month given to
					// rows.
					short AjmFirst = Paksha;
					short AjnFirst = (short)(LunarMonth-1);
					int NextSameDay = DayCount;
					//	no transition before the next sunrise, so no ending
					if(!(xtn < NextSunRise)) pTithiEnding.Add(DayCount,0);
					while(xtn < NextSunRise)
					{
						AdjustEndHour(ref TithiEnd);
						pTithiEnding.Add(DayCount,TithiEnd);
						aii = xtn;
						// PrevN is the boundary just crossed, which is also the 0-based tithi
						// starting there.
						double PrevN = N;
						N = Astronomy.yw(N+1,30);
						xtn = CalculateTransit(aii,N*12,3,1);
						TithiEnd = DaysToLocalHours(ref xtn);
						if(xtn < NextSunRise)
						{
							NextOffset = DayCount + 1;
							++DayCount;
							if(!pDayArr.Contains(DayCount))
							{
								pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);
							}
							// PrevN 15 gives tithi 15 % 15 + 1 = 1 of paksha 2.
							double tTithi = ( short )( PrevN % 15 + 1 );
							Paksha = ( short )Math.Floor(PrevN/15.0);
							Paksha = ( short )(Paksha + 1);
							pTithi.Add(DayCount,tTithi);
							pPaksh.Add(DayCount,Paksha-1);
							// On a paksha change the adhik flag is recomputed from the Sun and
							// Moon at the transit; the two month branches differ only for
							// LunarMonth 12, where the else branch gives 0 instead of 11.
							if(AjmFirst == Paksha)AjnFirst = (short)(LunarMonth-1);
							else
							{
								if(LunarMonth==12)AjnFirst = 0;else AjnFirst = (short)(LunarMonth-1);
								double tSunDeg = cx.CalcDegreePanchang(1,xtn);
								double tMonDeg = cx.CalcDegreePanchang(2,xtn);
								AdhikFlag = CalcAdhikMas(ref tTemp,tMonDeg,tSunDeg,NextSunRise);
							}
							pChMah.Add(DayCount,AjnFirst);pAdhik.Add(DayCount,AdhikFlag);
							AjmFirst = Paksha;

						}
					}
					DayCount= NextSameDay;

					//	Nakshatra
					pNakshatra.Add(DayCount,NakshatraNo-1);
					// N is the boundary closing the current nakshatra, at N * 360 / 27 degrees of
					// Moon longitude.
					N = Astronomy.yw(nk+1,27);
					xtn = CalculateTransit(NakshatraEnd,N*360/27,2,1);
					NakshatraEnd = DaysToLocalHours(ref xtn);
					NextSameDay = DayCount;
					//	no transition before the next sunrise, so no ending
					if(!(xtn < NextSunRise)) pNEnding.Add(DayCount,0);
					while(xtn < NextSunRise)
					{
						AdjustEndHour(ref NakshatraEnd);
						pNEnding.Add(DayCount,NakshatraEnd);
						aii = xtn;
						N = Astronomy.yw(N+1,27);
						// After the advance N is also the 1-based number of the nakshatra that
						// just began, with 0 read as 27.
						NakshatraNo = ( short )N;
						if(NakshatraNo == 0 ) NakshatraNo = 27;
						xtn = CalculateTransit(aii,N*360/27,2,1);
						NakshatraEnd = DaysToLocalHours(ref xtn);
						if(xtn < NextSunRise)
						{
							NextOffset = DayCount + 1;
							++DayCount;
							if(!pDayArr.Contains(DayCount))
							{
								pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);pPaksh.Add(DayCount,Paksha-1);
								pChMah.Add(DayCount,AjnFirst);pAdhik.Add(DayCount,AdhikFlag);
							}
							pNakshatra.Add(DayCount,NakshatraNo-1);
						}
					}
					DayCount= NextSameDay;

					//	Yoga
					N = Astronomy.yw(YogaNo,27);
					xtn = CalculateTransit (YogaEnd,N*360/27,4,1);
					YogaEnd = DaysToLocalHours(ref xtn);
					YogaNo = ( short )N;
					if(YogaNo == 0 ) YogaNo = 27;
					pYoga.Add(DayCount,YogaNo - 1);
					NextSameDay = DayCount;
					//	no transition before the next sunrise, so no ending
					if(!(xtn < NextSunRise)) pYEnding.Add(DayCount,0);
					while(xtn < NextSunRise)
					{
						AdjustEndHour(ref YogaEnd);
						pYEnding.Add(DayCount,YogaEnd);
						aii = xtn;
						N = Astronomy.yw(N+1,27);
						xtn = CalculateTransit (aii,N*360/27,4,1);
						YogaEnd = DaysToLocalHours(ref xtn);
						if(xtn < NextSunRise)
						{
							NextOffset = DayCount + 1;
							++DayCount;
							if(!pDayArr.Contains(DayCount))
							{
								pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);pPaksh.Add(DayCount,Paksha-1);
								pChMah.Add(DayCount,AjnFirst);pAdhik.Add(DayCount,AdhikFlag);
							}
							YogaNo = ( short )N;
							if(YogaNo == 0 ) YogaNo = 27;
							pYoga.Add(DayCount,YogaNo - 1);
						}
					}
					DayCount= NextSameDay;

					//	Karan
					N = Astronomy.yw(wj+1,60);
					xtn = CalculateTransit (KaranaEnd,N*6,3,1);
					KaranaEnd = DaysToLocalHours(ref xtn);
					pKaran.Add(DayCount,KaranaNo - 1);
					//	no transition before the next sunrise, so no ending
					if(!(xtn < NextSunRise)) pKEnding.Add(DayCount,0);
					while(xtn < NextSunRise)
					{
						AdjustEndHour(ref KaranaEnd);
						if(!pKEnding.Contains(DayCount))pKEnding.Add(DayCount,KaranaEnd);
						else pKEnding[DayCount] = KaranaEnd;
						aii = xtn;
						// Taken before N advances, as in CallKaranReport.
						wj = (int)N;
						N = Astronomy.yw(N+1,60);
						xtn = CalculateTransit (aii,N*6,3,1);
						KaranaEnd = DaysToLocalHours(ref xtn);
						if(xtn < NextSunRise)
						{
							NextOffset = DayCount + 1;
							++DayCount;
							if(!pDayArr.Contains(DayCount))
							{
								pDayArr.Add(DayCount,piday.Day);pDay.Add(DayCount,WeekDay);pPaksh.Add(DayCount,Paksha-1);
								pChMah.Add(DayCount,AjnFirst);pAdhik.Add(DayCount,AdhikFlag);
							}
							if(wj == 0) wj = 10;
							else if(wj > 56) wj -= 50;
							else wj = ( short )( (wj - 1) % 7);
							KaranaNo = ( short )( wj + 1 );
							pKaran.Add(DayCount,KaranaNo - 1);
						}
					}
					DayCount= NextSameDay;


					//	Rashi
					N = Astronomy.yw(MoonRasi,12);
					xtn = CalculateTransit(MoonRasiEnd,N*30,2,1);
					MoonRasiEnd = DaysToLocalHours(ref xtn);
					if(xtn < NextSunRise)
					{
						pRashi.Add(DayCount,MoonRasi % 12);
						AdjustEndHour(ref MoonRasiEnd);
						pREnding.Add(DayCount,MoonRasiEnd);
					}
					else
					{
						pRashi.Add(DayCount,MoonRasi-1);
						pREnding.Add(DayCount,0);
					}
					// Steps past NextOffset, the row most recently opened by any section.
					DayCount= NextSameDay;
					piday = cx.AddDays (piday,1);
					if(NextOffset > DayCount)DayCount = NextOffset;
					++DayCount;
				}
			}
			catch (System.Exception)
			{
			}
			return(DayCount);
		}

		/// <summary>
		/// Takes the Moon − Sun elongation at RiseTime and the values FindNewMoon leaves in x and
		/// MonthNo; when the fraction left within a 30° step is under 3 or over 27 it runs further
		/// FindNewMoon searches. Returns 0, 1, 2, 3 or 4, also stored in the AdhikFlag field, and
		/// hands back the floored step count through MonthNo.
		/// </summary>
		private short CalcAdhikMas(ref double MonthNo,double MonDeg,double SunDeg,double RiseTime)
		{
			double Frac = 0;
			MonthNo = Astronomy.yw(MonDeg - SunDeg,360);
			// Elongations of 180 or more count as negative: 350 becomes −10.
			if(MonthNo >= 180) MonthNo = MonthNo - 360;
			double x = RiseTime;
			FindNewMoon(ref x,ref MonthNo);
			Frac = Astronomy.yw(MonthNo,30);
			MonthNo = Math.Floor(MonthNo /30);
			AdhikFlag = 0;
			if(Frac < 3)
			{
				// Fraction under 3: searches with −360 and then +360 from the same start; a result
				// over 27 adds 1 and 3 respectively, so the flag can be 0, 1, 3 or 4.
				double xx = -360;
				double xr = x;
				FindNewMoon(ref x,ref xx);
				double xxx = Astronomy.yw(xx,30);
				if(xxx > 27)
				{
					AdhikFlag = 1;
				}
				// The first search moved x, so the second starts again from the saved point.
				x = xr;
				xx = 360;
				FindNewMoon(ref x,ref xx);
				xxx = Astronomy.yw(xx,30);
				if(xxx > 27)
				{
					AdhikFlag = (short)(AdhikFlag + 3);
				}
			}
			else if(Frac > 27)
			{
				// Fraction over 27: one +360 search sets 2 when its result is under 3.
				double xx = 360;
				FindNewMoon(ref x,ref xx);
				double xxx = Astronomy.yw(xx,30);
				if(xxx < 3)
				{
					AdhikFlag = 2;
				}
			}
			return(AdhikFlag);
		}
		/// <summary>
		/// Counts days since the Sun entered its current 30° sign, measured from the sunrise for d
		/// + 1 back to the sunrise on or before entry, rounded, with 0 raised to 1. An exception
		/// gives 0. Overwrites the SunDeg field, which CallPanchang3Report no longer reads for that
		/// day.
		/// </summary>
		private int CalcPunjabiDate(double d)
		{
			int i;
			int aaz = 0;
			double aax, aay, aaw;

			try
			{
				Astronomy cx = new Astronomy ();
				double di = d;
				di = cx.SunRise(di + 1);
				double diL1 = di;
				SunDeg=cx.CalcDegreePanchang(1,diL1);
				int dhk = (int)Math.Floor(SunDeg/30);
				double aaf = SunDeg - dhk * 30;
				// Each pass moves back aaf degrees at the Sun's mean rate of 360° per 365.25 days
				// (aaf 10 moves about 10.15 days) and stops after 10 passes or once |aaf| <
				// 0.0001, by pushing i past the limit.
				for(i = 1;i <= 10;++i)
				{
					diL1 = diL1 - 365.25 * aaf /360;
					SunDeg=cx.CalcDegreePanchang(1,diL1);
					aaf = SunDeg - dhk * 30;
					// Wrapping to ±180 lets an overshoot be corrected forwards.
					if(aaf > 180) aaf -= 360;else if(aaf < -180) aaf += 360;
					if(Math.Abs(aaf) < 0.0001)i = 99;
				}
				aaw =cx.SunRise(diL1);
				// A sunrise after the entry moment is swapped for the previous day's.
				if(aaw > diL1) aax = aaw - 1;
				else aax = aaw;
				aay = di - aax;
				// Adding 0.5 before flooring rounds: 4.98 days gives 5.
				aay += 0.5;
				aaz = Convert.ToInt32(Math.Floor(aay));
				if(aaz == 0) aaz = 1;
			}
			catch (System.Exception)
			{
			}
			return(aaz);
		}

		/// <summary>
		/// Uses ActiveSet.TOB as the time of day at both ends of a window from piday to sixteen
		/// months later less a day, gets transits from CalcPlanetTransits, and turns each transit
		/// longitude into a 0-based sign (pSign) and nakshatra (pNak). Returns the transit count;
		/// MyDaysArr and RetroArr come straight from CalcPlanetTransits.
		/// </summary>
		public int CallPlanetRasiEntry(DtType piday, byte PlnNo, bool RetroFlag,byte RasiNakFlag,out Hashtable MyDaysArr, out Hashtable pSign,out Hashtable RetroArr,out Hashtable pNak )
		{
			Astronomy cx = new Astronomy ();
			TmType tod = GlobalFunction.ActiveSet.TOB;
			GlobalFunction.Lmt = 12964;
			GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
			double x0,x1;
			x0 = cx.Days (piday,tod);
			DateTime d = new DateTime(piday.Year,piday.Month,piday.Day);
			DateTime dt = d.AddMonths(16);
			// 15 January gives an end of 14 May the next year.
			dt = dt.AddDays(-1);
			DtType nDt = new DtType();
			nDt.StrToDtType(dt.ToString("dd/MM/yyyy"));
			x1 =cx.Days (nDt,tod);
			int aab = 12;
			int Count;
			MyDaysArr = new Hashtable(1);
			RetroArr = new Hashtable(1);
			pSign = new Hashtable(1);
			pNak = new Hashtable(1);
			Hashtable MyTransArr = new Hashtable(1);
			// End day number goes first, start second.
			aab = CalcPlanetTransits(PlnNo,x1,x0,out MyDaysArr,out MyTransArr,out RetroArr, RetroFlag,RasiNakFlag);
			if(aab == 0)
			{
				// With no transits, pSign[0] is still filled from MyTransArr[0].
				pSign[0]= Convert.ToByte(Math.Floor(Convert.ToDouble(MyTransArr[0])/30));
			}
			for(Count= 0;Count<aab;++Count)
			{
				// Except for PlnNo 8 and 9, a transit with RetroArr 0 moves back 0.0001°, so a
				// longitude of exactly 60 reads as 59.9999 and lands in sign 1.
				if((PlnNo < 8 || PlnNo > 9) && (Convert.ToInt32(RetroArr[Count])==0))
				{
					MyTransArr[Count] = Astronomy.yw(Convert.ToDouble(MyTransArr[Count]) - 0.0001, 360);
				}
				pSign[Count]= Convert.ToByte(Math.Floor(Convert.ToDouble(MyTransArr[Count])/30));
				// 3/40 per degree gives 13.33° steps: 100° gives floor(7.5) = 7.
				pNak[Count]= Convert.ToByte(Math.Floor(Convert.ToDouble(MyTransArr[Count])*3/40));
				MyTransArr[Count]=Astronomy.yw(Convert.ToDouble(MyTransArr[Count]),30);
			}
			return(aab);
		}
	}
}
