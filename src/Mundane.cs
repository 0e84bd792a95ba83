/*
 * Computes yearly Sun-entry moments and Moon-based indicators from the active chart date, then
 * turns them into DataTables and prediction text. CalcSunEntries is the shared first step. From
 * sunrise on the active date it finds the nearest Sun–Moon conjunction and derives a year number
 * (gCouncilNo). CalcSunPhases then finds the day numbers where the Sun reaches 0 and 66.67
 * degrees, plus the conjunction before the first, and stores them in fields that the public Call
 * methods read. Four iterative finders move a day number by longitude error times days-per-degree
 * for at most ten passes. Several methods write a found moment back into GlobalFunction.ActiveSet,
 * so a later CalcSunEntries starts from that new date.
 */
namespace DallaRa
{
    #region NameSpaces
    using System;
    using System.Collections.Generic;
    using System.Data;
    #region CalcAreaLocalisation
        using CL = ConCoalition.CalcAreaLocalization;
    #endregion
    #endregion
    
    /// <summary>
    /// Instance state is a set of day numbers filled by CalcSunEntries and CallGetSunDeg. Methods
    /// that need them call CalcSunEntries first, so a fresh instance holds only zeros until that
    /// happens.
    /// </summary>
    public class Mundane
    {
        #region Class Member Variables
        /// <summary>
        /// Equal to gCouncilNo minus 135. Only CallSamvatsarCloudSnakePrediction reads it, to pick
        /// a prediction index.
        /// </summary>
        private int gSamvatsarProgNo;
        /// <summary>
        /// Year number derived from the active date's year plus 57, with corrections from the
        /// conjunction found in CalcSunEntries. Every Sun-entry search starts from it, and the
        /// first row of CallGetSunDeg shows it.
        /// </summary>
        private int gCouncilNo;
        /// <summary>
        /// Day number at which the Sun longitude (CalcDegree 1) reaches 0 degrees for gCouncilNo.
        /// Most other entries are searched from this value plus an offset.
        /// </summary>
        private double gSun1Diff;
        /// <summary>
        /// Day number of the Sun at 90 degrees. Set by CallGetSunDeg and again by CalcStambh; zero
        /// until one of them runs.
        /// </summary>
        private double gSun2Diff;
        /// <summary>
        /// Day number of the Sun at 240 degrees. Filled only in CallGetSunDeg.
        /// </summary>
        private double gSun3Diff;
        /// <summary>
        /// Day number of the Sun at 180 degrees. Filled only in CallGetSunDeg.
        /// </summary>
        private double gSun6Diff;
        /// <summary>
        /// Day number of the Sun at 270 degrees. Filled only in CallGetSunDeg.
        /// </summary>
        private double gSun7Diff;
        /// <summary>
        /// Day number of the Sun at 150 degrees. Filled only in CallGetSunDeg.
        /// </summary>
        private double gSun9Diff;
        /// <summary>
        /// Day number of the Sun at 120 degrees. Filled only in CallGetSunDeg.
        /// </summary>
        private double gSun10Diff;
        /// <summary>
        /// Day number of the Sun at 330 degrees. Filled only in CallGetSunDeg.
        /// </summary>
        private double gSun8Diff;
        /// <summary>
        /// Day number of the Sun at 66.67 degrees, set by CalcSunPhases. CallArdraEntry moves the
        /// active date to this moment.
        /// </summary>
        private double gSun5Diff;
        /// <summary>
        /// Day number of the Sun–Moon conjunction found by FindNewMoon going backward from
        /// gSun1Diff.
        /// </summary>
        private double gSunOfSun;
        /// <summary>
        /// One shared Astronomy instance serves all longitude, sunrise and chart calls in this
        /// class. CallArdraEntry creates its own instance instead.
        /// </summary>
        Astronomy astronomy = new Astronomy();
        /// <summary>
        /// Date struct filled from ActiveSet.DOB at the start of each CalcSunEntries call and
        /// passed to astronomy.Days.
        /// </summary>
        DtType SetDT;
        /// <summary>
        /// Indexes into ActiveSet.Nakshatra. Together with byKKaliAvashera it covers planets 1 to 9
        /// exactly once (5 + 4 = 9), which is why the "all nine" checks can loop over both arrays.
        /// </summary>
        private byte[] byKNirayanaRasi = new byte[] { 1, 3, 7, 8, 9 };
        /// <summary>
        /// The second planet set, with the four indexes not in byKNirayanaRasi. The nadi checks
        /// compare it against a different group than the first set.
        /// </summary>
        private byte[] byKKaliAvashera = new byte[] { 2, 4, 5, 6 };
        #endregion

        /// <summary>
        /// No setup. The g* fields stay zero until CalcSunEntries or CallGetSunDeg fills them.
        /// </summary>
        public Mundane() //Constructor of Mundane Class
        { }

        /// <summary>
        /// Finds the Samvat year of the active date and the Sun entries that follow it
        /// </summary>
        private void CalcSunEntries()
        {
            short i = 0;
            double sh, sdif, sdif1;
            short icflag = 0;
            TmType sysTM;

            // Noon is used so the day number falls mid-day before it is moved to that day's
            // sunrise.
            sysTM.Hour = 12; sysTM.Minute = 0; sysTM.Second = 0;
            SetDT.Day = GlobalFunction.ActiveSet.DOB.Day;
            SetDT.Month = GlobalFunction.ActiveSet.DOB.Month;
            SetDT.Year = GlobalFunction.ActiveSet.DOB.Year;
            GlobalFunction.Lmt1 = 10964;
            // Day number for noon of the active date, later replaced by that day's sunrise.
            double jd = astronomy.Days(SetDT, sysTM);
            //Find Sun Rise on the current date
            jd = astronomy.SunRise(jd);

            // Longitudes at sunrise: p0 from CalcDegree(1), commented elsewhere as the Sun, and p1
            // from CalcDegree(2), the Moon. All later steps work on the separation p1 - p0.
            double p0 = astronomy.CalcDegree(1, Convert.ToDouble(jd));
            double p1 = astronomy.CalcDegree(2, Convert.ToDouble(jd));
            // 360 / 30 is integer division, giving 12, so icflag is the separation in whole
            // 12-degree steps, from 0 to 29. Example: a separation of 200 degrees gives
            // floor(16.67) = 16.
            icflag = Convert.ToInt16(Math.Floor((Astronomy.Modulus((p1 - p0), 360)) / (360 / 30)));
            // The separation is folded to -180..180 so the first correction moves toward the
            // nearer conjunction, backward or forward.
            sdif = Astronomy.Modulus((p1 - p0), 360);
            if (sdif > 180)
                sdif = sdif - 360;
            sh = Convert.ToDouble(jd);
            // Finds the conjunction nearest to sunrise. Each pass converts the remaining
            // separation to days at 29.5 days per 360 degrees and moves sh by that amount.
            for (int numOneToTen = 1; numOneToTen <= 10; numOneToTen++)
            {
                // A positive separation moves sh back and a negative one moves it forward.
                // Example: 24 degrees moves back 24 * 29.5 / 360 = 1.97 days.
                sh = sh - sdif * 29.5 / 360;
                p0 = astronomy.CalcDegree(1, sh);
                p1 = astronomy.CalcDegree(2, sh);
                sdif = p1 - p0;
                if (sdif > 180)
                    sdif = sdif - 360;
                else if (sdif < -180)
                    sdif = sdif + 360;
                // Stops once the separation is under 0.0001 degrees. After ten passes the last
                // estimate is kept even if it has not converged.
                if (Math.Abs(sdif) < 0.0001)
                    break;
            }

            // sdif is reused as the Sun's sign index (0 to 11) at the conjunction, counting 30
            // degrees per sign.
            sdif = Math.Floor(p0 / 30);

            double icflag1 = 0;
            // Degrees of the Sun inside that sign. Above 27, the previous conjunction is also
            // checked to see whether it fell in the same sign.
            sdif1 = p0 - (sdif * 30);
            if (sdif1 > 27)
            {
                // Setting the separation to 360 makes the first pass move back a full 29.5 days,
                // so the loop settles on the previous conjunction rather than the one just found.
                sdif1 = 360;
                for (int numOneToTen = 1; numOneToTen <= 10; numOneToTen++)
                {
                    sh = sh - sdif1 * 29.5 / 360;
                    p0 = astronomy.CalcDegree(1, sh);
                    p1 = astronomy.CalcDegree(2, sh);
                    sdif1 = p1 - p0;
                    if (sdif1 > 180)
                        sdif1 = sdif1 - 360;
                    else if (sdif1 < -180)
                        sdif1 = sdif1 + 360;
                    if (Math.Abs(sdif1) < 0.0001)
                        break;
                }

                // Sign index at the earlier conjunction. icflag1 becomes 1 only when both
                // conjunctions share a sign.
                sdif1 = Math.Floor(p0 / 30);
                if (sdif == sdif1)
                    icflag1 = 1;

            }
            // 0 while the sunrise separation was in steps 0 to 14 (under 180 degrees), and 1 for
            // steps 15 to 29.
            double icflag2 = Math.Floor(icflag / 15d);
            // Shifts the sign index by one with wrap-around: sign 11 becomes 0 and sign 0 becomes
            // 1. The checks below test this shifted value.
            double islflag = (sdif + 1) % 12;
            islflag = Math.Floor(islflag);

            i = Convert.ToInt16(GlobalFunction.ActiveSet.DOB.Month);

            // Base year number before corrections. Example: a DOB year of 2023 gives 2080.
            gCouncilNo = GlobalFunction.ActiveSet.DOB.Year + 57;

            // Before month 6, a shifted sign index above 6 lowers the number by one. Example: DOB
            // in February with the conjunction in sign 9 gives islflag 10, so 2080 becomes 2079.
            if (i < 6 && islflag > 6)
                gCouncilNo = gCouncilNo - 1;
            // Shifted index 0 with the sunrise separation past 180 degrees lowers the number by
            // one. The next check undoes this when the earlier conjunction shared the sign.
            if (islflag == 0 && icflag2 == 1)
                gCouncilNo = gCouncilNo - 1;
            if (islflag == 0 && icflag2 == 1 && icflag1 == 1)
                gCouncilNo = gCouncilNo + 1;

            // Must run after gCouncilNo is final, because every entry search is seeded from it.
            this.CalcSunPhases();
        }

        /// <summary>
        /// Finds the program number of the year, the Sun's entry at 0 degrees, the new moon before it
        /// and the Sun's entry at 66.67 degrees
        /// </summary>
        private void CalcSunPhases()
        {
            // Example: gCouncilNo 2080 gives 1945.
            gSamvatsarProgNo = gCouncilNo - 135;
            // Starting guess for the 0-degree search. Example: gCouncilNo 2080 gives 23 * 365.2563
            // + 105 = 8505.8949.
            double tmpSun = (gCouncilNo - 2057) * 365.2563 + 105;
            double tmpDeg = 0;
            // Refines the guess until the Sun longitude is within 0.0001 degrees of 0.
            gSun1Diff = this.FindSunDeg(tmpSun, tmpDeg);
            // Searches backward from the 0-degree moment, so the conjunction is the one at or
            // before it.
            gSunOfSun = FindNewMoon(gSun1Diff);

            // The offset is 66.67 * 365.2563 / 360, i.e. the target angle converted to days at the
            // rate FindSunDeg uses. This gives the search a starting point near the answer.
            tmpSun = gSun1Diff + 67.64005555555556;
            tmpDeg = 66.66666666666667;
            gSun5Diff = this.FindSunDeg(tmpSun, tmpDeg);
        }

        /// <summary>
        /// To find all Sun Entries and places them in the defined DataTable
        /// </summary>
        /// <param name="CouncilDT">Datatable</param>
        public void CallGetSunDeg(out DataTable CouncilDT, byte currentLangCode)
        {
            // The culture is set before building the table, because the column names come from CL
            // calls that are localized.
            GlobalFunction.SetAppStringCulture(currentLangCode);

            // Fills gCouncilNo, gSun1Diff, gSunOfSun and gSun5Diff, which the rows below read.
            this.CalcSunEntries();

            // A new table is created on each call and handed back through the out parameter.
            CouncilDT = new DataTable();
            DataColumnCollection CouncilCols = CouncilDT.Columns;

            int l = 0;
            DataRow dr;
            double sun1, sun2;

            // Columns, in order: a value shown as text, an index (value + 1), a row tag, a day
            // number, an owner label and a direction label. Ints placed in the string column are
            // converted by the DataTable.
            CouncilCols.AddRange(new DataColumn[] { new DataColumn(CL.LCoalition1034(), typeof(string)),  
                                                    new DataColumn(CL.LCoalition1031(), typeof(int)),
                                                    new DataColumn(CL.LCoalition1009(), typeof(int)),
                                                    new DataColumn(CL.LCoalition1039(), typeof(double)),
                                                    new DataColumn(CL.LCoalition1040(), typeof(string)),
                                                    new DataColumn(CL.LCoalition1041(), typeof(string))
                                                 });

            l = 0;
            //this row for Samvat
            dr = CouncilDT.NewRow();
            // The first row carries only the year number. Its other fields are zero or empty.
            dr[CL.LCoalition1034()] = gCouncilNo;
            dr[CL.LCoalition1031()] = 0;
            dr[CL.LCoalition1039()] = 0;
            dr[CL.LCoalition1009()] = 0;
            dr[CL.LCoalition1040()] = string.Empty;
            dr[CL.LCoalition1041()] = string.Empty;
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            // Example: gCouncilNo 2080 gives (2089 mod 60) = 49, stored as 49 with index 50.
            l = Convert.ToInt32(Astronomy.Modulus((gCouncilNo + 9), 60));

            dr[CL.LCoalition1034()] = l;
            string strOwn = "Jupiter";
            string strDirection = "North";
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = 0;
            dr[CL.LCoalition1009()] = 0;
            // The next two rows share the same cycle value and differ only in the direction text,
            // North here and South below.
            dr[CL.LCoalition1040()] = "Jupiter";
            dr[CL.LCoalition1041()] = "North";
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = 0;
            dr[CL.LCoalition1009()] = 0;
            dr[CL.LCoalition1040()] = "Jupiter";
            dr[CL.LCoalition1041()] = "South";
            CouncilDT.Rows.Add(dr);

            sun1 = 0;
            sun2 = 0;
            strOwn = "Sun";

            dr = CouncilDT.NewRow();
            //gSunOfSun
            l = (this.CalcWeekDay(gSunOfSun) + 1) % 7;
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSunOfSun;
            dr[CL.LCoalition1009()] = 1;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun1Diff
            dr = CouncilDT.NewRow();
            // Row tag 2 is the 0-degree entry. Owner and direction stay "Sun" and "North" for this
            // row and all following ones.
            l = this.CalcWeekDay(gSun1Diff);

            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun1Diff;
            dr[CL.LCoalition1009()] = 2;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun2Diff
            sun1 = gSun1Diff + 91.314075;
            // Each remaining entry is seeded at gSun1Diff plus the target angle times 365.2563 /
            // 360. Here 90 * 1.0146 = 91.314075 days, and the result is also stored in its field.
            sun2 = 90;
            gSun2Diff = this.FindSunDeg(sun1, sun2);
            dr = CouncilDT.NewRow();
            l = this.CalcWeekDay(gSun2Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun2Diff;
            dr[CL.LCoalition1009()] = 3;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun3Diff
            sun1 = gSun1Diff + 243.5042;
            // 240 * 365.2563 / 360 = 243.5042 days past the 0-degree entry, tagged 4.
            sun2 = 240;
            gSun3Diff = this.FindSunDeg(sun1, sun2);
            dr = CouncilDT.NewRow();
            l = this.CalcWeekDay(gSun3Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun3Diff;
            dr[CL.LCoalition1009()] = 4;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun5Diff
            dr = CouncilDT.NewRow();
            // gSun5Diff was already found in CalcSunPhases, so this row only reads it.
            l = this.CalcWeekDay(gSun5Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun5Diff;
            dr[CL.LCoalition1009()] = 5;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun6Diff
            sun1 = gSun1Diff + 182.62815;
            // 180 * 365.2563 / 360 = 182.62815 days, tagged 6.
            sun2 = 180;
            gSun6Diff = this.FindSunDeg(sun1, sun2);
            dr = CouncilDT.NewRow();
            l = this.CalcWeekDay(gSun6Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun6Diff;
            dr[CL.LCoalition1009()] = 6;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun7Diff
            sun1 = gSun1Diff + 273.942225;
            // 270 * 365.2563 / 360 = 273.942225 days, tagged 7.
            sun2 = 270;
            gSun7Diff = this.FindSunDeg(sun1, sun2);
            dr = CouncilDT.NewRow();
            l = this.CalcWeekDay(gSun7Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun7Diff;
            dr[CL.LCoalition1009()] = 7;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun8Diff
            sun1 = gSun1Diff + 334.81827499999997;
            // 330 * 365.2563 / 360 = 334.818275 days, tagged 8.
            sun2 = 330;
            gSun8Diff = this.FindSunDeg(sun1, sun2);
            dr = CouncilDT.NewRow();
            l = this.CalcWeekDay(gSun8Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun8Diff;
            dr[CL.LCoalition1009()] = 8;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun9Diff
            sun1 = gSun1Diff + 152.190125;
            // 150 * 365.2563 / 360 = 152.190125 days, tagged 9. The table order does not follow
            // angle order.
            sun2 = 150;
            gSun9Diff = this.FindSunDeg(sun1, sun2);
            dr = CouncilDT.NewRow();
            l = this.CalcWeekDay(gSun9Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun9Diff;
            dr[CL.LCoalition1009()] = 9;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);

            //gSun10Diff
            sun1 = gSun1Diff + 121.7521;
            // 120 * 365.2563 / 360 = 121.7521 days, tagged 10.
            sun2 = 120;
            gSun10Diff = this.FindSunDeg(sun1, sun2);
            dr = CouncilDT.NewRow();
            l = this.CalcWeekDay(gSun10Diff);
            dr[CL.LCoalition1034()] = l;
            dr[CL.LCoalition1031()] = Convert.ToInt32(l + 1);
            dr[CL.LCoalition1039()] = gSun10Diff;
            dr[CL.LCoalition1009()] = 10;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            CouncilDT.Rows.Add(dr);
        }

        /// <summary>
        /// Weekday index of the sunrise on the given day number
        /// </summary>
        /// <param name="pTSun">day number</param>
        /// <returns></returns>
        private short CalcWeekDay(double pTSun)
        {
            short weekDay = 0;
            // Moves to sunrise of the given day first, so the weekday is taken at sunrise, not at
            // the moment passed in.
            pTSun = astronomy.SunRise(pTSun);
            // Adds the zone value divided by 360 and subtracts 1 before taking mod 7. The cast to
            // short drops the fraction, leaving 0 to 6 for results in [0, 7).
            weekDay = (short)Astronomy.Modulus(((pTSun + (GlobalFunction.ActiveSet.dZone / 360)) - 1), 7);
            return weekDay;
        }

        /// <summary>
        /// Finds the day number, near the given one, at which the Sun reaches the given longitude
        /// </summary>
        /// <param name="ptTSun">day number to start from</param>
        /// <param name="ptTDegree">longitude of the Sun</param>
        /// <returns></returns>
        private double FindSunDeg(double ptTSun, double ptTDegree)
        {
            int index = 0;
            // Up to ten correction passes. The check comes before the step, so a converged
            // estimate is returned unchanged.
            for (index = 1; index <= 10; index++)
            {
                double numSomwar, sTTempSun;
                sTTempSun = astronomy.CalcDegree(1, ptTSun);
                // Remaining angle from the current Sun longitude to the target, taken mod 360.
                numSomwar = Astronomy.Modulus((ptTDegree - (double)sTTempSun), 360);
                // Past 180 the remainder is treated as negative, so the step goes the shorter way
                // and can move backward. Example: 359.5 becomes -0.5.
                if (numSomwar > 180)
                    numSomwar = numSomwar - 360;
                if (Math.Abs(numSomwar) < 0.0001)
                    break;
                // Converts degrees to days at 365.2563 / 360 per degree. Example: 2 degrees moves
                // 2.029 days.
                ptTSun = ptTSun + (numSomwar * 365.2563 / 360);
            }
            // If ten passes do not converge, the last estimate is returned without any signal.
            return ptTSun;
        }

        /// <summary>
        /// Finds the conjunction of Sun and Moon before the given day number
        /// </summary>
        /// <param name="ptTSun">day number</param>
        /// <returns></returns>
        private double FindNewMoon(double ptTSun)
        {
            double p25;

            double diffSun_Moon = astronomy.CalcDegree(1, ptTSun); //sun
            double sByTmpSun = astronomy.CalcDegree(2, ptTSun); //moon

            // Unlike the later passes, this value is not folded, so the first step always moves
            // backward by up to about 29.5 days. The added 0.001 makes a Moon just short of the
            // Sun wrap to a tiny positive value instead of nearly 360, which would mean a full
            // step back.
            p25 = Astronomy.Modulus((sByTmpSun - diffSun_Moon + .001), 360);

            for (int nSKT = 1; nSKT <= 10; nSKT++)
            {
                // Same 29.5 days per 360 degrees rate as in CalcSunEntries. A positive separation
                // moves earlier.
                ptTSun = ptTSun - (p25 * 29.5 / 360);

                diffSun_Moon = astronomy.CalcDegree(1, ptTSun);

                sByTmpSun = astronomy.CalcDegree(2, ptTSun);
                // From the second pass on, the separation is folded to -180..180, so overshoot is
                // corrected in either direction.
                p25 = sByTmpSun - diffSun_Moon;
                if (p25 > 180)
                    p25 = p25 - 360;
                else if (p25 < -180)
                    p25 = p25 + 360;
                if (Math.Abs(p25) < 0.0001)
                    break;
            }
            
            // Returns the last estimate even when the 0.0001 tolerance was not reached in ten
            // passes.
            return ptTSun;
        }

        /// <summary>
        /// Finds the day number at which the Moon is the given number of 12 degree steps ahead of the Sun
        /// </summary>
        /// <param name="ndays1">day number to start from</param>
        /// <param name="pnakNum">number of 12 degree steps</param>
        /// <returns></returns>
        private double FindTithi(double ndays1, int pnakNum)
        {

            int index = 0;
            double eRTDeg = astronomy.CalcDegree(1, ndays1); //sun degrees
            double p10Deg = astronomy.CalcDegree(2, ndays1); //moon degrees

            // Angle still needed for the Moon to lead the Sun by pnakNum * 12 degrees. Example:
            // pnakNum 1 with a lead of 5 degrees leaves 7.
            double y13 = Astronomy.Modulus(((pnakNum * 12) - p10Deg + eRTDeg), 360);

            for (index = 1; index <= 10; index++)
            {
                // The step comes before the check, so at least one move forward is always made.
                // The first, unfolded remainder is always non-negative.
                ndays1 = ndays1 + (y13 * 29.5 / 360);
                eRTDeg = astronomy.CalcDegree(1, ndays1);
                p10Deg = astronomy.CalcDegree(2, ndays1);
                // Recomputed and then folded so later passes can step backward after an overshoot.
                y13 = Astronomy.Modulus(((pnakNum * 12) - p10Deg + eRTDeg), 360);
                if (y13 > 180)
                    y13 = y13 - 360;
                if (Math.Abs(y13) < 0.0001)
                    break;
            }
            return ndays1;

        }

        /// <summary>
        /// Sets the active date and time to the given day number and recalculates the chart
        /// </summary>
        /// <param name="ndays1"></param>
        internal void CalcSunTime(double ndays1)
        {
            // Overwrites the global birth date and time with the found moment. Any later
            // CalcSunEntries starts from this new date.
            GlobalFunction.ActiveSet.DOB.NumToDateType(ndays1);
            GlobalFunction.ActiveSet.TOB.NumToTimeType(ndays1);
            // The flag is cleared before SetAstroData, so that call runs with it false.
            GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = false;
            astronomy.SetAstroData();
        }

        /// <summary>
        /// Main method to Calculate Sun Time
        /// </summary>
        internal void CalculateSunTime()
        {
            // CalcSunEntries must run first so gSunOfSun holds the conjunction for the current
            // year before the chart moves to it.
            CalcSunEntries();
            CalcSunTime(gSunOfSun);
        }

        internal void CalcAshokLangar()
        {
            // Moves the active chart to the 0-degree entry found for the active date.
            CalcSunEntries();
            CalcSunTime(gSun1Diff);
        }

        #region Mundane charts (LeoChart.CgetMed_Box)
        /// <summary>
        /// Each wrapper recomputes the entries from the current active date and then moves the
        /// active date to the chosen moment.
        /// </summary>
        internal void MarketSoli() { CalcAshokLangar(); }        //the Sun's entry into Mesha
        internal void Kharifchart() { CalcSunAtAri(); }          //the Sun's entry into Vrishabha
        internal void Rabichart() { CalcSunAtLag(); }            //the Sun's entry into Vrishchika
        internal void Inflationchart() { CalculateSunTime(); }   //the new moon before the Mesha entry
        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pSamvat">Samvat Number</param>
        public void CallSamvatsarCloudSnakePrediction(int RecNo, out int pSamvat,byte currentLangCode)
        {
            // Culture is set before the prediction lookup so the text comes back in the requested
            // language.
            GlobalFunction.SetAppStringCulture(currentLangCode);

            // Only gCouncilNo and gSamvatsarProgNo are used here. The out value is the year
            // number.
            CalcSunEntries();
            int progNo = 0;
            pSamvat = gCouncilNo;
            if (RecNo == 0)
            {
                // Example: gSamvatsarProgNo 1945 gives 15560 mod 9 = 8, so row 9 of STRDESHA is
                // loaded.
                progNo = Convert.ToInt32(Astronomy.Modulus((gSamvatsarProgNo * 8), 9));
                GlobalFunction.gPredictionText = GlobalFunction.AstroCalc.GetCloudSnakeString("CloudSnakePredictions", "STRDESHA", (progNo + 1));
            }
            else
            {
                // Example: gSamvatsarProgNo 1945 gives 1947 mod 12 = 3, so row 4 of STRADHIPATI is
                // loaded.
                progNo = Convert.ToInt32(Astronomy.Modulus((gSamvatsarProgNo + 2), 12));
                GlobalFunction.gPredictionText = GlobalFunction.AstroCalc.GetCloudSnakeString("CloudSnakePredictions", "STRADHIPATI", (progNo + 1));
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="DTStambh"></param>
        public void CalcStambh(out DataTable DTStambh, byte currentLangCode)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);
            // Supplies gSunOfSun and gSun1Diff, which seed all four rows.
            CalcSunEntries();

            DTStambh = new DataTable();
            DataColumnCollection CouncilCols = DTStambh.Columns;

            CouncilCols.AddRange(new DataColumn[] { new DataColumn(CL.LCoalition1034(), typeof(string)),
                                                    new DataColumn(CL.LCoalition1048(), typeof(string)),
                                                    new DataColumn(CL.LCoalition1009(), typeof(int)),
                                                    new DataColumn(CL.LCoalition1040(), typeof(string)),
                                                    new DataColumn(CL.LCoalition1041(), typeof(string))});

            double SunDiffSum, sun1Diffsum, sun2Diffsum, sun3Diffsum, sun4Diffsum, sun5Diffsum, sun6Diffsum, sun7Diffsum;
            sun1Diffsum = sun2Diffsum = sun3Diffsum = 0;
            sun4Diffsum = sun5Diffsum = sun6Diffsum = sun7Diffsum = 0;
            DTStambh.Rows.Clear();
            int intStambhaClavel = 0;
            string strOwn = CL.LCoalition1044();
            string strDirection = "North";

            // Row 11 measures from the conjunction: the 12-degree lead point after it, and the
            // Moon at 26 * 40 / 3 = 346.67 and 0 degrees as the window edges.
            SunDiffSum = gSunOfSun;
            sun1Diffsum = FindTithi(SunDiffSum, 1);
            sun3Diffsum = FindDivDeg(SunDiffSum, 26);
            sun5Diffsum = FindDivDeg(SunDiffSum, 0);

            // Percentage of the conjunction-to-12-degree span that falls inside the Moon window.
            // CalcStambhaClavelCombinations then buckets it.
            sun7Diffsum = FindAver(SunDiffSum, sun1Diffsum, sun3Diffsum, sun5Diffsum);
            intStambhaClavel = CalcStambhaClavelCombinations(sun7Diffsum);
            DataRow dr = DTStambh.NewRow();
            dr[CL.LCoalition1034()] = sun7Diffsum;
            dr[CL.LCoalition1048()] = intStambhaClavel;
            dr[CL.LCoalition1009()] = 11;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            DTStambh.Rows.Add(dr);

            // Sun at 30 degrees, seeded 30 * 365.2563 / 360 days after the 0-degree entry. Then
            // the conjunction before that moment is taken as the span start.
            sun2Diffsum = gSun1Diff + 30.438025;
            SunDiffSum = 30;
            sun4Diffsum = FindSunDeg(sun2Diffsum, SunDiffSum);
            sun4Diffsum = FindNewMoon(sun4Diffsum);
            sun1Diffsum = FindTithi(sun4Diffsum, 1);
            // Window for row 12: the Moon at 13.33 and 26.67 degrees.
            sun3Diffsum = FindDivDeg(sun4Diffsum, 1);
            sun5Diffsum = FindDivDeg(sun4Diffsum, 2);
            sun6Diffsum = FindAver(sun4Diffsum, sun1Diffsum, sun3Diffsum, sun5Diffsum);
            intStambhaClavel = CalcStambhaClavelCombinations(sun6Diffsum);
            dr = DTStambh.NewRow();
            dr[CL.LCoalition1034()] = sun6Diffsum;
            dr[CL.LCoalition1048()] = intStambhaClavel;
            dr[CL.LCoalition1009()] = 12;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            DTStambh.Rows.Add(dr);

            // Row 13 repeats the steps for the Sun at 60 degrees, with the Moon window at 53.33
            // and 66.67 degrees.
            sun2Diffsum = gSun1Diff + 60.87605;
            SunDiffSum = 60;
            sun4Diffsum = FindSunDeg(sun2Diffsum, SunDiffSum);
            sun4Diffsum = FindNewMoon(sun4Diffsum);
            sun1Diffsum = FindTithi(sun4Diffsum, 1);
            sun3Diffsum = FindDivDeg(sun4Diffsum, 4);
            sun5Diffsum = FindDivDeg(sun4Diffsum, 5);
            sun7Diffsum = FindAver(sun4Diffsum, sun1Diffsum, sun3Diffsum, sun5Diffsum);
            intStambhaClavel = CalcStambhaClavelCombinations(sun7Diffsum);
            dr = DTStambh.NewRow();
            dr[CL.LCoalition1034()] = sun7Diffsum;
            dr[CL.LCoalition1048()] = intStambhaClavel;
            dr[CL.LCoalition1009()] = 13;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            DTStambh.Rows.Add(dr);

            // Row 14 uses the Sun at 90 degrees and also stores that moment in gSun2Diff. Its Moon
            // window is 80 and 93.33 degrees.
            sun2Diffsum = gSun1Diff + 91.314075;
            SunDiffSum = 90;
            sun2Diffsum = FindSunDeg(sun2Diffsum, SunDiffSum);
            gSun2Diff = sun2Diffsum;
            sun4Diffsum = FindNewMoon(sun2Diffsum);
            sun1Diffsum = FindTithi(sun4Diffsum, 1);
            sun3Diffsum = FindDivDeg(sun4Diffsum, 6);
            sun5Diffsum = FindDivDeg(sun4Diffsum, 7);
            sun6Diffsum = FindAver(sun4Diffsum, sun1Diffsum, sun3Diffsum, sun5Diffsum);
            intStambhaClavel = CalcStambhaClavelCombinations(sun6Diffsum);
            dr = DTStambh.NewRow();
            dr[CL.LCoalition1034()] = sun6Diffsum;
            dr[CL.LCoalition1048()] = intStambhaClavel;
            dr[CL.LCoalition1009()] = 14;
            dr[CL.LCoalition1040()] = strOwn;
            dr[CL.LCoalition1041()] = strDirection;
            DTStambh.Rows.Add(dr);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pStrength"></param>
        /// <param name="pCouncilNo"></param>
        public void CallStambhaPrediction(int pStrength, int pCouncilNo,string TableName, string ColumnName,byte currentLangCode)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);
            // Only sets the culture and loads text. No entries are computed, so the caller
            // supplies the strength and year values.
            GlobalFunction.gPredictionText = GlobalFunction.AstroCalc.GetSamvatsarString(pStrength, TableName, ColumnName, pCouncilNo);
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="pSun"></param>
        /// <returns></returns>
        private int CalcStambhaClavelCombinations(double pSun)
        {
            int StambhaClavelCombi = 0;
            // Buckets are below 34 for 0, over 33 and under 61 for 1, and anything else for 2. A
            // value such as 33.5 falls in bucket 0 because the first test is checked first.
            if (pSun < 34)
                StambhaClavelCombi = 0;
            else if (((pSun > 33) && (pSun < 61)))
                StambhaClavelCombi = 1;
            else
                StambhaClavelCombi = 2;
            return StambhaClavelCombi;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pSun"></param>
        /// <param name="psun1"></param>
        /// <param name="psun3"></param>
        /// <param name="psun5"></param>
        /// <returns></returns>
        private double FindAver(double pSun, double psun1, double psun3, double psun5)
        {
            double x3Diff = 0; double x2Diff = 0; double psun7 = 0;
            // With psun5 not after pSun, the result stays 0.
            if (psun5 > pSun)
            {
                // The overlap is computed only when the window starts before psun1. Otherwise both
                // bounds stay 0 and the numerator is 0.
                if (psun3 < psun1)
                {
                    // Overlap start is the later of pSun and psun3.
                    x3Diff = pSun;
                    if (psun3 > pSun)
                        x3Diff = psun3;
                    // Overlap end is the earlier of psun1 and psun5.
                    x2Diff = psun1;
                    if (psun5 < psun1)
                        x2Diff = psun5;
                }
                // Overlap as a percentage of the span pSun..psun1. Example: pSun 0, psun1 1.0,
                // psun3 0.4, psun5 1.5 gives (1.0 - 0.4) * 100 / 1.0 = 60, which is bucket 1.
                psun7 = ((x2Diff - x3Diff) * 100) / (psun1 - pSun);
            }
            return psun7;
        }

        /// <summary>
        /// Finds the day number at which the Moon reaches the start of the given nakshatra
        /// </summary>
        /// <param name="ndays2">day number to start from</param>
        /// <param name="pnakNum">nakshatra number</param>
        /// <returns></returns>
        private double FindDivDeg(double ndays2, int pnakNum)
        {
            
            int index = 0;
            double er13;
            double y13 = 0;
            // Target Moon longitude in 13.33-degree steps. Example: pnakNum 26 gives 346.67, and 0
            // gives 0.
            double er14 = (pnakNum * 40 / 3d);
            for (index = 1; index <= 10; index++)
            {
                er13 = astronomy.CalcDegree(2, ndays2);
                // Remainder to the target, folded so the step may go backward. Only the Moon
                // longitude is used here.
                y13 = Astronomy.Modulus((er14 - er13), 360);
                
                if (y13 > 180)
                    y13 = y13 - 360;
                if (Math.Abs(y13) < 0.0001)
                    break;
                
                // Converts degrees to days at 27.25 days per 360 degrees. Example: 10 degrees
                // moves 0.757 days.
                ndays2 = ndays2 + (y13 * 27.25 / 360);
            }
            return ndays2;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="CouncilDT"></param>
        public void CallArdraEntry(out DataTable CouncilDT, byte currentLangCode)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);
            
            CalcSunEntries();
            
            // A separate Astronomy instance is used for this method's chart values.
            Astronomy ayanamsaObj = new Astronomy();
   
            CouncilDT = new DataTable();
            DataColumnCollection CouncilCols = CouncilDT.Columns;

            CouncilCols.AddRange(new DataColumn[] { new DataColumn(CL.LCoalition1034(), typeof(string)),
                                                    new DataColumn(CL.LCoalition1010(), typeof(int)),
                                                    new DataColumn(CL.LCoalition1039(), typeof(double)),
                                                    new DataColumn(CL.LCoalition1040(), typeof(string)),
                                                    new DataColumn(CL.LCoalition1041(), typeof(string)) 
            });

            // Moves the global date and time to the 66.67-degree entry. The time row and the hour
            // buckets below read this new time.
            GlobalFunction.ActiveSet.DOB.NumToDateType(gSun5Diff);
            GlobalFunction.ActiveSet.TOB.NumToTimeType(gSun5Diff);

            // With an ayanamsa option selected, Dayan comes from CalcAyanamsa. Otherwise it is
            // CalcNut plus CalcAyana.
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                GlobalFunction.ActiveSet.Dayan = ayanamsaObj.CalcAyanamsa(gSun5Diff, GlobalFunction.OptAyanamsaIndex);
            }
            else
            {
                GlobalFunction.ActiveSet.Dayan = ayanamsaObj.CalcNut(gSun5Diff) + ayanamsaObj.CalcAyana(gSun5Diff);
            }

            //locallagna
            double LocalLagna = ayanamsaObj.CalcAscendant(gSun5Diff);

            // For a selected option, the ascendant is shifted by (nutation + ayana - chosen
            // ayanamsa) and wrapped to 0..360.
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                LocalLagna = Astronomy.Modulus(LocalLagna + ayanamsaObj.CalcNut(gSun5Diff) + ayanamsaObj.CalcAyana(gSun5Diff) - ayanamsaObj.CalcAyanamsa(gSun5Diff, GlobalFunction.OptAyanamsaIndex), 360);
            }

            // Sign number from 1 to 12. Example: 95 degrees gives floor(3.17) + 1 = 4.
            byte localLagnarasi = Convert.ToByte(Math.Floor((LocalLagna / 30)) + 1);

            short KNirayanaNavamsa = 0;
            short KKaliAvashera = 0;
            short KTimeStsRatna = 0;

            double p0 = ayanamsaObj.CalcDegree(1, gSun5Diff);
            double p10 = ayanamsaObj.CalcDegree(2, gSun5Diff);

            // Moon-minus-Sun separation in 12-degree steps, from 0 to 29.
            short y13 = Convert.ToInt16(Math.Floor((Astronomy.Modulus(p10 - p0, 360) / 12)));
            // Folds the 30 steps into 1 to 15. Example: y13 17 gives 17 % 15 + 1 = 3.
            KNirayanaNavamsa = (short)(y13 % 15 + 1);
            
            // Moon longitude in 13.33-degree segments, from 0 to 26. Example: 100 degrees gives
            // floor(7.5) = 7.
            short Kp13 = Convert.ToInt16(Math.Floor((Astronomy.Modulus(p10, 360)) * 3 / 40));
            // The same segmenting applied to the Moon plus Sun longitude sum, wrapped mod 360.
            short Kp14 = Convert.ToInt16(Math.Floor((Astronomy.Modulus(p10 + p0, 360)) * 3 / 40));
            // Weekday at sunrise of the entry day, from CalcWeekDay.
            short KWeekDay = CalcWeekDay(gSun5Diff);

            if (KNirayanaNavamsa > 0)
                KKaliAvashera = KNirayanaNavamsa;
            else if (KNirayanaNavamsa == 0)
                KKaliAvashera = y13;
                        
            #region || Day of Ardra Writing to Datatable CouncilDT ||
            // Hour buckets: 5–7 is 1, 8–10 is 2, 11–15 is 3, 16–18 is 4, 19–21 is 5, 22–23 and 0
            // are 6, and 1–4 is 7. Hours outside 0–24 leave 0.
            if (GlobalFunction.ActiveSet.TOB.Hour >= 5 && GlobalFunction.ActiveSet.TOB.Hour < 8)
                KTimeStsRatna = 1;
            else if (GlobalFunction.ActiveSet.TOB.Hour >= 8 && GlobalFunction.ActiveSet.TOB.Hour < 11)
                KTimeStsRatna = 2;
            else if (GlobalFunction.ActiveSet.TOB.Hour >= 11 && GlobalFunction.ActiveSet.TOB.Hour < 16)
                KTimeStsRatna = 3;
            else if (GlobalFunction.ActiveSet.TOB.Hour >= 16 && GlobalFunction.ActiveSet.TOB.Hour < 19)
                KTimeStsRatna = 4;
            else if (GlobalFunction.ActiveSet.TOB.Hour >= 19 && GlobalFunction.ActiveSet.TOB.Hour < 22)
                KTimeStsRatna = 5;
            else if (GlobalFunction.ActiveSet.TOB.Hour >= 22 && GlobalFunction.ActiveSet.TOB.Hour < 25 || GlobalFunction.ActiveSet.TOB.Hour >= 0 && GlobalFunction.ActiveSet.TOB.Hour < 1)
                KTimeStsRatna = 6;
            else if (GlobalFunction.ActiveSet.TOB.Hour >= 1 && GlobalFunction.ActiveSet.TOB.Hour < 5)
                KTimeStsRatna = 7; 

            CouncilDT.Rows.Clear();
            DataRow dr = CouncilDT.NewRow();

            // Row order is fixed: date, time, step pair, Moon segment, sum segment, ascendant
            // sign, weekday. Each row carries gSun5Diff as its day number.
            dr[CL.LCoalition1034()] = GlobalFunction.ActiveSet.DOB.DateToStr();
            dr[CL.LCoalition1010()] = 0;
            dr[CL.LCoalition1039()] = gSun5Diff; 
            dr[CL.LCoalition1040()] = string.Empty; 
            dr[CL.LCoalition1041()] = string.Empty; 
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            // The time row carries the hour bucket as its index.
            dr[CL.LCoalition1034()] = GlobalFunction.ActiveSet.TOB.TimeToStrFull();
            dr[CL.LCoalition1010()] = KTimeStsRatna;
            dr[CL.LCoalition1039()] = gSun5Diff;
            dr[CL.LCoalition1040()] = CL.LCoalition1045(); 
            dr[CL.LCoalition1041()] = CL.LCoalition1046(); 
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            // Both values of the step pair go in this row: the folded step and the value kept in
            // KKaliAvashera.
            dr[CL.LCoalition1034()] = KNirayanaNavamsa;
            dr[CL.LCoalition1010()] = KKaliAvashera;
            dr[CL.LCoalition1039()] = gSun5Diff;
            dr[CL.LCoalition1040()] = CL.LCoalition1047(); 
            dr[CL.LCoalition1041()] = CL.LCoalition1047(); 
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            // Segment rows store the 0-based value and its 1-based index.
            dr[CL.LCoalition1034()] = Kp13;
            dr[CL.LCoalition1010()] = Kp13 + 1;
            dr[CL.LCoalition1039()] = gSun5Diff;
            dr[CL.LCoalition1040()] = CL.LCoalition1068(); 
            dr[CL.LCoalition1041()] = CL.LCoalition1058(); 
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            dr[CL.LCoalition1034()] = Kp14;
            dr[CL.LCoalition1010()] = Kp14 + 1;
            dr[CL.LCoalition1039()] = gSun5Diff;
            dr[CL.LCoalition1040()] = CL.LCoalition1070(); 
            dr[CL.LCoalition1041()] = CL.LCoalition1081(); 
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            // The ascendant sign is already 1-based, so both columns hold it.
            dr[CL.LCoalition1034()] = localLagnarasi;
            dr[CL.LCoalition1010()] = localLagnarasi;
            dr[CL.LCoalition1039()] = gSun5Diff;
            dr[CL.LCoalition1040()] = CL.LCoalition1056(); 
            dr[CL.LCoalition1041()] = CL.LCoalition1064(); 
            CouncilDT.Rows.Add(dr);
        

            dr = CouncilDT.NewRow();
            // Weekday stored 0-based with a 1-based index.
            dr[CL.LCoalition1034()] = KWeekDay;
            dr[CL.LCoalition1010()] = (KWeekDay + 1);
            dr[CL.LCoalition1039()] = gSun5Diff;
            dr[CL.LCoalition1040()] = CL.LCoalition1073(); 
            dr[CL.LCoalition1041()] = CL.LCoalition1082();
            CouncilDT.Rows.Add(dr);
            #endregion
        }

        /// <summary>
        /// Loads the prediction text for the given table, column and index
        /// </summary>
        /// <param name="pTablename"></param>
        /// <param name="pColumnName"></param>
        /// <param name="IndexVal"></param>
        public void CallArdraEntryPrediction(string pTablename, string pColumnName, int IndexVal)
        {
            // Sets no culture and computes nothing, so the caller chooses the table, column and
            // row.
            GlobalFunction.gPredictionText = GlobalFunction.AstroCalc.GetCloudSnakeString(pTablename, pColumnName, IndexVal);
        }

        /// <summary>
        /// We need this method for rohini chakra
        /// </summary>
        /// <param name="CouncilDT"> Datatable to show Detail</param>
        public void CallRohiniChakra(out DataTable CouncilDT, byte currentLangCode, out string strResult)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);
           
            // gSun1Diff is needed next. The active date is then moved to it, so a repeated call
            // starts from the new date.
            CalcSunEntries();
            CouncilDT = new DataTable();
            DataColumnCollection CouncilCols = CouncilDT.Columns;

            CouncilCols.AddRange(new DataColumn[] { new DataColumn(CL.LCoalition1034(), typeof(string)),
                                                    new DataColumn(CL.LCoalition1039(), typeof(double))});


            GlobalFunction.ActiveSet.DOB.NumToDateType(gSun1Diff);
            GlobalFunction.ActiveSet.TOB.NumToTimeType(gSun1Diff);

            GlobalFunction.ActiveSet.Dayan = astronomy.CalcNut(gSun1Diff) + astronomy.CalcAyana(gSun1Diff);

            // Dayan follows the same option rule as in CallArdraEntry, evaluated at the 0-degree
            // entry.
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                GlobalFunction.ActiveSet.Dayan = astronomy.CalcAyanamsa(gSun1Diff, GlobalFunction.OptAyanamsaIndex);
            }
            else
            {
                GlobalFunction.ActiveSet.Dayan = astronomy.CalcNut(gSun1Diff) + astronomy.CalcAyana(gSun1Diff);
            }

            double locallagna = astronomy.CalcAscendant(gSun1Diff);

            // Same ascendant correction as CallArdraEntry when an ayanamsa option is selected.
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                locallagna = Astronomy.Modulus(locallagna + astronomy.CalcNut(gSun1Diff) + astronomy.CalcAyana(gSun1Diff) - astronomy.CalcAyanamsa(gSun1Diff, GlobalFunction.OptAyanamsaIndex), 360);

            }

            byte localLagnarasi = Convert.ToByte(Math.Floor((locallagna / 30)) + 1);

          
            double pMoonDeg = astronomy.CalcDegree(2, gSun1Diff);

            // Moon segment index 0 to 26, at 40 / 3 degrees per segment.
            short MoonNavamsa = Convert.ToInt16(Math.Floor((Astronomy.Modulus(pMoonDeg, 360) * 3) / 40));

           
            short rohiniWaasEntry = 3;
                       
            byte rohiniwaasCalc = 1;
            // Counts from the segment to a fixed start of 3 and wraps by 27, adding 1 more when
            // the segment is below 21. Example: segment 10 gives 31 - 10 + 1 = 22, and segment 25
            // gives 6.
            rohiniwaasCalc = Convert.ToByte(27 - MoonNavamsa + rohiniWaasEntry + 1);
            if (MoonNavamsa < 21)
                rohiniwaasCalc = Convert.ToByte(rohiniwaasCalc + 1);

            // Example: 22 mod 7 = 1, which falls in the first bucket. A remainder of 6 gives 6,
            // which falls in the last.
            short rowFetchIndex = Convert.ToInt16(Astronomy.Modulus(rohiniwaasCalc, 7));

            int samanewanglethree = 0;
            int deshflag = 0;

            byte rohiniGudhaMahesh = 0;

            // Remainders 1–2, 3–4, 5, and 0 or 6 each set three values together. Two go into the
            // table and the third picks the text row.
            if (rowFetchIndex > 0 && rowFetchIndex < 3)
            {
                samanewanglethree = 0;
                rohiniGudhaMahesh = 1;
                deshflag = 0;
            }
            else if (rowFetchIndex > 2 && rowFetchIndex < 5)
            {
                samanewanglethree = 1;
                rohiniGudhaMahesh = 2;
                deshflag = 3;
            }
            else if (rowFetchIndex == 5)
            {
                samanewanglethree = 2;
                rohiniGudhaMahesh = 4;
                deshflag = 2;
            }
            else
            {
                samanewanglethree = 3;
                rohiniGudhaMahesh = 3;
                deshflag = 1;
            }

            // Rows are date, time, ascendant sign and the two bucket values, each with the
            // 0-degree entry as its day number.
            CouncilDT.Rows.Clear();
            DataRow dr = CouncilDT.NewRow();

            string str1 = GlobalFunction.ActiveSet.DOB.DateToStr();
            dr[CL.LCoalition1034()] = str1;
            dr[CL.LCoalition1039()] = gSun1Diff;
            CouncilDT.Rows.Add(dr);

            str1 = GlobalFunction.ActiveSet.TOB.TimeToStrFull();
            dr = CouncilDT.NewRow();
            dr[CL.LCoalition1034()] = str1;
            dr[CL.LCoalition1039()] = gSun1Diff;
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            dr[CL.LCoalition1034()] = localLagnarasi;
            dr[CL.LCoalition1039()] = gSun1Diff;
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            dr[CL.LCoalition1034()] = samanewanglethree;
            dr[CL.LCoalition1039()] = gSun1Diff;
            CouncilDT.Rows.Add(dr);

            dr = CouncilDT.NewRow();
            dr[CL.LCoalition1034()] = deshflag;
            dr[CL.LCoalition1039()] = gSun1Diff;
            CouncilDT.Rows.Add(dr);

            // The third bucket value selects the text row returned through strResult.
            strResult = GlobalFunction.AstroCalc.GetCloudSnakeString(CL.LCoalition1059(), CL.LCoalition1038(), rohiniGudhaMahesh);

        }

        public void CallRohiniwaas(out int pNakNo)
        {
            CalcSunEntries();
            double pMoonDeg = astronomy.CalcDegree(2, gSun1Diff);
            // Same segment formula as CallRohiniChakra. The segment is returned 0-based.
            short MoonNavamsa = Convert.ToInt16(Math.Floor(Astronomy.Modulus(pMoonDeg, 360) * 3 / 40));
            pNakNo = MoonNavamsa;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currentLangCode"></param>
        public void CallTrinadiPrediction(byte currentLangCode)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);

            // SetAstroData runs before ActiveSet.Nakshatra is read, so the classification uses the
            // current active date.
            astronomy.SetAstroData();
            // The result is 1 to 8 and is used directly as the text row number.
            byte ProgCnt = FindTrinadiAvastha();
            GlobalFunction.gPredictionText = GlobalFunction.AstroCalc.GetCloudSnakeString("NirayanaCalculations", CL.LCoalition1038(), ProgCnt);
        }

        private byte FindTrinadiAvastha()
        {
            // The three nadi groups split star indexes 0 to 26 with no overlap. Nakshatra values
            // are compared after subtracting 1, so they are treated as 1-based.
            byte[] nadiOne = new byte[] { 0, 5, 6, 11, 12, 17, 18, 23, 24 };
            byte[] nadiTwo = new byte[] { 1, 4, 7, 10, 13, 16, 19, 22, 25 };
            byte[] nadiThree = new byte[] { 2, 3, 8, 9, 14, 15, 20, 21, 26 };

            // Each outer group plus its inner group equals the matching nadi group.
            byte[] outerNadiOne = new byte[] { 0, 18, 23, 24 };
            byte[] outerNadiTwo = new byte[] { 1, 4, 19, 22, 25 };
            byte[] outerNadiThree = new byte[] { 2, 3, 20, 21, 26 };

            byte[] innerNadiOne = new byte[] { 5, 6, 11, 12, 17 };
            byte[] innerNadiTwo = new byte[] { 7, 10, 13, 16 };
            byte[] innerNadiThree = new byte[] { 8, 9, 14, 15 };

            // One flag per pattern. The lowest set flag decides the result.
            byte[] avasthaFlags = new byte[8];

            //all nine planets in one outer group
            int matchCount = 0;
            // Values inside a group are distinct, so the count equals the number of planets 1 to 9
            // in the group. A count of 9 means all nine are in it.
            for (byte planet = 1; planet < 10; planet++)
            {
                for (byte star = 0; star < outerNadiOne.Length; star++)
                {
                    if (outerNadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[planet] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            // Any of the three outer groups can set flag 0.
            if (matchCount == 9)
                avasthaFlags[0] = 1;

            matchCount = 0;
            for (byte planet = 1; planet < 10; planet++)
            {
                for (byte star = 0; star < outerNadiTwo.Length; star++)
                {
                    if (outerNadiTwo[star] == GlobalFunction.ActiveSet.Nakshatra[planet] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
                avasthaFlags[0] = 1;

            matchCount = 0;
            for (byte planet = 1; planet < 10; planet++)
            {
                for (byte star = 0; star < outerNadiThree.Length; star++)
                {
                    if (outerNadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[planet] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
                avasthaFlags[0] = 1;

            //first planet set in the first nadi, second set in the third nadi
            matchCount = 0;
            int otherCount = 0;
            // Counts first-set planets in nadi one and second-set planets in nadi three. Both
            // counts must equal the set sizes (5 and 4).
            for (byte counter = 0; counter < byKNirayanaRasi.Length; counter++)
            {
                for (byte star = 0; star < nadiOne.Length; star++)
                {
                    if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            for (byte counter = 0; counter < byKKaliAvashera.Length; counter++)
            {
                for (byte star = 0; star < nadiThree.Length; star++)
                {
                    if (nadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        otherCount = otherCount + 1;
                    }
                }
            }
            // Flag 1 needs every planet of both sets placed.
            if (matchCount == byKNirayanaRasi.Length && otherCount == byKKaliAvashera.Length)
            {
                avasthaFlags[1] = 1;
            }

            //first planet set in the third nadi, second set in the first nadi
            matchCount = 0;
            otherCount = 0;
            for (byte counter = 0; counter < byKNirayanaRasi.Length; counter++)
            {
                for (byte star = 0; star < nadiThree.Length; star++)
                {
                    if (nadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            for (byte counter = 0; counter < byKKaliAvashera.Length; counter++)
            {
                for (byte star = 0; star < nadiOne.Length; star++)
                {
                    if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        otherCount = otherCount + 1;
                    }
                }
            }
            if (matchCount == byKNirayanaRasi.Length && otherCount == byKKaliAvashera.Length)
            {
                avasthaFlags[2] = 1;
            }

            //all nine planets in one nadi
            matchCount = 0;
            // Star-major loop over both sets. It counts all nine planets again, so 9 means all of
            // them are in this nadi.
            for (byte star = 0; star < nadiOne.Length; star++)
            {
                for (byte counter = 0; counter < byKNirayanaRasi.Length; counter++)
                {
                    if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
                for (byte counter = 0; counter < byKKaliAvashera.Length; counter++)
                {
                    if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
            {
                avasthaFlags[3] = 1;
            }

            matchCount = 0;
            for (byte star = 0; star < nadiTwo.Length; star++)
            {
                for (byte counter = 0; counter < byKNirayanaRasi.Length; counter++)
                {
                    if (nadiTwo[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
                for (byte counter = 0; counter < byKKaliAvashera.Length; counter++)
                {
                    if (nadiTwo[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
            {
                avasthaFlags[3] = 1;
            }

            matchCount = 0;
            for (byte star = 0; star < nadiThree.Length; star++)
            {
                for (byte counter = 0; counter < byKNirayanaRasi.Length; counter++)
                {
                    if (nadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
                for (byte counter = 0; counter < byKKaliAvashera.Length; counter++)
                {
                    if (nadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
            {
                avasthaFlags[3] = 1;
            }

            //planets 1 and 5 in one nadi
            matchCount = 0;
            // Planets 1 and 5 in the same nadi give a count of 2, and any of the three nadis sets
            // flag 4.
            for (byte star = 0; star < nadiOne.Length; star++)
            {
                if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                {
                    matchCount = matchCount + 1;
                }
                if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[5] - 1)
                {
                    matchCount = matchCount + 1;
                }
            }
            if (matchCount == 2)
            {
                avasthaFlags[4] = 1;
            }

            matchCount = 0;
            for (byte star = 0; star < nadiTwo.Length; star++)
            {
                if (nadiTwo[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                {
                    matchCount = matchCount + 1;
                }
                if (nadiTwo[star] == GlobalFunction.ActiveSet.Nakshatra[5] - 1)
                {
                    matchCount = matchCount + 1;
                }
            }
            if (matchCount == 2)
            {
                avasthaFlags[4] = 1;
            }

            matchCount = 0;
            for (byte star = 0; star < nadiThree.Length; star++)
            {
                if (nadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                {
                    matchCount = matchCount + 1;
                }
                if (nadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[5] - 1)
                {
                    matchCount = matchCount + 1;
                }
            }
            if (matchCount == 2)
            {
                avasthaFlags[4] = 1;
            }

            //all nine planets in one inner group
            matchCount = 0;
            // Any of the three inner groups holding all nine planets sets flag 5.
            for (byte planet = 1; planet < 10; planet++)
            {
                for (byte star = 0; star < innerNadiOne.Length; star++)
                {
                    if (innerNadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[planet] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
            {
                avasthaFlags[5] = 1;
            }

            matchCount = 0;
            for (byte planet = 1; planet < 10; planet++)
            {
                for (byte star = 0; star < innerNadiTwo.Length; star++)
                {
                    if (innerNadiTwo[star] == GlobalFunction.ActiveSet.Nakshatra[planet] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
            {
                avasthaFlags[5] = 1;
            }

            matchCount = 0;
            for (byte planet = 1; planet < 10; planet++)
            {
                for (byte star = 0; star < innerNadiThree.Length; star++)
                {
                    if (innerNadiThree[star] == GlobalFunction.ActiveSet.Nakshatra[planet] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
            {
                avasthaFlags[5] = 1;
            }

            //all nine planets in the first nadi
            matchCount = 0;
            for (byte star = 0; star < nadiOne.Length; star++)
            {
                for (byte counter = 0; counter < byKNirayanaRasi.Length; counter++)
                {
                    if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
                for (byte counter = 0; counter < byKKaliAvashera.Length; counter++)
                {
                    if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount == 9)
            {
                avasthaFlags[6] = 1;
            }

            //first planet set in the first nadi, second set in the second nadi
            matchCount = 0;
            // Flag 7 is set when the first set is in nadi one and the second set in nadi two.
            otherCount = 0;
            for (byte counter = 0; counter < byKNirayanaRasi.Length; counter++)
            {
                for (byte star = 0; star < nadiOne.Length; star++)
                {
                    if (nadiOne[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            for (byte counter = 0; counter < byKKaliAvashera.Length; counter++)
            {
                for (byte star = 0; star < nadiTwo.Length; star++)
                {
                    if (nadiTwo[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        otherCount = otherCount + 1;
                    }
                }
            }
            if (matchCount == byKNirayanaRasi.Length && otherCount == byKKaliAvashera.Length)
            {
                avasthaFlags[7] = 1;
            }

            // Starts at 8, the result when no flag is set. Otherwise the first set flag at
            // position k gives k + 1.
            byte avastha = 8;
            for (byte counter = 0; counter < avasthaFlags.Length; counter++)
            {
                if (avasthaFlags[counter] == 1)
                {
                    avastha = Convert.ToByte(counter + 1);
                    break;
                }
            }
            return avastha;
        }

        #region Saptanadi Horoscopic Aspect
        public void CallSaptanadiPrediction(byte currentLangCode)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);

            // Nakshatra data is set before FindSaptanadiPrediction reads it.
            astronomy.SetAstroData();

            GlobalFunction.gPredictionText = FindSaptanadiPrediction();
        }

        private string FindSaptanadiPrediction()
        {
            // The seven groups of four split indexes 0 to 27 with no overlap, and Nakshatra values
            // are again compared minus 1.
            byte[] nadi1Stars = new byte[] { 2, 15, 16, 1 };
            byte[] nadi2Stars = new byte[] { 3, 14, 17, 0 };
            byte[] nadi3Stars = new byte[] { 4, 13, 18, 27 };
            byte[] nadi4Stars = new byte[] { 5, 12, 19, 26 };
            byte[] nadi5Stars = new byte[] { 6, 11, 20, 25 };
            byte[] nadi6Stars = new byte[] { 7, 10, 21, 24 };
            byte[] nadi7Stars = new byte[] { 8, 9, 22, 23 };

            // Eight flags: two for the first group split by planet set, and one each for groups 2
            // to 7.
            byte[] nadiFlags = new byte[8];

            int matchCount = 0;
            
            // Two or more first-set planets in group one set flag 0.
            for (int counter = 0; counter < byKNirayanaRasi.Length; counter++)
            {
                for (int star = 0; star < nadi1Stars.Length; star++)
                {
                    if (nadi1Stars[star] == GlobalFunction.ActiveSet.Nakshatra[byKNirayanaRasi[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[0] = 1;
            }
            matchCount = 0;
            // The second set is tested against the same group one, for flag 1.
            for (int counter = 0; counter < byKKaliAvashera.Length; counter++)
            {
                for (int star = 0; star < nadi1Stars.Length; star++)
                {

                    if (nadi1Stars[star] == GlobalFunction.ActiveSet.Nakshatra[byKKaliAvashera[counter]] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[1] = 1;
            }
            matchCount = 0;
            // Groups 2 to 7 each count all nine planets, and two or more set the flag.
            for (int counter = 1; counter < 10; counter++)
            {
                for (int star = 0; star < nadi2Stars.Length; star++)
                {

                    if (nadi2Stars[star] == GlobalFunction.ActiveSet.Nakshatra[counter] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[2] = 1;
            }
            matchCount = 0;
            for (int counter = 1; counter < 10; counter++)
            {
                for (int star = 0; star < nadi3Stars.Length; star++)
                {

                    if (nadi3Stars[star] == GlobalFunction.ActiveSet.Nakshatra[counter] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[3] = 1;
            }
            matchCount = 0;
            for (int counter = 1; counter < 10; counter++)
            {
                for (int star = 0; star < nadi4Stars.Length; star++)
                {

                    if (nadi4Stars[star] == GlobalFunction.ActiveSet.Nakshatra[counter] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[4] = 1;
            }
            matchCount = 0;
            for (int counter = 1; counter < 10; counter++)
            {
                for (int star = 0; star < nadi5Stars.Length; star++)
                {

                    if (nadi5Stars[star] == GlobalFunction.ActiveSet.Nakshatra[counter] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[5] = 1;
            }
            matchCount = 0;
            for (int counter = 1; counter < 10; counter++)
            {
                for (int star = 0; star < nadi6Stars.Length; star++)
                {

                    if (nadi6Stars[star] == GlobalFunction.ActiveSet.Nakshatra[counter] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[6] = 1;
            }
            matchCount = 0;
            for (int counter = 1; counter < 10; counter++)
            {
                for (int star = 0; star < nadi7Stars.Length; star++)
                {

                    if (nadi7Stars[star] == GlobalFunction.ActiveSet.Nakshatra[counter] - 1)
                    {
                        matchCount = matchCount + 1;
                    }
                }
            }
            if (matchCount > 1)
            {
                nadiFlags[7] = 1;
            }

            byte subGroup = 0;
            byte group = 0;
            string prediction = string.Empty;
            // The first set flag wins. If none is set, the empty string is returned.
            for (byte flagIndex = 0; flagIndex < nadiFlags.Length; flagIndex++)
            {
                if (nadiFlags[flagIndex] == 1)
                {
                    // Flags 0 and 1 both map to group 1, with sub-group 1 or 2.
                    if (flagIndex == 0)
                    {
                        group = 1;
                        subGroup = 1;
                    }
                    else if (flagIndex == 1)
                    {
                        group = 1;
                        subGroup = 2;
                    }
                    else
                    {
                        // Flags 2 to 7 map to groups 2 to 7, all with sub-group 1.
                        group = Convert.ToByte(flagIndex);
                        subGroup = 1;
                    }
                    prediction = GlobalFunction.AstroCalc.GetSaptnadiPrediction(group, subGroup);
                    break;
                }
            }
            return prediction;
        }

        #endregion

        /// <summary>
        /// Classifies the nakshatras of planets 1 and 2 and loads the matching prediction
        /// </summary>
        /// <param name="pLordVal"></param>
        /// <param name="pSexVal"></param>
        public void CallNakshatraChart(out byte[] pLordVal, out byte[] pSexVal,byte currentLangCode)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);
            
            // Nakshatra data is set first, because planets 1 and 2 are read from
            // ActiveSet.Nakshatra below.
            astronomy.SetAstroData();
            // The five groups split indexes 0 to 26 with no overlap, so each valid nakshatra sets
            // exactly one pair.
            byte[] starsGroupA = new byte[] { 3, 4, 18, 23, 24 };
            byte[] starsGroupB = new byte[] { 10, 11, 12, 13, 14 };
            byte[] starsGroupC = new byte[] { 0, 1, 2, 19, 20, 21, 22, 25, 26 };
            byte[] starsGroupD = new byte[] { 5, 6, 7, 8, 9 };
            byte[] starsGroupE = new byte[] { 15, 16, 17 };

            // Element 0 describes planet 1 and element 1 describes planet 2. An index outside 0 to
            // 26 leaves both at 0.
            pLordVal = new byte[2];
            pSexVal = new byte[2];

            for (byte pass = 0; pass < GlobalFunction.ActiveSet.Nakshatra.Length; pass++)
            {
                for (byte star = 0; star < starsGroupA.Length; star++)
                {
                    if (starsGroupA[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                    {
                        pLordVal[0] = 1;
                        pSexVal[0] = 0;
                    }
                    if (starsGroupA[star] == GlobalFunction.ActiveSet.Nakshatra[2] - 1)
                    {
                        pLordVal[1] = 1;
                        pSexVal[1] = 0;
                    }
                }
                for (byte star = 0; star < starsGroupB.Length; star++)
                {
                    if (starsGroupB[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                    {
                        pLordVal[0] = 1;
                        pSexVal[0] = 1;
                    }
                    if (starsGroupB[star] == GlobalFunction.ActiveSet.Nakshatra[2] - 1)
                    {
                        pLordVal[1] = 1;
                        pSexVal[1] = 1;
                    }
                }
                for (byte star = 0; star < starsGroupC.Length; star++)
                {
                    if (starsGroupC[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                    {
                        pLordVal[0] = 2;
                        pSexVal[0] = 0;
                    }
                    if (starsGroupC[star] == GlobalFunction.ActiveSet.Nakshatra[2] - 1)
                    {
                        pLordVal[1] = 2;
                        pSexVal[1] = 0;
                    }
                }
                for (byte star = 0; star < starsGroupD.Length; star++)
                {
                    if (starsGroupD[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                    {
                        pLordVal[0] = 2;
                        pSexVal[0] = 1;
                    }
                    if (starsGroupD[star] == GlobalFunction.ActiveSet.Nakshatra[2] - 1)
                    {
                        pLordVal[1] = 2;
                        pSexVal[1] = 1;
                    }
                }
                for (byte star = 0; star < starsGroupE.Length; star++)
                {
                    if (starsGroupE[star] == GlobalFunction.ActiveSet.Nakshatra[1] - 1)
                    {
                        pLordVal[0] = 1;
                        pSexVal[0] = 2;
                    }
                    if (starsGroupE[star] == GlobalFunction.ActiveSet.Nakshatra[2] - 1)
                    {
                        pLordVal[1] = 1;
                        pSexVal[1] = 2;
                    }
                }
            }

            // Pairs in order C(2,0), A(1,0), B(1,1), D(2,1), E(1,2) number 0 to 4, and the index
            // is 5 * first + second + 1. Example: planet 1 in group A and planet 2 in B gives 8.
            int predictionIndex = 0;

            if (pLordVal[0] == 2 && pSexVal[0] == 0 && pLordVal[1] == 2 && pSexVal[1] == 0)
            {
                predictionIndex = 1;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 0 && pLordVal[1] == 1 && pSexVal[1] == 0)
            {
                predictionIndex = 2;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 0 && pLordVal[1] == 1 && pSexVal[1] == 1)
            {
                predictionIndex = 3;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 0 && pLordVal[1] == 2 && pSexVal[1] == 1)
            {
                predictionIndex = 4;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 0 && pLordVal[1] == 1 && pSexVal[1] == 2)
            {
                predictionIndex = 5;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 0 && pLordVal[1] == 2 && pSexVal[1] == 0)
            {
                predictionIndex = 6;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 0 && pLordVal[1] == 1 && pSexVal[1] == 0)
            {
                predictionIndex = 7;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 0 && pLordVal[1] == 1 && pSexVal[1] == 1)
            {
                predictionIndex = 8;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 0 && pLordVal[1] == 2 && pSexVal[1] == 1)
            {
                predictionIndex = 9;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 0 && pLordVal[1] == 1 && pSexVal[1] == 2)
            {
                predictionIndex = 10;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 1 && pLordVal[1] == 2 && pSexVal[1] == 0)
            {
                predictionIndex = 11;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 1 && pLordVal[1] == 1 && pSexVal[1] == 0)
            {
                predictionIndex = 12;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 1 && pLordVal[1] == 1 && pSexVal[1] == 1)
            {
                predictionIndex = 13;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 1 && pLordVal[1] == 2 && pSexVal[1] == 1)
            {
                predictionIndex = 14;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 1 && pLordVal[1] == 1 && pSexVal[1] == 2)
            {
                predictionIndex = 15;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 1 && pLordVal[1] == 2 && pSexVal[1] == 0)
            {
                predictionIndex = 16;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 1 && pLordVal[1] == 1 && pSexVal[1] == 0)
            {
                predictionIndex = 17;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 1 && pLordVal[1] == 1 && pSexVal[1] == 1)
            {
                predictionIndex = 18;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 1 && pLordVal[1] == 2 && pSexVal[1] == 1)
            {
                predictionIndex = 19;
            }
            else if (pLordVal[0] == 2 && pSexVal[0] == 1 && pLordVal[1] == 1 && pSexVal[1] == 2)
            {
                predictionIndex = 20;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 2 && pLordVal[1] == 2 && pSexVal[1] == 0)
            {
                predictionIndex = 21;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 2 && pLordVal[1] == 1 && pSexVal[1] == 0)
            {
                predictionIndex = 22;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 2 && pLordVal[1] == 1 && pSexVal[1] == 1)
            {
                predictionIndex = 23;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 2 && pLordVal[1] == 2 && pSexVal[1] == 1)
            {
                predictionIndex = 24;
            }
            else if (pLordVal[0] == 1 && pSexVal[0] == 2 && pLordVal[1] == 1 && pSexVal[1] == 2)
            {
                predictionIndex = 25;
            }
           // Index 0 remains when either planet matched no group.
           GlobalFunction.gPredictionText = GlobalFunction.AstroCalc.GetNakshatraData(predictionIndex);
        }

        internal void CalcSunAtLag()
        {
            CalcSunEntries();
            // Sun at 210 degrees, seeded 210 * 365.2563 / 360 days after the 0-degree entry. The
            // active date then moves there.
            double TLagDeg = gSun1Diff + 213.06617500000002;
            double sTMS = 210;
            double tempSunVal = FindSunDeg(TLagDeg, sTMS);
            CalcSunTime(tempSunVal);
        }

        internal void CalcSunAtAri()
        {
            CalcSunEntries();
            // Sun at 30 degrees, seeded 30.438025 days after the 0-degree entry. The active date
            // then moves there.
            double TLagDeg = gSun1Diff + 30.438025;
            double sTMS = 30;
            double tempSunVal = FindSunDeg(TLagDeg, sTMS);
            CalcSunTime(tempSunVal);
        }

        /// <summary>
        /// Builds the prediction text for each planet's sign and nakshatra
        /// </summary>
        public void CallResultOfTransit(byte currentLangCode)
        {
            GlobalFunction.SetAppStringCulture(currentLangCode);
            astronomy.SetAstroData();
            // Cleared first because the loop appends to the global text.
            GlobalFunction.gPredictionText = string.Empty;
            // Planets 1 to 7 each add a sign text and a nakshatra text, each followed by the CL
            // separator.
            for (byte planet = 1; planet < 8; planet++)
            {
                GlobalFunction.gPredictionText = GlobalFunction.gPredictionText + GlobalFunction.AstroCalc.GetPlanetOnRasiPrediction(planet, GlobalFunction.ActiveSet.Rasi[planet]) + CL.LCoalition1090();
                GlobalFunction.gPredictionText = GlobalFunction.gPredictionText + GlobalFunction.AstroCalc.GetPlanetOnNakshatraPrediction(planet, GlobalFunction.ActiveSet.Nakshatra[planet]) + CL.LCoalition1090();
            }
            // Planet 8 adds only its sign text, with no separator after it.
            GlobalFunction.gPredictionText += GlobalFunction.AstroCalc.GetPlanetOnRasiPrediction(8, GlobalFunction.ActiveSet.Rasi[8]);
        }
    }
}
