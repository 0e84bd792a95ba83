/*
 * Builds panchang reports over a span of days from Sun and Moon positions. The three yoga reports
 * scan about sixteen months, one sunrise per pass, and record when a weekday-specific 12-degree
 * division of the Moon–Sun difference covers part of a day. GetBhabhog and GetBhayat time the
 * Moon's current 40/3-degree division. The other reports list a year of daily tithi and
 * lunar-month data, full and new moons, rise/set events and sign or division entries. Every method
 * reads and writes shared fields of this partial class (aii, NextSunRise, WeekDay, SunDeg, MonDeg
 * and others) and GlobalFunction settings such as Lmt1, OptSunRise and OptCalculationMode, so
 * after a call these hold that call's last values.
 */
using System;
using System.Collections;
namespace DallaRa {
	
	public partial class Panchang 
	{
		/// <summary>
		/// Scans NumDays days from piday and, for each day, finds the part between sunrise and the
		/// next sunrise during which the weekday's listed division index holds. A start goes into
		/// pYStart and an end into pYEnding, each under its own key H, with the day under the same
		/// key in pDayArr, so each key is in pDayArr and in exactly one of the other two tables.
		/// Because H starts at 2, the return value minus 2 is the entry count; an exception stops
		/// the scan but still returns the H reached.
		/// </summary>
		public int CallDagdhaYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
		{
			int ReportCallDagdhaYogaReport = default;
			Astronomy objAstronomy = new Astronomy();
			int MyDaysArr;
			TmType MyTmType = default;
			double MySunRise;
			double MyTransitionTime = 0d;
			pDayArr = new Hashtable();
			pYStart = new Hashtable();
			pYEnding = new Hashtable();
			double MyJulDay = 0d;
			short CurrPeriod;
			short LastPeriod;
			short CurrSign;
			short NextSign;
			// Keys begin at 2; a day with both a start and an end uses two consecutive keys, e.g.
			// 2 for the start and 3 for the end.
			int H = 2;
			double StartTime = 0d;
			double EndTime = 0d;
			double InitTime = 0d;
			try {
				DateTime dt = new DateTime(piday.Year, piday.Month, piday.Day);
				DateTime dt1 = dt.AddMonths(16);
				// Counts both end points: a 16-month span of 486 days gives 487 passes.
				int NumDays = dt1.Subtract(dt).Days + 1;

				// These globals stay changed after the call returns.
				GlobalFunction.ActiveSet.OptSunRise = false;
				GlobalFunction.Lmt1 = 12964d - 2000;

				// Noon on each date is the day number handed to SunRise.
				MyTmType.Hour = 12;
				MyTmType.Minute = 0;
				MyTmType.Second = 0;

				for (MyDaysArr = 0; MyDaysArr < NumDays; MyDaysArr++) {
					MyJulDay = objAstronomy.Days(piday, MyTmType);
					aii = objAstronomy.SunRise(MyJulDay);
					MySunRise = aii;
					// WeekDay, computed from the sunrise day number shifted by dZone/360, picks
					// which pair in each table below applies.
					WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360d - 1d, 7d);
					// The next sunrise is sought from 1.5 days past this one; the window from
					// MySunRise to NextSunRise is the day being tested.
					NextSunRise = objAstronomy.SunRise(aii + 1.5d);

					SunDeg = objAstronomy.CalcDegreePanchang(1, aii);
					MonDeg = objAstronomy.CalcDegreePanchang(2, aii);

					EndTime = 0;
					StartTime = 0d;

					// The division index at sunrise is split into LastPeriod (index divided by 15)
					// and CurrPeriod (the remainder), so the tables only need 0 to 14; e.g. index
					// 16 gives LastPeriod 1 and CurrPeriod 1.
					CurrPeriod = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
					LastPeriod = (short)(CurrPeriod / 15);
					CurrPeriod %= 15;

					// Case 1: the weekday's division already holds at sunrise, so the window opens
					// at sunrise and closes at the next boundary or the next sunrise, whichever
					// comes first.
					if ((WeekDay == 0 && CurrPeriod == 11) || ((WeekDay == 1 && CurrPeriod == 10) || ((WeekDay == 2 && CurrPeriod == 4) || ((WeekDay == 3 && CurrPeriod == 2) || ((WeekDay == 4 && CurrPeriod == 5) || ((WeekDay == 5 && CurrPeriod == 7) || ((WeekDay == 6 && CurrPeriod == 8))))))))
					{
						StartTime = MySunRise;
						// The boundary degree rebuilds the full index plus one: with LastPeriod 1
						// and CurrPeriod 1 it is (1+1+15)*12 = 204 degrees.
						MyTransitionTime = CalculateTransit(StartTime, (CurrPeriod + 1 + LastPeriod * 15) * 12, 3, 1);
						if (MyTransitionTime > NextSunRise)
							EndTime = NextSunRise;
						else
							EndTime = MyTransitionTime;
					}
					else
					{
						// Case 2 re-reads both positions at the next sunrise; CurrSign and
						// NextSign are split the same way as CurrPeriod and LastPeriod.
						SunDeg = objAstronomy.CalcDegreePanchang(1, NextSunRise);
						MonDeg = objAstronomy.CalcDegreePanchang(2, NextSunRise);
						CurrSign = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
						NextSign = (short)(CurrSign / 15);
						CurrSign %= 15;

						// The division holds at the next sunrise but not at this one, so it begins
						// during the day, at boundary degree (CurrSign + NextSign*15)*12, and runs
						// to the next sunrise.
						if ((WeekDay == 0 && CurrSign == 11) || ((WeekDay == 1 && CurrSign == 10) || ((WeekDay == 2 && CurrSign == 4) || ((WeekDay == 3 && CurrSign == 2) || ((WeekDay == 4 && CurrSign == 5) || ((WeekDay == 5 && CurrSign == 7) || ((WeekDay == 6 && CurrSign == 8))))))))
						{
							MyTransitionTime = CalculateTransit(MySunRise, (CurrSign + NextSign * 15) * 12, 3, 1);
							// StartTime is still 0 here, so it takes the transit time whenever
							// that is positive.
							if (StartTime < MyTransitionTime)
								StartTime = MyTransitionTime;
							EndTime = NextSunRise;
						}
						else if ((double)(CurrSign - CurrPeriod) == 2)
						{
							// An index two steps higher at the next sunrise means one whole
							// division starts and ends inside the day. Each pair here is the
							// weekday's target minus one: the row for WeekDay 0 checks 10 for
							// target 11.
							if ((WeekDay == 0 && CurrPeriod == 10)
								|| ((WeekDay == 1 && CurrPeriod == 9) || ((WeekDay == 2 && CurrPeriod == 3) || ((WeekDay == 3 && CurrPeriod == 1) || ((WeekDay == 4 && CurrPeriod == 4) || ((WeekDay == 5 && CurrPeriod == 6) || ((WeekDay == 6 && CurrPeriod == 7))))))))
							{
								// The start is the end of CurrPeriod and the end is the start of
								// CurrSign; the second transit is sought from the first.
								StartTime = CalculateTransit(MySunRise, (CurrPeriod + 1 + LastPeriod * 15) * 12, 3, 1);
								EndTime = CalculateTransit(StartTime, (CurrSign + NextSign * 15) * 12, 3, 1);
							}
						}
						else
						{
							EndTime = 0d;
							StartTime = 0d;
						}
					}
					// Local clock hour of sunrise: the fractional part of MySunRise plus
					// dZone/360, times 24; a fraction of 0.25 gives 6.0.
					InitTime = (MySunRise + GlobalFunction.ActiveSet.dZone / 360d - Math.Floor(MySunRise + GlobalFunction.ActiveSet.dZone / 360d)) * 24d;

					// Converts a day number to hours after local midnight of the sunrise date. A
					// transit 0.5 day after a 6.0-hour sunrise gives 18.0, and times past midnight
					// exceed 24; a 0 means nothing was found and is not stored.
					if (StartTime > 0) {
						pDayArr.Add(H, piday);
						StartTime = (StartTime - MySunRise) * 24d + InitTime;
						pYStart.Add(H, StartTime);
						H++;
					}
					if (EndTime > 0) {
						pDayArr.Add(H, piday);
						EndTime = (EndTime - MySunRise) * 24d + InitTime;
						pYEnding.Add(H, EndTime);
						H++;
					}

					// piday advances once per pass, in step with the loop count; the next pass
					// recomputes aii and WeekDay from the new date.
					piday = objAstronomy.AddDays(piday, 1);
					aii = NextSunRise;
					WeekDay = (short)((WeekDay + 1) % 7);

				}
			} catch (Exception) {

			}


			ReportCallDagdhaYogaReport = H;

			return ReportCallDagdhaYogaReport;

		}
		/// <summary>
		/// Same scan, window rules and key layout as CallDagdhaYogaReport; only the
		/// weekday-to-division tables differ.
		/// </summary>
		public int CallVishYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
		{
			int ReportCallVishYogaReport = default;
			Astronomy objAstronomy = new Astronomy();
			int MyDaysArr;
			TmType MyTmType = default;
			double MySunRise;
			double MyTransitionTime = 0d;
			pDayArr = new Hashtable();
			pYStart = new Hashtable();
			pYEnding = new Hashtable();
			double MyJulDay = 0d;
			short CurrPeriod;
			short LastPeriod;
			short CurrSign;
			short NextSign;
			int H = 2;
			double StartTime = 0d;
			double EndTime = 0d;
			double InitTime = 0d;
			try {
				DateTime dt = new DateTime(piday.Year, piday.Month, piday.Day);
				DateTime dt1 = dt.AddMonths(16);
				int NumDays = dt1.Subtract(dt).Days + 1;

				GlobalFunction.ActiveSet.OptSunRise = false;
				GlobalFunction.Lmt1 = 12964d - 2000;

				MyTmType.Hour = 12;
				MyTmType.Minute = 0;
				MyTmType.Second = 0;

				for (MyDaysArr = 0; MyDaysArr < NumDays; MyDaysArr++) {
					MyJulDay = objAstronomy.Days(piday, MyTmType);
					aii = objAstronomy.SunRise(MyJulDay);
					MySunRise = aii;
					WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360d - 1d, 7d);
					NextSunRise = objAstronomy.SunRise(aii + 1.5d);

					SunDeg = objAstronomy.CalcDegreePanchang(1, aii);
					MonDeg = objAstronomy.CalcDegreePanchang(2, aii);

					EndTime = 0;
					StartTime = 0d;

					CurrPeriod = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
					LastPeriod = (short)(CurrPeriod / 15);
					CurrPeriod %= 15;

					// Targets: 0→3, 1→5, 2→6, 3→1, 4→7, 5→8, 6→6. The next-sunrise table repeats
					// them, and the two-step table lists each target minus one, so changing a
					// target means changing all three.
					if ((WeekDay == 0 && CurrPeriod == 3) || ((WeekDay == 1 && CurrPeriod == 5) || ((WeekDay == 2 && CurrPeriod == 6) || ((WeekDay == 3 && CurrPeriod == 1) || ((WeekDay == 4 && CurrPeriod == 7) || ((WeekDay == 5 && CurrPeriod == 8) || ((WeekDay == 6 && CurrPeriod == 6))))))))
					{
						StartTime = MySunRise;
						MyTransitionTime = CalculateTransit(StartTime, (CurrPeriod + 1 + LastPeriod * 15) * 12, 3, 1);
						if (MyTransitionTime > NextSunRise)
							EndTime = NextSunRise;
						else
							EndTime = MyTransitionTime;
					}
					else
					{
						SunDeg = objAstronomy.CalcDegreePanchang(1, NextSunRise);
						MonDeg = objAstronomy.CalcDegreePanchang(2, NextSunRise);
						CurrSign = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
						NextSign = (short)(CurrSign / 15);
						CurrSign %= 15;

						if ((WeekDay == 0 && CurrSign == 3) || ((WeekDay == 1 && CurrSign == 5) || ((WeekDay == 2 && CurrSign == 6) || ((WeekDay == 3 && CurrSign == 1) || ((WeekDay == 4 && CurrSign == 7) || ((WeekDay == 5 && CurrSign == 8) || ((WeekDay == 6 && CurrSign == 6))))))))
						{
							MyTransitionTime = CalculateTransit(MySunRise, (CurrSign + NextSign * 15) * 12, 3, 1);
							if (StartTime < MyTransitionTime)
								StartTime = MyTransitionTime;
							EndTime = NextSunRise;
						}
						else if ((double)(CurrSign - CurrPeriod) == 2)
						{
							// Targets minus one: WeekDay 3 checks 0 for target 1.
							if ((WeekDay == 0 && CurrPeriod == 2) || ((WeekDay == 1 && CurrPeriod == 4) || ((WeekDay == 2 && CurrPeriod == 5) || ((WeekDay == 3 && CurrPeriod == 0) || ((WeekDay == 4 && CurrPeriod == 6) || ((WeekDay == 5 && CurrPeriod == 7) || ((WeekDay == 6 && CurrPeriod == 5))))))))
							{
								StartTime = CalculateTransit(MySunRise, (CurrPeriod + 1 + LastPeriod * 15) * 12, 3, 1);
								EndTime = CalculateTransit(StartTime, (CurrSign + NextSign * 15) * 12, 3, 1);
							}
						}
						else
						{
							EndTime = 0d;
							StartTime = 0d;
						}
					}
					InitTime = (MySunRise + GlobalFunction.ActiveSet.dZone / 360d - Math.Floor(MySunRise + GlobalFunction.ActiveSet.dZone / 360d)) * 24d;
					if (StartTime > 0) {
						pDayArr.Add(H, piday);
						StartTime = (StartTime - MySunRise) * 24d + InitTime;
						pYStart.Add(H, StartTime);
						H++;
					}
					if (EndTime > 0) {
						pDayArr.Add(H, piday);
						EndTime = (EndTime - MySunRise) * 24d + InitTime;
						pYEnding.Add(H, EndTime);
						H++;
					}

					piday = objAstronomy.AddDays(piday, 1);
					aii = NextSunRise;
					WeekDay = (short)((WeekDay + 1) % 7);

				}
			} catch (Exception) {

			}

			ReportCallVishYogaReport = H;

			return ReportCallVishYogaReport;

		}
		/// <summary>
		/// Same scan and key layout as the other two yoga reports, but the globals and the noon
		/// time are set before the try block, so they stay set even when building the date range
		/// throws.
		/// </summary>
		public int CallHutashanYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
		{
			int ReportCallHutashanYogaReport = default;
			Astronomy objAstronomy = new Astronomy();
			int MyDaysArr;
			TmType MyTmType = default;
			double MySunRise;
			double MyTransitionTime = 0d;
			pDayArr = new Hashtable();
			pYStart = new Hashtable();
			pYEnding = new Hashtable();
			double MyJulDay = 0d;

			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 12964d - 2000;

			MyTmType.Hour = 12;
			MyTmType.Minute = 0;
			MyTmType.Second = 0;
			short CurrPeriod;
			short LastPeriod;
			short CurrSign;
			short NextSign;
			int H = 2;
			double StartTime = 0d;
			double EndTime = 0d;
			double InitTime = 0d;
			try {
				DateTime dt = new DateTime(piday.Year, piday.Month, piday.Day);
				DateTime dt1 = dt.AddMonths(16);
				int NumDays = dt1.Subtract(dt).Days + 1;

				for (MyDaysArr = 0; MyDaysArr < NumDays; MyDaysArr++) {
					MyJulDay = objAstronomy.Days(piday, MyTmType);
					aii = objAstronomy.SunRise(MyJulDay);
					MySunRise = aii;
					WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360d - 1d, 7d);
					NextSunRise = objAstronomy.SunRise(aii + 1.5d);

					SunDeg = objAstronomy.CalcDegreePanchang(1, aii);
					MonDeg = objAstronomy.CalcDegreePanchang(2, aii);

					EndTime = 0;
					StartTime = 0d;

					CurrPeriod = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
					LastPeriod = (short)(CurrPeriod / 15);
					CurrPeriod %= 15;

					// Targets: 0→11, then 1→5 through 6→10, rising by one per weekday.
					if ((WeekDay == 0 && CurrPeriod == 11) || ((WeekDay == 1 && CurrPeriod == 5) || ((WeekDay == 2 && CurrPeriod == 6) || ((WeekDay == 3 && CurrPeriod == 7) || ((WeekDay == 4 && CurrPeriod == 8) || ((WeekDay == 5 && CurrPeriod == 9) || ((WeekDay == 6 && CurrPeriod == 10))))))))
					{
						StartTime = MySunRise;
						MyTransitionTime = CalculateTransit(StartTime, (CurrPeriod + 1 + LastPeriod * 15) * 12, 3, 1);
						if (MyTransitionTime > NextSunRise)
							EndTime = NextSunRise;
						else
							EndTime = MyTransitionTime;
					}
					else
					{
						SunDeg = objAstronomy.CalcDegreePanchang(1, NextSunRise);
						MonDeg = objAstronomy.CalcDegreePanchang(2, NextSunRise);
						CurrSign = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
						NextSign = (short)(CurrSign / 15);
						CurrSign %= 15;

						if ((WeekDay == 0 && CurrSign == 11) || ((WeekDay == 1 && CurrSign == 5) || ((WeekDay == 2 && CurrSign == 6) || ((WeekDay == 3 && CurrSign == 7) || ((WeekDay == 4 && CurrSign == 8) || ((WeekDay == 5 && CurrSign == 9) || ((WeekDay == 6 && CurrSign == 10))))))))
						{
							MyTransitionTime = CalculateTransit(MySunRise, (CurrSign + NextSign * 15) * 12, 3, 1);
							if (StartTime < MyTransitionTime)
								StartTime = MyTransitionTime;
							EndTime = NextSunRise;
						}
						else if ((double)(CurrSign - CurrPeriod) == 2)
						{
							// Targets minus one: 10, then 4 through 9.
							if ((WeekDay == 0 && CurrPeriod == 10) || ((WeekDay == 1 && CurrPeriod == 4) || ((WeekDay == 2 && CurrPeriod == 5) || ((WeekDay == 3 && CurrPeriod == 6) || ((WeekDay == 4 && CurrPeriod == 7) || ((WeekDay == 5 && CurrPeriod == 8) || ((WeekDay == 6 && CurrPeriod == 9))))))))
							{
								StartTime = CalculateTransit(MySunRise, (CurrPeriod + 1 + LastPeriod * 15) * 12, 3, 1);
								EndTime = CalculateTransit(StartTime, (CurrSign + NextSign * 15) * 12, 3, 1);
							}
						}
						else
						{
							EndTime = 0d;
							StartTime = 0d;
						}
					}
					InitTime = (MySunRise + GlobalFunction.ActiveSet.dZone / 360d - Math.Floor(MySunRise + GlobalFunction.ActiveSet.dZone / 360d)) * 24d;

					if (StartTime > 0) {
						pDayArr.Add(H, piday);
						StartTime = (StartTime - MySunRise) * 24d + InitTime;
						pYStart.Add(H, StartTime);
						H++;
					}
					if (EndTime > 0) {
						pDayArr.Add(H, piday);
						EndTime = (EndTime - MySunRise) * 24d + InitTime;
						pYEnding.Add(H, EndTime);
						H++;
					}

					piday = objAstronomy.AddDays(piday, 1);
					aii = NextSunRise;
					WeekDay = (short)((WeekDay + 1) % 7);

				}
			} catch (Exception) {

			}

			ReportCallHutashanYogaReport = H;

			return ReportCallHutashanYogaReport;

		}
		/// <summary>
		/// Takes the Moon degree in ActiveSet.PlanetDegree[2], walks division boundaries from two
		/// days before piday, and keeps the first two boundaries that match. It returns the length
		/// of that 40/3-degree division in days, times 60. Ending[0] is the boundary that opens the
		/// division and Ending[1] the one that closes it; if the ten passes end before both are
		/// found, the missing slot stays 0. Each day stepped also advances the TrDaysToAdd and
		/// WeekDay fields.
		/// </summary>
		public double GetBhabhog(DtType piday)
		{
			double ReportGetBhabhog = default;
			Astronomy objAstronomy = new Astronomy();
			short Hctr;
			double CurrTransit;
			double CurrSunRise;
			double NextTransit;
			short Nak;
			short LastNak;
			TmType MysunsTOB;
			double Result = 0d;
			float PanchangType = 0;
			short SourceId = 0;
			short EndTransitionFlag = 0;
			ushort Flag;
			double[] Ending = new double[2];
			MysunsTOB.Hour = 12;
			MysunsTOB.Minute = 0;
			MysunsTOB.Second = 0;
			DateTime dt = new DateTime(piday.Year, piday.Month, piday.Day);

			MonDeg = GlobalFunction.ActiveSet.PlanetDegree[2];
			// Index of the division holding the stored degree: 100 degrees gives 100*3/40 = 7.5,
			// index 7. A 0 is stored as 27 so it can match EndTransitionFlag, which maps 0 the
			// same way.
			LastNak = (short)Math.Floor(Astronomy.yw(MonDeg, 360d) * 3d / 40d);

			if (LastNak == 0)
				LastNak = 27;
			// Take Previous 2 Day To Check There Nakshatra
			dt = dt.AddDays(-2);

			// Round-trips the date through frmhlp.DateFormat(9), so StrToDtType has to read that
			// same format.
			piday.StrToDtType(dt.ToString(frmhlp.DateFormat(9)));

			CurrSunRise = objAstronomy.Days(piday, MysunsTOB);
			CurrSunRise = objAstronomy.SunRise(CurrSunRise);
			MonDeg = objAstronomy.CalcDegreePanchang(2, CurrSunRise);
			Nak = (short)Math.Floor(Astronomy.yw(MonDeg, 360d) * 3d / 40d);

			PanchangType = 13.333333F;
			SourceId = 2;

			// Boundary index k lies at k*40/3 degrees and closes division k-1, so a boundary whose
			// index equals LastNak is where LastNak's division begins.
			CurrTransit = Astronomy.yw(Nak + 1d, 27d);
			NextTransit = CalculateTransit(CurrSunRise, CurrTransit * 40d / 3d, SourceId, 1);
			Result = NextTransit;
			EndTransitionFlag = (short)CurrTransit;
			if (EndTransitionFlag == 0)
				EndTransitionFlag = 27;
			Flag = 0;
			int I = 0;

			// At most ten passes. Each crosses a boundary that falls before the next sunrise or,
			// when none does, steps a day; Flag 1 means another boundary lies before the same
			// sunrise, so NextSunRise is reused and the day is kept.
			for (Hctr = 0; Hctr < 10; Hctr++) {

				if ((int)Flag == 0)
					NextSunRise = objAstronomy.SunRise(CurrSunRise + 1.5d);
				if (NextTransit < NextSunRise) {
					if ((Result < NextSunRise) && (EndTransitionFlag == LastNak)) {
						Ending[I] = Result;
						I++;
						LastNak = (short)Astronomy.yw(LastNak + 1d, 27d);
						if (LastNak == 0)
							LastNak = 27;
						if (I > 1)
							break;
					}
					// The search for the next boundary restarts from the one just crossed.
					CurrSunRise = NextTransit;
					CurrTransit = Astronomy.yw(CurrTransit + 1d, 27d);
					EndTransitionFlag = (short)CurrTransit;
					if (EndTransitionFlag == 0)
						EndTransitionFlag = 27;
					NextTransit = CalculateTransit(CurrSunRise, CurrTransit * PanchangType, SourceId, 1);
					Result = NextTransit;
					if (NextTransit < NextSunRise)
						Flag = 1;
					else
						Flag = 0;
				}
				else
					Flag = 0;
				if (Flag == 0) {
					piday = objAstronomy.AddDays(piday, 1);
					TrDaysToAdd++;
					WeekDay = (short)((WeekDay + 1) % 7);
					CurrSunRise = NextSunRise;
				}

			}

			// Difference in days times 60: a division lasting 1.05 days gives 63.
			ReportGetBhabhog = (Ending[1] - Ending[0]) * 60d;

			return ReportGetBhabhog;

		}
		/// <summary>
		/// Walks the boundaries exactly as GetBhabhog does, with the same field side effects. It
		/// returns, times 60, the days from the opening boundary Ending[0] to ActiveSet.DayNum.
		/// </summary>
		public double GetBhayat(DtType piday)
		{
			double ReportGetBhayat = default;
			Astronomy objAstronomy = new Astronomy();
			short Hctr;
			double CurrTransit;
			double CurrSunRise;
			double NextTransit;
			short Nak;
			short LastNak;
			TmType MysunsTOB;
			double Result = 0d;
			float PanchangType = 0;
			short SourceId = 0;
			short EndTransitionFlag = 0;
			ushort Flag;
			double[] Ending = new double[2];
			MysunsTOB.Hour = 12;
			MysunsTOB.Minute = 0;
			MysunsTOB.Second = 0;
			DateTime dt = new DateTime(piday.Year, piday.Month, piday.Day);

			MonDeg = GlobalFunction.ActiveSet.PlanetDegree[2];
			LastNak = (short)Math.Floor(Astronomy.yw(MonDeg, 360d) * 3d / 40d);

			if (LastNak == 0)
				LastNak = 27;
			// Take Previous 2 Day To Check There Nakshatra
			dt = dt.AddDays(-2);

			piday.StrToDtType(dt.ToString(frmhlp.DateFormat(9)));

			CurrSunRise = objAstronomy.Days(piday, MysunsTOB);
			CurrSunRise = objAstronomy.SunRise(CurrSunRise);
			MonDeg = objAstronomy.CalcDegreePanchang(2, CurrSunRise);
			Nak = (short)Math.Floor(Astronomy.yw(MonDeg, 360d) * 3d / 40d);

			PanchangType = 13.333333F;
			SourceId = 2;

			CurrTransit = Astronomy.yw(Nak + 1d, 27d);
			NextTransit = CalculateTransit(CurrSunRise, CurrTransit * 40d / 3d, SourceId, 1);
			Result = NextTransit;
			EndTransitionFlag = (short)CurrTransit;
			if (EndTransitionFlag == 0)
				EndTransitionFlag = 27;
			Flag = 0;
			int I = 0;

			for (Hctr = 0; Hctr < 10; Hctr++) {

				if ((int)Flag == 0)
					NextSunRise = objAstronomy.SunRise(CurrSunRise + 1.5d);
				if (NextTransit < NextSunRise) {
					if ((Result < NextSunRise) && (EndTransitionFlag == LastNak)) {
						Ending[I] = Result;
						I++;
						LastNak = (short)Astronomy.yw(LastNak + 1d, 27d);
						if (LastNak == 0)
							LastNak = 27;
						if (I > 1)
							break;
					}
					CurrSunRise = NextTransit;
					CurrTransit = Astronomy.yw(CurrTransit + 1d, 27d);
					EndTransitionFlag = (short)CurrTransit;
					if (EndTransitionFlag == 0)
						EndTransitionFlag = 27;
					NextTransit = CalculateTransit(CurrSunRise, CurrTransit * PanchangType, SourceId, 1);
					Result = NextTransit;
					if (NextTransit < NextSunRise)
						Flag = 1;
					else
						Flag = 0;
				}
				else
					Flag = 0;
				if (Flag == 0) {
					piday = objAstronomy.AddDays(piday, 1);
					TrDaysToAdd++;
					WeekDay = (short)((WeekDay + 1) % 7);
					CurrSunRise = NextSunRise;
				}

			}

			// A DayNum 0.4 days past the opening boundary gives 24.
			ReportGetBhayat = (GlobalFunction.ActiveSet.DayNum - Ending[0]) * 60d;

			return ReportGetBhayat;

		}
		/// <summary>
		/// Fills one row per day for 366 days if piday's year is a leap year, else 365, starting at
		/// piday rather than at the start of the year. Each row holds the day of month, WeekDay, a
		/// tithi number 1 to 15, Paksha and lunar month (both stored 0-based), the date, and the
		/// degree of body 2 from CalcDegreeWithSpeed. That degree is split into a 0-based sign in
		/// pRashiArr and the degree within the sign. pAyanDeg is taken once, for the first day.
		/// </summary>
		public void CallPlanetentryReport(DtType piday, out string[] pDayArr, out string[] pDay, out double[] pPlanetDegArr, out int[] pRashiArr, out double pAyanDeg, out string[] Paksharr, out string[] thithiarr, out string[] Maharr, out DateTime[] dtarr)
		{
			Astronomy objAstronomy = new Astronomy();
			DateTime MyDate = new DateTime(piday.Year, piday.Month, piday.Day);
			piday.Year = MyDate.Year;
			piday.Month = MyDate.Month;
			piday.Day = MyDate.Day;

			TmType MyTime = new TmType();
			MyTime = GlobalFunction.ActiveSet.TOB;

			double currsunrise;
			double nextsunrise;
			double endtime;
			short currNak;
			short repMonth;
			double AllDivValue;
			double tmpSBhap;
			double tmpSignDeg;
			int Counter = 0;
			int Chkflag = 0;
			double JulDays = 0d;
			objAstronomy.CalcMonthDays(piday.Year);
			int YDay = DateTime.IsLeapYear(piday.Year)?366:365;
			int r = YDay;
			pDay = new string[YDay];
			pDayArr = new string[YDay];
			pPlanetDegArr = new double[YDay];
			pRashiArr = new int[YDay];
			Paksharr = new string[YDay];
			thithiarr = new string[YDay];
			Maharr = new string[YDay];
			dtarr = new DateTime[YDay];
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 12964d - 2000;

			MyTime.Hour = 12;
			MyTime.Minute = 0;
			MyTime.Second = 0;

			// OptCalculationMode is forced to true for the scan and restored at the end; with no
			// try block, an exception leaves it true.
			bool RepOptionCalcMode = GlobalFunction.OptCalculationMode;
			GlobalFunction.OptCalculationMode = true;

			JulDays = objAstronomy.Days(piday, GlobalFunction.ActiveSet.TOB);
			// A custom ayanamsa index above 0 selects GetCustomAyanamsa; otherwise GetAyanamsa
			// plus GetNutation is used.
			if (GlobalFunction.OptAyanamsaIndex > 0)
				pAyanDeg = objAstronomy.GetCustomAyanamsa(JulDays, GlobalFunction.OptAyanamsaIndex);
			else
				pAyanDeg = objAstronomy.GetAyanamsa(JulDays) + objAstronomy.GetNutation(JulDays);

			double[] alt = new double[4];
			for (Chkflag = 0; Chkflag < r; Chkflag++) {
				// Noon seeds the sunrise; the WeekDay and body-2 lookups below use ActiveSet.TOB
				// instead.
				JulDays = objAstronomy.Days(piday, MyTime);
				aii = objAstronomy.SunRise(JulDays);
				currsunrise = aii;
				NextSunRise = objAstronomy.SunRise(aii + 1.5d);
				endtime = objAstronomy.SunSet(aii);
				objAstronomy.TimeNum(endtime);
				objAstronomy.TimeNum(currsunrise);
				SunDeg = objAstronomy.CalcDegreePanchang(1, aii);
				MonDeg = objAstronomy.CalcDegreePanchang(2, aii);

				currNak = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
				// Tithi within the half: index 16 gives 16 % 15 + 1 = 2.
				TithiNo = (short)(currNak % 15 + 1);
				// Values above 180 are shifted down by 360, so the first step below moves the
				// shorter way.
				tmpSBhap = Astronomy.yw(MonDeg - SunDeg, 360d);
				if (tmpSBhap > 180d)
					tmpSBhap = tmpSBhap - 360d;

				nextsunrise = aii;
				// Moves in time by the Moon–Sun difference converted to days at 29.5 days per 360
				// degrees, then re-reads it. This repeats up to ten times or until the difference
				// is under 0.0001 degree, which gives the nearest new moon: earlier when the
				// difference is up to 180, later when it is above. A 90-degree difference gives a
				// first step of 7.375 days back.
				for (Counter = 1; Counter <= 10; Counter++) {
					nextsunrise = nextsunrise - tmpSBhap * 29.5d / 360d;
					SunDeg = objAstronomy.CalcDegreePanchang(1, nextsunrise);
					MonDeg = objAstronomy.CalcDegreePanchang(2, nextsunrise);
					tmpSBhap = MonDeg - SunDeg;
					if (tmpSBhap > 180d)
						tmpSBhap = tmpSBhap - 360d;
					else if (tmpSBhap < -180d)
						tmpSBhap = tmpSBhap + 360d;
					if (Math.Abs(tmpSBhap) < 0.0001d)
						break;
				}

				// The Sun's sign index at that new moon decides the lunar month.
				tmpSBhap = Math.Floor(SunDeg / 30d);

				AdhikFlag = 0;
				tmpSignDeg = SunDeg - tmpSBhap * 30d;
				// When the Sun is past 27 degrees of its sign, the new moon one cycle earlier is
				// found the same way (first step exactly 29.5 days); if the Sun was in the same
				// sign then too, AdhikFlag becomes 1.
				if (tmpSignDeg > 27) {
					AllDivValue = 360d;
					for (Counter = 1; Counter <= 10; Counter++) {
						nextsunrise = nextsunrise - AllDivValue * 29.5d / 360d;
						SunDeg = objAstronomy.CalcDegreePanchang(1, nextsunrise);
						MonDeg = objAstronomy.CalcDegreePanchang(2, nextsunrise);
						AllDivValue = MonDeg - SunDeg;
						if (AllDivValue > 180d)
							AllDivValue = AllDivValue - 360d;
						else if (AllDivValue < -180d)
							AllDivValue = AllDivValue + 360d;
						if (Math.Abs(AllDivValue) < 0.0001d)
							break;
					}

					AllDivValue = Math.Floor(SunDeg / 30d);
					if (tmpSBhap == AllDivValue)
						AdhikFlag = 1;
				}

				// Paksha is currNak/15 rounded down, taken before both are made 1-based below.
				Paksha = (short)Math.Floor(currNak / 15d);

				// Sun sign index 11 gives month 0, index 0 gives 1.
				LunarMonth = (short)((tmpSBhap + 1d) % 12d);

				repMonth = (short)piday.Month;

				// Samvat starts at the calendar year plus 57. It drops by one when the calendar
				// month is below 6 and LunarMonth is above 6, and drops again for LunarMonth 0 in
				// Paksha 1 unless AdhikFlag is 1. E.g. calendar month 3 with LunarMonth 11 gives
				// year plus 56, and Saka is that minus 135.
				Samvat = piday.Year + 57;
				if (repMonth < 6 && LunarMonth > 6)
					Samvat--;
				if (LunarMonth == 0 && Paksha == 1)
					Samvat--;
				if (LunarMonth == 0 && Paksha == 1 && AdhikFlag == 1)
					Samvat++;

				// Made 1-based here and stored minus 1 below, so the arrays receive the 0-based
				// values.
				LunarMonth++;
				Paksha++;

				Saka = Samvat - 135;

				// Restores the sunrise degrees in the shared fields after the new-moon search
				// overwrote them.
				SunDeg = objAstronomy.CalcDegreePanchang(1, aii);
				MonDeg = objAstronomy.CalcDegreePanchang(2, aii);

				thithiarr[(int)Chkflag] = TithiNo.ToString();
				Maharr[(int)Chkflag] = (LunarMonth - 1).ToString();

				JulDays = objAstronomy.Days(piday, GlobalFunction.ActiveSet.TOB);
				WeekDay = (short)Astronomy.yw(JulDays + GlobalFunction.ActiveSet.dZone / 360d - 1d, 7d);

				pDayArr[Chkflag] = piday.Day.ToString();
				pDay[Chkflag] = WeekDay.ToString();
				Paksharr[Chkflag] = (Paksha - 1).ToString();
				dtarr[Chkflag] = MyDate.AddDays(Chkflag);

				// With a custom ayanamsa, the standard ayanamsa plus nutation is added back and
				// the custom value subtracted.
				pPlanetDegArr[(int)Chkflag] = objAstronomy.CalcDegreeWithSpeed((byte)2, JulDays, ref alt);
				if (GlobalFunction.OptAyanamsaIndex > 0)
					pPlanetDegArr[(int)Chkflag] = Astronomy.yw(pPlanetDegArr[(int)Chkflag] + objAstronomy.GetAyanamsa(JulDays) + objAstronomy.GetNutation(JulDays) - objAstronomy.GetCustomAyanamsa(JulDays, GlobalFunction.OptAyanamsaIndex), 360d);
				// Sign index comes from the full degree before it is reduced to within the sign;
				// 95 degrees gives sign 3.
				pRashiArr[(int)Chkflag] = (int)(Math.Floor(pPlanetDegArr[(int)Chkflag] / 30d) + 1d - 1d);
				pPlanetDegArr[(int)Chkflag] = Astronomy.yw(pPlanetDegArr[(int)Chkflag], 30d);

				piday = objAstronomy.AddDays(piday, 1);

			}
			GlobalFunction.OptCalculationMode = RepOptionCalcMode;

		}
		/// <summary>
		/// Lists full and new moons from piday's sunrise to the end of piday's year. Each event
		/// goes under key Hctr (from 0) in pDayArr and in either pFullMoon or pNewMoon, with the
		/// hour value that DaysToLocalHours and AdjustEndHour produce. It returns the entry count;
		/// the scan stops at the first event dated in a later year or after 400 passes, and an
		/// exception ends it with what was gathered.
		/// </summary>
		public int CallFullMoonNewMoonReport(DtType piday, out Hashtable pNewMoon, out Hashtable pFullMoon, out Hashtable pDayArr)
		{
			int ReportCallFullMoonNewMoonReport = default;
			Astronomy objAstronomy = new Astronomy();
			int MyDaysArr;
			TmType MyTime = default;
			pNewMoon = new Hashtable();
			pFullMoon = new Hashtable();
			pDayArr = new Hashtable();
			double currsunrise;
			double endtime;
			short currNak;
			double CurrHour;
			double tmpSBhap = 0d;
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 12964d - 2000;

			MyTime.Hour = 12;
			MyTime.Minute = 0;
			MyTime.Second = 0;

			bool RepOptionCalcMode = GlobalFunction.OptCalculationMode;
			GlobalFunction.OptCalculationMode = true;
			GlobalFunction.ActiveSet.OptSunRise = false;
			int Hctr = 0;
			int YearVal = piday.Year;
			try {
				objAstronomy.CalcMonthDays(piday.Year);
				int r = 400;
				tmpSBhap = objAstronomy.Days(piday, MyTime);

				aii = objAstronomy.SunRise(tmpSBhap);
				currsunrise = aii;
				NextSunRise = objAstronomy.SunRise(aii + 1.5d);
				endtime = objAstronomy.SunSet(aii);
				objAstronomy.TimeNum(endtime);
				objAstronomy.TimeNum(currsunrise);
				SunDeg = objAstronomy.CalcDegreePanchang(1, aii);
				MonDeg = objAstronomy.CalcDegreePanchang(2, aii);

				currNak = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360d) / 12d);
				Paksha = (short)Math.Floor(currNak / 15d);
				Paksha++;

				TithiEnd = aii;
				// Picks the last index of the current half, 14 or 29, so the first target is the
				// boundary right after it.
				if (currNak < 15)
					currNak = 14;
				else
					currNak = 29;
				// CurrHour holds the target boundary index, at CurrHour*12 degrees; each found
				// event adds 15 through yw, so it alternates between the two boundaries.
				CurrHour = Astronomy.yw(currNak + 1d, 30d);
				tmpSBhap = CalculateTransit(TithiEnd, CurrHour * 12d, 3, 1);
				TithiEnd = DaysToLocalHours(ref tmpSBhap);
				aii = tmpSBhap;

				short F = 0;

				for (MyDaysArr = 0; MyDaysArr < r; MyDaysArr++) {
					if (piday.Year > YearVal)
						break;

					if ((int)F == 0)
						NextSunRise = objAstronomy.SunRise(aii + 1.5d);
					// CurrHour 0 marks a new moon and any other value a full moon; TithiNo is
					// always 15, so the branches below depend on Paksha alone.
					if (CurrHour == 0)
						Paksha = 2;
					else
						Paksha = 1;
					TithiNo = 15;

					// Only a boundary before NextSunRise is recorded; otherwise F is cleared and
					// the next pass recomputes NextSunRise from aii.
					if (tmpSBhap < NextSunRise) {
						AdjustEndHour(ref TithiEnd);
						if (Paksha == 1 && TithiNo == 15) {
							// Event date: the transit day number less the hour value over 24, plus
							// 0.5, written into piday.
							piday.NumToDateType(tmpSBhap - TithiEnd / 24d + 0.5d);
							if (piday.Year > YearVal)
								break;
							pFullMoon.Add(Hctr, TithiEnd);
							pDayArr.Add(Hctr, piday);
							Hctr++;
						}
						else if (Paksha == 2 && TithiNo == 15) {
							piday.NumToDateType(tmpSBhap - TithiEnd / 24d + 0.5d);
							if (piday.Year > YearVal)
								break;
							pNewMoon.Add(Hctr, TithiEnd);
							pDayArr.Add(Hctr, piday);
							Hctr++;
						}

						// The next search starts 12 days past the boundary just found.
						aii = tmpSBhap + 12d;

						CurrHour = Astronomy.yw(CurrHour + 15d, 30d);
						tmpSBhap = CalculateTransit(aii, CurrHour * 12d, 3, 1);
						TithiEnd = DaysToLocalHours(ref tmpSBhap);
						aii = tmpSBhap;
						if (tmpSBhap < NextSunRise)
							F = 1;
						else
							F = 0;
					}
					else
						F = 0;

				}

				GlobalFunction.OptCalculationMode = RepOptionCalcMode;
			} catch (Exception) {

			}

			ReportCallFullMoonNewMoonReport = Hctr;

			return ReportCallFullMoonNewMoonReport;

		}
		/// <summary>
		/// Records successive NextRiseSet results for planet PlnNo, from an approximate start near
		/// piday until one reaches the last day of piday's year. Each day number goes in pdayNum
		/// and the RiseSet[PlnNo] value in pRetroFlag, under key L from 0, and the entry count is
		/// returned. The event that first reaches the year's end is stored before the loop
		/// condition is checked, so the last entry can lie past that day.
		/// </summary>
		public int CallPlanetCombustReportPrint(DtType piday, byte PlnNo, out Hashtable pdayNum, out Hashtable pRetroFlag)
		{
			int ReportCallPlanetCombustReportPrint = default;
			pdayNum = new Hashtable();
			pRetroFlag = new Hashtable();
			Astronomy objAstronomy = new Astronomy();
			objAstronomy.InitCombust();
			double dt1;
			double dt2;

			GlobalFunction.Lmt1 = 12964d - 2000;
			double MyJulDay = objAstronomy.Days(piday, GlobalFunction.ActiveSet.TOB);
			double currStPlanetDeg = 0d;
			double crange = 0d;
			byte rtflg = objAstronomy.GetCombustFlag(MyJulDay, PlnNo, ref currStPlanetDeg);

			// When GetCombustFlag returns 1, the approximation starts 25 days earlier.
			if (rtflg == 1)
				crange = 25;

			MyJulDay = objAstronomy.FirstAproxDayNum(MyJulDay - crange, PlnNo);

			DateTime dt = new DateTime(piday.Year, 1, 1);
			DateTime dt3 = dt.AddYears(1);
			dt3 = dt3.AddDays(-1);

			DtType dt4 = new DtType();
			dt4.StrToDtType(dt3.ToString(frmhlp.DateFormat(9)));

			// dt2 is the last day of the year and dt1 the first, both at ActiveSet.TOB.
			dt2 = objAstronomy.Days(dt4, GlobalFunction.ActiveSet.TOB);
			dt4.StrToDtType(dt.ToString(frmhlp.DateFormat(9)));

			dt1 = objAstronomy.Days(dt4, GlobalFunction.ActiveSet.TOB);
			int L = 0;
			while (MyJulDay < dt2) {

				MyJulDay = objAstronomy.NextRiseSet(MyJulDay, PlnNo);
				pdayNum.Add(L, MyJulDay);
				pRetroFlag.Add(L, objAstronomy.RiseSet[PlnNo]);
				L++;

				// Stops early if an event still lies more than 100 days before the year's first
				// day.
				if ((MyJulDay < dt1) && (dt1 - MyJulDay > 100d))
					break;

			}



			ReportCallPlanetCombustReportPrint = L;

			return ReportCallPlanetCombustReportPrint;

		}
		/// <summary>
		/// Gets from CalcPlanetTransits the transits of planet PlnNo between piday and the last day
		/// of its year. It turns each stored degree into a sign index (degree/30) and a division
		/// index (degree*3/40), written to pSign and pNak under the same keys as MyDaysArr and
		/// RetroArr. It returns the transit count; when that is 0, only pSign[0] is set, from
		/// stPlntDeg[0].
		/// </summary>
		public int CallPlanetRasiEntryReport(DtType piday, byte PlnNo, bool RetroFlag, byte RasiNakFlag, out Hashtable MyDaysArr, out Hashtable pSign, out Hashtable RetroArr, out Hashtable pNak)
		{
			int ReportCallPlanetRasiEntryReport = default;
			Astronomy objAstronomy = new Astronomy();
			TmType MysunsTOB = GlobalFunction.ActiveSet.TOB;
			// Sets both Lmt and Lmt1, where the other reports here set only Lmt1.
			GlobalFunction.Lmt = 12964d;
			GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;

			double myJulDay = objAstronomy.Days(piday, MysunsTOB);

			DateTime dt = new DateTime(piday.Year, 1, 1);
			DateTime dt1 = dt.AddMonths(12);
			dt1 = dt1.AddDays(-1);

			DtType dt2 = new DtType();

			dt2.StrToDtType(dt1.ToString(frmhlp.DateFormat(9)));
			double myEndDay = objAstronomy.Days(dt2, MysunsTOB);
			int rCount = 12;

			MyDaysArr = new Hashtable();
			RetroArr = new Hashtable();
			pSign = new Hashtable();
			pNak = new Hashtable();
			Hashtable stPlntDeg = new Hashtable();
			rCount = CalcPlanetTransits(PlnNo, myEndDay, myJulDay, out MyDaysArr, out stPlntDeg, out RetroArr, RetroFlag, RasiNakFlag);

			if (rCount == 0) {
				pSign[0] = Convert.ToByte(Math.Floor(Convert.ToDouble(stPlntDeg[0]) / 30d));
			}

			for (int i = 0; i < rCount; i++) {

				// For planets other than 8 and 9, entries whose RetroArr value is 0 are moved
				// 0.0001 degree lower before indexing.
				if ((PlnNo < 8 || PlnNo > 9) && Convert.ToInt32(RetroArr[i]) == 0)
					stPlntDeg[i] = Astronomy.yw(Convert.ToDouble(stPlntDeg[i]) - 0.0001, 360d);

				pSign[i] = Convert.ToByte(Math.Floor(Convert.ToDouble(stPlntDeg[i]) / 30d));
				// 100 degrees gives sign 3 and division index 7 (7.5 rounded down).
				pNak[i] = Convert.ToByte(Math.Floor(Convert.ToDouble(stPlntDeg[i]) * 3d / 40d));
				stPlntDeg[i] = Astronomy.yw(Convert.ToDouble(stPlntDeg[i]), 30d);

			}

			ReportCallPlanetRasiEntryReport = rCount;

			return ReportCallPlanetRasiEntryReport;
		}

	}
	
}
