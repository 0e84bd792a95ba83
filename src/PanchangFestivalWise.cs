/*
 * Finds the civil day on which a festival or special day falls within the twelve months that start
 * on the 1st of the requested month. It returns that day as a string in strDate under key 0,
 * together with the number of entries stored. eventCat chooses the rule: 1 is a fixed month and
 * day; 2 and 3 search the rows in DTBinaryFile by sthiti and thithi or by lunarday; 5 settles a
 * lunarday run and then moves to a set weekday; 6 asks NextPhaseDate for an event time. Branches
 * 2, 3, 5 and 6 read a pd_Special row whose solarDay text picks a daily time window and day
 * offsets, and whose ayanaeqNV text, when present, brackets the work between CapSetMaps and
 * CapResetMaps. Any exception is swallowed, and the count reached so far is returned.
 */
using System;
using System.Collections;
using System.Data;
using DallaRa;

namespace DallaRa
{
    public partial class Panchang
    {
        /// <summary>
        /// Returns how many dates were stored in strDate. On every path shown this is 0 or 1,
        /// because each eventCat branch adds at most one entry and the key is always 0. eventVal
        /// packs a month and a day as month*100+day, so 1225 gives month 12 and day 25. eventCat 1
        /// and 5 read that pair as a civil date, eventCat 2 matches both parts against sthiti and
        /// thithi, eventCat 3 uses only the day part against lunarday, and eventCat 6 does not read
        /// eventVal. eventID selects the pd_Special row by its sln column.
        /// </summary>
        public int PanchangFestivalWise(DtType piday, int eventVal, int eventCat, int eventID, string eventText, out Hashtable strDate)
        {
            // The table is created before anything can fail, so a caller always receives a
            // non-null Hashtable, even when the method exits early or through the catch with a
            // count of 0.
            strDate = new Hashtable();
            string str = string.Empty;
            // Every sunrise, sunset and moonrise below is taken for this location, which is parsed
            // from the globally selected location text.
            var loc = new TmType();
            loc.StrToTmType(GlobalFunction.OptLocation);
            // count is both the next key to use in strDate and the value returned. Because at most
            // one date is stored, the only key ever written is 0.
            int count = 0;
            // firDT and secDT start at 0 because they are assigned only when a following-thithi
            // lookup finds rows. The comparisons that read them are outside those assignments, so
            // the compiler needs an initial value.
            double snrse, snsts, firDT = 0, secDT = 0;
            TmType mtrs;
            try
            {
                Astronomy ast = new Astronomy();
                // latn is the sunrise of the requested day. It is used only in the two coverage
                // checks that follow.
                double latn = ast.SunRise(ast.Days(piday, loc));
                // The smallest lunarDay in pd_Panchang is passed through SunRise, so the requested
                // sunrise can be compared with the first day the table covers. A request before
                // that day returns 0 and leaves strDate empty.
                string sql = "select lunarDay FROM pd_Panchang ORDER BY lunarDay ASC LIMIT 0,1;";
                snrse = Convert.ToDouble(DBModule.GetExecuteScalar(sql, "PanchangDB", true));
                snrse = ast.SunRise(snrse);
                if (latn < snrse) return count;
                // The same check is made against the largest lunarDay. A request whose sunrise
                // lies after the last covered sunrise also returns 0, so only requests inside the
                // table's range reach the search.
                sql = "select lunarDay FROM pd_Panchang ORDER BY lunarDay DESC LIMIT 0,1;";
                snsts = Convert.ToDouble(DBModule.GetExecuteScalar(sql, "PanchangDB", true));
                snsts = ast.SunRise(snsts);
                if (latn > snsts) return count;

                var dt = new DtType();
                DateTime datefirst, datesecond, firstdate, lastdate;
                double tiDT, tiYM;
                DataRow[] poDT, pd;
                // These shared static limits are set before FillBinaryData is called. Lmt1 is
                // always kept 2000 below Lmt, which gives 10964 with the value set here.
                GlobalFunction.Lmt = 12964;
                GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
                ClusterIds.Split(',');
                // dt becomes the 1st of the requested month. All four window bounds below are
                // derived from it, so the day of piday plays no part in the window.
                dt.Day = 1;
                dt.Month = piday.Month;
                dt.Year = piday.Year;
                var dateTime = new DateTime(dt.Year, dt.Month, dt.Day);
                // datefirst and datesecond widen the twelve-month window by two days at each end.
                // For a request in month 3, they run from two days before the 1st of month 3 to
                // two days after the 1st of month 3 of the following year.
                datefirst = dateTime.AddDays(-2);
                dateTime = new DateTime(dt.Year, dt.Month, dt.Day);
                dateTime = dateTime.AddYears(1);
                datesecond = dateTime.AddDays(2);
                // firstdate and lastdate form the inclusive result window: the 1st of the
                // requested month through the day before the same 1st one year later. Every stored
                // date must satisfy firstdate <= date <= lastdate. All of these DateTime values
                // are at midnight, so CompareTo compares whole days.
                firstdate = new DateTime(dt.Year, dt.Month, dt.Day);
                dateTime = new DateTime(dt.Year, dt.Month, dt.Day);
                dateTime = dateTime.AddYears(1);
                dateTime = dateTime.AddDays(-1);
                lastdate = dateTime;
                // dt and toDate carry the widened bounds into FillBinaryData, which runs before
                // any DTBinaryFile.Select below. toDate is reused later as scratch for moonrise
                // lookups.
                dt.Day = datefirst.Day;
                dt.Month = datefirst.Month;
                dt.Year = datefirst.Year;
                var toDate = new DtType();
                toDate.Day = datesecond.Day;
                toDate.Month = datesecond.Month;
                toDate.Year = datesecond.Year;
                // The range passed here is the widened one, not the result window. The searches
                // below then select rows from DTBinaryFile.
                FillBinaryData(dt, toDate);
                double firDate = 0, secDate = 0, PreviousSolarDate = 0, opTime = 0, baTime = 0, arTime = 0, avTime = 0;
                double opBaTime = 0, opArTime = 0, baAvTime = 0, avArTime = 0, opTmTm = 0, baTmTm = 0;
                double flparam;
                double eventTime;
                Byte opST = 0, arST = 0;
                string[] flgs, flgSs;
                // flgTmT is the separator used to split ayanaeqNV. It is a single comma, the same
                // separator solarDay is split on.
                string flgTmT = ",";
                // startmeans, endmeans and presentSD are day offsets taken from solarDay.
                // startmeans and endmeans choose between the search day (1) and the next day (2),
                // where 0 counts as 1. presentSD is added on top and may be negative. In eventCat
                // 5 and 6, lampt holds other values: a weekday number, or a saved index.
                int startmeans = 0, endmeans = 0, presentSD = 0, weekOffset = 0, rowIndex = 0;
                int numDt, lampt = 0;
                bool found;
                // aySt defaults to 'L'. Only eventCat 6 reads it, passing it to GetAyanamsaIndex.
                Char aySt = 'L';
                akz = 0;
                string strCorr = string.Empty;
                string qury = string.Empty;
                // dt2 receives the single pd_Special row for eventID in branches 2, 3, 5 and 6.
                // Every later rule reads Rows[0] of it.
                var dt2 = new DataTable();
                // eventCat 1 is a fixed civil date: eventVal 815 gives month 8 and day 15. A month
                // or day that cannot form a DateTime, such as 230 or 229 in a common year, makes
                // the constructor throw, and the catch returns 0.
                if (eventCat == 1)
                {
                    dt.Month = Convert.ToInt32(Math.Floor((double)eventVal / 100));
                    dt.Day = Convert.ToInt32(eventVal % 100);
                    dt.Year = piday.Year;
                    var tempDate = new DateTime(dt.Year, dt.Month, dt.Day);
                    // The date is tried in the requested year first. Because the window covers
                    // parts of two years, at most one of the two candidate years can fall inside
                    // it.
                    if ((firstdate.CompareTo(tempDate) <= 0) && (lastdate.CompareTo(tempDate) >= 0))
                    {
                        // DateToStr is called on dt, which already holds the same day as tempDate,
                        // so the stored text uses DtType's own format.
                        str = dt.DateToStr();
                        strDate.Add((object)count, (object)str);
                        ++count;
                    }
                    else
                    {
                        // This branch is reached when the current-year date lies before the
                        // window. For example, a request in month 9 for a date in month 3 finds
                        // month 3 of the following year inside the window.
                        dt.Year = piday.Year + 1;
                        tempDate = new DateTime(dt.Year, dt.Month, dt.Day);
                        if ((firstdate.CompareTo(tempDate) <= 0) && (lastdate.CompareTo(tempDate) >= 0))
                        {
                            str = dt.DateToStr();
                            strDate.Add((object)count, (object)str);
                            ++count;
                        }
                    }
                }
                else
                {
                    // The same month*100+day split is made for the remaining categories. Each
                    // branch below then either uses these values, reads its own from solarDay, or
                    // ignores them.
                    int monthVal = Convert.ToInt32(Math.Floor((double)eventVal / 100));
                    int dayVal = Convert.ToInt32(eventVal % 100);
                    string[] splitaval;
                    // eventCat 2 finds an unbroken run of DTBinaryFile rows with a given thithi in
                    // a given sthiti and turns it into a time span tiDT..tiYM. It then walks
                    // forward one day at a time from the span's start until the day's window
                    // relates to the span in a way that settles the date.
                    if(eventCat == 2)
                    {
                        // flgs starts as one empty string so that flgs[0] can always be read. An
                        // empty solarDay therefore selects the default sunrise-to-sunrise window
                        // with all offsets at 0.
                        flgs = new string[] { "" };
                        flgSs = new string[] { "" };
                        startmeans = 0;
                        endmeans = 0;
                        presentSD = 0;
                        // Reads the single pd_Special row for eventID. When no row exists, Rows[0]
                        // throws and the catch returns 0.
                        qury = "select category, tithi, karaNa, ayanaeqNP, ayanaeqNV, solarDay, lunarDay, inLunarMonth, lunarMonthLength, lunarMonthNumeric, occurrenceOffset, subtractOnOccurrence, startOccurrenceOffsetNBD, nextOccurrenceOffsetN, occurrenceMeans from pd_Special where sln = " + eventID + " ;";
                        dt2.Rows.Clear();
                        dt2 = DBModule.GetDataTable(qury, "PanchangDB", true);
                        // A non-empty ayanaeqNV must have at least five comma-separated parts, and
                        // parts 2 to 4 go to CapSetMaps. The matching CapResetMaps near the end of
                        // this branch runs under the same non-empty test.
                        if (dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            strCorr = dt2.Rows[0]["ayanaeqNV"].ToString();
                            flgSs = strCorr.Split(new string[] { flgTmT }, StringSplitOptions.None);
                            CapSetMaps(flgSs[2], flgSs[3], flgSs[4]);
                        }

                        // solarDay is a comma list: element 0 is the window code, 1 is startmeans,
                        // 2 is endmeans and 3 is presentSD, as in "c5,3,1,0". Elements 1 to 3,
                        // when present, must parse as integers.
                        if (dt2.Rows[0]["solarDay"].ToString() != string.Empty)
                        {
                            string tempStr = dt2.Rows[0]["solarDay"].ToString();
                            flgs = tempStr.Split(',');
                        }

                        // For pd_Special category 1, the thithi may appear in any of twelve
                        // consecutive sthiti values starting at monthVal - 1, so monthVal 3
                        // searches sthiti 2 through 13. Other categories require sthiti to equal
                        // monthVal - 1 exactly. Because rows are sorted by solarday, poDT[0] is
                        // always the earliest match.
                        if (Convert.ToInt32(dt2.Rows[0]["category"]) == 1)
                        {
                            poDT = DTBinaryFile.Select("sthiti >= " + (monthVal - 1) + " AND sthiti < " + (monthVal + 12 - 1) + " AND thithi =" + dayVal + "", "solarday ASC");
                        }
                        else
                        {
                            poDT = DTBinaryFile.Select("sthiti =" + (monthVal - 1) + " AND thithi =" + dayVal + "", "solarday ASC");
                        }
                        // When nothing matches, strDate stays empty and the method goes straight
                        // to the CapResetMaps check.
                        if (poDT.Length > 0)
                        {
                            // tiDT is the solarday of the row just before the first match, the one
                            // whose sereal is one lower. The span therefore opens at that row's
                            // solarday. If no such row exists, the method returns 0.
                            numDt = Convert.ToInt32(poDT[0]["sereal"]) - 1;
                            pd = DTBinaryFile.Select("sereal=" + numDt);
                            if (pd.Length > 0)
                                tiDT = Convert.ToDouble(pd[0]["solarday"]);
                            else
                                return count;
                            // The day-by-day search starts on the civil day that contains tiDT.
                            dt.NumToDateType(tiDT);
                            // Finds the end of the unbroken run: rowIndex stops at the last k for
                            // which poDT[k] has sereal numDt + 1 + k. With matches 41, 42, 43 and
                            // 57, numDt is 40 and the loop breaks at 57 with rowIndex 2. Only rows
                            // 41 to 43 form the run, and later occurrences of the same thithi are
                            // ignored.
                            rowIndex = 0;
                            for (int k = 0; k < poDT.Length; k++)
                            {
                                if (Convert.ToInt32(poDT[k]["sereal"]) != (numDt + 1 + k))
                                {
                                    break;
                                }
                                rowIndex = k;
                            }
                            // tiYM is the solarday of the last row in the run. It closes the span
                            // tiDT..tiYM that every comparison in the loop uses.
                            numDt = Convert.ToInt32(poDT[rowIndex]["sereal"]);
                            pd = DTBinaryFile.Select("sereal=" + numDt);
                            if (pd.Length > 0)
                                tiYM = Convert.ToDouble(pd[0]["solarday"]);
                            else
                                return count;
                            // found tells the code after the loop whether one of the branches
                            // inside the loop already settled the date.
                            found = false;
                            // Each pass builds a window for day dt, running from opTmTm on dt to
                            // baTmTm on the next day, and compares it with the span. The loop
                            // continues only by moving dt forward one day. It ends either by
                            // storing a date or by breaking out.
                            while (true)
                            {
                                // Px and PJ take the default sunrise window in the else branch.
                                // Their own rules are applied only after the comparison with the
                                // span.
                                if ((flgs.Length > 0) && flgs[0] != string.Empty && flgs[0] != "Px" && flgs[0] != "PJ")
                                {
                                    // These are sunrise and sunset for dt and for the next day.
                                    // baTime comes from asking SunRise about the moment a day and
                                    // a half after ala, and avTime from asking SunSet about one
                                    // day after arTime.
                                    ala = ast.SunRise(ast.Days(dt, loc));
                                    opTime = ala;
                                    baTime = ast.SunRise(ala + 1.5);
                                    PreviousSolarDate = ast.SunSet(ast.Days(dt, loc));
                                    arTime = PreviousSolarDate;
                                    avTime = ast.SunSet(PreviousSolarDate + 1);
                                    // Each unit is one fifteenth of a span, expressed in days:
                                    // TimeNum values are subtracted as hours, /15 takes a
                                    // fifteenth, and /24 turns hours into days. With TimeNum 6 for
                                    // opTime and 18 for arTime, opBaTime is 12/15/24 = 0.0333
                                    // days, or 48 minutes. Fifteen such units lead from opTime to
                                    // arTime.
                                    opBaTime = (ast.TimeNum(arTime) - ast.TimeNum(opTime)) / 15 / 24;
                                    // The +24 measures forward from arTime across midnight to the
                                    // sunrise time. With the same 6 and 18, opArTime is (6 - 18 +
                                    // 24)/15/24, again 48 minutes. baAvTime and avArTime do the
                                    // same for the next day's sunrise and sunset.
                                    opArTime = (ast.TimeNum(opTime) - ast.TimeNum(arTime) + 24) / 15 / 24;
                                    baAvTime = (ast.TimeNum(avTime) - ast.TimeNum(baTime)) / 15 / 24;
                                    avArTime = (ast.TimeNum(baTime) - ast.TimeNum(avTime) + 24) / 15 / 24;
                                    // opTmTm starts at the day's sunrise. The codes below either
                                    // move it or leave it and set only baTmTm.
                                    opTmTm = ala;
                                    // D1 keeps the plain window from sunrise to the next day's
                                    // sunrise.
                                    if (flgs[0] == "D1")
                                    {
                                        baTmTm = ast.SunRise(opTmTm + 1.5);
                                    }
                                    else if (flgs[0] == "AV")
                                    {
                                        baTmTm = ast.SunSet(opTmTm + 1);
                                    }
                                    else if (flgs[0] == "12")
                                    {
                                        opTmTm = ala + 0.5 - loc.NumToHours(ala) / 24;
                                        baTmTm = opTmTm + 1;
                                    }
                                    else if (flgs[0] == "D2")
                                    {
                                        opTmTm = ala + 1 - loc.NumToHours(ala) / 24;
                                        baTmTm = opTmTm + 1;
                                    }
                                    else if (flgs[0] == "MR")
                                    {
                                        mtrs = ast.MoonRise(dt);
                                        opTmTm = ast.Days(dt, mtrs);
                                        toDate.NumToDateType(opTmTm + 1);
                                        mtrs = ast.MoonRise(toDate);
                                        baTmTm = ast.Days(toDate, mtrs);
                                    }
                                    else if (flgs[0] == "c4")
                                    {
                                        opTmTm = opTime + (3 * opBaTime);
                                        baTmTm = baTime;
                                    }
                                    else if (flgs[0] == "c5")
                                    {
                                        opTmTm = opTime + (6 * opBaTime);
                                        baTmTm = baTime + (3 * baAvTime);
                                    }
                                    else if (flgs[0] == "c6")
                                    {
                                        opTmTm = opTime + (9 * opBaTime);
                                        baTmTm = baTime + (6 * baAvTime);
                                    }
                                    else if (flgs[0] == "c7")
                                    {
                                        opTmTm = opTime + (12 * opBaTime);
                                        baTmTm = baTime + (9 * baAvTime);
                                    }
                                    else if (flgs[0] == "c8")
                                    {
                                        opTmTm = opTime + (15 * opBaTime);
                                        baTmTm = baTime + (12 * baAvTime);
                                    }
                                    else if (flgs[0] == "c7e")
                                    {
                                        opTmTm = arTime + (3 * opArTime);
                                        baTmTm = avTime;
                                    }
                                    else if (flgs[0] == "c6e")
                                    {
                                        opTmTm = arTime + (6 * opArTime);
                                        baTmTm = avTime + (3 * avArTime);
                                    }
                                    else if (flgs[0] == "c5e")
                                    {
                                        opTmTm = arTime + (9 * opArTime);
                                        baTmTm = avTime + (6 * avArTime);
                                    }
                                    else if (flgs[0] == "c4e")
                                    {
                                        opTmTm = arTime + (12 * opArTime);
                                        baTmTm = avTime + (9 * avArTime);
                                    }
                                    else if (flgs[0] == "c3e")
                                    {
                                        opTmTm = arTime + (15 * opArTime);
                                        baTmTm = avTime + (12 * avArTime);
                                    }
                                    else if (flgs[0] == "AK")
                                    {
                                        opTmTm = opTime + (8 * opBaTime);
                                        baTmTm = baTime + (7 * baAvTime);
                                    }
                                    else if (flgs[0] == "kA")
                                    {
                                        opTmTm = arTime + (8 * opArTime);
                                        baTmTm = avTime + (7 * avArTime);
                                    }
                                    else if (flgs[0].Contains("+"))
                                    {
                                        if (!flgs[0].EndsWith("24"))
                                        {
                                            splitaval = flgs[0].Split('+');
                                            opTmTm = ala + (Convert.ToDouble(Convert.ToDouble(splitaval[1]) * 0.4) / 24);
                                            baTmTm = opTmTm + 1;
                                        }
                                        else if (flgs[0].StartsWith("op"))
                                        {
                                            splitaval = flgs[0].Split('+');
                                            splitaval = splitaval[1].Split(' ');
                                            opTmTm = opTime + (Convert.ToDouble(splitaval[0]) * opBaTime);
                                            baTmTm = baTime + (Convert.ToDouble(splitaval[0]) * baAvTime);
                                        }
                                        else if (flgs[0].StartsWith("ar"))
                                        {
                                            splitaval = flgs[0].Split('+');
                                            splitaval = splitaval[1].Split(' ');
                                            opTmTm = arTime + (Convert.ToDouble(splitaval[0]) * opArTime);
                                            baTmTm = avTime + (Convert.ToDouble(splitaval[0]) * avArTime);
                                        }
                                    }
                                }
                                else
                                {
                                    ala = ast.SunRise(ast.Days(dt, loc));
                                    opTime = ala;
                                    baTime = ast.SunRise(ala + 1.5);
                                    PreviousSolarDate = ast.SunSet(ast.Days(dt, loc));
                                    arTime = PreviousSolarDate;
                                    avTime = ast.SunSet(PreviousSolarDate + 1);
                                    opBaTime = (ast.TimeNum(arTime) - ast.TimeNum(opTime)) / 15 / 24;
                                    opArTime = (ast.TimeNum(opTime) - ast.TimeNum(arTime) + 24) / 15 / 24;
                                    baAvTime = (ast.TimeNum(avTime) - ast.TimeNum(baTime)) / 15 / 24;
                                    avArTime = (ast.TimeNum(baTime) - ast.TimeNum(avTime) + 24) / 15 / 24;
                                    opTmTm = ala;
                                    baTmTm = ast.SunRise(opTmTm + 1.5);
                                }
                                // The offsets are re-read from solarDay on every pass. An empty
                                // element, as in "D1,,,1", makes Convert.ToInt32 throw, and the
                                // catch then returns 0.
                                if (flgs.Length >= 2)
                                    startmeans = Convert.ToInt32(flgs[1]);
                                if (flgs.Length >= 3)
                                    endmeans = Convert.ToInt32(flgs[2]);
                                if (flgs.Length >= 4)
                                    presentSD = Convert.ToInt32(flgs[3]);
                                // Case A: the span starts before today's window point and ends
                                // before the next day's point, so dt is taken as the day. Category
                                // rules may then replace presentSD. The category tests come before
                                // the Px and PJ tests, so a row that has both a listed category
                                // and one of those codes follows its category rule.
                                if (tiDT < opTmTm && tiYM < baTmTm)
                                {
                                    // Categories 13001 and 13002 look at the following thithi
                                    // value, dayVal + 1, and build its run firDT..secDT the same
                                    // way as the main run.
                                    if (Convert.ToInt32(dt2.Rows[0]["category"]) == 13002 || Convert.ToInt32(dt2.Rows[0]["category"]) == 13001)
                                    {
                                        if (Convert.ToInt32(dt2.Rows[0]["category"]) == 1)
                                        {
                                            poDT = DTBinaryFile.Select("sthiti >= " + (monthVal - 1) + " AND sthiti < " + (monthVal + 12 - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                        }
                                        else
                                        {
                                            poDT = DTBinaryFile.Select("sthiti =" + (monthVal - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                        }
                                        if (poDT.Length > 0)
                                        {
                                            numDt = Convert.ToInt32(poDT[0]["sereal"]) - 1;
                                            pd = DTBinaryFile.Select("sereal=" + numDt);
                                            if (pd.Length > 0)
                                                firDT = Convert.ToDouble(pd[0]["solarday"]);

                                            rowIndex = 0;
                                            for (int k = 0; k < poDT.Length; k++)
                                            {
                                                if (Convert.ToInt32(poDT[k]["sereal"]) != (numDt + 1 + k))
                                                {
                                                    break;
                                                }
                                                rowIndex = k;
                                            }
                                            numDt = Convert.ToInt32(poDT[rowIndex]["sereal"]);
                                            pd = DTBinaryFile.Select("sereal=" + numDt);
                                            if (pd.Length > 0)
                                                secDT = Convert.ToDouble(pd[0]["solarday"]);
                                            // The shift applies only when the span ends more than
                                            // 0.4375 days (10.5 hours) after the next sunrise and
                                            // the following thithi's run lasts longer than this
                                            // one. In that case, 13002 moves the date one day
                                            // later and 13001 moves it two days later.
                                            if (tiYM > ast.SunRise(ast.SunRise(ast.Days(dt, loc)) + 1.5) + 0.4375 && (secDT - firDT) > (tiYM - tiDT))
                                            {
                                                if (Convert.ToInt32(dt2.Rows[0]["category"]) == 13002)
                                                {
                                                    presentSD = 1;
                                                }
                                                else
                                                {
                                                    presentSD = 2;
                                                }
                                            }
                                        }
                                    }
                                    else if (Convert.ToInt32(dt2.Rows[0]["category"]) == 27003 || Convert.ToInt32(dt2.Rows[0]["category"]) == 27004)
                                    {
                                        if (tiYM < ast.SunRise(ast.Days(dt, loc)) + opBaTime)
                                        {
                                            presentSD = -1;
                                        }
                                    }
                                    else if (Convert.ToInt32(dt2.Rows[0]["category"]) == 27012 || Convert.ToInt32(dt2.Rows[0]["category"]) == 27013)
                                    {
                                        if (tiYM < ast.SunRise(ast.Days(dt, loc)) + opBaTime)
                                        {
                                            presentSD = -1;
                                        }
                                    }
                                    else if (flgs[0] == "Px")
                                    {
                                        if (Convert.ToInt32(dt2.Rows[0]["category"]) == 1)
                                        {
                                            poDT = DTBinaryFile.Select("sthiti >= " + (monthVal - 1) + " AND sthiti < " + (monthVal + 12 - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                        }
                                        else
                                        {
                                            poDT = DTBinaryFile.Select("sthiti =" + (monthVal - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                        }
                                        if (poDT.Length > 0)
                                        {
                                            numDt = Convert.ToInt32(poDT[0]["sereal"]) - 1;
                                            pd = DTBinaryFile.Select("sereal=" + numDt);
                                            if (pd.Length > 0)
                                                firDT = Convert.ToDouble(pd[0]["solarday"]);

                                            rowIndex = 0;
                                            for (int k = 0; k < poDT.Length; k++)
                                            {
                                                if (Convert.ToInt32(poDT[k]["sereal"]) != (numDt + 1 + k))
                                                {
                                                    break;
                                                }
                                                rowIndex = k;
                                            }
                                            numDt = Convert.ToInt32(poDT[rowIndex]["sereal"]);
                                            pd = DTBinaryFile.Select("sereal=" + numDt);
                                            if (pd.Length > 0)
                                                secDT = Convert.ToDouble(pd[0]["solarday"]);
                                            if (firDT > ast.SunRise(ast.Days(dt, loc)) && secDT < ast.SunRise(ast.SunRise(ast.Days(dt, loc)) + 1.5))
                                            {
                                                presentSD = -1;
                                            }
                                        }
                                    }
                                    else if (Convert.ToInt32(dt2.Rows[0]["category"]) == 13020)
                                    {
                                        if (tiYM > avTime)
                                            presentSD = 1;
                                        else
                                            presentSD = 0;
                                    }
                                    else if (Convert.ToInt32(dt2.Rows[0]["category"]) == 32004)
                                    {
                                        flparam = ast.CalcDegreePanchang(2, opTmTm);
                                        opST = (byte)(Math.Floor(Astronomy.yw(flparam, 360) * 3 / 40) + 1);
                                        flparam = ast.CalcDegreePanchang(2, baTmTm);
                                        arST = (byte)(Math.Floor(Astronomy.yw(flparam, 360) * 3 / 40) + 1);
                                        // The next day is chosen only when the span ends more than
                                        // three next-day units after the next sunrise, the value
                                        // at baTmTm is 22, and the value at opTmTm differs from
                                        // it. In every other case presentSD is 0.
                                        if (tiDT < opTmTm && tiYM > ast.SunRise(ast.SunRise(ast.Days(dt, loc)) + 1.5) + (3 * baAvTime) && arST == 22 && opST != arST)
                                        {
                                            presentSD = 1;
                                        }
                                        else
                                        {
                                            presentSD = 0;
                                        }
                                    }
                                    else if (Convert.ToInt32(dt2.Rows[0]["category"]) == 27019)
                                    {
                                        if (tiYM - tiDT > 1)
                                        {
                                            presentSD = 0;
                                        }
                                        else
                                        {
                                            presentSD = -1;
                                        }
                                    }
                                    else if (flgs[0] == "PJ")
                                    {
                                        if (tiYM < opTmTm + (3 * opBaTime))
                                        {
                                            presentSD = -1;
                                        }
                                        else
                                        {
                                            presentSD = 0;
                                        }
                                    }
                                    // The shifted date is written back into dt through a string in
                                    // OptLongDateFormat, so StrToDtType must accept that format.
                                    // Only a date inside the window is stored, but the loop ends
                                    // either way, so at most one date is produced.
                                    datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                    datefirst = datefirst.AddDays(presentSD);
                                    dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                    if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                    {
                                        str = dt.DateToStr();
                                        strDate.Add((object)count, (object)str);
                                        ++count;
                                    }
                                    found = true;
                                    break;
                                }
                                else if (tiDT < opTmTm && tiYM > baTmTm)
                                {
                                    // firDate is how far the span reaches before today's point.
                                    // secDate is how far it reaches past the next day's point.
                                    firDate = opTmTm - tiDT;
                                    secDate = tiYM - baTmTm;
                                    if (startmeans == 0)
                                        startmeans = 1;
                                    if (startmeans > 2)
                                    {
                                        // Value 3 keeps dt when the early overhang is larger.
                                        // Value 4 makes the same comparison from the other side,
                                        // so the two differ only on a tie: equal overhangs give 2
                                        // under 3 and 1 under 4.
                                        if (startmeans == 3)
                                        {
                                            if (firDate > secDate)
                                                startmeans = 1;
                                            else
                                                startmeans = 2;
                                        }
                                        else if (startmeans == 4)
                                        {
                                            if (firDate < secDate)
                                                startmeans = 2;
                                            else
                                                startmeans = 1;
                                        }
                                        else if (startmeans == 5)
                                        {
                                            if (flgs[0] == "c4" || flgs[0] == "c5" || flgs[0] == "c6" || flgs[0] == "c7" || flgs[0] == "c8")
                                            {
                                                if (opTmTm - (3 * opBaTime) > tiDT && baTmTm + (3 * baAvTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                            else if (flgs[0] == "c3e" || flgs[0] == "c4e" || flgs[0] == "c5e" || flgs[0] == "c6e" || flgs[0] == "c7e")
                                            {
                                                if (opTmTm - (3 * opArTime) > tiDT && baTmTm + (3 * avArTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                            else if (flgs[0] == "AK" || flgs[0].StartsWith("op"))
                                            {
                                                if (opTmTm - (opBaTime) > tiDT && baTmTm + (baAvTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                            else if (flgs[0] == "kA" || flgs[0].StartsWith("ar"))
                                            {
                                                if (opTmTm - (opArTime) > tiDT && baTmTm + (avArTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                        }
                                        else if (startmeans == 6)
                                        {
                                            if (flgs[0] == "c4" || flgs[0] == "c5" || flgs[0] == "c6" || flgs[0] == "c7" || flgs[0] == "c8")
                                            {
                                                if (opTmTm - (3 * opBaTime) < tiDT && baTmTm + (3 * baAvTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                            else if (flgs[0] == "c3e" || flgs[0] == "c4e" || flgs[0] == "c5e" || flgs[0] == "c6e" || flgs[0] == "c7e")
                                            {
                                                if (opTmTm - (3 * opArTime) < tiDT && baTmTm + (3 * avArTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                            else if (flgs[0] == "AK" || flgs[0].StartsWith("op"))
                                            {
                                                if (opTmTm - (opBaTime) < tiDT && baTmTm + (baAvTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                            else if (flgs[0] == "kA" || flgs[0].StartsWith("ar"))
                                            {
                                                if (opTmTm - (opArTime) < tiDT && baTmTm + (avArTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                        }
                                    }

                                    // For Px, the next day is forced when the following thithi's
                                    // run starts and ends on the same side of the two sunrises,
                                    // either both before or both after. Otherwise startmeans stays
                                    // as resolved above.
                                    if (flgs[0] == "Px")
                                    {
                                        if (Convert.ToInt32(dt2.Rows[0]["category"]) == 1)
                                        {
                                            poDT = DTBinaryFile.Select("sthiti >= " + (monthVal - 1) + " AND sthiti < " + (monthVal + 12 - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                        }
                                        else
                                        {
                                            poDT = DTBinaryFile.Select("sthiti =" + (monthVal - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                        }
                                        if (poDT.Length > 0)
                                        {
                                            numDt = Convert.ToInt32(poDT[0]["sereal"]) - 1;
                                            pd = DTBinaryFile.Select("sereal=" + numDt);
                                            if (pd.Length > 0)
                                                firDT = Convert.ToDouble(pd[0]["solarday"]);

                                            rowIndex = 0;
                                            for (int k = 0; k < poDT.Length; k++)
                                            {
                                                if (Convert.ToInt32(poDT[k]["sereal"]) != (numDt + 1 + k))
                                                {
                                                    break;
                                                }
                                                rowIndex = k;
                                            }
                                            numDt = Convert.ToInt32(poDT[rowIndex]["sereal"]);
                                            pd = DTBinaryFile.Select("sereal=" + numDt);
                                            if (pd.Length > 0)
                                                secDT = Convert.ToDouble(pd[0]["solarday"]);
                                            if (((firDT < ast.SunRise(ast.Days(dt, loc))) && (secDT < ast.SunRise(ast.SunRise(ast.Days(dt, loc)) + 1.5))) || ((firDT > ast.SunRise(ast.Days(dt, loc))) && ((secDT > ast.SunRise(ast.SunRise(ast.Days(dt, loc)) + 1.5)))))
                                            {
                                                startmeans = 2;
                                            }
                                        }
                                    }
                                    else if (Convert.ToInt32(dt2.Rows[0]["category"]) == 32005)
                                    {
                                        flparam = ast.CalcDegreePanchang(2, opTmTm);
                                        opST = (byte)(Math.Floor(Astronomy.yw(flparam, 360) * 3 / 40) + 1);
                                        flparam = ast.CalcDegreePanchang(2, baTmTm);
                                        arST = (byte)(Math.Floor(Astronomy.yw(flparam, 360) * 3 / 40) + 1);
                                        if (opST == 4 && opST != arST)
                                        {
                                            startmeans = 1;
                                        }
                                    }
                                    else if (Convert.ToInt32(dt2.Rows[0]["category"]) == 32004)
                                    {
                                        flparam = ast.CalcDegreePanchang(2, opTmTm);
                                        opST = (byte)(Math.Floor(Astronomy.yw(flparam, 360) * 3 / 40) + 1);
                                        flparam = ast.CalcDegreePanchang(2, baTmTm);
                                        arST = (byte)(Math.Floor(Astronomy.yw(flparam, 360) * 3 / 40) + 1);
                                        if (arST == 22 && opST != arST)
                                        {
                                            startmeans = 2;
                                        }
                                        else
                                        {
                                            startmeans = 1;
                                        }
                                    }
                                    // The final date is dt + (startmeans - 1) + presentSD. For
                                    // example, startmeans 2 with presentSD -1 lands back on dt.
                                    datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                    datefirst = datefirst.AddDays(startmeans - 1);
                                    datefirst = datefirst.AddDays(presentSD);
                                    dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                    if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                    {
                                        str = dt.DateToStr();
                                        strDate.Add((object)count, (object)str);
                                        ++count;
                                    }
                                    found = true;
                                    break;
                                }
                                else if (tiDT > opTmTm && tiYM > baTmTm)
                                {
                                    datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                    datefirst = datefirst.AddDays(1);
                                    dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                }
                                else
                                    break;
                            }
                            // Case D: the span lies strictly inside the window. endmeans chooses
                            // dt (1, also used for 0) or the next day (2), and presentSD is added.
                            // When a boundary is exactly equal, nothing is stored.
                            if (!found && tiDT > opTmTm && tiYM < baTmTm)
                            {
                                if (endmeans == 0)
                                    endmeans = 1;
                                // For Px, the next day is taken when the following thithi's run
                                // starts before this sunrise and ends after the next one.
                                if (flgs[0] == "Px")
                                {
                                    if (Convert.ToInt32(dt2.Rows[0]["category"]) == 1)
                                    {
                                        poDT = DTBinaryFile.Select("sthiti >= " + (monthVal - 1) + " AND sthiti < " + (monthVal + 12 - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                    }
                                    else
                                    {
                                        poDT = DTBinaryFile.Select("sthiti =" + (monthVal - 1) + " AND thithi =" + (dayVal + 1) + "", "solarday ASC");
                                    }
                                    if (poDT.Length > 0)
                                    {
                                        numDt = Convert.ToInt32(poDT[0]["sereal"]) - 1;
                                        pd = DTBinaryFile.Select("sereal=" + numDt);
                                        if (pd.Length > 0)
                                            firDT = Convert.ToDouble(pd[0]["solarday"]);

                                        rowIndex = 0;
                                        for (int k = 0; k < poDT.Length; k++)
                                        {
                                            if (Convert.ToInt32(poDT[k]["sereal"]) != (numDt + 1 + k))
                                            {
                                                break;
                                            }
                                            rowIndex = k;
                                        }
                                        numDt = Convert.ToInt32(poDT[rowIndex]["sereal"]);
                                        pd = DTBinaryFile.Select("sereal=" + numDt);
                                        if (pd.Length > 0)
                                            secDT = Convert.ToDouble(pd[0]["solarday"]);
                                        if (firDT < ast.SunRise(ast.Days(dt, loc)) && secDT > ast.SunRise(ast.SunRise(ast.Days(dt, loc)) + 1.5))
                                        {
                                            endmeans = 2;
                                        }
                                    }
                                }
                                datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                datefirst = datefirst.AddDays(endmeans - 1);
                                datefirst = datefirst.AddDays(presentSD);
                                dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                {
                                    str = dt.DateToStr();
                                    strDate.Add((object)count, (object)str);
                                    ++count;
                                }
                            }
                        }
                        // Undoes the CapSetMaps call made from ayanaeqNV. The same non-empty test
                        // pairs the two calls, so they run together or not at all.
                        if (dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            CapResetMaps();
                        }
                    }
                    else if (eventCat == 3)
                    {
                        flgs = new string[] { "" };
                        presentSD = 0;
                        startmeans = 0;
                        endmeans = 0;
                        qury = "select category, tithi, karaNa, ayanaeqNP, ayanaeqNV, solarDay, lunarDay, inLunarMonth, lunarMonthLength, lunarMonthNumeric, occurrenceOffset, subtractOnOccurrence, startOccurrenceOffsetNBD, nextOccurrenceOffsetN, occurrenceMeans from pd_Special where sln = " + eventID + " ;";
                        dt2.Rows.Clear();
                        dt2 = DBModule.GetDataTable(qury, "PanchangDB", true);
                        if (dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            strCorr = dt2.Rows[0]["ayanaeqNV"].ToString();
                            flgSs = strCorr.Split(new string[] { flgTmT }, StringSplitOptions.None);
                            CapSetMaps(flgSs[2], flgSs[3], flgSs[4]);
                        }

                        if (dt2.Rows[0]["solarDay"].ToString() != string.Empty)
                        {
                            string tempStr = dt2.Rows[0]["solarDay"].ToString();
                            flgs = tempStr.Split(',');
                        }

                        // The earliest lunarday match anywhere in DTBinaryFile starts the run.
                        // eventVal 315 searches for lunarday 15 and ignores the month part 3.
                        poDT = DTBinaryFile.Select("lunarday=" + (dayVal) + "", "solarday ASC");
                        if (poDT.Length > 0)
                        {
                            numDt = Convert.ToInt32(poDT[0]["sereal"]) - 1;
                            pd = DTBinaryFile.Select("sereal=" + numDt);
                            if (pd.Length > 0)
                                tiDT = Convert.ToDouble(pd[0]["solarday"]);
                            else
                                return count;
                            dt.NumToDateType(tiDT);
                            rowIndex = 0;
                            for (int k = 0; k < poDT.Length; k++)
                            {
                                if (Convert.ToInt32(poDT[k]["sereal"]) != (numDt + 1 + k))
                                {
                                    break;
                                }
                                rowIndex = k;
                            }
                            numDt = Convert.ToInt32(poDT[rowIndex]["sereal"]);
                            pd = DTBinaryFile.Select("sereal=" + numDt);
                            if (pd.Length > 0)
                                tiYM = Convert.ToDouble(pd[0]["solarday"]);
                            else
                                return count;
                            found = false;
                            while (true)
                            {
                                // Here any non-empty code goes through the code chain, and only an
                                // empty code falls back to the sunrise window.
                                if ((flgs.Length > 0) && flgs[0] != string.Empty)
                                {
                                    ala = ast.SunRise(ast.Days(dt, loc));
                                    opTime = ala;
                                    baTime = ast.SunRise(ala + 1.5);
                                    PreviousSolarDate = ast.SunSet(ast.Days(dt, loc));
                                    arTime = PreviousSolarDate;
                                    avTime = ast.SunSet(PreviousSolarDate + 1);
                                    // These are the same fifteenth-of-span units as in eventCat 2:
                                    // a 14-hour day gives 56-minute daytime units, and a 10-hour
                                    // night gives 40-minute night units.
                                    opBaTime = (ast.TimeNum(arTime) - ast.TimeNum(opTime)) / 15 / 24;
                                    opArTime = (ast.TimeNum(opTime) - ast.TimeNum(arTime) + 24) / 15 / 24;
                                    baAvTime = (ast.TimeNum(avTime) - ast.TimeNum(baTime)) / 15 / 24;
                                    avArTime = (ast.TimeNum(baTime) - ast.TimeNum(avTime) + 24) / 15 / 24;
                                    opTmTm = ala;
                                    if (flgs[0] == "D1")
                                    {
                                        baTmTm = ast.SunRise(opTmTm + 1.5);
                                    }
                                    else if (flgs[0] == "AV")
                                    {
                                        baTmTm = ast.SunSet(opTmTm + 1);
                                    }
                                    else if (flgs[0] == "12")
                                    {
                                        opTmTm = ala + 0.5 - loc.NumToHours(ala) / 24;
                                        baTmTm = opTmTm + 1;
                                    }
                                    else if (flgs[0] == "D2")
                                    {
                                        opTmTm = ala + 1 - loc.NumToHours(ala) / 24;
                                        baTmTm = opTmTm + 1;
                                    }
                                    else if (flgs[0] == "MR")
                                    {
                                        mtrs = ast.MoonRise(dt);
                                        opTmTm = ast.Days(dt, mtrs);
                                        toDate.NumToDateType(opTmTm + 1);
                                        mtrs = ast.MoonRise(toDate);
                                        baTmTm = ast.Days(toDate, mtrs);
                                    }
                                    else if (flgs[0] == "c4")
                                    {
                                        opTmTm = opTime + (3 * opBaTime);
                                        baTmTm = baTime;
                                    }
                                    else if (flgs[0] == "c5")
                                    {
                                        opTmTm = opTime + (6 * opBaTime);
                                        baTmTm = baTime + (3 * baAvTime);
                                    }
                                    else if (flgs[0] == "c6")
                                    {
                                        opTmTm = opTime + (9 * opBaTime);
                                        baTmTm = baTime + (6 * baAvTime);
                                    }
                                    else if (flgs[0] == "c7")
                                    {
                                        // With 56-minute units, c7 opens 12 units, 11.2 hours,
                                        // after sunrise and closes 9 units after the next sunrise.
                                        opTmTm = opTime + (12 * opBaTime);
                                        baTmTm = baTime + (9 * baAvTime);
                                    }
                                    else if (flgs[0] == "c8")
                                    {
                                        opTmTm = opTime + (15 * opBaTime);
                                        baTmTm = baTime + (12 * baAvTime);
                                    }
                                    else if (flgs[0] == "c7e")
                                    {
                                        opTmTm = arTime + (3 * opArTime);
                                        baTmTm = avTime;
                                    }
                                    else if (flgs[0] == "c6e")
                                    {
                                        opTmTm = arTime + (6 * opArTime);
                                        baTmTm = avTime + (3 * avArTime);
                                    }
                                    else if (flgs[0] == "c5e")
                                    {
                                        opTmTm = arTime + (9 * opArTime);
                                        baTmTm = avTime + (6 * avArTime);
                                    }
                                    else if (flgs[0] == "c4e")
                                    {
                                        opTmTm = arTime + (12 * opArTime);
                                        baTmTm = avTime + (9 * avArTime);
                                    }
                                    else if (flgs[0] == "c3e")
                                    {
                                        opTmTm = arTime + (15 * opArTime);
                                        baTmTm = avTime + (12 * avArTime);
                                    }
                                    else if (flgs[0] == "AK")
                                    {
                                        opTmTm = opTime + (8 * opBaTime);
                                        baTmTm = baTime + (7 * baAvTime);
                                    }
                                    else if (flgs[0] == "kA")
                                    {
                                        opTmTm = arTime + (8 * opArTime);
                                        baTmTm = avTime + (7 * avArTime);
                                    }
                                    else if (flgs[0].Contains("+"))
                                    {
                                        if (!flgs[0].EndsWith("24"))
                                        {
                                            splitaval = flgs[0].Split('+');
                                            opTmTm = ala + (Convert.ToDouble(Convert.ToDouble(splitaval[1]) * 0.4) / 24);
                                            baTmTm = opTmTm + 1;
                                        }
                                        else if (flgs[0].StartsWith("op"))
                                        {
                                            splitaval = flgs[0].Split('+');
                                            splitaval = splitaval[1].Split(' ');
                                            opTmTm = opTime + (Convert.ToDouble(splitaval[0]) * opBaTime);
                                            baTmTm = baTime + (Convert.ToDouble(splitaval[0]) * baAvTime);
                                        }
                                        else if (flgs[0].StartsWith("ar"))
                                        {
                                            splitaval = flgs[0].Split('+');
                                            splitaval = splitaval[1].Split(' ');
                                            opTmTm = arTime + (Convert.ToDouble(splitaval[0]) * opArTime);
                                            baTmTm = avTime + (Convert.ToDouble(splitaval[0]) * avArTime);
                                        }
                                    }
                                }
                                else
                                {
                                    opTmTm = ast.SunRise(ast.Days(dt, loc));
                                    baTmTm = ast.SunRise(opTmTm + 1.5);
                                }
                                if (flgs.Length >= 2)
                                    startmeans = Convert.ToInt32(flgs[1]);
                                if (flgs.Length >= 3)
                                    endmeans = Convert.ToInt32(flgs[2]);
                                if (flgs.Length >= 4)
                                    presentSD = Convert.ToInt32(flgs[3]);
                                // In case A of this branch only presentSD from solarDay is
                                // applied; no category can change it.
                                if (tiDT < opTmTm && tiYM < baTmTm)
                                {
                                    datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                    datefirst = datefirst.AddDays(presentSD);
                                    dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                    if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                    {
                                        str = dt.DateToStr();
                                        strDate.Add((object)count, (object)str);
                                        ++count;
                                    }
                                    found = true;
                                    break;
                                }
                                else if (tiDT < opTmTm && tiYM > baTmTm)
                                {
                                    firDate = opTmTm - tiDT;
                                    secDate = tiYM - baTmTm;
                                    if (startmeans == 0)
                                        startmeans = 1;
                                    if (startmeans > 2)
                                    {
                                        if (startmeans == 3)
                                        {
                                            if (firDate > secDate)
                                                startmeans = 1;
                                            else
                                                startmeans = 2;
                                        }
                                        else if (startmeans == 4)
                                        {
                                            if (firDate < secDate)
                                                startmeans = 2;
                                            else
                                                startmeans = 1;
                                        }
                                        else if (startmeans == 5)
                                        {
                                            if (flgs[0] == "c4" || flgs[0] == "c5" || flgs[0] == "c6" || flgs[0] == "c7" || flgs[0] == "c8")
                                            {
                                                if (opTmTm - (3 * opBaTime) > tiDT && baTmTm + (3 * baAvTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                            else if (flgs[0] == "c3e" || flgs[0] == "c4e" || flgs[0] == "c5e" || flgs[0] == "c6e" || flgs[0] == "c7e")
                                            {
                                                if (opTmTm - (3 * opArTime) > tiDT && baTmTm + (3 * avArTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                            else if (flgs[0] == "AK" || flgs[0].StartsWith("op"))
                                            {
                                                if (opTmTm - (opBaTime) > tiDT && baTmTm + (baAvTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                            else if (flgs[0] == "kA" || flgs[0].StartsWith("ar"))
                                            {
                                                if (opTmTm - (opArTime) > tiDT && baTmTm + (avArTime) > tiYM)
                                                    startmeans = 1;
                                                else
                                                    startmeans = 2;
                                            }
                                        }
                                        else if (startmeans == 6)
                                        {
                                            if (flgs[0] == "c4" || flgs[0] == "c5" || flgs[0] == "c6" || flgs[0] == "c7" || flgs[0] == "c8")
                                            {
                                                if (opTmTm - (3 * opBaTime) < tiDT && baTmTm + (3 * baAvTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                            else if (flgs[0] == "c3e" || flgs[0] == "c4e" || flgs[0] == "c5e" || flgs[0] == "c6e" || flgs[0] == "c7e")
                                            {
                                                if (opTmTm - (3 * opArTime) < tiDT && baTmTm + (3 * avArTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                            else if (flgs[0] == "AK" || flgs[0].StartsWith("op"))
                                            {
                                                if (opTmTm - (opBaTime) < tiDT && baTmTm + (baAvTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                            else if (flgs[0] == "kA" || flgs[0].StartsWith("ar"))
                                            {
                                                if (opTmTm - (opArTime) < tiDT && baTmTm + (avArTime) < tiYM)
                                                    startmeans = 2;
                                                else
                                                    startmeans = 1;
                                            }
                                        }
                                    }
                                    // The same formula as in eventCat 2 applies here: dt +
                                    // (startmeans - 1) + presentSD, stored only if inside the
                                    // window.
                                    datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                    datefirst = datefirst.AddDays(startmeans - 1);
                                    datefirst = datefirst.AddDays(presentSD);
                                    dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                    if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                    {
                                        str = dt.DateToStr();
                                        strDate.Add((object)count, (object)str);
                                        ++count;
                                    }
                                    found = true;
                                    break;
                                }
                                else if (tiDT > opTmTm && tiYM > baTmTm)
                                {
                                    datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                    datefirst = datefirst.AddDays(1);
                                    dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                }
                                else
                                    break;
                            }
                            // Case D takes dt + (endmeans - 1) + presentSD, with no Px adjustment.
                            if (!found && tiDT > opTmTm && tiYM < baTmTm)
                            {
                                if (endmeans == 0)
                                    endmeans = 1;
                                datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                datefirst = datefirst.AddDays(endmeans - 1);
                                datefirst = datefirst.AddDays(presentSD);
                                dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                {
                                    str = dt.DateToStr();
                                    strDate.Add((object)count, (object)str);
                                    ++count;
                                }
                            }
                        }
                        // Pairs with the CapSetMaps call at the top of this branch.
                        if ( dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            CapResetMaps();
                        }
                    }
                    else if (eventCat == 5)
                    {
                        // lstDT stays empty unless a settled day falls inside the window. Its
                        // three fields being all zero is read below as meaning no day was found.
                        DtType lstDT = new DtType();
                        // dayVal defaults to 14 and is replaced by solarDay element 1. Element 2
                        // is the target weekday lampt and element 3 is presentSD, so in this
                        // branch element 1 is not a startmeans.
                        dayVal = 14;
                        flgs = new string[] { "" };
                        presentSD = 0;
                        startmeans = 0;
                        endmeans = 0;
                        qury = "select category, tithi, karaNa, ayanaeqNP, ayanaeqNV, solarDay, lunarDay, inLunarMonth, lunarMonthLength, lunarMonthNumeric, occurrenceOffset, subtractOnOccurrence, startOccurrenceOffsetNBD, nextOccurrenceOffsetN, occurrenceMeans from pd_Special where sln = " + eventID + " ;";
                        dt2.Rows.Clear();
                        dt2 = DBModule.GetDataTable(qury, "PanchangDB", true);
                        weekOffset = 0;
                        if (dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            strCorr = dt2.Rows[0]["ayanaeqNV"].ToString();
                            flgSs = strCorr.Split(new string[] { flgTmT }, StringSplitOptions.None);
                            CapSetMaps(flgSs[2], flgSs[3], flgSs[4]);
                        }

                        if (dt2.Rows[0]["solarDay"].ToString() != string.Empty)
                        {
                            string tempStr = dt2.Rows[0]["solarDay"].ToString();
                            flgs = tempStr.Split(',');
                        }
                        if (flgs.Length > 1)
                            dayVal = Convert.ToInt32(flgs[1]);
                        if (flgs.Length > 2)
                            lampt = Convert.ToInt32(flgs[2]);
                        if (flgs.Length > 3)
                            presentSD = Convert.ToInt32(flgs[3]);
                        dt.Month = Convert.ToInt32(Math.Floor((double)eventVal / 100));
                        dt.Day = Convert.ToInt32(eventVal % 100);
                        dt.Year = piday.Year;
                        dateTime = new DateTime(dt.Year, dt.Month, dt.Day);
                        // As in eventCat 1, a date that falls before the window is moved to the
                        // next year, which brings it inside the twelve months.
                        if (firstdate.CompareTo(dateTime) > 0)
                        {
                            dt.Year = piday.Year + 1;
                        }
                        // ala is the sunrise of that civil date. It bounds which lunarday rows may
                        // start the run.
                        ala = ast.SunRise(ast.Days(dt, loc));
                        // The first select only checks that some row lies before that sunrise. The
                        // second select limits the lunarday match to rows with solarday at or
                        // before it, and the earliest such row in the table starts the run.
                        poDT = DTBinaryFile.Select("solarday < " + ala, "solarday ASC");
                        if (poDT.Length > 0)
                        {
                            poDT = DTBinaryFile.Select("lunarday=" + (dayVal) + " AND solarday <= " + (ala), "solarday ASC");
                            if (poDT.Length > 0)
                            {
                                numDt = Convert.ToInt32(poDT[0]["sereal"]) - 1;
                                pd = DTBinaryFile.Select("sereal=" + numDt);
                                if (pd.Length > 0)
                                    tiDT = Convert.ToDouble(pd[0]["solarday"]);
                                else
                                    return count;
                                dt.NumToDateType(tiDT);
                                rowIndex = 0;
                                for (int k = 0; k < poDT.Length; k++)
                                {
                                    if (Convert.ToInt32(poDT[k]["sereal"]) != (numDt + 1 + k))
                                    {
                                        break;
                                    }
                                    rowIndex = k;
                                }
                                numDt = Convert.ToInt32(poDT[rowIndex]["sereal"]);
                                pd = DTBinaryFile.Select("sereal=" + numDt);
                                if (pd.Length > 0)
                                    tiYM = Convert.ToDouble(pd[0]["solarday"]);
                                else
                                    return count;
                                found = false;
                                while (true)
                                {
                                    if ((flgs.Length > 0) && flgs[0] != string.Empty)
                                    {
                                        ala = ast.SunRise(ast.Days(dt, loc));
                                        opTime = ala;
                                        baTime = ast.SunRise(ala + 1.5);
                                        PreviousSolarDate = ast.SunSet(ast.Days(dt, loc));
                                        arTime = PreviousSolarDate;
                                        avTime = ast.SunSet(PreviousSolarDate + 1);
                                        // With a 13-hour day, opBaTime is 13/15/24, about 0.0361
                                        // days or 52 minutes, and opArTime covers the 11-hour
                                        // night at 44 minutes per unit.
                                        opBaTime = (ast.TimeNum(arTime) - ast.TimeNum(opTime)) / 15 / 24;
                                        opArTime = (ast.TimeNum(opTime) - ast.TimeNum(arTime) + 24) / 15 / 24;
                                        baAvTime = (ast.TimeNum(avTime) - ast.TimeNum(baTime)) / 15 / 24;
                                        avArTime = (ast.TimeNum(baTime) - ast.TimeNum(avTime) + 24) / 15 / 24;
                                        opTmTm = ala;
                                        if (flgs[0] == "D1")
                                        {
                                            baTmTm = ast.SunRise(opTmTm + 1.5);
                                        }
                                        else if (flgs[0] == "AV")
                                        {
                                            baTmTm = ast.SunSet(opTmTm + 1);
                                        }
                                        else if (flgs[0] == "12")
                                        {
                                            opTmTm = ala + 0.5 - loc.NumToHours(ala) / 24;
                                            baTmTm = opTmTm + 1;
                                        }
                                        else if (flgs[0] == "D2")
                                        {
                                            opTmTm = ala + 1 - loc.NumToHours(ala) / 24;
                                            baTmTm = opTmTm + 1;
                                        }
                                        else if (flgs[0] == "MR")
                                        {
                                            mtrs = ast.MoonRise(dt);
                                            opTmTm = ast.Days(dt, mtrs);
                                            toDate.NumToDateType(opTmTm + 1);
                                            mtrs = ast.MoonRise(toDate);
                                            baTmTm = ast.Days(toDate, mtrs);
                                        }
                                        else if (flgs[0] == "c4")
                                        {
                                            opTmTm = opTime + (3 * opBaTime);
                                            baTmTm = baTime;
                                        }
                                        else if (flgs[0] == "c5")
                                        {
                                            opTmTm = opTime + (6 * opBaTime);
                                            baTmTm = baTime + (3 * baAvTime);
                                        }
                                        else if (flgs[0] == "c6")
                                        {
                                            opTmTm = opTime + (9 * opBaTime);
                                            baTmTm = baTime + (6 * baAvTime);
                                        }
                                        else if (flgs[0] == "c7")
                                        {
                                            opTmTm = opTime + (12 * opBaTime);
                                            baTmTm = baTime + (9 * baAvTime);
                                        }
                                        else if (flgs[0] == "c8")
                                        {
                                            opTmTm = opTime + (15 * opBaTime);
                                            baTmTm = baTime + (12 * baAvTime);
                                        }
                                        else if (flgs[0] == "c7e")
                                        {
                                            opTmTm = arTime + (3 * opArTime);
                                            baTmTm = avTime;
                                        }
                                        else if (flgs[0] == "c6e")
                                        {
                                            opTmTm = arTime + (6 * opArTime);
                                            baTmTm = avTime + (3 * avArTime);
                                        }
                                        else if (flgs[0] == "c5e")
                                        {
                                            opTmTm = arTime + (9 * opArTime);
                                            baTmTm = avTime + (6 * avArTime);
                                        }
                                        else if (flgs[0] == "c4e")
                                        {
                                            opTmTm = arTime + (12 * opArTime);
                                            baTmTm = avTime + (9 * avArTime);
                                        }
                                        else if (flgs[0] == "c3e")
                                        {
                                            // With 44-minute night units, c3e opens 15 units, or
                                            // 11 hours, after sunset.
                                            opTmTm = arTime + (15 * opArTime);
                                            baTmTm = avTime + (12 * avArTime);
                                        }
                                        else if (flgs[0] == "AK")
                                        {
                                            opTmTm = opTime + (8 * opBaTime);
                                            baTmTm = baTime + (7 * baAvTime);
                                        }
                                        else if (flgs[0] == "kA")
                                        {
                                            opTmTm = arTime + (8 * opArTime);
                                            baTmTm = avTime + (7 * avArTime);
                                        }
                                        else if (flgs[0].Contains("+"))
                                        {
                                            if (!flgs[0].EndsWith("24"))
                                            {
                                                splitaval = flgs[0].Split('+');
                                                opTmTm = ala + (Convert.ToDouble(Convert.ToDouble(splitaval[1]) * 0.4) / 24);
                                                baTmTm = opTmTm + 1;
                                            }
                                            else if (flgs[0].StartsWith("op"))
                                            {
                                                splitaval = flgs[0].Split('+');
                                                splitaval = splitaval[1].Split(' ');
                                                opTmTm = opTime + (Convert.ToDouble(splitaval[0]) * opBaTime);
                                                baTmTm = baTime + (Convert.ToDouble(splitaval[0]) * baAvTime);
                                            }
                                            else if (flgs[0].StartsWith("ar"))
                                            {
                                                splitaval = flgs[0].Split('+');
                                                splitaval = splitaval[1].Split(' ');
                                                opTmTm = arTime + (Convert.ToDouble(splitaval[0]) * opArTime);
                                                baTmTm = avTime + (Convert.ToDouble(splitaval[0]) * avArTime);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Only the two window points are needed here, because no
                                        // startmeans rule runs in this branch.
                                        opTmTm = ast.SunRise(ast.Days(dt, loc));
                                        baTmTm = ast.SunRise(opTmTm + 1.5);
                                    }
                                    // Cases A and B both keep dt itself, with no startmeans or
                                    // presentSD. The day is remembered in lstDT only if it lies
                                    // inside the window.
                                    if (tiDT < opTmTm && tiYM < baTmTm)
                                    {
                                        datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                        dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                        if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                            lstDT = dt;
                                        found = true;
                                        break;
                                    }
                                    else if (tiDT < opTmTm && tiYM > baTmTm)
                                    {
                                        datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                        dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                        if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                            lstDT = dt;
                                        found = true;
                                        break;
                                    }
                                    else if (tiDT > opTmTm && tiYM > baTmTm)
                                    {
                                        datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                        datefirst = datefirst.AddDays(1);
                                        dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                    }
                                    else
                                        break;
                                }
                                // Case D also keeps dt unchanged, subject to the same window test.
                                if (!found && tiDT > opTmTm && tiYM < baTmTm)
                                {
                                    datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                                    dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                                    if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                                    {
                                        lstDT = dt;
                                    }
                                }
                                // The weekday step moves to day lampt of the week that starts on
                                // Sunday, with Sunday counted as 0. A Wednesday with lampt 5 gives
                                // 5 - 3 = +2, a Friday; a Wednesday with lampt 1 gives -2, the
                                // Monday before.
                                if ((lstDT.Day != 0) || (lstDT.Month != 0) || (lstDT.Year != 0))
                                {
                                    var endDate = new DateTime(lstDT.Year, lstDT.Month, lstDT.Day);
                                    weekOffset = 0;
                                    if (endDate.DayOfWeek == DayOfWeek.Monday)
                                        weekOffset = lampt - 1;
                                    if (endDate.DayOfWeek == DayOfWeek.Tuesday)
                                        weekOffset = lampt - 2;
                                    if (endDate.DayOfWeek == DayOfWeek.Wednesday)
                                        weekOffset = lampt - 3;
                                    if (endDate.DayOfWeek == DayOfWeek.Thursday)
                                        weekOffset = lampt - 4;
                                    if (endDate.DayOfWeek == DayOfWeek.Friday)
                                        weekOffset = lampt - 5;
                                    if (endDate.DayOfWeek == DayOfWeek.Saturday)
                                        weekOffset = lampt - 6;
                                    if (endDate.DayOfWeek == DayOfWeek.Sunday)
                                        weekOffset = lampt;
                                    // presentSD is added after the weekday step, and the result is
                                    // checked against the window again, because the step can cross
                                    // either end of it.
                                    endDate = endDate.AddDays(weekOffset);
                                    endDate = endDate.AddDays(presentSD);
                                    dt.StrToDtType(endDate.ToString(GlobalFunction.OptLongDateFormat));
                                    if ((firstdate.CompareTo(endDate) <= 0) && (lastdate.CompareTo(endDate) >= 0))
                                    {
                                        str = dt.DateToStr();
                                        strDate.Add((object)count, (object)str);
                                        ++count;
                                    }
                                }
                            }
                        }
                        if ( dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            CapResetMaps();
                        }
                    }
                    else if (eventCat == 6)
                    {
                        dt.StrToDtType(firstdate.ToString(GlobalFunction.OptLongDateFormat));
                        flgs = new string[] { "" };
                        presentSD = 0;
                        aySt = 'L';
                        // lampt keeps the current global ayanamsa index so it can be written back
                        // once this branch finishes. The global value is changed just below and
                        // stays changed until then.
                        lampt = GlobalFunction.OptAyanamsaIndex;
                        qury = "select category, tithi, karaNa, ayanaeqNP, ayanaeqNV, solarDay, lunarDay, inLunarMonth, lunarMonthLength, lunarMonthNumeric, occurrenceOffset, subtractOnOccurrence, startOccurrenceOffsetNBD, nextOccurrenceOffsetN, occurrenceMeans from pd_Special where sln = " + eventID + " ;";
                        dt2.Rows.Clear();
                        dt2 = DBModule.GetDataTable(qury, "PanchangDB", true);
                        if (dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            strCorr = dt2.Rows[0]["ayanaeqNV"].ToString();
                            flgSs = strCorr.Split(new string[] { flgTmT }, StringSplitOptions.None);
                            CapSetMaps(flgSs[2], flgSs[3], flgSs[4]);
                        }

                        if (dt2.Rows[0]["solarDay"].ToString() != string.Empty)
                        {
                            string tempStr = dt2.Rows[0]["solarDay"].ToString();
                            flgs = tempStr.Split(',');
                        }
                        // Empty elements are skipped here, unlike in the other branches. Element 3
                        // is presentSD, and element 4 is a single character that chooses the
                        // ayanamsa, with 'L' as the default; a longer text makes Convert.ToChar
                        // throw.
                        if (flgs.Length > 0 && flgs[0] != string.Empty)
                        {
                            if (flgs.Length > 3 && flgs[3] != string.Empty)
                                presentSD = Convert.ToInt32(flgs[3]);
                            if (flgs.Length > 4 && flgs[4] != string.Empty)
                                aySt = Convert.ToChar(flgs[4]);
                        }
                        // Both the index and its character are set globally before NextPhaseDate
                        // is called.
                        GlobalFunction.OptAyanamsaIndex = Convert.ToByte(ast.GetAyanamsaIndex(aySt));
                        GlobalFunction.OptAyanamsaName = aySt;
                        // eventTime is a day number. dt is set from its SunRise, and the window
                        // below is built for that day.
                        eventTime = Convert.ToDouble(NextPhaseDate(firstdate, lastdate, Convert.ToInt32(dt2.Rows[0]["ayanaeqNP"])));
                        ala = ast.SunRise(eventTime);
                        dt.NumToDateType(ala);
                        if ((flgs.Length > 0) && flgs[0] != string.Empty)
                        {
                            ala = ast.SunRise(ast.Days(dt, loc));
                            opTime = ala;
                            baTime = ast.SunRise(ala + 1.5);
                            PreviousSolarDate = ast.SunSet(ast.Days(dt, loc));
                            arTime = PreviousSolarDate;
                            avTime = ast.SunSet(PreviousSolarDate + 1);
                            // The units are built as in the other branches: a 12.5-hour day gives
                            // 50-minute daytime units and an 11.5-hour night gives 46-minute night
                            // units.
                            opBaTime = (ast.TimeNum(arTime) - ast.TimeNum(opTime)) / 15 / 24;
                            opArTime = (ast.TimeNum(opTime) - ast.TimeNum(arTime) + 24) / 15 / 24;
                            baAvTime = (ast.TimeNum(avTime) - ast.TimeNum(baTime)) / 15 / 24;
                            avArTime = (ast.TimeNum(baTime) - ast.TimeNum(avTime) + 24) / 15 / 24;
                            opTmTm = ala;
                            if (flgs[0] == "D1")
                            {
                                baTmTm = ast.SunRise(opTmTm + 1.5);
                            }
                            else if (flgs[0] == "AV")
                            {
                                baTmTm = ast.SunSet(opTmTm + 1);
                            }
                            else if (flgs[0] == "12")
                            {
                                opTmTm = ala + 0.5 - loc.NumToHours(ala) / 24;
                                baTmTm = opTmTm + 1;
                            }
                            else if (flgs[0] == "D2")
                            {
                                opTmTm = ala + 1 - loc.NumToHours(ala) / 24;
                                baTmTm = opTmTm + 1;
                            }
                            else if (flgs[0] == "MR")
                            {
                                mtrs = ast.MoonRise(dt);
                                opTmTm = ast.Days(dt, mtrs);
                                toDate.NumToDateType(opTmTm + 1);
                                mtrs = ast.MoonRise(toDate);
                                baTmTm = ast.Days(toDate, mtrs);
                            }
                            else if (flgs[0] == "T1")
                            {
                                opTmTm = ast.SunRise(ala + 1.5);
                            }
                            else if (flgs[0] == "c4")
                            {
                                opTmTm = opTime + (3 * opBaTime);
                                baTmTm = baTime;
                            }
                            else if (flgs[0] == "c5")
                            {
                                opTmTm = opTime + (6 * opBaTime);
                                baTmTm = baTime + (3 * baAvTime);
                            }
                            else if (flgs[0] == "c6")
                            {
                                opTmTm = opTime + (9 * opBaTime);
                                baTmTm = baTime + (6 * baAvTime);
                            }
                            else if (flgs[0] == "c7")
                            {
                                opTmTm = opTime + (12 * opBaTime);
                                baTmTm = baTime + (9 * baAvTime);
                            }
                            else if (flgs[0] == "c8")
                            {
                                opTmTm = opTime + (15 * opBaTime);
                                baTmTm = baTime + (12 * baAvTime);
                            }
                            else if (flgs[0] == "c7e")
                            {
                                opTmTm = arTime + (3 * opArTime);
                                baTmTm = avTime;
                            }
                            else if (flgs[0] == "c6e")
                            {
                                opTmTm = arTime + (6 * opArTime);
                                baTmTm = avTime + (3 * avArTime);
                            }
                            else if (flgs[0] == "c5e")
                            {
                                opTmTm = arTime + (9 * opArTime);
                                baTmTm = avTime + (6 * avArTime);
                            }
                            else if (flgs[0] == "c4e")
                            {
                                opTmTm = arTime + (12 * opArTime);
                                baTmTm = avTime + (9 * avArTime);
                            }
                            else if (flgs[0] == "c3e")
                            {
                                opTmTm = arTime + (15 * opArTime);
                                baTmTm = avTime + (12 * avArTime);
                            }
                            else if (flgs[0] == "AK")
                            {
                                opTmTm = opTime + (8 * opBaTime);
                                baTmTm = baTime + (7 * baAvTime);
                            }
                            else if (flgs[0] == "kA")
                            {
                                opTmTm = arTime + (8 * opArTime);
                                baTmTm = avTime + (7 * avArTime);
                            }
                            else if (flgs[0].Contains("+"))
                            {
                                if (!flgs[0].EndsWith("24"))
                                {
                                    splitaval = flgs[0].Split('+');
                                    opTmTm = ala + (Convert.ToDouble(Convert.ToDouble(splitaval[1]) * 0.4) / 24);
                                    baTmTm = opTmTm + 1;
                                }
                                else if (flgs[0].StartsWith("op"))
                                {
                                    splitaval = flgs[0].Split('+');
                                    splitaval = splitaval[1].Split(' ');
                                    opTmTm = opTime + (Convert.ToDouble(splitaval[0]) * opBaTime);
                                    baTmTm = baTime + (Convert.ToDouble(splitaval[0]) * baAvTime);
                                }
                                else if (flgs[0].StartsWith("ar"))
                                {
                                    splitaval = flgs[0].Split('+');
                                    splitaval = splitaval[1].Split(' ');
                                    opTmTm = arTime + (Convert.ToDouble(splitaval[0]) * opArTime);
                                    baTmTm = avTime + (Convert.ToDouble(splitaval[0]) * avArTime);
                                }
                            }
                        }
                        else
                        {
                            opTmTm = ast.SunRise(ast.Days(dt, loc));
                            baTmTm = ast.SunRise(opTmTm + 1.5);
                        }
                        // If the window opens after eventTime, the day is dt + presentSD;
                        // otherwise it is the next day + presentSD. Only opTmTm is compared here,
                        // so baTmTm does not affect the result of this branch.
                        if (opTmTm > eventTime)
                        {
                            datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                            datefirst = datefirst.AddDays(presentSD);
                            dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                            if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                            {
                                str = dt.DateToStr();
                                strDate.Add((object)count, (object)str);
                                ++count;
                            }
                        }
                        else
                        {
                            datefirst = new DateTime(dt.Year, dt.Month, dt.Day);
                            datefirst = datefirst.AddDays(1);
                            datefirst = datefirst.AddDays(presentSD);
                            dt.StrToDtType(datefirst.ToString(GlobalFunction.OptLongDateFormat));
                            if ((firstdate.CompareTo(datefirst) <= 0) && (lastdate.CompareTo(datefirst) >= 0))
                            {
                                str = dt.DateToStr();
                                strDate.Add((object)count, (object)str);
                                ++count;
                            }
                        }
                        // Pairs with the CapSetMaps call made at the start of this branch.
                        if ( dt2.Rows[0]["ayanaeqNV"].ToString() != string.Empty)
                        {
                            CapResetMaps();
                        }
                        // Writes back the saved index and derives the name from it with
                        // GetAyanamsaChar, so when this branch completes the two global settings
                        // match each other again.
                        GlobalFunction.OptAyanamsaIndex = Convert.ToByte(lampt);
                        GlobalFunction.OptAyanamsaName = Astronomy.GetAyanamsaChar(GlobalFunction.OptAyanamsaIndex);
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached after a normal finish or through the catch. In either case count is 0 or 1,
            // and it equals the number of entries in strDate.
            return count;
        }
    }

}
