/*
 * Builds and runs SQL text for the overdraft collateral master table and its log table. It checks
 * whether a PCI deal or an FD has a collateral row, marks a row as delinked, and builds an audit
 * insert that copies the newest master row for a reference into the log. It also records link or
 * delink verification and pushes the resulting flag to the deal or FD table; a verified PCI link
 * additionally saves two standing-instruction entries whose external account types come from
 * per-entity lookup tables. Every method reassigns the shared objCon field, and most reassign the
 * shared strSQL field, so a method that calls another runs its later SQL on the accessor the
 * callee created.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using PelroRio.Services.AttachAccount.Class.DataContract;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    /// <summary>
    /// Class handles all database handling in sub class & it's methods
    /// </summary>
    public partial class DB_AttachAccount
    {
        #region "Check Collateral For ODPCI Link"

        /// <summary>
        /// Check whether collateral is linked or not for the link operation 
        /// </summary>
        /// <param name="strDealNo"></param>
        /// <param name="strCollateralType"></param>
        /// <param name="IO_dsDealData"></param>
        /// <param name="blnCloseCon"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public bool DB_Check_Collateral_For_ODPCI_Link(
        string strDealNo,
        string strCollateralType,
        ref DataTable IO_dsDealData,
        bool blnCloseCon = true,
        long lngCustomerID = 0,
        long lngEntityID = 0)
        {
            try
            {
                // A new accessor is taken on each call and stored in the shared objCon field,
                // which the methods below also overwrite.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The branch is chosen case-insensitively after trimming; any type other than PCI
                // or FD returns false at once, and IO_dsDealData keeps whatever the caller passed
                // in.
                switch (strCollateralType.Trim().ToUpper())
                {
                    case "PCI":

                        strSQL = new StringBuilder();
                        // TOP 1 with ORDER BY 1 DESC keeps a single row, the one with the highest
                        // first column (OptionID), even if several collateral rows match.
                        strSQL.AppendLine(@"SELECT Top 1 D.OptionID, OCM.OCM_ID, OCM.OCM_OD_Account_No, OCM.OCM_Link_NO,");
                        strSQL.AppendLine(@" OCM.OCM_Link_Verified_By, OCM.OCM_Link_Verified_At, OCM.OCM_Reference_No ");
                        strSQL.AppendLine(@" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..Deals D ").Append(DB_Com_Methods.WNLC()).Append(", ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..DealsMisc DM ").Append(DB_Com_Methods.WNLC()).Append(@" ,");
                        strSQL.AppendLine(@" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..Overdraft_Collateral_Master OCM ").Append(DB_Com_Methods.WNLC());
                        strSQL.AppendLine(@" WHERE D.OptionID = DM.OptionID");
                        // The deal's numeric OptionID is converted to NVARCHAR so it can be
                        // compared with the text reference number, and the deal's profit centre
                        // must equal the collateral row's entity.
                        strSQL.AppendLine(@" AND CONVERT(NVARCHAR, D.OptionID) = OCM.OCM_Reference_No");
                        strSQL.AppendLine(@" AND DM.Profit_Centre = OCM.OCM_Entity_ID");
                        // The type is inserted exactly as passed, not trimmed or uppercased, so a
                        // value such as " pci" enters this branch but only matches rows stored
                        // with that exact text.
                        strSQL.AppendLine(@" AND OCM.OCM_Collateral_Type = '" + strCollateralType + "'");
                        strSQL.AppendLine(@" AND OCM.OCM_Reference_No = '" + EscapeSqlLiteral(strDealNo) + "'");
                        // Only collateral rows whose delink has not been verified (null or empty
                        // flag) count as linked for a PCI deal.
                        strSQL.AppendLine(@" AND (OCM_Delink_Verified_YN IS NULL OR OCM_Delink_Verified_YN='')");
                        strSQL.AppendLine(@" ORDER BY 1 DESC");


                        break;

                    case "FD":

                        strSQL = new StringBuilder();
                        // Unlike the PCI query, this one has no TOP 1 and no delink filter, so
                        // every matching collateral row for an active FD is returned, together
                        // with its currency, amount and customer.
                        strSQL.AppendLine(@"SELECT FM.FD_Number, OCM.OCM_ID, OCM.OCM_OD_Account_No, OCM.OCM_Link_NO,");
                        strSQL.AppendLine(@" OCM.OCM_Link_Verified_By, OCM.OCM_Link_Verified_At, OCM.OCM_Reference_No, ");
                        strSQL.AppendLine(@" FM.FD_Ccy, FM.FD_Deposit_Amount, FM.FD_Customer_ID ");
                        strSQL.AppendLine(@" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..FD_Master FM ").Append(@", ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..Overdraft_Collateral_Master OCM ").Append(DB_Com_Methods.WNLC());
                        strSQL.AppendLine(@" WHERE FM.FD_Number = OCM.OCM_Reference_No");
                        strSQL.AppendLine(@" AND FM.FD_Entity_ID = OCM.OCM_Entity_ID");
                        strSQL.AppendLine(@" AND OCM.OCM_Collateral_Type = '" + strCollateralType + "'");
                        strSQL.AppendLine(@" AND FM.FD_Number = '" + EscapeSqlLiteral(strDealNo) + "'");
                        strSQL.AppendLine(@" AND FM.FD_ActiveYN_Flag = 'Y'");

                        // The extra entity filter is added only when a non-zero entity ID is
                        // given; with the default of 0, FDs of every entity that match are
                        // returned.
                        if (lngEntityID != 0)
                        {
                            strSQL.AppendLine(@" AND FD_Entity_ID = '" + lngEntityID + "'");
                        }

                        break;

                    default:

                        return false;
                }

                // The filled table replaces the caller's reference, and the result is true when at
                // least one row came back, false when none did.
                IO_dsDealData = objCon.GetDataTable(strSQL.ToString());
                if (IO_dsDealData.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception)
            {
                throw;
            }
        }

     

        #endregion
        #region "Delink OD Account"

        /// <summary>
        /// Delink od account
        /// </summary>
        /// <param name="P_OD_Collateral_Master"></param>
        /// <param name="I_OD_AC_OPERATION_DELINK"></param>
        /// <param name="g_AP_User"></param>
        /// <param name="blnCloseCon"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public bool DB_Delink_OD_Account(DC_Overdraft_Collateral_Master P_OD_Collateral_Master, string I_OD_AC_OPERATION_DELINK, string g_AP_User, bool blnCloseCon = true)
        {
            try
            {
                strSQL = new StringBuilder();
                bool blnRetValue;
                string strSQLAudit = "";
                blnRetValue = false;


                // The accessor stored here is replaced when Get_ODPCI_Audit_Trail_SQL runs below,
                // so both statements execute on that later accessor.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strSQL.AppendLine(@" Update ");
                // The update marks the row as delinked and stamps who released it and the database
                // server's current time.
                strSQL.AppendLine(@" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..Overdraft_Collateral_Master ").Append(DB_Com_Methods.WRLC());
                strSQL.AppendLine(@" SET");
                strSQL.AppendLine(@" OCM_Action = 'DELINK',");
                strSQL.AppendLine(@" OCM_Released_By = '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Released_By) + "',");
                strSQL.AppendLine(@" OCM_Released_At = getdate() ");
                strSQL.AppendLine(@" WHERE");
                // The update targets a single master row by its numeric ID, unlike the verify
                // method, which updates every row for a type and reference.
                strSQL.AppendLine(@" OCM_ID = " + P_OD_Collateral_Master.lngOCM_ID);

                // The audit SQL is only built here and run after the update, so the log row it
                // inserts copies the master row as it stands after the DELINK values are written.
                blnRetValue = Get_ODPCI_Audit_Trail_SQL(OD_AC_OPERATION_DELINK, P_OD_Collateral_Master.strOCM_Reference_No, ref strSQLAudit, g_AP_User);

                // True comes back only when the update succeeds, the audit SQL was built, and the
                // audit insert succeeds; if the update runs but a later step fails, the method
                // returns false with the update already executed.
                if (objCon.ExecuteSQL(strSQL.ToString()))
                {
                    if (blnRetValue)
                    {
                        if (objCon.ExecuteSQL(strSQLAudit))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion 

      

        #region "Get_ODPCI_Audit_Trail"

        /// <summary>
        /// Get od audit trail
        /// </summary>
        /// <param name="i_strOperation"></param>
        /// <param name="I_strDealNo"></param>
        /// <param name="o_strSQLAudit"></param>
        /// <param name="g_AP_User"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public bool Get_ODPCI_Audit_Trail_SQL(string i_strOperation, string I_strDealNo, ref string o_strSQLAudit, string g_AP_User)
        {
            try
            {
                // Both values stay null for an operation not listed below, and concatenating null
                // into the SQL yields an empty literal '' for the IUD type and old/new flag.
                string strIUDType = null;
                string strOldAndNew = null;

                // *************** Input Data *********************
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // *************** Input Data *********************

                o_strSQLAudit = "";

                // The operation is matched after trimming and uppercasing, but the text stored in
                // OCL_Operation is the value as passed in.
                switch (i_strOperation.Trim().ToUpper())
                {
                    // A link is logged as an insert of the new image ("I", "N"); every other
                    // listed operation is logged as an update of the old image ("U", "O").
                    case OD_AC_OPERATION_LINK:
                        strIUDType = "I";
                        strOldAndNew = "N";
                        break;

                    case OD_AC_OPERATION_DELINK:
                        strIUDType = "U";
                        strOldAndNew = "O";
                        break;

                    case OD_AC_OPERATION_VFLINKED:
                        strIUDType = "U";
                        strOldAndNew = "O";
                        break;

                    case OD_AC_OPERATION_VFDELINKED:
                        strIUDType = "U";
                        strOldAndNew = "O";
                        break;

                    case "LIEN_EXPORT":
                        strIUDType = "U";
                        strOldAndNew = "O";
                        break;

                    case "MATURITY_EXPORT":
                        strIUDType = "U";
                        strOldAndNew = "O";
                        break;
                }
                // *************** Audit Trail *********************
                o_strSQLAudit = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + @"..Overdraft_Collateral_Log " + DB_Com_Methods.WRLC();
                // The insert's column list is written in the same order as the SELECT list below,
                // where each OCL_ column takes the matching OCM_ column, so both lists must change
                // together.
                o_strSQLAudit = o_strSQLAudit + " (AuditID,";
                o_strSQLAudit = o_strSQLAudit + " OCL_ID, OCL_Link_No, OCL_Collateral_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCL_OD_Account_No, OCL_Reference_No, OCL_Parent_Ref_Type, OCL_Parent_Ref_ID,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Action, OCL_Start_Date, OCL_End_Date, OCL_Product_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCL_External_Ac_Type, OCL_Remark1, OCL_Remark2, OCL_Entity_ID,";

                o_strSQLAudit = o_strSQLAudit + " OCL_Created_By, OCL_Created_At, OCL_Updated_By, OCL_Updated_At,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Deleted_By , OCL_Deleted_At, OCL_Released_By, OCL_Released_At,";

                o_strSQLAudit = o_strSQLAudit + " OCL_Link_Verified_YN, OCL_Link_Verified_By, OCL_Link_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Delink_Verified_YN, OCL_Delink_Verified_By, OCL_Delink_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Source,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Hogan_Lien_Exported_YN, OCL_Hogan_Lien_Exported_At, OCL_Hogan_Lien_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Hogan_Maturity_Exported_YN, OCL_Hogan_Maturity_Exported_At, OCL_Hogan_Maturity_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Misc1, OCL_Misc2, OCL_Misc3, OCL_Misc4, OCL_Misc5,";
                o_strSQLAudit = o_strSQLAudit + " OCL_IUDType, OCL_Operation, OCL_AuditActionBy, OCL_AuditActionAt,";
                o_strSQLAudit = o_strSQLAudit + " OCL_AuditMisc1, OCL_AuditMisc2, OCL_AuditMisc3, OCL_AuditMisc4, OCL_AuditMisc5,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Old_New_Flag, OCL_SequenceID, OCL_AuditIP)";
                o_strSQLAudit = o_strSQLAudit + " SELECT";
                // The audit ID is the table-wide maximum plus one, or 1 when the log is empty; for
                // example, a log whose highest AuditID is 41 gets 42.
                o_strSQLAudit = o_strSQLAudit + " (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().DCDDBName + @"..Overdraft_Collateral_Log " + DB_Com_Methods.WNLC() + ") AuditID,";
                o_strSQLAudit = o_strSQLAudit + " OCM_ID, OCM_Link_No, OCM_Collateral_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCM_OD_Account_No, OCM_Reference_No, OCM_Parent_Ref_Type, OCM_Parent_Ref_ID,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Action, OCM_Start_Date, OCM_End_Date, OCM_Product_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCM_External_Ac_Type, OCM_Remark1, OCM_Remark2, OCM_Entity_ID,";

                o_strSQLAudit = o_strSQLAudit + " OCM_Created_By, OCM_Created_At, OCM_Updated_By, OCM_Updated_At,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Deleted_By, OCM_Deleted_At, OCM_Released_By, OCM_Released_At,";

                o_strSQLAudit = o_strSQLAudit + " OCM_Link_Verified_YN, OCM_Link_Verified_By, OCM_Link_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Delink_Verified_YN, OCM_Delink_Verified_By, OCM_Delink_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Source,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Hogan_Lien_Exported_YN, OCM_Hogan_Lien_Exported_At, OCM_Hogan_Lien_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Hogan_Maturity_Exported_YN, OCM_Hogan_Maturity_Exported_At, OCM_Hogan_Maturity_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Misc1, OCM_Misc2, OCM_Misc3, OCM_Misc4, OCM_Misc5,";
                // The audit operation, the acting user and the server time are written as
                // constants beside the copied master columns, and the five audit misc columns are
                // filled with NULL.
                o_strSQLAudit = o_strSQLAudit + " '" + strIUDType + "' OCL_IUDType, '" + EscapeSqlLiteral(i_strOperation) + "' OCL_Operation, '" + EscapeSqlLiteral(g_AP_User) + "' OCL_AuditActionBy, GetDate(),";
                o_strSQLAudit = o_strSQLAudit + " NULL, NULL, NULL, NULL, NULL,";
                o_strSQLAudit = o_strSQLAudit + " '" + strOldAndNew + "' OCL_Old_New_Flag,";
                // The sequence number counts log rows per collateral ID: if the log already holds
                // sequences 1 and 2 for master row 9, the new row for row 9 gets 3, and the first
                // log row for an ID gets 1.
                o_strSQLAudit = o_strSQLAudit + " (SELECT SEQ_ID = CASE WHEN MAX(OCL_SequenceID) IS NULL THEN '1' ELSE MAX(OCL_SequenceID) + 1 END";
                o_strSQLAudit = o_strSQLAudit + " FROM " + PELRORIO_DBN.Instance().DCDDBName + @"..Overdraft_Collateral_Log " + DB_Com_Methods.WNLC();
                // The machine IP comes from the strMachineIP_ODAudit field, so it must be set
                // before this SQL is built.
                o_strSQLAudit = o_strSQLAudit + " WHERE OCL_ID = A.MAX_OCM_ID) OCL_SequenceID, '" + EscapeSqlLiteral(strMachineIP_ODAudit) + "' OCL_AuditIP";
                o_strSQLAudit = o_strSQLAudit + " FROM " + PELRORIO_DBN.Instance().DCDDBName + @"..Overdraft_Collateral_Master,";
                // Derived table A holds the highest OCM_ID for the reference number; with master
                // rows 5 and 9 for reference "1001", only row 9 is copied into the log.
                o_strSQLAudit = o_strSQLAudit + " (SELECT MAX(OCM_ID) MAX_OCM_ID";
                o_strSQLAudit = o_strSQLAudit + " FROM " + PELRORIO_DBN.Instance().DCDDBName + @"..Overdraft_Collateral_Master " + DB_Com_Methods.WNLC();
                o_strSQLAudit = o_strSQLAudit + " WHERE OCM_Reference_No = '" + EscapeSqlLiteral(I_strDealNo) + "') A";
                // If no master row has the reference number, MAX returns NULL, no row matches, and
                // the insert adds nothing; the method still returns true because it only builds
                // text and never executes it.
                o_strSQLAudit = o_strSQLAudit + " Where OCM_ID = A.MAX_OCM_ID";
                // *************** Audit Trail *********************

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region "Verify Linked Delinked OD Account"
        /// <summary>
        /// Verfiy linked and deliked od account
        /// </summary>
        /// <param name="P_OD_Collateral_Master"></param>
        /// <param name="I_OD_AC_OPERATION_VF_LINK_DELINK"></param>
        /// <param name="g_AP_User"></param>
        /// <param name="blnUseNewTransaction"></param>
        /// <param name="blnCloseCon"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public bool DB_Verify_Linked_Delinked_OD(DC_Overdraft_Collateral_Master P_OD_Collateral_Master, string I_OD_AC_OPERATION_VF_LINK_DELINK, string g_AP_User, string FDAccountTransactionMismatchAllowed, string strEntityID, string EnableAttachAccountTrail, string SaveAccountsInOldTable, bool blnUseNewTransaction = true, bool blnCloseCon = true)
        {
            string strSQLAudit;
            bool blnRetValue;
            string strOD_Flag = null;

            try
            {
                // The accessor stored here is used for both updates below, and Get_Their_AcCode
                // and DB_Save_SI_Instruction may run after it on the verified PCI link path.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strSQL = new StringBuilder();

                strOD_Flag = "";
                strSQLAudit = "";
                blnRetValue = false;

                strSQL.AppendLine(@" Update ");
                strSQL.AppendLine(@" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..Overdraft_Collateral_Master  ").Append(DB_Com_Methods.WRLC());
                strSQL.AppendLine(@" SET");

                // The operation decides which verification columns are set and which value, Y or
                // N, is later written to the deal or FD as its overdraft flag.
                switch (I_OD_AC_OPERATION_VF_LINK_DELINK.Trim().ToUpper())
                {
                    case OD_AC_OPERATION_VFLINKED:

                        // A verified link sets the overdraft flag to Y, and a verified delink
                        // (below) sets it to N.
                        strOD_Flag = "Y";
                        strSQL.AppendLine(@" OCM_Link_Verified_YN = 'Y',");
                        strSQL.AppendLine(@" OCM_Link_Verified_By = '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Link_Verified_By) + "',");
                        strSQL.AppendLine(@" OCM_Link_Verified_At = getdate()");

                        // The audit insert is built while this branch is chosen but runs only
                        // after the master update, so it logs the row with the new verification
                        // values.
                        blnRetValue = Get_ODPCI_Audit_Trail_SQL(OD_AC_OPERATION_VFLINKED, P_OD_Collateral_Master.strOCM_Reference_No, g_AP_User, ref strSQLAudit);
                        break;

                    case OD_AC_OPERATION_VFDELINKED:

                        strOD_Flag = "N";
                        strSQL.AppendLine(@" OCM_DeLink_Verified_YN = 'Y',");
                        strSQL.AppendLine(@" OCM_DeLink_Verified_By = '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Delink_Verified_By) + "',");
                        strSQL.AppendLine(@" OCM_DeLink_Verified_At = getdate()");

                        blnRetValue = Get_ODPCI_Audit_Trail_SQL(OD_AC_OPERATION_VFDELINKED, P_OD_Collateral_Master.strOCM_Reference_No, g_AP_User, ref strSQLAudit);
                        break;
                }

                // The WHERE clause matches on collateral type and reference number, not on OCM_ID,
                // so every master row for that collateral gets the verification stamp.
                strSQL.AppendLine(@" WHERE");
                strSQL.AppendLine(@" OCM_Collateral_Type = '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Collateral_Type) + "'");
                strSQL.AppendLine(@" AND OCM_Reference_No = '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Reference_No) + "'");

                // The master update must succeed before anything else runs; if it fails, the
                // method returns false and neither the audit nor the flag update is executed.
                if (objCon.ExecuteSQL(strSQL.ToString()))
                {
                    // An audit insert is run only when its SQL was built; if it fails, the method
                    // returns false and the master update stays in place.
                    if (blnRetValue && !objCon.ExecuteSQL(strSQLAudit))
                    {
                        return false;
                    }
                    else
                    {

                        strSQL = new StringBuilder();

                        // The second update goes to the table that owns the collateral: Deals_Info
                        // for a PCI deal, FD_Master for an FD.
                        switch (P_OD_Collateral_Master.strOCM_Collateral_Type.Trim().ToUpper())
                        {
                            case "PCI":
                                strSQL.AppendLine(@"UpDate ");
                                strSQL.AppendLine(@" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..Deals_Info  ").Append(DB_Com_Methods.WRLC());
                                strSQL.AppendLine(@" SET");
                                // For a PCI deal the overdraft flag is kept in Misc7 of
                                // Deals_Info, keyed by the trimmed reference number used as the
                                // OptionID.
                                strSQL.AppendLine(" Misc7 = '" + strOD_Flag.Trim().ToUpper() + "' ");
                                strSQL.AppendLine(@" WHERE ");
                                strSQL.AppendLine(" OptionID = '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Reference_No.Trim()) + "'");
                                break;

                            case "FD":
                                strSQL.AppendLine(@"UpDate ");
                                strSQL.AppendLine(@" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(@"..FD_Master ").Append(DB_Com_Methods.WRLC());
                                strSQL.AppendLine(@" SET");
                                // For an FD the flag goes to FD_OD_Flag, together with the acting
                                // user and the server time as the update stamp.
                                strSQL.AppendLine(" FD_OD_Flag = '" + strOD_Flag.Trim().ToUpper() + "' , ");
                                strSQL.AppendLine(" FD_Updated_By = '" + EscapeSqlLiteral(g_AP_User.Trim()) + "',");
                                strSQL.AppendLine(" FD_Updated_At = getdate() ");
                                strSQL.AppendLine(@" WHERE ");
                                strSQL.AppendLine(" FD_Number = '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Reference_No.Trim()) + "'");
                                break;
                        }

                        // For any other collateral type the builder stays empty, so the method
                        // returns true after the master update and audit without touching a deal
                        // or FD.
                        if (!string.IsNullOrEmpty(strSQL.ToString().Trim()))
                        {

                            if (objCon.ExecuteSQL(strSQL.ToString()))
                            {

                                // Standing instructions are saved only for a verified link on PCI
                                // collateral; a delink, or any operation on an FD, ends after the
                                // flag update.
                                if (I_OD_AC_OPERATION_VF_LINK_DELINK.Trim().ToUpper() == OD_AC_OPERATION_VFLINKED.Trim().ToUpper()
                                    && P_OD_Collateral_Master.strOCM_Collateral_Type.Trim().ToUpper() == "PCI")
                                {
                                    // MO & MA
                                    DC_SI_Capture[] udt_SI_Information = new DC_SI_Capture[3];
                                    // Slots 1 and 2 carry the MO and MA entries, and slot 0 is
                                    // left at its default value.
                                    udt_SI_Information[1].AC_No = "";
                                    udt_SI_Information[1].AC_Tenor = "1M";
                                    udt_SI_Information[1].AC_Type = "FD";
                                    udt_SI_Information[1].Action_Code = "MO";
                                    udt_SI_Information[1].Action_No = 1;
                                    udt_SI_Information[1].Data_Type = "D";
                                    udt_SI_Information[1].Entry_Amount = Convert.ToDouble(P_OD_Collateral_Master.strOCM_Repayment1);
                                    udt_SI_Information[1].Entry_Ccy = P_OD_Collateral_Master.strOCM_Depo_Ccy;
                                    udt_SI_Information[1].Entry_Key = P_OD_Collateral_Master.strOCM_Deal_Ref_No + "_MO_D1";
                                    // The check is case-sensitive and accepts only "YES" or "Y";
                                    // for either value FD_No is cleared, and otherwise it is
                                    // copied from AC_No.
                                    if (FDAccountTransactionMismatchAllowed != "YES" & FDAccountTransactionMismatchAllowed != "Y")
                                    {
                                        udt_SI_Information[1].FD_No = udt_SI_Information[1].AC_No;
                                    }
                                    else
                                    {
                                        udt_SI_Information[1].FD_No = "";
                                    }
                                    udt_SI_Information[1].Flag = SI_Flag_Const.SI_Inserted.ToString();
                                    udt_SI_Information[1].Product_Type = OD_Product_Type_DCD;
                                    udt_SI_Information[1].Remark1 = "";
                                    udt_SI_Information[1].Remark2 = "";
                                    string strExternalAC = null;
                                    // The external account type is looked up in the MCO table for
                                    // our code "FD" with an empty subcode; when nothing matches,
                                    // the lookup leaves an empty string.
                                    Get_Their_AcCode(SI_Event_Const.SI_MCO, "FD", "", ref strExternalAC, strEntityID);
                                    udt_SI_Information[1].External_AC_Type = strExternalAC;
                                    // The reference number must parse as a 64-bit integer, or
                                    // Convert.ToInt64 throws and the exception is rethrown to the
                                    // caller.
                                    udt_SI_Information[1].Deal_No = Convert.ToInt64(P_OD_Collateral_Master.strOCM_Reference_No);
                                    udt_SI_Information[2].AC_No = "";
                                    udt_SI_Information[2].AC_Tenor = "1M";
                                    udt_SI_Information[2].AC_Type = "FD";
                                    udt_SI_Information[2].Action_Code = "MA";
                                    udt_SI_Information[2].Action_No = 1;
                                    udt_SI_Information[2].Data_Type = "D";
                                    // The MA entry differs from the MO entry only in its action
                                    // code, its amount (the second repayment), its currency (the
                                    // alternate currency), its key suffix and its lookup table.
                                    udt_SI_Information[2].Entry_Amount = Convert.ToDouble(P_OD_Collateral_Master.strOCM_Repayment2);
                                    udt_SI_Information[2].Entry_Ccy = P_OD_Collateral_Master.strOCM_Alt_Ccy;
                                    udt_SI_Information[2].Entry_Key = P_OD_Collateral_Master.strOCM_Deal_Ref_No + "_MA_D1";
                                    if (FDAccountTransactionMismatchAllowed != "YES" & FDAccountTransactionMismatchAllowed != "Y")
                                    {
                                        udt_SI_Information[2].FD_No = udt_SI_Information[2].AC_No;
                                    }
                                    else
                                    {
                                        udt_SI_Information[2].FD_No = "";
                                    }
                                    udt_SI_Information[2].Flag = SI_Flag_Const.SI_Inserted.ToString();
                                    udt_SI_Information[2].Product_Type = OD_Product_Type_DCD;
                                    udt_SI_Information[2].Remark1 = "";
                                    udt_SI_Information[2].Remark2 = "";
                                    strExternalAC = "";
                                    Get_Their_AcCode(SI_Event_Const.SI_MCA, "FD", "", ref strExternalAC, strEntityID);
                                    udt_SI_Information[2].External_AC_Type = strExternalAC;
                                    udt_SI_Information[2].Deal_No = Convert.ToInt64(P_OD_Collateral_Master.strOCM_Reference_No);


                                    // Both entries are saved in one call under the ODA event, and
                                    // a failed save returns false after the master, audit and deal
                                    // updates have already run.
                                    if (!DB_Save_SI_Instruction(SI_Event_Const.SI_ODA, ref udt_SI_Information, strEntityID, EnableAttachAccountTrail, SaveAccountsInOldTable, false, false, true))
                                    {
                                        return false;
                                    }

                                }
                                // True here means the deal or FD flag was updated and, on the PCI
                                // link path, the standing instructions were saved as well.
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region "Their Account Code"

        /// <summary>
        /// Get Their Product Code
        /// </summary>
        /// <param name="intSIEvent">SI Event</param>
        /// <param name="i_strOurAcCode">Our Product Code</param>
        /// <param name="i_strOurAcSubCode">Our Product Sub Code</param>
        /// <param name="o_strTheir_Code"></param>
        /// <returns></returns>
        public bool Get_Their_AcCode(SI_Event_Const intSIEvent, string i_strOurAcCode, string i_strOurAcSubCode, ref string o_strTheir_Code, string strEntityID)
        {
            bool blnRetValue = false;
            SI_AC_Lookup_Struct[] udt_SI_TempLookup = null;
            long i = 0;

            try
            {
                // The output is cleared first, so a lookup with no match returns false with an
                // empty code.
                o_strTheir_Code = "";

                // The lookup tables are reloaded from the database on every call, so each call
                // reads the current data for the given entity.
                Initialize_AttAcc_Data(strEntityID);

                // Each of the six listed events picks its own lookup table; for example, SI_MCO
                // searches the table loaded by the fourth visibility pattern.
                switch (intSIEvent)
                {
                    case SI_Event_Const.SI_TDE:
                        udt_SI_TempLookup = udt_SI_EMTEACLookup;
                        break;

                    case SI_Event_Const.SI_VDE:
                        udt_SI_TempLookup = udt_SI_DRVEACLookup;
                        break;

                    case SI_Event_Const.SI_NFD:
                        udt_SI_TempLookup = udt_SI_NFVEACLookup;
                        break;

                    case SI_Event_Const.SI_MCO:
                        udt_SI_TempLookup = udt_SI_CRMOACLookup;
                        break;

                    case SI_Event_Const.SI_MCA:
                        udt_SI_TempLookup = udt_SI_CRMAACLookup;
                        break;

                    case SI_Event_Const.SI_MCI:
                        udt_SI_TempLookup = udt_SI_CRMIACLookup;
                        break;
                }

                // The search starts at index 1, so slot 0 of a lookup table is never compared.
                for (i = 1; i < udt_SI_TempLookup.Length; i++)
                {
                    // The code and subcode are compared after trimming and uppercasing on both
                    // sides, and the first row that matches both wins.
                    if (udt_SI_TempLookup[i].Our_Code.Trim().ToUpper() == i_strOurAcCode.Trim().ToUpper()
                        && udt_SI_TempLookup[i].Our_SubCode.Trim().ToUpper() == i_strOurAcSubCode.Trim().ToUpper())
                    {
                        blnRetValue = true;
                        o_strTheir_Code = udt_SI_TempLookup[i].AC_Type_Code;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // The result is true only when a row matched, and in that case o_strTheir_Code holds
            // that row's account type code.
            return blnRetValue;
        }

        #endregion


        #region "Data Initialize"

        /// <summary>
        /// Method Instnaitae
        /// </summary>
        /// <param name="g_EntityId">EntityID</param>
        /// <exception cref="System.Exception"></exception>
        private void Initialize_AttAcc_Data(string g_EntityId)
        {
            try
            {
                // The flag is cleared first and set again only after every table has loaded, so an
                // exception during loading leaves it false.
                blnAC_Lookup_Data_Initialized = false;

                // The entity ID must be numeric, because Convert.ToInt32 throws on other text
                // before any table is loaded.
                string strEntityVal = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMultiEntity", Convert.ToInt32(g_EntityId), "");

                // An empty config value counts as YES, so multi-entity loading is used unless the
                // config sets it to something other than YES or Y.
                if (strEntityVal.Trim() == "")
                {
                    strEntityVal = "YES";
                }

                // In multi-entity mode the tables are loaded for the caller's entity; otherwise
                // every table is loaded for entity "0".
                if (strEntityVal.Trim().ToUpper() == "YES" || strEntityVal.Trim().ToUpper() == "Y")
                {

                    // Each visibility pattern places its required Y one character further to the
                    // right than the one before, so each table takes a different position of the
                    // visibility value.
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_EMTEACLookup, "Y%", g_EntityId, false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_DRVEACLookup, "_Y%", g_EntityId, false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_NFVEACLookup, "__Y%", g_EntityId, false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMOACLookup, "___Y%", g_EntityId, false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMAACLookup, "____Y%", g_EntityId, false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMIACLookup, "_____Y%", g_EntityId, false);
                    // The last pattern has no trailing %, unlike the others, and is the only call
                    // that passes true, which it does only in the multi-entity branch.
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMLACLookup, "______Y", g_EntityId, true);

                }
                else
                {

                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_EMTEACLookup, "Y%", "0", false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_DRVEACLookup, "_Y%", "0", false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_NFVEACLookup, "__Y%", "0", false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMOACLookup, "___Y%", "0", false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMAACLookup, "____Y%", "0", false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMIACLookup, "_____Y%", "0", false);
                    Fill_AC_Lookup_Data_By_Visibility(ref udt_SI_CRMLACLookup, "______Y", "0", false);
                }

                // The flag is set only here, after all seven tables have been filled without an
                // exception.
                blnAC_Lookup_Data_Initialized = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
