// Stand-in for the maker's "PlanetDegreeCalc" DLL, its wrapper around the Swiss Ephemeris, which the decompiled
// library calls through GlobalFunction.PlanetCalc (this class) and GlobalFunction.PlanetData (pdStructure). The DLL is not in the
// tree and cannot be had, so this file computes the positions itself from published algorithms, most of them of low
// precision; it is NOT the Swiss Ephemeris and makes no claim to its accuracy:
//   - Delta T (UT -> TT): Espenak & Meeus polynomials (NASA Five Millennium Canon of Solar Eclipses, 2006).
//   - Sun: the Earth's VSOP87 series as truncated in Meeus "Astronomical Algorithms" (2nd ed.) ch. 32 and appendix
//     III, with the FK5 correction; nutation as below and aberration -20.4898"/R (Meeus 25.10).
//   - Moon: the ELP-2000/82 series as truncated in Meeus ch. 47 (tables 47.A and 47.B); mean node (Meeus 47.7);
//     true node = the node of the osculating orbit, from the Moon's position and velocity (as the Swiss Ephemeris
//     defines it).
//   - Planets: E. M. Standish, "Keplerian Elements for Approximate Positions of the Major Planets" (JPL), table 2a
//     with the extra terms of table 2b for Jupiter to Pluto (3000 BC - 3000 AD), plus the main short-period
//     Jupiter-Saturn perturbations (P. Schlyter, "How to compute planetary positions"); then light-time, the
//     geocentric reduction, precession to the ecliptic of date (Meeus ch. 21) and annual aberration (Meeus ch. 23).
//   - Nutation: the main terms of the IAU 1980 series (Meeus ch. 22); sidereal time (Meeus ch. 12);
//     Placidus houses by the usual semi-arc iteration, Porphyry inside the polar circles.
//   - Lahiri ayanamsa: 23 deg 15' 00.658" (true) at JD 2435553.5 TT (1956-03-21), carried with the IAU 2006
//     general precession in longitude.
// Bodies use the library's numbering: 0 ascendant slot (no body, positions 0), 1 Sun, 2 Moon, 3 Mars, 4 Mercury,
// 5 Jupiter, 6 Venus, 7 Saturn, 8 true lunar node, 9 mean lunar node, 10 Uranus, 11 Neptune, 12 Pluto.
// Every time argument is a Julian Day in UT (the library's day number + 2451544.5).
// Longitudes are in degrees [0, 360), latitudes in degrees, distances in AU, speeds in degrees per day.
using System;

namespace PlanetDegreeCalc
{
    /// <summary>The settings the library hands to the DLL (only the place is used here: lon/lat for the houses).</summary>
    public struct pdStructure
    {
        public int lon_deg, lon_min, lon_sec, lat_deg, lat_min, lat_sec, hour, min, sec;
        public string ephe, plansel, ctr, etut, lon_e_w, lat_n_s, hsysname;
    }

    public class PlanetDegreeCalc
    {
        // The frame of a position. The callers' flags map onto it as follows:
        //  swisseph / swissephOther: 3 = sidereal (Lahiri) geocentric apparent (Astronomy.CalcDegree, CalcDegreeWithSpeed:
        //    the chart; Astronomy turns it back to tropical by adding Dayan = ayanamsa + nutation, see CalcCombustBasic);
        //    0 = tropical geocentric apparent (Astronomy.CalcDegreeWithSpeedFlagZero, used with sidereal time for
        //    combustion); 2 = heliocentric, ecliptic and true equinox of date (Astronomy.CalcBaseDegree, used only by
        //    FirstAproxDayNum, which divides longitude differences by synodic periods and takes "Sun + 180" as the
        //    geocentric Sun, so body 1 gives the Earth's heliocentric place). Any other flag is taken as 3.
        //  swisseph_CalcSpeed(..., flag, pd): 2 = heliocentric (Astrology.CallLatDistSpeedCalc skips the nodes for it),
        //    anything else (1) = geocentric sidereal.
        //  CalcPlanetDegreeRetro: always sidereal geocentric, see there.
        private enum Frame { Tropical, Sidereal, Heliocentric }

        private const double D2R = Math.PI / 180.0, R2D = 180.0 / Math.PI;
        private const double J2000 = 2451545.0;
        private const double LunarMeanDistanceAU = 0.0025695553; // what the Swiss Ephemeris gives as the nodes' distance
        private const double SpeedStep = 0.01;                    // days, for the central differences

        // ---------------------------------------------------------------- public members the library calls

        /// <summary>Longitude of a body (flag: 3 sidereal, 0 tropical, 2 heliocentric; see Frame).</summary>
        public double swisseph(double tjd_ut, byte planet, int flag, ref pdStructure pd)
        {
            return Position(tjd_ut, planet, FrameOf(flag), planet == 8)[0];
        }

        /// <summary>{longitude, latitude, distance in AU, speed in longitude in degrees a day}; flags as swisseph.</summary>
        public double[] swissephOther(double tjd_ut, byte planet, int flag, ref pdStructure pd)
        {
            return WithSpeed(tjd_ut, planet, FrameOf(flag), planet == 8);
        }

        /// <summary>Placidus cusps into cusps[1..12], ascendant and MC into ascmc[0], ascmc[1]; sidereal when flag is 3.
        /// The place is read from pd (west longitudes and south latitudes negative). Only Placidus is computed,
        /// whatever hsys says: the library asks for nothing else.</summary>
        public void swe_houses_ex(ref pdStructure pd, double tjd_ut, string hsys, ref double[] cusps, ref double[] ascmc, int flag)
        {
            if (cusps == null || cusps.Length < 13) cusps = new double[13];
            if (ascmc == null || ascmc.Length < 10) ascmc = new double[10];
            double lon = Dms(pd.lon_deg, pd.lon_min, pd.lon_sec, pd.lon_e_w, 'W');
            double lat = Math.Max(-89.999, Math.Min(89.999, Dms(pd.lat_deg, pd.lat_min, pd.lat_sec, pd.lat_n_s, 'S')));
            double jde = tjd_ut + DeltaT(tjd_ut) / 86400.0, T = (jde - J2000) / 36525.0;
            double dpsi = Nutation(T, out double deps), eps = (MeanObliquity(T) + deps) * D2R;
            double armc = Norm(SiderealTimeGreenwich(tjd_ut) + dpsi * Math.Cos(eps) + lon);

            double mc = Norm(Math.Atan2(Math.Sin(armc * D2R), Math.Cos(armc * D2R) * Math.Cos(eps)) * R2D);
            double asc = Norm(Math.Atan2(Math.Cos(armc * D2R),
                -(Math.Sin(armc * D2R) * Math.Cos(eps) + Math.Tan(lat * D2R) * Math.Sin(eps))) * R2D);
            if (Norm(asc - mc) > 180.0) asc = Norm(asc + 180.0); // inside the polar circles: keep it east of the MC

            double[] c = new double[13];
            c[1] = asc; c[10] = mc;
            bool ok = PlacidusCusp(armc, lat, eps, 1.0 / 3.0, true, out c[11])
                    & PlacidusCusp(armc, lat, eps, 2.0 / 3.0, true, out c[12])
                    & PlacidusCusp(armc, lat, eps, 2.0 / 3.0, false, out c[2])
                    & PlacidusCusp(armc, lat, eps, 1.0 / 3.0, false, out c[3]);
            if (!ok)
            {   // Placidus is undefined where some ecliptic points never rise: trisect the quadrants (Porphyry)
                double upper = Norm(asc - mc), lower = 180.0 - upper;
                c[11] = Norm(mc + upper / 3.0); c[12] = Norm(mc + 2.0 * upper / 3.0);
                c[2] = Norm(asc + lower / 3.0); c[3] = Norm(asc + 2.0 * lower / 3.0);
            }
            c[4] = Norm(mc + 180.0); c[7] = Norm(asc + 180.0);
            c[5] = Norm(c[11] + 180.0); c[6] = Norm(c[12] + 180.0);
            c[8] = Norm(c[2] + 180.0); c[9] = Norm(c[3] + 180.0);

            double shift = flag == 3 ? GetAyanamsa(1, tjd_ut) + dpsi : 0.0;
            for (int i = 1; i <= 12; i++) cusps[i] = Norm(c[i] - shift);
            // Only ascmc[0] and ascmc[1] are written here. The Swiss Ephemeris' swe_houses_ex also
            // fills ascmc[2] onwards (the ARMC, the vertex and other points). In this stub those
            // slots stay as the caller left them, or zero when the array is new.
            ascmc[0] = Norm(asc - shift);
            ascmc[1] = Norm(mc - shift);
        }

        /// <summary>Mean ayanamsa (without nutation), degrees. Only mode 1, Lahiri, is asked by the library; every
        /// mode gives Lahiri, from the Indian Calendar Reform Committee's definition: 23 deg 15' 00.658" with nutation
        /// (the true ayanamsa) on 1956 March 21, 0h TT, carried to other dates with the IAU 2006 general precession in
        /// longitude (Capitaine et al. 2003). It keeps within 0.2" of the Swiss Ephemeris' Lahiri from 1900 to 2100.</summary>
        public double GetAyanamsa(int sidMode, double tjd_ut)
        {
            const double t0 = 2435553.5;                                 // 1956-03-21 0h TT
            const double trueAtT0 = 23.0 + 15.0 / 60.0 + 0.658 / 3600.0; // the official definition, nutation included
            double meanAtT0 = trueAtT0 - Nutation((t0 - J2000) / 36525.0, out _);
            double T = (tjd_ut + DeltaT(tjd_ut) / 86400.0 - J2000) / 36525.0;
            return meanAtT0 + GeneralPrecession(T) - GeneralPrecession((t0 - J2000) / 36525.0);
        }

        /// <summary>Nutation in longitude, degrees.</summary>
        public double GetNutation(double tjd_ut)
        {
            return Nutation((tjd_ut + DeltaT(tjd_ut) / 86400.0 - J2000) / 36525.0, out _);
        }

        /// <summary>x[3][13]: x[0][p] sidereal longitude, x[1][p] latitude, x[2][p] speed in longitude (degrees a day,
        /// negative when retrograde) for every slot p of the chart (Astronomy.CalcRetrograde, Panchang.CalcRetro):
        /// 8 and 9 are the chart's Rahu and Ketu, of the mean node that the chart's degrees (the service) have.</summary>
        public void swisseph_CalcSpeed(double tjd_ut, ref double[][] x)
        {
            if (x == null || x.Length < 3) x = new double[3][];
            for (int r = 0; r < 3; r++) if (x[r] == null || x[r].Length < 13) x[r] = new double[13];
            for (byte p = 0; p < 13; p++)
            {
                double[] v = ChartSlot(tjd_ut, p, Frame.Sidereal);
                x[0][p] = v[0]; x[1][p] = v[1]; x[2][p] = v[3];
            }
        }

        /// <summary>x[13][3]: x[p] = {latitude, distance in AU, speed in longitude} of the chart's slots, as above;
        /// flag 2 heliocentric, else geocentric (Astrology.CallLatDistSpeedCalc passes its geoFlag).</summary>
        public void swisseph_CalcSpeed(double tjd_ut, ref double[][] x, int flag, ref pdStructure pd)
        {
            if (x == null || x.Length < 13) x = new double[13][];
            Frame frame = flag == 2 ? Frame.Heliocentric : Frame.Sidereal;
            for (byte p = 0; p < 13; p++)
            {
                if (x[p] == null || x[p].Length < 3) x[p] = new double[3];
                double[] v = ChartSlot(tjd_ut, p, frame);
                x[p][0] = v[1]; x[p][1] = v[2]; x[p][2] = v[3];
            }
        }

        //A slot of the chart: the bodies, with 8 Rahu and 9 Ketu (Rahu + 180) of the mean node
        private double[] ChartSlot(double tjd_ut, byte slot, Frame frame)
        {
            double[] v = WithSpeed(tjd_ut, slot == 9 ? (byte)8 : slot, frame, false);
            if (slot == 9)
            {
                v[0] = Norm(v[0] + 180.0);
                v[1] = -v[1];
            }
            return v;
        }

        /// <summary>Sidereal (Lahiri) geocentric apparent longitude, with speed set to the speed in longitude.
        /// The callers (Panchang transits, Astronomy.NextStation's station search) pass flag 1, or 0 while they only look at
        /// the sign of the speed before reading the station's degree with 1: both give the same sidereal frame so
        /// that the two agree. Since trueNode (GlobalFunction.OptRahu) already chooses the kind of node (true when
        /// set, mean otherwise), 8 and 9 here are the chart's slots: 8 Rahu, 9 Ketu (Rahu + 180, same speed), as in
        /// ActiveSet.PlanetDegree, which the transit and rasi-entry reports index by the same planet number.</summary>
        public double CalcPlanetDegreeRetro(double tjd_ut, byte planet, ref double speed, int flag, bool trueNode)
        {
            double[] v = WithSpeed(tjd_ut, planet == 9 ? (byte)8 : planet, Frame.Sidereal, trueNode);
            speed = v[3];
            return planet == 9 ? Norm(v[0] + 180.0) : v[0];
        }

        /// <summary>As C's strpbrk: s from its first character that is in chars, or null when there is none.</summary>
        public string strpbrk(string s, string chars)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(chars)) return null;
            int i = s.IndexOfAny(chars.ToCharArray());
            return i < 0 ? null : s.Substring(i);
        }

        // ---------------------------------------------------------------- positions

        private static Frame FrameOf(int flag) => flag == 0 ? Frame.Tropical : flag == 2 ? Frame.Heliocentric : Frame.Sidereal;

        /// <summary>{lon, lat, dist, speed in lon} with the speed from a central difference.</summary>
        private double[] WithSpeed(double jdUt, byte body, Frame frame, bool trueNode)
        {
            double[] p = Position(jdUt, body, frame, trueNode);
            double before = Position(jdUt - SpeedStep, body, frame, trueNode)[0];
            double after = Position(jdUt + SpeedStep, body, frame, trueNode)[0];
            double d = after - before;
            if (d > 180.0) d -= 360.0; else if (d < -180.0) d += 360.0;
            return new[] { p[0], p[1], p[2], d / (2.0 * SpeedStep) };
        }

        /// <summary>{lon, lat, dist AU} of a body in a frame. Bodies 8 and 9 give the ascending node, true when
        /// trueNode is set (the public members set it for body 8), else mean; the nodes have no heliocentric
        /// place, they stay geocentric there.</summary>
        private double[] Position(double jdUt, byte body, Frame frame, bool trueNode)
        {
            if (body == 0 || body > 12) return new double[3];
            double jde = jdUt + DeltaT(jdUt) / 86400.0, T = (jde - J2000) / 36525.0;
            double dpsi = Nutation(T, out _);
            double[] r;
            if (body == 8 || body == 9)
                r = new[] { Norm(LunarNode(T, trueNode) + dpsi), 0.0, LunarMeanDistanceAU };
            else if (frame == Frame.Heliocentric)
                r = Heliocentric(T, body, dpsi);
            else if (body == 1)
                r = SunApparent(T, dpsi);
            else if (body == 2)
                r = MoonApparent(T, dpsi);
            else
                r = PlanetApparent(T, PlanetIndex(body), dpsi);
            if (frame == Frame.Sidereal) r[0] = Norm(r[0] - GetAyanamsa(1, jdUt) - dpsi);
            return r;
        }

        private static double[] SunApparent(double T, double dpsi)
        {
            SunTrue(T, out double lon, out double R);
            // The Sun's latitude is always 0 in this stub. The Swiss Ephemeris gives the Sun a
            // small ecliptic latitude that is not zero.
            return new[] { Norm(lon - 20.4898 / 3600.0 / R + dpsi), 0.0, R };
        }

        private static double[] MoonApparent(double T, double dpsi)
        {
            double[] m = Moon(T);
            return new[] { Norm(m[0] + dpsi), m[1], m[2] };
        }

        /// <summary>Geocentric apparent place of planet k (Standish index) at T (TT centuries from J2000).</summary>
        private static double[] PlanetApparent(double T, int k, double dpsi)
        {
            double[] earth = Helio(T, 2), g = new double[3];
            double tau = 0.0, dist = 0.0;
            for (int i = 0; i < 3; i++)
            {   // light-time: the planet where it was when the light left it
                double[] p = Helio(T - tau / 36525.0, k);
                for (int j = 0; j < 3; j++) g[j] = p[j] - earth[j];
                dist = Math.Sqrt(g[0] * g[0] + g[1] * g[1] + g[2] * g[2]);
                tau = 0.0057755183 * dist;
            }
            double[] s = Precess(T, Math.Atan2(g[1], g[0]) * R2D, Math.Asin(g[2] / dist) * R2D);
            // annual aberration (Meeus 23.2), from the Sun's true longitude and the Earth's orbit
            SunTrue(T, out double sun, out _);
            double e = 0.016708634 - 0.000042037 * T, peri = 102.93735 + 1.71946 * T, kappa = 20.49552 / 3600.0;
            double bet = s[1] * D2R;
            double dl = (-kappa * Cos(sun - s[0]) + e * kappa * Cos(peri - s[0])) / Math.Cos(bet);
            double db = -kappa * Math.Sin(bet) * (Sin(sun - s[0]) - e * Sin(peri - s[0]));
            return new[] { Norm(s[0] + dl + dpsi), s[1] + db, dist };
        }

        /// <summary>Heliocentric place, ecliptic and true equinox of date, geometric. Body 1 gives the Earth,
        /// body 2 the Moon (the Earth plus the geocentric Moon).</summary>
        private static double[] Heliocentric(double T, byte body, double dpsi)
        {
            if (body == 1 || body == 2)
            {
                SunTrue(T, out double lon, out double R);
                double el = (lon + 180.0) * D2R;
                if (body == 1) return new[] { Norm(lon + 180.0 + dpsi), 0.0, R };
                double[] m = Moon(T);
                double d = m[2], ml = m[0] * D2R, mb = m[1] * D2R;
                double x = R * Math.Cos(el) + d * Math.Cos(mb) * Math.Cos(ml);
                double y = R * Math.Sin(el) + d * Math.Cos(mb) * Math.Sin(ml);
                double z = d * Math.Sin(mb);
                double r = Math.Sqrt(x * x + y * y + z * z);
                return new[] { Norm(Math.Atan2(y, x) * R2D + dpsi), Math.Asin(z / r) * R2D, r };
            }
            double[] p = Helio(T, PlanetIndex(body));
            double dist = Math.Sqrt(p[0] * p[0] + p[1] * p[1] + p[2] * p[2]);
            double[] s = Precess(T, Math.Atan2(p[1], p[0]) * R2D, Math.Asin(p[2] / dist) * R2D);
            return new[] { Norm(s[0] + dpsi), s[1], dist };
        }

        // ---------------------------------------------------------------- Sun (VSOP87, Meeus ch. 32 and appendix III)

        // The Earth's heliocentric longitude (1e-8 rad) and radius vector (1e-8 AU), ecliptic and equinox of date:
        // VSOP87 as truncated in Meeus, appendix III, terms A cos(B + C tau), tau in Julian millennia from J2000;
        // one array for each power of tau (L0 to L5, R0 to R4).
        private static readonly double[][,] EarthL =
        {
            new double[,] {
                {175347046,0,0},{3341656,4.6692568,6283.07585},{34894,4.6261,12566.1517},{3497,2.7441,5753.3849},
                {3418,2.8289,3.5231},{3136,3.6277,77713.7715},{2676,4.4181,7860.4194},{2343,6.1352,3930.2097},
                {1324,0.7425,11506.7698},{1273,2.0371,529.691},{1199,1.1096,1577.3435},{990,5.233,5884.927},
                {902,2.045,26.298},{857,3.508,398.149},{780,1.179,5223.694},{753,2.533,5507.553},
                {505,4.583,18849.228},{492,4.205,775.523},{357,2.92,0.067},{317,5.849,11790.629},
                {284,1.899,796.298},{271,0.315,10977.079},{243,0.345,5486.778},{206,4.806,2544.314},
                {205,1.869,5573.143},{202,2.458,6069.777},{156,0.833,213.299},{132,3.411,2942.463},
                {126,1.083,20.775},{115,0.645,0.98},{103,0.636,4694.003},{102,0.976,15720.839},
                {102,4.267,7.114},{99,6.21,2146.17},{98,0.68,155.42},{86,5.98,161000.69},
                {85,1.3,6275.96},{85,3.67,71430.7},{80,1.81,17260.15},{79,3.04,12036.46},
                {75,1.76,5088.63},{74,3.5,3154.69},{74,4.68,801.82},{70,0.83,9437.76},
                {62,3.98,8827.39},{61,1.82,7084.9},{57,2.78,6286.6},{56,4.39,14143.5},
                {56,3.47,6279.55},{52,0.19,12139.55},{52,1.33,1748.02},{51,0.28,5856.48},
                {49,0.49,1194.45},{41,5.37,8429.24},{41,2.4,19651.05},{39,6.17,10447.39},
                {37,6.04,10213.29},{37,2.57,1059.38},{36,1.71,2352.87},{36,1.78,6812.77},
                {33,0.59,17789.85},{30,0.44,83996.85},{30,2.74,1349.87},{25,3.16,4690.48}},
            new double[,] {
                {628331966747,0,0},{206059,2.678235,6283.07585},{4303,2.6351,12566.1517},{425,1.59,3.523},
                {119,5.796,26.298},{109,2.966,1577.344},{93,2.59,18849.23},{72,1.14,529.69},
                {68,1.87,398.15},{67,4.41,5507.55},{59,2.89,5223.69},{56,2.17,155.42},
                {45,0.4,796.3},{36,0.47,775.52},{29,2.65,7.11},{21,5.34,0.98},
                {19,1.85,5486.78},{19,4.97,213.3},{17,2.99,6275.96},{16,0.03,2544.31},
                {16,1.43,2146.17},{15,1.21,10977.08},{12,2.83,1748.02},{12,3.26,5088.63},
                {12,5.27,1194.45},{12,2.08,4694},{11,0.77,553.57},{10,1.3,6286.6},
                {10,4.24,1349.87},{9,2.7,242.73},{9,5.64,951.72},{8,5.3,2352.87},
                {6,2.65,9437.76},{6,4.67,4690.48}},
            new double[,] {
                {52919,0,0},{8720,1.0721,6283.0758},{309,0.867,12566.152},{27,0.05,3.52},{16,5.19,26.3},
                {16,3.68,155.42},{10,0.76,18849.23},{9,2.06,77713.77},{7,0.83,775.52},{5,4.66,1577.34},
                {4,1.03,7.11},{4,3.44,5573.14},{3,5.14,796.3},{3,6.05,5507.55},{3,1.19,242.73},
                {3,6.12,529.69},{3,0.31,398.15},{3,2.28,553.57},{2,4.38,5223.69},{2,3.75,0.98}},
            new double[,] {
                {289,5.844,6283.076},{35,0,0},{17,5.49,12566.15},{3,5.2,155.42},{1,4.72,3.52},
                {1,5.3,18849.23},{1,5.97,242.73}},
            new double[,] { {114,3.142,0},{8,4.13,6283.08},{1,3.84,12566.15} },
            new double[,] { {1,3.14,0} },
        };

        private static readonly double[][,] EarthR =
        {
            new double[,] {
                {100013989,0,0},{1670700,3.0984635,6283.07585},{13956,3.05525,12566.1517},{3084,5.1985,77713.7715},
                {1628,1.1739,5753.3849},{1576,2.8469,7860.4194},{925,5.453,11506.77},{542,4.564,3930.21},
                {472,3.661,5884.927},{346,0.964,5507.553},{329,5.9,5223.694},{307,0.299,5573.143},
                {243,4.273,11790.629},{212,5.847,1577.344},{186,5.022,10977.079},{175,3.012,18849.228},
                {110,5.055,5486.778},{98,0.89,6069.78},{86,5.69,15720.84},{86,1.27,161000.69},
                {65,0.27,17260.15},{63,0.92,529.69},{57,2.01,83996.85},{56,5.24,71430.7},
                {49,3.25,2544.31},{47,2.58,775.52},{45,5.54,9437.76},{43,6.01,6275.96},
                {39,5.36,4694},{38,2.39,8827.39},{37,0.83,19651.05},{37,4.9,12139.55},
                {36,1.67,12036.46},{35,1.84,2942.46},{33,0.24,7084.9},{32,0.18,5088.63},
                {32,1.78,398.15},{28,1.21,6286.6},{28,1.9,6279.55},{26,4.59,10447.39}},
            new double[,] {
                {103019,1.10749,6283.07585},{1721,1.0644,12566.1517},{702,3.142,0},{32,1.02,18849.23},
                {31,2.84,5507.55},{25,1.32,5223.69},{18,1.42,1577.34},{10,5.91,10977.08},
                {9,1.42,6275.96},{9,0.27,5486.78}},
            new double[,] {
                {4359,5.7846,6283.0758},{124,5.579,12566.152},{12,3.14,0},{9,3.63,77713.77},
                {6,1.87,5573.14},{3,5.47,18849.23}},
            new double[,] { {145,4.273,6283.076},{7,3.92,12566.15} },
            new double[,] { {4,2.56,6283.08} },
        };

        /// <summary>The Sun's true geometric longitude (mean equinox of date, FK5) and distance in AU: the Earth's
        /// heliocentric place from VSOP87 (Meeus 32.1) plus 180 deg, less the FK5 correction of -0.09033" (Meeus 32.3;
        /// its term in the latitude is below 0.0001" for the Sun).</summary>
        private static void SunTrue(double T, out double lon, out double R)
        {
            lon = Norm(Vsop87(EarthL, T / 10.0) * R2D + 180.0 - 0.09033 / 3600.0);
            R = Vsop87(EarthR, T / 10.0);
        }

        /// <summary>Sum of a VSOP87 series at tau (Julian millennia from J2000), in the tables' unit times 1e8.</summary>
        private static double Vsop87(double[][,] series, double tau)
        {
            double sum = 0, power = 1;
            foreach (double[,] terms in series)
            {
                double part = 0;
                for (int i = 0; i < terms.GetLength(0); i++) part += terms[i, 0] * Math.Cos(terms[i, 1] + terms[i, 2] * tau);
                sum += part * power;
                power *= tau;
            }
            return sum / 1e8;
        }

        // ---------------------------------------------------------------- Moon (Meeus ch. 47, ELP-2000/82 main terms)

        // D, M, M', F, longitude (1e-6 deg), distance (1e-3 km)
        private static readonly int[,] MoonLR =
        {
            {0,0,1,0,6288774,-20905355},{2,0,-1,0,1274027,-3699111},{2,0,0,0,658314,-2955968},{0,0,2,0,213618,-569925},
            {0,1,0,0,-185116,48888},{0,0,0,2,-114332,-3149},{2,0,-2,0,58793,246158},{2,-1,-1,0,57066,-152138},
            {2,0,1,0,53322,-170733},{2,-1,0,0,45758,-204586},{0,1,-1,0,-40923,-129620},{1,0,0,0,-34720,108743},
            {0,1,1,0,-30383,104755},{2,0,0,-2,15327,10321},{0,0,1,2,-12528,0},{0,0,1,-2,10980,79661},
            {4,0,-1,0,10675,-34782},{0,0,3,0,10034,-23210},{4,0,-2,0,8548,-21636},{2,1,-1,0,-7888,24208},
            {2,1,0,0,-6766,30824},{1,0,-1,0,-5163,-8379},{1,1,0,0,4987,-16675},{2,-1,1,0,4036,-12831},
            {2,0,2,0,3994,-10445},{4,0,0,0,3861,-11650},{2,0,-3,0,3665,14403},{0,1,-2,0,-2689,-7003},
            {2,0,-1,2,-2602,0},{2,-1,-2,0,2390,10056},{1,0,1,0,-2348,6322},{2,-2,0,0,2236,-9884},
            {0,1,2,0,-2120,5751},{0,2,0,0,-2069,0},{2,-2,-1,0,2048,-4950},{2,0,1,-2,-1773,4130},
            {2,0,0,2,-1595,0},{4,-1,-1,0,1215,-3958},{0,0,2,2,-1110,0},{3,0,-1,0,-892,3258},
            {2,1,1,0,-810,2616},{4,-1,-2,0,759,-1897},{0,2,-1,0,-713,-2117},{2,2,-1,0,-700,2354},
            {2,1,-2,0,691,0},{2,-1,0,-2,596,0},{4,0,1,0,549,-1423},{0,0,4,0,537,-1117},
            {4,-1,0,0,520,-1571},{1,0,-2,0,-487,-1739},{2,1,0,-2,-399,0},{0,0,2,-2,-381,-4421},
            {1,1,1,0,351,0},{3,0,-2,0,-340,0},{4,0,-3,0,330,0},{2,-1,2,0,327,0},
            {0,2,1,0,-323,1165},{1,1,-1,0,299,0},{2,0,3,0,294,0},{2,0,-1,-2,0,8752},
        };

        // D, M, M', F, latitude (1e-6 deg)
        private static readonly int[,] MoonB =
        {
            {0,0,0,1,5128122},{0,0,1,1,280602},{0,0,1,-1,277693},{2,0,0,-1,173237},{2,0,-1,1,55413},
            {2,0,-1,-1,46271},{2,0,0,1,32573},{0,0,2,1,17198},{2,0,1,-1,9266},{0,0,2,-1,8822},
            {2,-1,0,-1,8216},{2,0,-2,-1,4324},{2,0,1,1,4200},{2,1,0,-1,-3359},{2,-1,-1,1,2463},
            {2,-1,0,1,2211},{2,-1,-1,-1,2065},{0,1,-1,-1,-1870},{4,0,-1,-1,1828},{0,1,0,1,-1794},
            {0,0,0,3,-1749},{0,1,-1,1,-1565},{1,0,0,1,-1491},{0,1,1,1,-1475},{0,1,1,-1,-1410},
            {0,1,0,-1,-1344},{1,0,0,-1,-1335},{0,0,3,1,1107},{4,0,0,-1,1021},{4,0,-1,1,833},
            {0,0,1,-3,777},{4,0,-2,1,671},{2,0,0,-3,607},{2,0,2,-1,596},{2,-1,1,-1,491},
            {2,0,-2,1,-451},{0,0,3,-1,439},{2,0,2,1,422},{2,0,-3,-1,421},{2,1,-1,1,-366},
            {2,1,0,1,-351},{4,0,0,1,331},{2,-1,1,1,315},{2,-2,0,-1,302},{0,0,1,3,-283},
            {2,1,1,-1,-229},{1,1,0,-1,223},{1,1,0,1,223},{0,1,-2,-1,-220},{2,1,-1,-1,-220},
            {1,0,1,1,-185},{2,-1,-2,-1,181},{0,1,2,1,-177},{4,0,-2,-1,176},{4,-1,-1,-1,166},
            {1,0,1,-1,-164},{4,0,1,-1,132},{1,0,-1,-1,-119},{4,-1,0,-1,115},{2,-2,0,1,107},
        };

        /// <summary>The Moon's geocentric longitude (mean equinox of date, no nutation), latitude, distance in AU.</summary>
        private static double[] Moon(double T)
        {
            double Lp = 218.3164477 + T * (481267.88123421 + T * (-0.0015786 + T * (1.0 / 538841 - T / 65194000)));
            double D = 297.8501921 + T * (445267.1114034 + T * (-0.0018819 + T * (1.0 / 545868 - T / 113065000)));
            double M = 357.5291092 + T * (35999.0502909 + T * (-0.0001536 + T / 24490000));
            double Mp = 134.9633964 + T * (477198.8675055 + T * (0.0087414 + T * (1.0 / 69699 - T / 14712000)));
            double F = 93.2720950 + T * (483202.0175233 + T * (-0.0036539 + T * (-1.0 / 3526000 + T / 863310000)));
            double A1 = 119.75 + 131.849 * T, A2 = 53.09 + 479264.290 * T, A3 = 313.45 + 481266.484 * T;
            double E = 1 - T * (0.002516 + T * 0.0000074);
            double sl = 0, sr = 0, sb = 0;
            for (int i = 0; i < MoonLR.GetLength(0); i++)
            {
                double arg = (MoonLR[i, 0] * D + MoonLR[i, 1] * M + MoonLR[i, 2] * Mp + MoonLR[i, 3] * F) * D2R;
                double f = Math.Pow(E, Math.Abs(MoonLR[i, 1]));
                sl += f * MoonLR[i, 4] * Math.Sin(arg);
                sr += f * MoonLR[i, 5] * Math.Cos(arg);
            }
            for (int i = 0; i < MoonB.GetLength(0); i++)
            {
                double arg = (MoonB[i, 0] * D + MoonB[i, 1] * M + MoonB[i, 2] * Mp + MoonB[i, 3] * F) * D2R;
                sb += Math.Pow(E, Math.Abs(MoonB[i, 1])) * MoonB[i, 4] * Math.Sin(arg);
            }
            sl += 3958 * Sin(A1) + 1962 * Sin(Lp - F) + 318 * Sin(A2);
            sb += -2235 * Sin(Lp) + 382 * Sin(A3) + 175 * Sin(A1 - F) + 175 * Sin(A1 + F) + 127 * Sin(Lp - Mp) - 115 * Sin(Lp + Mp);
            return new[] { Norm(Lp + sl / 1e6), sb / 1e6, (385000.56 + sr / 1000.0) / 149597870.7 };
        }

        /// <summary>Longitude of the Moon's ascending node, mean equinox of date. Mean: Meeus 47.7. True: the node of
        /// the osculating orbit, the plane through the Earth that holds the Moon's position r and velocity v (its
        /// normal is r x v), both from the series above - the Swiss Ephemeris' "true node" is this osculating node.
        /// (The mean node plus the five periodic terms Meeus gives for the true node was up to 0.28 deg from it.)</summary>
        private static double LunarNode(double T, bool trueNode)
        {
            if (!trueNode)
                return Norm(125.0445479 + T * (-1934.1362891 + T * (0.0020754 + T * (1.0 / 467441 - T / 60616000))));
            const double h = 0.01 / 36525.0; // centuries: velocity from a central difference over +-0.01 day
            double[] r = MoonVector(T), before = MoonVector(T - h), after = MoonVector(T + h);
            double vx = after[0] - before[0], vy = after[1] - before[1], vz = after[2] - before[2];
            double nx = r[1] * vz - r[2] * vy, ny = r[2] * vx - r[0] * vz; // r x v, x and y
            return Norm(Math.Atan2(nx, -ny) * R2D);                      // ascending node: direction of z x (r x v)
        }

        private static double[] MoonVector(double T)
        {
            double[] m = Moon(T);
            double l = m[0] * D2R, b = m[1] * D2R;
            return new[] { m[2] * Math.Cos(b) * Math.Cos(l), m[2] * Math.Cos(b) * Math.Sin(l), m[2] * Math.Sin(b) };
        }

        // ---------------------------------------------------------------- planets (Standish, tables 2a and 2b)

        // a (AU), e, I, L, long. perihelion, long. node (deg), each followed by its rate per century; then b, c, s, f
        // (M = L - perihelion + b T^2 + c cos(f T) + s sin(f T)). J2000 ecliptic and equinox.
        private static readonly double[,] Elements =
        {
            // Mercury
            {0.38709843,0.0, 0.20563661,0.00002123, 7.00559432,-0.00590158, 252.25166724,149472.67486623, 77.45771895,0.15940013, 48.33961819,-0.12214182, 0,0,0,0},
            // Venus
            {0.72332102,-0.00000026, 0.00676399,-0.00005107, 3.39777545,0.00043494, 181.97970850,58517.81560260, 131.76755713,0.05679648, 76.67261496,-0.27274174, 0,0,0,0},
            // Earth-Moon barycentre
            {1.00000018,-0.00000003, 0.01673163,-0.00003661, -0.00054346,-0.01337178, 100.46691572,35999.37306329, 102.93005885,0.31795260, -5.11260389,-0.24123856, 0,0,0,0},
            // Mars
            {1.52371243,0.00000097, 0.09336511,0.00009149, 1.85181869,-0.00724757, -4.56813164,19140.29934243, -23.91744784,0.45223625, 49.71320984,-0.26852431, 0,0,0,0},
            // Jupiter
            {5.20248019,-0.00002864, 0.04853590,0.00018026, 1.29861416,-0.00322699, 34.33479152,3034.90371757, 14.27495244,0.18199196, 100.29282654,0.13024619, -0.00012452,0.06064060,-0.35635438,38.35125000},
            // Saturn
            {9.54149883,-0.00003065, 0.05550825,-0.00032044, 2.49424102,0.00451969, 50.07571329,1222.11494724, 92.86136063,0.54179478, 113.63998702,-0.25015002, 0.00025899,-0.13434469,0.87320147,38.35125000},
            // Uranus
            {19.18797948,-0.00020455, 0.04685740,-0.00001550, 0.77298127,-0.00180155, 314.20276625,428.49512595, 172.43404441,0.09266985, 73.96250215,0.05739699, 0.00058331,-0.97731848,0.17689245,7.67025000},
            // Neptune
            {30.06952752,0.00006447, 0.00895439,0.00000818, 1.77005520,0.00022400, 304.22289287,218.46515314, 46.68158724,0.01009938, 131.78635853,-0.00606302, -0.00041348,0.68346318,-0.10162547,7.67025000},
            // Pluto
            {39.48686035,0.00449751, 0.24885238,0.00006016, 17.14104260,0.00000501, 238.96535011,145.18042903, 224.09702598,-0.00968827, 110.30167986,-0.00809981, -0.01262724,0,0,0},
        };

        /// <summary>Library body number to the row of Elements.</summary>
        private static int PlanetIndex(byte body)
        {
            switch (body)
            {
                case 4: return 0;  // Mercury
                case 6: return 1;  // Venus
                case 3: return 3;  // Mars
                case 5: return 4;  // Jupiter
                case 7: return 5;  // Saturn
                case 10: return 6; // Uranus
                case 11: return 7; // Neptune
                default: return 8; // Pluto
            }
        }

        /// <summary>Heliocentric rectangular coordinates (AU), J2000 ecliptic, of row k at T.</summary>
        private static double[] Helio(double T, int k)
        {
            double a = Elements[k, 0] + Elements[k, 1] * T, e = Elements[k, 2] + Elements[k, 3] * T;
            double I = (Elements[k, 4] + Elements[k, 5] * T) * D2R, L = Elements[k, 6] + Elements[k, 7] * T;
            double peri = Elements[k, 8] + Elements[k, 9] * T, node = Elements[k, 10] + Elements[k, 11] * T;
            double f = Elements[k, 15] * T * D2R;
            double M = Norm(L - peri + Elements[k, 12] * T * T + Elements[k, 13] * Math.Cos(f) + Elements[k, 14] * Math.Sin(f)) * D2R;
            double E = M + e * Math.Sin(M);
            for (int i = 0; i < 30; i++)
            {
                double dE = (E - e * Math.Sin(E) - M) / (1 - e * Math.Cos(E));
                E -= dE;
                if (Math.Abs(dE) < 1e-13) break;
            }
            double xp = a * (Math.Cos(E) - e), yp = a * Math.Sqrt(1 - e * e) * Math.Sin(E);
            double w = (peri - node) * D2R, O = node * D2R;
            double cw = Math.Cos(w), sw = Math.Sin(w), cO = Math.Cos(O), sO = Math.Sin(O), cI = Math.Cos(I), sI = Math.Sin(I);
            double x = (cw * cO - sw * sO * cI) * xp + (-sw * cO - cw * sO * cI) * yp;
            double y = (cw * sO + sw * cO * cI) * xp + (-sw * sO + cw * cO * cI) * yp;
            double z = sw * sI * xp + cw * sI * yp;
            if (k != 4 && k != 5) return new[] { x, y, z };
            // the main mutual perturbations of Jupiter and Saturn in heliocentric longitude (P. Schlyter, "How to
            // compute planetary positions"), less the great inequality, which table 2b already holds
            double Mj = Elements[4, 6] - Elements[4, 8] + (Elements[4, 7] - Elements[4, 9]) * T;
            double Ms = Elements[5, 6] - Elements[5, 8] + (Elements[5, 7] - Elements[5, 9]) * T;
            double dl;
            if (k == 4)
                dl = -0.056 * Sin(2 * Mj - 2 * Ms + 21) + 0.042 * Sin(3 * Mj - 5 * Ms + 21) - 0.036 * Sin(Mj - 2 * Ms)
                   + 0.022 * Cos(Mj - Ms) + 0.023 * Sin(2 * Mj - 3 * Ms + 52) - 0.016 * Sin(Mj - 5 * Ms - 69);
            else
                dl = -0.229 * Cos(2 * Mj - 4 * Ms - 2) + 0.119 * Sin(Mj - 2 * Ms - 3) + 0.046 * Sin(2 * Mj - 6 * Ms - 69)
                   + 0.014 * Sin(Mj - 3 * Ms + 32);
            double c = Math.Cos(dl * D2R), s = Math.Sin(dl * D2R); // turn about the ecliptic pole by dl
            return new[] { x * c - y * s, x * s + y * c, z };
        }

        /// <summary>Ecliptic longitude and latitude from J2000 to the mean ecliptic and equinox of date (Meeus 21.5-21.7).</summary>
        private static double[] Precess(double T, double lon, double lat)
        {
            double eta = (47.0029 - T * (0.03302 - T * 0.000060)) * T / 3600.0 * D2R;
            double Pi = (174.876384 - (869.8089 * T - 0.03536 * T * T) / 3600.0) * D2R;
            double l = lon * D2R, b = lat * D2R;
            double A = Math.Cos(eta) * Math.Cos(b) * Math.Sin(Pi - l) - Math.Sin(eta) * Math.Sin(b);
            double B = Math.Cos(b) * Math.Cos(Pi - l);
            double C = Math.Cos(eta) * Math.Sin(b) + Math.Sin(eta) * Math.Cos(b) * Math.Sin(Pi - l);
            return new[] { Norm(GeneralPrecession(T) + (Pi - Math.Atan2(A, B)) * R2D), Math.Asin(C) * R2D };
        }

        /// <summary>General precession in longitude from J2000, degrees (IAU 2006, Capitaine et al. 2003).</summary>
        private static double GeneralPrecession(double T)
        {
            return T * (5028.796195 + T * (1.1054348 + T * (0.00007964 - T * (0.000023857 + T * 0.0000000383)))) / 3600.0;
        }

        // ---------------------------------------------------------------- time, nutation, obliquity, sidereal time

        // D, M, M', F, Omega; dpsi sin coefficient and its rate per century, deps cos coefficient and its rate (0.0001")
        private static readonly double[,] NutationTerms =
        {
            {0,0,0,0,1,-171996,-174.2,92025,8.9}, {-2,0,0,2,2,-13187,-1.6,5736,-3.1}, {0,0,0,2,2,-2274,-0.2,977,-0.5},
            {0,0,0,0,2,2062,0.2,-895,0.5}, {0,1,0,0,0,1426,-3.4,54,-0.1}, {0,0,1,0,0,712,0.1,-7,0},
            {-2,1,0,2,2,-517,1.2,224,-0.6}, {0,0,0,2,1,-386,-0.4,200,0}, {0,0,1,2,2,-301,0,129,-0.1},
            {-2,-1,0,2,2,217,-0.5,-95,0.3}, {-2,0,1,0,0,-158,0,0,0}, {-2,0,0,2,1,129,0.1,-70,0},
            {0,0,-1,2,2,123,0,-53,0}, {2,0,0,0,0,63,0,0,0}, {0,0,1,0,1,63,0.1,-33,0},
            {2,0,-1,2,2,-59,0,26,0}, {0,0,-1,0,1,-58,-0.1,32,0}, {0,0,1,2,1,-51,0,27,0},
        };

        /// <summary>Nutation in longitude (returned) and in obliquity (deps), degrees; IAU 1980 main terms.</summary>
        private static double Nutation(double T, out double deps)
        {
            double D = 297.85036 + T * (445267.111480 + T * (-0.0019142 + T / 189474));
            double M = 357.52772 + T * (35999.050340 + T * (-0.0001603 - T / 300000));
            double Mp = 134.96298 + T * (477198.867398 + T * (0.0086972 + T / 56250));
            double F = 93.27191 + T * (483202.017538 + T * (-0.0036825 + T / 327270));
            double O = 125.04452 + T * (-1934.136261 + T * (0.0020708 + T / 450000));
            double dpsi = 0;
            deps = 0;
            for (int i = 0; i < NutationTerms.GetLength(0); i++)
            {
                double arg = (NutationTerms[i, 0] * D + NutationTerms[i, 1] * M + NutationTerms[i, 2] * Mp
                            + NutationTerms[i, 3] * F + NutationTerms[i, 4] * O) * D2R;
                dpsi += (NutationTerms[i, 5] + NutationTerms[i, 6] * T) * Math.Sin(arg);
                deps += (NutationTerms[i, 7] + NutationTerms[i, 8] * T) * Math.Cos(arg);
            }
            deps /= 36000000.0;
            return dpsi / 36000000.0;
        }

        /// <summary>Mean obliquity of the ecliptic, degrees (Meeus 22.2).</summary>
        private static double MeanObliquity(double T)
        {
            return 23.0 + 26.0 / 60.0 + (21.448 - T * (46.8150 + T * (0.00059 - T * 0.001813))) / 3600.0;
        }

        /// <summary>Greenwich mean sidereal time, degrees, for a Julian Day in UT (Meeus 12.4).</summary>
        private static double SiderealTimeGreenwich(double jdUt)
        {
            double T = (jdUt - J2000) / 36525.0;
            return Norm(280.46061837 + 360.98564736629 * (jdUt - J2000) + T * T * (0.000387933 - T / 38710000));
        }

        /// <summary>Delta T = TT - UT in seconds (Espenak & Meeus 2006 polynomials).</summary>
        private static double DeltaT(double jdUt)
        {
            double y = 2000.0 + (jdUt - 2451544.5) / 365.2425, t;
            if (y < 1800 || y >= 2150) { t = (y - 1820) / 100; return -20 + 32 * t * t; }
            if (y < 1860) { t = y - 1800; return 13.72 + t * (-0.332447 + t * (0.0068612 + t * (0.0041116 + t * (-0.00037436 + t * (0.0000121272 + t * (-0.0000001699 + t * 0.000000000875)))))); }
            if (y < 1900) { t = y - 1860; return 7.62 + t * (0.5737 + t * (-0.251754 + t * (0.01680668 + t * (-0.0004473624 + t / 233174)))); }
            if (y < 1920) { t = y - 1900; return -2.79 + t * (1.494119 + t * (-0.0598939 + t * (0.0061966 - t * 0.000197))); }
            if (y < 1941) { t = y - 1920; return 21.20 + t * (0.84493 + t * (-0.076100 + t * 0.0020936)); }
            if (y < 1961) { t = y - 1950; return 29.07 + t * (0.407 + t * (-1.0 / 233 + t / 2547)); }
            if (y < 1986) { t = y - 1975; return 45.45 + t * (1.067 + t * (-1.0 / 260 - t / 718)); }
            if (y < 2005) { t = y - 2000; return 63.86 + t * (0.3345 + t * (-0.060374 + t * (0.0017275 + t * (0.000651814 + t * 0.00002373599)))); }
            if (y < 2050) { t = y - 2000; return 62.92 + t * (0.32217 + t * 0.005589); }
            t = (y - 1820) / 100;
            return -20 + 32 * t * t - 0.5628 * (2150 - y);
        }

        // ---------------------------------------------------------------- houses

        /// <summary>One Placidus cusp: the ecliptic point whose hour angle is the fraction f of its semi-arc, east of
        /// the MC (above the horizon, cusps 11 and 12) or east of the IC (below, cusps 3 and 2). False when the
        /// point is circumpolar (no semi-arc).</summary>
        private static bool PlacidusCusp(double armc, double lat, double eps, double f, bool above, out double cusp)
        {
            double ra = armc + (above ? 90.0 * f : 180.0 - 90.0 * f), lon = 0;
            double tanLat = Math.Tan(lat * D2R);
            for (int i = 0; i < 100; i++)
            {
                lon = Math.Atan2(Math.Sin(ra * D2R), Math.Cos(ra * D2R) * Math.Cos(eps)) * R2D;
                double x = tanLat * Math.Sin(eps) * Math.Sin(lon * D2R) / Math.Sqrt(1 - Math.Pow(Math.Sin(eps) * Math.Sin(lon * D2R), 2));
                if (Math.Abs(x) >= 1.0) { cusp = 0; return false; }
                double ad = Math.Asin(x) * R2D; // ascensional difference of the point
                double next = above ? armc + f * (90.0 + ad) : armc + 180.0 - f * (90.0 - ad);
                double diff = Math.Abs(Norm(next - ra + 180.0) - 180.0);
                ra = next;
                if (diff < 1e-9) break;
            }
            cusp = Norm(Math.Atan2(Math.Sin(ra * D2R), Math.Cos(ra * D2R) * Math.Cos(eps)) * R2D);
            return true;
        }

        /// <summary>Degrees, minutes, seconds with their letter; the letter 'neg' (W or S) makes it negative, and so
        /// does a negative degree when there is no letter.</summary>
        private static double Dms(int deg, int min, int sec, string letter, char neg)
        {
            double v = Math.Abs(deg) + Math.Abs(min) / 60.0 + Math.Abs(sec) / 3600.0;
            string l = (letter ?? "").Trim().ToUpperInvariant();
            return (l.Length > 0 ? l[0] == neg : deg < 0) ? -v : v;
        }

        private static double Sin(double deg) => Math.Sin(deg * D2R);
        private static double Cos(double deg) => Math.Cos(deg * D2R);

        private static double Norm(double deg)
        {
            deg %= 360.0;
            return deg < 0 ? deg + 360.0 : deg;
        }
    }
}
