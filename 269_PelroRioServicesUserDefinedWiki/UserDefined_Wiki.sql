-- The user-defined wiki's own tables (DB_UserDefined_Wiki), in the common database. Each row stands under its scheme.

-- The tag library: the fields that a wiki may show, each a column of a table.
CREATE TABLE Wiki_TagLibrary (
    Field_ID int IDENTITY(1,1) PRIMARY KEY,
    Field_Name nvarchar(100) NOT NULL,
    DataType nvarchar(50) NULL,
    Field_Database nvarchar(128) NOT NULL,
    Table_schema nvarchar(128) NOT NULL,
    SQL_Table nvarchar(128) NOT NULL,
    Column_name nvarchar(128) NOT NULL,
    AggregateYN nvarchar(1) NULL,       -- Y: the field is shown under its aggregate function
    Aggr_Function nvarchar(10) NULL,    -- SUM, AVG, MIN, MAX or COUNT
    Remark nvarchar(500) NULL,
    Scheme_Name nvarchar(100) NOT NULL
);

-- The reference keys: for each table of the tag library, the columns that the wiki's node 1 and node 2 values select its
-- rows by (the tables of a wiki join on Node1_Key).
CREATE TABLE Wiki_Reference_Keys (
    Field_ID int IDENTITY(1,1) PRIMARY KEY,
    Scheme_Name nvarchar(100) NOT NULL,
    Field_Database nvarchar(128) NULL,
    Table_schema nvarchar(128) NULL,
    SQL_Table nvarchar(128) NULL,
    Node1_Key nvarchar(128) NULL,
    Node2_Key nvarchar(128) NULL
);

-- The wiki templates, by name, creator and scheme.
CREATE TABLE Wiki_Templates (
    Template_ID int IDENTITY(1,1) PRIMARY KEY,
    Template_Name nvarchar(200) NOT NULL,
    Created_By nvarchar(100) NOT NULL,
    Scheme_Name nvarchar(100) NOT NULL
);

-- A template's nodes.
CREATE TABLE Wiki_Template_Data (
    FW_TemplateId int NOT NULL,
    FW_NodeID nvarchar(50) NOT NULL,
    FW_Node_Display_Name nvarchar(200) NULL,
    FW_CSS_Style nvarchar(500) NULL,
    FW_Parent_CSS nvarchar(500) NULL,
    FW_DataType nvarchar(50) NULL
);

-- The SQL saved for a template's node type.
CREATE TABLE Wiki_Template_SQL (
    FW_TemplateID int NOT NULL,
    FW_Template_name nvarchar(200) NULL,
    FW_NodeType nvarchar(50) NOT NULL,
    FW_SQL nvarchar(max) NOT NULL,
    Scheme_Name nvarchar(100) NOT NULL
);
