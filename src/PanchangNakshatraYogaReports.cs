/*
 * Scans sixteen months of dates from a start date and, for each date, looks at the span from one
 * sunrise to the next to find where a 27-part degree segment pairs with the weekday in a
 * method-specific list. Each method reports those spans as clock hours. Every method follows the
 * same path. Astronomy turns each date at 12:00 into a day value and gives the sunrise for it.
 * CalcDegreePanchang(2, time) gives a degree, which floor(degree * 3 / 40) turns into a segment
 * index. CalculateTransit then finds the time a segment boundary is reached. Results go into three
 * Hashtables that share one running integer key, which starts at 2 and is returned. The methods
 * overwrite the instance members aii, WeekDay, NextSunRise and MonDeg and the globals
 * GlobalFunction.ActiveSet.OptSunRise and GlobalFunction.Lmt1, and leave them changed after
 * returning.
 */
using System;
using System.Collections;

namespace DallaRa
{
    public partial class Panchang
    {
        /// <summary>
        /// Returns the first unused key, so the number of entries written is the result minus 2.
        /// pDayArr gets the date for every entry, pYStart only the keys of start times and pYEnding
        /// only the keys of end times. A weekday matches when its listed segment index is found at
        /// sunrise, at the next sunrise, or as the single segment lying wholly between the two.
        /// </summary>
        public int CallSarvarthSiddhiYogaReport (DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            // A new Astronomy object is made per call; the day value, sunrises, degrees and date
            // stepping below all go through it.
            Astronomy utilities = new Astronomy ();
            int indx;
            TmType ptime;
            ptime = new TmType ();
            double myYogaEndTime;
            short mInTimeDay;
            double tempmTransitTime = 0;

            // The three out tables are created before the try block, so a caller gets non-null
            // tables even when the first line inside the try throws.
            pDayArr = new Hashtable ();
            pYStart = new Hashtable ();
            pYEnding = new Hashtable ();

            double gd;
            // Keys start at 2, not 0; a caller walking the tables must go from 2 up to the
            // returned value minus one.
            int mup = 2;
            double pyYStart = 0;
            double pyEnding = 0;
            // Any exception in the block is caught and dropped, and the method returns the key it
            // had reached along with the entries added so far. An invalid start date in the
            // DateTime constructor therefore returns 2 with empty tables.
            try
                {
                    // The DateTime values only count days. AddMonths keeps the day of month where
                    // it exists and clamps to the month's last day otherwise, so a start on the
                    // 31st ends on the last day of the target month.
                    DateTime db1 = new DateTime (piday.Year, piday.Month, piday.Day);
                    DateTime dd1 = db1.AddMonths (16);
                    TimeSpan dayCompare = dd1.Subtract (db1);
                    // The +1 includes the end date itself; if the sixteen months span 486 days,
                    // the loop runs for 487 dates.
                    int DaysForChart = dayCompare.Days + 1;
                    // Both globals are set before any sunrise is computed and are not restored, so
                    // code that reads them after this call sees these values.
                    GlobalFunction.ActiveSet.OptSunRise = false;
                    GlobalFunction.Lmt1 = 10964;
                    // Each date is turned into a day value at 12:00:00, and that value is what
                    // SunRise receives.
                    ptime.Hour = 12;
                    ptime.Minute = 0;
                    ptime.Second = 0;

                    for (indx = 0; indx < DaysForChart; indx++)
                        {
                            gd = utilities.Days (piday, ptime);

                            // aii is an instance member, not a local, so its last value stays on
                            // the object. It is the sunrise day value that every time below is
                            // measured from.
                            aii = utilities.SunRise (gd);

                            double mSunRise = aii;

                            // calc vara
                            WeekDay = (short)(Astronomy.yw (aii + GlobalFunction.ActiveSet.dZone /360- 1, 7));
                            // calc sunRiseNextDay
                            NextSunRise = utilities.SunRise (aii + 1.5);

                            // calc nakshatra
                            MonDeg = utilities.CalcDegreePanchang (2, aii);
                            // Multiplying degrees by 3/40 divides them by 40/3 (13.33) degrees, so
                            // 360 degrees fall into 27 indices 0 to 26; a degree of 100 gives 100
                            // * 3 / 40 = 7.5, floored to index 7.
                            mInTimeDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));

                            // Both times are cleared for each date. A value of 0 means no time for
                            // that side, and the > 0 tests further down rely on it.
                            pyEnding = 0;
                            pyYStart = 0;
                            // check for the condition
                            // 1st case
                            if ((WeekDay == 0 && (mInTimeDay == 12 || mInTimeDay == 18 || mInTimeDay == 11 || mInTimeDay == 20 || mInTimeDay == 25 || mInTimeDay == 7 || mInTimeDay == 0))
                                || (WeekDay == 1 && (mInTimeDay == 21 || mInTimeDay == 3 || mInTimeDay == 4 || mInTimeDay == 7 || mInTimeDay == 16))
                                || (WeekDay == 2 && (mInTimeDay == 0 || mInTimeDay == 25 || mInTimeDay == 2 || mInTimeDay == 8))
                                || (WeekDay == 3 && (mInTimeDay == 3 || mInTimeDay == 16 || mInTimeDay == 12 || mInTimeDay == 2 || mInTimeDay == 4))
                                || (WeekDay == 4 && (mInTimeDay == 26 || mInTimeDay == 16 || mInTimeDay == 0 || mInTimeDay == 6 || mInTimeDay == 7))
                                || (WeekDay == 5 && (mInTimeDay == 26 || mInTimeDay == 16 || mInTimeDay == 0 || mInTimeDay == 6 || mInTimeDay == 21))
                                || (WeekDay == 6 && (mInTimeDay == 21 || mInTimeDay == 3 || mInTimeDay == 14))
                                )
                                {
                                    // startYogaTime taking at start
                                    pyYStart = aii;
                                    // First case: the index at sunrise is listed for this weekday.
                                    // The span starts at sunrise and ends when the transit reaches
                                    // the far edge of that segment, (index + 1) * 40 / 3 degrees;
                                    // for index 7 that edge is 8 * 40 / 3 = 106.67 degrees.
                                    tempmTransitTime = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                    // The end is capped at the next sunrise, so an entry never
                                    // runs past the following sunrise even when the segment does.
                                    if (tempmTransitTime > NextSunRise)
                                        pyEnding = NextSunRise;
                                    else
                                        pyEnding = tempmTransitTime;
                                } else
                                {
                                    // Second case: the index is recomputed at the next sunrise.
                                    // MonDeg is overwritten here, so from this point it holds the
                                    // degree at the next sunrise.
                                    MonDeg = utilities.CalcDegreePanchang(2, NextSunRise);
                                    short mInTimeDayNextDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));
                                    // These are the same weekday lists, but they are tested
                                    // against the next sunrise's index. A match means the listed
                                    // segment begins after this sunrise and is still in force at
                                    // the next one.
                                    if ((WeekDay == 0 && (mInTimeDayNextDay == 12 || mInTimeDayNextDay == 18 || mInTimeDayNextDay == 11 || mInTimeDayNextDay == 20 || mInTimeDayNextDay == 25 || mInTimeDayNextDay == 7 || mInTimeDayNextDay == 0))
                                        || (WeekDay == 1 && (mInTimeDayNextDay == 21 || mInTimeDayNextDay == 3 || mInTimeDayNextDay == 4 || mInTimeDayNextDay == 7 || mInTimeDayNextDay == 16))
                                        || (WeekDay == 2 && (mInTimeDayNextDay == 0 || mInTimeDayNextDay == 25 || mInTimeDayNextDay == 2 || mInTimeDayNextDay == 8))
                                        || (WeekDay == 3 && (mInTimeDayNextDay == 3 || mInTimeDayNextDay == 16 || mInTimeDayNextDay == 12 || mInTimeDayNextDay == 2 || mInTimeDayNextDay == 4))
                                        || (WeekDay == 4 && (mInTimeDayNextDay == 26 || mInTimeDayNextDay == 16 || mInTimeDayNextDay == 0 || mInTimeDayNextDay == 6 || mInTimeDayNextDay == 7))
                                        || (WeekDay == 5 && (mInTimeDayNextDay == 26 || mInTimeDayNextDay == 16 || mInTimeDayNextDay == 0 || mInTimeDayNextDay == 6 || mInTimeDayNextDay == 21))
                                        || (WeekDay == 6 && (mInTimeDayNextDay == 21 || mInTimeDayNextDay == 3 || mInTimeDayNextDay == 14))
                                        )
                                        {
                                            // calculate endtime
                                            pyEnding = NextSunRise;
                                            // The span starts at the near edge of that segment,
                                            // index * 40 / 3 degrees, with the search run from
                                            // today's sunrise, and it ends at the next sunrise;
                                            // for index 12 the edge is 12 * 40 / 3 = 160 degrees.
                                            tempmTransitTime = CalculateTransit(aii, ((mInTimeDayNextDay) * 40f / 3f), 2, 1);
                                            pyYStart = tempmTransitTime;
                                        } else
                                        {
                                            // Third case: the + 27 keeps the difference
                                            // non-negative across the wrap from 26 to 0. A result
                                            // of 2 means exactly one whole segment lies between
                                            // the two sunrises; 26 at sunrise and 1 at the next
                                            // gives (1 - 26 + 27) % 27 = 2, leaving segment 0
                                            // wholly inside the day.
                                            if (((mInTimeDayNextDay - mInTimeDay + 27) % 27) == 2)
                                                {
                                                    // Each value here is the matching first-case value
                                                    // plus one, with 26 + 1 wrapping to 0. The test
                                                    // therefore asks whether the in-between segment, the
                                                    // next index minus one, is listed for this weekday.
                                                    if ((WeekDay == 0 && (mInTimeDayNextDay == 13 || mInTimeDayNextDay == 19 || mInTimeDayNextDay == 12 || mInTimeDayNextDay == 21 || mInTimeDayNextDay == 26 || mInTimeDayNextDay == 8 || mInTimeDayNextDay == 1))
                                                        || (WeekDay == 1 && (mInTimeDayNextDay == 22 || mInTimeDayNextDay == 4 || mInTimeDayNextDay == 5 || mInTimeDayNextDay == 8 || mInTimeDayNextDay == 17))
                                                        || (WeekDay == 2 && (mInTimeDayNextDay == 1 || mInTimeDayNextDay == 26 || mInTimeDayNextDay == 3 || mInTimeDayNextDay == 9))
                                                        || (WeekDay == 3 && (mInTimeDayNextDay == 4 || mInTimeDayNextDay == 17 || mInTimeDayNextDay == 13 || mInTimeDayNextDay == 3 || mInTimeDayNextDay == 5))
                                                        || (WeekDay == 4 && (mInTimeDayNextDay == 0 || mInTimeDayNextDay == 17 || mInTimeDayNextDay == 1 || mInTimeDayNextDay == 7 || mInTimeDayNextDay == 8))
                                                        || (WeekDay == 5 && (mInTimeDayNextDay == 0 || mInTimeDayNextDay == 17 || mInTimeDayNextDay == 1 || mInTimeDayNextDay == 7 || mInTimeDayNextDay == 22))
                                                        || (WeekDay == 6 && (mInTimeDayNextDay == 22 || mInTimeDayNextDay == 4 || mInTimeDayNextDay == 15))
                                                        )
                                                        {
                                                            // The in-between segment runs from (sunrise index +
                                                            // 1) * 40 / 3 to the near edge of the next sunrise's
                                                            // segment; with 11 at sunrise and 13 at the next,
                                                            // that is 160 to 173.33 degrees.
                                                            pyYStart = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                                            var mflam = mInTimeDayNextDay % 27;
                                                            pyEnding = CalculateTransit(aii, ((mflam) * 40f / 3f), 2, 1);
                                                        } else
                                                        {
                                                            // Nothing is reported when the in-between segment is
                                                            // not listed; the same zeroing happens below when no
                                                            // single whole segment lies between the sunrises.
                                                            pyEnding = 0;
                                                            pyYStart = 0;
                                                        }
                                                } else
                                                {
                                                    pyEnding = 0;
                                                    pyYStart = 0;
                                                }
                                        }
                                }

                            // Clock hour of sunrise: dZone/360 is added as a fraction of a day,
                            // the whole days are dropped and the rest is scaled by 24. For aii =
                            // 2.25 and dZone/360 = 0.2 this gives (2.45 - 2) * 24 = 10.8 hours.
                            myYogaEndTime = (aii + GlobalFunction.ActiveSet.dZone /360- Math.Floor (aii + GlobalFunction.ActiveSet.dZone /360)) * 24;
                            // Start and end are stored separately, each only when non-zero, so one
                            // date can add a start entry, an end entry or both.
                            if (pyYStart > 0)
                                {
                                    // The date is stored under the same key as the start time,
                                    // which is how a caller pairs a date with its time.
                                    pDayArr.Add (mup, piday);
                                    // The start becomes hours after sunrise and then clock hours.
                                    // A start 0.1 day after sunrise, with the 10.8-hour sunrise
                                    // above, gives 2.4 + 10.8 = 13.2; times after midnight come
                                    // out above 24 instead of wrapping.
                                    pyYStart = (pyYStart - aii) * 24;
                                    pyYStart = pyYStart + myYogaEndTime;

                                    pYStart.Add (mup, pyYStart);
                                    mup++;
                                }
                            // The end takes its own key, one past the start's when both exist.
                            // pYStart and pYEnding never share a key, while pDayArr holds the date
                            // under both.
                            if (pyEnding > 0)
                                {
                                    pDayArr.Add (mup, piday);
                                    pyEnding = (pyEnding - aii) * 24;
                                    pyEnding = pyEnding + myYogaEndTime;
                                    pYEnding.Add (mup, pyEnding);
                                    mup++;
                                }
                            // The date steps forward by one; the day value, sunrise, weekday and
                            // indices are all recomputed from it at the top of the next pass.
                            piday = utilities.AddDays (piday, 1);
                            aii = NextSunRise;

                            WeekDay = ((short)((WeekDay + 1) % 7));
                        }
                } catch (Exception ex)
                {}
            // A call that adds nothing returns 2; otherwise the caller's entry count is this value
            // minus 2.
            return (mup);
        }

        /// <summary>
        /// Uses the same date scan, three cases and key layout as CallSarvarthSiddhiYogaReport, but
        /// each weekday lists a single segment index instead of several.
        /// </summary>
        public int CallAmritSiddhiYogaReport (DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            // As in the other report methods, one Astronomy object serves the whole call.
            Astronomy utilities = new Astronomy ();
            int indx;
            TmType ptime;
            ptime = new TmType ();
            double myYogaEndTime;
            short mInTimeDay;
            double tempmTransitTime = 0;

            // Created before the try, so these are never left unassigned when the scan fails.
            pDayArr = new Hashtable ();
            pYStart = new Hashtable ();
            pYEnding = new Hashtable ();

            double gd;
            // The shared key starts at 2 and grows by one for each start or end stored.
            int mup = 2;
            double pyYStart = 0;
            double pyEnding = 0;
            // Any exception ends the scan silently and returns the key reached so far.
            try
                {
                    DateTime db1 = new DateTime (piday.Year, piday.Month, piday.Day);
                    DateTime dd1 = db1.AddMonths (16);
                    TimeSpan dayCompare = dd1.Subtract (db1);
                    // Days in the sixteen months from the start date, plus one so that the end
                    // date is included.
                    int DaysForChart = dayCompare.Days + 1;
                    GlobalFunction.ActiveSet.OptSunRise = false;
                    // Same global settings as the other report methods, applied before any sunrise
                    // is computed and left in place afterwards.
                    GlobalFunction.Lmt1 = 10964;
                    ptime.Hour = 12;
                    ptime.Minute = 0;
                    ptime.Second = 0;

                    for (indx = 0; indx < DaysForChart; indx++)
                        {
                            gd = utilities.Days (piday, ptime);

                            // The sunrise for the date's 12:00 day value, kept in the instance
                            // member aii.
                            aii = utilities.SunRise (gd);

                            double mSunRise = aii;

                            // calc vara
                            WeekDay = (short)(Astronomy.yw (aii +GlobalFunction.ActiveSet.dZone /360- 1, 7));
                            // calc sunRiseNextDay
                            NextSunRise = utilities.SunRise (aii + 1.5);

                            // calc nakshatra
                            MonDeg = utilities.CalcDegreePanchang (2, aii);
                            // Degree to index: with 13.33 degrees per segment, a degree of 350
                            // gives 350 * 3 / 40 = 26.25, which is index 26, the last.
                            mInTimeDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));

                            // A zero start or end means nothing is stored for that side on this
                            // date.
                            pyEnding = 0;
                            pyYStart = 0;
                            // check for the condition
                            // 1st case
                            if ((WeekDay == 0 && mInTimeDay == 12)
                                || (WeekDay == 1 && mInTimeDay == 4)
                                || (WeekDay == 2 && mInTimeDay == 0)
                                || (WeekDay == 3 && mInTimeDay == 16)
                                || (WeekDay == 4 && mInTimeDay == 7)
                                || (WeekDay == 5 && mInTimeDay == 26)
                                || (WeekDay == 6 && mInTimeDay == 3)
                                )
                                {
                                    // startYogaTime taking at start
                                    pyYStart = aii;
                                    // Listed at sunrise: the span runs from sunrise to the far
                                    // edge of the segment, (index + 1) * 40 / 3; index 26 gives 27
                                    // * 40 / 3 = 360 degrees.
                                    tempmTransitTime = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                    // The end is held to the next sunrise at the latest.
                                    if (tempmTransitTime > NextSunRise)
                                        pyEnding = NextSunRise;
                                    else
                                        pyEnding = tempmTransitTime;
                                } else
                                {
                                    // The degree is taken again at the next sunrise and replaces
                                    // MonDeg.
                                    MonDeg = utilities.CalcDegreePanchang (2, NextSunRise);
                                    short mInTimeDayNextDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));
                                    // The next sunrise's index is tested against the same single
                                    // value per weekday; a match means that segment began during
                                    // the day.
                                    if ((WeekDay == 0 && mInTimeDayNextDay == 12)
                                        || (WeekDay == 1 && mInTimeDayNextDay == 4)
                                        || (WeekDay == 2 && mInTimeDayNextDay == 0)
                                        || (WeekDay == 3 && mInTimeDayNextDay == 16)
                                        || (WeekDay == 4 && mInTimeDayNextDay == 7)
                                        || (WeekDay == 5 && mInTimeDayNextDay == 26)
                                        || (WeekDay == 6 && mInTimeDayNextDay == 3)
                                        )
                                        {
                                            // calculate endtime
                                            pyEnding = NextSunRise;
                                            // The start is the near edge of the next sunrise's
                                            // segment, and the end is the next sunrise itself.
                                            tempmTransitTime = CalculateTransit(aii, ((mInTimeDayNextDay) * 40f / 3f), 2, 1);
                                            pyYStart = tempmTransitTime;
                                        } else
                                        {
                                            // A wrapped difference of 2 means one segment lies
                                            // wholly between the sunrises, as when 25 at sunrise
                                            // is followed by 0: (0 - 25 + 27) % 27 = 2.
                                            if (((mInTimeDayNextDay - mInTimeDay + 27) % 27) == 2)
                                                {
                                                    // Each value is the first-case value plus one, with
                                                    // 26 wrapping to 0 for weekday 5, so this tests the
                                                    // segment in between.
                                                    if ((WeekDay == 0 && mInTimeDayNextDay == 13)
                                                        || (WeekDay == 1 && mInTimeDayNextDay == 5)
                                                        || (WeekDay == 2 && mInTimeDayNextDay == 1)
                                                        || (WeekDay == 3 && mInTimeDayNextDay == 17)
                                                        || (WeekDay == 4 && mInTimeDayNextDay == 8)
                                                        || (WeekDay == 5 && mInTimeDayNextDay == 0)
                                                        || (WeekDay == 6 && mInTimeDayNextDay == 4)
                                                        )
                                                        {
                                                            // The span covers exactly the in-between segment,
                                                            // from its entry edge to the next segment's entry
                                                            // edge.
                                                            pyYStart = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                                            var mflam = mInTimeDayNextDay % 27;
                                                            pyEnding = CalculateTransit(aii, ((mflam) * 40f / 3f), 2, 1);
                                                        } else
                                                        {
                                                            // Cleared so that the > 0 checks below store nothing
                                                            // for this date.
                                                            pyEnding = 0;
                                                            pyYStart = 0;
                                                        }
                                                } else
                                                {
                                                    pyEnding = 0;
                                                    pyYStart = 0;
                                                }
                                        }
                                }

                            // Sunrise as a clock hour, using the fractional part of aii plus
                            // dZone/360, multiplied by 24.
                            myYogaEndTime = (aii +GlobalFunction.ActiveSet.dZone /360- Math.Floor (aii +GlobalFunction.ActiveSet.dZone /360)) * 24;
                            if (pyYStart > 0)
                                {
                                    // The date and start time share a key, and the key then moves
                                    // on.
                                    pDayArr.Add (mup, piday);
                                    pyYStart = (pyYStart - aii) * 24;
                                    pyYStart = pyYStart + myYogaEndTime;

                                    pYStart.Add (mup, pyYStart);
                                    mup++;
                                }
                            if (pyEnding > 0)
                                {
                                    pDayArr.Add (mup, piday);
                                    // The end is converted the same way: days after sunrise times
                                    // 24, plus the sunrise clock hour.
                                    pyEnding = (pyEnding - aii) * 24;
                                    pyEnding = pyEnding + myYogaEndTime;
                                    pYEnding.Add (mup, pyEnding);
                                    mup++;
                                }
                            // Moves to the next date; aii and WeekDay are recomputed from it at
                            // the top of the loop.
                            piday = utilities.AddDays (piday, 1);
                            aii = NextSunRise;

                            WeekDay = ((short)((WeekDay + 1) % 7));
                        }
                } catch (Exception ex)
                {}

            // The result minus 2 is the number of entries written.
            return (mup);
        }

        /// <summary>
        /// Uses the same scan and key layout as the other report methods, with one listed index per
        /// weekday. Its third-case list is again its first list with each value plus one.
        /// </summary>
        public int CallSiddhiNakshatraYogaReport (DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            // A single Astronomy object handles the day values, sunrises, degrees and date
            // stepping for the call.
            Astronomy utilities = new Astronomy ();

            int indx;
            TmType ptime;
            ptime = new TmType ();
            double myYogaEndTime;
            short mInTimeDay;
            double tempmTransitTime = 0;

            // The out tables exist before the try block, so they are non-null even after a caught
            // failure.
            pDayArr = new Hashtable ();
            pYStart = new Hashtable ();
            pYEnding = new Hashtable ();

            double gd;
            // Keys begin at 2; the returned value is the next key that would have been used.
            int mup = 2;
            double pyYStart = 0;
            double pyEnding = 0;
            // An exception anywhere in this block is swallowed, and the partial tables and key are
            // returned.
            try
                {
                    DateTime db1 = new DateTime (piday.Year, piday.Month, piday.Day);
                    DateTime dd1 = db1.AddMonths (16);
                    TimeSpan dayCompare = dd1.Subtract (db1);
                    // The loop covers every date from the start through the date sixteen months
                    // later, inclusive.
                    int DaysForChart = dayCompare.Days + 1;
                    GlobalFunction.ActiveSet.OptSunRise = false;
                    // These global settings stay changed after this method returns.
                    GlobalFunction.Lmt1 = 10964;
                    ptime.Hour = 12;
                    ptime.Minute = 0;
                    ptime.Second = 0;

                    for (indx = 0; indx < DaysForChart; indx++)
                        {
                            gd = utilities.Days (piday, ptime);

                            // first day sunrise
                            aii = utilities.SunRise (gd);

                            double mSunRise = aii;

                            // calculate the vara
                            WeekDay = (short)(Astronomy.yw (aii +GlobalFunction.ActiveSet.dZone /360- 1, 7));
                            // calculate sunRiseNextDay
                            NextSunRise = utilities.SunRise (aii + 1.5);

                            // calc nakshatra
                            MonDeg = utilities.CalcDegreePanchang (2, aii);
                            // The index is the floor of degree * 3 / 40; a degree of 253 gives
                            // 18.975, which is index 18.
                            mInTimeDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));

                            // Reset for each date so that a previous date's times cannot be stored
                            // again.
                            pyEnding = 0;
                            pyYStart = 0;
                            // check for the condition
                            // 1st case
                            if ((WeekDay == 0 && mInTimeDay == 18)
                                || (WeekDay == 1 && mInTimeDay == 21)
                                || (WeekDay == 2 && mInTimeDay == 25)
                                || (WeekDay == 3 && mInTimeDay == 2)
                                || (WeekDay == 4 && mInTimeDay == 6)
                                || (WeekDay == 5 && mInTimeDay == 10)
                                || (WeekDay == 6 && mInTimeDay == 14)
                                )
                                {
                                    // startYogaTime taking at start
                                    pyYStart = aii;
                                    // The span runs from sunrise to when the segment's far edge,
                                    // (index + 1) * 40 / 3 degrees, is reached; index 18 gives
                                    // 253.33.
                                    tempmTransitTime = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                    // If that edge is reached after the next sunrise, the next
                                    // sunrise ends the span instead.
                                    if (tempmTransitTime > NextSunRise)
                                        pyEnding = NextSunRise;
                                    else
                                        pyEnding = tempmTransitTime;
                                } else
                                {
                                    // The degree at the next sunrise, for the two remaining cases.
                                    MonDeg = utilities.CalcDegreePanchang (2, NextSunRise);
                                    short mInTimeDayNextDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));
                                    // A match here means the listed segment started between the
                                    // sunrises and is still in force at the next one.
                                    if ((WeekDay == 0 && mInTimeDayNextDay == 18)
                                        || (WeekDay == 1 && mInTimeDayNextDay == 21)
                                        || (WeekDay == 2 && mInTimeDayNextDay == 25)
                                        || (WeekDay == 3 && mInTimeDayNextDay == 2)
                                        || (WeekDay == 4 && mInTimeDayNextDay == 6)
                                        || (WeekDay == 5 && mInTimeDayNextDay == 10)
                                        || (WeekDay == 6 && mInTimeDayNextDay == 14)
                                        )
                                        {
                                            // calculate endtime
                                            pyEnding = NextSunRise;
                                            // The transit search for the segment's near edge
                                            // starts from this date's sunrise.
                                            tempmTransitTime = CalculateTransit(aii, ((mInTimeDayNextDay) * 40f / 3f), 2, 1);
                                            pyYStart = tempmTransitTime;
                                        } else
                                        {
                                            // The wrapped gap is checked; a gap of 2, such as 9 at
                                            // sunrise and 11 at the next, leaves segment 10 wholly
                                            // inside the day.
                                            if (((mInTimeDayNextDay - mInTimeDay + 27) % 27) == 2)
                                                {
                                                    // Each value is one past the weekday's first-case
                                                    // value, so a match means the in-between segment is
                                                    // listed.
                                                    if ((WeekDay == 0 && mInTimeDayNextDay == 19)
                                                        || (WeekDay == 1 && mInTimeDayNextDay == 22)
                                                        || (WeekDay == 2 && mInTimeDayNextDay == 26)
                                                        || (WeekDay == 3 && mInTimeDayNextDay == 3)
                                                        || (WeekDay == 4 && mInTimeDayNextDay == 7)
                                                        || (WeekDay == 5 && mInTimeDayNextDay == 11)
                                                        || (WeekDay == 6 && mInTimeDayNextDay == 15)
                                                        )
                                                        {
                                                            // The start is the edge where the in-between segment
                                                            // begins, (sunrise index + 1) * 40 / 3.
                                                            pyYStart = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                                            var mflam = mInTimeDayNextDay % 27;
                                                            // The end is the edge where the next sunrise's
                                                            // segment begins; with 11 at the next sunrise, that
                                                            // is 11 * 40 / 3 = 146.67 degrees.
                                                            pyEnding = CalculateTransit(aii, ((mflam) * 40f / 3f), 2, 1);
                                                        } else
                                                        {
                                                            // Unlisted in-between segment: no times for this
                                                            // date.
                                                            pyEnding = 0;
                                                            pyYStart = 0;
                                                        }
                                                } else
                                                {
                                                    // A gap other than 2 (0, 1, or more than one skipped
                                                    // segment) leaves nothing to report from this case.
                                                    pyEnding = 0;
                                                    pyYStart = 0;
                                                }
                                        }
                                }

                            // The hour base is the clock hour of sunrise, so stored values read as
                            // hours on the date's clock.
                            myYogaEndTime = (aii +GlobalFunction.ActiveSet.dZone /360- Math.Floor (aii +GlobalFunction.ActiveSet.dZone /360)) * 24;
                            if (pyYStart > 0)
                                {
                                    // The start entry takes the current key in both pDayArr and
                                    // pYStart.
                                    pDayArr.Add (mup, piday);
                                    pyYStart = (pyYStart - aii) * 24;
                                    pyYStart = pyYStart + myYogaEndTime;

                                    pYStart.Add (mup, pyYStart);
                                    mup++;
                                }
                            if (pyEnding > 0)
                                {
                                    pDayArr.Add (mup, piday);
                                    // The end entry is converted the same way and stored under the
                                    // next key.
                                    pyEnding = (pyEnding - aii) * 24;
                                    pyEnding = pyEnding + myYogaEndTime;
                                    pYEnding.Add (mup, pyEnding);
                                    mup++;
                                }
                            // Advances the date by one; the sunrise and weekday are then computed
                            // from it afresh.
                            piday = utilities.AddDays (piday, 1);
                            aii = NextSunRise;

                            WeekDay = ((short)((WeekDay + 1) % 7));
                        }
                } catch (Exception ex)
                {
                }

            // Returns the next unused key; entries run from key 2 to this value minus one.
            return (mup);
        }

        /// <summary>
        /// Works like the other report methods, with one listed index per weekday and the third
        /// case testing that index plus one.
        /// </summary>
        public int CallPrashastYogaReport (DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            // A single Astronomy object for the whole scan.
            Astronomy utilities = new Astronomy ();
            int indx;
            TmType ptime;
            ptime = new TmType ();
            double myYogaEndTime;
            short mInTimeDay;
            double tempmTransitTime = 0;

            // Made before the try, so a caller never gets unassigned or null tables.
            pDayArr = new Hashtable ();
            pYStart = new Hashtable ();
            pYEnding = new Hashtable ();

            double gd;
            // The running key starts at 2 and is shared by the three tables.
            int mup = 2;
            double pyYStart = 0;
            double pyEnding = 0;
            // Failures inside the scan are caught and ignored, returning what was gathered so far.
            try
                {
                    DateTime db1 = new DateTime (piday.Year, piday.Month, piday.Day);
                    DateTime dd1 = db1.AddMonths (16);
                    TimeSpan dayCompare = dd1.Subtract (db1);
                    // The loop covers every date from the start through the date sixteen months
                    // later, inclusive.
                    int DaysForChart = dayCompare.Days + 1;
                    GlobalFunction.ActiveSet.OptSunRise = false;
                    // Global sunrise settings are left as set here once the method ends.
                    GlobalFunction.Lmt1 = 10964;
                    ptime.Hour = 12;
                    ptime.Minute = 0;
                    ptime.Second = 0;

                    for (indx = 0; indx < DaysForChart; indx++)
                        {
                            gd = utilities.Days (piday, ptime);

                            // The sunrise for the date's 12:00 day value, stored in the member
                            // aii.
                            aii = utilities.SunRise (gd);

                            double mSunRise = aii;

                            // calculate the vara
                            WeekDay = (short)(Astronomy.yw (aii + GlobalFunction.ActiveSet.dZone/360 - 1, 7));
                            // calculate sunRiseNextDay
                            NextSunRise = utilities.SunRise (aii + 1.5);

                            // calc nakshatra
                            MonDeg = utilities.CalcDegreePanchang (2, aii);
                            // The segment index at sunrise; each index covers 40/3 degrees, so
                            // index 14 covers 186.67 to 200 degrees.
                            mInTimeDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));

                            // Zero stands for no time, so each date starts with nothing to store.
                            pyEnding = 0;
                            pyYStart = 0;
                            // check for the condition
                            // 1st case
                            if ((WeekDay == 0 && mInTimeDay == 26)
                                || (WeekDay == 1 && mInTimeDay == 12)
                                || (WeekDay == 2 && mInTimeDay == 7)
                                || (WeekDay == 3 && mInTimeDay == 3)
                                || (WeekDay == 4 && mInTimeDay == 14)
                                || (WeekDay == 5 && mInTimeDay == 11)
                                || (WeekDay == 6 && mInTimeDay == 18)
                                )
                                {
                                    // startYogaTime taking at start
                                    pyYStart = aii;
                                    // Starts at sunrise and runs to the far edge of the current
                                    // segment; index 3 gives 4 * 40 / 3 = 53.33 degrees.
                                    tempmTransitTime = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                    // Capped at the next sunrise.
                                    if (tempmTransitTime > NextSunRise)
                                        pyEnding = NextSunRise;
                                    else
                                        pyEnding = tempmTransitTime;
                                } else
                                {
                                    // MonDeg now holds the degree at the next sunrise.
                                    MonDeg = utilities.CalcDegreePanchang (2, NextSunRise);
                                    short mInTimeDayNextDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));
                                    // The listed segment is found only at the next sunrise, so it
                                    // began during the day and runs to at least the next sunrise.
                                    if ((WeekDay == 0 && mInTimeDayNextDay == 26)
                                        || (WeekDay == 1 && mInTimeDayNextDay == 12)
                                        || (WeekDay == 2 && mInTimeDayNextDay == 7)
                                        || (WeekDay == 3 && mInTimeDayNextDay == 3)
                                        || (WeekDay == 4 && mInTimeDayNextDay == 14)
                                        || (WeekDay == 5 && mInTimeDayNextDay == 11)
                                        || (WeekDay == 6 && mInTimeDayNextDay == 18)
                                        )
                                        {
                                            // calculate endtime
                                            pyEnding = NextSunRise;
                                            // The start is the transit to the segment's near edge,
                                            // index * 40 / 3; the end is the next sunrise.
                                            tempmTransitTime = CalculateTransit(aii, ((mInTimeDayNextDay) * 40f / 3f), 2, 1);
                                            pyYStart = tempmTransitTime;
                                        } else
                                        {
                                            // A gap of 2 means one whole segment sits between the
                                            // sunrises; 26 at sunrise and 1 at the next also gives
                                            // 2.
                                            if (((mInTimeDayNextDay - mInTimeDay + 27) % 27) == 2)
                                                {
                                                    // The first-case values plus one, with 26 + 1
                                                    // wrapping to 0 for weekday 0, so the in-between
                                                    // segment is the one tested.
                                                    if ((WeekDay == 0 && mInTimeDayNextDay == 0)
                                                        || (WeekDay == 1 && mInTimeDayNextDay == 13)
                                                        || (WeekDay == 2 && mInTimeDayNextDay == 8)
                                                        || (WeekDay == 3 && mInTimeDayNextDay == 4)
                                                        || (WeekDay == 4 && mInTimeDayNextDay == 15)
                                                        || (WeekDay == 5 && mInTimeDayNextDay == 12)
                                                        || (WeekDay == 6 && mInTimeDayNextDay == 19)
                                                        )
                                                        {
                                                            // The span is the full in-between segment: the
                                                            // transit into it, and the transit into the next
                                                            // sunrise's segment.
                                                            pyYStart = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                                            var mflam = mInTimeDayNextDay % 27;
                                                            pyEnding = CalculateTransit(aii, ((mflam) * 40f / 3f), 2, 1);
                                                        } else
                                                        {
                                                            // Nothing is stored when the in-between segment is
                                                            // not listed.
                                                            pyEnding = 0;
                                                            pyYStart = 0;
                                                        }
                                                } else
                                                {
                                                    // No single whole segment lies between the sunrises,
                                                    // so this date adds nothing.
                                                    pyEnding = 0;
                                                    pyYStart = 0;
                                                }
                                        }
                                }

                            // Clock hour of sunrise from the fractional day after adding
                            // dZone/360, times 24.
                            myYogaEndTime = (aii + GlobalFunction.ActiveSet.dZone / 360 - Math.Floor (aii + GlobalFunction.ActiveSet.dZone / 360)) * 24;
                            if (pyYStart > 0)
                                {
                                    // The date is stored under the same key as the start time.
                                    pDayArr.Add (mup, piday);
                                    pyYStart = (pyYStart - aii) * 24;
                                    pyYStart = pyYStart + myYogaEndTime;

                                    pYStart.Add (mup, pyYStart);
                                    mup++;
                                }
                            if (pyEnding > 0)
                                {
                                    // The end gets the following key, with its date stored under
                                    // that key too.
                                    pDayArr.Add (mup, piday);
                                    pyEnding = (pyEnding - aii) * 24;
                                    pyEnding = pyEnding + myYogaEndTime;
                                    pYEnding.Add (mup, pyEnding);
                                    mup++;
                                }
                            // The next date; its sunrise and weekday are worked out at the top of
                            // the loop.
                            piday = utilities.AddDays (piday, 1);
                            aii = NextSunRise;

                            WeekDay = ((short)((WeekDay + 1) % 7));
                        }
                } catch (Exception ex)
                {
                }
            // Entry count plus 2.
            return (mup);
        }

        /// <summary>
        /// Checks only weekday 0 and index 7. Dates on other weekdays add nothing but still advance
        /// the scan.
        /// </summary>
        public int CallRaviPushyaYogaReport (DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            // A single Astronomy object serves the whole call.
            Astronomy utilities = new Astronomy ();
            TmType ptime;
            ptime = new TmType ();
            short mInTimeDay;
            double pyYStart = 0;
            double pyEnding = 0;

            // Created before the try, so they are non-null even if the scan fails.
            pDayArr = new Hashtable ();
            pYStart = new Hashtable ();
            pYEnding = new Hashtable ();

            double gd;
            // The shared key starts at 2.
            int mup = 2;

            double myYogaEndTime;
            double tempmTransitTime = 0;
            // Any exception ends the scan, and the count and entries reached so far are returned.
            try
                {
                    DateTime db1 = new DateTime (piday.Year, piday.Month, piday.Day);
                    DateTime dd1 = db1.AddMonths (16);
                    TimeSpan dayCompare = dd1.Subtract (db1);
                   // Every date from the start through sixteen months later, inclusive.
                   int DaysForChart= dayCompare.Days +1;
                    GlobalFunction.ActiveSet.OptSunRise =false;
                    // Globals set for the sunrise computations below, and left set afterwards.
                    GlobalFunction.Lmt1 = 10964;
                    ptime.Hour = 12;
                    ptime.Minute = 0;
                    ptime.Second = 0;
                    int indx;
                    for (indx = 0; indx < DaysForChart; indx++)
                        {
                           
                            gd = utilities.Days (piday, ptime);
                            
                            // The sunrise for the date's 12:00 day value, written to the member
                            // aii.
                            aii = utilities.SunRise (gd);
                            
                            double mSunRise = aii;

                            // calculate the vara
                            WeekDay = (short)(Astronomy.yw (aii + GlobalFunction.ActiveSet.dZone /360- 1, 7));

                            // Only weekday 0 is examined. NextSunRise and MonDeg are computed only
                            // inside this block, so on other dates they keep their earlier values.
                            if (WeekDay == 0)
                                {
                                    // calculate sunRiseNextDay
                                    NextSunRise = utilities.SunRise (aii + 1.5);
                                    MonDeg = utilities.CalcDegreePanchang (2, aii);
                                    // Index 7 covers 93.33 to 106.67 degrees, since 7 * 40 / 3 =
                                    // 93.33 and 8 * 40 / 3 = 106.67.
                                    mInTimeDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));

                                    // Cleared for this date so that the > 0 checks only see times
                                    // found now.
                                    pyEnding = 0;
                                    pyYStart = 0;
                                    // check for the condition
                                    // 1st case
                                    if (mInTimeDay == 7)
                                        {
                                            // startYogaTime taking at start
                                            pyYStart = aii;
                                            // Index 7 at sunrise: the span runs from sunrise to
                                            // the 106.67-degree edge, capped at the next sunrise.
                                            tempmTransitTime = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                            if (tempmTransitTime > NextSunRise)
                                                pyEnding = NextSunRise;
                                            else
                                                pyEnding = tempmTransitTime;
                                        } else
                                        {
                                            // The degree is taken again at the next sunrise for
                                            // the two later cases.
                                            MonDeg = utilities.CalcDegreePanchang (2, NextSunRise);
                                            short mInTimeDayNextDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));
                                            // Index 7 at the next sunrise means the segment began
                                            // during the day; the span ends at the next sunrise.
                                            if (mInTimeDayNextDay == 7)
                                                {
                                                    // calculate endtime
                                                    pyEnding = NextSunRise;
                                                    // The start is the 93.33-degree edge, searched from
                                                    // this date's sunrise.
                                                    tempmTransitTime = CalculateTransit(aii, ((mInTimeDayNextDay) * 40f / 3f), 2, 1);
                                                    pyYStart = tempmTransitTime;
                                                } else
                                                {
                                                    //hack for  remainder 
                                                    if (((mInTimeDayNextDay - mInTimeDay + 27) % 27) == 2)
                                                        {
                                                            // With a gap of 2, only 8 at the next sunrise leaves
                                                            // segment 7 wholly inside the day, for example 6 at
                                                            // sunrise and 8 at the next.
                                                            if (mInTimeDayNextDay == 8)
                                                                {
                                                                    // The start is the edge from 6 to 7 at 93.33
                                                                    // degrees; the end is the edge into 8 at 106.67
                                                                    // degrees.
                                                                    pyYStart = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                                                    var mflam = mInTimeDayNextDay % 27;
                                                                    pyEnding = CalculateTransit(aii, ((mflam) * 40f / 3f), 2, 1);
                                                                } else
                                                                {
                                                                    // The whole segment between the sunrises is not 7,
                                                                    // so nothing is stored.
                                                                    pyEnding = 0;
                                                                    pyYStart = 0;
                                                                }
                                                        } else
                                                        {
                                                            // The gap is not 2, so no single whole segment lies
                                                            // inside the day.
                                                            pyEnding = 0;
                                                            pyYStart = 0;
                                                        }
                                                }
                                        }

                                    // Clock hour of sunrise, from the fractional day after adding
                                    // dZone/360, times 24.
                                    myYogaEndTime = (aii +GlobalFunction.ActiveSet.dZone /360- Math.Floor (aii +GlobalFunction.ActiveSet.dZone /360)) * 24;
                                    if (pyYStart > 0)
                                        {
                                            // The start takes the current key in pDayArr and
                                            // pYStart.
                                            pDayArr.Add (mup, piday);
                                            pyYStart = (pyYStart - aii) * 24;
                                            pyYStart = pyYStart + myYogaEndTime;

                                            pYStart.Add (mup, pyYStart);
                                            mup++;
                                        }
                                    if (pyEnding > 0)
                                        {
                                            // The end takes the next key; a span found in the
                                            // first or third case therefore uses two consecutive
                                            // keys.
                                            pDayArr.Add (mup, piday);
                                            pyEnding = (pyEnding - aii) * 24;
                                            pyEnding = pyEnding + myYogaEndTime;
                                            pYEnding.Add (mup, pyEnding);
                                            mup++;
                                        }
                                }
                            // Runs for every date, including those skipped above.
                            piday = utilities.AddDays (piday, 1);
                            aii = NextSunRise;
                            WeekDay = ((short)((WeekDay + 1) % 7));
                        }
                } catch (Exception ex)
                {}

            // Entry count plus 2; it stays 2 when no weekday-0 date matches.
            return (mup);
        }

        /// <summary>
        /// Same as CallRaviPushyaYogaReport, but for weekday 4. It takes its hour base from
        /// DaysToLocalHours instead of the inline fraction formula.
        /// </summary>
        public int CallGuruPushyaYogaReport (DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            // A single Astronomy object serves the whole call.
            Astronomy utilities = new Astronomy ();

            TmType ptime;
            ptime = new TmType ();
            short mInTimeDay;
            double pyYStart = 0;
            double pyEnding = 0;

            // Made before the try, so they are assigned even when the scan throws.
            pDayArr = new Hashtable ();
            pYStart = new Hashtable ();
            pYEnding = new Hashtable ();

            double gd;
            // The key starts at 2 and is returned as the next unused key.
            int mup = 2;

            double myYogaEndTime;
            double tempmTransitTime = 0;
            // Exceptions end the scan silently and return the partial results.
            try
                {
                    DateTime db1 = new DateTime (piday.Year, piday.Month, piday.Day);
                    DateTime dd1 = db1.AddMonths (16);
                    TimeSpan dayCompare = dd1.Subtract (db1);
                   // Every date from the start through sixteen months later, inclusive.
                   int DaysForChart= dayCompare.Days +1;
                    GlobalFunction.ActiveSet.OptSunRise = false;
                    // Global settings changed for the sunrise computations and kept afterwards.
                    GlobalFunction.Lmt1 =10964;
                    ptime.Hour = 12;
                    ptime.Minute = 0;
                    ptime.Second = 0;
                    int indx;
                    for (indx = 0; indx < DaysForChart; indx++)
                        {
                            gd = utilities.Days (piday, ptime);
                            aii = utilities.SunRise (gd);
                            
                            // mSunRise is a copy of aii that is passed by reference below.
                            double mSunRise = aii;

                            // calculate the vara
                            WeekDay = (short)(Astronomy.yw (aii + GlobalFunction.ActiveSet.dZone /360- 1, 7));

                            // Only weekday 4 is checked; on other dates NextSunRise is not
                            // recomputed.
                            if (WeekDay == 4)
                                {
                                    // calculate sunRiseNextDay
                                    NextSunRise = utilities.SunRise (aii + 1.5);
                                    MonDeg = utilities.CalcDegreePanchang (2, aii);
                                    // Index 7 spans 93.33 to 106.67 degrees.
                                    mInTimeDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));

                                    // Zero means no time for this date.
                                    pyEnding = 0;
                                    pyYStart = 0;
                                    // check for the condition
                                    if (mInTimeDay == 7)
                                        {
                                            // startYogaTime taking at start
                                            pyYStart = aii;
                                            // The span starts at sunrise and ends at the
                                            // 106.67-degree edge or the next sunrise, whichever
                                            // comes first.
                                            tempmTransitTime = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                            if (tempmTransitTime > NextSunRise)
                                                pyEnding = NextSunRise;
                                            else
                                                pyEnding = tempmTransitTime;
                                        } else
                                        {
                                            // MonDeg is replaced with the degree at the next
                                            // sunrise.
                                            MonDeg = utilities.CalcDegreePanchang (2, NextSunRise);
                                            short mInTimeDayNextDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));
                                            // The segment first appears at the next sunrise, so
                                            // the span starts at its 93.33-degree edge and ends at
                                            // the next sunrise.
                                            if (mInTimeDayNextDay == 7)
                                                {
                                                    // calculate endtime
                                                    pyEnding = NextSunRise;
                                                    tempmTransitTime = CalculateTransit(aii, ((mInTimeDayNextDay) * 40f / 3f), 2, 1);
                                                    pyYStart = tempmTransitTime;
                                                } else
                                                {
                                                    //hack for  remainder 
                                                    if (((mInTimeDayNextDay - mInTimeDay + 27) % 27) == 2)
                                                        {
                                                            if (mInTimeDayNextDay == 8)
                                                                {
                                                                    // The span is from entering 7 at 93.33 degrees to
                                                                    // entering 8 at 106.67 degrees.
                                                                    pyYStart = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                                                    var mflam = mInTimeDayNextDay % 27;
                                                                    pyEnding = CalculateTransit(aii, ((mflam) * 40f / 3f), 2, 1);
                                                                } else
                                                                {
                                                                    // The in-between segment is not 7, so nothing is
                                                                    // stored.
                                                                    pyEnding = 0;
                                                                    pyYStart = 0;
                                                                }
                                                        } else
                                                        {
                                                            // No single whole segment lies between the sunrises.
                                                            pyEnding = 0;
                                                            pyYStart = 0;
                                                        }
                                                }
                                        }

                                    // The hour base comes from DaysToLocalHours with mSunRise
                                    // passed by reference. The offsets below subtract mSunRise
                                    // after this call, so any change the call makes to it carries
                                    // into them.
                                    myYogaEndTime = DaysToLocalHours (ref mSunRise);
                                    if (pyYStart > 0)
                                        {
                                            // The date and start time share the current key.
                                            pDayArr.Add (mup, piday);
                                            pyYStart = (pyYStart - mSunRise) * 24;
                                            pyYStart = pyYStart + myYogaEndTime;

                                            pYStart.Add (mup, pyYStart);
                                            mup++;
                                        }
                                    if (pyEnding > 0)
                                        {
                                            // The end uses the next key, measured from mSunRise
                                            // like the start.
                                            pDayArr.Add (mup, piday);
                                            pyEnding = (pyEnding - mSunRise) * 24;
                                            pyEnding = pyEnding + myYogaEndTime;
                                            pYEnding.Add (mup, pyEnding);
                                            mup++;
                                        }
                                }
                            // Every date advances here, whatever its weekday.
                            piday = utilities.AddDays (piday, 1);
                            aii = NextSunRise;
                            WeekDay = ((short)((WeekDay + 1) % 7));
                        }
                } catch (Exception ex)
                {}

            // Entry count plus 2.
            return (mup);
        }

        /// <summary>
        /// Works like the other multi-weekday methods, but its lists cover weekdays 0 to 4 and 6
        /// only.
        /// </summary>
        public int CallKaalYogaReport (DtType piday, out Hashtable pDayArr, out Hashtable pYStart, out Hashtable pYEnding)
        {
            // A single Astronomy object serves the whole scan.
            Astronomy utilities = new Astronomy ();

            int indx;
            TmType ptime;
            ptime = new TmType ();
            double myYogaEndTime;
            short mInTimeDay;
            double tempmTransitTime = 0;

            // Created before the try, so they are never left unassigned.
            pDayArr = new Hashtable ();
            pYStart = new Hashtable ();
            pYEnding = new Hashtable ();

            double gd;
            // The shared key starts at 2.
            int mup = 2;
            double pyYStart = 0;
            double pyEnding = 0;
            // A caught exception returns the key and entries gathered so far.
            try
                {
                    DateTime db1 = new DateTime (piday.Year, piday.Month, piday.Day);
                    DateTime dd1 = db1.AddMonths (16);
                    TimeSpan dayCompare = dd1.Subtract (db1);
                   // Every date from the start through sixteen months later, inclusive.
                   int DaysForChart= dayCompare.Days +1;
                    GlobalFunction.ActiveSet.OptSunRise = false;
                    // Global settings changed here stay changed after the call.
                    GlobalFunction.Lmt1 =10964;
                    ptime.Hour = 12;
                    ptime.Minute = 0;
                    ptime.Second = 0;

                    for (indx = 0; indx < DaysForChart; indx++)
                        {
                           
                            gd = utilities.Days (piday, ptime);

                            // The sunrise for the date's 12:00 day value, kept in the member aii.
                            aii = utilities.SunRise (gd);
                            
                            double mSunRise = aii;

                            // calculate the vara
                            WeekDay = (short)(Astronomy.yw (aii + GlobalFunction.ActiveSet.dZone /360- 1, 7));

                            // calculate sunRiseNextDay
                            NextSunRise = utilities.SunRise (aii + 1.5);

                            // calc nakshatra
                            MonDeg = utilities.CalcDegreePanchang (2, aii);
                            // The segment index at sunrise; a degree of 330 gives 24.75, which is
                            // index 24.
                            mInTimeDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));

                            // Cleared for each date so that earlier times are not stored again.
                            pyEnding = 0;
                            pyYStart = 0;
                            // check for the condition
                            // 1st case
                            if ((WeekDay == 0 && mInTimeDay == 1)
                                || (WeekDay == 1 && mInTimeDay == 5)
                                || (WeekDay == 2 && mInTimeDay == 9)
                                || (WeekDay == 3 && mInTimeDay == 13)
                                || (WeekDay == 4 && mInTimeDay == 17)
                                || (WeekDay == 6 && mInTimeDay == 24)
                                )
                                {
                                    // startYogaTime taking at start
                                    pyYStart = aii;
                                    // The span runs from sunrise to the far edge of the listed
                                    // segment; index 24 gives 25 * 40 / 3 = 333.33 degrees.
                                    tempmTransitTime = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                    // Capped at the next sunrise.
                                    if (tempmTransitTime > NextSunRise)
                                        pyEnding = NextSunRise;
                                    else
                                        pyEnding = tempmTransitTime;
                                } else
                                {
                                    // The degree at the next sunrise, replacing MonDeg.
                                    MonDeg = utilities.CalcDegreePanchang (2, NextSunRise);
                                    short mInTimeDayNextDay = ((short)(Math.Floor (Astronomy.yw (MonDeg, 360.0) * 3 / 40)));
                                    // The listed segment is found only at the next sunrise, so it
                                    // began during the day.
                                    if ((WeekDay == 0 && mInTimeDayNextDay == 1)
                                        || (WeekDay == 1 && mInTimeDayNextDay == 5)
                                        || (WeekDay == 2 && mInTimeDayNextDay == 9)
                                        || (WeekDay == 3 && mInTimeDayNextDay == 13)
                                        || (WeekDay == 4 && mInTimeDayNextDay == 17)
                                        || (WeekDay == 6 && mInTimeDayNextDay == 24)
                                        )
                                        {
                                            // calculate endtime
                                            pyEnding = NextSunRise;
                                            // The start is the transit to index * 40 / 3, searched
                                            // from this date's sunrise; the end is the next
                                            // sunrise.
                                            tempmTransitTime = CalculateTransit(aii, ((mInTimeDayNextDay) * 40f / 3f), 2, 1);
                                            pyYStart = tempmTransitTime;
                                        } else
                                        {
                                            // A wrapped gap of 2 means one whole segment lies
                                            // between the sunrises.
                                            if (((mInTimeDayNextDay - mInTimeDay + 27) % 27) == 2)
                                                {
                                                    // Each value is one past the weekday's listed index,
                                                    // so the in-between segment is the one tested; for
                                                    // weekday 6, index 25 at the next sunrise means
                                                    // segment 24 was wholly inside the day.
                                                    if ((WeekDay == 0 && mInTimeDayNextDay == 2)
                                                        || (WeekDay == 1 && mInTimeDayNextDay == 6)
                                                        || (WeekDay == 2 && mInTimeDayNextDay == 10)
                                                        || (WeekDay == 3 && mInTimeDayNextDay == 14)
                                                        || (WeekDay == 4 && mInTimeDayNextDay == 18)
                                                        || (WeekDay == 6 && mInTimeDayNextDay == 25)
                                                        )
                                                        {
                                                            // The span runs from entering the in-between segment
                                                            // to entering the next sunrise's segment.
                                                            pyYStart = CalculateTransit(aii, ((mInTimeDay + 1) * 40f / 3f), 2, 1);
                                                            var mflam = mInTimeDayNextDay % 27;
                                                            pyEnding = CalculateTransit(aii, ((mflam) * 40f / 3f), 2, 1);
                                                        } else
                                                        {
                                                            // Not listed, so nothing is stored.
                                                            pyEnding = 0;
                                                            pyYStart = 0;
                                                        }
                                                } else
                                                {
                                                    // The gap is not 2, so this case adds nothing.
                                                    pyEnding = 0;
                                                    pyYStart = 0;
                                                }
                                        }
                                }

                            // Sunrise as a clock hour, used as the base for both stored times.
                            myYogaEndTime = (aii + GlobalFunction.ActiveSet.dZone /360- Math.Floor (aii + GlobalFunction.ActiveSet.dZone /360)) * 24;
                            if (pyYStart > 0)
                                {
                                    // The date and start time take the current key.
                                    pDayArr.Add (mup, piday);
                                    pyYStart = (pyYStart - aii) * 24;
                                    pyYStart = pyYStart + myYogaEndTime;

                                    pYStart.Add (mup, pyYStart);
                                    mup++;
                                }
                            if (pyEnding > 0)
                                {
                                    // The end and its date take the following key.
                                    pDayArr.Add (mup, piday);
                                    pyEnding = (pyEnding - aii) * 24;
                                    pyEnding = pyEnding + myYogaEndTime;
                                    pYEnding.Add (mup, pyEnding);
                                    mup++;
                                }
                            // The next date's sunrise and weekday are computed at the top of the
                            // loop.
                            piday = utilities.AddDays (piday, 1);

                            aii = NextSunRise;

                            WeekDay = ((short)((WeekDay + 1) % 7));
                        }
                } catch (Exception ex)
                {}

            // Returns the next unused key; the number of entries is this value minus 2.
            return (mup);
        }
    }
}
