-- 167_PelroRioServicesMDIDataContract: the MDI service's own tables, in the Diagnostics database (BackEnd/DiagnosticsDBName).
-- The captured deadlocks, waits and slow queries and the stored index fragmentation that DB_MDI.cs reads
-- (GetData_Deadlock and the GetFilteredData_ operations); the columns are those of the data contracts.
CREATE TABLE dbo.Deadlock (
    [Time] datetime NOT NULL,
    Query nvarchar(max) NULL,
    ObjectName nvarchar(256) NULL,
    DatabaseName nvarchar(128) NULL,
    SP_ID int NULL,
    ProcessID nvarchar(50) NULL,
    Victim nvarchar(10) NULL,
    HostName nvarchar(128) NULL,
    Status nvarchar(30) NULL,
    InputBuffer nvarchar(max) NULL,
    SPName nvarchar(256) NULL,
    OwnerID nvarchar(50) NULL,
    WaiterID nvarchar(50) NULL,
    OwnerLockMode nvarchar(10) NULL,
    WaiterLockMode nvarchar(10) NULL
);

CREATE TABLE dbo.WaitStatistics (
    [Time] datetime NOT NULL,
    WaitType nvarchar(60) NULL,
    Duration int NULL,
    SignalDuration int NULL,
    WaitResource nvarchar(256) NULL,
    SessionID int NULL,
    Query nvarchar(max) NULL
);

CREATE TABLE dbo.SlowQueries (
    [Time] datetime NOT NULL,
    Duration bigint NULL,
    CPU_Time bigint NULL,
    Physical_Reads bigint NULL,
    Logical_Reads bigint NULL,
    Writes bigint NULL,
    USERNAME nvarchar(128) NULL,
    DatabaseName nvarchar(128) NULL,
    SQL_Statement nvarchar(max) NULL
);

CREATE TABLE dbo.Fragmentation (
    DatabaseName nvarchar(128) NOT NULL,
    TableName nvarchar(128) NOT NULL,
    IndexName nvarchar(128) NULL,
    Index_Type_Desc nvarchar(60) NULL,
    Avg_Fragmentation_in_Percentage int NOT NULL
);
