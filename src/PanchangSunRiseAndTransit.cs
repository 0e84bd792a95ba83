/*
 * Computes lunar-calendar day data from Sun and Moon longitudes: the tithi, nakshatra, yoga and
 * karana numbers at sunrise, the lunar month, paksha, adhik status, the Samvat and Saka years, and
 * the time each element ends, found by the iterative search in CalculateTransit. aln does the core
 * work and records its input degrees in aik and ail, so CallPanchangCalc reruns it only when
 * ActiveSet's Sun or Moon degree changes. CallPanchang1 repeats the same steps from the date's own
 * sunrise and keeps only end times that fall before the next sunrise. End times live in static
 * fields, so every instance sees the latest results. CallSiderialTime, CallMidHevenTime and
 * CallAscTable build sidereal-time, midheaven and ascendant tables, the latter two stepping from
 * SidTmBack by MinNextSet minutes, and CallSunRise lists ten days of sunrise and sunset.
 */
using System;
using System.Data;

namespace DallaRa
{
    public partial class Panchang
    {
        /// <summary>
        /// Sun and Moon longitudes in degrees; aln, CallPanchang1 and CalculateTransit overwrite
        /// them as they work, so after a call they hold the values at the last time searched, not
        /// at sunrise.
        /// </summary>
        public double SunDeg;

        public double MonDeg;

        public double AscDeg;

        /// <summary>
        /// Holds the value returned by astronomy.SunRise for the day in hand; the sunrise-time
        /// numbers, the weekday and the ghati counts are all measured from it.
        /// </summary>
        internal double aii;

        /// <summary>
        /// Sunrise after aii, found by CallPanchang1 by searching from aii + 1.5; end times at or
        /// after it are reported as 0.
        /// </summary>
        internal double NextSunRise;

        /// <summary>
        /// aik and ail record the ActiveSet Sun and Moon degrees that aln last ran with;
        /// CallPanchangCalc compares against them to skip recomputation.
        /// </summary>
        internal double aik;

        internal double ail;

        public double MyDaysBkp;

        /// <summary>
        /// aim, ain, aio and aip are the tithi, nakshatra, yoga and karana numbers from ActiveSet's
        /// own degrees, while TithiNo, NakshatraNo, YogaNo and KaranaNo hold the same numbers at
        /// sunrise.
        /// </summary>
        internal short aim;

        internal short ain;

        internal short aio;

        internal short aip;

        /// <summary>
        /// Runs 1 to 15 within the paksha: the 0-to-29 tithi index taken modulo 15, plus 1.
        /// </summary>
        internal short TithiNo;

        internal short NakshatraNo;

        internal short YogaNo;

        /// <summary>
        /// Karana numbers run 1 to 11 after the mapping in aln and CallPanchang1: the middle 6°
        /// slots cycle through 1 to 7, and the first and last slots give 8 to 11.
        /// </summary>
        internal short KaranaNo;

        internal short NextKaranaNo;

        /// <summary>
        /// These static fields are shared by every Panchang instance; each aln or CallPanchang1 run
        /// first seeds them with aii, then replaces them with DaysToLocalHours results.
        /// </summary>
        internal static double MoonRasiEnd;

        internal static double YogaEnd;

        internal static double NakshatraEnd;

        internal static double KaranaEnd;

        /// <summary>
        /// End of the karana after the current one; only CallPanchang1 sets it.
        /// </summary>
        internal static double aiz;

        internal static double TithiEnd;

        /// <summary>
        /// Ghati fields hold the value in transit after DaysToLocalHours minus aii, times 60; a
        /// transit 0.5 past aii gives 30.
        /// </summary>
        internal static double TithiEndGhati;

        internal static double NakshatraEndGhati;

        internal static double YogaEndGhati;

        internal static double KaranaEndGhati;

        public ushort TrDaysToAdd;

        /// <summary>
        /// When 1, the next CalculateTransit call skips its first-pass forward wrap and clears it
        /// back to 0.
        /// </summary>
        internal ushort ajf;

        internal int Samvat;

        internal int Saka;

        internal int MoonRasi;

        internal int ajj;

        internal int ajk;

        /// <summary>
        /// 1 only when the Sun is found in the same sign at two consecutive new moons, as aln and
        /// CallPanchang1 test; otherwise 0.
        /// </summary>
        internal short AdhikFlag;

        /// <summary>
        /// 1 or 2 once aln adds one to floor(tithi / 15); LunarMonth below runs 1 to 12 the same
        /// way.
        /// </summary>
        internal short Paksha;

        internal short LunarMonth;

        internal short WeekDay;

        internal short ajp;

        internal short ajq;

        /// <summary>
        /// Read with GlobalFunction.gPackageType in CalculateTransit to decide whether both bodies
        /// are recomputed on each step.
        /// </summary>
        internal byte ajr;

        public sbyte HrNextSet;

        public bool HrMinNextSetFlag;

        /// <summary>
        /// Starting sidereal time, in hours, for the midheaven and ascendant tables; CallAscTable
        /// leaves it at its last row's time.
        /// </summary>
        public double SidTmBack;

        public DtType bakDOB;

        public TmType bakTOB;

        public TmType PanchtxtTime;

        public TmType TOBForRetro;

        private int CalendarMah;

        private int CalendarTithi;

        private int CalendarSaka;

        private int CalendarSamvat;

        private int CalendarMonthDays;

        private int CalendarAdhik;

        private int CalendarPaksh;

        private double ajz;

        private int aka;

        private byte akb;

        private byte akc;

        private byte akd;

        private byte ake;

        private byte akf;

        private byte akg;

        private byte akh;

        private double aki;

        private byte akl;

        private byte akn;

        private byte akp;

        private byte akr;

        private byte akt;

        private byte akv;

        public bool FillSubEventFlag;

        private int akz;

        private double ala;

        private DataTable alb;

        public DataTable DTBinaryFile;

        private DataTable alc;

        private string[] ald;

        private string[] ale;

        private string[] alf;

        private string[] alg;

        private string[] alh;

        private AccessingBinaryFile ali;

        private DataTable alj;

        /// <summary>
        /// Minutes between rows of the midheaven and ascendant tables; each row adds MinNextSet /
        /// 60 hours, so the default 10 gives 24 rows spanning 230 minutes.
        /// </summary>
        public sbyte MinNextSet = 10;

        private double[] akj = new double[2];

        private double[] akk = new double[3];

        private double[] akm = new double[3];

        private double[] ako = new double[2];

        private double[] akq = new double[4];

        private double[] aks = new double[3];

        private double[] aku = new double[2];

        private string ClusterIds = string.Empty;

        private string alk = string.Empty;

        private string all = string.Empty;

        private string alm = string.Empty;

        internal static DtType akw = default(DtType);

        internal static DtType akx = default(DtType);

        /// <summary>
        /// Creates DTBinaryFile with a double JulDate column and int IM, IM2 and ID columns; the
        /// table starts with no rows.
        /// </summary>
        public Panchang()
        {
            this.DTBinaryFile = new DataTable();
            DataColumnCollection columns = this.DTBinaryFile.Columns;
            DataColumn[] values = new DataColumn[4]
            {
                new DataColumn("JulDate", typeof (double)),
                new DataColumn("IM", typeof (int)),
                new DataColumn("IM2", typeof (int)),
                new DataColumn("ID", typeof (int))
            };
            columns.AddRange(values);
        }

        /// <summary>
        /// Fills every calendar field for piday. Needs GlobalFunction.ActiveSet with PlanetDegree
        /// and DayNum already set, and changes GlobalFunction.Lmt1 and ActiveSet.OptSunRise as side
        /// effects. An exception is caught and ends the method, so fields set before it keep their
        /// new values.
        /// </summary>
        internal void aln(DtType piday)
        {
            try
            {
                Astronomy astronomy = new Astronomy();
                TmType noon;
                noon.Hour = 12;
                noon.Minute = 0;
                noon.Second = 0;
                // First pass uses the degrees already in ActiveSet to give aim, ain, aio and aip;
                // aik and ail remember them for the check in CallPanchangCalc.
                this.SunDeg = GlobalFunction.ActiveSet.PlanetDegree[1];
                this.MonDeg = GlobalFunction.ActiveSet.PlanetDegree[2];
                this.aik = this.SunDeg;
                this.ail = this.MonDeg;
                // A tithi spans 12° of Moon minus Sun, a nakshatra or yoga 40/3°, a karana 6°; if
                // yw returns 100 for the difference, the tithi index is 8 and the karana index 16.
                short tithi = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 12.0);
                short nakshatra = (short)Math.Floor(Astronomy.yw(this.MonDeg, 360.0) * 3.0 / 40.0);
                short yoga = (short)Math.Floor(Astronomy.yw(this.MonDeg + this.SunDeg, 360.0) * 3.0 / 40.0);
                short karana = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 6.0);
                // Sign 1 to 12 from the Moon's degree; 45° gives 2.
                this.MoonRasi = (short)Math.Floor(this.MonDeg / 30.0) + 1;
                this.aim = (short)(tithi % 15 + 1);
                this.ain = (short)(nakshatra + 1);
                this.aio = (short)(yoga + 1);
                // Karana mapping: index 0 becomes 11, indexes 57 to 59 become 8 to 10, and 1 to 56
                // cycle through 1 to 7; index 16 gives (15 % 7) + 1 = 2.
                if (karana == 0)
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
                this.aip = (short)(karana + 1);
                // Shared limit set before the sunrise call; CallPanchang1 and CallSunRise set Lmt1
                // to the same value before calling Astronomy.
                GlobalFunction.Lmt1 = 10964.0;
                GlobalFunction.ActiveSet.OptSunRise = false;
                // From here values are taken at sunrise: aii is the sunrise for ActiveSet.DayNum
                // and both degrees are recomputed for that moment.
                this.aii = astronomy.SunRise(GlobalFunction.ActiveSet.DayNum);
                noon.NumToTimeType(this.aii);
                this.SunDeg = astronomy.CalcDegreePanchang(1, this.aii);
                this.MonDeg = astronomy.CalcDegreePanchang(2, this.aii);
                tithi = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 12.0);
                nakshatra = (short)Math.Floor(Astronomy.yw(this.MonDeg, 360.0) * 3.0 / 40.0);
                yoga = (short)Math.Floor(Astronomy.yw(this.MonDeg + this.SunDeg, 360.0) * 3.0 / 40.0);
                karana = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 6.0);
                this.TithiNo = (short)(tithi % 15 + 1);
                this.NakshatraNo = (short)(nakshatra + 1);
                this.YogaNo = (short)(yoga + 1);
                if (karana == 0)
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
                // Restores the raw 0-to-59 karana index, since the mapped KaranaNo can't locate
                // the next 6° boundary.
                karana = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 6.0);
                // Wrapping into -180..180 makes the search below step back when the Moon is ahead
                // of the Sun and forward when it is just short of a new moon.
                double elongation = Astronomy.yw(this.MonDeg - this.SunDeg, 360.0);
                if (elongation > 180.0)
                {
                    elongation -= 360.0;
                }
                double newMoonTime = this.aii;
                byte iteration;
                // New-moon search at a fixed rate: each pass moves the time by elongation × 29.5 /
                // 360, so 60° moves back about 4.92, then re-measures; it stops below 0.0001° or
                // after 10 passes.
                for (iteration = 1; iteration <= 10; iteration = (byte)(iteration + 1))
                {
                    newMoonTime -= elongation * 29.5 / 360.0;
                    this.SunDeg = astronomy.CalcDegreePanchang(1, newMoonTime);
                    this.MonDeg = astronomy.CalcDegreePanchang(2, newMoonTime);
                    elongation = this.MonDeg - this.SunDeg;
                    if (elongation > 180.0)
                    {
                        elongation -= 360.0;
                    }
                    else if (elongation < -180.0)
                    {
                        elongation += 360.0;
                    }
                    if (Math.Abs(elongation) < 0.0001)
                    {
                        break;
                    }
                }
                // From here elongation is reused as the Sun's sign index, 0 to 11, at that new
                // moon.
                elongation = Math.Floor(this.SunDeg / 30.0);
                this.AdhikFlag = 0;
                double sunInSign = this.SunDeg - elongation * 30.0;
                // The previous new moon is searched only when the Sun is past 27° in its sign at
                // this one.
                if (sunInSign > 27.0)
                {
                    // Starting at 360 makes the first step go back a full 29.5, near the previous
                    // new moon, which the loop then refines.
                    double nextElongation = 360.0;
                    iteration = 1;
                    while (iteration <= 10)
                    {
                        newMoonTime -= nextElongation * 29.5 / 360.0;
                        this.SunDeg = astronomy.CalcDegreePanchang(1, newMoonTime);
                        this.MonDeg = astronomy.CalcDegreePanchang(2, newMoonTime);
                        nextElongation = this.MonDeg - this.SunDeg;
                        if (nextElongation > 180.0)
                        {
                            nextElongation = nextElongation - 360.0;
                        }
                        else if (nextElongation < -180.0)
                        {
                            nextElongation += 360.0;
                        }
                        if (Math.Abs(nextElongation) < 0.0001)
                        {
                            break;
                        }
                        iteration = (byte)(iteration + 1);
                    }
                    nextElongation = Math.Floor(this.SunDeg / 30.0);
                    // The same Sun sign at both new moons marks the month as adhik.
                    if (elongation == nextElongation)
                    {
                        this.AdhikFlag = 1;
                    }
                }
                // Tithi 0 to 14 gives Paksha 0 and 15 to 29 gives 1, before the increment below.
                this.Paksha = (short)Math.Floor(tithi / 15.0);
                // Lunar month is one past the Sun's sign at the new moon: sign 11 gives 0 here and
                // 1 after the increment.
                this.LunarMonth = (short)((elongation + 1.0) % 12.0);
                short month = (short)piday.Month;
                // Samvat is the Gregorian year + 57, less one in Gregorian months 1 to 5 when the
                // still 0-based lunar month is past 6, and less one in the second paksha of month
                // 0 unless it is adhik; March 2024 with lunar month 9 gives 2080 and Saka 1945.
                this.Samvat = (int)piday.Year + 57;
                if (month < 6 && this.LunarMonth > 6)
                {
                    this.Samvat--;
                }
                if (this.LunarMonth == 0 && this.Paksha == 1)
                {
                    this.Samvat--;
                }
                if (this.LunarMonth == 0 && this.Paksha == 1 && this.AdhikFlag == 1)
                {
                    this.Samvat++;
                }
                this.LunarMonth++;
                this.Paksha++;
                this.Saka = this.Samvat - 135;
                // Weekday from aii adjusted by the zone; the same expression with DayNum fills
                // slot 8 in CallPanchangCalc.
                this.WeekDay = (short)Astronomy.yw((this.aii + GlobalFunction.ActiveSet.dZone / 360.0) - 1.0, 7.0);
                // Every end-time search starts from sunrise; the Moon sign search starts 1E-05
                // earlier.
                Panchang.TithiEnd = this.aii;
                Panchang.NakshatraEnd = this.aii;
                Panchang.YogaEnd = this.aii;
                Panchang.KaranaEnd = this.aii;
                Panchang.MoonRasiEnd = this.aii - 1E-05;
                // Target is the next tithi boundary in degrees: index 8 aims at 9 × 12 = 108° of
                // elongation when yw leaves 9 as it is; Pno 3 follows Moon minus Sun, searching
                // forward.
                double target = Astronomy.yw(tithi + 1, 30.0);
                double transit = this.CalculateTransit(Panchang.TithiEnd, target * 12.0, 3, 1);
                Panchang.TithiEnd = Panchang.DaysToLocalHours(ref transit);
                Panchang.TithiEndGhati = (transit - this.aii) * 60.0;
                // Nakshatra and yoga boundaries are multiples of 40/3°; Pno 2 follows the Moon
                // alone and Pno 4 the Moon-plus-Sun sum.
                target = Astronomy.yw(nakshatra + 1, 27.0);
                transit = this.CalculateTransit(Panchang.NakshatraEnd, target * 40.0 / 3.0, 2, 1);
                Panchang.NakshatraEnd = Panchang.DaysToLocalHours(ref transit);
                Panchang.NakshatraEndGhati = (transit - this.aii) * 60.0;
                target = Astronomy.yw(yoga + 1, 27.0);
                transit = this.CalculateTransit(Panchang.YogaEnd, target * 40.0 / 3.0, 4, 1);
                Panchang.YogaEnd = Panchang.DaysToLocalHours(ref transit);
                Panchang.YogaEndGhati = (transit - this.aii) * 60.0;
                // Karana uses the raw index restored above, with 60 slots of 6°.
                target = Astronomy.yw(karana + 1, 60.0);
                transit = this.CalculateTransit(Panchang.KaranaEnd, target * 6.0, 3, 1);
                Panchang.KaranaEnd = Panchang.DaysToLocalHours(ref transit);
                Panchang.KaranaEndGhati = (transit - this.aii) * 60.0;
                // MoonRasi is 1-based, so it already names the next sign's start; sign 3 aims at
                // 90°.
                target = Astronomy.yw(this.MoonRasi, 12.0);
                transit = this.CalculateTransit(Panchang.MoonRasiEnd, target * 30.0, 2, 1);
                Panchang.MoonRasiEnd = Panchang.DaysToLocalHours(ref transit);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finds when a body or combination reaches EndDegree, starting at MyDateTime, and returns
        /// the time found. Pno selects what is measured: 1 Sun, 2 Moon, 3 Moon minus Sun, 4 Moon
        /// plus Sun; Dir 1 searches forward and -1 backward. It overwrites SunDeg and MonDeg, and
        /// on an exception returns the time reached so far.
        /// </summary>
        public double CalculateTransit(double MyDateTime, double EndDegree, short Pno, short Dir)
        {
            try
            {
                Astronomy astronomy = new Astronomy();
                double step = 0.0;
                double delta = 0.0;
                short pass = 0;
                double rate = 0.0;
                pass = 0;
                // A pending ajf starts pass at 1, so the first step already uses the signed
                // nearest gap; clearing it makes it apply to one call only.
                if (this.ajf == 1)
                {
                    pass = 1;
                    this.ajf = 0;
                }
                this.SunDeg = astronomy.CalcDegreePanchang(1, MyDateTime);
                // For Pno 1 the Moon is not needed and MonDeg keeps its earlier value.
                if (Pno != 1)
                {
                    this.MonDeg = astronomy.CalcDegreePanchang(2, MyDateTime);
                }
                // Each rate turns a degree gap into a time step for its Pno; any other Pno leaves
                // rate and step at 0, so the loop ends at once and MyDateTime comes back
                // unchanged.
                if (Pno == 1)
                {
                    rate = 1.0145616666666668;
                }
                else if (Pno == 2)
                {
                    rate = 0.07589350416666667;
                }
                else if (Pno == 3)
                {
                    rate = 0.08203055555555555;
                }
                else if (Pno == 4)
                {
                    rate = 0.07055555555555555;
                }
                // At most 9 passes, each measuring the gap to EndDegree, moving the time and
                // re-measuring.
                for (short iteration = 1; iteration < 10; iteration++)
                {
                    pass = (short)(pass + 1);
                    if (Pno == 3)
                    {
                        // After the first pass the gap is signed and wrapped into -180..180 so an
                        // overshoot steps back; a 108° target with 110° measured gives -2 × rate.
                        if (pass >= 2)
                        {
                            delta = EndDegree - Astronomy.yw(this.MonDeg - this.SunDeg, 360.0);
                            if (delta > 180.0)
                            {
                                delta -= 360.0;
                            }
                            else if (delta < -180.0)
                            {
                                delta = 360.0 + delta;
                            }
                            step = delta * rate;
                        }
                        else
                        {
                            // First pass takes the gap in the forward direction; it is scaled
                            // below.
                            step = Astronomy.yw(EndDegree - Astronomy.yw(this.MonDeg - this.SunDeg, 360.0), 360.0);
                        }
                    }
                    else if (Pno == 4)
                    {
                        if (pass >= 2)
                        {
                            delta = EndDegree - Astronomy.yw(this.MonDeg + this.SunDeg, 360.0);
                            if (delta > 180.0)
                            {
                                delta -= 360.0;
                            }
                            else if (delta < -180.0)
                            {
                                delta = 360.0 + delta;
                            }
                            step = delta * rate;
                        }
                        else
                        {
                            step = Astronomy.yw(EndDegree - Astronomy.yw(this.MonDeg + this.SunDeg, 360.0), 360.0);
                        }
                    }
                    else if (Pno == 2)
                    {
                        if (pass >= 2)
                        {
                            delta = EndDegree - this.MonDeg;
                            if (delta > 180.0)
                            {
                                delta -= 360.0;
                            }
                            else if (delta < -180.0)
                            {
                                delta = 360.0 + delta;
                            }
                            step = delta * rate;
                        }
                        else
                        {
                            step = Astronomy.yw(EndDegree - this.MonDeg, 360.0);
                        }
                    }
                    else if (Pno == 1)
                    {
                        if (pass >= 2)
                        {
                            delta = EndDegree - this.SunDeg;
                            if (delta > 180.0)
                            {
                                delta -= 360.0;
                            }
                            else if (delta < -180.0)
                            {
                                delta = 360.0 + delta;
                            }
                            step = delta * rate;
                        }
                        else
                        {
                            step = Astronomy.yw(EndDegree - this.SunDeg, 360.0);
                        }
                    }
                    // First-step scaling: Dir -1 uses 360 minus the forward gap, negated, to go
                    // backward, so a forward gap of 300° becomes -60 × rate. A nonzero
                    // ActiveSet.Tr360 replaces the first step with Tr360 × rate in direction Dir.
                    if (pass == 1)
                    {
                        if (Dir == -1)
                        {
                            step = (360.0 - step) * rate * -1.0;
                        }
                        else
                        {
                            step *= rate;
                        }
                        if (GlobalFunction.ActiveSet.Tr360 != 0.0)
                        {
                            step = GlobalFunction.ActiveSet.Tr360 * rate * (double)Dir;
                        }
                    }
                    // Ends once the step is 1E-05 or smaller in size.
                    if (!(Math.Abs(step) > 1E-05))
                    {
                        break;
                    }
                    MyDateTime += step;
                    // Recomputes only the body Pno needs, except with gPackageType 8 and ajr 3,
                    // when both are refreshed.
                    if (Pno != 2 || (GlobalFunction.gPackageType == 8 && this.ajr == 3))
                    {
                        this.SunDeg = astronomy.CalcDegreePanchang(1, MyDateTime);
                    }
                    if (Pno != 1 || (GlobalFunction.gPackageType == 8 && this.ajr == 3))
                    {
                        this.MonDeg = astronomy.CalcDegreePanchang(2, MyDateTime);
                    }
                }
            }
            catch (Exception)
            {
            }
            return MyDateTime;
        }

        /// <summary>
        /// Returns 18 values for piday, rerunning aln only when ActiveSet's Sun or Moon degree
        /// differs from those aln last used. Slots: 0 Samvat, 1 Saka (as absolute values), 2 lunar
        /// month 0-11, 3 paksha 0-1, 4 tithi 1-15, 5 tithi end, 6 aim, 7 weekday at sunrise, 8
        /// weekday from DayNum, then nakshatra, its end and ain (9-11), yoga, end and aio (12-14),
        /// karana, end and aip (15-17). On an exception the slots not yet filled stay 0.
        /// </summary>
        public void CallPanchangCalc(DtType piday, out double[] pPanchangArray)
        {
            pPanchangArray = new double[18];
            try
            {
                // Exact double comparison: any change in either degree, however small, triggers a
                // rerun.
                if (this.aik != GlobalFunction.ActiveSet.PlanetDegree[1] ||
                    this.ail != GlobalFunction.ActiveSet.PlanetDegree[2])
                {
                    this.aln(piday);
                }
                pPanchangArray[0] = (double)Math.Abs((decimal)this.Samvat);
                pPanchangArray[1] = (double)Math.Abs((decimal)this.Saka);
                pPanchangArray[2] = (double)(this.LunarMonth - 1);
                pPanchangArray[3] = (double)(this.Paksha - 1);
                pPanchangArray[4] = (double)this.TithiNo;
                pPanchangArray[5] = Panchang.TithiEnd;
                pPanchangArray[6] = (double)this.aim;
                pPanchangArray[7] = (double)this.WeekDay;
                pPanchangArray[8] = (short)Astronomy.yw(GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
                pPanchangArray[9] = (double)(this.NakshatraNo - 1);
                pPanchangArray[10] = Panchang.NakshatraEnd;
                pPanchangArray[11] = (double)(this.ain - 1);
                pPanchangArray[12] = (double)(this.YogaNo - 1);
                pPanchangArray[13] = Panchang.YogaEnd;
                pPanchangArray[14] = (double)(this.aio - 1);
                pPanchangArray[15] = (double)(this.KaranaNo - 1);
                pPanchangArray[16] = Panchang.KaranaEnd;
                pPanchangArray[17] = (double)(this.aip - 1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same 18 slots as the other overload, plus the tithi, nakshatra, yoga and karana end
        /// times in ghati, measured from aii as aln stores them.
        /// </summary>
        public void CallPanchangCalc(DtType piday, out double[] pPanchangArray, out double[] pEndingGhati)
        {
            pPanchangArray = new double[18];
            pEndingGhati = new double[4];
            try
            {
                if (this.aik != GlobalFunction.ActiveSet.PlanetDegree[1] ||
                    this.ail != GlobalFunction.ActiveSet.PlanetDegree[2])
                {
                    this.aln(piday);
                }
                pPanchangArray[0] = (double)Math.Abs((decimal)this.Samvat);
                pPanchangArray[1] = (double)Math.Abs((decimal)this.Saka);
                pPanchangArray[2] = (double)(this.LunarMonth - 1);
                pPanchangArray[3] = (double)(this.Paksha - 1);
                pPanchangArray[4] = (double)this.TithiNo;
                pPanchangArray[5] = Panchang.TithiEnd;
                pPanchangArray[6] = (double)this.aim;
                pPanchangArray[7] = (double)this.WeekDay;
                pPanchangArray[8] = (short)Astronomy.yw(GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
                pPanchangArray[9] = (double)(this.NakshatraNo - 1);
                pPanchangArray[10] = Panchang.NakshatraEnd;
                pPanchangArray[11] = (double)(this.ain - 1);
                pPanchangArray[12] = (double)(this.YogaNo - 1);
                pPanchangArray[13] = Panchang.YogaEnd;
                pPanchangArray[14] = (double)(this.aio - 1);
                pPanchangArray[15] = (double)(this.KaranaNo - 1);
                pPanchangArray[16] = Panchang.KaranaEnd;
                pPanchangArray[17] = (double)(this.aip - 1);
                pEndingGhati[0] = Panchang.TithiEndGhati;
                pEndingGhati[1] = Panchang.NakshatraEndGhati;
                pEndingGhati[2] = Panchang.YogaEndGhati;
                pEndingGhati[3] = Panchang.KaranaEndGhati;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills 12 days from piday with three sidereal times in hours: at local midnight (pVal1),
        /// noon (pVal2) and ActiveSet.TOB (pVal3), each a linear function of the day count shifted
        /// by longitude minus zone over 15 plus TCor. pDates gets each day-of-month. Sets
        /// GlobalFunction.Lmt and Lmt1 first.
        /// </summary>
        public void CallSiderialTime(DtType piday, out string[] pDates, out double[] pVal1, out double[] pVal2, out double[] pVal3)
        {
            Astronomy astronomy = new Astronomy();
            double days = 0.0;
            double midnightDays = 0.0;
            double noonDays = 0.0;
            TmType birthTime = GlobalFunction.ActiveSet.TOB;
            pDates = new string[12];
            pVal1 = new double[12];
            pVal2 = new double[12];
            pVal3 = new double[12];
            GlobalFunction.Lmt = 12964.0;
            GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000.0;
            days = astronomy.Days(piday, birthTime);
            // Backing out the birth time gives the midnight day count; noon is half a day later,
            // so all three series share one base.
            midnightDays = days - birthTime.StrToDec() / 24.0;
            noonDays = midnightDays + 0.5;
            byte index = 0;
            while ((int)index < 12)
            {
                // The day count advances per row only through index + 1; piday is advanced just
                // for the pDates labels.
                pDates[(int)index] = piday.Day.ToString();
                double localOffset = (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + GlobalFunction.ActiveSet.TCor;
                pVal1[(int)index] = Astronomy.yw((midnightDays + (double)index + 1.0) / 365.2422 * 24.0 - 17.401211 + localOffset, 24.0);
                // Noon adds 12 hours to the offset; the birth-time series adds the TOB hours
                // instead.
                localOffset = 12.0 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + GlobalFunction.ActiveSet.TCor;
                pVal2[(int)index] = Astronomy.yw((noonDays + (double)index + 1.0) / 365.2422 * 24.0 - 17.401211 + localOffset, 24.0);
                localOffset = (double)birthTime.Hour + (double)birthTime.Minute / 60.0 + (double)birthTime.Second / 3600.0 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + GlobalFunction.ActiveSet.TCor;
                pVal3[(int)index] = Astronomy.yw((days + (double)index + 1.0) / 365.2422 * 24.0 - 17.401211 + localOffset, 24.0);
                piday = astronomy.AddDays(piday, 1);
                index = (byte)(index + 1);
            }
        }

        /// <summary>
        /// Builds 24 rows of sidereal time (hours) and sidereal midheaven longitude starting from
        /// SidTmBack, each row MinNextSet minutes after the last; the 2 × 12 loops fill index row ×
        /// 12 + column. Unlike CallAscTable it leaves SidTmBack unchanged.
        /// </summary>
        public void CallMidHevenTime(DtType piday, out double[] pSidTime, out double[] pDeg)
        {
            pSidTime = new double[24];
            pDeg = new double[24];
            Astronomy astronomy = new Astronomy();
            double days = 0.0;
            double centuries = 0.0;
            double siderealTime = 0.0;
            TmType midnight = new TmType();
            GlobalFunction.Lmt = 12964.0;
            GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000.0;
            days = astronomy.Days(piday, midnight);
            siderealTime = this.SidTmBack;
            byte row = 0;
            while ((int)row < 2)
            {
                byte column = 0;
                while ((int)column < 12)
                {
                    siderealTime = Astronomy.yw(siderealTime, 24.0);
                    pSidTime[row * 12 + column] = siderealTime;
                    // Sidereal time × 15 is the meridian's right ascension in degrees; the
                    // longitude is atan(tan RA / cos obliquity), and since atan returns only
                    // -90..90, 180 is added when RA lies between 90 and 270.
                    double rightAscension = siderealTime * 15.0;
                    double raRadians = rightAscension * 0.0174532925199433;
                    // days is fixed for the call, so centuries and obliquity are the same for
                    // every row.
                    centuries = days / 36525.0 + 1.0;
                    double obliquity = 23.4522944 - 0.0130125 * centuries;
                    double longitude = Math.Atan(Math.Tan(raRadians) / Math.Cos(obliquity * 0.0174532925199433)) * 57.2957795130824;
                    if (rightAscension > 90.0 && rightAscension < 270.0)
                    {
                        longitude += 180.0;
                    }
                    double ayanamsa = 0.0;
                    // A positive OptAyanamsaIndex selects a custom ayanamsa; otherwise the default
                    // ayanamsa plus nutation is subtracted.
                    if (GlobalFunction.OptAyanamsaIndex > 0)
                    {
                        ayanamsa = astronomy.GetCustomAyanamsa(days, GlobalFunction.OptAyanamsaIndex);
                    }
                    else
                    {
                        ayanamsa = astronomy.GetAyanamsa(days) + astronomy.GetNutation(days);
                    }
                    pDeg[row * 12 + column] = Astronomy.yw(longitude - ayanamsa, 360.0);
                    // One minute is 1/60 hour, so MinNextSet 10 adds about 0.1667 hours per row.
                    siderealTime += 0.016666666666666666 * (double)this.MinNextSet;
                    column = (byte)(column + 1);
                }
                row = (byte)(row + 1);
            }
        }

        /// <summary>
        /// Builds 24 rows of sidereal time and sidereal ascendant longitude, stepping MinNextSet
        /// minutes from SidTmBack and using ActiveSet.dLatitude. After each row SidTmBack is set to
        /// that row's time, so a later call to either table starts by repeating this call's last
        /// row.
        /// </summary>
        public void CallAscTable(DtType piday, out double[] pSidTime, out double[] pDeg)
        {
            pSidTime = new double[24];
            pDeg = new double[24];
            Astronomy astronomy = new Astronomy();
            double days = 0.0;
            double centuries = 0.0;
            double siderealTime = 0.0;
            TmType midnight = new TmType();
            GlobalFunction.Lmt = 12964.0;
            GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000.0;
            days = astronomy.Days(piday, midnight);
            siderealTime = this.SidTmBack;
            double eastPointLongitude = 0.0;
            byte row = 0;
            while ((int)row < 2)
            {
                byte column = 0;
                while ((int)column < 12)
                {
                    siderealTime = Astronomy.yw(siderealTime, 24.0);
                    pSidTime[row * 12 + column] = siderealTime;
                    double ramcDegrees = siderealTime * 15.0;
                    centuries = days / 36525.0 + 1.0;
                    double obliquity = 23.4522944 - 0.0130125 * centuries;
                    double latitudeRadians = GlobalFunction.ActiveSet.dLatitude * 0.0174532925199433;
                    // The point 90° past the meridian has ecliptic longitude atan(tan E × cos
                    // obliquity), in radians; π is added for E from 90 up to 270 to put it in the
                    // right quadrant.
                    double eastPoint = ramcDegrees + 90.0;
                    eastPointLongitude = Math.Atan(Math.Tan(eastPoint * 0.0174532925199433) * Math.Cos(obliquity * 0.0174532925199433));
                    if (eastPoint >= 90.0 && eastPoint < 270.0)
                    {
                        eastPointLongitude += 3.141592653589793;
                    }
                    // Declination and the angle below are arcsines written as atan(x / sqrt(1 -
                    // x²)); the correction atan(sin dec × tan(angle + latitude)) is added to the
                    // east-point longitude before conversion to degrees and removal of ayanamsa.
                    double sinDeclination = Math.Sin(eastPoint * 0.0174532925199433) * Math.Sin(obliquity * 0.0174532925199433);
                    double declination = Math.Atan(sinDeclination / Math.Sqrt(1.0 - sinDeclination * sinDeclination));
                    double sinAngle = Math.Sin(obliquity * 0.0174532925199433) * Math.Cos(eastPointLongitude);
                    double angle = Math.Atan(sinAngle / Math.Sqrt(1.0 - sinAngle * sinAngle));
                    double correction = Math.Atan(Math.Sin(declination) * Math.Tan(angle + latitudeRadians));
                    double ayanamsa = 0.0;
                    if (GlobalFunction.OptAyanamsaIndex > 0)
                    {
                        ayanamsa = astronomy.GetCustomAyanamsa(days, GlobalFunction.OptAyanamsaIndex);
                    }
                    else
                    {
                        ayanamsa = astronomy.GetAyanamsa(days) + astronomy.GetNutation(days);
                    }
                    pDeg[row * 12 + column] = Astronomy.yw((eastPointLongitude + correction) * 57.2957795130824 - ayanamsa, 360.0);
                    // Saved before the increment, so SidTmBack ends equal to row 24's time.
                    this.SidTmBack = siderealTime;
                    siderealTime += 0.016666666666666666 * (double)this.MinNextSet;
                    column = (byte)(column + 1);
                }
                row = (byte)(row + 1);
            }
        }

        /// <summary>
        /// Computes the panchang for piday from that date's own sunrise, not from ActiveSet
        /// degrees. pVal1 (11 shorts) gets Samvat, Saka, lunar month, paksha, tithi, weekday,
        /// nakshatra, yoga, karana, next karana and Moon sign; pTithi (12 doubles) gets end times,
        /// sunrise, sunset and day length. On an exception the outputs may stay null or partly
        /// filled.
        /// </summary>
        public void CallPanchang1(DtType piday, out short[] pVal1, out double[] pTithi, out string pMoonRise, out string pMoonSet)
        {
            pVal1 = null;
            pTithi = null;
            pMoonRise = string.Empty;
            pMoonSet = string.Empty;
            try
            {
                Astronomy astronomy = new Astronomy();
                short karana;
                short iteration;
                double sunRise;
                double sunSet;
                double work;
                // Copies TOB, then forces 12:00:00 so the day count is for noon of piday.
                TmType noon = GlobalFunction.ActiveSet.TOB;
                GlobalFunction.ActiveSet.OptSunRise = false;
                noon.Hour = 12;
                noon.Minute = 0;
                noon.Second = 0;
                GlobalFunction.Lmt1 = 10964.0;
                double dayTime = astronomy.Days(piday, noon);
                // aii is the sunrise found from that noon; sunRise is recomputed from aii itself,
                // and NextSunRise searches from 1.5 after aii for the following one.
                this.aii = astronomy.SunRise(dayTime);
                sunRise = astronomy.SunRise(this.aii);
                this.NextSunRise = astronomy.SunRise(this.aii + 1.5);
                sunSet = astronomy.SunSet(this.aii);
                this.SunDeg = astronomy.CalcDegreePanchang(1, this.aii);
                this.MonDeg = astronomy.CalcDegreePanchang(2, this.aii);
                short tithi = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 12.0);
                short nakshatra = (short)Math.Floor(Astronomy.yw(this.MonDeg, 360.0) * 3.0 / 40.0);
                short yoga = (short)Math.Floor(Astronomy.yw(this.MonDeg + this.SunDeg, 360.0) * 3.0 / 40.0);
                karana = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 6.0);
                this.TithiNo = (short)(tithi % 15 + 1);
                this.NakshatraNo = (short)(nakshatra + 1);
                this.YogaNo = (short)(yoga + 1);
                this.MoonRasi = (short)Math.Floor(this.MonDeg / 30.0) + 1;
                if (karana == 0)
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
                // Next karana: the raw 6° slot plus one, wrapped at 60, mapped the same way; slot
                // 59 wraps to 0 and becomes 11.
                karana = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 6.0);
                karana = (short)((karana + 1) % 60);
                if (karana == 0)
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
                this.NextKaranaNo = (short)(karana + 1);
                // Raw slot restored for the boundary searches below.
                karana = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 6.0);
                work = Astronomy.yw(this.MonDeg - this.SunDeg, 360.0);
                if (work > 180.0)
                {
                    work -= 360.0;
                }
                // Same new-moon and adhik search as aln, with work as the elongation and then as
                // the Sun's sign index.
                dayTime = this.aii;
                for (iteration = 1; iteration <= 10; iteration = (short)(iteration + 1))
                {
                    dayTime -= work * 29.5 / 360.0;
                    this.SunDeg = astronomy.CalcDegreePanchang(1, dayTime);
                    this.MonDeg = astronomy.CalcDegreePanchang(2, dayTime);
                    work = this.MonDeg - this.SunDeg;
                    if (work > 180.0)
                    {
                        work -= 360.0;
                    }
                    else if (work < -180.0)
                    {
                        work += 360.0;
                    }
                    if (Math.Abs(work) < 0.0001)
                    {
                        break;
                    }
                }
                work = Math.Floor(this.SunDeg / 30.0);
                this.AdhikFlag = 0;
                double sunInSign = this.SunDeg - work * 30.0;
                if (sunInSign > 27.0)
                {
                    double nextElongation = 360.0;
                    for (iteration = 1; iteration <= 10; iteration = (short)(iteration + 1))
                    {
                        dayTime -= nextElongation * 29.5 / 360.0;
                        this.SunDeg = astronomy.CalcDegreePanchang(1, dayTime);
                        this.MonDeg = astronomy.CalcDegreePanchang(2, dayTime);
                        nextElongation = this.MonDeg - this.SunDeg;
                        if (nextElongation > 180.0)
                        {
                            nextElongation = nextElongation - 360.0;
                        }
                        else if (nextElongation < -180.0)
                        {
                            nextElongation += 360.0;
                        }
                        if (Math.Abs(nextElongation) < 0.0001)
                        {
                            break;
                        }
                    }
                    nextElongation = Math.Floor(this.SunDeg / 30.0);
                    if (work == nextElongation)
                    {
                        this.AdhikFlag = 1;
                    }
                }
                this.Paksha = (short)Math.Floor(tithi / 15.0);
                this.LunarMonth = (short)((work + 1.0) % 12.0);
                short month = (short)piday.Month;
                this.Samvat = (int)piday.Year + 57;
                if (month < 6 && this.LunarMonth > 6)
                {
                    this.Samvat--;
                }
                if (this.LunarMonth == 0 && this.Paksha == 1)
                {
                    this.Samvat--;
                }
                if (this.LunarMonth == 0 && this.Paksha == 1 && this.AdhikFlag == 1)
                {
                    this.Samvat++;
                }
                this.LunarMonth++;
                this.Paksha++;
                this.Saka = this.Samvat - 135;
                GlobalFunction.ActiveSet.OptSunRise = false;
                // Day length as the TimeNum of sunset minus that of sunrise.
                double dayLength = astronomy.TimeNum(sunSet) - astronomy.TimeNum(sunRise);
                pVal1 = new short[11];
                pTithi = new double[12];
                pMoonRise = string.Empty;
                pMoonSet = string.Empty;
                pVal1[0] = (short)Math.Abs(this.Samvat);
                pVal1[1] = (short)Math.Abs(this.Saka);
                pVal1[2] = (short)(this.LunarMonth - 1);
                pVal1[3] = (short)(this.Paksha - 1);
                pVal1[4] = this.TithiNo;
                astronomy.Days(piday, noon);
                this.WeekDay = (short)Astronomy.yw((this.aii + GlobalFunction.ActiveSet.dZone / 360.0) - 1.0, 7.0);
                Panchang.TithiEnd = this.aii;
                Panchang.NakshatraEnd = this.aii;
                Panchang.YogaEnd = this.aii;
                Panchang.KaranaEnd = this.aii;
                Panchang.MoonRasiEnd = this.aii - 1E-05;
                double target = Astronomy.yw(tithi + 1, 30.0);
                work = this.CalculateTransit(Panchang.TithiEnd, target * 12.0, 3, 1);
                Panchang.TithiEnd = Panchang.DaysToLocalHours(ref work);
                // Only end times before the next sunrise are kept, after AdjustEndHour; later ones
                // are reported as 0.
                if (work < this.NextSunRise)
                {
                    this.AdjustEndHour(ref Panchang.TithiEnd);
                    pTithi[0] = Panchang.TithiEnd;
                }
                else
                {
                    pTithi[0] = 0.0;
                }
                pTithi[1] = sunRise;
                pTithi[2] = sunSet;
                pVal1[5] = this.WeekDay;
                pTithi[3] = dayLength;
                target = Astronomy.yw(nakshatra + 1, 27.0);
                work = this.CalculateTransit(Panchang.NakshatraEnd, target * 40.0 / 3.0, 2, 1);
                Panchang.NakshatraEnd = Panchang.DaysToLocalHours(ref work);
                // Moon rise and set come back as strings from MoonRiseSet for ActiveSet's latitude
                // and longitude.
                astronomy.MoonRiseSet(GlobalFunction.ActiveSet.Latitude, GlobalFunction.ActiveSet.Longitude, piday, ref pMoonRise, ref pMoonSet);
                pVal1[6] = (short)(this.NakshatraNo - 1);
                if (work < this.NextSunRise)
                {
                    this.AdjustEndHour(ref Panchang.NakshatraEnd);
                    pTithi[4] = Panchang.NakshatraEnd;
                }
                else
                {
                    pTithi[4] = 0.0;
                }
                target = Astronomy.yw(yoga + 1, 27.0);
                work = this.CalculateTransit(Panchang.YogaEnd, target * 40.0 / 3.0, 4, 1);
                Panchang.YogaEnd = Panchang.DaysToLocalHours(ref work);
                pVal1[7] = (short)(this.YogaNo - 1);
                if (work < this.NextSunRise)
                {
                    this.AdjustEndHour(ref Panchang.YogaEnd);
                    pTithi[5] = Panchang.YogaEnd;
                }
                else
                {
                    pTithi[5] = 0.0;
                }
                target = Astronomy.yw(karana + 1, 60.0);
                work = this.CalculateTransit(Panchang.KaranaEnd, target * 6.0, 3, 1);
                Panchang.KaranaEnd = Panchang.DaysToLocalHours(ref work);
                pVal1[8] = (short)(this.KaranaNo - 1);
                if (work < this.NextSunRise)
                {
                    this.AdjustEndHour(ref Panchang.KaranaEnd);
                    pTithi[6] = Panchang.KaranaEnd;
                }
                else
                {
                    pTithi[6] = 0.0;
                }
                // The following karana's end is searched from work, as left after the current
                // karana's search, aiming at the slot two past the raw index; slot 16 aims at 18 ×
                // 6 = 108° when yw leaves 18 as it is.
                target = Astronomy.yw(karana + 2, 60.0);
                work = this.CalculateTransit(work, target * 6.0, 3, 1);
                Panchang.aiz = Panchang.DaysToLocalHours(ref work);
                pVal1[9] = (short)(this.NextKaranaNo - 1);
                if (work < this.NextSunRise)
                {
                    this.AdjustEndHour(ref Panchang.aiz);
                    pTithi[7] = Panchang.aiz;
                }
                else
                {
                    pTithi[7] = 0.0;
                }
                target = Astronomy.yw(this.MoonRasi, 12.0);
                work = this.CalculateTransit(Panchang.MoonRasiEnd, target * 30.0, 2, 1);
                Panchang.MoonRasiEnd = Panchang.DaysToLocalHours(ref work);
                // If the Moon leaves its sign before next sunrise the next sign is reported
                // 0-based (MoonRasi % 12, so 12 gives 0); otherwise the current sign as MoonRasi -
                // 1.
                if (work < this.NextSunRise)
                {
                    pVal1[10] = (short)((int)this.MoonRasi % 12);
                }
                else
                {
                    pVal1[10] = (short)((int)this.MoonRasi - 1);
                }
                if (work < this.NextSunRise)
                {
                    this.AdjustEndHour(ref Panchang.MoonRasiEnd);
                    pTithi[8] = Panchang.MoonRasiEnd;
                }
                else
                {
                    pTithi[8] = 0.0;
                }
                // NextKaranaNo is recomputed from the positions at next sunrise, replacing the
                // value set earlier.
                this.SunDeg = astronomy.CalcDegreePanchang(1, this.NextSunRise);
                this.MonDeg = astronomy.CalcDegreePanchang(2, this.NextSunRise);
                karana = (short)Math.Floor(Astronomy.yw(this.MonDeg - this.SunDeg, 360.0) / 6.0);
                if (karana == 0)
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
                this.NextKaranaNo = (short)(karana + 1);
                // Slots 9 and 10 carry karana ends only around karana number 7: a current 7 gives
                // its end, a next 7 gives the following end, and a current below 7 with a next
                // above 7 or below it gives both; otherwise both are 0.
                if (this.KaranaNo == 7)
                {
                    pTithi[9] = Panchang.KaranaEnd;
                    pTithi[10] = 0.0;
                }
                else if (this.NextKaranaNo == 7)
                {
                    pTithi[9] = 0.0;
                    pTithi[10] = Panchang.aiz;
                }
                else
                {
                    if ((int)this.KaranaNo < 7 && ((int)this.NextKaranaNo > 7 || this.NextKaranaNo < this.KaranaNo))
                    {
                        pTithi[9] = Panchang.KaranaEnd;
                        pTithi[10] = Panchang.aiz;
                    }
                    else
                    {
                        pTithi[9] = 0.0;
                        pTithi[10] = 0.0;
                    }
                }
                // iteration is reused as the Moon's sign number at next sunrise; slot 11 gets
                // MoonRasiEnd only for a change from sign 10 to 11 or from 12 to 1.
                iteration = (short)(Math.Floor(this.MonDeg / 30.0) + 1.0);
                if ((this.MoonRasi == 10 && iteration == 11) || (this.MoonRasi == 12 && iteration == 1))
                {
                    pTithi[11] = Panchang.MoonRasiEnd;
                }
                else
                {
                    pTithi[11] = 0.0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lists 10 days from piday: pDayArr holds each day-of-month and weekday, pRiseSet the
        /// sunrise and sunset from that day's noon count. Inner arrays are created before the try,
        /// so on an exception the remaining rows hold zeros, not null.
        /// </summary>
        public void CallSunRise(DtType piday, byte PlnNo, out short[][] pDayArr, out double[][] pRiseSet)
        {
            Astronomy astronomy = new Astronomy();
            pDayArr = new short[10][];
            pRiseSet = new double[10][];
            for (byte day = 0; day < 10; day = (byte)(day + 1))
            {
                pDayArr[day] = new short[2];
                pRiseSet[day] = new double[2];
            }
            try
            {
                TmType noon = default(TmType);
                double days = 0.0;
                GlobalFunction.ActiveSet.OptSunRise = false;
                GlobalFunction.Lmt1 = 10964.0;
                noon.Hour = 12;
                noon.Minute = 0;
                noon.Second = 0;
                for (byte day = 0; day < 10; day = (byte)(day + 1))
                {
                    days = astronomy.Days(piday, noon);
                    pDayArr[day][0] = (short)piday.Day;
                    // Weekday uses the same expression as WeekDay in aln, applied to the noon day
                    // count.
                    pDayArr[day][1] = (short)Astronomy.yw(days + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0);
                    pRiseSet[day][0] = astronomy.SunRise(days);
                    pRiseSet[day][1] = astronomy.SunSet(days);
                    piday = astronomy.AddDays(piday, 1);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
