-- The TestDB schema for SQL Server, from the LINQ to SQL mapping in src/Designer.cs.
CREATE TABLE dbo.USR_USER (
    USER_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    USER_NAME varchar(50) NULL,
    EMAIL varchar(100) NULL,
    ENTRY_DATE datetime NULL,
    ACTIVE bit NULL
)
GO
CREATE TABLE dbo.USR_USER_GROUP (
    USER_GROUP_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    USER_GROUP varchar(100) NULL
)
GO
-- Deleting a user or a group deletes its links, as the associations' DeleteRule says.
CREATE TABLE dbo.USR_USER_TO_USER_GROUP (
    USER_TO_USER_GROUP_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    USER_ID int NULL REFERENCES dbo.USR_USER (USER_ID) ON DELETE CASCADE,
    USER_GROUP_ID int NULL REFERENCES dbo.USR_USER_GROUP (USER_GROUP_ID) ON DELETE CASCADE
)
GO
-- The groups that USR_USER_GROUPInfo.USER_GROUPEnum declares: 1 Super, 2 Normal.
INSERT INTO dbo.USR_USER_GROUP (USER_GROUP) VALUES ('Super');
INSERT INTO dbo.USR_USER_GROUP (USER_GROUP) VALUES ('Normal');
GO
