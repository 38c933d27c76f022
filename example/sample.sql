INSERT INTO tblLayerSystem VALUES (1, 'Normal Power', 1), (2, 'Emergency Power', 2);
INSERT INTO tblLtgS VALUES (1, 'A1'), (2, 'A2'), (3, 'B1'), (4, 'X1');
INSERT INTO tblLtgL VALUES (1, 'E-101', 1), (1, 'E-101', 1), (1, 'E-102', 1), (2, 'E-101', 1), (2, 'E-102', 2),
 (3, 'E-102', 1), (4, 'E-101', 2), (4, 'E-102', 2);
INSERT INTO tblLtgGroup VALUES ('Open Office'), ('Corridor Lights');
INSERT INTO tblRoomS VALUES (1, 'Office'), (2, 'Corridor');
INSERT INTO tblRoomL VALUES (1, '101'), (1, '102'), (2, '103'), (1, '201'), (2, '202');
INSERT INTO tblFloor VALUES ('First Floor'), ('Second Floor');
INSERT INTO tblGlobal VALUES ('LOAD_TYPE_1', 'Elevator'), ('LOAD_TYPE_2', 'Data Center');
INSERT INTO tblBreaker VALUES (1, 20), (2, 100), (3, 225), (4, 400), (5, 1200);
INSERT INTO tblPanel (sDescription, iPanelType, volts, iBusAmps, ixBreaker, MOUNTG, sNeutral, iPoles, iTaps, LUGS, bIGBus, aic, fault_pn, dKW, dKVA, dPowerFactor, ixLayerSystem) VALUES
 ('LP-1', 0, '208Y/120V 3P 4W', 225, 3, 'FLUSH', '100%', 42, NULL, 'STANDARD', -1, '22000', NULL, NULL, 45, 0.9, 1),
 ('LP-2', 0, '208Y/120V 3P 4W', 100, 2, 'SURFACE', '100%', 30, NULL, 'STANDARD', 0, '10000', NULL, NULL, 20, 0.9, 1),
 ('HP-1', 0, '480Y/277V 3P 4W', 400, 4, 'SURFACE', '100%', 42, NULL, 'DOUBLE', 0, '35000', NULL, NULL, 150, 0.85, 1),
 ('EP-1', 0, '208Y/120V 3P 4W', 100, 2, 'SURFACE', '100%', 24, NULL, 'STANDARD', -1, '10000', NULL, NULL, 15, 0.9, 2),
 ('T-1', 1, NULL, NULL, NULL, 'FLOOR', NULL, NULL, NULL, NULL, 0, NULL, 'F-1', NULL, 75, NULL, 1),
 ('WW-1', 2, '480V 3P 3W', NULL, NULL, 'SURFACE', NULL, NULL, 4, 'STANDARD', 0, '35000', NULL, NULL, NULL, NULL, 1),
 ('BD-1', 3, '480Y/277V 3P 4W', 1200, NULL, 'SURFACE', NULL, NULL, 6, 'STANDARD', 0, '65000', NULL, NULL, NULL, NULL, 1),
 ('DS-1', 4, '480V 3P 3W', 100, 2, 'SURFACE', NULL, 3, NULL, NULL, 0, '35000', NULL, NULL, NULL, NULL, 1),
 ('UPS-1', 5, '480Y/277V 3P 4W', NULL, NULL, 'FLOOR', NULL, NULL, NULL, NULL, 0, NULL, NULL, 40, 50, 0.8, 1),
 ('ATS-1', 6, '480Y/277V 3P 4W', 400, NULL, 'FLOOR', '100%', 4, NULL, NULL, 0, '42000', NULL, NULL, NULL, NULL, 2),
 ('GEN-1', 7, '480Y/277V 3P 4W', NULL, NULL, 'FLOOR', NULL, NULL, NULL, NULL, 0, NULL, NULL, 400, 500, 0.8, 2),
 ('MCC-1', 8, '480V 3P 3W', 800, 4, 'FLOOR', 'NONE', NULL, 12, 'STANDARD', 0, '42000', NULL, NULL, NULL, NULL, 1),
 ('MSB', 9, '480Y/277V 3P 4W', 2000, 5, 'FLOOR', '100%', NULL, NULL, 'STANDARD', -1, '65000', NULL, NULL, NULL, NULL, 1);
INSERT INTO tblRecS VALUES ('DUPLEX'), ('GFCI'), ('QUAD');
INSERT INTO tblRecL VALUES ('E-201'), ('E-202');
INSERT INTO tblSwitchS VALUES ('S'), ('S3'), ('SD');
INSERT INTO tblSwitchL VALUES ('E-101'), ('E-102');
INSERT INTO tblDwgEqu VALUES ('Fused Disconnect', 1), ('Non-Fused Disconnect', 2), ('Starter', 3);
INSERT INTO tblDwgJbox VALUES ('4" Square Box', 1), ('Pull Box', 2);
INSERT INTO tblJbox VALUES ('E-201'), ('E-202');
