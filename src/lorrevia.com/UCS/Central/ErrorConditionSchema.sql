-- Error conditions (A11T), error exceptions (A21T) and define numbers (A01T).
-- xxx001 node ID ('' for the owner and node groups), xxx002 enable flag ('1' on),
-- xxx003 ID, xxx004 type (ErrorConditionTypeCode / ErrorExceptTypeCode),
-- xxx005/xxx006 service window, xxx851 select tags (null: none),
-- xxx101 the type's own values, in the form that EncodeString uses.
Create Table A11T (
    A11003 int not null primary key,
    A11001 nvarchar(100) not null,
    A11002 char(1) not null,
    A11004 int not null,
    A11005 datetime not null,
    A11006 datetime not null,
    A11851 nvarchar(1000) null,
    A11101 nvarchar(4000) not null
);
Create Table A21T (
    A21003 int not null primary key,
    A21001 nvarchar(100) not null,
    A21002 char(1) not null,
    A21004 int not null,
    A21005 datetime not null,
    A21006 datetime not null,
    A21851 nvarchar(1000) null,
    A21101 nvarchar(4000) not null
);
Create Table A01T (
    A01001 nvarchar(100) not null primary key,
    A01002 int not null,
    A01003 int not null
);
