/*
 * Data access for workflow blotter column metadata held in the common database. It lists workflow
 * types, a database, its VU_WFBMET_ views and their columns for building a setup, and reads and
 * writes rows of Workflow_Blotter_Metadata, with maker-checker approval through
 * Workflow_Blotter_Metadata_Checker, plus user assignments in Column_User_Group. Edits are queued
 * as checker rows with WBM_VerifiedYN 'N' and an action of INSERT, UPDATE or DELETE.
 * VerifyMetaDataRecord applies each one through insertRecords, updatedRecords or
 * deleteRowFromWorkflowSetup and marks it verified, while RejectMetaDataRecord marks it rejected.
 * Every instance method shares the sql and oConn fields and sets both to null in its finally
 * block, and writes to the main tables are audited through USP_AuditWorkflowTables with the
 * caller's address from the current WCF operation context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.DataContracts.WorkflowBlotterMetadata;
using System.Data.SqlClient;
using System.ServiceModel;

using System.ServiceModel.Channels;
using DB = PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    /// <summary>
    /// Keeps no data between calls beyond the two fields below, and each method builds its own
    /// query text and fetches its own accessor. Because the fields are instance state, a method
    /// that calls another method of this class finds oConn null afterwards and must fetch it again
    /// before its next query.
    /// </summary>
    internal class DB_BlotterMetaData
    {
        /// <summary>
        /// Query text for the call in progress. Each method creates or clears it before building a
        /// statement, and every instance method sets it back to null in its finally block.
        /// </summary>
        private StringBuilder sql;
        /// <summary>
        /// Accessor from PELRORIO_DB_FACTORY that runs the queries. It is set to null in every
        /// finally block, which is why several methods test it for null and fetch a new accessor
        /// for the common database before using it.
        /// </summary>
        private DB.IFINIQDBAccess oConn;

        /// <summary>
        /// Returns one row per workflow type, ordered by title, with columns Code, Id and a display
        /// Value. The SQL builds Value from the trimmed title followed by the super type in braces.
        /// </summary>
        internal DataTable getWorkflowDetails()
        {
            DataTable tabeObj = null;

            try
            {
                this.sql = new StringBuilder();

                this.sql.AppendLine("Select WTM_Code as Code, WTM_ID as Id,");
                // Worked example: with the title "  Swap Booking " and a null super type, Value is
                // "Swap Booking {DEFAULT}". A super type of '' or all spaces also gives DEFAULT,
                // because SQL Server's len ignores trailing spaces and so returns 0. A super type
                // of "FX" gives "Swap Booking {FX}".
                this.sql.AppendLine("LTRIM(RTRIM(WTM_Title)) + ' {' + CASE len(ISNULL(WTM_Super_type, 'DEFAULT')) WHEN 0 THEN 'DEFAULT' ELSE ISNULL(WTM_Super_type, 'DEFAULT') END + '}' AS Value ");
                // AppendLine writes "FROM " and a newline, and the chained Append calls then add
                // the database name, table and WNLC() text on the next line, so the query still
                // reads FROM <db>..WORKFLOW_TYPE_MASTER.
                this.sql.AppendLine("FROM ").Append(DB.PELRORIO_DBN.Instance().CommonDBName).Append("..WORKFLOW_TYPE_MASTER ").Append(DB.DB_Com_Methods.WNLC());

                this.sql.AppendLine("ORDER By WTM_Title ASC");
                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                tabeObj = this.oConn.GetDataTable(this.sql.ToString());
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }

            return tabeObj;
        }

        /// <summary>
        /// Checks the server's database list for the name PelroRio_Common. Database names in
        /// Master..SYSDATABASES are unique, so the table holds one row when that database exists
        /// and none otherwise.
        /// </summary>
        internal DataTable getDataBases()
        {
            DataTable tabeObj = null;

            try
            {
                this.sql = new StringBuilder();

                this.sql.Append("SELECT NAME FROM Master..SYSDATABASES " + DB.DB_Com_Methods.WNLC() + "");
                this.sql.Append("WHERE NAME IN ('PelroRio_Common')");

                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                tabeObj = this.oConn.GetDataTable(this.sql.ToString());
            }
            catch (Exception exception)
            {               
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }

            return tabeObj;
        }

        /// <summary>
        /// Lists the views in dbName whose names match VU_WFBMET_%, with their object ids, sorted
        /// by name. The query runs through the common-database accessor and uses a three-part name
        /// to reach the other database.
        /// </summary>
        internal DataTable getTables(string dbName)
        {
            DataTable tabeObj = null;

            try
            {
                this.sql = new StringBuilder();
                // Any ']' in dbName is doubled before the name goes inside square brackets, so the
                // name stays one delimited identifier. For example, ab]c becomes
                // [ab]]c].sys.VIEWS. A null dbName throws on Replace before any SQL runs.
                this.sql.Append(" SELECT Name, OBJECT_ID FROM [" + dbName.Replace("]", "]]") + "].sys.VIEWS " + DB.DB_Com_Methods.WNLC());
                this.sql.Append(" WHERE NAME LIKE 'VU_WFBMET_%'");
                this.sql.Append(" ORDER By NAME ASC");

                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                tabeObj = this.oConn.GetDataTable(this.sql.ToString());
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }

            return tabeObj;
        }


        /// <summary>
        /// Returns the name, data type and ordinal position of each column of tableName, sorted by
        /// column name. Which database connection the query uses is chosen from a keyword found in
        /// dbName.
        /// </summary>
        internal DataTable getColumns(string dbName, string tableName)
        {
            DataTable tabeObj = null;

            try
            {
                this.sql = new StringBuilder();

                // The keywords are tested in this order with a case-insensitive substring search,
                // and the first match wins. For example, a name holding both "PelroRio_Common" and
                // "Rates" uses the common accessor, and "Client_Definition" uses the definition
                // accessor.
                if (dbName.IndexOf("PelroRio_Common", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                else if (dbName.IndexOf("DOCGen", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DOCGenDBName);
                }
                else if (dbName.IndexOf("Rates", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                }
                else if (dbName.IndexOf("DCD", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
                }
                else if (dbName.IndexOf("Definition", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }
                else if (dbName.IndexOf("Collateral", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CollateralDBName);
                }
                else if (dbName.IndexOf("Customer", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CustomerDbName);
                }

                // Both names are sent as SQL parameters rather than concatenated. A null tableName
                // is sent as an empty string, which matches no table.
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = new SqlParameter("@TableName", tableName ?? string.Empty);
                param[1] = new SqlParameter("@DBName", dbName);

                this.sql.Append(" Select COLUMN_NAME, DATA_TYPE, ORDINAL_POSITION From INFORMATION_SCHEMA.COLUMNS " + DB.DB_Com_Methods.WNLC());
                this.sql.Append(" WHERE TABLE_NAME=@TableName");
                // TABLE_CATALOG must equal dbName exactly. The keyword match above only picks the
                // connection, so a dbName that holds a keyword but is not the real database name
                // returns no rows.
                this.sql.Append(" AND TABLE_CATALOG =@DBName");
                // Rows come back alphabetically. Callers that need the table's physical column
                // order must use ORDINAL_POSITION.
                this.sql.Append(" Order by Column_Name ");

                tabeObj = this.oConn.GetDataTable(this.sql.ToString(), param);
            }
            catch (Exception exception)
            {              
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }

            return tabeObj;
        }

        /// <summary>
        /// Returns the current, already approved metadata rows for one workflow type, ordered by
        /// target value and then by header. A null workflowTypeId is sent as an empty string.
        /// </summary>
        internal DataTable getWorkflowSetupDetails(string workflowTypeId)
        {
            DataTable tabeObj = null;

            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@WorkflowTypeId", workflowTypeId ?? string.Empty);

                this.sql = new StringBuilder();
                // The aliases DNAME, TNAME, WBM_Format_type and WBM_Workflow_Css_Style match the
                // WorkflowBlotterMetaData property names that insertRecords and updatedRecords
                // read back. WBM_Column_Data_Type and WBM_Misc1 are the columns those methods
                // write them into.
                this.sql.Append(" Select WBM_ID, WBM_Target_Database as DNAME,WBM_Target_Table as TNAME,WBM_Blotter_Header, WBM_Target_Value, WBM_Column_Data_Type as WBM_Format_type, WBM_Common_Data_field,WBM_Sequence,WBM_Active_YN ,WBM_Size,WBM_UseForFilter,WBM_Misc1 As WBM_Workflow_Css_Style, WBM_Misc2,WBM_Misc3 ");
                this.sql.Append(" FROM "+ DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata " + DB.DB_Com_Methods.WNLC());
                this.sql.Append(" where WBM_WTM_Id =@WorkflowTypeId");

                this.sql.Append(" ORDER By WBM_Target_Value,WBM_Blotter_Header ");
                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                tabeObj = this.oConn.GetDataTable(this.sql.ToString(), param);
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }

            return tabeObj;
        }

        /// <summary>
        /// Lists checker rows for one workflow type. Mode CHECKER returns requests still awaiting a
        /// decision, and Mode VIEWER returns requests already verified or rejected. For UPDATE
        /// requests, each changed field is shown as "old -&gt; new" next to the row it would
        /// change.
        /// </summary>
        internal DataTable getWorkflowSetupDetails_Checker(string workflowTypeId, string Mode)
        {
            DataTable tabeObj = null;

            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@WorkflowTypeId", workflowTypeId ?? string.Empty);

                this.sql = new StringBuilder();
                // Mode is upper-cased before comparison, so "checker" and "Viewer" both match. A
                // null Mode throws at ToUpper before any query runs.
                if (Mode.ToUpper() == "CHECKER" || Mode.ToUpper() == "VIEWER")
                {
                    this.sql.Append(" SELECT C.WBM_Checker_ID,C.WBM_ID,C.WBM_WTM_Id,C.WBM_Workflow_SubType, C.WBM_Target_Database as DNAME,C.WBM_Target_Table as TNAME, ");
                    this.sql.Append(" CASE WBM_Action ");
                    this.sql.Append(" WHEN 'Update' ");
                    this.sql.Append(" THEN CASE ");
                    // For an Update action, an unchanged value is shown once, and a changed one is
                    // shown joined with an arrow. For example, an old target value of "Price" and
                    // a requested value of "PriceUSD" give "Price -> PriceUSD". Insert and Delete
                    // actions show the checker row's own value.
                    this.sql.Append(" WHEN O.WBM_Target_Value = C.WBM_Target_Value ");
                    this.sql.Append(" THEN O.WBM_Target_Value ");
                    this.sql.Append(" ELSE O.WBM_Target_Value + ' -> ' + C.WBM_Target_Value ");
                    this.sql.Append(" END ");
                    this.sql.Append(" ELSE C.WBM_Target_Value ");
                    this.sql.Append(" END WBM_Target_Value ");

                    this.sql.Append(" , CASE WBM_Action ");
                    this.sql.Append(" WHEN 'Update' ");
                    this.sql.Append(" THEN CASE ");
                    this.sql.Append(" WHEN O.WBM_Blotter_Header = C.WBM_Blotter_Header ");
                    this.sql.Append(" THEN O.WBM_Blotter_Header ");
                    this.sql.Append(" ELSE O.WBM_Blotter_Header + ' -> ' + C.WBM_Blotter_Header ");
                    this.sql.Append(" END ");
                    this.sql.Append(" ELSE C.WBM_Blotter_Header ");
                    this.sql.Append(" END WBM_Blotter_Header ");

                    this.sql.Append(" , CASE WBM_Action ");
                    this.sql.Append(" WHEN 'Update' ");
                    this.sql.Append(" THEN CASE ");
                    this.sql.Append(" WHEN O.WBM_Column_Data_Type = C.WBM_Column_Data_Type ");
                    this.sql.Append(" THEN O.WBM_Column_Data_Type ");
                    this.sql.Append(" ELSE O.WBM_Column_Data_Type + ' -> ' + C.WBM_Column_Data_Type ");
                    this.sql.Append(" END ");
                    this.sql.Append(" ELSE C.WBM_Column_Data_Type ");
                    this.sql.Append(" END WBM_Column_Data_Type ");
                    this.sql.Append(" , C.WBM_Format_Type ");

                    this.sql.Append(" , CASE WBM_Action ");
                    this.sql.Append(" WHEN 'Update' ");
                    this.sql.Append(" THEN CASE ");
                    // The sequence is converted to trimmed text before it is compared or joined,
                    // because it is numeric (insertRecords writes it unquoted) and must be text to
                    // join with the ' -> ' string.
                    this.sql.Append(" WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WBM_Sequence))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WBM_Sequence))) ");
                    this.sql.Append(" THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WBM_Sequence))) ");
                    this.sql.Append(" ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WBM_Sequence))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WBM_Sequence))) ");
                    this.sql.Append(" END ");
                    this.sql.Append(" ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WBM_Sequence))) ");
                    this.sql.Append(" END WBM_Sequence ");

                    this.sql.Append(" , CASE WBM_Action ");
                    this.sql.Append("  WHEN 'Update' ");
                    this.sql.Append(" THEN CASE ");
                    this.sql.Append(" WHEN O.WBM_UseForFilter = C.WBM_UseForFilter ");
                    this.sql.Append(" THEN O.WBM_UseForFilter ");
                    this.sql.Append(" ELSE O.WBM_UseForFilter + ' -> ' + C.WBM_UseForFilter ");
                    this.sql.Append(" END ");
                    this.sql.Append(" ELSE C.WBM_UseForFilter ");
                    this.sql.Append(" END WBM_UseForFilter ");

                    this.sql.Append(" , CASE WBM_Action ");
                    this.sql.Append(" WHEN 'Update' ");
                    this.sql.Append(" THEN CASE ");
                    this.sql.Append(" WHEN O.WBM_Common_Data_field = C.WBM_Common_Data_field ");
                    this.sql.Append(" THEN O.WBM_Common_Data_field ");
                    this.sql.Append(" ELSE O.WBM_Common_Data_field + ' -> ' + C.WBM_Common_Data_field ");
                    this.sql.Append(" END ");
                    this.sql.Append(" ELSE C.WBM_Common_Data_field ");
                    this.sql.Append(" END WBM_Common_Data_field ");

                    this.sql.Append(" , CASE WBM_Action ");
                    this.sql.Append(" WHEN 'Update' ");
                    this.sql.Append(" THEN CASE ");
                    this.sql.Append(" WHEN O.WBM_Active_YN = C.WBM_Active_YN ");
                    this.sql.Append(" THEN O.WBM_Active_YN ");
                    this.sql.Append(" ELSE O.WBM_Active_YN + ' -> ' + C.WBM_Active_YN ");
                    this.sql.Append(" END ");
                    this.sql.Append(" ELSE C.WBM_Active_YN ");
                    this.sql.Append(" END WBM_Active_YN ");

                    this.sql.Append(" ,CASE WBM_Action ");
                    this.sql.Append(" WHEN 'Update'");
                    this.sql.Append(" THEN CASE");
                    this.sql.Append(" WHEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WBM_Misc1))) = LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WBM_Misc1)))");
                    this.sql.Append(" THEN LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WBM_Misc1)))");
                    this.sql.Append(" ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50),O.WBM_Misc1))) +' -> ' + LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WBM_Misc1)))");
                    this.sql.Append(" END");
                    this.sql.Append(" ELSE LTRIM(RTRIM(CONVERT(NVARCHAR(50), C.WBM_Misc1)))");
                    this.sql.Append(" END WBM_Misc1");

                    this.sql.Append(" ,C.WBM_Misc2");
                    this.sql.Append(" ,CASE WBM_Action");
                    this.sql.Append(" WHEN 'Update'");
                    this.sql.Append(" THEN CASE");
                    this.sql.Append(" WHEN O.WBM_Misc3 = C.WBM_Misc3");
                    this.sql.Append(" THEN O.WBM_Misc3");
                    this.sql.Append(" ELSE O.WBM_Misc3 + ' -> ' + C.WBM_Misc3");
                    this.sql.Append(" END");
                    this.sql.Append(" ELSE C.WBM_Misc3");
                    this.sql.Append(" END WBM_Misc3");
                    this.sql.Append(" ,C.WBM_Checker_id,C.WBM_VerifiedYN,C.WBM_Verified_At,C.WBM_Verified_By,C.WBM_RejectedYN,C.WBM_Rejected_At ");
                    this.sql.Append(" ,C.WBM_Rejected_By,C.WBM_DeletedYN,C.WBM_Deleted_At,C.WBM_Deleted_By,C.WBM_Requested_By,C.WBM_Action ");
                    // C is the pending request and O is the live row it refers to. The LEFT JOIN
                    // keeps requests with no live row, such as those from insertRecords_checker,
                    // which never set WBM_ID.
                    this.sql.Append(" FROM " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker C " + DB.DB_Com_Methods.WNLC());
                    this.sql.Append(" LEFT JOIN " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata O  " + DB.DB_Com_Methods.WNLC() + " ON C.WBM_Id = O.WBM_Id ");
                    this.sql.Append(" where C.WBM_WTM_Id =@WorkflowTypeId");
                    // Rejection only sets WBM_RejectedYN to 'Y' and leaves WBM_VerifiedYN at its
                    // initial 'N'. The checker filter therefore also requires RejectedYN IS NULL,
                    // so rejected requests appear only in the viewer list.
                    if (Mode.ToUpper() == "VIEWER")
                        this.sql.Append(" AND ( C.WBM_VerifiedYN='Y' OR C.WBM_RejectedYN='Y' )  ");
                    else
                        this.sql.Append(" AND ( C.WBM_VerifiedYN='N' AND C.WBM_RejectedYN IS NULL)  ");
                    this.sql.Append(" ORDER By C.WBM_Target_Value,C.WBM_Blotter_Header ");
                }
                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                tabeObj = this.oConn.GetDataTable(this.sql.ToString(), param);
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }

            return tabeObj;
        }

        /// <summary>
        /// Reads a single checker row by its checker id, with the same aliases as
        /// getWorkflowSetupDetails. Returns null rather than an empty table when no row has that
        /// id, so callers must test for null.
        /// </summary>
        internal DataTable Get_WFMetaDataChecker_Data(int checkerId, string Login)
        {
            DataTable tabeObj = null;
            RemoteEndpointMessageProperty remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            try
            {
                this.sql = new StringBuilder();
                // Get the remote endpoint message property.
                RemoteEndpointMessageProperty remoteEndpointMessageProperty1 = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                // At this point the field is normally null, because every method clears it in its
                // finally block. The test then fetches a common-database accessor.
                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                this.sql = new StringBuilder();

                this.sql.AppendLine(" Select WBM_ID, WBM_Target_Database as DNAME,WBM_Target_Table as TNAME,WBM_Blotter_Header ");
                this.sql.AppendLine(" ,WBM_Target_Value, WBM_Column_Data_Type as WBM_Format_type ");
                this.sql.AppendLine(" ,WBM_Common_Data_field,WBM_Sequence,WBM_Active_YN ,WBM_Size,WBM_UseForFilter ");
                this.sql.AppendLine(" ,WBM_Misc1 As WBM_Workflow_Css_Style, WBM_Misc2,WBM_Misc3");
                this.sql.AppendLine(" From " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker").Append(DB.DB_Com_Methods.WRLC());
                // checkerId is an int, so its ToString output is only digits with an optional
                // minus sign before it is placed in the WHERE clause.
                this.sql.AppendLine(" WHERE  WBM_Checker_id  = " + checkerId.ToString());
             
                tabeObj = this.oConn.GetDataTable(this.sql.ToString());

                if (tabeObj.Rows.Count > 0)
                    return tabeObj;
                else
                    return null;
            }
            catch (Exception exception)
            {               
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }
        }

        /// <summary>
        /// Deletes live metadata rows whose WBM_Id values are given as a comma-separated list. Each
        /// id is audited first, then the single DELETE runs, and the count of deleted rows is
        /// returned. VerifyMetaDataRecord calls this with one id when approving a DELETE request.
        /// </summary>
        internal int deleteRowFromWorkflowSetup(string workflowSetupWBM_ID, string Login)
        {
            int l_iNoOfRowsAffected = 0;
            StringBuilder oSQLQueryws = new StringBuilder();
            try
            {
                var param = new IDbDataParameter[8];
                // Get the remote endpoint message property.
                RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
                // Needs a current WCF operation context for the caller's address. Outside a
                // service call, OperationContext.Current is null and this line throws before
                // anything is deleted.
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                this.sql = new StringBuilder();
                this.sql.Append(" Delete ");
                this.sql.Append(" FROM " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata ");
                // The ids are normalized into a numeric list. For example, "'3', 8" becomes "3,8",
                // giving WHERE WBM_Id in (3,8), and any non-numeric id throws before the accessor
                // is fetched.
                this.sql.Append(" where WBM_Id in (" + FormatIdList(workflowSetupWBM_ID) + ")");

                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                // Runs one audit call per comma-separated part of the input, using the part as
                // given. The input "3,8" produces two USP_AuditWorkflowTables calls with the
                // values "3" and "8".
                for (int j = 0; j < workflowSetupWBM_ID.Split(',').Length; j++)
                {
                    oSQLQueryws.Clear();
                    oSQLQueryws.Append("SELECT TOP 1 WBM_Id FROM " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata WITH (NOLOCK) WHERE WBM_Id = '" + workflowSetupWBM_ID + "' ORDER BY WBM_Id DESC ");
                    param[0] = new SqlParameter("@DBName", DB.PELRORIO_DBN.Instance().CommonDBName);
                    param[1] = new SqlParameter("@tableName", "Workflow_Blotter_Metadata");
                    param[2] = new SqlParameter("@tableUniColumnName", "WBM_Id");
                    param[3] = new SqlParameter("@tableUniColumnValueChanged", workflowSetupWBM_ID.Split(',')[j].ToString());
                    param[4] = new SqlParameter("@IUD_Type", "D");
                    param[5] = new SqlParameter("@old_new_flag", "O");
                    param[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
                    param[7] = new SqlParameter("@audit_ip", remoteEndpointMessageProperty.Address);

                    // Every audit call completes before the DELETE runs at the end. If an audit
                    // call throws, the DELETE is not executed.
                    this.oConn.ExecuteStoredProc("USP_AuditWorkflowTables", param);
                }
                // The count of affected rows is returned through the ref argument.
                // VerifyMetaDataRecord uses a count above 0 to decide whether to mark the request
                // as deleted.
                this.oConn.ExecuteSQL(this.sql.ToString(), ref l_iNoOfRowsAffected);
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }

            return l_iNoOfRowsAffected;
        }


        /// <summary>
        /// Inserts each record into the live metadata table under workflow worflowId. After each
        /// insert that reports success, it looks up the newest WBM_ID for that workflow and subtype
        /// and audits it as an insert, recording userId and the caller's address.
        /// VerifyMetaDataRecord calls it with a single record.
        /// </summary>
        internal void insertRecords(WorkflowBlotterMetaData[] records, String userId, String worflowId)
        {

            try
            {
                var param = new IDbDataParameter[8];

                // Get the remote endpoint message property.
                RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                this.sql = new StringBuilder();

                foreach (WorkflowBlotterMetaData record in records)
                {
                    this.sql.Append("INSERT INTO " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata (");
                    this.sql.Append("WBM_WTM_ID,");
                    this.sql.Append("WBM_Workflow_SubType,");
                    this.sql.Append("WBM_Target_Value,");
                    this.sql.Append("WBM_Blotter_Header,");
                    this.sql.Append("WBM_Column_Data_type,");
                    this.sql.Append("WBM_Sequence,");
                    this.sql.Append("WBM_Size,");
                    this.sql.Append("WBM_UseForFilter,");
                    this.sql.Append("WBM_Active_YN,");
                    this.sql.Append("WBM_Target_Database,");
                    this.sql.Append("WBM_Target_Table,");
                    this.sql.Append("WBM_Common_Data_field,");
                    this.sql.Append("WBM_Created_At,");
                    this.sql.Append("WBM_Created_by,");
                    this.sql.Append("WBM_Misc1,"); //Misc1 stores Css css_class value
                    this.sql.Append("WBM_Misc2,");
                    this.sql.Append("WBM_Misc3 ");
                    this.sql.Append(")values(");
                    // The workflow id is written unquoted after FormatIdList has turned it into an
                    // integer. For example, "'12'" becomes 12.
                    this.sql.Append("" + FormatIdList(worflowId) + ",");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_sub_type) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Target_Value) + "',");
                    this.sql.Append("N'" + Core_String.gFixSQLString(record.WBM_Blotter_Header) + "',"); // Added N as prefix for unicode support
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Format_type) + "',");
                    // Sequence and size are written as bare numbers. UseForFilter and Active_YN
                    // are written inside quotes as given.
                    this.sql.Append("" + record.WBM_Sequence + ",");
                    this.sql.Append("" + record.WBM_Size + ",");
                    this.sql.Append("'" + record.WBM_UseForFilter + "',");
                    this.sql.Append("'" + record.WBM_Active_YN + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.DNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.TNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Common_Data_field) + "',");
                    this.sql.Append("GETDATE(),");
                    this.sql.Append("'" + Core_String.gFixSQLString(userId) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_Css_Style) + "',");//Misc1 stores Css css_class value
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc2) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc3) + "')");

                    // A common-database accessor is fetched for each record, so the field is set
                    // again on every pass even though the finally block clears it only once.
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                    //Audit
                    if (this.oConn.ExecuteSQL(this.sql.ToString()))
                    {
                        this.sql.Remove(0, this.sql.Length);
                        // The row just inserted is identified as the highest WBM_ID with the same
                        // workflow id and subtype. TOP 1 with ORDER BY WBM_ID DESC picks that row,
                        // and its id becomes the audited value.
                        this.sql.Append("SELECT TOP 1 WBM_ID FROM " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata WITH (NOLOCK)");
                        this.sql.Append(" WHERE WBM_WTM_ID = '" + Core_String.gFixSQLString(worflowId) + "'");
                        this.sql.Append("and WBM_Workflow_SubType = '" + Core_String.gFixSQLString(record.WBM_Workflow_sub_type) + "'");
                        this.sql.Append(" ORDER BY WBM_ID DESC ");
                        param[0] = new SqlParameter("@DBName", (String)DB.PELRORIO_DBN.Instance().CommonDBName);
                        param[1] = new SqlParameter("@tableName", "Workflow_Blotter_Metadata");
                        param[2] = new SqlParameter("@tableUniColumnName", "WBM_ID");
                        // The scalar's string form is the audited key. An insert that reports
                        // failure skips this lookup and the audit call entirely.
                        param[3] = new SqlParameter("@tableUniColumnValueChanged", this.oConn.ExecuteScalar(this.sql.ToString(), "").ToString());
                        param[4] = new SqlParameter("@IUD_Type", "I");
                        param[5] = new SqlParameter("@old_new_flag", "N");
                        param[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(userId));
                        param[7] = new SqlParameter("@audit_ip", remoteEndpointMessageProperty.Address);
                        this.oConn.ExecuteStoredProc("USP_AuditWorkflowTables", param);
                    }
                }

            }
            catch (Exception exception)
            {               
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Queues each record as an INSERT request in the checker table, with WBM_VerifiedYN 'N'
        /// and the requester set to userId. Nothing is written to the live table and no audit call
        /// is made until VerifyMetaDataRecord approves the request.
        /// </summary>
        internal void insertRecords_checker(WorkflowBlotterMetaData[] records, String userId, String worflowId)
        {

            try
            {
                var param = new IDbDataParameter[8];

                // Get the remote endpoint message property.
                RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                this.sql = new StringBuilder();

                foreach (WorkflowBlotterMetaData record in records)
                {
                    // The builder is cleared at the start of each pass, so every ExecuteSQL call
                    // runs exactly one INSERT.
                    this.sql.Clear();
                    this.sql.Append("INSERT INTO " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker (");
                    this.sql.Append("WBM_WTM_ID,");
                    this.sql.Append("WBM_Workflow_SubType,");
                    this.sql.Append("WBM_Target_Value,");
                    this.sql.Append("WBM_Blotter_Header,");
                    this.sql.Append("WBM_Column_Data_type,");
                    this.sql.Append("WBM_Sequence,");
                    this.sql.Append("WBM_Size,");
                    this.sql.Append("WBM_UseForFilter,");
                    this.sql.Append("WBM_Active_YN,");
                    this.sql.Append("WBM_Target_Database,");
                    this.sql.Append("WBM_Target_Table,");
                    this.sql.Append("WBM_Common_Data_field,");
                    this.sql.Append("WBM_Created_At,");
                    this.sql.Append("WBM_Created_by,");
                    this.sql.Append("WBM_Misc1,"); //Misc1 stores Css css_class value
                    this.sql.Append("WBM_Misc2,");
                    this.sql.Append("WBM_Misc3, ");
                    this.sql.Append("WBM_VerifiedYN,");
                    this.sql.Append("WBM_Action,");
                    this.sql.Append("WBM_Requested_By");
                    this.sql.Append(")values(");
                    // No WBM_ID is written, because the live row does not exist yet. The checker
                    // listing's LEFT JOIN therefore finds no old values for these requests.
                    this.sql.Append("" + FormatIdList(worflowId) + ",");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_sub_type) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Target_Value) + "',");
                    this.sql.Append("N'" + Core_String.gFixSQLString(record.WBM_Blotter_Header) + "',"); // Added N as prefix for unicode support
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Format_type) + "',");
                    this.sql.Append("" + record.WBM_Sequence + ",");
                    this.sql.Append("" + record.WBM_Size + ",");
                    this.sql.Append("'" + record.WBM_UseForFilter + "',");
                    this.sql.Append("'" + record.WBM_Active_YN + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.DNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.TNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Common_Data_field) + "',");
                    this.sql.Append("GETDATE(),");
                    this.sql.Append("'" + Core_String.gFixSQLString(userId) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_Css_Style) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc2) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc3) + "',");
                    // 'N' marks the request unverified, and together with a null RejectedYN this
                    // is what the CHECKER mode of getWorkflowSetupDetails_Checker selects.
                    // 'INSERT' is the action VerifyMetaDataRecord later reads back to choose
                    // insertRecords.
                    this.sql.Append("'N',");
                    this.sql.Append("'INSERT',");
                    this.sql.Append("'" + Core_String.gFixSQLString(userId) + "')");

                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                    this.oConn.ExecuteSQL(this.sql.ToString());
                }

            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Queues each record as an UPDATE request in the checker table, carrying the live row's
        /// WBM_ID. VerifyMetaDataRecord later applies it through updatedRecords, and
        /// getWorkflowSetupDetails_Checker joins on that id to show each old value next to its
        /// requested replacement.
        /// </summary>
        internal void updatedRecords_checker(WorkflowBlotterMetaData[] records, String userId ,String workflowId)
        {

            try
            {
                var param = new IDbDataParameter[8];

                // Get the remote endpoint message property.
                RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                this.sql = new StringBuilder();

                foreach (WorkflowBlotterMetaData record in records)
                {
                    this.sql.Clear();
                    this.sql.Append("INSERT INTO " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker (");
                    this.sql.Append("WBM_WTM_ID,");
                    this.sql.Append("WBM_ID,");
                    this.sql.Append("WBM_Workflow_SubType,");
                    this.sql.Append("WBM_Target_Value,");
                    this.sql.Append("WBM_Blotter_Header,");
                    this.sql.Append("WBM_Column_Data_type,");
                    this.sql.Append("WBM_Sequence,");
                    this.sql.Append("WBM_Size,");
                    this.sql.Append("WBM_UseForFilter,");
                    this.sql.Append("WBM_Active_YN,");
                    this.sql.Append("WBM_Target_Database,");
                    this.sql.Append("WBM_Target_Table,");
                    this.sql.Append("WBM_Common_Data_field,");
                    this.sql.Append("WBM_Created_At,");
                    this.sql.Append("WBM_Created_by,");
                    this.sql.Append("WBM_Misc1,"); //Misc1 stores Css css_class value
                    this.sql.Append("WBM_Misc2,");
                    this.sql.Append("WBM_Misc3, ");
                    this.sql.Append("WBM_VerifiedYN,");
                    this.sql.Append("WBM_Action,");
                    this.sql.Append("WBM_Requested_By");
                    this.sql.Append(")values(");
                    this.sql.Append("" + FormatIdList(workflowId) + ",");
                    // record.WBM_ID links this request to the live row. Without it the checker
                    // listing could not show "old -> new", and updatedRecords would have no row to
                    // update.
                    this.sql.Append("" + record.WBM_ID + ",");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_sub_type) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Target_Value) + "',");
                    this.sql.Append("N'" + Core_String.gFixSQLString(record.WBM_Blotter_Header) + "',"); // Added N as prefix for unicode support
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Format_type) + "',");
                    this.sql.Append("" + record.WBM_Sequence + ",");
                    this.sql.Append("" + record.WBM_Size + ",");
                    this.sql.Append("'" + record.WBM_UseForFilter + "',");
                    this.sql.Append("'" + record.WBM_Active_YN + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.DNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.TNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Common_Data_field) + "',");
                    this.sql.Append("GETDATE(),");
                    this.sql.Append("'" + Core_String.gFixSQLString(userId) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_Css_Style) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc2) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc3) + "',");
                    this.sql.Append("'N',");
                    // 'UPDATE' is the action VerifyMetaDataRecord reads back to choose
                    // updatedRecords.
                    this.sql.Append("'UPDATE',");
                    this.sql.Append("'" + Core_String.gFixSQLString(userId) + "')");

                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                    this.oConn.ExecuteSQL(this.sql.ToString());
                }

            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Queues each record as a DELETE request in the checker table, copying its current values
        /// and WBM_ID. The live row stays in place until VerifyMetaDataRecord is called with
        /// deleteFlag true.
        /// </summary>
        internal void deleteRowFromWorkflowSetup_checker(WorkflowBlotterMetaData[] records, String userId, String worflowId)
        {
            try
            {
                var param = new IDbDataParameter[8];

                // Get the remote endpoint message property.
                RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                this.sql = new StringBuilder();

                foreach (WorkflowBlotterMetaData record in records)
                {
                    this.sql.Clear();
                    this.sql.Append("INSERT INTO " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker (");
                    this.sql.Append("WBM_WTM_ID,");
                    this.sql.Append("WBM_ID,");
                    this.sql.Append("WBM_Workflow_SubType,");
                    this.sql.Append("WBM_Target_Value,");
                    this.sql.Append("WBM_Blotter_Header,");
                    this.sql.Append("WBM_Column_Data_type,");
                    this.sql.Append("WBM_Sequence,");
                    this.sql.Append("WBM_Size,");
                    this.sql.Append("WBM_UseForFilter,");
                    this.sql.Append("WBM_Active_YN,");
                    this.sql.Append("WBM_Target_Database,");
                    this.sql.Append("WBM_Target_Table,");
                    this.sql.Append("WBM_Common_Data_field,");
                    this.sql.Append("WBM_Created_At,");
                    this.sql.Append("WBM_Created_by,");
                    this.sql.Append("WBM_Misc1,"); //Misc1 stores Css css_class value
                    this.sql.Append("WBM_Misc2,");
                    this.sql.Append("WBM_Misc3, ");
                    this.sql.Append("WBM_VerifiedYN,");
                    this.sql.Append("WBM_Action,");
                    this.sql.Append("WBM_Requested_By,");
                    // WBM_DeletedYN is written as 'Y' when the request is made. Verification sets
                    // it again along with WBM_Deleted_At and WBM_Deleted_By.
                    this.sql.Append("WBM_DeletedYN");
                    this.sql.Append(")values(");
                    this.sql.Append("" + FormatIdList(worflowId) + ",");
                    this.sql.Append("" + record.WBM_ID + ",");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_sub_type) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Target_Value) + "',");
                    this.sql.Append("N'" + Core_String.gFixSQLString(record.WBM_Blotter_Header) + "',"); // Added N as prefix for unicode support
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Format_type) + "',");
                    this.sql.Append("" + record.WBM_Sequence + ",");
                    this.sql.Append("" + record.WBM_Size + ",");
                    this.sql.Append("'" + record.WBM_UseForFilter + "',");
                    this.sql.Append("'" + record.WBM_Active_YN + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.DNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.TNAME) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Common_Data_field) + "',");
                    this.sql.Append("GETDATE(),");
                    this.sql.Append("'" + Core_String.gFixSQLString(userId) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Workflow_Css_Style) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc2) + "',");
                    this.sql.Append("'" + Core_String.gFixSQLString(record.WBM_Misc3) + "',");
                    this.sql.Append("'N',");
                    this.sql.Append("'DELETE',");
                    this.sql.Append("'" + Core_String.gFixSQLString(userId) + "',");
                    this.sql.Append("'Y')");

                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                    this.oConn.ExecuteSQL(this.sql.ToString());
                }

            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }
        }


        /// <summary>
        /// Approves checker requests one record at a time. For each record it reads WBM_Action by
        /// WBM_Checker_id, applies INSERT or UPDATE to the live table and marks the request
        /// verified. A DELETE is applied only when deleteFlag is true. Returns false at the first
        /// mark that fails; records before it stay applied, and later ones are not processed.
        /// </summary>
        internal bool VerifyMetaDataRecord(WorkflowBlotterMetaData[] records, bool deleteFlag, String userId, String workflowId)
        {
            // Get the remote endpoint message property.
            var param = new IDbDataParameter[8];
            RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
            remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            int l_iNoOfRowsAffected = 0;
            try
            {
                this.sql = new StringBuilder();
                // Fetches an accessor if none is held. The loop below repeats this test because
                // insertRecords, updatedRecords and deleteRowFromWorkflowSetup all set this.oConn
                // to null when they finish.
                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                foreach (WorkflowBlotterMetaData record in records)
                {
                    //Get Action from checker data table
                    this.sql = new StringBuilder();
                    if (this.oConn == null)
                    {
                        this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                    }
                    this.sql.AppendLine(" Select WBM_Action from " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker").Append(DB.DB_Com_Methods.WNLC());
                    this.sql.AppendLine(" Where WBM_Checker_id = " + record.WBM_Checker_id.ToString());
                    // The checker id must exist. With no matching row, Rows[0] throws an
                    // IndexOutOfRangeException and no further records are processed.
                    String l_strAction = this.oConn.GetDataTable(this.sql.ToString()).Rows[0]["WBM_Action"].ToString();
                    // Action names are compared after upper-casing, so "Insert" and "INSERT" are
                    // treated the same. Any action other than INSERT, UPDATE or DELETE is skipped
                    // without a change and without marking.
                    if (l_strAction.ToUpper() == "INSERT" || l_strAction.ToUpper() == "UPDATE")
                    {
                        if (l_strAction.ToUpper() == "INSERT")
                        {
                            // The values written to the live table come from the record argument,
                            // not from the stored checker row. The caller must therefore pass the
                            // request's full field values along with its checker id.
                            insertRecords(new WorkflowBlotterMetaData[] { record }, userId, workflowId);
                        }
                        else if (l_strAction.ToUpper() == "UPDATE")
                        {
                            // updatedRecords takes its target row from record.WBM_ID.
                            updatedRecords(new WorkflowBlotterMetaData[] { record }, userId);
                        }

                        //Mark Checker Record as Verified
                        this.sql = new StringBuilder();
                        this.sql.AppendLine(" UPDATE " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker").Append(DB.DB_Com_Methods.WRLC());
                        this.sql.AppendLine(" SET ");
                        this.sql.AppendLine("     WBM_VerifiedYN='Y', ");
                        this.sql.AppendLine("     WBM_Verified_At=Getdate(),  ");
                        this.sql.AppendLine("     WBM_Verified_By='" + Core_String.gFixSQLString(userId) + "'  ");
                        this.sql.AppendLine(" Where WBM_Checker_id = " + record.WBM_Checker_id.ToString());

                        // Required here: the call above has just set this.oConn to null in its
                        // finally block.
                        if (this.oConn == null)
                        {
                            this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                        }
                        // Only the checker-table mark is tested for failure. insertRecords and
                        // updatedRecords return nothing, so a live write that fails without
                        // throwing still gets its request marked verified.
                        if (!this.oConn.ExecuteSQL(this.sql.ToString()))
                        {
                            return false;
                        }
                    }
                    else if (l_strAction.ToUpper() == "DELETE")
                    {
                        // When deleteFlag is false, the count is never assigned and stays 0 for
                        // the whole loop. DELETE requests are then neither applied nor marked, and
                        // they remain pending.
                        if (deleteFlag)
                        {
                            l_iNoOfRowsAffected = deleteRowFromWorkflowSetup(record.WBM_ID.ToString(), userId);
                        }
                        // The request is marked verified and deleted only if the DELETE removed at
                        // least one live row. Worked example: for WBM_ID 8 with deleteFlag true,
                        // one row is removed, the count is 1, and the checker row gets Verified
                        // and Deleted set to 'Y' with the current time and userId.
                        if (l_iNoOfRowsAffected > 0)
                        {
                            //Mark Checker Record as Verified with Delete flag as Yes.
                            this.sql = new StringBuilder();
                            this.sql.AppendLine(" UPDATE " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker").Append(DB.DB_Com_Methods.WRLC());
                            this.sql.AppendLine(" SET ");
                            this.sql.AppendLine("     WBM_VerifiedYN='Y', ");
                            this.sql.AppendLine("     WBM_Verified_At=Getdate(),  ");
                            this.sql.AppendLine("     WBM_Verified_By='" + Core_String.gFixSQLString(userId) + "',  ");
                            this.sql.AppendLine("     WBM_DeletedYN='Y',  ");
                            this.sql.AppendLine("     WBM_Deleted_At=Getdate(), ");
                            this.sql.AppendLine("     WBM_Deleted_By='" + Core_String.gFixSQLString(userId) + "'  ");
                            this.sql.AppendLine(" Where WBM_Checker_id = " + record.WBM_Checker_id.ToString());

                            if (this.oConn == null)
                            {
                                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                            }
                            if (!this.oConn.ExecuteSQL(this.sql.ToString()))
                            {
                                return false;
                            }
                        }
                    }
                }
                // Reached when every record was processed without a failed mark, including records
                // that were skipped.
                return true;
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }
        }

        /// <summary>
        /// Marks checker requests as rejected by setting RejectedYN to 'Y' with the time and Login,
        /// and never touches the live table. Returns the result of ExecuteSQL.
        /// </summary>
        internal bool RejectMetaDataRecord(string CheckerID, bool deleteFlag, string WBM_Id, string Login)
        {
            try
            {
                this.sql = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                //Mark Checker Record as Rejectd
                this.sql.AppendLine(" UPDATE " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata_Checker").Append(DB.DB_Com_Methods.WRLC());
                this.sql.AppendLine(" SET ");
                this.sql.AppendLine("     WBM_RejectedYN='Y', ");
                this.sql.AppendLine("     WBM_Rejected_At=Getdate(),  ");
                this.sql.AppendLine("     WBM_Rejected_By='" + Core_String.gFixSQLString(Login) + "'  ");
                // CheckerID is normalized to digits, for example "'42'" becomes 42. A non-numeric
                // CheckerID throws before any SQL runs.
                this.sql.AppendLine(" Where WBM_Checker_id = " + FormatIdList(CheckerID));

                if (!this.oConn.ExecuteSQL(this.sql.ToString()))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }
        }

        /// <summary>
        /// Overwrites the live metadata rows matched by each record's WBM_ID with the record's
        /// values. Each update that reports success is then audited as 'U' with the caller's
        /// address.
        /// </summary>
        internal void updatedRecords(WorkflowBlotterMetaData[] records, String userId)
        {

            try
            {
                var param = new IDbDataParameter[8];

                // Get the remote endpoint message property.
                RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                this.sql = new StringBuilder();
                foreach (WorkflowBlotterMetaData record in records)
                {
                    this.sql.Append(" UPDATE " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata " + DB.DB_Com_Methods.WRLC());
                    this.sql.Append(" SET ");
                    this.sql.Append(" WBM_Workflow_SubType = '" + Core_String.gFixSQLString(record.WBM_Workflow_sub_type) + "',");
                    this.sql.Append(" WBM_Target_Value = '" + Core_String.gFixSQLString(record.WBM_Target_Value) + "',");
                    this.sql.Append(" WBM_Blotter_Header = N'" + Core_String.gFixSQLString(record.WBM_Blotter_Header) + "',"); // Added N as prefix for unicode support
                    this.sql.Append(" WBM_Column_Data_type = '" + Core_String.gFixSQLString(record.WBM_Format_type) + "',");
                    this.sql.Append(" WBM_Sequence = " + record.WBM_Sequence + ",");
                    this.sql.Append(" WBM_Size = " + record.WBM_Size + ",");
                    this.sql.Append(" WBM_UseForFilter = '" + record.WBM_UseForFilter + "',");
                    this.sql.Append(" WBM_Active_YN = '" + record.WBM_Active_YN + "',");
                    this.sql.Append(" WBM_Target_Database = '" + Core_String.gFixSQLString(record.DNAME) + "',");
                    this.sql.Append(" WBM_Target_Table = '" + Core_String.gFixSQLString(record.TNAME) + "',");
                    this.sql.Append(" WBM_Common_Data_field = '" + Core_String.gFixSQLString(record.WBM_Common_Data_field) + "',");
                    this.sql.Append(" WBM_Updated_At = GETDATE(),");
                    this.sql.Append(" WBM_Updated_By = '" + Core_String.gFixSQLString(userId) + "',");
                    this.sql.Append(" WBM_Misc1 = '" + Core_String.gFixSQLString(record.WBM_Workflow_Css_Style) + "',");//Misc1 stores Css css_class value
                    this.sql.Append(" WBM_Misc2 = '" + Core_String.gFixSQLString(record.WBM_Misc2) + "',");
                    this.sql.Append(" WBM_Misc3 = '" + Core_String.gFixSQLString(record.WBM_Misc3) + "'");
                    // record.WBM_ID is written unquoted as the key. A value that matches no row
                    // gives an update that changes nothing and still reports success.
                    this.sql.Append(" WHERE WBM_ID=" + record.WBM_ID + ";");

                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                    //Audit
                    if (this.oConn.ExecuteSQL(this.sql.ToString()))
                    {
                        // The builder is emptied after each successful update, so the next
                        // record's UPDATE is built on empty text.
                        this.sql.Remove(0, this.sql.Length);
                        param[0] = new SqlParameter("@DBName", (String)DB.PELRORIO_DBN.Instance().CommonDBName);
                        param[1] = new SqlParameter("@tableName", "Workflow_Blotter_Metadata");
                        param[2] = new SqlParameter("@tableUniColumnName", "WBM_ID");
                        // The audited key is the record's own WBM_ID, so no lookup query is needed
                        // here, unlike insertRecords.
                        param[3] = new SqlParameter("@tableUniColumnValueChanged", record.WBM_ID);
                        param[4] = new SqlParameter("@IUD_Type", "U");
                        param[5] = new SqlParameter("@old_new_flag", "O");
                        param[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(userId));
                        param[7] = new SqlParameter("@audit_ip", remoteEndpointMessageProperty.Address);
                        this.oConn.ExecuteStoredProc("USP_AuditWorkflowTables", param);
                    }
                }

            }
            catch (Exception exception)
            {               
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }
        }

        /// <summary>
        /// Returns a target table (view) name used by the given workflow type, or the text the
        /// accessor's ExecuteScalar hands back when there is none. The query can return several
        /// distinct names, but only the one that ExecuteScalar yields is returned.
        /// </summary>
        internal string getViewForWorkflow(string wtm_id)
        {
            string oValue = string.Empty;
            try
            {
                this.sql = new StringBuilder();
                this.sql.Append(" SELECT DISTINCT (WBM_Target_Table) ");
                this.sql.Append(" FROM " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Blotter_Metadata WITH (NOLOCK)");
                this.sql.Append(" WHERE 1 = 1");
                // Excludes NULL, empty and all-blank names. len(NULL) is NULL, which fails the
                // comparison, and len ignores trailing spaces, so '  ' has length 0.
                this.sql.Append(" AND len(WBM_Target_Table) > 0");
                this.sql.Append(" AND WBM_WTM_Id = " + FormatIdList(wtm_id));

                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                // wtm_id passes through FormatIdList above. For example, "'7'" becomes WBM_WTM_Id
                // = 7, and a non-numeric id throws before the accessor is fetched.
                oValue = this.oConn.ExecuteScalar(this.sql.ToString(), "").ToString();
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }
            return oValue;
        }

        /// <summary>
        /// Returns the next free sequence number for a workflow type, not a record count. It takes
        /// one more than the highest WBM_SEQUENCE, or 1 when the workflow has no rows.
        /// </summary>
        internal int get_Workflow_maxRecordCount(string workflowid)
        {
            int oValue = 1;
            try
            {
                this.sql = new StringBuilder();
                // Worked example: with existing sequences 1, 2 and 5 the result is 6. With no
                // rows, MAX is NULL, so NULL + 1 is NULL and ISNULL turns it into 1.
                this.sql.Append(" SELECT ISNULL(MAX(WBM_SEQUENCE) + 1, 1)  ");
                this.sql.Append(" FROM " + DB.PELRORIO_DBN.Instance().CommonDBName + "..WORKFLOW_BLOTTER_METADATA WITH (NOLOCK) ");
                this.sql.Append(" WHERE 1 = 1");
                this.sql.Append(" AND WBM_WTM_ID ='" + Core_String.gFixSQLString(workflowid) + "'");

                this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                // int.Parse throws a FormatException if the scalar's text is not an integer. The
                // starting value of 1 is then never returned.
                oValue = int.Parse(this.oConn.ExecuteScalar(this.sql.ToString(), "1").ToString());
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.sql = null;
                this.oConn = null;
            }
            return oValue;
        }

        /// <summary>
        /// Returns the enabled users assigned to column Int_ColumnID. Unless Export is true, it
        /// then appends every other enabled user with blank assignment fields, so a caller can show
        /// the full list with assigned users marked. The name filter applies to both parts, and the
        /// method returns null when nothing matches.
        /// </summary>
        internal DataTable GET_ColumnUserGroupDetails(string I_strUserName, int Int_ColumnID, bool Export = false)
        {
            DataTable tabObj = null;

            try
            {
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@UserName", I_strUserName ?? string.Empty);

                this.sql = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                this.sql.AppendLine("");
                // U_Id is a second copy of CUG_Group_ID. This lines it up with the U_Id column of
                // the unassigned part, so both halves of the UNION ALL have the same five columns.
                this.sql.AppendLine(" SELECT CUG_ID, CUG_Group_ID, CUG_Column_ID, USR.Name as NAME,CUG_Group_ID as U_Id  ");
                this.sql.AppendLine(" FROM  " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Column_User_Group CUG  ").Append(DB.DB_Com_Methods.WNLC()).Append("," + DB.PELRORIO_DBN.Instance().CommonDBName + "..USERS USR  ").Append(DB.DB_Com_Methods.WNLC());
                this.sql.AppendLine(" WHERE U_Status='E'");
                // Assignments are matched to users on group id equal to user id. Only users with
                // U_Status 'E' are listed.
                this.sql.AppendLine("     AND CUG.CUG_Group_ID = USR.U_Id ");
                this.sql.AppendLine("     AND CUG_Column_ID ='" + Int_ColumnID.ToString() + "'");
                // The filter is added whenever the name is not exactly empty. A null name also
                // adds it, but the parameter then carries an empty string, so the pattern becomes
                // '%%' and matches every non-null name.
                if (I_strUserName != string.Empty)
                {
                    this.sql.AppendLine("  AND NAME like ('%' + @UserName + '%')");
                }
                // When Export is true, only assigned users are returned and no ORDER BY is added.
                if (Export == false)
                {
                    this.sql.AppendLine(" UNION ALL");
                    // Unassigned users get '' in the three assignment columns. These blanks mark
                    // them as not assigned to the column.
                    this.sql.AppendLine("     SELECT '' as CUG_ID,'' as CUG_Group_ID,'' as CUG_Column_ID, Name, U_Id ");
                    this.sql.AppendLine("     FROM " + DB.PELRORIO_DBN.Instance().CommonDBName + "..USERS  ").Append(DB.DB_Com_Methods.WNLC());
                    this.sql.AppendLine("     WHERE U_Status='E' ");
                    // The subquery collects the users already assigned to this column, so no user
                    // appears in both halves of the UNION ALL.
                    this.sql.AppendLine("         AND U_Id not in(select CUG_Group_ID as U_Id  from " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Column_User_Group CUG  ").Append(DB.DB_Com_Methods.WNLC()).Append("," + DB.PELRORIO_DBN.Instance().CommonDBName + "..USERS USR  ").Append(DB.DB_Com_Methods.WNLC());
                    this.sql.AppendLine("                         WHERE U_Status='E'");
                    this.sql.AppendLine("         AND CUG.CUG_Group_ID = USR.U_Id ");
                    this.sql.AppendLine(" AND  CUG_Column_ID ='" + Int_ColumnID.ToString() + "')");
                    if (I_strUserName != string.Empty)
                    {
                        // This filter is appended after the subquery's closing parenthesis, so it
                        // narrows the outer list of unassigned users, not the subquery.
                        this.sql.AppendLine("  AND NAME like ('%' + @UserName + '%')");
                    }
                    // The blank placeholder values sort low, so with CUG_Column_ID DESC the
                    // assigned users come first and the unassigned ones follow.
                    this.sql.AppendLine(" ORDER BY CUG_Column_ID DESC, CUG_Group_ID, U_Id");
                }

                tabObj = this.oConn.GetDataTable(this.sql.ToString(), param);

                if (tabObj.Rows.Count > 0)
                    return tabObj;
                else
                    return null;
            }
            catch (Exception exception)
            {               
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }

        }

        /// <summary>
        /// Reports whether column I_ColumnID already has an assignment. When chkONGrp is true, it
        /// reports whether that column has an assignment for user or group I_UserID. A non-empty
        /// I_forAllowedColumn returns false without running a query.
        /// </summary>
        internal Boolean DB_Check_DuplicateColumnUser(String I_ColumnID, String I_UserID, Boolean chkONGrp, String I_forAllowedColumn = "")
        {
            try
            {
                Int32 l_iRowCount = 0;
                this.sql = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                if (I_forAllowedColumn == string.Empty)
                {
                    this.sql.AppendLine(" SELECT Count(*) from  " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Column_User_Group ").Append(DB.DB_Com_Methods.WNLC());
                    this.sql.AppendLine(" WHERE  CUG_Column_ID ='" + Core_String.gFixSQLString(I_ColumnID) + "'");

                    // Worked example: if column 5 is assigned to group 9 only, then (5, 9, true)
                    // returns true, (5, 4, true) returns false, and (5, 4, false) returns true.
                    if (chkONGrp)
                        this.sql.AppendLine(" AND CUG_Group_ID ='" + Core_String.gFixSQLString(I_UserID) + "'");
                }
                else
                {
                    return false;
                }

                // Any positive count counts as a duplicate, so two or more matching rows give the
                // same true result as one.
                l_iRowCount = this.oConn.ExecuteIntegerScalar(this.sql.ToString());

                if (l_iRowCount > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }
        }

        /// <summary>
        /// Deletes Column_User_Group rows whose CUG_ID values are given as a comma-separated list.
        /// Each id is audited as a deletion by SYSTEM before the single DELETE runs. A non-empty
        /// I_forAllowedQueue returns false and changes nothing.
        /// </summary>
        internal Boolean DB_DeleteUnchecked_ColumnUserGrp(String I_UnchkedUser,
                       String I_ColumnID = "", String I_forAllowedQueue = "")
        {
            string l_forSQL = string.Empty;
            IDbDataParameter[] param;
            string _queueId = string.Empty;
            RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;

            try
            {
                this.sql = new StringBuilder();
                StringBuilder oSQLQueryws = new StringBuilder();
                param = new IDbDataParameter[8];
                // Get the remote endpoint message property.
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                if (I_forAllowedQueue == string.Empty)
                {
                    this.sql.AppendLine("");
                    this.sql.AppendLine(" DELETE from " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Column_User_Group  ").Append(DB.DB_Com_Methods.WRLC());
                    // The DELETE's id list is built from the argument before the comma is added
                    // below, so that comma does not reach the SQL.
                    this.sql.AppendLine(" where CUG_ID IN(" + FormatIdList(I_UnchkedUser) + ") ");

                    // The added comma yields one extra empty part, which the empty test below
                    // skips. For example, "'3','8'" becomes "'3','8',", which splits into "'3'",
                    // "'8'" and "", and the two audit calls use 3 and 8.
                    I_UnchkedUser += ",";
                    for (int j = 0; j < I_UnchkedUser.Split(',').Length; j++)
                    {
                        _queueId = I_UnchkedUser.Split(',')[j].ToString().Replace("'", "");
                        if (!_queueId.Equals(""))
                        {
                            param[0] = new SqlParameter("@DBName", DB.PELRORIO_DBN.Instance().CommonDBName);
                            param[1] = new SqlParameter("@tableName", "Column_User_Group");
                            param[2] = new SqlParameter("@tableUniColumnName", "CUG_ID");
                            param[3] = new SqlParameter("@tableUniColumnValueChanged", _queueId);
                            param[4] = new SqlParameter("@IUD_Type", "D");
                            param[5] = new SqlParameter("@old_new_flag", "N");
                            // Deletions are audited as actionby SYSTEM, not as a named user.
                            param[6] = new SqlParameter("@actionby", "SYSTEM");
                            param[7] = new SqlParameter("@audit_ip", remoteEndpointMessageProperty.Address);
                            this.oConn.ExecuteStoredProc("USP_AuditWorkflowTables", param);
                            _queueId = string.Empty;
                        }
                    }
                }
                else
                {
                    return false;
                }

                // Returns whether the DELETE reported success. By this point the audit rows have
                // already been written.
                if (this.oConn.ExecuteSQL(this.sql.ToString()))
                    return true;
                else
                    return false;
            }
            catch (Exception exception)
            {                
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }
        }

        /// <summary>
        /// Inserts one Column_User_Group row for each input, pairing column Id with ColumnUserGrp
        /// and recording Login. Each insert that reports success is audited with its new CUG_ID.
        /// The transaction is committed and true is returned only when every insert reported
        /// success; otherwise false is returned without a commit.
        /// </summary>
        internal bool DB_Save_ColumnUserGroup(ColumnUsrGrpInput[] ColumnUsergrp, string Login)
        {
            int iRowCount = 0;
            IDbDataParameter[] param;
            StringBuilder oSQLQueryws;
            RemoteEndpointMessageProperty remoteEndpointMessageProperty = null;
            try
            {
                this.sql = new StringBuilder();
                oSQLQueryws = new StringBuilder();
                param = new IDbDataParameter[8];
                // Get the remote endpoint message property.
                remoteEndpointMessageProperty = (RemoteEndpointMessageProperty)OperationContext.Current.
                    IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                // One accessor serves the whole loop, so the commit or rollback below applies to
                // the same connection as the inserts.
                for (int index = 0; index <= ColumnUsergrp.Length - 1; index++)
                {
                    this.sql = new StringBuilder();
                    this.sql.AppendLine("  INSERT INTO " + DB.PELRORIO_DBN.Instance().CommonDBName + "..Column_User_Group  ").Append(DB.DB_Com_Methods.WRLC());
                    this.sql.AppendLine("     (CUG_Column_ID, ");
                    this.sql.AppendLine("      CUG_Group_ID,");
                    this.sql.AppendLine("      CUG_Created_At,");
                    this.sql.AppendLine("      CUG_Created_By) ");
                    this.sql.AppendLine("  VALUES(");
                    this.sql.AppendLine("      '" + Core_String.gFixSQLString(Convert.ToString(ColumnUsergrp[index].Id)) + "' ");
                    this.sql.AppendLine("      ,'" + Core_String.gFixSQLString(Convert.ToString(ColumnUsergrp[index].ColumnUserGrp)) + "'");
                    this.sql.AppendLine("      ,GETDATE()");
                    this.sql.AppendLine("      ,'" + Core_String.gFixSQLString(Login) + "') ");

                    if (this.oConn.ExecuteSQL(this.sql.ToString()))
                    {
                        oSQLQueryws.Clear();
                        oSQLQueryws.Append("SELECT TOP 1 CUG_ID FROM " + DB.PELRORIO_DBN.Instance().CommonDBName);
                        oSQLQueryws.Append("..Column_User_Group WITH (NOLOCK) WHERE CUG_Column_ID='");
                        // The new row's CUG_ID is found by its column and group pair. This assumes
                        // one row per pair, which DB_Check_DuplicateColumnUser can be used to
                        // ensure.
                        oSQLQueryws.Append(Core_String.gFixSQLString(Convert.ToString(ColumnUsergrp[index].Id)));
                        oSQLQueryws.Append("' AND CUG_Group_ID='");
                        oSQLQueryws.Append(Core_String.gFixSQLString(Convert.ToString(ColumnUsergrp[index].ColumnUserGrp)));
                        oSQLQueryws.Append("' ORDER BY CUG_Column_ID");

                        param[0] = new SqlParameter("@DBName", DB.PELRORIO_DBN.Instance().CommonDBName);
                        param[1] = new SqlParameter("@tableName", "Column_User_Group");
                        param[2] = new SqlParameter("@tableUniColumnName", "CUG_ID");
                        param[3] = new SqlParameter("@tableUniColumnValueChanged", this.oConn.ExecuteScalar(oSQLQueryws.ToString(), "").ToString());
                        param[4] = new SqlParameter("@IUD_Type", "I");
                        param[5] = new SqlParameter("@old_new_flag", "N");
                        param[6] = new SqlParameter("@actionby", Login);
                        param[7] = new SqlParameter("@audit_ip", remoteEndpointMessageProperty.Address);
                        this.oConn.ExecuteStoredProc("USP_AuditWorkflowTables", param);
                        iRowCount++;
                    }
                    else
                    {
                        // A failed insert rolls back, but the loop continues with the next inputs.
                        // Because iRowCount then falls short of the array length, the method
                        // returns false and does not commit.
                        this.oConn.RollBackTransaction(true);
                    }
                }

                // An empty input array gives 0 == 0, so the commit runs and true is returned with
                // nothing inserted.
                if (iRowCount == ColumnUsergrp.Length)
                {
                    this.oConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {               
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }
        }

        // To check while update or uncheck
        internal Boolean checkInsertUpdateMetadataRecord(int WBMId)
        {
            // Returns true when a live Workflow_Blotter_Metadata row with the given WBM_ID exists,
            // and false otherwise.
            try
            {
                this.sql = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@strID", WBMId);

                this.sql.Append("Select WBM_ID From ");
                this.sql.AppendLine(DB.PELRORIO_DBN.Instance().CommonDBName).Append("..Workflow_Blotter_Metadata ").Append(DB.DB_Com_Methods.WNLC());
                // WBMId is an int, so its text is only digits with an optional minus sign. The key
                // is written into the WHERE clause directly; the @strID parameter is passed along
                // but does not appear in the query text.
                this.sql.Append(" WHERE WBM_ID=" + WBMId + ";");
                if (this.oConn.GetDataTable(this.sql.ToString(), param).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {               
                throw;
            }
            finally
            {
                this.oConn = null;
                this.sql = null;
            }
        }

        /// <summary>
        /// Normalizes a comma-separated id list into plain integers joined by commas. Each part is
        /// trimmed of spaces and then of single quotes, empty parts are dropped, and each remaining
        /// part is parsed as a long in the invariant culture.
        /// </summary>
        private static string FormatIdList(string ids)
        {
            // Worked example: " '12', 007,,-3 " becomes "12,7,-3". A part that is not an integer
            // throws a FormatException, and one beyond the long range throws an OverflowException.
            // A null argument throws at Split, and an input of only commas or blanks returns an
            // empty string.
            return string.Join(",", ids.Split(',')
                .Select(id => id.Trim().Trim('\''))
                .Where(id => id.Length > 0)
                .Select(id => long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }
    }
}
