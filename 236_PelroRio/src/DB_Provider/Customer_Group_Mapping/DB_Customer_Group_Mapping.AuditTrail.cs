/*
 * Writes audit rows to the CustomerGroup_Log table for one customer entry of a customer group,
 * building each INSERT as concatenated SQL text. The public method picks a sequence number from
 * the type code and builds a shared column list. The list's optional columns depend on the config
 * flags and on which columns ColumnExists reports for the CustomerGroup table, and each branch
 * then builds a matching value list. For "U", and for "D" when either of two config flags is on,
 * it first copies the stored CustomerGroup row into the log as an 'O' row, then writes an 'N' row
 * from the caller's data. The private helper doubles single quotes in text values that are placed
 * between quotes. All work runs on the class-level oConn field, which the method overwrites on
 * every call.
 */
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;


namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {
        #region "Audit Trail"
        /// <summary>
        /// Returns true only when the last INSERT it runs reports success through ExecuteSQL. When
        /// I_dbConn is given, it works inside the caller's connection and never begins, commits or
        /// rolls back a transaction. Otherwise it creates its own accessor and transaction.
        /// I_CustomerGroup[I_Index] is read without a guard in each of the "I", "U" and "D"
        /// branches, so for those codes the array must be non-null and I_Index must be in range.
        /// strIUDType is trimmed for comparison but written untrimmed into the rows built from the
        /// caller's data.
        /// </summary>
        public bool DB_CustomerGroup_AuditTrail(string strIUDType, string I_GroupName, string strAPUser, string strIPAddress, CustomerGroupData[] I_CustomerGroup, ConfigVariable_Data oConfig, IFINIQDBAccess I_dbConn, int I_Index)
        {
            // Stays false unless the final ExecuteSQL succeeds, so an unrecognized type code and a
            // failed final insert both return false.
            bool functionReturnValue = false;
            DataTable dt = null;
            // Sequence_Id shared by every row written in one call. It stays 0 only if the lookup
            // below returns no rows.
            long lSequenceId = 0;
            // Set for the three recognized type codes only. When it stays false, nothing is
            // written and a transaction this call began is rolled back.
            bool bGenerateAuditTrail = false;
            string strSql = null;
            long lAuditId = 0;
            // Records whether this call created oConn, which decides whether it begins, commits
            // and rolls back the transaction. A caller-supplied connection is left for the caller
            // to commit or roll back.
            bool bInitiatedDBConnection = false;
            StringBuilder builder = new StringBuilder();
            // Column list plus a " VALUES(" suffix, shared by every row built from the caller's
            // data. The optional columns added to it must match, in order and condition, the
            // values appended later in each branch, or the INSERT gets unequal column and value
            // counts.
            string strAuditInsertColumns = null;
            try
            {
                // oConn is a field of the partial class, so assigning it here replaces whatever
                // connection an earlier call left in it.
                if ((I_dbConn != null))
                {
                    bInitiatedDBConnection = false;
                    oConn = I_dbConn;
                }
                else
                {
                    // A new accessor from the factory, on which this call then owns the
                    // transaction.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                    bInitiatedDBConnection = true;
                }
                if (bInitiatedDBConnection)
                {
                    // A transaction is begun only on a connection this call created, so that the
                    // log inserts of one call commit together.
                    oConn.BeginTransaction();
                }
                // The first Audit_Id is taken before any branching. "U" and the flagged "D" path
                // fetch a further value for their second row after the first insert has run.
                lAuditId = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log", "Audit_Id");
                // "I" always starts at Sequence_Id 1 without reading the log.
                if (strIUDType.Trim() == "I")
                {
                    lSequenceId = 1;
                    bGenerateAuditTrail = true;
                }
                else if (strIUDType.Trim() == "U" | strIUDType.Trim() == "D")
                {
                    bGenerateAuditTrail = true;
                    // Looks up the highest Sequence_Id already logged for this group across all
                    // its customers, not only for the customer at I_Index. Example: if the group's
                    // log rows hold Sequence_Id 1, 2 and 4, the result is 4 and this call writes
                    // 5.
                    builder.AppendLine("SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log " + DB_Com_Methods.WNLC() + " WHERE CustomerGroup='" + EscapeSqlText(I_GroupName) + "'");
                    // Only the first row's Cnt value is read from the returned table.
                    dt = oConn.GetDataTable(builder.ToString());
                    if (dt.Rows.Count != 0)
                    {
                        // A group with no log rows gives a NULL maximum, and DBNull.ToString()
                        // returns an empty string, so that case lands in the "" test and the
                        // sequence starts at 1. A stored maximum of 0 also restarts at 1.
                        if (dt.Rows[0]["Cnt"] == null || dt.Rows[0]["Cnt"].ToString() == "0" || dt.Rows[0]["Cnt"].ToString() == "")
                        {
                            lSequenceId = 1;
                        }
                        else
                        {
                           // Convert.ToInt32 throws for a maximum above Int32.MaxValue, even
                           // though lSequenceId is a long.
                           lSequenceId = Convert.ToInt32(dt.Rows[0]["Cnt"]) + 1;
                        }
                    }
                }
                if (bGenerateAuditTrail)
                {
                   
                    // Fixed columns, in the order every value list below follows: customer id,
                    // name, group, activation flag, audit id, type code, Old_New_Flag, acting
                    // user, action time, sequence, IP, then five misc columns.
                    strAuditInsertColumns = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log (CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag, Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";
                    
                    if ((I_CustomerGroup != null))
                    {
                        // Existence is checked on the CustomerGroup table, not on
                        // CustomerGroup_Log, so the log must carry every optional column the base
                        // table has. The same ColumnExists checks are repeated in every branch
                        // below, and each one calls the accessor again.
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                        {
                            strAuditInsertColumns = strAuditInsertColumns + ",Created_At";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                        {
                            strAuditInsertColumns = strAuditInsertColumns + ",Created_By";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                        {
                            strAuditInsertColumns = strAuditInsertColumns + ",Deleted_At";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                        {
                            strAuditInsertColumns = strAuditInsertColumns + ",Deleted_By";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                        {
                            strAuditInsertColumns = strAuditInsertColumns + ",Verified_At";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                        {
                            strAuditInsertColumns = strAuditInsertColumns + ",Verified_By";
                        }
                       
                    }
                    
                    // PrimaryPool_YN is logged only when auto-create is exactly "Y" and the base
                    // table has the column. With the flag set to anything else, including "y", the
                    // column is left out even if it exists.
                    if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                    {
                        strAuditInsertColumns = strAuditInsertColumns + ",PrimaryPool_YN";
                    }
                    
                    // Closes the list and opens the values. The "U" and "D" branches reuse this
                    // prefix for their rows built from the caller's data, but they build the
                    // column lists of their INSERT...SELECT statements from scratch.
                    strAuditInsertColumns = strAuditInsertColumns + ")";
                    strAuditInsertColumns = strAuditInsertColumns + " VALUES(";
                   
                    strSql = "";
                    // Each branch below leaves a complete statement in strSql. The "U" and flagged
                    // "D" branches first execute a statement of their own and then overwrite
                    // strSql with the second one.
                    if (strIUDType.Trim() == "I")
                    {
                        // One 'N' row built wholly from the caller's data. CustomerId goes in as
                        // its unquoted ToString text, and the text from DBServerDateFunction is
                        // spliced in unquoted as SQL. Quoted names pass through EscapeSqlText.
                        // Example: the name O'Neil is written as 'O''Neil'.
                        strSql = strAuditInsertColumns + I_CustomerGroup[I_Index].CustomerId.ToString() + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].CustomerName) + "','" + EscapeSqlText(I_GroupName) + "','NULL', '" + lAuditId.ToString() + "','" + strIUDType + "', 'N','" + EscapeSqlText(strAPUser) + "', " + DB_Com_Methods.DBServerDateFunction() + ",'" + lSequenceId.ToString() + "', '" + EscapeSqlText(strIPAddress) + "','','','','','' ";
                        if ((I_CustomerGroup != null))
                        {
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                            {
                                // A null date is written as SQL NULL. Any other date is
                                // reformatted with Core_Date.PelroRioDateTime before it is quoted.
                                if (I_CustomerGroup[I_Index].Created_At == null)
                                {
                                    strSql = strSql + ",NULL";
                                }
                                else
                                {
                                    strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Created_At.ToString()) + "'";
                                }
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                            {
                                // A null Created_By comes back from EscapeSqlText as null, which
                                // string concatenation treats as empty, so the column receives ''
                                // rather than SQL NULL.
                                strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Created_By) + "'";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                            {
                                if (I_CustomerGroup[I_Index].Deleted_At == null)
                                {
                                    strSql = strSql + ",NULL";
                                }
                                else
                                {
                                    strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Deleted_At.ToString()) + "'";
                                }
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                            {
                                strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Deleted_By) + "'";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                            {
                                if (I_CustomerGroup[I_Index].Verified_At == null)
                                {
                                    strSql = strSql + ",NULL";
                                }
                                else
                                {
                                    strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Verified_At.ToString()) + "'";
                                }
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                            {
                                strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Verified_By) + "'";
                            }
                        }
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                        {
                            // Appended last, matching PrimaryPool_YN being the last column added
                            // to strAuditInsertColumns.
                            strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].PrimaryPool_YN) + "'";
                        }
                        // Closes the VALUES list that strAuditInsertColumns opened.
                        strSql += ")";
                    }
                    else if (strIUDType.Trim() == "U")
                    {
                        strSql = "";
                        // First of the two "U" statements: an INSERT...SELECT that copies the
                        // customer's current stored CustomerGroup row into the log, tagged 'U'
                        // with Old_New_Flag 'O'.
                        strSql = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log  (CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag,Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";
                       
                        if ((I_CustomerGroup != null))
                        {
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                            {
                                strSql = strSql + ",Created_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                            {
                                strSql = strSql + ",Created_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                            {
                                strSql = strSql + ",Deleted_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                            {
                                strSql = strSql + ",Deleted_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                            {
                                strSql = strSql + ",Verified_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                            {
                                strSql = strSql + ",Verified_By";
                            }
                        }
                       
                        // Same flag and column test as for the shared list, so the copied row and
                        // the new row both carry PrimaryPool_YN or neither does.
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                        {
                            strSql = strSql + ",PrimaryPool_YN";
                        }
                       
                        strSql = strSql + ")";
                        // INSERT...SELECT maps values by position, so the As aliases in this
                        // select list have no effect on which log column receives each value. Only
                        // the order must match the column list above.
                        strSql = strSql + " SELECT CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag,";
                        // The copied row gets the first Audit_Id fetched above, written as an
                        // unquoted number.
                        strSql = strSql + lAuditId.ToString() + " As Audit_ID,";
                        strSql = strSql + " 'U' As IUDType,'O' As Old_New_Flag,";
                        strSql = strSql + " '" + EscapeSqlText(strAPUser) + "' As AuditActionBy,";
                        strSql = strSql + DB_Com_Methods.DBServerDateFunction() + " As AuditActionAt,";
                        // Same sequence number as the 'N' row written next, which pairs the two
                        // rows.
                        strSql = strSql + " '" + lSequenceId.ToString() + "' As SequenceId,";
                        strSql = strSql + " '" + EscapeSqlText(strIPAddress) + " '  As AuditIp,";
                        strSql = strSql + " '' As AuditMisc1,";
                        strSql = strSql + " '' As AuditMisc2,";
                        strSql = strSql + " '' As AuditMisc3,";
                        strSql = strSql + " '' As AuditMisc4,";
                        strSql = strSql + " '' As AuditMisc5";
                        // The optional columns are selected by name from the stored row, so the
                        // 'O' row carries the table's own dates and users, not the caller's.
                        if ((I_CustomerGroup != null))
                        {
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                            {
                                strSql = strSql + ",Created_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                            {
                                strSql = strSql + ",Created_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                            {
                                strSql = strSql + ",Deleted_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                            {
                                strSql = strSql + ",Deleted_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                            {
                                strSql = strSql + ",Verified_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                            {
                                strSql = strSql + ",Verified_By";
                            }
                        }
                        
                        // PrimaryPool_YN is copied from the stored row, keeping its place at the
                        // end of the column list.
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                        {
                            strSql = strSql + ",PrimaryPool_YN";
                        }
                        
                        strSql = strSql + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup " + DB_Com_Methods.WNLC();
                        // Only the row matching both the group and the CustomerId is copied. If
                        // none matches, the INSERT...SELECT inserts nothing.
                        strSql = strSql + " WHERE CustomerGroup = '" + EscapeSqlText(I_GroupName) + "' AND CustomerId=" + I_CustomerGroup[I_Index].CustomerId.ToString();
                        // The second, 'N' row is built only when the copy reports success through
                        // ExecuteSQL.
                        if (oConn.ExecuteSQL(strSql))
                        {
                            // A fresh Audit_Id is fetched after the copy has been inserted, so the
                            // 'N' row gets its own id and shares only the Sequence_Id with the 'O'
                            // row.
                            lAuditId = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log", "Audit_Id");
                            strSql = "";
                            // The group column is left out of this first part because its value
                            // depends on the auto-create flag, handled next.
                            strSql = strAuditInsertColumns + I_CustomerGroup[I_Index].CustomerId.ToString() + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].CustomerName) + "'";
                            // With auto-create switched on, the CustomerGroup column of the new
                            // image holds the customer name, or the group name when the trimmed
                            // customer name is null or empty. With auto-create off, it always
                            // holds the group name.
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y")
                            {
                                if (I_CustomerGroup != null)
                                {
                                    if (I_CustomerGroup[I_Index].CustomerName == null || String.IsNullOrEmpty(I_CustomerGroup[I_Index].CustomerName.Trim()))
                                    {
                                        strSql = strSql + ",'" + EscapeSqlText(I_GroupName) + "'";
                                    }
                                    else
                                    {
                                        strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].CustomerName) + "'";
                                    }
                                }
                            }
                            else
                            {
                                strSql = strSql + ",'" + EscapeSqlText(I_GroupName) + "'";
                            }
                            // The rest of the fixed values: the caller's type code untrimmed,
                            // Old_New_Flag 'N', the acting user, the server date text, the shared
                            // sequence number and the IP.
                            strSql = strSql + " ,'NULL', '" + lAuditId.ToString() + "','" + strIUDType + "', 'N','" + EscapeSqlText(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() 
                                + " ,'" + lSequenceId.ToString() + "', '" + EscapeSqlText(strIPAddress) + "','','','','','' ";
                            if ((I_CustomerGroup != null))
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                                {
                                    if (I_CustomerGroup[I_Index].Created_At == null)
                                    {
                                        strSql = strSql + ",NULL";
                                    }
                                    else
                                    {
                                        // In this branch, dates are written as the raw ToString
                                        // text, not through Core_Date.PelroRioDateTime.
                                        strSql = strSql + ",'" + I_CustomerGroup[I_Index].Created_At.ToString() + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Created_By) + "'";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                                {
                                    if (I_CustomerGroup[I_Index].Deleted_At == null)
                                    {
                                        strSql = strSql + ",NULL";
                                    }
                                    else
                                    {
                                        strSql = strSql + ",'" + I_CustomerGroup[I_Index].Deleted_At.ToString() + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Deleted_By) + "'";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                                {
                                    if (I_CustomerGroup[I_Index].Verified_At == null)
                                    {
                                        strSql = strSql + ",NULL";
                                    }
                                    else
                                    {
                                        strSql = strSql + ",'" + I_CustomerGroup[I_Index].Verified_At.ToString() + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Verified_By) + "'";
                                }
                            }
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                            {
                                strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].PrimaryPool_YN) + "'";
                            }
                            // Closes the VALUES list. This statement is the one the shared
                            // ExecuteSQL runs at the end.
                            strSql += ")";
                        }
                    }
                    else if (strIUDType.Trim() == "D")
                    {
                        // Either flag set to "Y" selects the two-row delete log. With both off, a
                        // single row is written from the caller's data.
                        if (oConfig.sEnableCustomerGroupMakerChecker == "Y" | oConfig.sCollateralCaptureDeleteAction == "Y")
                        {
                            strSql = "";
                            // The column list for the copied row leaves out Verified_At and
                            // Verified_By, and the select list below leaves them out too, so the
                            // two stay aligned.
                            strSql = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log (CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag, Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";
                            if ((I_CustomerGroup != null))
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                                {
                                    strSql = strSql + ",Created_At";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                                {
                                    strSql = strSql + ",Created_By";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                                {
                                    strSql = strSql + ",Deleted_At";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                                {
                                    strSql = strSql + ",Deleted_By";
                                }
                            }
                            
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                            {
                                strSql = strSql + ",PrimaryPool_YN";
                            }
                            strSql = strSql + ")";
                            // The stored row supplies the customer fields, while IUDType is fixed
                            // to 'D' and Old_New_Flag to 'O'.
                            strSql = strSql + " SELECT CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag,";
                            strSql = strSql + lAuditId.ToString() + " As Audit_ID,";
                            strSql = strSql + " 'D' As IUDType,'O' As Old_New_Flag,";
                            strSql = strSql + " '" + EscapeSqlText(strAPUser) + "' As AuditActionBy,";
                            strSql = strSql + " " + DB_Com_Methods.DBServerDateFunction() + " As AuditActionAt,";
                            strSql = strSql + " '" + lSequenceId.ToString() + "' As SequenceId,";
                            strSql = strSql + " '" + EscapeSqlText(strIPAddress) + " '  As AuditIp,";
                            strSql = strSql + " '' As AuditMisc1,";
                            strSql = strSql + " '' As AuditMisc2,";
                            strSql = strSql + " '' As AuditMisc3,";
                            strSql = strSql + " '' As AuditMisc4,";
                            strSql = strSql + " '' As AuditMisc5";
                            if ((I_CustomerGroup != null))
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                                {
                                    strSql = strSql + ",Created_At";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                                {
                                    strSql = strSql + ",Created_By";
                                }
                                // Unlike the "U" copy, Deleted_At and Deleted_By come from the
                                // caller's data as literals. The 'O' row therefore carries the
                                // caller's deletion stamp next to the stored customer fields.
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                                {
                                    if (I_CustomerGroup[I_Index].Deleted_At == null)
                                    {
                                        strSql = strSql + ",NULL As Deleted_At";
                                    }
                                    else
                                    {
                                        // The date goes through Core_Date.PelroRioDateTime before
                                        // quoting, as in the "I" branch, and a null date becomes
                                        // SQL NULL.
                                        strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Deleted_At.ToString()) + "' As Deleted_At";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Deleted_By) + "' As Deleted_By ";
                                }
                            }
                           
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                            {
                                strSql = strSql + ",PrimaryPool_YN";
                            }
                            strSql = strSql + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup " + DB_Com_Methods.WNLC();
                            // Same filter as the "U" copy: one group and one CustomerId.
                            strSql = strSql + " WHERE CustomerGroup = '" + EscapeSqlText(I_GroupName) + "' AND CustomerId=" + I_CustomerGroup[I_Index].CustomerId.ToString();
                            if (oConn.ExecuteSQL(strSql))
                            {
                                // The 'N' row's Audit_Id is fetched inline after the copy has been
                                // inserted, so it differs from the copied row's id. lAuditId
                                // itself is not updated.
                                strSql = strAuditInsertColumns + I_CustomerGroup[I_Index].CustomerId.ToString() + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].CustomerName) + "','" + EscapeSqlText(I_GroupName) 
                                    + "','NULL', '" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_Log", "Audit_Id").ToString() + "','" + strIUDType + "', 'N','" 
                                    + EscapeSqlText(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() + " ,'" + lSequenceId.ToString() + "', '" + EscapeSqlText(strIPAddress) + "','','','','','' ";
                                if ((I_CustomerGroup != null))
                                {
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                                    {
                                        if (I_CustomerGroup[I_Index].Created_At == null)
                                        {
                                            strSql = strSql + ",NULL";
                                        }
                                        else
                                        {
                                            strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Created_At.ToString()) + "'";
                                        }
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                                    {
                                        strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Created_By) + "'";
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                                    {
                                        if (I_CustomerGroup[I_Index].Deleted_At == null)
                                        {
                                            strSql = strSql + ",NULL";
                                        }
                                        else
                                        {
                                            strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Deleted_At.ToString()) + "'";
                                        }
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                                    {
                                        strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Deleted_By) + "'";
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                                    {
                                        if (I_CustomerGroup[I_Index].Verified_At == null)
                                        {
                                            strSql = strSql + ",NULL";
                                        }
                                        else
                                        {
                                            strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Verified_At.ToString()) + "'";
                                        }
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                                    {
                                        strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Verified_By) + "'";
                                    }
                                }
                                if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].PrimaryPool_YN) + "'";
                                }
                                strSql += ")";
                            }
                        }
                        else
                        {
                            // With neither flag set, "D" copies no stored row and writes one row
                            // from the caller's data. That row uses the first Audit_Id and is
                            // tagged Old_New_Flag 'O' rather than 'N'.
                            strSql = strAuditInsertColumns + I_CustomerGroup[I_Index].CustomerId.ToString() + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].CustomerName) + "','" + EscapeSqlText(I_GroupName) + "','NULL', '" + lAuditId.ToString() + "','" + strIUDType + "', 'O','" + EscapeSqlText(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() 
                                + " ,'" + lSequenceId.ToString() + "', '" + EscapeSqlText(strIPAddress) + "','','','','','' ";
                            if ((I_CustomerGroup != null))
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                                {
                                    if (I_CustomerGroup[I_Index].Created_At == null)
                                    {
                                        strSql = strSql + ",NULL";
                                    }
                                    else
                                    {
                                        strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Created_At.ToString()) + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Created_By) + "'";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_At"))
                                {
                                    if (I_CustomerGroup[I_Index].Deleted_At == null)
                                    {
                                        strSql = strSql + ",NULL";
                                    }
                                    else
                                    {
                                        strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Deleted_At.ToString()) + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Deleted_By"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Deleted_By) + "'";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                                {
                                    if (I_CustomerGroup[I_Index].Verified_At == null)
                                    {
                                        strSql = strSql + ",NULL";
                                    }
                                    else
                                    {
                                        strSql = strSql + ",'" + Core_Date.PelroRioDateTime(I_CustomerGroup[I_Index].Verified_At.ToString()) + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                                {
                                    strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].Verified_By) + "'";
                                }
                            }
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN"))
                            {
                                strSql = strSql + ",'" + EscapeSqlText(I_CustomerGroup[I_Index].PrimaryPool_YN) + "'";
                            }
                            strSql += ")";
                        }
                    }
                    // Runs whichever statement the branch left in strSql: the single row for "I"
                    // and unflagged "D", or the second row for "U" and flagged "D". On success, a
                    // transaction this call owns is committed. On failure, the method returns
                    // false and neither commits nor rolls back here.
                    if (oConn.ExecuteSQL(strSql))
                    {
                        if (bInitiatedDBConnection)
                        {
                            oConn.CommitTransaction(OnErrorAction.DoNothing,true);
                        }
                        functionReturnValue = true;
                    }
                }
                else
                {
                    // Reached only for a trimmed type code other than "I", "U" or "D". The
                    // transaction this call began is rolled back and false is returned.
                    if (bInitiatedDBConnection)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // Every exception goes to the caller, including a NullReferenceException from a
                // null strIUDType or I_CustomerGroup. This block neither commits nor rolls back.
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Returns null for null input. Otherwise it returns the value's ToString text with each
        /// single quote doubled, so the text can sit inside a single-quoted SQL literal. Example:
        /// O'Neil becomes O''Neil. Callers add the surrounding quotes themselves.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }

}
