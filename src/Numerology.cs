/*
 * Derives numerology numbers from a birth date and a name, turns them into database prediction
 * lookups and a 100-year score chart, and wraps static database connections used for table
 * bookkeeping. FillNumerology does the core work: it reduces the birth day and the full date to
 * single digits, sums per-letter values of the name, relates those numbers through a friend/enemy
 * table and ranks the digits 1 to 9 by score. CallNumerologyPrediction passes its outputs, chosen
 * by a sub-option, to GlobalFunction.DBObj and leaves the text in GlobalFunction.gPredictionText
 * with PredictionFromDBFlag set. OnlineDBService keeps one SqlClient and one OleDb connection in
 * static fields that its query helpers share, so GetConnection, with EncriptedText already set,
 * must run before helpers that dereference those fields. OnlineTransation carries one
 * parameterised statement for a transaction batch.
 */
using System;
using System.Data;
using System.Linq;

namespace DallaRa
{
	/// <summary>
	/// Stateless holder of the numerology calculations; every method works only from its arguments
	/// or GlobalFunction.ActiveSet.
	/// </summary>
	public class Numerology
	{
		public Numerology()
		{
		}
		
		/// <summary>
		/// Every out value is given a default before the try, so any exception, such as ToUpper on
		/// a null name, is swallowed and the caller gets zeros, empty strings and zero-filled
		/// arrays, or whatever was filled before the throw.
		/// </summary>
		public void FillNumerology(DtType mDOB, string mName, out short radicalno, out short luckyno, out short naamank, out ushort[] ShubhYears, out short[] ShubhAge, out short NaamankTotal, out string NaamankNumber, out short nBest, out short nWorst, out string nGood, out string nBad, out short NaamankRadical, out short NaamankLucky)
		{
			radicalno = 0;
			luckyno = 0;
			naamank = 0;
			NaamankTotal = 0;
			nBest = 0;
			nWorst = 0;
			NaamankRadical = 0;
			NaamankLucky = 0;
			NaamankNumber = string.Empty;
			nGood = string.Empty;
			nBad = string.Empty;
			ShubhYears = new ushort[8];
			ShubhAge = new short[8];
			
			try 
			{
                // Nine blocks of eight entries, one per number 1 to 9; only the first four entries
                // of each block are read, as two friends followed by two enemies.
                short[] relationTable = new short[72]{
                    4,
                    8,
                    5,
                    6,
                    2,
                    3,
                    7,
                    9,
                    7,
                    9,
                    5,
                    8,
                    1,
                    3,
                    4,
                    6,
                    6,
                    9,
                    4,
                    8,
                    1,
                    2,
                    5,
                    7,
                    1,
                    8,
                    3,
                    5,
                    2,
                    6,
                    7,
                    9,
                    3,
                    9,
                    2,
                    4,
                    1,
                    6,
                    7,
                    8,
                    3,
                    9,
                    1,
                    8,
                    2,
                    4,
                    5,
                    7,
                    2,
                    6,
                    1,
                    9,
                    3,
                    4,
                    5,
                    8,
                    1,
                    4,
                    3,
                    6,
                    2,
                    5,
                    7,
                    9,
                    3,
                    6,
                    1,
                    7,
                    2,
                    4,
                    5,
                    8
                };
				
				var scores = new float[10];
				float tempScore;
				short tempNumber;
				// Paired by position with letterValues; a name character counts only when its
				// one-character string equals an entry here.
				var letters = new[]
				{
					c.wg(1246004488),
					c.wg(1246004480),
					c.wg(1246004504),
					c.wg(1246004496),
					c.wg(1246007731),
					c.wg(1246009167),
					c.wg(1246007724),
					c.wg(1246004520),
					c.wg(1246004512),
					c.wg(1246004536),
					c.wg(1246004528),
					c.wg(1246004680),
					c.wg(1246004672),
					c.wg(1246007371),
					c.wg(1246004696),
					c.wg(1246007388),
					c.wg(1246004688),
					c.wg(1246004712),
					c.wg(1246007700),
					c.wg(1246004704),
					c.wg(1246004728),
					c.wg(1246004720),
					c.wg(1246007708),
					c.wg(1246004616),
					c.wg(1246004608),
					c.wg(1246004632),
					c.wg(1246009561),
					c.wg(1246009553),
					c.wg(1246004624),
					c.wg(1246009589),
					c.wg(1246009577),
					c.wg(1246009485),
					c.wg(1246009569),
					c.wg(1246004648),
					c.wg(1246004640)
				};
				var letterValues = new short[35]
				{
					1,
					2,
					3,
					4,
					5,
					8,
					3,
					5,
					1,
					1,
					2,
					3,
					4,
					5,
					7,
					8,
					1,
					2,
					3,
					4,
					6,
					6,
					6,
					5,
					1,
					7,
					1,
					2,
					3,
					4,
					5,
					6,
					7,
					8,
					9
				};
                // Rows 1 to 9 are filled from relationTable; row 0 stays zeros and is never used
                // as a lookup row.
                short[][] friendNumbers = new short[10][];
				short index;
				for (index = 0; index < friendNumbers.Length; ++index) 
				{
					friendNumbers[index] = new short[2];
				}
				var enemyNumbers = new short[10][];
				for (index = 0; index < enemyNumbers.Length; ++index) 
				{
					enemyNumbers[index] = new short[2];
				}
				var rankedNumbers = new short[10];
				short unmatched = 0;
				string s = mName.ToUpper();
				for (index = 1; index <= 9; ++index) 
				{
					// Block offset is 8 * (number - 1): for number 3, friends come from
					// relationTable[16] and [17], enemies from [18] and [19].
					friendNumbers[index][0] = (relationTable[8 * (index - 1)]);
					friendNumbers[index][1] = (relationTable[1 + 8 * (index - 1)]);
					enemyNumbers[index][0] = (relationTable[2 + 8 * (index - 1)]);
					enemyNumbers[index][1] = (relationTable[3 + 8 * (index - 1)]);
				}
				
				// Adds the day's tens and units digits and reduces mod 9, mapping 0 to 9 so the
				// result works as a row index 1 to 9: day 29 gives 2 + 9 = 11, and 11 % 9 = 2.
				ushort part = (ushort)Math.Floor((mDOB.Day / 10.0));
				radicalno = (short)(part + (mDOB.Day - part * 10));
				radicalno = (short)(radicalno % 9);
				if (radicalno == 0) 
				{
					radicalno = 9;
				}
				
				// Sums every digit of day, month and year, then reduces the same way: 29, 12, 1985
				// gives 2+9 + 1+2 + 1+9+8+5 = 37, and 37 % 9 = 1.
				part = (ushort)Math.Floor((mDOB.Day / 10.0));
				luckyno = (short)(part + (mDOB.Day - part * 10));
				part = (ushort)Math.Floor((mDOB.Month / 10.0));
				luckyno = (short)(luckyno + (short)(part + (mDOB.Month - part * 10)));
				part = (ushort)Math.Floor((mDOB.Year / 1000.0));
				luckyno = (short)(luckyno + (short)part);
				ushort rest = (ushort)(mDOB.Year - part * 1000);
				part = (ushort)Math.Floor(rest / 100.0);
				luckyno = (short)(luckyno + (short)part);
				rest = (ushort)(rest - part * 100);
				part = (ushort)Math.Floor(rest / 10.0);
				luckyno = (short)(luckyno + (short)part);
				rest = (ushort)(rest - part * 10);
				luckyno = (short)(luckyno + (short)rest);
				luckyno = (short)(luckyno % 9);
				if (luckyno == 0) 
				{
					luckyno = 9;
				}
				
				// The year's remainder by 9, with 0 treated as 9, is combined with the radical
				// number through Astronomy.yw to give the first favourable age.
				part = (ushort)(mDOB.Year % 9);
				if (part == 0) 
				{
					part = 9;
				}
				
				part = (ushort)(Astronomy.yw(9.0 - part + radicalno, 9.0) + 9.0);
				// rest is the calendar year of that first age; the two loops fill eight values
				// each, nine apart, so ShubhYears[k] equals DOB.Year + ShubhAge[k].
				rest = (ushort)(mDOB.Year + part);
				index = (short)0;
				while (index < 8) 
				{
					ShubhYears[index] = (ushort)(rest + index * 9);
					index = (short)(index + 1);
				}

				index = (short)0;
				while (index < 8) 
				{
					ShubhAge[index] = (short)(part + index * 9);
					index = (short)(index + 1);
				}

				naamank = (short)0;
				NaamankNumber = string.Empty;
				var charArray = s.ToCharArray();
				// unmatched is raised for each character and reset to 0 only on a match, so it is
				// nonzero exactly for characters absent from letters; those characters leave index
				// at 35, which both guards keep from being used, and add a fixed marker to
				// NaamankNumber instead of a digit.
				foreach (var letter in charArray) 
				{
					++unmatched;
					index = 0;
					while (index < 35) 
					{
						if (letters[index] == letter.ToString()) 
						{
							unmatched = 0;
							break;
						} 
						
						index = (short)(index + 1);
					}
					
					if (unmatched == 0) 
					{
						naamank = (short)(naamank + letterValues[index]);
					}
					
					if (unmatched != 0) 
					{
						NaamankNumber += c.wg(1246008073);
					} 
					else 
					{
						NaamankNumber += letterValues[index];
					}
				}

				// The raw sum is kept before reduction; CallNumerologyPrediction uses this
				// unreduced value for its name lookup.
				NaamankTotal = naamank;
				
				// Same reduction as the birth numbers: a total of 27 gives 0 and becomes 9.
				naamank = (short)(naamank % 9);
				if (naamank == 0) 
				{
					naamank = (short)9;
				}
				
				// Relation codes are 1 for equal, 2 for friend, 4 for enemy and 3 for neither; the
				// tests run in that order, so a number listed as both friend and enemy gets 2.
				if ((int)radicalno == (int)naamank) 
				{
					NaamankRadical = (short)1;
				} 
				else if ((int)radicalno == friendNumbers[(int)naamank][0] || (int)radicalno == friendNumbers[(int)naamank][1]) 
				{
					NaamankRadical = (short)2;
				} 
				else if ((int)radicalno == enemyNumbers[(int)naamank][0] || (int)radicalno == enemyNumbers[(int)naamank][1]) 
				{
					NaamankRadical = (short)4;
				} 
				else 
				{
					NaamankRadical = (short)3;
				}
				
				// Same coding as NaamankRadical, applied to the lucky number.
				if ((int)luckyno == (int)naamank) 
				{
					NaamankLucky = (short)1;
				} 
				else if ((int)luckyno == friendNumbers[(int)naamank][0] || (int)luckyno == friendNumbers[(int)naamank][1]) 
				{
					NaamankLucky = (short)2;
				} 
				else if ((int)luckyno == enemyNumbers[(int)naamank][0] || (int)luckyno == enemyNumbers[(int)naamank][1]) 
				{
					NaamankLucky = (short)4;
				} 
				else 
				{
					NaamankLucky = (short)3;
				}
				
				// Each digit 1 to 9 gets +2 for being the radical number, +1.5 for the lucky
				// number, +1 for each friend list it is in (radical's, lucky's) and -2 for each
				// enemy list; with radical 2 and lucky 1, digit 2 starts from 2 and digit 1 from
				// 1.5.
				index = (short)1;
				while (index <= 9) 
				{
					scores[(int)index] = 0.0f;
					if (index == radicalno) 
					{
						scores[(int)index] = (scores[(int)index] + 2f);
					}
					
					if ((int)index == (int)luckyno) 
					{
						scores[(int)index] = (scores[(int)index] + 1.5f);
					}
					
					if (index == friendNumbers[radicalno][0] || index == friendNumbers[radicalno][1]) 
					{
						scores[(int)index] = (scores[(int)index] + 1f);
					}
					
					if (index == enemyNumbers[radicalno][0] || index == enemyNumbers[radicalno][1]) 
					{
						scores[(int)index] = (scores[(int)index] - 2f);
					}
					
					if (index == enemyNumbers[luckyno][0] || index == enemyNumbers[luckyno][1]) 
					{
						scores[(int)index] = (scores[(int)index] - 2f);
					}
					
					if (index == friendNumbers[luckyno][0] || index == friendNumbers[luckyno][1]) 
					{
						scores[(int)index] = (scores[(int)index] + 1f);
					}
					
					index = (short)(index + 1);
				}
				
				// Starts as the identity so that, after sorting, rankedNumbers[i] tells which
				// digit holds the i-th lowest score.
				index = (short)1;
				while (index <= 9) 
				{
					rankedNumbers[index] = index;
					index = (short)(index + 1);
				}
				
				// Sorts scores ascending and moves rankedNumbers in step; after each swap the
				// inner pass breaks and the scan restarts at position 1, and the strict comparison
				// never swaps ties, so equal scores stay in ascending digit order.
				bool swapped = true;
				while (swapped) 
				{
					swapped = false;
					index = (short)1;
					while (index <= 8) 
					{
						if (scores[(int)index] > scores[(int)(index + 1)]) 
						{
							tempScore = scores[(int)index];
							tempNumber = rankedNumbers[(int)index];
							scores[(int)index] = (scores[(int)(index + 1)]);
							scores[(int)(index + 1)] = (tempScore);
							rankedNumbers[(int)index] = (rankedNumbers[(int)(index + 1)]);
							rankedNumbers[(int)(index + 1)] = (tempNumber);
							swapped = true;
							break;
						}
						
						index = (short)(index + 1);
					}
				}
				
				// Position 9 holds the highest score and position 1 the lowest; when several
				// digits share the top score the largest of them becomes nBest.
				nBest = rankedNumbers[9];
				nWorst = rankedNumbers[1];
				nGood = string.Empty;
				nBad = string.Empty;
				// Positions 2 to 8 go to nGood when positive and nBad when negative, joined by a
				// separator; zero-score digits, nBest and nWorst appear in neither.
				index = (short)2;
				while (index <= 8) 
				{
					if ((double)scores[(int)index] > 0.0) 
					{
						if (nGood.Length > 0) 
						{
							nGood += c.wg(1246008177);
						}
						
						nGood += rankedNumbers[(int)index].ToString();
					}
					
					if ((double)scores[(int)index] < 0.0) 
					{
						if (nBad.Length > 0) 
						{
							nBad += c.wg(1246008177);
						}
						
						nBad += rankedNumbers[(int)index].ToString();
					}
				
					index = (short)(index + 1);
				}

				// With no matching letters the total is 0, which the reduction had turned into 9;
				// naamank goes back to 0 here, while NaamankRadical and NaamankLucky still reflect
				// the value 9.
				if (NaamankTotal == 0) 
				{
					naamank = (short)0;
				}
			} catch (Exception) {
			}
		}
		
		/// <summary>
		/// Recomputes numerology for GlobalFunction.ActiveSet and picks a prediction key by optSub:
		/// 0 birth day, 1 name total, 2 lucky number, 3 radical with lucky, 4 the two relation
		/// codes; any other optSub leaves gPredictionText unchanged but still sets
		/// PredictionFromDBFlag.
		/// </summary>
		public void CallNumerologyPrediction(byte optSub, byte currentLangCode)
		{
			short radicalno = 0;
			short luckyno = 0;
			short naamank = 0;
			short sep = 0;
			short kalank = 0;
			ushort[] shubhYear = new ushort[8];
			short nBest = 0;
			short nWorst = 0;
			short nRadixToKalank = 0;
			string nKalanks = string.Empty;
			string nGood = string.Empty;
			string nBad = string.Empty;
            short[] AgeList = new short[8];
			DtType mDOB = GlobalFunction.ActiveSet.DOB;
			string mName = GlobalFunction.ActiveSet.Name;
			// Positional mapping: kalank receives NaamankTotal, nRadixToKalank the radical
			// relation code and sep the lucky relation code.
			FillNumerology(mDOB, mName, out radicalno, out luckyno, out naamank, out shubhYear, out AgeList, out kalank, out nKalanks, out nBest, out nWorst, out nGood, out nBad, out nRadixToKalank, out sep);
			GlobalFunction.SetLanguage(currentLangCode);
			string mPred = string.Empty;
			byte selection = optSub;
			switch (selection)
			{
				case 0: //Birth Date
					mPred = c.wg(1246004664);
					GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)GlobalFunction.ActiveSet.DOB.Day, 0, 0, 0, 0, 0, 0, 0, 0);
					break;
				case 1: //Name
					mPred = c.wg(1246004302);
					// Sends the unreduced name total, cast to byte, rather than the reduced name
					// number.
					GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)kalank, 0, 0, 0, 0, 0, 0, 0, 0);
					break;
				case 2: //Lucky
					mPred = c.wg(1246004319);
					GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)luckyno, 0, 0, 0, 0, 0, 0, 0, 0);
					break;
				case 3:
					mPred = c.wg(1246004332);
					GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)radicalno, (byte)luckyno, 0, 0, 0, 0, 0, 0, 0);
					break;
				case 4:
					mPred = c.wg(1246004348);
					// Reuses radicalno and luckyno to carry the relation codes 1 to 4 in the same
					// two-value lookup shape as case 3.
					radicalno = nRadixToKalank;
					luckyno = sep;
					GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)radicalno, (byte)luckyno, 0, 0, 0, 0, 0, 0, 0);
					break;
			}
			GlobalFunction.PredictionFromDBFlag = true;
		}
		
		/// <summary>
		/// Same lookups as options 1 and 4 of CallNumerologyPrediction, but on numbers the caller
		/// already has, so nothing is recomputed; other options only set the flag.
		/// </summary>
		public void CallNumNamePrediction(byte optSub, short radicalno, short luckyno, short NaamankTotal, byte currentLangCode)
		{
			GlobalFunction.SetLanguage(currentLangCode);
			string mPred = string.Empty;
			byte selection = optSub;
			switch (selection)
			{
				case 1: //Name
					mPred = c.wg(1246004302);
					GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)NaamankTotal, 0, 0, 0, 0, 0, 0, 0, 0);
					break;
				case 4:
					mPred = c.wg(1246004348);
					GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)radicalno, (byte)luckyno, 0, 0, 0, 0, 0, 0, 0);
					break;
			}
			GlobalFunction.PredictionFromDBFlag = true;
		}
		
		/// <summary>
		/// One fixed key, with the radical number and optSub as the two lookup values.
		/// </summary>
		public void CallNumRemediesPrediction(byte optSub, short radicalno, byte currentLangCode)
		{
			GlobalFunction.SetLanguage(currentLangCode);
			string mPred = string.Empty;
			mPred = c.wg(1246004231);
			GlobalFunction.gPredictionText = GlobalFunction.DBObj.GetPredictionText(mPred, (byte)radicalno, (byte)optSub, 0, 0, 0, 0, 0, 0, 0);
			GlobalFunction.PredictionFromDBFlag = true;
		}
		
		/// <summary>
		/// Fills AstroPoints[1..100], one score per year of life, leaving [0] at 0; each score
		/// combines pointTable entries for a day number and a total number, both derived through
		/// Astronomy.yw, against an age number and a running year number.
		/// </summary>
		public void GraphNumerologyLife(out int[] AstroPoints)
		{
			AstroPoints = new int[101];
			int dayNumber = (int)Astronomy.yw(GlobalFunction.ActiveSet.DOB.Day, 9.0);
			int totalNumber = (int)Astronomy.yw((GlobalFunction.ActiveSet.DOB.Day + GlobalFunction.ActiveSet.DOB.Month + GlobalFunction.ActiveSet.DOB.Year), 9.0);
			int yearNumber = (int)Astronomy.yw(GlobalFunction.ActiveSet.DOB.Year, 9.0);
			// For birth months January to June the year number is shifted by passing yearNumber +
			// 8 through Astronomy.yw.
			if (GlobalFunction.ActiveSet.DOB.Month < 7) 
			{
				yearNumber = (int)Astronomy.yw((yearNumber + 8), 9.0);
			}
			
			// Read as nine rows of nine, where an entry sits at row * 9 + column.
			int[] pointTable = new int[81]
			{
				3,
				1,
				1,
				2,
				0,
				0,
				1,
				2,
				1,
				1,
				3,
				1,
				1,
				0,
				1,
				2,
				0,
				2,
				1,
				1,
				3,
				0,
				1,
				2,
				1,
				0,
				2,
				2,
				1,
				0,
				3,
				0,
				1,
				1,
				2,
				1,
				1,
				0,
				2,
				0,
				3,
				1,
				1,
				1,
				2,
				0,
				1,
				2,
				1,
				1,
				3,
				1,
				0,
				2,
				0,
				2,
				1,
				1,
				1,
				2,
				3,
				1,
				0,
				2,
				1,
				0,
				2,
				1,
				0,
				1,
				3,
				1,
				0,
				1,
				2,
				1,
				1,
				2,
				0,
				1,
				3
			};
			int ageNumber = 0;
			// Kept fixed so that yearNumber can be rebuilt for each age from birthYearNumber +
			// index - 1.
			int birthYearNumber = yearNumber;
			for (var index = 1; index <= 100; ++index) 
			{
				ageNumber = (int)Astronomy.yw((index - 1), 9.0);
				yearNumber = (int)Astronomy.yw((birthYearNumber + index - 1), 9.0);
				int dayAgePoints = pointTable[dayNumber * 9 + ageNumber];
				int dayYearPoints = pointTable[dayNumber * 9 + yearNumber];
				int totalAgePoints = pointTable[totalNumber * 9 + ageNumber];
				int totalYearPoints = pointTable[totalNumber * 9 + yearNumber];
				// Each of the four do-while loops walks the decimal digits of the age index or of
				// the calendar year DOB.Year + index - 1, dividing by 10 until 0, so it runs at
				// least once and digitCount ends as the digit count; an Astronomy.yw result v adds
				// pointTable[row * 9 + v - 1] unless v is 0.
				int dayAgeDigits = 0;
				int remaining = index;
				int digitCount = 0;
				int digit;
				do 
				{
					digit = (int)Astronomy.yw(remaining, 10.0);
					if (digit != 0) 
					{
						dayAgeDigits += pointTable[dayNumber * 9 + digit - 1];
					}
					
					remaining = System.Convert.ToInt32(remaining / 10);
					++digitCount;
				} while (remaining != 0);
				
				// Integer average over all digits, zeros included: age 100 runs three passes, year
				// 1985 four.
				dayAgeDigits /= digitCount;
				int dayYearDigits = 0;
				digitCount = 0;
				remaining = GlobalFunction.ActiveSet.DOB.Year + index - 1;
				do 
				{
					digit = (int)Astronomy.yw(remaining, 10.0);
					if (digit != 0) 
					{
						dayYearDigits += pointTable[dayNumber * 9 + digit - 1];
					}
					
					remaining = System.Convert.ToInt32(remaining / 10);
					++digitCount;
				} while (remaining != 0);
				
				dayYearDigits /= digitCount;
				int totalAgeDigits = 0;
				remaining = index;
				digitCount = 0;
				do 
				{
					digit = (int)Astronomy.yw(remaining, 10.0);
					if (digit != 0) 
					{
						totalAgeDigits += pointTable[totalNumber * 9 + digit - 1];
					}
					
					remaining = System.Convert.ToInt32(remaining / 10);
					++digitCount;
				} while (remaining != 0);
				
				totalAgeDigits /= digitCount;
				int totalYearDigits = 0;
				digitCount = 0;
				remaining = GlobalFunction.ActiveSet.DOB.Year + index - 1;
				do 
				{
					digit = (int)Astronomy.yw(remaining, 10.0);
					if (digit != 0) 
					{
						totalYearDigits += pointTable[totalNumber * 9 + digit - 1];
					}
					
					remaining = System.Convert.ToInt32(remaining / 10);
					++digitCount;
				} while (remaining != 0);
				
				totalYearDigits /= digitCount;
				// All arithmetic is integer: if the four direct points are 3 and the four digit
				// averages are 3, then 3 + 3 + 6/2 + 12/2 = 15, 15 * 100 / 18 = 83, plus 15 gives
				// 98.
				AstroPoints[index] = Twice((dayAgePoints + dayYearPoints + (totalAgePoints + totalYearPoints) / 2 + (dayAgeDigits + dayYearDigits + (totalAgeDigits + totalYearDigits)) / 2) * 100 / 18 + 15);
			}
		}
		
		/// <summary>
		/// Caps the value at 100; values below 100, including negatives, pass through unchanged.
		/// </summary>
		public int Twice(int Marks)
		{
			if (Marks > 100) 
			{
				Marks = 100;
			}
			
			return Marks;
		}
	}
	
	public class OnlineDBService
	{
		/// <summary>
		/// Shared by all helpers; null until GetConnection runs for that server kind, and helpers
		/// that read State before then throw.
		/// </summary>
		internal static System.Data.SqlClient.SqlConnection sqlServerConnection;
		internal static System.Data.OleDb.OleDbConnection acccessConnection;
        /// <summary>
        /// Selects the backend for helpers that take no server name; starts as the value tested by
        /// the SqlClient branches.
        /// </summary>
        public static string DBServerName = c.wg(1246008364);
		public static string EncriptedText = string.Empty;
		/// <summary>
		/// Decodes EncriptedText as base64 and reads the bytes as UTF-16 text; the trimmed result
		/// serves as the connection string, and invalid base64 throws a FormatException that
		/// GetConnection swallows.
		/// </summary>
		private static string DecriptText()
		{
			string str1 = System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(EncriptedText));
			return str1.Trim();
		}
		
		/// <summary>
		/// Replaces the field for the named server with a newly opened connection; an unrecognised
		/// name does nothing, and on failure the field is left holding a closed connection, so
		/// later helpers see Closed and call here again.
		/// </summary>
		public static void GetConnection(string serverName)
		{
			try 
			{
				if (serverName == c.wg(1246008364)) 
				{
					sqlServerConnection = new System.Data.SqlClient.SqlConnection();
					// A newly constructed connection reports Closed, so this branch runs on every
					// call.
					if (sqlServerConnection.State == System.Data.ConnectionState.Closed) 
					{
						sqlServerConnection = new System.Data.SqlClient.SqlConnection(DecriptText());
						sqlServerConnection.Open();
					}
				} 
				else if (serverName == c.wg(1246008380)) 
				{
					acccessConnection = new System.Data.OleDb.OleDbConnection();
					if (acccessConnection.State == System.Data.ConnectionState.Closed) 
					{
						acccessConnection = new System.Data.OleDb.OleDbConnection(DecriptText());
						acccessConnection.Open();
					}
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Closes only an open connection; the matching field must have been assigned by
		/// GetConnection, since State is read without a null check.
		/// </summary>
		public static void CloseConnection(string servername)
		{
			if (servername == c.wg(1246008364)) 
			{
				if (sqlServerConnection.State == System.Data.ConnectionState.Open) 
				{
					sqlServerConnection.Close();
				}
			} 
			else if (servername == c.wg(1246008380)) 
			{
				if (acccessConnection.State == System.Data.ConnectionState.Open) 
				{
					acccessConnection.Close();
				}
			}
		}
		
		/// <summary>
		/// Reopens a closed connection first; returns null when the result is null, DBNull (whose
		/// text is empty) or empty text, when the server name is unrecognised, or when anything
		/// throws.
		/// </summary>
		public static object GetExecuteScalar(string querry, string servername)
		{
			object obj1 = null;
			try 
			{
				if (servername == c.wg(1246008364)) 
				{
					if (sqlServerConnection.State == System.Data.ConnectionState.Closed) 
					{
						GetConnection(servername);
					}
					
					System.Data.SqlClient.SqlCommand command1 = new System.Data.SqlClient.SqlCommand(querry, sqlServerConnection);
					if (command1.ExecuteScalar() != null && command1.ExecuteScalar().ToString() != string.Empty) 
					{
						obj1 = command1.ExecuteScalar();
					}
				} 
				else if (servername == c.wg(1246008380)) 
				{
					if (acccessConnection.State == System.Data.ConnectionState.Closed) 
					{
						GetConnection(servername);
					}

					System.Data.OleDb.OleDbCommand command2 = new System.Data.OleDb.OleDbCommand(querry, acccessConnection);
					if (command2.ExecuteScalar() != null && command2.ExecuteScalar().ToString() != string.Empty) 
					{
						obj1 = command2.ExecuteScalar();
					}
				}
			} catch {
			}
			
			return obj1;
		}
		
		/// <summary>
		/// Reopens a closed connection and runs the statement; errors are swallowed and an
		/// unrecognised server name does nothing.
		/// </summary>
		public static void GetExecuteNonQuery(string querry, string servername)
		{
			try 
			{
				if (servername == c.wg(1246008364)) 
				{
					if (sqlServerConnection.State == System.Data.ConnectionState.Closed) 
					{
						GetConnection(servername);
					}

					System.Data.SqlClient.SqlCommand command1 = new System.Data.SqlClient.SqlCommand(querry, sqlServerConnection);
					command1.ExecuteNonQuery();
				} else if (servername == c.wg(1246008380)) 
				{
					if (acccessConnection.State == System.Data.ConnectionState.Closed) 
					{
						GetConnection(servername);
					}

					System.Data.OleDb.OleDbCommand command2 = new System.Data.OleDb.OleDbCommand(querry, acccessConnection);
					command2.ExecuteNonQuery();
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Runs every statement on the SqlClient connection inside one transaction, whatever
		/// servername is; servername only decides what GetConnection opens if that connection is
		/// closed.
		/// </summary>
		public static void GetExecuteTransaction(System.Collections.Generic.List<OnlineTransation> transactionList, string servername)
		{
			if (sqlServerConnection.State == System.Data.ConnectionState.Closed) 
			{
				GetConnection(servername);
			}
			
			// Sits outside the try, so a failure to begin the transaction reaches the caller.
			System.Data.SqlClient.SqlTransaction transaction = sqlServerConnection.BeginTransaction();
			string commandText = string.Empty;
			try 
			{
				foreach (OnlineTransation transation1 in transactionList) 
				{
					commandText = transation1.Querry;
					var pam = transation1.Para;
					var objList = transation1.Values;
					var command = new System.Data.SqlClient.SqlCommand(commandText, sqlServerConnection);
					if (pam != null) 
					{
						for (var index = 0; index < pam.Length; ++index) 
						{
							// Para and Values are paired by position, so Values needs at least as
							// many entries as Para; a null Para adds no parameters.
							command.Parameters.AddWithValue(pam[index], objList[index]);
						}
					}

					command.Transaction = transaction;
					command.ExecuteNonQuery();
				}

				transaction.Commit();
			} catch (Exception) {
				// Any failing statement undoes all earlier ones in the batch, and the exception is
				// not passed on, so the caller cannot tell commit from rollback.
				transaction.Rollback();
			}
		}
		
		/// <summary>
		/// Binds Param names to obj1 values by position; a null Param throws inside the try and is
		/// swallowed, so nothing runs.
		/// </summary>
		public static void GetExecuteNonQuery(string querry, string[] Param, object[] obj1, string servername)
		{
			try 
			{
				if (servername == c.wg(1246008364)) 
				{
					if (sqlServerConnection.State == System.Data.ConnectionState.Closed) 
					{
						GetConnection(servername);
					}
					
					System.Data.SqlClient.SqlCommand command1 = new System.Data.SqlClient.SqlCommand(querry, sqlServerConnection);
					for (var index = 0; index < Param.Length; ++index) 
					{
						command1.Parameters.AddWithValue(Param[index], obj1[index]);
					}
					
					command1.ExecuteNonQuery();
				} 
				else if (servername == c.wg(1246008380)) 
				{
					if (acccessConnection.State == System.Data.ConnectionState.Closed) 
					{
						GetConnection(servername);
					}
					
					System.Data.OleDb.OleDbCommand command2 = new System.Data.OleDb.OleDbCommand(querry, acccessConnection);
					for (var index = 0; index < Param.Length; ++index) 
					{
						command2.Parameters.AddWithValue(Param[index], obj1[index]);
					}
					
					command2.ExecuteNonQuery();
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// No open check is made: a data adapter opens a closed connection for Fill and closes it
		/// again; failures and unrecognised names yield an empty table.
		/// </summary>
		public static System.Data.DataTable GetDataTable(string CommandText, string servername)
		{
			var dt = new System.Data.DataTable();
			try
			{
				if (servername == c.wg(1246008364)) 
				{
					System.Data.SqlClient.SqlDataAdapter adapter1 = new System.Data.SqlClient.SqlDataAdapter(CommandText, sqlServerConnection);
					adapter1.Fill(dt);
				} 
				else if (servername == c.wg(1246008380)) 
				{
					System.Data.OleDb.OleDbDataAdapter adapter2 = new System.Data.OleDb.OleDbDataAdapter(CommandText, acccessConnection);
					adapter2.Fill(dt);
				}
			} 
			catch
			{
			}
			
			return dt;
		}
		
		/// <summary>
		/// Joins the first four values with one separator; an array shorter than four throws.
		/// </summary>
		public static string GetSoftwareSerialNo(int[] serialNo)
		{
			string text = string.Empty;
            text = serialNo[0] + c.wg(1246008525) + serialNo[1] + c.wg(1246008525) + serialNo[2] + c.wg(1246008525) + serialNo[3];
            return text;
		}
		
		/// <summary>
		/// Scans the schema collection of the connection chosen by DBServerName with an exact,
		/// case-sensitive match on one column; the field must already be assigned.
		/// </summary>
		public static bool IsTableExistInSchema(string tablename)
		{
			bool returnvalue = false;
			if (DBServerName == c.wg(1246008380)) 
			{
                System.Data.DataTable schemaTable = acccessConnection.GetSchema(c.wg(1246008517));
				int tableRow = schemaTable.Rows.Count;
				if (tableRow > 0) 
				{
					for (var index = 0; index < tableRow; ++index) 
					{
						System.Data.DataRow tableRowData = schemaTable.Rows[index];
                        if (tablename == tableRowData[c.wg(1246008528)].ToString()) 
						{
							returnvalue = true;
							break;
						}
					}
				}
			} 
			else if (DBServerName == c.wg(1246008364)) 
			{
                System.Data.DataTable schemaTable = sqlServerConnection.GetSchema(c.wg(1246008517));
				int tableRow = schemaTable.Rows.Count;
				if (tableRow > 0) 
				{
					for (var index = 0; index < tableRow; ++index) 
					{
						System.Data.DataRow tableRowData = schemaTable.Rows[index];
                        if (tablename == tableRowData[c.wg(1246008528)].ToString()) 
						{
							returnvalue = true;
							break;
						}
					}
				}
			}
			
			return returnvalue;
		}
		
		/// <summary>
		/// Only the first returned row is checked; an empty result, including a failed query that
		/// GetDataTable turns into an empty table, gives false.
		/// </summary>
		public static bool IsTableExistInRecords(string tablename)
		{
			bool returnvalue = false;
            string querry = c.wg(1246008551) + tablename + c.wg(1246008510);
			System.Data.DataTable rsdata = GetDataTable(querry, DBServerName);
			int i = rsdata.Rows.Count;
			if (i > 0) 
			{
                if (rsdata.Rows[0][c.wg(1246008501)].ToString() == tablename)
                {
					returnvalue = true;
				} 
				else
				{
					returnvalue = false;
				}
			} 
			else 
			{
				returnvalue = false;
			}
			
			return returnvalue;
		}
		
		/// <summary>
		/// Takes the text after the first marker, minus its final character, splits it into fields
		/// and splits each field into two parts; the second part is renamed through
		/// DataBaseOperation using a lookup table, and the fields are rebuilt with the same
		/// separator.
		/// </summary>
		public static string GetServerQuerry(string sqlitequerry)
		{
            string tablequerry = c.wg(1246008133);
			System.Data.DataTable tabledata = GetDataTable(tablequerry, DBServerName);
            int lastindex = sqlitequerry.IndexOf(c.wg(1246008185));
			int length = sqlitequerry.Length;
			// For length 20 with the marker at 5, this keeps characters 6 to 18 and drops the last
			// one.
			string rawfieldname = sqlitequerry.Substring(lastindex + 1, length - 1 - (lastindex + 1));
			string fieldname = rawfieldname;
            string[] fields = fieldname.Split(new[] { c.wg(1246008177) }, StringSplitOptions.RemoveEmptyEntries);
			string serverfield_Para = string.Empty;
			foreach (string field in fields) 
			{
				var sd = field;
                string[] s = sd.Split(new[] { c.wg(1246008073) }, StringSplitOptions.RemoveEmptyEntries);
                string newvalue = DataBaseOperation(s[1], tabledata);
				serverfield_Para = serverfield_Para + s[0] + c.wg(1246008073) + newvalue + c.wg(1246008065);
			}
			
			length = serverfield_Para.Length;
            // Drops the final two characters of the rebuilt text, which is where the piece
            // appended after the last field sits.
            serverfield_Para = serverfield_Para.Substring(0, length - 2);
			return serverfield_Para;
		}
		
		public static void CreateTable(string tablename, string createquerry)
		{
            string comdtext = c.wg(1246008088) + tablename + c.wg(1246008099) + createquerry + c.wg(1246008121);
			GetExecuteNonQuery(comdtext, DBServerName);
		}
		
		/// <summary>
		/// Looks up the trimmed, uppercased name in column 0 and returns column 1 of the same row;
		/// both columns must hold strings, and a name missing from column 0 makes IndexOf return
		/// -1, so the lookup throws.
		/// </summary>
		private static string DataBaseOperation(string fieldname, System.Data.DataTable dtable)
		{
			string[] fieldcol1 = dtable.AsEnumerable().Select(dr => dr.Field<string>(0)).ToArray();
			string[] fieldcol2 = dtable.AsEnumerable().Select(dr => dr.Field<string>(1)).ToArray();
            fieldname = fieldname.Trim().ToUpper();
			var actualindex = Array.IndexOf(fieldcol1, fieldname);
			var newfieldname = fieldcol2[actualindex];
			return newfieldname;
		}
		
		/// <summary>
		/// Uses the same separator that GetSoftwareSerialNo puts between serial parts.
		/// </summary>
		public static string CreateTableName(string filename, string SoftwareSerialNo)
		{
            string tablename = filename + c.wg(1246008525) + SoftwareSerialNo;
			return tablename;
		}
		
		public static void CreatTableDetails(string SSNo, string filename)
		{
			string tablename = CreateTableName(filename, SSNo);
            // Records the serial, the file name, the derived table name and the current timestamp
            // in one statement.
            string querry = c.wg(1246008113) + SSNo + c.wg(1246008197) + filename + c.wg(1246008197) + tablename + c.wg(1246008197) + GetDateInformation() + c.wg(1246008510);
			GetExecuteNonQuery(querry, DBServerName);
		}
		
		public static void UpdateTableDetails(string SSNo, string filename)
		{
			string tablename = CreateTableName(filename, SSNo);
            // Refreshes the stored timestamp for the table named from this serial and file name.
            string querry = c.wg(1246008211) + GetDateInformation() + c.wg(1246007885) + tablename + c.wg(1246007915);
			GetExecuteNonQuery(querry, DBServerName);
		}
		
		private static string GetDateInformation()
		{
			string Vdate = string.Empty;
            // Month, day and year, then hour, minute and second of local time, unpadded, so 5
            // stays 5 rather than 05.
            Vdate = System.DateTime.Now.Month + c.wg(1246007907) + System.DateTime.Now.Day + c.wg(1246007907) + System.DateTime.Now.Year + c.wg(1246008073) + System.DateTime.Now.Hour + c.wg(1246007931) + System.DateTime.Now.Minute + c.wg(1246007931) + System.DateTime.Now.Second;
			return Vdate;
		}
		
		/// <summary>
		/// Reports true only if a read stream to the fixed address can be opened; the stream and
		/// client are disposed, and any exception gives false.
		/// </summary>
		public static bool GetConnectionStatus()
		{
			string URL = c.wg(1246007923);
			try
			{
				using (var client = new System.Net.WebClient())
				{
					using (var stream = client.OpenRead(URL))
					{
						return true;
					}
				}
			} 
			catch 
			{
			}
			return false;		
		}
		
		/// <summary>
		/// Returns true unconditionally, as does AllowToInsertRecord.
		/// </summary>
		public static bool AllowToCreateNewTable()
		{
			bool returnvalue = true;
			return returnvalue;
		}
		
		public static bool AllowToInsertRecord()
		{
			bool returnvalue = true;
			return returnvalue;
		}
	}
	
	/// <summary>
	/// One statement for GetExecuteTransaction: Para names and Values are paired by position, and
	/// the constructor replaces the empty defaults, nulls included.
	/// </summary>
	public class OnlineTransation
	{
		public string Querry = string.Empty;
		public string[] Para = new string[0];
		public object[] Values = new object[0];
		public OnlineTransation(string querry, string[] parameterList, object[] valueList)
		{
			Querry = querry;
			Para = parameterList;
			Values = valueList;
		}
	}
}
