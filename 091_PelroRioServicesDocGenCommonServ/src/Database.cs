/*
 * Builds and runs the T-SQL behind the document-generation service against the common database. It
 * reads and edits COMMON_DATA rows of four docgen data types, lists those types and reads the
 * docgen Config_Settings rows. Each method gets a new accessor from the database factory,
 * assembles the statement in a StringBuilder and returns either the accessor's DataTable or its
 * Boolean result. On failure it logs the inner exception, or the exception itself, and throws a
 * new Exception holding only the message. The finally block writes a log line on both the success
 * path and the failure path.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.DocGen.CommonServices
{
    /// <summary>
    /// To handle the database operations on the DB
    /// </summary>
    internal class Database
    {
        /// <summary>
        /// CommonServices supplies this logger, and every error and completion line goes through
        /// it; the class does no null check on it.
        /// </summary>
        Logger oLogger;
        public Database(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted literal: it's becomes
        /// it''s. Null comes back as null, and string concatenation turns null into an empty
        /// string, so a null value becomes '' in the statement.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region  Common_Data
        internal DataTable GetDocGenCommonData()
        {
            IFINIQDBAccess objDBAccessor = null;
            StringBuilder objGetQuery = null;
            try
            {

                // Each call takes a fresh accessor for the common database, so nothing is kept
                // between calls.
                objDBAccessor =PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objGetQuery = new StringBuilder();
                objGetQuery.AppendLine(" SELECT CD.DATA_TYPE");
                objGetQuery.AppendLine(" , CD.DATA_VALUE");
                objGetQuery.AppendLine(" , CD.CD_ID");
                objGetQuery.AppendLine(" , CD.COMMONDATA_ID");
                objGetQuery.AppendLine(" , CD.ENTITY_ID");
                objGetQuery.AppendLine(" , EM.ENTITY_NAME");
                objGetQuery.AppendLine(" , CD.DATA_VALUE_OLD");
                objGetQuery.AppendLine(" FROM ");
                // The two dots give a database-qualified table name with the default schema.
                // NOLOCK reads without shared locks, so rows that another transaction is still
                // writing can appear.
                objGetQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Common_data AS CD WITH(NOLOCK) ");
                // LEFT JOIN keeps common-data rows whose ENTITY_ID has no Entity_Master match;
                // their ENTITY_NAME comes back null.
                objGetQuery.AppendLine(" LEFT JOIN ");
                objGetQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master AS EM WITH(NOLOCK) ");
                objGetQuery.AppendLine(" ON CD.ENTITY_ID = EM.ENTITY_ID ");
                objGetQuery.AppendLine(" WHERE ");
                // GetDocGenDataTypes filters on the same four data types. Keep both lists
                // identical so the type list and these rows agree.
                objGetQuery.AppendLine(" CD.DATA_TYPE IN ('DocGenDataType', 'DocGenSkipCurrencyRoundigForTransactionType', 'DocGenTransactionType', 'DocGenTransposeTableBookmark') ");
                return objDBAccessor.GetDataTable(objGetQuery.ToString());
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one, otherwise the exception itself.
                oLogger.LogErrorMessage("Error in function 'GetDocGenCommonData' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                // finally runs after both return and throw, so this line is also written after the
                // error line.
                oLogger.LogErrorMessage("GetDocGenCommonData successful");
                objGetQuery = null;
            }
        }

        internal Boolean InsertDocGenCommonData(DC_DocGenCommonData docGenCommonData)
        {
            IFINIQDBAccess objDBAccessor = null;
            StringBuilder objGetQuery = null;

            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               
                
                objGetQuery = new StringBuilder();
                objGetQuery.AppendLine(" INSERT INTO ");
                objGetQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..COMMON_DATA ");
                objGetQuery.AppendLine(" (DATA_TYPE, DATA_VALUE, ENTITY_ID");
                // The column list and the values list test data_value_old the same way, so they
                // gain or lose the extra column together. Changing only one test would leave the
                // column and value counts unequal.
                if (docGenCommonData.data_value_old != "" && docGenCommonData.data_value_old != null)
                {
                    objGetQuery.AppendLine(", DATA_VALUE_OLD) ");
                }
                else
                {
                    objGetQuery.AppendLine(")");
                }
                
               
                objGetQuery.AppendLine(" VALUES (");
                // Data_Type and Data_Value are trimmed and quoted, while entity_id goes in as a
                // bare number. A null Data_Type or Data_Value throws on Trim and lands in the
                // catch. Example: type t, value v, entity 5 and old value x give (DATA_TYPE,
                // DATA_VALUE, ENTITY_ID, DATA_VALUE_OLD) VALUES ('t', 'v', 5, 'x').
                objGetQuery.AppendLine("'" + EscapeSqlLiteral(docGenCommonData.Data_Type.Trim()) + "', '" + EscapeSqlLiteral(docGenCommonData.Data_Value.Trim()) + "', " + docGenCommonData.entity_id.ToString()  );
                if (docGenCommonData.data_value_old != "" && docGenCommonData.data_value_old != null)
                {
                    // Unlike the other two strings, the old value is not trimmed.
                    objGetQuery.AppendLine(", '" + EscapeSqlLiteral(docGenCommonData.data_value_old) + "')");
                }
                else
                {
                    objGetQuery.AppendLine(")");
                }
                
                return objDBAccessor.ExecuteSQL(objGetQuery.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'InsertDocGenCommonData' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oLogger.LogErrorMessage("InsertDocGenCommonData successful");
                objDBAccessor = null;
                objGetQuery = null;
            }
        }

        internal Boolean UpdateDocGenCommonData(DC_DocGenCommonData docGenCommonData)
        {
            IFINIQDBAccess objDBAccessor = null;
            StringBuilder objGetQuery = null;
            try
            {

                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objGetQuery = new StringBuilder();
                objGetQuery.AppendLine(" UPDATE ");
                objGetQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..COMMON_DATA ");
                objGetQuery.AppendLine(" SET ");
                // Only DATA_VALUE changes; DATA_TYPE and ENTITY_ID pick the rows, narrowed to the
                // row of the given CommonData_ID when one is given.
                objGetQuery.AppendLine(" DATA_VALUE = '" + EscapeSqlLiteral(docGenCommonData.Data_Value) + "'");
                objGetQuery.AppendLine(" WHERE");
                objGetQuery.AppendLine(" DATA_TYPE = '" + EscapeSqlLiteral(docGenCommonData.Data_Type) + "'");
                // entity_id is written here as quoted text, for example ENTITY_ID = '5'.
                objGetQuery.AppendLine(" AND ENTITY_ID = '" + docGenCommonData.entity_id.ToString() + "'");
                // Without a CommonData_ID, every row of that type and entity gets the new value.
                if (docGenCommonData.CommonData_ID != "" && docGenCommonData.CommonData_ID != null)
                {
                    objGetQuery.AppendLine(" AND COMMONDATA_ID = @CommonDataID");
                }




                // The @CommonDataID parameter is passed whether or not the clause uses it. The ??
                // "" keeps its value non-null when CommonData_ID is null.
                return objDBAccessor.ExecuteSQL(objGetQuery.ToString(), new IDbDataParameter[] { objDBAccessor.GetINParameter("@CommonDataID", docGenCommonData.CommonData_ID ?? "", DbType.String) });
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdateDocGenCommonData' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oLogger.LogErrorMessage("InsertDocGenCommonData successful");
                objGetQuery = null;
            }
        }

        internal Boolean DeleteDocGenCommonData(DC_DocGenCommonData docGenCommonData)
        {
            IFINIQDBAccess objDBAccessor = null;
            StringBuilder objGetQuery = null;
            try
            {

                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objGetQuery = new StringBuilder();
                objGetQuery.AppendLine(" DELETE FROM ");
                objGetQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..COMMON_DATA ");
                objGetQuery.AppendLine(" WHERE ");
                // Type and value are matched untrimmed, so any surrounding spaces must equal the
                // stored text.
                objGetQuery.AppendLine(" DATA_TYPE = '" + EscapeSqlLiteral(docGenCommonData.Data_Type) + "'");
                objGetQuery.AppendLine(" AND DATA_VALUE = '" + EscapeSqlLiteral(docGenCommonData.Data_Value) + "'");
                // entity_id 0 leaves out the entity filter. Example: type t, value v and entity 0
                // remove every (t, v) row, while entity 5 removes only those with ENTITY_ID 5.
                if (docGenCommonData.entity_id != 0)
                {
                    objGetQuery.AppendLine(" AND ENTITY_ID = '" + docGenCommonData.entity_id.ToString() + "'");
                }
                return objDBAccessor.ExecuteSQL(objGetQuery.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DeleteDocGenCommonData' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oLogger.LogErrorMessage("InsertDocGenCommonData successful");
                objGetQuery = null;
            }
        }

        #endregion

        #region Data_Types
        internal DataTable GetDocGenDataTypes()
        {
            IFINIQDBAccess objDBAccessor = null;
            StringBuilder objGetQuery = null;
            try
            {

                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objGetQuery = new StringBuilder();
                // DISTINCT returns each type once, and a type appears only if at least one row of
                // it exists.
                objGetQuery.AppendLine(" SELECT DISTINCT DATA_TYPE");
                objGetQuery.AppendLine(" FROM ");
                objGetQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Common_data WITH(NOLOCK) ");
                objGetQuery.AppendLine(" WHERE DATA_TYPE IN ('DocGenDataType', 'DocGenSkipCurrencyRoundigForTransactionType', 'DocGenTransactionType', 'DocGenTransposeTableBookmark') ");
                
                return objDBAccessor.GetDataTable(objGetQuery.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetDocGenDataTypes' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oLogger.LogErrorMessage("InsertDocGenCommonData successful");
                
                objGetQuery = null;
            }
        }
        #endregion


        #region Config_Data
        /// <summary>
        /// Reads the docgen section of Config_Settings. The selected column names match the
        /// DC_ConfigData property names, and unlike the other reads this one uses no NOLOCK hint.
        /// </summary>
        internal DataTable GetConfigData()
        {
            IFINIQDBAccess objDBAccessor = null;
            StringBuilder objGetQuery = null;
            try
            {

                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objGetQuery = new StringBuilder();
                objGetQuery.AppendLine(" SELECT Setting_Id");
                objGetQuery.AppendLine(",Setting_Name");
                objGetQuery.AppendLine(",Default_Value");
                objGetQuery.AppendLine(",Setting_Level");
                objGetQuery.AppendLine(",Created_By");
                objGetQuery.AppendLine(",Created_At");
                objGetQuery.AppendLine(" FROM ");
                objGetQuery.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings");
                objGetQuery.AppendLine(" WHERE");
                objGetQuery.AppendLine("Setting_Section='docgen' ");
                return objDBAccessor.GetDataTable(objGetQuery.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetConfigData' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oLogger.LogErrorMessage("InsertDocGenCommonData successful");

                objGetQuery = null;
            }
        }
        #endregion
    }
}
