/*
 * Acts as the data layer for the rest of the program. Most methods create a CallWebDeg.Service
 * client for each call, forward their arguments together with GlobalFunction.ClientId, and unpack
 * the first row of the DataSet that comes back. Text lookups also read a language table name and a
 * font code from that result and store them in GlobalFunction.TableLangName and LanguageFontCode.
 * They then call GetFontfamilyToPrediction, which turns that pair into
 * GlobalFunction.PredictionFontFamily, so callers should read the font family only after the
 * lookup returns. A second path uses GlobalFunction.Adobe_Cs_Conn directly, for scalar reads and
 * for the Update* methods that write text as bytes through
 * GlobalFunction.PredictionUpdateQueryStr. Most wrappers catch every exception and return an empty
 * or default value, while the single-row text readers and the Update* methods let exceptions reach
 * the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Net.Mail;
using System.IO;
using System.Web;

namespace DallaRa
{
    /// <summary>
    /// Instance and static methods write the same static fields and GlobalFunction state, so
    /// separate instances do not isolate their callers from each other.
    /// </summary>
    public class DBModule
    {
        internal static SqlDataAdapter DataAdapter;        //SQL Data Adapter Obj
        /// <summary>
        /// Scratch table shared by every caller. GetAyannamsaValue, GetYogaNames, GetYogaDetails
        /// and GetCategories each replace it, so its contents belong to whichever of them ran last.
        /// </summary>
        internal static DataTable tblCSDB;                 //DataTable Object
        internal String CompleteDBName = "English";

        internal DBModule()
        {

        }
        internal static void GetConnection()
        {
        }

        //DBModule Name Space Method To Get Ayannamsa Table
        internal static void GetAyannamsaValue()
        {
            try
            {
                tblCSDB = new DataTable();
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                // Only the first table of the service result is used. An empty DataSet throws
                // here, and the catch then leaves the GlobalFunction arrays as they were.
                tblCSDB = objWeb.GetDBAyanamsaValue().Tables[0];
                int p = 0;

                // Each row gets three short slots, so row j fills indices 3j, 3j+1 and 3j+2. The
                // year array and the decimal array get one slot per row.
                GlobalFunction.AyanamsaValue = new short[tblCSDB.Rows.Count * 3];
                GlobalFunction.Yearhash = new double[tblCSDB.Rows.Count];
                GlobalFunction.Decimalhash = new double[tblCSDB.Rows.Count];

                // The arrays are replaced before the loop. If a row fails to parse, earlier rows
                // keep their values and every later slot stays zero.
                for (int j = 0; j < tblCSDB.Rows.Count; j++)
                {
                    // Column 0 is a semicolon-separated string with at least four fields, and
                    // field 1 holds three slash-separated parts stored in reverse order. For
                    // example, 'a;12/05/2000;1900;23.5' gives AyanamsaValue 2000, 5, 12, Yearhash
                    // 1900 and Decimalhash 23.5 (parsed with the current culture).
                    string[] s1 = tblCSDB.Rows[j][0].ToString().Split(';');
                    string[] s2 = s1[1].Split('/');
                    // Convert.ToInt16 throws on an empty part or on a value outside -32768 to
                    // 32767, and the catch then ends the whole loop.
                    GlobalFunction.AyanamsaValue[p] = Convert.ToInt16(s2[2]);
                    p++;
                    GlobalFunction.AyanamsaValue[p] = Convert.ToInt16(s2[1]);
                    p++;
                    GlobalFunction.AyanamsaValue[p] = Convert.ToInt16(s2[0]);
                    p++;
                    GlobalFunction.Yearhash[j] = Convert.ToDouble(s1[2]);
                    GlobalFunction.Decimalhash[j] = Convert.ToDouble(s1[3]);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Lowers each character's code by its 1-based position within its block of eight, and the
        /// position restarts at 1 every eight characters. For example, 'abc' becomes three
        /// backticks (97-1, 98-2, 99-3). The Update* methods apply it just before turning text into
        /// bytes.
        /// </summary>
        public static string EncodeString(string InputStr)
        {
            string OutputStr = string.Empty;
            try
            {
                int i;
                int StrLength = InputStr.Length;
                int mul = 0;
                // mul counts the full blocks of eight. For a 10-character input mul is 1: the
                // first loop shifts characters 0-7 by 1-8, and the second loop shifts characters
                // 8-9 by 1-2.
                mul = (StrLength / 8);
                for (i = 0; i < mul; i++)
                {
                    for (byte j = 1; j <= 8; j++)
                    {
                        OutputStr += (Strings.Chr(Strings.Asc(InputStr.Substring(i * 8 + j - 1, 1)) - j)).ToString();
                    }
                }
                // After the first loop i equals mul, so i * 8 is the start of the trailing partial
                // block. When the length is a multiple of eight, this loop does not run.
                for (byte k = 1; k <= (StrLength % 8); k++)
                {
                    OutputStr += (Strings.Chr(Strings.Asc(InputStr.Substring(i * 8 + k - 1, 1)) - k)).ToString();
                }
            }
            catch (Exception)
            {
            }
            // A null input, or a shifted code that Chr rejects, ends in the catch. Whatever was
            // built up to that point is returned, which is empty for null.
            return OutputStr;
        }

        internal void GetAppVersion()
        {
            try
            {
                // GetExecuteScalar returns null for a missing or empty Version. ToString then
                // throws into the empty catch, which leaves CurrVersion unchanged.
                GlobalFunction.CurrVersion = GetExecuteScalar("SELECT Version FROM AppVersion WHERE FontCode = '" + GlobalFunction.LanguageFontCode + "'").ToString();
            }
            catch
            {
            }
        }

        internal void GetByte()
        {
            try
            {
                string[] TempArray = null;
                // SettingByte is a comma-separated list of unsigned 16-bit numbers, so '3,0,12'
                // becomes {3, 0, 12}. A null scalar throws before the array is replaced, so the
                // old array survives. A bad entry throws after the array is replaced, leaving the
                // new array filled only up to that entry.
                string TempStr = GetExecuteScalar("SELECT SettingByte FROM MasterSetting WHERE FontCode = '" + GlobalFunction.LanguageFontCode + "'").ToString();
                string Str = TempStr;
                TempArray = Str.Split(',');
                int i;
                GlobalFunction.BioDefaultBytes = new ushort[TempArray.Length];
                for (i = 0; i < TempArray.Length; i++)
                {
                    GlobalFunction.BioDefaultBytes[i] = Convert.ToUInt16(TempArray[i]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Has no catch, so an empty result or a font code that does not fit a byte throws to the
        /// caller. The first row holds the text in column 0, the language table name in column 1
        /// and the font code in column 2. The last two must be stored before
        /// GetFontfamilyToPrediction runs, because it reads them.
        /// </summary>
        internal string GetPredictionText(string TableName, ushort Key1, ushort Key2, ushort Key3, ushort Key4, ushort Key5, ushort Key6, ushort Key7, ushort Key8, ushort Key9)
        {
            DataSet ds = new DataSet();
            string prediction = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            // The call also passes GlobalFunction.ActiveSet.Sex, so ActiveSet must be set before
            // this method is called.
            ds = objWeb.GetPredictionText(TableName, Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9, GlobalFunction.ActiveSet.Sex, GlobalFunction.ClientId);
            prediction = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return prediction;
        }

        /// <summary>
        /// Same row layout and failure behaviour as GetPredictionText, keyed by a shloka index and
        /// a sub-index instead of nine keys.
        /// </summary>
        internal string GetShlokas(string TableName, ushort ShlokaIndex, ushort SubIndex)
        {
            DataSet ds = new DataSet();
            string shloka = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            ds = objWeb.GetShlokas(TableName, ShlokaIndex, SubIndex, GlobalFunction.ClientId);
            shloka = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return shloka;
        }

        /// <summary>
        /// The service returns two tables: table 0 lists the yogas, and the first row of table 1
        /// holds the language name and font code. YogaList is cleared only after both have been
        /// read, so a failed call leaves the caller's list with its previous contents.
        /// </summary>
        internal void GetYogaNames(string Category, ref List<string> YogaList)
        {
            try
            {
                SetDatabase("Yoga");
                tblCSDB = new DataTable();
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                DataSet ds = objWeb.GetYogaNameFromDb(Category, GlobalFunction.ClientId);
                tblCSDB = ds.Tables[0];
                GlobalFunction.TableLangName = ds.Tables[1].Rows[0][0].ToString();
                GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[1].Rows[0][1]);
                GetFontfamilyToPrediction();
                string YogaName = string.Empty;
                YogaList.Clear();
                for (int i = 0; i < tblCSDB.Rows.Count; i++)
                {
                    // Underscores are removed, not turned into spaces, so 'Raja_Yoga' becomes
                    // 'RajaYoga'. A result without a YogaName column throws and stops the loop,
                    // leaving a partial list.
                    YogaName = tblCSDB.Rows[i]["YogaName"].ToString().Replace("_", string.Empty);
                    YogaList.Add(YogaName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the description from column 0 and sets Result from column 1. Columns 2 and 3
        /// carry the language name and font code. Both outputs start empty, so a failure before the
        /// row is read returns two empty strings.
        /// </summary>
        internal string GetYogaDetails(byte YogaType, ushort YogaIndex, short SubIndex, out string Result)
        {
            string Description = string.Empty;
            Result = string.Empty;
            try
            {
                SetDatabase("Yoga");
                tblCSDB = new DataTable();
                string[] YogaDetails = new string[2];
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                DataSet ds = objWeb.GetDetailsForYoga(YogaType, YogaIndex, SubIndex, GlobalFunction.ClientId);
                YogaDetails[0] = ds.Tables[0].Rows[0][0].ToString();
                YogaDetails[1] = ds.Tables[0].Rows[0][1].ToString();
                GlobalFunction.TableLangName = ds.Tables[0].Rows[0][2].ToString();
                GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][3]);
                Result = YogaDetails[1];
                Description = YogaDetails[0];
                GetFontfamilyToPrediction();
            }
            catch (Exception)
            {
            }
            return Description;
        }

        /// <summary>
        /// Appends to CategoryList without clearing it, so calling twice with the same list adds
        /// every category twice. TrimToSize afterwards drops spare capacity.
        /// </summary>
        internal void GetCategories(ref ArrayList CategoryList)
        {
            try
            {
                tblCSDB = new DataTable();
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                DataSet ds = objWeb.GetCategoryFromHMaster(GlobalFunction.ClientId);
                tblCSDB = ds.Tables[0];
                GlobalFunction.TableLangName = ds.Tables[1].Rows[0][0].ToString();
                GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[1].Rows[0][1]);
                GetFontfamilyToPrediction();
                for (int i = 0; i < tblCSDB.Rows.Count; i++)
                {
                    CategoryList.Add(TextConverter.ConvertText(tblCSDB.Rows[i][0].ToString()));
                }
                CategoryList.TrimToSize();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// QuestionTable must already have ID, Question, Category and SubCategory columns. A
        /// missing column throws inside the loop, and the catch keeps the rows added so far. The
        /// service columns are read by position, 0 to 3.
        /// </summary>
        internal void GetQuestions(int CategoryIndex, ref DataTable QuestionTable)
        {
            try
            {
                DataTable TempTable = new DataTable();
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                DataSet ds = objWeb.GetQuestionsFromHMaster(CategoryIndex, GlobalFunction.ClientId);
                TempTable = ds.Tables[0];
                GlobalFunction.TableLangName = ds.Tables[1].Rows[0][0].ToString();
                GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[1].Rows[0][1]);
                GetFontfamilyToPrediction();
                // Clear runs only after the language row has been read, and it removes rows while
                // keeping the columns the loop writes into.
                QuestionTable.Clear();
                DataRow row;
                for (int i = 0; i < TempTable.Rows.Count; i++)
                {
                    row = QuestionTable.NewRow();
                    row["ID"] = TextConverter.ConvertText(TempTable.Rows[i][0].ToString());
                    row["Question"] = TextConverter.ConvertText(TempTable.Rows[i][1].ToString());
                    row["Category"] = TextConverter.ConvertText(TempTable.Rows[i][2].ToString());
                    row["SubCategory"] = TextConverter.ConvertText(TempTable.Rows[i][3].ToString());
                    QuestionTable.Rows.Add(row);
                }
            }
            catch (Exception)
            {
            }
        }

        internal int SaveBioDataToAdultData(ushort LagnaSignNo, string HPlace, string HPrashna, string HTajaGruha, string Varshpal, int HAyanamsa)
        {
            int ChartID = 0;
            try
            {
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                // ChartID stays 0 when the service call throws, so 0 covers both a failed call and
                // a service that returned 0.
                ChartID = objWeb.SaveDataToHoraryMaster(LagnaSignNo, HPlace, HPrashna, HTajaGruha, Varshpal, HAyanamsa, GlobalFunction.ClientId);
            }
            catch (Exception)
            {
            }
            return ChartID;
        }

        internal void SavePredictionKeys(short b1, byte b2, short AyanamsaIndex)
        {
            // Has no catch, so service failures reach the caller. The active chart's Sex is sent
            // along with the keys.
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            objWeb.SavePredictionKeys(b1, b2, AyanamsaIndex, GlobalFunction.ActiveSet.Sex);
        }

        //Get User Prediction of Prnshna

        internal string GetUserPrediction(string condition, string TableName)
        {
            DataSet ds = new DataSet();
           
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            ds = objWeb.GetUserPrediction(condition, TableName, GlobalFunction.ClientId);
            // The condition parameter is reused to hold the returned text from column 0. Columns 1
            // and 2 supply the language name and font code as in GetPredictionText, and there is
            // no catch.
            condition = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return condition;
        }

        /// <summary>
        /// Same single-row layout as GetPredictionText, with no catch. TableName, ColumnName and
        /// CouncilNo are passed to the service together with ClientId.
        /// </summary>
        public string GetSamvatsarString(int indexVal, string TableName, string ColumnName, int CouncilNo)
        {
            string prediction = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            DataSet ds = new DataSet();
            
            ds = objWeb.GetSamvatsarString(indexVal, TableName, ColumnName, CouncilNo, GlobalFunction.ClientId);
            prediction = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return prediction;
        }
        /// <summary>
        /// Follows the GetSamvatsarString pattern, with the arguments in table, column, index
        /// order.
        /// </summary>
        public string GetCloudSnakeString(string TableName, string ColumnName, int indexVal)
        {
            string prediction = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            DataSet ds = new DataSet();
            ds = objWeb.GetCloudSnakeString(TableName, ColumnName, indexVal, GlobalFunction.ClientId);
            prediction = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return prediction;
        }
        /// <summary>
        /// Same single-row pattern, keyed by an index and a sub-index.
        /// </summary>
        public string GetSaptnadiPrediction(int indexVal, int subIndex)
        {
            string prediction = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            DataSet ds = new DataSet();
            ds = objWeb.GetSaptnadiPrediction(indexVal, subIndex, GlobalFunction.ClientId);
            prediction = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return prediction;
        }
        /// <summary>
        /// Same single-row pattern for a planet number and a second byte, both passed to the
        /// service unchanged.
        /// </summary>
        public string GetPlanetOnRasiPrediction(byte PlnNo,byte rasiNo)
        {
            string prediction = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            DataSet ds = new DataSet();
            ds = objWeb.GetPlanetOnRasiPrediction(PlnNo,rasiNo, GlobalFunction.ClientId);
            prediction = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return prediction;
        }
        /// <summary>
        /// Mirrors GetPlanetOnRasiPrediction but calls the service's Nakshatra lookup.
        /// </summary>
        public string GetPlanetOnNakshatraPrediction(byte PlnNo, byte rasiNo)
        {
            string prediction = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            DataSet ds = new DataSet();
            ds = objWeb.GetPlanetOnNakshatraPrediction(PlnNo, rasiNo, GlobalFunction.ClientId);
            prediction = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return prediction;
        }

        /// <summary>
        /// Single-index version of the same single-row pattern.
        /// </summary>
        public string GetNakshatraData(int indexVal)
        {
            string prediction = string.Empty;
            CallWebDeg.Service objWeb = new CallWebDeg.Service();
            DataSet ds = new DataSet();
            ds = objWeb.GetNakshatraData(indexVal, GlobalFunction.ClientId);
            prediction = ds.Tables[0].Rows[0][0].ToString();
            GlobalFunction.TableLangName = ds.Tables[0].Rows[0][1].ToString();
            GlobalFunction.LanguageFontCode = Convert.ToByte(ds.Tables[0].Rows[0][2]);
            GetFontfamilyToPrediction();
            return prediction;
        }
        /// <summary>
        /// Picks a database name from the font code and runs CommandText there through
        /// GetDataTable, which returns an empty table on failure. Codes 0, 4, 5, 6, 11 and 12 use
        /// NakshatraAbbv, 10 uses NakshatraMar, and 7 uses NakshatraNac.
        /// </summary>
        internal DataTable GetNakshatraDataTable(string CommandText, byte FontCode)
        {
            DataTable TempTable = new DataTable();
            switch (FontCode)
            {
                #region Hindi, English & Other
                case 0:
                case 4:
                case 5:
                case 6:
                case 11:
                case 12:
                    TempTable = GetDataTable(CommandText, "NakshatraAbbv", true);
                    break;
                #endregion

                #region Marathi
                case 10:
                    TempTable = GetDataTable(CommandText, "NakshatraMar", true);
                    break;
                #endregion

                #region Navagri
                case 7:
                    TempTable = GetDataTable(CommandText, "NakshatraNac", true);
                    break;
                #endregion

                #region Sanskrit
                // Any other code, such as 3, falls here, so a new font code gets NakshatraSanskrit
                // unless a case is added above.
                default:
                    TempTable = GetDataTable(CommandText, "NakshatraSanskrit", true);
                    break;
                #endregion
            }
            return TempTable;
        }
        #region Mundane
        public void GetConnectionForMundane()
        {
        }
        #endregion
        /// <summary>
        /// Maps the language name and font code, stored by the lookup just before, to
        /// GlobalFunction.PredictionFontFamily. Only the listed pairs assign a value. Any other
        /// pair, such as Kannada with code 1 or an unlisted language, leaves the previous family in
        /// place, so it can carry over from an earlier lookup. For example, Hindi with code 2 gives
        /// 2, and Marathi with code 4 gives 1.
        /// </summary>
        private void GetFontfamilyToPrediction()
        {
            // The comparison is exact and case-sensitive, so 'english' matches no branch.
            if (GlobalFunction.TableLangName == "English")
            {
                if (GlobalFunction.LanguageFontCode == 2)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
            }
            else if (GlobalFunction.TableLangName == "Hindi")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }

                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    GlobalFunction.PredictionFontFamily = 2;
                }
            }
            else if (GlobalFunction.TableLangName == "Marathi")
            {
                if (GlobalFunction.LanguageFontCode == 3)
                {
                    GlobalFunction.PredictionFontFamily = 2;
                }
                else if (GlobalFunction.LanguageFontCode == 4)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
            }
            else if (GlobalFunction.TableLangName == "Nepali")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    GlobalFunction.PredictionFontFamily = 2;
                }
            }
            else if (GlobalFunction.TableLangName == "Malayalam")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    GlobalFunction.PredictionFontFamily = 2;
                }
                else if (GlobalFunction.LanguageFontCode == 8)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }

            }
            else if (GlobalFunction.TableLangName == "Telugu")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    GlobalFunction.PredictionFontFamily = 2;
                }
                else if (GlobalFunction.LanguageFontCode == 7)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
            }
            else if (GlobalFunction.TableLangName == "Kannada")
            {
                if (GlobalFunction.LanguageFontCode == 2)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
                else if (GlobalFunction.LanguageFontCode == 5)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
            }
            else if (GlobalFunction.TableLangName == "Tamil")
            {
                if (GlobalFunction.LanguageFontCode == 2)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
                else if (GlobalFunction.LanguageFontCode == 6)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
            }
            else if (GlobalFunction.TableLangName == "Gujarati")
            {
                if (GlobalFunction.LanguageFontCode == 10)
                {
                    GlobalFunction.PredictionFontFamily = 1;
                }
            }
        }
        public static void CreateSqLiteDB(string filename)
        {
        }

        //Param: Sql statement
        //return: No. of records return
        public static int CountRecord(string str, string DBName, bool HasPassword)
        {
            int retVal = 0;
            try
            {
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                // Convert.ToInt32 gives 0 for a null scalar, and a non-numeric value throws into
                // the catch. A zero count, a missing value and a failure therefore all return 0.
                retVal = Convert.ToInt32(objWeb.GetExecuteScalar(str, DBName));
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        public static void CreateTable(string TableName)
        {

        }

        //Create a table in a Acount database

        public static void CreateTableAccount(string TableName)
        {
            string fieldStr = string.Empty;
            fieldStr = "CREATE TABLE ";
            string DBName = "UserAccount";
            // The account file is FldrPath + '/UserAccount.s3db'. CreateSqLiteDB is called only
            // when that file does not exist yet.
            if (!File.Exists(GlobalFunction.FldrPath + @"/" + DBName + ".s3db"))
            {
                CreateSqLiteDB(GlobalFunction.FldrPath + @"/" + DBName + ".s3db");
            }
            // For TableName 'Ledger' this sends 'CREATE TABLE Ledger (ID  BIGINT(8) PRIMARY KEY,
            // ...)' to the UserAccount database. The name is concatenated as it is, and
            // GetExecuteNonQuery swallows any failure.
            string str = fieldStr + TableName + " (ID  BIGINT(8) PRIMARY KEY, NAME Text, Position Text, Date Date, Amount Int)";
            GetExecuteNonQuery(str, DBName, false);
        }

        internal void SetDatabase(string DBName)
        {
        }

        /// <summary>
        /// Runs a query on the shared GlobalFunction.Adobe_Cs_Conn and returns null when the result
        /// is null or prints as empty. DBNull prints as empty, so a NULL column also gives null.
        /// </summary>
        internal object GetExecuteScalar(string str)
        {
            object ScalarVal = null;
            try
            {
                // The connection is opened only when it is Closed. A connection already Open on
                // entry is used as it is and still closed below.
                if (GlobalFunction.Adobe_Cs_Conn.State == ConnectionState.Closed)
                {
                    GlobalFunction.Adobe_Cs_Conn.Open();
                }
                SqlCommand cmdScalar = new SqlCommand(str, GlobalFunction.Adobe_Cs_Conn);

                // ExecuteScalar can run up to three times here, twice for the tests and once for
                // the value, so the statement executes that many times against the database.
                if (cmdScalar.ExecuteScalar() != null && cmdScalar.ExecuteScalar().ToString() != string.Empty)
                {
                    ScalarVal = cmdScalar.ExecuteScalar();
                }
                // On any exception this close is skipped and the connection can stay open. The
                // method still returns null.
                GlobalFunction.Adobe_Cs_Conn.Close();
            }
            catch (Exception)
            {
            }
            return ScalarVal;
        }

        //Param: Sql statement
        //return: scalar value of the sql
        public static object GetExecuteScalar(string str, SqlConnection MyConn)
        {
            // Same logic as the instance overload, but on the caller's connection. That connection
            // is closed at the end even if it was open on entry.
            object ScalarVal = null;
            try
            {
                if (MyConn.State == ConnectionState.Closed)
                {
                    MyConn.Open();
                }
                SqlCommand cmdScalar = new SqlCommand(str, MyConn);

                if (cmdScalar.ExecuteScalar() != null && cmdScalar.ExecuteScalar().ToString() != string.Empty)
                {
                    ScalarVal = cmdScalar.ExecuteScalar();
                }
                MyConn.Close();
            }
            catch (Exception)
            {
            }
            return ScalarVal;
        }


        public static object GetExecuteScalar(string str, string DBName, bool HasPassword)
        {
            object ScalarVal = null;
            try
            {
                {
                    CallWebDeg.Service objWeb = new CallWebDeg.Service();
                    // Routes the statement to the service by database name. ScalarVal stays null
                    // when the call throws.
                    ScalarVal = objWeb.GetExecuteScalar(str, DBName);
                }
            }
            catch (Exception)
            {
            }
            return ScalarVal;
        }


        public static void GetExecuteNonQuery(string str, string DBName, bool HasPassword)
        {
            try
            {
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                // Any failure is swallowed, so the caller gets no signal when the statement did
                // not run.
                objWeb.GetExecuteNonQuery(str, DBName);

            }
            catch (Exception)
            {
            }

        }

        public static void GetExecuteNonQuery(string str, string[] Param, object[] obj1, string DBName, bool HasPassword)
        {
            try
            {
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                objWeb.GetExecuteNonQuery(str, DBName);

            }
            catch (Exception)
            {
            }
        }

        //Param: Sql statement
        //return: DataTable Object
        public static DataTable GetDataTable(string CommandText, string DBName, bool HasPassword)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                // Returns the first table, or a new empty table when the call throws or the
                // DataSet has no tables, so this method does not return null.
                dtTemp = objWeb.GetDataSet(CommandText, DBName).Tables[0];
            }
            catch (Exception)
            {
            }
            return dtTemp;
           
        }
        internal static DataSet GetDataSet(string CommandText, string DBName, bool HasPassword)
        {
            DataSet dsTemp = new DataSet();
            try
            {
                CallWebDeg.Service objWeb = new CallWebDeg.Service();
                // Returns the service's DataSet, or the empty DataSet created above when the call
                // throws.
                dsTemp = objWeb.GetDataSet(CommandText, DBName);
            }
            catch (Exception)
            {
            }
            return dsTemp;
        }

        //Param: Sql statement
        //return: DataSet Object
        public static DataSet GetDataSet(string CommandText, SqlConnection connLocal)
        {
            DataSet dsTemp = new DataSet();
            try
            {
                SqlDataAdapter tempAdaptor = new SqlDataAdapter(CommandText, connLocal);
                // Fill opens connLocal when it is closed and closes it again afterwards. On
                // failure the DataSet is returned as filled so far.
                tempAdaptor.Fill(dsTemp);
            }
            catch (Exception)
            {
            }
            return dsTemp;
            
        }

        //Param: Table Name, Schema type(Columns, Foreign keys, Primary keys etc)
        //return: DataTable Object
        public static DataTable GetDataTableSchema(string CollectionName, string DBName, bool HasPassword)
        {
            DataTable dtTemp = new DataTable();
            return dtTemp;
        }

        internal void UpdateBulkPredByte(string Prediction)
        {
            string fontFamilyByteSQL = string.Empty;
            // The column is chosen from TableLangName and LanguageFontCode. For example, Hindi
            // with code 2 selects LocalFontfamilyByte7, while English with code 1 selects nothing
            // and leaves the name empty.
            if (GlobalFunction.TableLangName == "English")
            {
                if (GlobalFunction.LanguageFontCode == 2)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte13";
                }
            }
            else if (GlobalFunction.TableLangName == "Hindi")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte7";
                }
            }
            else if (GlobalFunction.TableLangName == "Marathi")
            {
                if (GlobalFunction.LanguageFontCode == 3)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte5";
                }
                else if (GlobalFunction.LanguageFontCode == 4)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte";
                }
            }
            else if (GlobalFunction.TableLangName == "Nepali")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte7";
                }
            }
            else if (GlobalFunction.TableLangName == "Malayalam")
            {
                if (GlobalFunction.LanguageFontCode == 8)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
            }
            else if (GlobalFunction.TableLangName == "Telugu")
            {
                if (GlobalFunction.LanguageFontCode == 7)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
            }
            else if (GlobalFunction.TableLangName == "Kannada")
            {
                if (GlobalFunction.LanguageFontCode == 5)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte11";
                }
            }
            else if (GlobalFunction.TableLangName == "Tamil")
            {
                if (GlobalFunction.LanguageFontCode == 6)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte15";
                }
            }
            else if (GlobalFunction.TableLangName == "Gujarati")
            {
                if (GlobalFunction.LanguageFontCode == 10)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte55";
                }
            }

            // For LocalFontfamilyByte7 the query reads 'SELECT UnicodeValue, LocalFontfamilyByte7
            // AS FontValue FROM FontMapping'. The alias lets the loop below read any chosen column
            // under one name.
            string fontSql = "SELECT UnicodeValue, " + fontFamilyByteSQL + " AS FontValue FROM FontMapping";
            SqlDataAdapter FontAdapter = new SqlDataAdapter(fontSql, GlobalFunction.Adobe_Cs_Conn);
            DataTable FontTable = new DataTable();
            // Fill runs only when a column was chosen. Otherwise FontTable stays empty, and the
            // text goes to EncodeString without any mapping.
            if (fontFamilyByteSQL != string.Empty)
            {
                // Fill opens and closes Adobe_Cs_Conn itself, so the connection is closed again
                // before the explicit Open further down.
                FontAdapter.Fill(FontTable);
            }
            int i;
            // Replacements are applied one row at a time in table order. A FontValue written by an
            // earlier row can be matched again by a later row's UnicodeValue, so the row order
            // affects the output.
            for (i = 0; i < FontTable.Rows.Count; i++)
            {
                Prediction = Prediction.Replace(FontTable.Rows[i]["UnicodeValue"].ToString(), FontTable.Rows[i]["FontValue"].ToString());
            }
            Prediction = EncodeString(Prediction);
            // The bytes are kept in the shared GlobalFunction.sqlBioMetricByte as well as sent,
            // and the next Update* call replaces them.
            GlobalFunction.sqlBioMetricByte = new byte[Prediction.Length];
            int j;
            for (j = 0; j < Prediction.Length; j++)
            {
                // Strings.Asc returns an int, and the byte cast keeps only the low 8 bits in the
                // default unchecked context, so 256 becomes 0.
                GlobalFunction.sqlBioMetricByte[j] = (byte)Strings.Asc(Prediction.Substring(j, 1));
            }
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(GlobalFunction.PredictionUpdateQueryStr, GlobalFunction.Adobe_Cs_Conn);
            cmd.Parameters.Add("@BioMetricByte1", System.Data.SqlDbType.Binary);
            // Open throws if Adobe_Cs_Conn is already open, and after any later exception Close is
            // not reached.
            cmd.Connection.Open();
            cmd.Parameters["@BioMetricByte1"].Value = GlobalFunction.sqlBioMetricByte;
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
        }

        /// <summary>
        /// Same pipeline as UpdateBulkPredByte. Its column choice tests GlobalFunction.LanguageName
        /// in the English, Hindi and Marathi branches and TableLangName in the others. It gives
        /// Kannada and Tamil LocalFontfamilyByte3 rather than 11 and 15.
        /// </summary>
        internal void UpdateBulkPredBytePrashna(string expCbyte)
        {
            string fontFamilyByteSQL = string.Empty;
            if (GlobalFunction.LanguageName == "English")
            {
                if (GlobalFunction.LanguageFontCode == 2)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte13";
                }
            }
            else if (GlobalFunction.LanguageName == "Hindi")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte7";
                }

            }
            else if (GlobalFunction.LanguageName == "Marathi")
            {
                if (GlobalFunction.LanguageFontCode == 3)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte5";
                }
                else if (GlobalFunction.LanguageFontCode == 4)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte";
                }
            }
            else if (GlobalFunction.TableLangName == "Nepali")
            {
                if (GlobalFunction.LanguageFontCode == 1)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
                else if (GlobalFunction.LanguageFontCode == 2)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte7";
                }
            }
            else if (GlobalFunction.TableLangName == "Malayalam")
            {
                if (GlobalFunction.LanguageFontCode == 8)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }

            }
            else if (GlobalFunction.TableLangName == "Telugu")
            {
                if (GlobalFunction.LanguageFontCode == 7)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
            }
            else if (GlobalFunction.TableLangName == "Kannada")
            {
                if (GlobalFunction.LanguageFontCode == 5)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
            }
            else if (GlobalFunction.TableLangName == "Tamil")
            {
                if (GlobalFunction.LanguageFontCode == 6)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte3";
                }
            }
            else if (GlobalFunction.TableLangName == "Gujarati")
            {
                if (GlobalFunction.LanguageFontCode == 10)
                {
                    fontFamilyByteSQL = "LocalFontfamilyByte55";
                }
            }

            string fontSql = "SELECT UnicodeValue, " + fontFamilyByteSQL + " AS FontValue FROM FontMapping";
            SqlDataAdapter FontAdapter = new SqlDataAdapter(fontSql, GlobalFunction.Adobe_Cs_Conn);
            DataTable FontTable = new DataTable();
            if (fontFamilyByteSQL != string.Empty)
            {
                FontAdapter.Fill(FontTable);
            }
            int i;
            for (i = 0; i < FontTable.Rows.Count; i++)
            {
                expCbyte = expCbyte.Replace(FontTable.Rows[i]["UnicodeValue"].ToString(), FontTable.Rows[i]["FontValue"].ToString());
            }
            // Mapping happens before EncodeString, so FontMapping values are stored unshifted and
            // only the mapped text is shifted.
            expCbyte = EncodeString(expCbyte);
            GlobalFunction.sqlBioMetricByte = new byte[expCbyte.Length];
            int j;
            for (j = 0; j < expCbyte.Length; j++)
            {
                GlobalFunction.sqlBioMetricByte[j] = (byte)Strings.Asc(expCbyte.Substring(j, 1));
            }
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(GlobalFunction.PredictionUpdateQueryStr, GlobalFunction.Adobe_Cs_Conn);
            cmd.Parameters.Add("@BioMetricByte1", System.Data.SqlDbType.Binary);
            cmd.Connection.Open();
            cmd.Parameters["@BioMetricByte1"].Value = GlobalFunction.sqlBioMetricByte;
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
        }

        //To save prediction in Male,Female Or Marriage Table
        internal void UpdatePreferedByte(string Strvalue)
        {
            // Writes the text as one byte per character with no font mapping and no EncodeString
            // shift, through the same PredictionUpdateQueryStr and @BioMetricByte1 parameter.
            // Codes above 255 wrap as in the bulk methods.
            GlobalFunction.sqlBioMetricByte = new byte[Strvalue.Length];
            int i;
            for (i = 0; i < Strvalue.Length; i++)
            {
                GlobalFunction.sqlBioMetricByte[i] = (byte)Strings.Asc((Strvalue).Substring(i, 1));
            }
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(GlobalFunction.PredictionUpdateQueryStr, GlobalFunction.Adobe_Cs_Conn);
            cmd.Parameters.Add("@BioMetricByte1", System.Data.SqlDbType.Binary);
            cmd.Connection.Open();
            cmd.Parameters["@BioMetricByte1"].Value = GlobalFunction.sqlBioMetricByte;
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
        }

        internal void UpdatePreferedText(string Strvalue)
        {
            // Binds the string itself as a Text parameter with no byte conversion, so the query in
            // PredictionUpdateQueryStr must accept @BioMetricByte1 as text.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(GlobalFunction.PredictionUpdateQueryStr, GlobalFunction.Adobe_Cs_Conn);
            cmd.Parameters.Add("@BioMetricByte1", System.Data.SqlDbType.Text);
            cmd.Connection.Open();
            cmd.Parameters["@BioMetricByte1"].Value = Strvalue;
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
        }

        //The names the callers use for the methods above
        internal string GetPrediction(string TableName, ushort Key1, ushort Key2, ushort Key3, ushort Key4, ushort Key5, ushort Key6, ushort Key7, ushort Key8, ushort Key9) { return GetPredictionText(TableName, Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9); }
        /// <summary>
        /// Takes the same arguments and returns the same result as GetPrediction, since both
        /// forward to GetPredictionText.
        /// </summary>
        internal string GetMessage(string TableName, ushort Key1, ushort Key2, ushort Key3, ushort Key4, ushort Key5, ushort Key6, ushort Key7, ushort Key8, ushort Key9) { return GetPredictionText(TableName, Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9); }
    }
}
