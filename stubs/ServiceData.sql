-- ServiceData.sql: schema and rows of the database behind the in-process stand-in for the maker's
-- SOAP server (stubs/CallWebDegService.cs). Run once, on first use, into one in-memory SQLite database
-- that holds every table, whatever database name the library names.
-- Each section below belongs to one job; add rows to your section (keep them short, write them yourself).
-- Texts here were written for this project. All text is English; the Language table says so.


-- ===== Language of the answers =====
-- Every text lookup answers its text together with LangName and FontCode (read into
-- GlobalFunction.TableLangName and LanguageFontCode). FontCode 2 is the one the library
-- handles for English (DBModule.GetFontfamilyToPrediction).
CREATE TABLE Language (LangName TEXT, FontCode INTEGER);
INSERT INTO Language VALUES ('English', 2);


-- ===== Ayanamsas (GetDBAyanamsaValue -> DBModule.GetAyannamsaValue) =====
-- Row ID n is OptAyanamsaIndex n (ID must run 0, 1, 2, ... without gaps). Index 0 is the default
-- (Lahiri through the ephemeris) and is not computed from here, but its row is parsed like the others,
-- so it must be well formed. Answered as 'Name;dd/mm/yyyy;AtEpoch;RatePerDay':
-- AtEpoch = the mean ayanamsa at the epoch in degrees (-> GlobalFunction.Yearhash),
-- RatePerDay = its rate in degrees a day (-> Decimalhash). Values at J2000 (as published with the
-- Swiss Ephemeris); rate 50.29"/year.
CREATE TABLE Ayanamsa (ID INTEGER PRIMARY KEY, Name TEXT, Epoch TEXT, AtEpoch REAL, RatePerDay REAL);
INSERT INTO Ayanamsa VALUES
 (0, 'Lahiri',        '01/01/2000', 23.857092, 50.29 / 3600.0 / 365.25),
 (1, 'Raman',         '01/01/2000', 22.410791, 50.29 / 3600.0 / 365.25),
 (2, 'Krishnamurti',  '01/01/2000', 23.760240, 50.29 / 3600.0 / 365.25),
 (3, 'Fagan-Bradley', '01/01/2000', 24.740300, 50.29 / 3600.0 / 365.25),
 (4, 'Yukteshwar',    '01/01/2000', 22.478803, 50.29 / 3600.0 / 365.25);


-- ===== Predictions (GetPredictionText, GetShlokas, GetUserPrediction) =====
-- One table for every prediction "table" the library or the application names: TableName is that name.
-- GetPredictionText matches Key1..Key9 (unused keys 0) and Sex (NULL = either sex; a row for the
-- chart's sex wins). GetShlokas matches Key1 = shloka index, Key2 = sub index.
-- GetUserPrediction's condition is SQL on these columns, e.g. 'Key1 = 2 AND Key2 = 1'.
-- Names the library sends itself: VarshPhal 'Jupi' etc. and 'MonthlyPrediction'; Numerology's and
-- Matrimony's are lost strings (Gaps: data 1a). Their rows are to come.
CREATE TABLE Prediction (TableName TEXT NOT NULL,
  Key1 INTEGER DEFAULT 0, Key2 INTEGER DEFAULT 0, Key3 INTEGER DEFAULT 0, Key4 INTEGER DEFAULT 0,
  Key5 INTEGER DEFAULT 0, Key6 INTEGER DEFAULT 0, Key7 INTEGER DEFAULT 0, Key8 INTEGER DEFAULT 0,
  Key9 INTEGER DEFAULT 0, Sex INTEGER, Text TEXT);
-- GlobalFunction.GetNakshatraPrediction(TableName, nakshatra, pada, section): Key1..Key3.
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Text) VALUES
 ('NakshatraPrediction', 1, 1, 1, 'Ashwini, first pada: quick to begin things, restless, drawn to travel and to healing work.'),
 ('NakshatraPrediction', 1, 2, 1, 'Ashwini, second pada: practical and steady with money, though quick to speak.'),
 ('NakshatraPrediction', 2, 1, 1, 'Bharani, first pada: strong will and appetite for life; gains through effort and family.');
-- GlobalFunction.GetShlokas(TableName, index, sub index): Key1, Key2.
INSERT INTO Prediction (TableName, Key1, Key2, Text) VALUES
 ('Shloka', 1, 1, 'A Moon strong in a kendra steadies the mind, as a lamp in a still room.'),
 ('Shloka', 1, 2, 'When the lagna lord is strong, the body is strong and the name spreads.'),
 ('Shloka', 2, 1, 'Jupiter aspecting the seventh house protects the partnership.');
-- GlobalFunction.GetUserPrediction(condition, TableName): any condition on these rows.
INSERT INTO Prediction (TableName, Key1, Key2, Text) VALUES
 ('UserPrediction', 1, 1, 'The matter asked about will move forward after a short delay.'),
 ('UserPrediction', 1, 2, 'The answer is favourable if the work is begun on a waxing Moon.'),
 ('UserPrediction', 2, 1, 'Obstacles come from a senior person; patience brings the result.');

-- Horary.CallHorarySummary/CallHoraryDetailed: table 'HoraryPrediction' (StringDecoder id 0x496824b8),
-- Key1 = 1..16: four bands of the chance it happens (75 % or more, 60-75, 45-60, under 45),
-- each split in four by the chance of the timing (75 % or more, 60-75, 45-60, under 45).
INSERT INTO Prediction (TableName, Key1, Text) VALUES
 ('HoraryPrediction', 1, 'Very likely to happen, and soon.'),
 ('HoraryPrediction', 2, 'Very likely to happen, within a few months.'),
 ('HoraryPrediction', 3, 'Very likely to happen, after some delay.'),
 ('HoraryPrediction', 4, 'Very likely to happen, but only after a long delay.'),
 ('HoraryPrediction', 5, 'Likely to happen, and soon.'),
 ('HoraryPrediction', 6, 'Likely to happen, within a few months.'),
 ('HoraryPrediction', 7, 'Likely to happen, after some delay.'),
 ('HoraryPrediction', 8, 'Likely to happen, but only after a long delay.'),
 ('HoraryPrediction', 9, 'Uncertain; if it happens, it will be soon.'),
 ('HoraryPrediction', 10, 'Uncertain; if it happens, it will be within a few months.'),
 ('HoraryPrediction', 11, 'Uncertain; if it happens, it will be after some delay.'),
 ('HoraryPrediction', 12, 'Uncertain; if it happens, it will be after a long delay.'),
 ('HoraryPrediction', 13, 'Unlikely; what does come will come soon.'),
 ('HoraryPrediction', 14, 'Unlikely; what does come will come within a few months.'),
 ('HoraryPrediction', 15, 'Unlikely; what does come will come after some delay.'),
 ('HoraryPrediction', 16, 'Unlikely; what does come will come only after a long delay.');
-- LalKitab readings (Constants.PlanetPredictionNames): 'LKPlanetInHouse' (0, house, planet) natal planet in
-- its house; 'LKVarshDebtPlanet' (0, house, planet) the most afflicted planet of the year; 'LKVarshPlanet'
-- (1 if afflicted else 0, house, planet) a planet of the year; 'LKVarshSpecial' (0, 0 or house or 1, item);
-- 'LKRina' (debt number, case).
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Text) VALUES
 ('LKPlanetInHouse', 0, 5, 5, 'Jupiter in the fifth house: learning and children bring honour; keep promises made to teachers.'),
 ('LKVarshPlanet', 0, 5, 5, 'Jupiter in the fifth house this year: a good year for study and for the children.'),
 ('LKVarshSpecial', 0, 0, 3, 'Keep the house clean on the north-east side this year.'),
 ('LKRina', 6, 1, 0, 'The sixth debt, the Sun in the tenth or eleventh: help the father''s family and share food on Sundays.');


-- ===== Prediction keys posted with every chart (SavePredictionKeys) =====
-- Astronomy.SetAstroData -> DBModule.SavePredictionKeys(navamsa number of the lagna, lagna rasi, 1) + Sex.
CREATE TABLE PredictionKeys (ID INTEGER PRIMARY KEY AUTOINCREMENT, NavamsaNo INTEGER, LagnaRasi INTEGER,
  AyanamsaIndex INTEGER, Sex INTEGER);


-- ===== Yoga (GetYogaNameFromDb, GetDetailsForYoga) =====
-- YogaNo is the number Yogas.AddYoga gives (group offsets included); names are answered in the order of
-- the comma list the library sends. Details are selected by YogaType (the application's screen number,
-- Yogas.CallYogaPrediction's ScrNo) and YogaNo; Result is the text read as "probability".
CREATE TABLE Yoga (YogaNo INTEGER PRIMARY KEY, YogaName TEXT);
CREATE TABLE YogaDetails (YogaType INTEGER, YogaNo INTEGER, Description TEXT, Result TEXT,
  PRIMARY KEY (YogaType, YogaNo));
INSERT INTO Yoga VALUES
 (1, 'Ruchaka Yoga'), (2, 'Bhadra Yoga'), (3, 'Hamsa Yoga'), (4, 'Malavya Yoga'), (5, 'Sasa Yoga');
INSERT INTO YogaDetails VALUES
 (1, 1, 'Mars in its own or exaltation sign in a kendra from the ascendant.', 'Courage, a strong body and success in command.'),
 (1, 2, 'Mercury in its own or exaltation sign in a kendra from the ascendant.', 'A sharp mind, skill with words and trade.'),
 (1, 3, 'Jupiter in its own or exaltation sign in a kendra from the ascendant.', 'Good counsel, learning and respect.'),
 (1, 4, 'Venus in its own or exaltation sign in a kendra from the ascendant.', 'Comfort, taste for the arts and a happy home.'),
 (1, 5, 'Saturn in its own or exaltation sign in a kendra from the ascendant.', 'Endurance, authority over many, late but lasting gains.');


-- ===== Horary (GetCategoryFromHMaster, GetQuestionsFromHMaster, SaveDataToHoraryMaster) =====
-- Category is the category number, counted from 0 in list order, so it is also the index of the
-- category in GetCategoryFromHMaster's list. Questions answer ID, Question, Category, SubCategory.
-- SaveDataToHoraryMaster(SDFlag, CategoryName, Question, House, Planet, Category) adds a row.
CREATE TABLE HMaster (ID INTEGER PRIMARY KEY AUTOINCREMENT, Category INTEGER, CategoryName TEXT,
  Question TEXT, SubCategory TEXT, House TEXT, Planet TEXT, SDFlag INTEGER);
INSERT INTO HMaster (Category, CategoryName, Question, SubCategory, House, Planet) VALUES
 (0, 'Career',   'Will I get the job I applied for?',       'Job',       '10', 'Sun'),
 (0, 'Career',   'Will I be promoted this year?',           'Promotion', '10', 'Saturn'),
 (1, 'Marriage', 'Will the marriage talks succeed?',        'Proposal',  '7',  'Venus'),
 (1, 'Marriage', 'When will I marry?',                      'Timing',    '7',  'Jupiter'),
 (2, 'Health',   'Will I recover soon?',                    'Recovery',  '6',  'Mars'),
 (3, 'Travel',   'Will the journey be safe and useful?',    'Journey',   '9',  'Moon');


-- ===== Muhurtha (GlobalFunction.GetMuhurthaCategory, GetConnectionForMuhurta) =====
-- GetMuhurthaCategory runs the application's SQL (database NakshatraAbbv/Mar/Nac/Sanskrit: all here).
CREATE TABLE MuhurthaCategory (ID INTEGER PRIMARY KEY, Category TEXT);
INSERT INTO MuhurthaCategory VALUES
 (1, 'Marriage'), (2, 'House-warming'), (3, 'Starting a business'), (4, 'Travel'),
 (5, 'Buying a vehicle'), (6, 'Naming ceremony');


-- ===== Transit / global params (database "TransitDB") =====
-- GetConnectionForMuhurta: SELECT LanguageName, LanguageCode FROM GlobalParam. Names and codes as
-- GlobalFunction.SetLanguage spells them (it matches them exactly); only English has texts here.
CREATE TABLE GlobalParam (LanguageName TEXT, LanguageCode INTEGER);
INSERT INTO GlobalParam VALUES ('English', 1);


-- ===== Mundane (GetSamvatsarString, GetCloudSnakeString, GetSaptnadiPrediction,
--        GetPlanetOnRasiPrediction, GetPlanetOnNakshatraPrediction, GetNakshatraData) =====
-- GetCloudSnakeString(table, column, i) reads column of table WHERE ID = i; GetSamvatsarString(i, table,
-- column, council) reads it WHERE ID = i AND CouncilNo = council. Those tables are named by the caller:
-- create them here (NirayanaCalculations and the Rohini table need the column name CL.LCoalition1038).
CREATE TABLE CloudSnakePredictions (ID INTEGER PRIMARY KEY, STRDESHA TEXT, STRADHIPATI TEXT);
CREATE TABLE Saptnadi (Grp INTEGER, Sub INTEGER, Text TEXT, PRIMARY KEY (Grp, Sub));
CREATE TABLE PlanetOnRasi (Planet INTEGER, Rasi INTEGER, Text TEXT, PRIMARY KEY (Planet, Rasi));
CREATE TABLE PlanetOnNakshatra (Planet INTEGER, Nakshatra INTEGER, Text TEXT, PRIMARY KEY (Planet, Nakshatra));
CREATE TABLE NakshatraData (ID INTEGER PRIMARY KEY, Text TEXT);


-- ===== Panchang festivals (database "PanchangDB"; PanchangCore/Panchang.cs) =====
CREATE TABLE pd_Panchang (lunarDay REAL);
CREATE TABLE pd_Special (sln INTEGER PRIMARY KEY, category INTEGER, tithi, karaNa, ayanaeqNP, ayanaeqNV,
  solarDay, lunarDay, inLunarMonth, lunarMonthLength, lunarMonthNumeric, occurrenceOffset,
  subtractOnOccurrence, startOccurrenceOffsetNBD, nextOccurrenceOffsetN, occurrenceMeans);


-- ===== Panchang clusters (database "Reading Panchang Sub Cluster Info"; EventInfoToolKit) =====
-- CLUSTER_ID holds one id or a comma list; SUB_NODE_IDS '#'-separated groups of comma lists.
CREATE TABLE mapi_panchang_clusters (CLASS_ID INTEGER, CLUSTER_ID TEXT, SUB_NODE_IDS TEXT,
  SUB_NODE_COLORS TEXT, STATUS INTEGER, CLUSTER_NAME TEXT);
CREATE TABLE mapi_panchang_sub_clusters (SUB_CLUSTER_ID INTEGER, LNAGUAGE_CODE INTEGER, CL_DAY_ID INTEGER,
  TITHI_NAME TEXT, TITHI_COLOR_ID INTEGER, NAKSHATRA_NAME TEXT, N_COLOR_ID INTEGER, YOGA_NAME TEXT,
  YOGA_COLOR TEXT, KARANA_ID INTEGER, KARANA_NAME TEXT);


-- ===== Binary file (database "BinaryFile"; Panchang.2.cs, Panchang.4.cs) =====
-- N: day number; STITHI: comma list; FTITHT: day number (min/max give the valid range).
CREATE TABLE BINARY_FILE (N REAL, STITHI TEXT, SSUNRAS TEXT, SMOONRAS TEXT, SPAKSHI TEXT, SKAREN TEXT,
  SYOGA TEXT, SMAS TEXT, FTITHT REAL);
CREATE TABLE PANCHANG1 (ITEMNO INTEGER PRIMARY KEY, ENGLISH TEXT, SGUJARATI TEXT);
