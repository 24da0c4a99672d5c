/*
 * Writes customer-to-group memberships and copies relationship-manager mappings for the customer
 * group module. It builds SQL Server statements as strings and runs them through the shared oConn
 * field. Both insert paths check each customer for an existing row, optionally write an audit
 * entry, and insert a row whose optional columns depend on configuration and on which columns the
 * table actually has; they can then mark the mapping as latest. The blocking path stages a group's
 * RM mappings in the #Temp_RCGMap temp table, deletes the customer's old rows and copies the
 * staged rows back. Public methods reassign oConn, so a caller that passes its own accessor shares
 * it, and transactions are begun and ended only when the method opened the accessor itself.
 */
using System;
using System.Data;

using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    /// <summary>
    /// Interacting with DB related to Customer Group Mapping module
    /// </summary>
    public partial class DB_Customer_Group_Mapping
    {
        #region " Inserting Mass Customer into particular group - Mass Customer "

        /// <summary>
        /// Inserting Group Customers in Customer Group
        /// </summary>
        /// <param name="I_GroupName">Customer Group Name</param>
        /// <param name="strSetLatest">Pass Y or N</param>
        /// <param name="I_CustomerGroup">Customer List</param>
        /// <param name="strAPUser">Logged in User</param>	
        /// <param name="strIPAddress">AP Server IP Address</param>
        /// <param name="oConfig">System Config Values</param>
        /// <returns>True / False</returns>
        public bool DB_Insert_Group_Customers(string I_GroupName, string strAPUser, string strIPAddress, string strSetLatest, CustomerGroupData[] I_CustomerGroup, ConfigVariable_Data oConfig, IFINIQDBAccess I_dbConn, string I_EntityId)
        {
            // fun_retval starts true and becomes false only when the loop ends with Can_We_Cont
            // false. Can_We_Cont holds the outcome of the last customer processed, and every
            // failure breaks out of the loop so that its false value reaches the commit decision.
            bool fun_retval = true;
            int i = 0;
            bool Can_We_Cont = false;
            string strCheckQry = null;
            bool blnNewConn = false;
            string strInsertQry = null;

            try {
                // When the caller supplies an accessor, its connection and any transaction on it
                // are reused, and this method neither begins, commits nor rolls back. blnNewConn
                // records which case applies and guards every transaction call below.
                if ((I_dbConn != null)) {
                    blnNewConn = false;
                    oConn = I_dbConn;
                }
                else {
                    // Without a caller's accessor, a new one is opened on the DCD database and
                    // wrapped in one transaction. Either every insert made by the loop commits, or
                    // a failure rolls back the earlier ones too.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnNewConn = true;
                }

                if (blnNewConn) {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // Each pass builds an existence check and a complete INSERT for one customer, then
                // runs the insert only if the check finds no row. If the loop body never runs, as
                // with an empty array, Can_We_Cont stays false and the method returns false.
                for (i = 0; i <= I_CustomerGroup.Length - 2; i++) {
                    // The check matches on the numeric CustomerId, written unquoted, and on the
                    // escaped group name. A row found here means the membership already exists,
                    // and the customer counts as a success without being inserted.
                    strCheckQry = "SELECT CustomerId FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup " + DB_Com_Methods.WNLC() + " WHERE CustomerId=" + I_CustomerGroup[i].CustomerId.ToString() + " AND CustomerGroup='" + SqlEscape(I_GroupName) + "'";

                    //Now Insert the data in List (We can update , insert) - 
                    //If already data is there, we do not need to insert the data.
                    strInsertQry = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup  (CustomerId ";

                    // The customer name is stored when the entity's
                    // StoreIDFieldsInLRCMappingTables flag is off, or when it is on and the
                    // entity's Licensee value, upper-cased, equals "MBB". The VALUES part repeats
                    // the same pair of tests, and the two must stay identical so that the column
                    // and value counts agree. Convert.ToInt32 turns a null entity id into 0 and
                    // throws FormatException on non-numeric text.
                    if (!(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Convert.ToInt32(I_EntityId), ""))) {
                        strInsertQry += " ,CustomerName ";
                    }
                    else {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", Convert.ToInt32(I_EntityId), "").ToUpper() == "MBB") {
                            strInsertQry += " ,CustomerName ";
                        }
                    }

                    // CustomerActivationFlag is always listed, and it always receives an empty
                    // string literal in the VALUES part below.
                    strInsertQry += " ,CustomerGroup,CustomerActivationFlag";

                    // Each optional column below is added only when ColumnExists reports it on the
                    // CustomerGroup table, so the same code runs against tables with and without
                    // these columns. The VALUES part repeats every test in the same order. A
                    // column added or moved here must be mirrored there, or the column and value
                    // counts will differ.
                    if (I_CustomerGroup != null) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))) {
                            strInsertQry += ",Created_At";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))) {
                            strInsertQry += ",Created_By";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))) {
                            strInsertQry += ",Verified_At";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))) {
                            strInsertQry += ",Verified_By";
                        }
                    }

                    if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))) {
                        strInsertQry += ",PrimaryPool_YN";
                    }

                    // The three mapping columns are written only when group-based mapping is set
                    // to exactly "Y". Any other value, including lower-case "y", leaves them out
                    // of both the column list and the values.
                    if ((oConfig.sEnableGroupBasedMapping == "Y")) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "New_Mapping"))) {
                            strInsertQry += ",New_Mapping";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Mapping_Date"))) {
                            strInsertQry += ",Mapping_Date";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Mapping_By"))) {
                            strInsertQry += ",Mapping_By";
                        }
                    }

                    if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "EntityID"))) {
                        strInsertQry += " , EntityID";
                    }

                    strInsertQry += ")";

                    // The id goes in unquoted as a number, while the text values that follow are
                    // escaped and then wrapped in single quotes. Example: id 1024, name O'Neil and
                    // group G1 with the name rule on give VALUES(1024 ,'O''Neil' ,'G1','' before
                    // the optional columns.
                    strInsertQry = strInsertQry + " VALUES(" + I_CustomerGroup[i].CustomerId.ToString() + " ";

                    if (!(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Convert.ToInt32(I_EntityId), ""))) {
                        strInsertQry = strInsertQry + " ,'" + SqlEscape(I_CustomerGroup[i].CustomerName) + "' ";
                    }
                    else {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", Convert.ToInt32(I_EntityId), "").ToUpper() == "MBB") {
                            strInsertQry = strInsertQry + " ,'" + SqlEscape(I_CustomerGroup[i].CustomerName) + "' ";
                        }
                    }

                    strInsertQry = strInsertQry + " ,'" + SqlEscape(I_GroupName) + "','' ";

                    if (I_CustomerGroup != null) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))) {
                            // A missing Created_At becomes SQL NULL rather than a quoted empty
                            // string. A present value is formatted through
                            // Core_Date.PelroRioDateTime and then quoted.
                            if ((!(I_CustomerGroup[i].Created_At.HasValue))) {
                                strInsertQry += ",NULL";
                            }
                            else {
                                strInsertQry += ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[i].Created_At.ToString()) + "'";
                            }
                        }

                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))) {
                            // A null Created_By comes back from SqlEscape as null and concatenates
                            // as nothing. The column therefore receives an empty string '' rather
                            // than NULL.
                            strInsertQry += ",'" + SqlEscape(I_CustomerGroup[i].Created_By) + "'";
                        }

                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))) {
                            if ((!(I_CustomerGroup[i].Verified_At.HasValue))) {
                                strInsertQry += ",NULL";
                            }
                            else {
                                strInsertQry += ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[i].Verified_At.ToString()) + "'";
                            }
                        }

                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))) {
                            strInsertQry += ",'" + SqlEscape(I_CustomerGroup[i].Verified_By) + "'";
                        }
                    }

                    if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))) {
                        // Every row inserted by this method gets PrimaryPool_YN 'Y' when the
                        // column exists, whatever the incoming item holds.
                        strInsertQry += ",'Y'";
                    }

                    if ((oConfig.sEnableGroupBasedMapping == "Y")) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "New_Mapping"))) {
                            // New rows start with New_Mapping 'N'. Mapping_Date takes the database
                            // server's current time from GetServerDateTime rather than the
                            // application clock, and Mapping_By is the strAPUser passed in.
                            strInsertQry += ",'N'";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Mapping_Date"))) {
                            strInsertQry += ",'" + Core_Date.PelroRioDateTime(Convert.ToDateTime((oConn.GetServerDateTime()))) + "'";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Mapping_By"))) {
                            strInsertQry += ",'" + SqlEscape(strAPUser) + "'";
                        }
                    }

                    if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "EntityID"))) {
                        // EntityID receives the entity id parameter as a quoted string, not a
                        // number.
                        strInsertQry += ",'" + SqlEscape(I_EntityId) + "'";
                    }

                    strInsertQry += ")";

                    // The existence check runs only after both statements are built, so the
                    // ColumnExists lookups happen even for customers that are then skipped.
                    if ((oConn.GetDataTable(strCheckQry).Rows.Count > 0)) {
                        Can_We_Cont = true;
                    }
                    else {
                        // The audit trail is skipped only when the setting is exactly "N". Any
                        // other value, including null or empty, writes an audit entry with action
                        // "I" for index i before the insert. A failed audit entry stops the loop,
                        // and that customer is not inserted.
                        if (oConfig.sCollateralEnableAuditTrail == "N") {
                            // DB_InsertGroupCustomers_SubFun receives this same oConn as its
                            // accessor. It therefore runs inside this method's transaction and
                            // opens none of its own.
                            if (DB_InsertGroupCustomers_SubFun(oConn, strInsertQry, strSetLatest, I_CustomerGroup[i].CustomerId, I_GroupName)) {
                                Can_We_Cont = true;
                            }
                            else {
                                Can_We_Cont = false;
                                break;
                            }
                        }
                        else {
                            if ((DB_CustomerGroup_AuditTrail("I", I_GroupName, strAPUser, strIPAddress, I_CustomerGroup, oConfig, oConn, i))) {
                                if (DB_InsertGroupCustomers_SubFun(oConn, strInsertQry, strSetLatest, I_CustomerGroup[i].CustomerId, I_GroupName)) {
                                    Can_We_Cont = true;
                                }
                                else {
                                    Can_We_Cont = false;
                                    break;
                                }
                            }
                            else {
                                Can_We_Cont = false;
                                break;
                            }
                        }
                    }
                }

                // Commit and rollback happen only on an accessor this method opened. With a
                // caller's accessor, a failure just returns false and leaves the rollback to the
                // caller.
                if ((Can_We_Cont)) {
                    if (blnNewConn) {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else {
                    if (blnNewConn) {
                        oConn.RollBackTransaction(true);
                    }
                    fun_retval = false;
                }

                return (fun_retval);
            }
            catch (Exception expDB) {
                // On an exception, a transaction this method began is rolled back before the
                // exception is rethrown. A caller's transaction is left untouched.
                if (blnNewConn) {
                    oConn.RollBackTransaction(true);
                }
                throw expDB;
            }
        }

        /// <summary>
        /// Inserting Group Customers in Customer Group
        /// </summary>
        public bool DB_InsertGroupCustomers_SubFun(IFINIQDBAccess I_dbConn, string I_strSQL, string I_strSetLatest, long I_CustomerID, string I_strGroupName)
        {
            // Here ret_val is the new-accessor flag, not the result; fun_retval carries the
            // result.
            bool ret_val = false;
            bool fun_retval = true;

            try {
                // Callers in this file pass their open accessor, so the branch that opens a Common
                // database accessor with its own transaction applies only to callers that pass
                // null.
                if ((I_dbConn != null)) {
                    ret_val = false;
                    oConn = I_dbConn;
                }
                else {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    ret_val = true;
                }

                if (ret_val) {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // Once the insert succeeds, a blank I_strSetLatest counts as success. "Y" or "YES"
                // in any letter case calls DB_ARM_Code_Set_Latest on the same connection for this
                // customer and group, and its result becomes the method's result. Any other value
                // counts as success without that call.
                if ((this.oConn.ExecuteSQL(I_strSQL))) {
                    if (((I_strSetLatest.Trim()) != "")) {
                        if ((I_strSetLatest.ToUpper() == "Y" | I_strSetLatest.ToUpper() == "YES")) {
                            if (DB_ARM_Code_Set_Latest(I_CustomerID, I_strGroupName, oConn)) {
                                fun_retval = true;
                            }
                            else {
                                fun_retval = false;
                            }
                        }
                        else {
                            fun_retval = true;
                        }
                    }
                    else {
                        fun_retval = true;
                    }
                }
                else {
                    // A failed insert returns false without attempting to set the mapping as
                    // latest.
                    fun_retval = false;
                }

                if ((fun_retval)) {
                    if (ret_val) {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else {
                    if (ret_val) {
                        oConn.RollBackTransaction(true);
                    }
                }

                return fun_retval;

            }
            catch (Exception expDB) {
                if (ret_val) {
                    oConn.RollBackTransaction(true);
                }
                throw expDB;
            }
        }

        #endregion

        #region "Block Customer Mapping to Customer Group"

        /// <summary>
        /// Block Customer Mapping to Customer Group
        /// </summary>
        public bool DB_Blk_CustomerGroup_RM_Mapping_Insert(string I_strCustomerGroupName, string I_strCustomerId, string I_strCustomerName, long I_EntityId, string strAPUser,
                                                           ConfigVariable_Data oConfig, IFINIQDBAccess I_dbConn = null)
        {

            // blnOk becomes true only when the staging SELECT INTO and the final INSERT both
            // succeed. blnNot_Ok marks a failure of either one and triggers the temp table drop
            // below.
            bool fun_retval = true;
            bool blnNot_Ok = false;
            bool blnNewConn = false;
            string lstrSQL = null;
            bool blnOk = false;
            try {

                if ((I_dbConn != null)) {
                    blnNewConn = false;
                    oConn = I_dbConn;
                }
                else {
                    // A new accessor on the Definition database gets one transaction covering the
                    // staging, the delete and the insert, so the old rows are not lost if the
                    // copy-back fails.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    blnNewConn = true;
                }

                if (blnNewConn) {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                lstrSQL = "";

                // The staging statement reads the group's mappings of other customers from
                // RM_Customer_Group_Map into #Temp_RCGMap and stamps them with this customer's
                // name and id. The delete and the insert below depend on that table having been
                // created first.
                lstrSQL = Get_SQL_For_RC_Mapping_From_CustomerGroup(I_strCustomerGroupName, I_strCustomerId, I_strCustomerName, I_EntityId, strAPUser, oConfig);

                if (oConn.ExecuteSQL(lstrSQL)) {
                    lstrSQL = "";
                    // The delete removes every row for this group and customer id, so the insert
                    // that follows replaces the customer's mappings rather than adding duplicates.
                    // Its result is not checked, and a delete that removes nothing does not stop
                    // the insert.
                    lstrSQL = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map";
                    lstrSQL = lstrSQL + " WHERE Customer_Group_Name='" + SqlEscape(I_strCustomerGroupName) + "'";
                    lstrSQL = lstrSQL + " AND CustomerID='" + SqlEscape(I_strCustomerId) + "'";

                    oConn.ExecuteSQL(lstrSQL);

                    lstrSQL = "";
                    // The table name is unqualified, so it resolves against the accessor's current
                    // database. The INSERT column list and the SELECT list below are built under
                    // the same conditions and in the same order, and they must stay mirrored.
                    lstrSQL = " INSERT INTO RM_Customer_Group_Map ( Customer_Group_Name ";

                    // Customer_Name follows the entity-level configuration rule, while CustomerId
                    // and RM_Id further down follow oConfig.sStoreIDFieldsInLRCMappingTables. The
                    // two settings come from different sources.
                    if (!(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, ""))) {
                        lstrSQL += ",Customer_Name";
                    }
                    else {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", I_EntityId, "").ToUpper() == "MBB") {
                            lstrSQL += ",Customer_Name";
                        }
                    }

                    lstrSQL += " ,RM_GS_Type,Customer_GS_Type,Access_Type,Valid_From,Valid_To,Created_By,Created_At";

                    if (oConfig.sEnableCustomerRMMapHistory == "Y") {
                        lstrSQL += ",MainRM_YN";
                    }

                    lstrSQL += ",RM_Group_Name,Rel_Manager_Name";

                    // CustomerId and RM_Id are included when the setting is "Y" or, in any letter
                    // case, "YES". Get_SQL_For_RC_Mapping_From_CustomerGroup adds those columns to
                    // the temp table under the same test.
                    if ((oConfig.sStoreIDFieldsInLRCMappingTables == "Y") | (oConfig.sStoreIDFieldsInLRCMappingTables.ToUpper() == "YES")) {
                        lstrSQL += ",CustomerId,RM_Id";
                    }

                    lstrSQL += ")";

                    lstrSQL += "SELECT Customer_Group_Name ";

                    if (!(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, ""))) {
                        lstrSQL += ",Customer_Name";
                    }
                    else {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", I_EntityId, "").ToUpper() == "MBB") {
                            lstrSQL += ",Customer_Name";
                        }
                    }

                    lstrSQL += " ,RM_GS_Type,Customer_GS_Type,Access_Type,Valid_From,Valid_To,Created_By,Created_At";
                    if (oConfig.sEnableCustomerRMMapHistory == "Y") {
                        lstrSQL += ",MainRM_YN";
                    }

                    lstrSQL += ",RM_Group_Name,Rel_Manager_Name";

                    if ((oConfig.sStoreIDFieldsInLRCMappingTables == "Y") | oConfig.sStoreIDFieldsInLRCMappingTables.ToUpper() == "YES") {
                        lstrSQL += ",CustomerId,RM_Id";
                    }

                    // The temp table's columns come from the aliases in
                    // Get_SQL_For_RC_Mapping_From_CustomerGroup, which always include
                    // Customer_Name. That is why this SELECT works whether or not Customer_Name is
                    // listed.
                    lstrSQL += " FROM #Temp_RCGMap";

                    if (oConn.ExecuteSQL(lstrSQL)) {
                        blnOk = true;
                        // A local # temp table stays for the rest of the session. Dropping it lets
                        // a later SELECT INTO with the same name run on the same connection, which
                        // would otherwise fail because the table already exists.
                        oConn.ExecuteSQL("DROP TABLE #Temp_RCGMap");
                    }
                    else {
                        blnNot_Ok = true;
                    }
                }
                else {
                    blnNot_Ok = true;
                }

                // The failure path drops the temp table too, so a failed call leaves the staging
                // table behind no more than a successful one does.
                if (blnNot_Ok) {
                    blnOk = false;
                    oConn.ExecuteSQL("DROP TABLE #Temp_RCGMap");
                }

                // As in the insert methods, commit and rollback happen only on an accessor this
                // method opened. A caller's accessor just gets false back.
                if (blnOk) {
                    if (blnNewConn) {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else {
                    if (blnNewConn) {
                        oConn.RollBackTransaction(true);
                    }
                    fun_retval = false;
                }

                return fun_retval;
            }
            catch (Exception expDB) {
                throw expDB;
            }
        }

        /// <summary>
        /// Get the SQL to create temp table - for RM- Customer Group Mapping 
        /// </summary>
        private string Get_SQL_For_RC_Mapping_From_CustomerGroup(string I_strCustomerGroup, string I_strCustomerId, string I_strCustomerName, long I_EntityId, string strAPUser, ConfigVariable_Data oConfig)
        {
            // The returned statement is a SELECT ... INTO #Temp_RCGMap. It copies the distinct RM
            // assignments the group already has for other customers and tags them with the given
            // customer's name and id, the user and the current time.
            string l_strSQL = null;
            try {

                l_strSQL = "";
                if ((oConfig.sEnableGroupBasedMapping == "Y")) {
                    // RM_GS_Type is always 'G'. Customer_GS_Type is 'S' when group-based mapping
                    // is "Y" and 'G' otherwise, and the same flag later limits the source rows to
                    // Customer_GS_TYPE 'S'.
                    l_strSQL = "SELECT Distinct RM_Group_Name,Rel_Manager_Name,'G' RM_GS_Type,'S' Customer_GS_Type,";
                }
                else {
                    l_strSQL = "SELECT Distinct RM_Group_Name,Rel_Manager_Name,'G' RM_GS_Type,'G' Customer_GS_Type,";
                }

                l_strSQL = l_strSQL + "'" + SqlEscape(I_strCustomerGroup) + "' as Customer_Group_Name,'" + SqlEscape(I_strCustomerName) + "' as Customer_Name,";
                l_strSQL = l_strSQL + "'Y' Access_Type,";
                // Valid_From is the server's current date converted to NVarchar(11) text. Valid_To
                // is the same conversion of a date ten years later through Dateadd(yy,10,...), so
                // a mapping staged in year X runs to year X+10.
                l_strSQL = l_strSQL + "Convert(NVarchar(11),GetDate()) as valid_From, Convert(NVarchar(11),Dateadd(yy,10,GetDate()) ) as Valid_To,";

                l_strSQL = l_strSQL + "'" + SqlEscape(strAPUser) + "' AS Created_By,GetDate() as Created_At";
                if (oConfig.sEnableCustomerRMMapHistory == "Y") {
                    l_strSQL += ",'Y' AS MainRM_YN";
                }

                if ((oConfig.sStoreIDFieldsInLRCMappingTables == "Y") | (oConfig.sStoreIDFieldsInLRCMappingTables.ToUpper() == "YES")) {
                    // CustomerId is the literal id passed in, while RM_Id is copied from each
                    // source row.
                    l_strSQL = l_strSQL + ",'" + SqlEscape(I_strCustomerId) + "' as CustomerId ,RM_Id";
                }

                l_strSQL += " INTO #Temp_RCGMap";

                // RM_Customer_Group_Map and DealerDetails are joined with a comma and tied
                // together in the WHERE clause by trimmed Rel_manager_Name matching DealerName.
                // Mappings with no matching dealer row are not copied.
                l_strSQL = l_strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCM " + DB_Com_Methods.WNLC() + ",";
                l_strSQL = l_strSQL + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC();
                l_strSQL = l_strSQL + " WHERE Customer_Group_Name='" + SqlEscape(I_strCustomerGroup) + "'";
                l_strSQL = l_strSQL + " AND Access_Type='Y'";

                if ((oConfig.sStoreIDFieldsInLRCMappingTables == "Y") | (oConfig.sStoreIDFieldsInLRCMappingTables.ToUpper() == "YES")) {
                    // The customer's own existing rows are excluded from the copy, by id when ID
                    // fields are stored and by name otherwise.
                    l_strSQL = l_strSQL + " AND CustomerId <> '" + SqlEscape(I_strCustomerId) + "'";
                }
                else {
                    l_strSQL = l_strSQL + " AND Customer_Name <> '" + SqlEscape(I_strCustomerName) + "'";
                }

                l_strSQL = l_strSQL + " AND LTRIM(RTRIM(RCM.Rel_manager_Name)) = LTRIM(RTRIM(DD.DealerName))";
                // Only mappings whose dealer has DealerActivationFlag '0' and belongs to the given
                // entity are copied.
                l_strSQL = l_strSQL + " AND DD.DealerActivationFlag='0'";
                l_strSQL = l_strSQL + " And Dealer_Entity_Id = " + I_EntityId.ToString();

                if ((oConfig.sEnableGroupBasedMapping == "Y")) {
                    l_strSQL = l_strSQL + " AND Customer_GS_TYPE = 'S' ";
                }

                return l_strSQL;

            }
            catch (Exception expDB) {
                throw expDB;
            }
        }

        #endregion

        #region " RM Mapping - Ext "

        /// <summary>
        /// Get RM Details for Customer Mapping
        /// </summary>
        public bool DB_RM_Data_For_CustomerMap(string i_strCustomerGrpName, bool blnAccessType, ConfigVariable_Data oConfig, ref DataTable O_dtCustomerMap, IFINIQDBAccess I_dbConn = null)
        {
            // This method only reads, so it begins no transaction on either branch. It still
            // reassigns the shared oConn field.
            string lstrSQL = "";
            try {

                if ((I_dbConn != null)) {
                    oConn = I_dbConn;
                }
                else {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                lstrSQL = "SELECT Distinct RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Access_Type,Valid_From,Valid_To ";
                // RM_Id is added here only for exactly "Y", while the blocking path also accepts
                // "YES".
                if ((oConfig.sStoreIDFieldsInLRCMappingTables == "Y")) {
                    lstrSQL += ",RM_Id";
                }

                lstrSQL = lstrSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WNLC();

                lstrSQL = lstrSQL + " WHERE Customer_Group_Name='" + SqlEscape(i_strCustomerGrpName) + "'";

                if ((oConfig.sEnableGroupBasedMapping == "Y")) {
                    lstrSQL += " AND Customer_GS_Type='S' ";
                }

                // With blnAccessType true, only rows with Access_Type 'Y' are returned; with
                // false, rows of every access type are returned.
                if ((blnAccessType)) {
                    lstrSQL = lstrSQL + " AND Access_Type='Y'";
                }

                // O_dtCustomerMap receives whatever GetDataTable returns, even when the method
                // returns false. True means the table holds at least one row.
                O_dtCustomerMap = oConn.GetDataTable(lstrSQL);
                if ((O_dtCustomerMap != null && O_dtCustomerMap.Rows.Count > 0)) {
                    return true;
                }
                else {
                    return false;
                }

            }
            catch (Exception expDB) {
                throw expDB;
            }

        }

        #endregion

        #region "Customer Group Mapping - Mass Market "

        /// <summary>
        /// Inserting Group Customers in Customer Group
        /// </summary>
        /// <param name="I_GroupName">Customer Group Name</param>
        /// <param name="I_CustomerGroup">Customer List</param>
        /// <param name="strAPUser">Logged in User</param>
        /// <param name="strIPAddress">AP Server IP Address</param>
        /// <param name="oConfig">System Config Values</param>
        /// <returns>True / False</returns>
        public bool DB_Insert_Group_Customers_Mass_Market(string I_GroupName, string strSetLatest, CustomerGroupData[] I_CustomerGroup, string strAPUser, string strIPAddress, ConfigVariable_Data oConfig)
        {
            bool fun_retval = true;
            bool blnOk = false;
            int i = 0;
            bool Can_We_Cont = false;
            string strCheckQry = null;
            bool blnNewConn = false;
            string strInsertQry = null;

            try {
                // This method always opens its own accessor on the DCD database and takes no
                // accessor from the caller.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                if (blnNewConn) {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                for (i = 0; i <= I_CustomerGroup.Length - 2; i++) {
                    // The existence check reads CustomerGroup_MassMarket under a NOLOCK hint and
                    // matches on customer id and escaped group name.
                    strCheckQry = "SELECT CustomerName FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket WITH (NOLOCK)" + 
                                  " WHERE CustomerId=" + I_CustomerGroup[i].CustomerId.ToString() + " AND CustomerGroup='" + SqlEscape(I_GroupName) + "'";

                    //Now Insert the data in List (We can update , insert) - 
                    //If already data is there, we do not need to insert the data.

                    strInsertQry = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket WITH (ROWLOCK) " + 
                                   "(CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag";

                    if (I_CustomerGroup != null) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At"))) {
                            strInsertQry += ",Created_At";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By"))) {
                            strInsertQry += ",Created_By";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At"))) {
                            strInsertQry += ",Verified_At";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By"))) {
                            strInsertQry += ",Verified_By";
                        }
                    }

                    // PrimaryPool_YN is included only when automatic group creation is set to "Y"
                    // and the column exists. Its value is taken from each item's PrimaryPool_YN,
                    // not fixed at 'Y'.
                    if ((oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y")) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN"))) {
                            strInsertQry += ",PrimaryPool_YN";
                        }
                    }
                    if ((oConfig.sEnableGroupBasedMapping == "Y")) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "New_Mapping"))) {
                            strInsertQry += ",New_Mapping";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Mapping_Date"))) {
                            strInsertQry += ",Mapping_Date";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Mapping_By"))) {
                            strInsertQry += ",Mapping_By";
                        }
                    }

                    strInsertQry += ")";

                    strInsertQry = strInsertQry + " VALUES(" + I_CustomerGroup[i].CustomerId.ToString() + ",'" + SqlEscape(I_CustomerGroup[i].CustomerName) + "','" + SqlEscape(I_GroupName) + "',''";

                    if (I_CustomerGroup != null) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At"))) {
                            if ((!(I_CustomerGroup[i].Created_At.HasValue))) {
                                strInsertQry += ",NULL";
                            }
                            else {
                                // Created_At is converted to DateTime and formatted through
                                // Core_Date.PelroRioDateTime. A missing value becomes SQL NULL.
                                strInsertQry += ",'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(I_CustomerGroup[i].Created_At)) + "'";
                            }
                        }

                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By"))) {
                            strInsertQry += ",'" + SqlEscape(I_CustomerGroup[i].Created_By) + "'";
                        }

                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At"))) {
                            if ((!(I_CustomerGroup[i].Verified_At.HasValue))) {
                                strInsertQry += ",NULL";
                            }
                            else {
                                strInsertQry += ",'" + (I_CustomerGroup[i].Verified_At.ToString()) + "'";
                            }
                        }

                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By"))) {
                            strInsertQry += ",'" + SqlEscape(I_CustomerGroup[i].Verified_By) + "'";
                        }
                    }

                    if ((oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y")) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN"))) {
                            strInsertQry += ",'" + SqlEscape(I_CustomerGroup[i].PrimaryPool_YN) + "'";
                        }
                    }

                    if ((oConfig.sEnableGroupBasedMapping == "Y")) {
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "New_Mapping"))) {
                            strInsertQry += ",'N'";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Mapping_Date"))) {
                            strInsertQry += ",'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "'";
                        }
                        if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Mapping_By"))) {
                            strInsertQry += ",'" + SqlEscape(strAPUser) + "'";
                        }
                    }

                    strInsertQry += ")";

                    if ((oConn.GetDataTable(strCheckQry).Rows.Count > 0)) {
                        Can_We_Cont = true;
                    }
                    else {

                        // Audit writing follows the same rule as the CustomerGroup path: exactly
                        // "N" skips it. Any other value calls
                        // DB_CustomerGroup_Mass_Market_AuditTrail with the item, action "I" and
                        // the whole array, and a failure stops the loop before this customer is
                        // inserted.
                        if (oConfig.sCollateralEnableAuditTrail == "N") {
                            blnOk = true;
                        }
                        else {
                            if (DB_CustomerGroup_Mass_Market_AuditTrail(I_CustomerGroup[i], "I", strAPUser, strIPAddress, I_GroupName, I_CustomerGroup, oConfig)) {
                                blnOk = true;
                            }
                            else {
                                Can_We_Cont = false;
                                break;
                            }
                        }

                        if ((blnOk)) {
                            // Here the insert runs directly on oConn instead of through
                            // DB_InsertGroupCustomers_SubFun, with the set-latest step written
                            // inline. A null strSetLatest is treated like a blank one and counts
                            // as success.
                            if ((this.oConn.ExecuteSQL(strInsertQry))) {
                                if ((strSetLatest != null) && ((strSetLatest.Trim()) != "")) {

                                    if ((strSetLatest.ToUpper() == "Y" | strSetLatest.ToUpper() == "YES")) {
                                        if (DB_ARM_Code_Set_Latest(I_CustomerGroup[i].CustomerId, I_GroupName, oConn)) {
                                            Can_We_Cont = true;
                                        }
                                        else {
                                            Can_We_Cont = false;
                                            break;
                                        }
                                    }
                                    else {
                                        Can_We_Cont = true;
                                    }
                                }
                                else {
                                    Can_We_Cont = true;
                                }
                            }
                            else {
                                Can_We_Cont = false;
                                break;
                            }
                        }
                    }
                }

                if ((Can_We_Cont)) {
                    if (blnNewConn) {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                }
                else {
                    if (blnNewConn) {
                        oConn.RollBackTransaction(true);
                    }
                    fun_retval = false;
                }

                return fun_retval;
            }
            catch (Exception expDB) {
                throw expDB;
            }
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a SQL string literal
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Each single quote is doubled, so O'Neil becomes O''Neil and stays one literal inside
            // '...'. A null input returns null, which concatenates as empty text, giving ''.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
