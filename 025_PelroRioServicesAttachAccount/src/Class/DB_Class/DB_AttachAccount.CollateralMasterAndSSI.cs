/*
 * Writes overdraft collateral-master rows and looks up a customer's settlement-instruction rows.
 * It does this by building T-SQL text, quoting each text value through EscapeSqlLiteral and
 * running it through objCon. objCon, strSQL and dt are shared members that each method reassigns
 * or rebuilds before use. DB_Insert_OD_Collateral_Master can first call Get_Next_LinkNo, which
 * bumps or seeds a per-type counter in LatestLinkNumber. It then inserts one
 * Overdraft_Collateral_Master row and, only after that succeeds, runs the audit statement prepared
 * by Get_ODPCI_Audit_Trail_SQL. get_CcyDr_Data (receive direction) and Get_CcyCrOr_Data (pay
 * direction) walk the same fixed cascade of SSIDefinition queries, from a default row in the exact
 * currency down to catch-all DEFAULT rows. They record in a DC_SSI_Data_With_Flags which level
 * matched and whether a list of candidate rows is attached.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.AttachAccount.Class.DataContract;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    public partial class DB_AttachAccount
    {
        /// <summary>
        /// Returns true only when both the insert and its audit statement succeed. It returns false
        /// when the insert fails, when the audit statement fails, or when Get_ODPCI_Audit_Trail_SQL
        /// returns false; in that last case the collateral row has already been written. Database
        /// exceptions are rethrown unchanged. Most string properties may be null, which
        /// concatenation writes as an empty literal. strOCM_Parent_Ref_ID and strOCM_Source are
        /// trimmed first, so they must be non-null.
        /// </summary>
        public bool DB_Insert_OD_Collateral_Master(PelroRio.Services.AttachAccount.Class.DataContract.DC_Overdraft_Collateral_Master P_OD_Collateral_Master, string OPERATION, string g_AP_User, bool blnUseNewTransaction = true, bool blnCloseCon = true)
        {
            // Starts false so that every path which does not reach a successful audit statement
            // reports failure.
            bool blnReturn = false;
            try
            {
                // Takes a DCD accessor into the shared objCon field. When Get_Next_LinkNo runs
                // next it replaces this field with its own accessor, and that accessor is the one
                // the insert and audit statements then use.
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                string P_AUDIT_SQL = "";
                bool P_BLN_AUDIT_TRAIL = false;

                // A caller that already holds a link number sets blnSkip_Link_No. Otherwise a
                // fresh number is drawn from the counter for the P_OD_Product_Mode member and
                // stored back into the data contract, so the caller can read the assigned number
                // after the call.
                if (!P_OD_Collateral_Master.blnSkip_Link_No)
                {
                    P_OD_Collateral_Master.lngOCM_Link_No = Get_Next_LinkNo(P_OD_Product_Mode, blnCloseCon: false);
                }

                strSQL = new StringBuilder();
                #region " Insert OD collateral master "
                // Builds a single INSERT ... SELECT whose SELECT has no FROM clause, so it yields
                // exactly one row of literal values. The column list above and the value lines
                // below must keep the same order and count.
                strSQL.AppendLine(" INSERT INTO ");
                strSQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Overdraft_Collateral_Master ").Append(DB_Com_Methods.WRLC());
                strSQL.AppendLine(" (");
                strSQL.AppendLine(" OCM_ID, OCM_Link_No,");
                strSQL.AppendLine(" OCM_Collateral_Type, OCM_OD_Account_No,");
                strSQL.AppendLine(" OCM_Reference_No, OCM_Parent_Ref_Type,");
                strSQL.AppendLine(" OCM_Parent_Ref_ID, OCM_Action,");
                strSQL.AppendLine(" OCM_Start_Date, OCM_End_Date,");
                strSQL.AppendLine(" OCM_Product_Type, OCM_External_Ac_Type,");
                strSQL.AppendLine(" OCM_Remark1, OCM_Remark2, OCM_Entity_ID,");

                strSQL.AppendLine(" OCM_Created_By, OCM_Created_At,");
                strSQL.AppendLine(" OCM_Updated_By, OCM_Updated_At,");
                strSQL.AppendLine(" OCM_Deleted_By, OCM_Deleted_At,");
                strSQL.AppendLine(" OCM_Released_By, OCM_Released_At,");

                strSQL.AppendLine(" OCM_Link_Verified_YN, OCM_Link_Verified_By, OCM_Link_Verified_At,");
                strSQL.AppendLine(" OCM_Delink_Verified_YN, OCM_Delink_Verified_By, OCM_Delink_Verified_At,");

                strSQL.AppendLine(" OCM_Source,");

                strSQL.AppendLine(" OCM_Hogan_Lien_Exported_YN, OCM_Hogan_Lien_Exported_By, OCM_Hogan_Lien_Exported_At,");
                strSQL.AppendLine(" OCM_Hogan_Maturity_Exported_YN, OCM_Hogan_Maturity_Exported_By, OCM_Hogan_Maturity_Exported_At,");

                strSQL.AppendLine(" OCM_Misc1, OCM_Misc2, OCM_Misc3, OCM_Misc4, OCM_Misc5");
                strSQL.AppendLine(" )");
                strSQL.AppendLine(" SELECT");
                // OCM_ID is computed inside the statement as MAX + 1, or 1 on an empty table; with
                // a highest OCM_ID of 41 the new row gets 42. UPDLOCK with HOLDLOCK keeps the read
                // range locked, so two concurrent inserts cannot both read the same maximum.
                strSQL.AppendLine(" (SELECT CASE WHEN MAX(OCM_ID) IS NULL THEN 1 ELSE MAX(OCM_ID) + 1 END FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Overdraft_Collateral_Master ").Append(" WITH (UPDLOCK, HOLDLOCK)").Append("), ");
                // The link number is written as a bare numeric literal, so it needs no quoting or
                // escaping.
                strSQL.AppendLine(" " + P_OD_Collateral_Master.lngOCM_Link_No.ToString() + ",");

                // Each text value is wrapped in single quotes after EscapeSqlLiteral doubles any
                // embedded quote. A null property becomes '' here, an empty string rather than SQL
                // NULL.
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Collateral_Type) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_OD_Account_No) + "',");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Reference_No) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Parent_Ref_Type) + "',");

                // A blank or whitespace-only parent reference is stored as SQL NULL. A non-blank
                // value is stored as given, without trimming. Calling Trim requires the property
                // to be non-null.
                if (string.IsNullOrEmpty(P_OD_Collateral_Master.strOCM_Parent_Ref_ID.Trim()))
                {
                    strSQL.AppendLine(" NULL,");
                }
                else
                {
                    strSQL.AppendLine(" '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Parent_Ref_ID) + "',");
                }
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Action) + "',");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Start_Date) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_End_Date) + "',");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Product_Type) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_External_Ac_Type) + "',");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Remark1) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Remark2) + "',");
                // The entity ID is numeric and goes in unquoted.
                strSQL.AppendLine(" " + P_OD_Collateral_Master.lngOCM_Entity_ID.ToString() + ",");

                // Only the creation time is set, from the database server clock. The updated,
                // deleted and released timestamps start as NULL even though their user-name
                // columns receive the contract values.
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Created_By) + "', GetDate(), ");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Updated_By) + "', NULL,");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Deleted_By) + "', NULL,");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Released_By) + "', NULL,");

                // The verification flags and user names come from the contract, while both
                // verification timestamps are inserted as NULL.
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Link_Verified_YN) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Link_Verified_By) + "', NULL,");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Delink_Verified_YN) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Delink_Verified_By) + "', NULL,");

                // A blank source is recorded as 'MANUAL'; a non-blank source is stored untrimmed.
                if (!string.IsNullOrEmpty(P_OD_Collateral_Master.strOCM_Source.Trim()))
                {
                    strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Source) + "',");
                }
                else
                {
                    strSQL.AppendLine("'MANUAL',");
                }

                // The export flags and user names come from the contract, and their timestamps
                // start as NULL, matching the verification columns.
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Hogan_Lien_Exported_YN) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Hogan_Lien_Exported_By) + "', NULL,");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Hogan_Maturity_Exported_YN) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Hogan_Maturity_Exported_By) + "', NULL,");


                // The five miscellaneous columns close the value list; the last one has no
                // trailing comma, which keeps the SELECT valid.
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Misc1) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Misc2) + "',");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Misc3) + "', '" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Misc4) + "',");
                strSQL.AppendLine("'" + EscapeSqlLiteral(P_OD_Collateral_Master.strOCM_Misc5) + "'");
                #endregion

                // The audit statement is prepared before the insert runs, from the
                // OD_AC_OPERATION_LINK member and the collateral reference number. Its boolean
                // result decides below whether the method can report success.
                P_BLN_AUDIT_TRAIL = Get_ODPCI_Audit_Trail_SQL(OD_AC_OPERATION_LINK, P_OD_Collateral_Master.strOCM_Reference_No, ref P_AUDIT_SQL, g_AP_User);

                // The audit statement runs only after the insert reports success, so a failed
                // insert leaves no audit entry.
                if (objCon.ExecuteSQL(strSQL.ToString()))
                {
                    if (P_BLN_AUDIT_TRAIL)
                    {
                        if (objCon.ExecuteSQL(P_AUDIT_SQL))
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            // Returns at once on a failed audit statement; the collateral row
                            // inserted just before is not removed here.
                            return false;
                        }
                    }
                    else
                    {
                        // No audit SQL was produced, so the method reports false although the
                        // insert itself succeeded.
                        blnReturn = false;
                    }
                }
                else
                {
                    blnReturn = false;
                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }

            return blnReturn;
        }

        /// <summary>
        /// Allocates the next number for a link type by incrementing that type's counter row and
        /// then reading it back. strProductMode is trimmed and upper-cased and compared against
        /// upper(LinkType), so ' od ' and 'OD' share one counter. strProductMode must not be null.
        /// Returns 0 when the increment statement reports failure or when the seed insert fails.
        /// </summary>
        public long Get_Next_LinkNo(string strProductMode, bool blnCloseCon = true)
        {
            long lngReturn = 0;
            DataTable dtLinkNumber = new DataTable("DT");
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strSQL = new StringBuilder();
                // Increments first and reads afterwards, so the value returned is the
                // post-increment number: with a stored counter of 7 this call returns 8.
                strSQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestLinkNumber ").Append(DB_Com_Methods.WRLC());
                strSQL.AppendLine("  SET LinkNumber=LinkNumber+1 ");
                strSQL.AppendLine(" WHERE ");
                strSQL.AppendLine(" upper(LinkType)='" + EscapeSqlLiteral(strProductMode.Trim().ToUpper()) + "'");

                if (objCon.ExecuteSQL(strSQL.ToString()))
                {
                    strSQL = new StringBuilder();
                    // Reads the row back with a separate SELECT because the update statement does
                    // not return the new value.
                    strSQL.AppendLine("Select * from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..LatestLinkNumber ").Append(DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE ");
                    strSQL.AppendLine(" upper(LinkType)='" + EscapeSqlLiteral(strProductMode.Trim().ToUpper()) + "'");
                    dtLinkNumber = objCon.GetDataTable(strSQL.ToString());
                    if (dtLinkNumber.Rows.Count > 0)
                    {
                        // Takes the first matching row. A NULL LinkNumber becomes an empty string,
                        // for which Convert.ToInt64 throws FormatException, and the catch below
                        // rethrows it.
                        lngReturn = Convert.ToInt64(dtLinkNumber.Rows[0]["LinkNumber"] != DBNull.Value ? dtLinkNumber.Rows[0]["LinkNumber"].ToString().Trim() : "");
                    }
                    else
                    {
                        // No row exists for this type, so the UPDATE above matched nothing. The
                        // counter is created at 1 and 1 is returned, and the next call for the
                        // same type updates it to 2. The stored LinkType is the trimmed,
                        // upper-cased value.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..LatestLinkNumber ");
                        strSQL.AppendLine(" (LinkType,LinkNumber) ");
                        strSQL.AppendLine(" Values ('" + EscapeSqlLiteral(strProductMode.Trim().ToUpper()) + "',1)");
                        if (objCon.ExecuteSQL(strSQL.ToString()))
                        {
                            lngReturn = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return lngReturn;
        }

        /// <summary>
        /// Resolves receive-direction settlement instructions for a customer, in the currency
        /// GetLeftAsset extracts from ccyPair. It sets flags on a new DC_SSI_Data_With_Flags:
        /// CCYFound for an exact-currency default that callers may not edit, DefFound for a usable
        /// default, and AllowPopup when candidates should be offered. objSSIDC is filled only when
        /// the candidate query returns more than one row.
        /// strAllowIndividualSettlementInfoVerification and strAllowDefaultSSIEditable must be
        /// non-null.
        /// </summary>
        public DC_SSI_Data_With_Flags get_CcyDr_Data(string strCustomerID, string ccyPair, string strAllowIndividualSettlementInfoVerification, bool AllowPopup, bool DefFound, string strAllowDefaultSSIEditable, bool CCYFound)
        {
            try
            {
                IDbDataParameter[] objParaCollection = new IDbDataParameter[3];
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                dt = new System.Data.DataTable("DUMMY");

                DC_SSI_Data_With_Flags rdata = new DC_SSI_Data_With_Flags();
                #region " get SSI Data - query for DCD or default, default Y, with ccy pair left leg "

                // Level one looks for a row marked default (SIDefault Y) for product DCD or
                // DEFAULT, direction RECEIVE or DEFAULT, in the left-leg currency. The row must be
                // active and dated so that today falls between StartDate and EndDate.
                strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                strSQL.AppendLine(" CustomerId, CustomerName,");
                strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                strSQL.AppendLine(" Bank, City, Swift_Code,");
                strSQL.AppendLine(" StartDate, EndDate,");
                strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition  ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(ccyPair)) + "') ");
                strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                strSQL.AppendLine(" AND ActivationFlag = '1'");
                // When the verification setting, trimmed and compared case-insensitively, is YES
                // or Y, every query in this cascade also requires Verified_YN='Y'.
                if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                {
                    strSQL.AppendLine(" AND Verified_YN='Y'");
                }
                dt = objCon.GetDataTable(strSQL.ToString());

                // Stops at level one only when defaults are not editable. The first character of
                // strAllowDefaultSSIEditable is compared exactly, without trimming, so 'N' stops
                // here but 'n' or ' N' falls through; the value needs at least one character. With
                // rows found and the setting 'Y', level two runs and matches those same rows.
                if (dt.Rows.Count > 0 && (strAllowDefaultSSIEditable.Substring(0, 1) == "N"))
                {
                    rdata.CCYFound = true;
                }
                else
                {
                    // Level two is level one without the SIDefault condition, so it matches any
                    // active row in the left-leg currency. A hit sets both DefFound and AllowPopup
                    // so the user can choose among them.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(ccyPair)) + "') ");
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");
                    if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                    {
                        strSQL.AppendLine(" AND Verified_YN='Y'");
                    }

                    dt = objCon.GetDataTable(strSQL.ToString());
                    if (dt.Rows.Count > 0)
                    {
                        rdata.DefFound = true;
                        rdata.AllowPopup = true;
                    }
                    else
                    {
                        // Level three falls back to rows whose currency is the literal DEFAULT and
                        // which are marked default. A hit sets DefFound only, so no candidate list
                        // is built.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                        strSQL.AppendLine(" CustomerId, CustomerName,");
                        strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                        strSQL.AppendLine(" Bank, City, Swift_Code,");
                        strSQL.AppendLine(" StartDate, EndDate,");
                        strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                        strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ( 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                        strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                        strSQL.AppendLine(" AND ActivationFlag = '1'");
                        if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(" AND Verified_YN='Y'");
                        }
                        dt = objCon.GetDataTable(strSQL.ToString());
                        if (dt.Rows.Count > 0)
                        {
                            rdata.DefFound = true;
                        }
                        else
                        {
                            // Level four looks for DEFAULT-currency rows that are not marked
                            // default. A hit enables the candidate list. If nothing matches here,
                            // all three flags stay false and rdata is returned without candidates.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                            strSQL.AppendLine(" CustomerId, CustomerName,");
                            strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                            strSQL.AppendLine(" Bank, City, Swift_Code,");
                            strSQL.AppendLine(" StartDate, EndDate,");
                            strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                            strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ( 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SIDefault) = 'N' ");
                            strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                            strSQL.AppendLine(" AND ActivationFlag = '1'");
                            if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                            {
                                strSQL.AppendLine(" AND Verified_YN='Y'");
                            }
                            dt = objCon.GetDataTable(strSQL.ToString());
                            if (dt.Rows.Count > 0)
                            {
                                rdata.AllowPopup = true;
                            }

                        }
                    }
                }

                // The candidate query widens the currency to the left leg or DEFAULT and drops the
                // SIDefault condition. Its rows become the list offered to the user.
                if (rdata.AllowPopup)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault,  ");
                    strSQL.AppendLine(" CustomerId, CustomerName, ");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor, ");
                    strSQL.AppendLine(" Bank, City, Swift_Code, ");
                    strSQL.AppendLine(" StartDate, EndDate, ");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition  ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    strSQL.AppendLine(" AND UPPER(SICurrency) IN ( '" + EscapeSqlLiteral(GetLeftAsset(ccyPair)) + "','DEFAULT') ");
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate  ");
                    strSQL.AppendLine(" AND ActivationFlag = '1' ");
                    if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                    {
                        strSQL.AppendLine(" AND Verified_YN='Y' ");
                    }
                    dt = objCon.GetDataTable(strSQL.ToString());
                    // A list is attached only when there are at least two candidates: two rows
                    // give an array of two DC_Get_SSI_data, while a single row leaves objSSIDC as
                    // the constructor set it.
                    if (dt.Rows.Count > 1)
                    {
                        rdata.objSSIDC = dt.ToList<DC_Get_SSI_data>().ToArray();
                        return rdata;
                    }
                }
                #endregion
                return rdata;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Pay-direction counterpart of get_CcyDr_Data, with the same four-level cascade and the
        /// same flag meanings, but with Direction PAY or DEFAULT. The currency depends on product,
        /// settlement and option type. strAllowIndividualSettlementInfoVerification and
        /// strAllowDefaultSSIEditable must be non-null.
        /// </summary>
        public DC_SSI_Data_With_Flags Get_CcyCrOr_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification, string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound)
        {
            try
            {
                IDbDataParameter[] objParaCollection = new IDbDataParameter[3];

                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                DC_SSI_Data_With_Flags rdata = new DC_SSI_Data_With_Flags();
                dt = new System.Data.DataTable("DUMMY");
                #region " Get SSI related details "

                #region " QUERY SSI for DCD and default, default 'Y', using currency pair Right assest for commodity cash and Left asset for all other scenarios "
                strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                strSQL.AppendLine(" CustomerId, CustomerName,");
                strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                strSQL.AppendLine(" Bank, City, Swift_Code,");
                strSQL.AppendLine(" StartDate, EndDate,");
                strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                // These comparisons are exact and case-sensitive. For Commodity with Cash
                // settlement, CALL uses GetRightAsset and PUT uses GetLeftAsset. Any other option
                // type adds no currency condition, so rows of every currency match. All other
                // products use the left leg.
                if (mProductType == "Commodity" && SettlementType == "Cash")
                {
                    if (OptinType == "CALL")
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                    }
                    else if (OptinType == "PUT")
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                    }
                }
                else
                {
                    strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                }
                strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                strSQL.AppendLine(" AND ActivationFlag = '1'");
                if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                {
                    strSQL.AppendLine(" AND Verified_YN='Y'");
                }
                // The level-one rows are held in a local table rather than the shared dt; only the
                // row count is used afterwards.
                DataTable dt_dummy = new DataTable("DT");
                dt_dummy = objCon.GetDataTable(strSQL.ToString());

                // Unlike the receive method, the editable setting is trimmed and upper-cased
                // first, so ' n' also counts as N. At least one non-space character is still
                // required.
                if (dt_dummy.Rows.Count > 0 && (strAllowDefaultSSIEditable.Trim().ToUpper().Substring(0, 1) == "N"))
                {
                    rdata.CCYFound = true;
                }
                else
                {
                    // Level two drops the SIDefault condition, using the same currency rule as
                    // level one. Any match sets both DefFound and AllowPopup.
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition WITH (NOLOCK) ");
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    if (mProductType == "Commodity" && SettlementType == "Cash")
                    {
                        if (OptinType == "CALL")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "') ");
                        }
                        else if (OptinType == "PUT")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                        }
                    }
                    else
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "') ");
                    }
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");
                    if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                    {
                        strSQL.AppendLine(" AND Verified_YN='Y'");
                    }


                    // Only the row count matters here, so the result table is not kept.
                    if (objCon.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                    {
                        rdata.DefFound = true;
                        rdata.AllowPopup = true;
                    }
                    else
                    {
                        // Level three looks for DEFAULT-currency rows marked default. A hit sets
                        // DefFound only.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                        strSQL.AppendLine(" CustomerId, CustomerName,");
                        strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                        strSQL.AppendLine(" Bank, City, Swift_Code,");
                        strSQL.AppendLine(" StartDate, EndDate,");
                        strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                        strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                        strSQL.AppendLine(" AND UPPER(SIDefault) = 'Y' ");
                        strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                        strSQL.AppendLine(" AND ActivationFlag = '1'");
                        if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(" AND Verified_YN='Y'");
                        }

                        if (objCon.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                        {
                            rdata.DefFound = true;
                        }
                        else
                        {
                            // Level four looks for DEFAULT-currency rows not marked default. A hit
                            // enables the candidate list; otherwise all flags stay false.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                            strSQL.AppendLine(" CustomerId, CustomerName,");
                            strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                            strSQL.AppendLine(" Bank, City, Swift_Code,");
                            strSQL.AppendLine(" StartDate, EndDate,");
                            strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                            strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                            strSQL.AppendLine(" AND UPPER(SIDefault) = 'N' ");
                            strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                            strSQL.AppendLine(" AND ActivationFlag = '1'");
                            if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                            {
                                strSQL.AppendLine(" AND Verified_YN='Y'");
                            }
                            if (objCon.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                            {
                                rdata.AllowPopup = true;
                            }
                        }
                    }
                }
                #endregion

                // The candidate query pairs the chosen currency with DEFAULT and ignores
                // SIDefault. Its CALL/PUT/other split mirrors level one, so an unrecognised option
                // type again adds no currency condition.
                if (rdata.AllowPopup)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("SELECT InstructionID, Product, Direction, SIDefault, ");
                    strSQL.AppendLine(" CustomerId, CustomerName,");
                    strSQL.AppendLine(" SIRule, AccountType, AccountNo, SICurrency, AC_Tenor,");
                    strSQL.AppendLine(" Bank, City, Swift_Code,");
                    strSQL.AppendLine(" StartDate, EndDate,");
                    strSQL.AppendLine(" ActivationFlag FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE CustomerId = '" + EscapeSqlLiteral(strCustomerID) + "' ");
                    strSQL.AppendLine(" AND UPPER(Product) IN ('DCD', 'DEFAULT') ");
                    if (mProductType == "Commodity" && SettlementType == "Cash")
                    {
                        if (OptinType == "CALL")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetRightAsset(Ccypair)) + "','DEFAULT') ");
                        }
                        else if (OptinType == "PUT")
                        {
                            strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "','DEFAULT') ");
                        }
                    }
                    else
                    {
                        strSQL.AppendLine(" AND UPPER(SICurrency) IN ('" + EscapeSqlLiteral(GetLeftAsset(Ccypair)) + "','DEFAULT') ");
                    }
                    strSQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                    strSQL.AppendLine(" and StartDate <= GETDATE() and GETDATE() <= EndDate ");
                    strSQL.AppendLine(" AND ActivationFlag = '1'");
                    if (strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "YES" || strAllowIndividualSettlementInfoVerification.Trim().ToUpper() == "Y")
                    {
                        strSQL.AppendLine(" AND Verified_YN='Y'");
                    }
                    dt = objCon.GetDataTable(strSQL.ToString());
                    // As on the receive side, candidates are attached only when two or more rows
                    // match.
                    if (dt.Rows.Count > 1)
                    {
                        rdata.objSSIDC = dt.ToList<DC_Get_SSI_data>().ToArray();
                        return rdata;
                    }
                }
                #endregion
                return rdata;
            }

            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays one T-SQL string literal once wrapped in
        /// quotes: A'B becomes A''B. A null input returns null, which the callers' string
        /// concatenation turns into nothing, giving ''.
        /// </summary>
        private static string EscapeSqlLiteral(string strValue)
        {
            return strValue == null ? null : strValue.Replace("'", "''");
        }
    }
}
