/*
 * Computes a birth chart's planetary positions and the states derived from them, storing the
 * results in GlobalFunction.ActiveSet. Initialise calculates positions locally through
 * GlobalFunction.PlanetCalc. SetAstroData instead runs CalcFromWebService when
 * ActiveSet.PlanetDegreeCalcFlag is false; that method fetches degrees, latitudes, distances and
 * speeds from a web service. Both paths then add the ascendant, an optional custom ayanamsa shift,
 * retrograde flags and combustion flags. The degree and house calls share
 * GlobalFunction.PlanetData, so InitialiseEphemerisSettings must fill it first, and InitCombust
 * must set the static observer fields before any azimuth or combustion sum. FirstAproxDayNum and
 * NextRiseSet share per-planet arrays to step through successive visibility events of one planet.
 */
using System;

namespace DallaRa
{
    public partial class Astronomy
    {
        /// <summary>
        /// Conversion factors used by every trigonometric helper below, because Math.Sin, Math.Cos
        /// and Math.Tan work in radians while all stored angles are in degrees.
        /// </summary>
        private const double DegreesToRadians = 0.0174532925199433;
        private const double RadiansToDegrees = 57.2957795130824;

        private short reservedValue;
        /// <summary>
        /// Set in CalcFromWebService to the fractional day in hours plus the observer longitude in
        /// hours, for example 0.25 day and 77.5° gives 6 + 5.1667 = 11.1667.
        /// </summary>
        internal double siderealCorrection;
        internal double[] extraDegrees = new double[13];
        private string extraText = string.Empty;
        /// <summary>
        /// Static observer values set by InitCombust and read by ZenithDistance, Azimuth and the
        /// combustion methods, so they are shared by every Astronomy instance.
        /// </summary>
        internal static double observerLongitude;
        internal static double observerLatitude;
        /// <summary>
        /// While this stays true, InitCombust keeps its fixed latitude instead of the chart's own
        /// latitude.
        /// </summary>
        private bool useDefaultLatitude = true;
        internal static double observerZone;
        /// <summary>
        /// Per-planet toggles indexed by planet number 0 to 12, used by NextRiseSet to alternate
        /// between the two kinds of visibility event; FirstAproxDayNum resets them for the planet
        /// it is given.
        /// </summary>
        public bool[] RiseSet = new bool[13];
        private bool[] riseSetStarted = new bool[13];
        /// <summary>
        /// True when planet 4 or 6 is on the side where its elongation from the point opposite the
        /// Sun is under 180° on the first pass of FirstAproxDayNum; this changes both the
        /// elongation limit and the visibility target used.
        /// </summary>
        internal bool[] innerPhase = new bool[13];
        /// <summary>
        /// Target values of GetCombustFlag's zenith output per planet index, which NextRiseSet
        /// converges on; planet 4 in its inner phase borrows index 0 (11.0) instead of its own
        /// 10.0.
        /// </summary>
        private double[] visibilityLimits = new[] { 11.0,6.0,12.0,14.0,10.0,8.5,6.0,12.0,15.0,15.0,15.0,15.0,15.0 };
        /// <summary>
        /// Index 0 holds 0 so that months 1 to 12 index the table directly.
        /// </summary>
        internal int[] daysInMonth = new[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        private double workValue1;
        private double workValue2;
        private double workValue3;
        private double workValue4;
        private double workValue5;
        private double workValue6;

        /// <summary>
        /// Copies the active chart's latitude and longitude, as degrees, minutes, seconds and
        /// direction, into the shared PlanetData, and sets fixed ephemeris option strings and the
        /// first time-scale and house-system entries. Any exception is caught and ignored, which
        /// leaves PlanetData partly filled.
        /// </summary>
        internal void InitialiseEphemerisSettings()
        {
            try
            {
                GlobalFunction.PlanetData.lon_deg = GlobalFunction.ActiveSet.Longitude.Deg;
                GlobalFunction.PlanetData.lon_min = GlobalFunction.ActiveSet.Longitude.Min;
                GlobalFunction.PlanetData.lon_sec = GlobalFunction.ActiveSet.Longitude.Sec;
                GlobalFunction.PlanetData.lat_deg = GlobalFunction.ActiveSet.Latitude.Deg;
                GlobalFunction.PlanetData.lat_min = GlobalFunction.ActiveSet.Latitude.Min;
                GlobalFunction.PlanetData.lat_sec = GlobalFunction.ActiveSet.Latitude.Sec;
                GlobalFunction.PlanetData.ephe = "P71";
                GlobalFunction.PlanetData.plansel = "hek2moshier";
                GlobalFunction.PlanetData.ctr = "hek2Tropical";
                GlobalFunction.PlanetData.etut = GlobalFunction.EphemerisTimeScale[0];
                GlobalFunction.PlanetData.lon_e_w = GlobalFunction.ActiveSet.Longitude.Direction.ToString();
                GlobalFunction.PlanetData.lat_n_s = GlobalFunction.ActiveSet.Latitude.Direction.ToString();
                GlobalFunction.PlanetData.hsysname = GlobalFunction.HouseSystemName[0];
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Returns the degree from PlanetCalc.swisseph with flag 3 after adding
        /// GlobalFunction.LahiriEpochDays to the day number. The result is 0.0 when
        /// GlobalFunction.aaw or aax is set or when the call throws.
        /// </summary>
        public double CalcDegree(byte Plno, double tjd_ut)
        {
            double degree = 0.0;
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return 0.0;
                degree = GlobalFunction.PlanetCalc.swisseph(tjd_ut + GlobalFunction.LahiriEpochDays, Plno, 3, ref GlobalFunction.PlanetData);
            }
            catch (Exception Ex)
            {
            }
            return degree;
        }

        /// <summary>
        /// Same as CalcDegree. When a custom ayanamsa is selected (OptAyanamsaIndex above 0), it
        /// also adds back GetAyanamsa and GetNutation and subtracts the custom value, then passes
        /// the sum through yw with 360.0.
        /// </summary>
        public double CalcDegreePanchang(byte Plno, double tjd_ut)
        {
            double degree = 0.0;
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return 0.0;
                degree = GlobalFunction.PlanetCalc.swisseph(tjd_ut + GlobalFunction.LahiriEpochDays, Plno, 3, ref GlobalFunction.PlanetData);
                if (GlobalFunction.OptAyanamsaIndex > 0)
                {
                    degree = yw(degree + GetAyanamsa(tjd_ut) + GetNutation(tjd_ut) - GetCustomAyanamsa(tjd_ut, GlobalFunction.OptAyanamsaIndex), 360.0);
                }
            }
            catch (Exception ex)
            {
            }
            return degree;
        }

        /// <summary>
        /// Same call as CalcDegree but with flag 2. FirstAproxDayNum uses it for both the planet
        /// and body 1.
        /// </summary>
        internal double CalcBaseDegree(byte planet, double dayNum)
        {
            double degree = 0.0;
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return 0.0;
                degree = GlobalFunction.PlanetCalc.swisseph(dayNum + GlobalFunction.LahiriEpochDays, planet, 2, ref GlobalFunction.PlanetData);
            }
            catch (Exception Ex)
            {
            }
            return degree;
        }

        /// <summary>
        /// Fills values with the array from PlanetCalc.swissephOther using flag 3 and returns its
        /// first element. Callers read element 1 as latitude, 2 as distance and 3 as speed. When
        /// aaw or aax is set it returns 0.0 and leaves values as passed; on an exception it returns
        /// the caller's values[0].
        /// </summary>
        internal double CalcDegreeWithSpeed(byte planet, double dayNum, ref double[] values)
        {
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return 0.0;
                values = GlobalFunction.PlanetCalc.swissephOther(dayNum + GlobalFunction.LahiriEpochDays, planet, 3, ref GlobalFunction.PlanetData);
            }
            catch (Exception Ex)
            {
            }
            return values[0];
        }

        /// <summary>
        /// Flag 0 counterpart of CalcDegreeWithSpeed, used by GetCombustFlag to get a body's
        /// longitude, latitude and speed for any day during rise/set searches.
        /// </summary>
        internal double CalcDegreeWithSpeedFlagZero(byte planet, double dayNum, ref double[] values)
        {
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return 0.0;
                values = GlobalFunction.PlanetCalc.swissephOther(dayNum + GlobalFunction.LahiriEpochDays, planet, 0, ref GlobalFunction.PlanetData);
            }
            catch (Exception Ex)
            {
            }
            return values[0];
        }

        /// <summary>
        /// Computes house cusps into ActiveSet.Cusp and returns ascmc[0] as the ascendant. As a
        /// side effect it saves cusps through House_KP: with the chart's KPNo when gPackageType is
        /// 6, otherwise with 0. Calling it for a shifted day therefore also leaves the cusps of
        /// that shifted day in place.
        /// </summary>
        internal double CalcAscendant(double dayNum)
        {
            double[] ascmc = new double[10];
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return 0.0;
                GlobalFunction.PlanetCalc.swe_houses_ex(ref GlobalFunction.PlanetData, dayNum + GlobalFunction.LahiriEpochDays, "P", ref GlobalFunction.ActiveSet.Cusp, ref ascmc, 3);
                if (((GlobalFunction.gPackageType == 6)))
                    new House_KP().SaveCusps(short.Parse(GlobalFunction.ActiveSet.KPNo.ToString()));
                else
                    new House_KP().SaveCusps(0);
            }
            catch (Exception Ex)
            {
            }
            return ascmc[0];
        }

        internal double GetAyanamsa(double dayNum)
        {
            double ayanamsa = 0.0;
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return 0.0;
                ayanamsa = GlobalFunction.PlanetCalc.GetAyanamsa(1, dayNum + GlobalFunction.LahiriEpochDays);
                // Folds values above 180° to the negative side, so 359.5 becomes -0.5 and small
                // ayanamsas stay near zero.
                if ((ayanamsa > 180.0)) ayanamsa = ayanamsa - 360.0;
            }
            catch (Exception Ex)
            {
            }
            return ayanamsa;
        }


        /// <summary>
        /// Linear custom ayanamsa: days since the epoch date at the given index, times
        /// Decimalhash[index], plus Yearhash[index]. For example, 3650 days after the epoch at rate
        /// r gives Yearhash[index] + 3650·r. An index past the table throws inside the try, so the
        /// result is 0.0.
        /// </summary>
        internal double GetCustomAyanamsa(double dayNum, byte index)
        {
            double ayanamsa = 0.0;
            try
            {
                // AyanamsaValue is read as flat triples of year, month and day, one triple per
                // epoch, so its length divided by 3 is the epoch count.
                DtType[] epochs = new DtType[(GlobalFunction.AyanamsaValue.Length / 3)];
                for (byte x = 0; x < (GlobalFunction.AyanamsaValue.Length / 3); x++)
                {
                    epochs[x].Year = GlobalFunction.AyanamsaValue[x * 3];
                    epochs[x].Month = GlobalFunction.AyanamsaValue[x * 3 + 1];
                    epochs[x].Day = GlobalFunction.AyanamsaValue[x * 3 + 2];
                }
                ayanamsa = (dayNum - DateToDays(epochs[index])) * GlobalFunction.Decimalhash[index] + GlobalFunction.Yearhash[index];
            }
            catch (Exception Ex)
            {
            }
            return ayanamsa;
        }

        internal double GetNutation(double dayNum)
        {
            double nutation = 0.0;
            try
            {
                nutation = GlobalFunction.PlanetCalc.GetNutation(dayNum + GlobalFunction.LahiriEpochDays);
            }
            catch (Exception Ex)
            {
            }
            return nutation;
        }

        /// <summary>
        /// Fills ActiveSet.RetroDegree and Retro for all 13 planet indexes from the speed table. A
        /// negative value in row 2 sets Retro to 1, so a speed of -0.05 marks the planet retrograde
        /// and 0.0 does not.
        /// </summary>
        internal void CalcRetrograde(double dayNum)
        {
            byte index = 0;
            try
            {
                // PlanetCalc.swisseph_CalcSpeed receives this table by reference, so each of the
                // three rows must be allocated with 13 slots beforehand.
                double[][] speeds = new double[3][];
                index = 0;
                while ((index < 3))
                {
                    speeds[index] = new double[13];
                    index = (byte)(index + 1);
                }
                GlobalFunction.PlanetCalc.swisseph_CalcSpeed(dayNum + GlobalFunction.LahiriEpochDays, ref speeds);
                index = 0;
                while ((index < 13))
                {
                    GlobalFunction.ActiveSet.RetroDegree[index] = speeds[2][index];
                    if ((GlobalFunction.ActiveSet.RetroDegree[index] < 0.0))
                    {
                        GlobalFunction.ActiveSet.Retro[index] = 1;
                    }
                    else GlobalFunction.ActiveSet.Retro[index] = 0;
                    index = (byte)(index + 1);
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Formats an angle as dd:mm:ss within its 30° sign, keeping the sign. For example, -45.5
        /// gives 15.5 after the modulo, then 15°, 30′ and 0″, so the result is "-15:30:00".
        /// </summary>
        internal string FormatDms(double value)
        {
            string trimmed = string.Empty;
            double degrees, minutes, seconds;
            string text = string.Empty;
            int sign;
            if ((value < 0.0))
            {
                value = -value;
                sign = -1;
            }
            else sign = 1;
            value = value % 30.0;
            degrees = Convert.ToInt32(Math.Floor(value));
            value = value - degrees;
            value = value * 60.0;
            minutes = Convert.ToInt32(Math.Floor(value));
            value = value - minutes;
            value = value * 60.0;
            seconds = Math.Round(value);
            // Rounding can yield 60 seconds, for example 59.6″, so the extra second is carried
            // into minutes and, if minutes pass 59, into degrees.
            if ((seconds > 59.0))
            {
                minutes = minutes + 1.0;
                if ((minutes > 59.0))
                {
                    degrees = degrees + 1.0;
                    minutes = minutes - 60.0;
                }
                seconds = seconds - 60.0;
            }
            text = string.Format("{0:d2}:{1:d2}:{2:d2}", Convert.ToInt32(degrees), Convert.ToInt32(minutes), Convert.ToInt32(seconds));
            if ((sign < 0))
            {
                trimmed = GlobalFunction.PlanetCalc.strpbrk(text, "123456789");
                text = "-" + text;
            }
            return text;
        }

        /// <summary>
        /// Copies the chart longitude and zone into the static observer fields. Latitude uses a
        /// fixed value unless useDefaultLatitude has been set false. It must run before any
        /// combustion or azimuth calculation.
        /// </summary>
        public void InitCombust()
        {
            observerLongitude = GlobalFunction.ActiveSet.dLongitude;
            observerZone = GlobalFunction.ActiveSet.dZone;
            observerLatitude = 23.183333333333334;
            if ((useDefaultLatitude == false))
            {
                observerLatitude = GlobalFunction.ActiveSet.dLatitude;
            }
        }

        /// <summary>
        /// Gives a first estimate of the day of a visibility event by stepping the day number. Each
        /// step is synodicPeriods[PlNo] times (elongation − limit) / 360, repeated until a step is
        /// 1 day or less or 10 steps have run. For example, planet 3 with elongation 33 moves
        /// 780·(33−23)/360 ≈ 21.7 days. Indexes up to 2, and 8 and 9, return the input unchanged.
        /// </summary>
        public double FirstAproxDayNum(double DayNum, byte PlNo)
        {
            if ((PlNo <= 2 | PlNo == 8 | PlNo == 9)) return DayNum;
            double[] synodicPeriods = new[] { 0.0, 0.0, 29.5, 780.0, 116.0, 399.0, 584.0, 378.0, 346.0, 346.0, 369.0, 367.0, 366.0 };
            double[] elongationLimits = new[] { 18.0, 2.3, 12.0, 23.0, 40.0, 10.0, 14.3, 13.2, 15.0, 15.0, 15.0, 15.0, 15.0 };
            double sunOpposite = 0.0;
            double planetDegree = 0.0;
            double correction = 0.0;
            double limit = 0.0;
            double elongation = 0.0;
            int iteration = 0;
            // Resets this planet's state so that the next NextRiseSet call starts without stepping
            // forward.
            innerPhase[PlNo] = false;
            riseSetStarted[PlNo] = false;
            RiseSet[PlNo] = false;
            do
            {
                // Elongation is measured from the point 180° from body 1, using CalcBaseDegree for
                // both bodies on the current estimate.
                sunOpposite = yw(CalcBaseDegree((byte)1, DayNum) + 180.0, 360.0);
                planetDegree = CalcBaseDegree(PlNo, DayNum);
                elongation = yw(planetDegree - sunOpposite, 360.0);
                // Planets 4 and 6 need a phase choice. On the first pass an elongation under 180
                // selects the inner phase, with limit 18.0 for planet 4 or 2.3 for planet 6, and
                // measures the elongation as 180 − elongation. Later passes reuse that phase and
                // limit. For example, planet 4 at 150 gives 30, and a step of 116·(30−18)/360 ≈
                // 3.9 days.
                if ((PlNo == 4 | PlNo == 6))
                {
                    if (iteration > 0)
                    {
                        // From the second pass on, the elongation is negated and shifted by 180 in
                        // the inner phase, or by 360 below -180 otherwise, so that it is measured
                        // the same way as on the first pass.
                        elongation = -elongation;
                        if ((innerPhase[PlNo]))
                        {
                            elongation = elongation + 180.0;
                        }
                        else if ((elongation < -180.0))
                        {
                            elongation = elongation + 360.0;
                        }
                    }
                    if ((iteration == 0))
                    {
                        if ((elongation < 180.0))
                        {
                            innerPhase[PlNo] = true;
                            if ((PlNo == 4)) limit = elongationLimits[0];
                            else limit = elongationLimits[1];
                            elongation = 180.0 - elongation;
                        }
                        else
                        {
                            innerPhase[PlNo] = false;
                            elongation = 360.0 - elongation;
                            limit = elongationLimits[PlNo];
                        }
                    }
                    correction = synodicPeriods[PlNo] * (elongation - limit) / 360.0;
                }
                else
                {
                    correction = synodicPeriods[PlNo] * (elongation - elongationLimits[PlNo]) / 360.0;
                }
                DayNum = DayNum + correction;
                iteration = (int)(iteration + 1);
            }
            while (Math.Abs(correction) > 1 & iteration < 10);
            return DayNum;
        }

        /// <summary>
        /// Finds the next visibility event of a planet by a secant search on GetCombustFlag's
        /// zenith value toward visibilityLimits. The first call after FirstAproxDayNum searches
        /// from DayNum itself. Later calls first jump ahead by riseSteps when the last event set
        /// RiseSet, or by setSteps otherwise. Each call flips RiseSet, so successive calls
        /// alternate between the two step tables.
        /// </summary>
        public double NextRiseSet(double DayNum, byte PlNo)
        {
            double target = 0.0;
            double[] riseSteps = new double[13];
            double[] setSteps = new double[13];
            double nextValue = 0.0, currentValue = 0.0;
            riseSteps = new[] { 15.0, 10.0, 1.0, 90.0, 30.0, 30.0, 50.0, 30.0, 28.0, 28.0, 30.0, 30.0, 30.0 };
            setSteps = new[] { 0.0, 0.0, 28.0, 690.0, 35.0, 369.0, 260.0, 348.0, 318.0, 318.0, 340.0, 337.0, 336.0 };
            target = this.visibilityLimits[PlNo];
            if ((riseSetStarted[PlNo]))
            {
                if ((RiseSet[PlNo]))
                {
                    if ((PlNo == 4 & innerPhase[PlNo]))
                    {
                        DayNum = DayNum + riseSteps[0];
                        target = this.visibilityLimits[0];
                    }
                    else if ((PlNo == 6 & innerPhase[PlNo]))
                    {
                        DayNum = DayNum + riseSteps[1];
                    }
                    else
                    {
                        DayNum = DayNum + riseSteps[PlNo];
                    }
                }
                else
                {
                    // After a setSteps jump, planets 4 and 6 switch phase, and planet 4 in its
                    // inner phase then aims at visibilityLimits[0] instead of its own limit.
                    if ((PlNo == 4 | PlNo == 6))
                    {
                        innerPhase[PlNo] = !innerPhase[PlNo];
                    }
                    if ((PlNo == 4 & innerPhase[PlNo]))
                    {
                        target = visibilityLimits[0];
                    }
                    DayNum = DayNum + setSteps[PlNo];
                }
            }
            RiseSet[PlNo] = !RiseSet[PlNo];
            riseSetStarted[PlNo] = true;
            GetCombustFlag(DayNum, PlNo, ref currentValue);
            GetCombustFlag(DayNum + 1, PlNo, ref nextValue);
            double previousDay = DayNum;
            // Initial slope is the one-day change with its sign reversed. For example, current 9,
            // next 10 and target 11 give slope -1, so the first step adds (9−11)/−1 = 2 days.
            double slope = currentValue - nextValue;
            int iteration;
            // Stops when the zenith value is within 0.0001 of the target or after 10 steps. Each
            // step recomputes the slope from the last two points.
            for (iteration = 0; Math.Abs(currentValue - target) > 0.0001 & iteration < 10; iteration++)
            {
                DayNum = DayNum + (currentValue - target) / slope;
                GetCombustFlag(DayNum, PlNo, ref nextValue);
                slope = (currentValue - nextValue) / (DayNum - previousDay);
                currentValue = nextValue;
                previousDay = DayNum;
            }
            return DayNum;
        }

        /// <summary>
        /// Sets ActiveSet.Combust and plnZen for indexes 1 to 12 from the stored degrees (plus
        /// Dayan) and latitudes, measuring each planet against body 1. ActiveSet.Rlst, PlanetSpeed
        /// and the observer fields must already be set, because Azimuth and GetCombustStatus read
        /// them.
        /// </summary>
        internal void CalcCombustBasic()
        {
            GlobalFunction.ActiveSet.Combust[0] = 0;
            GlobalFunction.ActiveSet.Combust[1] = 0;
            double longitude = 0.0;
            double latitude = 0.0;
            const double obliquity = 23.439281;
            double declination = 0.0;
            double rightAscension = 0.0;
            double azimuth = 0.0;
            double zenith = 0.0;
            double distance = 0.0;
            double sunAzimuth = 0.0;
            double sunDeclination = 0.0;
            double sunRightAscension = 0.0;
            latitude = GlobalFunction.ActiveSet.PlanetLat[1];
            // Dayan is added back to the stored degree before the ecliptic-to-equatorial
            // conversion.
            longitude = GlobalFunction.ActiveSet.PlanetDegree[1] + GlobalFunction.ActiveSet.Dayan;
            sunDeclination = EclipticToDeclination(obliquity, longitude, latitude);
            sunRightAscension = EclipticToRightAscension(obliquity, longitude, latitude);
            sunAzimuth = Azimuth(observerLatitude, sunDeclination, sunRightAscension);
            for (int count = 1; count < 13; count++)
            {
                GlobalFunction.ActiveSet.Combust[count] = 0;
                latitude = GlobalFunction.ActiveSet.PlanetLat[count];
                longitude = GlobalFunction.ActiveSet.PlanetDegree[count] + GlobalFunction.ActiveSet.Dayan;
                declination = EclipticToDeclination(obliquity, longitude, latitude);
                rightAscension = EclipticToRightAscension(obliquity, longitude, latitude);
                ZenithDistance(observerLatitude, declination, rightAscension);
                azimuth = Azimuth(observerLatitude, declination, rightAscension);
                zenith = ZenithAtSunset(observerLatitude, declination, sunDeclination, rightAscension, sunRightAscension);
                distance = System.Math.Abs(zenith);
                // The combust status uses the absolute zenith value, the stored speed, and the
                // azimuths of the planet and of body 1.
                GlobalFunction.ActiveSet.Combust[count] = GetCombustStatus(count, distance, GlobalFunction.ActiveSet.PlanetSpeed[count], azimuth, sunAzimuth);
                GlobalFunction.ActiveSet.plnZen[count] = zenith;
            }
        }

        /// <summary>
        /// Live counterpart of one CalcCombustBasic step for any day. It recomputes body 1 and the
        /// planet with CalcDegreeWithSpeedFlagZero, returns the combust status, and passes the
        /// signed zenith value back through zenith for the NextRiseSet search.
        /// </summary>
        internal byte GetCombustFlag(double dayNum, byte planet, ref double zenith)
        {
            byte status = 0;
            double longitude = 0.0;
            double latitude = 0.0;
            const double obliquity = 23.439281;
            double declination = 0.0;
            double rightAscension = 0.0;
            double azimuth = 0.0;
            double zenithValue = 0.0;
            double distance = 0.0;
            double sunAzimuth = 0.0;
            double sunDeclination = 0.0;
            double sunRightAscension = 0.0;
            double[] values = new double[4];
            longitude = CalcDegreeWithSpeedFlagZero((byte)1, dayNum, ref values);
            latitude = values[1];
            sunDeclination = EclipticToDeclination(obliquity, longitude, latitude);
            sunRightAscension = EclipticToRightAscension(obliquity, longitude, latitude);
            sunAzimuth = Azimuth(observerLatitude, sunDeclination, sunRightAscension);
            longitude = CalcDegreeWithSpeedFlagZero(planet, dayNum, ref values);
            latitude = values[1];
            declination = EclipticToDeclination(obliquity, longitude, latitude);
            rightAscension = EclipticToRightAscension(obliquity, longitude, latitude);
            ZenithDistance(observerLatitude, declination, rightAscension);
            azimuth = Azimuth(observerLatitude, declination, rightAscension);
            zenithValue = ZenithAtSunset(observerLatitude, declination, sunDeclination, rightAscension, sunRightAscension);
            distance = Math.Abs(zenithValue);
            // values now holds the planet's data, so values[3] is the planet's own speed, which is
            // used for the retrograde threshold of planet 4.
            status = GetCombustStatus(planet, distance, values[3], azimuth, sunAzimuth);
            zenith = zenithValue;
            return status;
        }

        /// <summary>
        /// Declination from ecliptic longitude and latitude: asin(sin ε sin λ cos β + cos ε sin β),
        /// with every angle in degrees.
        /// </summary>
        internal double EclipticToDeclination(double obliquity, double longitude, double latitude)
        {
            return Math.Asin(Math.Sin(obliquity * DegreesToRadians) * Math.Sin(longitude * DegreesToRadians) * Math.Cos(latitude * DegreesToRadians) + Math.Cos(obliquity * DegreesToRadians) * Math.Sin(latitude * DegreesToRadians)) * RadiansToDegrees;
        }

        /// <summary>
        /// Right ascension by Math.Atan, which only covers -90° to 90°, so the quadrant is
        /// corrected afterwards. For example, λ = 120°, β = 0 gives about -57.8°; cos λ &lt; 0 adds
        /// 180 to make 122.2°, and any remaining negative value gets 360 added.
        /// </summary>
        internal double EclipticToRightAscension(double obliquity, double longitude, double latitude)
        {
            double rightAscension = 0.0;
            rightAscension = Math.Atan((Math.Cos(obliquity * DegreesToRadians) * Math.Sin(longitude * DegreesToRadians) * Math.Cos(latitude * DegreesToRadians) - Math.Sin(obliquity * DegreesToRadians) * Math.Sin(latitude * DegreesToRadians)) / (Math.Cos(longitude * DegreesToRadians) * Math.Cos(latitude * DegreesToRadians))) * RadiansToDegrees;
            if ((Math.Cos(longitude * DegreesToRadians) < 0.0))
            {
                rightAscension = 180.0 + rightAscension;
            }
            if ((rightAscension < 0.0))
            {
                rightAscension = 360.0 + rightAscension;
            }
            return rightAscension;
        }

        internal double ZenithDistance(double latitude, double declination, double rightAscension)
        {
            // Hour angle from the local sidereal time in ActiveSet.Rlst (hours times 15), minus
            // right ascension, plus the observer longitude, passed through yw with 360.0.
            double hourAngle = yw(GlobalFunction.ActiveSet.Rlst * 15.0 - rightAscension + observerLongitude, 360.0);
            return Math.Acos(Math.Sin(latitude * DegreesToRadians) * Math.Sin(declination * DegreesToRadians) + Math.Cos(latitude * DegreesToRadians) * Math.Cos(declination * DegreesToRadians) * Math.Cos(hourAngle * DegreesToRadians)) * RadiansToDegrees;
        }

        /// <summary>
        /// Azimuth uses atan(x / y) with the same hour angle as ZenithDistance. It adds 180 when y
        /// is negative and 360 when the result is still negative, which brings the result into 0 to
        /// 360.
        /// </summary>
        internal double Azimuth(double latitude, double declination, double rightAscension)
        {
            double hourAngle = yw(GlobalFunction.ActiveSet.Rlst * 15.0 - rightAscension + observerLongitude, 360.0);
            double x = Math.Sin(hourAngle * DegreesToRadians);
            double y = Math.Cos(hourAngle * DegreesToRadians) * Math.Sin(latitude * DegreesToRadians) - Math.Tan(declination * DegreesToRadians) * Math.Cos(latitude * DegreesToRadians);
            double azimuth = Math.Atan(x / y) * RadiansToDegrees;
            if ((y < 0.0))
            {
                azimuth = azimuth + 180.0;
            }
            if ((azimuth < 0.0))
            {
                azimuth = azimuth + 360.0;
            }
            return azimuth;
        }

        /// <summary>
        /// Uses the horizon hour angle acos(−tan φ · tan δ) of the second argument, widened by the
        /// right ascension gap folded into 0 to 180. It then returns the zenith distance of the
        /// third argument at that hour angle minus 90. Callers pass the planet's declination second
        /// and body 1's third. When |tan φ · tan δ| exceeds 1, Math.Acos returns NaN, and
        /// GetCombustStatus then yields 0.
        /// </summary>
        internal double ZenithAtSunset(double latitude, double sunDeclination, double declination, double rightAscension, double sunRightAscension)
        {
            double hourAngle = Math.Acos(-Math.Tan(latitude * DegreesToRadians) * Math.Tan(sunDeclination * DegreesToRadians)) * RadiansToDegrees;
            double difference = Math.Abs(rightAscension - sunRightAscension);
            if ((difference > 180.0))
            {
                difference = 360.0 - difference;
            }
            hourAngle = hourAngle + difference;
            double zenith = Math.Acos(Math.Sin(latitude * DegreesToRadians) * Math.Sin(declination * DegreesToRadians) + Math.Cos(latitude * DegreesToRadians) * Math.Cos(declination * DegreesToRadians) * Math.Cos(hourAngle * DegreesToRadians)) * RadiansToDegrees;
            return zenith - 90.0;
        }

        /// <summary>
        /// Returns 1 only when the planet's azimuth lies within 60° of body 1's azimuth (difference
        /// under 60 or over 300) and the distance is under the planet's threshold: 14 for 3, 10 for
        /// 4 (or 11 while its speed is negative), 8.5 for 5, 6 for 6 and 12 for 7. For example,
        /// planet 4 at 10.5 with speed -0.2 gives 1. Every other index gives 0.
        /// </summary>
        internal byte GetCombustStatus(int planet, double distance, double speed, double azimuth, double sunAzimuth)
        {
            byte status = 0;
            double difference = yw(azimuth - sunAzimuth, 360.0);
            if ((difference < 60.0 | difference > 300.0))
            {
                if ((planet == 1))
                {
                    status = 0;
                }
                else if ((planet == 2))
                {
                    status = 0;
                }
                else if ((planet == 3))
                {
                    if ((distance < 14))
                    {
                        status = 1;
                    }
                }
                else if ((planet == 4))
                {
                    if ((distance < 10))
                    {
                        status = 1;
                    }
                    else if ((distance < 11.0 & speed < 0))
                    {
                        status = 1;
                    }
                }
                else if ((planet == 5))
                {
                    if ((distance < 8.5))
                    {
                        status = 1;
                    }
                }
                else if ((planet == 6))
                {
                    if ((distance < 6))
                    {
                        status = 1;
                    }
                }
                else if ((planet == 7))
                {
                    if ((distance < 12))
                    {
                        status = 1;
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Web service counterpart of Initialise, reading the birth data already stored in
        /// ActiveSet. It sets zone, longitude, latitude and time corrections, DayNum and Dayan,
        /// then fetches four comma lists from CallWebDeg.Service. After that it derives ascendant
        /// speed, Rlst, retrograde and combustion. Exceptions are rethrown to the caller.
        /// </summary>
        private void CalcFromWebService()
        {
            InitialiseEphemerisSettings();
            int clientId = 0;
            int clientKey = 0;
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return;
                GlobalFunction.Lmt = 12964;
                GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
                GlobalFunction.ActiveSet.dZone = GlobalFunction.ActiveSet.Zone.StrDeg();
                GlobalFunction.ActiveSet.dLongitude = GlobalFunction.ActiveSet.Longitude.StrDeg();
                // Total correction in hours. For example, zone 82.5° and longitude 77.5° give TCor
                // − 5/15 = TCor − 0.333.
                GlobalFunction.ActiveSet.TotCor = GlobalFunction.ActiveSet.TCor - (GlobalFunction.ActiveSet.dZone - GlobalFunction.ActiveSet.dLongitude) / 15;
                GlobalFunction.ActiveSet.dLatitude = GlobalFunction.ActiveSet.Latitude.StrDeg();
                double hour = GlobalFunction.ActiveSet.TOB.Hour;
                double minute = GlobalFunction.ActiveSet.TOB.Minute;
                double second = GlobalFunction.ActiveSet.TOB.Second;
                // Local mean time in decimal hours. For example, 10:30:00 at longitude 77.5° and
                // zone 82.5° gives 10.5 − 0.333 + TCor.
                GlobalFunction.Lmt = hour + minute / 60 + second / 3600 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15 + GlobalFunction.ActiveSet.TCor;
                GlobalFunction.ActiveSet.DayNum = Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);

                // With a custom ayanamsa selected, Dayan holds the custom value; otherwise it
                // holds ayanamsa plus nutation. CalcCombustBasic adds this back to each degree.
                if (GlobalFunction.OptAyanamsaIndex > 0)
                {
                    GlobalFunction.ActiveSet.Dayan = GetCustomAyanamsa(GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex);
                }
                else
                {
                    GlobalFunction.ActiveSet.Dayan = GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + GetNutation(GlobalFunction.ActiveSet.DayNum);
                }

                InitCombust();
                /* post to web service*/
                DallaRa.CallWebDeg.Service PlanetCaller = new CallWebDeg.Service();
                string[] vchResult = PlanetCaller.CalDegreeweb(clientId, GlobalFunction.ActiveSet.DayNum, GlobalFunction.ActiveSet.Latitude.LatLongToStrFull().ToString(), GlobalFunction.ActiveSet.Longitude.LatLongToStrFull().ToString(), GlobalFunction.WebUrl, clientKey);
                /* retrieve result from web service*/
                int i = 0;
                // Each result string ends with one extra character, so it is cut off before
                // splitting. For example, "12.5,30.1," becomes entries 12.5 and 30.1, filled from
                // index 0 onward. More than 13 entries would overrun the ActiveSet arrays and
                // throw.
                string SplitDegree = vchResult[0].Substring(0, (vchResult[0].Length-1));
                string[] SplittedDegre = SplitDegree.Split(',');
                foreach (string s in SplittedDegre)
                {
                    GlobalFunction.ActiveSet.PlanetDegree[i] = Convert.ToDouble(s);
                    i++;
                }
                i = 0;
                string SplitLat = vchResult[1].Substring(0, (vchResult[1].Length-1)); 
                string[] SplittedLat = SplitLat.Split(',');
                foreach (string s in SplittedLat)
                {
                    GlobalFunction.ActiveSet.PlanetLat[i] = Convert.ToDouble(s);
                    i++;
                }
                i = 0;
                string SplitDist = vchResult[2].Substring(0, (vchResult[2].Length -1)); 
                string[] SplittedDist = SplitDist.Split(',');
                foreach (string s in SplittedDist)
                {
                    GlobalFunction.ActiveSet.PlanetDistance[i] = Convert.ToDouble(s);
                    i++;
                }
                i = 0;
                string SplitSpeed = vchResult[3].Substring(0, (vchResult[3].Length - 1));
                string[] SplittedSpeed = SplitSpeed.Split(',');
                foreach (string s in SplittedSpeed)
                {
                    GlobalFunction.ActiveSet.PlanetSpeed[i] = Convert.ToDouble(s);
                    i++;
                }
                /*      retrieve end      */

                GlobalFunction.ActiveSet.PlanetSpeed[0] = yw(CalcAscendant(GlobalFunction.ActiveSet.DayNum + 0.001) - GlobalFunction.ActiveSet.PlanetDegree[0], 360.0) * 1000.0;
                siderealCorrection = (GlobalFunction.ActiveSet.DayNum - Math.Floor(GlobalFunction.ActiveSet.DayNum)) * 24 + GlobalFunction.ActiveSet.dLongitude / 15;
                // Rlst is needed before the combustion step, since ZenithDistance and Azimuth read
                // it.
                GlobalFunction.ActiveSet.Rlst = yw((GlobalFunction.ActiveSet.DayNum + 1) / 365.2422 * 24 - 17.401211 + siderealCorrection, 24.0);
                // Replaces the standard ayanamsa in the fetched degrees with the custom one held
                // in Dayan, so a planet at 100° with standard 24° and custom 23.5° becomes 100.5°.
                if (GlobalFunction.OptAyanamsaIndex > 0)
                    for (i = 0; i < 13; i++) GlobalFunction.ActiveSet.PlanetDegree[i] = yw(GlobalFunction.ActiveSet.PlanetDegree[i] + GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + GetNutation(GlobalFunction.ActiveSet.DayNum) - GlobalFunction.ActiveSet.Dayan, 360.0);
                CalcRasiNakshatra();
                CalcRetrograde(GlobalFunction.ActiveSet.DayNum);
                // OptCombustionMode 0 selects CalcCombustBasic; any other value selects
                // CalcCombustion.
                if (GlobalFunction.OptCombustionMode == 0)
                {
                    CalcCombustBasic();
                }
                else
                {
                    CalcCombustion();
                }
                // Setting this flag stops SetAstroData from calling the web service again for the
                // same chart.
                GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = true;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Local calculation path. It stores the location and time correction, fills PlanetData,
        /// computes DayNum and Dayan, then fills degree, latitude, distance and speed for indexes 0
        /// to 12 before rasi, retrograde and basic combustion. Combustion reads ActiveSet.Rlst, so
        /// that must already hold a value for this chart. Any exception is caught and ignored.
        /// </summary>
        public void Initialise(DtType MyDOB, TmType MyTOB, LatLongType Mylatitude, LatLongType Mylongitude, LatLongType  MyZone, double MyTimeCorrection, char AyanamsaType, bool TrueMeanRahu)
        {
            int i;
            double[] values = new double[4];
            try
            {
                if ((GlobalFunction.aaw | GlobalFunction.aax)) return;
                GlobalFunction.Lmt = 12964;
                GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
                GlobalFunction.ActiveSet.TCor = MyTimeCorrection;
                GlobalFunction.ActiveSet.Latitude = Mylatitude;
                GlobalFunction.ActiveSet.Longitude = Mylongitude;
                InitialiseEphemerisSettings();
                GlobalFunction.ActiveSet.dZone = MyZone.StrDeg();
                GlobalFunction.ActiveSet.dLongitude = Mylongitude.StrDeg();
                GlobalFunction.ActiveSet.TotCor = GlobalFunction.ActiveSet.TCor - (GlobalFunction.ActiveSet.dZone - GlobalFunction.ActiveSet.dLongitude) / 15;
                GlobalFunction.ActiveSet.dLatitude = Mylatitude.StrDeg();
            
                double hour = MyTOB.Hour;
                double minute = MyTOB.Minute;
                double second = MyTOB.Second;
                GlobalFunction.Lmt = hour + minute / 60 + second / 3600 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15 + GlobalFunction.ActiveSet.TCor;
            
                GlobalFunction.ActiveSet.DayNum = Days(MyDOB, MyTOB);

                if (GlobalFunction.OptAyanamsaIndex > 0)
                {
                    GlobalFunction.ActiveSet.Dayan = GetCustomAyanamsa(GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex);
                }
                else
                {
                    GlobalFunction.ActiveSet.Dayan = GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + GetNutation(GlobalFunction.ActiveSet.DayNum);
                }

                InitCombust();
                // Index 0 is the ascendant, which gets its degree and speed only; its latitude and
                // distance are not touched.
                for (i = 0; i < 13; i++)
                {
                    if (i == 0)
                    {
                        GlobalFunction.ActiveSet.PlanetDegree[0] = CalcAscendant(GlobalFunction.ActiveSet.DayNum);
                        GlobalFunction.ActiveSet.PlanetSpeed[0] = yw(AscendantAt(GlobalFunction.ActiveSet.DayNum + 0.001) - GlobalFunction.ActiveSet.PlanetDegree[0], 360.0) * 1000.0;
                        if (GlobalFunction.OptAyanamsaIndex > 0)
                        {
                            GlobalFunction.ActiveSet.PlanetDegree[0] = yw(GlobalFunction.ActiveSet.PlanetDegree[0] + GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + GetNutation(GlobalFunction.ActiveSet.DayNum) - GetCustomAyanamsa(GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex), 360.0);
                        }
                    }
                    else
                    {
                        // Indexes 8 and 9 take their source from body 8 when OptRahu is set, and
                        // from body 9 otherwise. Index 9 is that source's degree minus 180 passed
                        // through yw, so 100° gives 280°.
                        if ((i == 8 | i == 9))
                        {
                            if ((GlobalFunction.OptRahu))
                            {
                                if ((i == 8))
                                {
                                    GlobalFunction.ActiveSet.PlanetDegree[i] = CalcDegreeWithSpeed(8, GlobalFunction.ActiveSet.DayNum, ref values);
                                }
                                else
                                {
                                    GlobalFunction.ActiveSet.PlanetDegree[i] = yw(CalcDegreeWithSpeed(8, GlobalFunction.ActiveSet.DayNum, ref values) - 180, 360.0);
                                }
                            }
                            else if ((i == 8))
                            {
                                GlobalFunction.ActiveSet.PlanetDegree[i] = CalcDegreeWithSpeed(9, GlobalFunction.ActiveSet.DayNum, ref values);
                            }
                            else
                            {
                                GlobalFunction.ActiveSet.PlanetDegree[i] = yw(CalcDegreeWithSpeed(9, GlobalFunction.ActiveSet.DayNum, ref values) - 180, 360.0);
                            }
                        }
                        else
                        {
                            GlobalFunction.ActiveSet.PlanetDegree[i] = CalcDegreeWithSpeed((byte)i, GlobalFunction.ActiveSet.DayNum, ref values);
                        }
                        if (GlobalFunction.OptAyanamsaIndex > 0)
                        {
                            GlobalFunction.ActiveSet.PlanetDegree[i] = yw(GlobalFunction.ActiveSet.PlanetDegree[i] + GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + GetNutation(GlobalFunction.ActiveSet.DayNum) - GetCustomAyanamsa(GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex), 360.0);
                        }
                        // values holds the last CalcDegreeWithSpeed result, which for index 9 is
                        // the shared source body's latitude, distance and speed.
                        GlobalFunction.ActiveSet.PlanetLat[i] = values[1];
                        GlobalFunction.ActiveSet.PlanetDistance[i] = values[2];
                        GlobalFunction.ActiveSet.PlanetSpeed[i] = values[3];
                    }
                }
                CalcRasiNakshatra();
                CalcRetrograde(GlobalFunction.ActiveSet.DayNum);
                CalcCombustBasic();
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Entry point for a chart. It runs the web calculation and SaveLagnaPredictionKeys only
        /// when PlanetDegreeCalcFlag is false, then computes cusps with KPNo for gPackageType 6 or
        /// 0 otherwise, and clears InitReq. An exception from CalcFromWebService skips the cusp
        /// step and leaves InitReq unchanged.
        /// </summary>
        public void SetAstroData()
        {
            try
            {
                if (GlobalFunction.ActiveSet.PlanetDegreeCalcFlag == false)
                {
                    CalcFromWebService();
                    SaveLagnaPredictionKeys();
                }
                House_KP myHouse = new House_KP();
                if (GlobalFunction.gPackageType == 6) myHouse.CuspCal(Convert.ToInt16(GlobalFunction.ActiveSet.KPNo));
                else myHouse.CuspCal(0);
                GlobalFunction.ActiveSet.InitReq = false;
            }
            catch (Exception Ex)
            {
            }
        }
    }
}
