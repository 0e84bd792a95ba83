/*
 * Fixed English texts for Mundane's tables, returned by parameterless static methods. Most return
 * a literal; one returns the platform's line break. They share no state and need no order of
 * calls, so a change to a text shows up at the next call.
 */
namespace DallaRa.ConCoalition
{
    /// <summary>
    /// The texts of Mundane's tables: the column names and row labels of its DataTables (names within one
    /// table differ), and the table and column of the service's database that the Rohini chakra reads
    /// </summary>
    internal static class CalcAreaLocalization
    {
        #region Column names
        /// <summary>
        /// Column names are given as methods rather than constants, so callers read them at run
        /// time and a table built with one of them must be read with the same method.
        /// </summary>
        internal static string LCoalition1034() { return "Value"; }
        internal static string LCoalition1031() { return "Number"; }
        internal static string LCoalition1009() { return "Item"; }
        internal static string LCoalition1039() { return "DayNumber"; }
        internal static string LCoalition1040() { return "Lord"; }
        internal static string LCoalition1041() { return "Direction"; }
        internal static string LCoalition1010() { return "Index"; }
        internal static string LCoalition1048() { return "Class"; }
        #endregion

        #region Row labels
        internal static string LCoalition1044() { return "Moon"; }
        internal static string LCoalition1045() { return "Time"; }
        internal static string LCoalition1046() { return "Time slot"; }
        internal static string LCoalition1047() { return "Navamsa"; }
        internal static string LCoalition1068() { return "Moon"; }
        internal static string LCoalition1058() { return "Nakshatra"; }
        internal static string LCoalition1070() { return "Sun and Moon"; }
        internal static string LCoalition1081() { return "Yoga"; }
        internal static string LCoalition1056() { return "Lagna"; }
        internal static string LCoalition1064() { return "Rasi"; }
        internal static string LCoalition1073() { return "Sunrise"; }
        internal static string LCoalition1082() { return "Weekday"; }
        /// <summary>
        /// This label is Environment.NewLine, so it is "\r\n" on Windows and "\n" elsewhere, not a
        /// fixed literal.
        /// </summary>
        internal static string LCoalition1090() { return System.Environment.NewLine; }
        #endregion

        #region Database names (stubs/ServiceData.sql, mundane section)
        /// <summary>
        /// These two names have to match the service database as it stands; changing either text
        /// changes which table or column is read.
        /// </summary>
        internal static string LCoalition1059() { return "RohiniPredictions"; }
        internal static string LCoalition1038() { return "Prediction"; }
        #endregion
    }
}
