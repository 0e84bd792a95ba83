/*
 * Computes per-planet strength components and per-house strengths for the active chart. Results
 * are written into the shared GlobalFunction.ActiveSet.SHAD and Bhava tables, with planets in
 * columns 1 to 7 and houses in columns 0 to 11. Inputs are the birth date, time, place, planet
 * longitudes, sign placements and KP house middles held in the same ActiveSet; CalcVargas and
 * CalcFriendships run first when their flags show they have not yet run. SHAD rows 0 to 17 are
 * filled in turn, some later rows reading earlier ones, then rows 18 to 24 hold totals, ratios,
 * ranks and two combined scores, and Bhava rows 0 to 5 follow the same pattern for houses.
 * ShadbalaCalcFlag is set only when every step completes, because any exception makes the method
 * return quietly.
 */
using System;

namespace DallaRa
{
    public partial class Astronomy
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its results exist only in the SHAD and Bhava
        /// tables and in the ShadbalaCalcFlag it sets.
        /// </summary>
        internal void CalcShadbala()
        {
            // Any exception is swallowed by the catch below, leaving SHAD and Bhava partly written
            // and ShadbalaCalcFlag not set by this call.
            try
            {
            int chart;
            double value;
            // Each planet-indexed table here has a placeholder slot 0, so entry i belongs to
            // planet i (1 to 7); directionSigns is indexed by sign 0 to 11 instead.
            short[] debilitationPoints = new short[] { 0, 190, 213, 118, 345, 275, 177, 20 };
            byte[] vargaCharts = new byte[] { 0, 0, 1, 2, 4, 5, 7, 12 };
            // relationPoints is indexed by a FriendTemporary value plus 3, so that value must lie
            // between -3 and 4 to stay inside the eight entries.
            double[] relationPoints = new double[] { 0, 1.875, 3.75, 7.5, 15, 22.5, 30, 45 };
            byte[] directionCusps = new byte[] { 0, 3, 9, 3, 6, 6, 9, 0 };
            // A working copy: entries 2 and 4 are overwritten below, before rows 7 and 17 and
            // Bhava row 2 use the flags to choose or negate scores.
            byte[] maleficFlags = new byte[] { 0, 1, 0, 1, 1, 0, 0, 1 };
            byte[] tribhagaLords = new byte[] { 0, 4, 1, 7, 2, 6, 3, 5 };
            // Used only as the row 14 divisor; slots 3 to 7 all differ, so the gap between any two
            // of them is never zero.
            double[] discDiameters = new double[] { 0, 0, 0, 9.399999, 6.6, 190.4, 16.6, 158 };
            double[] meanMotions = new double[] { 0, 98.56021, 0, 52.4, 409.23, 8.310001, 160.21, 3.3439 };
            double[] epochLongitudes = new double[] { 0, 257.4568, 0, 270.22, 170.67, 216.4, 323.46, 241.8 };
            byte[] directionSigns = new byte[] { 4, 4, 7, 10, 4, 7, 7, 1, 7, 10, 7, 10 };
            byte[] moolatrikonaSigns = new byte[] {0, 4, 1, 0, 5, 8, 6, 10};
            // work first holds per-planet sums of rows 0 to 13 for row 14, then is reused for row
            // 15 mean longitudes; apogee is filled only for slots 3 to 7.
            double[] work = new double[8], apogee = new double[8];
            byte[] rasiIndex = new byte[13], nakshatraIndex = new byte[13], cuspSigns = new byte[12];
            double[] sorted = new double[12];
            double longitude = GlobalFunction.ActiveSet.dLongitude;
            // This shared setting is switched off before SunRise and SunSet are called, and it
            // stays off after the method returns.
            GlobalFunction.ActiveSet.OptSunRise = false;
            // sunrise and sunset are hours with TotCor added, and they are compared directly
            // against localTime below.
            double sunrise = TimeNum(SunRise(GlobalFunction.ActiveSet.DayNum)) + GlobalFunction.ActiveSet.TotCor;
            double sunset = TimeNum(SunSet(GlobalFunction.ActiveSet.DayNum)) + GlobalFunction.ActiveSet.TotCor;
            double equationOfTime = EquTime(GlobalFunction.ActiveSet.DayNum);
            // Clock birth time in hours, shifted by the longitude difference at 15 degrees per
            // hour plus TCor; 12:00:00 at longitude 80 with zone 82.5 and no TCor gives 12 -
            // 0.1667 = 11.8333.
            double localTime = GlobalFunction.ActiveSet.TOB.Hour + GlobalFunction.ActiveSet.TOB.Minute / 60d + GlobalFunction.ActiveSet.TOB.Second / 3600d + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15 + GlobalFunction.ActiveSet.TCor;
            // The same birth hours are added as a fraction of 24, so the lords for year, month,
            // weekday and hour below can be taken from whole parts of dayCount.
            double dayCount = DateToDays(GlobalFunction.ActiveSet.DOB) + 7306d;
            dayCount += (GlobalFunction.ActiveSet.TOB.Hour + (GlobalFunction.ActiveSet.TOB.Minute + GlobalFunction.ActiveSet.TOB.Second / 60d) / 60d + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15 + GlobalFunction.ActiveSet.TCor) / 24;
            // ChartMatrix and FriendTemporary are read in the planet loop, so these must have run
            // first; the flags skip repeat work.
            if (!GlobalFunction.ActiveSet.VargaCalcFlag)
                CalcVargas();
            if (!GlobalFunction.ActiveSet.FriendshipCalcFlag)
                CalcFriendships();
            House_KP houses = new House_KP();
            // bhavaMiddle is read with indices 1 to 12 by row 5 and by Bhava rows 0 to 2.
            houses.CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);
            byte i, j;
            // Rows 1, 2, 3, 14, 17 and 18 accumulate with +=, and rows 8 to 12 set only chosen
            // columns, so every row must start at zero.
            for (i = 0; i <= 25; i++)
                for (j = 0; j <= 7; j++)
                    GlobalFunction.ActiveSet.SHAD[i][j] = 0d;
            // Rasi values are treated as 1-based, so these copies run 0 to 11; rasiIndex[0] is the
            // reference sign for row 3.
            for (j = 0; j <= 12; j++)
            {
                rasiIndex[j] = (byte)(GlobalFunction.ActiveSet.Rasi[j] - 1);
                nakshatraIndex[j] = (byte)(GlobalFunction.ActiveSet.Nakshatra[j] - 1);
            }
            // Row 20 holds a fixed divisor per planet; row 21 is row 19 divided by it, so none of
            // these may be zero.
            GlobalFunction.ActiveSet.SHAD[20][1] = 5d;
            GlobalFunction.ActiveSet.SHAD[20][2] = 6d;
            GlobalFunction.ActiveSet.SHAD[20][3] = 5d;
            GlobalFunction.ActiveSet.SHAD[20][4] = 7d;
            GlobalFunction.ActiveSet.SHAD[20][5] = 6.5d;
            GlobalFunction.ActiveSet.SHAD[20][6] = 5.5d;
            GlobalFunction.ActiveSet.SHAD[20][7] = 5d;
            for (i = 1; i <= 7; i++)
            {
                // Row 0 is the angular distance from the planet's debilitationPoints entry, folded
                // into 0 to 180 and divided by 3, giving 0 to 60; a planet at 100 against a point
                // of 190 scores 90/3 = 30.
                value = Math.Abs(GlobalFunction.ActiveSet.PlanetDegree[i] - debilitationPoints[i]);
                if (value > 180d)
                    value = 360d - value;
                value /= 3d;
                GlobalFunction.ActiveSet.SHAD[0][i] = value;
                // Row 1 adds seven terms, one per chart slot in vargaCharts; each term finds the
                // lord of the sign the planet occupies in that chart and scores the lord's
                // FriendTemporary relation to the planet.
                for (j = 1; j <= 7; j++)
                {
                    chart = vargaCharts[j];
                    double lord = RLord(GlobalFunction.ActiveSet.ChartMatrix[chart][i]);
                    value = relationPoints[GlobalFunction.ActiveSet.FriendTemporary[(int)lord][i] + 3];
                    // Only the first term, from chart 0, can be replaced by a fixed 45, when the
                    // planet's rasiIndex equals its moolatrikonaSigns entry.
                    if (j == 1 && moolatrikonaSigns[i] == rasiIndex[i])
                        value = 45d;
                    GlobalFunction.ActiveSet.SHAD[1][i] += value;
                }
                // Row 2: planets 2 and 6 gain 15 for each of charts 0 and 5 where the yw result
                // with 2 is nonzero; the other planets gain 15 where it is zero. The row ends as
                // 0, 15 or 30.
                if (i == 2 || i == 6)
                    if (yw((GlobalFunction.ActiveSet.ChartMatrix[0][i] - 1), 2d) != 0d)
                        GlobalFunction.ActiveSet.SHAD[2][i] += 15d;
                if (i == 2 || i == 6)
                    if (yw((GlobalFunction.ActiveSet.ChartMatrix[5][i] - 1), 2d) != 0d)
                        GlobalFunction.ActiveSet.SHAD[2][i] += 15d;
                switch (i)
                {
                    case 2:
                    case 6:
                        break;
                    default:
                        {
                            if (yw((GlobalFunction.ActiveSet.ChartMatrix[0][i] - 1), 2d) == 0d)
                                GlobalFunction.ActiveSet.SHAD[2][i] += 15d;
                            break;
                        }
                }
                switch (i)
                {
                    case 2:
                    case 6:
                        break;
                    default:
                        {
                            if (yw((GlobalFunction.ActiveSet.ChartMatrix[5][i] - 1), 2d) == 0d)
                                GlobalFunction.ActiveSet.SHAD[2][i] += 15d;
                            break;
                        }
                }
                // Row 3 compares the planet's sign with rasiIndex[0] through the yw result with 3:
                // 0 gives 60, 1 gives 30, 2 gives 15, and any other result leaves 0.
                double portion = (byte)yw(((double)rasiIndex[i] - (double)rasiIndex[0]), 3d);
                if (portion == 0d)
                    GlobalFunction.ActiveSet.SHAD[3][i] += 60d;
                else if (portion == 1d)
                    GlobalFunction.ActiveSet.SHAD[3][i] += 30d;
                else if (portion == 2d)
                    GlobalFunction.ActiveSet.SHAD[3][i] += 15d;
                // Row 4 uses the yw result with 30, divided by 10 and truncated, as band 0, 1 or
                // 2; planets 1, 3 and 5 score 15 in band 0, planets 4 and 7 in band 1, and planets
                // 2 and 6 in band 2.
                portion = (byte)(yw(GlobalFunction.ActiveSet.PlanetDegree[i], 30d) / 10);
                if (portion == 0d)
                {
                    switch (i)
                    {
                        case 1:
                        case 3:
                        case 5:
                            {
                                GlobalFunction.ActiveSet.SHAD[4][i] = 15d;
                                break;
                            }
                    }
                }
                if (portion == 1d)
                    if (i == 4 || i == 7)
                        GlobalFunction.ActiveSet.SHAD[4][i] = 15d;
                if (portion == 2d)
                    if (i == 2 || i == 6)
                        GlobalFunction.ActiveSet.SHAD[4][i] = 15d;
                // Row 5 measures distance to house middle directionCusps[i]+1, so the entries 0,
                // 3, 6 and 9 select middles 1, 4, 7 and 10; the distance is folded at 180 and
                // divided by 3.
                double cuspDistance = yw(GlobalFunction.ActiveSet.PlanetDegree[i] - houses.bhavaMiddle[directionCusps[i] + 1], 360d);
                if (cuspDistance > 180d)
                    cuspDistance = 360d - cuspDistance;
                GlobalFunction.ActiveSet.SHAD[5][i] = cuspDistance / 3d;
            }
            // Row 6: a yw result of 10 hours becomes 150 degrees, which is kept, giving
            // dayStrength 50 and nightStrength 10; the two always add to 60, and planet 4 gets 60
            // regardless.
            double hourAngle = yw(localTime + equationOfTime, 24d) * 15d;
            if (hourAngle > 180d)
                hourAngle = 360d - hourAngle;
            double dayStrength = hourAngle / 3d;
            double nightStrength = 60d - dayStrength;
            GlobalFunction.ActiveSet.SHAD[6][4] = 60d;
            GlobalFunction.ActiveSet.SHAD[6][1] = dayStrength;
            GlobalFunction.ActiveSet.SHAD[6][5] = dayStrength;
            GlobalFunction.ActiveSet.SHAD[6][6] = dayStrength;
            GlobalFunction.ActiveSet.SHAD[6][2] = nightStrength;
            GlobalFunction.ActiveSet.SHAD[6][3] = nightStrength;
            GlobalFunction.ActiveSet.SHAD[6][7] = nightStrength;
            // Planet 2's flag becomes 0 only when this angle is at least 90 and below 270. Planet
            // 4's flag is then rebuilt from any flagged planet sharing its sign, so planet 2's new
            // flag must already be in place.
            double angle = yw((GlobalFunction.ActiveSet.PlanetDegree[1] - GlobalFunction.ActiveSet.PlanetDegree[2]), 360d);
            maleficFlags[2] = 1;
            if (angle >= 90d && angle < 270d)
                maleficFlags[2] = 0;
            maleficFlags[4] = 0;
            angle = rasiIndex[4];
            for (i = 1; i <= 7; i++)
                if (maleficFlags[i] != 0 && angle == rasiIndex[i])
                    maleficFlags[4] = 1;
            // Row 7: paksha is folded into 0 to 60, so a yw result of 150 gives 50 and 240 gives
            // 80, which folds to 40. Planet 2 gets double the value its flag selects, which can
            // reach 120.
            double paksha = yw((GlobalFunction.ActiveSet.PlanetDegree[2] - GlobalFunction.ActiveSet.PlanetDegree[1]), 360d) / 3d;
            if (paksha > 60d)
                paksha = 120d - paksha;
            double complement = 60d - paksha;
            GlobalFunction.ActiveSet.SHAD[7][1] = complement;
            GlobalFunction.ActiveSet.SHAD[7][3] = complement;
            GlobalFunction.ActiveSet.SHAD[7][7] = complement;
            GlobalFunction.ActiveSet.SHAD[7][5] = paksha;
            GlobalFunction.ActiveSet.SHAD[7][6] = paksha;
            if (maleficFlags[2] == 0)
                GlobalFunction.ActiveSet.SHAD[7][2] = 2d * paksha;
            else
                GlobalFunction.ActiveSet.SHAD[7][2] = 2d * complement;
            if (maleficFlags[4] == 0) { GlobalFunction.ActiveSet.SHAD[7][4] = paksha; }
            else { GlobalFunction.ActiveSet.SHAD[7][4] = complement; }
            // Row 8: planet 5 gets 60, and the tribhagaLords entry for the current third of day or
            // night also gets 60. With sunrise 6 and sunset 18, angle is 4, and a localTime of 10
            // gives floor(4/4+1) = 2, so the entry is tribhagaLords[2].
            GlobalFunction.ActiveSet.SHAD[8][5] = 60d;
            angle = (sunset - sunrise) / 3d;
            double temp = localTime;
            // A time before sunrise is pushed a day later, so it falls after sunset and takes the
            // night branch, whose index starts at 4.
            if (localTime < sunrise)
                temp += 24d;
            if (temp < sunset)
                i = (byte)Math.Floor((temp - sunrise) / angle + 1d);
            if (temp >= sunset)
                i = (byte)Math.Floor((temp - sunset) / (8d - angle) + 4d);
            GlobalFunction.ActiveSet.SHAD[8][tribhagaLords[i]] = 60d;
            // Rows 9 to 11 each give one planet a fixed score, chosen from dayCount less the
            // sunrise fraction of a day; the yw result with 7, plus 1, is the planet column, so
            // that result must lie in 0 to 6.
            temp = Math.Floor((dayCount - sunrise / 24d + 321d) / 360d);
            temp = yw(temp * 3d + 3d, 7d);
            GlobalFunction.ActiveSet.SHAD[9][(int)temp + 1] = 15d;
            temp = Math.Floor((dayCount - sunrise / 24d + 21d) / 30d);
            temp = yw(temp * 2d + 2d, 7d);
            GlobalFunction.ActiveSet.SHAD[10][(int)temp + 1] = 30d;
            temp = yw(Math.Floor(dayCount - sunrise / 24d) + 1d, 7d);
            GlobalFunction.ActiveSet.SHAD[11][(int)temp + 1] = 45d;
            // Row 12 adds the whole hours since sunrise, times 5, to the day count before choosing
            // the planet that gets 60.
            angle = Math.Floor(yw((localTime - sunrise), 24d));
            angle = Math.Floor(dayCount - sunrise / 24d + angle * 5d);
            angle = yw(angle + 1d, 7d) + 1d;
            GlobalFunction.ActiveSet.SHAD[12][(int)angle] = 60d;
            for (i = 1; i <= 7; i++)
            {
                // Row 13 takes the sine of longitude plus Dayan after converting degrees to
                // radians. At a sum of 90 the sine is 1, so planets 3, 5 and 6 get 60, planets 2
                // and 7 get 0, planet 4 gets 60 and planet 1 gets 120.
                double sine = (GlobalFunction.ActiveSet.PlanetDegree[i] + GlobalFunction.ActiveSet.Dayan) * 3.1415927 / 180;
                sine = Math.Sin(sine);
                GlobalFunction.ActiveSet.SHAD[13][i] = (1 + sine) * 30;
                if (i == 2 || i == 7)
                    GlobalFunction.ActiveSet.SHAD[13][i] = (1 - sine) * 30;
                if (i == 4)
                    GlobalFunction.ActiveSet.SHAD[13][i] = (1 + Math.Abs(sine)) * 30;
                if (i == 1)
                    GlobalFunction.ActiveSet.SHAD[13][i] = 2 * GlobalFunction.ActiveSet.SHAD[13][i];
            }
            for (i = 1; i <= 7; i++)
            {
                work[i] = 0;
                for (j = 0; j <= 13; j++)
                    work[i] = GlobalFunction.ActiveSet.SHAD[j][i] + work[i];
            }
            // Row 14 covers only pairs among planets 3 to 7 within 1 degree, including across
            // 0/360. The gap between their row 0 to 13 sums, divided by the diameter gap, moves to
            // the lower-longitude planet, so the pair's total is unchanged.
            for (i = 3; i <= 6; i++)
                for (j = (byte)(i + 1); j <= 7; j++)
                {
                    temp = Math.Abs(GlobalFunction.ActiveSet.PlanetDegree[i] - GlobalFunction.ActiveSet.PlanetDegree[j]);
                    if ((temp < 1d) | (temp > 359d))
                    {
                        temp = Math.Abs(work[i] - work[j]);
                        double diameterGap = Math.Abs(discDiameters[i] - discDiameters[j]);
                        double share = temp / diameterGap;
                        if (GlobalFunction.ActiveSet.PlanetDegree[j] < GlobalFunction.ActiveSet.PlanetDegree[i])
                        {
                            GlobalFunction.ActiveSet.SHAD[14][i] -= share;
                            GlobalFunction.ActiveSet.SHAD[14][j] += share;
                        }
                        else
                        {
                            GlobalFunction.ActiveSet.SHAD[14][i] += share;
                            GlobalFunction.ActiveSet.SHAD[14][j] -= share;
                        }
                    }
                }
            // Row 15 input: temp is dayCount shifted by a fixed count plus (longitude+76)/360, and
            // each mean longitude is epochLongitudes plus meanMotions times temp/100, passed
            // through yw with 360.
            temp = dayCount + 29218d;
            double longitudeShift = (longitude + 76d) / 360d;
            temp += longitudeShift;
            for (i = 1; i <= 7; i += 2)
                work[i] = yw(epochLongitudes[i] + meanMotions[i] * temp / 100d, 360d);
            // For planets 3, 5 and 7 the apogee term is the slot 1 value and the work term is
            // their own; for planets 4 and 6 it is the reverse. Row 15 stays zero for planets 1
            // and 2.
            work[4] = work[1];
            work[6] = work[1];
            apogee[3] = work[1];
            apogee[5] = work[1];
            apogee[7] = work[1];
            apogee[4] = yw(epochLongitudes[4] + meanMotions[4] * temp / 100d, 360d);
            apogee[6] = yw(epochLongitudes[6] + meanMotions[6] * temp / 100d, 360d);
            for (i = 3; i <= 7; i++)
            {
                // The value goes through yw with 120 and is folded above 60, so a result of 90
                // becomes 30.
                GlobalFunction.ActiveSet.SHAD[15][i] = yw((apogee[i] - (work[i] + GlobalFunction.ActiveSet.PlanetDegree[i]) / 2) / 3, 120d);
                if (GlobalFunction.ActiveSet.SHAD[15][i] > 60d)
                    GlobalFunction.ActiveSet.SHAD[15][i] = 120d - GlobalFunction.ActiveSet.SHAD[15][i];
            }
            GlobalFunction.ActiveSet.SHAD[16][1] = 60d;
            GlobalFunction.ActiveSet.SHAD[16][2] = 51.43d;
            GlobalFunction.ActiveSet.SHAD[16][3] = 17.14d;
            GlobalFunction.ActiveSet.SHAD[16][4] = 25.7d;
            GlobalFunction.ActiveSet.SHAD[16][5] = 34.28d;
            GlobalFunction.ActiveSet.SHAD[16][6] = 42.85d;
            GlobalFunction.ActiveSet.SHAD[16][7] = 8.57d;
            // Row 17 scores each planet j's angle to planet i: rising 0 to 15 over 30 to 60, 15 to
            // 45 over 60 to 90, falling 45 to 30 and then 30 to 0 up to 150, rising 0 to 60 up to
            // 180, and falling 60 to 0 up to 300; it is zero elsewhere, including when j equals i.
            for (i = 1; i <= 7; i++)
            {
                for (j = 1; j <= 7; j++)
                {
                    angle = yw((GlobalFunction.ActiveSet.PlanetDegree[i] - GlobalFunction.ActiveSet.PlanetDegree[j]), 360d);
                    bool applyToPlanet = true;
                    temp = 0d;
                    if ((angle > 30d) & (angle <= 60d))
                        temp = (angle - 30d) / 2d;
                    if ((angle > 60d) & (angle <= 90d))
                        temp = angle - 60d + 15d;
                    if ((angle > 90d) & (angle <= 120d))
                        temp = (120d - angle) / 2d + 30d;
                    if ((angle > 120d) & (angle <= 150d))
                        temp = 150d - angle;
                    if ((angle > 150d) & (angle <= 180d))
                        temp = (angle - 150d) * 2d;
                    if ((angle > 180d) & (angle <= 300d))
                        temp = (300d - angle) / 2d;
                    // Planets 7, 5 and 3 add 45, 30 and 15 in their own windows, flagged planets
                    // turn the score negative, and a quarter is added; an angle of 100 from planet
                    // 3 gives 40 + 15 = 55, adding 13.75.
                    if (j == 7)
                        if (((angle > 60d) & (angle <= 90d)) | ((angle > 270d) & (angle <= 300d)))
                            temp += 45d;
                    if (j == 5)
                        if (((angle > 120d) & (angle <= 150d)) | ((angle > 240d) & (angle <= 270d)))
                            temp += 30d;
                    if (j == 3)
                        if (((angle > 90d) & (angle <= 120d)) | ((angle > 210d) & (angle <= 240d)))
                            temp += 15d;
                    if (maleficFlags[j] == 1)
                        temp = -temp;
                    if (applyToPlanet)
                        GlobalFunction.ActiveSet.SHAD[17][i] += temp / 4d;
                }
            }
            // Row 18 totals rows 0 to 17 per planet; rows 19 and 21 scale that total by 60 and by
            // row 20.
            for (j = 1; j <= 7; j++)
                for (i = 0; i <= 17; i++)
                    GlobalFunction.ActiveSet.SHAD[18][j] = GlobalFunction.ActiveSet.SHAD[i][j] + GlobalFunction.ActiveSet.SHAD[18][j];
            for (i = 1; i <= 7; i++)
            {
                GlobalFunction.ActiveSet.SHAD[19][i] = GlobalFunction.ActiveSet.SHAD[18][i] / 60d;
                GlobalFunction.ActiveSet.SHAD[21][i] = GlobalFunction.ActiveSet.SHAD[19][i] / GlobalFunction.ActiveSet.SHAD[20][i];
            }
            for (i = 0; i <= 11; i++)
            {
                // cuspSigns[i] is the sign 0 to 11 holding house middle i+1; Bhava row 0 copies
                // the row 18 total of that sign's RLord, which must come out as 1 to 7.
                cuspSigns[i] = (byte)(houses.bhavaMiddle[i + 1] / 30d);
                GlobalFunction.ActiveSet.Bhava[0][i] = GlobalFunction.ActiveSet.SHAD[18][(int)RLord((byte)(cuspSigns[i] + 1))];
            };
            for (i = 0; i <= 11; i++)
            {
                // Bhava row 1 takes a directionSigns entry, replaced by 4 for middles from 255 up
                // to 285; the yw difference with 12 is folded to 0 to 6 and multiplied by 10, so a
                // result of 9 folds to 3 and scores 30.
                angle = directionSigns[cuspSigns[i]];
                if ((houses.bhavaMiddle[i + 1] >= 255d) & (houses.bhavaMiddle[i + 1] < 285d))
                    angle = 4d;
                temp = Math.Floor(yw(angle - i - 1d, 12d));
                if (temp > 6d)
                    temp = 12d - temp;
                GlobalFunction.ActiveSet.Bhava[1][i] = temp * 10d;
            }
            bool applyToHouse = false;
            // Bhava row 2 uses row 17's curve with the angle from each planet to the house middle;
            // planet 4's score is made non-negative, planets 4 and 5 count in full, and the others
            // count a quarter.
            for (i = 0; i <= 11; i++)
            {
                GlobalFunction.ActiveSet.Bhava[2][i] = 0d;
                GlobalFunction.ActiveSet.Bhava[3][i] = 0d;
                for (j = 1; j <= 7; j++)
                {
                    angle = yw(houses.bhavaMiddle[i + 1] - GlobalFunction.ActiveSet.PlanetDegree[j], 360d);
                    temp = 0d;
                    if ((angle > 30d) & (angle <= 60d))
                        temp = (angle - 30d) / 2d;
                    if ((angle > 60d) & (angle <= 90d))
                        temp = angle - 60d + 15d;
                    if ((angle > 90d) & (angle <= 120d))
                        temp = (120d - angle) / 2d + 30d;
                    if ((angle > 120d) & (angle <= 150d))
                        temp = 150d - angle;
                    if ((angle > 150d) & (angle <= 180d))
                        temp = (angle - 150d) * 2d;
                    if ((angle > 180d) & (angle <= 300d))
                        temp = (300d - angle) / 2d;
                    if (j == 7)
                        if (((angle > 60d) & (angle <= 90d)) | ((angle > 270d) & (angle <= 300d)))
                            temp += 45d;
                    if (j == 5)
                        if (((angle > 120d) & (angle <= 150d)) | ((angle > 240d) & (angle <= 270d)))
                            temp += 30d;
                    if (j == 3)
                        if (((angle > 90d) & (angle <= 120d)) | ((angle > 210d) & (angle <= 240d)))
                            temp += 15d;
                    if (maleficFlags[j] == 1)
                        temp = -temp;
                    if (applyToHouse)
                    {
                        GlobalFunction.ActiveSet.SHAD[17][i] += temp / 4d;
                    }
                    else
                    {
                        if (j == 4)
                            temp = Math.Abs(temp);
                        if ((j < 4) | (j > 5))
                            temp /= 4d;
                        GlobalFunction.ActiveSet.Bhava[2][i] += temp;
                    }
                }            
            };
            for (i = 1; i <= 7; i++)
                GlobalFunction.ActiveSet.SHAD[19][i] = GlobalFunction.ActiveSet.SHAD[18][i] / 60d;
            // Row 22 ranks the planets by row 21, 1 highest. It sorts a copy in descending order,
            // then looks up each value's position; later matches overwrite, so two planets tied
            // for top both rank 2.
            for (i = 0; i < 7; i++)
                sorted[i] = GlobalFunction.ActiveSet.SHAD[21][i + 1];
            for (i = 0; i < 7; i++)
                for (j = (byte)(i + 1); j < 7; j++)
                    if (sorted[i] < sorted[j])
                    {
                        double swap = sorted[i];
                        sorted[i] = sorted[j];
                        sorted[j] = swap;
                    };
            for (i = 0; i < 7; i++)
                for (j = 0; j < 7; j++)
                    if (GlobalFunction.ActiveSet.SHAD[21][i + 1] == sorted[j])
                        GlobalFunction.ActiveSet.SHAD[22][i + 1] = System.Convert.ToDouble(j + 1);
            // sunMotion and moonMotion are folded at 180 and divided by 3, and they replace the
            // empty row 15 values of planets 1 and 2 in rows 23 and 24.
            value = yw(90d + GlobalFunction.ActiveSet.PlanetDegree[1] + GlobalFunction.ActiveSet.Dayan, 360d);
            if (value > 180)
                value = 360d - value;
            double sunMotion = value / 3d;
            value = yw(GlobalFunction.ActiveSet.PlanetDegree[2] - GlobalFunction.ActiveSet.PlanetDegree[1], 360d);
            if (value > 180d)
                value = 360d - value;
            double moonMotion = value / 3d;
            for (i = 1; i <= 7; i++)
            {
                double motion = GlobalFunction.ActiveSet.SHAD[15][i];
                if (i == 1)
                    motion = sunMotion;
                else if (i == 2)
                    motion = moonMotion;
                // Row 23 is the geometric mean of row 0 and the motion value; row 24 is the
                // geometric mean of their shortfalls from 60. Row 0 of 30 with motion 40 gives
                // sqrt(1200) = 34.64 and sqrt(600) = 24.49.
                value = Math.Sqrt(GlobalFunction.ActiveSet.SHAD[0][i] * motion);
                GlobalFunction.ActiveSet.SHAD[23][i] = value;
                value = (60d - GlobalFunction.ActiveSet.SHAD[0][i]) * (60d - motion);
                if (value < 0d)
                    value = -value;
                GlobalFunction.ActiveSet.SHAD[24][i] = Math.Sqrt(value);
            };
            // Bhava row 3 totals rows 0 to 2 per house, row 4 divides it by 60, and row 5 ranks
            // houses by row 3 with the same tie rule as row 22.
            for (j = 0; j <= 11; j++)
                for (i = 0; i <= 2; i++)
                    GlobalFunction.ActiveSet.Bhava[3][j] = GlobalFunction.ActiveSet.Bhava[i][j] + GlobalFunction.ActiveSet.Bhava[3][j];
            for (i = 0; i <= 11; i++)
                GlobalFunction.ActiveSet.Bhava[4][i] = GlobalFunction.ActiveSet.Bhava[3][i] / 60d;
            for (i = 0; i < 12; i++)
                sorted[i] = GlobalFunction.ActiveSet.Bhava[3][i];
            for (i = 0; i < 12; i++)
                for (j = (byte)(i + 1); j < 12; j++)
                    if (sorted[i] < sorted[j])
                    {
                        double swap = sorted[i];
                        sorted[i] = sorted[j];
                        sorted[j] = swap;
                    }
            for (i = 0; i < 12; i++)
                for (j = 0; j < 12; j++)
                    if (GlobalFunction.ActiveSet.Bhava[3][i] == sorted[j])
                        GlobalFunction.ActiveSet.Bhava[5][i] = System.Convert.ToDouble(j + 1);
            // Set only here, after every row is written; the catch path leaves it as it was.
            GlobalFunction.ActiveSet.ShadbalaCalcFlag = true;
            return;

            }
            catch (Exception)
            {
                return;
            };
        }
    }
}
