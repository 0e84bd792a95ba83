/*
 * Turns the active chart's sign positions into house numbers 1 to 12 for planets 1 to 9, counted
 * from the entry at index 0. This is done either straight from the birth chart or, for a chosen
 * year, by mapping each natal house through a per-age table. Fixed rules then turn those
 * placements into flags, scores and house numbers. Most public methods build a fresh grid from
 * GlobalFunction.ActiveSet and return byte arrays through out parameters. LkFuturePont is the
 * shared scoring step whose weights LKPredictionOnOppVybula ranks and the reading methods turn
 * into prediction lookups stored in GlobalFunction.gPredictionText. Many methods swallow every
 * exception, so bad input leaves outputs partly filled instead of failing.
 */
using System;

namespace DallaRa
{
    /// <summary>
    /// Keeps one relation table per instance. Every other input is read from
    /// GlobalFunction.ActiveSet at call time, so results follow whatever set is active when a
    /// method runs.
    /// </summary>
    public class LalKitab
    {
        /// <summary>
        /// Planet p uses row and column p-1, so the table covers planets 1 to 9. The diagonal is 0
        /// and other cells hold 1, 2 or 3. Cells are not mirrored (row 0 column 3 is 1, row 3
        /// column 0 is 3), so the index order matters. Only the value 2 is tested in this class.
        /// CallLkFriendShipTable hands this same array out.
        /// </summary>
        private byte[][] _relationStrength = new byte[9][];
        /// <summary>
        /// Each row gets exactly nine entries, so any planet index outside 1 to 9 used against this
        /// table throws.
        /// </summary>
        public LalKitab()
        {
            _relationStrength[0] = new byte[] { 0, 3, 3, 1, 3, 2, 2, 2, 1 };
            _relationStrength[1] = new byte[] { 3, 0, 1, 3, 1, 1, 1, 1, 2 };
            _relationStrength[2] = new byte[] { 3, 3, 0, 2, 3, 1, 1, 1, 2 };
            _relationStrength[3] = new byte[] { 3, 2, 1, 0, 1, 3, 1, 3, 1 };
            _relationStrength[4] = new byte[] { 3, 3, 3, 2, 0, 2, 1, 1, 1 };
            _relationStrength[5] = new byte[] { 2, 2, 1, 3, 1, 0, 3, 2, 3 };
            _relationStrength[6] = new byte[] { 2, 2, 2, 3, 1, 3, 0, 3, 1 };
            _relationStrength[7] = new byte[] { 2, 1, 2, 3, 1, 2, 3, 0, 3 };
            _relationStrength[8] = new byte[] { 1, 2, 2, 1, 1, 3, 1, 3, 0 };
        }
        /// <summary>
        /// Natal grid. For each index 0 to 9 it takes that sign minus the sign at index 0, passes
        /// the difference through Astronomy.AngleSmall with 12 and adds one. The rest of the class
        /// treats the result as a house 1 to 12. The array is filled in place and the ref is never
        /// reassigned, so it needs at least ten entries. Any exception, such as a shorter
        /// ActiveSet.Rasi, is swallowed and leaves the later entries as they were.
        /// </summary>
        internal void LalKitabGrid(ref byte[] d)
        {
            try
            {
                byte i;
                for (i = 0; i <= 9; i++)
                {
                    d[i] = (byte)(Astronomy.AngleSmall(GlobalFunction.ActiveSet.Rasi[i] - GlobalFunction.ActiveSet.Rasi[0], 12) + 1);
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// For each planet 1 to 9, looks up a value in that planet's row of twelve at the planet's
        /// house in lkplacement, then overrides some results by degree within the sign.
        /// lkplacement[1..9] must hold 1 to 12 because the lookup subtracts one. A 0 or 13 throws,
        /// and the catch leaves the remaining outputs untouched. LKPlanetPosition needs ten
        /// entries.
        /// </summary>
        internal void LalKitabGrid(ref byte[] lkplacement, ref byte[] LKPlanetPosition)
        {
            try
            {
                // Each planet's degree reduced by Astronomy.AngleSmall with 30. Only indices 1 to
                // 7 are read by the overrides below.
                double[] DegreeOnly = new double[10];
                byte i, j;
                byte[] RashiRule = new byte[12];
                // 108 entries, read as nine consecutive rows of twelve. Planet p uses entries
                // (p-1)*12 to (p-1)*12+11, and house h picks column h-1. Planet 1's row is
                // 1,6,5,4,3,5,7,4,4,6,6,4, so planet 1 in house 5 gets 3 before the overrides.
                byte[] MyRashiRule = {
                                                                   1, 6, 5, 4, 3, 5, 7, 4, 4, 6, 6, 4, 5,
                                                                   1, 4, 3, 4, 4, 5, 7, 5, 5, 5, 5, 3, 5,
                                                                   6, 7, 4, 6, 5, 3, 4, 1, 5, 4, 5, 4, 3,
                                                                   6, 4, 1, 4, 5, 5, 5, 5, 7, 4, 6, 6, 1,
                                                                   4, 6, 6, 4, 3, 7, 5, 3, 5, 3, 4, 6, 6,
                                                                   7, 3, 5, 5, 4, 4, 1, 7, 4, 4, 6, 6, 4,
                                                                   1, 6, 5, 3, 3, 5, 6, 4, 1, 6, 6, 2, 4,
                                                                   6, 7, 4, 4, 5, 4, 5, 7, 4, 6, 6, 5, 4,
                                                                   1, 6, 6, 2
                                                              };
                for (i = 0; i <= 9; i++)
                {
                    DegreeOnly[i] = Astronomy.AngleSmall(GlobalFunction.ActiveSet.PlanetDegree[i], 30);
                }

                // j is never reset, so it walks the flat table once, twelve entries per planet.
                // When the lookup runs, RashiRule holds exactly planet i's row.
                j = 0;
                for (i = 1; i <= 9; i++)
                {
                    for (byte k = 0; k <= 11; k++)
                    {
                        RashiRule[k] = MyRashiRule[j];
                        j++;
                    }
                    LKPlanetPosition[i] = RashiRule[lkplacement[i] - 1];
                }

                // Overrides run after the table lookup and replace its value. Planet 1 in house 5
                // at 12 degrees changes from 3 to 2; at 25 degrees it keeps 3.
                if (lkplacement[1] == 5 && DegreeOnly[1] < 20d)
                {
                    LKPlanetPosition[1] = 2;
                }

                if (lkplacement[2] == 2 && DegreeOnly[2] >= 3d)
                {
                    LKPlanetPosition[2] = 2;
                }

                if (lkplacement[3] == 1 && DegreeOnly[3] < 12d)
                {
                    LKPlanetPosition[3] = 2;
                }

                // These two planet-4 checks must stay in this order. At 22 degrees in house 6 the
                // first sets 2 and the second replaces it with 3; at 17 degrees only the first
                // applies.
                if (lkplacement[4] == 6 && DegreeOnly[4] >= 15d)
                {
                    LKPlanetPosition[4] = 2;
                }

                if (lkplacement[4] == 6 && DegreeOnly[4] >= 20d)
                {
                    LKPlanetPosition[4] = 3;
                }

                if (lkplacement[5] == 9 && DegreeOnly[5] < 5d)
                {
                    LKPlanetPosition[5] = 2;
                }

                if (lkplacement[6] == 7 && DegreeOnly[6] < 20d)
                {
                    LKPlanetPosition[6] = 2;
                }

                if (lkplacement[7] == 11 && DegreeOnly[7] < 20d)
                {
                    LKPlanetPosition[7] = 2;
                }

                // Index 0 gets no lookup and is set to 0 here, unless an earlier exception skips
                // this line.
                LKPlanetPosition[0] = 0;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Passes ActiveSet.Rasi itself, not the relative grid, as the house input of the lookup
        /// overload, so the raw Rasi values for 1 to 9 must already be 1 to 12. pLkPlacement
        /// receives the looked-up, degree-adjusted values.
        /// </summary>
        public void CallLKPlanetPosition(out byte[] pLkPlacement, out byte[] pLkRasi)
        {
            byte[] lkplacement = new byte[10];
            byte[] lkrasi = new byte[10];
            // The array allocated on the line above is replaced by this reference. pLkRasi
            // therefore returns the ActiveSet.Rasi array itself, and a caller writing to it
            // changes the active set.
            lkrasi = GlobalFunction.ActiveSet.Rasi;
            LalKitabGrid(ref lkrasi, ref lkplacement);
            pLkPlacement = lkplacement;
            pLkRasi = lkrasi;
        }
        /// <summary>
        /// Only forwards to LalKitabGrid(PlanetArr, _Year) and adds nothing.
        /// </summary>
        internal void GetAscendent(byte[] PlanetArr, short _Year) { LalKitabGrid(PlanetArr, _Year); }
        /// <summary>
        /// Year grid. Computes natal houses the same way as the single-argument overload, then maps
        /// each planet's natal house through the row for the person's age in _Year. PlanetArr must
        /// have ten entries and is filled in place.
        /// </summary>
        internal void LalKitabGrid(byte[] PlanetArr, short _Year)
        {
            try
            {
                byte i, CurAge;
                byte[] PlanetRashi = new byte[10];
                // 120 rows of twelve, one row per age from 1 to 120. In the row for age a, column
                // h-1 gives the new house for natal house h. At age 1 a planet in natal house 2
                // moves to 9; at age 2 a planet in natal house 1 moves to 4. The first row uses
                // each house 1 to 12 exactly once.
                byte[] Placement = {
                                                                           1, 9,10, 3, 5, 2,11, 7, 6,12, 4, 8,
                                                                           4, 1,12, 9, 3, 7, 5, 6, 2, 8,10,11,
                                                                           9, 4, 1, 2, 8, 3,10, 5, 7,11,12, 6,
                                                                           3, 8, 4, 1,10, 9, 6,11, 5, 7, 2,12,
                                                                           11,3, 8, 4, 1, 5, 9, 2,12, 6, 7,10,
                                                                           5,12, 3, 8, 4,11, 2, 9, 1,10, 6, 7,
                                                                           7, 6, 9, 5,12, 4, 1,10,11, 2, 8, 3,
                                                                           2, 7, 6,12, 9,10, 3, 1, 8, 5,11, 4,
                                                                           12,2, 7, 6,11, 1, 8, 4,10, 3, 5, 9,
                                                                           10,11,2, 7, 6,12, 4, 8, 3, 1, 9, 5,
                                                                           8, 5,11,10, 7, 6,12, 3, 9, 4, 1, 2,
                                                                           6,10, 5,11, 2, 8, 7,12, 4, 9, 3, 1,
                                                                           1, 5,10, 8,11, 6, 7, 2,12, 3, 9, 4,
                                                                           4, 1, 3, 2, 5, 7, 8,11, 6,12,10, 9,
                                                                           9, 4, 1, 6, 8, 5, 2, 7,11,10,12, 3,
                                                                           3, 9, 4, 1,12, 8, 6, 5, 2, 7,11,10,
                                                                           11,3, 9, 4, 1,10, 5, 6, 7, 8, 2,12,
                                                                           5,11, 6, 9, 4, 1,12, 8,10, 2, 3, 7,
                                                                           7,10,11, 3, 9, 4, 1,12, 8, 5, 6, 2,
                                                                           2, 7, 5,12, 3, 9,10, 1, 4, 6, 8,11,
                                                                           12,2, 8, 5,10, 3, 9, 4, 1,11, 7, 6,
                                                                           10,12,2, 7, 6,11, 3, 9, 5, 1, 4, 8,
                                                                           8, 6,12,10, 7, 2,11, 3, 9, 4, 1, 5,
                                                                           6, 8, 7,11, 2,12, 4,10, 3, 9, 5, 1,
                                                                           1, 6,10, 3, 2, 8, 7, 4,11, 5,12, 9,
                                                                           4, 1, 3, 8, 6, 7, 2,11,12, 9, 5,10,
                                                                           9, 4, 1, 5,10,11,12, 7, 6, 8, 2, 3,
                                                                           3, 9, 4, 1,11, 5, 6, 8, 7, 2,10,12,
                                                                           11,3, 9, 4, 1, 6, 8, 2,10,12, 7, 5,
                                                                           5,11, 8, 9, 4, 1, 3,12, 2,10, 6, 7,
                                                                           7, 5,11,12, 9, 4, 1,10, 8, 6, 3, 2,
                                                                           2, 7, 5,11, 3,12,10, 6, 4, 1, 9, 8,
                                                                           12,2, 6,10, 8, 3, 9, 1, 5, 7, 4,11,
                                                                           10,12,2, 7, 5, 9,11, 3, 1, 4, 8, 6,
                                                                           8,   10,12, 6, 7, 2, 4, 5, 9, 3,11, 1,
                                                                           6, 8, 7, 2,12,10, 5, 9, 3,11, 1, 4,
                                                                           1, 3,10, 6, 9,12, 7, 5,11, 2, 4, 8,
                                                                           4, 1, 3, 8, 6, 5, 2, 7,12,10,11, 9,
                                                                           9, 4, 1,12, 8, 2,10,11, 6, 3, 5, 7,
                                                                           3, 9, 4, 1,11, 8, 6,12, 2, 5, 7,10,
                                                                           11,7, 9, 4, 1, 6, 8, 2,10,12, 3, 5,
                                                                           5,11, 8, 9,12, 1, 3, 4, 7, 6,10, 2,
                                                                           7, 5,11, 2, 3, 4, 1,10, 8, 9,12, 6,
                                                                           2,10, 5, 3, 4, 9,12, 8, 1, 7, 6,11,
                                                                           12,2, 6, 5,10, 7, 9, 1, 3,11, 8, 4,
                                                                           10,12,2, 7, 5, 3,11, 6, 4, 8, 9, 1,
                                                                           8, 6,12,10, 7,11, 4, 9, 5, 1, 2, 3,
                                                                           6, 8, 7,11, 2,10, 5, 3, 9, 4, 1,12,
                                                                           1, 7,10, 6,12, 2, 8, 4,11, 9, 3, 5,
                                                                           4, 1, 8, 3, 6,12, 5,11, 2, 7,10, 9,
                                                                           9, 4, 1, 2, 8, 3,12, 6, 7,10, 5,11,
                                                                           3, 9, 4, 1,11, 7, 2,12, 5, 8, 6,10,
                                                                           11,10,7, 4, 1, 6, 3, 9,12, 5, 8, 2,
                                                                           5,11, 3, 9, 4, 1, 6, 2,10,12, 7, 8,
                                                                           7, 5,11, 8, 3, 9, 1,10, 6, 4, 2,12,
                                                                           2, 3, 5,11, 9, 4,10, 1, 8, 6,12, 7,
                                                                           12,2, 6, 5,10, 8, 9, 7, 4,11, 1, 3,
                                                                           10,12,2, 7, 5,11, 4, 8, 3, 1, 9, 6,
                                                                           8, 6,12,10, 7, 5,11, 3, 9, 2, 4, 1,
                                                                           6, 8, 9,12, 2,10, 7, 5, 1, 3,11, 4,
                                                                           1,11,10, 6,12, 2, 4, 7, 8, 9, 5, 3,
                                                                           4, 1, 6, 8, 3,12, 2,10, 9, 5, 7,11,
                                                                           9, 4, 1, 2, 8, 6,12,11, 7, 3,10, 5,
                                                                           3, 9, 4, 1, 6, 8, 7,12, 5, 2,11,10,
                                                                           11,2, 9, 4, 1, 5, 8, 3,10,12, 6, 7,
                                                                           5,10, 3, 9, 2, 1, 6, 8,11, 7,12, 4,
                                                                           7, 5,11, 3,10, 4, 1, 9,12, 6, 8, 2,
                                                                           2, 3, 5,11, 9, 7,10, 1, 6, 8, 4,12,
                                                                           12,8, 7, 5,11, 3, 9, 4, 1,10, 2, 6,
                                                                           10,12,2, 7, 5,11, 3, 6, 4, 1, 9, 8,
                                                                           8, 6,12,10, 7, 9,11, 5, 2, 4, 3, 1,
                                                                           6, 7, 8,12, 4,10, 5, 2, 3,11, 1, 9,
                                                                           1, 4,10, 6,12,11, 7, 8, 2, 5, 9, 3,
                                                                           4, 2, 3, 8, 6,12, 1,11, 7,10, 5, 9,
                                                                           9,10, 1, 3, 8, 6, 2, 7, 5, 4,12,11,
                                                                           3, 9, 6, 1, 2, 8, 5,12,11, 7,10, 4,
                                                                           11,3, 9, 4, 1, 2, 8,10,12, 6, 7, 5,
                                                                           5,11, 4, 9, 7, 1, 6, 2,10,12, 3, 8,
                                                                           7, 5,11, 2, 9, 4,12, 6, 3, 1, 8,10,
                                                                           2, 8, 5,11, 4, 7,10, 3, 1, 9, 6,12,
                                                                           12,1, 7, 5,11,10, 9, 4, 8, 3, 2, 6,
                                                                           10,12,2, 7, 5, 3, 4, 9, 6, 8,11, 1,
                                                                           8, 6,12,10, 3, 5,11, 1, 9, 2, 4, 7,
                                                                           6, 7, 8,12,10, 9, 3, 5, 4,11, 1, 2,
                                                                           1, 3,10, 6,12, 2, 8,11, 5, 4, 9, 7,
                                                                           4, 1, 8, 3, 6,12,11, 2, 7, 9,10, 5,
                                                                           9, 4, 1, 7, 3, 8,12, 5, 2, 6,11,10,
                                                                           3, 9, 4, 1, 8,10, 2, 7,12, 5, 6,11,
                                                                           11,10,9, 4, 1, 6, 7,12, 3, 8, 5, 2,
                                                                           5,11, 6, 9, 4, 1, 3, 8,10, 2, 7,12,
                                                                           7, 5,11, 2,10, 4, 6, 9, 8, 3,12, 1,
                                                                           2, 7, 5,11, 9, 3,10, 4, 1,12, 8, 6,
                                                                           12,8, 7, 5, 2,11, 9, 1, 6,10, 3, 4,
                                                                           10,12,2, 8,11, 5, 4, 6, 9, 7, 1, 3,
                                                                           8, 6,12,10, 5, 7, 1, 3, 4,11, 2, 9,
                                                                           6, 2, 3,12, 7, 9, 5,10,11, 1, 4, 8,
                                                                           1, 9,10, 6,12, 2, 7, 5, 3, 4, 8,11,
                                                                           4, 1, 6, 8,10,12,11, 2, 9, 7, 3, 5,
                                                                           9, 4, 1, 2, 6, 8,12,11, 5, 3,10, 7,
                                                                           3,10, 8, 1, 5, 7, 6,12, 2, 9,11, 4,
                                                                           11,3, 9, 4, 1, 6, 8,10, 7, 5,12, 2,
                                                                           5,11, 3, 9, 4, 1, 2, 6, 8,12, 7,10,
                                                                           7, 5,11, 3, 9, 4, 1, 8,12,10, 2, 6,
                                                                           2, 7, 5,11, 3, 9,10, 1, 6, 8, 4,12,
                                                                           12,2, 4, 5,11, 3, 9, 7,10, 6, 1, 8,
                                                                           10,12,2, 7, 8, 5, 3, 9, 4,11, 6, 1,
                                                                           8, 6,12,10, 7,11, 4, 3, 1, 2, 5, 9,
                                                                           6, 8, 7,12, 2,10, 5, 4,11, 1, 9, 3,
                                                                           1, 9,10, 6,12, 2, 7,11, 5, 3, 4, 8,
                                                                           4, 1, 6, 8,10,12, 3, 5, 7, 2,11, 9,
                                                                           9, 4, 1, 2, 5, 8,12,10, 6, 7, 3,11,
                                                                           3,10, 8, 9,11, 7, 4, 1, 2,12, 6, 5,
                                                                           11,3, 9, 4, 1, 6, 2, 7,10, 5, 8,12,
                                                                           5,11, 3, 1, 4,10, 6, 8,12, 9, 7, 2,
                                                                           7, 5,11, 3, 9, 4, 1,12, 8,10, 2, 6,
                                                                           2, 7, 5,11, 3, 9,10, 6, 4, 8,12, 1,
                                                                           12,2, 4, 5, 6, 1, 8, 9, 3,11,10, 7,
                                                                           10,12,2, 7, 8,11, 9, 3, 1, 6, 5, 4,
                                                                           8, 6,12,10, 7, 5,11, 2, 9, 4, 1, 3,
                                                                           6, 8, 7,12, 2, 3, 5, 4,11, 1, 9,10
                                                                       };
                for (i = 0; i <= 9; i++)
                {
                    PlanetRashi[i] = (byte)(Astronomy.AngleSmall(GlobalFunction.ActiveSet.Rasi[i] - GlobalFunction.ActiveSet.Rasi[0], 12) + 1);
                }
                // The birth year counts as age 1. Born 1990 and asked for 2000 gives 11, so
                // lookups start at entry 120. A year before the birth year gives 0 or wraps to a
                // large byte, and ages 121 to 255 also run past the table. These throw, the
                // exception is swallowed, and PlanetArr[1..9] keep their old values.
                CurAge = (byte)(_Year - GlobalFunction.ActiveSet.DOB.Year + 1);
                // Set before the loop, so index 0 reads 1 even when a lookup throws.
                PlanetArr[0] = 1;
                for (i = 1; i <= 9; i++)
                {
                    PlanetArr[i] = Placement[(CurAge - 1) * 12 + PlanetRashi[i] - 1];
                }

            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Builds four per-planet flag arrays (index 1 to 9, 1 meaning the rule holds). It uses the
        /// natal grid when RepNo is 1 and the grid for pLkVarshYear for any other RepNo. All four
        /// arrays are allocated before any work. This method has no catch of its own, though
        /// failures inside the grid methods are swallowed there.
        /// </summary>
        public void CallLKPlanetAndhaSoya(byte RepNo, out byte[] pNekManda, out byte[] pAndhe, out byte[] pDharmi, out byte[] pSoya, short pLkVarshYear)
        {
            pNekManda = new byte[10];
            pAndhe = new byte[10];
            pDharmi = new byte[10];
            pSoya = new byte[10];
            byte i, j, sThuis, PlanetCnt;
            byte[] LkRasi = new byte[10];
            byte[] Planets = new byte[10];
            byte[] test = new byte[10];
            if (RepNo == 1)
            {
                LalKitabGrid(ref LkRasi);
            }
            else
            {
                LalKitabGrid(LkRasi, pLkVarshYear);
            }

            // Collects the planets in house 10, in planet order. PlanetCnt counts them and
            // Planets[0..PlanetCnt-1] holds their numbers.
            PlanetCnt = 0;
            j = 1;
            while (j <= 9)
            {
                if (LkRasi[j] == 10)
                {
                    Planets[PlanetCnt] = j;
                    PlanetCnt++;
                }
                j++;
            }

            // sThuis becomes 1 when any pair of those planets has relation 2, read as [later
            // planet][earlier planet]. The inner loop stops when j reaches i, so only j < i is
            // tested, and the outer loop stops at the first hit. With zero or one planet in house
            // 10 no pair exists. For example, planets 1 and 6 read _relationStrength[5][0], which
            // is 2.
            sThuis = 0;
            if (PlanetCnt > 1)
            {
                i = 0;
                while (i <= PlanetCnt - 1 && sThuis == 0)
                {
                    j = 0;
                    while (j <= PlanetCnt - 1)
                    {
                        if (j == i)
                            break;
                        if (_relationStrength[Planets[i] - 1][Planets[j] - 1] == 2)
                        {
                            sThuis = 1;
                            break;
                        }

                        j++;
                    }

                    i++;
                }

            }

            // After a match every planet in house 10 is flagged, not only the pair that matched.
            if (sThuis == 1)
            {
                j = 0;
                while (j <= PlanetCnt - 1)
                {
                    pAndhe[Planets[j]] = 1;
                    j++;
                }

            }

            // Planets 8 and 9 are flagged in house 4 or when they share planet 2's house. Planet 7
            // is flagged in house 11 or when it shares planet 5's house. The house test runs
            // first, and the sharing test can only raise the flag, never clear it. All other
            // entries stay 0.
            if (LkRasi[8] == 4)
            {
                pDharmi[8] = 1;
            }
            else
            {
                pDharmi[8] = 0;
            }

            if (LkRasi[9] == 4)
            {
                pDharmi[9] = 1;
            }
            else
            {
                pDharmi[9] = 0;
            }

            if (LkRasi[8] == LkRasi[2])
            {
                pDharmi[8] = 1;
            }

            if (LkRasi[9] == LkRasi[2])
            {
                pDharmi[9] = 1;
            }

            if (LkRasi[7] == 11)
            {
                pDharmi[7] = 1;
            }
            else
            {
                pDharmi[7] = 0;
            }

            if (LkRasi[7] == LkRasi[5])
            {
                pDharmi[7] = 1;
            }

            // Each planet in houses 1 to 6 or 8 starts flagged in pSoya. It is cleared if any
            // other planet lies at one of the listed positions counted from it. Planets in houses
            // 7 and 9 to 12 stay 0.
            j = 1;
            while (j <= 9)
            {
                if ((LkRasi[j] >= 1 && LkRasi[j] <= 6) || LkRasi[j] == 8)
                {
                    pSoya[j] = 1;
                    i = 1;
                    while (i <= 9)
                    {
                        if (j != i)
                        {
                            // sThuis is reused as the other planet's position relative to planet
                            // j, computed like the grid (difference through AngleSmall, plus one).
                            // Its value from the house-10 check no longer matters.
                            sThuis = (byte)(Astronomy.AngleSmall(LkRasi[i] - LkRasi[j], 12) + 1);
                            // Clearing pairs are (own house, relative position): 1 with 7; 4 with
                            // 7; 3 with 7 or 9; 5 with 5; 2 with 5; 8 with 5 or 7. A planet in
                            // house 6 has no clearing pair and stays 1. Once cleared, no later
                            // planet sets the flag back.
                            if (LkRasi[j] == 1 && sThuis == 7)
                            {
                                pSoya[j] = 0;
                            }
                            else if (LkRasi[j] == 4 && sThuis == 7)
                            {
                                pSoya[j] = 0;
                            }
                            else if (LkRasi[j] == 3 && sThuis == 7)
                            {
                                pSoya[j] = 0;
                            }
                            else if (LkRasi[j] == 3 && sThuis == 9)
                            {
                                pSoya[j] = 0;
                            }
                            else if (LkRasi[j] == 5 && sThuis == 5)
                            {
                                pSoya[j] = 0;
                            }
                            else if (LkRasi[j] == 2 && sThuis == 5)
                            {
                                pSoya[j] = 0;
                            }
                            else if (LkRasi[j] == 8 && sThuis == 5)
                            {
                                pSoya[j] = 0;
                            }
                            else if (LkRasi[j] == 8 && sThuis == 7)
                            {
                                pSoya[j] = 0;
                            }
                        }

                        i++;
                    }

                }

                j++;
            }

            // Only the flags reach the caller, as pNekManda. The weights are added into the local
            // test array.
            LkFuturePont(LkRasi, pNekManda, test);
        }
        /// <summary>
        /// Scores planets 1 to 9 of a grid. Every flag in pfnt2R6Mng starts at 1, and a planet's
        /// flag drops to 0 when any of its rules match. Each matching rule also adds 1 or 2 to
        /// pHpnStg[planet]. pHpnStg is only added to, never reset, so callers pass a fresh array.
        /// Index 0 of the flags stays 1, and both arrays need ten entries.
        /// </summary>
        internal void LkFuturePont(byte[] pLkRasi, byte[] pfnt2R6Mng, byte[] pHpnStg)
        {
            try
            {

                byte n;
                for (n = 0; n <= 9; n++)
                {
                    pfnt2R6Mng[n] = 1;
                }

                // Planet 5 can collect up to 4: 1 for house 7, 10 or 11; 1 for sharing a house
                // with planet 6 or 8; 2 for sharing with planet 4. Planet 5 in house 10 with
                // planet 4 ends with flag 0 and score 3.
                if (pLkRasi[5] == 7 || pLkRasi[5] == 10 || pLkRasi[5] == 11)
                {
                    pfnt2R6Mng[5] = 0;
                    pHpnStg[5] += 1;
                }

                if (pLkRasi[5] == pLkRasi[6] || pLkRasi[5] == pLkRasi[8])
                {
                    pfnt2R6Mng[5] = 0;
                    pHpnStg[5] += 1;
                }

                if (pLkRasi[5] == pLkRasi[4])
                {
                    pfnt2R6Mng[5] = 0;
                    pHpnStg[5] += 2;
                }

                // Planet 1 gets 1 for sharing with 8 or 9, and 1 for house 10 or 11. It gets 2
                // when planet 7's position counted from planet 1 (computed like the grid) is 7.
                if (pLkRasi[1] == pLkRasi[8] || pLkRasi[1] == pLkRasi[9])
                {
                    pfnt2R6Mng[1] = 0;
                    pHpnStg[1] += 1;
                }

                if (pLkRasi[1] == 10 || pLkRasi[1] == 11)
                {
                    pfnt2R6Mng[1] = 0;
                    pHpnStg[1] += 1;
                }

                if (Astronomy.AngleSmall(pLkRasi[7] - pLkRasi[1], 12) + 1 == 7)
                {
                    pfnt2R6Mng[1] = 0;
                    pHpnStg[1] += 2;
                }

                // Planet 2 gets 1 for sharing with 8, 9 or 7, 1 for houses 10 to 12, and 2 for
                // house 6 or 8.
                if (pLkRasi[2] == pLkRasi[8] || pLkRasi[2] == pLkRasi[9] || pLkRasi[2] == pLkRasi[7])
                {
                    pfnt2R6Mng[2] = 0;
                    pHpnStg[2] += 1;
                }

                if (pLkRasi[2] == 10 || pLkRasi[2] == 11 || pLkRasi[2] == 12)
                {
                    pfnt2R6Mng[2] = 0;
                    pHpnStg[2] += 1;
                }

                if (pLkRasi[2] == 6 || pLkRasi[2] == 8)
                {
                    pfnt2R6Mng[2] = 0;
                    pHpnStg[2] += 2;
                }

                // Planet 7 gets 2 for sharing with planet 1. It gets 1 when planets 8 and 2 are
                // both in house 12 or when planet 7 is in house 5 or 6.
                if (pLkRasi[7] == pLkRasi[1])
                {
                    pfnt2R6Mng[7] = 0;
                    pHpnStg[7] += 2;
                }

                if ((pLkRasi[8] == 12 && pLkRasi[2] == 12) || (pLkRasi[7] == 5 || pLkRasi[7] == 6))
                {
                    pfnt2R6Mng[7] = 0;
                    pHpnStg[7] += 1;
                }

                if (pLkRasi[6] == pLkRasi[8])
                {
                    pfnt2R6Mng[6] = 0;
                    pHpnStg[6] += 1;
                }

                // Reads planet 7's flag, so it must stay after the planet-7 rules. Planet 6 loses
                // its flag whenever planet 7 did, or when the same position-7 test used for planet
                // 1 holds.
                if (pfnt2R6Mng[7] == 0 || Astronomy.AngleSmall(pLkRasi[7] - pLkRasi[1], 12) + 1 == 7)
                {
                    pfnt2R6Mng[6] = 0;
                    pHpnStg[6] += 1;
                }

                if (pLkRasi[6] == 8 || pLkRasi[6] == 9)
                {
                    pfnt2R6Mng[6] = 0;
                    pHpnStg[6] += 1;
                }

                // Planet 3's first rule also fires when planets 1 and 7 share a house, whatever
                // planet 3's own house is.
                if (pLkRasi[3] == pLkRasi[9] || pLkRasi[1] == pLkRasi[7])
                {
                    pfnt2R6Mng[3] = 0;
                    pHpnStg[3] += 1;
                }

                if (pLkRasi[3] == pLkRasi[4])
                {
                    pfnt2R6Mng[3] = 0;
                    pHpnStg[3] += 2;
                }

                if (pLkRasi[3] == 8)
                {
                    pfnt2R6Mng[3] = 0;
                    pHpnStg[3] += 1;
                }

                if (pLkRasi[4] == pLkRasi[9])
                {
                    pfnt2R6Mng[4] = 0;
                    pHpnStg[4] += 2;
                }

                // Sharing with planet 5 counts for planet 4 only outside houses 2 and 4.
                if (pLkRasi[4] == pLkRasi[5] && pLkRasi[4] != 2 && pLkRasi[4] != 4)
                {
                    pfnt2R6Mng[4] = 0;
                    pHpnStg[4] += 1;
                }

                if (pLkRasi[4] == 3 || pLkRasi[4] == 8 || pLkRasi[4] == 9 || pLkRasi[4] == 12)
                {
                    pfnt2R6Mng[4] = 0;
                    pHpnStg[4] += 1;
                }

                // Planets 8 and 9 get 1 per rule. Planet 9's first rule joins sharing with 2, 3 or
                // 4 and houses 3 and 4 into one test, so several matches there still add only 1.
                if (pLkRasi[8] == pLkRasi[1] || pLkRasi[8] == pLkRasi[5])
                {
                    pfnt2R6Mng[8] = 0;
                    pHpnStg[8] += 1;
                }

                if (pLkRasi[8] == 5 || pLkRasi[8] == 7 || pLkRasi[8] == 8 || pLkRasi[8] == 9 || pLkRasi[8] == 11)
                {
                    pfnt2R6Mng[8] = 0;
                    pHpnStg[8] += 1;
                }

                if (pLkRasi[9] == pLkRasi[3] || pLkRasi[9] == pLkRasi[2] || pLkRasi[9] == pLkRasi[4] || pLkRasi[9] == 3 || pLkRasi[9] == 4)
                {
                    pfnt2R6Mng[9] = 0;
                    pHpnStg[9] += 1;
                }

                if (pLkRasi[9] == 6 || pLkRasi[9] == 8)
                {
                    pfnt2R6Mng[9] = 0;
                    pHpnStg[9] += 1;
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Flags houses 1 to 12 of the natal grid; index 0 is unused. A house starts at 1 only when
        /// no planet 1 to 9 is in it. The rules below then clear further houses. pSoyaHouse is
        /// allocated before the try, so the caller always gets 13 entries.
        /// </summary>
        public void CallLkHouseStatus(out byte[] pSoyaHouse)
        {
            pSoyaHouse = new byte[13];
            try
            {
                byte h, j;
                byte[] LkRasi = new byte[10];
                LalKitabGrid(ref LkRasi);
                for (h = 1; h <= 12; h++)
                {
                    pSoyaHouse[h] = 1;
                    for (j = 1; j <= 9; j++)
                    {
                        if (LkRasi[j] == h)
                        {
                            pSoyaHouse[h] = 0;
                            break;
                        }
                    }
                }

                // h is reused as a planet number here. h != j holds for eight of the nine j
                // values, so each rule applies whenever planet h is in the named house. Rules:
                // house 1 clears 7; 4 clears 10; 3 clears 9 and 11; 5 clears 9; 2 clears 6; 8
                // clears 12 and 2. Rules only lower values, so their order does not matter.
                for (h = 1; h <= 9; h++)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        if (h != j)
                        {
                            if (LkRasi[h] == 1)
                            {
                                pSoyaHouse[7] = 0;
                            }

                            if (LkRasi[h] == 4)
                            {
                                pSoyaHouse[10] = 0;
                            }

                            if (LkRasi[h] == 3)
                            {
                                pSoyaHouse[9] = 0;
                                pSoyaHouse[11] = 0;
                            }

                            if (LkRasi[h] == 5)
                            {
                                pSoyaHouse[9] = 0;
                            }

                            if (LkRasi[h] == 2)
                            {
                                pSoyaHouse[6] = 0;
                            }

                            if (LkRasi[h] == 8)
                            {
                                pSoyaHouse[12] = 0;
                                pSoyaHouse[2] = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Returns the field itself, not a copy. Writes through pLKFriendship change the relations
        /// CallLKPlanetAndhaSoya reads on this instance.
        /// </summary>
        public void CallLkFriendShipTable(out byte[][] pLKFriendship)
        {
            pLKFriendship = _relationStrength;
        }
        /// <summary>
        /// For each planet 1 to 9, looks at the column for its natal house. The result is 2 if the
        /// planet number appears there in Rashi1, else 1 if it appears in Rashi2, else 0. pLkRasi
        /// returns the grid used. Both arrays exist before the try, so a failed grid still returns
        /// them.
        /// </summary>
        public void CallGrahaRashiPhal(out byte[] pPhala, out byte[] pLkRasi)
        {
            pLkRasi = new byte[10];
            pPhala = new byte[10];
            try
            {
                byte i;
                // Columns are houses 1 to 12, and 0 cells never equal a planet number, so they act
                // as blanks. Planet 3 in house 1 matches Rashi1[0][0] and gets 2. Planet 6 in
                // house 4 misses Rashi1 (2 and 0) but matches Rashi2[1][3] and gets 1.
                byte[][] Rashi1 = {
                                                   new byte[]{ 3, 8, 7, 2, 5, 4, 6, 3, 5, 7, 5, 8 },
                                                   new byte[] {0, 9, 0, 0, 1, 9, 0, 0, 0, 0, 7, 0 }
                                               };
                byte[][] Rashi2 = {
                                                   new byte[] { 8, 0, 7, 3, 0, 1, 1, 0, 7, 4, 0, 4 },
                                                   new byte[] { 0, 0, 0, 6, 0, 3, 5, 0, 0, 9, 0, 0 },
                                                   new byte[] { 0, 0, 0, 9, 0, 5, 8, 0, 0, 0, 0, 0 },
                                                   new byte[] {0, 0, 0, 0, 0, 7, 0, 0, 0, 0, 0, 0 }
                                               };

                LalKitabGrid(ref pLkRasi);
                for (i = 1; i <= 9; i++)
                {
                    pPhala[i] = 0;
                    // A house of 0, left by a failed grid, makes the index -1. The exception ends
                    // the loop, and the remaining planets keep 0.
                    if (i == Rashi1[0][pLkRasi[i] - 1] || i == Rashi1[1][pLkRasi[i] - 1])
                    {
                        pPhala[i] = 2;
                    }
                    else if (i == Rashi2[0][pLkRasi[i] - 1] || i == Rashi2[1][pLkRasi[i] - 1] || i == Rashi2[2][pLkRasi[i] - 1] || i == Rashi2[3][pLkRasi[i] - 1])
                    {
                        pPhala[i] = 1;
                    }
                }

            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Fills three flags from the natal grid, each 0 when its condition holds and 1 otherwise.
        /// [0] tests planet 1 in house 4 together with planet 7 in house 7. [1] tests whether
        /// planets 5 and 7 share a house. [2] comes from the loop below. There is no catch here.
        /// </summary>
        public void CallGetLkTeva(out byte[] pLkTeva)
        {
            pLkTeva = new byte[3];
            byte i, Karmasthan;
            byte[] LkRasi = new byte[10];
            LalKitabGrid(ref LkRasi);
            if (LkRasi[1] == 4 && LkRasi[7] == 7)
            {
                pLkTeva[0] = 0;
            }
            else
            {
                pLkTeva[0] = 1;
            }

            if (LkRasi[5] == LkRasi[7])
            {
                pLkTeva[1] = 0;
            }
            else
            {
                pLkTeva[1] = 1;
            }

            // Karmasthan records whether planet 4 is in house 1, 4, 7 or 10.
            byte TevaFlag = 0;
            i = 4;
            if (LkRasi[i] == 1 || LkRasi[i] == 4 || LkRasi[i] == 7 || LkRasi[i] == 10)
            {
                TevaFlag = 1;
            }

            Karmasthan = TevaFlag;
            // The loop breaks with TevaFlag 0 when any of planets 1, 2, 3, 5 or 6 is in house 1,
            // 4, 7 or 10. When Karmasthan is 1 it also breaks for planets 7 to 9 in those houses.
            // The assignment closing each pass resets TevaFlag to 0, and only after planet 9 to 1,
            // so a loop without a break ends at 1. Planet 2 in house 4 breaks at i = 2 and yields
            // pLkTeva[2] = 1.
            TevaFlag = 0;
            i = 1;
            while (i <= 9)
            {
                if (i != 4)
                {
                    if (LkRasi[i] == 1 || LkRasi[i] == 4 || LkRasi[i] == 7 || LkRasi[i] == 10)
                    {
                        TevaFlag = 1;
                    }

                    if (i < 7 && TevaFlag == 1)
                    {
                        TevaFlag = 0;
                        break;
                    }

                    if (Karmasthan == 1 && TevaFlag == 1)
                    {
                        TevaFlag = 0;
                        break;
                    }
                }

                TevaFlag = (byte)(i == 9 ? 1 : 0);
                i++;
            }

            if (TevaFlag == 1)
            {
                pLkTeva[2] = 0;
            }
            else
            {
                pLkTeva[2] = 1;
            }
        }
        /// <summary>
        /// For rule tRinaNo, returns the house of the first listed planet found in one of its
        /// listed houses, checking planets in the order written. Returns 0 when none matches, when
        /// tRinaNo is outside 0 to 8, or when the grid throws. Rule 4 with planet 6 in house 9
        /// returns 9 even if planet 4 is in house 2.
        /// </summary>
        public byte CallGetLkRina(byte tRinaNo)
        {
            byte RinaHouse = 0;
            try
            {
                byte[] LkRasi = new byte[10];
                LalKitabGrid(ref LkRasi);
                switch (tRinaNo)
                {
                    // Rules 0 and 1 return the fixed houses 5 and 4. The other rules return the
                    // matched planet's own house.
                    case 0:
                        if (LkRasi[6] == 5)
                        {
                            RinaHouse = 5;
                        }
                        else if (LkRasi[7] == 5)
                        {
                            RinaHouse = 5;
                        }
                        else if (LkRasi[8] == 5)
                        {
                            RinaHouse = 5;
                        }

                        break;
                    case 1:
                        if (LkRasi[9] == 4)
                        {
                            RinaHouse = 4;
                        }

                        break;
                    // Planet 4 is checked before planet 9, so planet 4 in house 8 wins over planet
                    // 9 in house 1.
                    case 2:
                        if (LkRasi[4] == 1 || LkRasi[4] == 8)
                        {
                            RinaHouse = LkRasi[4];
                        }
                        else if (LkRasi[9] == 1 || LkRasi[9] == 8)
                        {
                            RinaHouse = LkRasi[9];
                        }

                        break;
                    case 3:
                        if (LkRasi[2] == 3 || LkRasi[2] == 6)
                        {
                            RinaHouse = LkRasi[2];
                        }

                        break;
                    case 4:
                        if (LkRasi[6] == 2 || LkRasi[6] == 5 || LkRasi[6] == 9 || LkRasi[6] == 12)
                        {
                            RinaHouse = LkRasi[6];
                        }
                        else if (LkRasi[4] == 2 || LkRasi[4] == 5 || LkRasi[4] == 9 || LkRasi[4] == 12)
                        {
                            RinaHouse = LkRasi[4];
                        }
                        else if (LkRasi[8] == 2 || LkRasi[8] == 5 || LkRasi[8] == 9 || LkRasi[8] == 12)
                        {
                            RinaHouse = LkRasi[8];
                        }

                        break;
                    case 5:
                        if (LkRasi[1] == 2 || LkRasi[1] == 7)
                        {
                            RinaHouse = LkRasi[1];
                        }
                        else if (LkRasi[8] == 2 || LkRasi[8] == 7)
                        {
                            RinaHouse = LkRasi[8];
                        }
                        else if (LkRasi[2] == 2 || LkRasi[2] == 7)
                        {
                            RinaHouse = LkRasi[2];
                        }

                        break;
                    case 6:
                        if (LkRasi[1] == 10 || LkRasi[1] == 11)
                        {
                            RinaHouse = LkRasi[1];
                        }
                        else if (LkRasi[3] == 10 || LkRasi[3] == 11)
                        {
                            RinaHouse = LkRasi[3];
                        }
                        else if (LkRasi[2] == 10 || LkRasi[2] == 11)
                        {
                            RinaHouse = LkRasi[2];
                        }

                        break;
                    case 7:
                        if (LkRasi[1] == 12)
                        {
                            RinaHouse = LkRasi[1];
                        }
                        else if (LkRasi[6] == 12)
                        {
                            RinaHouse = LkRasi[6];
                        }
                        else if (LkRasi[3] == 12)
                        {
                            RinaHouse = LkRasi[3];
                        }

                        break;
                    case 8:
                        if (LkRasi[2] == 6)
                        {
                            RinaHouse = LkRasi[2];
                        }
                        else if (LkRasi[3] == 6)
                        {
                            RinaHouse = LkRasi[3];
                        }

                        break;
                }
            }
            catch (Exception)
            { }
            return RinaHouse;
        }
        /// <summary>
        /// Scores the grid for _Year with LkFuturePont and returns the planet with the highest
        /// score. The strict comparison keeps the lower-numbered planet on ties and returns 0 when
        /// every score is 0. Scores of 2 for planets 1 and 5 and 1 for planet 3 return 1.
        /// </summary>
        internal byte LKPredictionOnOppVybula(short _Year)
        {
            byte[] LKPOppVyPlctnsPlnts = new byte[10];
            byte[] biasArr = new byte[10];
            byte[] LkRasi = new byte[10];
            byte TotRinaDebt;
            byte RinaNo = 0;
            try
            {
                LalKitabGrid(LkRasi, _Year);
                LkFuturePont(LkRasi, LKPOppVyPlctnsPlnts, biasArr);
                TotRinaDebt = 0;
                for (byte i = 1; i <= 9; i++)
                {
                    if (TotRinaDebt < biasArr[i])
                    {
                        RinaNo = i;
                        TotRinaDebt = biasArr[i];
                    }
                }

            }
            catch (Exception)
            { }
            return RinaNo;
        }
        /// <summary>
        /// Sets the prediction language, then looks up one text into
        /// GlobalFunction.gPredictionText. ReadingType 1 uses the natal grid, ReadingType 2 the
        /// grid for pLkVarshYear, and any other value leaves the text unchanged.
        /// PredictionFromDBFlag is set after the switch for every ReadingType, but not when an
        /// exception is swallowed, because it sits inside the try.
        /// </summary>
        public void CallGetLkReading(short ReadingType, byte optSub, byte optSubSub, byte currentLangCode, short pLkVarshYear)
        {
            try
            {
                GlobalFunction.SetPredictioLang(currentLangCode);
                byte[] PlanetPlacement = new byte[10];
                byte[] HouseBias = new byte[10];
                byte[] HouseStr = new byte[10];
                byte HouseCnt;
                string placeType = string.Empty;
                byte placeno = 0;
                byte placeStrength = 0;
                byte houseBias = 0;
                switch (ReadingType)
                {
                    case (1):
                        {
                            LalKitabGrid(ref PlanetPlacement);
                            placeType = Constants.PlanetPredictionNames[0];
                            // optSub counts planets from 0, so 0 asks for planet 1. That planet's
                            // natal house is passed as the strength argument.
                            placeno = (byte)(optSub + 1);
                            placeStrength = PlanetPlacement[optSub + 1];
                            houseBias = 0;
                            GlobalFunction.PredictionStore.GetPrediction(placeType, 0, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(placeType, 0, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            break;
                        }

                    case (2):
                        {
                            LalKitabGrid(PlanetPlacement, pLkVarshYear);
                            if (optSubSub == 0)
                            {
                                // With optSubSub 0 the planet comes from LKPredictionOnOppVybula,
                                // which rebuilds the same year grid. If it returns 0, the house
                                // argument becomes PlanetPlacement[0], which the year grid sets to
                                // 1.
                                HouseCnt = LKPredictionOnOppVybula(pLkVarshYear);
                                placeType = Constants.PlanetPredictionNames[1];
                                placeno = HouseCnt;
                                placeStrength = PlanetPlacement[HouseCnt];
                                houseBias = 0;
                                GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(placeType, 0, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            }
                            else
                            {
                                // Otherwise optSubSub names the planet directly and must be 0 to 9
                                // to index the arrays. The bias argument is 1 when at least one
                                // LkFuturePont rule matched that planet (its flag is 0) and 0 when
                                // none did.
                                LkFuturePont(PlanetPlacement, HouseStr, HouseBias);
                                placeType = Constants.PlanetPredictionNames[2];
                                placeno = optSubSub;
                                placeStrength = PlanetPlacement[optSubSub];
                                houseBias = HouseStr[optSubSub];
                                if (houseBias == 0)
                                {
                                    houseBias = 1;
                                }
                                else
                                {
                                    houseBias = 0;
                                }

                                GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(placeType, (ushort)houseBias, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            }

                            break;
                        }
                }

                GlobalFunction.PredictionFromDBFlag = true;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Every case looks up PlanetPredictionNames[3] with optSubSub as the number, differing
        /// only in the strength argument. Cases 1 and 3 pass 0, case 4 passes 1, and case 2 passes
        /// planet optSubSub's house in the grid for pLkVarshYear. Other ReadingType values leave
        /// gPredictionText unchanged, but PredictionFromDBFlag is still set.
        /// </summary>
        public void CallGetLkVarshReadingSpl(short ReadingType, byte currentLangCode, byte optSubSub, short pLkVarshYear)
        {
            try
            {
                GlobalFunction.SetPredictioLang(currentLangCode);
                byte[] pplnt = new byte[10];
                byte[] Hbas = new byte[10];
                byte[] Hstr = new byte[10];
                string placeType = string.Empty;
                byte placeno = 0;
                byte placeStrength = 0;
                switch (ReadingType)
                {
                    case (1):
                        {
                            placeType = Constants.PlanetPredictionNames[3];
                            placeno = optSubSub;
                            placeStrength = 0;
                            GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(placeType, 0, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            break;
                        }

                    case (2):
                        {
                            LalKitabGrid(pplnt, pLkVarshYear);
                            LkFuturePont(pplnt, Hstr, Hbas);
                            placeType = Constants.PlanetPredictionNames[3];
                            placeno = optSubSub;
                            // optSubSub indexes a ten-entry array, so values above 9 throw. The
                            // catch then leaves both the text and the flag unchanged.
                            placeStrength = pplnt[optSubSub];
                            GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(placeType, 0, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            break;
                        }

                    case (3):
                        {
                            placeType = Constants.PlanetPredictionNames[3];
                            placeno = optSubSub;
                            placeStrength = 0;
                            GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(placeType, 0, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            break;
                        }

                    case (4):
                        {
                            placeType = Constants.PlanetPredictionNames[3];
                            placeno = optSubSub;
                            placeStrength = 1;
                            GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(placeType, 0, placeStrength, placeno, 0, 0, 0, 0, 0, 0);
                            break;
                        }
                }

                GlobalFunction.PredictionFromDBFlag = true;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Applies the same house rules as CallLkHouseStatus to the grid for pLkVarshYear. If the
        /// age lookup fails, entries 1 to 9 stay 0 and match no house, so every house comes back 1.
        /// </summary>
        public void CallLkVarshHouseStatus(out byte[] pSoyaHouse, short pLkVarshYear)
        {
            pSoyaHouse = new byte[13];
            try
            {
                byte h, j;
                byte[] LkVRasi = new byte[10];
                LalKitabGrid(LkVRasi, pLkVarshYear);
                for (h = 1; h <= 12; h++)
                {
                    pSoyaHouse[h] = 1;
                    for (j = 1; j <= 9; j++)
                    {
                        if (LkVRasi[j] == h)
                        {
                            pSoyaHouse[h] = 0;
                            break;
                        }
                    }
                }

                // h is again a planet number. Each clearing rule fires whenever planet h is in the
                // named house, as in the natal version.
                for (h = 1; h <= 9; h++)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        if (h != j)
                        {
                            if (LkVRasi[h] == 1)
                            {
                                pSoyaHouse[7] = 0;
                            }

                            if (LkVRasi[h] == 4)
                            {
                                pSoyaHouse[10] = 0;
                            }

                            if (LkVRasi[h] == 3)
                            {
                                pSoyaHouse[9] = 0;
                                pSoyaHouse[11] = 0;
                            }

                            if (LkVRasi[h] == 5)
                            {
                                pSoyaHouse[9] = 0;
                            }

                            if (LkVRasi[h] == 2)
                            {
                                pSoyaHouse[6] = 0;
                            }

                            if (LkVRasi[h] == 8)
                            {
                                pSoyaHouse[12] = 0;
                                pSoyaHouse[2] = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Sets the language and stores the lookup for PlanetPredictionNames[4], with debtNo and
        /// tCase as the second and third arguments. Unlike the other reading methods it has no
        /// catch and leaves PredictionFromDBFlag as it was.
        /// </summary>
        public void CallGetLKDebtsPrediction(byte debtNo, byte tCase, byte currentLangCode)
        {
            GlobalFunction.SetPredictioLang(currentLangCode);
            GlobalFunction.gPredictionText = GlobalFunction.PredictionStore.GetPrediction(Constants.PlanetPredictionNames[4],
                debtNo, tCase, 0, 0, 0, 0, 0, 0, 0);
        }
    }
}
