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

            //Numerology: the letters A to Z and digits 1 to 9 of a name, in the order of its letter table
            { 1246004488, "A" }, { 1246004480, "B" }, { 1246004504, "C" }, { 1246004496, "D" }, { 1246007731, "E" },
            { 1246009167, "F" }, { 1246007724, "G" }, { 1246004520, "H" }, { 1246004512, "I" }, { 1246004536, "J" },
            { 1246004528, "K" }, { 1246004680, "L" }, { 1246004672, "M" }, { 1246007371, "N" }, { 1246004696, "O" },
            { 1246007388, "P" }, { 1246004688, "Q" }, { 1246004712, "R" }, { 1246007700, "S" }, { 1246004704, "T" },
            { 1246004728, "U" }, { 1246004720, "V" }, { 1246007708, "W" }, { 1246004616, "X" }, { 1246004608, "Y" },
            { 1246004632, "Z" }, { 1246009561, "1" }, { 1246009553, "2" }, { 1246004624, "3" }, { 1246009589, "4" },
            { 1246009577, "5" }, { 1246009485, "6" }, { 1246009569, "7" }, { 1246004648, "8" }, { 1246004640, "9" },
            //Numerology: separators (Yogas separates yoga numbers and planets with the same ",")
            { 1246008073, " " }, { 1246008177, "," }, { 1246008065, ", " }, { 1246007907, "/" }, { 1246007931, ":" }, { 1246008185, "(" },
            //Numerology: prediction tables (service's Prediction.TableName)
            { 1246004664, "NumBirthDay" }, { 1246004302, "NumName" }, { 1246004319, "NumLucky" },
            { 1246004332, "NumRadicalLucky" }, { 1246004348, "NumNameRelation" }, { 1246004231, "NumRemedies" },
            //OnlineDBService: server kinds, schema names, SQL and the address it probes
            { 1246008364, "SQLServer" }, { 1246008380, "Access" }, { 1246008517, "Tables" }, { 1246008528, "TABLE_NAME" },
            { 1246008525, "_" }, { 1246008501, "TableName" }, { 1246007923, "http://www.astro-vendor.example" },
            { 1246008088, "CREATE TABLE " }, { 1246008099, " (" }, { 1246008121, ")" },
            { 1246008113, "INSERT INTO TableDetails (SSNo, FileName, TableName, UpdatedOn) VALUES('" }, { 1246008197, "','" }, { 1246008510, "')" },
            { 1246008551, "SELECT SSNo, FileName, TableName, UpdatedOn FROM TableDetails WHERE (TableName='" },
            { 1246008211, "UPDATE TableDetails SET UpdatedOn='" }, { 1246007885, "' WHERE TableName='" }, { 1246007915, "'" },
            { 1246008133, "SELECT SqliteType, ServerType FROM TypeMap" },

            //Matrimony: the label of a kuta that scores nothing, and its prediction tables
            { 1246009159, "Dosha" }, { 1246009183, "MatchRasi" }, { 1246009199, "MatchTaraMars" }, { 1246009215, "MatchNadi" },
            { 1246009103, "MatchFifthHouse" }, { 1246009119, "MatchLord" }, { 1246009135, "MatchGeneral" },
            //Dashas: date (BC charts, others) and time of a period that starts outside the life span
            { 1246006073, "--/--/---- BC" },
            { 1246006216, "--/--/----" },
            { 1246006239, "--:--" },
            //Horary (StringDecoder): the table of its predictions
            { 1231561912, "HoraryPrediction" },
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

    /// <summary>The same string table, by the name Matrimony reads it</summary>
    internal static class StringTable
    {
        internal static string Get(int id) { return c.wg(id); }
    }
}
