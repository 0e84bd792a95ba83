using System;
using DallaRa;

//Does what a host program does: opens the databases, creates the sets, fills a birth and asks for the chart.
GlobalFunction.SetDBPath = AppContext.BaseDirectory;
GlobalFunction.ActiveSet = new SetClass();
GlobalFunction.MaleSet = GlobalFunction.ActiveSet;
GlobalFunction.FemaleSet = new SetClass();
GlobalFunction.VarshPhalSet = new SetClass();
GlobalFunction.MuSet1 = new SetClass();
GlobalFunction.MuSet2 = new SetClass();
GlobalFunction.TransitChartSet = new SetClass();

SetClass birth = GlobalFunction.ActiveSet;
birth.Name = "Example";
birth.Sex = 0;
birth.DOB.StrToDtType("15/08/1985");
birth.TOB.StrToTmType("10:30:00");
birth.Latitude.StrToLatLongType("28:36:00N");
birth.Longitude.StrToLatLongType("77:12:00E");
birth.Zone.StrToLatLongType("82:30:00E");
birth.TCor = 0;

Astronomy astronomy = new Astronomy();
astronomy.SetAstroData();

string[] names = { "Asc", "Sun", "Moon", "Mars", "Mercury", "Jupiter", "Venus", "Saturn", "Rahu", "Ketu", "Uranus", "Neptune", "Pluto" };
Console.WriteLine("{0} {1} {2}, {3} {4}", birth.Name, birth.DOB.DateToStr(), birth.TOB.TimeToStrFull(), birth.Latitude.LatLongToStrShort() + birth.Latitude.Direction, birth.Longitude.LatLongToStrShort() + birth.Longitude.Direction);
Console.WriteLine("Ayanamsa {0:F4}", birth.Dayan);
Console.WriteLine("Planet      Degree  Rasi  Nakshatra  Retro  Combust");
for (int i = 0; i < 13; i++)
    Console.WriteLine("{0,-8} {1,9:F4} {2,5} {3,10} {4,6} {5,8}", names[i], birth.PlanetDegree[i], birth.Rasi[i], birth.Nakshatra[i], birth.Retro[i], birth.Combust[i]);
Console.WriteLine("House  KP cusp");
for (int i = 1; i <= 12; i++)
    Console.WriteLine("{0,5} {1,9:F4}", i, birth.Cusp[i]);

double[] dasha;
int periods;
string[] dates;
short[] lords;
new Dashas().CallDashaPredictionCalc(3, 0, out dasha, out periods, out dates, out lords, 0);
Console.WriteLine("Vimshottari dasha now: {0} mahadasha, {1} bhukti from {2}", names[(int)dasha[15]], names[(int)dasha[16]], dates[0]);
