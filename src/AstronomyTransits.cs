/*
 * Computes moonrise and moonset times, the ayanamsa value, house and sign-lord numbers, and the
 * times when a planet stations or reaches a given longitude. The astronomy methods read settings
 * from GlobalFunction: the active set, OptAyanamsaIndex, OptRahu, LahiriEpochDays and PlanetCalc.
 * Several of them also write results back into GlobalFunction.ActiveSet. The planet searches call
 * PlanetCalc.CalcPlanetDegreeRetro over and over, moving a day count forward by steps, bisection
 * or rate-based iteration. Whenever OptAyanamsaIndex is above 0, each sampled longitude is
 * corrected by adding GetAyanamsa and GetNutation and subtracting GetCustomAyanamsa. House numbers
 * come from Mod, which counts signs from the sign in Rasi[0].
 */
using System;

namespace DallaRa
{
    public partial class Astronomy
    {

        //====================
        // moonrise & moonset
        //====================

        internal void MoonRiseSet(LatLongType d, LatLongType e, DtType n, ref string p, ref string x)
        {
            // Finds the local clock times at which the Moon rises and sets on date n, at latitude
            // d and longitude e. The rising time goes into p and the setting time into x, both as
            // strings. Any exception is swallowed and leaves p and x as they were at that moment.
            bool y ;
            double[,] @as;
            double by;
            double @do;
            double dt ;
            double @if;
            double @in;
            double @is;
            double on;
            double @or;
            double pd;
            double @add;
            double alt;
            double @and;
            double arg;
            double bcz ;
            double bda;
            double bdb;
            double bdc ;
            double bdd;
            double bde;
            double bdf;
            double bdg;
            double bdh;
            double bdi;
            double bdj;
            double bdk;
            double bdl;
            double bdm;
            double bdn;
            double bdo;
            double bdp;
            double bdq;
            double bdr;
            double bds;
            double bdt;
            double bdu;
            double bdv;
            double bdw;
            double bdx;
            double bdy;
            double bdz;
            double bea;
            double beb;
            double bec;
            double bed;
            double bee;
            double bef;
            double beg;
            double beh;
            double bei;
            double bej;
            double bek;
            double bel;
            double bem;
            double ben;
            double beo;
            double bep;
            int beq;
            int ber;
            TmType bes;
            // Only rows 1 to 3 and columns 1 to 3 are filled: one row per Moon sample, and in each
            // row right ascension, declination and distance. Row 0 and column 0 stay 0.
            double[,] bet = new double[4, 4];
            @as = bet;
            bdc = 0.0;
            bee = 0.0;
            try
            {
                // Both outputs start from the value c.wg returns for the same argument. That value
                // stays whenever no rising or no setting is found in the 24 hours.
                p =  c.wg(1246017293) ;
                x =  c.wg(1246017293) ;
                y = false;
                by = 6.283185307179586;
                @do = 0.017453292519943295;
                // Sidereal angle turned per solar hour, in radians: 15° × 1.0027379 ≈ 15.041° ≈
                // 0.26252 rad.
                dt = 15.0 * @do * 1.0027379;
                @if = d.Min;
                @if = d.StrDeg();
                @in = e.Min;
                @in = e.StrDeg();
                // Dividing by 15 and then by 24 turns dZone into a fraction of a day. The code
                // therefore treats dZone/15 as hours, negated.
                @is = -GlobalFunction.ActiveSet.dZone / 15.0;
                // Longitude as a fraction of a full turn; for example, 135° gives 0.375.
                @in = @in / 360.0;
                on = @is / 24.0;
                @or = (double)n.Year;
                pd = (double)n.Month;
                @add = (double)n.Day;
                alt = 1.0;
                // For years before 1582, alt is 0, which drops the Gregorian century correction
                // (alt * bdc) and the +2 term from the day number.
                if (@or < 1582.0)
                {
                    alt = 0.0;
                }
                @and = System.Math.Floor(@add);
                bdb = @add - @and - 0.5;
                // Builds the day number. For 2000-01-01: arg starts at -3500, bcz = -1, bdc = -15,
                // then -3500 + 30 + 1 - 15 = -3484, plus 1721027 + 2 + 734000 = 2451545. The noon
                // shift then gives arg 2451544 and bdb 0.5.
                arg = -System.Math.Floor(7.0 * (System.Math.Floor((pd + 9.0) / 12.0) + @or) / 4.0);
                if (alt != 0.0)
                {
                    if (pd - 9.0 < 0.0)
                    {
                        bcz = -1.0;
                    }
                    else if (pd - 9.0 == 0.0)
                    {
                        bcz = 0.0;
                    }
                    else
                    {
                        bcz = 1.0;
                    }
                    bda = System.Math.Abs(pd - 9.0);
                    bdc = System.Math.Floor(@or + bcz * System.Math.Floor(bda / 7.0));
                    bdc = -System.Math.Floor((System.Math.Floor(bdc / 100.0) + 1.0) * 3.0 / 4.0);
                }
                arg = arg + System.Math.Floor(275.0 * pd / 9.0) + @and + alt * bdc;
                arg = arg + 1721027.0 + 2.0 * alt + 367.0 * @or;
                if (bdb < 0.0)
                {
                    bdb = bdb + 1.0;
                    arg = arg - 1.0;
                }
                // Days from the 2451545 epoch. The 2000-01-01 example gives -0.5; bde is the same
                // count in 36525-day centuries.
                bdd = arg - 2451545.0 + bdb;
                bde = bdd / 36525.0;
                // Sidereal time in seconds: 24110.5 + 8640184.813·T, plus 86636.6 s per day of
                // zone offset and 86400 s per turn of longitude. The fractional part of the
                // result, times 2π, is the sidereal angle at local midnight.
                bcz = 24110.5 + 8640184.813 * bde;
                bcz = bcz + 86636.6 * on + 86400.0 * @in;
                bcz = bcz / 86400.0;
                bcz = bcz - System.Math.Floor(bcz);
                bde = bcz * 360.0 * @do;
                // Moves the sample time from 0h at the epoch meridian to the start of the local
                // day in the zone.
                bdd = bdd + on;
                // Takes three Moon samples, half a day apart (local 0h, 12h and 24h), for the
                // quadratic interpolation done in the hourly loop.
                for (beq = 1; beq <= 3; beq++)
                {
                    // Six angles, each a constant plus a daily rate. Only the fractional part of
                    // each is kept, so every value ends up in [0, 2π) radians before the sine
                    // series use it.
                    bdf = 0.606434 + 0.03660110129 * bdd;
                    pd = 0.374897 + 0.03629164709 * bdd;
                    bdb = 0.259091 + 0.0367481952 * bdd;
                    @add = 0.827362 + 0.03386319198 * bdd;
                    bdg = 0.347343 - 0.00014709391 * bdd;
                    alt = 0.993126 + 0.0027377785 * bdd;
                    bdf = bdf - System.Math.Floor(bdf);
                    pd = pd - System.Math.Floor(pd);
                    bdb = bdb - System.Math.Floor(bdb);
                    @add = @add - System.Math.Floor(@add);
                    bdg = bdg - System.Math.Floor(bdg);
                    alt = alt - System.Math.Floor(alt);
                    bdf = bdf * by;
                    pd = pd * by;
                    bdb = bdb * by;
                    @add = @add * by;
                    bdg = bdg * by;
                    alt = alt * by;
                    // bdh, bdi and bdj are periodic series. bdh/√bdi gives the sine of the
                    // declination, and bdj/√(bdi − bdh²) gives the sine of the right ascension's
                    // offset from bdf.
                    bdh = 0.39558 * System.Math.Sin(bdb + bdg);
                    bdh = bdh + 0.082 * System.Math.Sin(bdb);
                    bdh = bdh + 0.03257 * System.Math.Sin(pd - bdb - bdg);
                    bdh = bdh + 0.01092 * System.Math.Sin(pd + bdb + bdg);
                    bdh = bdh + 0.00666 * System.Math.Sin(pd - bdb);
                    bdh = bdh - 0.00644 * System.Math.Sin(pd + bdb - 2.0 * @add + bdg);
                    bdh = bdh - 0.00331 * System.Math.Sin(bdb - 2.0 * @add + bdg);
                    bdh = bdh - 0.00304 * System.Math.Sin(bdb - 2.0 * @add);
                    bdh = bdh - 0.0024 * System.Math.Sin(pd - bdb - 2.0 * @add - bdg);
                    bdh = bdh + 0.00226 * System.Math.Sin(pd + bdb);
                    bdh = bdh - 0.00108 * System.Math.Sin(pd + bdb - 2.0 * @add);
                    bdh = bdh - 0.00079 * System.Math.Sin(bdb - bdg);
                    bdh = bdh + 0.00078 * System.Math.Sin(bdb + 2.0 * @add + bdg);
                    bdi = 1.0;
                    bdi = bdi - 0.10828 * System.Math.Cos(pd);
                    bdi = bdi - 0.0188 * System.Math.Cos(pd - 2.0 * @add);
                    bdi = bdi - 0.01479 * System.Math.Cos(2.0 * @add);
                    bdi = bdi + 0.00181 * System.Math.Cos(2.0 * pd - 2.0 * @add);
                    bdi = bdi - 0.00147 * System.Math.Cos(2.0 * pd);
                    bdi = bdi - 0.00105 * System.Math.Cos(2.0 * @add - alt);
                    bdi = bdi - 0.00075 * System.Math.Cos(pd - 2.0 * @add + alt);
                    bdj = 0.10478 * System.Math.Sin(pd);
                    bdj = bdj - 0.04105 * System.Math.Sin(2.0 * bdb + 2.0 * bdg);
                    bdj = bdj - 0.0213 * System.Math.Sin(pd - 2.0 * @add);
                    bdj = bdj - 0.01779 * System.Math.Sin(2.0 * bdb + bdg);
                    bdj = bdj + 0.01774 * System.Math.Sin(bdg);
                    bdj = bdj + 0.00987 * System.Math.Sin(2.0 * @add);
                    bdj = bdj - 0.00338 * System.Math.Sin(pd - 2.0 * bdb - 2.0 * bdg);
                    bdj = bdj - 0.00309 * System.Math.Sin(alt);
                    bdj = bdj - 0.0019 * System.Math.Sin(2.0 * bdb);
                    bdj = bdj - 0.00144 * System.Math.Sin(pd + bdg);
                    bdj = bdj - 0.00144 * System.Math.Sin(pd - 2.0 * bdb - bdg);
                    bdj = bdj - 0.00113 * System.Math.Sin(pd + 2.0 * bdb + 2.0 * bdg);
                    bdj = bdj - 0.00094 * System.Math.Sin(pd - 2.0 * @add + alt);
                    bdj = bdj - 0.00092 * System.Math.Sin(2.0 * pd - 2.0 * @add);
                    // The arcsine is written as atan(x/√(1−x²)). The result is added to bdf to
                    // give the right ascension bdk.
                    bcz = bdj / System.Math.Sqrt(bdi - bdh * bdh);
                    bdk = bdf + System.Math.Atan(bcz / System.Math.Sqrt(1.0 - bcz * bcz));
                    bcz = bdh / System.Math.Sqrt(bdi);
                    bdm = System.Math.Atan(bcz / System.Math.Sqrt(1.0 - bcz * bcz));
                    // Distance in Earth radii. It is used only for the horizon threshold in bdn.
                    bdl = 60.40974 * System.Math.Sqrt(bdi);
                    @as[beq, 1] = bdk;
                    @as[beq, 2] = bdm;
                    @as[beq, 3] = bdl;
                    bdd = bdd + 0.5;
                }
                // Adds 2π to a right ascension that did not increase over the previous sample.
                // This keeps the three values rising across the 0/2π wrap, so interpolation does
                // not swing backwards.
                if (!(@as[2, 1] > @as[1, 1]))
                {
                    @as[2, 1] = @as[2, 1] + by;
                }
                if (!(@as[3, 1] > @as[2, 1]))
                {
                    @as[3, 1] = @as[3, 1] + by;
                }
                // Zenith angle that counts as rising or setting, smaller when the Moon is nearer.
                // At a distance of 60.3 it is 90.567 − 41.685/60.3 ≈ 89.876°, and bdp holds its
                // cosine.
                bdn = @do * (90.567 - 41.685 / @as[2, 3]);
                bcz = System.Math.Sin(@if * @do);
                bdo = System.Math.Cos(@if * @do);
                bdp = System.Math.Cos(bdn);
                bdq = @as[1, 1];
                bdr = @as[1, 2];
                // Scans the 24 local hours. Each pass tests the Moon's height at the start and end
                // of hour ber.
                for (ber = 0; ber <= 23; ber++)
                {
                    // bds is the day fraction at the end of the hour. The interpolation formula
                    // gives the first sample at bds 0, the second (bdu) at 0.5 and the third (bdv)
                    // at 1.
                    bds = ((double)ber + 1.0) / 24.0;
                    bdt = @as[1, 1];
                    bdu = @as[2, 1];
                    bdv = @as[3, 1];
                    bda = bdu - bdt;
                    bdw = bdv - bdu - bda;
                    bdb = bdt + bds * (2.0 * bda + bdw * (2.0 * bds - 1.0));
                    bdx = bdb;
                    bdt = @as[1, 2];
                    bdu = @as[2, 2];
                    bdv = @as[3, 2];
                    bda = bdu - bdt;
                    bdw = bdv - bdu - bda;
                    bdb = bdt + bds * (2.0 * bda + bdw * (2.0 * bds - 1.0));
                    bdy = bdb;
                    // Sidereal angle at the start of hour ber; beb is the angle one hour later.
                    bdz = bde + (double)ber * dt;
                    beb = bdz + dt;
                    // Keeps the right ascension at the end of the hour from falling below the
                    // value at its start when it crosses 2π.
                    if (bdx < bdq)
                    {
                        bdx = bdx + 6.283185307179586;
                    }
                    bea = bdz - bdq;
                    bed = beb - bdx;
                    bec = (bed + bea) / 2.0;
                    @and = (bdy + bdr) / 2.0;
                    // The start-of-hour height is computed only on the first hour. After that, bee
                    // is carried over from the previous hour's end.
                    if (ber <= 0)
                    {
                        bee = bcz * System.Math.Sin(bdr) + bdo * System.Math.Cos(bdr) * System.Math.Cos(bea) - bdp;
                    }
                    // sin(altitude) minus cos(threshold zenith angle). It is positive when the
                    // Moon is above the rising/setting line and negative below it.
                    beg = bcz * System.Math.Sin(bdy) + bdo * System.Math.Cos(bdy) * System.Math.Cos(bed) - bdp;
                    // Skips the hour when both ends are below, both are exactly 0, or both are
                    // above. So only a sign change, or one end that is exactly 0, goes on to the
                    // root search.
                    if (!(bee < 0.0) || !(beg < 0.0))
                    {
                        if (bee != 0.0 || beg != 0.0)
                        {
                            if (!(bee > 0.0) || !(beg > 0.0))
                            {
                                // Adds a mid-hour sample bef. bda, bdw and bee are then the
                                // coefficients of the quadratic through the three heights, with t
                                // in [0,1] across the hour. At t = 0.5 it returns bef.
                                bef = bcz * System.Math.Sin(@and) + bdo * System.Math.Cos(@and) * System.Math.Cos(bec) - bdp;
                                bda = 2.0 * beg - 4.0 * bef + 2.0 * bee;
                                bdw = 4.0 * bef - 3.0 * bee - beg;
                                @add = bdw * bdw - 4.0 * bda * bee;
                                // A negative discriminant means the quadratic has no real crossing
                                // this hour, so nothing is recorded.
                                if (!(@add < 0.0))
                                {
                                    @add = System.Math.Sqrt(@add);
                                    // Going from below to above within the hour marks a rising;
                                    // any other crossing is written as a setting.
                                    if (bee < 0.0 && beg > 0.0)
                                    {
                                        y = true;
                                    }
                                    // Takes the + root when it lies in [0,1] and otherwise the −
                                    // root.
                                    beh = (-bdw + @add) / (2.0 * bda);
                                    if (beh > 1.0 || beh < 0.0)
                                    {
                                        beh = (-bdw - @add) / (2.0 * bda);
                                    }
                                    // The added 1/120 hour is 30 seconds, so the floors that
                                    // follow give time rounded to the nearest minute. For example,
                                    // ber 5 and beh 0.25 give 5.2583, which becomes 05:15:30.
                                    bei = (double)ber + beh + 0.008333333333333333;
                                    bej = System.Math.Floor(bei);
                                    bek = System.Math.Floor((bei - bej) * 60.0);
                                    bel = System.Math.Floor(((bei - bej) * 60.0 - bek) * 60.0);
                                    // When more than one crossing of the same kind occurs, the
                                    // later hour overwrites the earlier result. OptCalculationMode
                                    // picks between the short and the full time format.
                                    if (y)
                                    {
                                        bes.Hour = (int)bej;
                                        bes.Minute = (int)bek;
                                        bes.Second = (int)bel;
                                        if (GlobalFunction.OptCalculationMode == false)
                                        {
                                            p = bes.TimeToStr();
                                        }
                                        else
                                        {
                                            p = bes.TimeToStrFull();
                                        }
                                        y = false;
                                    }
                                    else
                                    {
                                        bes.Hour = (int)bej;
                                        bes.Minute = (int)bek;
                                        bes.Second = (int)bel;
                                        if (GlobalFunction.OptCalculationMode == false)
                                        {
                                            x = bes.TimeToStr();
                                        }
                                        else
                                        {
                                            x = bes.TimeToStrFull();
                                        }
                                    }
                                    bem = bea + beh * (bed - bea);
                                    ben = -System.Math.Cos(@and) * System.Math.Sin(bem);
                                    beo = bdo * System.Math.Sin(@and) - bcz * System.Math.Cos(@and) * System.Math.Cos(bem);
                                    bep = System.Math.Atan(ben / beo) / @do;
                                    if (beo < 0.0)
                                    {
                                        bep = bep + 180.0;
                                    }
                                    if (bep < 0.0)
                                    {
                                        bep = bep + 360.0;
                                    }
                                    if (bep > 360.0)
                                    {
                                        bep = bep - 360.0;
                                    }
                                }
                            }
                        }
                    }
                    // Carries the end-of-hour right ascension, declination and height forward as
                    // the next hour's start values.
                    bdq = bdx;
                    bdr = bdy;
                    bee = beg;
                }
            }
            catch (Exception)
            {
                //修正履歴；2002/04/09	引数lo,laを、LatLongType型にした。
            }
        }

        /// <summary>
        /// Computes the ayanamsa in degrees for day count DayNum, stores it in
        /// GlobalFunction.ActiveSet.Dayan and returns it. AType 'L' selects the full series, '.'
        /// the linear formula, and any other value a table entry.
        /// </summary>
        public double Ayanamsa(double DayNum, char AType)
        {
            try
            {
                // AyanamsaValue is read as triples of year, month and day, giving one reference
                // date per custom ayanamsa.
                DtType[] dtAyanamsaMinYearMonthDay=new DtType[GlobalFunction.AyanamsaValue.Length/3];
                
                for (byte i = 0; i < GlobalFunction.AyanamsaValue.Length/3; i++)
                {
                    dtAyanamsaMinYearMonthDay[i].Year= GlobalFunction.AyanamsaValue[(i*3)+0];
                    dtAyanamsaMinYearMonthDay[i].Month = GlobalFunction.AyanamsaValue[(i*3) + 1];
                    dtAyanamsaMinYearMonthDay[i].Day = GlobalFunction.AyanamsaValue[(i*3) + 2];
                }
                DtType dtAyanamsaBeginDate;
                dtAyanamsaBeginDate.Day = 10;
                dtAyanamsaBeginDate.Month = 10;
                dtAyanamsaBeginDate.Year = 10;
                double dAyanamsaBaseDayan = 0;
                double dAyanamsaMonthSpan = 0;

                //■Dayanを計算する。以下B-if型

                double dAyanamsaT;
                double r1;
                double Deki;
                double Khi;
                double Khi2;
                double p, Node;
                double dAyanamsaAberration, dAyanamsaEquation, dAyanamsaNutation;
                double dMoonTerm1, dMoonTerm2, dMoonTerm3, dMoonNutation;

                // Returns 0 without touching Dayan unless Lmt1 equals 10964.
                if (GlobalFunction.Lmt1 != 10964)
                    return 0;


                if (AType == 'L')
                {
                    // T counts centuries of 36525 days. The +1 shifts DayNum's zero point one
                    // century later than the polynomial's.
                    dAyanamsaT = DayNum / 36525.0 + 1.0;

                    //▼帰線計算
                    Deki = (36000.768925) * dAyanamsaT;
                    Deki = yw(Deki, 360.0);
                    //▲帰線計算
                    
                    r1 = (279.01334444444444 + (Deki)) + 0.0003025 * dAyanamsaT * dAyanamsaT;

                    p = 281.0 + 1.719175 * dAyanamsaT + 1.63 * dAyanamsaT * dAyanamsaT / 3600.0 + 0.012 * dAyanamsaT * dAyanamsaT * dAyanamsaT / 3600.0;

                    //▼帰線計算
                    Deki = (481267.88314166665) * dAyanamsaT;
                    Deki = yw(Deki, 360.0);
                    //▲帰線計算
                    Khi = 270.0008305555556 + Deki - 4.08 * dAyanamsaT * dAyanamsaT / 3600.0 + 0.0068 * dAyanamsaT * dAyanamsaT * dAyanamsaT / 3600.0;

                    Deki = (4069.0340333333334) * dAyanamsaT;
                    // Explicit reduction into [0, 360): 4069.03 becomes 4069.03 − 11·360 = 109.03.
                    Deki = Deki - System.Math.Floor(Deki / 360.0) * 360.0;
                    
                    Khi2 = 334.0128888888889 + Deki - 0.010325 * dAyanamsaT * dAyanamsaT - 0.045 * dAyanamsaT * dAyanamsaT * dAyanamsaT / 3600.0;

                    Deki = (1934.1420083333335) * dAyanamsaT;
                    Deki = Deki - System.Math.Floor(Deki / 360.0) * 360.0;

                    Node = 259.01660833333335 - Deki + 7.48 * dAyanamsaT * dAyanamsaT / 3600.0 + 0.008000001 * dAyanamsaT * dAyanamsaT * dAyanamsaT / 3600.0;

                    r1 = 0.0174532925199433 * r1;
                    Khi = 0.0174532925199433 * Khi;
                    p = 0.0174532925199433 * p;
                    Khi2 = 0.0174532925199433 * Khi2;
                    Node = 0.0174532925199433 * Node;
                    
                    // Base value in degrees: 22.46045833 + 1.39604167·T + 1.11·T²/3600. The
                    // periodic terms are added to this at the end.
                    GlobalFunction.ActiveSet.Dayan=22.46045833333333 + 1.3960416666666666 * dAyanamsaT + 1.11 * dAyanamsaT * dAyanamsaT / 3600d;

                    dAyanamsaAberration = -(17.2327 + 0.01737 * dAyanamsaT) * System.Math.Sin(Node) + 0.2088 * System.Math.Sin(2.0 * Node);
                    dAyanamsaEquation = -1.2729 * System.Math.Sin(2.0 * r1) + 0.1261 * System.Math.Sin(r1 - p) - 0.0497 * System.Math.Sin(3.0 * r1 - p);
                    dAyanamsaNutation = 0.0214 * System.Math.Sin(r1 + p) + 0.0124 * System.Math.Sin(2.0 * r1 - Node);
                    
                    // The periodic terms are in arcseconds, so dividing by 3600 turns them into
                    // degrees before they are added.
                    Deki = (dAyanamsaAberration + dAyanamsaEquation + dAyanamsaNutation) / 3600.0;

                    dMoonTerm1 = -0.2037 * System.Math.Sin(2.0 * Khi) + 0.0675 * System.Math.Sin(Khi - Khi2) - 0.0342 * System.Math.Sin(2.0 * Khi - Node);
                    dMoonTerm2 = 0.0261 * System.Math.Sin(3.0 * Khi - Khi2) + 0.0149 * System.Math.Sin(Khi + Khi2 - 2.0 * r1);
                    dMoonTerm3 = 0.0114 * System.Math.Sin(Khi + Khi2);
                    dMoonNutation = (dMoonTerm1 + dMoonTerm2 + dMoonTerm3) / 3600.0;
                    
                    GlobalFunction.ActiveSet.Dayan = dMoonNutation + Deki + GlobalFunction.ActiveSet.Dayan;
                }
                else if (AType == '.')
                {
                    // The same base line without the T² term or any periodic terms.
                    GlobalFunction.ActiveSet.Dayan = 22.46045833 + 1.396041666 * (DayNum / 36525.0 + 1.0);
                }
                else
                {
                    //▼bil
                    int itAyanamsaIndex;
                    // Only an index above 0 uses the table. Index 0 falls through to the else
                    // branch.
                    itAyanamsaIndex = GetAyanamsaIndex(AType);
                    if (itAyanamsaIndex > 0)
                    {
                        // Linear in days from that entry's reference date: (DayNum − reference day
                        // count) × Decimalhash + Yearhash.
                        GlobalFunction.ActiveSet.Dayan = ((DayNum - this.DateToDays(dtAyanamsaMinYearMonthDay[itAyanamsaIndex])) * GlobalFunction.Decimalhash[itAyanamsaIndex] + GlobalFunction.Yearhash[itAyanamsaIndex]);
                    }
                    else
                    {
                        //▲bil
                        GlobalFunction.ActiveSet.Dayan = dAyanamsaBaseDayan + (DayNum - this.DateToDays(dtAyanamsaBeginDate)) * (dAyanamsaMonthSpan / 1314900d);
                    }
                }
            }
            catch (Exception)
            {
            }
            // After a swallowed exception this returns whatever Dayan held at the time.
            return GlobalFunction.ActiveSet.Dayan;
        }


        /// <summary>
        /// House number, 1 to 12, of planet pPlnNo counted from the ascendant sign in
        /// ActiveSet.Rasi[0]. pIncrease is passed straight to Mod.
        /// </summary>
        public int GetHousePosition(byte pPlnNo, bool pIncrease)
        {
            
            return Mod(GlobalFunction.ActiveSet.Rasi[pPlnNo], GlobalFunction.ActiveSet.Rasi[0], 12,pIncrease);
            
            
        }

        /// <summary>
        /// Same count, but it reads both signs from the caller's pRasi instead of the active set.
        /// </summary>
        public int GetHousePosition(byte pPlnNo, byte[] pRasi, bool pIncrease)
        {

            return Mod(pRasi[pPlnNo], pRasi[0], 12, pIncrease);


        }

        /// <summary>
        /// home minus to homeより何部屋目か求める
        /// </summary>
        public static int Mod(byte Forward, byte Backward, byte number,bool increase)
        {
            // Assumes sign numbers 1 to 12 and number 12. With Backward 1 and Forward 3, false
            // gives (3−1+11)%12+1 = 2 and true gives (14%12)+1 = 3. When Forward equals Backward,
            // false gives 12 and true gives 1.
            if (increase == false)//OK 計算されている型
            {
                return ((Forward - Backward + number - 1) % number) + 1;
            }
            else
            {    //OK
                return ((Forward - Backward + number) % number) + 1;
            }
        }


        /// <summary>
        /// Like Mod, but with false the count is zero-based: Forward equal to Backward gives 0, and
        /// the next sign gives 1. With true it matches Mod's true branch.
        /// </summary>
        public static int ModNew(byte Forward, byte Backward, byte number, bool increase)
        {
            if (increase == false)//OK 計算されている型
            {
                return ((Forward - Backward + number) % number);
            }
            else
            {    //OK
                return ((Forward - Backward + number) % number)+1;
            }
        }

        // 惑星が支配する星座を求める
        // Input : Planet (1=太陽 2=月 3=火星 4=水星 5=木星 6=金星 7=土星)
        // Output: 支配する星座の番号、該当しない場合は null

        public int[] Lord_of_Signs( int Planet)
        {
            // The cases use each sign number from 1 to 12 exactly once. Planet numbers outside 1
            // to 7 get null.
            switch (Planet)
            {
                case 1:
                    return new[] { 5 };
                case 2:
                    return new[] { 4 };
                case 3:
                    return new[] { 1, 8 };
                case 4:
                    return new[] { 3, 6 };
                case 5:
                    return new[] { 9, 12 };
                case 6:
                    return new[] { 2, 7 };
                case 7:
                    return new[] { 10, 11 };
                default:
                    return null;
            }
        }


        /// <summary>
        /// Turns each sign ruled by Planet into a house from Rasi[0]. For Planet 3 (signs 1 and 8),
        /// Rasi[0] 4 and pIncrease true, the result is {10, 5}. When Lord_of_Signs gives null, so
        /// does this method.
        /// </summary>
        public int[] Lord_of_House(int Planet, bool pIncrease)
        {
            int[] RasiPosition = Lord_of_Signs(Planet);
            int[] Ans = null ;
            if (RasiPosition != null)
            {
                Ans = new int[RasiPosition.Length];
                for (int i = 0; i < RasiPosition.Length; i++)
                {
                    Ans[i] = Astronomy.Mod((byte)RasiPosition[i], GlobalFunction.ActiveSet.Rasi[0], 12, pIncrease);
                }
            }
            return Ans;

        }
        /// <summary>
        /// Same as the overload above, but counts from the caller's pRasi[0].
        /// </summary>
        public int[] Lord_of_House(int Planet, byte [] pRasi, bool pIncrease)
        {
            int[] RasiPosition = Lord_of_Signs(Planet);
            int[] Ans = null;
            if (RasiPosition != null)
            {
                Ans = new int[RasiPosition.Length];
                for (int i = 0; i < RasiPosition.Length; i++)
                {
                    Ans[i] = Astronomy.Mod((byte)RasiPosition[i], pRasi[0], 12, pIncrease);
                }
            }
            return Ans;

        }

        /// <summary>
        /// Searches forward from day e for the day when body d's speed changes sign. The day goes
        /// into p and the longitude at that day into x. n is set to 0 when the speed before the
        /// change is negative and to 1 otherwise.
        /// </summary>
        internal void NextStation(byte d, double e, ref byte n, ref double p, ref double x)
        {
            int y = 0;
            int @as = 1;
            double by = 0.0;
            double @do = 0.0;
            double dt = 0.0;
            double @if = 0.0;
            double @in = 0.0;
            double @is = 0.0;
            double on = 0.0;
            double @or = 0.0;
            byte pd = d;
            p = e;
            // Coarse step size in days for each body: 15 for 4, 30 for 6, 3 for 8 and 9, 60 for 3,
            // and 90 for the rest.
            if (pd == 4)
            {
                by = 15.0;
            }
            else if (pd == 6)
            {
                by = 30.0;
            }
            else if (pd == 8 | pd == 9)
            {
                by = 3.0;
            }
            else if (pd == 3)
            {
                by = 60.0;
            }
            else
            {
                by = 90.0;
            }
            // The day count passed to PlanetCalc is offset by LahiriEpochDays. @do receives the
            // starting speed through the ref parameter.
            x = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(p + GlobalFunction.LahiriEpochDays, pd, ref @do, y, GlobalFunction.OptRahu);
            if (GlobalFunction.OptAyanamsaIndex > (byte)0)
            {
                x = x + GetAyanamsa(p) + GetNutation(p) - this.GetCustomAyanamsa(p, GlobalFunction.OptAyanamsaIndex);
            }
            dt = @do;
            on = p;
            // Steps forward by the coarse step until the speed dt at on has the opposite sign to
            // the starting speed @do. The sign change then lies between p and on.
            while ((@do * dt >= 0.0))
            {
                p = on;
                on = by + p;
                @in = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(on + GlobalFunction.LahiriEpochDays, pd, ref dt, y, GlobalFunction.OptRahu);
                if (GlobalFunction.OptAyanamsaIndex > (byte)0)
                {
                    @in = @in + GetAyanamsa(on) + GetNutation(on) - this.GetCustomAyanamsa(on, GlobalFunction.OptAyanamsaIndex);
                }
            }
            // Bisects the bracket down to 0.0001 day. The half whose ends still have opposite
            // speed signs is kept, along with its longitude and speed.
            while ((on - p > 0.0001))
            {
                @or = (p + on) / 2.0;
                @is = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(@or + GlobalFunction.LahiriEpochDays, pd, ref @if, y, GlobalFunction.OptRahu);
                if (GlobalFunction.OptAyanamsaIndex > (byte)0)
                {
                    @is = @is + GetAyanamsa(@or) + GetNutation(@or) - this.GetCustomAyanamsa(@or, GlobalFunction.OptAyanamsaIndex);
                }
                if ((@do * @if >= 0.0))
                {
                    p = @or;
                    x = @is;
                    @do = @if;
                }
                else
                {
                    on = @or;
                    @in = @is;
                    dt = @if;
                }
            }
            if ((@do < 0.0))
            {
                n = 0;
            }
            else
            {
                n = 1;
            }
            // Linear interpolation on speed. With @do 0.02 and dt −0.06 the fraction is 0.25, so p
            // moves a quarter of the way toward on.
            double @add = System.Math.Abs(@do) / (System.Math.Abs(@do) + System.Math.Abs(dt));
            p = p + (on - p) * @add;
            // This final call passes 1 as the fourth argument, where every earlier call passed 0.
            x = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(p + GlobalFunction.LahiriEpochDays, pd, ref @do, @as, GlobalFunction.OptRahu);
            if (GlobalFunction.OptAyanamsaIndex > (byte)0)
            {
                x = x + GetAyanamsa(p) + GetNutation(p) - this.GetCustomAyanamsa(p, GlobalFunction.OptAyanamsaIndex);
            }
        }

        /// <summary>
        /// Returns the boundary below d: whole degrees for e 3, 30° steps for e 0, 40/3° steps for
        /// e 1, and the larger of the two for e 2. Subtracting 1 first means a point sitting on a
        /// boundary gets the one before it.
        /// </summary>
        internal double PreviousBoundary(double d, byte e)
        {
            if (e == 3)
            {
                d = System.Math.Floor(yw(d - 1.0, 360.0));
            }
            else
            {
                d = yw(d - 1.0, 360.0);
                // n is the 13⅓° boundary and p the 30° boundary at or below d. If the yw step
                // yields 44, then n = 3·40/3 = 40 and p = 30, so e 2 picks 40.
                double n = yw((System.Convert.ToInt32(System.Math.Floor((double)(d * 3.0 / 40.0))) * 40.0 / 3.0), 360.0);
                double p = yw((System.Convert.ToInt32(System.Math.Floor((double)(d / 30.0))) * 30.0), 360.0);
                if (e == 0)
                {
                    d = p;
                }
                if (e == 1)
                {
                    d = n;
                }
                if (e == 2)
                {
                    if (n > p)
                    {
                        d = n;
                    }
                    else
                    {
                        d = p;
                    }
                }
            }
            return d;
        }

        /// <summary>
        /// Returns the boundary above d for the same e codes. Because 1 is added first, a point on
        /// a boundary, or less than 1° before one, gets the boundary after it.
        /// </summary>
        internal double NextBoundary(double d, byte e)
        {
            if (e == 3)
            {
                d = System.Math.Ceiling(yw(d + 1.0, 360.0));
            }
            else
            {
                d = yw(d + 1.0, 360.0);
                double n = yw((System.Convert.ToInt32(System.Math.Floor((double)(d * 3.0 / 40.0))) + 1.0) * 40.0 / 3.0, 360.0);
                double p = yw((System.Convert.ToInt32(System.Math.Floor((double)(d / 30.0))) + 1.0) * 30.0, 360.0);
                if (e == 0)
                {
                    d = p;
                }
                if (e == 1)
                {
                    d = n;
                }
                if (e == 2)
                {
                    // Picks whichever boundary comes first going up, allowing for a wrap. If d + 1
                    // is 44, then n = 53.33 and p = 60; n − p is negative, so it picks 53.33. A
                    // gap over 180 means p has wrapped past 360, so n comes first.
                    d = n - p;
                    if (d < 0.0 | d > 180.0)
                    {
                        d = n;
                    }
                    else
                    {
                        d = p;
                    }
                }
            }
            return d;
        }

        internal void yw(double d, double e, double n, double p, ref double x, double y, byte @as)
        {
            Astronomy by = new Astronomy();
            double @do = 0.0;
            double dt = 0.0;
            short @if ;
            double @in = 0.0;
            double @is = 0.0;
            // Starting rate in degrees per day: 1 for body 1, 13 for body 2 and 360 for body 0,
            // which is updated through AscendantAt. Bodies 8 and 9 use −0.053.
            if ((@as < 3))
            {
                if ((@as == 1))
                {
                    @in = 1.0;
                }
                if ((@as == 2))
                {
                    @in = 13.0;
                }
                if ((@as == 0))
                {
                    @in = 360.0;
                }
            }
            else if ((@as == 8 | @as == 9))
            {
                @in = -0.053;
            }
            else
            {
                // For other bodies the search starts at d, with the rate taken as the slope of
                // longitude over the span.
                x = d;
                if ((System.Math.Abs(p - e) < 180.0))
                {
                    @in = (p - e) / (n - d);
                }
                else
                {
                    // When the two longitudes differ by 180° or more, the difference is taken the
                    // short way around before being divided by the span.
                    @in = (yw(p - e + 180.0, 360.0) - 180.0) / (n - d);
                }
                // For long spans (body 3 over 90 days, body 6 over 60) the fixed rates 0.5 and 1.0
                // replace the slope.
                if ((@as == 3 & n - d > 90.0))
                {
                    @in = 0.5;
                }
                if ((@as == 6 & n - d > 60.0))
                {
                    @in = 1.0;
                }
            }
            // At most 9 correction steps. Each step divides the remaining angle by the current
            // rate to get a number of days.
            for (@if = 1;
@if <= 9;
@if ++)
            {
                // The remaining angle is taken the short way around: target 5 and current 355 give
                // −350, then +10.
                dt = y - e;
                if ((dt > 180.0))
                {
                    dt = dt - 360.0;
                }
                else if ((dt < -180.0))
                {
                    dt = dt + 360.0;
                }
                @do = dt / @in;
                // Stops once a step would be 0.00001 day or less.
                if (!(System.Math.Abs(@do) > 0.00001))
                {
                    break;
                }
                x = x + @do;
                if ((@as == 0))
                {
                    e = by.AscendantAt(x);
                }
                else
                {
                    e = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(x + GlobalFunction.LahiriEpochDays, @as, ref @is, 1, GlobalFunction.OptRahu);
                    if (GlobalFunction.OptAyanamsaIndex > (byte)0)
                    {
                        e = e + GetAyanamsa(x) + GetNutation(x) - this.GetCustomAyanamsa(x, GlobalFunction.OptAyanamsaIndex);
                    }
                    if ((@as == 8 | @as == 9))
                    {
                        @in = -0.053;
                    }
                    else
                    {
                        // The new rate is the mean of the old rate and the speed just returned
                        // through @is. This damps the jumps between steps.
                        @in = (@in + @is) / 2.0;
                    }
                }
            }
        }

        /// <summary>
        /// Same search as the yw overload above. The differences: bodies 8 and 9 use the fixed
        /// −0.053 rate only when OptRahu is false, and a guard undoes steps that make the error
        /// larger.
        /// </summary>
        internal void FindTransitTime(double d, double e, double n, double p, ref double x, double y, byte @as)
        {
            Astronomy by = new Astronomy();
            double @do = 0.0;
            double dt = 0.0;
            short @if ;
            double @in = 0.0;
            double @is = 0.0;
            if ((@as < 3))
            {
                if ((@as == 1))
                {
                    @in = 1.0;
                }
                if ((@as == 2))
                {
                    @in = 13.0;
                }
                if ((@as == 0))
                {
                    @in = 360.0;
                }
            }
            else
            {
                // With OptRahu true, bodies 8 and 9 fall through to the slope from the span, just
                // like the other planets.
                if ((GlobalFunction.OptRahu == false) & (@as == 8 | @as == 9))
                {
                    @in = -0.053;
                }
                else
                {
                    x = d;
                    if ((System.Math.Abs(p - e) < 180.0))
                    {
                        @in = (p - e) / (n - d);
                    }
                    else
                    {
                        @in = (yw(p - e + 180.0, 360.0) - 180.0) / (n - d);
                    }
                    if ((@as == 3 & n - d > 90.0))
                    {
                        @in = 0.5;
                    }
                    if ((@as == 6 & n - d > 60.0))
                    {
                        @in = 1.0;
                    }
                }
            }
            // The starting 1000 keeps the guard from firing on the first pass. on is updated only
            // in the fixed-rate node branch.
            double on = 1000.0;
            for (@if = 1;
@if <= 9;
@if ++)
            {
                dt = y - e;
                if ((dt > 180.0))
                {
                    dt = dt - 360.0;
                }
                else if ((dt < -180.0))
                {
                    dt = dt + 360.0;
                }
                // When the remaining angle grew since the last node step, this doubles the rate
                // and undoes the last step before stepping again.
                if ((System.Math.Abs(on) < System.Math.Abs(dt)))
                {
                    @in = @in * 2.0;
                    x = x - @do;
                }
                @do = dt / @in;
                if (!(System.Math.Abs(@do) > 0.00001))
                {
                    break;
                }
                x = x + @do;
                if ((@as == 0))
                {
                    e = by.AscendantAt(x);
                }
                else
                {
                    e = GlobalFunction.PlanetCalc.CalcPlanetDegreeRetro(x + GlobalFunction.LahiriEpochDays, @as, ref @is, 1, GlobalFunction.OptRahu);
                    if (GlobalFunction.OptAyanamsaIndex > (byte)0)
                    {
                        e = e + GetAyanamsa(x) + GetNutation(x) - this.GetCustomAyanamsa(x, GlobalFunction.OptAyanamsaIndex);
                    }
                    if ((GlobalFunction.OptRahu==false) & (@as == 8|  @as == 9))
                    {
                        @in = -0.053;
                        on = dt;
                    }
                    else
                    {
                        @in = (@in + @is) / 2.0;
                    }
                }
            }
        }
        /// <summary>
        /// Works out a nine-based key from the ascendant's nakshatra and degree, then saves it with
        /// the ascendant sign and 1 through DBObj.SavePredictionKeys.
        /// </summary>
        private void SaveLagnaPredictionKeys()
        {
            short d = (short)(yw((double)(int)(GlobalFunction.ActiveSet.PlanetDegree[0] * 3.0 / 10.0), 4.0) + 1.0);
            // The 0-based nakshatra gives four parts per nakshatra; d is added and the result is
            // folded into 1 to 9. With Nakshatra[0] 3 and d 3: ((2·4 + 3 − 1) % 9) + 1 = 2.
            short e = (short)(System.Math.Floor((double)((GlobalFunction.ActiveSet.Nakshatra[0] - 1) * 4 + d - 1) % 9.0) + 1.0);
            byte n =GlobalFunction.ActiveSet.Rasi[0];
            GlobalFunction.DBObj.SavePredictionKeys(e, n, (short)1);
        }

        /// <summary>
        /// Fills 13 longitudes for day MyDayNum, with the ascendant in slot 0, and their sign
        /// numbers. The results are written only to the out arrays, not to the active set.
        /// </summary>
        public void CallPlanetDegreeCalcForResearch(double MyDayNum, out double[] MyPlanetDeg, out byte[] MyPlanetRasi)
        {
            MyPlanetDeg = new double[13];
            MyPlanetRasi = new byte[13];

            // Receives the speed data from CalcDegreeWithSpeed. The values are then discarded.
            double[] dDummyPlanetDeg = new double[4];

            InitCombust();
            for (int x = 0; x < 13; x++)
            {
                if ((x == 0))
                {
                    MyPlanetDeg[0] = AscendantAt(MyDayNum);
                    if (GlobalFunction.OptAyanamsaIndex > (byte)0)
                    {
                        MyPlanetDeg[0] = MyPlanetDeg[0] + GetAyanamsa(MyDayNum) + GetNutation(MyDayNum) - GetCustomAyanamsa(MyDayNum, GlobalFunction.OptAyanamsaIndex);
                        MyPlanetDeg[0] = yw(MyPlanetDeg[0], 360.0);
                    }
                }
                else
                {
                    // Slots 8 and 9 both come from one body: body 8 when OptRahu is true, body 9
                    // when it is false. Slot 9 is that longitude minus 180° and then passed
                    // through yw with 360.
                    if (x == 8 | x == 9)
                    {
                        if (GlobalFunction.OptRahu == true)
                        {
                            if (x == 8)
                            {
                                MyPlanetDeg[x] = CalcDegreeWithSpeed((byte)8, MyDayNum, ref dDummyPlanetDeg);

                            }
                            else
                            {
                                MyPlanetDeg[x] = yw(CalcDegreeWithSpeed((byte)8, MyDayNum, ref dDummyPlanetDeg) - 180.0, 360.0);
                            }
                        }
                        else if (x == 8)
                        {
                            MyPlanetDeg[x] = CalcDegreeWithSpeed((byte)9, MyDayNum, ref dDummyPlanetDeg);
                        }
                        else
                        {
                            MyPlanetDeg[x] = yw(CalcDegreeWithSpeed((byte)9, MyDayNum, ref dDummyPlanetDeg) - 180.0, 360.0);
                        }
                    }
                    else
                    {
                        MyPlanetDeg[x] = CalcDegreeWithSpeed((byte)x, MyDayNum, ref dDummyPlanetDeg);
                    }
                    // Slots 1 to 12 always pass through yw with 360. Slot 0 does so only inside
                    // the ayanamsa branch above.
                    if (GlobalFunction.OptAyanamsaIndex > 0)
                    {
                        MyPlanetDeg[x] = MyPlanetDeg[x] + GetAyanamsa(MyDayNum) + GetNutation(MyDayNum) - GetCustomAyanamsa(MyDayNum, GlobalFunction.OptAyanamsaIndex);
                    }

                    MyPlanetDeg[x] = yw(MyPlanetDeg[x], 360.0);
                }
            }
            for (int x = 0; x < 13; x++)
            {
                // Sign number from longitude, 30° per sign: 45° gives floor(1.5) + 1 = 2.
                MyPlanetRasi[x] = (byte)(Math.Floor(MyPlanetDeg[x] / 30.0) + 1.0);
            }
        }

    }
}
