-- SQLite stands in for the shop's SQL server; the two views stand in for its stored procedures.
CREATE TABLE Admin (AdminName TEXT PRIMARY KEY, AdminPwd TEXT, Rights TEXT);
CREATE TABLE BaseTable (Bid INTEGER PRIMARY KEY, BaseName TEXT, BaseType TEXT);
CREATE TABLE peiSong (ComName INTEGER, provinceName TEXT, Pmoney REAL);
CREATE VIEW GetpeiSongTn AS SELECT * FROM peiSong;
CREATE VIEW GetShengTn AS SELECT * FROM BaseTable;
