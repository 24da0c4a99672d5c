/*
 * Runs SQL Server statements against tables in the common database for the APIResponseSetup
 * service. Parameterized selects return DataTables, and the insert, update and delete statements
 * each run in their own transaction and report success as a bool. Each method gets an accessor
 * from PELRORIO_DB_FACTORY and builds the statement in strSQL, prefixing the table with the
 * configured database name. It then binds values as string parameters, executes, and clears the
 * fields in finally. Failures are logged here and rethrown as a plain Exception carrying only the
 * message, which the service layer then wraps.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.APIResponseSetup
{
    /// <summary>
    /// Data access for the API_Response_Setup table and the product, scheme and template lookups,
    /// all in the common database named by PELRORIO_DBN. strSQL and oConn are instance fields reset
    /// on every call, so one instance must not serve two calls at the same time.
    /// </summary>
    public class DB_APIResponseSetup
    {
        StringBuilder strSQL;
        IFINIQDBAccess oConn;
        /// <summary>
        /// The logger supplied by the service, the same object the service writes to.
        /// </summary>
        Logger oLogger;
        public DB_APIResponseSetup(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }
        /// <summary>
        /// Reads API_Response_Setup rows for one product and template. check chooses the filter:
        /// the exact string "False" adds API_Active_YN = 'Y', so (5, 7, "False") returns only the
        /// active rows of product 5 and template 7. "True", "false", null or anything else returns
        /// every row for that pair.
        /// </summary>
        internal DataTable DB_Display_APIResponseSetup(int API_Product_ID, int API_Template_ID,string check)
        {
            strSQL = new StringBuilder();
            // Three slots because the "False" branch binds three parameters; the other branch
            // fills only iP[0] and iP[1].
            IDbDataParameter[] iP = new IDbDataParameter[3];
            try
            {
                if (check == "False")
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL.AppendLine("select * FROM ");
                    // The table is named in three parts with an empty schema, CommonDBName +
                    // "..API_Response_Setup", so it resolves in that database whatever the
                    // connection's current database is. with(NOLOCK) reads without shared locks
                    // and can return uncommitted rows.
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..API_Response_Setup with(NOLOCK)");
                    strSQL.AppendLine("where API_Product_ID=@API_Product_ID AND");
                    strSQL.AppendLine("API_Template_ID=@API_Template_ID AND");
                    strSQL.AppendLine("API_Active_YN=@Check");
                    // Integer IDs are sent as text with DbType.String, so product 5 is bound as
                    // "5". Every ID parameter in this class follows the same convention.
                    iP[0] = oConn.GetINParameter("@API_Product_ID", API_Product_ID.ToString(), System.Data.DbType.String);
                    iP[1] = oConn.GetINParameter("@API_Template_ID", API_Template_ID.ToString(), System.Data.DbType.String);
                    // The active flag is bound as the literal "Y" and is not taken from check;
                    // check only decides whether this condition is present at all.
                    iP[2] = oConn.GetINParameter("@Check", "Y", System.Data.DbType.String);
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    strSQL.AppendLine("select * FROM ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..API_Response_Setup with(NOLOCK)");
                    strSQL.AppendLine("where API_Product_ID=@API_Product_ID AND");
                    strSQL.AppendLine("API_Template_ID=@API_Template_ID");
                    iP[0] = oConn.GetINParameter("@API_Product_ID", API_Product_ID.ToString(), System.Data.DbType.String);
                    iP[1] = oConn.GetINParameter("@API_Template_ID", API_Template_ID.ToString(), System.Data.DbType.String);
                }
                
                // The DataTable is returned before finally clears oConn and strSQL, so clearing
                // the fields does not affect the result.
                return oConn.GetDataTable(strSQL.ToString(),iP);
            }
            catch (Exception Ex)
            {
                // Ex.InnerException is logged when present, otherwise Ex itself, so the error is
                // always logged before the rethrow below.
                oLogger.LogErrorMessage("Error in function 'DB_Display_APIResponseSetup' " + (Ex.InnerException ?? Ex).ToString());
                // new Exception(Ex.Message) drops the original stack trace and leaves
                // InnerException null. The service layer therefore skips its own logging and wraps
                // this message-only exception; every method in this class rethrows the same way.
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
       
        /// <summary>
        /// Returns every product as Product_Id and Product_Name. With no filter there are no
        /// parameters, so the parameterless GetDataTable overload is used.
        /// </summary>
        internal DataTable DB_Display_Product_Class()
        {
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("select Product_Id,Product_Name FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Product_Class with(NOLOCK)");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Display_Product_Class' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns templates for one scheme: ID is compared with TM_Scheme_Code, not with a
        /// template or product ID.
        /// </summary>
        internal DataTable DB_Display_Template_Class(int ID)
        {
            IDbDataParameter[] ip = new IDbDataParameter[1];
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("select Template_Id,Template_Name FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master with(NOLOCK) ");
                strSQL.AppendLine("where TM_Scheme_Code=@ID");
                ip[0] = oConn.GetINParameter("@ID", ID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), ip);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Display_Template_Class' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns Scheme_Code and Scheme_Name from Scheme_Codes; these codes are the values
        /// DB_Display_Template_Class filters on.
        /// </summary>
        internal DataTable DB_Display_Scheme_Class(int ID)
        {
            IDbDataParameter[] ip = new IDbDataParameter[1];
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("select  Scheme_Code, Scheme_Name FROM ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes with(NOLOCK) ");
                ip[0] = oConn.GetINParameter("@ID", ID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(strSQL.ToString(), ip);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Display_Scheme_Class' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Inserts one API_Response_Setup row and returns whether it was committed. The column
        /// list, the VALUES placeholders and iP[0] to iP[20] must keep the same order and count
        /// (21). A new column has to be added in all three places, and the array must grow.
        /// </summary>
        internal bool DB_Insert_Into_APIResponseSetup(int API_Product_ID,int API_Template_ID,int API_Entity_ID,string API_Event_Code,string API_Event_Name,string API_JsonInput,string API_Function_Type,string API_Function_Name,string API_Function_Prototype,string API_DB_Name,string API_Class_Name,string API_Misc1,string API_Misc2,string API_Misc3,string API_Misc4,string API_Misc5,string API_Active_YN,string API_Created_At, string API_Created_By,string API_Updated_By, string API_Updated_At,string API_SampleRequest, string API_SampleResponse)
        {
            strSQL = new StringBuilder();
            IDbDataParameter[] iP = new IDbDataParameter[21];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("insert into ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..API_Response_Setup");
                strSQL.AppendLine("(API_Product_ID,API_Template_ID,API_Entity_ID,API_Event_Code,API_Event_Name,API_JsonInput,API_Function_Type,API_Function_Name,API_Function_Prototype,API_DB_Name,API_Class_Name,API_Misc1,API_Misc2,API_Misc3,API_Misc4,API_Misc5,API_Active_YN,API_Created_At,API_Created_By,API_SampleRequest,API_SampleResponse) values (");
                strSQL.AppendLine("@API_Product_ID,");
                strSQL.AppendLine("@API_Template_ID,");
                strSQL.AppendLine("@API_Entity_ID,");
                strSQL.AppendLine("@API_Event_Code,");
                strSQL.AppendLine("@API_Event_Name,");
                strSQL.AppendLine("@API_JsonInput,");
                strSQL.AppendLine("@API_Function_Type,");
                strSQL.AppendLine("@API_Function_Name,");
                strSQL.AppendLine("@API_Function_Prototype,");
                strSQL.AppendLine("@API_DB_Name,");
                strSQL.AppendLine("@API_Class_Name,");
                strSQL.AppendLine("@API_Misc1,");
                strSQL.AppendLine("@API_Misc2,");
                strSQL.AppendLine("@API_Misc3,");
                strSQL.AppendLine("@API_Misc4,");
                strSQL.AppendLine("@API_Misc5,");
                strSQL.AppendLine("@API_Active_YN,");
                strSQL.AppendLine("@API_Created_At,");
                strSQL.AppendLine("@API_Created_By,");
                strSQL.AppendLine("@API_SampleRequest,");
                strSQL.AppendLine("@API_SampleResponse)");
                iP[0] = oConn.GetINParameter("@API_Product_ID", API_Product_ID.ToString(), System.Data.DbType.String);
                iP[1] = oConn.GetINParameter("@API_Template_ID", API_Template_ID.ToString(), System.Data.DbType.String);
                iP[2] = oConn.GetINParameter("@API_Entity_ID", API_Entity_ID.ToString(), System.Data.DbType.String);
                iP[3] = oConn.GetINParameter("@API_Event_Code", API_Event_Code, System.Data.DbType.String);
                iP[4] = oConn.GetINParameter("@API_Event_Name", API_Event_Name, System.Data.DbType.String);
                iP[5] = oConn.GetINParameter("@API_JsonInput", API_JsonInput, System.Data.DbType.String);
                iP[6] = oConn.GetINParameter("@API_Function_Type", API_Function_Type, System.Data.DbType.String);
                iP[7] = oConn.GetINParameter("@API_Function_Name", API_Function_Name, System.Data.DbType.String);
                iP[8] = oConn.GetINParameter("@API_Function_Prototype", API_Function_Prototype, System.Data.DbType.String);
                iP[9] = oConn.GetINParameter("@API_DB_Name", API_DB_Name, System.Data.DbType.String);
                iP[10] = oConn.GetINParameter("@API_Class_Name", API_Class_Name, System.Data.DbType.String);
                iP[11] = oConn.GetINParameter("@API_Misc1", API_Misc1, System.Data.DbType.String);
                iP[12] = oConn.GetINParameter("@API_Misc2", API_Misc2, System.Data.DbType.String);
                iP[13] = oConn.GetINParameter("@API_Misc3", API_Misc3, System.Data.DbType.String);
                iP[14] = oConn.GetINParameter("@API_Misc4", API_Misc4, System.Data.DbType.String);
                iP[15] = oConn.GetINParameter("@API_Misc5", API_Misc5, System.Data.DbType.String);
                iP[16] = oConn.GetINParameter("@API_Active_YN", API_Active_YN, System.Data.DbType.String);
                iP[17] = oConn.GetINParameter("@API_Created_At", API_Created_At, System.Data.DbType.String);
                iP[18] = oConn.GetINParameter("@API_Created_By", API_Created_By, System.Data.DbType.String);
                iP[19] = oConn.GetINParameter("@API_SampleRequest", API_SampleRequest, System.Data.DbType.String);
                iP[20] = oConn.GetINParameter("@API_SampleResponse", API_SampleResponse, System.Data.DbType.String);
                // The transaction starts only after every parameter is built, so nothing is opened
                // if building the statement or parameters fails.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // ExecuteSQL's bool decides the outcome. true commits and returns true; false
                // rolls back and returns false without throwing, so callers must check the return
                // value.
                if (oConn.ExecuteSQL(strSQL.ToString(), iP))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // An exception after the transaction began is rolled back here before the error is
                // logged and rethrown.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB__Insert_Into_APIResponseSetup' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Deletes the row whose API_Event_ID matches, inside its own transaction; the bool follows
        /// ExecuteSQL as in the insert.
        /// </summary>
        internal bool DB_Delete_From_API_Response_Setup(int API_Event_ID)
        {
            strSQL = new StringBuilder();
            IDbDataParameter[] iP = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("Delete from");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..API_Response_Setup");
                strSQL.AppendLine("where API_Event_ID=@ID");
                iP[0] = oConn.GetINParameter("@ID", API_Event_ID.ToString(), System.Data.DbType.String);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(strSQL.ToString(), iP))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Delete_From_API_Response_Setup' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Rewrites every column of the row whose API_Event_ID matches, taking all 23 values from
        /// the arguments. The caller must pass the full current row, not just the changed fields.
        /// </summary>
        internal bool DB_Update_API_Response_Setup(int API_Event_ID,int API_Product_ID, int API_Template_ID, int API_Entity_ID, string API_Event_Code, string API_Event_Name, string API_JsonInput, string API_Function_Type, string API_Function_Name, string API_Function_Prototype, string API_DB_Name, string API_Class_Name, string API_Misc1, string API_Misc2, string API_Misc3, string API_Misc4, string API_Misc5, string API_Active_YN, string API_Created_At, string API_Created_By,string API_Updated_By,string API_Updated_At, string API_SampleRequest, string API_SampleResponse)
        {
            strSQL = new StringBuilder();
            // 24 slots: ip[0] to ip[22] for the SET list and ip[23] for the @ID in the WHERE
            // clause. A new column needs a SET line, a parameter and a larger array.
            IDbDataParameter[] ip = new IDbDataParameter[24];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("update");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..API_Response_Setup");
                strSQL.AppendLine("set");
                strSQL.AppendLine("API_Product_ID=@API_Product_ID,");
                strSQL.AppendLine("API_Template_ID=@API_Template_ID,");
                strSQL.AppendLine("API_Entity_ID=@API_Entity_ID,");
                strSQL.AppendLine("API_Event_Code=@API_Event_Code,");
                strSQL.AppendLine("API_Event_Name=@API_Event_Name,");
                strSQL.AppendLine("API_JsonInput=@API_JsonInput,");
                strSQL.AppendLine("API_Function_Type=@API_Function_Type,");
                strSQL.AppendLine("API_Function_Name=@API_Function_Name,");
                strSQL.AppendLine("API_Function_Prototype=@API_Function_Prototype,");
                strSQL.AppendLine("API_DB_Name=@API_DB_Name,");
                strSQL.AppendLine("API_Class_Name=@API_Class_Name,");
                strSQL.AppendLine("API_Misc1=@API_Misc1,");
                strSQL.AppendLine("API_Misc2=@API_Misc2,");
                strSQL.AppendLine("API_Misc3=@API_Misc3,");
                strSQL.AppendLine("API_Misc4=@API_Misc4,");
                strSQL.AppendLine("API_Misc5=@API_Misc5,");
                strSQL.AppendLine("API_Active_YN=@API_Active_YN,");
                strSQL.AppendLine("API_Created_At=@API_Created_At,");
                strSQL.AppendLine("API_Created_By=@API_Created_By,");
                strSQL.AppendLine("API_Updated_By=@API_Updated_By,");
                strSQL.AppendLine("API_Updated_At=@API_Updated_At,");
                strSQL.AppendLine("API_SampleRequest=@API_SampleRequest,");
                strSQL.AppendLine("API_SampleResponse=@API_SampleResponse");
                // This clause limits the update to one event; without it every row in the table
                // would be rewritten with the same values.
                strSQL.AppendLine("where API_Event_ID=@ID");
                ip[0] = oConn.GetINParameter("@API_Product_ID", API_Product_ID.ToString(), System.Data.DbType.String);
                ip[1] = oConn.GetINParameter("@API_Template_ID", API_Template_ID.ToString(), System.Data.DbType.String);
                ip[2] = oConn.GetINParameter("@API_Entity_ID", API_Entity_ID.ToString(), System.Data.DbType.String);
                ip[3] = oConn.GetINParameter("@API_Event_Code", API_Event_Code, System.Data.DbType.String);
                ip[4] = oConn.GetINParameter("@API_Event_Name", API_Event_Name, System.Data.DbType.String);
                ip[5] = oConn.GetINParameter("@API_JsonInput", API_JsonInput, System.Data.DbType.String);
                ip[6] = oConn.GetINParameter("@API_Function_Type", API_Function_Type, System.Data.DbType.String);
                ip[7] = oConn.GetINParameter("@API_Function_Name", API_Function_Name, System.Data.DbType.String);
                ip[8] = oConn.GetINParameter("@API_Function_Prototype", API_Function_Prototype, System.Data.DbType.String);
                ip[9] = oConn.GetINParameter("@API_DB_Name", API_DB_Name, System.Data.DbType.String);
                ip[10] = oConn.GetINParameter("@API_Class_Name", API_Class_Name, System.Data.DbType.String);
                ip[11] = oConn.GetINParameter("@API_Misc1", API_Misc1, System.Data.DbType.String);
                ip[12] = oConn.GetINParameter("@API_Misc2", API_Misc2, System.Data.DbType.String);
                ip[13] = oConn.GetINParameter("@API_Misc3", API_Misc3, System.Data.DbType.String);
                ip[14] = oConn.GetINParameter("@API_Misc4", API_Misc4, System.Data.DbType.String);
                ip[15] = oConn.GetINParameter("@API_Misc5", API_Misc5, System.Data.DbType.String);
                ip[16] = oConn.GetINParameter("@API_Active_YN", API_Active_YN, System.Data.DbType.String);
                ip[17] = oConn.GetINParameter("@API_Created_At", API_Created_At, System.Data.DbType.String);
                ip[18] = oConn.GetINParameter("@API_Created_By", API_Created_By, System.Data.DbType.String);
                ip[19] = oConn.GetINParameter("@API_Updated_By", API_Updated_By, System.Data.DbType.String);
                ip[20] = oConn.GetINParameter("@API_Updated_At", API_Updated_At, System.Data.DbType.String);
                ip[21] = oConn.GetINParameter("@API_SampleRequest", API_SampleRequest, System.Data.DbType.String);
                ip[22] = oConn.GetINParameter("@API_SampleResponse", API_SampleResponse, System.Data.DbType.String);
                ip[23] = oConn.GetINParameter("@ID", API_Event_ID.ToString(), System.Data.DbType.String);
                // Same commit-or-rollback pattern as the insert: a false from ExecuteSQL rolls
                // back and returns false rather than throwing.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(strSQL.ToString(), ip))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Update_From_API_Response_Setup' " + (Ex.InnerException ?? Ex).ToString());
                throw new Exception(Ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }
}
