/*
 * Builds the Ashtakavarga tables for the active chart, all held on the shared
 * GlobalFunction.ActiveSet. It first clears every output array, then marks benefic signs for eight
 * planets from eight reference positions using one of two offset tables. From those marks it
 * derives, in order, the per-planet and combined totals, the Trikona reduction, the Ekadhipatya
 * reduction and the three pinda sums. Each stage reads only what the earlier stages wrote, so the
 * order of the blocks matters. The reference positions come from Rasi, from KP bhava placements or
 * from cusp placements, chosen by OptAstHouse, while the later occupancy tests always use Rasi.
 */
using System;
using System.Web;

namespace DallaRa
{
    public partial class Astronomy
    {
        /// <summary>
        /// Calculate Allockation of all Prastaras in the Ashtakavarga Table
        /// </summary>
        internal bool CalculateAshtakavarga()
        {
            // Any exception inside is caught and discarded, so a failure part way through leaves
            // the tables partly filled, while AshtakVargaCalcFlag is still set and true is still
            // returned.
            try
            {
                bool excludeFirstPlanet;
                sbyte[] beneficPlaces = null;
                sbyte[] beneficPlacesAlternate = null;
                // Holds entries 0..12, but only entries 0..7 are read below, as the sign (1..12)
                // of each reference point used in marking.
                byte[] positions = new byte[13];
                byte row, column, cell;

                // The marking loop only ever writes 1 into PPOS and never resets unmarked cells,
                // so every cell must be cleared here before marking starts.
                for (row = 0; row < GlobalFunction.ActiveSet.PPOS.Length; row++)
                {
                    for (column = 0; column < GlobalFunction.ActiveSet.PPOS[row].Length; column++)
                    {
                        for (cell = 0; cell < GlobalFunction.ActiveSet.PPOS[row][column].Length; cell++)
                        {
                            GlobalFunction.ActiveSet.PPOS[row][column][cell] = 0;
                        }
                    }
                }

                int sarvRow;
                byte sarvColumn;
                for (sarvRow = 0; sarvRow < GlobalFunction.ActiveSet.SarvAshtak.Length; sarvRow++)
                {
                    for (sarvColumn = 0; sarvColumn < GlobalFunction.ActiveSet.SarvAshtak[sarvRow].Length; sarvColumn++)
                    {
                        GlobalFunction.ActiveSet.SarvAshtak[sarvRow][sarvColumn] = 0;
                    }
                }

                // Trikona and Ekadhipatya are cleared over a fixed range of rows 0..9 and columns
                // 0..13, which covers every cell written later in this method.
                byte tableRow, tableColumn;
                for (tableRow = 0; tableRow < 10; tableRow++)
                {
                    for (tableColumn = 0; tableColumn < 14; tableColumn++)
                    {
                        GlobalFunction.ActiveSet.Trikona[tableRow, tableColumn] = 0;
                        GlobalFunction.ActiveSet.Ekadhipatya[tableRow, tableColumn] = 0;
                    }
                }

                // The pinda arrays are built by adding onto their current values, so they must
                // start at zero; when the first planet is excluded, entry 0 is never written and
                // stays zero.
                byte pindaIndex;
                for (pindaIndex = 0; pindaIndex < 10; pindaIndex++)
                {
                    GlobalFunction.ActiveSet.RASHIPINDA[pindaIndex] = 0;
                    GlobalFunction.ActiveSet.GRAHAPINDA[pindaIndex] = 0;
                    GlobalFunction.ActiveSet.SHODYAPINDA[pindaIndex] = 0;
                }

                // An OptAstPaddhatiType of 0 selects the first offset table and any other value
                // selects the second. Only the selected array is allocated, and the marking loop
                // repeats the same test to decide which array to read.
                if (GlobalFunction.ActiveSet.OptAstPaddhatiType == 0)
                {
                    // As the marking loop consumes it, the table is a sequence of runs of
                    // zero-based sign offsets, each run ended by -1. The runs are read in order:
                    // planet 0 with reference points 0..7, then planet 1, and so on, for 64 runs
                    // in all.
                    beneficPlaces = new sbyte[] {2, 5, 9, 10, -1, 2, 3, 5, 9, 10, 11, -1, 2, 5, 9, 10,
                    -1, 0, 2, 5, 9, 10, -1, 0, 1, 3, 5, 7, 9, 10, -1, 0,
                    1, 3, 4, 5, 6, 8, 9, 10, -1, 0, 1, 2, 3, 4, 7, 8, 10,
                    -1, 0, 2, 3, 5, 9, 10, -1, 2, 3, 5, 9, 10, 11, -1, 0,
                    1, 3, 6, 7, 8, 9, 10, -1, 2, 5, 9, 10, -1, 0, 1, 3, 6,
                    7, 8, 9, 10, -1, 2, 4, 5, 8, 9, 10, 11, -1, 4, 5, 8, 10,
                    -1, 5, 6, 11, -1, 0, 1, 3, 6, 7, 8, 9, 10, -1, 2, 5, 9,
                    10, -1, 2, 5, 6, 7, 9, 10, -1, 0, 2, 5, 6, 9, 10, -1,
                    1, 2, 4, 5, 8, 9, 10, -1, 0, 2, 3, 4, 6, 7, 9, 10, -1,
                    0, 3, 6, 7, 9, 10, 11, -1, 2, 3, 4, 6, 8, 9, 10, -1, 2,
                    4, 5, 10, -1, 0, 2, 5, 9, 10, -1, 2, 4, 5, 9, 10, -1,
                    2, 5, 10, -1, 0, 1, 3, 6, 7, 9, 10, -1, 2, 4, 5, 10,
                    -1, 5, 9, 10, 11, -1, 5, 7, 10, 11, -1, 0, 3, 6, 7, 8,
                    9, 10, -1, 0, 1, 3, 5, 7, 9, 10, -1, 4, 5, 8, 10, 11,
                    -1, 1, 3, 5, 7, 9, 10, -1, 0, 1, 3, 6, 7, 8, 9, 10, -1,
                    0, 2, 4, 5, 8, 9, 10, 11, -1, 5, 7, 10, 11, -1, 0, 1,
                    2, 3, 4, 7, 8, 10, -1, 0, 1, 3, 6, 7, 8, 9, 10, -1, 0,
                    1, 3, 4, 5, 6, 8, 9, 10, -1, 0, 1, 2, 3, 6, 7, 8, 9,
                    10, -1, 1, 4, 6, 8, 10, -1, 0, 1, 3, 6, 7, 9, 10, -1,
                    0, 1, 3, 4, 5, 8, 9, 10, -1, 0, 1, 2, 3, 6, 7, 9, 10,
                    -1, 1, 4, 5, 8, 9, 10, -1, 2, 4, 5, 11, -1, 0, 1, 2, 3,
                    4, 7, 8, 10, -1, 7, 10, 11, -1, 0, 1, 2, 3, 4, 7, 8,
                    10, 11, -1, 2, 4, 5, 8, 10, 11, -1, 2, 4, 5, 8, 10, -1,
                    4, 7, 8, 9, 10, -1, 0, 1, 2, 3, 4, 7, 8, 9, 10, -1, 2,
                    3, 4, 7, 8, 9, 10, -1, 0, 2, 3, 5, 9, 10, -1, 0, 1, 3,
                    6, 7, 9, 10, -1, 2, 5, 10, -1, 2, 4, 5, 9, 10, 11, -1,
                    5, 7, 8, 9, 10, 11, -1, 4, 5, 10, 11, -1, 5, 10, 11, -1,
                    2, 4, 5, 10, -1
                    };
                }
                else
                {
                    // Has the same run layout and reading order as the first table and differs
                    // only in its contents.
                    beneficPlacesAlternate = new sbyte[] {2, 5, 9, 10, -1, 2, 3, 5, 9, 10, 11, -1, 2, 5, 9, 10,
                    11, -1, 0, 2, 5, 9, 10, -1, 0, 1, 3, 5, 7, 9, 10, -1,
                    0, 1, 3, 4, 5, 6, 8, 9, 10, -1, 0, 1, 2, 3, 4, 7, 8,
                    -1, 0, 2, 3, 5, 9, 10, -1, 2, 3, 5, 9, 10, 11, -1, 0,
                    1, 3, 6, 7, 8, 9, 10, -1, 2, 5, 9, 10, -1, 0, 1, 3, 6,
                    7, 8, 9, 10, -1, 2, 4, 5, 8, 9, 10, 11, -1, 4, 5, 8, 10,
                    -1, 5, 6, 11, -1, 0, 1, 3, 6, 7, 8, 9, 10, -1, 2, 5, 9,
                    10, -1, 2, 5, 6, 7, 9, 10, -1, 0, 2, 5, 6, 8, 9, 10,
                    -1, 1, 2, 4, 5, 9, 10, -1, 0, 2, 3, 4, 6, 7, 9, 10, -1,
                    0, 1, 3, 6, 7, 9, 10, -1, 2, 3, 4, 6, 8, 9, 10, -1, 2,
                    4, 5, 10, -1, 0, 2, 5, 9, 10, -1, 2, 4, 5, 9, 10, -1,
                    2, 5, 10, -1, 0, 1, 3, 6, 7, 9, 10, -1, 2, 4, 5, 10,
                    -1, 5, 9, 10, 11, -1, 5, 7, 10, 11, -1, 0, 3, 6, 7, 8,
                    9, 10, -1, 0, 1, 3, 5, 7, 9, 10, -1, 4, 5, 8, 10, 11,
                    -1, 1, 3, 5, 7, 9, 10, -1, 0, 1, 3, 6, 7, 8, 9, 10, -1,
                    0, 2, 4, 5, 8, 9, 10, 11, -1, 5, 7, 10, 11, -1, 0, 1,
                    2, 3, 4, 7, 8, 10, -1, 0, 1, 3, 6, 7, 8, 9, 10, -1, 0,
                    1, 3, 4, 5, 6, 8, 9, 10, -1, 0, 1, 2, 3, 6, 7, 8, 9,
                    10, -1, 1, 4, 6, 8, 10, -1, 0, 1, 3, 6, 7, 9, 10, -1,
                    0, 1, 3, 4, 5, 8, 9, 10, -1, 0, 1, 2, 3, 6, 7, 9, 10,
                    -1, 1, 4, 5, 8, 9, 10, -1, 2, 4, 5, 11, -1, 0, 1, 2, 3,
                    4, 7, 8, 10, -1, 7, 10, 11, -1, 0, 1, 2, 3, 4, 7, 8,
                    10, 11, -1, 2, 3, 5, 8, 10, 11, -1, 2, 4, 5, 8, 10, -1,
                    4, 7, 8, 9, 10, -1, 0, 1, 2, 3, 4, 7, 8, 9, 10, -1, 2,
                    3, 4, 7, 8, 9, 10, -1, 0, 2, 3, 5, 9, 10, -1, 0, 1, 3,
                    6, 7, 9, 10, -1, 2, 5, 10, -1, 2, 4, 5, 9, 10, 11, -1,
                    5, 7, 8, 9, 10, 11, -1, 4, 5, 10, 11, -1, 5, 10, 11, -1,
                    2, 4, 5, 10, -1
                    };
                }

                // Read as five consecutive pairs of sign numbers (elements 0 and 1, 2 and 3, up to
                // 8 and 9), and each pair is tested together in the Ekadhipatya step.
                byte[] sameLordSigns = {1, 8, 2, 7, 3, 6, 9, 12, 10, 11};
                // Indexed by sign number 1..12 in the rashi pinda step; element 0 is never read.
                byte[] rashiMultipliers = {0, 7, 10, 8, 4, 10, 5, 7, 8, 9, 5, 11, 12};
                // Indexed by Rasi entry 1..7 in the graha pinda step; element 0 is never read.
                byte[] grahaMultipliers = {0, 5, 5, 8, 5, 10, 7, 5};

                // When true, planet row 0 is left out of SarvAshtak, Trikona, Ekadhipatya and the
                // pindas, and the maximum totals below are reduced.
                excludeFirstPlanet = GlobalFunction.ActiveSet.OptAshtakVarga;

                House_KP kpHouse = new House_KP();
                if (GlobalFunction.ActiveSet.OptAstHouse == 0)
                {
                    // This assigns the Rasi array reference itself, not a copy, and the array
                    // allocated above is dropped. Because positions is only read afterwards, Rasi
                    // is not modified.
                    positions = GlobalFunction.ActiveSet.Rasi;
                }
                else if (GlobalFunction.ActiveSet.OptAstHouse == 1)
                {
                    // CalcPlanetBhavas must run before planetBhavaRasi is read; entries 0..12 are
                    // then copied into positions.
                    kpHouse.CalcPlanetBhavas();
                    for (var i = 0; i <= 12; i++)
                        positions[i] = kpHouse.planetBhavaRasi[i];
                }
                else
                {
                    kpHouse.CalcCuspLords();
                    for (var i = 0; i <= 12; i++)
                    {
                        // Each planet's cusp value is offset by the floored count of Cusp[1] / 30
                        // before being passed to yw with 12. A result of 0 is replaced by 12, so
                        // every position stays in 1..12, which the sign formula and PPOS indexing
                        // rely on.
                        positions[i] = (byte)yw(GlobalFunction.ActiveSet.PlanetIncusp[i] + Math.Floor(GlobalFunction.ActiveSet.Cusp[1] / 30d), 12d);
                        if (positions[i] == 0)
                            positions[i] = 12;
                    }
                }

                short planet, maxPlanetTotal, maxSignTotal, firstPlanet, index, sign;
                if (!excludeFirstPlanet)
                {
                    // maxPlanetTotal is subtracted from each planet's mark total to fill PPOS row
                    // 9, column 13. maxSignTotal is subtracted from each sign's combined count to
                    // fill SarvAshtak row 9.
                    maxPlanetTotal = 96;
                    maxSignTotal = 64;
                    firstPlanet = 0;
                }
                else
                {
                    // Excluding the first planet lowers both maxima to 84 and 56, and it makes
                    // every later planet loop start at planet 1.
                    maxPlanetTotal = 84;
                    maxSignTotal = 56;
                    firstPlanet = 1;
                }

                // tableIndex moves through the selected table once across both loops and is never
                // reset per planet, so the runs must follow planet-major order.
                int tableIndex = 0;
                for (planet = 0; planet <= 7; planet++)
                {
                    int planetTotal = 0;
                    for (index = 0; index <= 7; index++)
                    {
                        int count = 0;

                        if (GlobalFunction.ActiveSet.OptAstPaddhatiType == 0)
                        {
                            while (beneficPlaces[tableIndex] != -1)
                            {
                                // Turns a zero-based offset, counted from the reference point's
                                // sign, into a sign 1..12. For example, offset 2 from sign 11
                                // gives (2+11-1)%12+1 = 1, and offset 0 gives the reference sign
                                // itself.
                                sign = System.Convert.ToInt16((beneficPlaces[tableIndex++] + positions[index] - 1) % 12 + 1);
                                // A sign listed twice in one run would be marked only once but
                                // counted twice.
                                GlobalFunction.ActiveSet.PPOS[planet][index][sign] = 1;
                                count += 1;
                            }
                        }
                        else
                        {
                            while (beneficPlacesAlternate[tableIndex] != -1)
                            {
                                sign = System.Convert.ToInt16((beneficPlacesAlternate[tableIndex++] + positions[index] - 1) % 12 + 1);
                                GlobalFunction.ActiveSet.PPOS[planet][index][sign] = 1;
                                count += 1;
                            }
                        }
                        // Steps past the -1 terminator so that the next run starts at its first
                        // offset.
                        tableIndex += 1;
                        // Column 13 of each reference row records how many offsets that row's run
                        // listed.
                        GlobalFunction.ActiveSet.PPOS[planet][index][13] = System.Convert.ToInt16(count);
                        planetTotal += count;
                    }
                    // Row 8 holds the planet's total marks and row 9 holds what remains of
                    // maxPlanetTotal; for example, 39 marks against 96 leaves 57.
                    GlobalFunction.ActiveSet.PPOS[planet][8][13] = System.Convert.ToInt16(planetTotal);
                    GlobalFunction.ActiveSet.PPOS[planet][9][13] = System.Convert.ToInt16(maxPlanetTotal - planetTotal);
                }

                // For each sign column, row 8 counts how many of the eight reference rows marked
                // that sign, and row 9 counts the rows that did not (5 marks gives 5 and 3).
                // Column 13 is not touched here, so it keeps the totals written above.
                for (planet = 0; planet <= 7; planet++)
                {
                    for (sign = 1; sign <= 12; sign++)
                    {
                        int count = 0;
                        for (index = 0; index <= 7; index++)
                            count += GlobalFunction.ActiveSet.PPOS[planet][index][sign];
                        GlobalFunction.ActiveSet.PPOS[planet][8][sign] = System.Convert.ToInt16(count);
                        GlobalFunction.ActiveSet.PPOS[planet][9][sign] = System.Convert.ToInt16(8 - count);
                    }
                }

                // Copies columns 1..13 of each included planet's row 8, including the total in
                // column 13; with the first planet excluded, row 0 stays at zero.
                for (planet = firstPlanet; planet <= 7; planet++)
                {
                    for (sign = 1; sign <= 13; sign++)
                        GlobalFunction.ActiveSet.SarvAshtak[planet][sign] = GlobalFunction.ActiveSet.PPOS[planet][8][sign];
                }

                // Row 8 sums each column over the included planets, so column 13 accumulates the
                // grand total of all marks.
                for (sign = 1; sign <= 13; sign++)
                {
                    int count = 0;
                    for (planet = firstPlanet; planet <= 7; planet++)
                        count += GlobalFunction.ActiveSet.SarvAshtak[planet][sign];
                    GlobalFunction.ActiveSet.SarvAshtak[8][sign] = System.Convert.ToInt16(count);
                    GlobalFunction.ActiveSet.SarvAshtak[9][sign] = System.Convert.ToInt16(maxSignTotal - count);
                }
                // The loop above subtracted the grand total in column 13 from a single-sign
                // maximum, so column 13 is overwritten using the twelve-sign maximum instead; for
                // example, 64*12 - 337 = 431.
                GlobalFunction.ActiveSet.SarvAshtak[9][13] = System.Convert.ToInt16(maxSignTotal * 12 - GlobalFunction.ActiveSet.SarvAshtak[8][13]);

                // Signs index, index+4 and index+8 form one group: 1,5,9; 2,6,10; 3,7,11; 4,8,12.
                // Each member of a group is reduced by the group minimum, so values never go
                // negative and at least one per group becomes 0; for example, 4,6,3 becomes 1,3,0.
                for (planet = firstPlanet; planet <= 7; planet++)
                {
                    int count = 0;
                    for (index = 1; index <= 4; index++)
                    {
                        int minimum = GlobalFunction.ActiveSet.SarvAshtak[planet][index];
                        if (GlobalFunction.ActiveSet.SarvAshtak[planet][index + 4] < minimum)
                            minimum = GlobalFunction.ActiveSet.SarvAshtak[planet][index + 4];
                        if (GlobalFunction.ActiveSet.SarvAshtak[planet][index + 8] < minimum)
                            minimum = GlobalFunction.ActiveSet.SarvAshtak[planet][index + 8];
                        for (sign = index; sign <= 12; sign += 4)
                        {
                            GlobalFunction.ActiveSet.Trikona[planet, sign] = System.Convert.ToInt16(GlobalFunction.ActiveSet.SarvAshtak[planet][sign] - minimum);
                            count += GlobalFunction.ActiveSet.Trikona[planet, sign];
                        }
                    }
                    GlobalFunction.ActiveSet.Trikona[planet, 13] = System.Convert.ToInt16(count);
                }

                // Row 8 sums over the included planets for columns 1..13, so column 13 becomes the
                // grand total of the reduced values.
                for (index = 1; index <= 13; index++)
                {
                    int count = 0;
                    for (planet = firstPlanet; planet <= 7; planet++)
                        count += GlobalFunction.ActiveSet.Trikona[planet, index];
                    GlobalFunction.ActiveSet.Trikona[8, index] = System.Convert.ToInt16(count);
                }

                // Ekadhipatya starts as a copy of Trikona, and then each sameLordSigns pair is
                // adjusted. A pair where either value is already 0 is left as it is.
                for (planet = firstPlanet; planet <= 7; planet++)
                {
                    int count = 0;
                    for (sign = 1; sign <= 12; sign++)
                        GlobalFunction.ActiveSet.Ekadhipatya[planet, sign] = GlobalFunction.ActiveSet.Trikona[planet, sign];
                    for (index = 1; index <= 5; index++)
                    {
                        int firstSign, secondSign;
                        firstSign = sameLordSigns[index * 2 - 2];
                        secondSign = sameLordSigns[index * 2 - 1];
                        if (GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] != 0 && GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] != 0)
                        {
                            bool firstOccupied, secondOccupied;
                            firstOccupied = false;
                            secondOccupied = false;

                            // Occupancy comes from Rasi entries 1..7 whatever OptAstHouse is, so
                            // it can differ from the positions used for marking.
                            for (sign = 1; sign <= 7; sign++)
                            {
                                if (GlobalFunction.ActiveSet.Rasi[sign] == firstSign)
                                    firstOccupied = true;
                                if (GlobalFunction.ActiveSet.Rasi[sign] == secondSign)
                                    secondOccupied = true;
                            }

                            // When both signs of the pair are occupied, neither value changes.
                            if (!(firstOccupied && secondOccupied))
                            {
                                // When neither sign is occupied, equal values are both zeroed;
                                // otherwise only the larger value is reduced. OptAstPaddhatiType 1
                                // subtracts the smaller value from it, and any other value sets it
                                // equal to the smaller, so 3 and 5 become 3 and 2 under type 1 and
                                // 3 and 3 otherwise.
                                if (!firstOccupied && !secondOccupied)
                                {
                                    if (GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] == GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign])
                                    {
                                        GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] = 0;
                                        GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] = 0;
                                    }
                                    else if (GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] < GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign])
                                    {
                                        if (GlobalFunction.ActiveSet.OptAstPaddhatiType == 1)
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] -= GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign];
                                        else
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] = GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign];
                                    }
                                    else
                                    {
                                        if (GlobalFunction.ActiveSet.OptAstPaddhatiType == 1)
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] -= GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign];
                                        else
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] = GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign];
                                    }
                                }
                                else if (firstOccupied)
                                {
                                    // When only the first sign is occupied, it keeps its value.
                                    // The second sign is reduced by the same type rule if it is
                                    // larger, and zeroed if it is equal or smaller; for example, 4
                                    // and 2 become 4 and 0.
                                    if (GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] < GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign])
                                    {
                                        if (GlobalFunction.ActiveSet.OptAstPaddhatiType == 1)
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] -= GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign];
                                        else
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] = GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign];
                                    }
                                    else
                                        GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] = 0;
                                }
                                else
                                {
                                    // This mirrors the case above: the second sign is occupied and
                                    // keeps its value, while the first is reduced if larger and
                                    // zeroed if equal or smaller.
                                    if (GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign] < GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign])
                                    {
                                        if (GlobalFunction.ActiveSet.OptAstPaddhatiType == 1)
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] -= GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign];
                                        else
                                            GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] = GlobalFunction.ActiveSet.Ekadhipatya[planet, secondSign];
                                    }
                                    else
                                        GlobalFunction.ActiveSet.Ekadhipatya[planet, firstSign] = 0;
                                }
                            }
                        }
                    }
                    // Column 13 stores the planet's total after the pair reductions.
                    for (sign = 1; sign <= 12; sign++)
                        count += GlobalFunction.ActiveSet.Ekadhipatya[planet, sign];
                    GlobalFunction.ActiveSet.Ekadhipatya[planet, 13] = count;
                }

                // Row 8 sums the included planets for columns 1..13, including the per-planet
                // totals in column 13.
                for (index = 1; index <= 13; index++)
                {
                    int count = 0;
                    for (planet = firstPlanet; planet <= 7; planet++)
                        count = count + GlobalFunction.ActiveSet.Ekadhipatya[planet, index];
                    GlobalFunction.ActiveSet.Ekadhipatya[8, index] = count;
                }

                // The rashi pinda adds each sign's Ekadhipatya value times that sign's multiplier;
                // for example, a value of 2 at sign 2 adds 2*10 = 20.
                for (index = 1; index <= 12; index++)
                {
                    for (planet = firstPlanet; planet <= 7; planet++)
                        GlobalFunction.ActiveSet.RASHIPINDA[planet] = GlobalFunction.ActiveSet.RASHIPINDA[planet] + (GlobalFunction.ActiveSet.Ekadhipatya[planet, index] * rashiMultipliers[index]);
                }

                // For each Rasi entry 1..7, this adds the value at the sign that entry holds,
                // times grahaMultipliers for that entry; for example, Rasi[5] = 4 with a value of
                // 3 at sign 4 adds 3*10 = 30. Rasi values must therefore be valid column indexes.
                for (index = 1; index <= 7; index++)
                {
                    for (planet = firstPlanet; planet <= 7; planet++)
                        GlobalFunction.ActiveSet.GRAHAPINDA[planet] = GlobalFunction.ActiveSet.GRAHAPINDA[planet] + (GlobalFunction.ActiveSet.Ekadhipatya[planet, GlobalFunction.ActiveSet.Rasi[index]] * grahaMultipliers[index]);
                }
                // The shodhya pinda is the sum of the two pindas just computed for each included
                // planet.
                for (planet = firstPlanet; planet <= 7; planet++)
                    GlobalFunction.ActiveSet.SHODYAPINDA[planet] = GlobalFunction.ActiveSet.RASHIPINDA[planet] + GlobalFunction.ActiveSet.GRAHAPINDA[planet];
            }
            catch (Exception)
            {
            }
            // This is set after the try/catch, so the flag becomes true even when the calculation
            // threw.
            GlobalFunction.ActiveSet.AshtakVargaCalcFlag = true;
            return true;
        }
    }
}
