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
-- src/ConCoalition/CalcAreaLocalization.cs).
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


-- ===== Panchang festivals (database "PanchangDB"; PanchangFestivalWise.cs) =====
-- PanchangFestivalWise reads the range of the transitions from pd_Panchang and a festival's rule by its id from
-- pd_Special: the same rules as the sub clusters below (sln = CL_DAY_ID; category = KARANA_ID, 1 for a solar calendar;
-- ayanaeqNP = the sign of an ingress; ayanaeqNV = "..,..,latitude,longitude,zone"; solarDay = the time keywords).
CREATE VIEW pd_Panchang AS SELECT N AS lunarDay FROM BINARY_FILE;
CREATE VIEW pd_Special AS SELECT CL_DAY_ID AS sln, KARANA_ID AS category, NULL AS tithi, NULL AS karaNa,
  KARANA_NAME AS ayanaeqNP, YOGA_NAME AS ayanaeqNV, YOGA_COLOR AS solarDay, NULL AS lunarDay, NULL AS inLunarMonth,
  NULL AS lunarMonthLength, NULL AS lunarMonthNumeric, NULL AS occurrenceOffset, NULL AS subtractOnOccurrence,
  NULL AS startOccurrenceOffsetNBD, NULL AS nextOccurrenceOffsetN, NULL AS occurrenceMeans FROM mapi_panchang_sub_clusters;


-- ===== Panchang clusters (database "Reading Panchang Sub Cluster Info"; PanchangRegionalCalendars.cs) =====
-- A class (CLASS_ID, STATUS 1) lists its clusters in CLUSTER_ID and, '#'-separated in the same order, the comma lists
-- of their sub clusters in SUB_NODE_IDS; a cluster's name is on the row whose CLUSTER_ID is that id alone.
CREATE TABLE mapi_panchang_clusters (CLASS_ID INTEGER, CLUSTER_ID TEXT, SUB_NODE_IDS TEXT,
  SUB_NODE_COLORS TEXT, STATUS INTEGER, CLUSTER_NAME TEXT);
INSERT INTO mapi_panchang_clusters VALUES (1, '1,2', '1,2,3,4,5#6', '', 1, 'Festivals'),
 (0, '1', '', '', 0, 'Lunar festivals'), (0, '2', '', '', 0, 'Sankranti');
-- A festival's rule, as FillSubEvents hands it to the engine (Panchang.FindEvents) under the names in brackets:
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


-- ===== Binary file (database "BinaryFile"; PanchangMonthWise.cs, PanchangMahAndSamvatWise.cs, AccessingBinaryFile.cs) =====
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
