/*
 * Computes Indian-calendar timing tables on the partial Panchang class: when planets cross zodiac
 * boundaries and when they station, planetary rise/set events, Rahu and Gulika periods, horas,
 * chaugharias, a lunar-date-to-day-number conversion, ascendant timing, and month-long moon and
 * panchang reports. Each routine creates its own Astronomy instance and runs iterative searches,
 * feeding the day found by one step in as the start of the next. Several methods write shared
 * state before calculating, such as GlobalFunction.Lmt1, ActiveSet.OptSunRise and ActiveSet.Dayan,
 * and class fields like SunDeg, MonDeg and AscDeg, so later calls see those values. Most public
 * methods catch every exception and return whatever was filled in so far.
 */
using System;
using System.Drawing.Drawing2D;
using System.Collections;

namespace DallaRa
{
    public partial class Panchang
    {
		/// <summary>
		/// Fills days, degrees and flags with the next count events after dayNum, so each array
		/// must hold at least count entries. Flag 1 marks a forward boundary crossing, 0 a backward
		/// one, and 2 or 3 a station. Other planets alternate between stations: each pass fetches
		/// the next station and lists every boundary crossed between the previous position and that
		/// station, so results come out in time order.
		/// </summary>
		void CalcPlanetTransits (byte planetNo, short count, double dayNum, ref double[] days, ref double[] degrees, ref byte[] flags, bool withStations, byte mode)
		{
			Astronomy aaza = new Astronomy();
            byte planet = planetNo;
            double speed = 0;
            double startDay = dayNum;
			double stationDay = 0;
			double stationDeg = 0;
			double prevDeg = 0;
			int retroFlag = 1;
            int index;
			// Planet numbers below 3 skip station handling entirely and are listed as forward
			// crossings only.
			if (planet < 3) {
				CalcForwardTransits (planet, count, dayNum, ref days, ref degrees, mode);
				for (index = 0; index < count; index++) {
					flags[index] = 1;
				}
				return;
			}
			int index2;
			// Planets 8 and 9 are listed as backward crossings only, unless OptRahu is set.
			if ((planet == 8) || (planet == 9)) {
				if (!GlobalFunction.OptRahu) {
					CalcBackwardTransits (planet, count, dayNum, ref days, ref degrees, mode);
					for (index2 = 0; index2 < count; index2++) {
						flags[index2] = 0;
					}
					return;
				}
			}
			short found = 0;
			// The speed returned through ref decides the initial direction; a negative speed is
			// treated as backward motion.
			double targetDeg = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro (dayNum + GlobalFunction.LahiriEpochDays, planet, ref speed, retroFlag, GlobalFunction.OptRahu);
			// With a custom ayanamsa selected, the default ayanamsa and nutation are added back
			// and the custom value is subtracted. Every search in this class applies the same
			// correction.
			if (GlobalFunction.OptAyanamsaIndex > 0) {
				targetDeg = targetDeg + aaza.GetAyanamsa (startDay) + aaza.GetNutation (startDay) - aaza.GetCustomAyanamsa (startDay, GlobalFunction.OptAyanamsaIndex);
			}
			byte direction = 0;
			// NextStation is called with dayNum + 1, so the decrement makes the first station
			// search begin at the original day.
			dayNum = dayNum - 1;
			prevDeg = targetDeg;
			// Moves the target one degree against the direction of motion, so the first
			// NextBoundary or PreviousBoundary step starts near the current position.
			if (speed < 0) {
				targetDeg = Astronomy.yw (targetDeg + 1, 360d);
			} else {
				targetDeg = Astronomy.yw (targetDeg - 1, 360d);
			}
			while (found < count) {
				aaza.NextStation (planet, dayNum + 1, ref direction, ref stationDay, ref stationDeg);
				// Station-only listing applies when stations are wanted and mode is above 2. The
				// direction reported by NextStation is flipped, so the flag becomes 2 or 3.
				if (withStations && mode > 2) {
					degrees[found] = stationDeg;
					days[found] = stationDay;
					if (direction == 0) {
						direction = 1;
					} else {
						direction = 0;
					}
					flags[found] = (byte)(direction + 2);
					prevDeg = stationDeg;
					dayNum = stationDay;
					found += 1;
				} else {
					if (direction == 1) {
						targetDeg = aaza.NextBoundary (targetDeg, mode);
						// Loops while the target lies between prevDeg and stationDeg going
						// forward, within half a circle; the ±180 terms cover a segment that
						// passes 0°. Example: prevDeg 350, stationDeg 20, target 0 gives
						// station−target 20 and prev−target 350 > 180, so the crossing at 0 is
						// listed. For planets 3 and 6 the loop also keeps going while the station
						// is more than 90 days after startDay.
						while ((stationDeg - targetDeg > 0 && stationDeg - targetDeg < 180 || stationDeg - targetDeg < -180) && (prevDeg - targetDeg < 0 && prevDeg - targetDeg > -180 || prevDeg - targetDeg > 180) || (planet == 3 || planet == 6) && stationDay - startDay > 90) {
							// FindTransitTime writes the crossing day into startDay. For planets 3
							// and 6 that crossing also becomes the start of the next search.
							aaza.FindTransitTime (dayNum, prevDeg, stationDay, stationDeg, ref startDay, targetDeg, planet);
							degrees[found] = targetDeg;
							days[found] = startDay;
							if (planet == 3 || planet == 6) {
								prevDeg = targetDeg;
								dayNum = startDay;
							}
							flags[found] = direction;
							found += 1;
							targetDeg = aaza.NextBoundary (targetDeg, mode);
							// Stops as soon as count entries exist, so no write goes past the
							// arrays.
							if (found >= count)
								break;
						}
						// The station itself is stored only if a slot remains.
						if (found < count) {
							if (withStations) {
								degrees[found] = stationDeg;
								days[found] = stationDay;
								flags[found] = 2;
								found += 1;
							}
						}
					} else {
						targetDeg = aaza.PreviousBoundary (targetDeg, mode);
						// Mirror of the forward test: the target must lie behind prevDeg and ahead
						// of stationDeg going backward.
						while ((stationDeg - targetDeg < 0 && stationDeg - targetDeg > -180 || stationDeg - targetDeg > 180) && (prevDeg - targetDeg > 0 && prevDeg - targetDeg < 180 || prevDeg - targetDeg < -180)) {
							aaza.FindTransitTime (dayNum, prevDeg, stationDay, stationDeg, ref startDay, targetDeg, planet);
							degrees[found] = targetDeg;
							days[found] = startDay;
							flags[found] = direction;
							found += 1;
							targetDeg = aaza.PreviousBoundary (targetDeg, mode);
							if (found >= count)
								break;
						}
						if (found < count) {
							if (withStations) {
								degrees[found] = stationDeg;
								days[found] = stationDay;
								flags[found] = 3;
								found += 1;
							}
						}
					}
					// The station becomes the starting point of the next segment.
					prevDeg = stationDeg;
					dayNum = stationDay;
				}
			}
		}

		/// <summary>
		/// Lists count successive forward boundary crossings from dayNum. Each search begins at the
		/// previous crossing's day and degree, so days ascend. Planet 0 uses the ascendant in place
		/// of a planet position. The station arguments stay 0 throughout.
		/// </summary>
		void CalcForwardTransits (byte planetNo, short count, double dayNum, ref double[] days, ref double[] degrees, byte mode)
		{
			Astronomy aaza = new Astronomy();
            byte planet = planetNo;
            double speed = 0;
            double transitDay = dayNum;
			double stationDay = 0;
			double stationDeg = 0;
			double nextDeg = 0;
			int retroFlag = 1;
			double prevDeg = 0;
			if (planetNo == 0) {
                prevDeg = aaza.AscendantAt (transitDay);
            } else {
				prevDeg = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro (transitDay + GlobalFunction.LahiriEpochDays, planet, ref speed, retroFlag, GlobalFunction.OptRahu);
			}
			if (GlobalFunction.OptAyanamsaIndex > 0) {
				prevDeg = prevDeg + aaza.GetAyanamsa (transitDay) + aaza.GetNutation (transitDay) - aaza.GetCustomAyanamsa (transitDay, GlobalFunction.OptAyanamsaIndex);
			}
			short index = 0;
			// Subtracting 0.1 cancels NextBoundary's +0.1 nudge, so the first target is the first
			// boundary after the current degree.
			nextDeg = Astronomy.yw (prevDeg - 0.1, 360d);
			while (index < count) {
				// This calls the class's own NextBoundary, not the Astronomy one.
				nextDeg = NextBoundary (nextDeg, mode);
				degrees[index] = nextDeg;
				aaza.FindTransitTime (dayNum, prevDeg, stationDay, stationDeg, ref transitDay, nextDeg, planet);
				days[index] = transitDay;
				dayNum = transitDay;
				prevDeg = nextDeg;
				index = (short)(index + 1);
			}
		}

		/// <summary>
		/// Returns the next boundary above deg: whole degrees in mode 3, sign ends (multiples of
		/// 30) in mode 0, nakshatra ends (multiples of 40/3) in mode 1, and one of the two in mode
		/// 2. The 0.1 nudge makes a value sitting on a boundary yield the following one.
		/// </summary>
		double NextBoundary (double deg, byte mode)
		{
			if (mode == 3) {
				// Example: 12.4 gives Math.Floor(12.5) + 1 = 13 before the yw call.
				deg = Astronomy.yw (Math.Floor (deg + 0.1) + 1d, 360d);
			} else {
				deg = Astronomy.yw (deg + 0.1, 360d);
				// Example: for a nudged value of 45.4, (int)(3.405) = 3 gives a nakshatra end from
				// 4 × 40/3 = 53.33, and (int)(1.51) = 1 gives a sign end from 60.
				double nakshatraEnd = Astronomy.yw (((int)(deg * 3.0 / 40) + 1) * 40 / 3.0, 360d);
				double signEnd = Astronomy.yw (((int)(deg / 30) + 1) * 30d, 360d);
				if (mode == 0) {
					deg = signEnd;
				}
				if (mode == 1) {
					deg = nakshatraEnd;
				}
				if (mode == 2) {
					// Continuing the example, 53.33 − 60 = −6.67 is negative, so the nakshatra end
					// is returned. A difference between 0 and 180 returns the sign end instead.
					deg = nakshatraEnd - signEnd;
					if (deg < 0 || deg > 180) {
						deg = nakshatraEnd;
					} else {
						deg = signEnd;
					}
				}
			} 
			return deg;
		}

        /// <summary>
        /// Mirror of CalcForwardTransits that steps backward with PreviousBoundary; entries are
        /// listed from the current degree downward.
        /// </summary>
        void CalcBackwardTransits(byte planetNo, short count, double dayNum, ref double[] days, ref double[] degrees, byte mode)
        {
            Astronomy aaza = new Astronomy();
            byte planet = planetNo;
            double speed = 0;
            double transitDay = dayNum;
            double stationDay = 0;
            double stationDeg = 0;
            double nextDeg = 0;
            int retroFlag = 1;
            double prevDeg = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(transitDay + GlobalFunction.LahiriEpochDays, planet, ref speed, retroFlag, GlobalFunction.OptRahu);
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                prevDeg = prevDeg + aaza.GetAyanamsa(transitDay) + aaza.GetNutation(transitDay) - aaza.GetCustomAyanamsa(transitDay, GlobalFunction.OptAyanamsaIndex);
            }
            short index = 0;
            // Adding 0.1 cancels PreviousBoundary's −0.1 nudge, so the first target is the first
            // boundary below the current degree.
            nextDeg = Astronomy.yw(prevDeg + 0.1, 360d);
            while (index < count) {
                nextDeg = PreviousBoundary(nextDeg, mode);
                degrees[index] = nextDeg;
                aaza.FindTransitTime(dayNum, prevDeg, stationDay, stationDeg, ref transitDay, nextDeg, planet);
                days[index] = transitDay;
                dayNum = transitDay;
                prevDeg = nextDeg;
                index = (short)(index + 1);
            }
        }

        /// <summary>
        /// Returns the boundary below deg using the same modes as NextBoundary. In mode 3, 12.4
        /// gives Math.Ceiling(12.3) − 1 = 12.
        /// </summary>
        double PreviousBoundary(double deg, byte mode)
        {
            if (mode == 3)
            {
                deg = Astronomy.yw(Math.Ceiling(deg - 0.1) - 1d, 360d);
            }
            else
            {
                deg = Astronomy.yw(deg - 0.1, 360d);
                // Example: a nudged value of 45.2 gives a nakshatra start from 3 × 40/3 = 40 and a
                // sign start from 30.
                double nakshatraStart = Astronomy.yw((int)(deg * 3.0 / 40) * 40 / 3.0, 360d); double signStart = Astronomy.yw((int)(deg / 30) * 30d, 360d);
                if (mode == 0) deg = signStart;
                if (mode == 1) deg = nakshatraStart;
                // Math.Max picks the later start, which is the nearer boundary below; for 45.2
                // that is 40.
                if (mode == 2) deg = Math.Max(nakshatraStart, signStart);
            }
            return deg;
        }

		/// <summary>
		/// Maps index 0–7 to planet numbers 4, 6, 3, 5, 7, 10, 11, 12. Any other index returns 0.
		/// </summary>
		byte PlanetFromIndex (byte index)
		{
			byte planet = 0;
			if ((index == 0)) {
				planet = 4;
			} else if ((index == 1)) {
				planet = 6;
			} else if ((index == 2)) {
				planet = 3;
			} else if ((index == 3)) {
				planet = 5;
			} else if ((index == 4)) {
				planet = 7;
			} else if ((index == 5)) {
				planet = 10;
			} else if ((index == 6)) {
				planet = 11;
			} else if ((index == 7)) {
				planet = 12;
			}
			return planet;
		}


        /// <summary>
        /// Returns 12 successive rise/set events for PlnNo, starting from the chart date at TOB.
        /// InitCombust runs before any other Astronomy call. Both arrays have 13 slots, but only
        /// 0–11 are filled; slot 12 keeps its default.
        /// </summary>
        public void CallPlanetCombust(DtType piday, byte PlnNo, out double[] pdayNum, out bool[] pRetroFlag)
        {
            Astronomy aaza = new Astronomy();
            aaza.InitCombust();
            GlobalFunction.Lmt1 = 10964;
            double myDateTime = aaza.Days(piday, GlobalFunction.ActiveSet.TOB);
            double x5 = 0;
            double p5 = 0;
            byte bak = aaza.GetCombustFlag(myDateTime, PlnNo, ref x5);
            // When GetCombustFlag returns 1, the search begins 25 days before the date.
            if (bak == 1) { p5 = 25; }

            myDateTime = aaza.FirstAproxDayNum(myDateTime - p5, PlnNo);
            pdayNum = new double[13];
            pRetroFlag = new bool[13];
            for (int i = 0; i < 12; i++)
            {
                // Each event is searched from the previous one, so pdayNum ascends. pRetroFlag
                // records the RiseSet entry left by that step.
                myDateTime = aaza.NextRiseSet(myDateTime, PlnNo);
                pdayNum[i] = myDateTime;
                pRetroFlag[i] = aaza.RiseSet[PlnNo];
            }
        }


		/// <summary>
		/// For 10 consecutive days from piday, computes the Rahu and Gulika periods as eighths of
		/// daylight. OptSunRise and Lmt1 are set globally and not restored. An exception ends the
		/// loop and leaves later entries at 0.
		/// </summary>
		public void CallPanchRahuKaal (DtType piday, out byte[] pDate, out byte[] pDay, out double[] RahuKalStart, out double[] RahuKalEnd, out double[] GulikKalStart, out double[] GulikKalEnd)
		{
			Astronomy aaza = new Astronomy();
			// Indexed by DayNo; each entry gives how many eighths after sunrise Rahu starts. The
			// table has eight entries, so DayNo must stay within 0–7.
			short[] RahuNo = {
				2,
				7,
				1,
				6,
				4,
				5,
				3,
				2
			};
			RahuKalStart = new double[10];
			RahuKalEnd = new double[10];
			GulikKalStart = new double[10];
			GulikKalEnd = new double[10];
			pDate = new byte[10];
			pDay = new byte[10];
			try {
				GlobalFunction.ActiveSet.OptSunRise = false;
				GlobalFunction.Lmt1 = 10964;
				byte i = 0;
				short DayNo;
				while ((i < 10)) {
					double myDateTime = aaza.Days (piday, GlobalFunction.ActiveSet.TOB);
					double SunRiseT = aaza.SunRise (myDateTime);
					double SunSetT = aaza.SunSet (myDateTime);
					double daymin = aaza.TimeNum (SunSetT) - aaza.TimeNum (SunRiseT);
					DayNo = (short)(Astronomy.yw (myDateTime + GlobalFunction.ActiveSet.dZone / 360d - 1, 7d) + 1);
					// Example: 12 units of daylight give parts of 1.5. If RahuNo[DayNo] is 7, Rahu
					// runs from sunrise + 10.5 to sunrise + 12. Gulika uses 7 − DayNo parts, so
					// DayNo 3 starts it at sunrise + 6.
					RahuKalStart [i] = (daymin / 8 * RahuNo [DayNo]) + aaza.TimeNum (aaza.SunRise (myDateTime));
					RahuKalEnd [i] = RahuKalStart [i] + daymin / 8;
					GulikKalStart [i] = (daymin / 8 * (7 - DayNo) + aaza.TimeNum (aaza.SunRise (myDateTime)));
					GulikKalEnd [i] = GulikKalStart [i] + daymin / 8;
					pDate [i] = (byte)piday.Day;
					// pDay stores DayNo − 1, one less than the value used to index RahuNo.
					pDay [i] = (byte)(DayNo - 1);
					piday = aaza.AddDays (piday, 1);
					i += 1;
				}
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Computes 24 hora rulers and their end times from sunrise. Entries 1–24 are filled and
		/// index 0 stays 0.
		/// </summary>
		public void CallPanchHora (DtType piday, out byte[] pHoraNo, out double[] pSunRise)
		{
			Astronomy aaza = new Astronomy();
			double myDateTime = 0;
			pHoraNo = new byte[25];
			pSunRise = new double[25];
			try {
				GlobalFunction.ActiveSet.OptSunRise = false;
				GlobalFunction.Lmt1 = 10964;
				myDateTime = aaza.Days (piday, GlobalFunction.ActiveSet.TOB);
				double SunRiseT = aaza.TimeNum (aaza.SunRise (myDateTime));
				double currentSunTime = SunRiseT;
				// currentSunTime equals SunRiseT, so delta is always 24/24 = 1; each hora is one
				// TimeNum unit long.
				double delta = (currentSunTime + 24 - SunRiseT) / 24;
				var DayNo = (int)Astronomy.yw (myDateTime + GlobalFunction.ActiveSet.dZone / 360d - 1, 7d) + 1;
				short i;
				short HouNo;
				for (i = 1; i <= 24; i++) {
					HouNo = i;
					// The ruler sequence advances by 5 per hour from DayNo, and 0 becomes 7.
					HouNo = (short)Astronomy.yw (DayNo + 5 * (HouNo - 1), 7d);
					if (HouNo == 0)
						HouNo = 7;
					pHoraNo [i] = (byte)HouNo;
					SunRiseT += delta;
					if (SunRiseT > 24)
						SunRiseT = SunRiseT - 24;
					// Each entry holds the end of hora i, wrapped after 24. A sunrise of 6.0 makes
					// hora 1 end at 7.0 and hora 19 end at 25 − 24 = 1.0.
					pSunRise [i] = SunRiseT;
				}
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Computes 16 chaugharia periods in order: eight daytime parts from sunrise to sunset,
		/// then eight night parts from sunset to the same sunrise plus 24. Both arrays use indices
		/// 0–15.
		/// </summary>
		public void CallPanchChaugharia (DtType piday, out byte[] pChaugharia, out double[] pSunRise)
		{
			Astronomy aaza = new Astronomy();
			double myDateTime = 0;
			pChaugharia = new byte[16];
			pSunRise = new double[16];
			try {
				GlobalFunction.ActiveSet.OptSunRise = false;
				GlobalFunction.Lmt1 = 10964;
				myDateTime = aaza.Days (piday, GlobalFunction.ActiveSet.TOB);
				double SunRiseT = aaza.TimeNum (aaza.SunRise (myDateTime));
				double SunSetT = aaza.TimeNum (aaza.SunSet (myDateTime));
				double currentSunTime = SunRiseT;
				double delta = (SunSetT - SunRiseT) / 8;
				double AddNo = 5;
				// Unlike the hora and Rahu code, this DayNo has no +1 added.
				var DayNo = (int)Astronomy.yw (myDateTime + GlobalFunction.ActiveSet.dZone / 360d - 1, 7d);
				int k = 0;
				for (short j = 0; j < 2; j++) {
					if (j == 0) {
						delta = (SunSetT - SunRiseT) / 8;
						AddNo = 5;
					} else {
						// Example: a sunrise of 6 and sunset of 18 give night parts of (6 + 24 −
						// 18)/8 = 1.5, matching day parts of (18 − 6)/8 = 1.5.
						delta = (SunRiseT + 24 - SunSetT) / 8;
						currentSunTime = SunSetT;
						AddNo = 4;
						// The night sequence starts from DayNo moved back 3 and steps by 4 instead
						// of 5.
						DayNo = (int)Astronomy.yw (DayNo - 3, 7d);
						if (DayNo == 0)
							DayNo = 7;
					}
					short i;
					short ChaNo;
					for (i = 1; i <= 8; i++) {
						ChaNo = i;
						// Time is added before storing, so pSunRise[k] holds the end of period k.
						currentSunTime += delta;
						if (ChaNo == 0)
							ChaNo = 7;
						ChaNo = (short)Astronomy.yw (DayNo + AddNo * (ChaNo - 1), 7d);
						if (currentSunTime > 24)
							currentSunTime = currentSunTime - 24;
						pChaugharia [k] = (byte)ChaNo;
						pSunRise [k] = currentSunTime;
						k += 1;
					}
				}
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Converts a lunar date (Samvat, zero-based month, paksha and tithi, plus an adhik value)
		/// to a day number using successive searches: the Sun reaching the month's sign, an adhik
		/// check, then the Moon–Sun elongation for the tithi. SunDeg, MonDeg and ajf are written as
		/// side effects. On an exception, the current estimate is returned.
		/// </summary>
		public double ChaitradiToGregorian (ushort Samvat, ushort Mah, ushort Adhik, ushort Paksh, ushort Tithi)
		{
			Astronomy aaza = new Astronomy();
			double piYear = 0;
			double p1;
			double MonDeg1;
			try {
				// The month, paksha and tithi arguments are zero-based and are made one-based
				// here.
				Mah += 1;
				Paksh += 1;
				Tithi += 1;
				// The first guess is linear in Samvat, plus 30.5 days per month after the second.
				piYear = ((Samvat - 2057) * 365.2564 + 104) + 30.5 * Astronomy.yw (Mah - 2, 12d);
				// For month 1 in paksha 1, the estimate moves one year earlier.
				if ((Mah == 1) && (Paksh == 1)) {
					piYear = piYear - 365.256;
				}
				double x1 = Astronomy.yw (Mah - 2, 12d) * 30;
				SunDeg = aaza.CalcDegreePanchang (1, piYear);
				double p = SunDeg - x1;
				short i;
				// Each pass shifts the estimate by the Sun's error times 365.2564/360 days per
				// degree; the error is wrapped to ±180 so it points the right way. Setting i to 99
				// ends the loop once the error is below 0.0001°.
				for (i = 1; i <= 10; i++) {
					piYear = piYear - p * 365.2564 / 360;
					SunDeg = aaza.CalcDegreePanchang (1, piYear);
					p = SunDeg - x1;
					if (p > 180) {
						p = p - 360;
					} else if (p < -180) {
						p += 360;
					}
					if (Math.Abs (p) < 0.0001)
						i = 99;
				}
				MonDeg = aaza.CalcDegreePanchang (2, piYear);
				MonDeg1 = Astronomy.yw (SunDeg - MonDeg, 360d);
				p1 = piYear;
				// When Adhik is 0 and the Sun leads the Moon by less than 30°, repeats the search
				// for the next sign (the −30 seed jumps about 30° ahead). Adhik becomes 1 if the
				// Moon there is less than 60° ahead of the Sun.
				if (Adhik == 0 & MonDeg1 < 30) {
					x1 = Astronomy.yw (x1 + 30, 360d);
					p = -30;
					for (i = 1; i <= 10; i++) {
						piYear = piYear - p * 365.2564 / 360;
						SunDeg = aaza.CalcDegreePanchang (1, piYear);
						p = SunDeg - x1;
						if (p > 180) {
							p = p - 360;
						} else if (p < -180) {
							p = p + 360;
						}
						if (Math.Abs (p) < 0.0001)
							i = 99;
					}
					MonDeg = aaza.CalcDegreePanchang (2, piYear);
					p = Astronomy.yw (MonDeg - SunDeg, 360d);
					if (p < 60) {
						Adhik = 1;
					}
				}
				// Target elongation: tithi 5 in paksha 2 gives 4 × 12 − 180 = −132.
				x1 = (Tithi - 1) * 12 - (Paksh - 1) * 180;
				p = -MonDeg1 * 1.083 - x1;
				// Adhik 2 adds a further 360° to the first step, which is about one lunar month at
				// 29.530 days per 360°.
				if ((Adhik == 2)) {
					p = p - 360;
				}
				// The tithi search restarts from the sign-entry day p1, not from the adhik probe.
				piYear = p1;
				for (i = 1; i <= 10; i++) {
					piYear = piYear - p * 29.530 / 360;
					SunDeg = aaza.CalcDegreePanchang (1, piYear);
					MonDeg = aaza.CalcDegreePanchang (2, piYear);
					p = Astronomy.yw (SunDeg - MonDeg, 360d);
					p = -p - x1;
					if (p > 180) {
						p = p - 360;
					} else if (p < -180) {
						p = p + 360;
					}
					if (Math.Abs (p) < 0.0001)
						i = 99;
				}
				ajf = 1;
			} catch (Exception ex) {
			}
			return piYear;
		}

		/// <summary>
		/// Finds when the ascendant reaches EndDegree by moving MyDateTime in proportion to the
		/// remaining arc. It takes at most 19 steps and stops once a step is at most 0.000001.
		/// AscDeg and ActiveSet.Dayan are rewritten after every step.
		/// </summary>
		public double CalculateAscTime (double MyDateTime, double EndDegree, short Dir)
		{
			try {
				Astronomy aaza = new Astronomy();
				short stepCount = 0;
				if (GlobalFunction.OptAyanamsaIndex > 0) {
					// The custom ayanamsa is read at ActiveSet.DayNum rather than MyDateTime, so
					// it stays the same across the iterations.
					GlobalFunction.ActiveSet.Dayan = aaza.GetCustomAyanamsa (GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex);
					AscDeg = aaza.AscendantAt (MyDateTime) + aaza.GetAyanamsa (MyDateTime) + aaza.GetNutation (MyDateTime) - GlobalFunction.ActiveSet.Dayan;
				} else {
					GlobalFunction.ActiveSet.Dayan = aaza.GetAyanamsa (MyDateTime) + aaza.GetNutation (MyDateTime);
					AscDeg = aaza.AscendantAt (MyDateTime);
				}
				short i;
				double DegPlus;
				// One fixed rate converts degrees of ascendant arc into a day-number step for the
				// whole search.
				double TimePlus = 0.002770083102493075;
				for (i = 1; i < 20; i++) {
					stepCount += 1;
					if (stepCount >= 2) {
						// After the first step, the signed shorter arc is used, so later steps can
						// close in from either side.
						DegPlus = EndDegree - AscDeg;
						if (DegPlus > 180) {
							DegPlus = DegPlus - 360;
						} else if (DegPlus < -180) {
							DegPlus = 360 + DegPlus;
						}
						DegPlus = DegPlus * TimePlus;
					} else {
						// The first step covers the whole arc in the direction Dir: forward for 1,
						// backward otherwise. A nonzero Tr360 replaces it with Tr360 degrees times
						// Dir.
						if (Dir == 1) {
							DegPlus = Astronomy.yw (EndDegree - AscDeg, 360d) * TimePlus;
						} else {
							DegPlus = Astronomy.yw (AscDeg - EndDegree, 360d) * TimePlus * -1;
						}
						if (GlobalFunction.ActiveSet.Tr360 != 0) {
							DegPlus = GlobalFunction.ActiveSet.Tr360 * TimePlus * Dir;
						}
					}
					if ((Math.Abs (DegPlus) <= 0.000001))
						break;
					MyDateTime = MyDateTime + DegPlus;
					if (GlobalFunction.OptAyanamsaIndex > 0) {
						GlobalFunction.ActiveSet.Dayan = aaza.GetCustomAyanamsa (GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex);
						AscDeg = aaza.AscendantAt (MyDateTime) + aaza.GetAyanamsa (MyDateTime) + aaza.GetNutation (MyDateTime) - GlobalFunction.ActiveSet.Dayan;
					} else {
						GlobalFunction.ActiveSet.Dayan = aaza.GetAyanamsa (MyDateTime) + aaza.GetNutation (MyDateTime);
						AscDeg = aaza.AscendantAt (MyDateTime);
					}
				}
			} catch (Exception ex) {
			}
			return MyDateTime;
		}

		/// <summary>
		/// Fills one row per day from piday to the end of its month, keyed 0, 1, and so on. Each
		/// row holds the date string, sunrise and sunset for that day's noon day number, and the
		/// moonrise and moonset strings. Example: the 20th of a 31-day month gives k = 12 rows.
		/// </summary>
		public void CallMoonReport (DtType piday, out Hashtable pDayArr, out Hashtable pSunRise, out Hashtable pMoonRise, out Hashtable pSunSet, out Hashtable pMoonSet)
		{
			Astronomy aaza = new Astronomy();
			int i;
			string stTempRise = String.Empty;
			string stTempSet = String.Empty;
			TmType t;
			t = default(TmType);
			pDayArr = new Hashtable();
			pSunRise = new Hashtable();
			pSunSet = new Hashtable();
			pMoonRise = new Hashtable();
			pMoonSet = new Hashtable();
			try {
				aaza.CalcMonthDays (piday.Year);
				// daysInMonth is filled by CalcMonthDays for piday.Year and indexed by month
				// number.
				int NewYear = aaza.daysInMonth [piday.Month];
				int k = NewYear - piday.Day + 1;
				double Dayno = 0;
				GlobalFunction.ActiveSet.OptSunRise = false;
				GlobalFunction.Lmt1 = 10964;
				t.Hour = 12;
				t.Minute = 0;
				t.Second = 0;
				for (i = 0; i < k; i++) {
					Dayno = aaza.Days (piday, t);
					pDayArr.Add (i, piday.DateToStr ());
					aaza.MoonRiseSet (GlobalFunction.ActiveSet.Latitude, GlobalFunction.ActiveSet.Longitude, piday, ref stTempRise, ref stTempSet);
					pMoonRise.Add (i, stTempRise);
					pSunRise.Add (i, aaza.SunRise (Dayno));
					pMoonSet.Add (i, stTempSet);
					pSunSet.Add (i, aaza.SunSet (Dayno));
					piday = aaza.AddDays (piday, 1);
				}
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Builds a panchang from piday to the end of the month, with values taken at each sunrise.
		/// Each day gets a row, plus extra rows when a tithi, nakshatra, yoga or karana ends more
		/// than once before the next sunrise. Every hashtable is keyed by row number, and the
		/// return value is the row count.
		/// </summary>
		public int CallPanchangReport (
                                            DtType piday, out Hashtable pDayArr, out Hashtable pDay, out Hashtable pSunRise, out Hashtable pSunSet, out Hashtable pDayDuration, out Hashtable pPaksh, out Hashtable pTithi, out Hashtable pTithiEnding, out Hashtable pNakshatra, out Hashtable pNEnding, out Hashtable pYoga, out Hashtable pYEnding, out Hashtable pKaran, out Hashtable pKEnding, out Hashtable pRashi, out Hashtable pREnding
                                      )
		{
			Astronomy aaza = new Astronomy();
            int j, dayIndex;
			TmType t = new TmType();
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
            short aitemp;
            double sunRiseTime, sunSetTime, dayLength;
            short tithiIndex, nakshatraIndex, yogaIndex, monthNo;
            double k1, t300, newMoonTime, sunInSign;
            double Dayno = 0;
			GlobalFunction.ActiveSet.OptSunRise = false;
			GlobalFunction.Lmt1 = 10964;
			t.Hour = 12;
			t.Minute = 0;
			t.Second = 0;
			// OptCalculationMode is forced to true for the report; the saved value is written back
			// only after the day loop finishes.
			bool CalculationMode = GlobalFunction.OptCalculationMode;
			GlobalFunction.OptCalculationMode = true;
			GlobalFunction.ActiveSet.OptSunRise = false;
			int i = 0;
			int storevalue = 0;
			int newdate = 0;
			try {
				aaza.CalcMonthDays (piday.Year);
				double tempdays, tithiNo;
				int NewYear = aaza.daysInMonth [piday.Month];
				int k = NewYear - piday.Day + 1;
				for (dayIndex = 0; dayIndex < k; dayIndex++) {
					Dayno = aaza.Days (piday, t);
					aii = aaza.SunRise (Dayno);
					sunRiseTime = aii;
					// The next sunrise is found from 1.5 days after today's sunrise. Every
					// element's end times are compared against it.
					NextSunRise = aaza.SunRise (aii + 1.5);
					sunSetTime = aaza.SunSet (aii);
					dayLength = aaza.TimeNum (sunSetTime) - aaza.TimeNum (sunRiseTime);

					SunDeg = aaza.CalcDegreePanchang (1, aii);
					MonDeg = aaza.CalcDegreePanchang (2, aii);

					// Tithi spans are 12° of elongation, nakshatra and yoga spans 40/3°, and
					// karana spans 6°. Example: an elongation of 100° gives tithi index 8 (TithiNo
					// 9) and karana index 16.
					tithiIndex = (short)Math.Floor (Astronomy.yw (MonDeg - SunDeg, 360d) / 12);
					nakshatraIndex = (short)Math.Floor (Astronomy.yw (MonDeg, 360d) * 3 / 40);
					yogaIndex = (short)Math.Floor (Astronomy.yw (MonDeg + SunDeg, 360d) * 3 / 40);
					aitemp = (short)Math.Floor (Astronomy.yw (MonDeg - SunDeg, 360d) / 6);
					TithiNo = (short)(tithiIndex % 15 + 1);
					NakshatraNo = (short)Astronomy.yw (nakshatraIndex + 1, 27d);
					if (NakshatraNo == 0) {
						NakshatraNo = 27;
					}
					YogaNo = (short)(yogaIndex + 1);
					MoonRasi = (short)Math.Floor (MonDeg / 30) + 1;
					// Karana mapping: index 0 gives 11, indices 57–59 give 8–10, and the rest
					// cycle 1–7 through (index − 1) % 7. Index 16 gives 15 % 7 = 1, so KaranaNo 2.
					if (aitemp == 0) {
						aitemp = 10;
					} else if (aitemp > 56) {
						aitemp = (short)(aitemp - 50);
					} else {
						aitemp = (short)((aitemp - 1) % 7);
					}
					KaranaNo = (short)(aitemp + 1);

					aitemp = (short)Math.Floor (Astronomy.yw (MonDeg - SunDeg, 360d) / 6);
					aitemp = (short)((aitemp + 1) % 60);
					if (aitemp == 0) {
						aitemp = 10;
					} else if (aitemp > 56) {
						aitemp = (short)(aitemp - 50);
					} else {
						aitemp = (short)((aitemp - 1) % 7);
					}
					NextKaranaNo = (short)(aitemp + 1);

					aitemp = (short)Math.Floor (Astronomy.yw (MonDeg - SunDeg, 360d) / 6);

					k1 = Astronomy.yw (MonDeg - SunDeg, 360d);
					if (k1 > 180) {
						k1 = k1 - 360;
					}
					newMoonTime = aii;

					// Moves back by elongation × 29.5/360 days until Moon − Sun is within 0.0001°.
					// The ±180 wrap makes it settle on the nearest new moon.
					for (j = 1; j <= 10; j++) {
						newMoonTime -= k1 * 29.5 / 360;
						SunDeg = aaza.CalcDegreePanchang (1, newMoonTime);
						MonDeg = aaza.CalcDegreePanchang (2, newMoonTime);

						k1 = MonDeg - SunDeg;
						if (k1 > 180) {
							k1 = k1 - 360;
						} else if (k1 < -180) {
							k1 = k1 + 360;
						}
						if (Math.Abs (k1) < 0.0001)
							break;
					}

					// k1 now holds the Sun's sign at that new moon.
					k1 = Math.Floor (SunDeg / 30);
					AdhikFlag = 0;

					sunInSign = SunDeg - k1 * 30;

					// If the Sun is more than 27° into its sign, goes about one lunation back (the
					// 360 seed gives a 29.5-day first step). AdhikFlag is set when that new moon
					// has the Sun in the same sign.
					if (sunInSign > 27) {
						t300 = 360;
						for (j = 1; j <= 10; j++) {
							newMoonTime -= t300 * 29.5 / 360;
							SunDeg = aaza.CalcDegreePanchang (1, newMoonTime);
							MonDeg = aaza.CalcDegreePanchang (2, newMoonTime);
							t300 = MonDeg - SunDeg;
							if (t300 > 180) {
								t300 = t300 - 360;
							} else if (t300 < -180) {
								t300 = t300 + 360;
							}
							if (Math.Abs (t300) < 0.0001)
								break;
						}
						t300 = Math.Floor (SunDeg / 30);
						if (k1 == t300) {
							AdhikFlag = 1;
						}
					}

					// Paksha is 0 for tithi indices 0–14 and 1 for 15–29.
					Paksha = (short)(Math.Floor ((double)tithiIndex / 15));
					LunarMonth = (short)((k1 + 1) % 12);
					monthNo = (short)piday.Month;
                    // Samvat is the year plus 57. It is lowered by one when the month is before 6
                    // and the lunar month index is above 6, and for lunar month 0 in paksha 1
                    // unless AdhikFlag is set.
                    Samvat = piday.Year + 57;
					if (monthNo < 6 && LunarMonth > 6) {
						Samvat -= 1;
					}
					if (LunarMonth == 0 & Paksha == 1) {
						Samvat -= 1;
					}
					if ((LunarMonth == 0 & Paksha == 1 & AdhikFlag == 1)) {
						Samvat += 1;
					}
					LunarMonth = (short)(LunarMonth + 1);
					Paksha = (short)(Paksha + 1);
					Saka = Samvat - 135;

					WeekDay = (short)Astronomy.yw (aii + GlobalFunction.ActiveSet.dZone / 360d - 1, 7d);
					pTithi.Add (i, TithiNo);
					pDayArr.Add (i, piday.Day);
					pSunRise.Add (i, sunRiseTime);
					pSunSet.Add (i, sunSetTime);
					pDay.Add (i, WeekDay);
					pDayDuration.Add (i, dayLength);

					TithiEnd = aii;
					NakshatraEnd = aii;
					YogaEnd = aii;
					KaranaEnd = aii;
					// The rashi end search starts slightly before sunrise.
					MoonRasiEnd = aii - 0.00001;
					t300 = Astronomy.yw (tithiIndex + 1, 30d);
					k1 = CalculateTransit (TithiEnd, t300 * 12, 3, 1);
					TithiEnd = DaysToLocalHours (ref k1);
					pPaksh.Add (i, Paksha - 1);
					newdate = i;

					// Each end before the next sunrise is recorded on the current row. When the
					// following tithi also ends before sunrise, a new row opens with the same date
					// and weekday and carries that tithi. An ending of 0 means nothing ends before
					// the next sunrise.
					if (k1 < NextSunRise) {
						do {
							AdjustEndHour (ref TithiEnd);
							pTithiEnding.Add (i, TithiEnd);
							aii = k1;
							tempdays = t300;
							t300 = Astronomy.yw (t300 + 1, 30d);
							k1 = CalculateTransit (aii, t300 * 12, 3, 1);
							TithiEnd = DaysToLocalHours (ref k1);

							if (k1 < NextSunRise) {
								// storevalue tracks the highest row used by any element, so the
								// next day starts below all of today's extra rows.
								storevalue = Math.Max (storevalue, i + 1);
								i += 1;
								if (!pDayArr.Contains (i)) {
									pDayArr.Add (i, piday.Day);
									pDay.Add (i, WeekDay);
								}
								tithiNo = (short)(tempdays % 15 + 1);
								Paksha = (short)Math.Floor (tempdays / 15);
								Paksha = (short)(Paksha + 1);
								pTithi.Add (i, tithiNo);
								pPaksh.Add (i, Paksha - 1);
							}
						} while (k1 < NextSunRise);
					} else {
						pTithiEnding.Add (i, 0);
					}

					// Each element restarts at the day's first row, so its extra rows line up with
					// those of the other elements.
					i = newdate;
					pNakshatra.Add (i, NakshatraNo - 1);

					t300 = Astronomy.yw (nakshatraIndex + 1, 27d);
					k1 = CalculateTransit (NakshatraEnd, t300 * 40 / 3, 2, 1);
					NakshatraEnd = DaysToLocalHours (ref k1);
					newdate = i;
					if (k1 < NextSunRise) {
						do {
							AdjustEndHour (ref NakshatraEnd);
							pNEnding.Add (i, NakshatraEnd);

							aii = k1;

							t300 = Astronomy.yw (t300 + 1, 27d);
							NakshatraNo = (short)(t300);
							if (NakshatraNo == 0) {
								NakshatraNo = 27;
							}
							k1 = CalculateTransit (aii, t300 * 40 / 3, 2, 1);
							NakshatraEnd = DaysToLocalHours (ref k1);

							if (k1 < NextSunRise) {
								storevalue = Math.Max (storevalue, i + 1);
								i += 1;
								if (!pDayArr.Contains (i)) {
									pDayArr.Add (i, piday.Day);
									pDay.Add (i, WeekDay);
								}
								pNakshatra.Add (i, NakshatraNo - 1);
							}
						} while (k1 < NextSunRise);
					} else {
						pNEnding.Add (i, 0);
					}

					i = newdate;
					t300 = Astronomy.yw (yogaIndex + 1, 27d);
					k1 = CalculateTransit (YogaEnd, t300 * 40 / 3, 4, 1);
					YogaEnd = DaysToLocalHours (ref k1);
					YogaNo = (short)(t300);
					if (YogaNo == 0) {
						YogaNo = 27;
					}

					pYoga.Add (i, YogaNo - 1);
					newdate = i;
					if (k1 < NextSunRise) {
						do {
							AdjustEndHour (ref YogaEnd);
							pYEnding.Add (i, YogaEnd);
							aii = k1;
							t300 = Astronomy.yw (t300 + 1, 27d);
							k1 = CalculateTransit (aii, t300 * 40 / 3, 4, 1);
							YogaEnd = DaysToLocalHours (ref k1);

							if (k1 < NextSunRise) {
								storevalue = Math.Max (storevalue, i + 1);

								i += 1;
								if (!pDayArr.Contains (i)) {
									pDayArr.Add (i, piday.Day);
									pDay.Add (i, WeekDay);
								}
								YogaNo = (short)(t300);
								if (YogaNo == 0) {
									YogaNo = 27;
								}
								pYoga.Add (i, YogaNo - 1);
							}
						} while (k1 < NextSunRise);
					} else {
						pYEnding.Add (i, 0);
					}

					i = newdate;
					t300 = Astronomy.yw (aitemp + 1, 60d);
					k1 = CalculateTransit (KaranaEnd, t300 * 6, 3, 1);
					KaranaEnd = DaysToLocalHours (ref k1);
					pKaran.Add (i, KaranaNo - 1);

					if (k1 < NextSunRise) {
						do {
							AdjustEndHour (ref KaranaEnd);
							// Assigns instead of calling Add when the row already has a karana
							// ending, because Add throws on a duplicate key.
							if (!pKEnding.Contains (i)) {
								pKEnding.Add (i, KaranaEnd);
							} else {
								pKEnding [i] = KaranaEnd;
							}
							aii = k1;
							// The boundary just reached is the index of the karana now starting;
							// it is mapped with the same scheme as above.
							aitemp = (short)t300;
							t300 = Astronomy.yw (t300 + 1, 60d);
							k1 = CalculateTransit (aii, t300 * 6, 3, 1);
							KaranaEnd = DaysToLocalHours (ref k1);

							if (k1 < NextSunRise) {
								storevalue = Math.Max (storevalue, i + 1);
								i += 1;
								if (!pDayArr.Contains (i)) {
									pDayArr.Add (i, piday.Day);
									pDay.Add (i, WeekDay);
								}
								if (aitemp == 0) {
									aitemp = 10;
								} else if (aitemp > 56) {
									aitemp = (short)(aitemp - 50);
								} else {
									aitemp = (short)((aitemp - 1) % 7);
								}
								KaranaNo = (short)(aitemp + 1);
								pKaran.Add (i, KaranaNo - 1);
							}
						} while (k1 < NextSunRise);
					} else {
						pKEnding.Add (i, 0);
					}

					i = newdate;
					// MoonRasi is one-based, so MoonRasi × 30 targets the end of the current sign.
					// MoonRasi 12 gives yw(12, 12) × 30.
					t300 = Astronomy.yw (MoonRasi, 12d);
					k1 = CalculateTransit (MoonRasiEnd, t300 * 30, 2, 1);
					MoonRasiEnd = DaysToLocalHours (ref k1);
					int rashiNo = 0;
					// If the sign changes before the next sunrise, the following sign is stored
					// zero-based (12 gives 0); otherwise the current sign is stored.
					if (k1 < NextSunRise) {
						rashiNo = MoonRasi % 12;
					} else {
						rashiNo = MoonRasi - 1;
					}
					pRashi.Add (i, rashiNo);
					if (k1 < NextSunRise) {
						AdjustEndHour (ref MoonRasiEnd);
						pREnding.Add (i, MoonRasiEnd);
					} else {
						pREnding.Add (i, 0);
					}
					piday = aaza.AddDays (piday, 1);
                    // The next day's first row comes after the highest extra row used today.
                    if (storevalue > i)
                        i = storevalue;
					i += 1;
				}
				GlobalFunction.OptCalculationMode = CalculationMode;
			} catch (Exception ex) {
			}
			// After an exception, the number of rows reached so far is returned.
			return i;
		}
    }
}
