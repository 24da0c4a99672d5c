/*
 * Saves the account rows attached to a deal in the DealsAccounts table and keeps the related audit
 * trail, processing status, deal info and overdraft collateral records in step.
 * DB_Save_DealsAccounts runs in a fixed order. It first deletes the requested entries, then works
 * through each save entry, then applies the deal-level confirmation reason and overdraft flag.
 * Each entry's statement is built as SQL text in the shared strSQL and strSQLAudit fields and run
 * through the shared objCon accessor. Get_Audit_Trail_SQL supplies INSERT…SELECT statements that
 * copy a DealsAccounts row into DealsAccountsTrail, and ToSqlText doubles the single quotes of
 * every text value placed inside a quoted literal.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using PelroRio.Services.AttachAccount.Class.DataContract;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    public partial class DB_AttachAccount
    {
        #region " Funcation and Methods"

        /// <summary>
        /// Returns true only when every statement and helper call succeeds. The first call that
        /// returns false makes this method return false at once, and the remaining entries are
        /// skipped; this method itself undoes nothing that has already run. Exceptions, including a
        /// FormatException from int.Parse on a non-numeric Flag, are rethrown to the caller. The
        /// toggle strings such as EnableAttachAccountTrail count as on when, after Trim and
        /// ToUpper, they equal "YES" or "Y", so " yes " turns a toggle on.
        /// </summary>
        internal bool DB_Save_DealsAccounts(DC_Save_DealsAccounts objDC)
        {
            //' DB_Save_DealsAccounts
            //'
            //' @Deal_No
            //' @DealsAccounts

            //' 1. Deletes existing records from DealsAccounts
            //'    @Deal_No
            //'    @DealsAccounts
            //' 2. Inserts records into DealsAccounts from @DealsAccount
            bool retVal = false;
            // The single loop counter is reused by both the delete loop and the save loop, and
            // each loop resets it to 0.
            int i = 0;
            try
            {

                IDbDataParameter[] arParms = new IDbDataParameter[3];

                // The accessor is stored in the objCon field, so the helper methods called below
                // that use objCon run against the same accessor.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strSQL = new StringBuilder();

                // The delete list is optional; when it is null, the method goes straight to the
                // save entries.
                if ((objDC.i_udt_SI_Delete_Capture != null) )
                {
                    for (i = 0; i <= (objDC.i_udt_SI_Delete_Capture.Length - 1); i++)
                    {

                        // Both fields are cleared before each audit call. As a result, every audit
                        // row written here gets an empty User_IP value.
                        strSQLAudit = "";
                        g_strMachineIP = "";

                        if (objDC.EnableAttachAccountTrail.Trim().ToUpper() == "YES" || objDC.EnableAttachAccountTrail.Trim().ToUpper() == "Y")
                        {
                            // The audit row has to be written before the DELETE, because
                            // Get_Audit_Trail_SQL copies the row from DealsAccounts and finds
                            // nothing once the row is gone. Get_Audit_Trail_SQL returns true
                            // whenever it does not throw, so this branch is always taken.
                            if (Get_Audit_Trail_SQL(DB_Event_Const.DB_DELETE, Convert.ToInt64(objDC.i_udt_SI_Delete_Capture[i].Deal_No), objDC.i_udt_SI_Delete_Capture[i].Entry_Key.ToString(), ref strSQLAudit, g_strMachineIP))
                            {
                                retVal = objCon.ExecuteSQL(strSQLAudit);
                                if (retVal == false)
                                {
                                    return false;
                                }
                            }
                        }

                        strSQL =new StringBuilder();
                        // Removes the single row that matches this entry's Deal_No and Entry_Key.
                        // Deal_No goes through Convert.ToInt64, so it must convert to a whole
                        // number.
                        strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts ")
                              .Append(DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" WHERE Deal_No = "
                                          + Convert.ToInt64(objDC.i_udt_SI_Delete_Capture[i].Deal_No).ToString()
                                          + " AND Entry_Key = '"
                                          + ToSqlText(objDC.i_udt_SI_Delete_Capture[i].Entry_Key) + "'");
                        // With this setting on, the delete also leaves alone any rows whose
                        // Product_Type holds some other value. For example, a row with
                        // Product_Type 'XYZ' survives, while rows with NULL, '' or 'DCD' are
                        // removed.
                        if (objDC.UseProductTypeInDealsAccounts.Trim().ToUpper() == "YES" ||
                            objDC.UseProductTypeInDealsAccounts.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(" AND (Product_Type is NULL OR Product_Type = '' OR Product_Type = 'DCD') ");
                        }
                        // A false result from the accessor stops the whole save, and later delete
                        // entries are not processed.
                        retVal = objCon.ExecuteSQL(strSQL.ToString());
                        if (retVal == false)
                        {
                            return false;
                        }
                    }
                }

                // Each entry takes a path chosen by its Flag. Flag 2 clears any existing row and
                // then inserts the entry; Flag 3 updates the row in place. Both paths then go on
                // to the audit, status, debit remark and overdraft steps.
                for (i = 0; i <= (objDC.i_udt_SI_Save_Capture.Length - 1); i++)
                {
                    // Takes the insert path when Flag is 2, or when pre-allocation is on and
                    // Action_Code is "NF". For example, Flag 1 with "NF" and pre-allocation "Y"
                    // enters this branch, while Flag 1 with "VE" does not.
                    if (int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 2 ||
                        ((objDC.Enable_Auto_PCI_FD_Account_Number_Preallocation.Trim().ToUpper() == "YES" ||
                          objDC.Enable_Auto_PCI_FD_Account_Number_Preallocation.Trim().ToUpper() == "Y") &&
                         objDC.i_udt_SI_Save_Capture[i].Action_Code == "NF"))
                    {
                        // A Flag 3 entry can pass the test above through the NF rule, but it must
                        // be handled by the UPDATE further down instead of the insert path.
                        if ((int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) != 3))
                        {
                            //Adding/Modifying/Deleting dealsaccounts.

                            if ((objDC.Enable_Auto_PCI_FD_Account_Number_Preallocation.Trim().ToUpper() == "YES" ||
                                 objDC.Enable_Auto_PCI_FD_Account_Number_Preallocation.Trim().ToUpper() == "Y"))
                            {
                                //New Account Number needs to be assigned only in case of Demands
                                if ((objDC.i_udt_SI_Save_Capture[i].Action_Code == "NF") &&
                                    objDC.i_udt_SI_Save_Capture[i].Data_Type == "D")
                                {
                                    // Both outputs are filled in by the pre-allocation call
                                    // through ref parameters.
                                    string strErrorMessage = null;
                                    string oNewAccountNo = null;

                                    // A new account number is drawn only for "NF" entries whose
                                    // Data_Type is "D". On success the number is written back into
                                    // the capture entry, so the INSERT below stores it.
                                    if (DB_Get_New_Account_Number_From_Preallocation("FD", "",
                                        DB_AttachAccount.OD_Product_Type_DCD,
                                        objDC.lngDealsMainDealerBookID,
                                        System.Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Entity_ID),
                                        ref oNewAccountNo, objDC.NewFDCreatedAccountSize, objDC.AccountNumberValidationMethod,
                                        objDC.i_udt_SI_Save_Capture[i].Entity_ID.ToString(), ref strErrorMessage, objDC.o_strWarningMessage, false,
                                        false, objDC.i_udt_SI_Save_Capture[i].External_AC_Type))
                                    {
                                        // This overwrites whatever AC_No the caller sent with the
                                        // newly allocated number.
                                        objDC.i_udt_SI_Save_Capture[i].AC_No = oNewAccountNo;
                                        // Unless a mismatch between FD and account numbers is
                                        // allowed, FD_No is set to the same number as AC_No.
                                        if ((objDC.FDAccountTransactionMismatchAllowed.Trim().ToUpper() != "YES"
                                            && objDC.FDAccountTransactionMismatchAllowed.Trim().ToUpper() != "Y"))
                                        {
                                            objDC.i_udt_SI_Save_Capture[i].FD_No = objDC.i_udt_SI_Save_Capture[i].AC_No;
                                        }
                                    }
                                    else
                                    {
                                        // When no account number can be allocated, the whole save
                                        // fails. A default message is filled in only if the
                                        // allocation call left the message blank.
                                        if (string.IsNullOrEmpty(strErrorMessage.Trim()))
                                        {
                                            strErrorMessage = "Pre-allocation setup for " + objDC.i_udt_SI_Save_Capture[i].External_AC_Type +
                                                        " number does not found. Please contact your system administrator.";
                                        }

                                        // A failed allocation stops the save before this entry
                                        // writes anything to DealsAccounts.
                                        return false;
                                    }
                                }
                            }

                            // The INSERT is only built here; it runs at the shared ExecuteSQL call
                            // after the Flag 3 block. Running it there means any existing row with
                            // the same key has already been deleted by the time it runs.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("INSERT INTO "
                                              + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts ")
                                  .Append(DB_Com_Methods.WRLC());
                            strSQL.AppendLine("(Deal_No, Data_Type, Action_No, Action_Code, ");
                            strSQL.AppendLine("AC_Type, AC_No, FD_No, Entry_Ccy, Entry_Amount, ");
                            strSQL.AppendLine("Updated_By, Updated_At, ");
                            strSQL.AppendLine("Remark1, Remark2, ");
                            strSQL.AppendLine("External_Key, Entry_Key, ");
                            strSQL.AppendLine("Misc1, Misc2, Misc3, ");
                            strSQL.AppendLine("Product_Type, External_AC_Type, AC_Tenor, Bank_Name, Swift_Code, Bank_City) ");
                            strSQL.AppendLine("VALUES ");
                            // Every value, numeric fields included, is written as a quoted string
                            // literal, so the database converts each one to its column type. A
                            // null value becomes ''.
                            strSQL.AppendLine("('" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Deal_No.ToString()) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Data_Type) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Action_No.ToString()) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Action_Code) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].AC_Type) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].AC_No) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].FD_No) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Ccy) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Amount.ToString()) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.g_AP_User) + "', ");
                            // Updated_At takes the database server's clock through getDate(), not
                            // the application's clock.
                            strSQL.AppendLine("getDate(), ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Remark1) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Remark2) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].External_Key) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Key) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Misc1) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Misc2) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Misc3) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Product_Type) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].External_AC_Type) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].AC_Tenor) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Bank_Name) + "', ");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Swift_Code) + "',");
                            strSQL.AppendLine("'" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Bank_City) + "')");

                            var strSQLChkDeal = Convert.ToString(null);
                            DataTable oSI_Deals = new DataTable("DUMMY");

                            // ' Checking if record with same Deal No and Entry Key exists in DealsAccounts
                            strSQLChkDeal = "SELECT Deal_No FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts  " +
                                            DB_Com_Methods.WNLC() + " WHERE Deal_No = " +
                                            Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No).ToString() +
                                            " AND Entry_Key = '" +
                                            ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Key) + "'";

                            oSI_Deals = objCon.GetDataTable(strSQLChkDeal);

                            // When a row with the same Deal_No and Entry_Key already exists, it is
                            // deleted first, so the INSERT replaces the row instead of adding a
                            // second one.
                            if ((oSI_Deals.Rows.Count > 0))
                            {
                                //Added For Audit 2015.2.2 Enhancement
                                if (objDC.EnableAttachAccountTrail.Trim().ToUpper() == "YES" || objDC.EnableAttachAccountTrail.Trim().ToUpper() == "Y")
                                {
                                    strSQLAudit = "";
                                    g_strMachineIP = "";

                                    // The audit copy of the row being replaced is looked up by
                                    // DB_Entry_Key, while the DELETE below matches on Entry_Key.
                                    if (Get_Audit_Trail_SQL(DB_Event_Const.DB_DELETE, Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No), objDC.i_udt_SI_Save_Capture[i].DB_Entry_Key, ref strSQLAudit, g_strMachineIP))
                                    {
                                        if (objCon.ExecuteSQL(strSQLAudit) == false)
                                        {
                                            return false;
                                        }
                                    }
                                }

                                // Removing the existing record before it is inserted again
                                strSQLChkDeal = "";
                                // The statement is built in the local string, so the INSERT held
                                // in strSQL stays intact for the execute step below.
                                strSQLChkDeal = "DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts " +
                                                DB_Com_Methods.WRLC() + " WHERE Deal_No = " +
                                                Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No).ToString() +
                                                " AND Entry_Key = '" +
                                                ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Key) + "'";

                                if (objCon.ExecuteSQL(strSQLChkDeal) == false)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // A Flag 3 entry rewrites the stored row in place. The UPDATE is only built
                    // here and runs at the shared ExecuteSQL call below, after the pre-update
                    // audit.
                    if (int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 3)
                    {
                        strSQL = new StringBuilder();
                        // The SET list covers the same columns as the INSERT, except Deal_No,
                        // Data_Type, Action_Code and the Updated_At value, which comes from
                        // getDate().
                        strSQL.AppendLine("UPDATE DealsAccounts ")
                              .Append(DB_Com_Methods.WRLC())
                              .Append("  SET ");
                        strSQL.AppendLine("AC_Type = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].AC_Type) + "', ");
                        strSQL.AppendLine("AC_No = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].AC_No) + "', ");
                        strSQL.AppendLine("FD_No = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].FD_No) + "', ");
                        strSQL.AppendLine("Entry_Ccy = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Ccy) + "', ");
                        strSQL.AppendLine("Entry_Amount = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Amount.ToString()) + "', ");
                        strSQL.AppendLine("Updated_By = '" + ToSqlText(objDC.g_AP_User) + "', ");
                        strSQL.AppendLine("Updated_At = getDate(), ");
                        strSQL.AppendLine("Remark1 = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Remark1) + "', ");
                        strSQL.AppendLine("Remark2 = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Remark2) + "', ");
                        strSQL.AppendLine("External_Key = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].External_Key) + "', ");
                        strSQL.AppendLine("Misc1 = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Misc1) + "', ");
                        strSQL.AppendLine("Misc2 = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Misc2) + "', ");
                        strSQL.AppendLine("Misc3 = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Misc3) + "', ");
                        strSQL.AppendLine("Product_Type = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Product_Type) + "', ");
                        strSQL.AppendLine("External_AC_Type = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].External_AC_Type) + "', ");
                        strSQL.AppendLine("AC_Tenor = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].AC_Tenor) + "', ");
                        strSQL.AppendLine("Bank_Name = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Bank_Name) + "', ");
                        strSQL.AppendLine("Swift_Code = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Swift_Code) + "', ");
                        strSQL.AppendLine("Bank_City = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Bank_City) + "', ");
                        // OPT 5043 CR/- 15.10.2013 : Start ;
                        // This part of statement is Added for Existing Deal 'Attach Account' activity where entry key was showing it self 
                        strSQL.AppendLine("Entry_Key = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Key) + "', ");
                        // OPT 5043 CR/- 15.10.2013 : End ;

                        strSQL.AppendLine("Action_No = '" + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Action_No.ToString()) +
                                          "'");
                        // The row to update is found by Deal_No and Entry_Key, and the SET list
                        // above writes that same Entry_Key back.
                        strSQL.AppendLine("WHERE Deal_No = "
                                          + Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No).ToString() + " ");
                        strSQL.AppendLine("AND Entry_Key = '"
                                          + ToSqlText(objDC.i_udt_SI_Save_Capture[i].Entry_Key) + "'");
                    }

                    //Added For Audit 2015.2.2 Enhancement
                    if (objDC.EnableAttachAccountTrail.Trim().ToUpper() == "YES" || objDC.EnableAttachAccountTrail.Trim().ToUpper() == "Y")
                    {
                        // The PREUPDATE audit must run before the UPDATE so that it captures the
                        // old values. It is written with the "O" flag and a new sequence number,
                        // and the row is looked up by DB_Entry_Key.
                        if (int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 3)
                        {
                            strSQLAudit = "";
                            g_strMachineIP = "";
                            if (
                                Get_Audit_Trail_SQL(DB_Event_Const.DB_PREUPDATE,
                                    Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No),
                                    objDC.i_udt_SI_Save_Capture[i].DB_Entry_Key, ref strSQLAudit, g_strMachineIP))
                            {
                                if (objCon.ExecuteSQL(strSQLAudit) == false)
                                {
                                    return false;
                                }
                            }
                        }

                    }


                    // Runs whichever statement strSQL currently holds: the INSERT built for the
                    // insert path or the UPDATE built for Flag 3.
                    if (objCon.ExecuteSQL(strSQL.ToString()) == false)
                    {
                        return false;
                    }

                    //Added For Audit 2015.2.2 Enhancement
                    if (objDC.EnableAttachAccountTrail.Trim().ToUpper() == "YES" ||
                        objDC.EnableAttachAccountTrail.Trim().ToUpper() == "Y")
                    {
                        var blnRes = false;
                        blnRes = false;

                        strSQLAudit = "";
                        g_strMachineIP = "";
                        // The INSERT and POSTUPDATE audits run after the change, so they copy the
                        // new state of the row. The INSERT audit takes a new sequence number,
                        // while POSTUPDATE reuses the number given to the matching PREUPDATE.
                        if (int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 2)
                        {
                            strSQLAudit = "";
                            g_strMachineIP = "";
                            blnRes =
                                Get_Audit_Trail_SQL(DB_Event_Const.DB_INSERT,
                                    Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No),
                                    objDC.i_udt_SI_Save_Capture[i].Entry_Key, ref strSQLAudit, g_strMachineIP);
                        }
                        else if (int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 3)
                        {
                            // Reuses the shared strSQLAudit field, which was already cleared a few
                            // lines above.
                            blnRes =
                                Get_Audit_Trail_SQL(DB_Event_Const.DB_POSTUPDATE,
                                    Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No),
                                    objDC.i_udt_SI_Save_Capture[i].Entry_Key, ref strSQLAudit, g_strMachineIP);
                        }

                        // blnRes stays false for flags other than 2 and 3, so no audit row is
                        // written for those entries.
                        if (blnRes)
                        {
                            if (objCon.ExecuteSQL(strSQLAudit) == false)
                            {
                                return false;
                            }
                        }
                    }



                    // A fresh status object is created for each entry. The FO and BO markers are
                    // set to opposite values in each branch below.
                    var objDC_Processing_Status_Dates = new DC_Processing_Status_Dates();
                    // Only entries with Action_No equal to 1 update the processing status. "VE"
                    // sets the FO marker and "NF" sets the BO marker; any other combination leaves
                    // the status untouched.
                    if ((int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 2 ||
                         int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 3))
                    {
                        // OPT 5043 CR/- 15.10.2013 : Start ;
                        // AC Attachment Status will be updated based on FO/BO Operation
                        if (objDC.i_udt_SI_Save_Capture[i].Action_Code == "VE" &
                            objDC.i_udt_SI_Save_Capture[i].Action_No == 1)
                        {
                            // FO Operation
                            objDC_Processing_Status_Dates.FOSIAttached_At = true;
                            objDC_Processing_Status_Dates.BOSIAttached_At = false;

                            // The status is keyed by this entry's Deal_No and is passed "D"
                            // together with the current user.
                            if (DB_Update_Processing_Status(
                                    Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No),
                                    objDC_Processing_Status_Dates, "D", objDC.g_AP_User) == false)
                            {
                                return false;
                            }
                        }
                        else if (objDC.i_udt_SI_Save_Capture[i].Action_Code == "NF" &
                                 objDC.i_udt_SI_Save_Capture[i].Action_No == 1)
                        {
                            // BO Operation
                            objDC_Processing_Status_Dates.FOSIAttached_At = false;
                            objDC_Processing_Status_Dates.BOSIAttached_At = true;

                            // Same call as the FO branch, with the markers reversed.
                            if (DB_Update_Processing_Status(
                                    Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Deal_No),
                                    objDC_Processing_Status_Dates, "D", objDC.g_AP_User) == false)
                            {
                                return false;
                            }
                        }
                        // OPT 5043 CR/- 15.10.2013 : End ;
                    }


                    // Assign the trimmed Debit Remark to 'DEBIT REMARK'
                    if (objDC.CaptureDebitRemarkInATTACC.Trim().ToUpper() == "YES" ||
                        objDC.CaptureDebitRemarkInATTACC.Trim().ToUpper() == "Y")
                    {
                        // Only "VE" entries with Action_No 1 copy their trimmed Remark1 into
                        // Deals_Info.Debit_Remark. If several entries qualify, the last one
                        // processed wins.
                        if (int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 2 ||
                            int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 3)
                        {
                            // FO Operation Only
                            if (objDC.i_udt_SI_Save_Capture[i].Action_Code == "VE" &&
                                objDC.i_udt_SI_Save_Capture[i].Action_No == 1)
                            {
                                strSQL = new StringBuilder();
                                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info  ")
                                      .Append(DB_Com_Methods.WRLC());
                                strSQL.AppendLine(" SET Debit_Remark = '" +
                                                  ToSqlText(objDC.i_udt_SI_Save_Capture[i].Remark1.Trim()) + "'");
                                // Deals_Info is matched by the deal-level lngDealNo, not by this
                                // entry's Deal_No.
                                strSQL.AppendLine(" WHERE OptionID = " + objDC.lngDealNo.ToString());

                                if (objCon.ExecuteSQL(strSQL.ToString()) == false)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // AC is Linked as an Overdraft Collateral.
                    if (objDC.OverdraftFeatureEnabled.Trim().ToUpper() == "YES" ||
                        objDC.OverdraftFeatureEnabled.Trim().ToUpper() == "Y")
                    {
                        // For a "VE" entry of account type FD, the FD's existing overdraft
                        // collateral is moved onto the deal. The old FD link is released and
                        // verified, and a new PCI link is then created that carries over the link
                        // number and OD account.
                        if (int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 2 ||
                            int.Parse(objDC.i_udt_SI_Save_Capture[i].Flag) == 3)
                        {
                            // FD Account Number Maintained in the Same Site.
                            if (objDC.i_udt_SI_Save_Capture[i].Action_Code == "VE" &&
                                objDC.i_udt_SI_Save_Capture[i].AC_Type.Trim().ToUpper() == "FD")
                            {
                                DataTable dtData = new DataTable("dtData");
                                // The lookup fills dtData with the collateral rows for this FD
                                // account number and customer. If none is found, the whole save
                                // fails in the else branch below.
                                if ((DB_Check_Collateral_For_ODPCI_Link(objDC.i_udt_SI_Save_Capture[i].AC_No, "FD",
                                         ref dtData, false,
                                         Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Customer_ID), 0)))
                                {
                                    // ' delink old account.
                                    var objDC_Overdraft_Collateral_Master_Old =
                                        new DC_Overdraft_Collateral_Master();
                                    objDC_Overdraft_Collateral_Master_Old.strOCM_Collateral_Type = "FD";
                                    objDC_Overdraft_Collateral_Master_Old.strOCM_Reference_No =
                                        objDC.i_udt_SI_Save_Capture[i].AC_No;
                                    // Only the first row of the lookup result is used, both here
                                    // and for the new link's details.
                                    objDC_Overdraft_Collateral_Master_Old.lngOCM_ID =
                                        Convert.ToInt64(dtData.Rows[0]["OCM_ID"]);
                                    objDC_Overdraft_Collateral_Master_Old.strOCM_Released_By = objDC.g_AP_User;
                                    objDC_Overdraft_Collateral_Master_Old.strOCM_Link_Verified_By = objDC.g_AP_User;
                                    objDC_Overdraft_Collateral_Master_Old.strOCM_Delink_Verified_By = objDC.g_AP_User;

                                    // Delinking and verifying the delink must both succeed before
                                    // the replacement link is created.
                                    if ((DB_Delink_OD_Account(objDC_Overdraft_Collateral_Master_Old,
                                            DB_AttachAccount.OD_AC_OPERATION_DELINK, objDC.g_AP_User, false)) == false)
                                    {
                                        return false;
                                    }

                                    if (DB_Verify_Linked_Delinked_OD(objDC_Overdraft_Collateral_Master_Old,
                                            DB_AttachAccount.OD_AC_OPERATION_VFDELINKED, objDC.g_AP_User,
                                            objDC.FDAccountTransactionMismatchAllowed, objDC.strEntityID,
                                            objDC.EnableAttachAccountTrail, objDC.SaveAccountsInOldTable,
                                            false, false) == false)
                                    {
                                        return false;
                                    }


                                    // ' Link PCI account with new PCI account
                                    var objDC_Overdraft_Collateral_Master_New =
                                        new DC_Overdraft_Collateral_Master();
                                    // The new collateral refers to the deal number as a PCI
                                    // reference. The old FD account number is recorded as its
                                    // parent reference.
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Collateral_Type = "PCI";
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Reference_No =
                                        objDC.lngDealNo.ToString();
                                    objDC_Overdraft_Collateral_Master_New.lngOCM_Entity_ID =
                                        Convert.ToInt64(objDC.i_udt_SI_Save_Capture[i].Entity_ID);
                                    objDC_Overdraft_Collateral_Master_New.lngOCM_Link_No =
                                        Convert.ToInt64(dtData.Rows[0]["OCM_Link_No"]);
                                    objDC_Overdraft_Collateral_Master_New.strOCM_OD_Account_No =
                                        dtData.Rows[0]["OCM_OD_Account_NO"].ToString();
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Parent_Ref_ID =
                                        dtData.Rows[0]["OCM_Reference_No"].ToString();
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Parent_Ref_Type = "FD";
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Start_Date =
                                        objDC.i_udt_SI_Save_Capture[i].Trade_Date;
                                    objDC_Overdraft_Collateral_Master_New.strOCM_End_Date =
                                        objDC.i_udt_SI_Save_Capture[i].Maturity_Date;
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Product_Type =
                                        DB_AttachAccount.OD_Product_Type_DCD;
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Action =
                                        DB_AttachAccount.OD_AC_OPERATION_LINK;
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Source = "SI";
                                    objDC_Overdraft_Collateral_Master_New.strOCM_Created_By = objDC.g_AP_User;
                                    // blnSkip_Link_No is set because the link number is copied
                                    // from the old collateral row instead of being newly assigned.
                                    // The deal-level OD link further down sets it to false.
                                    objDC_Overdraft_Collateral_Master_New.blnSkip_Link_No = true;

                                    // Link With PCI.
                                    if (DB_Insert_OD_Collateral_Master(objDC_Overdraft_Collateral_Master_New,
                                        DB_AttachAccount.OD_AC_OPERATION_LINK, objDC.g_AP_User, false, false) == false)
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    // NO COLLATERAL WITH THIS FD ACCOUNT.
                                    return false;
                                }
                            }
                        }
                    }
                }

                // Evaluated once for the whole request, after every entry has been processed.
                var blnSaveDealsInOldTable = objDC.SaveAccountsInOldTable.Trim().ToUpper() == "YES" ||
                                             objDC.SaveAccountsInOldTable.Trim().ToUpper() == "Y";
                // The confirmation reason is stored trimmed and upper-cased in Deals_Info.Misc11
                // for the deal. For example, " manual " is stored as "MANUAL". A null or empty
                // reason is skipped.
                if (objDC.AddConfoTypeDetailsFromATTACC.Trim().ToUpper() == "YES" ||
                    objDC.AddConfoTypeDetailsFromATTACC.Trim().ToUpper() == "Y")
                {
                    // Update Confirmation Reason and Status in Deal Addln
                    if (objDC.i_blnUpdateConfoReason && String.IsNullOrEmpty(objDC.i_strConfoReason) == false)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info ")
                              .Append(DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" SET Misc11 = '" + ToSqlText(objDC.i_strConfoReason.Trim().ToUpper()) + "'");
                        strSQL.AppendLine(" WHERE OptionID = " + objDC.lngDealNo.ToString());

                        if (objCon.ExecuteSQL(strSQL.ToString()) == false)
                        {
                            return false;
                        }
                    }
                }

                // This deal-level overdraft step runs once per request, and only when
                // blnUpdateODFlag is set.
                if (objDC.OverdraftFeatureEnabled.Trim().ToUpper() == "YES" ||
                    objDC.OverdraftFeatureEnabled.Trim().ToUpper() == "Y")
                {
                    DC_Overdraft_Collateral_Master objDC_Overdraft_Collateral_Master1 =
                        new DC_Overdraft_Collateral_Master();
                    if (objDC.blnUpdateODFlag)
                    {
                        // strODFlag "Y" links the deal as PCI collateral to the OD account given
                        // in i_udt_SI_OD_Details. Any other value delinks the collateral
                        // identified by OD_OCM_ID and verifies the delink.
                        if (objDC.strODFlag == "Y")
                        {
                            objDC_Overdraft_Collateral_Master1.strOCM_Collateral_Type = "PCI";
                            objDC_Overdraft_Collateral_Master1.strOCM_OD_Account_No =
                                objDC.i_udt_SI_OD_Details.OD_Account_Number;
                            objDC_Overdraft_Collateral_Master1.strOCM_Reference_No = objDC.lngDealNo.ToString();
                            objDC_Overdraft_Collateral_Master1.strOCM_Parent_Ref_ID = "";
                            objDC_Overdraft_Collateral_Master1.strOCM_Parent_Ref_Type = "";
                            objDC_Overdraft_Collateral_Master1.strOCM_Start_Date =
                                objDC.i_udt_SI_OD_Details.Trade_Date;
                            objDC_Overdraft_Collateral_Master1.strOCM_End_Date =
                                objDC.i_udt_SI_OD_Details.Maturity_Date;
                            objDC_Overdraft_Collateral_Master1.strOCM_Product_Type =
                                DB_AttachAccount.OD_Product_Type_DCD;
                            objDC_Overdraft_Collateral_Master1.strOCM_Action =
                                DB_AttachAccount.OD_AC_OPERATION_LINK;
                            // The source is recorded as "ATTACC", while the per-entry relink above
                            // records "SI".
                            objDC_Overdraft_Collateral_Master1.strOCM_Source = "ATTACC";
                            objDC_Overdraft_Collateral_Master1.strOCM_Created_By = objDC.g_AP_User;
                            objDC_Overdraft_Collateral_Master1.lngOCM_Entity_ID =
                                Convert.ToInt64(objDC.i_udt_SI_OD_Details.Deal_Entity_ID);
                            objDC_Overdraft_Collateral_Master1.blnSkip_Link_No = false;

                            // A failed link insert makes the whole save return false.
                            if (DB_Insert_OD_Collateral_Master(objDC_Overdraft_Collateral_Master1,
                                DB_AttachAccount.OD_AC_OPERATION_LINK, objDC.g_AP_User, false, false) == false)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Only the ID, type, reference and user fields are set for the delink;
                            // dates and account details are left at their defaults.
                            objDC_Overdraft_Collateral_Master1.strOCM_Collateral_Type = "PCI";
                            objDC_Overdraft_Collateral_Master1.strOCM_Reference_No = objDC.lngDealNo.ToString();
                            objDC_Overdraft_Collateral_Master1.lngOCM_ID = objDC.i_udt_SI_OD_Details.OD_OCM_ID;
                            objDC_Overdraft_Collateral_Master1.strOCM_Released_By = objDC.g_AP_User;
                            objDC_Overdraft_Collateral_Master1.strOCM_Link_Verified_By = objDC.g_AP_User;
                            objDC_Overdraft_Collateral_Master1.strOCM_Delink_Verified_By = objDC.g_AP_User;

                            if (
                                DB_Delink_OD_Account(objDC_Overdraft_Collateral_Master1,
                                    DB_AttachAccount.OD_AC_OPERATION_DELINK, objDC.g_AP_User,
                                    false) == false)
                            {
                                return false;
                            }

                            // The verify step receives the request's trail and old-table settings
                            // as raw strings, not as the parsed booleans.
                            if (
                                DB_Verify_Linked_Delinked_OD(objDC_Overdraft_Collateral_Master1,
                                    DB_AttachAccount.OD_AC_OPERATION_VFDELINKED, objDC.g_AP_User,
                                    objDC.FDAccountTransactionMismatchAllowed, objDC.strEntityID,
                                    objDC.EnableAttachAccountTrail, objDC.SaveAccountsInOldTable,
                                    false, false) == false)
                            {
                                return false;
                            }
                        }
                    }
                }

                // The method reaches this line only if no step returned false.
                retVal = true;
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }

            return retVal;
        }

        // DB_Save_DealsAccounts


        // OPT 5043 CR/- 13.10.2013 (Start)
        #region Audit function
        public bool Get_Audit_Trail_SQL(DB_Event_Const DB_Operation,
                                        long i_lngDealNo,
                                        string i_strEntry_Key,
                                        ref string o_strSQLAudit,
                                        string strMachineIP)
        {
            /*****************************************************
               Module Name : AttachAccount
               Procedure Name : Get_Audit_Trail_SQL
               Purpose : To Prepare Audit Table Log String
           *******************************************************/
            string strOperation = null;
            // Holds "O" for old-state copies (DELETE, PREUPDATE) and "N" for new-state copies
            // (INSERT, POSTUPDATE). It is written to Old_New_Flag.
            string strOldNew = null;
            // A scalar subquery embedded in the audit statement, so the sequence number is
            // computed by the database when the INSERT runs. With no trail rows for the deal and
            // entry key, MAX is NULL and the value is 1; with a maximum of 4, the value is 5.
            string strTrailSeqNo = null;
            try
            {
                o_strSQLAudit = "";
                // The strTrailSeqNo is used to get the Sequence number which should be same for old(O) and new(N)
                strTrailSeqNo =
                    "(SELECT SEQ_ID = CASE "
                    + " WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) + 1 END " +
                    "FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccountsTrail   " +
                    DB_Com_Methods.WNLC() +
                    " WHERE Deal_No = '" + i_lngDealNo.ToString() + "' " +
                    "AND Entry_Key = '" + ToSqlText(i_strEntry_Key) + "')";

                // Check Operations
                switch (DB_Operation)
                {
                    // An INSERT audit copies the freshly inserted row as new state under a new
                    // sequence number.
                    case DB_Event_Const.DB_INSERT:
                        strOperation = "INSERT";
                        strOldNew = "N";
                        break;
                    // A DELETE audit copies the row about to be removed as old state under a new
                    // sequence number.
                    case DB_Event_Const.DB_DELETE:
                        strOperation = "DELETE";
                        strOldNew = "O";
                        break;
                    // A PREUPDATE audit takes a new sequence number. The POSTUPDATE that follows
                    // the UPDATE reuses it, which pairs the old and new copies of the row.
                    case DB_Event_Const.DB_PREUPDATE:
                        strOperation = "PREUPDATE";
                        strOldNew = "O";
                        break;
                    // The default subquery is replaced by one that reads MAX without adding 1. For
                    // example, if the PREUPDATE wrote sequence 5, the POSTUPDATE also writes 5, so
                    // the old and new rows of one update share a number.
                    case DB_Event_Const.DB_POSTUPDATE:
                        strOperation = "POSTUPDATE";
                        strOldNew = "N";
                        // as the data is updated in DealsAccounts before call this script
                        strTrailSeqNo =
                            "(SELECT SEQ_ID = CASE "
                            + " WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END " +
                            "FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccountsTrail  " +
                            DB_Com_Methods.WNLC() +
                            "WHERE Deal_No = '" + i_lngDealNo.ToString() + "' " +
                            "AND Entry_Key = '" + ToSqlText(i_strEntry_Key) + "')";


                        break;

                }
                // Creating SQL String
                o_strSQLAudit = "INSERT INTO "
                                + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccountsTrail   " +
                                DB_Com_Methods.WRLC();
                // The statement is an INSERT…SELECT, so it writes one trail row for each
                // DealsAccounts row that matches the deal and entry key. When no row matches, it
                // writes nothing and still succeeds.
                o_strSQLAudit = o_strSQLAudit + " ( ";
                o_strSQLAudit = o_strSQLAudit + "Deal_No, Data_Type, Action_No, Action_Code, ";
                o_strSQLAudit = o_strSQLAudit + "AC_Type, AC_No, FD_No, Entry_Ccy, Entry_Amount, ";
                o_strSQLAudit = o_strSQLAudit + "Updated_By, Updated_At, Checked_By, Checked_At, ";
                o_strSQLAudit = o_strSQLAudit + "EarMarked_By, Earmarked_At, Released_By, Released_At, ";
                o_strSQLAudit = o_strSQLAudit + "Remark1, Remark2, External_Key, Entry_Key, Misc1, Misc2, Misc3, ";
                o_strSQLAudit = o_strSQLAudit + "Operation, User_IP, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10, ";
                o_strSQLAudit = o_strSQLAudit + "Product_Type, External_AC_Type, AC_Tenor, Bank_Name, Swift_Code, Bank_City, ";
                o_strSQLAudit = o_strSQLAudit + "Old_New_Flag , Sequence_Id ";
                o_strSQLAudit = o_strSQLAudit + ") ";
                // The DealsAccounts columns are copied from the row as it stands when the
                // statement runs. This is why callers run it before a delete or update for old
                // state, and after an insert or update for new state.
                o_strSQLAudit = o_strSQLAudit + "SELECT ";
                o_strSQLAudit = o_strSQLAudit + "DA.Deal_No, DA.Data_Type, DA.Action_No, DA.Action_Code, ";
                o_strSQLAudit = o_strSQLAudit + "DA.AC_Type, DA.AC_No, DA.FD_No, DA.Entry_Ccy, DA.Entry_Amount, ";
                o_strSQLAudit = o_strSQLAudit +
                                "DA.Updated_By, DA.Updated_At, DA.Checked_By, DA.Checked_At, DA.EarMarked_By, " +
                                "DA.Earmarked_At, DA.Released_By, DA.Released_At, ";
                o_strSQLAudit = o_strSQLAudit + "DA.Remark1, DA.Remark2, DA.External_Key, DA.Entry_Key, DA.Misc1, DA.Misc2, DA.Misc3, ";
                // 'Inserting Operation with strOperation . This string value is passed based upon the Flag that is come to this Function 
                o_strSQLAudit = o_strSQLAudit + "'" + strOperation + "', '" + ToSqlText(strMachineIP) + "', '', ";
                // Misc4 to Misc10 are always written as empty strings; the empty literal before
                // this line fills Misc4.
                o_strSQLAudit = o_strSQLAudit + "'', '', '', '', '', '', ";
                o_strSQLAudit = o_strSQLAudit + "DA.Product_Type, DA.External_AC_Type, DA.AC_Tenor, DA.Bank_Name, DA.Swift_Code, DA.Bank_City, ";
                // The sequence subquery is placed inline as the value of the Sequence_Id column.
                o_strSQLAudit = o_strSQLAudit + "'" + strOldNew + "', " + strTrailSeqNo + " ";
                o_strSQLAudit = o_strSQLAudit +
                                "FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA  " +
                                DB_Com_Methods.WNLC();
                // Deal_No is compared here as a number, while the sequence subquery compares it as
                // a quoted string.
                o_strSQLAudit = o_strSQLAudit +
                                "WHERE DA.Deal_No = " + i_lngDealNo.ToString() + " " +
                                "AND DA.Entry_Key = '" + ToSqlText(i_strEntry_Key) + "' ";

                // The method has no path that returns false, so callers that test its result
                // always execute the statement it builds.
                return true;
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }    // Get_Audit_Trail_SQL (End)
        #endregion
        // OPT 5043 CR/- 13.10.2013 (End)

        // Escapes single quotes of a value placed inside a quoted SQL literal
        private static string ToSqlText(object value)
        {
            // Converts the value to its string form and doubles every single quote, so "O'Neil"
            // becomes "O''Neil" inside a quoted SQL literal. A null value returns null, which
            // becomes an empty string when concatenated into the statement.
            return value == null ? null : Convert.ToString(value).Replace("'", "''");
        }

        #endregion
    }
}
