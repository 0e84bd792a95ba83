/*
 * Finds which of nine repeating periods, and which nested sub-periods down to DashaLevel, contain
 * a given day count on the same scale as DobDays. A position derived from MoonDeg picks the first
 * period and how much of it remains at DobDays. The method lays out period end days, rolls them
 * forward to the search day, then repeatedly splits the containing period into nine scaled parts.
 * Each lord code found goes into the instance field dashaLords, which is also the out array, so
 * every call overwrites the same five-entry array.
 */
namespace DallaRa
{
    public class DashasResearch
    {
        internal byte[] dashaLords = new byte[5];
        /// <summary>
        /// Dasa Search Procedures
        /// </summary>
        public DashasResearch()
        {
        }

        public void GetDasaDetailsForResearch(byte DashaLevel, double MoonDeg, double DobDays, double EventDays, out byte[] DashaPlnName)
        {
            const int p1 = 9;
            // Period lengths in years: indices 0 to 8 sum to 120, matching DasaYrs, and index 9
            // repeats index 0.
            double[] DaysInPln = {17, 7, 20, 6, 10, 7, 18, 16, 19, 17.0d};
            long[] DaysInPln2 = {4, 9, 6, 1, 2, 3, 8, 5, 7, 4};
            long[] DashaPlnName2 = {4, 9, 6, 1, 2, 3, 8, 5, 7, 4};
            double[] DasaPeriod = new double[14];
            long StartPoint = 1;
            long DasaYrs = 120;
            long i;
            long l = 0;
            double t;
            double PlnPrd;
            double rem;
            double StartTime = 1432.9508292798278;
            double Multi = 1;
            double SearchDays = 0;

            DashaPlnName = dashaLords;
            // Any exception jumps to the empty catch, but DashaPlnName already points at
            // dashaLords, so the entries written so far are still returned.
            try
            {
                t = 365.25d;
                SearchDays = EventDays;
                PlnPrd = DasaYrs * t;

                rem = Astronomy.yw(MoonDeg, 120);
                // Each segment spans 40/3 of rem, and 1%p1 is 1, so a rem of 20 gives (long)1.5 +
                // 1 = 2.
                StartPoint = (long)(rem * 3 / 40) + 1%p1;
                // find the remainder
                double eTime = StartPoint * 40d / 3d - rem;
                // The fraction of the segment still ahead, times that period in days: for a rem of
                // 20, eTime is 6.67, which is a half, so StartTime is 0.5 × 20 × 365.25 = 3652.5.
                StartTime = eTime * 3 / 40 * DaysInPln[StartPoint] * t;
                dashaLords[0] = (byte) DaysInPln2[StartPoint];

                // Keeps the search day within one 120-year cycle after DobDays.
                if (SearchDays < DobDays)
                    SearchDays = DobDays;
                if (SearchDays > DobDays + PlnPrd)
                    SearchDays = DobDays + PlnPrd;

                // For Dasa starts
                DasaPeriod[0] = DobDays - DaysInPln[StartPoint]*t + StartTime;
                DasaPeriod[1] = DobDays + StartTime;
                DashaPlnName2[0] = DaysInPln2[(StartPoint - 1 + p1)%p1];
                DashaPlnName2[1] = DaysInPln2[StartPoint];
                for (i = 2; i <= p1 + 1; i++)
                {
                    StartPoint = StartPoint%p1 + 1;
                    DasaPeriod[i] = DasaPeriod[i - 1] + DaysInPln[StartPoint]*t;
                    if (i < 10)
                        DashaPlnName2[i] = DaysInPln2[StartPoint];
                }
                StartPoint = StartPoint%p1;

                // Moves the window forward by nine periods until its last end day is at or past
                // the search day.
                while (SearchDays > DasaPeriod[p1])
                {
                    DasaPeriod[0] = DasaPeriod[p1];
                    for (i = 1; i <= p1; i++)
                    {
                        DasaPeriod[i] = DasaPeriod[i - 1] + DaysInPln[StartPoint]*t;
                        StartPoint = StartPoint%p1 + 1;
                    }
                    StartPoint = StartPoint%p1;
                }

                l = 1;
                Multi = 1;
                while (l < DashaLevel)
                {
                    // Stops at the first end day not before the search day, or when i reaches 10.
                    for (i = 1; SearchDays > DasaPeriod[i] && i < p1 + 1; i++)
                    {
                    }
                    StartPoint = (StartPoint + i - 1)%p1;
                    dashaLords[l] = (byte) DaysInPln2[StartPoint];
                    // Multi shrinks at each level: a 20-year period gives 20/120, so a 17-year
                    // part lasts 17 × 365.25 / 6, about 1034.9 days, and the nine parts add back
                    // up to 20 years.
                    Multi = (DaysInPln[StartPoint]/DasaYrs)*Multi;
                    DasaPeriod[0] = DasaPeriod[i - 1];
                    DashaPlnName2[0] = DashaPlnName2[i - 1];
                    for (i = 1; i <= p1; i++)
                    {
                        DasaPeriod[i] = DasaPeriod[i - 1] + DaysInPln[StartPoint]*t*Multi;
                        DashaPlnName2[i] = DaysInPln2[StartPoint];
                        StartPoint = StartPoint%p1 + 1;
                    }
                    l++;
                }
                DashaPlnName = dashaLords;
            }
            catch
            {
            }
        }
    }
}
