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


-- ===== Parts of the generated texts =====
-- The text tables below hold a row for every key their callers can pass. Where a table has a regular shape
-- (planet x house, sign x sign, number x number) its rows are put together from these parts: a name and a short
-- phrase for each planet, sign, house, nakshatra and number. Temporary; dropped after the Mundane section.
CREATE TEMP TABLE tSeq (N INTEGER PRIMARY KEY);
WITH RECURSIVE s(N) AS (SELECT 0 UNION ALL SELECT N + 1 FROM s WHERE N < 255) INSERT INTO tSeq SELECT N FROM s;
-- Planets as the library numbers them: name, with its article, what it stands for in a birth chart and in
-- the world, and a Lal Kitab remedy.
CREATE TEMP TABLE tPlanet (N INTEGER PRIMARY KEY, Name TEXT, The TEXT, Matters TEXT, World TEXT, Remedy TEXT);
INSERT INTO tPlanet VALUES
 (1, 'Sun', 'the Sun', 'authority, the father and health', 'rulers and government', 'offer water to the rising Sun and keep promises'),
 (2, 'Moon', 'the Moon', 'the mind, the mother and home comforts', 'the public mood and food', 'respect the mother and keep water by the bed at night'),
 (3, 'Mars', 'Mars', 'courage, land and brothers', 'armies, fires and disputes', 'help brothers and give sweets on Tuesdays'),
 (4, 'Mercury', 'Mercury', 'speech, trade and learning', 'trade, news and travel', 'respect sisters and daughters and feed green fodder to cows'),
 (5, 'Jupiter', 'Jupiter', 'wisdom, teachers and children', 'law, religion and learning', 'honour teachers and elders'),
 (6, 'Venus', 'Venus', 'marriage, comfort and the arts', 'the arts, luxury and women''s affairs', 'respect the spouse and give white clothes'),
 (7, 'Saturn', 'Saturn', 'work, delays and endurance', 'labour, land and slow change', 'help labourers and give mustard oil on Saturdays'),
 (8, 'Rahu', 'Rahu', 'sudden change and foreign things', 'sudden changes and foreign influence', 'keep the threshold clean and give barley'),
 (9, 'Ketu', 'Ketu', 'detachment, hidden matters and sons', 'hidden matters and unrest', 'feed a dog and keep promises made to sons');
-- Signs: name, the quality a navamsa in it adds to a nakshatra, its matters in the world, its lord.
CREATE TEMP TABLE tSign (N INTEGER PRIMARY KEY, Name TEXT, Quality TEXT, World TEXT, Lord INTEGER);
INSERT INTO tSign VALUES
 (1, 'Aries', 'energy and initiative', 'bold, hasty action', 3),
 (2, 'Taurus', 'steadiness and love of comfort', 'money, farming and cattle', 6),
 (3, 'Gemini', 'curiosity and skill with words', 'news, writing and trade', 4),
 (4, 'Cancer', 'feeling and care for the family', 'home, water and food', 2),
 (5, 'Leo', 'pride and leadership', 'rulers and public display', 1),
 (6, 'Virgo', 'care for detail and service', 'health, service and detail', 4),
 (7, 'Libra', 'fairness and charm', 'justice, treaties and balance', 6),
 (8, 'Scorpio', 'intensity and secrecy', 'secrets, mines and crises', 3),
 (9, 'Sagittarius', 'faith and love of learning', 'religion, law and travel', 5),
 (10, 'Capricorn', 'patience and ambition', 'government, industry and hard work', 7),
 (11, 'Aquarius', 'independence and care for others', 'groups, science and reform', 7),
 (12, 'Pisces', 'imagination and compassion', 'charity, the sea and hidden things', 5);
-- Houses (also the ordinals of months, padas and cases): ordinal and matters.
CREATE TEMP TABLE tHouse (N INTEGER PRIMARY KEY, Ord TEXT, Matters TEXT);
INSERT INTO tHouse VALUES
 (1, 'first', 'the self and health'), (2, 'second', 'wealth, family and speech'),
 (3, 'third', 'courage, siblings and short journeys'), (4, 'fourth', 'home, mother and property'),
 (5, 'fifth', 'children, study and judgement'), (6, 'sixth', 'illness, debts and rivals'),
 (7, 'seventh', 'marriage and partners'), (8, 'eighth', 'long life, obstacles and hidden things'),
 (9, 'ninth', 'fortune, faith and long journeys'), (10, 'tenth', 'career and standing'),
 (11, 'eleventh', 'gains and friends'), (12, 'twelfth', 'expenses, losses and rest');
-- Nakshatras 1-27: name and theme.
CREATE TEMP TABLE tStar (N INTEGER PRIMARY KEY, Name TEXT, Theme TEXT);
INSERT INTO tStar VALUES
 (1, 'Ashwini', 'speed and healing'), (2, 'Bharani', 'burdens and restraint'), (3, 'Krittika', 'sharpness and fire'),
 (4, 'Rohini', 'growth and plenty'), (5, 'Mrigashira', 'search and travel'), (6, 'Ardra', 'storms and upheaval'),
 (7, 'Punarvasu', 'renewal and return'), (8, 'Pushya', 'nourishment and care'), (9, 'Ashlesha', 'cunning and hidden dealings'),
 (10, 'Magha', 'ancestry and authority'), (11, 'Purva Phalguni', 'pleasure and leisure'), (12, 'Uttara Phalguni', 'agreements and patronage'),
 (13, 'Hasta', 'craft and skill'), (14, 'Chitra', 'design and building'), (15, 'Swati', 'trade and the winds'),
 (16, 'Vishakha', 'ambition and goals'), (17, 'Anuradha', 'friendship and alliance'), (18, 'Jyeshtha', 'seniority and protection'),
 (19, 'Mula', 'roots and uprooting'), (20, 'Purva Ashadha', 'victory and water'), (21, 'Uttara Ashadha', 'lasting success'),
 (22, 'Shravana', 'learning and news'), (23, 'Dhanishta', 'wealth and music'), (24, 'Shatabhisha', 'healing and secrecy'),
 (25, 'Purva Bhadrapada', 'zeal and extremes'), (26, 'Uttara Bhadrapada', 'depth and restraint'), (27, 'Revati', 'journeys and safekeeping');
-- Numbers 1-9 of numerology: ruling planet, nature, gem, colours, day, an act of worship or charity.
CREATE TEMP TABLE tNum (N INTEGER PRIMARY KEY, Planet TEXT, Nature TEXT, Gem TEXT, Colour TEXT, Day TEXT, Worship TEXT);
INSERT INTO tNum VALUES
 (1, 'the Sun', 'leadership and independence', 'ruby', 'gold and orange', 'Sunday', 'offer water to the Sun at sunrise'),
 (2, 'the Moon', 'sensitivity and cooperation', 'pearl', 'white and cream', 'Monday', 'give milk or rice on Mondays'),
 (3, 'Jupiter', 'expression, optimism and learning', 'yellow sapphire', 'yellow', 'Thursday', 'honour teachers and give yellow sweets on Thursdays'),
 (4, 'Rahu', 'hard work, order and unusual views', 'hessonite', 'grey and electric blue', 'Saturday', 'feed birds and keep the home uncluttered'),
 (5, 'Mercury', 'quickness, travel and trade', 'emerald', 'green', 'Wednesday', 'give green vegetables on Wednesdays'),
 (6, 'Venus', 'harmony, beauty and care for the home', 'diamond', 'light blue and white', 'Friday', 'give white sweets or clothes on Fridays'),
 (7, 'Ketu', 'reflection, intuition and the spiritual', 'cat''s eye', 'light green and white', 'Monday', 'feed a dog and keep a quiet hour each day'),
 (8, 'Saturn', 'patience, discipline and slow success', 'blue sapphire', 'dark blue and black', 'Saturday', 'help labourers and give mustard oil on Saturdays'),
 (9, 'Mars', 'energy, courage and service', 'red coral', 'red', 'Tuesday', 'give red lentils or sweets on Tuesdays');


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
-- One row a key: the rows written out come first, and the rows made from the parts fill in the keys that have none.
CREATE UNIQUE INDEX PredictionUnique ON Prediction (TableName, Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9,
  IFNULL(Sex, 255));
-- GlobalFunction.GetNakshatraPrediction(TableName, nakshatra, pada, section): Key1..Key3.
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Text) VALUES
 ('NakshatraPrediction', 1, 1, 1, 'Ashwini, first pada: quick to begin things, restless, drawn to travel and to healing work.'),
 ('NakshatraPrediction', 1, 2, 1, 'Ashwini, second pada: practical and steady with money, though quick to speak.'),
 ('NakshatraPrediction', 2, 1, 1, 'Bharani, first pada: strong will and appetite for life; gains through effort and family.');
-- Every nakshatra and pada in section 1 (the host chooses the section; the library names none): the nakshatra's theme
-- and the quality of the pada's navamsa (pada p of nakshatra n falls in sign ((n - 1) * 4 + p - 1) mod 12 + 1).
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Key3, Text)
SELECT 'NakshatraPrediction', s.N, p.N, 1, s.Name || ', ' || p.Ord || ' pada (' || g.Name || ' navamsa): a star of ' || s.Theme
  || '; the pada adds ' || g.Quality || '.'
FROM tStar s JOIN tHouse p ON p.N <= 4 JOIN tSign g ON g.N = ((s.N - 1) * 4 + p.N - 1) % 12 + 1;
-- Numerology (Numerology.cs): 'NumBirthDay' (day of birth 1-31), 'NumLucky' (lucky number 1-9), 'NumName' (name
-- total, sent as a byte: 0-255, 0 for a name with no letter of value), 'NumRadicalLucky' (radical 1-9, lucky 1-9),
-- 'NumNameRelation' (name number to radical, to lucky: 1 same, 2 friend, 3 neutral, 4 enemy), 'NumRemedies' (radical
-- 1-9, subject: 1 gem, 2 colour and day, 3 worship or charity; the host chooses the subject).
INSERT INTO Prediction (TableName, Key1, Key2, Text) VALUES
 ('NumRadicalLucky', 6, 1, 'Radical 6 with lucky 1: charm opens doors that effort alone would not.'),
 ('NumName', 35, 0, 'A name totalling 35 (8): slow, steady rise; patience is rewarded.'),
 ('NumRemedies', 6, 2, 'For radical 6: wear light blue and begin new work on a Friday.');
INSERT INTO Prediction (TableName, Key1, Text)
SELECT 'NumBirthDay', s.N, 'Born on day ' || s.N || ' (' || n.N || ', ruled by ' || n.Planet || '): a nature of ' || n.Nature || '.'
FROM tSeq s JOIN tNum n ON n.N = (s.N - 1) % 9 + 1 WHERE s.N BETWEEN 1 AND 31;
INSERT INTO Prediction (TableName, Key1, Text)
SELECT 'NumLucky', N, 'Lucky number ' || N || ' (ruled by ' || Planet || '): life favours ' || Nature || '.' FROM tNum;
INSERT OR IGNORE INTO Prediction (TableName, Key1, Text)
SELECT 'NumName', s.N, CASE WHEN s.N = 0 THEN 'A name totalling 0: none of its letters has a value.'
  ELSE 'A name totalling ' || s.N || ' (' || n.N || ', ruled by ' || n.Planet || '): it brings ' || n.Nature || '.' END
FROM tSeq s LEFT JOIN tNum n ON n.N = (s.N - 1) % 9 + 1;
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Text)
SELECT 'NumRadicalLucky', r.N, l.N, 'Radical ' || r.N || ' with lucky ' || l.N || ': ' || CASE WHEN r.N = l.N
  THEN 'the same number twice doubles its ' || r.Nature ELSE r.Nature || ', helped by ' || l.Nature END || '.'
FROM tNum r, tNum l;
WITH rel(N, Word) AS (VALUES (1, 'the same as'), (2, 'a friend of'), (3, 'neutral to'), (4, 'an enemy of'))
INSERT INTO Prediction (TableName, Key1, Key2, Text)
SELECT 'NumNameRelation', r.N, l.N, 'The name number is ' || r.Word || ' the radical and ' || l.Word || ' the lucky number: '
  || CASE WHEN r.N = 4 OR l.N = 4 THEN 'a change of spelling may help' WHEN r.N <= 2 AND l.N <= 2 THEN 'the name supports the birth numbers'
  ELSE 'the name is workable' END || '.'
FROM rel r, rel l;
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Text)
SELECT 'NumRemedies', n.N, j.N, 'For radical ' || n.N || ': ' || CASE j.N WHEN 1 THEN 'the gem of ' || n.Planet || ' is the ' || n.Gem
  || ', worn after a trial' WHEN 2 THEN 'wear ' || n.Colour || ' and begin new work on a ' || n.Day ELSE n.Worship END || '.'
FROM tNum n JOIN tSeq j ON j.N BETWEEN 1 AND 3;
-- Matrimony (GetLovePred, GetMatchingPred): 'MatchRasi' (male Moon sign, female Moon sign); 'MatchTaraMars' (Mars 1-3,
-- Moon signs 1-5, tara 1-4: CalcTaraPredValues); 'MatchNadi' (below); 'MatchFifthHouse' (four values 1-3:
-- CalcFifthHousePredValues); 'MatchLord' (tenth lord 1-3, fourth 1-2, ninth 1-2, total 2-3, 1 for the bride's chart,
-- 0 for the groom's: CalcFemaleLordPredValues, CalcMaleLordPredValues); 'MatchGeneral' (33, 34).
INSERT INTO Prediction (TableName, Key1, Key2, Text) VALUES
 ('MatchRasi', 4, 8, 'Cancer with Scorpio: deep loyalty; jealousy needs watching.'),
 ('MatchGeneral', 33, 0, 'General reading 33: the points are only a part; the two charts as a whole decide the match.'),
 ('MatchGeneral', 34, 0, 'General reading 34: respect and shared aims count for more than any single koota.');
WITH d(N, Text) AS (VALUES (1, 'his own: like natures, easy agreement'), (2, 'the second from his: money and speech need care'),
 (3, 'the third from his: friendly and helpful to each other'), (4, 'the fourth from his: home and duty bind them'),
 (5, 'the fifth from his: warm affection, though children are a worry'), (6, 'the sixth from his: quarrels and health need care'),
 (7, 'the seventh from his: opposites that attract and support each other'), (8, 'the eighth from his: friction; patience is needed'),
 (9, 'the ninth from his: shared faith, though children are a worry'), (10, 'the tenth from his: work and duty bind them'),
 (11, 'the eleventh from his: gains and friendship'), (12, 'the twelfth from his: spending needs care'))
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Text)
SELECT 'MatchRasi', m.N, f.N, m.Name || ' with ' || f.Name || ': her sign is ' || d.Text || '.'
FROM tSign m, tSign f JOIN d ON d.N = (f.N - m.N + 12) % 12 + 1;
WITH m(N, Text) AS (VALUES (1, 'neither or both in the twelfth house'), (2, 'the bride''s alone in the twelfth house'),
 (3, 'the groom''s alone in the twelfth house')),
 r(N, Text) AS (VALUES (1, 'the twelfth'), (2, 'the second'), (3, 'the eleventh'), (4, 'the third'), (5, 'another place')),
 t(N, Text) AS (VALUES (1, 'each star the first tara from the other'), (2, 'her star the one after his'),
 (3, 'his star the one after hers'), (4, 'the stars in other taras'))
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Text)
SELECT 'MatchTaraMars', m.N, r.N, t.N, 'Mars: ' || m.Text || '; her Moon sign in ' || r.Text || ' from his; ' || t.Text || '.'
FROM m, r, t;
-- MatchNadi (male nadi, female nadi 1-3, male Mars in 1/4/7/8/12, female Mars so, 1 / 2 same star other pada / 3 other
-- stars of one Moon-sign lord; the last is 1 unless both have one nadi).
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Key4, Key5, Text) VALUES
 ('MatchNadi', 2, 2, 0, 0, 2, 'Same nadi, but the same star in different padas: the fault is slight.');
WITH n(N, Name) AS (VALUES (1, 'Adi'), (2, 'Madhya'), (3, 'Antya')), a(N) AS (VALUES (0), (1)),
 c(N, Text) AS (VALUES (1, 'the same nadi: a fault for health and children'),
 (2, 'the same nadi, but the same star in different padas: the fault is slight'),
 (3, 'the same nadi, but other stars of one Moon-sign lord: the fault is lessened'))
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Key3, Key4, Key5, Text)
SELECT 'MatchNadi', hn.N, sn.N, ha.N, sa.N, COALESCE(c.N, 1), 'Nadi: his ' || hn.Name || ', hers ' || sn.Name || '; '
  || CASE WHEN ha.N = 1 AND sa.N = 1 THEN 'both have Mars in the first, fourth, seventh, eighth or twelfth, so the Mars faults balance'
  WHEN ha.N = 1 THEN 'his Mars alone in the first, fourth, seventh, eighth or twelfth'
  WHEN sa.N = 1 THEN 'her Mars alone in the first, fourth, seventh, eighth or twelfth'
  ELSE 'neither has Mars in the first, fourth, seventh, eighth or twelfth' END
  || '; ' || COALESCE(c.Text, 'different nadis: good for health and children') || '.'
FROM n hn, n sn, a ha, a sa LEFT JOIN c ON hn.N = sn.N;
WITH v(N) AS (VALUES (1), (2), (3))
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Key4, Text)
SELECT 'MatchFifthHouse', c.N, l.N, s.N, h.N, 'Children: ' || CASE c.N WHEN 1 THEN 'little' WHEN 2 THEN 'some' ELSE 'much' END
  || ' affliction to the fifth houses; the fifth lords ' || CASE l.N WHEN 1 THEN 'strong' WHEN 2 THEN 'middling' ELSE 'weak' END
  || '; her fifth house scores ' || CASE s.N WHEN 1 THEN 'low' WHEN 2 THEN 'middling' ELSE 'high' END || '; '
  || CASE h.N WHEN 1 THEN 'Rahu and Ketu in neither fifth house, or in both' WHEN 2 THEN 'Rahu or Ketu in her fifth house'
  ELSE 'Rahu or Ketu in his fifth house' END || '.'
FROM v c, v l, v s, v h;
WITH g(N, Text) AS (VALUES (1, 'well placed'), (2, 'fairly placed'), (3, 'poorly placed')),
 b(N, Text) AS (VALUES (1, 'well placed'), (2, 'poorly placed')), x(N, Whose) AS (VALUES (0, 'His'), (1, 'Her'))
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Key4, Key5, Text)
SELECT 'MatchLord', t.N, f.N, n.N, CASE WHEN t.N = 3 AND f.N = 2 AND n.N = 2 THEN 3 ELSE 2 END, x.N,
  x.Whose || ' tenth lord ' || t.Text || ' from the lagna lord, fourth lord ' || f.Text || ', ninth lord ' || n.Text || ': '
  || CASE WHEN t.N = 3 AND f.N = 2 AND n.N = 2 THEN 'work and home need care' ELSE 'work and home are in fair balance' END || '.'
FROM g t, b f, b n, x;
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
-- GlobalFunction.GetPayaVicharPrediction(TableName, house) and GetSunMoonMarsPrediction(TableName, house, strength):
-- Key2 and, for the strength, Key9; the host names the table. 'PayaVichar' Key2 = the Moon's house from the lagna (the
-- paya of the birth: gold in 1, 6, 11, silver in 2, 5, 9, copper in 3, 7, 10, iron in 4, 8, 12); 'SunHouse',
-- 'MoonHouse' and 'MarsHouse' Key2 = that planet's house from the lagna, Key9 = 1 exalted or in its own sign,
-- 2 debilitated, 0 otherwise.
WITH m(Metal, Houses, Text) AS (VALUES ('a gold', ',1,6,11,', 'wealth and comfort, with some strain on health'),
 ('a silver', ',2,5,9,', 'a fortunate, easy life'), ('a copper', ',3,7,10,', 'gains that come through effort'),
 ('an iron', ',4,8,12,', 'struggle and expense; patience is needed'))
INSERT INTO Prediction (TableName, Key2, Text)
SELECT 'PayaVichar', h.N, 'The Moon in the ' || h.Ord || ' house from the lagna: ' || m.Metal || ' paya, ' || m.Text || '.'
FROM tHouse h JOIN m ON instr(m.Houses, ',' || h.N || ',') > 0;
INSERT INTO Prediction (TableName, Key2, Key9, Text)
SELECT p.Name || 'House', h.N, s.N, p.Name || ' in the ' || h.Ord || ' house, ' || CASE s.N
  WHEN 1 THEN 'exalted or in its own sign: it strengthens ' WHEN 2 THEN 'debilitated: it strains ' ELSE 'of ordinary strength: it touches ' END
  || h.Matters || '.'
FROM tPlanet p, tHouse h, tSeq s WHERE p.N <= 3 AND s.N <= 2;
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
-- Every key: '2ndLo' Key2 = house of the Muntha's lord, Key9 = 1 with the Muntha in the 4th, 6th, 7th, 8th or 12th;
-- 'YearL1' Key2 = the year lord 1-7; 'YearL2' Key2 = house of the lagna lord, Key9 = 1 with the year lord in the 4th,
-- 6th, 7th, 8th or 12th; 'MonthlyPrediction' months and houses 1-12; 'VarshYoga' 0-157 (SetAryYoga, SetYogaPredNo):
-- 0 Ikkavala and Induvara; 1-72 six numbers for each lagna sign, one for each planet joined to its lord (Ithasala, and
-- Nakta, Yamaya and Tambira through it); 73-144 the same separating (Ishrafa); 147-157 Manau, Kamboola,
-- Gairi-Kamboola, Khallasara, Radda, Duhphali-kuttha, Dutthottha-davira, the joining carried by Nakta, by Yamaya,
-- Kuttha and Durupha.
INSERT INTO Prediction (TableName, Key2, Key9, Text)
SELECT '2ndLo', h.N, a.N, 'The Muntha''s lord in the ' || h.Ord || ' house, the Muntha ' || CASE a.N
  WHEN 1 THEN 'in a hard house: ' || h.Matters || ' need care this year.' ELSE 'well placed: ' || h.Matters || ' are helped this year.' END
FROM tHouse h JOIN tSeq a ON a.N <= 1;
INSERT OR IGNORE INTO Prediction (TableName, Key2, Key9, Text)
SELECT 'YearL1', p.N, a.N, upper(substr(p.The, 1, 1)) || substr(p.The, 2) || ' rules the year from a ' || CASE a.N
  WHEN 0 THEN 'good house: ' || p.Matters || ' prosper.' WHEN 1 THEN 'middling house: ' || p.Matters || ' come with effort.'
  ELSE 'weak house: ' || p.Matters || ' meet delays.' END
FROM tPlanet p JOIN tSeq a ON a.N <= 2 WHERE p.N <= 7;
INSERT INTO Prediction (TableName, Key2, Key9, Text)
SELECT 'YearL2', h.N, a.N, 'The lagna lord in the ' || h.Ord || ' house of the year, the year lord ' || CASE a.N
  WHEN 1 THEN 'in a hard house: ' || h.Matters || ' need patience.' ELSE 'well placed: ' || h.Matters || ' go well.' END
FROM tHouse h JOIN tSeq a ON a.N <= 1;
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Text)
SELECT 'MonthlyPrediction', m.N, h.N, upper(substr(m.Ord, 1, 1)) || substr(m.Ord, 2) || ' month, ' || h.Ord || ' house: '
  || h.Matters || ' come to the fore.'
FROM tHouse m, tHouse h;
WITH y(N, Name, Text) AS (VALUES
 (147, 'Manau', 'a malefic cuts across the joining; opponents spoil the hope'),
 (148, 'Kamboola', 'the Moon joins the two planets; success is made firmer'),
 (149, 'Gairi-Kamboola', 'the Moon, out of its strength, joins through another; partial success'),
 (150, 'Khallasara', 'the Moon joins neither planet; the promise weakens'),
 (151, 'Radda', 'a planet of the joining is retrograde or weak; the matter falls back'),
 (152, 'Duhphali-kuttha', 'a slow, strong planet meets a fast, weak one; gains through the help of others'),
 (153, 'Dutthottha-davira', 'both planets are weak and a strong one joins them; success with help'),
 (154, 'Nakta', 'a faster planet carries the joining; success through a go-between'),
 (155, 'Yamaya', 'a slower planet carries the joining; success through an elder or a patron'),
 (156, 'Kuttha', 'the lagna lord and another planet are both dignified; a stable year'),
 (157, 'Durupha', 'the planets that matter are weak, retrograde or burnt; a hard year'))
INSERT OR IGNORE INTO Prediction (TableName, Key1, Text)
SELECT 'VarshYoga', s.N, CASE WHEN s.N = 0
  THEN 'Ikkavala or Induvara: the year''s planets keep out of, or all fill, the third, sixth, ninth and twelfth houses.'
  WHEN s.N <= 144 THEN 'Yoga ' || s.N || ' of the year: ' || g.Name || ' rising, its lord ' || l.The
  || CASE WHEN s.N <= 72 THEN ' joined with ' || p.The || ' (Ithasala): ' || p.Matters || ' come forward.'
  ELSE ' separating from ' || p.The || ' (Ishrafa): ' || p.Matters || ' have passed their best.' END
  ELSE 'Yoga ' || s.N || ' of the year' || COALESCE(' (' || y.Name || '): ' || y.Text || '.', '.') END
FROM tSeq s LEFT JOIN tSign g ON s.N BETWEEN 1 AND 144 AND g.N = (s.N - 1) % 72 / 6 + 1
  LEFT JOIN tPlanet l ON l.N = g.Lord
  LEFT JOIN tPlanet p ON p.N = (s.N - 1) % 6 + 1 + ((s.N - 1) % 6 + 1 >= g.Lord)
  LEFT JOIN y ON y.N = s.N
WHERE s.N <= 157;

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
-- 'LKRina' (debt number, case). Every key: natal planets 1-9 in houses 1-12; the year's debt planet 0-9 (0 when no planet
-- carries a debt, its house then 1); the year's planets 1-9, afflicted or not, in houses 1-12; 'LKVarshSpecial' items
-- 1-9 (the planets) with 0, 1 or their house; 'LKRina' debts 0-8 as CallGetLkRina numbers them, cases 1-3 (the planets
-- of the debt's rule, in the order it names them; the host chooses the case).
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Text) VALUES
 ('LKPlanetInHouse', 0, 5, 5, 'Jupiter in the fifth house: learning and children bring honour; keep promises made to teachers.'),
 ('LKVarshPlanet', 0, 5, 5, 'Jupiter in the fifth house this year: a good year for study and for the children.'),
 ('LKVarshSpecial', 0, 0, 3, 'Keep the house clean on the north-east side this year.'),
 ('LKRina', 6, 1, 0, 'The sixth debt, the Sun in the tenth or eleventh: help the father''s family and share food on Sundays.');
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Key3, Text)
SELECT 'LKPlanetInHouse', 0, h.N, p.N, p.Name || ' in the ' || h.Ord || ' house: ' || p.Matters || ' bear on ' || h.Matters
  || '; ' || p.Remedy || '.'
FROM tPlanet p, tHouse h;
INSERT INTO Prediction (TableName, Key1, Key2, Key3, Text)
SELECT 'LKVarshDebtPlanet', 0, h.N, p.N, 'This year ' || p.The || ', in the ' || h.Ord || ' house, carries the heaviest debt: '
  || p.Remedy || '.'
FROM tPlanet p, tHouse h
UNION ALL SELECT 'LKVarshDebtPlanet', 0, 1, 0, 'This year no planet carries a debt.';
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Key3, Text)
SELECT 'LKVarshPlanet', a.N, h.N, p.N, p.Name || ' in the ' || h.Ord || ' house this year' || CASE a.N
  WHEN 0 THEN ': a good year for ' || h.Matters || '.' ELSE ', afflicted: ' || h.Matters || ' need care; ' || p.Remedy || '.' END
FROM tPlanet p, tHouse h, tSeq a WHERE a.N <= 1;
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Key3, Text)
SELECT 'LKVarshSpecial', 0, k.N, p.N, 'Item ' || p.N || ', ' || p.Name || COALESCE(' in the ' || h.Ord || ' house', '')
  || ' this year: ' || p.Remedy || '.'
FROM tPlanet p, tSeq k LEFT JOIN tHouse h ON h.N = k.N WHERE k.N <= 12;
WITH d(N, Name, Rule, P1, P2, P3, Remedy) AS (VALUES
 (0, 'the debt to oneself', 'Venus, Saturn or Rahu in the fifth', 'Venus', 'Saturn', 'Rahu', 'join the family in one shared act of charity'),
 (1, 'the mother''s debt', 'Ketu in the fourth', 'Ketu', NULL, NULL, 'serve the mother and give silver with the family''s help'),
 (2, 'the debt to relatives', 'Mercury or Ketu in the first or eighth', 'Mercury', 'Ketu', NULL, 'help relatives in need and keep family promises'),
 (3, 'the debt to sisters and daughters', 'the Moon in the third or sixth', 'the Moon', NULL, NULL, 'give sweets to young girls and support sisters'),
 (4, 'the ancestors'' debt', 'Venus, Mercury or Rahu in the second, fifth, ninth or twelfth', 'Venus', 'Mercury', 'Rahu',
  'honour the ancestors and care for the family''s place of worship'),
 (5, 'the wife''s debt', 'the Sun, Rahu or the Moon in the second or seventh', 'the Sun', 'Rahu', 'the Moon', 'respect the wife and feed cows as a family'),
 (6, 'the debt of cruelty', 'the Sun, Mars or the Moon in the tenth or eleventh', 'the Sun', 'Mars', 'the Moon', 'help labourers and do no harm to the weak'),
 (7, 'the debt of the unborn', 'the Sun, Venus or Mars in the twelfth', 'the Sun', 'Venus', 'Mars', 'care for those without family and keep the roof sound'),
 (8, 'the divine debt', 'the Moon or Mars in the sixth', 'the Moon', 'Mars', NULL, 'feed animals with the family''s help'))
INSERT OR IGNORE INTO Prediction (TableName, Key1, Key2, Text)
SELECT 'LKRina', d.N, c.N, 'Debt ' || d.N || ', ' || d.Name || ' (' || d.Rule || '), case ' || c.N
  || COALESCE(', ' || CASE c.N WHEN 1 THEN d.P1 WHEN 2 THEN d.P2 ELSE d.P3 END, '') || ': ' || d.Remedy || '.'
FROM d JOIN tSeq c ON c.N BETWEEN 1 AND 3;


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
-- Every number AddYoga can give (bcj, aqx, aqy): the name of the yoga where its rule makes it plain, otherwise
-- "Yoga N"; details for screen 1 (the host chooses the screen; the library names none).
INSERT INTO Yoga VALUES
 (14, 'Chakra Yoga'), (15, 'Samudra Yoga'), (16, 'Vosi Yoga'), (137, 'Kamala Yoga'), (138, 'Mala or Sarpa Yoga'),
 (151, 'Shakata Yoga'), (152, 'Vasumati Yoga'), (153, 'Amala Yoga'), (165, 'Harsha Yoga'), (167, 'Sarala Yoga'),
 (171, 'Vimala Yoga'), (242, 'Vina Yoga'), (243, 'Dama Yoga'), (244, 'Pasha Yoga'), (262, 'Neecha Bhanga Raja Yoga'),
 (478, 'Nauka Yoga'), (479, 'Yupa Yoga'), (480, 'Ishu Yoga'), (481, 'Shakti Yoga'), (483, 'Hala Yoga'), (484, 'Hala Yoga'),
 (485, 'Hala Yoga'), (486, 'Sunapha Yoga'), (487, 'Anapha Yoga'), (488, 'Durudhara Yoga'), (679, 'Chandra Mangala Yoga'),
 (3001, 'Shubha Kartari Yoga'), (3008, 'Parijatamsha'), (3009, 'Uttamamsha'), (3010, 'Gopuramsha'), (3011, 'Simhasanamsha'),
 (3012, 'Paravatamsha'), (3013, 'Devalokamsha'), (3014, 'Kemadruma Yoga'), (3015, 'Vosi Yoga'), (3016, 'Vesi Yoga'),
 (3018, 'Rajju Yoga'), (3019, 'Musala Yoga'), (3020, 'Nala Yoga'), (3021, 'Shringataka Yoga');
INSERT INTO Yoga SELECT 6 + key, 'Ardha Chandra Yoga' FROM json_each('[2, 3, 5, 6, 8, 9, 11, 12]');
INSERT INTO YogaDetails SELECT 1, 6 + key, 'All planets in the seven houses from the ' || value || ', none of them in a kendra.',
  'A good position, leadership and a pleasing look.'
FROM json_each('["second", "third", "fifth", "sixth", "eighth", "ninth", "eleventh", "twelfth"]');
INSERT INTO YogaDetails VALUES
 (1, 14, 'All planets in the odd houses.', 'Rule over others and wide respect.'),
 (1, 15, 'All planets in the even houses.', 'Wealth and a generous, contented life.'),
 (1, 16, 'Planets other than the Moon in the twelfth house from the Sun.', 'Skill, learning and a charitable nature.'),
 (1, 137, 'All planets in the kendras.', 'Fame, virtue and a long, good life.'),
 (1, 138, 'All the malefics (Sarpa) or all the benefics (Mala) in the kendras.', 'Sarpa brings hardship, Mala comfort and pleasure.'),
 (1, 151, 'Jupiter in the sixth, eighth or twelfth from the Moon, the Moon not in a kendra.', 'Fortune rises and falls like a cart''s wheel.'),
 (1, 152, 'The benefics in the third, sixth, tenth and eleventh from the lagna or the Moon.', 'Wealth that grows steadily.'),
 (1, 153, 'A benefic in the tenth from the Moon or the lagna.', 'A spotless name and lasting good deeds.'),
 (1, 165, 'The lord of the sixth in the sixth, eighth or twelfth, malefics aspecting the sixth.', 'Victory over rivals, health and happiness.'),
 (1, 167, 'The lord of the eighth in the sixth, eighth or twelfth.', 'Long life, courage and prosperity.'),
 (1, 171, 'The lord of the twelfth in the sixth, eighth or twelfth, malefics aspecting it.', 'Thrift, independence and good conduct.'),
 (1, 242, 'The seven planets in seven signs.', 'Skill in music and the arts, and many friends.'),
 (1, 243, 'The seven planets in six signs.', 'Generosity and help to others.'),
 (1, 244, 'The seven planets in five signs.', 'Gains through work, with many ties.'),
 (1, 262, 'A debilitated planet whose sign lord and exaltation lord stand in kendras from the Moon.', 'The fall is cancelled: a rise after early setbacks.'),
 (1, 478, 'The seven planets in the seven houses from the lagna.', 'Gains through travel and trade, with ups and downs.'),
 (1, 479, 'The seven planets in the first four houses.', 'Devotion, charity and self-discipline.'),
 (1, 480, 'The seven planets in the fourth to seventh houses.', 'An active, hard life; skill with tools.'),
 (1, 481, 'The seven planets in the seventh to tenth houses.', 'Struggle early and success late.'),
 (1, 486, 'Mars, Mercury, Jupiter, Venus or Saturn in the second from the Moon.', 'Wealth earned by one''s own effort.'),
 (1, 487, 'Mars, Mercury, Jupiter, Venus or Saturn in the twelfth from the Moon.', 'Good health, a pleasing manner and fame.'),
 (1, 488, 'Planets other than the Sun on both sides of the Moon.', 'Wealth, vehicles and generosity.'),
 (1, 679, 'The Moon together with Mars.', 'Money through trade and enterprise.'),
 (1, 3001, 'Benefics in the second and twelfth houses, on both sides of the lagna.', 'Health, wealth and protection.'),
 (1, 3014, 'No planet in the second or twelfth from the Moon.', 'Struggle and loneliness unless the yoga is cancelled.'),
 (1, 3015, 'Planets other than the Sun in the twelfth house from the Sun.', 'Skill, learning and a charitable nature.'),
 (1, 3016, 'Planets other than the Sun in the second house from the Sun.', 'A truthful, balanced nature and fair wealth.'),
 (1, 3018, 'All planets in the movable signs.', 'Love of travel and success away from home.'),
 (1, 3019, 'All planets in the fixed signs.', 'Steadiness, wealth and pride.'),
 (1, 3020, 'All planets in the dual signs.', 'Skill in many things, with uneven fortune.'),
 (1, 3021, 'All planets in the lagna, fifth and ninth houses.', 'A happy life, best in later years.');
INSERT INTO YogaDetails SELECT 1, 483 + key, 'The seven planets in the ' || value || ' houses.', 'Work on the land and a living from it.'
FROM json_each('["second, sixth and tenth", "third, seventh and eleventh", "fourth, eighth and twelfth"]');
INSERT INTO YogaDetails SELECT 1, 3008 + key, 'A planet in its own, moolatrikona or exaltation sign in ' || (key + 2) || ' of the ten vargas.', value
FROM json_each('["Comfort and a good name.", "Good conduct and skill.", "Property and a fine home.", "Honour from those in power.",
 "Learning, wealth and high rank.", "Fame and great good fortune."]');
INSERT OR IGNORE INTO Yoga SELECT value, 'Yoga ' || value FROM json_each('[
  1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 23, 24, 45, 56, 57, 75, 80, 88, 89, 97, 132, 133,
  134, 135, 136, 137, 138, 144, 151, 152, 153, 154, 155, 158, 159, 165, 167, 171, 239, 241, 242, 243, 244, 245, 249,
  250, 251, 252, 253, 254, 255, 259, 260, 262, 324, 326, 327, 379, 450, 478, 479, 480, 481, 482, 483, 484, 485, 486,
  487, 488, 525, 526, 554, 555, 557, 558, 559, 560, 561, 562, 631, 675, 679, 680, 773, 776, 777, 778, 779, 814, 829,
  839, 840, 848, 850, 854, 891, 906, 907, 1006, 1007, 1010, 1011, 1012, 1088, 1089, 1090, 1091, 1094, 1097, 1098,
  1102, 1108, 1114, 1115, 1117, 1132, 1133, 1134, 1135, 1137, 1146, 1157, 1163, 1222, 1259, 1260, 1261, 1314, 1316,
  1338, 1341, 1342, 1359, 1361, 1392, 1400, 1409, 1410, 1411, 1428, 1430, 1433, 1534, 1583, 1584, 1585, 1592, 1701,
  1703, 1711, 1712, 1715, 1720, 1740, 1757, 1765, 1766, 1802, 1804, 1805, 1806, 1808, 1809, 1815, 1816, 1817, 1818,
  1896, 2003, 2007, 2014, 2017, 2024, 2025, 2027, 2030, 2031, 2034, 2041, 2042, 2043, 2044, 2045, 2052, 2076, 2098,
  2099, 2100, 2101, 2102, 2109, 2118, 2124, 2151, 2155, 2298, 2303, 2311, 2330, 2331, 2334, 2335, 2336, 2353, 2354,
  2355, 2356, 2357, 2359, 2463, 2464, 2465, 2505, 2525, 2531, 2532, 2545, 2687, 2689, 2770, 2807, 2903, 2907, 2930,
  2933, 2934, 2937, 2966, 2969, 3000, 3001, 3002, 3003, 3004, 3005, 3006, 3007, 3008, 3009, 3010, 3011, 3012, 3013,
  3014, 3015, 3016, 3017, 3018, 3019, 3020, 3021, 3022]');
INSERT OR IGNORE INTO YogaDetails SELECT 1, YogaNo, YogaName || ': the rule of yoga ' || YogaNo || ' holds in the chart.',
  'Its results come in the periods of the planets that form it.'
FROM Yoga;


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
-- Every key: NakshatraData 1-25 (CallNakshatraChart: five groups of the Sun's star, five of the Moon's within each:
-- a male star of the second group, a male star of the first, a female star of the first, a female star of the second,
-- a neuter star); PlanetOnRasi planets 1-8 in signs 1-12; PlanetOnNakshatra planets 1-7 in nakshatras 1-27.
WITH g(N, Text, Sex) AS (VALUES (0, 'a male star of the second group', 0), (1, 'a male star of the first group', 0),
 (2, 'a female star of the first group', 1), (3, 'a female star of the second group', 1), (4, 'a neuter star', 2))
INSERT OR IGNORE INTO NakshatraData
SELECT s.N * 5 + m.N + 1, 'Sun in ' || s.Text || ', Moon in ' || m.Text || ': ' || CASE WHEN s.Sex = 2 OR m.Sex = 2
  THEN 'little rain' WHEN s.Sex <> m.Sex THEN 'some rain' WHEN s.Sex = 1 THEN 'rain in good measure' ELSE 'winds more than rain' END || '.'
FROM g s, g m;
INSERT OR IGNORE INTO PlanetOnRasi
SELECT p.N, g.N, p.Name || ' in ' || g.Name || ': ' || p.World || ' turn to ' || g.World || '.' FROM tPlanet p, tSign g WHERE p.N <= 8;
INSERT OR IGNORE INTO PlanetOnNakshatra
SELECT p.N, s.N, p.Name || ' in ' || s.Name || ': ' || p.World || ' meet ' || s.Theme || '.' FROM tPlanet p, tStar s WHERE p.N <= 7;
-- Mundane.CallStambhaPrediction(class, council, table, column): caller-named table; ID = the stambha's class
-- 0..2 (CalcStambh), CouncilNo = its row (CalcStambh's Item column, 11..14), as the host passes them on.
CREATE TABLE StambhaPrediction (ID INTEGER, CouncilNo INTEGER, Prediction TEXT, PRIMARY KEY (ID, CouncilNo));
INSERT INTO StambhaPrediction VALUES
 (0, 11, 'The Chaitra pillar is weak: little rain in the first month of the monsoon.'),
 (1, 11, 'The Chaitra pillar is middling: some rain in the first month of the monsoon.'),
 (2, 11, 'The Chaitra pillar is strong: good rain in the first month of the monsoon.');
WITH m(N, Name, Ord) AS (VALUES (12, 'Vaishakha', 'second'), (13, 'Jyeshtha', 'third'), (14, 'Ashadha', 'fourth')),
 c(N, Strength, Rain) AS (VALUES (0, 'weak', 'little'), (1, 'middling', 'some'), (2, 'strong', 'good'))
INSERT INTO StambhaPrediction
SELECT c.N, m.N, 'The ' || m.Name || ' pillar is ' || c.Strength || ': ' || c.Rain || ' rain in the ' || m.Ord || ' month of the monsoon.'
FROM m, c;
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
DROP TABLE tSeq; DROP TABLE tPlanet; DROP TABLE tSign; DROP TABLE tHouse; DROP TABLE tStar; DROP TABLE tNum;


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
(8759.01777,'24,4,25,22,8,0'),(8759.51297,'24,4,26,22,8,0'),(8759.67293,'24,4,27,22,8,0'),(8759.95253,'24,5,27,22,8,0'),(8760.01208,'24,5,27,23,8,0'),(8760.18546,'24,5,28,23,8,0'),
(8760.51539,'24,6,28,23,8,0'),(8760.70214,'24,6,29,23,8,0'),(8760.91012,'24,7,29,23,8,0'),(8761.02321,'24,7,29,24,8,0'),(8761.53580,'24,7,30,24,9,0'),(8761.74909,'24,7,31,24,9,0'),
(8761.88216,'24,8,31,24,9,0'),(8762.05343,'24,8,31,25,9,0'),(8762.54709,'24,8,32,25,9,0'),(8762.57630,'24,9,32,25,9,0'),(8762.81564,'24,9,33,25,9,0'),(8762.86983,'24,10,33,25,9,0'),
(8763.10452,'24,10,33,26,9,0'),(8763.52819,'24,10,34,26,9,0'),(8763.63807,'25,10,34,26,9,0'),(8763.87354,'25,10,35,26,9,0'),(8763.90248,'25,10,35,0,9,0'),(8764.17680,'25,11,35,0,9,0'),
(8764.72041,'25,11,36,0,9,0'),(8764.89226,'25,11,37,0,9,0'),(8765.00835,'25,11,37,1,9,0'),(8765.26839,'25,12,37,1,9,0'),(8765.82005,'25,12,38,1,9,0'),(8765.92322,'25,12,39,1,9,0'),
(8766.12927,'25,12,39,2,9,0'),(8766.37449,'25,13,39,2,9,0'),(8766.93065,'25,13,40,2,9,0'),(8766.96171,'25,13,41,2,9,0'),(8767.25833,'25,13,41,3,9,0'),(8767.48729,'25,14,41,3,9,0'),
(8767.54081,'25,14,42,3,9,0'),(8768.00135,'25,15,42,3,9,0'),(8768.04307,'25,15,42,4,9,0'),(8768.38621,'25,15,43,4,9,0'),(8768.59661,'25,16,43,4,9,0'),(8769.03470,'25,16,44,4,9,0'),
(8769.14653,'25,16,44,5,9,0'),(8769.50241,'25,16,45,5,9,0'),(8769.69148,'25,17,45,5,9,0'),(8770.05294,'25,17,46,5,9,0'),(8770.05422,'25,18,46,5,9,0'),(8770.23028,'25,18,46,6,9,0'),
(8770.59694,'25,18,47,6,9,0'),(8770.76189,'25,19,47,6,9,0'),(8771.05332,'25,19,48,6,9,0'),(8771.28549,'25,19,48,7,9,0'),(8771.66204,'25,19,49,7,9,0'),(8771.80049,'25,20,49,7,9,0'),
(8772.02728,'25,20,50,7,9,0'),(8772.30652,'25,20,50,8,9,0'),(8772.43871,'25,20,51,8,9,0'),(8772.69321,'25,21,51,8,9,0'),(8772.80348,'25,22,51,8,9,0'),(8772.97366,'25,22,52,8,9,0'),
(8773.29146,'25,22,52,9,9,0'),(8773.68962,'25,22,53,9,9,0'),(8773.77074,'25,23,53,9,9,0'),(8773.89246,'25,23,54,9,9,0'),(8774.24180,'25,23,54,10,9,0'),(8774.65369,'25,23,55,10,9,0'),
(8774.70524,'25,24,55,10,9,0'),(8774.78585,'25,24,56,10,9,0'),(8775.16179,'25,24,56,11,9,0'),(8775.59036,'25,24,57,11,9,0'),(8775.61225,'25,25,57,11,9,0'),(8775.65770,'25,25,58,11,9,0'),
(8776.05748,'25,25,58,12,9,0'),(8776.49838,'25,25,59,12,9,0'),(8776.50619,'25,25,0,12,9,0'),(8776.51300,'25,26,0,12,9,0'),(8776.61104,'25,26,0,13,9,0'),(8776.73277,'26,26,0,13,9,0'),
(8776.93589,'26,27,0,13,9,0'),(8777.35737,'26,27,1,13,9,0'),(8777.37094,'26,27,1,14,9,0'),(8777.40860,'26,27,2,14,9,0'),(8777.80444,'26,28,2,14,9,0'),(8778.19659,'26,28,3,14,9,0'),
(8778.23730,'26,28,3,15,9,0'),(8778.30516,'26,28,4,15,9,0'),(8778.67039,'26,29,4,15,9,0'),(8778.75353,'26,29,5,15,9,0'),(8779.03628,'26,30,5,15,9,0'),(8779.10453,'26,30,5,16,9,0'),
(8779.20310,'26,30,6,16,9,0'),(8779.54049,'26,31,6,16,9,0'),(8779.88150,'26,31,7,16,9,0'),(8779.88288,'26,31,7,17,9,0'),(8779.97899,'27,31,7,17,9,0'),(8780.10890,'27,31,8,17,9,0'),
(8780.42065,'27,32,8,17,9,0'),(8780.73653,'27,32,9,17,9,0'),(8780.79668,'27,32,9,18,9,0'),(8780.86603,'27,33,9,18,9,0'),(8781.02789,'27,33,10,18,9,0'),(8781.31559,'27,34,10,18,9,0'),
(8781.60462,'27,34,11,18,9,0'),(8781.76969,'27,34,11,19,9,0'),(8781.96392,'27,34,12,19,9,0'),(8782.22862,'27,35,12,19,9,0'),(8782.48784,'27,35,13,19,9,0'),(8782.69254,'27,35,13,20,9,0'),
(8782.91920,'27,35,14,20,9,0'),(8783.16156,'27,0,14,20,9,0'),(8783.38712,'27,0,15,20,9,0'),(8783.63568,'27,0,15,21,9,0'),(8783.89445,'27,0,16,21,9,0'),(8784.11484,'27,1,16,21,9,0'),
(8784.30242,'27,1,17,21,9,0'),(8784.59893,'27,1,17,22,9,0'),(8784.88915,'27,1,18,22,9,0'),(8785.08781,'27,2,18,22,9,0'),(8785.14073,'27,2,19,22,9,0'),(8785.23300,'27,3,19,22,9,0'),
(8785.58133,'27,3,19,23,9,0'),(8785.90214,'27,3,20,23,9,0'),(8786.07935,'27,4,20,23,9,0'),(8786.17787,'27,4,21,23,9,0'),(8786.58167,'27,4,21,24,9,0'),(8786.93210,'27,4,22,24,9,0'),
(8787.08819,'27,5,22,24,9,0'),(8787.13602,'27,5,23,24,9,0'),(8787.45310,'27,5,23,25,9,0'),(8787.59880,'27,6,23,25,9,0'),(8787.97798,'27,6,24,25,9,0'),(8788.10671,'27,7,24,25,9,0'),
(8788.11342,'27,7,24,26,9,0'),(8788.63201,'27,7,25,26,9,0'),(8789.03918,'27,7,26,26,9,0'),(8789.08953,'27,8,26,26,9,0'),(8789.15456,'27,8,26,0,9,0'),(8789.68108,'27,8,27,0,9,0'),
(8789.70690,'27,8,28,0,9,0'),(8789.84507,'28,8,28,0,9,0'),(8790.08439,'28,9,28,0,9,0'),(8790.11559,'28,9,28,1,9,0'),(8790.21158,'28,10,28,1,9,0'),(8790.74606,'28,10,29,1,9,0'),
(8791.09121,'28,10,30,1,10,0'),(8791.20716,'28,10,30,2,10,0'),(8791.28448,'28,11,30,2,10,0'),(8791.82674,'28,11,31,2,10,0'),(8792.10963,'28,11,32,2,10,0'),(8792.31335,'28,11,32,3,10,0'),
(8792.37268,'28,12,32,3,10,0'),(8792.92199,'28,12,33,3,10,0'),(8793.13851,'28,12,34,3,10,0'),(8793.43238,'28,12,34,4,10,0'),(8793.47427,'28,13,34,4,10,0'),(8794.02894,'28,13,35,4,10,0'),
(8794.17548,'28,13,36,4,10,0'),(8794.56052,'28,13,36,5,10,0'),(8794.58529,'28,14,36,5,10,0'),(8794.84331,'28,14,37,5,10,0'),(8795.14244,'28,15,37,5,10,0'),(8795.21669,'28,15,38,5,10,0'),
(8795.69171,'28,15,38,6,10,0'),(8795.69939,'28,16,38,6,10,0'),(8796.25499,'28,16,39,6,10,0'),(8796.25686,'28,16,40,6,10,0'),(8796.80809,'28,16,40,7,10,0'),(8796.81792,'28,16,41,7,10,0'),
(8797.28960,'28,17,41,7,10,0'),(8797.35743,'28,17,41,8,10,0'),(8797.37629,'28,17,42,8,10,0'),(8797.90181,'28,18,42,8,10,0'),(8797.92993,'28,18,43,8,10,0'),(8798.30813,'28,19,43,8,10,0'),
(8798.44010,'28,19,43,9,10,0'),(8798.97126,'28,19,44,9,10,0'),(8799.01869,'28,19,45,9,10,0'),(8799.30619,'28,20,45,9,10,0'),(8799.49444,'28,20,45,10,10,0'),(8799.81550,'28,20,46,10,10,0'),
(8800.00898,'28,21,46,10,10,0'),(8800.07688,'28,21,47,10,10,0'),(8800.27884,'28,22,47,10,10,0'),(8800.51440,'28,22,47,11,10,0'),(8801.01048,'28,22,48,11,10,0'),(8801.10003,'28,22,49,11,10,0'),
(8801.22316,'28,23,49,11,10,0'),(8801.49717,'28,23,49,12,10,0'),(8801.97465,'28,23,50,12,10,0'),(8802.08699,'28,23,51,12,10,0'),(8802.13851,'28,24,51,12,10,0'),(8802.44330,'28,24,51,13,10,0'),
(8802.83831,'28,24,52,13,10,0'),(8802.90363,'29,24,52,13,10,0'),(8803.02647,'29,24,53,13,10,0'),(8803.03987,'29,24,53,14,10,0'),(8803.35628,'29,25,53,14,10,0'),(8803.80202,'29,25,54,14,10,0'),
(8803.89049,'29,25,55,14,10,0'),(8803.96339,'29,25,55,15,10,0'),(8804.19042,'29,26,55,15,10,0'),(8804.24166,'29,27,55,15,10,0'),(8804.67614,'29,27,56,15,10,0'),(8804.73536,'29,27,57,15,10,0'),
(8804.86407,'29,27,57,16,10,0'),(8805.10637,'29,28,57,16,10,0'),(8805.53332,'29,28,58,16,10,0'),(8805.56681,'29,28,59,16,10,0'),(8805.74949,'29,28,59,17,10,0'),(8805.95796,'29,29,59,17,10,0'),
(8806.18897,'29,29,0,17,10,0'),(8806.38126,'29,30,0,17,10,0'),(8806.39091,'29,30,1,17,10,0'),(8806.62764,'29,30,1,18,10,0'),(8806.80418,'29,31,1,18,10,0'),(8807.21385,'29,31,2,18,10,0'),
(8807.22766,'29,31,2,19,10,0'),(8807.50647,'29,31,3,19,10,0'),(8807.65261,'29,32,3,19,10,0'),(8808.04154,'29,32,4,19,10,0'),(8808.07990,'29,32,4,20,10,0'),(8808.17055,'29,32,5,20,10,0'),
(8808.39345,'29,33,5,20,10,0'),(8808.51035,'29,34,5,20,10,0'),(8808.87939,'29,34,6,20,10,0'),(8808.94472,'29,34,6,21,10,0'),(8809.29528,'29,34,7,21,10,0'),(8809.38372,'29,35,7,21,10,0'),
(8809.42398,'29,35,8,21,10,0'),(8809.73201,'30,35,8,21,10,0'),(8809.82795,'30,35,8,22,10,0'),(8810.21743,'30,35,9,22,10,0'),(8810.27794,'30,0,9,22,10,0'),(8810.60293,'30,0,10,22,10,0'),
(8810.73412,'30,0,10,23,10,0'),(8811.16381,'30,0,11,23,10,0'),(8811.19681,'30,1,11,23,10,0'),(8811.49449,'30,1,12,23,10,0'),(8811.66626,'30,1,12,24,10,0'),(8812.13660,'30,1,13,24,10,0'),
(8812.14256,'30,2,13,24,10,0'),(8812.38401,'30,2,14,24,10,0'),(8812.40773,'30,3,14,24,10,0'),(8812.62574,'30,3,14,25,10,0'),(8813.11572,'30,3,15,25,10,0'),(8813.13622,'30,3,16,25,10,0'),
(8813.34242,'30,4,16,25,10,0'),(8813.61232,'30,4,16,26,10,0'),(8814.11532,'30,4,17,26,10,0'),(8814.16154,'30,4,18,26,10,0'),(8814.29744,'30,5,18,26,10,0'),(8814.62444,'30,5,18,0,10,0'),
(8814.68319,'30,5,19,0,10,0'),(8815.13932,'30,6,19,0,10,0'),(8815.21035,'30,6,20,0,10,0'),(8815.27092,'30,7,20,0,10,0'),(8815.65958,'30,7,20,1,10,0'),(8816.02617,'30,7,21,1,10,0'),
(8816.18484,'31,7,21,1,10,0'),(8816.26057,'31,7,22,1,10,0'),(8816.27969,'31,7,22,2,10,0'),(8816.71471,'31,8,22,2,10,0'),(8817.09327,'31,8,23,2,10,0'),(8817.24877,'31,9,23,2,10,0'),
(8817.26404,'31,9,24,2,10,0'),(8817.36639,'31,9,24,3,10,0'),(8817.78667,'31,10,24,3,10,0'),(8818.27905,'31,10,25,3,10,0'),(8818.32803,'31,10,25,4,10,0'),(8818.46745,'31,10,26,4,10,0'),
(8818.87251,'31,11,26,4,10,0'),(8819.30358,'31,11,27,4,10,0'),(8819.41980,'31,11,27,5,10,0'),(8819.58011,'31,11,28,5,10,0'),(8819.96954,'31,12,28,5,10,0'),(8820.33570,'31,12,29,5,10,0'),
(8820.52138,'31,12,29,6,10,0'),(8820.70174,'31,12,30,6,11,0'),(8821.07492,'31,13,30,6,11,0'),(8821.37333,'31,13,31,6,11,0'),(8821.62972,'31,13,31,7,11,0'),(8821.82927,'31,13,32,7,11,0'),
(8822.11164,'31,14,32,7,11,0'),(8822.18526,'31,15,32,7,11,0'),(8822.41394,'31,15,33,7,11,0'),(8822.74097,'31,15,33,8,11,0'),(8822.95882,'31,15,34,8,11,0'),(8823.29617,'31,16,34,8,11,0'),
(8823.45427,'31,16,35,8,11,0'),(8823.85014,'31,16,35,9,11,0'),(8824.08541,'31,16,36,9,11,0'),(8824.40207,'31,17,36,9,11,0'),(8824.49031,'31,17,37,9,11,0'),(8824.64572,'31,17,37,10,11,0'),
(8824.95110,'31,18,37,10,11,0'),(8825.20292,'31,18,38,10,11,0'),(8825.49634,'31,19,38,10,11,0'),(8825.51738,'31,19,39,10,11,0'),(8826.03691,'31,19,39,11,11,0'),(8826.30452,'31,19,40,11,11,0'),
(8826.53042,'31,20,40,11,11,0'),(8826.57194,'31,20,40,12,11,0'),(8827.10059,'31,20,41,12,11,0'),(8827.11619,'31,20,42,12,11,0'),(8827.38348,'31,21,42,12,11,0'),(8827.52457,'31,22,42,12,11,0'),
(8827.62218,'31,22,42,13,11,0'),(8828.13608,'31,22,43,13,11,0'),(8828.43406,'31,22,44,13,11,0'),(8828.49570,'31,23,44,13,11,0'),(8828.64181,'31,23,44,14,11,0'),(8829.13908,'31,23,45,14,11,0'),
(8829.28865,'31,23,46,14,11,0'),(8829.44102,'32,23,46,14,11,0'),(8829.45249,'32,23,46,15,11,0'),(8829.62776,'32,24,46,15,11,0'),(8830.10783,'32,24,47,15,11,0'),(8830.35944,'32,24,48,15,11,0'),
(8830.43747,'32,24,48,16,11,0'),(8830.57947,'32,25,48,16,11,0'),(8831.04302,'32,25,49,16,11,0'),(8831.25170,'32,25,50,16,11,0'),(8831.39031,'32,25,50,17,11,0'),(8831.49893,'32,26,50,17,11,0'),
(8831.62388,'32,26,51,17,11,0'),(8831.94776,'32,27,51,17,11,0'),(8832.12021,'32,27,52,17,11,0'),(8832.31463,'32,27,52,18,11,0'),(8832.39016,'32,28,52,18,11,0'),(8832.82689,'32,28,53,18,11,0'),
(8832.96878,'32,28,54,18,11,0'),(8833.21588,'32,28,54,19,11,0'),(8833.25875,'32,29,54,19,11,0'),(8833.65990,'32,29,55,19,11,0'),(8833.68658,'32,30,55,19,11,0'),(8833.80227,'32,30,56,19,11,0'),
(8834.10070,'32,30,56,20,11,0'),(8834.11126,'32,31,56,20,11,0'),(8834.53371,'32,31,57,20,11,0'),(8834.62620,'32,31,58,20,11,0'),(8834.95482,'32,31,58,21,11,0'),(8834.97644,'32,31,59,21,11,0'),
(8835.37550,'32,32,59,21,11,0'),(8835.44641,'32,32,0,21,11,0'),(8835.63186,'32,32,0,22,11,0'),(8835.79669,'32,33,0,22,11,0'),(8835.85070,'32,33,1,22,11,0'),(8836.21925,'32,34,1,22,11,0'),
(8836.26881,'32,34,2,22,11,0'),(8836.64411,'32,34,2,23,11,0'),(8836.73104,'32,34,3,23,11,0'),(8837.07209,'32,35,3,23,11,0'),(8837.09913,'32,35,4,23,11,0'),(8837.50402,'32,35,4,24,11,0'),
(8837.62463,'32,35,5,24,11,0'),(8837.94067,'32,0,5,24,11,0'),(8837.94267,'32,0,6,24,11,0'),(8838.38276,'32,0,6,25,11,0'),(8838.53790,'32,0,7,25,11,0'),(8838.80404,'32,1,7,25,11,0'),
(8838.83093,'32,1,7,26,11,0'),(8839.28576,'32,1,8,26,11,0'),(8839.29342,'32,1,9,26,11,0'),(8839.47616,'33,1,9,26,11,0'),(8839.68691,'33,2,9,26,11,0'),(8839.71513,'33,2,9,0,11,0'),
(8839.74773,'33,3,9,0,11,0'),(8840.21723,'33,3,10,0,11,0'),(8840.44329,'33,3,11,0,11,0'),(8840.59378,'33,4,11,0,11,0'),(8840.69454,'33,4,11,1,11,0'),(8841.17979,'33,4,12,1,11,0'),
(8841.44132,'33,4,13,1,11,0'),(8841.52577,'33,5,13,1,11,0'),(8841.67303,'33,5,13,2,11,0'),(8841.95201,'33,5,14,2,11,0'),(8842.17416,'33,6,14,2,11,0'),(8842.47028,'33,6,15,2,11,0'),
(8842.48257,'33,7,15,2,11,0'),(8842.64034,'33,7,15,3,11,0'),(8842.68298,'34,7,15,3,11,0'),(8843.19911,'34,7,16,3,11,0'),(8843.46248,'34,7,17,3,11,0'),(8843.52814,'34,7,17,4,11,0'),
(8843.72211,'34,8,17,4,11,0'),(8844.25144,'34,8,18,4,11,0'),(8844.33827,'34,8,19,4,11,0'),(8844.46260,'34,9,19,4,11,0'),(8844.61109,'34,9,19,5,11,0'),(8844.78643,'34,10,19,5,11,0'),
(8845.32639,'34,10,20,5,11,0'),(8845.47914,'34,10,21,5,11,0'),(8845.71399,'34,10,21,6,11,0'),(8845.87060,'34,11,21,6,11,0'),(8846.41831,'34,11,22,6,11,0'),(8846.50790,'34,11,23,6,11,0'),
(8846.83110,'34,11,23,7,11,0'),(8846.96880,'34,12,23,7,11,0'),(8847.52134,'34,12,24,7,11,0'),(8847.54471,'34,12,25,7,11,0'),(8847.95681,'34,12,25,8,11,0'),(8848.07525,'34,13,25,8,11,0'),
(8848.58566,'34,13,26,8,11,0'),(8848.62990,'34,13,26,9,11,0'),(8849.08589,'34,13,27,9,11,0'),(8849.18466,'34,14,27,9,11,0'),(8849.36813,'34,14,28,9,11,0'),(8849.62721,'34,15,28,9,11,0'),
(8849.73895,'34,15,28,10,11,0'),(8850.21364,'34,15,29,10,11,0'),(8850.29220,'34,16,29,10,11,0'),(8850.66611,'34,16,30,10,0,0'),(8850.84388,'34,16,30,11,0,0'),(8851.33578,'34,16,31,11,0,0'),
(8851.39347,'34,17,31,11,0,0'),(8851.69934,'34,17,32,11,0,0'),(8851.89348,'34,17,32,12,0,0'),(8851.94045,'34,18,32,12,0,0'),(8852.44829,'34,18,33,12,0,0'),(8852.48435,'34,19,33,12,0,0'),
(8852.72404,'34,19,34,12,0,0'),(8853.02466,'34,19,34,13,0,0'),(8853.54732,'34,19,35,13,0,0'),(8853.56092,'34,20,35,13,0,0'),(8853.73738,'34,20,36,13,0,0'),(8854.09265,'34,20,36,14,0,0'),
(8854.36047,'34,20,37,14,0,0'),(8854.61937,'34,21,37,14,0,0'),(8854.62908,'34,21,38,14,0,0'),(8854.73656,'34,22,38,14,0,0'),(8855.14067,'34,22,38,15,0,0'),(8855.65613,'34,22,39,15,0,0'),
(8855.68996,'34,22,40,15,0,0'),(8855.71890,'34,23,40,15,0,0'),(8856.09133,'34,23,40,16,0,0'),(8856.16538,'35,23,40,16,0,0'),(8856.66814,'35,23,41,16,0,0'),(8856.68203,'35,23,42,16,0,0'),
(8856.72685,'35,23,42,17,0,0'),(8857.16418,'35,24,42,17,0,0'),(8857.62426,'35,24,43,17,0,0'),(8857.65337,'35,24,43,18,0,0'),(8857.73760,'35,24,44,18,0,0'),(8858.13565,'35,25,44,18,0,0'),
(8858.54475,'35,25,45,18,0,0'),(8858.61104,'35,25,45,19,0,0'),(8858.72138,'35,25,46,19,0,0'),(8858.96316,'35,26,46,19,0,0'),(8859.07971,'35,27,46,19,0,0'),(8859.44374,'35,27,47,19,0,0'),
(8859.54189,'35,27,47,20,0,0'),(8859.67889,'35,27,48,20,0,0'),(8859.99788,'35,28,48,20,0,0'),(8860.32261,'35,28,49,20,0,0'),(8860.44808,'35,28,49,21,0,0'),(8860.61241,'35,28,50,21,0,0'),
(8860.89298,'35,29,50,21,0,0'),(8861.07126,'35,29,51,21,0,0'),(8861.18379,'35,30,51,21,0,0'),(8861.33311,'35,30,51,22,0,0'),(8861.52558,'35,30,52,22,0,0'),(8861.76908,'35,31,52,22,0,0'),
(8862.03066,'35,31,53,22,0,0'),(8862.20156,'35,31,53,23,0,0'),(8862.42331,'35,31,54,23,0,0'),(8862.63126,'35,32,54,23,0,0'),(8862.86742,'35,32,55,23,0,0'),(8863.05890,'35,32,55,24,0,0'),
(8863.08994,'35,32,56,24,0,0'),(8863.31141,'35,33,56,24,0,0'),(8863.48526,'35,34,56,24,0,0'),(8863.69884,'35,34,57,24,0,0'),(8863.91115,'35,34,57,25,0,0'),(8864.19630,'35,34,58,25,0,0'),
(8864.33737,'35,35,58,25,0,0'),(8864.53006,'35,35,59,25,0,0'),(8864.76474,'35,35,59,26,0,0'),(8865.08478,'35,35,0,26,0,0'),(8865.19409,'35,0,0,26,0,0'),(8865.36642,'35,0,1,26,0,0'),
(8865.62624,'35,0,1,0,0,0'),(8865.98371,'35,0,2,0,0,0'),(8866.06201,'35,1,2,0,0,0'),(8866.21320,'35,1,3,0,0,0'),(8866.50218,'35,1,3,1,0,0'),(8866.89975,'35,1,4,1,0,0'),
(8866.94750,'35,2,4,1,0,0'),(8867.07539,'35,2,5,1,0,0'),(8867.13215,'35,2,5,2,0,0'),(8867.39869,'35,3,5,2,0,0'),(8867.83890,'35,3,6,2,0,0'),(8867.85641,'35,4,6,2,0,0'),
(8867.95741,'35,4,7,2,0,0'),(8868.32124,'35,4,7,3,0,0'),(8868.79370,'35,4,8,3,0,0'),(8868.80618,'35,4,9,3,0,0'),(8868.86284,'35,5,9,3,0,0'),(8869.27417,'35,5,9,4,0,0'),
(8869.30150,'35,5,10,4,0,0'),(8869.64663,'35,6,10,4,0,0'),(8869.76292,'0,6,10,4,0,0'),(8869.79398,'0,6,11,4,0,0'),(8869.80498,'0,6,11,5,0,0'),(8870.26006,'0,7,11,5,0,0'),
(8870.75160,'0,7,12,5,0,0'),(8870.76559,'0,7,12,6,0,0'),(8870.83655,'0,7,13,6,0,0'),(8871.27930,'0,8,13,6,0,0'),(8871.63107,'0,8,14,6,0,0'),(8871.73468,'0,9,14,6,0,0'),
(8871.80081,'0,9,14,7,0,0'),(8871.89962,'0,9,15,7,0,0'),(8872.32961,'0,10,15,7,0,0'),(8872.74034,'0,10,16,7,0,0'),(8872.86497,'0,10,16,8,0,0'),(8872.99017,'0,10,17,8,0,0'),
(8873.40606,'0,11,17,8,0,0'),(8873.76408,'0,11,18,8,0,0'),(8873.95194,'0,11,18,9,0,0'),(8874.10185,'0,11,19,9,0,0'),(8874.50158,'0,12,19,9,0,0'),(8874.80035,'0,12,20,9,0,0'),
(8875.05393,'0,12,20,10,0,0'),(8875.22686,'0,12,21,10,0,0'),(8875.60794,'0,13,21,10,0,0'),(8875.84313,'0,13,22,10,0,0'),(8876.16257,'0,13,22,11,0,0'),(8876.35703,'0,13,23,11,0,0'),
(8876.63947,'0,14,23,11,0,0'),(8876.71687,'0,15,23,11,0,0'),(8876.88668,'0,15,24,11,0,0'),(8877.26993,'0,15,24,12,0,0'),(8877.48481,'0,15,25,12,0,0'),(8877.82097,'0,16,25,12,0,0'),
(8877.92593,'0,16,26,12,0,0'),(8878.36930,'0,16,26,13,0,0'),(8878.60395,'0,16,27,13,0,0'),(8878.91432,'0,17,27,13,0,0'),(8878.95676,'0,17,28,13,0,0'),(8879.15875,'0,17,28,14,0,0'),
(8879.45556,'0,18,28,14,0,0'),(8879.70978,'0,18,29,14,0,0'),(8879.97619,'0,19,29,14,0,0'),(8879.99266,'0,19,29,15,0,0'),(8880.52533,'0,19,30,15,1,0'),(8880.79926,'0,19,31,15,1,0'),
(8880.98226,'0,20,31,15,1,0'),(8881.05337,'0,20,31,16,1,0'),(8881.57667,'0,20,32,16,1,0'),(8881.60459,'0,20,33,16,1,0'),(8881.87072,'0,21,33,16,1,0'),(8881.97385,'0,22,33,16,1,0'),
(8882.09512,'0,22,33,17,1,0'),(8882.60870,'0,22,34,17,1,0'),(8882.92339,'0,22,35,17,1,0'),(8882.95041,'0,23,35,17,1,0'),(8883.11736,'0,23,35,18,1,0'),(8883.30564,'0,23,36,18,1,0'),
(8883.62111,'1,23,36,18,1,0'),(8883.91169,'1,23,37,18,1,0'),(8883.95697,'1,23,37,19,1,0'),(8884.11995,'1,24,37,19,1,0'),(8884.61390,'1,24,38,19,1,0'),(8884.85761,'1,24,39,19,1,0'),
(8884.97145,'1,24,39,20,1,0'),(8885.10298,'1,25,39,20,1,0'),(8885.58724,'1,25,40,20,1,0'),(8885.78820,'1,25,41,20,1,0'),(8885.96697,'1,25,41,21,1,0'),(8886.06673,'1,26,41,21,1,0'),
(8886.21294,'1,26,42,21,1,0'),(8886.54154,'1,27,42,21,1,0'),(8886.70370,'1,27,43,21,1,0'),(8886.94397,'1,27,43,22,1,0'),(8887.01177,'1,28,43,22,1,0'),(8887.47754,'1,28,44,22,1,0'),
(8887.60463,'1,28,45,22,1,0'),(8887.90331,'1,28,45,23,1,0'),(8887.93903,'1,29,45,23,1,0'),(8888.37675,'1,29,46,23,1,0'),(8888.39642,'1,30,46,23,1,0'),(8888.49187,'1,30,47,23,1,0'),
(8888.84634,'1,30,47,24,1,0'),(8888.84994,'1,31,47,24,1,0'),(8889.29989,'1,31,48,24,1,0'),(8889.36673,'1,31,49,24,1,0'),(8889.74658,'1,31,49,25,1,0'),(8889.77513,'1,31,50,25,1,0'),
(8890.19038,'1,32,50,25,1,0'),(8890.23112,'1,32,51,25,1,0'),(8890.46407,'1,32,51,26,1,0'),(8890.63171,'1,33,51,26,1,0'),(8890.69254,'1,33,52,26,1,0'),(8891.07107,'1,34,52,26,1,0'),
(8891.08760,'1,34,53,26,1,0'),(8891.50897,'1,34,53,0,1,0'),(8891.60233,'1,34,54,0,1,0'),(8891.93938,'1,35,54,0,1,0'),(8891.94598,'1,35,54,1,1,0'),(8892.38271,'1,35,55,1,1,0'),
(8892.50914,'1,35,56,1,1,0'),(8892.79030,'1,0,56,1,1,0'),(8892.81983,'1,0,56,2,1,0'),(8893.25801,'1,0,57,2,1,0'),(8893.41833,'1,0,58,2,1,0'),(8893.64469,'1,1,58,2,1,0'),
(8893.69798,'1,1,58,3,1,0'),(8894.14048,'1,1,59,3,1,0'),(8894.33582,'1,1,0,3,1,0'),(8894.50716,'1,2,0,3,1,0'),(8894.56720,'1,2,0,4,1,0'),(8894.58623,'1,3,0,4,1,0'),
(8895.03599,'1,3,1,4,1,0'),(8895.26772,'1,3,2,4,1,0'),(8895.38245,'1,4,2,4,1,0'),(8895.49050,'1,4,2,5,1,0'),(8895.95047,'1,4,3,5,1,0'),(8896.22004,'1,4,4,5,1,0'),
(8896.27509,'1,5,4,5,1,0'),(8896.41658,'1,5,4,6,1,0'),(8896.70558,'1,5,5,6,1,0'),(8896.88943,'1,6,5,6,1,0'),(8897.06204,'1,6,6,6,1,0'),(8897.18901,'2,6,6,6,1,0'),
(8897.19813,'2,6,6,7,1,0'),(8897.36956,'2,7,6,7,1,0'),(8897.85738,'2,7,7,7,1,0'),(8898.12710,'2,7,8,7,1,0'),(8898.20597,'2,7,8,8,1,0'),(8898.35321,'2,8,8,8,1,0'),
(8898.85720,'2,8,9,8,1,0'),(8898.98266,'2,8,10,8,1,0'),(8899.09080,'2,9,10,8,1,0'),(8899.24554,'2,9,10,9,1,0'),(8899.36932,'2,10,10,9,1,0'),(8899.88935,'2,10,11,9,1,0'),
(8900.07961,'2,10,12,9,1,0'),(8900.31599,'2,10,12,10,1,0'),(8900.41689,'2,11,12,10,1,0'),(8900.51508,'2,11,13,10,1,0'),(8900.95127,'3,11,13,10,1,0'),(8901.09088,'3,11,14,10,1,0'),
(8901.41333,'3,11,14,11,1,0'),(8901.49170,'3,12,14,11,1,0'),(8902.03715,'3,12,15,11,1,0'),(8902.11981,'3,12,16,11,1,0'),(8902.53051,'3,12,16,12,1,0'),(8902.58650,'3,13,16,12,1,0'),
(8903.13851,'3,13,17,12,1,0'),(8903.16003,'3,13,18,12,1,0'),(8903.65837,'3,13,18,13,1,0'),(8903.69189,'3,14,18,13,1,0'),(8903.94082,'3,14,19,13,1,0'),(8904.20432,'3,15,19,13,1,0'),
(8904.24535,'3,15,19,14,1,0'),(8904.78692,'3,15,20,14,1,0'),(8904.79767,'3,16,20,14,1,0'),(8905.24553,'3,16,21,14,1,0'),(8905.34770,'3,16,21,15,1,0'),(8905.89444,'3,16,22,15,1,0'),
(8905.90698,'3,16,23,15,1,0'),(8906.27743,'3,17,23,15,1,0'),(8906.43703,'3,17,23,16,1,0'),(8906.46144,'3,17,24,16,1,0'),(8906.97477,'3,18,24,16,1,0'),(8907.01123,'3,18,25,16,1,0'),
(8907.29528,'3,19,25,16,1,0'),(8907.50716,'3,19,25,17,1,0'),(8908.03385,'3,19,26,17,1,0'),(8908.09492,'3,19,27,17,1,0'),(8908.29612,'3,20,27,17,1,0'),(8908.55469,'3,20,27,18,1,0'),
(8908.89286,'3,20,28,18,1,0'),(8909.06962,'3,21,28,18,1,0'),(8909.15598,'3,21,29,18,1,0'),(8909.27877,'3,22,29,18,1,0'),(8909.57873,'3,22,29,19,1,0'),(8910.08221,'3,22,30,19,2,0'),
(8910.19459,'3,22,31,19,2,0'),(8910.24348,'3,23,31,19,2,0'),(8910.58032,'3,23,31,20,2,0'),(8910.90397,'3,23,32,20,2,0'),(8911.07339,'4,23,32,20,2,0'),(8911.19162,'4,23,33,20,2,0'),
(8911.21252,'4,23,33,21,2,0'),(8911.56175,'4,24,33,21,2,0'),(8912.04577,'4,24,34,21,2,0'),(8912.12506,'4,24,35,21,2,0'),(8912.21236,'4,24,35,22,2,0'),(8912.52581,'4,25,35,22,2,0'),
(8913.00223,'4,25,36,22,2,0'),(8913.04595,'4,25,37,22,2,0'),(8913.19697,'4,25,37,23,2,0'),(8913.44106,'4,26,37,23,2,0'),(8913.47535,'4,27,37,23,2,0'),(8913.94549,'4,27,38,23,2,0'),
(8913.95632,'4,27,39,23,2,0'),(8914.16903,'4,27,39,24,2,0'),(8914.41293,'4,28,39,24,2,0'),(8914.85794,'4,28,40,24,2,0'),(8914.87791,'4,28,40,25,2,0'),(8915.13081,'4,28,41,25,2,0'),
(8915.34066,'4,29,41,25,2,0'),(8915.60844,'4,29,42,25,2,0'),(8915.75227,'4,30,42,25,2,0'),(8915.80138,'4,30,42,26,2,0'),(8916.08414,'4,30,43,26,2,0'),(8916.26023,'4,31,43,26,2,0'),
(8916.64047,'4,31,44,26,2,0'),(8916.71737,'4,31,44,0,2,0'),(8917.03042,'4,31,45,0,2,0'),(8917.17295,'4,32,45,0,2,0'),(8917.52350,'4,32,46,0,2,0'),(8917.62712,'4,32,46,1,2,0'),
(8917.73624,'4,32,47,1,2,0'),(8917.97088,'4,33,47,1,2,0'),(8918.08004,'4,34,47,1,2,0'),(8918.40234,'4,34,48,1,2,0'),(8918.53191,'4,34,48,2,2,0'),(8918.90697,'4,34,49,2,2,0'),
(8918.98292,'4,35,49,2,2,0'),(8919.27823,'4,35,50,2,2,0'),(8919.43334,'4,35,50,3,2,0'),(8919.84055,'4,35,51,3,2,0'),(8919.88347,'4,0,51,3,2,0'),(8920.15286,'4,0,52,3,2,0'),
(8920.33365,'4,0,52,4,2,0'),(8920.77429,'4,0,53,4,2,0'),(8920.78429,'4,1,53,4,2,0'),(8921.02851,'4,1,54,4,2,0'),(8921.23583,'4,1,54,5,2,0'),(8921.68880,'4,1,55,5,2,0'),
(8921.71170,'4,1,56,5,2,0'),(8921.90810,'4,2,56,5,2,0'),(8921.94712,'4,2,56,6,2,0'),(8922.14373,'4,3,56,6,2,0'),(8922.60122,'4,3,57,6,2,0'),(8922.65716,'4,3,58,6,2,0'),
(8922.79512,'4,4,58,6,2,0'),(8923.06186,'4,4,58,7,2,0'),(8923.52633,'4,4,59,7,2,0'),(8923.61561,'4,4,0,7,2,0'),(8923.69344,'4,5,0,7,2,0'),(8923.99524,'4,5,0,8,2,0'),
(8924.10135,'4,5,1,8,2,0'),(8924.46923,'4,6,1,8,2,0'),(8924.59226,'4,6,2,8,2,0'),(8924.60696,'4,7,2,8,2,0'),(8924.81456,'4,7,2,9,2,0'),(8924.94889,'5,7,2,9,2,0'),
(8925.43477,'5,7,3,9,2,0'),(8925.53929,'5,7,4,9,2,0'),(8925.59191,'5,7,4,10,2,0'),(8925.92734,'5,8,4,10,2,0'),(8926.35905,'5,8,5,10,2,0'),(8926.42697,'5,9,5,10,2,0'),
(8926.49321,'5,9,6,10,2,0'),(8926.61831,'5,9,6,11,2,0'),(8926.93391,'5,10,6,11,2,0'),(8927.44823,'5,10,7,11,2,0'),(8927.47018,'5,10,8,11,2,0'),(8927.67334,'5,10,8,12,2,0'),
(8927.96984,'5,11,8,12,2,0'),(8928.46979,'5,11,9,12,2,0'),(8928.49846,'5,11,9,13,2,0'),(8928.75613,'5,11,10,13,2,0'),(8929.03355,'5,12,10,13,2,0'),(8929.48940,'5,12,11,13,2,0'),
(8929.57439,'5,12,11,14,2,0'),(8929.86250,'5,12,12,14,2,0'),(8930.12003,'5,13,12,14,2,0'),(8930.52414,'5,13,13,14,2,0'),(8930.66937,'5,13,13,15,2,0'),(8930.98502,'5,13,14,15,2,0'),
(8931.22112,'5,14,14,15,2,0'),(8931.26705,'5,14,15,15,2,0'),(8931.56725,'5,15,15,15,2,0'),(8931.77392,'5,15,15,16,2,0'),(8931.78917,'5,15,16,16,2,0'),(8932.11380,'6,15,16,16,2,0'),
(8932.32637,'6,16,16,16,2,0'),(8932.61092,'6,16,17,16,2,0'),(8932.87707,'6,16,17,17,2,0'),(8933.23800,'6,16,18,17,2,0'),(8933.42473,'6,17,18,17,2,0'),(8933.64729,'6,17,19,17,2,0'),
(8933.79517,'6,17,19,18,2,0'),(8933.96815,'6,18,19,18,2,0'),(8934.34759,'6,18,20,18,2,0'),(8934.50634,'6,19,20,18,2,0'),(8934.66952,'6,19,21,18,2,0'),(8935.03848,'6,19,21,19,2,0'),
(8935.43489,'6,19,22,19,2,0'),(8935.56396,'6,20,22,19,2,0'),(8935.67260,'6,20,23,19,2,0'),(8936.08241,'6,20,23,20,2,0'),(8936.23288,'6,20,24,20,2,0'),(8936.49537,'6,21,24,20,2,0'),
(8936.59365,'6,22,24,20,2,0'),(8936.65375,'6,22,25,20,2,0'),(8937.09768,'6,22,25,21,2,0'),(8937.52783,'6,22,26,21,2,0'),(8937.59469,'6,23,26,21,2,0'),(8937.61234,'6,23,27,21,2,0'),
(8938.08498,'6,23,27,22,2,0'),(8938.53381,'6,23,28,22,2,0'),(8938.54968,'6,24,28,22,2,0'),(8938.56900,'6,24,28,23,2,0'),(8938.77281,'6,24,29,23,2,0'),(8939.04723,'7,24,29,23,2,0'),
(8939.46842,'7,24,30,23,3,0'),(8939.51688,'7,24,30,24,3,0'),(8939.52027,'7,25,30,24,3,0'),(8939.98872,'7,25,31,24,3,0'),(8940.37206,'7,25,32,24,3,0'),(8940.45320,'7,25,32,25,3,0'),
(8940.48170,'7,25,33,25,3,0'),(8940.72066,'7,26,33,25,3,0'),(8940.91436,'7,27,33,25,3,0'),(8941.26446,'7,27,34,25,3,0'),(8941.37280,'7,27,34,26,3,0'),(8941.43338,'7,27,35,26,3,0'),
(8941.82909,'7,28,35,26,3,0'),(8942.14937,'7,28,36,26,3,0'),(8942.28379,'7,28,36,0,3,0'),(8942.37675,'7,28,37,0,3,0'),(8942.73739,'7,29,37,0,3,0'),(8942.84668,'7,29,38,0,3,0'),
(8943.03017,'7,30,38,0,3,0'),(8943.19033,'7,30,38,1,3,0'),(8943.31606,'7,30,39,1,3,0'),(8943.64302,'7,31,39,1,3,0'),(8943.90964,'7,31,40,1,3,0'),(8944.09578,'7,31,40,2,3,0'),
(8944.25465,'7,31,41,2,3,0'),(8944.54889,'7,32,41,2,3,0'),(8944.78987,'7,32,42,2,3,0'),(8944.95961,'7,32,42,3,3,0'),(8945.00257,'7,33,42,3,3,0'),(8945.19492,'7,33,43,3,3,0'),
(8945.45700,'7,34,43,3,3,0'),(8945.67229,'7,34,44,3,3,0'),(8945.91233,'7,34,44,4,3,0'),(8946.13845,'7,34,45,4,3,0'),(8946.36867,'7,35,45,4,3,0'),(8946.55784,'7,35,46,4,3,0'),
(8946.82611,'7,35,46,5,3,0'),(8947.08621,'7,35,47,5,3,0'),(8947.28477,'7,0,47,5,3,0'),(8947.44717,'7,0,48,5,3,0'),(8947.74475,'7,0,48,6,3,0'),(8948.03906,'7,0,49,6,3,0'),
(8948.20617,'7,1,49,6,3,0'),(8948.34101,'7,1,50,6,3,0'),(8948.66922,'7,1,50,7,3,0'),(8948.99815,'7,1,51,7,3,0'),(8949.13407,'7,2,51,7,3,0'),(8949.23909,'7,2,52,7,3,0'),
(8949.24034,'7,3,52,7,3,0'),(8949.60099,'7,3,52,8,3,0'),(8949.96521,'7,3,53,8,3,0'),(8950.07027,'7,4,53,8,3,0'),(8950.14662,'7,4,54,8,3,0'),(8950.54223,'7,4,54,9,3,0'),
(8950.94269,'7,4,55,9,3,0'),(8951.01725,'7,5,55,9,3,0'),(8951.06187,'7,5,56,9,3,0'),(8951.43631,'7,5,56,10,3,0'),(8951.49577,'7,6,56,10,3,0'),(8951.93376,'7,6,57,10,3,0'),
(8951.97820,'7,7,57,10,3,0'),(8951.98852,'7,7,58,10,3,0'),(8952.46501,'7,7,58,11,3,0'),(8952.75483,'7,7,59,11,3,0'),(8952.92926,'8,7,59,11,3,0'),(8952.94195,'8,7,59,12,3,0'),
(8952.95664,'8,8,59,12,3,0'),(8953.45353,'8,8,0,12,3,0'),(8953.71143,'8,8,1,12,3,0'),(8953.88663,'8,9,1,12,3,0'),(8953.95605,'8,9,1,13,3,0'),(8953.97072,'8,9,2,13,3,0'),
(8954.46453,'8,10,2,13,3,0'),(8954.86262,'8,10,3,13,3,0'),(8954.97917,'8,10,3,14,3,0'),(8955.02272,'8,10,4,14,3,0'),(8955.50007,'8,11,4,14,3,0'),(8955.85809,'8,11,5,14,3,0'),
(8956.02719,'8,11,5,15,3,0'),(8956.09897,'8,11,6,15,3,0'),(8956.56029,'8,12,6,15,3,0'),(8956.87226,'8,12,7,15,3,0'),(8957.09896,'8,12,7,16,3,0'),(8957.19801,'8,12,8,16,3,0'),
(8957.64257,'8,13,8,16,3,0'),(8957.90237,'8,13,9,16,3,0'),(8958.19030,'8,13,9,17,3,0'),(8958.31538,'8,13,10,17,3,0'),(8958.59677,'8,14,10,17,3,0'),(8958.74114,'8,15,10,17,3,0'),
(8958.94355,'8,15,11,17,3,0'),(8959.29392,'8,15,11,18,3,0'),(8959.44356,'8,15,12,18,3,0'),(8959.84733,'8,16,12,18,3,0'),(8959.98911,'8,16,13,18,3,0'),(8960.40000,'8,16,13,19,3,0'),
(8960.57271,'8,16,14,19,3,0'),(8960.95053,'8,17,14,19,3,0'),(8961.03132,'8,17,15,19,3,0'),(8961.13426,'8,17,15,20,3,0'),(8961.49757,'8,18,15,20,3,0'),(8961.69203,'8,18,16,20,3,0'),
(8962.03985,'8,19,16,20,3,0'),(8962.06232,'8,19,17,20,3,0'),(8962.57627,'8,19,17,21,3,0'),(8962.79158,'8,19,18,21,3,0'),(8963.07528,'8,20,18,21,3,0'),(8963.10590,'8,20,18,22,3,0'),
(8963.24167,'8,20,19,22,3,0'),(8963.59862,'9,20,19,22,3,0'),(8963.62805,'9,21,19,22,3,0'),(8963.86385,'9,21,20,22,3,0'),(8964.06523,'9,22,20,22,3,0'),(8964.14223,'9,22,20,23,3,0'),
(8964.64819,'9,22,21,23,3,0'),(8964.90471,'9,22,22,23,3,0'),(8965.02955,'9,23,22,23,3,0'),(8965.14589,'9,23,22,24,3,0'),(8965.63547,'9,23,23,24,3,0'),(8965.91350,'9,23,24,24,3,0'),
(8965.96800,'9,24,24,24,3,0'),(8966.11727,'9,24,24,25,3,0'),(8966.59171,'9,24,25,25,3,0'),(8966.73522,'9,24,26,25,3,0'),(8966.88237,'10,24,26,25,3,0'),(8966.89254,'10,24,26,26,3,0'),
(8967.05940,'10,25,26,26,3,0'),(8967.52099,'10,25,27,26,3,0'),(8967.77605,'10,25,28,26,3,0'),(8967.84637,'10,25,28,0,3,0'),(8967.97718,'10,26,28,0,3,0'),(8968.08154,'10,26,29,0,3,0'),
(8968.42874,'10,27,29,0,3,0'),(8968.65339,'10,27,30,0,4,0'),(8968.78079,'10,27,30,1,4,0'),(8968.87645,'10,28,30,1,4,0'),(8969.32109,'10,28,31,1,4,0'),(8969.51927,'10,28,32,1,4,0'),
(8969.70218,'10,28,32,2,4,0'),(8969.76343,'10,29,32,2,4,0'),(8970.16000,'10,29,33,2,4,0'),(8970.20422,'10,30,33,2,4,0'),(8970.37861,'10,30,34,2,4,0'),(8970.61691,'10,30,34,3,4,0'),
(8970.64419,'10,31,34,3,4,0'),(8971.08401,'10,31,35,3,4,0'),(8971.23606,'10,31,36,3,4,0'),(8971.52432,'10,31,36,4,4,0'),(8971.53081,'10,31,37,4,4,0'),(8971.96569,'10,32,37,4,4,0'),
(8972.09573,'10,32,38,4,4,0'),(8972.21876,'10,32,38,5,4,0'),(8972.40861,'10,33,38,5,4,0'),(8972.44891,'10,33,39,5,4,0'),(8972.85354,'10,34,39,5,4,0'),(8972.96098,'10,34,40,5,4,0'),
(8973.30085,'10,34,40,6,4,0'),(8973.37515,'10,34,41,6,4,0'),(8973.75087,'10,35,41,6,4,0'),(8973.83435,'10,35,42,6,4,0'),(8974.20384,'10,35,42,7,4,0'),(8974.31234,'10,35,43,7,4,0'),
(8974.65997,'10,0,43,7,4,0'),(8974.71754,'10,0,44,7,4,0'),(8975.11940,'10,0,44,8,4,0'),(8975.26224,'10,0,45,8,4,0'),(8975.58223,'10,1,45,8,4,0'),(8975.61155,'10,1,46,8,4,0'),
(8976.04857,'10,1,46,9,4,0'),(8976.22583,'10,1,47,9,4,0'),(8976.46894,'10,2,47,9,4,0'),(8976.51697,'10,3,47,9,4,0'),(8976.51847,'10,3,47,10,4,0'),(8976.99200,'10,3,48,10,4,0'),
(8977.20367,'10,3,49,10,4,0'),(8977.43411,'10,4,49,10,4,0'),(8977.46920,'10,4,49,11,4,0'),(8977.95017,'10,4,50,11,4,0'),(8978.19622,'10,4,51,11,4,0'),(8978.36332,'10,5,51,11,4,0'),
(8978.43496,'10,5,51,12,4,0'),(8978.69821,'10,5,52,12,4,0'),(8978.92370,'10,6,52,12,4,0'),(8979.20414,'10,6,53,12,4,0'),(8979.30509,'10,7,53,12,4,0'),(8979.41651,'10,7,53,13,4,0'),
(8979.91354,'10,7,54,13,4,0'),(8980.22838,'10,7,55,13,4,0'),(8980.26016,'10,8,55,13,4,0'),(8980.41494,'10,8,55,14,4,0'),(8980.68872,'10,8,56,14,4,0'),(8980.92088,'11,8,56,14,4,0'),
(8981.00801,'11,8,57,14,4,0'),(8981.22940,'11,9,57,14,4,0'),(8981.27017,'11,9,57,15,4,0'),(8981.43153,'11,10,57,15,4,0'),(8981.94705,'11,10,58,15,4,0'),(8982.21366,'11,10,59,15,4,0'),
(8982.33071,'11,10,59,16,4,0'),(8982.46755,'11,11,59,16,4,0'),(8982.99309,'11,11,0,16,4,0'),(8983.21348,'11,11,1,16,4,0'),(8983.41071,'11,11,1,17,4,0'),(8983.52367,'11,12,1,17,4,0'),
(8984.05916,'11,12,2,17,4,0'),(8984.22862,'11,12,3,17,4,0'),(8984.50970,'11,12,3,18,4,0'),(8984.59932,'11,13,3,18,4,0'),(8985.14376,'11,13,4,18,4,0'),(8985.25762,'11,13,5,18,4,0'),
(8985.62529,'11,13,5,19,4,0'),(8985.69196,'11,14,5,19,4,0'),(8985.90630,'11,14,6,19,4,0'),(8986.24321,'11,15,6,19,4,0'),(8986.29749,'11,15,7,19,4,0'),(8986.75277,'11,15,7,20,4,0'),
(8986.79665,'11,16,7,20,4,0'),(8987.34361,'11,16,8,20,4,0'),(8987.35128,'11,16,8,21,4,0'),(8987.88500,'11,16,9,21,4,0'),(8987.90600,'11,17,9,21,4,0'),(8988.38989,'11,17,10,21,4,0'),
(8988.45014,'11,17,10,22,4,0'),(8988.45960,'11,18,10,22,4,0'),(8989.01082,'11,18,11,22,4,0'),(8989.01301,'11,18,12,22,4,0'),(8989.42941,'11,19,12,22,4,0'),(8989.55842,'11,19,12,23,4,0'),
(8990.10120,'11,19,13,23,4,0'),(8990.12713,'11,19,14,23,4,0'),(8990.45508,'11,20,14,23,4,0'),(8990.63805,'11,20,14,24,4,0'),(8990.94811,'11,20,15,24,4,0'),(8991.16802,'11,21,15,24,4,0'),
(8991.21834,'11,21,16,24,4,0'),(8991.46059,'11,22,16,24,4,0'),(8991.69034,'11,22,16,25,4,0'),(8992.20441,'11,22,17,25,4,0'),(8992.27977,'11,22,18,25,4,0'),(8992.44131,'11,23,18,25,4,0'),
(8992.70986,'11,23,18,26,4,0'),(8993.20653,'11,23,19,26,4,0'),(8993.30760,'11,23,20,26,4,0'),(8993.39466,'11,24,20,26,4,0'),(8993.69445,'11,24,20,0,4,0'),(8994.17384,'11,24,21,0,4,0'),
(8994.30126,'11,24,22,0,4,0'),(8994.32037,'11,25,22,0,4,0'),(8994.59170,'11,25,22,1,4,0'),(8994.64506,'12,25,22,1,4,0'),(8995.10863,'12,25,23,1,4,0'),(8995.22020,'12,25,24,1,4,0'),
(8995.26317,'12,25,24,2,4,0'),(8995.49917,'12,26,24,2,4,0'),(8995.56515,'12,27,24,2,4,0'),(8996.01532,'12,27,25,2,4,0'),(8996.09753,'12,27,26,2,4,0'),(8996.19790,'12,27,26,3,4,0'),
(8996.45989,'12,28,26,3,4,0'),(8996.89966,'12,28,27,3,4,0'),(8996.95683,'12,28,28,3,4,0'),(8997.11147,'12,28,28,4,4,0'),(8997.33547,'12,29,28,4,4,0'),(8997.56244,'12,29,29,4,4,0'),
(8997.76815,'12,30,29,4,4,0'),(8997.80327,'12,30,30,4,5,0'),(8998.01070,'12,30,30,5,5,0'),(8998.19857,'12,31,30,5,5,0'),(8998.62754,'12,31,31,5,5,0'),(8998.64230,'12,31,32,5,5,0'),
(8998.90262,'12,31,32,6,5,0'),(8999.05590,'12,32,32,6,5,0'),(8999.47930,'12,32,33,6,5,0'),(8999.48444,'12,32,33,7,5,0'),(8999.57089,'12,32,34,7,5,0'),(8999.79407,'12,33,34,7,5,0'),
(8999.91393,'12,34,34,7,5,0'),(9000.31936,'12,34,35,7,5,0'),(9000.34508,'12,34,35,8,5,0'),(9000.69140,'12,34,36,8,5,0'),(9000.77858,'12,35,36,8,5,0'),(9001.16707,'12,35,37,8,5,0'),
(9001.21506,'12,35,37,9,5,0'),(9001.60015,'12,35,38,9,5,0'),(9001.65509,'12,0,38,9,5,0'),(9002.02628,'12,0,39,9,5,0'),(9002.09915,'12,0,39,10,5,0'),(9002.52484,'12,0,40,10,5,0'),
(9002.54771,'12,1,40,10,5,0'),(9002.90001,'12,1,41,10,5,0'),(9003.00112,'12,1,41,11,5,0'),(9003.45971,'12,1,42,11,5,0'),(9003.46882,'12,1,43,11,5,0'),(9003.70811,'12,2,43,11,5,0'),
(9003.79037,'12,3,43,11,5,0'),(9003.92369,'12,3,43,12,5,0'),(9004.39326,'12,3,44,12,5,0'),(9004.43424,'12,3,45,12,5,0'),(9004.69863,'12,4,45,12,5,0'),(9004.86851,'12,4,45,13,5,0'),
(9005.34950,'12,4,46,13,5,0'),(9005.42215,'12,4,47,13,5,0'),(9005.62524,'12,5,47,13,5,0'),(9005.83623,'12,5,47,14,5,0'),(9005.92457,'12,5,48,14,5,0'),(9006.32867,'12,6,48,14,5,0'),
(9006.43259,'12,6,49,14,5,0'),(9006.57004,'12,7,49,14,5,0'),(9006.82672,'12,7,49,15,5,0'),(9007.33027,'12,7,50,15,5,0'),(9007.46491,'12,7,51,15,5,0'),(9007.53234,'12,8,51,15,5,0'),
(9007.83918,'12,8,51,16,5,0'),(9008.25279,'12,8,52,16,5,0'),(9008.35328,'12,9,52,16,5,0'),(9008.42365,'12,9,53,16,5,0'),(9008.51115,'13,9,53,16,5,0'),(9008.51789,'13,9,53,17,5,0'),
(9008.87237,'13,10,53,17,5,0'),(9009.39628,'13,10,54,17,5,0'),(9009.50526,'13,10,55,17,5,0'),(9009.59003,'13,10,55,18,5,0'),(9009.92482,'13,11,55,18,5,0'),(9010.45774,'13,11,56,18,5,0'),
(9010.51339,'13,11,57,18,5,0'),(9010.67963,'13,11,57,19,5,0'),(9010.99483,'13,12,57,19,5,0'),(9011.53410,'13,12,58,19,5,0'),(9011.53582,'13,12,58,20,5,0'),(9011.78479,'13,12,59,20,5,0'),
(9012.08040,'13,13,59,20,5,0'),(9012.56563,'13,13,0,20,5,0'),(9012.62821,'13,13,0,21,5,0'),(9012.90300,'13,13,1,21,5,0'),(9013.17880,'13,14,1,21,5,0'),(9013.18422,'13,14,2,21,5,0'),
(9013.60563,'13,15,2,21,5,0'),(9013.73166,'13,15,2,22,5,0'),(9014.03077,'13,15,3,22,5,0'),(9014.28617,'13,16,3,22,5,0'),(9014.65092,'13,16,4,22,5,0'),(9014.84163,'13,16,4,23,5,0'),
(9015.16332,'13,16,5,23,5,0'),(9015.39726,'13,17,5,23,5,0'),(9015.69742,'13,17,6,23,5,0'),(9015.72951,'13,17,6,24,5,0'),(9015.95219,'13,18,6,24,5,0'),(9016.29451,'13,18,7,24,5,0'),
(9016.50551,'13,19,7,24,5,0'),(9016.74023,'13,19,8,24,5,0'),(9017.05626,'13,19,8,25,5,0'),(9017.41718,'13,19,9,25,5,0'),(9017.60344,'13,20,9,25,5,0'),(9017.77391,'13,20,10,25,5,0'),
(9018.14609,'13,20,10,26,5,0'),(9018.24902,'13,20,11,26,5,0'),(9018.52373,'13,21,11,26,5,0'),(9018.68327,'13,22,11,26,5,0'),(9018.79286,'13,22,12,26,5,0'),(9019.21413,'13,22,12,0,5,0'),
(9019.60695,'13,22,13,0,5,0'),(9019.73792,'13,23,13,0,5,0'),(9019.79193,'13,23,14,0,5,0'),(9020.25403,'13,23,14,1,5,0'),(9020.66107,'13,23,15,1,5,0'),(9020.76199,'13,24,15,1,5,0'),
(9020.76706,'13,24,16,1,5,0'),(9021.26151,'13,24,16,2,5,0'),(9021.68257,'13,24,17,2,5,0'),(9021.71574,'13,25,17,2,5,0'),(9021.75246,'13,25,17,3,5,0'),(9022.16827,'13,25,18,3,5,0'),
(9022.23488,'14,25,18,3,5,0'),(9022.63729,'14,25,19,3,5,0'),(9022.67059,'14,25,19,4,5,0'),(9022.70892,'14,26,19,4,5,0'),(9022.91251,'14,26,20,4,5,0'),(9023.17495,'14,27,20,4,5,0'),
(9023.53284,'14,27,21,4,5,0'),(9023.62680,'14,27,21,5,5,0'),(9023.63340,'14,28,21,5,5,0'),(9024.08481,'14,28,22,5,5,0'),(9024.40502,'14,28,23,5,5,0'),(9024.52981,'14,28,23,6,5,0'),
(9024.55498,'14,28,24,6,5,0'),(9024.96910,'14,29,24,6,5,0'),(9025.01018,'14,29,25,6,5,0'),(9025.25772,'14,30,25,6,5,0'),(9025.40344,'14,30,25,7,5,0'),(9025.46047,'14,30,26,7,5,0'),
(9025.58934,'14,31,26,7,5,0'),(9025.83362,'15,31,26,7,5,0'),(9026.09569,'15,31,27,7,5,0'),(9026.26047,'15,31,27,8,5,0'),(9026.34964,'15,31,28,8,5,0'),(9026.68482,'15,32,28,8,5,0'),
(9026.92419,'15,32,29,8,5,0'),(9027.00999,'15,32,29,9,5,0'),(9027.10755,'15,33,29,9,5,0'),(9027.22946,'15,33,30,9,6,0'),(9027.52949,'15,34,30,9,6,0'),(9027.74879,'15,34,31,9,6,0'),
(9027.95150,'15,34,31,10,6,0'),(9028.10710,'15,34,32,10,6,0'),(9028.37443,'15,35,32,10,6,0'),(9028.57506,'15,35,33,10,6,0'),(9028.79912,'15,35,33,11,6,0'),(9028.98965,'15,35,34,11,6,0'),
(9029.22636,'15,0,34,11,6,0'),(9029.40842,'15,0,35,11,6,0'),(9029.65695,'15,0,35,12,6,0'),(9029.88388,'15,0,36,12,6,0'),(9030.09160,'15,1,36,12,6,0'),(9030.25387,'15,1,37,12,6,0'),
(9030.53104,'15,1,37,13,6,0'),(9030.79590,'15,1,38,13,6,0'),(9030.97587,'15,2,38,13,6,0'),(9031.02730,'15,2,39,13,6,0'),(9031.11579,'15,3,39,13,6,0'),(9031.42668,'15,3,39,14,6,0'),
(9031.73084,'15,3,40,14,6,0'),(9031.88399,'15,4,40,14,6,0'),(9031.99772,'15,4,41,14,6,0'),(9032.34819,'15,4,41,15,6,0'),(9032.69259,'15,4,42,15,6,0'),(9032.81962,'15,5,42,15,6,0'),
(9032.90218,'15,5,43,15,6,0'),(9033.18431,'15,5,43,16,6,0'),(9033.29852,'15,6,43,16,6,0'),(9033.68344,'15,6,44,16,6,0'),(9033.78497,'15,7,44,16,6,0'),(9033.83044,'15,7,45,16,6,0'),
(9034.27902,'15,7,45,17,6,0'),(9034.70390,'15,7,46,17,6,0'),(9034.78054,'15,8,46,17,6,0'),(9034.78251,'15,8,47,17,6,0'),(9035.28934,'15,8,47,18,6,0'),(9035.48797,'15,8,48,18,6,0'),
(9035.75268,'15,9,48,18,6,0'),(9035.75715,'15,10,48,18,6,0'),(9035.80508,'15,10,48,19,6,0'),(9035.81438,'15,10,49,19,6,0'),(9036.32737,'16,10,49,19,6,0'),(9036.75198,'16,10,50,19,6,0'),
(9036.82681,'16,10,50,20,6,0'),(9036.85572,'16,11,50,20,6,0'),(9037.38956,'16,11,51,20,6,0'),(9037.76385,'16,11,52,20,6,0'),(9037.92213,'16,11,52,21,6,0'),(9037.92830,'16,12,52,21,6,0'),
(9038.47133,'16,12,53,21,6,0'),(9038.78920,'16,12,54,21,6,0'),(9039.01801,'16,12,54,22,6,0'),(9039.03381,'16,12,55,22,6,0'),(9039.56772,'16,13,55,22,6,0'),(9039.82436,'16,13,56,22,6,0'),
(9040.11983,'16,13,56,23,6,0'),(9040.15692,'16,13,57,23,6,0'),(9040.43891,'16,14,57,23,6,0'),(9040.67372,'16,15,57,23,6,0'),(9040.86577,'16,15,58,23,6,0'),(9041.22880,'16,15,58,24,6,0'),
(9041.28662,'16,15,59,24,6,0'),(9041.78446,'16,16,59,24,6,0'),(9041.91002,'16,16,0,24,6,0'),(9042.34011,'16,16,0,25,6,0'),(9042.41826,'16,16,1,25,6,0'),(9042.89515,'16,17,1,25,6,0'),
(9042.95373,'16,17,2,25,6,0'),(9042.98335,'16,17,2,26,6,0'),(9043.44900,'16,18,2,26,6,0'),(9043.54720,'16,18,3,26,6,0'),(9043.99357,'16,19,3,26,6,0'),(9044.00106,'16,19,3,0,6,0'),
(9044.55072,'16,19,4,0,6,0'),(9044.66887,'16,19,5,0,6,0'),(9045.02618,'16,20,5,0,6,0'),(9045.09740,'16,20,5,1,6,0'),(9045.50253,'16,20,6,1,6,0'),(9045.64049,'16,21,6,1,6,0'),
(9045.77858,'16,21,7,1,6,0'),(9046.04811,'16,22,7,1,6,0'),(9046.17938,'16,22,7,2,6,0'),(9046.71347,'16,22,8,2,6,0'),(9046.87158,'16,22,9,2,6,0'),(9047.05586,'16,23,9,2,6,0'),
(9047.24218,'16,23,9,3,6,0'),(9047.76498,'16,23,10,3,6,0'),(9047.94327,'16,23,11,3,6,0'),(9048.04604,'16,24,11,3,6,0'),(9048.28138,'16,24,11,4,6,0'),(9048.79096,'16,24,12,4,6,0'),
(9048.98966,'16,24,13,4,6,0'),(9049.01572,'16,25,13,4,6,0'),(9049.29339,'16,25,13,5,6,0'),(9049.35639,'16,25,14,5,6,0'),(9049.78845,'17,25,14,5,6,0'),(9049.96275,'17,25,15,5,6,0'),
(9050.00790,'17,25,15,6,6,0'),(9050.25788,'17,26,15,6,6,0'),(9050.27599,'17,27,15,6,6,0'),(9050.75602,'17,27,16,6,6,0'),(9050.88604,'17,27,17,6,6,0'),(9050.99674,'17,27,17,7,6,0'),
(9051.22862,'17,28,17,7,6,0'),(9051.69398,'17,28,18,7,6,0'),(9051.78576,'17,28,19,7,6,0'),(9051.95672,'17,28,19,8,6,0'),(9052.15242,'17,29,19,8,6,0'),(9052.42652,'17,29,20,8,6,0'),
(9052.60431,'17,30,20,8,6,0'),(9052.66333,'17,30,21,8,6,0'),(9052.89008,'17,30,21,9,6,0'),(9053.05013,'17,31,21,9,6,0'),(9053.49042,'17,31,22,9,6,0'),(9053.52131,'17,31,23,9,6,0'),
(9053.80063,'17,31,23,10,6,0'),(9053.92583,'17,32,23,10,6,0'),(9054.35704,'17,32,24,10,6,0'),(9054.36333,'17,32,25,10,6,0'),(9054.47164,'17,32,25,11,6,0'),(9054.69353,'17,33,25,11,6,0'),
(9054.78477,'17,34,25,11,6,0'),(9055.19385,'17,34,26,11,6,0'),(9055.20980,'17,34,26,12,6,0'),(9055.57491,'17,34,27,12,6,0'),(9055.63295,'17,35,27,12,6,0'),(9056.01797,'17,35,28,12,6,0'),
(9056.05505,'17,35,28,13,6,0'),(9056.08818,'17,35,29,13,6,0'),(9056.45160,'18,35,29,13,6,0'),(9056.47697,'18,0,29,13,6,0'),(9056.84117,'18,0,30,13,7,0'),(9056.89956,'18,0,30,14,7,0'),
(9057.32373,'18,0,31,14,7,0'),(9057.33082,'18,0,32,14,7,0'),(9057.66915,'18,1,32,14,7,0'),(9057.75035,'18,1,32,15,7,0'),(9058.18030,'18,1,33,15,7,0'),(9058.21992,'18,1,34,15,7,0'),
(9058.44460,'18,2,34,15,7,0'),(9058.50756,'18,3,34,15,7,0'),(9058.61443,'18,3,34,16,7,0'),(9059.05359,'18,3,35,16,7,0'),(9059.12608,'18,3,36,16,7,0'),(9059.36175,'18,4,36,16,7,0'),
(9059.49854,'18,4,36,17,7,0'),(9059.95003,'18,4,37,17,7,0'),(9060.05580,'18,4,38,17,7,0'),(9060.23647,'18,5,38,17,7,0'),(9060.40872,'18,5,38,18,7,0'),(9060.53125,'18,5,39,18,7,0'),
(9060.87522,'18,6,39,18,7,0'),(9061.01453,'18,6,40,18,7,0'),(9061.13551,'18,7,40,18,7,0'),(9061.34996,'18,7,40,19,7,0'),(9061.83328,'18,7,41,19,7,0'),(9062.00602,'18,7,42,19,7,0'),
(9062.06129,'18,8,42,19,7,0'),(9062.32539,'18,8,42,20,7,0'),(9062.77207,'18,8,43,20,7,0'),(9062.79444,'18,9,43,20,7,0'),(9062.82629,'19,9,43,20,7,0'),(9063.01453,'19,9,44,20,7,0'),
(9063.03167,'19,9,44,21,7,0'),(9063.33586,'19,10,44,21,7,0'),(9063.85377,'19,10,45,21,7,0'),(9063.99407,'19,10,46,21,7,0'),(9064.09021,'19,10,46,22,7,0'),(9064.37953,'19,11,46,22,7,0'),
(9064.91246,'19,11,47,22,7,0'),(9064.99688,'19,11,48,22,7,0'),(9065.17762,'19,11,48,23,7,0'),(9065.45177,'19,12,48,23,7,0'),(9065.99656,'19,12,49,23,7,0'),(9066.01838,'19,12,50,23,7,0'),
(9066.28757,'19,12,50,24,7,0'),(9066.54582,'19,13,50,24,7,0'),(9067.05305,'19,13,51,24,7,0'),(9067.09854,'19,13,51,25,7,0'),(9067.41242,'19,13,52,25,7,0'),(9067.65368,'19,14,52,25,7,0'),
(9067.69502,'19,14,53,25,7,0'),(9068.09512,'19,15,53,25,7,0'),(9068.21026,'19,15,53,26,7,0'),(9068.54429,'19,15,54,26,7,0'),(9068.76732,'19,16,54,26,7,0'),(9069.13915,'19,16,55,26,7,0'),
(9069.32400,'19,16,55,0,7,0'),(9069.67603,'19,16,56,0,7,0'),(9069.87953,'19,17,56,0,7,0'),(9070.18048,'19,17,57,0,7,0'),(9070.23997,'19,17,57,1,7,0'),(9070.43326,'19,18,57,1,7,0'),
(9070.80182,'19,18,58,1,7,0'),(9070.98460,'19,19,58,1,7,0'),(9071.21544,'19,19,59,1,7,0'),(9071.53309,'19,19,59,2,7,0'),(9071.91737,'19,19,0,2,7,0'),(9072.07833,'19,20,0,2,7,0'),
(9072.24133,'19,20,1,2,7,0'),(9072.62002,'19,20,1,3,7,0'),(9072.74551,'19,20,2,3,7,0'),(9073.01973,'19,21,2,3,7,0'),(9073.15790,'19,22,2,3,7,0'),(9073.25627,'19,22,3,3,7,0'),
(9073.69175,'19,22,3,4,7,0'),(9074.10690,'19,22,4,4,7,0'),(9074.22138,'19,23,4,4,7,0'),(9074.25888,'19,23,5,4,7,0'),(9074.74660,'19,23,5,5,7,0'),(9075.17729,'19,23,6,5,7,0'),
(9075.24800,'19,24,6,5,7,0'),(9075.26725,'19,24,6,6,7,0'),(9075.78313,'19,24,7,6,7,0'),(9076.13417,'19,24,8,6,7,0'),(9076.22252,'20,24,8,6,7,0'),(9076.22944,'20,24,8,7,7,0'),
(9076.29407,'20,25,8,7,7,0'),(9076.79988,'20,25,9,7,7,0'),(9077.18125,'20,25,10,7,7,0'),(9077.26184,'20,25,10,8,7,0'),(9077.30041,'20,26,10,8,7,0'),(9077.51668,'20,26,11,8,7,0'),
(9077.79548,'20,27,11,8,7,0'),(9078.12313,'20,27,12,8,7,0'),(9078.27310,'20,27,12,9,7,0'),(9078.28498,'20,28,12,9,7,0'),(9078.76881,'20,28,13,9,7,0'),(9079.04725,'20,28,14,9,7,0'),
(9079.24690,'20,28,14,10,7,0'),(9079.26223,'20,28,15,10,7,0'),(9079.71928,'20,29,15,10,7,0'),(9079.74836,'20,29,16,10,7,0'),(9079.95322,'20,30,16,10,7,0'),(9080.18598,'20,30,16,11,7,0'),
(9080.22891,'20,30,17,11,7,0'),(9080.64714,'20,31,17,11,7,0'),(9080.84126,'20,31,18,11,7,0'),(9081.10295,'20,31,18,12,7,0'),(9081.17383,'20,31,19,12,7,0'),(9081.55368,'20,32,19,12,7,0'),
(9081.71242,'20,32,20,12,7,0'),(9081.86931,'20,32,20,13,7,0'),(9081.99969,'20,33,20,13,7,0'),(9082.09886,'20,33,21,13,7,0'),(9082.44140,'20,34,21,13,7,0'),(9082.56870,'20,34,22,13,7,0'),
(9082.87932,'20,34,22,14,7,0'),(9083.00726,'20,34,23,14,7,0'),(9083.31405,'20,35,23,14,7,0'),(9083.41314,'20,35,24,14,7,0'),(9083.74621,'20,35,24,15,7,0'),(9083.90364,'20,35,25,15,7,0'),
(9084.17651,'20,0,25,15,7,0'),(9084.24968,'20,0,26,15,7,0'),(9084.60573,'20,0,26,16,7,0'),(9084.79372,'20,0,27,16,7,0'),(9085.03466,'20,1,27,16,7,0'),(9085.08307,'20,1,28,16,7,0'),
(9085.46415,'20,1,28,17,7,0'),(9085.68413,'20,1,29,17,7,0'),(9085.89506,'20,2,29,17,7,0'),(9085.90763,'20,2,30,17,8,0'),(9085.91859,'20,3,30,17,8,0'),(9086.08074,'20,3,30,18,8,0'),
(9086.32829,'21,3,30,18,8,0'),(9086.58205,'21,3,31,18,8,0'),(9086.76185,'21,4,31,18,8,0'),(9086.76474,'21,4,31,19,8,0'),(9087.20531,'21,4,32,19,8,0'),(9087.49489,'21,4,33,19,8,0'),
(9087.61849,'21,5,33,19,8,0'),(9087.65087,'21,5,33,20,8,0'),(9087.95914,'21,5,34,20,8,0'),(9088.10229,'21,6,34,20,8,0'),(9088.42975,'21,6,35,20,8,0'),(9088.49384,'21,7,35,20,8,0'),
(9088.56038,'21,7,35,21,8,0'),(9089.02587,'21,7,36,21,8,0'),(9089.38632,'21,7,37,21,8,0'),(9089.39247,'22,7,37,21,8,0'),(9089.39292,'22,7,37,22,8,0'),(9089.49940,'22,8,37,22,8,0'),
(9089.98151,'22,8,38,22,8,0'),(9090.13678,'22,8,39,22,8,0'),(9090.31770,'22,9,39,22,8,0'),(9090.38908,'22,9,39,23,8,0'),(9090.47255,'22,10,39,23,8,0'),(9090.97272,'22,10,40,23,8,0'),
(9091.27109,'22,10,41,23,8,0'),(9091.42043,'22,10,41,24,8,0'),(9091.48204,'22,11,41,24,8,0'),(9092.00027,'22,11,42,24,8,0'),(9092.25203,'22,11,43,24,8,0'),(9092.48602,'22,11,43,25,8,0'),
(9092.52697,'22,12,43,25,8,0'),(9093.06147,'22,12,44,25,8,0'),(9093.25753,'22,12,45,25,8,0'),(9093.58139,'22,12,45,26,8,0'),(9093.60289,'22,13,45,26,8,0'),(9094.15014,'22,13,46,26,8,0'),
(9094.28242,'22,13,47,26,8,0'),(9094.69895,'22,13,47,0,8,0'),(9094.70203,'22,14,47,0,8,0'),(9094.98070,'22,14,48,0,8,0'),(9095.25725,'22,15,48,0,8,0'),(9095.32004,'22,15,49,0,8,0'),
(9095.81447,'22,15,49,1,8,0'),(9095.82905,'22,15,50,1,8,0'),(9096.36303,'22,16,50,1,8,0'),(9096.37234,'22,16,50,2,8,0'),(9096.92963,'22,16,51,2,8,0'),(9096.96156,'22,16,52,2,8,0'),
(9097.40436,'22,17,52,2,8,0'),(9097.48519,'22,17,52,3,8,0'),(9097.52582,'22,17,53,3,8,0'),(9098.03806,'22,18,53,3,8,0'),(9098.08746,'22,18,54,3,8,0'),(9098.43815,'22,19,54,3,8,0'),
(9098.58741,'22,19,54,4,8,0'),(9099.13260,'22,19,55,4,8,0'),(9099.19995,'22,19,56,4,8,0'),(9099.46012,'22,20,56,4,8,0'),(9099.67319,'22,20,56,5,8,0'),(9100.02294,'22,20,57,5,8,0'),
(9100.20889,'22,21,57,5,8,0'),(9100.29490,'22,21,58,5,8,0'),(9100.46780,'22,22,58,5,8,0'),(9100.73954,'22,22,58,6,8,0'),(9101.26513,'22,22,59,6,8,0'),(9101.37067,'22,22,0,6,8,0'),
(9101.46025,'22,23,0,6,8,0'),(9101.78575,'22,23,0,7,8,0'),(9102.30153,'22,23,1,7,8,0'),(9102.42749,'22,23,2,7,8,0'),(9102.43771,'22,24,2,7,8,0'),(9102.56596,'22,24,2,8,8,0'),
(9102.81265,'23,24,2,8,8,0'),(9103.31933,'23,24,3,8,8,0'),(9103.40108,'23,24,4,8,8,0'),(9103.46659,'23,24,4,9,8,0'),(9103.82180,'23,25,4,9,8,0'),(9104.32023,'23,25,5,9,8,0'),
(9104.35150,'23,25,6,9,8,0'),(9104.48955,'23,25,6,10,8,0'),(9104.74293,'23,26,6,10,8,0'),(9104.81481,'23,27,6,10,8,0'),(9105.28993,'23,27,7,10,8,0'),(9105.30567,'23,27,7,11,8,0'),
(9105.49770,'23,27,8,11,8,0'),(9105.79295,'23,28,8,11,8,0'),(9106.21708,'23,28,9,11,8,0'),(9106.27670,'23,28,9,12,8,0'),(9106.49192,'23,28,10,12,8,0'),(9106.75698,'23,29,10,12,8,0'),
(9106.98393,'23,29,11,12,8,0'),(9107.13324,'23,30,11,12,8,0'),(9107.23378,'23,30,11,13,8,0'),(9107.47255,'23,30,12,13,8,0'),(9107.70713,'23,31,12,13,8,0'),(9108.03846,'23,31,13,13,8,0'),
(9108.17702,'23,31,13,14,8,0'),(9108.43960,'23,31,14,14,8,0'),(9108.64345,'23,32,14,14,8,0'),(9108.93267,'23,32,15,14,8,0'),(9109.10644,'23,32,15,15,8,0'),(9109.15599,'23,32,16,15,8,0'),
(9109.39311,'23,33,16,15,8,0'),(9109.56608,'23,34,16,15,8,0'),(9109.81605,'23,34,17,15,8,0'),(9110.02243,'23,34,17,16,8,0'),(9110.33359,'23,34,18,16,8,0'),(9110.47568,'23,35,18,16,8,0'),
(9110.68922,'23,35,19,16,8,0'),(9110.92606,'23,35,19,17,8,0'),(9111.26246,'23,35,20,17,8,0'),(9111.37389,'23,0,20,17,8,0'),(9111.55361,'23,0,21,17,8,0'),(9111.81954,'23,0,21,18,8,0'),
(9112.18237,'23,0,22,18,8,0'),(9112.26349,'23,1,22,18,8,0'),(9112.41158,'23,1,23,18,8,0'),(9112.70627,'23,1,23,19,8,0'),(9113.09730,'23,1,24,19,8,0'),(9113.14850,'23,2,24,19,8,0'),
(9113.26643,'23,2,25,19,8,0'),(9113.32584,'23,2,25,20,8,0'),(9113.59083,'23,3,25,20,8,0'),(9114.01242,'23,3,26,20,8,0'),(9114.03401,'23,4,26,20,8,0'),(9114.12228,'23,4,27,20,8,0'),
(9114.47879,'23,4,27,21,8,0'),(9114.92599,'23,4,28,21,8,0'),(9114.93380,'23,4,29,21,8,0'),(9114.98386,'23,5,29,21,8,0'),(9115.37644,'23,5,29,22,8,0'),(9115.39890,'23,5,30,22,9,0'),
(9115.69170,'23,6,30,22,9,0'),(9115.83096,'24,6,30,22,9,0'),(9115.85624,'24,6,31,22,9,0'),(9115.86807,'24,6,31,23,9,0'),(9116.29038,'24,7,31,23,9,0'),(9116.74442,'24,7,32,23,9,0'),
(9116.75553,'24,7,32,24,9,0'),(9116.82192,'24,7,33,24,9,0'),(9117.22713,'24,8,33,24,9,0'),(9117.55388,'24,8,34,24,9,0'),(9117.65300,'24,9,34,24,9,0'),(9117.70589,'24,9,34,25,9,0'),
(9117.80146,'24,9,35,25,9,0'),(9118.19236,'24,10,35,25,9,0'),(9118.58552,'24,10,36,25,9,0'),(9118.68703,'24,10,36,26,9,0'),(9118.81134,'24,10,37,26,9,0'),(9119.19017,'24,11,37,26,9,0'),
(9119.54397,'24,11,38,26,9,0'),(9119.70190,'24,11,38,0,9,0'),(9119.85396,'24,11,39,0,9,0'),(9120.22211,'24,12,39,0,9,0'),(9120.52828,'24,12,40,0,9,0'),(9120.75044,'24,12,40,1,9,0'),
(9120.92854,'24,12,41,1,9,0'),(9121.28631,'24,13,41,1,9,0'),(9121.53595,'24,13,42,1,9,0'),(9121.82888,'24,13,42,2,9,0'),(9122.03059,'24,13,43,2,9,0'),(9122.30954,'24,14,43,2,9,0'),
(9122.37710,'24,15,43,2,9,0'),(9122.56203,'24,15,44,2,9,0'),(9122.92970,'24,15,44,3,9,0'),(9123.15215,'24,15,45,3,9,0'),(9123.48533,'24,16,45,3,9,0'),(9123.59966,'24,16,46,3,9,0'),
(9124.04247,'24,16,46,4,9,0'),(9124.28278,'24,16,47,4,9,0'),(9124.59966,'24,17,47,4,9,0'),(9124.64087,'24,17,48,4,9,0'),(9124.84796,'24,17,48,5,9,0'),(9125.15545,'24,18,48,5,9,0'),
(9125.41125,'24,18,49,5,9,0'),(9125.67772,'24,19,49,5,9,0'),(9125.70852,'24,19,49,6,9,0'),(9126.25770,'24,19,50,6,9,0'),(9126.52749,'24,19,51,6,9,0'),(9126.70338,'24,20,51,6,9,0'),
(9126.80202,'24,20,51,7,9,0'),(9127.34074,'24,20,52,7,9,0'),(9127.35204,'24,20,53,7,9,0'),(9127.62404,'24,21,53,7,9,0'),(9127.71284,'24,22,53,7,9,0'),(9127.87334,'24,22,53,8,9,0'),
(9128.39949,'24,22,54,8,9,0'),(9128.69673,'24,22,55,8,9,0'),(9128.70332,'24,23,55,8,9,0'),(9128.78466,'24,23,55,9,9,0'),(9128.91911,'25,23,55,9,9,0'),(9129.43226,'25,23,56,9,9,0'),
(9129.67411,'25,23,57,9,9,0'),(9129.74457,'25,23,57,10,9,0'),(9129.93912,'25,24,57,10,9,0'),(9130.44006,'25,24,58,10,9,0'),(9130.62618,'25,24,59,10,9,0'),(9130.76908,'25,24,59,11,9,0'),
(9130.93546,'25,25,59,11,9,0'),(9131.42579,'25,25,0,11,9,0'),(9131.56169,'25,25,1,11,9,0'),(9131.77335,'25,25,1,12,9,0'),(9131.91156,'25,26,1,12,9,0'),(9132.02170,'25,26,2,12,9,0'),
(9132.39326,'25,27,2,12,9,0'),(9132.48337,'25,27,3,12,9,0'),(9132.76122,'25,27,3,13,9,0'),(9132.87138,'25,28,3,13,9,0'),(9133.34642,'25,28,4,13,9,0'),(9133.39412,'25,28,5,13,9,0'),
(9133.73656,'25,28,5,14,9,0'),(9133.81879,'25,29,5,14,9,0'),(9134.22059,'25,29,6,14,9,0'),(9134.28890,'25,30,6,14,9,0'),(9134.29657,'25,30,7,14,9,0'),(9134.70268,'25,30,7,15,9,0'),
(9134.75706,'25,31,7,15,9,0'),(9135.19287,'25,31,8,15,9,0'),(9135.22357,'25,31,8,16,9,0'),(9135.66213,'25,31,9,16,9,0'),(9135.68865,'25,32,9,16,9,0'),(9136.08454,'25,32,10,16,9,0'),
(9136.15248,'25,32,10,17,9,0'),(9136.37837,'25,32,11,17,9,0'),(9136.61519,'25,33,11,17,9,0'),(9136.61657,'25,33,12,17,9,0'),(9136.97258,'25,34,12,17,9,0'),(9137.07687,'25,34,12,18,9,0'),
(9137.53761,'25,34,13,18,9,0');


-- ===== Panchang day items (database "BinaryFile"; Panchang.PrintVal) =====
-- PANCHANG1 (made with the binary file above): the text of each event id PrintVal formats, in ENGLISH and in SGUJARATI
-- (which PrintVal reads for 2001-2003 and 3001-6999 with langcode 1; English here too). A text holds its variants
-- separated by '@' and two characters ('@//'); PrintVal picks one by the number of changes in the day (or by FVal) and
-- fills in NSTARTK, SSTARTD, NENDK, SENDD, NLASTK, SLASTD (name and time of each change) and NNAME (the sign or
-- nakshatra entered). 2001 Bhadra (Vishti karana), 2002 Panchak (the Moon from 300 deg), 2003 Gand Mool, 2004 and 2005
-- the eclipse flag changing (off, on at sunrise), 3011-3013 the Sun and 4021-4023 the Moon entering a sign or nakshatra.
INSERT INTO PANCHANG1 (ITEMNO, ENGLISH) VALUES
 (1001, 'Tithi NSTARTK until SSTARTD@//Tithi NSTARTK until SSTARTD, then tithi NENDK until SENDD'),
 (1002, 'Karana NSTARTK until SSTARTD@//Karana NSTARTK until SSTARTD, then NENDK until SENDD'
   || '@//Karana NSTARTK until SSTARTD, NENDK until SENDD, then NLASTK until SLASTD'),
 (1003, 'Yoga NSTARTK until SSTARTD@//Yoga NSTARTK until SSTARTD, then NENDK until SENDD'),
 (2001, 'Bhadra begins at SSTARTD@//Bhadra ends at SSTARTD@//Bhadra from SSTARTD to SENDD'),
 (2002, 'Panchak begins at SSTARTD@//Panchak ends at SSTARTD'),
 (2003, 'Gand Mool begins at SSTARTD@//Gand Mool ends at SSTARTD'),
 (2004, 'Eclipse begins at SSTARTD@//Eclipse from SSTARTD to SENDD@//Eclipse from SSTARTD to SLASTD, changing at SENDD'),
 (2005, 'Eclipse ends at SSTARTD@//Eclipse changes at SSTARTD and ends at SENDD'),
 (3011, 'The Sun enters NNAME at SSTARTD'), (3012, 'The Sun enters NNAME at SSTARTD'), (3013, 'The Sun enters NNAME at SSTARTD'),
 (4021, 'The Moon enters NNAME at SSTARTD'), (4022, 'The Moon enters NNAME at SSTARTD'), (4023, 'The Moon enters NNAME at SSTARTD');
UPDATE PANCHANG1 SET SGUJARATI = ENGLISH;
