/*
 * Scores a horary chart and turns the score into a probability of the event and a probability of
 * its timing. Calculate reads the active chart from GlobalFunction.ActiveSet and splits a budget
 * of about 100 points among the lagna, its lord, the moon, and up to three queried houses and two
 * queried planets. WeighLagna, WeighMoon, WeighHouses and WeighPlanets then run in that order and
 * add their shares to probHappen; the lagna and moon placement shares also go to probTime. The
 * helpers pass values through shared fields rather than parameters, so the order of calls matters.
 * The public entry points run Calculate and map the two totals to a localized prediction message.
 */
using System;

namespace DallaRa
{
    public class Horary
    {
        /// <summary>
        /// Result channel of the Weigh* helpers: each one leaves its latest component score here,
        /// and callers copy it into weights[] right after the call.
        /// </summary>
        private double weight;
        private double probTime;
        private double probHappen;
        /// <summary>
        /// Share of the current budget that one helper splits further; each helper sets it from
        /// allotted before use.
        /// </summary>
        private double partWeight;
        /// <summary>
        /// Budget handed to WeighLord, WeighLordAspects and WeighHouse; callers must set it before
        /// each call.
        /// </summary>
        private double allotted;
        /// <summary>
        /// Point whose aspects FindAspects computes: 1 to 9 is a planet index, and 13 or more is a
        /// house point, where 13 is the lagna and currentHouse + 12 is queried house currentHouse.
        /// </summary>
        private ushort currentPoint;
        private ushort lagnaWeight;
        private ushort lagnaLordWeight;
        private ushort moonWeight;
        private ushort currentPlanet;
        private ushort house1;
        private ushort house2;
        private ushort house3;
        private ushort currentHouse;
        private ushort currentHouseLord;
        private ushort houseCount;
        private ushort planetCount;
        /// <summary>
        /// Set by Calculate to a value from 10 to 25; the callers use predictionIndex - 9 as the
        /// message number.
        /// </summary>
        internal ushort predictionIndex;
        private ushort planet1;
        private ushort planet2;
        private ushort lagnaLord;
        private ushort houseLord1;
        private ushort houseLord2;
        private ushort houseLord3;
        private ushort houseWeight1;
        private ushort houseWeight2;
        private ushort houseWeight3;
        private ushort planetWeight1;
        private ushort planetWeight2;
        private ushort lordHouse;
        private ushort lordDignity;
        /// <summary>
        /// Zero-based signs from ActiveSet.Rasi: index 0 is the lagna and indexes 1 to 9 are
        /// planets.
        /// </summary>
        private ushort[] signs = new ushort[0x0d];
        private ushort[] nakshatras = new ushort[0x0d];
        /// <summary>
        /// Filled by FindAspects with 1 for each planet index that aspects currentPoint and 0
        /// otherwise; each call overwrites it.
        /// </summary>
        private ushort[] aspecting = new ushort[10];
        /// <summary>
        /// One-based house of each planet counted from the lagna sign, with 1 for the lagna sign
        /// itself.
        /// </summary>
        private ushort[] housePositions = new ushort[10];
        /// <summary>
        /// Per-planet class set in Calculate: 0 means the planet's sign lord is a queried house
        /// lord, 1 means it is the lagna lord, and otherwise it is the Teva relation plus 1.
        /// WeighLord and WeighAspects treat anything below 2 as best.
        /// </summary>
        private ushort[] dignity = new ushort[10];
        /// <summary>
        /// Maps a sign index 0 to 11 to a lord value from 1 to 7, compared against planet indexes.
        /// Since 0 never occurs, an absent house lord (0) never matches.
        /// </summary>
        private ushort[] signLords = new ushort[] { 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };
        /// <summary>
        /// Per-house strength on a 0 to 100 scale, indexed by house number 1 to 12. Calculate
        /// raises each queried house to 100, and WeighLord divides by 200.
        /// </summary>
        private ushort[] houseStrength = new ushort[] { 0, 100, 0x19, 0x19, 50, 0x4b, 0, 50, 0, 0x4b, 0x4b, 50, 0 };
        /// <summary>
        /// Timing bonus added to probTime, indexed by a lord value from signLords.
        /// </summary>
        private ushort[] timeWeights = new ushort[] { 0, 15, 50, 0x2d, 0x19, 30, 40, 0 };
        internal ushort[] lagnaDetails = new ushort[9];
        internal ushort[] lagnaAspects = new ushort[9];
        internal ushort[] lagnaLordAspects = new ushort[9];
        internal ushort[] moonDetails = new ushort[9];
        internal ushort[] moonAspects = new ushort[9];
        internal ushort[] house1Details = new ushort[9];
        internal ushort[] house1Aspects = new ushort[9];
        internal ushort[] house1Extra = new ushort[9];
        internal ushort[] house2Details = new ushort[9];
        internal ushort[] house2Aspects = new ushort[9];
        internal ushort[] house2Extra = new ushort[9];
        internal ushort[] house3Details = new ushort[9];
        internal ushort[] house3Aspects = new ushort[9];
        internal ushort[] house3Extra = new ushort[9];
        internal ushort[] planet1Details = new ushort[9];
        internal ushort[] planet1Aspects = new ushort[9];
        internal ushort[] planet2Details = new ushort[9];
        internal ushort[] planet2Aspects = new ushort[9];
        /// <summary>
        /// Twenty-five component scores: slots 0 to 3 for the lagna, 4 to 6 for the moon, 7 to 10,
        /// 11 to 14 and 15 to 18 for houses one to three, and 19 to 21 and 22 to 24 for planets one
        /// and two.
        /// </summary>
        internal double[] weights = new double[0x19];

        /// <summary>
        /// Runs the full scoring. It resets both totals, loads the chart, derives house lords,
        /// house positions and dignities, picks the weight split from how many houses and planets
        /// were queried, runs the four weighing passes, and maps probHappen and probTime to
        /// predictionIndex. Any exception ends the run quietly with whatever totals were reached.
        /// </summary>
        internal void Calculate()
        {
            try
            {
                Teva teva = new Teva();
                ushort i;
                byte[] relations = new byte[10];
                Astronomy astronomy = new Astronomy();
                astronomy.SetAstroData();
                this.probHappen = 0.0;
                this.probTime = 0.0;
                // Indexes 0 to 12 are copied, so the arrays hold thirteen entries, with Rasi and
                // Nakshatra shifted from one-based to zero-based.
                for (i = 0; i <= 12; i++)
                {
                    this.signs[i] = (ushort)(GlobalFunction.ActiveSet.Rasi[i] - 1);
                    this.nakshatras[i] = (ushort)(GlobalFunction.ActiveSet.Nakshatra[i] - 1);
                }
                this.lagnaWeight = 20;
                this.lagnaLordWeight = 10;
                this.moonWeight = 20;
                this.houseCount = 0;
                this.planetCount = 0;
                // HoraryHouse[0] and HoraryPlanet[0] are read without a length check. An empty
                // array throws here, the catch swallows it, and both totals stay at zero.
                this.house1 = GlobalFunction.ActiveSet.HoraryHouse[0];
                if (GlobalFunction.ActiveSet.HoraryHouse.Length > 1)
                {
                    this.house2 = GlobalFunction.ActiveSet.HoraryHouse[1];
                }
                else
                {
                    this.house2 = 0;
                }
                if (GlobalFunction.ActiveSet.HoraryHouse.Length > 2)
                {
                    this.house3 = GlobalFunction.ActiveSet.HoraryHouse[2];
                }
                else
                {
                    this.house3 = 0;
                }
                this.planet1 = GlobalFunction.ActiveSet.HoraryPlanet[0];
                if (GlobalFunction.ActiveSet.HoraryPlanet.Length > 1)
                {
                    this.planet2 = GlobalFunction.ActiveSet.HoraryPlanet[1];
                }
                else
                {
                    this.planet2 = 0;
                }
                // A queried house's lord is the lord of the sign that many places from the lagna.
                // For example, lagna sign 3 and house 4 give sign (3+4-1) mod 12 = 6, and
                // signLords[6] = 6.
                this.lagnaLord = this.signLords[this.signs[0]];
                if (this.house1 != 0)
                {
                    this.houseLord1 = this.signLords[(ushort)Astronomy.Modulo((double)(this.signs[0] + this.house1 - 1), 12.0)];
                }
                else
                {
                    this.houseLord1 = 0;
                }
                if (this.house2 != 0)
                {
                    this.houseLord2 = this.signLords[(ushort)Astronomy.Modulo((double)(this.signs[0] + this.house2 - 1), 12.0)];
                }
                else
                {
                    this.houseLord2 = 0;
                }
                if (this.house3 != 0)
                {
                    this.houseLord3 = this.signLords[(ushort)Astronomy.Modulo((double)(this.signs[0] + this.house3 - 1), 12.0)];
                }
                else
                {
                    this.houseLord3 = 0;
                }
                for (i = 1; i <= 9; i++)
                {
                    // Example: lagna sign 3 and planet sign 6 give (6-3) mod 12 + 1 = 4, so the
                    // planet sits in house 4.
                    this.housePositions[i] = (ushort)(Astronomy.Modulo((double)(this.signs[i] - this.signs[0]), 12.0) + 1.0);
                }
                // Teva fills relations per planet index from the raw Rasi values. WeighAspects
                // recomputes the same table later.
                teva.CalculateRelations(ref relations, GlobalFunction.ActiveSet.Rasi);
                for (i = 1; i <= 9; i++)
                {
                    // The queried-house-lord test runs first, so a sign lord that is both a house
                    // lord and the lagna lord gets dignity 0.
                    if ((this.signLords[this.signs[i]] == this.houseLord1) || ((this.signLords[this.signs[i]] == this.houseLord2) || (this.signLords[this.signs[i]] == this.houseLord3)))
                    {
                        this.dignity[i] = 0;
                        continue;
                    }
                    if (this.signLords[this.signs[i]] == this.lagnaLord)
                    {
                        this.dignity[i] = 1;
                        continue;
                    }
                    this.dignity[i] = (ushort)(relations[i] + 1);
                }
                // Queried houses get full strength, so a lord placed in one earns the most in
                // WeighLord.
                this.houseStrength[this.house1] = 100;
                this.houseStrength[this.house2] = 100;
                this.houseStrength[this.house3] = 100;
                if (this.house1 != 0)
                {
                    this.houseCount++;
                }
                if (this.house2 != 0)
                {
                    this.houseCount++;
                }
                if (this.house3 != 0)
                {
                    this.houseCount++;
                }
                if (this.planet1 != 0)
                {
                    this.planetCount++;
                }
                if (this.planet2 != 0)
                {
                    this.planetCount++;
                }
                // Each case below leaves the house and planet shares summing to 50, and lagna,
                // lagna lord and moon take 20, 10 and 20. The total budget is therefore 100. With
                // no houses or planets queried, the fixed parts double to 40, 20 and 40 to keep
                // that total.
                if ((this.houseCount + this.planetCount) == 0)
                {
                    this.lagnaWeight = 40;
                    this.lagnaLordWeight = 20;
                    this.moonWeight = 40;
                }
                // Three houses and two planets match no case in the planetCount == 2 block, so
                // this split of 18, 8, 8, 8 and 8 is the one that stands.
                if ((this.houseCount + this.planetCount) == 5)
                {
                    this.houseWeight1 = 0x12;
                    this.houseWeight2 = 8;
                    this.houseWeight3 = 8;
                    this.planetWeight1 = 8;
                    this.planetWeight2 = 8;
                }
                if (this.planetCount == 2)
                {
                    if (this.houseCount == 2)
                    {
                        this.houseWeight1 = 20;
                        this.houseWeight2 = 10;
                        this.planetWeight1 = 10;
                        this.planetWeight2 = 10;
                    }
                    else if (this.houseCount == 1)
                    {
                        this.houseWeight1 = 0x19;
                        this.planetWeight1 = 15;
                        this.planetWeight2 = 10;
                    }
                    else if (this.houseCount == 0)
                    {
                        this.planetWeight1 = 30;
                        this.planetWeight2 = 20;
                    }
                }
                if (this.planetCount == 1)
                {
                    if (this.houseCount == 3)
                    {
                        this.houseWeight1 = 20;
                        this.houseWeight2 = 10;
                        this.houseWeight3 = 10;
                        this.planetWeight1 = 10;
                    }
                    else if (this.houseCount == 2)
                    {
                        this.houseWeight1 = 0x19;
                        this.houseWeight2 = 15;
                        this.planetWeight1 = 10;
                    }
                    else if (this.houseCount == 1)
                    {
                        this.houseWeight1 = 30;
                        this.planetWeight1 = 20;
                    }
                    else if (this.houseCount == 0)
                    {
                        this.planetWeight1 = 50;
                    }
                }
                if (this.planetCount == 0)
                {
                    if (this.houseCount == 3)
                    {
                        this.houseWeight1 = 0x19;
                        this.houseWeight2 = 15;
                        this.houseWeight3 = 10;
                    }
                    else if (this.houseCount == 2)
                    {
                        this.houseWeight1 = 30;
                        this.houseWeight2 = 20;
                    }
                    else if (this.houseCount == 1)
                    {
                        this.houseWeight1 = 50;
                    }
                }
                // Lagna must run before the others because it computes the lagna lord dignity
                // fields. WeighHouses and WeighPlanets consume houseCount and planetCount as
                // counters.
                this.WeighLagna();
                this.WeighMoon();
                this.WeighHouses();
                this.WeighPlanets();
                // The base index falls by 4 for each band of probHappen: 22 below 45, 18 below 60,
                // 14 below 75, and 10 otherwise.
                if (this.probHappen < 45.0)
                {
                    this.predictionIndex = 0x16;
                }
                else if (this.probHappen < 60.0)
                {
                    this.predictionIndex = 0x12;
                }
                else if (this.probHappen < 75.0)
                {
                    this.predictionIndex = 14;
                }
                else
                {
                    this.predictionIndex = 10;
                }
                // Rescales the timing total by 50 / lagnaWeight and adds a bonus from the lagna
                // degree within its sign, cut into nine segments of 3.333. Example: a lagna at
                // 47.5° gives 17.5, then segment 5, then signLords[5] = 4, then timeWeights[4] =
                // 25. A probTime of 15 with lagnaWeight 20 then becomes 37.5 + 25 = 62.5.
                this.probTime = ((this.probTime * 50.0) / ((double)this.lagnaWeight)) + this.timeWeights[this.signLords[(ushort)Astronomy.Modulo(Math.Floor((double)(Astronomy.Modulo(GlobalFunction.ActiveSet.PlanetDegree[0], 30.0) / 3.33333333)), 12.0)]];
                // Weaker timing adds up to 3 to the base, so the final index runs from 10 to 25.
                // Each probHappen band owns four consecutive values.
                if (this.probTime < 45.0)
                {
                    this.predictionIndex = (ushort)(this.predictionIndex + 3);
                }
                else if (this.probTime < 60.0)
                {
                    this.predictionIndex = (ushort)(this.predictionIndex + 2);
                }
                else if (this.probTime < 75.0)
                {
                    this.predictionIndex = (ushort)(this.predictionIndex + 1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks in aspecting each planet that aspects the sign of currentPoint. Every planet
        /// counts for the same sign and for a distance of 7, and planets 3, 5 and 7 get extra
        /// distances.
        /// </summary>
        private void FindAspects()
        {
            try
            {
                ushort sign;
                // House points map to a sign counted from the lagna. 13 gives the lagna sign, and
                // queried house h (point h + 12) gives signs[0] + h - 1. For example, lagna sign 3
                // and house 4 give point 16 and sign 6.
                if (this.currentPoint > 12)
                {
                    sign = (ushort)Astronomy.Modulo((double)((this.signs[0] + this.currentPoint) - 13), 12.0);
                }
                else
                {
                    sign = this.signs[this.currentPoint];
                }
                // Cleared first because the loop below only ever sets entries to 1.
                for (ushort planet = 1; planet <= 9; planet++)
                {
                    this.aspecting[planet] = 0;
                }
                for (ushort planet = 1; planet <= 9; planet++)
                {
                    ushort distance;
                    // A planet never aspects itself. House points are never 1 to 9, so no planet
                    // is skipped for them.
                    if (planet == this.currentPoint)
                    {
                        continue;
                    }
                    if (sign == this.signs[planet])
                    {
                        this.aspecting[planet] = 1;
                    }
                    // Counts inclusively from the planet's sign to the target sign. A planet in
                    // sign 0 and a target in sign 6 give 7.
                    distance = (ushort)(Astronomy.Modulo((double)(sign - this.signs[planet]), 12.0) + 1.0);
                    if (distance == 7)
                    {
                        this.aspecting[planet] = 1;
                    }
                    // Only planets 3, 5 and 7 have these extra distances. Planet 3 skips the
                    // planet 7 check through continue, and planet 5 does too.
                    if (planet == 3)
                    {
                        if ((distance == 4) || (distance == 8))
                        {
                            this.aspecting[planet] = 1;
                        }
                        continue;
                    }
                    if (planet == 5)
                    {
                        if ((distance == 5) || (distance == 9))
                        {
                            this.aspecting[planet] = 1;
                        }
                        continue;
                    }
                    if (planet == 7)
                    {
                        if ((distance == 3) || (distance == 10))
                        {
                            this.aspecting[planet] = 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scores the lagna in four slots: degree and sign class go to weights[0], aspects on the
        /// lagna to weights[1], the lagna lord's placement to weights[2], and aspects on that lord
        /// to weights[3]. It also fills lagnaDetails and both lagna aspect lists.
        /// </summary>
        private void WeighLagna()
        {
            try
            {
                ushort signType = 0;
                this.currentPoint = 13;
                this.FindAspects();
                this.CollectAspects(this.lagnaAspects);
                // Integer division: a lagnaWeight of 20 gives 10, and 40 gives 20.
                this.partWeight = (double)(this.lagnaWeight / 2);
                double degree = Astronomy.Modulo(GlobalFunction.ActiveSet.PlanetDegree[0], 30.0);
                if (degree > 15.0)
                {
                    degree = 30.0 - degree;
                }
                // The degree is folded around mid-sign, so it scales from 0 at 0° or 30° up to
                // partWeight / 2 at 15°. For example, 20° folds to 10°, which with partWeight 10
                // gives 3.333.
                this.weight = ((this.partWeight / 2.0) / 15.0) * degree;
                // The three sign groups cover all twelve signs, so exactly one adds its bonus.
                // Signs 1, 4, 7 and 10 and signs 0, 3, 6 and 9 add partWeight / 2, and signs 2, 5,
                // 8 and 11 add partWeight / 4. In the example, sign 1 brings 3.333 up to 8.333.
                if (((this.signs[0] == 1) || (this.signs[0] == 4)) || ((this.signs[0] == 7) || (this.signs[0] == 10)))
                {
                    this.weight += this.partWeight / 2.0;
                    signType = 0;
                }
                if (((this.signs[0] == 0) || (this.signs[0] == 3)) || ((this.signs[0] == 6) || (this.signs[0] == 9)))
                {
                    this.weight += this.partWeight / 2.0;
                    signType = 1;
                }
                if (((this.signs[0] == 2) || (this.signs[0] == 5)) || ((this.signs[0] == 8) || (this.signs[0] == 11)))
                {
                    this.weight += this.partWeight / 4.0;
                    signType = 2;
                }
                // Only this placement score feeds probTime. The aspect and lord scores below count
                // toward probHappen alone.
                this.probHappen += this.weight;
                this.weights[0] = this.weight;
                this.probTime += this.weight;
                this.partWeight = (double)(this.lagnaWeight / 2);
                // Uses the aspecting array that FindAspects filled for point 13 above, and adds
                // its result to probHappen here because WeighAspects does not add to the total.
                this.WeighAspects();
                this.weights[1] = this.weight;
                this.probHappen += this.weight;
                // WeighLord and WeighLordAspects add to probHappen themselves. They read allotted
                // and currentPoint, so both are set first.
                this.currentPoint = this.lagnaLord;
                this.allotted = this.lagnaLordWeight;
                this.WeighLord();
                this.weights[2] = this.weight;
                this.WeighLordAspects();
                this.weights[3] = this.weight;
                // Runs after WeighLordAspects, whose FindAspects call leaves aspecting describing
                // the lagna lord rather than the lagna.
                this.CollectAspects(this.lagnaLordAspects);
                this.lagnaDetails[0] = this.signs[0];
                // Whole degrees within the sign, 0 to 29.
                this.lagnaDetails[1] = (ushort)Math.Floor(Astronomy.Modulo(GlobalFunction.ActiveSet.PlanetDegree[0], 30.0));
                this.lagnaDetails[2] = signType;
                this.lagnaDetails[3] = this.lordHouse;
                this.lagnaDetails[4] = this.lordDignity;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scores the moon (index 2) in three slots: a nakshatra class share to weights[4], its
        /// placement through WeighLord to weights[5], and aspects on it to weights[6]. It records
        /// the class, the quarter within the nakshatra and the moon's house and dignity in
        /// moonDetails.
        /// </summary>
        private void WeighMoon()
        {
            try
            {
                this.partWeight = (double)(this.moonWeight / 2);
                ushort nakshatra = this.nakshatras[2];
                ushort nakshatraType;
                // The nakshatra number mod 4, with a few listed exceptions, picks the share.
                // Remainder 3, plus 22 and 26 but not 23, takes the full partWeight. Remainder 0,
                // plus 23 but not 24, takes 7/10. Remainder 1 other than 21 takes 3/10, and the
                // rest take 0. For example, nakshatra 7 with partWeight 10 gives 10.
                if (((Astronomy.Modulo((double)nakshatra, 4.0) == 3.0) && (nakshatra != 0x17)) || ((nakshatra == 0x1a) || (nakshatra == 0x16)))
                {
                    nakshatraType = 5;
                    this.weight = this.partWeight;
                }
                else if (((Astronomy.Modulo((double)nakshatra, 4.0) == 0.0) && (nakshatra != 0x18)) || (nakshatra == 0x17))
                {
                    nakshatraType = 6;
                    this.weight = (this.partWeight * 7.0) / 10.0;
                }
                else if ((Astronomy.Modulo((double)nakshatra, 4.0) == 1.0) && (nakshatra != 0x15))
                {
                    nakshatraType = 7;
                    this.weight = (this.partWeight * 3.0) / 10.0;
                }
                else
                {
                    nakshatraType = 8;
                    this.weight = 0.0;
                }
                this.probHappen += this.weight;
                this.probTime += this.weight;
                this.weights[4] = this.weight;
                this.currentPoint = 2;
                this.allotted = (double)(this.moonWeight / 2);
                this.WeighLord();
                this.weights[5] = this.weight;
                this.WeighLordAspects();
                this.weights[6] = this.weight;
                this.CollectAspects(this.moonAspects);
                this.moonDetails[0] = this.nakshatras[2];
                // Each nakshatra spans 40/3°, so the offset into it times 3/10 yields a quarter
                // from 1 to 4. For example, degree 30 in nakshatra 2 leaves 3.333, which times 0.3
                // is 1, so floor plus 1 gives 2.
                this.moonDetails[1] = (ushort)(Math.Floor((GlobalFunction.ActiveSet.PlanetDegree[2] - (this.nakshatras[2] * 40.0 / 3.0)) * 3.0 / 10.0) + 1.0);
                this.moonDetails[2] = nakshatraType;
                this.moonDetails[3] = this.lordHouse;
                this.moonDetails[4] = this.lordDignity;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Weighs the queried houses in order 1, 2, 3, using houseCount as a countdown. A house is
        /// reached only if every earlier house was present, so present houses must fill the leading
        /// slots.
        /// </summary>
        private void WeighHouses()
        {
            try
            {
                if (this.houseCount != 0)
                {
                    this.currentHouse = this.house1;
                    this.houseCount = (ushort)(this.houseCount - 1);
                    this.allotted = this.houseWeight1;
                    this.currentHouseLord = this.houseLord1;
                    this.WeighHouse();
                    if (this.houseCount != 0)
                    {
                        this.currentHouse = this.house2;
                        this.houseCount = (ushort)(this.houseCount - 1);
                        this.allotted = this.houseWeight2;
                        this.currentHouseLord = this.houseLord2;
                        this.WeighHouse();
                        if (this.houseCount != 0)
                        {
                            this.currentHouse = this.house3;
                            this.houseCount = (ushort)(this.houseCount - 1);
                            this.allotted = this.houseWeight3;
                            this.currentHouseLord = this.houseLord3;
                            this.WeighHouse();
                            // The marker 9 goes into slot 0 of all three detail arrays only when
                            // three houses were weighed.
                            this.house1Details[0] = 9;
                            this.house2Details[0] = 9;
                            this.house3Details[0] = 9;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Weighs planet one, then planet two if two were queried. Each uses its own share from the
        /// split chosen in Calculate.
        /// </summary>
        private void WeighPlanets()
        {
            try
            {
                if (this.planetCount != 0)
                {
                    this.currentPlanet = this.planet1;
                    this.allotted = this.planetWeight1;
                    this.planetCount = (ushort)(this.planetCount - 1);
                    this.WeighPlanet();
                    if (this.planetCount != 0)
                    {
                        this.currentPlanet = this.planet2;
                        this.allotted = this.planetWeight2;
                        this.WeighPlanet();
                        // Slot 0 of both planet detail arrays gets 9 only when both planets were
                        // weighed.
                        this.planet1Details[0] = 9;
                        this.planet2Details[0] = 9;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scores the placement of point currentPoint out of allotted / 2. A retrograde point takes
        /// the whole share. Otherwise house strength gives up to half of it and dignity up to the
        /// other half. Sets lordHouse and lordDignity for the caller and adds the result to
        /// probHappen.
        /// </summary>
        private void WeighLord()
        {
            try
            {
                this.partWeight = this.allotted / 2.0;
                this.weight = 0.0;
                // ActiveSet.Retro is read at the point index, so currentPoint must be a planet
                // index 1 to 9 here.
                if (GlobalFunction.ActiveSet.Retro[this.currentPoint] > 0)
                {
                    this.weight = this.partWeight;
                }
                this.lordHouse = this.housePositions[this.currentPoint];
                // A point in its own sign is reported with dignity 4, but the weighting below
                // still reads dignity[].
                if (this.signLords[this.signs[this.currentPoint]] == this.currentPoint)
                {
                    this.lordDignity = 4;
                }
                else
                {
                    this.lordDignity = this.dignity[this.currentPoint];
                }
                // When partWeight is 0 the retrograde test and this test both see 0, so the score
                // stays 0.
                if (this.weight != this.partWeight)
                {
                    // Example: allotted 10 gives partWeight 5. House strength 75 then gives 5 × 75
                    // / 200 = 1.875, and dignity 3 adds (8-3) × 5 / 16 = 1.5625, for 3.4375. A
                    // dignity below 2 would add 2.5 instead.
                    this.weight = (this.partWeight * this.houseStrength[this.housePositions[this.currentPoint]]) / 200.0;
                    if (this.dignity[this.currentPoint] < 2)
                    {
                        this.weight += this.partWeight / 2.0;
                    }
                    else
                    {
                        this.weight += ((8 - this.dignity[this.currentPoint]) * this.partWeight) / 16.0;
                    }
                }
                this.probHappen += this.weight;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scores aspects on currentPoint out of allotted / 2, with the whole share if it is
        /// retrograde, and adds the result to probHappen. Its FindAspects call leaves aspecting
        /// describing currentPoint for the caller.
        /// </summary>
        private void WeighLordAspects()
        {
            try
            {
                this.FindAspects();
                this.partWeight = this.allotted / 2.0;
                this.weight = 0.0;
                if (GlobalFunction.ActiveSet.Retro[this.currentPoint] > 0)
                {
                    this.weight = this.partWeight;
                }
                if (this.weight != this.partWeight)
                {
                    this.WeighAspects();
                }
                // Unlike WeighAspects, this adds its own result to probHappen, so callers only
                // copy weight.
                this.probHappen += this.weight;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Turns the current aspecting array into a score of at most partWeight. Each aspecting
        /// planet rates 10 if its dignity is below 2, otherwise 7 minus its Teva relation, and the
        /// strongest rating wins. It neither calls FindAspects nor adds to probHappen.
        /// </summary>
        private void WeighAspects()
        {
            try
            {
                ushort[] strengths = new ushort[10];
                byte[] relations = new byte[10];
                Teva teva = new Teva();
                teva.CalculateRelations(ref relations, GlobalFunction.ActiveSet.Rasi);
                for (ushort planet = 1; planet <= 9; planet++)
                {
                    // Planets that do not aspect keep rating 0, so with no aspects the score is 0.
                    if (this.aspecting[planet] != 0)
                    {
                        if (this.dignity[planet] < 2)
                        {
                            strengths[planet] = 10;
                        }
                        else
                        {
                            strengths[planet] = (ushort)(7 - relations[planet]);
                        }
                    }
                }
                this.weight = 0.0;
                for (ushort planet = 1; planet <= 9; planet++)
                {
                    if (this.weight < strengths[planet])
                    {
                        this.weight = strengths[planet];
                    }
                }
                // The best rating is scaled so that 10 earns the full partWeight. For example, a
                // best of 5 with partWeight 10 gives 5.
                this.weight *= this.partWeight / 10.0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Splits a house's allotted share into a third for cross-aspects, a third for aspects on
        /// the house, a sixth for its lord's placement and a sixth for aspects on that lord. For
        /// example, 30 splits as 10, 10, 5 and 5. Scores go to the weights slots of whichever
        /// queried house matches currentHouse first.
        /// </summary>
        private void WeighHouse()
        {
            try
            {
                // The five cross-aspect checks below add partWeight/4, /8, /4, /4 and /8, so
                // together they can reach exactly partWeight.
                this.partWeight = this.allotted / 3.0;
                this.weight = 0.0;
                // Point h + 12 is the house itself, as FindAspects maps it.
                this.currentPoint = (ushort)(this.currentHouse + 12);
                this.FindAspects();
                if (this.currentHouse == this.house1)
                {
                    this.CollectAspects(this.house1Aspects);
                }
                else if (this.currentHouse == this.house2)
                {
                    this.CollectAspects(this.house2Aspects);
                }
                else if (this.currentHouse == this.house3)
                {
                    this.CollectAspects(this.house3Aspects);
                }
                // currentHouseLord and lagnaLord are values 1 to 7, so they index aspecting as
                // planet indexes.
                if (this.aspecting[this.currentHouseLord] == 1)
                {
                    this.weight += this.partWeight / 4.0;
                }
                if (this.aspecting[2] == 1)
                {
                    this.weight += this.partWeight / 8.0;
                }
                if (this.aspecting[this.lagnaLord] == 1)
                {
                    this.weight += this.partWeight / 4.0;
                }
                // Point 13 is the lagna: this checks whether the house lord aspects it.
                this.currentPoint = 13;
                this.FindAspects();
                if (this.aspecting[this.currentHouseLord] == 1)
                {
                    this.weight += this.partWeight / 4.0;
                }
                // This checks whether the moon aspects the house lord.
                this.currentPoint = this.currentHouseLord;
                this.FindAspects();
                if (this.aspecting[2] == 1)
                {
                    this.weight += this.partWeight / 8.0;
                }
                // The two CollectAspects and scoring steps match currentHouse against house1
                // first. If two queried houses share a number, both passes write the house1 slots.
                this.probHappen += this.weight;
                if (this.currentHouse == this.house1)
                {
                    this.weights[7] = this.weight;
                }
                else if (this.currentHouse == this.house2)
                {
                    this.weights[11] = this.weight;
                }
                else if (this.currentHouse == this.house3)
                {
                    this.weights[15] = this.weight;
                }
                // Recomputes the aspects on the house itself, because the checks above left
                // aspecting describing the house lord.
                this.currentPoint = (ushort)(this.currentHouse + 12);
                this.FindAspects();
                this.WeighAspects();
                if (this.currentHouse == this.house1)
                {
                    this.weights[8] = this.weight;
                }
                else if (this.currentHouse == this.house2)
                {
                    this.weights[12] = this.weight;
                }
                else if (this.currentHouse == this.house3)
                {
                    this.weights[0x10] = this.weight;
                }
                this.probHappen += this.weight;
                this.currentPoint = this.currentHouseLord;
                // WeighLord halves allotted again, so the lord's placement and its aspects each
                // get a sixth of the house share.
                this.allotted /= 3.0;
                this.WeighLord();
                if (this.currentHouse == this.house1)
                {
                    this.house1Details[1] = this.lordHouse;
                    this.house1Details[2] = this.lordDignity;
                    this.weights[9] = this.weight;
                }
                else if (this.currentHouse == this.house2)
                {
                    this.house2Details[1] = this.lordHouse;
                    this.house2Details[2] = this.lordDignity;
                    this.weights[13] = this.weight;
                }
                else if (this.currentHouse == this.house3)
                {
                    this.house3Details[1] = this.lordHouse;
                    this.house3Details[2] = this.lordDignity;
                    this.weights[0x11] = this.weight;
                }
                // WeighLordAspects reuses allotted and currentPoint as WeighLord left them.
                this.WeighLordAspects();
                if (this.currentHouse == this.house1)
                {
                    this.weights[10] = this.weight;
                }
                else if (this.currentHouse == this.house2)
                {
                    this.weights[14] = this.weight;
                }
                else if (this.currentHouse == this.house3)
                {
                    this.weights[0x12] = this.weight;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scores a queried planet out of allotted / 2: up to half for placement in the lagna house
        /// or a queried house plus aspects from the lagna lord and the moon, then a quarter each
        /// for its placement and for aspects on it.
        /// </summary>
        private void WeighPlanet()
        {
            try
            {
                // For example, allotted 20 gives 10 here. Placement can add 5 and each aspect 2.5,
                // and the last two steps get 5 each.
                this.partWeight = this.allotted / 2.0;
                this.weight = 0.0;
                // Unused house slots are 0 and housePositions starts at 1, so a zero slot never
                // matches.
                if ((this.housePositions[this.currentPlanet] == 1) || (this.housePositions[this.currentPlanet] == this.house1) || (this.housePositions[this.currentPlanet] == this.house2) || (this.housePositions[this.currentPlanet] == this.house3))
                {
                    this.weight += this.partWeight / 2.0;
                }
                this.currentPoint = this.currentPlanet;
                this.FindAspects();
                if (this.currentPlanet == this.planet1)
                {
                    this.CollectAspects(this.planet1Aspects);
                }
                else if (this.currentPlanet == this.planet2)
                {
                    this.CollectAspects(this.planet2Aspects);
                }
                // FindAspects ran for the planet, so these entries show whether the lagna lord or
                // index 2 aspects it.
                if (this.aspecting[this.lagnaLord] == 1)
                {
                    this.weight += this.partWeight / 4.0;
                }
                if (this.aspecting[2] == 1)
                {
                    this.weight += this.partWeight / 4.0;
                }
                this.probHappen += this.weight;
                if (this.currentPlanet == this.planet1)
                {
                    this.weights[0x13] = this.weight;
                }
                else if (this.currentPlanet == this.planet2)
                {
                    this.weights[0x16] = this.weight;
                }
                this.currentPoint = this.currentPlanet;
                // Passing partWeight makes WeighLord and WeighLordAspects each work on a quarter
                // of the planet's original share.
                this.allotted = this.partWeight;
                this.WeighLord();
                if (this.currentPlanet == this.planet1)
                {
                    this.planet1Details[1] = this.lordHouse;
                    this.planet1Details[2] = this.lordDignity;
                    this.weights[20] = this.weight;
                }
                else if (this.currentPlanet == this.planet2)
                {
                    this.planet2Details[1] = this.lordHouse;
                    this.planet2Details[2] = this.lordDignity;
                    this.weights[0x17] = this.weight;
                }
                this.WeighLordAspects();
                if (this.currentPlanet == this.planet1)
                {
                    this.weights[0x15] = this.weight;
                }
                else if (this.currentPlanet == this.planet2)
                {
                    this.weights[0x18] = this.weight;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the indexes of aspecting planets into target from slot 0 onward. Entries past the
        /// last written one keep their earlier values.
        /// </summary>
        private void CollectAspects(ushort[] target)
        {
            try
            {
                ushort planet;
                ushort count = 0;
                for (planet = 1; planet <= 9; planet++)
                {
                    if (this.aspecting[planet] == 1)
                    {
                        // At most nine planets can match, which fits the nine-slot targets.
                        target[count] = planet;
                        count = (ushort)(count + 1);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the language, runs Calculate and fetches the prediction text. The outputs are
        /// assigned after the try block, so they are set even when something throws, with an empty
        /// prediction in that case.
        /// </summary>
        public void CallHorarySummary(out double pProbHappen, out double pProbTime, out string pPrediction, byte langCode)
        {
            string prediction = string.Empty;
            try
            {
                GlobalFunction.SetLanguage(langCode);
                this.Calculate();
                // predictionIndex 10 to 25 maps to message number 1 to 16 within the message group
                // named by the decoded key.
                prediction = GlobalFunction.Messages.GetMessage(StringDecoder.Decode(0x496824b8), (ushort)(((this.predictionIndex - 10) + 1)), 0, 0, 0, 0, 0, 0, 0, 0);
            }
            catch (Exception)
            {
            }
            // A failed run still returns the totals accumulated before the failure.
            pProbHappen = this.probHappen;
            pProbTime = this.probTime;
            pPrediction = prediction;
        }

        /// <summary>
        /// Runs the same calculation as CallHorarySummary and also hands out every component score
        /// and detail array.
        /// </summary>
        public void CallHoraryDetailed(out double pProbHappen, out double pProbTime, out double[] pWeight, out ushort[] pLagnaa, out ushort[] pLagnaAsp, out ushort[] pLagnaWAsp, out ushort[] pMoon, out ushort[] pH1, out ushort[] pH2, out ushort[] pH3, out ushort[] pH4, out ushort[] pH5, out ushort[] pH6, out ushort[] pH7, out ushort[] pH8, out ushort[] pH9, out ushort[] pP1, out ushort[] pP2, out ushort[] pP3, out ushort[] pP4, out string pPrediction, byte langCode)
        {
            string prediction = string.Empty;
            try
            {
                GlobalFunction.SetLanguage(langCode);
                this.Calculate();
                prediction = string.Empty;
                prediction = GlobalFunction.Messages.GetMessage(StringDecoder.Decode(0x496824b8), (ushort)(((this.predictionIndex - 10) + 1)), 0, 0, 0, 0, 0, 0, 0, 0);
            }
            catch (Exception)
            {
            }
            pPrediction = prediction;
            pProbHappen = this.probHappen;
            pProbTime = this.probTime;
            // These are the instance's own arrays, not copies, so a later Calculate on the same
            // object changes what the caller holds.
            pWeight = this.weights;
            pLagnaa = this.lagnaDetails;
            pLagnaAsp = this.lagnaAspects;
            pLagnaWAsp = this.lagnaLordAspects;
            pMoon = this.moonDetails;
            pH1 = this.house1Details;
            pH2 = this.house1Aspects;
            pH3 = this.house1Extra;
            pH4 = this.house2Details;
            pH5 = this.house2Aspects;
            pH6 = this.house2Extra;
            pH7 = this.house3Details;
            pH8 = this.house3Aspects;
            pH9 = this.house3Extra;
            pP1 = this.planet1Details;
            pP2 = this.planet1Aspects;
            pP3 = this.planet2Details;
            pP4 = this.planet2Aspects;
        }
    }
}
