using System;
using System.Collections.Generic;

namespace DallaRa
{
	/// <summary>
	/// Holds one chart's derived placements and the yoga results found for it; the same instance
	/// must run bcj before aqx and aqy, because only bcj fills planetHouses, dignity, navamsa,
	/// varga and the KP bhava degrees that the later passes read.
	/// </summary>
	public class Yogas
	{
		/// <summary>
		/// House of each body, indexed by body number; bcj fills entries 0 to 12 from
		/// ActiveSet.Rasi relative to Rasi[0]. Every house test in the class reads this array, so
		/// it holds stale or zero values until bcj has run.
		/// </summary>
		internal sbyte[] planetHouses;
		/// <summary>
		/// Per-body code (index 1 to 9) looked up by FillNavamsaDignity from each body's navamsa
		/// sign; entry 0 is never written. aqy compares it against 3, against 5 and for values
		/// above 5.
		/// </summary>
		private sbyte[] navamsaDignity;
		/// <summary>
		/// Selects the offset AddYoga adds to a yoga number: 3 adds 800, 4 adds 1000, 5 adds 1300,
		/// 6 adds 1700, 7 adds 2000, 8 adds 2400 and 12 adds 2900. bcj sets 1 and aqy ends on 13,
		/// and neither appears in AddYoga's switch, so those numbers are stored unchanged.
		/// </summary>
		private sbyte yogaGroup;
		/// <summary>
		/// listA to listD are shared scratch lists of body numbers, twelve entries long from the
		/// constructor until aqy replaces them with nine-entry arrays. Values past the count a rule
		/// passes are leftovers from earlier rules and are ignored only because every helper takes
		/// an explicit count.
		/// </summary>
		private sbyte[] listA;
		private sbyte[] listB;
		private sbyte[] listC;
		private sbyte[] listD;
		/// <summary>
		/// Scratch lists of target house numbers; most rules fill only entry 0 and pass a target
		/// count of 1, so later entries often hold values from an earlier rule.
		/// </summary>
		private sbyte[] houses;
		private sbyte[] houses2;
		/// <summary>
		/// Table of 62 small rows, read either as body lists or as house or sign lists depending on
		/// the rule; rows are copied out with CopyTo or Clone before being narrowed, so the table
		/// itself stays as built.
		/// </summary>
		private readonly sbyte[][] patterns;
		/// <summary>
		/// House sets: kendras 1,4,7,10, trikonas 1,5,9, dusthanas 6,8,12, and goodHouses, which is
		/// every house except 6, 8 and 12.
		/// </summary>
		private readonly sbyte[] kendras;
		private readonly sbyte[] trikonas;
		private readonly sbyte[] dusthanas;
		private readonly sbyte[] goodHouses;
		/// <summary>
		/// Body-number sets: malefics are 1,3,7,8,9 (Sun, Mars, Saturn, Rahu, Ketu by the fields
		/// below) and benefics 2,4,5,6 (Moon, Mercury, Jupiter, Venus).
		/// </summary>
		private readonly sbyte[] malefics;
		private readonly sbyte[] benefics;
		/// <summary>
		/// Body numbers used as indexes into planetHouses, dignity, navamsa and the ActiveSet
		/// arrays.
		/// </summary>
		private readonly sbyte sun;
		private readonly sbyte moon;
		private readonly sbyte mars;
		private readonly sbyte mercury;
		private readonly sbyte jupiter;
		private readonly sbyte venus;
		private readonly sbyte saturn;
		private readonly sbyte rahu;
		private readonly sbyte ketu;
		/// <summary>
		/// Sign numbers 1 to 12, compared against ActiveSet.Rasi values and SignOfHouse results.
		/// </summary>
		private readonly sbyte aries;
		private readonly sbyte taurus;
		private readonly sbyte gemini;
		private readonly sbyte cancer;
		private readonly sbyte leo;
		private readonly sbyte virgo;
		private readonly sbyte libra;
		private readonly sbyte scorpio;
		private readonly sbyte sagittarius;
		private readonly sbyte capricorn;
		private readonly sbyte aquarius;
		private readonly sbyte pisces;
		/// <summary>
		/// Supplies bhavaMiddle for NearestToCusp; bcj calls CalcBhavaDegrees on it before any rule
		/// reads that array.
		/// </summary>
		private House_KP kpHouse;
		/// <summary>
		/// Static, so it is shared by every instance; CallYogaPrediction stores the last yoga
		/// number it looked up here.
		/// </summary>
		internal static short predictionYogaNo;
		/// <summary>
		/// Dignity code per body, replaced in bcj by Teva.CalcPlacement. Codes 1, 2 and 3 count as
		/// strong in IsExaltedOrOwn and KeepDignified, 1 alone is tested by IsExalted, 3 by
		/// IsOwnSign, 4 by IsFriendSign, 6 by AllInEnemySign, 7 by IsDebilitated, and 5 or above by
		/// KeepWeak.
		/// </summary>
		private byte[] dignity = new byte[] { 0, 4, 5, 4, 5, 6, 3, 6, 6, 5 };
		/// <summary>
		/// Navamsa sign (1 to 12) per body 0 to 9, where index 0 is the ascendant point; filled in
		/// bcj and used by the navamsa helpers and FillNavamsaDignity.
		/// </summary>
		private sbyte[] navamsa = new sbyte[10];
		/// <summary>
		/// A second divisional sign per body, filled in bcj; it is compared with the rasi sign for
		/// yoga 97.
		/// </summary>
		private sbyte[] varga = new sbyte[10];
		/// <summary>
		/// Yoga numbers found, index-aligned with YogaPlanetArr: AddYoga appends to both in the
		/// same call, so entry i of each describes the same yoga.
		/// </summary>
		internal List<ushort> yogaNumbers = new List<ushort>();
		/// <summary>
		/// One string per found yoga: the body numbers involved, joined with the separator returned
		/// by c.wg.
		/// </summary>
		public List<string> YogaPlanetArr = new List<string>();
		/// <summary>
		/// Filled by GlobalFunction.DBObj.GetYogaNames in CallYogaCalc from yogaNumberList.
		/// </summary>
		internal List<string> yogaNames = new List<string>();
		/// <summary>
		/// Joined yoga numbers handed to the database; rebuilt on each CallYogaCalc call.
		/// </summary>
		internal string yogaNumberList = string.Empty;

		/// <summary>
		/// Allocates the scratch arrays and builds the fixed house, planet and sign tables and the
		/// 62-row patterns table; no chart data is read here.
		/// </summary>
		public Yogas()
		{
			this.kpHouse = new House_KP();
			// Thirteen entries because bcj computes a house for every Rasi index 0 to 12, not just
			// the nine bodies.
			this.planetHouses = new sbyte[13];
			this.navamsaDignity = new sbyte[10];
			this.listA = new sbyte[12];
			this.listB = new sbyte[12];
			this.listC = new sbyte[12];
			this.listD = new sbyte[12];
			this.houses = new sbyte[12];
			this.houses2 = new sbyte[12];
			this.kendras = new sbyte[] { 1, 4, 7, 10 };
			this.trikonas = new sbyte[] { 1, 5, 9 };
			this.dusthanas = new sbyte[] { 6, 8, 12 };
			this.goodHouses = new sbyte[] { 1, 2, 3, 4, 5, 7, 9, 10, 11 };
			this.malefics = new sbyte[] { 1, 3, 7, 8, 9 };
			this.benefics = new sbyte[] { 2, 4, 5, 6 };
			this.sun = 1;
			this.moon = 2;
			this.mars = 3;
			this.mercury = 4;
			this.jupiter = 5;
			this.venus = 6;
			this.saturn = 7;
			this.rahu = 8;
			this.ketu = 9;
			this.aries = 1;
			this.taurus = 2;
			this.gemini = 3;
			this.cancer = 4;
			this.leo = 5;
			this.virgo = 6;
			this.libra = 7;
			this.scorpio = 8;
			this.sagittarius = 9;
			this.capricorn = 10;
			this.aquarius = 11;
			this.pisces = 12;
			// Rows are referenced by number throughout the passes, so inserting or reordering a
			// row silently changes which rule reads it.
			sbyte[][] rows = new sbyte[62][];
			// Rows 0 to 7 slide a five-item window along the repeating sequence 2,3,5,6,8,9,11,12;
			// together with rows 8 (odd houses) and 9 (even houses) they are the house sets bcj
			// tests for yogas 6 to 15.
			rows[0] = new sbyte[] { 2, 3, 5, 6, 8 };
			rows[1] = new sbyte[] { 3, 5, 6, 8, 9 };
			rows[2] = new sbyte[] { 5, 6, 8, 9, 11 };
			rows[3] = new sbyte[] { 6, 8, 9, 11, 12 };
			rows[4] = new sbyte[] { 8, 9, 11, 12, 2 };
			rows[5] = new sbyte[] { 9, 11, 12, 2, 3 };
			rows[6] = new sbyte[] { 11, 12, 2, 3, 5 };
			rows[7] = new sbyte[] { 12, 2, 3, 5, 6 };
			rows[8] = new sbyte[] { 1, 3, 5, 7, 9, 11 };
			rows[9] = new sbyte[] { 2, 4, 6, 8, 10, 12 };
			rows[10] = new sbyte[] { 3, 4, 5, 6, 7, 8, 9 };
			// Row 11 lists all nine bodies and is copied whenever a rule starts from every planet;
			// CollectAspects and CollectStrong also use it to pre-fill their output lists. Row 12
			// holds the same values.
			rows[11] = new sbyte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
			rows[12] = new sbyte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
			rows[13] = new sbyte[] { 1, 2, 5, 7 };
			rows[14] = new sbyte[] { 2, 3, 4, 5, 7 };
			rows[15] = new sbyte[] { 1, 2, 3, 6, 10, 11 };
			rows[16] = new sbyte[] { 1, 3, 11 };
			rows[17] = new sbyte[] { 1, 2, 5 };
			rows[18] = new sbyte[] { 1, 2, 3, 5 };
			rows[19] = new sbyte[] { 1, 2, 3, 4, 5, 7 };
			rows[20] = new sbyte[] { 1, 2, 3, 4, 6, 7 };
			rows[21] = new sbyte[] { 2, 6, 8, 12 };
			rows[22] = new sbyte[] { 1, 4, 7 };
			rows[23] = new sbyte[] { 1, 5, 7, 9 };
			rows[24] = new sbyte[] { 7, 10, 11 };
			rows[25] = new sbyte[] { 1, 3, 5, 6, 9, 11 };
			rows[26] = new sbyte[] { 6, 8, 12 };
			rows[27] = new sbyte[] { 3, 6, 10, 11 };
			rows[28] = new sbyte[] { 6, 8, 12 };
			rows[29] = new sbyte[] { 6, 8, 12 };
			rows[30] = new sbyte[] { 1, 3, 7, 8, 9 };
			rows[31] = new sbyte[] { 6, 8, 12 };
			rows[32] = new sbyte[] { 1, 2, 3, 4, 5, 6 };
			// Rows 33 and 34 are bodies 1 to 7, the set used by rules that leave out 8 and 9; row
			// 33 also serves as the house set 1 to 7 for yoga 478.
			rows[33] = new sbyte[] { 1, 2, 3, 4, 5, 6, 7 };
			rows[34] = new sbyte[] { 1, 2, 3, 4, 5, 6, 7 };
			rows[35] = new sbyte[] { 1, 2, 3, 4 };
			rows[36] = new sbyte[] { 4, 5, 6, 7 };
			rows[37] = new sbyte[] { 7, 8, 9, 10 };
			rows[38] = new sbyte[] { 2, 6, 10 };
			rows[39] = new sbyte[] { 3, 7, 11 };
			rows[40] = new sbyte[] { 4, 8, 12 };
			rows[41] = new sbyte[] { 3, 4, 5, 6, 7 };
			rows[42] = new sbyte[] { 3, 4, 5, 6, 7 };
			rows[43] = new sbyte[] { 3, 4, 5, 6, 7, 8, 9 };
			rows[44] = new sbyte[] { 3, 6, 7, 8 };
			rows[45] = new sbyte[] { 2, 4, 5, 6 };
			rows[46] = new sbyte[] { 1, 4, 5, 7, 9, 10 };
			rows[47] = new sbyte[] { 1, 4, 5, 7, 9, 10 };
			// Row 48 is every house but the first, used so that yoga 1712 needs the ascendant lord
			// outside house 1.
			rows[48] = new sbyte[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
			rows[49] = new sbyte[] { 1, 2, 4, 8, 9 };
			rows[50] = new sbyte[] { 2, 3, 6, 7, 10, 11 };
			rows[51] = new sbyte[] { 1, 4, 5, 7, 8, 9, 10 };
			rows[52] = new sbyte[] { 1, 4, 7, 8, 10 };
			rows[53] = new sbyte[] { 2, 4, 5, 6 };
			rows[54] = new sbyte[] { 2, 5, 9, 11 };
			rows[55] = new sbyte[] { 5, 9, 11 };
			rows[56] = new sbyte[] { 1, 4, 7, 10 };
			rows[57] = new sbyte[] { 3, 4, 5, 6, 7, 8, 9 };
			rows[58] = new sbyte[] { 2, 3, 4, 5, 6, 7, 8, 9 };
			rows[59] = new sbyte[] { 2, 3, 4, 5, 6, 7, 8, 9 };
			rows[60] = new sbyte[] { 2, 3, 4, 5, 6, 7, 8, 9 };
			rows[61] = new sbyte[] { 2, 3, 4, 5, 6, 7, 8, 9 };
			this.patterns = rows;
		}

		/// <summary>
		/// Writes a code for each body 1 to 9 into result from a 108-entry table laid out as nine
		/// rows of twelve, one row per body in order, picking the entry for that body's navamsa
		/// sign. Example: Mars (3) reads table entries 24 to 35; with navamsa[3] = 5 it takes
		/// table[28], which is 4. navamsa must already be filled: a 0 there makes the row index -1,
		/// the exception is swallowed, and that body keeps the 0 set just before while the later
		/// bodies keep their old values.
		/// </summary>
		private void FillNavamsaDignity(ref sbyte[] result)
		{
			try
			{
				sbyte[] row = new sbyte[12];
				sbyte[] table = new sbyte[] { 1, 6, 5, 4, 3, 5, 7, 4, 4, 6, 6, 4, 5, 1, 4, 3, 4, 4, 5, 7, 5, 5, 5, 5, 3, 5, 6, 7, 4, 6, 5, 3, 4, 1, 5, 4, 5, 4, 3, 6, 4, 1, 4, 5, 5, 5, 5, 7, 4, 6, 6, 1, 4, 6, 6, 4, 3, 7, 5, 3, 5, 3, 4, 6, 6, 7, 3, 5, 5, 4, 4, 1, 7, 4, 4, 6, 6, 4, 1, 6, 5, 3, 3, 5, 6, 4, 1, 6, 6, 2, 4, 6, 7, 4, 4, 5, 4, 5, 7, 4, 6, 6, 5, 4, 1, 6, 6, 2 };
				// The running index is never reset between bodies, which is what makes each body
				// read the next block of twelve.
				byte index = 0;
				for (sbyte planet = 1; planet <= 9; planet += 1)
				{
					result[(int)planet] = 0;
					for (sbyte sign = 0; sign <= 11; sign += 1)
					{
						row[(int)sign] = table[(int)index];
						index += 1;
					}
					result[(int)planet] = row[(int)this.navamsa[(int)planet] - 1];
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// True for dignity codes 1, 2 and 3; used as the strong-dignity test by several rules.
		/// </summary>
		private bool IsExaltedOrOwn(sbyte planet)
		{
			return this.dignity[(int)planet] == 3 || this.dignity[(int)planet] == 2 || this.dignity[(int)planet] == 1;
		}

		/// <summary>
		/// True only when every one of the first count bodies sits in one of the first targetCount
		/// houses; it stops at the first body that matches none. Example: bodies {2,5} with houses
		/// {3,10} give true if the Moon is in 3 and Jupiter in 10, and false if Jupiter is in 4. A
		/// count of 0 returns false.
		/// </summary>
		private bool AllInHouses(sbyte[] planets, sbyte count, sbyte[] targetHouses, sbyte targetCount)
		{
			bool result = false;
			try
			{
				for (byte i = 0; i < count; i += 1)
				{
					for (byte j = 0; j < targetCount; j += 1)
					{
						if (this.planetHouses[(int)planets[(int)i]] == targetHouses[(int)j])
						{
							result = true;
							break;
						}
						// A miss resets the flag; a later hit for the same body sets it again
						// before the inner loop ends.
						result = false;
					}
					if (!result)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Rewrites the first count entries of targetHouses relative to the house of the given
		/// body, using house + (baseHouse − 2) passed through Astronomy.yw with 12, plus one. Rules
		/// use this to express houses counted from the Sun, Moon, Mars or a lord instead of from
		/// Rasi[0]. Only indexes 0 to 5 are rewritten even if count is larger; it has no try block.
		/// </summary>
		private void ShiftHouses(sbyte planet, ref sbyte[] targetHouses, sbyte count)
		{
			short baseHouse = this.planetHouses[(int)planet];
			for (short i = 0; i < count; i += 1)
			{
				short house = targetHouses[(int)i];
				if (i <= 5)
				{
					targetHouses[(int)i] = (sbyte)(Astronomy.yw((double)(house + (baseHouse - 2)), 12.0) + 1.0);
				}
			}
		}

		/// <summary>
		/// Keeps, in place and in their original order, the bodies whose house is one of the first
		/// targetCount entries, and returns the index of the last kept one (-1 when none), so
		/// callers add 1 to get a count. Example: benefics {2,4,5,6} with houses {1} and only
		/// Jupiter in house 1 leave planets[0] = 5 and return 0; entries past the returned index
		/// keep their old values.
		/// </summary>
		private sbyte KeepInHouses(ref sbyte[] planets, short count, sbyte[] targetHouses, sbyte targetCount)
		{
			sbyte last = -1;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					for (sbyte j = 0; j < targetCount; j += 1)
					{
						if (this.planetHouses[(int)planet] == targetHouses[(int)j])
						{
							last += 1;
							planets[(int)last] = planet;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return last;
		}

		/// <summary>
		/// Appends to target each entry of extra not already among target's first count entries,
		/// then repeatedly swaps an entry equal to its right-hand neighbour to the end and shrinks
		/// the count, and writes the final count to total. Example: target {5,7}, count 2, extra
		/// {7,3} gives {5,7,3} and total 3. target needs room for the additions; if anything
		/// throws, total is left unchanged. Callers often pass the same variable as count and
		/// total, which works because count is copied in before total is written.
		/// </summary>
		private void Merge(ref sbyte[] target, short count, sbyte[] extra, short extraCount, ref sbyte total)
		{
			try
			{
				// Additions are gathered first so the membership check above only compares against
				// target's original first count entries.
				sbyte[] added = new sbyte[(int)extraCount];
				sbyte addedCount = 0;
				for (sbyte i = 0; i < extraCount; i += 1)
				{
					bool exists = false;
					for (sbyte j = 0; j < count; j += 1)
					{
						if (extra[(int)i] == target[(int)j])
						{
							exists = true;
							break;
						}
					}
					if (!exists)
					{
						added[(int)addedCount] = extra[(int)i];
						addedCount += 1;
					}
				}
				sbyte newCount = (sbyte)(count + addedCount);
				addedCount = 0;
				for (sbyte k = (sbyte)count; k < newCount; k += 1)
				{
					target[(int)k] = added[(int)addedCount];
					addedCount += 1;
				}
				// Only equal values that sit side by side are found here; the swap moves the
				// duplicate to the last slot, which the shrinking count then excludes.
				if (newCount > 0)
				{
					bool swapped = true;
					while (swapped)
					{
						swapped = false;
						for (sbyte k = 0; k < newCount - 1; k += 1)
						{
							if (target[(int)k] == target[k + 1])
							{
								sbyte temp = target[k + 1];
								target[k + 1] = target[newCount - 1];
								target[newCount - 1] = temp;
								newCount -= 1;
								swapped = true;
								break;
							}
						}
					}
				}
				total = newCount;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Compacts the list to bodies with dignity code 1, 2 or 3 and returns the last kept index,
		/// -1 when none; bcj adds 1 to get the count used for yogas 17 and 18.
		/// </summary>
		private sbyte KeepDignified(ref sbyte[] planets, sbyte count)
		{
			short last = -1;
			try
			{
				for (short i = 0; i < count; i += 1)
				{
					short planet = planets[(int)i];
					if (this.dignity[(int)planet] == 2 || this.dignity[(int)planet] == 3 || this.dignity[(int)planet] == 1)
					{
						last += 1;
						planets[(int)last] = planets[(int)i];
					}
				}
			}
			catch (Exception)
			{
			}
			return (sbyte)last;
		}

		/// <summary>
		/// Rasi[0] is read as the sign of the ascendant throughout the class.
		/// </summary>
		private bool IsAscendantSign(sbyte sign)
		{
			return GlobalFunction.ActiveSet.Rasi[0] == sign;
		}

		/// <summary>
		/// Compares the body's rasi sign; the chart data is indexed by the same body numbers as
		/// planetHouses.
		/// </summary>
		private bool IsInSign(sbyte planet, sbyte sign)
		{
			return GlobalFunction.ActiveSet.Rasi[(int)planet] == sign;
		}

		private bool IsExalted(sbyte planet)
		{
			return this.dignity[(int)planet] == 1;
		}

		/// <summary>
		/// Grades a body 0 to 4. Bodies 1 to 7 are graded from ActiveSet.SHAD[21]: below 0.8 gives
		/// 0, 0.8 to 0.9 gives 1, above 0.9 up to 1.0 gives 2, above 1.0 up to 1.2 gives 3, above
		/// 1.2 gives 4; for example 0.95 gives 2. Bodies 8 and 9 are graded by house instead. Rules
		/// treat a grade above 2 as strong and below 3 as weak.
		/// </summary>
		private sbyte StrengthGrade(sbyte planet)
		{
			sbyte result = 0;
			try
			{
				// The five range tests are checked in turn and do not overlap, so exactly one
				// applies for any finite value; a NaN matches none and leaves 0.
				if (planet < 8)
				{
					if (GlobalFunction.ActiveSet.SHAD[21][(int)planet] < 0.8)
					{
						result = 0;
					}
					if (GlobalFunction.ActiveSet.SHAD[21][(int)planet] >= 0.8 && GlobalFunction.ActiveSet.SHAD[21][(int)planet] <= 0.9)
					{
						result = 1;
					}
					if (GlobalFunction.ActiveSet.SHAD[21][(int)planet] > 0.9 && GlobalFunction.ActiveSet.SHAD[21][(int)planet] <= 1.0)
					{
						result = 2;
					}
					if (GlobalFunction.ActiveSet.SHAD[21][(int)planet] > 1.0 && GlobalFunction.ActiveSet.SHAD[21][(int)planet] <= 1.2)
					{
						result = 3;
					}
					if (GlobalFunction.ActiveSet.SHAD[21][(int)planet] > 1.2)
					{
						result = 4;
					}
				}
				// Houses 8, 9 and 12 give 0, 4 and 5 give 1, 1 and 7 give 2, 10 and 11 give 3, and
				// 2, 3 and 6 give 4, which are the only houses where a node counts as strong.
				if (planet > 7)
				{
					sbyte house = this.planetHouses[(int)planet];
					if (house == 8 || house == 9 || house == 12)
					{
						result = 0;
					}
					if (house == 4 || house == 5)
					{
						result = 1;
					}
					if (house == 1 || house == 7)
					{
						result = 2;
					}
					if (house == 10 || house == 11)
					{
						result = 3;
					}
					if (house == 2 || house == 3 || house == 6)
					{
						result = 4;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Drops from the list every body that appears among the first removedCount entries of
		/// removed, keeping order, and returns the last kept index. Example: all nine bodies minus
		/// {2,6} leave seven entries and return 6.
		/// </summary>
		private sbyte RemovePlanets(ref sbyte[] planets, sbyte count, sbyte[] removed, sbyte removedCount)
		{
			short last = -1;
			int found = 0;
			try
			{
				for (int i = 0; i < count; i++)
				{
					sbyte planet = planets[i];
					for (int j = 0; j < removedCount; j++)
					{
						if (planet == removed[j])
						{
							found = 1;
						}
					}
					if (found == 0)
					{
						last += 1;
						planets[(int)last] = planet;
					}
					else
					{
						// The flag is reset only after a removed body, so the next body starts
						// from a clean test.
						found = 0;
					}
				}
			}
			catch (Exception)
			{
			}
			return (sbyte)last;
		}

		private bool IsOwnSign(sbyte planet)
		{
			return this.dignity[(int)planet] == 3;
		}

		private bool IsInHouse(sbyte planet, sbyte house)
		{
			return this.planetHouses[(int)planet] == house;
		}

		/// <summary>
		/// Compares the truncated result of Astronomy.yw on PlanetDegree[1] minus PlanetDegree[2]
		/// with 360 against the inclusive window 168 to 192, a 24-unit band centred on 180; body 1
		/// is the Sun and body 2 the Moon by the constructor's numbering.
		/// </summary>
		private bool IsFullMoon()
		{
			int distance = (int)Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[1] - GlobalFunction.ActiveSet.PlanetDegree[2], 360.0);
			return distance >= 168 && distance <= 192;
		}

		/// <summary>
		/// Compacts to bodies with dignity code 3 and returns the last kept index; no try block, so
		/// a bad index throws to the caller's handler.
		/// </summary>
		private sbyte KeepOwnSign(ref sbyte[] planets, sbyte count)
		{
			short last = -1;
			for (sbyte i = 0; i < count; i += 1)
			{
				if (this.dignity[(int)planets[(int)i]] == 3)
				{
					last += 1;
					planets[(int)last] = planets[(int)i];
				}
			}
			return (sbyte)last;
		}

		/// <summary>
		/// Keeps the bodies whose navamsa sign equals their rasi sign and returns the last kept
		/// index.
		/// </summary>
		private sbyte KeepVargottama(ref sbyte[] planets, sbyte count)
		{
			short last = -1;
			for (sbyte i = 0; i < count; i += 1)
			{
				sbyte planet = planets[(int)i];
				if (GlobalFunction.ActiveSet.Rasi[(int)planet] == this.navamsa[(int)planet])
				{
					last += 1;
					planets[(int)last] = planet;
				}
			}
			return (sbyte)last;
		}

		/// <summary>
		/// Sign counterpart of AllInHouses: true only when every one of the first count bodies has
		/// its rasi in one of the first signCount signs; a count of 0 returns false.
		/// </summary>
		private bool AllInSigns(sbyte[] planets, sbyte count, sbyte[] signs, sbyte signCount)
		{
			bool result = false;
			try
			{
				for (int i = 0; i < count; i++)
				{
					for (int j = 0; j < signCount; j++)
					{
						if (GlobalFunction.ActiveSet.Rasi[(int)planets[i]] == signs[j])
						{
							result = true;
							break;
						}
						result = false;
					}
					if (!result)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Replaces listC with a fresh copy of row 11 and writes into it, from index 0, every entry
		/// of others that stands in one of the tested relations to any of the given bodies; returns
		/// the index of the last written entry. The distance is one plus Astronomy.yw of the two
		/// house numbers' difference with 12; every body counts at 1 and 7, body 3 also at 4 and 8,
		/// bodies 5, 8 and 9 also at 5 and 9, and body 7 also at 3 and 10. The same body can be
		/// written more than once, and collection stops once index 8 is filled.
		/// </summary>
		private sbyte CollectAspects(sbyte[] planets, short count, sbyte[] others, short otherCount)
		{
			short last = -1;
			try
			{
				// Because listC is replaced here, whatever a caller had loaded into listC before
				// the call is gone afterwards; callers read the results from listC.
				this.listC = (sbyte[])this.patterns[11].Clone();
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					for (sbyte j = 0; j < otherCount; j += 1)
					{
						sbyte other = others[(int)j];
						// A body is never tested against itself.
						if (planet == other)
						{
							continue;
						}
						sbyte distance = Convert.ToSByte(Astronomy.yw((double)(this.planetHouses[(int)planet] - this.planetHouses[(int)other]), 12.0) + 1.0);
						if (distance == 7 || distance == 1 || (other == 3 && (distance == 4 || distance == 8)) || ((other == 5 || other == 8 || other == 9) && (distance == 5 || distance == 9)) || (other == 7 && (distance == 3 || distance == 10)))
						{
							last += 1;
							this.listC[(int)last] = other;
						}
						if (last >= 8)
						{
							break;
						}
					}
					if (last >= 8)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return (sbyte)last;
		}

		/// <summary>
		/// True when every one of the first count bodies has dignity code 1 to 4; stops at the
		/// first that does not, and a count of 0 returns false.
		/// </summary>
		private bool AllDignified(sbyte[] planets, sbyte count)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					byte value = this.dignity[(int)planets[(int)i]];
					if (value == 2 || value == 3 || value == 1 || value == 4)
					{
						result = true;
					}
					else
					{
						result = false;
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Finds the sign of the given house as Rasi[0] + (house − 1) through Astronomy.yw with 12,
		/// treating 0 as sign 12, and returns what Astronomy.RLord gives for that sign. Rules call
		/// this for the "lord of house n" in almost every test.
		/// </summary>
		private sbyte HouseLord(sbyte house)
		{
			byte sign = (byte)Astronomy.yw((double)(GlobalFunction.ActiveSet.Rasi[0] + (house - 1)), 12.0);
			if (sign == 0)
			{
				sign = 12;
			}
			return (sbyte)Astronomy.RLord(sign);
		}

		/// <summary>
		/// Keeps, in place, the bodies that stand in the same distance relations as CollectAspects
		/// toward the given house, with the body itself as the caster, and returns the last kept
		/// index. The distance is one plus Astronomy.yw of house minus the body's house, with 12.
		/// Collection stops once index 9 is reached.
		/// </summary>
		private sbyte KeepAspectingHouse(sbyte house, ref sbyte[] planets, sbyte count)
		{
			sbyte last = -1;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					sbyte distance = Convert.ToSByte(Astronomy.yw((double)(house - this.planetHouses[(int)planet]), 12.0) + 1.0);
					if (distance == 7 || distance == 1 || (planet == 3 && (distance == 4 || distance == 8)) || ((planet == 5 || planet == 8 || planet == 9) && (distance == 5 || distance == 9)) || (planet == 7 && (distance == 3 || distance == 10)))
					{
						last += 1;
						planets[(int)last] = planet;
					}
					if (last == 9)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return last;
		}

		/// <summary>
		/// Lord, per Astronomy.RLord, of the sign the body occupies.
		/// </summary>
		private sbyte Dispositor(sbyte planet)
		{
			return (sbyte)Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[(int)planet]);
		}

		/// <summary>
		/// Same algorithm as Merge but with sbyte counts; Convert.ToSByte throws OverflowException
		/// if count plus additions exceeds 127, which the catch swallows and leaves total
		/// unchanged. bcj uses it on house numbers for yoga 241.
		/// </summary>
		private void MergeSmall(ref sbyte[] target, sbyte count, sbyte[] extra, sbyte extraCount, ref sbyte total)
		{
			try
			{
				sbyte[] added = new sbyte[(int)extraCount];
				sbyte addedCount = 0;
				for (sbyte i = 0; i < extraCount; i += 1)
				{
					bool exists = false;
					for (sbyte j = 0; j < count; j += 1)
					{
						if (target[(int)j] == extra[(int)i])
						{
							exists = true;
							break;
						}
					}
					if (!exists)
					{
						added[(int)addedCount] = extra[(int)i];
						addedCount += 1;
					}
				}
				sbyte newCount = Convert.ToSByte(count + addedCount);
				addedCount = 0;
				for (sbyte k = count; k < newCount; k += 1)
				{
					target[(int)k] = added[(int)addedCount];
					addedCount += 1;
				}
				if (newCount > 0)
				{
					bool swapped = true;
					while (swapped)
					{
						swapped = false;
						for (sbyte k = 0; k < newCount - 1; k += 1)
						{
							if (target[(int)k] == target[k + 1])
							{
								sbyte temp = target[k + 1];
								target[k + 1] = target[newCount - 1];
								target[newCount - 1] = temp;
								newCount -= 1;
								swapped = true;
								break;
							}
						}
					}
				}
				total = newCount;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// For each listed body, compares its sign with every body numbered below it (the inner
		/// loop stops on reaching the body itself) and returns false at the first shared sign. Over
		/// bodies 1 to 7 this compares each pair once.
		/// </summary>
		private bool AllInSeparateSigns(sbyte[] planets, sbyte count)
		{
			bool result = true;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					for (sbyte other = 1; other < 9; other += 1)
					{
						if (planets[(int)i] == other)
						{
							break;
						}
						if (GlobalFunction.ActiveSet.Rasi[(int)planets[(int)i]] == GlobalFunction.ActiveSet.Rasi[(int)other])
						{
							result = false;
							return result;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Counts how many of the twelve signs hold at least one of the listed bodies. Example:
		/// seven bodies spread over five signs give 5, which is what yoga 244 tests for.
		/// </summary>
		private sbyte CountInSigns(sbyte[] planets, sbyte count)
		{
			sbyte result = 0;
			try
			{
				for (int sign = 1; sign <= 12; sign++)
				{
					for (int j = 0; j < count; j++)
					{
						if (sign == GlobalFunction.ActiveSet.Rasi[(int)planets[j]])
						{
							result += 1;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Treats any Combust value of 0 or below as not combust.
		/// </summary>
		private bool IsNotCombust(sbyte planet)
		{
			return GlobalFunction.ActiveSet.Combust[(int)planet] <= 0;
		}

		/// <summary>
		/// Compacts to bodies with dignity code 7 and returns the last kept index.
		/// </summary>
		private sbyte KeepDebilitated(ref sbyte[] planets, sbyte count)
		{
			short last = -1;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					if (this.dignity[(int)planets[(int)i]] == 7)
					{
						last += 1;
						planets[(int)last] = planets[(int)i];
					}
				}
			}
			catch (Exception)
			{
			}
			return (sbyte)last;
		}

		/// <summary>
		/// Like KeepInHouses, but tests the house HouseFromMoon gives for each body instead of
		/// planetHouses.
		/// </summary>
		private sbyte KeepInHousesFromMoon(ref sbyte[] planets, sbyte count, sbyte[] targetHouses, sbyte targetCount)
		{
			short last = -1;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					for (sbyte j = 0; j < targetCount; j += 1)
					{
						if (this.HouseFromMoon(planets[(int)i]) == targetHouses[(int)j])
						{
							last += 1;
							planets[(int)last] = planets[(int)i];
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return (sbyte)last;
		}

		/// <summary>
		/// House of the body counted from the Moon's sign: one plus Astronomy.yw of the body's rasi
		/// minus Rasi[2], with 12. It works on signs, not on planetHouses.
		/// </summary>
		private sbyte HouseFromMoon(sbyte planet)
		{
			return Convert.ToSByte(Astronomy.yw((double)(GlobalFunction.ActiveSet.Rasi[(int)planet] - GlobalFunction.ActiveSet.Rasi[2]), 12.0) + 1.0);
		}

		/// <summary>
		/// Returns Astronomy.RLord of the sign at position index in a fixed nine-entry table; the
		/// one caller passes a body number as the index.
		/// </summary>
		private sbyte FixedLord(sbyte index)
		{
			byte[] signs = new byte[] { 1, 2, 10, 6, 4, 12, 7, 3, 9 };
			return (sbyte)Astronomy.RLord(signs[(int)index]);
		}

		/// <summary>
		/// True if any entry of others stands in one of the CollectAspects distance relations to
		/// any of the given bodies, with the entry of others as the caster; self pairs are skipped,
		/// and all pairs are checked without stopping early.
		/// </summary>
		private bool IsAspectedBy(sbyte[] planets, sbyte count, sbyte[] others, sbyte otherCount)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					for (sbyte j = 0; j < otherCount; j += 1)
					{
						sbyte other = others[(int)j];
						if (planet == other)
						{
							continue;
						}
						sbyte distance = Convert.ToSByte(Astronomy.yw((double)(this.planetHouses[(int)planet] - this.planetHouses[(int)other]), 12.0) + 1.0);
						if (distance == 7 || distance == 1 || (other == 3 && (distance == 4 || distance == 8)) || ((other == 5 || other == 8 || other == 9) && (distance == 5 || distance == 9)) || (other == 7 && (distance == 3 || distance == 10)))
						{
							result = true;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// True when none of the given bodies casts one of the tested relations on the house; a
		/// count of 0, or an exception, also returns true.
		/// </summary>
		private bool NoneAspectsHouse(sbyte house, sbyte[] planets, sbyte count)
		{
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					sbyte distance = Convert.ToSByte(Astronomy.yw((double)(house - this.planetHouses[(int)planet]), 12.0) + 1.0);
					if (distance == 7 || distance == 1 || (planet == 3 && (distance == 4 || distance == 8)) || ((planet == 5 || planet == 8 || planet == 9) && (distance == 5 || distance == 9)) || (planet == 7 && (distance == 3 || distance == 10)))
					{
						return false;
					}
				}
			}
			catch (Exception)
			{
			}
			return true;
		}

		/// <summary>
		/// True only when every one of the first count bodies is in that single house; a count of 0
		/// returns false.
		/// </summary>
		private bool AllInHouse(sbyte[] planets, short count, sbyte house)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					if (this.planetHouses[(int)planets[(int)i]] == house)
					{
						result = true;
					}
					else
					{
						result = false;
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Compacts to bodies with dignity code 1 and returns the last kept index as a short, so
		/// callers cast it.
		/// </summary>
		private short KeepExalted(ref sbyte[] planets, sbyte count)
		{
			short last = -1;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					if (this.dignity[(int)planet] == 1)
					{
						last += 1;
						planets[(int)last] = planet;
					}
				}
			}
			catch (Exception)
			{
			}
			return last;
		}

		/// <summary>
		/// True when every one of the first count bodies has dignity code 4; a count of 0 returns
		/// false.
		/// </summary>
		private bool AllInFriendSign(sbyte[] planets, sbyte count)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					if (this.dignity[(int)planets[(int)i]] == 4)
					{
						result = true;
					}
					else
					{
						result = false;
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Fills listB, pre-set from row 11, with the strong bodies among the first count entries
		/// and returns the last index written. Nodes 8 and 9 count when in houses 10, 11, 2, 3 or
		/// 6, and the other bodies when SHAD[21] exceeds 1.0, which is the same set StrengthGrade
		/// grades above 2. The planets argument itself is not changed.
		/// </summary>
		private sbyte CollectStrong(sbyte[] planets, sbyte count)
		{
			short last = 0;
			try
			{
				this.patterns[11].CopyTo(this.listB, 0);
				last = -1;
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					if (planet == 8 || planet == 9)
					{
						sbyte house = this.planetHouses[(int)planet];
						if (house == 10 || house == 11 || house == 2 || house == 3 || house == 6)
						{
							last += 1;
							this.listB[(int)last] = planet;
						}
					}
					else if (GlobalFunction.ActiveSet.SHAD[21][(int)planet] > 1.0)
					{
						last += 1;
						this.listB[(int)last] = planet;
					}
				}
			}
			catch (Exception)
			{
			}
			return (sbyte)last;
		}

		/// <summary>
		/// House-from-Moon counterpart of AllInHouses; a count of 0 returns false.
		/// </summary>
		private bool AllInHousesFromMoon(sbyte[] planets, sbyte count, sbyte[] targetHouses, sbyte targetCount)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					for (sbyte j = 0; j < targetCount; j += 1)
					{
						if (this.HouseFromMoon(planets[(int)i]) == targetHouses[(int)j])
						{
							result = true;
							break;
						}
						result = false;
					}
					if (!result)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Takes the bhava middle of the house holding the first listed body and returns the body
		/// whose Astronomy.yw(middle − degree, 360) is smallest; ties go to the later body because
		/// of &lt;=. Returns 0 when count is 0. kpHouse.CalcBhavaDegrees must have run first.
		/// </summary>
		private sbyte NearestToCusp(sbyte[] planets, short count)
		{
			sbyte result = 0;
			try
			{
				double cusp = this.kpHouse.bhavaMiddle[(int)this.planetHouses[(int)planets[0]]];
				double nearest = 360.0;
				for (sbyte i = 0; i < count; i += 1)
				{
					double distance = Astronomy.yw(cusp - GlobalFunction.ActiveSet.PlanetDegree[(int)planets[(int)i]], 360.0);
					if (distance <= nearest)
					{
						nearest = distance;
						result = planets[(int)i];
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Lord, per Astronomy.RLord, of the body's navamsa sign.
		/// </summary>
		private sbyte NavamsaLord(sbyte planet)
		{
			return (sbyte)Astronomy.RLord((byte)this.navamsa[(int)planet]);
		}

		private bool IsFriendSign(sbyte planet)
		{
			return this.dignity[(int)planet] == 4;
		}

		/// <summary>
		/// Same sign computation as HouseLord without the lord lookup, so it returns 1 to 12 for
		/// the given house.
		/// </summary>
		private sbyte SignOfHouse(sbyte house)
		{
			sbyte sign = (sbyte)Astronomy.yw((double)(GlobalFunction.ActiveSet.Rasi[0] + (house - 1)), 12.0);
			if (sign == 0)
			{
				sign = 12;
			}
			return sign;
		}

		/// <summary>
		/// Tests entries against the benefic set {2,4,5,6}: the result turns true at the first
		/// match and the loop stops at the first entry that matches nothing. Every caller passes a
		/// count of 1, where this is a plain membership test.
		/// </summary>
		private bool AllBenefics(sbyte[] planets, sbyte count)
		{
			bool result = false;
			sbyte[] beneficSet = new sbyte[] { 2, 4, 5, 6 };
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					bool found = false;
					for (sbyte j = 0; j < 4; j += 1)
					{
						if (planets[(int)i] == beneficSet[(int)j])
						{
							result = true;
							found = true;
						}
					}
					if (!found)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		private bool IsDebilitated(sbyte planet)
		{
			return this.dignity[(int)planet] == 7;
		}

		/// <summary>
		/// Compacts to bodies whose dignity code is 5 or above and returns the last kept index; aqy
		/// uses a result below 0 to mean no weak body was found.
		/// </summary>
		private sbyte KeepWeak(ref sbyte[] planets, sbyte count)
		{
			short last = 0;
			try
			{
				last = -1;
				for (sbyte i = 0; i < count; i += 1)
				{
					if (this.dignity[(int)planets[(int)i]] >= 5)
					{
						last += 1;
						planets[(int)last] = planets[(int)i];
					}
				}
			}
			catch (Exception)
			{
			}
			return (sbyte)last;
		}

		private bool IsOddNavamsa(sbyte planet)
		{
			return Astronomy.yw((double)this.navamsa[(int)planet], 2.0) == 1.0;
		}

		private bool IsInOddSign(sbyte planet)
		{
			return Astronomy.yw((double)GlobalFunction.ActiveSet.Rasi[(int)planet], 2.0) == 1.0;
		}

		private bool IsInEvenSign(sbyte planet)
		{
			return Astronomy.yw((double)GlobalFunction.ActiveSet.Rasi[(int)planet], 2.0) == 0.0;
		}

		/// <summary>
		/// True as soon as one of the given bodies casts one of the tested relations on the house;
		/// a count of 0 returns false.
		/// </summary>
		private bool AnyAspectsHouse(sbyte house, sbyte[] planets, sbyte count)
		{
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					sbyte planet = planets[(int)i];
					sbyte distance = Convert.ToSByte(Astronomy.yw((double)(house - this.planetHouses[(int)planet]), 12.0) + 1.0);
					if (distance == 7 || distance == 1 || (planet == 3 && (distance == 4 || distance == 8)) || ((planet == 5 || planet == 8 || planet == 9) && (distance == 5 || distance == 9)) || (planet == 7 && (distance == 3 || distance == 10)))
					{
						return true;
					}
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Malefic membership test in the same shape as AllBenefics; every caller passes a count of
		/// 1.
		/// </summary>
		private bool AllMalefics(sbyte[] planets, sbyte count)
		{
			sbyte[] maleficSet = new sbyte[] { 1, 3, 7, 8, 9 };
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					bool found = false;
					for (sbyte j = 0; j < 4; j += 1)
					{
						if (planets[(int)i] == maleficSet[(int)j])
						{
							result = true;
							found = true;
						}
					}
					if (!found)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Groups signs into four classes by position: 1, 5, 9 give 0; 2, 6, 10 give 1; 3, 7, 11
		/// give 2; 4, 8, 12 give 3; any other value also gives 0. Example: sign 8 gives 3.
		/// </summary>
		private sbyte ElementOf(sbyte sign)
		{
			sbyte result = 0;
			switch (sign)
			{
			case 1:
			case 5:
			case 9:
				result = 0;
				break;
			case 2:
			case 6:
			case 10:
				result = 1;
				break;
			case 3:
			case 7:
			case 11:
				result = 2;
				break;
			case 4:
			case 8:
			case 12:
				result = 3;
				break;
			}
			return result;
		}

		/// <summary>
		/// Sign of the given house counted from the navamsa ascendant (navamsa[0]), with 0 treated
		/// as 12.
		/// </summary>
		private sbyte NavamsaSignAt(sbyte house)
		{
			sbyte sign = 0;
			try
			{
				sign = (sbyte)Astronomy.yw((double)(this.navamsa[0] + (house - 1)), 12.0);
				if (sign == 0)
				{
					sign = 12;
				}
				Astronomy.RLord((byte)sign);
			}
			catch (Exception)
			{
			}
			return sign;
		}

		/// <summary>
		/// Navamsa counterpart of AllInHouses: each body's navamsa house is one plus Astronomy.yw
		/// of its navamsa sign minus navamsa[0], with 12.
		/// </summary>
		private bool AllInNavamsaHouses(sbyte[] planets, sbyte count, sbyte[] targetHouses, sbyte targetCount)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					for (sbyte j = 0; j < targetCount; j += 1)
					{
						sbyte house = Convert.ToSByte(Astronomy.yw((double)(this.navamsa[(int)planets[(int)i]] - this.navamsa[0]), 12.0) + 1.0);
						if (house == targetHouses[(int)j])
						{
							result = true;
							break;
						}
						result = false;
					}
					if (!result)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Single-body form of AllInNavamsaHouses, with no try block.
		/// </summary>
		private bool IsInNavamsaHouse(sbyte planet, sbyte house)
		{
			sbyte actual = Convert.ToSByte(Astronomy.yw((double)(this.navamsa[(int)planet] - this.navamsa[0]), 12.0) + 1.0);
			return actual == house;
		}

		/// <summary>
		/// True when every one of the first count bodies has dignity code 6; a count of 0 returns
		/// false.
		/// </summary>
		private bool AllInEnemySign(sbyte[] planets, sbyte count)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					if (this.dignity[(int)planets[(int)i]] == 6)
					{
						result = true;
					}
					else
					{
						result = false;
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Same computation as NavamsaSignAt; aqy uses it to test the navamsa ascendant's sign for
		/// yoga 2969.
		/// </summary>
		private sbyte NavamsaSignOf(sbyte house)
		{
			sbyte sign = 0;
			try
			{
				sign = (sbyte)Astronomy.yw((double)(this.navamsa[0] + (house - 1)), 12.0);
				if (sign == 0)
				{
					sign = 12;
				}
			}
			catch (Exception)
			{
			}
			return sign;
		}

		/// <summary>
		/// Like AllDignified but accepts only codes 1, 3 and 4, not 2; a count of 0 returns false.
		/// </summary>
		private bool AllWellPlaced(sbyte[] planets, sbyte count)
		{
			bool result = false;
			try
			{
				for (sbyte i = 0; i < count; i += 1)
				{
					byte value = this.dignity[(int)planets[(int)i]];
					if (value == 3 || value == 1 || value == 4)
					{
						result = true;
					}
					else
					{
						result = false;
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// For each body 1 to 9, counts how many of the ten charts listed in vargas place it in the
		/// sign given by its exaltSigns entry plus one, by its moolaSigns entry plus one, or in a
		/// sign whose lord per Astronomy.RLord is the body itself; each count ends between 0 and
		/// 10. Divisional charts are computed first when VargaCalcFlag is false. aqy groups bodies
		/// by these counts for yogas 3008 to 3013.
		/// </summary>
		private void CountVargaDignity(ref sbyte[] counts)
		{
			sbyte[] vargas = new sbyte[] { 0, 1, 2, 4, 5, 6, 7, 8, 12, 15 };
			sbyte[] exaltSigns = new sbyte[] { 0, 1, 9, 5, 3, 11, 6, 2, 8 };
			sbyte[] moolaSigns = new sbyte[] { 4, 1, 0, 5, 8, 6, 10, 5, 11 };
			try
			{
				Astronomy astronomy = new Astronomy();
				if (!GlobalFunction.ActiveSet.VargaCalcFlag)
				{
					astronomy.CalcVargas();
				}
				// Counts are zeroed first so a reused array does not carry totals from an earlier
				// chart.
				for (sbyte i = 0; i <= 9; i += 1)
				{
					counts[(int)i] = 0;
				}
				for (sbyte planet = 1; planet <= 9; planet += 1)
				{
					for (sbyte i = 0; i <= 9; i += 1)
					{
						if (GlobalFunction.ActiveSet.ChartMatrix[(int)vargas[(int)i]][(int)planet] == exaltSigns[planet - 1] + 1 || GlobalFunction.ActiveSet.ChartMatrix[(int)vargas[(int)i]][(int)planet] == moolaSigns[planet - 1] + 1 || Astronomy.RLord(GlobalFunction.ActiveSet.ChartMatrix[(int)vargas[(int)i]][(int)planet]) == planet)
						{
							counts[(int)planet] += 1;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Records one found yoga: joins the first count body numbers with the separator from c.wg,
		/// adds the yogaGroup offset, then appends the text and the number. Example: with yogaGroup
		/// 4 and yogaNo 6 the stored number is 1006. If building the text throws, neither list is
		/// appended, so the two lists stay index-aligned. planets[0] is written even when count is
		/// 0.
		/// </summary>
		private void AddYoga(sbyte weight, ushort yogaNo, sbyte[] planets, sbyte count)
		{
			try
			{
				string text = planets[0].ToString();
				for (byte i = 1; i < count; i += 1)
				{
					text = text + c.wg(1246008177) + planets[(int)i].ToString();
				}
				switch (this.yogaGroup)
				{
				case 3:
					yogaNo += 800;
					break;
				case 4:
					yogaNo += 1000;
					break;
				case 5:
					yogaNo += 1300;
					break;
				case 6:
					yogaNo += 1700;
					break;
				case 7:
					yogaNo += 2000;
					break;
				case 8:
					yogaNo += 2400;
					break;
				case 12:
					yogaNo += 2900;
					break;
				}
				// Both appends happen together; CallYogaCalc and CallYogaPrediction rely on the
				// two lists having matching indexes.
				this.YogaPlanetArr.Add(text);
				text = string.Empty;
				this.yogaNumbers.Add(yogaNo);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// First pass. Derives the shared chart state, clears the result lists, then tests
		/// yogaGroup 1 rules (numbers stored unchanged) from yoga 1 up to 779. It must run before
		/// aqx and aqy, which read planetHouses, dignity, navamsa and navamsaDignity without
		/// recomputing them.
		/// </summary>
		internal void bcj()
		{
			try
			{
				sbyte[] aspectors = new sbyte[1];
				sbyte[] signs = new sbyte[6];
				sbyte other = 0;
				sbyte twelfthLord = 0;
				sbyte found = 0;
				sbyte found2 = 0;
				sbyte last = 0;
				bool ok = false;
				sbyte value = 0;
				// allPlanets is row 11 itself, not a copy; rules only copy out of it, and writing
				// into it would change the starting list of every later rule.
				sbyte[] allPlanets = this.patterns[11];
				// KP bhava degrees from cusps 1 and 10 must exist before NearestToCusp reads
				// bhavaMiddle.
				this.kpHouse.CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);
				for (sbyte i = 0; i <= 12; i += 1)
				{
					// House of each Rasi index relative to Rasi[0]: one plus Astronomy.yw of the
					// sign difference with 12.
					this.planetHouses[(int)i] = Convert.ToSByte(Astronomy.yw((double)(GlobalFunction.ActiveSet.Rasi[(int)i] - GlobalFunction.ActiveSet.Rasi[0]), 12.0) + 1.0);
				}
				Teva teva = new Teva();
				// Replaces the initial dignity values with codes for the current chart's signs.
				teva.CalcPlacement(ref this.dignity, GlobalFunction.ActiveSet.Rasi);
				Astronomy astronomy = new Astronomy();
				// Shadbala is computed only when not already flagged, because StrengthGrade and
				// CollectStrong read SHAD[21].
				if (!GlobalFunction.ActiveSet.ShadbalaCalcFlag)
				{
					astronomy.CalcShadbala();
				}
				for (sbyte i = 0; i <= 9; i += 1)
				{
					// Navamsa sign from the body's degree times 9/30, truncated to sbyte, passed
					// through Astronomy.yw with 12, plus one; for degrees below 360 the product
					// stays below 108, so the sbyte cast cannot overflow.
					this.navamsa[(int)i] = Convert.ToSByte(Astronomy.yw((double)((sbyte)(GlobalFunction.ActiveSet.PlanetDegree[(int)i] * 9.0 / 30.0)), 12.0) + 1.0);
				}
				for (sbyte i = 0; i <= 9; i += 1)
				{
					// Second varga: Astronomy.yw of the degree with 30, times 5/30 and truncated,
					// plus 6 when (rasi − 1) is even or 1 when it is odd, then through
					// Astronomy.yw with 12 and plus one.
					this.varga[(int)i] = Convert.ToSByte(Astronomy.yw((double)((sbyte)(Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)i], 30.0) * 5.0 / 30.0) + ((GlobalFunction.ActiveSet.Rasi[(int)i] - 1) % 2 == 0 ? 6 : 1)), 12.0) + 1.0);
				}
				// Must follow the navamsa loop, which it reads.
				this.FillNavamsaDignity(ref this.navamsaDignity);
				// Clearing here keeps repeated CallYogaCalc runs from accumulating results from
				// earlier charts.
				this.yogaNames.Clear();
				this.yogaNumbers.Clear();
				this.YogaPlanetArr.Clear();
				this.yogaGroup = 1;
				// Bodies 3 to 7 each in a kendra with dignity code 1 to 3 give yoga numbers 1 to 5
				// (body number minus 2).
				for (sbyte planet = this.mars; planet <= this.saturn; planet += 1)
				{
					this.listA[0] = planet;
					if (this.IsExaltedOrOwn(planet) && this.AllInHouses(this.listA, 1, this.kendras, 4))
					{
						this.AddYoga(0, (ushort)(planet - 2), this.listA, 1);
					}
				}
				// All nine bodies inside the house set of row r, for r from 0 to 9, give yoga r +
				// 6, that is 6 to 15.
				for (int row = 0; row <= 9; row++)
				{
					allPlanets.CopyTo(this.listA, 0);
					this.patterns[row].CopyTo(this.houses, 0);
					if (this.AllInHouses(this.listA, 9, this.houses, (sbyte)this.patterns[row].Length))
					{
						this.AddYoga(0, (ushort)(row + 6), this.listA, 9);
					}
				}
				// Yoga 16: bodies 3 to 9 found in the 12th house as counted by ShiftHouses from
				// the Sun's house, reported together with the Sun (listB holds body 1).
				this.houses[0] = 12;
				this.ShiftHouses(this.sun, ref this.houses, 1);
				this.patterns[10].CopyTo(this.listA, 0);
				this.listB[0] = 1;
				found = this.KeepInHouses(ref this.listA, 7, this.houses, 1);
				if (found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref value);
					this.AddYoga(0, 16, this.listA, value);
				}
				// Yogas 17 and 18 rerun the same filter: at least three bodies with dignity codes
				// 1 to 3 give 17, at least five give 18.
				allPlanets.CopyTo(this.listA, 0);
				found = Convert.ToSByte(this.KeepDignified(ref this.listA, 9) + 1);
				if (found >= 3)
				{
					this.AddYoga(0, 17, this.listA, found);
				}
				allPlanets.CopyTo(this.listA, 0);
				found = Convert.ToSByte(this.KeepDignified(ref this.listA, 9) + 1);
				if (found >= 5)
				{
					this.AddYoga(6, 18, this.listA, found);
				}
				// Yogas 23, 24, 80 and 88 each require a fixed set of signs for the ascendant and
				// named bodies; the reported list comes from the pattern row copied just before
				// each test.
				this.patterns[13].CopyTo(this.listA, 0);
				if (this.IsAscendantSign(this.taurus) && this.IsInSign(this.moon, this.taurus) && this.IsInSign(this.saturn, this.aquarius) && this.IsInSign(this.sun, this.leo) && this.IsInSign(this.jupiter, this.scorpio))
				{
					this.AddYoga(1, 23, this.listA, 4);
				}
				this.patterns[14].CopyTo(this.listA, 0);
				if (this.IsAscendantSign(this.capricorn) && this.IsInSign(this.saturn, this.capricorn) && this.IsInSign(this.moon, this.pisces) && this.IsInSign(this.mars, this.gemini) && this.IsInSign(this.mercury, this.virgo) && this.IsInSign(this.jupiter, this.sagittarius))
				{
					this.AddYoga(0, 24, this.listA, 5);
				}
				// Yoga 45: Moon and Jupiter both in houses 3 or 10, with Jupiter exalted.
				this.listA[0] = 2;
				this.listA[1] = 5;
				this.houses[0] = 3;
				this.houses[1] = 10;
				if (this.AllInHouses(this.listA, 2, this.houses, 2) && this.IsExalted(this.jupiter))
				{
					this.AddYoga(1, 45, this.listA, 2);
				}
				// Yoga 56 needs exactly one benefic in house 1 with a grade above 2; the second
				// filter runs over the already compacted listA, whose entries past index 0 still
				// hold the original benefic values, and needs three of those four in house 9,
				// before all nine bodies must sit in row 15's houses.
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 1;
				if (this.KeepInHouses(ref this.listA, 4, this.houses, 1) == 0 && this.StrengthGrade(this.listA[0]) > 2)
				{
					this.houses[0] = 9;
					if (this.KeepInHouses(ref this.listA, 4, this.houses, 1) + 1 == 3)
					{
						allPlanets.CopyTo(this.listA, 0);
						this.patterns[15].CopyTo(this.houses, 0);
						if (this.AllInHouses(this.listA, 9, this.houses, 6))
						{
							this.AddYoga(1, 56, this.listA, 9);
						}
					}
				}
				// Yoga 57: Venus or Jupiter in own sign in house 4, the full-Moon window met with
				// the Moon in house 9, and the bodies other than Moon and Venus in houses 1, 3 and
				// 11.
				this.patterns[16].CopyTo(this.houses, 0);
				this.listB[0] = 2;
				this.listB[1] = 6;
				allPlanets.CopyTo(this.listA, 0);
				found = this.RemovePlanets(ref this.listA, 9, this.listB, 2);
				this.listA.CopyTo(this.listC, 0);
				if ((this.IsOwnSign(this.venus) && this.IsInHouse(this.venus, 4)) || (this.IsOwnSign(this.jupiter) && this.IsInHouse(this.jupiter, 4)))
				{
					if (this.IsFullMoon() && this.IsInHouse(this.moon, 9) && this.AllInHouses(this.listC, found, this.houses, 3))
					{
						allPlanets.CopyTo(this.listA, 0);
						this.AddYoga(1, 57, this.listA, 9);
					}
				}
				// Yoga 75: Sun, Moon and Jupiter (row 17) each in the 3rd or 5th house counted by
				// ShiftHouses from Mars; the reported list is row 18, which adds Mars.
				this.patterns[17].CopyTo(this.listA, 0);
				this.houses[0] = 3;
				this.houses[1] = 5;
				this.ShiftHouses(this.mars, ref this.houses, 2);
				if (this.AllInHouses(this.listA, 3, this.houses, 2))
				{
					this.patterns[18].CopyTo(this.listA, 0);
					this.AddYoga(1, 75, this.listA, 3);
				}
				this.patterns[19].CopyTo(this.listA, 0);
				if (this.IsAscendantSign(this.aries) && this.IsInSign(this.jupiter, this.leo) && this.IsInSign(this.sun, this.leo) && this.IsInSign(this.saturn, this.aquarius) && this.IsInSign(this.moon, this.taurus) && this.IsInSign(this.mars, this.scorpio) && this.IsInSign(this.mercury, this.gemini))
				{
					this.AddYoga(0, 80, this.listA, 6);
				}
				this.patterns[20].CopyTo(this.listA, 0);
				// value takes the truncated Astronomy.yw of Saturn's degree with 30; yoga 88 needs
				// it below 15, and no rule in between writes value, so yoga 136 below still reads
				// this same figure.
				value = (sbyte)Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)this.saturn], 30.0);
				if (value < 15 && this.IsInSign(this.sun, this.leo) && this.IsInSign(this.venus, this.libra) && this.IsInSign(this.mars, this.aries) && this.IsInSign(this.moon, this.cancer) && this.IsInSign(this.mercury, this.virgo))
				{
					this.AddYoga(0, 88, this.listA, 6);
				}
				allPlanets.CopyTo(this.listA, 0);
				allPlanets.CopyTo(this.listB, 0);
				if (this.KeepOwnSign(ref this.listA, 9) == 9 && this.KeepVargottama(ref this.listB, 9) == 9)
				{
					allPlanets.CopyTo(this.listA, 0);
					this.AddYoga(0, 89, this.listA, 9);
				}
				// Yoga 97 keeps the bodies whose rasi equals their second-varga sign and fires for
				// any count of one or more.
				allPlanets.CopyTo(this.listA, 0);
				last = -1;
				for (sbyte i = 0; i < 9; i += 1)
				{
					if (GlobalFunction.ActiveSet.Rasi[(int)this.listA[(int)i]] == this.varga[(int)this.listA[(int)i]])
					{
						last += 1;
						this.listA[(int)last] = this.listA[(int)i];
					}
				}
				if (last >= 0)
				{
					this.AddYoga(0, 97, this.listA, Convert.ToSByte(last + 1));
				}
				// Yogas 132 to 135 test all of a body list inside one house set: bodies 1 to 7 in
				// houses 2, 6, 8, 12; bodies 1, 4, 7 in house 8 with all benefics in house 1; all
				// nine in houses 1, 5, 7, 9; bodies 1 to 7 in houses 7, 10, 11.
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[21].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 4))
				{
					this.AddYoga(0, 132, this.listA, 7);
				}
				this.patterns[22].CopyTo(this.listA, 0);
				this.houses[0] = 8;
				ok = this.AllInHouses(this.listA, 3, this.houses, 1);
				this.houses[0] = 1;
				this.benefics.CopyTo(this.listB, 0);
				if (ok && this.AllInHouses(this.listB, 4, this.houses, 1))
				{
					this.AddYoga(0, 133, this.listA, 3);
				}
				allPlanets.CopyTo(this.listA, 0);
				this.patterns[23].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 9, this.houses, 4))
				{
					this.AddYoga(0, 134, this.listA, 9);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[24].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 3))
				{
					this.AddYoga(0, 135, this.listA, 7);
				}
				if (value == 0)
				{
					allPlanets.CopyTo(this.listA, 0);
					this.AddYoga(0, 136, this.listA, 9);
				}
				allPlanets.CopyTo(this.listA, 0);
				if (this.AllInHouses(this.listA, 9, this.kendras, 4))
				{
					this.AddYoga(0, 137, this.listA, 9);
				}
				// Yoga 138 is recorded once: with all five malefics in kendras, otherwise with all
				// four benefics in kendras.
				this.malefics.CopyTo(this.listA, 0);
				this.benefics.CopyTo(this.listB, 0);
				if (this.AllInHouses(this.listA, 5, this.kendras, 4))
				{
					this.AddYoga(0, 138, this.listA, 5);
				}
				else if (this.AllInHouses(this.listB, 4, this.kendras, 4))
				{
					this.AddYoga(0, 138, this.listB, 4);
				}
				// Yoga 144: bodies 1 to 7 all in the signs of row 25.
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[25].CopyTo(signs, 0);
				if (this.AllInSigns(this.listA, 7, signs, 6))
				{
					this.AddYoga(0, 144, this.listA, 7);
				}
				// Yoga 151: Jupiter in the 6th, 8th or 12th counted by ShiftHouses from the Moon,
				// while the Moon itself is outside every kendra.
				this.patterns[26].CopyTo(this.houses, 0);
				this.ShiftHouses(this.moon, ref this.houses, 3);
				this.listA[0] = 5;
				ok = this.AllInHouses(this.listA, 1, this.houses, 3);
				this.listA[0] = 2;
				if (ok && !this.AllInHouses(this.listA, 1, this.kendras, 4))
				{
					this.listA[0] = 2;
					this.listA[1] = 5;
					this.AddYoga(0, 151, this.listA, 2);
				}
				// Yoga 152 accepts the benefics in houses 3, 6, 10, 11 counted from Rasi[0], or
				// failing that the same houses counted by ShiftHouses from the Moon.
				this.benefics.CopyTo(this.listA, 0);
				this.patterns[27].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 4, this.houses, 4))
				{
					this.AddYoga(0, 152, this.listA, 4);
				}
				else
				{
					this.ShiftHouses(this.moon, ref this.houses, 4);
					if (this.AllInHouses(this.listA, 4, this.houses, 4))
					{
						this.AddYoga(0, 152, this.listA, 4);
					}
				}
				// Yoga 153 first tries benefics in the 10th counted from the Moon, reported with
				// the Moon; otherwise it tries benefics in house 10 counted from Rasi[0], reported
				// without the Moon.
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 10;
				this.ShiftHouses(this.moon, ref this.houses, 1);
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (found >= 0)
				{
					this.listB[0] = 2;
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref value);
					this.AddYoga(0, 153, this.listA, value);
				}
				else
				{
					this.benefics.CopyTo(this.listA, 0);
					this.houses[0] = 10;
					found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
					if (found >= 0)
					{
						this.AddYoga(0, 153, this.listA, Convert.ToSByte(found + 1));
					}
				}
				// Yoga 154: the lord of the sign holding the ascendant lord and the lord of the
				// Moon's sign, deduplicated by Merge, must all be in kendras; the other bodies
				// that relate to them are collected into listC, and the yoga fires when one of the
				// entries the loop checks has a grade above 2.
				value = (sbyte)Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[(int)Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[0])]);
				this.listA[0] = value;
				value = (sbyte)Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[2]);
				this.listC[0] = value;
				this.Merge(ref this.listA, 1, this.listC, 1, ref value);
				if (this.AllInHouses(this.listA, value, this.kendras, 4))
				{
					allPlanets.CopyTo(this.listB, 0);
					found2 = this.RemovePlanets(ref this.listB, 9, this.listA, value);
					found = this.CollectAspects(this.listA, value, this.listB, found2);
					for (sbyte i = 0; i < found; i += 1)
					{
						if (this.StrengthGrade(this.listC[(int)i]) > 2)
						{
							// Merge reads value as the count before writing the new total into it.
							this.Merge(ref this.listA, value, this.listC, (short)(found + 1), ref value);
							this.AddYoga(0, 154, this.listA, value);
							break;
						}
					}
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.houses[0] = 5;
				this.houses[1] = 6;
				this.houses[2] = 7;
				if (this.AllInHouses(this.listA, 7, this.houses, 3))
				{
					this.AddYoga(0, 155, this.listA, 7);
				}
				// Yoga 158: Moon with dignity code 1 to 3 in a kendra or a trikona.
				this.listA[0] = 2;
				if (this.IsExaltedOrOwn(this.moon))
				{
					if (this.AllInHouses(this.listA, 1, this.kendras, 4) || this.AllInHouses(this.listA, 1, this.trikonas, 3))
					{
						this.AddYoga(0, 158, this.listA, 1);
					}
				}
				// Yoga 159: the 5th lord, Jupiter and Saturn, deduplicated, all with dignity code
				// 1 to 4 and all in kendras or all in trikonas.
				value = this.HouseLord(5);
				this.listA[0] = value;
				this.listB[0] = 5;
				this.listB[1] = 7;
				this.Merge(ref this.listA, 1, this.listB, 2, ref value);
				if (this.AllDignified(this.listA, value))
				{
					if (this.AllInHouses(this.listA, value, this.kendras, 4) || this.AllInHouses(this.listA, value, this.trikonas, 3))
					{
						this.AddYoga(0, 159, this.listA, value);
					}
				}
				// Yoga 165: malefics that cast a relation on house 6 while the 6th lord sits in 6,
				// 8 or 12; the reported list is those malefics plus the lord.
				this.malefics.CopyTo(this.listA, 0);
				value = this.HouseLord(6);
				this.listB[0] = value;
				this.patterns[28].CopyTo(this.houses, 0);
				found = this.KeepAspectingHouse(6, ref this.listA, 5);
				if (found >= 0 && this.AllInHouses(this.listB, 1, this.houses, 3))
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref value);
					this.AddYoga(100, 165, this.listA, value);
				}
				// Yoga 167: 8th lord in 6, 8 or 12.
				value = this.HouseLord(8);
				this.listA[0] = value;
				this.patterns[29].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 1, this.houses, 3))
				{
					this.AddYoga(0, 167, this.listA, 1);
				}
				// Yoga 171: 12th lord in 6, 8 or 12 with at least one malefic (row 30) casting a
				// relation on the 12th lord's house.
				this.listB[0] = this.HouseLord(12);
				this.patterns[30].CopyTo(this.listA, 0);
				this.patterns[31].CopyTo(this.houses, 0);
				found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 5);
				if (this.AllInHouses(this.listB, 1, this.houses, 3) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref value);
					this.AddYoga(0, 171, this.listA, value);
				}
				// Yoga 239 tests the lord of the sign holding the ascendant lord: dignity code 1
				// to 3 and in a kendra or trikona.
				value = this.HouseLord(1);
				value = this.Dispositor(value);
				this.listA[0] = value;
				if (this.IsExaltedOrOwn(value))
				{
					if (this.AllInHouses(this.listA, 1, this.kendras, 4) || this.AllInHouses(this.listA, 1, this.trikonas, 3))
					{
						this.AddYoga(0, 239, this.listA, 1);
					}
				}
				// Builds the house set for yoga 241 from the houses of the 5th and 9th lords: if
				// the 5th lord's house is 6, 8 or 12 only the 9th lord's house is used; if neither
				// is, both are merged and other becomes their count; if only the 9th lord's is,
				// only the 5th lord's is kept and other stays 1.
				value = this.HouseLord(5);
				this.listA[0] = value;
				value = this.planetHouses[(int)value];
				this.houses[0] = value;
				value = this.HouseLord(9);
				this.listB[0] = value;
				value = this.planetHouses[(int)value];
				this.houses2[0] = value;
				other = 1;
				if (this.AllInHouses(this.houses, 1, this.dusthanas, 3))
				{
					this.houses2.CopyTo(this.houses, 0);
				}
				else if (!this.AllInHouses(this.houses2, 1, this.dusthanas, 3))
				{
					this.MergeSmall(ref this.houses, 1, this.houses2, 1, ref other);
				}
				// Yoga 241 then needs the lords of 1, 4, 7 and 10, deduplicated, all inside that
				// house set.
				this.listB[0] = this.HouseLord(1);
				this.listB[1] = this.HouseLord(4);
				this.listB[2] = this.HouseLord(7);
				this.listC[0] = this.HouseLord(10);
				this.Merge(ref this.listB, 3, this.listC, 1, ref value);
				if (this.AllInHouses(this.listB, value, this.houses, other))
				{
					this.AddYoga(0, 241, this.listB, value);
				}
				// Yogas 242 to 245 look at bodies 1 to 7: no two sharing a sign gives 242, and
				// exactly 6, 5 or 8 occupied signs give 243, 244 and 245.
				this.patterns[33].CopyTo(this.listA, 0);
				if (this.AllInSeparateSigns(this.listA, 7))
				{
					this.AddYoga(0, 242, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				if (this.CountInSigns(this.listA, 7) == 6)
				{
					this.AddYoga(0, 243, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				if (this.CountInSigns(this.listA, 7) == 5)
				{
					this.AddYoga(0, 244, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				if (this.CountInSigns(this.listA, 7) == 8)
				{
					this.AddYoga(0, 245, this.listA, 7);
				}
				// Yogas 249 to 255, 259 and 260, paired index by index with these houses: benefics
				// placed in the house, or failing that casting a relation on it, while the house's
				// lord is not combust, has dignity code 1 to 3 and sits in a good house.
				sbyte[] lordHouses = new sbyte[] { 1, 2, 3, 4, 5, 6, 7, 10, 11 };
				ushort[] lordYogas = new ushort[] { 249, 250, 251, 252, 253, 254, 255, 259, 260 };
				for (int k = 0; k < lordHouses.Length; k++)
				{
					sbyte house = lordHouses[k];
					this.benefics.CopyTo(this.listA, 0);
					this.houses[0] = house;
					// When no benefic is in the house KeepInHouses keeps nothing and leaves listA
					// untouched, so KeepAspectingHouse still sees all four benefics; found holds
					// whichever result was last computed.
					if ((found = this.KeepInHouses(ref this.listA, 4, this.houses, 1)) >= 0 || (found = this.KeepAspectingHouse(house, ref this.listA, 4)) >= 0)
					{
						// houses is overwritten with the good-house set inside the loop; the next
						// iteration only needs houses[0], which it sets again.
						this.goodHouses.CopyTo(this.houses, 0);
						value = this.HouseLord(house);
						this.listB[0] = value;
						if (this.IsNotCombust(value) && this.IsExaltedOrOwn(value) && this.AllInHouses(this.listB, 1, this.houses, 9))
						{
							this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref value);
							this.AddYoga(0, lordYogas[k], this.listA, value);
						}
					}
				}
				// Yoga 262: the first debilitated body's dispositor must be in a kendra from the
				// Moon, and so must the lord FixedLord returns for it; the report is the Moon with
				// that dispositor.
				allPlanets.CopyTo(this.listA, 0);
				found = this.KeepDebilitated(ref this.listA, 9);
				if (found >= 0)
				{
					value = this.Dispositor(this.listA[0]);
					this.listA[0] = value;
					found = this.KeepInHousesFromMoon(ref this.listA, 1, this.kendras, 4);
					if (found >= 0)
					{
						this.listA.CopyTo(this.listB, 0);
						other = this.FixedLord(value);
						this.listA[0] = other;
						found = this.KeepInHousesFromMoon(ref this.listA, 1, this.kendras, 4);
						if (found >= 0)
						{
							this.listA[0] = this.moon;
							this.listA[1] = value;
							this.Merge(ref this.listA, 2, this.listB, 1, ref value);
							this.AddYoga(0, 262, this.listA, value);
						}
					}
				}
				// Yoga 324: the 9th lord casts a relation on the ascendant lord or on house 1, and
				// sits in a kendra or trikona.
				this.listA[0] = this.HouseLord(9);
				this.listC[0] = this.HouseLord(1);
				if (this.IsAspectedBy(this.listC, 1, this.listA, 1) || !this.NoneAspectsHouse(1, this.listA, 1))
				{
					if (this.AllInHouses(this.listA, 1, this.kendras, 4) || this.AllInHouses(this.listA, 1, this.trikonas, 3))
					{
						this.Merge(ref this.listA, 1, this.listC, 1, ref value);
						this.AddYoga(0, 324, this.listA, value);
					}
				}
				// Yoga 326: 9th lord in house 4, 10th lord in a kendra, and Jupiter (body 5)
				// casting a relation on the 12th lord.
				value = this.HouseLord(9);
				this.listA[0] = value;
				other = this.HouseLord(10);
				this.listB[0] = other;
				twelfthLord = this.HouseLord(12);
				this.listC[0] = twelfthLord;
				aspectors[0] = 5;
				if (this.AllInHouse(this.listA, 1, 4) && this.AllInHouses(this.listB, 1, this.kendras, 4) && this.IsAspectedBy(this.listC, 1, aspectors, 1))
				{
					this.listA[0] = value;
					this.listA[1] = other;
					this.Merge(ref this.listA, 1, this.listC, 1, ref value);
					this.AddYoga(0, 326, this.listA, value);
				}
				// Yoga 327: Mercury exalted with the 9th lord casting a relation on it, and the
				// 11th lord in a kendra.
				value = this.HouseLord(9);
				this.listA[0] = value;
				other = this.HouseLord(11);
				this.listB[0] = other;
				this.listC[0] = 4;
				if (this.IsExalted(this.mercury) && this.IsAspectedBy(this.listC, 1, this.listA, 1) && this.AllInHouses(this.listB, 1, this.kendras, 4))
				{
					this.listA[0] = value;
					this.listA[1] = other;
					this.Merge(ref this.listA, 1, this.listC, 1, ref value);
					this.AddYoga(0, 327, this.listA, value);
				}
				allPlanets.CopyTo(this.listA, 0);
				// KeepExalted's last index is turned into a count here, and that count is what
				// KeepInHouses below reads.
				found = (sbyte)(this.KeepExalted(ref this.listA, 9) + 1);
				if (found >= 0)
				{
					this.houses[0] = 9;
					// Yoga 379: exalted bodies in house 9, joined with benefics that cast a
					// relation on house 9.
					found2 = this.KeepInHouses(ref this.listA, found, this.houses, 1);
					if (found2 >= 0)
					{
						this.listA.CopyTo(this.listB, 0);
						this.benefics.CopyTo(this.listA, 0);
						found = this.KeepAspectingHouse(9, ref this.listA, 4);
						if (found >= 0)
						{
							this.Merge(ref this.listA, (short)(found + 1), this.listB, (short)(found2 + 1), ref value);
							this.AddYoga(0, 379, this.listA, value);
						}
					}
				}
				// Yoga 450: the 2nd lord in house 3, with one of bodies 1 to 6 casting a relation
				// on it, and the lord in a friend sign or exalted; CollectAspects replaces listC,
				// so the list merged below holds the aspecting bodies, not the copy of all
				// planets.
				value = this.HouseLord(2);
				this.listA[0] = value;
				allPlanets.CopyTo(this.listC, 0);
				this.patterns[32].CopyTo(this.listB, 0);
				found = this.CollectAspects(this.listA, 1, this.listB, 6);
				if (this.AllInHouse(this.listA, 1, 3) && found >= 0)
				{
					if (this.AllInFriendSign(this.listA, 1) || this.IsExalted(value))
					{
						this.Merge(ref this.listC, found, this.listA, 1, ref value);
						this.AddYoga(0, 450, this.listC, value);
					}
				}
				// Yogas 478 to 485 need all of bodies 1 to 7 inside one house set: 1–7, 1–4, 4–7,
				// 7–10, {10,1}, {2,6,10}, {3,7,11} and {4,8,12} in that order.
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[33].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 7))
				{
					this.AddYoga(0, 478, this.listA, 7);
				}
				this.patterns[34].CopyTo(this.listA, 0);
				this.patterns[35].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 4))
				{
					this.AddYoga(0, 479, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[36].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 4))
				{
					this.AddYoga(0, 480, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[37].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 4))
				{
					this.AddYoga(0, 481, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.houses[0] = 10;
				this.houses[1] = 1;
				if (this.AllInHouses(this.listA, 7, this.houses, 2))
				{
					this.AddYoga(0, 482, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[38].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 3))
				{
					this.AddYoga(100, 483, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[39].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 3))
				{
					this.AddYoga(100, 484, this.listA, 7);
				}
				this.patterns[33].CopyTo(this.listA, 0);
				this.patterns[40].CopyTo(this.houses, 0);
				if (this.AllInHouses(this.listA, 7, this.houses, 3))
				{
					this.AddYoga(100, 485, this.listA, 7);
				}
				// Yogas 486 and 487: bodies 3 to 7 in the 2nd, respectively the 12th, counted by
				// ShiftHouses from the Moon, each reported with the Moon.
				this.houses[0] = 2;
				this.ShiftHouses(this.moon, ref this.houses, 1);
				this.patterns[41].CopyTo(this.listA, 0);
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (found >= 0)
				{
					this.listB[0] = 2;
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref value);
					this.AddYoga(0, 486, this.listA, value);
				}
				this.houses[0] = 12;
				this.ShiftHouses(this.moon, ref this.houses, 1);
				this.patterns[42].CopyTo(this.listA, 0);
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (found >= 0)
				{
					this.listB[0] = 2;
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref value);
					this.AddYoga(0, 487, this.listA, value);
				}
				// Yoga 488 narrows bodies 3 to 9 to those in the 2nd from the Moon by
				// HouseFromMoon, then filters that narrowed list for the 12th from the Moon, and
				// reports both with the Moon.
				this.patterns[43].CopyTo(this.listA, 0);
				this.houses[0] = 2;
				found = this.KeepInHousesFromMoon(ref this.listA, 7, this.houses, 1);
				if (found >= 0)
				{
					this.listA.CopyTo(this.listB, 0);
					this.houses[0] = 12;
					found2 = this.KeepInHousesFromMoon(ref this.listA, found, this.houses, 1);
					if (found2 >= 0)
					{
						this.Merge(ref this.listB, found, this.listA, found2, ref value);
						this.listA[0] = this.moon;
						this.Merge(ref this.listB, value, this.listA, 1, ref value);
						this.AddYoga(0, 488, this.listB, value);
					}
				}
				// Yoga 525: Moon in house 10, 10th lord in 2 or 6, ascendant lord in a kendra.
				value = this.HouseLord(10);
				this.listA[0] = value;
				other = this.HouseLord(1);
				this.listB[0] = other;
				this.houses[0] = 2;
				this.houses[1] = 6;
				this.listC[0] = this.moon;
				if (this.IsInHouse(this.moon, 10) && this.AllInHouses(this.listA, 1, this.houses, 2) && this.AllInHouses(this.listB, 1, this.kendras, 4))
				{
					this.listB[0] = value;
					this.listB[1] = other;
					this.Merge(ref this.listB, 2, this.listC, 1, ref value);
					this.AddYoga(0, 525, this.listB, value);
				}
				// Yoga 526: 10th lord graded above 2 with Jupiter casting a relation on it, and
				// the 11th lord in house 10.
				value = this.HouseLord(10);
				this.listA[0] = value;
				other = this.HouseLord(11);
				this.listB[0] = other;
				this.houses[0] = 2;
				this.houses[1] = 6;
				this.listC[0] = 5;
				if (this.StrengthGrade(value) > 2 && this.IsAspectedBy(this.listA, 1, this.listC, 1) && this.AllInHouse(this.listB, 1, 10))
				{
					this.listB[0] = value;
					this.listB[1] = other;
					this.Merge(ref this.listB, 2, this.listC, 1, ref value);
					this.AddYoga(0, 526, this.listB, value);
				}
				// Yogas 554, 555, 557, 558, 559 and 560 pair with the Sun, Saturn, Venus, Mars,
				// Moon and Mercury: at least four strong bodies (last index 3 or more) gathered in
				// one of houses 1, 4, 5, 7, 9 or 10, with the named body the one NearestToCusp
				// picks.
				sbyte[] strongPlanets = new sbyte[] { this.sun, this.saturn, this.venus, this.mars, this.moon, this.mercury };
				ushort[] strongYogas = new ushort[] { 554, 555, 557, 558, 559, 560 };
				for (int k = 0; k < strongPlanets.Length; k++)
				{
					allPlanets.CopyTo(this.listA, 0);
					// CollectStrong writes listB, which is what the house and cusp tests read, and
					// it is rebuilt on each iteration.
					found = this.CollectStrong(this.listA, 9);
					if (found >= 3 && (this.AllInHouse(this.listB, found, 1) || this.AllInHouse(this.listB, found, 4) || this.AllInHouse(this.listB, found, 5) || this.AllInHouse(this.listB, found, 7) || this.AllInHouse(this.listB, found, 9) || this.AllInHouse(this.listB, found, 10)))
					{
						if (this.NearestToCusp(this.listB, found) == strongPlanets[k])
						{
							this.listA[0] = strongPlanets[k];
							this.AddYoga(0, strongYogas[k], this.listA, 1);
						}
					}
				}
				// Yoga 561: at least four strong bodies, at least three of them in house 10, and
				// the 10th lord graded above 2.
				allPlanets.CopyTo(this.listA, 0);
				found = this.CollectStrong(this.listA, 9);
				this.listC[0] = this.HouseLord(10);
				if (found >= 3)
				{
					this.houses[0] = 10;
					found = this.KeepInHouses(ref this.listB, found, this.houses, 1);
					if (found >= 2 && this.StrengthGrade(this.listC[0]) > 2)
					{
						this.Merge(ref this.listB, found, this.listC, 1, ref value);
						this.AddYoga(0, 561, this.listB, value);
					}
				}
				// Yoga 562: 10th lord in house 7 with a grade below 3.
				this.listA[0] = this.HouseLord(10);
				if (this.IsInHouse(this.listA[0], 7) && this.StrengthGrade(this.listA[0]) < 3)
				{
					this.AddYoga(0, 562, this.listA, 1);
				}
				// Yoga 631: ascendant in sign 1 and Jupiter in house 9, with the 12th and 9th
				// lords related by a cast relation either way or sharing a house.
				this.listA[0] = this.HouseLord(12);
				this.listB[0] = this.HouseLord(9);
				if (this.IsAscendantSign(this.aries) && this.IsInHouse(this.jupiter, 9))
				{
					if (this.IsAspectedBy(this.listA, 1, this.listB, 1) || this.IsAspectedBy(this.listB, 1, this.listA, 1) || this.IsInHouse(this.listA[0], this.planetHouses[(int)this.listB[0]]) || this.IsInHouse(this.listB[0], this.planetHouses[(int)this.listA[0]]))
					{
						this.Merge(ref this.listB, 1, this.listA, 1, ref value);
						this.AddYoga(0, 631, this.listB, value);
					}
				}
				// Yoga 675: bodies 3, 6, 7 and 8 (row 44) all in sign 6.
				this.patterns[44].CopyTo(this.listA, 0);
				signs[0] = this.virgo;
				if (this.AllInSigns(this.listA, 4, signs, 1))
				{
					this.AddYoga(1, 675, this.listA, 4);
				}
				// Yoga 679: Moon and Mars in the same house.
				this.listA[0] = this.moon;
				this.listA[1] = this.mars;
				if (this.IsInHouse(this.moon, this.planetHouses[(int)this.mars]))
				{
					this.AddYoga(1, 679, this.listA, 2);
				}
				// Yoga 680: Jupiter in sign 6 or 7, Venus in 1 or 2, Mercury in 8, and the Moon,
				// Jupiter or Venus casting a relation on Mercury.
				this.listA[0] = this.mercury;
				this.listA[1] = this.jupiter;
				this.listA[2] = this.venus;
				this.benefics.CopyTo(this.listB, 0);
				this.listC[0] = this.mercury;
				found = this.RemovePlanets(ref this.listB, 4, this.listC, 1);
				if ((this.IsInSign(this.jupiter, this.virgo) || this.IsInSign(this.jupiter, this.libra)) && (this.IsInSign(this.venus, this.aries) || this.IsInSign(this.venus, this.taurus)) && this.IsInSign(this.mercury, this.scorpio) && this.CollectAspects(this.listC, 1, this.listB, found) >= 0)
				{
					this.Merge(ref this.listB, found, this.listA, 3, ref value);
					this.AddYoga(1, 680, this.listB, value);
				}
				// Yoga 773: Mercury and Jupiter both 10th from the Moon by HouseFromMoon.
				this.listA[0] = this.mercury;
				this.listA[1] = this.jupiter;
				this.houses[0] = 10;
				if (this.AllInHousesFromMoon(this.listA, 2, this.houses, 1))
				{
					this.AddYoga(100, 773, this.listA, 2);
				}
				// Yogas 776 to 779 share one list of lords of houses 1, 2, 3, 4, 5, 7, 9, 10 and
				// 11: the 8th lord in 12 or 6, then the 6th lord in 8 or 12, each with none of
				// those lords casting a relation on that house.
				this.listA[0] = this.HouseLord(11);
				this.listB[0] = this.HouseLord(8);
				this.listC[0] = this.HouseLord(1);
				this.listC[1] = this.HouseLord(2);
				this.listC[2] = this.HouseLord(3);
				this.listC[3] = this.HouseLord(4);
				this.listC[4] = this.HouseLord(5);
				this.listC[5] = this.HouseLord(7);
				this.listC[6] = this.HouseLord(9);
				this.listC[7] = this.HouseLord(10);
				this.Merge(ref this.listC, 8, this.listA, 1, ref value);
				if (this.AllInHouse(this.listB, 1, 12) && this.NoneAspectsHouse(12, this.listC, value))
				{
					this.AddYoga(0, 776, this.listB, 1);
				}
				if (this.AllInHouse(this.listB, 1, 6) && this.NoneAspectsHouse(6, this.listC, value))
				{
					this.AddYoga(0, 777, this.listB, 1);
				}
				this.listA[0] = this.HouseLord(6);
				if (this.AllInHouse(this.listA, 1, 8) && this.NoneAspectsHouse(8, this.listC, value))
				{
					this.AddYoga(0, 778, this.listA, 1);
				}
				if (this.AllInHouse(this.listA, 1, 12) && this.NoneAspectsHouse(12, this.listC, value))
				{
					this.AddYoga(0, 779, this.listA, 1);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Second pass, run after bcj and reading the state it built. Groups 3 and 4 test the 3rd
		/// and 4th houses and their lords; every number is stored with 800 or 1000 added by
		/// AddYoga.
		/// </summary>
		internal void aqx()
		{
			sbyte found;
			sbyte found2;
			sbyte count = 0;
			try
			{
				// Group 3 makes every yoga number below land at 800 plus its value.
				this.yogaGroup = 3;
				this.benefics.CopyTo(this.listA, 0);
				// Yoga 814: benefics casting a relation on house 3 and others on Mars's house,
				// with Mars graded above 2; reported with Mars.
				this.listC[0] = this.mars;
				found = this.KeepAspectingHouse(3, ref this.listA, 4);
				if (found >= 0 && this.StrengthGrade(this.mars) > 2)
				{
					this.listA.CopyTo(this.listB, 0);
					this.benefics.CopyTo(this.listA, 0);
					found2 = this.KeepAspectingHouse(this.planetHouses[(int)this.mars], ref this.listA, 4);
					if (found2 >= 0)
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listB, (short)(found + 1), ref count);
						this.Merge(ref this.listA, count, this.listC, 1, ref count);
						this.AddYoga(13, 14, this.listA, count);
					}
				}
				// count is reused here to hold the 3rd lord's body number, not a count; yoga 829
				// fires when that lord's dispositor is in its own sign.
				count = this.HouseLord(3);
				sbyte lord = this.Dispositor(count);
				if (this.IsOwnSign(lord))
				{
					this.listB[0] = count;
					this.listB[1] = lord;
					this.listC[0] = lord;
					this.Merge(ref this.listB, 2, this.listC, 1, ref count);
					this.AddYoga(100, 29, this.listB, count);
				}
				// Yogas 839, 840 and 848: the 3rd lord with Mercury, with Jupiter, and with
				// Mercury in house 1.
				this.listB[0] = this.HouseLord(3);
				if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.mercury]))
				{
					this.listA[0] = this.mercury;
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(19, 39, this.listA, count);
				}
				this.listB[0] = this.HouseLord(3);
				if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.jupiter]))
				{
					this.listA[0] = this.jupiter;
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(40, 40, this.listA, count);
				}
				this.listB[0] = this.HouseLord(3);
				if (this.IsInHouse(this.listB[0], 1) && this.IsInHouse(this.mercury, 1))
				{
					this.listA[0] = this.mercury;
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(21, 48, this.listA, count);
				}
				// Yogas 850 and 854: malefics in house 3, and malefics casting a relation on the
				// 3rd lord's house.
				this.malefics.CopyTo(this.listA, 0);
				this.houses[0] = 3;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (found >= 0)
				{
					this.AddYoga(21, 50, this.listA, Convert.ToSByte(found + 1));
				}
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(3);
				found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 5);
				if (found >= 0)
				{
					this.Merge(ref this.listA, found, this.listB, 1, ref count);
					this.AddYoga(21, 54, this.listA, count);
				}
				// Yoga 891: benefics in house 3.
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 3;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (found >= 0)
				{
					this.AddYoga(13, 91, this.listA, Convert.ToSByte(found + 1));
				}
				// Yoga 906: 3rd lord with Ketu. Yoga 907 is tried as the 3rd lord with Rahu, then
				// the ascendant lord with Rahu, then Rahu alone in house 1.
				this.listB[0] = this.HouseLord(3);
				this.listA[0] = this.ketu;
				if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.ketu]))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(21, 106, this.listA, count);
				}
				this.listB[0] = this.HouseLord(3);
				this.listA[0] = this.rahu;
				if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.rahu]))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(20, 107, this.listA, count);
				}
				else
				{
					this.listB[0] = this.HouseLord(1);
					this.listA[0] = this.rahu;
					if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.rahu]))
					{
						this.Merge(ref this.listA, 1, this.listB, 1, ref count);
						this.AddYoga(0, 107, this.listA, count);
					}
					else if (this.IsInHouse(this.listA[0], 1))
					{
						this.AddYoga(0, 107, this.listA, 1);
					}
				}
				// Group 4 adds 1000 to every number from here to the end of this pass.
				this.yogaGroup = 4;
				// Yoga 1006: exalted bodies in house 4, the 9th lord in a kendra and the 4th lord
				// in a friend sign.
				this.patterns[11].CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(9);
				this.listC[0] = this.HouseLord(4);
				this.houses[0] = 4;
				found = this.KeepInHouses(ref this.listA, 9, this.houses, 1);
				if (found >= 0)
				{
					found2 = (sbyte)this.KeepExalted(ref this.listA, Convert.ToSByte(found + 1));
					if (found2 >= 0 && this.AllInHouses(this.listB, 1, this.kendras, 4) && this.AllInFriendSign(this.listC, 1))
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listB, 1, ref count);
						this.Merge(ref this.listA, count, this.listC, 1, ref count);
						this.AddYoga(9, 6, this.listA, count);
					}
				}
				// Yoga 1007: benefics in house 3 while the 3rd and 4th lords are both graded above
				// 2; count holds a lord here, not a count.
				this.benefics.CopyTo(this.listA, 0);
				count = this.HouseLord(3);
				lord = this.HouseLord(4);
				this.houses[0] = 3;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (found >= 0 && this.StrengthGrade(count) > 2 && this.StrengthGrade(lord) > 2)
				{
					this.AddYoga(9, 7, this.listA, Convert.ToSByte(found + 1));
				}
				// Yoga 1010: the 10th lord, 4th lord and Saturn, deduplicated, all in kendras.
				this.listA[0] = this.HouseLord(10);
				this.listA[1] = this.HouseLord(4);
				this.listB[0] = this.saturn;
				this.Merge(ref this.listA, 2, this.listB, 1, ref count);
				if (this.AllInHouses(this.listA, count, this.kendras, 4))
				{
					this.AddYoga(9, 10, this.listA, count);
				}
				// Yoga 1011: 4th lord in house 12 together with malefics there (only the first
				// four malefics are filtered).
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(4);
				this.houses[0] = 12;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (this.IsInHouse(this.listB[0], 12) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(10, 11, this.listA, count);
				}
				// Yoga 1012: the lord of the 4th lord's navamsa sign in house 12.
				this.listB[0] = this.HouseLord(4);
				this.listA[0] = this.NavamsaLord(this.listB[0]);
				if (this.IsInHouse(this.listA[0], 12))
				{
					this.AddYoga(10, 12, this.listA, 1);
				}
				// Yogas 1088 and 1089: the 10th, respectively 8th, lord in house 4 while malefics
				// cast a relation on house 4.
				this.listB[0] = this.HouseLord(10);
				this.malefics.CopyTo(this.listA, 0);
				found = this.KeepAspectingHouse(4, ref this.listA, 5);
				if (this.IsInHouse(this.listB[0], 4) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 88, this.listA, count);
				}
				this.listB[0] = this.HouseLord(8);
				this.malefics.CopyTo(this.listA, 0);
				found = this.KeepAspectingHouse(4, ref this.listA, 5);
				if (this.IsInHouse(this.listB[0], 4) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 89, this.listA, count);
				}
				// Merge with count 1 keeps only the Sun from listA and writes the 4th lord at
				// index 1 over the Moon; yoga 1090 then needs these in the 4th lord's house and
				// the Moon graded below 3.
				this.listB[0] = this.HouseLord(4);
				this.listA[0] = this.sun;
				this.listA[1] = this.moon;
				this.Merge(ref this.listA, 1, this.listB, 1, ref count);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				found = this.KeepInHouses(ref this.listA, count, this.houses, 1);
				if (found >= 0 && this.StrengthGrade(this.moon) < 3)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 90, this.listA, count);
				}
				// Yoga 1091 reports the first benefic in house 4 that is exalted or in a friend
				// sign.
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 4;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (found >= 0)
				{
					for (sbyte i = 0; i < found + 1; i += 1)
					{
						if (this.IsExalted(this.listA[(int)i]) || this.IsFriendSign(this.listA[(int)i]))
						{
							this.listA[0] = this.listA[(int)i];
							this.AddYoga(0, 91, this.listA, 1);
							break;
						}
					}
				}
				// Yoga 1094: Jupiter and Venus both in house 1.
				this.listA[0] = this.jupiter;
				this.listA[1] = this.venus;
				if (this.AllInHouse(this.listA, 2, 1))
				{
					this.AddYoga(0, 94, this.listA, 2);
				}
				// Yoga 1097: the ascendant and 4th lords each have a FriendPermanent value of 1
				// toward the other (value + 2 == 3), and Jupiter or Venus casts a relation on
				// each.
				this.listA[0] = this.jupiter;
				this.listA[1] = this.venus;
				this.listB[0] = this.HouseLord(1);
				this.listC[0] = this.HouseLord(4);
				if (GlobalFunction.ActiveSet.FriendPermanent[(int)this.listB[0]][(int)this.listC[0]] + 2 == 3 && GlobalFunction.ActiveSet.FriendPermanent[(int)this.listC[0]][(int)this.listB[0]] + 2 == 3 && this.IsAspectedBy(this.listB, 1, this.listA, 2) && this.IsAspectedBy(this.listC, 1, this.listA, 2))
				{
					this.listA[0] = this.listC[0];
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(0, 97, this.listA, count);
				}
				// Yoga 1098: 4th lord in a kendra with the ascendant lord casting a relation on
				// it, and benefics casting one on its house.
				this.listC[0] = this.HouseLord(1);
				this.listB[0] = this.HouseLord(4);
				this.benefics.CopyTo(this.listA, 0);
				if (this.AllInHouses(this.listB, 1, this.kendras, 4) && this.IsAspectedBy(this.listB, 1, this.listC, 1))
				{
					found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 4);
					if (found >= 0)
					{
						this.listB[1] = this.listC[0];
						this.Merge(ref this.listA, (short)(found + 1), this.listB, 2, ref count);
						this.AddYoga(0, 98, this.listA, count);
					}
				}
				// Yoga 1102: 4th lord graded above 2 in house 4 with benefics casting a relation
				// on house 4.
				this.listB[0] = this.HouseLord(4);
				this.benefics.CopyTo(this.listA, 0);
				found = this.KeepAspectingHouse(4, ref this.listA, 4);
				if (this.StrengthGrade(this.listB[0]) > 2 && this.IsInHouse(this.listB[0], 4) && found >= 0)
				{
					this.Merge(ref this.listA, found, this.listB, 1, ref count);
					this.AddYoga(11, 102, this.listA, count);
				}
				// Yoga 1108: a benefic (row 45) in house 3 while the ascendant and 4th lords are
				// both graded above 2.
				this.listB[0] = this.HouseLord(1);
				this.listC[0] = this.HouseLord(4);
				this.patterns[45].CopyTo(this.listA, 0);
				this.houses[0] = 3;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (found >= 0 && this.StrengthGrade(this.listB[0]) > 2 && this.StrengthGrade(this.listC[0]) > 2)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.Merge(ref this.listA, count, this.listC, 1, ref count);
					this.AddYoga(9, 108, this.listA, count);
				}
				// Yoga 1114: benefics other than the 4th lord sharing its house, with the 9th lord
				// also there.
				this.listB[0] = this.HouseLord(4);
				this.listC[0] = this.HouseLord(9);
				this.benefics.CopyTo(this.listA, 0);
				found = this.RemovePlanets(ref this.listA, 4, this.listB, 1);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				found = this.KeepInHouses(ref this.listA, found, this.houses, 1);
				if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.listC[0]]) && found >= 0)
				{
					this.listB[1] = this.listC[0];
					this.Merge(ref this.listA, found, this.listB, 2, ref count);
					this.AddYoga(11, 114, this.listA, count);
				}
				// Yoga 1115: 4th lord in house 9 and the ascendant lord in the 11th counted by
				// ShiftHouses from the 9th lord.
				this.listB[0] = this.HouseLord(1);
				this.listC[0] = this.HouseLord(9);
				this.houses[0] = 11;
				this.ShiftHouses(this.listC[0], ref this.houses, 1);
				this.listA[0] = this.HouseLord(4);
				if (this.IsInHouse(this.listA[0], 9) && this.IsInHouse(this.listB[0], this.houses[0]))
				{
					this.listB[1] = this.listC[0];
					this.Merge(ref this.listA, 1, this.listB, 2, ref count);
					this.AddYoga(11, 115, this.listA, count);
				}
				// Yoga 1117: 4th lord in a kendra with its dispositor in house 1.
				this.listA[0] = this.HouseLord(4);
				this.listB[0] = this.Dispositor(this.listA[0]);
				if (this.AllInHouses(this.listA, 1, this.kendras, 4) && this.IsInHouse(this.listB[0], 1))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(11, 117, this.listA, count);
				}
				// Yoga 1132: at least three exalted bodies (last index 2 or more) and an exalted
				// 9th lord in a kendra.
				this.listB[0] = this.HouseLord(9);
				this.patterns[11].CopyTo(this.listA, 0);
				found = (sbyte)this.KeepExalted(ref this.listA, 9);
				if (found >= 2 && this.AllInHouses(this.listB, 1, this.kendras, 4) && this.IsExalted(this.listB[0]))
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(11, 132, this.listA, count);
				}
				// Yoga 1133: exalted 12th lord sharing the 2nd lord's house, with the 9th lord
				// casting a relation on it.
				this.listB[0] = this.HouseLord(12);
				this.listC[0] = this.HouseLord(2);
				this.listA[0] = this.HouseLord(9);
				if (this.IsExalted(this.listB[0]) && this.IsInHouse(this.listB[0], this.planetHouses[(int)this.listC[0]]) && this.IsAspectedBy(this.listB, 1, this.listA, 1))
				{
					this.listB[1] = this.listC[0];
					this.Merge(ref this.listA, 1, this.listB, 2, ref count);
					this.AddYoga(11, 133, this.listA, count);
				}
				// Yoga 1134: the 11th and 9th lords both in house 4 (last index 1 means two kept)
				// together with the 10th lord.
				this.listB[0] = this.HouseLord(10);
				this.listA[0] = this.HouseLord(11);
				this.listA[1] = this.HouseLord(9);
				this.houses[0] = 4;
				found = this.KeepInHouses(ref this.listA, 2, this.houses, 1);
				if (this.AllInHouses(this.listB, 1, this.houses, 1) && found == 1)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(11, 134, this.listA, count);
				}
				// Yoga 1135: exalted bodies in house 10 plus the ascendant or 9th lord casting a
				// relation on house 10.
				this.patterns[11].CopyTo(this.listA, 0);
				found = (sbyte)this.KeepExalted(ref this.listA, 9);
				if (found >= 0)
				{
					this.houses[0] = 10;
					found = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
					if (found >= 0)
					{
						this.listA.CopyTo(this.listB, 0);
						this.listA[0] = this.HouseLord(1);
						this.listA[1] = this.HouseLord(9);
						found2 = this.KeepAspectingHouse(10, ref this.listA, 2);
						if (found2 >= 0)
						{
							this.Merge(ref this.listA, (short)(found2 + 1), this.listB, (short)(found + 1), ref count);
							this.AddYoga(11, 135, this.listA, count);
						}
					}
				}
				// Yoga 1137: the 9th, 10th and 11th lords each in house 3, 4 or 11.
				this.houses[0] = 3;
				this.houses[1] = 4;
				this.houses[2] = 11;
				this.listA[0] = this.HouseLord(9);
				this.listA[1] = this.HouseLord(10);
				this.listA[2] = this.HouseLord(11);
				if (this.AllInHouses(this.listA, 3, this.houses, 3))
				{
					this.listB[0] = this.HouseLord(10);
					this.Merge(ref this.listA, 3, this.listB, 1, ref count);
					this.AddYoga(11, 137, this.listA, count);
				}
				// Yoga 1146: 10th and 11th lords both in house 4 while benefics cast a relation on
				// house 1.
				this.benefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(10);
				this.listB[1] = this.HouseLord(11);
				found = this.KeepAspectingHouse(1, ref this.listA, 4);
				if (this.AllInHouse(this.listB, 2, 4) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 2, ref count);
					this.AddYoga(11, 146, this.listA, count);
				}
				// Yoga 1157: 4th lord and Venus in kendras with Mercury exalted.
				this.listA[0] = this.HouseLord(4);
				this.listA[1] = this.venus;
				this.listB[0] = this.mercury;
				if (this.AllInHouses(this.listA, 2, this.kendras, 4) && this.IsExalted(this.listB[0]))
				{
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(0, 157, this.listA, count);
				}
				// count holds the sign of house 4 here; yoga 1163 needs a sign of 1, 4, 7 or 10,
				// the 4th lord in 6 and Mars in 12.
				this.listA[0] = this.HouseLord(4);
				this.listB[0] = this.mars;
				count = this.SignOfHouse(4);
				if ((count == 1 || count == 4 || count == 7 || count == 10) && this.IsInHouse(this.listA[0], 6) && this.IsInHouse(this.listB[0], 12))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(100, 163, this.listA, count);
				}
				// Yoga 1222: Mercury exalted and in one of the houses of row 46.
				this.listA[0] = this.mercury;
				this.patterns[46].CopyTo(this.listB, 0);
				if (this.AllInHouses(this.listA, 1, this.listB, 6) && this.IsExalted(this.listA[0]))
				{
					this.AddYoga(0, 222, this.listA, 1);
				}
				// Yoga 1259: 4th and 2nd lords in house 9 with a benefic there and a benefic 9th
				// lord.
				this.listB[0] = this.HouseLord(4);
				this.listB[1] = this.HouseLord(2);
				this.benefics.CopyTo(this.listA, 0);
				this.listC[0] = this.HouseLord(9);
				this.houses[0] = 9;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (this.AllInHouse(this.listB, 2, 9) && found >= 0 && this.AllBenefics(this.listC, 1))
				{
					this.Merge(ref this.listA, 4, this.listB, 2, ref count);
					this.Merge(ref this.listA, count, this.listC, 1, ref count);
					this.AddYoga(0, 259, this.listA, count);
				}
				// Yoga 1260: 2nd and 11th lords in house 4, the lord of the house holding the 4th
				// lord a benefic, and the 4th lord outside 6, 8 and 12.
				this.listA[0] = this.HouseLord(2);
				this.listA[1] = this.HouseLord(11);
				this.listB[0] = this.HouseLord(4);
				this.listC[0] = this.HouseLord(this.planetHouses[(int)this.HouseLord(4)]);
				this.houses[0] = 6;
				this.houses[1] = 8;
				this.houses[2] = 12;
				if (this.AllInHouse(this.listA, 2, 4) && this.AllBenefics(this.listC, 1) && !this.AllInHouses(this.listB, 1, this.houses, 3))
				{
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(0, 260, this.listA, count);
				}
				// Yoga 1261: 11th lord in house 4 with a benefic there.
				this.listB[0] = this.HouseLord(11);
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 4;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (this.AllInHouse(this.listB, 1, 4) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 4, ref count);
					this.AddYoga(0, 261, this.listA, count);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Third pass, run after bcj and aqx. Groups 5, 6, 7, 8 and 12 test houses 5, 2 and 6, 7, 8
		/// and 12 themes with offsets 1300, 1700, 2000, 2400 and 2900; group 13 then adds yogas
		/// 3000 to 3022 unshifted, including the varga-count yogas.
		/// </summary>
		internal void aqy()
		{
			sbyte[] vargaCounts = new sbyte[10];
			sbyte found = 0;
			sbyte found2 = 0;
			sbyte found3 = 0;
			sbyte found4 = 0;
			sbyte count = 0;
			sbyte lord = 0;
			sbyte index = 0;
			sbyte[] signGroup;
			bool ok = false;
			try
			{
				// From here on the scratch lists are nine entries long, matching the nine-entry
				// cap of CollectAspects; a Merge that needs more room throws and the catch ends
				// the whole pass.
				this.listA = new sbyte[9];
				this.listB = new sbyte[9];
				this.listC = new sbyte[9];
				this.listD = new sbyte[9];
				// Recomputed from the unchanged navamsa array, so it gives the same codes bcj
				// produced.
				this.FillNavamsaDignity(ref this.navamsaDignity);
				this.yogaGroup = 5;
				// Yoga 1314: malefics in house 5 plus malefics sharing Jupiter's house, reported
				// with Jupiter; without malefics in 5, the 5th lord's house takes the place of
				// house 5.
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.jupiter;
				this.houses[0] = 5;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (found >= 0)
				{
					this.listA.CopyTo(this.listC, 0);
					this.malefics.CopyTo(this.listA, 0);
					this.houses[0] = this.planetHouses[(int)this.listB[0]];
					found2 = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
					if (found2 >= 0)
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listC, (short)(found + 1), ref count);
						this.Merge(ref this.listA, count, this.listB, 1, ref count);
						this.AddYoga(25, 14, this.listA, count);
					}
				}
				else
				{
					this.malefics.CopyTo(this.listA, 0);
					this.listB[0] = this.jupiter;
					this.houses[0] = this.planetHouses[(int)this.HouseLord(5)];
					found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
					if (found >= 0)
					{
						this.listA.CopyTo(this.listC, 0);
						this.malefics.CopyTo(this.listA, 0);
						this.houses[0] = this.planetHouses[(int)this.listB[0]];
						found2 = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
						if (found2 >= 0)
						{
							this.Merge(ref this.listA, (short)(found2 + 1), this.listC, (short)(found + 1), ref count);
							this.Merge(ref this.listA, count, this.listB, 1, ref count);
							this.AddYoga(25, 14, this.listA, count);
						}
					}
				}
				// Yoga 1316: 5th lord with navamsa code above 5, debilitated or combust, and
				// either in its own or the ascendant lord's house or aspected by malefics; without
				// aspecting malefics the report is the lord alone.
				this.houses[0] = this.planetHouses[(int)this.HouseLord(1)];
				this.houses[1] = this.planetHouses[(int)this.HouseLord(5)];
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(5);
				found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 5);
				if (this.navamsaDignity[(int)this.listB[0]] > 5 && (this.IsDebilitated(this.listB[0]) || GlobalFunction.ActiveSet.Combust[(int)this.listB[0]] > 0) && (this.AllInHouses(this.listB, 1, this.houses, 2) || found >= 0))
				{
					if (found >= 0)
					{
						this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					}
					else
					{
						this.listA = (sbyte[])this.listB.Clone();
						count = 1;
					}
					this.AddYoga(25, 16, this.listA, count);
				}
				// Yoga 1338: a benefic 5th lord whose house receives a relation from benefics none
				// of which is weak; found2 is -1 then, so Merge starts from an empty list and the
				// yoga reports only the 5th lord.
				this.benefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(5);
				if (this.AllBenefics(this.listB, 1))
				{
					found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 4);
					found2 = this.KeepWeak(ref this.listA, Convert.ToSByte(found + 1));
					if (found >= 0 && found2 < 0)
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listB, 1, ref count);
						this.AddYoga(27, 38, this.listA, count);
					}
				}
				// Yoga 1341: benefics casting a relation on the house of the 5th lord's navamsa
				// lord.
				this.listA[0] = 2;
				this.listA[1] = 4;
				this.listA[2] = 5;
				this.listA[3] = 6;
				this.listB[0] = this.NavamsaLord(this.HouseLord(5));
				found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 4);
				if (found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(27, 41, this.listA, count);
				}
				// Yoga 1342: Jupiter's navamsa lord in one of the row 47 houses, with the 5th lord
				// casting a relation on it.
				this.listA[0] = this.HouseLord(5);
				this.listB[0] = this.NavamsaLord(this.jupiter);
				this.patterns[47].CopyTo(this.listC, 0);
				if (this.AllInHouses(this.listB, 1, this.listC, 6) && this.IsAspectedBy(this.listB, 1, this.listA, 1))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(27, 42, this.listA, count);
				}
				// Yoga 1359: Venus sharing Mercury's house while Jupiter's navamsa code is 3;
				// group 5 adds 1300 regardless of the weight argument.
				this.listA[0] = this.mercury;
				this.listA[1] = this.jupiter;
				this.listA[2] = this.venus;
				if (this.IsInHouse(this.venus, this.planetHouses[(int)this.mercury]) && this.navamsaDignity[(int)this.jupiter] == 3)
				{
					this.AddYoga(0, 59, this.listA, 3);
				}
				// Yoga 1361: 5th lord in an even sign, the Moon or Venus with it, and its navamsa
				// lord the Moon or Venus.
				this.listB[0] = this.HouseLord(5);
				this.listA[0] = this.moon;
				this.listA[1] = this.venus;
				this.listC[0] = this.NavamsaLord(this.listB[0]);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				found = this.KeepInHouses(ref this.listA, 2, this.houses, 1);
				if (this.IsInEvenSign(this.listB[0]) && found >= 0 && (this.listC[0] == this.moon || this.listC[0] == this.venus))
				{
					this.listB[1] = this.listC[0];
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(0, 61, this.listA, count);
				}
				// Yoga 1392: Jupiter in 5, Saturn in 9 and Rahu in 1.
				if (this.IsInHouse(this.jupiter, 5) && this.IsInHouse(this.saturn, 9) && this.IsInHouse(this.rahu, 1))
				{
					this.listA[0] = this.jupiter;
					this.listA[1] = this.saturn;
					this.listA[2] = this.rahu;
					this.AddYoga(24, 92, this.listA, 3);
				}
				// Yoga 1400: sign of house 5 is sign 4, Saturn is in house 5, and no other body is
				// there.
				count = this.SignOfHouse(5);
				this.patterns[11].CopyTo(this.listA, 0);
				this.listB[0] = this.saturn;
				found = this.RemovePlanets(ref this.listA, 9, this.listB, 1);
				this.houses[0] = 5;
				found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
				if (count == this.cancer && this.IsInHouse(this.saturn, 5) && found2 < 0)
				{
					this.listA[0] = this.saturn;
					this.AddYoga(24, 100, this.listA, 1);
				}
				// Yoga 1409: Moon in house 5 in an odd sign and odd navamsa, with the Sun casting
				// a relation on it.
				this.listA[0] = this.moon;
				this.listB[0] = this.sun;
				if (this.IsInHouse(this.moon, 5) && this.IsInOddSign(this.listA[0]) && this.IsOddNavamsa(this.listA[0]) && this.IsAspectedBy(this.listA, 1, this.listB, 1))
				{
					this.listA[0] = this.sun;
					this.listA[1] = this.moon;
					this.AddYoga(25, 109, this.listA, 2);
				}
				// Yoga 1410: sign of house 5 is 3, 6, 10 or 11 and Saturn casts a relation on
				// house 5.
				count = this.SignOfHouse(5);
				this.listA[0] = this.saturn;
				if ((count == 3 || count == 6 || count == 10 || count == 11) && this.AnyAspectsHouse(5, this.listA, 1))
				{
					this.AddYoga(25, 110, this.listA, 1);
				}
				// Yoga 1411: 5th lord graded below 3 with no relation cast either way between it
				// and the lords of 1 and 7.
				this.listB[0] = this.HouseLord(5);
				this.listA[0] = this.HouseLord(1);
				this.listA[1] = this.HouseLord(7);
				if (this.StrengthGrade(this.listB[0]) < 3 && this.CollectAspects(this.listB, 1, this.listA, 2) < 0 && this.CollectAspects(this.listA, 2, this.listB, 2) < 0)
				{
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(25, 111, this.listA, count);
				}
				// Yoga 1428 checks the 5th lord first and the 9th lord only when that fails: its
				// navamsa lord must be the Sun, Mars or Jupiter, and one of these must cast a
				// relation on its house.
				this.listB[0] = this.HouseLord(5);
				count = this.NavamsaLord(this.listB[0]);
				this.listA[0] = this.sun;
				this.listA[1] = this.mars;
				this.listA[2] = this.jupiter;
				found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 3);
				if ((count == this.sun || count == this.mars || count == this.jupiter) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(24, 128, this.listA, count);
				}
				else
				{
					this.listB[0] = this.HouseLord(9);
					count = this.NavamsaLord(this.listB[0]);
					this.listA[0] = this.sun;
					this.listA[1] = this.mars;
					this.listA[2] = this.jupiter;
					found = this.KeepAspectingHouse(this.planetHouses[(int)this.listB[0]], ref this.listA, 3);
					if ((count == this.sun || count == this.mars || count == this.jupiter) && found >= 0)
					{
						this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
						this.AddYoga(24, 128, this.listA, count);
					}
				}
				// Yoga 1430: the 5th lord's navamsa lord is the Moon or Venus, or one of them
				// casts a relation on house 5, and Mars or Saturn also casts one on house 5.
				this.listB[0] = this.HouseLord(5);
				count = this.NavamsaLord(this.listB[0]);
				this.listA[0] = this.moon;
				this.listA[1] = this.venus;
				found = this.KeepAspectingHouse(5, ref this.listA, 2);
				if (count == this.moon || count == this.venus || found >= 0)
				{
					this.listA[0] = this.mars;
					this.listA[1] = this.saturn;
					found2 = this.KeepAspectingHouse(5, ref this.listA, 2);
					if (found2 >= 0)
					{
						this.listC[0] = this.moon;
						this.listA[1] = this.venus;
						this.listA[2] = this.listB[0];
						this.Merge(ref this.listA, (short)(found2 + 1), this.listC, 3, ref count);
						this.AddYoga(25, 130, this.listA, count);
					}
				}
				// Yoga 1433: navamsa code 3 for the 5th lord's navamsa lord.
				this.listA[0] = this.NavamsaLord(this.HouseLord(5));
				if (this.navamsaDignity[(int)this.listA[0]] == 3)
				{
					this.AddYoga(24, 133, this.listA, 1);
				}
				// Yoga 1534: Moon or Venus casting a relation on house 5 while its sign is 2, 4 or
				// 7.
				this.listA[0] = this.moon;
				this.listA[1] = this.venus;
				count = this.SignOfHouse(5);
				found = this.KeepAspectingHouse(5, ref this.listA, 2);
				if (found >= 0 && (count == 2 || count == 4 || count == 7))
				{
					this.AddYoga(24, 234, this.listA, Convert.ToSByte(found + 1));
				}
				// Yoga 1583: Rahu or Ketu in house 5.
				this.listA[0] = this.rahu;
				this.listA[1] = this.ketu;
				this.houses[0] = 5;
				found = this.KeepInHouses(ref this.listA, 2, this.houses, 1);
				if (found >= 0)
				{
					this.AddYoga(24, 283, this.listA, Convert.ToSByte(found + 1));
				}
				this.listB[0] = this.sun;
				this.benefics.CopyTo(this.listA, 0);
				// With a count of 1 only the first benefic, the Moon, is tested against house 5
				// for yoga 1584, which also needs the Sun in house 5.
				found = this.KeepAspectingHouse(5, ref this.listA, 1);
				if (found >= 0 && this.IsInHouse(this.listB[0], 5))
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(24, 284, this.listA, count);
				}
				// Yoga 1585: Moon in an odd sign in house 5 with Venus as its navamsa lord or
				// Venus in house 5.
				this.listA[0] = this.moon;
				this.listB[0] = this.NavamsaLord(this.listA[0]);
				if (this.IsInOddSign(this.moon) && this.IsInHouse(this.listA[0], 5) && (this.listB[0] == this.venus || this.IsInHouse(this.venus, 5)))
				{
					this.listA[0] = this.moon;
					this.listA[1] = this.venus;
					this.AddYoga(24, 285, this.listA, 2);
				}
				// Yoga 1592: sign of Saturn's house is 10 and Astronomy.yw of Saturn's degree with
				// 30 is below 6.67.
				this.listA[0] = this.saturn;
				count = this.SignOfHouse(this.planetHouses[(int)this.saturn]);
				if (count == this.capricorn && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[(int)this.saturn], 30.0) < 6.67)
				{
					this.AddYoga(24, 292, this.listA, 1);
				}
				// Group 6 adds 1700 from here up to the switch to group 7.
				this.yogaGroup = 6;
				// Yoga 1701: 2nd lord and Rahu both in house 6, otherwise the 2nd lord sharing the
				// house of Rahu's dispositor.
				this.listA[0] = this.HouseLord(2);
				this.listA[1] = this.rahu;
				if (this.AllInHouse(this.listA, 2, 6))
				{
					this.AddYoga(100, 1, this.listA, 2);
				}
				else
				{
					this.listA[0] = this.Dispositor(this.rahu);
					this.listB[0] = this.HouseLord(2);
					if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.listA[0]]))
					{
						this.Merge(ref this.listA, 1, this.listB, 1, ref count);
						this.AddYoga(100, 1, this.listA, count);
					}
				}
				// Yoga 1703: 2nd lord in house 6 with at least two of Mercury, Rahu and Ketu
				// there; otherwise the 2nd lord with Rahu's dispositor.
				this.listB[0] = this.HouseLord(2);
				this.listA[0] = this.mercury;
				this.listA[1] = this.rahu;
				this.listA[2] = this.ketu;
				this.houses[0] = 6;
				found = this.KeepInHouses(ref this.listA, 3, this.houses, 1);
				if (this.IsInHouse(this.listB[0], 6) && found >= 1)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 3, this.listA, count);
				}
				else
				{
					this.listA[0] = this.Dispositor(this.rahu);
					this.listB[0] = this.HouseLord(2);
					if (this.IsInHouse(this.listB[0], this.planetHouses[(int)this.listA[0]]))
					{
						this.listA[1] = this.listB[0];
						this.AddYoga(100, 3, this.listA, 2);
					}
				}
				// Yoga 1711: ascendant lord in house 6 with at least three of Moon, Mercury, Rahu
				// and Ketu, and Venus casting a relation on house 6.
				this.listA[0] = this.moon;
				this.listA[1] = this.mercury;
				this.listA[2] = this.rahu;
				this.listA[3] = this.ketu;
				this.listB[0] = this.HouseLord(1);
				this.houses[0] = 6;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (this.IsInHouse(this.listB[0], 6) && found >= 2)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.listB[0] = this.venus;
					if (this.AnyAspectsHouse(6, this.listB, 1))
					{
						this.Merge(ref this.listA, count, this.listB, 1, ref count);
						this.AddYoga(100, 11, this.listA, count);
					}
				}
				// Yoga 1712: ascendant lord outside house 1 (row 48) while at least three of Moon,
				// Mercury, Rahu and Ketu are in house 1.
				this.listA[0] = this.moon;
				this.listA[1] = this.mercury;
				this.listA[2] = this.rahu;
				this.listA[3] = this.ketu;
				this.listB[0] = this.HouseLord(1);
				this.patterns[48].CopyTo(this.houses, 0);
				this.houses2[0] = 1;
				found = this.KeepInHouses(ref this.listA, 4, this.houses2, 1);
				if (this.AllInHouses(this.listB, 1, this.houses, 11) && found >= 2)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 12, this.listA, count);
				}
				// Yoga 1715: at least four of the row 49 bodies in house 1.
				this.patterns[49].CopyTo(this.listA, 0);
				this.houses[0] = 1;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (found >= 3)
				{
					this.AddYoga(100, 15, this.listA, Convert.ToSByte(found + 1));
				}
				// Yoga 1720: ascendant and 6th lords both in Jupiter's house.
				this.listA[0] = this.HouseLord(1);
				this.listA[1] = this.HouseLord(6);
				this.listB[0] = this.jupiter;
				if (this.AllInHouse(this.listA, 2, this.planetHouses[(int)this.listB[0]]))
				{
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(0, 20, this.listA, count);
				}
				// Yoga 1740: Saturn in 1 with Mercury in own sign, or Mercury and Saturn both in
				// 4.
				this.listA[0] = this.mercury;
				this.listA[1] = this.saturn;
				if ((this.IsInHouse(this.saturn, 1) && this.IsOwnSign(this.mercury)) || this.AllInHouse(this.listA, 2, 4))
				{
					this.AddYoga(100, 40, this.listA, 2);
				}
				// count holds the 6th lord here; yoga 1757 needs Saturn in 6 and malefics casting
				// a relation on that lord's house.
				count = this.HouseLord(6);
				this.malefics.CopyTo(this.listA, 0);
				found = this.KeepAspectingHouse(this.planetHouses[(int)count], ref this.listA, 5);
				if (this.IsInHouse(this.saturn, 6) && found >= 0)
				{
					this.listB[0] = this.saturn;
					this.listB[1] = count;
					this.Merge(ref this.listB, 2, this.listA, (short)(found + 1), ref count);
					this.AddYoga(100, 57, this.listB, count);
				}
				// Yoga 1765: Moon in 6, Saturn in 8, Moon or Mercury in 12, and a malefic as
				// navamsa lord of the ascendant lord.
				this.listA[0] = 2;
				this.listA[1] = 4;
				this.listB[0] = this.HouseLord(6);
				this.listC[0] = this.NavamsaLord(this.HouseLord(1));
				this.houses[0] = 12;
				found = this.KeepInHouses(ref this.listA, 2, this.houses, 1);
				if (this.IsInHouse(this.moon, 6) && this.IsInHouse(this.saturn, 8) && found >= 0 && this.AllMalefics(this.listC, 1))
				{
					this.listA[0] = this.moon;
					this.listA[1] = this.saturn;
					this.listB[1] = this.listC[0];
					this.Merge(ref this.listA, 2, this.listB, 2, ref count);
					this.AddYoga(100, 65, this.listA, count);
				}
				// Yoga 1766 fires once: when the 6th lord is in house 1 or graded below 3,
				// otherwise when Mars is in house 1.
				this.listB[0] = this.HouseLord(6);
				if (this.IsInHouse(this.listB[0], 1) || this.StrengthGrade(this.listB[0]) < 3)
				{
					this.AddYoga(100, 66, this.listB, 1);
				}
				else if (this.IsInHouse(this.mars, 1))
				{
					this.AddYoga(100, 66, this.listB, 1);
				}
				// Yogas 1802 and 1804: Saturn in 6 or 8, and the same with the Moon sharing
				// Saturn's house.
				this.listA[0] = this.saturn;
				this.houses[0] = 6;
				this.houses[1] = 8;
				if (this.AllInHouses(this.listA, 1, this.houses, 2))
				{
					this.AddYoga(100, 102, this.listA, 1);
				}
				this.listA[0] = this.saturn;
				this.houses[0] = 6;
				this.houses[1] = 8;
				if (this.AllInHouses(this.listA, 1, this.houses, 2) && this.IsInHouse(this.listA[0], this.planetHouses[(int)this.moon]))
				{
					this.listA[0] = this.moon;
					this.listA[1] = this.saturn;
					this.AddYoga(100, 104, this.listA, 2);
				}
				// Yoga 1805: a class-3 result from ElementOf, the Moon graded below 3 in 6 or 8,
				// and malefics in the Moon's house.
				this.listB[0] = this.moon;
				this.houses[0] = 6;
				this.houses[1] = 8;
				this.malefics.CopyTo(this.listA, 0);
				this.houses2[0] = this.planetHouses[(int)this.moon];
				found = this.KeepInHouses(ref this.listA, 5, this.houses2, 1);
				if (this.ElementOf(this.listB[0]) == 3 && this.StrengthGrade(this.listB[0]) < 3 && this.AllInHouses(this.listB, 1, this.houses, 2) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 105, this.listA, count);
				}
				// Yoga 1806: a malefic 8th lord with malefics in house 8.
				this.listB[0] = this.HouseLord(8);
				this.malefics.CopyTo(this.listA, 0);
				this.houses[0] = 8;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (this.AllMalefics(this.listB, 1) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 106, this.listA, count);
				}
				// Yoga 1808: the 12th lord with a benefic dispositor, a benefic navamsa lord, or
				// another benefic sharing its house.
				this.listB[0] = this.HouseLord(12);
				this.listC[0] = this.Dispositor(this.listB[0]);
				this.benefics.CopyTo(this.listA, 0);
				found = this.RemovePlanets(ref this.listA, 4, this.listB, 1);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
				this.listA[0] = this.NavamsaLord(this.listB[0]);
				if (this.AllBenefics(this.listC, 1) || this.AllBenefics(this.listA, 1) || found2 >= 0)
				{
					this.AddYoga(100, 108, this.listB, 1);
				}
				// Yoga 1809: a benefic 12th lord with benefics in house 12.
				this.listB[0] = this.HouseLord(12);
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 12;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (this.AllBenefics(this.listB, 1) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 109, this.listA, count);
				}
				// Yogas 1815 to 1818 tie Mars, Mercury, Jupiter and Venus to house 12: each placed
				// in house 12, or linked to the 12th lord through its navamsa or a cast relation.
				this.listA[0] = this.HouseLord(12);
				this.listB[0] = this.NavamsaSignAt(12);
				this.listC[0] = this.mars;
				if (this.IsInHouse(this.mars, 12) || this.IsInNavamsaHouse(this.mars, this.planetHouses[(int)this.listA[0]]) || this.AnyAspectsHouse(12, this.listC, 1) || this.IsAspectedBy(this.listB, 1, this.listC, 1))
				{
					this.listA[0] = this.mars;
					this.AddYoga(0, 115, this.listA, 1);
				}
				this.listA[0] = this.mercury;
				this.listB[0] = this.HouseLord(12);
				count = this.NavamsaLord(this.HouseLord(12));
				if (this.IsInHouse(this.mercury, 12) || count == this.mercury || this.IsAspectedBy(this.listB, 1, this.listA, 1))
				{
					this.AddYoga(0, 116, this.listA, 1);
				}
				this.listB[0] = this.HouseLord(12);
				this.listA[0] = this.NavamsaLord(this.HouseLord(12));
				this.listC[0] = this.jupiter;
				if (this.IsInHouse(this.jupiter, 12) || this.listA[0] == this.jupiter || this.IsAspectedBy(this.listB, 1, this.listC, 1))
				{
					this.AddYoga(0, 117, this.listC, 1);
				}
				this.listB[0] = this.HouseLord(12);
				this.listA[0] = this.NavamsaLord(this.HouseLord(12));
				this.listC[0] = this.venus;
				if (this.IsInHouse(this.venus, 12) || this.listA[0] == this.venus || this.IsAspectedBy(this.listB, 1, this.listC, 1))
				{
					this.AddYoga(36, 118, this.listC, 1);
				}
				// Yoga 1896: Mars and Saturn both in house 12 with no benefic casting a relation
				// on it.
				this.listB[0] = this.mars;
				this.listB[1] = this.saturn;
				this.benefics.CopyTo(this.listA, 0);
				found = this.KeepAspectingHouse(12, ref this.listA, 4);
				if (this.AllInHouse(this.listB, 2, 12) && found < 0)
				{
					this.AddYoga(100, 196, this.listB, 2);
				}
				// Group 7 adds 2000 from here up to the switch to group 8.
				this.yogaGroup = 7;
				// Yogas 2003 and 2007: Jupiter, respectively the Sun, in house 7.
				this.listA[0] = this.jupiter;
				if (this.IsInHouse(this.listA[0], 7))
				{
					this.AddYoga(44, 3, this.listA, 1);
				}
				this.listA[0] = this.sun;
				if (this.IsInHouse(this.listA[0], 7))
				{
					this.AddYoga(46, 7, this.listA, 1);
				}
				// Yoga 2014: 5th and 7th lords both graded above 2 and the 6th lord casting a
				// relation on one of them; CollectAspects leaves the 6th lord in listC for the
				// merge.
				this.listB[0] = this.HouseLord(5);
				lord = this.HouseLord(7);
				this.listA[0] = this.listB[0];
				this.listA[1] = lord;
				this.listD[0] = this.HouseLord(6);
				found = this.CollectAspects(this.listA, 2, this.listD, 1);
				if (this.StrengthGrade(this.listB[0]) > 2 && this.StrengthGrade(lord) > 2 && found >= 0)
				{
					this.Merge(ref this.listA, 2, this.listC, (short)(found + 1), ref count);
					this.AddYoga(47, 14, this.listA, count);
				}
				// Yoga 2017: 5th lord in 6, 8 or 12 with benefics casting a relation on house 5,
				// and the 5th, 7th and 9th lords all graded above 2.
				this.listB[0] = this.HouseLord(5);
				this.houses[0] = 6;
				this.houses[1] = 8;
				this.houses[2] = 12;
				this.benefics.CopyTo(this.listA, 0);
				found = this.KeepAspectingHouse(5, ref this.listA, 4);
				if (this.AllInHouses(this.listB, 1, this.houses, 3) && found >= 0 && this.StrengthGrade(this.HouseLord(5)) > 2 && this.StrengthGrade(this.HouseLord(7)) > 2 && this.StrengthGrade(this.HouseLord(9)) > 2)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(47, 17, this.listA, count);
				}
				// Yoga 2024: 2nd and 7th lords both in own sign.
				this.listA[0] = this.HouseLord(2);
				this.listB[0] = this.HouseLord(7);
				if (this.IsOwnSign(this.listA[0]) && this.IsOwnSign(this.listB[0]))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(0, 24, this.listA, count);
				}
				// Yoga 2025: other bodies sharing the 2nd lord's house, or failing that the 7th
				// lord's house, reported with that lord.
				this.listB[0] = this.HouseLord(2);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				this.patterns[11].CopyTo(this.listA, 0);
				this.RemovePlanets(ref this.listA, 9, this.listB, 1);
				found = this.KeepInHouses(ref this.listA, 9, this.houses, 1);
				if (found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(46, 25, this.listA, count);
				}
				else
				{
					this.listB[0] = this.HouseLord(7);
					this.houses[0] = this.planetHouses[(int)this.listB[0]];
					this.patterns[11].CopyTo(this.listA, 0);
					found = this.RemovePlanets(ref this.listA, 9, this.listB, 1);
					found = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
					if (found >= 0)
					{
						this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
						this.AddYoga(46, 25, this.listA, count);
					}
				}
				// Yoga 2027: 7th lord graded above 2.
				this.listA[0] = this.HouseLord(7);
				if (this.StrengthGrade(this.listA[0]) > 2)
				{
					this.AddYoga(46, 27, this.listA, 1);
				}
				// Yoga 2030: the 7th lord in an enemy sign or debilitated with malefics in house
				// 7, and benefics relating to it; the reported list joins those from listC and
				// listD with the lord.
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(7);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				this.houses2[0] = 7;
				found = this.KeepInHouses(ref this.listA, 5, this.houses2, 1);
				if ((this.AllInEnemySign(this.listB, 1) || this.IsDebilitated(this.listB[0])) && found >= 0)
				{
					this.listD = (sbyte[])this.listA.Clone();
					this.benefics.CopyTo(this.listA, 0);
					found2 = this.CollectAspects(this.listB, 1, this.listA, Convert.ToSByte(found + 1));
					if (found2 >= 0)
					{
						this.Merge(ref this.listC, (short)(found2 + 1), this.listD, (short)(found + 1), ref count);
						this.Merge(ref this.listC, count, this.listB, 1, ref count);
						this.AddYoga(46, 30, this.listC, count);
					}
				}
				// Yoga 2031: a malefic in Venus's house (only the first malefic is tested), or
				// Venus debilitated with malefics casting a relation on it.
				this.listB[0] = this.venus;
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				this.malefics.CopyTo(this.listA, 0);
				this.listD = (sbyte[])this.malefics.Clone();
				found = this.KeepInHouses(ref this.listA, 1, this.houses, 1);
				found2 = this.CollectAspects(this.listB, 1, this.listD, 5);
				if (found >= 0 || (this.IsDebilitated(this.venus) && found2 >= 0))
				{
					this.listA[0] = this.venus;
					this.Merge(ref this.listA, 1, this.listC, (short)(found2 + 1), ref count);
					this.AddYoga(46, 31, this.listA, count);
				}
				// Yoga 2034: malefics in 7 or 8, Mars in 12, and the 7th lord casting no relation
				// on house 7.
				this.malefics.CopyTo(this.listA, 0);
				this.houses[0] = 7;
				this.houses[1] = 8;
				this.listB[0] = this.HouseLord(7);
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 2);
				if (found >= 0 && this.IsInHouse(this.mars, 12) && this.NoneAspectsHouse(7, this.listB, 1))
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 34, this.listA, count);
				}
				// Yoga 2041: Mercury in the 10th counted from the ascendant lord and the Moon in
				// the 3rd counted from the 7th lord, both by ShiftHouses.
				this.listA[0] = this.HouseLord(1);
				this.listB[0] = this.mercury;
				this.houses[0] = 10;
				this.ShiftHouses(this.listA[0], ref this.houses, 1);
				if (this.IsInHouse(this.listB[0], this.houses[0]))
				{
					this.listA[0] = this.HouseLord(7);
					this.houses[0] = 3;
					this.ShiftHouses(this.listA[0], ref this.houses, 1);
					this.listA[0] = this.moon;
					if (this.IsInHouse(this.listA[0], this.houses[0]))
					{
						this.listA[0] = this.moon;
						this.listA[1] = this.mercury;
						this.listA[2] = this.HouseLord(1);
						this.listA[3] = this.HouseLord(7);
						this.AddYoga(46, 41, this.listA, 4);
					}
				}
				// Yoga 2042: 2nd and 12th lords in house 3 with Jupiter casting a relation on
				// them.
				this.listA[0] = this.HouseLord(2);
				this.listB[0] = this.HouseLord(12);
				this.Merge(ref this.listA, 1, this.listB, 1, ref count);
				this.listB[0] = this.jupiter;
				this.listB[1] = this.HouseLord(9);
				found = this.CollectAspects(this.listA, count, this.listB, 1);
				if (this.AllInHouse(this.listA, count, 3) && found >= 0)
				{
					this.Merge(ref this.listC, (short)(found + 1), this.listA, count, ref count);
					this.AddYoga(46, 42, this.listC, count);
				}
				// Yoga 2043: 7th lord in a kendra or trikona and exalted, in a friend sign, with
				// navamsa code 3, or aspected by the 10th lord.
				this.listA[0] = this.HouseLord(7);
				this.listB[0] = this.HouseLord(10);
				if (this.AllInHouses(this.listA, 1, this.kendras, 4) || this.AllInHouses(this.listA, 1, this.trikonas, 3))
				{
					if (this.IsExalted(this.listA[0]) || this.IsFriendSign(this.listA[0]) || this.navamsaDignity[(int)this.listA[0]] == 3 || this.CollectAspects(this.listA, 1, this.listB, 1) >= 0)
					{
						this.AddYoga(46, 43, this.listA, 1);
					}
				}
				// Yoga 2044: the 7th lord casts a relation on the ascendant lord, and both are
				// graded above 2 or both in house 1 (only the first trikona entry is passed).
				this.listA[0] = this.HouseLord(1);
				this.listB[0] = this.HouseLord(7);
				if (this.IsAspectedBy(this.listA, 1, this.listB, 1))
				{
					if ((this.StrengthGrade(this.listA[0]) > 2 && this.StrengthGrade(this.listB[0]) > 2) || (this.AllInHouses(this.listA, 1, this.trikonas, 1) && this.AllInHouses(this.listB, 1, this.trikonas, 1)))
					{
						this.AddYoga(46, 44, this.listA, 1);
					}
				}
				// Yoga 2045: 9th lord in 7, 7th lord in 4, and the 4th or 7th lord in a kendra.
				lord = this.HouseLord(9);
				count = this.HouseLord(7);
				this.listA[0] = this.HouseLord(4);
				this.listA[1] = this.HouseLord(7);
				found = this.KeepInHouses(ref this.listA, 2, this.kendras, 4);
				if (this.IsInHouse(lord, 7) && this.IsInHouse(count, 4) && found >= 0)
				{
					this.AddYoga(46, 45, this.listA, 2);
				}
				// Yoga 2052: benefics casting a relation on the 7th lord, reported from listC.
				this.listA[0] = this.HouseLord(7);
				this.benefics.CopyTo(this.listB, 0);
				found = this.CollectAspects(this.listA, 1, this.listB, 4);
				if (found >= 0)
				{
					this.AddYoga(0, 52, this.listC, Convert.ToSByte(found + 1));
				}
				// Yoga 2076: the ascendant lord and Venus in the row 50 houses with benefics
				// casting a relation on them.
				this.listA[0] = this.HouseLord(1);
				this.listB[0] = this.venus;
				this.Merge(ref this.listA, 1, this.listB, 1, ref count);
				this.listB[0] = 2;
				this.listB[1] = 4;
				this.listB[2] = 5;
				this.listB[3] = 6;
				this.patterns[50].CopyTo(this.houses, 0);
				found = this.KeepInHouses(ref this.listA, count, this.houses, 6);
				found2 = this.CollectAspects(this.listA, Convert.ToSByte(found + 1), this.listB, 4);
				if (found >= 0 && found2 >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listC, (short)(found2 + 1), ref count);
					this.AddYoga(0, 76, this.listA, count);
				}
				// Yogas 2098 and 2099: Venus, respectively the 2nd lord, casts a relation on
				// Saturn's dispositor while that dispositor is in sign 1 or 8.
				this.listB[0] = this.Dispositor(this.saturn);
				this.listC[0] = this.venus;
				if (this.IsAspectedBy(this.listB, 1, this.listC, 1))
				{
					if (GlobalFunction.ActiveSet.Rasi[(int)this.listB[0]] == 1 || GlobalFunction.ActiveSet.Rasi[(int)this.listB[0]] == 8)
					{
						this.listA[1] = this.saturn;
						this.Merge(ref this.listA, 2, this.listB, 1, ref count);
						this.AddYoga(100, 98, this.listA, count);
					}
				}
				this.listB[0] = this.Dispositor(this.saturn);
				this.listA[0] = this.HouseLord(2);
				if (this.IsAspectedBy(this.listB, 1, this.listA, 1))
				{
					if (GlobalFunction.ActiveSet.Rasi[(int)this.listB[0]] == 1 || GlobalFunction.ActiveSet.Rasi[(int)this.listB[0]] == 8)
					{
						this.listA[1] = this.saturn;
						this.Merge(ref this.listA, 2, this.listB, 1, ref count);
						this.AddYoga(100, 99, this.listA, count);
					}
				}
				// Yoga 2100: Saturn casts a relation on the 10th lord placed in sign 1 or 8, with
				// Venus sharing its house.
				this.listB[0] = this.HouseLord(10);
				this.listC[0] = this.saturn;
				if (this.IsAspectedBy(this.listB, 1, this.listC, 1))
				{
					if (GlobalFunction.ActiveSet.Rasi[(int)this.listB[0]] == 1 || GlobalFunction.ActiveSet.Rasi[(int)this.listB[0]] == 8)
					{
						if (this.IsInHouse(this.venus, this.planetHouses[(int)this.listB[0]]))
						{
							this.listA[0] = this.venus;
							this.listA[1] = this.saturn;
							this.Merge(ref this.listA, 2, this.listB, 1, ref count);
							this.AddYoga(100, 100, this.listA, count);
						}
					}
				}
				// Yogas 2101 and 2102: the ascendant lord, respectively the 2nd lord, debilitated,
				// in an enemy sign, or receiving a relation from the first four malefics.
				this.listB[0] = this.HouseLord(1);
				this.listA[0] = 1;
				this.listA[1] = 3;
				this.listA[2] = 7;
				this.listA[3] = 8;
				this.listA[4] = 9;
				found = this.CollectAspects(this.listB, 1, this.listA, 4);
				if (this.IsDebilitated(this.listB[0]) || this.AllInEnemySign(this.listB, 1) || found >= 0)
				{
					this.AddYoga(100, 101, this.listB, 1);
				}
				this.listB[0] = this.HouseLord(2);
				this.malefics.CopyTo(this.listA, 0);
				found = this.CollectAspects(this.listB, 1, this.listA, 4);
				if (this.IsDebilitated(this.listB[0]) || this.AllInEnemySign(this.listB, 1) || found >= 0)
				{
					this.Merge(ref this.listC, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(100, 102, this.listC, count);
				}
				// Yoga 2109: 7th lord in house 5.
				this.listA[0] = this.HouseLord(7);
				if (this.IsInHouse(this.listA[0], 5))
				{
					this.AddYoga(100, 109, this.listA, 1);
				}
				// Yoga 2118: ascendant sign 10 with Mars and Saturn in house 7.
				this.listA[0] = this.mars;
				this.listA[1] = this.saturn;
				if (this.IsAscendantSign(this.capricorn) && this.AllInHouse(this.listA, 2, 7))
				{
					this.AddYoga(45, 118, this.listA, 2);
				}
				// Yoga 2124: at least two bodies in house 1 (only houses[0] is read) with Mercury
				// in 7.
				this.patterns[11].CopyTo(this.listA, 0);
				this.listB[0] = this.mercury;
				this.patterns[11].CopyTo(this.houses, 0);
				found = this.KeepInHouses(ref this.listA, 9, this.houses, 1);
				if (found >= 1 && this.IsInHouse(this.listB[0], 7))
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(46, 124, this.listA, count);
				}
				// Yoga 2151: malefics sharing the 6th lord's house, and malefics sharing the
				// ascendant lord's house; both groups and both lords are merged into the report.
				this.listB[0] = this.HouseLord(6);
				this.malefics.CopyTo(this.listA, 0);
				found = this.RemovePlanets(ref this.listA, 5, this.listB, 1);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
				if (found2 >= 0)
				{
					this.Merge(ref this.listA, (short)(found2 + 1), this.listB, 1, ref count);
					this.listD = (sbyte[])this.listA.Clone();
					this.listB[0] = this.HouseLord(1);
					this.malefics.CopyTo(this.listA, 0);
					found = this.RemovePlanets(ref this.listA, count, this.listB, 1);
					this.houses[0] = this.planetHouses[(int)this.listB[0]];
					found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
					if (found2 >= 0)
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listB, 1, ref lord);
						this.Merge(ref this.listA, lord, this.listD, count, ref count);
						this.AddYoga(42, 151, this.listA, count);
					}
				}
				// Yoga 2155 fires once: Mercury and Jupiter in house 7, otherwise Moon and Venus
				// there.
				this.listA[0] = this.mercury;
				this.listA[1] = this.jupiter;
				this.listB[0] = this.moon;
				this.listB[1] = this.venus;
				if (this.AllInHouse(this.listA, 2, 7))
				{
					this.AddYoga(46, 155, this.listA, 2);
				}
				else if (this.AllInHouse(this.listB, 2, 7))
				{
					this.AddYoga(46, 155, this.listB, 2);
				}
				// Yoga 2298: Rahu in 2 and Mars in 7.
				this.listA[0] = this.rahu;
				this.listB[0] = this.mars;
				if (this.IsInHouse(this.listA[0], 2) && this.IsInHouse(this.listB[0], 7))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(100, 298, this.listA, count);
				}
				// Yoga 2303: 7th lord in 12, with the ascendant lord and the lord of the Moon's
				// house both in 7.
				this.listB[0] = this.HouseLord(7);
				this.listA[0] = this.HouseLord(1);
				this.listA[1] = this.HouseLord(this.planetHouses[(int)this.moon]);
				if (this.IsInHouse(this.listB[0], 12) && this.AllInHouse(this.listA, 2, 7))
				{
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(100, 303, this.listA, count);
				}
				// Yoga 2311: Venus and Mercury in house 7 with the Moon or Jupiter casting a
				// relation on them.
				this.listB[0] = this.venus;
				this.listB[1] = this.mercury;
				this.listA[0] = this.moon;
				this.listA[1] = this.jupiter;
				found = this.CollectAspects(this.listB, 2, this.listA, 2);
				if (this.AllInHouse(this.listB, 2, 7) && found >= 0)
				{
					this.Merge(ref this.listB, 2, this.listC, (short)(found + 1), ref count);
					this.AddYoga(100, 311, this.listB, count);
				}
				// Yoga 2330: ascendant and 7th lords both in house 1 or both in house 7.
				this.listA[0] = this.HouseLord(1);
				this.listB[0] = this.HouseLord(7);
				this.Merge(ref this.listA, 1, this.listB, 1, ref count);
				if (this.AllInHouse(this.listA, count, 1) || this.AllInHouse(this.listA, count, 7))
				{
					this.AddYoga(46, 330, this.listA, count);
				}
				// Yoga 2331: 2nd and 7th lords together in 6, 8 or 12, with malefics or Venus in
				// the 2nd lord's house.
				this.listA[0] = this.HouseLord(2);
				this.listB[0] = this.HouseLord(7);
				this.Merge(ref this.listA, 1, this.listB, 1, ref count);
				if (this.AllInHouse(this.listA, count, 6) || this.AllInHouse(this.listA, count, 8) || this.AllInHouse(this.listA, count, 12))
				{
					this.listC = (sbyte[])this.listA.Clone();
					this.malefics.CopyTo(this.listA, 0);
					this.listB[0] = this.venus;
					this.Merge(ref this.listA, 4, this.listB, 1, ref count);
					this.houses[0] = this.planetHouses[(int)this.HouseLord(2)];
					found = this.KeepInHouses(ref this.listA, count, this.houses, 1);
					if (found >= 0)
					{
						this.Merge(ref this.listA, count, this.listC, (short)(found + 1), ref count);
						this.AddYoga(100, 331, this.listA, count);
					}
				}
				// Yoga 2334: ascendant lord, 7th lord and the Moon's dispositor all in signs 3, 6,
				// 9 or 12.
				this.listA[0] = this.HouseLord(1);
				this.listB[0] = this.HouseLord(7);
				this.listC[0] = this.Dispositor(this.moon);
				signGroup = new sbyte[] { 3, 6, 9, 12 };
				if (this.AllInSigns(this.listA, 1, signGroup, 4) && this.AllInSigns(this.listB, 1, signGroup, 4) && this.AllInSigns(this.listC, 1, signGroup, 4))
				{
					this.listA[1] = this.listC[0];
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(0, 334, this.listA, count);
				}
				// Yoga 2335: ascendant lord in 12 with malefics sharing the 2nd lord's house, and
				// malefics in house 7 as well.
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(1);
				this.listC[0] = this.HouseLord(2);
				found = this.RemovePlanets(ref this.listA, 5, this.listC, 1);
				this.houses[0] = this.planetHouses[(int)this.listC[0]];
				found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
				if (this.IsInHouse(this.listB[0], 12) && found2 >= 0)
				{
					this.Merge(ref this.listA, (short)(found2 + 1), this.listC, 1, ref count);
					this.Merge(ref this.listA, count, this.listB, 1, ref count);
					this.listA.CopyTo(this.listB, 0);
					this.malefics.CopyTo(this.listA, 0);
					this.houses[0] = 7;
					found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
					if (found >= 0)
					{
						this.Merge(ref this.listA, (short)(found + 1), this.listB, count, ref count);
						this.AddYoga(0, 335, this.listA, count);
					}
				}
				// Yoga 2336: Venus debilitated, otherwise malefics sharing Venus's house.
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.venus;
				if (this.IsDebilitated(this.listB[0]))
				{
					this.AddYoga(0, 336, this.listB, 1);
				}
				else
				{
					this.houses[0] = this.planetHouses[(int)this.venus];
					found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
					if (found >= 0)
					{
						this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
						this.AddYoga(0, 336, this.listA, count);
					}
				}
				// Yogas 2353 and 2356: ascendant lord in house 1, respectively house 6.
				this.listA[0] = this.HouseLord(1);
				if (this.IsInHouse(this.listA[0], 1))
				{
					this.AddYoga(46, 353, this.listA, 1);
				}
				// Yoga 2354: benefics sharing the house of a 7th lord in an enemy sign or
				// debilitated, with malefics in house 7.
				this.listB[0] = this.HouseLord(7);
				this.benefics.CopyTo(this.listA, 0);
				found = this.RemovePlanets(ref this.listA, 4, this.listB, 1);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
				if (found2 >= 0 && (this.AllInEnemySign(this.listB, 1) || this.IsDebilitated(this.listB[0])))
				{
					this.listA.CopyTo(this.listB, 0);
					this.malefics.CopyTo(this.listA, 0);
					this.houses[0] = 7;
					found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
					if (found >= 0)
					{
						this.Merge(ref this.listA, (short)(found + 1), this.listB, (short)(found2 + 1), ref count);
						this.listB[0] = this.HouseLord(7);
						this.Merge(ref this.listA, count, this.listB, 1, ref count);
						this.AddYoga(46, 354, this.listA, count);
					}
				}
				// Yoga 2355: 8th lord in house 1 or 7.
				this.listA[0] = this.HouseLord(8);
				this.houses[0] = 1;
				this.houses[1] = 7;
				if (this.AllInHouses(this.listA, 1, this.houses, 2))
				{
					this.AddYoga(46, 355, this.listA, 1);
				}
				this.listA[0] = this.HouseLord(1);
				if (this.IsInHouse(this.listA[0], 6))
				{
					this.AddYoga(46, 356, this.listA, 1);
				}
				// Yogas 2357 and 2359: 2nd lord in 6 with malefics in 7, and malefics in 7 on
				// their own.
				this.listB[0] = this.HouseLord(2);
				this.malefics.CopyTo(this.listA, 0);
				this.houses[0] = 7;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (this.IsInHouse(this.listB[0], 6) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(46, 357, this.listA, count);
				}
				this.malefics.CopyTo(this.listA, 0);
				this.houses[0] = 7;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (found >= 0)
				{
					this.AddYoga(46, 359, this.listA, Convert.ToSByte(found + 1));
				}
				// Group 8 adds 2400 from here up to the switch to group 12.
				this.yogaGroup = 8;
				// Yoga 2463: Jupiter in a kendra, Venus in house 1 and no malefic in house 8;
				// houses[0] is set to 8 after the row 51 copy, and only that entry is tested.
				this.malefics.CopyTo(this.listA, 0);
				this.patterns[51].CopyTo(this.houses, 0);
				this.listB[0] = this.jupiter;
				this.listB[1] = this.venus;
				this.listC[0] = this.jupiter;
				this.houses[0] = 8;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (this.AllInHouses(this.listC, 1, this.kendras, 4) && found < 0 && this.IsInHouse(this.venus, 1))
				{
					this.listA[0] = this.jupiter;
					this.listA[1] = this.venus;
					this.AddYoga(7, 63, this.listA, 2);
				}
				// Yoga 2464: ascendant sign 4, Jupiter in house 1 and the Moon or Venus there too.
				this.listA[0] = this.moon;
				this.listA[1] = this.venus;
				this.listB[0] = this.jupiter;
				this.listB[1] = this.venus;
				this.houses[0] = 1;
				found = this.KeepInHouses(ref this.listA, 2, this.houses, 1);
				if (this.IsAscendantSign(this.cancer) && this.IsInHouse(this.jupiter, 1) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 2, ref count);
					this.AddYoga(7, 64, this.listA, count);
				}
				// Yoga 2465: no malefic in any of the row 52 houses.
				this.patterns[52].CopyTo(this.houses, 0);
				this.malefics.CopyTo(this.listA, 0);
				if (this.KeepInHouses(ref this.listA, 5, this.houses, 5) < 0)
				{
					this.malefics.CopyTo(this.listA, 0);
					this.AddYoga(7, 65, this.listA, 5);
				}
				// Yoga 2505: Jupiter in sign 10 or 11 with a positive Retro value, and the Sun and
				// Mercury in house 7.
				this.listA[0] = this.sun;
				this.listA[1] = this.mercury;
				signGroup = new sbyte[] { 10, 11 };
				this.listB[0] = this.jupiter;
				if (this.AllInSigns(this.listB, 1, signGroup, 2) && GlobalFunction.ActiveSet.Retro[(int)this.jupiter] > 0 && this.AllInHouse(this.listA, 2, 7))
				{
					this.listA[0] = this.sun;
					this.listA[1] = this.mercury;
					this.listA[2] = this.jupiter;
					this.AddYoga(0, 105, this.listA, 3);
				}
				// Yogas 2525, 2531, 2532 and 2545: Mars with Mercury in 1 or 6, Rahu in 1 with the
				// Moon in 6, Moon and Venus in 6 or 8, and Mars in a sign whose lord is the Moon.
				this.listA[0] = this.mars;
				this.listA[1] = this.mercury;
				if (this.AllInHouse(this.listA, 2, 1) || this.AllInHouse(this.listA, 2, 6))
				{
					this.AddYoga(100, 125, this.listA, 2);
				}
				this.listA[0] = this.moon;
				this.listA[1] = this.rahu;
				if (this.IsInHouse(this.rahu, 1) && this.IsInHouse(this.moon, 6))
				{
					this.AddYoga(100, 131, this.listA, 2);
				}
				this.listA[0] = this.moon;
				this.listA[1] = this.venus;
				if (this.AllInHouse(this.listA, 2, 6) || this.AllInHouse(this.listA, 2, 8))
				{
					this.AddYoga(100, 132, this.listA, 2);
				}
				this.listA[0] = this.mars;
				if (this.Dispositor(this.listA[0]) == this.moon)
				{
					this.AddYoga(100, 145, this.listA, 1);
				}
				// Yoga 2687: Sun and Moon both in kendras.
				this.listA[0] = this.sun;
				this.listA[1] = this.moon;
				if (this.AllInHouses(this.listA, 2, this.kendras, 4))
				{
					this.AddYoga(100, 287, this.listA, 2);
				}
				// Yoga 2689: Moon, Venus and Saturn all debilitated with the Sun in sign 11.
				this.listA[0] = this.moon;
				this.listA[1] = this.venus;
				this.listA[2] = this.saturn;
				if (this.IsDebilitated(this.listA[0]) && this.IsDebilitated(this.listA[1]) && this.IsDebilitated(this.listA[2]) && this.IsInSign(this.sun, this.aquarius))
				{
					this.AddYoga(100, 289, this.listA, 3);
				}
				// Yoga 2770: Rahu in house 8 with the Sun, Mars or Saturn casting a relation on
				// house 8.
				this.listA[0] = this.sun;
				this.listA[1] = this.mars;
				this.listA[2] = this.saturn;
				this.listB[0] = this.rahu;
				if (this.AllInHouse(this.listB, 1, 8) && this.KeepAspectingHouse(8, ref this.listA, 3) >= 0)
				{
					this.Merge(ref this.listA, 3, this.listB, 1, ref count);
					this.AddYoga(51, 370, this.listA, count);
				}
				// Yoga 2807: Moon graded below 3 in 6 or 12 with Mars, Rahu or Saturn in its
				// house.
				this.listA[0] = this.mars;
				this.listA[1] = this.rahu;
				this.listA[2] = this.saturn;
				this.listB[0] = this.moon;
				this.houses[0] = 6;
				this.houses[1] = 12;
				this.houses2[0] = this.planetHouses[(int)this.listB[0]];
				found = this.KeepInHouses(ref this.listA, 3, this.houses2, 1);
				if (this.StrengthGrade(this.listB[0]) < 3 && this.AllInHouses(this.listB, 1, this.houses, 2) && found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(51, 407, this.listA, count);
				}
				// Group 12 adds 2900 from here up to the switch to group 13.
				this.yogaGroup = 12;
				// Yoga 2903: benefics sharing the 12th lord's house, while the lord of that house
				// and the 12th lord's navamsa lord are both benefic.
				this.patterns[53].CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(12);
				this.listC[0] = this.NavamsaLord(this.listB[0]);
				this.listD[0] = this.HouseLord(this.planetHouses[(int)this.listB[0]]);
				found = this.RemovePlanets(ref this.listA, 4, this.listB, 1);
				this.houses[0] = this.planetHouses[(int)this.listB[0]];
				found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
				if (found2 >= 0 && this.AllBenefics(this.listD, 1) && this.AllBenefics(this.listC, 1))
				{
					this.Merge(ref this.listA, (short)(found2 + 1), this.listB, 1, ref count);
					this.AddYoga(34, 3, this.listA, count);
				}
				// Yoga 2907: a benefic 10th lord casting a relation on the 12th lord, whose
				// navamsa code is below 5.
				this.listA[0] = this.HouseLord(10);
				this.listB[0] = this.HouseLord(12);
				if (this.AllBenefics(this.listA, 1) && this.IsAspectedBy(this.listB, 1, this.listA, 1) && this.navamsaDignity[(int)this.listB[0]] < 5)
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(34, 7, this.listA, count);
				}
				// Yoga 2930 applies only when the 12th lord is the Moon: in a row 55 house,
				// exalted, in own sign, or in a row 54 navamsa house.
				this.listA[0] = this.HouseLord(12);
				this.patterns[54].CopyTo(this.houses, 0);
				this.patterns[55].CopyTo(this.houses2, 0);
				if (this.listA[0] == this.moon)
				{
					if (this.AllInHouses(this.listA, 1, this.houses2, 3) || this.IsExalted(this.listA[0]) || this.IsOwnSign(this.listA[0]) || this.AllInNavamsaHouses(this.listA, 1, this.houses, 4))
					{
						this.AddYoga(0, 30, this.listA, 1);
					}
				}
				// Yoga 2933: Mercury in 12 with an exalted 12th lord and benefics casting a
				// relation on its house.
				this.listB[0] = this.mercury;
				this.benefics.CopyTo(this.listA, 0);
				this.listC[0] = this.HouseLord(12);
				found = this.KeepAspectingHouse(this.planetHouses[(int)this.listC[0]], ref this.listA, 4);
				if (this.IsInHouse(this.listB[0], 12) && this.IsExalted(this.listC[0]) && found >= 0)
				{
					this.listB[1] = this.listC[0];
					this.Merge(ref this.listA, 4, this.listB, 2, ref count);
					this.AddYoga(37, 33, this.listA, count);
				}
				// Yoga 2934: malefics casting a relation on house 12 and other malefics sharing
				// the 12th lord's house.
				this.malefics.CopyTo(this.listA, 0);
				this.listB[0] = this.HouseLord(12);
				found = this.KeepAspectingHouse(12, ref this.listA, 4);
				if (found >= 0)
				{
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.listA.CopyTo(this.listC, 0);
					this.malefics.CopyTo(this.listA, 0);
					found = this.RemovePlanets(ref this.listA, 4, this.listB, 1);
					this.houses[0] = this.planetHouses[(int)this.listB[0]];
					found2 = this.KeepInHouses(ref this.listA, Convert.ToSByte(found + 1), this.houses, 1);
					if (found2 >= 0)
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listC, count, ref count);
						this.AddYoga(38, 34, this.listA, count);
					}
				}
				// Yoga 2937: ascendant lord in 12 while the 12th lord and Venus are in house 1.
				this.listB[0] = this.HouseLord(1);
				this.listA[0] = this.HouseLord(12);
				this.listA[1] = this.venus;
				if (this.IsInHouse(this.listB[0], 12) && this.AllInHouse(this.listA, 2, 1))
				{
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(0, 37, this.listA, count);
				}
				// Yoga 2966: Mars and Mercury both in house 12.
				this.listA[0] = this.mars;
				this.listA[1] = this.mercury;
				if (this.AllInHouse(this.listA, 2, 12))
				{
					this.AddYoga(100, 66, this.listA, 2);
				}
				// Yoga 2969: a fixed layout of Jupiter in 1, Venus in 7, the Moon in sign 6,
				// ascendant sign 9 and navamsa ascendant sign 1.
				if (this.IsInHouse(this.jupiter, 1) && this.IsInHouse(this.venus, 7) && this.IsInSign(this.moon, this.virgo) && this.IsAscendantSign(this.sagittarius) && this.NavamsaSignOf(1) == this.aries)
				{
					this.listA[0] = this.moon;
					this.listA[1] = this.jupiter;
					this.listA[2] = this.venus;
					this.AddYoga(37, 69, this.listA, 3);
				}
				// Group 13 has no case in AddYoga's switch, so yogas 3000 to 3022 are stored as
				// written.
				this.yogaGroup = 13;
				// Yoga 3000: Jupiter in a kendra from the Moon, otherwise Mercury, Jupiter or
				// Venus casting a relation on the Moon's house under the Moon's debilitation and
				// combustion test.
				this.listA[0] = this.mercury;
				this.listA[1] = this.jupiter;
				this.listA[2] = this.venus;
				this.listB[0] = this.jupiter;
				if (this.AllInHousesFromMoon(this.listB, 1, this.kendras, 4))
				{
					this.listA[0] = this.moon;
					this.listA[1] = this.jupiter;
					this.AddYoga(0, 3000, this.listA, 2);
				}
				else
				{
					found = this.KeepAspectingHouse(this.planetHouses[(int)this.moon], ref this.listA, 3);
					if ((!this.IsDebilitated(this.moon) || GlobalFunction.ActiveSet.Combust[(int)this.moon] == 0) && found >= 0)
					{
						this.listB[0] = this.moon;
						this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
						this.AddYoga(0, 3000, this.listA, count);
					}
				}
				// Yoga 3001: benefics in both house 2 and house 12.
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 2;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
				if (found >= 0)
				{
					this.listA.CopyTo(this.listB, 0);
					this.benefics.CopyTo(this.listA, 0);
					this.houses[0] = 12;
					found2 = this.KeepInHouses(ref this.listA, 4, this.houses, 1);
					if (found2 >= 0)
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listB, (short)(found + 1), ref count);
						this.AddYoga(0, 3001, this.listA, count);
					}
				}
				// Yoga 3002: 4th lord in a kendra counted by ShiftHouses from Jupiter, with the
				// ascendant lord graded above 2.
				this.kendras.CopyTo(this.houses, 0);
				this.ShiftHouses(this.jupiter, ref this.houses, 4);
				this.listB[0] = this.HouseLord(1);
				this.listA[0] = this.HouseLord(4);
				if (this.AllInHouses(this.listA, 1, this.houses, 4) && this.StrengthGrade(this.listB[0]) > 2)
				{
					this.listA[1] = this.jupiter;
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(0, 3002, this.listA, count);
				}
				// Yoga 3003: 4th lord with dignity code 1 to 3 and the 10th lord in its house.
				this.listB[0] = this.HouseLord(10);
				this.listA[0] = this.HouseLord(4);
				if (this.IsExaltedOrOwn(this.listA[0]) && this.IsInHouse(this.listB[0], this.planetHouses[(int)this.listA[0]]))
				{
					this.Merge(ref this.listA, 1, this.listB, 1, ref count);
					this.AddYoga(0, 3003, this.listA, count);
				}
				// Yoga 3004: 7th lord in 10 and an exalted 10th lord sharing the 9th lord's house.
				this.listB[0] = this.HouseLord(10);
				this.listC[0] = this.HouseLord(9);
				this.listA[0] = this.HouseLord(7);
				if (this.IsInHouse(this.listA[0], 10) && this.IsExalted(this.listB[0]) && this.IsInHouse(this.listB[0], this.planetHouses[(int)this.listC[0]]))
				{
					this.listA[1] = this.listC[0];
					this.Merge(ref this.listA, 2, this.listB, 1, ref count);
					this.AddYoga(0, 3004, this.listA, count);
				}
				// Yoga 3005 needs four nested finds: malefics in 9, benefics in 5, malefics in 5,
				// and malefics in 4 or 8; all four groups are merged.
				this.malefics.CopyTo(this.listA, 0);
				this.houses[0] = 9;
				found = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
				if (found >= 0)
				{
					this.listA.CopyTo(this.listB, 0);
					this.benefics.CopyTo(this.listA, 0);
					this.houses[0] = 5;
					found2 = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
					if (found2 >= 0)
					{
						this.listC = (sbyte[])this.listA.Clone();
						this.malefics.CopyTo(this.listA, 0);
						this.houses[0] = 5;
						found3 = this.KeepInHouses(ref this.listA, 5, this.houses, 1);
						if (found3 >= 0)
						{
							this.listD = (sbyte[])this.listA.Clone();
							this.malefics.CopyTo(this.listA, 0);
							this.houses[0] = 4;
							this.houses[1] = 8;
							found4 = this.KeepInHouses(ref this.listA, 5, this.houses, 2);
							if (found4 >= 0)
							{
								this.Merge(ref this.listA, (short)(found4 + 1), this.listB, (short)(found + 1), ref count);
								this.Merge(ref this.listA, count, this.listC, (short)(found2 + 1), ref count);
								this.Merge(ref this.listA, count, this.listD, (short)(found3 + 1), ref count);
								this.AddYoga(0, 3005, this.listA, count);
							}
						}
					}
				}
				// Yoga 3006: well-placed benefics in 5, 6 or 7 together with well-placed malefics
				// in 1, 3 or 11.
				this.benefics.CopyTo(this.listA, 0);
				this.houses[0] = 5;
				this.houses[1] = 6;
				this.houses[2] = 7;
				found = this.KeepInHouses(ref this.listA, 4, this.houses, 3);
				if (found >= 0 && this.AllWellPlaced(this.listA, Convert.ToSByte(found + 1)))
				{
					this.listA.CopyTo(this.listB, 0);
					this.malefics.CopyTo(this.listA, 0);
					this.houses[0] = 1;
					this.houses[1] = 3;
					this.houses[2] = 11;
					found2 = this.KeepInHouses(ref this.listA, 5, this.houses, 3);
					if (found2 >= 0 && this.AllWellPlaced(this.listA, Convert.ToSByte(found2 + 1)))
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listB, (short)(found + 1), ref count);
						this.AddYoga(0, 3006, this.listA, count);
					}
				}
				// Yoga 3007: ascendant sign 2, 5, 8 or 11, Venus in a kendra, the Moon in a
				// trikona and Saturn in house 10.
				this.listA[0] = this.venus;
				this.listB[0] = this.moon;
				if (GlobalFunction.ActiveSet.Rasi[0] == 2 || GlobalFunction.ActiveSet.Rasi[0] == 5 || GlobalFunction.ActiveSet.Rasi[0] == 8 || GlobalFunction.ActiveSet.Rasi[0] == 11)
				{
					if (this.AllInHouses(this.listA, 1, this.kendras, 4) && this.AllInHouses(this.listB, 1, this.trikonas, 3) && this.IsInHouse(this.saturn, 10))
					{
						this.listA[0] = this.moon;
						this.listA[1] = this.venus;
						this.listA[2] = this.saturn;
						this.AddYoga(0, 3007, this.listA, 3);
					}
				}
				// Yogas 3008 to 3013: for each count from 2 to 7, the bodies 1 to 8 whose
				// CountVargaDignity total equals it. Example: a total of 4 puts the body under
				// yoga 3010.
				this.CountVargaDignity(ref vargaCounts);
				for (sbyte level = 2; level <= 7; level += 1)
				{
					this.patterns[11].CopyTo(this.listA, 0);
					found = -1;
					for (index = 1; index < 9; index += 1)
					{
						if (vargaCounts[(int)index] == level)
						{
							found += 1;
							this.listA[(int)found] = index;
						}
					}
					if (found >= 0)
					{
						this.AddYoga(0, (ushort)(3006 + level), this.listA, Convert.ToSByte(found + 1));
					}
				}
				// Yoga 3014: none of bodies 3 to 9 is 2nd or 12th from the Moon by HouseFromMoon;
				// the Moon alone is reported.
				this.patterns[57].CopyTo(this.listA, 0);
				this.houses[0] = 2;
				found = this.KeepInHousesFromMoon(ref this.listA, 7, this.houses, 1);
				if (found < 0)
				{
					this.patterns[57].CopyTo(this.listA, 0);
					this.houses[0] = 12;
					found = this.KeepInHousesFromMoon(ref this.listA, 7, this.houses, 1);
					if (found < 0)
					{
						this.listA[0] = this.moon;
						this.AddYoga(0, 3014, this.listA, 1);
					}
				}
				// Yogas 3015 and 3016: a row 58 or 59 body in the 12th, respectively 2nd, counted
				// by ShiftHouses from the Sun, reported with the Sun.
				this.patterns[58].CopyTo(this.listA, 0);
				this.houses[0] = 12;
				this.ShiftHouses(this.sun, ref this.houses, 1);
				found = this.KeepInHouses(ref this.listA, 8, this.houses, 1);
				if (found >= 0)
				{
					this.listB[0] = this.sun;
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(0, 3015, this.listA, count);
				}
				this.patterns[59].CopyTo(this.listA, 0);
				this.houses[0] = 2;
				this.ShiftHouses(this.sun, ref this.houses, 1);
				found = this.KeepInHouses(ref this.listA, 8, this.houses, 1);
				if (found >= 0)
				{
					this.listB[0] = this.sun;
					this.Merge(ref this.listA, (short)(found + 1), this.listB, 1, ref count);
					this.AddYoga(0, 3016, this.listA, count);
				}
				// Yoga 3017: row 60 bodies in house 2 and row 61 bodies in house 12, counted from
				// Rasi[0].
				this.patterns[60].CopyTo(this.listA, 0);
				this.houses[0] = 2;
				found = this.KeepInHouses(ref this.listA, 8, this.houses, 1);
				if (found >= 0)
				{
					this.listA.CopyTo(this.listB, 0);
					this.patterns[61].CopyTo(this.listA, 0);
					this.houses[0] = 12;
					found2 = this.KeepInHouses(ref this.listA, 8, this.houses, 1);
					if (found2 >= 0)
					{
						this.Merge(ref this.listA, (short)(found2 + 1), this.listB, (short)(found + 1), ref count);
						this.AddYoga(0, 3017, this.listA, count);
					}
				}
				// Yogas 3018 to 3020: bodies 1 to 8 all in the four signs start, start + 3, start
				// + 6 and start + 9. Example: start 2 accepts signs 2, 5, 8 and 11 and gives 3019;
				// the report lists all nine bodies.
				for (sbyte start = 1; start <= 3; start += 1)
				{
					this.patterns[11].CopyTo(this.listA, 0);
					for (index = 0; index < 8; index += 1)
					{
						int sign = (int)GlobalFunction.ActiveSet.Rasi[(int)this.listA[(int)index]];
						if (sign == start || sign == start + 3 || sign == start + 6 || sign == start + 9)
						{
							ok = true;
						}
						else
						{
							ok = false;
							break;
						}
					}
					if (ok)
					{
						this.AddYoga(0, (ushort)(3017 + start), this.listA, 9);
					}
				}
				// Yogas 3021 and 3022: all nine bodies in trikonas, or all in houses 4 and 10.
				this.patterns[11].CopyTo(this.listA, 0);
				if (this.AllInHouses(this.listA, 9, this.trikonas, 3))
				{
					this.AddYoga(0, 3021, this.listA, 9);
				}
				this.patterns[11].CopyTo(this.listA, 0);
				this.houses[0] = 4;
				this.houses[1] = 10;
				if (this.AllInHouses(this.listA, 9, this.houses, 2))
				{
					this.AddYoga(0, 3022, this.listA, 9);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Sets the language, runs the three passes in their required order, joins the found
		/// numbers starting from index YogaSerialNo followed by indexes 1 onward, and returns the
		/// names the database gives back. There is no try block here, so an empty yogaNumbers list
		/// or a YogaSerialNo past its end throws out of this method.
		/// </summary>
		public void CallYogaCalc(out string[] pYogaNameStr, byte currentLangCode, short YogaSerialNo)
		{
			GlobalFunction.SetLanguage(currentLangCode);
			this.bcj();
			this.aqx();
			this.aqy();
			this.yogaNumberList = this.yogaNumbers[(int)YogaSerialNo].ToString();
			for (int i = 1; i < this.yogaNumbers.Count; i++)
			{
				this.yogaNumberList = this.yogaNumberList + c.wg(1246008177) + this.yogaNumbers[i].ToString();
			}
			// The database fills yogaNames by ref; the output array is a copy, so later calls do
			// not change a returned array.
			GlobalFunction.DBObj.GetYogaNames(this.yogaNumberList, ref this.yogaNames);
			pYogaNameStr = new string[this.yogaNames.Count];
			this.yogaNames.CopyTo(pYogaNameStr);
		}

		/// <summary>
		/// Reads the yoga number at YogaSerialNo from the last CallYogaCalc run, stores it in the
		/// static predictionYogaNo, and returns the database's prediction text through
		/// GlobalFunction.gPredictionText and the probability text through the out parameter; an
		/// index outside yogaNumbers throws to the caller.
		/// </summary>
		public void CallYogaPrediction(short YogaSerialNo, byte ScrNo, out string tProbability)
		{
			string text = string.Empty;
			Yogas.predictionYogaNo = (short)this.yogaNumbers[(int)YogaSerialNo];
			GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetYogaDetails(ScrNo, (ushort)Yogas.predictionYogaNo, YogaSerialNo, out text);
			tProbability = text;
		}
	}
}
