using System;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    public class EphemerisTests
    {
        //Apparent tropical longitude through the chart's own methods: sidereal degree plus ayanamsa and nutation
        private static double Tropical(Astronomy astronomy, byte planet, double dayNum)
        {
            return Astronomy.yw(astronomy.CalcDegree(planet, dayNum) + astronomy.GetAyanamsa(dayNum) + astronomy.GetNutation(dayNum), 360.0);
        }

        /// <summary>
        /// Tolerances are degrees: 2.0 / 3600 is two arcseconds for the Sun, and 0.01 (36") for the
        /// Moon.
        /// </summary>
        [Theory]
        [InlineData(1, -2636.0, 199.906056, 2.0 / 3600)] //Meeus, Astronomical Algorithms, example 25.b: Sun 1992-10-13 0h TD, 199°54'21.8"
        [InlineData(2, -2820.0, 133.167265, 0.01)]       //Meeus, example 47.a: Moon 1992-04-12 0h TD
        public void SunAndMoonAtMeeusExamples(byte planet, double dayNumTD, double longitude, double tolerance)
        {
            // Birth resets the shared GlobalFunction options and ActiveSet, so no earlier test's
            // settings carry over.
            Host.Birth();
            // The day numbers are TD and the chart takes UT, so delta T comes off: 59 / 86400 =
            // 0.000683 day.
            double dayNum = dayNumTD - 59.0 / 86400.0; //delta T in 1992, 59 s
            Assert.True(Host.Distance(longitude, Tropical(new Astronomy(), planet, dayNum)) < tolerance);
        }

        [Fact]
        public void MercuryTurnsRetrogradeAtItsStation()
        {
            //Mercury stationed retrograde on 2023-12-13 (about 07:09 UT)
            Host.Birth();
            Astronomy astronomy = new Astronomy();
            double[] values = new double[4];
            // values[3] is read as the daily speed: positive a day before the station, negative a
            // day after.
            astronomy.CalcDegreeWithSpeed(4, 8746.5, ref values);
            Assert.True(values[3] > 0);
            astronomy.CalcDegreeWithSpeed(4, 8748.5, ref values);
            Assert.True(values[3] < 0);
        }

        [Fact]
        public void AscendantAndPlacidusCuspsForDelhi()
        {
            //Swiss Ephemeris, Placidus, 28N36 77E12, 2000-01-01 12:00 UT: Asc 100.1764, cusp 2 122.8065, cusp 11 32.0909
            Host.Birth();
            Astronomy astronomy = new Astronomy();
            astronomy.InitialiseEphemerisSettings();
            // The expected values are tropical and the chart's are sidereal, so ayanamsa and
            // nutation of the same day 0.5 are added back.
            double dayan = astronomy.GetAyanamsa(0.5) + astronomy.GetNutation(0.5);
            Assert.True(Host.Distance(100.1764, astronomy.CalcAscendant(0.5) + dayan) < 0.01);
            // CalcAscendant(0.5) has just refilled ActiveSet.Cusp for day 0.5. The cusps of the
            // Birth chart would not match these values.
            Assert.True(Host.Distance(122.8065, GlobalFunction.ActiveSet.Cusp[2] + dayan) < 0.01);
            Assert.True(Host.Distance(32.0909, GlobalFunction.ActiveSet.Cusp[11] + dayan) < 0.01);
        }

        [Fact]
        public void LahiriAyanamsaAtJ2000()
        {
            //Mean Lahiri 23.85707 (Swiss Ephemeris); with nutation 23°51'11" (Indian Astronomical Ephemeris)
            Host.Birth();
            Astronomy astronomy = new Astronomy();
            // GetAyanamsa alone is the mean value. 23°51'11" is 23.85306, so the nutation term
            // here is about -0.0040°, some -14".
            Assert.Equal(23.85707, astronomy.GetAyanamsa(0.0), 1.0 / 3600);
            Assert.Equal(23.0 + 51.0 / 60 + 11.0 / 3600, astronomy.GetAyanamsa(0.0) + astronomy.GetNutation(0.0), 1.0 / 3600);
        }

        [Theory]
        [InlineData("25/12/1921", "10:30:00", "13:05:00N", "80:17:00E", "82:30:00E")] //Chennai
        [InlineData("07/03/1978", "23:45:00", "22:54:00S", "43:12:00W", "45:00:00W")] //Rio de Janeiro
        [InlineData("19/11/2088", "04:10:00", "40:43:00N", "74:00:00W", "75:00:00W")] //New York
        public void InitialiseFillsTheChartAsSetAstroDataDoes(string date, string time, string latitude, string longitude, string zone)
        {
            SetClass chart = Host.Birth(date, time, latitude, longitude, zone);
            // ActiveSet becomes a fresh Delhi chart, so what is compared below can only come from
            // Initialise's own arguments, not from what SetAstroData left in the first chart.
            SetClass set = Host.Birth(); //a New Delhi chart comes before
            new Astronomy().Initialise(chart.DOB, chart.TOB, chart.Latitude, chart.Longitude, chart.Zone, 0.0, 'L', false);
            Assert.Equal(chart.Dayan, set.Dayan, 9);
            // Index 0, the ascendant, is compared along with the planets.
            for (int planet = 0; planet <= 12; planet++)
                Assert.True(Host.Distance(chart.PlanetDegree[planet], set.PlanetDegree[planet]) < 1e-6);
            for (int house = 1; house <= 12; house++)
                Assert.True(Host.Distance(chart.Cusp[house], set.Cusp[house]) < 0.01);
            Assert.Equal(chart.Rasi, set.Rasi);
            Assert.Equal(chart.Nakshatra, set.Nakshatra);
            Assert.Equal(chart.NakshatraLord, set.NakshatraLord);
            Assert.Equal(chart.Retro, set.Retro);
        }

        [Fact]
        public void InitialiseKeepsTheCustomAyanamsasDegreesInTheCircle()
        {
            //the Lahiri ascendant is 359.84 degrees; Raman's ayanamsa is 1.45 degrees less, so the ascendant is in Aries
            SetClass chart = Host.Birth("15/08/1985", "21:52:00");
            GlobalFunction.OptAyanamsaIndex = 1;
            new Astronomy().Initialise(chart.DOB, chart.TOB, chart.Latitude, chart.Longitude, chart.Zone, 0.0, 'R', false);
            // 359.84 + 1.45 = 361.29 must come back into the circle as 1.29, hence the 1.2 to 1.4
            // range and Aries.
            Assert.InRange(chart.PlanetDegree[0], 1.2, 1.4);
            Assert.Equal(1, chart.Rasi[0]);
        }

        [Fact]
        public void ResearchDegreesAreOfTheAskedMomentAndLeaveTheChart()
        {
            Host.Birth();
            double[] degrees;
            byte[] rasi;
            // The moment is day 0.5 while ActiveSet holds the Birth chart. rasi counts from 1:
            // 76.3232 / 30 = 2.54 gives 3.
            new Astronomy().CallPlanetDegreeCalcForResearch(0.5, out degrees, out rasi);
            //Swiss Ephemeris, Lahiri, 28N36 77E12, 2000-01-01 12:00 UT: Asc 76.3232, Sun 256.5157, Moon 199.4706
            Assert.True(Host.Distance(76.3232, degrees[0]) < 0.01);
            Assert.True(Host.Distance(256.5157, degrees[1]) < 0.01);
            Assert.True(Host.Distance(199.4706, degrees[2]) < 0.01);
            Assert.Equal(new byte[] { 3, 9, 7 }, new[] { rasi[0], rasi[1], rasi[2] });
            //the chart's MC stays the birth's: Swiss Ephemeris, Lahiri, Placidus, 1985-08-15 05:00 UT: MC 90.2179, in Cancer
            double mc;
            byte mcRasi, nakshatra, rasiLord, nakshatraLord, subLord;
            // Called after the research degrees, so a research call that wrote into the chart
            // would show here.
            new House_KP().CallMidHeavenDegreesCalc(out mc, out mcRasi, out nakshatra, out rasiLord, out nakshatraLord, out subLord);
            // mcRasi counts from 0 (Cancer is 3), and mc is the degree within that sign: 90.2179 -
            // 90 = 0.2179. That is why a plain Math.Abs is enough here.
            Assert.Equal(3, mcRasi);
            Assert.True(Math.Abs(0.2179 - mc) < 0.01);
        }
    }
}
