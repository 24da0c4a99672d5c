/*
 * Reads and rewrites rows of the RM_Customer_Group_Map table, which links customer groups and
 * customers to RM groups and relationship managers, by building SQL Server text and running it
 * through the shared oConn accessor field. Entity configuration flags change the SQL shape:
 * EnableGroupBasedMapping, EnableCustomerRMMapHistory, StoreIDFieldsInLRCMappingTables and
 * DisableMMCustomerToRMMapping. Each flag counts as on only for the exact strings "Y" or "YES", so
 * "y" or "Yes" leave it off. The bulk method works through session temp tables in a fixed order:
 * #Temp_RCMap is built first, then #Temp_MainRM is built from it, and both are dropped at the end.
 * All steps must therefore run on the same connection.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.DataContracts.Customer_RM_Setup;

namespace PelroRio.DB_Provider.Customer_RM_Setup
{
    public partial class DB_CustomerRMSetup
    {
        /// <summary>
        /// Returns the active mapped customers for an RM group, a relationship manager, or both.
        /// Which of three query shapes is used depends on which input names are non-blank. The
        /// order-by text is used only when it passes a column-list pattern.
        /// </summary>
        public DataTable DB_Read_Mapped_Customer_Names(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId )
        {
            string strSQL = "";

            try
            {
                #region Database Connection
                // Open Database Connection

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                #endregion

                // Branch priority: customer group name plus RM name, then RM name alone, then RM
                // group name alone. A value that is only whitespace counts as missing, because
                // each check trims before comparing with "".
                if ((oInput.Customer_Group_Name != null) && (oInput.Customer_Group_Name.Trim() != "") &&
                    (oInput.Rel_Manager_Name != null) && (oInput.Rel_Manager_Name.Trim() != ""))
                {
                    // Uses comma joins: the extra tables added to the FROM list here are tied
                    // together only by the conditions appended after the branches. Each optional
                    // FROM entry must keep its matching WHERE condition below.
                    strSQL = "SELECT DISTINCT Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type," +
                             "CGR.CustomerID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map CGR WITH(NOLOCK), " +
                             PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)";

                    // Adds CustomerGroup CG to the FROM list. The matching CG join conditions are
                    // appended in the EnableGroupBasedMapping block after the branches, using the
                    // same flag test.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                        strSQL = strSQL + "," + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG";

                    //Filter out Main RM Customers ifDisableMMCustomerToRMMapping=YES
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                        strSQL = strSQL + "," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS";

                    // Rel_Manager_Name is trimmed on the table side only. The input value is
                    // escaped but not trimmed, so padding in the input prevents a match.
                    strSQL = strSQL + " WHERE RM_Group_Name='" + EscapeSqlText(oInput.Customer_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlText(oInput.Rel_Manager_Name) + "' AND Access_Type='Y'";
                }

                else if ((oInput.Rel_Manager_Name != null) && (oInput.Rel_Manager_Name.Trim() != ""))
                {
                    // This branch and the next name RM_Customer_Group_Map without a database
                    // prefix. It resolves in the database of the accessor opened for
                    // DBN.DefinitionDBName.
                    strSQL = "SELECT DISTINCT Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type," +
                             "CGR.CustomerId  FROM RM_Customer_Group_Map CGR WITH(NOLOCK), " +
                             PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                        strSQL = strSQL + "," + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG";

                    //Filter out Main RM Customers ifDisableMMCustomerToRMMapping=YES
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                        strSQL = strSQL + "," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS";

                    // Only mappings with Access_Type 'Y' are returned, the same value the bulk
                    // insert writes.
                    strSQL = strSQL + " WHERE LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlText(oInput.Rel_Manager_Name) + "' AND Access_Type='Y' ";
                }
                else if ((oInput.RM_Group_Name != null) && (oInput.RM_Group_Name.Trim() != ""))
                {
                    // RM-group-only lookup: every manager's customers mapped under this RM group
                    // are returned.
                    strSQL = "SELECT DISTINCT Customer_Group_Name,Customer_Name,RM_GS_Type,Customer_GS_Type," +
                             "CGR.CustomerId  FROM RM_Customer_Group_Map CGR WITH(NOLOCK), " +
                             PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                        strSQL = strSQL + "," + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG";

                    //Filter out Main RM Customers ifDisableMMCustomerToRMMapping=YES
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                        strSQL = strSQL + "," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS";

                    // Every branch ends with a WHERE clause, so all later conditions are appended
                    // with AND.
                    strSQL = strSQL + " WHERE RM_Group_Name='" + EscapeSqlText(oInput.RM_Group_Name) + "' AND Access_Type='Y' ";
                }

                // With group-based mapping, customers reach the map through their customer group.
                // CD joins CG by id or by name, and CG joins the map row by group name. Without
                // it, the map's own Customer_Name joins CustomerDetails directly.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                    PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                {
                    // StoreIDFieldsInLRCMappingTables switches the
                    // CustomerDetails-to-CustomerGroup join from names to CustomerId.
                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y") ||
                        (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES"))
                        strSQL += " AND CD.CustomerId = CG.CustomerId";
                    else
                        strSQL += " AND CD.CustomerName = CG.CustomerName";

                    strSQL += " AND CG.CustomerGroup = CGR.Customer_Group_Name";
                }
                else
                    strSQL += " AND CGR.Customer_Name = CD.CustomerName ";

                // Keeps only customers whose CustomerActivationFlag and DisabledFlag are both 0.
                strSQL += " AND CD.CustomerActivationFlag=0 AND DisabledFlag=0";

                //Filter out Main RM Customers ifDisableMMCustomerToRMMapping=YES
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "Y" ||
                    PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", I_EntityId, "") == "YES")
                {
                    // ISNULL maps a NULL Misc3 to '', so segments with no Misc3 are kept and only
                    // those marked '1' are dropped.
                    strSQL += " AND ISNULL(CS.Misc3,'') <> '1'";
                    strSQL += " AND CS.Group_Name = Customer_Group_Name";
                }

                // An EntityID of zero or less adds no entity filter, so customers of every entity
                // are returned.
                if (oInput.EntityID > 0)
                    strSQL = strSQL + " AND Customer_Entity_Id=" + oInput.EntityID.ToString();

                // The pattern allows comma-separated names made of word characters, dots and
                // square brackets, each optionally followed by ASC or DESC. For example,
                // "Customer_Name DESC, [CGR].CustomerID" passes. "Customer_Name; DROP" fails on
                // the semicolon and falls back to the default ordering.
                if (strOrderByColumnName != null && strOrderByColumnName.Trim() != "" &&
                    Regex.IsMatch(strOrderByColumnName, @"^\s*[\w.\[\]]+(\s+(ASC|DESC))?(\s*,\s*[\w.\[\]]+(\s+(ASC|DESC))?)*\s*$", RegexOptions.IgnoreCase))
                    strSQL = strSQL + " Order by " + strOrderByColumnName;
                else
                    strSQL += " Order by Customer_Group_Name,Customer_Name";

                // The DataTable comes straight from the accessor. Any exception is caught and
                // thrown again to the caller.
                return oConn.GetDataTable(strSQL);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Rebuilds RM mappings for a customer group from the RM group and manager in oInput. It
        /// stages the new rows in #Temp_RCMap, then either updates matching rows (group-based mode)
        /// or deletes matching rows (otherwise). With history enabled it demotes other managers'
        /// rows, then inserts the staged rows. Returns true when no step recorded a failure.
        /// </summary>
        public bool DB_Bulk_Insert_CustomerGroup_RM_Mapping(string[] I_strCustGroupName, RM_Customer_Group_Map_Data oInput, long I_EntityId )
        {
            bool blnRet = false;
            // Assigns the shared oConn field. Every later step, including the temp-table SQL, runs
            // on this accessor.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            bool blnManager = false;
            long lngCtr = 0;
            string sql = null;
            bool blnSuccess = false;
            bool blnFailed = false;
            bool blnUpdateOnly = false;
            string strUpdateQuery = "";
            int RCMapCount = 0;

            try
            {
                #region Database Connection
                // Open Database Connection

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);//Get Accesssor from factory

                if (blnManager == true)
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                #endregion

                lngCtr = 0;

                // Every path through this body ends in a break, so it runs at most once and uses
                // element 0. With an empty array nothing runs, blnFailed stays false, and the
                // method returns true after the cleanup drops. A null array throws here.
                while ( lngCtr <= (I_strCustGroupName.Length - 1) )
                {
                    sql = "";

                    //Reset Temp Table
                    sql = Get_SQL_For_RC_Mapping_Screen(oInput, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, ""), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, ""), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, ""));

                    // The staging query is SELECT ... INTO #Temp_RCMap. Its column set follows the
                    // same three flags used below, so the INSERT's column list and SELECT list
                    // line up with it. If the staging query fails, blnFailed stops everything and
                    // no INSERT is attempted.
                    if (oConn.ExecuteSQL(sql) == false)
                    {
                        blnFailed = true;
                        break;
                    }

                    sql = "";

                    // In group-based mode an existing mapping row for the same RM group, customer
                    // group, manager and customer name is reactivated in place. Otherwise matching
                    // rows are deleted and left to be re-inserted.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                    {
                        blnSuccess = true;

                        sql = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(ROWLOCK)";
                        sql += " SET Access_Type='Y'";

                        // The New_Mapping, Mapping_Date and Mapping_By columns are set only when
                        // the table has them, so the same code runs against tables with or without
                        // these columns.
                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "New_Mapping" ) == true )
                        {
                            sql += ",New_Mapping = 'N'";
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_Date" ) == true ) 
                        {
                            // The stamp is taken from the database server's clock, read through
                            // the accessor, and formatted by Core_Date.PelroRioDateTime.
                            sql = sql + ",Mapping_Date = '" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "'"; 
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_By" ) == true )
                        {
                            sql = sql + ",Mapping_By ='" + EscapeSqlText(oInput.UserID) + "'";
                        }

                        // RM_Group_Name, Rel_Manager_Name and Customer_Name come from oInput. Only
                        // the customer group name comes from the array element.
                        sql = sql + " WHERE RM_Group_Name='" + EscapeSqlText(oInput.RM_Group_Name) + "' ";

                        sql = sql + " AND Customer_Group_Name='" + Core_String.gFixSQLString(I_strCustGroupName[lngCtr]) + "'";

                        sql = sql + " AND Rel_Manager_Name='" + EscapeSqlText(oInput.Rel_Manager_Name) + "' AND Customer_Name ='" + EscapeSqlText(oInput.Customer_Name) + "'";

                        // On success the loop ends with blnSuccess already true, so the INSERT
                        // below still runs. On failure the same UPDATE text is executed again at
                        // the shared step further down. A second failure there sets blnFailed.
                        if (oConn.ExecuteSQL(sql))
                        {
                            // No Need to Insert New Rows. The Update Fired Already
                            if (RCMapCount > 0)
                                blnUpdateOnly = true;

                            break;
                        }
                    }
                    else
                    {
                        // Deletes only rows whose Customer_Name is also staged in #Temp_RCMap for
                        // this group and RM group. This clears the rows the INSERT is about to add
                        // again. Rel_Manager_Name must not be null here, because it is trimmed.
                        sql = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map ";
                        sql = sql + "WHERE Customer_Group_Name='" + Core_String.gFixSQLString(I_strCustGroupName[lngCtr]) + "'";
                        sql = sql + " AND RM_Group_Name ='" + EscapeSqlText(oInput.RM_Group_Name) + "'";

                        // A blank manager name drops the manager condition, so every manager's
                        // rows under the RM group are matched.
                        if (oInput.Rel_Manager_Name.Trim().Length > 0)
                            sql = sql + " AND LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlText(oInput.Rel_Manager_Name) + "'";

                        sql += " AND Customer_Name IN(";
                        sql += " SELECT Customer_Name FROM #Temp_RCMap";
                        sql = sql + " WHERE CustomerGroup='" + Core_String.gFixSQLString(I_strCustGroupName[lngCtr]) + "'";
                        sql = sql + " AND RM_Group_Name ='" + EscapeSqlText(oInput.RM_Group_Name) + "'";

                        if (oInput.Rel_Manager_Name.Trim().Length > 0)
                            sql = sql + " AND LTRIM(RTRIM(Rel_Manager_Name))='" + EscapeSqlText(oInput.Rel_Manager_Name) + "'";

                        sql += " )";
                    }

                    // This runs the DELETE in non-group mode, or repeats the UPDATE in group mode
                    // after it failed above.
                    if (!oConn.ExecuteSQL(sql))
                    {
                        blnFailed = true;
                        break;
                    }

                    blnSuccess = true;

                    // Without history the loop ends here with blnSuccess true, and the INSERT
                    // follows.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") != "Y" &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") != "YES")
                        break;  // Exit from the While Loop..

                    //Disable MainRM customers current Mapping
                    sql = Get_SQL_For_MainRM_Disable_Temp_Table(oInput.Rel_Manager_Name);

                    // Builds #Temp_MainRM from #Temp_RCMap, so it must run after the staging step
                    // on the same connection. If this step fails, the loop ends with blnSuccess
                    // still true.
                    if (oConn.ExecuteSQL(sql) == false) break;

                    // Demotes other managers' rows for the staged customers by setting MainRM_YN
                    // to 'N'. The rows inserted next carry 'Y', so the new manager becomes the
                    // main one.
                    strUpdateQuery = strUpdateQuery + " UPDATE RCG " + DB_Com_Methods.WRLC();
                    strUpdateQuery += " SET MainRM_YN='N' ";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                    {
                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "New_Mapping" ) == true )
                        { 
                            strUpdateQuery += ",New_Mapping = 'N'"; 
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_Date" ) == true ) 
                        {
                            strUpdateQuery = strUpdateQuery + ",Mapping_Date ='" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "'";
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_By" ) == true )
                        {
                            strUpdateQuery = strUpdateQuery + ",Mapping_By = '" + EscapeSqlText(oInput.UserID) + "'"; 
                        }
                    }


                    // The rows to demote are matched on RCM_ID against #Temp_MainRM.
                    strUpdateQuery = strUpdateQuery + " From " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCG WITH(NOLOCK) , #Temp_MainRM mrm ";
                    strUpdateQuery += " WHERE mrm.RCM_ID = RCG.RCM_ID ";

                    // Both outcomes leave the loop. A failure here clears blnSuccess, which skips
                    // the INSERT.
                    if (oConn.ExecuteSQL(strUpdateQuery))
                    {
                        blnSuccess = true;
                        break;
                    }
                    else
                    {
                        blnSuccess = false;
                        break;
                    }

                }
                #region SQL for Remaining Rec Inserts
                // Runs only when no step set blnFailed and blnSuccess is still true.
                if (blnFailed == false && blnUpdateOnly == false && blnSuccess == true)
                {
                    // The target column list and the SELECT list are built in the same order under
                    // the same conditions: base columns, MainRM_YN, CustomerId and RM_Id, names,
                    // then the optional stamp columns. Any change must be made to both lists and
                    // to the staging query.
                    sql = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map ( Customer_Group_Name,Customer_Name,";
                    sql += "RM_GS_Type,Customer_GS_Type,Access_Type,Valid_From,Valid_To,Created_By,Created_At";

                    // MainRM_YN is present in #Temp_RCMap only when the history flag is on, which
                    // is the same test used here.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") == "YES")
                        sql += ",MainRM_YN";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
                        sql += ",CustomerId,RM_Id";

                    sql += ",RM_Group_Name,Rel_Manager_Name";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                    {
                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "New_Mapping" ) == true )
                        {
                            sql += ",New_Mapping"; 
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_Date" ) == true ) 
                        {
                            sql += ",Mapping_Date"; 
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_By" ) == true )
                        {
                            sql += ",Mapping_By"; 
                        }
                    }
                    sql += ")";

                    // Takes the staged rows from #Temp_RCMap. CustomerGroup feeds
                    // Customer_Group_Name.
                    sql += "SELECT CustomerGroup , Customer_Name, ";
                    sql += "RM_GS_Type,Customer_GS_Type,Access_Type,Valid_From,Valid_To,Created_By,Created_At";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") == "YES")
                        sql += ",MainRM_YN";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
                        sql += ",CustomerId,RM_Id";

                    sql += ",RM_Group_Name,Rel_Manager_Name";

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" ||
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
                    {
                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "New_Mapping" ) == true )
                        {
                            sql += ",'N' AS New_Mapping"; 
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_Date" ) == true )
                        {
                            // Mapping_Date and Mapping_By are literal values repeated on every
                            // inserted row. New_Mapping is 'N'.
                            sql = sql + ",'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "' as Mapping_Date"; 
                        }

                        if ( oConn.ColumnExists( "RM_Customer_Group_Map", "Mapping_By" ) == true )
                        {
                            sql = sql + ",'" + EscapeSqlText(oInput.UserID) + "' AS Mapping_By"; 
                        }
                    }

                    // Every row staged in #Temp_RCMap is inserted.
                    sql += " FROM #Temp_RCMap";

                    if (!oConn.ExecuteSQL(sql))
                        blnFailed = true;
                }

                // The final result depends only on blnFailed. A demotion failure that cleared
                // blnSuccess without setting blnFailed still ends with true.
                blnSuccess = !blnFailed;
                #endregion

                // The temp tables are dropped even after a failure, and the results of the drops
                // are not checked.
                oConn.ExecuteSQL("DROP TABLE #Temp_RCMap");

                // #Temp_MainRM is dropped whenever history is on, whether or not the loop reached
                // the step that creates it.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") == "Y" ||
                    PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId, "") == "YES")
                    oConn.ExecuteSQL("DROP TABLE #Temp_MainRM");

                // The commit and rollback calls run only when blnManager is true.
                if (blnSuccess == true)
                {
                    
                    if (blnManager == true)
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    blnRet = true;
                }
                else
                {
                    if (blnManager == true)
                        oConn.RollBackTransaction( true );

                    blnRet = false;
                }

                // True when no step set blnFailed. Exceptions from any step are thrown again to
                // the caller.
                return blnRet;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Returns SELECT ... INTO #Temp_RCMap text for the rows to be mapped. Valid_From is today
        /// and Valid_To is ten years ahead, Access_Type is 'Y', and the optional columns follow the
        /// three flag strings. oInput.Rel_Manager_Name must not be null, because its Length is
        /// read.
        /// </summary>
        private string Get_SQL_For_RC_Mapping_Screen(RM_Customer_Group_Map_Data oInput, string EnableGroupBasedMapping, string EnableCustomerRMMapHistory, string StoreIDFieldsInLRCMappingTables )
        {
            string strSQL = null;
            string strSQL1 = null;

            try
            {
                // Group-based mode stages group-level rows with an empty Customer_Name and
                // Customer_GS_Type 'G'. The other mode stages one row per active customer of the
                // group.
                if (EnableGroupBasedMapping == "Y" || EnableGroupBasedMapping == "YES")
                {
                    if (oInput.Rel_Manager_Name.Length < 1)//RM creation time
                    {
                        // Has no FROM clause, so it stages exactly one literal row. RM_GS_Type is
                        // 'G', CustomerId and RM_Id are '0', and Rel_Manager_Name is empty.
                        strSQL1 = "SELECT '" + EscapeSqlText(oInput.Customer_Group_Name) + "' as CustomerGroup,'' as Customer_Name,";
                        strSQL1 = strSQL1 + "'G' RM_GS_Type,'G' Customer_GS_Type,'Y' Access_Type ,";
                        // NVarchar(11) keeps the first 11 characters of SQL Server's default
                        // date-to-text conversion, the month, day and year, dropping the time.
                        // Valid_To applies the same conversion to the date ten years ahead.
                        strSQL1 = strSQL1 + "Convert(NVarchar(11),GetDate()) as valid_From, Convert(NVarchar(11),Dateadd(yy,10,GetDate()) ) as Valid_To,";
                        strSQL1 = strSQL1 + "'" + EscapeSqlText(oInput.UserID) + "' AS Created_By,GetDate() as Created_At";

                        if (EnableCustomerRMMapHistory == "Y" || EnableCustomerRMMapHistory == "YES")
                            strSQL1 = strSQL1 + ",'Y' AS MainRM_YN";

                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                            strSQL1 = strSQL1 + ",'0' as CustomerId,'0' as RM_Id";

                        strSQL1 = strSQL1 + ",'" + EscapeSqlText(oInput.RM_Group_Name) + "' as RM_Group_Name , '' as Rel_Manager_Name";
                        strSQL1 = strSQL1 + " INTO #Temp_RCMap";
                    }
                    else //modify screen
                    {
                        // Same literal values as the branch above, but RM_GS_Type is 'S'. It
                        // yields one row per RM_Group_Details row of the named RM group that
                        // matches the manager.
                        strSQL1 = "SELECT '" + EscapeSqlText(oInput.Customer_Group_Name) + "' as CustomerGroup,'' as Customer_Name,";
                        strSQL1 = strSQL1 + "'S' RM_GS_Type,'G' Customer_GS_Type,'Y' Access_Type ,";
                        strSQL1 = strSQL1 + "Convert(NVarchar(11),GetDate()) as valid_From, Convert(NVarchar(11),Dateadd(yy,10,GetDate()) ) as Valid_To,";
                        strSQL1 = strSQL1 + "'" + EscapeSqlText(oInput.UserID) + "' AS Created_By,GetDate() as Created_At";

                        if (EnableCustomerRMMapHistory == "Y" || EnableCustomerRMMapHistory == "YES")
                            strSQL1 = strSQL1 + ",'Y' AS MainRM_YN";

                        // RM_Id comes from RM_Group_Details here, while CustomerId stays '0'.
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                            strSQL1 = strSQL1 + ",'0' as CustomerId,RGD.RM_Id";

                        strSQL1 = strSQL1 + ",'" + EscapeSqlText(oInput.RM_Group_Name) + "' as RM_Group_Name , '" + EscapeSqlText(oInput.Rel_Manager_Name) + "' as Rel_Manager_Name";
                        strSQL1 = strSQL1 + " INTO #Temp_RCMap";

                        // RM_Group_Master is joined to RM_Group_Details on RM_Group_Key, and rows
                        // are filtered by RM group name and manager.
                        strSQL1 = strSQL1 + " FROM ";
                        strSQL1 = strSQL1 + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM " + DB_Com_Methods.WNLC() +  ", " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD " + DB_Com_Methods.WNLC();
                        strSQL1 = strSQL1 + " WHERE ";
                        strSQL1 = strSQL1 + " RM_Group_Name = '" + EscapeSqlText(oInput.RM_Group_Name) + "' ";

                        if (oInput.Rel_Manager_Name.Length > 0)
                            strSQL1 = strSQL1 + " AND RGD.Rel_Manager_Name='" + EscapeSqlText(oInput.Rel_Manager_Name) + "'";

                        strSQL1 = strSQL1 + " AND RGM.RM_Group_Key = RGD.RM_Group_Key";
                    }       
                }
                else
                {
                    // One row per combination of matching customer and matching RM group detail
                    // row. An empty manager name pairs each customer with every manager in the RM
                    // group.
                    strSQL1 = "SELECT CustomerGroup,CG.CustomerName Customer_Name,";

                    strSQL1 = strSQL1 + "'G' RM_GS_Type,'G' Customer_GS_Type,'Y' Access_Type ,";
                    strSQL1 = strSQL1 + "Convert(NVarchar(11),GetDate()) as valid_From, Convert(NVarchar(11),Dateadd(yy,10,GetDate()) ) as Valid_To,";
                    strSQL1 = strSQL1 + "'" + EscapeSqlText(oInput.UserID) + "' AS Created_By,GetDate() as Created_At";

                    if (EnableCustomerRMMapHistory == "Y" || EnableCustomerRMMapHistory == "YES")
                        strSQL1 = strSQL1 + ",'Y' AS MainRM_YN";

                    // With ID storage on, CustomerId comes from CustomerDetails and RM_Id from
                    // RM_Group_Details.
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        strSQL1 = strSQL1 + ",CD.CustomerId,RGD.RM_Id";

                    strSQL1 = strSQL1 + ",RM_Group_Name , Rel_Manager_Name";
                    strSQL1 = strSQL1 + " INTO #Temp_RCMap";
                    
                    strSQL1 = strSQL1 + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH(NOLOCK),";
                    strSQL1 = strSQL1 + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM WITH(NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD WITH(NOLOCK),";
                    strSQL1 = strSQL1 +PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK)";

                    strSQL1 = strSQL1 + " WHERE CustomerGroup = '" + EscapeSqlText(oInput.Customer_Group_Name) + "'";
                    strSQL1 = strSQL1 + " AND RM_Group_Name = '" + EscapeSqlText(oInput.RM_Group_Name) + "' ";

                    if (oInput.Rel_Manager_Name.Length > 0)
                        strSQL1 = strSQL1 + " AND LTRIM(RTRIM(RGD.Rel_Manager_Name)) ='" + EscapeSqlText(oInput.Rel_Manager_Name) + "'";

                    // Same id-or-name switch as the read query, joining CustomerGroup to
                    // CustomerDetails.
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        strSQL1 = strSQL1 + " AND CG.CustomerId = CD.CustomerId";
                    else
                        strSQL1 = strSQL1 + " AND CG.CUstomerName = CD.CUstomerName";
                    // Only customers of oInput.EntityID with CustomerActivationFlag and
                    // DisabledFlag both 0 are staged. Here the entity filter is always added,
                    // unlike the read query.
                    strSQL1 = strSQL1 + " AND CD.CustomerActivationFlag = 0";
                    strSQL1 = strSQL1 + " AND CD.DisabledFlag = 0";
                    strSQL1 = strSQL1 + " AND CD.Customer_Entity_ID = " + oInput.EntityID.ToString();
                    strSQL1 = strSQL1 + " AND RGD.RM_Group_Key = RGM.RM_Group_Key";
                }

                strSQL = strSQL1;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            
            return strSQL;
        }

        /// <summary>
        /// Returns SELECT ... INTO #Temp_MainRM text. It collects map rows for the customers staged
        /// in #Temp_RCMap whose trimmed manager name differs from I_strRMName.
        /// </summary>
        private string Get_SQL_For_MainRM_Disable_Temp_Table(string I_strRMName)
        {
            string strSQL = "";

            try
            {
                // One map row can match several staged rows with the same customer name. The GROUP
                // BY collapses these repeats to one row per RCM_ID.
                strSQL = "SELECT RCM_ID,rcg.RM_Group_Name,rcg.Rel_Manager_Name,rcg.Customer_Group_Name,rcg.Customer_Name INTO #Temp_MainRM from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map rcg WITH(NOLOCK) ,#Temp_RCMap rmc WHERE LTRIM(RTRIM(rcg.Rel_Manager_Name)) <> '" + EscapeSqlText(I_strRMName) + "' and rmc.customer_name=rcg.customer_name GROUP BY RCM_ID,rcg.RM_Group_Name,rcg.Rel_Manager_Name,rcg.Customer_Group_Name,rcg.Customer_Name";
            }
            catch (Exception Exc)
            {
                throw Exc;
            }

            return strSQL;
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal, for example O'Neil
        /// becomes O''Neil. Null passes through, and string concatenation then inserts nothing.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
