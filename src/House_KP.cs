/*
 * Computes house data for the chart held in GlobalFunction.ActiveSet: house cusp longitudes, bhava
 * start and middle points, the house and cusp each planet falls in, cusp lords, occupants, star
 * owners and graded significator lists, plus a fixed 249-row table and a few single values.
 * CuspCal writes Cusp and PlanetIncusp into ActiveSet, and every later step reads them back from
 * there. CalcCuspLords, CalcCuspOwnersAndOccupants and CalcSignificatorDepth all run CuspCal
 * first; CalcPlanetBhavas, CallOccupantsCalc and PrepareHouseDetails read whatever ActiveSet
 * already holds. Most public Call* methods run one Calc* method and return its arrays through out
 * parameters. Many methods catch and discard exceptions, so their outputs keep whatever was
 * assigned before the failure.
 */
using System;
using System.Resources;

namespace DallaRa
{
    public partial class House_KP
    {
        /// <summary>
        /// Bhava middle longitudes for houses 1 to 12, index 0 unused; CalcBhavaDegrees replaces
        /// the whole array on every call.
        /// </summary>
        internal double[] bhavaMiddle;
        /// <summary>
        /// Bhava start longitudes for houses 1 to 12, built with bhavaMiddle in the same pass of
        /// CalcBhavaDegrees.
        /// </summary>
        internal double[] bhavaStart;


        /// <summary>
        /// First lord output of Astronomy.GetKPLords: index 0 comes from PlanetDegree[0], indices 1
        /// to 12 from the cusp longitudes. CalcCuspLordNames matches these entries against planet
        /// numbers 1 to 9.
        /// </summary>
        internal byte[] cuspLord;
        /// <summary>
        /// Second GetKPLords output per cusp; CalcCuspLordNames builds the star lord lists from it.
        /// </summary>
        internal byte[] cuspNakshatraLord;
        internal byte[] cuspSubSubLord;
        internal byte[] cuspSubLord;


        /// <summary>
        /// One-based sign number of each cusp, from floor(longitude / 30) + 1, so a cusp at 95.5
        /// gives 4; index 0 copies ActiveSet.Rasi[0].
        /// </summary>
        internal byte[] cuspRasi;
        /// <summary>
        /// Filled by CalcPlanetBhavas: index 0 is the lagna sign, and 1 to 12 are signs that may be
        /// moved one step from the planet's own sign.
        /// </summary>
        internal byte[] planetBhavaRasi;
        /// <summary>
        /// Sign reached by counting each planet's cusp number from ActiveSet.Rasi[0]; filled by
        /// CalcPlanetBhavas.
        /// </summary>
        internal byte[] planetCuspRasi;

        /// <summary>
        /// Null until CalcCuspOwnersAndOccupants runs; then holds Astronomy.RLord of each cusp sign
        /// for cusps 1 to 12.
        /// </summary>
        internal byte[] cuspOwner;

        /// <summary>
        /// Row per cusp 1 to 12, with occupant planet numbers packed from column 1 and 0 marking an
        /// empty slot. The array is created once and refilled on each call, so every caller that
        /// received it sees the newest values.
        /// </summary>
        internal byte[,] cuspOccupants = new byte[13, 10];
        /// <summary>
        /// Per cusp, the planets whose NakshatraLord equals that cusp's owner, packed from column
        /// 1.
        /// </summary>
        internal byte[,] cuspStarOwners = new byte[13, 10];
        /// <summary>
        /// Per cusp, the planets whose NakshatraLord is one of that cusp's occupants, packed from
        /// column 1.
        /// </summary>
        internal byte[,] cuspStarOccupants = new byte[13, 10];

        /// <summary>
        /// Indexed by planet 1 to 9: a comma list of the cusps whose cuspLord is that planet, such
        /// as "2,7"; an empty string when there are none.
        /// </summary>
        internal string[] cuspSignLordNames;
        internal string[] cuspStarLordNames;

        /// <summary>
        /// Returns the field's own array, so changes made through it reach this object.
        /// </summary>
        internal byte[] arrPlanetBhavaRasi { get { return planetBhavaRasi; } }
        internal byte[] arrCUSPRADHIPA { get { return cuspRasi; } }
        /// <summary>
        /// Planet bhavas come first and read the Cusp and PlanetIncusp values already in ActiveSet;
        /// CalcCuspLords only recomputes them afterwards.
        /// </summary>
        internal void GetKPHouseDetails() { CalcPlanetBhavas(); CalcCuspLords(); }
        internal void GetCuspBhavaRasi() { CalcCuspLords(); }

        /// <summary>For each planet 1 to 9, the cusps whose sign lord and whose star lord it is</summary>
        internal void CalcCuspLordNames()
        {
            // Refreshes cuspLord and cuspNakshatraLord, which the comparisons below read.
            CalcCuspLords();
            for (int planet = 1; planet <= 9; planet++)
            {
                // Reset before appending, so repeated calls do not add to lists from an earlier
                // run.
                cuspSignLordNames[planet] = string.Empty;
                cuspStarLordNames[planet] = string.Empty;
                for (int cusp = 1; cusp <= 12; cusp++)
                {
                    // The cusp loop runs in ascending order, so the lists come out sorted; if
                    // cusps 2 and 7 have lord 5, entry 5 becomes "2,7".
                    if (cuspLord[cusp] == planet)
                        cuspSignLordNames[planet] += (cuspSignLordNames[planet].Length > 0 ? "," : string.Empty) + cusp;
                    if (cuspNakshatraLord[cusp] == planet)
                        cuspStarLordNames[planet] += (cuspStarLordNames[planet].Length > 0 ? "," : string.Empty) + cusp;
                }
            }
        }

        /// <summary>
        /// Sized 13 so that cusps and planets can be indexed from 1, and the name arrays are sized
        /// 10 for planets 1 to 9. bhavaStart, bhavaMiddle and cuspOwner stay null until their Calc
        /// methods run.
        /// </summary>
        public House_KP()
        {
            cuspRasi = new byte[13];
            cuspSubLord = new byte[13];
            cuspSubSubLord = new byte[13];
            cuspLord = new byte[13];
            cuspNakshatraLord = new byte[13];
            planetBhavaRasi = new byte[13];
            planetCuspRasi = new byte[13];


            cuspSignLordNames = new string[10];
            cuspStarLordNames = new string[10];
        }




        /// <summary>
        /// Returns each bhava start and middle as a zero-based sign index plus the position that
        /// Astronomy.yw gives for the longitude with 30.0.
        /// </summary>
        public void CallChalitDegreesCalc(out double[] pBhavaMiddle, out double[] pBhavaStart, out byte[] pBhavaStartRasi, out byte[] pBhavaMiddleRasi)
        {
            // Set first, so an exception before the allocations leaves all four outputs null.
            pBhavaMiddle = null;
            pBhavaStart = null;
            pBhavaStartRasi = null;
            pBhavaMiddleRasi = null;

            try
            {
                pBhavaStartRasi = new byte[13];
                pBhavaMiddleRasi = new byte[13];
                pBhavaMiddle = new double[13];
                pBhavaStart = new double[13];

                // Takes cusps 1 and 10 as they already stand in ActiveSet and does not recompute
                // them.
                CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);

                for (int I = 1; I <= 12; I++)
                {
                    // The +1.0 and -1.0 cancel, so the index is zero-based: a start at 95.5 gives
                    // floor(3.18) = 3.
                    pBhavaStartRasi[I] = (byte)(Math.Floor(this.bhavaStart[I] / 30.0) + 1.0 - 1.0);
                    pBhavaMiddleRasi[I] = (byte)(Math.Floor(this.bhavaMiddle[I] / 30.0) + 1.0 - 1.0);
                    pBhavaStart[I] = Astronomy.yw(this.bhavaStart[I], 30.0);
                    pBhavaMiddle[I] = Astronomy.yw(this.bhavaMiddle[I], 30.0);
                }
            }
            catch (Exception err)
            {
            }
        }


        /// <summary>
        /// Builds the 12 bhava starts and middles from d (cusp 1) and e (cusp 10). ann is one sixth
        /// of the d to e arc. Between cusp 1 and the fourth middle the points advance in steps of
        /// 30 - ann; from middle 4 to middle 6 they advance in steps of ann. Example with ann = 15,
        /// before yw: start1 = d-15, start2 = d+15, middle2 = d+30, start3 = d+45, middle3 = d+60,
        /// start4 = d+75.
        /// </summary>
        internal void CalcBhavaDegrees(double d, double e)
        {
            /* Bhava beginnings */
            try
            {
                double ann;
                // New arrays on each call, so a caller still holding the previous arrays keeps the
                // old values.
                this.bhavaMiddle = new double[13];
                this.bhavaStart = new double[13];

                ann = Astronomy.yw((double)(d - e), (double)360.0f) / 6.0;
                this.bhavaStart[1] = Astronomy.yw((double)(d - ann), (double)360.0f);
                this.bhavaMiddle[1] = Astronomy.yw(d, (double)360.0f);
                this.bhavaStart[2] = Astronomy.yw((double)(d + 30.0 - ann), (double)360.0f);
                this.bhavaMiddle[2] = Astronomy.yw((double)(this.bhavaStart[2] + 30.0 - ann), (double)360.0f);
                this.bhavaStart[3] = Astronomy.yw((double)(this.bhavaMiddle[2] + 30.0 - ann), (double)360.0f);
                this.bhavaMiddle[3] = Astronomy.yw((double)(this.bhavaStart[3] + 30.0 - ann), (double)360.0f);
                this.bhavaStart[4] = Astronomy.yw((double)(this.bhavaMiddle[3] + 30.0 - ann), (double)360.0f);
                // The fourth middle is anchored at e + 180 rather than stepped from the third, so
                // any rounding in the first steps does not reach houses 4 to 6.
                this.bhavaMiddle[4] = Astronomy.yw((double)(e + 180.0f), 360.0);
                this.bhavaStart[5] = Astronomy.yw((double)(this.bhavaMiddle[4] + ann), (double)360.0f);
                this.bhavaMiddle[5] = Astronomy.yw((double)(this.bhavaStart[5] + ann), 360.0);
                this.bhavaStart[6] = Astronomy.yw((double)(this.bhavaMiddle[5] + ann), (double)360.0f);

                this.bhavaMiddle[6] = Astronomy.yw((double)(this.bhavaStart[6] + ann), 360.0);

                // Houses 7 to 12 mirror houses 1 to 6 by adding 180 to the matching start and
                // middle.
                for (short I = 7; I <= 12; I++)
                {
                    this.bhavaStart[I] = Astronomy.yw((double)(this.bhavaStart[I - 6] + 180.0), 360.0);
                    this.bhavaMiddle[I] = Astronomy.yw((double)(this.bhavaMiddle[I - 6] + 180.0), 360.0);
                }
            }
            catch (Exception err)
            {
            }
        }



        /// <summary>
        /// For each entry 1 to 12 of Rasi and PlanetDegree, finds the planet's whole-sign house
        /// counted from the lagna sign. The sign is then moved by one when the planet lies more
        /// than 60 past that bhava's start or more than 60 before the next bhava's start. Requires
        /// Cusp[1], Cusp[10] and PlanetIncusp to be set already.
        /// </summary>
        internal void CalcPlanetBhavas()
        {
            try
            {
                CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);

                int I, BhavaNo, NextBhava;
                double FromStart, ToNext;
                byte LagnaRasi;

                // Only in package type 6 with a nonzero KPNo does the lagna sign come from
                // Cusp[1]; otherwise it is the stored Rasi[0].
                if (GlobalFunction.gPackageType == 6 && GlobalFunction.ActiveSet.KPNo != 0)
                    LagnaRasi = (byte)(Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30.0) + 1.0);
                else
                    LagnaRasi = GlobalFunction.ActiveSet.Rasi[0];

                this.planetBhavaRasi[0] = LagnaRasi;
                for (I = 1; I <= 12; I++)
                {
                    // The planet's sign is counted from the lagna sign through Astronomy.yw with
                    // 12, and 1 is added, giving a bhava index from 1.
                    BhavaNo = (int)(Astronomy.yw((double)(GlobalFunction.ActiveSet.Rasi[I] - LagnaRasi), 12.0) + 1.0);
                    // Distances from the bhava's start and to the next bhava's start; a negative
                    // value gets 360 added once, so that a wrap past 0 still yields a forward
                    // distance.
                    FromStart = GlobalFunction.ActiveSet.PlanetDegree[I] - this.bhavaStart[BhavaNo];
                    NextBhava = BhavaNo + 1;
                    if (NextBhava > 12) NextBhava = 1;
                    ToNext = this.bhavaStart[NextBhava] - GlobalFunction.ActiveSet.PlanetDegree[I];
                    if (FromStart < 0.0) FromStart = FromStart + 360.0;
                    if (ToNext < 0.0) ToNext = ToNext + 360.0;

                    // If FromStart is 75, the planet is given the previous sign, and sign 1 turns
                    // into 12. The ToNext test is reached only when FromStart is 60 or less.
                    if (FromStart > 60.0)
                    {
                        this.planetBhavaRasi[I] = (byte)(GlobalFunction.ActiveSet.Rasi[I] - 1);
                        if (this.planetBhavaRasi[I] == 0) this.planetBhavaRasi[I] = 12;
                    }
                    else
                        if (ToNext > 60.0)
                        {
                            this.planetBhavaRasi[I] = (byte)(GlobalFunction.ActiveSet.Rasi[I] + 1);
                            if (this.planetBhavaRasi[I] > 12) this.planetBhavaRasi[I] = 1;
                        }
                        else
                            this.planetBhavaRasi[I] = GlobalFunction.ActiveSet.Rasi[I];

                    // PlanetIncusp counted from Rasi[0]: for a planet on cusp 1 the argument is
                    // Rasi[0] - 1.
                    this.planetCuspRasi[I] = (byte)(Astronomy.yw((double)(GlobalFunction.ActiveSet.PlanetIncusp[I] + GlobalFunction.ActiveSet.Rasi[0] - 2), 12.0) + 1.0);
                }
            }
            catch (Exception err)
            {
            }
        }


        /// <summary>For Matrimony: [0] the lagna sign, [1..12] the sign of the house cusp each planet stands in</summary>
        internal short[] MatrimonyHouseCuspList = new short[13];

        /// <summary>
        /// Does not run CuspCal, so planetCuspRasi comes from the PlanetIncusp values last written
        /// into ActiveSet.
        /// </summary>
        internal void PrepareHouseDetails()
        {
            CalcPlanetBhavas();
            MatrimonyHouseCuspList[0] = GlobalFunction.ActiveSet.Rasi[0];
            for (int I = 1; I <= 12; I++)
                MatrimonyHouseCuspList[I] = this.planetCuspRasi[I];
        }



        /// <summary>
        /// Reports the tenth bhava middle, which is the fourth middle (e + 180) plus another 180.
        /// It gives that middle's zero-based sign, its in-sign value from Astronomy.yw, its
        /// nakshatra index and the three lords from GetKPLords.
        /// </summary>
        public void CallMidHeavenDegreesCalc(out double pBhavaMiddle, out byte pBhavaMiddleRasi, out byte pBhaveNakshatra, out byte pBhaveRasiLord, out byte pBhaveNakshatraLord, out byte pBhavaSubLord)
        {
            pBhavaMiddle = 0.0;
            pBhavaMiddleRasi = 0;
            pBhaveNakshatra = 0;
            pBhavaSubLord = 0;
            pBhaveNakshatraLord = 0;
            pBhaveRasiLord = 0;

            try
            {
                CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);

                pBhavaMiddleRasi = (byte)(Math.Floor(this.bhavaMiddle[10] / 30.0) + 1.0 - 1.0);
                pBhavaMiddle = Astronomy.yw(this.bhavaMiddle[10], 30.0);
                // Counts spans of 40/3 across the longitude, zero-based: 100 gives floor(7.5) = 7.
                pBhaveNakshatra = (byte)(Math.Floor(this.bhavaMiddle[10] * 3.0 / 40.0) + 1.0 - 1.0);
                var astro = new Astronomy();
                // The three-output overload of GetKPLords, unlike the four-output one that
                // CalcCuspLords uses.
                astro.GetKPLords(this.bhavaMiddle[10], out pBhaveRasiLord, out pBhaveNakshatraLord, out pBhavaSubLord);
            }
            catch (Exception err)
            {
            }
        }


        /// <summary>
        /// Extends CallChalitDegreesCalc with a nakshatra index and three GetKPLords outputs for
        /// every bhava start and every bhava middle.
        /// </summary>
        public void CallChalitDegreesCalc1(out double[] pBhavaMiddle, out double[] pBhavaStart, out byte[] pBhavaStartRasi, out byte[] pBhavaMiddleRasi,
            out byte[] pBhaveStartNakshatra, out byte[] pBhaveStartNakshatraLord, out byte[] pBhavaStartRasiLord, out byte[] pBhavaStartSubLord,
            out byte[] pBhaveMiddleNakshatra, out byte[] pBhaveMiddleNakshatraLord, out byte[] pBhavaMiddleRasiLord, out byte[] pBhavaMiddleSubLord)
        {
            // All twelve outputs are nulled first, so an early exception leaves each one null or
            // only allocated.
            pBhavaMiddle = null;
            pBhavaStart = null;
            pBhavaStartRasi = null;
            pBhavaMiddleRasi = null;
            pBhaveStartNakshatra = null;
            pBhaveStartNakshatraLord = null;
            pBhavaStartRasiLord = null;
            pBhaveMiddleNakshatra = null;
            pBhaveMiddleNakshatraLord = null;
            pBhavaMiddleRasiLord = null;
            pBhavaStartSubLord = null;
            pBhavaMiddleSubLord = null;

            try
            {
                pBhavaStartRasi = new byte[13];
                pBhavaMiddleRasi = new byte[13];
                pBhavaMiddle = new double[13];
                pBhavaStart = new double[13];
                pBhaveStartNakshatra = new byte[13];
                pBhaveStartNakshatraLord = new byte[13];
                pBhavaStartRasiLord = new byte[13];
                pBhavaStartSubLord = new byte[13];
                pBhaveMiddleNakshatra = new byte[13];
                pBhaveMiddleNakshatraLord = new byte[13];
                pBhavaMiddleRasiLord = new byte[13];
                pBhavaMiddleSubLord = new byte[13];

                byte rasiLord;
                byte nakshatraLord;
                byte subLord;

                // One Astronomy instance serves all 24 lord lookups of the loop.
                Astronomy mtr_astro = new Astronomy();
                CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);
                for (int I = 1; I <= 12; I++)
                {
                    pBhavaStartRasi[I] = (byte)(Math.Floor(this.bhavaStart[I] / 30.0) + 1.0 - 1.0);
                    pBhavaMiddleRasi[I] = (byte)(Math.Floor(this.bhavaMiddle[I] / 30.0) + 1.0 - 1.0);
                    pBhavaStart[I] = Astronomy.yw(this.bhavaStart[I], 30.0);
                    pBhavaMiddle[I] = Astronomy.yw(this.bhavaMiddle[I], 30.0);
                    // Same 40/3 span count as for the midheaven; a start at 27 gives floor(2.025)
                    // = 2.
                    pBhaveStartNakshatra[I] = (byte)(Math.Floor(this.bhavaStart[I] * 3.0 / 40.0) + 1.0 - 1.0);

                    mtr_astro.GetKPLords(this.bhavaStart[I], out rasiLord, out nakshatraLord, out subLord);
                    pBhavaStartRasiLord[I] = rasiLord;
                    pBhaveStartNakshatraLord[I] = nakshatraLord;
                    pBhavaStartSubLord[I] = subLord;

                    pBhaveMiddleNakshatra[I] = (byte)(Math.Floor(this.bhavaMiddle[I] * 3.0 / 40.0) + 1.0 - 1.0);

                    mtr_astro.GetKPLords(this.bhavaMiddle[I], out rasiLord, out nakshatraLord, out subLord);
                    pBhavaMiddleRasiLord[I] = rasiLord;
                    pBhaveMiddleNakshatraLord[I] = nakshatraLord;
                    pBhavaMiddleSubLord[I] = subLord;
                }
            }
            catch (Exception err)
            {
            }
        }


        /// <summary>
        /// Recomputes the cusp lords, then fills cuspOwner and the three tables cuspOccupants,
        /// cuspStarOwners and cuspStarOccupants. Each table is cleared and then packed from column
        /// 1 in ascending planet order, so a row can hold all 9 planets within its 10 columns.
        /// </summary>
        internal void CalcCuspOwnersAndOccupants()
        {
            try
            {
                cuspOwner = new byte[13];
                // CalcCuspLords runs CuspCal, which refreshes PlanetIncusp; the occupant scan
                // below depends on it.
                CalcCuspLords();

                short CuspNum;
                byte I, J;

                for (CuspNum = 1; CuspNum <= 12; ++CuspNum)
                    cuspOwner[CuspNum] = Astronomy.RLord(cuspRasi[CuspNum]);

                // Clears every row, including row 0, because the tables are reused between calls.
                for (CuspNum = 0; CuspNum <= 12; CuspNum++)
                    for (I = 0; I <= 9; I++)
                        cuspOccupants[CuspNum, I] = 0;
                for (CuspNum = 1; CuspNum <= 12; CuspNum++)
                {
                    // Column 0 is left at 0, so the first planet found goes into column 1.
                    J = 1;
                    for (I = 1; I <= 9; I++)
                    {
                        if (GlobalFunction.ActiveSet.PlanetIncusp[(int)I] == CuspNum)
                        {
                            cuspOccupants[(int)CuspNum, (int)J] = I;
                            J++;
                        }
                    }
                }



                for (CuspNum = 0; CuspNum <= 12; CuspNum++)
                    for (I = 0; I <= 9; I++)
                    {
                        cuspStarOwners[(int)CuspNum, (int)I] = 0;
                        cuspStarOccupants[(int)CuspNum, (int)I] = 0;
                    }

                for (CuspNum = 1; CuspNum <= 12; CuspNum++)
                {
                    J = 1;
                    for (I = 1; I <= 9; I++)
                    {
                        // A cusp's star owners are the planets whose star lord is that cusp's sign
                        // lord.
                        if (GlobalFunction.ActiveSet.NakshatraLord[(int)I] == cuspOwner[(int)CuspNum])
                        {
                            cuspStarOwners[(int)CuspNum, (int)J] = I;
                            J++;
                        }
                    }
                }

                for (CuspNum = 1; CuspNum <= 12; CuspNum++)
                {
                    J = 1;
                    for (I = 1; I <= 9; I++)
                    {
                        // The break stops at the first matching occupant, so a planet is listed at
                        // most once for a cusp even when the row has several occupants.
                        for (int II = 0; II <= 8; II++)
                        {
                            if (GlobalFunction.ActiveSet.NakshatraLord[(int)I] == cuspOccupants[(int)CuspNum, II])
                            {
                                cuspStarOccupants[(int)CuspNum, (int)J] = I;
                                J++;
                                break;
                            }
                        }
                    }
                }



            }
            catch (Exception err)
            {

            }

        }

        /// <summary>
        /// Runs CuspCal (with KPNo only in package type 6), then stores the sign and the four
        /// GetKPLords outputs for index 0 (PlanetDegree[0]) and for cusps 1 to 12.
        /// </summary>
        internal void CalcCuspLords()
        {
            try
            {
                byte I;
                Astronomy mtr_astro = new Astronomy();
                byte[] NakLord = new byte[13];
                if (GlobalFunction.gPackageType == 6)
                {
                    CuspCal(GlobalFunction.ActiveSet.KPNo);
                }
                else
                {
                    CuspCal(0);
                }

                // Index 0 takes the stored lagna sign, while its lords come from PlanetDegree[0].
                cuspRasi[0] = GlobalFunction.ActiveSet.Rasi[0];
                mtr_astro.GetKPLords(GlobalFunction.ActiveSet.PlanetDegree[0], out this.cuspLord[0], out this.cuspNakshatraLord[0], out this.cuspSubLord[0], out this.cuspSubSubLord[0]);
                for (I = 1; I <= 12; I++)
                {
                    // One-based sign: a cusp at 95.5 gives floor(3.18) + 1 = 4.
                    this.cuspRasi[I] = (byte)(Math.Floor((double)GlobalFunction.ActiveSet.Cusp[I] / 30.0) + 1.0);
                    NakLord[I] = (byte)(Math.Floor((double)GlobalFunction.ActiveSet.Cusp[I] * 3.0 / 40.0) + 1.0);
                    mtr_astro.GetKPLords(GlobalFunction.ActiveSet.Cusp[I], out this.cuspLord[I], out this.cuspNakshatraLord[I], out this.cuspSubLord[I], out this.cuspSubSubLord[I]);
                }
            }
            catch (Exception err)
            {
            }
        }



        /// <summary>
        /// Computes the cusps from PlanetDegree[0] when KPNo is 0, or from GetKPStartDegree(KPNo)
        /// otherwise, and saves them. It then finds for each planet 1 to 12 the cusp arc that holds
        /// it and stores the cusp number in PlanetIncusp.
        /// </summary>
        public void CuspCal(short KPNo)
        {
            try
            {
                if (KPNo == 0)
                {
                    CalcHouseCusps(GlobalFunction.ActiveSet.PlanetDegree[0], GlobalFunction.ActiveSet.DayNum, GlobalFunction.ActiveSet.dLatitude, GlobalFunction.ActiveSet.Dayan);
                    SaveCusps(0);
                }
                else
                {
                    CalcHouseCusps(GetKPStartDegree(KPNo), GlobalFunction.ActiveSet.DayNum, GlobalFunction.ActiveSet.dLatitude, GlobalFunction.ActiveSet.Dayan);
                    // Saves under ActiveSet.KPNo, while SavePlanetInCusp below receives the
                    // parameter.
                    SaveCusps((short)GlobalFunction.ActiveSet.KPNo);
                }
                for (int i = 1; i <= 12; i++)
                {
                    for (int j = 1; j <= 12; j++)
                    {

                        // dd is taken afresh for every cusp, so a +360 shift made for one arc does
                        // not carry into the next.
                        double dd = GlobalFunction.ActiveSet.PlanetDegree[i];

                        int jto1 = (int)(Astronomy.yw(j, 12.0) + 1.0);

                        double dc1 = GlobalFunction.ActiveSet.Cusp[j];
                        double dc2 = GlobalFunction.ActiveSet.Cusp[jto1];

                        // For an arc that crosses 0, the end gets 360 added, and so does a planet
                        // below 180. Example: Cusp 12 at 350, cusp 1 at 20 and a planet at 5 give
                        // dc2 = 380 and dd = 365, which lies inside.
                        if (GlobalFunction.ActiveSet.Cusp[j] > GlobalFunction.ActiveSet.Cusp[jto1])
                        {
                            dc2 = dc2 + 360;
                            if (dd < 180) dd = dd + 360;
                        }
                        // Both ends are inclusive, so a planet exactly on a cusp matches the
                        // earlier arc that ends there.
                        if ((dd >= dc1) && (dd <= dc2))
                        {
                            // Stores a sign-style value from j - 1 + Rasi[0]; the step after the
                            // loop turns it back into a cusp number. If no arc matches, the planet
                            // keeps its previous value, which is still converted.
                            GlobalFunction.ActiveSet.PlanetIncusp[i] = (byte)(Astronomy.yw(j - 1 + GlobalFunction.ActiveSet.Rasi[0], 12.0));
                            j = 12;///break out of planet cusp comparison loop, no need to process remaining cusps.
                        }
                    }
                    ///Convert house cusp into whole sign based orignal house, for sanity for future uses of Planet's House cusp Number
                    GlobalFunction.ActiveSet.PlanetIncusp[i] = (byte)(Astronomy.yw(GlobalFunction.ActiveSet.PlanetIncusp[i] - GlobalFunction.ActiveSet.Rasi[0], 12.0) + 1.0);
                }
                GlobalFunction.ActiveSet.PlanetIncusp[0] = 1; //the ascendant stands on cusp 1
                SavePlanetInCusp(KPNo);
            }
            catch (Exception err)
            {
            }
        }






        ///Calculates House cusp degrees
        internal void CalcHouseCusps(double j, double Sadhya, double GLAT, double Dayan)
        {
            // Stage 0 derives Cusp[10] and the angle Afld straight from the seed. Stages 1 to 4
            // each adjust a longitude Q until the angle computed from it lies within 0.001 of
            // Afld. Each result seeds the next stage at +30. Dayan is added to the start longitude
            // and removed from the six computed cusps at the end.
            try
            {
                double A, OBLI, Decx, Y, Q, P, HRAD, DEC, RA, T, PSI, HELP,
                               ANG = 0, Temp, TempDel, LastANG = 0, Afld = 0;
                double TSUB = Dayan;
                int Stage, X;
                // Cusp[1] is seeded with j plus Dayan and reused as the seed for stage 2; it gets
                // Dayan removed with the others after the stages.
                GlobalFunction.ActiveSet.Cusp[1] = Astronomy.yw(j + TSUB, 360.0);
                Y = GlobalFunction.ActiveSet.Cusp[1];

                /// Stage 0 calculates the Mid Heaven, stages 1 to 4 the cusps 11, 12, 2 and 3.
                for (Stage = 0; Stage <= 4; Stage++)
                {
                    A = GLAT * System.Math.PI / 180L;
                    // OBLI is a linear function of Sadhya, converted to radians; it is recomputed
                    // in every stage.
                    OBLI = (23.45229444 - 3.5626283E-07 * (29218.5 + Sadhya)) * System.Math.PI / 180L;
                    T = Y;
                    Q = T;
                    HRAD = T * System.Math.PI / 180L;
                    HELP = 0;
                    // Exits only through the stage 0 break or the 0.001 tolerance test; HELP
                    // counts the passes and tells the first step from the later ones.
                    while (true)
                    {
                        PSI = System.Math.Sin(HRAD) * System.Math.Sin(OBLI);
                        // atan(x / sqrt(1 - x*x)) is the arcsine of x, so Decx is the arcsine of
                        // sin(HRAD)·sin(OBLI), in degrees.
                        PSI = System.Math.Atan(PSI / System.Math.Sqrt((double)1 - PSI * PSI));
                        Decx = PSI * 180L / System.Math.PI;
                        RA = System.Math.Atan(System.Math.Cos(OBLI) * System.Math.Tan(HRAD)) * 180L / System.Math.PI;
                        // atan returns values only between -90 and 90, so longitudes above 90 and
                        // up to 270 get 180 added to reach the right half of the circle.
                        if (HRAD > System.Math.PI / 2L & HRAD <= System.Math.PI * 3L / 2L)
                        {
                            RA = RA + 180L;
                            RA = Astronomy.yw(RA, 360.0);
                        }

                        PSI = System.Math.Tan(A) * System.Math.Tan(Decx * System.Math.PI / 180L);
                        // A second arcsine, of tan(latitude)·tan(Decx); DEC is this angle plus 90.
                        PSI = System.Math.Atan(PSI / System.Math.Sqrt((double)1 - PSI * PSI));
                        P = PSI * 180L / System.Math.PI;
                        DEC = P + 90L;

                        if (Stage == 0)
                        {
                            ANG = Astronomy.yw(RA - DEC, 360.0);
                            // At exactly 90 or 270 the tangent is not taken and a fixed value of Q
                            // is used instead.
                            if (ANG == 90L) Q = 22877330;
                            else
                            {
                                if (ANG == 270L) Q = -83858280;
                                else
                                {
                                    Q = System.Math.Tan(ANG * System.Math.PI / 180);
                                }
                            }
                            Q = System.Math.Atan(Q / System.Math.Cos(OBLI)) * 180L / System.Math.PI;
                            // The same half-circle correction as for RA, so the resulting Cusp[10]
                            // follows ANG around the circle.
                            if (ANG > 90L & ANG < 270L) Q = Q + 180L;
                            Q = Astronomy.yw(Q, 360.0);
                            Afld = ANG;
                            GlobalFunction.ActiveSet.Cusp[10] = Q;
                            break;
                        }

                        switch (Stage)
                        {
                            case 1:
                                {
                                    // Each stage subtracts its own fraction of DEC and its own
                                    // offset from RA; stages 3 and 4 also take off 60 and 120.
                                    ANG = RA - DEC / 3L;
                                }
                                break;
                            case 2:
                                {
                                    ANG = RA - DEC * 2L / 3L;
                                }
                                break;
                            case 3:
                                {
                                    ANG = RA - DEC * 2L / 3L - 60L;
                                }
                                break;
                            case 4:
                                {
                                    ANG = RA - DEC / 3L - 120L;
                                }
                                break;
                        }
                        ANG = Astronomy.yw(ANG, 360.0);

                        // Angular distance on the circle: a raw gap of 359.9994 becomes 0.0006,
                        // which passes the 0.001 test.
                        Temp = System.Math.Abs(ANG - Afld);
                        if (Temp > 180) Temp = 360L - Temp;
                        if (!(Temp > 0.001)) break;

                        // The first miss moves Q by the whole gap Afld - ANG.
                        if (HELP == 0)
                        {
                            LastANG = ANG;
                            HELP = 1;
                            Q = Astronomy.yw(Q + Afld - ANG, 360.0);
                            HRAD = Q * System.Math.PI / 180L;
                        }
                        else
                        {
                            HELP = HELP + 1;
                            // Later steps scale the gap by the ratio of the previous miss to how
                            // far ANG moved in the last step, like a secant step.
                            TempDel = System.Math.Abs(LastANG - Afld);
                            if (TempDel > 180) TempDel = 360L - TempDel;
                            Temp = System.Math.Abs(LastANG - ANG);
                            if (Temp > 180) Temp = 360L - Temp;
                            Q = Astronomy.yw(Q + (Afld - ANG) * TempDel / Temp, 360.0);
                            LastANG = ANG;
                            HRAD = Q * System.Math.PI / 180L;
                        }
                    }

                    switch (Stage)
                    {
                        // Seeds for the next stage: Cusp 10 + 30 for cusp 11, Cusp 11 + 30 for
                        // cusp 12, Cusp 1 + 30 for cusp 2, and Cusp 2 + 30 for cusp 3.
                        case 0:
                            {
                                Y = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[10] + 30, 360.0);
                            }
                            break;
                        case 1:
                            {
                                GlobalFunction.ActiveSet.Cusp[11] = Q;
                                Y = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[11] + 30, 360.0);
                            }
                            break;
                        case 2:
                            {
                                GlobalFunction.ActiveSet.Cusp[12] = Q;
                                Y = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[1] + 30, 360.0);
                            }
                            break;
                        case 3:
                            {
                                GlobalFunction.ActiveSet.Cusp[2] = Q;
                                Y = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[2] + 30, 360.0);
                            }
                            break;
                        case 4:
                            {
                                GlobalFunction.ActiveSet.Cusp[3] = Q;
                            }
                            break;
                    }
                }

                /// Shifts cusps 10, 11, 12, 1, 2 and 3 back by the ayanamsa.
                for (short I = 1; I <= 6; I++)
                {
                    X = (int)Astronomy.yw((double)(I + 8), 12.0) + 1;
                    GlobalFunction.ActiveSet.Cusp[X] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[X] - TSUB, 360.0);
                }

                // Cusps 4 to 9 are the opposites of cusps 10 to 3, taken after Dayan has been
                // removed, so each pair stays 180 apart.
                GlobalFunction.ActiveSet.Cusp[4] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[10] + 180L, 360.0);
                GlobalFunction.ActiveSet.Cusp[5] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[11] + 180L, 360.0);
                GlobalFunction.ActiveSet.Cusp[6] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[12] + 180L, 360.0);
                GlobalFunction.ActiveSet.Cusp[7] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[1] + 180L, 360.0);
                GlobalFunction.ActiveSet.Cusp[8] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[2] + 180L, 360.0);
                GlobalFunction.ActiveSet.Cusp[9] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[3] + 180L, 360.0);
            }
            catch (Exception err)
            {
            }
        }



        /// <summary>
        /// KPNo counts from 1. Each group of 83 numbers adds 120 through j, so KPNo 84 starts a
        /// group with j = 1. StarCP is read as triples at an index that Astronomy.yw derives from
        /// KPNo - 1 and 83. Each triple is combined as first + second/60 + third/3600, and 0.00001
        /// is added. An exception returns 0.0.
        /// </summary>
        internal double GetKPStartDegree(short KPNo)
        {
            double function = 0.0;

            try
            {
                short j = 0;
                short count0, count1, count2;
                byte[] StarCP = new byte[] { 0, 0, 0, 0, 46, 40, 3, 0, 0, 3, 40, 0, 4, 46, 40, 5, 33, 20, 7, 33,
                20, 9, 20, 0, 11, 26, 40, 13, 20, 0, 15, 33, 20, 16, 13, 20, 17, 20,
                0, 18, 6, 40, 20, 6, 40, 21, 53, 20, 24, 0, 0, 25, 53, 20, 26, 40,
                0, 27, 20, 0, 28, 26, 40, 29, 13, 20, 30, 0, 0, 31, 13, 20, 33, 0,
                0, 35, 6, 40, 37, 0, 0, 37, 46, 40, 40, 0, 0, 41, 6, 40, 41, 53,
                20, 43, 53, 20, 45, 40, 0, 47, 46, 40, 49, 40, 0, 50, 26, 40, 52, 40,
                0, 53, 20, 0, 54, 6, 40, 56, 6, 40, 57, 53, 20, 60, 0, 0, 61,
                53, 20, 62, 40, 0, 64, 53, 20, 65, 33, 20, 66, 40, 0, 68, 40,
                0, 70, 26, 40, 72, 33, 20, 74, 26, 40, 75,
                13, 20, 77, 26, 40, 78, 6, 40, 79, 13,
                20, 80, 0, 0, 81, 46, 40, 83, 53, 20, 85, 46, 40, 86, 33,
                20, 88, 46, 40, 89, 26, 40, 90, 0, 0, 90, 33, 20, 91, 20, 0, 93, 20,
                0, 95, 26, 40, 97, 20, 0, 98, 6, 40, 100, 20, 0, 101, 0, 0, 102, 6,
                40, 102, 53, 20, 104, 53, 20, 106, 40, 0, 108, 33, 20, 109,
                20, 0, 111, 33, 20, 112, 13, 20, 113, 20, 0, 114, 6, 40, 116, 6, 40,
                117, 53, 20 };

                j = (short)Math.Floor((double)(KPNo - 1) / 83);

                count0 = StarCP[(int)Astronomy.yw((double)(KPNo - 1), 83.0) * 3];
                count1 = StarCP[(int)Astronomy.yw((double)(KPNo - 1), 83.0) * 3 + 1];
                count2 = StarCP[(int)Astronomy.yw((double)(KPNo - 1), 83.0) * 3 + 2];
                function = count0 + (count1 + (count2 / 60.0)) / 60.0 + 0.00001;
                function = function + (j * 120);

            }
            catch (Exception err)
            {
            }
            return function;
        }





        /// <summary>
        /// KPNo 0 saves into PlanetIncusp0; any other value saves into PlanetIncusp249.
        /// </summary>
        internal void SavePlanetInCusp(short KPNo)
        {
            if (KPNo == 0)
            {
                GlobalFunction.ActiveSet.PlanetIncusp0 = GlobalFunction.ActiveSet.PlanetIncusp;
            }
            else
            {
                GlobalFunction.ActiveSet.PlanetIncusp249 = GlobalFunction.ActiveSet.PlanetIncusp;
            }
        }


        /// <summary>
        /// KPNo 0 saves into Cusp0; any other value saves into Cusp249.
        /// </summary>
        internal void SaveCusps(short KPNo)
        {
            if (KPNo == 0)
            {
                GlobalFunction.ActiveSet.Cusp0 = GlobalFunction.ActiveSet.Cusp;
            }
            else
            {
                GlobalFunction.ActiveSet.Cusp249 = GlobalFunction.ActiveSet.Cusp;
            }
        }







        /// <summary>
        /// The outputs are allocated before the try block, so they are never null; index 0 stays
        /// zero.
        /// </summary>
        public void CallCuspCalc(out byte[] pCUSPRASI, out double[] pCuspDeg, out byte[] pCuspLord, out byte[] pCuspNakshatraLord, out byte[] pCuspSub, out byte[] pCuspSubSub)
        {
            pCUSPRASI = new byte[13];
            pCuspDeg = new double[13];
            pCuspLord = new byte[13];
            pCuspNakshatraLord = new byte[13];
            pCuspSub = new byte[13];
            pCuspSubSub = new byte[13];

            try
            {
                CalcCuspLords();
                for (int I = 1; I <= 12; I++)
                {
                    // The one-based cuspRasi becomes zero-based here: sign 4 is reported as 3.
                    pCUSPRASI[I] = (byte)(cuspRasi[I] - 1);
                    pCuspDeg[I] = Astronomy.yw(GlobalFunction.ActiveSet.Cusp[I], 30.0);
                    pCuspLord[I] = this.cuspLord[I];
                    pCuspNakshatraLord[I] = this.cuspNakshatraLord[I];
                    pCuspSub[I] = this.cuspSubLord[I];
                    pCuspSubSub[I] = this.cuspSubSubLord[I];
                }
            }
            catch (Exception err)
            {
            }
        }




        /// <summary>
        /// Hands out the shared cuspStarOccupants field, which the next recomputation overwrites in
        /// place.
        /// </summary>
        public void CallStarOccupntCalc(out byte[,] pStarOccupnt)
        {
            pStarOccupnt = null;

            try
            {
                CalcCuspOwnersAndOccupants();
                pStarOccupnt = cuspStarOccupants;
            }
            catch (Exception err)
            {
            }
        }





        /// <summary>
        /// Returns the shared cuspOccupants array after a full recompute of cusps and occupants.
        /// </summary>
        public void CallOccupantsOfCuspCalc(out byte[,] pOccupant)
        {
            pOccupant = null;

            try
            {
                CalcCuspOwnersAndOccupants();

                pOccupant = cuspOccupants;
            }
            catch (Exception err)
            {
            }
        }



        /// <summary>
        /// Returns the shared cuspStarOwners array after the same full recompute.
        /// </summary>
        public void CallStarOwnerCalc(out byte[,] pStarOwner)
        {
            pStarOwner = null;

            try
            {
                CalcCuspOwnersAndOccupants();
                pStarOwner = cuspStarOwners;
            }
            catch (Exception err)
            {
            }
        }




        /// <summary>
        /// cuspOwner is replaced on every recompute, so each call returns a new array.
        /// </summary>
        public void CallOwnerCalc(out byte[] pOwner)
        {
            pOwner = null;

            try
            {
                CalcCuspOwnersAndOccupants();
                pOwner = cuspOwner;
            }
            catch (Exception err)
            {
            }
        }




        /// <summary>
        /// Returns the two name arrays of this object, which the next CalcCuspLordNames call
        /// refills.
        /// </summary>
        public void CallSignStarLordCalc(out string[] pCuspSignLord, out string[] pCuspStarLord)
        {
            pCuspSignLord = null;
            pCuspStarLord = null;

            try
            {
                CalcCuspLordNames();
                pCuspSignLord = cuspSignLordNames;
                pCuspStarLord = cuspStarLordNames;
            }
            catch (Exception err)
            {
            }
        }





        /// <summary>
        /// Runs no Calc method; it copies the PlanetIncusp values last stored and zero-based signs
        /// for planets 1 to 9.
        /// </summary>
        public void CallOccupantsCalc(out byte[] pCusp, out byte[] pSign)
        {
            pCusp = new byte[10];
            pSign = new byte[10];

            try
            {
                for (int I = 1; I <= 9; I++)
                {
                    pCusp[I] = GlobalFunction.ActiveSet.PlanetIncusp[I];
                    pSign[I] = (byte)(GlobalFunction.ActiveSet.Rasi[I] - 1);
                }
            }
            catch (Exception err)
            {
            }
        }




        /// <summary>
        /// For each planet, looks up its star lord and reports that lord's sign-lord cusps,
        /// star-lord cusps and occupied cusp. Example: planet 3 with NakshatraLord 5 gets the lists
        /// and the cusp of planet 5.
        /// </summary>
        public void CallDepositedInStarCalc(out string[] pCuspSignLord, out string[] pCuspStarLord, out string[] pPlanetIncusp)
        {
            pCuspSignLord = new string[10];
            pCuspStarLord = new string[10];
            pPlanetIncusp = new string[10];

            try
            {
                CalcCuspLordNames();
                for (int I = 1; I <= 9; I++)
                {
                    pCuspSignLord[I] = this.cuspSignLordNames[(int)GlobalFunction.ActiveSet.NakshatraLord[I]];
                    pCuspStarLord[I] = this.cuspStarLordNames[(int)GlobalFunction.ActiveSet.NakshatraLord[I]];
                    pPlanetIncusp[I] = GlobalFunction.ActiveSet.PlanetIncusp[(int)GlobalFunction.ActiveSet.NakshatraLord[I]].ToString();
                }
            }
            catch (Exception err)
            {
            }
        }



        /// <summary>
        /// Same as CallDepositedInStarCalc, but each planet is mapped through its SubLord instead
        /// of its star lord.
        /// </summary>
        public void DispDepositedInSub(out string[] pCuspSignLord, out string[] pCuspStarLord, out string[] pPlanetIncusp)
        {
            pCuspSignLord = new string[10];
            pCuspStarLord = new string[10];
            pPlanetIncusp = new string[10];

            try
            {
                CalcCuspLordNames();
                for (int I = 1; I <= 9; I++)
                {
                    pCuspSignLord[I] = this.cuspSignLordNames[(int)GlobalFunction.ActiveSet.SubLord[(int)I]];
                    pCuspStarLord[I] = this.cuspStarLordNames[(int)GlobalFunction.ActiveSet.SubLord[(int)I]];
                    pPlanetIncusp[I] = GlobalFunction.ActiveSet.PlanetIncusp[(int)GlobalFunction.ActiveSet.SubLord[(int)I]].ToString();
                }
            }
            catch (Exception err)
            {
            }
        }




        /// <summary>
        /// Shaped 10 by 12 in CallPlanetSignCalc: row per planet, holding coded house numbers.
        /// </summary>
        private sbyte[][] planetSignificators;

        /// <summary>
        /// Shaped 12 by 10 in CallHouseSignCalc: row per house, holding coded planet numbers.
        /// </summary>
        private sbyte[][] houseSignificators;

        /// <summary>
        /// Grades each depth for planets 1 to 9 and lists houses in ascending order. Depth above 1
        /// gives house+0, depth from 0.75 to 1 gives house+12, and a nonzero depth below 0.75 gives
        /// house+24. Example: house 3 at depths 1.25, 0.75 and 0.25 gives 3, 15 and 27. Unused
        /// slots stay 0 and row 0 stays empty.
        /// </summary>
        internal void CalcPlanetSignificators(ref sbyte[][] pPlanetSig)
        {
            try
            {
                float[][] array;
                array = new float[12][];
                System.Int32 tempVar = 0;
                for (; tempVar < array.Length; tempVar++)
                {
                    array[tempVar] = new float[10];
                }
                CalcSignificatorDepth(ref array);
                byte I = 1;
                for (; I < 10; I++)
                {
                    sbyte J;
                    sbyte JJ = 0;
                    for (J = 0; J <= 11; J++)
                    {
                        sbyte Q = 0;
                        if ((double)array[J][I] != 0)
                        {
                            if ((double)array[J][I] > 1) Q = 1;
                            else
                                if ((double)array[J][I] >= 0.75 && (double)array[J][I] <= 1) Q = 2;
                                else
                                    if ((double)array[J][I] < 0.75) Q = 3;
                        }
                        if ((int)Q != 0)
                        {
                            sbyte J1 = (sbyte)(J + 1);
                            if ((int)Q == 2) J1 = (sbyte)(J1 + 12);
                            if ((int)Q == 3) J1 = (sbyte)(J1 + 24);
                            pPlanetSig[I][JJ] = J1;
                            JJ++;
                        }

                    }
                }
            }
            catch (Exception exception)
            {
            }
        }




        /// <summary>
        /// Runs CuspCal on a fresh House_KP, which writes ActiveSet's cusps, then adds weights per
        /// house into the zeroed [house][planet] array. An occupant gets 0.75 and the sign ruler
        /// 0.25. A planet whose star lord is an occupant gets 1, and one whose star lord is the
        /// ruler gets 0.5. Example: planet 5 alone in house 2, ruled by planet 3, with planet 7 in
        /// planet 5's star gives 0.75, 0.25 and 1.
        /// </summary>
        internal void CalcSignificatorDepth(ref float[][] pPlanetSigDepth)
        {
            try
            {
                if (GlobalFunction.gPackageType == 6)
                {
                    House_KP ZOBJ = new House_KP();
                    ZOBJ.CuspCal(GlobalFunction.ActiveSet.KPNo);
                }
                else
                {
                    new House_KP().CuspCal(0);
                }
                // One-based sign of each cusp 1 to 12, stored at index 0 to 11.
                byte[] PLBH = new byte[12];
                //get sign
                for (short I = 0; I <= 11; I++)
                    PLBH[I] =
                       (byte)(Math.Floor(GlobalFunction.ActiveSet.Cusp[I + 1] / 30.0) + 1.0);
                {
                    for (int IC = 0; IC <= 11; IC++)
                    {
                        short LRNo = -1;

                        for (short I = 1; I <= 9; I++)
                        {
                            short Y;
                            // Y is the planet number only when the planet occupies house IC+1, and
                            // -1 otherwise.
                            if ((IC + 1) != (GlobalFunction.ActiveSet.PlanetIncusp[I]))
                                Y = -1;
                            else
                                Y = I;

                            if (Y != -1)
                            {
                                pPlanetSigDepth[IC][I] = pPlanetSigDepth[IC][I] + (float)0.75;
                            }
                            // The ruler weight and the ruler star-lord test run only on the first
                            // planet pass, so they are added once per house.
                            if (I == 1)
                            {
                                LRNo = Astronomy.RLord(PLBH[IC]);
                                pPlanetSigDepth[IC][LRNo] = pPlanetSigDepth[IC][LRNo] + (float)0.25;

                            }
                            for (short JJ = 1; JJ <= 9; JJ++)
                            {
                                if (Y == (GlobalFunction.ActiveSet.NakshatraLord[JJ]))
                                    pPlanetSigDepth[IC][JJ] = pPlanetSigDepth[IC][JJ] + 1;

                                if ((I == 1) && (LRNo == GlobalFunction.ActiveSet.NakshatraLord[JJ]))
                                {
                                    pPlanetSigDepth[IC][JJ] = pPlanetSigDepth[IC][JJ] + (float)0.5;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
            }
        }




        /// <summary>
        /// Grades each depth per house and lists planets in ascending order: planet+0 for depth
        /// above 1, planet+9 for 0.75 to 1, and planet+18 below 0.75. Example: planet 7 at depth
        /// 1.0 is stored as 16.
        /// </summary>
        internal void CalcHouseSignificators(ref sbyte[][] pHouseSigDepth)
        {
            try
            {
                sbyte I, JJ, LRNo, Q;
                byte IC;
                float[][] PPPSD;

                PPPSD = new float[12][];
                IC = 0;
                for (; IC < 12; IC++)
                {
                    PPPSD[IC] = new float[10];
                }
                // The depth array is freshly allocated just before, so the weights start from
                // zero.
                CalcSignificatorDepth(ref PPPSD);
                for (IC = 0; IC < 12; IC++)
                {
                    JJ = 0;
                    for (I = 1; I <= 9; I++)
                    {
                        Q = 0;
                        if ((double)PPPSD[IC][I] != 0)
                        {
                            if ((double)PPPSD[IC][I] > 1) Q = 1;
                            else
                                if ((double)PPPSD[IC][I] >= 0.75 && (double)PPPSD[IC][I] <= 1) Q = 2;
                                else
                                    if ((double)PPPSD[IC][I] < 0.75) Q = 3;
                        }
                        if ((int)Q != 0)
                        {
                            LRNo = I;
                            if ((int)Q == 2) LRNo = (sbyte)(LRNo + 9);
                            if ((int)Q == 3) LRNo = (sbyte)(LRNo + 18);
                            pHouseSigDepth[IC][JJ] = LRNo;
                            JJ++;
                        }

                    }
                }
            }
            catch (Exception err)
            {
            }
        }




        /// <summary>
        /// Builds a new 12-by-10 array on each call; with no try block here, any exception reaches
        /// the caller.
        /// </summary>
        public void CallHouseSignCalc(out sbyte[][] pHouseSig)
        {
            byte I = 0;
            houseSignificators = new sbyte[12][];
            I = 0;
            for (; I < 12; I++)
            {
                houseSignificators[I] = new sbyte[10];
            }
            CalcHouseSignificators(ref houseSignificators);
            pHouseSig = houseSignificators;
        }





        /// <summary>
        /// Builds a new 10-by-12 array, one row per planet with row 0 unused, before filling it.
        /// </summary>
        public void CallPlanetSignCalc(out sbyte[][] pPlanetSig)
        {
            byte I = 0;
            planetSignificators = new sbyte[10][];
            I = 0;
            for (; I < 10; I++)
            {
                planetSignificators[I] = new sbyte[12];
            }
            CalcPlanetSignificators(ref planetSignificators);
            pPlanetSig = planetSignificators;
        }





        /// <summary>
        /// Reads stored positions only: for entries 1 to 12 it gives the zero-based sign, the
        /// in-sign value from Astronomy.yw and Astronomy.RLord of the one-based sign.
        /// </summary>
        public void CallPlanetsSubCalc(out double[] pPlnDeg, out byte[] pRasi, out byte[] pRasiLord)
        {
            pPlnDeg = null;
            pRasi = null;
            pRasiLord = null;

            try
            {
                pPlnDeg = new double[13];
                pRasi = new byte[13];
                pRasiLord = new byte[13];
                for (int I = 1; I <= 12; I++)
                {
                    pRasi[I] = (byte)(GlobalFunction.ActiveSet.Rasi[I] - 1);
                    pPlnDeg[I] = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[I], 30.0);
                    pRasiLord[I] = Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[I]);
                }
            }
            catch (Exception err)
            {
            }
        }








        /// <summary>
        /// Fills seven entries: the star lord and sign lord of entries 0 and 2, a day number
        /// derived from DOB, and the sub lords of entries 0 and 2.
        /// </summary>
        public void CallRulingPlanetsCalc(out byte[] pRulingPlanets)
        {
            pRulingPlanets = null;

            try
            {
                var obj = new Astronomy();
                pRulingPlanets = new byte[7];
                pRulingPlanets[0] = GlobalFunction.ActiveSet.NakshatraLord[0];
                pRulingPlanets[1] = Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[0]);
                pRulingPlanets[2] = GlobalFunction.ActiveSet.NakshatraLord[2];
                pRulingPlanets[3] = Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[2]);
                pRulingPlanets[4] = (byte)(Astronomy.yw((double)obj.DateToDays(GlobalFunction.ActiveSet.DOB) - 1.0, 7.0) + 1.0);
                // When DayNum's time is earlier than the sunrise time, entry 4 is moved through
                // Astronomy.yw(value - 2, 7) + 1.
                if (obj.TimeNum(GlobalFunction.ActiveSet.DayNum) < obj.TimeNum(obj.SunRise(GlobalFunction.ActiveSet.DayNum)))
                    pRulingPlanets[4] = (byte)(Astronomy.yw(pRulingPlanets[4] - 2.0, 7.0) + 1.0);
                pRulingPlanets[5] = GlobalFunction.ActiveSet.SubLord[0];
                pRulingPlanets[6] = GlobalFunction.ActiveSet.SubLord[2];
            }
            catch (Exception err)
            {
            }
        }








        /// <summary>
        /// Fills rows 1 to 249 (row 0 unused) with a start and end value, a zero-based sign, RLord
        /// of that sign, and two drVal entries. The row index is split into a group of 83, worth
        /// 120 each, and a position in the group. Positions 22 and 62 take fixed values of 30 and
        /// 90. Other positions drop by one past 21 and past 61, then split into rlord = pos / 9 and
        /// zlord = pos mod 9.
        /// </summary>
        public void KPTables(out int[] pVal1, out int[] pVal2, out int[] pVal3, out byte[] pRasi, out double[] pFromDeg, out double[] pToDeg)
        {
            pVal1 = new int[250];
            pVal2 = new int[250];
            pVal3 = new int[250];
            pRasi = new byte[250];
            pFromDeg = new double[250];
            pToDeg = new double[250];

            ushort[] dzVal = new ushort[] { 7, 20, 6, 10, 7, 18, 16, 19, 17 };
            ushort[] drVal = new ushort[] { 9, 6, 1, 2, 3, 8, 5, 7, 4 };

            ushort cnt;
            double deg, tot;
            double zlord = 0, rlord = 0, sacnt = 0;

            for (cnt = 1; cnt <= 249; cnt++)
            {
                tot = cnt;
                // Row 1 gives position 0 and group 0, while row 84 gives position 0 and group 1.
                tot = ((uint)System.Math.Abs(tot - 1) % 249);
                sacnt = (int)(tot / 83.0); ///zodiac
                tot = ((uint)System.Math.Abs(tot) % 83);
                // For positions 22 and 62, rlord and zlord are not recomputed; they keep the
                // values from the last computation that was not fixed.
                if (tot == 22) deg = 30;
                else if (tot == 62) deg = 90;
                else
                {
                    if (tot > 21) tot = tot - 1;
                    if (tot > 61) tot = tot - 1;
                    zlord = ((uint)System.Math.Abs(tot) % 9);
                    rlord = (int)(tot / 9.0);
                    tot = 0;

                    // The start is rlord·40/3 plus one ninth of the zlord dzVal entries summed
                    // from rlord. Row 2 gives 0 + 7/9 ≈ 0.78, and row 10 (rlord 1, zlord 0) gives
                    // 13.33.
                    for (int J = 0; J <= (zlord - 1); J++)
                        tot = tot + dzVal[((uint)System.Math.Abs(rlord + J) % 9)];
                    deg = rlord * 40 / 3 + (tot / 9);
                    zlord = ((uint)System.Math.Abs(rlord + zlord) % 9);
                }
                deg = deg + sacnt * 120;
                tot = (int)(deg / 30.0);
                // Sign lord taken from the one-based sign of the full value, before it is reduced
                // for pFromDeg.
                sacnt = Astronomy.RLord((byte)(Math.Floor(deg / 30.0) + 1));
                deg = Astronomy.yw(deg, 30.0);
                pVal1[cnt] = (int)sacnt;
                pVal2[cnt] = drVal[(int)rlord];
                pVal3[cnt] = drVal[(int)zlord];
                pRasi[cnt] = (byte)tot;
                pFromDeg[cnt] = deg;

                ///Calculates the end degree of the period
                tot = cnt + 1;
                // The end value repeats the start computation for the next row; for row 249, (249)
                // mod 249 = 0, so it matches row 1's start.
                tot = (uint)System.Math.Abs((tot - 1)) % 249;
                sacnt = (int)(tot / 83.0); ///zodiac
                tot = ((uint)System.Math.Abs(tot) % 83);
                if (tot == 22) deg = 30;
                else if (tot == 62) deg = 90;
                else
                {
                    if (tot > 21) tot = tot - 1;
                    if (tot > 61) tot = tot - 1;
                    zlord = ((uint)System.Math.Abs(tot) % 9);
                    rlord = (int)(tot / 9.0);
                    tot = 0;

                    for (int J = 0; J <= (zlord - 1); J++)
                        tot = tot + dzVal[((uint)System.Math.Abs(rlord + J) % 9)];
                    deg = rlord * 40 / 3 + (tot / 9);
                    zlord = ((uint)System.Math.Abs(rlord + zlord) % 9);
                }
                deg = deg + sacnt * 120;
                tot = (int)(deg / 30.0);
                sacnt = Astronomy.RLord((byte)(Math.Floor(deg / 30.0) + 1));
                deg = Astronomy.yw(deg, 30.0);
                pToDeg[cnt] = deg;
            }
        }

        /// <summary>
        /// Adds PlanetDegree[0] and [2], subtracts [1], and reports the in-sign value and the
        /// one-based sign. Example: a Val of 130 gives sign floor(4.33) + 1 = 5.
        /// </summary>
        public void CallFortuna(out double fortunaDeg,out byte fortunaRasi)
        {
            fortunaDeg = 0;
            fortunaRasi = 0;
            double Val = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[0] + GlobalFunction.ActiveSet.PlanetDegree[2] - GlobalFunction.ActiveSet.PlanetDegree[1], 360);
            fortunaDeg= Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[0] + GlobalFunction.ActiveSet.PlanetDegree[2] - GlobalFunction.ActiveSet.PlanetDegree[1], 30);
            fortunaRasi= (byte)(Math.Floor(Val / 30) + 1.0);
        }
    }
}
