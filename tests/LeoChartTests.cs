using System;
using System.Linq;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    //LeoChart.ShowChart: [0] the ascendant sign, [1..12] the planets' signs (or bindus), 1-based.
    //Host's birth (New Delhi, 15/08/1985 10:30 IST): Virgo rising; Sun, Moon, Mars and Mercury in Cancer.
    public class LeoChartTests
    {
        private static byte[] Show(byte chartNo)
        {
            byte[] chart, bhava, cusp;
            new LeoChart().ShowChart(chartNo, out chart, out bhava, out cusp);
            return chart;
        }

        private static int Sign(double degree)
        {
            // Signs count from 1, as Rasi does.
            return (int)(Astronomy.yw(degree, 360.0) / 30) + 1;
        }

        [Theory]
        [InlineData(0, 0)]  //the birth chart
        [InlineData(63, 1)] //Sun lagna
        [InlineData(64, 2)] //Moon lagna
        public void BirthChartWithTheLagnaOfAPoint(byte chartNo, int point)
        {
            SetClass set = Host.Birth();
            byte[] chart = Show(chartNo);
            // Only slot 0 changes with the point: 0 for the lagna, 1 for the Sun, 2 for the Moon.
            // The planets keep their signs.
            Assert.Equal(set.Rasi[point], chart[0]);
            Assert.Equal(set.Rasi.Skip(1), chart.Skip(1));
        }

        [Fact]
        public void JaiminiEditionTakesTheLagnaFromTheKPNumber()
        {
            SetClass set = Host.Birth();
            GlobalFunction.gPackageType = clsdb.PackageType.Jaimini;
            set.KPNo = 4; //KP number 4 (Ashwini, the Moon's sub) begins at 3 deg 40 min Aries, in the second navamsa
            new Astronomy().SetAstroData();
            // The cast ascendant stays Virgo; only the shown charts take the lagna from KPNo.
            Assert.Equal(6, set.Rasi[0]);
            Assert.Equal(1, Show(0)[0]);
            // 3°40' is past 3°20', one ninth of a sign, so the lagna takes the second navamsa,
            // Taurus.
            Assert.Equal(2, Show(9)[0]);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(82)] //after the Sudarshan chart, whose upagrahas are cast at other moments than the birth
        public void ChalitPutsEachPlanetInTheBhavaThatHoldsIt(byte shownBefore)
        {
            SetClass set = Host.Birth();
            // Whatever the earlier chart leaves behind must not reach the Chalit chart.
            Show(shownBefore);
            byte[] chart, bhava, cusp;
            new LeoChart().ShowChart(61, out chart, out bhava, out cusp);
            double[] middle, start;
            byte[] startSign, middleSign;
            new House_KP().CallChalitDegreesCalc(out middle, out start, out startSign, out middleSign);
            // startSign counts from 0 here: startSign 3 with start 10 gives 100 degrees.
            double[] bhavaStart = Enumerable.Range(0, 13).Select(h => startSign[h] * 30 + start[h]).ToArray();
            Assert.Equal(set.Rasi[0], chart[0]);
            // For chart 61, the bhava output equals the chart itself.
            Assert.Equal(chart, bhava);
            for (int planet = 1; planet <= 12; planet++)
            {
                // A planet is in bhava h when it lies less far past h's start than the next
                // bhava's start does. h % 12 + 1 takes 12 round to 1. Single demands exactly one
                // match.
                int house = Enumerable.Range(1, 12).Single(h => Astronomy.yw(set.PlanetDegree[planet] - bhavaStart[h], 360.0) < Astronomy.yw(bhavaStart[h % 12 + 1] - bhavaStart[h], 360.0));
                // House 1 shows the lagna's sign. Example: lagna 6, house 8: (6 + 8 - 2) % 12 + 1
                // = 1.
                Assert.Equal((set.Rasi[0] + house - 2) % 12 + 1, chart[planet]);
            }
        }

        [Fact]
        public void BirthChartHandsOutTheCuspSigns()
        {
            SetClass set = Host.Birth();
            byte[] chart, bhava, cusp;
            new LeoChart().ShowChart(65, out chart, out bhava, out cusp);
            for (int house = 1; house <= 12; house++)
                Assert.Equal(Sign(set.Cusp[house]), cusp[house]);
        }

        [Fact]
        public void KPChartCountsTheCuspsFromTheFirstCuspsSign()
        {
            SetClass set = Host.Birth();
            byte[] chart, bhava, cusp;
            VarshPhal varsh = null;
            new LeoChart().ShowChart(62, out chart, out bhava, out cusp, ref varsh);
            // The KP chart rises in the first cusp's sign, not in Rasi[0].
            int first = Sign(set.Cusp[1]);
            Assert.Equal(first, chart[0]);
            for (int house = 1; house <= 12; house++)
                Assert.Equal(Sign(set.Cusp[house]), cusp[house]);
            for (int planet = 1; planet <= 12; planet++)
            {
                // This is the same membership test as the Chalit one, on the cusps themselves.
                int house = Enumerable.Range(1, 12).Single(h => Astronomy.yw(set.PlanetDegree[planet] - set.Cusp[h], 360.0) < Astronomy.yw(set.Cusp[h % 12 + 1] - set.Cusp[h], 360.0));
                Assert.Equal((first + house - 2) % 12 + 1, chart[planet]);
            }
        }

        [Theory]
        [InlineData(2, 10.0, 5)]    //hora: the first half of an odd sign is the Sun's Leo
        [InlineData(2, 40.0, 4)]    //the first half of an even sign is the Moon's Cancer
        [InlineData(3, 55.0, 10)]   //drekkana: 25 Taurus, the third, is the ninth sign from it
        [InlineData(9, 131.0, 4)]   //navamsa: 11 Leo, the fourth navamsa from Aries
        [InlineData(10, 35.0, 11)]  //dasamsa: an even sign counts from its ninth, 5 Taurus the second part
        [InlineData(17, 80.0, 3)]   //trimsamsa: 20 Gemini, odd, 18-25 deg is Mercury's
        [InlineData(17, 33.0, 2)]   //3 Taurus, even, 0-5 deg is Venus's
        [InlineData(20, 10.25, 9)]  //shashtiamsa: the 21st part counts from the sign itself
        public void DivisionalChartSignOfAKnownDegree(byte chartNo, double degree, int expected)
        {
            SetClass set = Host.Birth();
            for (int point = 0; point <= 12; point++)
            {
                // Every point gets the same degree, lagna included, so every entry must show the
                // expected sign. Rasi is kept matching the degree.
                set.PlanetDegree[point] = degree;
                set.Rasi[point] = (byte)Sign(degree);
            }
            Assert.All(Show(chartNo), sign => Assert.Equal(expected, sign));
        }

        [Fact]
        public void LalKitabChartsCountHousesFromTheLagnaAndTheMoon()
        {
            SetClass set = Host.Birth();
            GlobalFunction.LKVarshYear = 1985; //the first year: house h goes to the h-th entry of the table's first row
            byte[] firstYear = { 0, 1, 9, 10, 3, 5, 2, 11, 7, 6, 12, 4, 8 };
            byte[] natal = Show(31), fromMoon = Show(32), varsh = Show(33), varshFromMoon = Show(34);
            for (int planet = 1; planet <= 9; planet++)
            {
                // Houses are counted from the lagna sign: a planet in 4 with lagna 6 gives (4 - 6
                // + 12) % 12 + 1 = 11.
                Assert.Equal((set.Rasi[planet] - set.Rasi[0] + 12) % 12 + 1, natal[planet]);
                Assert.Equal((set.Rasi[planet] - set.Rasi[2] + 12) % 12 + 1, fromMoon[planet]);
                // firstYear is indexed by natal house: house 1 stays 1, and house 2 goes to 9.
                Assert.Equal(firstYear[natal[planet]], varsh[planet]);
                Assert.Equal((varsh[planet] - varsh[2] + 12) % 12 + 1, varshFromMoon[planet]);
            }
            // The lagna is in house 1 of the natal chart, and the Moon in house 1 of each chart
            // counted from it.
            Assert.Equal(new byte[] { 1, 1, 1, 1 }, new[] { natal[0], fromMoon[0], fromMoon[2], varshFromMoon[2] });
        }

        [Fact]
        public void BhriguBinduChartCountsFromEachHousesLordAsFarAsTheLordIsFromTheHouse()
        {
            SetClass set = Host.Birth();
            byte[] lords = { 0, 3, 6, 4, 2, 1, 4, 6, 3, 5, 7, 7, 5 };
            byte[] chart = Show(81);
            Assert.Equal(set.Rasi[0], chart[0]);
            for (int house = 1; house <= 12; house++)
            {
                int sign = (set.Rasi[0] + house - 2) % 12 + 1, lordSign = set.Rasi[lords[sign]];
                // The lord stands lordSign - sign signs from the house, and the same count is
                // taken again from the lord. The +24 keeps the sum positive. Example: sign 6, lord
                // in 4: (8 - 6 + 23) % 12 + 1 = 2.
                Assert.Equal((2 * lordSign - sign + 24 - 1) % 12 + 1, chart[house]);
            }
        }

        [Fact]
        public void SudarshanChartHoldsTheSunBasedUpagrahas()
        {
            SetClass set = Host.Birth();
            byte[] chart = Show(82);
            // Dhuma is the Sun plus 133°20'; the other upagrahas follow from it.
            double sun = set.PlanetDegree[1], dhuma = sun + 133 + 1 / 3.0;
            Assert.Equal(set.Rasi[0], chart[0]);
            Assert.Equal(Sign(dhuma), chart[6]);
            Assert.Equal(Sign(-dhuma), chart[7]);           //Vyatipata
            Assert.Equal(Sign(180 - dhuma), chart[8]);      //Parivesha
            Assert.Equal(Sign(dhuma - 180), chart[9]);      //Indrachapa
            Assert.Equal(Sign(sun - 30), chart[10]);        //Upaketu
            // Slot 12 holds no upagraha and shows 0.
            Assert.Equal(0, chart[12]);
        }

        [Theory]
        [InlineData(70, 337)] //Sarvashtakavarga without the lagna
        [InlineData(71, 48)]  //the Sun's bindus
        public void AshtakavargaChartsHoldTheBindusOfEachSign(byte chartNo, int total)
        {
            SetClass set = Host.Birth();
            // This is set after Birth, which makes a fresh SetClass.
            set.OptAshtakVarga = true;
            byte[] chart = Show(chartNo);
            Assert.Equal(set.Rasi[0], chart[0]);
            // Slot 0 holds the lagna, so the sum covers the twelve signs only.
            Assert.Equal(total, chart.Skip(1).Sum(b => b));
            // Both tables are read at index 8, entries 1 to 12 by sign.
            short[] bindus = chartNo == 70 ? set.SarvAshtak[8] : set.PPOS[chartNo - 70][8];
            Assert.Equal(bindus.Skip(1).Take(12).Select(b => (byte)b), chart.Skip(1));
        }

        [Fact]
        public void KPEditionShowsTheVarshphalCharts()
        {
            VarshPhal varsh;
            SetClass set = YogasVarshPhalAstrologyTests.Varsh(2020, 3, out varsh);
            GlobalFunction.gPackageType = clsdb.PackageType.KP;
            byte[] chart, bhava, cusp;
            new LeoChart().ShowChart(1, out chart, out bhava, out cusp, ref varsh);
            Assert.Equal(set.Rasi[2], chart[0]); //the soli chart rises in the Moon's sign
            new LeoChart().ShowChart(9, out chart, out bhava, out cusp, ref varsh);
            for (int point = 0; point <= 10; point++)
                Assert.Equal((int)(set.PlanetDegree[point] * 9 / 30) % 12 + 1, chart[point]);
        }

        [Fact]
        public void MediniEditionShowsTheMundaneCharts()
        {
            SetClass set = Host.Birth("15/08/2024", "12:00:00");
            GlobalFunction.gPackageType = clsdb.PackageType.Medini;
            // Showing chart 4 moves the active chart itself: DOB and Rasi afterwards are those of
            // the new moon.
            byte[] chart = Show(4); //the new moon before Mesha sankranti: the solar eclipse of 8 April 2024
            Assert.Equal("08/04/2024", set.DOB.DateToStr());
            Assert.Equal(set.Rasi, chart);
            // At a new moon the Sun and Moon share a sign, here 12.
            Assert.Equal(new byte[] { 12, 12 }, new[] { chart[1], chart[2] });
        }

        [Fact]
        public void ChartNumberNotShownGivesNoChart()
        {
            Host.Birth();
            byte[] chart, bhava, cusp;
            VarshPhal varsh = null;
            // Both overloads give no chart for an unknown number.
            new LeoChart().ShowChart(50, out chart, out bhava, out cusp);
            Assert.Null(chart);
            new LeoChart().ShowChart(50, out chart, out bhava, out cusp, ref varsh);
            Assert.Null(chart);
        }
    }
}
