/*
 * Runs the credit index stored procedures, plus one direct delete statement, against the
 * definition database. Each method asks PELRORIO_DB_FACTORY for an accessor for
 * DBN.DefinitionDBName and keeps it in the shared objDBAcc field. Scalars are passed as ordinary
 * parameters, and arrays are turned into DataTables with ToDataTable and sent as table-valued
 * parameters. Methods return either the resulting DataTable or a bool, and the two that read an
 * output parameter treat anything other than a non-zero integer as false. Every exception is
 * rethrown to the service layer, which logs it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.CreditIndexDefination
{
    /// <summary>
    /// Holds no state apart from the current accessor, so each call begins from a freshly fetched
    /// connection helper.
    /// </summary>
    public class DB_CreditIndexDefination
    {
        /// <summary>
        /// Each method overwrites this on entry and several clear it in finally, so its value only
        /// means something while a method is running.
        /// </summary>
        private IFINIQDBAccess objDBAcc;
        /// <summary>
        /// DB_GetCreditIndexDefination
        /// </summary>

        public DataTable DB_GetCreditIndexDefination()
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The procedure takes no parameters and returns every definition row.
                return objDBAcc.GetDataTableFromStProc("usp_Get_All_Credit_Index_Defination");
            }
            catch (Exception Ex)
            {
                // Passed up to the service layer, which turns it into a logged critical message
                // and a null or false result.
                throw Ex;
            }
            finally
            {
                // Cleared whether the call succeeded or threw, so no accessor is kept between
                // calls.
                objDBAcc = null;
            }
        }

        /// <summary>
        /// DB_Update_Credit_Index_Definition_Method
        /// </summary>
        /// <param name="objUpdatedvalue"></param>
        /// <returns></returns>
        public bool DB_UpdateCreditIndexDefinition(UDT_Update_Credit_Index_Definition[] objUpdatedvalue)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oParamList = new IDbDataParameter[2];
                // The array becomes a DataTable whose columns must line up with the table type the
                // procedure expects for @dataForUpdation.
                var dt = objUpdatedvalue.ToDataTable<UDT_Update_Credit_Index_Definition>();
                oParamList[0] = new SqlParameter("@dataForUpdation", dt);
                // The accessor's bool is returned unchanged to the service layer.
                return objDBAcc.ExecuteStoredProc("usp_Update_Credit_Index_Definition", oParamList);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }
        public bool DB_InsertCreditIndexDefinition(UDT_Update_Credit_Index_Definition[] objNewData)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oParamList = new IDbDataParameter[2];

                var dt = objNewData.ToDataTable<UDT_Update_Credit_Index_Definition>();
                oParamList[0] = new SqlParameter("@dataForInsertion", dt);
                return objDBAcc.ExecuteStoredProc("usp_InsertData_Credit_Index_Definition", oParamList);
            }
            catch (Exception Ex)
            {
                throw Ex;

            }
        }

        //to dis credit index definition entry allow only once for univeral underlying
        /// <summary>
        /// DB_CheckDuplicate_Method
        /// </summary>
        /// <param name="underlyingCode"></param>
        /// <param name="underlyingID"></param>
        /// <returns></returns>
        public bool DB_CheckDuplicate(string underlyingCode, int underlyingID)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] strParam = new IDbDataParameter[3];
                int outputID = 0;
                // The code is sent as a string and the ID as an integer, and the procedure reports
                // its answer in @outputID.
                strParam[0] = objDBAcc.GetINParameter("@underlyingCode", underlyingCode, DbType.String);
                strParam[1] = objDBAcc.GetIntParameter("@underlyingID", underlyingID);
                // Declared as an Int32 output, so its value can only be read after
                // ExecuteStoredProc returns.
                strParam[2] = objDBAcc.GetOUTParameter("@outputID", 1024, System.Data.DbType.Int32);
                objDBAcc.ExecuteStoredProc("usp_Check_duplicate_Credit_Index_Definition", strParam);
                // The value is parsed through its string form: 5 gives "5", which parses to 5 and
                // means permitted, while DBNull gives "", which fails to parse and falls back to
                // 0.
                outputID = Int32.TryParse(strParam[2].Value.ToString(), out outputID) ? Convert.ToInt32(strParam[2].Value.ToString()) : 0;

                // Zero means not permitted, and so does any output that could not be parsed, as
                // shown above.
                if (outputID == 0)
                {
                    //not permitted
                    return false;
                }
                else
                {
                    //permitted
                    return true;
                }
            }
            catch (Exception Ex)
            {

                throw Ex;
            }
        }

        /// <summary>
        /// DB_getunderlyings_datedetails_Method
        /// </summary>
        /// <returns></returns>
        public DataTable DB_getunderlyings_datedetails()
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Returns the underlying list used for date-detail entries, separate from the
                // definition list below.
                return objDBAcc.GetDataTableFromStProc("usp_GetUnderlyings_For_Credit_Index_Definition_Datedetails");
            }
            catch (Exception Ex)
            {
                throw Ex;

            }
        }

        /// <summary>
        /// DB_getunderlyings_Method
        /// </summary>
        /// <returns></returns>
        public DataTable DB_getunderlyings()
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Supplies the underlying codes and IDs that CheckDuplicate takes as input.
                return objDBAcc.GetDataTableFromStProc("usp_GetUnderlyings_For_Credit_Index_Definition");
            }
            catch (Exception Ex)
            {
                throw Ex;

            }
        }
        /// <summary>
        /// DB_Get_CreditIndexDateDetails Methods
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetCreditIndexDateDetails()
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The rows come back as a DataTable that the service layer maps to
                // CreditIndexDateDetails.
                return objDBAcc.GetDataTableFromStProc("usp_Get_Credit_Index_Defination_DateDetails");
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }
        /// <summary>
        /// DB_Update_Credit_Index_Date_Details_Method
        /// </summary>
        /// <param name="objUpdatedvalue"></param>
        /// <returns></returns>
        public bool DB_UpdateCreditIndexDateDetails(CreditIndexDateDetails[] objUpdatedvalue)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oParamList = new IDbDataParameter[1];
                // Every field of the date-detail records, ID and audit columns included, goes into
                // the table sent as @dataForUpdation.
                var dt = objUpdatedvalue.ToDataTable<CreditIndexDateDetails>();
                oParamList[0] = new SqlParameter("@dataForUpdation", dt);
                return objDBAcc.ExecuteStoredProc("usp_Update_Credit_Index_DateDetails", oParamList);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Cleared whether the update succeeded or threw.
                objDBAcc = null;
            }
        }
        /// <summary>
        /// DB_Insert_Credit_Index_Definition_Method
        /// </summary>
        /// <param name="objNewData"></param>
        /// <returns></returns>
        public bool DB_InsertCreditIndexDefinition(CreditIndexDateDetails[] objNewData)
        {
            try
            {
                // Overload chosen for CreditIndexDateDetails arrays; although it shares its name
                // with the definition insert, it runs the date-details insert procedure.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oParamList = new IDbDataParameter[2];
                //putting the data rows into datatable.
                var dt = objNewData.ToDataTable<CreditIndexDateDetails>();
                oParamList[0] = new SqlParameter("@dataForInsertion", dt);
                // Success is judged only by the accessor's bool, since there is no output
                // parameter.
                return objDBAcc.ExecuteStoredProc("usp_Insert_Credit_Index_DateDetails", oParamList);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// DB_ImportDataDateDetails
        /// </summary>
        /// <param name="dtImport"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public bool DB_ImportDataDateDetails(ImportDateDetails[] dtImport, string UserID)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] strParams = new IDbDataParameter[3];
                // The import rows carry no ID or audit fields; the procedure receives the user
                // separately through @UserID.
                var dt = dtImport.ToDataTable<ImportDateDetails>();
                int returnVal = 0;
                strParams[0] = new SqlParameter("@dataForImport", dt);
                strParams[1] = new SqlParameter("@UserID", UserID);
                // The procedure reports through @output whether the import was accepted.
                strParams[2] = objDBAcc.GetOUTParameter("@output", 1024, System.Data.DbType.Int32);
                objDBAcc.ExecuteStoredProc("usp_Import_CreditIndex_DateDetails", strParams);
                // Parsed like CheckDuplicate: a non-integer or DBNull output becomes 0.
                returnVal = Int32.TryParse(strParams[2].Value.ToString(), out returnVal) ? Convert.ToInt32(strParams[2].Value.ToString()) : 0;
                // Zero becomes false, and the service layer reports that as a duplicate
                // Index-Tenor pair.
                if (returnVal == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        /// <summary>
        /// DB_Delete_Data Method
        /// </summary>
        /// <returns></returns>
        internal bool DB_DeleteData(int Id)
        {
            StringBuilder SQLstSB = new StringBuilder();
            // The accessor is fetched before the try block, so a factory failure propagates
            // directly without reaching the finally block.
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            IDbDataParameter[] IDBParams = null;
            IDBParams = new IDbDataParameter[1];
            try
            {
                // The integer ID is converted to a trimmed string and sent as a string parameter.
                IDBParams[0] = objDBAcc.GetINParameter("@ID", Id.ToString().Trim(), DbType.String);
                // The table is named through the database from
                // PELRORIO_DBN.Instance().DefinitionDBName, and the ".." form leaves the schema to
                // the database default.
                SQLstSB.AppendLine(" Delete from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Credit_Index_Definition_DateDetails where ID = @Id");
                // The result of ExecuteSQL decides the returned bool, and any row match is left to
                // the database.
                if (objDBAcc.ExecuteSQL(SQLstSB.ToString(), IDBParams) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Both references are cleared on every exit path.
                SQLstSB = null;
                objDBAcc = null;
            }
        }
    }

}
