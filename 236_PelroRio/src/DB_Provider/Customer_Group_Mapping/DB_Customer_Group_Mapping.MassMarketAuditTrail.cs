/*
 * Logs changes to a customer's CustomerGroup_MassMarket membership as rows in
 * CustomerGroup_MassMarket_Log. It also reads the parent and one child of an RM group from
 * RM_Group_Master. Both methods put a new accessor into the class-level oConn field before running
 * any SQL, so the database they pick stays in that field after they return. The audit method first
 * works out a sequence number for the group. It then builds an INSERT whose column list depends on
 * which optional columns exist on CustomerGroup_MassMarket and on configuration flags. For
 * updates, and for some deletes, it first copies the live row as an old image and then inserts the
 * new image. Every value is placed in the SQL text after passing through SqlEscape, and the result
 * is reported as true or false or as a rethrown exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Customer_Group_Mapping;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {
        /// <summary>
        /// Writes the audit trail for one customer in group I_GroupName and returns true only when
        /// the final single-row INSERT reports success. strIUDType is trimmed and then chooses the
        /// path. "I" writes one new-image row. "U" copies the live row as an old image and then
        /// writes a new image. "D" does the same with a 'D' marker, or writes a single old-image
        /// row, depending on configuration. Any other value, including lowercase letters, writes
        /// nothing and returns false. Only the first element of I_CustomerGroup is read, so a
        /// non-null array needs at least one element.
        /// </summary>
        public bool DB_CustomerGroup_Mass_Market_AuditTrail(CustomerGroupData I_CustGrp_Log, string strIUDType, string strAPUser,
                                                string strIPAddress, string I_GroupName, CustomerGroupData[] I_CustomerGroup,
                                                ConfigVariable_Data oConfig)
        {
            // Starts false, so any path that does not reach a successful final INSERT returns
            // false.
            bool blnReturnValue = false;
            DataTable rsTableMaxSeqId;
            // Stays 0 until a recognised type sets it. For U and D it becomes the group's highest
            // logged Sequence_Id plus one, and every row written in one call shares it.
            long lngSequenceId = 0;
            // Set only for I, U and D. When it stays false, nothing runs after the Audit_Id lookup
            // and the method returns false.
            bool blnMaxSeqIdExists = false;
            string Query = null;
            long lngAuditId = 0;
            bool blnTransaction = false;
            // Holds the shared "INSERT ... (columns) VALUES(" prefix that each single-row insert
            // below appends its values to. Its column order therefore fixes the order in which
            // those values must be appended.
            string strQueryAppend = null;
            try
            {
                // Replaces the class-level oConn with an accessor for the DCD database; every
                // query in this method goes through it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
               

                // Audit_Id for the first row written in this call. The U new-image row fetches
                // another value after its copy is written, and so does the D new-image row when a
                // copy is made.
                lngAuditId = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket_Log", "Audit_Id");

                if (blnTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }
                // Trim lets " I " count as an insert, but the comparison is case-sensitive. The
                // untrimmed strIUDType is what gets stored in IUDType.
                if (strIUDType.Trim() == "I")
                {
                    lngSequenceId = 1;
                    blnMaxSeqIdExists = true;
                }
                else if ((strIUDType.Trim() == "U") | (strIUDType.Trim() == "D"))
                {
                    blnMaxSeqIdExists = true;
                    Query = "";
                    // Reads the highest sequence already logged for this group across all its
                    // customers, so sequence numbers run per group, not per customer.
                    Query = "SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket_Log " + DB_Com_Methods.WNLC() + " WHERE CustomerGroup='" + SqlEscape(I_GroupName) + "'";

                    rsTableMaxSeqId = oConn.GetDataTable(Query);
                    // MAX without GROUP BY returns one row even when the group has no log rows, so
                    // the checks below normally see exactly one row.
                    if ((rsTableMaxSeqId.Rows.Count != 0))
                    {
                        // A group with no history gives a DBNull Cnt, and a stored maximum of 0 is
                        // treated the same way; both start the sequence at 1.
                        if (rsTableMaxSeqId.Rows[0]["Cnt"] == null || rsTableMaxSeqId.Rows[0]["Cnt"] == DBNull.Value || Convert.ToInt32(rsTableMaxSeqId.Rows[0]["Cnt"]) == 0)
                        {
                            lngSequenceId = 1;
                        }
                        else
                        {
                            // Example: if the group's log already reaches Sequence_Id 7, this call
                            // writes its rows with 8. Convert.ToInt32 throws for a maximum outside
                            // the int range, and that exception reaches the caller through the
                            // catch.
                            lngSequenceId = Convert.ToInt32(rsTableMaxSeqId.Rows[0]["Cnt"]) + 1;
                        }
                    }
                }

                // Only I, U and D reach this block with a sequence; other types go straight to the
                // return with false.
                if ((blnMaxSeqIdExists))
                {
                    // The 16 fixed columns always come first and the optional columns follow.
                    // CustomerActivationFlag and Audit_Misc1 to Audit_Misc5 get constant values in
                    // every values list below.
                    strQueryAppend = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket_Log WITH (ROWLOCK) (CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag, Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";

                    // An optional column is added only when caller details are supplied and that
                    // column exists on CustomerGroup_MassMarket. The same six checks, in the same
                    // order, are repeated wherever values are appended. A change here must be
                    // mirrored there, or the column and value counts stop lining up.
                    if (I_CustomerGroup != null)
                    {
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                        {
                            strQueryAppend += ",Created_At";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                        {
                            strQueryAppend += ",Created_By";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                        {
                            strQueryAppend += ",Deleted_At";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                        {
                            strQueryAppend += ",Deleted_By";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At") == true)
                        {
                            strQueryAppend += ",Verified_At";
                        }
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By") == true)
                        {
                            strQueryAppend += ",Verified_By";
                        }
                    }

                    // PrimaryPool_YN always goes last. It is added only when the auto-create flag
                    // is exactly "Y" and the column exists, and in the single-row inserts its
                    // value comes from I_CustGrp_Log, not from the array.
                    if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" &&  oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                    {
                        strQueryAppend += ",PrimaryPool_YN";
                    }


                    // Closing the list here fixes the optional-column choices for every single-row
                    // insert that reuses this prefix in this call.
                    strQueryAppend += ")";

                    // Each branch below appends its own values after this point and then closes
                    // the parenthesis.
                    strQueryAppend += " VALUES(";

                    Query = "";

                    // An insert writes a single row with Old_New_Flag 'N', describing the
                    // membership as the caller supplied it.
                    if (strIUDType.Trim() == "I")
                    {
                        // The audit timestamp is placed unquoted as the SQL expression from
                        // DBServerDateFunction, so it is evaluated by the database server. The
                        // other fixed values are quoted literals.
                        Query = strQueryAppend + "'" + SqlEscape(Convert.ToString(I_CustGrp_Log.CustomerId)) + "','" + SqlEscape(I_CustGrp_Log.CustomerName) + "','" + SqlEscape(I_GroupName) + "','NULL', '" + lngAuditId + "','" + SqlEscape(strIUDType) + "', 'N','" + SqlEscape(strAPUser) + "', " + DB_Com_Methods.DBServerDateFunction() + ",'" + lngSequenceId + "', '" + SqlEscape(strIPAddress) + "','','','','','' ";

                        // These values follow the same six existence checks as the prefix, so each
                        // value lands in its matching column.
                        if (I_CustomerGroup != null)
                        {

                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                            {
                                // A null date becomes an unquoted SQL NULL; otherwise the value is
                                // turned into text with Convert.ToString and quoted.
                                if (I_CustomerGroup[0].Created_At == null)
                                {
                                    Query += ",NULL";
                                }
                                else
                                {
                                    Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Created_At)) + "'";
                                }
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                            {
                                Query += ",'" + SqlEscape(I_CustomerGroup[0].Created_By) + "'";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                            {
                                if (I_CustomerGroup[0].Deleted_At == null)
                                {
                                    Query += ",NULL";
                                }
                                else
                                {
                                    Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Deleted_At)) + "'";
                                }
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                            {
                                Query += ",'" + SqlEscape(I_CustomerGroup[0].Deleted_By) + "'";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At") == true)
                            {
                                if (I_CustomerGroup[0].Verified_At == null)
                                {
                                    Query += ",NULL";
                                }
                                else
                                {
                                    Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Verified_At)) + "'";
                                }
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By") == true)
                            {
                                Query += ",'" + SqlEscape(I_CustomerGroup[0].Verified_By) + "'";
                            }
                        }

                        // Uses the same condition as the column list, so the value count matches
                        // the column count.
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                        {
                            Query += ",'" + SqlEscape(I_CustGrp_Log.PrimaryPool_YN) + "'";
                        }       

                        Query += ")";
                    }
                    else if (strIUDType.Trim() == "U")
                    {
                        Query = "";
                        // An update first builds an INSERT ... SELECT that copies the row now in
                        // CustomerGroup_MassMarket into the log as the old image, before any new
                        // values are written.
                        Query = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket_Log WITH (ROWLOCK) (CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag, Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";

                        // The copy is a separate statement with its own column list, so it repeats
                        // the prefix's optional-column checks.
                        if (I_CustomerGroup != null)
                        {
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                            {
                                Query += ",Created_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                            {
                                Query += ",Created_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                            {
                                Query += ",Deleted_At";

                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                            {
                                Query += ",Deleted_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At") == true)
                            {
                                Query += ",Verified_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By") == true)
                            {
                                Query += ",Verified_By";
                            }
                        }

                        // Here PrimaryPool_YN is read from the live row by the SELECT below,
                        // keeping the stored value in the old image.
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                        {
                            Query += ",PrimaryPool_YN";
                        }

                        Query += ")";

                        // The SELECT list mixes columns read from the live row with constant audit
                        // values, in the same order as the column list above.
                        Query += " SELECT CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag,";
                        // lngAuditId goes in unquoted as a number, whereas the single-row inserts
                        // quote it.
                        Query += lngAuditId + " As Audit_ID,";
                        // 'O' marks the old image; the new-image row written next carries 'N'.
                        Query += " 'U' As IUDType,'O' As Old_New_Flag,";
                        Query += " '" + SqlEscape(strAPUser) + "' As AuditActionBy,";
                        Query += DB_Com_Methods.DBServerDateFunction() + " As AuditActionAt,";
                        // Both image rows of this update share lngSequenceId, which links them;
                        // each one gets its own Audit_Id.
                        Query += " '" + lngSequenceId + "' As SequenceId,";
                        Query += " '" + SqlEscape(strIPAddress) + " '  As AuditIp,";
                        Query += " '' As AuditMisc1,";
                        Query += " '' As AuditMisc2,";
                        Query += " '' As AuditMisc3,";
                        Query += " '' As AuditMisc4,";
                        Query += " '' As AuditMisc5";

                        // These optional values are read by name from the live row, so the old
                        // image keeps the stored creation, deletion and verification details
                        // rather than the caller's.
                        if (I_CustomerGroup != null)
                        {

                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                            {
                                Query += ",Created_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                            {
                                Query += ",Created_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                            {
                                Query += ",Deleted_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                            {
                                Query += ",Deleted_By";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At") == true)
                            {
                                Query += ",Verified_At";
                            }
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By") == true)
                            {
                                Query += ",Verified_By";
                            }
                        }

                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                        {
                            Query += ",PrimaryPool_YN";
                        }

                        // The copy reads from the live membership table, not from the log.
                        Query += " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket WITH (ROWLOCK)";
                        // Limits the copy to this customer in this group; if no live row matches,
                        // the SELECT yields nothing to copy.
                        Query += " WHERE CustomerGroup = '" + SqlEscape(I_GroupName) + "' AND CustomerId='" + SqlEscape(Convert.ToString(I_CustGrp_Log.CustomerId)) + "'";


                        // The new-image row is built only when the copy statement reports success.
                        if (oConn.ExecuteSQL(Query))
                        {
                            // Audit_Id is fetched again now that the old image is in the log, so
                            // the new image does not reuse the copy's lngAuditId.
                            lngAuditId = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket_Log", "Audit_Id");
                            Query = "";
                            // Reuses the shared prefix, but the third value, which goes into
                            // CustomerGroup, is chosen below instead of always being I_GroupName.
                            Query = strQueryAppend + "'" + SqlEscape(Convert.ToString(I_CustGrp_Log.CustomerId)) + "','" + SqlEscape(I_CustGrp_Log.CustomerName) + "'";

                            // With auto-create set to "Y" and a non-blank CustomerName in the
                            // first array element, that name is written into the CustomerGroup
                            // column. A null or whitespace-only name, a null array, or any flag
                            // value other than "Y" falls back to I_GroupName. Example: flag "Y",
                            // I_GroupName "G1" and array name "G2" give CustomerGroup "G2".
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y")
                            {
                                if (I_CustomerGroup != null)
                                {
                                    // Checking for null before Trim avoids a
                                    // NullReferenceException when no name is supplied.
                                    if (I_CustomerGroup[0].CustomerName == null || String.IsNullOrEmpty(I_CustomerGroup[0].CustomerName.Trim()))
                                    {
                                        Query += ",'" + SqlEscape(I_GroupName) + "'";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(I_CustomerGroup[0].CustomerName) + "'";
                                    }
                                }
                                else
                                {
                                    Query += ",'" + SqlEscape(I_GroupName) + "'";
                                }
                            }
                            else
                            {
                                Query += ",'" + SqlEscape(I_GroupName) + "'";
                            }

                            // The remaining fixed values match the insert branch: this call's
                            // strIUDType, Old_New_Flag 'N', and the shared sequence number.
                            Query += " ,'NULL', '" + lngAuditId + "','" + SqlEscape(strIUDType) + "', 'N','" + SqlEscape(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() + " ,'" + lngSequenceId + "', '" + SqlEscape(strIPAddress) + "','','','','','' ";

                            // These values come from the caller's array, in the same order as the
                            // column-list checks in the prefix.
                            if (I_CustomerGroup != null)
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                                {
                                    if (I_CustomerGroup[0].Created_At == null)
                                    {
                                        Query += ",NULL";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Created_At)) + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustomerGroup[0].Created_By) + "'";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                                {
                                    if (I_CustomerGroup[0].Deleted_At == null)
                                    {
                                        Query += ",NULL";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Deleted_At)) + "'";
                                    }

                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustomerGroup[0].Deleted_By) + "'";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At") == true)
                                {
                                    if (I_CustomerGroup[0].Verified_At == null)
                                    {
                                        Query += ",NULL";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Verified_At)) + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustomerGroup[0].Verified_By) + "'";
                                }
                            }

                            // PrimaryPool_YN for the new image comes from I_CustGrp_Log, while the
                            // old image took it from the live row.
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                            {
                                Query += ",'" + SqlEscape(I_CustGrp_Log.PrimaryPool_YN) + "'";
                            }

                            Query += ")";
                        }
                    }
                    else if (strIUDType.Trim() == "D")
                    {
                        // With maker-checker or delete-action capture set to "Y", a delete logs an
                        // old-image copy of the live row and then a new-image row. Otherwise a
                        // single row flagged 'O' is written. The single | evaluates both flags,
                        // which only read configuration values.
                        if (oConfig.sEnableCustomerGroupMakerChecker == "Y" | oConfig.sCollateralCaptureDeleteAction == "Y")
                        {
                            Query = "";
                            // This copy's optional columns stop at Deleted_By, so Verified_At and
                            // Verified_By are not part of this statement, unlike the update copy.
                            Query = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket_Log WITH (ROWLOCK) (CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag, Audit_Id,IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip, Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5";
                            // Same existence checks as the prefix, limited to the creation and
                            // deletion columns.
                            if (I_CustomerGroup != null)
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                                {
                                    Query += ",Created_At";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                                {
                                    Query += ",Created_By";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                                {
                                    Query += ",Deleted_At";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                                {
                                    Query += ",Deleted_By";
                                }
                            }

                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                            {
                                Query += ",PrimaryPool_YN";
                            }

                            Query += ")";

                            // As in the update copy, the membership fields come from the live row
                            // and the audit fields are constants.
                            Query += " SELECT CustomerId,CustomerName,CustomerGroup,CustomerActivationFlag,";
                            Query += lngAuditId + " As Audit_ID,";
                            // IUDType is fixed to 'D' in the old image, while the new-image row
                            // stores the caller's strIUDType.
                            Query += " 'D' As IUDType,'O' As Old_New_Flag,";
                            Query += " '" + SqlEscape(strAPUser) + "' As AuditActionBy,";
                            Query += " " + DB_Com_Methods.DBServerDateFunction() + " As AuditActionAt,";
                            Query += " '" + lngSequenceId + "' As SequenceId,";
                            Query += " '" + SqlEscape(strIPAddress) + " '  As AuditIp,";
                            Query += " '' As AuditMisc1,";
                            Query += " '' As AuditMisc2,";
                            Query += " '' As AuditMisc3,";
                            Query += " '' As AuditMisc4,";
                            Query += " '' As AuditMisc5";

                            // Creation details are copied from the live row, but deletion details
                            // come from the caller's first array element, so the old image carries
                            // the caller's deletion time and user. The aliases only name the
                            // expressions; the column list sets where each one goes.
                            if (I_CustomerGroup != null)
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                                {
                                    Query += ",Created_At";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                                {
                                    Query += ",Created_By";
                                }

                                // A null Deleted_At gives SQL NULL; otherwise the caller's value
                                // is converted to text and quoted.
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                                {
                                    if (I_CustomerGroup[0].Deleted_At == null)
                                    {
                                        Query += ",NULL As Deleted_At";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Deleted_At)) + "' As Deleted_At";
                                    }

                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustomerGroup[0].Deleted_By) + "' As Deleted_By ";
                                }
                            }

                            // PrimaryPool_YN is read from the live row here, not from
                            // I_CustGrp_Log.
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                            {
                                Query += ",PrimaryPool_YN";
                            }

                            // Like the update copy, this reads the live row for this customer and
                            // group only.
                            Query += " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket WITH (ROWLOCK)";
                            Query += " WHERE CustomerGroup = '" + SqlEscape(I_GroupName) + "' AND CustomerId='" + SqlEscape(Convert.ToString(I_CustGrp_Log.CustomerId)) + "'";

                            // The new-image row is built only after the copy reports success.
                            if (oConn.ExecuteSQL(Query))
                            {
                                Query = "";
                                // Audit_Id is fetched inline from GetNextValue after the copy is
                                // logged, instead of reusing lngAuditId. Old_New_Flag is 'N'.
                                Query = strQueryAppend + "'" + SqlEscape(Convert.ToString(I_CustGrp_Log.CustomerId)) + "','" + SqlEscape(I_CustGrp_Log.CustomerName) + "','" + SqlEscape(I_GroupName) + "','NULL', '" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup_MassMarket_Log", "Audit_Id") + "','" + SqlEscape(strIUDType) + "', 'N','" + SqlEscape(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() + " ,'" + lngSequenceId + "', '" + SqlEscape(strIPAddress) + "','','','','','' ";

                                // Unlike the copy above, this values list also has the
                                // verification columns, because it follows the shared prefix,
                                // which can list all six optional columns.
                                if (I_CustomerGroup != null)
                                {
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                                    {
                                        if (I_CustomerGroup[0].Created_At == null)
                                        {
                                            Query += ",NULL";
                                        }
                                        else
                                        {
                                            Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Created_At)) + "'";
                                        }
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                                    {
                                        Query += ",'" + SqlEscape(I_CustomerGroup[0].Created_By) + "'";
                                    }

                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                                    {
                                        if (I_CustomerGroup[0].Deleted_At == null)
                                        {
                                            Query += ",NULL";
                                        }
                                        else
                                        {
                                            Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Deleted_At)) + "'";
                                        }

                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                                    {
                                        Query += ",'" + SqlEscape(I_CustomerGroup[0].Deleted_By) + "'";
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At") == true)
                                    {
                                        if (I_CustomerGroup[0].Verified_At == null)
                                        {
                                            Query += ",NULL";
                                        }
                                        else
                                        {
                                            Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Verified_At)) + "'";
                                        }
                                    }
                                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By") == true)
                                    {
                                        Query += ",'" + SqlEscape(I_CustomerGroup[0].Verified_By) + "'";
                                    }
                                }

                                // Matches the prefix's final optional column, so the value count
                                // equals the column count.
                                if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustGrp_Log.PrimaryPool_YN) + "'";
                                }       

                                Query += ")";
                            }
                        }
                        else
                        {
                            // Without maker-checker or delete capture, the delete becomes one row
                            // with the first Audit_Id and Old_New_Flag 'O'. All of its values come
                            // from the caller; nothing is copied from the live row.
                            Query = strQueryAppend + "'" + SqlEscape(Convert.ToString(I_CustGrp_Log.CustomerId)) + "','" + SqlEscape(I_CustGrp_Log.CustomerName) + "','" + SqlEscape(I_GroupName) + "','NULL', '" + lngAuditId + "','" + SqlEscape(strIUDType) + "', 'O','" + SqlEscape(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() + " ,'" + lngSequenceId + "', '" + SqlEscape(strIPAddress) + "','','','','','' ";

                            // The optional values again follow the prefix's six checks in order.
                            if (I_CustomerGroup != null)
                            {
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_At") == true)
                                {
                                    if (I_CustomerGroup[0].Created_At == null)
                                    {
                                        Query += ",NULL";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Created_At)) + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Created_By") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustomerGroup[0].Created_By) + "'";
                                }

                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_At") == true)
                                {
                                    if (I_CustomerGroup[0].Deleted_At == null)
                                    {
                                        Query += ",NULL";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Deleted_At)) + "'";
                                    }

                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Deleted_By") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustomerGroup[0].Deleted_By) + "'";
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_At") == true)
                                {
                                    if (I_CustomerGroup[0].Verified_At == null)
                                    {
                                        Query += ",NULL";
                                    }
                                    else
                                    {
                                        Query += ",'" + SqlEscape(Convert.ToString(I_CustomerGroup[0].Verified_At)) + "'";
                                    }
                                }
                                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "Verified_By") == true)
                                {
                                    Query += ",'" + SqlEscape(I_CustomerGroup[0].Verified_By) + "'";
                                }
                            }

                            // Appended last, matching the position of PrimaryPool_YN in the
                            // prefix.
                            if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN") == true)
                            {
                                Query += ",'" + SqlEscape(I_CustGrp_Log.PrimaryPool_YN) + "'";
                            }

                            Query += ")";
                        }
                    }

                    // Runs whatever INSERT the chosen branch left in Query. The result of this
                    // statement alone decides the return value.
                    if (oConn.ExecuteSQL(Query))
                    {
                        if (blnTransaction)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        // Set only after the final statement reports success.
                        blnReturnValue = true;


                    }
                }
                else if (blnTransaction)
                {
                    oConn.RollBackTransaction(true);
                }
                // Returns false when the type was not recognised or the final statement reported
                // failure.
                return blnReturnValue;
          
            }

            catch (Exception e)
            {
                // A null I_CustGrp_Log or strIUDType, an empty array, or a database error surfaces
                // here and reaches the caller.
                throw e;
            }
        }

        /// <summary>
        /// Returns the parent name of strGroup and the name of one group whose parent is strGroup,
        /// using two self-joins on RM_Group_Master. Either field is an empty string when nothing
        /// matches, and the returned object is never null.
        /// </summary>
        public ParentChildRMGroup DB_Get_ParentRMGroup_Of_RMGroup(string strGroup)
        {
            // Created first so that both lookups fill the same response object.
            ParentChildRMGroup response = new ParentChildRMGroup() { };
            string strQuery = "";
            DataTable rsTable = null;
            bool blnErrorFlag = false;

            try
            {
                // Switches the shared oConn to the definition database for both queries.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strQuery = "";
                // RGC is the row for the named group and RGP is the row its RM_Parent_Group_Key
                // points to. A group whose parent key matches no row produces no result.
                strQuery += " SELECT RGP.RM_Group_Name AS Parent";
                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGC " + DB_Com_Methods.WNLC() + ",";
                strQuery += PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGP " + DB_Com_Methods.WNLC();
                strQuery += " WHERE RGC.RM_Group_Name = '" + SqlEscape(strGroup) + "'";
                strQuery += " AND RGC.RM_Parent_Group_Key = RGP.RM_Group_Key ";

                rsTable = oConn.GetDataTable(strQuery.ToString());

                // Only the first row is used.
                if ((rsTable.Rows.Count > 0))
                {
                    // ToString on a DBNull name gives an empty string, so a null stored name looks
                    // the same as no parent.
                    response.ParentGroup = rsTable.Rows[0]["Parent"].ToString();
                }
                else
                {
                    response.ParentGroup = "";
                }

                // The second query reverses the join: strGroup is now on the parent side, and each
                // group whose parent key equals its key is a child.
                strQuery = "";
                strQuery += " SELECT  RGC.RM_Group_Name AS Child";
                strQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGC " + DB_Com_Methods.WNLC() + ",";
                strQuery += PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGP " + DB_Com_Methods.WNLC();
                strQuery += " WHERE RGP.RM_Group_Name = '" + SqlEscape(strGroup) + "'";
                strQuery += " AND RGC.RM_Parent_Group_Key = RGP.RM_Group_Key ";

                rsTable = oConn.GetDataTable(strQuery.ToString());
                // If several children exist, only the first returned row is kept, and without an
                // ORDER BY that choice follows the database's row order. Example: a parent P with
                // children A and B may yield either A or B.
                if (rsTable.Rows.Count > 0)
                {
                    response.ChildGroup = rsTable.Rows[0]["Child"].ToString();
                }
                else
                {
                    response.ChildGroup = "";
                }


                return response;

            }
            catch (Exception e)
            {
                if (blnErrorFlag == true)
                {
                    oConn = null;
                }
                // Any query failure reaches the caller.
                throw e;
            }
        }
    }
}
