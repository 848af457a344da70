/*-- Base schema: the history of applied schema scripts --*/
IF OBJECT_ID(N'PB_DBSchema') IS NULL
CREATE TABLE PB_DBSchema (SchemaVersion varchar(20) NOT NULL, Memo nvarchar(200) NULL, Reg_Employee varchar(20) NULL, Reg_Date datetime NOT NULL DEFAULT GETDATE())
GO
