/*
 * Builds an annual chart from the birth chart in GlobalFunction.MaleSet and derives tables from it
 * for display and prediction lookup. It works out the annual date and time, writes them into
 * GlobalFunction.VarshPhalSet and recomputes that set through Astronomy.SetAstroData. It then
 * derives friendship grids, five-part and twelve-part strength scores, divisional placements, a
 * year lord, fifty derived points with times, a yoga matrix with prediction numbers, and monthly
 * start and end times. Most public methods first call VarshphalInit, which refreshes BirthRasi and
 * VarshRasi and recomputes the derived body at index 10; the later indexing depends on that
 * refresh. The private yoga helpers pass data to each other through shared fields such as Planet1,
 * Planet2, SavedPlanet1, SavedPlanet2, LoopPlanet and the flag bytes, so the order of calls
 * decides their results.
 */
namespace DallaRa
{
    using System;
    using System.Drawing;

    public class VarshPhal
    {
        #region "PLANETS"
        /// <summary>
        /// One flag per result slot filled by SetAryYoga: slots 0 and 1 come from matrix rows 1 and
        /// 2, slots 2 to 8 from row 3, slots 10 to 16 from row 4, and slots 18 to 29 from rows 5 to
        /// 16, one slot per row. The constructor allocates this array again.
        /// </summary>
        short[] VarshPhalYogaFormed = new short[30];
        /// <summary>
        /// Indexed by a 0-based sign index 0 to 11, it gives a body index from 1 to 7. That result
        /// is then used to index PlanetDegree, VarshRasi, PlanetRasi or the strength sums, so every
        /// entry must stay inside those arrays.
        /// </summary>
        byte[] RasiLords = new byte[] { 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };
        /// <summary>
        /// Per result slot there are four entries: [0] and [1] hold the two bodies of the pair, and
        /// [2] and [3] hold a third body or a code, depending on the yoga row that produced the
        /// slot.
        /// </summary>
        short[][] VarshPhalYogaPlanet;
        /// <summary>
        /// Two display codes per slot. SetAryYoga sets them for the Radda, Duphali, Dutthotha and
        /// Tambira slots, from retrograde state or dignity.
        /// </summary>
        short[][] VarshPhalYogaPosition;
        short[][] VarshPhalYogaRasi;
        short[] VarshPhalYogaPredNo;
        double[][] VarshPhalYogaDeg;
        /// <summary>
        /// 0-based sign index of each of the 13 birth-chart bodies, and VarshRasi below holds the
        /// same for the annual chart. VarshphalInit refreshes both, and every table method indexes
        /// them, so they are stale until that has run.
        /// </summary>
        byte[] BirthRasi;
        byte[] VarshRasi;
        /// <summary>
        /// Inputs SBH, SAR and SGR, with output SHI, used by setPoints. CallVarshSahams loads them
        /// before each call. SGR is not always reassigned, so a point can reuse the SGR left over
        /// from the point computed before it.
        /// </summary>
        double SBH;
        double SAR;
        double SGR;
        double SHI;
        /// <summary>
        /// Working values for CalcRasiRiseTime. dEnd_of_day goes in as a day offset and comes back
        /// moved by dEndOfDayAdjust/24. dDayAdjust is the day-of-year count set in CallVarshSahams.
        /// </summary>
        double dEnd_of_day;
        double dEndOfDayAdjust;
        double dDayAdjust;
        /// <summary>
        /// CheckAspect sets this to the sign distance in degrees, and CheckOrb then overwrites it
        /// with the gap in degrees within the sign. SetIthasala reads the CheckOrb value, so
        /// CheckOrb must run between those two.
        /// </summary>
        double AspectAngle;
        /// <summary>
        /// 1 when the annual time lies between sunrise and sunset, otherwise 0. setPoints swaps SBH
        /// and SAR when it is 0. CallVarshSahams often forces it to 1 for a single point and
        /// restores it afterwards.
        /// </summary>
        byte DayBirth;
        byte RasiDiff;
        /// <summary>
        /// Start of a sign in degrees (sign index × 30), passed to CalcRasiRiseTime through this
        /// field rather than as a parameter.
        /// </summary>
        short VPKplusS1;
        /// <summary>
        /// Annual date with its year reduced by GlobalFunction.abo. CalcRasiRiseTime adds abo back
        /// before it uses the year.
        /// </summary>
        DtType VarshPhalDate;
        /// <summary>
        /// Per-body copies for indexes 0 to 12, filled by FillVarshYoga: the 0-based sign, the
        /// degree within the sign, and the retrograde flag. PlanetDignity gets values only for
        /// indexes 0 to 9, which come from Teva.CalcPlacement.
        /// </summary>
        short[] PlanetRasi;
        short[] PlanetRetro;
        short[] PlanetDignity;
        double[] PlanetDeg;
        /// <summary>
        /// Yoga working grid with 17 rows of 8 columns. The row selects the yoga test (1 to 16) and
        /// the column is the body 1 to 7 whose pairing set the value. A value can be a flag, a
        /// partner body number, or a code from 1 to 13, depending on the row.
        /// </summary>
        internal short[][] VarshPhalYogaMatrix;
        /// <summary>
        /// Scratch registers shared by the yoga helpers. Each helper reads Planet1 and Planet2 as
        /// its pair, saves them in SavedPlanet1 and SavedPlanet2, and restores them on most exit
        /// paths. CheckAspect, CheckOrb and CheckSpeed report through the flag bytes.
        /// </summary>
        byte Rasilord;
        byte AspectFlag;
        byte OrbFlag;
        byte ApplyFlag;
        byte GoodAspectFlag;
        byte SearchFlag;
        byte PredictionNo;
        short SpeedIdx;
        short Planet1;
        short Planet2;
        short SavedPlanet2;
        short SavedPlanet1;
        short LoopPlanet;
        short Planet1Fast;
        short Planet2Fast;
        short ResultPlanet;
        short FoundFlag;

        #endregion
        public bool FillVarshYogaFlag;
        /// <summary>
        /// Month offset: 0 after SetVarshphalDateTime, pMonthNo after CallMonthlyPrediction.
        /// VarshphalInit adds 2.5 degrees per unit to the index-10 degree, so month 4 shifts it by
        /// 10 degrees.
        /// </summary>
        int dMth;
        public VarshPhal()
        {
            // The per-slot arrays are sized 4, 2, 2 and 2 below, and the per-body arrays 13, which
            // matches the index ranges that FillVarshYoga and SetAryYoga use.
            VarshPhalYogaFormed = new short[30];
            VarshPhalYogaPlanet = new short[30][];
            VarshPhalYogaRasi = new short[30][];
            VarshPhalYogaPosition = new short[30][];
            VarshPhalYogaPredNo = new short[30];
            VarshPhalYogaDeg = new double[30][];
            BirthRasi = new byte[13];
            VarshRasi = new byte[13];
            PlanetRasi = new short[13];
            PlanetDeg = new double[13];
            PlanetRetro = new short[13];
            PlanetDignity = new short[13];
            for (byte i = 0; i < 30; i++)
            {
                VarshPhalYogaPlanet[i] = new short[4];
                VarshPhalYogaPosition[i] = new short[2];
                VarshPhalYogaRasi[i] = new short[2];
                VarshPhalYogaDeg[i] = new double[2];
            }
            // Row 0 and column 0 are allocated but are not written by the yoga tests, which use
            // rows 1 to 16 and columns 1 to 7.
            VarshPhalYogaMatrix = new short[17][];
            for (byte i = 0; i < 17; i++)
            {
                VarshPhalYogaMatrix[i] = new short[8];
            }
        }

        /// <summary>
        /// Sets the annual chart's date and time and recomputes VarshPhalSet, but only when
        /// CurrentVarshYear differs from PrevVarshYear; otherwise it just makes VarshPhalSet
        /// active. Either way it ends with VarshphalInit. Any exception, including an unknown
        /// method code, is caught here, so the year is not recorded and the next call tries again.
        /// </summary>
        public void SetVarshphalDateTime()
        {
            try
            {
                Astronomy objAstro = new Astronomy();
                if (GlobalFunction.CurrentVarshYear != GlobalFunction.PrevVarshYear)
                {
                    double lVarshaAvadhi, lRefDays, lVarshaDegree, lDegreeBalance, lNewdays;
                    Int16 iCounter;

                    // The birth set must be computed first, because the code below reads
                    // MaleSet.DayNum and MaleSet.DOB, and VarshphalInit reads
                    // MaleSet.PlanetDegree.
                    if (GlobalFunction.MaleSet.PlanetDegreeCalcFlag == false)
                    {
                        GlobalFunction.ActiveSet = null;
                        GlobalFunction.ActiveSet = GlobalFunction.MaleSet;
                        objAstro.SetAstroData();

                        GlobalFunction.ActiveSet = null;
                        GlobalFunction.ActiveSet = GlobalFunction.VarshPhalSet;
                    }
                    GlobalFunction.ActiveSet = GlobalFunction.VarshPhalSet;

                    // Clearing the flag before SetAstroData makes the annual set be recalculated,
                    // not reused.
                    GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = false;
                    objAstro.SetAstroData();

                    #region "Calc Varsha Avadhi"
                    // OptVarshphalMethod picks the year length in days. Only codes 0 to 3 are
                    // accepted; any other code throws, and the catch below ends the whole update.
                    switch (GlobalFunction.VarshPhalSet.OptVarshphalMethod)
                    {
                        case 0:
                            lVarshaAvadhi = 365.25875;
                            break;
                        case 1:
                            lVarshaAvadhi = 365.242193;
                            break;
                        case 2:
                            lVarshaAvadhi = 365.256363;
                            break;
                        case 3:
                            lVarshaAvadhi = 365.25;
                            break;
                        default:
                            throw new Exception("Invalid Varshaphal Method");
                    }
                    GlobalFunction.Lmt1 = 10964;
                    double lVarshaDays = GlobalFunction.MaleSet.DayNum;
                    // First estimate of the annual moment: years elapsed times the year length,
                    // added to the birth day number. For example, birth in 1990, prediction in
                    // 2024 and method 3 give 34 × 365.25 = 12418.5 days after DayNum.
                    lRefDays = (GlobalFunction.VarshPhalSet.OptPredictionYear - GlobalFunction.MaleSet.DOB.Year) * lVarshaAvadhi + lVarshaDays;

                    // Method 3 refines the estimate by searching for the day on which
                    // CalcDegree(1, …) matches its value at birth. The ayanamsa is set from the
                    // unrefined day number.
                    if (GlobalFunction.VarshPhalSet.OptVarshphalMethod == 3)
                    {
                        #region "Calc Degree"
                        lVarshaAvadhi = 365.25;
                        lVarshaDegree = objAstro.CalcDegree(1, lVarshaDays);
                        if (GlobalFunction.OptAyanamsaIndex > 0)
                        {
                            GlobalFunction.VarshPhalSet.Dayan = objAstro.GetCustomAyanamsa(lRefDays, GlobalFunction.OptAyanamsaIndex);
                        }
                        else
                        {
                            GlobalFunction.VarshPhalSet.Dayan = objAstro.GetAyanamsa(lRefDays) + objAstro.GetNutation(lRefDays);
                        }
                        lDegreeBalance = Astronomy.yw(lVarshaDegree - objAstro.CalcDegree(1, lRefDays) + 180, 360) - 180;
                        // First correction at the full rate of 360 degrees per year length. The
                        // loop below then takes half-steps (divide by 720).
                        lNewdays = lRefDays + lDegreeBalance * lVarshaAvadhi / 360;
                        iCounter = 0;
                        // Stops when the remaining difference is at most 0.0001 or after 50
                        // iterations. If neither limit is met, the last lNewdays is kept anyway.
                        // If the first difference is already small, the loop does not run, but the
                        // correction above still applies.
                        while ((Math.Abs(lDegreeBalance) > 0.0001) && (iCounter < 50))
                        {
                            iCounter++;
                            lDegreeBalance = lVarshaDegree - objAstro.CalcDegree(1, lNewdays);
                            // Brings the difference into -180 to 180 so that each step moves
                            // toward the nearer crossing and does not go round the circle.
                            if (lDegreeBalance > 180) lDegreeBalance -= 360;
                            if (lDegreeBalance < -180) lDegreeBalance += 360;
                            lNewdays += lDegreeBalance * lVarshaAvadhi / 720;
                        }
                        lRefDays = lNewdays;
                        #endregion
                    }

                    // The refined day number becomes the annual chart's date and time.
                    // SetAstroData then recomputes the set for that moment.
                    GlobalFunction.VarshPhalSet.DOB.NumToDateType(lRefDays);
                    GlobalFunction.VarshPhalSet.TOB.NumToTimeType(lRefDays);
                    GlobalFunction.VarshPhalSet.Name = "Varsha Phala for year " + GlobalFunction.VarshPhalSet.OptPredictionYear.ToString();
                    GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = false;
                    objAstro.SetAstroData();
                    // Recording the year makes later calls skip the recalculation until
                    // CurrentVarshYear changes.
                    GlobalFunction.PrevVarshYear = GlobalFunction.CurrentVarshYear;
                    // Resets the month offset left by CallMonthlyPrediction, so VarshphalInit puts
                    // the index-10 point back at its year-start position.
                    dMth = 0;
                    #endregion
                }
                else
                {
                    GlobalFunction.ActiveSet = null;
                    GlobalFunction.ActiveSet = GlobalFunction.VarshPhalSet;
                }
                VarshphalInit();
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Returns display arrays for the 13 bodies of the currently active set: 0-based sign,
        /// degree within the sign, quarter number (charan), 0-based nakshatra and placement codes.
        /// It then overwrites entry 10 from the annual set. The out values start as null or zero,
        /// so any failure leaves them that way.
        /// </summary>
        public void CallVarshPlanetDegreeCalc(out double[] pPlanetDeg, out byte[] pRasi, out byte[] pNakshatra, out byte[] pPlacement, out int[] pCharan, out int pAyanIndex, out double pAyanDeg)
        {
            pPlanetDeg = null;
            pRasi = null;
            pNakshatra = null;
            pPlacement = null;
            pCharan = null;
            pAyanIndex = 0;
            pAyanDeg = 0;
            try
            {
                Astronomy objAstro = new Astronomy();
                // AyanamsaValue is read in groups of three as year, month and day; items left over
                // when the length is not a multiple of three are dropped.
                DtType[] tAyanDate = new DtType[GlobalFunction.AyanamsaValue.Length / 3];
                for (byte i = 0; i < GlobalFunction.AyanamsaValue.Length / 3; i++)
                {
                    tAyanDate[i].Year = GlobalFunction.AyanamsaValue[(i * 3)];
                    tAyanDate[i].Month = GlobalFunction.AyanamsaValue[(i * 3) + 1];
                    tAyanDate[i].Day = GlobalFunction.AyanamsaValue[(i * 3) + 2];
                }
                int i1;
                int iUBound;
                byte[] lRasiLords = new byte[10];

                Teva objTeva = new Teva();
                objTeva.CalcPlacement(ref lRasiLords, GlobalFunction.ActiveSet.Rasi);

                iUBound = 12;

                pPlanetDeg = new double[13];
                pCharan = new int[13];
                pRasi = new byte[13];
                pNakshatra = new byte[13];
                // The caller receives the same lRasiLords array that Teva.CalcPlacement filled,
                // with 10 entries rather than 13.
                pPlacement = lRasiLords;
                pAyanIndex = 0;
                pAyanDeg = 0;

                for (i1 = 0; i1 <= iUBound; i1++)
                {
                    // The set stores 1-based Rasi and Nakshatra values; the outputs are 0-based.
                    pRasi[i1] = (byte)(GlobalFunction.ActiveSet.Rasi[i1] - 1);
                    pPlanetDeg[i1] = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[i1], 30);
                    // floor(degree × 3 / 10) goes up by one every 10/3 degrees, so each quarter
                    // spans 3°20′ before being reduced by Astronomy.yw and shifted to start at 1.
                    pCharan[i1] = (int)Astronomy.yw(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[i1] * 3 / 10), 4) + 1;
                    pNakshatra[i1] = (byte)(GlobalFunction.ActiveSet.Nakshatra[i1] - 1);
                }

                #region "Saha Calc"
                // ActiveSet is switched to VarshPhalSet so that VarshphalInit and
                // CalcRasiNakshatra refresh the annual index-10 entry, and it is then restored to
                // the set the arrays above came from.
                SetClass objSet = new SetClass();
                objSet = GlobalFunction.ActiveSet;
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = GlobalFunction.VarshPhalSet;
                VarshphalInit();
                objAstro.CalcRasiNakshatra();
                GlobalFunction.ActiveSet = null;
                GlobalFunction.ActiveSet = objSet;
                objSet = null;

                double temp1;
                i1 = 10;
                // Entry 10 takes its degree part from the birth chart's index-0 degree, but its
                // sign and nakshatra from the annual set after the refresh above.
                temp1 = Astronomy.yw(GlobalFunction.MaleSet.PlanetDegree[0], 30);
                pPlanetDeg[i1] = temp1;
                pRasi[i1] = (byte)(GlobalFunction.VarshPhalSet.Rasi[i1] - 1);
                pNakshatra[i1] = (byte)(GlobalFunction.VarshPhalSet.Nakshatra[i1] - 1);
                GlobalFunction.VarshPhalSet.NakshatraLord[10] = (byte)(Astronomy.nLord((int)Astronomy.yw(GlobalFunction.VarshPhalSet.Nakshatra[10] - 1, 9) + 1));
                #endregion
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Builds a 10×10 grid for bodies 0 to 9 from the annual signs. The distance from body i1's
        /// sign to body i2's sign selects a value from fr: 1, 2 or 3 off the diagonal, and 0 on it.
        /// It reads VarshRasi, so VarshphalInit must already have run.
        /// </summary>
        private void setFriendship(out byte[][] pData)
        {
            // fr[0] is 3, so two different bodies in the same sign get 3. Distances n and 12-n map
            // to the same value.
            byte[] fr = { 3, 2, 1, 3, 1, 2, 3, 2, 1, 3, 1, 2 };
            pData = new byte[10][];

            for (byte i1 = 0; i1 <= 9; i1++)
            {
                pData[i1] = new byte[10];
                for (byte i2 = 0; i2 <= 9; i2++)
                {
                    if (i1 == i2)
                    { pData[i1][i2] = 0; }
                    else
                    {
                        byte n1 = (byte)Astronomy.yw(VarshRasi[i2] - VarshRasi[i1], 12);
                        pData[i1][i2] = fr[n1];
                    }
                }
            }
        }

        /// <summary>
        /// Gives the friendship grid for bodies 1 to 7 only, shifted to 0-based rows and columns.
        /// The diagonal is 4 rather than 0, so pFriendship[0][1] comes from ismM[1][2] and
        /// pFriendship[0][0] is 4.
        /// </summary>
        public void CallVarshPhalFriendship(out byte[][] pFriendship)
        {
            byte i1 = 0;
            byte i2 = 0;

            VarshphalInit();
            byte[][] ismM;
            setFriendship(out ismM);
            pFriendship = new byte[7][];
            for (i1 = 0; i1 <= 6; i1++)
            {
                pFriendship[i1] = new byte[7];
                for (i2 = 0; i2 <= 6; i2++)
                {
                    if (i1 == i2)
                    { pFriendship[i1][i2] = 4; }
                    else
                    {
                        pFriendship[i1][i2] = ismM[i1 + 1][i2 + 1];
                    }
                }
            }
        }

        /// <summary>
        /// Fills a 6×8 float table of five strength parts for bodies 1 to 7 (columns 1 to 7). Each
        /// part turns the friendship value v from setFriendship into (4 - v) × weight, so v = 0
        /// (the body itself) scores highest and v = 3 scores lowest. Row 5 and column 0 are left at
        /// 0.
        /// </summary>
        public void CallVarshPhalPanchvargeeyaBala(out float[][] pPanchb)
        {
            pPanchb = null;
            try
            {
                byte i1, i2, SUMI, iX;
                byte[][] jhok, N;
                double deg;
                byte[][] lTotal;

                // For each sign, six bounds from 0 to 30 split the sign into five unequal spans. N
                // below gives, for the same sign and span, the body whose relation is scored in
                // row 2.
                jhok = new byte[12][] { new byte[6] { 0, 6, 12, 20, 25, 30 }, new byte[6] { 0, 8, 14, 22, 27, 30 }, new byte[6] { 0, 6, 12, 17, 24, 30 }, new byte[6] { 0, 7, 13, 19, 26, 30 }, new byte[6] { 0, 6, 11, 18, 24, 30 }, new byte[6] { 0, 7, 17, 21, 28, 30 }, new byte[6] { 0, 6, 14, 21, 28, 30 }, new byte[6] { 0, 7, 11, 19, 24, 30 }, new byte[6] { 0, 12, 17, 21, 26, 30 }, new byte[6] { 0, 7, 14, 22, 26, 30 }, new byte[6] { 0, 7, 13, 20, 25, 30 }, new byte[6] { 0, 12, 16, 19, 28, 30 } };

                N = new byte[12][] { new byte[5] { 5, 6, 4, 3, 7 }, new byte[5] { 6, 4, 5, 7, 3 }, new byte[5] { 4, 6, 5, 3, 7 }, new byte[5] { 3, 6, 4, 5, 7 }, new byte[5] { 5, 6, 7, 4, 3 }, new byte[5] { 4, 6, 5, 3, 7 }, new byte[5] { 7, 4, 5, 6, 3 }, new byte[5] { 3, 6, 4, 5, 7 }, new byte[5] { 5, 6, 4, 3, 7 }, new byte[5] { 4, 5, 6, 7, 3 }, new byte[5] { 6, 4, 5, 3, 7 }, new byte[5] { 6, 5, 4, 3, 7 } };

                // Read in pairs: entry k of mtfx4 and mtfx3 gives two signs linked to body k+1.
                // The search loops use the pair to turn a sign back into a body number.
                byte[] mtfx4 = new byte[] { 4, 3, 0, 2, 8, 1, 9 };
                byte[] mtfx3 = new byte[] { 4, 3, 7, 5, 11, 6, 10 };

                short[] jhp1 = new short[] { 0, 10, 33, 298, 165, 95, 357, 200 };
                byte[] jhox2 = new byte[] {
                                             0, 4, 6, 5, 3, 9, 8, 0, 4, 1, 5, 3, 10, 8,
                                             0, 4, 1, 5, 3, 10, 8, 7, 4, 1, 2, 3, 10, 11,
                                             7, 4, 6, 2, 3, 9, 11, 7
                                         };

                VarshphalInit();
                pPanchb = new float[6][];


                for (i1 = 0; i1 < 6; i1++)
                {
                    pPanchb[i1] = new float[8];
                }


                setFriendship(out lTotal);


                // Row 0, weight 7.5: the first body whose mtfx4 or mtfx3 entry matches this body's
                // sign is scored. If that is the body itself, v = 0 and the score is 4 × 7.5 = 30.
                // If no entry matches, the row stays 0.
                for (i1 = 1; i1 <= 7; i1++)
                {
                    for (i2 = 1; i2 <= 7; i2++)
                    {
                        if (VarshRasi[i1] == mtfx4[i2 - 1] || VarshRasi[i1] == mtfx3[i2 - 1])
                        {
                            iX = lTotal[i1][i2];
                            // Setting i2 to 7 ends the inner loop after the first match, so a
                            // later match cannot replace it.
                            i2 = 7;
                            pPanchb[0][i1] = ((4 - iX) * (float)7.5);
                        }
                    }
                }

                // Row 1 is based on degrees rather than friendship. The distance from a per-body
                // reference point in jhp1, shifted by 180, is folded into 0 to 180 and divided by
                // 9, so it ranges from 0 to 20. For example, 300 folds to 60, giving about 6.67.
                for (i2 = 1; i2 <= 7; i2++)
                {
                    pPanchb[1][i2] = (float)Astronomy.yw(GlobalFunction.VarshPhalSet.PlanetDegree[i2] - jhp1[i2] - 180, 360);

                    if (pPanchb[1][i2] > 180)
                        pPanchb[1][i2] = 360 - pPanchb[1][i2];
                    pPanchb[1][i2] = pPanchb[1][i2] / 9;
                }

                // Row 2, weight 3.75: finds which of the five spans of jhok holds the degree. For
                // example, sign 0 at 14 degrees falls in 12 to 20 (span 2), N[0][2] gives body 4,
                // and that friendship value is scored. A degree that fits no span leaves 0.
                for (i1 = 1; i1 <= 7; i1++)
                {
                    iX = VarshRasi[i1];
                    deg = Astronomy.yw(GlobalFunction.VarshPhalSet.PlanetDegree[i1], 30);

                    for (i2 = 0; i2 <= 4; i2++)
                    {
                        if (deg >= jhok[iX][i2] && deg < jhok[iX][i2 + 1])
                        {
                            SUMI = N[iX][i2];
                            // iX is reused: it held the sign until now and holds the friendship
                            // value from here.
                            iX = lTotal[i1][SUMI];
                            pPanchb[2][i1] = ((4 - iX) * (float)3.75);
                            break;
                        }
                    }
                }

                // Row 3, weight 2.5: jhox2 holds three entries per sign, one per 10-degree third,
                // and each gives a sign. For example, sign 1 at 25 degrees reads index 3 + 2 = 5,
                // which gives 9; mtfx4[6] is 9, so body 7 is scored.
                for (i1 = 1; i1 <= 7; i1++)
                {
                    iX = jhox2[VarshRasi[i1] * 3 + (short)(Math.Floor(Astronomy.yw((double)GlobalFunction.VarshPhalSet.PlanetDegree[i1], 30) / 10))];

                    for (i2 = 0; i2 <= 6; i2++)
                    {
                        if (iX == mtfx4[i2] || iX == mtfx3[i2])
                        {
                            iX = (byte)(i2 + 1);
                            i2 = 6;
                        }

                    }
                    // If the search found no body, iX still holds the sign number from jhox2, and
                    // that number is used as the column.
                    iX = lTotal[i1][iX];
                    pPanchb[3][i1] = ((4 - iX) * (float)2.5);
                }

                // Row 4, weight 1.25: floor(full degree × 0.3) goes up every 10/3 degrees, and
                // Astronomy.yw reduces it to a sign before the same sign-to-body search.
                for (i1 = 1; i1 <= 7; i1++)
                {
                    iX = (byte)Astronomy.yw((double)Math.Floor(GlobalFunction.VarshPhalSet.PlanetDegree[i1] * 0.3), 12);

                    for (i2 = 0; i2 <= 6; i2++)
                    {
                        if (iX == mtfx4[i2] || iX == mtfx3[i2])
                        {
                            iX = (byte)(i2 + 1);
                            i2 = 6;
                        }
                    }

                    iX = lTotal[i1][iX];
                    pPanchb[4][i1] = ((4 - iX) * (float)1.25);
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Fills a 12×11 byte table: row k holds one divisional placement per body 0 to 10,
        /// computed from the annual sign and from ng, the degree within the sign.
        /// CallDwadasvargeeya and CallShowVPAmsa use this table and score rows 0 to 11 for bodies 1
        /// to 7.
        /// </summary>
        public void CallVarshPhalDwadasvarga(out byte[][] pDwad)
        {
            byte jhp2, k2, n, jhp3, n1, n2;
            double ng;

            byte[] jhox2 = new byte[] {
                                         0, 4, 6, 5, 3, 9, 8, 0, 4, 1, 5, 3, 10, 8,
                                         0, 4, 1, 5, 3, 10, 8, 7, 4, 1, 2, 3, 10, 11,
                                         7, 4, 6, 2, 3, 9, 11, 7
                                     };
            byte[] jhp5 = new byte[] { 0, 10, 8, 2, 6, 1, 5, 11, 9, 7 };
            // k1, k3 and k4 each list every third sign and together cover all twelve signs, so
            // exactly one branch in the row-7 loop matches each sign.
            byte[] k1 = new byte[] { 0, 3, 6, 9 };
            byte[] k3 = new byte[] { 1, 4, 7, 10 };
            byte[] k4 = new byte[] { 2, 5, 8, 11 };

            pDwad = new byte[12][];
            for (jhp2 = 0; jhp2 < 12; jhp2++)
            {
                pDwad[jhp2] = new byte[11];
            }

            VarshphalInit();

            for (jhp2 = 0; jhp2 <= 10; jhp2++)
            {
                pDwad[0][jhp2] = VarshRasi[jhp2];
                // jhp3 depends only on whether the sign index is odd or even. It decides the row-1
                // value and the offsets used in rows 4 and 5.
                jhp3 = (byte)Astronomy.yw(VarshRasi[jhp2] + 1, 2);
                ng = Astronomy.yw(GlobalFunction.VarshPhalSet.PlanetDegree[jhp2], 30);
                // Row 1 holds 4 only when floor(ng/15 + jhp3) equals 1, and 3 otherwise, so only
                // two values are possible.
                n2 = (byte)Math.Floor(ng / 15 + jhp3);
                pDwad[1][jhp2] = 4;
                if (n2 != 1)
                    pDwad[1][jhp2] = 3;
                n2 = (byte)Math.Floor(ng / 10);
                // Row 2 uses the same three-per-sign table as part 3 in
                // CallVarshPhalPanchvargeeyaBala.
                pDwad[2][jhp2] = jhox2[VarshRasi[jhp2] * 3 + n2];
                n = (byte)Math.Floor(ng / 7.5);
                // Row 3 moves three signs for every 7.5 degrees. For example, ng = 20 gives n = 2
                // and the sign + 6, reduced by Astronomy.yw.
                pDwad[3][jhp2] = (byte)Astronomy.yw(VarshRasi[jhp2] + (n * 3), 12);
                n2 = (byte)Math.Floor(ng / 6.0);
                jhp3 = (byte)Astronomy.yw(VarshRasi[jhp2] + 1, 2);
                // Row 4 reads jhp5 entries 0 to 4 for one parity and 5 to 9 for the other.
                // floor(ng/6) stays within 0 to 4 as long as ng is below 30.
                if (jhp3 == 1)
                    pDwad[4][jhp2] = jhp5[n2];
                else
                    pDwad[4][jhp2] = jhp5[n2 + 5];
                // Row 5 is floor(ng/5), which is 0 to 5, shifted by 6 for one parity.
                n1 = (byte)Math.Floor(ng / 5.0);
                if (jhp3 == 1)
                    pDwad[5][jhp2] = n1;
                else
                    pDwad[5][jhp2] = (byte)(n1 + 6);
                // Row 6 uses the full longitude: floor(degree × 7 / 30) goes up every 30/7 degrees
                // before Astronomy.yw reduces it.
                pDwad[6][jhp2] = (byte)Astronomy.yw(( byte )Math.Floor(GlobalFunction.VarshPhalSet.PlanetDegree[jhp2] * 7 / 30), 12);

                // Row 7 counts 3.75-degree steps (0 to 7). The sign group then adds 0, 4 (through
                // Astronomy.yw) or 1.
                n = (byte)Math.Floor(ng / 3.75);
                for (k2 = 0; k2 <= 3; k2++)
                {
                    if (VarshRasi[jhp2] == k1[k2])
                    {
                        pDwad[7][jhp2] = n;
                        k2 = 3;
                    }
                    if (VarshRasi[jhp2] == k3[k2])
                    {
                        pDwad[7][jhp2] = (byte)Astronomy.yw(n + 4, 12);
                        k2 = 3;
                    }
                    if (VarshRasi[jhp2] == k4[k2])
                    {
                        pDwad[7][jhp2] = (byte)(n + 1);
                        k2 = 3;
                    }
                }

                // Row 8 is the same 10/3-degree step count that part 4 of the strength table uses.
                pDwad[8][jhp2] = (byte)Astronomy.yw(Math.Floor(GlobalFunction.VarshPhalSet.PlanetDegree[jhp2] * 0.3), 12);
                pDwad[9][jhp2] = (byte)Astronomy.yw(Math.Floor(ng / 3 + VarshRasi[jhp2] + 8 * Astronomy.yw(VarshRasi[jhp2], 2)), 12);
                // 30 divided by 2.7272… is 11, so n2 runs from 0 to 10 within a sign, and row 10
                // counts on from one sign before the annual sign.
                n2 = (byte)Math.Floor(ng / 2.727272727272727);
                pDwad[10][jhp2] = (byte)Astronomy.yw(VarshRasi[jhp2] + n2 - 1, 12);
                pDwad[11][jhp2] = (byte)Astronomy.yw(VarshRasi[jhp2] + (byte)Math.Floor(0.4 * ng), 12);
            }
        }

        /// <summary>
        /// For each of the 12 divisional rows, finds the body linked to each body's divisional sign
        /// (1 to 7) through mtfx4/mtfx3, and stores that body's friendship value from
        /// setFriendship. The output columns are 0 to 6 for bodies 1 to 7.
        /// </summary>
        public void CallDwadasvargeeya(out byte[][] pDwadasvargeeya)
        {
            byte[][] VPKram, ismM;
            short jhp2, jhp3, n2, n3;

            byte[] mtfx4 = new byte[] { 4, 3, 0, 2, 8, 1, 9 };
            byte[] mtfx3 = new byte[] { 4, 3, 7, 5, 11, 6, 10 };

            pDwadasvargeeya = new byte[12][];

            for (jhp2 = 0; jhp2 < 12; jhp2++)
            {
                pDwadasvargeeya[jhp2] = new byte[8];
            }

            VarshphalInit();

            setFriendship(out ismM);

            // CallVarshPhalDwadasvarga calls VarshphalInit again, so the signs read here and the
            // friendship grid above come from the same refresh.
            CallVarshPhalDwadasvarga(out VPKram);

            for (jhp2 = 0; jhp2 <= 11; jhp2++)
            {
                for (jhp3 = 1; jhp3 <= 7; jhp3++)
                {
                    n3 = VPKram[jhp2][jhp3];
                    for (n2 = 0; n2 <= 6; n2++)
                    {
                        if (n3 == mtfx4[n2] || n3 == mtfx3[n2])
                        {
                            n3 = (short)(n2 + 1);
                            n2 = 6;
                        }
                    }
                    // When no mtfx4/mtfx3 entry matches, n3 is still the raw sign number and is
                    // used directly as the friendship column.
                    pDwadasvargeeya[jhp2][jhp3 - 1] = ismM[jhp3][n3];
                }
            }
        }

        /// <summary>
        /// For each body 1 to 7, counts across the 12 divisional rows how often the linked body's
        /// friendship value is good (0 or 1), neutral (2) or bad (3). It returns the totals and a
        /// verdict. Each total is between 0 and 12, and index 0 of every output stays 0.
        /// </summary>
        public void CallShowVPAmsa(out byte[] pGOODT, out byte[] pNEUT, out byte[] pEVILT, out byte[] pNET)
        {

            byte[] mtfx4 = new byte[] { 4, 3, 0, 2, 8, 1, 9 };
            byte[] mtfx3 = new byte[] { 4, 3, 7, 5, 11, 6, 10 };

            byte[][] BXK, jhfm;
            byte[][] Good, Neut, Evil;
            pGOODT = new byte[8];
            pNEUT = new byte[8];
            pEVILT = new byte[8];
            pNET = new byte[8];

            Good = new byte[12][];
            Neut = new byte[12][];
            Evil = new byte[12][];

            short i1 = 0;
            for (i1 = 0; i1 < 12; i1++)
            {
                Good[i1] = new byte[8];
                Neut[i1] = new byte[8];
                Evil[i1] = new byte[8];
            }

            try
            {
                VarshphalInit();
                setFriendship(out jhfm);

                // The divisional table comes from CallVarshPhalDwadasvarga and the relations from
                // the setFriendship grid; both rest on the VarshphalInit call above.
                CallVarshPhalDwadasvarga(out BXK);

                for (i1 = 0; i1 <= 11; i1++)
                {
                    for (short i2 = 1; i2 <= 7; i2++)
                    {
                        short ng = BXK[i1][i2];
                        for (short i3 = 0; i3 <= 6; i3++)
                        {
                            if (ng == mtfx4[i3] || ng == mtfx3[i3])
                            {
                                ng = (byte)((byte)i3 + (byte)1);
                                i3 = 6;
                            }
                        }

                        short n3 = jhfm[i2][ng];
                        // A value of 0 means the divisional sign is linked to the body itself, and
                        // it is counted as good together with 1.
                        if (n3 == 1 || n3 == 0)
                        {
                            Good[i1][i2] = (byte)(Good[i1][i2] + 1);
                        }
                        else if (n3 == 2)
                        { Neut[i1][i2] = (byte)(Neut[i1][i2] + 1); }
                        else if (n3 == 3)
                        { Evil[i1][i2] = (byte)(Evil[i1][i2] + 1); }
                    }
                }

                for (short i2 = 1; i2 <= 7; i2++)
                {
                    for (i1 = 0; i1 <= 11; i1++)
                    {
                        pGOODT[i2] = (byte)(pGOODT[i2] + Good[i1][i2]);
                        pNEUT[i2] = (byte)(pNEUT[i2] + Neut[i1][i2]);
                        pEVILT[i2] = (byte)(pEVILT[i2] + Evil[i1][i2]);
                    }

                    // pNET is 0 when good outnumbers bad, 1 when bad outnumbers good, and 2 on a
                    // tie; neutral counts are ignored. For example, 5 good, 4 neutral and 3 bad
                    // gives 0.
                    if (pGOODT[i2] > pEVILT[i2])
                    {
                        pNET[i2] = 0;
                    }
                    else if (pGOODT[i2] < pEVILT[i2])
                    {
                        pNET[i2] = 1;
                    }
                    else
                    {
                        pNET[i2] = 2;
                    }
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Fills a 5×8 table in which each body 1 to 7 scores 0 or 5 in four tests. Row 0 tests the
        /// house distance from the annual ascendant sign, row 1 tests the sign lists, row 2 tests
        /// the house distance sets, and row 3 tests day or night birth. Row 4 and column 0 stay 0.
        /// </summary>
        public void CallVarshPhalHarshaBala(out short[][] pHarsh)
        {
            Astronomy objAstro = new Astronomy();
            short i1 = 0;
            short ng = 0;

            // mtfx6 and mtfx7 are complementary sets of house distances, each with six values.
            // Bodies 1, 3 and 5 are tested against mtfx7 and bodies 2, 4, 6 and 7 against mtfx6.
            byte[] mtfx6 = new byte[] { 0, 1, 2, 6, 7, 8 };
            byte[] mtfx7 = new byte[] { 3, 4, 5, 9, 10, 11 };

            byte[] mtfx8 = new byte[] { 8, 2, 5, 0, 10, 4, 11 };

            byte[] mtfx4 = new byte[] { 4, 3, 0, 2, 8, 1, 9 };
            byte[] mtfx3 = new byte[] { 4, 3, 7, 5, 11, 6, 10 };
            byte[] mtfx2 = new byte[] { 0, 1, 9, 5, 3, 11, 6 };

            pHarsh = new short[5][];

            for (short i = 0; i < 5; i++)
            {
                pHarsh[i] = new short[8];
            }

            try
            {
                VarshphalInit();
                short VPKmM = 0;
                for (i1 = 1; i1 <= 7; i1++)
                {
                    VPKmM = (byte)Astronomy.yw(VarshRasi[i1] - VarshRasi[0], 12);

                    // mtfx8 holds one house distance per body (entry i1 - 1). The body scores only
                    // when its distance from VarshRasi[0] equals that value.
                    if (VPKmM == mtfx8[i1 - 1])
                    {
                        pHarsh[0][i1] = 5;
                    }

                    if (VarshRasi[i1] == mtfx4[i1 - 1] || VarshRasi[i1] == mtfx3[i1 - 1] || VarshRasi[i1] == mtfx2[i1 - 1])
                    {
                        pHarsh[1][i1] = 5;
                    }
                }

                short ng1 = 0;
                // Sunrise and sunset for the annual day, plus TotCor, are compared with the annual
                // time of birth written as decimal hours (hour + minute/60 + second/3600).
                double lSunRiseTime = objAstro.TimeNum(objAstro.SunRise(GlobalFunction.VarshPhalSet.DayNum)) + GlobalFunction.VarshPhalSet.TotCor;
                double lSuntSetTime = objAstro.TimeNum(objAstro.SunSet(GlobalFunction.VarshPhalSet.DayNum)) + GlobalFunction.VarshPhalSet.TotCor;

                short lHour = (short)GlobalFunction.VarshPhalSet.TOB.Hour;
                short lMinute = (short)GlobalFunction.VarshPhalSet.TOB.Minute;
                double lSecond = GlobalFunction.VarshPhalSet.TOB.Second;
                for (i1 = 1; i1 <= 5; i1 += 2)
                {
                    VPKmM = (byte)Astronomy.yw(VarshRasi[i1] - VarshRasi[0], 12);
                    // The test does not depend on i1, so in a daytime chart bodies 1, 3 and 5 all
                    // get row 3. ng1 records that the test was met.
                    if (((lHour + lMinute / 60.0 + lSecond / 3600) >= lSunRiseTime) && ((lHour + lMinute / 60.0 + lSecond / 3600) <= lSuntSetTime))
                    {
                        pHarsh[3][i1] = 5;
                        ng1 = 1;
                    }
                    for (ng = 0; ng <= 5; ng++)
                    {
                        if (VPKmM == mtfx7[ng])
                            pHarsh[2][i1] = 5;
                    }
                }
                // For a night chart, row 3 goes to bodies 2, 4, 6 and 7 instead.
                if (ng1 == 0)
                {
                    pHarsh[3][2] = 5;
                    pHarsh[3][4] = 5;
                    pHarsh[3][6] = 5;
                    pHarsh[3][7] = 5;
                }

                // The loop visits 2, 4, 6 and then 7, because i1 is set to 5 at 6 and the step of
                // 2 takes it to 7.
                for (i1 = 2; i1 <= 7; i1 += 2)
                {
                    VPKmM = (short)Astronomy.yw(VarshRasi[i1] - VarshRasi[0], 12);
                    for (ng = 0; ng <= 5; ng++)
                    {
                        if (VPKmM == mtfx6[ng])
                            pHarsh[2][i1] = 5;
                    }
                    if (i1 == 6)
                        i1 = 5;
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Chooses the year lord from five candidate bodies and returns the candidates, their
        /// aspect classes, and each body's strength sum divided by 4. A candidate's rank is an
        /// aspect bonus from N plus its five-part strength sum, and the highest rank wins.
        /// </summary>
        public void CallVarshphalVarsheshwar(out byte[] pLORD, out float[] pVIMSOPAKT, out byte[] pAspect, out byte pYearLord)
        {
            Astronomy objAstro = new Astronomy();
            short i;
            // Bonus by aspect class 0 to 4. The strength sum can be at most 80 (30 + 20 + 15 + 10
            // + 5), so the gaps between the first four bonuses always decide the order, while
            // between 10 and 0 strength can outweigh the class.
            short[] N = new short[] { 1250, 250, 50, 10, 0 };
            // TPL and ABH map the annual ascendant sign to the fifth candidate: TPL for a day
            // chart and ABH for a night chart.
            byte[] TPL = new byte[] { 1, 6, 7, 6, 5, 2, 4, 3, 7, 3, 5, 2 };
            byte[] ABH = new byte[] { 5, 2, 4, 3, 1, 6, 7, 6, 7, 3, 5, 2 };
            float[] pVPanch = new float[8];
            byte[] iA = new byte[5];
            short[] iB = new short[5];
            byte j, ng2;
            short ng = 0;
            pYearLord = 0;
            pVIMSOPAKT = new float[8];
            pLORD = new byte[5];
            pAspect = new byte[5];

            try
            {
                VarshphalInit();

                float[][] VPanc;
                CallVarshPhalPanchvargeeyaBala(out VPanc);
                #region "Sort on Panchawarga"

                for (j = 0; j <= 4; j++)
                {
                    iA[j] = j;
                    iB[j] = 0;
                }

                // Adds the five strength rows per body; row 5 of VPanc is never included.
                for (i = 1; i <= 7; i++)
                {
                    pVPanch[i] = 0;
                    for (j = 0; j <= 4; j++)
                    {
                        pVPanch[i] += VPanc[j][i];
                    }
                }

                for (i = 1; i <= 7; i++)
                {
                    pVIMSOPAKT[i] = pVPanch[i] / 4;
                }
                #endregion

                // Candidates: [0] lord of the birth ascendant sign, [1] lord of the annual
                // ascendant sign, [2] lord of the index-10 sign. [3] and [4] depend on whether the
                // annual time falls between sunrise and sunset, with both ends included.
                pLORD[0] = RasiLords[BirthRasi[0]];
                pLORD[1] = RasiLords[VarshRasi[0]];
                pLORD[2] = RasiLords[VarshRasi[10]];
                double lSunRiseTime = objAstro.TimeNum(objAstro.SunRise(GlobalFunction.VarshPhalSet.DayNum)) + GlobalFunction.VarshPhalSet.TotCor;
                double lSuntSetTime = objAstro.TimeNum(objAstro.SunSet(GlobalFunction.VarshPhalSet.DayNum)) + GlobalFunction.VarshPhalSet.TotCor;
                if (((GlobalFunction.VarshPhalSet.TOB.Hour + GlobalFunction.VarshPhalSet.TOB.Minute / 60.0 +
                    GlobalFunction.VarshPhalSet.TOB.Second / 3600) >= lSunRiseTime) && ((GlobalFunction.VarshPhalSet.TOB.Hour +
                    GlobalFunction.VarshPhalSet.TOB.Minute / 60.0 + GlobalFunction.VarshPhalSet.TOB.Second / 3600) <= lSuntSetTime))
                {
                    pLORD[3] = RasiLords[VarshRasi[1]];
                    pLORD[4] = TPL[VarshRasi[0]];
                }
                else
                {
                    pLORD[3] = RasiLords[VarshRasi[2]];
                    pLORD[4] = ABH[VarshRasi[0]];
                }

                for (j = 0; j <= 4; j++)
                {
                    // ng2 is the 1-based house of the candidate's sign counted from the annual
                    // ascendant. Houses 5 and 9 give class 0, 3 and 11 give 1, 4 and 10 give 2, 7
                    // gives 3, and the others give 4.
                    ng2 = (byte)(Astronomy.yw(VarshRasi[pLORD[j]] - VarshRasi[0], 12) + 1);
                    pAspect[j] = 4;
                    if ((ng2 == 5) || (ng2 == 9))
                    {
                        pAspect[j] = 0;
                    }
                    else if ((ng2 == 3) || (ng2 == 11))
                    {
                        pAspect[j] = 1;
                    }
                    else if ((ng2 == 4) || (ng2 == 10))
                    {
                        pAspect[j] = 2;
                    }
                    else if (ng2 == 7)
                    {
                        pAspect[j] = 3;
                    }
                }
                // If no candidate has a class other than 4, the bonuses are left out and the ranks
                // are the strength sums alone.
                ng = 0;
                for (j = 0; j <= 4; j++)
                {
                    if (pAspect[j] != 4)
                    {
                        ng = 1;
                        break;
                    }
                }

                if (ng == 1)
                {
                    for (j = 0; j <= 4; j++)
                    {
                        // The cast to short drops the fraction, so strengths of 22.5 and 22.9 both
                        // rank as 22.
                        iB[j] = (short)(N[pAspect[j]] + pVPanch[pLORD[j]]);
                    }
                }
                else
                {
                    for (j = 0; j <= 4; j++)
                    {
                        iB[j] = (short)pVPanch[pLORD[j]];
                    }
                }
                // Bubble sort into ascending order that moves iA, the candidate positions, along
                // with iB. A swap happens only when one is strictly greater, so equal ranks keep
                // their order and the later candidate ends on top. For example, ranks {1260, 30,
                // 1260, 40, 10} give iA[4] = 2.
                do
                {
                    ng = 0;
                    for (j = 0; j <= 3; j++)
                    {
                        if (iB[j] > iB[j + 1])
                        {
                            i = iB[j + 1];
                            iB[j + 1] = iB[j];
                            iB[j] = i;
                            i = iA[j + 1];
                            iA[j + 1] = iA[j];
                            iA[j] = (byte)i;
                            ng = 1;
                        }
                    }
                } while (ng == 1);

                pYearLord = pLORD[iA[4]];
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Computes 50 derived points (pSAHAM), each from a setPoints call or a copy of an earlier
        /// point. It then sets pRasi1 to each point's sign index and pDOF to a time value built
        /// from the rise spans of the 12 signs. pAddDays is the day count of the annual date at
        /// midnight. Any failure leaves the arrays partly filled.
        /// </summary>
        public void CallVarshSahams(out short[] pRasi1, out double[] pSAHAM, out double[] pDOF, out double pAddDays)
        {
            Astronomy objAstro = new Astronomy();
            double[] dMinAdjustRaw = new double[13];

            pAddDays = 0;
            pSAHAM = new double[50];
            pDOF = new double[50];
            pRasi1 = new short[50];
            try
            {
                VarshphalInit();

                // Bhava midpoints from House_KP, computed from cusps 1 and 10, are used as inputs
                // for points 24, 25, 26, 33 and 49.
                House_KP objKP = new House_KP();
                objKP.CalcBhavaDegrees(GlobalFunction.VarshPhalSet.Cusp[1], GlobalFunction.VarshPhalSet.Cusp[10]);
                Double js4;
                short i2 = 0;
                short lRasiNo;
                Double varshBirthSunRise;
                Double varshBirthSunSet;
                js4 = 0;

                GlobalFunction.VarshPhalSet.OptSunRise = false;
                varshBirthSunRise = objAstro.TimeNum(objAstro.SunRise(GlobalFunction.VarshPhalSet.DayNum)) + GlobalFunction.VarshPhalSet.TotCor;
                varshBirthSunSet = objAstro.TimeNum(objAstro.SunSet(GlobalFunction.VarshPhalSet.DayNum)) + GlobalFunction.VarshPhalSet.TotCor;
                short gB1 = (short)GlobalFunction.VarshPhalSet.TOB.Hour;
                short gB2 = (short)GlobalFunction.VarshPhalSet.TOB.Minute;
                double gB3 = GlobalFunction.VarshPhalSet.TOB.Second;
                // Day means from sunrise up to but not including sunset; the year-lord and harsha
                // tests include the sunset instant.
                if ((gB1 + gB2 / 60.0 + gB3 / 3600) >= varshBirthSunRise &&
                    (gB1 + gB2 / 60.0 + gB3 / 3600) < varshBirthSunSet)
                    DayBirth = 1;
                else DayBirth = 0;

                // i2 keeps the real day or night value. Blocks that force DayBirth to 1 (no swap
                // in setPoints) put it back from i2 straight after the call.
                i2 = DayBirth;
                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                setPoints();
                pSAHAM[0] = SHI;

                // Only SBH and SAR change here, so point 1 reuses SGR from point 0. Later blocks
                // that do not set SGR inherit it in the same way.
                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                setPoints();
                pSAHAM[1] = SHI;
                pSAHAM[2] = pSAHAM[1];

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                SAR = pSAHAM[0];
                setPoints();
                pSAHAM[3] = SHI;

                SBH = pSAHAM[1];
                SAR = pSAHAM[0];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[6];
                setPoints();
                pSAHAM[4] = SHI;

                SBH = pSAHAM[0];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                setPoints();
                pSAHAM[5] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[6];
                setPoints();
                pSAHAM[6] = SHI;

                // When RLord of the 1-based ascendant sign returns 3, this point is forced to the
                // day ordering. The restore comes after the if/else, so it covers both branches.
                if (Astronomy.RLord(VarshRasi[0] + 1) == 3)
                {
                    SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                    SAR = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                    DayBirth = 1;
                }
                else
                {
                    SBH = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                    SAR = GlobalFunction.VarshPhalSet.PlanetDegree[RasiLords[VarshRasi[0]]];
                }
                setPoints();

                DayBirth = (byte)i2;
                pSAHAM[7] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[8] = SHI;

                // Point 9 swaps its SAR and SGR inputs by day or night, in addition to the swap
                // that setPoints makes at night.
                if (DayBirth == 0)
                {
                    SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                    SAR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                    SGR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                }
                else
                {
                    SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                    SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                    SGR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                }
                setPoints();
                pSAHAM[9] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                setPoints();
                pSAHAM[10] = SHI;
                pSAHAM[11] = pSAHAM[10];

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[6];
                setPoints();
                pSAHAM[12] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[13] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[14] = SHI;

                pSAHAM[15] = pSAHAM[12];

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                setPoints();
                pSAHAM[16] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                setPoints();
                pSAHAM[17] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[(byte)Astronomy.RLord(GlobalFunction.VarshPhalSet.Rasi[0])];
                setPoints();
                pSAHAM[18] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                setPoints();
                pSAHAM[19] = SHI;
                pSAHAM[20] = pSAHAM[19];

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                setPoints();
                pSAHAM[21] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[22] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                setPoints();
                pSAHAM[23] = SHI;

                SBH = objKP.bhavaMiddle[8];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[24] = SHI;

                SBH = objKP.bhavaMiddle[9];
                // floor(midpoint / 30) is the midpoint's sign, and RasiLords gives the body whose
                // degree is used as SAR.
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[RasiLords[(short)Math.Floor(objKP.bhavaMiddle[9] / 30)]];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[25] = SHI;

                SBH = objKP.bhavaMiddle[2];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[RasiLords[(short)Math.Floor(objKP.bhavaMiddle[2] / 30)]];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[26] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[6];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[27] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                setPoints();
                pSAHAM[28] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[29] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[(byte)Astronomy.RLord(GlobalFunction.VarshPhalSet.Rasi[1])];
                // DayBirth has been restored to its real value here, so this test and those for
                // points 40 and 45 follow the actual day or night birth.
                if (DayBirth == 1)
                {
                    setPoints();
                    pSAHAM[30] = SHI;
                }
                else
                {
                    SBH = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                    SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                    SGR = GlobalFunction.VarshPhalSet.PlanetDegree[(byte)Astronomy.RLord(GlobalFunction.VarshPhalSet.Rasi[2])];
                    DayBirth = 1;
                    setPoints();
                    DayBirth = (byte)i2;
                    pSAHAM[30] = SHI;
                }

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[6];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[31] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                setPoints();
                pSAHAM[32] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                SGR = objKP.bhavaMiddle[6];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[33] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[6];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[34] = SHI;

                // Point 35 is built from points 2 and 0 rather than from body degrees, so it
                // depends on those having been computed first.
                SBH = pSAHAM[2];
                SAR = pSAHAM[0];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[35] = SHI;

                pSAHAM[36] = pSAHAM[3];
                pSAHAM[37] = pSAHAM[3];

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                setPoints();
                pSAHAM[38] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[39] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                if (DayBirth == 1)
                {
                    setPoints();
                    pSAHAM[40] = SHI;
                }
                else
                {
                    SBH = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                    SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                    SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                    DayBirth = 1;
                    setPoints();
                    DayBirth = (byte)i2;
                    pSAHAM[40] = SHI;
                }

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                setPoints();
                pSAHAM[41] = SHI;

                SBH = pSAHAM[0];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[3];
                setPoints();
                pSAHAM[42] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[5];
                setPoints();
                pSAHAM[43] = SHI;

                SBH = pSAHAM[0];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[4];
                // SGR is set equal to SAR, so the -SAR + SGR terms cancel and the result depends
                // only on SBH and the 30-degree step.
                SGR = SAR;
                setPoints();
                pSAHAM[44] = SHI;

                // Fixed degree values are used here instead of body positions: 10 in the day
                // formula, and 33 and then 105 for the points that follow.
                SBH = 10;
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                SGR = GlobalFunction.VarshPhalSet.PlanetDegree[0];
                if (DayBirth == 1)
                {
                    setPoints();
                    pSAHAM[45] = SHI;
                }
                else
                {
                    SBH = 33;
                    SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                    DayBirth = 1;
                    setPoints();
                    DayBirth = (byte)i2;
                    pSAHAM[45] = SHI;
                }

                SBH = 105;
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                setPoints();
                pSAHAM[46] = SHI;

                SBH = pSAHAM[0];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[7];
                setPoints();
                pSAHAM[47] = SHI;

                SBH = GlobalFunction.VarshPhalSet.PlanetDegree[6];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[2];
                DayBirth = 1;
                setPoints();
                DayBirth = (byte)i2;
                pSAHAM[48] = SHI;

                SBH = pSAHAM[0];
                SAR = GlobalFunction.VarshPhalSet.PlanetDegree[1];
                SGR = objKP.bhavaMiddle[11];
                setPoints();
                pSAHAM[49] = SHI;

                // Subtracting GlobalFunction.abo here is matched by adding it back in
                // CalcRasiRiseTime.
                VarshPhalDate.Day = GlobalFunction.VarshPhalSet.DOB.Day;
                VarshPhalDate.Month = GlobalFunction.VarshPhalSet.DOB.Month;
                VarshPhalDate.Year = ( ushort )(GlobalFunction.VarshPhalSet.DOB.Year - GlobalFunction.abo);

                DateTime ny1;
                DateTime ny2;
                TimeSpan ny3 = new TimeSpan();
                // dDayAdjust is the day of the year, counting 1 January as 1. For example, an
                // annual date of 10 March 2024 is 69 days after 1 January, so the value is 70. A
                // DOB outside DateTime's range throws, and the catch ends the method.
                ny1 = new DateTime(GlobalFunction.VarshPhalSet.OptPredictionYear, 1, 1);
                ny2 = new DateTime(GlobalFunction.VarshPhalSet.DOB.Year, GlobalFunction.VarshPhalSet.DOB.Month, GlobalFunction.VarshPhalSet.DOB.Day);
                ny3 = ny2.Subtract(ny1);
                dDayAdjust = (ny3.Days + 1);
                // js4 stays 0, so dSStim is minus the corrected annual time as a fraction of a
                // day. For example, 06:00 with TotCor 0 gives -0.25.
                double dSStim = js4 - ((gB1 + gB2 / 60.0 + gB3 / 3600) + GlobalFunction.VarshPhalSet.TotCor) / 24;


                // For each sign, starting from the annual ascendant, CalcRasiRiseTime moves
                // dEnd_of_day from dSStim. The fractional day that results is stored × 3600 (24 ×
                // 2.5 × 60) in the slot of that absolute sign.
                for (lRasiNo = 0; lRasiNo <= 11; lRasiNo++)
                {
                    dEnd_of_day = dSStim;
                    VPKplusS1 = ( short ) ( Astronomy.yw ( lRasiNo + VarshRasi[0], 12 ) * 30 );
                    CalcRasiRiseTime();
                    dMinAdjustRaw[(int)Astronomy.yw(lRasiNo + VarshRasi[0], 12)] = (dEnd_of_day - (Math.Floor(dEnd_of_day))) * 24 * 2.5 * 60;
                }

                // Slot 0 is saved first because the difference loop below overwrites it before
                // slot 11 needs it.
                dEnd_of_day = dMinAdjustRaw[0];
                for (lRasiNo = 0; lRasiNo <= 10; lRasiNo++)
                {
                    // Each slot becomes the difference to the next sign's value, taken through
                    // Astronomy.yw at 3600, so the values are spans rather than moments.
                    dMinAdjustRaw[lRasiNo] = Astronomy.yw(dMinAdjustRaw[(int)Astronomy.yw(lRasiNo + 1, 12)] - dMinAdjustRaw[lRasiNo], 3600);
                }
                dMinAdjustRaw[11] = Astronomy.yw(dEnd_of_day - dMinAdjustRaw[11], 3600);

                for (lRasiNo = 0; lRasiNo <= 49; lRasiNo++)
                {
                    pRasi1[lRasiNo] = (short)Math.Floor(pSAHAM[lRasiNo] / 30);
                    RasiDiff = (byte)(Astronomy.yw(pRasi1[lRasiNo] - VarshRasi[0], 12));
                    // The degree gap from the point to the lord of the point's sign is scaled by
                    // the span at the point's house distance from the ascendant, divided by 300,
                    // and added to dSStim.
                    pDOF[lRasiNo] = dSStim + (Astronomy.yw(pSAHAM[lRasiNo] - GlobalFunction.VarshPhalSet.PlanetDegree[RasiLords[pRasi1[lRasiNo]]], 360) * dMinAdjustRaw[RasiDiff]) / 300;
                }
                DtType tXNSLS;
                tXNSLS.Year = (ushort)(GlobalFunction.VarshPhalSet.DOB.Year);
                tXNSLS.Month = (byte)(GlobalFunction.VarshPhalSet.DOB.Month);
                tXNSLS.Day = (byte)(GlobalFunction.VarshPhalSet.DOB.Day);

                TmType alt;
                alt.Hour = 0;
                alt.Minute = 0;
                alt.Second = 0;
                // The date is passed with a zero time, so pAddDays counts to the start of the
                // annual day.
                pAddDays = objAstro.Days(tXNSLS, alt);
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Computes SHI = SBH - SAR + SGR + v1, reduced through Astronomy.yw at 360. The shared
        /// fields are the inputs, and at night SBH and SAR are swapped in place first, so after a
        /// night call the fields hold the swapped values.
        /// </summary>
        private void setPoints()
        {
            #region "Set Point"
            try
            {
                double Tmp1;
                if (DayBirth == 0)
                {
                    Tmp1 = SBH;
                    SBH = SAR;
                    SAR = Tmp1;
                }
                // v1 counts three tests: SGR ≤ SBH, SGR ≥ SAR and SBH < SAR. Two or more give 0,
                // otherwise 30. For example, 100, 50 and 70 pass two tests, giving 120. With 100,
                // 50 and 10 only one passes, giving 100 - 50 + 10 + 30 = 90.
                byte v1 = 0;
                if (SGR <= SBH) { v1++; }
                if (SGR >= SAR) { v1++; }
                if (SBH < SAR) { v1++; }
                if (v1 > 1) { v1 = 0; } else { v1 = 30; }

                SHI = Astronomy.yw(SBH - SAR + SGR + v1, 360);
            }
            catch (Exception Ex)
            {
            }
            #endregion
        }
        /// <summary>
        /// Moves dEnd_of_day forward to the moment the sign starting at VPKplusS1 (plus
        /// VarshPhalSet.Dayan) rises at the annual latitude and longitude. It works from the tilt
        /// XNK, which changes linearly with time. dEndOfDayAdjust is left holding that moment as an
        /// hour of the day.
        /// </summary>
        private void CalcRasiRiseTime()
        {
            try
            {
                double UDX = (29218.5 + dEnd_of_day) / 36525;
                double K = 0.01745329277777778;
                double newK = 57.29577866666166;
                double NK = Astronomy.yw(VPKplusS1 + GlobalFunction.VarshPhalSet.Dayan, 360);
                double XNK = 23.4522944 - 0.0130125 * UDX;

                double lt1 = GlobalFunction.VarshPhalSet.dLatitude * K;
                // Math.Atan only returns angles between -π/2 and π/2, so for NK between 90 and 270
                // the result is moved by about π into the correct half of the circle.
                double VPXUL = Math.Atan(Math.Tan(NK * K) * Math.Cos(XNK * K));
                if (NK > 90 && NK < 270)
                    VPXUL = VPXUL + 3.1415927;

                double ltd = Math.Sin(NK * K) * Math.Sin(XNK * K);
                // ltd / √(1 - ltd²) is the tangent of the angle whose sine is ltd, and the atan of
                // td / √(1 - td²) below is the angle whose sine is td. If |td| reaches 1, the
                // square root is of zero or a negative number and the result is infinite or NaN.
                double ltd1 = ltd / Math.Sqrt(1 - ltd * ltd);
                double td = ltd1 * Math.Tan(lt1);
                double VPXRL = Math.Atan(td / Math.Sqrt(1 - td * td));

                double LOH = ((VPXUL - VPXRL) * newK - 90) / 15;
                double LGN = GlobalFunction.VarshPhalSet.dLongitude / 15;
                double YRAIN = 0;
                double od, alt;
                int lYear;
                lYear = (int)(VarshPhalDate.Year + GlobalFunction.abo - 1980);
                // A count of leap days for years counted from 1980. For non-negative lYear it is
                // floor((lYear + 3) / 4), so 2024 gives floor(47/4) = 11 and od = 44 × 365 + 11 =
                // 16071. Negative years use floor(lYear/4), and years up to 1900 add one more.
                YRAIN = Math.Floor((lYear + 3) / 4.00);
                if (lYear < 0)
                {
                    YRAIN = Math.Floor((lYear) / 4.00);
                }
                if ((VarshPhalDate.Year + GlobalFunction.abo < 1900) || (VarshPhalDate.Year + GlobalFunction.abo == 1900))
                    YRAIN = YRAIN + 1;
                od = 365 * lYear + YRAIN;
                alt = Astronomy.yw(17.411472 - (od / 365.2422) * 24, 24);

                // Combines the hour angle, the longitude term, the year term alt and the
                // day-of-year term, then rescales by 1.002738. The constants are used as they
                // stand.
                double tp = (LOH + (LGN * 0.002738 + alt) - (dDayAdjust * 0.0657098)) / 1.002738;
                dEndOfDayAdjust = Astronomy.yw((Math.Floor(tp / 24)) * 0.0657098 / 1.002738 + tp - GlobalFunction.VarshPhalSet.TCor + 0.0001, 24);
                dEnd_of_day = dEnd_of_day + dEndOfDayAdjust / 24;
                tp = GlobalFunction.VarshPhalSet.TOB.Hour + GlobalFunction.VarshPhalSet.TOB.Minute / 60.0 + GlobalFunction.VarshPhalSet.TOB.Second / 3600;

                // If the rise hour comes before the birth hour, it is moved one step later so that
                // it falls after the birth moment.
                if (dEndOfDayAdjust < tp)
                {
                    dEnd_of_day = dEnd_of_day + 0.9972696; ////' 23 Hr 56 Min 4 s
                    dEndOfDayAdjust = Astronomy.yw(dEndOfDayAdjust + 23.93447, 24);
                }
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Returns, for the index-10 point, its 1-based house from the annual ascendant (lodh) and
        /// the house of the body that RLord gives for its sign (lhsh). lsn is 1 when lodh is 4, 6,
        /// 7, 8 or 12, and 0 otherwise.
        /// </summary>
        private void GetMunthaPosition(short i1, ref short lodh, ref short lhsh, ref short lsn)
        {
            try
            {
                VarshphalInit();
                lodh = (short)(Astronomy.yw(GlobalFunction.VarshPhalSet.Rasi[10] - GlobalFunction.VarshPhalSet.Rasi[0], 12) + 1);
                lhsh = (short)(Astronomy.yw(GlobalFunction.VarshPhalSet.Rasi[(short)Astronomy.RLord(GlobalFunction.VarshPhalSet.Rasi[10])] - GlobalFunction.VarshPhalSet.Rasi[0], 12) + 1);
                if (lodh == 7 || lodh == 8 || lodh == 12 ||
                    lodh == 4 || lodh == 6)
                    lsn = 1;
                else
                    lsn = 0;
            }
            catch (Exception Ex)
            {
            }
        }



        /// <summary>
        /// Gets the year lord pj from CallVarshphalVarsheshwar and computes its 1-based house from
        /// the annual ascendant, and the house of the ascendant sign's lord. For i1 = 3 it returns
        /// pj in lodh, with a three-level lsn; for any other value it returns the lord's house in
        /// lodh, with a two-level lsn.
        /// </summary>
        private void GetYearLordPosition(short i1, ref short lodh, ref short lhsh, ref short lsn)
        {
            try
            {
                float[] pVPanch = new float[8];
                byte[] N = new byte[5];
                byte[] N1 = new byte[5];
                byte pj = 0;
                // This call runs the whole strength and ranking pipeline. Only the returned year
                // lord pj is used.
                CallVarshphalVarsheshwar(out N, out pVPanch, out N1, out pj);

                lodh = (short)(Astronomy.yw(GlobalFunction.VarshPhalSet.Rasi[pj] - GlobalFunction.VarshPhalSet.Rasi[0], 12) + 1);
                lhsh = (short)(Astronomy.yw(GlobalFunction.VarshPhalSet.Rasi[(short)Astronomy.RLord(GlobalFunction.VarshPhalSet.Rasi[0])] - GlobalFunction.VarshPhalSet.Rasi[0], 12) + 1);

                // For i1 = 3: houses 7, 8 and 12 give 2; houses 2, 4 and 6 give 1; the rest give
                // 0. Otherwise houses 4, 6, 7, 8 and 12 give 1.
                if (i1 == 3)
                {
                    if (lodh == 7 || lodh == 8 || lodh == 12)
                        lsn = 2;
                    else if (lodh == 2 || lodh == 4 || lodh == 6)
                        lsn = 1;
                    else
                        lsn = 0;
                }
                else
                {
                    if (lodh == 7 || lodh == 8 || lodh == 12 || lodh == 4 || lodh == 6)
                        lsn = 1;
                    else
                        lsn = 0;
                }


                if (i1 == 3)
                    lodh = pj;
                else
                    lodh = lhsh;
            }
            catch (Exception Ex)
            {
            }

        }

        /// <summary>
        /// Looks up one prediction text in the database and stores it in
        /// GlobalFunction.gPredictionText. OptSub 0 and 1 use the index-10 placement, and 2 and 3
        /// use the year lord. The reference arguments are passed in the order s1, s3, s2, so s1
        /// gets lodh, s3 gets lhsh and s2 gets lsn.
        /// </summary>
        public void CallVPReading(int OptSub, byte currentLangCode)
        {
            try
            {
                String q = string.Empty;
                short s1 = 0;
                short s2 = 0;
                short s3 = 0;

                GlobalFunction.SetLanguage(currentLangCode);
                Int32 OptSubV = OptSub;
                switch (OptSubV)
                {
                    case 0:
                        GetMunthaPosition((short)1, ref s1, ref s3, ref s2);
                        q = "Jupi";
                        GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(q, 0, (ushort)s1, 0, 0, 0, 0, 0, 0, (ushort)s2);
                        break;
                    case 1:
                        GetMunthaPosition((short)2, ref s1, ref s3, ref s2);
                        q = "2ndLo";
                        // Case 1 sends the house of the index-10 sign's lord instead of the
                        // point's own house.
                        s1 = s3;
                        GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(q, 0, (ushort)s1, 0, 0, 0, 0, 0, 0, (ushort)s2);
                        break;
                    case 2:
                        // Because i1 is 3, s1 comes back as the year-lord body number rather than
                        // a house, and that number is the key sent to the database.
                        GetYearLordPosition((short)3, ref s1, ref s3, ref s2);
                        q = "YearL1";
                        GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(q, 0, (ushort)s1, 0, 0, 0, 0, 0, 0, (ushort)s2);
                        break;
                    case 3:
                        GetYearLordPosition((short)4, ref s1, ref s3, ref s2);
                        q = "YearL2";
                        s1 = s3;
                        GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(q, 0, (ushort)s1, 0, 0, 0, 0, 0, 0, (ushort)s2);
                        break;
                }
                // Any OptSub other than 0 to 3 leaves gPredictionText unchanged but still sets
                // this flag.
                GlobalFunction.PredictionFromDBFlag = true;
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Builds the yoga matrix, clears the result arrays and fills them through SetAryYoga. The
        /// out parameters receive the class's own arrays rather than copies, so a later call
        /// changes what earlier callers hold.
        /// </summary>
        public void CallVPYoga(out short[] tVPYogaFormed, out short[][] tVPYogaPlanet, out short[][] tVPYogaPosition, out short[][] tVPYogaRasi, out short[] tVPYogaPredNo, out double[][] tVPYogaDeg)
        {
            tVPYogaFormed = null;
            tVPYogaPlanet = null;
            tVPYogaPosition = null;
            tVPYogaRasi = null;
            tVPYogaPredNo = null;
            tVPYogaDeg = null;

            try
            {
                int i1, i2;
                short[][] pVPYoga;
                FillVarshYoga(out pVPYoga);

                // Clears flags, prediction numbers, signs, codes and bodies for all 30 slots,
                // because SetAryYoga only writes the slots it finds formed.
                for (i1 = 0; i1 < 30; i1++)
                {
                    VarshPhalYogaFormed[i1] = 0;
                    VarshPhalYogaPredNo[i1] = 0;
                    for (i2 = 0; i2 < 2; i2++)
                    {
                        VarshPhalYogaRasi[i1][i2] = 0;
                        VarshPhalYogaPosition[i1][i2] = 0;
                    }
                    for (i2 = 0; i2 < 4; i2++)
                    {
                        VarshPhalYogaPlanet[i1][i2] = 0;
                    }
                }
                SetAryYoga();
                tVPYogaFormed = VarshPhalYogaFormed;
                tVPYogaPlanet = VarshPhalYogaPlanet;
                tVPYogaPosition = VarshPhalYogaPosition;
                tVPYogaRasi = VarshPhalYogaRasi;
                tVPYogaPredNo = VarshPhalYogaPredNo;
                tVPYogaDeg = VarshPhalYogaDeg;
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Fills VarshPhalYogaMatrix by pairing the annual ascendant's lord with each other body 1
        /// to 7 and running the yoga tests. It then adds rows 15 and 16 and returns a reference to
        /// the matrix itself. Every register is reset first, so results do not depend on an earlier
        /// run.
        /// </summary>
        public void FillVarshYoga(out short[][] pVPYoga)
        {
            pVPYoga = null;

            try
            {
                int i1, i2;
                byte[] lVarshPhalLordRasi = new byte[10];
                VarshphalInit();
                Rasilord = 0;
                AspectFlag = 0;
                OrbFlag = 0;
                ApplyFlag = 0;
                GoodAspectFlag = 0;
                SearchFlag = 0;
                PredictionNo = 0;
                Planet1 = 0;
                Planet2 = 0;
                SavedPlanet2 = 0;
                SavedPlanet1 = 0;
                LoopPlanet = 0;
                Planet1Fast = 0;
                Planet2Fast = 0;
                ResultPlanet = 0;
                FoundFlag = 0;
                // Array.Clear zeroes all 8 entries of every row, including rows and columns that
                // the tests never write.
                for (i1 = 0; i1 < 17; i1++)
                    Array.Clear(VarshPhalYogaMatrix[i1], 0, 8);
                Teva objTeva = new Teva();
                objTeva.CalcPlacement(ref lVarshPhalLordRasi, GlobalFunction.VarshPhalSet.Rasi);

                // PlanetDeg stores the degree within the sign, so every orb and speed comparison
                // in the helpers works on degrees from 0 to 30, not on full longitudes.
                for (i2 = 0; i2 <= 12; i2++)
                {
                    PlanetRasi[i2] = (short)(GlobalFunction.VarshPhalSet.Rasi[i2] - 1);
                    PlanetDeg[i2] = Astronomy.yw(GlobalFunction.VarshPhalSet.PlanetDegree[i2], 30);
                    PlanetRetro[i2] = GlobalFunction.VarshPhalSet.Retro[i2];

                    if (i2 < 10)
                    {
                        PlanetDignity[i2] = lVarshPhalLordRasi[i2];
                    }
                }

                // Row 1 is set only if none of bodies 1 to 7 lies 2, 5, 8 or 11 signs after the
                // ascendant.
                VarshPhalYogaMatrix[1][1] = 1;
                for (i1 = 1; i1 <= 7; i1++)
                {
                    if (PlanetRasi[i1] == Astronomy.yw(PlanetRasi[0] + 2, 12) || PlanetRasi[i1] == Astronomy.yw(PlanetRasi[0] + 5, 12) || PlanetRasi[i1] == Astronomy.yw(PlanetRasi[0] + 8, 12) || PlanetRasi[i1] == Astronomy.yw(PlanetRasi[0] + 11, 12))
                    {
                        VarshPhalYogaMatrix[1][1] = 0;
                    }
                }

                // Row 2 is the reverse test: it stays 1 only if every one of bodies 1 to 7 lies at
                // one of those four offsets.
                VarshPhalYogaMatrix[2][1] = 1;
                for (i1 = 1; i1 <= 7; i1++)
                {
                    if (PlanetRasi[i1] != Astronomy.yw(PlanetRasi[0] + 2, 12) && PlanetRasi[i1] != Astronomy.yw(PlanetRasi[0] + 5, 12) && PlanetRasi[i1] != Astronomy.yw(PlanetRasi[0] + 8, 12) && PlanetRasi[i1] != Astronomy.yw(PlanetRasi[0] + 11, 12))
                    {
                        VarshPhalYogaMatrix[2][1] = 0;
                    }
                }

                // The lord of the annual ascendant sign becomes Planet1 for every pairing.
                // SetYogaPredNo and the row-4 numbering also compare against Rasilord.
                Rasilord = RasiLords[PlanetRasi[0]];
                for (i1 = 1; i1 <= 7; i1++)
                {
                    if (Rasilord != i1)
                    {
                        Planet1 = Rasilord;
                        Planet2 = (short)i1;

                        // No sign aspect, or an aspect outside orb, sends the pair to the tests
                        // that look for a third body (Nakta, Yamaya) or for a degree above 29
                        // (Tambira).
                        CheckAspect();
                        if (AspectFlag == 0)
                        {
                            SetNakta();
                            SetYamaya();
                            SetTambira();
                        }
                        else
                        {
                            // CheckSpeed must run before CheckOrb: it sets ApplyFlag, and CheckOrb
                            // leaves in AspectAngle the degree gap that SetIthasala reads.
                            CheckSpeed();
                            CheckOrb();
                            if (OrbFlag == 0)
                            {
                                SetNakta();
                                SetYamaya();
                                SetTambira();
                            }
                            else
                            {
                                // A pair that is within orb but not applying is marked in row 4,
                                // and the tests below are skipped.
                                if (ApplyFlag == 0)
                                {
                                    VarshPhalYogaMatrix[4][Planet2] = 1;
                                }
                                else
                                {
                                    SetIthasala();
                                    SetManau();
                                    SetKamboola();
                                    SetRadda();
                                    // SetDuphaliKuttha and SetDutthothaDavira read Planet1 and
                                    // Planet2, which SetRadda can leave changed, so the saved pair
                                    // is put back before each of them.
                                    Planet1 = SavedPlanet1;
                                    Planet2 = SavedPlanet2;
                                    SetDuphaliKuttha();
                                    Planet1 = SavedPlanet1;
                                    Planet2 = SavedPlanet2;
                                    SetDutthothaDavira();
                                    Planet1 = SavedPlanet1;
                                    Planet2 = SavedPlanet2;
                                }
                            }
                        }
                    }
                }
                // Row 15: if Planet1 has dignity 1 to 4, the first other body among 1 to 7 with
                // dignity 1 to 4 is marked. Planet1 is whatever the pairing loop left in it.
                SavedPlanet1 = Planet1;
                SavedPlanet2 = Planet2;
                if (PlanetDignity[Planet1] > 0 && PlanetDignity[Planet1] < 5)
                {
                    LoopPlanet = 1;
                    while (LoopPlanet <= 7)
                    {
                        if ((LoopPlanet != Planet1) && (PlanetDignity[LoopPlanet] > 0) && (PlanetDignity[LoopPlanet] < 5))
                        {
                            VarshPhalYogaMatrix[15][LoopPlanet] = 1;
                            break;
                        }
                        LoopPlanet++;
                    }

                    if (LoopPlanet > 7)
                    {
                        LoopPlanet = 7;
                    }
                }

                // Row 16 is considered only when column 1 of row 15 is 0. It marks the first other
                // body that has a good aspect with body 1, is retrograde, or has dignity 6 or 7,
                // provided Planet1 meets the same test first.
                LoopPlanet = 1;
                if (VarshPhalYogaMatrix[15][LoopPlanet] == 0)
                {
                    SavedPlanet1 = Planet1;
                    SavedPlanet2 = Planet2;
                    Planet2 = 1;
                    if (Planet1 == 1)
                    {
                        GoodAspectFlag = 0;
                    }
                    else
                        CheckAspect();
                    // Body 1 cannot be tested against itself, so GoodAspectFlag is cleared for it
                    // instead of calling CheckAspect.
                    if (GoodAspectFlag == 1 || PlanetRetro[Planet1] > 0 || PlanetDignity[Planet1] == 6 || PlanetDignity[Planet1] == 7)
                    {
                        LoopPlanet = 1;
                        while (LoopPlanet <= 7)
                        {
                            if (LoopPlanet != Planet1)
                            {
                                Planet2 = 1;
                                Planet1 = LoopPlanet;
                                if (Planet1 == 1)
                                {
                                    GoodAspectFlag = 0;
                                }
                                else
                                    CheckAspect();
                                if (GoodAspectFlag == 1 || PlanetRetro[LoopPlanet] > 0 || PlanetDignity[LoopPlanet] == 6 || PlanetDignity[LoopPlanet] == 7)
                                {
                                    VarshPhalYogaMatrix[16][LoopPlanet] = 1;
                                    break;
                                }
                            }
                            LoopPlanet++;
                        }
                        if (LoopPlanet > 7)
                        {
                            LoopPlanet = 7;
                        }
                    }
                }

                Planet1 = SavedPlanet1;
                Planet2 = SavedPlanet2;
                pVPYoga = VarshPhalYogaMatrix;
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Turns the matrix into numbered result slots with bodies, signs, degrees, codes and
        /// prediction numbers. Rows 3 and 4 can fill several slots each. Rows 5 to 16 each fill one
        /// slot from the highest-numbered body that matched, because every match overwrites
        /// Planet2.
        /// </summary>
        private void SetAryYoga()
        {
            try
            {
                if (VarshPhalYogaMatrix[1][1] == 1) VarshPhalYogaFormed[0] = 1;
                if (VarshPhalYogaMatrix[2][1] == 1) VarshPhalYogaFormed[1] = 1;

                short lTemp;
                short i2;
                i2 = 2;
                // Row 3 (Ithasala) fills slots starting at 2, one per marked body, so at most
                // slots 2 to 8 are used. [2] holds the code 1, 2 or 3 from SetIthasala.
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[3][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                        VarshPhalYogaPlanet[i2][2] = VarshPhalYogaMatrix[3][Planet2];
                        CheckSpeed();
                        // When Planet2 is the one CheckSpeed flags, the pair is swapped so that
                        // [0] holds the flagged body. It is swapped back before SetYogaPredNo
                        // reads Planet2.
                        if (Planet2Fast == 1)
                        {
                            lTemp = Planet1;
                            Planet1 = Planet2;
                            Planet2 = lTemp;
                        }
                        VarshPhalYogaPlanet[i2][0] = Planet1;
                        VarshPhalYogaRasi[i2][0] = (short)(PlanetRasi[Planet1] + 1);
                        VarshPhalYogaDeg[i2][0] = PlanetDeg[Planet1];
                        VarshPhalYogaPlanet[i2][1] = Planet2;
                        VarshPhalYogaRasi[i2][1] = (short)(PlanetRasi[Planet2] + 1);
                        VarshPhalYogaDeg[i2][1] = PlanetDeg[Planet2];
                        if (Planet2Fast == 1)
                        {
                            lTemp = Planet1;
                            Planet1 = Planet2;
                            Planet2 = lTemp;
                        }
                        SetYogaPredNo();
                        VarshPhalYogaPredNo[i2] = PredictionNo;
                        i2++;
                    }
                    LoopPlanet++;
                }

                // Row 4 fills slots starting at 10. Here the swap happens when Planet1 is flagged,
                // so [0] holds the body that was not flagged.
                i2 = 10;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[4][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                        CheckSpeed();
                        if (Planet1Fast == 1)
                        {
                            lTemp = Planet1;
                            Planet1 = Planet2;
                            Planet2 = lTemp;
                        }
                        VarshPhalYogaPlanet[i2][0] = Planet1;
                        VarshPhalYogaRasi[i2][0] = (short)(PlanetRasi[Planet1] + 1);
                        VarshPhalYogaDeg[i2][0] = PlanetDeg[Planet1];
                        VarshPhalYogaPlanet[i2][1] = Planet2;
                        VarshPhalYogaRasi[i2][1] = (short)(PlanetRasi[Planet2] + 1);
                        VarshPhalYogaDeg[i2][1] = PlanetDeg[Planet2];
                        if (Planet1Fast == 1)
                        {
                            lTemp = Planet1;
                            Planet1 = Planet2;
                            Planet2 = lTemp;
                        }
                        // Row-4 numbers follow the SetYogaPredNo pattern shifted by 72. For
                        // example, ascendant sign 3, Rasilord 4 and Planet2 6 give 72 + 18 + 5 =
                        // 95, and all values stay within 73 to 144.
                        PredictionNo = (byte)(72 + PlanetRasi[0] * 6);
                        if (Planet2 > Rasilord)
                            PredictionNo = (byte)(PredictionNo + (Planet2 - 1));
                        else
                            PredictionNo = (byte)(PredictionNo + Planet2);
                        VarshPhalYogaPredNo[i2] = PredictionNo;
                        i2++;
                    }
                    LoopPlanet++;
                }

                i2 = 18;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[5][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                // The slot is filled from the last body that matched in the loop above, and
                // Planet1 still holds whatever body the earlier sections left in it.
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    VarshPhalYogaPlanet[i2][2] = VarshPhalYogaMatrix[5][Planet2];
                    SetYogaPredNo();
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 19;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[6][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    VarshPhalYogaPlanet[i2][2] = VarshPhalYogaMatrix[6][Planet2];
                    // A Yamaya match whose body also has a Nakta entry takes the fixed number 154
                    // instead of the computed one.
                    if (VarshPhalYogaMatrix[5][Planet2] == 0)
                    {
                        SetYogaPredNo();
                    }
                    else
                    {
                        PredictionNo = 154;
                    }
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 20;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[7][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    // Manau codes 3 and 7 mean Planet1 is aspected by body 3 or 7, and are stored
                    // as they are. Codes 4 and 8 mean Planet2 is aspected and become 3 and 7. So
                    // [2] always holds the aspecting body, and [3] holds which member of the pair
                    // it aspects.
                    VarshPhalYogaPlanet[i2][2] = (VarshPhalYogaMatrix[7][Planet2] == 3 || VarshPhalYogaMatrix[7][Planet2] == 7 ? VarshPhalYogaMatrix[7][Planet2] : (short)(VarshPhalYogaMatrix[7][Planet2] - 1));
                    VarshPhalYogaPlanet[i2][3] = (VarshPhalYogaMatrix[7][Planet2] == 3 || VarshPhalYogaMatrix[7][Planet2] == 7 ? Planet1 : Planet2);
                    PredictionNo = 147;
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 21;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[8][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    VarshPhalYogaPlanet[i2][2] = VarshPhalYogaMatrix[8][Planet2];
                    PredictionNo = 148;
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 22;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[9][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    VarshPhalYogaPlanet[i2][2] = VarshPhalYogaMatrix[9][Planet2];
                    PredictionNo = 149;
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 23;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[10][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    PredictionNo = 150;
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 24;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[11][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    // Radda values below 8 are a body number and get display code 4. Values 8 to
                    // 13 come in pairs by cause: retrograde gives 5, dignity 7 gives 6 and dignity
                    // 6 gives 7, with the even value naming Planet1 and the odd value Planet2.
                    if (VarshPhalYogaMatrix[11][Planet2] < 8)
                    {
                        VarshPhalYogaPlanet[i2][2] = VarshPhalYogaMatrix[11][Planet2];
                        VarshPhalYogaPosition[i2][0] = 4;
                    }
                    else
                    {
                        if (VarshPhalYogaMatrix[11][Planet2] == 8)
                        {
                            VarshPhalYogaPlanet[i2][2] = Planet1;
                            VarshPhalYogaPosition[i2][0] = 5;
                        }
                        if (VarshPhalYogaMatrix[11][Planet2] == 9)
                        {
                            VarshPhalYogaPlanet[i2][2] = Planet2;
                            VarshPhalYogaPosition[i2][0] = 5;
                        }
                        if (VarshPhalYogaMatrix[11][Planet2] == 10)
                        {
                            VarshPhalYogaPlanet[i2][2] = Planet1;
                            VarshPhalYogaPosition[i2][0] = 6;
                        }
                        if (VarshPhalYogaMatrix[11][Planet2] == 11)
                        {
                            VarshPhalYogaPlanet[i2][2] = Planet2;
                            VarshPhalYogaPosition[i2][0] = 6;
                        }
                        if (VarshPhalYogaMatrix[11][Planet2] == 12)
                        {
                            VarshPhalYogaPlanet[i2][2] = Planet1;
                            VarshPhalYogaPosition[i2][0] = 7;
                        }
                        if (VarshPhalYogaMatrix[11][Planet2] == 13)
                        {
                            VarshPhalYogaPlanet[i2][2] = Planet2;
                            VarshPhalYogaPosition[i2][0] = 7;
                        }
                    }
                    PredictionNo = 151;
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 25;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[12][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    // The pair is reordered by CheckSpeed, so [2] holds the flagged body. Its
                    // retrograde state or dignity then decides the first display code, and the
                    // other body's dignity 1 to 4 decides the second (8 to 11).
                    CheckSpeed();
                    if (Planet2Fast == 1)
                    {
                        lTemp = Planet1;
                        Planet1 = Planet2;
                        Planet2 = lTemp;
                    }
                    VarshPhalYogaPlanet[i2][2] = Planet1;
                    if (VarshPhalYogaMatrix[12][Planet2] == 1)
                    {
                        VarshPhalYogaPosition[i2][0] = 3;
                    }
                    if (VarshPhalYogaMatrix[12][Planet2] == 2)
                    {
                        if (PlanetRetro[Planet1] > 0)
                        {
                            VarshPhalYogaPosition[i2][0] = 5;
                        }
                        else
                            if (PlanetDignity[Planet1] == 6)
                            {
                                VarshPhalYogaPosition[i2][0] = 6;
                            }
                            else
                                if (PlanetDignity[Planet1] == 7)
                                {
                                    VarshPhalYogaPosition[i2][0] = 7;
                                }
                    }
                    VarshPhalYogaPlanet[i2][3] = Planet2;
                    if (PlanetDignity[Planet2] == 1)
                    {
                        VarshPhalYogaPosition[i2][1] = 8;
                    }
                    else if (PlanetDignity[Planet2] == 2)
                    {
                        VarshPhalYogaPosition[i2][1] = 9;
                    }
                    else if (PlanetDignity[Planet2] == 3)
                    {
                        VarshPhalYogaPosition[i2][1] = 10;
                    }
                    else if (PlanetDignity[Planet2] == 4)
                    {
                        VarshPhalYogaPosition[i2][1] = 11;
                    }
                    PredictionNo = 152;
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                // Only matrix values equal to 8, which SetDutthothaDavira writes when both members
                // of the pair pass, count for this slot.
                i2 = 26;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[13][LoopPlanet] == 8)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }

                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    if (VarshPhalYogaMatrix[13][Planet2] == 8)
                    {
                        VarshPhalYogaPosition[i2][0] = 1;
                    }
                    else
                    {
                        VarshPhalYogaPosition[i2][1] = 1;
                        VarshPhalYogaPlanet[i2][2] = VarshPhalYogaMatrix[13][Planet2];
                        VarshPhalYogaPlanet[i2][3] = Planet2;
                    }
                    PredictionNo = 153;
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                i2 = 27;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[14][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }

                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPlanet[i2][0] = Planet1;
                    VarshPhalYogaPlanet[i2][1] = Planet2;
                    VarshPhalYogaPlanet[i2][2] = Planet2;
                    VarshPhalYogaPlanet[i2][3] = VarshPhalYogaMatrix[14][Planet2];
                    // The Tambira partner's dignity 1 to 4 becomes the display code 8 to 11. Nakta
                    // and Yamaya entries for the same body replace the number with 154 or 155.
                    if (PlanetDignity[VarshPhalYogaMatrix[14][Planet2]] == 1)
                    {
                        VarshPhalYogaPosition[i2][0] = 8;
                    }
                    else if (PlanetDignity[VarshPhalYogaMatrix[14][Planet2]] == 2)
                    {
                        VarshPhalYogaPosition[i2][0] = 9;
                    }
                    else if (PlanetDignity[VarshPhalYogaMatrix[14][Planet2]] == 3)
                    {
                        VarshPhalYogaPosition[i2][0] = 10;
                    }
                    else if (PlanetDignity[VarshPhalYogaMatrix[14][Planet2]] == 4)
                    {
                        VarshPhalYogaPosition[i2][0] = 11;
                    }
                    if (VarshPhalYogaMatrix[5][Planet2] == 0 && VarshPhalYogaMatrix[6][Planet2] == 0)
                    {
                        SetYogaPredNo();
                    }
                    if (VarshPhalYogaMatrix[5][Planet2] != 0)
                    {
                        PredictionNo = 154;
                    }
                    else if (VarshPhalYogaMatrix[6][Planet2] != 0)
                    {
                        PredictionNo = 155;
                    }
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }

                // Slots 28 and 29 record only the formed flag and a fixed prediction number; no
                // bodies are copied into them.
                i2 = 28;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[15][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                PredictionNo = 156;
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }
                i2 = 29;
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (VarshPhalYogaMatrix[16][LoopPlanet] != 0)
                    {
                        VarshPhalYogaFormed[i2] = 1;
                        Planet2 = LoopPlanet;
                    }
                    LoopPlanet++;
                }
                if (LoopPlanet > 7)
                    LoopPlanet = 7;
                PredictionNo = 157;
                if (VarshPhalYogaFormed[i2] == 1)
                {
                    VarshPhalYogaPredNo[i2] = PredictionNo;
                }
            }
            catch (Exception Ex)
            {
            }
        }


        /// <summary>
        /// Returns the database text for the given table and option in the selected language, or an
        /// empty string if the lookup throws.
        /// </summary>
        public string CallVPYogaDetails(string TableName, byte optsub, bool YogaFormed, byte currentLangCode)
        {
            string lTxt = string.Empty;
            try
            {
                GlobalFunction.SetLanguage(currentLangCode);
                lTxt = GlobalFunction.DBObj.GetPredictionText(TableName, optsub, 0, 0, 0, 0, 0, 0, 0, 0);
            }
            catch (Exception Ex)
            {
            }
            return lTxt;
        }

        /// <summary>
        /// Returns the same array as CalcYearRasi; each call builds a new one.
        /// </summary>
        internal short[] GetPushkarPosition() { return CalcYearRasi(); }

        /// <summary>
        /// Returns 1-based annual signs for entries 0 to 10. Entries 0 and 10 come from the annual
        /// chart. Entries 1 to 9 are computed by moving the birth signs by offsets taken from the
        /// year count, and entries 11 and 12 stay 0.
        /// </summary>
        internal short[] CalcYearRasi()
        {
            short i1, i2;
            ushort uyear;
            short[] pAYD = new short[13];
            VarshphalInit();
            // uyear counts the prediction year as 1 for the birth year, so the cycle below is
            // year-based rather than degree-based.
            uyear = (ushort)(GlobalFunction.VarshPhalSet.OptPredictionYear - GlobalFunction.MaleSet.DOB.Year + 1);
            pAYD[0] = VarshRasi[0];
            for (i2 = 1; i2 <= 8; i2++)
            {
                // When Astronomy.yw(uyear, 4) returns 0 the offset is 3; otherwise it is that
                // value minus 1. The offset is added to the birth sign.
                i1 = (short)(Astronomy.yw(uyear, 4));
                if (i1 == 0)
                {
                    i1 = 3;
                    pAYD[i2] = (short)(Astronomy.yw(BirthRasi[i2] + i1, 12));
                }
                else
                {
                    i1--;
                    pAYD[i2] = (short)(Astronomy.yw(BirthRasi[i2] + i1, 12));
                }

                // Body 2 uses a nine-step cycle instead, with an offset of 8 when Astronomy.yw
                // returns 0 and of that value minus 1 otherwise, which replaces the value set
                // above.
                if (i2 == 2)
                {
                    i1 = (short)(Astronomy.yw(uyear, 9));
                    if (i1 == 0)
                    {
                        i1 = 8;
                        pAYD[i2] = (short)(Astronomy.yw(BirthRasi[i2] + i1, 12));
                    }
                    else
                    {
                        i1--;
                        pAYD[i2] = (short)(Astronomy.yw(BirthRasi[i2] + i1, 12));
                    }
                }

                // Body 8 moves backwards through the four-step cycle, with an offset of 5 at zero,
                // and entry 9 is set six signs away from it.
                if (i2 == 8)
                {
                    i1 = (short)(Astronomy.yw(uyear, 4));
                    if (i1 == 0)
                    {
                        i1 = 5;
                        pAYD[i2] = (short)(Astronomy.yw(BirthRasi[i2] - i1, 12));
                        pAYD[i2 + 1] = (short)(Astronomy.yw(pAYD[i2] + 6, 12));
                    }
                    else
                    {
                        i1--;
                        pAYD[i2] = (short)(Astronomy.yw(BirthRasi[i2] - i1, 12));
                        pAYD[i2 + 1] = (short)(Astronomy.yw(pAYD[i2] + 6, 12));
                    }
                }
            }
            // Entry 10 is taken from the annual chart, and then entries 0 to 10 are shifted from
            // 0-based to 1-based.
            pAYD[10] = VarshRasi[10];
            for (i2 = 0; i2 < 11; i2++)
            {
                pAYD[i2]++;
            }
            return pAYD;
        }

        /// <summary>
        /// Refreshes BirthRasi and VarshRasi from the two sets' degrees and rebuilds the index-10
        /// point in VarshPhalSet. Every table method calls it first. It writes PlanetDegree, Rasi,
        /// Retro, Nakshatra and Combust at index 10 of the annual set.
        /// </summary>
        public void VarshphalInit()
        {
            try
            {
                for (short i = 0; i <= 12; i++)
                {
                    // The +1 and -1 cancel, so each entry is floor(degree / 30), a 0-based sign.
                    BirthRasi[i] = (byte)((Math.Floor(GlobalFunction.MaleSet.PlanetDegree[i] / 30) + 1 - 1));
                }

                // The index-10 point moves 30 degrees per elapsed year and 2.5 degrees per month
                // offset from the birth index-0 degree. For example, 34 years and dMth 4 add 1020
                // + 10 = 1030 degrees before Astronomy.yw.
                GlobalFunction.VarshPhalSet.PlanetDegree[10] = Astronomy.yw(GlobalFunction.MaleSet.PlanetDegree[0] + 30 * (GlobalFunction.VarshPhalSet.OptPredictionYear - GlobalFunction.MaleSet.DOB.Year) + 2.5 * dMth, 360);
                // The terms add up to floor(degree / 30) + 1, a 1-based sign, which matches the
                // 1-based Rasi values the rest of the set uses.
                GlobalFunction.VarshPhalSet.Rasi[10] = (byte)(Math.Floor(GlobalFunction.VarshPhalSet.PlanetDegree[10] / 30) + 1 - 1 + 1);
                GlobalFunction.VarshPhalSet.Retro[10] = 0;
                // floor(degree × 3 / 40) + 1 goes up every 13⅓ degrees. For example, 100 degrees
                // gives floor(7.5) + 1 = 8.
                GlobalFunction.VarshPhalSet.Nakshatra[10] = (byte)(Math.Floor(GlobalFunction.VarshPhalSet.PlanetDegree[10] * 3 / 40) + 1);
                GlobalFunction.VarshPhalSet.Combust[10] = 0;
                // The distance to body 1 is folded to 0 to 180 (for example, 340 becomes 20). A
                // distance of 15 or less gives Combust 1, and 3 or less gives 2.
                double ChCon = Astronomy.yw(GlobalFunction.VarshPhalSet.PlanetDegree[10] - GlobalFunction.VarshPhalSet.PlanetDegree[1], 360);
                if (ChCon > 180)
                    ChCon = 360 - ChCon;
                if (ChCon <= 15)
                    GlobalFunction.VarshPhalSet.Combust[10] = 1;
                if (ChCon <= 3)
                    GlobalFunction.VarshPhalSet.Combust[10] = 2;

                for (short i = 0; i <= 12; i++)
                {
                    VarshRasi[i] = (byte)Math.Floor(GlobalFunction.VarshPhalSet.PlanetDegree[i] / 30);
                }
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Sets AspectFlag and GoodAspectFlag from the sign distance between Planet1 and Planet2,
        /// taken as a multiple of 30 degrees, and stores it in AspectAngle. 0, 120 and 240 set both
        /// flags; 60, 90, 180, 270 and 300 set only AspectFlag.
        /// </summary>
        private void CheckAspect()
        {
            AspectFlag = 0;
            GoodAspectFlag = 0;
            // Whole signs are used, not degrees. For example, Planet1 in sign 2 and Planet2 in
            // sign 6 give a raw 120 before Astronomy.yw. A distance of 0 (same sign) counts as a
            // good aspect.
            AspectAngle = Astronomy.yw((short)(PlanetRasi[Planet2] * 30 - PlanetRasi[Planet1] * 30), 360);
            if ((AspectAngle == 0) || (AspectAngle == 110) || (AspectAngle == 130) || (AspectAngle == 120) || (AspectAngle == 240) || (AspectAngle == 230) || (AspectAngle == 250))
            {
                GoodAspectFlag = 1;
                AspectFlag = 1;
            }
            if ((AspectAngle == 60) || (AspectAngle == 300) || (AspectAngle == 180) || (AspectAngle == 90) || (AspectAngle == 270))
            {
                AspectFlag = 1;
            }
        }

        /// <summary>
        /// Sets OrbFlag when the gap between the two bodies' degrees within their signs is no more
        /// than the average of their han values. For example, bodies 2 and 4 allow (12 + 7) / 2 =
        /// 9.5 degrees. It also replaces AspectAngle with that gap.
        /// </summary>
        private void CheckOrb()
        {
            // Indexed by body 1 to 7; entry 0 is never used because the helpers only pass bodies 1
            // to 7.
            double[] han = { 0, 15, 12, 8, 7, 9, 7, 9 };
            OrbFlag = 0;
            AspectAngle = Math.Abs(PlanetDeg[Planet2] - PlanetDeg[Planet1]);
            if ((AspectAngle <= (han[Planet2] + han[Planet1]) / 2))
            {
                OrbFlag = 1;
            }
        }
        /// <summary>
        /// Scans tfxr in the order 2, 4, 6, 1, 3, 5, 7 and flags whichever of Planet1 or Planet2
        /// appears first. ApplyFlag is set when that body has the smaller degree within its sign.
        /// For example, with bodies 3 and 6, body 6 comes first, and ApplyFlag is 1 if its degree
        /// is below body 3's.
        /// </summary>
        private void CheckSpeed()
        {
            double[] tfxr = { 0, 2, 4, 6, 1, 3, 5, 7 };
            ApplyFlag = 0;
            Planet1Fast = 0;
            Planet2Fast = 0;
            SpeedIdx = 1;
            while (SpeedIdx <= 7)
            {
                if (Planet1 == tfxr[SpeedIdx])
                {
                    Planet1Fast = 1;
                    if (PlanetDeg[Planet1] < PlanetDeg[Planet2])
                    {
                        ApplyFlag = 1;
                    }
                }
                if (Planet2 == tfxr[SpeedIdx])
                {
                    Planet2Fast = 1;
                    if (PlanetDeg[Planet2] < PlanetDeg[Planet1])
                    {
                        ApplyFlag = 1;
                    }
                }
                // The scan stops at the first match, so only one Fast flag is ever set. If neither
                // body is in the list, both stay 0 and ApplyFlag stays 0.
                if (Planet1Fast == 1)
                {
                    break;
                }
                if (Planet2Fast == 1)
                {
                    return;
                }

                SpeedIdx++;
            }
        }

        /// <summary>
        /// Writes the row-3 code for Planet2. The degree gap that CheckOrb left in AspectAngle is
        /// compared with 0, so code 1 requires equal degrees within the sign. Otherwise the code is
        /// 3 for different signs and 2 for the same sign. Planet2Fast is cleared as a side effect.
        /// </summary>
        private void SetIthasala()
        {
            Planet2Fast = 0;
            if (AspectAngle <= Planet2Fast)
            {
                VarshPhalYogaMatrix[3][Planet2] = 1;
            }
            else
            {
                if (PlanetRasi[Planet2] != PlanetRasi[Planet1])
                {
                    VarshPhalYogaMatrix[3][Planet2] = 3;
                }
                else
                {
                    VarshPhalYogaMatrix[3][Planet2] = 2;
                }
            }
        }

        /// <summary>
        /// Looks for a third body, other than the pair, that CheckSpeed flags ahead of both members
        /// and that has an aspect within orb to each. Such a body is stored in row 5 for
        /// SavedPlanet2; a later match overwrites an earlier one. Planet1 and Planet2 are restored
        /// at the end.
        /// </summary>
        private void SetNakta()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            SearchFlag = 1;
            for (LoopPlanet = 1; LoopPlanet <= 7; LoopPlanet++)
            {
                if (LoopPlanet != SavedPlanet1 && LoopPlanet != SavedPlanet2)
                {
                    Planet1 = LoopPlanet;
                    Planet2 = SavedPlanet1;
                    CheckSpeed();
                    // Planet1Fast after each CheckSpeed call means LoopPlanet comes before that
                    // member in the tfxr order.
                    if (Planet1Fast == 1)
                    {
                        Planet2 = SavedPlanet2;
                        CheckSpeed();
                        if (Planet1Fast == 1)
                        {
                            Planet2 = SavedPlanet1;
                            CheckAspect();
                            if (AspectFlag != 0)
                            {
                                CheckOrb();
                                if (OrbFlag != 0)
                                {
                                    Planet2 = SavedPlanet2;
                                    CheckAspect();
                                    if (AspectFlag != 0)
                                    {
                                        CheckOrb();
                                        if (OrbFlag != 0)
                                        {
                                            VarshPhalYogaMatrix[5][SavedPlanet2] = LoopPlanet;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Planet1 = SavedPlanet1;
            Planet2 = SavedPlanet2;
            SearchFlag = 0;
        }

        /// <summary>
        /// The same search as SetNakta, but the third body must come after both members in the tfxr
        /// order (Planet2Fast). The result goes to row 6.
        /// </summary>
        private void SetYamaya()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            SearchFlag = 1;
            for (LoopPlanet = 1; LoopPlanet <= 7; LoopPlanet++)
            {
                if (LoopPlanet != SavedPlanet1 && LoopPlanet != SavedPlanet2)
                {
                    Planet1 = LoopPlanet;
                    Planet2 = SavedPlanet1;
                    CheckSpeed();
                    if (Planet2Fast == 1)
                    {
                        Planet2 = SavedPlanet2;
                        CheckSpeed();
                        if (Planet2Fast == 1)
                        {
                            Planet2 = SavedPlanet1;
                            CheckAspect();
                            if (AspectFlag != 0)
                            {
                                CheckOrb();
                                if (OrbFlag != 0)
                                {
                                    Planet2 = SavedPlanet2;
                                    CheckAspect();
                                    if (AspectFlag != 0)
                                    {
                                        CheckOrb();
                                        if (OrbFlag != 0)
                                        {
                                            VarshPhalYogaMatrix[6][SavedPlanet2] = LoopPlanet;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Planet1 = SavedPlanet1;
            Planet2 = SavedPlanet2;
            SearchFlag = 0;
        }

        /// <summary>
        /// Checks whether body 3 or body 7 has a 90, 180 or 270-degree sign aspect within orb to
        /// either member of the pair. It stops at the first success and writes code 3 or 7 (Planet1
        /// aspected) or 4 or 8 (Planet2 aspected) into row 7. Pairs that include body 3 or 7 are
        /// skipped.
        /// </summary>
        private void SetManau()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            // This returns before any test and leaves row 7 unset, with Planet1 and Planet2
            // unchanged.
            if (Planet1 == 3 || Planet1 == 7 || Planet2 == 3 || Planet2 == 7)
                return;

            Planet1 = SavedPlanet1;
            Planet2 = 3;
            CheckAspect();
            if (AspectFlag == 1 && (AspectAngle == 180 || AspectAngle == 90 || AspectAngle == 270))
            {
                CheckOrb();
                if (OrbFlag == 1)
                {
                    VarshPhalYogaMatrix[7][SavedPlanet2] = 3;
                    Planet2 = SavedPlanet2;
                    return;
                }
            }

            Planet1 = SavedPlanet1;
            Planet2 = 7;
            CheckAspect();
            if (AspectFlag == 1 && (AspectAngle == 180 || AspectAngle == 90 || AspectAngle == 270))
            {
                CheckOrb();
                if (OrbFlag == 1)
                {
                    VarshPhalYogaMatrix[7][SavedPlanet2] = 7;
                    Planet2 = SavedPlanet2;
                    return;
                }
            }

            // For the second member, Planet1 is replaced, so the success paths below restore both
            // registers.
            Planet1 = SavedPlanet2;
            Planet2 = 3;
            CheckAspect();
            if (AspectFlag == 1 && (AspectAngle == 180 || AspectAngle == 90 || AspectAngle == 270))
            {
                CheckOrb();
                if (OrbFlag == 1)
                {
                    VarshPhalYogaMatrix[7][SavedPlanet2] = 4;
                    Planet1 = SavedPlanet1;
                    Planet2 = SavedPlanet2;
                    return;
                }
            }

            Planet1 = SavedPlanet2;
            Planet2 = 7;
            CheckAspect();
            if (AspectFlag == 1 && (AspectAngle == 180 || AspectAngle == 90 || AspectAngle == 270))
            {
                CheckOrb();
                if (OrbFlag == 1)
                {
                    VarshPhalYogaMatrix[7][SavedPlanet2] = 8;
                    Planet1 = SavedPlanet1;
                    Planet2 = SavedPlanet2;
                    return;
                }
            }
            Planet1 = SavedPlanet1;
            Planet2 = SavedPlanet2;
        }

        /// <summary>
        /// Tests body 2 against the pair. An applying aspect within orb from Planet1 to body 2, or
        /// from body 2 to Planet2, puts that member into row 8. Otherwise, when body 2's degree is
        /// above 28, it looks for a third body with dignity 1 to 3 that body 2 applies to within
        /// orb and writes it to row 9, or marks row 10. A pair that includes body 2 marks row 10
        /// directly.
        /// </summary>
        private void SetKamboola()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            FoundFlag = 0;
            if (Planet1 != 2 && Planet2 != 2)
            {
                Planet2 = 2;
                // ApplyFlag and OrbFlag are cleared before each step because a skipped CheckSpeed
                // or CheckOrb would otherwise leave stale flags from the earlier call and let the
                // chain go on wrongly.
                ApplyFlag = 0;
                OrbFlag = 0;
                CheckAspect();
                if (AspectFlag == 1)
                    CheckSpeed();
                if (ApplyFlag == 1)
                    CheckOrb();
                if (OrbFlag == 1)
                {
                    ResultPlanet = SavedPlanet1;
                }
                else
                {
                    Planet1 = 2;
                    Planet2 = SavedPlanet2;
                    ApplyFlag = 0;
                    OrbFlag = 0;
                    CheckAspect();
                    if (AspectFlag == 1)
                        CheckSpeed();
                    if (ApplyFlag == 1)
                        CheckOrb();
                    if (OrbFlag == 1)
                    {
                        ResultPlanet = SavedPlanet2;
                    }
                    else
                    {
                        // Body 2 at 28 degrees or less within its sign ends the search with rows 8
                        // to 10 unset.
                        if (PlanetDeg[2] <= 28)
                            return;
                        LoopPlanet = 1;
                        while (LoopPlanet <= 7)
                        {
                            if (LoopPlanet != SavedPlanet1 && LoopPlanet != SavedPlanet2 && LoopPlanet != 2 && PlanetDignity[LoopPlanet] != 0 && PlanetDignity[LoopPlanet] < 4)
                            {
                                Planet1 = 2;
                                Planet2 = LoopPlanet;
                                CheckAspect();
                                if (AspectFlag != 0)
                                {
                                    CheckSpeed();
                                    if (ApplyFlag != 0)
                                    {
                                        CheckOrb();
                                        if (OrbFlag != 0)
                                        {
                                            VarshPhalYogaMatrix[9][SavedPlanet2] = LoopPlanet;
                                            FoundFlag = 1;
                                            break;
                                        }
                                    }
                                }
                            }
                            LoopPlanet++;
                        }
                        if (FoundFlag == 0)
                        {
                            VarshPhalYogaMatrix[10][SavedPlanet2] = 1;
                        }
                        Planet1 = SavedPlanet1;
                        Planet2 = SavedPlanet2;
                        FoundFlag = 0;
                        return;
                    }
                }
                VarshPhalYogaMatrix[8][SavedPlanet2] = ResultPlanet;
                Planet1 = SavedPlanet1;
                Planet2 = SavedPlanet2;
                return;
            }
            VarshPhalYogaMatrix[10][SavedPlanet2] = 1;
        }

        /// <summary>
        /// When neither member is body 1, it stores in row 11 the first member that has a good sign
        /// aspect with body 1. When one member is body 1, it stores codes 8, 10 or 12 from
        /// Planet1's retrograde state or dignity 7 or 6. A Planet2 condition then overrides with 9,
        /// 11 or 13.
        /// </summary>
        private void SetRadda()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            // RasiDiff is set to 0 or 1 here to show which branch ran.
            if (SavedPlanet1 != 1 && SavedPlanet2 != 1)
            {
                RasiDiff = 0;
                Planet2 = 1;
                CheckAspect();
                if (GoodAspectFlag == 1)
                {
                    VarshPhalYogaMatrix[11][SavedPlanet2] = SavedPlanet1;
                    return;
                }
                Planet1 = 1;
                Planet2 = SavedPlanet2;
                CheckAspect();
                if (GoodAspectFlag == 1)
                {
                    VarshPhalYogaMatrix[11][SavedPlanet2] = SavedPlanet2;
                    return;
                }
            }
            else
            {
                RasiDiff = 1;
                if (PlanetRetro[SavedPlanet1] > 0)
                    VarshPhalYogaMatrix[11][SavedPlanet2] = 8;
                else if (PlanetDignity[SavedPlanet1] == 7)
                    VarshPhalYogaMatrix[11][SavedPlanet2] = 10;
                else if (PlanetDignity[SavedPlanet1] == 6)
                    VarshPhalYogaMatrix[11][SavedPlanet2] = 12;

                // The Planet2 checks run after the Planet1 checks, so when both members qualify
                // the odd code wins.
                if (PlanetRetro[SavedPlanet2] > 0)
                {
                    VarshPhalYogaMatrix[11][SavedPlanet2] = 9;
                    return;
                }
                if (PlanetDignity[SavedPlanet2] == 7)
                {
                    VarshPhalYogaMatrix[11][SavedPlanet2] = 11;
                    return;
                }
                if (PlanetDignity[SavedPlanet2] == 6)
                {
                    VarshPhalYogaMatrix[11][SavedPlanet2] = 13;
                }
            }
        }

        /// <summary>
        /// The member that CheckSpeed flags is tested against body 1. A good aspect, retrograde
        /// motion or dignity 6 or 7, while the other member has dignity 1 to 4, writes row 12 for
        /// SavedPlanet2: 1 when the reason is a good aspect and 2 otherwise.
        /// </summary>
        private void SetDuphaliKuttha()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            CheckSpeed();
            if (Planet1Fast == 1)
            {
                Planet2 = 1;
            }
            // Body 1 is not tested for an aspect with itself, so the flag is cleared. Retrograde
            // state and dignity can still qualify it.
            if (SavedPlanet1 == 1)
            {
                GoodAspectFlag = 0;
            }
            else
            {
                CheckAspect();
            }

            if (Planet1Fast == 1)
            {
                if (GoodAspectFlag == 1 || (PlanetRetro[Planet1] > 0) || (PlanetDignity[Planet1] == 6) || (PlanetDignity[Planet1] == 7))
                {
                    if (PlanetDignity[SavedPlanet2] > 0 && PlanetDignity[SavedPlanet2] < 5)
                    {
                        if (GoodAspectFlag == 1)
                        {
                            VarshPhalYogaMatrix[12][SavedPlanet2] = 1;
                        }
                        else
                            VarshPhalYogaMatrix[12][SavedPlanet2] = 2;
                    }
                }
            }

            // Planet2Fast still holds the result of the first CheckSpeed call, so this second half
            // runs only when Planet2 was the flagged member.
            if (Planet2Fast == 1)
            {
                Planet1 = 1;
            }
            Planet2 = SavedPlanet2;

            if (SavedPlanet2 == 1)
            {
                GoodAspectFlag = 0;
            }
            else
            {
                CheckAspect();
            }

            if (Planet2Fast == 1)
            {
                if (GoodAspectFlag == 1 || (PlanetRetro[Planet2] > 0) || (PlanetDignity[Planet2] == 6) || (PlanetDignity[Planet2] == 7))
                {
                    if (PlanetDignity[SavedPlanet1] > 0 && PlanetDignity[SavedPlanet1] < 5)
                    {
                        if (GoodAspectFlag == 1)
                        {
                            VarshPhalYogaMatrix[12][SavedPlanet2] = 1;
                        }
                        else
                            VarshPhalYogaMatrix[12][SavedPlanet2] = 2;
                    }
                }
            }
        }

        /// <summary>
        /// If both members pass the body-1 test (good aspect, retrograde, or dignity 6 or 7), row
        /// 13 for SavedPlanet2 is set to 8. If Planet1 fails, it searches for a third body that
        /// fails the test against body 1 and has an applying aspect within orb to either member,
        /// and stores that body's number at the member's column.
        /// </summary>
        private void SetDutthothaDavira()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            Planet2 = 1;
            if (Planet1 == 1)
                GoodAspectFlag = 0;
            else
                CheckAspect();
            if (GoodAspectFlag == 1 || (PlanetRetro[Planet1] > 0) || (PlanetDignity[Planet1] == 6) || (PlanetDignity[Planet1] == 7))
            {
                Planet1 = 1;
                Planet2 = SavedPlanet2;
                if (Planet2 == 1)
                    GoodAspectFlag = 0;
                else
                    CheckAspect();
                if (GoodAspectFlag == 1 || (PlanetRetro[Planet2] > 0) || (PlanetDignity[Planet2] == 6) || (PlanetDignity[Planet2] == 7))
                {
                    VarshPhalYogaMatrix[13][SavedPlanet2] = 8;
                    return;
                }
            }
            else
            {
                // The first qualifying third body ends the search. The first member is tried
                // before the second, so a body that links to both is stored only under
                // SavedPlanet1.
                LoopPlanet = 1;
                while (LoopPlanet <= 7)
                {
                    if (LoopPlanet != SavedPlanet1 && LoopPlanet != SavedPlanet2)
                    {
                        if (LoopPlanet == 1)
                            GoodAspectFlag = 0;
                        else
                        {
                            Planet2 = LoopPlanet;
                            Planet1 = 1;
                            CheckAspect();
                        }
                        if (GoodAspectFlag != 1 && PlanetRetro[Planet1] <= 0 && PlanetDignity[Planet1] != 6 && PlanetDignity[Planet1] != 7)
                        {
                            Planet1 = SavedPlanet1;
                            CheckAspect();
                            if (AspectFlag != 0)
                            {
                                CheckSpeed();
                                if (ApplyFlag != 0)
                                {
                                    CheckOrb();
                                    if (OrbFlag != 0)
                                    {
                                        VarshPhalYogaMatrix[13][SavedPlanet1] = LoopPlanet;
                                        break;
                                    }
                                }
                            }
                            Planet1 = SavedPlanet2;
                            CheckAspect();
                            if (AspectFlag != 0)
                            {
                                CheckSpeed();
                                if (ApplyFlag != 0)
                                {
                                    CheckOrb();
                                    if (OrbFlag != 0)
                                    {
                                        VarshPhalYogaMatrix[13][SavedPlanet2] = LoopPlanet;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    LoopPlanet++;
                }
            }
            if (LoopPlanet > 7)
            {
                LoopPlanet = 7;
            }
        }

        /// <summary>
        /// If Planet1's degree within its sign is above 29, FindTambiraPlanet looks for its
        /// partner. Only when none is found is Planet2 tried, and then only if Planet2 is also
        /// above 29. A partner is stored in row 14 at the column of the body that had the high
        /// degree. Planet1 and Planet2 are not restored afterwards.
        /// </summary>
        private void SetTambira()
        {
            SavedPlanet1 = Planet1;
            SavedPlanet2 = Planet2;
            if (PlanetDeg[SavedPlanet1] > 29)
            {
                ResultPlanet = SavedPlanet1;
                FindTambiraPlanet();
                if (FoundFlag == 1)
                {
                    VarshPhalYogaMatrix[14][ResultPlanet] = LoopPlanet;
                    FoundFlag = 0;
                }
                else
                {
                    if (PlanetDeg[SavedPlanet2] > 29)
                    {
                        ResultPlanet = SavedPlanet2;
                        FindTambiraPlanet();
                        if (FoundFlag == 1)
                        {
                            VarshPhalYogaMatrix[14][ResultPlanet] = LoopPlanet;
                            FoundFlag = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the first body among 1 to 7 in a different sign from ResultPlanet, with
        /// dignity 1 to 4, and with an applying aspect within orb. When one is found it sets
        /// FoundFlag and leaves LoopPlanet on that body.
        /// </summary>
        private void FindTambiraPlanet()
        {
            FoundFlag = 0;
            LoopPlanet = 1;
            while (LoopPlanet <= 7)
            {
                // The exclusion test reads Planet1 and Planet2, which the loop body itself
                // reassigns, so from the second candidate on it compares against ResultPlanet and
                // the previous candidate.
                if (LoopPlanet != Planet1 && LoopPlanet != Planet2)
                {
                    Planet1 = ResultPlanet;
                    Planet2 = LoopPlanet;
                    if (PlanetRasi[Planet1] != PlanetRasi[Planet2] && (PlanetDignity[LoopPlanet] != 0) && (PlanetDignity[LoopPlanet] <= 4))
                    {
                        CheckAspect();
                        if (AspectFlag != 0)
                        {
                            CheckSpeed();
                            if (ApplyFlag != 0)
                            {
                                CheckOrb();
                                if (OrbFlag != 0)
                                {
                                    FoundFlag = 1;
                                    return;
                                }
                            }
                        }
                    }
                }
                LoopPlanet++;
            }
            if (LoopPlanet > 7)
            {
                LoopPlanet = 7;
            }
        }

        /// <summary>
        /// The number is 6 × ascendant sign plus Planet2, less one when Planet2 is above Rasilord,
        /// so the value skips the lord's own position. For example, sign 3 and Rasilord 4 give 20
        /// for Planet2 = 2 and 23 for Planet2 = 6.
        /// </summary>
        private void SetYogaPredNo()
        {
            PredictionNo = (byte)(PlanetRasi[0] * 6);
            if (Planet2 > Rasilord)
                PredictionNo = (byte)(PredictionNo + (Planet2 - 1));
            else
                PredictionNo = (byte)(PredictionNo + Planet2);
        }

        /// <summary>
        /// Moves VarshPhalSet to the start of month pMonthNo of the annual year, recomputes it, and
        /// sets dMth. It then computes the start of the next month and returns it only through
        /// endDate and endTime. It always recalculates, and it sets PrevVarshYear, so a later
        /// SetVarshphalDateTime for the same year keeps this month's chart.
        /// </summary>
        public void CallMonthlyPrediction(byte pMonthNo, out DtType endDate, out TmType endTime)
        {
            endDate = new DtType();
            endTime = new TmType();
            try
            {
                double lVarshaAvadhi, lBirthDays, lRefDays, lVarshaDegree, lDegreeBalance, lNewdays;
                Int16 iCounter;
                Astronomy objAstro = new Astronomy();

                if (GlobalFunction.MaleSet.PlanetDegreeCalcFlag == false)
                {
                    GlobalFunction.ActiveSet = null;
                    GlobalFunction.ActiveSet = GlobalFunction.MaleSet;
                    objAstro.SetAstroData();

                    GlobalFunction.ActiveSet = null;
                    GlobalFunction.ActiveSet = GlobalFunction.VarshPhalSet;
                }
                GlobalFunction.ActiveSet = GlobalFunction.VarshPhalSet;

                GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = false;
                objAstro.SetAstroData();

                switch (GlobalFunction.VarshPhalSet.OptVarshphalMethod)
                {
                    case 0:
                        lVarshaAvadhi = 365.25875;
                        break;
                    case 1:
                        lVarshaAvadhi = 365.242193;
                        break;
                    case 2:
                        lVarshaAvadhi = 365.256363;
                        break;
                    case 3:
                        lVarshaAvadhi = 365.25;
                        break;
                    default:
                        throw new Exception("Invalid Varshaphal Method");
                }
                GlobalFunction.Lmt1 = 10964;
                lBirthDays = GlobalFunction.MaleSet.DayNum;

                #region "Month Start"
                // Methods other than 3 add a twelfth of the year length per month. For example,
                // method 1 and month 2 add 365.242193 / 12 × 2 ≈ 60.87 days.
                lRefDays = (GlobalFunction.VarshPhalSet.OptPredictionYear - GlobalFunction.MaleSet.DOB.Year) * lVarshaAvadhi + lBirthDays;
                if (GlobalFunction.VarshPhalSet.OptVarshphalMethod == 3)
                {
                    // For method 3 the target is the birth CalcDegree value plus 30 per month. The
                    // first guess adds 25 days per month, and the same half-step search as the
                    // yearly method uses a fixed 365.25.
                    lRefDays += 25 * pMonthNo;
                    lVarshaDegree = Astronomy.yw(objAstro.CalcDegree(1, lBirthDays) + 30 * pMonthNo, 360);
                    if (GlobalFunction.OptAyanamsaIndex > 0)
                    {
                        GlobalFunction.VarshPhalSet.Dayan = objAstro.GetCustomAyanamsa(lRefDays, GlobalFunction.OptAyanamsaIndex);
                    }
                    else
                    {
                        GlobalFunction.VarshPhalSet.Dayan = objAstro.GetAyanamsa(lRefDays) + objAstro.GetNutation(lRefDays);
                    }
                    lDegreeBalance = Astronomy.yw(lVarshaDegree - objAstro.CalcDegree(1, lRefDays) + 180, 360) - 180;
                    lNewdays = lRefDays + lDegreeBalance * 365.25 / 360;
                    iCounter = 0;
                    while ((Math.Abs(lDegreeBalance) > 0.0001) && (iCounter < 50))
                    {
                        iCounter++;
                        lDegreeBalance = lVarshaDegree - objAstro.CalcDegree(1, lNewdays);
                        if (lDegreeBalance > 180) lDegreeBalance -= 360;
                        if (lDegreeBalance < -180) lDegreeBalance += 360;
                        lNewdays += lDegreeBalance * 365.25 / 720;
                    }
                    lRefDays = lNewdays;
                }
                else
                {
                    lRefDays += lVarshaAvadhi / 12 * pMonthNo;
                }
                #endregion

                GlobalFunction.VarshPhalSet.DOB.NumToDateType(lRefDays);
                GlobalFunction.VarshPhalSet.TOB.NumToTimeType(lRefDays);
                GlobalFunction.VarshPhalSet.Name = "Varsha Phala for year " + GlobalFunction.VarshPhalSet.OptPredictionYear.ToString();
                GlobalFunction.ActiveSet.PlanetDegreeCalcFlag = false;
                objAstro.SetAstroData();
                GlobalFunction.PrevVarshYear = GlobalFunction.CurrentVarshYear;
                // Setting dMth before VarshphalInit places the index-10 point 2.5 degrees further
                // per month.
                dMth = pMonthNo;
                VarshphalInit();

                // pMonthNo is a byte, so the value 255 wraps to 0 here.
                pMonthNo++;

                #region "Month End"
                // The end moment is computed in the same way but for month pMonthNo + 1.
                // VarshPhalSet is not changed again, so it keeps the month-start chart.
                lRefDays = (GlobalFunction.VarshPhalSet.OptPredictionYear - GlobalFunction.MaleSet.DOB.Year) * lVarshaAvadhi + lBirthDays;
                if (GlobalFunction.VarshPhalSet.OptVarshphalMethod == 3)
                {
                    lRefDays += 25 * pMonthNo;
                    lVarshaDegree = Astronomy.yw(objAstro.CalcDegree(1, lBirthDays) + 30 * pMonthNo, 360);
                    if (GlobalFunction.OptAyanamsaIndex > 0)
                    {
                        GlobalFunction.VarshPhalSet.Dayan = objAstro.GetCustomAyanamsa(lRefDays, GlobalFunction.OptAyanamsaIndex);
                    }
                    else
                    {
                        GlobalFunction.VarshPhalSet.Dayan = objAstro.GetAyanamsa(lRefDays) + objAstro.GetNutation(lRefDays);
                    }
                    lDegreeBalance = Astronomy.yw(lVarshaDegree - objAstro.CalcDegree(1, lRefDays) + 180, 360) - 180;
                    lNewdays = lRefDays + lDegreeBalance * 365.25 / 360;
                    iCounter = 0;
                    while ((Math.Abs(lDegreeBalance) > 0.0001) && (iCounter < 50))
                    {
                        iCounter++;
                        lDegreeBalance = lVarshaDegree - objAstro.CalcDegree(1, lNewdays);
                        if (lDegreeBalance > 180) lDegreeBalance -= 360;
                        if (lDegreeBalance < -180) lDegreeBalance += 360;
                        lNewdays += lDegreeBalance * 365.25 / 720;
                    }
                    lRefDays = lNewdays;
                }
                else
                {
                    lRefDays += lVarshaAvadhi / 12 * pMonthNo;
                }
                #endregion

                endDate.NumToDateType(lRefDays);
                endTime.NumToTimeType(lRefDays);
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Reads the monthly prediction text for a 1-based month and the given house number in the
        /// chosen language, stores it in GlobalFunction.gPredictionText and sets the flag. A failed
        /// lookup leaves both unchanged.
        /// </summary>
        public void CallMonthlyPredictionText(int MonthNo, int HouseNo, byte currentLangCode)
        {
            try
            {
                String q = string.Empty;
                int lMonth = 0;

                GlobalFunction.SetLanguage(currentLangCode);
                q = "MonthlyPrediction";
                lMonth = MonthNo + 1;
                GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(q, (ushort)lMonth, (ushort)HouseNo, 0, 0, 0, 0, 0, 0, 0);
                GlobalFunction.PredictionFromDBFlag = true;
            }
            catch (Exception Ex)
            {
            }
        }
    }
}
