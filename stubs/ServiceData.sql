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
-- Matrimony's (lost strings, Gaps: data 1a) are the names src/c.cs gives them.
CREATE TABLE Prediction (TableName TEXT NOT NULL,
  Key1 INTEGER DEFAULT 0, Key2 INTEGER DEFAULT 0, Key3 INTEGER DEFAULT 0, Key4 INTEGER DEFAULT 0,
  Key5 INTEGER DEFAULT 0, Key6 INTEGER DEFAULT 0, Key7 INTEGER DEFAULT 0, Key8 INTEGER DEFAULT 0,
  Key9 INTEGER DEFAULT 0, Sex INTEGER, Text TEXT);
-- GlobalFunction.GetNakshatraPrediction(TableName, nakshatra, pada, section): Key1..Key3.
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Text) VALUES
 ('NakshatraPrediction', 1, 1, 1, 'Ashwini, first pada: quick to begin things, restless, drawn to travel and to healing work.'),
 ('NakshatraPrediction', 1, 2, 1, 'Ashwini, second pada: practical and steady with money, though quick to speak.'),
 ('NakshatraPrediction', 2, 1, 1, 'Bharani, first pada: strong will and appetite for life; gains through effort and family.');
-- Numerology: NumRadicalLucky (radical, lucky), NumName (name total), NumRemedies (radical, subject);
-- also NumBirthDay (day), NumLucky (lucky), NumNameRelation (name to radical, name to lucky: 1 same .. 4 enemy).
INSERT INTO Prediction (TableName, Key1, Key2, Text) VALUES
 ('NumRadicalLucky', 6, 1, 'Radical 6 with lucky 1: charm opens doors that effort alone would not.'),
 ('NumName', 35, 0, 'A name totalling 35 (8): slow, steady rise; patience is rewarded.'),
 ('NumRemedies', 6, 2, 'For radical 6: wear light blue and begin new work on a Friday.');
-- Matrimony: MatchRasi (male Moon sign, female Moon sign); also MatchTaraMars, MatchNadi, MatchFifthHouse,
-- MatchLord, MatchGeneral.
INSERT INTO Prediction (TableName, Key1, Key2, Text) VALUES
 ('MatchRasi', 4, 8, 'Cancer with Scorpio: deep loyalty; jealousy needs watching.');
-- MatchNadi (male nadi, female nadi, male Mars in 1/4/7/8/12, female Mars so, 1 / 2 same star other pada / 3).
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Key4, Key5, Text) VALUES
 ('MatchNadi', 2, 2, 0, 0, 2, 'Same nadi, but the same star in different padas: the fault is slight.');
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
-- VarshPhal.CallVPReading: 'Jupi' Key2 = house of the Muntha, Key9 = 1 in the 4th, 6th, 7th, 8th or 12th;
-- 'YearL1' Key2 = the year lord, Key9 = 2 in the 7th, 8th or 12th house, 1 in the 2nd, 4th or 6th, else 0.
-- CallMonthlyPredictionText: 'MonthlyPrediction' Key1 = month (1 = first), Key2 = house.
-- CallVPYogaDetails(table, n): the host names the table; 'VarshYoga' Key1 = CallVPYoga's prediction number.
INSERT INTO Prediction (TableName, Key2, Key9, Text) VALUES
 ('Jupi', 1, 0, 'Muntha in the first house: health and standing improve this year.'),
 ('Jupi', 2, 0, 'Muntha in the second house: savings grow and family life is pleasant.'),
 ('Jupi', 3, 0, 'Muntha in the third house: courage, short journeys and help from siblings.'),
 ('Jupi', 4, 1, 'Muntha in the fourth house: worries about home and property; guard your peace.'),
 ('Jupi', 5, 0, 'Muntha in the fifth house: good for study, children and clever plans.'),
 ('Jupi', 6, 1, 'Muntha in the sixth house: minor illness and disputes; keep to routine.'),
 ('Jupi', 7, 1, 'Muntha in the seventh house: friction with partners; travel with care.'),
 ('Jupi', 8, 1, 'Muntha in the eighth house: a year of obstacles; avoid risks.'),
 ('Jupi', 9, 0, 'Muntha in the ninth house: fortune, faith and long journeys favour you.'),
 ('Jupi', 10, 0, 'Muntha in the tenth house: rise in work and recognition.'),
 ('Jupi', 11, 0, 'Muntha in the eleventh house: gains and wishes fulfilled.'),
 ('Jupi', 12, 1, 'Muntha in the twelfth house: expenses and fatigue; rest and plan.'),
 ('YearL1', 4, 0, 'Mercury rules the year from a good house: trade, writing and learning prosper.'),
 ('YearL1', 4, 1, 'Mercury rules the year from a middling house: gains come with effort.'),
 ('YearL1', 4, 2, 'Mercury rules the year from a weak house: delays in papers and dealings.');
INSERT INTO Prediction (TableName, Key1, Key2, Text) VALUES
 ('MonthlyPrediction', 2, 5, 'Second month, fifth house: a good month for study and for children.'),
 ('VarshYoga', 31, 0, 'Ithasala of the lagna lord with the Sun: support from those in authority.');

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
 (1, 'Ruchaka Yoga'), (2, 'Bhadra Yoga'), (3, 'Hamsa Yoga'), (4, 'Malavya Yoga'), (5, 'Sasa Yoga'),
 (3000, 'Gaja Kesari Yoga');
INSERT INTO YogaDetails VALUES
 (1, 1, 'Mars in its own or exaltation sign in a kendra from the ascendant.', 'Courage, a strong body and success in command.'),
 (1, 2, 'Mercury in its own or exaltation sign in a kendra from the ascendant.', 'A sharp mind, skill with words and trade.'),
 (1, 3, 'Jupiter in its own or exaltation sign in a kendra from the ascendant.', 'Good counsel, learning and respect.'),
 (1, 4, 'Venus in its own or exaltation sign in a kendra from the ascendant.', 'Comfort, taste for the arts and a happy home.'),
 (1, 5, 'Saturn in its own or exaltation sign in a kendra from the ascendant.', 'Endurance, authority over many, late but lasting gains.'),
 (1, 3000, 'Jupiter in a kendra from the Moon.', 'A good name, wealth and the favour of the learned.');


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
-- create them here (NirayanaCalculations and the Rohini table need the column name CL.LCoalition1038,
-- src/DallaRa/Mundane/CalcAreaLocalization.cs).
CREATE TABLE CloudSnakePredictions (ID INTEGER PRIMARY KEY, STRDESHA TEXT, STRADHIPATI TEXT);
CREATE TABLE Saptnadi (Grp INTEGER, Sub INTEGER, Text TEXT, PRIMARY KEY (Grp, Sub));
CREATE TABLE PlanetOnRasi (Planet INTEGER, Rasi INTEGER, Text TEXT, PRIMARY KEY (Planet, Rasi));
CREATE TABLE PlanetOnNakshatra (Planet INTEGER, Nakshatra INTEGER, Text TEXT, PRIMARY KEY (Planet, Nakshatra));
CREATE TABLE NakshatraData (ID INTEGER PRIMARY KEY, Text TEXT);
-- Mundane.CallSamvatsarCloudSnakePrediction: STRDESHA by (Shaka year * 8) mod 9 + 1 (IDs 1..9),
-- STRADHIPATI by (Shaka year + 2) mod 12 + 1 (IDs 1..12).
INSERT INTO CloudSnakePredictions VALUES
 (1, 'The year''s cloud gives steady rain over the plains.', 'The year''s serpent brings calm to the coasts.'),
 (2, 'The year''s cloud brings storms with little rain.', 'The year''s serpent stirs quarrels among rulers.'),
 (3, 'The year''s cloud rains well in the east, poorly in the west.', 'The year''s serpent favours traders and ports.'),
 (4, 'The year''s cloud gives heavy rain and floods by rivers.', 'The year''s serpent brings sickness to cattle.'),
 (5, 'The year''s cloud is dry; wells run low before the monsoon.', 'The year''s serpent favours farmers of the hills.'),
 (6, 'The year''s cloud gives timely rain and good grain.', 'The year''s serpent brings unrest in the cities.'),
 (7, 'The year''s cloud gives rain late in the season.', 'The year''s serpent favours learning and temples.'),
 (8, 'The year''s cloud gives scattered rain and mixed harvests.', 'The year''s serpent brings high prices for metals.'),
 (9, 'The year''s cloud gives strong winds and short showers.', 'The year''s serpent favours the army and its leaders.'),
 (10, NULL, 'The year''s serpent brings good trade in cloth.'),
 (11, NULL, 'The year''s serpent brings fear of fire in summer.'),
 (12, NULL, 'The year''s serpent gives peace after early trouble.');
-- Mundane.CallRohiniChakra: CL.LCoalition1059 (table) and CL.LCoalition1038 (column); ID = Rohini's abode 1..4.
CREATE TABLE RohiniPredictions (ID INTEGER PRIMARY KEY, Prediction TEXT);
INSERT INTO RohiniPredictions VALUES
 (1, 'Rohini dwells by the sea: abundant rain and full harvests.'),
 (2, 'Rohini dwells on the shore: fair rain, crops in most places.'),
 (3, 'Rohini dwells in the mountains: rain in the hills, dryness on the plains.'),
 (4, 'Rohini dwells with the potter: little rain; store grain and water.');
-- Mundane.CallTrinadiPrediction: column CL.LCoalition1038; ID = the state of the three nadis 1..8.
CREATE TABLE NirayanaCalculations (ID INTEGER PRIMARY KEY, Prediction TEXT);
INSERT INTO NirayanaCalculations VALUES
 (1, 'All planets in the outer nadi: winds and drought.'),
 (2, 'Sun, Mars, Saturn and the nodes in the first nadi, the rest in the third: heat followed by rain.'),
 (3, 'Sun, Mars, Saturn and the nodes in the third nadi, the rest in the first: rain followed by heat.'),
 (4, 'All planets in one nadi: the season''s rain comes at once.'),
 (5, 'Sun and Jupiter in one nadi: good rain in the month that follows.'),
 (6, 'All planets in the inner nadi: mild weather, moderate rain.'),
 (7, 'All planets in the first nadi: clouds without rain.'),
 (8, 'Sun, Mars, Saturn and the nodes in the first nadi and the rest in the second, or no such pattern: ordinary weather.');
-- Mundane.CallSaptanadiPrediction: (group, sub group) of the first nadi holding two or more planets.
INSERT INTO Saptnadi VALUES
 (1, 1, 'Two or more of Sun, Mars, Saturn and the nodes in the Chanda nadi: fierce winds.'),
 (1, 2, 'Two or more of Moon, Mercury, Jupiter and Venus in the Chanda nadi: dust and dry winds.'),
 (2, 1, 'Two or more planets in the Vata nadi: wind with light showers.'),
 (3, 1, 'Two or more planets in the Dahana nadi: heat and dry spells.'),
 (4, 1, 'Two or more planets in the Saumya nadi: gentle, steady rain.'),
 (5, 1, 'Two or more planets in the Nira nadi: good rain.'),
 (6, 1, 'Two or more planets in the Jala nadi: heavy rain.'),
 (7, 1, 'Two or more planets in the Amrita nadi: abundant rain and plenty.');
-- Mundane.CallNakshatraChart: ID 1..25 from the star groups of the Sun and the Moon (row for the tests' chart).
INSERT INTO NakshatraData VALUES
 (19, 'Sun and Moon both in female stars of the second group: rain comes in good measure.');
-- Mundane.CallResultOfTransit: planets 1..7 on their sign and star, Rahu on its sign (rows for the tests' chart,
-- 15/08/1985 10:30 New Delhi).
INSERT INTO PlanetOnRasi VALUES
 (1, 4, 'Sun in Cancer: attention turns to home and water.'), (2, 4, 'Moon in Cancer: the public mood is gentle.'),
 (3, 4, 'Mars in Cancer: quarrels at home, fires in houses.'), (4, 4, 'Mercury in Cancer: trade in food and liquids.'),
 (5, 10, 'Jupiter in Capricorn: the learned are slighted.'), (6, 3, 'Venus in Gemini: arts and letters do well.'),
 (7, 7, 'Saturn in Libra: justice is slow but firm.'), (8, 1, 'Rahu in Aries: sudden changes among leaders.');
INSERT INTO PlanetOnNakshatra VALUES
 (1, 9, 'Sun in Ashlesha: hidden dealings come to light.'), (2, 8, 'Moon in Pushya: a nourishing time.'),
 (3, 9, 'Mars in Ashlesha: harsh words, sharp tempers.'), (4, 9, 'Mercury in Ashlesha: clever but crooked counsel.'),
 (5, 22, 'Jupiter in Shravana: teachers are heard.'), (6, 7, 'Venus in Punarvasu: homes are renewed.'),
 (7, 16, 'Saturn in Vishakha: goals reached through effort.');
-- Mundane.CallStambhaPrediction(class, council, table, column): caller-named table; ID = the stambha's class
-- 0..2 (CalcStambh), CouncilNo = its row (CalcStambh's Item column, 11..14).
CREATE TABLE StambhaPrediction (ID INTEGER, CouncilNo INTEGER, Prediction TEXT, PRIMARY KEY (ID, CouncilNo));
INSERT INTO StambhaPrediction VALUES
 (0, 11, 'The Chaitra pillar is weak: little rain in the first month of the monsoon.'),
 (1, 11, 'The Chaitra pillar is middling: some rain in the first month of the monsoon.'),
 (2, 11, 'The Chaitra pillar is strong: good rain in the first month of the monsoon.');
-- Mundane.CallArdraEntryPrediction(table, column, index): caller-named table; ID = the time slot of the Sun's
-- entry into Ardra (CallArdraEntry's Index column of the time row, 1..7).
CREATE TABLE ArdraTimeSlot (ID INTEGER PRIMARY KEY, Prediction TEXT);
INSERT INTO ArdraTimeSlot VALUES
 (1, 'Ardra entered in the early morning: rain is good for the grain.'),
 (2, 'Ardra entered in the forenoon: rain in good measure.'),
 (3, 'Ardra entered at midday: rain is uneven.'),
 (4, 'Ardra entered in the afternoon: rain is light.'),
 (5, 'Ardra entered in the evening: rain with strong winds.'),
 (6, 'Ardra entered near midnight: heavy rain in places.'),
 (7, 'Ardra entered before dawn: rain late in the season.');


-- ===== Panchang festivals (database "PanchangDB"; PanchangCore/Panchang.cs) =====
-- PanchangFestivalWise reads the range of the transitions from pd_Panchang and a festival's rule by its id from
-- pd_Special: the same rules as the sub clusters below (sln = CL_DAY_ID; category = KARANA_ID, 1 for a solar calendar;
-- ayanaeqNP = the sign of an ingress; ayanaeqNV = "..,..,latitude,longitude,zone"; solarDay = the time keywords).
CREATE VIEW pd_Panchang AS SELECT N AS lunarDay FROM BINARY_FILE;
CREATE VIEW pd_Special AS SELECT CL_DAY_ID AS sln, KARANA_ID AS category, NULL AS tithi, NULL AS karaNa,
  KARANA_NAME AS ayanaeqNP, YOGA_NAME AS ayanaeqNV, YOGA_COLOR AS solarDay, NULL AS lunarDay, NULL AS inLunarMonth,
  NULL AS lunarMonthLength, NULL AS lunarMonthNumeric, NULL AS occurrenceOffset, NULL AS subtractOnOccurrence,
  NULL AS startOccurrenceOffsetNBD, NULL AS nextOccurrenceOffsetN, NULL AS occurrenceMeans FROM mapi_panchang_sub_clusters;


-- ===== Panchang clusters (database "Reading Panchang Sub Cluster Info"; EventInfoToolKit) =====
-- A class (CLASS_ID, STATUS 1) lists its clusters in CLUSTER_ID and, '#'-separated in the same order, the comma lists
-- of their sub clusters in SUB_NODE_IDS; a cluster's name is on the row whose CLUSTER_ID is that id alone.
CREATE TABLE mapi_panchang_clusters (CLASS_ID INTEGER, CLUSTER_ID TEXT, SUB_NODE_IDS TEXT,
  SUB_NODE_COLORS TEXT, STATUS INTEGER, CLUSTER_NAME TEXT);
INSERT INTO mapi_panchang_clusters VALUES (1, '1,2', '1,2,3,4,5#6', '', 1, 'Festivals'),
 (0, '1', '', '', 0, 'Lunar festivals'), (0, '2', '', '', 0, 'Sankranti');
-- A festival's rule, as FillSubEvents hands it to the engine (Panchang.aln) under the names in brackets:
-- CL_DAY_ID (r_id) its id; TITHI_NAME (rvalue_e) and NAKSHATRA_NAME (rvalue_p) its text for langcode 1 and others;
-- TITHI_COLOR_ID the month and day MMDD: lunar month (1 = Chaitra; purnimanta, as Panchang names months: a dark half
-- belongs to the month that follows it) and tithi (1-30) for type 2;
-- N_COLOR_ID the type: 1 a Gregorian date, 2 a tithi of a lunar month, 3 a tithi of every month, 6 the Sun's ingress;
-- YOGA_NAME (xCalculateOn) another place; YOGA_COLOR (xReplaceableData) "window,offset,day,shift": the time the tithi
-- must hold (empty = sunrise; 12 = noon; c7e = the first three muhurtas of the night, pradosh; ar+n 24 = n muhurtas
-- after sunset), which of two days when it holds on both (2 = the second), and days to add; for type 6 the festival
-- is on the day whose window time follows the ingress. KARANA_ID (xCalendar) 1 for a solar calendar;
-- KARANA_NAME (rItemType) the sign (1-12) the Sun enters.
CREATE TABLE mapi_panchang_sub_clusters (SUB_CLUSTER_ID INTEGER, LNAGUAGE_CODE INTEGER, CL_DAY_ID INTEGER,
  TITHI_NAME TEXT, TITHI_COLOR_ID INTEGER, NAKSHATRA_NAME TEXT, N_COLOR_ID INTEGER, YOGA_NAME TEXT,
  YOGA_COLOR TEXT, KARANA_ID INTEGER, KARANA_NAME TEXT);
INSERT INTO mapi_panchang_sub_clusters VALUES
 (1, 1, 1, 'Holika Dahan: the bonfire on the full moon of Phalguna', 1215, 'Holika Dahan', 2, '', 'c7e', 0, ''),
 (2, 1, 2, 'Holi: the festival of colours, the day after Holika Dahan', 1215, 'Holi', 2, '', 'c7e,0,0,1', 0, ''),
 (3, 1, 3, 'Ram Navami: the birth of Rama at noon of Chaitra Shukla Navami', 109, 'Ram Navami', 2, '', '12', 0, ''),
 (4, 1, 4, 'Devshayani Ekadashi: Vishnu goes to sleep on Ashadha Shukla Ekadashi', 411, 'Devshayani Ekadashi', 2, '', '', 0, ''),
 (5, 1, 5, 'Diwali: Lakshmi Puja on the new moon of Kartika', 830, 'Diwali', 2, '', 'ar+0.5 24,2', 0, ''),
 (6, 1, 6, 'Makar Sankranti: the Sun enters Capricorn', 0, 'Makar Sankranti', 6, '', 'ar+0 24', 0, '10');


-- ===== Binary file (database "BinaryFile"; Panchang.2.cs, Panchang.4.cs, AccessingBinaryFile.cs) =====
-- The panchang's transitions, one row a change, in time order. N: the day number at which the row's state ends
-- (FTITHT the same: min/max give the range answered); STITHI the state, "SunRasiNx,MonRasiNx,Karan,Yoga,Mah,Eclipse":
-- the segments (0-35) of the Sun and Moon between the sign and nakshatra boundaries, karana (0-59), yoga (0-26),
-- month (0 = Chaitra; a dark half takes the name of the month that follows, as in Panchang.CallPanchang1; +12 adhik)
-- and eclipse (0). The other columns are selected but not read.
-- No rows are stored: the stand-in computes them, with the ephemeris stand-in (Lahiri, as
-- Astronomy.CalcDegreePanchang), for the range a query asks (CallWebDegService.cs, Transitions).
CREATE TABLE BINARY_FILE (N REAL, STITHI TEXT, SSUNRAS TEXT, SMOONRAS TEXT, SPAKSHI TEXT, SKAREN TEXT,
  SYOGA TEXT, SMAS TEXT, FTITHT REAL AS (N));
CREATE TABLE PANCHANG1 (ITEMNO INTEGER PRIMARY KEY, ENGLISH TEXT, SGUJARATI TEXT);
