/*
 * Works out chart values from the birth record in GlobalFunction.ActiveSet. These are planet
 * positions with rasi, nakshatra and quarter, latitude/distance/speed, a 208-slot lookup table,
 * six nakshatra indexes, two moments found by dividing the birth day or night, and a set of age
 * totals. Public methods read ActiveSet and answer through out parameters; CallGulika also writes
 * GlobalFunction.Lmt, ActiveSet.OptSunRise and PlanetData. CalcLongivitySummary drives
 * CalcJaimini, CalcPindayu and CalcAnshayu, which pass arrays to ApplyGains and ApplyLosses. Those
 * two change the array they receive in place, so callers take any totals they need before handing
 * the array on.
 */
using System;
using System.Text;

namespace DallaRa
{
    /// <summary>
    /// Has no fields of its own; the methods that need Astronomy create their own instance and read
    /// shared state from GlobalFunction, so results depend on what ActiveSet holds at the moment of
    /// the call.
    /// </summary>
    public class Astrology
    {
        public Astrology()
        {
        }

        /// <summary>
        /// Fills 13-slot arrays (indexes 0..12) with per-body values from GetSayanaDegrees for
        /// ActiveSet.DayNum. It turns rasi and nakshatra numbers zero-based, derives degree within
        /// rasi and quarter, and reports the ayanamsa index and value.
        /// </summary>
        public void CallPlanetDegreeSayanCalc(int geoFlag, out double[] pPlanetDeg, out byte[] pPlacement, out int[] pCharan, out int pAyanIndex, out double pAyanDeg, out byte[] pRasi, out byte[] pNakshatra, out byte[] pNakshatraLord, out byte[] pRetro, out byte[] pCombust)
        {
            // Every out parameter gets a value before the try, so the method can leave through the
            // catch; a failure partway leaves whatever was filled up to that point.
            pAyanIndex = 0; pAyanDeg = 0;
            pPlanetDeg = null;
            pPlacement = null;
            pCharan = null;
            pRasi = null;
            pNakshatra = null;
            pNakshatraLord = null;
            pRetro = null;
            pCombust = null;
            try
            {
                //this is to get planetary degree.
                Astronomy oAstronomy = new Astronomy();

                int i, j = 0;
                int intNumKsheetra = 12;
                double dAyanDeg = 0;
                Teva oTeva = new Teva();

                // pPlacement is pointed at this 10-byte buffer, which CalcPlacement receives by
                // ref.
                byte[] intPlacementBuff = new byte[10];
                UInt16 AyaIndex;
                double[] dbuf = new double[4];

                pRasi = new byte[13];
                pNakshatra = new byte[13];
                pNakshatraLord = new byte[13];
                pRetro = new byte[13];
                pCombust = new byte[13];

                // j is 12, so the degree and quarter arrays get 13 slots to match the indexes
                // 0..12 the loop reads.
                j = intNumKsheetra;
                pPlanetDeg = new double[j + 1];
                pCharan = new int[j + 1];
                pPlacement = intPlacementBuff;
                //redundant
                pAyanIndex = 0;
                pAyanDeg = 0;

                //planetary degree in sayana and conversion in to individual planet rasi, nakshatra, charan, 
                dbuf = oAstronomy.GetSayanaDegrees(GlobalFunction.ActiveSet.DayNum, geoFlag, ref pRasi, ref pNakshatra, ref pNakshatraLord, ref pRetro, ref pCombust);
                oTeva.CalcPlacement(ref intPlacementBuff, GlobalFunction.ActiveSet.Rasi);

                for (i = 0; i <= j; i++)
                {
                    // An entry with a negative degree is skipped: its rasi and nakshatra stay as
                    // GetSayanaDegrees wrote them, not shifted to zero-based, and its degree and
                    // quarter stay 0.
                    if (!(dbuf[i] < 0))
                    {
                        pRasi[i] = (byte)(pRasi[i] - 1);
                        pPlanetDeg[i] = Astronomy.yw(dbuf[i], 30);
                        pNakshatra[i] = (byte)(pNakshatra[i] - 1);
                        // floor(degree*3/10) counts whole steps of 10/3 degree; the count goes
                        // through yw with 4 and gets 1 added. For 5.0 degrees, 5*3/10 = 1.5 and
                        // the floor is 1 before those two steps.
                        pCharan[i] = Convert.ToInt32(Astronomy.yw(Math.Floor(dbuf[i] * 3.0 / 10.0), 4)) + 1;
                    }
                }

                //calculation Ayanamsa
                AyaIndex = oAstronomy.GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
                // A positive index found for the configured name selects GetCustomAyanamsa, keyed
                // by OptAyanamsaIndex. Index 0 selects GetAyanamsa plus GetNutation for the same
                // day.
                if (AyaIndex > 0)
                {
                    dAyanDeg = oAstronomy.GetCustomAyanamsa(GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex);
                }
                else
                {
                    dAyanDeg = oAstronomy.GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + oAstronomy.GetNutation(GlobalFunction.ActiveSet.DayNum);
                }

                pAyanIndex = AyaIndex;
                pAyanDeg = dAyanDeg;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns latitude, distance and speed for slots 1..12, taken from columns 0, 1 and 2 of
        /// fnSpeedCalc's rows. Slot 0 is never written and stays 0. The day value comes from DOB
        /// and TOB through Days, not from ActiveSet.DayNum.
        /// </summary>
        public void CallLatDistSpeedCalc(int geoFlag, out double[] pLatitude, out double[] pDistance, out double[] pSpeed)
        {
            pLatitude = null;
            pDistance = null;
            pSpeed = null;
            try
            {
                Astronomy oAstronomy = new Astronomy();
                pLatitude = new double[13];
                pDistance = new double[13];
                pSpeed = new double[13];

                //calculate distance, latitude and speed
                double d = oAstronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
                // A row is read only when its slot is written below, so for geoFlag 2 rows 8 and 9
                // are never used and those output slots keep 0.
                double[][] dtemp1 = fnSpeedCalc(d, geoFlag);

                for (int i = 1; i <= 12; i++)
                {
                    if (geoFlag == 2 && (i == 8 || i == 9))//not calculation for ketu ahd rahu
                    {
                    }
                    else
                    {
                        pLatitude[i] = dtemp1[i][0];
                        pDistance[i] = dtemp1[i][1];
                        pSpeed[i] = dtemp1[i][2];
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Allocates a 13-row, 3-column jagged array so swisseph_CalcSpeed can fill it by ref, and
        /// shifts the day value by LahiriEpochDays before the call. An exception is swallowed and
        /// the array is returned as it stands, its rows allocated but possibly still zero.
        /// </summary>
        private double[][] fnSpeedCalc(double d, int iPlanetCalcType)
        {
            double[][] result = new double[13][];
            try
            {
                byte bHurasetra = 0;

                for (bHurasetra = 0; bHurasetra < 13; bHurasetra++)//index should be 13
                {
                    result[bHurasetra] = new double[3];
                }

                // PlanetData is passed by ref, so whatever CallGulika last left in its hour, min
                // and sec fields travels with this call.
                GlobalFunction.PlanetCalc.swisseph_CalcSpeed(d + GlobalFunction.LahiriEpochDays, ref result, iPlanetCalcType, ref GlobalFunction.PlanetData);


            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// Builds a 208-slot table in which only indexes 100..207 are written and 0..99 stay 0. The
        /// written range is nine 12-slot bands: 100, 136 and 172 from varnaArray, 112, 148 and 184
        /// from masanthaArray, 124, 160 and 196 from yoniArray. Every band depends only on
        /// nakshatra entry 2.
        /// </summary>
        public void CallTripapa(out int[] pVal)
        {
            pVal = new int[208];

            byte hanakshatra = 0;
            byte generation = 0;
            int skipCount = 0;

            int[] varnaArray;
            int[] sexArray;
            int[] yoniArray;
            int[] masanthaArray;
            int[] tripapaArray = new int[208];
            int[,] sexCumYoni = new int[13, 3];
            // All 13 entries are made zero-based, but only entry 2 is read below.
            int[] nakshatraVal = new int[13];

            for (generation = 0; generation < 13; generation++)
            {
                nakshatraVal[generation] = GlobalFunction.ActiveSet.Nakshatra[generation] - 1;
            }


            // Slot 0 of varnaArray, yoniArray and masanthaArray is never read, because the
            // counters below wrap back to 1, not to 0.
            varnaArray = new int[]{ 0, 1, 2, 3, 4, 7, 5, 8, 9, 6 };
            masanthaArray = new int[] { 0, 1, 9, 4, 3, 9, 5, 2, 9, 6, 8, 9, 7 };
            yoniArray = new int[] { 0, 1, 3, 9, 2, 4, 5, 6, 7, 8 };
            sexArray = new int[]{ 26, 27, 1, 0, 2, 0, 3, 4, 5, 6, 7, 8, 0, 9,
	                            0, 10, 11, 12, 13, 14, 15, 0, 16, 0, 17, 18, 19,
	                            20, 21, 22, 0, 22, 0, 23, 24, 25};
            // Fills rows 1..12 of sexCumYoni three values at a time from sexArray; row 0 stays
            // zero. Row 1 becomes 26, 27, 1 and row 3 becomes 3, 4, 5. Each number 1..27 appears
            // at least once, and 22 appears in rows 10 and 11.
            int index= 0;
            for (generation = 1; generation < 13; generation++)
            {
                  for (hanakshatra = 0; hanakshatra < 3; hanakshatra++)
                  {
                        sexCumYoni[generation,hanakshatra] = sexArray[index];
                        index++;
                  }
            }
            // The start comes from the 1-based nakshatra through yw with 9, minus 3, then through
            // yw again. The counter is raised before each use, so the first value read is one past
            // this start.
            skipCount = (int)(Astronomy.yw((double)(nakshatraVal[2] + 1), (double)9) - 3.0);
            skipCount = (int)Astronomy.yw((double)skipCount, (double)9);
            // The counter runs through all 36 slots without reset and wraps from 9 to 1, so the
            // three bands continue one cycle rather than each restarting it.
            for (generation = 0; generation < 3; generation++)
            {
                  for (hanakshatra = 0; hanakshatra < 12; hanakshatra++)
                  {
                        skipCount++;
                        if (skipCount > 9)
                        {
                              skipCount = 1;
                        }
                        tripapaArray[100 + 36 * generation + hanakshatra] = varnaArray[skipCount];
                  }
            }

            // Same scheme as the varna bands, but starting 8 back instead of 3 and writing the
            // yoni bands.
            skipCount = (int)(Astronomy.yw((double)(nakshatraVal[2] + 1), (double)9) - 8.0);
            skipCount = (int)Astronomy.yw((double)skipCount, (double)9);
            for (generation = 0; generation < 3; generation++)
            {
                  for (hanakshatra = 0; hanakshatra < 12; hanakshatra++)
                  {
                        skipCount++;
                        if (skipCount > 9)
                        {
                              skipCount = 1;
                        }
                        tripapaArray[124 + 36 * generation + hanakshatra] = yoniArray[skipCount];
                  }
            }

            // Finds the sexCumYoni row holding the 1-based nakshatra and fills the masantha bands
            // from masanthaArray[row] onward, wrapping 12 to 1. A match in row 3 writes
            // masanthaArray[3], [4] ... [12], [1] and so on. When a number sits in two rows, as 22
            // does, the later row's pass overwrites the earlier one. With no match these bands
            // stay 0.
            for (generation = 1; generation < 13; generation++)
            {
                  if (nakshatraVal[2] + 1 == sexCumYoni[generation,0] || nakshatraVal[2] + 1 == sexCumYoni[generation,1] || nakshatraVal[2] + 1 == sexCumYoni[generation,2])
                  {
                        skipCount = generation - 1;
                        for (int k = 0; k < 3; k++)
                        {
                              for (hanakshatra = 0; hanakshatra < 12; hanakshatra++)
                              {
                                    skipCount++;
                                    if (skipCount > 12)
                                    {
                                          skipCount = 1;
                                    }
                                    tripapaArray[112 + 36 * k + hanakshatra] = masanthaArray[skipCount];
                              }
                        }
                  }
            }
            pVal = tripapaArray;
        }

        /// <summary>
        /// Returns six nakshatra indexes: the zero-based value of entry 2, then that value moved
        /// forward by 9, 15, 24, 22 and 17, each through yw with 27. The output follows that offset
        /// order, not ascending order. Only entry 2 of the twelve copied values is used.
        /// </summary>
        public void CallShannadiChakra(out int[] pShannadi)
        {
            pShannadi = new int[6];

            int[] shannadiIndex = new int[12];
            int[] nakshatraIndex = new int[6];

            for (byte hanakshatra = 0; hanakshatra < 12; hanakshatra++)
            {
                shannadiIndex[hanakshatra] = GlobalFunction.ActiveSet.Nakshatra[hanakshatra] - 1;
            }

            nakshatraIndex[0] = shannadiIndex[2];
            nakshatraIndex[1] = (int)Astronomy.yw((double)(shannadiIndex[2] + 9), (double)27);
            nakshatraIndex[2] = (int)Astronomy.yw((double)(shannadiIndex[2] + 15), (double)27);
            nakshatraIndex[3] = (int)Astronomy.yw((double)(shannadiIndex[2] + 24), (double)27);
            nakshatraIndex[4] = (int)Astronomy.yw((double)(shannadiIndex[2] + 22), (double)27);
            nakshatraIndex[5] = (int)Astronomy.yw((double)(shannadiIndex[2] + 17), (double)27);
            pShannadi = nakshatraIndex;
        }

        /// <summary>
        /// Finds a moment within the birth day or night by cutting that span into 30 parts, then
        /// returns the AscendantAt value for that moment as degree within rasi and 1-based rasi.
        /// The method has no try/catch, so an exception reaches the caller.
        /// </summary>
        public void CallMandi(out double MandiDeg, out byte MandiRasi)
        {
            Astronomy objAstronomy = new Astronomy();

            double tod_Zone = 0, tod_Zone1 = 0, the_Day_Day_Length = 0, tod_Zone2 = 0, time_Division = 0;
            Int16 day_Week, dayZone0;
            TmType objP = new TmType();
            // tod_Zone becomes the birth time of day in hours through TimeNum.
            tod_Zone = objAstronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
            tod_Zone = objAstronomy.TimeNum(tod_Zone);

            // Despite its name, the_Day_Day_Length holds the sunrise value here; the weekday below
            // is taken from it before TimeNum turns it into hours.
            the_Day_Day_Length = objAstronomy.SunRise(objAstronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB));
            // dZone/360 shifts the sunrise day value by the zone before yw with 7 turns it into a
            // weekday index.
            day_Week = (short)Astronomy.yw(the_Day_Day_Length + GlobalFunction.ActiveSet.dZone / 360 - 1, 7);
            the_Day_Day_Length = objAstronomy.TimeNum(the_Day_Day_Length);

            tod_Zone1 = objAstronomy.SunSet(objAstronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB));
            tod_Zone1 = objAstronomy.TimeNum(tod_Zone1);


            dayZone0 = 0;
            // Day means sunrise inclusive up to sunset exclusive; everything else, including a
            // birth before sunrise, counts as night.
            if (tod_Zone >= the_Day_Day_Length && tod_Zone < tod_Zone1)
            {
                dayZone0 = 0; //day
            }
            else
            {
                dayZone0 = 1; //night 
            }



            // tod_Zone2 becomes the length of the span: sunset minus sunrise by day, 24 minus that
            // by night. Sunrise 6.0 and sunset 18.5 give a day of 12.5 h and a night of 11.5 h.
            tod_Zone2 = tod_Zone1 - the_Day_Day_Length;
            if (dayZone0 == 1)
                tod_Zone2 = 24.0 - tod_Zone2;
            // A birth before sunrise belongs to the previous night: the weekday steps back one and
            // sunset moves back 24 h, so the night starts on the previous evening. This comes
            // after the length is taken, which needs the unshifted sunset.
            if (tod_Zone < the_Day_Day_Length)
            {
                day_Week = (short)Astronomy.yw(day_Week - 1, 7);
                tod_Zone1 = tod_Zone1 - 24.0;
            }

            // One thirtieth of the span; a 12 h day gives 0.4 h.
            time_Division = tod_Zone2 / 30.0;
            double mngv = day_Week;
            mngv = day_Week;
            // At night the weekday index is moved by 4 through yw with 7 before use.
            if (dayZone0 == 1)
            {
                mngv = Astronomy.yw(day_Week + 4.0, 7);
            }

            // The span starts at sunrise by day and at the possibly shifted sunset by night.
            double mangaldev = the_Day_Day_Length;
            if (dayZone0 == 1)
            {
                mangaldev = tod_Zone1;
            }
            // The offset from the span start is 4 parts per unit of the yw term plus 2 parts. With
            // a 12 h day each part is 0.4 h, so a term of 1 gives (1*4+2)*0.4 = 2.4 h after
            // sunrise.
            double mandiTime = (Astronomy.yw((6 - mngv), 7) * 4 + 2) * time_Division + mangaldev;
            objP.NumToTmType(mandiTime);
            // AscendantAt is evaluated on the birth date at the computed time, not at TOB.
            double cmhr = objAstronomy.AscendantAt(objAstronomy.Days(GlobalFunction.ActiveSet.DOB, objP));

            // When a custom ayanamsa is selected, the value is shifted by the standard ayanamsa
            // plus nutation minus the custom one, all at that same moment, and passed through yw
            // with 360.
            if (GlobalFunction.OptAyanamsaIndex > 0)
            {
                cmhr = Astronomy.yw(cmhr + objAstronomy.GetAyanamsa(objAstronomy.Days(GlobalFunction.ActiveSet.DOB, objP)) + objAstronomy.GetNutation(objAstronomy.Days(GlobalFunction.ActiveSet.DOB, objP)) - objAstronomy.GetCustomAyanamsa(objAstronomy.Days(GlobalFunction.ActiveSet.DOB, objP), GlobalFunction.OptAyanamsaIndex), 360);
            }
            MandiDeg = Astronomy.yw(cmhr, 30);
            // The rasi here is 1-based (floor of degree/30 plus 1), so 95.0 degrees gives rasi 4;
            // CallGulika returns the floor without the +1.
            MandiRasi = (byte)(Math.Floor(cmhr / 30) + 1);

        }

        /// <summary>
        /// Uses the same day/night scheme as CallMandi, but cuts the span into 8 parts and takes
        /// the day value from ActiveSet.DayNum. It returns the AscendantAt result for the found
        /// moment as degree within rasi and zero-based rasi. An exception is swallowed, leaving the
        /// outputs as far as they were set.
        /// </summary>
        public void CallGulika(out double UPDEGREE, out byte UPPlnrashi)
        {
            UPDEGREE = 0;
            UPPlnrashi = 0;
            try
            {
                Astronomy oAstronomy = new Astronomy();

                double dGulikaDay;
                double dSunRise, dSunSet, dLMT1, dLMT;
                short daydari1, Moonkaday, Gulikaday;
                double AYANAMSA;
                TmType u1 = new TmType();
                double UpagulDegree;

                // Sets OptSunRise on the shared record before the sunrise and sunset calls, and
                // leaves it false after return.
                GlobalFunction.ActiveSet.OptSunRise = false;

                dSunRise = oAstronomy.TimeNum(oAstronomy.SunRise(GlobalFunction.ActiveSet.DayNum));
                dSunSet = oAstronomy.TimeNum(oAstronomy.SunSet(GlobalFunction.ActiveSet.DayNum));
                // Lmt is clock hours plus (longitude - zone)/15 plus TCor; it is stored globally
                // and not read again here. 10:30:00 with longitude 82.5 and zone 75 gives 10.5 +
                // 0.5 = 11.0 before TCor.
                GlobalFunction.Lmt = GlobalFunction.ActiveSet.TOB.Hour + GlobalFunction.ActiveSet.TOB.Minute / 60.0 + GlobalFunction.ActiveSet.TOB.Second / 3600.0 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + GlobalFunction.ActiveSet.TCor;
                double dZoneTime = oAstronomy.TimeNum(GlobalFunction.ActiveSet.DayNum);
                if (dZoneTime >= dSunRise && dZoneTime < dSunSet)
                {
                    daydari1 = 0;
                }
                else
                {
                    daydari1 = 1;
                }

                // dLMT holds the length of the day or night span, not a local time; the night is
                // 24 minus the day length.
                dLMT = (dSunSet - dSunRise);
                if (daydari1 == 1)
                {
                    dLMT = 24.0 - dLMT;
                }
                // Weekday index from the day number shifted by the zone, as in CallMandi.
                double temp = GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360 - 1.0;
                Moonkaday = (short)Astronomy.yw(temp, 7);
                // A birth before sunrise moves to the previous weekday, and sunset moves back 24 h
                // so the night span starts on the previous evening.
                if (dZoneTime < dSunRise)
                {
                    Moonkaday = (short)Astronomy.yw(Moonkaday - 1, 7);
                    dSunSet = dSunSet - 24.0;
                }
                Gulikaday = Moonkaday;

                if (daydari1 == 1)
                    Gulikaday = (short)Astronomy.yw((Moonkaday + 4), 7);

                dLMT1 = dSunRise;
                if (daydari1 == 1)
                    dLMT1 = dSunSet;

                // The moment lies (yw(6 - weekday, 7) + 1) eighths of the span after its start.
                // With a 12 h day each eighth is 1.5 h, so a yw term of 1 gives 2*1.5 = 3 h after
                // sunrise.
                dGulikaDay = ((Astronomy.yw((6 - Gulikaday), 7) + 1) * (dLMT / 8)) + dLMT1;
                u1.NumToTmType(dGulikaDay);
                temp = oAstronomy.Days(GlobalFunction.ActiveSet.DOB, u1);
                // PlanetData carries the computed time while the ascendant values are taken; it is
                // set back to TOB at the end, so later users of PlanetData see the birth time
                // again.
                GlobalFunction.PlanetData.hour = u1.Hour;
                GlobalFunction.PlanetData.min = u1.Minute;
                GlobalFunction.PlanetData.sec = u1.Second;

                if (GlobalFunction.OptAyanamsaIndex > 0)
                {

                    // AYANAMSA actually holds the AscendantAt value, with the same custom-ayanamsa
                    // shift as in CallMandi when one is selected.
                    AYANAMSA = oAstronomy.AscendantAt(temp) + oAstronomy.GetAyanamsa(temp) + oAstronomy.GetNutation(temp) - oAstronomy.GetCustomAyanamsa(temp, GlobalFunction.OptAyanamsaIndex);
                }
                else
                {
                    AYANAMSA = oAstronomy.AscendantAt(temp);
                }
                UpagulDegree = Astronomy.yw(AYANAMSA, 30);

                UPDEGREE = UpagulDegree;
                // UPDEGREE is assigned first; Convert.ToByte throws for values outside 0..255, and
                // then the catch leaves UPPlnrashi at 0 while UPDEGREE keeps its value.
                UPPlnrashi = Convert.ToByte(Math.Floor(AYANAMSA / 30));

                GlobalFunction.PlanetData.hour = GlobalFunction.ActiveSet.TOB.Hour;
                GlobalFunction.PlanetData.min = GlobalFunction.ActiveSet.TOB.Minute;
                GlobalFunction.PlanetData.sec = GlobalFunction.ActiveSet.TOB.Second;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds three combined natures, each 0..2 or 5, and picks a longevity class from them.
        /// tempret3 combines the rasis, taken from degree, of the RLord of Rasi[0] and of the RLord
        /// of a rasi derived from Rasi[0] with offset 8. tempret6 combines Rasi[0] and Rasi[2], and
        /// tempret9 combines Rasi[0] and the rasi from CalcAtmaKarakamsha. LrSign gets the
        /// zero-based rasi behind each of the six natures.
        /// </summary>
        public void CalcJaimini(out int[] RasiNature, out int[] LrSign, out int Longevity)
        {
            LrSign = new int[6];
            RasiNature = new int[6];
            int tempret7;

            int tempret1;
            int tempret2;
            int tempret3;
            int tempret4;
            int tempret5;
            int tempret6;

            byte AtmaKarkamsha = 0;
            double AtmaPd = 0;


            LrSign[0] = GlobalFunction.ActiveSet.Rasi[Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[0])] - 1;
            // The rasi from degree is floor(degree/30)+1, so 75.0 degrees gives rasi 3 and nature
            // 2.
            RasiNature[0] = GetRasiNature((int)(GlobalFunction.ActiveSet.PlanetDegree[Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[0])] / 30) + 1);
            tempret1 = RasiNature[0];
            int tempret8 = (int)Astronomy.yw((GlobalFunction.ActiveSet.Rasi[0] + 8 - 2), 12) + 1;
            LrSign[1] = GlobalFunction.ActiveSet.Rasi[Astronomy.RLord((byte)tempret8)] - 1;
            RasiNature[1] = GetRasiNature((int)(GlobalFunction.ActiveSet.PlanetDegree[Astronomy.RLord((byte)tempret8)] / 30) + 1);
            tempret2 = RasiNature[1];
            tempret3 = CombineNature(tempret1, tempret2);

            // RasiNature[2] and RasiNature[4] come from the same input, so they are always equal.
            RasiNature[2] = GetRasiNature((int)GlobalFunction.ActiveSet.Rasi[0]);
            LrSign[2] = GlobalFunction.ActiveSet.Rasi[0] - 1;
            tempret4 = RasiNature[2];
            RasiNature[3] = GetRasiNature((int)GlobalFunction.ActiveSet.Rasi[2]);
            LrSign[3] = GlobalFunction.ActiveSet.Rasi[2] - 1;
            tempret5 = RasiNature[3];
            tempret6 = CombineNature(tempret4, tempret5);
            RasiNature[4] = GetRasiNature((int)GlobalFunction.ActiveSet.Rasi[0]);
            LrSign[4] = GlobalFunction.ActiveSet.Rasi[0] - 1;
            int tempretMe = RasiNature[4];
            // AtmaKarkamsha comes back zero-based, so 1 is added before GetRasiNature.
            CalcAtmaKarakamsha(out AtmaKarkamsha, out AtmaPd);
            RasiNature[5] = GetRasiNature(AtmaKarkamsha + 1);
            LrSign[5] = AtmaKarkamsha;
            tempret7 = RasiNature[5];
            int tempret9 = CombineNature(tempretMe, tempret7);

            // This rule is tested first: when the yw-derived distance from Rasi[0] to Rasi[2],
            // plus 1, equals 7, tempret6 becomes the class as it is.
            if ((Convert.ToInt32(Astronomy.yw((double)GlobalFunction.ActiveSet.Rasi[2] - GlobalFunction.ActiveSet.Rasi[0], (double)12) + 1.0)) == 7)
            {
                Longevity = tempret6;
            }

            else if ((tempret3 == 1 && tempret6 == 2 && tempret9 == 0) || (tempret3 == 2 && tempret6 == 0 && tempret9 == 1) || (tempret3 == 0 && tempret6 == 1 && tempret9 == 2) || (tempret3 == 1 && tempret6 == 0 && tempret9 == 2) || (tempret3 == 2 && tempret6 == 1 && tempret9 == 0) || (tempret3 == 0 && tempret6 == 2 && tempret9 == 1))
            {
                // All three values differ (any order of 0, 1, 2), so tempret9 decides.
                Longevity = tempret9;
            }
            else if ((tempret3 == 0 && tempret6 == 0 && tempret9 == 0) || (tempret3 == 0 && tempret6 == 0 && tempret9 == 1) || (tempret3 == 0 && tempret6 == 0 && tempret9 == 2) ||
                     (tempret3 == 1 && tempret6 == 0 && tempret9 == 0) || (tempret3 == 0 && tempret6 == 1 && tempret9 == 0) ||
                     (tempret3 == 2 && tempret6 == 0 && tempret9 == 0) || (tempret3 == 0 && tempret6 == 2 && tempret9 == 0))
            {
                // From here a majority rule applies: at least two of the three values are 0, as in
                // (1,0,0), giving 0.
                Longevity = 0;
            }
            else if ((tempret3 == 1 && tempret6 == 1 && tempret9 == 1) || (tempret3 == 1 && tempret6 == 1 && tempret9 == 0) ||
                     (tempret3 == 1 && tempret6 == 1 && tempret9 == 2) || (tempret3 == 0 && tempret6 == 1 && tempret9 == 1) ||
                     (tempret3 == 1 && tempret6 == 0 && tempret9 == 1) || (tempret3 == 2 && tempret6 == 1 && tempret9 == 1) ||
                     (tempret3 == 1 && tempret6 == 2 && tempret9 == 1))
            {
                // At least two of the three values are 1, as in (2,1,1).
                Longevity = 1;
            }
            else if ((tempret3 == 2 && tempret6 == 2 && tempret9 == 2) || (tempret3 == 2 && tempret6 == 2 && tempret9 == 0) ||
                     (tempret3 == 2 && tempret6 == 2 && tempret9 == 1) || (tempret3 == 0 && tempret6 == 2 && tempret9 == 2) ||
                     (tempret3 == 2 && tempret6 == 0 && tempret9 == 2) || (tempret3 == 1 && tempret6 == 2 && tempret9 == 2) ||
                     (tempret3 == 2 && tempret6 == 1 && tempret9 == 2))
            {
                // At least two of the three values are 2, as in (2,0,2).
                Longevity = 2;
            }
            else
            {
                // The branches above cover all 27 triples of 0..2, so 5 results only when some
                // value is 5 from GetRasiNature or CombineNature, as in (5,0,0).
                Longevity = 5;
            }
        }


        /// <summary>
        /// Rasi numbers 1..12 cycle through 0, 1, 2: 1, 4, 7 and 10 give 0; 2, 5, 8 and 11 give 1;
        /// 3, 6, 9 and 12 give 2. Any other input, including 0, returns 5.
        /// </summary>
        private int GetRasiNature(int rnr)
        {
            int jmn = 5;
            int Rnr = rnr;
            switch (Rnr)
            {
                case 1:
                    jmn = 0;
                    break;

                case 2:
                    jmn = 1;
                    break;

                case 3:
                    jmn = 2;
                    break;

                case 4:
                    jmn = 0;
                    break;

                case 5:
                    jmn = 1;
                    break;

                case 6:
                    jmn = 2;
                    break;

                case 7:
                    jmn = 0;
                    break;

                case 8:
                    jmn = 1;
                    break;

                case 9:
                    jmn = 2;
                    break;

                case 10:
                    jmn = 0;
                    break;

                case 11:
                    jmn = 1;
                    break;

                case 12:
                    jmn = 2;
                    break;
            }
            return jmn;
        }

        /// <summary>
        /// Equal inputs in 0..2 return themselves; two different ones return the remaining third
        /// value, so 0 with 1 gives 2, 0 with 2 gives 1 and 1 with 2 gives 0. Any input outside
        /// 0..2 gives 5, which falls outside every rule in CalcJaimini.
        /// </summary>
        private int CombineNature(int a, int b)
        {
            int jmn = 5;
            if (a == 0 && b == 0)
                jmn = 0;
            else if (a == 1 && b == 1)
                jmn = 1;
            else if (a == 2 && b == 2)
                jmn = 2;
            else if ((a == 0 && b == 1) || (a == 1 && b == 0))
                jmn = 2;
            else if ((a == 0 && b == 2) || (a == 2 && b == 0))
                jmn = 1;
            else if ((a == 1 && b == 2) || (a == 2 && b == 1))
                jmn = 0;
            return jmn;
        }

        /// <summary>
        /// Adds 12 degrees per ghati of birth time to one planet degree and splits the sum into a
        /// zero-based rasi and degree within rasi; 10 ghatis add 120 degrees. Of the 13 zero-based
        /// rasis prepared in su, only su[0] is read.
        /// </summary>
        private void CalcAtmaKarakamsha(out byte ukarak, out double upd)
        {
            byte cc;
            byte[] su = new byte[13];
            double gate, AtmaDegree;
            Astronomy oAstronomy = new Astronomy();
            gate = (double)oAstronomy.TimeToGhati(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);

            for (cc = 0; cc <= 12; cc++)
            {
                su[cc] = (byte)((byte)GlobalFunction.ActiveSet.Rasi[cc] - 1);
            }
            // The planet degree used is picked by yw(su[0] + 1, 2), and the sum is passed through
            // yw with 360 before splitting.
            AtmaDegree = gate * 12.0;
            AtmaDegree = Astronomy.yw(AtmaDegree + GlobalFunction.ActiveSet.PlanetDegree[((short)Astronomy.yw(su[0] + 1, 2))], 360);
            ukarak = (byte)Math.Floor(AtmaDegree / 30);
            upd = Astronomy.yw(AtmaDegree, 30);
        }


        /// <summary>
        /// For planets 1..7 it scales a full value from a Res list by the planet's distance from
        /// its COMBUSTDEG reference, sums the results and applies ApplyLosses in mode 3. It also
        /// returns a term from entry 0's degree. NextSet 3 reads PLDegSakNear and 5 reads
        /// PLDegSakAvgr; any other value leaves every full value 0, so both totals are 0. Each list
        /// is comma-separated integers, and more than 7 entries throw IndexOutOfRangeException.
        /// </summary>
        public void CalcPindayu(out double TotalAge, out double TotAgeAftLoss, out double Lagnau, int NextSet, out double[] PlAgBforCalc)
        {
            string strTemp = string.Empty;
            string[] strArr;
            int inii = 0;
            int[] Combustdegainit; int[] PdSakiniVrudhau = new int[7]; double Ca = 0;
            double[] PlanetAge = new double[7]; double[] tmpp = new double[7]; PlAgBforCalc = new double[8];
            TotalAge = 0; TotAgeAftLoss = 0;
            if (NextSet == 3)
            {
                strTemp = Res.GetString("PLDegSakNear");
                strArr = strTemp.Split(',');

                for (inii = 0; inii < strArr.Length; inii++)
                {

                    PdSakiniVrudhau[inii] = Convert.ToInt32(strArr[inii]);
                }


            }

            else if (NextSet == 5)
            {

                strTemp = Res.GetString("PLDegSakAvgr");
                strArr = strTemp.Split(',');
                for (inii = 0; inii < strArr.Length; inii++)
                {
                    PdSakiniVrudhau[inii] = Convert.ToInt32(strArr[inii]);
                }
            }
            strTemp = Res.GetString("COMBUSTDEG");
            strArr = strTemp.Split(',');
            Combustdegainit = new int[7];
            for (inii = 0; inii < strArr.Length; inii++)
            {
                Combustdegainit[inii] = Convert.ToInt32(strArr[inii]);

            }
            for (inii = 0; inii < 7; inii++)
            {
                // A distance under 180 is replaced by 360 minus itself, so the factor Ca/360 grows
                // as the distance shrinks. A full value of 20 at distance 90 becomes 20*270/360 =
                // 15.
                Ca = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[inii + 1] - Combustdegainit[inii], 360);
                if (Ca < 180)
                    Ca = 360 - Ca;
                tmpp[inii] = PdSakiniVrudhau[inii] * Ca / 360;
                // PlAgBforCalc keeps the pre-loss values in a separate array that ApplyLosses
                // never sees; its slot 7 stays 0.
                PlAgBforCalc[inii] = PdSakiniVrudhau[inii] * Ca / 360;
            }



            // TotalAge is summed before ApplyLosses because that call changes tmpp in place.
            for (inii = 0; inii < tmpp.Length; inii++)
            {
                TotalAge = TotalAge + tmpp[inii];
            }

            // A 7-entry array makes ApplyLosses map planet p to slot p-1, and mode 3 also runs its
            // final entry-0 deduction. PlanetAge is the same array object as tmpp after this call.
            PlanetAge = ApplyLosses(tmpp, 3);
            for (inii = 0; inii < tmpp.Length; inii++)
            {
                TotAgeAftLoss = TotAgeAftLoss + PlanetAge[inii];
            }

            // Degree within rasi of entry 0 times 60/200: 45.0 degrees gives 15*60/200 = 4.5.
            Lagnau = GlobalFunction.ActiveSet.PlanetDegree[0] % 30 * 60 / 200.0;
        }

        /// <summary>
        /// Gives each of entries 0..7 a value of degree*60/200 modulo 12, then totals it three
        /// times: raw, after ApplyGains and after ApplyLosses in mode 4. Both helpers change the
        /// array in place, so each total is taken right after its own step. The three local arrays
        /// end up as one array object.
        /// </summary>
        public void CalcAnshayu(out double TotalAge, out double TotAgeAftLoss, out double TotAgeAftAddition, out double[] PlAgBforCal)
        {
            double[] PlanetAgeAft4Addn = new double[8];
            double[] PlanetAgeAft5Loss = new double[8];
            double[] PlanetAge = new double[8];

            PlAgBforCal = new double[8];
            TotalAge = 0;
            TotAgeAftAddition = 0;
            TotAgeAftLoss = 0;
            Int32 tempth;
            for (tempth = 0; tempth <= 7; tempth++)
            {
                // 100.0 degrees gives 100*60/200 = 30, and 30 % 12 = 6.
                PlanetAge[tempth] = (GlobalFunction.ActiveSet.PlanetDegree[tempth] * 60 / 200) % 12;

                PlAgBforCal[tempth] = (GlobalFunction.ActiveSet.PlanetDegree[tempth] * 60 / 200) % 12;
            }

            for (tempth = 0; tempth < PlanetAge.Length; tempth++)
            {
                TotalAge = TotalAge + PlanetAge[tempth];
            }

            // With 8 entries, ApplyGains changes slots 1..7 only and leaves slot 0 as it is.
            PlanetAgeAft4Addn = ApplyGains(PlanetAge);

            for (tempth = 0; tempth < PlanetAgeAft4Addn.Length; tempth++)
            {
                TotAgeAftAddition = TotAgeAftAddition + PlanetAgeAft4Addn[tempth];
            }
            //subt  for combust and gencombst


            PlanetAgeAft5Loss = ApplyLosses(PlanetAgeAft4Addn, 4);
            // Mode 4 with 8 entries maps planet p to slot p and skips ApplyLosses' final entry-0
            // deduction.
            for (tempth = 0; tempth < PlanetAgeAft5Loss.Length; tempth++)
            {
                TotAgeAftLoss = TotAgeAftLoss + PlanetAgeAft5Loss[tempth];
            }

        }

        /// <summary>
        /// Returns the quarter and zero-based nakshatra for entry 2. The quarter uses the same
        /// floor(degree*3/10), yw-with-4 and +1 steps as CallPlanetDegreeSayanCalc, but starts from
        /// the full PlanetDegree value rather than degree within rasi.
        /// </summary>
        public void CalcGandmool(out byte pCharan, out byte pNakshatra)
        {
            pCharan = (byte)(Astronomy.yw(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[2] * 3.0 / 10.0), 4) + 1);
            pNakshatra = (byte)(GlobalFunction.ActiveSet.Nakshatra[2] - 1);
        }
        /// <summary>
        /// Fills ten slots. Slot 0 is the weekday index, 1 the zero-based Rasi[2], 2 the DVAYUH
        /// total, 3 the PITRUVAYU value and 4 the MATRUAYU position. Slot 5 holds years from the
        /// Jaimini class and 6 the class itself. Slots 7 and 9 are CalcPindayu totals for sets 3
        /// and 5 plus the entry-0 term, and slot 8 is CalcAnshayu's after-loss total. Each Res list
        /// must fit the array it fills.
        /// </summary>
        public void CalcLongivitySummary(out double[] pSummaryArray)
        {
            int diff = 0;
            TmType objTmType;
            objTmType = new TmType();
            Astronomy oAstronomy = new Astronomy();
            double d = oAstronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
            // Weekday index from the Days value shifted by the zone, through yw with 7.
            int astVarnaIndex = (int)Astronomy.yw(d + GlobalFunction.ActiveSet.dZone / 360 - 1, 7);
            double sunRisetime = oAstronomy.SunRise(d);
            objTmType.TimeStrFull(sunRisetime);
            // Compares TOB with sunrise hour, then minute, then second; a birth before sunrise
            // steps the weekday back one, as in CallMandi.
            if (GlobalFunction.ActiveSet.TOB.Hour < objTmType.Hour || (GlobalFunction.ActiveSet.TOB.Hour == objTmType.Hour && GlobalFunction.ActiveSet.TOB.Minute < objTmType.Minute) || (GlobalFunction.ActiveSet.TOB.Hour == objTmType.Hour && GlobalFunction.ActiveSet.TOB.Minute == objTmType.Minute && GlobalFunction.ActiveSet.TOB.Second < objTmType.Second))
            {
                astVarnaIndex = (int)Astronomy.yw(astVarnaIndex - 1, 7);
            }

            pSummaryArray = new double[10];
            pSummaryArray[0] = astVarnaIndex;
            pSummaryArray[1] = GlobalFunction.ActiveSet.Rasi[2] - 1; // chandLoc

            //vedayu
            int[] RasiLagnaVals = new int[9];
            int count1 = 0;
            int[] RasiArray = new int[12];
            int sumVal = 0;
            
            // DVAYUH is a 12-entry table indexed by zero-based rasi; the values for the rasis of
            // entries 1..9 are summed, so those rasis must be 1..12.
            string strConcat = Res.GetString("DVAYUH");
            string[] strArr = strConcat.Split(',');
            for (count1 = 0; count1 < strArr.Length; count1++)
            {
                RasiArray[count1] = Convert.ToInt32(strArr[count1]);
            }

            for (count1 = 1; count1 <= 9; count1++)
            {
                RasiLagnaVals[count1 - 1] = RasiArray[GlobalFunction.ActiveSet.Rasi[count1] - 1];
            }
            for (count1 = 0; count1 < 9; count1++)
            {
                sumVal = sumVal + RasiLagnaVals[count1];
            }
            pSummaryArray[2] = sumVal;

            //pitru ayu
            int[] netamsaVals = new int[4]; int[] netamsaArray = new int[4]; int pitruAyu = 0;
            strConcat = Res.GetString("PITRUVAYU");
            strArr = strConcat.Split(',');
            for (count1 = 0; count1 < strArr.Length; count1++)
            {

                netamsaArray[count1] = Convert.ToInt32(strArr[count1]);
            }
            // Each PITRUVAYU offset gives a rasi derived from Rasi[0]; the four rasi numbers are
            // summed and then tripled, so rasis 2, 5, 8 and 11 give 26*3 = 78.
            for (count1 = 0; count1 < 4; count1++)
            {

                netamsaVals[count1] = (int)Astronomy.yw((GlobalFunction.ActiveSet.Rasi[0] + netamsaArray[count1] - 2), 12) + 1;
                pitruAyu = pitruAyu + netamsaVals[count1];
            }

            pitruAyu = pitruAyu * 3;

            // Rasi[0] is subtracted when the yw-derived distance from Rasi[0] to Rasi[7], plus 1,
            // equals 1.
            if (Convert.ToInt32(Astronomy.yw((double)(GlobalFunction.ActiveSet.Rasi[7] - GlobalFunction.ActiveSet.Rasi[0]), (double)12) + 1.0) == 1)
            {
                pitruAyu = pitruAyu - GlobalFunction.ActiveSet.Rasi[0];
            }
            pSummaryArray[3] = pitruAyu;

            //matrayu
            strConcat = Res.GetString("MATRUAYU");
            int[] matrayuArray = new int[10];
            strArr = strConcat.Split(',');
            for (count1 = 0; count1 < strArr.Length; count1++)
            {

                matrayuArray[count1] = Convert.ToInt32(strArr[count1]);
            }
            // diff counts nakshatras from entry 1 to entry 2, both ends included, wrapping 27 to
            // 1. From 25 to 2 the loop passes 26, 27, 1 and 2 and ends at 5; equal values give 1.
            // Entry 2 must lie in 1..27, or the loop never reaches it.
            int chndLoc = GlobalFunction.ActiveSet.Nakshatra[1];

            int markuNxtV = GlobalFunction.ActiveSet.Nakshatra[2];
            diff = 1;
            while (chndLoc != markuNxtV)
            {
                chndLoc = chndLoc + 1;
                diff = diff + 1;
                if (chndLoc > 27)
                {
                    chndLoc = chndLoc - 27;
                }
            }
            // Slot 4 gets the first index whose MATRUAYU threshold is at least diff. If none is,
            // count1 ends at 10; unfilled trailing slots hold 0 and never match, since diff is at
            // least 1.
            for (count1 = 0; count1 < matrayuArray.Length; count1++)
            {
                if (diff <= matrayuArray[count1])
                    break;
            }
            pSummaryArray[4] = count1;

            //Jaimini Longivity
            double htotsum = 0;
            string[] strltofham = new string[4];

            // The four Res strings hold planet indexes as text; the degrees of those planets are
            // summed and reduced modulo 360.
            strltofham[0] = Res.GetString("jupiter");
            strltofham[1] = Res.GetString("venus");
            strltofham[2] = Res.GetString("saturn");
            strltofham[3] = Res.GetString("mars");

            foreach (string iUpaPlanetIndx in strltofham)
            {
                htotsum = htotsum + GlobalFunction.ActiveSet.PlanetDegree[Convert.ToInt32(iUpaPlanetIndx)];
            }
            htotsum = htotsum % 360;
            // anayu scales the yw-reduced gap between that sum and entry 7's degree to 29.46 per
            // 360. A gap of 180 gives 14.73, so BottomYeal is 44.19 and TopYeal is 73.65.
            double anayu = (Astronomy.yw((htotsum - GlobalFunction.ActiveSet.PlanetDegree[7]), 360) * 29.46 / 360);
            double BottomYeal = anayu + 29.46;
            double TopYeal = anayu + 58.92;

            int[] InnerRasiLvalues; int[] RasiLord; int TarRasi;
            CalcJaimini(out InnerRasiLvalues, out RasiLord, out TarRasi);
            // Class 0 takes TopYeal, 1 takes anayu and 2 takes BottomYeal; class 5 leaves slot 5
            // at 0.
            if (TarRasi == 0)
            {
                pSummaryArray[5] = TopYeal;
            }
            else if (TarRasi == 1)
            {
                pSummaryArray[5] = anayu;
            }
            else if (TarRasi == 2)
            {
                pSummaryArray[5] = BottomYeal;
            }

            CalcJaimini(out InnerRasiLvalues, out RasiLord, out TarRasi);
            // Slot 6 receives the class number itself, 0, 1, 2 or 5.
            pSummaryArray[6] = TarRasi;

            //for pindayu
            double[] PlAgBforCalc = new double[8];
            double TotalAge = 0;
            double TotAgeAftLoss = 0;
            double Lagnau = 0;
            // Set 3 reads PLDegSakNear; slot 7 is the after-loss total plus the entry-0 term.
            CalcPindayu(out TotalAge, out TotAgeAftLoss, out Lagnau, 3, out PlAgBforCalc);
            pSummaryArray[7] = TotAgeAftLoss + Lagnau;

            //for anshayu
            PlAgBforCalc = new double[8];
            TotalAge = 0;
            TotAgeAftLoss = 0; Lagnau = 0; double TotalAgeAftAddition = 0;
            // Only the after-loss total of CalcAnshayu is kept in the summary.
            CalcAnshayu(out TotalAge, out TotAgeAftLoss, out TotalAgeAftAddition, out PlAgBforCalc);
            pSummaryArray[8] = TotAgeAftLoss;

            TotalAge = 0;
            TotAgeAftLoss = 0; Lagnau = 0;
            // Set 5 reads PLDegSakAvgr; CalcPindayu rereads all its Res lists on each call.
            CalcPindayu(out TotalAge, out TotAgeAftLoss, out Lagnau, 5, out PlAgBforCalc);
            pSummaryArray[9] = TotAgeAftLoss + Lagnau;



        }
        /// <summary>
        /// Reduces per-planet values in V in place and returns V itself. Planet p lives in V[p -
        /// ustart]. Four passes run in order: rasi-position losses for six rasis derived from
        /// Rasi[0], halving by Combust flag, and a third off for some planets by the RLord of their
        /// rasi. Unless mode is 4, a final deduction tied to entry 0's degree hits planets 1, 3 or
        /// 7 in the rasi derived with offset 1.
        /// </summary>
        private double[] ApplyLosses(double[] V, int TempSakRVrdhVlue)
        {

            int k;
            int JmunVa;
            int CpFlag;
            int RasiIndex = 0;
            int TempToSubt;
            int ustart = 0;
            bool CapflagShani = false;
            double Unit1outof9;
            double tempToAdd = 0;
            double Unit1OutOf12 = 0;
            String TempStoreComma = String.Empty;

            // ustart is 1 for a 7-entry V (planets 1..7) and 0 for an 8-entry V (planets 0..7);
            // any other length also leaves it 0.
            int ArrSizeV = V.Length;
            switch (ArrSizeV)
            {
                case 7:
                    ustart = 1;
                    break;
                case 8:
                    ustart = 0;
                    break;
            }
            TempStoreComma = String.Empty;
            // For k = 7..12 it collects the planets whose rasi equals the rasi derived from
            // Rasi[0] and k. Indexes are joined into a comma string and later split back into
            // integers.
            for (k = 7; k <= 12; k++)
            {
                JmunVa = (int)Astronomy.yw(k + GlobalFunction.ActiveSet.Rasi[0] - 2, 12) + 1;
                for (CpFlag = ustart; CpFlag <= 7; CpFlag++)
                {
                    if (GlobalFunction.ActiveSet.Rasi[CpFlag] == JmunVa)
                    {
                        if (TempStoreComma == String.Empty)
                        {
                            TempStoreComma = Convert.ToString(CpFlag);
                        }
                        else
                        {
                            TempStoreComma = TempStoreComma + ',' + Convert.ToString(CpFlag);
                        }
                    }
                }

                if (TempStoreComma != String.Empty)
                {
                    string[] arrPlanet1 = TempStoreComma.Split(',');
                    int[] arrPlanetNo1 = new int[arrPlanet1.Length];
                    for (CpFlag = 0; CpFlag < arrPlanet1.Length; CpFlag++)
                    {
                        arrPlanetNo1[CpFlag] = Convert.ToInt32(arrPlanet1[CpFlag]);
                    }

                    // With several planets in that rasi, only the one with the largest SHAD[19]
                    // value loses, and ties keep the earlier index. The winner is written into
                    // slot 0 of the list.
                    if (arrPlanetNo1.Length > 1)
                    {
                        Unit1OutOf12 = GlobalFunction.ActiveSet.SHAD[19][arrPlanetNo1[0]];
                        for (CpFlag = 1; CpFlag < arrPlanetNo1.Length; CpFlag++)
                        {
                            if (GlobalFunction.ActiveSet.SHAD[19][arrPlanetNo1[CpFlag]] > Unit1OutOf12)
                            {
                                arrPlanetNo1[0] = arrPlanetNo1[CpFlag];
                                Unit1OutOf12 = GlobalFunction.ActiveSet.SHAD[19][arrPlanetNo1[CpFlag]];
                            }
                        }
                    }

                    // Planets 2, 4, 5 and 6 lose 1/12, 1/10, 1/8, 1/6, 1/4 and 1/2 for k = 7..12.
                    // Planets 1, 3 and 7 lose 1/6, 1/5, 1/4, 1/3, 1/2 and everything at 12. A
                    // value of 12 for planet 3 at k = 10 becomes 12 - 4 = 8. Planet 0 is in
                    // neither group and never loses here.
                    if (arrPlanetNo1[0] == 2 || arrPlanetNo1[0] == 4 || arrPlanetNo1[0] == 5 || arrPlanetNo1[0] == 6)
                    {

                        switch (k)
                        {
                            case 7:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 12;
                                break;
                            case 8:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 10;
                                break;
                            case 9:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 8;
                                break;
                            case 10:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 6;
                                break;
                            case 11:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 4;
                                break;
                            case 12:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 2;
                                break;
                        }
                    }

                    if (arrPlanetNo1[0] == 1 || arrPlanetNo1[0] == 3 || arrPlanetNo1[0] == 7)
                    {
                        switch (k)
                        {
                            case 7:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 6;
                                break;
                            case 8:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 5;
                                break;
                            case 9:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 4;
                                break;
                            case 10:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 3;
                                break;
                            case 11:
                                V[arrPlanetNo1[0] - ustart] = V[arrPlanetNo1[0] - ustart] - V[arrPlanetNo1[0] - ustart] / 2;
                                break;
                            case 12:
                                V[arrPlanetNo1[0] - ustart] = 0;
                                break;
                        }

                    }
                }
                TempStoreComma = String.Empty;
            }

            // A Combust flag of 1 halves planets other than 6 and 7, over planets ustart..7.
            for (k = ustart; k <= 7; k++)
            {
                if (GlobalFunction.ActiveSet.Combust[k] == 1)
                {
                    if (k != 6 && k != 7)
                        V[k - ustart] = V[k - ustart] / 2;
                }
            }


            // Planets 1, 4, 5, 6 and 7 whose Retro flag is not 1 lose a third when the RLord of
            // their rasi is in the set listed for them; planet 4 needs RLord 4, for example. The
            // flag is reset after each use so it cannot carry to the next planet.
            for (k = ustart; k <= 7; k++)
            {
                if (GlobalFunction.ActiveSet.Retro[k] != 1)
                {
                    TempToSubt = Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[k]);
                    switch (k)
                    {
                        case 1:
                            if (TempToSubt == 6 || TempToSubt == 7)
                            {

                                CapflagShani = true;
                            }
                            break;

                        case 4:
                            if (TempToSubt == 4)
                            {
                                CapflagShani = true;
                            }
                            break;

                        case 5:
                            if (TempToSubt == 2)
                            {
                                CapflagShani = true;
                            }
                            break;

                        case 6:
                            if (TempToSubt == 1 || TempToSubt == 2 || TempToSubt == 4 || TempToSubt == 6)
                            {
                                CapflagShani = true;
                            }
                            break;

                        case 7:
                            if (TempToSubt == 1 || TempToSubt == 2 || TempToSubt == 3)
                            {
                                CapflagShani = true;
                            }
                            break;
                    }

                    if (CapflagShani)
                    {
                        V[k - ustart] = V[k - ustart] - V[k - ustart] / 3;
                        CapflagShani = false;
                    }

                }
            }

            // tempToAdd is the total of V after all the passes above.
            if (TempSakRVrdhVlue != 4)
            {
                TempStoreComma = string.Empty;
                for (k = 0; k < V.Length; k++)
                {
                    tempToAdd = tempToAdd + V[k];
                }

                // The rasi derived from Rasi[0] with offset 1; planets ustart..7 found in it are
                // collected as before.
                JmunVa = (int)Astronomy.yw(1 + GlobalFunction.ActiveSet.Rasi[0] - 2, 12) + 1;
                for (CpFlag = ustart; CpFlag <= 7; CpFlag++)
                {
                    if (GlobalFunction.ActiveSet.Rasi[CpFlag] == JmunVa)
                    {
                        if (TempStoreComma == string.Empty)
                        {
                            TempStoreComma = Convert.ToString(CpFlag);
                        }
                        else
                        {
                            TempStoreComma = TempStoreComma + ',' + Convert.ToString(CpFlag);

                        }
                    }
                }

                if (TempStoreComma != string.Empty)
                {
                    string[] HPlanet = TempStoreComma.Split(',');

                    int[] HPlanetNo = new int[HPlanet.Length];
                    for (CpFlag = 0; CpFlag < HPlanet.Length; CpFlag++)
                    {
                        HPlanetNo[CpFlag] = Convert.ToInt32(HPlanet[CpFlag]);
                    }

                    for (k = 0; k < HPlanetNo.Length; k++)
                    {

                        if (HPlanetNo[k] == 1 || HPlanetNo[k] == 3 || HPlanetNo[k] == 7)
                        {
                            // The base deduction is the total times entry 0's degree within rasi
                            // in minutes, over 21600. A total of 60 with 15 degrees gives
                            // 60*15*60/21600 = 2.5.
                            Unit1outof9 = tempToAdd * (GlobalFunction.ActiveSet.PlanetDegree[0] % 30) * 60 / 21600;
                            // With more than one planet there, the deduction drops to 0 when any
                            // of planets 2, 3, 5 or 6 in the group is strictly closer in degree to
                            // entry 0 than this planet.
                            if (HPlanetNo.Length > 1)
                            {
                                Unit1OutOf12 = Math.Abs(GlobalFunction.ActiveSet.PlanetDegree[HPlanetNo[k]] - GlobalFunction.ActiveSet.PlanetDegree[0]);
                                for (CpFlag = 0; CpFlag < HPlanetNo.Length; CpFlag++)
                                {
                                    if (HPlanetNo[CpFlag] == 2 || HPlanetNo[CpFlag] == 3 || HPlanetNo[CpFlag] == 6 || HPlanetNo[CpFlag] == 5)
                                    {
                                        if (Unit1OutOf12 > Math.Abs(GlobalFunction.ActiveSet.PlanetDegree[HPlanetNo[CpFlag]] - GlobalFunction.ActiveSet.PlanetDegree[0]))
                                        {
                                            Unit1outof9 = 0;
                                            break;
                                        }
                                    }
                                }

                            }
                            // LASTLORD gives three offsets; the planets in the three rasis derived
                            // from them are gathered as index strings.
                            CpFlag = 0;
                            TempStoreComma = Res.GetString("LASTLORD");
                            string[] LPlanetIndx = TempStoreComma.Split(',');
                            TempStoreComma = String.Empty;
                            for (; CpFlag < 3; CpFlag++)
                            {
                                JmunVa = (int)(Astronomy.yw(Convert.ToInt32(LPlanetIndx[CpFlag]) + GlobalFunction.ActiveSet.Rasi[0] - 2, 12) + 1);
                                for (RasiIndex = ustart; RasiIndex <= 7; RasiIndex++)
                                {
                                    if (GlobalFunction.ActiveSet.Rasi[RasiIndex] == JmunVa)
                                    {
                                        if (TempStoreComma == String.Empty)
                                        {
                                            TempStoreComma = Convert.ToString(RasiIndex);
                                        }
                                        else
                                        {
                                            TempStoreComma = TempStoreComma + ',' + Convert.ToString(RasiIndex);
                                        }
                                    }

                                }
                            }

                            // An empty list leaves a zero-length array, so the check below does
                            // nothing.
                            LPlanetIndx = new string[TempStoreComma.Length];
                            if (TempStoreComma != String.Empty)
                            {
                                LPlanetIndx = TempStoreComma.Split(',');
                            }
                            for (RasiIndex = 0; RasiIndex < LPlanetIndx.Length; RasiIndex++)
                            {
                                // If any gathered index matches one of the four Res strings, the
                                // deduction is halved once.
                                if (LPlanetIndx[RasiIndex] == Res.GetString("chmetu") || LPlanetIndx[RasiIndex] == Res.GetString("utmem") || LPlanetIndx[RasiIndex] == Res.GetString("chmem") || LPlanetIndx[RasiIndex] == Res.GetString("utmetu"))
                                {
                                    Unit1outof9 = Unit1outof9 / 2;
                                    break;
                                }
                            }

                            // This step indexes V by p - 1, which matches ustart 1 for the 7-entry
                            // arrays passed in mode 3.
                            V[HPlanetNo[k] - 1] = V[HPlanetNo[k] - 1] - Unit1outof9;
                        }
                    }
                }
                TempStoreComma = String.Empty;
            }
            return V;
        }
        /// <summary>
        /// Multiplies V[p] for planets 1..7 in place and returns V. Slot 0 is untouched, and V is
        /// indexed directly by planet, so it needs at least 8 entries. Each planet gets at most one
        /// factor: times 3 in its listed rasi or with Retro flag 1. Otherwise it is times 2 when
        /// its rasi, Su or Lr matches one of its listed rasis, or when its rasi equals Su.
        /// </summary>
        private double[] ApplyGains(double[] V)
        {
            int ii;
            int MO = 0;
            byte[] Su = new byte[13];
            byte[] Lr = new byte[13];

            for (ii = 0; ii <= 12; ii++)
            {
                // Lr adds 4 rasis per whole 10 degrees within the rasi to the zero-based rasi
                // before yw with 12 and +1; 25 degrees within rasi gives 2 steps, so 8 rasis are
                // added.
                Lr[ii] = (byte)(Astronomy.yw((GlobalFunction.ActiveSet.Rasi[ii] - 1 + 4 * (int)(Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[ii], 30) / 10)), 12) + 1);
            }

            for (ii = 0; ii <= 12; ii++)
            {
                // Su counts whole steps of 30/9 degree over the full degree before yw with 12 and
                // +1; 100 degrees gives (int)(100*9/30) = 30.
                Su[ii] = (byte)(Astronomy.yw((int)(GlobalFunction.ActiveSet.PlanetDegree[ii] * 9.0 / 30.0), 12) + 1);
            }

            for (ii = 1; ii <= 7; ii++)
            {
                MO = ii;
                // Planet 1 with value 2 becomes 6 in rasi 1, and becomes 4 in rasi 5 when its
                // Retro flag is not 1.
                switch (MO)
                {
                    case 1:
                        if (GlobalFunction.ActiveSet.Rasi[ii] == 1 || GlobalFunction.ActiveSet.Retro[ii] == 1)
                        {
                            V[ii] = V[ii] * 3;
                        }
                        else if (GlobalFunction.ActiveSet.Rasi[ii] == 5 || GlobalFunction.ActiveSet.Rasi[ii] == Su[ii] || Su[ii] == 5 || Lr[ii] == 5)
                        {
                            V[ii] = V[ii] * 2;
                        }
                        break;

                    case 2:
                        if (GlobalFunction.ActiveSet.Rasi[ii] == 2 || GlobalFunction.ActiveSet.Retro[ii] == 1)
                        {
                            V[ii] = V[ii] * 3;
                        }
                        else if (GlobalFunction.ActiveSet.Rasi[ii] == 4 || GlobalFunction.ActiveSet.Rasi[ii] == Su[ii] || Su[ii] == 4 || Lr[ii] == 4)
                        {
                            V[ii] = V[ii] * 2;
                        }
                        break;

                    case 3:
                        if (GlobalFunction.ActiveSet.Rasi[ii] == 10 || GlobalFunction.ActiveSet.Retro[ii] == 1)
                        {
                            V[ii] = V[ii] * 3;
                        }
                        else if (GlobalFunction.ActiveSet.Rasi[ii] == 1 || GlobalFunction.ActiveSet.Rasi[ii] == 8 || GlobalFunction.ActiveSet.Rasi[ii] == Su[ii] || Su[ii] == 1 || Su[ii] == 8 || Lr[ii] == 1 || Lr[ii] == 8)
                        {
                            V[ii] = V[ii] * 2;
                        }
                        break;

                    case 4:
                        if (GlobalFunction.ActiveSet.Rasi[ii] == 6 || GlobalFunction.ActiveSet.Retro[ii] == 1)
                        {
                            V[ii] = V[ii] * 3;
                        }
                        else if (GlobalFunction.ActiveSet.Rasi[ii] == 3 || GlobalFunction.ActiveSet.Rasi[ii] == 6 || GlobalFunction.ActiveSet.Rasi[ii] == Su[ii] || Su[ii] == 3 || Su[ii] == 6 || Lr[ii] == 3 || Lr[ii] == 6)
                        {
                            V[ii] = V[ii] * 2;
                        }
                        break;

                    case 5:
                        if (GlobalFunction.ActiveSet.Rasi[ii] == 4 || GlobalFunction.ActiveSet.Retro[ii] == 1)
                        {
                            V[ii] = V[ii] * 3;
                        }
                        else if (GlobalFunction.ActiveSet.Rasi[ii] == 9 || GlobalFunction.ActiveSet.Rasi[ii] == 12 || GlobalFunction.ActiveSet.Rasi[ii] == Su[ii] || Su[ii] == 9 || Su[ii] == 12 || Lr[ii] == 9 || Lr[ii] == 12)
                        {
                            V[ii] = V[ii] * 2;
                        }
                        break;

                    case 6:
                        if (GlobalFunction.ActiveSet.Rasi[ii] == 12 || GlobalFunction.ActiveSet.Retro[ii] == 1)
                        {
                            V[ii] = V[ii] * 3;
                        }
                        else if (GlobalFunction.ActiveSet.Rasi[ii] == 2 || GlobalFunction.ActiveSet.Rasi[ii] == 7 || GlobalFunction.ActiveSet.Rasi[ii] == Su[ii] || Su[ii] == 2 || Su[ii] == 7 || Lr[ii] == 2 || Lr[ii] == 7)
                        {
                            V[ii] = V[ii] * 2;
                        }
                        break;

                    case 7:
                        if (GlobalFunction.ActiveSet.Rasi[ii] == 7 || GlobalFunction.ActiveSet.Retro[ii] == 1)
                        {
                            V[ii] = V[ii] * 3;
                        }
                        else if (GlobalFunction.ActiveSet.Rasi[ii] == 10 || GlobalFunction.ActiveSet.Rasi[ii] == 11 || GlobalFunction.ActiveSet.Rasi[ii] == Su[ii] || Su[ii] == 10 || Su[ii] == 11 || Lr[ii] == 10 || Lr[ii] == 11)
                        {
                            V[ii] = V[ii] * 2;
                        }
                        break;

                }
            }
            return V;
        }
    }
}
