using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

using System.Data;
using System.ServiceModel;
using System.Text;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

namespace PelroRio.Services.RMWMService
{
    /// <summary>
    /// DB class to perform the data based operations for the RMWM Controller
    /// </summary>
    class RMWMetaDataDB
    {
        /// <summary>
        /// DB accessor
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Logger Variable
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Constructor to the RMWM Controller
        /// </summary>
        /// <param name="oLog"></param>
        public RMWMetaDataDB(Logger oLog)
        {
            // Only the logger is stored here. oConn stays null until a method needs it, so
            // constructing this object opens no database access. Each method then creates an
            // accessor on demand, bound to the database named by DBN.CommonDBName.
            oLogger = oLog;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlLiteral(object value)
        {
            // Converts the value to text and doubles every apostrophe, so the result can sit
            // between single quotes in T-SQL. For example, it's becomes it''s, which the server
            // reads back as it's. Convert.ToString on a null object yields an empty string, so a
            // null value becomes an empty quoted literal rather than NULL. Only the insert path of
            // DB_UpdateFieldGridData calls this, because there the values are written into the
            // statement text instead of being bound as parameters.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// DB_getTemplateName
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_getTemplateName()
        {
            StringBuilder oQuery = null;
            try
            {
                // Each method begins with WriteMethodBeginDebugSymbol and ends with
                // WriteMethodEndDebugSymbol inside its finally block. That keeps the begin and end
                // markers paired in the log even when the query throws.
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                // oConn is created lazily here and cleared again in the finally block below. Each
                // call to this method therefore builds a fresh accessor instead of reusing one
                // left over from a previous call.
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oQuery.AppendLine(" SELECT LTRIM(RTRIM(Template_Name)) AS [Template_Name] ");
                oQuery.AppendLine(" ,CONVERT(NVARCHAR, Template_id) AS [Id] ");
                // The table is qualified as database..table using the configured common database
                // name, so the query reaches Template_Master whatever the accessor's current
                // database is. The empty middle part of the two dots picks the user's default
                // schema.
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK) ");
                // UNION merges the real template rows with one synthetic row and also removes
                // duplicate name and id pairs. The synthetic SELECT has no FROM clause and takes
                // its column names from the first SELECT.
                oQuery.AppendLine(" UNION ");
                // The synthetic entry ' ALL' carries the Id '%%'. Its leading space puts it ahead
                // of names that start with a letter or digit under the ascending sort below. '%%'
                // is also the template id that DB_GetRFM, DB_GetRSM, DB_GetRAM, DB_GetRADT and the
                // other readers test for to drop their template filter, so picking this entry
                // lists rows of every template.
                oQuery.AppendLine(" SELECT ' ALL' ");
                oQuery.AppendLine(" ,'%%' AS [Id] ");
                // ORDER BY 1 sorts by the first column, the trimmed template name. In a UNION the
                // ORDER BY applies to the combined result, not just the second SELECT.
                oQuery.AppendLine(" ORDER BY 1 ASC ");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_getTemplateName");
                // The text contains nothing taken from callers, so it runs through GetDataTable
                // with no parameter array.
                return oConn.GetDataTable(oQuery.ToString());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getTemplateName' FUNCTION ");
                // Only the base exception's message travels to the service caller, wrapped in a
                // WCF FaultException. The original exception type and stack trace stay in this
                // process, apart from what the log line records.
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_getTemplateName");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                // Clearing oConn after every call means the next method starts from a new accessor
                // rather than one that has already run a statement.
                oConn = null;
            }
        }

        /// <summary>
        /// DB_getRMWMdata
        /// </summary>
        /// <param name="Template_Id"></param>
        /// <param name="layoutMode"></param>
        /// <param name="strFilter"></param>
        /// <param name="rowsPerPage"></param>
        /// <param name="pageNumber"></param>
        /// <param name="layoutCode"></param>
        /// <returns></returns>
        internal DataTable DB_getRMWMdata(string Template_Id, string layoutMode, string strFilter, string rowsPerPage, string pageNumber, string layoutCode)
        {
            try
            {
                // Six slots, filled in order below and sent as one array to the stored procedure
                // USP_GetRMWMetaData.
                IDbDataParameter[] oParam = new IDbDataParameter[6];
                oLogger.WriteMethodBeginDebugSymbol();                
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Setup parameters
                oParam[0] = new SqlParameter("@Template_Id ", Template_Id);
                // These parameters are SqlParameter objects built directly, not through
                // oConn.GetINParameter. SqlParameter therefore infers each type from the value
                // handed to it, and every value here is a string.
                oParam[1] = new SqlParameter("@layout ", layoutMode);
                oParam[2] = new SqlParameter("@pageNumber", pageNumber);
                oParam[3] = new SqlParameter("@rowsPerPage", rowsPerPage);
                // A null or empty filter name is replaced with myDEFAULT before binding, so this
                // method never sends an empty @filterName. For example, strFilter "" and strFilter
                // null both become "myDEFAULT". Any other value, including one made only of
                // spaces, passes through unchanged.
                if (String.IsNullOrEmpty(strFilter))
                    strFilter = "myDEFAULT";
                oParam[4] = new SqlParameter("@filterName", strFilter);
                oParam[5] = new SqlParameter("@layoutCode", layoutCode);
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable FROM SP : USP_GetRMWMetaData' inside FUNCTION: DB_getRMWMdata");
                // rowsPerPage and pageNumber are bound as strings exactly as received. This method
                // does no numeric or range check on them, and the result table is whatever the
                // procedure returns.
                return oConn.GetDataTableFromStProc("USP_GetRMWMetaData", oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getRMWMdata' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable FROM SP : USP_GetRMWMetaData' inside FUNCTION: DB_getRMWMdata");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        /// <summary>
        /// DB_getDesignLabelId_Xleft
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_getDesignLabelId_Xleft()
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Strips the text 'Label' from each RMW_Fields Data_Value and keeps the last two
                // characters. For a value Label0304 this gives 0304 and then 04. distinct
                // collapses repeated suffixes, so each two-character value appears once under the
                // column name XleftVal.
                oQuery.AppendLine(" SELECT distinct(RIGHT(Replace(Data_Value,'Label',''),2)) as XleftVal  ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ");
                // Only Common_Data rows of type RMW_Fields are read. DB_getDesignLabelId_Yright
                // applies the same filter, so both lists come from the same set of rows.
                oQuery.AppendLine(" WHERE Data_Type = 'RMW_Fields'");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_getDesignLabelId_Xleft");
                return oConn.GetDataTable(oQuery.ToString());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getDesignLabelId_Xleft' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_getDesignLabelId_Xleft");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }

        /// <summary>
        /// DB_getDesignLabelId_Yright
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_getDesignLabelId_Yright()
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Same stripping as the Xleft query, but it keeps the first two characters instead
                // of the last, so Label0304 becomes 0304 and then 03, returned as YrightVal. A
                // value shorter than two characters after stripping comes back whole, because LEFT
                // returns the entire string when it is shorter than the count.
                oQuery.AppendLine(" SELECT distinct(left(Replace(Data_Value,'Label',''),2)) as YrightVal ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ");
                oQuery.AppendLine(" WHERE Data_Type = 'RMW_Fields'");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_getDesignLabelId_Yright");
                return oConn.GetDataTable(oQuery.ToString());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getDesignLabelId_Yright' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_getDesignLabelId_Yright");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }
        /// <summary>
        /// DB_Save_RMWMetadata
        /// </summary>
        /// <param name="I_AppMode"></param>
        /// <param name="I_udt"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        internal bool DB_Save_RMWMetadata(string I_AppMode, DC_DB_Save_RMWMetadata[] I_udt, string userID)
        {
            StringBuilder oQuery = null;
            // bResult is overwritten for every item that is processed, so the returned value
            // reflects only the last item in I_udt, not the batch as a whole. Earlier items have
            // already had their own commit or rollback issued by the time later items run.
            bool bResult = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Both arrays are allocated once and reused for every item. Each branch overwrites
                // every slot it uses before executing, so no value from a previous item is sent
                // again. The update array has one extra slot for @RFMD_Field_Id, the row key in
                // the WHERE clause.
                IDbDataParameter[] oParamInsert = new IDbDataParameter[30];
                IDbDataParameter[] oParamUpdate = new IDbDataParameter[31];
                // A single transaction is opened before the loop. Commit and rollback are then
                // issued per item, straight after each statement runs, rather than once after the
                // whole array.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // A null array skips the loop entirely and reaches the else branch at the end.
                // That branch commits the transaction opened above and reports false.
                if (null != I_udt)
                {
                    foreach (DC_DB_Save_RMWMetadata objSource in I_udt)
                    {
                        // The builder is renewed for each item and also cleared at the start of
                        // each branch, so text from the previous item never leaks into the next
                        // statement.
                        oQuery = new StringBuilder();
                        // I_AppMode is compared case-sensitively. Only exactly "I" inserts and
                        // exactly "U" updates. Any other value, such as "i", runs no statement for
                        // the item and leaves bResult at whatever the previous item set.
                        if (I_AppMode == "I")
                        {
                            // An insert goes ahead only when no row already has the same template
                            // id, display name and layout code, each trimmed by the check.
                            // CheckDuplicate_RMWMetaData does not clear oConn, so the accessor
                            // holding this method's transaction survives the check and is still
                            // there for the INSERT.
                            if (!CheckDuplicate_RMWMetaData(objSource.RFMD_TemplateId, objSource.RFMD_Field_Display_Name, objSource.RFMD_layout_code))
                            {

                                oQuery.Clear();
                                // ROWLOCK asks SQL Server to take row-level locks for the insert.
                                // The 31 columns listed below receive 30 bound values plus
                                // getDate(). RFMD_UpdatedAt is therefore stamped from the database
                                // server's clock, not from the client.
                                oQuery.AppendLine("Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata WITH (ROWLOCK) ( ");
                                oQuery.AppendLine(" RFMD_TemplateId,");
                                oQuery.AppendLine(" RFMD_UserGroup,");
                                oQuery.AppendLine(" RFMD_DesignLabelID,");
                                oQuery.AppendLine(" RFMD_Field_Display_Name,");
                                oQuery.AppendLine(" RFMD_Field_Visible_YN,");
                                oQuery.AppendLine(" RFMD_ForeColor,");
                                oQuery.AppendLine(" RFMD_BackColor,");
                                oQuery.AppendLine(" RFMD_FontWeight,");
                                oQuery.AppendLine(" RFMD_FontSize,");
                                oQuery.AppendLine(" RFMD_FontName,");
                                oQuery.AppendLine(" RFMD_TargetField,");
                                oQuery.AppendLine(" RFMD_Field_Type,");
                                oQuery.AppendLine(" RFMD_Field_DataType,");
                                oQuery.AppendLine(" RFMD_Sourcing_Link,");
                                oQuery.AppendLine(" RFMD_CSS_Style,");
                                oQuery.AppendLine(" RFMD_RoundBracketForLabel_YN,");
                                oQuery.AppendLine(" RFMD_Image_Path,");
                                oQuery.AppendLine(" RFMD_Image_Extension,");
                                oQuery.AppendLine(" RFMD_Image_Data_Field,");
                                oQuery.AppendLine(" RFMD_UpdatedAt ,RFMD_UpdatedBy, ");
                                oQuery.AppendLine(" RFMD_BoldNumberBeforeDecimal_YN ,RFMD_TextAfterData,RFMD_VideoSource,RFMD_Clickable_YN,RFMD_TargetField_Clickable,RFMD_Layout, ");
                                oQuery.AppendLine(" RFMD_NumberFormat, ");
                                oQuery.AppendLine(" RFMD_layout_code, ");
                                oQuery.AppendLine(" RFMD_MergeCellYN, ");
                                oQuery.AppendLine(" RFMD_Remarks )");
                                oQuery.AppendLine(" Values");
                                oQuery.AppendLine(" (");
                                // The VALUES list must stay in the same order as the column list
                                // above. getDate() fills the RFMD_UpdatedAt position, between
                                // @RFMD_Image_Data_Field and @RFMD_UpdatedBy. Adding a column
                                // means adding an entry at the matching position in both lists and
                                // a new slot in oParamInsert.
                                oQuery.AppendLine(" @RFMD_TemplateId ," +
                                                     "@RFMD_UserGroup," +
                                                     "@RFMD_DesignLabelID," +
                                                     "@RFMD_Field_Display_Name," +
                                                     "@RFMD_Field_Visible_YN," +
                                                     "@RFMD_ForeColor," +
                                                     "@RFMD_BackColor," +
                                                     "@RFMD_FontWeight," +
                                                     "@RFMD_FontSize," +
                                                     "@RFMD_FontName," +
                                                     "@RFMD_TargetField," +
                                                     "@RFMD_Field_Type," +
                                                     "@RFMD_Field_DataType," +
                                                     "@RFMD_Sourcing_Link," +
                                                     "@RFMD_CSS_Style," +
                                                     "@RFMD_RoundBracketForLabel_YN," +
                                                     "@RFMD_Image_Path," +
                                                     "@RFMD_Image_Extension, " +
                                                     "@RFMD_Image_Data_Field,getDate() ," +
                                                     "@RFMD_UpdatedBy," +
                                                     "@RFMD_BoldNumberBeforeDecimal_YN," +
                                                     "@RFMD_TextAfterData," +
                                                     "@RFMD_VideoSource," +
                                                     "@RFMD_Clickable_YN," +
                                                     "@RFMD_TargetField_Clickable," +
                                                     "@RFMD_Layout," +
                                                     "@RFMD_NumberFormat, " +
                                                     "@RFMD_layout_code, " +
                                                     "@RFMD_MergeCellYN, " +
                                                     "@RFMD_Remarks ");

                                oQuery.AppendLine("  ) ");

                                // The slots are not filled in VALUES order: @RFMD_UpdatedBy is
                                // slot 21 while @RFMD_Remarks is slot 26. This still works because
                                // the statement refers to each value by its @ name. Every value is
                                // typed DbType.String, and SQL Server converts it when the column
                                // type differs.
                                oParamInsert[0] = oConn.GetINParameter("@RFMD_TemplateId", objSource.RFMD_TemplateId, DbType.String);
                                oParamInsert[1] = oConn.GetINParameter("@RFMD_UserGroup", objSource.RFMD_UserGroup, DbType.String);
                                oParamInsert[2] = oConn.GetINParameter("@RFMD_DesignLabelID", objSource.RFMD_DesignLabelID, DbType.String);
                                oParamInsert[3] = oConn.GetINParameter("@RFMD_Field_Display_Name", objSource.RFMD_Field_Display_Name, DbType.String);
                                oParamInsert[4] = oConn.GetINParameter("@RFMD_Field_Visible_YN", objSource.RFMD_Field_Visible_YN, DbType.String);
                                oParamInsert[5] = oConn.GetINParameter("@RFMD_ForeColor", objSource.RFMD_ForeColor, DbType.String);
                                oParamInsert[6] = oConn.GetINParameter("@RFMD_BackColor", objSource.RFMD_BackColor, DbType.String);
                                oParamInsert[7] = oConn.GetINParameter("@RFMD_FontWeight", objSource.RFMD_FontWeight, DbType.String);
                                oParamInsert[8] = oConn.GetINParameter("@RFMD_FontSize", objSource.RFMD_FontSize, DbType.String);
                                oParamInsert[9] = oConn.GetINParameter("@RFMD_FontName", objSource.RFMD_FontName, DbType.String);
                                oParamInsert[10] = oConn.GetINParameter("@RFMD_TargetField", objSource.RFMD_TargetField, DbType.String);
                                oParamInsert[11] = oConn.GetINParameter("@RFMD_Field_Type", objSource.RFMD_Field_Type, DbType.String);
                                oParamInsert[12] = oConn.GetINParameter("@RFMD_Field_DataType", objSource.RFMD_Field_DataType, DbType.String);
                                oParamInsert[13] = oConn.GetINParameter("@RFMD_Sourcing_Link", objSource.RFMD_Sourcing_Link, DbType.String);
                                oParamInsert[14] = oConn.GetINParameter("@RFMD_CSS_Style", objSource.RFMD_CSS_Style, DbType.String);
                                oParamInsert[15] = oConn.GetINParameter("@RFMD_RoundBracketForLabel_YN", objSource.RFMD_RoundBracketForLabel_YN, DbType.String);
                                oParamInsert[16] = oConn.GetINParameter("@RFMD_Image_Path", objSource.RFMD_Image_Path, DbType.String);
                                oParamInsert[17] = oConn.GetINParameter("@RFMD_Image_Extension", objSource.RFMD_Image_Extension, DbType.String);
                                oParamInsert[18] = oConn.GetINParameter("@RFMD_Image_Data_Field", objSource.RFMD_Image_Data_Field, DbType.String);
                                oParamInsert[19] = oConn.GetINParameter("@RFMD_BoldNumberBeforeDecimal_YN", objSource.RFMD_BoldNumberBeforeDecimal_YN, DbType.String);
                                oParamInsert[20] = oConn.GetINParameter("@RFMD_TextAfterData", objSource.RFMD_TextAfterData, DbType.String);
                                // The updater comes from the userID argument, not from the item.
                                // Every row saved in one call therefore records the same user in
                                // RFMD_UpdatedBy.
                                oParamInsert[21] = oConn.GetINParameter("@RFMD_UpdatedBy", userID, DbType.String);
                                oParamInsert[22] = oConn.GetINParameter("@RFMD_VideoSource", objSource.RFMD_VideoSource, DbType.String);
                                oParamInsert[23] = oConn.GetINParameter("@RFMD_Clickable_YN", objSource.RFMD_Clickable_YN, DbType.String);
                                oParamInsert[24] = oConn.GetINParameter("@RFMD_TargetField_Clickable", objSource.RFMD_TargetField_Clickable, DbType.String);
                                oParamInsert[25] = oConn.GetINParameter("@RFMD_Layout", objSource.RFMD_Layout, DbType.String);
                                oParamInsert[26] = oConn.GetINParameter("@RFMD_Remarks", objSource.RFMD_Remarks, DbType.String);
                                oParamInsert[27] = oConn.GetINParameter("@RFMD_NumberFormat", objSource.RFMD_NumberFormat, DbType.String);
                                oParamInsert[28] = oConn.GetINParameter("@RFMD_layout_code", objSource.RFMD_layout_code, DbType.String);
                                oParamInsert[29] = oConn.GetINParameter("@RFMD_MergeCellYN", objSource.RFMD_MergeCellYN, DbType.String);

                                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_Save_RMWMetadata");
                                // ExecuteSQL's bool decides the item's outcome. true commits and
                                // marks the item saved; false rolls back and marks it failed.
                                if (oConn.ExecuteSQL(oQuery.ToString(), oParamInsert))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                    bResult = true;
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    bResult = false;
                                }
                            }
                            else
                            {
                                // A duplicate in insert mode is reported as false without sending
                                // any statement. No commit or rollback is issued for that item.
                                bResult = false;
                            }
                        }
                        else if (I_AppMode == "U")
                        {
                            // In update mode the duplicate check chooses between two UPDATE texts.
                            // If a row already has this template, display name and layout code,
                            // the first text leaves RFMD_Field_Display_Name and RFMD_layout_code
                            // as stored. Otherwise the second text also writes those two columns.
                            // Both texts locate the row by RFMD_Field_Id alone.
                            if (CheckDuplicate_RMWMetaData(objSource.RFMD_TemplateId, objSource.RFMD_Field_Display_Name, objSource.RFMD_layout_code))
                            {
                                oQuery.Clear();
                                // This SET list omits the display name and layout code, so those
                                // columns keep their stored values. Their parameters are still
                                // bound below, because the same 31-slot layout serves both update
                                // texts.
                                oQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata WITH (ROWLOCK) SET ");
                                oQuery.AppendLine(" RFMD_TemplateId = @RFMD_TemplateId , ");
                                oQuery.AppendLine(" RFMD_UserGroup = @RFMD_UserGroup , ");
                                oQuery.AppendLine(" RFMD_DesignLabelID = @RFMD_DesignLabelID , ");
                                oQuery.AppendLine(" RFMD_Field_Visible_YN = @RFMD_Field_Visible_YN , ");
                                oQuery.AppendLine(" RFMD_ForeColor = @RFMD_ForeColor , ");
                                oQuery.AppendLine(" RFMD_BackColor = @RFMD_BackColor , ");
                                oQuery.AppendLine(" RFMD_FontWeight = @RFMD_FontWeight , ");
                                oQuery.AppendLine(" RFMD_FontSize = @RFMD_FontSize , ");
                                oQuery.AppendLine(" RFMD_FontName = @RFMD_FontName , ");
                                oQuery.AppendLine(" RFMD_TargetField = @RFMD_TargetField, ");
                                oQuery.AppendLine(" RFMD_Field_Type = @RFMD_Field_Type, ");
                                oQuery.AppendLine(" RFMD_Field_DataType = @RFMD_Field_DataType, ");
                                oQuery.AppendLine(" RFMD_Sourcing_Link = @RFMD_Sourcing_Link, ");
                                oQuery.AppendLine(" RFMD_CSS_Style = @RFMD_CSS_Style, ");
                                oQuery.AppendLine(" RFMD_RoundBracketForLabel_YN = @RFMD_RoundBracketForLabel_YN, ");
                                oQuery.AppendLine(" RFMD_Image_Path = @RFMD_Image_Path, ");
                                oQuery.AppendLine(" RFMD_Image_Extension = @RFMD_Image_Extension, ");
                                oQuery.AppendLine(" RFMD_Image_Data_Field = @RFMD_Image_Data_Field, ");
                                oQuery.AppendLine(" RFMD_BoldNumberBeforeDecimal_YN = @RFMD_BoldNumberBeforeDecimal_YN, ");
                                oQuery.AppendLine(" RFMD_TextAfterData = @RFMD_TextAfterData, ");
                                oQuery.AppendLine(" RFMD_Remarks = @RFMD_Remarks, ");
                                oQuery.AppendLine(" RFMD_UpdatedAt = GETDATE() , ");
                                oQuery.AppendLine(" RFMD_UpdatedBy = @RFMD_UpdatedBy,  ");
                                oQuery.AppendLine(" RFMD_VideoSource = @RFMD_VideoSource,");
                                oQuery.AppendLine(" RFMD_Clickable_YN = @RFMD_Clickable_YN,");
                                oQuery.AppendLine(" RFMD_TargetField_Clickable = @RFMD_TargetField_Clickable, ");
                                oQuery.AppendLine(" RFMD_Layout = @RFMD_Layout, ");
                                oQuery.AppendLine(" RFMD_MergeCellYN = @RFMD_MergeCellYN, ");
                                oQuery.AppendLine(" RFMD_NumberFormat = @RFMD_NumberFormat ");
                                // The row is found only by RFMD_Field_Id, so the item must carry
                                // the id of an existing row. An id that matches nothing updates
                                // zero rows, and the outcome then rests on what ExecuteSQL reports
                                // for that case.
                                oQuery.AppendLine(" WHERE RFMD_Field_Id = @RFMD_Field_Id ");

                                oParamUpdate[0] = oConn.GetINParameter("@RFMD_TemplateId", objSource.RFMD_TemplateId, DbType.String);
                                oParamUpdate[1] = oConn.GetINParameter("@RFMD_UserGroup", objSource.RFMD_UserGroup, DbType.String);
                                oParamUpdate[2] = oConn.GetINParameter("@RFMD_DesignLabelID", objSource.RFMD_DesignLabelID, DbType.String);
                                oParamUpdate[3] = oConn.GetINParameter("@RFMD_Field_Display_Name", objSource.RFMD_Field_Display_Name, DbType.String);
                                oParamUpdate[4] = oConn.GetINParameter("@RFMD_Field_Visible_YN", objSource.RFMD_Field_Visible_YN, DbType.String);
                                oParamUpdate[5] = oConn.GetINParameter("@RFMD_ForeColor", objSource.RFMD_ForeColor, DbType.String);
                                oParamUpdate[6] = oConn.GetINParameter("@RFMD_BackColor", objSource.RFMD_BackColor, DbType.String);
                                oParamUpdate[7] = oConn.GetINParameter("@RFMD_FontWeight", objSource.RFMD_FontWeight, DbType.String);
                                oParamUpdate[8] = oConn.GetINParameter("@RFMD_FontSize", objSource.RFMD_FontSize, DbType.String);
                                oParamUpdate[9] = oConn.GetINParameter("@RFMD_FontName", objSource.RFMD_FontName, DbType.String);
                                oParamUpdate[10] = oConn.GetINParameter("@RFMD_TargetField", objSource.RFMD_TargetField, DbType.String);
                                // Slot 11 carries the key used in the WHERE clause; the other
                                // thirty slots hold SET values.
                                oParamUpdate[11] = oConn.GetINParameter("@RFMD_Field_Id", objSource.RFMD_Field_Id, DbType.String);
                                oParamUpdate[12] = oConn.GetINParameter("@RFMD_Field_Type", objSource.RFMD_Field_Type, DbType.String);
                                oParamUpdate[13] = oConn.GetINParameter("@RFMD_Field_DataType", objSource.RFMD_Field_DataType, DbType.String);
                                oParamUpdate[14] = oConn.GetINParameter("@RFMD_Sourcing_Link", objSource.RFMD_Sourcing_Link, DbType.String);
                                oParamUpdate[15] = oConn.GetINParameter("@RFMD_CSS_Style", objSource.RFMD_CSS_Style, DbType.String);
                                oParamUpdate[16] = oConn.GetINParameter("@RFMD_RoundBracketForLabel_YN", objSource.RFMD_RoundBracketForLabel_YN, DbType.String);
                                oParamUpdate[17] = oConn.GetINParameter("@RFMD_Image_Path", objSource.RFMD_Image_Path, DbType.String);
                                oParamUpdate[18] = oConn.GetINParameter("@RFMD_Image_Extension", objSource.RFMD_Image_Extension, DbType.String);
                                oParamUpdate[19] = oConn.GetINParameter("@RFMD_Image_Data_Field", objSource.RFMD_Image_Data_Field, DbType.String);

                                oParamUpdate[20] = oConn.GetINParameter("@RFMD_BoldNumberBeforeDecimal_YN", objSource.RFMD_BoldNumberBeforeDecimal_YN, DbType.String);
                                oParamUpdate[21] = oConn.GetINParameter("@RFMD_TextAfterData", objSource.RFMD_TextAfterData, DbType.String);
                                oParamUpdate[22] = oConn.GetINParameter("@RFMD_UpdatedBy", userID, DbType.String);
                                oParamUpdate[23] = oConn.GetINParameter("@RFMD_VideoSource", objSource.RFMD_VideoSource, DbType.String);

                                oParamUpdate[24] = oConn.GetINParameter("@RFMD_Clickable_YN", objSource.RFMD_Clickable_YN, DbType.String);
                                oParamUpdate[25] = oConn.GetINParameter("@RFMD_TargetField_Clickable", objSource.RFMD_TargetField_Clickable, DbType.String);
                                oParamUpdate[26] = oConn.GetINParameter("@RFMD_Layout", objSource.RFMD_Layout, DbType.String);
                                oParamUpdate[27] = oConn.GetINParameter("@RFMD_Remarks", objSource.RFMD_Remarks, DbType.String);
                                oParamUpdate[28] = oConn.GetINParameter("@RFMD_NumberFormat", objSource.RFMD_NumberFormat, DbType.String);
                                oParamUpdate[29] = oConn.GetINParameter("@RFMD_MergeCellYN", objSource.RFMD_MergeCellYN, DbType.String);
                                oParamUpdate[30] = oConn.GetINParameter("@RFMD_layout_code", objSource.RFMD_layout_code, DbType.String);

                                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_Save_RMWMetadata");
                                if (oConn.ExecuteSQL(oQuery.ToString(), oParamUpdate))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                    bResult = true;
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    bResult = false;
                                }

                            }
                            else
                            {
                                // Reached when no row matches the trimmed template, display name
                                // and layout code. This text additionally writes
                                // RFMD_Field_Display_Name and RFMD_layout_code, still keyed by
                                // RFMD_Field_Id.
                                oQuery.Clear();
                                oQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata WITH (ROWLOCK) SET ");
                                oQuery.AppendLine(" RFMD_TemplateId = @RFMD_TemplateId , ");
                                oQuery.AppendLine(" RFMD_UserGroup = @RFMD_UserGroup , ");
                                oQuery.AppendLine(" RFMD_DesignLabelID = @RFMD_DesignLabelID , ");
                                oQuery.AppendLine(" RFMD_Field_Display_Name = @RFMD_Field_Display_Name , ");
                                oQuery.AppendLine(" RFMD_Field_Visible_YN = @RFMD_Field_Visible_YN , ");
                                oQuery.AppendLine(" RFMD_ForeColor = @RFMD_ForeColor , ");
                                oQuery.AppendLine(" RFMD_BackColor = @RFMD_BackColor , ");
                                oQuery.AppendLine(" RFMD_FontWeight = @RFMD_FontWeight , ");
                                oQuery.AppendLine(" RFMD_FontSize = @RFMD_FontSize , ");
                                oQuery.AppendLine(" RFMD_FontName = @RFMD_FontName , ");
                                oQuery.AppendLine(" RFMD_TargetField = @RFMD_TargetField, ");
                                oQuery.AppendLine(" RFMD_Field_Type = @RFMD_Field_Type, ");
                                oQuery.AppendLine(" RFMD_Field_DataType = @RFMD_Field_DataType, ");
                                oQuery.AppendLine(" RFMD_Sourcing_Link = @RFMD_Sourcing_Link, ");
                                oQuery.AppendLine(" RFMD_CSS_Style = @RFMD_CSS_Style, ");
                                oQuery.AppendLine(" RFMD_RoundBracketForLabel_YN = @RFMD_RoundBracketForLabel_YN, ");
                                oQuery.AppendLine(" RFMD_Image_Path = @RFMD_Image_Path, ");
                                oQuery.AppendLine(" RFMD_Image_Extension = @RFMD_Image_Extension, ");
                                oQuery.AppendLine(" RFMD_Image_Data_Field = @RFMD_Image_Data_Field, ");
                                oQuery.AppendLine(" RFMD_BoldNumberBeforeDecimal_YN = @RFMD_BoldNumberBeforeDecimal_YN, ");
                                oQuery.AppendLine(" RFMD_TextAfterData = @RFMD_TextAfterData, ");
                                oQuery.AppendLine(" RFMD_Remarks = @RFMD_Remarks, ");
                                oQuery.AppendLine(" RFMD_UpdatedAt = GETDATE() , ");
                                oQuery.AppendLine(" RFMD_UpdatedBy = @RFMD_UpdatedBy,  ");
                                oQuery.AppendLine(" RFMD_VideoSource = @RFMD_VideoSource,");
                                oQuery.AppendLine(" RFMD_Clickable_YN = @RFMD_Clickable_YN,");
                                oQuery.AppendLine(" RFMD_TargetField_Clickable = @RFMD_TargetField_Clickable, ");
                                oQuery.AppendLine(" RFMD_Layout = @RFMD_Layout, ");
                                oQuery.AppendLine(" RFMD_NumberFormat = @RFMD_NumberFormat, ");
                                oQuery.AppendLine(" RFMD_MergeCellYN = @RFMD_MergeCellYN, ");
                                oQuery.AppendLine(" RFMD_layout_code = @RFMD_layout_code ");
                                oQuery.AppendLine(" WHERE RFMD_Field_Id = @RFMD_Field_Id ");

                                // Same values as the other update branch, except that slots 29 and
                                // 30 swap @RFMD_layout_code and @RFMD_MergeCellYN. Since each
                                // value is referred to by name, the slot order does not change
                                // what is written.
                                oParamUpdate[0] = oConn.GetINParameter("@RFMD_TemplateId", objSource.RFMD_TemplateId, DbType.String);
                                oParamUpdate[1] = oConn.GetINParameter("@RFMD_UserGroup", objSource.RFMD_UserGroup, DbType.String);
                                oParamUpdate[2] = oConn.GetINParameter("@RFMD_DesignLabelID", objSource.RFMD_DesignLabelID, DbType.String);
                                oParamUpdate[3] = oConn.GetINParameter("@RFMD_Field_Display_Name", objSource.RFMD_Field_Display_Name, DbType.String);
                                oParamUpdate[4] = oConn.GetINParameter("@RFMD_Field_Visible_YN", objSource.RFMD_Field_Visible_YN, DbType.String);
                                oParamUpdate[5] = oConn.GetINParameter("@RFMD_ForeColor", objSource.RFMD_ForeColor, DbType.String);
                                oParamUpdate[6] = oConn.GetINParameter("@RFMD_BackColor", objSource.RFMD_BackColor, DbType.String);
                                oParamUpdate[7] = oConn.GetINParameter("@RFMD_FontWeight", objSource.RFMD_FontWeight, DbType.String);
                                oParamUpdate[8] = oConn.GetINParameter("@RFMD_FontSize", objSource.RFMD_FontSize, DbType.String);
                                oParamUpdate[9] = oConn.GetINParameter("@RFMD_FontName", objSource.RFMD_FontName, DbType.String);
                                oParamUpdate[10] = oConn.GetINParameter("@RFMD_TargetField", objSource.RFMD_TargetField, DbType.String);
                                oParamUpdate[11] = oConn.GetINParameter("@RFMD_Field_Id", objSource.RFMD_Field_Id, DbType.String);
                                oParamUpdate[12] = oConn.GetINParameter("@RFMD_Field_Type", objSource.RFMD_Field_Type, DbType.String);
                                oParamUpdate[13] = oConn.GetINParameter("@RFMD_Field_DataType", objSource.RFMD_Field_DataType, DbType.String);
                                oParamUpdate[14] = oConn.GetINParameter("@RFMD_Sourcing_Link", objSource.RFMD_Sourcing_Link, DbType.String);
                                oParamUpdate[15] = oConn.GetINParameter("@RFMD_CSS_Style", objSource.RFMD_CSS_Style, DbType.String);
                                oParamUpdate[16] = oConn.GetINParameter("@RFMD_RoundBracketForLabel_YN", objSource.RFMD_RoundBracketForLabel_YN, DbType.String);
                                oParamUpdate[17] = oConn.GetINParameter("@RFMD_Image_Path", objSource.RFMD_Image_Path, DbType.String);
                                oParamUpdate[18] = oConn.GetINParameter("@RFMD_Image_Extension", objSource.RFMD_Image_Extension, DbType.String);
                                oParamUpdate[19] = oConn.GetINParameter("@RFMD_Image_Data_Field", objSource.RFMD_Image_Data_Field, DbType.String);
                                oParamUpdate[20] = oConn.GetINParameter("@RFMD_BoldNumberBeforeDecimal_YN", objSource.RFMD_BoldNumberBeforeDecimal_YN, DbType.String);
                                oParamUpdate[21] = oConn.GetINParameter("@RFMD_TextAfterData", objSource.RFMD_TextAfterData, DbType.String);
                                oParamUpdate[22] = oConn.GetINParameter("@RFMD_UpdatedBy", userID, DbType.String);
                                oParamUpdate[23] = oConn.GetINParameter("@RFMD_VideoSource", objSource.RFMD_VideoSource, DbType.String);
                                oParamUpdate[24] = oConn.GetINParameter("@RFMD_Clickable_YN", objSource.RFMD_Clickable_YN, DbType.String);
                                oParamUpdate[25] = oConn.GetINParameter("@RFMD_TargetField_Clickable", objSource.RFMD_TargetField_Clickable, DbType.String);
                                oParamUpdate[26] = oConn.GetINParameter("@RFMD_Layout", objSource.RFMD_Layout, DbType.String);
                                oParamUpdate[27] = oConn.GetINParameter("@RFMD_Remarks", objSource.RFMD_Remarks, DbType.String);
                                oParamUpdate[28] = oConn.GetINParameter("@RFMD_NumberFormat", objSource.RFMD_NumberFormat, DbType.String);
                                oParamUpdate[29] = oConn.GetINParameter("@RFMD_layout_code", objSource.RFMD_layout_code, DbType.String);
                                oParamUpdate[30] = oConn.GetINParameter("@RFMD_MergeCellYN", objSource.RFMD_MergeCellYN, DbType.String);

                                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_Save_RMWMetadata");
                                if (oConn.ExecuteSQL(oQuery.ToString(), oParamUpdate))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                    bResult = true;
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    bResult = false;
                                }
                            }

                        }
                    }
                }
                else
                {
                    // A null array commits the transaction opened above, so it is not left open.
                    // The method reports false because nothing was saved.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    bResult = false;
                }
            }
            catch (Exception oEx)
            {
                // Any exception rolls back whatever is still open on the accessor and is then
                // wrapped whole in PelroRioServiceException. Most other methods here wrap only the
                // base message in a FaultException.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_Save_RMWMetadata' FUNCTION ");
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_Save_RMWMetadata");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                oQuery = null;
            }
            // The return sits after the finally block, so it is reached only on the non-throwing
            // path, and it hands back the last processed item's result.
            return bResult;
        }
        /// <summary>
        /// CheckDuplicate_RMWMetaData
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="sDisplayName"></param>
        /// <param name="RFMD_layout_code"></param>
        /// <returns></returns>
        internal bool CheckDuplicate_RMWMetaData(string templateId, string sDisplayName, string RFMD_layout_code)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                DataTable oDt = new DataTable();
                // TOP 1 is enough because only existence matters. DB_Com_Methods.WNLC()
                // contributes the text placed between the table name and WHERE. The three
                // conditions compare template id, display name and layout code for equality.
                oQuery.AppendLine(" SELECT TOP 1 RFMD_Field_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_MetaData  " + DB_Com_Methods.WNLC() + " WHERE RFMD_TemplateId=@templateId AND RFMD_Field_Display_Name = @DisplayName AND Rfmd_layout_code = @RFMD_layout_code");
                // All three inputs are trimmed before binding, so leading or trailing spaces do
                // not defeat the match. A null input throws NullReferenceException at Trim, which
                // the catch block logs and rethrows.
                oParameters.Add(oConn.GetINParameter("@templateId", templateId.Trim(), DbType.String));
                oParameters.Add(oConn.GetINParameter("@DisplayName", sDisplayName.Trim(), DbType.String));
                oParameters.Add(oConn.GetINParameter("@Rfmd_layout_code", RFMD_layout_code.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: CheckDuplicate_RMWMetaData");
                oDt = oConn.GetDataTable(oQuery.ToString(), oParameters.ToArray());
                // true means at least one row with this combination exists; an empty result means
                // the combination is free.
                if (oDt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'CheckDuplicate_RMWMetaData' FUNCTION ");
                // throw oEx rethrows the same exception object, and in C# this resets its stack
                // trace to this line.
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: CheckDuplicate_RMWMetaData");
                // This finally block leaves oConn set, unlike the read and save methods. When
                // DB_Save_RMWMetadata calls this check, its accessor and the transaction on it
                // therefore remain in the field for the statement that follows.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// DB_DeleteRecord
        /// </summary>
        /// <param name="FieldId"></param>
        /// <returns></returns>
        internal bool DB_DeleteRecord(string FieldId)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            bool bResult = false;
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The delete runs inside its own transaction. It is committed when ExecuteSQL
                // reports success and rolled back otherwise. The catch block issues a rollback too
                // if anything throws.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                oQuery.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata  with (rowlock) ");
                // Only the row whose RFMD_Field_Id equals FieldId is removed. The id is bound as a
                // string parameter, and an id that matches no row deletes nothing.
                oQuery.AppendLine(" where RFMD_Field_Id = @RFMD_Field_Id ");
                oParam[0] = oConn.GetINParameter("@RFMD_Field_Id", FieldId, DbType.String);
                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_DeleteRecord");
                if (oConn.ExecuteSQL(oQuery.ToString(), oParam))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    bResult = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    bResult = false;
                }
                // bResult carries ExecuteSQL's outcome back to the caller. false means the
                // statement reported failure and was rolled back.
                return bResult;
            }
            catch (Exception oEx)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_DeleteRecord' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_DeleteRecord");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery.Clear();
                oConn = null;
            }
        }

        /// <summary>
        /// DB_RetrieveStoredProcSchema
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="CommonDataName"></param>
        /// <returns></returns>
        internal DataTable DB_RetrieveStoredProcSchema(string storedProcName, string CommonDataName)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // A transaction brackets both the configuration read and the procedure call. It is
                // committed only after the column names are collected, and rolled back in the
                // catch block on any exception.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // oParameters holds the single lookup parameter for Common_Data. oParam holds the
                // forty values passed to the target procedure.
                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                IDbDataParameter[] oParam = new IDbDataParameter[40];
                oQuery = new StringBuilder();
                // Reads Misc1 of the Common_Data row whose Data_Type equals CommonDataName. That
                // one text field holds every argument for the target procedure, separated by
                // semicolons.
                oQuery.AppendLine("select Misc1 from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (ROWLOCK) where Data_Type = @CommonDataName ");
                oParameters[0] = oConn.GetINParameter("@CommonDataName", CommonDataName, DbType.String);
                // ExecuteStringScalar returns the single value of the query, with String.Empty
                // given as the default, and Split(';') turns it into positional pieces. At least
                // 40 pieces are needed. A value such as a;b;c has only 3, so reading
                // completeParam[3] throws IndexOutOfRangeException, which is rolled back and
                // rethrown. An empty piece between two semicolons becomes an empty string, not
                // null.
                String[] completeParam = oConn.ExecuteStringScalar(oQuery.ToString(), oParameters, String.Empty).Split(';');
                // Positions are fixed: piece 0 becomes @DefinitionDBName, piece 1 @CommonDBName,
                // and so on up to piece 39 @ErrorNumber. The Misc1 text must list values in
                // exactly this order. Pieces beyond index 39 are read by nothing.
                oParam[0] = oConn.GetINParameter("@DefinitionDBName", completeParam[0], DbType.String);
                oParam[1] = oConn.GetINParameter("@CommonDBName", completeParam[1], DbType.String);
                oParam[2] = oConn.GetINParameter("@DCDDBName", completeParam[2], DbType.String);
                oParam[3] = oConn.GetINParameter("@CustomerDBName", completeParam[3], DbType.String);
                oParam[4] = oConn.GetINParameter("@Filter_FilledStatus", completeParam[4], DbType.String);
                oParam[5] = oConn.GetINParameter("@Filter_Internal_Counterparty", completeParam[5], DbType.String);
                oParam[6] = oConn.GetINParameter("@Filter_NoteType", completeParam[6], DbType.String);
                oParam[7] = oConn.GetINParameter("@Filter_Exchange", completeParam[7], DbType.String);
                oParam[8] = oConn.GetINParameter("@Filter_Issuer", completeParam[8], DbType.String);
                oParam[9] = oConn.GetINParameter("@Filter_Product_Category", completeParam[9], DbType.String);
                oParam[10] = oConn.GetINParameter("@DateToFilter", completeParam[10], DbType.String);
                oParam[11] = oConn.GetINParameter("@Filter_FromDate", completeParam[11], DbType.String);
                oParam[12] = oConn.GetINParameter("@Filter_ToDate", completeParam[12], DbType.String);
                oParam[13] = oConn.GetINParameter("@Active_YN_Flag", completeParam[13], DbType.String);
                oParam[14] = oConn.GetINParameter("@Entity_ID", completeParam[14], DbType.String);
                oParam[15] = oConn.GetINParameter("@Misc1", completeParam[15], DbType.String);
                oParam[16] = oConn.GetINParameter("@Misc2", completeParam[16], DbType.String);
                oParam[17] = oConn.GetINParameter("@Misc3", completeParam[17], DbType.String);
                oParam[18] = oConn.GetINParameter("@Misc4", completeParam[18], DbType.String);
                oParam[19] = oConn.GetINParameter("@Misc5", completeParam[19], DbType.String);
                oParam[20] = oConn.GetINParameter("@Misc6", completeParam[20], DbType.String);
                oParam[21] = oConn.GetINParameter("@Misc7", completeParam[21], DbType.String);
                oParam[22] = oConn.GetINParameter("@Misc8", completeParam[22], DbType.String);
                oParam[23] = oConn.GetINParameter("@Misc9", completeParam[23], DbType.String);
                oParam[24] = oConn.GetINParameter("@Misc10", completeParam[24], DbType.String);
                oParam[25] = oConn.GetINParameter("@CoupnFrom", completeParam[25], DbType.String);
                oParam[26] = oConn.GetINParameter("@CouponTo", completeParam[26], DbType.String);
                oParam[27] = oConn.GetINParameter("@PriceFrom", completeParam[27], DbType.String);
                oParam[28] = oConn.GetINParameter("@PriceTo", completeParam[28], DbType.String);
                oParam[29] = oConn.GetINParameter("@CustomerID", completeParam[29], DbType.String);
                oParam[30] = oConn.GetINParameter("@Tenor", completeParam[30], DbType.String);
                oParam[31] = oConn.GetINParameter("@ProductFolder", completeParam[31], DbType.String);
                oParam[32] = oConn.GetINParameter("@FilterCriteria", completeParam[32], DbType.String);
                oParam[33] = oConn.GetINParameter("@PagingValue", completeParam[33], DbType.String);
                oParam[34] = oConn.GetINParameter("@CurrentPage", completeParam[34], DbType.String);
                oParam[35] = oConn.GetINParameter("@DealerID", completeParam[35], DbType.String);
                oParam[36] = oConn.GetINParameter("@EnableSegmentMapping", completeParam[36], DbType.String);
                oParam[37] = oConn.GetINParameter("@ShowTop10Products", completeParam[37], DbType.String);
                oParam[38] = oConn.GetINParameter("@ShowCertProducts_YN", completeParam[38], DbType.String);
                oParam[39] = oConn.GetINParameter("@ErrorNumber", completeParam[39], DbType.String);

               // Get the column metadata from specific Stored Proc.
                oLogger.LogDebugMessage("Before Calling of 'GetDataTableFromStProc' inside FUNCTION: DB_RetrieveStoredProcSchema");
                // The procedure runs with real arguments, but only the result's column names are
                // kept and its rows are discarded. Casting Columns to DataColumn lets LINQ project
                // each ColumnName into a string array, in the order the procedure returned the
                // columns.
                string[] columnMetadata = oConn.GetDataTableFromStProc(storedProcName, oParam).Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();
                // Split them into datatable with an id
                DataTable returnColMetaData = new DataTable("dt");
                // The output table has one column, ColumnMetadata, and gets one row per returned
                // column name.
                returnColMetaData.Columns.Add("ColumnMetadata");
                
                // Count() here is the LINQ extension on the array and equals its Length. Each name
                // is added as a one-value row.
                for (int i = 0; i < columnMetadata.Count(); i++) returnColMetaData.Rows.Add(columnMetadata[i]);
                // Sort the Datatable
                returnColMetaData.DefaultView.Sort = "ColumnMetadata ASC";
                // ToTable copies the sorted view into a new table, so the caller receives names in
                // ascending order. For example, columns Zeta, Alpha, Mid come back as Alpha, Mid,
                // Zeta.
                returnColMetaData = returnColMetaData.DefaultView.ToTable();
                // The commit comes only after the result table is built. An exception anywhere
                // before this line leads to the rollback in the catch block instead.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                // Return the Column Metadata.
                return returnColMetaData;
            }
            catch (Exception oEx)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_RetrieveStoredProcSchema' FUNCTION ");
                throw oEx;
            }
            finally 
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTableFromStProc' inside FUNCTION: DB_RetrieveStoredProcSchema");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                oQuery = null;
            }
        }

        /// <summary>
        /// DB_getRFMD_Field
        /// </summary>
        /// <param name="data_type"></param>
        /// <returns></returns>
        internal DataTable DB_getRFMD_Field(string data_type)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParam = new IDbDataParameter[1];
                oQuery.AppendLine(" SELECT misc1 ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ");
                // Returns only Misc1 for each Common_Data row of the given data type, sorted by
                // Misc1. A data type with no rows yields an empty table rather than an error.
                oQuery.AppendLine(" WHERE Data_Type = @data_type ORDER BY Misc1  ");
                oParam[0] = oConn.GetINParameter("@data_type", data_type, DbType.String);
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_getRFMD_Field");
                return oConn.GetDataTable(oQuery.ToString(), oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getRFMD_Field' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_getRFMD_Field");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery.Clear();
                oConn = null;
            }
        }


        /// <summary>
        /// DB_SaveRFM
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="filterName"></param>
        /// <param name="visibleYN"></param>
        /// <param name="targetField"></param>
        /// <param name="Id"></param>
        /// <param name="displayName"></param>
        /// <param name="targetFunction"></param>
        /// <param name="searchBy"></param>
        /// <param name="searchByValueField"></param>
        /// <param name="filterType"></param>
        /// <param name="DefaultMinVal"></param>
        /// <param name="DefaultMaxVal"></param>
        /// <returns></returns>
        internal bool DB_SaveRFM(string templateId, string filterName, string visibleYN, string targetField, string Id, string displayName, string targetFunction, string searchBy, string searchByValueField, string filterType, string DefaultMinVal, string DefaultMaxVal)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                // Id -99 marks a new filter row, and any other Id is treated as the RFM_ID of an
                // existing row to update. ToUpper changes nothing in digits, so only the exact
                // text -99 selects insert. A null Id throws here before any SQL is sent.
                if (Id.ToUpper().Equals("-99"))
                {
                    // Inserts only when no filter with the same trimmed name already exists for
                    // the template. A duplicate returns false at once with nothing written. The
                    // check leaves oConn set, so the accessor created above is reused for the
                    // insert.
                    if (!DB_CheckDuplicateForFiltersAndSorting(filterName, "FILTERS",templateId))
                    {
                        oQuery.Clear();
                        // DB_Com_Methods.WRLC() adds text between the table name and the column
                        // list. RFM_Comparator is filled from the filterType argument, and the two
                        // default values from DefaultMinVal and DefaultMaxVal.
                        oQuery.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Filters_Metadata " + DB_Com_Methods.WRLC() + 
                            " (RFM_Template_ID," + 
                            "RFM_Filter_Name," +
                            "RFM_Visible_YN," + 
                            "RFM_Target_Field," +
                            "RFM_Display_Name," +
                            "RFM_Target_Function," +
                            "RFM_Search_By," +
                            "RFM_Search_By_ValueField, " + 
                            "RFM_Comparator,"+
                            "RFM_Default_Min_Val,"+
                            "RFM_Default_Max_Val) ");
                        oQuery.AppendLine(" values( ");
                        oQuery.AppendLine(" @RFM_Template_ID ");
                        oQuery.AppendLine(" ,@RFM_Filter_Name ");
                        oQuery.AppendLine(" ,@RFM_Visible_YN ");
                        oQuery.AppendLine(" ,@RFM_Target_Field ");
                        oQuery.AppendLine(" ,@RFM_Display_Name ");
                        oQuery.AppendLine(" ,@RFM_Target_Function ");
                        oQuery.AppendLine(" ,@RFM_Search_By ");
                        oQuery.AppendLine(" ,@RFM_Search_By_ValueField");
                        oQuery.AppendLine(" ,@RFM_Comparator");
                        oQuery.AppendLine(" ,@RFM_Default_Min_Val");
                        oQuery.AppendLine(" ,@RFM_Default_Max_Val");
                        oQuery.AppendLine(" ) ");
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // The update leaves RFM_Template_ID and RFM_Filter_Name as stored, so a filter
                    // keeps its template and name. The row is located only by RFM_ID.
                    oQuery.Clear();
                    oQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Filters_Metadata ");
                    oQuery.AppendLine(" SET RFM_Visible_YN=@RFM_Visible_YN ");
                    oQuery.AppendLine(" ,RFM_Target_Field=@RFM_Target_Field ");
                    oQuery.AppendLine(" ,RFM_Display_Name=@RFM_Display_Name ");
                    oQuery.AppendLine(" ,RFM_Target_Function=@RFM_Target_Function ");
                    oQuery.AppendLine(" ,RFM_Search_By=@RFM_Search_By ");
                    oQuery.AppendLine(" ,RFM_Search_By_ValueField = @RFM_Search_By_ValueField ");
                    oQuery.AppendLine(" ,RFM_Comparator = @RFM_Comparator ");
                    oQuery.AppendLine(" ,RFM_Default_Min_Val = @RFM_Default_Min_Val ");
                    oQuery.AppendLine(" ,RFM_Default_Max_Val = @RFM_Default_Max_Val ");
                    oQuery.AppendLine("  WHERE RFM_ID = @Id ");
                }

                // One parameter list is built after the branch and serves whichever statement was
                // chosen. Every value is bound, whether or not that text refers to it.
                oParameters.Add(oConn.GetINParameter("@RFM_Template_ID", templateId, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Filter_Name", filterName, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Visible_YN", visibleYN, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Target_Field", targetField, DbType.String));
                oParameters.Add(oConn.GetINParameter("@Id", Id, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Display_Name", displayName, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Target_Function", targetFunction, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Search_By", searchBy, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Search_By_ValueField", searchByValueField, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Comparator", filterType, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Default_Min_Val", DefaultMinVal, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RFM_Default_Max_Val", DefaultMaxVal, DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRFM");
                // The method's result is ExecuteSQL's bool, and this method opens no transaction
                // of its own.
                if (oConn.ExecuteSQL(oQuery.ToString(), oParameters.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRFM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRFM");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            } 
        }

        /// <summary>
        /// DB_SaveRSM
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="sortingName"></param>
        /// <param name="visibleYN"></param>
        /// <param name="targetField"></param>
        /// <param name="Id"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        internal bool DB_SaveRSM(string templateId, string sortingName, string visibleYN, string targetField, string Id, string displayName)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                // Same insert-or-update rule as DB_SaveRFM. Exactly -99 inserts into
                // RMW_Sorting_Metadata after a SORTING duplicate check. Anything else updates the
                // row whose RSM_ID equals Id.
                if (Id.ToUpper().Equals("-99"))
                {
                    if (!DB_CheckDuplicateForFiltersAndSorting(sortingName, "SORTING", templateId))
                    {
                        oQuery.Clear();
                        oQuery.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Sorting_Metadata " + DB_Com_Methods.WRLC() + " (RSM_Template_ID,RSM_Sorting_Name,RSM_Visible_YN,RSM_Target_Field,RSM_Display_Name) ");
                        oQuery.AppendLine(" values( ");
                        oQuery.AppendLine(" @RSM_Template_ID ");
                        oQuery.AppendLine(" ,@RSM_Sorting_Name ");
                        oQuery.AppendLine(" ,@RSM_Visible_YN ");
                        oQuery.AppendLine(" ,@RSM_Target_Field ");
                        oQuery.AppendLine(" ,@RSM_Display_Name) ");
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    oQuery.Clear();
                    // Only visibility, target field and display name change on update; the
                    // template and sorting name stay as stored.
                    oQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Sorting_Metadata ");
                    oQuery.AppendLine(" SET RSM_Visible_YN=@RSM_Visible_YN ");
                    oQuery.AppendLine(" ,RSM_Target_Field=@RSM_Target_Field ");
                    oQuery.AppendLine(" ,RSM_Display_Name=@RSM_Display_Name ");
                    oQuery.AppendLine("  WHERE RSM_ID = @Id ");
                }

                oParameters.Add(oConn.GetINParameter("@RSM_Template_ID", templateId, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RSM_Sorting_Name", sortingName, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RSM_Visible_YN", visibleYN, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RSM_Target_Field", targetField, DbType.String));
                oParameters.Add(oConn.GetINParameter("@Id", Id, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RSM_Display_Name", displayName, DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRSM");
                // Returns ExecuteSQL's outcome. An insert blocked as a duplicate has already
                // returned false above without reaching this call.
                if (oConn.ExecuteSQL(oQuery.ToString(), oParameters.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRSM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRSM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }

        /// <summary>
        /// DB_CheckDuplicateForFiltersAndSorting
        /// </summary>
        /// <param name="FilterOrSortingName"></param>
        /// <param name="Mode"></param>
        /// <param name="TemplateId"></param>
        /// <returns></returns>
        internal bool DB_CheckDuplicateForFiltersAndSorting(string FilterOrSortingName, string Mode,string TemplateId)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                DataTable oDt = new DataTable();
                // Mode selects the table: exactly FILTERS checks RMW_Filters_Metadata and exactly
                // SORTING checks RMW_Sorting_Metadata. Both match on name and template id. The
                // comparison is case-sensitive.
                if (Mode.Equals("FILTERS"))
                {
                    oQuery.AppendLine(" Select RFM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Filters_Metadata " + DB_Com_Methods.WNLC() + " WHERE RFM_Filter_Name=@FilterName AND RFM_Template_Id=@TemplateId ");
                }
                else if (Mode.Equals("SORTING"))
                {
                    oQuery.AppendLine(" Select RSM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Sorting_Metadata " + DB_Com_Methods.WNLC() + " WHERE RSM_Sorting_Name=@FilterName AND RSM_Template_Id=@TemplateId ");
                }

                // Both the filter-or-sorting name and the template id are trimmed. The same
                // @FilterName parameter name serves either table.
                oParameters.Add(oConn.GetINParameter("@FilterName", FilterOrSortingName.Trim(), DbType.String));
                oParameters.Add(oConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForFiltersAndSorting");
                oDt = oConn.GetDataTable(oQuery.ToString(), oParameters.ToArray());
                // true means a row with this name already exists for the template, and the calling
                // save method then skips its insert.
                if (oDt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_CheckDuplicateForFiltersAndSorting' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForFiltersAndSorting");
                // As in CheckDuplicate_RMWMetaData, oConn is left set here, so DB_SaveRFM and
                // DB_SaveRSM continue on the accessor they created.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// DB_GetRFM
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        internal DataTable DB_GetRFM(string TemplateID)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // RFM_Filter_Name in the result is not the stored column but CD.Data_Value from
                // the matching RMW_Filters Common_Data row, where the stored name is matched
                // against Misc1. The LEFT OUTER JOIN keeps filters that have no Common_Data entry,
                // and their name then comes back as NULL.
                oQuery.AppendLine("SELECT RFM_ID,RFM_Template_ID,CD.Data_Value AS RFM_Filter_Name,RFM_Visible_YN,RFM_Target_Field,RFM_Display_Name,RFM_Target_Function,RFM_Search_By, RFM_Search_By_ValueField, RFM_Comparator, RFM_Default_Min_Val, RFM_Default_Max_Val ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Filters_Metadata RFM WITH (NOLOCK) ");
                oQuery.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD ON RFM.RFM_Filter_Name=CD.Misc1 AND CD.Data_Type='RMW_Filters' ");
                // A template id of %% after trimming, which is the id of the ' ALL' entry from
                // DB_getTemplateName, omits the WHERE clause. Filters of every template are then
                // returned.
                if (!TemplateID.Trim().Equals("%%"))
                {
                    oQuery.AppendLine(" Where RFM.RFM_Template_ID=@TemplateID");
                }
                oQuery.AppendLine(" ORDER BY RFM_Filter_Name ");
                // The parameter is added on both paths. When %% left out the WHERE clause, the
                // text simply does not refer to it.
                alParameters.Add(oConn.GetINParameter("@TemplateID", TemplateID.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRFM");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRFM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRFM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_GetRSM
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        internal DataTable DB_GetRSM(string TemplateID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> alParameters = new List<IDbDataParameter>();
                oQuery.AppendLine("SELECT RSM_ID,RSM_Template_ID,CD.Data_Value AS RSM_Sorting_Name,RSM_Visible_YN,RSM_Target_Field,RSM_Display_Name ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Sorting_Metadata RSM WITH (NOLOCK)");
                // Like DB_GetRFM, the returned RSM_Sorting_Name is the Data_Value of the
                // RMW_Sorting Common_Data row whose Misc1 equals the stored name. It is NULL when
                // there is no such row.
                oQuery.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD ON RSM.RSM_Sorting_Name=CD.Misc1 AND CD.Data_Type='RMW_Sorting' ");
                // A trimmed %% drops the template condition and returns sortings of every
                // template.
                if (!TemplateID.Trim().Equals("%%"))
                {
                    oQuery.AppendLine(" Where RSM.RSM_Template_ID=@TemplateID ");
                }
                oQuery.AppendLine(" ORDER BY RSM_Sorting_Name ");
                alParameters.Add(oConn.GetINParameter("@TemplateID", TemplateID.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRSM");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRSM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRSM");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }


        /// <summary>
        /// DB_GetCommonData
        /// </summary>
        /// <param name="data_Type"></param>
        /// <param name="misc1"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal DataTable DB_GetCommonData(string data_Type, string misc1, string mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> alParameters = new List<IDbDataParameter>();
                // mode is trimmed and upper-cased before the comparison, so rmwdatatypes or '
                // RmwDataTypes ' also select the narrower query. A null mode throws at Trim.
                if (mode.Trim().ToUpper().Equals("RMWDATATYPES"))
                {
                    oQuery.AppendLine("SELECT CommonData_ID, Data_Value, Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ");
                    // This branch also requires Misc1 to equal misc1 exactly. Both branches return
                    // CommonData_ID, Data_Value and Misc1, sorted by Data_Value.
                    oQuery.AppendLine(" WHERE Data_Type=@data_Type AND Misc1=@misc1 ORDER BY Data_Value ");

                    alParameters.Add(oConn.GetINParameter("@data_Type", data_Type, DbType.String));
                    alParameters.Add(oConn.GetINParameter("@misc1", misc1, DbType.String));
                }
                else
                {
                    oQuery.AppendLine("SELECT CommonData_ID, Data_Value, Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH (NOLOCK) ");
                    // Any other mode ignores misc1 and returns every row of the data type.
                    oQuery.AppendLine(" WHERE Data_Type=@data_Type ORDER BY Data_Value ");
                    alParameters.Add(oConn.GetINParameter("@data_Type", data_Type, DbType.String));
                }
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetCommonData");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetCommonData' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetCommonData");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }


        /// <summary>
        /// DB_GetRAM
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="LayoutCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetRAM(string TemplateID, string LayoutCode)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // RAM_FieldName in the result is the Data_Value of the RMW_Actions Common_Data row
                // whose Misc1 matches the stored field name, or NULL when no such row exists. All
                // other columns come straight from RMW_Actions_Metadata.
                oQuery.AppendLine("SELECT RAM_Id, RAM_TemplateID, CD.Data_Value AS RAM_FieldName, RAM_DisplayName, RAM_TargetField, RAM_VisibleYN, RAM_CSS_Style, RAM_ApplyCssStyleTo, RAM_ScreenOpenMode, RAM_CSS_StyleTo_TargetField, RAM_Layout_Code, RAM_DataType, RAM_NumberFormat,RAM_UserAccess ");
                oQuery.AppendLine(" ,RAM_QueueAccess ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata RAM WITH (NOLOCK)");
                oQuery.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD ON RAM.RAM_FieldName = CD.Misc1 AND CD.Data_Type = 'RMW_Actions' ");
                // The two sentinels combine into four filters. Template %% with layout ALL gives
                // no WHERE clause; template %% with layout L1 filters by layout only. Template 12
                // with layout ALL filters by template only; template 12 with layout L1 filters by
                // both.
                if (!TemplateID.Trim().Equals("%%"))
                {
                    oQuery.AppendLine(" Where RAM.RAM_TemplateID = @TemplateID ");

                    // ALL is matched exactly, so case and surrounding spaces count, while the
                    // bound @LayoutCode value below is the trimmed code.
                    if (!LayoutCode.Equals("ALL"))
                    {
                        oQuery.AppendLine(" AND RAM.RAM_Layout_Code = @LayoutCode ");
                    }
                }
                else
                {
                    if (!LayoutCode.Equals("ALL"))
                    {
                        oQuery.AppendLine(" WHERE RAM.RAM_Layout_Code = @LayoutCode ");
                    }
                }
                oQuery.AppendLine(" ORDER BY RAM_FieldName ");
                // Both parameters are always added, whichever of the four WHERE forms was built.
                alParameters.Add(oConn.GetINParameter("@TemplateID", TemplateID.Trim(), DbType.String));
                alParameters.Add(oConn.GetINParameter("@LayoutCode", LayoutCode.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRAM");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRAM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRAM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_SaveRAM
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="templateId"></param>
        /// <param name="fieldName"></param>
        /// <param name="displayName"></param>
        /// <param name="targetField"></param>
        /// <param name="visibleYN"></param>
        /// <returns></returns>
        internal bool DB_SaveRAM(string Id, string templateId, string fieldName, string displayName, string targetField, string visibleYN, string CSS_Style, string applyCSS_StyleTo, string screenOpenMode, string CssStyleTotargetField, string RAM_Layout_Code, string RAM_DataType, string RAM_NumberFormat, string UserAccess, string QueueAccess)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> alParameters = new List<IDbDataParameter>();
                // Id -99 inserts a new action once the check confirms that this field name,
                // template and layout code are not already used together. Any other Id updates the
                // row whose RAM_Id equals it.
                if (Id.ToUpper().Equals("-99"))
                {
                    // The check trims its inputs and returns true when an RMW_Actions_Metadata row
                    // already has this field name, template and layout code. In that case nothing
                    // is written and false is returned.
                    if (!DB_CheckDuplicateForActions(fieldName, templateId, RAM_Layout_Code))
                    {
                        oQuery.Clear();
                        oQuery.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata " + DB_Com_Methods.WRLC() + 
                            " (RAM_TemplateID," +
                            "RAM_FieldName," +
                            "RAM_DisplayName," +
                            "RAM_TargetField," +
                            "RAM_VisibleYN," +
                            "RAM_CSS_Style," +
                            "RAM_ApplyCssStyleTo," +
                            "RAM_ScreenOpenMode," +
                            "RAM_CSS_StyleTo_TargetField, RAM_Layout_Code, RAM_DataType, RAM_NumberFormat,RAM_UserAccess,RAM_QueueAccess) ");
                        oQuery.AppendLine(" VALUES( ");
                        oQuery.AppendLine(" @RAM_TemplateID ");
                        oQuery.AppendLine(" ,@RAM_FieldName ");
                        oQuery.AppendLine(" ,@RAM_DisplayName ");
                        oQuery.AppendLine(" ,@RAM_TargetField ");
                        oQuery.AppendLine(" ,@RAM_VisibleYN ");
                        oQuery.AppendLine(" ,@RAM_CSS_Style ");
                        oQuery.AppendLine(" ,@RAM_ApplyCssStyleTo  ");
                        oQuery.AppendLine(" ,@RAM_ScreenOpenMode  ");
                        oQuery.AppendLine(" ,@RAM_CSS_StyleTo_TargetField ");
                        oQuery.AppendLine(" ,@RAM_Layout_Code ");
                        oQuery.AppendLine(" ,@RAM_DataType ");
                        oQuery.AppendLine(" ,@RAM_NumberFormat ");
                        oQuery.AppendLine(" ,@RAM_UserAccess ");
                        oQuery.AppendLine(" ,@RAM_QueueAccess) ");
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    oQuery.Clear();
                    // The update rewrites display, style, layout code, data type, number format
                    // and access fields, but never RAM_TemplateID or RAM_FieldName.
                    oQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata ");
                    oQuery.AppendLine(" SET RAM_DisplayName = @RAM_DisplayName ");
                    oQuery.AppendLine(" ,RAM_TargetField = @RAM_TargetField ");
                    oQuery.AppendLine(" ,RAM_VisibleYN = @RAM_VisibleYN ");
                    oQuery.AppendLine(" ,RAM_CSS_Style = @RAM_CSS_Style ");
                    oQuery.AppendLine(" ,RAM_ApplyCssStyleTo = @RAM_ApplyCssStyleTo ");
                    oQuery.AppendLine(" ,RAM_ScreenOpenMode = @RAM_ScreenOpenMode ");
                    oQuery.AppendLine(" ,RAM_CSS_StyleTo_TargetField = @RAM_CSS_StyleTo_TargetField ");
                    oQuery.AppendLine(" ,RAM_Layout_Code = @RAM_Layout_Code ");
                    oQuery.AppendLine(" ,RAM_DataType = @RAM_DataType ");
                    oQuery.AppendLine(" ,RAM_NumberFormat = @RAM_NumberFormat ");
                    oQuery.AppendLine(" ,RAM_UserAccess = @RAM_UserAccess ");
                    oQuery.AppendLine(" ,RAM_QueueAccess = @RAM_QueueAccess ");
                    oQuery.AppendLine("  WHERE RAM_Id = @RAM_Id ");
                }
                // @RAM_Id is added for both statements, and only the update text refers to it, as
                // the row key.
                alParameters.Add(oConn.GetINParameter("@RAM_Id", Id, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_TemplateID", templateId, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_FieldName", fieldName, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_DisplayName", displayName, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_TargetField", targetField, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_VisibleYN", visibleYN, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_CSS_Style", CSS_Style, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_ApplyCssStyleTo", applyCSS_StyleTo, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_ScreenOpenMode", screenOpenMode, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_CSS_StyleTo_TargetField", CssStyleTotargetField, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_Layout_Code", RAM_Layout_Code, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_DataType", RAM_DataType, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_NumberFormat", RAM_NumberFormat, DbType.String));
                // UserAccess and QueueAccess are stored exactly as given; this method applies no
                // check to them.
                alParameters.Add(oConn.GetINParameter("@RAM_UserAccess", UserAccess, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RAM_QueueAccess", QueueAccess, DbType.String));

                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRAM");
                if (oConn.ExecuteSQL(oQuery.ToString(), alParameters.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRAM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRAM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }


        /// <summary>
        /// DB_CheckDuplicateForActions
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="TemplateId"></param>
        /// <param name="RAM_Layout_Code"></param>
        /// <returns></returns>
        internal bool DB_CheckDuplicateForActions(string fieldName, string TemplateId, string RAM_Layout_Code)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                DataTable oDt = new DataTable();
                // Returns every matching RAM_ID, not just the first. The method only tests whether
                // the count is above zero.
                oQuery.AppendLine(" SELECT RAM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata " + DB_Com_Methods.WNLC() + " WHERE RAM_FieldName=@fieldName AND RAM_TemplateID=@TemplateId AND RAM_Layout_Code = @RAM_Layout_Code");
                oParameters.Add(oConn.GetINParameter("@fieldName", fieldName.Trim(), DbType.String));
                oParameters.Add(oConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                oParameters.Add(oConn.GetINParameter("@RAM_Layout_Code", RAM_Layout_Code.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForActions");
                oDt = oConn.GetDataTable(oQuery.ToString(), oParameters.ToArray());
                if (oDt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_CheckDuplicateForActions' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForActions");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// DB_GetRADT
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        internal DataTable DB_GetRADT(string TemplateID)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // Unlike the filter, sorting and action readers, this query has no Common_Data
                // join, so stored values come back as they are, sorted by RADT_DataType.
                oQuery.AppendLine("SELECT RADT_Id,RADT_TemplateId,RADT_DataType,RADT_SubDataType,RADT_SourceData,RADT_CSS_Style,RADT_DisplayPriority ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Additional_Data_Types RADT WITH (NOLOCK)");
                // A trimmed %% returns additional data types for every template.
                if (!TemplateID.Trim().Equals("%%"))
                {
                    oQuery.AppendLine(" Where RADT.RADT_TemplateId=@RADT_TemplateId ");
                }
                oQuery.AppendLine(" ORDER BY RADT_DataType ");
                alParameters.Add(oConn.GetINParameter("@RADT_TemplateId", TemplateID.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRADT");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRADT' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRADT");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_SaveRADT
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="templateId"></param>
        /// <param name="dataType"></param>
        /// <param name="subDataType"></param>
        /// <returns></returns>
        internal bool DB_SaveRADT(string Id, string templateId, string dataType, string subDataType, string sourceData, string CSSStyle, string displayPriority)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> alParameters = new List<IDbDataParameter>();
                // -99 inserts after a check on data type, subtype and template. Any other Id
                // updates the row whose RADT_Id equals it.
                if (Id.ToUpper().Equals("-99"))
                {

                    // A row with the same trimmed data type, subtype and template blocks the
                    // insert, and the method returns false.
                    if (!DB_CheckDuplicateForADT(dataType, subDataType, templateId))
                    {
                        oQuery.Clear();
                        oQuery.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Additional_Data_Types " + DB_Com_Methods.WRLC() + " (RADT_TemplateId,RADT_DataType,RADT_SubDataType,RADT_SourceData,RADT_CSS_Style,RADT_DisplayPriority) ");
                        oQuery.AppendLine(" VALUES( ");
                        oQuery.AppendLine(" @RADT_TemplateId  ");
                        oQuery.AppendLine(" ,@RADT_DataType ");
                        oQuery.AppendLine(" ,@RADT_SubDataType ");
                        oQuery.AppendLine(" ,@RADT_SourceData ");
                        oQuery.AppendLine(" ,@RADT_CSS_Style ");
                        oQuery.AppendLine(" ,@RADT_DisplayPriority ) ");
                        
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    oQuery.Clear();
                    // The update changes subtype, source data, CSS style and display priority; the
                    // template and data type stay as stored.
                    oQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Additional_Data_Types ");
                    oQuery.AppendLine(" SET ");
                    oQuery.AppendLine("  RADT_SubDataType = @RADT_SubDataType ");
                    oQuery.AppendLine(" ,RADT_SourceData = @RADT_SourceData ");
                    oQuery.AppendLine(" ,RADT_CSS_Style = @RADT_CSS_Style ");
                    oQuery.AppendLine(" ,RADT_DisplayPriority = @RADT_DisplayPriority ");
                    oQuery.AppendLine("  WHERE RADT_Id = @RADT_Id ");
                }
                alParameters.Add(oConn.GetINParameter("@RADT_Id", Id, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RADT_TemplateId", templateId, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RADT_DataType", dataType, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RADT_SubDataType", subDataType, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RADT_SourceData", sourceData, DbType.String));
                alParameters.Add(oConn.GetINParameter("@RADT_CSS_Style", CSSStyle, DbType.String));
                // displayPriority arrives and is bound as a string, like every other value in this
                // method.
                alParameters.Add(oConn.GetINParameter("@RADT_DisplayPriority", displayPriority, DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRADT");
                if (oConn.ExecuteSQL(oQuery.ToString(), alParameters.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRADT' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRADT");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }


        /// <summary>
        /// DB_CheckDuplicateForADT
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="subDatatype"></param>
        /// <param name="TemplateId"></param>
        /// <returns></returns>
        internal bool DB_CheckDuplicateForADT(string dataType, string subDatatype, string TemplateId)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> alParameters = new List<IDbDataParameter>();
                oQuery.AppendLine(" SELECT RADT_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Additional_Data_Types " + DB_Com_Methods.WNLC() + " WHERE RADT_DataType=@RADT_DataType AND RADT_SubDataType=@RADT_SubDataType  AND RADT_TemplateId=@RADT_TemplateId ");
                alParameters.Add(oConn.GetINParameter("@RADT_DataType", dataType.Trim(), DbType.String));
                alParameters.Add(oConn.GetINParameter("@RADT_SubDataType", subDatatype.Trim(), DbType.String));
                alParameters.Add(oConn.GetINParameter("@RADT_TemplateId", TemplateId.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForADT");
                // The table is fetched only for its row count. true means the combination already
                // exists for the template.
                if (oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_CheckDuplicateForADT' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForADT");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// DB_GetRMWMetaDataColumns
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetRMWMetaDataColumns()
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                oQuery.AppendLine(" SELECT RMWM_Id,RMWM_ColumnHeader,RMWM_DBColumnHeader,RMWM_Visibility  ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_MetaDataColumns RMWM WITH (NOLOCK)");
                // Only rows flagged Y in RMWM_Visibility are returned, ordered by RMWM_DisplaySeq,
                // even though that column is not in the select list.
                oQuery.AppendLine(" WHERE RMWM_Visibility='Y' ORDER BY RMWM_DisplaySeq ");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRMWMetaDataColumns");
                // An empty parameter array is passed, since the text has no placeholders.
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRMWMetaDataColumns' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRMWMetaDataColumns");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }

        /// <summary>
        /// DB_GetExportData
        /// </summary>
        /// <param name="Template_Name"></param>
        /// <returns></returns>
        internal DataTable DB_GetExportData(string Template_Name)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // REPLACE(...,'''','''''') doubles apostrophes in the display name and remarks. In
                // T-SQL '''' is a one-apostrophe literal and '''''' a two-apostrophe one, so text
                // such as it's comes back as it''s. All other columns are returned unchanged.
                oQuery.AppendLine("SELECT RFMD_TemplateId, RFMD_UserGroup,RFMD_DesignLabelID,REPLACE(RFMD_Field_Display_Name,'''','''''') AS RFMD_Field_Display_Name,RFMD_Field_Visible_YN,RFMD_ForeColor,RFMD_BackColor,RFMD_FontWeight,RFMD_FontSize,RFMD_FontName,RFMD_TargetField,RFMD_UpdatedAt,RFMD_UpdatedBy,RFMD_Field_Type,RFMD_Field_DataType,RFMD_Sourcing_Link,RFMD_CSS_Style,RFMD_BoldNumberBeforeDecimal_YN,RFMD_RoundBracketForLabel_YN,RFMD_TextAfterData,RFMD_Image_Path,RFMD_Image_Extension,RFMD_Image_Data_Field,RFMD_VideoSource,RFMD_Clickable_YN,RFMD_TargetField_Clickable,RFMD_Layout,REPLACE(RFMD_Remarks,'''','''''') AS RFMD_Remarks,RFMD_NumberFormat, RFMD_Layout_Code, RFMD_MergeCellYN ");
                oQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata WITH (NOLOCK)");
                // The template is found by name through a subquery on Template_Master, which has
                // no database prefix and so resolves in the accessor's current database. If no
                // template has that name, the comparison with NULL matches nothing and the result
                // is empty. If several share the name, SQL Server raises an error because the
                // subquery returns more than one value.
                oQuery.AppendLine("WHERE RFMD_TemplateId=(SELECT  Template_Id  FROM Template_Master WITH (NOLOCK) WHERE Template_Name=@Template_Name)");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetExportData");
                // Template_Name is trimmed before binding, and a null name throws
                // NullReferenceException before the query runs.
                alParameters.Add(oConn.GetINParameter("@Template_Name", Template_Name.Trim(), DbType.String));
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in DB_GetExportData ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetTable' inside FUNCTION: DB_GetExportData");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_GetExportData_Filters
        /// </summary>
        /// <param name="Template_Name"></param>
        /// <returns></returns>
        internal DataTable DB_GetExportData_Filters(string Template_Name)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // Exports the stored filter columns without Common_Data translation, so
                // RFM_Filter_Name is the raw stored value, unlike in DB_GetRFM. RFM_ID,
                // RFM_Default_Min_Val and RFM_Default_Max_Val are not part of this export.
                oQuery.AppendLine(" SELECT RFM_Template_ID,RFM_Filter_Name,RFM_Visible_YN,RFM_Target_Field,RFM_Display_Name,RFM_Target_Function,RFM_Search_By,RFM_Search_By_ValueField, RFM_Comparator ");
                oQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Filters_Metadata WITH (NOLOCK)");
                // Same name-to-id subquery as DB_GetExportData, so the same empty-result and
                // multiple-match outcomes apply.
                oQuery.AppendLine("WHERE RFM_Template_ID=(SELECT  Template_Id  FROM Template_Master WITH (NOLOCK) WHERE Template_Name=@Template_Name)");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetExportData_Filters");
                alParameters.Add(oConn.GetINParameter("@Template_Name", Template_Name.Trim(), DbType.String));
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in DB_GetExportData_Filters ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetTable' inside FUNCTION: DB_GetExportData_Filters");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_GetExportData_Sortings
        /// </summary>
        /// <param name="Template_Name"></param>
        /// <returns></returns>
        internal DataTable DB_GetExportData_Sortings(string Template_Name)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // Returns raw RMW_Sorting_Metadata columns for the named template. RSM_ID is left
                // out, so the exported rows carry no row keys.
                oQuery.AppendLine(" SELECT RSM_Template_ID,RSM_Sorting_Name,RSM_Visible_YN,RSM_Target_Field,RSM_Display_Name ");
                oQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Sorting_Metadata WITH (NOLOCK)");
                oQuery.AppendLine("WHERE RSM_Template_ID=(SELECT  Template_Id  FROM Template_Master WITH (NOLOCK) WHERE Template_Name=@Template_Name)");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetExportData_Sorting");
                alParameters.Add(oConn.GetINParameter("@Template_Name", Template_Name.Trim(), DbType.String));
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in DB_GetExportData_Sorting ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetTable' inside FUNCTION: DB_GetExportData_Sorting");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_GetExportData_Actions
        /// </summary>
        /// <param name="Template_Name"></param>
        /// <returns></returns>
        internal DataTable DB_GetExportData_Actions(string Template_Name)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // Exports action rows without RAM_Id or RAM_QueueAccess. RAM_FieldName here is the
                // stored value, not the Common_Data Data_Value that DB_GetRAM returns.
                oQuery.AppendLine("SELECT RAM_TemplateID,RAM_FieldName,RAM_DisplayName,RAM_TargetField,RAM_VisibleYN,RAM_CSS_Style,RAM_ApplyCssStyleTo,RAM_ScreenOpenMode,RAM_CSS_StyleTo_TargetField, RAM_Layout_Code, RAM_DataType, RAM_NumberFormat, RAM_UserAccess ");
                oQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata WITH (NOLOCK)");
                oQuery.AppendLine("WHERE RAM_TemplateID=(SELECT  Template_Id  FROM Template_Master WITH (NOLOCK) WHERE Template_Name=@Template_Name)");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetExportData_Actions");
                alParameters.Add(oConn.GetINParameter("@Template_Name", Template_Name.Trim(), DbType.String));
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in DB_GetExportData_Actions ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetTable' inside FUNCTION: DB_GetExportData_Actions");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }

        /// <summary>
        /// DB_getTargetFieldValuesSmartSearch
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_getTargetFieldValuesSmartSearch(string inputToSearch, string tableName)
        {
            DataTable orDataTable = null;
            StringBuilder oqSQL = null;
            try
            {
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oqSQL = new StringBuilder();
                //This Query Should Retrive all the fields from the Tables.
                // After this in the BIG SERVICE, the fields must be split and get their corresponding values
                oqSQL.Append("SELECT COLUMN_NAME AS TargetFieldValues FROM  Information_schema.COLUMNS");
                // Lists column names of the named table from INFORMATION_SCHEMA.COLUMNS in the
                // accessor's current database. The table name is matched exactly and without a
                // schema, so same-named tables in different schemas all contribute.
                oqSQL.Append(" WHERE  Table_Name = @TableName");
                // The search text is wrapped in % on both sides on the server, so it matches
                // anywhere in the column name. For input ate, columns Rate and DateTo both match.
                // Any % or _ in the input act as LIKE wildcards.
                oqSQL.Append(" AND  COLUMN_NAME LIKE '%' + @InputToSearch + '%'");
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                // Null arguments are bound as empty strings. An empty search term makes the
                // pattern %%, which matches every column of the table.
                oParameters.Add(oConn.GetINParameter("@TableName", tableName ?? string.Empty, DbType.String));
                oParameters.Add(oConn.GetINParameter("@InputToSearch", inputToSearch ?? string.Empty, DbType.String));

                orDataTable = oConn.GetDataTable(oqSQL.ToString(), oParameters.ToArray());
                // An empty result is returned as null, not as an empty table, so callers must test
                // for null before reading rows.
                if (orDataTable.Rows.Count > 0)
                    return orDataTable;
                else
                    return null;
            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace intact. This method writes no log
                // entries and no begin or end markers.
                throw;
            }
            finally
            {
                oConn = null;
                oqSQL = null;
            }
        }
        /// <summary>
        /// DB_SaveRCFM
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="filterName"></param>
        /// <param name="visibleYN"></param>
        /// <param name="targetField"></param>
        /// <param name="Id"></param>
        /// <param name="displayName"></param>
        /// <param name="targetFunction"></param>
        /// <param name="searchBy"></param>
        /// <param name="searchByValueField"></param>
        /// <returns></returns>
        internal bool DB_SaveRCFM(string templateId, string filterName, string visibleYN, string targetField, string Id, string displayName, string targetFunction, string searchBy, string searchByValueField)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                // Same pattern as DB_SaveRFM, applied to the common filters table. Exactly -99
                // inserts after a FILTERS duplicate check on RMW_Common_Filters_Metadata, and
                // anything else updates by RCFM_ID. No comparator or default min and max values
                // are stored here.
                if (Id.ToUpper().Equals("-99"))
                {
                    if (!DB_CheckDuplicateForCommonFiltersAndSorting(filterName, "FILTERS", templateId))
                    {
                        oQuery.Clear();
                        oQuery.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Filters_Metadata " + DB_Com_Methods.WRLC() + 
                            " (RCFM_Template_ID," +
                            "RCFM_Filter_Name," +
                            "RCFM_Visible_YN," +
                            "RCFM_Target_Field," +
                            "RCFM_Display_Name," +
                            "RCFM_Target_Function," +
                            "RCFM_Search_By," +
                            "RCFM_Search_By_ValueField) ");
                        oQuery.AppendLine(" values( ");
                        oQuery.AppendLine(" @RCFM_Template_ID ");
                        oQuery.AppendLine(" ,@RCFM_Filter_Name ");
                        oQuery.AppendLine(" ,@RCFM_Visible_YN ");
                        oQuery.AppendLine(" ,@RCFM_Target_Field ");
                        oQuery.AppendLine(" ,@RCFM_Display_Name ");
                        oQuery.AppendLine(" ,@RCFM_Target_Function ");
                        oQuery.AppendLine(" ,@RCFM_Search_By ");
                        oQuery.AppendLine(" ,@RCFM_Search_By_ValueField)");
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    oQuery.Clear();
                    // The update leaves RCFM_Template_ID and RCFM_Filter_Name unchanged and finds
                    // the row only by RCFM_ID.
                    oQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Filters_Metadata ");
                    oQuery.AppendLine(" SET RCFM_Visible_YN=@RCFM_Visible_YN ");
                    oQuery.AppendLine(" ,RCFM_Target_Field=@RCFM_Target_Field ");
                    oQuery.AppendLine(" ,RCFM_Display_Name=@RCFM_Display_Name ");
                    oQuery.AppendLine(" ,RCFM_Target_Function=@RCFM_Target_Function ");
                    oQuery.AppendLine(" ,RCFM_Search_By=@RCFM_Search_By ");
                    oQuery.AppendLine(" ,RCFM_Search_By_ValueField=@RCFM_Search_By_ValueField ");
                    oQuery.AppendLine("  WHERE RCFM_ID = @Id ");
                }

                oParameters.Add(oConn.GetINParameter("@RCFM_Template_ID", templateId, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCFM_Filter_Name", filterName, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCFM_Visible_YN", visibleYN, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCFM_Target_Field", targetField, DbType.String));
                oParameters.Add(oConn.GetINParameter("@Id", Id, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCFM_Display_Name", displayName, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCFM_Target_Function", targetFunction, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCFM_Search_By", searchBy, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCFM_Search_By_ValueField", searchByValueField, DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRCFM");
                if (oConn.ExecuteSQL(oQuery.ToString(), oParameters.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRCFM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRCFM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }

        /// <summary>
        /// DB_SaveRCSM
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="sortingName"></param>
        /// <param name="visibleYN"></param>
        /// <param name="targetField"></param>
        /// <param name="Id"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        internal bool DB_SaveRCSM(string templateId, string sortingName, string visibleYN, string targetField, string Id, string displayName)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                // Exactly -99 inserts into RMW_Common_Sorting_Metadata after a SORTING duplicate
                // check. Any other Id updates the visibility, target field and display name of the
                // row whose RCSM_ID matches.
                if (Id.ToUpper().Equals("-99"))
                {
                    if (!DB_CheckDuplicateForCommonFiltersAndSorting(sortingName, "SORTING", templateId))
                    {
                        oQuery.Clear();
                        oQuery.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Sorting_Metadata " + DB_Com_Methods.WRLC() + " (RCSM_Template_ID,RCSM_Sorting_Name,RCSM_Visible_YN,RCSM_Target_Field,RCSM_Display_Name) ");
                        oQuery.AppendLine(" values( ");
                        oQuery.AppendLine(" @RCSM_Template_ID ");
                        oQuery.AppendLine(" ,@RCSM_Sorting_Name ");
                        oQuery.AppendLine(" ,@RCSM_Visible_YN ");
                        oQuery.AppendLine(" ,@RCSM_Target_Field ");
                        oQuery.AppendLine(" ,@RCSM_Display_Name) ");
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    oQuery.Clear();
                    oQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Sorting_Metadata ");
                    oQuery.AppendLine(" SET RCSM_Visible_YN=@RCSM_Visible_YN ");
                    oQuery.AppendLine(" ,RCSM_Target_Field=@RCSM_Target_Field ");
                    oQuery.AppendLine(" ,RCSM_Display_Name=@RCSM_Display_Name ");
                    oQuery.AppendLine("  WHERE RCSM_ID = @Id ");
                }

                oParameters.Add(oConn.GetINParameter("@RCSM_Template_ID", templateId, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCSM_Sorting_Name", sortingName, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCSM_Visible_YN", visibleYN, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCSM_Target_Field", targetField, DbType.String));
                oParameters.Add(oConn.GetINParameter("@Id", Id, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RCSM_Display_Name", displayName, DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRCSM");
                if (oConn.ExecuteSQL(oQuery.ToString(), oParameters.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRCSM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRCSM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }

        /// <summary>
        /// DB_CheckDuplicateForCommonFiltersAndSorting
        /// </summary>
        /// <param name="FilterOrSortingName"></param>
        /// <param name="Mode"></param>
        /// <param name="TemplateId"></param>
        /// <returns></returns>
        internal bool DB_CheckDuplicateForCommonFiltersAndSorting(string FilterOrSortingName, string Mode, string TemplateId)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                DataTable oDt = new DataTable();
                // Mirrors DB_CheckDuplicateForFiltersAndSorting but reads the common filter and
                // sorting tables. FILTERS and SORTING are matched case-sensitively.
                if (Mode.Equals("FILTERS"))
                {
                    oQuery.AppendLine(" Select RCFM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Filters_Metadata " + DB_Com_Methods.WNLC() + " WHERE RCFM_Filter_Name=@FilterName AND RCFM_Template_Id=@TemplateId ");
                }
                else if (Mode.Equals("SORTING"))
                {
                    oQuery.AppendLine(" Select RCSM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Sorting_Metadata " + DB_Com_Methods.WNLC() + " WHERE RCSM_Sorting_Name=@FilterName AND RCSM_Template_Id=@TemplateId ");
                }

                oParameters.Add(oConn.GetINParameter("@FilterName", FilterOrSortingName.Trim(), DbType.String));
                oParameters.Add(oConn.GetINParameter("@TemplateId", TemplateId.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForCommonFiltersAndSorting");
                oDt = oConn.GetDataTable(oQuery.ToString(), oParameters.ToArray());
                if (oDt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_CheckDuplicateForCommonFiltersAndSorting' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_CheckDuplicateForCommonFiltersAndSorting");
                // oConn stays set, so DB_SaveRCFM and DB_SaveRCSM continue on the accessor they
                // created before calling this check.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// DB_GetRCFM
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        internal DataTable DB_GetRCFM(string TemplateID)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // RCFM_Filter_Name is resolved through the same RMW_Filters Common_Data rows that
                // DB_GetRFM uses. It is NULL when the stored name has no matching Misc1.
                oQuery.AppendLine("SELECT RCFM_ID,RCFM_Template_ID,CD.Data_Value AS RCFM_Filter_Name,RCFM_Visible_YN,RCFM_Target_Field,RCFM_Display_Name,RCFM_Target_Function,RCFM_Search_By, RCFM_Search_By_ValueField ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Filters_Metadata RFM WITH (NOLOCK) ");
                oQuery.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD ON RFM.RCFM_Filter_Name=CD.Misc1 AND CD.Data_Type='RMW_Filters' ");
                // A trimmed %% lists common filters for every template.
                if (!TemplateID.Trim().Equals("%%"))
                {
                    oQuery.AppendLine(" Where RFM.RCFM_Template_ID=@TemplateID");
                }
                oQuery.AppendLine(" ORDER BY RCFM_Filter_Name ");
                alParameters.Add(oConn.GetINParameter("@TemplateID", TemplateID.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRCFM");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRCFM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRCFM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_GetRCSM
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        internal DataTable DB_GetRCSM(string TemplateID)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                oQuery.AppendLine("SELECT RCSM_ID,RCSM_Template_ID,CD.Data_Value AS RCSM_Sorting_Name,RCSM_Visible_YN,RCSM_Target_Field,RCSM_Display_Name ");
                oQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Common_Sorting_Metadata RSM WITH (NOLOCK)");
                // Translates RCSM_Sorting_Name through the RMW_Sorting Common_Data rows, giving
                // NULL where no row matches. A trimmed %% below drops the template condition.
                oQuery.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD ON RSM.RCSM_Sorting_Name=CD.Misc1 AND CD.Data_Type='RMW_Sorting' ");
                if (!TemplateID.Trim().Equals("%%"))
                {
                    oQuery.AppendLine(" Where RSM.RCSM_Template_ID=@TemplateID ");
                }
                oQuery.AppendLine(" ORDER BY RCSM_Sorting_Name ");
                alParameters.Add(oConn.GetINParameter("@TemplateID", TemplateID.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRCSM");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRCSM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRCSM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// getPreview Data
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="SelectedLayoutCode"></param>
        /// <returns></returns>
        internal DataTable getPreview(string templateId, string SelectedLayoutCode)
        {
            try
            {
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                oLogger.WriteMethodBeginDebugSymbol();                
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Setup parameters
                oParam[0] = new SqlParameter("@Template_Id ", templateId);
                // The template id and selected layout code go to USP_GetPreviewData as
                // SqlParameter objects built directly, typed by SqlParameter from their string
                // values.
                oParam[1] = new SqlParameter("@SelectedLayoutCode ", SelectedLayoutCode);                
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable FROM SP : USP_GetPreviewData' inside FUNCTION: DB_getRMWMdata");
                // The table comes straight from the procedure; its columns are whatever
                // USP_GetPreviewData returns.
                return oConn.GetDataTableFromStProc("USP_GetPreviewData", oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'getPreview' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable FROM SP : USP_GetPreviewData' inside FUNCTION: DB_getRMWMdata");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }


        /// <summary>
        /// DB_GetLayoutCodes
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <returns></returns>
        internal DataTable DB_GetLayoutCodes(string TemplateID)
        {
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters = new List<IDbDataParameter>();
                // The template id is trimmed and passed as the only parameter of
                // USP_GetLayoutCodes. A null id throws at Trim before any call is made.
                alParameters.Add(oConn.GetINParameter("@TemplateID", TemplateID.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetLayoutCodes");
                return oConn.GetDataTableFromStProc("USP_GetLayoutCodes", alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetLayoutCodes' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetLayoutCodes");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                alParameters = null;
            }
        }

        /// <summary>
        /// Clone RMWM Template
        /// </summary>
        /// <param name="sourceTemplateId"></param>
        /// <param name="targetTemplateId"></param>
        /// <returns></returns>
        internal bool DB_CloneTemplate(string sourceTemplateId, string targetTemplateId)
        {
            try
            {
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                oLogger.WriteMethodBeginDebugSymbol();                
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The source and target ids are passed as given; this method checks neither of
                // them.
                oParam[0] = new SqlParameter("@sourceTemplateId ", sourceTemplateId);
                oParam[1] = new SqlParameter("@targetTemplateId ", targetTemplateId);
                oLogger.LogDebugMessage("Before Calling of 'ExecuteStoredProc FROM SP : USP_CloneRMWTemplate' inside FUNCTION: DB_CloneTemplate");
                // ExecuteStoredProc's bool is returned as the clone result. This method opens no
                // transaction of its own around the call.
                return oConn.ExecuteStoredProc("USP_CloneRMWTemplate", oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_CloneTemplate' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteStoredProc FROM SP : USP_CloneRMWTemplate' inside FUNCTION: DB_CloneTemplate");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        /// <summary>
        /// DB_GetRLSM
        /// </summary>
        /// <param name="TemplateID"></param>
        /// <param name="LayoutCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetRLSM(string TemplateID, string LayoutCode)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                alParameters = new List<IDbDataParameter>();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // SELECT * means the result columns follow the table's current definition. Adding
                // a column to RMW_LayoutStyle_Metadata therefore changes what callers receive.
                oQuery.AppendLine("SELECT * ");
                oQuery.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_LayoutStyle_Metadata RLSM WITH (NOLOCK) ");
                // Same four-way filter as DB_GetRAM: %% means any template, ALL means any layout
                // code, and both parameters are bound whichever form is built.
                if (!TemplateID.Trim().Equals("%%"))
                {
                    oQuery.AppendLine("Where RLSM.RLSM_Template_ID = @TemplateID ");

                    if (!LayoutCode.Equals("ALL"))
                    {
                        oQuery.AppendLine("AND RLSM.RLSM_Layout_Code = @LayoutCode ");
                    }
                }
                else
                {
                    if (!LayoutCode.Equals("ALL"))
                    {
                        oQuery.AppendLine("WHERE RLSM.RLSM_Layout_Code = @LayoutCode ");
                    }
                }
                oQuery.AppendLine("ORDER BY RLSM_Layout_Code ");
                alParameters.Add(oConn.GetINParameter("@TemplateID", TemplateID.Trim(), DbType.String));
                alParameters.Add(oConn.GetINParameter("@LayoutCode", LayoutCode.Trim(), DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_GetRLSM");
                return oConn.GetDataTable(oQuery.ToString(), alParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRLSM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetRLSM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                alParameters = null;
            }
        }


        /// <summary>
        /// DB_SaveRLSM
        /// </summary>
        /// <param name="objLayoutStyle"></param>
        /// <returns></returns>
        internal bool DB_SaveRLSM(DC_LayoutStyle objLayoutStyle)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> oParameters = new List<IDbDataParameter>();
                // -99 inserts a new layout style without any duplicate check, so every successful
                // -99 call adds a row. Any other RLSM_Id updates that row, including its template
                // and layout code. A null object or null RLSM_Id throws here.
                if (objLayoutStyle.RLSM_Id.ToUpper().Equals("-99"))
                {
                    oQuery.Clear();
                    // The table name has no common database prefix, so it resolves in the
                    // accessor's current database. The update text below does the same.
                    oQuery.AppendLine(" INSERT INTO RMW_LayoutStyle_Metadata " + DB_Com_Methods.WRLC() + " (RLSM_Template_ID, " +
                                         "RLSM_Layout_Code, " +
                                         "RLSM_Display_Header, " +
                                         "RLSM_Display_Row_Separator, " +
                                         "RLSM_CSS_Style) ");
                    oQuery.AppendLine(" VALUES( ");
                    oQuery.AppendLine(" @RLSM_Template_ID ");
                    oQuery.AppendLine(" ,@RLSM_Layout_Code ");
                    oQuery.AppendLine(" ,@RLSM_Display_Header ");
                    oQuery.AppendLine(" ,@RLSM_Display_Row_Separator ");
                    oQuery.AppendLine(" ,@RLSM_CSS_Style) ");
                    
                }
                else
                {
                    oQuery.Clear();
                    oQuery.AppendLine(" UPDATE RMW_LayoutStyle_Metadata ");
                    oQuery.AppendLine(" SET RLSM_Template_ID = @RLSM_Template_ID ");
                    oQuery.AppendLine(" ,RLSM_Layout_Code = @RLSM_Layout_Code ");
                    oQuery.AppendLine(" ,RLSM_Display_Header = @RLSM_Display_Header ");
                    oQuery.AppendLine(" ,RLSM_Display_Row_Separator = @RLSM_Display_Row_Separator ");
                    oQuery.AppendLine(" ,RLSM_CSS_Style = @RLSM_CSS_Style ");
                    oQuery.AppendLine("  WHERE RLSM_Id = @RLSM_Id ");
                }

                oParameters.Add(oConn.GetINParameter("@RLSM_Id", objLayoutStyle.RLSM_Id, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RLSM_Template_ID", objLayoutStyle.RLSM_Template_ID, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RLSM_Layout_Code", objLayoutStyle.RLSM_Layout_Code, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RLSM_Display_Header", objLayoutStyle.RLSM_Display_Header, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RLSM_Display_Row_Separator", objLayoutStyle.RLSM_Display_Row_Separator, DbType.String));
                oParameters.Add(oConn.GetINParameter("@RLSM_CSS_Style", objLayoutStyle.RLSM_CSS_Style, DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRLSM");
                // ExecuteSQL's bool is returned directly as the save result.
                return oConn.ExecuteSQL(oQuery.ToString(), oParameters.ToArray());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRLSM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRLSM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }


        /// <summary>
        /// DB to fetch Template Code based on the selection in the UI. This uses the Common function.
        /// </summary>
        /// <param name="sTemplateId"></param>
        /// <returns></returns>
        internal string DB_GetTemplateCode(string sTemplateId)
        {
            List<IDbDataParameter> alParameters = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                alParameters = new List<IDbDataParameter>();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                alParameters.Add(oConn.GetINParameter("@TemplateId", sTemplateId, DbType.String));
                oLogger.LogDebugMessage("Before Calling of 'ExecuteStringScalar' inside FUNCTION: DB_GetTemplateCode");
                // Calls the scalar function dbo.GetTemplateCode with the id and returns its value
                // as a string, with string.Empty given as the default value.
                return oConn.ExecuteStringScalar("SELECT [dbo].[GetTemplateCode] (@TemplateId)", alParameters.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                // throw; keeps the original stack trace, and unlike most methods here nothing is
                // logged for the error.
                throw;
            }
            finally
            {
                alParameters = null;
                oConn = null;
                oLogger.LogDebugMessage("After Calling of 'ExecuteStringScalar' inside FUNCTION: DB_GetTemplateCode");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// DB to fetch common functions based on the input Array. 
        /// </summary>
        /// <param name="arrFunctionNames"></param>
        /// <returns></returns>
        internal string DB_GetFunctionScript(string[] arrFunctionNames)
        {
            List<IDbDataParameter> alParameters = null;
            StringBuilder oQuery = null;
            string FunctionName = null;
            string Query = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                // Builds script text only; nothing in it is executed by this method, it is
                // returned to the caller.
                oQuery = new StringBuilder();

                // The script starts by switching to PELRORIO_COMMON. GO is a batch separator
                // understood by client tools such as sqlcmd and SQL Server Management Studio, not
                // by the server. The text therefore runs as written only through such a tool.
                oQuery.AppendLine(" USE PELRORIO_COMMON");
                oQuery.AppendLine(" GO");

                // A null array throws at Length. An empty array returns only the USE and GO lines.
                for (int i = 0; i < arrFunctionNames.Length; i++)
                {
                    // oConn is replaced with a new accessor on every iteration, rather than
                    // created once when null as in the other methods.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    alParameters = new List<IDbDataParameter>();
                    // Everything from the first ( onwards is dropped and the rest trimmed, so
                    // dbo.GetRate(@a, @b) becomes dbo.GetRate. A name without ( is used whole.
                    FunctionName = arrFunctionNames[i].Split('(')[0].Trim();
                    alParameters.Add(oConn.GetINParameter("@FunctionName", FunctionName, DbType.String));
                    // OBJECT_DEFINITION(OBJECT_ID(name)) returns the module's CREATE text. It
                    // returns NULL when the name matches no object in the accessor's database or
                    // the definition is not visible. A null or empty result leaves that name out
                    // of the script.
                    Query = oConn.ExecuteStringScalar("SELECT OBJECT_DEFINITION(OBJECT_ID(@FunctionName)) AS FunctionDetail", alParameters.ToArray(), string.Empty);
                    if (!string.IsNullOrEmpty(Query))
                    {
                        // For each function found, the script drops any existing object of that
                        // name whose type is a function, then recreates it. FN is scalar, IF
                        // inline table-valued, TF table-valued, and FS and FT are CLR functions.
                        oQuery.AppendLine(" IF EXISTS ( SELECT  * FROM sys.objects WHERE object_id = OBJECT_ID('" + FunctionName + "')");
                        oQuery.AppendLine(" AND type IN (N'FN', N'IF', N'TF', N'FS', N'FT') ) ");
                        oQuery.AppendLine(" DROP FUNCTION " + FunctionName);
                        oQuery.AppendLine("");
                        oQuery.AppendLine(" GO");
                        // SET ANSI_NULLS ON and SET QUOTED_IDENTIFIER ON each get their own batch
                        // before the CREATE text, because SQL Server records both settings with a
                        // function when it is created.
                        oQuery.AppendLine(" SET ANSI_NULLS ON");
                        oQuery.AppendLine(" GO");
                        oQuery.AppendLine(" SET QUOTED_IDENTIFIER ON");
                        oQuery.AppendLine(" GO");
                        // The stored definition is appended verbatim and closed with GO, so each
                        // function gets its own batch, as CREATE FUNCTION must be the first
                        // statement in a batch.
                        oQuery.AppendLine(Query);
                        oQuery.AppendLine(" GO");
                        oQuery.AppendLine("");
                    }
                }
                // The script lists functions in the order of arrFunctionNames, skipping names with
                // no definition.
                return oQuery.ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                alParameters = null;
                oConn = null;
                FunctionName = null;
                Query = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
  
        /// <summary>
        /// Get RMW Metadata Fields Data.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetRMWMetadataFields(string TemplateId, string LayoutCode)
        {
            try
            {
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                oLogger.WriteMethodBeginDebugSymbol();                
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Setup parameters
                oParam[0] = new SqlParameter("@TemplateId", TemplateId);
                // Template id and layout code go to USP_GetFilteredRMWMetadataFields as
                // SqlParameter objects built directly, and the table it returns is handed back
                // unchanged.
                oParam[1] = new SqlParameter("@Layoutcode", LayoutCode);
                oLogger.LogDebugMessage("Before Calling of 'ExecuteStoredProc FROM SP : USP_GetFilteredRMWMetadataFields' inside FUNCTION: DB_GetRMWMetadataFields");
                return oConn.GetDataTableFromStProc("USP_GetFilteredRMWMetadataFields", oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRMWMetadataFields' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteStoredProc FROM SP : USP_GetFilteredRMWMetadataFields' inside FUNCTION: DB_GetRMWMetadataFields");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }
        /// <summary>
        /// DB_GetRMWRowsColumns
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetRMWRowsColumns()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();                
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oLogger.LogDebugMessage("Before Calling of 'ExecuteStoredProc FROM SP : USP_GetRowColumnRMWFields' inside FUNCTION: DB_GetRMWRowsColumns");
                // USP_GetRowColumnRMWFields is called with a null parameter array, since this
                // method sends it no inputs.
                return oConn.GetDataTableFromStProc("USP_GetRowColumnRMWFields", null);

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRMWRowsColumns' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteStoredProc FROM SP : USP_GetRowColumnRMWFields' inside FUNCTION: DB_GetRMWRowsColumns");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }
        /// <summary>
        /// CheckDuplicate_RMWSequenceMetaData
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="RFMD_layout_code"></param>
        /// <returns></returns>
        internal bool CheckDuplicate_RMWSequenceMetaData(long templateId, string RFMD_layout_code)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParameters = new IDbDataParameter[2];
                // templateId is a long, so SqlParameter infers a bigint parameter for it, while
                // the layout code goes as a string.
                oParameters[0] = new SqlParameter("@templateId", templateId);
                oParameters[1] = new SqlParameter("@Rfmd_layout_code", RFMD_layout_code);
                DataTable oDt = new DataTable();
                // Looks in RMW_Metadata_Sequence for any row with this template and layout code.
                // TOP 1 suffices since only existence is tested.
                oQuery.AppendLine(" SELECT TOP 1 RFMD_Field_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Metadata_Sequence WITH (NOLOCK)");
                oQuery.AppendLine(" WHERE RFMD_TemplateId=@templateId  and Rfmd_layout_code = @Rfmd_layout_code ");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: CheckDuplicate_RMWSequenceMetaData");
                oDt = oConn.GetDataTable(oQuery.ToString(), oParameters);
                if (oDt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'CheckDuplicate_RMWSequenceMetaData' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: CheckDuplicate_RMWSequenceMetaData");
                // oConn is not cleared here either, so a caller can continue on the same accessor
                // after the check.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// DB_Save_RMWMetadataSequence
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="LayoutCode"></param>
        /// <param name="Rows"></param>
        /// <param name="Columns"></param>
        /// <returns></returns>
        internal bool DB_Save_RMWMetadataSequence(long TemplateId, string LayoutCode, string Rows, string Columns)
        {
            try
            {
                IDbDataParameter[] oParam = new IDbDataParameter[4];
                oLogger.WriteMethodBeginDebugSymbol();
                StringBuilder oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //Setup parameters
                oParam[0] = new SqlParameter("@RMWMS_TemplateId", TemplateId);
                // TemplateId is bound as a long, and the layout code, rows and columns as text.
                // USP_Insert_Update_RMW_Metadata_Sequence receives all four in one call, and its
                // bool outcome is returned.
                oParam[1] = new SqlParameter("@RMWMS_LayoutCode", LayoutCode);
                oParam[2] = new SqlParameter("@RMWMS_ROWS", Rows);
                oParam[3] = new SqlParameter("@RMWMS_COLUMNS", Columns);
                oLogger.LogDebugMessage("Before Calling of 'ExecuteStoredProc FROM SP : USP_Insert_Update_RMW_Metadata_Sequence' inside FUNCTION:  DB_Save_RMWMetadataSequence");
                return oConn.ExecuteStoredProc("USP_Insert_Update_RMW_Metadata_Sequence", oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in ' DB_Save_RMWMetadataSequence' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteStoredProc FROM SP : USP_Insert_Update_RMW_Metadata_Sequence' inside FUNCTION:  DB_Save_RMWMetadataSequence");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        /// <summary>
        /// DB_GetRMWSequenceRowsColumns
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="LayoutCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetRMWSequenceRowsColumns(long TemplateId, string LayoutCode)
        {
            StringBuilder oQuery = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParameters = new IDbDataParameter[2];
                oQuery = new StringBuilder();
                // Reads the stored row and column values for one template and layout. The table
                // name has no database prefix, so it resolves in the accessor's current database.
                oQuery.Append("SELECT RMWMS_ROWS AS Rows,RMWMS_COLUMNS as Columns FROM  RMW_Metadata_Sequence WITH(NOLOCK)");
                // TemplateId is a long, so concatenating it writes its decimal digits into the
                // text; for example 42 gives RMWMS_TemplateId = 42. The layout code is passed
                // through @LayoutCode.
                oQuery.Append(" WHERE  RMWMS_TemplateId = " + TemplateId);
                oQuery.Append(" AND  RMWMS_LayoutCode = @LayoutCode");
                //Setup parameters
                oParameters[0] = oConn.GetINParameter("@TemplateId", TemplateId.ToString(), DbType.String);
                // A null layout code becomes an empty string, which then matches only rows whose
                // RMWMS_LayoutCode is empty.
                oParameters[1] = oConn.GetINParameter("@LayoutCode", LayoutCode ?? string.Empty, DbType.String);
                return oConn.GetDataTable(oQuery.ToString(), oParameters);

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRMWSequenceRowsColumns' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of FUNCTION: DB_GetRMWSequenceRowsColumns");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
                
            }
        }
        /// <summary>
        /// DB_UpdateFieldGridData
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="LayoutCode"></param>
        /// <param name="fieldGridData"></param>
        /// <param name="actionData"></param>
        /// <returns></returns>
        internal DC_RMWDataOutput DB_UpdateFieldGridData(string TemplateId, string LayoutCode, DC_RMWSFieldData[] fieldGridData, DC_RMWActionsLinkData[] actionData)
        {
            StringBuilder oQuery = null;
            List<IDbDataParameter> oParameters = null;
            // fieldFail counts field updates whose ExecuteSQL reported false, and it decides which
            // message goes into fieldDataOutput.
            int fieldFail = 0;
            IDbDataParameter[] oParam ;
            string actionDataOutput = string.Empty;
            DataTable oDt = null;
            DC_RMWDataOutput objRMWDataOutput = null;
            DC_RMWActionsDataOutput[] rmwActionsDataOutput = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The output object is created up front and returned with only the parts that had
                // input. A part with no input leaves its property unset.
                objRMWDataOutput = new DC_RMWDataOutput();
                // One transaction is opened for the whole call. Each field and action statement
                // then commits or rolls back right after it runs. The branch near the end commits
                // when both inputs were empty.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // storing the field position data
                if (null != fieldGridData && fieldGridData.Length > 0)
                {
                    bool result = false;
                    string fieldDataOutput = String.Empty;
                    for (int i = 0; i < fieldGridData.Length; i++)
                    {
                        DC_RMWSFieldData queueInfo = fieldGridData[i];
                        // Null entries in fieldGridData are skipped and are not counted as
                        // failures.
                        if (null != queueInfo)
                        {
                            oQuery = new StringBuilder();
                            oParameters = new List<IDbDataParameter>();
                            // Only RFMD_DesignLabelID and RFMD_CSS_Style change, on the row
                            // matching template, field id and layout code together. A field id
                            // that belongs to another layout is left alone.
                            oQuery.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Fields_Metadata ");
                            oQuery.AppendLine(" SET RFMD_DesignLabelID=@DesignLabelID , RFMD_CSS_Style = @CssStyle  ");
                            oQuery.AppendLine("  WHERE RFMD_TemplateId= @Id  and RFMD_Field_Id = @FieldId");
                            oQuery.Append(" AND  RFMD_Layout_Code = @LayoutCode ");
                            oParameters.Add(oConn.GetINParameter("@Id", TemplateId, DbType.String));
                            // A null layout code is bound as an empty string.
                            oParameters.Add(oConn.GetINParameter("@LayoutCode", LayoutCode ?? string.Empty, DbType.String));
                            oParameters.Add(oConn.GetINParameter("@FieldId", queueInfo.FieldDisplayId, DbType.String));
                            oParameters.Add(oConn.GetINParameter("@DesignLabelID", queueInfo.DesignLabelID, DbType.String));
                            oParameters.Add(oConn.GetINParameter("@CssStyle", queueInfo.FieldStyle, DbType.String));
                            oLogger.LogDebugMessage("Before Calling of 'ExecuteSQL' inside FUNCTION: DB_UpdateFieldGridData");
                            if (oConn.ExecuteSQL(oQuery.ToString(), oParameters.ToArray()))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                result = true;
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                result = false;
                            }
                            // result is set by both branches above for each item, so fieldFail
                            // counts only items whose own statement failed.
                            if (result == false)
                            {
                                fieldFail++;
                            }    
                        }
                    }
                    // if any saving error occours throw the error message otherwise . data saved successfully message
                    if (fieldFail > 0)
                    {
                        // A single failure among many items is enough to produce the error
                        // message. The message does not say which items failed, and items that
                        // succeeded stay committed.
                        fieldDataOutput = "Error occured while storing fieldData";
                    }
                    else
                    {
                        fieldDataOutput = "Field data stored successfully";
                    }
                    objRMWDataOutput.fieldDataOutput = fieldDataOutput;
                }
                // storing the action links data
                if (null != actionData && actionData.Length > 0)
                {
                    // The output array is allocated with one null slot per input link. It is
                    // replaced below when the saved rows are read back; otherwise it is returned
                    // as allocated.
                    rmwActionsDataOutput = new DC_RMWActionsDataOutput[actionData.Length];
                    // actionDataId holds the RAM_Id of each successfully saved link at the same
                    // index as the input. Failed or null links leave 0 in their slot.
                    Int64[] actionDataId = new Int64[actionData.Length];
                    int loopInitiallize = 0;
                    // result is shared across iterations but is only read inside the non-null
                    // branch, after the current link's statement has set it.
                    bool result = false;
                    for (loopInitiallize = 0; loopInitiallize < actionData.Length; loopInitiallize++)
                    {
                        DC_RMWActionsDataOutput objActionsDataOutput = new DC_RMWActionsDataOutput ();
                        actionDataOutput = String.Empty;
                        // Execute the SAVE/Update based on the Mode.
                        oQuery = new StringBuilder();
                        DC_RMWActionsLinkData Link = actionData[loopInitiallize];
                        if (null == oConn)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }
                        if (Link != null)
                        {
                            // RAM_Id 0 marks a new link and selects insert; any other id selects
                            // update.
                            if (Link.RAM_Id == 0)
                            {
                                actionDataOutput = "I";
                            }
                            else
                            {
                                actionDataOutput = "U";
                            }
                            if(actionDataOutput == "I")
                            {
                                // This insert writes its values into the statement text through
                                // SqlLiteral instead of binding parameters. Every value is wrapped
                                // in single quotes, so numbers such as RAM_FieldPosition arrive as
                                // quoted text, and any non-text column receives them through SQL
                                // Server's implicit conversion.
                                oQuery.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..RMW_Actions_Metadata ").Append(DB_Com_Methods.WRLC());
                                oQuery.AppendLine("     (");
                                oQuery.AppendLine("      RAM_TemplateID,  ");
                                oQuery.AppendLine("     RAM_FieldName, ");
                                oQuery.AppendLine("      RAM_Layout_Code, ");
                                oQuery.AppendLine("      RAM_FieldPosition, ");
                                oQuery.AppendLine("      RAM_DisplayName, ");
                                oQuery.AppendLine("      RAM_TargetField, ");
                                oQuery.AppendLine("      RAM_VisibleYN, ");
                                oQuery.AppendLine("      RAM_CSS_Style, ");
                                oQuery.AppendLine("      RAM_ScreenOpenMode, ");
                                oQuery.AppendLine("      RAM_CSS_StyleTo_TargetField, ");
                                oQuery.AppendLine("      RAM_DataType, ");
                                oQuery.AppendLine("      RAM_NumberFormat ");
                                // OUTPUT inserted.RAM_Id makes the insert return the new row's
                                // RAM_Id as a one-row result, which ExecuteScalar reads below.
                                oQuery.AppendLine("      )  OUTPUT inserted.RAM_Id  ");
                                oQuery.AppendLine(" VALUES(");
                                oQuery.AppendLine("       '" + SqlLiteral(TemplateId) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_FieldName) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(LayoutCode) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_FieldPosition) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.DisplayName) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_TargetField) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_VisibleYN) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_DisplayFieldCssStyle) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_ScreenOpenMode) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_TargetFieldCSSStyle) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_DataType) + "'");
                                oQuery.AppendLine("       ,'" + SqlLiteral(Link.RAM_NumberFormat) + "')");
                                // ExecuteScalar returns the OUTPUT value, with "0" as the default,
                                // and Convert.ToInt64 turns it into a long. A missing value
                                // therefore yields 0, and the insert counts as failed.
                                long Id = Convert.ToInt64(oConn.ExecuteScalar(oQuery.ToString(), "0"));
                                if (Id > 0)
                                {
                                    // The new id is written back into the caller's link object, so
                                    // after the call the input array carries the generated ids.
                                    Link.RAM_Id = Id;
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                    result = true;
                                }
                                else
                                {
                                    // A failed insert rolls back here.
                                    oConn.RollBackTransaction(true);
                                    result = false;

                                }
                            }
                            // This is checked after the insert block rather than joined to it with
                            // else. An inserted link keeps actionDataOutput as I, so the update
                            // does not also run for it.
                            if (actionDataOutput == "U")
                            {
                                oQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata WITH (ROWLOCK) SET ");
                                oQuery.AppendLine(" RAM_DisplayName = @RAM_DisplayName  ");
                                oQuery.AppendLine(" ,RAM_TargetField = @RAM_TargetField  ");
                                oQuery.AppendLine(" ,RAM_VisibleYN = @RAM_VisibleYN  ");
                                // RAM_CSS_Style is set from @RAM_ApplyCssStyleTo, which is bound
                                // to the link's RAM_DisplayFieldCssStyle. The insert above fills
                                // the same column from that same property.
                                oQuery.AppendLine(" ,RAM_CSS_Style = @RAM_ApplyCssStyleTo  ");
                                oQuery.AppendLine(" ,RAM_ScreenOpenMode = @RAM_ScreenOpenMode  ");
                                oQuery.AppendLine(" ,RAM_CSS_StyleTo_TargetField = @RAM_CSS_StyleTo_TargetField  ");
                                oQuery.AppendLine(" ,RAM_DataType = @RAM_DataType  ");
                                oQuery.AppendLine(" ,RAM_NumberFormat = @RAM_NumberFormat  ");
                                oQuery.AppendLine(" ,RAM_FieldPosition = @RAM_FieldPosition  ");
                                // The update also requires the template and layout code to match,
                                // so an id from another template or layout updates nothing.
                                oQuery.AppendLine("  WHERE RAM_Id = @RAM_Id  and RAM_TemplateID = @RAM_TemplateID and RAM_Layout_Code = @RAM_Layout_Code ");
                                oParam = new IDbDataParameter[12];
                                oParam[0] = new SqlParameter("@RAM_TemplateID", TemplateId);
                                oParam[1] = new SqlParameter("@RAM_Layout_Code", LayoutCode);
                                oParam[2] = new SqlParameter("@RAM_Id", Link.RAM_Id);
                                oParam[3] = new SqlParameter("@RAM_DisplayName", Link.DisplayName);
                                oParam[4] = new SqlParameter("@RAM_TargetField", Link.RAM_TargetField);
                                oParam[5] = new SqlParameter("@RAM_VisibleYN", Link.RAM_VisibleYN);
                                oParam[6] = new SqlParameter("@RAM_ApplyCssStyleTo", Link.RAM_DisplayFieldCssStyle);
                                oParam[7] = new SqlParameter("@RAM_ScreenOpenMode", Link.RAM_ScreenOpenMode);
                                oParam[8] = new SqlParameter("@RAM_CSS_StyleTo_TargetField", Link.RAM_TargetFieldCSSStyle);
                                oParam[9] = new SqlParameter("@RAM_DataType", Link.RAM_DataType);
                                oParam[10] = new SqlParameter("@RAM_NumberFormat", Link.RAM_NumberFormat);
                                oParam[11] = new SqlParameter("@RAM_FieldPosition", Link.RAM_FieldPosition);
                                if (oConn.ExecuteSQL(oQuery.ToString(), oParam))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                    result = true;
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    result = false;
                                }
                            }
                            // Only links whose statement succeeded record their id; a failed link
                            // leaves 0 in its slot.
                            if (result)
                            {
                                actionDataId[loopInitiallize] = Link.RAM_Id;
                            }

                            
                        }
                    }
                    StringBuilder actionId = new StringBuilder();
                    // Builds a comma-separated list of the recorded ids. A comma follows each
                    // non-zero id except at the last index. Ids 5, 0, 7 give 5,7, and ids 5, 7, 0
                    // give 5,7, whose trailing comma TrimEnd removes below.
                    for (int index = 0; index < actionDataId.Length; index++)
                    {
                        if (actionDataId[index] > 0 && actionDataId[index] > 0 )
                        {

                            actionId.Append(actionDataId[index]);
                            if (index < (actionDataId.Length - 1))
                            {
                                actionId.Append(",");
                            }
                        }
                    }
                    oQuery = new StringBuilder();
                    // Reads the saved action rows back by id. The CASE substitutes RAM_FieldName
                    // when RAM_DisplayName is NULL. The query has no ORDER BY, so the row order is
                    // left to SQL Server.
                    oQuery.Append(" select RAM_Id,RAM_TemplateID, Ram_FieldName,CASE WHEN (LTRIM(RTRIM(RAM_DisplayName))) ='''' or RAM_DisplayName is null THEN RAM_FieldName ELSE RAM_DisplayName  END as RAM_DisplayName ,RAM_FieldPosition  from " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata with (Nolock)");
                    oQuery.Append(" where RAM_Id in (").Append(actionId.ToString().TrimEnd(',')).Append(") ");
                    // master data to update the ram_id .
                    if (actionId.Length > 0)
                    {
                        // The read-back runs only when at least one id was collected, since IN ()
                        // with an empty list is not valid T-SQL. With no ids, oDt stays null and
                        // the array of nulls is returned.
                        oDt = oConn.GetDataTable(oQuery.ToString());
                    }
                    if (oDt != null)
                    {
                        if (oDt.Rows.Count > 0)
                        {
                            // ToList from the extended-methods namespace turns the rows into
                            // DC_RMWActionsDataOutput objects, replacing the array of nulls
                            // allocated above.
                            rmwActionsDataOutput = oDt.ToList<DC_RMWActionsDataOutput>().ToArray();
                        }
                    }
                    
                    objRMWDataOutput.ActionsDataOutput = rmwActionsDataOutput;
                }
                // When both inputs are null or empty, no statement ran, so the transaction opened
                // above is committed here to close it.
                if ((null == fieldGridData || fieldGridData.Length == 0) && (null == actionData || actionData.Length == 0))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                return objRMWDataOutput;
            } 
            catch (Exception oEx)
            {
                // Any exception rolls back on the accessor, and the original exception is then
                // rethrown.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_SaveRCSM' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteSQL' inside FUNCTION: DB_SaveRCSM");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }


        /// <summary>
        /// DB_GetRMWMFieldData
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="LayoutCode"></param>
        /// <param name="noOfRows"></param>
        /// <param name="noOfColumns"></param>
        /// <returns></returns>
        internal DataTable DB_GetRMWMFieldData(string TemplateId, string LayoutCode,string noOfRows, string noOfColumns)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParameters = new IDbDataParameter[4];
                oQuery = new StringBuilder();
                // Selects the visible fields of one template and layout. Columns are renamed to
                // Template_Code, DesignLabelID, FieldDisplayName, FieldDisplayId, FieldVisibleYN
                // and FieldStyle.
                oQuery.Append("Select RFMD_TemplateId as Template_Code,RFMD_DesignLabelID AS DesignLabelID,RFMD_Field_Display_Name AS FieldDisplayName,RFMD_Field_Id AS FieldDisplayId,RFMD_Field_Visible_YN AS FieldVisibleYN,RFMD_CSS_Style AS FieldStyle  from RMW_Fields_Metadata with (NOLOCK)");
                oQuery.Append(" WHERE  RFMD_TemplateId = @TemplateId");
                oQuery.Append(" AND  RFMD_Layout_Code = @LayoutCode ");
                // The char 'Y' is concatenated between two quote characters, which puts the
                // literal 'Y' into the text.
                oQuery.Append(" AND   RFMD_Field_Visible_YN = '" + 'Y' + "' ");
                // The label range runs from Label0000 up to Label followed by the row count and
                // then the column count. With noOfRows 03 and noOfColumns 04 the upper bound is
                // Label0304. The comparison is textual, so both counts must be two-character,
                // zero-padded strings for the range to line up.
                oQuery.Append(" AND RFMD_DesignLabelID between 'Label" + "0000'" +
                              "and 'Label' + @noOfRows + @noOfColumns");
                // SUBSTRING(RFMD_DesignLabelID, 8, 2) takes characters 8 and 9, which in Label0304
                // are 04, the column part. Requiring it to be at most @noOfColumns drops labels
                // whose column lies beyond the grid even when they sort inside the range, such as
                // Label0207 for 4 columns.
                oQuery.Append(" And SUBSTRING(RFMD_DesignLabelID , 8, 2)" + "<= @noOfColumns");
                // Textual order of the design labels gives row-major order, so Label0102 comes
                // before Label0201.
                oQuery.Append(" order by RFMD_DesignLabelID asc");
                //Setup parameters
                oParameters[0] = oConn.GetINParameter("@TemplateId", TemplateId, DbType.String);
                oParameters[1] = oConn.GetINParameter("@LayoutCode", LayoutCode ?? string.Empty, DbType.String);
                // Null counts become empty strings. The upper bound is then just Label, and the
                // range is empty because Label0000 sorts after Label.
                oParameters[2] = oConn.GetINParameter("@noOfRows", noOfRows ?? string.Empty, DbType.String);
                oParameters[3] = oConn.GetINParameter("@noOfColumns", noOfColumns ?? string.Empty, DbType.String);
                return oConn.GetDataTable(oQuery.ToString(), oParameters);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetRMWMFieldData' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of FUNCTION: DB_GetRMWMFieldData");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }
        /// <summary>
        /// DB_GetTemplateData
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetTemplateData()
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // DISTINCT applies to the whole row, not just the parenthesised name, so each pair
                // of template name and id appears once.
                oQuery.AppendLine(" SELECT DISTINCT(TM.Template_Name),TM.Template_Id as Id from Template_Master TM with(NOLOCK) ");
                oQuery.AppendLine(" inner join RMW_Fields_Metadata RFM with(NOLOCK) on ");
                oQuery.AppendLine(" TM.Template_Id = RFM.RFMD_TemplateId ");
                // Only templates with at least one visible field are listed; the inner join drops
                // templates that have no field rows.
                oQuery.AppendLine("  where RFM.RFMD_Field_Visible_YN = 'Y' ");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: DB_getTemplateName");
                return oConn.GetDataTable(oQuery.ToString());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_getTemplateName' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_getTemplateName");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Get Action Link Data based on TemplateId and LayoutCode.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetActionLinksCommonData(string TemplateId, string LayoutCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                oParam[0] = oConn.GetINParameter("@TemplateId", TemplateId, DbType.String);
                oParam[1] = oConn.GetINParameter("@LayoutCode", LayoutCode, DbType.String);
                oLogger.LogDebugMessage("Before Calling of 'ExecuteStoredProc FROM SP : USP_GetFilteredActionDataFromCommon' inside FUNCTION:  DB_Save_RMWMetadataSequence");
                // Template id and layout code are bound as strings through GetINParameter and
                // passed to USP_GetFilteredActionDataFromCommon, whose table is returned
                // unchanged.
                return oConn.GetDataTableFromStProc("USP_GetFilteredActionDataFromCommon", oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetActionLinksCommonData' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetActionLinksCommonData");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }
        /// <summary>
        /// Get Action and Info field data from common data.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetActionsInfoFieldCommonData()
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oQuery = new StringBuilder();
                // Produces one row with two counts over Common_Data rows of type RMW_Actions.
                // ActionsLinkData counts those whose Misc1 contains Action, and InfoFieldData
                // those whose Misc1 contains InfoField. count(Misc1) skips NULLs, and a Misc1
                // containing both words is counted in both.
                oQuery.Append("SELECT Top 1( ");
                oQuery.Append(" select count(Misc1) from Common_Data as cd with(NOLOCK)  where cd.data_type = 'RMW_Actions'  and cd.Misc1 like '%Action%' ");
                oQuery.Append(" ) AS ActionsLinkData," );
                oQuery.Append(" (select count(Misc1) from Common_Data as cd  with(NOLOCK) where cd.data_type = 'RMW_Actions'  and cd.Misc1 like '%InfoField%' ");
                // The outer FROM only supplies a row for TOP 1 to return. If no RMW_Actions rows
                // exist, the result table is empty instead of holding two zeros.
                oQuery.Append(" ) AS InfoFieldData FROM Common_Data with(NOLOCK) where data_type = 'RMW_Actions' ");
                return oConn.GetDataTable(oQuery.ToString());
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetActionsInfoFieldCommonData' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of FUNCTION: DB_GetActionsInfoFieldCommonData");
                oLogger.WriteMethodEndDebugSymbol();
                oQuery = null;
                oConn = null;
            }
        }
        
        /// <summary>
        /// Get Actions Link Data From RMW Action Metadata
        /// </summary>
        /// <param name="TemplateId"></param>
        /// <param name="LayoutCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetActionsLinkData(string TemplateId, string LayoutCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                oParam[0] = oConn.GetINParameter("@TemplateId", TemplateId, DbType.String);
                oParam[1] = oConn.GetINParameter("@LayoutCode", LayoutCode, DbType.String);
                oLogger.LogDebugMessage("Before Calling of 'ExecuteStoredProc FROM SP : USP_GetPositionedRMWActionData' inside FUNCTION:  DB_GetActionsLinkData");
                // Returns the table from USP_GetPositionedRMWActionData for the template and
                // layout code exactly as received, both bound as strings.
                return oConn.GetDataTableFromStProc("USP_GetPositionedRMWActionData", oParam);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'DB_GetActionsLinkData' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: DB_GetActionsLinkData");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }
        /// <summary>
        /// CheckDuplicate_RMWActionsLinkData
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="layoutCode"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        internal bool CheckDuplicate_RMWActionsLinkData(string templateId, string layoutCode, string fieldName)
        {
            StringBuilder oQuery = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oQuery = new StringBuilder();
                if (null == oConn)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParameters = new IDbDataParameter[3];
                oParameters[0] = new SqlParameter("@templateId", templateId);
                oParameters[1] = new SqlParameter("@layoutCode", layoutCode);
                oParameters[2] = new SqlParameter("@fieldName", fieldName);
                DataTable oDt = new DataTable();
                oQuery.AppendLine(" SELECT TOP 1 RAM_FieldName FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RMW_Actions_Metadata WITH (NOLOCK)");
                // Matches template, layout and field name exactly, and the values are not trimmed
                // here, unlike in the other duplicate checks.
                oQuery.AppendLine(" WHERE RAM_TemplateID=@templateId  and RAM_Layout_Code = @layoutCode  and RAM_FieldName = @fieldName ");
                oLogger.LogDebugMessage("Before Calling of 'GetDataTable' inside FUNCTION: CheckDuplicate_RMWActionsLinkData");
                oDt = oConn.GetDataTable(oQuery.ToString(), oParameters);
                if (oDt.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in 'CheckDuplicate_RMWActionsLinkData' FUNCTION ");
                throw oEx;
            }
            finally
            {
                oQuery = null;
                // Unlike the other duplicate checks, this one clears oConn in its finally block. A
                // caller that keeps using the field must therefore create a new accessor
                // afterwards, as DB_SaveActionsLinkData does.
                oConn = null;
                oLogger.LogDebugMessage("After Calling of 'GetDataTable' inside FUNCTION: CheckDuplicate_RMWActionsLinkData");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Saves the Actions Link Data.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_SaveActionsLinkData(string TemplateId, string LayoutCode, DC_RMWActionsLinkData[] actionsLinkData)
        {
            
            IDbDataParameter[] oParam ;
             string actionDataOutput = string.Empty;
            DataTable oDt = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                StringBuilder oQuery = new StringBuilder();
                // Execute the SAVE/Update based on the Mode.
                if (null !=  actionsLinkData && actionsLinkData.Length > 0)
                {
                    // Each link is saved by its own procedure call, and this method opens no
                    // transaction around the loop.
                    foreach (DC_RMWActionsLinkData lInfo in actionsLinkData)
                    {
                        oParam = new IDbDataParameter[14];
                        // Existence is checked with the method's TemplateId and LayoutCode plus
                        // the link's field name; a match sends mode U, otherwise I. The values
                        // actually sent for storage come from the link's own RAM_TemplateID and
                        // LayoutCode.
                        if ( CheckDuplicate_RMWActionsLinkData(TemplateId, LayoutCode, lInfo.RAM_FieldName))
                        {
                            actionDataOutput = "U";
                        }
                        else
                        {
                            actionDataOutput = "I";
                        }
                        // The check above cleared oConn, so it must be recreated here on every
                        // iteration before the procedure call.
                        if (null == oConn)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }
                        oParam[0] = new SqlParameter("@RAM_TemplateID", lInfo.RAM_TemplateID);
                        oParam[1] = new SqlParameter("@RAM_FieldName", lInfo.RAM_FieldName);
                        oParam[2] = new SqlParameter("@RAM_DisplayName", lInfo.DisplayName);
                        oParam[3] = new SqlParameter("@RAM_TargetField", lInfo.RAM_TargetField);
                        oParam[4] = new SqlParameter("@RAM_VisibleYN", lInfo.RAM_VisibleYN);
                        oParam[5] = new SqlParameter("@RAM_CSS_Style", lInfo.RAM_DisplayFieldCssStyle);
                        oParam[6] = new SqlParameter("@RAM_ScreenOpenMode", lInfo.RAM_ScreenOpenMode);
                        oParam[7] = new SqlParameter("@RAM_CSS_StyleTo_TargetField", lInfo.RAM_TargetFieldCSSStyle);
                        oParam[8] = new SqlParameter("@RAM_Layout_Code", lInfo.LayoutCode);
                        oParam[9] = new SqlParameter("@RAM_DataType", lInfo.RAM_DataType);
                        oParam[10] = new SqlParameter("@RAM_NumberFormat", lInfo.RAM_NumberFormat);
                        oParam[11] = new SqlParameter("@RAM_Id", lInfo.RAM_Id);
                        oParam[12] = new SqlParameter("@RAM_FieldPosition", lInfo.RAM_FieldPosition);
                        oParam[13] = new SqlParameter("@Mode", actionDataOutput);
                        oLogger.LogDebugMessage("Before Calling of 'ExecuteStoredProc FROM SP : USP_Insert_Update_RMW_Metadata_Sequence' inside FUNCTION:  DB_Save_RMWMetadataSequence");
                        // oDt is overwritten for each link, so the returned table is the one from
                        // the last link's call. A null link throws at lInfo.RAM_FieldName above
                        // and surfaces as a FaultException.
                        oDt = oConn.GetDataTableFromStProc("USP_Insert_Update_RMW_ActionsLink_Metadata", oParam);
                    }
                }
                // Null or empty input skips the loop and returns null.
                return oDt;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("Error " + oEx.GetBaseException().Message + " Occured in ' DB_Save_RMWMetadataSequence' FUNCTION ");
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oLogger.LogDebugMessage("After Calling of 'ExecuteStoredProc FROM SP : USP_Insert_Update_RMW_Metadata_Sequence' inside FUNCTION:  DB_Save_RMWMetadataSequence");
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

    }
}
