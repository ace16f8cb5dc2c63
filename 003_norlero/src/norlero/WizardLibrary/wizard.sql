CREATE TABLE IF NOT EXISTS Events (ID INTEGER PRIMARY KEY AUTOINCREMENT, ServerID INTEGER DEFAULT 0, roomId INTEGER DEFAULT 0, Type TEXT, Message TEXT, Date DATETIME, UserName TEXT, Sent TEXT, Source TEXT, FileID TEXT, FileSize INTEGER DEFAULT 0);
CREATE TABLE IF NOT EXISTS UserInfo (username TEXT, password TEXT, productid TEXT, productname TEXT, producttype TEXT, roomid INTEGER, userid TEXT, clientid TEXT, clientname TEXT, name TEXT, showWelcome TEXT, stayconnected TEXT, language TEXT, cultureid TEXT, deviceid TEXT, version TEXT, srvcversion TEXT);
CREATE TABLE IF NOT EXISTS Parameters (code TEXT PRIMARY KEY, value TEXT);
CREATE TABLE IF NOT EXISTS srvconfig_thresholds (id INTEGER PRIMARY KEY, type INTEGER, name TEXT, definition TEXT, inverse TEXT, version INTEGER DEFAULT 0, active BOOLEAN, active_user BOOLEAN, notify BOOLEAN);
CREATE TABLE IF NOT EXISTS srvconfig_scripts (id INTEGER PRIMARY KEY, name TEXT, definition TEXT, active BOOLEAN);
CREATE TABLE IF NOT EXISTS srvconfig_rel_scripts_thresholds (script_id INTEGER, threshold_id INTEGER);
CREATE TABLE IF NOT EXISTS srvlogs_hd (id INTEGER PRIMARY KEY AUTOINCREMENT, thresholdid INTEGER, sourcethresholdid INTEGER, thresholdversion INTEGER, time DATETIME, type TEXT, category TEXT, level INTEGER, xml TEXT, user TEXT, description TEXT, recordid INTEGER, sent DATETIME);
CREATE TABLE IF NOT EXISTS srvlogs_dt (id INTEGER PRIMARY KEY AUTOINCREMENT, hd_id INTEGER, prop TEXT, value TEXT);
