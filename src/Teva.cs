/*
 * Turns the chart held in GlobalFunction.ActiveSet into output arrays: placement codes for each
 * planet, avakhada and ghatak attributes, sunrise, hora and kaal timings, tara groupings,
 * friendship matrices and aspect tables. Each method reads only that shared state. The public Call
 * methods fill their outputs inside try blocks with empty catches, so a failure leaves defaults or
 * partly filled results. The planet degree calls run CalcPlacement, the avakhada and ghatak calls
 * repack CalcAvakhada and CalcGhatak, CallRahuKaalCalc uses CalcHora and CalcChaugharia, and both
 * aspect calls share FindSpecialAspect and FindAspect. CalcHora, CalcChaugharia and
 * CallRahuKaalCalc also set ActiveSet.OptSunRise to false before taking sunrise.
 */
using System;

namespace DallaRa
{
	/// <summary>
	/// Has no instance state apart from the shared NavamshaVarga table, so one instance can serve
	/// any number of calls; results depend only on GlobalFunction.ActiveSet at call time.
	/// </summary>
	public class Teva
	{
		/// <summary>
		/// Holds 108 entries, one for each slice of PlanetDegree * 3 / 10; 360 * 3 / 10 = 108, so
		/// each slice covers 10/3 degrees. CalcAvakhada and CalcGhatak map the same entry to
		/// different varga ranges.
		/// </summary>
		private static readonly byte[] NavamshaVarga = new byte[]
		{
			3, 3, 3, 7, 7, 7, 7, 7, 1, 1,
			1, 1, 1, 7, 7, 7, 7, 7, 2, 2,
			2, 2, 2, 3, 2, 2, 8, 8, 8, 8,
			8, 4, 4, 4, 4, 4, 6, 6, 6, 6,
			6, 4, 4, 4, 4, 4, 6, 6, 6, 8,
			4, 4, 6, 6, 7, 7, 7, 7, 7, 5,
			5, 5, 5, 5, 5, 5, 5, 5, 5, 7,
			7, 7, 7, 7, 6, 6, 6, 5, 6, 4,
			6, 6, 3, 3, 2, 2, 2, 2, 2, 2,
			2, 2, 2, 8, 8, 8, 8, 8, 5, 5,
			5, 5, 3, 3, 5, 5, 3, 3
		};

		public Teva()
		{
		}

		/// <summary>
		/// Both of these entry points only forward to CalcPlacement.
		/// </summary>
		internal void CalculateRelations(ref byte[] placement, byte[] rasi) { CalcPlacement(ref placement, rasi); }
		internal void UpRasiLord(ref byte[] placement, byte[] rasi) { CalcPlacement(ref placement, rasi); }

		/// <summary>
		/// Writes a placement code for planets 1 to 9 into placement[1..9], taking the planet's row
		/// from a table and the column from its 1-based sign in rasi. Fixed sign-and-degree rules
		/// then override some of those codes. placement must have at least 10 slots.
		/// </summary>
		internal void CalcPlacement(ref byte[] placement, byte[] rasi)
		{
			// Lays out 9 rows of 12, one row per planet from 1 to 9 and one column per sign, which
			// gives 108 values read in order.
			byte[] placementTable = new byte[]
			{
				1, 6, 5, 4, 3, 5, 7, 4, 4, 6,
				6, 4, 5, 1, 4, 3, 4, 4, 5, 7,
				5, 5, 5, 5, 3, 5, 6, 7, 4, 6,
				5, 3, 4, 1, 5, 4, 5, 4, 3, 6,
				4, 1, 4, 5, 5, 5, 5, 7, 4, 6,
				6, 1, 4, 6, 6, 4, 3, 7, 5, 3,
				5, 3, 4, 6, 6, 7, 3, 5, 5, 4,
				4, 1, 7, 4, 4, 6, 6, 4, 1, 6,
				5, 3, 3, 5, 6, 4, 1, 6, 6, 2,
				4, 6, 7, 4, 4, 5, 4, 5, 7, 4,
				6, 6, 5, 4, 1, 6, 6, 2
			};
			// Scratch copy of the current planet's 12 entries, reused on each pass of the planet
			// loop.
			byte[] row = new byte[12];
			byte position = 0;
			try
			{
				// position keeps running across iterations, so planet p reads entries (p-1)*12
				// through (p-1)*12+11.
				for (byte planet = 1; planet <= 9; planet++)
				{
					for (byte sign = 0; sign <= 11; sign++)
					{
						row[sign] = placementTable[position];
						position++;
					}
					// Only planets 8 and 9 accept sign 0 and get code 0. For planets 1 to 7, sign
					// 0 gives index -1, which throws; the catch then ends the method and later
					// placements keep their old values.
					if (planet == 8 || planet == 9)
					{
						if (rasi[planet] == 0)
						{
							placement[planet] = 0;
						}
						else
						{
							placement[planet] = row[rasi[planet] - 1];
						}
					}
					else
					{
						placement[planet] = row[rasi[planet] - 1];
					}
				}
				// These overrides compare Astronomy.yw of the planet's degree and 30.0 with fixed
				// limits. Each one applies only in one sign, and it replaces the table code with
				// 2, or for planet 4 also with 3.
				if (rasi[1] == 5 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[1], 30.0) < 20.0)
				{
					placement[1] = 2;
				}
				if (rasi[2] == 2 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[2], 30.0) >= 3.0)
				{
					placement[2] = 2;
				}
				if (rasi[3] == 1 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[3], 30.0) < 12.0)
				{
					placement[3] = 2;
				}
				if (rasi[4] == 6 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[4], 30.0) >= 15.0)
				{
					placement[4] = 2;
				}
				// This check runs after the >= 15 check, so for planet 4 in sign 6 a value of 17
				// ends with code 2 and a value of 22 ends with code 3.
				if (rasi[4] == 6 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[4], 30.0) >= 20.0)
				{
					placement[4] = 3;
				}
				if (rasi[5] == 9 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[5], 30.0) < 5.0)
				{
					placement[5] = 2;
				}
				if (rasi[6] == 7 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[6], 30.0) < 20.0)
				{
					placement[6] = 2;
				}
				if (rasi[7] == 11 && Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[7], 30.0) < 20.0)
				{
					placement[7] = 2;
				}
				// Slot 0 is not a planet here and is always cleared, even when the caller's array
				// held a value there.
				placement[0] = 0;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns per-body degree, sign, nakshatra and charan for indices 0 to 12, together with
		/// placement codes for 1 to 9. When the package type allows it, the ayanamsa index and
		/// value come back too. Every out value is set to null or zero first, so a caller sees
		/// those values if the work throws.
		/// </summary>
		public void CallPlanetDegreeCalc(out double[] pPlanetDeg, out byte[] pRasi, out byte[] pNakshatra, out byte[] pPlacement, out int[] pCharan, out int pAyanIndex, out double pAyanDeg)
		{
			pPlanetDeg = null;
			pRasi = null;
			pNakshatra = null;
			pPlacement = null;
			pCharan = null;
			pAyanIndex = 0;
			pAyanDeg = 0.0;
			try
			{
				Astronomy astro = new Astronomy();
				byte[] placement = new byte[10];
				// placement has 10 slots, while the other outputs have 13, so pPlacement can only
				// be indexed up to 9.
				CalcPlacement(ref placement, GlobalFunction.ActiveSet.Rasi);
				int last = 12;
				pPlanetDeg = new double[13];
				pCharan = new int[13];
				pRasi = new byte[13];
				pNakshatra = new byte[13];
				pPlacement = placement;
				pAyanIndex = 0;
				pAyanDeg = 0.0;
				for (int planet = 0; planet <= last; planet++)
				{
					// Sign and nakshatra are stored 1-based in ActiveSet and are returned 0-based;
					// a stored 0 would become 255 through the byte cast.
					pRasi[planet] = (byte)(GlobalFunction.ActiveSet.Rasi[planet] - 1);
					pPlanetDeg[planet] = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[planet], 30.0);
					// Charan takes floor(degree * 3 / 10), which is the same 108-slice number
					// CalcAvakhada uses, passes it through Astronomy.yw with 4.0 and adds 1.
					pCharan[planet] = (int)Astronomy.yw(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[planet] * 3.0 / 10.0), 4.0) + 1;
					pNakshatra[planet] = (byte)(GlobalFunction.ActiveSet.Nakshatra[planet] - 1);
				}
				// For any other package type, pAyanIndex and pAyanDeg stay at 0.
				if (GlobalFunction.gPackageType == 12 || GlobalFunction.gPackageType == 2)
				{
					double ayanamsa;
					// The index found from OptAyanamsaName decides the branch. The custom value
					// itself is looked up with OptAyanamsaIndex, and the default value is
					// GetAyanamsa plus GetNutation.
					ushort ayanIndex = astro.GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
					if (ayanIndex > 0)
					{
						ayanamsa = astro.GetCustomAyanamsa(GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex);
					}
					else
					{
						ayanamsa = astro.GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + astro.GetNutation(GlobalFunction.ActiveSet.DayNum);
					}
					pAyanIndex = ayanIndex;
					pAyanDeg = ayanamsa;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Does the same work as the overload above, but returns the lord of each body's sign (from
		/// Astronomy.RLord of the 1-based sign) in place of the ayanamsa outputs.
		/// </summary>
		public void CallPlanetDegreeCalc(out double[] pPlanetDeg, out byte[] pRasi, out byte[] pNakshatra, out byte[] pPlacement, out int[] pCharan, out byte[] pRasiLord)
		{
			pPlanetDeg = null;
			pRasi = null;
			pNakshatra = null;
			pPlacement = null;
			pCharan = null;
			pRasiLord = null;
			try
			{
				new Astronomy();
				byte[] placement = new byte[10];
				CalcPlacement(ref placement, GlobalFunction.ActiveSet.Rasi);
				int last = 12;
				pPlanetDeg = new double[13];
				pCharan = new int[13];
				pRasi = new byte[13];
				pRasiLord = new byte[13];
				pNakshatra = new byte[13];
				pPlacement = placement;
				for (int planet = 0; planet <= last; planet++)
				{
					pRasi[planet] = (byte)(GlobalFunction.ActiveSet.Rasi[planet] - 1);
					pPlanetDeg[planet] = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[planet], 30.0);
					pCharan[planet] = (int)Astronomy.yw(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[planet] * 3.0 / 10.0), 4.0) + 1;
					pNakshatra[planet] = (byte)(GlobalFunction.ActiveSet.Nakshatra[planet] - 1);
					pRasiLord[planet] = Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[planet]);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Derives avakhada attributes from the Moon's nakshatra, its sign, the lagna sign and Sun
		/// and Moon degrees. Each result is 1-based and written through ref parameters. attributes
		/// must have at least 6 slots, in the order varna, vashya, yoni, gana, nadi, varga.
		/// </summary>
		internal void CalcAvakhada(ref short[] attributes, ref short yoga, ref short karana, ref short yunja, ref short tattva, ref short nameLetter, ref short moonHouse, ref short paya, ref short sayanSunSign)
		{
			try
			{
				Astronomy astro = new Astronomy();
				astro.SetAstroData();
				// The 27-entry tables are indexed by the Moon's 0-based nakshatra, and vashyaTable
				// has 12 entries indexed by the Moon's 0-based sign.
				byte[] ganaTable = new byte[] { 1, 2, 3, 2, 1, 2, 1, 1, 3, 3, 2, 2, 1, 3, 1, 3, 1, 3, 3, 2, 2, 1, 3, 3, 2, 2, 1 };
				byte[] yoniTable = new byte[] { 0, 1, 2, 3, 3, 4, 5, 2, 5, 6, 6, 7, 8, 9, 8, 9, 10, 10, 4, 11, 12, 11, 13, 0, 13, 7, 1 };
				byte[] nadiTable = new byte[] { 1, 2, 3, 3, 2, 1, 1, 2, 3, 3, 2, 1, 1, 2, 3, 3, 2, 1, 1, 2, 3, 3, 2, 1, 1, 2, 3 };
				byte[] vashyaTable = new byte[] { 1, 1, 2, 3, 4, 2, 2, 5, 2, 3, 2, 3 };
				byte[] payaTable = new byte[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 3, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 0, 0 };
				byte moonNakshatra = (byte)(GlobalFunction.ActiveSet.Nakshatra[2] - 1);
				byte lagnaSign = (byte)(GlobalFunction.ActiveSet.Rasi[0] - 1);
				byte moonSign = (byte)(GlobalFunction.ActiveSet.Rasi[2] - 1);
				// Yoga uses slices of 40/3 degrees of the combined Sun and Moon value; a combined
				// value of 100 gives floor(7.5) + 1 = 8.
				yoga = (byte)(Math.Floor(Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[1] + GlobalFunction.ActiveSet.PlanetDegree[2], 360.0) * 3.0 / 40.0) + 1.0);
				// Counts 6-degree steps of the Moon-minus-Sun value; the karana is derived from
				// this count.
				byte halfTithi = (byte)Math.Floor(Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[2] - GlobalFunction.ActiveSet.PlanetDegree[1], 360.0) / 6.0);
				byte karanaIndex = (byte)((halfTithi - 1) % 7);
				// A count of 0 gives -1 % 7 above, so it is overridden with index 10, which
				// becomes karana 11. Counts over 56 use count - 50; for example, 57 gives index 7
				// and karana 8. Otherwise the karanas cycle through 7: a count of 8 gives index 0
				// and karana 1.
				if (halfTithi == 0)
				{
					karanaIndex = 10;
				}
				if (halfTithi > 56)
				{
					karanaIndex = (byte)(halfTithi - 50);
				}
				karana = (short)(karanaIndex + 1);
				byte gana = ganaTable[moonNakshatra];
				byte yoni = (byte)(yoniTable[moonNakshatra] + 1);
				byte nadi = nadiTable[moonNakshatra];
				// Cycles through four values by sign; sign 0 gives (0 + 1) % 4 + 1 = 2.
				byte varna = (byte)((moonSign + 1) % 4 + 1);
				byte vashya = vashyaTable[moonSign];
				// Gives the 0 to 107 slice index into NavamshaVarga; the expression reads the same
				// as in CalcGhatak.
				byte navamsha = (byte)Math.Floor(Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[2] * 3.0 / 10.0, 108.0));
				// (v - 1) % 8 + 1 keeps table values 1 to 8 unchanged, in the 1 to 8 range.
				byte varga = (byte)((NavamshaVarga[navamsha] - 1) % 8 + 1);
				byte group;
				// Nakshatra indices 0 to 4 and 26 form group 0, 5 to 16 form group 1, and 17 to 25
				// form group 2.
				if (moonNakshatra < 5 || moonNakshatra == 26)
				{
					group = 0;
				}
				else if (moonNakshatra < 17)
				{
					group = 1;
				}
				else
				{
					group = 2;
				}
				yunja = (short)(group + 1);
				tattva = (short)(moonSign % 4 + 1);
				nameLetter = (short)(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[2] * 3.0 / 10.0) + 1.0);
				// Counts houses from the lagna sign to the Moon sign. Moon sign 2 and lagna 10
				// give (2 - 10 + 12) % 12 + 1 = 5, and adding 12 keeps the left side from going
				// negative.
				moonHouse = (short)((moonSign - lagnaSign + 12) % 12 + 1);
				paya = (short)(payaTable[moonNakshatra] + 1);
				// Adds ActiveSet.Dayan to the Sun's degree before dividing into 30-degree signs.
				sayanSunSign = (byte)(Math.Floor(Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[1] + GlobalFunction.ActiveSet.Dayan, 360.0) / 30.0) + 1.0);
				attributes[0] = varna;
				attributes[1] = vashya;
				attributes[2] = yoni;
				attributes[3] = gana;
				attributes[4] = nadi;
				attributes[5] = varga;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Looks up each ghatak value by the Moon's 0-based sign in a 12-entry table. The varga
		/// comes from the Moon's navamsha slice, and the sexSign table is chosen by ActiveSet.Sex.
		/// </summary>
		internal void CalcGhatak(ref byte month, ref byte tithi, ref byte weekday, ref byte nakshatra, ref byte yoga, ref byte karana, ref byte prahar, ref byte varga, ref byte sign1, ref byte sign2, ref byte sexSign, ref byte sign4, ref byte sign5, ref byte sign6, ref byte sign7, ref byte sign8, ref byte sign9)
		{
			try
			{
				byte[] monthTable = new byte[] { 7, 8, 3, 9, 2, 5, 10, 6, 4, 1, 0, 11 };
				byte[] tithiTable = new byte[] { 1, 5, 2, 2, 3, 5, 4, 1, 3, 4, 3, 5 };
				byte[] weekdayTable = new byte[] { 0, 6, 1, 3, 6, 6, 4, 5, 5, 2, 4, 5 };
				byte[] nakshatraTable = new byte[] { 9, 12, 14, 16, 18, 21, 23, 26, 1, 3, 5, 8 };
				byte[] yogaTable = new byte[] { 0, 23, 18, 12, 7, 23, 23, 16, 14, 26, 9, 14 };
				byte[] karanaTable = new byte[] { 0, 7, 2, 9, 0, 2, 3, 4, 3, 7, 10, 8 };
				byte[] praharTable = new byte[] { 1, 4, 3, 1, 1, 1, 4, 1, 1, 4, 3, 4 };
				byte[] sign1Table = new byte[] { 0, 1, 3, 6, 11, 11, 5, 7, 8, 10, 2, 4 };
				byte[] sign2Table = new byte[] { 3, 7, 11, 4, 8, 0, 5, 9, 6, 10, 1, 2 };
				byte[] maleSignTable = new byte[] { 0, 5, 10, 4, 9, 2, 8, 1, 11, 4, 8, 10 };
				byte[] femaleSignTable = new byte[] { 0, 8, 8, 11, 7, 7, 11, 8, 5, 7, 2, 10 };
				byte[] sign4Table = new byte[] { 4, 8, 0, 5, 9, 1, 6, 10, 7, 11, 2, 3 };
				byte[] sign5Table = new byte[] { 1, 5, 9, 2, 6, 11, 3, 7, 4, 8, 1, 10 };
				byte[] sign6Table = new byte[] { 5, 9, 1, 6, 10, 2, 7, 11, 8, 0, 3, 4 };
				byte[] sign7Table = new byte[] { 6, 9, 2, 7, 11, 3, 8, 0, 10, 1, 4, 5 };
				byte[] sign8Table = new byte[] { 2, 6, 10, 3, 7, 11, 4, 3, 5, 9, 0, 1 };
				byte[] sign9Table = new byte[] { 7, 9, 3, 8, 0, 4, 9, 1, 10, 2, 5, 6 };
				byte moonSign = (byte)(GlobalFunction.ActiveSet.Rasi[2] - 1);
				month = monthTable[moonSign];
				tithi = tithiTable[moonSign];
				weekday = weekdayTable[moonSign];
				nakshatra = nakshatraTable[moonSign];
				yoga = yogaTable[moonSign];
				karana = karanaTable[moonSign];
				prahar = praharTable[moonSign];
				// Uses the same 108-slice index as CalcAvakhada, but maps the varga with (v + 3) %
				// 8, which gives 0 to 7. For example, 1 becomes 4 and 8 becomes 3.
				byte navamsha = (byte)Math.Floor(Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[2] * 3.0 / 10.0, 108.0));
				varga = (byte)((NavamshaVarga[navamsha] + 3) % 8);
				sign1 = sign1Table[moonSign];
				sign2 = sign2Table[moonSign];
				// A Sex value of 0 reads the male table; any other value reads the female table.
				if (GlobalFunction.ActiveSet.Sex == 0)
				{
					sexSign = maleSignTable[moonSign];
				}
				else
				{
					sexSign = femaleSignTable[moonSign];
				}
				sign4 = sign4Table[moonSign];
				sign5 = sign5Table[moonSign];
				sign6 = sign6Table[moonSign];
				sign7 = sign7Table[moonSign];
				sign8 = sign8Table[moonSign];
				sign9 = sign9Table[moonSign];
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Finds which of 24 periods from sunrise holds the birth time, then turns the period
		/// number and the weekday into a hora number. Returns 0 only if an exception is thrown
		/// before the final assignment.
		/// </summary>
		internal byte CalcHora()
		{
			byte hora = 0;
			try
			{
				Astronomy astro = new Astronomy();
				GlobalFunction.ActiveSet.OptSunRise = false;
				// Birth time in decimal hours; 14:30:00 gives 14.5.
				double birthTime = GlobalFunction.ActiveSet.TOB.Hour + GlobalFunction.ActiveSet.TOB.Minute / 60.0 + GlobalFunction.ActiveSet.TOB.Second / 3600.0;
				double start = astro.TimeNum(astro.SunRise(GlobalFunction.ActiveSet.DayNum));
				double sunRise = start;
				int weekday = (int)Astronomy.yw(GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0) + 1;
				// A birth before sunrise gets 24 hours added so it falls in the cycle that began
				// at the previous sunrise. The weekday is recomputed from weekday - 2 to match.
				if (birthTime < sunRise)
				{
					birthTime += 24.0;
					weekday = (int)Astronomy.yw(weekday - 2.0, 7.0) + 1;
				}
				// start still equals sunRise here, so length is 24 / 24 = 1.0 and each period is
				// one hour. If no period matches, hora stays 0 and the formula below uses -1.
				double length = (sunRise + 24.0 - start) / 24.0;
				for (byte period = 1; period <= 24; period++)
				{
					if (birthTime >= start && birthTime <= start + length)
					{
						hora = period;
						break;
					}
					start += length;
				}
				// Each later period adds 5 to the weekday before Astronomy.yw with 7.0; a result
				// of 0 is reported as 7.
				hora = (byte)Astronomy.yw((double)(weekday + 5 * (hora - 1)), 7.0);
				if (hora == 0)
				{
					hora = 7;
				}
			}
			catch (Exception)
			{
			}
			return hora;
		}

		/// <summary>
		/// Works like CalcHora, but with 8 periods. Daytime splits sunrise to sunset into eighths
		/// with step 5. After sunset, it splits sunset to the next sunrise into eighths with step 4
		/// and a shifted weekday.
		/// </summary>
		private byte CalcChaugharia()
		{
			byte chaugharia = 0;
			try
			{
				short step;
				double length;
				Astronomy astro = new Astronomy();
				GlobalFunction.ActiveSet.OptSunRise = false;
				double birthTime = GlobalFunction.ActiveSet.TOB.Hour + GlobalFunction.ActiveSet.TOB.Minute / 60.0 + GlobalFunction.ActiveSet.TOB.Second / 3600.0;
				double start = astro.TimeNum(astro.SunRise(GlobalFunction.ActiveSet.DayNum));
				double sunSet = astro.TimeNum(astro.SunSet(GlobalFunction.ActiveSet.DayNum));
				double sunRise = start;
				int weekday = (int)Astronomy.yw(GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0) + 1;
				if (birthTime < sunRise)
				{
					birthTime += 24.0;
					weekday = (int)Astronomy.yw(weekday - 2.0, 7.0) + 1;
				}
				// A birth before sunrise was moved forward by 24 hours above, so it is later than
				// sunSet and always takes the night branch.
				if (birthTime <= sunSet)
				{
					length = (sunSet - start) / 8.0;
					step = 5;
				}
				else
				{
					length = (sunRise + 24.0 - sunSet) / 8.0;
					start = sunSet;
					step = 4;
					// Night periods start from weekday - 3 passed through Astronomy.yw; a result
					// of 0 is treated as 7.
					weekday = (int)Astronomy.yw((double)(weekday - 3), 7.0);
					if (weekday == 0)
					{
						weekday = 7;
					}
				}
				for (byte period = 1; period <= 8; period++)
				{
					if (birthTime >= start && birthTime <= start + length)
					{
						chaugharia = period;
						break;
					}
					start += length;
				}
				// Combines the found period with the weekday as CalcHora does, using step 5 by day
				// and 4 by night; 0 is reported as 7.
				chaugharia = (byte)Astronomy.yw((double)(weekday + step * (chaugharia - 1)), 7.0);
				if (chaugharia == 0)
				{
					chaugharia = 7;
				}
			}
			catch (Exception)
			{
			}
			return chaugharia;
		}

		/// <summary>
		/// Packs 21 avakhada values into one byte array. Lagna and Moon sign, their lords, the
		/// Moon's nakshatra, charan and nakshatra lord come directly from ActiveSet. The rest come
		/// from CalcAvakhada, shifted from 1-based to 0-based.
		/// </summary>
		public void CallAvakhadaCalc(out byte[] pAvakhadaArray)
		{
			pAvakhadaArray = new byte[21];
			try
			{
				short yoga = 0;
				short karana = 0;
				short yunja = 0;
				short tattva = 0;
				short nameLetter = 0;
				short moonHouse = 0;
				short paya = 0;
				short sayanSunSign = 0;
				short[] attributes = new short[6];
				CalcAvakhada(ref attributes, ref yoga, ref karana, ref yunja, ref tattva, ref nameLetter, ref moonHouse, ref paya, ref sayanSunSign);
				pAvakhadaArray[0] = (byte)(GlobalFunction.ActiveSet.Rasi[0] - 1);
				pAvakhadaArray[1] = Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[0]);
				pAvakhadaArray[2] = (byte)(GlobalFunction.ActiveSet.Rasi[2] - 1);
				pAvakhadaArray[3] = Astronomy.RLord(GlobalFunction.ActiveSet.Rasi[2]);
				pAvakhadaArray[4] = (byte)(GlobalFunction.ActiveSet.Nakshatra[2] - 1);
				pAvakhadaArray[5] = (byte)(Astronomy.yw(Math.Floor(GlobalFunction.ActiveSet.PlanetDegree[2] * 3.0 / 10.0), 4.0) + 1.0);
				pAvakhadaArray[6] = Astronomy.nLord(GlobalFunction.ActiveSet.Nakshatra[2]);
				pAvakhadaArray[7] = (byte)(yoga - 1);
				pAvakhadaArray[8] = (byte)(karana - 1);
				// Slots 9 to 14 hold gana, yoni, nadi, varna, vashya and varga. This order differs
				// from the order of attributes, so the indices here must follow that array's
				// layout.
				pAvakhadaArray[9] = (byte)(attributes[3] - 1);
				pAvakhadaArray[10] = (byte)(attributes[2] - 1);
				pAvakhadaArray[11] = (byte)(attributes[4] - 1);
				pAvakhadaArray[12] = (byte)(attributes[0] - 1);
				pAvakhadaArray[13] = (byte)(attributes[1] - 1);
				pAvakhadaArray[14] = (byte)(attributes[5] - 1);
				pAvakhadaArray[15] = (byte)(yunja - 1);
				pAvakhadaArray[16] = (byte)(tattva - 1);
				pAvakhadaArray[17] = (byte)(nameLetter - 1);
				pAvakhadaArray[18] = (byte)(moonHouse - 1);
				pAvakhadaArray[19] = (byte)(paya - 1);
				pAvakhadaArray[20] = (byte)(sayanSunSign - 1);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Packs 19 ghatak values into one byte array. The single tithi from CalcGhatak expands
		/// into three tithi slots; every other value is copied unchanged.
		/// </summary>
		public void CallGhatakCalc(out byte[] pGhatakArray)
		{
			pGhatakArray = new byte[19];
			try
			{
				short tithiValue;
				byte month = 0;
				byte tithi = 0;
				byte weekday = 0;
				byte nakshatra = 0;
				byte yoga = 0;
				byte karana = 0;
				byte prahar = 0;
				byte varga = 0;
				byte sign1 = 0;
				byte sign2 = 0;
				byte sexSign = 0;
				byte sign4 = 0;
				byte sign5 = 0;
				byte sign6 = 0;
				byte sign7 = 0;
				byte sign8 = 0;
				byte sign9 = 0;
				CalcGhatak(ref month, ref tithi, ref weekday, ref nakshatra, ref yoga, ref karana, ref prahar, ref varga, ref sign1, ref sign2, ref sexSign, ref sign4, ref sign5, ref sign6, ref sign7, ref sign8, ref sign9);
				pGhatakArray[0] = month;
				tithiValue = tithi;
				pGhatakArray[1] = (byte)tithiValue;
				// Each extra tithi is 5 more than the one before, wrapped back into 1 to 30. Tithi
				// 28 gives 33 - 30 = 3, then 8.
				tithiValue += 5;
				if (tithiValue > 30)
				{
					tithiValue -= 30;
				}
				pGhatakArray[2] = (byte)tithiValue;
				tithiValue += 5;
				if (tithiValue > 30)
				{
					tithiValue -= 30;
				}
				pGhatakArray[3] = (byte)tithiValue;
				pGhatakArray[4] = weekday;
				pGhatakArray[5] = nakshatra;
				pGhatakArray[6] = yoga;
				pGhatakArray[7] = karana;
				pGhatakArray[8] = prahar;
				pGhatakArray[9] = varga;
				pGhatakArray[10] = sign1;
				pGhatakArray[11] = sign2;
				pGhatakArray[12] = sexSign;
				pGhatakArray[13] = sign4;
				pGhatakArray[14] = sign5;
				pGhatakArray[15] = sign6;
				pGhatakArray[16] = sign7;
				pGhatakArray[17] = sign8;
				pGhatakArray[18] = sign9;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns a weekday value and the ghati time of birth in a two-slot array, with the raw
		/// sunrise value returned separately.
		/// </summary>
		public void CallBirthDetailsCalc(out double[] pBirthDetailArray, out double pSRDays)
		{
			pBirthDetailArray = new double[2];
			pSRDays = 0.0;
			try
			{
				Astronomy astro = new Astronomy();
				// The weekday is truncated to a short after dZone / 360 and TCor / 24 adjust
				// DayNum.
				pBirthDetailArray[0] = (short)Astronomy.yw(GlobalFunction.ActiveSet.DayNum + (GlobalFunction.ActiveSet.dZone / 360.0 - GlobalFunction.ActiveSet.TCor / 24.0) - 1.0, 7.0);
				pBirthDetailArray[1] = astro.TimeToGhati(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
				pSRDays = astro.SunRise(GlobalFunction.ActiveSet.DayNum);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Fills 12 slots with the equation of time, Rlst, sunrise and sunset, day length, three
		/// quantities derived from the sayana Sun, and the ayanamsa value and index.
		/// </summary>
		public void CallSunPositionCalc(out double[] pSunPosArray)
		{
			pSunPosArray = new double[12];
			try
			{
				Astronomy astro = new Astronomy();
				astro.SetAstroData();
				pSunPosArray[0] = astro.EquTime(GlobalFunction.ActiveSet.DayNum);
				pSunPosArray[1] = GlobalFunction.ActiveSet.Rlst;
				double sunRise = astro.SunRise(GlobalFunction.ActiveSet.DayNum);
				double sunSet = astro.SunSet(GlobalFunction.ActiveSet.DayNum);
				pSunPosArray[2] = sunRise;
				pSunPosArray[3] = sunSet;
				double dayLength = astro.TimeNum(sunSet) - astro.TimeNum(sunRise);
				// Slots 4 and 5 repeat the SunRise and SunSet calls from slots 2 and 3 with the
				// same DayNum.
				pSunPosArray[4] = astro.SunRise(GlobalFunction.ActiveSet.DayNum);
				pSunPosArray[5] = astro.SunSet(GlobalFunction.ActiveSet.DayNum);
				pSunPosArray[6] = dayLength;
				double sayanSun = Astronomy.yw(GlobalFunction.ActiveSet.PlanetDegree[1] + GlobalFunction.ActiveSet.Dayan, 360.0);
				// The + 1.0 - 1.0 cancels, and the short cast truncates. Slot 8 is sayanSun / 180,
				// so 200 gives 1. In slot 9, a value of 290 from Astronomy.yw gives 290 / 60,
				// which truncates to 4.
				pSunPosArray[7] = (short)(Astronomy.yw(sayanSun + 90.0, 360.0) / 180.0 + 1.0 - 1.0);
				pSunPosArray[8] = (short)(sayanSun / 180.0 + 1.0 - 1.0);
				pSunPosArray[9] = (short)(Astronomy.yw(sayanSun + 90.0, 360.0) / 60.0 + 1.0 - 1.0);
				double ayanamsa;
				// Here the branch depends on OptAyanamsaIndex directly, while slot 11 reports the
				// index found from OptAyanamsaName.
				if (GlobalFunction.OptAyanamsaIndex > 0)
				{
					ayanamsa = astro.GetCustomAyanamsa(GlobalFunction.ActiveSet.DayNum, GlobalFunction.OptAyanamsaIndex);
				}
				else
				{
					ayanamsa = astro.GetAyanamsa(GlobalFunction.ActiveSet.DayNum) + astro.GetNutation(GlobalFunction.ActiveSet.DayNum);
				}
				pSunPosArray[10] = ayanamsa;
				pSunPosArray[11] = astro.GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Splits the 27 nakshatras into three columns of nine, starting from the Moon's nakshatra.
		/// The columns hold offsets 0 to 8, 9 to 17 and 18 to 26, and % 27 wraps them. For Moon
		/// nakshatra 27 (index 26), column 1 holds 26, 0, 1 and so on, and column 2 starts at 35 %
		/// 27 = 8.
		/// </summary>
		public void CallTaraChakraCalc(out byte[] pCol1, out byte[] pCol2, out byte[] pCol3)
		{
			pCol1 = new byte[9];
			pCol2 = new byte[9];
			pCol3 = new byte[9];
			try
			{
				for (int i = 0; i < 9; i++)
				{
					pCol1[i] = (byte)((GlobalFunction.ActiveSet.Nakshatra[2] - 1 + i) % 27);
					pCol2[i] = (byte)((GlobalFunction.ActiveSet.Nakshatra[2] - 1 + i + 9) % 27);
					pCol3[i] = (byte)((GlobalFunction.ActiveSet.Nakshatra[2] - 1 + i + 18) % 27);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Slot 0 stays 0. For planets 1 to 9, the nakshatra distance from the Moon is passed
		/// through Astronomy.yw with 9.0.
		/// </summary>
		public void CallGrahTaraCalc(out byte[] pTara)
		{
			pTara = new byte[10];
			try
			{
				for (int planet = 1; planet <= 9; planet++)
				{
					pTara[planet] = (byte)Astronomy.yw((double)(GlobalFunction.ActiveSet.Nakshatra[planet] - GlobalFunction.ActiveSet.Nakshatra[2]), 9.0);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Returns hora, chaugharia (shifted to 0-based), sunrise, sunset and day length, and the
		/// weekday. It also returns the Rahu, Yam and Gulik kaal windows, each one eighth of the
		/// day long and starting a whole number of eighths after sunrise.
		/// </summary>
		public void CallRahuKaalCalc(out double RahuKalStart, out double RahuKalEnd, out double YamKalStart, out double YamKalEnd, out double GulikKalStart, out double GulikKalEnd, out double SR, out double SS, out double DayDur, out byte Hora, out byte Chaugharia, out byte DayNumber)
		{
			byte[] rahuSlot;
			Astronomy astro;
			DayNumber = 0;
			Chaugharia = 0;
			Hora = 0;
			DayDur = 0.0;
			SS = 0.0;
			SR = 0.0;
			GulikKalStart = 0.0;
			GulikKalEnd = 0.0;
			YamKalStart = 0.0;
			YamKalEnd = 0.0;
			RahuKalStart = 0.0;
			RahuKalEnd = 0.0;
			try
			{
				// Gives the Rahu start slot for each weekday. DayNumber indexes it directly, so
				// slot 0 is read only when DayNumber is 0.
				rahuSlot = new byte[] { 2, 7, 1, 6, 4, 5, 3, 2 };
				astro = new Astronomy();
				Hora = CalcHora();
				Chaugharia = CalcChaugharia();
				Chaugharia = (byte)(Chaugharia - 1);
				GlobalFunction.ActiveSet.OptSunRise = false;
				SR = astro.SunRise(GlobalFunction.ActiveSet.DayNum);
				SS = astro.SunSet(GlobalFunction.ActiveSet.DayNum);
				DayDur = astro.TimeNum(SS) - astro.TimeNum(SR);
				DayNumber = (byte)(Astronomy.yw(GlobalFunction.ActiveSet.DayNum + GlobalFunction.ActiveSet.dZone / 360.0 - 1.0, 7.0) + 1.0);
				RahuKalStart = DayDur / 8.0 * rahuSlot[DayNumber] + astro.TimeNum(astro.SunRise(GlobalFunction.ActiveSet.DayNum));
				RahuKalEnd = RahuKalStart + DayDur / 8.0;
				// Yam's start slot is (12 - day) % 7, so day 1 starts 4 eighths after sunrise and
				// day 5 starts at sunrise. Gulik starts 7 - day eighths in, so day 1 starts 6
				// eighths in.
				YamKalStart = DayDur / 8.0 * ((12 - DayNumber) % 7) + astro.TimeNum(astro.SunRise(GlobalFunction.ActiveSet.DayNum));
				YamKalEnd = YamKalStart + DayDur / 8.0;
				GulikKalStart = DayDur / 8.0 * (7 - DayNumber) + astro.TimeNum(astro.SunRise(GlobalFunction.ActiveSet.DayNum));
				GulikKalEnd = GulikKalStart + DayDur / 8.0;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Copies one 9-by-9 friendship matrix, chosen by type letter, into rows and columns 1 to
		/// 9. Row 0 stays null, and column 0 of each row stays 0. A letter other than P, T or F
		/// leaves all zeros.
		/// </summary>
		public void CallFriendShipCalc(char FriendShipType, out byte[][] pFriendshipArray)
		{
			pFriendshipArray = new byte[10][];
			for (int i = 1; i <= 9; i++)
			{
				pFriendshipArray[i] = new byte[10];
			}
			try
			{
				Astronomy astro = new Astronomy();
				// The shared friendship tables are computed only when the flag shows they are
				// missing.
				if (!GlobalFunction.ActiveSet.FriendshipCalcFlag)
				{
					astro.CalcFriendships();
				}
				for (int col = 1; col <= 9; col++)
				{
					for (int row = 1; row <= 9; row++)
					{
						switch (FriendShipType)
						{
						case 'P':
							// Permanent values are offset by 2 and five-fold values by 1, so a
							// stored -1 becomes 1 and 0 respectively; ttklk values are copied
							// unchanged.
							pFriendshipArray[row][col] = (byte)(GlobalFunction.ActiveSet.FriendPermanent[row][col] + 2);
							break;
						case 'T':
							pFriendshipArray[row][col] = (byte)GlobalFunction.ActiveSet.ttklk[row][col];
							break;
						case 'F':
							pFriendshipArray[row][col] = (byte)(GlobalFunction.ActiveSet.FriendFiveFold[row][col] + 1);
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Gives planets 3, 5 and 7 two extra 30-degree windows each, centred on fixed angles. It
		/// returns codes 11 to 16 and the window's centre. Any other planet or angle returns 0 with
		/// centre 0.
		/// </summary>
		private static short FindSpecialAspect(short planet, double angle, out double centre)
		{
			centre = 0.0;
			switch (planet)
			{
			case 3:
				if (angle >= 75.0 && angle <= 105.0)
				{
					centre = 90.0;
					return 11;
				}
				if (angle >= 195.0 && angle <= 225.0)
				{
					centre = 210.0;
					return 12;
				}
				break;
			case 5:
				if (angle >= 105.0 && angle <= 135.0)
				{
					centre = 120.0;
					return 13;
				}
				if (angle >= 225.0 && angle <= 255.0)
				{
					centre = 240.0;
					return 14;
				}
				break;
			case 7:
				if (angle >= 45.0 && angle <= 75.0)
				{
					centre = 60.0;
					return 15;
				}
				if (angle >= 255.0 && angle <= 285.0)
				{
					centre = 270.0;
					return 16;
				}
				break;
			}
			return 0;
		}

		/// <summary>
		/// Tests aspect windows 1 to 10 (angle ± orb) and returns the highest index whose window
		/// holds the angle, or 0 if none does.
		/// </summary>
		private static short FindAspect(double angle, short[] aspectAngle, short[] orb)
		{
			short aspect = 0;
			for (short index = 1; index <= 10; index++)
			{
				double upper = aspectAngle[index] + orb[index];
				double lower = aspectAngle[index] - orb[index];
				// The index 1 window surrounds 0 degrees, so its lower edge wraps: 0 - 15 becomes
				// 345, and the test accepts an angle >= 345 or <= 15.
				if (index == 1)
				{
					if (lower < 0.0)
					{
						lower += 360.0;
					}
					if (angle >= lower || angle <= upper)
					{
						aspect = index;
					}
				}
				else if (angle >= lower && angle <= upper)
				{
					aspect = index;
				}
			}
			return aspect;
		}

		/// <summary>
		/// Computes aspect codes from each of the first 12 bodies to 12 targets. The targets are
		/// planet degrees, KP bhava middles and cusps, and all three tables are filled before AType
		/// (1 to 3) picks one to return. Any other AType returns an all-zero 13-by-13 table.
		/// </summary>
		public void CallAspectsCalc(short AType, out short[][] pAspectArray)
		{
			// Index 0 is unused. Index k gives the centre and half-width of window k; for example,
			// 4 is 90 ± 6, so it covers 84 to 96.
			short[] aspectAngle = new short[] { 0, 0, 180, 60, 90, 120, 45, 150, 40, 72, 135 };
			short[] orb = new short[] { 0, 15, 15, 6, 6, 6, 1, 1, 1, 1, 1 };
			double[] target = new double[13];
			short[][] planetAspects = new short[13][];
			short[][] kpAspects = new short[13][];
			short[][] cuspAspects = new short[13][];
			short[][] result = new short[13][];
			for (byte i = 0; i < 13; i++)
			{
				planetAspects[i] = new short[13];
				kpAspects[i] = new short[13];
				cuspAspects[i] = new short[13];
				result[i] = new short[13];
			}
			House_KP house = new House_KP();
			try
			{
				house.CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);
				for (short kind = 0; kind <= 2; kind++)
				{
					for (short point = 1; point <= 12; point++)
					{
						if (kind == 0)
						{
							target[point] = GlobalFunction.ActiveSet.PlanetDegree[point];
						}
						else if (kind == 1)
						{
							target[point] = house.bhavaMiddle[point];
						}
						else if (kind == 2)
						{
							target[point] = GlobalFunction.ActiveSet.Cusp[point];
						}
					}
					for (short planet = 1; planet <= 12; planet++)
					{
						for (short point = 1; point <= 12; point++)
						{
							short aspect = 0;
							// A planet is skipped against itself only among planet targets; it can
							// still aspect its own bhava middle or cusp.
							if (!(kind == 0 && planet == point))
							{
								double angle = Astronomy.yw(target[point] - GlobalFunction.ActiveSet.PlanetDegree[planet], 360.0);
								double centre;
								// The special windows are checked first, so planet 3 at 90 degrees
								// gets 11 rather than the general 90-degree code 4.
								aspect = FindSpecialAspect(planet, angle, out centre);
								if (aspect == 0)
								{
									aspect = FindAspect(angle, aspectAngle, orb);
								}
							}
							if (kind == 0)
							{
								planetAspects[planet][point] = aspect;
							}
							else if (kind == 1)
							{
								kpAspects[planet][point] = aspect;
							}
							else if (kind == 2)
							{
								cuspAspects[planet][point] = aspect;
							}
						}
					}
				}
				switch (AType)
				{
				case 1:
					result = planetAspects;
					break;
				case 2:
					result = kpAspects;
					break;
				case 3:
					result = cuspAspects;
					break;
				}
			}
			catch (Exception)
			{
			}
			pAspectArray = result;
		}

		/// <summary>
		/// Computes only the AType table, returns the target degrees in pDegVal, and returns a
		/// strength for each pair. The strength is the cosine of the offset from the window centre,
		/// scaled so that the window edge maps to 90 degrees, multiplied by the aspect's weight.
		/// </summary>
		public void CallAspectsCalc(short AType, out short[][] pAspectArray, out double[] pDegVal, out double[][] pStrnth)
		{
			short[] aspectAngle = new short[] { 0, 0, 180, 60, 90, 120, 45, 150, 40, 72, 135 };
			short[] orb = new short[] { 0, 15, 15, 6, 6, 6, 1, 1, 1, 1, 1 };
			// The weights scale peak strength: 10 for the first two windows, 3 for the next three
			// and 1 for the rest. Special windows always use orb 15 and weight 10.
			short[] weight = new short[] { 0, 10, 10, 3, 3, 3, 1, 1, 1, 1, 1 };
			short[][] planetAspects = new short[13][];
			short[][] kpAspects = new short[13][];
			short[][] cuspAspects = new short[13][];
			short[][] result = new short[13][];
			pStrnth = new double[13][];
			for (byte i = 0; i < 13; i++)
			{
				planetAspects[i] = new short[13];
				kpAspects[i] = new short[13];
				cuspAspects[i] = new short[13];
				result[i] = new short[13];
				pStrnth[i] = new double[13];
			}
			pDegVal = new double[13];
			House_KP house = new House_KP();
			try
			{
				house.CalcBhavaDegrees(GlobalFunction.ActiveSet.Cusp[1], GlobalFunction.ActiveSet.Cusp[10]);
				for (short point = 1; point <= 12; point++)
				{
					// Any AType other than 1 to 3 leaves pDegVal at zero. Aspects are still
					// computed against 0 degrees, but none are stored, and the returned table is
					// all zeros.
					if (AType == 1)
					{
						pDegVal[point] = GlobalFunction.ActiveSet.PlanetDegree[point];
					}
					else if (AType == 2)
					{
						pDegVal[point] = house.bhavaMiddle[point];
					}
					else if (AType == 3)
					{
						pDegVal[point] = GlobalFunction.ActiveSet.Cusp[point];
					}
				}
				for (short planet = 1; planet <= 12; planet++)
				{
					for (short point = 1; point <= 12; point++)
					{
						short aspect = 0;
						if (!(AType == 1 && planet == point))
						{
							double angle = Astronomy.yw(pDegVal[point] - GlobalFunction.ActiveSet.PlanetDegree[planet], 360.0);
							double centre;
							aspect = FindSpecialAspect(planet, angle, out centre);
							if (aspect != 0)
							{
								// For a special aspect, planet 3 at 100 degrees against centre 90
								// gives 10 * 90 / 15 = 60 degrees, cos 60 = 0.5, so the strength
								// is 5.
								double radians = Astronomy.yw(angle - centre, 360.0) * 90.0 / 15.0 * Math.PI / 180.0;
								pStrnth[planet][point] = Math.Cos(radians) * 10.0;
							}
							else
							{
								pStrnth[planet][point] = 0.0;
								aspect = FindAspect(angle, aspectAngle, orb);
								if (aspect != 0)
								{
									// Window 4 at 93 degrees gives 3 * 90 / 6 = 45 degrees, and
									// cos 45 * 3 is about 2.12. At the exact centre the full
									// weight is returned, and at the edge the value falls to about
									// 0.
									double radians = Astronomy.yw(angle - aspectAngle[aspect], 360.0) * 90.0 / orb[aspect] * Math.PI / 180.0;
									pStrnth[planet][point] = Math.Cos(radians) * weight[aspect];
								}
							}
						}
						if (AType == 1)
						{
							planetAspects[planet][point] = aspect;
						}
						else if (AType == 2)
						{
							kpAspects[planet][point] = aspect;
						}
						else if (AType == 3)
						{
							cuspAspects[planet][point] = aspect;
						}
					}
				}
				switch (AType)
				{
				case 1:
					result = planetAspects;
					break;
				case 2:
					result = kpAspects;
					break;
				case 3:
					result = cuspAspects;
					break;
				}
			}
			catch (Exception)
			{
			}
			pAspectArray = result;
		}
	}
}
