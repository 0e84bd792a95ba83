/*
 * Tests for the DallaRa chart engine, written for xUnit. Almost every test begins with Host.Birth,
 * which returns a computed SetClass chart. Modules such as Astronomy, Transit, Teva, LeoChart and
 * Panchang are then built with no arguments and still read that chart, so it acts as shared state.
 * Each test checks the chart's arrays, or a module's output, against numbers worked out
 * independently in the test. Some tests change the chart, clear PlanetDegreeCalcFlag and call
 * SetAstroData again, to check that derived data follows the new birth.
 */
using System;
using System.Linq;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    public class CoreTests
    {
        [Fact]
        public void SetAstroDataFillsTheChart()
        {
            SetClass set = Host.Birth();
            // The flag being set shows the chart was computed before Host.Birth returned.
            Assert.True(set.PlanetDegreeCalcFlag);
            Assert.Equal(new Astronomy().Days(set.DOB, set.TOB), set.DayNum, 9);
            Assert.Equal(4, set.Rasi[1]); //the Sun is in sidereal Cancer in mid-August
            // Index 0 is the ascendant, as the cusp test below shows, and indices 1 to 12 are the
            // planets.
            for (int i = 0; i < 13; i++)
            {
                // A sign is a 30-degree slice, counted from 1: 125 degrees gives 4.17, truncated
                // to 4, plus 1, which is sign 5.
                Assert.Equal((int)(set.PlanetDegree[i] / 30) + 1, set.Rasi[i]);
                // A star spans 40/3 degrees (13°20'): 125 degrees times 3/40 is 9.375, which gives
                // star 10.
                Assert.Equal((int)(set.PlanetDegree[i] * 3 / 40) + 1, set.Nakshatra[i]);
                Assert.Equal(Astronomy.nLord(set.Nakshatra[i]), set.NakshatraLord[i]);
            }
            // Indices 8 and 9 are the two nodes, and they always stand exactly opposite each
            // other.
            Assert.Equal(180.0, Host.Distance(set.PlanetDegree[8], set.PlanetDegree[9]), 6);
        }

        [Fact]
        public void KPCuspsFollowTheAscendant()
        {
            SetClass set = Host.Birth();
            // Cusp 1 sits on the ascendant stored in PlanetDegree[0].
            Assert.True(Host.Distance(set.Cusp[1], set.PlanetDegree[0]) < 0.1);
            for (int house = 1; house <= 6; house++)
                Assert.Equal(180.0, Host.Distance(set.Cusp[house], set.Cusp[house + 6]), 6);
            // The expression house % 12 + 1 pairs house 12 with house 1, so the span that crosses
            // 0 degrees is checked too.
            for (int house = 1; house <= 12; house++)
                Assert.InRange(Astronomy.yw(set.Cusp[house % 12 + 1] - set.Cusp[house], 360.0), 10.0, 60.0);
            //each planet is in the house from whose cusp to the next it stands
            for (int planet = 1; planet <= 12; planet++)
                Assert.Equal(Enumerable.Range(1, 12).Single(h => Astronomy.yw(set.PlanetDegree[planet] - set.Cusp[h], 360.0) < Astronomy.yw(set.Cusp[h % 12 + 1] - set.Cusp[h], 360.0)), set.PlanetIncusp[planet]);
        }

        /// <summary>
        /// The totals differ by 49, which is what counting the lagna adds across the twelve signs.
        /// </summary>
        [Theory]
        [InlineData(false, 386)]
        [InlineData(true, 337)]
        public void AshtakavargaTotalsWithAndWithoutTheLagna(bool withoutLagna, int expected)
        {
            SetClass set = Host.Birth();
            set.OptAshtakVarga = withoutLagna;
            Assert.True(new Astronomy().GetAshtakVargaTable());
            int total = 0;
            // Row 8 of SarvAshtak holds each sign's total.
            for (int sign = 1; sign <= 12; sign++) total += set.SarvAshtak[8][sign];
            Assert.Equal(expected, total);
        }

        [Fact]
        public void AyanamsaFormulaAgreesWithTheEphemeris()
        {
            SetClass set = Host.Birth();
            Astronomy astronomy = new Astronomy();
            // The chart's Dayan is the mean ayanamsa plus nutation. The letter-coded Ayanamsa
            // overload need only agree to one decimal place.
            double lahiri = astronomy.GetAyanamsa(set.DayNum) + astronomy.GetNutation(set.DayNum);
            Assert.Equal(lahiri, set.Dayan, 9);
            Assert.Equal(lahiri, astronomy.Ayanamsa(set.DayNum, 'L'), 1);
            Assert.InRange(lahiri, 23.6, 23.7);
        }

        [Fact]
        public void DatesTimesAndPlacesConvert()
        {
            Host.Birth();
            DtType date = new DtType();
            date.StrToDtType("05/03/2024");
            Assert.Equal("05/03/2024", date.DateToStr());
            Assert.Throws<FormatException>(() => date.StrToDtType("5 March 2024")); //not a date: the caller is told, not left the last one
            TmType time = new TmType();
            time.StrToTmType("18:45:30");
            // 18 + 45/60 + 30/3600 = 18.758333.
            Assert.Equal(18.758333, time.StrToDec(), 5);
            double dayNum = new Astronomy().Days(date, time);
            TmType back = new TmType();
            back.NumToTimeType(dayNum);
            Assert.Equal("18:45:30", back.TimeToStrFull());
            time.StrToTmType("18:59:40"); //the minute rounds up to the next hour
            // TimeStr drops the seconds by rounding, not truncating: 18:59:40 becomes 19:00.
            Assert.Equal("19:00", back.TimeStr(new Astronomy().Days(date, time)));
            time.StrToTmTypeAMPM("12:15:00 AM");
            // 12 AM is midnight, so 12:15 AM is 0.25 hours.
            Assert.Equal(0.25, time.StrToDec(), 5);
            LatLongType place = new LatLongType();
            place.StrToLatLongType("33:52:12S");
            // South is negative: 33 + 52/60 + 12/3600 = 33.87.
            Assert.Equal(-33.87, place.StrDeg(), 6);
            Assert.Equal("33°52'12\"S", place.LatLongToStrFull());
            // The length argument limits parsing to "34:36:00S", so the longitude after the space
            // is ignored.
            place.StrToLatLong("34:36:00S 58:22:00W", 9); //the first 9 characters
            Assert.Equal(new object[] { 34, 36, 'S' }, new object[] { place.Deg, place.Min, place.Direction });
        }

        /// <summary>
        /// Day numbers count from 01/01/2000 05:30 on the chart's clock, so 17:30 adds half a day.
        /// The 1582 row is the first Gregorian date.
        /// </summary>
        [Theory]
        [InlineData("01/01/2000", "05:30:00", 0.0)]
        [InlineData("01/03/1900", "05:30:00", -36465.0)]
        [InlineData("29/02/2024", "17:30:00", 8825.5)]
        [InlineData("15/10/1582", "05:30:00", -152384.0)]
        public void DaysAndNumToDateTypeAreInverse(string text, string clock, double expected)
        {
            Host.Birth();
            DtType date = new DtType();
            date.StrToDtType(text);
            TmType time = new TmType();
            time.StrToTmType(clock);
            double dayNum = new Astronomy().Days(date, time);
            Assert.Equal(expected, dayNum, 6);
            DtType back = new DtType();
            back.NumToDateType(dayNum);
            Assert.Equal(text, back.DateToStr());
        }

        [Fact]
        public void SignAndNakshatraLords()
        {
            // Lords for signs 1 to 12, in the numbering that RLord returns.
            byte[] signLords = { 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };
            for (int sign = 1; sign <= 12; sign++)
                Assert.Equal(signLords[sign - 1], Astronomy.RLord(sign));
            Assert.Equal(9, Astronomy.nLord(1));
            // Star lords repeat every nine stars, so stars 1 and 10 share a lord.
            Assert.Equal(9, Astronomy.nLord(10));
            Assert.Equal(4, Astronomy.nLord(27));
        }

        /// <summary>
        /// 13.3333334 is just past the first star's end at 40/3 degrees. At 30.0 the sign lord
        /// changes while the star, sub and sub-sub lords match 29.9999.
        /// </summary>
        [Theory]
        [InlineData(0.0, 3, 9, 9, 9)]
        [InlineData(13.3333334, 3, 6, 6, 6)]
        [InlineData(29.9999, 3, 1, 8, 7)]
        [InlineData(30.0, 6, 1, 8, 7)]
        [InlineData(359.9999, 5, 4, 7, 5)]
        public void KPLordsAtSignAndStarBoundaries(double degree, byte sign, byte star, byte sub, byte subSub)
        {
            byte rasiLord, nakshatraLord, subLord, subSubLord;
            new Astronomy().GetKPLords(degree, out rasiLord, out nakshatraLord, out subLord, out subSubLord);
            Assert.Equal(new[] { sign, star, sub, subSub }, new[] { rasiLord, nakshatraLord, subLord, subSubLord });
        }

        [Fact]
        public void TransitGivesTheBirthDegreesAndWeekday()
        {
            SetClass set = Host.Birth();
            Transit transit = new Transit();
            double[] degrees;
            transit.TransitGetBirthDegree(out degrees);
            for (int planet = 1; planet <= 9; planet++)
                Assert.True(Host.Distance(set.PlanetDegree[planet], degrees[planet]) < 0.01);
            transit.cDOB = set.DOB;
            transit.cTOB = set.TOB;
            short weekday;
            // Setting the transit's current date and time to the birth makes the current degrees
            // reproduce the chart.
            transit.TransitGetCurrentDegree(out degrees, out weekday);
            Assert.Equal(4, weekday); //15 August 1985 was a Thursday
            Assert.True(Host.Distance(set.PlanetDegree[2], degrees[2]) < 0.01);
        }

        [Theory]
        [InlineData("20/01/2024", "40:43:00N", "74:00:00W", "75:00:00W", 12 + 25 / 60.0)] //New York: moonrise 12:25 EST (Astronomy Engine)
        [InlineData("15/03/2024", "51:30:00N", "00:07:00W", "00:00:00E", 8 + 8 / 60.0)] //London: moonrise 08:08 GMT (Astronomy Engine)
        public void MoonriseIsInTheTimeOfThePlace(string date, string latitude, string longitude, string zone, double hours)
        {
            Host.Birth(date, "12:00:00", latitude, longitude, zone);
            short[][] days;
            string[][] moon;
            DtType day = new DtType();
            day.StrToDtType(date);
            new Panchang().CallMoonRise(day, 0, out days, out moon);
            TmType moonrise = new TmType();
            moonrise.StrToTmType(moon[0][0]);
            // The difference is taken in minutes and must be within five either way.
            Assert.InRange((moonrise.StrToDec() - hours) * 60.0, -5.0, 5.0);
        }

        [Fact]
        public void PanchangDegreesFollowTheCustomAyanamsa()
        {
            //Krishnamurti (row 2 of the ayanamsa table): 23.760240 on 01/01/2000, 50.29" a year
            Host.Birth();
            // This sets a global option, so later ayanamsa calls in the same process also use row
            // 2.
            GlobalFunction.OptAyanamsaIndex = 2;
            Astronomy astronomy = new Astronomy();
            double dayNum = 8766.0;
            // 8766 days is 24 years of 365.25 days: 24 × 50.29" = 1206.96", which is 0.33527
            // degrees, giving about 24.0955 degrees.
            double krishnamurti = 23.760240 + dayNum * 50.29 / 3600.0 / 365.25;
            // Adding the Lahiri ayanamsa and nutation back to the sidereal degree recovers the
            // tropical longitude.
            double tropical = astronomy.CalcDegree(1, dayNum) + astronomy.GetAyanamsa(dayNum) + astronomy.GetNutation(dayNum);
            Assert.True(Host.Distance(tropical - krishnamurti, astronomy.CalcDegreePanchang(1, dayNum)) < 1e-6);
        }

        [Fact]
        public void EncodeStringShiftsEachCharacterByItsPlace()
        {
            Host.Birth();
            //the n-th character of each group of 8 goes down by n, in the Windows code page: 233 é - 1 = 232 è, 233 - 2 = 231 ç
            Assert.Equal("\u00e8\u00e7`", DBModule.EncodeString("\u00e9\u00e9c"));
        }

        [Fact]
        public void DecompressEngStringDecodesCanonicalHuffman()
        {
            //The pangram Huffman-coded: 43 characters, 27 symbols (space 3 bits, e and o 4, the rest 5), codes in canonical order
            byte[] data = { 43, 0, 0, 0, 27, 32, 3, 97, 5, 98, 5, 99, 5, 100, 5, 101, 4, 102, 5, 103, 5, 104, 5, 105, 5, 106, 5, 107, 5,
                108, 5, 109, 5, 110, 5, 111, 4, 112, 5, 113, 5, 114, 5, 115, 5, 116, 5, 117, 5, 118, 5, 119, 5, 120, 5, 121, 5, 122, 5,
                203, 136, 91, 79, 84, 66, 110, 124, 160, 97, 244, 67, 83, 174, 1, 236, 174, 50, 226, 18, 71, 252, 22, 109 };
            // The layout is a four-byte little-endian character count (43), a symbol count (27),
            // byte pairs of symbol and code length, then the packed bits.
            Assert.Equal("the quick brown fox jumps over the lazy dog", GlobalFunction.DecompressEngString(data));
        }

        [Fact]
        public void ARecomputedChartHasItsOwnFriendships()
        {
            SetClass fresh = Host.Birth("10/01/1990");
            byte[][] expected;
            new Teva().CallFriendShipCalc('T', out expected);
            SetClass set = Host.Birth();
            byte[][] before;
            new Teva().CallFriendShipCalc('T', out before);
            // Clearing the flag makes SetAstroData recompute instead of keeping the old degrees.
            set.DOB = fresh.DOB;
            set.PlanetDegreeCalcFlag = false;
            new Astronomy().SetAstroData();
            byte[][] after;
            new Teva().CallFriendShipCalc('T', out after);
            // This guards that the two births really have different friendships, so the equality
            // checks below prove something.
            Assert.NotEqual(before[1], expected[1]);
            for (int planet = 1; planet <= 9; planet++)
                Assert.Equal(expected[planet], after[planet]);
        }

        [Fact]
        public void ARecomputedChartHasItsOwnAshtakavarga()
        {
            //Parashara: for the Sun to Saturn, the houses (a = 10, b = 11, c = 12) from the Sun, Moon, Mars, Mercury, Jupiter,
            //Venus, Saturn and the lagna in which the planet gets a bindu
            string[][] tables =
            {
                "124789ab 36ab 124789ab 3569abc 569b 67c 124789ab 346abc".Split(' '),
                "3678ab 1367ab 23569ab 134578ab 1478abc 34579ab 356b 36ab".Split(' '),
                "356ab 36b 12478ab 356b 6abc 68bc 14789ab 136ab".Split(' '),
                "569bc 2468ab 124789ab 13569abc 68bc 1234589b 124789ab 12468ab".Split(' '),
                "1234789ab 2579b 12478ab 124569ab 123478ab 2569ab 356c 1245679ab".Split(' '),
                "8bc 1234589bc 3569bc 3569b 589ab 1234589ab 34589ab 1234589b".Split(' '),
                "12478ab 36b 356abc 689abc 56bc 6bc 356b 1346ab".Split(' ')
            };
            SetClass set = Host.Birth();
            byte[] chart, bhava, cusp;
            // A chart is drawn for the old birth first, so the later calls must reflect the
            // changed data rather than stale tables.
            new LeoChart().ShowChart(71, out chart, out bhava, out cusp);
            set.DOB.StrToDtType("07/03/1978");
            set.TOB.StrToTmType("23:45:00");
            set.Latitude.StrToLatLongType("22:54:00S");
            set.Longitude.StrToLatLongType("43:12:00W");
            set.Zone.StrToLatLongType("45:00:00W");
            set.PlanetDegreeCalcFlag = false;
            new Astronomy().SetAstroData();
            for (int planet = 1; planet <= 7; planet++)
            {
                // Code 70 + planet selects that planet's table, 71 to 77 for the Sun to Saturn.
                new LeoChart().ShowChart((byte)(70 + planet), out chart, out bhava, out cusp);
                for (int sign = 1; sign <= 12; sign++)
                    Assert.Equal(Enumerable.Range(0, 8).Count(giver => tables[planet - 1][giver].Contains("123456789abc"[(sign - set.Rasi[(giver + 1) % 8] + 12) % 12])), chart[sign]);
            }
        }

        [Fact]
        public void CreateTableAccountMakesItsTable()
        {
            Host.Birth();
            // The new table must accept a five-column row and be counted through the same
            // connection name.
            DBModule.CreateTableAccount("Acct2024");
            DBModule.GetExecuteNonQuery("INSERT INTO Acct2024 VALUES (1, 'Rent', 'Debit', '2024-01-01', 500)", "UserAccount", false);
            Assert.Equal(1, DBModule.CountRecord("SELECT COUNT(*) FROM Acct2024", "UserAccount", false));
        }

        [Fact]
        public void ThePredictionEditorWritesThroughTheHostsTemplateConnection()
        {
            //no server listens on port 1: the editor reaching the host's connection fails in SQL Server's client, not for want of one
            Host.Birth();
            GlobalFunction.SetDBNameForTemplate = "Template";
            // Port 1 and a two-second timeout make the connection attempt fail quickly.
            GlobalFunction.connForTemplate = new System.Data.SqlClient.SqlConnection("Data Source=tcp:127.0.0.1,1;Initial Catalog=Template;Integrated Security=false;User ID=sa;Password=x;Connect Timeout=2");
            GlobalFunction.PredictionUpdateQueryStr = "UPDATE Prediction SET BioMetricByte = @BioMetricByte1 WHERE Code = 1";
            // The expected exception type shows UpdatePrediction used the assigned SQL Server
            // connection.
            Assert.Throws<System.Data.SqlClient.SqlException>(() => GlobalFunction.UpdatePrediction("text"));
        }

        [Fact]
        public void RahuAndKetuOfTheMeanNodeAreAlwaysRetrograde()
        {
            for (int month = 1; month <= 12; month++)
            {
                SetClass set = Host.Birth(string.Format("01/{0:00}/2024", month), "12:00:00");
                // Index 8 and 9 must both be flagged 1 on the first of every month.
                Assert.Equal(new byte[] { 1, 1 }, new[] { set.Retro[8], set.Retro[9] });
            }
        }
    }
}
