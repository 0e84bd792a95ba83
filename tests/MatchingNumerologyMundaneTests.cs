using System;
using System.Data;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    public class MatchingNumerologyMundaneTests
    {
        private static double Day(string date, string time)
        {
            DtType d = new DtType();
            d.StrToDtType(date);
            TmType t = new TmType();
            t.StrToTmType(time);
            return new Astronomy().Days(d, t);
        }

        //Male chart as GlobalFunction.MaleSet (= ActiveSet), female as FemaleSet, both in New Delhi
        private static Matrimony Pair(string maleDate, string maleTime, string femaleDate, string femaleTime)
        {
            SetClass female = Host.Birth(femaleDate, femaleTime);
            Host.Birth(maleDate, maleTime);
            GlobalFunction.FemaleSet = female;
            return new Matrimony();
        }

        #region Numerology
        [Fact]
        public void FillNumerologyGivesChaldeanNumbers()
        {
            short radical, lucky, naamank, total, best, worst, toRadical, toLucky;
            ushort[] years;
            short[] ages;
            string digits, good, bad;
            DtType dob = Host.Birth().DOB;
            new Numerology().FillNumerology(dob, "John Smith", out radical, out lucky, out naamank, out years, out ages, out total, out digits, out best, out worst, out good, out bad, out toRadical, out toLucky);
            Assert.Equal(new short[] { 6, 1, 8, 35 }, new[] { radical, lucky, naamank, total }); //1+5; 1+5+0+8+1+9+8+5 = 37; J1 O7 H5 N5 S3 M4 I1 T4 H5 = 35
            Assert.Equal("1755 34145", digits);
            Assert.Equal(4, toRadical); //6 is an enemy of 8
            Assert.Equal(2, toLucky);   //1 is a friend of 8
            for (int i = 0; i < 8; i++)
            {
                Assert.Equal(6, (years[i] - 1) % 9 + 1); //the good years reduce to the radical number
                Assert.Equal(years[i] - 1985, ages[i]);
            }
            Assert.Equal(1995, years[0]); //the first from the age of 9: 1985 + 10, 1 + 9 + 9 + 5 = 24 -> 6
            //scores: radical 6 +2, lucky 1 +1.5, each friend of 6 (3, 9) or of 1 (4, 8) +1, each enemy of 6 (1, 8) or of 1 (5, 6) -2:
            //5 -2, 8 -1, 1 -0.5, 2 6 7 0, 3 4 9 +1, ties in their order; the best and worst, then those between above and below 0
            Assert.Equal(new object[] { 9, 5, "3,4", "8,1" }, new object[] { (int)best, (int)worst, good, bad });
        }

        [Fact]
        public void LifeGraphTakesEachYearsOwnNumber()
        {
            Host.Birth();
            int[] points;
            new Numerology().GraphNumerologyLife(out points);
            //age 6 (1990): day 6, total 2008 -> 1, year 1985 -> 5, 1990 -> 1, age column 5:
            //(2 + 2 + (1 + 3) / 2 + (2 + 0 + (1 + 1)) / 2) * 100 / 18 + 15 = 59
            Assert.Equal(59, points[6]);
        }

        [Fact]
        public void NumerologyPredictionsComeFromTheirTables()
        {
            Host.Birth().Name = "John Smith";
            Numerology numerology = new Numerology();
            numerology.CallNumerologyPrediction(3, 1);
            Assert.StartsWith("Radical 6 with lucky 1", GlobalFunction.gPredictionText);
            numerology.CallNumNamePrediction(1, 6, 1, 35, 1);
            Assert.StartsWith("A name totalling 35", GlobalFunction.gPredictionText);
            numerology.CallNumRemediesPrediction(2, 6, 1);
            Assert.StartsWith("For radical 6", GlobalFunction.gPredictionText);
        }

        [Theory]
        [InlineData(0, "Born on day 29 ")]
        [InlineData(1, "A name totalling 26 ")]
        [InlineData(2, "Lucky number 7 ")]
        [InlineData(3, "Radical 2 with lucky 7:")]
        [InlineData(4, "The name number is neutral to the radical and neutral to the lucky number")]
        public void NumerologyReadingsOfAnotherBirthAndName(byte subject, string reading)
        {
            //29/02/1992: radical 2 + 9 = 11 -> 2, lucky 2 + 9 + 0 + 2 + 1 + 9 + 9 + 2 = 34 -> 7; Meera Nair: M4 E5 E5 R2 A1 N5 A1 I1 R2 = 26 -> 8,
            //whose friends are 1 and 4 and enemies 3 and 6
            Host.Birth("29/02/1992", "06:00:00").Name = "Meera Nair";
            GlobalFunction.gPredictionText = string.Empty;
            new Numerology().CallNumerologyPrediction(subject, 1);
            Assert.StartsWith(reading, GlobalFunction.gPredictionText);
        }
        #endregion

        #region Mundane
        [Fact]
        public void SunEntriesOfSamvat2081()
        {
            Host.Birth("15/08/2024", "12:00:00");
            DataTable table;
            new Mundane().CallGetSunDeg(out table, 1);
            Assert.Equal("2081", table.Rows[0]["Value"]); //Vikram Samvat 2081 began in April 2024
            Assert.Equal(51, table.Rows[1]["Number"]);    //(2081 + 9) mod 60 + 1
            //new moon: the total solar eclipse of 8 April 2024, 18:21 UT
            Assert.Equal(Day("08/04/2024", "23:51:00"), (double)table.Rows[3]["DayNumber"], 0.002);
            //Mesha sankranti 13 April 2024, 21:04 IST (Swiss Ephemeris, Lahiri; Drik Panchang, whose Lahiri is some 25" more, 21:15)
            Assert.Equal(Day("13/04/2024", "21:04:00"), (double)table.Rows[4]["DayNumber"], 1.0 / 1440);
            Assert.Equal("6", table.Rows[4]["Value"]); //a Saturday
            double[] longitudes = { 0, 90, 240, 66.6666667, 180, 270, 330, 150, 120 };
            Astronomy astronomy = new Astronomy();
            for (int item = 2; item <= 10; item++)
                Assert.True(Host.Distance(astronomy.CalcDegree(1, (double)table.Rows[item + 2]["DayNumber"]), longitudes[item - 2]) < 0.001);
        }

        [Fact]
        public void StambhaIsTheShareOfPratipadaInTheStar()
        {
            Host.Birth("15/08/2024", "12:00:00");
            Mundane mundane = new Mundane();
            DataTable stambha, entries;
            mundane.CalcStambh(out stambha, 1);
            mundane.CallGetSunDeg(out entries, 1);
            Assert.Equal(4, stambha.Rows.Count);
            foreach (DataRow row in stambha.Rows)
            {
                double percent = double.Parse((string)row["Value"]);
                Assert.Equal((percent < 34 ? 0 : percent < 61 ? 1 : 2).ToString(), row["Class"]);
            }
            //Chaitra: the share of the first tithi after the new moon that the Moon spends in Revati
            Astronomy astronomy = new Astronomy();
            int inTithi = 0, inRevati = 0;
            for (double d = (double)entries.Rows[3]["DayNumber"] + 0.0005; Astronomy.yw(astronomy.CalcDegree(2, d) - astronomy.CalcDegree(1, d), 360.0) < 12.0; d += 1 / 1440.0)
            {
                inTithi++;
                if (astronomy.CalcDegree(2, d) * 27 / 360 >= 26) inRevati++;
            }
            Assert.Equal(100.0 * inRevati / inTithi, double.Parse((string)stambha.Rows[0]["Value"]), 0.5);
            mundane.CallStambhaPrediction(int.Parse((string)stambha.Rows[0]["Class"]), 11, "StambhaPrediction", "Prediction", 1);
            Assert.StartsWith("The Chaitra pillar", GlobalFunction.gPredictionText);
        }

        [Theory]
        [InlineData("2001")] //years whose entry falls in three slots: the small hours
        [InlineData("2024")] //about midnight
        [InlineData("2002")] //the morning
        public void ArdraEntryTimeSlot(string year)
        {
            Host.Birth("15/08/" + year, "12:00:00");
            DataTable table;
            Mundane mundane = new Mundane();
            mundane.CallArdraEntry(out table, 1);
            double dayNumber = (double)table.Rows[0]["DayNumber"], hours = new Astronomy().TimeNum(dayNumber);
            Assert.True(Host.Distance(new Astronomy().CalcDegree(1, dayNumber), 66.6666667) < 0.001);
            TmType clock = new TmType();
            clock.StrToTmType((string)table.Rows[1]["Value"]);
            Assert.InRange(Math.Abs(hours - clock.StrToDec()) * 3600, 0.0, 1.0); //the clock of the day number, to the second
            //the slots: 1 from 05:00 to 08:00, 2 to 11:00, 3 to 16:00, 4 to 19:00, 5 to 22:00, 6 to 01:00, 7 to 05:00
            int slot = hours < 1 ? 6 : hours < 5 ? 7 : hours < 8 ? 1 : hours < 11 ? 2 : hours < 16 ? 3 : hours < 19 ? 4 : hours < 22 ? 5 : 6;
            Assert.Equal(slot, table.Rows[1]["Index"]);
            mundane.CallArdraEntryPrediction("ArdraTimeSlot", "Prediction", slot);
            Assert.StartsWith("Ardra entered", GlobalFunction.gPredictionText);
        }

        [Fact]
        public void RohiniAbodeAtMeshaSankranti()
        {
            Host.Birth("15/08/2024", "12:00:00");
            Mundane mundane = new Mundane();
            int nakshatra;
            mundane.CallRohiniwaas(out nakshatra);
            Assert.Equal(4, nakshatra); //five days after the 8 April new moon in Revati the Moon is in Mrigashira
            DataTable table;
            string result;
            mundane.CallRohiniChakra(out table, 1, out result);
            Assert.Equal("13/04/2024", table.Rows[0]["Value"]);
            //27 - 4 + 3 + 1 + 1 = 28, 28 mod 7 = 0: the fourth kind, abode 3
            Assert.Equal("3", table.Rows[3]["Value"]);
            Assert.Equal("1", table.Rows[4]["Value"]);
            Assert.StartsWith("Rohini dwells in the mountains", result);
        }

        [Fact]
        public void SamvatsarCloudAndSerpent()
        {
            Host.Birth("15/08/2024", "12:00:00");
            int samvat;
            new Mundane().CallSamvatsarCloudSnakePrediction(0, out samvat, 1);
            Assert.Equal(2081, samvat);
            Assert.StartsWith("The year's cloud gives scattered rain", GlobalFunction.gPredictionText); //1946 * 8 mod 9 + 1 = 8
            new Mundane().CallSamvatsarCloudSnakePrediction(1, out samvat, 1);
            Assert.StartsWith("The year's serpent favours farmers", GlobalFunction.gPredictionText); //(1946 + 2) mod 12 + 1 = 5
        }

        [Fact]
        public void NadiAndStarPredictionsOfTheChart()
        {
            //stars (0-based) Sun 8, Moon 7, Mars 8, Mercury 8, Jupiter 21, Venus 6, Saturn 15, Rahu 1, Ketu 14
            Host.Birth();
            Mundane mundane = new Mundane();
            mundane.CallTrinadiPrediction(1); //Sun and Jupiter both in the third nadi: state 5
            Assert.StartsWith("Sun and Jupiter in one nadi", GlobalFunction.gPredictionText);
            mundane.CallSaptanadiPrediction(1); //Saturn 15 and Rahu 1 in the first of the seven nadis
            Assert.StartsWith("Two or more of Sun, Mars, Saturn", GlobalFunction.gPredictionText);
            byte[] lord, sex;
            mundane.CallNakshatraChart(out lord, out sex, 1); //Ashlesha and Pushya: both in stars 5 to 9
            Assert.Equal(new byte[] { 2, 2, 1, 1 }, new[] { lord[0], lord[1], sex[0], sex[1] });
            Assert.StartsWith("Sun and Moon both in female stars", GlobalFunction.gPredictionText);
        }

        [Fact]
        public void TransitResultJoinsEachPlanetsTexts()
        {
            Host.Birth();
            new Mundane().CallResultOfTransit(1);
            string[] parts = GlobalFunction.gPredictionText.Split(Environment.NewLine);
            Assert.Equal(15, parts.Length);
            Assert.Equal("Sun in Cancer: attention turns to home and water.", parts[0]);
            Assert.Equal("Sun in Ashlesha: hidden dealings come to light.", parts[1]);
            Assert.Equal("Rahu in Aries: sudden changes among leaders.", parts[14]);
        }

        [Fact]
        public void MundaneReadingsOfAnotherYearAndPlace()
        {
            //15/08/2011 12:00 at Sao Paulo: the Sun at 118.4 deg (Cancer, Ashlesha), the Moon at 319.3 deg (Aquarius, Shatabhisha) (Swiss Ephemeris, Lahiri)
            Host.Birth("15/08/2011", "12:00:00", "23:33:00S", "46:38:00W", "45:00:00W");
            Mundane mundane = new Mundane();
            byte[] lord, sex;
            mundane.CallNakshatraChart(out lord, out sex, 1); //counted from 0, Ashlesha (8) is in stars 5 to 9, Shatabhisha (23) in 3, 4, 18, 23, 24
            Assert.StartsWith("Sun in a female star of the second group, Moon in a male star of the first group:", GlobalFunction.gPredictionText);
            mundane.CallResultOfTransit(1);
            string[] parts = GlobalFunction.gPredictionText.Split(Environment.NewLine);
            Assert.StartsWith("Moon in Aquarius:", parts[2]);
            Assert.StartsWith("Moon in Shatabhisha:", parts[3]);
            DataTable stambha;
            mundane.CalcStambh(out stambha, 1);
            string[] pillars = { "Chaitra", "Vaishakha", "Jyeshtha", "Ashadha" }, classes = { "weak", "middling", "strong" };
            foreach (DataRow row in stambha.Rows)
            {
                int strength = int.Parse((string)row["Class"]), pillar = (int)row["Item"];
                mundane.CallStambhaPrediction(strength, pillar, "StambhaPrediction", "Prediction", 1);
                Assert.StartsWith("The " + pillars[pillar - 11] + " pillar is " + classes[strength], GlobalFunction.gPredictionText);
            }
        }

        #endregion

        #region Matrimony
        //Both Moons in Pushya (8), Cancer: male 103.1 deg (pada 3), female 105.1 deg (pada 4)
        private static Matrimony SameStarPair()
        {
            return Pair("15/08/1985", "10:30:00", "15/08/1985", "14:00:00");
        }

        [Fact]
        public void SameStarGivesTwentyEightGunas()
        {
            short[] male, female;
            string[] dosha, points;
            string total;
            SameStarPair().CallAshtakootChartCalc(out male, out female, out dosha, out points, out total);
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "0" }, points);
            Assert.Equal("28", total);
            Assert.Equal("Dosha", dosha[7]);
            Assert.Equal(male, female);
        }

        [Fact]
        public void PushyaCancelsTheNadiDosha()
        {
            short[] male, female, value;
            string[] dosha;
            short severityMale, severityFemale;
            SameStarPair().CallAshtakootChartPrediction(out male, out female, out dosha, out value, out severityMale, out severityFemale);
            //the nadi dosha cancelled (2; 1 when it stands) by a Moon in one of the stars 4, 5, 6, 8, 22, 27 (reading 7),
            //and each side's severity is that star's number: Pushya, the 8th
            Assert.Equal(new short[] { 2, 7 }, new[] { value[4], value[5] });
            Assert.Equal(new short[] { 8, 8 }, new[] { severityMale, severityFemale });
        }

        [Fact]
        public void ConclusionOfTheSameStarPair()
        {
            short flag;
            short[] value;
            float marks;
            SameStarPair().CallMatchingConclusionCalc(out flag, out value, out marks);
            Assert.Equal(0, flag);
            Assert.Equal(28f, marks);
            Assert.Equal(3, value[8]); //23 or more with no dosha
        }

        [Fact]
        public void SameStarOtherPadaNadiPrediction()
        {
            Matrimony matrimony = SameStarPair();
            matrimony.GetMatchingPred(2, 1); //Madhya nadi both, neither Mars in 1/4/7/8/12, other pada
            Assert.StartsWith("Same nadi, but the same star in different padas", GlobalFunction.gPredictionText);
            Assert.StartsWith("Cancer with Scorpio", matrimony.GetLovePred(0, 1, 4, 8));
        }

        [Fact]
        public void MatchingReadingsOfAnotherPair()
        {
            //groom 02/03/1990 07:00 Mumbai: lagna Aquarius, Moon 20.7 deg Aries (Bharani, Madhya nadi), Mars in Sagittarius (the 11th);
            //bride 20/11/1992 18:30 Chennai: lagna Taurus, Moon 165.1 deg Virgo (Hasta, Adi nadi), Mars in Cancer (the 3rd) (Swiss Ephemeris, Lahiri)
            SetClass bride = Host.Birth("20/11/1992", "18:30:00", "13:05:00N", "80:17:00E");
            Host.Birth("02/03/1990", "07:00:00", "19:04:00N", "72:53:00E");
            GlobalFunction.FemaleSet = bride;
            Matrimony matrimony = new Matrimony();
            string[] readings =
            {
                "Aries with Virgo: her sign is the sixth from his",
                "Mars: neither or both in the twelfth house; her Moon sign in another place from his; the stars in other taras", //Hasta 11 stars after Bharani, Bharani 16 after Hasta: 2 and 7 mod 9
                "Nadi: his Madhya, hers Adi; neither has Mars in the first, fourth, seventh, eighth or twelfth; different nadis",
                "Children:", "Her tenth lord", "His tenth lord", "General reading 33", "General reading 34"
            };
            for (short table = 0; table < readings.Length; table++)
            {
                GlobalFunction.gPredictionText = string.Empty;
                matrimony.GetMatchingPred(table, 1);
                Assert.StartsWith(readings[table], GlobalFunction.gPredictionText);
            }
            Assert.StartsWith("Aquarius with Gemini", matrimony.GetLovePred(0, 1, 11, 3));
        }

        [Fact]
        public void TaraBadOnOneSideGivesHalf()
        {
            //male Pushya (7), female Magha (9): the 3rd star from his, his the 8th from hers
            short[] male, female;
            string[] dosha, points;
            string total;
            Pair("15/08/1985", "10:30:00", "17/08/1985", "06:00:00").CallAshtakootChartCalc(out male, out female, out dosha, out points, out total);
            Assert.Equal("1.5", points[2]);
            Assert.Equal("0", points[6]); //Leo is the 2nd from Cancer
        }

        [Fact]
        public void SixEightSignsScoreNoBhakootBySegment()
        {
            //style 1: male Moon in Hasta, Virgo; female in Ashwini, Aries (Aries is the 8th from Virgo)
            Matrimony matrimony = Pair("19/08/1985", "22:00:00", "04/09/1985", "08:00:00");
            GlobalFunction.ActiveSet.OptMatchingStyle = 1;
            short[] male, female;
            string[] dosha, points;
            string total;
            matrimony.CallAshtakootChartCalc(out male, out female, out dosha, out points, out total);
            Assert.Equal("0", points[6]);
        }

        [Fact]
        public void ManglikBothSidesAndParihar()
        {
            //male: lagna Aries, Mars in Cancer (4th, debilitated); female: lagna Virgo, Mars in Leo (12th)
            Matrimony matrimony = Pair("19/08/1985", "22:00:00", "04/09/1985", "08:00:00");
            SetClass male = GlobalFunction.MaleSet;
            float marks;
            short mParihar, fParihar;
            byte[] mRasi, fRasi;
            short[] r = new short[43];
            short[] mHouse = new short[13], fHouse = new short[13];
            short result = matrimony.CallManglikMatchingPrediction(out marks, out mParihar, out mRasi, out fParihar, out fRasi, ref r[0], ref r[1], ref r[2], ref r[3], ref r[4], ref r[5], ref r[6], ref r[7], ref r[8], ref r[9], ref r[10], ref r[11], ref r[12], ref r[13], ref r[14], ref r[15], ref r[16], ref r[17], ref r[18], ref r[19], ref r[20], ref r[21], ref r[22], ref r[23], ref r[24], ref r[25], ref r[26], ref r[27], ref r[28], ref r[29], ref r[30], ref r[31], ref r[32], ref r[33], ref r[34], ref r[35], ref r[36], ref r[37], ref r[38], ref r[39], ref r[40], ref mHouse, ref fHouse, ref r[41], ref r[42]);
            Assert.Equal(4, r[0]);  //MMPL: Mars in the 4th from the lagna
            Assert.Equal(1, r[6]);  //MLDOSH
            Assert.Equal(2, r[1]);  //the shloka of Mars in the 4th in Aries or Cancer
            Assert.Equal(4, r[18]); //MPariharRasi: Cancer
            Assert.Equal(7, r[20]); //MMExaOwnDeb: Mars debilitated
            Assert.Equal(male.PlanetIncusp[3], r[7]); //MMPC: Mars's house by the cusps
            Assert.Equal(12, r[2]); //FMPL
            Assert.Equal(1, r[10]); //FLDOSH
            Assert.Equal(0, result); //a dosha on both sides matches
        }

        //Mumbai 10/02/1993 15:30: Gemini rising with Mars in it, Manglik, no parihar
        private static readonly string[] Mumbai = { "10/02/1993", "15:30:00", "19:04:00N", "72:53:00E", "82:30:00E" };

        //CallMatchingConclusionCalc's flag, in matching style 1, for the bride and groom born at date, time, latitude, longitude, zone
        private static short MatchingFlag(string[] bride, string[] groom)
        {
            SetClass female = Host.Birth(bride[0], bride[1], bride[2], bride[3], bride[4]);
            Host.Birth(groom[0], groom[1], groom[2], groom[3], groom[4]).OptMatchingStyle = 1;
            GlobalFunction.FemaleSet = female;
            short flag;
            short[] value;
            float marks;
            new Matrimony().CallMatchingConclusionCalc(out flag, out value, out marks);
            return flag;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)] //the bride the Manglik one
        public void AMangalOnOneSideOnlyIsADoshaWhicheverSide(bool swapped)
        {
            //Mumbai, Manglik; Buenos Aires 28/02/1990 23:00:
            //Scorpio rising, Mars in the 2nd, Saturn in the 2nd, Rahu in the 3rd, the Sun in the 4th, Ketu in the 9th:
            //nothing in the other chart cancels the dosha (style 1: 1, the dosha stands)
            string[] buenosAires = { "28/02/1990", "23:00:00", "34:36:00S", "58:24:00W", "45:00:00W" };
            Assert.Equal(1, swapped ? MatchingFlag(Mumbai, buenosAires) : MatchingFlag(buenosAires, Mumbai));
        }

        [Fact]
        public void SaturnInTheGroomsSeventhCancelsTheBridesMangal()
        {
            //the Mumbai bride, Manglik; the groom Mumbai 15/05/1988 09:00: Gemini rising, Saturn in Sagittarius, the 7th;
            //Rahu in the 9th, Mars in the 9th, the Sun in the 12th, Ketu in the 3rd: Saturn alone cancels the dosha (0, they match)
            Assert.Equal(0, MatchingFlag(Mumbai, new[] { "15/05/1988", "09:00:00", "19:04:00N", "72:53:00E", "82:30:00E" }));
        }
        #endregion
    }
}
