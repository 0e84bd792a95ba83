using System;
using System.Drawing.Imaging;
using Microsoft.VisualBasic;
using System.Data.OleDb;
using System.Web;


namespace DallaRa
{
    public partial class Panchang
    {
        /// <summary>
        /// Fills ten rows, one per civil day starting at piday: pDayArr[i] holds the day of month
        /// and a weekday index, and pRiseSet[i] holds the two strings that MoonRiseSet returns for
        /// that date at the active latitude and longitude.
        /// </summary>
        public void CallMoonRise(DtType piday, byte PlnNo, out short[][] pDayArr, out string[][] pRiseSet)
        {
            Astronomy Astro = new Astronomy();
            short I;
            string strTime = string.Empty;
            string strTtime = string.Empty;
            TmType tmTim;
            tmTim = new TmType();

            // The jagged arrays are built before the try block, so even if a calculation throws,
            // the caller still receives ten rows of two entries each; rows not reached keep 0 or
            // null.
            pDayArr = new short[10][];
            pRiseSet = new string[10][];
            for (I = 0; I < 10; I++)
            {
                pDayArr[I] = new short[2];
                pRiseSet[I] = new string[2];
            }

            try
            {
                double nEnd = 0;
                // These shared settings are written here, and the other Call methods assign the
                // same values before they compute.
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964;
                tmTim.Hour = 12;
                tmTim.Minute = 0;
                tmTim.Second = 0;

                for (I = 0; I < 10; I++)
                {
                    nEnd = Astro.Days(piday, tmTim);
                    pDayArr[I][0] = (short)(piday.Day);
                    // Weekday index: the noon day number plus the zone offset dZone/360, minus
                    // one, taken modulo 7; the cast to short drops the fraction, giving 0..6.
                    // Example: 9.5 mod 7 = 2.5, which becomes 2.
                    pDayArr[I][1] = (short)(Astronomy.modulo((nEnd + GlobalFunction.ActiveSet.dZone / 360) - 1, 7));
                    Astro.MoonRiseSet( GlobalFunction.ActiveSet.Latitude, GlobalFunction.ActiveSet.Longitude, piday, ref strTime, ref strTtime);

                    pRiseSet[I][0] = strTime;
                    pRiseSet[I][1] = strTtime;
                    // Advancing piday only after the rise/set lookup makes row I+1 describe the
                    // following calendar day.
                    piday = Astro.AddDays(piday, 1);
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Builds ten rows of lunar-day data from the sunrise of piday: the columns are day of
        /// month, weekday, 0-based lunar month, 0-based half and the 1..15 number within the half.
        /// pEnding[i] is the local hour at which the lunar day ends, or 0 if it lasts past the next
        /// sunrise. As side effects it sets the Samvat, Saka, LunarMonth, Paksha, AdhikFlag and
        /// TrDaysToAdd fields.
        /// </summary>
        public void CallPanchTithi(DtType piday, out short[][] pDayArr, out double[] pEnding)
        {
            Astronomy Astro = new Astronomy();
            double nEnd = 0;
            double deg2 = 0;
            double mDays = 0;
            double num;
            short weekday;
            float nakshatra = 0;
            short aayanBeginDay = 0;
            short dev = 0;
            double Degree;

            pEnding = new double[10];
            pDayArr = new short[10][];

            ushort nTest;
            ushort H = 0;
            for (H = 0; H < 10; H++)
            {
                pDayArr[H] = new short[5];
            }
            try
            {
                // TrDaysToAdd counts how many times the loop moves to a new date; it is reset here
                // and incremented once per date change.
                TrDaysToAdd = 0;
                
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964;

                // aii starts as the day number at PanchtxtTime and is then moved to that day's
                // sunrise; after that it marks the point from which the next boundary is searched.
                aii = Astro.Days(piday, PanchtxtTime);
                WeekDay = (short)(Astronomy.modulo((aii + GlobalFunction.ActiveSet.dZone / 360) - 1, 7));

                aii = Astro.SunRise(aii);
                SunDeg = Astro.CalcDegreePanchang(1, aii);
                MonDeg = Astro.CalcDegreePanchang(2, aii);
                // num is the lunar-day index 0..29, the Moon-minus-Sun angle split into 12-degree
                // steps. Example: an elongation of 100 degrees gives floor(100/12) = 8.
                num = Math.Floor(Astronomy.modulo(MonDeg - SunDeg, 360) / 12);

                // deg2 is the same elongation mapped into -180..180, so the search below heads for
                // the nearest conjunction: backwards for positive values and forwards for negative
                // ones.
                deg2 = Astronomy.modulo(MonDeg - SunDeg, 360);
                if (deg2 > 180)
                    deg2 = deg2 - 360;
                
                nEnd = aii;

                for (H = 1; H <= 10; H++)
                {
                    // Proportional correction: the Moon gains about 360 degrees on the Sun in 29.5
                    // days, so deg2 degrees is removed by stepping deg2*29.5/360 days, e.g. 90
                    // degrees moves back 7.375 days. The loop stops after ten steps or once the
                    // elongation is within 0.0001 degree, leaving nEnd at the conjunction and
                    // SunDeg at the Sun's longitude there.
                    nEnd = nEnd - (double)(deg2 * 29.5 / 360);
                    SunDeg = Astro.CalcDegreePanchang(1, nEnd);
                    MonDeg = Astro.CalcDegreePanchang(2, nEnd);
                    deg2 = MonDeg - SunDeg;
                    if (deg2 > 180)
                        deg2 = deg2 - 360;
                    else if (deg2 < -180)
                        deg2 = deg2 + 360;

                    if (Math.Abs(deg2) < 0.0001)
                        break;
                }

                // deg2 is reused for the Sun's sign index 0..11 at that conjunction, and mDays for
                // the Sun's degree inside that sign.
                deg2 = Math.Floor(SunDeg / 30d);
                AdhikFlag = 0;
                mDays = SunDeg - deg2 * 30d;

                // When the conjunction falls in the last three degrees of a sign, the previous
                // conjunction is found by stepping back one full cycle (Degree starts at 360,
                // which is 29.5 days) and iterating the same way; if the Sun was in the same sign
                // then too, AdhikFlag becomes 1.
                if (mDays > 27d)
                {
                    Degree = 360D;
                    for (H = 1; H <= 10; H++)
                    {
                        nEnd = nEnd - Degree * 29.5 / 360d;
                        SunDeg = Astro.CalcDegreePanchang(1, nEnd);
                        MonDeg = Astro.CalcDegreePanchang(2, nEnd);
                        Degree = MonDeg - SunDeg;

                        if (Degree > 180)
                        {
                            Degree = Degree - 360;
                        }
                        else if (Degree < -180)
                        {
                            Degree = Degree + 360;
                        }

                        if (Math.Abs(Degree) < 0.0001)
                            break;
                    }
                    Degree = Math.Floor(SunDeg / 30d);

                    if (deg2 == Degree)
                        AdhikFlag = 1;
                }

                // Paksha is 0 for indexes 0..14 and 1 for 15..29; LunarMonth is one past the Sun's
                // sign at the conjunction, so sign 11 wraps to 0.
                Paksha = (short)Math.Floor(num / 15);
                LunarMonth = (short)((deg2 + 1) % 12);
                // The variable named weekday holds piday's month number here; Samvat starts at the
                // civil year plus 57 and is lowered by one when that month is below 6 and
                // LunarMonth is above 6.
                weekday = Convert.ToInt16(piday.Month);
                Samvat = piday.Year + 57;
                if (weekday < 6 && LunarMonth > 6)
                    Samvat = Samvat - 1;

                // These two checks cancel when LunarMonth is 0, Paksha is 1 and AdhikFlag is 1:
                // the year is lowered and then raised again, so the decrement survives only when
                // AdhikFlag is 0.
                if (LunarMonth == 0 && Paksha == 1)
                    Samvat = Samvat - 1;

                if (LunarMonth == 0 && Paksha == 1 && AdhikFlag == 1)
                    Samvat = Samvat + 1;

                // From here LunarMonth and Paksha are 1-based (1..12 and 1..2), and Saka is Samvat
                // minus 135.
                LunarMonth = (short)(LunarMonth + 1);

                Paksha = (short)(Paksha + 1);
                Saka = Samvat - 135;
                // nakshatra is reused as the 12-degree width of one lunar day, and dev is passed
                // to CalculateTransit unchanged, here and in the loop.
                nakshatra = 12;
                dev = 3;

                // aayanBeginDay starts as the 0-based index of the current lunar day; the loop
                // turns it into 1..15 before writing it.
                aayanBeginDay = (short)num;

                // mDays is the index of the next lunar day, with 29 wrapping to 0, and the transit
                // target is mDays*12 degrees; num 8 gives mDays 9 and a 108-degree target. deg2
                // becomes the day number of that boundary and nEnd its local clock hour.
                mDays = Astronomy.modulo((num + 1), 30);
                deg2 = CalculateTransit(aii, mDays * nakshatra, dev, 1);
                nEnd = DaysToLocalHours(ref deg2);
                nTest = 0;
                for (H = 0; H < 10; H++)
                {
                    // NextSunRise is recomputed only after the previous row moved to a new date;
                    // when nTest is 1 the row repeats the same date and keeps the same sunrise
                    // limit.
                    if (nTest == 0)
                        NextSunRise = Astro.SunRise(aii + 1.5);

                    pDayArr[H][0] = (short)(piday.Day);
                    pDayArr[H][1] = WeekDay;

                    if (H > 0)
                    {
                        // On rows after the first, an mDays of 16 advances the lunar month, with
                        // 12 wrapping to 1.
                        if (mDays == 16)
                            LunarMonth = (short)((LunarMonth % 12) + 1);
                    }

                    //Converting LunarMonth to a zero based index
                    pDayArr[H][2] = (short)(LunarMonth - 1);

                    // mDays is the index of the next lunar day, so values 16..29 and 0 mean the
                    // current one is 15..29, the second half; mDays 3 means current index 2, which
                    // is in the first half.
                    if (mDays > 15 || mDays == 0)
                        Paksha = 2;
                    else
                        Paksha = 1;

                    //paksham is converted to a zero based index
                    pDayArr[H][3] = (short)(Paksha - 1);

                    // Maps the held value into 1..15 within the half: 17 gives 3, 14 gives 15 and
                    // 0 gives 1.
                    aayanBeginDay = (short)((aayanBeginDay % 15) + 1);

                    pDayArr[H][4] = aayanBeginDay;

                    // The boundary falls before the next sunrise, so this row gets an ending hour.
                    // aii moves to the boundary, aayanBeginDay takes the index of the lunar day
                    // that starts there, and the following boundary is computed; if that one also
                    // precedes the sunrise, nTest is 1 and the next row keeps the same date.
                    if (deg2 < NextSunRise)
                    {
                        AdjustEndHour(ref nEnd);
                        pEnding[H] = nEnd;
                        aii = deg2;
                        aayanBeginDay =(short)(mDays);
                        mDays = Astronomy.modulo(mDays + 1, 30);
                        deg2 = CalculateTransit(aii,mDays * nakshatra, dev, 1);
                        nEnd = DaysToLocalHours(ref deg2);
                        if (deg2 < NextSunRise)
                            nTest = 1;
                        else
                            nTest = 0;
                    }
                    else
                    {
                        // No boundary before the next sunrise: the ending is 0, and aayanBeginDay
                        // is lowered by one so that the mapping on the next row yields the same
                        // number again (3 becomes 2, then (2%15)+1 = 3).
                        pEnding[H] = 0.0;
                        nTest = 0;
                        aayanBeginDay =(short) (aayanBeginDay-1);
                    }

                    // Moving to a new date also steps the weekday modulo 7 and restarts the search
                    // from NextSunRise.
                    if (nTest == 0)
                    {
                        piday = Astro.AddDays(piday, 1);
                        TrDaysToAdd++;
                        WeekDay = (short)((WeekDay + 1) % 7);
                        aii = NextSunRise;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Adds 24 to an ending hour d when NextSunRise falls in the first half of its local day
        /// (local fraction f below 0.5) and d is earlier than that sunrise's hour f*24. Example:
        /// with sunrise at f = 0.25 (06:00), an ending at 3.5 becomes 27.5, so endings after
        /// midnight but before the next sunrise read past 24.
        /// </summary>
        private void AdjustEndHour(ref  double d)
        {
            if ((d < (NextSunRise + GlobalFunction.ActiveSet.dZone / 360 - Math.Floor(NextSunRise + GlobalFunction.ActiveSet.dZone / 360)) * 24 && (NextSunRise + GlobalFunction.ActiveSet.dZone / 360 - Math.Floor(NextSunRise + GlobalFunction.ActiveSet.dZone / 360f) < 0.5)))
                d = d + 24;
        }

        /// <summary>
        /// Turns a day number into a local clock hour: the zone offset dZone/360 is added, the
        /// whole days are dropped and the fraction is scaled by 24. A shifted value of 123.6 gives
        /// 0.6*24 = 14.4. d is passed by ref but is not changed.
        /// </summary>
        private static double DaysToLocalHours(ref double d)
        {
         
            double e = (d + GlobalFunction.ActiveSet.dZone / 360 - Math.Floor(d + GlobalFunction.ActiveSet.dZone / 360)) * 24;
            return e;
        }

        /// <summary>
        /// Ten rows of Moon-mansion data from piday's sunrise, built the same way as in
        /// CallPanchTithi: the columns are day of month, weekday, the 1-based mansion number 1..27
        /// and its 0-based index, and pEnding holds the local ending hour or 0. Degree serves as
        /// the same-date flag that nTest is in CallPanchTithi.
        /// </summary>
        public void CallPanchNakshatra(DtType piday, out short[][] pDayArr, out double[] pEnding)
        {
            Astronomy Astro = new Astronomy();
            double nEnd = 0;
            double deg2 = 0;
            double mDays = 0;
            short nakshatra;
            float deg;
            short dev = 0;
            short nym = 0;
            double Degree;

            pEnding = new double[10];
            pDayArr = new short[10][];

            ushort H;
            ushort I = 0;
            for (I = 0; I < 10; I++)
            {
                pDayArr[I] = new short[4];
            }

            try
            {
                TrDaysToAdd = 0;
                GlobalFunction.ActiveSet.OptSunRise = false;
                TmType tim;
                tim = new TmType();
                tim.Hour = 12;
                tim.Minute = 0;
                tim.Second = 0;
                GlobalFunction.Lmt1 = 10964;

                aii = Astro.Days(piday, tim);
                WeekDay = (short)(Astronomy.modulo(aii + GlobalFunction.ActiveSet.dZone / 360 - 1, 7));
                aii = Astro.SunRise(aii);

                SunDeg = Astro.CalcDegreePanchang(1, aii);
                MonDeg = Astro.CalcDegreePanchang(2, aii);

                // The Moon's longitude is split into 27 segments of 40/3 = 13.333 degrees; 100
                // degrees gives floor(100*3/40) = 7.
                nakshatra = (short)(Math.Floor(Astronomy.modulo(MonDeg, 360) * 3 / 40));
                deg = 40f / 3;

                dev = 2;
                // mDays is the index of the next segment, with 26 wrapping to 0, and its start
                // mDays*40/3 degrees is the transit target. nym, the 1-based number of the current
                // segment, equals mDays, except that 0 is shown as 27.
                mDays = Astronomy.modulo((nakshatra + 1), 27);
                deg2 = CalculateTransit(aii, mDays * 40 / 3, dev, 1);
                nEnd = DaysToLocalHours(ref deg2);
                nym = (short)mDays;

                if (nym == 0)
                    nym = 27;

                Degree = 0;
                I = 0;
                for (H = 0; H < 10; H++)
                {
                    if (Degree == 0)
                        NextSunRise = Astro.SunRise(aii + 1.5);

                    pDayArr[H][0] = (short)piday.Day;
                    pDayArr[H][1] = WeekDay;
                    pDayArr[H][2] = nym;
                    pDayArr[H][3] = (short)(nym - 1);

                    // When the segment ends before the next sunrise, the row records its ending
                    // hour, the search restarts at that boundary and nym moves to the segment that
                    // begins there; the next row keeps the date if the following boundary also
                    // precedes the sunrise.
                    if (deg2 < NextSunRise)
                    {
                        AdjustEndHour(ref nEnd);
                        //Time End is stored in array
                        pEnding[H] = nEnd;
                        aii = deg2;
                        mDays = Astronomy.modulo(mDays + 1, 27);
                        nym = (short)mDays;

                        if (nym == 0)
                            nym = 27;

                        deg2 = CalculateTransit(aii,mDays * deg, dev, 1);
                        nEnd = DaysToLocalHours(ref deg2);
                        if (deg2 < NextSunRise)
                            Degree = 1;
                        else
                            Degree = 0;
                    }
                    else
                    {
                        pEnding[H] = 0.0;
                        Degree = 0;
                    }

                    if (Degree == 0)
                    {
                        piday = Astro.AddDays(piday, 1);
                        TrDaysToAdd++;
                        WeekDay = (short)((WeekDay + 1) % 7);
                        aii = NextSunRise;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Follows the same ten-row procedure and layout as CallPanchNakshatra, but works on the
        /// sum of the Sun's and Moon's longitudes instead of the Moon's alone, and passes 4 as dev
        /// to CalculateTransit.
        /// </summary>
        public void CallPanchYoga(DtType piday, out short[][] pDayArr, out double[] pEnding)
        {
            Astronomy Astro = new Astronomy();
            double nEnd = 0;
            double deg2 = 0;
            double mDays = 0;
            short nakshatra;
            float deg;
            short dev = 0;
            short nym = 0;
            double Degree;

            pEnding = new double[10];
            pDayArr = new short[10][];

            ushort H;
            ushort I = 0;
            for (I = 0; I < 10; I++)
                pDayArr[I] = new short[4];

            try
            {
                TrDaysToAdd = 0;
                GlobalFunction.ActiveSet.OptSunRise = false;
                TmType tim;
                tim = new TmType();
                tim.Hour = 12;
                tim.Minute = 0;
                tim.Second = 0;
                GlobalFunction.Lmt1 = 10964;

                aii = Astro.Days(piday, tim);
                WeekDay = (short)(Astronomy.modulo(aii + GlobalFunction.ActiveSet.dZone / 360 - 1, 7));
                aii = Astro.SunRise(aii);

                SunDeg = Astro.CalcDegreePanchang(1, aii);
                MonDeg = Astro.CalcDegreePanchang(2, aii);

                // The sum is taken modulo 360 and split into 27 parts of 13.333 degrees; Sun 300
                // plus Moon 100 gives 400 mod 360 = 40, which is index 3.
                nakshatra = (short)(Math.Floor(Astronomy.modulo(MonDeg + SunDeg, 360) * 3 / 40));
                deg = 40f / 3;

                dev = 4;

                mDays = Astronomy.modulo(nakshatra + 1, 27);
                deg2 = CalculateTransit(aii, mDays * 40 / 3, dev, 1);
                nEnd = DaysToLocalHours(ref deg2);
                nym = (short)mDays;

                if (nym == 0)
                    nym = 27;

                Degree = 0;
                I = 0;

                for (H = 0; H < 10; H++)
                {
                    if (Degree == 0)
                        NextSunRise = Astro.SunRise(aii + 1.5);

                    pDayArr[H][0] = (short)piday.Day;
                    pDayArr[H][1] = WeekDay;
                    pDayArr[H][2] = nym;
                    pDayArr[H][3] = (short)(nym - 1);

                    // The branches match CallPanchNakshatra: an ending hour, then the next
                    // boundary and a same-date flag in Degree, or 0 when the part lasts past the
                    // next sunrise.
                    if (deg2 < NextSunRise)
                    {
                        AdjustEndHour(ref nEnd);
                        pEnding[H] = nEnd;
                        aii = deg2;
                        mDays = Astronomy.modulo(mDays + 1, 27);
                        nym = (short)mDays;

                        if (nym == 0)
                            nym = 27;

                        deg2 = CalculateTransit(aii,mDays * deg, dev, 1);
                        nEnd = DaysToLocalHours(ref deg2);

                        if (deg2 < NextSunRise)
                            Degree = 1;
                        else
                            Degree = 0;
                    }
                    else
                    {
                        pEnding[H] = 0.0;
                        Degree = 0;
                    }

                    if (Degree == 0)
                    {
                        piday = Astro.AddDays(piday, 1);
                        TrDaysToAdd++;
                        WeekDay = (short)((WeekDay + 1) % 7);
                        aii = NextSunRise;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void CallPanchKaran(DtType piday, out short[][] pDayArr, out double[] pEnding)
        {
            Astronomy Astro = new Astronomy();
            short num1;
            double nEnd = 0;
            double deg2 = 0;
            double mDays = 0;
            float deg = 0;
            short dev = 0;
            short nym = 0;
            double xx = 0;

            pEnding = new double[10];
            pDayArr = new short[10][];

            ushort H;
            ushort I = 0;
            for (I = 0; I < 10; I++)
                pDayArr[I] = new short[4];

            try
            {
                TrDaysToAdd = 0;
                GlobalFunction.ActiveSet.OptSunRise = false;

                TmType tim;
                tim = new TmType();
                tim.Hour = 12;
                tim.Minute = 0;
                tim.Second = 0;
                GlobalFunction.Lmt1 = 10964;

                aii = Astro.Days(piday, tim);
                WeekDay = (short)((Astronomy.modulo(aii + GlobalFunction.ActiveSet.dZone / 360 - 1, 7)));
                aii = Astro.SunRise(aii);

                SunDeg = Astro.CalcDegreePanchang(1, aii);
                MonDeg = Astro.CalcDegreePanchang(2, aii);

                // num1 is the 0..59 index of the current 6-degree part (an elongation of 100 gives
                // 16); xx is the next part, with 59 wrapping to 0, and the transit target is xx*6
                // degrees.
                num1 = (short)Math.Floor(Astronomy.modulo(MonDeg - SunDeg, 360) / 6);

                dev = 3;
                deg = 6;
                xx = Astronomy.modulo(num1 + 1, 60);
                deg2 = CalculateTransit(aii, xx * 6, dev, 1);
                nEnd = DaysToLocalHours(ref deg2);
                nym = num1;

                I = 0;
                for (H = 0; H < 10; H++)
                {
                    if (I == 0)
                        NextSunRise = Astro.SunRise(aii + 1.5);

                    pDayArr[H][0] = (short)(piday.Day);
                    pDayArr[H][1] = WeekDay;

                    if (nym == 0)
                        nym = 60;

                    pDayArr[H][2] = nym;

                    // Class index from nym: 60 maps to 10, 57..59 map to 7..9, and other values
                    // cycle 0..6 through (nym-1)%7, so 1 and 8 give 0. nym is overwritten by this
                    // mapped value and is replaced by xx only on rows where a boundary is found.
                    if (nym == 60)
                        nym = 10;
                    else if (nym > 56)
                        nym = (short)(nym - 50);
                    else
                        nym = (short)((nym - 1) % 7);

                    pDayArr[H][3] = nym;

                    // On a boundary before the next sunrise, nym takes the index of the part that
                    // starts there and xx moves to the one after it.
                    if (deg2 < NextSunRise)
                    {
                        AdjustEndHour(ref nEnd);
                        pEnding[H] = nEnd;
                        aii = deg2;
                        nym = (short)xx;
                        xx = Astronomy.modulo((xx + 1), 60);
                        deg2 = CalculateTransit(aii,xx * deg, dev, 1);
                        nEnd = DaysToLocalHours(ref deg2);

                        if (deg2 < NextSunRise)
                            I = 1;
                        else
                            I = 0;
                    }
                    else
                    {
                        pEnding[H] = 0.0;
                        I = 0;
                    }

                    if (I == 0)
                    {
                        piday = Astro.AddDays(piday, 1);
                        TrDaysToAdd++;
                        WeekDay =(short) ((WeekDay + 1) % 7);
                        aii = NextSunRise;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Ten rows of Moon-sign data from piday's sunrise: the columns are day of month, weekday,
        /// the 1-based sign and the 0-based sign. The current sign is kept in the MoonRasi field,
        /// and the next 30-degree boundary comes from CalculateTransit.
        /// </summary>
        public void CallPanchRasi(DtType piday, out short[][] pDayArr, out double[] pEnding)
        {
            Astronomy Astro = new Astronomy();
            double nEnd = 0;
            double deg2 = 0;
            double mDays = 0;
            float nakshatra = 0;
            short dev = 0;
            short yu = 0;

            pEnding = new double[10];
            pDayArr = new short[10][];

            ushort nTest;
            ushort H = 0;
            for (H = 0; H < 10; H++)
                pDayArr[H] = new short[4];

            try
            {
                TrDaysToAdd = 0;

                GlobalFunction.ActiveSet.OptSunRise = false;
                TmType tim;
                tim = new TmType();
                tim.Hour = 12;
                tim.Minute = 0;
                tim.Second = 0;
                GlobalFunction.Lmt1 = 10964;

                aii = Astro.Days(piday, tim);
                aii = Astro.SunRise(aii);

                SunDeg = Astro.CalcDegreePanchang(1, aii);
                MonDeg = Astro.CalcDegreePanchang(2, aii);

                // MoonRasi is the Moon's 30-degree sign 0..11; 100 degrees gives 3. Here the
                // weekday is taken after aii has moved to sunrise, while the other Call methods
                // take it at noon.
                MoonRasi = (int)Math.Floor(MonDeg / 30);
                WeekDay = (short)((Astronomy.modulo(aii + GlobalFunction.ActiveSet.dZone / 360 - 1, 7)));

                dev = 2;
                nakshatra = 30;
                yu = (short)MoonRasi;

                mDays = Astronomy.modulo((MoonRasi + 1), 12);
                deg2 = CalculateTransit(aii, mDays * 30, dev, 1);
                nEnd = DaysToLocalHours(ref deg2);

                nTest = 0;
                for (H = 0; H < 10; H++)
                {
                    if (nTest == 0)
                        NextSunRise = Astro.SunRise(aii + 1.5);

                    pDayArr[H][0] = (short)(piday.Day);
                    pDayArr[H][1] = WeekDay;
                    // On a row whose boundary comes before the next sunrise, yu is first stepped
                    // to the sign being entered (3 becomes 4, 11 becomes 0), so that row shows the
                    // new sign; rows without a boundary show the sign yu already holds.
                    if (deg2 < NextSunRise)
                        yu = (short)(((yu + 1) % 12));

                    pDayArr[H][2] = (short)(yu + 1);
                    pDayArr[H][3] = yu;

                    if (deg2 < NextSunRise)
                    {
                        AdjustEndHour(ref nEnd);
                        pEnding[H] = nEnd;
                        aii = deg2;
                        // yu is set to the sign that starts at the boundary, and mDays moves to
                        // the one after it, with 11 wrapping to 0.
                        yu = (short)mDays;
                        mDays = Astronomy.modulo(mDays + 1, 12);
                        deg2 = CalculateTransit(aii, mDays * nakshatra, dev, 1);
                        nEnd = DaysToLocalHours(ref deg2);
                        if (deg2 < NextSunRise)
                            nTest = 1;
                        else
                            nTest = 0;
                    }
                    else
                    {
                        pEnding[H] = 0.0;
                        nTest = 0;
                    }

                    if (nTest == 0)
                    {
                        piday = Astro.AddDays(piday, 1);
                        TrDaysToAdd++;
                        WeekDay = (short)((WeekDay + 1) % 7);
                        aii = NextSunRise;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Lists the next ten times the Sun crosses a boundary: with OptNo 1 the twelve 30-degree
        /// signs, otherwise the 27 segments of 40/3 degrees. Each row holds the 1-based and 0-based
        /// number of the segment entered, pEntryDate the date string and pEnding an hour value.
        /// Each search starts from the previous crossing, so the ten results are consecutive.
        /// </summary>
        public void CallSunRasi(DtType piday, byte OptNo, out short[][] pDayArr, out double[] pEnding, out string[] pEntryDate)
        {
            Astronomy Astro = new Astronomy();
            double nEnd = 0;
            double nSunday = 0;
            double mDays = 0;
            float nakshatra = 0;
            short dev = 0;
            pEnding = new double[10];
            pEntryDate = new string[10];
            pDayArr = new short[10][];

            ushort ltyear;
            for (ltyear = 0; ltyear < 10; ltyear++)
                pDayArr[ltyear] = new short[2];

            try
            {
                GlobalFunction.ActiveSet.OptSunRise = false;
                TmType tim;
                tim = new TmType();
                tim.Hour = 12;
                tim.Minute = 0;
                tim.Second = 0;
                GlobalFunction.Lmt1 = 10964;

                nEnd = Astro.Days(piday, tim);
                aii = Astro.SunRise(nEnd);
                SunDeg = Astro.CalcDegreePanchang(1, aii);

                // mDays starts at the Sun's current segment, and dev holds the segment count used
                // for the wrap, while 1 is what goes to CalculateTransit. Sun at 95 degrees with
                // OptNo 1 gives 3, so the first target is 4*30 = 120 degrees.
                if (OptNo == 1)
                {
                    mDays = (short)((Math.Floor(SunDeg / 30)));
                    nakshatra = 30f;
                    dev = 12;
                }
                else
                {
                    mDays = (short)((Math.Floor(SunDeg * 3 / 40)));
                    nakshatra = 40f / 3;
                    dev = 27;
                }

                for (ltyear = 0; ltyear < 10; ltyear++)
                {
                    mDays = (int)(Astronomy.modulo((mDays + 1), (double)dev));
                    nEnd = CalculateTransit(nEnd, mDays * nakshatra, 1, 1);

                    aii = Astro.SunRise(nEnd);

                    // nSunday is the clock hour of the sunrise found for the crossing plus the
                    // hours from that sunrise to the crossing, and floor(nSunday/24) whole days
                    // are taken off nEnd before it becomes the date. With sunrise at 6 and the
                    // crossing 20 hours later, the sum is 26, the date comes from nEnd - 1, and 26
                    // is stored as the hour.
                    nSunday = Astro.TimeNum(aii) + (nEnd - aii) * 24;
                    piday.NumToDateType(nEnd - Math.Floor(nSunday / 24));

                    pDayArr[ltyear][0] = (short)(mDays + 1);
                    pDayArr[ltyear][1] =(short) mDays;

                    pEntryDate[ltyear] = piday.DateToStr();
                    pEnding[ltyear] = nSunday;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Computes 13 slots at piday and the active time of birth: slot 0 is the ascendant and
        /// slots 1..12 come from CalcDegreeWithSpeed, with slot 9 always 180 degrees from slot 8.
        /// For each slot it returns the degree inside the sign, the 1-based nakshatra, the 0-based
        /// sign, the pada 1..4, the combustion and retrograde flags and the sub lord.
        /// </summary>
        public void CallEphemeries(DtType piday, out double[] pPlnDeg, out byte[] Nakshatra, out byte[] pSubLord, out byte[] Combust, out byte[] Retro, out int[] Charan, out byte[] Rasi)
        {
            Astronomy Astro = new Astronomy();
            double nSiDays;
            double nHe = 0;
            ushort nCount = 0;
            double[] DegArr = new double[13];
            Nakshatra = new byte[13];
            byte[] SubLord = new byte[13];
            pSubLord = new byte[13];
            byte[] SubSubLrd = new byte[13];
            Combust = new byte[13];
            Retro = new byte[13];
            pPlnDeg = new double[13];
            Rasi = new byte[13];
            Charan = new int[13];
            try
            {
                GlobalFunction.Lmt1 = 10964;
                double[] x_esp = new double[4];
                nCount = 0;
                for (; nCount < 13; nCount++)
                {
                    // nSiDays is the same on every pass, because neither piday nor TOB changes
                    // inside the loop.
                    nSiDays = Astro.Days(piday, GlobalFunction.ActiveSet.TOB);
                    if (nCount < 13)
                    {
                        if (nCount == 0)
                        {
                            DegArr[0] = Astro.AscendantAt(nSiDays);
                            // With a custom ayanamsa selected, GetAyanamsa plus GetNutation is
                            // added back and GetCustomAyanamsa is subtracted, which moves the
                            // position by the difference between the two, wrapped into 0..360.
                            if (GlobalFunction.OptAyanamsaIndex > 0)
                                DegArr[0] = Astronomy.modulo(DegArr[0] + Astro.GetAyanamsa(nSiDays) + Astro.GetNutation(nSiDays) - Astro.GetCustomAyanamsa(nSiDays, GlobalFunction.OptAyanamsaIndex), 360);
                        }
                        else
                        {
                            // Slots 8 and 9 use body 8 when OptRahu is set and body 9 otherwise;
                            // slot 9 is that longitude minus 180 degrees.
                            if (nCount == 8 || nCount == 9)
                            {
                                if (GlobalFunction.OptRahu)
                                {
                                    if (nCount == 8)
                                        DegArr[nCount] = Astro.CalcDegreeWithSpeed((byte)8, nSiDays, ref x_esp);
                                    else
                                        DegArr[nCount] = Astronomy.modulo(Astro.CalcDegreeWithSpeed((byte)8, nSiDays, ref x_esp) - 180, 360);
                                }
                                else
                                {
                                    if (nCount == 8)
                                        DegArr[nCount] = Astro.CalcDegreeWithSpeed((byte)9, nSiDays, ref x_esp);
                                    else
                                        DegArr[nCount] = Astronomy.modulo(Astro.CalcDegreeWithSpeed((byte)9, nSiDays, ref x_esp) - 180, 360);
                                }
                            }
                            else
                                DegArr[nCount] = Astro.CalcDegreeWithSpeed((byte)nCount, nSiDays, ref x_esp);

                            if (GlobalFunction.OptAyanamsaIndex > 0)
                                DegArr[nCount] = Astronomy.modulo(DegArr[nCount] + Astro.GetAyanamsa(nSiDays) + Astro.GetNutation(nSiDays) - Astro.GetCustomAyanamsa(nSiDays, GlobalFunction.OptAyanamsaIndex), 360);
                        }
                        // Nakshatra is 1..27 from 13.333-degree parts; the lord lookup repeats
                        // every nine, so nakshatras 1, 10 and 19 all map to nLord(1).
                        Nakshatra[nCount] =(byte) (Math.Floor(DegArr[nCount] * 3 / 40) + 1);
                       SubLord[nCount] =(byte) (Astronomy.nLord((int)(Astronomy.modulo(Nakshatra[nCount] - 1, 9) + 1)));
                        Combust[nCount] = (byte)(Astro.GetCombustFlag(nSiDays, (byte)nCount, ref nHe));
                    }

                    // CalcSubLords and CalcRetro cover all 13 slots each time they are called, so
                    // pSubLord and Retro are rewritten on every pass. Slots above nCount still
                    // hold zero degrees until their own pass, and the values left at the end come
                    // from the last pass, by which point every slot is filled.
                    CalcSubLords(DegArr, Nakshatra, ref pSubLord, ref  SubSubLrd);

                    CalcRetro(nSiDays, ref Retro);

                    // The +1-1 cancels, so Rasi is the 0-based sign. Charan splits the longitude
                    // into 3.333-degree quarters and counts 1..4 within each nakshatra: 45 degrees
                    // gives floor(13.5) = 13, 13 mod 4 = 1, so the result is 2.
                    Rasi[nCount] = (byte) (Math.Floor(DegArr[nCount] / 30) + 1 - 1);
                    pPlnDeg[nCount]= Astronomy.modulo(DegArr[nCount], 30);
                   Charan[nCount] =(int) (Astronomy.modulo(Math.Floor(DegArr[nCount] * 3 / 10), 4) + 1);
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void CallEphemeriesOthers(DtType piday, byte OptSub, out int pAyanIndex, out double pAyanDeg, out byte[] pDate, out double[] pPlnDeg, out byte[] pNakshatra, out byte[] pSubLord, out int[] Charan, out byte[] Rasi, out byte[] pDay)
        {
            Astronomy Astro = new Astronomy();
            ushort I;
            ushort limit = 10;
            double nSiDays;
            ushort nCount = 0;
            double[] DegArr = new double[13];
            byte[] Nakshatra = new byte[13];
            byte[] SubLord = new byte[13];
            byte[] NakSubLord = new byte[13];
            byte[] SubSubLrd = new byte[13];
            pSubLord = new byte[13];

            pAyanIndex = 0;
            pAyanDeg = 0;
            pPlnDeg = new double[13];
            Rasi = new byte[13];
            Charan = new int[13];
            pDay = new byte[13];
            pDate = new byte[13];
            pNakshatra = new byte[13];

            pAyanIndex = 0;
            // This conversion runs before the try block: OptSub 0 gives -1, which Convert.ToUInt16
            // rejects with an OverflowException that reaches the caller.
            nCount = Convert.ToUInt16((OptSub - 1));
            double[] x_esp = new double[4];
            try
            {
                GlobalFunction.Lmt1 = 10964;
                pAyanIndex = Astro.GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
                // limit is 10, so only the first ten entries of the 13-element output arrays are
                // written.
                for (I = 0; I < limit; I++)
                {
                    nSiDays = Astro.Days(piday, GlobalFunction.ActiveSet.TOB);

                    if (nCount < 13)
                    {
                        if (nCount == 0)
                        {
                            DegArr[0] = Astro.AscendantAt(nSiDays);
                            if (GlobalFunction.OptAyanamsaIndex > 0)
                                DegArr[0] = Astronomy.modulo(DegArr[0] + Astro.GetAyanamsa(nSiDays) + Astro.GetNutation(nSiDays) - Astro.GetCustomAyanamsa(nSiDays, GlobalFunction.OptAyanamsaIndex), 360);
                        }
                        else
                        {
                            if (nCount == 8 || nCount == 9)
                            {
                                if (GlobalFunction.OptRahu)
                                {
                                    if (nCount == 8)
                                        DegArr[nCount] = Astro.CalcDegreeWithSpeed((byte)8, nSiDays, ref x_esp);
                                    else
                                        DegArr[nCount] = Astronomy.modulo(Astro.CalcDegreeWithSpeed((byte)8, nSiDays, ref x_esp) - 180, 360);
                                }
                                else
                                {
                                    if (nCount == 8)
                                        DegArr[nCount] = Astro.CalcDegreeWithSpeed((byte)9, nSiDays, ref x_esp);
                                    else
                                        DegArr[nCount] = Astronomy.modulo(Astro.CalcDegreeWithSpeed((byte)9, nSiDays, ref x_esp) - 180, 360);
                                }
                            }
                            else
                                DegArr[nCount] = Astro.CalcDegreeWithSpeed((byte)nCount, nSiDays, ref x_esp);

                            if (GlobalFunction.OptAyanamsaIndex > 0)
                                DegArr[nCount] = Astronomy.modulo(DegArr[nCount] + Astro.GetAyanamsa(nSiDays) + Astro.GetNutation(nSiDays) - Astro.GetCustomAyanamsa(nSiDays, GlobalFunction.OptAyanamsaIndex), 360);
                        }
                        Nakshatra[nCount] =(byte) (Math.Floor(DegArr[nCount] * 3 / 40) + 1);
                        SubLord[nCount] = (byte)(Astronomy.nLord((int)(Astronomy.modulo(Nakshatra[nCount] - 1, 9) + 1)));
                    }
                    // NakSubLord receives sub lords for all 13 slots, but only the selected slot's
                    // entry is copied out below.
                    CalcSubLords(DegArr, Nakshatra, ref NakSubLord, ref  SubSubLrd);

                    if (((OptSub > 0) && (OptSub < 14) && (I == 0)) || OptSub == 14)
                    {
                        if (GlobalFunction.OptAyanamsaIndex > 0)
                            pAyanDeg = Astro.GetCustomAyanamsa(nSiDays, GlobalFunction.OptAyanamsaIndex);
                        else
                            pAyanDeg = Astro.GetAyanamsa(nSiDays) + Astro.GetNutation(nSiDays);
                    }
                    pDate[I] =(byte) (piday.Day);
                    // Weekday index 0..6, as in the other methods; the +1-1 cancels.
                    pDay[I] = (byte)(Astronomy.modulo((nSiDays + GlobalFunction.ActiveSet.dZone / 360) - 1, 7) + 1 - 1);
                    if (nCount < 13)
                    {
                        Rasi[I] =(byte) ((Math.Floor(DegArr[nCount] / 30) + 1) - 1);
                        pPlnDeg[I] =Astronomy.modulo(DegArr[nCount], 30);
                        pNakshatra[I] = Nakshatra[nCount];
                        Charan[I] =(int) (Astronomy.modulo(Math.Floor(DegArr[nCount] * 3 / 10), 4) + 1);
                        pSubLord[I] = NakSubLord[nCount];
                    }
                    piday = Astro.AddDays(piday, 1);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the ayanamsa for ten consecutive days at the active time of birth: the custom
        /// value when OptAyanamsaIndex is above zero, otherwise GetAyanamsa plus GetNutation. Each
        /// row also holds the day of month and weekday; the arrays have 13 elements, and only the
        /// first ten are filled.
        /// </summary>
        public void CallEphemeriesAyanamsa(DtType piday, out int pAyanIndex, out double[] pAyanDeg, out byte[] pDate, out byte[] pDay)
        {
            Astronomy Astro = new Astronomy();
            ushort H;
            double nSiDays = 0;
            pAyanDeg = new double[13];
            pDay = new byte[13];
            pDate = new byte[13];

            pAyanIndex = 0;
            try
            {
                pAyanIndex = Astro.GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
                for (H = 0; H < 10; H++)
                {
                    nSiDays = Astro.Days(piday, GlobalFunction.ActiveSet.TOB);
                    if (GlobalFunction.OptAyanamsaIndex > 0)
                        pAyanDeg[H] = Astro.GetCustomAyanamsa(nSiDays, GlobalFunction.OptAyanamsaIndex);
                    else
                        pAyanDeg[H] = Astro.GetAyanamsa(nSiDays) + Astro.GetNutation(nSiDays);

                    pDate[H] = (byte)(piday.Day);
                    pDay[H] =(byte) ((Astronomy.modulo(nSiDays + GlobalFunction.ActiveSet.dZone / 360 - 1, 7) + 1 - 1));
                    piday = Astro.AddDays(piday, 1);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Finds the next ten transits of body PlnNo through CalcPlanetTransits, which fills day
        /// numbers, longitudes and retro flags, then turns each longitude into a sign index, a
        /// nakshatra index and a degree within the sign. State carries across calls: the last
        /// transit's day number is saved in MyDaysBkp, whose time of day is the start time on the
        /// next call, and bakDOB is set to a date from it. This method has no try block, so
        /// failures reach the caller.
        /// </summary>
        public void CallNextRasiNakshatra(DtType piday, byte PlnNo, bool RetroFlag, byte RasiNakFlag, out byte[] RetroArr, out double[] DegArr, out double[] MyDaysArr,out byte[] pSign, out byte[] pNak, out double pAyanDeg, out int pAyanIndex)
        {
            Astronomy Astro = new Astronomy();
            TmType MyTOB = GlobalFunction.ActiveSet.TOB;

            // A stored value of 0 means there was no earlier search, and the active time of birth
            // is used as it is.
            if (MyDaysBkp != 0)                
            MyTOB.NumToTimeType(MyDaysBkp);

            // Lmt1 ends up at 12964 - 2000 = 10964, the same value the other methods assign.
            GlobalFunction.Lmt = 12964;
            GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
            double nSiDays = Astro.Days(piday, MyTOB);
            int I = 12;

            pAyanIndex = 0;
            pAyanDeg = 0;

            MyDaysArr = new double[I-2];
            DegArr = new double[I-2];
            RetroArr = new byte[I-2];
            pSign = new byte [I-2];
            pNak = new byte[I-2];
            pAyanIndex = Astro.GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
            if (GlobalFunction.OptAyanamsaIndex > 0)
                pAyanDeg = Astro.GetCustomAyanamsa(nSiDays, GlobalFunction.OptAyanamsaIndex);
            else
                pAyanDeg = Astro.GetAyanamsa(nSiDays) + Astro.GetNutation(nSiDays);
            CalcPlanetTransits(PlnNo, (Convert.ToInt16(I-2)), nSiDays, ref MyDaysArr, ref DegArr, ref  RetroArr, RetroFlag, RasiNakFlag);

            for (int Len = 0; Len < (I-2); Len++)
            {
                // For bodies other than 8 and 9 whose retro flag is 0, the longitude is nudged
                // back by 0.0001 degree before the sign and nakshatra are taken, so a value
                // exactly on a boundary counts in the part below it: 60 becomes 59.9999, giving
                // sign 1, nakshatra floor(4.4999) = 4 and degree 29.9999.
                if ((((PlnNo < 8) || (PlnNo > 9)) && (RetroArr[Len] == 0)))
                {
                    DegArr[Len] = Astronomy.modulo(DegArr[Len] - 0.0001, 360);
                }
                pSign[Len] = Convert.ToByte(Math.Floor((DegArr[Len] / 30)));
                pNak[Len] = Convert.ToByte(Math.Floor((DegArr[Len] * 3) / 40));
                DegArr[Len] = Astronomy.modulo(DegArr[Len], 30);
            }

            // For PlnNo above zero the saved date is one day after the last transit; for PlnNo 0
            // it is the transit day itself.
            if (PlnNo > 0)
                bakDOB.NumToDateType((MyDaysArr[I-3]) + 1);
            else
                bakDOB.NumToDateType(MyDaysArr[(I-3)]);
            MyDaysBkp = MyDaysArr[(I-3)];
        }

        /// <summary>
        /// For each of the 13 slots, takes the degree d inside its 13.333-degree nakshatra,
        /// starting from the 1-based nakshatra number e, and finds two nested divisions: n gets the
        /// nLord of the division that contains the degree, and p the nLord of the division inside
        /// that one. The nine table values sum to 120, so the widths table/9 cover 120/9 = 13.333
        /// degrees, and the inner widths table[ndev]*table[mdev]/9/120 sum back to table[ndev]/9.
        /// </summary>
        private void CalcSubLords(double[] d, byte[] e, ref byte[] n, ref byte[] p)
        {
            int nIndex;
            int mIndex;
            int ndev = 0;
            int mdev = 0;
            double xDegree;
            double ymint;

            double[] nakshatra = new double[]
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

            try
            {
                for (nIndex = 0; nIndex < 13; nIndex++)
                {
                    xDegree = Astronomy.modulo(d[nIndex] ,  13.3333333);

                    // The walk starts at division (e-1) mod 9 and subtracts widths until the
                    // remainder fits; setting mIndex to 8 ends the loop with ndev on the
                    // containing division. Example: with e 1 and 5 degrees it subtracts 0.778,
                    // 2.222, 0.667 and 1.111, then stops at ndev 4 with 0.222 left, so n gets
                    // nLord(5).
                    for (mIndex = 0; mIndex <= 8; mIndex++)
                    {
                        ndev = (int)(Astronomy.modulo(e[nIndex] - 1 + mIndex, 9));
                        if (xDegree <= (nakshatra[ndev] / 9))
                            mIndex = 8;
                        else
                            xDegree = xDegree - (nakshatra[ndev] / 9);
                    }

                    n[nIndex] = Astronomy.nLord(ndev +  1);

                    // The inner walk starts at ndev itself and uses the remainder left by the
                    // first walk. Continuing the example, it subtracts 0.045 and 0.117 and stops
                    // at mdev 6 with about 0.060 left, so p gets nLord(7).
                    for (mIndex = 0; mIndex <= 8; mIndex++)
                    {
                        mdev = (int)(Astronomy.modulo(ndev + mIndex , 9));
                        ymint = nakshatra[ndev] * nakshatra[mdev] / 9f / 120;
                        if (xDegree <= ymint)
                            mIndex = 8;
                        else
                            xDegree = xDegree - ymint;
                    }

                    // Find Sub Sub Lord
                    p[nIndex] = Astronomy.nLord( mdev +  1);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Asks the planet calculator for speeds at day number d shifted by LahiriEpochDays, and
        /// sets e[i] to 1 where the value read from row 2 for slot i is negative; slots 8 and 9 are
        /// always 0. The caller's 13-element array is overwritten in place.
        /// </summary>
        private void CalcRetro(double d, ref byte[] e)
        {
            try
            {
                byte elIndex = 0;

                double[][] x_esp = new double[3][];
                for (elIndex = 0; elIndex < 3; elIndex++)
                    x_esp[elIndex] = new double[13];

                double[] siSpeed = new double[13];

                GlobalFunction.PlanetCalc.swisseph_CalcSpeed(d + GlobalFunction.LahiriEpochDays, ref x_esp);
                for (elIndex = 0; elIndex < 13; elIndex++)
                {
                    siSpeed[elIndex] = x_esp[2][elIndex];

                    if ((siSpeed[elIndex] < 0) && (elIndex != 8) && (elIndex != 9))
                        e[elIndex] = 1;
                    else
                        e[elIndex] = 0;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
