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
 (5, 1, 5, 'Diwali: Lakshmi Puja on the new moon of Kartika', 830, 'Diwali', 2, '', 'c7e,2', 0, ''),
 (6, 1, 6, 'Makar Sankranti: the Sun enters Capricorn', 0, 'Makar Sankranti', 6, '', 'ar+0 24', 0, '10');


-- ===== Binary file (database "BinaryFile"; Panchang.2.cs, Panchang.4.cs, AccessingBinaryFile.cs) =====
-- The panchang's transitions, one row a change, in time order. N: the day number at which the row's state ends
-- (FTITHT the same: min/max give the stored range); STITHI the state, "SunRasiNx,MonRasiNx,Karan,Yoga,Mah,Eclipse":
-- the segments (0-35) of the Sun and Moon between the sign and nakshatra boundaries, karana (0-59), yoga (0-26),
-- month (0 = Chaitra; a dark half takes the name of the month that follows, as in Panchang.CallPanchang1; +12 adhik)
-- and eclipse (0). The other columns are selected but not read.
-- Rows for 25/12/2023 to 07/01/2025, made by a throw-away program from Panchang.CalculateTransit and
-- Astronomy.CalcDegreePanchang (Lahiri).
CREATE TABLE BINARY_FILE (N REAL, STITHI TEXT, SSUNRAS TEXT, SMOONRAS TEXT, SPAKSHI TEXT, SKAREN TEXT,
  SYOGA TEXT, SMAS TEXT, FTITHT REAL AS (N));
CREATE TABLE PANCHANG1 (ITEMNO INTEGER PRIMARY KEY, ENGLISH TEXT, SGUJARATI TEXT);
INSERT INTO BINARY_FILE (N, STITHI) VALUES
(8759.01762,'24,4,25,22,8,0'),(8759.51281,'24,4,26,22,8,0'),(8759.67293,'24,4,27,22,8,0'),(8759.95268,'24,5,27,22,8,0'),(8760.01191,'24,5,27,23,8,0'),(8760.18546,'24,5,28,23,8,0'),
(8760.51520,'24,6,28,23,8,0'),(8760.70215,'24,6,29,23,8,0'),(8760.91031,'24,7,29,23,8,0'),(8761.02299,'24,7,29,24,8,0'),(8761.53557,'24,7,30,24,9,0'),(8761.74910,'24,7,31,24,9,0'),
(8761.88237,'24,8,31,24,9,0'),(8762.05318,'24,8,31,25,9,0'),(8762.54710,'24,8,32,25,9,0'),(8762.57603,'24,9,32,25,9,0'),(8762.81564,'24,9,33,25,9,0'),(8762.87008,'24,10,33,25,9,0'),
(8763.10423,'24,10,33,26,9,0'),(8763.53162,'24,10,34,26,9,0'),(8763.63775,'25,10,34,26,9,0'),(8763.87382,'25,10,35,26,9,0'),(8763.90249,'25,10,35,0,9,0'),(8764.17647,'25,11,35,0,9,0'),
(8764.72006,'25,11,36,0,9,0'),(8764.89257,'25,11,37,0,9,0'),(8765.00835,'25,11,37,1,9,0'),(8765.26803,'25,12,37,1,9,0'),(8765.81967,'25,12,38,1,9,0'),(8765.92355,'25,12,39,1,9,0'),
(8766.12927,'25,12,39,2,9,0'),(8766.37410,'25,13,39,2,9,0'),(8766.93025,'25,13,40,2,9,0'),(8766.96206,'25,13,41,2,9,0'),(8767.25833,'25,13,41,3,9,0'),(8767.48688,'25,14,41,3,9,0'),
(8767.54082,'25,14,42,3,9,0'),(8768.00171,'25,15,42,3,9,0'),(8768.04266,'25,15,42,4,9,0'),(8768.38622,'25,15,43,4,9,0'),(8768.59620,'25,16,43,4,9,0'),(8769.03505,'25,16,44,4,9,0'),
(8769.14612,'25,16,44,5,9,0'),(8769.50242,'25,16,45,5,9,0'),(8769.69108,'25,17,45,5,9,0'),(8770.05294,'25,17,46,5,9,0'),(8770.05456,'25,18,46,5,9,0'),(8770.22988,'25,18,46,6,9,0'),
(8770.59695,'25,18,47,6,9,0'),(8770.76150,'25,19,47,6,9,0'),(8771.05366,'25,19,48,6,9,0'),(8771.28511,'25,19,48,7,9,0'),(8771.66204,'25,19,49,7,9,0'),(8771.80013,'25,20,49,7,9,0'),
(8772.02759,'25,20,50,7,9,0'),(8772.30618,'25,20,50,8,9,0'),(8772.43871,'25,20,51,8,9,0'),(8772.69322,'25,21,51,8,9,0'),(8772.80315,'25,22,51,8,9,0'),(8772.97394,'25,22,52,8,9,0'),
(8773.29114,'25,22,52,9,9,0'),(8773.68962,'25,22,53,9,9,0'),(8773.77044,'25,23,53,9,9,0'),(8773.89271,'25,23,54,9,9,0'),(8774.24152,'25,23,54,10,9,0'),(8774.65369,'25,23,55,10,9,0'),
(8774.70498,'25,24,55,10,9,0'),(8774.78608,'25,24,56,10,9,0'),(8775.16154,'25,24,56,11,9,0'),(8775.59035,'25,24,57,11,9,0'),(8775.61201,'25,25,57,11,9,0'),(8775.65790,'25,25,58,11,9,0'),
(8776.05725,'25,25,58,12,9,0'),(8776.49817,'25,25,59,12,9,0'),(8776.50620,'25,25,0,12,9,0'),(8776.51318,'25,26,0,12,9,0'),(8776.61376,'25,26,0,13,9,0'),(8776.73276,'26,26,0,13,9,0'),
(8776.93570,'26,27,0,13,9,0'),(8777.35753,'26,27,1,13,9,0'),(8777.37076,'26,27,1,14,9,0'),(8777.40861,'26,27,2,14,9,0'),(8777.80427,'26,28,2,14,9,0'),(8778.19673,'26,28,3,14,9,0'),
(8778.23715,'26,28,3,15,9,0'),(8778.30516,'26,28,4,15,9,0'),(8778.67025,'26,29,4,15,9,0'),(8778.75353,'26,29,5,15,9,0'),(8779.03640,'26,30,5,15,9,0'),(8779.10439,'26,30,5,16,9,0'),
(8779.20310,'26,30,6,16,9,0'),(8779.54037,'26,31,6,16,9,0'),(8779.88160,'26,31,7,16,9,0'),(8779.88451,'26,31,7,17,9,0'),(8779.97887,'27,31,7,17,9,0'),(8780.10890,'27,31,8,17,9,0'),
(8780.42053,'27,32,8,17,9,0'),(8780.73662,'27,32,9,17,9,0'),(8780.79667,'27,32,9,18,9,0'),(8780.86592,'27,33,9,18,9,0'),(8781.02789,'27,33,10,18,9,0'),(8781.31548,'27,34,10,18,9,0'),
(8781.60470,'27,34,11,18,9,0'),(8781.76959,'27,34,11,19,9,0'),(8781.96391,'27,34,12,19,9,0'),(8782.22853,'27,35,12,19,9,0'),(8782.48792,'27,35,13,19,9,0'),(8782.69246,'27,35,13,20,9,0'),
(8782.91920,'27,35,14,20,9,0'),(8783.16147,'27,0,14,20,9,0'),(8783.38720,'27,0,15,20,9,0'),(8783.63558,'27,0,15,21,9,0'),(8783.89445,'27,0,16,21,9,0'),(8784.11474,'27,1,16,21,9,0'),
(8784.30250,'27,1,17,21,9,0'),(8784.59882,'27,1,17,22,9,0'),(8784.88915,'27,1,18,22,9,0'),(8785.08771,'27,2,18,22,9,0'),(8785.14073,'27,2,19,22,9,0'),(8785.23310,'27,3,19,22,9,0'),
(8785.58123,'27,3,19,23,9,0'),(8785.90214,'27,3,20,23,9,0'),(8786.07922,'27,4,20,23,9,0'),(8786.17798,'27,4,21,23,9,0'),(8786.58153,'27,4,21,24,9,0'),(8786.93210,'27,4,22,24,9,0'),
(8787.08804,'27,5,22,24,9,0'),(8787.13615,'27,5,23,24,9,0'),(8787.45310,'27,5,23,25,9,0'),(8787.59863,'27,6,23,25,9,0'),(8787.97798,'27,6,24,25,9,0'),(8788.10687,'27,7,24,25,9,0'),
(8788.11324,'27,7,24,26,9,0'),(8788.63181,'27,7,25,26,9,0'),(8789.03919,'27,7,26,26,9,0'),(8789.08973,'27,8,26,26,9,0'),(8789.15434,'27,8,26,0,9,0'),(8789.68084,'27,8,27,0,9,0'),
(8789.70959,'27,8,28,0,9,0'),(8789.84507,'28,8,28,0,9,0'),(8790.08461,'28,9,28,0,9,0'),(8790.11559,'28,9,28,1,9,0'),(8790.21132,'28,10,28,1,9,0'),(8790.74578,'28,10,29,1,9,0'),
(8791.09146,'28,10,30,1,10,0'),(8791.20716,'28,10,30,2,10,0'),(8791.28418,'28,11,30,2,10,0'),(8791.82642,'28,11,31,2,10,0'),(8792.10992,'28,11,32,2,10,0'),(8792.31336,'28,11,32,3,10,0'),
(8792.37234,'28,12,32,3,10,0'),(8792.92164,'28,12,33,3,10,0'),(8793.13883,'28,12,34,3,10,0'),(8793.43239,'28,12,34,4,10,0'),(8793.47389,'28,13,34,4,10,0'),(8794.02855,'28,13,35,4,10,0'),
(8794.17583,'28,13,36,4,10,0'),(8794.56052,'28,13,36,5,10,0'),(8794.58488,'28,14,36,5,10,0'),(8794.84331,'28,14,37,5,10,0'),(8795.14201,'28,15,37,5,10,0'),(8795.21707,'28,15,38,5,10,0'),
(8795.69172,'28,15,38,6,10,0'),(8795.69894,'28,16,38,6,10,0'),(8796.25455,'28,16,39,6,10,0'),(8796.25725,'28,16,40,6,10,0'),(8796.80763,'28,16,40,7,10,0'),(8796.81793,'28,16,41,7,10,0'),
(8797.28999,'28,17,41,7,10,0'),(8797.35697,'28,17,41,8,10,0'),(8797.37629,'28,17,42,8,10,0'),(8797.90135,'28,18,42,8,10,0'),(8797.92993,'28,18,43,8,10,0'),(8798.30853,'28,19,43,8,10,0'),
(8798.43963,'28,19,43,9,10,0'),(8798.97080,'28,19,44,9,10,0'),(8799.01869,'28,19,45,9,10,0'),(8799.30658,'28,20,45,9,10,0'),(8799.49400,'28,20,45,10,10,0'),(8799.81550,'28,20,46,10,10,0'),
(8800.00854,'28,21,46,10,10,0'),(8800.07689,'28,21,47,10,10,0'),(8800.27921,'28,22,47,10,10,0'),(8800.51398,'28,22,47,11,10,0'),(8801.01006,'28,22,48,11,10,0'),(8801.10003,'28,22,49,11,10,0'),
(8801.22351,'28,23,49,11,10,0'),(8801.49677,'28,23,49,12,10,0'),(8801.97427,'28,23,50,12,10,0'),(8802.08699,'28,23,51,12,10,0'),(8802.13884,'28,24,51,12,10,0'),(8802.44294,'28,24,51,13,10,0'),
(8802.84287,'28,24,52,13,10,0'),(8802.90328,'29,24,52,13,10,0'),(8803.02677,'29,24,53,13,10,0'),(8803.03987,'29,24,53,14,10,0'),(8803.35594,'29,25,53,14,10,0'),(8803.80169,'29,25,54,14,10,0'),
(8803.89075,'29,25,55,14,10,0'),(8803.96339,'29,25,55,15,10,0'),(8804.19042,'29,26,55,15,10,0'),(8804.24136,'29,27,55,15,10,0'),(8804.67585,'29,27,56,15,10,0'),(8804.73562,'29,27,57,15,10,0'),
(8804.86407,'29,27,57,16,10,0'),(8805.10610,'29,28,57,16,10,0'),(8805.53306,'29,28,58,16,10,0'),(8805.56704,'29,28,59,16,10,0'),(8805.74949,'29,28,59,17,10,0'),(8805.95772,'29,29,59,17,10,0'),
(8806.18897,'29,29,0,17,10,0'),(8806.38103,'29,30,0,17,10,0'),(8806.39112,'29,30,1,17,10,0'),(8806.62764,'29,30,1,18,10,0'),(8806.80397,'29,31,1,18,10,0'),(8807.21404,'29,31,2,18,10,0'),
(8807.22746,'29,31,2,19,10,0'),(8807.50646,'29,31,3,19,10,0'),(8807.65242,'29,32,3,19,10,0'),(8808.04171,'29,32,4,19,10,0'),(8808.07971,'29,32,4,20,10,0'),(8808.17056,'29,32,5,20,10,0'),
(8808.39345,'29,33,5,20,10,0'),(8808.51017,'29,34,5,20,10,0'),(8808.87955,'29,34,6,20,10,0'),(8808.94455,'29,34,6,21,10,0'),(8809.29528,'29,34,7,21,10,0'),(8809.38355,'29,35,7,21,10,0'),
(8809.42627,'29,35,8,21,10,0'),(8809.73215,'30,35,8,21,10,0'),(8809.82778,'30,35,8,22,10,0'),(8810.21743,'30,35,9,22,10,0'),(8810.27778,'30,0,9,22,10,0'),(8810.60307,'30,0,10,22,10,0'),
(8810.73396,'30,0,10,23,10,0'),(8811.16381,'30,0,11,23,10,0'),(8811.19667,'30,1,11,23,10,0'),(8811.49462,'30,1,12,23,10,0'),(8811.66611,'30,1,12,24,10,0'),(8812.13660,'30,1,13,24,10,0'),
(8812.14241,'30,2,13,24,10,0'),(8812.38401,'30,2,14,24,10,0'),(8812.40785,'30,3,14,24,10,0'),(8812.62559,'30,3,14,25,10,0'),(8813.11556,'30,3,15,25,10,0'),(8813.13621,'30,3,16,25,10,0'),
(8813.34255,'30,4,16,25,10,0'),(8813.61216,'30,4,16,26,10,0'),(8814.11516,'30,4,17,26,10,0'),(8814.16155,'30,4,18,26,10,0'),(8814.29759,'30,5,18,26,10,0'),(8814.62427,'30,5,18,0,10,0'),
(8814.68319,'30,5,19,0,10,0'),(8815.13914,'30,6,19,0,10,0'),(8815.21036,'30,6,20,0,10,0'),(8815.27108,'30,7,20,0,10,0'),(8815.65940,'30,7,20,1,10,0'),(8816.02843,'30,7,21,1,10,0'),
(8816.18465,'31,7,21,1,10,0'),(8816.26075,'31,7,22,1,10,0'),(8816.27970,'31,7,22,2,10,0'),(8816.71449,'31,8,22,2,10,0'),(8817.09327,'31,8,23,2,10,0'),(8817.24854,'31,9,23,2,10,0'),
(8817.26424,'31,9,24,2,10,0'),(8817.36640,'31,9,24,3,10,0'),(8817.78642,'31,10,24,3,10,0'),(8818.27928,'31,10,25,3,10,0'),(8818.32776,'31,10,25,4,10,0'),(8818.46746,'31,10,26,4,10,0'),
(8818.87223,'31,11,26,4,10,0'),(8819.30384,'31,11,27,4,10,0'),(8819.41950,'31,11,27,5,10,0'),(8819.58012,'31,11,28,5,10,0'),(8819.96922,'31,12,28,5,10,0'),(8820.33600,'31,12,29,5,10,0'),
(8820.52103,'31,12,29,6,10,0'),(8820.70174,'31,12,30,6,11,0'),(8821.07456,'31,13,30,6,11,0'),(8821.37366,'31,13,31,6,11,0'),(8821.62934,'31,13,31,7,11,0'),(8821.82927,'31,13,32,7,11,0'),
(8822.11165,'31,14,32,7,11,0'),(8822.18486,'31,15,32,7,11,0'),(8822.41429,'31,15,33,7,11,0'),(8822.74055,'31,15,33,8,11,0'),(8822.95883,'31,15,34,8,11,0'),(8823.29574,'31,16,34,8,11,0'),
(8823.45465,'31,16,35,8,11,0'),(8823.84969,'31,16,35,9,11,0'),(8824.08542,'31,16,36,9,11,0'),(8824.40160,'31,17,36,9,11,0'),(8824.49071,'31,17,37,9,11,0'),(8824.64572,'31,17,37,10,11,0'),
(8824.95062,'31,18,37,10,11,0'),(8825.20292,'31,18,38,10,11,0'),(8825.49586,'31,19,38,10,11,0'),(8825.51779,'31,19,39,10,11,0'),(8826.03642,'31,19,39,11,11,0'),(8826.30452,'31,19,40,11,11,0'),
(8826.53085,'31,20,40,11,11,0'),(8826.57144,'31,20,40,12,11,0'),(8827.10010,'31,20,41,12,11,0'),(8827.11620,'31,20,42,12,11,0'),(8827.38348,'31,21,42,12,11,0'),(8827.52499,'31,22,42,12,11,0'),
(8827.62169,'31,22,42,13,11,0'),(8828.13559,'31,22,43,13,11,0'),(8828.43406,'31,22,44,13,11,0'),(8828.49611,'31,23,44,13,11,0'),(8828.64134,'31,23,44,14,11,0'),(8829.13863,'31,23,45,14,11,0'),
(8829.29433,'31,23,46,14,11,0'),(8829.44142,'32,23,46,14,11,0'),(8829.45249,'32,23,46,15,11,0'),(8829.62730,'32,24,46,15,11,0'),(8830.10738,'32,24,47,15,11,0'),(8830.35982,'32,24,48,15,11,0'),
(8830.43747,'32,24,48,16,11,0'),(8830.57904,'32,25,48,16,11,0'),(8831.04261,'32,25,49,16,11,0'),(8831.25205,'32,25,50,16,11,0'),(8831.39031,'32,25,50,17,11,0'),(8831.49853,'32,26,50,17,11,0'),
(8831.62387,'32,26,51,17,11,0'),(8831.94737,'32,27,51,17,11,0'),(8832.12053,'32,27,52,17,11,0'),(8832.31463,'32,27,52,18,11,0'),(8832.38979,'32,28,52,18,11,0'),(8832.82654,'32,28,53,18,11,0'),
(8832.96909,'32,28,54,18,11,0'),(8833.21589,'32,28,54,19,11,0'),(8833.25841,'32,29,54,19,11,0'),(8833.65990,'32,29,55,19,11,0'),(8833.68626,'32,30,55,19,11,0'),(8833.80256,'32,30,56,19,11,0'),
(8834.10071,'32,30,56,20,11,0'),(8834.11096,'32,31,56,20,11,0'),(8834.53341,'32,31,57,20,11,0'),(8834.62647,'32,31,58,20,11,0'),(8834.95452,'32,31,58,21,11,0'),(8834.97644,'32,31,59,21,11,0'),
(8835.37522,'32,32,59,21,11,0'),(8835.44666,'32,32,0,21,11,0'),(8835.63186,'32,32,0,22,11,0'),(8835.79642,'32,33,0,22,11,0'),(8835.85071,'32,33,1,22,11,0'),(8836.21900,'32,34,1,22,11,0'),
(8836.26904,'32,34,2,22,11,0'),(8836.64387,'32,34,2,23,11,0'),(8836.73105,'32,34,3,23,11,0'),(8837.07186,'32,35,3,23,11,0'),(8837.09934,'32,35,4,23,11,0'),(8837.50379,'32,35,4,24,11,0'),
(8837.62464,'32,35,5,24,11,0'),(8837.94045,'32,0,5,24,11,0'),(8837.94286,'32,0,6,24,11,0'),(8838.38254,'32,0,6,25,11,0'),(8838.53790,'32,0,7,25,11,0'),(8838.80422,'32,1,7,25,11,0'),
(8838.83072,'32,1,7,26,11,0'),(8839.28556,'32,1,8,26,11,0'),(8839.29602,'32,1,9,26,11,0'),(8839.47616,'33,1,9,26,11,0'),(8839.68708,'33,2,9,26,11,0'),(8839.71513,'33,2,9,0,11,0'),
(8839.74754,'33,3,9,0,11,0'),(8840.21704,'33,3,10,0,11,0'),(8840.44329,'33,3,11,0,11,0'),(8840.59394,'33,4,11,0,11,0'),(8840.69435,'33,4,11,1,11,0'),(8841.17961,'33,4,12,1,11,0'),
(8841.44132,'33,4,13,1,11,0'),(8841.52592,'33,5,13,1,11,0'),(8841.67285,'33,5,13,2,11,0'),(8841.95201,'33,5,14,2,11,0'),(8842.17399,'33,6,14,2,11,0'),(8842.47028,'33,6,15,2,11,0'),
(8842.48273,'33,7,15,2,11,0'),(8842.64252,'33,7,15,3,11,0'),(8842.68279,'34,7,15,3,11,0'),(8843.19892,'34,7,16,3,11,0'),(8843.46265,'34,7,17,3,11,0'),(8843.52815,'34,7,17,4,11,0'),
(8843.72193,'34,8,17,4,11,0'),(8844.25124,'34,8,18,4,11,0'),(8844.33827,'34,8,19,4,11,0'),(8844.46278,'34,9,19,4,11,0'),(8844.61110,'34,9,19,5,11,0'),(8844.78622,'34,10,19,5,11,0'),
(8845.32617,'34,10,20,5,11,0'),(8845.47934,'34,10,21,5,11,0'),(8845.71399,'34,10,21,6,11,0'),(8845.87037,'34,11,21,6,11,0'),(8846.41807,'34,11,22,6,11,0'),(8846.50812,'34,11,23,6,11,0'),
(8846.83111,'34,11,23,7,11,0'),(8846.96854,'34,12,23,7,11,0'),(8847.52106,'34,12,24,7,11,0'),(8847.54496,'34,12,25,7,11,0'),(8847.95681,'34,12,25,8,11,0'),(8848.07497,'34,13,25,8,11,0'),
(8848.58594,'34,13,26,8,11,0'),(8848.62960,'34,13,26,9,11,0'),(8849.08589,'34,13,27,9,11,0'),(8849.18434,'34,14,27,9,11,0'),(8849.36813,'34,14,28,9,11,0'),(8849.62751,'34,15,28,9,11,0'),
(8849.73861,'34,15,28,10,11,0'),(8850.21365,'34,15,29,10,11,0'),(8850.29185,'34,16,29,10,11,0'),(8850.66643,'34,16,30,10,0,0'),(8850.84351,'34,16,30,11,0,0'),(8851.33578,'34,16,31,11,0,0'),
(8851.39307,'34,17,31,11,0,0'),(8851.69969,'34,17,32,11,0,0'),(8851.89349,'34,17,32,12,0,0'),(8851.94004,'34,18,32,12,0,0'),(8852.44830,'34,18,33,12,0,0'),(8852.48392,'34,19,33,12,0,0'),
(8852.72442,'34,19,34,12,0,0'),(8853.02423,'34,19,34,13,0,0'),(8853.54733,'34,19,35,13,0,0'),(8853.56047,'34,20,35,13,0,0'),(8853.73777,'34,20,36,13,0,0'),(8854.09219,'34,20,36,14,0,0'),
(8854.36047,'34,20,37,14,0,0'),(8854.61891,'34,21,37,14,0,0'),(8854.62909,'34,21,38,14,0,0'),(8854.73697,'34,22,38,14,0,0'),(8855.14020,'34,22,38,15,0,0'),(8855.65565,'34,22,39,15,0,0'),
(8855.68996,'34,22,40,15,0,0'),(8855.71931,'34,23,40,15,0,0'),(8856.09702,'34,23,40,16,0,0'),(8856.16491,'35,23,40,16,0,0'),(8856.66767,'35,23,41,16,0,0'),(8856.68244,'35,23,42,16,0,0'),
(8856.72686,'35,23,42,17,0,0'),(8857.16372,'35,24,42,17,0,0'),(8857.62466,'35,24,43,17,0,0'),(8857.65291,'35,24,43,18,0,0'),(8857.73760,'35,24,44,18,0,0'),(8858.13518,'35,25,44,18,0,0'),
(8858.54514,'35,25,45,18,0,0'),(8858.61060,'35,25,45,19,0,0'),(8858.72138,'35,25,46,19,0,0'),(8858.96316,'35,26,46,19,0,0'),(8859.07928,'35,27,46,19,0,0'),(8859.44412,'35,27,47,19,0,0'),
(8859.54146,'35,27,47,20,0,0'),(8859.67889,'35,27,48,20,0,0'),(8859.99746,'35,28,48,20,0,0'),(8860.32296,'35,28,49,20,0,0'),(8860.44768,'35,28,49,21,0,0'),(8860.61240,'35,28,50,21,0,0'),
(8860.89258,'35,29,50,21,0,0'),(8861.07125,'35,29,51,21,0,0'),(8861.18412,'35,30,51,21,0,0'),(8861.33273,'35,30,51,22,0,0'),(8861.52558,'35,30,52,22,0,0'),(8861.76872,'35,31,52,22,0,0'),
(8862.03097,'35,31,53,22,0,0'),(8862.20122,'35,31,53,23,0,0'),(8862.42332,'35,31,54,23,0,0'),(8862.63092,'35,32,54,23,0,0'),(8862.86771,'35,32,55,23,0,0'),(8863.05858,'35,32,55,24,0,0'),
(8863.08995,'35,32,56,24,0,0'),(8863.31141,'35,33,56,24,0,0'),(8863.48496,'35,34,56,24,0,0'),(8863.69911,'35,34,57,24,0,0'),(8863.91086,'35,34,57,25,0,0'),(8864.19630,'35,34,58,25,0,0'),
(8864.33709,'35,35,58,25,0,0'),(8864.53031,'35,35,59,25,0,0'),(8864.76447,'35,35,59,26,0,0'),(8865.08478,'35,35,0,26,0,0'),(8865.19383,'35,0,0,26,0,0'),(8865.36665,'35,0,1,26,0,0'),
(8865.62599,'35,0,1,0,0,0'),(8865.98371,'35,0,2,0,0,0'),(8866.06177,'35,1,2,0,0,0'),(8866.21341,'35,1,3,0,0,0'),(8866.50194,'35,1,3,1,0,0'),(8866.89974,'35,1,4,1,0,0'),
(8866.94727,'35,2,4,1,0,0'),(8867.07558,'35,2,5,1,0,0'),(8867.13215,'35,2,5,2,0,0'),(8867.39847,'35,3,5,2,0,0'),(8867.83890,'35,3,6,2,0,0'),(8867.85620,'35,4,6,2,0,0'),
(8867.95759,'35,4,7,2,0,0'),(8868.32105,'35,4,7,3,0,0'),(8868.79352,'35,4,8,3,0,0'),(8868.80618,'35,4,9,3,0,0'),(8868.86300,'35,5,9,3,0,0'),(8869.27399,'35,5,9,4,0,0'),
(8869.30150,'35,5,10,4,0,0'),(8869.64887,'35,6,10,4,0,0'),(8869.76274,'0,6,10,4,0,0'),(8869.79413,'0,6,11,4,0,0'),(8869.80497,'0,6,11,5,0,0'),(8870.25989,'0,7,11,5,0,0'),
(8870.75175,'0,7,12,5,0,0'),(8870.76542,'0,7,12,6,0,0'),(8870.83655,'0,7,13,6,0,0'),(8871.27913,'0,8,13,6,0,0'),(8871.63108,'0,8,14,6,0,0'),(8871.73483,'0,9,14,6,0,0'),
(8871.80065,'0,9,14,7,0,0'),(8871.89963,'0,9,15,7,0,0'),(8872.32944,'0,10,15,7,0,0'),(8872.74049,'0,10,16,7,0,0'),(8872.86480,'0,10,16,8,0,0'),(8872.99018,'0,10,17,8,0,0'),
(8873.40589,'0,11,17,8,0,0'),(8873.76424,'0,11,18,8,0,0'),(8873.95176,'0,11,18,9,0,0'),(8874.10186,'0,11,19,9,0,0'),(8874.50140,'0,12,19,9,0,0'),(8874.80052,'0,12,20,9,0,0'),
(8875.05374,'0,12,20,10,0,0'),(8875.22686,'0,12,21,10,0,0'),(8875.60774,'0,13,21,10,0,0'),(8875.84333,'0,13,22,10,0,0'),(8876.16236,'0,13,22,11,0,0'),(8876.35703,'0,13,23,11,0,0'),
(8876.63947,'0,14,23,11,0,0'),(8876.71664,'0,15,23,11,0,0'),(8876.88690,'0,15,24,11,0,0'),(8877.26969,'0,15,24,12,0,0'),(8877.48482,'0,15,25,12,0,0'),(8877.82072,'0,16,25,12,0,0'),
(8877.92616,'0,16,26,12,0,0'),(8878.36902,'0,16,26,13,0,0'),(8878.60395,'0,16,27,13,0,0'),(8878.91403,'0,17,27,13,0,0'),(8878.95701,'0,17,28,13,0,0'),(8879.15876,'0,17,28,14,0,0'),
(8879.45526,'0,18,28,14,0,0'),(8879.70978,'0,18,29,14,0,0'),(8879.97646,'0,19,29,14,0,0'),(8879.99234,'0,19,29,15,0,0'),(8880.52500,'0,19,30,15,1,0'),(8880.79926,'0,19,31,15,1,0'),
(8880.98255,'0,20,31,15,1,0'),(8881.05303,'0,20,31,16,1,0'),(8881.57631,'0,20,32,16,1,0'),(8881.60460,'0,20,33,16,1,0'),(8881.87072,'0,21,33,16,1,0'),(8881.97417,'0,22,33,16,1,0'),
(8882.09476,'0,22,33,17,1,0'),(8882.60832,'0,22,34,17,1,0'),(8882.92339,'0,22,35,17,1,0'),(8882.95075,'0,23,35,17,1,0'),(8883.11697,'0,23,35,18,1,0'),(8883.31041,'0,23,36,18,1,0'),
(8883.62072,'1,23,36,18,1,0'),(8883.91204,'1,23,37,18,1,0'),(8883.95698,'1,23,37,19,1,0'),(8884.11955,'1,24,37,19,1,0'),(8884.61349,'1,24,38,19,1,0'),(8884.85796,'1,24,39,19,1,0'),
(8884.97145,'1,24,39,20,1,0'),(8885.10257,'1,25,39,20,1,0'),(8885.58683,'1,25,40,20,1,0'),(8885.78855,'1,25,41,20,1,0'),(8885.96697,'1,25,41,21,1,0'),(8886.06632,'1,26,41,21,1,0'),
(8886.21293,'1,26,42,21,1,0'),(8886.54113,'1,27,42,21,1,0'),(8886.70406,'1,27,43,21,1,0'),(8886.94398,'1,27,43,22,1,0'),(8887.01137,'1,28,43,22,1,0'),(8887.47715,'1,28,44,22,1,0'),
(8887.60499,'1,28,45,22,1,0'),(8887.90331,'1,28,45,23,1,0'),(8887.93864,'1,29,45,23,1,0'),(8888.37675,'1,29,46,23,1,0'),(8888.39603,'1,30,46,23,1,0'),(8888.49220,'1,30,47,23,1,0'),
(8888.84634,'1,30,47,24,1,0'),(8888.84956,'1,31,47,24,1,0'),(8889.29952,'1,31,48,24,1,0'),(8889.36704,'1,31,49,24,1,0'),(8889.74621,'1,31,49,25,1,0'),(8889.77513,'1,31,50,25,1,0'),
(8890.19003,'1,32,50,25,1,0'),(8890.23142,'1,32,51,25,1,0'),(8890.46406,'1,32,51,26,1,0'),(8890.63138,'1,33,51,26,1,0'),(8890.69254,'1,33,52,26,1,0'),(8891.07075,'1,34,52,26,1,0'),
(8891.08788,'1,34,53,26,1,0'),(8891.50866,'1,34,53,0,1,0'),(8891.60234,'1,34,54,0,1,0'),(8891.93965,'1,35,54,0,1,0'),(8891.94568,'1,35,54,1,1,0'),(8892.38243,'1,35,55,1,1,0'),
(8892.50915,'1,35,56,1,1,0'),(8892.79055,'1,0,56,1,1,0'),(8892.81955,'1,0,56,2,1,0'),(8893.25775,'1,0,57,2,1,0'),(8893.41834,'1,0,58,2,1,0'),(8893.64490,'1,1,58,2,1,0'),
(8893.69773,'1,1,58,3,1,0'),(8894.14023,'1,1,59,3,1,0'),(8894.33581,'1,1,0,3,1,0'),(8894.50735,'1,2,0,3,1,0'),(8894.56720,'1,2,0,4,1,0'),(8894.58600,'1,3,0,4,1,0'),
(8895.03577,'1,3,1,4,1,0'),(8895.26772,'1,3,2,4,1,0'),(8895.38263,'1,4,2,4,1,0'),(8895.49030,'1,4,2,5,1,0'),(8895.95028,'1,4,3,5,1,0'),(8896.22005,'1,4,4,5,1,0'),
(8896.27525,'1,5,4,5,1,0'),(8896.41640,'1,5,4,6,1,0'),(8896.70558,'1,5,5,6,1,0'),(8896.88926,'1,6,5,6,1,0'),(8897.06422,'1,6,6,6,1,0'),(8897.18914,'2,6,6,6,1,0'),
(8897.19813,'2,6,6,7,1,0'),(8897.36939,'2,7,6,7,1,0'),(8897.85723,'2,7,7,7,1,0'),(8898.12723,'2,7,8,7,1,0'),(8898.20597,'2,7,8,8,1,0'),(8898.35307,'2,8,8,8,1,0'),
(8898.85707,'2,8,9,8,1,0'),(8898.98266,'2,8,10,8,1,0'),(8899.09092,'2,9,10,8,1,0'),(8899.24554,'2,9,10,9,1,0'),(8899.36920,'2,10,10,9,1,0'),(8899.88924,'2,10,11,9,1,0'),
(8900.07972,'2,10,12,9,1,0'),(8900.31599,'2,10,12,10,1,0'),(8900.41677,'2,11,12,10,1,0'),(8900.51644,'2,11,13,10,1,0'),(8900.95116,'3,11,13,10,1,0'),(8901.09098,'3,11,14,10,1,0'),
(8901.41334,'3,11,14,11,1,0'),(8901.49159,'3,12,14,11,1,0'),(8902.03705,'3,12,15,11,1,0'),(8902.11991,'3,12,16,11,1,0'),(8902.53052,'3,12,16,12,1,0'),(8902.58640,'3,13,16,12,1,0'),
(8903.13840,'3,13,17,12,1,0'),(8903.16014,'3,13,18,12,1,0'),(8903.65837,'3,13,18,13,1,0'),(8903.69178,'3,14,18,13,1,0'),(8903.94083,'3,14,19,13,1,0'),(8904.20444,'3,15,19,13,1,0'),
(8904.24523,'3,15,19,14,1,0'),(8904.78693,'3,15,20,14,1,0'),(8904.79754,'3,16,20,14,1,0'),(8905.24566,'3,16,21,14,1,0'),(8905.34756,'3,16,21,15,1,0'),(8905.89429,'3,16,22,15,1,0'),
(8905.90699,'3,16,23,15,1,0'),(8906.27758,'3,17,23,15,1,0'),(8906.43686,'3,17,23,16,1,0'),(8906.46145,'3,17,24,16,1,0'),(8906.97459,'3,18,24,16,1,0'),(8907.01123,'3,18,25,16,1,0'),
(8907.29545,'3,19,25,16,1,0'),(8907.50697,'3,19,25,17,1,0'),(8908.03366,'3,19,26,17,1,0'),(8908.09492,'3,19,27,17,1,0'),(8908.29631,'3,20,27,17,1,0'),(8908.55448,'3,20,27,18,1,0'),
(8908.89286,'3,20,28,18,1,0'),(8909.06939,'3,21,28,18,1,0'),(8909.15598,'3,21,29,18,1,0'),(8909.27897,'3,22,29,18,1,0'),(8909.57849,'3,22,29,19,1,0'),(8910.08196,'3,22,30,19,2,0'),
(8910.19459,'3,22,31,19,2,0'),(8910.24371,'3,23,31,19,2,0'),(8910.58006,'3,23,31,20,2,0'),(8910.90742,'3,23,32,20,2,0'),(8911.07311,'4,23,32,20,2,0'),(8911.19185,'4,23,33,20,2,0'),
(8911.21252,'4,23,33,21,2,0'),(8911.56147,'4,24,33,21,2,0'),(8912.04548,'4,24,34,21,2,0'),(8912.12532,'4,24,35,21,2,0'),(8912.21236,'4,24,35,22,2,0'),(8912.52551,'4,25,35,22,2,0'),
(8913.00192,'4,25,36,22,2,0'),(8913.04622,'4,25,37,22,2,0'),(8913.19697,'4,25,37,23,2,0'),(8913.44106,'4,26,37,23,2,0'),(8913.47503,'4,27,37,23,2,0'),(8913.94517,'4,27,38,23,2,0'),
(8913.95661,'4,27,39,23,2,0'),(8914.16903,'4,27,39,24,2,0'),(8914.41260,'4,28,39,24,2,0'),(8914.85824,'4,28,40,24,2,0'),(8914.87758,'4,28,40,25,2,0'),(8915.13082,'4,28,41,25,2,0'),
(8915.34033,'4,29,41,25,2,0'),(8915.60845,'4,29,42,25,2,0'),(8915.75257,'4,30,42,25,2,0'),(8915.80104,'4,30,42,26,2,0'),(8916.08414,'4,30,43,26,2,0'),(8916.25989,'4,31,43,26,2,0'),
(8916.64076,'4,31,44,26,2,0'),(8916.71703,'4,31,44,0,2,0'),(8917.03041,'4,31,45,0,2,0'),(8917.17261,'4,32,45,0,2,0'),(8917.52378,'4,32,46,0,2,0'),(8917.62679,'4,32,46,1,2,0'),
(8917.73624,'4,32,47,1,2,0'),(8917.97089,'4,33,47,1,2,0'),(8918.07972,'4,34,47,1,2,0'),(8918.40262,'4,34,48,1,2,0'),(8918.53159,'4,34,48,2,2,0'),(8918.90697,'4,34,49,2,2,0'),
(8918.98261,'4,35,49,2,2,0'),(8919.27849,'4,35,50,2,2,0'),(8919.43304,'4,35,50,3,2,0'),(8919.84055,'4,35,51,3,2,0'),(8919.88318,'4,0,51,3,2,0'),(8920.15310,'4,0,52,3,2,0'),
(8920.33337,'4,0,52,4,2,0'),(8920.77428,'4,0,53,4,2,0'),(8920.78401,'4,1,53,4,2,0'),(8921.02873,'4,1,54,4,2,0'),(8921.23558,'4,1,54,5,2,0'),(8921.68855,'4,1,55,5,2,0'),
(8921.71170,'4,1,56,5,2,0'),(8921.90831,'4,2,56,5,2,0'),(8921.94712,'4,2,56,6,2,0'),(8922.14350,'4,3,56,6,2,0'),(8922.60099,'4,3,57,6,2,0'),(8922.65716,'4,3,58,6,2,0'),
(8922.79532,'4,4,58,6,2,0'),(8923.06166,'4,4,58,7,2,0'),(8923.52614,'4,4,59,7,2,0'),(8923.61562,'4,4,0,7,2,0'),(8923.69361,'4,5,0,7,2,0'),(8923.99506,'4,5,0,8,2,0'),
(8924.10135,'4,5,1,8,2,0'),(8924.46906,'4,6,1,8,2,0'),(8924.59226,'4,6,2,8,2,0'),(8924.60711,'4,7,2,8,2,0'),(8924.81665,'4,7,2,9,2,0'),(8924.94873,'5,7,2,9,2,0'),
(8925.43462,'5,7,3,9,2,0'),(8925.53942,'5,7,4,9,2,0'),(8925.59190,'5,7,4,10,2,0'),(8925.92721,'5,8,4,10,2,0'),(8926.35906,'5,8,5,10,2,0'),(8926.42685,'5,9,5,10,2,0'),
(8926.49332,'5,9,6,10,2,0'),(8926.61831,'5,9,6,11,2,0'),(8926.93380,'5,10,6,11,2,0'),(8927.44814,'5,10,7,11,2,0'),(8927.47027,'5,10,8,11,2,0'),(8927.67335,'5,10,8,12,2,0'),
(8927.96977,'5,11,8,12,2,0'),(8928.46985,'5,11,9,12,2,0'),(8928.49839,'5,11,9,13,2,0'),(8928.75613,'5,11,10,13,2,0'),(8929.03348,'5,12,10,13,2,0'),(8929.48945,'5,12,11,13,2,0'),
(8929.57433,'5,12,11,14,2,0'),(8929.86250,'5,12,12,14,2,0'),(8930.11998,'5,13,12,14,2,0'),(8930.52419,'5,13,13,14,2,0'),(8930.66932,'5,13,13,15,2,0'),(8930.98502,'5,13,14,15,2,0'),
(8931.22108,'5,14,14,15,2,0'),(8931.26705,'5,14,15,15,2,0'),(8931.56730,'5,15,15,15,2,0'),(8931.77388,'5,15,15,16,2,0'),(8931.78974,'5,15,16,16,2,0'),(8932.11381,'6,15,16,16,2,0'),
(8932.32632,'6,16,16,16,2,0'),(8932.61097,'6,16,17,16,2,0'),(8932.87702,'6,16,17,17,2,0'),(8933.23801,'6,16,18,17,2,0'),(8933.42467,'6,17,18,17,2,0'),(8933.64735,'6,17,19,17,2,0'),
(8933.79518,'6,17,19,18,2,0'),(8933.96809,'6,18,19,18,2,0'),(8934.34760,'6,18,20,18,2,0'),(8934.50627,'6,19,20,18,2,0'),(8934.66959,'6,19,21,18,2,0'),(8935.03839,'6,19,21,19,2,0'),
(8935.43489,'6,19,22,19,2,0'),(8935.56387,'6,20,22,19,2,0'),(8935.67270,'6,20,23,19,2,0'),(8936.08231,'6,20,23,20,2,0'),(8936.23289,'6,20,24,20,2,0'),(8936.49537,'6,21,24,20,2,0'),
(8936.59353,'6,22,24,20,2,0'),(8936.65385,'6,22,25,20,2,0'),(8937.09755,'6,22,25,21,2,0'),(8937.52783,'6,22,26,21,2,0'),(8937.59455,'6,23,26,21,2,0'),(8937.61247,'6,23,27,21,2,0'),
(8938.08483,'6,23,27,22,2,0'),(8938.53381,'6,23,28,22,2,0'),(8938.54982,'6,24,28,22,2,0'),(8938.56883,'6,24,28,23,2,0'),(8938.77507,'6,24,29,23,2,0'),(8939.04705,'7,24,29,23,2,0'),
(8939.46858,'7,24,30,23,3,0'),(8939.51688,'7,24,30,24,3,0'),(8939.52008,'7,25,30,24,3,0'),(8939.98852,'7,25,31,24,3,0'),(8940.37225,'7,25,32,24,3,0'),(8940.45300,'7,25,32,25,3,0'),
(8940.48171,'7,25,33,25,3,0'),(8940.72066,'7,26,33,25,3,0'),(8940.91414,'7,27,33,25,3,0'),(8941.26466,'7,27,34,25,3,0'),(8941.37256,'7,27,34,26,3,0'),(8941.43338,'7,27,35,26,3,0'),
(8941.82884,'7,28,35,26,3,0'),(8942.14959,'7,28,36,26,3,0'),(8942.28353,'7,28,36,0,3,0'),(8942.37675,'7,28,37,0,3,0'),(8942.73712,'7,29,37,0,3,0'),(8942.84668,'7,29,38,0,3,0'),
(8943.03040,'7,30,38,0,3,0'),(8943.19006,'7,30,38,1,3,0'),(8943.31606,'7,30,39,1,3,0'),(8943.64274,'7,31,39,1,3,0'),(8943.90988,'7,31,40,1,3,0'),(8944.09550,'7,31,40,2,3,0'),
(8944.25465,'7,31,41,2,3,0'),(8944.54860,'7,32,41,2,3,0'),(8944.79012,'7,32,42,2,3,0'),(8944.95960,'7,32,42,3,3,0'),(8945.00228,'7,33,42,3,3,0'),(8945.19493,'7,33,43,3,3,0'),
(8945.45671,'7,34,43,3,3,0'),(8945.67255,'7,34,44,3,3,0'),(8945.91203,'7,34,44,4,3,0'),(8946.13845,'7,34,45,4,3,0'),(8946.36837,'7,35,45,4,3,0'),(8946.55810,'7,35,46,4,3,0'),
(8946.82582,'7,35,46,5,3,0'),(8947.08620,'7,35,47,5,3,0'),(8947.28448,'7,0,47,5,3,0'),(8947.44743,'7,0,48,5,3,0'),(8947.74446,'7,0,48,6,3,0'),(8948.03906,'7,0,49,6,3,0'),
(8948.20590,'7,1,49,6,3,0'),(8948.34126,'7,1,50,6,3,0'),(8948.66895,'7,1,50,7,3,0'),(8948.99816,'7,1,51,7,3,0'),(8949.13381,'7,2,51,7,3,0'),(8949.23909,'7,2,52,7,3,0'),
(8949.24057,'7,3,52,7,3,0'),(8949.60074,'7,3,52,8,3,0'),(8949.96521,'7,3,53,8,3,0'),(8950.07002,'7,4,53,8,3,0'),(8950.14684,'7,4,54,8,3,0'),(8950.54199,'7,4,54,9,3,0'),
(8950.94269,'7,4,55,9,3,0'),(8951.01703,'7,5,55,9,3,0'),(8951.06206,'7,5,56,9,3,0'),(8951.43631,'7,5,56,10,3,0'),(8951.49555,'7,6,56,10,3,0'),(8951.93376,'7,6,57,10,3,0'),
(8951.97800,'7,7,57,10,3,0'),(8951.98870,'7,7,58,10,3,0'),(8952.46482,'7,7,58,11,3,0'),(8952.75714,'7,7,59,11,3,0'),(8952.92941,'8,7,59,11,3,0'),(8952.94195,'8,7,59,12,3,0'),
(8952.95647,'8,8,59,12,3,0'),(8953.45337,'8,8,0,12,3,0'),(8953.71144,'8,8,1,12,3,0'),(8953.88676,'8,9,1,12,3,0'),(8953.95590,'8,9,1,13,3,0'),(8953.97072,'8,9,2,13,3,0'),
(8954.46439,'8,10,2,13,3,0'),(8954.86273,'8,10,3,13,3,0'),(8954.97905,'8,10,3,14,3,0'),(8955.02273,'8,10,4,14,3,0'),(8955.49997,'8,11,4,14,3,0'),(8955.85817,'8,11,5,14,3,0'),
(8956.02710,'8,11,5,15,3,0'),(8956.09897,'8,11,6,15,3,0'),(8956.56021,'8,12,6,15,3,0'),(8956.87233,'8,12,7,15,3,0'),(8957.09889,'8,12,7,16,3,0'),(8957.19801,'8,12,8,16,3,0'),
(8957.64251,'8,13,8,16,3,0'),(8957.90243,'8,13,9,16,3,0'),(8958.19025,'8,13,9,17,3,0'),(8958.31539,'8,13,10,17,3,0'),(8958.59678,'8,14,10,17,3,0'),(8958.74111,'8,15,10,17,3,0'),
(8958.94359,'8,15,11,17,3,0'),(8959.29389,'8,15,11,18,3,0'),(8959.44358,'8,15,12,18,3,0'),(8959.84731,'8,16,12,18,3,0'),(8959.98915,'8,16,13,18,3,0'),(8960.39998,'8,16,13,19,3,0'),
(8960.57272,'8,16,14,19,3,0'),(8960.95051,'8,17,14,19,3,0'),(8961.03135,'8,17,15,19,3,0'),(8961.13426,'8,17,15,20,3,0'),(8961.49754,'8,18,15,20,3,0'),(8961.69203,'8,18,16,20,3,0'),
(8962.03982,'8,19,16,20,3,0'),(8962.06235,'8,19,17,20,3,0'),(8962.57623,'8,19,17,21,3,0'),(8962.79158,'8,19,18,21,3,0'),(8963.07532,'8,20,18,21,3,0'),(8963.10586,'8,20,18,22,3,0'),
(8963.24223,'8,20,19,22,3,0'),(8963.59863,'9,20,19,22,3,0'),(8963.62800,'9,21,19,22,3,0'),(8963.86385,'9,21,20,22,3,0'),(8964.06528,'9,22,20,22,3,0'),(8964.14217,'9,22,20,23,3,0'),
(8964.64812,'9,22,21,23,3,0'),(8964.90471,'9,22,22,23,3,0'),(8965.02962,'9,23,22,23,3,0'),(8965.14581,'9,23,22,24,3,0'),(8965.63538,'9,23,23,24,3,0'),(8965.91349,'9,23,24,24,3,0'),
(8965.96808,'9,24,24,24,3,0'),(8966.11716,'9,24,24,25,3,0'),(8966.59160,'9,24,25,25,3,0'),(8966.73680,'9,24,26,25,3,0'),(8966.88248,'10,24,26,25,3,0'),(8966.89254,'10,24,26,26,3,0'),
(8967.05928,'10,25,26,26,3,0'),(8967.52085,'10,25,27,26,3,0'),(8967.77617,'10,25,28,26,3,0'),(8967.84637,'10,25,28,0,3,0'),(8967.97703,'10,26,28,0,3,0'),(8968.08154,'10,26,29,0,3,0'),
(8968.42857,'10,27,29,0,3,0'),(8968.65354,'10,27,30,0,4,0'),(8968.78078,'10,27,30,1,4,0'),(8968.87627,'10,28,30,1,4,0'),(8969.32089,'10,28,31,1,4,0'),(8969.51943,'10,28,32,1,4,0'),
(8969.70218,'10,28,32,2,4,0'),(8969.76322,'10,29,32,2,4,0'),(8970.15999,'10,29,33,2,4,0'),(8970.20401,'10,30,33,2,4,0'),(8970.37879,'10,30,34,2,4,0'),(8970.61690,'10,30,34,3,4,0'),
(8970.64397,'10,31,34,3,4,0'),(8971.08378,'10,31,35,3,4,0'),(8971.23626,'10,31,36,3,4,0'),(8971.52408,'10,31,36,4,4,0'),(8971.53081,'10,31,37,4,4,0'),(8971.96543,'10,32,37,4,4,0'),
(8972.09595,'10,32,38,4,4,0'),(8972.21875,'10,32,38,5,4,0'),(8972.40834,'10,33,38,5,4,0'),(8972.44890,'10,33,39,5,4,0'),(8972.85326,'10,34,39,5,4,0'),(8972.96122,'10,34,40,5,4,0'),
(8973.30057,'10,34,40,6,4,0'),(8973.37514,'10,34,41,6,4,0'),(8973.75058,'10,35,41,6,4,0'),(8973.83460,'10,35,42,6,4,0'),(8974.20355,'10,35,42,7,4,0'),(8974.31234,'10,35,43,7,4,0'),
(8974.65967,'10,0,43,7,4,0'),(8974.71780,'10,0,44,7,4,0'),(8975.11909,'10,0,44,8,4,0'),(8975.26224,'10,0,45,8,4,0'),(8975.58193,'10,1,45,8,4,0'),(8975.61182,'10,1,46,8,4,0'),
(8976.04826,'10,1,46,9,4,0'),(8976.22583,'10,1,47,9,4,0'),(8976.46894,'10,2,47,9,4,0'),(8976.51724,'10,3,47,9,4,0'),(8976.51817,'10,3,47,10,4,0'),(8976.99169,'10,3,48,10,4,0'),
(8977.20367,'10,3,49,10,4,0'),(8977.43437,'10,4,49,10,4,0'),(8977.46890,'10,4,49,11,4,0'),(8977.94986,'10,4,50,11,4,0'),(8978.19622,'10,4,51,11,4,0'),(8978.36357,'10,5,51,11,4,0'),
(8978.43467,'10,5,51,12,4,0'),(8978.69821,'10,5,52,12,4,0'),(8978.92342,'10,6,52,12,4,0'),(8979.20414,'10,6,53,12,4,0'),(8979.30534,'10,7,53,12,4,0'),(8979.41624,'10,7,53,13,4,0'),
(8979.91328,'10,7,54,13,4,0'),(8980.22839,'10,7,55,13,4,0'),(8980.26039,'10,8,55,13,4,0'),(8980.41468,'10,8,55,14,4,0'),(8980.69182,'10,8,56,14,4,0'),(8980.92064,'11,8,56,14,4,0'),
(8981.00801,'11,8,57,14,4,0'),(8981.22960,'11,9,57,14,4,0'),(8981.27018,'11,9,57,15,4,0'),(8981.43130,'11,10,57,15,4,0'),(8981.94683,'11,10,58,15,4,0'),(8982.21385,'11,10,59,15,4,0'),
(8982.33071,'11,10,59,16,4,0'),(8982.46735,'11,11,59,16,4,0'),(8982.99290,'11,11,0,16,4,0'),(8983.21364,'11,11,1,16,4,0'),(8983.41071,'11,11,1,17,4,0'),(8983.52349,'11,12,1,17,4,0'),
(8984.05900,'11,12,2,17,4,0'),(8984.22876,'11,12,3,17,4,0'),(8984.50970,'11,12,3,18,4,0'),(8984.59917,'11,13,3,18,4,0'),(8985.14363,'11,13,4,18,4,0'),(8985.25774,'11,13,5,18,4,0'),
(8985.62530,'11,13,5,19,4,0'),(8985.69184,'11,14,5,19,4,0'),(8985.90630,'11,14,6,19,4,0'),(8986.24310,'11,15,6,19,4,0'),(8986.29759,'11,15,7,19,4,0'),(8986.75278,'11,15,7,20,4,0'),
(8986.79656,'11,16,7,20,4,0'),(8987.34369,'11,16,8,20,4,0'),(8987.35121,'11,16,8,21,4,0'),(8987.88500,'11,16,9,21,4,0'),(8987.90593,'11,17,9,21,4,0'),(8988.38996,'11,17,10,21,4,0'),
(8988.45014,'11,17,10,22,4,0'),(8988.45953,'11,18,10,22,4,0'),(8989.01076,'11,18,11,22,4,0'),(8989.01302,'11,18,12,22,4,0'),(8989.42947,'11,19,12,22,4,0'),(8989.55836,'11,19,12,23,4,0'),
(8990.10114,'11,19,13,23,4,0'),(8990.12713,'11,19,14,23,4,0'),(8990.45513,'11,20,14,23,4,0'),(8990.63799,'11,20,14,24,4,0'),(8990.94811,'11,20,15,24,4,0'),(8991.16796,'11,21,15,24,4,0'),
(8991.21835,'11,21,16,24,4,0'),(8991.46066,'11,22,16,24,4,0'),(8991.69027,'11,22,16,25,4,0'),(8992.20434,'11,22,17,25,4,0'),(8992.27978,'11,22,18,25,4,0'),(8992.44138,'11,23,18,25,4,0'),
(8992.70978,'11,23,18,26,4,0'),(8993.20644,'11,23,19,26,4,0'),(8993.30760,'11,23,20,26,4,0'),(8993.39474,'11,24,20,26,4,0'),(8993.69435,'11,24,20,0,4,0'),(8994.17373,'11,24,21,0,4,0'),
(8994.30127,'11,24,22,0,4,0'),(8994.32047,'11,25,22,0,4,0'),(8994.59323,'11,25,22,1,4,0'),(8994.64495,'12,25,22,1,4,0'),(8995.10851,'12,25,23,1,4,0'),(8995.22032,'12,25,24,1,4,0'),
(8995.26317,'12,25,24,2,4,0'),(8995.49918,'12,26,24,2,4,0'),(8995.56501,'12,27,24,2,4,0'),(8996.01517,'12,27,25,2,4,0'),(8996.09766,'12,27,26,2,4,0'),(8996.19789,'12,27,26,3,4,0'),
(8996.45972,'12,28,26,3,4,0'),(8996.89949,'12,28,27,3,4,0'),(8996.95698,'12,28,28,3,4,0'),(8997.11147,'12,28,28,4,4,0'),(8997.33529,'12,29,28,4,4,0'),(8997.56244,'12,29,29,4,4,0'),
(8997.76796,'12,30,29,4,4,0'),(8997.80345,'12,30,30,4,5,0'),(8998.01070,'12,30,30,5,5,0'),(8998.19837,'12,31,30,5,5,0'),(8998.62733,'12,31,31,5,5,0'),(8998.64249,'12,31,32,5,5,0'),
(8998.90262,'12,31,32,6,5,0'),(8999.05568,'12,32,32,6,5,0'),(8999.47951,'12,32,33,6,5,0'),(8999.48420,'12,32,33,7,5,0'),(8999.57090,'12,32,34,7,5,0'),(8999.79407,'12,33,34,7,5,0'),
(8999.91368,'12,34,34,7,5,0'),(9000.31960,'12,34,35,7,5,0'),(9000.34482,'12,34,35,8,5,0'),(9000.69140,'12,34,36,8,5,0'),(9000.77830,'12,35,36,8,5,0'),(9001.16733,'12,35,37,8,5,0'),
(9001.21477,'12,35,37,9,5,0'),(9001.60015,'12,35,38,9,5,0'),(9001.65477,'12,0,38,9,5,0'),(9002.02655,'12,0,39,9,5,0'),(9002.09883,'12,0,39,10,5,0'),(9002.52484,'12,0,40,10,5,0'),
(9002.54737,'12,1,40,10,5,0'),(9002.90030,'12,1,41,10,5,0'),(9003.00078,'12,1,41,11,5,0'),(9003.45936,'12,1,42,11,5,0'),(9003.46882,'12,1,43,11,5,0'),(9003.70811,'12,2,43,11,5,0'),
(9003.79068,'12,3,43,11,5,0'),(9003.92334,'12,3,43,12,5,0'),(9004.39289,'12,3,44,12,5,0'),(9004.43424,'12,3,45,12,5,0'),(9004.69895,'12,4,45,12,5,0'),(9004.86814,'12,4,45,13,5,0'),
(9005.34912,'12,4,46,13,5,0'),(9005.42214,'12,4,47,13,5,0'),(9005.62557,'12,5,47,13,5,0'),(9005.83586,'12,5,47,14,5,0'),(9005.92457,'12,5,48,14,5,0'),(9006.32829,'12,6,48,14,5,0'),
(9006.43259,'12,6,49,14,5,0'),(9006.57036,'12,7,49,14,5,0'),(9006.82634,'12,7,49,15,5,0'),(9007.32990,'12,7,50,15,5,0'),(9007.46491,'12,7,51,15,5,0'),(9007.53266,'12,8,51,15,5,0'),
(9007.83881,'12,8,51,16,5,0'),(9008.25279,'12,8,52,16,5,0'),(9008.35291,'12,9,52,16,5,0'),(9008.42799,'12,9,53,16,5,0'),(9008.51146,'13,9,53,16,5,0'),(9008.51789,'13,9,53,17,5,0'),
(9008.87202,'13,10,53,17,5,0'),(9009.39595,'13,10,54,17,5,0'),(9009.50556,'13,10,55,17,5,0'),(9009.59003,'13,10,55,18,5,0'),(9009.92448,'13,11,55,18,5,0'),(9010.45742,'13,11,56,18,5,0'),
(9010.51367,'13,11,57,18,5,0'),(9010.67964,'13,11,57,19,5,0'),(9010.99452,'13,12,57,19,5,0'),(9011.53435,'13,12,58,19,5,0'),(9011.53553,'13,12,58,20,5,0'),(9011.78479,'13,12,59,20,5,0'),
(9012.08012,'13,13,59,20,5,0'),(9012.56587,'13,13,0,20,5,0'),(9012.62795,'13,13,0,21,5,0'),(9012.90301,'13,13,1,21,5,0'),(9013.17856,'13,14,1,21,5,0'),(9013.18422,'13,14,2,21,5,0'),
(9013.60584,'13,15,2,21,5,0'),(9013.73144,'13,15,2,22,5,0'),(9014.03078,'13,15,3,22,5,0'),(9014.28596,'13,16,3,22,5,0'),(9014.65111,'13,16,4,22,5,0'),(9014.84144,'13,16,4,23,5,0'),
(9015.16333,'13,16,5,23,5,0'),(9015.39708,'13,17,5,23,5,0'),(9015.69759,'13,17,6,23,5,0'),(9015.72952,'13,17,6,24,5,0'),(9015.95202,'13,18,6,24,5,0'),(9016.29451,'13,18,7,24,5,0'),
(9016.50535,'13,19,7,24,5,0'),(9016.74038,'13,19,8,24,5,0'),(9017.05611,'13,19,8,25,5,0'),(9017.41719,'13,19,9,25,5,0'),(9017.60329,'13,20,9,25,5,0'),(9017.77404,'13,20,10,25,5,0'),
(9018.14595,'13,20,10,26,5,0'),(9018.24902,'13,20,11,26,5,0'),(9018.52374,'13,21,11,26,5,0'),(9018.68314,'13,22,11,26,5,0'),(9018.79298,'13,22,12,26,5,0'),(9019.21400,'13,22,12,0,5,0'),
(9019.60695,'13,22,13,0,5,0'),(9019.73780,'13,23,13,0,5,0'),(9019.79205,'13,23,14,0,5,0'),(9020.25391,'13,23,14,1,5,0'),(9020.66107,'13,23,15,1,5,0'),(9020.76187,'13,24,15,1,5,0'),
(9020.76718,'13,24,16,1,5,0'),(9021.26138,'13,24,16,2,5,0'),(9021.68257,'13,24,17,2,5,0'),(9021.71586,'13,25,17,2,5,0'),(9021.75232,'13,25,17,3,5,0'),(9022.17008,'13,25,18,3,5,0'),
(9022.23473,'14,25,18,3,5,0'),(9022.63742,'14,25,19,3,5,0'),(9022.67059,'14,25,19,4,5,0'),(9022.70878,'14,26,19,4,5,0'),(9022.91251,'14,26,20,4,5,0'),(9023.17480,'14,27,20,4,5,0'),
(9023.53297,'14,27,21,4,5,0'),(9023.62680,'14,27,21,5,5,0'),(9023.63324,'14,28,21,5,5,0'),(9024.08463,'14,28,22,5,5,0'),(9024.40517,'14,28,23,5,5,0'),(9024.52963,'14,28,23,6,5,0'),
(9024.55498,'14,28,24,6,5,0'),(9024.96891,'14,29,24,6,5,0'),(9025.01018,'14,29,25,6,5,0'),(9025.25790,'14,30,25,6,5,0'),(9025.40324,'14,30,25,7,5,0'),(9025.46047,'14,30,26,7,5,0'),
(9025.59227,'14,31,26,7,5,0'),(9025.83341,'15,31,26,7,5,0'),(9026.09588,'15,31,27,7,5,0'),(9026.26025,'15,31,27,8,5,0'),(9026.34965,'15,31,28,8,5,0'),(9026.68460,'15,32,28,8,5,0'),
(9026.92441,'15,32,29,8,5,0'),(9027.01000,'15,32,29,9,5,0'),(9027.10730,'15,33,29,9,5,0'),(9027.22947,'15,33,30,9,6,0'),(9027.52923,'15,34,30,9,6,0'),(9027.74903,'15,34,31,9,6,0'),
(9027.95123,'15,34,31,10,6,0'),(9028.10710,'15,34,32,10,6,0'),(9028.37415,'15,35,32,10,6,0'),(9028.57532,'15,35,33,10,6,0'),(9028.79883,'15,35,33,11,6,0'),(9028.98965,'15,35,34,11,6,0'),
(9029.22606,'15,0,34,11,6,0'),(9029.40870,'15,0,35,11,6,0'),(9029.65662,'15,0,35,12,6,0'),(9029.88388,'15,0,36,12,6,0'),(9030.09126,'15,1,36,12,6,0'),(9030.25417,'15,1,37,12,6,0'),
(9030.53067,'15,1,37,13,6,0'),(9030.79589,'15,1,38,13,6,0'),(9030.97549,'15,2,38,13,6,0'),(9031.02730,'15,2,39,13,6,0'),(9031.11611,'15,3,39,13,6,0'),(9031.42630,'15,3,39,14,6,0'),
(9031.73084,'15,3,40,14,6,0'),(9031.88359,'15,4,40,14,6,0'),(9031.99807,'15,4,41,14,6,0'),(9032.34778,'15,4,41,15,6,0'),(9032.69259,'15,4,42,15,6,0'),(9032.81920,'15,5,42,15,6,0'),
(9032.90255,'15,5,43,15,6,0'),(9033.18430,'15,5,43,16,6,0'),(9033.29808,'15,6,43,16,6,0'),(9033.68344,'15,6,44,16,6,0'),(9033.78453,'15,7,44,16,6,0'),(9033.83083,'15,7,45,16,6,0'),
(9034.27857,'15,7,45,17,6,0'),(9034.70390,'15,7,46,17,6,0'),(9034.78009,'15,8,46,17,6,0'),(9034.78291,'15,8,47,17,6,0'),(9035.28888,'15,8,47,18,6,0'),(9035.48797,'15,8,48,18,6,0'),
(9035.75268,'15,9,48,18,6,0'),(9035.75755,'15,10,48,18,6,0'),(9035.80462,'15,10,48,19,6,0'),(9035.81985,'15,10,49,19,6,0'),(9036.32691,'16,10,49,19,6,0'),(9036.75237,'16,10,50,19,6,0'),
(9036.82681,'16,10,50,20,6,0'),(9036.85526,'16,11,50,20,6,0'),(9037.38910,'16,11,51,20,6,0'),(9037.76424,'16,11,52,20,6,0'),(9037.92213,'16,11,52,21,6,0'),(9037.92786,'16,12,52,21,6,0'),
(9038.47090,'16,12,53,21,6,0'),(9038.78957,'16,12,54,21,6,0'),(9039.01759,'16,12,54,22,6,0'),(9039.03382,'16,12,55,22,6,0'),(9039.56731,'16,13,55,22,6,0'),(9039.82471,'16,13,56,22,6,0'),
(9040.11944,'16,13,56,23,6,0'),(9040.15693,'16,13,57,23,6,0'),(9040.43892,'16,14,57,23,6,0'),(9040.67335,'16,15,57,23,6,0'),(9040.86610,'16,15,58,23,6,0'),(9041.22844,'16,15,58,24,6,0'),
(9041.28663,'16,15,59,24,6,0'),(9041.78412,'16,16,59,24,6,0'),(9041.91032,'16,16,0,24,6,0'),(9042.33979,'16,16,0,25,6,0'),(9042.41826,'16,16,1,25,6,0'),(9042.89485,'16,17,1,25,6,0'),
(9042.95400,'16,17,2,25,6,0'),(9042.98336,'16,17,2,26,6,0'),(9043.44871,'16,18,2,26,6,0'),(9043.54721,'16,18,3,26,6,0'),(9043.99381,'16,19,3,26,6,0'),(9044.00078,'16,19,3,0,6,0'),
(9044.55047,'16,19,4,0,6,0'),(9044.66887,'16,19,5,0,6,0'),(9045.02639,'16,20,5,0,6,0'),(9045.09716,'16,20,5,1,6,0'),(9045.50254,'16,20,6,1,6,0'),(9045.64026,'16,21,6,1,6,0'),
(9045.77858,'16,21,7,1,6,0'),(9046.04830,'16,22,7,1,6,0'),(9046.17916,'16,22,7,2,6,0'),(9046.71326,'16,22,8,2,6,0'),(9046.87158,'16,22,9,2,6,0'),(9047.05603,'16,23,9,2,6,0'),
(9047.24199,'16,23,9,3,6,0'),(9047.76480,'16,23,10,3,6,0'),(9047.94327,'16,23,11,3,6,0'),(9048.04620,'16,24,11,3,6,0'),(9048.28120,'16,24,11,4,6,0'),(9048.79078,'16,24,12,4,6,0'),
(9048.98966,'16,24,13,4,6,0'),(9049.01587,'16,25,13,4,6,0'),(9049.29321,'16,25,13,5,6,0'),(9049.35852,'16,25,14,5,6,0'),(9049.78827,'17,25,14,5,6,0'),(9049.96290,'17,25,15,5,6,0'),
(9050.00790,'17,25,15,6,6,0'),(9050.25787,'17,26,15,6,6,0'),(9050.27582,'17,27,15,6,6,0'),(9050.75584,'17,27,16,6,6,0'),(9050.88619,'17,27,17,6,6,0'),(9050.99675,'17,27,17,7,6,0'),
(9051.22844,'17,28,17,7,6,0'),(9051.69380,'17,28,18,7,6,0'),(9051.78592,'17,28,19,7,6,0'),(9051.95672,'17,28,19,8,6,0'),(9052.15223,'17,29,19,8,6,0'),(9052.42652,'17,29,20,8,6,0'),
(9052.60411,'17,30,20,8,6,0'),(9052.66349,'17,30,21,8,6,0'),(9052.89007,'17,30,21,9,6,0'),(9053.04992,'17,31,21,9,6,0'),(9053.49022,'17,31,22,9,6,0'),(9053.52149,'17,31,23,9,6,0'),
(9053.80063,'17,31,23,10,6,0'),(9053.92562,'17,32,23,10,6,0'),(9054.35682,'17,32,24,10,6,0'),(9054.36353,'17,32,25,10,6,0'),(9054.47164,'17,32,25,11,6,0'),(9054.69353,'17,33,25,11,6,0'),
(9054.78454,'17,34,25,11,6,0'),(9055.19407,'17,34,26,11,6,0'),(9055.20956,'17,34,26,12,6,0'),(9055.57491,'17,34,27,12,6,0'),(9055.63270,'17,35,27,12,6,0'),(9056.01821,'17,35,28,12,6,0'),
(9056.05479,'17,35,28,13,6,0'),(9056.09202,'17,35,29,13,6,0'),(9056.45160,'18,35,29,13,6,0'),(9056.47669,'18,0,29,13,6,0'),(9056.84143,'18,0,30,13,7,0'),(9056.89927,'18,0,30,14,7,0'),
(9057.32343,'18,0,31,14,7,0'),(9057.33082,'18,0,32,14,7,0'),(9057.66943,'18,1,32,14,7,0'),(9057.75003,'18,1,32,15,7,0'),(9058.17997,'18,1,33,15,7,0'),(9058.21992,'18,1,34,15,7,0'),
(9058.44459,'18,2,34,15,7,0'),(9058.50786,'18,3,34,15,7,0'),(9058.61408,'18,3,34,16,7,0'),(9059.05321,'18,3,35,16,7,0'),(9059.12607,'18,3,36,16,7,0'),(9059.36207,'18,4,36,16,7,0'),
(9059.49815,'18,4,36,17,7,0'),(9059.94963,'18,4,37,17,7,0'),(9060.05579,'18,4,38,17,7,0'),(9060.23682,'18,5,38,17,7,0'),(9060.40832,'18,5,38,18,7,0'),(9060.53126,'18,5,39,18,7,0'),
(9060.87479,'18,6,39,18,7,0'),(9061.01454,'18,6,40,18,7,0'),(9061.13589,'18,7,40,18,7,0'),(9061.34951,'18,7,40,19,7,0'),(9061.83282,'18,7,41,19,7,0'),(9062.00602,'18,7,42,19,7,0'),
(9062.06169,'18,8,42,19,7,0'),(9062.32491,'18,8,42,20,7,0'),(9062.77208,'18,8,43,20,7,0'),(9062.80025,'18,9,43,20,7,0'),(9062.82581,'19,9,43,20,7,0'),(9063.01496,'19,9,44,20,7,0'),
(9063.03167,'19,9,44,21,7,0'),(9063.33537,'19,10,44,21,7,0'),(9063.85327,'19,10,45,21,7,0'),(9063.99451,'19,10,46,21,7,0'),(9064.09022,'19,10,46,22,7,0'),(9064.37902,'19,11,46,22,7,0'),
(9064.91195,'19,11,47,22,7,0'),(9064.99732,'19,11,48,22,7,0'),(9065.17762,'19,11,48,23,7,0'),(9065.45126,'19,12,48,23,7,0'),(9065.99605,'19,12,49,23,7,0'),(9066.01881,'19,12,50,23,7,0'),
(9066.28758,'19,12,50,24,7,0'),(9066.54532,'19,13,50,24,7,0'),(9067.05348,'19,13,51,24,7,0'),(9067.09805,'19,13,51,25,7,0'),(9067.41242,'19,13,52,25,7,0'),(9067.65320,'19,14,52,25,7,0'),
(9067.69503,'19,14,53,25,7,0'),(9068.09553,'19,15,53,25,7,0'),(9068.20979,'19,15,53,26,7,0'),(9068.54429,'19,15,54,26,7,0'),(9068.76686,'19,16,54,26,7,0'),(9069.13953,'19,16,55,26,7,0'),
(9069.32356,'19,16,55,0,7,0'),(9069.67603,'19,16,56,0,7,0'),(9069.87912,'19,17,56,0,7,0'),(9070.18084,'19,17,57,0,7,0'),(9070.23997,'19,17,57,1,7,0'),(9070.43286,'19,18,57,1,7,0'),
(9070.80183,'19,18,58,1,7,0'),(9070.98423,'19,19,58,1,7,0'),(9071.21576,'19,19,59,1,7,0'),(9071.53273,'19,19,59,2,7,0'),(9071.91738,'19,19,0,2,7,0'),(9072.07800,'19,20,0,2,7,0'),
(9072.24162,'19,20,1,2,7,0'),(9072.61971,'19,20,1,3,7,0'),(9072.74551,'19,20,2,3,7,0'),(9073.01974,'19,21,2,3,7,0'),(9073.15760,'19,22,2,3,7,0'),(9073.25652,'19,22,3,3,7,0'),
(9073.69147,'19,22,3,4,7,0'),(9074.10690,'19,22,4,4,7,0'),(9074.22112,'19,23,4,4,7,0'),(9074.25910,'19,23,5,4,7,0'),(9074.74636,'19,23,5,5,7,0'),(9075.17730,'19,23,6,5,7,0'),
(9075.24820,'19,24,6,5,7,0'),(9075.26702,'19,24,6,6,7,0'),(9075.78292,'19,24,7,6,7,0'),(9076.13664,'19,24,8,6,7,0'),(9076.22270,'20,24,8,6,7,0'),(9076.22945,'20,24,8,7,7,0'),
(9076.29387,'20,25,8,7,7,0'),(9076.79969,'20,25,9,7,7,0'),(9077.18142,'20,25,10,7,7,0'),(9077.26184,'20,25,10,8,7,0'),(9077.30022,'20,26,10,8,7,0'),(9077.51669,'20,26,11,8,7,0'),
(9077.79530,'20,27,11,8,7,0'),(9078.12327,'20,27,12,8,7,0'),(9078.27310,'20,27,12,9,7,0'),(9078.28481,'20,28,12,9,7,0'),(9078.76863,'20,28,13,9,7,0'),(9079.04740,'20,28,14,9,7,0'),
(9079.24674,'20,28,14,10,7,0'),(9079.26223,'20,28,15,10,7,0'),(9079.71911,'20,29,15,10,7,0'),(9079.74836,'20,29,16,10,7,0'),(9079.95337,'20,30,16,10,7,0'),(9080.18581,'20,30,16,11,7,0'),
(9080.22892,'20,30,17,11,7,0'),(9080.64697,'20,31,17,11,7,0'),(9080.84141,'20,31,18,11,7,0'),(9081.10277,'20,31,18,12,7,0'),(9081.17382,'20,31,19,12,7,0'),(9081.55350,'20,32,19,12,7,0'),
(9081.71257,'20,32,20,12,7,0'),(9081.86930,'20,32,20,13,7,0'),(9081.99950,'20,33,20,13,7,0'),(9082.09885,'20,33,21,13,7,0'),(9082.44121,'20,34,21,13,7,0'),(9082.56887,'20,34,22,13,7,0'),
(9082.87913,'20,34,22,14,7,0'),(9083.00727,'20,34,23,14,7,0'),(9083.31384,'20,35,23,14,7,0'),(9083.41332,'20,35,24,14,7,0'),(9083.74599,'20,35,24,15,7,0'),(9083.90364,'20,35,25,15,7,0'),
(9084.17629,'20,0,25,15,7,0'),(9084.24989,'20,0,26,15,7,0'),(9084.60550,'20,0,26,16,7,0'),(9084.79373,'20,0,27,16,7,0'),(9085.03442,'20,1,27,16,7,0'),(9085.08329,'20,1,28,16,7,0'),
(9085.46389,'20,1,28,17,7,0'),(9085.68413,'20,1,29,17,7,0'),(9085.89479,'20,2,29,17,7,0'),(9085.90762,'20,2,30,17,8,0'),(9085.91883,'20,3,30,17,8,0'),(9086.08462,'20,3,30,18,8,0'),
(9086.32800,'21,3,30,18,8,0'),(9086.58206,'21,3,31,18,8,0'),(9086.76211,'21,4,31,18,8,0'),(9086.76443,'21,4,31,19,8,0'),(9087.20498,'21,4,32,19,8,0'),(9087.49488,'21,4,33,19,8,0'),
(9087.61878,'21,5,33,19,8,0'),(9087.65053,'21,5,33,20,8,0'),(9087.95914,'21,5,34,20,8,0'),(9088.10194,'21,6,34,20,8,0'),(9088.42975,'21,6,35,20,8,0'),(9088.49416,'21,7,35,20,8,0'),
(9088.56001,'21,7,35,21,8,0'),(9089.02548,'21,7,36,21,8,0'),(9089.39134,'21,7,37,21,8,0'),(9089.39281,'22,7,37,21,8,0'),(9089.39292,'22,7,37,22,8,0'),(9089.49900,'22,8,37,22,8,0'),
(9089.98108,'22,8,38,22,8,0'),(9090.13678,'22,8,39,22,8,0'),(9090.31807,'22,9,39,22,8,0'),(9090.38908,'22,9,39,23,8,0'),(9090.47211,'22,10,39,23,8,0'),(9090.97227,'22,10,40,23,8,0'),
(9091.27150,'22,10,41,23,8,0'),(9091.42043,'22,10,41,24,8,0'),(9091.48157,'22,11,41,24,8,0'),(9091.99979,'22,11,42,24,8,0'),(9092.25245,'22,11,43,24,8,0'),(9092.48602,'22,11,43,25,8,0'),
(9092.52648,'22,12,43,25,8,0'),(9093.06098,'22,12,44,25,8,0'),(9093.25795,'22,12,45,25,8,0'),(9093.58140,'22,12,45,26,8,0'),(9093.60238,'22,13,45,26,8,0'),(9094.14964,'22,13,46,26,8,0'),
(9094.28286,'22,13,47,26,8,0'),(9094.69896,'22,13,47,0,8,0'),(9094.70154,'22,14,47,0,8,0'),(9094.98071,'22,14,48,0,8,0'),(9095.25676,'22,15,48,0,8,0'),(9095.32047,'22,15,49,0,8,0'),
(9095.81398,'22,15,49,1,8,0'),(9095.82906,'22,15,50,1,8,0'),(9096.36345,'22,16,50,1,8,0'),(9096.37186,'22,16,50,2,8,0'),(9096.92916,'22,16,51,2,8,0'),(9096.96157,'22,16,52,2,8,0'),
(9097.40476,'22,17,52,2,8,0'),(9097.48475,'22,17,52,3,8,0'),(9097.52583,'22,17,53,3,8,0'),(9098.03763,'22,18,53,3,8,0'),(9098.08746,'22,18,54,3,8,0'),(9098.43851,'22,19,54,3,8,0'),
(9098.58699,'22,19,54,4,8,0'),(9099.13221,'22,19,55,4,8,0'),(9099.19995,'22,19,56,4,8,0'),(9099.46045,'22,20,56,4,8,0'),(9099.67282,'22,20,56,5,8,0'),(9100.02294,'22,20,57,5,8,0'),
(9100.20853,'22,21,57,5,8,0'),(9100.29490,'22,21,58,5,8,0'),(9100.46809,'22,22,58,5,8,0'),(9100.73921,'22,22,58,6,8,0'),(9101.26483,'22,22,59,6,8,0'),(9101.37068,'22,22,0,6,8,0'),
(9101.46051,'22,23,0,6,8,0'),(9101.78546,'22,23,0,7,8,0'),(9102.30126,'22,23,1,7,8,0'),(9102.42750,'22,23,2,7,8,0'),(9102.43794,'22,24,2,7,8,0'),(9102.56900,'22,24,2,8,8,0'),
(9102.81240,'23,24,2,8,8,0'),(9103.31911,'23,24,3,8,8,0'),(9103.40129,'23,24,4,8,8,0'),(9103.46660,'23,24,4,9,8,0'),(9103.82158,'23,25,4,9,8,0'),(9104.32003,'23,25,5,9,8,0'),
(9104.35167,'23,25,6,9,8,0'),(9104.48955,'23,25,6,10,8,0'),(9104.74293,'23,26,6,10,8,0'),(9104.81462,'23,27,6,10,8,0'),(9105.29009,'23,27,7,10,8,0'),(9105.30550,'23,27,7,11,8,0'),
(9105.49770,'23,27,8,11,8,0'),(9105.79278,'23,28,8,11,8,0'),(9106.21721,'23,28,9,11,8,0'),(9106.27654,'23,28,9,12,8,0'),(9106.49192,'23,28,10,12,8,0'),(9106.75682,'23,29,10,12,8,0'),
(9106.98393,'23,29,11,12,8,0'),(9107.13337,'23,30,11,12,8,0'),(9107.23364,'23,30,11,13,8,0'),(9107.47255,'23,30,12,13,8,0'),(9107.70699,'23,31,12,13,8,0'),(9108.03858,'23,31,13,13,8,0'),
(9108.17689,'23,31,13,14,8,0'),(9108.43961,'23,31,14,14,8,0'),(9108.64332,'23,32,14,14,8,0'),(9108.93280,'23,32,15,14,8,0'),(9109.10632,'23,32,15,15,8,0'),(9109.15599,'23,32,16,15,8,0'),
(9109.39312,'23,33,16,15,8,0'),(9109.56594,'23,34,16,15,8,0'),(9109.81616,'23,34,17,15,8,0'),(9110.02229,'23,34,17,16,8,0'),(9110.33359,'23,34,18,16,8,0'),(9110.47554,'23,35,18,16,8,0'),
(9110.68933,'23,35,19,16,8,0'),(9110.92592,'23,35,19,17,8,0'),(9111.26246,'23,35,20,17,8,0'),(9111.37373,'23,0,20,17,8,0'),(9111.55374,'23,0,21,17,8,0'),(9111.81938,'23,0,21,18,8,0'),
(9112.18237,'23,0,22,18,8,0'),(9112.26332,'23,1,22,18,8,0'),(9112.41172,'23,1,23,18,8,0'),(9112.70609,'23,1,23,19,8,0'),(9113.09730,'23,1,24,19,8,0'),(9113.14830,'23,2,24,19,8,0'),
(9113.26659,'23,2,25,19,8,0'),(9113.32584,'23,2,25,20,8,0'),(9113.59062,'23,3,25,20,8,0'),(9114.01241,'23,3,26,20,8,0'),(9114.03379,'23,4,26,20,8,0'),(9114.12246,'23,4,27,20,8,0'),
(9114.47856,'23,4,27,21,8,0'),(9114.92575,'23,4,28,21,8,0'),(9114.93379,'23,4,29,21,8,0'),(9114.98407,'23,5,29,21,8,0'),(9115.37618,'23,5,29,22,8,0'),(9115.39890,'23,5,30,22,9,0'),
(9115.69513,'23,6,30,22,9,0'),(9115.83069,'24,6,30,22,9,0'),(9115.85647,'24,6,31,22,9,0'),(9115.86807,'24,6,31,23,9,0'),(9116.29010,'24,7,31,23,9,0'),(9116.74469,'24,7,32,23,9,0'),
(9116.75523,'24,7,32,24,9,0'),(9116.82193,'24,7,33,24,9,0'),(9117.22681,'24,8,33,24,9,0'),(9117.55388,'24,8,34,24,9,0'),(9117.65329,'24,9,34,24,9,0'),(9117.70554,'24,9,34,25,9,0'),
(9117.80146,'24,9,35,25,9,0'),(9118.19201,'24,10,35,25,9,0'),(9118.58583,'24,10,36,25,9,0'),(9118.68665,'24,10,36,26,9,0'),(9118.81134,'24,10,37,26,9,0'),(9119.18978,'24,11,37,26,9,0'),
(9119.54432,'24,11,38,26,9,0'),(9119.70149,'24,11,38,0,9,0'),(9119.85397,'24,11,39,0,9,0'),(9120.22168,'24,12,39,0,9,0'),(9120.52866,'24,12,40,0,9,0'),(9120.75000,'24,12,40,1,9,0'),
(9120.92854,'24,12,41,1,9,0'),(9121.28586,'24,13,41,1,9,0'),(9121.53634,'24,13,42,1,9,0'),(9121.82842,'24,13,42,2,9,0'),(9122.03060,'24,13,43,2,9,0'),(9122.30954,'24,14,43,2,9,0'),
(9122.37663,'24,15,43,2,9,0'),(9122.56244,'24,15,44,2,9,0'),(9122.92924,'24,15,44,3,9,0'),(9123.15216,'24,15,45,3,9,0'),(9123.48485,'24,16,45,3,9,0'),(9123.60007,'24,16,46,3,9,0'),
(9124.04200,'24,16,46,4,9,0'),(9124.28279,'24,16,47,4,9,0'),(9124.59919,'24,17,47,4,9,0'),(9124.64127,'24,17,48,4,9,0'),(9124.84797,'24,17,48,5,9,0'),(9125.15499,'24,18,48,5,9,0'),
(9125.41126,'24,18,49,5,9,0'),(9125.67811,'24,19,49,5,9,0'),(9125.70807,'24,19,49,6,9,0'),(9126.25727,'24,19,50,6,9,0'),(9126.52750,'24,19,51,6,9,0'),(9126.70374,'24,20,51,6,9,0'),
(9126.80161,'24,20,51,7,9,0'),(9127.34034,'24,20,52,7,9,0'),(9127.35204,'24,20,53,7,9,0'),(9127.62405,'24,21,53,7,9,0'),(9127.71317,'24,22,53,7,9,0'),(9127.87296,'24,22,53,8,9,0'),
(9128.39913,'24,22,54,8,9,0'),(9128.69674,'24,22,55,8,9,0'),(9128.70362,'24,23,55,8,9,0'),(9128.78863,'24,23,55,9,9,0'),(9128.91877,'25,23,55,9,9,0'),(9129.43193,'25,23,56,9,9,0'),
(9129.67438,'25,23,57,9,9,0'),(9129.74458,'25,23,57,10,9,0'),(9129.93883,'25,24,57,10,9,0'),(9130.43978,'25,24,58,10,9,0'),(9130.62642,'25,24,59,10,9,0'),(9130.76908,'25,24,59,11,9,0'),
(9130.93520,'25,25,59,11,9,0'),(9131.42555,'25,25,0,11,9,0'),(9131.56189,'25,25,1,11,9,0'),(9131.77335,'25,25,1,12,9,0'),(9131.91132,'25,26,1,12,9,0'),(9132.02170,'25,26,2,12,9,0'),
(9132.39304,'25,27,2,12,9,0'),(9132.48355,'25,27,3,12,9,0'),(9132.76123,'25,27,3,13,9,0'),(9132.87118,'25,28,3,13,9,0'),(9133.34623,'25,28,4,13,9,0'),(9133.39428,'25,28,5,13,9,0'),
(9133.73656,'25,28,5,14,9,0'),(9133.81862,'25,29,5,14,9,0'),(9134.22059,'25,29,6,14,9,0'),(9134.28874,'25,30,6,14,9,0'),(9134.29672,'25,30,7,14,9,0'),(9134.70268,'25,30,7,15,9,0'),
(9134.75692,'25,31,7,15,9,0'),(9135.19300,'25,31,8,15,9,0'),(9135.22344,'25,31,8,16,9,0'),(9135.66213,'25,31,9,16,9,0'),(9135.68853,'25,32,9,16,9,0'),(9136.08466,'25,32,10,16,9,0'),
(9136.15236,'25,32,10,17,9,0'),(9136.37837,'25,32,11,17,9,0'),(9136.61507,'25,33,11,17,9,0'),(9136.61657,'25,33,12,17,9,0'),(9136.97268,'25,34,12,17,9,0'),(9137.07676,'25,34,12,18,9,0'),
(9137.53749,'25,34,13,18,9,0');
