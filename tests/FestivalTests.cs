using System;
using System.Collections;
using System.Data;
using System.Linq;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    /// <summary>
    /// Panchang's festival jobs for New Delhi over the stand-in's rules (class 1: cluster 1 the lunar festivals, cluster 2
    /// Makar Sankranti) and the transitions it computes. Expected dates: drikpanchang's festival calendars of 2024, 2025 and
    /// 2026 for New Delhi.
    /// </summary>
    public class FestivalTests
    {
        //"date name" of each festival found, the name being its text up to the colon
        private static string[] Found(int count, Hashtable texts, Hashtable dates)
        {
            // Entries are read by the int keys 0 to count-1, so anything past count is ignored,
            // and a count of 0 gives an empty array.
            return Enumerable.Range(0, count).Select(i => dates[i] + " " + texts[i].ToString().Split(':')[0]).ToArray();
        }

        /// <summary>
        /// The festivals are in date order; two tests share this list.
        /// </summary>
        private static readonly string[] Of2024 = { "15/01/2024 Makar Sankranti", "24/03/2024 Holika Dahan", "25/03/2024 Holi",
            "17/04/2024 Ram Navami", "17/07/2024 Devshayani Ekadashi", "01/11/2024 Diwali" };

        [Fact]
        public void FestivalsOfTheYear2024()
        {
            Host.Birth("01/01/2024", "12:00:00");
            Hashtable texts, dates, days;
            // monthYear 2 covers the whole year from the given date, while 1 covers only its
            // month, as the theory below shows.
            int count = new Panchang().PanchangMonthWise(PanchangTests.Date("01/01/2024"), "1", 2, out texts, out dates, out days, 1);
            Assert.Equal(Of2024, Found(count, texts, dates));
            //The rule's month and tithi (MMDD): Kartika (8) Amavasya (30)
            Assert.Equal("830", days[5]);
        }

        [Theory]
        [InlineData("01/03/2024", "1", 1, "24/03/2024 Holika Dahan|25/03/2024 Holi")]
        [InlineData("01/02/2024", "1", 1, "")]     //a month without a festival
        [InlineData("01/01/2024", "2", 2, "")]     //a class without festivals
        [InlineData("01/01/2025", "1", 2, "14/01/2025 Makar Sankranti|13/03/2025 Holika Dahan|14/03/2025 Holi|06/04/2025 Ram Navami|06/07/2025 Devshayani Ekadashi|20/10/2025 Diwali")]
        [InlineData("01/01/2026", "1", 1, "14/01/2026 Makar Sankranti")]
        public void FestivalsOfAMonthOrClass(string date, string classId, byte monthYear, string expected)
        {
            Host.Birth(date, "12:00:00");
            Hashtable texts, dates, days;
            int count = new Panchang().PanchangMonthWise(PanchangTests.Date(date), classId, monthYear, out texts, out dates, out days, 1);
            // RemoveEmptyEntries turns an expected "" into an empty array, matching a count of 0.
            Assert.Equal(expected.Split('|', StringSplitOptions.RemoveEmptyEntries), Found(count, texts, dates));
        }

        [Theory]
        [InlineData("01/01/2024", 2, "15/01/2024 Makar Sankranti")]
        [InlineData("01/01/2024", 1, "24/03/2024 Holika Dahan|25/03/2024 Holi|17/04/2024 Ram Navami|17/07/2024 Devshayani Ekadashi|01/11/2024 Diwali")]
        [InlineData("01/01/2024", 3, "")]
        [InlineData("01/01/2025", 1, "13/03/2025 Holika Dahan|14/03/2025 Holi|06/04/2025 Ram Navami|06/07/2025 Devshayani Ekadashi|20/10/2025 Diwali")]
        public void FestivalsOfAGroup(string date, int group, string expected)
        {
            Host.Birth(date, "12:00:00");
            Hashtable texts, dates, days;
            Panchang panchang = new Panchang();
            // Groups split class 1: group 2 holds only Makar Sankranti, group 1 the lunar
            // festivals, and group 3 nothing.
            int count = panchang.PanchangGroupWise(PanchangTests.Date(date), "1", 2, group, out texts, out dates, out days, 1);
            Assert.Equal(expected.Split('|', StringSplitOptions.RemoveEmptyEntries), Found(count, texts, dates));
            //The same Panchang asked next for the whole class finds every festival of it, not only the group's
            count = panchang.PanchangMonthWise(PanchangTests.Date("01/01/2024"), "1", 2, out texts, out dates, out days, 1);
            Assert.Equal(Of2024, Found(count, texts, dates));
        }

        //Months of the Chaitradi purnimanta calendar, in the host's default calendar mode (OptCalanderMode 0): a month runs
        //from Krishna Pratipada to Purnima
        [Theory]
        [InlineData("01/03/2024", 12, "25/02/2024", "25/03/2024", "24/03/2024 Holika Dahan|25/03/2024 Holi")]   //Phalguna: Purnima holds at sunrise on the 25th
        [InlineData("01/03/2024", 11, "26/01/2024", "24/02/2024", "")]                                          //Magha
        [InlineData("01/03/2025", 12, "13/02/2025", "14/03/2025", "13/03/2025 Holika Dahan|14/03/2025 Holi")]   //Purnima holds at sunrise on the 14th
        [InlineData("01/04/2024", 1, "26/03/2024", "23/04/2024", "17/04/2024 Ram Navami")]     //Chaitra: Vaishakha Krishna Pratipada began at the
                                                                                                //full moon, 05:19 on the 24th (USNO), before sunrise
        public void FestivalsOfALunarMonth(string date, int month, string start, string end, string expected)
        {
            Host.Birth(date, "12:00:00");
            Hashtable texts, dates, days;
            DtType first, last;
            // first and last are the month's first and last civil days, both inside the month:
            // Holi on the last day still counts.
            int count = new Panchang().PanchangMahWise(PanchangTests.Date(date), "1", out texts, out dates, out days, out first, out last, month, 1);
            Assert.Equal(new[] { start, end }, new[] { first.DateToStr(), last.DateToStr() });
            Assert.Equal(expected.Split('|', StringSplitOptions.RemoveEmptyEntries), Found(count, texts, dates));
        }

        [Fact]
        public void MakarSankrantiInPausha()
        {
            //The Sun's ingress, searched from the month's first day, 28/12/2023 (read day first)
            Host.Birth("15/01/2024", "12:00:00");
            Hashtable texts, dates, days;
            DtType first, last;
            int count = new Panchang().PanchangMahWise(PanchangTests.Date("15/01/2024"), "1", out texts, out dates, out days, out first, out last, 10, 1);
            Assert.Equal(new[] { "15/01/2024 Makar Sankranti" }, Found(count, texts, dates));
        }

        //From Chaitra Shukla Pratipada to the Amavasya of Chaitra's dark half a year later: 2081 from 9 April 2024 to March
        //2025 (Holi and Makar Sankranti of 2024 fall in 2080; Makar Sankranti of 2025, the ingress at 09:03 on 14 January,
        //and Holi of 2025 in 2081); 2082 from 30 March 2025 (its last festivals, Holika Dahan and Holi of 2026, not compared:
        //the stand-in's rule has no Bhadra, by which drikpanchang moves them to 3 and 4 March)
        [Theory]
        [InlineData(2081, "09/04/2024", 6, "17/04/2024 Ram Navami|17/07/2024 Devshayani Ekadashi|01/11/2024 Diwali|14/01/2025 Makar Sankranti|13/03/2025 Holika Dahan|14/03/2025 Holi")]
        [InlineData(2082, "30/03/2025", 6, "06/04/2025 Ram Navami|06/07/2025 Devshayani Ekadashi|20/10/2025 Diwali|14/01/2026 Makar Sankranti")]
        public void FestivalsOfAVikramSamvat(int samvat, string start, int festivals, string expected)
        {
            Host.Birth("01/06/2024", "12:00:00");
            Hashtable texts, dates, days;
            DtType first;
            // There is no date argument: the samvat number alone picks the span, so one birth
            // serves both 2081 and 2082.
            int count = new Panchang().PanchangSamvatWise("1", out texts, out dates, out days, out first, samvat, 1);
            // The start date and the festival count are checked together in one assertion.
            Assert.Equal(new object[] { start, festivals }, new object[] { first.DateToStr(), count });
            // Only a prefix is compared. For 2082 count is 6, but only 4 names are given, leaving
            // the last two out.
            Assert.Equal(expected.Split('|'), Found(count, texts, dates).Take(expected.Split('|').Length));
        }

        //One rule by its id (pd_Special), its category and month and tithi; each rule's time window
        [Theory]
        [InlineData("01/01/2024", 1, 2, 1215, "24/03/2024")]     //Purnima in pradosh
        [InlineData("01/01/2024", 2, 2, 1215, "25/03/2024")]     //the day after
        [InlineData("01/01/2024", 3, 2, 109, "17/04/2024")]      //Navami at noon
        [InlineData("01/01/2025", 3, 2, 109, "06/04/2025")]
        [InlineData("01/01/2024", 4, 2, 411, "17/07/2024")]      //Ekadashi at sunrise
        [InlineData("01/01/2024", 5, 2, 830, "01/11/2024")]      //Amavasya a ghati after sunset on both days: the second
        [InlineData("01/01/2025", 5, 2, 830, "20/10/2025")]      //on the second it ends minutes after sunset: the first
        [InlineData("01/01/2026", 5, 2, 830, "08/11/2026")]
        [InlineData("01/01/2024", 6, 6, 0, "15/01/2024")]        //the Sun enters Capricorn at 02:54, before that day's sunset
        [InlineData("01/01/2026", 6, 6, 0, "14/01/2026")]        //in the afternoon, before that day's sunset
        [InlineData("01/01/2024", 0, 1, 815, "15/08/2024")]      //a Gregorian date
        public void OneFestival(string date, int id, int category, int monthDay, string expected)
        {
            Host.Birth(date, "12:00:00");
            Hashtable dates;
            // For category 2, monthDay is lunar month times 100 plus tithi: 1215 is month 12,
            // tithi 15. For category 1 it is a civil month and day: 815 gives the 15th of August.
            // Sankranti (6) takes 0.
            int count = new Panchang().PanchangFestivalWise(PanchangTests.Date(date), monthDay, category, id, "", out dates);
            // Each rule must fall exactly once in the searched year.
            Assert.Equal(new[] { expected }, Enumerable.Range(0, count).Select(i => dates[i]).ToArray());
        }
    }
}
