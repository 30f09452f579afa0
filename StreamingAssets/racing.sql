-- racing.db: the game's catalogues and a new player's save. INT/REAL/TEXT as the data classes cast (INT -> int, REAL -> float).

CREATE TABLE PlayerInfo (
  Player_ID TEXT DEFAULT '', Player_name TEXT DEFAULT 'Racer', Car_ID TEXT DEFAULT 'Vehicle_01',
  Player_cash INT DEFAULT 5000, Player_gold INT DEFAULT 20, Player_exp INT DEFAULT 0, Player_level INT DEFAULT 1,
  Player_day INT DEFAULT 0, Player_dayTime TEXT DEFAULT '0L',
  Player_chapter INT DEFAULT 0, Player_easy INT DEFAULT 0, Player_normal INT DEFAULT 0, Player_hard INT DEFAULT 0,
  Player_item1 INT DEFAULT -1, Player_item2 INT DEFAULT -1, Player_item3 INT DEFAULT -1, Player_item4 INT DEFAULT -1,
  Player_itemAll INT DEFAULT -1, Player_itemTime TEXT DEFAULT '0L',
  Player_underNum INT DEFAULT 0, Player_underCash INT DEFAULT 0, Player_underTicket INT DEFAULT 0,
  EngineDamageFinishTime TEXT DEFAULT '0L', IsEngineInFix INT DEFAULT 0, AgentType INT DEFAULT 0, RacingCount INT DEFAULT 0,
  CourseIndex INT DEFAULT 0, IsFinishCourse INT DEFAULT 0,
  IsRacingCareerMode INT DEFAULT 0, IsRacingRegularMode INT DEFAULT 0, IsRacingDailyMode INT DEFAULT 0,
  CareerModeConstantFailureNum INT DEFAULT 0, RegularModeConstantFailureNum INT DEFAULT 0,
  PerDay_Reward_State TEXT DEFAULT '0,0,0,0,0,0,0', LimitTime TEXT DEFAULT '0L',
  Daily_Mode_Process INT DEFAULT 0, Daily_Mode_TargetCDTime TEXT DEFAULT '0L', DailyMode_7_Win_Constant INT DEFAULT 0,
  RaceMile REAL DEFAULT 0, RaceWinCount INT DEFAULT 0, RaceCount INT DEFAULT 0, Vehicle_Collection INT DEFAULT 1,
  TopScore REAL DEFAULT 0, TopSpeed_1_2 REAL DEFAULT 0, TopSpeed_1_4 REAL DEFAULT 0,
  BestTime_1_2 REAL DEFAULT -1, BestTime_1_4 REAL DEFAULT -1,
  Under_6_Win_Num INT DEFAULT 0, NitroUsedNum INT DEFAULT 0, Score INT DEFAULT 0);
INSERT INTO PlayerInfo DEFAULT VALUES;

CREATE TABLE Vehicle (Vehicle_ID TEXT, Vehicle_name TEXT, Vehicle_level TEXT, Price_cash INT, Price_gold INT,
  Price_Limit_Min INT, Price_Limit_Max INT, Score INT, IsHaveTail INT,
  Weight REAL, Power REAL, Grip REAL, ShiftTime REAL, Nitro REAL, Nitro_time REAL, Windage REAL);
INSERT INTO Vehicle VALUES
  ('Vehicle_01', 'Hatch R',     'D',  4000,   40,  10,  20,  220, 0, 1250, 151000,  8000, 900, 0.20, 1.5, 0.060),
  ('Vehicle_02', 'Coupe S',     'D',  7000,   60,  20,  35,  260, 1, 1200, 185000,  9500, 850, 0.20, 1.5, 0.058),
  ('Vehicle_03', 'Rally 2.0',   'C', 12000,   90,  20,  40,  330, 1, 1150, 240000, 12000, 780, 0.25, 1.8, 0.056),
  ('Vehicle_13', 'Turbo Coupe', 'C', 16000,  120,  40,  70,  370, 0, 1120, 270000, 13500, 740, 0.25, 1.8, 0.055),
  ('Vehicle_04', 'Street V6',   'B', 25000,  170,  40,  70,  450, 1, 1100, 330000, 16000, 680, 0.30, 2.0, 0.054),
  ('Vehicle_05', 'Roadster',    'B', 32000,  210,  70, 110,  500, 0, 1080, 370000, 18000, 640, 0.30, 2.0, 0.052),
  ('Vehicle_06', 'Muscle V8',   'A', 48000,  300,  60, 100,  600, 1, 1050, 440000, 21000, 580, 0.35, 2.2, 0.052),
  ('Vehicle_07', 'GT Sport',    'A', 60000,  360, 100, 150,  670, 1, 1020, 490000, 23000, 540, 0.35, 2.2, 0.050),
  ('Vehicle_08', 'Super GT',    'S',     0,  500, 100, 160,  780, 1,  980, 560000, 25000, 460, 0.40, 2.5, 0.050),
  ('Vehicle_17', 'Hyper S',     'S',     0,  600, 160, 240,  830, 1,  915, 582000, 26000, 415, 0.40, 2.5, 0.050),
  ('Vehicle_09', 'Legend X',    'L',     0,  900, 200, 350, 1000, 1,  900, 700000, 34000, 360, 0.45, 3.0, 0.045),
  ('Vehicle_19', 'Phantom',     'L',     0, 1200, 350, 500, 1150, 0,  850, 801400, 40675, 311, 0.50, 3.0, 0.040);

CREATE TABLE CarInfo (Vehicle_ID TEXT, Have INT DEFAULT 0, Damage REAL DEFAULT 0, Damage_time TEXT DEFAULT '0L', Damage_perRace REAL,
  Part1_level INT DEFAULT 0, Part2_level INT DEFAULT 0, Part3_level INT DEFAULT 0, Part4_level INT DEFAULT 0, Part5_level INT DEFAULT 0,
  Part1_now INT DEFAULT 0, Part2_now INT DEFAULT 0, Part3_now INT DEFAULT 0, Part4_now INT DEFAULT 0, Part5_now INT DEFAULT 0,
  Part1_time TEXT DEFAULT '0L', Part2_time TEXT DEFAULT '0L', Part3_time TEXT DEFAULT '0L', Part4_time TEXT DEFAULT '0L', Part5_time TEXT DEFAULT '0L',
  Part1_update INT DEFAULT 0, Part2_update INT DEFAULT 0, Part3_update INT DEFAULT 0, Part4_update INT DEFAULT 0, Part5_update INT DEFAULT 0,
  Color_main TEXT DEFAULT 'WH', Hub TEXT DEFAULT 'Hub_01', Tail TEXT DEFAULT 'Tail_01', License TEXT DEFAULT 'License_01',
  License_text TEXT DEFAULT 'RACER',
  Hub_01 INT DEFAULT 2, Hub_02 INT DEFAULT 0, Hub_03 INT DEFAULT 0, Hub_04 INT DEFAULT 0, Hub_05 INT DEFAULT 0,
  Hub_06 INT DEFAULT 0, Hub_07 INT DEFAULT 0, Hub_08 INT DEFAULT 0, Hub_09 INT DEFAULT 0, Hub_10 INT DEFAULT 0,
  Tail_01 INT DEFAULT 2, Tail_02 INT DEFAULT 0, Tail_03 INT DEFAULT 0, Tail_04 INT DEFAULT 0, Tail_05 INT DEFAULT 0,
  Tail_06 INT DEFAULT 0, Tail_07 INT DEFAULT 0, Tail_08 INT DEFAULT 0, Tail_09 INT DEFAULT 0, Tail_10 INT DEFAULT 0,
  Color_main_01 INT DEFAULT 2, Color_main_02 INT DEFAULT 0, Color_main_03 INT DEFAULT 0, Color_main_04 INT DEFAULT 0,
  Color_main_05 INT DEFAULT 0, Color_main_06 INT DEFAULT 0, Color_main_07 INT DEFAULT 0, Color_main_08 INT DEFAULT 0,
  Color_main_09 INT DEFAULT 0, Color_main_10 INT DEFAULT 0,
  License_01 INT DEFAULT 2, License_02 INT DEFAULT 0, License_03 INT DEFAULT 0, License_04 INT DEFAULT 0, License_05 INT DEFAULT 0,
  License_06 INT DEFAULT 0, License_07 INT DEFAULT 0, License_08 INT DEFAULT 0, License_09 INT DEFAULT 0, License_10 INT DEFAULT 0);
-- one row a car; the new player owns the starter car Vehicle_01
INSERT INTO CarInfo (Vehicle_ID, Damage_perRace) SELECT Vehicle_ID, 1.5 + 0.5 * instr('DCBASL', Vehicle_level) FROM Vehicle;
UPDATE CarInfo SET Have = 1 WHERE Vehicle_ID = 'Vehicle_01';

-- 3 levels of each part for each class; Powerup = dWeight,dPower,dGrip,dShiftTime,dNitro,dNitroTime,dWindage
CREATE TABLE Upgrade (part_ID TEXT, Part_level INT, Part_type TEXT, Vehicle_Level TEXT, Price_cash INT, Powerup TEXT,
  Damage REAL, Score INT, Instal_time INT, Instal_price INT);
WITH c(lv, f) AS (VALUES ('D', 1.0), ('C', 1.3), ('B', 1.7), ('A', 2.2), ('S', 2.8), ('L', 3.5)),
  p(type, price, m, pw, s, sh, n, nt) AS (VALUES ('Tire', 300, -5, 0, 500, 0, 0, 0), ('GearBox', 350, 0, 0, 0, -8, 0, 0),
    ('Nitro', 250, 0, 0, 0, 0, 0.05, 0.3), ('Engine', 500, 0, 12000, 0, 0, 0, 0), ('Turbo', 450, 10, 8000, 0, 0, 0, 0)),
  l(n) AS (VALUES (1), (2), (3))
INSERT INTO Upgrade SELECT lv || '_' || type || '_' || l.n, l.n, type, lv, CAST(price * f * f * l.n AS INT),
  printf('%d,%d,%d,%d,%.2f,%.1f,0', m * f, pw * f, s * f, sh * f, p.n, nt), 0.4 * l.n, CAST(4 * f AS INT),
  CAST(60 * f * l.n AS INT) * 2, l.n * CAST(f + 1 AS INT)
FROM c, p, l;

CREATE TABLE Damage (Vehicle_level TEXT, Damage_Level INT, Time INT, Cash INT, Gold INT);
WITH c(lv, f) AS (VALUES ('D', 1), ('C', 2), ('B', 3), ('A', 4), ('S', 6), ('L', 8)), d(n) AS (VALUES (1), (2), (3), (4))
INSERT INTO Damage SELECT lv, n, 120 * n * f, 150 * n * f, n + f FROM c, d;

CREATE TABLE CoolDown (Cooldown_Min INT, Cooldown_Max INT, Gold INT);
INSERT INTO CoolDown VALUES (0, 300, 1), (301, 900, 3), (901, 1800, 5), (1801, 3600, 8), (3601, 7200, 12), (7201, 86400, 20);

CREATE TABLE Level (Level INT, Exp INT);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 20)
INSERT INTO Level SELECT i, 100 + 50 * (i - 1) * i FROM n;

CREATE TABLE Customize (Customize_ID TEXT, Customize_Type TEXT, Price_cash INT, Price_gold INT, Condition TEXT,
  Instal_time INT, Instal_price INT, Windage REAL, Weight INT, Prize REAL, Describe TEXT);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10),
  t(type) AS (VALUES ('Hub'), ('Tail'), ('Color'), ('License'))
INSERT INTO Customize SELECT CASE type WHEN 'Color' THEN substr('WHYERDBUGYVTBKGNPBPK', 2 * i - 1, 2) ELSE type || printf('_%02d', i) END,
  type, CASE WHEN i <= 6 THEN (i - 1) * 800 ELSE 0 END, CASE WHEN i > 6 THEN (i - 6) * 5 ELSE 0 END, '', 0, 0, 0, 0, 0,
  type || ' style ' || i FROM t, n;

CREATE TABLE Shop (Id TEXT, Price_Dollar REAL, Count INT, Icon TEXT, Adfree INT);
INSERT INTO Shop VALUES
  ('CASH_01', 1.99, 10000, 'cash_101', 0), ('CASH_02', 4.99, 30000, 'cash_102', 0), ('CASH_03', 9.99, 70000, 'cash_103', 1),
  ('CASH_04', 19.99, 160000, 'cash_104', 1), ('CASH_05', 49.99, 450000, 'cash_105', 1), ('CASH_06', 99.99, 1000000, 'cash_106', 1),
  ('Golds_01', 1.99, 20, 'gold_101', 0), ('Golds_02', 4.99, 60, 'gold_102', 0), ('Golds_03', 9.99, 130, 'gold_103', 1),
  ('Golds_04', 19.99, 280, 'gold_104', 1), ('Golds_05', 49.99, 750, 'gold_105', 1), ('Golds_06', 99.99, 1600, 'gold_106', 1);

CREATE TABLE Character (ID TEXT, Name TEXT);
INSERT INTO Character VALUES ('Character_01', 'Mike'), ('Character_02', 'Tony'), ('Character_03', 'Rosa'),
  ('Character_04', 'Viktor'), ('Character_05', 'Kenji'), ('Character_06', 'Lola'), ('Character_07', 'Ghost');

-- ten career races a class; race 10 of a class is a half mile; Mode_ID = races won (Player_chapter) + 1
CREATE TABLE Mode_Career (Mode_ID INT, Mode_level TEXT, Mode_length INT, Mode_Scene TEXT, Time REAL, IsRaced INT,
  Character_ID TEXT, Prize INT, OneTimeOfferShowed INT);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 60),
  c(k, lv, t, prize) AS (VALUES (1, 'D', 15.5, 400), (2, 'C', 13.8, 800), (3, 'B', 12.8, 1500), (4, 'A', 11.9, 2500),
    (5, 'S', 11.0, 4000), (6, 'L', 10.0, 6000))
INSERT INTO Mode_Career SELECT i, lv, CASE i % 10 WHEN 0 THEN 800 ELSE 400 END, 'Scene_' || (1 + i % 2),
  round((t - 0.08 * ((i - 1) % 10)) * CASE i % 10 WHEN 0 THEN 1.55 ELSE 1 END, 2), 0, 'Character_0' || (k + 1),
  prize + prize / 10 * ((i - 1) % 10), 0
FROM n JOIN c ON k = (i + 9) / 10;

CREATE TABLE Dialog (ID TEXT, Character TEXT, Left_Right TEXT, Content TEXT, Type INT);
INSERT INTO Dialog VALUES
  ('dialog_01', 'Character_01', 'left', 'Welcome to the strip! I''m Mike, I''ll show you how drag racing works.', 0),
  ('dialog_02', 'Character_01', 'left', 'Keep the revs up and launch the moment the light turns green.', 0),
  ('dialog_03', 'Character_01', 'left', 'Nice run! Every shift at the right moment saves you time.', 0),
  ('dialog_04', 'Character_01', 'left', 'That car was borrowed. Let''s get you a ride of your own.', 0),
  ('dialog_05', 'Character_01', 'left', 'Back to the garage, we have work to do.', 0),
  ('dialog_07', 'Character_01', 'left', 'This is the dealer. Cars come in classes, from D up to L.', 0),
  ('dialog_08', 'Character_01', 'left', 'Pick a car your cash can pay for.', 0),
  ('dialog_09', 'Character_01', 'left', 'Buy this class D car to start your career.', 0),
  ('dialog_10', 'Character_01', 'left', 'Time to race! Tap Race and pick a mode.', 0),
  ('dialog_11', 'Character_01', 'left', 'Career: beat ten rivals in a class to move up to the next.', 0),
  ('dialog_12', 'Character_01', 'left', 'Regular races are a steady way to earn cash.', 0),
  ('dialog_13', 'Character_01', 'left', 'Upgrades make your car faster. Let''s fit a nitro kit.', 0),
  ('dialog_14', 'Character_01', 'left', 'Tap N2O to fire the nitro!', 0),
  ('dialog_15', 'Character_01', 'left', 'A limited time offer is on. Don''t miss it!', 0),
  ('dialog_16', 'Character_01', 'left', 'The daily race pays a prize once a day.', 0),
  ('dialog_17', 'Character_01', 'left', 'Underground: race real players and win six in a row for the pot.', 0),
  ('dialog_18', 'Character_01', 'left', 'Your engine is worn. Let the mechanic fix it before it breaks.', 0),
  ('dialog_79', 'Character_01', 'left', 'Fire the nitro on the straight to pass your rival.', 0),
  ('dialog_21', 'Character_02', 'right', 'New face in class D? Let''s see what you''ve got.', 1),
  ('dialog_22', 'Character_03', 'right', 'Class C is no playground.', 11),
  ('dialog_23', 'Character_04', 'right', 'You made it to class B. It ends here.', 21),
  ('dialog_24', 'Character_05', 'right', 'Class A drivers don''t make mistakes.', 31),
  ('dialog_25', 'Character_06', 'right', 'Welcome to S class. Try to keep up.', 41),
  ('dialog_26', 'Character_07', 'right', 'Legends only. Prove you are one.', 51);

-- the daily race of day Daily_Mode_Process % 7 + 1 and the daily rewards (also the 7 login bonus days)
CREATE TABLE Mode_Daily (Mode_Length INT, Mode_Scene TEXT, Vehicle_ID TEXT);
INSERT INTO Mode_Daily VALUES (400, 'Scene_1', 'Vehicle_02'), (400, 'Scene_2', 'Vehicle_13'), (800, 'Scene_1', 'Vehicle_05'),
  (400, 'Scene_2', 'Vehicle_07'), (800, 'Scene_1', 'Vehicle_08'), (400, 'Scene_2', 'Vehicle_17'), (800, 'Scene_1', 'Vehicle_19');

CREATE TABLE Mode_Daily_Reward (Day INT, Reward_type TEXT, Count INT);
INSERT INTO Mode_Daily_Reward VALUES (1, 'Cash', 1000), (2, 'Cash', 1500), (3, 'Gold', 5), (4, 'Cash', 2500),
  (5, 'Cash', 3000), (6, 'Gold', 10), (7, 'Gold', 20);

-- each difficulty races row Player_easy/normal/hard (the last row once past it)
CREATE TABLE Mode_Regular (Mode_Scene TEXT, Mode_length INT, Time_Easy REAL, Time_normal REAL, Time_Hard REAL,
  Prize_Easy INT, Prize_Normal INT, Prize_Hard INT);
INSERT INTO Mode_Regular VALUES ('Scene_1', 400, 15.6, 14.8, 14.0, 300, 500, 800), ('Scene_2', 400, 15.2, 14.4, 13.6, 350, 600, 950),
  ('Scene_1', 400, 14.8, 14.0, 13.2, 400, 700, 1100), ('Scene_2', 400, 14.4, 13.6, 12.8, 450, 800, 1300),
  ('Scene_1', 400, 14.0, 13.2, 12.4, 500, 900, 1500);

-- underground: ticket and the cash of races 1..6 by the class of the player's car
CREATE TABLE Mode_Underground (Vehicle_level TEXT, Ticket_Cash INT, Cash_1 INT, Cash_2 INT, Cash_3 INT, Cash_4 INT, Cash_5 INT, Cash_6 INT);
INSERT INTO Mode_Underground VALUES ('D', 300, 200, 300, 400, 600, 800, 1200), ('C', 600, 400, 600, 800, 1200, 1600, 2400),
  ('B', 1200, 800, 1200, 1600, 2400, 3200, 4800), ('A', 2000, 1400, 2100, 2800, 4200, 5600, 8400),
  ('S', 3000, 2000, 3000, 4000, 6000, 8000, 12000), ('L', 5000, 3500, 5000, 7000, 10000, 14000, 20000);

CREATE TABLE Mode_Underground_AI (AIID INT, RespectPoint INT, Name TEXT, Vehicle_ID TEXT, Score INT, Time REAL,
  Color_main TEXT, Hub TEXT, License TEXT, License_text TEXT);
INSERT INTO Mode_Underground_AI VALUES
  (1, 100, 'Rookie', 'Vehicle_01', 230, 14.9, 'RD', 'Hub_02', 'License_01', 'ROOKIE'),
  (2, 150, 'Dash', 'Vehicle_02', 270, 14.2, 'BU', 'Hub_03', 'License_02', 'DASH'),
  (3, 200, 'Blaze', 'Vehicle_03', 340, 13.4, 'YE', 'Hub_04', 'License_03', 'BLAZE'),
  (4, 260, 'Nova', 'Vehicle_13', 380, 13.1, 'GN', 'Hub_05', 'License_04', 'NOVA'),
  (5, 330, 'Viper', 'Vehicle_04', 460, 12.4, 'BK', 'Hub_06', 'License_05', 'VIPER'),
  (6, 400, 'Storm', 'Vehicle_05', 510, 12.1, 'GY', 'Hub_07', 'License_06', 'STORM'),
  (7, 480, 'Jet', 'Vehicle_06', 610, 11.6, 'VT', 'Hub_08', 'License_07', 'JET'),
  (8, 560, 'Rex', 'Vehicle_07', 680, 11.3, 'PB', 'Hub_09', 'License_08', 'REX'),
  (9, 650, 'Ace', 'Vehicle_08', 790, 10.9, 'PK', 'Hub_10', 'License_09', 'ACE'),
  (10, 740, 'Bolt', 'Vehicle_17', 840, 10.7, 'WH', 'Hub_01', 'License_10', 'BOLT'),
  (11, 850, 'Fury', 'Vehicle_09', 1010, 10.1, 'RD', 'Hub_05', 'License_03', 'FURY'),
  (12, 960, 'Shade', 'Vehicle_19', 1160, 9.7, 'BK', 'Hub_08', 'License_06', 'SHADE'),
  (13, 300, 'Duke', 'Vehicle_02', 300, 13.9, 'YE', 'Hub_04', 'License_09', 'DUKE'),
  (14, 520, 'Lynx', 'Vehicle_06', 640, 11.5, 'BU', 'Hub_02', 'License_04', 'LYNX'),
  (15, 700, 'Titan', 'Vehicle_08', 820, 10.8, 'GN', 'Hub_06', 'License_01', 'TITAN');

-- Ac_Key: the GameContext counter (PlayerPrefs key) that must reach Target; Rank: top Target % of the ranking.
-- Condition: 0 not reached, 1 reached, 2 rewarded (PrizeCount gold)
CREATE TABLE Achievement (AchievementInfo TEXT, AchieveGroup TEXT, Name TEXT, Describe TEXT, PrizeCount INT,
  Ac_Key TEXT, Target INT, Condition INT DEFAULT 0);
INSERT INTO Achievement (AchievementInfo, AchieveGroup, Name, Describe, PrizeCount, Ac_Key, Target) VALUES
  ('ach_mile_1', 'MILE', 'Road Trip', 'Race 5 miles ({0} so far)', 5, 'Ac_Mile_Played', 20),
  ('ach_mile_2', 'MILE', 'Long Haul', 'Race 25 miles ({0} so far)', 15, 'Ac_Mile_Played', 100),
  ('ach_win_1', 'Winner', 'Winner', 'Win 10 races ({0}/10)', 5, 'Ac_Win_Count', 10),
  ('ach_win_2', 'Winner', 'Champion', 'Win 50 races ({0}/50)', 20, 'Ac_Win_Count', 50),
  ('ach_level_1', 'level', 'Rising Star', 'Reach level 5 (level {0})', 5, 'Ac_Level', 5),
  ('ach_level_2', 'level', 'Veteran', 'Reach level 10 (level {0})', 15, 'Ac_Level', 10),
  ('ach_vehicle_1', 'Vehicle', 'Two Cars', 'Own 2 cars ({0}/2)', 5, 'Ac_Vehicle', 2),
  ('ach_vehicle_2', 'Vehicle', 'Garage Full', 'Own 5 cars ({0}/5)', 20, 'Ac_Vehicle', 5),
  ('ach_career_d', 'Career', 'Class D Hero', 'Win the class D career ({0}/10)', 5, 'Ac_Class_D', 10),
  ('ach_career_c', 'Career', 'Class C Hero', 'Win the class C career ({0}/10)', 10, 'Ac_Class_C', 10),
  ('ach_career_b', 'Career', 'Class B Hero', 'Win the class B career ({0}/10)', 15, 'Ac_Class_B', 10),
  ('ach_career_a', 'Career', 'Class A Hero', 'Win the class A career ({0}/10)', 20, 'Ac_Class_A', 10),
  ('ach_career_s', 'Career', 'Class S Hero', 'Win the class S career ({0}/10)', 30, 'Ac_Class_S', 10),
  ('ach_streak_1', 'Winning streak', 'Underground King', 'Win 6 underground races in a row ({0} times)', 10, 'Ac_Underground', 1),
  ('ach_streak_2', 'Winning streak', 'Underground Legend', 'Win 6 underground races in a row 5 times ({0}/5)', 30, 'Ac_Underground', 5),
  ('ach_rank_1', 'Rank', 'Contender', 'Reach the top 50% of the underground ranking', 10, 'Ac_Underground_Rank', 50),
  ('ach_rank_2', 'Rank', 'Elite', 'Reach the top 10% of the underground ranking', 30, 'Ac_Underground_Rank', 10),
  ('ach_nitro_1', 'Nitro', 'Nitro Fan', 'Use nitro 20 times ({0}/20)', 5, 'Ac_Nitro', 20),
  ('ach_nitro_2', 'Nitro', 'Nitro Junkie', 'Use nitro 100 times ({0}/100)', 15, 'Ac_Nitro', 100),
  ('ach_cash_1', 'Cash', 'Saver', 'Have 50000 cash ({0})', 5, 'Ac_Cash', 50000),
  ('ach_cash_2', 'Cash', 'Tycoon', 'Have 500000 cash ({0})', 20, 'Ac_Cash', 500000),
  ('ach_daily_1', 'Daily', 'Regular', 'Collect the day 3 daily bonus (day {0})', 5, 'Ac_Daily', 3),
  ('ach_daily_2', 'Daily', 'Loyal', 'Collect the day 7 daily bonus (day {0})', 10, 'Ac_Daily', 7),
  ('ach_legend', 'Legend', 'Legendary', 'Buy a class L car', 20, 'Ac_Legend', 1),
  ('ach_upgrade', 'Upgrade', 'Fully Tuned', 'Install every upgrade on a car', 10, 'Ac_Upgrade', 1),
  ('ach_collector', 'Collector', 'Collector', 'Own every car of a class', 15, 'Ac_Collector', 1),
  ('ach_lastsecond', 'Last second', 'Photo Finish', 'Win a race in the last second', 10, 'Ac_LastSecond', 1),
  ('ach_gold', 'Gold', 'Gold Digger', 'Earn gold', 5, 'Ac_Gold', 1),
  ('ach_fix', 'Fix', 'Pit Stop', 'Have the mechanic fix your engine', 5, 'Ac_FIX', 1),
  ('ach_quickupgrade', 'Quick upgrade', 'No Waiting', 'Finish an upgrade at once', 5, 'Ac_QuickUpgrade', 1);
-- garage: a cheap class D car that a new player can buy with cash or with gold
INSERT INTO Vehicle VALUES ('Vehicle_00', 'Kart', 'D', 3000, 15, 5, 10, 200, 0, 1300, 151000, 8000, 914, 0.20, 1.5, 0.060);
INSERT INTO CarInfo (Vehicle_ID, Damage_perRace) VALUES ('Vehicle_00', 2.0);
