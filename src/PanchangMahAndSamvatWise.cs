/*
 * Converts between gregorian dates and Panchang values (Mah, Adhik, tithi, paksh, samvat, saka)
 * held in the partial class's shared Calendar* fields, and runs month-wide and year-wide festival
 * searches on top of them. GetMah and GetSamvat are thin wrappers over CallAfterCalanderChange.
 * The three CalendarLunarToGregorian overloads read the Calendar* fields and locate a moment in
 * two iterative steps: first sun longitude, then moon-minus-sun angle, both through
 * Astronomy.CalcDegree. Along the way they also write the shared SunDeg, MonDeg and ajz fields.
 * PanchangMahWise and PanchangSamvatWise set those fields, briefly force
 * GlobalFunction.OptCalanderMode to 6 to find a span's first and last days, and then call
 * FillSubEvents, FillBinaryData and FindEvents over that span padded by two days on each side; the
 * remaining methods save and restore the global location and measure a day gap to a Moon sign
 * match.
 */
using System;
using System.Collections;
using System.Data;

namespace DallaRa
{
    public partial class Panchang
    {
        /// <summary>
        /// Calculates the Panchang Mah, Adhik, Tithi and Paksh of the input gregorian date.
        /// </summary>
        /// <param name="piday">input gregorian date</param>
        public void GetMah(DtType piday, out int pCalendarMah, out int pCalendarAdhik, out int pCalendarTithi,out int pCalendarPaksh)
        {
            int pCalendarTaradiSubGrahYuti=0;
            int temp3;
                // CallAfterCalanderChange's six outs are taken by position: paksh, tithi, then the
                // two values GetSamvat returns as samvat and saka, then mah and adhik; the two
                // locals only absorb the slots GetMah does not return.
                CallAfterCalanderChange(piday, out pCalendarPaksh, out pCalendarTithi, out pCalendarTaradiSubGrahYuti, out temp3, out pCalendarMah, out pCalendarAdhik);

        }

        /// <summary>
        /// Calculates the Panchang Samvat and Saka of the input gregorian date.
        /// </summary>
        /// <param name="piday">input gregorian date</param>
        public void GetSamvat(DtType piday, out int pCalendarSamvat, out int pCalendarSaka)
        {
            int temp1;
            int temp2;
            int temp4;
            int temp6;
            // Only the third and fourth slots are kept here, in the same six-slot order GetMah
            // relies on, so any change to CallAfterCalanderChange's parameter order affects both
            // wrappers.
            CallAfterCalanderChange(piday, out temp6, out temp4, out pCalendarSamvat, out pCalendarSaka, out temp1, out temp2);

        }

        /// <summary>
        /// Calculates the gregorian date of the Panchang Mah starting from the calendar state of the input date, on the basis of sun and moon movement.
        /// </summary>
        /// <param name="piday">input gregorian date</param>
        /// <param name="pCalendarMah">Panchang Mah</param>
        /// <param name="pNextMonth">0 if the year may step back when moving to the first Mah</param>
        /// <returns>Gregorian date</returns>
        public DtType CalendarLunarToGregorian(DtType piday, int pCalendarMah, int pNextMonth)
        {
            double d;
            double dMoonToSunSubtraction;
            double dMoonToSunSubtractionTemp = 0;
            double CalcDegree;
            Int16 i;
            // The catch below swallows every exception, so on failure this freshly constructed
            // DtType is what the method returns.
            DtType dReturnval = new DtType();

            try
            {
                Astronomy amat = new Astronomy();

                TmType varTime = new TmType();
                varTime.Hour = 12;
                varTime.Minute = 0;
                varTime.Second = 0;

                // CalcRegionalCalendar evaluates piday at noon and fills CalendarMah,
                // CalendarPaksh, CalendarAdhik, CalendarSamvat and CalendarTithi, which the rest
                // of the method reads and rewrites.
                CalcRegionalCalendar(piday, varTime);
                // The samvat comes from the input date, so it is shifted when the target Mah lies
                // in another year. For example, a state of Mah 1, paksh 2, adhik 0 with
                // pCalendarMah 5 raises CalendarSamvat by one. A target of Mah 1 from any later
                // Mah lowers it by one, but only when pNextMonth is 0.
                if (CalendarMah == 1 && CalendarPaksh == 2 && CalendarAdhik == 0 && pCalendarMah > 1)
                   CalendarSamvat++;
                else if (pCalendarMah == 1 && CalendarMah > 1 && pNextMonth == 0)
                    CalendarSamvat--;

                // An Adhik value above 1 survives only when the target is the input date's own
                // Mah, so the extra-lunation step for Adhik 2 below applies only within that
                // month.
                if (CalendarMah != pCalendarMah && CalendarAdhik > 1)
                    CalendarAdhik = 0;

                // From here on the field, not the parameter, drives the computation, and it stays
                // set on the class after return.
                CalendarMah = pCalendarMah;

                // First guess of the day number: whole years from samvat 2057 at 365.2564 days
                // each, plus a mode-dependent base (104 in mode 6, 290 otherwise) and 30.5 days
                // per month offset through Astronomy.yw. The loops below only refine this guess,
                // so it just has to land near the wanted solar month.
                if (GlobalFunction.OptCalanderMode == 6)
                { 
                    d = (CalendarSamvat - 2057) * 365.2564 + 104.0 + 30.5 * Astronomy.yw((CalendarMah - 2), 12);
                    // In mode 6, Mah 1 in paksh 1 is placed one year earlier, 365.256 days back.
                    if (CalendarMah == 1 && CalendarPaksh == 1) d = d - 365.256;
                }
                else
                {
                    d = (CalendarSamvat - 2057) * 365.2564 + 290.0 + 30.5 * Astronomy.yw((CalendarMah - 8), 12);
                }

                // Target sun longitude for the Mah: 30 degrees for each step of
                // Astronomy.yw(CalendarMah - 2, 12).
                ajz = Astronomy.yw((CalendarMah - 2), 12) * 30;


                SunDeg = amat.CalcDegree(1, d);
                dMoonToSunSubtraction = SunDeg - ajz;
                // Up to ten Newton-style steps move d by the sun-longitude error times
                // 365.2564/360, about 1.0146 days per degree. The error is wrapped into -180..180
                // so a target near 0/360 cannot push d a whole year away, and setting i to 99 ends
                // the loop once the error is below 0.0001 degree.
                for (i = 1; i <= 10; i++)
                {
                    d = d - dMoonToSunSubtraction * 365.2564 / 360;
                    SunDeg = amat.CalcDegree(1, d);
                    dMoonToSunSubtraction = SunDeg - ajz;
                    if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                    else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                    if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;
                
                }

                MonDeg = amat.CalcDegree(2, d);
                // Moon-over-sun angle at the moment the sun reaches the target longitude; it
                // serves both for the adhik test and as the starting error of the main search.
                dMoonToSunSubtractionTemp = Astronomy.yw((MonDeg - SunDeg), 360);

                // temp keeps this solar moment so the main search restarts from it after the adhik
                // test has moved d.
                double temp = d;

                // The adhik test runs only when CalendarAdhik is 0 and the angle at the ingress is
                // under 30 degrees. Its first step of -30 degrees moves d about 30.44 days ahead
                // to the sun's next 30-degree point. If the angle there is still under 60,
                // CalendarAdhik becomes 1.
                if (CalendarAdhik == 0 && dMoonToSunSubtractionTemp < 30)
                {
                    ajz = Astronomy.yw(ajz + 30, 360);
                    dMoonToSunSubtraction = -30;
                    for (i = 1; i <= 10; i++)
                    {
                        d = d - dMoonToSunSubtraction * 365.2564 / 360.0;
                        SunDeg =  amat.CalcDegree(1, d);
                        dMoonToSunSubtraction = SunDeg - ajz;
                        if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                        else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                         if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;
                    }
                    MonDeg =  amat.CalcDegree(2, d);
                    dMoonToSunSubtraction = Astronomy.yw(MonDeg - SunDeg, 360);
                    if (dMoonToSunSubtraction < 60) CalendarAdhik = 1;


                }
                //Main Part
                if (GlobalFunction.OptCalanderMode == 6)
                    ajz = ((CalendarTithi - 1) * 12) - ((CalendarPaksh - 1) * 180);
                else
                    ajz = ((CalendarTithi - 1) * 12) + ((CalendarPaksh - 1) * 180);

              

                // ajz now holds the angle at which the wanted tithi begins: 12 degrees per tithi,
                // with paksh 2 shifting it by 180, subtracted in mode 6 and added otherwise. For
                // example, tithi 1 paksh 2 gives -180 in mode 6. The extra -360 makes the first
                // step carry d about one lunation forward: with an angle of 20 and ajz 0 the error
                // is -340, which moves d 340 * 29.53 / 360, about 27.9 days.
                dMoonToSunSubtraction = dMoonToSunSubtractionTemp - ajz - 360;
                // For Adhik 2 the error grows by a further -360, so the search lands one more
                // lunation, about 29.53 days, later.
                if (CalendarAdhik == 2) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                d = temp;

                // Refines d until the negated Astronomy.yw(SunDeg - MonDeg, 360) equals ajz within
                // 0.0001 degree, at about 0.082 day per degree, wrapping the error as in the solar
                // loop.
                for (i = 1; i <= 10; i++)
                {
                    d = d - dMoonToSunSubtraction * 29.53 / 360;
                    SunDeg =  amat.CalcDegree(1, d);
                    MonDeg = amat.CalcDegree(2, d);
                    dMoonToSunSubtraction = -Astronomy.yw(SunDeg - MonDeg, 360) - ajz;
                    if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                    else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                    if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;

                }


                // By default the day after d's own day is taken, because d's sunrise has already
                // passed; the next line covers the case where it has not.
                CalcDegree =  amat.SunRise(d) +1;
                if (CalcDegree - 1 > d) CalcDegree = CalcDegree - 1; //begun between midnight and sunrise: that sunrise holds it
            
                // To find the Date converted from Double
                dReturnval.NumToDateType(CalcDegree);
                

            }
            catch (Exception ex)
            {
            }
            return(dReturnval);

        }



        /// <summary>
        /// Calculates the gregorian date of the Panchang Mah from the current calendar state, on the basis of sun and moon movement.
        /// </summary>
        /// <param name="pCalendarMah">Panchang Mah</param>
        /// <returns>Gregorian date</returns>
        public DtType CalendarLunarToGregorian(int pCalendarMah)
        {
            double d;
            double dMoonToSunSubtraction;
            double dMoonToSunSubtractionTemp = 0;
            double CalcDegree;
            Int16 i;
            DtType dReturnval = new DtType();

            try
            {
                Astronomy amat = new Astronomy();

                // The target comes from the CalendarMah field, which callers set first. A single
                // wrap of 12 maps 13 to 1 and 0 to 12, so PanchangMahWise can pass pCalendarMah +
                // 1. No CalcRegionalCalendar call or samvat shift happens here, so the other
                // Calendar* fields must already hold the wanted values.
                if (CalendarMah < 1)
                    CalendarMah = CalendarMah + 12;
                else if (CalendarMah > 12)
                    CalendarMah = CalendarMah - 12;

                // Same first guess, solar loop, adhik test, angle search and sunrise step as the
                // three-argument overload; a change to one copy must be mirrored in the other two.
                if (GlobalFunction.OptCalanderMode == 6)
                {
                    d = (CalendarSamvat - 2057) * 365.2564 + 104.0 + 30.5 * Astronomy.yw((CalendarMah - 2), 12);
                    if (CalendarMah == 1 && CalendarPaksh == 1) d = d - 365.256;
                }
                else
                {
                    d = (CalendarSamvat - 2057) * 365.2564 + 290.0 + 30.5 * Astronomy.yw((CalendarMah - 8), 12);
                }

                ajz = Astronomy.yw((CalendarMah - 2), 12) * 30;
                SunDeg = amat.CalcDegree(1, d);
                dMoonToSunSubtraction = SunDeg - ajz;
                for (i = 1; i <= 10; i++)
                {
                    d = d - dMoonToSunSubtraction * 365.2564 / 360;
                    SunDeg = amat.CalcDegree(1, d);
                    dMoonToSunSubtraction = SunDeg - ajz;
                    if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                    else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                    if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;

                }

                MonDeg = amat.CalcDegree(2, d);
                dMoonToSunSubtractionTemp = Astronomy.yw((MonDeg - SunDeg), 360);

                double temp = d;

                // This test can set the shared CalendarAdhik to 1, and the value stays set for
                // later calls on the same instance.
                if (CalendarAdhik == 0 && dMoonToSunSubtractionTemp < 30)
                {
                    ajz = Astronomy.yw(ajz + 30, 360);
                    dMoonToSunSubtraction = -30;
                    for (i = 1; i <= 10; i++)
                    {
                        d = d - dMoonToSunSubtraction * 365.2564 / 360.0;
                        SunDeg = amat.CalcDegree(1, d);
                        dMoonToSunSubtraction = SunDeg - ajz;
                        if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                        else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                        if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;
                    }
                    MonDeg = amat.CalcDegree(2, d);
                    dMoonToSunSubtraction = Astronomy.yw(MonDeg - SunDeg, 360);
                    if (dMoonToSunSubtraction < 60) CalendarAdhik = 1;


                }
                //Main Part
                if (GlobalFunction.OptCalanderMode == 6)
                    ajz = ((CalendarTithi - 1) * 12) - ((CalendarPaksh - 1) * 180);
                else
                    ajz = ((CalendarTithi - 1) * 12) + ((CalendarPaksh - 1) * 180);

                dMoonToSunSubtraction = dMoonToSunSubtractionTemp - ajz - 360;
                if (CalendarAdhik == 2) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                d = temp;

                for (i = 1; i <= 10; i++)
                {
                    d = d - dMoonToSunSubtraction * 29.53 / 360;
                    SunDeg = amat.CalcDegree(1, d);
                    MonDeg = amat.CalcDegree(2, d);
                    dMoonToSunSubtraction = -Astronomy.yw(SunDeg - MonDeg, 360) - ajz;
                    if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                    else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                    if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;

                }


                CalcDegree = amat.SunRise(d) + 1;
                if (CalcDegree - 1 > d) CalcDegree = CalcDegree - 1; //begun between midnight and sunrise: that sunrise holds it

                // To find the Date converted from Double
                dReturnval.NumToDateType(CalcDegree);


            }
            catch (Exception ex)
            {
            }
            // On an exception the freshly constructed DtType comes back.
            return (dReturnval);

        }


        /// <summary>
        /// Calculates the day number of the Panchang Mah from the current calendar state, on the basis of sun and moon movement.
        /// </summary>
        /// <param name="pCalendarMah">Panchang Mah</param>
        /// <param name="MyDays1">on return the day number</param>
        public void CalendarLunarToGregorian(int pCalendarMah, out double MyDays1)
        {
            // d starts at 0 so MyDays1 still gets a value (1) if the try fails before d is
            // assigned.
            double d = 0;
            try
            {
                double dMoonToSunSubtraction;
                Int16 i;
                Astronomy amat = new Astronomy();

                // Same month wrap and search as the date-returning overload, but it stops at the
                // tithi moment d and skips the sunrise step.
                if (CalendarMah < 1)
                    CalendarMah = CalendarMah + 12;
                else if (CalendarMah > 12)
                    CalendarMah = CalendarMah - 12;

                if (GlobalFunction.OptCalanderMode == 6)
                {
                    d = (CalendarSamvat - 2057) * 365.2564 + 104.0 + 30.5 * Astronomy.yw((CalendarMah - 2), 12);
                    if (CalendarMah == 1 && CalendarPaksh == 1) d = d - 365.256;
                }
                else
                {
                    d = (CalendarSamvat - 2057) * 365.2564 + 290.0 + 30.5 * Astronomy.yw((CalendarMah - 8), 12);
                }

                ajz = Astronomy.yw((CalendarMah - 2), 12) * 30;
                SunDeg = amat.CalcDegree(1, d);
                dMoonToSunSubtraction = SunDeg - ajz;
                for (i = 1; i <= 10; i++)
                {
                    d = d - dMoonToSunSubtraction * 365.2564 / 360;
                    SunDeg = amat.CalcDegree(1, d);
                    dMoonToSunSubtraction = SunDeg - ajz;
                    if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                    else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                    if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;

                }

                MonDeg = amat.CalcDegree(2, d);
                var dMoonToSunSubtractionTemp = Astronomy.yw((MonDeg - SunDeg), 360);

                double temp = d;


                if (CalendarAdhik == 0 && dMoonToSunSubtractionTemp < 30)
                {
                    ajz = Astronomy.yw(ajz + 30, 360);
                    dMoonToSunSubtraction = -30;
                    for (i = 1; i <= 10; i++)
                    {
                        d = d - dMoonToSunSubtraction * 365.2564 / 360.0;
                        SunDeg = amat.CalcDegree(1, d);
                        dMoonToSunSubtraction = SunDeg - ajz;
                        if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                        else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                        if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;
                    }
                    MonDeg = amat.CalcDegree(2, d);
                    dMoonToSunSubtraction = Astronomy.yw(MonDeg - SunDeg, 360);
                    if (dMoonToSunSubtraction < 60) CalendarAdhik = 1;


                }
                //Main Part
                if (GlobalFunction.OptCalanderMode == 6)
                    ajz = ((CalendarTithi - 1) * 12) - ((CalendarPaksh - 1) * 180);
                else
                    ajz = ((CalendarTithi - 1) * 12) + ((CalendarPaksh - 1) * 180);

                dMoonToSunSubtraction = dMoonToSunSubtractionTemp - ajz - 360;
                if (CalendarAdhik == 2) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                d = temp;
                for (i = 1; i <= 10; i++)
                {
                    d = d - dMoonToSunSubtraction * 29.53 / 360;
                    SunDeg = amat.CalcDegree(1, d);
                    MonDeg = amat.CalcDegree(2, d);
                    dMoonToSunSubtraction = -Astronomy.yw(SunDeg - MonDeg, 360) - ajz;
                    if (dMoonToSunSubtraction > 180) dMoonToSunSubtraction = dMoonToSunSubtraction - 360;
                    else if (dMoonToSunSubtraction < -180) dMoonToSunSubtraction = 360 + dMoonToSunSubtraction;
                    if (Math.Abs(dMoonToSunSubtraction) < 0.0001) i = 99;

                }


            }
            catch (Exception ex)
            {
            }
            // Assigned outside the try, so the out is always set: one day past d, from wherever
            // the computation stopped, with no sunrise check.
            MyDays1 = d + 1;

        }

        /// <summary>
        /// Calculate the Panchang Tithi falling in the required Panchang Mah and return start and end switch date
        /// of Panchang Tithi.
        /// </summary>
        /// <param name="piday">input gregorian date</param>
        /// <param name="PanchangFestivals">festival filter passed on to FillSubEvents</param>
        /// <param name="strFestival">it contain key/value pair of outputs names with input panchang Tithi</param>
        /// <param name="strDate">start/end date of Panchang Tithi</param>
        /// <param name="strFestivalEventVal">facts of the output</param>
        /// <param name="pStartDate">Start Date of Panchang Tithi</param>
        /// <param name="pEndDate">End Date of Panchang Tithi</param>
        /// <param name="pCalendarMah">Panchang Month</param>
        /// <param name="langcode">Language to work with,pass 1 if Hindi</param>
        /// <returns>result of the daily Panchang calculation, 0 if the date is outside the stored range</returns>
        public int PanchangMahWise(DtType piday, string PanchangFestivals,out Hashtable strFestival, out Hashtable strDate, out Hashtable strFestivalEventVal, out DtType pStartDate, out DtType pEndDate, int pCalendarMah, byte langcode)
        {
            strFestival = new Hashtable();
            strDate = new Hashtable();
            pStartDate = new DtType();
            pEndDate = new DtType();
            strFestivalEventVal = new Hashtable();
            // alj is replaced on every call with a seven-column table typed int, string, int, int,
            // int, string, string, so rows from an earlier search do not carry over.
            alj = new DataTable();
            var alx = alj.Columns;
            int ReturnValue = 0;
            int i;
            // Saves the caller's calendar mode: the month bounds below are found in mode 6, and
            // the mode is restored on the normal path and in the catch.
            byte calmode = GlobalFunction.OptCalanderMode;
            DataColumn[] dtCol;
            dtCol = new DataColumn[7];
            dtCol[0] = new DataColumn(c.wg(1246007443), typeof(int));
            dtCol[1] = new DataColumn(c.wg(1246007487), typeof(string));
            dtCol[2] = new DataColumn(c.wg(1246010521), typeof(int));
            dtCol[3] = new DataColumn(c.wg(1246010519), typeof(int));
            dtCol[4] = new DataColumn(c.wg(1246010531), typeof(int));
            dtCol[5] = new DataColumn(c.wg(1246010552), typeof(string));
            dtCol[6] = new DataColumn(c.wg(1246010185), typeof(string));

            alx.AddRange(dtCol);

            ReturnValue = 0;
            try
            {
                var varTime = new TmType();
                // Fixed time of day parsed from a stored string; every Days conversion in this
                // method uses it.
                varTime.StrToTmType(c.wg(1246011127));
                Astronomy amat = new Astronomy();
               
                // The sunrise day number of the input date is compared with the sunrises of two
                // values read from the database. A date before the first or after the second
                // returns 0 before any mode change or event search.
                var y1 = amat.SunRise(amat.Days(piday, varTime));
                string strSql;
                strSql = c.wg(1246010182);
                var y2 = Convert.ToDouble(DBModule.GetExecuteScalar(strSql, c.wg(1246011275), true));
                y2 = amat.SunRise(y2);
                if (y1 < y2)
                {
                    ReturnValue = 0;
                    return ReturnValue;
                }
                strSql = c.wg(1246010236);
                var y3 = Convert.ToDouble(DBModule.GetExecuteScalar(strSql, c.wg(1246011275), true));
                y3 = amat.SunRise(y3);
                if (y1 > y3)
                {
                    ReturnValue = 0;
                    return ReturnValue;
                }
                
                // FillSubEvents is given the festival filter and language before FillBinaryData
                // and FindEvents run.
                FillSubEvents(PanchangFestivals, langcode);

                double d1 = 0;
                double d2 = 0;

               
                var dtDate = new DtType();


                DateTime dtEndDate = new DateTime();
                DateTime dtEndDate1 = new DateTime();
                DateTime dtEndDate2 = new DateTime();

                DateTime dtStartDate = new DateTime();

                // Fixed GlobalFunction limits are set before any astronomical step: Lmt 12964 and
                // Lmt1 2000 below it, 10964.
                GlobalFunction.Lmt = 12964;
                GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;

                int j1 = 0;
                GlobalFunction.OptCalanderMode = 6; //the Chaitradi purnimanta months the job counts, in any calendar mode
                // Samvat and saka of the input date, then tithi 1 of paksh 2 of the requested Mah
                // (ajz -180 in mode 6), give the span's start. It is kept in dtEndDate and later
                // returned as pStartDate.
                GetSamvat(piday, out j1, out i);
                CalendarSaka = i;
                CalendarSamvat = j1;
                CalendarTithi = 1;
                CalendarPaksh = 2;
                CalendarMah = pCalendarMah;
                dtDate = CalendarLunarToGregorian(CalendarMah);
                dtEndDate = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day);
                dtDate.StrToDtType(dtEndDate.ToString(c.wg(1246008974)));
                //
                dtEndDate1 = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day);
                // A date 20 days past the start, too early for the next Mah to have begun, is used
                // to reread samvat and saka, so the next Mah is searched in the samvat that date
                // belongs to.
                dtEndDate1=dtEndDate1.AddDays(20);
                dtDate.StrToDtType(dtEndDate1.ToString(c.wg(1246008974)));

                GetSamvat(dtDate, out j1, out i);
                CalendarSaka = i;
                CalendarSamvat = j1;
                CalendarTithi = 1;
                CalendarPaksh = 2;
                // pCalendarMah + 1 may be 13; the one-argument overload wraps it to 1.
                CalendarMah = pCalendarMah + 1;
                dtDate = CalendarLunarToGregorian(CalendarMah);
                dtEndDate2 = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day);
                // The day before the next Mah's tithi 1 of paksh 2 is the candidate last day of
                // this Mah.
                dtEndDate2 = dtEndDate2.AddDays(-1);
                dtDate.StrToDtType(dtEndDate2.ToString(c.wg(1246008974)));

                // The argument is the CalendarMah that CalcRegionalCalendar has just set for
                // dtDate, so the overload keeps that day's own Mah and tithi and returns the date
                // on which that tithi begins.
                CalcRegionalCalendar(dtDate, varTime);
                dtDate = this.CalendarLunarToGregorian(dtDate, CalendarMah, 0);
                var zj = CalendarTithi;
      
                // zj is the tithi the overload left in CalendarTithi; if it is 15, that date
                // becomes the end as it is.
                if (zj == 15)
                    dtEndDate2 = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day);
                else
                {
                    // Otherwise zj becomes the number of tithis still missing (tithi 13 gives 2),
                    // and the sunrise zj days later is checked. There, Astronomy.yw(moon1 - earth,
                    // 360) / 12, truncated, gives ajz. Then CalendarTithi - 1 + zj - ajz (for
                    // example 13 - 1 + 2 - 14 = 0) goes through Astronomy.yw with 15, and results
                    // above 7 are made negative, giving a signed day correction.
                    zj = 15 - zj;
                    d1 = amat.Days(dtDate, varTime);
                    d2 = amat.SunRise(d1 + zj);
                    ajz = (int)(Astronomy.yw(amat.moon1(d2) - amat.earth(d2), 360) / 12);
                    ajz = Astronomy.yw(CalendarTithi - 1 + zj - ajz, 15);
                    if (ajz > 7)
                        ajz = ajz - 15;
                    dtDate.Day = dtDate.Day + (zj + (int)ajz);
                    
                    // A correction of exactly 1 is checked again at the new date's own sunrise,
                    // and the date steps back one day if the same expression is still above 0.
                    if (ajz == 1)
                    {
                        d1 = amat.Days(dtDate, varTime);
                        d2 = amat.SunRise(d1);
                        ajz = (int)(Astronomy.yw(amat.moon1(d2) - amat.earth(d2), 360) / 12);
                        ajz = Astronomy.yw(CalendarTithi - 1 + zj - ajz, 15);
                        if (ajz > 0)
                            dtDate.Day = dtDate.Day - 1;
                    }
                    // Day was raised by plain addition, so it passes through NormalDate before the
                    // DateTime constructor, which throws for a day past the month's end.
                    GlobalFunction.NormalDate(ref dtDate.Day, ref dtDate.Month, ref dtDate.Year);
                    dtEndDate2 = new DateTime(dtDate.Year, dtDate.Month, dtDate.Day);
                }
                // The caller's mode is back in force before FillBinaryData and FindEvents run.
                GlobalFunction.OptCalanderMode = calmode;
                // Two days of padding on each side of the Mah span form the range given to
                // FillBinaryData and FindEvents; pStartDate and pEndDate carry the unpadded
                // bounds.
                dtStartDate = dtEndDate.AddDays(-2);
                dtEndDate1 = dtEndDate2.AddDays(2);
                dtDate.Day =dtStartDate.Day;
                dtDate.Month=dtStartDate.Month;
                dtDate.Year=dtStartDate.Year;
                var dtDate1 = new DtType();

                dtDate1.Day=dtEndDate1.Day;
                dtDate1.Month=dtEndDate1.Month;
                dtDate1.Year=dtEndDate1.Year;

                FillBinaryData(dtDate, dtDate1);
                pStartDate.StrToDtType(dtEndDate.ToString(c.wg(1246008974)));
                pEndDate.StrToDtType(dtEndDate2.ToString(c.wg(1246008974)));
                ReturnValue = FindEvents(ref piday, out strFestival, out strDate, out strFestivalEventVal, langcode, ref dtDate, dtStartDate, dtEndDate1, dtEndDate, dtEndDate2);

            }
            catch (Exception ex)
            {
                // After any exception the caller's mode is restored and ReturnValue, still 0, is
                // returned.
                GlobalFunction.OptCalanderMode = calmode;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Calculate the Panchang Tithi falling in the required Panchang Samvat and return start and end switch date
        /// of Panchang Tithi.
        /// </summary>
        /// <param name="PanchangFestivals">festival filter passed on to FillSubEvents</param>
        /// <param name="strFestival">it contain key/value pair of outputs names with input panchang Tithi</param>
        /// <param name="strDate">start/end date of Panchang Tithi</param>
        /// <param name="strFestivalEventVal">facts of the output</param>
        /// <param name="pStartDate">Start Date of Panchang Tithi</param>
        /// <param name="pSamvat">Panchang Samvat in which We need tithi</param>
        /// <param name="langcode">Language to work with,pass 1 if Hindi</param>
        /// <returns>result of the daily Panchang calculation, 0 if the date is outside the stored range</returns>
        public int PanchangSamvatWise(string PanchangFestivals, out Hashtable strFestival, out Hashtable strDate, out Hashtable strFestivalEventVal, out DtType pStartDate, int pSamvat, byte langcode)
        {
            strFestival = new Hashtable();
            strDate = new Hashtable();
            pStartDate = new DtType();
            strFestivalEventVal = new Hashtable();
            // Same seven-column table as in PanchangMahWise, rebuilt per call.
            alj = new DataTable();
            var alx = alj.Columns;
            int ReturnValue = 0;
            DataColumn[] dtCol;
            dtCol = new DataColumn[7];
            dtCol[0] = new DataColumn(c.wg(1246007443), typeof(int));
            dtCol[1] = new DataColumn(c.wg(1246007487), typeof(string));
            dtCol[2] = new DataColumn(c.wg(1246010521), typeof(int));
            dtCol[3] = new DataColumn(c.wg(1246010519), typeof(int));
            dtCol[4] = new DataColumn(c.wg(1246010531), typeof(int));
            dtCol[5] = new DataColumn(c.wg(1246010552), typeof(string));
            dtCol[6] = new DataColumn(c.wg(1246010185), typeof(string));
           
            alx.AddRange(dtCol);
            
               
            ReturnValue = 0;
            try
            {
                var varTime = new TmType();
                varTime.StrToTmType(c.wg(1246011127));
                Astronomy amat = new Astronomy();
                DtType piday = new DtType();
                DateTime dt1;
                DateTime dt2;
                DateTime dt3;
                DateTime dt4;
                double d1;

                GlobalFunction.Lmt = 12964;
                GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
                
                // The year's start is tithi 1 of paksh 1 in Mah 1 of pSamvat, found in mode 6; in
                // that case the first guess is moved a year back (365.256 days) before the search.
                CalendarSamvat = pSamvat;
                CalendarPaksh = 1;
                CalendarMah = 1;
                CalendarTithi = 1;
                byte calmode = GlobalFunction.OptCalanderMode;
                GlobalFunction.OptCalanderMode = 6; //the Chaitradi year the job counts, in any calendar mode
                piday = CalendarLunarToGregorian(CalendarMah);
                GlobalFunction.OptCalanderMode = calmode;
                // The returned date passes through NormalDate before it feeds Days and DateTime.
                GlobalFunction.NormalDate(ref piday.Day, ref piday.Month, ref piday.Year);
                // Unlike PanchangMahWise, the database range check uses this computed year start
                // rather than an input date; outside the range the method returns 0.
                d1 = amat.SunRise(amat.Days(piday, varTime));
                string strSql = c.wg(1246010182);
                var y2 = Convert.ToDouble(DBModule.GetExecuteScalar(strSql, c.wg(1246011275), true));
                y2 = amat.SunRise(y2);
                if (d1 < y2)
                {
                    ReturnValue = 0;
                    return ReturnValue;
                }
                strSql = c.wg(1246010236);
                var y3 = Convert.ToDouble(DBModule.GetExecuteScalar(strSql, c.wg(1246011275), true));
                y3 = amat.SunRise(y3);
                if (d1 > y3)
                {
                    ReturnValue = 0;
                    return ReturnValue;
                }

                dt1 = new DateTime(piday.Year, piday.Month, piday.Day);
                // The end is tithi 15 of paksh 2 in the same Mah 1 state, ajz = 14 * 12 - 180 =
                // -12 in mode 6. A CalendarAdhik of 1 set by the first lookup carries into this
                // one.
                CalendarPaksh = 2;
                CalendarTithi = 15;
                GlobalFunction.OptCalanderMode = 6;
                piday = CalendarLunarToGregorian(CalendarMah);
                GlobalFunction.OptCalanderMode = calmode;
                GlobalFunction.NormalDate(ref piday.Day, ref piday.Month, ref piday.Year);
                dt2 = new DateTime(piday.Year, piday.Month, piday.Day);
                // Two days of padding each side, as in PanchangMahWise.
                dt3 = dt1.AddDays(-2);
                dt4 = dt2.AddDays(2);
                piday.Day = dt3.Day;
                piday.Month = dt3.Month;
                piday.Year = dt3.Year;
                var dt5a=new DtType();
                dt5a.Day = dt4.Day;
                dt5a.Month = dt4.Month;
                dt5a.Year = dt4.Year;
                // FillSubEvents runs before FillBinaryData, the same order as in PanchangMahWise.
                FillSubEvents(PanchangFestivals, langcode);
                FillBinaryData(piday, dt5a);
                pStartDate.StrToDtType(dt1.ToString(c.wg(1246008974)));
                var dt5A = new DtType();
                // FindEvents takes this separate DtType built from dt1 by ref, so pStartDate is
                // not the object it receives.
                dt5A.StrToDtType(dt1.ToString(c.wg(1246008974)));

                ReturnValue = FindEvents(ref dt5A, out strFestival, out strDate,out strFestivalEventVal, langcode, ref piday, dt3, dt4, dt1, dt2);

                
            }
            catch (Exception ex)
            {
            }
            // 0 for an out-of-range year or any exception, otherwise the FindEvents result.
            return ReturnValue;
        }



        /// <summary>
        /// Saves the active latitude, longitude and zone and sets the given values
        /// </summary>
        /// <param name="d">Latitude</param>
        /// <param name="e">Longitude</param>
        /// <param name="n">Zone</param>
        private void CapSetMaps(string d, string e, string n)
        {
            // Saves the active location as full strings in alk, all and alm before overwriting it.
            // Only one saved set exists, so a second call before CapResetMaps loses the first
            // location.
            alk = GlobalFunction.ActiveSet.Latitude.LatLongToStrFull();
            all = GlobalFunction.ActiveSet.Longitude.LatLongToStrFull();
            alm = GlobalFunction.ActiveSet.Zone.LatLongToStrFull();
            GlobalFunction.ActiveSet.Latitude.StrToLatLongType(d);
            GlobalFunction.ActiveSet.Longitude.StrToLatLongType(e);
            GlobalFunction.ActiveSet.Zone.StrToLatLongType(n);
            // The numeric dZone, dLongitude and dLatitude are refreshed from the newly parsed
            // values so the string and numeric forms agree.
            GlobalFunction.ActiveSet.dZone = GlobalFunction.ActiveSet.Zone.StrDeg();
            GlobalFunction.ActiveSet.dLongitude = GlobalFunction.ActiveSet.Longitude.StrDeg();
            GlobalFunction.ActiveSet.dLatitude = GlobalFunction.ActiveSet.Latitude.StrDeg();
        }

        /// <summary>
        /// Restores the saved latitude, longitude and zone
        /// </summary>
        private void CapResetMaps()
        {
           
            // Meaningful only after CapSetMaps has filled alk, all and alm.
            GlobalFunction.ActiveSet.Latitude.StrToLatLongType(alk);
            GlobalFunction.ActiveSet.Longitude.StrToLatLongType(all);
            GlobalFunction.ActiveSet.Zone.StrToLatLongType(alm);
            GlobalFunction.ActiveSet.dZone = GlobalFunction.ActiveSet.Zone.StrDeg();
            GlobalFunction.ActiveSet.dLongitude = GlobalFunction.ActiveSet.Longitude.StrDeg();
            GlobalFunction.ActiveSet.dLatitude = GlobalFunction.ActiveSet.Latitude.StrDeg();
        }

        /// <summary>
        /// Returns the rounded number of days from the first CalcPlanetTransits entry whose sign
        /// matches the Moon's sign at piday up to piday itself, and hands back that sign index
        /// through MoonRasi.
        /// </summary>
        public int CallNextRasiNakshatraDailyPrediction(DtType piday, out byte MoonRasi)
        {
            Astronomy amat = new Astronomy();
            TmType varTime;

            varTime = new TmType();
            varTime.StrToTmType(c.wg(1246011127));
            // Same fixed Lmt values as the Panchang searches, set before any degree is computed.
            GlobalFunction.Lmt = 12964;
            GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
            double var1 = amat.Days(piday, varTime);
            double var3 = amat.CalcDegreePanchang(2, var1);
            // Sign index from 30-degree slices of the CalcDegreePanchang(2, ...) value; for
            // example, 95.4 degrees gives 3.
            MoonRasi = Convert.ToByte((Math.Floor(var3 / 30)));
            int ReturnValue = 0;
            var dtDate = new DtType();
            DateTime CorrectDate;
            DateTime BuildDate;
            DateTime StartDate;

            BuildDate = new DateTime(piday.Year, piday.Month, piday.Day);
            // The scan starts five days before piday and is turned back into a day number at the
            // same fixed time.
            StartDate = BuildDate.AddDays(-5);
            
            CorrectDate = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day);
            dtDate.StrToDtType(CorrectDate.ToString(c.wg(1246008974)));

            //    Convert back to double for Calculation
            var olddate = amat.Days(dtDate, varTime);
            // Five slots are requested from CalcPlanetTransits with observation type 2, filling
            // p1, p2 and p5.
            short numberOfSunrise = 5;

            double[] p1 = new double[numberOfSunrise];
            byte[] p5 = new byte[numberOfSunrise];
            byte obsType = 2;

            double[] p2 = new double[numberOfSunrise];
            CalcPlanetTransits(obsType, numberOfSunrise, olddate, ref p1, ref p2, ref p5, false, 0);

            for (int i = 0; i < numberOfSunrise; i++)
            {
                // With obsType fixed at 2 this branch is always taken. Where p5 is 0, p2 is
                // lowered by 0.0001 so a value exactly on a boundary counts in the earlier sign:
                // 60.0 becomes 59.9999 and gives sign 1 rather than 2.
                if (obsType < 8 || obsType > 9)
                {
                    if (System.Convert.ToInt32(p5[i]) == 0)
                        p2[i] = Convert.ToDouble(p2[i]) - 0.0001;
                }
                if(Convert.ToByte(Math.Floor(Convert.ToDouble(p2[i]) / 30)) == MoonRasi)
                {
                    // Math.Floor(x + 0.5) rounds the day gap to the nearest whole day (3.6 becomes
                    // 4); the break keeps only the first match.
                    ReturnValue = System.Convert.ToInt32(Math.Floor(var1 - Convert.ToDouble(p1[i]) + 0.5));
                    break;
                }
                
            }
            

            // Stays 0 when no entry's sign matches MoonRasi.
            return ReturnValue;

        }



    }
}
