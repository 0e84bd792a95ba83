/*
 * Holds the program's shared state as static fields: option flags, chart sets such as ActiveSet,
 * connections and paths, the current language and text returned from lookups. Assigning SetDBPath
 * builds the single DBModule that the AstroCalc, PredictionDB, PredictionStore and Messages
 * aliases return, so it must be set before the prediction and horary wrappers run. Most wrappers
 * call SetLanguage and then forward to DBObj, and several hand back text through gPredictionText.
 * NormalDate rolls dates over using MonthDays, which CalcMonthDays adjusts with LeapYear.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace DallaRa
{
    /// <summary>
    /// All members are static, so every caller shares one copy of each setting, set and connection.
    /// </summary>
    public class GlobalFunction
    {
        public static byte OptAyanamsaIndex;
        public static char OptAyanamsaName;
        public static bool OptSunRise;
        public static byte OptChartStyle;
        public static byte OptMatchingStyle;
        public static byte OptVarshphalMethod;
        public static bool OptCalculationMode;
        public static byte OptCombustionMode;
        public static byte OptCalanderMode;
        public static byte OptAshtottariMode;
        public static bool OptAshtakVarga = false;
        public static byte OptAstPaddhatiType = 0;
        public static byte OptAstHouse = 0;
        public static byte OptAstPlanetOrd = 1;
        public static byte OptAstRasiOrd = 1;
        public static bool OptUNP = false;
        public static bool OptRahu = false; //Ver6p0p2 for Rahu option

        public static byte gCurrentChartType;
        public static byte gCurrentChartNo;
        public static byte gSetChangeFlag;
        /// <summary>
        /// DtType.NumToDateType reads dZone from this set, so it must be assigned before any day
        /// number is converted to a date.
        /// </summary>
        public static SetClass ActiveSet; //All functions use this variable to Get or Set the Data
        public static SetClass MaleSet;
        public static SetClass FemaleSet;
        public static SetClass VarshPhalSet;
        public static SetClass MuSet1; //For Muhurta Sets
        public static SetClass MuSet2; //For Muhurta Sets
        public static SetClass TransitChartSet;//For Transit Chart
        public static byte gPackageType;
        public static double Lmt;
        public static double Lmt1;
        internal static bool DemoFlag = false;
        internal static bool DemoCheckFlag = false;
        internal static int DemoLimit = 500;//Demos
        public static int gDemoMoon = 300;//Demos
        /// <summary>
        /// Created when the class is first initialized and shared by every caller from then on.
        /// </summary>
        internal static PlanetDegreeCalc.PlanetDegreeCalc PlanetCalc = new PlanetDegreeCalc.PlanetDegreeCalc();
        internal static PlanetDegreeCalc.pdStructure PlanetData = new PlanetDegreeCalc.pdStructure();
        /// <summary>
        /// aaw and aax only read DemoFlag and DemoCheckFlag. They have no setters, so those flags
        /// change only through the fields themselves.
        /// </summary>
        internal static bool aaw { get { return DemoFlag; } }
        internal static bool aax { get { return DemoCheckFlag; } }
        internal static string[] HouseSystemName = { "Placidus" }; //house system name for the ephemeris
        internal static string[] EphemerisTimeScale = { "UT" }; //time scale of the day numbers given to the ephemeris

        //For VarshPhal
        public static short LKVarshYear = 2000;
        public static short CurrentVarshYear = 1;
        public static short PrevVarshYear = 0;
        //For internet Access
        public static string WebUrl = "http://www.astro-vendor.example";

        /// <summary>
        /// Index 0 is a placeholder, so a month number from 1 to 12 indexes directly. CalcMonthDays
        /// rewrites the February entry, so it holds the length for the last year passed there
        /// rather than a fixed 28.
        /// </summary>
        public static int[] MonthDays = new int[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        internal static short[] gShortArray = null;
        internal static double[] gDoubleArray1 = null;
        internal static double[] gDoubleArray2 = null;

        //For Muhurtha
        internal static string[] MuhurtaCategories = { "Education", "Inspiration", "General", "Marriage", "Business", "Calculation Tools", "Divine", "Utsava" };
        internal static string[] NoteCategories = { "Prediction Notes", "Story" };

        /// <summary>
        /// Only the SetDBPath setter assigns this field in this class.
        /// </summary>
        internal static DBModule DBObj;
        /// <summary>
        /// All four aliases return the same DBObj instance, which stays null until SetDBPath is
        /// assigned.
        /// </summary>
        internal static DBModule AstroCalc { get { return DBObj; } }
        internal static DBModule PredictionDB { get { return DBObj; } }
        internal static DBModule PredictionStore { get { return DBObj; } }
        internal static DBModule Messages { get { return DBObj; } }
        public static int ClientId;
        internal static string CurrVersion;
              
        //For Lahiri East SR
        internal static double LahiriEpochDays = 2451544.5d;
        internal static short LahiriBaseYear = 1904;
        internal static int abo = 0; //year offset of VarshPhal's date arithmetic

        //Custom ayanamsa table: epoch Y, M, D triples, the value at the epoch and its rate a day
        internal static short[] AyanamsaValue;
        internal static double[] Yearhash;
        internal static double[] Decimalhash;

        public static string gPredictionText;

        public static string LanguageName;
        public static string TableLangName;
        public static byte LanguageFontCode;
        public static byte PredictionFontFamily;

        internal static byte gByteParam;
        internal static byte gLangCode;

        internal static ushort[] gUShortArray;
        /// <summary>
        /// Another name for gUShortArray, so reading or writing either one uses the same array
        /// reference.
        /// </summary>
        internal static ushort[] BioDefaultBytes { get { return gUShortArray; } set { gUShortArray = value; } }

        public static System.Data.DataTable dtMaster;
        internal static string gString1;
        internal static string gString2;
        internal static string DBPath;
        internal static byte[] gBytes;
        /// <summary>
        /// Same pattern as above: sqlBioMetricByte reads and writes gBytes, and FldrPath only reads
        /// DBPath.
        /// </summary>
        internal static byte[] sqlBioMetricByte { get { return gBytes; } set { gBytes = value; } }
        internal static string FldrPath { get { return DBPath; } }
        internal static string gString3;
        internal static string gString4;
        internal static System.Data.SqlClient.SqlConnection gConnection1;
        /// <summary>
        /// Although it sits between gConnection1 and gConnection2, this property returns
        /// connForTemplate.
        /// </summary>
        internal static System.Data.SqlClient.SqlConnection Adobe_Cs_Conn { get { return connForTemplate; } }
        internal static System.Data.SqlClient.SqlConnection gConnection2;
        public static System.Data.SqlClient.SqlConnection connForTemplate;
        internal static string gString5;
        internal static string DBNameForTemplate;
        internal static string DBPassword;

        public static string ConnStrForMuhurta;
        public static System.Data.SqlClient.SqlConnection connForMuhurta;
        public static string ConnStrForTransit;
        public static System.Data.SqlClient.SqlConnection connForTransit;
        public static bool PredictionEditFlag = false;
        public static string PredictionEditText = string.Empty;
        public static string PredictionUpdateQueryStr = string.Empty;
        public static bool PredictionFromDBFlag = false;
        /// <summary>
        /// Takes the local time at class initialization, not the time at each read.
        /// </summary>
        public static System.DateTime Dashadate = DateTime.Now;
        public static byte OptAyanamsaIndexForPrinting;
        public static char OptAyanamsaNameForPrinting; //Ver6p2p0J
        /// <summary>
        /// Uses the same day, month, year order that DtType.DateToStr writes.
        /// </summary>
        public static string OptLongDateFormat = "dd/MM/yyyy";
        public static string OptLocation = "00:00:00"; //local time of day at which the festival search starts


        /// <summary>
        /// The runtime runs this once, before the first access to any static member of the class.
        /// </summary>
        static GlobalFunction()
        {
            //Strings.Asc and Chr (DBModule) need the Windows code pages for the characters above 127
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Only stores DBPassword. Unlike SetDBPath, assigning it starts no database work.
        /// </summary>
        public static string SetDBPassword
        {
            set
            {
                DBPassword = value;
            }
            get
            {
                return DBPassword;
            }
        }
        /// <summary>
        /// Each assignment stores DBPath first, so any read of DBPath or FldrPath during the next
        /// two calls sees the new path. It then replaces DBObj with a new DBModule and loads the
        /// ayanamsa values, dropping the previous DBObj.
        /// </summary>
        public static string SetDBPath
        {
            set
            {
                DBPath = value;
                DBObj = new DBModule();
                DBModule.GetAyannamsaValue();
            }
            get
            {
                return DBPath;
            }
        }
        
        /// <summary>
        /// Write-only property. DBNameForTemplate already holds the new name by the time
        /// DBModule.GetConnection runs.
        /// </summary>
        public static string SetDBNameForTemplate
        {
            set
            {
                DBNameForTemplate = value;
                DBModule.GetConnection();
            }
        }
        /// <summary>
        /// Builds a DateTime from a day number through DtType and TmType, and the date part depends
        /// on ActiveSet's zone. With a zero zone, Days 0 gives 1 January 2000 as the date.
        /// </summary>
        public static System.DateTime DaysToDateTime(double Days)
        {
            //Ver6p1
            DtType Dt1;
            // C# requires every field of a struct local to be assigned before an instance method
            // is called on it. Because of these zeros, a conversion that fails inside
            // NumToDateType leaves Month at 0, and the DateTime constructor then throws.
            Dt1.Day = 0;
            Dt1.Month = 0;
            Dt1.Year = 0;

            TmType Tm1;
            Tm1.Hour = 0;
            Tm1.Minute = 0;
            Tm1.Second = 0;
              
            Dt1.NumToDateType(Days);
            Tm1.NumToTimeType(Days);

            DateTime VarDate = new DateTime(Dt1.Year, Dt1.Month, Dt1.Day, Tm1.Hour, Tm1.Minute, Tm1.Second);
            return VarDate;

        }
        /// <summary>
        /// Compares year first, then month, then day, and returns 0 only when all three match. For
        /// example, 31/12/1999 against 01/01/2000 returns -1 at the year step without looking at
        /// month or day.
        /// </summary>
        public static int CompareDates(DtType Date1, DtType Date2) //-1; 0; 1 
        {
            try
            {
                if (Date1.Year < Date2.Year)
                    return -1;
                else if (Date1.Year > Date2.Year)
                    return 1;
                else
                {
                    if (Date1.Month < Date2.Month)
                        return -1;
                    else if (Date1.Month > Date2.Month)
                        return 1;
                    else
                    {
                        if (Date1.Day < Date2.Day)
                            return -1;
                        else if (Date1.Day > Date2.Day)
                            return 1;
                    }
                }

            }
            catch (System.Exception Ex)
            {
            }
            return 0;
        }

        /// <summary>
        /// Maps ShadBlClass.DirectionType values to single letters. Any other byte throws, so
        /// callers must pass one of the four directions.
        /// </summary>
        public static char DirectionLbl(byte Label) //N,S,E,W
        {
            char Res;
            switch (Label)
            {
                case (byte)ShadBlClass.DirectionType.North:
                    {
                        Res = 'N';
                        break;
                    }
                case (byte)ShadBlClass.DirectionType.South:
                    {
                        Res = 'S';
                        break;
                    }
                case (byte)ShadBlClass.DirectionType.East:
                    {
                        Res = 'E';
                        break;
                    }
                case (byte)ShadBlClass.DirectionType.West:
                    {
                        Res = 'W';
                        break;
                    }
                default:
                    {
                        throw new Exception("Invalid Direction Label !");                        
                    }
            }

            return Res;

        }
        /// <summary>
        /// Inverse of the byte overload. Matching is case-sensitive, so 'n' throws the same
        /// exception as an unknown letter.
        /// </summary>
        public static byte DirectionLbl(char Label)
        {
            byte Res = 0;
            switch (Label)
            {
                case 'N':
                    {
                        Res = (byte)ShadBlClass.DirectionType.North;
                        break;
                    }
                case 'S':
                    {
                        Res = (byte)ShadBlClass.DirectionType.South;
                        break;
                    }
                case 'E':
                    {
                        Res = (byte)ShadBlClass.DirectionType.East;
                        break;
                    }
                case 'W':
                    {
                        Res = (byte)ShadBlClass.DirectionType.West;
                        break;
                    }
                default:
                    {
                        throw new Exception("Invalid Direction Label !");
                    }
            }

            return Res;

        }
        /// <summary>
        /// The index order matches GetTCorListIndex, so passing it the result of
        /// GetTCorListIndex('T') gives -2.0. Indexes outside 0 to 5 give 0.0.
        /// </summary>
        public static double GetTCorValFromIndex(int TCorLIndex)
        {
            switch (TCorLIndex)
            {
                //'D','T','H','L','S','W'
                case 0:
                    {
                        return -1.0;
                    }
                case 1:
                    {
                        return -2.0;
                    }
                case 2:
                    {
                        return -0.5;
                    }
                case 3:
                    {
                        return 0.0;
                    }
                case 4:
                    {
                        return 0.0;
                    }
                case 5:
                    {
                        return -1.0;
                    }
                default:
                    {
                        return 0.0;
                    }
            }

        }

        /// <summary>
        /// Any character other than the six listed falls back to 4, the same index as 'S', which
        /// GetTCorValFromIndex maps to 0.0.
        /// </summary>
        public static int GetTCorListIndex(char TCorValue)
        {
            switch (TCorValue)	//convert into compatable type
            {
                //'D','T','H','L','S','W'
                case 'D':
                    {
                        return 0;
                    }
                case 'T':
                    {
                        return 1;
                    }
                case 'H':
                    {
                        return 2;
                    }
                case 'L':
                    {
                        return 3;
                    }
                case 'S':
                    {
                        return 4;
                    }
                case 'W':
                    {
                        return 5;
                    }
                default:
                    {
                        return 4;
                    }
            }
        }

     /// <summary>
     /// Both wrappers forward unchanged to the byte overload of SetLanguage.
     /// </summary>
     internal static void SetAppStringCulture(byte pLangCode) { SetLanguage(pLangCode); }
     internal static void SetPredictioLang(byte pLangCode) { SetLanguage(pLangCode); }
     /// <summary>
     /// Codes 1 to 10 set gLangCode to the same value and LanguageName to the matching text. Any
     /// other code, including 0, gives None and 0.
     /// </summary>
     internal static void SetLanguage(byte pLangCode)
     {
            try
            {
                switch (pLangCode)
                {
                    case 1:
                        {
                            //Ver6p1
                            LanguageName = "English";
                            gLangCode = (byte)1;
                            break; 
                        }
                    case 2:
                        {
                            //Ver6p1
                            LanguageName = "Hindi";
                            gLangCode = (byte)2;
                            break;
                        }
                    case 3:
                        {
                            //Ver6p1
                            LanguageName = "Marathi";
                            gLangCode = (byte)3;
                            break;
                        }
                    case 4:
                        {
                            //Ver6p1
                            LanguageName = "French";
                            gLangCode = (byte)4;
                            break;

                        }
                    case 5:
                        {
                            //Ver6p1
                            LanguageName = "German";
                            gLangCode = (byte)5;
                            break;

                        }
                    case 6:
                        {
                            LanguageName = "Tamil";
                            gLangCode = (byte)6;
                            break;
                        }
                    case 7:
                        {
                            LanguageName = "Bengali";
                            gLangCode = (byte)7;
                            break;
                        }
                    case 8:
                        {
                            LanguageName = "Telgu";
                            gLangCode = (byte)8;
                            break;
                        }
                    case 9:
                        {
                            LanguageName = "Sanskrit";
                            gLangCode = (byte)9;
                            break;
                        }
                    case 10:
                        {
                            LanguageName = "Guajrathi";
                            gLangCode = (byte)10;
                            break;
                        }
                    default:
                        {
                            //Ver6p1
                            LanguageName = "None";
                            gLangCode = (byte)0;
                            break;
                        }

                }
            }
            catch (System.Exception en)
            {
            }
         }
        /// <summary>
        /// Uses the same table as the byte overload, keyed by exact, case-sensitive names spelled
        /// as listed. Input such as "english" or any other spelling gives None and 0.
        /// </summary>
        internal static void SetLanguage(string pLangCode)
        {
            try
            {
                switch (pLangCode)
                {
                    case "English":
                        {
                            LanguageName = "English";
                            gLangCode = (byte)1;
                            break;
                        }
                    case "Hindi":
                        {
                            LanguageName = "Hindi";
                            gLangCode = (byte)2;
                            break;
                        }
                    case "Marathi":
                        {
                            LanguageName = "Marathi";
                            gLangCode = (byte)3;
                            break;
                        }
                    case "French":
                        {
                            LanguageName = "French";
                            gLangCode = (byte)4;
                            break;
                        }
                    case "German":
                        {
                            LanguageName = "German";
                            gLangCode = (byte)5;
                            break;
                        }
                    case "Tamil":
                        {
                            LanguageName = "Tamil";
                            gLangCode = (byte)6;
                            break;
                        }
                    case "Bengali":
                        {
                            LanguageName = "Bengali";
                            gLangCode = (byte)7;
                            break;
                        }
                    case "Telgu":
                        {
                            LanguageName = "Telgu";
                            gLangCode = (byte)8;
                            break;
                        }
                    case "Sanskrit":
                        {
                            LanguageName = "Sanskrit";
                            gLangCode = (byte)9;
                            break;
                        }
                    case "Guajrathi":
                        {
                            LanguageName = "Guajrathi";
                            gLangCode = (byte)10;
                            break;
                        }
                    default:
                        {
                            LanguageName = "None";
                            gLangCode = (byte)0;
                            break;
                        }

                }
            }
            catch (System.Exception en)
            {
            }
        }
        /// <summary>
        /// This and the wrappers below that call SetLanguage change the shared LanguageName and
        /// gLangCode for every caller, not only for this lookup.
        /// </summary>
        public static void GetCategoryFromHMaster(out ArrayList lst, byte languagecode)
        {
            SetLanguage(languagecode);
            // lst is created here, so any list the caller held is replaced before GetCategories
            // fills it.
            lst = new ArrayList();
            GlobalFunction.DBObj.GetCategories(ref lst);

        }
        public static void GetQuestionsFromHMaster(int category, ref DataTable dt,byte languagecode)
        {
            SetLanguage(languagecode);
            GlobalFunction.DBObj.GetQuestions(category, ref dt);     
        }

        public static int SaveDataToHoraryMaster(ushort SDFlag, string mCategory, string mQuestion, string mHouse, string mPlanet, int CatNo,byte languagecode)
        {
            SetLanguage(languagecode);
            // 0 is only a starting value. The call below always overwrites it with the number
            // DBObj.SaveBioDataToAdultData returns.
            int UpdatedCatNo = 0;

            UpdatedCatNo = GlobalFunction.DBObj.SaveBioDataToAdultData(SDFlag, mCategory, mQuestion, mHouse, mPlanet, CatNo);
            return UpdatedCatNo;
        }
        public static void GetConnectionForMuhurta()
        {
            // Loads the LanguageName and LanguageCode columns of GlobalParam into the shared
            // dtMaster through DBModule.GetDataTable.
            dtMaster = DBModule.GetDataTable("SELECT LanguageName, LanguageCode FROM GlobalParam", "TransitDB", true);
        }
        public static void GetConnectionForTransit()
        {
        }
        /// <summary>
        /// Forwards the text to DBObj without calling SetLanguage, so the current language stays as
        /// it was.
        /// </summary>
        public static void UpdatePrediction(string strPrediction)
        {
            DBObj.UpdateBulkPredByte(strPrediction);

        }

        /// <summary>
        /// Sets the language from its name first, then points DBObj at the named table.
        /// </summary>
        public static void GetConnectionForTable(string TableName, string LangName)
        {
            SetLanguage(LangName);
            DBObj.SetDatabase(TableName);
        }
        /// <summary>
        /// Thin wrapper over Huffman.Decompress.
        /// </summary>
        public static string DecompressEngString(byte[] InputStr)
        {
            string OutStr;
            OutStr = Huffman.Decompress(InputStr);
            return OutStr;
        }
        public static void UpdateYogaPrediction(string strPrediction)
        {
            DBObj.UpdateBulkPredBytePrashna(strPrediction);
        }
        public static void UpdateYogaShloka(string strPrediction)
        {
            DBObj.UpdatePreferedByte(strPrediction);
        }
        public static void UpdateYogaName(string strPrediction)
        {
            DBObj.UpdatePreferedText(strPrediction);
        }
        /// <summary>
        /// The result goes to the shared gPredictionText instead of a return value. Callers must
        /// read it right after the call, because the next getter here overwrites it.
        /// </summary>
        public static void GetUserPrediction(string strsql, string TableName, byte currentLangCode)
        {
            SetLanguage(currentLangCode);
            gPredictionText = DBObj.GetUserPrediction(strsql, TableName);
            return;
        }
        public static void GetNakshatraPrediction(string TableName, ushort pNakNo, ushort pCharanNo, ushort pSection, byte currentLangCode) //Ver6p1
        {
            SetLanguage(currentLangCode);
            // The nakshatra, charan and section numbers fill the first three numeric slots, and
            // the rest are 0.
            gPredictionText = DBObj.GetPredictionText(TableName, pNakNo, pCharanNo, pSection, 0, 0, 0, 0, 0, 0);
            return;
        }
        public static void GetPayaVicharPrediction(string TableName, ushort pHouseNo, byte currentLangCode) //Ver6p1
        {
            SetLanguage(currentLangCode);
            // Passes the house number in the second numeric slot, the position the charan takes in
            // the nakshatra call.
            gPredictionText = DBObj.GetPredictionText(TableName, 0, pHouseNo, 0, 0, 0, 0, 0, 0, 0);
            return;
        }
        public static void GetShlokas(string TableName, ushort Val1, ushort ShlokaNo,byte currentLangCode)
        {
            SetLanguage(currentLangCode);
            gPredictionText = DBObj.GetShlokas(TableName, Val1, ShlokaNo);
            return;
        }

        public static void GetSunMoonMarsPrediction(string TableName, ushort pHouseNo, ushort pStrength, byte currentLangCode) //Ver6p1
        {
            SetLanguage(currentLangCode);
            // Passes the house in the second numeric slot and the strength in the last.
            gPredictionText = DBObj.GetPredictionText(TableName, 0,  pHouseNo, 0, 0, 0, 0, 0, 0, pStrength);
            return;
        }
        /// <summary>
        /// Unlike the getters above, this does not call SetLanguage. LangCode goes straight to
        /// DBObj.
        /// </summary>
        public static DataTable GetMuhurthaCategory(string strsql, byte LangCode)
        {
            DataTable Dt;

            Dt = DBObj.GetNakshatraDataTable(strsql, LangCode);

            return Dt;
        }
        public static void CalcMonthDays(int VarYear)
        {
            // Resets February to 28 before testing, so a previous leap year does not leave 29
            // behind.
            GlobalFunction.MonthDays[2] = 28;
            if (GlobalFunction.LeapYear(VarYear) == true)
            {
                GlobalFunction.MonthDays[2] = 29;
            }
        }
        /// <summary>
        /// Rolls an out-of-range date into a valid one in place. For example, 0/3/2024 becomes
        /// 29/2/2024 and 32/12/2023 becomes 1/1/2024. Mnth moves by at most one step of 12 before
        /// the loop, so it must start within -11 to 24.
        /// </summary>
        public static void NormalDate(ref int Date, ref int Mnth, ref int Yr)
        {
            // A day at or below zero lies in the previous month, so the month steps back here and
            // the loop then adds that month's length.
            if (Date <= 0)
                Mnth = Mnth - 1;
            if (Mnth <= 0)
            {
                Mnth = Mnth + 12;
                Yr = Yr - 1;
            }
            else if (Mnth > 12)
            {
                Mnth = Mnth - 12;
                Yr = Yr + 1;
            }
            // MonthDays must match Yr during the loop, which is why CalcMonthDays runs here and
            // again on each year change.
            GlobalFunction.CalcMonthDays(Yr);

            while ((Date > GlobalFunction.MonthDays[Mnth]) || Date < 1)
            {
                if (Date <= 0)
                {
                    Date = GlobalFunction.MonthDays[Mnth] + Date;
                    // For example, -40/3/2023 first becomes month 2 with day -12, and the
                    // recursive call steps to January, giving 19/1/2023.
                    if (Date <= 0) NormalDate(ref Date, ref Mnth, ref Yr); //still before this month: the month before it
                }
                else if (Date > GlobalFunction.MonthDays[Mnth])
                {
                    Date = Date - GlobalFunction.MonthDays[Mnth];
                    Mnth = Mnth + 1;
                    if (Mnth > 12)
                    {
                        Mnth = Mnth - 12;
                        Yr = Yr + 1;
                        GlobalFunction.CalcMonthDays(Yr);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the Gregorian rule: divisible by 4, except centuries not divisible by 400. So
        /// 2024 and 2000 are leap years and 1900 is not.
        /// </summary>
        public static bool LeapYear(int VarYear)
        {
            if (VarYear % 4 == 0)
            {
                if (VarYear % 100 == 0)
                {
                    if (VarYear % 400 == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            else
                return false;
        }
    }
}
