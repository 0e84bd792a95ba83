/*
 * Builds the day-by-day tables behind four month reports: Rahu Kaal with Gulik and Yam periods,
 * lagna sign ends, and two Panchang reports. Each method starts at the given date and runs to the
 * last day of that month. Each day's values go into Hashtables keyed by row number, which the
 * caller receives through out parameters. The methods change shared GlobalFunction settings and
 * write instance fields such as aii, SunDeg, MonDeg and WeekDay as scratch state, so each call
 * overwrites what the last one left there. The Panchang methods can give one day several rows and
 * return the number of rows used.
 */
using System;
using System.Collections;
namespace DallaRa
{
	public partial class Panchang
	{
		/// <summary>
		/// Fills eleven tables, one entry per day keyed 0..dayCount-1. Each day's span from SunRise
		/// to SunSet, measured in TimeNum units, is cut into eight equal parts, and each period
		/// starts a weekday-dependent number of parts after sunrise. An exception ends the loop
		/// with the rows added so far, reaches no caller, and skips restoring OptCalculationMode.
		/// </summary>
		public void CallRahuKaalReport(DtType piday, out System.Collections.Hashtable pDayArr, out System.Collections.Hashtable pDay, out System.Collections.Hashtable pSunRise, out System.Collections.Hashtable pSunSet, out System.Collections.Hashtable pDayDuration, out System.Collections.Hashtable pRahuKalStart, out System.Collections.Hashtable pRahuKalEnd, out System.Collections.Hashtable pGulikKalStart, out System.Collections.Hashtable pGulikKalEnd, out System.Collections.Hashtable pYamKalStart, out System.Collections.Hashtable pYamKalEnd)
		{
			Astronomy astronomy = new Astronomy();
			int dayIndex;
			double sunRise;
			double sunSet;
			double dayDuration;
			// Part counts for Rahu Kaal, indexed directly by WeekDay, so WeekDay must fall in 0..7
			// here.
			short[] rahuKaalParts = new short[]
			{
				2,
				7,
				1,
				6,
				4,
				5,
				3,
				2
			};
			pDayArr = new System.Collections.Hashtable();
			pDay = new System.Collections.Hashtable();
			pSunRise = new System.Collections.Hashtable();
			pSunSet = new System.Collections.Hashtable();
			pDayDuration = new System.Collections.Hashtable();
			pRahuKalStart = new System.Collections.Hashtable();
			pRahuKalEnd = new System.Collections.Hashtable();
			pGulikKalStart = new System.Collections.Hashtable();
			pGulikKalEnd = new System.Collections.Hashtable();
			pYamKalStart = new System.Collections.Hashtable();
			pYamKalEnd = new System.Collections.Hashtable();
			double days = 0.0;
			try
			{
				// daysInMonth is indexed by piday.Month right after CalcMonthDays runs for the
				// same year. dayCount covers the start day through month end inclusive: with 30
				// days in the month and Day 25, it is 6.
				astronomy.CalcMonthDays(piday.Year);
				int monthDays = astronomy.daysInMonth[(int)piday.Month];
				int dayCount = monthDays - (int)piday.Day + 1;
				// These global settings are changed before any Days or SunRise call.
				// OptCalculationMode is saved first and put back after the loop.
				GlobalFunction.ActiveSet.OptSunRise = false;
				GlobalFunction.Lmt1 = 10964.0;
				this.bakTOB.Hour = 12;
				this.bakTOB.Minute = 0;
				this.bakTOB.Second = 0;
				bool optCalculationMode = GlobalFunction.OptCalculationMode;
				GlobalFunction.OptCalculationMode = true;
				double rahuKaalEnd = 0.0;
				double rahuKaalStart = 0.0;
				double yamKaalEnd = 0.0;
				double yamKaalStart = 0.0;
				double gulikKaalEnd = 0.0;
				double gulikKaalStart = 0.0;
				for (dayIndex = 0; dayIndex < dayCount; dayIndex++)
				{
					days = astronomy.Days(piday, GlobalFunction.ActiveSet.TOB);
					sunRise = astronomy.SunRise(days);
					sunSet = astronomy.SunSet(days);
					// dayDuration / 8.0 is the length of one part. If the duration is 12, each
					// part is 1.5.
					dayDuration = astronomy.TimeNum(sunSet) - astronomy.TimeNum(sunRise);
					this.WeekDay = (short)(Astronomy.yw(days + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0) + 1.0);
					// With WeekDay 3 and dayDuration 12, rahuKaalParts[3] is 6, so Rahu Kaal
					// starts 9 after sunrise and ends 10.5 after it.
					rahuKaalStart = dayDuration / 8.0 * (double)rahuKaalParts[(int)this.WeekDay] + astronomy.TimeNum(astronomy.SunRise(days));
					rahuKaalEnd = rahuKaalStart + dayDuration / 8.0;
					// Gulik uses 7 - WeekDay parts, and Yam uses (12 - WeekDay) % 7 parts. With
					// WeekDay 3 that is 4 parts (start at 6) and 9 % 7 = 2 parts (start at 3).
					gulikKaalStart = dayDuration / 8.0 * (double)(7 - (int)this.WeekDay) + astronomy.TimeNum(astronomy.SunRise(days));
					gulikKaalEnd = gulikKaalStart + dayDuration / 8.0;
					yamKaalStart = dayDuration / 8.0 * (double)((12 - (int)this.WeekDay) % 7) + astronomy.TimeNum(astronomy.SunRise(days));
					yamKaalEnd = yamKaalStart + dayDuration / 8.0;
					pDayArr.Add(dayIndex, piday.Day);
					pDay.Add(dayIndex, (int)this.WeekDay - 1);
					pSunRise.Add(dayIndex, sunRise);
					pSunSet.Add(dayIndex, sunSet);
					pDayDuration.Add(dayIndex, dayDuration);
					pRahuKalStart.Add(dayIndex, rahuKaalStart);
					pRahuKalEnd.Add(dayIndex, rahuKaalEnd);
					pGulikKalStart.Add(dayIndex, gulikKaalStart);
					pGulikKalEnd.Add(dayIndex, gulikKaalEnd);
					pYamKalStart.Add(dayIndex, yamKaalStart);
					pYamKalEnd.Add(dayIndex, yamKaalEnd);
					// The date moves forward one day through AddDays, so the next pass computes
					// Days, sunrise and weekday for the next date.
					piday = astronomy.AddDays(piday, 1);
				}
				GlobalFunction.OptCalculationMode = optCalculationMode;
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// Returns, for each day to month end, the date as text, the weekday and a 12-element array
		/// of LagnaRasiEnd values for signs 1..12. The ayanamsa degree and index are computed once,
		/// for the start date only. There is no try block, so an exception reaches the caller and
		/// OptCalculationMode is not restored.
		/// </summary>
		public void CallAscEndingReport(DtType piday, out System.Collections.Hashtable pDayArr, out System.Collections.Hashtable pDay, out System.Collections.Hashtable pRashiArr, out double pAyanDeg, out ushort pAyanIndex)
		{
			Astronomy astronomy = new Astronomy();
			pDay = new System.Collections.Hashtable();
			pDayArr = new System.Collections.Hashtable();
			pRashiArr = new System.Collections.Hashtable();
			double[] rashiEnds = new double[12];
			int dayIndex = 0;
			double days = 0.0;
			astronomy.CalcMonthDays(piday.Year);
			int monthDays = astronomy.daysInMonth[(int)piday.Month];
			int dayCount = monthDays - (int)piday.Day + 1;
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 10964.0;
			this.bakTOB.Hour = 12;
			this.bakTOB.Minute = 0;
			this.bakTOB.Second = 0;
			bool optCalculationMode = GlobalFunction.OptCalculationMode;
			GlobalFunction.OptCalculationMode = true;
			days = astronomy.Days(piday, GlobalFunction.ActiveSet.TOB);
			// The index comes from the configured ayanamsa name. A positive OptAyanamsaIndex takes
			// the custom ayanamsa path; otherwise GetNutation is added to GetAyanamsa.
			pAyanIndex = astronomy.GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
			if (GlobalFunction.OptAyanamsaIndex > 0)
			{
				pAyanDeg = astronomy.GetCustomAyanamsa(days, GlobalFunction.OptAyanamsaIndex);
			}
			else
			{
				pAyanDeg = astronomy.GetAyanamsa(days) + astronomy.GetNutation(days);
			}
			for (dayIndex = 0; dayIndex < dayCount; dayIndex++)
			{
				days = astronomy.Days(piday, GlobalFunction.ActiveSet.TOB);
				// Unlike the Rahu Kaal report, no one is added here, so pDay receives the yw
				// result directly.
				this.WeekDay = (short)Astronomy.yw(days + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
				// pDayArr holds DateToStr text in this report, while the other reports store the
				// numeric Day.
				pDayArr.Add(dayIndex, piday.DateToStr());
				pDay.Add(dayIndex, this.WeekDay);
				// A new array is needed for every day because the Hashtable keeps a reference to
				// it. Refilling one shared array would leave every row pointing at the last day's
				// values.
				rashiEnds = null;
				rashiEnds = new double[12];
				for (int i = 0; i < 12; i++)
				{
					// Sign numbers passed to LagnaRasiEnd run from 1 to 12, while array slots run
					// from 0 to 11.
					rashiEnds[i] = astronomy.LagnaRasiEnd(piday, (ushort)(i + 1));
				}
				pRashiArr.Add(dayIndex, rashiEnds);
				piday = astronomy.AddDays(piday, 1);
			}
			GlobalFunction.OptCalculationMode = optCalculationMode;
		}
		/// <summary>
		/// Builds Panchang rows from each day's sunrise to the next sunrise. The tithi, paksha, two
		/// lunar-month and year reckonings, ayan, gola and season are computed per day. When a
		/// tithi ends before the next sunrise, the following tithi gets its own row. The return
		/// value is the total number of rows used; on an exception it is the row index reached when
		/// the exception was thrown.
		/// </summary>
		public int CallPanchang1Report(DtType piday, out System.Collections.Hashtable pDayArr, out System.Collections.Hashtable pDay, out System.Collections.Hashtable pSunRise, out System.Collections.Hashtable pSunSet, out System.Collections.Hashtable pPaksh, out System.Collections.Hashtable pTithi, out System.Collections.Hashtable pTithiEnding, out System.Collections.Hashtable pChSamvat, out System.Collections.Hashtable pChSaka, out System.Collections.Hashtable pChMah, out System.Collections.Hashtable pKSamvat, out System.Collections.Hashtable pKSaka, out System.Collections.Hashtable pKMah, out System.Collections.Hashtable pSeason, out System.Collections.Hashtable pGola, out System.Collections.Hashtable pAyan)
		{
			Astronomy astronomy = new Astronomy();
			pDayArr = new System.Collections.Hashtable();
			pDay = new System.Collections.Hashtable();
			pSunRise = new System.Collections.Hashtable();
			pSunSet = new System.Collections.Hashtable();
			pPaksh = new System.Collections.Hashtable();
			pTithi = new System.Collections.Hashtable();
			pTithiEnding = new System.Collections.Hashtable();
			pChSamvat = new System.Collections.Hashtable();
			pChSaka = new System.Collections.Hashtable();
			pChMah = new System.Collections.Hashtable();
			pKSamvat = new System.Collections.Hashtable();
			pKSaka = new System.Collections.Hashtable();
			pKMah = new System.Collections.Hashtable();
			pSeason = new System.Collections.Hashtable();
			pGola = new System.Collections.Hashtable();
			pAyan = new System.Collections.Hashtable();
			double sunRise;
			double sunSet;
			TmType tmType = default(TmType);
			double angle;
			int iteration;
			short tithiIndex;
			short month;
			double searchTime;
			double delta;
			double previousTithi;
			double signOffset;
			double tithiNumber;
			double days = 0.0;
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 10964.0;
			// tmType is fixed at 12:00:00. Days receives this local value, so every day is
			// evaluated from its noon.
			tmType.Hour = 12;
			tmType.Minute = 0;
			tmType.Second = 0;
			GlobalFunction.ActiveSet.OptSunRise = false;
			// rowIndex is the first row of the current day. maxRowIndex is the last row any day
			// has opened, and dayStartIndex lets the loop return to the day's first row.
			int rowIndex = 0;
			int maxRowIndex = 0;
			int dayStartIndex = 0;
			int gola = 0;
			int ayan = 0;
			try
			{
				astronomy.CalcMonthDays(piday.Year);
				int monthDays = astronomy.daysInMonth[(int)piday.Month];
				int dayCount = monthDays - (int)piday.Day + 1;
				for (int i = 0; i < dayCount; i++)
				{
					days = astronomy.Days(piday, tmType);
					// aii holds this day's sunrise and is later moved forward to each tithi end
					// found. The local sunRise keeps the original value for storage.
					this.aii = astronomy.SunRise(days);
					sunRise = this.aii;
					// NextSunRise is the SunRise result for aii + 1.5. Each end time is compared
					// with it to decide whether it falls within this civil day.
					this.NextSunRise = astronomy.SunRise(aii + 1.5);
					sunSet = astronomy.SunSet(this.aii);
					astronomy.TimeNum(sunSet);
					astronomy.TimeNum(sunRise);
					this.SunDeg = astronomy.CalcDegreePanchang(1, this.aii);
					this.MonDeg = astronomy.CalcDegreePanchang(2, this.aii);
					tithiIndex = (short)System.Math.Floor(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 12.0);
					this.TithiNo = (short)((int)tithiIndex % 15 + 1);
					// Folding the angle into -180..180 makes each search step move searchTime back
					// when the value is positive and forward when it is negative.
					angle = Astronomy.yw(this.MonDeg - this.SunDeg, 360.0);
					if (angle > 180.0)
					{
						angle -= 360.0;
					}
					searchTime = this.aii;
					iteration = 1;
					// Each step moves searchTime by angle × 29.5 / 360 and recomputes both
					// degrees. It stops once |angle| < 0.0001, or after ten steps at most, and
					// SunDeg is then read at that point.
					while (iteration <= 10)
					{
						searchTime -= angle * 29.5 / 360.0;
						this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
						this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
						angle = this.MonDeg - this.SunDeg;
						if (angle > 180.0)
						{
							angle -= 360.0;
						}
						else if (angle < -180.0)
						{
							angle += 360.0;
						}
						if (System.Math.Abs(angle) < 0.0001)
						{
							break;
						}
						iteration++;
					}
					// angle now holds the sign index floor(SunDeg / 30). signOffset is the degree
					// within that sign: SunDeg 88 gives sign 2 and offset 28.
					angle = System.Math.Floor(this.SunDeg / 30.0);
					this.AdhikFlag = 0;
					signOffset = this.SunDeg - angle * 30.0;
					// Only offsets above 27 trigger a second search. Its first step uses delta
					// 360, so it moves a full 29.5 back before refining. AdhikFlag becomes 1 when
					// the sun is found in the same sign there as at the first point.
					if (signOffset > 27.0)
					{
						delta = 360.0;
						iteration = 1;
						while (iteration <= 10)
						{
							searchTime -= delta * 29.5 / 360.0;
							this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
							this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
							delta = this.MonDeg - this.SunDeg;
							if (delta > 180.0)
							{
								delta = delta - 360.0;
							}
							else if (delta < -180.0)
							{
								delta += 360.0;
							}
							if (System.Math.Abs(delta) < 0.0001)
							{
								break;
							}
							iteration++;
						}
						delta = System.Math.Floor(this.SunDeg / 30.0);
						if (angle == delta)
						{
							this.AdhikFlag = 1;
						}
					}
					this.Paksha = (short)System.Math.Floor((double)tithiIndex / 15.0);
					this.LunarMonth = (short)((angle + 1.0) % 12.0);
					month = (short)piday.Month;
					// Samvat starts at the calendar year plus 57. It drops by one when the
					// calendar month is below 6 and LunarMonth is above 6. It also drops by one
					// when LunarMonth is 0 with Paksha 1, unless AdhikFlag is set, which adds the
					// year back.
					this.Samvat = (int)piday.Year + 57;
					if ((int)month < 6 && this.LunarMonth > 6)
					{
						this.Samvat--;
					}
					if (this.LunarMonth == 0 && this.Paksha == 1)
					{
						this.Samvat--;
					}
					if (this.LunarMonth == 0 && this.Paksha == 1 && this.AdhikFlag == 1)
					{
						this.Samvat++;
					}
					// Both values become 1-based only after the year checks, which rely on their
					// 0-based values.
					this.LunarMonth += 1;
					this.Paksha += 1;
					this.Saka = this.Samvat - 135;
					// The search is run again from this day's sunrise to produce the month and
					// year stored in the pK tables. Here the start angle is not folded into
					// -180..180 before the first step.
					this.SunDeg = astronomy.CalcDegreePanchang(1, this.aii);
					this.MonDeg = astronomy.CalcDegreePanchang(2, this.aii);
					angle = Astronomy.yw(this.MonDeg - this.SunDeg, 360.0);
					searchTime = this.aii;
					iteration = 1;
					while (iteration <= 10)
					{
						searchTime -= angle * 29.5 / 360.0;
						this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
						this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
						angle = this.MonDeg - this.SunDeg;
						if (angle > 180.0)
						{
							angle -= 360.0;
						}
						else if (angle < -180.0)
						{
							angle += 360.0;
						}
						if (System.Math.Abs(angle) < 0.0001)
						{
							break;
						}
						iteration++;
					}
					angle = System.Math.Floor(this.SunDeg / 30.0);
					this.AdhikFlag = 0;
					signOffset = this.SunDeg - angle * 30.0;
					if (signOffset > 27.0)
					{
						delta = 360.0;
						iteration = 1;
						while (iteration <= 10)
						{
							searchTime -= delta * 29.5 / 360.0;
							this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
							this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
							delta = this.MonDeg - this.SunDeg;
							if (delta > 180.0)
							{
								delta = delta - 360.0;
							}
							else if (delta < -180.0)
							{
								delta += 360.0;
							}
							if (System.Math.Abs(delta) < 0.0001)
							{
								break;
							}
							iteration++;
						}
						delta = System.Math.Floor(this.SunDeg / 30.0);
						if (angle == delta)
						{
							this.AdhikFlag = 1;
						}
					}
					this.ajp = (short)System.Math.Floor((double)tithiIndex / 15.0);
					this.ajq = (short)((angle + 1.0) % 12.0);
					month = (short)piday.Month;
					// This reckoning starts at the year plus 56 and adds one when both the
					// calendar month and ajq are above 6. ajk is then 135 less.
					this.ajj = (int)piday.Year + 56;
					if ((int)month > 6 && this.ajq > 6)
					{
						this.ajj++;
					}
					this.ajq += 1;
					this.ajp += 1;
					this.ajk = this.ajj - 135;
					// WeekDay is taken from sunrise aii in this report, not from days as in the
					// other two.
					this.WeekDay = (short)Astronomy.yw(this.aii + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
					// These tables get entries only at the day's first row. Extra rows opened
					// later have no key here, and reading a missing key from a Hashtable yields
					// null.
					pChSamvat.Add(rowIndex, this.Samvat);
					pChSaka.Add(rowIndex, this.Saka);
					pChMah.Add(rowIndex, (int)this.LunarMonth - 1);
					pKSamvat.Add(rowIndex, this.ajj);
					pKSaka.Add(rowIndex, this.ajk);
					pKMah.Add(rowIndex, (int)this.ajq - 1);
					pTithi.Add(rowIndex, this.TithiNo);
					pDayArr.Add(rowIndex, piday.Day);
					pSunRise.Add(rowIndex, sunRise);
					pSunSet.Add(rowIndex, sunSet);
					pDay.Add(rowIndex, this.WeekDay);
					TithiEnd = this.aii;
					// sayanaSunDeg uses the noon value days plus ActiveSet.Dayan. In the next
					// lines +1.0 - 1.0 cancels. If yw(sayanaSunDeg + 90, 360) is 190 and
					// sayanaSunDeg is 100, ayan is 1, gola is 0 and season is floor(190 / 60) = 3.
					double sayanaSunDeg = Astronomy.yw(astronomy.CalcDegreePanchang(1, days) + GlobalFunction.ActiveSet.Dayan, 360.0);
					ayan = System.Convert.ToInt32(System.Math.Floor(Astronomy.yw(sayanaSunDeg + 90.0, 360.0) / 180.0 + 1.0 - 1.0));
					gola = System.Convert.ToInt32(System.Math.Floor(sayanaSunDeg / 180.0 + 1.0 - 1.0));
					int season = System.Convert.ToInt32(System.Math.Floor(Astronomy.yw(sayanaSunDeg + 90.0, 360.0) / 60.0 + 1.0 - 1.0));
					pAyan.Add(rowIndex, ayan);
					pGola.Add(rowIndex, gola);
					pSeason.Add(rowIndex, season);
					// The target angle is the next tithi boundary in degrees, delta × 12.
					// CalculateTransit searches forward from TithiEnd, which is still the sunrise
					// time here.
					delta = Astronomy.yw((double)((int)tithiIndex + 1), 30.0);
					searchTime = CalculateTransit(TithiEnd, delta * 12.0, 3, 1);
					// searchTime is passed by ref, and the sunrise comparisons below use its value
					// after this call.
					TithiEnd = DaysToLocalHours(ref searchTime);
					pPaksh.Add(rowIndex, (int)this.Paksha - 1);
					dayStartIndex = rowIndex;
					// A tithi that runs past the next sunrise is recorded with ending 0, and the
					// loop below is skipped.
					if (!(searchTime < this.NextSunRise))
					{
						pTithiEnding.Add(rowIndex, 0);
					}
					// Each pass records the end found at the current row, then searches for the
					// end of the tithi that began there. A new row opens only when that tithi also
					// ends before the next sunrise, so a tithi still running at the next sunrise
					// gets no row of its own.
					while (searchTime < this.NextSunRise)
					{
						AdjustEndHour(ref TithiEnd);
						pTithiEnding.Add(rowIndex, TithiEnd);
						this.aii = searchTime;
						previousTithi = delta;
						delta = Astronomy.yw(delta + 1.0, 30.0);
						searchTime = CalculateTransit(this.aii, delta * 12.0, 3, 1);
						TithiEnd = DaysToLocalHours(ref searchTime);
						if (searchTime < this.NextSunRise)
						{
							maxRowIndex = rowIndex + 1;
							rowIndex++;
							// An extra row takes the same day number and weekday. The check keeps
							// Add from throwing on a key that already exists.
							if (!pDayArr.Contains(rowIndex))
							{
								pDayArr.Add(rowIndex, piday.Day);
								pDay.Add(rowIndex, this.WeekDay);
							}
							// previousTithi is the boundary just crossed, which is the 0-based
							// index of the tithi that starts there. Boundary 5 gives tithi 6 with
							// Paksha stored as 0, and boundary 15 gives tithi 1 with Paksha stored
							// as 1.
							tithiNumber = (double)((short)(previousTithi % 15.0 + 1.0));
							this.Paksha = (short)System.Math.Floor(previousTithi / 15.0);
							this.Paksha += 1;
							pTithi.Add(rowIndex, tithiNumber);
							pPaksh.Add(rowIndex, (int)this.Paksha - 1);
						}
					}
					// After a day with rows 0 and 1, rowIndex returns to 0, becomes maxRowIndex 1,
					// and is then raised to 2 for the next day.
					rowIndex = dayStartIndex;
					piday = astronomy.AddDays(piday, 1);
					if (maxRowIndex > rowIndex)
					{
						rowIndex = maxRowIndex;
					}
					rowIndex++;
				}
			}
			catch (System.Exception)
			{
			}
			// After the last day, rowIndex is one past the last row used, so it equals the row
			// count.
			return rowIndex;
		}
		/// <summary>
		/// Extends the Panchang report with day duration, moon rise and set, and nakshatra, yoga,
		/// karana and moon-sign ends. Tithi, nakshatra, yoga and karana each restart at the day's
		/// first row and may open extra rows up to the next sunrise. The rows therefore overlap,
		/// and a row may have entries in only some tables. The return value counts rows the same
		/// way as CallPanchang1Report.
		/// </summary>
		public int CallPanchang2Report(DtType piday, out System.Collections.Hashtable pDayArr, out System.Collections.Hashtable pDay, out System.Collections.Hashtable pSunRise, out System.Collections.Hashtable pSunSet, out System.Collections.Hashtable pDayDuration, out System.Collections.Hashtable pPaksh, out System.Collections.Hashtable pTithi, out System.Collections.Hashtable pTithiEnding, out System.Collections.Hashtable pNakshatra, out System.Collections.Hashtable pNEnding, out System.Collections.Hashtable pYoga, out System.Collections.Hashtable pYEnding, out System.Collections.Hashtable pKaran, out System.Collections.Hashtable pKEnding, out System.Collections.Hashtable pRashi, out System.Collections.Hashtable pREnding, out System.Collections.Hashtable pChSamvat, out System.Collections.Hashtable pChSaka, out System.Collections.Hashtable pChMah, out System.Collections.Hashtable pKSamvat, out System.Collections.Hashtable pKSaka, out System.Collections.Hashtable pKMah, out System.Collections.Hashtable pSeason, out System.Collections.Hashtable pGola, out System.Collections.Hashtable pAyan, out System.Collections.Hashtable pMoonRise, out System.Collections.Hashtable pMoonSet)
		{
			Astronomy astronomy = new Astronomy();
			int iteration;
			string moonRise = string.Empty;
			string moonSet = string.Empty;

			pDayArr = new System.Collections.Hashtable();
			pDay = new System.Collections.Hashtable();
			pSunRise = new System.Collections.Hashtable();
			pSunSet = new System.Collections.Hashtable();
			pDayDuration = new System.Collections.Hashtable();
			pPaksh = new System.Collections.Hashtable();
			pTithi = new System.Collections.Hashtable();
			pTithiEnding = new System.Collections.Hashtable();
			pNakshatra = new System.Collections.Hashtable();
			pNEnding = new System.Collections.Hashtable();
			pYoga = new System.Collections.Hashtable();
			pYEnding = new System.Collections.Hashtable();
			pKaran = new System.Collections.Hashtable();
			pKEnding = new System.Collections.Hashtable();
			pRashi = new System.Collections.Hashtable();
			pREnding = new System.Collections.Hashtable();
			pChSamvat = new System.Collections.Hashtable();
			pChSaka = new System.Collections.Hashtable();
			pChMah = new System.Collections.Hashtable();
			pKSamvat = new System.Collections.Hashtable();
			pKSaka = new System.Collections.Hashtable();
			pKMah = new System.Collections.Hashtable();
			pSeason = new System.Collections.Hashtable();
			pGola = new System.Collections.Hashtable();
			pAyan = new System.Collections.Hashtable();
			pMoonRise = new System.Collections.Hashtable();
			pMoonSet = new System.Collections.Hashtable();
			double sunRise;
			double sunSet;
			TmType tmType = default(TmType);
			short tithiIndex;
			double angle;
			double searchTime;
			double delta;
			short nakshatraIndex;
			short karanaIndex;
			short month;
			short yogaIndex;
			double previousTithi;
			double tithiNumber;
			double days = 0.0;
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 10964.0;
			tmType.Hour = 12;
			tmType.Minute = 0;
			tmType.Second = 0;
			GlobalFunction.ActiveSet.OptSunRise = false;
			int rowIndex = 0;
			int maxRowIndex = 0;
			int dayStartIndex = 0;
			int gola = 0;
			int ayan = 0;
			try
			{
				astronomy.CalcMonthDays(piday.Year);
				int monthDays = astronomy.daysInMonth[(int)piday.Month];
				int dayCount = monthDays - (int)piday.Day + 1;
				for (int i = 0; i < dayCount; i++)
				{
					days = astronomy.Days(piday, tmType);
					this.aii = astronomy.SunRise(days);
					sunRise = this.aii;
					this.NextSunRise = astronomy.SunRise(aii + 1.5);
					sunSet = astronomy.SunSet(this.aii);
					// dayDuration is the SunSet TimeNum minus the SunRise TimeNum.
					double dayDuration = astronomy.TimeNum(sunSet) - astronomy.TimeNum(sunRise);
					this.SunDeg = astronomy.CalcDegreePanchang(1, this.aii);
					this.MonDeg = astronomy.CalcDegreePanchang(2, this.aii);
					tithiIndex = (short)System.Math.Floor(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 12.0);
					// Multiplying by 3/40 splits 360 into 27 parts of 40/3 degrees. A value of 100
					// gives floor(7.5) = 7, and NakshatraNo comes from yw(8, 27), with 0 mapped to
					// 27.
					nakshatraIndex = (short)System.Math.Floor(Astronomy.yw(this.MonDeg, 360.0) * 3.0 / 40.0);
					yogaIndex = (short)System.Math.Floor(Astronomy.yw((this.MonDeg + this.SunDeg), 360.0) * 3.0 / 40.0);
					// The raw karana index uses 6-degree steps. The mapping below turns 0 into 10
					// and 57..59 into 7..9, and puts 1..56 through (k - 1) % 7. Raw 0 gives
					// KaranaNo 11, raw 58 gives 9, and raw 15 gives 1.
					karanaIndex = (short)System.Math.Floor(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 6.0);
					this.TithiNo = (short)((int)tithiIndex % 15 + 1);
					this.NakshatraNo = (short)((double)Astronomy.yw((double)((int)nakshatraIndex + 1), 27.0));
					if ((int)this.NakshatraNo == 0)
					{
						this.NakshatraNo = 27;
					}
					this.YogaNo = (short)((int)yogaIndex + 1);
					this.MoonRasi = (int)System.Math.Floor(this.MonDeg / 30.0) + 1;
					if ((int)karanaIndex == 0)
					{
						karanaIndex = 10;
					}
					else if ((int)karanaIndex > 56)
					{
						karanaIndex -= 50;
					}
					else
					{
						karanaIndex = (short)((int)(karanaIndex - 1) % 7);
					}
					this.KaranaNo = (short)((int)karanaIndex + 1);
					// The same mapping is applied to the raw index plus one, mod 60, to get
					// NextKaranaNo.
					karanaIndex = (short)System.Math.Floor(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 6.0);
					karanaIndex = (short)((int)(karanaIndex + 1) % 60);
					if (karanaIndex == 0)
					{
						karanaIndex = 10;
					}
					else if ((int)karanaIndex > 56)
					{
						karanaIndex -= 50;
					}
					else
					{
						karanaIndex = (short)((int)(karanaIndex - 1) % 7);
					}
					this.NextKaranaNo = (short)((int)karanaIndex + 1);
					karanaIndex = (short)System.Math.Floor(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 6.0);
					angle = Astronomy.yw(this.MonDeg - this.SunDeg, 360.0);
					if (angle > 180.0)
					{
						angle -= 360.0;
					}
					searchTime = this.aii;
					iteration = 1;
					while (iteration <= 10)
					{
						searchTime -= angle * 29.5 / 360.0;
						this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
						this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
						angle = this.MonDeg - this.SunDeg;
						if (angle > 180.0)
						{
							angle -= 360.0;
						}
						else if (angle < -180.0)
						{
							angle += 360.0;
						}
						if (System.Math.Abs(angle) < 0.0001)
						{
							break;
						}
						iteration++;
					}
					angle = System.Math.Floor(this.SunDeg / 30.0);
					this.AdhikFlag = 0;
					double signOffset = this.SunDeg - angle * 30.0;
					if (signOffset > 27.0)
					{
						delta = 360.0;
						iteration = 1;
						while (iteration <= 10)
						{
							searchTime -= delta * 29.5 / 360.0;
							this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
							this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
							delta = this.MonDeg - this.SunDeg;
							if (delta > 180.0)
							{
								delta = delta - 360.0;
							}
							else if (delta < -180.0)
							{
								delta += 360.0;
							}
							if (System.Math.Abs(delta) < 0.0001)
							{
								break;
							}
							iteration++;
						}
						delta = System.Math.Floor(this.SunDeg / 30.0);
						if (angle == delta)
						{
							this.AdhikFlag = 1;
						}
					}
					this.Paksha = (short)System.Math.Floor((double)tithiIndex / 15.0);
					this.LunarMonth = (short)((angle + 1.0) % 12.0);
					month = (short)piday.Month;
					this.Samvat = (int)piday.Year + 57;
					if ((int)month < 6 && this.LunarMonth > 6)
					{
						this.Samvat--;
					}
					if (this.LunarMonth == 0 && this.Paksha == 1)
					{
						this.Samvat--;
					}
					if (this.LunarMonth == 0 && this.Paksha == 1 && this.AdhikFlag == 1)
					{
						this.Samvat++;
					}
					this.LunarMonth += 1;
					this.Paksha += 1;
					this.Saka = this.Samvat - 135;
					this.SunDeg = astronomy.CalcDegreePanchang(1, this.aii);
					this.MonDeg = astronomy.CalcDegreePanchang(2, this.aii);
					angle = Astronomy.yw(this.MonDeg - this.SunDeg, 360.0);
					searchTime = this.aii;
					iteration = 1;
					while (iteration <= 10)
					{
						searchTime -= angle * 29.5 / 360.0;
						this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
						this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
						angle = this.MonDeg - this.SunDeg;
						if (angle > 180.0)
						{
							angle -= 360.0;
						}
						else if (angle < -180.0)
						{
							angle += 360.0;
						}
						if (System.Math.Abs(angle) < 0.0001)
						{
							break;
						}
						iteration++;
					}
					angle = System.Math.Floor(this.SunDeg / 30.0);
					this.AdhikFlag = 0;
					signOffset = this.SunDeg - angle * 30.0;
					if (signOffset > 27.0)
					{
						delta = 360.0;
						iteration = 1;
						while (iteration <= 10)
						{
							searchTime -= delta * 29.5 / 360.0;
							this.SunDeg = astronomy.CalcDegreePanchang(1, searchTime);
							this.MonDeg = astronomy.CalcDegreePanchang(2, searchTime);
							delta = this.MonDeg - this.SunDeg;
							if (delta > 180.0)
							{
								delta = delta - 360.0;
							}
							else if (delta < -180.0)
							{
								delta += 360.0;
							}
							if (System.Math.Abs(delta) < 0.0001)
							{
								break;
							}
							iteration++;
						}
						delta = System.Math.Floor(this.SunDeg / 30.0);
						if (angle == delta)
						{
							this.AdhikFlag = 1;
						}
					}
					this.ajp = (short)System.Math.Floor((double)tithiIndex / 15.0);
					this.ajq = (short)((angle + 1.0) % 12.0);
					month = (short)piday.Month;
					this.ajj = (int)piday.Year + 56;
					if ((int)month > 6 && this.ajq > 6)
					{
						this.ajj++;
					}
					this.ajq += 1;
					this.ajp += 1;
					this.ajk = this.ajj - 135;
					this.WeekDay = (short)Astronomy.yw(this.aii + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
					pChSamvat.Add(rowIndex, this.Samvat);
					pChSaka.Add(rowIndex, this.Saka);
					pChMah.Add(rowIndex, (int)this.LunarMonth - 1);
					pKSamvat.Add(rowIndex, this.ajj);
					pKSaka.Add(rowIndex, this.ajk);
					pKMah.Add(rowIndex, (int)this.ajq - 1);
					pTithi.Add(rowIndex, this.TithiNo);
					pDayArr.Add(rowIndex, piday.Day);
					pSunRise.Add(rowIndex, sunRise);
					pSunSet.Add(rowIndex, sunSet);
					pDay.Add(rowIndex, this.WeekDay);
					pDayDuration.Add(rowIndex, dayDuration);
					// moonRise and moonSet are filled by ref for piday and reused across days.
					// They are stored only at the day's first row.
					astronomy.MoonRiseSet(GlobalFunction.ActiveSet.Latitude, GlobalFunction.ActiveSet.Longitude, piday, ref moonRise, ref moonSet);
					pMoonRise.Add(rowIndex, moonRise);
					pMoonSet.Add(rowIndex, moonSet);
					TithiEnd = this.aii;
					NakshatraEnd = this.aii;
					YogaEnd = this.aii;
					KaranaEnd = this.aii;
					// The moon-sign search starts 1E-05 before sunrise, while the other searches
					// start exactly at aii.
					MoonRasiEnd = this.aii - 1E-05;
					double sayanaSunDeg = Astronomy.yw(astronomy.CalcDegreePanchang(1, days) + GlobalFunction.ActiveSet.Dayan, 360.0);
					ayan = System.Convert.ToInt32(System.Math.Floor(Astronomy.yw(sayanaSunDeg + 90.0, 360.0) / 180.0 + 1.0 - 1.0));
					gola = System.Convert.ToInt32(System.Math.Floor(sayanaSunDeg / 180.0 + 1.0 - 1.0));
					int season = System.Convert.ToInt32(System.Math.Floor(Astronomy.yw(sayanaSunDeg + 90.0, 360.0) / 60.0 + 1.0 - 1.0));
					pAyan.Add(rowIndex, ayan);
					pGola.Add(rowIndex, gola);
					pSeason.Add(rowIndex, season);
					delta = Astronomy.yw((double)((int)tithiIndex + 1), 30.0);
					searchTime = CalculateTransit(TithiEnd, delta * 12.0, 3, 1);
					TithiEnd = DaysToLocalHours(ref searchTime);
					pPaksh.Add(rowIndex, (int)this.Paksha - 1);
					dayStartIndex = rowIndex;
					if (!(searchTime < this.NextSunRise))
					{
						pTithiEnding.Add(rowIndex, 0);
					}
					while (searchTime < this.NextSunRise)
					{
						AdjustEndHour(ref TithiEnd);
						pTithiEnding.Add(rowIndex, TithiEnd);
						this.aii = searchTime;
						previousTithi = delta;
						delta = Astronomy.yw(delta + 1.0, 30.0);
						searchTime = CalculateTransit(this.aii, delta * 12.0, 3, 1);
						TithiEnd = DaysToLocalHours(ref searchTime);
						if (searchTime < this.NextSunRise)
						{
							// Math.Max is needed because four loops each restart from
							// dayStartIndex. Without it, a shorter later loop would lower the
							// day's row count that an earlier loop set.
							maxRowIndex = System.Math.Max(maxRowIndex, rowIndex + 1);
							rowIndex++;
							if (!pDayArr.Contains(rowIndex))
							{
								pDayArr.Add(rowIndex, piday.Day);
								pDay.Add(rowIndex, this.WeekDay);
							}
							tithiNumber = (double)((short)(previousTithi % 15.0 + 1.0));
							this.Paksha = (short)System.Math.Floor(previousTithi / 15.0);
							this.Paksha += 1;
							pTithi.Add(rowIndex, tithiNumber);
							pPaksh.Add(rowIndex, (int)this.Paksha - 1);
						}
					}
					// Nakshatra rows start again at the day's first row. The target is delta × 40
					// / 3 degrees, and the third argument to CalculateTransit is 2, whereas tithi
					// and karana use 3 and yoga uses 4.
					rowIndex = dayStartIndex;
					pNakshatra.Add(rowIndex, (int)this.NakshatraNo - 1);
					delta = Astronomy.yw((double)((int)nakshatraIndex + 1), 27.0);
					searchTime = CalculateTransit(NakshatraEnd, delta * 40.0 / 3.0, 2, 1);
					NakshatraEnd = DaysToLocalHours(ref searchTime);
					dayStartIndex = rowIndex;
					if (!(searchTime < this.NextSunRise))
					{
						pNEnding.Add(rowIndex, 0);
					}
					while (searchTime < this.NextSunRise)
					{
						AdjustEndHour(ref NakshatraEnd);
						pNEnding.Add(rowIndex, NakshatraEnd);
						this.aii = searchTime;
						delta = Astronomy.yw(delta + 1.0, 27.0);
						// After the increment, delta is the 1-based number of the nakshatra that
						// begins at the end just found. Zero is mapped to 27, and the table stores
						// it 0-based.
						this.NakshatraNo = (short)delta;
						if ((int)this.NakshatraNo == 0)
						{
							this.NakshatraNo = 27;
						}
						searchTime = CalculateTransit(this.aii, delta * 40.0 / 3.0, 2, 1);
						NakshatraEnd = DaysToLocalHours(ref searchTime);
						if (searchTime < this.NextSunRise)
						{
							maxRowIndex = System.Math.Max(maxRowIndex, rowIndex + 1);
							rowIndex++;
							if (!pDayArr.Contains(rowIndex))
							{
								pDayArr.Add(rowIndex, piday.Day);
								pDay.Add(rowIndex, this.WeekDay);
							}
							pNakshatra.Add(rowIndex, (int)this.NakshatraNo - 1);
						}
					}
					rowIndex = dayStartIndex;
					// YogaNo is taken from delta here, replacing the yogaIndex + 1 value set
					// earlier. Zero is mapped to 27.
					delta = Astronomy.yw((double)((int)yogaIndex + 1), 27.0);
					searchTime = CalculateTransit(YogaEnd, delta * 40.0 / 3.0, 4, 1);
					YogaEnd = DaysToLocalHours(ref searchTime);
					this.YogaNo = (short)delta;
					if ((int)this.YogaNo == 0)
					{
						this.YogaNo = 27;
					}
					pYoga.Add(rowIndex, (int)this.YogaNo - 1);
					dayStartIndex = rowIndex;
					if (!(searchTime < this.NextSunRise))
					{
						pYEnding.Add(rowIndex, 0);
					}
					while (searchTime < this.NextSunRise)
					{
						AdjustEndHour(ref YogaEnd);
						pYEnding.Add(rowIndex, YogaEnd);
						this.aii = searchTime;
						delta = Astronomy.yw(delta + 1.0, 27.0);
						searchTime = CalculateTransit(this.aii, delta * 40.0 / 3.0, 4, 1);
						YogaEnd = DaysToLocalHours(ref searchTime);
						if (searchTime < this.NextSunRise)
						{
							maxRowIndex = System.Math.Max(maxRowIndex, rowIndex + 1);
							rowIndex++;
							if (!pDayArr.Contains(rowIndex))
							{
								pDayArr.Add(rowIndex, piday.Day);
								pDay.Add(rowIndex, this.WeekDay);
							}
							this.YogaNo = (short)delta;
							if ((int)this.YogaNo == 0)
							{
								this.YogaNo = 27;
							}
							pYoga.Add(rowIndex, (int)this.YogaNo - 1);
						}
					}
					rowIndex = dayStartIndex;
					delta = Astronomy.yw((double)((int)karanaIndex + 1), 60.0);
					searchTime = CalculateTransit(KaranaEnd, delta * 6.0, 3, 1);
					KaranaEnd = DaysToLocalHours(ref searchTime);
					pKaran.Add(rowIndex, (int)this.KaranaNo - 1);
					if (!(searchTime < this.NextSunRise))
					{
						pKEnding.Add(rowIndex, 0);
					}
					while (searchTime < this.NextSunRise)
					{
						AdjustEndHour(ref KaranaEnd);
						// An ending already stored at this row is replaced rather than added, so
						// Add cannot throw here.
						if (!pKEnding.Contains(rowIndex))
						{
							pKEnding.Add(rowIndex, KaranaEnd);
						}
						else
						{
							pKEnding[rowIndex] = KaranaEnd;
						}
						this.aii = searchTime;
						// karanaIndex takes the boundary just crossed, which is the raw index of
						// the karana that starts there. The same mapping is then applied, and the
						// result is stored without adding one, matching KaranaNo - 1.
						karanaIndex = (short)delta;
						delta = Astronomy.yw(delta + 1.0, 60.0);
						searchTime = CalculateTransit(this.aii, delta * 6.0, 3, 1);
						KaranaEnd = DaysToLocalHours(ref searchTime);
						if (searchTime < this.NextSunRise)
						{
							maxRowIndex = System.Math.Max(maxRowIndex, rowIndex + 1);
							rowIndex++;
							if (!pDayArr.Contains(rowIndex))
							{
								pDayArr.Add(rowIndex, piday.Day);
								pDay.Add(rowIndex, this.WeekDay);
							}
							if (karanaIndex == 0)
							{
								karanaIndex = 10;
							}
							else if ((int)karanaIndex > 56)
							{
								karanaIndex -= 50;
							}
							else
							{
								karanaIndex = (short)((int)(karanaIndex - 1) % 7);
							}
							pKaran.Add(rowIndex, (int)karanaIndex);
						}
					}
					rowIndex = dayStartIndex;
					// MoonRasi runs 1-based from floor(MonDeg / 30) + 1. If the sign changes
					// before the next sunrise, the stored value is MoonRasi % 12, the 0-based code
					// of the next sign; otherwise it is MoonRasi - 1. MonDeg 95 gives MoonRasi 4,
					// so 4 or 3 is stored.
					delta = Astronomy.yw((double)this.MoonRasi, 12.0);
					searchTime = CalculateTransit(MoonRasiEnd, delta * 30.0, 2, 1);
					MoonRasiEnd = DaysToLocalHours(ref searchTime);
					int value = 0;
					if (searchTime < this.NextSunRise)
					{
						value = this.MoonRasi % 12;
					}
					else
					{
						value = this.MoonRasi - 1;
					}
					pRashi.Add(rowIndex, value);
					if (searchTime < this.NextSunRise)
					{
						AdjustEndHour(ref MoonRasiEnd);
						pREnding.Add(rowIndex, MoonRasiEnd);
					}
					else
					{
						pREnding.Add(rowIndex, 0);
					}
					piday = astronomy.AddDays(piday, 1);
					// The moon sign always uses a single row, so only maxRowIndex from the earlier
					// loops sets where the next day starts.
					if (maxRowIndex > rowIndex)
					{
						rowIndex = maxRowIndex;
					}
					rowIndex++;
				}
			}
			catch (System.Exception)
			{
			}
			// The row count is returned even after an exception. In that case it reflects the row
			// index reached when the exception was thrown.
			return rowIndex;
		}
	}
}
