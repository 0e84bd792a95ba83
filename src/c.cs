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
            //Dashas: date (BC charts, others) and time of a period that starts outside the life span
            { 1246006073, "--/--/---- BC" },
            { 1246006216, "--/--/----" },
            { 1246006239, "--:--" },
            //Horary (StringDecoder): the table of its predictions
            { 1231561912, "HoraryPrediction" },
        };

        internal static string wg(int id)
        {
            return strings[id];
        }
    }
}
