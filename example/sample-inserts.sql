-- A11T: ID, node ID, enable, type (8 = DiskSpace), service window, select tags, values (DriveName,FreeMinBytes,FreeMinPercent)
Insert Into A11T Values (1, 'n1', '1', 8, '2000-01-01 00:00:00', '9999-12-31 00:00:00', null, 'C:,1000000000,-1');
Insert Into A11T Values (2, '', '1', 8, '2000-01-01 00:00:00', '9999-12-31 00:00:00', 'web', ',-1,20');
Insert Into A11T Values (3, '', '1', 8, '2000-01-01 00:00:00', '9999-12-31 00:00:00', null, ',-1,5');
-- A21T: type 2 = TextLog, values (FolderPath, FileName, FileDescription, Text: pattern and ignore-case flag each)
Insert Into A21T Values (1, '', '1', 2, '2000-01-01 00:00:00', '9999-12-31 00:00:00', null, '^/var/log$,0,,0,,0,harmless,1');
-- A01T: node ID, define number of the conditions, of the exceptions
Insert Into A01T Values ('n1', 1, 1);
Insert Into A01T Values ('', 1, 1);
