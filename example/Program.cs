/*
 * Sets the library's global database path and ayanamsa option, creates every chart set, and fills
 * the active set with one birth. Astronomy.SetAstroData then computes the chart, and the program
 * prints planets, KP cusps, the running Vimshottari periods and the panchang of the birth date.
 * All of these are read back from that same set object. The globals are all assigned before any
 * calculation object is created.
 */
using System;
using DallaRa;

//Does what a host program does: opens the databases, creates the sets, fills a birth and asks for the chart.
GlobalFunction.SetDBPath = AppContext.BaseDirectory;
GlobalFunction.OptAyanamsaName = 'L';
GlobalFunction.ActiveSet = new SetClass();
// MaleSet and ActiveSet refer to one object, so the birth filled below is seen through both.
GlobalFunction.MaleSet = GlobalFunction.ActiveSet;
GlobalFunction.FemaleSet = new SetClass();
GlobalFunction.VarshPhalSet = new SetClass();
GlobalFunction.MuSet1 = new SetClass();
GlobalFunction.MuSet2 = new SetClass();
GlobalFunction.TransitChartSet = new SetClass();

// birth is the active set itself, not a copy, so everything printed below is read from it.
SetClass birth = GlobalFunction.ActiveSet;
birth.Name = "Example";
birth.Sex = 0;
birth.DOB.StrToDtType("15/08/1985");
birth.TOB.StrToTmType("10:30:00");
birth.Latitude.StrToLatLongType("28:36:00N");
birth.Longitude.StrToLatLongType("77:12:00E");
// The time zone is parsed with the same degree format as a longitude.
birth.Zone.StrToLatLongType("82:30:00E");
birth.TCor = 0;

Astronomy astronomy = new Astronomy();
astronomy.SetAstroData();

string[] names = { "Asc", "Sun", "Moon", "Mars", "Mercury", "Jupiter", "Venus", "Saturn", "Rahu", "Ketu", "Uranus", "Neptune", "Pluto" };
Console.WriteLine("{0} {1} {2}, {3} {4}", birth.Name, birth.DOB.DateToStr(), birth.TOB.TimeToStrFull(), birth.Latitude.LatLongToStrShort() + birth.Latitude.Direction, birth.Longitude.LatLongToStrShort() + birth.Longitude.Direction);
Console.WriteLine("Ayanamsa {0:F4}", birth.Dayan);
Console.WriteLine("Planet      Degree  Rasi  Nakshatra  Retro  Combust");
// names holds 13 labels, Asc first, one for each index printed here.
for (int i = 0; i < 13; i++)
    Console.WriteLine("{0,-8} {1,9:F4} {2,5} {3,10} {4,6} {5,8}", names[i], birth.PlanetDegree[i], birth.Rasi[i], birth.Nakshatra[i], birth.Retro[i], birth.Combust[i]);
Console.WriteLine("House  KP cusp");
// Houses are read at indices 1 to 12.
for (int i = 1; i <= 12; i++)
    Console.WriteLine("{0,5} {1,9:F4}", i, birth.Cusp[i]);

double[] dasha;
int periods;
string[] dates;
short[] lords;
new Dashas().CallDashaPredictionCalc(3, 0, out dasha, out periods, out dates, out lords, 0);
// dasha[15] and dasha[16] are cast to int and used as indices into names, so a value of 2 prints
// "Moon".
Console.WriteLine("Vimshottari dasha now: {0} mahadasha, {1} bhukti from {2}", names[(int)dasha[15]], names[(int)dasha[16]], dates[0]);

//The day's panchang at sunrise, as a host reads it from Panchang
string[] tithis = { "Pratipada", "Dwitiya", "Tritiya", "Chaturthi", "Panchami", "Shashthi", "Saptami", "Ashtami", "Navami", "Dashami", "Ekadashi", "Dwadashi", "Trayodashi", "Chaturdashi", "Purnima" };
string[] nakshatras = { "Ashwini", "Bharani", "Krittika", "Rohini", "Mrigashira", "Ardra", "Punarvasu", "Pushya", "Ashlesha", "Magha", "Purva Phalguni", "Uttara Phalguni", "Hasta", "Chitra", "Swati", "Vishakha", "Anuradha", "Jyeshtha", "Mula", "Purva Ashadha", "Uttara Ashadha", "Shravana", "Dhanishta", "Shatabhisha", "Purva Bhadrapada", "Uttara Bhadrapada", "Revati" };
string[] yogas = { "Vishkambha", "Priti", "Ayushman", "Saubhagya", "Shobhana", "Atiganda", "Sukarma", "Dhriti", "Shula", "Ganda", "Vriddhi", "Dhruva", "Vyaghata", "Harshana", "Vajra", "Siddhi", "Vyatipata", "Variyan", "Parigha", "Shiva", "Siddha", "Sadhya", "Shubha", "Shukla", "Brahma", "Indra", "Vaidhriti" };
string[] karanas = { "Bava", "Balava", "Kaulava", "Taitila", "Garaja", "Vanija", "Vishti", "Shakuni", "Chatushpada", "Naga", "Kimstughna" };
short[] day;
double[] endings;
string moonrise, moonset;
new Panchang().CallPanchang1(birth.DOB, out day, out endings, out moonrise, out moonset);
TmType sunrise = new TmType();
Console.WriteLine("Sunrise {0}", sunrise.TimeStr(endings[1]));
// day[4] is taken as the tithi, 1 to 15, within the half that day[3] gives. A 15 with day[3] equal
// to 1 prints Amavasya; otherwise tithis[day[4]-1] is used, so a 15 with day[3] equal to 0 gives
// tithis[14], Purnima.
Console.WriteLine("Tithi {0} {1} to {2}, nakshatra {3} to {4}", day[3] == 0 ? "Shukla" : "Krishna", day[4] == 15 && day[3] == 1 ? "Amavasya" : tithis[day[4] - 1], Clock(endings[0]), nakshatras[day[6]], Clock(endings[4]));
// day[7] and day[8] index yogas and karanas from 0.
Console.WriteLine("Yoga {0} to {1}, karana {2} to {3}", yogas[day[7]], Clock(endings[5]), karanas[day[8]], Clock(endings[6]));

//Local hours as hh:mm (24 and more: after midnight); 0 when it does not end before the next sunrise
static string Clock(double hours)
{
    TmType time = new TmType();
    // The hour count is turned into a TmType before it is formatted.
    time.NumToTmType(hours);
    return time.TimeToStr();
}
