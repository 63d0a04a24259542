-- The tables and columns that the program reads; times are text, yyyy-MM-dd HH:mm:ss.
CREATE TABLE Address (address TEXT);
CREATE TABLE housemaster (id INTEGER PRIMARY KEY, name TEXT, balance REAL, house_code TEXT, address TEXT);
CREATE TABLE Encash (housemaster_id INTEGER, time DATETIME, paid REAL, owe REAL);
CREATE TABLE balance (suffer_id INTEGER, housemaster_id INTEGER, money REAL, time DATETIME, diognose TEXT);
CREATE TABLE suffer (id INTEGER PRIMARY KEY, name TEXT);
