/*
 * Works out festival events for one festival group over a day, a month or a year.
 * PanchangGroupWise first checks the day's sunrise against two sunrises computed from database
 * scalars, and returns 0 if it falls outside them. It then loads sub-events and swaps the shared
 * ClusterIds field to the group id. Next it builds a date window padded by two days on each side,
 * fills the phase data for that window and hands the range to FindEvents, then restores
 * ClusterIds. NextPhaseDate separately scans transit results between two dates for the first entry
 * in a given 30-unit band.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;



namespace DallaRa
{
    /// <summary>
    /// Class Panchang
    /// </summary>
    public partial class Panchang
    {

        /// <summary>
        /// Function to get panchang definition based on the festival type provided through festival group
        /// </summary>
        /// <param name="piday">Date based on which Panchang details has to be calculated</param>
        /// <param name="PanchangFestivals">Festival event group</param>
        /// <param name="pMonthYearFlag">0 - for single day calculation, 1 - for monthly calculations and 2 - for yearly calculations</param>
        /// <param name="groupID">Id of the festivalevent group</param>
        /// <param name="strFestival">Festival names retrieved for the given festival group</param>
        /// <param name="strDate">Hashtable value with date parts for which festival names are derived(For panchangflag = 1 and 2)</param>
        /// <param name="strFestivalEventVal">Hastable values with unique festival event numbers</param>
        /// <param name="langcode">the selected language</param>
        /// <returns>Result of the panchang calculation, 0 when nothing was calculated</returns>
        public int PanchangGroupWise(DtType piday, string PanchangFestivals, byte pMonthYearFlag, int groupID, out Hashtable strFestival, out Hashtable strDate, out Hashtable strFestivalEventVal, byte langcode)
        {
            string strtmp = string.Empty;
            // The outputs are assigned fresh tables up front, so callers get empty hashtables when
            // the method returns early.
            strFestival = new Hashtable();
            strDate = new Hashtable();
            strFestivalEventVal = new Hashtable();
            // Replaces the shared alj table on every call; its column names come from resources
            // and its types are fixed here.
            alj = new DataTable();
            int iResult = 0;
            TmType tTime;
            Astronomy t;

            double SRise;
            double SRNextDay, SAPNextDay;



            DataColumnCollection PFColumn = alj.Columns;
            PFColumn.AddRange(new DataColumn[] {
		new DataColumn(Resources.Panchang_PanchangGroupWise_Strings1, typeof(int)),
		new DataColumn(Resources.Panchang_PanchangGroupWise_Strings2, typeof(string)),
		new DataColumn(Resources.Panchang_PanchangGroupWise_Strings3, typeof(int)),
		new DataColumn(Resources.Panchang_PanchangGroupWise_Strings4, typeof(int)),
		new DataColumn(Resources.Panchang_PanchangGroupWise_Strings5, typeof(int)),
		new DataColumn(Resources.Panchang_PanchangGroupWise_Strings6, typeof(string)),
		new DataColumn(Resources.Panchang_PanchangGroupWise_Strings7, typeof(string))
			});
            try
            {
                tTime = new TmType();
                // Midnight is used so that Days gives the start of the requested day for the
                // sunrise calculation.
                tTime.StrToTmType("0:0:0");
                t = new Astronomy();
                SRise = t.SunRise(t.Days(piday, tTime));

                strtmp = c.wg(1246010182);
                SRNextDay = Convert.ToDouble(DBModule.GetExecuteScalar(strtmp, c.wg(1246011275), true));
                SRNextDay = t.SunRise(SRNextDay);
                // The day's sunrise must not fall before the sunrise derived from the first stored
                // value; otherwise the method returns 0 without calculating events.
                if (SRise < SRNextDay)
                {
                    return iResult;
                }

                strtmp = c.wg(1246010236);
                SAPNextDay = Convert.ToDouble(DBModule.GetExecuteScalar(strtmp, c.wg(1246011275), true));
                SAPNextDay = t.SunRise(SAPNextDay);
                // Likewise the day's sunrise must not fall after the sunrise derived from the
                // second stored value.
                if (SRise > SAPNextDay)
                {
                    return iResult;
                }


                FillSubEvents(PanchangFestivals, langcode);
                string clusters = ClusterIds; //FillSubEvents' cluster list, which it does not set again while its rules are cached
                // ClusterIds is narrowed to this group for FindEvents and set back to the saved
                // list afterwards.
                ClusterIds = groupID.ToString();
                DtType Date1 = new DtType(), Date2 = new DtType(), Date3 = new DtType();
                DateTime PanchangDate = new DateTime();
                DateTime MinDate = new DateTime();
                DateTime MaxDate = new DateTime();
                // The same two limit values are set in NextPhaseDate, with Lmt1 always 2000 below
                // Lmt.
                GlobalFunction.Lmt = 12964;
                GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;

                Date1.Day = piday.Day;
                // Monthly and yearly runs always start on day 1 of piday's month, whatever day was
                // passed.
                if (pMonthYearFlag >= 1) Date1.Day = 1;
                Date1.Month = piday.Month;
                Date1.Year = piday.Year;
                PanchangDate = new DateTime(Date1.Year, Date1.Month, Date1.Day);
                // MinDate pads the start by two days. For a monthly run from day 17, it is two
                // days before the 1st of that month.
                MinDate = PanchangDate.AddDays(-2);
                PanchangDate = new DateTime(Date1.Year, Date1.Month, Date1.Day);
                if (pMonthYearFlag == 1)
                {
                    PanchangDate = PanchangDate.AddMonths(1);
                }
                else if (pMonthYearFlag == 2)
                {
                    PanchangDate = PanchangDate.AddYears(1);
                }
                // MaxDate pads the exclusive end by two days: the 1st of the next month for flag
                // 1, the same day next year for flag 2, or the day itself for flag 0.
                MaxDate = PanchangDate.AddDays(2);
                DateTime StartDate = new DateTime(Date1.Year, Date1.Month, Date1.Day);
                if (pMonthYearFlag == 1)
                {
                    // For a monthly run the end becomes inclusive: the 1st of the next month minus
                    // one day gives the month's last day.
                    PanchangDate = new DateTime(Date1.Year, Date1.Month, Date1.Day);
                    PanchangDate = PanchangDate.AddMonths(1);
                    PanchangDate = PanchangDate.AddDays(-1);
                }
                else if (pMonthYearFlag == 2)
                {
                    PanchangDate = new DateTime(Date1.Year, Date1.Month, Date1.Day);
                    PanchangDate = PanchangDate.AddYears(1);
                }
                // The padded window is copied into DtType form because FillBinaryData takes that
                // type.
                Date2.Day = MinDate.Day;
                Date2.Month = MinDate.Month;
                Date2.Year = MinDate.Year;
                Date3.Day = MaxDate.Day;
                Date3.Month = MaxDate.Month;
                Date3.Year = MaxDate.Year;
                //Find solar and lunar phases
                FillBinaryData(Date2, Date3);
                // FindEvents gets both the padded window (MinDate..MaxDate) and the reporting
                // range (StartDate..PanchangDate), and fills all three output tables.
                iResult = FindEvents(ref piday, out strFestival, out strDate, out strFestivalEventVal, langcode, ref Date2, MinDate, MaxDate, StartDate, PanchangDate);
                ClusterIds = clusters;
            }
            catch (Exception)
            {
            }
            return iResult;
        }

        /// <summary>
        /// Get next date for the given phase
        /// </summary>
        /// <param name="d">Start date of the search</param>
        /// <param name="e">End date of the search</param>
        /// <param name="n">Phase number</param>
        /// <returns></returns>
        private double NextPhaseDate(DateTime d, DateTime e, int n)
        {

            byte timeflag = 1;
            Astronomy t = new Astronomy();

            // TOB from the active set supplies the time of day, because the formatted dates below
            // keep only the day, month and year.
            TmType ltime = GlobalFunction.ActiveSet.TOB;
            GlobalFunction.Lmt = 12964;
            GlobalFunction.Lmt1 = GlobalFunction.Lmt - 2000;
            DtType dt1;
            dt1 = new DtType();
            dt1.StrToDtType(d.ToString("d/M/yyyy"));
            double LHS = t.Days(dt1, ltime);
            DtType dt2;
            dt2 = new DtType();
            dt2.StrToDtType(e.ToString("d/M/yyyy"));
            double RHS = t.Days(dt2, ltime);
            int SizEphem = 12;
            Hashtable hsHashDate = new Hashtable();
            Hashtable hsHashEvent = new Hashtable();
            Hashtable hsHashPadas = new Hashtable();
            Hashtable hsHashNak = new Hashtable();
            double dVal = 0;
            // The returned count replaces the initial 12 and bounds the loop over the three
            // parallel tables, which share integer keys.
            SizEphem = CalcPlanetTransits(timeflag, RHS, LHS, out hsHashDate, out hsHashNak, out hsHashPadas, false, 0);
            for (int iTemp = 0; iTemp < SizEphem; iTemp++)
            {
                if (timeflag < 8 || timeflag > 9)
                {
                    if (Convert.ToInt32(hsHashPadas[iTemp]) == 0)
                    {
                        // When the pada entry is 0, the value is nudged down so an exact boundary
                        // falls into the lower band. For example, 60.0 becomes 59.9999, which
                        // gives band 1 instead of 2.
                        hsHashNak[iTemp] = Convert.ToDouble(hsHashNak[iTemp]) - 0.0001;
                    }
                }
                // Dividing by 30 and flooring gives the band index; 0 to 11 covers values from 0
                // up to 360.
                hsHashEvent[iTemp] = Convert.ToByte(Math.Floor(Convert.ToDouble(hsHashNak[iTemp]) / 30));
                // n is one-based, so n = 3 matches band 2, the values from 60 up to 90.
                if (Convert.ToInt32(hsHashEvent[iTemp]) == n - 1)
                {
                    dVal = Convert.ToDouble(hsHashDate[iTemp]);
                    break;
                }
            }
            // Returns 0 when no entry in the range reaches the requested band.
            return dVal;
        }



    }


}
