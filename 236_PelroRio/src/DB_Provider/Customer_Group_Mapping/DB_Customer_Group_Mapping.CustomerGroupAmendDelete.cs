/*
 * Removes a customer's group assignments together with their relationship-manager mappings inside
 * one transaction, and separately lists the groups held under a customer name. The delete method
 * first reads the matching CustomerGroup rows and writes a "D" audit entry for each. It then reads
 * the matching RM_Customer_Group_Map rows and audits each through DB_CustomerRMSetup, passing the
 * same connection. Only when every audit succeeds does it delete from both tables and, unless
 * configuration says "N", refresh the customer's latest ARM code. Both methods store their
 * accessor in the shared oConn field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.DataContracts;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.DB_Provider.Customer_RM_Setup;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {
        /// <summary>
        /// Returns CustomerGroup and CustomerID for the CustomerGroup rows whose CustomerName
        /// equals the given name.
        /// </summary>
        public DataTable DB_Get_Customer_Groups_For_Customer(string I_strCustomerName)
        {
            // Overwrites the shared oConn field, which the delete method also reassigns.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            var oSQLParam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            try
            {
                // Only the database name is concatenated into the SQL; the customer name is bound
                // as a parameter below.
                SQL.AppendLine(" SELECT CustomerGroup,CustomerID From " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CustomerName = @CustomerName ");

                oSQLParam[0] = oConn.GetINParameter("@CustomerName", I_strCustomerName, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oSQLParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns true only after both deletes and the optional ARM-code update succeed and the
        /// transaction commits; any false step rolls everything back, and an exception rolls back
        /// and rethrows. It also returns false when no CustomerGroup row matches, because bSuccess
        /// then never becomes true.
        /// </summary>
        public bool DB_Customer_Group_Amend_Delete(long I_lngCustomerID, string I_strCustomerName, string I_strCustomerGroup, string strAppUser, string strIPAddress, ConfigVariable_Data oConfig)
        {
            var oCustomerGroupData = new CustomerGroupData[1];
            var RCM_SQL = new StringBuilder();
            DataTable dt;
            bool bSuccess = false;
            var objRCM = new RM_Map();
            var sb_Customer_Group_Delete_SQL = new StringBuilder();
            int indx = 0;
            bool blnReturn = false;
            var oSQLParam = new IDbDataParameter[2];
            bool Insert_RCM_Referred_Employee_Value = false;
            bool Insert_RCM_History = false;
            
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The audit helpers below receive this same oConn, so a later failure undoes their
                // rows as well as any deletes.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                
                // Only the exact string "Y" turns on either flag; any other value, including
                // lowercase "y", leaves it false.
                if (oConfig.sStoreIDFieldsInLRCMappingTables == "Y")
                {
                    Insert_RCM_Referred_Employee_Value = true;
                }
                if (oConfig.sEnableCustomerRMMapHistory == "Y")
                {
                    Insert_RCM_History = true;
                }
                
                // Built now but executed only after all audits succeed. I_strCustomerGroup may
                // list several groups separated by commas, e.g. "G1,G2"; each value the split
                // function returns is matched, always restricted to the given customer name.
                sb_Customer_Group_Delete_SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup "
                + " WHERE CustomerGroup IN(" + "SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@CustomerGroup,',')" + ") AND CustomerName = @CustomerName ");

                // Reads exactly the rows the delete will remove, so each can be audited before it
                // disappears.
                RCM_SQL.AppendLine(" SELECT CustomerId,CustomerName,CustomerGroup FROM "
                + "  " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup " + DB_Com_Methods.WNLC()
                 + " WHERE CustomerGroup IN" + "(" + "SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@CustomerGroup,',')" + ")"
                 + " AND CustomerName=" + " @CustomerName ");

                oSQLParam[0] = oConn.GetINParameter("@CustomerGroup", I_strCustomerGroup, DbType.String);
                oSQLParam[1] = oConn.GetINParameter("@CustomerName", I_strCustomerName, DbType.String);

                dt = oConn.GetDataTable(RCM_SQL.ToString(), oSQLParam);

                // With zero rows bSuccess stays false, so the method rolls back and returns false
                // without deleting from either table.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // indx is never incremented, so every row overwrites slot 0 of the
                        // one-element array that the audit call receives together with index 0.
                        oCustomerGroupData[indx] = new CustomerGroupData();
                        oCustomerGroupData[indx].CustomerId = Convert.ToInt64(dr["CustomerId"]);
                        oCustomerGroupData[indx].CustomerName = Core_String.gFixSQLString(dr["CustomerName"].ToString());

                        // The first failed audit ends the loop with bSuccess false, which leads to
                        // rollback.
                        if (this.DB_CustomerGroup_AuditTrail("D", Core_String.gFixSQLString(dr["CustomerGroup"].ToString()), strAppUser, strIPAddress, oCustomerGroupData, oConfig, oConn, indx))
                        {
                            bSuccess = true;
                        }
                        else
                        {
                            bSuccess = false;
                            break;
                        }
                    }
                }

                if (bSuccess)
                {
                    RCM_SQL = new StringBuilder();
                    RCM_SQL.AppendLine(" SELECT Access_Type,Created_At,Created_By,Customer_Group_Name,Customer_GS_Type,Customer_Name, ");
                    RCM_SQL.AppendLine(" RM_Group_Name,RM_GS_Type, Rel_Manager_Name,Valid_From,Valid_To,RCM_Id,MainRM_YN ");
                    // The ID columns are selected only under the same "Y" flag that guards the
                    // reads of CustomerId and RM_Id in the loop below.
                    if (oConfig.sStoreIDFieldsInLRCMappingTables == "Y")
                    {
                        RCM_SQL.AppendLine(" ,CustomerId,RM_Id ");
                    }
                    RCM_SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WNLC()
                     + " WHERE Customer_Group_Name IN" + "(" + "SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@Customer_Group_Name,',')" + ")"
                     + " AND Customer_Name=" + " @Customer_Name ");

                    oSQLParam = new IDbDataParameter[2];
                    oSQLParam[0] = oConn.GetINParameter("@Customer_Group_Name", I_strCustomerGroup, DbType.String);
                    oSQLParam[1] = oConn.GetINParameter("@Customer_Name", I_strCustomerName, DbType.String);

                    dt = oConn.GetDataTable(RCM_SQL.ToString(), oSQLParam);

                    // If the customer has no RM mappings for these groups, bSuccess keeps its true
                    // value from the group audits and the deletes still run.
                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // A single RM_Map instance is reused; each row overwrites its fields
                            // before the audit call, and Customer_ID and RM_ID are left unset when
                            // the ID flag is off.
                            objRCM.Access_Type = dr["Access_Type"].ToString();
                            objRCM.Created_At = Core_Date.PelroRioDateTime(dr["Created_At"].ToString());
                            objRCM.Created_By = dr["Created_by"].ToString();
                            objRCM.Customer_Group_Name = Core_String.gFixSQLString(dr["Customer_Group_Name"].ToString());
                            objRCM.Customer_GS_Type = dr["Customer_GS_Type"].ToString();
                            objRCM.Customer_Name = Core_String.gFixSQLString(dr["Customer_Name"].ToString());
                            objRCM.RM_Group_Name = Core_String.gFixSQLString(dr["RM_Group_Name"].ToString());
                            objRCM.RM_GS_Type = dr["RM_GS_Type"].ToString();
                            objRCM.RM_Manager_Name = Core_String.gFixSQLString(dr["Rel_Manager_Name"].ToString());
                            objRCM.Valid_From = Core_Date.PelroRioDate(dr["Valid_From"].ToString());
                            objRCM.Valid_To = Core_Date.PelroRioDate(dr["Valid_To"].ToString());
                            objRCM.RCM_Id = dr["RCM_Id"].ToString();
                            objRCM.MainRM_YN = dr["MainRM_YN"].ToString();

                            if (oConfig.sStoreIDFieldsInLRCMappingTables == "Y")
                            {
                                objRCM.Customer_ID = dr["CustomerId"].ToString();
                                objRCM.RM_ID = dr["RM_Id"].ToString();
                            }

                            oCustomerRMMap = new DB_CustomerRMSetup();

                            // The shared oConn is passed so this audit joins the open transaction;
                            // the two config-derived flags are handed through unchanged.
                            if (oCustomerRMMap.DB_RM_Customer_Group_Map_AuditTrail(objRCM, objRCM.RM_Group_Name, objRCM.Customer_Name, "D", strAppUser, strIPAddress, Insert_RCM_History, Insert_RCM_Referred_Employee_Value, oConn))
                            {
                                bSuccess = true;
                            }
                            else
                            {
                                bSuccess = false;
                                break;
                            }
                        }
                    }
                }
                if (bSuccess == false)
                {
                    blnReturn = false;
                }
                else
                {
                    // New parameter objects are created for this statement instead of reusing the
                    // ones bound to the earlier queries.
                    oSQLParam = new IDbDataParameter[2];
                    oSQLParam[0] = oConn.GetINParameter("@CustomerGroup", I_strCustomerGroup, DbType.String);
                    oSQLParam[1] = oConn.GetINParameter("@CustomerName", I_strCustomerName, DbType.String);
                    if (oConn.ExecuteSQL(sb_Customer_Group_Delete_SQL.ToString(), oSQLParam))
                    {
                        sb_Customer_Group_Delete_SQL = new StringBuilder();
                        sb_Customer_Group_Delete_SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map "
                         + " WHERE Customer_Group_Name IN" + "(" + "SELECT dATA FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.split(@Customer_Group_Name,',')" + ")" + " AND Customer_Name=" + " @Customer_Name ");
                        oSQLParam = new IDbDataParameter[2];
                        oSQLParam[0] = oConn.GetINParameter("@Customer_Group_Name", I_strCustomerGroup, DbType.String);
                        oSQLParam[1] = oConn.GetINParameter("@Customer_Name", I_strCustomerName, DbType.String);
                        // dt still holds the RM_Customer_Group_Map result from the second query,
                        // so the map delete runs only when that query returned rows. Otherwise
                        // there is nothing to delete and the step counts as success.
                        if (dt.Rows.Count > 0)
                        {
                            if (oConn.ExecuteSQL(sb_Customer_Group_Delete_SQL.ToString(), oSQLParam))
                            {
                                blnReturn = true;
                            }
                            else
                            {
                                blnReturn = false;
                            }
                        }
                        else
                        {
                            blnReturn = true;
                        }
                        // Update Relationship Manager For Customer Code in CustomerMaster
                        if (!blnReturn)
                        {
                            blnReturn = false;
                        }
                        else if (oConfig.sUpdateLatestARMCodeInCustomerSetup == "N")
                        {
                            // Reached only when the deletes succeeded and the setting is exactly
                            // "N". Any other value, including empty, falls through to
                            // Set_ARM_Code_Latest on the same connection, the only use of
                            // I_lngCustomerID.
                            blnReturn = true;
                        }
                        else if ((this.Set_ARM_Code_Latest(I_lngCustomerID, oConn)))
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            blnReturn = false;
                        }
                    }
                    else
                    {
                        blnReturn = false;
                    }
                }
                
                // This is the only commit; every false result rolls back the audit rows and any
                // deletes already executed.
                if (blnReturn)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }
                return blnReturn;
            }
            catch (Exception ex)
            {
                // Rolls back before rethrowing so a failed statement leaves no partial deletes or
                // audit rows.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }
    }
}
