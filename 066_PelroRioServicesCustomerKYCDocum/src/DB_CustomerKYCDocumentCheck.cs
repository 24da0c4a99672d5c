/*
 * Runs the SQL behind the KYC service. Each public method takes a fresh accessor from
 * PELRORIO_DB_FACTORY, builds either a parameterized query or a stored-procedure parameter list,
 * and returns a DataTable, a string or a bool. Table names are qualified with a database name from
 * PELRORIO_DBN followed by "..", and the reads use NOLOCK hints. Only the logger field lasts
 * between calls. Any failure is rethrown as a new Exception whose message starts with "Error
 * while" and the method name, and whose inner exception is the original error.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.CustomerKYCDocumentCheck
{
    public class DB_CustomerKYCDocumentCheck
    {
        #region ALL VARIABLE DECLARATIONS
        Logger oLogger = null;

        #endregion

        #region DEFAULT CONSTRUCTOR
        public DB_CustomerKYCDocumentCheck()
        {
        }
        #endregion

        #region CONSTRUCTOR WITH PARAMETER
        /// <summary>
        /// Used by CustomerKYCDocumentCheck, which passes in its own logger.
        /// </summary>
        public DB_CustomerKYCDocumentCheck(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        #endregion

        /// <summary>
        /// Lists every distinct product code, name and id from Product_Class, sorted by
        /// Product_Code; the query takes no values from the caller.
        /// </summary>
        public DataTable DB_Get_Products()
        {
            DataTable DummyTable = new System.Data.DataTable("Dummy");
             IFINIQDBAccess oDB = null;
             IDbDataParameter[] oParams = new IDbDataParameter[21];
             DataTable oDT = new DataTable();
            try
            {
                if (oDB == null)
                {
                    // The accessor is chosen through DBN.CommonDBName, while the table name in the
                    // SQL is qualified separately through PELRORIO_DBN.Instance().
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                }

                StringBuilder TempSQl = new StringBuilder();
                TempSQl.AppendLine("SELECT DISTINCT Product_Code,Product_Name, Product_ID");
                TempSQl.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK)");
                TempSQl.AppendLine(" ORDER BY Product_Code");

                return oDB.GetDataTable(TempSQl.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_Get_Products : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                // Clearing oDB only drops this call's local reference; the next call asks the
                // factory for an accessor again.
                oDB = null;
            }

        }

        /// <summary>
        /// Calls the usp_Customer_Eligibility_Document_Check stored procedure on the customer
        /// database with seven input parameters; its returned table becomes the
        /// DC_GetCustomerKYCData array.
        /// </summary>
        public DataTable DB_GetCustomerKYCDocumentDetails(DC_GetCustomerKYCData_Parameter GetCustomerKYCData_Parameter)
        {
            DataTable DummyTable = new System.Data.DataTable("Dummy");
            IFINIQDBAccess oDB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[7];
            DataTable oDT = new DataTable();



            try
            {
                if (oDB == null)
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                // ScreenMode is always EDIT and CIFToCheck is always an empty string; only the
                // other five values come from the caller.
                oParams[0] = oDB.GetINParameter("@ScreenMode", "EDIT", DbType.String);
                // ApplicableTo and SignAuth are upper-cased, so "y" becomes "Y"; a null value
                // throws here and the catch below wraps the error.
                oParams[1] = oDB.GetINParameter("@ApplicableTo ", GetCustomerKYCData_Parameter.ApplicableTo.ToString().ToUpper(), DbType.String);
                // The customer identifier is sent under the parameter name @CusElgId.
                oParams[2] = oDB.GetINParameter("@CusElgId", GetCustomerKYCData_Parameter.CustomerPAN, DbType.String);
                oParams[3] = oDB.GetINParameter("@SignAuth", GetCustomerKYCData_Parameter.SignAuth.ToString().ToUpper(), DbType.String);
                oParams[4] = oDB.GetINParameter("@ProductId", GetCustomerKYCData_Parameter.ProductId, DbType.String);
                oParams[5] = oDB.GetINParameter("@EntityId", GetCustomerKYCData_Parameter.EntityId, DbType.String);
                oParams[6] = oDB.GetINParameter("@CIFToCheck", "", DbType.String);
               return oDB.GetDataTableFromStProc("usp_Customer_Eligibility_Document_Check", oParams);
                
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_GetCustomerKYCDocumentDetails : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDB = null;
            }

        }

        public DataTable DB_GetCustomerDetails(string CustomerPAN)
        {
            DataTable DummyTable = new System.Data.DataTable("Dummy");
            IFINIQDBAccess oDB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            DataTable oDT = new DataTable();



            try
            {
                if (oDB == null)
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                StringBuilder TempSQl = new StringBuilder();
                TempSQl.AppendLine("SELECT customertype, externalid, externalkey,CustomerName FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails WITH(NOLOCK) ");
                TempSQl.AppendLine("WHERE CustomerId =@CustomerPAN");
                oParams[0] = oDB.GetINParameter("@CustomerPAN", CustomerPAN, DbType.String);
                return oDB.GetDataTable(TempSQl.ToString(), oParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_GetCustomerDetails : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Saves a customer's KYC details by passing the caller's XML string and the audit fields
        /// to USP_Insert_Update_Customer_KYC.
        /// </summary>
        public bool DB_SaveCustomerKYCDetails(DC_SaveCustomerKYCDetails_Parameter SaveCustomerKYCDetails_Parameter)
        {
            DataTable DummyTable = new System.Data.DataTable("Dummy");
            IFINIQDBAccess oDB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[6];
            DataTable oDT = new DataTable();
            bool Status = false;


            try
            {
                if (oDB == null)
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                oParams[0] = oDB.GetINParameter("@xmlCustKYC", SaveCustomerKYCDetails_Parameter.CustomerKYCDetailsXML, DbType.String);
                oParams[1] = oDB.GetINParameter("@CustomerId ", SaveCustomerKYCDetails_Parameter.CustomerId, DbType.String);
                oParams[2] = oDB.GetINParameter("@IPAddress", SaveCustomerKYCDetails_Parameter.IPAddress, DbType.String);
                oParams[3] = oDB.GetINParameter("@UserName", SaveCustomerKYCDetails_Parameter.UserName, DbType.String);
                // EntityID is an int in the contract and is sent as its decimal string, so 12
                // becomes "12".
                oParams[4] = oDB.GetINParameter("@EntityID", SaveCustomerKYCDetails_Parameter.EntityID.ToString(), DbType.String);
                // @Success is set as an input parameter with the fixed value 10; nothing is read
                // back from it here.
                oParams[5] = oDB.GetINParameter("@Success", "10", DbType.Int32);

                // The method returns exactly the boolean that ExecuteStoredProc reports; Status
                // starts as false and only carries that result past the finally block.
                if (oDB.ExecuteStoredProc("USP_Insert_Update_Customer_KYC", oParams))
                {
                    Status = true;
                }
                else
                {
                    Status = false;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_SaveCustomerKYCDetails : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDB = null;
            }
            return Status;
        }

        /// <summary>
        /// Returns the CDM_Verified_For_FirstTime value from the customer's CustomerDetails_Misc
        /// row as text, or an empty string when there is no row or the column is null.
        /// </summary>
        public string DB_GetCustomerDetails_Verified(string CustomerPAN)
        {
            DataTable DummyTable = new System.Data.DataTable("Dummy");
            IFINIQDBAccess oDB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            DataTable oDT = new DataTable();



            try
            {
                if (oDB == null)
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                StringBuilder TempSQl = new StringBuilder();
                TempSQl.AppendLine("SELECT CDM_Verified_For_FirstTime FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc WITH(NOLOCK) ");
                TempSQl.AppendLine("WHERE CDM_Customer_ID =@CustomerPAN");
                oParams[0] = oDB.GetINParameter("@CustomerPAN", CustomerPAN, DbType.String);
                oDT = oDB.GetDataTable(TempSQl.ToString(), oParams);
                if (oDT.Rows.Count > 0)
                {
                    // Only the first row is read if several match. The direct cast needs a string
                    // column; any other type throws InvalidCastException, which the catch wraps.
                    if (oDT.Rows[0]["CDM_Verified_For_FirstTime"] != System.DBNull.Value)
                    {
                        return (string)oDT.Rows[0]["CDM_Verified_For_FirstTime"];
                    }
                    else
                    {
                        return "";
                    }

                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_GetCustomerDetails_Verified : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Looks up an entity's home currency in entity_master. The accessor is opened on the
        /// customer database, and the table name's CommonDBName qualifier points the query at the
        /// common database.
        /// </summary>
        public string DB_Getentityhome_ccy(string EntityId)
        {
            DataTable DummyTable = new System.Data.DataTable("Dummy");
            IFINIQDBAccess oDB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            DataTable oDT = new DataTable();

            try
            {
                if (oDB == null)
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                StringBuilder TempSQl = new StringBuilder();
                TempSQl.AppendLine("SELECT entity_home_ccy FROM " + PELRORIO_DBN.Instance().CommonDBName+ "..entity_master WITH(NOLOCK) ");
                TempSQl.AppendLine("WHERE entity_id =@EntityId");
                oParams[0] = oDB.GetINParameter("@EntityId", EntityId, DbType.String);
                oDT = oDB.GetDataTable(TempSQl.ToString(), oParams);
                // Follows the same rule as DB_GetCustomerDetails_Verified: a missing row and a
                // null currency both give an empty string.
                if (oDT.Rows.Count > 0)
                {
                    if (oDT.Rows[0]["entity_home_ccy"] != System.DBNull.Value)
                    {
                        return (string)oDT.Rows[0]["entity_home_ccy"];
                    }
                    else
                    {
                        return "";
                    }

                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_Getentityhome_ccy : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDB = null;
            }

        }

        /// <summary>
        /// Counts the KYC list entries for one product and entity that are active, have
        /// PKL_Override_Allowed_YN set to N and pass the WORSE_YN test, left-joined to the
        /// customer's KYC records; true means the count is zero. The method is internal, so only
        /// code in this assembly, such as the service class, can call it.
        /// </summary>
        internal bool DB_GetCustomerProductMapped(long Customer_Id, long Product_ID,string EntityId)
        {
            DataTable DummyTable = new System.Data.DataTable("Dummy");
            IFINIQDBAccess oDB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[3];
            DataTable oDT = new DataTable();



            try
            {
                if (oDB == null)
                {
                    oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                StringBuilder TempSQl = new StringBuilder();
                TempSQl.AppendLine(" SELECT COUNT(*) as Cnt FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..product_kyc_list PKL WITH(NOLOCK) ");
                TempSQl.AppendLine(" Left Outer Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..customer_Product_KYC CPK ").Append(DB_Com_Methods.WNLC()); /*In Oracle WITH(NoLock) doesn't exists so null has to be sent*/
                // The customer filter sits in the ON clause, so a list entry with no matching
                // customer record is kept with null joined columns instead of being dropped by the
                // join.
                TempSQl.AppendLine(" ON PKL.PKL_ID = CPK.PKL_ID AND Customer_Id =@Customer_Id ");
                TempSQl.AppendLine(" WHERE ");
                TempSQl.AppendLine(" PKL.PKL_Override_Allowed_YN = 'N'");
                TempSQl.AppendLine(" AND (WORSE_YN = 'N' OR WORSE_YN IS NULL) ");
                TempSQl.AppendLine(" AND PKL.Active_YN ='Y' ");
                TempSQl.AppendLine(" AND PKL.PKL_Entity_Id = @EntityId ");
                TempSQl.AppendLine(" AND PKL.Product_ID = @Product_ID");

                // All three values are bound as strings; EntityId must be non-null because
                // ToString is called on it.
                oParams[0] = oDB.GetINParameter("@Customer_Id", Customer_Id.ToString(), DbType.String);
                oParams[1] = oDB.GetINParameter("@Product_ID", Product_ID.ToString(), DbType.String);
                oParams[2] = oDB.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                DataTable dt = oDB.GetDataTable(TempSQl.ToString(), oParams);
                // COUNT(*) always yields exactly one row, so Rows[0] exists; a count of 2 gives
                // "2" and returns false, while a count of 0 returns true.
                if (dt.Rows[0].ItemArray[0].ToString() == "0")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_GetCustomerProductMapped : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDB = null;
            }

        }


    }

}
