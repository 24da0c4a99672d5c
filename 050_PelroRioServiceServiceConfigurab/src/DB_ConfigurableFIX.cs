/*
 * Each read method asks PELRORIO_DB_FACTORY for an accessor on DBN.CommonDBName, turns its
 * arguments into trimmed string parameters, runs a parameterized SELECT or stored procedure, and
 * hands back the DataTable. The list methods form a chain: the session ID narrows product types,
 * then directions, message types and events, and the same five values later select dictionary and
 * alias rows. Read failures are logged here and rethrown as a new Exception that keeps only the
 * message. The two save methods call update procedures and let exceptions pass up without logging.
 */
using System;
using System.Collections.Generic;
using System.Data;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
 
namespace PelroRio.Service.Service_ConfigurableFIX
{
    /// <summary>
    /// Data access for the cascading lists and the dictionary and schema edits; every query reads
    /// tables in the common database named by the PELRORIO_DBN instance.
    /// </summary>
    class DB_ConfigurableFIX
    {
        /// <summary>
        /// Every method of an instance uses this field. Read methods reset it to null in finally,
        /// while the save methods leave their accessor assigned.
        /// </summary>
        private IFINIQDBAccess dbConn;
        /// <summary>
        /// Supplied by the caller and used only for the error messages of the read methods.
        /// </summary>
        private Logger oLogger;
 
        internal DB_ConfigurableFIX(Logger pLogger)
        {
            oLogger = pLogger;
        }
       
        /// <summary>
        /// Lists every session row's ID and code with no filter; the two selected column names
        /// match the properties of DropDownSessionCode.
        /// </summary>
        public DataTable FillDropDownSessionCode()
        {
            DataTable result = new DataTable();
            try
            {
                string sqlSelect = "SELECT SD_ID, SD_SessionCode FROM " + PELRORIO_DBN.Instance().CommonDBName + "..SessionDetails WITH(NOLOCK)";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                result = dbConn.GetDataTable(sqlSelect.ToString());
                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                // Logs the inner exception if there is one, else the exception itself, including
                // its stack trace.
                oLogger.LogErrorMessage("Error in function 'FillDropDownSessionCode' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                // Only the message travels onward: the service layer receives a plain Exception
                // with no inner exception, and logs it again.
                throw new Exception(e.Message);
            }
            finally
            {
                // Runs on success and on failure, so the field holds no accessor once this method
                // has returned.
                dbConn = null;
            }
            return result;
        }



        /// <summary>
        /// Returns the distinct product types recorded for one session. The long ID is bound as a
        /// string parameter, so 42 is sent as "42", and the session is the only filter.
        /// </summary>
        public DataTable FillDropDownProductType(long ID)
        {
            DataTable result = new DataTable();
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);            
                String sqlSelect;
                IDbDataParameter[] dbParams = null;

                dbParams = new IDbDataParameter[1];
                dbParams[0] = dbConn.GetINParameter("@MD_SD_ID", ID.ToString().Trim(), DbType.String);

                sqlSelect = "SELECT DISTINCT MD_ProductType FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MessageDetails WITH(NOLOCK) WHERE MD_SD_ID = @MD_SD_ID";

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                
                result = dbConn.GetDataTable(sqlSelect.ToString(), dbParams);
                
                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'FillDropDownProductType' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                dbConn = null;
            }
            return result;
        }


        /// <summary>
        /// Third list in the chain: distinct directions for one session and product type. A null
        /// ProductType fails at Trim with a NullReferenceException, which is logged and rethrown
        /// like any query error.
        /// </summary>
        public DataTable FillDropDownDirection(long ID, string ProductType)
        {
            DataTable result = new DataTable();
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);            
                String sqlSelect;
                IDbDataParameter[] dbParams = null;

                dbParams = new IDbDataParameter[2];
                dbParams[0] = dbConn.GetINParameter("@MD_SD_ID", ID.ToString().Trim(), DbType.String);
                dbParams[1] = dbConn.GetINParameter("@MD_Product_Type", ProductType.Trim(), DbType.String);
               
                sqlSelect = "SELECT DISTINCT MD_Direction FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MessageDetails WITH(NOLOCK) WHERE MD_SD_ID = @MD_SD_ID AND MD_ProductType = @MD_Product_Type";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);               
                result = dbConn.GetDataTable(sqlSelect.ToString(), dbParams);

                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'FillDropDownMessageType' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                dbConn = null;
            }
            return result;
        }



        /// <summary>
        /// Distinct message types for a session, product type and direction. Each argument is
        /// trimmed, so " OUT " and "OUT" bind the same parameter value.
        /// </summary>
        public DataTable FillDropDownMessageType(long ID, string ProductType, string Direction)
        {
            DataTable result = new DataTable();
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);            
                String sqlSelect;
                IDbDataParameter[] dbParams = null;

                dbParams = new IDbDataParameter[3];
                dbParams[0] = dbConn.GetINParameter("@MD_SD_ID", ID.ToString().Trim(), DbType.String);
                dbParams[1] = dbConn.GetINParameter("@MD_Product_Type", ProductType.Trim(), DbType.String);
                dbParams[2] = dbConn.GetINParameter("@MD_Direction", Direction.Trim(), DbType.String);

                sqlSelect = "SELECT DISTINCT MD_MessageType FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MessageDetails WITH(NOLOCK) WHERE MD_SD_ID = @MD_SD_ID AND MD_ProductType = @MD_Product_Type AND MD_Direction = @MD_Direction";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);               
                result = dbConn.GetDataTable(sqlSelect.ToString(), dbParams);

                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'FillDropDownMessageType' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                dbConn = null;
            }
            return result;
        }


        /// <summary>
        /// Returns distinct MD_Event values, which the contract carries as DropDownMessageSubType.
        /// The four arguments are the choices made in the earlier lists, with MsgType matched
        /// against MD_MessageType.
        /// </summary>
        public DataTable FillDropDownMessageSubType(long ID, string ProductType, string Direction, string MsgType)
        {
            DataTable result = new DataTable();
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);            
                String sqlSelect;
                IDbDataParameter[] dbParams = null;

                dbParams = new IDbDataParameter[4];
                dbParams[0] = dbConn.GetINParameter("@MD_SD_ID", ID.ToString().Trim(), DbType.String);
                dbParams[1] = dbConn.GetINParameter("@MD_Product_Type", ProductType.Trim(), DbType.String);
                dbParams[2] = dbConn.GetINParameter("@MD_Direction", Direction.Trim(), DbType.String);
                dbParams[3] = dbConn.GetINParameter("@MD_MessageType", MsgType.Trim(), DbType.String);

                sqlSelect = "SELECT DISTINCT MD_Event FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MessageDetails WITH(NOLOCK) WHERE MD_SD_ID = @MD_SD_ID AND MD_ProductType = @MD_Product_Type AND MD_Direction = @MD_Direction AND MD_MessageType = @MD_MessageType";
               
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);               
                result = dbConn.GetDataTable(sqlSelect.ToString(), dbParams);

                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'FillDropDownMessageSubType' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                dbConn = null;
            }
            return result;
        }
      


        /// <summary>
        /// Fetches the dictionary and XSD texts for one message, identified by all five list
        /// choices; msgsubtype is matched against MD_Event.
        /// </summary>
        public DataTable DB_getDataDictionary(long ID, string ProductType, string Direction, string msgType, string msgsubtype)
        {
            DataTable result = new DataTable();
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                          
                String sqlSelect;
                IDbDataParameter[] dbParams = null;

                dbParams = new IDbDataParameter[5];
                dbParams[0] = dbConn.GetINParameter("@MD_SD_ID", ID.ToString().Trim(), DbType.String);
                dbParams[1] = dbConn.GetINParameter("@MD_Product_Type", ProductType.Trim(), DbType.String);
                dbParams[2] = dbConn.GetINParameter("@MD_Direction", Direction.Trim(), DbType.String);
                dbParams[3] = dbConn.GetINParameter("@MD_MessageType", msgType.Trim(), DbType.String);
                dbParams[4] = dbConn.GetINParameter("@MD_MessageSubType", msgsubtype.Trim(), DbType.String);
              
                // The LEFT JOIN keeps the message row even when no TagDetails rows match, and the
                // TD_ columns are then null. When tags match there is one row per tag, each
                // repeating the MD_ columns. For example, a message with three tags gives three
                // rows that share the same original and modified dictionary.
                sqlSelect = "SELECT MD_originalDataDictionary, MD_modifiedDataDictionary, MD_SourceXSD, MD_SourceDatadictionary, TD_TagNo, TD_OriginalXSD, TD_TagName, TD_ModifiedXSD from  " + PELRORIO_DBN.Instance().CommonDBName + "..MessageDetails WITH(NOLOCK) LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + " ..TagDetails WITH(NOLOCK) ON MD_SD_ID = TD_SD_ID AND MD_ID = TD_MD_ID WHERE MD_SD_ID = @MD_SD_ID AND MD_ProductType = @MD_Product_Type AND MD_Direction = @MD_Direction AND MD_MessageType = @MD_MessageType AND MD_Event = @MD_MessageSubType";
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                result = dbConn.GetDataTable(sqlSelect.ToString(), dbParams);

                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getDataDictionary' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                dbConn = null;
            }
            return result;
        }

   
        internal bool Save_modifieddictionary(string Modified_Data, long ID, string ProductType, string Direction, string msgType, string msgsubtype)
        {
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable result = new DataTable();
                var dbParams = new List<IDbDataParameter>();

                // Every value, including the numeric ID, is trimmed and sent as a string. A null
                // Modified_Data or selector throws here, before the procedure runs.
                dbParams.Add(dbConn.GetINParameter("@Modified_Data", Modified_Data.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@ID", ID.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@ProductType", ProductType.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@Direction", Direction.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@msgType", msgType.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@Event", msgsubtype.ToString().Trim(), DbType.String));

                if (dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_Configurable_Fix", dbParams.ToArray()))
                    return true;

                return false;
            }

            catch (Exception ex)
            {

                // The exception reaches the service layer without being logged here; the service
                // operation logs it.
                throw ex;
            }
        }



        internal bool Save_modifiedXSD(string XSD_Data,string TagNo,string TagName ,string ID,string ProductType,string MessageType , string Direction, string MsgSubType)
        {
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable result = new DataTable();
                var dbParams = new List<IDbDataParameter>();

                dbParams.Add(dbConn.GetINParameter("@XSD_Data", XSD_Data.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@TagNo", TagNo.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@TagName", TagName.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@TD_SD_ID", ID.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@ProductType", ProductType.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@MessageType", MessageType.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@Direction", Direction.ToString().Trim(), DbType.String));
                dbParams.Add(dbConn.GetINParameter("@Event", MsgSubType.ToString().Trim(), DbType.String));

                if(dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_XSD", dbParams.ToArray()))               
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

       
        /// <summary>
        /// Reads the name cell that getAliasNames later splits. It selects MD_FunctionName for
        /// view_type "View", or MD_AppTableName for "AppTable" or "App Table". The comparison is
        /// exact, so "view" or "apptable" matches neither.
        /// </summary>
        public DataTable DB_getAliasNames(long ID, string ProductType, string Direction, string msgType, string msgsubtype, string view_type)
        {
            DataTable result = new DataTable();
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);                   
                String sqlSelect;
                IDbDataParameter[] dbParams = null;

                dbParams = new IDbDataParameter[5];
                dbParams[0] = dbConn.GetINParameter("@MD_SD_ID", ID.ToString().Trim(), DbType.String);
                dbParams[1] = dbConn.GetINParameter("@MD_Product_Type", ProductType.Trim(), DbType.String);
                dbParams[2] = dbConn.GetINParameter("@MD_MessageType", msgType.Trim(), DbType.String);
                dbParams[3] = dbConn.GetINParameter("@MD_Direction", Direction.Trim(), DbType.String);
                dbParams[4] = dbConn.GetINParameter("@MD_MessageSubType", msgsubtype.Trim(), DbType.String);

                if (view_type == "View")
                {
                    sqlSelect = "SELECT MD_FunctionName FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MessageDetails WITH(NOLOCK) WHERE MD_SD_ID = @MD_SD_ID AND MD_ProductType = @MD_Product_Type AND MD_MessageType = @MD_MessageType AND MD_Direction = @MD_Direction AND MD_Event = @MD_MessageSubType";
                }
                else if (view_type == "AppTable" || view_type == "App Table")
                {
                    // The alias gives both branches the same column name. The caller reads the
                    // first cell by index either way.
                    sqlSelect = "SELECT MD_AppTableName AS MD_FunctionName FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..MessageDetails WITH(NOLOCK) WHERE MD_SD_ID = @MD_SD_ID AND MD_ProductType = @MD_Product_Type AND MD_MessageType = @MD_MessageType AND MD_Direction = @MD_Direction AND MD_Event = @MD_MessageSubType";
                }
                else
                {
                    // Any other view_type returns the empty, column-less table without running a
                    // query; the finally block still clears dbConn.
                    return result;
                }

                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                result = dbConn.GetDataTable(sqlSelect.ToString(), dbParams);

                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getAliasNames' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                dbConn = null;
            }
            return result;
        }


        /// <summary>
        /// Returns the column list that usp_GetColumns_for_ConfigurableFIX produces for a function
        /// or table name; view_type is passed through as given.
        /// </summary>
        public DataTable DB_getColumnNames(string FunctionName, string view_type)
        {
            DataTable result = new DataTable();
            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] dbParams = null;

                dbParams = new IDbDataParameter[2];
                dbParams[0] = dbConn.GetINParameter("@FunctionName", FunctionName.ToString().Trim(), DbType.String);
                dbParams[1] = dbConn.GetINParameter("@view_type", view_type.ToString().Trim(), DbType.String);

                // Unlike the other calls, the name carries no PELRORIO_DBN prefix. With the ".."
                // form, SQL Server resolves the procedure in the accessor's current database.
                result = dbConn.GetDataTableFromStProc(".." + "usp_GetColumns_for_ConfigurableFIX", dbParams);

                if (result.Rows.Count < 0)
                {
                    throw new Exception("Data Not Available");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getColumnNames' in DB_ConfigurableFIX.cs" + (e.InnerException ?? e).ToString());
                throw new Exception(e.Message);
            }
            finally
            {
                dbConn = null;
            }
            return result;
        }
    }
}
