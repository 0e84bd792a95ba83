/*
 * Builds nested time-period tables for a chart. Calculate takes the dashaType case (0 to 12),
 * which sets a cycle of lords with year lengths, the part of the first period still left at birth,
 * and a span. It lays the cycle out as day-number boundaries from birthDays and goes dashaLevel
 * levels deep into the period that holds the target day. Results go into the shared fillValues
 * array, while periodStarts, periodCount and targetDays stay on the instance so a later call can
 * step to the next or previous window or open a clicked row. The CallDashaCalc and
 * CallDashaPredictionCalc overloads set the inputs, load the birth data and target, and run
 * Calculate. FillDateList and DayNumberToText turn the stored boundaries into strings, and two
 * separate helpers return the birth balance as years, months and days.
 */
using System;

namespace DallaRa
{
    /// <summary>
    /// One instance holds one chart's period state, and that state carries over between calls.
    /// Overloads that only move the target read the boundaries, birth day and degree left by an
    /// earlier run on the same instance.
    /// </summary>
    public class Dashas
    {
        /// <summary>
        /// Chooses the case in Calculate's switch. Cases 0 to 12 exist, and any other value matches
        /// none of them, so the defaults set before the switch are used.
        /// </summary>
        internal int dashaType;
        /// <summary>
        /// Number of whole windows Calculate steps from the target before it stops. Positive steps
        /// go later, negative steps go earlier, and zero just finds the window holding the target.
        /// Calculate counts it down to zero.
        /// </summary>
        internal int pendingMoves;
        /// <summary>
        /// Number of rows in one cycle of the current system: 7, 8, 9 or 12. Each case in Calculate
        /// sets it. The previous run's value is also read at the start of Calculate, before the
        /// switch, when nextSet steps from the old window.
        /// </summary>
        internal int periodCount;
        /// <summary>
        /// Day number whose period Calculate finds, on the same scale as birthDays. Calculate
        /// writes back the value it actually used, including any nextSet nudge.
        /// </summary>
        internal double targetDays;
        /// <summary>
        /// Birth moment as a day number from Astronomy.Days. Every boundary is birthDays plus an
        /// offset, and targets are held within birthDays to birthDays + spanDays.
        /// </summary>
        private double birthDays;
        /// <summary>
        /// Copied from ActiveSet.PlanetDegree[2]. In most cases its position picks the starting
        /// lord and the part of that lord's period still left at birth.
        /// </summary>
        private double moonDegree;
        /// <summary>
        /// How deep Calculate goes. At 1 the rows are the top cycle. Each further level swaps the
        /// rows for the sub-periods of the row that holds the target. Defaults to 2.
        /// </summary>
        internal byte dashaLevel;
        /// <summary>
        /// Calculate's output, cleared on each run. Slots 0-4 hold the enclosing period's length
        /// and slots 5-9 the birth balance, each as days, years, months, days and hours. Slot 10 is
        /// total years, 11-12 the segment and quarter of moonDegree, and 13 the direction flag.
        /// Slot 14 is the starting lord, 15-18 the lord picked at each level, 19-44 lord/boundary
        /// pairs per row, and 48-49 the first and last sign.
        /// </summary>
        internal double[] fillValues;
        /// <summary>
        /// Row boundaries in day numbers. Row r runs from periodStarts[r-1] to periodStarts[r], and
        /// slot 0 is where the first listed row starts. The values are kept after Calculate so
        /// nextSet and the row-click overloads can aim 0.001 day inside a boundary.
        /// </summary>
        internal double[] periodStarts;
        /// <summary>
        /// Time strings written by FillDateList next to each date. Only the first ten of its 13
        /// slots are filled.
        /// </summary>
        private string[] periodTimes;
        /// <summary>
        /// When set, Calculate drops the target and uses the start of the period running at birth.
        /// </summary>
        public static bool FlagPrint;
        /// <summary>
        /// Step request for the next Calculate. Above zero it aims just past the last boundary of
        /// the previous window, below zero just before its first. Calculate clears it after reading
        /// it.
        /// </summary>
        internal sbyte nextSet;
        /// <summary>
        /// Date stored by the DtType CallDashaCalc overload and read by SetTargetDate when
        /// settingType is 2.
        /// </summary>
        private DtType dashaDate;
        /// <summary>
        /// Sizes the shared arrays. periodStarts needs 14 slots because the build loop in Calculate
        /// writes up to index periodCount + 1, which is 13 for the twelve-row case.
        /// </summary>
        public Dashas()
        {
            dashaLevel = 2;
            fillValues = new double[50];
            periodStarts = new double[14];
            periodTimes = new string[13];
        }
        #region "Next"
        /// <summary>
        /// Turns the last Calculate's fillValues into ten date strings and nine lord numbers.
        /// dates[r] and dates[r+1] bracket the period of planets[r]. If anything throws, the
        /// outputs keep whatever was written so far.
        /// </summary>
        private void FillDateList(out string[] dates, out short[] planets)
        {
            dates = new string[10];
            planets = new short[9];
            try
            {
                short slot;
                short row = 0;
                // Even slots 20 to 38 hold boundaries 0 to 9. Each boundary's time string goes to
                // periodTimes at the same row.
                slot = 20;
                while (slot <= 38)
                {
                    DayNumberToText(fillValues[(int)slot], out dates[(int)row], out periodTimes[(int)row]);
                    row++;
                    slot += 2;
                }
                row = 0;
                // Odd slots 21 to 37 hold the lords of rows 1 to 9. The lord in slot 19, paired
                // with boundary 0, is skipped, so planets[0] is the lord of the period that starts
                // at dates[0].
                slot = 21;
                while (slot <= 37)
                {
                    // Lords are stored as whole numbers in doubles, so this cast keeps the value.
                    planets[(int)row] = (short)fillValues[(int)slot];
                    row++;
                    slot += 2;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Formats one boundary as a date and a time. Calculate stores the marker -9.999999999E+09
        /// for boundaries before birth or past the span end. That marker gets texts from c.wg,
        /// chosen by ActiveSet.BCFlag, instead of a converted date.
        /// </summary>
        internal void DayNumberToText(double dayNumber, out string dateText, out string timeText)
        {
            // The exact comparison is reliable because Calculate writes this very constant.
            if (dayNumber == -9.999999999E+09)
            {
                if (GlobalFunction.ActiveSet.BCFlag)
                    dateText = c.wg(1246006073);
                else
                    dateText = c.wg(1246006216);
                timeText = c.wg(1246006239);
                return;
            }
            ConvertDayNumber(dayNumber, out dateText, out timeText);
        }
        /// <summary>
        /// Fills a date struct and a time struct from the same day number and renders each with its
        /// own ToStr method.
        /// </summary>
        private void ConvertDayNumber(double dayNumber, out string dateText, out string timeText)
        {
            DtType date;
            TmType time;
            date = default(DtType);
            time = default(TmType);
            date.NumToDateType(dayNumber);
            time.NumToTimeType(dayNumber);
            dateText = date.DateToStr();
            timeText = time.TimeToStr();
        }
        #endregion
        #region "Legancy"
        /// <summary>
        /// Loads the two birth inputs Calculate depends on, moonDegree and birthDays. It must run
        /// before Calculate whenever the active chart changes. The astronomy argument is only used
        /// for its Days method.
        /// </summary>
        internal void LoadBirth(ref Astronomy astronomy)
        {
            try
            {
                moonDegree = GlobalFunction.ActiveSet.PlanetDegree[2];
                birthDays = astronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
            }
            catch (Exception)
            {
            }
        }
        internal void CalcFromDashaDate(out string[] dates, out short[] planets)
        {
            // Both outputs stay null if any step below throws.
            dates = null;
            planets = null;
            try
            {
                string[] dateList = new string[10];
                short[] planetList = new short[9];
                Astronomy astronomy = new Astronomy();
                // This path always uses the first system with no window steps, replacing whatever
                // dashaType and pendingMoves the caller set.
                dashaType = 0;
                pendingMoves = 0;
                // LoadBirth comes first so the birth boundary and degree used by Calculate belong
                // to the active chart.
                LoadBirth(ref astronomy);
                DtType date;
                // With BCFlag set the target is the birth date, otherwise the stored option date.
                if (GlobalFunction.ActiveSet.BCFlag)
                {
                    date.Year = GlobalFunction.ActiveSet.DOB.Year;
                    date.Month = GlobalFunction.ActiveSet.DOB.Month;
                    date.Day = GlobalFunction.ActiveSet.DOB.Day;
                }
                else
                {
                    date.Year = GlobalFunction.ActiveSet.OptDashaDate.Year;
                    date.Month = GlobalFunction.ActiveSet.OptDashaDate.Month;
                    date.Day = GlobalFunction.ActiveSet.OptDashaDate.Day;
                }
                // Only a date is passed here, unlike the Days calls elsewhere, which also take a
                // time.
                targetDays = astronomy.DateToDays(date);
                Calculate();
                // FillDateList reads the fillValues that Calculate has just written, so the order
                // of these two calls matters.
                FillDateList(out dateList, out planetList);
                dates = dateList;
                planets = planetList;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same flow as CalcFromDashaDate. The target is the current clock moment, or the birth
        /// date and time when BCFlag is set, converted with Days so the time of day counts.
        /// </summary>
        internal void CalcFromNow(out string[] dates, out short[] planets, short settingType)
        {
            dates = null;
            planets = null;
            try
            {
                string[] dateList = new string[10];
                short[] planetList = new short[9];
                Astronomy astronomy = new Astronomy();
                dashaType = 0;
                pendingMoves = 0;
                LoadBirth(ref astronomy);
                DtType date;
                TmType time;
                // Read once so the date and time fields come from the same instant.
                DateTime now = DateTime.Now;
                if (GlobalFunction.ActiveSet.BCFlag)
                {
                    date.Year = GlobalFunction.ActiveSet.DOB.Year;
                    date.Month = GlobalFunction.ActiveSet.DOB.Month;
                    date.Day = GlobalFunction.ActiveSet.DOB.Day;
                    time.Hour = GlobalFunction.ActiveSet.TOB.Hour;
                    time.Minute = GlobalFunction.ActiveSet.TOB.Minute;
                    time.Second = GlobalFunction.ActiveSet.TOB.Second;
                }
                else
                {
                    date.Day = now.Day;
                    date.Month = now.Month;
                    date.Year = now.Year;
                    time.Hour = now.Hour;
                    time.Minute = now.Minute;
                    time.Second = now.Second;
                }
                targetDays = astronomy.Days(date, time);
                Calculate();
                FillDateList(out dateList, out planetList);
                dates = dateList;
                planets = planetList;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Core routine. It picks the target from nextSet or targetDays, and the dashaType case
        /// sets lords, years, periodCount, totalYears, spanDays, the starting index and the balance
        /// left at birth. It then lays the cycle out from birthDays and repeats it until the target
        /// falls inside. It goes down to dashaLevel, applies pendingMoves, and writes every result
        /// into fillValues. lords and years are 1-based, and slot 0 repeats the last slot, so an
        /// index of 0 from modulo arithmetic names the same period as periodCount.
        /// </summary>
        internal void Calculate()
        {
            try
            {
                int[] lords = new int[13];
                // Three sub-lords per lord for case 11. Lord L owns slots 3L-3 to 3L-1, so lord 1
                // uses slots 0-2 and lord 9 uses slots 24-26.
                int[] subLords = new int[]
                {
                    1,
                    2,
                    3,
                    5,
                    1,
                    2,
                    3,
                    7,
                    6,
                    2,
                    3,
                    5,
                    9,
                    5,
                    1,
                    3,
                    6,
                    4,
                    8,
                    4,
                    7,
                    3,
                    9,
                    8,
                    7,
                    8,
                    9
                };
                // Year length per lord for case 9, read at lord minus one. Lords there run from 1
                // to 12.
                int[] yearTable = new int[]
                {
                    7,
                    16,
                    9,
                    21,
                    5,
                    9,
                    16,
                    7,
                    10,
                    4,
                    4,
                    10
                };
                // For case 8, slot signIndex + 1 names the planet whose sign is counted from that
                // sign. Slot 8 gives planet 3 and slot 11 gives planet 7, the two counts the later
                // pair check may replace.
                int[] planetOrder = new int[]
                {
                    5,
                    3,
                    6,
                    4,
                    2,
                    1,
                    4,
                    6,
                    3,
                    5,
                    7,
                    7,
                    5
                };
                // Scratch buffer for case 8 when the twelve year counts are reordered for a new
                // cycle or level. All 13 slots are written before they are read.
                int[] tempYears = new int[]
                {
                    12,
                    1,
                    2,
                    3,
                    4,
                    5,
                    6,
                    7,
                    8,
                    9,
                    10,
                    11,
                    12
                };
                // Case 3 splits the circle into eight unequal segments: three of 160/3 degrees and
                // five of 40, adding up to 360.
                double[] segmentWidths = new double[]
                {
                    53.333333333333336,
                    40,
                    53.333333333333336,
                    40,
                    40,
                    40,
                    53.333333333333336,
                    40
                };
                double[] years;
                long[] rowLords;
                long index;
                long startIndex;
                long lord;
                long part;
                int quarter;
                long totalYears;
                double periodYears;
                long savedCount;
                long i;
                long k;
                long forward;
                long firstSign;
                long lastSign;
                long pass;
                long savedMoves;
                long level;
                long direction;
                long j;
                long sign;
                long planetA;
                long planetB;
                long signA;
                long signB;
                long countA;
                long countB;
                long offset;
                long signNo;
                long prevDirection;
                long moveLimit;
                long moveBack;
                double daysPerYear;
                double rest;
                double spanDays;
                double position;
                double portion;
                double balance;
                double shift;
                double fraction;
                double mainLength;
                double value;
                double swap;
                double[] degrees;
                double moonSign;
                int group;
                int signIndex;
                bool sameSign;
                bool endSet;
                bool firstPass;
                double current;
                byte[] forwardSigns;
                byte[] backwardSigns;
                byte[] signs;
                int pos;
                int step;
                long temp;
                // years keeps this 13-slot array. buffer is then pointed at a new 9-slot array
                // that becomes degrees.
                double[] buffer = new double[13];
                years = buffer;
                // rowLords[r] is the lord of the row ending at periodStarts[r]. The build loop
                // overwrites slots 0 to periodCount + 1 (at most 12) before they are read.
                rowLords = new long[]
                {
                    4L,
                    9L,
                    472176292L,
                    0L,
                    43760L,
                    472176308L,
                    3588736L,
                    1185628L,
                    1L,
                    3560904L,
                    472176068L,
                    1L,
                    298720L
                };
                // Defaults before the switch; each case overwrites what it uses.
                index = 1L;
                totalYears = 120L;
                firstSign = 0L;
                lastSign = 0L;
                level = 0L;
                direction = 56952L;
                spanDays = 43830;
                balance = 1432.9508292798278;
                fraction = 1;
                mainLength = 1;
                buffer = new double[9];
                degrees = buffer;
                current = 0;
                // Every year count becomes days through this factor, here and in the breakdowns
                // into months, days and hours.
                daysPerYear = 365.25;
                forward = 0L;
                // moveLimit and moveBack stay zero in this method. pass therefore stays 0, and the
                // outer stepping loop finishes after a single run of its inner loop.
                moveLimit = 0L;
                moveBack = 0L;
                i = 0L;
                // Clearing all 50 slots makes any slot a case does not set read as 0. That covers
                // slots 45 to 47 always, and 48-49 outside case 9.
                while (i < 50L)
                {
                    fillValues[(int)i] = 0;
                    i++;
                }
                // Stepping reads the previous run's periodStarts and periodCount before the switch
                // replaces periodCount. The 0.001-day nudge puts the target just inside the next
                // or previous window, so a last boundary of 1000.0 gives 1000.001.
                if (nextSet != 0)
                {
                    if (nextSet > 0)
                        current = periodStarts[periodCount] + 0.001;
                    else if (nextSet < 0)
                        current = periodStarts[0] - 0.001;
                }
                else
                    current = targetDays;
                // Written back so later overloads that set no new date find this target again.
                targetDays = current;
                // Cleared so a repeated call without a new request does not step a second time.
                nextSet = 0;
                int selector = dashaType;
                switch (selector)
                {
                    // Nine lords whose years add up to 120, taken over nine segments of 40/3
                    // degrees of the value from Astronomy.yw(moonDegree, 120).
                    case 0:
                        {
                            totalYears = 120L;
                            periodCount = 9;
                            lords[0] = 4;
                            lords[1] = 9;
                            lords[2] = 6;
                            lords[3] = 1;
                            lords[4] = 2;
                            lords[5] = 3;
                            lords[6] = 8;
                            lords[7] = 5;
                            lords[8] = 7;
                            lords[9] = 4;
                            years[0] = 17;
                            years[1] = 7;
                            years[2] = 20;
                            years[3] = 6;
                            years[4] = 10;
                            years[5] = 7;
                            years[6] = 18;
                            years[7] = 16;
                            years[8] = 19;
                            years[9] = 17;
                            // spanDays is one full cycle. Targets outside birthDays to birthDays +
                            // spanDays are clamped later.
                            spanDays = totalYears * daysPerYear;
                            position = Astronomy.yw(moonDegree, 120d);
                            // % binds tighter than +, so the added term is 1 % periodCount, which
                            // is 1 here. index is therefore the 1-based segment of position.
                            // Example: position 20 gives (long)1.5 + 1 = 2.
                            index = (long)(position * 3d / 40d) + 1 % periodCount;
                            // Degrees left to the end of that segment: 2 × 40/3 - 20 = 6.667 in
                            // the example.
                            portion = index * 40d / 3d - position;
                            // The unelapsed share of the segment times that lord's years, in days.
                            // In the example, 6.667 × 3/40 = 0.5, times years[2] = 20, times
                            // 365.25, gives 3652.5 days.
                            balance = portion * 3d / 40d * years[index] * daysPerYear;
                            break;
                        }

                    // Eight lords adding up to 116 years. moonDegree minus 93.333333 goes through
                    // Astronomy.yw twice, with 360 and then 106.666667, and then follows the same
                    // segment and remaining-portion steps as case 0.
                    case 1:
                        {
                            totalYears = 116L;
                            periodCount = 8;
                            lords[0] = 6;
                            lords[1] = 1;
                            lords[2] = 3;
                            lords[3] = 5;
                            lords[4] = 7;
                            lords[5] = 9;
                            lords[6] = 2;
                            lords[7] = 4;
                            lords[8] = 6;
                            years[0] = 18;
                            years[1] = 11;
                            years[2] = 12;
                            years[3] = 13;
                            years[4] = 14;
                            years[5] = 15;
                            years[6] = 16;
                            years[7] = 17;
                            years[8] = 18;
                            spanDays = totalYears * daysPerYear;
                            position = Astronomy.yw(Astronomy.yw(moonDegree - 93.333333, 360), 106.666667);
                            index = (long)(position * 3d / 40d) + 1 % periodCount;
                            portion = index * 40d / 3d - position;
                            balance = portion * 3d / 40d * years[index] * daysPerYear;
                            break;
                        }

                    // Eight lords adding up to 112 years, with position taken from 360 minus
                    // moonDegree.
                    case 2:
                        {
                            totalYears = 112L;
                            periodCount = 8;
                            lords[0] = 2;
                            lords[1] = 1;
                            lords[2] = 5;
                            lords[3] = 9;
                            lords[4] = 4;
                            lords[5] = 8;
                            lords[6] = 3;
                            lords[7] = 7;
                            lords[8] = 2;
                            years[0] = 21;
                            years[1] = 7;
                            years[2] = 9;
                            years[3] = 11;
                            years[4] = 13;
                            years[5] = 15;
                            years[6] = 17;
                            years[7] = 19;
                            years[8] = 21;
                            spanDays = totalYears * daysPerYear;
                            position = Astronomy.yw(360 - moonDegree, 106.66666666666667);
                            index = (long)(position * 3d / 40d) + 1 % periodCount;
                            // Unlike the other segment cases, portion here is the degrees already
                            // passed in the segment, not those left. With position 20, index is 2
                            // and portion is 20 - 40/3 = 6.667.
                            portion = position - (index - 1L) * 40d / 3d;
                            balance = portion * 3d / 40d * years[index] * daysPerYear;
                            break;
                        }

                    // Eight lords adding up to 108 years over segmentWidths. The starting offset
                    // shift depends on GlobalFunction.OptAshtottariMode.
                    case 3:
                        {
                            totalYears = 108L;
                            periodCount = 8;
                            lords[0] = 6;
                            lords[1] = 1;
                            lords[2] = 2;
                            lords[3] = 3;
                            lords[4] = 4;
                            lords[5] = 7;
                            lords[6] = 5;
                            lords[7] = 8;
                            lords[8] = 6;
                            years[0] = 21;
                            years[1] = 6;
                            years[2] = 15;
                            years[3] = 8;
                            years[4] = 17;
                            years[5] = 10;
                            years[6] = 19;
                            years[7] = 12;
                            years[8] = 21;
                            // sameSign becomes true when any of PlanetDegree[1] to [9] is in the
                            // same 30-degree sign as PlanetDegree[0]. Only mode 2 looks at it.
                            moonSign = Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[0] / 30d);
                            sameSign = false;
                            i = 1L;
                            while (i <= 9L)
                            {
                                if (moonSign == Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[(int)i] / 30d))
                                    sameSign = true;
                                i++;
                            }
                            spanDays = totalYears * daysPerYear;
                            shift = 0;
                            // Mode 0 uses the larger shift and mode 1 the smaller. Mode 2 picks by
                            // sameSign, and any other mode value leaves shift at 0.
                            if (GlobalFunction.OptAshtottariMode == 0)
                                shift = 66.66666666666667;
                            if (GlobalFunction.OptAshtottariMode == 1)
                                shift = 26.666666666666668;
                            if (GlobalFunction.OptAshtottariMode == 2)
                            {
                                if (sameSign)
                                    shift = 66.66666666666667;
                                else
                                    shift = 26.666666666666668;
                            }
                            position = Astronomy.yw(moonDegree - shift, 360);
                            // Subtracts segment widths until position fits, leaving position as
                            // degrees into segment i. Example: 100 minus 53.333 is 46.667, still
                            // over 40, minus 40 is 6.667, which fits the third segment (i = 2).
                            i = 0L;
                            while (position > segmentWidths[(int)i])
                            {
                                position -= segmentWidths[(int)i];
                                i++;
                            }
                            // index is 1-based, so years[index] belongs to segment i.
                            index = i + 1L;
                            // Unelapsed share of the segment times its years. In the example,
                            // (53.333 - 6.667) / 53.333 = 0.875, times years[3] = 8, gives 7
                            // years, or 2556.75 days.
                            balance = (segmentWidths[(int)i] - position) / segmentWidths[(int)i] * years[index] * daysPerYear;
                            break;
                        }

                    // Seven lords adding up to 105 years. This is case 0's segment and portion
                    // method on a position from an offset of 213.333 degrees and Astronomy.yw with
                    // 93.333, which is seven segments of 40/3.
                    case 4:
                        {
                            totalYears = 105L;
                            periodCount = 7;
                            lords[0] = 5;
                            lords[1] = 1;
                            lords[2] = 4;
                            lords[3] = 7;
                            lords[4] = 3;
                            lords[5] = 6;
                            lords[6] = 2;
                            lords[7] = 5;
                            years[0] = 18;
                            years[1] = 12;
                            years[2] = 13;
                            years[3] = 14;
                            years[4] = 15;
                            years[5] = 16;
                            years[6] = 17;
                            years[7] = 18;
                            spanDays = totalYears * daysPerYear;
                            position = Astronomy.yw(Astronomy.yw(moonDegree - 213.33333333333334, 360), 93.33333333333333);
                            index = (long)(position * 3d / 40d) + 1 % periodCount;
                            portion = index * 40d / 3d - position;
                            balance = portion * 3d / 40d * years[index] * daysPerYear;
                            break;
                        }

                    // Seven lords adding up to 100 years, handled as in case 4 but with an offset
                    // of 346.667 degrees.
                    case 5:
                        {
                            totalYears = 100L;
                            periodCount = 7;
                            lords[0] = 7;
                            lords[1] = 1;
                            lords[2] = 2;
                            lords[3] = 6;
                            lords[4] = 4;
                            lords[5] = 5;
                            lords[6] = 3;
                            lords[7] = 7;
                            years[0] = 30;
                            years[1] = 5;
                            years[2] = 5;
                            years[3] = 10;
                            years[4] = 10;
                            years[5] = 20;
                            years[6] = 20;
                            years[7] = 30;
                            spanDays = totalYears * daysPerYear;
                            position = Astronomy.yw(Astronomy.yw(moonDegree - 346.6666666666667, 360), 93.33333333333333);
                            index = (long)(position * 3d / 40d) + 1 % periodCount;
                            portion = index * 40d / 3d - position;
                            balance = portion * 3d / 40d * years[index] * daysPerYear;
                            break;
                        }

                    // Same lords and position as case 0, but every year count is two thirds of
                    // case 0's (17 becomes 11.333), so one cycle lasts 80 years.
                    case 6:
                        {
                            totalYears = 80L;
                            periodCount = 9;
                            lords[0] = 4;
                            lords[1] = 9;
                            lords[2] = 6;
                            lords[3] = 1;
                            lords[4] = 2;
                            lords[5] = 3;
                            lords[6] = 8;
                            lords[7] = 5;
                            lords[8] = 7;
                            lords[9] = 4;
                            years[0] = 11.333333333333334;
                            years[1] = 4.666666666666667;
                            years[2] = 13.333333333333334;
                            years[3] = 4;
                            years[4] = 6.666666666666667;
                            years[5] = 4.666666666666667;
                            years[6] = 12;
                            years[7] = 10.666666666666666;
                            years[8] = 12.666666666666666;
                            years[9] = 11.333333333333334;
                            spanDays = totalYears * daysPerYear;
                            position = Astronomy.yw(moonDegree, 120d);
                            index = (long)(position * 3d / 40d) + 1 % periodCount;
                            portion = index * 40d / 3d - position;
                            balance = portion * 3d / 40d * years[index] * daysPerYear;
                            break;
                        }

                    // Eight lords lasting 1 to 8 years each, 36 years per cycle. spanDays allows
                    // three cycles.
                    case 7:
                        {
                            totalYears = 36L;
                            periodCount = 8;
                            lords[0] = 8;
                            lords[1] = 1;
                            lords[2] = 2;
                            lords[3] = 3;
                            lords[4] = 4;
                            lords[5] = 5;
                            lords[6] = 6;
                            lords[7] = 7;
                            lords[8] = 8;
                            years[0] = 8;
                            years[1] = 1;
                            years[2] = 2;
                            years[3] = 3;
                            years[4] = 4;
                            years[5] = 5;
                            years[6] = 6;
                            years[7] = 7;
                            years[8] = 8;
                            spanDays = totalYears * daysPerYear * 3d;
                            position = Astronomy.yw(moonDegree, 360);
                            // 1-based segment over the whole position, before it is folded onto
                            // the eight lords.
                            index = (long)(position * 3d / 40d) + 1L;
                            portion = index * 40d / 3d - position;
                            // Example: position 5 gives index 1 and portion 8.333. (3 + 1) % 8 =
                            // 4, so the balance is 0.625 × 4 years = 913.125 days. A result of 0
                            // reads slot 0, which repeats the lord and years of slot 8.
                            index = (3L + index) % periodCount;
                            balance = portion * 3d / 40d * years[index] * daysPerYear;
                            break;
                        }

                    // Twelve sign-based rows. Lords are sign numbers 1 to 12, starting from the
                    // sign in ActiveSet.Rasi[0] and running in a direction set by that sign. Each
                    // sign's years are the count from it to the sign of a chosen planet.
                    case 8:
                        {
                            lords[0] = 12;
                            lords[1] = 1;
                            lords[2] = 2;
                            lords[3] = 3;
                            lords[4] = 4;
                            lords[5] = 5;
                            lords[6] = 6;
                            lords[7] = 7;
                            lords[8] = 8;
                            lords[9] = 9;
                            lords[10] = 10;
                            lords[11] = 11;
                            lords[12] = 12;
                            years[0] = 12;
                            years[1] = 1;
                            years[2] = 2;
                            years[3] = 3;
                            years[4] = 4;
                            years[5] = 5;
                            years[6] = 6;
                            years[7] = 7;
                            years[8] = 8;
                            years[9] = 9;
                            years[10] = 10;
                            years[11] = 11;
                            years[12] = 12;
                            periodCount = 12;
                            // Rasi holds 1-based signs. signIndex is the 0-based sign of Rasi[0].
                            signIndex = (int)GlobalFunction.ActiveSet.Rasi[0] - 1;
                            totalYears = 0L;
                            // direction is +1 for 0-based signs 0, 4, 5, 6, 10 and 11, and -1 for
                            // 1, 2, 3, 7, 8 and 9. For sign 0, (0 + 5) % 6 = 5, and 5/3 floors to
                            // 1, giving 2 - 1 = 1.
                            direction = (long)Math.Floor((signIndex + 5) % 6 / 3d) * 2L - 1L;
                            i = 1L;
                            while (i <= 12L)
                            {
                                // Counting direction for this sign: +1 when signIndex % 6 is 0 to
                                // 2, -1 when it is 3 to 5.
                                sign = 1L - (long)Math.Floor(signIndex % 6 / 3d) * 2L;
                                // Steps from signIndex to the sign of planet planetOrder[signIndex
                                // + 1], in the counting direction, giving 1 to 12; a planet in the
                                // sign itself gives 12. The +11 keeps the operand non-negative.
                                // Example: signIndex 0, planet in Rasi 4, forward: (3 + 11) % 12 +
                                // 1 = 3.
                                value = ((GlobalFunction.ActiveSet.Rasi[planetOrder[signIndex + 1]] - 1 - signIndex) * sign + 11L) % 12L + 1L;
                                totalYears = (long)Math.Floor(totalYears + value);
                                years[(int)i] = value;
                                // Moves to the next sign in the cycle direction. The +12 keeps the
                                // operand non-negative before %, and after twelve steps signIndex
                                // is back at its start.
                                signIndex = (int)((long)signIndex + direction + 12L) % 12;
                                i++;
                            }
                            // j is the row holding 0-based sign 7, counted from signIndex in the
                            // cycle direction. Example: signIndex 0, forward: (7 + 12) % 12 + 1 =
                            // 8.
                            j = (7 - signIndex + 12) % 12 + 1;
                            if (direction == -1L)
                                j = (signIndex - 7 + 12) % 12 + 1;
                            // This loop runs twice. The first pass handles sign 7 with planets 3
                            // and 9, counting forward. The second handles sign 10 with planets 7
                            // and 8, counting backward. Each pass may replace the planetA count
                            // made above with a count to planetB.
                            sign = 1L;
                            signIndex = 7;
                            planetA = 3L;
                            planetB = 9L;
                            firstPass = true;
                            while (true)
                            {
                                signA = (long)GlobalFunction.ActiveSet.Rasi[(int)planetA] - 1L;
                                signB = (long)GlobalFunction.ActiveSet.Rasi[(int)planetB] - 1L;
                                // If planetB is in the sign being checked, the planetA count
                                // stays.
                                if (signB != signIndex)
                                {
                                    bool keepCurrent = false;
                                    // If planetA is in the sign and planetB is not, keepCurrent
                                    // stays false and planetB's count is used.
                                    if (signA != signIndex)
                                    {
                                        // Otherwise the planet whose sign holds more of Rasi[1] to
                                        // Rasi[9] wins. On a tie, the one with the larger
                                        // Astronomy.yw value of its degree with 30 wins. planetA's
                                        // count survives only when it wins.
                                        countA = 0L;
                                        countB = 0L;
                                        i = 1L;
                                        while (i <= 9L)
                                        {
                                            if (GlobalFunction.ActiveSet.Rasi[(int)i] - 1 == (int)signA)
                                                countA++;
                                            if (GlobalFunction.ActiveSet.Rasi[(int)i] - 1 == (int)signB)
                                                countB++;
                                            i++;
                                        }
                                        keepCurrent = countA > countB || countA == countB && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)planetA], 30d) > Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)planetB], 30d);
                                    }
                                    if (!keepCurrent)
                                    {
                                        value = Convert.ToDouble(((GlobalFunction.ActiveSet.Rasi[(int)planetB] - 1 - signIndex) * sign + 11L) % 12L + 1L);
                                        // totalYears moves by the same difference, so it stays the
                                        // sum of years[1] to years[12].
                                        totalYears += Convert.ToInt64(value - years[(int)j]);
                                        years[(int)j] = value;
                                    }
                                }
                                if (!firstPass)
                                    break;
                                firstPass = false;
                                // Moves j three rows on, to the row of sign 10: +3 going forward,
                                // or -3 written as +9 going backward, kept within 1 to 12.
                                if (direction == -1L)
                                    j = (j + 8L) % 12L + 1L;
                                else
                                    j = (j + 2L) % 12L + 1L;
                                sign = -1L;
                                signIndex = 10;
                                planetA = 7L;
                                planetB = 8L;
                            }
                            // Slot 0 mirrors slot 12, so index 0 and 12 name the same row.
                            years[0] = years[12];
                            spanDays = totalYears * daysPerYear;
                            // Reloaded because the pair check reused signIndex for signs 7 and 10.
                            signIndex = (int)GlobalFunction.ActiveSet.Rasi[0] - 1;
                            if (direction == 1L)
                                offset = 0L;
                            else
                                offset = 2L;
                            i = 0L;
                            while (i <= 12L)
                            {
                                // Row i gets the 1-based sign signIndex + 1 + (i - 1) × direction.
                                // Offset 2 puts row 1 on that same sign when going backward.
                                // Example: Rasi[0] = 1, forward, gives lords 12, 1, 2, ..., 12.
                                lords[(int)i] = (int)((offset + i * direction + signIndex + 11L) % 12L + 1L);
                                i++;
                            }
                            // The cycle starts at row 1 with its full length as the balance, so no
                            // degree position is used.
                            index = 1L;
                            balance = years[(int)index] * daysPerYear;
                            break;
                        }

                    // Nine lords chosen from sixteen fixed sequences by where moonDegree falls,
                    // with years from yearTable, plus a run of nine signs whose first and last go
                    // to fillValues 48 and 49.
                    case 9:
                        {
                            periodCount = 9;
                            years[0] = 10;
                            years[1] = 7;
                            years[2] = 16;
                            years[3] = 9;
                            years[4] = 21;
                            years[5] = 5;
                            years[6] = 9;
                            years[7] = 16;
                            years[8] = 7;
                            years[9] = 10;
                            position = Astronomy.yw(moonDegree, 80);
                            forward = (long)(position / 40d);
                            // part is the 0-based 40/3-degree segment of position. quarter is 1
                            // plus the Astronomy.yw value of position × 3/10 with 4.
                            part = (long)(position * 3d / 40d);
                            quarter = (int)(Astronomy.yw(position * 3d / 10d, 4) + 1d);
                            // Segments 0 and 2 share group 0, segment 1 is group 1, segment 3 is
                            // group 2, and any higher segment is group 3.
                            if (part == 0L || part == 2L)
                                group = 0;
                            else if (part == 1L)
                                group = 1;
                            else if (part == 3L)
                            {
                                group = 2;
                            }
                            else
                            {
                                group = 3;
                            }

                            // Each group spans four sequences, and the term from moonDegree picks
                            // one. Example: group 1 with that term at 2 selects sequence 1 × 4 + 2
                            // + 1 = 7.
                            group = (int)((long)group * 4L + (long)Math.Floor(Astronomy.yw(moonDegree, 13.333333333333334) * 3d / 10d) + 1L);
                            selector = group;
                            // Each sequence fills lords[1] to lords[9] with numbers from 1 to 12
                            // and repeats lords[9] in lords[0].
                            switch (selector)
                            {
                                case 1:
                                    {
                                        lords[0] = 9;
                                        lords[1] = 1;
                                        lords[2] = 2;
                                        lords[3] = 3;
                                        lords[4] = 4;
                                        lords[5] = 5;
                                        lords[6] = 6;
                                        lords[7] = 7;
                                        lords[8] = 8;
                                        lords[9] = 9;
                                        break;
                                    }

                                case 2:
                                    {
                                        lords[0] = 3;
                                        lords[1] = 10;
                                        lords[2] = 11;
                                        lords[3] = 12;
                                        lords[4] = 8;
                                        lords[5] = 7;
                                        lords[6] = 6;
                                        lords[7] = 4;
                                        lords[8] = 5;
                                        lords[9] = 3;
                                        break;
                                    }

                                case 3:
                                    {
                                        lords[0] = 3;
                                        lords[1] = 2;
                                        lords[2] = 1;
                                        lords[3] = 12;
                                        lords[4] = 11;
                                        lords[5] = 10;
                                        lords[6] = 9;
                                        lords[7] = 1;
                                        lords[8] = 2;
                                        lords[9] = 3;
                                        break;
                                    }

                                case 4:
                                    {
                                        lords[0] = 12;
                                        lords[1] = 4;
                                        lords[2] = 5;
                                        lords[3] = 6;
                                        lords[4] = 7;
                                        lords[5] = 8;
                                        lords[6] = 9;
                                        lords[7] = 10;
                                        lords[8] = 11;
                                        lords[9] = 12;
                                        break;
                                    }

                                case 5:
                                    {
                                        lords[0] = 12;
                                        lords[1] = 8;
                                        lords[2] = 7;
                                        lords[3] = 6;
                                        lords[4] = 4;
                                        lords[5] = 5;
                                        lords[6] = 3;
                                        lords[7] = 2;
                                        lords[8] = 1;
                                        lords[9] = 12;
                                        break;
                                    }

                                case 6:
                                    {
                                        lords[0] = 6;
                                        lords[1] = 11;
                                        lords[2] = 10;
                                        lords[3] = 9;
                                        lords[4] = 1;
                                        lords[5] = 2;
                                        lords[6] = 3;
                                        lords[7] = 4;
                                        lords[8] = 5;
                                        lords[9] = 6;
                                        break;
                                    }

                                case 7:
                                    {
                                        lords[0] = 6;
                                        lords[1] = 7;
                                        lords[2] = 8;
                                        lords[3] = 9;
                                        lords[4] = 10;
                                        lords[5] = 11;
                                        lords[6] = 12;
                                        lords[7] = 8;
                                        lords[8] = 7;
                                        lords[9] = 6;
                                        break;
                                    }

                                case 8:
                                    {
                                        lords[0] = 9;
                                        lords[1] = 4;
                                        lords[2] = 5;
                                        lords[3] = 3;
                                        lords[4] = 2;
                                        lords[5] = 1;
                                        lords[6] = 12;
                                        lords[7] = 11;
                                        lords[8] = 10;
                                        lords[9] = 9;
                                        break;
                                    }

                                case 9:
                                    {
                                        lords[0] = 4;
                                        lords[1] = 9;
                                        lords[2] = 10;
                                        lords[3] = 11;
                                        lords[4] = 12;
                                        lords[5] = 1;
                                        lords[6] = 2;
                                        lords[7] = 3;
                                        lords[8] = 5;
                                        lords[9] = 4;
                                        break;
                                    }

                                case 10:
                                    {
                                        lords[0] = 7;
                                        lords[1] = 6;
                                        lords[2] = 7;
                                        lords[3] = 8;
                                        lords[4] = 12;
                                        lords[5] = 11;
                                        lords[6] = 10;
                                        lords[7] = 9;
                                        lords[8] = 8;
                                        lords[9] = 7;
                                        break;
                                    }

                                case 11:
                                    {
                                        lords[0] = 11;
                                        lords[1] = 6;
                                        lords[2] = 5;
                                        lords[3] = 4;
                                        lords[4] = 3;
                                        lords[5] = 2;
                                        lords[6] = 1;
                                        lords[7] = 9;
                                        lords[8] = 10;
                                        lords[9] = 11;
                                        break;
                                    }

                                case 12:
                                    {
                                        lords[0] = 8;
                                        lords[1] = 12;
                                        lords[2] = 1;
                                        lords[3] = 2;
                                        lords[4] = 3;
                                        lords[5] = 5;
                                        lords[6] = 4;
                                        lords[7] = 6;
                                        lords[8] = 7;
                                        lords[9] = 8;
                                        break;
                                    }

                                case 13:
                                    {
                                        lords[0] = 4;
                                        lords[1] = 12;
                                        lords[2] = 11;
                                        lords[3] = 10;
                                        lords[4] = 9;
                                        lords[5] = 8;
                                        lords[6] = 7;
                                        lords[7] = 6;
                                        lords[8] = 5;
                                        lords[9] = 4;
                                        break;
                                    }

                                case 14:
                                    {
                                        lords[0] = 2;
                                        lords[1] = 3;
                                        lords[2] = 2;
                                        lords[3] = 1;
                                        lords[4] = 9;
                                        lords[5] = 10;
                                        lords[6] = 11;
                                        lords[7] = 12;
                                        lords[8] = 1;
                                        lords[9] = 2;
                                        break;
                                    }

                                case 15:
                                    {
                                        lords[0] = 10;
                                        lords[1] = 3;
                                        lords[2] = 5;
                                        lords[3] = 4;
                                        lords[4] = 6;
                                        lords[5] = 7;
                                        lords[6] = 8;
                                        lords[7] = 12;
                                        lords[8] = 11;
                                        lords[9] = 10;
                                        break;
                                    }

                                case 16:
                                    {
                                        lords[0] = 1;
                                        lords[1] = 9;
                                        lords[2] = 8;
                                        lords[3] = 7;
                                        lords[4] = 6;
                                        lords[5] = 5;
                                        lords[6] = 4;
                                        lords[7] = 3;
                                        lords[8] = 2;
                                        lords[9] = 1;
                                        break;
                                    }
                            }
                            totalYears = 0L;
                            i = 1L;
                            while (i <= 9L)
                            {
                                // Years per row come from yearTable by lord. Sequence 1, with
                                // lords 1 to 9, gives 7, 16, 9, 21, 5, 9, 16, 7 and 10, a total of
                                // 100.
                                years[(int)i] = yearTable[lords[(int)i] - 1];
                                totalYears += (long)years[(int)i];
                                i++;
                            }
                            // Slot 0 mirrors slot 9.
                            years[0] = years[9];
                            spanDays = totalYears * daysPerYear;
                            portion = Astronomy.yw(moonDegree, 3.3333333333333335);
                            // balance first holds elapsed years: portion × 3/10 × totalYears. With
                            // totalYears 100 and portion 1, that is 30 years.
                            balance = portion * (double)totalYears * 3d / 10d;
                            index = 1L;
                            // Subtracts whole rows until the elapsed amount falls inside one.
                            // Example with years 7, 16 and 9 and 30 elapsed: 30 - 7 = 23, 23 - 16
                            // = 7, and 9 ≥ 7, so index is 3.
                            while (years[(int)index] < balance)
                            {
                                balance -= years[(int)index];
                                index += 1L;
                            }

                            // Converts to the days still left in that row: (9 - 7) × 365.25 =
                            // 730.5 in the example.
                            balance = (years[(int)index] - balance) * daysPerYear;
                            // 36 zero-based signs in four blocks of nine. Quarter q reads block q
                            // upward from slot 9 × (q - 1), or block 5 - q downward from that
                            // block's last slot.
                            forwardSigns = new byte[]
                            {
                                0,
                                1,
                                2,
                                3,
                                4,
                                5,
                                6,
                                7,
                                8,
                                9,
                                10,
                                11,
                                7,
                                6,
                                5,
                                3,
                                4,
                                2,
                                1,
                                0,
                                11,
                                10,
                                9,
                                8,
                                0,
                                1,
                                2,
                                3,
                                4,
                                5,
                                6,
                                7,
                                8,
                                9,
                                10,
                                11
                            };
                            // Same four-block layout as forwardSigns, with a different order
                            // inside the blocks.
                            backwardSigns = new byte[]
                            {
                                7,
                                6,
                                5,
                                3,
                                4,
                                2,
                                1,
                                0,
                                11,
                                10,
                                9,
                                8,
                                0,
                                1,
                                2,
                                3,
                                4,
                                5,
                                6,
                                7,
                                8,
                                9,
                                10,
                                11,
                                7,
                                6,
                                5,
                                3,
                                4,
                                2,
                                1,
                                0,
                                11,
                                10,
                                9,
                                8
                            };
                            signs = new byte[9];
                            // Start of the quarter's block for the upward reads. Quarter 2 starts
                            // at slot 9.
                            pos = 9 * (quarter - 1);
                            step = 0;
                            forward = 0L;
                            // These segments read nine signs upward from forwardSigns and mark the
                            // run as forward. step is 1, so the backwardSigns branch inside is
                            // never taken.
                            if (part == 0L || part == 2L || part == 6L || part == 8L || part == 12L || part == 14L || part == 18L || part == 20L || part == 24L || part == 26L)
                            {
                                forward = 1L;
                                step = 1;
                                i = 0L;
                                while (i <= 8L)
                                {
                                    if (step < 0)
                                        signs[(int)i] = backwardSigns[pos];
                                    else
                                        signs[(int)i] = forwardSigns[pos];
                                    pos += step;
                                    i++;
                                }
                            }
                            // These segments read nine signs upward from backwardSigns and are
                            // also marked forward.
                            if (part == 1L || part == 7L || part == 13L || part == 19L || part == 25L)
                            {
                                forward = 1L;
                                step = 1;
                                i = 0L;
                                while (i <= 8L)
                                {
                                    signs[(int)i] = backwardSigns[pos];
                                    pos += step;
                                    i++;
                                }
                            }
                            // Downward reads start at the last slot of block 5 - quarter: 35, 26,
                            // 17 or 8.
                            if (quarter == 1)
                                pos = 35;
                            else if (quarter == 2)
                                pos = 26;
                            else if (quarter == 3)
                            {
                                pos = 17;
                            }
                            else
                            {
                                pos = 8;
                            }

                            // These segments read downward from forwardSigns and leave forward at
                            // 0.
                            if (part == 4L || part == 5L || part == 10L || part == 11L || part == 16L || part == 17L || part == 22L || part == 23L)
                            {
                                step = -1;
                                i = 0L;
                                while (i <= 8L)
                                {
                                    signs[(int)i] = forwardSigns[pos];
                                    pos += step;
                                    i++;
                                }
                            }
                            // These segments read downward from backwardSigns. step is -1, so the
                            // forwardSigns branch inside is never taken.
                            if (part == 3L || part == 9L || part == 15L || part == 21L)
                            {
                                step = -1;
                                i = 0L;
                                while (i <= 8L)
                                {
                                    if (step < 0)
                                        signs[(int)i] = backwardSigns[pos];
                                    else
                                        signs[(int)i] = forwardSigns[pos];
                                    pos += step;
                                    i++;
                                }
                            }
                            // Signs become 1-based. For a run not marked forward the pair is
                            // swapped, so firstSign is the sign read last. A segment in none of
                            // the lists leaves signs all zero, so both become 1.
                            firstSign = (long)signs[0] + 1;
                            lastSign = (long)signs[8] + 1;
                            if (forward != 1L)
                            {
                                temp = firstSign;
                                firstSign = lastSign;
                                lastSign = temp;
                            }
                            break;
                        }

                    // Nine lords over one year, each with case 0's years divided by 120, so 17
                    // becomes 0.14167. This case reads MaleSet and VarshPhalSet instead of
                    // ActiveSet.
                    case 10:
                        {
                            totalYears = 1L;
                            periodCount = 9;
                            lords[0] = 4;
                            lords[1] = 9;
                            lords[2] = 6;
                            lords[3] = 1;
                            lords[4] = 2;
                            lords[5] = 3;
                            lords[6] = 8;
                            lords[7] = 5;
                            lords[8] = 7;
                            lords[9] = 4;
                            years[0] = 0.14166666666666666;
                            years[1] = 0.058333333333333334;
                            years[2] = 0.16666666666666666;
                            years[3] = 0.05;
                            years[4] = 0.08333333333333333;
                            years[5] = 0.058333333333333334;
                            years[6] = 0.15;
                            years[7] = 0.13333333333333333;
                            years[8] = 0.15833333333333333;
                            years[9] = 0.14166666666666666;
                            spanDays = totalYears * daysPerYear;
                            // Starting row: MaleSet's 40/3-degree segment of PlanetDegree[2], plus
                            // the year gap between the VarshPhalSet and MaleSet birth dates, plus
                            // one, mod 9. Example: segment 4 and 30 years apart give (4 + 30 + 1)
                            // % 9 = 8. A result of 0 reads slot 0, which mirrors slot 9.
                            index = (long)(Math.Floor(GlobalFunction.MaleSet.PlanetDegree[2] * 3d / 40d) + (GlobalFunction.VarshPhalSet.DOB.Year - GlobalFunction.MaleSet.DOB.Year) + 1d) % periodCount;
                            // The first row runs its full length, so the cycle begins exactly at
                            // birthDays.
                            balance = years[(int)index] * daysPerYear;
                            break;
                        }

                    // Nine lords whose years add up to 35, with spanDays allowing three cycles.
                    // Below level 1 this case splits each period into thirds with lords from
                    // subLords.
                    case 11:
                        {
                            totalYears = 35L;
                            periodCount = 9;
                            lords[0] = 4;
                            lords[1] = 7;
                            lords[2] = 8;
                            lords[3] = 9;
                            lords[4] = 5;
                            lords[5] = 1;
                            lords[6] = 2;
                            lords[7] = 6;
                            lords[8] = 3;
                            lords[9] = 4;
                            years[0] = 2;
                            years[1] = 6;
                            years[2] = 6;
                            years[3] = 3;
                            years[4] = 6;
                            years[5] = 2;
                            years[6] = 1;
                            years[7] = 3;
                            years[8] = 6;
                            years[9] = 2;
                            spanDays = totalYears * daysPerYear * 3d;
                            index = 1L;
                            balance = years[(int)index] * daysPerYear;
                            break;
                        }

                    // Eight rows, one per planet 0 to 7, ordered by the Astronomy.yw value of each
                    // PlanetDegree with 30. Each row lasts its gap from the previous value as a
                    // share of the largest value, so one cycle is one year.
                    case 12:
                        {
                            totalYears = 1L;
                            periodCount = 8;
                            lords[0] = 7;
                            lords[1] = 0;
                            lords[2] = 1;
                            lords[3] = 2;
                            lords[4] = 3;
                            lords[5] = 4;
                            lords[6] = 5;
                            lords[7] = 6;
                            lords[8] = 7;
                            years[0] = 7;
                            years[1] = 0;
                            years[2] = 1;
                            years[3] = 2;
                            years[4] = 3;
                            years[5] = 4;
                            years[6] = 5;
                            years[7] = 6;
                            years[8] = 7;
                            i = 0L;
                            // degrees[1] to degrees[8] get the values for planets 0 to 7, matching
                            // lords[1] to lords[8], which start as 0 to 7.
                            while (i <= 7L)
                            {
                                degrees[(int)(i + 1L)] = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)i], 30d);
                                i++;
                            }
                            i = 1L;
                            // Exchange sort into ascending order. Each lord moves with its degree,
                            // so lords[i] still names the planet behind degrees[i].
                            while (i <= 7L)
                            {
                                j = i + 1L;
                                while (j <= 8L)
                                {
                                    if (degrees[(int)i] > degrees[(int)j])
                                    {
                                        swap = degrees[(int)j];
                                        degrees[(int)j] = degrees[(int)i];
                                        degrees[(int)i] = swap;
                                        swap = lords[(int)j];
                                        lords[(int)j] = lords[(int)i];
                                        lords[(int)i] = (int)swap;
                                    }
                                    j++;
                                }
                                i++;
                            }
                            degrees[0] = 0;
                            i = 1L;
                            while (i <= 8L)
                            {
                                // Example: sorted values 6, 9, ... with a largest of 30 give a
                                // first row of 6/30 = 0.2 year and a second of 3/30 = 0.1. The
                                // rows always add up to 1.
                                years[(int)i] = (degrees[(int)i] - degrees[(int)i - 1]) / degrees[8];
                                i++;
                            }
                            // After sorting, slot 0 mirrors slot 8 for both arrays.
                            years[0] = years[8];
                            lords[0] = lords[8];
                            spanDays = totalYears * daysPerYear;
                            index = 1L;
                            balance = years[(int)index] * daysPerYear;
                            break;
                        }
                }
                // Splits the birth balance into years, months of 365.25/12 days, days and hours.
                // Example: 1000 days is 2 years (730.5) with 269.5 left, then 8 months (243.5)
                // with 26 left, then 26 days and 0 hours.
                fillValues[5] = balance;
                fillValues[6] = (long)(balance / 365.25);
                rest = (long)(balance / 365.25);
                rest = balance - rest * 365.25;
                fillValues[7] = (long)(rest * 12d / 365.25);
                rest -= (long)(rest * 12d / 365.25) * 365.25 / 12d;
                fillValues[8] = (long)rest;
                fillValues[9] = (rest - (long)rest) * 24d;
                fillValues[10] = totalYears;
                // 1-based 40/3-degree segment of moonDegree and its 1-based quarter of 10/3
                // degrees. Example: 100 degrees gives segment 8 and quarter 30 % 4 + 1 = 3.
                fillValues[11] = (long)(moonDegree * 3d / 40d) + 1L;
                fillValues[12] = (long)(moonDegree * 3d / 10d) % 4L + 1L;
                fillValues[13] = forward;
                // Lord of the starting row, before any cycle repeats or level choices.
                fillValues[14] = lords[(int)index];
                fillValues[15] = 0;
                fillValues[16] = 0;
                fillValues[17] = 0;
                fillValues[18] = 0;
                // Only case 9 sets firstSign and lastSign; other cases store 0.
                fillValues[48] = firstSign;
                fillValues[49] = lastSign;
                pass = 0L;
                savedMoves = pendingMoves;
                if (moveBack > moveLimit)
                    moveBack = moveLimit;
                if (moveLimit != 0L)
                {
                    pendingMoves = Convert.ToInt32(moveLimit - moveBack - 2L);
                    pass = 1L;
                }
                // Each pass of the stepping loop rebuilds from the birth cycle starting at this
                // index.
                startIndex = index;
                while (true)
                {
                    // Adds one extra step each way, because the last step in the do-loop only
                    // moves current and no rebuild follows it. Example: pendingMoves 2 becomes 3,
                    // so three rebuilds happen and the final window is two steps from the first.
                    if (pendingMoves > 0)
                        pendingMoves += 1;
                    if (pendingMoves < 0)
                        pendingMoves -= 1;
                    do
                    {
                        index = startIndex;
                        // Clamping to birth or to the span end also cancels any steps still
                        // pending.
                        if (current < birthDays)
                        {
                            current = birthDays;
                            pendingMoves = 0;
                        }
                        if (current > birthDays + spanDays)
                        {
                            current = birthDays + spanDays;
                            pendingMoves = 0;
                        }
                        if (FlagPrint)
                            current = birthDays - years[(int)index] * daysPerYear + balance;

                        // periodStarts[0] is where the period running at birth began: birthDays
                        // minus its full length plus the balance. Row 1, the starting lord, ends
                        // after the balance. Example: balance 3652.5 on a 20-year lord puts slot 0
                        // at birthDays - 3652.5. rowLords[0] is the lord before the starting one.
                        periodStarts[0] = birthDays - years[(int)index] * daysPerYear + balance;
                        periodStarts[1] = birthDays + balance;
                        rowLords[0] = lords[(int)((long)((index - 1L + periodCount) % periodCount))];
                        rowLords[1] = lords[(int)index];
                        i = 2L;
                        while (i <= (long)periodCount + 1L)
                        {
                            // index cycles through 1 to periodCount. After periodCount steps it is
                            // back at startIndex.
                            index = index % periodCount + 1L;
                            periodStarts[(int)i] = periodStarts[(int)(i - 1L)] + years[(int)index] * daysPerYear;
                            // rowLords has 13 slots, so the twelve-row case skips index 13.
                            if (i < 13L)
                                rowLords[(int)i] = lords[(int)index];
                            i++;
                        }
                        // Maps periodCount to 0, which the mirrored slot 0 makes equivalent.
                        index = index % periodCount;
                        // With dashaLevel 1 the loop below does not run, and the length reported
                        // in slots 0 to 4 is the whole cycle.
                        periodYears = totalYears;
                        // Lays out further whole cycles until the target is inside one. Each cycle
                        // starts where the last ended and starts again with the same lord.
                        while (current > periodStarts[periodCount])
                        {
                            periodStarts[0] = periodStarts[periodCount];
                            // Case 8 does not repeat the same twelve signs. The next cycle starts
                            // from lords[index], the sign reached at the end of the last one, with
                            // the direction that sign implies, and the year counts are reordered
                            // to match.
                            if (dashaType == 8)
                            {
                                signNo = lords[(int)index] - 1;
                                prevDirection = direction;
                                // Same direction rule as at the start of case 8.
                                direction = (long)Math.Floor((signNo + 5L) % 6L / 3d) * 2L - 1L;
                                if (direction == 1L)
                                    offset = 0L;
                                else
                                    offset = 2L;
                                j = 0L;
                                while (j <= 11L)
                                {
                                    lords[(int)j] = (int)(j * direction + signNo + 12L) % 12 + 1;
                                    // Reads the years starting one row past index: forward when
                                    // the old and new directions agree, backward when they differ.
                                    // The +12 keeps the operand non-negative.
                                    tempYears[(int)(j + 1L)] = (int)years[(int)((12L + index + j * prevDirection * direction + direction * prevDirection) % 12L)];
                                    j++;
                                }
                                lords[12] = lords[0];
                                tempYears[0] = tempYears[12];
                                // The new cycle starts with lords[1], the sign one step from
                                // signNo in the new direction.
                                index = 1L;
                                j = 0L;
                                while (j <= 12L)
                                {
                                    years[(int)j] = tempYears[(int)j];
                                    j++;
                                }
                                i = 1L;
                                while (i <= periodCount)
                                {
                                    periodStarts[(int)i] = periodStarts[(int)i - 1] + years[(int)index] * daysPerYear;
                                    index = index % periodCount + 1L;
                                    i++;
                                }
                                index = index % periodCount;
                            }
                            i = 1L;
                            while (i <= periodCount)
                            {
                                periodStarts[(int)i] = periodStarts[(int)i - 1] + years[(int)index] * daysPerYear;
                                index = index % periodCount + 1L;
                                i++;
                            }
                            index = index % periodCount;
                        }
                        // Level 1 is the top cycle. fillValues[15] first gets the cycle's first
                        // lord, and the loop below replaces it with the lord of the row actually
                        // holding the target.
                        level = 1L;
                        fraction = 1;
                        fillValues[15] = lords[(int)index];
                        while (level < dashaLevel)
                        {
                            i = 1L;
                            // Finds the first row whose end boundary is at or past the target.
                            // Example: boundaries 100, 200 and 300 with a target of 250 give i =
                            // 3.
                            while (current > periodStarts[(int)i] && i < periodCount + 1)
                                i++;
                            // Moves index i - 1 rows from the first row's lord to the lord of the
                            // row holding the target.
                            index = (index + i - 1L) % periodCount;
                            // The lord picked at level 1 goes to slot 15, level 2 to slot 16, and
                            // so on.
                            fillValues[(int)(14L + level)] = lords[(int)index];
                            // Length in years of the chosen row at this level, reported later in
                            // slots 0 to 4.
                            periodYears = years[(int)index] * fraction;
                            if (dashaType == 8)
                            {
                                // Case 8 sub-periods are twelve equal parts of the level-1 period.
                                // Each deeper level takes twelve parts of the last, through
                                // fraction 1/12, 1/144 and so on.
                                if (level == 1L)
                                    mainLength = years[(int)index] * daysPerYear;
                                fraction /= 12d;
                                // Sub-rows start from the chosen sign with that sign's own
                                // direction. Their first row is lords[1], the sign one step from
                                // it.
                                signNo = lords[(int)index] - 1;
                                prevDirection = direction;
                                direction = (long)Math.Floor((signNo + 5L) % 6L / 3d) * 2L - 1L;
                                if (direction == 1L)
                                    offset = 0L;
                                else
                                    offset = 2L;
                                j = 0L;
                                while (j <= 11L)
                                {
                                    lords[(int)j] = (int)(j * direction + signNo + 12L) % 12 + 1;
                                    tempYears[(int)(j + 1L)] = (int)years[(int)((12L + index + j * prevDirection * direction + direction * prevDirection) % 12L)];
                                    j++;
                                }
                                lords[12] = lords[0];
                                tempYears[0] = tempYears[12];
                                index = 1L;
                                j = 0L;
                                while (j <= 12L)
                                {
                                    years[(int)j] = tempYears[(int)j];
                                    j++;
                                }
                            }
                            else if (dashaType == 11)
                            {
                                // Case 11 splits each period into thirds. Below level 1, the
                                // chosen row's lord is looked up in lords to find its index and
                                // years.
                                fraction /= 3d;
                                if (level > 1L)
                                {
                                    lord = rowLords[(int)i];
                                    k = 1L;
                                    // Starts the search at lords[1]. subLords only holds lords 1
                                    // to 9, and all of them are in case 11's lords, so the search
                                    // ends by slot 9.
                                    while (lord != lords[(int)k])
                                        k++;
                                    index = k;
                                    fillValues[(int)(14L + level)] = lord;
                                    periodYears /= 3L;
                                }
                            }
                            else
                            {
                                // Sub-periods share the parent in proportion to their years. With
                                // case 0, a 20-year parent gives fraction 20/120, so the
                                // sub-period of a 6-year lord lasts 6 × 20/120 = 1 year.
                                fraction = years[(int)index] / totalYears * fraction;
                            }
                            // The sub-rows start where the chosen row starts, and row 0 keeps the
                            // lord of the row before it.
                            periodStarts[0] = periodStarts[(int)i - 1];
                            rowLords[0] = rowLords[(int)i - 1];
                            i = 1L;
                            while (i <= periodCount)
                            {
                                if (dashaType == 8)
                                    periodStarts[(int)i] = periodStarts[(int)i - 1] + mainLength * fraction;
                                else
                                    periodStarts[(int)i] = periodStarts[(int)i - 1] + years[(int)index] * daysPerYear * fraction;
                                if (dashaType == 11)
                                {
                                    // Row i under lord L takes subLords[3L - 4 + i]. Rows beyond
                                    // the table's 27 slots keep their old lord.
                                    if (lords[(int)index] * 3 - 4 + i < 27L)
                                        rowLords[(int)i] = subLords[lords[(int)index] * 3 - 4 + i];
                                    // Case 11 has only three sub-periods, so the window end
                                    // becomes the third boundary.
                                    if (i == 3L)
                                        periodStarts[periodCount] = periodStarts[(int)i];
                                }
                                else
                                {
                                    rowLords[(int)i] = lords[(int)index];
                                    // The sub-rows go through the whole cycle, starting with the
                                    // chosen lord. When the years add up to totalYears, they end
                                    // exactly at the parent's end.
                                    index = index % periodCount + 1L;
                                }
                                i++;
                            }
                            level++;
                        }
                        // Moves the target just outside the deepest window, before its first
                        // boundary or after its last, for the next rebuild.
                        if (pendingMoves < 0)
                        {
                            current = periodStarts[0] - 0.001;
                            pendingMoves += 1;
                        }
                        if (pendingMoves > 0)
                        {
                            current = periodStarts[periodCount] + 0.001;
                            pendingMoves -= 1;
                        }
                    }
                    while (pendingMoves != 0);
                    if (pass == 0L)
                        break;
                    if (pass == 1L)
                    {
                        pendingMoves = Convert.ToInt32(-moveLimit + 2L);
                        pass = 2L;
                    }
                    if (current > birthDays + spanDays)
                        current = birthDays + spanDays;
                    else
                    {
                        pass = 0L;
                        pendingMoves = Convert.ToInt32(savedMoves + moveBack);
                    }
                }
                // Splits the enclosing period's length into years, months, days and hours, the
                // same way as the birth balance.
                rest = periodYears * daysPerYear;
                fillValues[0] = rest;
                fillValues[1] = (long)(rest / daysPerYear);
                rest -= (long)(rest / daysPerYear) * daysPerYear;
                fillValues[2] = (long)(rest * 12d / daysPerYear);
                rest -= (long)(rest * 12d / daysPerYear) * daysPerYear / 12d;
                fillValues[3] = (long)rest;
                fillValues[4] = (rest - (long)rest) * 24d;
                endSet = false;
                i = 0L;
                // Copies thirteen rows as lord/boundary pairs. Boundaries before birth get the
                // marker -9.999999999E+09. Of the boundaries past the span end, only the first is
                // kept, clamped to the end, and the rest get the marker.
                while (i <= 12L)
                {
                    fillValues[(int)(19L + 2L * i)] = rowLords[(int)i];
                    fillValues[(int)(20L + 2L * i)] = periodStarts[(int)i];
                    if (periodStarts[(int)i] < birthDays)
                        fillValues[(int)(20L + 2L * i)] = -9.999999999E+09;
                    if (periodStarts[(int)i] > birthDays + spanDays)
                    {
                        if (endSet)
                            fillValues[(int)(20L + 2L * i)] = -9.999999999E+09;
                        else
                        {
                            fillValues[(int)(20L + 2L * i)] = birthDays + spanDays;
                            endSet = true;
                        }
                    }
                    i++;
                }
                // If row 0 is before birth, the scan finds the first real boundary. It then sets
                // the last marked slot before it, and slot 20, to birthDays so the table starts at
                // birth. Example: slots 20 and 22 marked and 24 real set 22 and 20.
                if (fillValues[20] == -9.999999999E+09)
                {
                    i = 20L;
                    do
                    {
                        i += 2L;
                    }
                    while (fillValues[(int)i] == -9.999999999E+09);
                    fillValues[(int)(i - 2L)] = birthDays;
                    fillValues[20] = birthDays;
                }
                savedCount = periodCount;
                if (dashaType == 11 && dashaLevel > 1)
                    periodStarts[9] = periodStarts[3];
                // Slots 43 and 44 repeat the last row's lord and boundary, using the span end when
                // that boundary is marked. For twelve rows they are that pair itself.
                fillValues[43] = fillValues[(int)(19 + 2 * periodCount)];
                if (fillValues[(int)(20 + 2 * periodCount)] != -9.999999999E+09)
                    fillValues[44] = fillValues[(int)(20 + 2 * periodCount)];
                else
                    fillValues[44] = birthDays + spanDays;
                // Boundaries past the window are zeroed before a later nextSet or row click reads
                // periodStarts.
                i = periodCount + 1;
                while (i < 14L)
                {
                    periodStarts[(int)i] = 0;
                    i++;
                }
                periodCount = (int)savedCount;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reloads moonDegree and birthDays, then sets targetDays from the source chosen by
        /// settingType. 0 is OptDashaDate at the birth time, 1 is GlobalFunction.Dashadate at the
        /// current clock time, and 2 is the stored dashaDate at the current clock time. Types 1 and
        /// 2 clear nextSet and pendingMoves; type 0 keeps them. Any other value updates only the
        /// birth data.
        /// </summary>
        internal void SetTargetDate(short settingType)
        {
            try
            {
                DtType date;
                TmType time;
                DateTime now = DateTime.Now;
                Astronomy astronomy = new Astronomy();
                moonDegree = GlobalFunction.ActiveSet.PlanetDegree[2];
                birthDays = astronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
                if (settingType == 0)
                {
                    date = GlobalFunction.ActiveSet.OptDashaDate;
                    targetDays = astronomy.Days(date, GlobalFunction.ActiveSet.TOB);
                }
                else if (settingType == 1)
                {
                    date.Day = GlobalFunction.Dashadate.Day;
                    date.Month = GlobalFunction.Dashadate.Month;
                    date.Year = GlobalFunction.Dashadate.Year;
                    time.Hour = now.Hour;
                    time.Minute = now.Minute;
                    time.Second = now.Second;
                    nextSet = 0;
                    pendingMoves = 0;
                    targetDays = astronomy.Days(date, time);
                }
                else if (settingType == 2)
                {
                    time.Hour = now.Hour;
                    time.Minute = now.Minute;
                    time.Second = now.Second;
                    nextSet = 0;
                    pendingMoves = 0;
                    targetDays = astronomy.Days(dashaDate, time);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same birth reload, then targets the given date and time and clears nextSet and
        /// pendingMoves.
        /// </summary>
        internal void SetTargetDate(DtType date, TmType time)
        {
            try
            {
                DtType targetDate;
                TmType targetTime;
                Astronomy astronomy = new Astronomy();
                moonDegree = GlobalFunction.ActiveSet.PlanetDegree[2];
                birthDays = astronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
                targetDate.Day = date.Day;
                targetDate.Month = date.Month;
                targetDate.Year = date.Year;
                targetTime.Hour = time.Hour;
                targetTime.Minute = time.Minute;
                targetTime.Second = time.Second;
                nextSet = 0;
                pendingMoves = 0;
                targetDays = astronomy.Days(targetDate, targetTime);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs one calculation for case pDashaName at depth pDashaLevel from the date chosen by
        /// pSettingType. pDashaFillValue is the fillValues array itself, not a copy, so a later
        /// call on this instance changes what the caller holds. pTotN is periodCount.
        /// </summary>
        public void CallDashaCalc(short pSettingType, sbyte pNextSet, byte pDashaLevel, int pDashaName, out double[] pDashaFillValue, out int pTotN)
        {
            nextSet = pNextSet;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            SetTargetDate(pSettingType);
            Calculate();
            pDashaFillValue = fillValues;
            pTotN = periodCount;
        }
        /// <summary>
        /// Stores DDate first so that settingType 2 targets it.
        /// </summary>
        public void CallDashaCalc(DtType DDate, short pSettingType, sbyte pNextSet, byte pDashaLevel, int pDashaName, out double[] pDashaFillValue, out int pTotN)
        {
            nextSet = pNextSet;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            dashaDate = DDate;
            SetTargetDate(pSettingType);
            Calculate();
            pDashaFillValue = fillValues;
            pTotN = periodCount;
        }
        /// <summary>
        /// Skips SetTargetDate. It reuses targetDays, birthDays and moonDegree from earlier calls
        /// and moves only by pNextSet.
        /// </summary>
        public void CallDashaCalc(sbyte pNextSet, byte pDashaLevel, int pDashaName, out double[] pDashaFillValue, out int pTotN)
        {
            nextSet = pNextSet;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            Calculate();
            pDashaFillValue = fillValues;
            pTotN = periodCount;
        }
        public void CallDashaCalc(byte pDashaLevel, int pDashaName, out double[] pDashaFillValue, out int pTotN)
        {
            nextSet = 0;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            // Targets just inside the end of the first listed row of the last window. With a
            // higher pDashaLevel, this opens that row's sub-periods. Without an earlier Calculate,
            // periodStarts is all zeros.
            targetDays = periodStarts[1] - 0.001;
            Calculate();
            pDashaFillValue = fillValues;
            pTotN = periodCount;
        }
        public void CallDashaCalc(byte pDashaLevel, int pDashaName, out double[] pDashaFillValue, out int pTotN, int pRowClicked)
        {
            nextSet = 0;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            // Targets just inside the end of the row ending at periodStarts[pRowClicked] in the
            // last window. Rows past periodCount hold 0 after Calculate.
            targetDays = periodStarts[pRowClicked] - 0.001;
            Calculate();
            pDashaFillValue = fillValues;
            pTotN = periodCount;
        }
        /// <summary>
        /// Goes through CalcFromDashaDate, which sets dashaType to 0 itself, and also returns that
        /// run's formatted dates and lords.
        /// </summary>
        public void CallDashaPredictionCalc(byte pDashaLevel, int pDashaName, out double[] pDashaFillValue, out int pTotN, out string[] pMyDashaDate, out short[] pMyDashaPlanet)
        {
            string[] dates = new string[10];
            short[] planets = new short[9];
            nextSet = 0;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            CalcFromDashaDate(out dates, out planets);
            pDashaFillValue = fillValues;
            pTotN = periodCount;
            pMyDashaDate = dates;
            pMyDashaPlanet = planets;
        }
        /// <summary>
        /// Same as above through CalcFromNow, targeting the current moment.
        /// </summary>
        public void CallDashaPredictionCalc(byte pDashaLevel, int pDashaName, out double[] pDashaFillValue, out int pTotN, out string[] pMyDashaDate, out short[] pMyDashaPlanet, short SettingType)
        {
            string[] dates = new string[10];
            short[] planets = new short[9];
            nextSet = 0;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            CalcFromNow(out dates, out planets, SettingType);
            pDashaFillValue = fillValues;
            pTotN = periodCount;
            pMyDashaDate = dates;
            pMyDashaPlanet = planets;
        }
        /// <summary>
        /// Row-click variant that also returns the formatted dates and lords of the new window via
        /// FillDateList.
        /// </summary>
        public void CallDashaCalc(byte pDashaLevel, int pDashaName, byte RowNo, out double[] pDashaFillValue, out int pTotN, out string[] DateArr, out short[] DashaPlanet)
        {
            string[] dates = new string[10];
            short[] planets = new short[9];
            nextSet = 0;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            targetDays = periodStarts[(int)RowNo] - 0.001;
            Calculate();
            FillDateList(out dates, out planets);
            DateArr = dates;
            DashaPlanet = planets;
            pDashaFillValue = fillValues;
            pTotN = periodCount;
        }
        /// <summary>
        /// SetTargetDate(date, time) clears nextSet and pendingMoves before Calculate runs.
        /// </summary>
        public void CallDashaCalc(byte pDashaLevel, int pDashaName, sbyte pNextSet, DtType myDate, TmType myTime, out double[] pDashaFillValue, out int pTotN)
        {
            nextSet = pNextSet;
            dashaLevel = pDashaLevel;
            dashaType = pDashaName;
            SetTargetDate(myDate, myTime);
            Calculate();
            pDashaFillValue = fillValues;
            pTotN = periodCount;
        }
        #endregion
        /// <summary>
        /// Returns the part of the birth period still left, as whole years, months and days. The
        /// lord's years are scaled by the share of bhabhog not covered by bhayat, both taken from
        /// Panchang for piday.
        /// </summary>
        public double[] GetBhayatBhabhogBalanceDasha(DtType piday, double year)
        {
            Panchang panchang = new Panchang();
            double[] result = new double[3];
            // Year lengths in lord order without case 0's leading repeat.
            int[] periodYears = new int[]
            {
                7,
                20,
                6,
                10,
                7,
                18,
                16,
                19,
                17
            };
            double moonDeg = GlobalFunction.ActiveSet.PlanetDegree[2];
            short star = (short)Math.Floor(Astronomy.yw(moonDeg, 360) * 3d / 40d);
            double bhayat = panchang.GetBhayat(piday);
            double bhabhog = panchang.GetBhabhog(piday);
            // Example: bhayat 15, bhabhog 60 and a 7-year lord give 7 × 45/60 = 5.25 years.
            double balanceYears = (bhabhog - bhayat) * periodYears[(int)Astronomy.yw(star, 9)] / bhabhog;
            result[0] = (int)balanceYears;
            // 5.25 splits into 5 years and 3 months. Days count a month as 30 and round to
            // nearest, giving 0 here.
            double months = (balanceYears - result[0]) * 12d;
            result[1] = (int)months;
            result[2] = (int)((months - result[1]) * 30d + 0.5);
            return result;
        }
        /// <summary>
        /// Repeats case 0's balance for ActiveSet.PlanetDegree[2] without touching instance state.
        /// It returns whole years, months and days plus the lord of the birth period. Example:
        /// position 20 gives index 2, lord 6 and 3652.5 days, so the result is 10, 0, 0, 6.
        /// </summary>
        public double[] GetKPBalanceDasha()
        {
            int[] lords = new int[13];
            double[] years = new double[13];
            int count = 9;
            lords[0] = 4;
            lords[1] = 9;
            lords[2] = 6;
            lords[3] = 1;
            lords[4] = 2;
            lords[5] = 3;
            lords[6] = 8;
            lords[7] = 5;
            lords[8] = 7;
            lords[9] = 4;
            years[0] = 17;
            years[1] = 7;
            years[2] = 20;
            years[3] = 6;
            years[4] = 10;
            years[5] = 7;
            years[6] = 18;
            years[7] = 16;
            years[8] = 19;
            years[9] = 17;
            double position = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[2], 120d);
            // As in Calculate, 1 % count is 1, so index is the 1-based segment of position.
            long index = (long)(position * 3d / 40d) + 1 % count;
            double portion = index * 40d / 3d - position;
            double balance = portion * 3d / 40d * years[index] * 365.25;
            double[] result = new double[4];
            result[0] = (long)(balance / 365.25);
            double rest = (long)(balance / 365.25);
            rest = balance - rest * 365.25;
            result[1] = (long)(rest * 12d / 365.25);
            rest -= (long)(rest * 12d / 365.25) * 365.25 / 12d;
            result[2] = (long)rest;
            result[3] = lords[index];
            return result;
        }
    }
}
