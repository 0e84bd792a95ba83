using System;
using System.Linq;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    public class YogasVarshPhalAstrologyTests
    {
        //Puts a planet at a sidereal degree of the chart, with its sign and nakshatra
        private static void Place(SetClass set, int planet, double degree)
        {
            // degree must be in [0, 360). Sign and nakshatra are 1-based: 100.0 gives sign 4 and
            // nakshatra 8, because 100 × 3 / 40 = 7.5 truncates to 7.
            set.PlanetDegree[planet] = degree;
            set.Rasi[planet] = (byte)(degree / 30 + 1);
            set.Nakshatra[planet] = (byte)(degree * 3 / 40 + 1);
        }

        private static int House(SetClass set, int planet)
        {
            // The house is counted from the lagna sign, with yw as a non-negative remainder.
            // Muntha in Leo (5) with a Virgo (6) lagna gives yw(-1, 12) + 1 = 12.
            return (int)Astronomy.yw(set.Rasi[planet] - set.Rasi[0], 12.0) + 1;
        }

        // ----- Yogas -----

        //Moon in Cancer, Mercury and Venus in Virgo (not with or opposite the Moon), Jupiter in the sign given
        private static Yogas YogasWithJupiterIn(int jupiterSign, out string[] names)
        {
            SetClass set = Host.Birth();
            Place(set, 2, 100.0);
            Place(set, 4, 160.0);
            Place(set, 6, 170.0);
            Place(set, 5, (jupiterSign - 1) * 30 + 15.0);
            Yogas yogas = new Yogas();
            yogas.CallYogaCalc(out names, 1, 0);
            return yogas;
        }

        [Theory]
        [InlineData(1, true)]  //Aries, the 10th from the Moon
        [InlineData(6, false)] //Virgo, the 3rd
        public void GajakesariNeedsJupiterInAKendraFromTheMoon(int jupiterSign, bool formed)
        {
            string[] names;
            Yogas yogas = YogasWithJupiterIn(jupiterSign, out names);
            Assert.Equal(formed, yogas.yogaNumbers.Contains(3000));
            Assert.Equal(formed, names.Contains("Gaja Kesari Yoga"));
            // The planet list is held as text: the Moon (2), then Jupiter (5).
            if (formed) Assert.Equal("2,5", yogas.YogaPlanetArr[yogas.yogaNumbers.IndexOf(3000)]);
            //its name at its place in the list, after yogas the table has no name for
            if (formed) Assert.Equal("Gaja Kesari Yoga", names[yogas.yogaNumbers.IndexOf(3000)]);
        }

        [Theory]
        [InlineData(2, true)]  //Taurus, the 2nd house: Jupiter in Sagittarius is the 8th from it
        [InlineData(4, false)] //Cancer, the 4th house, a kendra: Jupiter the 6th from it, but no Shakata
        public void ShakataNeedsTheMoonOutOfTheKendrasOfTheLagna(int moonSign, bool formed)
        {
            //Aries rising; Shakata (151): Jupiter in the 6th, 8th or 12th from the Moon, the Moon not in a kendra
            SetClass set = Host.Birth();
            // Lagna at 15 Aries; Jupiter at 255, which is 15 Sagittarius (sign 9). From a Taurus
            // Moon that is yw(9 - 2, 12) + 1 = 8, from a Cancer Moon 6. Both fit Jupiter's rule,
            // so only the Moon's kendra decides.
            Place(set, 0, 15.0);
            Place(set, 2, (moonSign - 1) * 30 + 15.0);
            Place(set, 5, 255.0);
            string[] names;
            Yogas yogas = new Yogas();
            yogas.CallYogaCalc(out names, 1, 0);
            Assert.Equal(formed, yogas.yogaNumbers.Contains(151));
        }

        [Fact]
        public void YogaPredictionGivesTheDetailsOfTheYogaAtASerialNumber()
        {
            string[] names;
            Yogas yogas = YogasWithJupiterIn(1, out names);
            string probability;
            // The serial number is the position in yogaNumbers, not the yoga number itself.
            yogas.CallYogaPrediction((short)yogas.yogaNumbers.IndexOf(3000), 1, out probability);
            Assert.Equal("Jupiter in a kendra from the Moon.", GlobalFunction.gPredictionText);
            Assert.Equal("A good name, wealth and the favour of the learned.", probability);
        }

        [Fact]
        public void SasaAndNoKemadrumaForSydney()
        {
            //Sydney 18/01/1995 01:00: Scorpio rising; Mars in Leo, the 2nd from the Moon in Cancer, so no Kemadruma (3014);
            //Saturn in Aquarius at 15°43', its moolatrikona (0° to 20°), in the 4th, a kendra: Sasa (5)
            Host.Birth("18/01/1995", "01:00:00", "33:52:00S", "151:12:00E", "150:00:00E");
            string[] names;
            Yogas yogas = new Yogas();
            yogas.CallYogaCalc(out names, 1, 0);
            Assert.DoesNotContain((ushort)3014, yogas.yogaNumbers);
            Assert.Contains("Sasa Yoga", names);
        }

        [Fact]
        public void EveryYogaOfAnotherChartHasItsNameAndDetails()
        {
            //10/01/1975 06:00 Kolkata: the Moon (238.5 deg) and Mars (237.9 deg) both in Scorpio (Swiss Ephemeris, Lahiri)
            Host.Birth("10/01/1975", "06:00:00", "22:34:00N", "88:22:00E");
            Yogas yogas = new Yogas();
            string[] names;
            yogas.CallYogaCalc(out names, 1, 0);
            Assert.Equal(yogas.yogaNumbers.Count, names.Length); //a number with no name would shift the names after it
            int at = yogas.yogaNumbers.IndexOf(679); //the Moon in the house of Mars
            Assert.Equal("Chandra Mangala Yoga", names[at]);
            string result;
            yogas.CallYogaPrediction((short)at, 1, out result);
            Assert.Equal("The Moon together with Mars.", GlobalFunction.gPredictionText);
        }

        [Theory]
        [InlineData("01/01/1990")] //Sun to Saturn in 9, 11, 8, 10, 3, 10, 9 (Swiss Ephemeris, Lahiri)
        [InlineData("06/04/1990")] //in 12, 5, 10, 1, 3, 11, 10
        public void DamaAndPashaCountTheSignsTheSevenPlanetsOccupy(string date)
        {
            SetClass set = Host.Birth(date, "12:00:00");
            // These are the distinct signs of Sun to Saturn. The first date's 9, 11, 8, 10, 3, 10,
            // 9 make five (Pasha); the second date's make six (Dama).
            int signs = Enumerable.Range(1, 7).Select(p => set.Rasi[p]).Distinct().Count();
            Yogas yogas = new Yogas();
            string[] names;
            yogas.CallYogaCalc(out names, 1, 0);
            //Dama (243): the seven planets in six signs; Pasha (244): in five
            Assert.Equal(signs == 6 ? 1 : 0, yogas.yogaNumbers.Count(y => y == 243));
            Assert.Equal(signs == 5 ? 1 : 0, yogas.yogaNumbers.Count(y => y == 244));
            Assert.Contains(signs == 6 ? "Dama Yoga" : "Pasha Yoga", names);
        }

        // ----- VarshPhal -----

        //The annual chart of a year for a birth in New Delhi, cast in New Delhi or at the place given
        internal static SetClass Varsh(int year, byte method, out VarshPhal varsh, string date = "15/08/1985", string time = "10:30:00", string latitude = "28:36:00N", string longitude = "77:12:00E", string zone = "82:30:00E")
        {
            // Birth comes first because it makes the natal chart the annual chart is measured
            // from. The place and year are then set on VarshPhalSet before SetVarshphalDateTime
            // works the chart.
            Host.Birth(date, time);
            SetClass set = GlobalFunction.VarshPhalSet;
            set.Latitude.StrToLatLongType(latitude);
            set.Longitude.StrToLatLongType(longitude);
            set.Zone.StrToLatLongType(zone);
            set.OptPredictionYear = year;
            set.OptVarshphalMethod = method;
            GlobalFunction.CurrentVarshYear = (short)year;
            GlobalFunction.PrevVarshYear = 0;
            varsh = new VarshPhal();
            varsh.SetVarshphalDateTime();
            return set;
        }

        [Theory]
        [InlineData(0, 365.258756)] //the sidereal year of the Surya Siddhanta, 365 d 6 h 12 min 36.56 s (Burgess)
        [InlineData(1, 365.242190)] //the mean tropical year
        [InlineData(2, 365.256363)] //the sidereal year
        public void AnnualChartIsTheBirthPlusWholeYearsOfTheMethod(byte method, double yearLength)
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, method, out varsh);
            // The annual chart becomes the active set.
            Assert.Same(set, GlobalFunction.ActiveSet);
            Assert.Equal("Varsha Phala for year 2020", set.Name);
            //the code's lengths agree with these to 1e-5 day: 35 years within 3.5e-4 day (30 s), where the three differ by 0.2 day and more
            Assert.InRange(set.DayNum - GlobalFunction.MaleSet.DayNum - 35 * yearLength, -3.5e-4, 3.5e-4);
        }

        [Theory]
        [InlineData("15/08/1985", "10:30:00")]
        [InlineData("13/04/1985", "23:00:00")] //the Sun just past 0 Aries
        [InlineData("15/08/1985", "10:30:00", "51:30:00N", "00:07:00W", "00:00:00E")] //cast in London
        public void SolarReturnPutsTheSunBackOnItsNatalDegree(string date, string time, string latitude = "28:36:00N", string longitude = "77:12:00E", string zone = "82:30:00E")
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh, date, time, latitude, longitude, zone);
            // The Sun must be within one minute of arc of its natal place, about 35 sidereal years
            // (35 × 365.2564 ± 1 day) after birth.
            Assert.True(Host.Distance(set.PlanetDegree[1], GlobalFunction.MaleSet.PlanetDegree[1]) < 1.0 / 60);
            Assert.InRange(set.DayNum - GlobalFunction.MaleSet.DayNum, 35 * 365.2564 - 1, 35 * 365.2564 + 1);
        }

        [Fact]
        public void MunthaAdvancesOneSignAYearFromTheNatalLagna()
        {
            for (int year = 2020; year <= 2021; year++)
            {
                VarshPhal varsh;
                SetClass set = Varsh(year, 3, out varsh);
                double[] degrees;
                byte[] rasi, nakshatra, placement;
                int[] pada;
                int ayanamsaIndex;
                double ayanamsa;
                varsh.CallVarshPlanetDegreeCalc(out degrees, out rasi, out nakshatra, out placement, out pada, out ayanamsaIndex, out ayanamsa);
                SetClass natal = GlobalFunction.MaleSet;
                // The out arrays count signs from 0, SetClass from 1. Muntha moves one sign a
                // year: 2020 is 35 years on, and 35 mod 12 = 11 signs past the natal lagna, at the
                // same degree within the sign.
                Assert.Equal((natal.Rasi[0] - 1 + year - 1985) % 12, rasi[10]);
                Assert.Equal(natal.PlanetDegree[0] % 30, degrees[10], 9);
                Assert.Equal(Astronomy.nLord(set.Nakshatra[10]), set.NakshatraLord[10]);
                Assert.Equal(set.Rasi[1] - 1, rasi[1]);
            }
        }

        [Theory]
        [InlineData(1)]
        [InlineData(9)] //the Sun's place in that month is past 0 Aries
        public void MonthlyChartStartsWhenTheSunHasGoneOnASignAMonthAndMunthaTwoAndAHalfDegrees(byte month)
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            double muntha = set.PlanetDegree[10], solarReturn = set.DayNum;
            // The monthly chart must be cast on the annual set even when another set is active.
            GlobalFunction.ActiveSet = GlobalFunction.MaleSet; //the host shows the birth chart in between
            DtType endDate;
            TmType endTime;
            varsh.CallMonthlyPrediction(month, out endDate, out endTime);
            double natalSun = GlobalFunction.MaleSet.PlanetDegree[1];
            // Month m puts the Sun 30m degrees past its natal place, 27 to 33 days a month after
            // the solar return, and Muntha 2.5m degrees on (22.5 for month 9). endDate is when the
            // Sun reaches the next 30 degrees.
            Assert.True(Host.Distance(set.PlanetDegree[1], natalSun + 30 * month) < 1.0 / 60);
            Assert.InRange(set.DayNum - solarReturn, 27 * month, 33 * month);
            Assert.Equal(Astronomy.yw(muntha + 2.5 * month, 360.0), set.PlanetDegree[10], 9);
            Astronomy astronomy = new Astronomy();
            Assert.True(Host.Distance(astronomy.CalcDegree(1, astronomy.Days(endDate, endTime)), natalSun + 30 * (month + 1)) < 1.0 / 60);
        }

        [Fact]
        public void TheNextYearOnTheSameVarshPhalKeepsNoMonthOrYogaOfTheLast()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            short[][] matrix;
            varsh.FillVarshYoga(out matrix); //2020: Ithasalas of Mercury, the lagna lord, with the Sun and Mars
            DtType endDate;
            TmType endTime;
            varsh.CallMonthlyPrediction(3, out endDate, out endTime);
            // The same VarshPhal object is reused, so the new year must rebuild both the chart and
            // the yoga matrix.
            set.OptPredictionYear = 2021;
            GlobalFunction.CurrentVarshYear = 2021;
            // 36 × 30 = 1080, three full circles, so Muntha sits back on the natal lagna degree.
            // Any month's 2.5 degrees left over from the last call would show.
            varsh.SetVarshphalDateTime();
            //Muntha: the natal lagna and a sign for each of the 36 years, no month's 2.5°
            Assert.Equal(Astronomy.yw(GlobalFunction.MaleSet.PlanetDegree[0] + 36 * 30, 360.0), set.PlanetDegree[10], 9);
            //2021: the lagna lord Jupiter in Aquarius at 3°40' is out of orb (half the sum of the two deeptamshas) of the Moon,
            //Mars and Mercury that aspect it and unaspected by the others: no Ithasala, Ishrafa, Radda or Duttotha-Davira
            varsh.FillVarshYoga(out matrix);
            Assert.All(new[] { 3, 4, 11, 13 }, row => Assert.All(matrix[row], cell => Assert.Equal(0, cell)));
        }

        [Fact]
        public void TajikFriendshipFollowsTheDistanceBetweenTheSigns()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            byte[][] friendship;
            varsh.CallVarshPhalFriendship(out friendship);
            int[] friends = { 3, 5, 9, 11 }, enemies = { 1, 4, 7, 10 }; //houses apart; the others neutral
            for (int a = 1; a <= 7; a++)
            {
                for (int b = 1; b <= 7; b++)
                {
                    // The signs apart are counted from a to b, 1 to 12; a in Aries and b in Leo
                    // give 5, a friend. Codes: 1 friend, 2 neutral, 3 enemy, 4 the planet itself.
                    int apart = (int)Astronomy.yw(set.Rasi[b] - set.Rasi[a], 12.0) + 1;
                    int expected = a == b ? 4 : friends.Contains(apart) ? 1 : enemies.Contains(apart) ? 3 : 2;
                    Assert.Equal(expected, friendship[a - 1][b - 1]);
                }
            }
        }

        [Fact]
        public void PanchvargeeyaBalaOfTheSignLordAndOfExaltation()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            float[][] bala;
            byte[][] friendship;
            varsh.CallVarshPhalPanchvargeeyaBala(out bala);
            varsh.CallVarshPhalFriendship(out friendship);
            double[] exaltation = { 0, 10, 33, 298, 165, 95, 357, 200 };
            for (int planet = 1; planet <= 7; planet++)
            {
                int lord = Astronomy.RLord(set.Rasi[planet]);
                // A planet in its own sign gets 30. Otherwise it gets (4 - code) × 7.5: 22.5 for a
                // friend, 15 neutral, 7.5 enemy.
                Assert.Equal(lord == planet ? 30 : (4 - friendship[planet - 1][lord - 1]) * 7.5, bala[0][planet], 4);
                // Exaltation bala is the distance from the debilitation point over 9: 0 at that
                // point, 20 at exaltation.
                Assert.Equal(Host.Distance(set.PlanetDegree[planet], exaltation[planet] + 180) / 9, bala[1][planet], 4);
            }
        }

        [Fact]
        public void HaddaBalaOfAPlanetInItsOwnTerm()
        {
            //2022: Jupiter at 14°02' Pisces, in its own term (12° to 16°, the Egyptian terms): the full 15
            VarshPhal varsh;
            Varsh(2022, 3, out varsh);
            float[][] bala;
            varsh.CallVarshPhalPanchvargeeyaBala(out bala);
            // Row 2 is the hadda bala; column 5 is Jupiter.
            Assert.Equal(15, bala[2][5]);
        }

        [Fact]
        public void DwadasvargaSignsAndTheirGoodNeutralAndEvilCounts()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            byte[][] vargas, relation;
            byte[] good, neutral, evil, net;
            varsh.CallVarshPhalDwadasvarga(out vargas);
            // Signs here are 0-based. For 100 degrees: D1 is 3, navamsa is (int)30 % 12 = 6, and
            // dwadasamsa is (3 + (int)(10 / 2.5)) % 12 = 7.
            for (int point = 0; point <= 10; point++)
            {
                double degree = set.PlanetDegree[point];
                Assert.Equal((int)(degree / 30), vargas[0][point]);
                Assert.Equal((int)(degree * 9 / 30) % 12, vargas[8][point]);
                Assert.Equal(((int)(degree / 30) + (int)(degree % 30 / 2.5)) % 12, vargas[11][point]);
            }
            varsh.CallDwadasvargeeya(out relation);
            varsh.CallShowVPAmsa(out good, out neutral, out evil, out net);
            for (int planet = 1; planet <= 7; planet++)
            {
                // Codes 0 and 1 count as good, 2 as neutral and the rest as evil, over twelve
                // vargas. net is 0 when good wins, 1 when evil wins and 2 on a tie.
                Assert.Equal(relation.Count(r => r[planet - 1] <= 1), good[planet]);
                Assert.Equal(relation.Count(r => r[planet - 1] == 2), neutral[planet]);
                Assert.Equal(12, good[planet] + neutral[planet] + evil[planet]);
                Assert.Equal(good[planet] > evil[planet] ? 0 : good[planet] < evil[planet] ? 1 : 2, net[planet]);
            }
        }

        [Fact]
        public void HarshaBalaOfTheHarshaHouseOwnOrExaltationSignAndDayBirth()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            short[][] harsha;
            varsh.CallVarshPhalHarshaBala(out harsha);
            int[] harshaHouse = { 0, 9, 3, 6, 1, 11, 5, 12 };
            int[] exaltation = { 0, 1, 2, 10, 6, 4, 12, 7 };
            for (int planet = 1; planet <= 7; planet++)
            {
                // Each test scores 5 or nothing: the planet in its Harsha house, then the planet
                // in its own or exaltation sign.
                Assert.Equal(House(set, planet) == harshaHouse[planet] ? 5 : 0, harsha[0][planet]);
                Assert.Equal(Astronomy.RLord(set.Rasi[planet]) == planet || set.Rasi[planet] == exaltation[planet] ? 5 : 0, harsha[1][planet]);
            }
            Assert.Equal(new short[] { 0, 5, 0, 5, 0, 5, 0, 0 }, harsha[3]); //cast at 09:44: the male planets
        }

        [Fact]
        public void YearLordIsAnOfficeBearerAspectingTheLagna()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            byte[] lords, aspects;
            float[] strength;
            byte yearLord;
            varsh.CallVarshphalVarsheshwar(out lords, out strength, out aspects, out yearLord);
            byte[] dayTriRasiLords = { 0, 1, 6, 7, 6, 5, 2, 4, 3, 7, 3, 5, 2 };
            // The office-bearers in order are the natal lagna lord, the year's lagna lord, the
            // Muntha lord, the lord of the Sun's sign, and the day tri-rasi lord by the year's
            // lagna sign. The day table fits because this chart is cast by day.
            Assert.Equal(Astronomy.RLord(GlobalFunction.MaleSet.Rasi[0]), lords[0]);
            Assert.Equal(Astronomy.RLord(set.Rasi[0]), lords[1]);
            Assert.Equal(Astronomy.RLord(set.Rasi[10]), lords[2]);
            Assert.Equal(Astronomy.RLord(set.Rasi[1]), lords[3]);
            Assert.Equal(dayTriRasiLords[set.Rasi[0]], lords[4]);
            //the year lord: the strongest of the office-bearers that aspect the year's lagna (aspect 4: none)
            int[] aspecting = Enumerable.Range(0, 5).Where(j => aspects[j] != 4).ToArray();
            Assert.NotEmpty(aspecting);
            // strength is indexed by planet number. On a tie, OrderBy keeps input order, so the
            // test expects the later office-bearer.
            Assert.Equal(lords[aspecting.OrderBy(j => strength[lords[j]]).Last()], yearLord);
        }

        //saham = added - subtracted + lagna, and 30 more when the lagna is not on the way from the subtracted to the added
        private static double Saham(double added, double subtracted, double lagna)
        {
            // Take added 100 and subtracted 40. A lagna at 70 lies 30 on from the subtracted,
            // within 60, giving 130. A lagna at 10 lies 330 on, outside, giving 100 - 40 + 10 + 30
            // = 100.
            bool between = Astronomy.yw(lagna - subtracted, 360.0) <= Astronomy.yw(added - subtracted, 360.0);
            return Astronomy.yw(added - subtracted + lagna + (between ? 0 : 30), 360.0);
        }

        [Theory]
        [InlineData(2020, true)]  //cast at 09:44
        [InlineData(2022, false)] //cast at 22:02
        public void PunyaSahamIsMoonLessSunByDayAndSunLessMoonByNight(int year, bool day)
        {
            VarshPhal varsh;
            SetClass set = Varsh(year, 3, out varsh);
            short[] rasi;
            double[] saham, time;
            double days;
            varsh.CallVarshSahams(out rasi, out saham, out time, out days);
            double sun = set.PlanetDegree[1], moon = set.PlanetDegree[2];
            // By day the saham is Moon less Sun, by night the reverse. rasi[0] is the 0-based sign
            // of the result.
            double expected = day ? Saham(moon, sun, set.PlanetDegree[0]) : Saham(sun, moon, set.PlanetDegree[0]);
            Assert.Equal(expected, saham[0], 9);
            Assert.Equal((short)(expected / 30), rasi[0]);
        }

        [Fact]
        public void WithAMarsRuledLagnaTheEighthSahamIsJupiterLessMarsByDayOrNight()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2022, 3, out varsh);
            // The year's lagna must be Aries for the Mars-ruled rule. 2022 is cast by night, so
            // this also shows the formula does not flip at night.
            Assert.Equal(1, set.Rasi[0]);
            short[] rasi;
            double[] saham, time;
            double days;
            varsh.CallVarshSahams(out rasi, out saham, out time, out days);
            Assert.Equal(Saham(set.PlanetDegree[5], set.PlanetDegree[3], set.PlanetDegree[0]), saham[7], 9);
        }

        [Theory]
        [InlineData(2020, true)]
        [InlineData(2021, false)] //Mars in the 9th
        public void IkkavalaFormsWhenNoPlanetIsInTheThirdSixthNinthOrTwelfth(int year, bool ikkavala)
        {
            VarshPhal varsh;
            SetClass set = Varsh(year, 3, out varsh);
            int[] houses = Enumerable.Range(1, 7).Select(p => House(set, p)).ToArray();
            // house % 3 != 0 keeps every planet out of houses 3, 6, 9 and 12. matrix[2][1] expects
            // 1 only when all seven are in those houses.
            Assert.Equal(ikkavala, houses.All(h => h % 3 != 0));
            short[][] matrix;
            varsh.FillVarshYoga(out matrix);
            Assert.Equal(ikkavala ? 1 : 0, matrix[1][1]);
            Assert.Equal(houses.All(h => h % 3 == 0) ? 1 : 0, matrix[2][1]);
            short[] formed, predictions;
            short[][] planets, positions, signs;
            double[][] degrees;
            varsh.CallVPYoga(out formed, out planets, out positions, out signs, out predictions, out degrees);
            // CallVPYoga reports the same two flags as the matrix.
            Assert.Equal(matrix[1][1], formed[0]);
            Assert.Equal(matrix[2][1], formed[1]);
        }

        [Fact]
        public void ReadingsComeFromTheTablesByTheHousesOfMunthaAndYearLord()
        {
            VarshPhal varsh;
            SetClass set = Varsh(2020, 3, out varsh);
            Assert.Equal(12, House(set, 10)); //Muntha in Leo, the year's lagna Virgo
            Assert.Equal(11, House(set, 4)); //Mercury, the year lord, in Cancer
            varsh.CallVPReading(0, 1);
            Assert.Equal("Muntha in the twelfth house: expenses and fatigue; rest and plan.", GlobalFunction.gPredictionText);
            varsh.CallVPReading(2, 1);
            Assert.Equal("Mercury rules the year from a good house: trade, writing and learning prosper.", GlobalFunction.gPredictionText);
            varsh.CallMonthlyPredictionText(1, 5, 1);
            Assert.Equal("Second month, fifth house: a good month for study and for children.", GlobalFunction.gPredictionText);
            Assert.Equal("Ithasala of the lagna lord with the Sun: support from those in authority.", varsh.CallVPYogaDetails("VarshYoga", 31, true, 1));
        }

        [Fact]
        public void EveryReadingOfAnotherYear()
        {
            string[] ordinals = { "", "first", "second", "third", "fourth", "fifth", "sixth", "seventh", "eighth", "ninth", "tenth", "eleventh", "twelfth" };
            VarshPhal varsh;
            SetClass set = Varsh(2041, 3, out varsh, "21/06/1970", "04:45:00");
            varsh.CallVPReading(1, 1); //the house of the Muntha's lord
            Assert.StartsWith("The Muntha's lord in the " + ordinals[House(set, Astronomy.RLord(set.Rasi[10]))] + " house", GlobalFunction.gPredictionText);
            varsh.CallVPReading(2, 1);
            Assert.Contains(" rules the year from a ", GlobalFunction.gPredictionText);
            varsh.CallVPReading(3, 1); //the house of the lagna lord
            Assert.StartsWith("The lagna lord in the " + ordinals[House(set, Astronomy.RLord(set.Rasi[0]))] + " house of the year", GlobalFunction.gPredictionText);
            varsh.CallMonthlyPredictionText(9, 11, 1);
            Assert.StartsWith("Tenth month, eleventh house:", GlobalFunction.gPredictionText);
            //72 + 6 * 4 (Leo, counted from Aries as 0) + 4 (Jupiter, the 4th planet after leaving out the lord, the Sun)
            Assert.StartsWith("Yoga 100 of the year: Leo rising, its lord the Sun separating from Jupiter (Ishrafa)", varsh.CallVPYogaDetails("VarshYoga", 100, true, 1));
        }

        // ----- Astrology -----

        [Fact]
        public void SayanaPositionsGeocentricAndHeliocentric()
        {
            SetClass set = Host.Birth();
            Astrology astrology = new Astrology();
            double[] degree, helioDegree;
            byte[] placement, rasi, nakshatra, lord, retro, combust, helioRasi;
            int[] pada;
            int ayanamsaIndex;
            double ayanamsa;
            astrology.CallPlanetDegreeSayanCalc(1, out degree, out placement, out pada, out ayanamsaIndex, out ayanamsa, out rasi, out nakshatra, out lord, out retro, out combust);
            Assert.Equal(set.Dayan, ayanamsa, 9);
            for (int planet = 0; planet <= 12; planet++)
            {
                double sayana = set.PlanetDegree[planet] + set.Dayan;
                // Sayana is nirayana plus Dayan. rasi is 0-based and degree is the part within the
                // sign. nakshatra is 0-based here, unlike in Place, so sayana 100 gives 7.
                Assert.True(Host.Distance(rasi[planet] * 30 + degree[planet], sayana) < 1e-6);
                Assert.Equal((int)(Astronomy.yw(sayana, 360.0) * 3 / 40), nakshatra[planet]);
            }
            Assert.Equal(set.Retro.Skip(1).Take(7), retro.Skip(1).Take(7));
            astrology.CallPlanetDegreeSayanCalc(2, out helioDegree, out placement, out pada, out ayanamsaIndex, out ayanamsa, out helioRasi, out nakshatra, out lord, out retro, out combust);
            // Heliocentric index 1 is the Earth, 180 degrees from the geocentric Sun. No
            // heliocentric planet is retrograde.
            Assert.True(Host.Distance(helioRasi[1] * 30 + helioDegree[1], rasi[1] * 30 + degree[1] + 180) < 0.01); //the Earth
            Assert.All(retro, r => Assert.Equal(0, r));
        }

        [Fact]
        public void SayanaPositionsLeaveTheKPCuspsAlone()
        {
            Host.Birth();
            // The KP package and KPNo set cusps that the sayana call must not overwrite. The clone
            // keeps the values from before the call.
            GlobalFunction.gPackageType = 6;
            GlobalFunction.ActiveSet.KPNo = 100;
            new Astronomy().SetAstroData();
            double[] cusps = (double[])GlobalFunction.ActiveSet.Cusp.Clone();
            double[] degree;
            byte[] placement, rasi, nakshatra, lord, retro, combust;
            int[] pada;
            int ayanamsaIndex;
            double ayanamsa;
            new Astrology().CallPlanetDegreeSayanCalc(1, out degree, out placement, out pada, out ayanamsaIndex, out ayanamsa, out rasi, out nakshatra, out lord, out retro, out combust);
            Assert.Equal(cusps, GlobalFunction.ActiveSet.Cusp);
        }

        [Fact]
        public void LatitudeDistanceAndSpeedGeocentricAndHeliocentric()
        {
            SetClass set = Host.Birth();
            Astrology astrology = new Astrology();
            double[] latitude, distance, speed;
            astrology.CallLatDistSpeedCalc(1, out latitude, out distance, out speed);
            for (int planet = 1; planet <= 7; planet++)
            {
                Assert.Equal(set.PlanetLat[planet], latitude[planet], 6);
                Assert.Equal(set.PlanetSpeed[planet], speed[planet], 6);
            }
            // Distances are in astronomical units.
            Assert.InRange(distance[1], 1.012, 1.014); //the Sun in mid-August
            astrology.CallLatDistSpeedCalc(2, out latitude, out distance, out speed);
            for (int planet = 3; planet <= 7; planet++) Assert.True(speed[planet] > 0);
            Assert.InRange(distance[4], 0.307, 0.467); //Mercury, between perihelion and aphelion
            Assert.Equal(0.0, distance[8]);
        }

        [Fact]
        public void TripapaVarnaAndYoniRunInCyclesFromTheMoonsNakshatra()
        {
            SetClass set = Host.Birth();
            int[] values;
            new Astrology().CallTripapa(out values);
            int[] varna = { 0, 1, 2, 3, 4, 7, 5, 8, 9, 6 }, yoni = { 0, 1, 3, 9, 2, 4, 5, 6, 7, 8 };
            int moon = set.Nakshatra[2];
            for (int generation = 0; generation < 3; generation++)
            {
                for (int month = 0; month < 12; month++)
                {
                    int step = 12 * generation + month;
                    // Varna runs in a cycle of 9 from the Moon's nakshatra less 3, yoni from it
                    // less 8, one step a month over 3 generations of 12. Varna fills 100 + 36g to
                    // 111 + 36g and yoni 124 + 36g to 135 + 36g, so the blocks interleave without
                    // overlap; 0 to 99 stay zero.
                    Assert.Equal(varna[(int)Astronomy.yw(moon - 3 + step, 9.0) + 1], values[100 + 36 * generation + month]);
                    Assert.Equal(yoni[(int)Astronomy.yw(moon - 8 + step, 9.0) + 1], values[124 + 36 * generation + month]);
                }
            }
            Assert.All(values.Take(100), v => Assert.Equal(0, v));
        }

        [Fact]
        public void ShannadiChakraCountsTheStarsFromTheMoon()
        {
            SetClass set = Host.Birth();
            int[] stars;
            new Astrology().CallShannadiChakra(out stars);
            int[] counts = { 1, 10, 16, 25, 23, 18 };
            // stars are 0-based nakshatras counted from the Moon's own. From Ashwini (1), the 10th
            // star is 9.
            for (int i = 0; i < 6; i++) Assert.Equal((set.Nakshatra[2] - 1 + counts[i] - 1) % 27, stars[i]);
        }

        //The sidereal ascendant at a part of the day of the chart (born on a Thursday by day)
        private static double AscendantAtPartOfTheDay(double part)
        {
            Astronomy astronomy = new Astronomy();
            double sunrise = astronomy.SunRise(GlobalFunction.ActiveSet.DayNum);
            // part 0 is sunrise and part 1 is sunset, so this fits only births by day.
            return astronomy.CalcAscendant(sunrise + (astronomy.SunSet(GlobalFunction.ActiveSet.DayNum) - sunrise) * part);
        }

        [Fact]
        public void MandiRisesAtTheTenthGhatiOfAThursday()
        {
            Host.Birth();
            double degree;
            byte rasi;
            new Astrology().CallMandi(out degree, out rasi);
            // CallMandi returns a 1-based sign; CallGulika returns a 0-based one.
            Assert.True(Host.Distance((rasi - 1) * 30 + degree, AscendantAtPartOfTheDay(10.0 / 30)) < 0.05);
        }

        [Fact]
        public void GulikaRisesAtTheEndOfSaturnsEighthOfAThursday()
        {
            Host.Birth();
            double degree;
            byte rasi;
            new Astrology().CallGulika(out degree, out rasi);
            // Thursday's eighths run from Jupiter: Jupiter, Venus, Saturn. Saturn's part therefore
            // ends at 3/8.
            Assert.True(Host.Distance(rasi * 30 + degree, AscendantAtPartOfTheDay(3.0 / 8)) < 0.05);
        }

        //New York (40°43'N 74°W, zone 75°W), 10/06/2001. Sunrise and sunset (upper limb, refraction) worked by the
        //almanac rule: 9 June 19:26:12, 10 June 04:24:25 and 19:26:44 EST; the Lahiri ascendants from the Swiss Ephemeris.
        //Gulika rises at the end of Saturn's part, Mandi at 26, 22, ... 2 thirtieths of the day from Sunday, and by
        //night as on the day of the 5th lord. At 14:00, Sunday by day: Mandi at 26/30 (17:26:25), Gulika at 7/8 (17:33:56).
        //At 03:40, still Saturday night: the parts from Wednesday's lord, Mandi at 14/30 (23:37:22), Gulika at 4/8 (23:55:18).
        //The code takes the night as 24 h less the civil day's daylight, within a minute: 0.3° allowed.
        [Theory]
        [InlineData("14:00:00", 212.73, 214.22)]
        [InlineData("03:40:00", 308.98, 316.33)]
        public void MandiAndGulikaWestOfGreenwichAndBeforeSunrise(string time, double mandi, double gulika)
        {
            Host.Birth("10/06/2001", time, "40:43:00N", "74:00:00W", "75:00:00W");
            double degree;
            byte rasi;
            new Astrology().CallMandi(out degree, out rasi);
            Assert.True(Host.Distance((rasi - 1) * 30 + degree, mandi) < 0.3);
            new Astrology().CallGulika(out degree, out rasi);
            Assert.True(Host.Distance(rasi * 30 + degree, gulika) < 0.3);
        }

        [Theory]
        [InlineData(1, 3, 100.0, 3, 100.0, 280.0, 0)] //Aries; Mars (lord of the 1st and 8th) in Cancer; Moon in Capricorn: long
        [InlineData(5, 1, 15.0, 5, 255.0, 45.0, 1)]   //Leo; Sun in Aries, Jupiter (lord of the 8th, Pisces) in Sagittarius; Moon in Taurus: short
        [InlineData(1, 3, 45.0, 3, 45.0, 195.0, 0)]   //Aries; Mars in Taurus; Moon in the 7th: the lagna and Moon pair decides
        public void JaiminiLongevityFromThePairsOfSigns(int lagna, int lagnaLord, double lagnaLordDegree, int eighthLord, double eighthLordDegree, double moonDegree, int expected)
        {
            SetClass set = Host.Birth();
            Place(set, 0, (lagna - 1) * 30 + 15.0);
            Place(set, lagnaLord, lagnaLordDegree);
            Place(set, eighthLord, eighthLordDegree);
            Place(set, 2, moonDegree);
            int[] nature, signs;
            int longevity;
            new Astrology().CalcJaimini(out nature, out signs, out longevity);
            // signs is 0-based, so 100 degrees gives 3.
            Assert.Equal((int)(eighthLordDegree / 30), signs[1]);
            Assert.Equal(expected, longevity);
        }

        [Theory]
        [InlineData(1, 10.0, 3, 19.0)]  //the Sun at its deep exaltation, 10 Aries: all its 19 years
        [InlineData(7, 200.0, 5, 50.0)] //Nisargayu: Saturn exalted at 20 Libra, its 50 years
        public void PindayuOfAPlanetFollowsItsDistanceFromExaltation(int planet, double degree, int set, double years)
        {
            Place(Host.Birth(), planet, degree);
            double total, afterLoss, lagna;
            double[] share;
            new Astrology().CalcPindayu(out total, out afterLoss, out lagna, set, out share);
            // share is indexed by planet - 1.
            Assert.Equal(years, share[planet - 1], 9);
        }

        [Theory]
        [InlineData(11, 5)] //the Sun in Leo, the 7th from Aquarius
        [InlineData(6, 12)] //the Sun in Pisces, the 7th from Virgo
        public void AMaleficInTheSeventhLosesASixthOfItsPindayu(int lagna, int sunSign)
        {
            SetClass set = Host.Birth();
            Place(set, 0, (lagna - 1) * 30 + 15.0);
            Place(set, 1, (sunSign - 1) * 30 + 15.0);
            for (int planet = 2; planet <= 7; planet++) //in the houses 2 to 6, retrograde and not combust: no loss
            {
                // planet % 5 gives 2, 3, 4, 0, 1, 2 for planets 2 to 7. (lagna + k) % 12 as a
                // 0-based sign is house k + 2, so houses 2 to 6. Retro 1 and combust 0 keep every
                // other loss out.
                Place(set, planet, (lagna + planet % 5) % 12 * 30 + 15.0);
                set.Retro[planet] = 1;
                set.Combust[planet] = 0;
            }
            double total, afterLoss, lagnaYears;
            double[] share;
            new Astrology().CalcPindayu(out total, out afterLoss, out lagnaYears, 3, out share);
            Assert.Equal(share[0] / 6, total - afterLoss, 9);
        }

        [Theory]
        [InlineData(12, 0)] //Saturn in the Pisces lagna
        [InlineData(4, 12)] //in the Cancer lagna, with Jupiter in Pisces, the 9th: half the loss
        public void AMaleficInTheLagnaTakesTheRisenPartOfTheSignFromThePindayu(int lagna, int jupiterSign)
        {
            SetClass set = Host.Birth();
            Place(set, 0, (lagna - 1) * 30 + 15.0);
            for (int planet = 1; planet <= 7; planet++) //Saturn in the lagna, the others in the houses 2 to 6
            {
                // Saturn (7) takes offset 0, the lagna itself. The others land in houses 2 to 6.
                Place(set, planet, (lagna - 1 + (planet == 7 ? 0 : planet % 5 + 1)) % 12 * 30 + 15.0);
                set.Retro[planet] = 1;
                set.Combust[planet] = 0;
            }
            if (jupiterSign > 0) Place(set, 5, (jupiterSign - 1) * 30 + 15.0);
            double total, afterLoss, lagnaYears;
            double[] share;
            new Astrology().CalcPindayu(out total, out afterLoss, out lagnaYears, 3, out share);
            double beforeLagna = jupiterSign > 0 ? total - share[4] / 8 : total; //a benefic in the 9th loses an eighth
            // The lagna sits at 15 degrees of its sign, so the loss is 15/360 of the years, halved
            // with Jupiter in the 9th.
            Assert.Equal(beforeLagna - beforeLagna * 15 / 360 / (jupiterSign > 0 ? 2 : 1), afterLoss, 9);
        }

        [Fact]
        public void AnshayuGivesAYearForEachNavamsaPassed()
        {
            // 100 / 3.333 = 30 navamsas; taking out two rounds of 12 leaves 6.
            Place(Host.Birth(), 1, 100.0); //10 Cancer: 30 navamsas from 0 Aries, 6 after taking out 24
            double total, afterLoss, afterGain;
            double[] years;
            new Astrology().CalcAnshayu(out total, out afterLoss, out afterGain, out years);
            Assert.Equal(6.0, years[1], 9);
            Assert.Equal(years.Sum(), total, 9);
        }

        [Fact]
        public void GandmoolGivesTheMoonsNakshatraAndPada()
        {
            // 358 × 3 / 40 = 26.85, so nakshatra 26 counted from 0. It is 11.33 degrees into that
            // nakshatra, and 11.33 / 3.333 falls in pada 4.
            Place(Host.Birth(), 2, 358.0); //28 Pisces: Revati, its fourth pada
            byte pada, nakshatra;
            new Astrology().CalcGandmool(out pada, out nakshatra);
            Assert.Equal(4, pada);
            Assert.Equal(26, nakshatra);
        }

        [Theory]
        [InlineData("10:30:00", 4)] //Thursday
        [InlineData("04:30:00", 3)] //before sunrise: still Wednesday
        public void LongevitySummary(string time, int weekday)
        {
            SetClass set = Host.Birth("15/08/1985", time);
            Astrology astrology = new Astrology();
            double[] summary;
            astrology.CalcLongivitySummary(out summary);
            // The weekday counts from Sunday as 0. Before sunrise, the day is still the previous
            // one.
            Assert.Equal(weekday, summary[0]);
            Assert.Equal(set.Rasi[2] - 1, summary[1]);
            // Kendra signs are 1-based: a Virgo lagna gives 6 + 9 + 12 + 3 = 30, so 90. The lagna
            // sign is taken off when Saturn (7) is in it.
            int kendraSigns = new[] { 1, 4, 7, 10 }.Sum(h => (set.Rasi[0] + h - 2) % 12 + 1);
            Assert.Equal(3 * kendraSigns - (set.Rasi[7] == set.Rasi[0] ? set.Rasi[0] : 0), summary[3]);
            int[] nature, signs;
            int longevity;
            astrology.CalcJaimini(out nature, out signs, out longevity);
            Assert.Equal(longevity, summary[6]);
            double total, afterLoss, lagna;
            double[] share;
            astrology.CalcPindayu(out total, out afterLoss, out lagna, 3, out share);
            // summary[6] must match CalcJaimini, and summary[7] the Pindayu after loss plus the
            // lagna years.
            Assert.Equal(afterLoss + lagna, summary[7], 9);
        }
    }
}
