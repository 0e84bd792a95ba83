/*
 * Computes regional calendar dates (solar or lunar month, tithi, paksha and era years) and planet
 * positions over runs of days, and reads festival sub-events from the database. The three report
 * methods step a DtType forward (every five days, every month or every day) and switch the shared
 * GlobalFunction calendar and calculation modes. For each sample they fill Hashtables keyed by the
 * sample index, then restore the modes. CallAfterCalanderChange goes through CalcRegionalCalendar
 * to one of four algorithms, each of which leaves its answer in the instance's Calendar* fields
 * for the caller to read right after the call. The lunar algorithms locate new moons with
 * FindNewMoon, and the solar one locates sign entries with a similar iterative step.
 */
namespace DallaRa
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing.Text;

    public partial class Panchang
    {
        /// <summary>
        /// Ephemeris Algorithm For Punjabi Calendar
        /// </summary>
        /// <param name="piday">Date Of Display</param>
        /// <param name="pDayArr">Date Of Days</param>
        /// <param name="pDay">Days</param>
        /// <param name="pPlanetDegArr">Planet Degrees</param>
        /// <param name="pRashiArr">Rashi</param>
        public void CallEphemeriesReportPunjabi(DtType piday, out Hashtable pDayArr, out Hashtable pDay, out Hashtable pPlanetDegArr, out Hashtable pRashiArr, out double pAyanDeg, out string[] Paksharr, out string[] thithiarr, out string[] Maharr, out DateTime[] dtarr)
        {
            Astronomy astro = new Astronomy();
            pDay = new System.Collections.Hashtable();
            pDayArr = new System.Collections.Hashtable();
            pPlanetDegArr = new System.Collections.Hashtable();
            pRashiArr = new System.Collections.Hashtable();
            DateTime date = new DateTime(piday.Year, piday.Month, piday.Day);
            double[] NewLongD = new double[12];
            int[] NewLong = new int[12];
            double[] NewLongMin = new double[12];
            string wdday = string.Empty;
            string wstr1 = string.Empty;
            TmType tim = new TmType();
            int I = 0;
            int j = 0;
            double piday1 = 0.0;
            DayRecType DayRecGlobal = astro.GetMonthRecord(piday.Year, piday.Month);
            // Takes 0x4c (76) samples five days apart, so the report spans 380 days from piday;
            // each output array and table gets one entry per sample index.
            int n = 0x4c;
            Paksharr = new string[0x4c];
            thithiarr = new string[0x4c];
            Maharr = new string[0x4c];
            dtarr = new DateTime[0x4c];
            // OptSunRise and Lmt1 are written to the shared settings and left as set on exit,
            // unlike the two modes saved below.
            GlobalFunction.ActiveSet.OptSunRise = false;
            GlobalFunction.Lmt1 = 10964.0;
            tim.Hour = GlobalFunction.ActiveSet.TOB.Hour;
            tim.Minute = GlobalFunction.ActiveSet.TOB.Minute;
            tim.Second = GlobalFunction.ActiveSet.TOB.Second;

            // The calculation mode is forced on for the whole run and put back after the loop, so
            // any added exit path needs the same restore.
            bool flagcalcmode = GlobalFunction.OptCalculationMode;
            GlobalFunction.OptCalculationMode = true;

            // The ayanamsa is reported once, for the first date at TOB: the selected ayanamsa when
            // OptAyanamsaIndex is set, otherwise the sum Precession + sLongfix.
            piday1 = astro.Days(piday, GlobalFunction.ActiveSet.TOB);

            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                pAyanDeg = astro.DateAyanamsaDegree(piday1, GlobalFunction.OptAyanamsaIndex);
            }
            else
            {
                pAyanDeg = (astro.Precession(piday1) + astro.sLongfix(piday1));
            }

            double[] darr = new double[4];
            int paksh;
            int tithi;
            int mah;
            int samvat;
            int saka;
            int adhika;
            int calmode = GlobalFunction.OptCalanderMode;
            // Mode 1 sends CallAfterCalanderChange through CalcAsamBengRaj, the sun-sign-entry
            // branch of CalcRegionalCalendar.
            GlobalFunction.OptCalanderMode = 1; //Vikrami Calender Related to Punjabi Calendar

            for (I = 0; I < n; I++)
            {


                // The out values bind by position: the first (CalendarPaksh) lands in samvat and
                // the third (CalendarSamvat) lands in paksh, so Paksharr below receives the
                // CalendarPaksh value.
                this.CallAfterCalanderChange(piday, out samvat, out tithi, out paksh, out saka, out mah, out adhika);


                thithiarr[I] = tithi.ToString();
                Maharr[I] = mah.ToString();
                Paksharr[I] = samvat.ToString();
                dtarr[I] = new DateTime(piday.Year, piday.Month, piday.Day);

                // piday1 is the day number at TOB, and the weekday and all body positions for this
                // sample are taken at that instant.
                piday1 = astro.Days(piday, GlobalFunction.ActiveSet.TOB);

                // WeekDay is the day number shifted by dZone/360 and by one, reduced mod 7; it is
                // stored on the instance as well as in pDay.
                this.WeekDay = (short)(Astronomy.nMod((piday1 + (GlobalFunction.ActiveSet.dZone / 360.0)) - 1.0, 7.0));
                pDayArr.Add(I, piday.Day); 
                pDay.Add(I, this.WeekDay); 

                // New 13-slot arrays are made for every sample because the tables hold references
                // to them; reusing one array would make every entry show the last sample. Slot 0
                // stays zero and slots 1 to 12 hold the bodies.
                NewLongD = null;
                NewLongD = new double[13];
                NewLong = null;
                NewLong = new int[13];
                NewLongMin = null;
                NewLongMin = new double[13];
                j = 1;
                for (; j < 13; j++)
                {

                    if (j < 13)
                    {

                        // Slots 8 and 9 are a pair. With OptRahu set both come from body 8,
                        // otherwise both come from body 9, and slot 9 is slot 8 plus 180 degrees
                        // mod 360 (350 gives 170).
                        if ((j == 8) || (j == 9))
                        {
                            if (GlobalFunction.OptRahu == true)
                            {
                                if (j == 8)
                                    NewLongD[j] = astro.Planet((byte)8, piday1, ref darr);
                                else
                                    NewLongD[j] = Astronomy.nMod(astro.Planet((byte)8, piday1, ref darr) - 180.0, 360.0);

                            }
                            else
                            { if (j == 8)
                                    NewLongD[j] = astro.Planet((byte)9, piday1, ref darr);
                                else
                                    NewLongD[j] = Astronomy.nMod(astro.Planet((byte)9, piday1, ref darr) - 180.0, 360.0);

                            }

                        }
                        else
                        {

                            NewLongD[j] = astro.Planet((byte)j, piday1, ref darr);


                        }

                        // With an ayanamsa index set, Precession + sLongfix is added and the
                        // selected ayanamsa subtracted, matching pAyanDeg. With index 0 the Planet
                        // value is kept as returned.
                        if (GlobalFunction.OptAyanamsaIndex > 0)
                        {
                            NewLongD[j] = Astronomy.nMod(((NewLongD[j] + astro.Precession(piday1)) + astro.sLongfix(piday1)) - astro.DateAyanamsaDegree(piday1, GlobalFunction.OptAyanamsaIndex), 360.0);
                        }

                    }

                    // NewLong is the sign index 0 to 11 (the +1 and -1 cancel) and NewLongMin is
                    // the degrees within that sign, so 95.5 gives sign 3 and 5.5.
                    NewLong[j] = ((int)(Math.Floor((NewLongD[j] / 30.0)) + 1.0)) - 1;

                    NewLongMin[j] = Astronomy.nMod(NewLongD[j], 30.0);

                }
                pPlanetDegArr.Add(I, NewLongMin); 
                pRashiArr.Add(I, NewLong);

                // Moves on five days for the next sample.
                piday = astro.AddDays(piday, 5);

            }

            // Restores the two modes saved before the loop so later calls see the caller's
            // settings.
            GlobalFunction.OptCalculationMode = flagcalcmode;
            GlobalFunction.OptCalanderMode = (byte)calmode;
        }

        /// <summary>
        /// Get Start date of the Year
        /// </summary>
        private DateTime GetYearFirstStartDate(DateTime InDate)
        {
            // Returns the Sunday on or before 1 January of InDate's year; the weekday name is
            // looked up in strWeek to find how many days past Sunday that date is. For example, if
            // 1 January is a Wednesday, iIndex is 3 and the result is 29 December of the year
            // before.
            DateTime firstDate = new DateTime(InDate.Year, 1, 1);
            String strDay = firstDate.DayOfWeek.ToString();
            string[] strWeek = new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            int iIndex = 0;
            int strweeklen = strWeek.Length;
            for (int i = 0; i < strweeklen; i++)
            {
                if (strDay == strWeek[i].ToString())
                {
                    iIndex = i;
                    break;
                }
            }
            // When 1 January is itself a Sunday, iIndex stays 0 and that date is returned
            // unchanged.
            return firstDate.AddDays(-iIndex);
        }

        /// <summary>
        /// Ephemeris Algorithm For Bengali Calendar
        /// </summary>
        /// <param name="piday">Date Of Display</param>
        /// <param name="pDayArr">Date Of Days</param>
        /// <param name="pDay">Days</param>
        /// <param name="pPlanetDegArr">Planet Degrees</param>
        /// <param name="pRashiArr">Rashi</param>
        public void CallEphemeriesReportBen(DtType piday, out Hashtable pDayArr, out Hashtable pDay, out Hashtable pPlanetDegArr, out Hashtable pRashiArr, out Hashtable pAyanDeg, out string[] Paksharr, out string[] thithiarr, out string[] Maharr, out DateTime[] dtarr)
        {
            Astronomy astro = new Astronomy();
            pDay = new System.Collections.Hashtable();
            pDayArr = new System.Collections.Hashtable();
            pPlanetDegArr = new System.Collections.Hashtable();
            pRashiArr = new System.Collections.Hashtable();
            // Unlike the Punjabi report, the ayanamsa here is a table holding one value per
            // sample.
            pAyanDeg = new System.Collections.Hashtable();
            DateTime date = new DateTime(piday.Year, piday.Month, piday.Day);
            double[] NewLongD = new double[12];
            int[] NewLong = new int[12];
            double[] NewLongMin = new double[12];
            string wdday = string.Empty;
            string wstr1 = string.Empty;
            TmType tim = new TmType();
            int I = 0;
            int j = 0;
            double piday1 = 0.0;

            DayRecType DayRecGlobal = astro.GetMonthRecord(piday.Year, piday.Month);
            // Takes 12 samples, one per calendar month, starting at piday.
            int n = 12;
            Paksharr = new string[12];
            thithiarr = new string[12];
            Maharr = new string[12];
            dtarr = new DateTime[12];
            GlobalFunction.ActiveSet.OptSunRise = false;
            GlobalFunction.Lmt1 = 10964.0;
            tim.Hour = GlobalFunction.ActiveSet.TOB.Hour;
            tim.Minute = GlobalFunction.ActiveSet.TOB.Minute;
            tim.Second = GlobalFunction.ActiveSet.TOB.Second;

            bool flagcalcmode = GlobalFunction.OptCalculationMode;
            GlobalFunction.OptCalculationMode = true;

            piday1 = astro.Days(piday, GlobalFunction.ActiveSet.TOB);

            double[] darr = new double[4];
            double piday2 = 0.0;
            int paksh;
            int tithi;
            int mah;
            int samvat;
            int saka;
            int adhika;
            int calmode = GlobalFunction.OptCalanderMode;
            // Mode 2 goes through CalcAsamBengRaj, where the day boundary comes from
            // HourCorrection.
            GlobalFunction.OptCalanderMode = 2; //Related to Bengali Calendar

            for (I = 0; I < n; I++)
            {
                // Here the first out value (CalendarPaksh) goes into paksh and the third
                // (CalendarSamvat) into samvat, so Paksharr again holds CalendarPaksh.
                this.CallAfterCalanderChange(piday, out paksh, out tithi, out samvat, out saka, out mah, out adhika);

                thithiarr[I] = tithi.ToString();
                Maharr[I] = mah.ToString();
                Paksharr[I] = paksh.ToString();
                dtarr[I] = new DateTime(piday.Year, piday.Month, piday.Day);


                piday1 = astro.Days(piday, GlobalFunction.ActiveSet.TOB);

                // Ayanamsa for this sample's day number at TOB, chosen by the same rule as in the
                // Punjabi report.
                if (GlobalFunction.OptAyanamsaIndex > 0)
                {
                    piday2 = astro.DateAyanamsaDegree(piday1, GlobalFunction.OptAyanamsaIndex);
                }
                else
                {
                    piday2 = (astro.Precession(piday1) + astro.sLongfix(piday1));
                }
                pAyanDeg.Add(I, piday2);


                this.WeekDay = (short)(Astronomy.nMod((piday1 + (GlobalFunction.ActiveSet.dZone / 360.0)) - 1.0, 7.0));

                pDayArr.Add(I, piday.Day);
                pDay.Add(I, this.WeekDay);

                NewLongD = null;
                NewLongD = new double[13];
                NewLong = null;
                NewLong = new int[13];
                NewLongMin = null;
                NewLongMin = new double[13];

                // OptRahu is changed for bodies 8 and 9 below and is put back from this copy after
                // the body loop.
                bool rahuFlagOriginalBen = GlobalFunction.OptRahu;

                j = 1;
                for (; j < 13; j++)
                {

                    if (j < 13)
                    {

                        // Body 8 is computed with OptRahu forced true and body 9 with it forced
                        // false; no 180-degree offset is applied in this report.
                        if (j == 8)
                        {
                            GlobalFunction.OptRahu = true;
                            NewLongD[j] = astro.Planet((byte)8, piday1, ref darr);
                        }
                        if (j == 9)
                        {
                            GlobalFunction.OptRahu = false;
                            NewLongD[j] = astro.Planet((byte)9, piday1, ref darr);
                        }
                        else
                        {

                            NewLongD[j] = astro.Planet((byte)j, piday1, ref darr);


                        }

                        if (GlobalFunction.OptAyanamsaIndex > 0)
                        {

                            NewLongD[j] = Astronomy.nMod(((NewLongD[j] + astro.Precession(piday1)) + astro.sLongfix(piday1)) - astro.DateAyanamsaDegree(piday1, GlobalFunction.OptAyanamsaIndex), 360.0);
                        }

                    }

                    // Same sign index and in-sign degrees as in the Punjabi report.
                    NewLong[j] = ((int)(Math.Floor((NewLongD[j] / 30.0)) + 1.0)) - 1;

                    NewLongMin[j] = Astronomy.nMod(NewLongD[j], 30.0);

                }

                GlobalFunction.OptRahu = rahuFlagOriginalBen;

                pPlanetDegArr.Add(I, NewLongMin);
                pRashiArr.Add(I, NewLong);

                // Moves one month on, rolling December into January of the next year. The day is
                // clamped to the month length using the first date's day, so 31 January goes to 28
                // or 29 February and then back to 31 March.
                piday.Month = piday.Month+1;
                if (piday.Month > 12)
                {
                    piday.Month = 1;
                    piday.Year = piday.Year + 1;
                }
                piday.Day = Math.Min(date.Day, DateTime.DaysInMonth(piday.Year, piday.Month));

            }

            // Restores the modes saved before the loop.
            GlobalFunction.OptCalculationMode = flagcalcmode;
            GlobalFunction.OptCalanderMode = (byte)calmode;

        }

        /// <summary>
        /// Ephemeris Algorithm For Malayalam Calendar
        /// </summary>
        /// <param name="piday">Date Of Display</param>
        /// <param name="pDayArr">Date Of Days</param>
        /// <param name="pPlanetDegArr">Planet Degrees</param>
        /// <param name="pRashiArr">Rashi</param>
        public int CallEphemeriesMoonDegree(DtType piday, out Hashtable pDayArr, out Hashtable pPlanetDegArr, out Hashtable pRashiArr, out Hashtable Paksharr, out Hashtable tithiarr, out Hashtable Maharr, out Hashtable pAdhik)
        {
            Astronomy astro = new Astronomy();
            int _year = piday.Year;

            DateTime date = new DateTime(piday.Year, piday.Month, piday.Day);

            // The walk starts on the Sunday on or before 1 January of piday's year, so the first
            // rows may fall in the previous year. _year keeps the requested year for the stop
            // test.
            date = GetYearFirstStartDate(date);
            piday.Year = date.Year;
            piday.Month = date.Month;
            piday.Day = date.Day;

            string wdday = string.Empty;
            string wstr1 = string.Empty;
            TmType tim = new TmType();
            double x;
            double y;
            double mon1 = 0.0;
            double mon2 = 0.0;
            Int16 PlRetroTemp;
            double NewLongD;
            double hh1;
            double hh2;
            int d2;
            int d3;
            double piday1;
            double darg = 0.0;
            int n;
            int I;

            astro.GetMonthRecord(piday.Year, piday.Month);
            // At most 400 daily rows are produced; the method returns how many were filled.
            n = 400;
            int n_old = n;
            pDayArr = new Hashtable();
            pPlanetDegArr = new Hashtable();
            pRashiArr = new Hashtable();
            Paksharr = new Hashtable();
            tithiarr = new Hashtable();
            Maharr = new Hashtable();
            pAdhik = new Hashtable();
            GlobalFunction.ActiveSet.OptSunRise = false;
            GlobalFunction.Lmt1 = 10964.0;

            // The day number is taken at noon, and the tithi is then measured at that day's
            // sunrise.
            tim.Hour = 12;
            tim.Minute = 0;
            tim.Second = 0;

            bool flagcalcmode = GlobalFunction.OptCalculationMode;
            GlobalFunction.OptCalculationMode = true;

            int calmode = GlobalFunction.OptCalanderMode;
            GlobalFunction.OptCalanderMode = 6; //Mah. Milliyod related to Malayalam

            double[] darr = new double[4];
            int ilk1 = 0;

            
            for (I = 0; I < n_old; I++)
            {
                // Ends once the date has passed the requested year and WeekDay is 6. On each pass
                // after the first, WeekDay holds the value set for the previous day at the end of
                // that pass.
                if (piday.Year > _year && this.WeekDay == 6)
                    break;

                piday1 = astro.Days(piday, tim);
                // aii is this day's sunrise and NextSunRise the sunrise searched from 1.5 days
                // later; the tithi at aii is the one recorded for the day.
                this.aii = astro.SunRise(piday1);
                x = this.aii;
                this.NextSunRise = astro.SunRise(this.aii + 1.5);
                y = astro.SunSet(this.aii);
                astro.TimeNum(y);
                astro.TimeNum(x);
                this.SunDeg = astro.CalcDegreePanchang(1, this.aii);
                this.MonDeg = astro.CalcDegreePanchang(2, this.aii);
                // d3 is the tithi index 0 to 29, the Moon–Sun elongation at sunrise in 12-degree
                // steps. An elongation of 100 degrees gives d3 8, TithiNo 9 and Paksha 1; 200
                // degrees gives d3 16, TithiNo 2 and Paksha 2.
                d3 = (int)Math.Floor((Astronomy.nMod(this.MonDeg - this.SunDeg, 360.0) / 12.0));
                this.TithiNo = (short)((d3 % 15) + 1);

                // CalcAdhikMas updates mon1 by reference, and the lunar month is then ((mon1 + 1)
                // mod 12) + 1; Maharr stores that value minus one.
                this.AdhikFlag = this.CalcAdhikMas(ref mon1, this.MonDeg, this.SunDeg, this.aii);
                this.Paksha = (short)Math.Floor((float)(d3 / 15.0));
                this.LunarMonth = (short)((mon1 + 1.0) % 12.0);
                this.LunarMonth++;
                this.Paksha++;
                this.Saka = this.Samvat - 0x87;
                this.WeekDay = (short)(Astronomy.nMod((this.aii + (GlobalFunction.ActiveSet.dZone / 360.0)) - 1.0, 7.0));
                this.CalendarTithi = this.CalcPunjabiDate(piday1);

                // Every table is keyed by the running count ilk1, which moves in step with I.
                Maharr.Add(ilk1, this.LunarMonth - 1);
                pAdhik.Add(ilk1, this.AdhikFlag);
                tithiarr.Add(ilk1, this.TithiNo);
                // pDayArr stores the DtType piday itself rather than only the day number as the
                // other reports do.
                pDayArr.Add(ilk1, piday);

                TithiEnd = this.aii;
                // d2 is the next tithi index, with 29 wrapping to 0, and CalculateTransit is
                // searched from sunrise for the target angle d2 × 12 degrees.
                d2 = (int)Astronomy.nMod((int)(d3 + 1), 30.0);
                mon1 = this.CalculateTransit(TithiEnd, d2 * 12, 3, 1);

                TithiEnd = DaysToLocalHours(ref mon1);

                Paksharr.Add(ilk1, this.Paksha - 1);
                PlRetroTemp = this.Paksha;
                // Handles days with more than one tithi ending before the next sunrise. Each pass
                // moves aii to the last end found and searches for the next 12-degree target,
                // stopping as soon as an end lies at or after NextSunRise.
                while (mon1 < this.NextSunRise)
                {

                    this.AdjustEndHour(ref TithiEnd);
                    this.aii = mon1;
                    mon2 = d2;

                    d2 = (int)Astronomy.nMod(d2 + 1, 30.0);

                    mon1 = this.CalculateTransit(this.aii, d2 * 12, 3, 1);

                    TithiEnd = DaysToLocalHours(ref mon1);


                    if (mon1 >= this.NextSunRise)
                        break;


                    // mon2 is the tithi index whose end was just passed, and TithiNo and Paksha
                    // are derived from it by the sunrise rule. These updates reach only the
                    // instance fields, because this day's table entries were added above.
                    this.TithiNo = (short)((((int)mon2 % 15) + 1));
                    this.Paksha = (short)Math.Floor((float)(mon2 / 15.0));

                    this.Paksha++;

                    // When the paksha changes within the day, the adhik flag is recomputed from
                    // the Sun and Moon at that tithi end; PlRetroTemp keeps the previous paksha
                    // for this test.
                    if (PlRetroTemp != Paksha)
                    {
                        hh1 = astro.CalcDegreePanchang(1, mon1);
                        hh2 = astro.CalcDegreePanchang(2, mon1);
                        this.AdhikFlag = this.CalcAdhikMas(ref darg, hh2, hh1, this.NextSunRise);
                    }
                    PlRetroTemp = Paksha;


                }


                // The weekday and the Moon (body 2) are taken at TOB, not at sunrise.
                piday1 = astro.Days(piday, GlobalFunction.ActiveSet.TOB);
                this.WeekDay = (short)(Astronomy.nMod((piday1 + (GlobalFunction.ActiveSet.dZone / 360.0)) - 1.0, 7.0));
                NewLongD = astro.Planet((byte)2, piday1, ref darr);

                if (GlobalFunction.OptAyanamsaIndex > 0)
                {
                    NewLongD = Astronomy.nMod(((NewLongD + astro.Precession(piday1)) + astro.sLongfix(piday1)) - astro.DateAyanamsaDegree(piday1, GlobalFunction.OptAyanamsaIndex), 360.0);
                }

                // d2 is reused as the Moon's sign index 0 to 11, so 212.4 degrees gives sign 7 and
                // 2.4 degrees within it.
                d2 = (int)Math.Floor(NewLongD / 30.0) + 1;
                d2--;

                NewLongD = Astronomy.nMod(NewLongD, 30.0);
                pRashiArr.Add(ilk1, d2);
                pPlanetDegArr.Add(ilk1, NewLongD);



                piday = astro.AddDays(piday, 1);
                ilk1++;

            }



            GlobalFunction.OptCalanderMode = (byte)calmode;
            GlobalFunction.OptCalculationMode = flagcalcmode;
            // The returned count tells the caller that each table holds keys 0 up to count − 1.
            return ilk1;
        }

        /// <summary>
        /// Calendar date for the active calendar mode
        /// </summary>
        /// <param name="pCalendarPaksh"></param>
        /// <param name="pCalendarTithi"></param>
        /// <param name="pCalendarSamvat"></param>
        /// <param name="pCalendarSaka"></param>
        /// <param name="pCalendarMah"></param>
        /// <param name="pCalendarAdhik"></param>
        public void CallAfterCalanderChange(DtType piday, out int pCalendarPaksh, out int pCalendarTithi, out int pCalendarSamvat, out int pCalendarSaka, out int pCalendarMah, out int pCalendarAdhik)
        {

            // Always uses noon whatever the birth time, and copies results from the Calendar*
            // fields left by CalcRegionalCalendar. Modes 0 to 5 do not set CalendarPaksh or
            // CalendarAdhik, so in those modes these two fields keep whatever an earlier call
            // left.
            TmType tim = new TmType();

            tim.Hour = 12;
            tim.Minute = 0;
            tim.Second = 0;

            this.CalcRegionalCalendar(piday, tim);

            pCalendarPaksh = this.CalendarPaksh;
            pCalendarTithi = this.CalendarTithi;
            pCalendarSamvat = this.CalendarSamvat;
            pCalendarSaka = this.CalendarSaka;
            pCalendarMah = this.CalendarMah;
            pCalendarAdhik = this.CalendarAdhik;
        }

        /// <summary>
        /// Fills the calendar state (the Calendar* fields) of the date in the regional calendar of OptCalanderMode
        /// </summary>
        private void CalcRegionalCalendar(DtType piday, TmType tim)
        {
            // Routes by OptCalanderMode: 0 goes to the fixed-table solar calendar, 1 to 5 to the
            // sun-sign-entry calendar, 6 to the lunar calendar with Gujarati adjustments, and any
            // higher value to the lunar calendar directly.
            if (GlobalFunction.OptCalanderMode == 0)
            {
                //Old Orissa Calender
                this.CalcvOldOrissa(piday);
            }
            else if (GlobalFunction.OptCalanderMode <= 5)
            {
                this.CalcAsamBengRaj(piday, tim);
            }
            else if (GlobalFunction.OptCalanderMode == 6)
            {
                //Gujarati,malayalam whole
                this.CalcGujarati(piday, tim);
            }
            else
            {
                //Panjab NeVikrami
                this.CalcPaunjabiNew(piday, tim);
            }
        }



        /// <summary>
        /// Calculate Kal For Oriya Calendar 
        /// </summary>
        /// <param name="Idt1"></param>
        private void CalcvOldOrissa(DtType Idt1)
        {
            try
            {
                int i = 0;
                // kk gives, per month slot, the Gregorian day on which the regional month begins,
                // since days are counted from it below; slot 0 is lowered by one in leap years.
                int[] kk = new int[] { 0x16, 0x15, 0x16, 0x16, 0x17, 0x17, 0x17, 0x17, 0x16, 0x16, 0x15, 20 };

                if (GlobalFunction.LeapYear(Convert.ToInt32(Math.Abs(Idt1.Year))))
                {
                    kk[0]--;
                }

                // CalendarMah first holds the kk slot for the Gregorian month: March gives 0,
                // December gives 9 and January gives 10.
                this.CalendarMah = (Idt1.Month + 9) % 12;
                i = (int)Idt1.Day;

                // On or after the start day, the date belongs to the month beginning in this
                // Gregorian month, numbered slot + 1, and the start day itself is day 1.
                if (i >= kk[this.CalendarMah])
                {
                    this.CalendarTithi = (i - kk[this.CalendarMah]) + 1;
                    this.CalendarMah++;
                }
                else
                {
                    // Before the start day, days are counted from the start in the previous
                    // Gregorian month. MonthDays[((Month + 10) % 12) + 1] is that month's length
                    // (January reads December, March reads February) and kk[(Month + 8) % 12] is
                    // its start day. The month number becomes the slot, with slot 0 turned into
                    // 12.
                    GlobalFunction.CalcMonthDays(Math.Abs(Idt1.Year));
                    this.CalendarTithi = (int)Idt1.Day + GlobalFunction.MonthDays[((Idt1.Month + 10) % 12) + 1] - kk[(Idt1.Month + 8) % 12] + 1;
                    this.CalendarMah = (this.CalendarMah + 11) % 12 + 1;
                }

                // The era year is the Gregorian year plus 0x39, less one when an early-year date
                // is already past month 6 (month above 6 while the Gregorian month is below 6).
                this.CalendarSamvat = Idt1.Year + 0x39;

                if ((this.CalendarMah > 6) && (Idt1.Month < 6))
                {
                    this.CalendarSamvat--;
                }

                // Months 1 to 6 get 0x1f days and the rest get 30, except that month 1 is set back
                // to 30 in non-leap years.
                this.CalendarSaka = this.CalendarSamvat - 135;
                this.CalendarMonthDays = 30;

                if (this.CalendarMah < 7)
                {
                    this.CalendarMonthDays = 0x1f;
                }
                
                if (!GlobalFunction.LeapYear(Math.Abs(Idt1.Year)) && (this.CalendarMah == 1))
                {
                    this.CalendarMonthDays = 30;
                }
            }
            catch (Exception ex)
            {

            }
        }


        /// <summary>
        /// Calculate Kal For OsomiyaAsam, old Bangla and Rajasthan Calendar 
        /// </summary>
        /// <param name="Idt"></param>
        /// <param name="Itim"></param>
        void CalcAsamBengRaj(DtType Idt, TmType Itim)
        {
            try
            {

                Astronomy astro = new Astronomy();

                double dt1;
                double sp1;
                double sp2;
                double mon1;
                int i;
                int j;
                DtType od = Idt;

                // dt1 is the date's reference moment for the mode: 2 uses the local day start from
                // HourCorrection, 3 uses sunset, 4 uses sunrise plus 0.3 day, 5 uses the next
                // day's start, and any other mode uses the sunrise searched from the next day.
                GlobalFunction.ActiveSet.OptSunRise = false;
                dt1 = astro.Days(Idt, Itim);

                if (GlobalFunction.OptCalanderMode == 2)
                {
                    dt1 = this.HourCorrection(dt1);
                }
                else if (GlobalFunction.OptCalanderMode == 3)
                {
                    dt1 = astro.SunSet(dt1);
                }
                else if (GlobalFunction.OptCalanderMode == 4)
                {
                    dt1 = astro.SunRise(dt1);
                    dt1 = dt1 + 0.3;
                }
                else if (GlobalFunction.OptCalanderMode == 5)
                {
                    dt1 = this.HourCorrection(dt1);
                    dt1++;
                }
                else
                {
                    dt1 = astro.SunRise(dt1 + 1.0);
                }

                sp1 = dt1;
                this.SunDeg = astro.CalcDegree(1, sp1);

                // ajz is the index of the sign holding the Sun at dt1, and mon1 is how many
                // degrees into that sign the Sun is.
                this.ajz = Math.Floor(this.SunDeg / 30.0);

                mon1 = this.SunDeg - (this.ajz * 30.0);
                i = 1;

                // Steps back to the moment the Sun entered that sign. Each pass moves by the
                // remaining degrees at 365.25/360 days per degree and wraps the offset into ±180.
                // It stops within 0.0001 degree by forcing i to 99, or after 10 passes. For
                // example, 17.3 degrees into the sign moves back about 17.55 days.
                for (; i <= 10; i++)
                {

                    sp1 = sp1 - (mon1 * 365.25) / 360.0;
                    this.SunDeg = astro.CalcDegree(1, sp1);
                    mon1 = this.SunDeg - (this.ajz * 30.0);

                    if (mon1 > 180.0)
                    {
                        mon1 = mon1 - 360.0;
                    }
                    else
                    {
                        if (mon1 < (180.0 * -1))
                        {
                            mon1 += 360.0;
                        }
                    }

                    if (Math.Abs(mon1) < 0.0001) i = 99;
                }

                od.NumToDateType(sp1);
                // The entry moment is moved to the day it is counted from, using the same mode
                // rule as dt1; j adds an extra day only in sunset mode.
                j = 0;
                if (GlobalFunction.OptCalanderMode == 2)
                {
                    sp1 = this.HourCorrection(sp1);
                }
                else if (GlobalFunction.OptCalanderMode == 3)
                {

                    // Sunset mode: an entry after that day's sunset counts from the next day's
                    // sunset.
                    sp2 = astro.SunSet(sp1);
                    if (sp1 > sp2)
                    {
                        sp1 = sp2 + 1.0;
                    }
                    else
                    {
                        sp1 = sp2;
                    }
                    j = 1;
                }
                else if (GlobalFunction.OptCalanderMode == 4)
                {
                    // Sunrise mode: an entry less than 0.3 day (18/60) after the found sunrise
                    // counts from the sunrise found half a day earlier. The start is then that
                    // sunrise plus 0.3, matching dt1.
                    sp2 = astro.SunRise(sp1);
                    if (((sp1 - sp2) * 60.0) < 18.0)
                    {
                        sp2 = astro.SunRise(sp2 - 0.5);
                    }
                    sp1 = sp2 + 0.3;
                }
                else if (GlobalFunction.OptCalanderMode == 5)
                {
                    sp1 = this.HourCorrection(sp1);
                }
                else
                {
                    // Default mode: the entry counts from the found sunrise, or from one day
                    // before it when that sunrise lies after the entry.
                    sp2 = astro.SunRise(sp1);
                    if (sp2 > sp1)
                    {
                        sp1 = sp2 - 1.0;
                    }
                    else
                    {
                        sp1 = sp2;
                    }
                }

                // The day of the month is the day difference from that start, rounded, plus j,
                // with 0 raised to 1. For example, dt1 4.3 days after the start gives floor(4.8) =
                // 4.
                mon1 = dt1 - sp1;

                mon1 = mon1 + 0.5 + j;
                this.CalendarTithi = Convert.ToInt32(Math.Floor(mon1));

                if (this.CalendarTithi == 0)
                {
                    this.CalendarTithi = 1;
                }

                // Modes 3 and 4 number the month as sign index + 1; the other modes shift one sign
                // further and take a year off the era when that gives month 1. So ajz 11 gives
                // month 12 in modes 3 and 4 and month 1 otherwise.
                this.CalendarSamvat = Idt.Year + 0x39;

                if ((GlobalFunction.OptCalanderMode == 3) || (GlobalFunction.OptCalanderMode == 4))
                {
                    this.CalendarMah = Convert.ToInt32(Astronomy.nMod(this.ajz, 12.0) + 1.0);
                }
                else
                {
                    this.CalendarMah = Convert.ToInt32(Astronomy.nMod(this.ajz + 1.0, 12.0) + 1.0);

                    if (this.CalendarMah == 1)
                    {
                        this.CalendarSamvat = this.CalendarSamvat - 1;
                    }
                }

                // The same early-year correction as in the table-based calendar.
                if ((Idt.Month < 6) && (this.CalendarMah > 6))
                {
                    this.CalendarSamvat--;
                }

                // The second era is Samvat minus 881 in mode 4 (one more off before month 5),
                // minus 650 in mode 2 and minus 135 otherwise.
                if (GlobalFunction.OptCalanderMode == 4)
                {
                    this.CalendarSaka = this.CalendarSamvat - 881;
                    if (this.CalendarMah < 5)
                    {
                        this.CalendarSaka--;
                    }
                }
                else if (GlobalFunction.OptCalanderMode == 2)
                {
                    this.CalendarSaka = this.CalendarSamvat - 650;
                }
                else
                {
                    this.CalendarSaka = this.CalendarSamvat - 135;
                }

                // For the month length the same search is run for the next sign entry; dt1 keeps
                // the adjusted start of this month.
                dt1 = sp1;

                // SunDeg is now about ajz × 30 from the first search, so adding 31 before dividing
                // gives the next sign index, e.g. 60.0 becomes floor(91/30) = 3.
                this.ajz = Math.Floor((this.SunDeg + 31.0) / 30.0);
                mon1 = this.SunDeg - (this.ajz * 30.0);
                i = 1;
                for (; i <= 10; i++)
                {
                    sp1 = sp1 - (mon1 * 365.25) / 360.0;
                    this.SunDeg = astro.CalcDegree(1, sp1);
                    mon1 = this.SunDeg - (this.ajz * 30.0);
                    if (mon1 > 180.0)
                    {
                        mon1 = mon1 - 360.0;
                    }
                    else if (mon1 < (180.0 * -1))
                        mon1 += 360.0;

                    if (Math.Abs(mon1) < 0.0001) i = 99;
                }

                // The next entry is adjusted by the same mode rule, so both ends of the month are
                // counted alike.
                j = 0;
                if (GlobalFunction.OptCalanderMode == 2)
                {
                    sp1 = this.HourCorrection(sp1);
                }
                else if (GlobalFunction.OptCalanderMode == 3)
                {
                    sp2 = astro.SunSet(sp1);
                    if (sp1 > sp2)
                    {
                        sp1 = sp2 + 1.0;
                    }
                    else
                    {
                        sp1 = sp2;
                    }
                    j = 1;
                }
                else if (GlobalFunction.OptCalanderMode == 4)
                {
                    sp2 = astro.SunRise(sp1);
                    if (((sp1 - sp2) * 60.0) < 18.0)
                    {
                        sp2 = astro.SunRise(sp2 - 0.5);
                    }
                    sp1 = sp2 + 0.3;
                }
                else if (GlobalFunction.OptCalanderMode == 5)
                {
                    sp1 = this.HourCorrection(sp1);
                }
                else
                {
                    sp2 = astro.SunRise(sp1);
                    if (sp2 > sp1)
                    {
                        sp1 = sp2 - 1.0;
                    }
                    else
                    {
                        sp1 = sp2;
                    }
                }

                // CalendarMonthDays is the rounded number of days between the two adjusted starts.
                this.CalendarMonthDays = (int)(sp1 - dt1 + 0.5);
            }
            catch (Exception ex)
            {

            }
        }

     


        /// <summary>
        /// Calculate Kal For Gujrati and  Malayalam Calendar 
        /// </summary>
        /// <param name="Idt"></param>
        /// <param name="Itim"></param>
        void CalcGujarati(DtType Idt, TmType Itim)
        {
            try
            {

                // Runs the lunar calculation and then adjusts it. Months below 8 move both era
                // years on by one, and in paksha 2 the month moves on by one, with 12 wrapping to
                // 1.
                this.CalcPaunjabiNew(Idt, Itim);

                if (this.CalendarMah < 8)
                {
                    this.CalendarSamvat++;
                    this.CalendarSaka++;
                }
                if (this.CalendarPaksh == 2)
                {
                    this.CalendarMah = (this.CalendarMah % 12) + 1;
                }


            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Calculate Kal For Punjabi Calendar  
        /// </summary>
        /// <param name="Idt"></param>
        /// <param name="Itim"></param>
        void CalcPaunjabiNew(DtType Idt, TmType Itim)
        {
            try
            {

                Astronomy astro = new Astronomy();

                double dt1;
                double sp1;
                double sp2;
                double m2;
                double mon1;
                double sunrise;
                int k;
                DtType od = Idt;

                // aka records how the sunrise tithi relates to the neighbouring sunrises and is
                // reset on every call.
                aka = 0;

                // ajz is the Moon–Sun elongation at the day's sunrise divided by 12, the tithi as
                // a fraction; CalendarTithi is its whole part, 0 to 29.
                dt1 = astro.Days(Idt, Itim);
                sunrise = astro.SunRise(dt1);

                ajz = Astronomy.nMod(astro.CalcDegree(2, sunrise) - astro.CalcDegree(1, sunrise), 360.0);

                sp1 = sunrise;

                ajz = ajz / 12.0;

                CalendarTithi = Convert.ToInt32(Math.Floor(ajz));

                // Near the start of a tithi (fraction below 0.2) the next sunrise is checked; the
                // same tithi there sets aka to 1.
                if (ajz - CalendarTithi < 0.2)
                {
                    sp2 = astro.SunRise(dt1 + 1);
                    m2 = Astronomy.nMod(astro.CalcDegree(2, sp2) - astro.CalcDegree(1, sp2), 360.0) / 12.0;
                    k = Convert.ToInt32(Math.Floor(m2));

                    if (CalendarTithi == k)
                    {
                        aka = 1;
                    }
                }
                else if (ajz - CalendarTithi > 0.8)
                {
                    // Near the end of a tithi (above 0.8) the previous sunrise is checked first,
                    // and the same tithi there sets aka to 2. Otherwise, if the next sunrise
                    // already shows the tithi two further on, aka becomes 3 (CalendarTithi 5 with
                    // k 7).
                    sp2 = astro.SunRise(dt1 - 1);
                    m2 = Astronomy.nMod(astro.CalcDegree(2, sp2) - astro.CalcDegree(1, sp2), 360.0) / 12.0;
                    k = Convert.ToInt32(Math.Floor(m2));
                    if (CalendarTithi == k)
                    {
                        aka = 2;
                    }
                    else
                    {
                        sp2 = astro.SunRise(dt1 + 1);
                        m2 = Astronomy.nMod(astro.CalcDegree(2, sp2) - astro.CalcDegree(1, sp2), 360.0) / 12.0;
                        k = Convert.ToInt32(Math.Floor(m2));
                        if (CalendarTithi == Astronomy.nMod(k - 2, 30.0))
                        {
                            aka = 3;
                            sp1 = sp1 + .5;
                            m2 = Astronomy.nMod(astro.CalcDegree(2, sp1) - astro.CalcDegree(1, sp1), 360.0);
                        }

                    }
                }

                
                // ajz goes back to degrees. In mode 6, values of 180 or more become negative, so
                // the search below runs forward to the next new moon instead of back to the
                // previous one.
                ajz = ajz * 12.0;

                if ((GlobalFunction.OptCalanderMode == 6) && (ajz >= 180.0))
                {
                    ajz = ajz - 360.0;
                }

                // After FindNewMoon, sunrise holds the new-moon moment and ajz holds the Sun's
                // longitude at that moment.
                this.FindNewMoon(ref sunrise, ref ajz);

                od.NumToDateType(sunrise);

                // mon1 is the Sun's position within its sign at that new moon, and ajz becomes the
                // sign index.
                mon1 = Astronomy.nMod(ajz, 30.0);

                ajz = Math.Floor(ajz / 30.0);

                this.CalendarAdhik = 0;

                // A new moon within 3 degrees of a sign start triggers a check of a neighbouring
                // one. Passing −360 makes the first step 29.53 days forward, so it reaches the
                // next new moon; a Sun more than 27 degrees into its sign there sets CalendarAdhik
                // to 1. Mode 6 also checks the previous new moon (+360) and adds 3.
                if (mon1 < 3)
                {
                    sp2 = -360.0;
                    m2 = sunrise;
                    this.FindNewMoon(ref sunrise, ref sp2);

                    if (Astronomy.nMod(sp2, 30.0) > 27.0)
                    {
                        this.CalendarAdhik = 1;
                    }
                    if (GlobalFunction.OptCalanderMode == 6)
                    {
                        sunrise = m2;
                        sp2 = 360.0;
                        this.FindNewMoon(ref sunrise, ref sp2);
                        if (Astronomy.nMod(sp2, 30.0) > 27.0)
                        {
                            this.CalendarAdhik = this.CalendarAdhik + 3;
                        }
                    }
                }
                else if (mon1 > 27.0)
                {
                    // The matching case near a sign end: +360 steps back to the previous new moon,
                    // where a Sun under 3 degrees into its sign sets 2. Mode 7 also checks the
                    // next new moon and adds 3.
                    sp2 = 360.0;
                    m2 = sunrise;
                    this.FindNewMoon(ref sunrise, ref sp2);
                    if (Astronomy.nMod(sp2, 30.0) < 3)
                    {
                        this.CalendarAdhik = 2;
                    }
                    if (GlobalFunction.OptCalanderMode == 7)
                    {
                        sunrise = m2;
                        sp2 = -360.0;
                        this.FindNewMoon(ref sunrise, ref sp2);
                        if (Astronomy.nMod(sp2, 30.0) < 3)
                        {
                            this.CalendarAdhik = this.CalendarAdhik + 3;
                        }

                    }

                }

                

                // CalendarTithi, still 0 to 29, splits into paksha and day: 17 gives paksha 1 and
                // tithi 3, and the paksha becomes 2 after the increment below.
                this.CalendarPaksh = Convert.ToInt32(Math.Floor(CalendarTithi / 15.0));
                this.CalendarTithi = (this.CalendarTithi - this.CalendarPaksh * 15) + 1;
                // Mode 6 in the second paksha uses the sign index as the month; in every other
                // case the month is the next sign. Both are taken mod 12, and one is added below,
                // so sign 11 gives month 12 in the first case and month 1 otherwise.
                if ((GlobalFunction.OptCalanderMode == 6) && (this.CalendarPaksh == 1))
                {
                    this.CalendarMah = (int)Astronomy.nMod(this.ajz, 12.0);
                }
                else
                {
                    this.CalendarMah = ((int)Astronomy.nMod(this.ajz + 1.0, 12.0));
                }

                // Samvat is the Gregorian year plus 0x38, one more when the zero-based month is
                // above 6 and the Gregorian month is above 6. Saka is Samvat minus 0x87.
                this.CalendarSamvat = Idt.Year + 0x38;

                if (((this.CalendarMah > 6) && (Idt.Month > 6)))
                {
                    this.CalendarSamvat = this.CalendarSamvat + 1;
                }
                this.CalendarMah++;
                this.CalendarPaksh++;
                this.CalendarSaka = this.CalendarSamvat - 0x87;
            }
            catch (Exception ex)
            {

            }
        }

        //{ Hour correction }
        private double HourCorrection(double d)
        {
            // Shifts the day number by dZone/360 − TCor/24, floors it to a whole day and shifts
            // back, giving the start of the shifted day that contains d. For example, with a net
            // offset of 0.25, 100.1 becomes floor(100.35) − 0.25 = 99.75.
            return Math.Floor((d + (GlobalFunction.ActiveSet.dZone / 360.0)) - (GlobalFunction.ActiveSet.TCor / 24.0)) - ((GlobalFunction.ActiveSet.dZone / 360.0) - (GlobalFunction.ActiveSet.TCor / 24.0));
        }


        /// <summary>
        /// Moves d toward the moment the Moon–Sun elongation is zero. Each pass moves by the
        /// elongation e at 29.53/360 days per degree (about 0.082 day per degree), for at most 10
        /// passes, stopping under 0.0001 degree. On return, d holds that moment, e is overwritten
        /// with the Sun's longitude there, and SunDeg and MonDeg keep the last values.
        /// </summary>
        private void FindNewMoon(ref double d, ref double e)
        {
            Astronomy astro = new Astronomy();

            int i = 1;
            for (; i <= 10; i++)
            {
                d = d - e * 29.53 / 360.0;

                this.SunDeg = astro.CalcDegree(1, d);
                this.MonDeg = astro.CalcDegree(2, d);
                e = this.MonDeg - this.SunDeg;

                // Wrapping into ±180 makes every step after the first head for the nearest new
                // moon.
                if (e > 180.0)
                {
                    e = e - 360.0;
                }
                else
                {
                    if (e < (180.0 * -1))
                    {
                        e = e + 360.0;
                    }
                }

                if (Math.Abs(e) < 0.0001)
                {
                    i = 99;
                }


            }
            e = this.SunDeg;
        }

        /// <summary>
        /// Accepts only text that long.TryParse reads after trimming, and returns it re-formatted
        /// from the parsed number, so " 0042 " becomes "42". Null or any other text returns false
        /// with number set to null. FillSubEvents puts only these outputs into its query text.
        /// </summary>
        private static bool TryGetSqlNumber(string value, out string number)
        {
            long id;
            number = null;
            if (value == null || !long.TryParse(value.Trim(), out id))
                return false;
            number = id.ToString();
            return true;
        }

        public DataTable FillSubEvents(string StrPanchang, byte languagecode)
        {
            String etime = string.Empty;
            String eDescription = string.Empty;

            // Once a call has added a row, later calls return the same table whatever StrPanchang
            // and languagecode they pass.
            if (this.FillSubEventFlag)
            {
                return this.alb;
            }

            // Every call that is not served from the cache replaces alb with a new table, so an
            // earlier empty result is dropped.
            this.alb = new DataTable();

            DataColumnCollection dtColCollection = this.alb.Columns;

            try
            {
                string str;
                dtColCollection.Add(new DataColumn("CL_MONTH_ID", typeof(int)));
                dtColCollection.Add(new DataColumn("CL_DAY_ID", typeof(int)));
                dtColCollection.Add(new DataColumn("CL_TIME", typeof(string)));
                dtColCollection.Add(new DataColumn("TITHI_NAME", typeof(string)));
                dtColCollection.Add(new DataColumn("TITHI_COLOR_ID", typeof(int)));
                dtColCollection.Add(new DataColumn("NAKSHATRA_NAME", typeof(string)));
                dtColCollection.Add(new DataColumn("N_COLOR_ID", typeof(int)));
                dtColCollection.Add(new DataColumn("YOGA_NAME", typeof(string)));
                dtColCollection.Add(new DataColumn("YOGA_COLOR", typeof(string)));
                dtColCollection.Add(new DataColumn("KARANA_ID", typeof(int)));
                dtColCollection.Add(new DataColumn("KARANA_NAME", typeof(string)));
                //The names the festival engine (FindEvents) reads
                dtColCollection.Add(new DataColumn("r_id", typeof(int), "CL_DAY_ID"));
                dtColCollection.Add(new DataColumn("rvalue_e", typeof(string), "TITHI_NAME"));
                dtColCollection.Add(new DataColumn("rvalue_p", typeof(string), "NAKSHATRA_NAME"));
                dtColCollection.Add(new DataColumn("xCalculateOn", typeof(string), "YOGA_NAME"));
                dtColCollection.Add(new DataColumn("xReplaceableData", typeof(string), "YOGA_COLOR"));
                dtColCollection.Add(new DataColumn("xCalendar", typeof(int), "KARANA_ID"));
                dtColCollection.Add(new DataColumn("rItemType", typeof(string), "KARANA_NAME"));

                string classId;
                // A class id that is not a whole number returns the table with its columns but no
                // rows, and FillSubEventFlag stays unset.
                if (!TryGetSqlNumber(StrPanchang, out classId))
                {
                    return this.alb;
                }

                // Reads the active cluster rows of the class. In each row, CLUSTER_ID is a comma
                // list and SUB_NODE_IDS is a '#'-separated list of comma lists, paired by
                // position.
                str = "Select CLUSTER_ID,SUB_NODE_IDS,SUB_NODE_COLORS from mapi_panchang_clusters where CLASS_ID =" + classId + " and STATUS = 1";

                DataTable dt = new DataTable();
                dt = DBModule.GetDataTable(str, "Reading Panchang Sub Cluster Info", true);
                DataTable dtClusterValues = new DataTable();
                String[] aClusters;
                String[] aid;
                String[] aClusterValues;

                aClusters = null;
                aid = null;
                aClusterValues = null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    string cls = dt.Rows[i]["SUB_NODE_IDS"].ToString();
                    char[] chars = new char[] { '#' };
                    aClusters = cls.Split(chars);

                    string cids = dt.Rows[i]["CLUSTER_ID"].ToString();
                    chars = new char[] { ',' };

                    aid = cids.Split(chars);

                    // ClusterIds ends up holding the CLUSTER_ID text of the last row read.
                    ClusterIds = dt.Rows[i]["CLUSTER_ID"].ToString();

                    for (int j = 0; j < aClusters.Length; j++)
                    {
                        string strId = aClusters[j];

                        chars = new char[] { ',' };

                        aClusterValues = strId.Split(chars);

                        string clusterId;
                        // Group j pairs with the j-th id in CLUSTER_ID, and a non-numeric id skips
                        // the whole group. If there are more groups than ids, indexing aid throws,
                        // and the rows added so far are returned.
                        if (!TryGetSqlNumber(aid[j], out clusterId))
                        {
                            continue;
                        }

                        str = "Select CLUSTER_NAME from mapi_panchang_clusters where CLUSTER_ID=" + clusterId;
                        // The cluster's name is stored as CL_TIME on every row of its group.
                        etime = DBModule.GetExecuteScalar(str, "Reading Panchang Sub Cluster Info", true).ToString();

                        for (int k = 0; k < aClusterValues.Length; k++)
                        {
                            string subClusterId;
                            if (!TryGetSqlNumber(aClusterValues[k], out subClusterId))
                            {
                                continue;
                            }

                            // Sub-cluster details are read for language code 1 and only the first
                            // returned row is used; an id with no rows adds nothing.
                            str = "Select *  FROM mapi_panchang_sub_clusters where SUB_CLUSTER_ID = " + subClusterId + " and LNAGUAGE_CODE = 1";
                            dtClusterValues.Rows.Clear();
                            dtClusterValues = DBModule.GetDataTable(str, "Reading Panchang Sub Cluster Info", true);

                            if (dtClusterValues.Rows.Count > 0)
                            {
                                DataRow r = this.alb.NewRow();
                                // CL_MONTH_ID receives the cluster id text, converted to the
                                // column's int type on assignment.
                                r["CL_MONTH_ID"] = aid[j];
                                r["CL_DAY_ID"] = dtClusterValues.Rows[0]["CL_DAY_ID"];
                                r["CL_TIME"] = etime;
                                r["TITHI_NAME"] = dtClusterValues.Rows[0]["TITHI_NAME"];
                                r["TITHI_COLOR_ID"] = dtClusterValues.Rows[0]["TITHI_COLOR_ID"];
                                r["NAKSHATRA_NAME"] = dtClusterValues.Rows[0]["NAKSHATRA_NAME"];
                                r["N_COLOR_ID"] = dtClusterValues.Rows[0]["N_COLOR_ID"];
                                r["YOGA_NAME"] = dtClusterValues.Rows[0]["YOGA_NAME"];
                                r["YOGA_COLOR"] = dtClusterValues.Rows[0]["YOGA_COLOR"];
                                r["KARANA_ID"] = dtClusterValues.Rows[0]["KARANA_ID"];
                                r["KARANA_NAME"] = dtClusterValues.Rows[0]["KARANA_NAME"];
                                this.alb.Rows.Add(r);

                                // The cache flag is set only after a row has been added.
                                this.FillSubEventFlag = true;
                            }


                        }
                    }

                }


            }

            catch (Exception ex)
            {

            }
            return this.alb;
        }

        /// <summary>
        /// Passes the karana number to nDivYoga_Group_Ni and returns its group.
        /// </summary>
        private byte FindWeek(byte karana) { return nDivYoga_Group_Ni(karana); }

        /// <summary>
        /// Maps a number to a group. 0 gives 10; 57 and above give value − 50 (57 gives 7, 60 gives
        /// 10); 1 to 56 give (value − 1) mod 7, so 1 and 8 give 0 and 56 gives 6. Every byte value
        /// falls into one of these three cases.
        /// </summary>
        private Byte nDivYoga_Group_Ni(byte yoga)
        {
            int yoga_group = 0;

            try
            {
                if (yoga == 0)
                {
                    yoga_group = 10;
                }
                else if (yoga >= 57)
                {
                    yoga_group = yoga - 50;
                }
                else if ((yoga > 0) && (yoga < 57))
                {
                    yoga_group = (yoga - 1) % 7;
                }
            }
            catch (Exception e)
            {
            }
            return (byte)yoga_group;
        }


    }
}
