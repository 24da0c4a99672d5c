/*
 * Builds and runs SQL against the SSIDefinition table and its SSIDefinition_Log audit table, plus
 * a few lookups in the customer, collateral, definition and common databases. Most statements are
 * assembled column by column: each boolean on a CustomerDetails argument switches one column on,
 * and schema probes (ColumnExists, IsTableExists, IsIdentitySet) add columns only where the live
 * database has them. The write methods begin a transaction on the shared accessor and pass that
 * same accessor to DB_Insert_Update_SSI_AuditTrail, so the log row and the data change commit or
 * roll back together; only then do they run their own statement. The fields SQL and oConn are
 * shared by every method, most of which create the accessor when it is null and reset both fields
 * in a finally block, so concurrent calls on one instance would overwrite each other's builder and
 * accessor.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    /// <summary>
    /// Data-access helper whose only state is the two fields below; a method builds its statement
    /// into SQL, runs it through oConn, and leaves both to be rebuilt by the next call.
    /// </summary>
    internal class Instructions
    {
        /// <summary>
        /// Statement text for the method now running; each method replaces it with a fresh builder
        /// and most clear it in finally. DB_Insert_Update_SSI_AuditTrail declares its own local
        /// SQL, so building the log insert never touches this field, which is what lets callers
        /// prepare their statement here, call the audit, and then execute the still-intact text.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor shared by the methods. Methods that test it for null reuse whatever a previous
        /// call left behind, and DB_Insert_Update_SSI_AuditTrail stores its connection argument
        /// here, which is the same object that the transactional callers pass in.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Method to identify if Object is Null or Empty
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public bool IsNullEmptyNothing(Object o)
        {
            try
            {
                // Covers both a C# null and a DBNull taken from a DataRow; any other value, an
                // empty string included, counts as present and returns false.
                if (o == null) { return true; }
                if (o == System.DBNull.Value) { return true; }


                return false;
            }
            catch (Exception e)
            {
                throw (e);

            }
        }

        /// <summary>
        /// Returns one customer's SSIDefinition rows, optionally narrowed by verification state,
        /// currency, product and direction, in InstructionID order. The column list grows with the
        /// flags set on CustomerDetails and with columns the live schema has, so callers must read
        /// the resulting DataTable by column name, not by position.
        /// </summary>
        internal DataTable DB_Read_SI_Details(string CustomerID, string VerifiedYN, string Currency, string Product, string Direction, PelroRio.DataContracts.Static.CustomerAccount.CustomerDetails CustomerDetails, int EntityID)
        {
            try
            {
                SQL = new StringBuilder();
                // The accessor is created only when no earlier call left one in oConn; the finally
                // block below clears it, so in the usual case each call opens a fresh one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // Each filter has a fixed slot: 0 customer, 1 verification, 2 currency, 3 product,
                // 4 direction. A filter that is not applied leaves its slot null.
                IDbDataParameter[] stParams = new IDbDataParameter[5];


                SQL.AppendLine("SELECT InstructionID,SICurrency ,AccountType,");
                SQL.AppendLine("PC.Product_Code AS ProductCode ");
                // Rows stored with Product 'Default' show that text; any other row shows the
                // Product_Name of the joined Product_Class row, which is null when the left join
                // finds no match.
                SQL.AppendLine(" ,Product = CASE WHEN SI.Product ='Default' then SI.Product Else PC.Product_Name End ");
                // Stored directions Pay and Receive are shown as Cash Credit and Cash Debit. The
                // Direction filter further down maps the same labels back to Pay and Receive, so
                // the two mappings have to change together; other stored values pass through
                // unchanged.
                SQL.AppendLine(",(CASE WHEN (ISNULL(Direction,'') = 'Pay') THEN 'Cash Credit' WHEN (ISNULL(Direction,'') = 'Receive') THEN 'Cash Debit'  ELSE  Direction END ) AS Direction");
                SQL.AppendLine(" ,SIDefault ,SIRule ,AccountNo as [AccountNo],AC_Tenor ,Bank,Swift_Code ,City,");
                SQL.AppendLine("StartDate,EndDate");
                // ActivationFlag codes become display text: 1 gives Y, 0 gives N, 2 gives Dormant,
                // and any other code makes the CASE return null.
                SQL.AppendLine(" ,ParentSSID,(CASE WHEN ActivationFlag = '1' THEN 'Y' WHEN ActivationFlag = '0' THEN 'N' WHEN ActivationFlag = '2' THEN 'Dormant' END) AS ActivationFlag  , AvailableBalance");

                // Each CustomerDetails flag appends one optional column, and the order of these
                // lines is the order of the columns in the returned DataTable.
                if (CustomerDetails.BIC_Code) { SQL.AppendLine(" ,BIC_Code "); }
                if (CustomerDetails.Code_95Q) { SQL.AppendLine(" ,Code_95Q "); }
                if (CustomerDetails.Code_95R) { SQL.AppendLine(" ,Code_95R "); }
                if (CustomerDetails.Code_95S) { SQL.AppendLine(" ,Code_95S "); }
                if (CustomerDetails.Code_95C) { SQL.AppendLine(" ,Code_95C "); }
                // Broker columns are returned under aliases ending in COL, which are the
                // SSIDefinitionDetails property names DB_Insert_Update_CustomerSSI later reads
                // when it writes broker values back.
                if (CustomerDetails.Broker_Code) { SQL.AppendLine(" ,Broker_Code AS BKRCodeCOL "); }
                if (CustomerDetails.Broker_Group) { SQL.AppendLine(" ,Broker_Group AS BKRGroupCOL "); }
                if (CustomerDetails.Broker_Settlement_Bank_Name) { SQL.AppendLine(" ,Broker_Settlement_Bank_Name AS BKRSettBankCOL "); }
                if (CustomerDetails.Broker_Settlement_Name) { SQL.AppendLine(" ,Broker_Settlement_Name AS BKRSettCOL "); }
                if (CustomerDetails.Broker_Settlement_Name) { SQL.AppendLine(" ,Broker_Settlement_Bank_Account AS BKRSettBankAcctCOL "); }

                if (CustomerDetails.Reason) { SQL.AppendLine(" ,Reason"); }
                if (CustomerDetails.Created_At) { SQL.AppendLine(" ,SI.Created_At"); }
                if (CustomerDetails.Created_By) { SQL.AppendLine(" ,SI.Created_By"); }
                // CONVERT style 106 renders the date as day, abbreviated month and year inside
                // char(15), and coalesce turns a null date into an empty string, so these
                // audit-date columns always come back as text rather than dates.
                if (CustomerDetails.Updated_At) { SQL.AppendLine(" ,coalesce(convert(char(15),Updated_At,106),'') as Updated_At"); }
                if (CustomerDetails.Updated_By) { SQL.AppendLine(" ,Updated_By"); }
                if (CustomerDetails.Deactivated_At) { SQL.AppendLine(" ,coalesce(convert(char(15),Deactivated_At,106),'') as Deactivated_At "); }
                if (CustomerDetails.Deactivated_By) { SQL.AppendLine(" ,Deactivated_By"); }
                if (CustomerDetails.Verified_At) { SQL.AppendLine(" ,coalesce(convert(char(15),Verified_At,106),'') as Verified_At "); }
                if (CustomerDetails.Verified_By) { SQL.AppendLine(" ,Verified_By"); }
                if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,Verified_YN"); }
                if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" ,Intermediary_Bank_Code"); }
                if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" ,Intermediary_Bank_Name"); }
                if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,Intermediary_Bank_Cpty_AC_No"); }
                if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,CHIP_Code"); }
                if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,SORT_Code"); }
                if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,Intermediary_CHIP_Code"); }
                if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,Intermediary_SORT_Code"); }
                if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,Branch_Code"); }
                if (CustomerDetails.AccountName) { SQL.AppendLine(" ,AccountName"); }
                if (CustomerDetails.Rejected_At) { SQL.AppendLine(" ,coalesce(convert(char(15),Rejected_At,106),'') as Rejected_At "); }
                if (CustomerDetails.Rejected_By) { SQL.AppendLine(" ,Rejected_By"); }
                if (CustomerDetails.Rejected_Reason) { SQL.AppendLine(" ,Rejected_Reason"); }
                // Both outcomes of the ImportCustomerPortFolioInLimit_Deals setting append the
                // same three Facility columns, so the shape of the result does not depend on that
                // setting.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ImportCustomerPortFolioInLimit_Deals", EntityID, ""))
                {
                    SQL.AppendLine(",Facility_Type ");
                    SQL.AppendLine(",Facility_link_No");
                    SQL.AppendLine(",Facility_Description as Facility_Description");
                }
                else
                {
                    SQL.AppendLine(",Facility_Type ");
                    SQL.AppendLine(",Facility_link_No");
                    SQL.AppendLine(",Facility_Description as Facility_Description");
                }
                // SI_TD_Group_No and Product_Type are read only when the SSIDefinition table has
                // them, so one build of this code runs against databases with or without those
                // columns.
                if (oConn.ColumnExists("SSIDefinition", "SI_TD_Group_No")) { SQL.AppendLine(",SI_TD_Group_No "); }
                if (oConn.ColumnExists("SSIDefinition", "Product_Type")) { SQL.AppendLine(",Product_Type "); }


                // Database names come from configuration and are joined as text in the two-dot
                // form, while every value that comes from the caller is passed as a parameter.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SI ").Append(DB_Com_Methods.WNLC());
                // A left join keeps instructions whose Product has no Product_Class row, such as
                // those stored under the Default product.
                SQL.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON SI.Product = PC.Product_Code ");
                SQL.AppendLine(" WHERE CustomerId=@CustomerID ");
                stParams[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);

                //VerifiedYN
                if (CustomerDetails.Verified_YN && VerifiedYN.Length > 0)
                {
                    // The verification filter applies only when CustomerDetails.Verified_YN is set
                    // and VerifiedYN is non-empty; with the flag set, a null VerifiedYN throws on
                    // Length. Asking for N also returns rows whose Verified_YN is null or empty,
                    // so never-verified rows count as unverified.
                    if (VerifiedYN.ToUpper() == "N")
                    {
                        SQL.AppendLine(" AND (Verified_YN=@VerifiedYN  OR ISNULL(Verified_YN, '') = '')");
                        stParams[1] = oConn.GetINParameter("@VerifiedYN", VerifiedYN, DbType.String);
                    }
                    else
                    {
                        // Any other value, such as Y, has to equal the stored Verified_YN exactly.
                        SQL.AppendLine(" AND Verified_YN=@VerifiedYN");
                        stParams[1] = oConn.GetINParameter("@VerifiedYN", VerifiedYN, DbType.String);
                    }

                }


                //Currency
                if (Currency != null && Currency != "" && Currency.ToUpper() != "ALL")
                {
                    // Null, empty, or ALL in any letter case leaves currency unfiltered; for
                    // example 'all' upper-cases to ALL and skips this clause.
                    SQL.AppendLine(" AND SICurrency=@Currency ");
                    stParams[2] = oConn.GetINParameter("@Currency", Currency, DbType.String);
                }
                //Product
                if (Product != null && Product != "" && Product.ToUpper() != "ALL")
                {
                    // Instructions stored under the Default product are returned together with
                    // those for the requested product.
                    SQL.AppendLine(" AND (Product=@Product or Product='Default')  ");
                    stParams[3] = oConn.GetINParameter("@Product", Product, DbType.String);
                }
                //Direction
                if (Direction != null && Direction != "" && Direction.ToUpper() != "ALL")
                {
                    //based on direction type setting if direction type is Bank or Cash then
                    //cash pay  : CR - Cash Credit
                    //cash rece : DR - Cash Debit
                    //bank buy  :    - Bank Buy
                    //bank sell :    - Bank Sell

                    if (Direction.Trim().ToUpper() == "CASH CREDIT") { SQL.AppendLine(" AND Direction='Pay' "); }
                    else if (Direction.Trim().ToUpper() == "CASH DEBIT") { SQL.AppendLine(" AND Direction='Receive'"); }
                    else if (Direction.Trim().ToUpper() == "BANK BUY") { SQL.AppendLine(" AND Direction='Buy'"); }
                    else if (Direction.Trim().ToUpper() == "BANK SELL") { SQL.AppendLine(" AND Direction='Sell'"); }
                    else { SQL.AppendLine(" AND Direction=@Direction"); }

                    // The parameter is bound whichever branch ran, although the four known labels
                    // compare against literals and only the last branch refers to @Direction.
                    // Example: ' bank buy ' trims and upper-cases to BANK BUY, which adds
                    // Direction='Buy'.
                    stParams[4] = oConn.GetINParameter("@Direction", Direction, DbType.String);
                }


                // Ordering by InstructionID gives callers a stable row order across calls.
                SQL.AppendLine(" ORDER BY InstructionID");

                return oConn.GetDataTable(SQL.ToString(), stParams);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Clearing both fields ends this call's use of the accessor and builder, so the
                // next method's null check opens a new accessor.
                oConn = null;
                SQL = null;
            }

        }


        /// <summary>
        /// Returns a short, fixed column set for one customer's SSIDefinition rows, with StartDate
        /// and EndDate as CONVERT style 106 text and the rows sorted by AccountType descending.
        /// Unlike DB_Read_SI_Details it takes no CustomerDetails flags, applies no other filter and
        /// joins no other table.
        /// </summary>
        internal DataTable DB_Read_SI_Details_ELI(string CustomerID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // Five slots are allocated, but only slot 0, the customer id, is filled.
                IDbDataParameter[] stParams = new IDbDataParameter[5];


                SQL.AppendLine("SELECT InstructionID,AccountType,SICurrency,SIDefault,AccountNo,Reason,Verified_YN,Verified_By,Verified_At,");
                SQL.AppendLine("convert(char(15),StartDate,106) as [StartDate],convert(char(15),EndDate,106) as [EndDate]");
                SQL.AppendLine(" ,(CASE WHEN ActivationFlag = '1' THEN 'Y' WHEN ActivationFlag = '0' THEN 'N' WHEN ActivationFlag = '2' THEN 'Dormant' END) AS ActivationFlag  ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CustomerId=@CustomerID ");
                stParams[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                SQL.AppendLine(" ORDER BY AccountType desc");
                return oConn.GetDataTable(SQL.ToString(), stParams);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }



        /// <summary>
        /// Deletes the SSIDefinition row of I_SSIDetails[0] after writing a D audit row; any
        /// further elements of the array are ignored. The audit row and the delete share one
        /// transaction on oConn, so when the delete fails the audit row is rolled back as well.
        /// Returns true only when both steps succeed; an exception rolls back and is rethrown.
        /// </summary>
        internal bool DB_Delete_CustomerSSI(SSIDefinitionDetails[] I_SSIDetails, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {

            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                IDbDataParameter[] stParams = new IDbDataParameter[4];

                SQL = new StringBuilder();
                SQL.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition ");
                SQL.AppendLine(" Where InstructionID=@SSIID");
                // Only the first element's InstructionID is used, converted to text because the
                // parameter is typed as a string.
                stParams[0] = oConn.GetINParameter("@SSIID", I_SSIDetails[0].InstructionID.ToString(), DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);            // TO Avoid XXL locking problem
                // The audit call receives oConn, so it joins this transaction instead of opening
                // its own. It runs first, so nothing is deleted when the log row cannot be
                // written.
                if (DB_Insert_Update_SSI_AuditTrail(I_SSIDetails, "D", UserID, GlobalServerDate, IPAddress, CustomerDetails, oConn) == true)                            // To Insert/Update audit Trail
                {
                    // The DELETE was built before the audit call; the audit method builds its text
                    // in a local builder, so the SQL field still holds the DELETE at this point.
                    if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // Any exception, whether from the audit or the delete, undoes the whole
                // transaction before it is rethrown.
                oConn.RollBackTransaction(true);
               
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        /// <summary>
        /// Method to Insert or Update SSI Details Audit Trail
        /// I_IUDType - "I" Insert, "U" Update, "D" Delete
        /// </summary>
        /// <param name="SSIDefinition"></param>
        /// <param name="I_IUDType"></param>
        /// <param name="UserID"></param>
        /// <param name="GlobalServerDate"></param>
        /// <param name="IPAddress"></param>
        /// <param name="CustomerDetails"></param>
        /// <returns></returns>
        internal bool DB_Insert_Update_SSI_AuditTrail(SSIDefinitionDetails[] SSIDefinition, string I_IUDType, string UserID, string GlobalServerDate, string IPAddress, PelroRio.DataContracts.Static.CustomerAccount.CustomerDetails CustomerDetails, IFINIQDBAccess I_dbConn)
        {
            // The SequenceId written into every log row of this call: 1 for an insert, and
            // MAX(SequenceId) plus one for an update or delete of the same InstructionID.
            int SequenceNo = 0;
            DataTable oDT = null;
            StringBuilder SQL = null;
            StringBuilder SQL1 = null;
            StringBuilder SQL2 = null;
            StringBuilder SQL3 = null;
            // True only when this method opened its own accessor and therefore owns the
            // transaction; when the caller passes a connection, commit and rollback are left to
            // the caller.
            bool retVal_CreateNewTransaction = false;

            try
            {
                SQL3 = new StringBuilder();
                SQL = new StringBuilder();
                SQL1 = new StringBuilder();
                SQL2 = new StringBuilder();

                // Passing a connection is how the transactional callers keep the log row inside
                // their own transaction; the connection is also stored in the shared oConn field.
                if (I_dbConn != null)
                {
                    retVal_CreateNewTransaction = false;
                    oConn = I_dbConn;
                }
                else
                {
                    // Without a caller's connection a new accessor is created and, since this
                    // method has no finally block, it stays in oConn after the method returns.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    retVal_CreateNewTransaction = true;
                }
                if (retVal_CreateNewTransaction)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                //Create StParameters for max InstructionId
                IDbDataParameter[] StParameter1 = new IDbDataParameter[2];
                // StParameter1 carries the single MAX lookup parameter and StParameter the log
                // insert parameters; both start small and are enlarged with Array.Resize before
                // the slots they need are filled.
                IDbDataParameter[] StParameter = new IDbDataParameter[4];

                // A null group number becomes empty text on the caller's object, and that is the
                // value bound later when the log table has SI_TD_Group_No.
                if (SSIDefinition[0].SI_TD_Group_No == null) { SSIDefinition[0].SI_TD_Group_No = ""; }
                #region SSIDefinition_Log Audit Trail
                // When the log table does not exist, no audit row is written and the method
                // reports success, committing only a transaction it opened itself.
                if (oConn.IsTableExists("SSIDefinition_Log"))
                {
                    // Only I, U and D, after trimming and in any letter case, select a branch; any
                    // other code leaves SequenceNo at 0 and adds no insert text.
                    if (I_IUDType.ToUpper().Trim() == "I")
                    { SequenceNo = 1; }
                    //'---------------------------- For Update and Delete ------------------
                    else if (I_IUDType.ToUpper().Trim() == "U" || I_IUDType.ToUpper().Trim() == "D")
                    {
                        // Reads the highest SequenceId already logged for this instruction, so
                        // each later change is numbered one above it.
                        SQL1.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition_Log ").Append(DB_Com_Methods.WNLC());
                        SQL1.AppendLine(" WHERE InstructionId=@InstructionID ");
                        StParameter1[0] = oConn.GetINParameter("@InstructionID", SSIDefinition[0].InstructionID.ToString(), DbType.String);

                        oDT = oConn.GetDataTable(SQL1.ToString(), StParameter1);

                        // Example: logged sequences 1, 2 and 3 give MAX 3 and SequenceNo 4; with
                        // no earlier rows MAX is null and SequenceNo is 1. An empty result table
                        // leaves SequenceNo at 0. Convert.ToInt16 throws above 32767, and the
                        // catch turns that into a false return.
                        if (oDT != null && oDT.Rows.Count != 0)
                        {
                            if (oDT.Rows[0].ItemArray[0] == DBNull.Value || oDT.Rows[0].ItemArray[0] == null)
                            { SequenceNo = 1; }
                            else
                            { SequenceNo = System.Convert.ToInt16(oDT.Rows[0].ItemArray[0]) + 1; }
                        }
                        oDT = null;
                    }
                    //'---------------------------------------------------------------------

                    SQL3 = new StringBuilder();

                    // SQL2 is the column list used by every log insert of this call. Its optional
                    // columns follow the CustomerDetails flags in the same order as the
                    // placeholders in SQL3, so a column added here needs a placeholder at the same
                    // position there.
                    SQL2.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition_Log (AuditId,InstructionID,CustomerId,SICurrency,Product,Direction,SIDefault,");
                    SQL2.AppendLine(" AccountNo,Bank,City,StartDate,EndDate,CustomerName,SIRule,AccountType,LedgerBalance,");
                    SQL2.AppendLine(" AvailableBalance,WarningFlag,ParentSSID,ActivationFlag,Swift_Code,AC_Tenor");

                    if (CustomerDetails.Created_At) { SQL2.AppendLine(" ,Created_At"); }
                    if (CustomerDetails.Created_By) { SQL2.AppendLine(" ,Created_By"); }
                    if (CustomerDetails.Updated_At) { SQL2.AppendLine(" ,Updated_At"); }
                    if (CustomerDetails.Updated_By) { SQL2.AppendLine(" ,Updated_By"); }
                    if (CustomerDetails.Deactivated_At) { SQL2.AppendLine(" ,Deactivated_At"); }
                    if (CustomerDetails.Deactivated_By) { SQL2.AppendLine(" ,Deactivated_By"); }
                    if (CustomerDetails.Verified_At) { SQL2.AppendLine(" ,Verified_At"); }
                    if (CustomerDetails.Verified_By) { SQL2.AppendLine(" ,Verified_By"); }
                    if (CustomerDetails.Verified_YN) { SQL2.AppendLine(" ,Verified_YN"); }
                    if (CustomerDetails.Intermediary_Bank_Code) { SQL2.AppendLine(" ,Intermediary_Bank_Code"); }
                    if (CustomerDetails.Intermediary_Bank_Name) { SQL2.AppendLine(" ,Intermediary_Bank_Name"); }
                    if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL2.AppendLine(" ,Intermediary_Bank_Cpty_AC_No"); }
                    if (CustomerDetails.CHIP_Code) { SQL2.AppendLine(" ,CHIP_Code"); }
                    if (CustomerDetails.SORT_Code) { SQL2.AppendLine(" ,SORT_Code"); }
                    if (CustomerDetails.Intermediary_CHIP_Code) { SQL2.AppendLine(" ,Intermediary_CHIP_Code"); }
                    if (CustomerDetails.Intermediary_SORT_Code) { SQL2.AppendLine(" ,Intermediary_SORT_Code"); }
                    if (CustomerDetails.Branch_Code) { SQL2.AppendLine(" ,Branch_Code"); }
                    if (CustomerDetails.Facility_Description) { SQL2.AppendLine(" ,Facility_Description"); }
                    if (CustomerDetails.Facility_Type) { SQL2.AppendLine(" ,Facility_Type"); }
                    if (CustomerDetails.Facility_link_No) { SQL2.AppendLine(" ,Facility_link_No"); }
                    if (CustomerDetails.AccountName) { SQL2.AppendLine(" ,AccountName"); }

                    // These trailing audit columns are filled by each branch with the action code,
                    // the user, the server date, five empty misc values, the IP address, an O or N
                    // flag and the SequenceId.
                    SQL2.AppendLine(",IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,");
                    SQL2.AppendLine("AuditMisc3,AuditMisc4,AuditMisc5,AuditIp,Old_New_Flag,SequenceId");

                    // The two schema-dependent columns close the list; each branch repeats the
                    // same ColumnExists checks when it adds their values, which keeps the column
                    // and value counts equal.
                    if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { SQL2.AppendLine(" ,SI_TD_Group_No "); }
                    if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { SQL2.AppendLine(" ,Product_Type "); }

                    SQL2.AppendLine(" )");

                    // StParameter1 is enlarged here but not filled any further.
                    Array.Resize(ref StParameter1, 43);

                    // SQL3 holds the value placeholders for the instruction's own columns, in the
                    // same order as SQL2. AuditId is not among them because each branch writes it
                    // as a literal in front.
                    SQL3.AppendLine("@InstructionID");
                    SQL3.AppendLine(" ,@CustomerId");
                    SQL3.AppendLine(" ,@SICurrency");
                    SQL3.AppendLine(" ,@Product");
                    SQL3.AppendLine(" ,@Direction");
                    SQL3.AppendLine(" ,@SIDefault");
                    SQL3.AppendLine(" ,@AccountNo");
                    SQL3.AppendLine(" ,@Bank");
                    SQL3.AppendLine(" ,@City");
                    SQL3.AppendLine(" ,@StartDate");
                    SQL3.AppendLine(" ,@EndDate");
                    SQL3.AppendLine(" ,@CustomerName ");
                    SQL3.AppendLine(" ,@SIRule");
                    SQL3.AppendLine(" ,@AccountType");
                    SQL3.AppendLine(" ,@LedgerBalance ");
                    SQL3.AppendLine(" ,@AvailableBalance");
                    SQL3.AppendLine(" ,@WarningFlag");
                    SQL3.AppendLine(" ,@ParentSSId ");
                    SQL3.AppendLine(" ,@ActivationFlag");
                    SQL3.AppendLine(" ,@Swift_Code");
                    SQL3.AppendLine(" ,@AC_Tenor ");


                    // These placeholders mirror the optional columns of SQL2 one for one and are
                    // driven by the same flags.
                    if (CustomerDetails.Created_At) { SQL3.AppendLine(" ,@Created_At"); }
                    if (CustomerDetails.Created_By) { SQL3.AppendLine(" ,@Created_By"); }
                    if (CustomerDetails.Updated_At) { SQL3.AppendLine(" ,@Updated_At"); }
                    if (CustomerDetails.Updated_By) { SQL3.AppendLine(" ,@Updated_By"); }
                    if (CustomerDetails.Deactivated_At) { SQL3.AppendLine(" ,@Deactivated_At"); }
                    if (CustomerDetails.Deactivated_By) { SQL3.AppendLine(" ,@Deactivated_By"); }
                    if (CustomerDetails.Verified_At) { SQL3.AppendLine(" ,@Verified_At"); }
                    if (CustomerDetails.Verified_By) { SQL3.AppendLine(" ,@Verified_By"); }
                    if (CustomerDetails.Verified_YN) { SQL3.AppendLine(" ,@Verified_YN"); }
                    if (CustomerDetails.Intermediary_Bank_Code) { SQL3.AppendLine(" ,@Intermediary_Bank_Code"); }
                    if (CustomerDetails.Intermediary_Bank_Name) { SQL3.AppendLine(" ,@Intermediary_Bank_Name"); }
                    if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL3.AppendLine(" ,@Intermediary_Bank_Cpty_AC_No"); }
                    if (CustomerDetails.CHIP_Code) { SQL3.AppendLine(" ,@CHIP_Code"); }
                    if (CustomerDetails.SORT_Code) { SQL3.AppendLine(" ,@SORT_Code"); }
                    if (CustomerDetails.Intermediary_CHIP_Code) { SQL3.AppendLine(" ,@Intermediary_CHIP_Code"); }
                    if (CustomerDetails.Intermediary_SORT_Code) { SQL3.AppendLine(" ,@Intermediary_SORT_Code"); }
                    if (CustomerDetails.Branch_Code) { SQL3.AppendLine(" ,@Branch_Code"); }
                    if (CustomerDetails.Facility_Description) { SQL3.AppendLine(" ,@Facility_Description"); }
                    if (CustomerDetails.Facility_Type) { SQL3.AppendLine(" ,@Facility_Type"); }
                    if (CustomerDetails.Facility_link_No) { SQL3.AppendLine(" ,@Facility_link_No"); }
                    if (CustomerDetails.AccountName) { SQL3.AppendLine(" ,@AccountName"); }

                    //If Insert statement
                    if (I_IUDType.ToUpper().Trim() == "I")
                    {
                        // AuditId is fetched with GetNextValue and concatenated as a number
                        // literal, ahead of the placeholders taken from SQL3.
                        SQL.AppendLine(SQL2.ToString()).Append(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "SSIDefinition_Log", "AuditId").ToString());
                        SQL.AppendLine(",").Append(SQL3);
                        // The action code, user and server date fill IUDType, AuditActionBy and
                        // AuditActionAt; the five empty strings fill AuditMisc1 to AuditMisc5, and
                        // N marks this row as the new state.
                        SQL.AppendLine(",'I',@UserID ,@GlobalServerDate");
                        SQL.AppendLine(",'','','','','',@IPAddress ,'N',@SequenceID ");
                        if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { SQL.AppendLine(" ,@SI_TD_Group_No "); }
                        if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { SQL.AppendLine(" ,@Product_Type "); }

                        SQL.AppendLine(")");

                        // Slots 0 to 46 are always bound, while slots 47 and 48 are filled only
                        // when their log columns exist, matching the placeholders appended just
                        // above.
                        Array.Resize(ref StParameter, 49);
                        StParameter[0] = oConn.GetINParameter("@InstructionID", SSIDefinition[0].InstructionID.ToString(), DbType.String);
                        StParameter[1] = oConn.GetINParameter("@CustomerId", SSIDefinition[0].CustomerId.ToString(), DbType.String);
                        StParameter[2] = oConn.GetINParameter("@SICurrency", SSIDefinition[0].SICurrency, DbType.String);
                        StParameter[3] = oConn.GetINParameter("@Product", SSIDefinition[0].Product, DbType.String);
                        StParameter[4] = oConn.GetINParameter("@Direction", SSIDefinition[0].Direction, DbType.String);
                        StParameter[5] = oConn.GetINParameter("@SIDefault", SSIDefinition[0].SIDefault, DbType.String);
                        StParameter[6] = oConn.GetINParameter("@AccountNo", SSIDefinition[0].AccountNo, DbType.String);
                        StParameter[7] = oConn.GetINParameter("@Bank", SSIDefinition[0].Bank, DbType.String);
                        StParameter[8] = oConn.GetINParameter("@City", SSIDefinition[0].City, DbType.String);
                        // Dates pass through Core_Date.PelroRioDate as strings before binding,
                        // because every parameter in this statement is typed DbType.String.
                        StParameter[9] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDefinition[0].StartDate.ToString()), DbType.String);
                        StParameter[10] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDefinition[0].EndDate.ToString()), DbType.String);
                        StParameter[11] = oConn.GetINParameter("@CustomerName", SSIDefinition[0].CustomerName, DbType.String);
                        StParameter[12] = oConn.GetINParameter("@SIRule", SSIDefinition[0].SIRule, DbType.String);
                        StParameter[13] = oConn.GetINParameter("@AccountType", SSIDefinition[0].AccountType, DbType.String);
                        StParameter[14] = oConn.GetINParameter("@LedgerBalance", SSIDefinition[0].LedgerBalance.ToString(), DbType.String);
                        StParameter[15] = oConn.GetINParameter("@AvailableBalance", SSIDefinition[0].AvailableBalance, DbType.String);
                        StParameter[16] = oConn.GetINParameter("@WarningFlag", SSIDefinition[0].WarningFlag, DbType.String);
                        StParameter[17] = oConn.GetINParameter("@ParentSSId", SSIDefinition[0].ParentSSID.ToString(), DbType.String);
                        StParameter[18] = oConn.GetINParameter("@ActivationFlag", SSIDefinition[0].ActivationFlag.ToString(), DbType.String);
                        StParameter[19] = oConn.GetINParameter("@Swift_Code", SSIDefinition[0].Swift_Code, DbType.String);
                        StParameter[20] = oConn.GetINParameter("@AC_Tenor", SSIDefinition[0].AC_Tenor, DbType.String);

                        StParameter[21] = oConn.GetINParameter("@Reason", SSIDefinition[0].Reason, DbType.String);



                        StParameter[22] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDate(SSIDefinition[0].Created_At.ToString()), DbType.String);
                        StParameter[23] = oConn.GetINParameter("@Created_By", SSIDefinition[0].Created_By, DbType.String);
                        StParameter[24] = oConn.GetINParameter("@Updated_At", Core_Date.PelroRioDate(SSIDefinition[0].Updated_At.ToString()), DbType.String);
                        StParameter[25] = oConn.GetINParameter("@Updated_By", SSIDefinition[0].Updated_By, DbType.String);
                        StParameter[26] = oConn.GetINParameter("@Deactivated_At", Core_Date.PelroRioDate(SSIDefinition[0].Deactivated_At.ToString()), DbType.String);
                        StParameter[27] = oConn.GetINParameter("@Deactivated_By", SSIDefinition[0].Deactivated_By, DbType.String);
                        StParameter[28] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDate(SSIDefinition[0].Verified_At.ToString()), DbType.String);
                        StParameter[29] = oConn.GetINParameter("@Verified_By", SSIDefinition[0].Verified_By, DbType.String);
                        StParameter[30] = oConn.GetINParameter("@Verified_YN", SSIDefinition[0].Verified_YN, DbType.String);
                        StParameter[31] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDefinition[0].Intermediary_Bank_Code, DbType.String);
                        StParameter[32] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDefinition[0].Intermediary_Bank_Name, DbType.String);
                        StParameter[33] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDefinition[0].Intermediary_Bank_Cpty_AC_No, DbType.String);
                        StParameter[34] = oConn.GetINParameter("@CHIP_Code", SSIDefinition[0].CHIP_Code, DbType.String);
                        StParameter[35] = oConn.GetINParameter("@SORT_Code", SSIDefinition[0].SORT_Code, DbType.String);
                        StParameter[36] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDefinition[0].Intermediary_CHIP_Code, DbType.String);
                        StParameter[37] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDefinition[0].Intermediary_SORT_Code, DbType.String);
                        StParameter[38] = oConn.GetINParameter("@Branch_Code", SSIDefinition[0].Branch_Code, DbType.String);

                        StParameter[39] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                        StParameter[40] = oConn.GetINParameter("@GlobalServerDate", GlobalServerDate, DbType.String);
                        StParameter[41] = oConn.GetINParameter("@IPAddress", IPAddress, DbType.String);
                        StParameter[42] = oConn.GetINParameter("@SequenceID", SequenceNo.ToString(), DbType.String);
                        StParameter[43] = oConn.GetINParameter("@AccountName", SSIDefinition[0].AccountName, DbType.String);
                        StParameter[44] = oConn.GetINParameter("@Facility_Description", SSIDefinition[0].Facility_Description, DbType.String);
                        StParameter[45] = oConn.GetINParameter("@Facility_Type", SSIDefinition[0].Facility_Type, DbType.String);
                        StParameter[46] = oConn.GetINParameter("@Facility_link_No", SSIDefinition[0].Facility_link_No, DbType.String);
                        if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { StParameter[47] = oConn.GetINParameter("@SI_TD_Group_No", SSIDefinition[0].SI_TD_Group_No, DbType.String); }
                        if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { StParameter[48] = oConn.GetINParameter("@Product_Type", SSIDefinition[0].Product_Type, DbType.String); }


                    }
                    //selection between the Update and the Delete
                    else if (I_IUDType.ToUpper().Trim() == "U")
                    {
                        // An update writes two log rows with the same SequenceNo: first one
                        // flagged O, then one flagged N. The lookup built here reads the stored
                        // row for this InstructionID into lstSSIDefinitionDetails.
                        SQL = new StringBuilder();
                        SQL.AppendLine("SELECT InstructionID,CustomerId,SICurrency,Product,Direction,SIDefault,");
                        SQL.AppendLine("AccountNo,Bank,City,StartDate,EndDate,CustomerName,SIRule,AccountType,LedgerBalance,");
                        SQL.AppendLine("AvailableBalance,WarningFlag,ParentSSID,ActivationFlag,Swift_Code,AC_Tenor,");
                        SQL.AppendLine("Created_At,Created_By,Updated_At,Updated_By,");
                        SQL.AppendLine("Verified_At,Verified_By,Reason,Deactivated_At,Deactivated_By ");


                        Array.Resize(ref StParameter, 14);

                        if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,@Verified_YN"); StParameter[0] = oConn.GetINParameter("@Verified_YN", SSIDefinition[0].Verified_YN, DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" ,@Intermediary_Bank_Code"); StParameter[1] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDefinition[0].Intermediary_Bank_Code, DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" ,@Intermediary_Bank_Name"); StParameter[2] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDefinition[0].Intermediary_Bank_Name, DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,@Intermediary_Bank_Cpty_AC_No"); StParameter[3] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDefinition[0].Intermediary_Bank_Cpty_AC_No, DbType.String); }
                        if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,@CHIP_Code"); StParameter[4] = oConn.GetINParameter("@CHIP_Code", SSIDefinition[0].CHIP_Code, DbType.String); }
                        if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,@SORT_Code"); StParameter[5] = oConn.GetINParameter("@SORT_Code", SSIDefinition[0].SORT_Code, DbType.String); }
                        if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,@Intermediary_CHIP_Code"); StParameter[6] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDefinition[0].Intermediary_CHIP_Code, DbType.String); }
                        if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,@Intermediary_SORT_Code"); StParameter[7] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDefinition[0].Intermediary_SORT_Code, DbType.String); }
                        if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,@Branch_Code"); StParameter[8] = oConn.GetINParameter("@Branch_Code", SSIDefinition[0].Branch_Code, DbType.String); }
                        if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,@Facility_Description"); StParameter[9] = oConn.GetINParameter("@Facility_Description", SSIDefinition[0].Facility_Description, DbType.String); }
                        if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,@Facility_Type"); StParameter[10] = oConn.GetINParameter("@Facility_Type", SSIDefinition[0].Facility_Type, DbType.String); }
                        if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,@Facility_link_No"); StParameter[11] = oConn.GetINParameter("@Facility_link_No", SSIDefinition[0].Facility_link_No, DbType.String); }
                        if (CustomerDetails.AccountName) { SQL.AppendLine(" ,@AccountName"); StParameter[12] = oConn.GetINParameter("@AccountName", SSIDefinition[0].AccountName, DbType.String); }

                        SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SI ").Append(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE SI.InstructionId = @InstructionID ");
                        StParameter[13] = oConn.GetINParameter("@InstructionID", SSIDefinition[0].InstructionID.ToString(), DbType.String);
                        oDT = oConn.GetDataTable(SQL.ToString(), StParameter);

                        SSIDefinitionDetails[] lstSSIDefinitionDetails = oDT.ToList<SSIDefinitionDetails>().ToArray();

                        if (lstSSIDefinitionDetails.Length != 0)
                        {
                            SQL = new StringBuilder();
                        }
                        // The parameter array goes back to 49 slots for the O row insert.
                        Array.Resize(ref StParameter, 49);

                        // This O row lists its placeholders inline instead of reusing SQL3; their
                        // order still has to match the column list in SQL2.
                        SQL.AppendLine(SQL2.ToString()).Append(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "SSIDefinition_Log", "AuditId").ToString());
                        SQL.AppendLine(" , @InstructionID");
                        SQL.AppendLine(" , @CustomerId");
                        SQL.AppendLine(" , @SICurrency");
                        SQL.AppendLine(" , @Product");
                        SQL.AppendLine(" , @Direction");
                        SQL.AppendLine(" , @SIDefault");
                        SQL.AppendLine(" , @AccountNo");
                        SQL.AppendLine(" , @Bank");
                        SQL.AppendLine(" , @City");
                        SQL.AppendLine(" , @StartDate");
                        SQL.AppendLine(" , @EndDate");
                        SQL.AppendLine(" , @CustomerName");
                        SQL.AppendLine(" , @SIRule");
                        SQL.AppendLine(" , @AccountType");
                        SQL.AppendLine(" , @LedgerBalance");
                        SQL.AppendLine(" , @AvailableBalance");
                        SQL.AppendLine(" , @WarningFlag");
                        SQL.AppendLine(" , @ParentSSID");
                        SQL.AppendLine(" , @ActivationFlag");
                        SQL.AppendLine(" , @Swift_Code");
                        SQL.AppendLine(" , @AC_Tenor");

                        // Either branch appends @Created_At; the first one also clears Created_At
                        // on the fetched row.
                        if (CustomerDetails.Created_At) 
                        {
                            if (IsNullEmptyNothing(CustomerDetails.Created_At))
                            {
                                SQL.AppendLine(" ,@Created_At");
                                lstSSIDefinitionDetails[0].Created_At = null;
                            }
                            else
                            {
                                SQL.AppendLine(" ,@Created_At");
                            }

                        }
                        if (CustomerDetails.Created_By) { SQL.AppendLine(" ,@Created_By"); }
                        if (CustomerDetails.Updated_At)
                        {
                            if (IsNullEmptyNothing(CustomerDetails.Updated_At))
                            {
                                SQL.AppendLine(" ,@Updated_At");
                                lstSSIDefinitionDetails[0].Updated_At = null;
                            }
                            else
                            {
                                SQL.AppendLine(" ,@Updated_At");
                            }
                        }
                        if (CustomerDetails.Updated_By) { SQL.AppendLine(" ,@Updated_By"); }
                        if (CustomerDetails.Deactivated_At) 
                        {
                            if (IsNullEmptyNothing(CustomerDetails.Deactivated_At))
                            {
                                SQL.AppendLine(" ,@Deactivated_At");
                                lstSSIDefinitionDetails[0].Deactivated_At = null;
                            }
                            else
                            {
                                SQL.AppendLine(" ,@Deactivated_At");
                            }
                        }
                        if (CustomerDetails.Deactivated_By) { SQL.AppendLine(" ,@Deactivated_By"); }
                        if (CustomerDetails.Verified_At) 
                        {
                            if (IsNullEmptyNothing(CustomerDetails.Verified_At))
                            {
                                SQL.AppendLine(" ,@Verified_At");
                                lstSSIDefinitionDetails[0].Verified_At = null;
                            }
                            else
                            {
                                SQL.AppendLine(" ,@Verified_At");
                            }
                        }

                        if (CustomerDetails.Verified_By) { SQL.AppendLine(" ,@Verified_By"); }
                        if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,@Verified_YN"); }
                        if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" ,@Intermediary_Bank_Code"); }
                        if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" ,@Intermediary_Bank_Name"); }
                        if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,@Intermediary_Bank_Cpty_AC_No"); }
                        if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,@CHIP_Code"); }
                        if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,@SORT_Code"); }
                        if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,@Intermediary_CHIP_Code"); }
                        if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,@Intermediary_SORT_Code"); }
                        if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,@Branch_Code"); }
                        if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,@Facility_Description"); }
                        if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,@Facility_Type"); }
                        if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,@Facility_link_No"); }
                        if (CustomerDetails.AccountName) { SQL.AppendLine(" ,@AccountName"); }

                        // U is the action code, and O marks this row as the state before the
                        // change.
                        SQL.AppendLine(",'U',@UserID ,@GlobalServerDate");
                        SQL.AppendLine(",'','','','','',@IPAddress ,'O',@SequenceID ");
                        if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { SQL.AppendLine(" ,@SI_TD_Group_No "); }
                        if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { SQL.AppendLine(" ,@Product_Type "); }

                        SQL.AppendLine(")");

                        // The values of the O row are bound from the caller's SSIDefinition[0],
                        // the same source that the N row uses.
                        StParameter[0] = oConn.GetINParameter("@InstructionID", SSIDefinition[0].InstructionID.ToString(), DbType.String);
                        StParameter[1] = oConn.GetINParameter("@CustomerId", SSIDefinition[0].CustomerId.ToString(), DbType.String);
                        StParameter[2] = oConn.GetINParameter("@SICurrency", SSIDefinition[0].SICurrency, DbType.String);
                        StParameter[3] = oConn.GetINParameter("@Product", SSIDefinition[0].Product, DbType.String);
                        StParameter[4] = oConn.GetINParameter("@Direction", SSIDefinition[0].Direction, DbType.String);
                        StParameter[5] = oConn.GetINParameter("@SIDefault", SSIDefinition[0].SIDefault, DbType.String);
                        StParameter[6] = oConn.GetINParameter("@AccountNo", SSIDefinition[0].AccountNo, DbType.String);
                        StParameter[7] = oConn.GetINParameter("@Bank", SSIDefinition[0].Bank, DbType.String);
                        StParameter[8] = oConn.GetINParameter("@City", SSIDefinition[0].City, DbType.String);
                        StParameter[9] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDefinition[0].StartDate.ToString()), DbType.String);
                        StParameter[10] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDefinition[0].EndDate.ToString()), DbType.String);
                        StParameter[11] = oConn.GetINParameter("@CustomerName", SSIDefinition[0].CustomerName, DbType.String);
                        StParameter[12] = oConn.GetINParameter("@SIRule", SSIDefinition[0].SIRule, DbType.String);
                        StParameter[13] = oConn.GetINParameter("@AccountType", SSIDefinition[0].AccountType, DbType.String);
                        StParameter[14] = oConn.GetINParameter("@LedgerBalance", SSIDefinition[0].LedgerBalance.ToString(), DbType.String);
                        StParameter[15] = oConn.GetINParameter("@AvailableBalance", SSIDefinition[0].AvailableBalance, DbType.String);
                        StParameter[16] = oConn.GetINParameter("@WarningFlag", SSIDefinition[0].WarningFlag, DbType.String);
                        StParameter[17] = oConn.GetINParameter("@ParentSSId", SSIDefinition[0].ParentSSID.ToString(), DbType.String);
                        StParameter[18] = oConn.GetINParameter("@ActivationFlag", SSIDefinition[0].ActivationFlag.ToString(), DbType.String);
                        StParameter[19] = oConn.GetINParameter("@Swift_Code", SSIDefinition[0].Swift_Code, DbType.String);
                        StParameter[20] = oConn.GetINParameter("@AC_Tenor", SSIDefinition[0].AC_Tenor, DbType.String);

                        StParameter[21] = oConn.GetINParameter("@Reason", SSIDefinition[0].Reason, DbType.String);



                        // Created_At is passed as ToString() output without
                        // Core_Date.PelroRioDate, unlike the other dates in this branch.
                        StParameter[22] = oConn.GetINParameter("@Created_At", SSIDefinition[0].Created_At.ToString(), DbType.String);
                        StParameter[23] = oConn.GetINParameter("@Created_By", SSIDefinition[0].Created_By, DbType.String);
                        StParameter[24] = oConn.GetINParameter("@Updated_At", Core_Date.PelroRioDate(SSIDefinition[0].Updated_At.ToString()), DbType.String);
                        StParameter[25] = oConn.GetINParameter("@Updated_By", SSIDefinition[0].Updated_By, DbType.String);
                        StParameter[26] = oConn.GetINParameter("@Deactivated_At", Core_Date.PelroRioDate(SSIDefinition[0].Deactivated_At.ToString()), DbType.String);
                        StParameter[27] = oConn.GetINParameter("@Deactivated_By", SSIDefinition[0].Deactivated_By, DbType.String);
                        StParameter[28] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDate(SSIDefinition[0].Verified_At.ToString()), DbType.String);
                        StParameter[29] = oConn.GetINParameter("@Verified_By", SSIDefinition[0].Verified_By, DbType.String);
                        StParameter[30] = oConn.GetINParameter("@Verified_YN", SSIDefinition[0].Verified_YN, DbType.String);
                        StParameter[31] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDefinition[0].Intermediary_Bank_Code, DbType.String);
                        StParameter[32] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDefinition[0].Intermediary_Bank_Name, DbType.String);
                        StParameter[33] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDefinition[0].Intermediary_Bank_Cpty_AC_No, DbType.String);
                        StParameter[34] = oConn.GetINParameter("@CHIP_Code", SSIDefinition[0].CHIP_Code, DbType.String);
                        StParameter[35] = oConn.GetINParameter("@SORT_Code", SSIDefinition[0].SORT_Code, DbType.String);
                        StParameter[36] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDefinition[0].Intermediary_CHIP_Code, DbType.String);
                        StParameter[37] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDefinition[0].Intermediary_SORT_Code, DbType.String);
                        StParameter[38] = oConn.GetINParameter("@Branch_Code", SSIDefinition[0].Branch_Code, DbType.String);

                        StParameter[39] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                        StParameter[40] = oConn.GetINParameter("@GlobalServerDate", GlobalServerDate, DbType.String);
                        StParameter[41] = oConn.GetINParameter("@IPAddress", IPAddress, DbType.String);
                        StParameter[42] = oConn.GetINParameter("@SequenceID", SequenceNo.ToString(), DbType.String);
                        StParameter[43] = oConn.GetINParameter("@AccountName", SSIDefinition[0].AccountName, DbType.String);
                        StParameter[44] = oConn.GetINParameter("@Facility_Description", SSIDefinition[0].Facility_Description, DbType.String);
                        StParameter[45] = oConn.GetINParameter("@Facility_Type", SSIDefinition[0].Facility_Type, DbType.String);
                        StParameter[46] = oConn.GetINParameter("@Facility_link_No", SSIDefinition[0].Facility_link_No, DbType.String);
                        if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { StParameter[47] = oConn.GetINParameter("@SI_TD_Group_No", SSIDefinition[0].SI_TD_Group_No, DbType.String); }
                        if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { StParameter[48] = oConn.GetINParameter("@Product_Type", SSIDefinition[0].Product_Type, DbType.String); }

                        // The O row is written here; the N row is built only when this insert
                        // succeeds and is then executed by the common ExecuteSQL after the
                        // branches.
                        if (oConn.ExecuteSQL(SQL.ToString(), StParameter))
                        {
                            SQL = new StringBuilder();
                            // A fresh AuditId is fetched for the N row, so the two rows of one
                            // update have different AuditIds but share the same SequenceId.
                            SQL.AppendLine(SQL2.ToString()).Append(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "SSIDefinition_Log", "AuditId").ToString());
                            SQL.AppendLine(",").Append(SQL3);
                            SQL.AppendLine(",'U',@UserID ,@GlobalServerDate");
                            SQL.AppendLine(",'','','','','',@IPAddress ,'N',@SequenceID ");
                            if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { SQL.AppendLine(",@SI_TD_Group_No "); }
                            if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { SQL.AppendLine(",@Product_Type "); }

                            SQL.AppendLine(")");

                            Array.Resize(ref StParameter, 49);

                            StParameter[0] = oConn.GetINParameter("@InstructionID", SSIDefinition[0].InstructionID.ToString(), DbType.String);
                            StParameter[1] = oConn.GetINParameter("@CustomerId", SSIDefinition[0].CustomerId.ToString(), DbType.String);
                            StParameter[2] = oConn.GetINParameter("@SICurrency", SSIDefinition[0].SICurrency, DbType.String);
                            StParameter[3] = oConn.GetINParameter("@Product", SSIDefinition[0].Product, DbType.String);
                            StParameter[4] = oConn.GetINParameter("@Direction", SSIDefinition[0].Direction, DbType.String);
                            StParameter[5] = oConn.GetINParameter("@SIDefault", SSIDefinition[0].SIDefault, DbType.String);
                            StParameter[6] = oConn.GetINParameter("@AccountNo", SSIDefinition[0].AccountNo, DbType.String);
                            StParameter[7] = oConn.GetINParameter("@Bank", SSIDefinition[0].Bank, DbType.String);
                            StParameter[8] = oConn.GetINParameter("@City", SSIDefinition[0].City, DbType.String);
                            StParameter[9] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDefinition[0].StartDate.ToString()), DbType.String);
                            StParameter[10] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDefinition[0].EndDate.ToString()), DbType.String);
                            StParameter[11] = oConn.GetINParameter("@CustomerName", SSIDefinition[0].CustomerName, DbType.String);
                            StParameter[12] = oConn.GetINParameter("@SIRule", SSIDefinition[0].SIRule, DbType.String);
                            StParameter[13] = oConn.GetINParameter("@AccountType", SSIDefinition[0].AccountType, DbType.String);
                            StParameter[14] = oConn.GetINParameter("@LedgerBalance", SSIDefinition[0].LedgerBalance.ToString(), DbType.String);
                            StParameter[15] = oConn.GetINParameter("@AvailableBalance", SSIDefinition[0].AvailableBalance, DbType.String);
                            StParameter[16] = oConn.GetINParameter("@WarningFlag", SSIDefinition[0].WarningFlag, DbType.String);
                            StParameter[17] = oConn.GetINParameter("@ParentSSId", SSIDefinition[0].ParentSSID.ToString(), DbType.String);
                            StParameter[18] = oConn.GetINParameter("@ActivationFlag", SSIDefinition[0].ActivationFlag.ToString(), DbType.String);
                            StParameter[19] = oConn.GetINParameter("@Swift_Code", SSIDefinition[0].Swift_Code, DbType.String);
                            StParameter[20] = oConn.GetINParameter("@AC_Tenor", SSIDefinition[0].AC_Tenor, DbType.String);

                            StParameter[21] = oConn.GetINParameter("@Reason", SSIDefinition[0].Reason, DbType.String);



                            StParameter[22] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDate(SSIDefinition[0].Created_At.ToString()), DbType.String);
                            StParameter[23] = oConn.GetINParameter("@Created_By", SSIDefinition[0].Created_By, DbType.String);
                            StParameter[24] = oConn.GetINParameter("@Updated_At", Core_Date.PelroRioDate(SSIDefinition[0].Updated_At.ToString()), DbType.String);
                            StParameter[25] = oConn.GetINParameter("@Updated_By", SSIDefinition[0].Updated_By, DbType.String);
                            StParameter[26] = oConn.GetINParameter("@Deactivated_At", Core_Date.PelroRioDate(SSIDefinition[0].Deactivated_At.ToString()), DbType.String);
                            StParameter[27] = oConn.GetINParameter("@Deactivated_By", SSIDefinition[0].Deactivated_By, DbType.String);
                            StParameter[28] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDate(SSIDefinition[0].Verified_At.ToString()), DbType.String);
                            StParameter[29] = oConn.GetINParameter("@Verified_By", SSIDefinition[0].Verified_By, DbType.String);
                            StParameter[30] = oConn.GetINParameter("@Verified_YN", SSIDefinition[0].Verified_YN, DbType.String);
                            StParameter[31] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDefinition[0].Intermediary_Bank_Code, DbType.String);
                            StParameter[32] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDefinition[0].Intermediary_Bank_Name, DbType.String);
                            StParameter[33] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDefinition[0].Intermediary_Bank_Cpty_AC_No, DbType.String);
                            StParameter[34] = oConn.GetINParameter("@CHIP_Code", SSIDefinition[0].CHIP_Code, DbType.String);
                            StParameter[35] = oConn.GetINParameter("@SORT_Code", SSIDefinition[0].SORT_Code, DbType.String);
                            StParameter[36] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDefinition[0].Intermediary_CHIP_Code, DbType.String);
                            StParameter[37] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDefinition[0].Intermediary_SORT_Code, DbType.String);
                            StParameter[38] = oConn.GetINParameter("@Branch_Code", SSIDefinition[0].Branch_Code, DbType.String);

                            StParameter[39] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                            StParameter[40] = oConn.GetINParameter("@GlobalServerDate", GlobalServerDate, DbType.String);
                            StParameter[41] = oConn.GetINParameter("@IPAddress", IPAddress, DbType.String);
                            StParameter[42] = oConn.GetINParameter("@SequenceID", SequenceNo.ToString(), DbType.String);
                            StParameter[43] = oConn.GetINParameter("@AccountName", SSIDefinition[0].AccountName, DbType.String);
                            StParameter[44] = oConn.GetINParameter("@Facility_Description", SSIDefinition[0].Facility_Description, DbType.String);
                            StParameter[45] = oConn.GetINParameter("@Facility_Type", SSIDefinition[0].Facility_Type, DbType.String);
                            StParameter[46] = oConn.GetINParameter("@Facility_link_No", SSIDefinition[0].Facility_link_No, DbType.String);
                            if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { StParameter[47] = oConn.GetINParameter("@SI_TD_Group_No", SSIDefinition[0].SI_TD_Group_No, DbType.String); }
                            if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { StParameter[48] = oConn.GetINParameter("@Product_Type", SSIDefinition[0].Product_Type, DbType.String); }

                        }
                    }

                    else if (I_IUDType.ToUpper().Trim() == "D")
                    {
                        // A delete logs a single row, flagged O, with action code D, holding the
                        // state being removed.
                        SQL = new StringBuilder();
                        SQL.AppendLine(SQL2.ToString()).Append(" VALUES (" + DB_Com_Methods.GetNextValue(oConn, "SSIDefinition_Log", "AuditId").ToString());
                        SQL.AppendLine(",").Append(SQL3);
                        SQL.AppendLine(",'D',@UserID ,@GlobalServerDate");
                        SQL.AppendLine(",'','','','','',@IPAddress ,'O',@SequenceID ");
                        if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { SQL.AppendLine(",@SI_TD_Group_No "); }
                        if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { SQL.AppendLine(",@Product_Type "); }
                        SQL.AppendLine(")");

                        Array.Resize(ref StParameter, 49);

                        StParameter[0] = oConn.GetINParameter("@InstructionID", SSIDefinition[0].InstructionID.ToString(), DbType.String);
                        StParameter[1] = oConn.GetINParameter("@CustomerId", SSIDefinition[0].CustomerId.ToString(), DbType.String);
                        StParameter[2] = oConn.GetINParameter("@SICurrency", SSIDefinition[0].SICurrency, DbType.String);
                        StParameter[3] = oConn.GetINParameter("@Product", SSIDefinition[0].Product, DbType.String);
                        StParameter[4] = oConn.GetINParameter("@Direction", SSIDefinition[0].Direction, DbType.String);
                        StParameter[5] = oConn.GetINParameter("@SIDefault", SSIDefinition[0].SIDefault, DbType.String);
                        StParameter[6] = oConn.GetINParameter("@AccountNo", SSIDefinition[0].AccountNo, DbType.String);
                        StParameter[7] = oConn.GetINParameter("@Bank", SSIDefinition[0].Bank, DbType.String);
                        StParameter[8] = oConn.GetINParameter("@City", SSIDefinition[0].City, DbType.String);
                        // The 'D' branch formats dates with PelroRioDateTime, and also
                        // GlobalServerDate at slot 40. The 'I' and 'U' branches use PelroRioDate
                        // or the raw string.
                        StParameter[9] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDateTime(SSIDefinition[0].StartDate.ToString()), DbType.String);
                        StParameter[10] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDateTime(SSIDefinition[0].EndDate.ToString()), DbType.String);
                        StParameter[11] = oConn.GetINParameter("@CustomerName", SSIDefinition[0].CustomerName, DbType.String);
                        StParameter[12] = oConn.GetINParameter("@SIRule", SSIDefinition[0].SIRule, DbType.String);
                        StParameter[13] = oConn.GetINParameter("@AccountType", SSIDefinition[0].AccountType, DbType.String);
                        StParameter[14] = oConn.GetINParameter("@LedgerBalance", SSIDefinition[0].LedgerBalance.ToString(), DbType.String);
                        StParameter[15] = oConn.GetINParameter("@AvailableBalance", SSIDefinition[0].AvailableBalance, DbType.String);
                        StParameter[16] = oConn.GetINParameter("@WarningFlag", SSIDefinition[0].WarningFlag, DbType.String);
                        StParameter[17] = oConn.GetINParameter("@ParentSSId", SSIDefinition[0].ParentSSID.ToString(), DbType.String);
                        StParameter[18] = oConn.GetINParameter("@ActivationFlag", SSIDefinition[0].ActivationFlag.ToString(), DbType.String);
                        StParameter[19] = oConn.GetINParameter("@Swift_Code", SSIDefinition[0].Swift_Code, DbType.String);
                        StParameter[20] = oConn.GetINParameter("@AC_Tenor", SSIDefinition[0].AC_Tenor, DbType.String);

                        StParameter[21] = oConn.GetINParameter("@Reason", SSIDefinition[0].Reason, DbType.String);



                        StParameter[22] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(SSIDefinition[0].Created_At.ToString()), DbType.String);
                        StParameter[23] = oConn.GetINParameter("@Created_By", SSIDefinition[0].Created_By, DbType.String);
                        StParameter[24] = oConn.GetINParameter("@Updated_At", SSIDefinition[0].Updated_At.ToString(), DbType.String);
                        StParameter[25] = oConn.GetINParameter("@Updated_By", SSIDefinition[0].Updated_By, DbType.String);
                        StParameter[26] = oConn.GetINParameter("@Deactivated_At", SSIDefinition[0].Deactivated_At.ToString(), DbType.String);
                        StParameter[27] = oConn.GetINParameter("@Deactivated_By", SSIDefinition[0].Deactivated_By, DbType.String);
                        StParameter[28] = oConn.GetINParameter("@Verified_At", SSIDefinition[0].Verified_At.ToString(), DbType.String);
                        StParameter[29] = oConn.GetINParameter("@Verified_By", SSIDefinition[0].Verified_By, DbType.String);
                        StParameter[30] = oConn.GetINParameter("@Verified_YN", SSIDefinition[0].Verified_YN, DbType.String);
                        StParameter[31] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDefinition[0].Intermediary_Bank_Code, DbType.String);
                        StParameter[32] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDefinition[0].Intermediary_Bank_Name, DbType.String);
                        StParameter[33] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDefinition[0].Intermediary_Bank_Cpty_AC_No, DbType.String);
                        StParameter[34] = oConn.GetINParameter("@CHIP_Code", SSIDefinition[0].CHIP_Code, DbType.String);
                        StParameter[35] = oConn.GetINParameter("@SORT_Code", SSIDefinition[0].SORT_Code, DbType.String);
                        StParameter[36] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDefinition[0].Intermediary_CHIP_Code, DbType.String);
                        StParameter[37] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDefinition[0].Intermediary_SORT_Code, DbType.String);
                        StParameter[38] = oConn.GetINParameter("@Branch_Code", SSIDefinition[0].Branch_Code, DbType.String);

                        StParameter[39] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                        StParameter[40] = oConn.GetINParameter("@GlobalServerDate", Core_Date.PelroRioDateTime(GlobalServerDate), DbType.String);
                        StParameter[41] = oConn.GetINParameter("@IPAddress", IPAddress, DbType.String);
                        StParameter[42] = oConn.GetINParameter("@SequenceID", SequenceNo.ToString(), DbType.String);
                        StParameter[43] = oConn.GetINParameter("@AccountName", SSIDefinition[0].AccountName, DbType.String);
                        StParameter[44] = oConn.GetINParameter("@Facility_Description", SSIDefinition[0].Facility_Description, DbType.String);
                        StParameter[45] = oConn.GetINParameter("@Facility_Type", SSIDefinition[0].Facility_Type, DbType.String);
                        StParameter[46] = oConn.GetINParameter("@Facility_link_No", SSIDefinition[0].Facility_link_No, DbType.String);
                        if (oConn.ColumnExists("SSIDefinition_Log", "SI_TD_Group_No")) { StParameter[47] = oConn.GetINParameter("@SI_TD_Group_No", SSIDefinition[0].SI_TD_Group_No, DbType.String); }
                        if (oConn.ColumnExists("SSIDefinition_Log", "Product_Type")) { StParameter[48] = oConn.GetINParameter("@Product_Type", SSIDefinition[0].Product_Type, DbType.String); }

                    }


                    // Executes the row built by the chosen branch; its result becomes the return
                    // value, and a transaction is committed or rolled back here only when this
                    // method opened it.
                    if (oConn.ExecuteSQL(SQL.ToString(), StParameter))
                    {
                        if (retVal_CreateNewTransaction)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        return true;
                    }
                    else
                    {
                        if (retVal_CreateNewTransaction)
                        {
                            oConn.RollBackTransaction(true);
                        }
                        
                        return false;
                    }
                }
                else
                {
                    // With no log table the call succeeds, committing only a transaction this
                    // method opened itself.
                    if (retVal_CreateNewTransaction)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    
                    return true;
                }
                #endregion
            }
            catch (Exception)
            {
                // Errors turn into false; with a caller-supplied connection nothing is rolled back
                // here, and DB_Activate_SSI, DB_Verify_SSI and both insert methods roll back on a
                // false result.
                if (retVal_CreateNewTransaction)
                {
                    oConn.RollBackTransaction(true);
                }

                return false;
            }
        }



        /// <summary>
        /// Sets or clears an instruction's active state and logs it as a U audit row in the same
        /// transaction. Only SSIIDefn[0] is used, and it is changed in place first, so both the
        /// audit row and the caller see the new values. Activation resets verification to N with no
        /// verifier or date; deactivation records the server date and the user.
        /// </summary>
        internal bool DB_Activate_SSI(bool BlnActivate, SSIDefinitionDetails[] SSIIDefn, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // Slot layout: activation fills 0 to 4, deactivation fills 0 and 1, and slot 5
                // always carries the InstructionID; the other slots stay null.
                IDbDataParameter[] stParams = new IDbDataParameter[6];

                SQL = new StringBuilder();
                SQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition");

                if (BlnActivate)
                {
                    // The object is changed before the audit call because
                    // DB_Insert_Update_SSI_AuditTrail logs the values it is handed. Activating
                    // also clears verification, so the row has to be verified again.
                    SSIIDefn[0].Deactivated_At = null;
                    SSIIDefn[0].Deactivated_By = "";
                    SSIIDefn[0].ActivationFlag = "1";
                    SSIIDefn[0].Verified_At = null;
                    SSIIDefn[0].Verified_By = "";
                    SSIIDefn[0].Verified_YN = "N";

                    SQL.AppendLine(" SET ActivationFlag = 1, Deactivated_At = @Deactivated_At, Deactivated_By =@Deactivated_By ");
                    SQL.AppendLine(" ,Verified_YN =@Verified_YN , Verified_At = @Verified_At, Verified_By =@Verified_By ");

                    stParams[0] = oConn.GetINParameter("@Verified_YN", SSIIDefn[0].Verified_YN, DbType.String);
                    // A null date is sent as DBNull through checkDateForNull with DbType.DateTime,
                    // so the column becomes SQL NULL rather than text.
                    stParams[1] = oConn.GetINObjectParameter("@Deactivated_At", checkDateForNull(SSIIDefn[0].Deactivated_At), DbType.DateTime);
                    stParams[2] = oConn.GetINParameter("@Deactivated_By", SSIIDefn[0].Deactivated_By, DbType.String);
                    stParams[3] = oConn.GetINObjectParameter("@Verified_At", checkDateForNull(SSIIDefn[0].Verified_At), DbType.DateTime);
                    stParams[4] = oConn.GetINParameter("@Verified_By", SSIIDefn[0].Verified_By, DbType.String);
                }
                else
                {
                    // Convert.ToDateTime throws on a GlobalServerDate it cannot parse; that lands
                    // in the catch, which calls RollBackTransaction and rethrows.
                    SSIIDefn[0].Deactivated_At = Convert.ToDateTime(GlobalServerDate);
                    SSIIDefn[0].Deactivated_By = UserID;
                    SSIIDefn[0].ActivationFlag = "0";

                    SQL.AppendLine(" SET ActivationFlag = 0 , Deactivated_At =@Deactivated_At ");
                    SQL.AppendLine(" , Deactivated_By =@Deactivated_By ");

                    // Here the date goes as text formatted by Core_Date.PelroRioDateTime, unlike
                    // the DateTime-typed parameters of the activation branch.
                    stParams[0] = oConn.GetINParameter("@Deactivated_At", Core_Date.PelroRioDateTime(SSIIDefn[0].Deactivated_At.ToString()), DbType.String);
                    stParams[1] = oConn.GetINParameter("@Deactivated_By", SSIIDefn[0].Deactivated_By, DbType.String);
                }

                SQL.AppendLine(" Where InstructionID=@InstructionID ");
                stParams[5] = oConn.GetINParameter("@InstructionID", SSIIDefn[0].InstructionID.ToString(), DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);            // TO Avoid XXL locking problem
                if (DB_Insert_Update_SSI_AuditTrail(SSIIDefn, "U", UserID, GlobalServerDate, IPAddress, CustomerDetails, oConn) == true)                            // To Insert/Update audit Trail
                {
                    // The UPDATE in SQL is left untouched by the audit call, which builds its text
                    // in a local builder.
                    if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                {
                    // This block follows the if without an else; since every path inside the if
                    // returns, it runs only when the audit call returns false.
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception Ex)
            {
                // Rollback is called even when the failure came before BeginTransaction, for
                // example from the date conversion.
                oConn.RollBackTransaction(true);
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }


        }


        /// <summary>
        /// Inserts or updates one SSIDefinition row from SSIDetailsResponse[0], logs it through
        /// DB_Insert_Update_SSI_AuditTrail, then runs follow-ups chosen by entity configuration:
        /// portfolio account mapping, import into limit deals, and deactivation of the parent
        /// instruction. The row write, the audit row and the parent deactivation run on oConn
        /// inside one transaction that this method begins and ends. The caller's object is updated
        /// in place with the assigned InstructionID and the audit dates and users.
        /// </summary>
        internal bool DB_Insert_Update_CustomerSSI(InsertUpdateOptions IUOption, PelroRio.DataContracts.Static.CustomerAccount.SSIDefinitionDetails[] SSIDetailsResponse, long ParentSSId, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails, int EntityID)
        {
            string strIUDType = null;
            try
            {

                // Two extra accessors for the stored procedures; both are created for DCDDBName,
                // like oConn, but BeginTransaction is called only on oConn.
                IFINIQDBAccess _connFIQFIA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IFINIQDBAccess _connCommonDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] stParams = new IDbDataParameter[4];
                IDbDataParameter[] Commonparameters = new IDbDataParameter[6];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                //Create Instruction Id
                IDbDataParameter[] stParams1 = new IDbDataParameter[3];
                
                SQL = new StringBuilder();
                if (SSIDetailsResponse[0].SI_TD_Group_No == null)
                { SSIDetailsResponse[0].SI_TD_Group_No = ""; }

                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Checks whether InstructionID is an identity column; this decides whether the
                // insert supplies the id itself or lets the database generate it and reads it
                // back.
                bool IsIDSet = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, "SSIDefinition", "InstructionID");
                
                //1.If the IUOption =0 then Insert(I)Query
                //2.Else Update(U)Query
                if (IUOption == InsertUpdateOptions.INSERT)
                {
                    strIUDType = "I";
                    SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition( ");
                    // Without an identity, InstructionID is listed explicitly and filled later
                    // from GetNextValue.
                    if (!IsIDSet)
                    { SQL.AppendLine("InstructionID, "); }
                    SQL.AppendLine(" CustomerId,SICurrency,Product,Direction,SIDefault,AccountNo,Bank,City,StartDate,EndDate,");

                    // CustomerName is stored unless StoreIDFieldsInLRCMappingTables is on; with it
                    // on, the name is still stored for one particular Licensee value. The same
                    // test is repeated for the placeholder and for the parameter, and all three
                    // places must agree or the column and value counts differ.
                    if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", EntityID, ""))
                    {
                        SQL.AppendLine(" CustomerName,");
                    }
                    else if(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", EntityID, "").ToUpper() == "MBB")
                    {
                        SQL.AppendLine(" CustomerName,");
                    }
                    SQL.AppendLine(" SIRule,AccountType,LedgerBalance,AvailableBalance,WarningFlag,ActivationFlag,AC_Tenor,Swift_Code");
                    // ParentSSId is a long, whose string form is never empty, so the ParentSSId
                    // column is always listed; the placeholder further down uses the same test.
                    if (!string.IsNullOrEmpty(ParentSSId.ToString())) { SQL.AppendLine(" ,ParentSSId"); }
                    if (CustomerDetails.Reason) { SQL.AppendLine(" ,Reason"); }
                    if (CustomerDetails.Created_At) { SQL.AppendLine(" ,Created_At"); }
                    if (CustomerDetails.Created_By) { SQL.AppendLine(" ,Created_By"); }
                    if (CustomerDetails.Updated_At) { SQL.AppendLine(" ,Updated_At"); }
                    if (CustomerDetails.Deactivated_At) { SQL.AppendLine(" ,Deactivated_At"); }
                    if (CustomerDetails.Verified_At) { SQL.AppendLine(" ,Verified_At"); }
                    if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,Verified_YN"); }
                    if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" ,Intermediary_Bank_Code"); }
                    if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" ,Intermediary_Bank_Name"); }
                    if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,Intermediary_Bank_Cpty_AC_No"); }
                    if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,CHIP_Code"); }
                    if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,SORT_Code"); }
                    if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,Intermediary_CHIP_Code"); }
                    if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,Intermediary_SORT_Code"); }
                    if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,Branch_Code"); }
                    if (CustomerDetails.AccountName) { SQL.AppendLine(" ,AccountName"); }
                    if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,Facility_Description"); }
                    if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,Facility_Type"); }
                    if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,Facility_link_No"); }
                    // The ten BIC, 95 and broker columns are always listed; when a flag is off,
                    // the matching value below is an empty string, which keeps exactly one value
                    // per column.
                    SQL.AppendLine(",BIC_Code ,Code_95Q,Code_95R,Code_95S,Code_95C,Broker_Code,Broker_Group ,Broker_Settlement_Bank_Name,Broker_Settlement_Name,Broker_Settlement_Bank_Account   ");

                    if (oConn.ColumnExists("SSIDefinition", "SI_TD_Group_No")) { SQL.AppendLine(" ,SI_TD_Group_No"); }
                    if (oConn.ColumnExists("SSIDefinition", "Product_Type")) { SQL.AppendLine(" ,Product_Type"); }

                    SQL.AppendLine(" )");

                    // The id has to be assigned before the parameters are bound, because slot 0
                    // reads InstructionID. With an identity column it is read back from the output
                    // parameter after execution instead.
                    if (!IsIDSet)
                    { SSIDetailsResponse[0].InstructionID = DB_Com_Methods.GetNextValue(oConn, "SSIDefinition", "InstructionID"); }

                    SQL.AppendLine("VALUES(");
                    if (!IsIDSet)
                    { SQL.AppendLine("@InstructionID, "); }
                    SQL.AppendLine(" @CustomerId ");
                    SQL.AppendLine(" ,@SICurrency ");
                    SQL.AppendLine(" ,@Product ");
                    SQL.AppendLine(" ,@Direction ");
                    SQL.AppendLine(" ,@SIDefault ");
                    SQL.AppendLine(" ,@AccountNo ");
                    SQL.AppendLine(" ,@Bank ");
                    SQL.AppendLine(" ,@City ");
                    SQL.AppendLine(" ,@StartDate ");
                    SQL.AppendLine(" ,@EndDate ");

                    if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", EntityID, ""))
                    {
                        SQL.AppendLine(" ,@CustomerName ");
                    }
                    else if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", EntityID, "").ToUpper() == "MBB")
                    {
                        SQL.AppendLine(" ,@CustomerName");
                    }
                    SQL.AppendLine(" ,@SIRule ");
                    SQL.AppendLine(" ,@AccountType ");
                    SQL.AppendLine(" ,@LedgerBalance ");
                    SQL.AppendLine(" ,@AvailableBalance ");
                    SQL.AppendLine(" ,@WarningFlag ");
                    SQL.AppendLine(" ,@ActivationFlag ");
                    SQL.AppendLine(" ,@ACTenor ");
                    SQL.AppendLine(" ,@Swift_Code ");

                    // Slots 0 to 52 follow the column order, with gaps where a flag is off, and
                    // slot 53 holds the identity output.
                    Array.Resize(ref stParams1, 54);

                    stParams1[0] = oConn.GetINParameter("@InstructionID", SSIDetailsResponse[0].InstructionID.ToString(), System.Data.DbType.String);
                    stParams1[1] = oConn.GetINParameter("@CustomerId", SSIDetailsResponse[0].CustomerId.ToString(), System.Data.DbType.String);
                    stParams1[2] = oConn.GetINParameter("@SICurrency", SSIDetailsResponse[0].SICurrency, System.Data.DbType.String);
                    stParams1[3] = oConn.GetINParameter("@Product", SSIDetailsResponse[0].Product, System.Data.DbType.String);
                    stParams1[4] = oConn.GetINParameter("@Direction", SSIDetailsResponse[0].Direction, System.Data.DbType.String);
                    stParams1[5] = oConn.GetINParameter("@SIDefault", SSIDetailsResponse[0].SIDefault, System.Data.DbType.String);
                    stParams1[6] = oConn.GetINParameter("@AccountNo", SSIDetailsResponse[0].AccountNo, System.Data.DbType.String);
                    stParams1[7] = oConn.GetINParameter("@Bank", SSIDetailsResponse[0].Bank, System.Data.DbType.String);
                    stParams1[8] = oConn.GetINParameter("@City", SSIDetailsResponse[0].City, System.Data.DbType.String);
                    stParams1[9] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDetailsResponse[0].StartDate.ToString()), System.Data.DbType.String);
                    stParams1[10] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDetailsResponse[0].EndDate.ToString()), System.Data.DbType.String);
                    if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", EntityID, ""))
                    {
                        stParams1[11] = oConn.GetINParameter("@CustomerName", SSIDetailsResponse[0].CustomerName, System.Data.DbType.String);
                    }
                    else if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", EntityID, "").ToUpper() == "MBB")
                    {
                        stParams1[11] = oConn.GetINParameter("@CustomerName", SSIDetailsResponse[0].CustomerName, System.Data.DbType.String);
                    }
                    stParams1[12] = oConn.GetINParameter("@SIRule", SSIDetailsResponse[0].SIRule, System.Data.DbType.String);
                    stParams1[13] = oConn.GetINParameter("@AccountType", SSIDetailsResponse[0].AccountType, System.Data.DbType.String);
                    stParams1[14] = oConn.GetINParameter("@LedgerBalance", SSIDetailsResponse[0].LedgerBalance.ToString(), System.Data.DbType.String);
                    stParams1[15] = oConn.GetINParameter("@AvailableBalance", SSIDetailsResponse[0].AvailableBalance, System.Data.DbType.String);
                    stParams1[16] = oConn.GetINParameter("@WarningFlag", SSIDetailsResponse[0].WarningFlag, System.Data.DbType.String);
                    stParams1[17] = oConn.GetINParameter("@ActivationFlag", SSIDetailsResponse[0].ActivationFlag.ToString(), System.Data.DbType.String);
                    stParams1[18] = oConn.GetINParameter("@ACTenor", SSIDetailsResponse[0].AC_Tenor, System.Data.DbType.String);
                    stParams1[19] = oConn.GetINParameter("@Swift_Code", SSIDetailsResponse[0].Swift_Code, System.Data.DbType.String);

                    if (!string.IsNullOrEmpty(ParentSSId.ToString()))
                    {
                        SQL.AppendLine(" ,@ParentSSId");
                        stParams1[20] = oConn.GetINParameter("@ParentSSId", ParentSSId.ToString(), System.Data.DbType.String);
                    }
                    if (CustomerDetails.Reason) { SQL.AppendLine(" ,@Reason "); stParams1[21] = oConn.GetINParameter("@Reason", SSIDetailsResponse[0].Reason, System.Data.DbType.String); }
                    // Creation date and user are set on the caller's object, so the audit row
                    // written afterwards carries the same values; the date is sent as
                    // PelroRioDateTime text.
                    if (CustomerDetails.Created_At) { SQL.AppendLine(" ,@Created_At "); SSIDetailsResponse[0].Created_At = Convert.ToDateTime(GlobalServerDate); stParams1[22] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(GlobalServerDate), System.Data.DbType.String); }
                    if (CustomerDetails.Created_By) { SQL.AppendLine(" ,@Created_By"); SSIDetailsResponse[0].Created_By = UserID; stParams1[23] = oConn.GetINParameter("@Created_By", SSIDetailsResponse[0].Created_By, System.Data.DbType.String); }


                    //Null startswith
                    if (CustomerDetails.Updated_At) { SQL.AppendLine(" ,@Updated_At"); SSIDetailsResponse[0].Updated_At = null; stParams1[24] = oConn.GetINObjectParameter("@Updated_At", checkDateForNull(SSIDetailsResponse[0].Updated_At), System.Data.DbType.DateTime);  }
                    // Like Updated_At just above, a new instruction starts with no deactivation or
                    // verification date; these nulls are sent as DBNull with DbType.DateTime.
                    if (CustomerDetails.Deactivated_At) { SQL.AppendLine(" ,@Deactivated_At"); SSIDetailsResponse[0].Deactivated_At = null; stParams1[25] = oConn.GetINObjectParameter("@Deactivated_At", checkDateForNull(SSIDetailsResponse[0].Deactivated_At), System.Data.DbType.DateTime); }
                    if (CustomerDetails.Verified_At) { SQL.AppendLine(" ,@Verified_At"); SSIDetailsResponse[0].Verified_At  = null; stParams1[26] = oConn.GetINObjectParameter("@Verified_At", checkDateForNull(SSIDetailsResponse[0].Verified_At), System.Data.DbType.DateTime); }
                    //Null endswith

                    if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,@Verified_YN"); stParams1[27] = oConn.GetINParameter("@Verified_YN", SSIDetailsResponse[0].Verified_YN, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" ,@Intermediary_Bank_Code"); stParams1[28] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDetailsResponse[0].Intermediary_Bank_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" ,@Intermediary_Bank_Name"); stParams1[30] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDetailsResponse[0].Intermediary_Bank_Name, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,@Intermediary_Bank_Cpty_AC_No"); stParams1[31] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDetailsResponse[0].Intermediary_Bank_Cpty_AC_No, System.Data.DbType.String); }
                    if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,@CHIP_Code"); stParams1[32] = oConn.GetINParameter("@CHIP_Code", SSIDetailsResponse[0].CHIP_Code, System.Data.DbType.String); }
                    if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,@SORT_Code"); stParams1[33] = oConn.GetINParameter("@SORT_Code", SSIDetailsResponse[0].SORT_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,@Intermediary_CHIP_Code"); stParams1[34] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDetailsResponse[0].Intermediary_CHIP_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,@Intermediary_SORT_Code"); stParams1[35] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDetailsResponse[0].Intermediary_SORT_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,@Branch_Code"); stParams1[36] = oConn.GetINParameter("@Branch_Code", SSIDetailsResponse[0].Branch_Code, System.Data.DbType.String); }
                    if (CustomerDetails.AccountName) { SQL.AppendLine(" ,@AccountName"); stParams1[37] = oConn.GetINParameter("@AccountName", SSIDetailsResponse[0].AccountName, System.Data.DbType.String); }
                    if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,@Facility_Description"); stParams1[38] = oConn.GetINParameter("@Facility_Description", SSIDetailsResponse[0].Facility_Description, System.Data.DbType.String); }
                    if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,@Facility_Type"); stParams1[39] = oConn.GetINParameter("@Facility_Type", SSIDetailsResponse[0].Facility_Type, System.Data.DbType.String); }
                    if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,@Facility_link_No"); stParams1[40] = oConn.GetINParameter("@Facility_link_No", SSIDetailsResponse[0].Facility_link_No, System.Data.DbType.String); }
                    // A flag that is off still appends the placeholder and binds an empty string,
                    // because the column was listed unconditionally.
                    if (CustomerDetails.BIC_Code)
                    { SQL.AppendLine(" ,@BIC_Code"); stParams1[41] = oConn.GetINParameter("@BIC_Code", SSIDetailsResponse[0].BIC_Code, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@BIC_Code"); stParams1[41] = oConn.GetINParameter("@BIC_Code", "", DbType.String); }
                    if (CustomerDetails.Code_95Q)
                    { SQL.AppendLine(" ,@Code_95Q"); stParams1[42] = oConn.GetINParameter("@Code_95Q", SSIDetailsResponse[0].Code_95Q, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Code_95Q"); stParams1[42] = oConn.GetINParameter("@Code_95Q", "", DbType.String); }
                    if (CustomerDetails.Code_95R)
                    { SQL.AppendLine(" ,@Code_95R"); stParams1[43] = oConn.GetINParameter("@Code_95R", SSIDetailsResponse[0].Code_95R, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Code_95R"); stParams1[43] = oConn.GetINParameter("@Code_95R", "", DbType.String); }
                    if (CustomerDetails.Code_95S)
                    { SQL.AppendLine(" ,@Code_95S"); stParams1[44] = oConn.GetINParameter("@Code_95S", SSIDetailsResponse[0].Code_95S, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Code_95S"); stParams1[44] = oConn.GetINParameter("@Code_95S", "", DbType.String); }
                    if (CustomerDetails.Code_95C)
                    { SQL.AppendLine(" ,@Code_95C"); stParams1[45] = oConn.GetINParameter("@Code_95C", SSIDetailsResponse[0].Code_95C, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Code_95C"); stParams1[45] = oConn.GetINParameter("@Code_95C", "", DbType.String); }
                    // Broker values are read from the COL-suffixed properties, the same names that
                    // DB_Read_SI_Details uses as column aliases.
                    if (CustomerDetails.Broker_Code)
                    { SQL.AppendLine(" ,@Broker_Code"); stParams1[46] = oConn.GetINParameter("@Broker_Code", SSIDetailsResponse[0].BKRCodeCOL, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Broker_Code"); stParams1[46] = oConn.GetINParameter("@Broker_Code", "", DbType.String); }
                    if (CustomerDetails.Broker_Group)
                    { SQL.AppendLine(" ,@Broker_Group"); stParams1[47] = oConn.GetINParameter("@Broker_Group", SSIDetailsResponse[0].BKRGroupCOL, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Broker_Group"); stParams1[47] = oConn.GetINParameter("@Broker_Group", "", DbType.String); }
                    if (CustomerDetails.Broker_Settlement_Bank_Name)
                    { SQL.AppendLine(" ,@Broker_Settlement_Bank_Name"); stParams1[48] = oConn.GetINParameter("@Broker_Settlement_Bank_Name", SSIDetailsResponse[0].BKRSettBankCOL, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Broker_Settlement_Bank_Name"); stParams1[48] = oConn.GetINParameter("@Broker_Settlement_Bank_Name", "", DbType.String); }
                    if (CustomerDetails.Broker_Settlement_Name)
                    { SQL.AppendLine(" ,@Broker_Settlement_Name"); stParams1[49] = oConn.GetINParameter("@Broker_Settlement_Name", SSIDetailsResponse[0].BKRSettCOL, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Broker_Settlement_Name"); stParams1[49] = oConn.GetINParameter("@Broker_Settlement_Name", "", DbType.String); }
                    if (CustomerDetails.Broker_Settlement_Bank_Account)
                    { SQL.AppendLine(" ,@Broker_Settlement_Bank_Account"); stParams1[50] = oConn.GetINParameter("@Broker_Settlement_Bank_Account", SSIDetailsResponse[0].BKRSettBankAcctCOL, DbType.String); }
                    else
                    { SQL.AppendLine(" ,@Broker_Settlement_Bank_Account"); stParams1[50] = oConn.GetINParameter("@Broker_Settlement_Bank_Account", "", DbType.String); }
                    // The schema-dependent values use slots 51 and 52 and mirror the ColumnExists
                    // checks made for the column list.
                    if (oConn.ColumnExists("SSIDefinition", "SI_TD_Group_No")) { SQL.AppendLine(" ,@SI_TD_Group_No"); stParams1[51] = oConn.GetINParameter("@SI_TD_Group_No", SSIDetailsResponse[0].SI_TD_Group_No, System.Data.DbType.String); }
                    if (oConn.ColumnExists("SSIDefinition", "Product_Type")) { SQL.AppendLine(" ,@Product_Type"); stParams1[52] = oConn.GetINParameter("@Product_Type", SSIDetailsResponse[0].Product_Type, System.Data.DbType.String); }
                    
                    SQL.AppendLine(" )");

                    if(IsIDSet)//At this point the Value is 0
                    {
                        // SCOPE_IDENTITY returns the identity generated in this scope, and it is
                        // written to the output parameter kept in slot 53.
                        SQL.AppendLine(" ; SET @IdentityValue = SCOPE_IDENTITY(); ");
                        stParams1[53]=oConn.GetOUTParameter("@IdentityValue",200,DbType.String);
                    }
                }

                else if (IUOption == InsertUpdateOptions.UPDATE)
                {
                    strIUDType = "U";

                    // An update always rewrites the core columns, adds optional ones per flag, and
                    // appends the WHERE clause last.
                    SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SET ");
                    SQL.AppendLine("SICurrency= @SICurrency");
                    SQL.AppendLine(" , Product=@Product,");
                    SQL.AppendLine("  Direction=@Direction");
                    SQL.AppendLine(" , SIDefault=@SIDefault");
                    SQL.AppendLine(" , AccountNo=@AccountNo ");
                    SQL.AppendLine(" , Bank=@Bank,City =@City, StartDate=@StartDate, EndDate=@EndDate, SIRule=@SIRule,");
                    SQL.AppendLine(" AccountType= @AccountType, LedgerBalance=@LedgerBalance,AvailableBalance=@AvailableBalance, WarningFlag=@WarningFlag, ActivationFlag=@ActivationFlag, AC_Tenor=@AC_Tenor, Swift_Code=@Swift_Code");

                    // Slot 0 is reserved for @InstructionID, which is bound after the SET list is
                    // finished; slots above 48 stay empty.
                    Array.Resize(ref stParams1, 52);

                    stParams1[1] = oConn.GetINParameter("@SICurrency", SSIDetailsResponse[0].SICurrency, DbType.String);
                    stParams1[2] = oConn.GetINParameter("@Product", SSIDetailsResponse[0].Product, DbType.String);
                    stParams1[3] = oConn.GetINParameter("@Direction", SSIDetailsResponse[0].Direction, DbType.String);
                    stParams1[4] = oConn.GetINParameter("@SIDefault", SSIDetailsResponse[0].SIDefault, DbType.String);
                    stParams1[5] = oConn.GetINParameter("@AccountNo", SSIDetailsResponse[0].AccountNo, DbType.String);
                    stParams1[6] = oConn.GetINParameter("@Bank", SSIDetailsResponse[0].Bank, DbType.String);
                    stParams1[7] = oConn.GetINParameter("@City", SSIDetailsResponse[0].City, DbType.String);
                    stParams1[8] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDetailsResponse[0].StartDate.ToString()), DbType.String);
                    stParams1[9] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDetailsResponse[0].EndDate.ToString()), DbType.String);
                    stParams1[10] = oConn.GetINParameter("@SIRule", SSIDetailsResponse[0].SIRule, DbType.String);
                    stParams1[11] = oConn.GetINParameter("@AccountType", SSIDetailsResponse[0].AccountType, DbType.String);
                    stParams1[12] = oConn.GetINParameter("@LedgerBalance", SSIDetailsResponse[0].LedgerBalance.ToString(), DbType.String);
                    stParams1[13] = oConn.GetINParameter("@AvailableBalance", SSIDetailsResponse[0].AvailableBalance, DbType.String);
                    stParams1[14] = oConn.GetINParameter("@WarningFlag", SSIDetailsResponse[0].WarningFlag, DbType.String);
                    stParams1[15] = oConn.GetINParameter("@ActivationFlag", SSIDetailsResponse[0].ActivationFlag.ToString(), DbType.String);
                    stParams1[16] = oConn.GetINParameter("@AC_Tenor", SSIDetailsResponse[0].AC_Tenor, DbType.String);
                    stParams1[17] = oConn.GetINParameter("@Swift_Code", SSIDetailsResponse[0].Swift_Code, DbType.String);

                    if (CustomerDetails.Reason) { SQL.AppendLine("  , Reason=@Reason"); stParams1[18] = oConn.GetINParameter("@Reason", SSIDetailsResponse[0].Reason, DbType.String); }
                    // Update date and user are written onto the caller's object as well as bound,
                    // so the audit trail logs the new values.
                    if (CustomerDetails.Updated_At) { SQL.AppendLine(" ,Updated_At=@Updated_At"); SSIDetailsResponse[0].Updated_At = Convert.ToDateTime(GlobalServerDate);  stParams1[19] = oConn.GetINParameter("@Updated_At", Core_Date.PelroRioDateTime(GlobalServerDate), System.Data.DbType.String); }
                    if (CustomerDetails.Updated_By) { SQL.AppendLine(" ,Updated_By=@Updated_By"); SSIDetailsResponse[0].Updated_By = UserID; stParams1[20] = oConn.GetINParameter("@Updated_By", SSIDetailsResponse[0].Updated_By, System.Data.DbType.String); }
                    // When the ActivationFlag flag is set, an update also stamps Deactivated_At
                    // and Deactivated_By with the server date and the user, whatever value
                    // ActivationFlag itself holds.
                    if (CustomerDetails.ActivationFlag) { SQL.AppendLine(" ,Deactivated_At=@Deactivated_At"); SSIDetailsResponse[0].Deactivated_At = Convert.ToDateTime(GlobalServerDate); stParams1[21] = oConn.GetINParameter("@Deactivated_At", Core_Date.PelroRioDateTime(GlobalServerDate), System.Data.DbType.String); SQL.AppendLine(" ,Deactivated_By=@Deactivated_By"); SSIDetailsResponse[0].Deactivated_By = UserID; stParams1[22] = oConn.GetINParameter("@Deactivated_By", SSIDetailsResponse[0].Deactivated_By, System.Data.DbType.String); }

                    //Set Verified_At to Null :
                    if (CustomerDetails.Verified_At) { SQL.AppendLine(" ,Verified_At=@Verified_At"); SSIDetailsResponse[0].Verified_At  = null; stParams1[23] = oConn.GetINObjectParameter("@Verified_At", checkDateForNull(SSIDetailsResponse[0].Verified_At ),System.Data.DbType.DateTime); }
                   
                    if (CustomerDetails.Verified_By) { SQL.AppendLine(" ,Verified_By=@Verified_By"); stParams1[24] = oConn.GetINParameter("@Verified_By", SSIDetailsResponse[0].Verified_By, System.Data.DbType.String); }
                    if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,Verified_YN=@Verified_YN"); stParams1[25] = oConn.GetINParameter("@Verified_YN", SSIDetailsResponse[0].Verified_YN, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" , Intermediary_Bank_Code=@Intermediary_Bank_Code"); stParams1[26] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDetailsResponse[0].Intermediary_Bank_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" , Intermediary_Bank_Name=@Intermediary_Bank_Name"); stParams1[27] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDetailsResponse[0].Intermediary_Bank_Name, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,Intermediary_Bank_Cpty_AC_No=@Intermediary_Bank_Cpty_AC_No"); stParams1[28] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDetailsResponse[0].Intermediary_Bank_Cpty_AC_No, System.Data.DbType.String); }
                    if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,CHIP_Code=@CHIP_Code"); stParams1[29] = oConn.GetINParameter("@CHIP_Code", SSIDetailsResponse[0].CHIP_Code, System.Data.DbType.String); }
                    if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,SORT_Code=@SORT_Code"); stParams1[30] = oConn.GetINParameter("@SORT_Code", SSIDetailsResponse[0].SORT_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,Intermediary_CHIP_Code=@Intermediary_CHIP_Code"); stParams1[31] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDetailsResponse[0].Intermediary_CHIP_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,Intermediary_SORT_Code=@Intermediary_SORT_Code"); stParams1[32] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDetailsResponse[0].Intermediary_SORT_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,Branch_Code=@Branch_Code"); stParams1[33] = oConn.GetINParameter("@Branch_Code", SSIDetailsResponse[0].Branch_Code, System.Data.DbType.String); }
                    if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,Facility_Description=@Facility_Description"); stParams1[34] = oConn.GetINParameter("@Facility_Description", SSIDetailsResponse[0].Facility_Description, System.Data.DbType.String); }
                    if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,Facility_Type=@Facility_Type"); stParams1[35] = oConn.GetINParameter("@Facility_Type", SSIDetailsResponse[0].Facility_Type, System.Data.DbType.String); }
                    if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,Facility_link_No=@Facility_link_No"); stParams1[36] = oConn.GetINParameter("@Facility_link_No", SSIDetailsResponse[0].Facility_link_No, System.Data.DbType.String); }
                    // Unlike the insert, BIC and broker columns whose flag is off are left out of
                    // the SET list, so their stored values stay as they are.
                    if (CustomerDetails.BIC_Code)
                    { SQL.AppendLine(" ,BIC_Code=@BIC_Code"); stParams1[37] = oConn.GetINParameter("@BIC_Code", SSIDetailsResponse[0].BIC_Code, DbType.String); }
                    if (CustomerDetails.Code_95Q)
                    { SQL.AppendLine(" ,Code_95Q=@Code_95Q"); stParams1[38] = oConn.GetINParameter("@Code_95Q", SSIDetailsResponse[0].Code_95Q, DbType.String); }
                    if (CustomerDetails.Code_95R)
                    { SQL.AppendLine(" ,Code_95R=@Code_95R"); stParams1[39] = oConn.GetINParameter("@Code_95R", SSIDetailsResponse[0].Code_95R, DbType.String); }
                    if (CustomerDetails.Code_95S)
                    { SQL.AppendLine(" ,Code_95S=@Code_95S"); stParams1[40] = oConn.GetINParameter("@Code_95S", SSIDetailsResponse[0].Code_95S, DbType.String); }
                    if (CustomerDetails.Code_95C)
                    { SQL.AppendLine(" ,Code_95C=@Code_95C"); stParams1[41] = oConn.GetINParameter("@Code_95C", SSIDetailsResponse[0].Code_95C, DbType.String); }
                    if (CustomerDetails.Broker_Code)
                    { SQL.AppendLine(" ,Broker_Code=@Broker_Code"); stParams1[42] = oConn.GetINParameter("@Broker_Code", SSIDetailsResponse[0].BKRCodeCOL, DbType.String); }
                    if (CustomerDetails.Broker_Group)
                    { SQL.AppendLine(" ,Broker_Group=@Broker_Group"); stParams1[43] = oConn.GetINParameter("@Broker_Group", SSIDetailsResponse[0].BKRGroupCOL, DbType.String); }
                    if (CustomerDetails.Broker_Settlement_Bank_Name)
                    { SQL.AppendLine(" ,Broker_Settlement_Bank_Name=@Broker_Settlement_Bank_Name"); stParams1[44] = oConn.GetINParameter("@Broker_Settlement_Bank_Name", SSIDetailsResponse[0].BKRSettBankCOL, DbType.String); }
                    if (CustomerDetails.Broker_Settlement_Name)
                    { SQL.AppendLine(" ,Broker_Settlement_Name=@Broker_Settlement_Name"); stParams1[45] = oConn.GetINParameter("@Broker_Settlement_Name", SSIDetailsResponse[0].BKRSettCOL, DbType.String); }
                    if (CustomerDetails.Broker_Settlement_Bank_Account)
                    { SQL.AppendLine(" ,Broker_Settlement_Bank_Account=@Broker_Settlement_Bank_Account"); stParams1[46] = oConn.GetINParameter("@Broker_Settlement_Bank_Account", SSIDetailsResponse[0].BKRSettBankAcctCOL, DbType.String); }

                    if (oConn.ColumnExists("SSIDefinition", "SI_TD_Group_No")) { SQL.AppendLine(" ,SI_TD_Group_No = @SI_TD_Group_No"); stParams1[47] = oConn.GetINParameter("@SI_TD_Group_No", SSIDetailsResponse[0].SI_TD_Group_No, System.Data.DbType.String); }
                    if (oConn.ColumnExists("SSIDefinition", "Product_Type")) { SQL.AppendLine(" ,Product_Type = @Product_Type"); stParams1[48] = oConn.GetINParameter("@Product_Type", SSIDetailsResponse[0].Product_Type, System.Data.DbType.String); }

                    SQL.AppendLine(" WHERE InstructionId = @InstructionID");
                    stParams1[0] = oConn.GetINParameter("@InstructionID", SSIDetailsResponse[0].InstructionID.ToString(), System.Data.DbType.String);
                }

                // Runs the row write inside the transaction begun above.
                if (oConn.ExecuteSQL(SQL.ToString(), stParams1))
                {
                   
                    // After an identity insert, the generated id is copied from the output
                    // parameter onto the caller's object before the audit trail logs it;
                    // Convert.ToInt64 throws on a value that is not numeric, which leads to
                    // rollback.
                    if (IsIDSet && SSIDetailsResponse[0].InstructionID == 0)
                    {
                        SSIDetailsResponse[0].InstructionID = Convert.ToInt64(stParams1[53].Value);
                    }


                    // The audit row is written on oConn within the same transaction, using the id
                    // and the stamps just set on SSIDetailsResponse[0].
                    if (DB_Insert_Update_SSI_AuditTrail(SSIDetailsResponse, strIUDType, UserID, GlobalServerDate, IPAddress, CustomerDetails, oConn) == true)                            // To Insert/Update audit Trail
                    {
                        // Portfolio account mapping runs its stored procedure on _connCommonDB, a
                        // different accessor from the one whose BeginTransaction was called above.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePortfolioAccountMappingFromSSI", EntityID, ""))
                        {
                            Commonparameters = new IDbDataParameter[6];
                            // Facility_Description is converted with ToString, so a null
                            // description throws here, which rolls back the transaction and
                            // rethrows.
                            Commonparameters[0] = oConn.GetINParameter("@Portfolio", SSIDetailsResponse[0].Facility_Description.ToString(), DbType.String);
                            Commonparameters[1] = oConn.GetINParameter("@CustomerID", SSIDetailsResponse[0].CustomerId.ToString(), DbType.String);
                            Commonparameters[2] = oConn.GetINParameter("@AccountNo", SSIDetailsResponse[0].AccountNo, DbType.String);
                            Commonparameters[3] = oConn.GetINParameter("@AccountType", SSIDetailsResponse[0].AccountType, DbType.String);
                            Commonparameters[4] = oConn.GetINParameter("@Currency", SSIDetailsResponse[0].SICurrency, DbType.String);
                            Commonparameters[5] = oConn.GetINParameter("@Active_YN", SSIDetailsResponse[0].ActivationFlag, DbType.String);
                            _connCommonDB.ExecuteStoredProc("usp_Portfolio_Account_MappingFromSSI", Commonparameters);
                        }


                        if (IUOption == InsertUpdateOptions.INSERT)
                        {
                            // On insert only, with ImportCustomerPortFolioInLimit_Deals enabled,
                            // the new account is passed to the limit-deals stored procedure
                            // through _connFIQFIA.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ImportCustomerPortFolioInLimit_Deals", EntityID, ""))
                            {
                                stParams = new IDbDataParameter[4];
                                stParams[0] = oConn.GetINParameter("@Product_Code", SSIDetailsResponse[0].Product, System.Data.DbType.String);
                                stParams[1] = oConn.GetINParameter("@Customer_ID", SSIDetailsResponse[0].CustomerId.ToString(), System.Data.DbType.String);
                                stParams[2] = oConn.GetINParameter("@Customer_Ac_No", SSIDetailsResponse[0].AccountNo, System.Data.DbType.String);
                                stParams[3] = oConn.GetINParameter("@Product_AC_NO", SSIDetailsResponse[0].Facility_Description, System.Data.DbType.String);
                                _connFIQFIA.ExecuteStoredProc("usp_ImportCustomerPortFolioInLimit_Deals", stParams);
                            }

                            // A non-zero ParentSSId means the new row replaces another: the
                            // instruction whose id is in SSIDetailsResponse[0].ParentSSID is set
                            // to ActivationFlag 0 in the same transaction, and a failure there
                            // rolls back the new row too.
                            if (ParentSSId != 0)
                            {
                                stParams = new IDbDataParameter[1];
                                SQL = new StringBuilder();
                                // The table name carries no database prefix, so SQL Server
                                // resolves it in the accessor's current database.
                                SQL.AppendLine("Update SSIDefinition SET ActivationFlag=0 WHERE InstructionID=@InstID ");
                                stParams[0] = oConn.GetINParameter("@InstID", SSIDetailsResponse[0].ParentSSID.ToString(), System.Data.DbType.String);

                                if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true); return true;
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true); return false;
                                }
                            }
                            else
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true); return true;
                            }
                        }
                        else
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true); return true;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true); return false;
                    }


                }


                else
                {
                    // A failed row write rolls back and returns false before any audit row is
                    // written.
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception Ex)
            {
                // Rolls back every part that ran, the audit row included, before rethrowing.
                oConn.RollBackTransaction(true);
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        /// <summary>
        /// Reduced insert or update of one SSIDefinition row, with no audit trail, no
        /// CustomerDetails flags and no configuration lookups. An insert always takes its
        /// InstructionID from GetNextValue; an update rewrites currency, default flag, account
        /// number, activation and reason, matched by InstructionID.
        /// </summary>
        internal bool DB_Insert_Update_CustomerSSI_ELI(InsertUpdateOptions IUOption, PelroRio.DataContracts.Static.CustomerAccount.SSIDefinitionDetails[] SSIDetailsResponse, long ParentSSId, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails, int EntityID)
        {
            try
            {
                IDbDataParameter[] stParams = new IDbDataParameter[3];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                SQL = new StringBuilder();

                //1.If the IUOption =0 then Insert(I)Query
                //2.Else Update(U)Query
                if (IUOption == InsertUpdateOptions.INSERT)
                {
                    SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition(InstructionID,CustomerId,SICurrency,Product,");
                    SQL.AppendLine(" Direction,SIDefault,AccountNo,Bank,City,StartDate,EndDate");
                    SQL.AppendLine(",CustomerName,SIRule,AccountType,ActivationFlag,Verified_YN");
                    SQL.AppendLine(" )");


                    // The id comes from GetNextValue and is written back onto the caller's object
                    // before it is bound.
                    SSIDetailsResponse[0].InstructionID = DB_Com_Methods.GetNextValue(oConn, "SSIDefinition", "InstructionID");

                    SQL.AppendLine("VALUES(@InstructionID ");
                    SQL.AppendLine(" ,@CustomerId ");
                    SQL.AppendLine(" ,@SICurrency ");
                    SQL.AppendLine(" ,@Product ");
                    SQL.AppendLine(" ,@Direction ");
                    SQL.AppendLine(" ,@SIDefault ");
                    SQL.AppendLine(" ,@AccountNo ");
                    SQL.AppendLine(" ,@Bank ");
                    SQL.AppendLine(" ,@City ");
                    SQL.AppendLine(" ,@StartDate ");
                    SQL.AppendLine(" ,@EndDate ");
                    SQL.AppendLine(" ,@CustomerName ");
                    SQL.AppendLine(" ,@SIRule ");
                    SQL.AppendLine(" ,@AccountType ");
                    SQL.AppendLine(" ,@ActivationFlag ");
                    SQL.AppendLine(" ,@Verified_YN ");

                    // Sixteen slots, one for each column of the insert list, in the same order.
                    Array.Resize(ref stParams, 16);

                    stParams[0] = oConn.GetINParameter("@InstructionID", SSIDetailsResponse[0].InstructionID.ToString(), System.Data.DbType.String);
                    stParams[1] = oConn.GetINParameter("@CustomerId", SSIDetailsResponse[0].CustomerId.ToString(), System.Data.DbType.String);
                    stParams[2] = oConn.GetINParameter("@SICurrency", SSIDetailsResponse[0].SICurrency, System.Data.DbType.String);
                    stParams[3] = oConn.GetINParameter("@Product", SSIDetailsResponse[0].Product, System.Data.DbType.String);
                    stParams[4] = oConn.GetINParameter("@Direction", SSIDetailsResponse[0].Direction, System.Data.DbType.String);
                    stParams[5] = oConn.GetINParameter("@SIDefault", SSIDetailsResponse[0].SIDefault, System.Data.DbType.String);
                    stParams[6] = oConn.GetINParameter("@AccountNo", SSIDetailsResponse[0].AccountNo, System.Data.DbType.String);
                    stParams[7] = oConn.GetINParameter("@Bank", SSIDetailsResponse[0].Bank, System.Data.DbType.String);
                    stParams[8] = oConn.GetINParameter("@City", SSIDetailsResponse[0].City, System.Data.DbType.String);
                    stParams[9] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDetailsResponse[0].StartDate.ToString()), System.Data.DbType.String);
                    stParams[10] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDetailsResponse[0].EndDate.ToString()), System.Data.DbType.String);
                    stParams[11] = oConn.GetINParameter("@CustomerName", SSIDetailsResponse[0].CustomerName, System.Data.DbType.String);
                    stParams[12] = oConn.GetINParameter("@SIRule", SSIDetailsResponse[0].SIRule, System.Data.DbType.String);
                    stParams[13] = oConn.GetINParameter("@AccountType", SSIDetailsResponse[0].AccountType, System.Data.DbType.String);
                    stParams[14] = oConn.GetINParameter("@ActivationFlag", SSIDetailsResponse[0].ActivationFlag.ToString(), System.Data.DbType.String);
                    stParams[15] = oConn.GetINParameter("@Verified_YN", SSIDetailsResponse[0].Verified_YN.ToString(), System.Data.DbType.String);

                    SQL.AppendLine(" )");
                }

                else if (IUOption == InsertUpdateOptions.UPDATE)
                {
                    SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SET ");
                    SQL.AppendLine("SICurrency= @SICurrency");
                    SQL.AppendLine(" , SIDefault=@SIDefault");
                    SQL.AppendLine(" , AccountNo=@AccountNo ,ActivationFlag=@ActivationFlag,Reason=@Reason ");

                    // Slot 0 carries the InstructionID for the WHERE clause and is bound last.
                    Array.Resize(ref stParams, 6);
                    stParams[1] = oConn.GetINParameter("@SICurrency", SSIDetailsResponse[0].SICurrency, System.Data.DbType.String);
                    stParams[2] = oConn.GetINParameter("@SIDefault", SSIDetailsResponse[0].SIDefault, System.Data.DbType.String);
                    stParams[3] = oConn.GetINParameter("@AccountNo", SSIDetailsResponse[0].AccountNo, System.Data.DbType.String);
                    stParams[4] = oConn.GetINParameter("@ActivationFlag", SSIDetailsResponse[0].ActivationFlag.ToString(), System.Data.DbType.String);
                    // The Reason column is filled from Rejected_Reason.
                    stParams[5] = oConn.GetINParameter("@Reason", SSIDetailsResponse[0].Rejected_Reason.ToString(), System.Data.DbType.String);

                    SQL.AppendLine(" WHERE InstructionId = @InstructionID");
                    stParams[0] = oConn.GetINParameter("@InstructionID", SSIDetailsResponse[0].InstructionID.ToString(), System.Data.DbType.String);
                }

                // The transaction starts only once the statement is built; the catch below still
                // calls RollBackTransaction for errors raised earlier.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                {

                    //1.If the IUOption =0 then Insert(I)Query
                    if (IUOption == InsertUpdateOptions.INSERT)
                    {
                        // ParentSSId is a long, so this test always passes and the parent update
                        // always runs; it targets the id held in SSIDetailsResponse[0].ParentSSID.
                        if (!string.IsNullOrEmpty(ParentSSId.ToString()))
                        {
                            stParams = new IDbDataParameter[1];
                            SQL = new StringBuilder();
                            SQL.AppendLine("Update SSIDefinition SET ActivationFlag=0 WHERE InstructionID=@InstID ");
                            stParams[0] = oConn.GetINParameter("@InstID", SSIDetailsResponse[0].ParentSSID.ToString(), System.Data.DbType.String);

                            if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true); return true;
                            }
                            else
                            {
                                oConn.RollBackTransaction(true); return false;
                            }
                        }
                        {
                            // This block follows the if without an else; because every path inside
                            // the if returns, it runs only when the test fails.
                            oConn.CommitTransaction(OnErrorAction.RollBack, true); return true;
                        }
                    }
                       
                    
                    else
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }

                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }



            }
            catch (Exception Ex)
            {
                oConn.RollBackTransaction(true);
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        private Object checkDateForNull(Object obj)
        {
            try
            {
                // Maps a C# null to DBNull.Value so a DateTime-typed parameter is sent as SQL
                // NULL; any other object is returned unchanged.
                if (obj == null)
                { return System.DBNull.Value; }
                else { return obj; }
            }
            catch (Exception ex)
            {
                return obj;
            }

        }



        /// <summary>
        /// Method to Verify or Un-Verify SSIDefinition Details
        /// </summary>
        /// <returns></returns>
        internal bool DB_Verify_SSI(bool BlnVerify, SSIDefinitionDetails[] SSIIDefn, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {
            // Index into SSIIDefn. Each element gets its own transaction, so elements handled
            // before a failure stay committed.
            long RecordCount = 0;
            bool blnStatus = false;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                IDbDataParameter[] stParams = new IDbDataParameter[3];

                SQL = new StringBuilder();

                RecordCount = 0;
                // The loop stops at the first failing element with break; the return value comes
                // from the last element processed, and it is false for an empty array.
                for (; RecordCount < SSIIDefn.Length; RecordCount++)
                {
                    SQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition");

                    // BlnVerify true sets Verified_YN to N and clears the verifier; false sets Y
                    // with the server date and the user. The element is changed in place first,
                    // because the audit trail logs from the array it is given.
                    if (BlnVerify)
                    {
                        SSIIDefn[RecordCount].Verified_At = null;
                        SSIIDefn[RecordCount].Verified_By = "";

                        SQL.AppendLine(" SET Verified_YN ='N' , Verified_At = @Verified_At, Verified_By =@Verified_By  ");

                        stParams[0] = oConn.GetINParameter("@Verified_At", SSIIDefn[RecordCount].Verified_At.ToString(), System.Data.DbType.String);
                        stParams[1] = oConn.GetINParameter("@Verified_By", SSIIDefn[RecordCount].Verified_By, System.Data.DbType.String);
                    }
                    else
                    {
                        SSIIDefn[RecordCount].Verified_At = Convert.ToDateTime(GlobalServerDate);
                        SSIIDefn[RecordCount].Verified_By = UserID;
                        SQL.AppendLine(" SET Verified_YN ='Y' , Verified_At = @Verified_At, Verified_By =@Verified_By ");

                        stParams[0] = oConn.GetINParameter("@Verified_At", SSIIDefn[RecordCount].Verified_At.ToString(), System.Data.DbType.String);
                        stParams[1] = oConn.GetINParameter("@Verified_By", SSIIDefn[RecordCount].Verified_By, System.Data.DbType.String);
                    }

                    SQL.AppendLine(" Where InstructionID=@InstructionID ");
                    // The InstructionID of the current element fills slot 2 for the WHERE clause.
                    stParams[2] = oConn.GetINParameter("@InstructionID", SSIIDefn[RecordCount].InstructionID.ToString(), System.Data.DbType.String);

                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    if (DB_Insert_Update_SSI_AuditTrail(SSIIDefn, "U", UserID, GlobalServerDate, IPAddress, CustomerDetails, oConn) == true)                            // To Insert/Update audit Trail
                    {
                        if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            blnStatus = true;
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            blnStatus = false;
                            break;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        blnStatus = false;
                        break;
                    }
                }
                return blnStatus;

            }
            catch (Exception Ex)
            {
                oConn.RollBackTransaction(true);
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists a customer's limit_deals rows (facility code, id and description) from the
        /// collateral database, highest ld_id first.
        /// </summary>
        internal DataTable FetchFacility(string Cust_ID)
        {
            IDbDataParameter[] stParams = new IDbDataParameter[1];
            try
            {

                // Always replaces oConn with a collateral-database accessor rather than reusing
                // one a previous call left behind.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);

                stParams[0] = oConn.GetINParameter("@Cust_ID", Cust_ID, DbType.String);

                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine("select ld_facility_code,ld_id,FacDesc from " + PELRORIO_DBN.Instance().CollateralDBName + "..limit_deals with (nolock) where customer_id= @Cust_ID  order by ld_id desc");

                return oConn.GetDataTable(SQL.ToString(), stParams);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns CDM_External_Id_1 from the customer's CustomerDetails_Misc row, or the text 0
        /// when no row matches.
        /// </summary>
        internal string FetchCIF(string Cust_ID)
        {
            try
            {
                DataTable dataResults = null;

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                IDbDataParameter[] stParamsNew = new IDbDataParameter[1];

                SQL = new StringBuilder();
                SQL.AppendLine("");
                // CDM_External_Id_1 is listed before the star, so column index 0 holds it whatever
                // the star expands to.
                SQL.AppendLine("select CDM_External_Id_1,* from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc with (nolock) where CDM_customer_Id = @Cust_ID ");
                stParamsNew[0] = oConn.GetINParameter("@Cust_ID", Cust_ID, DbType.String);




                dataResults = oConn.GetDataTable(SQL.ToString(), stParamsNew);

                if (dataResults.Rows.Count > 0)
                {
                    // When several rows match, the first one returned is used; no ORDER BY decides
                    // which one that is.
                    return dataResults.Rows[0][0].ToString() ;
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns at most one limit_deals row for the customer and facility description, the one
        /// with the highest ld_id.
        /// </summary>
        internal DataTable FetchFacilityDetails(string Cust_ID,string FacDesc)
        {


            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);

                IDbDataParameter[] stParams = new IDbDataParameter[2];


                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine("select Top 1 ld_facility_code,ld_id,FacDesc from " + PELRORIO_DBN.Instance().CollateralDBName + ".. limit_deals with (nolock) where customer_id= @Cust_ID and facdesc= @FacDesc order by ld_id desc");
                stParams[0] = oConn.GetINParameter("@Cust_ID", Cust_ID, DbType.String);
                stParams[1] = oConn.GetINParameter("@FacDesc", FacDesc, DbType.String);
              
                return oConn.GetDataTable(SQL.ToString(),stParams);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the CustomerActivationFlag of the customer; an empty table means no
        /// CustomerDetails row has that id.
        /// </summary>
        internal DataTable DB_Check_Customer_Activation(string Cust_ID)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

                IDbDataParameter[] stParams = new IDbDataParameter[1];
                             
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine("select CustomerActivationFlag  from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails with (nolock) where CustomerID = @Cust_ID ");
                stParams[0] = oConn.GetINParameter("@Cust_ID", Cust_ID, DbType.String);
                
                return oConn.GetDataTable(SQL.ToString(),stParams);
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reads active FX assets of the FX market from AssetDef, ordered by code. Errors return
        /// null instead of throwing, and with no finally block the accessor stays in oConn for the
        /// next method that tests it for null.
        /// </summary>
        internal DataTable DB_GetAssetDeatils()
        {
            //'******** Initialize variables  ***********
            DataTable oResultSetAsset = new DataTable("Asset");
            try
            {
                SQL = new StringBuilder();
                if(oConn==null)
                { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.Append("Select * ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) WHERE typemarket = 'FX' and typeasset = 'FX' and activationflag = 1 order by code ");

                oResultSetAsset = oConn.GetDataTable(SQL.ToString());
                return oResultSetAsset;
            }
            catch(Exception Ex)
            {
                // Any failure, including a failure to connect, reaches the caller only as a null
                // table.
                return null;
            }
        }

        /// <summary>
        /// Lists the FacDesc values of one customer's limit_deals rows, in no particular order;
        /// returns null on any error.
        /// </summary>
        internal DataTable DB_GetPortfolioDeatils(string CustId)
        {
            //'******** Initialize variables  ***********
            DataTable oResultSetDescrip = new DataTable("Desc");
            try
            {
                SQL = new StringBuilder();
                // If a previous method left an accessor in oConn, for example DB_GetAssetDeatils,
                // that accessor is used; the query names the collateral database explicitly.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                }
                IDbDataParameter[] stParams = new IDbDataParameter[1];
                SQL.Append("Select FacDesc ");
                SQL.Append("From " + PELRORIO_DBN.Instance().CollateralDBName + "..limit_deals with(Nolock) WHERE Customer_ID=@CustId");
                stParams[0] = oConn.GetINParameter("@CustId", CustId, DbType.String);

                oResultSetDescrip = oConn.GetDataTable(SQL.ToString(), stParams);
                return oResultSetDescrip;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Like DB_GetAssetDeatils, but returns every row with TypeAsset FX, with no market or
        /// activation filter, ordered by Code ascending; null on any error.
        /// </summary>
        internal DataTable DB_GetAssetDetails_ELI()
        {
            //'******** Initialize variables  ***********
            DataTable oResultSetAsset = new DataTable("Asset");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.Append("Select * ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) where TypeAsset = 'FX' ORDER BY Code ASC ");

                oResultSetAsset = oConn.GetDataTable(SQL.ToString());
                return oResultSetAsset;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the first account number, in ascending AccNo order, among SSI_Info rows whose four
        /// CFCIFN keys match the customer's external ids in CustomerDetails_Misc; returns an empty
        /// string when none match.
        /// </summary>
        public string DB_Read_ALL_Acc_Nos(string I_CustomerID, string I_strCcy, string I_strAccType)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] stParams = new IDbDataParameter[3];
                DataTable oResultSet = new DataTable();
                string sAccNo = "";

                SQL.Append(" SELECT SI.AccNo FROM " + PELRORIO_DBN.Instance().CommonDBName + "..SSI_Info SI " + DB_Com_Methods.WNLC());
                SQL.Append("  ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM " + DB_Com_Methods.WNLC());
                SQL.Append(" WHERE CDM.CDM_External_Id_1=SI.CFCIFN1");
                // isnull on both sides makes a null and an empty id compare as equal, so customers
                // with fewer external ids still match.
                SQL.Append(" and isnull(CDM.CDM_External_Id_2,'')= isnull(SI.CFCIFN2,'')");
                SQL.Append(" and isnull(CDM.CDM_External_Id_3,'')= isnull(SI.CFCIFN3,'')");
                SQL.Append(" and isnull(CDM.CDM_External_Id_4,'')= isnull(SI.CFCIFN4,'')");
                SQL.Append(" and CDM.CDM_Customer_Id= @I_CustomerID ");
                // Only an empty string skips a filter; a null currency or type is not equal to
                // empty, so it adds the filter bound to null.
                if (I_strCcy != "")
                { SQL.Append(" and SI.Ccy = @I_strCcy "); }
                if (I_strAccType != "")
                { SQL.Append(" and SI.AccCode = @I_strAccType "); }

                SQL.Append("  ORDER BY SI.AccNo ASC ");

                // All three parameters are bound even when their clause was left out.
                stParams[0] = oConn.GetINParameter("@I_CustomerID", I_CustomerID, DbType.String);
                stParams[1] = oConn.GetINParameter("@I_strCcy", I_strCcy, DbType.String);
                stParams[2] = oConn.GetINParameter("@I_strAccType", I_strAccType, DbType.String);

                oResultSet = oConn.GetDataTable(SQL.ToString(), stParams);
                if (oResultSet.Rows.Count > 0)
                {
                    sAccNo = oResultSet.Rows[0]["AccNo"].ToString();
                    return sAccNo;
                }
                else
                {
                    return sAccNo;
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown as a System.ServiceModel FaultException carrying the
                // innermost exception's message.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Writes facility type, link number and description onto one SSIDefinition row. Only
        /// element 0 of the array is read; an empty array throws an index error, which is rethrown
        /// as a FaultException.
        /// </summary>
        public Boolean DB_UpdateFacilityTypeAndFacilityLinkNo(DC_ReadALLAssetNamesAndExchangeNameIn[] I_DC_ReadALLAssetNamesAndExchangeNameIn)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] stParams = new IDbDataParameter[4];
                Boolean bStatus = false;
                int i = 0;

                // The table name carries no database prefix, so it resolves in the database of the
                // accessor opened above.
                SQL.Append("UPDATE SSIDefinition set facility_type= @FacilityType,facility_link_no= @FacilityLinkNo ,Facility_Description= @FacilityDesc  where instructionid = @InsructionID ");

                stParams[0] = oConn.GetINParameter("@FacilityType", I_DC_ReadALLAssetNamesAndExchangeNameIn[i].FacilityType, DbType.String);
                stParams[1] = oConn.GetINParameter("@FacilityLinkNo", I_DC_ReadALLAssetNamesAndExchangeNameIn[i].FacilityLinkNo, DbType.String);
                stParams[2] = oConn.GetINParameter("@FacilityDesc", I_DC_ReadALLAssetNamesAndExchangeNameIn[i].FacilityDesc, DbType.String);
                stParams[3] = oConn.GetINParameter("@InsructionID", I_DC_ReadALLAssetNamesAndExchangeNameIn[i].InsructionID, DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                {
                    bStatus = true;
                }
                else
                {
                    bStatus = false;
                }
                return bStatus;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true when any EQCash_Holding_Details_Cash row matches the instruction's
        /// Facility_Description, SIRule and AccountNo and has a non-zero sum of available, pending
        /// pay and pending receive amounts.
        /// </summary>
        public Boolean DB_GetPortfolioBalance(string strInstructionId)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] stParams = new IDbDataParameter[1];
                Boolean bStatus = false;
                DataTable oResultSet = new DataTable();

                SQL.Append("select count(*) CNT from " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_Cash ");
                // Each subquery returns one column of the instruction's row; when no such
                // instruction exists they yield null, the equality matches nothing, and the count
                // is 0.
                SQL.Append(" where CEHDC_Facility_Type=(select Facility_Description from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition where InstructionID= @strInstructionId) ");
                SQL.Append(" and CEHDC_Account_Type=(select SIRule from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition where InstructionID= @strInstructionId) ");
                SQL.Append(" and CEHDC_Account_No=(select AccountNo from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition where InstructionID= @strInstructionId) ");
                // isnull treats missing amounts as 0. Example: 100 available, -100 pending pay and
                // 0 pending receive sum to 0, so that holding is not counted.
                SQL.Append("  and isnull (CEHDC_Available_Amt,0)+ isnull (CEHDC_Pending_pay_Amt,0)+isnull (CEHDC_Pending_receive_Amt,0) <> 0");


                stParams[0] = oConn.GetINParameter("@strInstructionId", strInstructionId, DbType.String);

                oResultSet = oConn.GetDataTable(SQL.ToString(), stParams);

                // COUNT(*) always returns one row, so a count of 0 is what leads to the false
                // result.
                if (oResultSet.Rows.Count > 0)
                {
                    if (oResultSet.Rows[0]["CNT"].ToString() != null)
                    {
                        if (Convert.ToInt32(oResultSet.Rows[0]["CNT"]) > 0)
                        {
                            bStatus = true;
                        }
                        else
                        {
                            bStatus = false;

                        }
                    }
                    return bStatus;
                }
                else
                {
                    return bStatus;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every Note_Exchange name, aliased as Code, in ascending order.
        /// </summary>
        public System.Data.DataTable DB_GetExchangeName()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable oResultSet = new DataTable();

                SQL.Append("SELECT Exchange_Name as Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange " + DB_Com_Methods.WNLC());

                SQL.Append(" Order by Exchange_Name ASC ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Inserts or updates each element of SSIDetailsResponse in turn, each with its own
        /// transaction and audit row, and carries on past a failing element. The returned flag
        /// comes from the last element processed, and it is false for an empty array.
        /// </summary>
        internal bool DB_Bulk_Insert_CustomerSSI(InsertUpdateOptions IUOption, PelroRio.DataContracts.Static.CustomerAccount.SSIDefinitionDetails[] SSIDetailsResponse, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {
            string strIUDType = null;
            bool blnStatus = false;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // Resized inside the loop to 40 for inserts or 37 for updates; after a parent
                // deactivation it is replaced with a one-slot array and enlarged again for the
                // next element.
                IDbDataParameter[] stParams = new IDbDataParameter[3];

                for (int i = 0; i < SSIDetailsResponse.Length;i++)
                {
                    SQL = new StringBuilder();
                    //1.If the IUOption =0 then Insert(I)Query
                    //2.Else Update(U)Query
                    if (IUOption == InsertUpdateOptions.INSERT)
                    {
                        strIUDType = "I";
                        SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition(InstructionID,CustomerId,SICurrency,Product,");
                        SQL.AppendLine(" Direction,SIDefault,AccountNo,Bank,City,StartDate,EndDate,CustomerName,SIRule,");
                        SQL.AppendLine(" AccountType,LedgerBalance,AvailableBalance,WarningFlag,ActivationFlag,AC_Tenor,Swift_Code");
                        if (!string.IsNullOrEmpty(SSIDetailsResponse[i].ParentSSID.ToString())) { SQL.AppendLine(" ,ParentSSId"); }
                        if (CustomerDetails.Reason) { SQL.AppendLine(" ,Reason"); }
                        if (CustomerDetails.Created_At) { SQL.AppendLine(" ,Created_At"); }
                        if (CustomerDetails.Created_By) { SQL.AppendLine(" ,Created_By"); }
                        if (CustomerDetails.Updated_At) { SQL.AppendLine(" ,Updated_At"); }
                        if (CustomerDetails.Deactivated_At) { SQL.AppendLine(" ,Deactivated_At"); }
                        if (CustomerDetails.Verified_At) { SQL.AppendLine(" ,Verified_At"); }
                        if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,Verified_YN"); }
                        if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" ,Intermediary_Bank_Code"); }
                        if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" ,Intermediary_Bank_Name"); }
                        if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,Intermediary_Bank_Cpty_AC_No"); }
                        if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,CHIP_Code"); }
                        if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,SORT_Code"); }
                        if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,Intermediary_CHIP_Code"); }
                        if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,Intermediary_SORT_Code"); }
                        if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,Branch_Code"); }
                        if (CustomerDetails.AccountName) { SQL.AppendLine(" ,AccountName"); }
                        if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,Facility_Description"); }
                        if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,Facility_Type"); }
                        if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,Facility_link_No"); }
                        // SI_Direction_Type closes the column list, and its value is taken from
                        // the element's SIRule.
                        SQL.AppendLine(",SI_Direction_Type ");
                        SQL.AppendLine(" )");

                        // Each element gets its id from GetNextValue before binding; no identity
                        // check is made here.
                        SSIDetailsResponse[i].InstructionID = DB_Com_Methods.GetNextValue(oConn, "SSIDefinition", "InstructionID");

                        SQL.AppendLine("VALUES(@InstructionID ");
                        SQL.AppendLine(" ,@CustomerId ");
                        SQL.AppendLine(" ,@SICurrency ");
                        SQL.AppendLine(" ,@Product ");
                        SQL.AppendLine(" ,@Direction ");
                        SQL.AppendLine(" ,@SIDefault ");
                        SQL.AppendLine(" ,@AccountNo ");
                        SQL.AppendLine(" ,@Bank ");
                        SQL.AppendLine(" ,@City ");
                        SQL.AppendLine(" ,@StartDate ");
                        SQL.AppendLine(" ,@EndDate ");
                        SQL.AppendLine(" ,@CustomerName ");
                        SQL.AppendLine(" ,@SIRule ");
                        SQL.AppendLine(" ,@AccountType ");
                        SQL.AppendLine(" ,@LedgerBalance ");
                        SQL.AppendLine(" ,@AvailableBalance ");
                        SQL.AppendLine(" ,@WarningFlag ");
                        SQL.AppendLine(" ,@ActivationFlag ");
                        SQL.AppendLine(" ,@ACTenor ");
                        SQL.AppendLine(" ,@Swift_Code ");

                        Array.Resize(ref stParams, 40);

                        stParams[0] = oConn.GetINParameter("@InstructionID", SSIDetailsResponse[i].InstructionID.ToString(), System.Data.DbType.String);
                        stParams[1] = oConn.GetINParameter("@CustomerId", SSIDetailsResponse[i].CustomerId.ToString(), System.Data.DbType.String);
                        stParams[2] = oConn.GetINParameter("@SICurrency", SSIDetailsResponse[i].SICurrency, System.Data.DbType.String);
                        stParams[3] = oConn.GetINParameter("@Product", SSIDetailsResponse[i].Product, System.Data.DbType.String);
                        stParams[4] = oConn.GetINParameter("@Direction", SSIDetailsResponse[i].Direction, System.Data.DbType.String);
                        stParams[5] = oConn.GetINParameter("@SIDefault", SSIDetailsResponse[i].SIDefault, System.Data.DbType.String);
                        stParams[6] = oConn.GetINParameter("@AccountNo", SSIDetailsResponse[i].AccountNo, System.Data.DbType.String);
                        stParams[7] = oConn.GetINParameter("@Bank", SSIDetailsResponse[i].Bank, System.Data.DbType.String);
                        stParams[8] = oConn.GetINParameter("@City", SSIDetailsResponse[i].City, System.Data.DbType.String);
                        stParams[9] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDetailsResponse[i].StartDate.ToString()), System.Data.DbType.String);
                        stParams[10] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDetailsResponse[i].EndDate.ToString()), System.Data.DbType.String);
                        stParams[11] = oConn.GetINParameter("@CustomerName", SSIDetailsResponse[i].CustomerName, System.Data.DbType.String);
                        stParams[12] = oConn.GetINParameter("@SIRule", SSIDetailsResponse[i].SIRule, System.Data.DbType.String);
                        stParams[13] = oConn.GetINParameter("@AccountType", SSIDetailsResponse[i].AccountType, System.Data.DbType.String);
                        stParams[14] = oConn.GetINParameter("@LedgerBalance", SSIDetailsResponse[i].LedgerBalance.ToString(), System.Data.DbType.String);
                        stParams[15] = oConn.GetINParameter("@AvailableBalance", SSIDetailsResponse[i].AvailableBalance, System.Data.DbType.String);
                        stParams[16] = oConn.GetINParameter("@WarningFlag", SSIDetailsResponse[i].WarningFlag, System.Data.DbType.String);
                        stParams[17] = oConn.GetINParameter("@ActivationFlag", SSIDetailsResponse[i].ActivationFlag.ToString(), System.Data.DbType.String);
                        stParams[18] = oConn.GetINParameter("@ACTenor", SSIDetailsResponse[i].AC_Tenor, System.Data.DbType.String);
                        stParams[19] = oConn.GetINParameter("@Swift_Code", SSIDetailsResponse[i].Swift_Code, System.Data.DbType.String);
                        if (!string.IsNullOrEmpty(SSIDetailsResponse[i].ParentSSID.ToString()))
                        {
                            SQL.AppendLine(" ,@ParentSSId");
                            stParams[20] = oConn.GetINParameter("@ParentSSId", SSIDetailsResponse[i].ParentSSID.ToString(), System.Data.DbType.String);
                        }
                        if (CustomerDetails.Reason) { SQL.AppendLine(" ,@Reason "); stParams[35] = oConn.GetINParameter("@Reason", SSIDetailsResponse[i].Reason, System.Data.DbType.String); }
                        // The creation date is set on the element from GlobalServerDate and sent
                        // as PelroRioDateTime text.
                        if (CustomerDetails.Created_At) { SQL.AppendLine(" ,@Created_At "); SSIDetailsResponse[i].Created_At = Convert.ToDateTime(GlobalServerDate); stParams[21] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDateTime(SSIDetailsResponse[i].Created_At.ToString()), System.Data.DbType.String); }
                        if (CustomerDetails.Created_By) { SQL.AppendLine(" ,@Created_By"); SSIDetailsResponse[i].Created_By = UserID; stParams[22] = oConn.GetINParameter("@Created_By", SSIDetailsResponse[i].Created_By, System.Data.DbType.String); }

                        //Null startswith
                        if (CustomerDetails.Updated_At) { SQL.AppendLine(" ,@Updated_At"); SSIDetailsResponse[i].Updated_At = null; stParams[23] = oConn.GetINObjectParameter("@Updated_At", checkDateForNull(SSIDetailsResponse[i].Updated_At), System.Data.DbType.DateTime); }
                        // New rows start with null deactivation and verification dates, like
                        // Updated_At above, sent as DBNull.
                        if (CustomerDetails.Deactivated_At) { SQL.AppendLine(" ,@Deactivated_At"); SSIDetailsResponse[i].Deactivated_At = null; stParams[24] = oConn.GetINObjectParameter("@Deactivated_At", checkDateForNull(SSIDetailsResponse[i].Deactivated_At), System.Data.DbType.DateTime); }
                        if (CustomerDetails.Verified_At) { SQL.AppendLine(" ,@Verified_At"); SSIDetailsResponse[i].Verified_At = null; stParams[25] = oConn.GetINObjectParameter("@Verified_At", checkDateForNull(SSIDetailsResponse[i].Verified_At), System.Data.DbType.DateTime); }
                        //Null endswith

                        if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,@Verified_YN"); stParams[26] = oConn.GetINParameter("@Verified_YN", SSIDetailsResponse[i].Verified_YN, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" ,@Intermediary_Bank_Code"); stParams[27] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDetailsResponse[i].Intermediary_Bank_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" ,@Intermediary_Bank_Name"); stParams[28] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDetailsResponse[i].Intermediary_Bank_Name, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,@Intermediary_Bank_Cpty_AC_No"); stParams[29] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDetailsResponse[i].Intermediary_Bank_Cpty_AC_No, System.Data.DbType.String); }
                        if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,@CHIP_Code"); stParams[30] = oConn.GetINParameter("@CHIP_Code", SSIDetailsResponse[i].CHIP_Code, System.Data.DbType.String); }
                        if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,@SORT_Code"); stParams[31] = oConn.GetINParameter("@SORT_Code", SSIDetailsResponse[i].SORT_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,@Intermediary_CHIP_Code"); stParams[32] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDetailsResponse[i].Intermediary_CHIP_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,@Intermediary_SORT_Code"); stParams[33] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDetailsResponse[i].Intermediary_SORT_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,@Branch_Code"); stParams[34] = oConn.GetINParameter("@Branch_Code", SSIDetailsResponse[i].Branch_Code, System.Data.DbType.String); }
                        if (CustomerDetails.AccountName) { SQL.AppendLine(" ,@AccountName"); stParams[36] = oConn.GetINParameter("@AccountName", SSIDetailsResponse[i].AccountName, System.Data.DbType.String); }
                        if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,@Facility_Description"); stParams[37] = oConn.GetINParameter("@Facility_Description", SSIDetailsResponse[i].Facility_Description, System.Data.DbType.String); }
                        if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,@Facility_Type"); stParams[38] = oConn.GetINParameter("@Facility_Type", SSIDetailsResponse[i].Facility_Type, System.Data.DbType.String); }
                        if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,@Facility_link_No"); stParams[39] = oConn.GetINParameter("@Facility_link_No", SSIDetailsResponse[i].Facility_link_No, System.Data.DbType.String); }
                        SQL.AppendLine(",@SI_Direction_Type ");
                        stParams[39] = oConn.GetINParameter("@SI_Direction_Type ", SSIDetailsResponse[i].SIRule, System.Data.DbType.String);

                        SQL.AppendLine(" )");
                    }

                    else if (IUOption == InsertUpdateOptions.UPDATE)
                    {
                        strIUDType = "U";
                        SQL.AppendLine("Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SET ");
                        SQL.AppendLine("SICurrency= @SICurrency");
                        SQL.AppendLine(" , Product=@Product,");
                        SQL.AppendLine("  Direction=@Direction");
                        SQL.AppendLine(" , SIDefault=@SIDefault");
                        SQL.AppendLine(" , AccountNo=@AccountNo ");
                        SQL.AppendLine(" , Bank=@Bank,City =@City, StartDate=@StartDate, EndDate=@EndDate, SIRule=@SIRule,");
                        SQL.AppendLine(" AccountType= @AccountType, LedgerBalance=@LedgerBalance,AvailableBalance=@AvailableBalance, WarningFlag=@WarningFlag, ActivationFlag=@ActivationFlag, AC_Tenor=@AC_Tenor, Swift_Code=@Swift_Code");

                        Array.Resize(ref stParams, 37);

                        stParams[1] = oConn.GetINParameter("@SICurrency", SSIDetailsResponse[i].SICurrency, System.Data.DbType.String);
                        stParams[2] = oConn.GetINParameter("@Product", SSIDetailsResponse[i].Product, System.Data.DbType.String);
                        stParams[3] = oConn.GetINParameter("@Direction", SSIDetailsResponse[i].Direction, System.Data.DbType.String);
                        stParams[4] = oConn.GetINParameter("@SIDefault", SSIDetailsResponse[i].SIDefault, System.Data.DbType.String);
                        stParams[5] = oConn.GetINParameter("@AccountNo", SSIDetailsResponse[i].AccountNo, System.Data.DbType.String);
                        stParams[6] = oConn.GetINParameter("@Bank", SSIDetailsResponse[i].Bank, System.Data.DbType.String);
                        stParams[7] = oConn.GetINParameter("@City", SSIDetailsResponse[i].City, System.Data.DbType.String);
                        stParams[8] = oConn.GetINParameter("@StartDate", Core_Date.PelroRioDate(SSIDetailsResponse[i].StartDate.ToString()), System.Data.DbType.String);
                        stParams[9] = oConn.GetINParameter("@EndDate", Core_Date.PelroRioDate(SSIDetailsResponse[i].EndDate.ToString()), System.Data.DbType.String);
                        stParams[10] = oConn.GetINParameter("@SIRule", SSIDetailsResponse[i].SIRule, System.Data.DbType.String);
                        stParams[11] = oConn.GetINParameter("@AccountType", SSIDetailsResponse[i].AccountType, System.Data.DbType.String);
                        stParams[12] = oConn.GetINParameter("@LedgerBalance", SSIDetailsResponse[i].LedgerBalance.ToString(), System.Data.DbType.String);
                        stParams[13] = oConn.GetINParameter("@AvailableBalance", SSIDetailsResponse[i].AvailableBalance, System.Data.DbType.String);
                        stParams[14] = oConn.GetINParameter("@WarningFlag", SSIDetailsResponse[i].WarningFlag, System.Data.DbType.String);
                        stParams[15] = oConn.GetINParameter("@ActivationFlag", SSIDetailsResponse[i].ActivationFlag.ToString(), System.Data.DbType.String);
                        stParams[16] = oConn.GetINParameter("@AC_Tenor", SSIDetailsResponse[i].AC_Tenor, System.Data.DbType.String);
                        stParams[17] = oConn.GetINParameter("@Swift_Code", SSIDetailsResponse[i].Swift_Code, System.Data.DbType.String);

                        if (CustomerDetails.Reason) { SQL.AppendLine("  , Reason=@Reason"); stParams[18] = oConn.GetINParameter("@Reason", SSIDetailsResponse[i].Reason, System.Data.DbType.String); }

                        if (CustomerDetails.Updated_At) { SQL.AppendLine(" ,Updated_At=@Updated_At"); SSIDetailsResponse[i].Updated_At = Convert.ToDateTime(GlobalServerDate); stParams[19] = oConn.GetINParameter("@Updated_At", Core_Date.PelroRioDateTime(SSIDetailsResponse[i].Updated_At.ToString()), System.Data.DbType.String); }
                        if (CustomerDetails.Updated_By) { SQL.AppendLine(" ,Updated_By=@Updated_By"); SSIDetailsResponse[i].Updated_By = UserID; stParams[20] = oConn.GetINParameter("@Updated_By", SSIDetailsResponse[i].Updated_By, System.Data.DbType.String); }

                        //Set Verified_At to Null :
                        if (CustomerDetails.Verified_At) { SQL.AppendLine(" ,Verified_At=@Verified_At"); SSIDetailsResponse[i].Verified_At = null; stParams[21] = oConn.GetINObjectParameter("@Verified_At", checkDateForNull(SSIDetailsResponse[i].Verified_At), System.Data.DbType.DateTime); }

                        if (CustomerDetails.Verified_By) { SQL.AppendLine(" ,Verified_By=@Verified_By"); stParams[22] = oConn.GetINParameter("@Verified_By", SSIDetailsResponse[i].Verified_By, System.Data.DbType.String); }
                        if (CustomerDetails.Verified_YN) { SQL.AppendLine(" ,Verified_YN=@Verified_YN"); stParams[23] = oConn.GetINParameter("@Verified_YN", SSIDetailsResponse[i].Verified_YN, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Code) { SQL.AppendLine(" , Intermediary_Bank_Code=@Intermediary_Bank_Code"); stParams[24] = oConn.GetINParameter("@Intermediary_Bank_Code", SSIDetailsResponse[i].Intermediary_Bank_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Name) { SQL.AppendLine(" , Intermediary_Bank_Name=@Intermediary_Bank_Name"); stParams[25] = oConn.GetINParameter("@Intermediary_Bank_Name", SSIDetailsResponse[i].Intermediary_Bank_Name, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_Bank_Cpty_AC_No) { SQL.AppendLine(" ,Intermediary_Bank_Cpty_AC_No=@Intermediary_Bank_Cpty_AC_No"); stParams[26] = oConn.GetINParameter("@Intermediary_Bank_Cpty_AC_No", SSIDetailsResponse[i].Intermediary_Bank_Cpty_AC_No, System.Data.DbType.String); }
                        if (CustomerDetails.CHIP_Code) { SQL.AppendLine(" ,CHIP_Code=@CHIP_Code"); stParams[27] = oConn.GetINParameter("@CHIP_Code", SSIDetailsResponse[i].CHIP_Code, System.Data.DbType.String); }
                        if (CustomerDetails.SORT_Code) { SQL.AppendLine(" ,SORT_Code=@SORT_Code"); stParams[28] = oConn.GetINParameter("@SORT_Code", SSIDetailsResponse[i].SORT_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_CHIP_Code) { SQL.AppendLine(" ,Intermediary_CHIP_Code=@Intermediary_CHIP_Code"); stParams[29] = oConn.GetINParameter("@Intermediary_CHIP_Code", SSIDetailsResponse[i].Intermediary_CHIP_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Intermediary_SORT_Code) { SQL.AppendLine(" ,Intermediary_SORT_Code=@Intermediary_SORT_Code"); stParams[30] = oConn.GetINParameter("@Intermediary_SORT_Code", SSIDetailsResponse[i].Intermediary_SORT_Code, System.Data.DbType.String); }
                        if (CustomerDetails.Branch_Code) { SQL.AppendLine(" ,Branch_Code=@Branch_Code"); stParams[31] = oConn.GetINParameter("@Branch_Code", SSIDetailsResponse[i].Branch_Code, System.Data.DbType.String); }
                        if (CustomerDetails.AccountName) { SQL.AppendLine(" ,AccountName=@AccountName"); stParams[32] = oConn.GetINParameter("@AccountName", SSIDetailsResponse[i].AccountName, System.Data.DbType.String); }
                        if (CustomerDetails.Facility_Description) { SQL.AppendLine(" ,Facility_Description=@Facility_Description"); stParams[33] = oConn.GetINParameter("@Facility_Description", SSIDetailsResponse[i].Facility_Description, System.Data.DbType.String); }
                        if (CustomerDetails.Facility_Type) { SQL.AppendLine(" ,Facility_Type=@Facility_Type"); stParams[34] = oConn.GetINParameter("@Facility_Type", SSIDetailsResponse[i].Facility_Type, System.Data.DbType.String); }
                        if (CustomerDetails.Facility_link_No) { SQL.AppendLine(" ,Facility_link_No=@Facility_link_No"); stParams[35] = oConn.GetINParameter("@Facility_link_No", SSIDetailsResponse[i].Facility_link_No, System.Data.DbType.String); }
                        SQL.AppendLine(",@SI_Direction_Type ");
                        stParams[36] = oConn.GetINParameter("@SI_Direction_Type ", SSIDetailsResponse[i].SIRule, System.Data.DbType.String);

                        SQL.AppendLine(" WHERE InstructionId = @InstructionID");
                        stParams[0] = oConn.GetINParameter("@InstructionID", SSIDetailsResponse[i].InstructionID.ToString(), System.Data.DbType.String);
                    }

                    oConn.BeginTransaction(OnErrorAction.RollBack);            // TO Avoid XXL locking problem
                    // The audit call receives a one-element array, because it logs only element 0
                    // of whatever it is given.
                    if (DB_Insert_Update_SSI_AuditTrail(new[] { SSIDetailsResponse[i] }, strIUDType, UserID, GlobalServerDate, IPAddress, CustomerDetails, oConn) == true)                            // To Insert/Update audit Trail
                    {
                        if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                        {
                            //1.If the IUOption =0 then Insert(I)Query
                            if (IUOption == InsertUpdateOptions.INSERT)
                            {
                                // The parent step runs whenever ParentSSID has a non-empty string
                                // form; on success the parent row is set inactive in the same
                                // transaction before the commit.
                                if (!string.IsNullOrEmpty(SSIDetailsResponse[i].ParentSSID.ToString()))
                                {
                                    stParams = new IDbDataParameter[1];
                                    SQL = new StringBuilder();
                                    SQL.AppendLine("Update SSIDefinition SET ActivationFlag=0 WHERE InstructionID=@InstID ");
                                    stParams[0] = oConn.GetINParameter("@InstID", SSIDetailsResponse[i].ParentSSID.ToString(), System.Data.DbType.String);

                                    if (oConn.ExecuteSQL(SQL.ToString(), stParams))
                                    {
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true); blnStatus = true;
                                    }
                                    else
                                    {
                                        oConn.RollBackTransaction(true); blnStatus = false;
                                    }
                                }
                                else
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true); blnStatus = true;
                                }
                            }
                            else
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true); blnStatus = true;
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction(true); blnStatus = false;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true); blnStatus = false;
                    }
                }
                return blnStatus;
            }
            catch (Exception Ex)
            {
                // An exception rolls back only the current element's transaction; elements
                // committed earlier stay in place.
                oConn.RollBackTransaction(true);
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the customer's BookName from CustomerDetails, or an empty string when no row
        /// matches; a null BookName also gives an empty string, because DBNull's ToString is empty.
        /// </summary>
        internal string DB_CustomerBookName(string CustomerID)
        {
            try
            {
                DataTable dataResults = null;

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                IDbDataParameter[] stParams = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine(" SELECT BookName FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails WITH(NOLOCK) WHERE Customerid= @Customerid ");
                stParams[0] = oConn.GetINParameter("@Customerid", CustomerID, DbType.String);
                dataResults = oConn.GetDataTable(SQL.ToString(), stParams);

                if (dataResults.Rows.Count > 0)
                {
                    return dataResults.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                throw (Ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }

 

}
