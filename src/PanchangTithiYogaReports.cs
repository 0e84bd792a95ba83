/*
 * Scans day by day from a start date to the same date sixteen months later, and finds for each
 * sunrise-to-sunrise day the span in which a weekday-specific lunar condition holds. Each method
 * reports those spans as hours in three Hashtables keyed from 2 upward. Every method follows the
 * same steps: get sunrise, weekday and next sunrise, then place the Moon's longitude (27 segments
 * of 40/3°) or the Moon–Sun elongation (30 segments of 12°, folded to 15) into a segment. It then
 * tests that segment at sunrise, at next sunrise, or as a whole segment lying between them.
 * Boundary times come from CalculateTransit. The loops overwrite the instance fields aii, WeekDay,
 * NextSunRise, MonDeg and SunDeg, and set GlobalFunction settings that are not restored.
 */
using System;
using System.Collections;

namespace DallaRa
{
	public partial class Panchang
	{
        /// <summary>
        /// For each day, lists the part of the span in which the Moon's longitude segment k (0–26)
        /// equals the one paired with that weekday: 9 for 0, 15 for 1, 5 for 2, 18 for 3, 2 for 4,
        /// 3 for 5, 12 for 6. Returns the next unused key, so entries occupy keys 2 to yc−1. Every
        /// key is in pDayArr and in exactly one of pYStart or pYEnding. Any exception ends the scan
        /// and returns what was gathered so far.
        /// </summary>
        public int CallYamghantYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy astro = new Astronomy();
            int i;
            TmType tt = new TmType();
            double tsrise = 0, x = 0;
            short k, m;
            double tnsrise = 0;
            // Keys start at 2 and rise by one per stored time. A start and an end from the same
            // day get consecutive keys, so Hashtable.Add never meets a duplicate.
            int yc = 2;
            double yyear = 0;
            double yendT = 0;
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();

            try
            {
                // Only the year, month and day of piday are used. An impossible date throws here,
                // is swallowed by the catch, and the method returns 2 with empty tables.
                DateTime dt1 = new DateTime(piday.Year, piday.Month, piday.Day);
                // AddMonths keeps the day number unless the target month is shorter, in which case
                // it clamps to that month's last day. The +1 below makes that end date part of the
                // scan.
                DateTime dt2 = dt1.AddMonths(16);
                int numdays = dt2.Subtract(dt1).Days + 1;
                // OptSunRise is cleared and Lmt1 is set before the first SunRise call, and neither
                // is restored, so later callers see these values.
                GlobalFunction.ActiveSet.OptSunRise = false;

                GlobalFunction.Lmt1 = 10964.0;
                // Noon of each calendar date is the anchor handed to Days and then SunRise.
                tt.Hour = 12;
                tt.Minute = 0;
                tt.Second = 0;
                for (i = 0; i < numdays; i++)
                {
                    // yyear first holds the noon day value and is then reset to 0 to hold the
                    // window start; 0 means no start was found for this day.
                    yyear = astro.Days(piday, tt);
                    aii = astro.SunRise(yyear);
                    tsrise = aii;
                    // The weekday comes from sunrise shifted by dZone/360 minus one day, reduced
                    // with modulus 7 by Astronomy.yw; the pair tables below treat 0–6 as fixed
                    // indices.
                    WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
                    // NextSunRise is found from an anchor 1.5 days after this sunrise and closes
                    // the day being scanned.
                    NextSunRise = astro.SunRise(aii + 1.5);
                    MonDeg = astro.CalcDegreePanchang(2, aii);

                    // The normalised longitude times 3/40 gives the segment index. For example,
                    // 125° gives 9.375, so k = 9, and that segment runs from 120° to 133.33°.
                    k = (short)Math.Floor(Astronomy.yw(MonDeg, 360) * 3.0 / 40.0);
                    yendT = 0;
                    yyear = 0;

                    // First case: the paired segment already holds at sunrise. The window opens at
                    // sunrise and closes at the time CalculateTransit gives for the segment's
                    // upper edge (k+1)·40/3, or at NextSunRise if that is earlier.
                    if ((WeekDay == 0 && k == 9) || (WeekDay == 1 && k == 15) || (WeekDay == 2 && k == 5) || (WeekDay == 3 && k == 18) || (WeekDay == 4 && k == 2) || (WeekDay == 5 && k == 3) || (WeekDay == 6 && k == 12))
                    {
                        yyear = tsrise;
                        x = CalculateTransit(tsrise, (k + 1) * 40.0f / 3.0f, 2, 1);
                        if (x > NextSunRise)
                            yendT = NextSunRise;
                        else
                            yendT = x;
                    }
                    else
                    {
                        // Second case: MonDeg is recomputed at next sunrise, overwriting the
                        // field, to get segment m. If m is the paired segment, it began during the
                        // day, so the window runs from the transit of its lower edge m·40/3 to
                        // NextSunRise.
                        MonDeg = astro.CalcDegreePanchang(2, NextSunRise);
                        m = (short)Math.Floor(Astronomy.yw(MonDeg, 360) * 3.0 / 40.0);
                        if ((WeekDay == 0 && m == 9) || (WeekDay == 1 && m == 15) || (WeekDay == 2 && m == 5) || (WeekDay == 3 && m == 18) || (WeekDay == 4 && m == 2) || (WeekDay == 5 && m == 3) || (WeekDay == 6 && m == 12))
                        {
                            yendT = NextSunRise;
                            x = CalculateTransit(tsrise, m * 40.0f / 3.0f, 2, 1);
                            yyear = x;
                        }
                        else
                        {
                            // Third case: m is two ahead of k modulo 27 (so 26 to 1 counts), which
                            // means segment k+1 began and ended inside the day. The m values
                            // tested are each weekday's segment plus one, so this matches when
                            // that middle segment is the paired one. Example: WeekDay 0, k = 8, m
                            // = 10 gives a window from 120° to 133.33°.
                            if (((m - k + 27) % 27) == 2)
                            {
                                if ((WeekDay == 0 && m == 10) || (WeekDay == 1 && m == 16) || (WeekDay == 2 && m == 6) || (WeekDay == 3 && m == 19) || (WeekDay == 4 && m == 3) || (WeekDay == 5 && m == 4) || (WeekDay == 6 && m == 13))
                                {
                                    x = CalculateTransit(tsrise, (k + 1) * 40.0f / 3.0f, 2, 1);
                                    yyear = x;
                                    // The end is the middle segment's upper edge, m·40/3.
                                    x = CalculateTransit(tsrise, (m % 27) * 40.0f / 3.0f, 2, 1);
                                    yendT = x;
                                }
                                else
                                {
                                    yendT = 0;
                                    yyear = 0;
                                }
                            }
                            else
                            {
                                // Any other combination leaves both times at 0, so nothing is
                                // stored for this day.
                                yendT = 0;
                                yyear = 0;
                            }
                        }
                    }
                    // Local clock hour of sunrise: the fractional day of tsrise + dZone/360, times
                    // 24. A fraction of 0.25 gives 6.0.
                    tnsrise = (tsrise + GlobalFunction.ActiveSet.dZone / 360.0 - Math.Floor(tsrise + GlobalFunction.ActiveSet.dZone / 360.0)) * 24.0;
                    // Only positive times are stored. The start is added before the end, so the
                    // start gets the smaller key.
                    if (yyear > 0)
                    {
                        pDayArr.Add(yc, piday);
                        // Converts a time to hours from local midnight of the scanned date by
                        // adding the hours elapsed since sunrise to the sunrise hour. Sunrise hour
                        // 6.0 and a start half a day later give 18.0; an end after midnight gives
                        // a value above 24.
                        yyear = (yyear - tsrise) * 24.0 + tnsrise;
                        pYStart.Add(yc, yyear);
                        yc++;
                    }
                    if (yendT > 0)
                    {
                        pDayArr.Add(yc, piday);
                        yendT = (yendT - tsrise) * 24.0 + tnsrise;
                        pYEnding.Add(yc, yendT);
                        yc++;
                    }
                    piday = astro.AddDays(piday, 1);
                    aii = NextSunRise;
                    WeekDay = (short)((WeekDay + 1) % 7);
                }
            }
            catch (Exception)
            {
            }
            // yc minus 2 is the number of stored times, not the number of days with a window.
            return yc;
        }

        /// <summary>
        /// Same day loop and table layout as the scan above, but it classifies the Moon–Sun
        /// elongation into 12° segments folded to k 0–14. It matches when k ≡ r (mod 5): r = 4 for
        /// weekdays 0 and 1, 1 for 2, 0 for 3 and 6, 2 for 4, 3 for 5.
        /// </summary>
        public int CallAmritYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy astro = new Astronomy();
            int i;
            TmType tt = new TmType();
            double tsrise = 0, x = 0;
            short k, n, mgd1, mgd2;
            double tnsrise = 0;
            int yc = 2;
            double yyear = 0;
            double yendT = 0;
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();

            try
            {
                DateTime dt1 = new DateTime(piday.Year, piday.Month, piday.Day);
                DateTime dt2 = dt1.AddMonths(16);
                int numdays = dt2.Subtract(dt1).Days + 1;
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                tt.Hour = 12;
                tt.Minute = 0;
                tt.Second = 0;
                for (i = 0; i < numdays; i++)
                {
                    yyear = astro.Days(piday, tt);
                    aii = astro.SunRise(yyear);
                    tsrise = aii;
                    WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
                    NextSunRise = astro.SunRise(aii + 1.5);
                    SunDeg = astro.CalcDegreePanchang(1, aii);
                    MonDeg = astro.CalcDegreePanchang(2, aii);
                    yyear = 0;
                    yendT = 0;
                    // Elongation 200° gives 200/12 = 16.67, so 16; then mgd1 = 1 and k = 1. mgd1
                    // records which half of the circle the segment lies in, so that boundaries can
                    // be rebuilt on the full 0–360 scale.
                    k = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360) / 12.0);
                    mgd1 = (short)(k / 15);
                    k = (short)(k % 15);
                    if ((WeekDay == 0 && (k == 4 || k == 9 || k == 14)) || (WeekDay == 1 && (k == 4 || k == 9 || k == 14)) || (WeekDay == 2 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 3 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 4 && (k == 2 || k == 7 || k == 12)) || (WeekDay == 5 && (k == 3 || k == 8 || k == 13)) || (WeekDay == 6 && (k == 0 || k == 5 || k == 10)))
                    {
                        yyear = tsrise;
                        // The upper edge is (k+1+mgd1·15)·12. For the 200° example that is 17·12 =
                        // 204°; with k = 14 and mgd1 = 1 it is 360°.
                        x = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                        if (x > NextSunRise)
                            yendT = NextSunRise;
                        else
                            yendT = x;
                    }
                    else
                    {
                        // Both SunDeg and MonDeg are overwritten with next-sunrise values to get n
                        // and mgd2.
                        SunDeg = astro.CalcDegreePanchang(1, NextSunRise);
                        MonDeg = astro.CalcDegreePanchang(2, NextSunRise);
                        n = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360) / 12.0);
                        mgd2 = (short)(n / 15);
                        n = (short)(n % 15);
                        if ((WeekDay == 0 && (n == 4 || n == 9 || n == 14)) || (WeekDay == 1 && (n == 4 || n == 9 || n == 14)) || (WeekDay == 2 && (n == 1 || n == 6 || n == 11)) || (WeekDay == 3 && (n == 0 || n == 5 || n == 10)) || (WeekDay == 4 && (n == 2 || n == 7 || n == 12)) || (WeekDay == 5 && (n == 3 || n == 8 || n == 13)) || (WeekDay == 6 && (n == 0 || n == 5 || n == 10)))
                        {

                            // The lower edge of segment n is (n+mgd2·15)·12. yyear is 0 at this
                            // point, so the comparison keeps x only when it is positive; otherwise
                            // no start is stored.
                            x = CalculateTransit(tsrise, (n + mgd2 * 15) * 12, 3, 1);
                            if (yyear < x) yyear = x;
                            yendT = NextSunRise;
                        }
                        else if (((n - k + 15) % 15) == 2)
                        {
                            // The folded indices differ by 2 modulo 15 (so 14 to 1 counts) when
                            // one whole segment lies inside the day. The k values tested are each
                            // weekday's targets minus one, so the middle segment k+1 is a target.
                            // For example, weekday 3 lists 14 because 14+1 folds to 0.
                            if ((WeekDay == 0 && (k == 3 || k == 8 || k == 13)) || (WeekDay == 1 && (k == 3 || k == 8 || k == 13)) || (WeekDay == 2 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 3 && (k == 14 || k == 4 || k == 9)) || (WeekDay == 4 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 5 && (k == 2 || k == 7 || k == 12)) || (WeekDay == 6 && (k == 14 || k == 4 || k == 9)))
                            {
                                // The start is the middle segment's lower edge. The end search
                                // begins from that start and targets n's lower edge, which is the
                                // middle segment's upper edge. Example: k = 3, n = 5, both halves
                                // 0, gives 48° to 60°.
                                yyear = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                                yendT = CalculateTransit(yyear, (n + mgd2 * 15) * 12, 3, 1);
                            }
                            else
                            {
                                yendT = 0;
                                yyear = 0;
                            }
                        }
                        else
                        {
                            yendT = 0;
                            yyear = 0;
                        }
                    }

                    // Converts both times to hours from local midnight, as in the scan above.
                    tnsrise = (tsrise + GlobalFunction.ActiveSet.dZone / 360.0 - Math.Floor(tsrise + GlobalFunction.ActiveSet.dZone / 360.0)) * 24.0;
                    if (yyear > 0)
                    {
                        pDayArr.Add(yc, piday);
                        yyear = (yyear - tsrise) * 24.0 + tnsrise;
                        pYStart.Add(yc, yyear);
                        yc++;
                    }
                    if (yendT > 0)
                    {
                        pDayArr.Add(yc, piday);
                        yendT = (yendT - tsrise) * 24.0 + tnsrise;
                        pYEnding.Add(yc, yendT);
                        yc++;
                    }
                    piday = astro.AddDays(piday, 1);
                    aii = NextSunRise;
                    WeekDay = (short)((WeekDay + 1) % 7);
                }
            }
            catch (Exception)
            {
            }
            return yc;
        }

        /// <summary>
        /// Repeats the elongation scan with its own residues modulo 5: 2 for weekdays 0 and 2, 0
        /// for 1 and 5, 1 for 3, 4 for 4, 3 for 6.
        /// </summary>
        public int CallSiddhiYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy astro = new Astronomy();
            int i;
            TmType tt = new TmType();
            double tsrise = 0, x = 0;
            short k, n, mgd1, mgd2;
            double tnsrise = 0;
            int yc = 2;
            double yyear = 0;
            double yendT = 0;
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();

            try
            {
                DateTime dt1 = new DateTime(piday.Year, piday.Month, piday.Day);
                DateTime dt2 = dt1.AddMonths(16);
                int numdays = dt2.Subtract(dt1).Days + 1;
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                tt.Hour = 12;
                tt.Minute = 0;
                tt.Second = 0;
                for (i = 0; i < numdays; i++)
                {
                    yyear = astro.Days(piday, tt);
                    aii = astro.SunRise(yyear);
                    tsrise = aii;
                    WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
                    NextSunRise = astro.SunRise(aii + 1.5);
                    SunDeg = astro.CalcDegreePanchang(1, aii);
                    MonDeg = astro.CalcDegreePanchang(2, aii);
                    yyear = 0;
                    yendT = 0;
                    // Here the index is folded into k 0–14, and mgd1 records the half of the
                    // circle.
                    k = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360.0) / 12.0);
                    mgd1 = (short)(k / 15);
                    k = (short)(k % 15);
                    // This is the sunrise match. The window ends at the upper edge of k, or at
                    // NextSunRise if that is earlier.
                    if ((WeekDay == 0 && (k == 2 || k == 7 || k == 12)) || (WeekDay == 1 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 2 && (k == 2 || k == 7 || k == 12)) || (WeekDay == 3 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 4 && (k == 4 || k == 9 || k == 14)) || (WeekDay == 5 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 6 && (k == 3 || k == 8 || k == 13)))
                    {
                        yyear = tsrise;
                        x = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                        if (x > NextSunRise)
                            yendT = NextSunRise;
                        else
                            yendT = x;
                    }
                    else
                    {
                        SunDeg = astro.CalcDegreePanchang(1, NextSunRise);
                        MonDeg = astro.CalcDegreePanchang(2, NextSunRise);
                        n = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360.0) / 12.0);
                        mgd2 = (short)(n / 15);
                        n = (short)(n % 15);
                        // This is the next-sunrise match, tested with the same residue table on n.
                        if ((WeekDay == 0 && (n == 2 || n == 7 || n == 12)) || (WeekDay == 1 && (n == 0 || n == 5 || n == 10)) || (WeekDay == 2 && (n == 2 || n == 7 || n == 12)) || (WeekDay == 3 && (n == 1 || n == 6 || n == 11)) || (WeekDay == 4 && (n == 4 || n == 9 || n == 14)) || (WeekDay == 5 && (n == 0 || n == 5 || n == 10)) || (WeekDay == 6 && (n == 3 || n == 8 || n == 13)))
                        {

                            x = CalculateTransit(tsrise, (n + mgd2 * 15) * 12, 3, 1);
                            if (yyear < x) yyear = x;
                            yendT = NextSunRise;
                        }
                        else if (((n - k + 15) % 15) == 2)
                        {
                            // The k sets here are the residues minus one, with 14 standing for
                            // residue 0 after folding. They select days where the middle segment
                            // k+1 is a target.
                            if ((WeekDay == 0 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 1 && (k == 14 || k == 4 || k == 9)) || (WeekDay == 2 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 3 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 4 && (k == 3 || k == 8 || k == 13)) || (WeekDay == 5 && (k == 14 || k == 4 || k == 9)) || (WeekDay == 6 && (k == 2 || k == 7 || k == 12)))
                            {
                                yyear = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                                // The end search starts from the computed start rather than from
                                // sunrise.
                                yendT = CalculateTransit(yyear, (n + mgd2 * 15) * 12, 3, 1);
                            }
                            else
                            {
                                yendT = 0;
                                yyear = 0;
                            }
                        }
                        else
                        {
                            yendT = 0;
                            yyear = 0;
                        }
                    }
                    // Converts the stored times to hours from local midnight using the sunrise
                    // clock hour.
                    tnsrise = (tsrise + GlobalFunction.ActiveSet.dZone / 360.0 - Math.Floor(tsrise + GlobalFunction.ActiveSet.dZone / 360.0)) * 24.0;
                    if (yyear > 0)
                    {
                        pDayArr.Add(yc, piday);
                        yyear = (yyear - tsrise) * 24.0 + tnsrise;
                        pYStart.Add(yc, yyear);
                        yc++;
                    }
                    if (yendT > 0)
                    {
                        pDayArr.Add(yc, piday);
                        yendT = (yendT - tsrise) * 24.0 + tnsrise;
                        pYEnding.Add(yc, yendT);
                        yc++;
                    }
                    piday = astro.AddDays(piday, 1);
                    aii = NextSunRise;
                    WeekDay = (short)((WeekDay + 1) % 7);
                }
            }
            catch (Exception)
            {
            }
            return yc;
        }

        /// <summary>
        /// Runs the elongation scan only on weekdays 2 and 6, both requiring k ≡ 3 (mod 5). Other
        /// days add nothing and skip every computation after the weekday.
        /// </summary>
        public int CallRajPradYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy astro = new Astronomy();
            int i;
            TmType tt = new TmType();
            double tsrise = 0, x = 0;
            short k, n, mgd1, mgd2;
            double tnsrise = 0;
            int yc = 2;
            double yyear = 0;
            double yendT = 0;
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();

            try
            {
                DateTime dt1 = new DateTime(piday.Year, piday.Month, piday.Day);
                DateTime dt2 = dt1.AddMonths(16);
                int numdays = dt2.Subtract(dt1).Days + 1;
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                tt.Hour = 12;
                tt.Minute = 0;
                tt.Second = 0;
                for (i = 0; i < numdays; i++)
                {
                    yyear = astro.Days(piday, tt);
                    aii = astro.SunRise(yyear);
                    tsrise = aii;
                    WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);

                    // NextSunRise, SunDeg, MonDeg and tnsrise are updated only on these two
                    // weekdays.
                    if (WeekDay == 6 || WeekDay == 2)
                    {
                        NextSunRise = astro.SunRise(aii + 1.5);
                        SunDeg = astro.CalcDegreePanchang(1, aii);
                        MonDeg = astro.CalcDegreePanchang(2, aii);
                        yyear = 0;
                        yendT = 0;
                        k = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360) / 12.0);
                        mgd1 = (short)(k / 15);
                        k = (short)(k % 15);
                        // The sunrise match for both weekdays uses segments 3, 8 and 13.
                        if ((WeekDay == 6 && (k == 3 || k == 8 || k == 13)) || (WeekDay == 2 && (k == 3 || k == 8 || k == 13)))
                        {
                            yyear = tsrise;
                            x = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                            if (x > NextSunRise)
                                yendT = NextSunRise;
                            else
                                yendT = x;
                        }
                        else
                        {
                            SunDeg = astro.CalcDegreePanchang(1, NextSunRise);
                            MonDeg = astro.CalcDegreePanchang(2, NextSunRise);
                            n = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360) / 12.0);
                            mgd2 = (short)(n / 15);
                            n = (short)(n % 15);
                            if ((WeekDay == 6 && (n == 3 || n == 8 || n == 13)) || (WeekDay == 2 && (n == 3 || n == 8 || n == 13)))
                            {

                                // On a next-sunrise match, the window runs from the lower edge of
                                // n to NextSunRise; the comparison keeps x only if it is positive.
                                x = CalculateTransit(tsrise, (n + mgd2 * 15) * 12, 3, 1);
                                if (yyear < x) yyear = x;
                                yendT = NextSunRise;
                            }
                            else if ((n - k) == 2)
                            {
                                // The difference on the line above is not taken modulo 15. Because
                                // the k values here are 2, 7 and 12, the matching n values 4, 9
                                // and 14 never need to wrap.
                                if ((WeekDay == 6 && (k == 2 || k == 7 || k == 12)) || (WeekDay == 2 && (k == 2 || k == 7 || k == 12)))
                                {
                                    yyear = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                                    yendT = CalculateTransit(yyear, (n + mgd2 * 15) * 12, 3, 1);
                                }
                                else
                                {
                                    yendT = 0;
                                    yyear = 0;
                                }
                            }
                            else
                            {
                                yendT = 0;
                                yyear = 0;
                            }
                        }
                        // Output happens inside the weekday test, so only weekdays 2 and 6 can add
                        // keys.
                        tnsrise = (tsrise + GlobalFunction.ActiveSet.dZone / 360.0 - Math.Floor(tsrise + GlobalFunction.ActiveSet.dZone / 360.0)) * 24.0;
                        if (yyear > 0)
                        {
                            pDayArr.Add(yc, piday);
                            yyear = (yyear - tsrise) * 24.0 + tnsrise;
                            pYStart.Add(yc, yyear);
                            yc++;
                        }
                        if (yendT > 0)
                        {
                            pDayArr.Add(yc, piday);
                            yendT = (yendT - tsrise) * 24.0 + tnsrise;
                            pYEnding.Add(yc, yendT);
                            yc++;
                        }
                    }
                    piday = astro.AddDays(piday, 1);
                    aii = NextSunRise;
                    WeekDay = (short)((WeekDay + 1) % 7);
                }
            }
            catch (Exception)
            {
            }
            return yc;
        }

        /// <summary>
        /// Elongation scan with residues modulo 5 of 0 for weekdays 0 and 2, 1 for 1 and 5, 2 for
        /// 3, 3 for 4, and 4 for 6. Table layout and return value are the same as in the scans
        /// above.
        /// </summary>
        public int CallMrityuYogaReport(DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            Astronomy astro = new Astronomy();
            int i;
            TmType tt = new TmType();
            double tsrise = 0, x = 0;
            short k, n, mgd1, mgd2;
            double tnsrise = 0;
            int yc = 2;
            double yyear = 0;
            double yendT = 0;
            pDayArr = new Hashtable();
            pYStart = new Hashtable();
            pYEnding = new Hashtable();

            try
            {
                DateTime dt1 = new DateTime(piday.Year, piday.Month, piday.Day);
                DateTime dt2 = dt1.AddMonths(16);
                int numdays = dt2.Subtract(dt1).Days + 1;
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                tt.Hour = 12;
                tt.Minute = 0;
                tt.Second = 0;
                for (i = 0; i < numdays; i++)
                {
                    yyear = astro.Days(piday, tt);
                    aii = astro.SunRise(yyear);
                    tsrise = aii;
                    WeekDay = (short)Astronomy.yw(aii + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
                    NextSunRise = astro.SunRise(aii + 1.5);
                    SunDeg = astro.CalcDegreePanchang(1, aii);
                    MonDeg = astro.CalcDegreePanchang(2, aii);
                    yyear = 0;
                    yendT = 0;
                    // k is the raw 12° segment index; it is split into half (mgd1) and folded
                    // index below.
                    k = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360) / 12.0);
                    mgd1 = (short)(k / 15);
                    k = (short)(k % 15);
                    if ((WeekDay == 0 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 1 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 2 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 3 && (k == 2 || k == 7 || k == 12)) || (WeekDay == 4 && (k == 3 || k == 8 || k == 13)) || (WeekDay == 5 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 6 && (k == 4 || k == 9 || k == 14)))
                    {
                        yyear = tsrise;
                        x = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                        if (x > NextSunRise)
                            yendT = NextSunRise;
                        else
                            yendT = x;
                    }
                    else
                    {
                        SunDeg = astro.CalcDegreePanchang(1, NextSunRise);
                        MonDeg = astro.CalcDegreePanchang(2, NextSunRise);
                        n = (short)Math.Floor(Astronomy.yw(MonDeg - SunDeg, 360) / 12.0);
                        mgd2 = (short)(n / 15);
                        n = (short)(n % 15);
                        // Next-sunrise test: if n matches, the window spans from n's lower edge to
                        // NextSunRise.
                        if ((WeekDay == 0 && (n == 0 || n == 5 || n == 10)) || (WeekDay == 1 && (n == 1 || n == 6 || n == 11)) || (WeekDay == 2 && (n == 0 || n == 5 || n == 10)) || (WeekDay == 3 && (n == 2 || n == 7 || n == 12)) || (WeekDay == 4 && (n == 3 || n == 8 || n == 13)) || (WeekDay == 5 && (n == 1 || n == 6 || n == 11)) || (WeekDay == 6 && (n == 4 || n == 9 || n == 14)))
                        {

                            x = CalculateTransit(tsrise, (n + mgd2 * 15) * 12, 3, 1);
                            if (yyear < x) yyear = x;
                            yendT = NextSunRise;
                        }
                        else if (((n - k + 15) % 15) == 2)
                        {
                            // Predecessor sets are each residue minus one, so weekday 0 lists 14,
                            // 4 and 9 for targets 0, 5 and 10; they select days where a whole
                            // target segment sits between the sunrises.
                            if ((WeekDay == 0 && (k == 14 || k == 4 || k == 9)) || (WeekDay == 1 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 2 && (k == 14 || k == 4 || k == 9)) || (WeekDay == 3 && (k == 1 || k == 6 || k == 11)) || (WeekDay == 4 && (k == 2 || k == 7 || k == 12)) || (WeekDay == 5 && (k == 0 || k == 5 || k == 10)) || (WeekDay == 6 && (k == 3 || k == 8 || k == 13)))
                            {
                                yyear = CalculateTransit(tsrise, (k + 1 + mgd1 * 15) * 12, 3, 1);
                                yendT = CalculateTransit(yyear, (n + mgd2 * 15) * 12, 3, 1);
                            }
                            else
                            {
                                yendT = 0;
                                yyear = 0;
                            }
                        }
                        else
                        {
                            yendT = 0;
                            yyear = 0;
                        }
                    }
                    // Both times are converted to hours from local midnight as in the other scans.
                    tnsrise = (tsrise + GlobalFunction.ActiveSet.dZone / 360.0 - Math.Floor(tsrise + GlobalFunction.ActiveSet.dZone / 360.0)) * 24.0;
                    if (yyear > 0)
                    {
                        pDayArr.Add(yc, piday);
                        yyear = (yyear - tsrise) * 24.0 + tnsrise;
                        pYStart.Add(yc, yyear);
                        yc++;
                    }
                    if (yendT > 0)
                    {
                        pDayArr.Add(yc, piday);
                        yendT = (yendT - tsrise) * 24.0 + tnsrise;
                        pYEnding.Add(yc, yendT);
                        yc++;
                    }
                    piday = astro.AddDays(piday, 1);
                    aii = NextSunRise;
                    WeekDay = (short)((WeekDay + 1) % 7);
                }
            }
            catch (Exception)
            {
            }
            return yc;
        }
	}
}
