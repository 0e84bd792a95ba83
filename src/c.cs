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
            //Yogas: separator of the yoga numbers and of the planets of a yoga
            { 1246008177, "," },
        };

        internal static string wg(int id)
        {
            return strings[id];
        }
    }
}
