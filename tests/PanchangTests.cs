using System;
using System.Collections;
using System.Linq;
using DallaRa;
using Xunit;

namespace DallaRa.Tests
{
    /// <summary>Panchang for New Delhi (IST). Each expected value names its source: a published table or the rule itself.</summary>
    public class PanchangTests
    {
        /// <summary>
        /// Parses a dd/MM/yyyy string into a DtType.
        /// </summary>
        internal static DtType Date(string text)
        {
            DtType date = new DtType();
            date.StrToDtType(text);
            return date;
        }

        //Day number of a local clock time of a date; 24 hours and more fall on the next day, as the reports write them
        private static double DayNumber(DtType date, double hours)
        {
            // new TmType() is taken as the start of the day, and hours / 24 adds the clock time as
            // a fraction: 26.5 hours lands at 02:30 of the next day, 1.104 days on.
            return new Astronomy().Days(date, new TmType()) + hours / 24.0;
        }

        /// <summary>
        /// Compares a decimal-hour value with an "HH:MM" string, in minutes; the value is an object
        /// so Hashtable entries can be passed, and the expected time may run past 24 hours.
        /// </summary>
        private static void Near(string expected, object hours, double minutes)
        {
            TmType time = new TmType();
            time.StrToTmType(expected);
            Assert.InRange(Math.Abs(Convert.ToDouble(hours) - time.StrToDec()) * 60.0, 0.0, minutes);
        }

        [Fact]
        public void BirthPanchangOnGuruPurnima2024()
        {
            SetClass set = Host.Birth("21/07/2024", "10:00:00");
            double[] panchang, ghatis;
            new Panchang().CallPanchangCalc(set.DOB, out panchang, out ghatis);
            //Vikram samvat 2081, Saka 1946, Ashadha (3), Shukla (0), Purnima (15), Sunday (0)
            Assert.Equal(new double[] { 2081, 1946, 3, 0, 15, 0 }, new[] { panchang[0], panchang[1], panchang[2], panchang[3], panchang[6], panchang[7] });
            //Purnima ends at the full moon, 10:17 UT (USNO)
            Near("15:47", panchang[5], 2);
            //Nakshatra and yoga of the birth by their definitions; the second half of Purnima is the karana Bava (0)
            Assert.Equal(Math.Floor(set.PlanetDegree[2] * 27 / 360), panchang[11]);
            // Yoga by its definition: Sun plus Moon, wrapped into 0 to 360 by Astronomy.yw, in 27
            // parts of 13°20'.
            Assert.Equal(Math.Floor(Astronomy.yw(set.PlanetDegree[1] + set.PlanetDegree[2], 360.0) * 27 / 360), panchang[14]);
            Assert.Equal(0, panchang[17]);
            //Ghatis (60 a day) from sunrise to the end of the tithi
            Astronomy astronomy = new Astronomy();
            // 60 ghatis to 24 hours is 2.5 an hour: a tithi ending 9 hours after sunrise gives
            // 22.5. The match is to two decimal places.
            Assert.Equal((panchang[5] - astronomy.TimeNum(astronomy.SunRise(set.DayNum))) * 2.5, ghatis[0], 2);
            //The day's panchang at its sunrise: the same tithi and its end, the day's sunrise
            short[] values;
            double[] endings;
            string moonrise, moonset;
            new Panchang().CallPanchang1(set.DOB, out values, out endings, out moonrise, out moonset);
            Assert.Equal(new short[] { 2081, 1946, 3, 0, 15, 0 }, new[] { values[0], values[1], values[2], values[3], values[4], values[5] });
            // Equal to nine decimals: both calls must give the same tithi end, not merely a close
            // one.
            Assert.Equal(panchang[5], endings[0], 9);
            // endings[1] is the sunrise as a day number, not as clock hours.
            Assert.Equal(astronomy.SunRise(set.DayNum), endings[1], 9);
        }

        [Fact]
        public void MonthlyPanchangFromGuruPurnima2024()
        {
            Host.Birth("21/07/2024", "12:00:00");
            Hashtable day, weekday, rise, set, length, paksha, tithi, tithiEnd, nakshatra, nakshatraEnd, yoga, yogaEnd, karana, karanaEnd, rasi, rasiEnd;
            // rows is the row count; each Hashtable is keyed by row from 0.
            int rows = new Panchang().CallPanchangReport(Date("21/07/2024"), out day, out weekday, out rise, out set, out length, out paksha, out tithi, out tithiEnd,
                out nakshatra, out nakshatraEnd, out yoga, out yogaEnd, out karana, out karanaEnd, out rasi, out rasiEnd);
            //Purnima to the full moon (10:17 UT, USNO), then Krishna Pratipada (row 1 holds the day's second karana); the rows run to the end of the month
            Assert.Equal(new[] { 21, 0, 0, 15 }, new[] { Convert.ToInt32(day[0]), Convert.ToInt32(weekday[0]), Convert.ToInt32(paksha[0]), Convert.ToInt32(tithi[0]) });
            Near("15:47", tithiEnd[0], 2);
            // Row 2 is already the next day, with Krishna Pratipada (paksha 1, tithi 1), because
            // row 1 is a second row of the first day for its second karana.
            Assert.Equal(new[] { 22, 1, 1 }, new[] { Convert.ToInt32(day[2]), Convert.ToInt32(paksha[2]), Convert.ToInt32(tithi[2]) });
            // The last row is day 31, the month's end.
            Assert.Equal(31, Convert.ToInt32(day[rows - 1]));
            //The other monthly tables give the same first row
            Panchang panchang = new Panchang();
            Hashtable tithi1, end1, day2, tithi2, end2, karana2, karanaEnd2, day3, tithi3, end3, karana3, karanaEnd3, yoga4, end4, karana5, end5, rasi6, end6;
            // Unneeded columns go to out _; only the first row of each table is compared.
            panchang.CallPanchang1Report(Date("21/07/2024"), out _, out _, out _, out _, out _, out tithi1, out end1, out _, out _, out _, out _, out _, out _, out _, out _, out _);
            panchang.CallPanchang2Report(Date("21/07/2024"), out day2, out _, out _, out _, out _, out _, out tithi2, out end2, out _, out _, out _, out _, out karana2, out karanaEnd2,
                out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
            panchang.CallPanchang3Report(Date("21/07/2024"), out day3, out _, out _, out _, out _, out _, out tithi3, out end3, out _, out _, out _, out _, out karana3, out karanaEnd3,
                out _, out _, out _, out _, out _, out _, out _, out _, out _);
            panchang.CallYogaReport(Date("21/07/2024"), out _, out _, out yoga4, out end4);
            panchang.CallKaranReport(Date("21/07/2024"), out _, out _, out karana5, out end5, out _);
            panchang.CallRasiReport(Date("21/07/2024"), out _, out _, out rasi6, out end6);
            foreach (Hashtable tithis in new[] { tithi1, tithi2, tithi3 })
                Assert.Equal(15, Convert.ToInt32(tithis[0]));
            foreach (Hashtable ends in new[] { end1, end2, end3 })
                Assert.Equal(Convert.ToDouble(tithiEnd[0]), Convert.ToDouble(ends[0]), 9);
            // Exact equality: the yoga, karana and sign reports must give the same ends as the
            // monthly report, not near ones.
            Assert.Equal(new[] { Convert.ToDouble(yogaEnd[0]), Convert.ToDouble(karanaEnd[0]), Convert.ToDouble(rasiEnd[0]) }, new[] { Convert.ToDouble(end4[0]), Convert.ToDouble(end5[0]), Convert.ToDouble(end6[0]) });
            //Bava, the second half of Purnima, ends at the full moon; Balava (1), the first half of Krishna Pratipada, ends when the Moon
            //is 186 degrees ahead of the Sun, 02:32 on 22 July, before that day's sunrise: a second row of 21 July in the three tables
            Astronomy astronomy = new Astronomy();
            // Each triple is a table's day, karana and karana-end columns; row 1 of each is the
            // extra row for the day's second karana.
            foreach (Hashtable[] table in new[] { new[] { day, karana, karanaEnd }, new[] { day2, karana2, karanaEnd2 }, new[] { day3, karana3, karanaEnd3 } })
            {
                Assert.Equal(new[] { 21, 1 }, new[] { Convert.ToInt32(table[0][1]), Convert.ToInt32(table[1][1]) });
                // The end is written in hours of the row's day, so 02:32 the next morning appears
                // as 26.53; DayNumber carries it over the day.
                double end = DayNumber(Date("21/07/2024"), Convert.ToDouble(table[2][1]));
                // 186 degrees is 15 tithis of 12 plus one karana of 6: the end of the first half
                // of the 16th tithi.
                Assert.InRange(Host.Distance(astronomy.CalcDegreePanchang(2, end) - astronomy.CalcDegreePanchang(1, end), 186.0), 0.0, 0.01);
            }
        }

        [Theory]
        [InlineData(0, 12.0)]       //tithi: the Moon gains 12 degrees on the Sun
        [InlineData(1, 40.0 / 3)]   //nakshatra: the Moon's longitude
        [InlineData(2, 40.0 / 3)]   //yoga: the sum of the two longitudes
        [InlineData(3, 6.0)]        //karana: half a tithi
        public void TenDayTablesEndWhereTheirDivisionsEnd(int table, double span)
        {
            Host.Birth("21/07/2024", "12:00:00");
            Panchang panchang = new Panchang();
            short[][] days;
            double[] endings;
            if (table == 0) panchang.CallPanchTithi(Date("21/07/2024"), out days, out endings);
            else if (table == 1) panchang.CallPanchNakshatra(Date("21/07/2024"), out days, out endings);
            else if (table == 2) panchang.CallPanchYoga(Date("21/07/2024"), out days, out endings);
            else panchang.CallPanchKaran(Date("21/07/2024"), out days, out endings);
            Astronomy astronomy = new Astronomy();
            int ended = 0;
            for (int i = 0; i < 10; i++)
            {
                // An ending of 0 marks a day on which no division ends; those days are skipped and
                // not counted.
                if (endings[i] == 0) continue;
                // days[i][0] is the day of the month; the ten days from the 21st stay in July.
                double dayNum = DayNumber(Date(days[i][0] + "/07/2024"), endings[i]);
                double sun = astronomy.CalcDegreePanchang(1, dayNum), moon = astronomy.CalcDegreePanchang(2, dayNum);
                // Tithi and karana both use the Moon's lead on the Sun; only the span differs.
                double angle = table == 1 ? moon : table == 2 ? moon + sun : moon - sun;
                // The nearest multiple of the span is the boundary the division ended on; 0.01
                // degree is about a minute of the Moon's motion.
                Assert.InRange(Host.Distance(angle, Math.Round(angle / span) * span), 0.0, 0.01);
                ended++;
            }
            // A nakshatra or yoga can outlast a day, so up to two of the ten days may have no
            // ending.
            Assert.InRange(ended, 8, 10);
        }

        [Fact]
        public void SunriseAndSunset()
        {
            Host.Birth("20/03/2024", "12:00:00");
            Panchang panchang = new Panchang();
            Astronomy astronomy = new Astronomy();
            short[][] days;
            double[][] riseSet;
            panchang.CallSunRise(Date("20/03/2024"), 0, out days, out riseSet);
            //timeanddate.com, New Delhi, Wednesday 20 March 2024: sunrise 06:25, sunset 18:32
            Assert.Equal(new short[] { 20, 3 }, days[0]);
            // TimeNum turns the day number into clock hours for the comparison.
            Near("06:25", astronomy.TimeNum(riseSet[0][0]), 2);
            Near("18:32", astronomy.TimeNum(riseSet[0][1]), 2);
        }

        [Fact]
        public void RahuKaalGulikaAndYamagandaOfAWednesday()
        {
            Host.Birth("20/03/2024", "12:00:00");
            Hashtable day, weekday, rise, set, length, rahuStart, rahuEnd, gulikaStart, gulikaEnd, yamaStart, yamaEnd;
            new Panchang().CallRahuKaalReport(Date("20/03/2024"), out day, out weekday, out rise, out set, out length, out rahuStart, out rahuEnd,
                out gulikaStart, out gulikaEnd, out yamaStart, out yamaEnd);
            //The day from 06:25 to 18:32 (timeanddate.com) in eight parts; on Wednesdays Rahu has the 5th, Gulika the 4th, Yamaganda the 2nd
            Near("12:29", rahuStart[0], 2);
            // Worked: 06:25 to 18:32 is 727 minutes, a part 90.9 minutes; Rahu's 5th part starts
            // after four, 363.5 minutes on, at 12:28.5, and ends at 13:59.4; Gulika starts after
            // three at 10:57.6, Yamaganda after one at 07:55.9.
            Near("14:00", rahuEnd[0], 2);
            Near("10:58", gulikaStart[0], 2);
            Near("07:56", yamaStart[0], 2);
        }

        [Fact]
        public void RahuAndGulikaTakeTheirPartOfEachWeekday()
        {
            // The first date is a Sunday, so i % 7 is the weekday and the week wraps for the last
            // three of the ten days.
            Host.Birth("17/03/2024", "12:00:00");
            byte[] dates, weekdays;
            double[] rahuStart, rahuEnd, gulikaStart, gulikaEnd;
            new Panchang().CallPanchRahuKaal(Date("17/03/2024"), out dates, out weekdays, out rahuStart, out rahuEnd, out gulikaStart, out gulikaEnd);
            //Parts of the day (0 to 7) from Sunday: Rahu 8th, 2nd, 7th, 5th, 6th, 4th, 3rd; Gulika 7th, 6th, ... 1st
            int[] rahu = { 7, 1, 6, 4, 5, 3, 2 };
            Astronomy astronomy = new Astronomy();
            for (int i = 0; i < 10; i++)
            {
                // Sunrise is searched from noon of each date, and a part is an eighth of the time
                // from that sunrise to its sunset.
                double sunrise = astronomy.SunRise(DayNumber(Date(dates[i] + "/03/2024"), 12.0));
                double part = (astronomy.TimeNum(astronomy.SunSet(sunrise)) - astronomy.TimeNum(sunrise)) / 8.0;
                Assert.Equal(i % 7, weekdays[i]);
                Assert.Equal(rahu[i % 7], (rahuStart[i] - astronomy.TimeNum(sunrise)) / part, 6);
                // Gulika moves back a part a day: 6 on Sunday, 0 on Saturday.
                Assert.Equal(6 - i % 7, (gulikaStart[i] - astronomy.TimeNum(sunrise)) / part, 6);
                // Each Rahu period is exactly one part long, to nine decimals.
                Assert.Equal(part, rahuEnd[i] - rahuStart[i], 9);
            }
        }

        [Fact]
        public void HorasAndChaughadiasOfAWednesday()
        {
            Host.Birth("20/03/2024", "12:00:00");
            Panchang panchang = new Panchang();
            byte[] lords;
            double[] endings;
            //Lords 1 Sun .. 7 Saturn: the first hora is the weekday's lord, then every fifth in weekday order
            panchang.CallPanchHora(Date("20/03/2024"), out lords, out endings);
            // lords[0] is 0 and the horas start at index 1: Mercury (4) for a Wednesday, then five
            // weekdays on each time, Moon 2, Saturn 7, Jupiter 5.
            Assert.Equal(new byte[] { 0, 4, 2, 7, 5, 3, 1, 6, 4 }, lords[0..9]);
            //Lords 0 Sun .. 6 Saturn. Wednesday: Labh Amrit Kaal Shubh Rog Udveg Chal Labh, night Udveg Shubh Amrit Chal Rog Kaal Labh Udveg
            panchang.CallPanchChaugharia(Date("20/03/2024"), out lords, out endings);
            // Eight day parts, then eight night parts; the day begins and ends with the same lord,
            // 3.
            Assert.Equal(new byte[] { 3, 1, 6, 4, 2, 0, 5, 3, 0, 4, 1, 5, 2, 6, 3, 0 }, lords);
        }

        [Fact]
        public void GuruPushyaYogaOfJanuary2024()
        {
            Host.Birth("01/01/2024", "12:00:00");
            Hashtable days, starts, ends;
            new Panchang().CallGuruPushyaYogaReport(Date("01/01/2024"), out days, out starts, out ends);
            //drikpanchang, New Delhi: Thursday 25 January 2024, Pushya from 08:16 to the next sunrise, 07:12
            Assert.Equal("25/01/2024", ((DtType)days[2]).DateToStr());
            Near("08:16", starts[2], 3);
            // 31:12 is 07:12 the next morning, written in hours of the start day; 3 minutes are
            // allowed either way.
            Near("31:12", ends[3], 3);
        }

        [Fact]
        public void RaviPushyaAndSarvarthaSiddhiOfAugust2024()
        {
            //The new moon of 4 August 2024, 11:13 UT (USNO), was at 18° Cancer, in Ashlesha: that morning the Moon was still in Pushya
            Host.Birth("01/08/2024", "12:00:00");
            Panchang panchang = new Panchang();
            Astronomy astronomy = new Astronomy();
            Hashtable days, starts, ends;
            //Ravi Pushya, a Sunday with the Moon in Pushya: Sunday 4 August, from the sunrise to the Moon's leaving Pushya (106°40')
            panchang.CallRaviPushyaYogaReport(Date("01/08/2024"), out days, out starts, out ends);
            Assert.Equal("04/08/2024", ((DtType)days[2]).DateToStr());
            // The start is the sunrise itself, to 0.001 hour, about 4 seconds.
            Assert.Equal(astronomy.TimeNum(astronomy.SunRise(DayNumber(Date("04/08/2024"), 12.0))), (double)starts[2], 0.001);
            // 320 / 3 is 106.667 degrees, the end of the eighth star.
            Assert.InRange(Host.Distance(astronomy.CalcDegreePanchang(2, DayNumber(Date("04/08/2024"), (double)ends[3])), 320.0 / 3), 0.0, 0.01);
            //Sarvartha Siddhi, on a Friday Revati, Anuradha, Ashwini, Punarvasu or Shravana: Friday 2 August, from the Moon's
            //entering Punarvasu (80°) to the next sunrise (Thursday 1 August, in Mrigashira and Ardra, has none of Thursday's stars)
            panchang.CallSarvarthSiddhiYogaReport(Date("01/08/2024"), out days, out starts, out ends);
            Assert.Equal("02/08/2024", ((DtType)days[2]).DateToStr());
            // 80 degrees is 6 × 40 / 3, the start of the seventh star.
            Assert.InRange(Host.Distance(astronomy.CalcDegreePanchang(2, DayNumber(Date("02/08/2024"), (double)starts[2])), 80.0), 0.0, 0.01);
            // The end is the next date's sunrise, written 24 hours on from the start date.
            Assert.Equal(24 + astronomy.TimeNum(astronomy.SunRise(DayNumber(Date("03/08/2024"), 12.0))), (double)ends[3], 0.001);
        }

        [Fact]
        public void VishYogaOfJanuary2024()
        {
            //Visha tithis: Sunday Chaturthi, Monday Shashthi, Tuesday Saptami, Wednesday Dwitiya, Thursday Ashtami, Friday Navami,
            //Saturday Saptami. Krishna Shashthi began on Monday 1 January and Saptami on Tuesday 2 January, both after sunrise;
            //Thursday 4 and Friday 5 January held Ashtami and Navami at sunrise (Wednesday 3 January held Saptami and Ashtami)
            Host.Birth("01/01/2024", "12:00:00");
            Hashtable days, starts, ends;
            new Panchang().CallVishYogaReport(Date("01/01/2024"), out days, out starts, out ends);
            // Even keys 2 to 8 hold the four days; the Monday and Tuesday count although their
            // tithi began after sunrise.
            Assert.Equal(new[] { "01/01/2024", "02/01/2024", "04/01/2024", "05/01/2024" }, new[] { days[2], days[4], days[6], days[8] }.Select(d => ((DtType)d).DateToStr()));
            //Thursday's from its sunrise to the end of Krishna Ashtami, the Moon 276 degrees ahead of the Sun
            Astronomy astronomy = new Astronomy();
            Assert.Equal(astronomy.TimeNum(astronomy.SunRise(DayNumber(Date("04/01/2024"), 12.0))), (double)starts[6], 0.001);
            double end = DayNumber(Date("04/01/2024"), (double)ends[7]);
            // 276 degrees is 23 × 12, the end of the 23rd tithi, Krishna Ashtami.
            Assert.InRange(Host.Distance(astronomy.CalcDegreePanchang(2, end) - astronomy.CalcDegreePanchang(1, end), 276.0), 0.0, 0.01);
        }

        [Fact]
        public void SiddhiYogaOnTheSkippedPratipadaOf21January2019()
        {
            //Monday 21 January 2019 held Purnima at sunrise and Dwitiya at the next: Krishna Pratipada, one of a Monday's Siddhi tithis
            //(Pratipada, Shashthi, Ekadashi), ran from the full moon (05:16 UT, USNO) until the Moon was 192 degrees ahead of the Sun
            Host.Birth("01/01/2019", "12:00:00");
            Hashtable days, starts, ends;
            new Panchang().CallSiddhiYogaReport(Date("01/01/2019"), out days, out starts, out ends);
            // Single fails the test if the date has no entry or more than one.
            int key = starts.Keys.Cast<int>().Single(k => ((DtType)days[k]).DateToStr() == "21/01/2019");
            // 05:16 UT plus 5:30 gives 10:46 IST.
            Near("10:46", starts[key], 2);
            Astronomy astronomy = new Astronomy();
            double end = DayNumber(Date("21/01/2019"), (double)ends[key + 1]);
            // 192 degrees is 16 × 12, the end of the 16th tithi, Krishna Pratipada.
            Assert.InRange(Host.Distance(astronomy.CalcDegreePanchang(2, end) - astronomy.CalcDegreePanchang(1, end), 192.0), 0.0, 0.01);
        }

        [Fact]
        public void NoTripushkarYogaWithoutABhadraTithi()
        {
            //Tuesday 29 March 2033: the Moon in Purva Bhadrapada from sunrise to 03:20 saw Krishna Trayodashi, Chaturdashi and Amavasya,
            //no Bhadra tithi (Dwitiya, Saptami, Dwadashi)
            Host.Birth("01/03/2033", "12:00:00");
            Hashtable days;
            new Panchang().CallTripushkarYogaReport(Date("01/03/2033"), 0, out days, out _, out _, out _, out _, out _);
            // Without this, an empty report would pass the DoesNotContain below.
            Assert.NotEmpty(days);
            Assert.DoesNotContain("29/03/2033", days.Values.Cast<DtType>().Select(day => day.DateToStr()));
        }

        [Theory]
        [InlineData(-40, 3, 2024, "20/01/2024")]   //40 days before the last of February, 29 February 2024
        [InlineData(91, 12, 2023, "29/02/2024")]   //31 days of December and 31 of January, then the 29th day of a leap February
        public void NormalDateStepsOverMonthsAndYears(int day, int month, int year, string expected)
        {
            GlobalFunction.NormalDate(ref day, ref month, ref year);
            // The DateTime constructor throws on an out-of-range day or month, so a result left
            // unnormalized fails here too.
            Assert.Equal(expected, new DateTime(year, month, day).ToString("dd/MM/yyyy"));
        }

        [Fact]
        public void PanchakRunsWhileTheMoonIsInAquariusAndPisces()
        {
            Host.Birth("01/01/2024", "12:00:00");
            Hashtable days, starts, ends;
            new Panchang().CallPanchak(Date("01/01/2024"), out days, out starts, out ends);
            Astronomy astronomy = new Astronomy();
            foreach (Hashtable times in new[] { starts, ends })
                foreach (DictionaryEntry time in times)
                {
                    double moon = astronomy.CalcDegreePanchang(2, DayNumber((DtType)days[time.Key], (double)time.Value));
                    // Starts fall at 300 degrees, where Aquarius begins; ends at 0, where Pisces
                    // ends.
                    Assert.InRange(Host.Distance(moon, times == starts ? 300.0 : 0.0), 0.0, 0.01);
                }
            Assert.InRange(starts.Count, 15, 18);
        }

        [Fact]
        public void FullAndNewMoonsOf2024()
        {
            Host.Birth("01/01/2024", "12:00:00");
            Hashtable newMoons, fullMoons, days;
            int count = new Panchang().CallFullMoonNewMoonReport(Date("01/01/2024"), out newMoons, out fullMoons, out days);
            Assert.Equal(25, count);
            //USNO phases in IST, written by the day of the sunrise before them: the new moon of 9 February 22:59 UT is 04:29 IST on the 10th
            string[][] known =
            {
                new[] { "11/01/2024", "new", "17:27" }, new[] { "09/02/2024", "new", "28:29" }, new[] { "08/04/2024", "new", "23:51" },
                new[] { "23/04/2024", "full", "29:19" }, new[] { "21/07/2024", "full", "15:47" }, new[] { "17/10/2024", "full", "16:56" }
            };
            foreach (string[] phase in known)
            {
                // Linear search by date; a date missing from the table ends in an exception rather
                // than a pass.
                int key = 0;
                while (((DtType)days[key]).DateToStr() != phase[0]) key++;
                Near(phase[2], (phase[1] == "new" ? newMoons : fullMoons)[key], 2);
            }
        }

        [Fact]
        public void MakarSankranti2024()
        {
            Host.Birth("01/01/2024", "12:00:00");
            Hashtable days, signs, retro, nakshatras;
            // Planet 1 is the Sun. Signs count from Aries as 0, so the first entry is 9,
            // Capricorn, and later ones wrap from 11 back to 0.
            int count = new Panchang().CallPlanetRasiEntryReport(Date("01/01/2024"), 1, false, 0, out days, out signs, out retro, out nakshatras);
            //Swiss Ephemeris, Lahiri: 15 January 2024, 02:44 (drikpanchang, whose Lahiri is some 25" more: 02:54)
            DtType date = new DtType();
            // days holds day numbers; NumToDateType turns the first into a date.
            date.NumToDateType((double)days[0]);
            Assert.Equal("15/01/2024", date.DateToStr());
            Near("02:44", new Astronomy().TimeNum((double)days[0]), 1);
            //Then a sign a month, in order
            for (int i = 0; i < count; i++)
                Assert.Equal((9 + i) % 12, Convert.ToInt32(signs[i]));
        }

        [Fact]
        public void MercuryReentersPiscesRetrogradeInApril2024()
        {
            Host.Birth("01/01/2024", "12:00:00");
            Panchang panchang = new Panchang();
            Astronomy astronomy = new Astronomy();
            Hashtable days, signs, retro, nakshatras;
            for (int report = 0; report < 2; report++)
            {
                // Both reports are checked the same way and must agree on the retrograde entry.
                int count = report == 0
                    ? panchang.CallPlanetRasiEntryReport(Date("01/01/2024"), 4, false, 0, out days, out signs, out retro, out nakshatras)
                    : panchang.CallPlanetRasiEntry(Date("01/01/2024"), 4, false, 0, out days, out signs, out retro, out nakshatras);
                // The first entry whose retro value is 0 is taken; the speed check below confirms
                // the motion there is backward.
                int i = 0;
                while (Convert.ToInt32(retro[i]) != 0) i++;
                //Retrograde from 2 to 25 April 2024, Mercury goes back over 0 degrees into Pisces (11)
                double[] values = new double[4];
                // values[3] comes back as the speed.
                double degree = astronomy.CalcDegreeWithSpeed(4, (double)days[i], ref values);
                Assert.Equal(11, Convert.ToInt32(signs[i]));
                // The entry sits at 0 degrees, the boundary crossed backward into Pisces.
                Assert.InRange(Host.Distance(degree, 0.0), 0.0, 0.001);
                Assert.True(values[3] < 0);
                Assert.InRange((double)days[i], DayNumber(Date("02/04/2024"), 0), DayNumber(Date("25/04/2024"), 0));
                Assert.InRange(count, 16, 40);
            }
            byte[] retroFlags, entered, enteredNakshatras;
            double[] boundaries, times;
            panchang.CallNextRasiNakshatra(Date("01/03/2024"), 4, false, 0, out retroFlags, out boundaries, out times, out entered, out enteredNakshatras, out _, out _);
            // The first entry flagged 0 is the backward one; it enters sign 11 and star 26, the
            // last of each counted from 0.
            int back = Array.IndexOf(retroFlags, (byte)0);
            Assert.Equal(new[] { 11, 26 }, new int[] { entered[back], enteredNakshatras[back] });
        }

        [Theory]
        [InlineData(2, "21/07/2024", 273)]  //the Moon at 272.69 degrees (Swiss Ephemeris, Lahiri)
        [InlineData(1, "06/08/2024", 111)]  //the Sun at 110.09
        [InlineData(8, "01/07/2024", 347)]  //Rahu, going back, at 347.03
        [InlineData(4, "05/03/2024", 327)]  //Mercury at 326.32
        [InlineData(4, "20/04/2024", 352)]  //Mercury, retrograde, at 352.93
        public void DegreeEntriesStartAtTheNextWholeDegree(int planet, string date, int degree)
        {
            SetClass set = Host.Birth(date, "12:00:00");
            byte[] signs;
            double[] degrees, days;
            // Mode 3 lists entries by whole degrees; the first is the next whole degree in the
            // direction of motion.
            new Panchang().CallNextRasiNakshatra(Date(date), (byte)planet, false, 3, out _, out degrees, out days, out signs, out _, out _, out _);
            // Forward planets round up, 272.69 to 273; backward ones round down, 347.03 to 347 and
            // 352.93 to 352. signs[0] * 30 + degrees[0] rebuilds the longitude.
            Assert.Equal(degree, signs[0] * 30 + degrees[0], 3);
            // The entry comes after the set's moment and within 30 days of it.
            Assert.InRange(days[0] - set.DayNum, 0.0, 30.0);
        }

        [Fact]
        public void MoonDailyEntriesCoverTheLeapYear2024()
        {
            Host.Birth("01/01/2024", "12:00:00");
            string[] days, weekdays, pakshas, tithis, months;
            double[] degrees;
            int[] signs;
            DateTime[] dates;
            new Panchang().CallPlanetentryReport(Date("01/01/2024"), out days, out weekdays, out degrees, out signs, out _, out pakshas, out tithis, out months, out dates);
            // 366 rows for the leap year.
            Assert.Equal(366, dates.Length);
            Assert.Equal(new DateTime(2024, 12, 31), dates[365]);
            Assert.Equal("31", days[365]);
            //The Moon of each day at the hour of the set (12:00): 29 February, the 60th day
            double moon = new Astronomy().CalcDegreePanchang(2, DayNumber(Date("29/02/2024"), 12.0));
            // The 29th of February is index 59: 31 days of January and 28 of February come before
            // it.
            Assert.Equal((int)(moon / 30), signs[59]);
            // The sign is the integer part of moon / 30 and the degree its remainder.
            Assert.Equal(moon % 30, degrees[59], 1e-6);
        }

        [Fact]
        public void MercuryIsCombustAroundItsSuperiorConjunction()
        {
            Host.Birth("01/01/2024", "12:00:00");
            double[] days;
            bool[] rising;
            new Panchang().CallPlanetCombust(Date("01/01/2024"), 4, out days, out rising);
            //Superior conjunction 28 February 2024 (USNO): Mercury sets in the Sun's glare before it and rises after it
            double conjunction = DayNumber(Date("28/02/2024"), 12.0);
            Assert.InRange(conjunction - days[0], 5.0, 25.0);
            Assert.InRange(days[1] - conjunction, 5.0, 25.0);
            //at both ends its distance from the Sun at sunset, as the code measures it, is its limit for Mercury beyond the Sun:
            //10 degrees (11 on the near side)
            Astronomy astronomy = new Astronomy();
            // InitCombust is called on this fresh instance before GetCombustFlag.
            astronomy.InitCombust();
            for (int end = 0; end < 2; end++)
            {
                double distance = 0;
                astronomy.GetCombustFlag(days[end], 4, ref distance);
                Assert.Equal(10.0, Math.Abs(distance), 0.001);
            }
        }

        [Fact]
        public void EphemerisTablesOfAChart()
        {
            SetClass set = Host.Birth("20/03/2024", "00:00:00");
            Panchang panchang = new Panchang();
            double[] degrees;
            byte[] nakshatras, subLords, combust, retro, signs;
            int[] charans;
            panchang.CallEphemeries(set.DOB, out degrees, out nakshatras, out subLords, out combust, out retro, out charans, out signs);
            // Thirteen points, 0 to 12.
            for (int i = 0; i < 13; i++)
            {
                Assert.InRange(Host.Distance(signs[i] * 30 + degrees[i], set.PlanetDegree[i]), 0.0, 1E-06);
                // Stars and padas are 1-based: 100 degrees gives star floor(7.5) + 1 = 8, and pada
                // 100 × 108 / 360 = 30, 30 % 4 + 1 = 3.
                Assert.Equal(Math.Floor(set.PlanetDegree[i] * 27 / 360) + 1, nakshatras[i]);
                Assert.Equal(Math.Floor(set.PlanetDegree[i] * 108 / 360) % 4 + 1, charans[i]);
            }
            //Local sidereal time at midnight IST: Meeus (12.4) at 18:30 UT on 19 March, plus 77.2 degrees east
            string[] dates;
            double[] midnight, noon, birth;
            panchang.CallSiderialTime(set.DOB, out dates, out midnight, out noon, out birth);
            // Hours, compared after rounding to two decimals.
            Assert.Equal(11.4995, midnight[0], 2);
            //The lagna of each sign ends when the ascendant reaches the sign's end
            Hashtable days, weekdays, lagnaEnds;
            double ayanamsa;
            ushort index;
            panchang.CallAscEndingReport(set.DOB, out days, out weekdays, out lagnaEnds, out ayanamsa, out index);
            Astronomy astronomy = new Astronomy();
            // Row 0 holds twelve ends, one per sign.
            double[] ends = (double[])lagnaEnds[0];
            // Sign s ends at s × 30 degrees.
            for (int sign = 1; sign <= 12; sign++)
                Assert.InRange(Host.Distance(astronomy.CalcAscendant(ends[sign - 1]), sign * 30.0), 0.0, 0.01);
        }

        [Fact]
        public void TenDayEphemerisOfTheAyanamsaAlone()
        {
            //Option 14, past the thirteen planets, takes no planet: its ten days still run, over the leap day of 2024
            Host.Birth("26/02/2024", "12:00:00");
            byte[] dates;
            // 14 is past the thirteen points; the dates still step over the 29th of February into
            // March.
            new Panchang().CallEphemeriesOthers(Date("26/02/2024"), 14, out _, out _, out dates, out _, out _, out _, out _, out _, out _);
            Assert.Equal(new byte[] { 26, 27, 28, 29, 1, 2, 3, 4, 5, 6 }, dates[0..10]);
        }

        [Fact]
        public void MonthlyEphemerisStepsFromTheLastDayOfAMonth()
        {
            Host.Birth("31/01/2024", "12:00:00");
            DateTime[] dates;
            new Panchang().CallEphemeriesReportBen(Date("31/01/2024"), out _, out _, out _, out _, out _, out _, out _, out _, out dates);
            //A month at a time from 31 January: the month's last day when it is shorter
            Assert.Equal(new[] { new DateTime(2024, 1, 31), new DateTime(2024, 2, 29), new DateTime(2024, 3, 31), new DateTime(2024, 4, 30) }, dates[0..4]);
            // The twelfth row is the year's last day.
            Assert.Equal(new DateTime(2024, 12, 31), dates[11]);
        }

        [Theory]
        [InlineData("10/07/2023", 4, 0)]    //amanta Ashadha, before the adhik month
        [InlineData("20/07/2023", 5, 1)]    //adhik Shravan, 18 July to 16 August 2023
        [InlineData("20/08/2023", 5, 2)]    //nija Shravan, after the adhik month
        public void AdhikShravan2023(string date, int month, int adhik)
        {
            Host.Birth(date, "12:00:00");
            // OptCalanderMode is a shared static; it is put back to 0 before the assertion so a
            // failed check cannot leave mode 7 for other tests, though an exception from the call
            // itself would.
            GlobalFunction.OptCalanderMode = 7;
            int paksha, tithi, samvat, saka, mah, adhikFlag;
            new Panchang().CallAfterCalanderChange(Date(date), out paksha, out tithi, out samvat, out saka, out mah, out adhikFlag);
            GlobalFunction.OptCalanderMode = 0;
            Assert.Equal(new[] { month, adhik }, new[] { mah, adhikFlag });
        }

        [Theory]
        [InlineData(0, 5, 10, 1946)] //Indian national calendar: Sravana from 23 July, its 10th day; Saka 1946 from 21 March 2024
        [InlineData(2, 5, 16, 1431)] //Bengali, months from Chaitra (the Sun in Pisces): Srabon, from the day after the Sun entered
                                     //Cancer (16 July, drikpanchang's Karka Sankranti); Bangabda 1431 from April 2024
        [InlineData(4, 4, 17, 1199)] //Malayalam, months from Medam (the Sun in Aries): Karkidakam, from 16 July; Kollam year 1199 until Chingam
        [InlineData(6, 5, 12, 1946)] //Chaitradi purnimanta: Shravana, Krishna Dwadashi, the day after Kamika Ekadashi (31 July)
        public void RegionalCalendarDatesOf1August2024(int mode, int month, int day, int era)
        {
            Host.Birth("01/08/2024", "12:00:00");
            // As in AdhikShravan2023, the mode is reset before asserting.
            GlobalFunction.OptCalanderMode = (byte)mode;
            Panchang panchang = new Panchang();
            int mah, adhik, tithi, paksha, samvat, saka;
            panchang.GetMah(Date("01/08/2024"), out mah, out adhik, out tithi, out paksha);
            panchang.GetSamvat(Date("01/08/2024"), out samvat, out saka);
            GlobalFunction.OptCalanderMode = 0;
            Assert.Equal(new[] { month, day, 2081, era }, new[] { mah, tithi, samvat, saka }); //Vikram samvat 2081 from April 2024
        }

        [Fact]
        public void ChaitradiDatesOfAdhikAndNijaShravan2023()
        {
            Host.Birth("01/08/2023", "12:00:00");
            Panchang panchang = new Panchang();
            //Shravan (4) Shukla Pratipada begins at the new moon: adhik 17 July 18:32 UT, nija 16 August 09:38 UT (USNO)
            Assert.InRange(Math.Abs(panchang.ChaitradiToGregorian(2080, 4, 1, 0, 0) - DayNumber(Date("17/07/2023"), 18.533 + 5.5)) * 1440, 0.0, 3.0);
            Assert.InRange(Math.Abs(panchang.ChaitradiToGregorian(2080, 4, 2, 0, 0) - DayNumber(Date("16/08/2023"), 9.633 + 5.5)) * 1440, 0.0, 3.0);
        }

        [Fact]
        public void BhayatAndBhabhogOfTheBirthNakshatra()
        {
            SetClass set = Host.Birth();
            Panchang panchang = new Panchang();
            //Ghatis (60 a day) from the Moon's entry into Pushya (93°20') to its exit (106°40'), and to the birth
            double entry = MoonReaches(280.0 / 3, set.DayNum), exit = MoonReaches(320.0 / 3, set.DayNum);
            // Day differences times 60 give ghatis: a star lasting 1.05 days is 63 ghatis.
            Assert.Equal((exit - entry) * 60, panchang.GetBhabhog(set.DOB), 0.001);
            Assert.Equal((set.DayNum - entry) * 60, panchang.GetBhayat(set.DOB), 0.001);
        }

        //The day number, within a day and a half of a time, at which the Moon reaches a degree
        private static double MoonReaches(double degree, double around)
        {
            Astronomy astronomy = new Astronomy();
            // Bisection over three days around the time; the Moon covers about 40 degrees in that
            // window, so only one crossing lies in it.
            double before = around - 1.5, after = around + 1.5;
            // 1e-7 day is under 9 milliseconds.
            while (after - before > 1e-7)
            {
                double middle = (before + after) / 2;
                // The Moon is behind the degree when it lies in the half circle below it, from
                // degree - 180 to degree; a distance under 90 from degree - 90 tests that.
                if (Host.Distance(astronomy.CalcDegreePanchang(2, middle), degree - 90) < 90) before = middle; //still behind it
                else after = middle;
            }
            // before is the last time found still behind the degree.
            return before;
        }
    }
}
