/*
 * Saves a deal's support-instruction accounts inside one database transaction and reports the
 * outcome as a Database_Transaction_Response. DB_Save_DealsAccounts first removes the rows named
 * in the delete array. Then, depending on the AttachAccountSavingMethod setting, it either writes
 * one DealsSI record (SIMPLE) or inserts and updates DealsAccounts rows one element at a time
 * (ADVANCED), stamping processing dates, debit remarks and overdraft PCI relinks as it goes. Later
 * steps copy the saved accounts and related flags into Deals, DealsMisc, Deals_Info,
 * PROCESSING_STATUS and DealsFX, each gated by a YES/Y switch on the configuration structure, and
 * finally link or delink the deal's overdraft account. A failed statement or helper result rolls
 * the transaction back and returns at once; the commit is the last step. EscapeSqlValue doubles
 * single quotes in most values spliced into the SQL text.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.Services.AttachAccounts.DataContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    public partial class DB_AttachAccounts
    {
        #region "DB_Save_DealsAccounts"

        /// <summary>
        /// This procedure is used to save Support Instruction details for OD, Link, Delink and Transaction
        /// </summary>
        /// <param name="g_udt_SI_Conf">Configuration table is Loaded to a structure</param>
        /// <param name="lngDealNo">Deal number</param>
        /// <param name="i_udt_SI_Save_Capture">Array of Support Instruction Details, to be saved in DealsAccounts</param>
        /// <param name="i_udt_SI_Delete_Capture">Array of Support Instruction Details, to be deleted from DealsAccounts</param>
        /// <param name="i_udt_SI_OD_Details">Support Instruction OD Details</param>
        /// <param name="blnUpdateODFlag">True - if OD status need to be updated on OD account table, False - no</param>
        /// <param name="strODFlag">"Y" - if OD status is attached, "N" - if OD status is not attached</param>
        /// <param name="lngDealsMainDealerBookID">Main dealer booking Deal_No</param>
        /// <param name="i_blnUpdateConfoReason">True - if Confo Status need to be updated on Deal Remarks table, False - no</param>
        /// <param name="i_strConfoReason">Confirmation status - "Confirmed" or "Pending Confirmation"</param>
        /// <param name="strMatAltACPreallocated_YN">Indicates Maturity Account is Preallocated In FND</param>
        /// <param name="blnManualRolloverLink">For Manual Rollver Link In ATTACC assigning true value</param>
        /// <param name="lngParentDealNo1">Parent Deal_No1 In case of Manual Rollover Link</param>
        /// <param name="lngParentDealNo2">Parent Deal_No2 In case of Manual Rollover Link</param>
        /// <param name="strSourceOfFund">Source of fund from Attacc's saving</param>
        /// <param name="I_strCustomerType">Customer type</param>
        /// <param name="I_strDocID">Customer document ID</param>
        /// <param name="I_strDocType">Customer document Type</param>
        /// <param name="I_strCountry">Customer Document Country</param>
        /// <param name="I_User">User</param>
        /// <param name="I_AccBranchCode">Account Branch code</param>
        /// <param name="I_strPledgeIndicator">Pledge Indicator</param>
        /// <param name="I_strCDLFstring">CDLF Indicator</param>
        /// <param name="g_EnableMultiEntity">EnableMultiEntity</param>
        /// <returns>Database_Transaction_Response ENUM</returns>
        public Database_Transaction_Response DB_Save_DealsAccounts(SI_Config_Settings_Struct g_udt_SI_Conf, string lngDealNo, SI_Capture[] i_udt_SI_Save_Capture, SI_Capture[] i_udt_SI_Delete_Capture, SI_OD_Details i_udt_SI_OD_Details, bool blnUpdateODFlag, string strODFlag, long lngDealsMainDealerBookID, bool i_blnUpdateConfoReason, string i_strConfoReason, string strMatAltACPreallocated_YN, bool blnManualRolloverLink, long lngParentDealNo1, long lngParentDealNo2, string strSourceOfFund, string I_strCustomerType, string I_strDocID, string I_strDocType, string I_strCountry, string I_User, string I_AccBranchCode, string I_strPledgeIndicator, string I_strCDLFstring, string g_EnableMultiEntity, string s_strMachineIp)
        {
            // Declared outside the try so the catch block can still roll back through xconn when
            // an exception is thrown after the accessor is created; it stays null if the factory
            // call itself throws, and the catch checks for that.
            IFINIQDBAccess xconn = null;
            int intICtr;
            // Starts empty and is set to "N" only for an edited new-deposit debit element; the
            // preallocation section after the loop writes FD_No_Preallocated_YN only when this or
            // strMatAltACPreallocated_YN is non-empty.
            string strDebitPreallocatedYN;
            // sbSQL is reused by most steps, and the steps that must start from clean text replace
            // it with a new StringBuilder first; sbSQLArchive is always replaced by the result of
            // Get_Audit_Trail_SQL before use.
            StringBuilder sbSQL, sbSQLArchive;
            // udtOCM carries the link and verify details for a PCI collateral entry; udtOCMDelink
            // is used only for the delink that precedes relinking an FD debit account inside the
            // loop.
            Overdraft_Collateral_Master udtOCM, udtOCMDelink;
            try
            {
                // Holds each helper's result in the overdraft steps and is the value returned on
                // every exit from the try block.
                Database_Transaction_Response enum_AttachAccounts;
                intICtr = 0;
                strDebitPreallocatedYN = "";
                sbSQL = new StringBuilder();
                sbSQLArchive = new StringBuilder();
                // All statements below run through this one accessor on the DCD database, so they
                // share the transaction opened on the next line.
                xconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Opened before any write; every failure path below calls
                // RollBackTransaction(true) and returns, so the commit at the end of the try block
                // is reached only after every enabled step has succeeded.
                xconn.BeginTransaction(OnErrorAction.DoNothing);

                #region "Delete Existing DealsAccounts"
                // Each entry of the delete array removes the DealsAccounts row matched by its
                // Deal_No and DB_Entry_Key, the key as stored rather than the possibly edited
                // Entry_Key; an empty array skips the loop. Config switches in this method count
                // as on when the trimmed, upper-cased value is "YES" or "Y", so "yes " and "y"
                // both enable a step.
                for (intICtr = 0; intICtr < i_udt_SI_Delete_Capture.Length; intICtr++)
                {
                    //Insert into audit trail (if required) before delete
                    //Config table Parameter:- (EnableAttachAccountTrail)
                    if (g_udt_SI_Conf.EnableAttachAccountTrail.ToUpper().Trim() == "YES" || g_udt_SI_Conf.EnableAttachAccountTrail.ToUpper().Trim() == "Y")
                    {
                        // The trail statement is built from the same Deal_No and DB_Entry_Key and
                        // executed before the DELETE, while the row still exists in DealsAccounts.
                        sbSQLArchive = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_DELETE, i_udt_SI_Delete_Capture[intICtr].Deal_No, i_udt_SI_Delete_Capture[intICtr].DB_Entry_Key, s_strMachineIp);
                        if (!xconn.ExecuteSQL(sbSQLArchive.ToString()))
                        {
                            xconn.RollBackTransaction(true);
                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                            return enum_AttachAccounts;
                        }
                    }
                    // Deal_No and the stored DB_Entry_Key together identify the row; both pass
                    // through EscapeSqlValue, so an embedded quote is doubled rather than closing
                    // the literal.
                    sbSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts  ");
                    sbSQL.AppendLine(" WHERE Deal_No = '" + EscapeSqlValue(i_udt_SI_Delete_Capture[intICtr].Deal_No) + "' ");
                    sbSQL.AppendLine(" AND Entry_Key = '" + EscapeSqlValue(i_udt_SI_Delete_Capture[intICtr].DB_Entry_Key) + "'");
                    //Config table Parameter:- (UseProductTypeInDealsAccounts)
                    if (g_udt_SI_Conf.UseProductTypeInDealsAccounts.ToUpper().Trim() == "YES" || g_udt_SI_Conf.UseProductTypeInDealsAccounts.ToUpper().Trim() == "Y")
                    {
                        // With UseProductTypeInDealsAccounts on, only rows whose Product_Type is
                        // NULL, empty or 'DCD' are deleted, so rows tagged with another product
                        // type under the same Deal_No and Entry_Key stay.
                        sbSQL.AppendLine(" AND (Product_Type is NULL OR Product_Type = '' OR Product_Type = 'DCD') ");
                    }
                    // A false result from ExecuteSQL aborts the whole save: the transaction is
                    // rolled back and dtrUnknownError is returned, so none of the earlier deletes
                    // or trail rows remain.
                    if (!xconn.ExecuteSQL(sbSQL.ToString()))
                    {
                        xconn.RollBackTransaction(true);
                        enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                        return enum_AttachAccounts;
                    }
                }
                #endregion

                #region "Save In DealsSI (If Saving Method = SIMPLE)"
                //Config table Parameter:- (AttachAccountSavingMethod)
                if (g_udt_SI_Conf.AttachAccountSavingMethod.ToUpper().Trim() == "SIMPLE" && i_udt_SI_Save_Capture.Length > 0)
                {
                    // SIMPLE mode writes a single DealsSI record keyed by the first element's
                    // Deal_No, so this block runs only when the save array has at least one
                    // element.
                    DataTable dtbEditChk = new DataTable();
                    sbSQL.AppendLine(" Select  Deal_No FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsSI with (nolock) ");
                    sbSQL.AppendLine(" WHERE Deal_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[0].Deal_No) + "' ");
                    // The existence check picks update or insert: any returned row means the deal
                    // already has a DealsSI record, while a null table or zero rows leads to the
                    // insert branch.
                    dtbEditChk = xconn.GetDataTable(sbSQL.ToString());
                    if (dtbEditChk != null && dtbEditChk.Rows.Count > 0)
                    {
                        StringBuilder sbEditSQL = new StringBuilder();
                        sbEditSQL = DB_Update_DealsSI_SQL(i_udt_SI_Save_Capture[0].Deal_No, i_udt_SI_Save_Capture);
                        // Unlike the DealsAccounts statements, the DealsSI text is executed with a
                        // parameter set from DealsSI_Parameters; both the SQL builder and the
                        // parameter builder receive the first element's Deal_No and the whole save
                        // array.
                        if (!xconn.ExecuteSQL(sbEditSQL.ToString(), DealsSI_Parameters(i_udt_SI_Save_Capture[0].Deal_No, i_udt_SI_Save_Capture)))
                        {
                            xconn.RollBackTransaction(true);
                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                            return enum_AttachAccounts;
                        }
                    }
                    else
                    {
                        StringBuilder sbInstSQL = new StringBuilder();
                        sbInstSQL = DB_Insert_Into_DealsSI_SQL(i_udt_SI_Save_Capture[0].Deal_No, i_udt_SI_Save_Capture);
                        if (!xconn.ExecuteSQL(sbInstSQL.ToString(), DealsSI_Parameters(i_udt_SI_Save_Capture[0].Deal_No, i_udt_SI_Save_Capture)))
                        {
                            xconn.RollBackTransaction(true);
                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                            return enum_AttachAccounts;
                        }
                    }
                }
                #endregion

                #region "Insert into DealsAccounts"
                // Runs for every element of the save array in both saving methods. Only the
                // ADVANCED block writes DealsAccounts rows here, while the processing dates, debit
                // remark, OD relink and branch code updates that follow apply in either mode; a
                // continue in the edited branch skips all of them for that element.
                for (intICtr = 0; intICtr < i_udt_SI_Save_Capture.Length; intICtr++)
                {
                    //Config table Parameter:- (AttachAccountSavingMethod)
                    if (g_udt_SI_Conf.AttachAccountSavingMethod.ToUpper().Trim() == "ADVANCED")
                    {

                        // An element takes the insert path when its Flag is SI_Inserted, or, when
                        // it is not SI_Edited, when it is SI_Present, FD preallocation is "YES",
                        // or preallocation is "Y" and its Action_Code is "NF". Example: SI_Present
                        // with preallocation off is inserted again; SI_Edited always goes to the
                        // update branch; another flag with preallocation "Y" and Action_Code "VE"
                        // matches neither branch.
                        if (i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Inserted.ToString()
                            || ((i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Present.ToString()
                            || g_udt_SI_Conf.Enable_Auto_PCI_FD_Account_Number_Preallocation.ToUpper().Trim() == "YES"
                            || (g_udt_SI_Conf.Enable_Auto_PCI_FD_Account_Number_Preallocation.ToUpper().Trim() == "Y"
                            && i_udt_SI_Save_Capture[intICtr].Action_Code == "NF"))
                            && i_udt_SI_Save_Capture[intICtr].Flag != SI_Flag_Const.SI_Edited.ToString()))

                        {
                            //Config table Parameter:- (Enable_Auto_PCI_FD_Account_Number_Preallocation)
                            if (g_udt_SI_Conf.Enable_Auto_PCI_FD_Account_Number_Preallocation.ToUpper().Trim() == "YES"
                            || g_udt_SI_Conf.Enable_Auto_PCI_FD_Account_Number_Preallocation == "Y")
                            {
                                //New Deposit Account
                                //Debit
                                if (i_udt_SI_Save_Capture[intICtr].Action_Code == "NF" && i_udt_SI_Save_Capture[intICtr].Data_Type == "D")
                                {
                                    // Filled by reference by the preallocation call; only
                                    // strToPreallocated_YN is read afterwards, and it is used as
                                    // the new account number.
                                    string strFromPreallocated_YN, strToPreallocated_YN, strErrorAccountType;

                                    strFromPreallocated_YN = "";
                                    strToPreallocated_YN = "";
                                    strErrorAccountType = "";

                                    // For a new-deposit debit (Action_Code "NF", Data_Type "D") an
                                    // account number is taken from preallocation using the
                                    // element's AC_Type, Remark2, entity and External_AC_Type, the
                                    // DCD product type and the main dealer booking number. Any
                                    // result other than the three cases below leaves AC_No as it
                                    // was and falls through to the insert.
                                    switch (DB_Get_New_Account_Number_From_Preallocation(g_udt_SI_Conf, i_udt_SI_Save_Capture[intICtr].AC_Type.ToString(),
                                        i_udt_SI_Save_Capture[intICtr].Remark2.ToString(),
                                        OD_Product_Type_DCD, lngDealsMainDealerBookID, Convert.ToInt32(i_udt_SI_Save_Capture[intICtr].Entity_ID), ref strToPreallocated_YN,
                                        ref strFromPreallocated_YN, ref strErrorAccountType, i_udt_SI_Save_Capture[intICtr].External_AC_Type.ToString(), g_EnableMultiEntity))
                                    {
                                        //Successful
                                        case Database_Transaction_Response.dtrSuccessful:
                                            // Assigning through the array element changes the
                                            // caller's array as well, so both the INSERT built
                                            // below and the caller see the preallocated number in
                                            // AC_No.
                                            i_udt_SI_Save_Capture[intICtr].AC_No = strToPreallocated_YN;
                                            //Config table Parameter:- (FDAccountApplicableForNewFDInstruction)
                                            if (g_udt_SI_Conf.FDAccountApplicableForNewFDInstruction.ToUpper().Trim() != "YES"
                                                && g_udt_SI_Conf.FDAccountApplicableForNewFDInstruction.ToUpper().Trim() != "Y")
                                            {
                                                // Unless FDAccountApplicableForNewFDInstruction is
                                                // on, FD_No mirrors the new AC_No; with it on, FD_No
                                                // keeps the value the element arrived with.
                                                i_udt_SI_Save_Capture[intICtr].FD_No = i_udt_SI_Save_Capture[intICtr].AC_No;
                                            }
                                            break;

                                        //Insufficient Balance - To be handled in calling function with Replacement Start Date
                                        case Database_Transaction_Response.dtrInsufficientBalance:
                                            // Returned as dtrInsufficientBalance rather than
                                            // mapped to dtrUnknownError, so the caller can tell
                                            // this result apart from the other failures.
                                            xconn.RollBackTransaction(true);
                                            enum_AttachAccounts = Database_Transaction_Response.dtrInsufficientBalance;
                                            return enum_AttachAccounts;
                                        //Unknown Error                                                
                                        case Database_Transaction_Response.dtrUnknownError:
                                            xconn.RollBackTransaction(true);
                                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                            return enum_AttachAccounts;
                                    }
                                }
                            }

                            // A fresh builder holds exactly one INSERT for this element; it is
                            // executed further down, only after any existing row with the same
                            // Deal_No and Entry_Key has been removed.
                            sbSQL = new StringBuilder();
                            sbSQL.AppendLine(" INSERT INTO DealsAccounts with(rowlock) ");
                            sbSQL.AppendLine(" (Deal_No, Data_Type, Action_No, Action_Code, ");
                            sbSQL.AppendLine(" AC_Type, AC_No, FD_No, Entry_Ccy, Entry_Amount, ");
                            sbSQL.AppendLine(" Updated_By, Updated_At, ");
                            sbSQL.AppendLine(" Remark1, Remark2, ");
                            sbSQL.AppendLine(" External_Key, Entry_Key, ");
                            sbSQL.AppendLine(" Misc1, Misc2, Misc3, ");
                            sbSQL.AppendLine(" Product_Type, External_AC_Type, AC_Tenor, Bank_Name, Swift_Code, Bank_City");
                            //Config table Parameter:- (ShowTINVerificationColumnForDebitAccount)
                            if (g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.Trim().ToUpper() == "YES"
                            || g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.Trim().ToUpper() == "Y")
                            {
                                // The five extra columns are listed only with
                                // ShowTINVerificationColumnForDebitAccount on; their values are
                                // appended under the same test below, so the column and value
                                // lists stay the same length.
                                sbSQL.AppendLine(",HostPin,HostResponse,PD_Prod_Type,CBS_Bank_ID,CBS_Branch_ID ");
                            }
                            sbSQL.AppendLine(")");
                            sbSQL.AppendLine(" VALUES ");
                            sbSQL.AppendLine(" ('" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Deal_No) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Data_Type) + "', ");
                            // Action_No and Entry_Amount are written through ToString inside
                            // quotes without EscapeSqlValue, leaving the server to convert the
                            // text to the column type.
                            sbSQL.AppendLine(" '" + i_udt_SI_Save_Capture[intICtr].Action_No.ToString() + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Action_Code) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].AC_Type) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].AC_No) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].FD_No) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Entry_Ccy) + "', ");
                            sbSQL.AppendLine(" '" + i_udt_SI_Save_Capture[intICtr].Entry_Amount.ToString() + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(I_User) + "', ");
                            // Updated_At is taken from the database server clock through
                            // getDate(), not from the application's clock.
                            sbSQL.AppendLine(" getDate(), ");
                            // Remark1 alone goes through Core_String.gFixSQLString instead of
                            // EscapeSqlValue; the update branch treats it the same way.
                            sbSQL.AppendLine(" '" + Core_String.gFixSQLString(i_udt_SI_Save_Capture[intICtr].Remark1) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Remark2) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].External_Key) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Entry_Key) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Misc1) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Misc2) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Misc3) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Product_Type) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].External_AC_Type) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].AC_Tenor) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Bank_Name) + "', ");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Swift_Code) + "',");
                            sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Bank_City) + "'");
                            //Config table Parameter:- (ShowTINVerificationColumnForDebitAccount)
                            if (g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.Trim().ToUpper() == "YES"
                            || g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.Trim().ToUpper() == "Y")
                            {
                                // Values for HostPin, HostResponse, PD_Prod_Type, CBS_Bank_ID and
                                // CBS_Branch_ID in that order, taken from Host_PIN, Host_Response,
                                // PD_Prod_Type, Bank_Id and Branch_Id.
                                sbSQL.AppendLine(" ,'" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Host_PIN) + "',");
                                sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Host_Response) + "',");
                                sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].PD_Prod_Type) + "',");
                                sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Bank_Id) + "',");
                                sbSQL.AppendLine(" '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Branch_Id) + "'");
                            }
                            sbSQL.AppendLine(")");

                            //Insert into audit trail (if required) after insert. First need to check record is already present with that key, then need to delete by insert into audit trail table
                            //Config table Parameter:- (EnableAttachAccountTrail)
                            DataTable dtbFindPresent = new DataTable();
                            // The lookup uses the element's new Entry_Key, so when a row with that
                            // key already exists it is replaced by the insert rather than
                            // duplicated; WITH (NOLOCK) reads without taking shared locks.
                            StringBuilder sbFindPresentSQL = new StringBuilder();
                            sbFindPresentSQL.AppendLine(" SELECT Deal_No FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts WITH (NOLOCK) ");
                            sbFindPresentSQL.AppendLine(" WHERE Deal_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Deal_No) + "'  ");
                            sbFindPresentSQL.AppendLine(" AND Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Entry_Key) + "' ");
                            dtbFindPresent = xconn.GetDataTable(sbFindPresentSQL.ToString());
                            if (dtbFindPresent != null && dtbFindPresent.Rows.Count > 0)
                            {
                                if (g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToUpper() == "YES"
                                   || g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToUpper() == "Y")
                                {
                                    // The trail for the replaced row is keyed by DB_Entry_Key
                                    // while the delete below uses Entry_Key; the trail is written
                                    // first so it precedes the removal within the transaction.
                                    sbSQLArchive = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_DELETE, i_udt_SI_Save_Capture[intICtr].Deal_No, i_udt_SI_Save_Capture[intICtr].DB_Entry_Key, s_strMachineIp);
                                    if (!xconn.ExecuteSQL(sbSQLArchive.ToString()))
                                    {
                                        xconn.RollBackTransaction(true);
                                        enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                        return enum_AttachAccounts;
                                    }
                                }
                                StringBuilder sbDelSQL = new StringBuilder();
                                sbDelSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts ");
                                sbDelSQL.AppendLine(" WHERE Deal_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Deal_No) + "' ");
                                sbDelSQL.AppendLine(" AND Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Entry_Key) + "'");
                                // The old row must be gone before the INSERT built above runs at
                                // the shared ExecuteSQL further down, which keeps one row per
                                // Deal_No and Entry_Key.
                                if (!xconn.ExecuteSQL(sbDelSQL.ToString()))
                                {
                                    xconn.RollBackTransaction(true);
                                    enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                    return enum_AttachAccounts;
                                }
                            }

                        }
                        else if (i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Edited.ToString())
                        {
                            // An edited element is skipped entirely when the discard flag for its
                            // kind of instruction is set: blnDebitSIDiscarded for "VE",
                            // blnFDSIDiscarded for "NF", and blnCreditSIDiscarded for both "MO"
                            // and "MA". These flags are members of the class, not parameters of
                            // this method.
                            if ((i_udt_SI_Save_Capture[intICtr].Action_Code == "VE" && blnDebitSIDiscarded)
                                || (i_udt_SI_Save_Capture[intICtr].Action_Code == "NF" && blnFDSIDiscarded)
                                || (i_udt_SI_Save_Capture[intICtr].Action_Code == "MO" && blnCreditSIDiscarded)
                                || (i_udt_SI_Save_Capture[intICtr].Action_Code == "MA" && blnCreditSIDiscarded))
                            {
                                // continue also bypasses the processing-date, debit remark, OD
                                // relink and branch code updates for this element.
                                continue;
                            }

                            if (i_udt_SI_Save_Capture[intICtr].Action_Code == "NF" && i_udt_SI_Save_Capture[intICtr].Data_Type == "D")
                            {
                                // Marks the FD number as not preallocated once an edited
                                // new-deposit debit is saved; the flag reaches Deals_Info in the
                                // preallocation section after the loop.
                                strDebitPreallocatedYN = "N";
                            }


                            // The UPDATE finds the row by the stored DB_Entry_Key and sets
                            // Entry_Key to the element's current Entry_Key, so an edit can move
                            // the row to a new key. Example: DB_Entry_Key "K1" with Entry_Key "K2"
                            // rewrites the row stored under K1 and leaves it under K2.
                            sbSQL = new StringBuilder();
                            sbSQL.AppendLine(" UPDATE DealsAccounts  with(rowlock)  SET ");
                            sbSQL.AppendLine(" AC_Type = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].AC_Type) + "', ");
                            sbSQL.AppendLine(" AC_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].AC_No) + "', ");
                            sbSQL.AppendLine(" FD_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].FD_No) + "', ");
                            sbSQL.AppendLine(" Entry_Ccy = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Entry_Ccy) + "', ");
                            sbSQL.AppendLine(" Entry_Amount = '" + i_udt_SI_Save_Capture[intICtr].Entry_Amount.ToString() + "', ");
                            sbSQL.AppendLine(" Updated_By = '" + EscapeSqlValue(I_User) + "', ");
                            sbSQL.AppendLine(" Updated_At = getDate(), ");
                            sbSQL.AppendLine(" Remark1 = '" + Core_String.gFixSQLString(i_udt_SI_Save_Capture[intICtr].Remark1) + "', ");
                            sbSQL.AppendLine(" Remark2 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Remark2) + "', ");
                            sbSQL.AppendLine(" External_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].External_Key) + "', ");
                            sbSQL.AppendLine(" Misc1 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Misc1) + "', ");
                            sbSQL.AppendLine(" Misc2 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Misc2) + "', ");
                            sbSQL.AppendLine(" Misc3 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Misc3) + "', ");
                            sbSQL.AppendLine(" Product_Type = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Product_Type) + "', ");
                            sbSQL.AppendLine(" External_AC_Type = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].External_AC_Type) + "', ");
                            sbSQL.AppendLine(" AC_Tenor = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].AC_Tenor) + "', ");
                            sbSQL.AppendLine(" Bank_Name = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Bank_Name) + "', ");
                            sbSQL.AppendLine(" Swift_Code = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Swift_Code) + "', ");
                            sbSQL.AppendLine(" Bank_City = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Bank_City) + "', ");
                            sbSQL.AppendLine(" Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Entry_Key) + "', ");
                            sbSQL.AppendLine(" Action_No = '" + i_udt_SI_Save_Capture[intICtr].Action_No.ToString() + "'");
                            //Config table Parameter:- (ShowTINVerificationColumnForDebitAccount)
                            if (g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.Trim().ToUpper() == "YES"
                            || g_udt_SI_Conf.ShowTINVerificationColumnForDebitAccount.Trim().ToUpper() == "Y")
                            {
                                // The optional TIN columns are updated under the same switch as in
                                // the INSERT, so both branches write the same column set.
                                sbSQL.AppendLine(" ,HostPin = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Host_PIN) + "',");
                                sbSQL.AppendLine(" HostResponse = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Host_Response) + "',");
                                sbSQL.AppendLine(" PD_Prod_Type = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].PD_Prod_Type) + "',");
                                sbSQL.AppendLine(" CBS_Bank_ID = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Bank_Id) + "',");
                                sbSQL.AppendLine(" CBS_Branch_ID = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Branch_Id) + "'");
                            }
                            sbSQL.AppendLine(" WHERE Deal_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Deal_No) + "' ");
                            sbSQL.AppendLine(" AND Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].DB_Entry_Key) + "'");

                        }

                        //Insert/Modify audit trail (if required) after insert
                        if ((g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToUpper() == "YES"
                               || g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToUpper() == "Y") && i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Edited.ToString())
                        {
                            //preupdate
                            sbSQLArchive = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_PREUPDATE, i_udt_SI_Save_Capture[intICtr].Deal_No, i_udt_SI_Save_Capture[intICtr].DB_Entry_Key, s_strMachineIp);
                            // For edits the PREUPDATE trail runs before the UPDATE and is keyed by
                            // DB_Entry_Key, capturing the row under its old key; the POSTUPDATE
                            // trail below uses the new Entry_Key.
                            if (!xconn.ExecuteSQL(sbSQLArchive.ToString()))
                            {
                                xconn.RollBackTransaction(true);
                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                return enum_AttachAccounts;
                            }
                        }
                        // Runs the INSERT or UPDATE built above; on success sbSQL is replaced with
                        // an empty builder so later steps in this iteration start from clean text.
                        if (xconn.ExecuteSQL(sbSQL.ToString()))
                        {
                            sbSQL = new StringBuilder();
                        }
                        else
                        {
                            xconn.RollBackTransaction(true);
                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                            return enum_AttachAccounts;
                        }

                        if ((g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToUpper() == "YES"
                               || g_udt_SI_Conf.EnableAttachAccountTrail.Trim().ToUpper() == "Y"))
                        {
                            // Inserted elements get an INSERT trail; every other element that
                            // reached this point, including SI_Present rows that were inserted
                            // again, gets POSTUPDATE. Both use the new Entry_Key because the row
                            // now lives under it.
                            if (i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Inserted.ToString())
                            {
                                sbSQLArchive = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_INSERT, i_udt_SI_Save_Capture[intICtr].Deal_No, i_udt_SI_Save_Capture[intICtr].Entry_Key, s_strMachineIp);
                            }
                            else
                            {
                                sbSQLArchive = Get_Audit_Trail_SQL(g_udt_SI_Conf, DB_Event_Const.DB_POSTUPDATE, i_udt_SI_Save_Capture[intICtr].Deal_No, i_udt_SI_Save_Capture[intICtr].Entry_Key, s_strMachineIp);
                            }
                            // The archive text runs only when it is non-null and non-empty, so an
                            // empty string from Get_Audit_Trail_SQL is skipped rather than treated
                            // as a failure.
                            if (sbSQLArchive != null && sbSQLArchive.ToString() != "" && !xconn.ExecuteSQL(sbSQLArchive.ToString()))
                            {
                                xconn.RollBackTransaction(true);
                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                return enum_AttachAccounts;
                            }
                        }

                    }
                    // A new Processing_Status_Dates instance for each element; at most one of the
                    // action blocks below runs for an element because VE, NF and MO/MA are
                    // distinct codes, so flags set for one element never carry into another.
                    Processing_Status_Dates udtProcDates = new Processing_Status_Dates();
                    // Only inserted or edited elements with Action_No 1 touch PROCESSING_STATUS;
                    // SI_Present and other flags do not, even when they were written again above.
                    if (i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Inserted.ToString()
                        || i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Edited.ToString())
                    {
                        //Debit, New deposit and termination flags update with attached date
                        if (i_udt_SI_Save_Capture[intICtr].Action_Code == "VE" && i_udt_SI_Save_Capture[intICtr].Action_No == 1)
                        {
                            // For the debit instruction only the FO attached date is requested,
                            // with BOSIAttached_At false. The call passes "D" and the user, and
                            // any result other than PS_Successful rolls the transaction back.
                            udtProcDates.FOSIAttached_At = true;
                            udtProcDates.BOSIAttached_At = false;
                            if (DB_Update_Processing_Status(i_udt_SI_Save_Capture[intICtr].Deal_No, udtProcDates, "D", I_User) != ProcessStatus.PS_Successful)
                            {
                                xconn.RollBackTransaction(true);
                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                return enum_AttachAccounts;
                            }
                        }

                        if (i_udt_SI_Save_Capture[intICtr].Action_Code == "NF" && i_udt_SI_Save_Capture[intICtr].Action_No == 1)
                        {
                            // A new-deposit instruction requests the BO attached date instead,
                            // with FO explicitly off.
                            udtProcDates.FOSIAttached_At = false;
                            udtProcDates.BOSIAttached_At = true;
                            if (DB_Update_Processing_Status(i_udt_SI_Save_Capture[intICtr].Deal_No, udtProcDates, "D", I_User) != ProcessStatus.PS_Successful)
                            {
                                xconn.RollBackTransaction(true);
                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                return enum_AttachAccounts;
                            }
                        }

                        if (i_udt_SI_Save_Capture[intICtr].Action_Code == "MO" || i_udt_SI_Save_Capture[intICtr].Action_Code == "MA")
                        {
                            if (i_udt_SI_Save_Capture[intICtr].Action_No == 1)
                            {
                                // Credit instructions, "MO" or "MA", set only CRSIAttached_At; the
                                // FO and BO flags keep whatever the new instance holds.
                                udtProcDates.CRSIAttached_At = true;
                                if (DB_Update_Processing_Status(i_udt_SI_Save_Capture[intICtr].Deal_No, udtProcDates, "D", I_User) != ProcessStatus.PS_Successful)
                                {
                                    xconn.RollBackTransaction(true);
                                    enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                    return enum_AttachAccounts;
                                }
                            }
                        }
                    }

                    //Update dealer capture debit remark (if required)
                    //Config table Parameter:- (CaptureDebitRemarkInATTACC)
                    if (g_udt_SI_Conf.CaptureDebitRemarkInATTACC.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.CaptureDebitRemarkInATTACC.Trim().ToUpper() == "Y")
                    {
                        if (i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Inserted.ToString()
                           || i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Edited.ToString())
                        {
                            // With CaptureDebitRemarkInATTACC on, the first debit instruction's
                            // trimmed Remark1 becomes Deals_Info.Debit_Remark for the deal given
                            // by lngDealNo, not by the element's own Deal_No.
                            if (i_udt_SI_Save_Capture[intICtr].Action_Code == "VE" && i_udt_SI_Save_Capture[intICtr].Action_No == 1)
                            {
                                sbSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info with(rowlock)");
                                sbSQL.AppendLine(" SET Debit_Remark = '" + EscapeSqlValue(i_udt_SI_Save_Capture[intICtr].Remark1.Trim()) + "'");
                                sbSQL.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                                if (!xconn.ExecuteSQL(sbSQL.ToString()))
                                {
                                    xconn.RollBackTransaction(true);
                                    enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                    return enum_AttachAccounts;
                                }
                            }
                        }
                    }

                    //Update OD PCI link if any
                    //Config table Parameter:- (OverdraftFeatureEnabled)
                    if (g_udt_SI_Conf.OverdraftFeatureEnabled.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.OverdraftFeatureEnabled.Trim().ToUpper() == "Y")
                    {
                        if (i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Inserted.ToString()
                           || i_udt_SI_Save_Capture[intICtr].Flag == SI_Flag_Const.SI_Edited.ToString())
                        {
                            // With the overdraft feature on, an inserted or edited debit
                            // instruction whose AC_Type is "FD" is checked against OD collateral
                            // links through DB_Check_Collateral_For_ODPCI_Link, using the FD
                            // account number and the element's Customer_ID.
                            if (i_udt_SI_Save_Capture[intICtr].Action_Code == "VE" && i_udt_SI_Save_Capture[intICtr].AC_Type.Trim().ToUpper() == "FD")
                            {
                                DataTable dtbPCILink = DB_Check_Collateral_For_ODPCI_Link(i_udt_SI_Save_Capture[intICtr].AC_No, "FD", 0, i_udt_SI_Save_Capture[intICtr].Customer_ID);
                                // When a link row comes back, the existing link is delinked and
                                // the deal is then linked as PCI collateral to the OD account and
                                // link number found in the first returned row, with that row's
                                // reference as an FD parent.
                                if (dtbPCILink != null && dtbPCILink.Rows.Count > 0)
                                {
                                    // Only the released-by and verified-by users are set on the
                                    // delink record before DB_Delink_OD_Account is called.
                                    udtOCMDelink = new Overdraft_Collateral_Master();
                                    udtOCMDelink.strOCM_Released_By = I_User;
                                    udtOCMDelink.strOCM_Link_Verified_By = I_User;
                                    udtOCMDelink.strOCM_Delink_Verified_By = I_User;
                                    //Delink
                                    enum_AttachAccounts = DB_Delink_OD_Account(udtOCMDelink, OD_AC_OPERATION_DELINK, I_User);
                                    // In a C# switch the default section takes every value not
                                    // named by another case, wherever it is written, so
                                    // dtrUnknownError and dtrLimitExceeded roll back while any
                                    // other result, success included, goes on to the relink.
                                    switch (enum_AttachAccounts)
                                    {
                                        default:
                                            // Relink record: collateral type "PCI" with the deal
                                            // number as reference, the element's entity, trade and
                                            // maturity dates, the DCD product type and source
                                            // "SI".
                                            udtOCM = new Overdraft_Collateral_Master();
                                            udtOCM.strOCM_Collateral_Type = "PCI";
                                            udtOCM.strOCM_Reference_No = lngDealNo;
                                            udtOCM.lngOCM_Entity_ID = Convert.ToInt32(i_udt_SI_Save_Capture[intICtr].Entity_ID);
                                            // Convert.ToInt32 throws on a non-numeric OCM_Link_No;
                                            // the exception reaches the outer catch, which rolls
                                            // back and returns dtrUnknownError.
                                            udtOCM.lngOCM_Link_No = Convert.ToInt32(dtbPCILink.Rows[0]["OCM_Link_No"].ToString());
                                            udtOCM.strOCM_OD_Account_No = dtbPCILink.Rows[0]["OCM_OD_Account_NO"].ToString();
                                            udtOCM.strOCM_Parent_Ref_ID = dtbPCILink.Rows[0]["OCM_Reference_No"].ToString();
                                            udtOCM.strOCM_Parent_Ref_Type = "FD";
                                            udtOCM.strOCM_Start_Date = i_udt_SI_Save_Capture[intICtr].Trade_Date;
                                            udtOCM.strOCM_End_Date = i_udt_SI_Save_Capture[intICtr].Maturity_Date;
                                            udtOCM.strOCM_Product_Type = OD_Product_Type_DCD;
                                            udtOCM.strOCM_Action = OD_AC_OPERATION_LINK;
                                            udtOCM.strOCM_Source = "SI";
                                            udtOCM.strOCM_Created_By = I_User;
                                            // blnSkip_Link_No is set true here, with
                                            // lngOCM_Link_No copied from the existing link row;
                                            // the deal-level link near the end of the method sets
                                            // it false.
                                            udtOCM.blnSkip_Link_No = true;
                                            //Link
                                            enum_AttachAccounts = DB_Insert_OD_Collateral_Master(udtOCM, OD_AC_OPERATION_LINK, false, I_User, s_strMachineIp);
                                            switch (enum_AttachAccounts)
                                            {
                                                // Again every result except the two listed cases
                                                // proceeds; repayment, currency and deal reference
                                                // details are added to udtOCM only after the link
                                                // insert, for use by the optional verify.
                                                default:
                                                    udtOCM.strOCM_Depo_Ccy = i_udt_SI_Save_Capture[intICtr].Depo_Ccy;
                                                    udtOCM.strOCM_Repayment1 = i_udt_SI_Save_Capture[intICtr].Depo_Repayment.ToString();
                                                    udtOCM.strOCM_Alt_Ccy = i_udt_SI_Save_Capture[intICtr].Alt_Ccy;
                                                    udtOCM.strOCM_Repayment2 = i_udt_SI_Save_Capture[intICtr].Alt_Repayment.ToString();
                                                    udtOCM.strOCM_Deal_Ref_No = i_udt_SI_Save_Capture[intICtr].Deal_Reference_No;
                                                    udtOCM.strOCM_Link_Verified_By = I_User;

                                                    //Config table Parameter:- (Auto_Verify_In_OD_PCI)
                                                    if (g_udt_SI_Conf.Auto_Verify_In_OD_PCI.Trim().ToUpper() == "YES" || g_udt_SI_Conf.Auto_Verify_In_OD_PCI == "Y")
                                                    {
                                                        //Verify
                                                        enum_AttachAccounts = DB_Verify_Linked_Delinked_OD(g_udt_SI_Conf, udtOCM, OD_AC_OPERATION_VFLINKED, false, I_User, s_strMachineIp, "", "", g_EnableMultiEntity);
                                                        // Verification runs only with Auto_Verify_In_OD_PCI
                                                        // on (trimmed "YES", or exactly "Y"). Unknown error,
                                                        // insufficient balance and limit exceeded all roll
                                                        // back and are reported as dtrUnknownError; other
                                                        // results continue.
                                                        switch (enum_AttachAccounts)
                                                        {
                                                            case Database_Transaction_Response.dtrSuccessful:
                                                                break;
                                                            case Database_Transaction_Response.dtrUnknownError:
                                                            case Database_Transaction_Response.dtrInsufficientBalance:
                                                            case Database_Transaction_Response.dtrLimitExceeded:
                                                                xconn.RollBackTransaction(true);
                                                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                                                return enum_AttachAccounts;
                                                        }
                                                    }
                                                    break;
                                                case Database_Transaction_Response.dtrUnknownError:
                                                case Database_Transaction_Response.dtrLimitExceeded:
                                                    xconn.RollBackTransaction(true);
                                                    enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                                    return enum_AttachAccounts;
                                            }
                                            break;
                                        case Database_Transaction_Response.dtrUnknownError:
                                        case Database_Transaction_Response.dtrLimitExceeded:
                                            xconn.RollBackTransaction(true);
                                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                            return enum_AttachAccounts;
                                    }
                                }
                            }
                        }
                    }


                    // Reset so the branch code update starts from empty text. That update runs
                    // once per element of the save array with the same values, so an empty save
                    // array never writes DI_Account_Branch_Code.
                    sbSQL = new StringBuilder();

                    //Added Branch Code in Deals_Info
                    //Config table Parameter:- (ShowBranchCodeDropDownOnAttachAccount)
                    if (g_udt_SI_Conf.ShowBranchCodeDropDownOnAttachAccount.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.ShowBranchCodeDropDownOnAttachAccount.Trim().ToUpper() == "Y")
                    {
                        // DI_Account_Branch_Code is set from the trimmed I_AccBranchCode for deal
                        // lngDealNo, not from any element's own fields.
                        sbSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info with(rowlock)");
                        sbSQL.AppendLine(" SET DI_Account_Branch_Code = '" + EscapeSqlValue(I_AccBranchCode.Trim()) + "'");
                        sbSQL.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                        if (!xconn.ExecuteSQL(sbSQL.ToString()))
                        {
                            xconn.RollBackTransaction(true);
                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                            return enum_AttachAccounts;
                        }
                    }

                }
                #endregion

                #region "Update In DealsMisc [If Required]"
                //Update change in Manual Rollover Link (if required)
                //Config table Parameter:- (AllowManualRolloverLinkInATTACC, GenerateSourceofFundStringInATTACC)
                if (g_udt_SI_Conf.AllowManualRolloverLinkInATTACC.Trim().ToUpper() == "YES"
                   || g_udt_SI_Conf.AllowManualRolloverLinkInATTACC.Trim().ToUpper() == "Y")
                {
                    // With AllowManualRolloverLinkInATTACC on, DealsMisc gets the parent deal
                    // numbers and link flag for lngDealNo once, after the loop.
                    sbSQL = new StringBuilder();
                    sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc with(Rowlock) SET ");

                    StringBuilder sbSQL_TempMisc = new StringBuilder();
                    StringBuilder sbSQLTempSOF = new StringBuilder();
                    // Zero means no parent and is written as SQL NULL. Example: parents 0 and 123
                    // give Parent_Deal_No1 = NULL, Parent_Deal_No2 = 123 and
                    // Manual_Rollover_Link_YN = 'Y'; both zero give NULL in all three columns.
                    // blnManualRolloverLink is not read.
                    string str_pDeal_No1 = lngParentDealNo1 == 0 ? "NULL" : lngParentDealNo1.ToString();
                    string str_pDeal_No2 = lngParentDealNo2 == 0 ? "NULL" : lngParentDealNo2.ToString();
                    string str_Man_Rol_Link_YN = (lngParentDealNo1 == 0 && lngParentDealNo2 == 0) ? "NULL" : "'Y'";

                    sbSQL_TempMisc.AppendLine(" Parent_Deal_No1 = " + str_pDeal_No1 + ",");
                    sbSQL_TempMisc.AppendLine(" Parent_Deal_No2 = " + str_pDeal_No2 + ",");
                    sbSQL_TempMisc.AppendLine(" Manual_Rollover_Link_YN = " + str_Man_Rol_Link_YN);

                    //Config table Parameter:- (GenerateSourceofFundStringInATTACC)
                    if (g_udt_SI_Conf.GenerateSourceofFundStringInATTACC.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.GenerateSourceofFundStringInATTACC.Trim().ToUpper() == "Y")
                    {
                        // Source_Of_Fund is built in its own builder so it can join the SET list
                        // with a comma only when GenerateSourceofFundStringInATTACC is on.
                        sbSQLTempSOF.AppendLine(" Source_Of_Fund = '" + EscapeSqlValue(strSourceOfFund) + "' ");
                    }

                    sbSQL = sbSQL.AppendLine(sbSQL_TempMisc.ToString());
                    // An empty source-of-fund clause is appended as is; a non-empty one gets a
                    // leading comma, so the SET list reads "Manual_Rollover_Link_YN = ..."
                    // followed by ", Source_Of_Fund = '...'".
                    if (sbSQLTempSOF.ToString().Trim() == "")
                    {
                        sbSQL.AppendLine(sbSQLTempSOF.ToString());
                    }
                    else
                    {
                        sbSQL.AppendLine(", " + sbSQLTempSOF.ToString());
                    }

                    sbSQL.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                    if (!xconn.ExecuteSQL(sbSQL.ToString()))
                    {
                        xconn.RollBackTransaction(true);
                        enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                        return enum_AttachAccounts;
                    }
                }

                //Updates all support instructions in DCD..Deals (if needed for MIS purposes)
                //Config table Parameter:- (SaveAccountsInOldTable)
                if (g_udt_SI_Conf.SaveAccountsInOldTable.Trim().ToUpper() == "YES"
                   || g_udt_SI_Conf.SaveAccountsInOldTable.Trim().ToUpper() == "Y")
                {
                    // With SaveAccountsInOldTable on, the PI_Account and PI_Type columns of Deals
                    // are refreshed from the DealsAccounts rows just saved, read back inside the
                    // same transaction. Each alias joins one Action_No 1, Data_Type 'D' row: DA1
                    // "VE", DA2 "NF", DA3 "MO", DA4 "MA"; a missing row gives NULL through the
                    // left outer join.
                    sbSQL = new StringBuilder();
                    sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals SET PI_Account1 = DA1.AC_NO, ");
                    sbSQL.AppendLine(" PI_Account2 = DA2.AC_NO,");
                    sbSQL.AppendLine(" PI_Account3 = DA3.AC_NO,");
                    sbSQL.AppendLine(" PI_Account4 = DA4.AC_No ,");
                    //Config table Parameter:- (SaveMaturityInterestSI)
                    if (g_udt_SI_Conf.SaveMaturityInterestSI.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.SaveMaturityInterestSI.Trim().ToUpper() == "Y")
                    {
                        // PI_Account5, PI_Type5 and the DA5 join on Action_Code "MI" are all added
                        // under SaveMaturityInterestSI, so the SET list and the joins always
                        // agree.
                        sbSQL.AppendLine(" PI_Account5 = DA5.AC_No, ");
                    }
                    //Config table Parameter:- (SaveTCDSIFromATTACC, SaveTWXSIFromATTACC, SaveDCFSIFromATTACC)
                    if (g_udt_SI_Conf.SaveTCDSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveTCDSIFromATTACC.Trim().ToUpper() == "Y"
                        || g_udt_SI_Conf.SaveTWXSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveTWXSIFromATTACC.Trim().ToUpper() == "Y"
                        || g_udt_SI_Conf.SaveDCFSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveDCFSIFromATTACC.Trim().ToUpper() == "Y")
                    {
                        // The sixth account depends on the last element of the save array: "MT",
                        // "MC" or "MX" decides which action code DA6 joins on. This index needs at
                        // least one save element; with none it throws, and the catch returns
                        // dtrUnknownError.
                        if (i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MT" || i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MC"
                            || i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MX")
                        {
                            sbSQL.AppendLine(" PI_Account6 = DA6.AC_No, ");
                        }
                    }
                    // Each optional column brings its own comma: PI_Account5 and 6 end with one,
                    // PI_Type5 and 6 start with one, and PI_Type4 closes the fixed part of the
                    // list.
                    sbSQL.AppendLine(" PI_Type1 = DA1.External_Ac_Type,");
                    sbSQL.AppendLine(" PI_Type2 = DA2.External_Ac_Type,");
                    sbSQL.AppendLine(" PI_Type3 = DA3.External_Ac_Type,");
                    sbSQL.AppendLine(" PI_Type4 = DA4.External_Ac_Type ");
                    //Config table Parameter:- (SaveMaturityInterestSI)
                    if (g_udt_SI_Conf.SaveMaturityInterestSI.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.SaveMaturityInterestSI.Trim().ToUpper() == "Y")
                    {
                        sbSQL.AppendLine(" ,PI_Type5 = DA5.External_Ac_Type ");
                    }
                    //Config table Parameter:- (SaveTCDSIFromATTACC, SaveTWXSIFromATTACC, SaveDCFSIFromATTACC)
                    if (g_udt_SI_Conf.SaveTCDSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveTCDSIFromATTACC.Trim().ToUpper() == "Y"
                        || g_udt_SI_Conf.SaveTWXSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveTWXSIFromATTACC.Trim().ToUpper() == "Y"
                        || g_udt_SI_Conf.SaveDCFSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveDCFSIFromATTACC.Trim().ToUpper() == "Y")
                    {
                        if (i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MT" || i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MC"
                            || i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MX")
                        {
                            sbSQL.AppendLine(" ,PI_Type6 = DA6.External_Ac_Type ");
                        }
                    }
                    // UPDATE ... FROM lets the SET expressions read the joined DealsAccounts
                    // aliases; OptionID is the Deals key matched to DealsAccounts.Deal_No.
                    sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Deals WITH (NOLOCK)");
                    sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA1 WITH (NOLOCK) on OptionID = DA1.Deal_No AND DA1.Action_Code = 'VE' AND DA1.Data_Type = 'D' AND DA1.Action_No = 1 ");
                    sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA2 WITH (NOLOCK) on OptionID = DA2.Deal_No AND DA2.Action_Code = 'NF' AND DA2.Data_Type = 'D' AND DA2.Action_No = 1 ");
                    sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA3 WITH (NOLOCK) on OptionID = DA3.Deal_No AND DA3.Action_Code = 'MO' AND DA3.Data_Type = 'D' AND DA3.Action_No = 1 ");
                    sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA4 WITH (NOLOCK) on OptionID = DA4.Deal_No AND DA4.Action_Code = 'MA' AND DA4.Data_Type = 'D' AND DA4.Action_No = 1 ");
                    //Config table Parameter:- (SaveMaturityInterestSI)
                    if (g_udt_SI_Conf.SaveMaturityInterestSI.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.SaveMaturityInterestSI.Trim().ToUpper() == "Y")
                    {
                        sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA5 WITH (NOLOCK) on OptionID = DA5.Deal_No AND DA5.Action_Code = 'MI' AND DA5.Data_Type = 'D' AND DA5.Action_No = 1 ");
                    }
                    //Config table Parameter:- (SaveTCDSIFromATTACC, SaveTWXSIFromATTACC, SaveDCFSIFromATTACC)
                    if (g_udt_SI_Conf.SaveTCDSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveTCDSIFromATTACC.Trim().ToUpper() == "Y"
                        || g_udt_SI_Conf.SaveTWXSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveTWXSIFromATTACC.Trim().ToUpper() == "Y"
                        || g_udt_SI_Conf.SaveDCFSIFromATTACC.Trim().ToUpper() == "YES" || g_udt_SI_Conf.SaveDCFSIFromATTACC.Trim().ToUpper() == "Y")
                    {
                        if (i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MT")
                        {
                            sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA6 WITH (NOLOCK) on OptionID = DA6.Deal_No AND DA6.Action_Code = 'MT' AND DA6.Data_Type = 'D' AND DA6.Action_No = 1 ");
                        }
                        if (i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MC")
                        {
                            sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA6 WITH (NOLOCK) on OptionID = DA6.Deal_No AND DA6.Action_Code = 'MC' AND DA6.Data_Type = 'D' AND DA6.Action_No = 1 ");
                        }
                        if (i_udt_SI_Save_Capture[i_udt_SI_Save_Capture.Length - 1].Action_Code == "MX")
                        {
                            sbSQL.AppendLine(" Left Outer Join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts DA6 WITH (NOLOCK) on OptionID = DA6.Deal_No AND DA6.Action_Code = 'MX' AND DA6.Data_Type = 'D' AND DA6.Action_No = 1 ");
                        }
                    }
                    // Limits the update to deal lngDealNo; the follow-on updates below run only
                    // when this statement succeeds, and otherwise the else branch rolls back.
                    sbSQL.AppendLine(" Where OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                    if (xconn.ExecuteSQL(sbSQL.ToString()))
                    {
                        sbSQL = new StringBuilder();

                        //Update Change In Doc IO/Doc Type Of Walkin Customer                        
                        //Config table Parameter:- (AllowToEditDocIDTypeOfWalkinCustomerFromATTACC)
                        if (g_udt_SI_Conf.AllowToEditDocIDTypeOfWalkinCustomerFromATTACC.Trim().ToUpper() == "YES" ||
                        g_udt_SI_Conf.AllowToEditDocIDTypeOfWalkinCustomerFromATTACC.Trim().ToUpper() == "Y")
                        {
                            //Update , Get Cust_Doc_Type Aftr Edit 
                            if (I_strCustomerType.ToUpper() == "WALK-IN" || I_strCustomerType.ToUpper() == "WALKIN")
                            {
                                // For walk-in customers (type "WALK-IN" or "WALKIN", any case) the
                                // document type, ID and country are stored as separate Cust_
                                // columns and also joined by hyphens in Contracted_Tel_Num, e.g.
                                // type "P", ID "123", country "AA" give "P-123-AA".
                                sbSQL = new StringBuilder();
                                sbSQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealsMisc With(ROWLOCK) SET  ");
                                sbSQL.AppendLine(" Contracted_Tel_Num = '" + EscapeSqlValue(I_strDocType) + "-" + EscapeSqlValue(I_strDocID) + "-" + EscapeSqlValue(I_strCountry) + "'");
                                sbSQL.AppendLine(" , Cust_Doc_Type = '" + EscapeSqlValue(I_strDocType) + "', Cust_Doc_Id = '" + EscapeSqlValue(I_strDocID) + "', Cust_Country = '" + EscapeSqlValue(I_strCountry) + "'");
                                sbSQL.AppendLine(" where OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                                if (!xconn.ExecuteSQL(sbSQL.ToString()))
                                {
                                    xconn.RollBackTransaction(true);
                                    enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                    return enum_AttachAccounts;
                                }
                            }
                        }

                        //Update the Change in Pledging Information                    
                        //Config table Parameter:- (DCDMOD_CapturePledgingInformation)
                        sbSQL = new StringBuilder();
                        // The current PLEDGE_INDICATOR is read before the update below overwrites
                        // it; in the other order the comparison could never detect a change.
                        if (g_udt_SI_Conf.DCDMOD_CapturePledgingInformation.Trim().ToUpper() == "YES" ||
                        g_udt_SI_Conf.DCDMOD_CapturePledgingInformation.Trim().ToUpper() == "Y")
                        {
                            //To Update PROCESSING_STATUS Table PLEDGE_INDICATOR_CHANGEDAT if PLEDGE_INDICATOR is Changed
                            StringBuilder sbPLEDGEINDChanged = new StringBuilder();
                            DataTable dtbSQLRetrur = new DataTable();
                            sbPLEDGEINDChanged.AppendLine(" SELECT PLEDGE_INDICATOR from " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info WITH (NOLOCK) ");
                            sbPLEDGEINDChanged.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                            dtbSQLRetrur = xconn.GetDataTable(sbPLEDGEINDChanged.ToString());

                            if (dtbSQLRetrur != null)
                            {
                                if (dtbSQLRetrur.Rows.Count > 0)
                                {
                                    // The stored value is trimmed but not upper-cased, while the
                                    // input is trimmed and upper-cased. Example: stored "N" and
                                    // input "y " compare "N" with "Y" and add a PROCESSING_STATUS
                                    // update that stamps Pledge_Indicator_ChangedAt.
                                    if (dtbSQLRetrur.Rows[0]["PLEDGE_INDICATOR"].ToString().Trim() != I_strPledgeIndicator.Trim().ToUpper())
                                    {
                                        sbSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..PROCESSING_STATUS with(rowlock)");
                                        sbSQL.AppendLine(" SET Pledge_Indicator_ChangedAt = getdate() ");
                                        sbSQL.AppendLine(" WHERE Deal_Num = '" + EscapeSqlValue(lngDealNo) + "';");
                                    }
                                }
                            }

                            //To Update PLEDGE_INDICATOR in Deal Information Page 
                            sbSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info with(rowlock)");
                            // The timestamp update, when added, and this Deals_Info update go to
                            // the server together in one ExecuteSQL call, the first ending with a
                            // semicolon; the indicator is stored exactly as given, without
                            // trimming or upper-casing.
                            sbSQL.AppendLine(" SET PLEDGE_INDICATOR = '" + EscapeSqlValue(I_strPledgeIndicator) + "'");
                            sbSQL.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                            if (!xconn.ExecuteSQL(sbSQL.ToString()))
                            {
                                xconn.RollBackTransaction(true);
                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                return enum_AttachAccounts;
                            }

                            //To Update PROCESSING_STATUS Table CDLF_INDICATOR_CHANGEDAT if CDLF_INDICATOR is Changed
                            sbSQL = new StringBuilder();
                            // The same read-then-compare as for the pledge indicator, here with
                            // the stored CDLF_INDICATOR upper-cased and the input trimmed and
                            // upper-cased; only CDLF_INDICATOR_ChangedAt is written in this step.
                            StringBuilder sbCDLFINDChanged = new StringBuilder();
                            DataTable dtbCDLFSQLRetrur = new DataTable();
                            sbCDLFINDChanged.AppendLine(" SELECT CDLF_INDICATOR from " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info WITH (NOLOCK) ");
                            sbCDLFINDChanged.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                            dtbCDLFSQLRetrur = xconn.GetDataTable(sbCDLFINDChanged.ToString());

                            if (dtbCDLFSQLRetrur != null)
                            {
                                if (dtbCDLFSQLRetrur.Rows.Count > 0)
                                {
                                    if (dtbCDLFSQLRetrur.Rows[0]["CDLF_INDICATOR"].ToString().ToUpper() != I_strCDLFstring.Trim().ToUpper())
                                    {
                                        sbSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..PROCESSING_STATUS with(rowlock)");
                                        sbSQL.AppendLine(" SET CDLF_INDICATOR_ChangedAt = getdate() ");
                                        sbSQL.AppendLine(" WHERE Deal_Num = '" + EscapeSqlValue(lngDealNo) + "';");
                                    }
                                }
                            }
                            // sbSQL stays empty when the indicator is unchanged or the deal has no
                            // Deals_Info row, and then nothing is executed.
                            if (sbSQL.Length > 0 && !xconn.ExecuteSQL(sbSQL.ToString()))
                            {
                                xconn.RollBackTransaction(true);
                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                return enum_AttachAccounts;
                            }
                        }


                        //Export all SI values to Debit, Credit1 and Credit 2 fields of DCDFX
                        //Config table Parameter:- (AutoGenOptionExportDetails)
                        if (g_udt_SI_Conf.AutoGenOptionExportDetails.Trim().ToUpper() == "YES"
                        || g_udt_SI_Conf.AutoGenOptionExportDetails.Trim().ToUpper() == "Y")
                        {
                            // Runs after the Deals update, so PI_Account1, 3 and 4 already hold
                            // the newly saved "VE", "MO" and "MA" accounts; they are copied to the
                            // DealsFX rows whose Misc_Long4 equals the deal's OptionId and whose
                            // Source_System is 'DCD'.
                            sbSQL = new StringBuilder();
                            sbSQL.AppendLine("UPDATE DF SET Debit_Acc1 = D.PI_Account1,");
                            sbSQL.AppendLine(" Credit_Account1 = D.PI_Account3,");
                            sbSQL.AppendLine(" Credit_Account2 = D.PI_Account4 ");
                            sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX DF WITH (ROWLOCK)," + PELRORIO_DBN.Instance().DCDDBName + "..Deals D (NOLOCK) ");
                            sbSQL.AppendLine(" Where DF.Misc_Long4 = D.OptionId AND DF.Source_System = 'DCD'");
                            sbSQL.AppendLine(" AND D.OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                            if (!xconn.ExecuteSQL(sbSQL.ToString()))
                            {
                                xconn.RollBackTransaction(true);
                                enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                return enum_AttachAccounts;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the Deals update fails; none of the follow-on DealsMisc,
                        // Deals_Info, PROCESSING_STATUS or DealsFX updates are attempted.
                        xconn.RollBackTransaction(true);
                        enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                        return enum_AttachAccounts;
                    }
                }
                #endregion

                #region "Update Confo Reason In Deals_Info (if required)"
                //Config table Parameter:- (AddConfoTypeDetailsFromATTACC)
                if (g_udt_SI_Conf.AddConfoTypeDetailsFromATTACC.Trim().ToUpper() == "YES"
                || g_udt_SI_Conf.AddConfoTypeDetailsFromATTACC.Trim().ToUpper() == "Y")
                {
                    // A false i_blnUpdateConfoReason or an empty reason leaves Misc11 as it is;
                    // otherwise the reason is stored trimmed and upper-cased, e.g. "Confirmed "
                    // becomes "CONFIRMED".
                    if (i_blnUpdateConfoReason && i_strConfoReason != "")
                    {
                        sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info with(rowlock)");
                        sbSQL.AppendLine(" SET Misc11 = '" + EscapeSqlValue(i_strConfoReason.Trim().ToUpper()) + "'");
                        sbSQL.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                        if (!xconn.ExecuteSQL(sbSQL.ToString()))
                        {
                            xconn.RollBackTransaction(true);
                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                            return enum_AttachAccounts;
                        }
                    }
                }
                #endregion

                #region "Update Account Number Preallocation Details In Deal_Info"                
                //Config table Parameter:- (Enable_Auto_PCI_FD_Account_Number_Preallocation, Enable_Auto_PCI_CA_Account_Number_Preallocation)
                if (g_udt_SI_Conf.Enable_Auto_PCI_FD_Account_Number_Preallocation.Trim().ToUpper() == "YES"
                || g_udt_SI_Conf.Enable_Auto_PCI_FD_Account_Number_Preallocation.Trim().ToUpper() == "Y"
                || g_udt_SI_Conf.Enable_Auto_PCI_CA_Account_Number_Preallocation.Trim().ToUpper() == "YES"
                || g_udt_SI_Conf.Enable_Auto_PCI_CA_Account_Number_Preallocation.Trim().ToUpper() == "Y")
                {
                    // Either preallocation switch, FD or CA, enables this step. Only non-empty
                    // flags are set, and the comma appears only when both are. Example: debit "N"
                    // and maturity "y" give FD_No_Preallocated_YN = 'N' ,
                    // Mat_Alt_AC_Preallocated_YN = 'Y'; debit "" and maturity "N" set only the
                    // second column.
                    if (strDebitPreallocatedYN.Trim() != "" || strMatAltACPreallocated_YN != "")
                    {
                        sbSQL = new StringBuilder();
                        sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals_Info with(rowlock) SET ");
                        if (strDebitPreallocatedYN.Trim() != "")
                        {
                            sbSQL.AppendLine(" FD_No_Preallocated_YN = '" + EscapeSqlValue(strDebitPreallocatedYN.Trim().ToUpper()) + "'");
                        }
                        if (strDebitPreallocatedYN.Trim() != "" && strMatAltACPreallocated_YN.Trim() != "")
                        {
                            sbSQL.AppendLine(" ,");
                        }
                        if (strMatAltACPreallocated_YN.Trim() != "")
                        {
                            sbSQL.AppendLine(" Mat_Alt_AC_Preallocated_YN = '" + EscapeSqlValue(strMatAltACPreallocated_YN.Trim().ToUpper()) + "'");
                        }
                        sbSQL.AppendLine(" WHERE OptionID = '" + EscapeSqlValue(lngDealNo) + "'");
                        if (!xconn.ExecuteSQL(sbSQL.ToString()))
                        {
                            xconn.RollBackTransaction(true);
                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                            return enum_AttachAccounts;
                        }
                    }
                }
                #endregion

                //Config table Parameter:- (OverdraftFeatureEnabled)
                if (g_udt_SI_Conf.OverdraftFeatureEnabled.Trim().ToUpper() == "YES"
                    || g_udt_SI_Conf.OverdraftFeatureEnabled.Trim().ToUpper() == "Y")
                {
                    // The deal-level OD action runs only when blnUpdateODFlag is true; strODFlag
                    // "Y" links the OD account from i_udt_SI_OD_Details, and any other value
                    // delinks the entry identified by OD_OCM_ID.
                    udtOCM = new Overdraft_Collateral_Master();
                    if (blnUpdateODFlag)
                    {
                        if (strODFlag == "Y")
                        {
                            //Link
                            udtOCM.strOCM_Collateral_Type = "PCI";
                            // The deal itself is the PCI collateral with no parent reference,
                            // dated by the OD details' trade and maturity dates and marked with
                            // source "ATTACC".
                            udtOCM.strOCM_OD_Account_No = i_udt_SI_OD_Details.OD_Account_Number;
                            udtOCM.strOCM_Reference_No = lngDealNo;
                            udtOCM.strOCM_Parent_Ref_ID = "";
                            udtOCM.strOCM_Parent_Ref_Type = "";
                            udtOCM.strOCM_Start_Date = i_udt_SI_OD_Details.Trade_Date;
                            udtOCM.strOCM_End_Date = i_udt_SI_OD_Details.Maturity_Date;
                            udtOCM.strOCM_Product_Type = OD_Product_Type_DCD;
                            udtOCM.strOCM_Action = OD_AC_OPERATION_LINK;
                            udtOCM.strOCM_Source = "ATTACC";
                            udtOCM.strOCM_Created_By = I_User;
                            udtOCM.lngOCM_Entity_ID = i_udt_SI_OD_Details.Deal_Entity_ID;
                            udtOCM.blnSkip_Link_No = false;
                            // This link insert receives empty user and machine IP arguments, while
                            // the creating user is carried on udtOCM.
                            enum_AttachAccounts = DB_Insert_OD_Collateral_Master(udtOCM, OD_AC_OPERATION_LINK, false, "", "");
                            switch (enum_AttachAccounts)
                            {
                                case Database_Transaction_Response.dtrSuccessful:
                                // dtrSuccessful and every unlisted result go on to verification;
                                // the three listed failures roll back and are reported as
                                // dtrUnknownError.
                                default:
                                    udtOCM.strOCM_Link_Verified_By = I_User;
                                    udtOCM.strOCM_Repayment1 = i_udt_SI_OD_Details.Deal_Repayment1.ToString();
                                    udtOCM.strOCM_Depo_Ccy = i_udt_SI_OD_Details.Depo_Ccy;
                                    udtOCM.strOCM_Deal_Ref_No = i_udt_SI_OD_Details.Deal_Reference_No;
                                    udtOCM.strOCM_Repayment2 = i_udt_SI_OD_Details.Deal_Repayment2.ToString();
                                    udtOCM.strOCM_Alt_Ccy = i_udt_SI_OD_Details.Alt_Ccy;
                                    //Verify
                                    enum_AttachAccounts = DB_Verify_Linked_Delinked_OD(g_udt_SI_Conf, udtOCM, OD_AC_OPERATION_VFLINKED, false, I_User, s_strMachineIp, "", "", g_EnableMultiEntity);
                                    switch (enum_AttachAccounts)
                                    {
                                        case Database_Transaction_Response.dtrSuccessful:
                                            break;
                                        case Database_Transaction_Response.dtrUnknownError:
                                        case Database_Transaction_Response.dtrInsufficientBalance:
                                        case Database_Transaction_Response.dtrLimitExceeded:
                                            xconn.RollBackTransaction(true);
                                            enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                            return enum_AttachAccounts;
                                    }
                                    break;
                                case Database_Transaction_Response.dtrUnknownError:
                                case Database_Transaction_Response.dtrInsufficientBalance:
                                case Database_Transaction_Response.dtrLimitExceeded:
                                    xconn.RollBackTransaction(true);
                                    enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                                    return enum_AttachAccounts;
                            }
                        }
                        else
                        {
                            //Delink
                            udtOCM.strOCM_Collateral_Type = "PCI";
                            udtOCM.strOCM_Reference_No = lngDealNo;
                            udtOCM.lngOCM_ID = i_udt_SI_OD_Details.OD_OCM_ID;
                            udtOCM.strOCM_Released_By = I_User;
                            udtOCM.strOCM_Link_Verified_By = I_User;
                            udtOCM.strOCM_Delink_Verified_By = I_User;
                            // After rollback, a failed delink and a failed verify below are both
                            // returned as dtrLimitExceeded, whichever of the three failure values
                            // the helper gave.
                            enum_AttachAccounts = DB_Delink_OD_Account(udtOCM, OD_AC_OPERATION_DELINK, I_User);
                            switch (enum_AttachAccounts)
                            {
                                case Database_Transaction_Response.dtrSuccessful:
                                    break;
                                case Database_Transaction_Response.dtrUnknownError:
                                case Database_Transaction_Response.dtrInsufficientBalance:
                                case Database_Transaction_Response.dtrLimitExceeded:
                                    xconn.RollBackTransaction(true);
                                    enum_AttachAccounts = Database_Transaction_Response.dtrLimitExceeded;
                                    return enum_AttachAccounts;
                            }
                            //Verify
                            enum_AttachAccounts = DB_Verify_Linked_Delinked_OD(g_udt_SI_Conf, udtOCM, OD_AC_OPERATION_VFDELINKED, false, I_User, s_strMachineIp, "", "", g_EnableMultiEntity);
                            // Verification uses OD_AC_OPERATION_VFDELINKED on the same udtOCM as
                            // the delink; results other than the three failure cases count as
                            // success.
                            switch (enum_AttachAccounts)
                            {
                                case Database_Transaction_Response.dtrSuccessful:
                                    break;
                                case Database_Transaction_Response.dtrUnknownError:
                                case Database_Transaction_Response.dtrInsufficientBalance:
                                case Database_Transaction_Response.dtrLimitExceeded:
                                    xconn.RollBackTransaction(true);
                                    enum_AttachAccounts = Database_Transaction_Response.dtrLimitExceeded;
                                    return enum_AttachAccounts;
                            }
                        }
                    }
                }

                // The only commit, reached after every enabled step has succeeded; dtrSuccessful
                // is also returned when both arrays were empty and no switch was on.
                xconn.CommitTransaction(OnErrorAction.DoNothing, true);
                enum_AttachAccounts = Database_Transaction_Response.dtrSuccessful;
                return enum_AttachAccounts;
            }
            catch (Exception Ex)
            {
                // Any exception, from the SQL helpers, Convert calls or array indexing, lands
                // here. The rollback is attempted only if the accessor exists, and an exception
                // from the rollback itself is swallowed so dtrUnknownError is still returned.
                try
                {
                    if (xconn != null)
                    {
                        xconn.RollBackTransaction(true);
                    }
                }
                catch (Exception)
                {
                }
                Database_Transaction_Response enum_AttachAccounts = Database_Transaction_Response.dtrUnknownError;
                return enum_AttachAccounts;
            }
            finally
            {

                // Clears the local reference on every exit path; no close or dispose call is made
                // on the accessor here.
                xconn = null;

            }
        }
        #endregion

        /// <summary>
        /// Turns a value into SQL literal text by doubling each single quote, e.g. it's becomes
        /// it''s; null becomes an empty string and other objects use their ToString. Callers still
        /// add the surrounding quotes themselves.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
}
