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

        [Theory]
        [InlineData(1, -2636.0, 199.906056, 2.0 / 3600)] //Meeus, Astronomical Algorithms, example 25.b: Sun 1992-10-13 0h TD, 199°54'21.8"
        [InlineData(2, -2820.0, 133.167265, 0.01)]       //Meeus, example 47.a: Moon 1992-04-12 0h TD
        public void SunAndMoonAtMeeusExamples(byte planet, double dayNumTD, double longitude, double tolerance)
        {
            Host.Birth();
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
            double dayan = astronomy.GetAyanamsa(0.5) + astronomy.GetNutation(0.5);
            Assert.True(Host.Distance(100.1764, astronomy.CalcAscendant(0.5) + dayan) < 0.01);
            Assert.True(Host.Distance(122.8065, GlobalFunction.ActiveSet.Cusp[2] + dayan) < 0.01);
            Assert.True(Host.Distance(32.0909, GlobalFunction.ActiveSet.Cusp[11] + dayan) < 0.01);
        }

        [Fact]
        public void LahiriAyanamsaAtJ2000()
        {
            //Mean Lahiri 23.85707 (Swiss Ephemeris); with nutation 23°51'11" (Indian Astronomical Ephemeris)
            Host.Birth();
            Astronomy astronomy = new Astronomy();
            Assert.Equal(23.85707, astronomy.GetAyanamsa(0.0), 1.0 / 3600);
            Assert.Equal(23.0 + 51.0 / 60 + 11.0 / 3600, astronomy.GetAyanamsa(0.0) + astronomy.GetNutation(0.0), 1.0 / 3600);
        }

        [Fact]
        public void InitialiseFillsTheChartAsSetAstroDataDoes()
        {
            SetClass chart = Host.Birth();
            SetClass set = Host.Birth();
            new Astronomy().Initialise(set.DOB, set.TOB, set.Latitude, set.Longitude, set.Zone, 0.0, 'L', false);
            Assert.Equal(chart.Dayan, set.Dayan, 9);
            for (int planet = 1; planet <= 9; planet++)
                Assert.True(Host.Distance(chart.PlanetDegree[planet], set.PlanetDegree[planet]) < 1e-6);
            Assert.Equal(chart.Retro, set.Retro);
        }
    }
}
