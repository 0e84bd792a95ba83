namespace DallaRa
{
    /// <summary>
    /// Strings of the festival engine of Panchang (src/PanchangFestivalEngine.cs), whose values were lost.
    /// Column names agree with the tables Panchang builds: the results (alj, PanchangMonthWise), the transitions
    /// (DTBinaryFile, FillBinaryData) and the festival rules (alb, FillSubEvents). The keywords of xReplaceableData
    /// (the time window a festival is judged in) are those PanchangFestivalWise spells out.
    /// </summary>
    internal static class Micro
    {
        //Separators and formats
        internal const string aj = ",";
        /// <summary>
        /// cs has the same value as aj, so text split or joined on either uses the same comma.
        /// </summary>
        internal const string cs = ",";
        /// <summary>
        /// This is the same day-first pattern frmhlp.DateFormat returns, so text made with either
        /// reads back in day/month/year order.
        /// </summary>
        internal const string cd = "dd/MM/yyyy";
        /// <summary>
        /// Pads day and month to two digits and the year to four, e.g. 7 becomes "07" and 812
        /// becomes "0812", matching the widths of cd.
        /// </summary>
        internal const string bv1 = "{0:00}/{1:00}/{2:0000}";

        //Columns of the results table alj, its filter and order
        internal const string al = "FDATE";
        internal const string am = "FEVENTFLAGS";
        internal const string ak = "NDAYINMONTH";
        internal const string al1 = "NMONTH";
        internal const string am1 = "NYEAR";
        internal const string an = "SEVENTDATE";
        internal const string ao = "SDAY";
        /// <summary>
        /// This is only a prefix; the year is appended to finish the filter.
        /// </summary>
        internal const string by1 = "NYEAR >= ";
        /// <summary>
        /// Sorts by year, then month, then day, so rows come out in calendar order.
        /// </summary>
        internal const string bx1 = "NYEAR, NMONTH, NDAYINMONTH";

        //Filters and order on the transitions table DTBinaryFile: month NMAS, tithi NPAKSHI, sequence rDay, end rValue
        internal const string aq = "NMAS = ";
        /// <summary>
        /// The leading space lets this follow a number already appended after aq.
        /// </summary>
        internal const string ar = " AND NPAKSHI = ";
        /// <summary>
        /// The parentheses keep the OR together; in DataTable expressions AND binds tighter than
        /// OR, so without them NPAKSHI would restrict only the second month.
        /// </summary>
        internal const string aq1 = "(NMAS = ";
        internal const string @as = " OR NMAS = ";
        internal const string at = ") AND NPAKSHI = ";
        internal const string be = "NPAKSHI = ";
        internal const string bg = "rDay = ";
        internal const string bf = "rDay";
        /// <summary>
        /// cc and g4 begin with " AND " and extend a filter already built, while bg and bf1 start
        /// one.
        /// </summary>
        internal const string cc = " AND rDay > ";
        internal const string bf1 = "rValue > ";
        internal const string g4 = " AND rValue > ";

        //Filter and order on the festival rules alb: the cluster id
        internal const string gc = "CL_MONTH_ID = ";
        /// <summary>
        /// Sort column for the rules picked by the gc filter.
        /// </summary>
        internal const string da = "CL_DAY_ID";

        //Keywords of xReplaceableData
        internal const string bh = "D1";
        internal const string bi = "AV";
        internal const string bj = "12";
        internal const string bk = "D2";
        internal const string bl = "MR";
        internal const string bo = "c4";
        internal const string bp = "c5";
        internal const string bq = "c6";
        internal const string br = "c7";
        internal const string bs = "c8";
        internal const string bt = "c7e";
        internal const string bu = "c6e";
        internal const string bv = "c5e";
        internal const string bw = "c4e";
        internal const string bx = "c3e";
        internal const string by = "AK";
        internal const string bz = "kA";
        internal const string cb = "24";
        internal const string cn = "op";
        internal const string co = "ar";
        internal const string cp = "T1";
        internal const string cq = "Px";
        internal const string cr = "PJ";
    }

    /// <summary>Column names of the results table of PanchangGroupWise (the same as PanchangMonthWise's)</summary>
    internal static class Resources
    {
        /// <summary>
        /// These are bound to Micro's values at compile time, so renaming a column in Micro renames
        /// it here too.
        /// </summary>
        internal const string Panchang_PanchangGroupWise_Strings1 = Micro.al;
        internal const string Panchang_PanchangGroupWise_Strings2 = Micro.am;
        internal const string Panchang_PanchangGroupWise_Strings3 = Micro.ak;
        internal const string Panchang_PanchangGroupWise_Strings4 = Micro.al1;
        internal const string Panchang_PanchangGroupWise_Strings5 = Micro.am1;
        internal const string Panchang_PanchangGroupWise_Strings6 = Micro.an;
        internal const string Panchang_PanchangGroupWise_Strings7 = Micro.ao;
    }

    internal static class frmhlp
    {
        /// <summary>Date format; the dates made with it are read back by DtType.StrToDtType (day/month/year)</summary>
        internal static string DateFormat(int index)
        {
            // index is never read; every caller gets the same day-first pattern as Micro.cd.
            return "dd/MM/yyyy";
        }
    }
}
