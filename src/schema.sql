-- The electrical database (.dm) as the add-in reads it: the tables and columns its SQL names.
-- Yes/No columns hold -1 and 0, as Jet stores them.
CREATE TABLE tblLayerSystem (ixLayerSystem INTEGER PRIMARY KEY, sDescription TEXT, iSortOrder INTEGER);
CREATE TABLE tblLtgS (ixLtgS INTEGER PRIMARY KEY, LF_KEY TEXT);
CREATE TABLE tblLtgL (ixLtgS INTEGER, sDrawing TEXT, ixLayerSystem INTEGER);
CREATE TABLE tblLtgGroup (sName TEXT);
CREATE TABLE tblRoomS (ixRoomS INTEGER PRIMARY KEY, sDescription TEXT);
CREATE TABLE tblRoomL (ixRoomS INTEGER, sNumber TEXT);
CREATE TABLE tblFloor (sDescription TEXT);
CREATE TABLE tblGlobal (sKey TEXT, sText TEXT);
CREATE TABLE tblBreaker (ixBreaker INTEGER PRIMARY KEY, iAmps INTEGER);
CREATE TABLE tblPanel (sDescription TEXT, iPanelType INTEGER, volts TEXT, iBusAmps INTEGER, ixBreaker INTEGER,
  MOUNTG TEXT, sNeutral TEXT, iPoles INTEGER, iTaps INTEGER, LUGS TEXT, bIGBus INTEGER, aic TEXT, fault_pn TEXT,
  dKW REAL, dKVA REAL, dPowerFactor REAL, ixLayerSystem INTEGER);
CREATE TABLE tblRecS (REC_KEY TEXT);
CREATE TABLE tblRecL (sDrawing TEXT);
CREATE TABLE tblSwitchS (SW_KEY TEXT);
CREATE TABLE tblSwitchL (sDrawing TEXT);
CREATE TABLE tblDwgEqu (sDescription TEXT, iSortOrder INTEGER);
CREATE TABLE tblDwgJbox (sDescription TEXT, iSortOrder INTEGER);
CREATE TABLE tblJbox (sDrawing TEXT);
