/*
 * Builds the event lists behind several panchang reports: degree-boundary crossings and stations
 * of a planet up to an end day, rise/set events from Astronomy, and day-by-day windows where a
 * chosen nakshatra, tithi and weekday coincide, plus Gand Mool, Panchak and Bhadra spans. Each
 * method fills Hashtables keyed by an int counter and returns that counter, so callers look
 * entries up by key rather than by position. The day scanners share the class fields aii,
 * NextSunRise, SunDeg, MonDeg and WeekDay as scratch state, and they overwrite
 * GlobalFunction.ActiveSet.OptSunRise and GlobalFunction.Lmt1 before scanning. The transit methods
 * lean on Astronomy for positions, boundary stepping and root finding, and correct for a custom
 * ayanamsa when one is selected.
 */
namespace DallaRa
{
    using System;
    using System.Collections;

    public partial class Panchang
    {
        /// <summary>
        /// Returns crossings of division boundaries, and optionally stations, from dayNum until
        /// endDay. pDayNum holds the day, pDegree the boundary or station degree, and pFlag the
        /// kind, all under keys 0..count-1. Crossings carry the station flag of their leg (1 on a
        /// forward leg). Stations carry 2 after a forward leg and 3 after any other leg. Planets
        /// below 3, and 8/9 when OptRahu is off, go to single-direction helpers. Every other planet
        /// is walked leg by leg between successive stations.
        /// </summary>
        private int CalcPlanetTransits(byte planetNo, double endDay, double dayNum, out Hashtable pDayNum, out Hashtable pDegree, out Hashtable pFlag, bool includeStations, byte division)
        {
            Astronomy engine = new Astronomy();
            byte planet = planetNo;
            double speed = 0.0;
            double transitDay = dayNum;
            double stationDay = 0.0;
            double stationDegree = 0.0;
            double lastDegree = 0.0;
            pDegree = new Hashtable();
            pFlag = new Hashtable();
            pDayNum = new Hashtable();
            int retroOption = 1;
            int count = 0;
            // Planets 0 to 2 only move forward here, so each crossing is flagged 1 and no stations
            // are produced.
            if (planet < 3)
            {
                count = this.CalcForwardTransits(planet, endDay, dayNum, ref pDayNum, ref pDegree, division);
                for (int i = 0; i < count; i++)
                {
                    pFlag.Add(i, 1);
                }
                return count;
            }
            // With OptRahu off, planets 8 and 9 are searched only backwards, and every entry is
            // flagged 0.
            if (((planet == 8) || (planet == 9)) && !GlobalFunction.OptRahu)
            {
                count = this.CalcBackwardTransits(planet, endDay, dayNum, ref pDayNum, ref pDegree, division);
                for (int j = 0; j < count; j++)
                {
                    pFlag.Add(j, 0);
                }
                return count;
            }
            // speed comes back through ref, and only its sign is used below, to pick which way to
            // nudge the starting degree.
            double degree = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(transitDay + GlobalFunction.LahiriEpochDays, planet, ref speed, retroOption, GlobalFunction.OptRahu);
            // A positive custom ayanamsa index replaces the default ayanamsa plus nutation with
            // the custom value. The two helpers apply the same correction, so all three paths
            // report degrees in one frame.
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                degree = ((degree + engine.GetAyanamsa(transitDay)) + engine.GetNutation(transitDay)) - engine.GetCustomAyanamsa(transitDay, GlobalFunction.OptAyanamsaIndex);
            }
            byte stationFlag = 0;
            // Backing up one day makes the first NextStation call, made at dayNum + 1, start
            // exactly at the requested day.
            dayNum--;
            lastDegree = degree;
            // The degree is shifted 1° against the direction of motion. The first NextBoundary or
            // PreviousBoundary call therefore starts 1° behind the planet. For example, a direct
            // planet at 30.5° starts its boundary search from 29.5°.
            if (speed < 0.0)
            {
                degree = Astronomy.yw(degree + 1.0, 360.0);
            }
            else
            {
                degree = Astronomy.yw(degree - 1.0, 360.0);
            }
            while (dayNum < endDay)
            {
                // Each pass handles one leg, ending at the next station. stationFlag, stationDay
                // and stationDegree are overwritten by the call, and the flag picks the forward
                // (1) or backward branch below.
                engine.NextStation(planet, dayNum + 1.0, ref stationFlag, ref stationDay, ref stationDegree);
                // Stations-only mode for divisions above 2. The flag is toggled and then raised by
                // 2, so a returned 1 is stored as 2 and a returned 0 as 3. These match the codes
                // the detailed branch gives to stations.
                if (includeStations && (division > 2))
                {
                    // Every key is written once per count value in this method; the Contains check
                    // only turns a repeated key into an overwrite instead of an Add that would
                    // throw.
                    if (!pDegree.Contains(count))
                    {
                        pDegree.Add(count, stationDegree);
                    }
                    else
                    {
                        pDegree[count] = stationDegree;
                    }
                    if (!pDayNum.Contains(count))
                    {
                        pDayNum.Add(count, stationDay);
                    }
                    else
                    {
                        pDayNum[count] = stationDay;
                    }
                    if (stationFlag == 0)
                    {
                        stationFlag = 1;
                    }
                    else
                    {
                        stationFlag = 0;
                    }
                    if (!pFlag.Contains(count))
                    {
                        pFlag.Add(count, stationFlag + 2);
                    }
                    else
                    {
                        pFlag[count] = stationFlag + 2;
                    }
                    // The next leg starts at this station, both in degree and in day.
                    lastDegree = stationDegree;
                    dayNum = stationDay;
                    count++;
                }
                else
                {
                    // Forward leg: boundaries are stepped upward from the nudged degree until one
                    // falls outside the arc from lastDegree to stationDegree.
                    if (stationFlag == 1)
                    {
                        degree = engine.NextBoundary(degree, division);
                        // The arc tests work modulo 360. A boundary passes when it is less than
                        // 180° behind stationDegree and less than 180° ahead of lastDegree.
                        // Example: lastDegree 25, station 47, boundary 30 gives 47−30=17 and
                        // 25−30=−5, so it passes. lastDegree 355 with boundary 0 gives 355>180, so
                        // it passes across the wrap. The last clause is outside the && chain, so
                        // planets 3 and 6 also keep looping while stationDay is more than 90 days
                        // after the latest transitDay.
                        while ((dayNum < endDay) && (((((stationDegree - degree) > 0.0) && ((stationDegree - degree) < 180.0)) || ((stationDegree - degree) < -180.0)) && ((((lastDegree - degree) < 0.0) && ((lastDegree - degree) > -180.0)) || ((lastDegree - degree) > 180.0)) || (((planet == 3) || (planet == 6)) && ((stationDay - transitDay) > 90.0))))
                        {
                            // Solves for the day the planet reaches degree inside the interval
                            // bounded by (dayNum, lastDegree) and (stationDay, stationDegree),
                            // writing it into transitDay.
                            engine.FindTransitTime(dayNum, lastDegree, stationDay, stationDegree, ref transitDay, degree, planet);
                            if (!pDegree.Contains(count))
                            {
                                pDegree.Add(count, degree);
                            }
                            else
                            {
                                pDegree[count] = degree;
                            }
                            if (!pDayNum.Contains(count))
                            {
                                pDayNum.Add(count, transitDay);
                            }
                            else
                            {
                                pDayNum[count] = transitDay;
                            }
                            if (!pFlag.Contains(count))
                            {
                                pFlag.Add(count, stationFlag);
                            }
                            else
                            {
                                pFlag[count] = stationFlag;
                            }
                            // Only planets 3 and 6 move the interval start up to each found
                            // crossing. Other planets search every boundary from the start of the
                            // leg.
                            if ((planet == 3) || (planet == 6))
                            {
                                lastDegree = degree;
                                dayNum = transitDay;
                            }
                            count++;
                            degree = engine.NextBoundary(degree, division);
                            // dayNum changes inside the loop only for planets 3 and 6, so this
                            // break is what ends their extra loop clause once endDay is reached.
                            if (dayNum >= endDay)
                            {
                                break;
                            }
                        }
                        // The station is appended after the leg's crossings, flagged 2, but only
                        // if the leg ended before endDay and stations were requested.
                        if (dayNum < endDay)
                        {
                            if (includeStations)
                            {
                                if (!pDegree.Contains(count))
                                {
                                    pDegree.Add(count, stationDegree);
                                }
                                else
                                {
                                    pDegree[count] = stationDegree;
                                }
                                if (!pDayNum.Contains(count))
                                {
                                    pDayNum.Add(count, stationDay);
                                }
                                else
                                {
                                    pDayNum[count] = stationDay;
                                }
                                if (!pFlag.Contains(count))
                                {
                                    pFlag.Add(count, 2);
                                }
                                else
                                {
                                    pFlag[count] = 2;
                                }
                                count++;
                            }
                        }
                    }
                    else
                    {
                        // Backward leg mirrors the forward one. The boundary must lie behind
                        // lastDegree and ahead of stationDegree. Example: lastDegree 62, station
                        // 48, boundary 60 gives 48−60=−12 and 62−60=2, so it passes.
                        degree = engine.PreviousBoundary(degree, division);
                        while ((dayNum < endDay) && ((((stationDegree - degree) < 0.0) && ((stationDegree - degree) > -180.0)) || ((stationDegree - degree) > 180.0)) && ((((lastDegree - degree) > 0.0) && ((lastDegree - degree) < 180.0)) || ((lastDegree - degree) < -180.0)))
                        {
                            // The interval start stays at the leg's beginning for every boundary
                            // in this branch, whatever the planet.
                            engine.FindTransitTime(dayNum, lastDegree, stationDay, stationDegree, ref transitDay, degree, planet);
                            if (!pDegree.Contains(count))
                            {
                                pDegree.Add(count, degree);
                            }
                            else
                            {
                                pDegree[count] = degree;
                            }
                            if (!pDayNum.Contains(count))
                            {
                                pDayNum.Add(count, transitDay);
                            }
                            else
                            {
                                pDayNum[count] = transitDay;
                            }
                            if (!pFlag.Contains(count))
                            {
                                pFlag.Add(count, stationFlag);
                            }
                            else
                            {
                                pFlag[count] = stationFlag;
                            }
                            count++;
                            degree = engine.PreviousBoundary(degree, division);
                            if (dayNum >= endDay)
                            {
                                break;
                            }
                        }
                        // A station closing a backward leg is flagged 3.
                        if (dayNum < endDay)
                        {
                            if (includeStations)
                            {
                                if (!pDegree.Contains(count))
                                {
                                    pDegree.Add(count, stationDegree);
                                }
                                else
                                {
                                    pDegree[count] = stationDegree;
                                }
                                if (!pDayNum.Contains(count))
                                {
                                    pDayNum.Add(count, stationDay);
                                }
                                else
                                {
                                    pDayNum[count] = stationDay;
                                }
                                if (!pFlag.Contains(count))
                                {
                                    pFlag.Add(count, 3);
                                }
                                else
                                {
                                    pFlag[count] = 3;
                                }
                                count++;
                            }
                        }
                    }
                    // Both branches hand the next leg a start equal to this station.
                    lastDegree = stationDegree;
                    dayNum = stationDay;
                }
            }
            // With no events, key 0 of pDegree still receives the current degree while the return
            // value stays 0. pDayNum and pFlag remain empty.
            if (count == 0)
            {
                pDegree.Add(count, lastDegree);
            }
            return count;
        }

        /// <summary>
        /// Chains forward crossings: each found crossing becomes the start of the next search. The
        /// loop tests dayNum before each step, so the final entry is the first crossing at or after
        /// endDay. Station arguments to FindTransitTime are passed as zero. Keys run 0..count-1.
        /// </summary>
        private int CalcForwardTransits(byte planetNo, double endDay, double dayNum, ref Hashtable pDayNum, ref Hashtable pDegree, byte division)
        {
            Astronomy engine = new Astronomy();
            byte planet = planetNo;
            double speed = 0.0;
            double transitDay = dayNum;
            double stationDay = 0.0;
            double stationDegree = 0.0;
            double nextDegree = 0.0;
            int retroOption = 1;
            double degree = 0.0;
            // Planet 0 is the ascendant position, not a CalcPlanetDegreeRetro body.
            if (planetNo == 0)
            {
                degree = engine.AscendantAt(transitDay);
            }
            else
            {
                degree = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(transitDay + GlobalFunction.LahiriEpochDays, planet, ref speed, retroOption, GlobalFunction.OptRahu);
            }
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                degree = ((degree + engine.GetAyanamsa(transitDay)) + engine.GetNutation(transitDay)) - engine.GetCustomAyanamsa(transitDay, GlobalFunction.OptAyanamsaIndex);
            }
            int count = 0;
            // The boundary search begins 0.1° behind the current position, wrapped into 0–360.
            nextDegree = Astronomy.yw(degree - 0.1, 360.0);
            while (dayNum < endDay)
            {
                // This uses the class's own NextBoundary, whereas CalcPlanetTransits calls the
                // Astronomy engine's.
                nextDegree = this.NextBoundary(nextDegree, division);
                pDegree.Add(count, nextDegree);
                // The search runs from the previous crossing (or start) at degree toward
                // nextDegree; the result lands in transitDay.
                engine.FindTransitTime(dayNum, degree, stationDay, stationDegree, ref transitDay, nextDegree, planet);
                pDayNum.Add(count, transitDay);
                // Advancing both day and degree to the crossing makes the next iteration search
                // onward from it.
                dayNum = transitDay;
                degree = nextDegree;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Mirror of CalcForwardTransits for backward motion. It steps down through boundaries with
        /// PreviousBoundary, and the last entry is the first crossing at or after endDay.
        /// </summary>
        private int CalcBackwardTransits(byte planetNo, double endDay, double dayNum, ref Hashtable pDayNum, ref Hashtable pDegree, byte division)
        {
            Astronomy engine = new Astronomy();
            byte planet = planetNo;
            double speed = 0.0;
            double transitDay = dayNum;
            double stationDay = 0.0;
            double stationDegree = 0.0;
            double nextDegree = 0.0;
            int retroOption = 1;
            double degree = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(transitDay + GlobalFunction.LahiriEpochDays, planet, ref speed, retroOption, GlobalFunction.OptRahu);
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                degree = ((degree + engine.GetAyanamsa(transitDay)) + engine.GetNutation(transitDay)) - engine.GetCustomAyanamsa(transitDay, GlobalFunction.OptAyanamsaIndex);
            }
            int count = 0;
            // Starts 0.1° ahead of the current position, so the first PreviousBoundary step begins
            // from just in front of the planet.
            nextDegree = Astronomy.yw(degree + 0.1, 360.0);
            while (dayNum < endDay)
            {
                nextDegree = this.PreviousBoundary(nextDegree, division);
                pDegree.Add(count, nextDegree);
                engine.FindTransitTime(dayNum, degree, stationDay, stationDegree, ref transitDay, nextDegree, planet);
                pDayNum.Add(count, transitDay);
                dayNum = transitDay;
                degree = nextDegree;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Lists successive NextRiseSet events for planet PlnNo, from near piday to 16 months later
        /// less a day. pdayNum gets the event day and pRetroFlag gets engine.RiseSet[PlnNo] as read
        /// after that event, both under keys 0..count-1.
        /// </summary>
        public int CallPlanetCombustReport(DtType piday, byte PlnNo, out Hashtable pdayNum, out Hashtable pRetroFlag)
        {
            pdayNum = new Hashtable();
            pRetroFlag = new Hashtable();
            Astronomy engine = new Astronomy();
            // InitCombust runs before GetCombustFlag and NextRiseSet are queried on this engine
            // instance.
            engine.InitCombust();
            GlobalFunction.Lmt1 = 10964.0;
            double dayNum = engine.Days(piday, GlobalFunction.ActiveSet.TOB);
            double speed = 0.0;
            double offset = 0.0;
            // If the flag reads 1 at the start day, the approximate search starts 25 days earlier,
            // so events before piday can appear in the list.
            if (engine.GetCombustFlag(dayNum, PlnNo, ref speed) == 1)
            {
                offset = 25.0;
            }
            dayNum = engine.FirstAproxDayNum(dayNum - offset, PlnNo);
            // End bound: piday plus 16 months, minus one day. For example, 15 January gives 14 May
            // of the following year.
            DateTime time = new DateTime(piday.Year, piday.Month, piday.Day);
            DateTime time2 = time.AddMonths(0x10);
            time2 = time2.AddDays(-1.0);
            DtType pi = new DtType();
            // Dates go through a formatted string into DtType so Days can convert them with the
            // active time of birth, the same as the start day.
            pi.StrToDtType(time2.ToString(c.wg(1246008974)));
            double endDayNum = engine.Days(pi, GlobalFunction.ActiveSet.TOB);
            pi.StrToDtType(time.ToString(c.wg(1246008974)));
            double startDayNum = engine.Days(pi, GlobalFunction.ActiveSet.TOB);
            int count = 0;
            // The bound is checked before each step, so the last recorded event may fall after
            // endDayNum.
            while (dayNum < endDayNum)
            {
                dayNum = engine.NextRiseSet(dayNum, PlnNo);
                pdayNum.Add(count, dayNum);
                pRetroFlag.Add(count, engine.RiseSet[PlnNo]);
                count++;
                // Stops as soon as an event lands more than 100 days before the start date.
                if ((dayNum < startDayNum) && ((startDayNum - dayNum) > 100.0))
                {
                    break;
                }
            }
            return count;
        }

        /// <summary>
        /// Scans every day for 16 months and reports a window on weekdays 0, 2 and 6. The window
        /// needs the Moon in nakshatra 4, 13 or 22 and, within that span, tithi 1, 6 or 11 of
        /// either paksha. Start hours go in pYStart and end hours in pYEnding under separate
        /// consecutive keys, and pDayArr holds the date for both keys. Keys start at 2, so the
        /// return value is 2 plus the number of entries. Any exception ends the scan and returns
        /// what was collected.
        /// </summary>
        public int CallDwipushkarYogaReport(DtType piday, short YogaNo, out Hashtable pDayArr, out Hashtable pDay, out Hashtable pYStart, out Hashtable pYEnding, out Hashtable pNakshatra, out Hashtable pTithi)
        {
            Astronomy planetEngine = new Astronomy();
            TmType ptime = new TmType();
            int index = 0;
            double tithiTransit = 0.0;
            double nakTransit = 0.0;
            pDayArr = new Hashtable();
            pDay = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();
            pNakshatra = new Hashtable();
            pTithi = new Hashtable();
            double dayNum = 0.0;
            // These shared settings stay changed after the method returns.
            GlobalFunction.ActiveSet.OptSunRise = false;
            GlobalFunction.Lmt1 = 10964.0;
            ptime.Hour = 12;
            ptime.Minute = 0;
            ptime.Second = 0;
            short startNak = 0;
            short endNak = 0;
            short startTithi = 0;
            short endTithi = 0;
            short startPaksha = 0;
            short endPaksha = 0;
            // Keys start at 2, not 0.
            int count = 2;
            double yogaStart = 0.0;
            double yogaEnd = 0.0;
            double hourOffset = 0.0;
            try
            {
                DateTime time = new DateTime(piday.Year, piday.Month, piday.Day);
                // span.Days + 1 days are visited, the first and last dates included.
                TimeSpan span = time.AddMonths(0x10).Subtract(time);
                for (index = 0; index < (span.Days + 1); index++)
                {
                    // Noon of the date is used to find that date's sunrise, and the whole day runs
                    // from that sunrise to the next.
                    dayNum = planetEngine.Days(piday, ptime);
                    this.aii = planetEngine.SunRise(dayNum);
                    double sunRise = this.aii;
                    // Weekday comes from the sunrise day number shifted by the zone in degrees
                    // over 360 and reduced modulo 7. Only values 0, 2 and 6 are examined.
                    this.WeekDay = (short)Astronomy.yw(((this.aii + (GlobalFunction.ActiveSet.dZone / 360.0)) - 1.0), 7.0);
                    if (((this.WeekDay == 0) || (this.WeekDay == 2)) || (this.WeekDay == 6))
                    {
                        // Next sunrise is searched from 1.5 days after this sunrise.
                        this.NextSunRise = planetEngine.SunRise(this.aii + 1.5);
                        this.MonDeg = planetEngine.CalcDegreePanchang(2, this.aii);
                        // Nakshatra index is the Moon's longitude in 40/3° (13°20′) steps, 0..26.
                        // For example, 60° gives 60·3/40 = 4.5, so index 4.
                        startNak = (short)Math.Floor((double)((Astronomy.yw(this.MonDeg, 360.0) * 3.0) / 40.0));
                        yogaEnd = 0.0;
                        yogaStart = 0.0;
                        // Case one: the Moon is already in a target nakshatra at sunrise. The
                        // window opens at sunrise and closes at the nakshatra's end or the next
                        // sunrise, whichever comes first.
                        if ((startNak == 4) || (startNak == 13) || (startNak == 22))
                        {
                            yogaStart = sunRise;
                            nakTransit = this.CalculateTransit(sunRise, (startNak + 1) * 40f / 3f, 2, 1);
                            if (nakTransit > this.NextSunRise)
                            {
                                yogaEnd = this.NextSunRise;
                            }
                            else
                            {
                                yogaEnd = nakTransit;
                            }
                        }
                        else
                        {
                            // Case two: the target nakshatra is in force at the next sunrise. The
                            // window opens when the Moon enters it and runs to that sunrise.
                            this.MonDeg = planetEngine.CalcDegreePanchang(2, this.NextSunRise);
                            endNak = (short)Math.Floor((double)((Astronomy.yw(this.MonDeg, 360.0) * 3.0) / 40.0));
                            if ((endNak == 4) || (endNak == 13) || (endNak == 22))
                            {
                                yogaEnd = this.NextSunRise;
                                nakTransit = this.CalculateTransit(sunRise, endNak * 40f / 3f, 2, 1);
                                yogaStart = nakTransit;
                            }
                            else if ((((endNak - startNak) + 27) % 27 == 2) && ((endNak == 5) || (endNak == 14) || (endNak == 23)))
                            {
                                // Case three: the Moon moves two nakshatras during the day and
                                // ends in 5, 14 or 23. The target in between was entered and left
                                // within the day, so the window runs from its entry to its exit.
                                nakTransit = this.CalculateTransit(sunRise, (startNak + 1) * 40f / 3f, 2, 1);
                                yogaStart = nakTransit;
                                nakTransit = this.CalculateTransit(sunRise, endNak % 27 * 40f / 3f, 2, 1);
                                yogaEnd = nakTransit;
                            }
                            else
                            {
                                yogaEnd = 0.0;
                                yogaStart = 0.0;
                            }
                        }
                        // Only a non-empty nakshatra window goes on to the tithi test, which can
                        // narrow it or clear it.
                        if (yogaStart != 0.0)
                        {
                            this.SunDeg = planetEngine.CalcDegreePanchang(1, yogaStart);
                            this.MonDeg = planetEngine.CalcDegreePanchang(2, yogaStart);
                            // Tithi index is the Moon–Sun elongation in 12° steps, 0..29, split
                            // into paksha (0 or 1) and tithi within paksha. For example, 190°
                            // gives 15, so paksha 1, tithi 0.
                            startTithi = (short)Math.Floor((double)(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 12.0));
                            startPaksha = (short)(startTithi / 15);
                            startTithi = (short)(startTithi % 15);
                            if ((startTithi == 1) || (startTithi == 6) || (startTithi == 11))
                            {
                                // Target elongation is the end of the current tithi. For paksha 1
                                // tithi 6 it is (6+1+15)·12 = 264°. The window is clipped to that
                                // moment.
                                tithiTransit = this.CalculateTransit(yogaStart, (startTithi + 1 + startPaksha * 15) * 12, 3, 1);
                                if (yogaEnd > tithiTransit)
                                {
                                    yogaEnd = tithiTransit;
                                }
                            }
                            else
                            {
                                // Otherwise the tithi at the window's end decides. If it is a
                                // target tithi, the window start moves up to that tithi's
                                // beginning.
                                this.SunDeg = planetEngine.CalcDegreePanchang(1, yogaEnd);
                                this.MonDeg = planetEngine.CalcDegreePanchang(2, yogaEnd);
                                endTithi = (short)Math.Floor((double)(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 12.0));
                                endPaksha = (short)(endTithi / 15);
                                endTithi = (short)(endTithi % 15);
                                if ((endTithi == 1) || (endTithi == 6) || (endTithi == 11))
                                {
                                    tithiTransit = this.CalculateTransit(yogaStart, (endTithi + endPaksha * 15) * 12, 3, 1);
                                    if (yogaStart < tithiTransit)
                                    {
                                        yogaStart = tithiTransit;
                                    }
                                }
                                else if ((endTithi - startTithi) == 2)
                                {
                                    // If the end tithi is two past the start tithi and the start
                                    // is 0, 5 or 10, a target tithi lies wholly inside. The window
                                    // is reset to run from its start to its end.
                                    if ((startTithi == 0) || (startTithi == 5) || (startTithi == 10))
                                    {
                                        yogaStart = this.CalculateTransit(yogaStart, (startTithi + 1 + startPaksha * 15) * 12, 3, 1);
                                        yogaEnd = this.CalculateTransit(yogaStart, (endTithi + endPaksha * 15) * 12, 3, 1);
                                    }
                                    else
                                    {
                                        yogaEnd = 0.0;
                                        yogaStart = 0.0;
                                    }
                                }
                                else
                                {
                                    yogaEnd = 0.0;
                                    yogaStart = 0.0;
                                }
                            }
                        }
                        // hourOffset is the local clock hour of sunrise. Start and end are then
                        // expressed as hours from sunrise plus that offset.
                        hourOffset = DaysToLocalHours(ref sunRise);
                        if (yogaStart > 0.0)
                        {
                            pDayArr.Add(count, piday);
                            // For example, a start 0.25 day after sunrise becomes 6 hours plus
                            // hourOffset.
                            yogaStart = ((yogaStart - sunRise) * 24.0) + hourOffset;
                            pYStart.Add(count, yogaStart);
                            count++;
                        }
                        if (yogaEnd > 0.0)
                        {
                            pDayArr.Add(count, piday);
                            yogaEnd = ((yogaEnd - sunRise) * 24.0) + hourOffset;
                            pYEnding.Add(count, yogaEnd);
                            count++;
                        }
                    }
                    // aii and WeekDay are set here but recomputed from the new date at the top of
                    // the next pass.
                    piday = planetEngine.AddDays(piday, 1);
                    this.aii = this.NextSunRise;
                    this.WeekDay = (short)((this.WeekDay + 1) % 7);
                }
            }
            catch (Exception)
            {
            }
            return count;
        }

        /// <summary>
        /// Same day scan and tithi test as CallDwipushkarYogaReport, including keys from 2 and the
        /// swallowed exception. The nakshatra targets here are 2, 6, 11, 15, 20 and 24.
        /// </summary>
        public int CallTripushkarYogaReport(DtType piday, short YogaNo, out Hashtable pDayArr, out Hashtable pDay, out Hashtable pYStart, out Hashtable pYEnding, out Hashtable pNakshatra, out Hashtable pTithi)
        {
            Astronomy planetEngine = new Astronomy();
            int index = 0;
            TmType ptime = new TmType();
            double tithiTransit = 0.0;
            double nakTransit = 0.0;
            pDayArr = new Hashtable();
            pDay = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();
            pNakshatra = new Hashtable();
            pTithi = new Hashtable();
            double dayNum = 0.0;
            short startNak = 0;
            short endNak = 0;
            short startTithi = 0;
            short endTithi = 0;
            short startPaksha = 0;
            short endPaksha = 0;
            int count = 2;
            double yogaStart = 0.0;
            double yogaEnd = 0.0;
            double hourOffset = 0.0;
            try
            {
                DateTime time = new DateTime(piday.Year, piday.Month, piday.Day);
                TimeSpan span = time.AddMonths(0x10).Subtract(time);
                // The shared settings are changed inside the try here, and stay changed after
                // return.
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                ptime.Hour = 12;
                ptime.Minute = 0;
                ptime.Second = 0;
                for (index = 0; index < (span.Days + 1); index++)
                {
                    dayNum = planetEngine.Days(piday, ptime);
                    this.aii = planetEngine.SunRise(dayNum);
                    double sunRise = this.aii;
                    this.WeekDay = (short)Astronomy.yw(((this.aii + (GlobalFunction.ActiveSet.dZone / 360.0)) - 1.0), 7.0);
                    if (((this.WeekDay == 0) || (this.WeekDay == 2)) || (this.WeekDay == 6))
                    {
                        this.NextSunRise = planetEngine.SunRise(this.aii + 1.5);
                        this.MonDeg = planetEngine.CalcDegreePanchang(2, this.aii);
                        startNak = (short)Math.Floor((double)((Astronomy.yw(this.MonDeg, 360.0) * 3.0) / 40.0));
                        yogaEnd = 0.0;
                        yogaStart = 0.0;
                        // Case one: a target nakshatra at sunrise opens the window at sunrise, and
                        // it closes at that nakshatra's end or the next sunrise.
                        if ((startNak == 2) || (startNak == 6) || (startNak == 11) || (startNak == 15) || (startNak == 20) || (startNak == 24))
                        {
                            yogaStart = sunRise;
                            nakTransit = this.CalculateTransit(sunRise, (startNak + 1) * 40f / 3f, 2, 1);
                            if (nakTransit > this.NextSunRise)
                            {
                                yogaEnd = this.NextSunRise;
                            }
                            else
                            {
                                yogaEnd = nakTransit;
                            }
                        }
                        else
                        {
                            // Case two tests the nakshatra in force at the next sunrise against
                            // the same six targets.
                            this.MonDeg = planetEngine.CalcDegreePanchang(2, this.NextSunRise);
                            endNak = (short)Math.Floor((double)((Astronomy.yw(this.MonDeg, 360.0) * 3.0) / 40.0));
                            if ((endNak == 2) || (endNak == 6) || (endNak == 11) || (endNak == 15) || (endNak == 20) || (endNak == 24))
                            {
                                yogaEnd = this.NextSunRise;
                                nakTransit = this.CalculateTransit(sunRise, endNak * 40f / 3f, 2, 1);
                                yogaStart = nakTransit;
                            }
                            else if ((((endNak - startNak) + 27) % 27 == 2) && ((endNak == 3) || (endNak == 7) || (endNak == 12) || (endNak == 16) || (endNak == 21) || (endNak == 25)))
                            {
                                // Case three: the Moon ends the day in the nakshatra after a
                                // target, two steps from where it began. The target lay wholly
                                // within the day, from its entry to its exit.
                                nakTransit = this.CalculateTransit(sunRise, (startNak + 1) * 40f / 3f, 2, 1);
                                yogaStart = nakTransit;
                                nakTransit = this.CalculateTransit(sunRise, endNak % 27 * 40f / 3f, 2, 1);
                                yogaEnd = nakTransit;
                            }
                            else
                            {
                                yogaEnd = 0.0;
                                yogaStart = 0.0;
                            }
                        }
                        if (yogaStart != 0.0)
                        {
                            this.SunDeg = planetEngine.CalcDegreePanchang(1, yogaStart);
                            this.MonDeg = planetEngine.CalcDegreePanchang(2, yogaStart);
                            startTithi = (short)Math.Floor((double)(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 12.0));
                            startPaksha = (short)(startTithi / 15);
                            startTithi = (short)(startTithi % 15);
                            if ((startTithi == 1) || (startTithi == 6) || (startTithi == 11))
                            {
                                tithiTransit = this.CalculateTransit(yogaStart, (startTithi + 1 + startPaksha * 15) * 12, 3, 1);
                                if (yogaEnd > tithiTransit)
                                {
                                    yogaEnd = tithiTransit;
                                }
                            }
                            else
                            {
                                this.SunDeg = planetEngine.CalcDegreePanchang(1, yogaEnd);
                                this.MonDeg = planetEngine.CalcDegreePanchang(2, yogaEnd);
                                endTithi = (short)Math.Floor((double)(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 12.0));
                                endPaksha = (short)(endTithi / 15);
                                endTithi = (short)(endTithi % 15);
                                if ((endTithi == 1) || (endTithi == 6) || (endTithi == 11))
                                {
                                    tithiTransit = this.CalculateTransit(yogaStart, (endTithi + endPaksha * 15) * 12, 3, 1);
                                    if (yogaStart < tithiTransit)
                                    {
                                        yogaStart = tithiTransit;
                                    }
                                }
                                else if ((endTithi - startTithi) == 2)
                                {
                                    if ((startTithi == 0) || (startTithi == 5) || (startTithi == 10))
                                    {
                                        yogaStart = this.CalculateTransit(yogaStart, (startTithi + 1 + startPaksha * 15) * 12, 3, 1);
                                        yogaEnd = this.CalculateTransit(yogaStart, (endTithi + endPaksha * 15) * 12, 3, 1);
                                    }
                                    else
                                    {
                                        yogaEnd = 0.0;
                                        yogaStart = 0.0;
                                    }
                                }
                                else
                                {
                                    yogaEnd = 0.0;
                                    yogaStart = 0.0;
                                }
                            }
                        }
                        hourOffset = DaysToLocalHours(ref sunRise);
                        if (yogaStart > 0.0)
                        {
                            pDayArr.Add(count, piday);
                            yogaStart = ((yogaStart - sunRise) * 24.0) + hourOffset;
                            pYStart.Add(count, yogaStart);
                            count++;
                        }
                        if (yogaEnd > 0.0)
                        {
                            pDayArr.Add(count, piday);
                            yogaEnd = ((yogaEnd - sunRise) * 24.0) + hourOffset;
                            pYEnding.Add(count, yogaEnd);
                            count++;
                        }
                    }
                    piday = planetEngine.AddDays(piday, 1);
                    this.aii = this.NextSunRise;
                    this.WeekDay = (short)((this.WeekDay + 1) % 7);
                }
            }
            catch (Exception)
            {
            }
            return count;
        }

        /// <summary>
        /// Scans 16 months of days and records, for every nakshatra change before the next sunrise,
        /// start times when the Moon enters nakshatra 26, 8 or 17. It records end times when the
        /// Moon leaves 0, 9 or 18. Each span therefore covers a pair across a 27-step boundary.
        /// Times are local hours. Keys grow by one per record and by one per day, so they have gaps
        /// and the return value is not the entry count.
        /// </summary>
        public int CallGandMoolNakshatra(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy planetEngine = new Astronomy();
            TmType ptime = new TmType();
            int index = 0;
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();
            double dayNum = 0.0;
            int count = 0;
            try
            {
                DateTime time = new DateTime(piday.Year, piday.Month, piday.Day);
                TimeSpan span = time.AddMonths(0x10).Subtract(time);
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                ptime.Hour = 12;
                ptime.Minute = 0;
                ptime.Second = 0;
                GlobalFunction.ActiveSet.OptSunRise = false;
                for (index = 0; index < (span.Days + 1); index++)
                {
                    dayNum = planetEngine.Days(piday, ptime);
                    this.aii = planetEngine.SunRise(dayNum);
                    this.NextSunRise = planetEngine.SunRise(this.aii + 1.5);
                    this.SunDeg = planetEngine.CalcDegreePanchang(1, this.aii);
                    this.MonDeg = planetEngine.CalcDegreePanchang(2, this.aii);
                    // Same 40/3° nakshatra index as the yoga scans, 0..26.
                    short nakshatra = (short)Math.Floor((double)((Astronomy.yw(this.MonDeg, 360.0) * 3.0) / 40.0));
                    // NakshatraNo is the 1-based number, 1..27, with a wrapped 0 turned into 27.
                    this.NakshatraNo = (short)Astronomy.yw((double)(nakshatra + 1), 27.0);
                    this.WeekDay = (short)Astronomy.yw(((this.aii + (GlobalFunction.ActiveSet.dZone / 360.0)) - 1.0), 7.0);
                    if (this.NakshatraNo == 0)
                    {
                        this.NakshatraNo = 0x1b;
                    }
                    NakshatraEnd = this.aii;
                    // nextNak is the 0-based index of the following nakshatra. Its start
                    // longitude, nextNak·40/3°, is where the current one ends.
                    double nextNak = Astronomy.yw((double)(nakshatra + 1), 27.0);
                    double transit = this.CalculateTransit(NakshatraEnd, nextNak * 40.0 / 3.0, 2, 1);
                    NakshatraEnd = DaysToLocalHours(ref transit);
                    // transit stays a day number for the sunrise test, while NakshatraEnd carries
                    // its conversion to local hours.
                    while (transit < this.NextSunRise)
                    {
                        this.AdjustEndHour(ref NakshatraEnd);
                        // Entering 26, 8 or 17 opens a span. For example, Moon index 25 at sunrise
                        // gives nextNak 26 and a crossing at 346⅔°.
                        if (((nextNak == 26.0) || (nextNak == 8.0)) || (nextNak == 17.0))
                        {
                            pDayArr.Add(count, piday);
                            pYStart.Add(count, NakshatraEnd);
                            count++;
                        }
                        // Entering 1, 10 or 19, which means leaving 0, 9 or 18, closes the span.
                        if (((nextNak == 1.0) || (nextNak == 10.0)) || (nextNak == 19.0))
                        {
                            pDayArr.Add(count, piday);
                            pYEnding.Add(count, NakshatraEnd);
                            count++;
                        }
                        // NakshatraEnd briefly holds the day number again, so it can serve as the
                        // start of the next crossing search.
                        NakshatraEnd = transit;
                        nextNak = Astronomy.yw(nextNak + 1.0, 27.0);
                        this.NakshatraNo = (short)nextNak;
                        if (this.NakshatraNo == 0)
                        {
                            this.NakshatraNo = 0x1b;
                        }
                        transit = this.CalculateTransit(NakshatraEnd, nextNak * 40.0 / 3.0, 2, 1);
                        NakshatraEnd = DaysToLocalHours(ref transit);
                    }
                    piday = planetEngine.AddDays(piday, 1);
                    this.aii = this.NextSunRise;
                    this.WeekDay = (short)((this.WeekDay + 1) % 7);
                    // One extra key step per day, on top of any entries added.
                    count++;
                }
            }
            catch (Exception)
            {
            }
            return count;
        }

        /// <summary>
        /// Scans 16 months of days for the Moon's sign changes. A start time is recorded on a day
        /// that begins in sign 10 and reaches sign 11 by next sunrise. An end time is recorded on a
        /// day that goes from sign 12 to sign 1. Both times are the local hour of the crossing.
        /// Only the sign at each sunrise is compared, so one crossing per day is assumed. Keys step
        /// once per record and once per day.
        /// </summary>
        public int CallPanchak(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy planetEngine = new Astronomy();
            TmType ptime = new TmType();
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();
            double dayNum = 0.0;
            int index = 0;
            int count = 0;
            try
            {
                DateTime time = new DateTime(piday.Year, piday.Month, piday.Day);
                TimeSpan span = time.AddMonths(0x10).Subtract(time);
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                ptime.Hour = 12;
                ptime.Minute = 0;
                ptime.Second = 0;
                GlobalFunction.ActiveSet.OptSunRise = false;
                for (index = 0; index < (span.Days + 1); index++)
                {
                    dayNum = planetEngine.Days(piday, ptime);
                    this.aii = planetEngine.SunRise(dayNum);
                    this.NextSunRise = planetEngine.SunRise(this.aii + 1.5);
                    this.SunDeg = planetEngine.CalcDegreePanchang(1, this.aii);
                    this.MonDeg = planetEngine.CalcDegreePanchang(2, this.aii);
                    // MoonRasi is 1-based: 295° gives floor(9.83)+1 = 10.
                    this.MoonRasi = ((int)Math.Floor((double)(this.MonDeg / 30.0))) + 1;
                    // The search starts a hair before sunrise, so a crossing at sunrise itself is
                    // still found.
                    MoonRasiEnd = this.aii - 1E-05;
                    // MoonRasi mod 12 is the 0-based index of the next sign, and its start,
                    // nextSign·30°, is where the current sign ends. MoonRasi 12 wraps to 0°.
                    double nextSign = Astronomy.yw((double)this.MoonRasi, 12.0);
                    double transit = this.CalculateTransit(MoonRasiEnd, nextSign * 30.0, 2, 1);
                    MoonRasiEnd = DaysToLocalHours(ref transit);
                    this.MonDeg = planetEngine.CalcDegreePanchang(2, this.NextSunRise);
                    // Sign at the next sunrise, also 1-based, decides whether the crossing found
                    // above belongs to a recorded pair.
                    double endSign = (short)(Math.Floor((double)(this.MonDeg / 30.0)) + 1.0);
                    // Entry from sign 10 into 11 opens a span.
                    if ((this.MoonRasi == 10) && (endSign == 11.0))
                    {
                        this.AdjustEndHour(ref MoonRasiEnd);
                        pDayArr.Add(count, piday);
                        pYStart.Add(count, MoonRasiEnd);
                        count++;
                    }
                    // Leaving sign 12 into 1 closes it.
                    if ((this.MoonRasi == 12) && (endSign == 1.0))
                    {
                        this.AdjustEndHour(ref MoonRasiEnd);
                        pDayArr.Add(count, piday);
                        pYEnding.Add(count, MoonRasiEnd);
                        count++;
                    }
                    piday = planetEngine.AddDays(piday, 1);
                    this.aii = this.NextSunRise;
                    this.WeekDay = (short)((this.WeekDay + 1) % 7);
                    count++;
                }
            }
            catch (Exception)
            {
            }
            return count;
        }

        /// <summary>
        /// Scans 16 months of days and walks every karana change, found as 6° steps of Moon–Sun
        /// elongation, between sunrise and next sunrise. Start hours are recorded when the raw
        /// index enters 7, 14 … 56, all mapped to KaranaNo 7. End hours are recorded when it enters
        /// the following index. KaranaNo is kept updated as it goes. Keys step once per record and
        /// once per day.
        /// </summary>
        public int CallBhadra(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy planetEngine = new Astronomy();
            TmType ptime = new TmType();
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();
            double dayNum = 0.0;
            int index = 0;
            int count = 0;
            try
            {
                DateTime time = new DateTime(piday.Year, piday.Month, piday.Day);
                TimeSpan span = time.AddMonths(0x10).Subtract(time);
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                ptime.Hour = 12;
                ptime.Minute = 0;
                ptime.Second = 0;
                GlobalFunction.ActiveSet.OptSunRise = false;
                for (index = 0; index < (span.Days + 1); index++)
                {
                    dayNum = planetEngine.Days(piday, ptime);
                    this.aii = planetEngine.SunRise(dayNum);
                    this.NextSunRise = planetEngine.SunRise(this.aii + 1.5);
                    this.SunDeg = planetEngine.CalcDegreePanchang(1, this.aii);
                    this.MonDeg = planetEngine.CalcDegreePanchang(2, this.aii);
                    // Raw karana index is elongation in 6° steps, 0..59. The mapping sends 0 to 10
                    // and 57..59 to 7..9, and folds 1..56 onto 0..6 by (k−1)%7. After +1, KaranaNo
                    // is 1..11. For example, 14 gives 13%7 = 6, so KaranaNo 7.
                    short karana = (short)Math.Floor((double)(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 6.0));
                    if (karana == 0)
                    {
                        karana = 60;
                    }
                    if (karana == 60)
                    {
                        karana = 10;
                    }
                    else if (karana > 56)
                    {
                        karana = (short)(karana - 50);
                    }
                    else
                    {
                        karana = (short)((karana - 1) % 7);
                    }
                    this.KaranaNo = (short)(karana + 1);
                    // The raw index is recomputed because the variable was overwritten by the
                    // mapping above.
                    karana = (short)Math.Floor((double)(Astronomy.yw((this.MonDeg - this.SunDeg), 360.0) / 6.0));
                    double nextKarana = Astronomy.yw((double)(karana + 1), 60.0);
                    // Body code 3 is the same code the tithi searches use for elongation targets.
                    // The target is the start of the next raw karana.
                    double transit = this.CalculateTransit(this.aii, nextKarana * 6.0, 3, 1);
                    KaranaEnd = DaysToLocalHours(ref transit);
                    while (transit < this.NextSunRise)
                    {
                        this.AdjustEndHour(ref KaranaEnd);
                        // A next index that is a multiple of 7 above 5 (7, 14 … 56) maps to
                        // KaranaNo 7, so its start opens a span.
                        if (((nextKarana % 7.0) == 0.0) && (nextKarana > 5.0))
                        {
                            pYStart[count] = KaranaEnd;
                            pDayArr.Add(count, piday);
                            count++;
                        }
                        else if (((nextKarana % 7.0) == 1.0) && (nextKarana > 5.0))
                        {
                            // A next index one past such a multiple (8, 15 … 57) ends the KaranaNo
                            // 7 span.
                            pYEnding.Add(count, KaranaEnd);
                            pDayArr.Add(count, piday);
                            count++;
                        }
                        // aii is advanced to each crossing as the next search start, so it no
                        // longer holds sunrise inside this loop.
                        this.aii = transit;
                        karana = (short)nextKarana;
                        nextKarana = Astronomy.yw(nextKarana + 1.0, 60.0);
                        transit = this.CalculateTransit(this.aii, nextKarana * 6.0, 3, 1);
                        KaranaEnd = DaysToLocalHours(ref transit);
                        // The loop exits here, before KaranaNo is remapped, once the next crossing
                        // is past next sunrise.
                        if (transit >= this.NextSunRise)
                        {
                            break;
                        }
                        if (karana == 0)
                        {
                            karana = 60;
                        }
                        if (karana == 60)
                        {
                            karana = 10;
                        }
                        else if (karana > 56)
                        {
                            karana = (short)(karana - 50);
                        }
                        else
                        {
                            karana = (short)((karana - 1) % 7);
                        }
                        this.KaranaNo = (short)(karana + 1);
                    }
                    piday = planetEngine.AddDays(piday, 1);
                    // One extra key step per day, in addition to the per-record steps.
                    count++;
                }
            }
            catch (Exception)
            {
            }
            return count;
        }
    }
}
