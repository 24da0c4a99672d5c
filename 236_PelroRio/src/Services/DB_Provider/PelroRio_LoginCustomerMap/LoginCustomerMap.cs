/*
 * Reads, inserts and deletes rows of the Login_Customer_Map table in the definition database, with
 * table names qualified through PELRORIO_DBN and values passed as named parameters. Each method
 * gets its own accessor from PELRORIO_DB_FACTORY, builds the SQL text in a StringBuilder and runs
 * it. The select and insert methods loop over an array of DC_loginCustomerMap criteria, running
 * one statement per element. No state is shared between calls, so the methods can be called in any
 * order.
 */
using PelroRio.DataContracts.PelroRio_LoginCustomerMap;

using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.DB_Provider.PelroRio_LoginCustomerMap
{
    /// <summary>
    /// Data access for Login_Customer_Map; every query is built against the definition database
    /// named by PELRORIO_DBN and is run through the ENT accessor.
    /// </summary>
    public class LoginCustomerMap
    {
        /// <summary>
        /// This method is used to fetch the records from Login_Customer_Map table.
        /// </summary>
        /// <param name="I_LoginCustomerMap">Login customer map criteria.</param>
        /// <returns>System.Data.DataTable.</returns>
        public DataTable DB_LoginCustomerMap(DC_loginCustomerMap[] I_LoginCustomerMap)
        {
            IFINIQDBAccess Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strsqlcmd = new StringBuilder();
            // One parameter array is reused for every element and refilled before each query, so
            // all three parameters are always passed even when the chosen query text does not use
            // @CustomerId or @CustomerGroup.
            IDbDataParameter[] param = new IDbDataParameter[3];
            DataTable dt = new DataTable();
            DataTable dv = new DataTable();
            int IntCount = 0;
            try
            {
                // An empty criteria array skips the loop and returns an empty DataTable with no
                // columns.
                for (IntCount = 0; IntCount <= I_LoginCustomerMap.Length - 1; IntCount++)
                {
                    strsqlcmd.Clear();
                    param[0] = Db.GetINParameter("@LoginName", I_LoginCustomerMap[IntCount].LoginName, DbType.String);
                    param[1] = Db.GetINParameter("@CustomerGroup", I_LoginCustomerMap[IntCount].CustomerGroup, DbType.String);
                    param[2] = Db.GetINParameter("@CustomerId", I_LoginCustomerMap[IntCount].CustomerId, DbType.String);
                    // A CustomerId of "" or "0" means no particular customer, so the else branch
                    // lists every mapping for the login; a null CustomerId throws here and is
                    // rethrown by the catch below.
                    if (I_LoginCustomerMap[IntCount].CustomerId.ToString() != "" && I_LoginCustomerMap[IntCount].CustomerId.ToString() != "0")
                    {
                        // Joins the map to CustomerDetails in the customer database so each row
                        // also carries CustomerName; DB_Com_Methods.WNLC() is appended after each
                        // table alias.
                        strsqlcmd.AppendLine("SELECT cd.CustomerName,LCM.* FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Customer_Map LCM " + DB_Com_Methods.WNLC() + ",");
                        strsqlcmd.AppendLine("").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails cd " + DB_Com_Methods.WNLC() + " WHERE LoginName =@LoginName And LCM.CustomerId=cd.CustomerId ");
                        // The value "All" switches off the group filter. For example, LoginName
                        // "u1", CustomerGroup "All" and CustomerId "0" give only WHERE LoginName =
                        // @LoginName, returning every group for that login.
                        if (I_LoginCustomerMap[IntCount].CustomerGroup != "All")
                        {
                            strsqlcmd.AppendLine(" And CustomerGroup =@CustomerGroup ");
                        }
                        strsqlcmd.AppendLine(" And LCM.CustomerId =@CustomerId ");
                    }
                    else
                    {
                        strsqlcmd.AppendLine("SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_Customer_Map  WITH (NOLOCK)  WHERE LoginName =@LoginName");
                        if (I_LoginCustomerMap[IntCount].CustomerGroup != "All")
                        {
                            strsqlcmd.AppendLine(" And CustomerGroup =@CustomerGroup ");
                        }
                    }

                    // dv is replaced on each pass, and Merge appends its rows to dt. The first
                    // merge gives dt its columns, and later merges add any missing columns, such
                    // as CustomerName when the branches differ. With no primary key set, rows
                    // matched by more than one criterion appear more than once.
                    dv = Db.GetDataTable(strsqlcmd.ToString(), param);
                    dt.Merge(dv);
                }

                return dt;
            }
            catch (Exception ex)
            {
                // Any failure, including a null array, is rethrown with the method name prefixed
                // to the message and the original kept as the inner exception.
                throw new Exception("Error occurred at DB_LoginCustomerMap() : " + ex.Message, ex);
            }
            finally
            {
                // Only the local references are cleared here; the accessor is not otherwise
                // released in this method.
                Db = null;
                strsqlcmd = null;
            }
        }
        /// <summary>
        /// This method is used to Delete records from Login_Customer_Map table.
        /// </summary>
        /// <param name="LoginCustMapID">LoginCustomerMap ID.</param>
        /// <returns>bool.</returns>
        public bool DB_DeleteLoginCustomerMap(string LoginCustMapID)
        {
            IFINIQDBAccess Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strsqlcmd = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {
                param[0] = Db.GetINParameter("@LoginCustMapID", LoginCustMapID, DbType.String);

                // LCM_Id is matched against the ID passed as a string parameter, so at most the
                // rows with that ID are removed.
                strsqlcmd.AppendLine("delete from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Customer_Map where LCM_Id =@LoginCustMapID");
                // The result is whatever the accessor's ExecuteSQL reports, passed through
                // unchanged.
                if (Db.ExecuteSQL(strsqlcmd.ToString(), param))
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
                throw new Exception("Error occurred at DB_DeleteLoginCustomerMap() : " + ex.Message, ex);
            }
            finally
            {
                Db = null;
                strsqlcmd = null;
            }
        }
        /// <summary>
        ///     This method is used to insert the records into Login_CustomerMap table. 
        /// </summary>
        /// <param name="I_LoginCustomerMap">Login customer map records.</param>
        /// <returns>bool.</returns>
        public bool DB_InsertLoginCustomerMap(DC_loginCustomerMap[] I_LoginCustomerMap)
        {
            IFINIQDBAccess Db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strsqlcmd = new StringBuilder();
            IDbDataParameter[] param = new IDbDataParameter[6];
            int IntCount = 0;
            bool BoolReturn = false;
            try
            {
                // Each element is inserted by its own statement with no surrounding transaction,
                // so rows inserted before a failing element remain.
                for (IntCount = 0; IntCount <= I_LoginCustomerMap.Length - 1; IntCount++)
                {
                    strsqlcmd.Clear();
                    param[0] = Db.GetINParameter("@LoginName", I_LoginCustomerMap[IntCount].LoginName, DbType.String);
                    param[1] = Db.GetINParameter("@CustomerId", I_LoginCustomerMap[IntCount].CustomerId, DbType.String);
                    param[2] = Db.GetINParameter("@CustomerGroup", I_LoginCustomerMap[IntCount].CustomerGroup, DbType.String);
                    param[3] = Db.GetINParameter("@CustGSType", I_LoginCustomerMap[IntCount].CustGSType, DbType.String);
                    param[4] = Db.GetINParameter("@LoginGSType", I_LoginCustomerMap[IntCount].LoginGSType, DbType.String);
                    param[5] = Db.GetINParameter("@Customer_Entity_Id", I_LoginCustomerMap[IntCount].Customer_Entity_Id, DbType.String);
                    strsqlcmd.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Customer_Map (LoginName");
                    // An empty CustomerId leaves the CustomerId column out of both the column list
                    // and the values list, so the table supplies that column's value. The
                    // @CustomerId parameter is still sent.
                    if (I_LoginCustomerMap[IntCount].CustomerId != "")
                        strsqlcmd.AppendLine(",CustomerId");
                    strsqlcmd.AppendLine(",CustomerGroup,CustGSType,LoginGSType,Customer_Entity_Id)");
                    strsqlcmd.AppendLine("values(@LoginName");

                    if (I_LoginCustomerMap[IntCount].CustomerId != "")
                        strsqlcmd.AppendLine(",@CustomerId");
                    strsqlcmd.AppendLine(",@CustomerGroup,@CustGSType,@LoginGSType,@Customer_Entity_Id)");
                    // BoolReturn is overwritten on each pass.
                    BoolReturn = Db.ExecuteSQL(strsqlcmd.ToString(), param);
                }
                // The result reflects only the last element's insert, and an empty array returns
                // false.
                return BoolReturn;
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_InsertLoginCustomerMap() : " + ex.Message, ex);
            }
            finally
            {
                Db = null;
                strsqlcmd = null;
            }
        }
    }
}
