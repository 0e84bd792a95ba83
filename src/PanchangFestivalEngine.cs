/*
 * Turns calendar rules read from alb for each id in ClusterIds into dated entries. Every candidate
 * date inside gdtFrom_New..gdtTo_New becomes a row of the shared table alj, and the rows of year
 * d.Year are copied into three Hashtables keyed 0, 1, 2. Column 6 of a rule picks the method: a
 * fixed month and day (1), a DTBinaryFile span matched against daily anchor times (2, 3), such a
 * span moved to a weekday (5), a NextPhaseDate result under a switched ayanamsa (6), or day-by-day
 * values (0). Md0 is the working date every branch reuses. Any exception ends the run.
 */
using System.Data;
using System;
using System.Collections;
using System.Linq;

namespace DallaRa
{
    public partial class Panchang
    {
        /// <summary>
        /// Returns how many entries were copied into the three output tables. The same int key in
        /// oRDs, oMos and oDis holds an entry's text, its date string formatted by Micro.bv1, and
        /// the ao column of its alj row. An opt of 1 takes text from rvalue_e, and any other value
        /// takes it from rvalue_p. A date is recorded only when gdtFrom_New &lt;= date &lt;=
        /// gdtTo_New, with both ends inclusive. Only d.Year is read from d. StartDt and EndDt bound
        /// the day-by-day pass. Md0 is overwritten as scratch and comes back holding the last date
        /// computed.
        /// </summary>
        int FindEvents(ref DtType d, out Hashtable oRDs, out Hashtable oMos, out Hashtable oDis, byte opt, ref DtType Md0, DateTime StartDt, DateTime EndDt, DateTime gdtFrom_New, DateTime gdtTo_New)
        {
            // Counts the entries copied in the final step and also serves as the next free key, so
            // keys run 0..iCount-1 without gaps. HasPair relies on that when it scans earlier
            // keys.
            int iCount = 0;
            // All three tables are created before the try block, so a caller always receives empty
            // tables rather than unassigned ones, even when the run fails at its first rule.
            oRDs = new Hashtable();
            oMos = new Hashtable();
            oDis = new Hashtable();
            TmType oTm = default(TmType);
            TmType moonrise_date = default(TmType);
            // Parsed once and passed unchanged to every oAstronomy.Days call below, so every day
            // number built from Md0 in this method uses the same time value.
            oTm.StrToTmType("0,0,0,5.5");
            Astronomy oAstronomy = new Astronomy();
            DataRow dr;
            string sHead = string.Empty;
            DataRow[] rows;
            DataRow[] rows1;
            DataRow[] rowsNext;
            DataRow[] rowsDay;
            string m_RDs = ClusterIds;
            // Each comma-separated item of ClusterIds is appended to Micro.gc to form an alb
            // filter. An empty ClusterIds splits into one empty item, not into none, so one Select
            // still runs with the bare prefix.
            string[] sRDItems = m_RDs.Split(new char[] { ',' });
            int mm = 0, dd = 0;
            DateTime start1 = new DateTime();
            // Civil date of the day after today's moonrise, used only to find the next moonrise
            // for the moonrise anchor.
            DtType moonrsdt = default(DtType);
            DtType oFoundDt;

            // Times and step sizes below are day numbers on the scale SunRise returns. Names
            // ending in 1 hold the same quantity for the next occurrence, and names ending in N
            // refer to the night.
            double vSumSet = 0;
            double vSumSet1 = 0;
            double vSumSetN = 0;
            double vSumSetN1 = 0;
            double sunsetT = 0;
            double sunriseV = 0;
            double sunriseV1 = 0;
            double sunsetV = 0;
            double sunsetV1 = 0;
            // esvtDiff and esetDiff measure how far a span overhangs its two anchors when it
            // covers both. They are used only to resolve the day choices 3 and 4.
            double esvtDiff = 0;
            double esetDiff = 0;
            // esvt and eset hold the current span's start and end. esvt1 and eset1 hold those of
            // the next span, which is built only for some rules. ssvt and ssvt1 are the two
            // anchors that a span is compared with.
            double esvt = 0;
            double eset = 0;
            double esvt1 = 0;
            double eset1 = 0;
            double ssvt = 0;
            double ssvt1 = 0;
            // slvt and slvt1 are the two sunrises around the next span's start, and they are used
            // only by Micro.cq rules.
            double slvt = 0;
            double slvt1 = 0;
            double esqq = 0;
            double esqq1 = 0;
            // sa0 is the day number of the day visited in the second pass. esvt0 is the phase time
            // returned for a type-6 rule.
            double sa0 = 0;
            double esvt0 = 0;

            // These hold the part numbers at the two anchors, which rules 32004 and 32005 use.
            byte bDegree1 = 0;
            byte bDegree2 = 0;
            string[] cTithiPaksh = null;
            string[] sRDs = null;
            string[] sParts = null;
            // This separator splits xCalculateOn, and parts 2, 3 and 4 of the result go to
            // CapSetMaps.
            string sStrDT = Micro.cs;
            // iOffsetDay, iDayOfWeek and iCallFunc receive items 1, 2 and 3 of xReplaceableData
            // for types 2 and 3. iDayShift is the weekday move computed for type 5.
            int iFlag = 0;
            int iOffsetDay = 0;
            int iDayOfWeek = 0;
            int iDayShift = 0;
            // This is the ayanamsa code used by type-6 rules that give none. iArayanamsa keeps the
            // global index as it was before a type-6 rule changes it, so that it can be put back.
            char iAyanamsa = 'L';
            int iArayanamsa = 0;

            // gg0 is the index of a run's last row, and gg1 is the expected step within a run.
            // iFDay is the rDay value being looked up. sweek is the target weekday of type 5.
            int iFDay = 0, sMin = 0, iCallFunc = 0, sweek = 0, gg0 = 0, gg1 = 0;

            // akz is a field shared with other members, and it is cleared at the start of every
            // run.
            akz = 0;
            sHead = string.Empty;
            try
            {
                // In the first pass every rule of every cluster is evaluated and its dates are
                // written into alj. The day-by-day values of type-0 rules come only from the
                // second pass after this loop.
                for (int i = 0; i < sRDItems.Length; i++)
                {
                    // These are the rules of one cluster, fetched with DataTable.Select using the
                    // Micro.gc prefix plus the id as filter and Micro.da as sort expression. Rules
                    // are therefore handled in that sorted order.
                    rows1 = alb.Select(Micro.gc + sRDItems[i], Micro.da);
                    for (int j = 0; j < rows1.Length; j++)
                    {
                        // Column 4 packs month and day as month * 100 + day, so a value of 1107
                        // gives mm = 11 and dd = 7. Types 2 and 3 feed mm and dd into DTBinaryFile
                        // filters. Types 1 and 5 rebuild month and day from sMin to form a civil
                        // date in d.Year.
                        sMin = Convert.ToInt32(rows1[j].ItemArray[4]);
                        mm = Convert.ToInt32(Math.Floor(sMin / 100.00));
                        dd = Convert.ToInt32(sMin % 100);
                        // Column 6 selects the method. Six separate if blocks test it, so a value
                        // other than 0, 1, 2, 3, 5 or 6 adds nothing for that rule.
                        if (Convert.ToInt32(rows1[j].ItemArray[6]) == 0)
                        {
                            // Type 0 only signals that the day-by-day pass is needed. Later only
                            // the length of sHead is tested, and sHead is then reused for entry
                            // text.
                            sHead = sHead + rows1[j]["r_id"].ToString() + Micro.aj;
                        }
                        if (Convert.ToInt32(rows1[j].ItemArray[6]) == 1)
                        {
                            Md0.Month = Convert.ToInt32(Math.Floor(sMin / 100.00));  //By default Given month is English Calendar Month
                            Md0.Day = Convert.ToInt32(sMin % 100);                   //By default Given day is English Calendar Day
                            Md0.Year = d.Year;                                       //By default Given year is English Calendar Year
                            // The DateTime constructor throws for a day that does not exist in
                            // that month and year. That exception reaches the outer catch and ends
                            // the whole run.
                            start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                            // CompareTo returns <= 0 when gdtFrom_New is not later than start1 and
                            // >= 0 when gdtTo_New is not earlier, so both window ends are
                            // inclusive. A date outside the window is dropped without any row.
                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                            {
                                // Every branch fills an alj row the same way. al takes column 0 of
                                // the rule and am takes column 2 as text. ak, al1 and am1 take
                                // Md0's day, month and year. an takes the text picked by opt, and
                                // ao takes the packed sMin value.
                                dr = alj.NewRow();
                                dr[Micro.al] = rows1[j].ItemArray[0];
                                dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                dr[Micro.ak] = Md0.Day;
                                dr[Micro.al1] = Md0.Month;
                                dr[Micro.am1] = Md0.Year;
                                if (opt == 1)
                                    dr[Micro.an] = rows1[j]["rvalue_e"];
                                else
                                    dr[Micro.an] = rows1[j]["rvalue_p"];

                                dr[Micro.ao] = sMin;
                                alj.Rows.Add(dr);
                            }
                        }
                        if (Convert.ToInt32(rows1[j].ItemArray[6]) == 2)
                        {
                            sRDs = new string[] { string.Empty };   //Replaceable Of Sun Rise/Sun Set/Moon Rise/Moon Set
                            cTithiPaksh = new string[] { string.Empty };
                            // The shifts are cleared here for each rule and again for each span
                            // below, so a value from a previous rule never carries over when an
                            // item is missing from xReplaceableData.
                            iCallFunc = 0; iOffsetDay = 0; iDayOfWeek = 0;
                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                string xtemp = rows1[j]["xCalculateOn"].ToString();
                                cTithiPaksh = xtemp.Split(new string[] { sStrDT }, StringSplitOptions.None);
                                // xCalculateOn must split into at least five parts because parts
                                // 2, 3 and 4 are read. Fewer parts throw and end the run through
                                // the outer catch. The maps set here stay in force for every span
                                // of this rule and are cleared by CapResetMaps after the span
                                // loop.
                                CapSetMaps(cTithiPaksh[2], cTithiPaksh[3], cTithiPaksh[4]);
                            }
                            // xReplaceableData is a comma list. Item 0 names the anchor, and item
                            // 1 is the day choice when a span covers two anchors. Item 2 is the
                            // day choice when a span covers none, and item 3 is a final day shift
                            // added in every case. Missing items stay 0.
                            if (rows1[j]["xReplaceableData"].ToString() != string.Empty)
                            {
                                sRDs = rows1[j]["xReplaceableData"].ToString().Split(new char[] { ',' });  //Split Replaceable Data
                            }
                            // With xCalendar 1 the filter combines mm - 1 and mm + 11 with dd, and
                            // otherwise it uses only mm - 1 and dd. Rows are sorted by Micro.bf,
                            // and the run detection below expects a run's rDay values to arrive in
                            // rising order.
                            if (Convert.ToInt32(rows1[j]["xCalendar"]) == 1)    //Solar Hindu Calendar
                                rows = DTBinaryFile.Select(Micro.aq1 + (mm - 1) + Micro.@as + (mm + 12 - 1) + Micro.at + dd, Micro.bf);
                            else
                                rows = DTBinaryFile.Select(Micro.aq + (mm - 1) + Micro.ar + dd, Micro.bf);
                            if (rows.Length > 0)
                            {
                                // Each pass of this loop handles one span, which is a run of rows
                                // whose rDay values rise by exactly 1. The run is found below, and
                                // its rows are then skipped by moving ir1 to its last row.
                                for (int ir1 = 0; ir1 < rows.Length; ir1++)
                                {
                                    iOffsetDay = 0;
                                    iDayOfWeek = 0;
                                    iCallFunc = 0;
                                    iFDay = Convert.ToInt32(rows[ir1]["rDay"]) - 1;//Take Previous Day
                                    // The row looked up for the day before the run supplies esvt,
                                    // the span's start, as a day number comparable with the
                                    // sunrise values. When no row is found, this run produces
                                    // nothing.
                                    rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                    if (rowsDay.Length > 0)
                                    {
                                        esvt = Convert.ToDouble(rowsDay[0]["rValue"]);
                                        Md0.NumToDateType(esvt);   //Convert into Day Month Year

                                        // Md0 now holds the civil date of the span's start, so the
                                        // first anchors below are computed for that date.
                                        gg0 = 0;
                                        gg1 = 0;
                                        // Finds where the run ends. gg1 counts the expected step,
                                        // so the loop stops at the first row whose rDay is not
                                        // iFDay + gg1. For example, with rDay values 40, 41, 42,
                                        // 45 and ir1 = 0, iFDay is 39. Rows 40 to 42 match, 45
                                        // breaks the loop, and gg0 ends on the row for 42.
                                        for (int jj = ir1; jj < rows.Length; jj++)
                                        {
                                            gg1 = gg1 + 1;
                                            if (Convert.ToInt32(rows[jj]["rDay"]) != iFDay + gg1)
                                                break;
                                            gg0 = jj;
                                        }
                                        // iFDay becomes the last rDay of the run and ir1 jumps to
                                        // that row. The for loop's increment then resumes at the
                                        // first row after the run, which is the 45 in the example.
                                        iFDay = Convert.ToInt32(rows[gg0]["rDay"]);
                                        ir1 = gg0;
                                        rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                        if (rowsDay.Length > 0)
                                        {
                                            // eset, the span's end, comes from the run's last day
                                            // (42 in the example). So [esvt, eset] runs from the
                                            // value of the day before the run to the value of its
                                            // last day.
                                            eset = Convert.ToDouble(rowsDay[0]["rValue"]);
                                            // Tests Md0 and, when needed, later days. Each pass
                                            // builds an anchor ssvt for Md0 and ssvt1 for the next
                                            // occurrence, then compares them with esvt and eset.
                                            // There are four outcomes. A span that starts before
                                            // ssvt and ends before ssvt1 records Md0. One that
                                            // starts before ssvt and ends after ssvt1 chooses
                                            // between two days. One that starts after ssvt and
                                            // ends after ssvt1 advances Md0 a day and retries.
                                            // Anything else leaves the loop.
                                            while (true)
                                            {
                                                // Tokens equal to Micro.cq or Micro.cr take the
                                                // sunrise default, as does an empty item 0. The
                                                // later checks for those two tokens work from
                                                // sunrise anchors.
                                                if (sRDs.Length > 0 && sRDs[0] != string.Empty && sRDs[0] != Micro.cq && sRDs[0] != Micro.cr)
                                                {
                                                    // ala is a field shared with other members, and here
                                                    // it receives Md0's sunrise. sunriseV1 and sunsetV1
                                                    // are the following sunrise and sunset, found by
                                                    // asking again from points 1.5 days and 1 day later.
                                                    ala = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                                    sunriseV = ala;
                                                    sunriseV1 = oAstronomy.SunRise(ala + 1.5);
                                                    sunsetT = oAstronomy.SunSet(oAstronomy.Days(Md0, oTm));
                                                    sunsetV = sunsetT;
                                                    sunsetV1 = oAstronomy.SunSet(sunsetT + 1);

                                                    // The +24 in the night formula shows that TimeNum
                                                    // works on a 24-unit clock. Dividing by 24 gives a
                                                    // fraction of a day, and dividing by 15 cuts the day
                                                    // or the night into fifteen equal steps. With
                                                    // TimeNum 6 at sunrise and 18 at sunset, vSumSet =
                                                    // 12 / 15 / 24 ≈ 0.0333 day and vSumSetN = (6 - 18 +
                                                    // 24) / 15 / 24 ≈ 0.0333.
                                                    vSumSet = (oAstronomy.TimeNum(sunsetV) - oAstronomy.TimeNum(sunriseV)) / 15 / 24;       //Sum set minus Sum Rise
                                                    vSumSetN = (oAstronomy.TimeNum(sunriseV) - oAstronomy.TimeNum(sunsetV) + 24) / 15 / 24; //Sum Rise minus Sum Set
                                                    // These are the same day and night steps for the
                                                    // following day, used when ssvt1 is placed relative
                                                    // to the next sunrise or sunset.
                                                    vSumSet1 = (oAstronomy.TimeNum(sunsetV1) - oAstronomy.TimeNum(sunriseV1)) / 15 / 24;
                                                    vSumSetN1 = (oAstronomy.TimeNum(sunriseV1) - oAstronomy.TimeNum(sunsetV1) + 24) / 15 / 24;

                                                    // Sunrise is the starting anchor. The token chain
                                                    // below replaces ssvt, ssvt1 or both, and only the
                                                    // first matching token applies.
                                                    ssvt = ala;
                                                    // Micro.bh keeps sunrise for both anchors, so the
                                                    // window runs from today's sunrise to the next one.
                                                    if (sRDs[0] == Micro.bh)
                                                    {
                                                        ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                                                    }
                                                    else if (sRDs[0] == Micro.bi)
                                                    {
                                                        // Micro.bi keeps ssvt at sunrise but takes ssvt1
                                                        // from the sunset found from a point one day after
                                                        // it.
                                                        ssvt1 = oAstronomy.SunSet(ssvt + 1);
                                                    }
                                                    else if (sRDs[0] == Micro.bj)
                                                    {
                                                        // Subtracting the hour part of ala (NumToHours
                                                        // divided by 24) leaves the start of ala's day, and
                                                        // 0.5 moves half a day on. If ala = 100.25 and
                                                        // NumToHours reports 6, then ssvt = 100.25 + 0.5 -
                                                        // 0.25 = 100.5. ssvt1 is exactly one day later.
                                                        ssvt = ala + 0.5 - oTm.NumToHours(ala) / 24;//Only Meridian
                                                        ssvt1 = ssvt + 1;
                                                    }
                                                    else if (sRDs[0] == Micro.bk)
                                                    {
                                                        // This uses the same start-of-day step plus a whole
                                                        // day. With the numbers above, ssvt becomes 101.0
                                                        // and ssvt1 becomes 102.0.
                                                        ssvt = ala + 1 - oTm.NumToHours(ala) / 24;   //From Morning to next day Morning
                                                        ssvt1 = ssvt + 1;
                                                    }
                                                    else if (sRDs[0] == Micro.bl)
                                                    {
                                                        // MoonRise for Md0 gives a time that Days turns into
                                                        // a day number. Repeating this for the date one day
                                                        // later (moonrsdt) gives the next moonrise, so the
                                                        // window runs from one moonrise to the next.
                                                        moonrise_date = oAstronomy.MoonRise(Md0);
                                                        ssvt = oAstronomy.Days(Md0, moonrise_date);            //Moonrise Time
                                                        moonrsdt.NumToDateType(ssvt + 1);
                                                        moonrise_date = oAstronomy.MoonRise(moonrsdt);
                                                        ssvt1 = oAstronomy.Days(moonrsdt, moonrise_date);        //Next Day Moonrise Time
                                                    }
                                                    else if (sRDs[0] == Micro.bo)
                                                    {
                                                        // Micro.bo to Micro.bs place today's anchor 3, 6, 9,
                                                        // 12 or 15 day steps after sunrise. They place the
                                                        // next anchor 0, 3, 6, 9 or 12 steps after the next
                                                        // sunrise. With steps of 0.0333 day, Micro.bp puts
                                                        // ssvt 0.2 day after sunrise and ssvt1 0.1 day after
                                                        // the next sunrise.
                                                        ssvt = sunriseV + 3 * vSumSet;
                                                        ssvt1 = sunriseV1;
                                                    }
                                                    else if (sRDs[0] == Micro.bp)
                                                    {
                                                        ssvt = sunriseV + 6 * vSumSet;
                                                        ssvt1 = sunriseV1 + 3 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bq)
                                                    {
                                                        ssvt = sunriseV + 9 * vSumSet;
                                                        ssvt1 = sunriseV1 + 6 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.br)
                                                    {
                                                        ssvt = sunriseV + 12 * vSumSet;
                                                        ssvt1 = sunriseV1 + 9 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bs)
                                                    {
                                                        ssvt = sunriseV + 15 * vSumSet;
                                                        ssvt1 = sunriseV1 + 12 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bt)
                                                    {
                                                        // Micro.bt to Micro.bx do the same from sunset with
                                                        // night steps. They place ssvt 3 to 15 steps after
                                                        // today's sunset and ssvt1 0 to 12 steps after the
                                                        // next sunset.
                                                        ssvt = sunsetV + 3 * vSumSetN;
                                                        ssvt1 = sunsetV1;
                                                    }
                                                    else if (sRDs[0] == Micro.bu)
                                                    {
                                                        ssvt = sunsetV + 6 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 3 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.bv)
                                                    {
                                                        ssvt = sunsetV + 9 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 6 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.bw)
                                                    {
                                                        ssvt = sunsetV + 12 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 9 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.bx)
                                                    {
                                                        ssvt = sunsetV + 15 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 12 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.by)
                                                    {
                                                        // Micro.by puts today's anchor 8 day steps after
                                                        // sunrise and the next one 7 steps after the next
                                                        // sunrise. Micro.bz below does the same with night
                                                        // steps from sunset.
                                                        ssvt = sunriseV + 8 * vSumSet;
                                                        ssvt1 = sunriseV1 + 7 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bz)
                                                    {
                                                        ssvt = sunsetV + 8 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 7 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0].Contains('+'))
                                                    {
                                                        // Without the Micro.cb ending, the number after '+'
                                                        // counts units of 0.4 hour from sunrise. A number of
                                                        // 5 gives 5 * 0.4 = 2 hours, so ssvt = ala + 2 / 24
                                                        // ≈ ala + 0.0833 day, and ssvt1 is one day later.
                                                        // Text after '+' that is not a number throws and
                                                        // ends the run.
                                                        if (!sRDs[0].EndsWith(Micro.cb))
                                                        {
                                                            sParts = sRDs[0].Split(new char[] { '+' });
                                                            ssvt = ala + Convert.ToDouble(Convert.ToDouble(sParts[1]) * 0.4) / 24;
                                                            ssvt1 = ssvt + 1;
                                                        }
                                                        else if (sRDs[0].StartsWith(Micro.cn))    //Plus with Day Duration value
                                                        {
                                                            // With the Micro.cb ending and the Micro.cn start,
                                                            // the number of day steps is the text after '+' up
                                                            // to the first space. A count of 4 puts ssvt 4 day
                                                            // steps after sunrise and ssvt1 4 day steps after
                                                            // the next sunrise.
                                                            sParts = sRDs[0].Split(new char[] { '+' });
                                                            sParts = sParts[1].Split(new char[] { ' ' });
                                                            ssvt = sunriseV + Convert.ToDouble(sParts[0]) * vSumSet;
                                                            ssvt1 = sunriseV1 + Convert.ToDouble(sParts[0]) * vSumSet1;
                                                        }
                                                        else if (sRDs[0].StartsWith(Micro.co))    //Plus with Night Duration value
                                                        {
                                                            // The Micro.co form counts night steps from sunset
                                                            // instead, using the same number for both anchors.
                                                            sParts = sRDs[0].Split(new char[] { '+' });
                                                            sParts = sParts[1].Split(new char[] { ' ' });
                                                            ssvt = sunsetV + Convert.ToDouble(sParts[0]) * vSumSetN;
                                                            ssvt1 = sunsetV1 + Convert.ToDouble(sParts[0]) * vSumSetN1;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Default as per Sunrise
                                                    ala = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                                    // The default anchors are today's sunrise and the
                                                    // next one. The day and night steps are filled here
                                                    // too, because the Micro.cr check and the 27003,
                                                    // 27012 and 32004 checks below read vSumSet or
                                                    // vSumSet1.
                                                    sunriseV = ala;
                                                    sunriseV1 = oAstronomy.SunRise(ala + 1.5);
                                                    sunsetT = oAstronomy.SunSet(oAstronomy.Days(Md0, oTm));
                                                    sunsetV = sunsetT;
                                                    sunsetV1 = oAstronomy.SunSet(sunsetT + 1.0);

                                                    vSumSet = (oAstronomy.TimeNum(sunsetV) - oAstronomy.TimeNum(sunriseV)) / 15 / 24;       //Sum set minus Sum Rise
                                                    vSumSetN = (oAstronomy.TimeNum(sunriseV) - oAstronomy.TimeNum(sunsetV) + 24) / 15 / 24; //Sum Rise minus Sum Set
                                                    vSumSet1 = (oAstronomy.TimeNum(sunsetV1) - oAstronomy.TimeNum(sunriseV1)) / 15 / 24;
                                                    vSumSetN1 = (oAstronomy.TimeNum(sunriseV1) - oAstronomy.TimeNum(sunsetV1) + 24) / 15 / 24;

                                                    ssvt = ala;
                                                    // The next sunrise is found from a point 1.5 days
                                                    // past today's, the same way as in the token branch.
                                                    ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                                                }

                                                // Items 1 to 3 are read on every pass, after the
                                                // anchors are set. Each item that is present must be
                                                // an integer, because an empty or non-numeric item
                                                // throws and ends the run through the outer catch.
                                                if (sRDs.Length >= 2)
                                                {
                                                    iOffsetDay = Convert.ToInt32(sRDs[1]);      //Offset
                                                }
                                                if (sRDs.Length >= 3)
                                                {
                                                    iDayOfWeek = Convert.ToInt32(sRDs[2]);
                                                }
                                                if (sRDs.Length >= 4)
                                                {
                                                    iCallFunc = Convert.ToInt32(sRDs[3]);
                                                }

                                                // In this case the span starts before today's anchor
                                                // and ends before the next one, so the next anchor
                                                // lies outside it. The result is Md0 shifted by
                                                // iCallFunc. The rule-specific checks below may
                                                // overwrite iCallFunc and replace the value from
                                                // item 3.
                                                if (esvt < ssvt && eset < ssvt1)
                                                {
                                                    // Rules 13001 and 13002 look at the next span, found
                                                    // with a filter built from dd + 1 and iFDay - 1.
                                                    // They move forward when the current span reaches
                                                    // far past the next sunrise and the next span is
                                                    // longer.
                                                    if (Convert.ToInt32(rows1[j]["r_id"]) == 13002 || Convert.ToInt32(rows1[j]["r_id"]) == 13001)
                                                    {
                                                        // The filter is built as in the span search, but
                                                        // with dd + 1 and an extra term from Micro.cc and
                                                        // iFDay - 1.
                                                        if (Convert.ToInt32(rows1[j]["xCalendar"]) == 1)    //Solar Hindu Calendar
                                                            rowsNext = DTBinaryFile.Select(Micro.aq1 + (mm - 1) + Micro.@as + (mm + 12 - 1) + Micro.at + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);
                                                        else
                                                            rowsNext = DTBinaryFile.Select(Micro.aq + (mm - 1) + Micro.ar + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);

                                                        // The next span is built the same way as the current
                                                        // one. esvt1 comes from the day before its first
                                                        // row, a consecutive rDay run is traced from index
                                                        // 0, and eset1 comes from the run's last day.
                                                        if (rowsNext.Length > 0)
                                                        {
                                                            iFDay = Convert.ToInt32(rowsNext[0]["rDay"]) - 1;
                                                            rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);       //Values of PreviousDay
                                                            if (rowsDay.Length > 0)
                                                            {
                                                                esvt1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                            }
                                                            gg0 = 0;
                                                            for (int jj = 0; jj < rowsNext.Length; jj++)
                                                            {
                                                                if (Convert.ToInt32(rowsNext[jj]["rDay"]) != iFDay + 1 + jj)
                                                                    break;
                                                                gg0 = jj;
                                                            }
                                                            iFDay = Convert.ToInt32(rowsNext[gg0]["rDay"]);
                                                            rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                                            if (rowsDay.Length > 0)
                                                            {
                                                                eset1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                            }
                                                            // The shift applies only when the span ends more
                                                            // than 0.4375 day (10.5 hours) after the sunrise
                                                            // following Md0's and the next span is longer than
                                                            // this one. Rule 13002 then moves one day and rule
                                                            // 13001 two.
                                                            if (eset > (oAstronomy.SunRise(oAstronomy.SunRise(oAstronomy.Days(Md0, oTm)) + 1.5) + 0.4375) && eset1 - esvt1 > eset - esvt)
                                                            {
                                                                if (Convert.ToInt32(rows1[j]["r_id"]) == 13002)
                                                                {
                                                                    iCallFunc = 1;
                                                                }
                                                                else
                                                                {
                                                                    iCallFunc = 2;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (Convert.ToInt32(rows1[j]["r_id"]) == 27003 || Convert.ToInt32(rows1[j]["r_id"]) == 27004)
                                                    {
                                                        // Rules 27003 and 27004 move back one day when the
                                                        // span ends within the first day step after Md0's
                                                        // sunrise. With a step of 0.0333 day that is about
                                                        // 48 minutes. Rules 27012 and 27013 below use the
                                                        // same test.
                                                        if (eset < (oAstronomy.SunRise(oAstronomy.Days(Md0, oTm)) + vSumSet))
                                                        {
                                                            iCallFunc = -1;
                                                        }
                                                    }
                                                    else if (Convert.ToInt32(rows1[j]["r_id"]) == 27012 || Convert.ToInt32(rows1[j]["r_id"]) == 27013)
                                                    {
                                                        if (eset < (oAstronomy.SunRise(oAstronomy.Days(Md0, oTm)) + vSumSet))
                                                        {
                                                            iCallFunc = -1;
                                                        }
                                                    }
                                                    else if (sRDs[0] == Micro.cq)
                                                    {
                                                        // Micro.cq rules look at the next span. They move
                                                        // back one day when it starts after the sunrise slvt
                                                        // that SunRise gives for esvt1 and ends before the
                                                        // sunrise slvt1 after it.
                                                        if (Convert.ToInt32(rows1[j]["xCalendar"]) == 1)    //Solar Hindu Calendar
                                                            rowsNext = DTBinaryFile.Select(Micro.aq1 + (mm - 1) + Micro.@as + (mm + 12 - 1) + Micro.at + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);
                                                        else
                                                            rowsNext = DTBinaryFile.Select(Micro.aq + (mm - 1) + Micro.ar + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);

                                                        if (rowsNext.Length > 0)
                                                        {
                                                            iFDay = Convert.ToInt32(rowsNext[0]["rDay"]) - 1;
                                                            rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);       //Values of PreviousDay
                                                            if (rowsDay.Length > 0)
                                                            {
                                                                esvt1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                            }
                                                            gg0 = 0;
                                                            for (int jj = 0; jj < rowsNext.Length; jj++)
                                                            {
                                                                if (Convert.ToInt32(rowsNext[jj]["rDay"]) != iFDay + 1 + jj)
                                                                    break;
                                                                gg0 = jj;
                                                            }
                                                            iFDay = Convert.ToInt32(rowsNext[gg0]["rDay"]);
                                                            rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                                            if (rowsDay.Length > 0)
                                                            {
                                                                eset1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                            }
                                                            // slvt comes from the next span's own start, and
                                                            // slvt1 is found from a point 1.5 days past slvt.
                                                            slvt = oAstronomy.SunRise(esvt1);
                                                            slvt1 = oAstronomy.SunRise(slvt + 1.5);
                                                            if (esvt1 > slvt && eset1 < slvt1)
                                                            {
                                                                iCallFunc = -1;
                                                            }
                                                        }
                                                    }
                                                    else if (Convert.ToInt32(rows1[j]["r_id"]) == 13020)
                                                    {
                                                        // Rule 13020 sets iCallFunc from the span alone and
                                                        // discards item 3. The result moves one day forward
                                                        // when the span ends after the sunset following
                                                        // Md0's, and otherwise has no shift.
                                                        if (eset > sunsetV1)
                                                        {
                                                            iCallFunc = 1;
                                                        }
                                                        else
                                                        {
                                                            iCallFunc = 0;
                                                        }
                                                    }
                                                    else if (Convert.ToInt32(rows1[j]["r_id"]) == 32004)
                                                    {
                                                        // CalcDegreePanchang(2, …) at each anchor is mapped
                                                        // to a part number as floor(yw(value, 360) * 3 / 40)
                                                        // + 1. A yw result of 100 gives floor(7.5) + 1 = 8,
                                                        // and a result just under 360 gives 27.
                                                        esqq = oAstronomy.CalcDegreePanchang(2, ssvt);
                                                        bDegree1 = (byte)(Math.Floor(Astronomy.yw(esqq, 360.0) * 3.0 / 40) + 1);
                                                        esqq1 = oAstronomy.CalcDegreePanchang(2, ssvt1);
                                                        bDegree2 = (byte)(Math.Floor(Astronomy.yw(esqq1, 360.0) * 3.0 / 40) + 1);
                                                        // Rule 32004 moves one day forward only under two
                                                        // conditions. The span must end after the next
                                                        // sunrise plus three of the next day's steps, and
                                                        // the part number must change between the anchors to
                                                        // 22 at ssvt1. Otherwise there is no shift, and item
                                                        // 3 is overridden either way.
                                                        if (esvt < ssvt &&
                                                            eset > oAstronomy.SunRise(oAstronomy.SunRise(oAstronomy.Days(Md0, oTm)) + 1.5) + 3 * vSumSet1 &&
                                                            bDegree2 == 22 && bDegree1 != bDegree2)
                                                        {
                                                            iCallFunc = 1;
                                                        }
                                                        else
                                                        {
                                                            iCallFunc = 0;
                                                        }
                                                    }
                                                    else if (Convert.ToInt32(rows1[j]["r_id"]) == 27019)
                                                    {
                                                        // For rule 27019, a span longer than one day keeps
                                                        // Md0 and a shorter one moves back a day. Item 3 is
                                                        // overridden in both cases.
                                                        if (eset - esvt > 1)
                                                        {
                                                            iCallFunc = 0;
                                                        }
                                                        else
                                                        {
                                                            iCallFunc = -1;
                                                        }
                                                    }
                                                    else if (sRDs[0] == Micro.cr)
                                                    {
                                                        // For Micro.cr, a span ending within three day steps
                                                        // after sunrise moves back one day; with steps of
                                                        // 0.0333 day that window is 0.1 day. Any other span
                                                        // gets no shift.
                                                        if (eset < ssvt + 3 * vSumSet)
                                                        {
                                                            iCallFunc = -1;
                                                        }
                                                        else
                                                        {
                                                            iCallFunc = 0;
                                                        }
                                                    }

                                                    // Md0 is rebuilt from the shifted DateTime by
                                                    // formatting it with Micro.cd and parsing the text
                                                    // back. AddDays has already rolled month and year,
                                                    // so day 31 plus one becomes day 1 of the next
                                                    // month.
                                                    start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                    start1 = start1.AddDays(iCallFunc);
                                                    Md0.StrToDtType(start1.ToString(Micro.cd));

                                                    // The window test comes after the shift. A span
                                                    // inside the window can still be dropped when its
                                                    // shifted day falls outside, and a span just outside
                                                    // can be recorded after the shift.
                                                    if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                    {
                                                        dr = alj.NewRow();
                                                        dr[Micro.al] = rows1[j].ItemArray[0];
                                                        dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                                        dr[Micro.ak] = Md0.Day;
                                                        dr[Micro.al1] = Md0.Month;
                                                        dr[Micro.am1] = Md0.Year;
                                                        if (opt == 1)
                                                            dr[Micro.an] = rows1[j]["rvalue_e"];
                                                        else
                                                            dr[Micro.an] = rows1[j]["rvalue_p"];
                                                        dr[Micro.ao] = sMin;
                                                        alj.Rows.Add(dr);
                                                    }
                                                    // The case is settled. The span gives at most one
                                                    // row, and the for loop moves on to the next span.
                                                    break;
                                                }
                                                else if (esvt < ssvt && eset > ssvt1)
                                                {
                                                    // Here the span covers both anchors. esvtDiff is how
                                                    // far the span starts before today's anchor, and
                                                    // esetDiff is how far it runs past the next one. An
                                                    // iOffsetDay of 1 picks Md0 and 2 picks the next
                                                    // day.
                                                    esvtDiff = ssvt - esvt;
                                                    esetDiff = eset - ssvt1;

                                                    // A missing item 1 reads as 0 and is treated as 1,
                                                    // which picks Md0.
                                                    if (iOffsetDay == 0)
                                                    {
                                                        iOffsetDay = 1;
                                                    }
                                                    // Values 3 to 6 are reduced to 1 or 2 here. Values 3
                                                    // and 4 pick Md0 when the span starts further before
                                                    // ssvt than it ends after ssvt1; for example,
                                                    // esvtDiff 0.35 against esetDiff 0.15 gives 1. They
                                                    // pick the next day in the opposite case. The two
                                                    // values differ only on a tie, where 3 gives 2 and 4
                                                    // gives 1.
                                                    if (iOffsetDay > 2)         //Getting Greater or less by the maximum duration offset value
                                                    {
                                                        if (iOffsetDay == 3)
                                                        {
                                                            if (esvtDiff > esetDiff)
                                                            {
                                                                iOffsetDay = 1;
                                                            }
                                                            else
                                                            {
                                                                iOffsetDay = 2;
                                                            }
                                                        }
                                                        else if (iOffsetDay == 4)
                                                        {
                                                            if (esvtDiff < esetDiff)
                                                            {
                                                                iOffsetDay = 2;
                                                            }
                                                            else
                                                            {
                                                                iOffsetDay = 1;
                                                            }
                                                        }
                                                        else if (iOffsetDay == 5)
                                                        {
                                                            // Value 5 keeps Md0 only when the span starts more
                                                            // than three steps before ssvt and ends before ssvt1
                                                            // plus three steps. Day steps apply to the Micro.bo
                                                            // to Micro.bs anchors and night steps to Micro.bt to
                                                            // Micro.bx. Single steps apply to Micro.by, Micro.bz
                                                            // and the Micro.cn and Micro.co count forms.
                                                            if (sRDs[0] == Micro.bo || sRDs[0] == Micro.bp || sRDs[0] == Micro.bq || sRDs[0] == Micro.br || sRDs[0] == Micro.bs)
                                                            {
                                                                if (ssvt - 3 * vSumSet > esvt && ssvt1 + 3 * vSumSet1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bt || sRDs[0] == Micro.bu || sRDs[0] == Micro.bv || sRDs[0] == Micro.bw || sRDs[0] == Micro.bx)
                                                            {
                                                                if (ssvt - 3 * vSumSetN > esvt && ssvt1 + 3 * vSumSetN1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.by || sRDs[0].StartsWith(Micro.cn))
                                                            {
                                                                if (ssvt - vSumSet > esvt && ssvt1 + vSumSet1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bz || sRDs[0].StartsWith(Micro.co))
                                                            {
                                                                if (ssvt - vSumSetN > esvt && ssvt1 + vSumSetN1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                        }
                                                        else if (iOffsetDay == 6)
                                                        {
                                                            // Value 6 is the mirror rule. It picks the next day
                                                            // only when the span starts within three steps
                                                            // before ssvt and ends more than three steps after
                                                            // ssvt1, using the same step size per anchor group;
                                                            // otherwise it picks Md0.
                                                            if (sRDs[0] == Micro.bo || sRDs[0] == Micro.bp || sRDs[0] == Micro.bq || sRDs[0] == Micro.br || sRDs[0] == Micro.bs)
                                                            {
                                                                if (ssvt - 3 * vSumSet < esvt && ssvt1 + 3 * vSumSet1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bt || sRDs[0] == Micro.bu || sRDs[0] == Micro.bv || sRDs[0] == Micro.bw || sRDs[0] == Micro.bx)
                                                            {
                                                                if (ssvt - 3 * vSumSetN < esvt && ssvt1 + 3 * vSumSetN1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.by || sRDs[0].StartsWith(Micro.cn))
                                                            {
                                                                if (ssvt - vSumSet < esvt && ssvt1 + vSumSet1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bz || sRDs[0].StartsWith(Micro.co))
                                                            {
                                                                if (ssvt - vSumSetN < esvt && ssvt1 + vSumSetN1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // For Micro.cq the next span can override the choice
                                                    // made so far. It forces the next day when the span
                                                    // starts before slvt and ends before slvt1, or
                                                    // starts after slvt and ends after slvt1.
                                                    if (sRDs[0] == Micro.cq)
                                                    {
                                                        if (Convert.ToInt32(rows1[j]["xCalendar"]) == 1)    //Solar Hindu Calendar
                                                            rowsNext = DTBinaryFile.Select(Micro.aq1 + (mm - 1) + Micro.@as + (mm + 12 - 1) + Micro.at + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);
                                                        else
                                                            rowsNext = DTBinaryFile.Select(Micro.aq + (mm - 1) + Micro.ar + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);

                                                        if (rowsNext.Length > 0)
                                                        {
                                                            iFDay = Convert.ToInt32(rowsNext[0]["rDay"]) - 1;
                                                            rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);       //Values of PreviousDay
                                                            if (rowsDay.Length > 0)
                                                            {
                                                                esvt1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                            }
                                                            gg0 = 0;
                                                            for (int jj = 0; jj < rowsNext.Length; jj++)
                                                            {
                                                                if (Convert.ToInt32(rowsNext[jj]["rDay"]) != iFDay + 1 + jj)
                                                                    break;
                                                                gg0 = jj;
                                                            }
                                                            iFDay = Convert.ToInt32(rowsNext[gg0]["rDay"]);
                                                            rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                                            if (rowsDay.Length > 0)
                                                            {
                                                                eset1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                            }
                                                            // These are the same two sunrises as in the
                                                            // one-anchor case: slvt comes from the next span's
                                                            // start and slvt1 is the sunrise after it.
                                                            slvt = oAstronomy.SunRise(esvt1);
                                                            slvt1 = oAstronomy.SunRise(slvt + 1.5);
                                                            if ((esvt1 < slvt && eset1 < slvt1) || (esvt1 > slvt && eset1 > slvt1))
                                                            {
                                                                iOffsetDay = 2;
                                                            }
                                                        }
                                                    }
                                                    else if (Convert.ToInt32(rows1[j]["r_id"]) == 32005)
                                                    {
                                                        // Rule 32005 picks Md0 when the part number at ssvt
                                                        // is 4 and changes by ssvt1. Any other combination
                                                        // keeps the choice made above.
                                                        esqq = oAstronomy.CalcDegreePanchang(2, ssvt);
                                                        bDegree1 = (byte)(Math.Floor(Astronomy.yw(esqq, 360.0) * 3.0 / 40) + 1);
                                                        esqq1 = oAstronomy.CalcDegreePanchang(2, ssvt1);
                                                        bDegree2 = (byte)(Math.Floor(Astronomy.yw(esqq1, 360.0) * 3.0 / 40) + 1);
                                                        if (bDegree1 == 4 && bDegree1 != bDegree2)
                                                        {
                                                            iOffsetDay = 1;
                                                        }
                                                    }
                                                    else if (Convert.ToInt32(rows1[j]["r_id"]) == 32004)
                                                    {
                                                        // Rule 32004 picks the next day when the part number
                                                        // changes to 22 at ssvt1, and Md0 otherwise,
                                                        // regardless of item 1.
                                                        esqq = oAstronomy.CalcDegreePanchang(2, ssvt);
                                                        bDegree1 = (byte)(Math.Floor(Astronomy.yw(esqq, 360.0) * 3.0 / 40) + 1);
                                                        esqq1 = oAstronomy.CalcDegreePanchang(2, ssvt1);
                                                        bDegree2 = (byte)(Math.Floor(Astronomy.yw(esqq1, 360.0) * 3.0 / 40) + 1);
                                                        if (bDegree2 == 22 && bDegree1 != bDegree2)
                                                        {
                                                            iOffsetDay = 2;
                                                        }
                                                        else
                                                        {
                                                            iOffsetDay = 1;
                                                        }
                                                    }

                                                    // The final day is Md0 + (iOffsetDay - 1) +
                                                    // iCallFunc. For example, a choice of 2 with a shift
                                                    // of -1 lands back on Md0.
                                                    start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                    start1 = start1.AddDays(iOffsetDay - 1);
                                                    start1 = start1.AddDays(iCallFunc);
                                                    Md0.StrToDtType(start1.ToString(Micro.cd));

                                                    // An out-of-window result leaves the loop without a
                                                    // row, just as the in-window case below leaves it
                                                    // after adding one.
                                                    if (gdtFrom_New.CompareTo(start1) > 0 || gdtTo_New.CompareTo(start1) < 0)
                                                        break;

                                                    dr = alj.NewRow();
                                                    dr[Micro.al] = rows1[j].ItemArray[0];
                                                    dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                                    dr[Micro.ak] = Md0.Day;
                                                    dr[Micro.al1] = Md0.Month;
                                                    dr[Micro.am1] = Md0.Year;
                                                    if (opt == 1)
                                                        dr[Micro.an] = rows1[j]["rvalue_e"];
                                                    else
                                                        dr[Micro.an] = rows1[j]["rvalue_p"];

                                                    dr[Micro.ao] = sMin;
                                                    alj.Rows.Add(dr);
                                                    break;
                                                }
                                                else if (esvt > ssvt && eset > ssvt1)
                                                {
                                                    // Here the span starts after today's anchor and ends
                                                    // after the next one, so it belongs to a later day.
                                                    // Md0 moves one day on and the anchors are rebuilt.
                                                    // The loop repeats only while both of these
                                                    // conditions still hold.
                                                    start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                    start1 = start1.AddDays(1);
                                                    Md0.StrToDtType(start1.ToString(Micro.cd));
                                                }
                                                else
                                                    break;
                                            }
                                            // Here the span starts after today's anchor and ends
                                            // before the next one, covering neither. Cases that
                                            // broke out after recording had esvt below ssvt, so
                                            // they never enter this block. Item 2 decides the day:
                                            // 0 or 1 means Md0, and 2 means the next day.
                                            if (esvt > ssvt && eset < ssvt1)
                                            {
                                                if (iDayOfWeek == 0)
                                                {
                                                    iDayOfWeek = 1;
                                                }
                                                // For Micro.cq the next span is examined again, and
                                                // the next day is chosen when that span starts
                                                // before slvt and ends after slvt1.
                                                if (sRDs[0] == Micro.cq)
                                                {
                                                    if (Convert.ToInt32(rows1[j]["xCalendar"]) == 1)    //Solar Hindu Calendar
                                                        rowsNext = DTBinaryFile.Select(Micro.aq1 + (mm - 1) + Micro.@as + (mm + 12 - 1) + Micro.at + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);
                                                    else
                                                        rowsNext = DTBinaryFile.Select(Micro.aq + (mm - 1) + Micro.ar + (dd + 1) + Micro.cc + (iFDay - 1), Micro.bf);

                                                    if (rowsNext.Length > 0)
                                                    {
                                                        iFDay = Convert.ToInt32(rowsNext[0]["rDay"]) - 1;
                                                        rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);       //Values of PreviousDay
                                                        if (rowsDay.Length > 0)
                                                        {
                                                            esvt1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                        }
                                                        gg0 = 0;
                                                        for (int jj = 0; jj < rowsNext.Length; jj++)
                                                        {
                                                            if (Convert.ToInt32(rowsNext[jj]["rDay"]) != iFDay + 1 + jj)
                                                                break;
                                                            gg0 = jj;
                                                        }
                                                        iFDay = Convert.ToInt32(rowsNext[gg0]["rDay"]);
                                                        rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                                        if (rowsDay.Length > 0)
                                                        {
                                                            eset1 = Convert.ToDouble(rowsDay[0]["rValue"]);
                                                        }
                                                        // slvt and slvt1 are derived from esvt1 exactly as
                                                        // in the two cases inside the loop.
                                                        slvt = oAstronomy.SunRise(esvt1);
                                                        slvt1 = oAstronomy.SunRise(slvt + 1.5);
                                                        if (esvt1 < slvt && eset1 > slvt1)
                                                        {
                                                            iDayOfWeek = 2;
                                                        }
                                                    }
                                                }
                                                // This is the same date arithmetic as in the
                                                // two-anchor case, with iDayOfWeek in place of
                                                // iOffsetDay, followed by the same inclusive window
                                                // test.
                                                start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                start1 = start1.AddDays(iDayOfWeek - 1);
                                                start1 = start1.AddDays(iCallFunc);
                                                Md0.StrToDtType(start1.ToString(Micro.cd));
                                                if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                {
                                                    dr = alj.NewRow();
                                                    dr[Micro.al] = rows1[j].ItemArray[0];
                                                    dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                                    dr[Micro.ak] = Md0.Day;
                                                    dr[Micro.al1] = Md0.Month;
                                                    dr[Micro.am1] = Md0.Year;
                                                    if (opt == 1)
                                                        dr[Micro.an] = rows1[j]["rvalue_e"];
                                                    else
                                                        dr[Micro.an] = rows1[j]["rvalue_p"];
                                                    dr[Micro.ao] = sMin;
                                                    alj.Rows.Add(dr);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Clears the maps that CapSetMaps set from xCalculateOn, so the next
                            // rule is evaluated without them.
                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                CapResetMaps();
                            }
                        }//End Of Type=2

                        // Type 3 follows the type-2 method with three differences. The
                        // DTBinaryFile filter uses dd alone, and there are no per-rule, Micro.cq
                        // or Micro.cr special cases. The sunrise default also leaves the day and
                        // night steps untouched.
                        if (Convert.ToInt32(rows1[j].ItemArray[6]) == 3)
                        {
                            sRDs = new string[] { string.Empty }; //Replaceable Of Sun Rise/Sun Set/Moon Rise/Moon Set
                            iCallFunc = 0; iOffsetDay = 0; iDayOfWeek = 0;
                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                string xtemp = rows1[j]["xCalculateOn"].ToString();
                                cTithiPaksh = xtemp.Split(new string[] { sStrDT }, StringSplitOptions.None);
                                CapSetMaps(cTithiPaksh[2], cTithiPaksh[3], cTithiPaksh[4]);
                            }
                            if (rows1[j]["xReplaceableData"].ToString() != string.Empty)
                            {
                                sRDs = rows1[j]["xReplaceableData"].ToString().Split(new char[] { ',' });  //Split Replaceable Data
                            }

                            // Unlike type 2, mm plays no part in this filter, and each consecutive
                            // rDay run found becomes its own span.
                            rows = DTBinaryFile.Select(Micro.be + dd, Micro.bf);
                            if (rows.Length > 0)
                            {
                                for (int ir1 = 0; ir1 < rows.Length; ir1++)
                                {
                                    iOffsetDay = 0;
                                    iDayOfWeek = 0;
                                    iCallFunc = 0;
                                    iFDay = Convert.ToInt32(rows[ir1]["rDay"]) - 1;//Take Previous Day
                                    // The span is built as in type 2. esvt comes from the day
                                    // before the run and eset from its last day, and ir1 is moved
                                    // to the run's last row.
                                    rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                    if (rowsDay.Length > 0)
                                    {
                                        esvt = Convert.ToDouble(rowsDay[0]["rValue"]);
                                        Md0.NumToDateType(esvt);   //Convert into Day Month Year

                                        gg0 = 0;
                                        gg1 = 0;
                                        for (int jj = ir1; jj < rows.Length; jj++)
                                        {
                                            gg1 = gg1 + 1;
                                            if (Convert.ToInt32(rows[jj]["rDay"]) != iFDay + gg1)
                                                break;
                                            gg0 = jj;
                                        }
                                        iFDay = Convert.ToInt32(rows[gg0]["rDay"]);
                                        ir1 = gg0;
                                        rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                        if (rowsDay.Length > 0)
                                        {
                                            eset = Convert.ToDouble(rowsDay[0]["rValue"]);
                                            // This is the same four-way loop as type 2 without
                                            // rule-specific overrides, so iCallFunc comes only
                                            // from item 3.
                                            while (true)
                                            {
                                                if (sRDs.Length > 0 && sRDs[0] != string.Empty)
                                                {
                                                    ala = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                                    sunriseV = ala;
                                                    sunriseV1 = oAstronomy.SunRise(ala + 1.5);
                                                    sunsetT = oAstronomy.SunSet(oAstronomy.Days(Md0, oTm));
                                                    sunsetV = sunsetT;
                                                    sunsetV1 = oAstronomy.SunSet(sunsetT + 1);

                                                    vSumSet = (oAstronomy.TimeNum(sunsetV) - oAstronomy.TimeNum(sunriseV)) / 15 / 24;       //Sum set minus Sum Rise
                                                    vSumSetN = (oAstronomy.TimeNum(sunriseV) - oAstronomy.TimeNum(sunsetV) + 24) / 15 / 24; //Sum Rise minus Sum Set
                                                    vSumSet1 = (oAstronomy.TimeNum(sunsetV1) - oAstronomy.TimeNum(sunriseV1)) / 15 / 24;
                                                    vSumSetN1 = (oAstronomy.TimeNum(sunriseV1) - oAstronomy.TimeNum(sunsetV1) + 24) / 15 / 24;

                                                    // The token chain matches the type-2 one, and the
                                                    // first matching token sets ssvt and ssvt1.
                                                    ssvt = ala;
                                                    if (sRDs[0] == Micro.bh)
                                                    {
                                                        ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                                                    }
                                                    else if (sRDs[0] == Micro.bi)
                                                    {
                                                        ssvt1 = oAstronomy.SunSet(ssvt + 1);
                                                    }
                                                    else if (sRDs[0] == Micro.bj)
                                                    {
                                                        ssvt = ala + 0.5 - oTm.NumToHours(ala) / 24;//Only Meridian
                                                        ssvt1 = ssvt + 1;
                                                    }
                                                    else if (sRDs[0] == Micro.bk)
                                                    {
                                                        ssvt = ala + 1 - oTm.NumToHours(ala) / 24;   //From Morning to next day Morning
                                                        ssvt1 = ssvt + 1;
                                                    }
                                                    else if (sRDs[0] == Micro.bl)
                                                    {
                                                        moonrise_date = oAstronomy.MoonRise(Md0);
                                                        ssvt = oAstronomy.Days(Md0, moonrise_date);            //Moonrise Time
                                                        moonrsdt.NumToDateType(ssvt + 1);
                                                        moonrise_date = oAstronomy.MoonRise(moonrsdt);
                                                        ssvt1 = oAstronomy.Days(moonrsdt, moonrise_date);        //Next Day Moonrise Time
                                                    }
                                                    else if (sRDs[0] == Micro.bo)
                                                    {
                                                        ssvt = sunriseV + 3 * vSumSet;
                                                        ssvt1 = sunriseV1;
                                                    }
                                                    else if (sRDs[0] == Micro.bp)
                                                    {
                                                        ssvt = sunriseV + 6 * vSumSet;
                                                        ssvt1 = sunriseV1 + 3 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bq)
                                                    {
                                                        ssvt = sunriseV + 9 * vSumSet;
                                                        ssvt1 = sunriseV1 + 6 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.br)
                                                    {
                                                        ssvt = sunriseV + 12 * vSumSet;
                                                        ssvt1 = sunriseV1 + 9 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bs)
                                                    {
                                                        ssvt = sunriseV + 15 * vSumSet;
                                                        ssvt1 = sunriseV1 + 12 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bt)
                                                    {
                                                        ssvt = sunsetV + 3 * vSumSetN;
                                                        ssvt1 = sunsetV1;
                                                    }
                                                    else if (sRDs[0] == Micro.bu)
                                                    {
                                                        ssvt = sunsetV + 6 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 3 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.bv)
                                                    {
                                                        ssvt = sunsetV + 9 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 6 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.bw)
                                                    {
                                                        ssvt = sunsetV + 12 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 9 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.bx)
                                                    {
                                                        ssvt = sunsetV + 15 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 12 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0] == Micro.by)
                                                    {
                                                        ssvt = sunriseV + 8 * vSumSet;
                                                        ssvt1 = sunriseV1 + 7 * vSumSet1;
                                                    }
                                                    else if (sRDs[0] == Micro.bz)
                                                    {
                                                        ssvt = sunsetV + 8 * vSumSetN;
                                                        ssvt1 = sunsetV1 + 7 * vSumSetN1;
                                                    }
                                                    else if (sRDs[0].Contains('+'))
                                                    {
                                                        if (!sRDs[0].EndsWith(Micro.cb))
                                                        {
                                                            sParts = sRDs[0].Split(new char[] { '+' });
                                                            ssvt = ala + Convert.ToDouble(Convert.ToDouble(sParts[1]) * 0.4) / 24;
                                                            ssvt1 = ssvt + 1;
                                                        }
                                                        else if (sRDs[0].StartsWith(Micro.cn))    //Plus with Day Duration value
                                                        {
                                                            sParts = sRDs[0].Split(new char[] { '+' });
                                                            sParts = sParts[1].Split(new char[] { ' ' });
                                                            ssvt = sunriseV + Convert.ToDouble(sParts[0]) * vSumSet;
                                                            ssvt1 = sunriseV1 + Convert.ToDouble(sParts[0]) * vSumSet1;
                                                        }
                                                        else if (sRDs[0].StartsWith(Micro.co))    //Plus with Night Duration value
                                                        {
                                                            sParts = sRDs[0].Split(new char[] { '+' });
                                                            sParts = sParts[1].Split(new char[] { ' ' });
                                                            ssvt = sunsetV + Convert.ToDouble(sParts[0]) * vSumSetN;
                                                            ssvt1 = sunsetV1 + Convert.ToDouble(sParts[0]) * vSumSetN1;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Default as per Sunrise
                                                    ssvt = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                                    // Only the two sunrise anchors are set here. The day
                                                    // and night steps are read below only for tokens
                                                    // that went through the branch above and refreshed
                                                    // them.
                                                    ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                                                }

                                                if (sRDs.Length >= 2)
                                                {
                                                    iOffsetDay = Convert.ToInt32(sRDs[1]);      //Offset
                                                }
                                                if (sRDs.Length >= 3)
                                                {
                                                    iDayOfWeek = Convert.ToInt32(sRDs[2]);
                                                }
                                                if (sRDs.Length >= 4)
                                                {
                                                    iCallFunc = Convert.ToInt32(sRDs[3]);
                                                }

                                                // The span starts before today's anchor and ends
                                                // before the next one, so the result is Md0 plus
                                                // item 3.
                                                if (esvt < ssvt && eset < ssvt1)
                                                {
                                                    start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                    start1 = start1.AddDays(iCallFunc);
                                                    Md0.StrToDtType(start1.ToString(Micro.cd));

                                                    if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                    {
                                                        dr = alj.NewRow();
                                                        dr[Micro.al] = rows1[j].ItemArray[0];
                                                        dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                                        dr[Micro.ak] = Md0.Day;
                                                        dr[Micro.al1] = Md0.Month;
                                                        dr[Micro.am1] = Md0.Year;
                                                        if (opt == 1)
                                                            dr[Micro.an] = rows1[j]["rvalue_e"];
                                                        else
                                                            dr[Micro.an] = rows1[j]["rvalue_p"];
                                                        dr[Micro.ao] = sMin;
                                                        alj.Rows.Add(dr);
                                                    }
                                                    break;
                                                }
                                                else if (esvt < ssvt && eset > ssvt1)
                                                {
                                                    // With both anchors covered, the same choice rules 1
                                                    // to 6 as in type 2 decide between Md0 and the next
                                                    // day. No Micro.cq or per-rule override is applied
                                                    // afterwards.
                                                    esvtDiff = ssvt - esvt;
                                                    esetDiff = eset - ssvt1;

                                                    if (iOffsetDay == 0)
                                                    {
                                                        iOffsetDay = 1;
                                                    }
                                                    if (iOffsetDay > 2)         //Getting Greater or less by the maximum duration offset value
                                                    {
                                                        if (iOffsetDay == 3)
                                                        {
                                                            if (esvtDiff > esetDiff)
                                                            {
                                                                iOffsetDay = 1;
                                                            }
                                                            else
                                                            {
                                                                iOffsetDay = 2;
                                                            }
                                                        }
                                                        else if (iOffsetDay == 4)
                                                        {
                                                            if (esvtDiff < esetDiff)
                                                            {
                                                                iOffsetDay = 2;
                                                            }
                                                            else
                                                            {
                                                                iOffsetDay = 1;
                                                            }
                                                        }
                                                        else if (iOffsetDay == 5)
                                                        {
                                                            if (sRDs[0] == Micro.bo || sRDs[0] == Micro.bp || sRDs[0] == Micro.bq || sRDs[0] == Micro.br || sRDs[0] == Micro.bs)
                                                            {
                                                                if (ssvt - 3 * vSumSet > esvt && ssvt1 + 3 * vSumSet1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bt || sRDs[0] == Micro.bu || sRDs[0] == Micro.bv || sRDs[0] == Micro.bw || sRDs[0] == Micro.bx)
                                                            {
                                                                if (ssvt - 3 * vSumSetN > esvt && ssvt1 + 3 * vSumSetN1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.by || sRDs[0].StartsWith(Micro.cn))
                                                            {
                                                                if (ssvt - vSumSet > esvt && ssvt1 + vSumSet1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bz || sRDs[0].StartsWith(Micro.co))
                                                            {
                                                                if (ssvt - vSumSetN > esvt && ssvt1 + vSumSetN1 > eset)
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                            }
                                                        }
                                                        else if (iOffsetDay == 6)
                                                        {
                                                            if (sRDs[0] == Micro.bo || sRDs[0] == Micro.bp || sRDs[0] == Micro.bq || sRDs[0] == Micro.br || sRDs[0] == Micro.bs)
                                                            {
                                                                if (ssvt - 3 * vSumSet < esvt && ssvt1 + 3 * vSumSet1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bt || sRDs[0] == Micro.bu || sRDs[0] == Micro.bv || sRDs[0] == Micro.bw || sRDs[0] == Micro.bx)
                                                            {
                                                                if (ssvt - 3 * vSumSetN < esvt && ssvt1 + 3 * vSumSetN1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.by || sRDs[0].StartsWith(Micro.cn))
                                                            {
                                                                if (ssvt - vSumSet < esvt && ssvt1 + vSumSet1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                            else if (sRDs[0] == Micro.bz || sRDs[0].StartsWith(Micro.co))
                                                            {
                                                                if (ssvt - vSumSetN < esvt && ssvt1 + vSumSetN1 < eset)
                                                                {
                                                                    iOffsetDay = 2;
                                                                }
                                                                else
                                                                {
                                                                    iOffsetDay = 1;
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The result is Md0 + (iOffsetDay - 1) + iCallFunc,
                                                    // followed by the window test. An out-of-window
                                                    // result ends the loop without a row.
                                                    start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                    start1 = start1.AddDays(iOffsetDay - 1);
                                                    start1 = start1.AddDays(iCallFunc);
                                                    Md0.StrToDtType(start1.ToString(Micro.cd));

                                                    if (gdtFrom_New.CompareTo(start1) > 0 || gdtTo_New.CompareTo(start1) < 0)
                                                        break;

                                                    dr = alj.NewRow();
                                                    dr[Micro.al] = rows1[j].ItemArray[0];
                                                    dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                                    dr[Micro.ak] = Md0.Day;
                                                    dr[Micro.al1] = Md0.Month;
                                                    dr[Micro.am1] = Md0.Year;
                                                    if (opt == 1)
                                                        dr[Micro.an] = rows1[j]["rvalue_e"];
                                                    else
                                                        dr[Micro.an] = rows1[j]["rvalue_p"];

                                                    dr[Micro.ao] = sMin;
                                                    alj.Rows.Add(dr);
                                                    break;
                                                }
                                                else if (esvt > ssvt && eset > ssvt1)
                                                {
                                                    // The span lies past both anchors, so the next day
                                                    // is tried with freshly built anchors.
                                                    start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                    start1 = start1.AddDays(1);
                                                    Md0.StrToDtType(start1.ToString(Micro.cd));
                                                }
                                                else
                                                    break;
                                            }
                                            // The span lies between the anchors. Item 2 alone
                                            // picks the day (0 or 1 gives Md0, 2 the next day),
                                            // and item 3 is then added.
                                            if (esvt > ssvt && eset < ssvt1)
                                            {
                                                if (iDayOfWeek == 0)
                                                {
                                                    iDayOfWeek = 1;
                                                }
                                                start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                                start1 = start1.AddDays(iDayOfWeek - 1);
                                                start1 = start1.AddDays(iCallFunc);
                                                Md0.StrToDtType(start1.ToString(Micro.cd));
                                                if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                {
                                                    dr = alj.NewRow();
                                                    dr[Micro.al] = rows1[j].ItemArray[0];
                                                    dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                                    dr[Micro.ak] = Md0.Day;
                                                    dr[Micro.al1] = Md0.Month;
                                                    dr[Micro.am1] = Md0.Year;
                                                    if (opt == 1)
                                                        dr[Micro.an] = rows1[j]["rvalue_e"];
                                                    else
                                                        dr[Micro.an] = rows1[j]["rvalue_p"];
                                                    dr[Micro.ao] = sMin;
                                                    alj.Rows.Add(dr);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // This is the same reset as in type 2.
                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                CapResetMaps();
                            }
                        }

                        // Type 5 finds a span near a given civil date and turns it into one day.
                        // It then moves that day within its week to the weekday given by item 2
                        // and adds item 3.
                        if (Convert.ToInt32(rows1[j].ItemArray[6]) == 5)
                        {
                            oFoundDt = default(DtType);
                            // dd defaults to 14 and is replaced by item 1 when present. Here it
                            // only feeds the DTBinaryFile filter.
                            dd = 14;
                            sRDs = new string[] { string.Empty };
                            iCallFunc = 0; iOffsetDay = 0; iDayOfWeek = 0;
                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                string xtemp = rows1[j]["xCalculateOn"].ToString();
                                cTithiPaksh = xtemp.Split(new string[] { sStrDT }, StringSplitOptions.None);
                                CapSetMaps(cTithiPaksh[2], cTithiPaksh[3], cTithiPaksh[4]);
                            }
                            if (rows1[j]["xReplaceableData"].ToString() != string.Empty)
                            {
                                sRDs = rows1[j]["xReplaceableData"].ToString().Split(new char[] { ',' });  //Split Replaceable Data
                            }

                            // Item 1 sets dd, item 2 sets sweek, and item 3 sets iCallFunc.
                            if (sRDs.Length > 1)
                                dd = Convert.ToInt32(sRDs[1]);
                            if (sRDs.Length > 2)
                                sweek = Convert.ToInt32(sRDs[2]);
                            if (sRDs.Length > 3)
                                iCallFunc = Convert.ToInt32(sRDs[3]);

                            Md0.Month = Convert.ToInt32(Math.Floor(sMin / 100.00));  //By default Given month is English Calendar Month
                            Md0.Day = Convert.ToInt32(sMin % 100);                   //By default Given day is English Calendar Day
                            Md0.Year = d.Year;        //By default Given year is English Calendar Year
                            start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                            // When the month and day of sMin fall before the window start in
                            // d.Year, the next year is used for the sunrise search.
                            if (gdtFrom_New.CompareTo(start1) > 0)
                                Md0.Year = d.Year + 1;

                            ala = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm)); //Sun Rise of Given month from Calendar Date Calculation
                            // The first Select only checks that some row matches a filter built
                            // from Micro.bf1 and ala. The second Select adds dd through Micro.be
                            // and Micro.g4, and only its first row starts the span.
                            rows = DTBinaryFile.Select(Micro.bf1 + ala, Micro.bf);
                            if (rows.Length > 0)
                            {
                                rows = DTBinaryFile.Select(Micro.be + dd + Micro.g4 + ala, Micro.bf);
                                if (rows.Length > 0)
                                {
                                    // As in type 2, the span runs from the day before the first
                                    // row to the last consecutive day. When either lookup finds no
                                    // row, continue moves on to the next rule of this cluster.
                                    iFDay = Convert.ToInt32(rows[0]["rDay"]) - 1;
                                    rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                    if (rowsDay.Length <= 0)
                                        continue;
                                    esvt = Convert.ToDouble(rowsDay[0]["rValue"]);    //Value of previous
                                    Md0.NumToDateType(esvt);   //Convert into Day Month Year

                                    gg0 = 0;
                                    // Run detection starts at index 0, and each row must have rDay
                                    // equal to iFDay + 1 + jj.
                                    for (int jj = 0; jj < rows.Length; jj++)
                                    {
                                        if (Convert.ToInt32(rows[jj]["rDay"]) != iFDay + 1 + jj)
                                            break;
                                        gg0 = jj;
                                    }
                                    iFDay = Convert.ToInt32(rows[gg0]["rDay"]);
                                    rowsDay = DTBinaryFile.Select(Micro.bg + iFDay);
                                    if (rowsDay.Length <= 0)
                                        continue;

                                    eset = Convert.ToDouble(rowsDay[0]["rValue"]);
                                    // This is the same anchor loop as type 2. Whether the span
                                    // covers one anchor or both, the result is Md0 with no offset
                                    // choice.
                                    while (true)
                                    {
                                        if (sRDs.Length > 0 && sRDs[0] != string.Empty)
                                        {
                                            ala = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                            sunriseV = ala;
                                            sunriseV1 = oAstronomy.SunRise(ala + 1.5);
                                            sunsetT = oAstronomy.SunSet(oAstronomy.Days(Md0, oTm));
                                            sunsetV = sunsetT;
                                            sunsetV1 = oAstronomy.SunSet(sunsetT + 1);

                                            vSumSet = (oAstronomy.TimeNum(sunsetV) - oAstronomy.TimeNum(sunriseV)) / 15 / 24;       //Sum set minus Sum Rise
                                            vSumSetN = (oAstronomy.TimeNum(sunriseV) - oAstronomy.TimeNum(sunsetV) + 24) / 15 / 24; //Sum Rise minus Sum Set
                                            vSumSet1 = (oAstronomy.TimeNum(sunsetV1) - oAstronomy.TimeNum(sunriseV1)) / 15 / 24;
                                            vSumSetN1 = (oAstronomy.TimeNum(sunriseV1) - oAstronomy.TimeNum(sunsetV1) + 24) / 15 / 24;

                                            // The token chain matches the type-2 one, building
                                            // ssvt for Md0 and ssvt1 for the next occurrence.
                                            ssvt = ala;
                                            if (sRDs[0] == Micro.bh)
                                            {
                                                ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                                            }
                                            else if (sRDs[0] == Micro.bi)
                                            {
                                                ssvt1 = oAstronomy.SunSet(ssvt + 1);
                                            }
                                            else if (sRDs[0] == Micro.bj)
                                            {
                                                ssvt = ala + 0.5 - oTm.NumToHours(ala) / 24;//Only Meridian
                                                ssvt1 = ssvt + 1;
                                            }
                                            else if (sRDs[0] == Micro.bk)
                                            {
                                                ssvt = ala + 1 - oTm.NumToHours(ala) / 24;   //From Morning to next day Morning
                                                ssvt1 = ssvt + 1;
                                            }
                                            else if (sRDs[0] == Micro.bl)
                                            {
                                                moonrise_date = oAstronomy.MoonRise(Md0);
                                                ssvt = oAstronomy.Days(Md0, moonrise_date);            //Moonrise Time
                                                moonrsdt.NumToDateType(ssvt + 1);
                                                moonrise_date = oAstronomy.MoonRise(moonrsdt);
                                                ssvt1 = oAstronomy.Days(moonrsdt, moonrise_date);        //Next Day Moonrise Time
                                            }
                                            else if (sRDs[0] == Micro.bo)
                                            {
                                                ssvt = sunriseV + 3 * vSumSet;
                                                ssvt1 = sunriseV1;
                                            }
                                            else if (sRDs[0] == Micro.bp)
                                            {
                                                ssvt = sunriseV + 6 * vSumSet;
                                                ssvt1 = sunriseV1 + 3 * vSumSet1;
                                            }
                                            else if (sRDs[0] == Micro.bq)
                                            {
                                                ssvt = sunriseV + 9 * vSumSet;
                                                ssvt1 = sunriseV1 + 6 * vSumSet1;
                                            }
                                            else if (sRDs[0] == Micro.br)
                                            {
                                                ssvt = sunriseV + 12 * vSumSet;
                                                ssvt1 = sunriseV1 + 9 * vSumSet1;
                                            }
                                            else if (sRDs[0] == Micro.bs)
                                            {
                                                ssvt = sunriseV + 15 * vSumSet;
                                                ssvt1 = sunriseV1 + 12 * vSumSet1;
                                            }
                                            else if (sRDs[0] == Micro.bt)
                                            {
                                                ssvt = sunsetV + 3 * vSumSetN;
                                                ssvt1 = sunsetV1;
                                            }
                                            else if (sRDs[0] == Micro.bu)
                                            {
                                                ssvt = sunsetV + 6 * vSumSetN;
                                                ssvt1 = sunsetV1 + 3 * vSumSetN1;
                                            }
                                            else if (sRDs[0] == Micro.bv)
                                            {
                                                ssvt = sunsetV + 9 * vSumSetN;
                                                ssvt1 = sunsetV1 + 6 * vSumSetN1;
                                            }
                                            else if (sRDs[0] == Micro.bw)
                                            {
                                                ssvt = sunsetV + 12 * vSumSetN;
                                                ssvt1 = sunsetV1 + 9 * vSumSetN1;
                                            }
                                            else if (sRDs[0] == Micro.bx)
                                            {
                                                ssvt = sunsetV + 15 * vSumSetN;
                                                ssvt1 = sunsetV1 + 12 * vSumSetN1;
                                            }
                                            else if (sRDs[0] == Micro.by)
                                            {
                                                ssvt = sunriseV + 8 * vSumSet;
                                                ssvt1 = sunriseV1 + 7 * vSumSet1;
                                            }
                                            else if (sRDs[0] == Micro.bz)
                                            {
                                                ssvt = sunsetV + 8 * vSumSetN;
                                                ssvt1 = sunsetV1 + 7 * vSumSetN1;
                                            }
                                            else if (sRDs[0].Contains('+'))
                                            {
                                                if (!sRDs[0].EndsWith(Micro.cb))
                                                {
                                                    sParts = sRDs[0].Split(new char[] { '+' });
                                                    ssvt = ala + Convert.ToDouble(Convert.ToDouble(sParts[1]) * 0.4) / 24;
                                                    ssvt1 = ssvt + 1;
                                                }
                                                else if (sRDs[0].StartsWith(Micro.cn))    //Plus with Day Duration value
                                                {
                                                    sParts = sRDs[0].Split(new char[] { '+' });
                                                    sParts = sParts[1].Split(new char[] { ' ' });
                                                    ssvt = sunriseV + Convert.ToDouble(sParts[0]) * vSumSet;
                                                    ssvt1 = sunriseV1 + Convert.ToDouble(sParts[0]) * vSumSet1;
                                                }
                                                else if (sRDs[0].StartsWith(Micro.co))    //Plus with Night Duration value
                                                {
                                                    sParts = sRDs[0].Split(new char[] { '+' });
                                                    sParts = sParts[1].Split(new char[] { ' ' });
                                                    ssvt = sunsetV + Convert.ToDouble(sParts[0]) * vSumSetN;
                                                    ssvt1 = sunsetV1 + Convert.ToDouble(sParts[0]) * vSumSetN1;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Default as per Sunrise
                                            ssvt = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                            ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                                        }

                                        // Here Md0 is taken as found, but only when it lies in the
                                        // window. A date outside the window leaves oFoundDt empty,
                                        // and nothing is recorded for this rule.
                                        if (esvt < ssvt && eset < ssvt1)
                                        {
                                            start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                            Md0.StrToDtType(start1.ToString(Micro.cd));
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                oFoundDt = Md0;
                                            break;
                                        }
                                        else if (esvt < ssvt && eset > ssvt1)
                                        {
                                            // Covering both anchors also yields Md0 itself,
                                            // because type 5 applies no day choice.
                                            start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                            Md0.StrToDtType(start1.ToString(Micro.cd));
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                oFoundDt = Md0;
                                            break;
                                        }
                                        else if (esvt > ssvt && eset > ssvt1)
                                        {
                                            // The span lies past both anchors, so the next day is
                                            // retried.
                                            start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                            start1 = start1.AddDays(1);
                                            Md0.StrToDtType(start1.ToString(Micro.cd));
                                        }
                                        else
                                            break;
                                    }

                                    // A span lying between the anchors also yields Md0, under the
                                    // same window condition.
                                    if (esvt > ssvt && eset < ssvt1)
                                    {
                                        start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                        Md0.StrToDtType(start1.ToString(Micro.cd));
                                        if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                        {
                                            oFoundDt = Md0;
                                        }
                                    }

                                    // oFoundDt starts as default(DtType) with all fields 0, and a
                                    // real date has non-zero fields, so any non-zero field means a
                                    // date was found.
                                    if (oFoundDt.Day != 0 || oFoundDt.Month != 0 || oFoundDt.Year != 0)
                                    {
                                        start1 = new DateTime(oFoundDt.Year, oFoundDt.Month, oFoundDt.Day);
                                        iDayShift = 0;
                                        // Moves the found day to weekday sweek, counted 0 for
                                        // Sunday to 6 for Saturday, within the week that starts on
                                        // Sunday. A Thursday with sweek 1 shifts by 1 - 4 = -3 to
                                        // that week's Monday. A Saturday with sweek 0 shifts by -6
                                        // to the Sunday before.
                                        if (start1.DayOfWeek == DayOfWeek.Monday)
                                            iDayShift = sweek - 1;
                                        if (start1.DayOfWeek == DayOfWeek.Tuesday)
                                            iDayShift = sweek - 2;
                                        if (start1.DayOfWeek == DayOfWeek.Wednesday)
                                            iDayShift = sweek - 3;
                                        if (start1.DayOfWeek == DayOfWeek.Thursday)
                                            iDayShift = sweek - 4;
                                        if (start1.DayOfWeek == DayOfWeek.Friday)
                                            iDayShift = sweek - 5;
                                        if (start1.DayOfWeek == DayOfWeek.Saturday)
                                            iDayShift = sweek - 6;
                                        if (start1.DayOfWeek == DayOfWeek.Sunday)
                                            iDayShift = sweek;

                                        // The weekday shift comes before item 3, and the window is
                                        // checked on the final date.
                                        start1 = start1.AddDays(iDayShift);
                                        start1 = start1.AddDays(iCallFunc);
                                        Md0.StrToDtType(start1.ToString(Micro.cd));
                                        if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                        {
                                            dr = alj.NewRow();
                                            dr[Micro.al] = rows1[j].ItemArray[0];
                                            dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                            dr[Micro.ak] = Md0.Day;
                                            dr[Micro.al1] = Md0.Month;
                                            dr[Micro.am1] = Md0.Year;
                                            if (opt == 1)
                                                dr[Micro.an] = rows1[j]["rvalue_e"];
                                            else
                                                dr[Micro.an] = rows1[j]["rvalue_p"];

                                            dr[Micro.ao] = sMin;
                                            alj.Rows.Add(dr);
                                        }
                                    }
                                }
                            }

                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                CapResetMaps();
                            }
                        }
                        // Type 6 takes the day number that NextPhaseDate returns for the window
                        // and the rule's rItemType. It records the day of the sunrise found from
                        // it, or the following day, depending on where the anchor lies. The global
                        // ayanamsa setting is swapped for the rule and restored at the end.
                        if (Convert.ToInt32(rows1[j].ItemArray[6]) == 6)
                        {
                            Md0.StrToDtType(gdtFrom_New.ToString(Micro.cd));          //by Default pass start date
                            sRDs = new string[] { string.Empty };
                            iCallFunc = 0;
                            iAyanamsa = 'L';
                            iArayanamsa = GlobalFunction.OptAyanamsaIndex;      //backup old ayanamsa

                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                string ss1 = rows1[j]["xCalculateOn"].ToString();
                                cTithiPaksh = ss1.Split(new string[] { sStrDT }, StringSplitOptions.None);
                                CapSetMaps(cTithiPaksh[2], cTithiPaksh[3], cTithiPaksh[4]);
                            }
                            if (rows1[j]["xReplaceableData"].ToString() != string.Empty)
                            {
                                sRDs = rows1[j]["xReplaceableData"].ToString().Split(new char[] { ',' });  //Split Replaceable Data
                            }

                            if (sRDs.Length > 0 && sRDs[0] != string.Empty)
                            {
                                // Items 3 and 4 are read only when item 0 is non-empty. Empty
                                // items are skipped, so item 4 can be left blank to keep 'L'.
                                if (sRDs.Length > 3 && sRDs[3] != string.Empty)
                                    iCallFunc = Convert.ToInt32(sRDs[3]);
                                if (sRDs.Length > 4 && sRDs[4] != string.Empty)
                                {
                                    // Convert.ToChar needs a one-character string. Longer text
                                    // throws and ends the run before the global setting is changed
                                    // below.
                                    iAyanamsa = Convert.ToChar(sRDs[4]);
                                }
                            }

                            // From here to the restore at the end of this block, GlobalFunction
                            // holds this rule's ayanamsa choice. The restore must stay after the
                            // rule's last calculation so that later rules and the day-by-day pass
                            // see the saved setting again.
                            GlobalFunction.OptAyanamsaIndex = Convert.ToByte(oAstronomy.GetAyanamsaIndex(iAyanamsa));
                            GlobalFunction.OptAyanamsaName = iAyanamsa;

                            // esvt0 is a day number on the same scale as the sunrise values, so it
                            // can be compared with ssvt below. The sunrise found from it sets Md0,
                            // replacing the window start set at the top of this block.
                            esvt0 = Convert.ToDouble(NextPhaseDate(gdtFrom_New, gdtTo_New, Convert.ToInt32(rows1[j]["rItemType"])));
                            ala = oAstronomy.SunRise(esvt0);
                            Md0.NumToDateType(ala);
                            // The anchors are built for Md0, and ala is refreshed from Md0's own
                            // day number.
                            if (sRDs.Length > 0 && sRDs[0] != string.Empty)
                            {
                                ala = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                sunriseV = ala;
                                sunriseV1 = oAstronomy.SunRise(ala + 1.5);
                                sunsetT = oAstronomy.SunSet(oAstronomy.Days(Md0, oTm));
                                sunsetV = sunsetT;
                                sunsetV1 = oAstronomy.SunSet(sunsetT + 1);

                                vSumSet = (oAstronomy.TimeNum(sunsetV) - oAstronomy.TimeNum(sunriseV)) / 15 / 24;       //Sum set minus Sum Rise
                                vSumSetN = (oAstronomy.TimeNum(sunriseV) - oAstronomy.TimeNum(sunsetV) + 24) / 15 / 24; //Sum Rise minus Sum Set
                                vSumSet1 = (oAstronomy.TimeNum(sunsetV1) - oAstronomy.TimeNum(sunriseV1)) / 15 / 24;
                                vSumSetN1 = (oAstronomy.TimeNum(sunriseV1) - oAstronomy.TimeNum(sunsetV1) + 24) / 15 / 24;

                                // The token chain matches type 2 with one extra token, Micro.cp.
                                // Micro.cq and Micro.cr get no special treatment in this type.
                                ssvt = ala;
                                if (sRDs[0] == Micro.bh)
                                {
                                    ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                                }
                                else if (sRDs[0] == Micro.bi)
                                {
                                    ssvt1 = oAstronomy.SunSet(ssvt + 1);
                                }
                                else if (sRDs[0] == Micro.bj)
                                {
                                    ssvt = ala + 0.5 - oTm.NumToHours(ala) / 24;//Only Meridian
                                    ssvt1 = ssvt + 1;
                                }
                                else if (sRDs[0] == Micro.bk)
                                {
                                    ssvt = ala + 1 - oTm.NumToHours(ala) / 24;   //From Morning to next day Morning
                                    ssvt1 = ssvt + 1;
                                }
                                else if (sRDs[0] == Micro.bl)
                                {
                                    moonrise_date = oAstronomy.MoonRise(Md0);
                                    ssvt = oAstronomy.Days(Md0, moonrise_date);            //Moonrise Time
                                    moonrsdt.NumToDateType(ssvt + 1.0);
                                    moonrise_date = oAstronomy.MoonRise(moonrsdt);
                                    ssvt1 = oAstronomy.Days(moonrsdt, moonrise_date);        //Next Day Moonrise Time
                                }
                                else if (sRDs[0] == Micro.cp)
                                {
                                    // Micro.cp moves ssvt to the next sunrise. ssvt1 plays no part
                                    // in this type, because only ssvt is compared below.
                                    ssvt = oAstronomy.SunRise(ala + 1.5);
                                }
                                else if (sRDs[0] == Micro.bo)
                                {
                                    ssvt = sunriseV + 3 * vSumSet;
                                    ssvt1 = sunriseV1;
                                }
                                else if (sRDs[0] == Micro.bp)
                                {
                                    ssvt = sunriseV + 6 * vSumSet;
                                    ssvt1 = sunriseV1 + 3 * vSumSet1;
                                }
                                else if (sRDs[0] == Micro.bq)
                                {
                                    ssvt = sunriseV + 9 * vSumSet;
                                    ssvt1 = sunriseV1 + 6 * vSumSet1;
                                }
                                else if (sRDs[0] == Micro.br)
                                {
                                    ssvt = sunriseV + 12 * vSumSet;
                                    ssvt1 = sunriseV1 + 9 * vSumSet1;
                                }
                                else if (sRDs[0] == Micro.bs)
                                {
                                    ssvt = sunriseV + 15 * vSumSet;
                                    ssvt1 = sunriseV1 + 12 * vSumSet1;
                                }
                                else if (sRDs[0] == Micro.bt)
                                {
                                    ssvt = sunsetV + 3 * vSumSetN;
                                    ssvt1 = sunsetV1;
                                }
                                else if (sRDs[0] == Micro.bu)
                                {
                                    ssvt = sunsetV + 6 * vSumSetN;
                                    ssvt1 = sunsetV1 + 3 * vSumSetN1;
                                }
                                else if (sRDs[0] == Micro.bv)
                                {
                                    ssvt = sunsetV + 9 * vSumSetN;
                                    ssvt1 = sunsetV1 + 6 * vSumSetN1;
                                }
                                else if (sRDs[0] == Micro.bw)
                                {
                                    ssvt = sunsetV + 12 * vSumSetN;
                                    ssvt1 = sunsetV1 + 9 * vSumSetN1;
                                }
                                else if (sRDs[0] == Micro.bx)
                                {
                                    ssvt = sunsetV + 15 * vSumSetN;
                                    ssvt1 = sunsetV1 + 12 * vSumSetN1;
                                }
                                else if (sRDs[0] == Micro.by)
                                {
                                    ssvt = sunriseV + 8 * vSumSet;
                                    ssvt1 = sunriseV1 + 7 * vSumSet1;
                                }
                                else if (sRDs[0] == Micro.bz)
                                {
                                    ssvt = sunsetV + 8 * vSumSetN;
                                    ssvt1 = sunsetV1 + 7 * vSumSetN1;
                                }
                                else if (sRDs[0].Contains('+'))
                                {
                                    if (!sRDs[0].EndsWith(Micro.cb))
                                    {
                                        sParts = sRDs[0].Split(new char[] { '+' });
                                        ssvt = ala + Convert.ToDouble(Convert.ToDouble(sParts[1]) * 0.4) / 24;
                                        ssvt1 = ssvt + 1;
                                    }
                                    else if (sRDs[0].StartsWith(Micro.cn))    //Plus with Day Duration value
                                    {
                                        sParts = sRDs[0].Split(new char[] { '+' });
                                        sParts = sParts[1].Split(new char[] { ' ' });
                                        ssvt = sunriseV + Convert.ToDouble(sParts[0]) * vSumSet;
                                        ssvt1 = sunriseV1 + Convert.ToDouble(sParts[0]) * vSumSet1;
                                    }
                                    else if (sRDs[0].StartsWith(Micro.co))    //Plus with Night Duration value
                                    {
                                        sParts = sRDs[0].Split(new char[] { '+' });
                                        sParts = sParts[1].Split(new char[] { ' ' });
                                        ssvt = sunsetV + Convert.ToDouble(sParts[0]) * vSumSetN;
                                        ssvt1 = sunsetV1 + Convert.ToDouble(sParts[0]) * vSumSetN1;
                                    }
                                }
                            }
                            else
                            {
                                // Default as per Sunrise
                                ssvt = oAstronomy.SunRise(oAstronomy.Days(Md0, oTm));
                                ssvt1 = oAstronomy.SunRise(ssvt + 1.5);
                            }
                            // An anchor after esvt0 keeps Md0, and otherwise the next day is
                            // taken. With esvt0 = 500.20, an ssvt of 500.25 keeps Md0 while an
                            // ssvt of 500.10 gives Md0 plus one. Item 3 then shifts either result.
                            if (ssvt > esvt0)   //if sunrise time is greater than the calculated date
                            {
                                start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                start1 = start1.AddDays(iCallFunc);
                                Md0.StrToDtType(start1.ToString(Micro.cd));
                                if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                {
                                    dr = alj.NewRow();
                                    dr[Micro.al] = rows1[j].ItemArray[0];
                                    dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                    dr[Micro.ak] = Md0.Day;
                                    dr[Micro.al1] = Md0.Month;
                                    dr[Micro.am1] = Md0.Year;
                                    if (opt == 1)
                                        dr[Micro.an] = rows1[j]["rvalue_e"];
                                    else
                                        dr[Micro.an] = rows1[j]["rvalue_p"];
                                    dr[Micro.ao] = sMin;
                                    alj.Rows.Add(dr);
                                }
                            }
                            else
                            {
                                // The phase time lies after the anchor, so the following day is
                                // taken before item 3 is added.
                                start1 = new DateTime(Md0.Year, Md0.Month, Md0.Day);
                                start1 = start1.AddDays(1);
                                start1 = start1.AddDays(iCallFunc);
                                Md0.StrToDtType(start1.ToString(Micro.cd));
                                if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                {
                                    dr = alj.NewRow();
                                    dr[Micro.al] = rows1[j].ItemArray[0];
                                    dr[Micro.am] = rows1[j].ItemArray[2].ToString();
                                    dr[Micro.ak] = Md0.Day;
                                    dr[Micro.al1] = Md0.Month;
                                    dr[Micro.am1] = Md0.Year;
                                    if (opt == 1)
                                        dr[Micro.an] = rows1[j]["rvalue_e"];
                                    else
                                        dr[Micro.an] = rows1[j]["rvalue_p"];
                                    dr[Micro.ao] = sMin;
                                    alj.Rows.Add(dr);
                                }
                            }

                            if (rows1[j]["xCalculateOn"].ToString() != string.Empty)
                            {
                                CapResetMaps();
                            }
                            GlobalFunction.OptAyanamsaIndex = Convert.ToByte(iArayanamsa);       //Restore old Index
                            // The character is taken from the restored index through
                            // Astronomy.GetAyanamsaChar, so the name and the index agree again.
                            GlobalFunction.OptAyanamsaName = Astronomy.GetAyanamsaChar(GlobalFunction.OptAyanamsaIndex);
                        }
                    }
                }

                //Get Months number of days
                GlobalFunction.CalcMonthDays(d.Year);

                // This counts whole days between StartDt and EndDt and drops any fraction. The
                // loop visits StartDt and the following totDays - 1 days, so EndDt's own day is
                // left out; dates 30.5 days apart give 30 visits.
                TimeSpan span1 = EndDt.Subtract(StartDt);
                int totDays = span1.Days;
                start1 = StartDt;
                // The second pass runs only when a type-0 rule was seen in the first pass.
                if (sHead.Length > 0)
                {
                    for (int r = 0; r < totDays; r++)
                    {
                        // start1 advances one day from the second visit on.
                        if (r > 0)
                            start1 = start1.AddDays(1.0);
                        Md0.Day = start1.Day;
                        Md0.Month = start1.Month;
                        Md0.Year = start1.Year;
                        // sa0 is Md0's day number. When the sunrise found for it lies after sa0,
                        // the search is repeated from one day earlier.
                        sa0 = oAstronomy.Days(Md0, oTm);      //Days From Calendar Day
                        ala = oAstronomy.SunRise(sa0);  //Sunrise From days Calculate
                        if (ala > sa0)
                            ala = oAstronomy.SunRise(sa0 - 1.0);

                        // These two calls run after Md0 and ala are set for the day and before any
                        // ak* field is tested below.
                        GetDateDetails();
                        GetTimeDetails();

                        // Rules are fetched again for each day and cluster, and only type-0 rules
                        // are examined here. Each r_id is tested against the fixed ids below, and
                        // an r_id matching none adds nothing.
                        for (int v = 0; v < sRDItems.Length; v++)
                        {
                            rows1 = alb.Select(Micro.gc + sRDItems[v], Micro.da);
                            for (int k = 0; k < rows1.Length; k++)
                            {
                                if (Convert.ToInt32(rows1[k].ItemArray[6]) == 0)
                                {
                                    iFlag = Convert.ToInt32(rows1[k]["r_id"]);
                                    // Each id has its own trigger field: 1001 needs akr above
                                    // zero, 1002 needs akn, 1003 needs akp, and 2001 needs akv.
                                    // PrintVal builds the row text from the three fields passed,
                                    // the id and opt.
                                    if (iFlag == 1001 && akr > 0 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                    {
                                        sHead = PrintVal(akb, akq, akr, iFlag, opt);
                                        dr = alj.NewRow();
                                        dr[Micro.al] = rows1[k].ItemArray[0];
                                        dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                        dr[Micro.ak] = Md0.Day;
                                        dr[Micro.al1] = Md0.Month;
                                        dr[Micro.am1] = Md0.Year;
                                        dr[Micro.an] = sHead;
                                        dr[Micro.ao] = sMin;
                                        alj.Rows.Add(dr);
                                    }
                                    if (iFlag == 1002 && akn > 0 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                    {
                                        sHead = PrintVal(ake, akm, akn, iFlag, opt);
                                        dr = alj.NewRow();
                                        dr[Micro.al] = rows1[k].ItemArray[0];
                                        dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                        dr[Micro.ak] = Md0.Day;
                                        dr[Micro.al1] = Md0.Month;
                                        dr[Micro.am1] = Md0.Year;
                                        dr[Micro.an] = sHead;
                                        dr[Micro.ao] = sMin;
                                        alj.Rows.Add(dr);
                                    }
                                    if (iFlag == 1003 && akp > 0 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                    {
                                        sHead = PrintVal(akd, ako, akp, iFlag, opt);
                                        dr = alj.NewRow();
                                        dr[Micro.al] = rows1[k].ItemArray[0];
                                        dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                        dr[Micro.ak] = Md0.Day;
                                        dr[Micro.al1] = Md0.Month;
                                        dr[Micro.am1] = Md0.Year;
                                        dr[Micro.an] = sHead;
                                        dr[Micro.ao] = sMin;
                                        alj.Rows.Add(dr);
                                    }
                                    if (iFlag == 2001 && akv > 0 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                    {
                                        sHead = PrintVal(ake, aku, akv, iFlag, opt);
                                        dr = alj.NewRow();
                                        dr[Micro.al] = rows1[k].ItemArray[0];
                                        dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                        dr[Micro.ak] = Md0.Day;
                                        dr[Micro.al1] = Md0.Month;
                                        dr[Micro.am1] = Md0.Year;
                                        dr[Micro.an] = sHead;
                                        dr[Micro.ao] = sMin;
                                        alj.Rows.Add(dr);
                                    }
                                    // 2002 fires when the range that starts at akh and spans akl
                                    // reaches 30, meaning it takes in 29. For example, akh = 27
                                    // and akl = 4 give 31 and a third argument of 29 - 27 = 2.
                                    // Otherwise a range reaching 36 is reported against 35 with
                                    // first argument 1, so akh = 33 and akl = 4 give 35 - 33 = 2.
                                    if (iFlag == 2002)
                                    {
                                        if (akh <= 29 && akh + akl >= 30)
                                        {
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(0, akk, (byte)(29 - akh), iFlag, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                        else if (akh + akl >= 36 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                        {
                                            sHead = PrintVal(1, akk, (byte)(35 - akh), iFlag, opt);
                                            dr = alj.NewRow();
                                            dr[Micro.al] = rows1[k].ItemArray[0];
                                            dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                            dr[Micro.ak] = Md0.Day;
                                            dr[Micro.al1] = Md0.Month;
                                            dr[Micro.am1] = Md0.Year;
                                            dr[Micro.an] = sHead;
                                            dr[Micro.ao] = sMin;
                                            alj.Rows.Add(dr);
                                        }
                                    }
                                    // 2003 tests the boundaries 10, 22 and 34 with first argument
                                    // 0, then 12, 24 and 0 with first argument 1, in that order.
                                    // Only the first match is reported. For example, akh = 9 with
                                    // akl = 5 reaches both 10 and 12, and 10 wins with a third
                                    // argument of 1.
                                    if (iFlag == 2003)
                                    {
                                        if (akh <= 10 && akh + akl >= 11)
                                        {
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(0, akk, (byte)(10 - akh), iFlag, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                        else if (akh <= 22 && akh + akl >= 23)
                                        {
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(0, akk, (byte)(22 - akh), iFlag, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                        else if (akh <= 34 && akh + akl >= 35)
                                        {
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(0, akk, (byte)(34 - akh), iFlag, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                        else if (akh <= 12 && akh + akl >= 13)
                                        {
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(1, akk, (byte)(12 - akh), iFlag, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                        else if (akh <= 24 && akh + akl >= 25)
                                        {
                                            if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(1, akk, (byte)(24 - akh), iFlag, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                        else if (akh <= 0 && akh + akl >= 1 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                        {
                                            // The last boundary needs akh at or below 0 and a
                                            // range reaching 1. With akh = 0, (36 - akh) % 36
                                            // gives 0.
                                            sHead = PrintVal(1, akk, (byte)((36 - akh) % 36), iFlag, opt);
                                            dr = alj.NewRow();
                                            dr[Micro.al] = rows1[k].ItemArray[0];
                                            dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                            dr[Micro.ak] = Md0.Day;
                                            dr[Micro.al1] = Md0.Month;
                                            dr[Micro.am1] = Md0.Year;
                                            dr[Micro.an] = sHead;
                                            dr[Micro.ao] = sMin;
                                            alj.Rows.Add(dr);
                                        }
                                    }
                                    // 2004 and 2005 share one block. The id passed to PrintVal
                                    // follows akf rather than the rule's own r_id, so both rules
                                    // can yield the same text for the same day, and HasPair drops
                                    // such repeats at the end.
                                    if (iFlag == 2004 || iFlag == 2005)
                                    {
                                        // The 2004 text needs akf equal to 0 and a non-zero akt.
                                        // When akf and akt are both 0, nothing is added.
                                        if (akf == 0 && akt != 0)
                                        {
                                            // (akh - akg + 36) % 36 is the distance from akg
                                            // forward to akh on a ring of 36. A distance of 0 to 5
                                            // or 30 to 35 selects first argument 0, and other
                                            // distances select 1. For example, akh = 2 and akg =
                                            // 34 give 4, so 0; akh = 20 and akg = 3 give 17, so 1.
                                            if (((akh - akg + 36) % 36 <= 5) || ((akh - akg + 36) % 36 >= 30))
                                            {
                                                if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                {
                                                    sHead = PrintVal(0, aks, akt, 2004, opt);
                                                    dr = alj.NewRow();
                                                    dr[Micro.al] = rows1[k].ItemArray[0];
                                                    dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                    dr[Micro.ak] = Md0.Day;
                                                    dr[Micro.al1] = Md0.Month;
                                                    dr[Micro.am1] = Md0.Year;
                                                    dr[Micro.an] = sHead;
                                                    dr[Micro.ao] = sMin;
                                                    alj.Rows.Add(dr);
                                                }
                                            }
                                            else if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(1, aks, akt, 2004, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                        else if (akf != 0)
                                        {
                                            // This uses the same ring-distance test as above, with
                                            // 2005 as the id passed to PrintVal.
                                            if (((akh - akg + 36) % 36 <= 5) || ((akh - akg + 36) % 36 >= 30))
                                            {
                                                if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                                {
                                                    sHead = PrintVal(0, aks, akt, 2005, opt);
                                                    dr = alj.NewRow();
                                                    dr[Micro.al] = rows1[k].ItemArray[0];
                                                    dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                    dr[Micro.ak] = Md0.Day;
                                                    dr[Micro.al1] = Md0.Month;
                                                    dr[Micro.am1] = Md0.Year;
                                                    dr[Micro.an] = sHead;
                                                    dr[Micro.ao] = sMin;
                                                    alj.Rows.Add(dr);
                                                }
                                            }
                                            else if (gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                            {
                                                sHead = PrintVal(1, aks, akt, 2005, opt);
                                                dr = alj.NewRow();
                                                dr[Micro.al] = rows1[k].ItemArray[0];
                                                dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                                dr[Micro.ak] = Md0.Day;
                                                dr[Micro.al1] = Md0.Month;
                                                dr[Micro.am1] = Md0.Year;
                                                dr[Micro.an] = sHead;
                                                dr[Micro.ao] = sMin;
                                                alj.Rows.Add(dr);
                                            }
                                        }
                                    }
                                    if (iFlag == 3011 || iFlag == 3012 || iFlag == 3013)       //Day Duration
                                    {
                                        // 3011 to 3013 report only when the first element of akj
                                        // is non-zero. They pass akg and the whole akj to PrintVal
                                        // with 0 as the third argument.
                                        if (akj[0] != 0 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                        {
                                            sHead = PrintVal(akg, akj, 0, iFlag, opt);
                                            dr = alj.NewRow();
                                            dr[Micro.al] = rows1[k].ItemArray[0];
                                            dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                            dr[Micro.ak] = Md0.Day;
                                            dr[Micro.al1] = Md0.Month;
                                            dr[Micro.am1] = Md0.Year;
                                            dr[Micro.an] = sHead;
                                            dr[Micro.ao] = sMin;
                                            alj.Rows.Add(dr);
                                        }
                                    }
                                    if (iFlag == 4021 || iFlag == 4022 || iFlag == 4023)
                                    {
                                        // 4021 to 4023 report whenever akl is non-zero, passing
                                        // akh, akk and akl.
                                        if (akl != 0 && gdtFrom_New.CompareTo(start1) <= 0 && gdtTo_New.CompareTo(start1) >= 0)
                                        {
                                            sHead = PrintVal(akh, akk, akl, iFlag, opt);
                                            dr = alj.NewRow();
                                            dr[Micro.al] = rows1[k].ItemArray[0];
                                            dr[Micro.am] = rows1[k].ItemArray[2].ToString();
                                            dr[Micro.ak] = Md0.Day;
                                            dr[Micro.al1] = Md0.Month;
                                            dr[Micro.am1] = Md0.Year;
                                            dr[Micro.an] = sHead;
                                            dr[Micro.ao] = sMin;
                                            alj.Rows.Add(dr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Final step: the collected alj rows are copied into the output tables.
                sHead = string.Empty;
                // Only alj rows matched by the filter built from Micro.by1 and d.Year are taken,
                // in the order of Micro.bx1. This method adds to alj and never clears it.
                rows1 = alj.Select(Micro.by1 + d.Year, Micro.bx1);
                string vv = string.Empty;
                for (int kd = 0; kd < rows1.Length; kd++)
                {
                    sHead = rows1[kd][Micro.an].ToString();
                    // The date text is Micro.bv1 filled with day, month and year as integers, so
                    // equal days format to equal strings and HasPair can match them.
                    vv = string.Format(Micro.bv1, Convert.ToInt32(rows1[kd][Micro.ak]), Convert.ToInt32(rows1[kd][Micro.al1]), Convert.ToInt32(rows1[kd][Micro.am1]));

                    // An entry is added only when no earlier key holds both the same text and the
                    // same date. The same text on another date, or another text on the same date,
                    // is still added. oDis takes the ao value of the kept row.
                    if (!HasPair(oRDs, oMos, iCount, sHead, vv))
                    {
                        oRDs.Add(iCount, sHead);
                        oMos.Add(iCount, vv);
                        oDis.Add(iCount, rows1[kd][Micro.ao].ToString());
                        iCount += 1;
                    }
                }
            }
            catch (Exception)
            {
            }
            // After success, or after a swallowed exception, the count of keys added is returned.
            // An exception before the copy step leaves the tables empty and returns 0, and one
            // during the copy returns the keys already added.
            return iCount;
        }

        /// <summary>
        /// Reports whether keys 0..count-1 already hold sName in oNames and sDate in oDates under
        /// the same key. object.Equals compares the strings by value, and a missing key yields
        /// null, which does not match. Each call scans every earlier key, so copying n entries
        /// costs about n²/2 comparisons.
        /// </summary>
        private static bool HasPair(Hashtable oNames, Hashtable oDates, int count, string sName, string sDate)
        {
            // The scan relies on the caller's keys being exactly 0..count-1, which the final step
            // guarantees by using iCount as each new key.
            for (int i = 0; i < count; i++)
            {
                if (Equals(oNames[i], sName) && Equals(oDates[i], sDate))
                    return true;
            }
            return false;
        }
    }
}
