/*
 * Derives several tables for planets and chart points from the shared chart in
 * GlobalFunction.ActiveSet: a ranking of planets 1 to 7, three state tables, ray counts and
 * strength percents, six derived points, and thirteen upagraha slots with sign and match flags.
 * The methods take no inputs as parameters; they read ActiveSet and return their results through
 * out arrays. Each public method allocates its arrays before a try block whose catch swallows any
 * exception, so a failure yields arrays filled only up to that point. The upagraha methods also
 * write shared state: ActiveSet.OptSunRise, GlobalFunction.Lmt and the GlobalFunction.PlanetData
 * time, which they move to each computed moment and set back to the birth time at the end.
 * GetSudarshanChartArray runs the four-output CallUpagrahaCalc and turns its sign indexes into
 * 1-based numbers, and CallRashmiCalc runs the shadbala calculation first when ShadbalaCalcFlag is
 * unset.
 */
using System;

namespace DallaRa
{
	public class Jamini
	{
		public Jamini()
		{
		}

		/// <summary>
		/// Ranks planets 1 to 7 by their yw-reduced PlanetDegree value, largest first, and stores
		/// each rank at the planet's own index, so pKaraka[p] is the rank of planet p, not the
		/// planet that holds rank p. Index 0 stays 0 and indexes 8 and 9 are set to 8 and 9.
		/// </summary>
		public void CallKarakCalc(out short[] pKaraka)
		{
			pKaraka = new short[10];
			try
			{
				double[] degrees = new double[8];
				double maxDegree;
				sbyte index = (sbyte) 1;
				for (; index <= 7; index++)
				{
					// degrees has 8 slots so planets 1 to 7 index it directly; slot 0 is unused.
					degrees[(int)index] = Astronomy.yw((double)GlobalFunction.ActiveSet.PlanetDegree[(int)index], 30d);
				}
				index = (sbyte) 1;
				for (; index <= 7; index++)
				{
					// Each pass is one selection step. The search starts from planet 1's current
					// value and replaces it only on a strictly larger value, so on a tie the
					// lower-numbered planet takes the earlier rank.
					maxDegree = degrees[1];
					sbyte planet;
					sbyte karakaPlanet = (sbyte) 1;
					for (planet = (sbyte) 2; planet <= 7; planet++)
					{
						if (degrees[(int)planet] > maxDegree)
						{
							karakaPlanet = planet;
							maxDegree = degrees[(int)planet];
						}
					}
					pKaraka[(int)karakaPlanet] = (short) index;
					// Setting the winner to -1 takes it out of later passes; without this the same
					// planet would win all seven ranks. Example: values 12, 25 and 5 for planets
					// 1, 2 and 3 put planet 2 before planet 1 and planet 1 before planet 3.
					degrees[(int)karakaPlanet] = -1.0;
				}
				pKaraka[8] = 8;
				pKaraka[9] = 9;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fills three 10-slot tables for planets 1 to 9, leaving slot 0 unused. pBaladi comes from
		/// the degree within the sign and the parity of the Rasi number, pDeeptadi from combustion,
		/// placement codes or house position, and pSayanadi from nakshatra, ghati and the Rasi[0]
		/// number.
		/// </summary>
		public void CallAvasthaCalc(out sbyte[] pBaladi, out sbyte[] pDeeptadi, out sbyte[] pSayanadi)
		{
			pBaladi = new sbyte[10];
			pDeeptadi = new sbyte[10];
			pSayanadi = new sbyte[10];
			try
			{
				byte[] relations = new byte[10];
				double[] degrees = new double[10];
				Teva teva = new Teva();
				sbyte state;
				sbyte value;
				double ghati;
				sbyte part;
				sbyte moonNakshatra;
				sbyte lagnaRasi;
				sbyte planet = (sbyte) 1;
				for (; planet <= 9; planet++)
				{
					degrees[(int)planet] = Astronomy.yw((double)GlobalFunction.ActiveSet.PlanetDegree[(int)planet], 30d);
				}
				planet = 1;
				for (; planet <= 9; planet++)
				{
					// The degree value is split into 6-degree steps, so 13.5 gives 2 and 25 gives
					// 4. When the Rasi number is even the order is reversed, so 25 in an even sign
					// gives 4 - 4 = 0.
					state = (sbyte) Math.Floor(degrees[(int)planet] / 6d);
					value = (sbyte) (GlobalFunction.ActiveSet.Rasi[(int)planet] % 2);
					if (value == 0)
					{
						state = (sbyte) (4 - state);
					}
					pBaladi[(int)planet] = state;
				}
				// CalcPlacement fills relations by ref from the Rasi array. It must run before the
				// loop below, whose relation codes are read from it.
				teva.CalcPlacement(ref relations, GlobalFunction.ActiveSet.Rasi);
				planet = (sbyte) 1;
				for (; planet <= 9; planet++)
				{
					state = 0;
					// Combust above 0 is tested first, so it overrides any relation code. Codes 1,
					// 2 or 3, 4, 6 and 7 map to fixed states, and any other code (0 or 5, for
					// example) falls through to the position test against Rasi[0].
					if (GlobalFunction.ActiveSet.Combust[(int)planet] > 0)
					{
						state = (sbyte) 8;
					}
					else if (relations[(int)planet] == 1)
					{
						state = 0;
					}
					else if (relations[(int)planet] == 3 || relations[(int)planet] == 2)
					{
						state = (sbyte) 1;
					}
					else if (relations[(int)planet] == 4)
					{
						state = (sbyte) 2;
					}
					else if (relations[(int)planet] == 6)
					{
						state = 7;
					}
					else if (relations[(int)planet] == 7)
					{
						state = 6;
					}
					else
					{
						// value is yw of the sign difference from Rasi[0], plus 1. Values 1, 8, 10
						// and 11 give 5; 2, 7, 9 and 12 give 3; every other value gives 4.
						value = (sbyte) (Astronomy.yw((double)(GlobalFunction.ActiveSet.Rasi[(int)planet] - GlobalFunction.ActiveSet.Rasi[0]), 12d) + 1.0);
						if (value == 1 || value == 8 || value == 10 || value == 11)
						{
							state = (sbyte) 5;
						}
						else if (value == 2 || value == 7 || value == 9 || value == 12)
						{
							state = (sbyte) 3;
						}
						else
						{
							state = (sbyte) 4;
						}
					}
					pDeeptadi[(int)planet] = state;
				}
				Astronomy astronomy = new Astronomy();
				// These inputs are shared by all nine planets: the nakshatra stored at index 2,
				// the ghati count for the birth date and time, and the sign number in Rasi[0].
				moonNakshatra = (sbyte) GlobalFunction.ActiveSet.Nakshatra[2];
				ghati = (double) astronomy.TimeToGhati(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
				lagnaRasi = (sbyte) GlobalFunction.ActiveSet.Rasi[0];
				planet = (sbyte) 1;
				for (; planet <= 9; planet++)
				{
					state = (sbyte) GlobalFunction.ActiveSet.Nakshatra[(int)planet];
					value = (sbyte) planet;
					// part counts 3.333333-wide steps starting from 1; a degree value of 7 gives
					// floor(2.1 + 1) = 3.
					part = (sbyte) Math.Floor(degrees[(int)planet] / 3.333333d + 1.0);
					// Example: nakshatra 5, planet 3, part 3, moon nakshatra 10, ghati 12.5 and
					// Rasi[0] 4 give 45 + 10 + 12.5 + 4 - 1 = 70.5 before yw. Any fraction left
					// after yw is dropped by the cast to sbyte.
					state = (sbyte) Astronomy.yw((double)((int)state * (int)value * (int)part + (int)moonNakshatra + ghati + (double)lagnaRasi - 1.0), 12d);
					pSayanadi[(int)planet] = state;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// pKIRAN holds ray figures for planets 1 to 7, with 8 and 9 set to 0. pISTR holds a
		/// percent-style figure for planets 1 to 9 that blends the shadbala strength with the
		/// planet's position inside its bhava.
		/// </summary>
		public void CallRashmiCalc(out float[] pKIRAN, out float[] pISTR)
		{
			pKIRAN = new float[10];
			pISTR = new float[10];
			try
			{
				Teva teva = new Teva();
				Astronomy astronomy = new Astronomy();
				House_KP house = new House_KP();
				// multipliers is indexed by the dignity code worked out below. A code above 8
				// throws, and the catch then ends the whole method with later entries left at 0.
				float[] multipliers = new float[9]
					{
						0f,
						3f,
						2f,
						1.5f,
						1.333333f,
						1.2f,
						1f,
						0.5f,
						0.4f
					};
				// deepExaltation and maxRays are indexed by planet number. Only entries 1 to 7 are
				// read.
				int[] deepExaltation = new int[10]
					{
						0,
						10,
						33,
						298,
						165,
						95,
						357,
						200,
						75,
						255
					};
				byte[] maxRays = new byte[8] {0, 10, 9, 5, 5, 7, 8, 5};
				byte planet;
				byte index;
				byte nextHouse;
				byte[] rasiIndex = new byte[13];
				byte[] dignity = new byte[8];
				double[] strengths = new double[7];
				double[] bhavaPercent = new double[10];
				double distance;
				double fromStart;
				double toEnd;
				byte[] relations = new byte[10];
				teva.CalcPlacement(ref relations, GlobalFunction.ActiveSet.Rasi);
				// Shadbala is calculated here when ShadbalaCalcFlag is false, before SHAD row 19
				// is copied into strengths below.
				if (!GlobalFunction.ActiveSet.ShadbalaCalcFlag)
				{
					astronomy.CalcShadbala();
				}
				// Runs on cusps 1 and 10 before house.bhavaStart and house.bhavaMiddle are read at
				// indexes 1 to 12 below.
				house.CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);
				index = 0;
				for (; index < 7; index++)
				{
					// strengths is 0-based, so strengths[p - 1] holds SHAD[19][p] for planet p.
					strengths[(int)index] = GlobalFunction.ActiveSet.SHAD[19][(int)((byte)((int)index + 1))];
				}
				planet = 0;
				for (; planet <= 12; planet++)
				{
					rasiIndex[(int)planet] = (byte) (GlobalFunction.ActiveSet.Rasi[(int)planet] - 1);
				}
				planet = 1;
				for (; (int)planet <= 7; planet++)
				{
					// Relation codes 0 to 3 are used as the dignity directly. Other codes use 6
					// minus the FriendTemporary entry for the planet, taken from the row that
					// RLord returns for the planet's sign (rasiIndex + 1 is the Rasi number
					// again).
					if (relations[(int)planet] <= (byte) 3)
					{
						dignity[(int)planet] = relations[(int)planet];
					}
					else
					{
						dignity[(int)planet] = (byte) (6 - GlobalFunction.ActiveSet.FriendTemporary[(int)Astronomy.RLord((byte) ((int)rasiIndex[(int)planet] + 1))][(int)planet]);
					}
				}
				planet = 1;
				for (; planet <= 7; planet++)
				{
					// The yw-reduced gap to the deepExaltation entry is folded, so a value above
					// 180 becomes 360 minus it. Rays then fall linearly from maxRays at 0 to
					// nothing at 180. Example: a folded distance of 90 for planet 1 gives 10 * 90
					// / 180 = 5, and dignity 1 (multiplier 3) raises it to 15.
					distance = Astronomy.yw((double)(GlobalFunction.ActiveSet.PlanetDegree[(int)planet] - deepExaltation[(int)planet]), 360d);
					if (distance > 180.0)
					{
						distance = 360.0 - distance;
					}
					pKIRAN[(int)planet] = (float) ((double) maxRays[(int)planet] * (180.0 - distance) / 180.0);
					// Planets 6 and 7 are scaled by dignity with no combust test. The other
					// planets drop to 0 when Combust is positive.
					if (planet != (byte) 7 && planet != (byte) 6)
					{
						if (GlobalFunction.ActiveSet.Combust[(int)planet] <= 0)
						{
							pKIRAN[(int)planet] = multipliers[(int)dignity[(int)planet]] * pKIRAN[(int)planet];
						}
						else
						{
							pKIRAN[(int)planet] = 0f;
						}
					}
					else
					{
						pKIRAN[(int)planet] = multipliers[(int)dignity[(int)planet]] * pKIRAN[(int)planet];
					}
				}
				pKIRAN[8] = 0f;
				pKIRAN[9] = 0f;
				planet = 1;
				// For each planet the twelve houses are scanned for the first half-house that
				// holds it, with both distances at most 30. From bhavaStart to bhavaMiddle the
				// percent rises with fromStart. From bhavaMiddle to the next bhavaStart it is
				// toEnd as a percent of that span, so it falls toward the next start. A planet
				// that fits no half keeps 0.
				for (; planet <= 9; planet++)
				{
					index = 0;
					for (; (int)index <= 11; index++)
					{
						fromStart = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)planet] - house.bhavaStart[(int)((byte)((int)index + 1))], 360d);
						toEnd = Astronomy.yw(house.bhavaMiddle[(int)((byte)((int)index + 1))] - GlobalFunction.ActiveSet.PlanetDegree[(int)planet], 360d);
						if (fromStart <= 30.0 && toEnd <= 30.0)
						{
							// Example: fromStart 10 over a span of 20 gives floor(1000 / 20) = 50.
							bhavaPercent[(int)planet] = (double) Math.Floor(fromStart * 100.0 / Astronomy.yw(house.bhavaMiddle[(int)((byte)((int)index + 1))] - house.bhavaStart[(int)((byte)((int)index + 1))], 360d));
							break;
						}
						fromStart = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)planet] - house.bhavaMiddle[(int)((byte)((int)index + 1))], 360d);
						// The second half of a house is tested only when nextHouse is below 12.
						nextHouse = (byte) Astronomy.yw((double)index + 1.0, 12d);
						if (nextHouse < (byte) 12)
						{
							toEnd = Astronomy.yw(house.bhavaStart[(int)((byte)((int)nextHouse + 1))] - GlobalFunction.ActiveSet.PlanetDegree[(int)planet], 360d);
							if (fromStart <= 30.0 && toEnd <= 30.0)
							{
								bhavaPercent[(int)planet] = (double) Math.Floor(toEnd * 100.0 / Astronomy.yw(house.bhavaStart[(int)((byte)((int)nextHouse + 1))] - house.bhavaMiddle[(int)((byte)((int)index + 1))], 360d));
								break;
							}
						}
					}
				}
				planet = 1;
				for (; planet <= 9; planet++)
				{
					if (planet <= (byte) 7)
					{
						// The strength is rescaled from 4 upward at 6 per 100 and then averaged
						// with the bhava percent. Example: a strength of 7 gives floor(300 / 6) =
						// 50, and with bhavaPercent 30 the result is floor(80 / 2) = 40. A
						// strength below 4 makes the first term negative.
						pISTR[(int)planet] = (float) Math.Floor((strengths[(int)planet - 1] - 4.0) * 100.0 / 6.0);
						pISTR[(int)planet] = (float) Math.Floor((pISTR[(int)planet] + bhavaPercent[(int)planet]) / 2d);
					}
					else
					{
						// Planets 8 and 9 have no strength entry, so the bhava percent is used on
						// its own.
						pISTR[(int)planet] = Convert.ToSingle(bhavaPercent[(int)planet]);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fills six derived points, each as a 0-based sign index in pHLRasi and a yw-reduced
		/// degree in pHLDeg. Each is built from the birth-time ghati count plus chart longitudes.
		/// The slots are filled in the order 4, 5, 1, 2, 0, 3, because slot 5 starts from slot 4's
		/// longitude before that variable is overwritten.
		/// </summary>
		public void CallPranpadaCalc(out byte[] pHLRasi, out double[] pHLDeg)
		{
			pHLRasi = new byte[6];
			pHLDeg = new double[6];
			try
			{
				Astronomy astronomy = new Astronomy();
				byte index;
				byte[] rasiIndex = new byte[13];
				double ghati;
				double longitude;
				double reference;
				ghati = (double) astronomy.TimeToGhati(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
				index = (byte) 0;
				for (; index <= 12; index++)
				{
					rasiIndex[(int)index] = (byte) (GlobalFunction.ActiveSet.Rasi[(int)index] - 1);
				}
				// Slot 4 adds 12 per ghati to the PlanetDegree entry whose index is yw of the
				// Rasi[0] number with 2; ghati 10 adds 120. Slot 1 below uses the same base at 6
				// per ghati.
				longitude = ghati * 12.0;
				longitude = Astronomy.yw(longitude + (double)GlobalFunction.ActiveSet.PlanetDegree[(int)(short)Astronomy.yw((double)((int)rasiIndex[0] + 1), 2d)], 360d);
				pHLRasi[4] = (byte) Math.Floor(longitude / 30.0);
				pHLDeg[4] = Astronomy.yw(longitude, 30d);
				// Slot 5 first mirrors slot 4's longitude when slot 4's sign index gives 1 under
				// yw with 2, and mirrors the Rasi[0] degree the same way by Rasi[0]'s index. It
				// subtracts that reference when exactly one of the two gives 1 (their sum is 1)
				// and adds it otherwise, then mirrors the result again by its own sign index.
				if (Astronomy.yw((double)pHLRasi[4], 2d) == 1.0)
				{
					longitude = 360.0 - longitude;
				}
				if (Astronomy.yw((double)rasiIndex[0], 2d) == 1.0)
				{
					reference = 360.0 - (double)GlobalFunction.ActiveSet.PlanetDegree[0];
				}
				else
				{
					reference = (double) GlobalFunction.ActiveSet.PlanetDegree[0];
				}
				if (Astronomy.yw((double)pHLRasi[4], 2d) + Astronomy.yw((double)rasiIndex[0], 2d) == 1.0)
				{
					longitude = Astronomy.yw(longitude - reference, 360d);
				}
				else
				{
					longitude = Astronomy.yw(longitude + reference, 360d);
				}
				if (Astronomy.yw(Math.Floor(longitude / 30.0), 2d) == 1.0)
				{
					longitude = 360.0 - longitude;
				}
				pHLRasi[5] = (byte) Math.Floor(longitude / 30.0);
				pHLDeg[5] = Astronomy.yw(longitude, 30d);
				longitude = ghati * 6.0;
				longitude = Astronomy.yw(longitude + (double)GlobalFunction.ActiveSet.PlanetDegree[(int)(short)Astronomy.yw((double)((int)rasiIndex[0] + 1), 2d)], 360d);
				pHLRasi[1] = (byte) Math.Floor(longitude / 30.0);
				pHLDeg[1] = Astronomy.yw(longitude, 30d);
				// Slot 2 adds 30 per ghati to PlanetDegree[1]. Slot 0 adds 120 per ghati plus 120
				// times (3 minus yw of Rasi[1]'s index with 3); with ghati 2 and a yw value of 1
				// that is 240 + 240 = 480 before reduction.
				longitude = ghati * 30.0;
				longitude = Astronomy.yw(longitude + (double)GlobalFunction.ActiveSet.PlanetDegree[1], 360d);
				pHLRasi[2] = (byte) Math.Floor(longitude / 30.0);
				pHLDeg[2] = Astronomy.yw(longitude, 30d);
				longitude = Astronomy.yw(ghati * 120.0 + (double)GlobalFunction.ActiveSet.PlanetDegree[1] + 120.0 * (3.0 - Astronomy.yw((double)rasiIndex[1], 3d)), 360d);
				pHLRasi[0] = (byte) Math.Floor(longitude / 30.0);
				pHLDeg[0] = Astronomy.yw(longitude, 30d);
				// Slot 3 takes the full longitude of the planet among 1 to 8 with the largest
				// yw-reduced degree and multiplies it by 9; a longitude of 100 gives 900 before
				// reduction. The test is strict, so the earlier planet wins a tie.
				longitude = 0.0;
				index = (byte) 1;
				for (; (int)index <= 8; index++)
				{
					if (Astronomy.yw((double)GlobalFunction.ActiveSet.PlanetDegree[(int)index], 30d) > longitude)
					{
						longitude = Astronomy.yw((double)GlobalFunction.ActiveSet.PlanetDegree[(int)index], 30d);
						reference = (double) GlobalFunction.ActiveSet.PlanetDegree[(int)index];
					}
				}
				longitude = Astronomy.yw(reference * 9.0, 360d);
				pHLRasi[3] = (byte) Math.Floor(longitude / 30.0);
				pHLDeg[3] = Astronomy.yw(longitude, 30d);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Computes thirteen longitude slots. Slot 0 is the PlanetDegree[0] value, slots 6 to 10
		/// are fixed offsets chained from PlanetDegree[1], slots 1 to 5 and 11 are ascendants at
		/// moments inside the birth day or night, and slot 12 is 0. Each slot is returned as a
		/// degree in UPDEGREE and a 0-based sign index in UPPlnrashi, with match flags in Exal and
		/// Plac.
		/// </summary>
		public void CallUpagrahaCalc(out double[] UPDEGREE, out byte[] UPPlnrashi, out byte[] Exal, out byte[] Plac)
		{
			UPDEGREE = new double[13];
			UPPlnrashi = new byte[13];
			Exal = new byte[13];
			Plac = new byte[13];
			try
			{
				double[] longitudes = new double[13];
				Astronomy astronomy = new Astronomy();
				byte[] exaltation = new byte[11];
				byte[] debilitation = new byte[11];
				byte[] ownSign = new byte[11];
				byte[] lordOrder = new byte[8];
				byte[] rasiIndex = new byte[13];
				double sunrise;
				double sunset;
				double duration;
				double portion;
				double start;
				double days;
				double time;
				double julian;
				short index;
				short isNight;
				short startDay;
				short weekday;
				TmType arg;
				arg = default(TmType);
				// OptSunRise on the shared set is set to false before SunRise and SunSet are read.
				GlobalFunction.ActiveSet.OptSunRise = false;
				sunrise = (double) astronomy.TimeNum(astronomy.SunRise(GlobalFunction.ActiveSet.DayNum));
				sunset = (double) astronomy.TimeNum(astronomy.SunSet(GlobalFunction.ActiveSet.DayNum));
				julian = (double) astronomy.DateToDays(GlobalFunction.ActiveSet.DOB) + 7306.0;
				julian += ((double) GlobalFunction.ActiveSet.TOB.Hour + ((double) GlobalFunction.ActiveSet.TOB.Minute + (double) GlobalFunction.ActiveSet.TOB.Second / 60.0) / 60.0 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + GlobalFunction.ActiveSet.TCor) / 24.0;
				index = (short) 0;
				for (; index <= 12; index++)
				{
					rasiIndex[(int)index] = (byte) (GlobalFunction.ActiveSet.Rasi[(int)index] - 1);
				}
				longitudes[0] = (double) GlobalFunction.ActiveSet.PlanetDegree[0];
				// Slots 6 to 10 form a chain from PlanetDegree[1], each reduced by yw with 360:
				// add 133.33333333, then take 360 minus that, then add 180, then take 360 minus
				// that, then add 16.66666666. Each slot depends on the one before it.
				longitudes[6] = Astronomy.yw((double)GlobalFunction.ActiveSet.PlanetDegree[1] + 133.33333333, 360d);
				longitudes[7] = Astronomy.yw(360.0 - longitudes[6], 360d);
				longitudes[8] = Astronomy.yw(180.0 + longitudes[7], 360d);
				longitudes[9] = Astronomy.yw(360.0 - longitudes[8], 360d);
				longitudes[10] = Astronomy.yw(16.66666666 + longitudes[9], 360d);
				index = (short) 0;
				// Entries 0 to 5 of exaltation and debilitation, and ownSign[0], are 99. No sign
				// index from a longitude below 360 can match 99, so those slots end with 0 in Exal
				// or Plac.
				for (; index <= 5; index++)
				{
					exaltation[(int)index] = (byte) 99;
					debilitation[(int)index] = (byte) 99;
				}
				exaltation[6] = 4;
				exaltation[7] = 7;
				exaltation[8] = 2;
				exaltation[9] = 8;
				exaltation[10] = 10;
				debilitation[6] = 10;
				debilitation[7] = 1;
				debilitation[8] = 8;
				debilitation[9] = 2;
				debilitation[10] = 4;
				ownSign[0] = (byte) 99;
				ownSign[1] = 10;
				ownSign[2] = 9;
				ownSign[3] = 7;
				ownSign[4] = 8;
				ownSign[5] = 2;
				ownSign[6] = 9;
				ownSign[7] = 2;
				ownSign[8] = 8;
				ownSign[9] = 3;
				ownSign[10] = 3;
				// Lmt is the birth hour plus minutes and seconds as a fraction, plus (dLongitude -
				// dZone) / 15, plus TCor. Example: 10:30:00 with dLongitude 77 and dZone 82.5
				// gives 10.5 - 0.3667 = 10.1333 before TCor.
				GlobalFunction.Lmt = (double) GlobalFunction.ActiveSet.TOB.Hour + (double) GlobalFunction.ActiveSet.TOB.Minute / 60.0 + (double) GlobalFunction.ActiveSet.TOB.Second / 3600.0 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + (double) GlobalFunction.ActiveSet.TCor;
				time = astronomy.TimeNum(GlobalFunction.ActiveSet.DayNum);
				// The time counts as night when it is before sunrise or at or after sunset, and a
				// night lasts 24 minus the day length. Example: sunrise 6 and sunset 18.5 give a
				// 12.5-hour day with portion 1.5625, or an 11.5-hour night with portion 1.4375.
				if (time >= sunrise && time < sunset)
				{
					isNight = (short) 0;
				}
				else
				{
					isNight = (short) 1;
				}
				duration = sunset - sunrise;
				if (isNight == 1)
				{
					duration = 24.0 - duration;
				}
				portion = duration / 8.0;
				weekday = (short) Astronomy.yw((double) GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7d);
				// Before sunrise the weekday steps back one through yw, and sunset moves 24
				// earlier so that the previous evening's sunset becomes the start used below.
				if (time < sunrise)
				{
					weekday = (short) Astronomy.yw(weekday - 1, 7d);
					sunset -= 24.0;
				}
				startDay = weekday;
				// At night the weekday is shifted by 4 through yw with 7, and the portions are
				// counted from sunset instead of sunrise.
				if (isNight == 1)
				{
					startDay = (short) Astronomy.yw((double) ((int) weekday + 4), 7d);
				}
				start = sunrise;
				if (isNight == 1)
				{
					start = sunset;
				}
				// lordOrder holds the number that each of slots 1 to 5 takes its portion count
				// from. The loop leaves index at 6, so entry 6 is the one read for slot 11.
				lordOrder[1] = 6;
				lordOrder[2] = 0;
				lordOrder[3] = 2;
				lordOrder[4] = 4;
				lordOrder[5] = 3;
				lordOrder[6] = 6;
				index = (short) 1;
				for (; index <= 5; index++)
				{
					// Each slot's moment is the end of portion yw(lordOrder - startDay, 7) + 1
					// after start; a yw value of 2 with portion 1.5 and start 6 gives 3 * 1.5 + 6
					// = 10.5. The PlanetData time fields are set to that moment before AscendantAt
					// is called.
					time = (Astronomy.yw((double) ((int) lordOrder[(int)index] - startDay), 7d) + 1.0) * portion + start;
					arg.NumToTmType(time);
					days = astronomy.Days(GlobalFunction.ActiveSet.DOB, arg);
					GlobalFunction.PlanetData.hour = arg.Hour;
					GlobalFunction.PlanetData.min = arg.Minute;
					GlobalFunction.PlanetData.sec = arg.Second;
					// When a custom ayanamsa is selected, the ascendant gets ayanamsa and nutation
					// added and the custom ayanamsa subtracted. With index 0 the ascendant is used
					// as returned.
					if (GlobalFunction.OptAyanamsaIndex > 0)
					{
						longitudes[(int)index] = astronomy.AscendantAt(days) + astronomy.GetAyanamsa(days) + astronomy.GetNutation(days) - astronomy.GetCustomAyanamsa(days, GlobalFunction.OptAyanamsaIndex);
					}
					else
					{
						longitudes[(int)index] = astronomy.AscendantAt(days);
					}
				}
				portion = duration / 30.0;
				// Slot 11 splits the period into 30 parts and takes the end of part 4k + 2, where
				// k is the yw value for lordOrder[6]. With k = 2 the moment is 10 thirtieths after
				// start.
				time = (Astronomy.yw((double) ((int) lordOrder[(int)index] - startDay), 7d) * 4.0 + 2.0) * portion + start;
				arg.NumToTmType(time);
				days = astronomy.Days(GlobalFunction.ActiveSet.DOB, arg);
				GlobalFunction.PlanetData.hour = arg.Hour;
				GlobalFunction.PlanetData.min = arg.Minute;
				GlobalFunction.PlanetData.sec = arg.Second;
				if (GlobalFunction.OptAyanamsaIndex > 0)
				{
					longitudes[11] = astronomy.AscendantAt(days) + astronomy.GetAyanamsa(days) + astronomy.GetNutation(days) - astronomy.GetCustomAyanamsa(days, GlobalFunction.OptAyanamsaIndex);
				}
				else
				{
					longitudes[11] = astronomy.AscendantAt(days);
				}
				longitudes[12] = 0.0;
				index = (short) 0;
				for (; index <= 12; index++)
				{
					// Exal and Plac are set only for slots 0 to 10, so slots 11 and 12 keep 0.
					UPDEGREE[(int)index] = Astronomy.yw(longitudes[(int)index], 30d);
					UPPlnrashi[(int)index] = (byte) Math.Floor(longitudes[(int)index] / 30.0);
				}
				index = (short) 0;
				for (; index <= 10; index++)
				{
					// Exal is 1 when the sign matches exaltation, otherwise 7 when it matches
					// debilitation, otherwise 0. Plac is 2 when it matches ownSign, otherwise 0.
					if ((int) UPPlnrashi[(int)index] == (int) exaltation[(int)index])
					{
						Exal[(int)index] = (byte) 1;
					}
					else if ((int) UPPlnrashi[(int)index] == (int) debilitation[(int)index])
					{
						Exal[(int)index] = (byte) 7;
					}
					else
					{
						Exal[(int)index] = (byte) 0;
					}
					if ((int) UPPlnrashi[(int)index] == (int) ownSign[(int)index])
					{
						Plac[(int)index] = (byte) 2;
					}
					else
					{
						Plac[(int)index] = (byte) 0;
					}
				}
				// The PlanetData time goes back to the birth time after the per-slot changes. This
				// runs only if no exception reached the catch.
				GlobalFunction.PlanetData.hour = GlobalFunction.ActiveSet.TOB.Hour;
				GlobalFunction.PlanetData.min = GlobalFunction.ActiveSet.TOB.Minute;
				GlobalFunction.PlanetData.sec = GlobalFunction.ActiveSet.TOB.Second;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds a 13-slot array of 1-based sign numbers from the upagraha calculation. Slot 12 is
		/// forced to 0, since its sign index of 0 would otherwise become 1. This method has no
		/// catch of its own, but the called method catches internally, so any slot it left unset
		/// comes out here as 1.
		/// </summary>
		internal void GetSudarshanChartArray(out byte[] d)
		{
			double[] UPDEGREE;
			byte[] UPPlnrashi;
			byte[] Exal;
			byte[] Plac;
			this.CallUpagrahaCalc(out UPDEGREE, out UPPlnrashi, out Exal, out Plac);
			d = new byte[13];
			for (int i = 0; i <= 12; i++)
			{
				d[i] = (byte) (UPPlnrashi[i] + 1);
			}
			d[12] = 0;
		}

		/// <summary>
		/// Repeats the four-output overload step for step and also fills UPNak and UPCharan from
		/// each slot's full longitude.
		/// </summary>
		public void CallUpagrahaCalc(out double[] UPDEGREE, out byte[] UPPlnrashi, out byte[] Exal, out byte[] Plac, out byte[] UPNak, out int[] UPCharan)
		{
			UPDEGREE = new double[13];
			UPPlnrashi = new byte[13];
			Exal = new byte[13];
			Plac = new byte[13];
			UPNak = new byte[13];
			UPCharan = new int[13];
			try
			{
				double[] longitudes = new double[13];
				Astronomy astronomy = new Astronomy();
				byte[] exaltation = new byte[11];
				byte[] debilitation = new byte[11];
				byte[] ownSign = new byte[11];
				byte[] lordOrder = new byte[8];
				byte[] rasiIndex = new byte[13];
				double sunrise;
				double sunset;
				double duration;
				double portion;
				double start;
				double days;
				double time;
				double julian;
				short index;
				short isNight;
				short startDay;
				short weekday;
				TmType arg;
				arg = default(TmType);
				// OptSunRise is set to false before SunRise and SunSet are read, as in the other
				// overload.
				GlobalFunction.ActiveSet.OptSunRise = false;
				sunrise = (double) astronomy.TimeNum(astronomy.SunRise(GlobalFunction.ActiveSet.DayNum));
				sunset = (double) astronomy.TimeNum(astronomy.SunSet(GlobalFunction.ActiveSet.DayNum));
				julian = (double) astronomy.DateToDays(GlobalFunction.ActiveSet.DOB) + 7306.0;
				julian += ((double) GlobalFunction.ActiveSet.TOB.Hour + ((double) GlobalFunction.ActiveSet.TOB.Minute + (double) GlobalFunction.ActiveSet.TOB.Second / 60.0) / 60.0 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + GlobalFunction.ActiveSet.TCor) / 24.0;
				index = (short) 0;
				for (; index <= 12; index++)
				{
					rasiIndex[(int)index] = (byte) (GlobalFunction.ActiveSet.Rasi[(int)index] - 1);
				}
				longitudes[0] = (double) GlobalFunction.ActiveSet.PlanetDegree[0];
				longitudes[6] = Astronomy.yw((double)GlobalFunction.ActiveSet.PlanetDegree[1] + 133.33333333, 360d);
				longitudes[7] = Astronomy.yw(360.0 - longitudes[6], 360d);
				longitudes[8] = Astronomy.yw(180.0 + longitudes[7], 360d);
				longitudes[9] = Astronomy.yw(360.0 - longitudes[8], 360d);
				longitudes[10] = Astronomy.yw(16.66666666 + longitudes[9], 360d);
				index = (short) 0;
				for (; index <= 5; index++)
				{
					exaltation[(int)index] = (byte) 99;
					debilitation[(int)index] = (byte) 99;
				}
				exaltation[6] = 4;
				exaltation[7] = 7;
				exaltation[8] = 2;
				exaltation[9] = 8;
				exaltation[10] = 10;
				debilitation[6] = 10;
				debilitation[7] = 1;
				debilitation[8] = 8;
				debilitation[9] = 2;
				debilitation[10] = 4;
				ownSign[0] = (byte) 99;
				ownSign[1] = 10;
				ownSign[2] = 9;
				ownSign[3] = 7;
				ownSign[4] = 8;
				ownSign[5] = 2;
				ownSign[6] = 9;
				ownSign[7] = 2;
				ownSign[8] = 8;
				ownSign[9] = 3;
				ownSign[10] = 3;
				GlobalFunction.Lmt = (double) GlobalFunction.ActiveSet.TOB.Hour + (double) GlobalFunction.ActiveSet.TOB.Minute / 60.0 + (double) GlobalFunction.ActiveSet.TOB.Second / 3600.0 + (GlobalFunction.ActiveSet.dLongitude - GlobalFunction.ActiveSet.dZone) / 15.0 + (double) GlobalFunction.ActiveSet.TCor;
				time = astronomy.TimeNum(GlobalFunction.ActiveSet.DayNum);
				if (time >= sunrise && time < sunset)
				{
					isNight = (short) 0;
				}
				else
				{
					isNight = (short) 1;
				}
				duration = sunset - sunrise;
				if (isNight == 1)
				{
					duration = 24.0 - duration;
				}
				portion = duration / 8.0;
				weekday = (short) Astronomy.yw((double) GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7d);
				if (time < sunrise)
				{
					weekday = (short) Astronomy.yw(weekday - 1, 7d);
					sunset -= 24.0;
				}
				startDay = weekday;
				if (isNight == 1)
				{
					startDay = (short) Astronomy.yw((double) ((int) weekday + 4), 7d);
				}
				start = sunrise;
				if (isNight == 1)
				{
					start = sunset;
				}
				lordOrder[1] = 6;
				lordOrder[2] = 0;
				lordOrder[3] = 2;
				lordOrder[4] = 4;
				lordOrder[5] = 3;
				lordOrder[6] = 6;
				index = (short) 1;
				for (; index <= 5; index++)
				{
					// Each slot's moment is the end of its portion after start, and PlanetData is
					// set to it before AscendantAt is called.
					time = (Astronomy.yw((double) ((int) lordOrder[(int)index] - startDay), 7d) + 1.0) * portion + start;
					arg.NumToTmType(time);
					days = astronomy.Days(GlobalFunction.ActiveSet.DOB, arg);
					GlobalFunction.PlanetData.hour = arg.Hour;
					GlobalFunction.PlanetData.min = arg.Minute;
					GlobalFunction.PlanetData.sec = arg.Second;
					if (GlobalFunction.OptAyanamsaIndex > 0)
					{
						longitudes[(int)index] = astronomy.AscendantAt(days) + astronomy.GetAyanamsa(days) + astronomy.GetNutation(days) - astronomy.GetCustomAyanamsa(days, GlobalFunction.OptAyanamsaIndex);
					}
					else
					{
						longitudes[(int)index] = astronomy.AscendantAt(days);
					}
				}
				portion = duration / 30.0;
				time = (Astronomy.yw((double) ((int) lordOrder[(int)index] - startDay), 7d) * 4.0 + 2.0) * portion + start;
				arg.NumToTmType(time);
				days = astronomy.Days(GlobalFunction.ActiveSet.DOB, arg);
				GlobalFunction.PlanetData.hour = arg.Hour;
				GlobalFunction.PlanetData.min = arg.Minute;
				GlobalFunction.PlanetData.sec = arg.Second;
				if (GlobalFunction.OptAyanamsaIndex > 0)
				{
					longitudes[11] = astronomy.AscendantAt(days) + astronomy.GetAyanamsa(days) + astronomy.GetNutation(days) - astronomy.GetCustomAyanamsa(days, GlobalFunction.OptAyanamsaIndex);
				}
				else
				{
					longitudes[11] = astronomy.AscendantAt(days);
				}
				longitudes[12] = 0.0;
				index = (short) 0;
				for (; index <= 12; index++)
				{
					UPDEGREE[(int)index] = Astronomy.yw(longitudes[(int)index], 30d);
					UPPlnrashi[(int)index] = (byte) Math.Floor(longitudes[(int)index] / 30.0);
					// UPNak counts 40/3-degree steps from 1, so a longitude of 100 gives
					// floor(7.5) + 1 = 8. UPCharan counts 10/3-degree steps, reduces them by yw
					// with 4 and adds 1; a longitude of 100 gives 30 before the yw step.
					UPNak[(int)index] = (byte) (Math.Floor(longitudes[(int)index] * 3.0 / 40.0) + 1.0);
					UPCharan[(int)index] = (int) Astronomy.yw(Math.Floor(longitudes[(int)index] * 3.0 / 10.0), 4d) + 1;
				}
				index = (short) 0;
				for (; index <= 10; index++)
				{
					if ((int) UPPlnrashi[(int)index] == (int) exaltation[(int)index])
					{
						Exal[(int)index] = (byte) 1;
					}
					else if ((int) UPPlnrashi[(int)index] == (int) debilitation[(int)index])
					{
						Exal[(int)index] = (byte) 7;
					}
					else
					{
						Exal[(int)index] = (byte) 0;
					}
					if ((int) UPPlnrashi[(int)index] == (int) ownSign[(int)index])
					{
						Plac[(int)index] = (byte) 2;
					}
					else
					{
						Plac[(int)index] = (byte) 0;
					}
				}
				GlobalFunction.PlanetData.hour = GlobalFunction.ActiveSet.TOB.Hour;
				GlobalFunction.PlanetData.min = GlobalFunction.ActiveSet.TOB.Minute;
				GlobalFunction.PlanetData.sec = GlobalFunction.ActiveSet.TOB.Second;
			}
			catch (Exception)
			{
			}
		}
	}
}
