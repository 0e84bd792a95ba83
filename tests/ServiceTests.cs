/*
 * These xUnit facts each start a chart with Host.Birth and then check GlobalFunction's services
 * against that chart. The services covered are planet degrees, the ayanamsa table, prediction and
 * shloka text, yoga lookups, and the horary and muhurtha tables. The chart and every text result
 * live in static GlobalFunction fields, so each test reads a result right after the call that
 * produced it. A later call overwrites that result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void SetAstroDataTakesTheServiceDegrees()
        {
            SetClass set = Host.Birth();
            Astronomy astronomy = new Astronomy();
            // Planets 1 to 7 are checked: a fresh Astronomy's CalcDegree at the chart's DayNum
            // must match the degree already stored in the chart within 1e-6.
            for (byte planet = 1; planet <= 7; planet++)
                Assert.True(Host.Distance(astronomy.CalcDegree(planet, set.DayNum), set.PlanetDegree[planet]) < 1e-6);
        }

        [Fact]
        public void CustomAyanamsaComesFromTheTable()
        {
            //Krishnamurti (row 2): 23.760240 on 01/01/2000
            SetClass lahiri = Host.Birth("01/01/2000", "05:30:00");
            double sun = lahiri.PlanetDegree[1] + lahiri.Dayan;
            // A second birth makes a new active set, so the first set's values read above stay as
            // they were.
            SetClass set = Host.Birth("01/01/2000", "05:30:00");
            GlobalFunction.OptAyanamsaIndex = 2;
            set.PlanetDegreeCalcFlag = false;
            // SetAstroData gets no set passed in, so it works on the active set created by the
            // second Host.Birth call.
            new Astronomy().SetAstroData();
            Assert.Equal(23.760240, set.Dayan, 6);
            Assert.True(Host.Distance(sun, set.PlanetDegree[1] + set.Dayan) < 1e-6);
        }

        [Fact]
        public void PredictionsAndShlokas()
        {
            Host.Birth();
            // Each lookup leaves its text in gPredictionText, so the assertion has to come before
            // the next lookup replaces it.
            GlobalFunction.GetNakshatraPrediction("NakshatraPrediction", 1, 2, 1, 1);
            Assert.StartsWith("Ashwini, second pada", GlobalFunction.gPredictionText);
            GlobalFunction.GetShlokas("Shloka", 2, 1, 1);
            Assert.StartsWith("Jupiter aspecting", GlobalFunction.gPredictionText);
            GlobalFunction.GetUserPrediction("Key1 = 2", "UserPrediction", 1);
            Assert.StartsWith("Obstacles", GlobalFunction.gPredictionText);
            Assert.Equal("English", GlobalFunction.TableLangName);
        }

        [Fact]
        public void PayaAndSunMoonMarsReadingsByHouse()
        {
            //10/01/1975 06:00 Kolkata: lagna Sagittarius, the Moon and Mars in Scorpio, the 12th (Swiss Ephemeris, Lahiri)
            Host.Birth("10/01/1975", "06:00:00", "22:34:00N", "88:22:00E");
            GlobalFunction.GetPayaVicharPrediction("PayaVichar", 12, 1); //the Moon in the 4th, 8th or 12th: the iron paya
            Assert.StartsWith("The Moon in the twelfth house from the lagna: an iron paya", GlobalFunction.gPredictionText);
            GlobalFunction.GetSunMoonMarsPrediction("MarsHouse", 12, 1, 1); //Mars in Scorpio, its own sign: strength 1
            Assert.StartsWith("Mars in the twelfth house, exalted or in its own sign", GlobalFunction.gPredictionText);
        }

        [Fact]
        public void AMissingPredictionThrows()
        {
            Host.Birth();
            // Asking for nakshatra 28 throws IndexOutOfRangeException instead of returning empty
            // text.
            Assert.Throws<IndexOutOfRangeException>(() => GlobalFunction.GetNakshatraPrediction("NakshatraPrediction", 28, 1, 1, 1)); //there are 27 nakshatras
        }

        [Fact]
        public void YogaNamesAndDetails()
        {
            Host.Birth();
            List<string> names = new List<string>();
            // The names come back in the order of the numbers given, so "3,1" gives Hamsa first
            // and then Ruchaka.
            GlobalFunction.DBObj.GetYogaNames("3,1", ref names);
            Assert.Equal(new[] { "Hamsa Yoga", "Ruchaka Yoga" }, names);
            string result;
            // GetYogaDetails returns one text and gives a second through result.
            Assert.StartsWith("Venus", GlobalFunction.DBObj.GetYogaDetails(1, 4, 0, out result));
            Assert.StartsWith("Comfort", result);
        }

        [Fact]
        public void HoraryCategoriesQuestionsAndSaving()
        {
            Host.Birth();
            ArrayList categories;
            GlobalFunction.GetCategoryFromHMaster(out categories, 1);
            Assert.Equal("Marriage", categories[1]);
            DataTable questions = new DataTable();
            // The table needs these columns before GetQuestionsFromHMaster fills it.
            foreach (string column in new[] { "ID", "Question", "Category", "SubCategory" }) questions.Columns.Add(column);
            GlobalFunction.GetQuestionsFromHMaster(1, ref questions, 1);
            Assert.Equal(2, questions.Rows.Count);
            Assert.Equal("When will I marry?", questions.Rows[1]["Question"]);
            // Each save returns a number one higher than the save before it, whatever the first
            // value is.
            int first = GlobalFunction.SaveDataToHoraryMaster(1, "Money", "Will the loan be repaid?", "2", "Jupiter", 4, 1);
            Assert.Equal(first + 1, GlobalFunction.SaveDataToHoraryMaster(1, "Money", "Will prices rise?", "11", "Jupiter", 4, 1));
            // The saved Money questions are read back under 4, the number passed to both saves;
            // row 1 is the second one saved.
            GlobalFunction.GetQuestionsFromHMaster(4, ref questions, 1);
            Assert.Equal("Will prices rise?", questions.Rows[1]["Question"]);
        }

        [Fact]
        public void MuhurthaCategoriesAndLanguages()
        {
            Host.Birth();
            DataTable categories = GlobalFunction.GetMuhurthaCategory("SELECT Category FROM MuhurthaCategory ORDER BY ID", 0);
            Assert.Equal(6, categories.Rows.Count);
            Assert.Equal("Marriage", categories.Rows[0][0]);
            // GetConnectionForMuhurta fills dtMaster, whose first row gives the language name.
            GlobalFunction.GetConnectionForMuhurta();
            Assert.Equal("English", GlobalFunction.dtMaster.Rows[0]["LanguageName"]);
        }
    }
}
