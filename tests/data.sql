INSERT INTO tblLayerSystem VALUES (1, 'Normal', 1), (2, 'Emergency', 2);
INSERT INTO tblLtgS VALUES (1, 'A'), (2, 'B'), (3, 'C''s');
INSERT INTO tblLtgL VALUES (1, 'E1', 1), (1, 'E1', 2), (1, 'E2', 1), (2, 'E2', 1), (3, 'E1', 1);
INSERT INTO tblLtgGroup VALUES ('G1'), ('G2');
INSERT INTO tblRoomS VALUES (1, 'Office'), (2, 'Corridor');
INSERT INTO tblRoomL VALUES (1, '101'), (2, '102'), (1, '103');
INSERT INTO tblFloor VALUES ('First'), ('Second');
INSERT INTO tblGlobal VALUES ('LOAD_TYPE_1', 'Elevator'), ('LOAD_TYPE_2', '');
INSERT INTO tblBreaker VALUES (1, 100), (2, 1000);
INSERT INTO tblPanel (sDescription, iPanelType, volts, iBusAmps, ixBreaker, MOUNTG, sNeutral, iPoles, iTaps, LUGS, bIGBus, aic, fault_pn, dKVA, ixLayerSystem) VALUES
 ('LP1', 0, '208Y/120V 3P 4W', 225, 1, 'FLUSH', '100%', 42, NULL, 'STANDARD', -1, '22000', NULL, NULL, 1),
 ('LP2', 0, '480Y/277V 3P 4W', 1000, 2, 'SURFACE', '100%', 30, NULL, 'DOUBLE', 0, '65000', NULL, NULL, 2),
 ('T1', 1, NULL, NULL, NULL, 'FLOOR', NULL, NULL, NULL, NULL, 0, NULL, 'F1', 75, 1),
 ('W1', 2, '480V 3P 3W', NULL, NULL, 'SURFACE', NULL, NULL, 4, 'STANDARD', 0, '10000', NULL, NULL, 1),
 ('BG1', 3, '480V 3P 3W', 400, NULL, 'SURFACE', NULL, NULL, 6, 'STANDARD', 0, '14000', NULL, NULL, 1),
 ('DS1', 4, '480V 3P 3W', NULL, 1, 'SURFACE', NULL, 3, NULL, NULL, 0, '35000', NULL, NULL, 1),
 ('ATS1', 6, '480Y/277V 3P 4W', 600, NULL, 'FLOOR', '100%', 4, NULL, NULL, 0, '42000', NULL, NULL, 1),
 ('GEN1', 7, '480Y/277V 3P 4W', NULL, NULL, 'FLOOR', NULL, NULL, NULL, NULL, 0, NULL, NULL, 500, 1),
 ('MCC1', 8, '480V 3P 3W', 800, 2, 'FLOOR', 'NONE', NULL, 12, 'STANDARD', 0, '42000', NULL, NULL, 1),
 ('SWBD1', 9, '480Y/277V 3P 4W', 2000, 2, 'FLOOR', '100%', NULL, NULL, 'STANDARD', -1, '65000', NULL, NULL, 1);
INSERT INTO tblRecS VALUES ('R1'), ('R2');
INSERT INTO tblRecL VALUES ('E1');
INSERT INTO tblSwitchS VALUES ('S1'), ('S2'), ('S3');
INSERT INTO tblSwitchL VALUES ('E1');
INSERT INTO tblDwgEqu VALUES ('Fused', 1), ('Non-Fused', 2);
INSERT INTO tblDwgJbox VALUES ('4" Box', 1), ('Pull Box', 2);
INSERT INTO tblJbox VALUES ('E1');
