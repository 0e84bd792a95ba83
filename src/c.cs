using System;
using System.Collections.Generic;

namespace DallaRa
{
    /// <summary>The library's string table: the text of each string id the code reads</summary>
    internal static class c
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            //Astronomy: moonrise and moonset text when there is none that day
            { 1246017293, "--:--" },
            //Panchang: date format and time of day of its reports, the BinaryFile database, and the columns of its festival results table
            { 1246008974, "dd/MM/yyyy" },
            { 1246011127, "00:00:00" },
            { 1246011275, "BinaryFile" },
            { 1246010182, "SELECT min(FTITHT) as FTITHT from BINARY_FILE" },
            { 1246010236, "SELECT max(FTITHT) as FTITHT from BINARY_FILE" },
            { 1246007443, "FDATE" },
            { 1246007487, "FEVENTFLAGS" },
            { 1246010521, "NDAYINMONTH" },
            { 1246010519, "NMONTH" },
            { 1246010531, "NYEAR" },
            { 1246010552, "SEVENTDATE" },
            { 1246010185, "SDAY" },
        };

        internal static string wg(int id)
        {
            return strings[id];
        }
    }
}
