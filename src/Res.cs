using System;
using System.Collections.Generic;

namespace DallaRa
{
    /// <summary>The tables Astrology reads by name: comma lists of numbers</summary>
    internal static class Res
    {
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            //Pindayu (CalcPindayu 3) and Nisargayu (CalcPindayu 5): full years of the Sun to Saturn
            { "PLDegSakNear", "19,25,15,12,15,21,20" },
            { "PLDegSakAvgr", "20,1,2,9,18,20,50" },
            //Deep exaltation points of the Sun to Saturn in degrees, from which the Pindayu arc is counted
            { "COMBUSTDEG", "10,33,298,165,95,357,200" },
            //Longevity summary: years of each sign Aries to Pisces (the Kalachakra years of its lord)
            { "DVAYUH", "7,16,9,21,5,9,16,7,10,4,4,10" },
            //Houses whose sign numbers are added for the father's span (the kendras)
            { "PITRUVAYU", "1,4,7,10" },
            //Upper limits of the count of nakshatras from the Sun to the Moon for each class of the mother's span
            { "MATRUAYU", "9,18,27" },
            //Planets whose longitudes are added for the Jaimini span
            { "jupiter", "5" },
            { "venus", "6" },
            { "saturn", "7" },
            { "mars", "3" },
            //Houses from which a benefic halves the loss of a malefic in the lagna, and the benefics
            { "LASTLORD", "5,7,9" },
            { "chmetu", "2" },
            { "utmem", "4" },
            { "chmem", "5" },
            { "utmetu", "6" },
        };

        internal static string GetString(string key)
        {
            return strings[key];
        }
    }
}
