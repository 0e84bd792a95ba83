using System;

namespace DallaRa
{
    public partial class Astronomy
    {
        //Vimshottari order of the nakshatra lords from Ashwini, and their years
        private static readonly byte[] nakshatraLords = new byte[] { 9, 6, 1, 2, 3, 8, 5, 7, 4 };
        private static readonly double[] dashaYears = new double[] { 7, 20, 6, 10, 7, 18, 16, 19, 17 };
        //Lord of each sign 1 to 12
        private static readonly byte[] signLords = new byte[] { 0, 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };
        //OptAyanamsaName letter of each row of the custom ayanamsa table
        private const string AyanamsaChars = "LRKFY";

        /// <summary>Positive remainder of x by m</summary>
        public static double yw(double x, double m)
        {
            // For m > 0 the result is in [0, m), so yw(-30, 360) is 330. Callers wrap angles,
            // signs and houses with it.
            return x - Math.Floor(x / m) * m;
        }

        public static double Modulo(double x, double m) { return yw(x, m); }
        public static double modulo(double x, double m) { return yw(x, m); }
        public static double wmod(double x, double m) { return yw(x, m); }
        public static double nMod(double x, double m) { return yw(x, m); }
        public static double Modulus(double x, double m) { return yw(x, m); }
        public static double AngleSmall(double x, double m) { return yw(x, m); }

        //The names the callers use for the methods of src/AstronomyEphemeris.cs
        //The ascendant of another moment: the chart's cusps stay those of its own
        internal double AscendantAt(double dayNum)
        {
            // CalcAscendant works on a fresh Cusp array. All three cusp arrays are restored
            // afterwards, so the chart keeps its own cusps.
            double[] cusp = GlobalFunction.ActiveSet.Cusp, cusp0 = GlobalFunction.ActiveSet.Cusp0, cusp249 = GlobalFunction.ActiveSet.Cusp249;
            GlobalFunction.ActiveSet.Cusp = new double[13];
            double ascendant = CalcAscendant(dayNum);
            GlobalFunction.ActiveSet.Cusp = cusp;
            GlobalFunction.ActiveSet.Cusp0 = cusp0;
            GlobalFunction.ActiveSet.Cusp249 = cusp249;
            return ascendant;
        }
        internal double Precession(double dayNum) { return GetAyanamsa(dayNum); }
        internal double CalcAyana(double dayNum) { return GetAyanamsa(dayNum); }
        internal double MeanAyanamsa(double dayNum) { return GetAyanamsa(dayNum); }
        internal double sLongfix(double dayNum) { return GetNutation(dayNum); }
        internal double CalcNut(double dayNum) { return GetNutation(dayNum); }
        internal double AyanamsaNutation(double dayNum) { return GetNutation(dayNum); }
        internal double CalcAyanamsa(double dayNum, byte index) { return GetCustomAyanamsa(dayNum, index); }
        internal double DateAyanamsaDegree(double dayNum, byte index) { return GetCustomAyanamsa(dayNum, index); }
        internal double Planet(byte planet, double dayNum, ref double[] values) { return CalcDegreeWithSpeed(planet, dayNum, ref values); }
        internal bool GetAshtakVargaTable() { return CalculateAshtakavarga(); }

        /// <summary>Sets the length of February in daysInMonth for the year</summary>
        internal void CalcMonthDays(int year)
        {
            daysInMonth[2] = GlobalFunction.LeapYear(year) ? 29 : 28;
        }

        /// <summary>Day number (days from 2000-01-01 0h UT) of 0h UT of the date</summary>
        internal double DateToDays(DtType date)
        {
            int year = date.Year, month = date.Month;
            // January and February count as months 13 and 14 of the year before, so the leap day
            // falls at the end of the counted year.
            if (month <= 2)
            {
                year--;
                month += 12;
            }
            double b = 0;
            // The Gregorian correction applies from 1582-10-15 on. It compares the date as given,
            // not the year and month shifted above. Earlier dates are taken as Julian.
            if (date.Year * 10000 + date.Month * 100 + date.Day >= 15821015)
            {
                int a = (int)Math.Floor(year / 100.0);
                b = 2 - a + Math.Floor(a / 4.0);
            }
            return Math.Floor(365.25 * (year + 4716)) + Math.Floor(30.6001 * (month + 1)) + date.Day + b - 1524.5 - GlobalFunction.LahiriEpochDays;
        }

        /// <summary>Day number of a local date and clock time of ActiveSet's zone and time correction</summary>
        public double Days(DtType date, TmType time)
        {
            // dZone is in degrees at 360 per day, so 82.5 is 5.5 hours. It is subtracted to reach
            // UT. TCor is an hour correction added to the clock time.
            return DateToDays(date) + (time.Hour + time.Minute / 60.0 + time.Second / 3600.0 + GlobalFunction.ActiveSet.TCor) / 24.0 - GlobalFunction.ActiveSet.dZone / 360.0;
        }

        /// <summary>The date n days after date</summary>
        internal DtType AddDays(DtType date, int n)
        {
            DtType result = new DtType();
            result.NumToDateType(DateToDays(date) + n - GlobalFunction.ActiveSet.dZone / 360.0);
            return result;
        }

        /// <summary>Local clock hours of a day number</summary>
        internal double TimeNum(double dayNum)
        {
            return new TmType().NumToHours(dayNum);
        }

        /// <summary>Day number of the sunrise on the local date of dayNum</summary>
        public double SunRise(double dayNum)
        {
            return SunRiseSet(dayNum, true);
        }

        /// <summary>Day number of the sunset on the local date of dayNum</summary>
        public double SunSet(double dayNum)
        {
            return SunRiseSet(dayNum, false);
        }

        //OptSunRise set: the centre of the disc on the horizon; else the upper limb seen through refraction
        private double SunRiseSet(double dayNum, bool rise)
        {
            double latitude = GlobalFunction.ActiveSet.dLatitude * DegreesToRadians;
            // -0.8333 degrees is the usual allowance for refraction plus the Sun's semi-diameter.
            double altitude = (GlobalFunction.ActiveSet.OptSunRise ? 0.0 : -0.8333) * DegreesToRadians;
            // The first guess is local mean noon. The floor with the zone added picks the local
            // date, + 0.5 is noon UT, and the longitude term shifts it to local noon.
            double day = Math.Floor(dayNum + GlobalFunction.ActiveSet.dZone / 360.0) + 0.5 - GlobalFunction.ActiveSet.dLongitude / 360.0;
            for (int iteration = 0; iteration < 5; iteration++)
            {
                double rightAscension, declination;
                SunEquatorial(day, out rightAscension, out declination);
                double hourAngle = yw(SiderealDegrees(day) + GlobalFunction.ActiveSet.dLongitude - rightAscension, 360.0);
                // The clamp keeps Acos defined where the Sun never reaches the altitude (polar day
                // or night). The loop then settles near noon or midnight instead of giving NaN.
                double cosine = (Math.Sin(altitude) - Math.Sin(latitude) * Math.Sin(declination * DegreesToRadians)) / (Math.Cos(latitude) * Math.Cos(declination * DegreesToRadians));
                double target = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cosine))) * RadiansToDegrees;
                if (rise) target = 360.0 - target;
                // Wrapped into -180..180 so the step goes to the nearest crossing, not one a whole
                // turn away.
                double step = yw(target - hourAngle + 180.0, 360.0) - 180.0;
                // Sidereal time advances 360.9856 degrees a day, so this turns a step in hour
                // angle into days.
                day += step / 360.98564736629;
                if (Math.Abs(step) < 0.001) break;
            }
            return day;
        }

        private void SunEquatorial(double dayNum, out double rightAscension, out double declination)
        {
            double[] values = new double[4];
            double longitude = CalcDegreeWithSpeedFlagZero(1, dayNum, ref values);
            double obliquity = MeanObliquity(dayNum);
            rightAscension = EclipticToRightAscension(obliquity, longitude, values[1]);
            declination = EclipticToDeclination(obliquity, longitude, values[1]);
        }

        private double MeanObliquity(double dayNum)
        {
            double t = (dayNum - 0.5) / 36525.0;
            return 23.439291 - 0.0130042 * t;
        }

        //Greenwich mean sidereal time in degrees
        private static double SiderealDegrees(double dayNum)
        {
            double d = dayNum - 0.5;
            return yw(280.46061837 + 360.98564736629 * d, 360.0);
        }

        /// <summary>Equation of time, hours (apparent minus mean solar time)</summary>
        internal double EquTime(double dayNum)
        {
            // t is in millennia of 365250 days, which is the unit the mean-longitude terms use.
            double t = (dayNum - 0.5) / 365250.0;
            double meanLongitude = 280.4664567 + 360007.6982779 * t + 0.03032028 * t * t;
            double rightAscension, declination;
            SunEquatorial(dayNum, out rightAscension, out declination);
            double equation = meanLongitude - 0.0057183 - rightAscension + GetNutation(dayNum) * Math.Cos(MeanObliquity(dayNum) * DegreesToRadians);
            // Wrapped to -180..180 degrees, so the result stays within 12 hours. 1 degree is 4
            // minutes.
            return (yw(equation + 180.0, 360.0) - 180.0) / 15.0;
        }

        /// <summary>Ghatis (60 a day) from the last sunrise to the local date and time</summary>
        internal double TimeToGhati(DtType date, TmType time)
        {
            double dayNum = Days(date, time);
            double sunrise = SunRise(dayNum);
            // Before sunrise the ghatis run from the previous day's sunrise. 6 hours after sunrise
            // is 0.25 day, or 15 ghatis.
            if (dayNum < sunrise) sunrise = SunRise(dayNum - 1.0);
            return (dayNum - sunrise) * 60.0;
        }

        /// <summary>Lord of a sign 1 to 12</summary>
        internal static byte RLord(int sign)
        {
            // Index 0 of signLords is unused, so sign must be 1 to 12.
            return signLords[sign];
        }

        /// <summary>Vimshottari lord of a nakshatra 1 to 27</summary>
        internal static byte nLord(int nakshatra)
        {
            // Lords repeat every nine nakshatras, so nakshatra 10 has the lord of 1. It needs
            // nakshatra >= 1, or the index goes negative.
            return nakshatraLords[(nakshatra - 1) % 9];
        }

        /// <summary>Sign, star, sub and sub-sub lords (KP) of a sidereal longitude</summary>
        internal void GetKPLords(double degree, out byte rasiLord, out byte nakshatraLord, out byte subLord, out byte subSubLord)
        {
            degree = yw(degree, 360.0);
            rasiLord = RLord((int)(degree / 30.0) + 1);
            // A nakshatra spans 13 degrees 20 minutes, which is 40 / 3.
            double span = 40.0 / 3.0;
            int nakshatra = (int)(degree / span);
            double offset = degree - nakshatra * span;
            int lord = nakshatra % 9;
            nakshatraLord = nakshatraLords[lord];
            // Each level splits the current part again, starting from its own lord. At 5 degrees
            // the star part is 13.333 and the first four parts end at 0.778, 3.0, 3.667 and 4.778.
            // The fifth part ends at 5.556, so the sub lord index is 4.
            lord = SubDivision(lord, ref offset, ref span);
            subLord = nakshatraLords[lord];
            lord = SubDivision(lord, ref offset, ref span);
            subSubLord = nakshatraLords[lord];
        }

        internal void GetKPLords(double degree, out byte rasiLord, out byte nakshatraLord, out byte subLord)
        {
            GetKPLords(degree, out rasiLord, out nakshatraLord, out subLord, out _);
        }

        //Splits span in the Vimshottari proportions from the lord at index start, returns the index of the part holding offset
        private static int SubDivision(int start, ref double offset, ref double span)
        {
            int index = start;
            for (int count = 0; count < 9; count++)
            {
                double part = span * dashaYears[index] / 120.0;
                // The count == 8 guard puts the offset in the last part, so rounding leftovers
                // never run off the end. The nine parts sum to the whole span, because the years
                // total 120.
                if (offset < part || count == 8)
                {
                    span = part;
                    break;
                }
                offset -= part;
                index = (index + 1) % 9;
            }
            return index;
        }

        internal byte GetAyanamsaIndex(char name)
        {
            int index = AyanamsaChars.IndexOf(name);
            // An unknown letter falls back to index 0.
            return (byte)(index < 0 ? 0 : index);
        }

        internal static char GetAyanamsaChar(byte index)
        {
            // An index past the table falls back to the first letter.
            return index < AyanamsaChars.Length ? AyanamsaChars[index] : AyanamsaChars[0];
        }

        /// <summary>Combustion by the distance from the Sun (OptCombustionMode other than 0)</summary>
        internal void CalcCombustion()
        {
            double[] orbs = new double[] { 0, 0, 12, 17, 14, 11, 10, 15 };
            double[] retroOrbs = new double[] { 0, 0, 12, 17, 12, 11, 8, 15 };
            for (int planet = 0; planet < 13; planet++)
            {
                GlobalFunction.ActiveSet.Combust[planet] = 0;
                // Only planets 2 to 7 can be combust. The others are left at 0 by the reset above.
                if (planet < 2 || planet > 7) continue;
                // The distance from the Sun is wrapped into 0..180 whichever side the planet is
                // on.
                double distance = Math.Abs(yw(GlobalFunction.ActiveSet.PlanetDegree[planet] - GlobalFunction.ActiveSet.PlanetDegree[1] + 180.0, 360.0) - 180.0);
                if (distance < (GlobalFunction.ActiveSet.Retro[planet] == 1 ? retroOrbs[planet] : orbs[planet]))
                    GlobalFunction.ActiveSet.Combust[planet] = 1;
            }
        }

        internal double[] PlanetDegrees = new double[13];

        /// <summary>Sidereal degrees of the planets 1 to 12 at dayNum for the ayanamsa given</summary>
        internal void GetPlanetDegrees(TmType time, double dayNum, double ayanamsa)
        {
            double[] values = new double[4];
            for (byte planet = 1; planet < 13; planet++)
            {
                byte body = planet;
                // Planets 8 and 9 both come from the one node picked by OptRahu, and 9 is then set
                // 180 degrees away.
                if (planet == 8 || planet == 9) body = (byte)(GlobalFunction.OptRahu ? 8 : 9);
                double degree = CalcDegreeWithSpeedFlagZero(body, dayNum, ref values) - ayanamsa;
                if (planet == 9) degree += 180.0;
                PlanetDegrees[planet] = yw(degree, 360.0);
            }
        }
        /// <summary>Fills ChartMatrix[varga][planet] with the sign 1 to 12 of each planet in the sixteen vargas</summary>
        internal void CalcVargas()
        {
            //D1, D2, D3, D4, D7, D9, D10, D12, D16, D20, D24, D27, D30, D40, D45, D60
            byte[] divisions = new byte[] { 1, 2, 3, 4, 7, 9, 10, 12, 16, 20, 24, 27, 30, 40, 45, 60 };
            for (int planet = 0; planet < 13; planet++)
            {
                double degree = yw(GlobalFunction.ActiveSet.PlanetDegree[planet], 360.0);
                int sign = (int)(degree / 30.0);
                double inSign = degree - sign * 30.0;
                // sign is 0-based here, so sign 0, the first sign, is odd: the test is
                // deliberately sign % 2 == 0.
                bool oddSign = sign % 2 == 0;
                for (int varga = 0; varga < divisions.Length; varga++)
                {
                    int part = (int)(inSign * divisions[varga] / 30.0);
                    int result;
                    switch (divisions[varga])
                    {
                        // Results 4 and 3 become signs 5 and 4 after result % 12 + 1 below. The
                        // first half of an odd sign and the second half of an even sign give 5.
                        case 2: result = (oddSign == (part == 0)) ? 4 : 3; break;
                        case 3: result = sign + 4 * part; break;
                        case 4: result = sign + 3 * part; break;
                        // Odd signs count from the sign itself, even signs from the ninth sign
                        // from it (sign + 8).
                        case 10: result = sign + part + (oddSign ? 0 : 8); break;
                        case 12:
                        case 60: result = sign + part; break;
                        case 24: result = part + (oddSign ? 4 : 3); break;
                        case 30: result = Trimsamsa(oddSign, inSign); break;
                        case 40: result = part + (oddSign ? 0 : 6); break;
                        // sign % 3 of the 0-based sign is 0, 1 or 2, so the count starts at sign
                        // index 0, 4 or 8.
                        case 45: result = part + (sign % 3) * 4; break;
                        // The default counts parts from 0 degrees of the zodiac. For D9 at 100
                        // degrees, 100 * 9 / 30 = 30, and 30 % 12 + 1 gives sign 7.
                        default: result = (int)(degree * divisions[varga] / 30.0); break;
                    }
                    // Every result is a 0-based sign count, possibly past 11; the modulo wraps it
                    // and the + 1 makes it 1 to 12.
                    GlobalFunction.ActiveSet.ChartMatrix[varga][planet] = (byte)(result % 12 + 1);
                }
            }
            GlobalFunction.ActiveSet.VargaCalcFlag = true;
        }

        //Sign 0 to 11 of the trimsamsa: Mars, Saturn, Jupiter, Mercury, Venus in odd signs, the reverse in even signs
        private static int Trimsamsa(bool oddSign, double inSign)
        {
            // The values are 0-based sign indexes that CalcVargas turns into 1 to 12.
            if (oddSign) return inSign < 5 ? 0 : inSign < 10 ? 10 : inSign < 18 ? 8 : inSign < 25 ? 2 : 6;
            return inSign < 5 ? 1 : inSign < 12 ? 5 : inSign < 20 ? 11 : inSign < 25 ? 9 : 7;
        }

        /// <summary>
        /// Friendships of the planets 1 to 9; [x][y] is how planet y regards planet x.
        /// FriendPermanent -1/0/1 (natural), ttklk 1/3 (temporary enemy, friend), FriendFiveFold 0 to 4 (compound, great enemy to great friend),
        /// FriendTemporary the compound -2 to 2, 3 for the planet itself (the scale Shadbala reads)
        /// </summary>
        internal void CalcFriendships()
        {
            sbyte[][] natural = new sbyte[][]
            {
                null,
                new sbyte[] { 0, 0, 1, 1, 0, 1, -1, -1, -1, -1 },
                new sbyte[] { 0, 1, 0, 0, 1, 0, 0, 0, -1, -1 },
                new sbyte[] { 0, 1, 1, 0, -1, 1, 0, 0, -1, 1 },
                new sbyte[] { 0, 1, -1, 0, 0, 0, 1, 0, 1, 0 },
                new sbyte[] { 0, 1, 1, 1, -1, 0, -1, 0, 0, 0 },
                new sbyte[] { 0, -1, -1, 0, 1, 0, 0, 1, 1, 1 },
                new sbyte[] { 0, -1, -1, -1, 1, 0, 1, 0, 1, 1 },
                new sbyte[] { 0, -1, -1, -1, 1, 0, 1, 1, 0, 0 },
                new sbyte[] { 0, -1, -1, 1, 0, 0, 1, 1, 0, 0 }
            };
            for (int x = 1; x <= 9; x++)
            {
                for (int y = 1; y <= 9; y++)
                {
                    // Houses are counted from y to x, 1 to 12. Houses 2, 3, 4, 10, 11 and 12 make
                    // a temporary friend.
                    int house = (int)yw(GlobalFunction.ActiveSet.Rasi[x] - GlobalFunction.ActiveSet.Rasi[y], 12.0) + 1;
                    int temporary = (house == 2 || house == 3 || house == 4 || house >= 10) ? 1 : -1;
                    // The table is indexed by the regarding planet first, hence [y][x].
                    int permanent = natural[y][x];
                    GlobalFunction.ActiveSet.FriendPermanent[x][y] = (sbyte)permanent;
                    GlobalFunction.ActiveSet.ttklk[x][y] = (sbyte)(temporary + 2);
                    // permanent -1..1 plus temporary -1 or 1 plus 2 gives 0 to 4. A natural friend
                    // in a friendly house gives 4.
                    GlobalFunction.ActiveSet.FriendFiveFold[x][y] = (sbyte)(permanent + temporary + 2);
                    GlobalFunction.ActiveSet.FriendTemporary[x][y] = (sbyte)(x == y ? 3 : permanent + temporary);
                }
            }
            GlobalFunction.ActiveSet.FriendshipCalcFlag = true;
        }

        /// <summary>
        /// Rasi, nakshatra and their lords (KP sub lords too) of ActiveSet's planets 0 to 12 from their degrees;
        /// the shadbala, vargas, friendships and ashtakavarga of the old degrees are to be made again
        /// </summary>
        internal void CalcRasiNakshatra()
        {
            // The flags are cleared first so that the results from the old degrees are recomputed
            // before they are read.
            GlobalFunction.ActiveSet.ShadbalaCalcFlag = GlobalFunction.ActiveSet.VargaCalcFlag = GlobalFunction.ActiveSet.FriendshipCalcFlag = GlobalFunction.ActiveSet.AshtakVargaCalcFlag = false;
            for (int i = 0; i < 13; i++)
            {
                // PlanetDegree must be in 0..360, or the rasi would be 13 and the nakshatra 28.
                GlobalFunction.ActiveSet.Rasi[i] = (byte)(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[i] / 30) + 1);
                GlobalFunction.ActiveSet.Nakshatra[i] = (byte)(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[i] * 3 / 40) + 1);
                GlobalFunction.ActiveSet.NakshatraLord[i] = nLord(System.Convert.ToInt32(yw(GlobalFunction.ActiveSet.Nakshatra[i] - 1.0, 9.0) + 1));
                GetKPLords(GlobalFunction.ActiveSet.PlanetDegree[i], out GlobalFunction.ActiveSet.RasiLord[i], out GlobalFunction.ActiveSet.NakshatraLord[i], out GlobalFunction.ActiveSet.SubLord[i], out GlobalFunction.ActiveSet.SubSubLord[i]);
            }
        }

        //Astrology (CallPlanetDegreeSayanCalc): the tropical (sayana) places of 0 to 12 at dayNum, geocentric, or heliocentric
        //when geoFlag is 2, with rasi and nakshatra 1-based, nakshatra lord, retrograde and combust flags; -1 where there is
        //no place (the ascendant and the nodes seen from the Sun). The ascendant is the chart's own: its caller asks for the chart's day
        internal double[] GetSayanaDegrees(double dayNum, int geoFlag, ref byte[] rasi, ref byte[] nakshatra, ref byte[] nakshatraLord, ref byte[] retro, ref byte[] combust)
        {
            double[] degrees = new double[13];
            double[] values = new double[4];
            double zenith = 0.0;
            bool helio = geoFlag == 2;
            // The ascendant comes from the chart's sidereal degree plus Dayan, so it is the
            // chart's own and ignores dayNum.
            degrees[0] = helio ? -1.0 : yw(GlobalFunction.ActiveSet.PlanetDegree[0] + GlobalFunction.ActiveSet.Dayan, 360.0);
            for (byte planet = 1; planet < 13; planet++)
            {
                byte body = planet;
                if (planet == 8 || planet == 9)
                {
                    if (helio)
                    {
                        degrees[planet] = -1.0;
                        continue;
                    }
                    body = (byte)(GlobalFunction.OptRahu ? 8 : 9);
                }
                degrees[planet] = helio ? CalcBaseDegree(body, dayNum) : CalcDegreeWithSpeedFlagZero(body, dayNum, ref values);
                // Ketu is placed opposite the node chosen by OptRahu.
                if (planet == 9) degrees[planet] = yw(degrees[planet] + 180.0, 360.0);
                retro[planet] = (byte)(values[3] < 0.0 ? 1 : 0);
                combust[planet] = helio ? (byte)0 : GetCombustFlag(dayNum, planet, ref zenith);
            }
            for (int i = 0; i < 13; i++)
            {
                // -1 marks no place, and those entries of rasi and nakshatra keep what they held.
                if (degrees[i] < 0.0) continue;
                rasi[i] = (byte)(Math.Floor(degrees[i] / 30.0) + 1);
                nakshatra[i] = (byte)(Math.Floor(degrees[i] * 3.0 / 40.0) + 1);
                nakshatraLord[i] = nLord(nakshatra[i]);
            }
            return degrees;
        }

        //Panchang: the forms its files call

        /// <summary>Local time of the moonrise on the date (00:00 when there is none)</summary>
        internal TmType MoonRise(DtType date)
        {
            string rise = string.Empty, set = string.Empty;
            TmType time = new TmType();
            MoonRiseSet(GlobalFunction.ActiveSet.Latitude, GlobalFunction.ActiveSet.Longitude, date, ref rise, ref set);
            time.StrToTmType(rise);
            return time;
        }

        /// <summary>Day number at which the lagna leaves the sign rasi (1 to 12), first after the start of the local date</summary>
        internal double LagnaRasiEnd(DtType date, ushort rasi)
        {
            // rasi * 30 is the start of the next sign, and rasi 12 wraps to 0.
            return new Panchang().CalculateAscTime(Days(date, new TmType()), yw(rasi * 30.0, 360.0), 1);
        }

        internal DayRecType GetMonthRecord(int year, int month)
        {
            // February is set for this year first, so record.Days is right in leap years.
            CalcMonthDays(year);
            DayRecType record = new DayRecType();
            record.Year = year;
            record.Month = month;
            record.Days = daysInMonth[month];
            return record;
        }

        internal double moon1(double dayNum) { return CalcDegree(2, dayNum); }
        internal double earth(double dayNum) { return CalcDegree(1, dayNum); }
    }

    /// <summary>A month of the calendar: its year, month and number of days</summary>
    internal struct DayRecType
    {
        internal int Year;
        internal int Month;
        internal int Days;
    }
}
