/*
 * Creates a customer record in three phases. First, a separate accessor increments the CUSDTL row
 * of LatestDealNumber and commits on its own, which gives the new customer number. If no number
 * comes back, the next CustomerID is taken from a CustomerDetails table instead. That number then
 * drives a wide insert into the customer database, an optional mirror insert into the DCD
 * database, and derived codes such as AccountNote and AliasCode. Follow-up helpers for tokens,
 * account holders, mappings, price providers, the audit trail and addresses run afterwards, most
 * of them on the class-level oConn transaction, which this method opens, commits or rolls back and
 * finally clears.
 */
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;

using PelroRio.DataContracts.Static;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;



namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager
    {
        #region "Customer Manager"
        /// <summary>
        /// Creates one customer and returns its new number in the response. It takes the next
        /// number from the CUSDTL counter, writes the customer row in one or two databases, then
        /// runs the optional steps allowed by entity settings. Status is true only on the paths
        /// that commit the oConn transaction. Any exception rolls back oConn and is rethrown as a
        /// PelroRioServiceException.
        /// </summary>
        internal InsertUpdateResponseOfCustomer DB_InsertCustomer(CustomerManagerData CustManager, bool BlnAllowNotesACNo, bool AllowCCYAcNo, bool EditedFields, bool BlnAutoRCMapping, bool blnVerifiedDeactivatedFields, string GlobalServerDate, CustomerAccountHolderData[] AccountHolderData, string LoginID, String IPAddress)
        {
            // Set only when the customer is captured as a price provider; it carries the number
            // returned by DB_Insert_Update_Price_Provider into the counterparty master call.
            long lngNextCustomerID = 0;
            // Reused for both reads of LatestDealNumber; only the first cell of the second read is
            // used.
            System.Data.DataTable dt = null;
            // The new customer number. It stays 0 unless the counter read succeeds, and 0 is the
            // signal that triggers the fallback lookup; every later insert, derived code and the
            // response use this same value.
            long lngCurrValue = 0;
            // Returned on every path that does not throw; Status is set explicitly on each commit
            // and rollback path.
            InsertUpdateResponseOfCustomer objInsertUpdateResponse = new InsertUpdateResponseOfCustomer();
            // Declared outside the try so the finally block can clear it; it is used only for the
            // customer token stored procedure.
            IFINIQDBAccess DCDDB_oConn = null;
            try
            {

                CustomerDetails objCustomerDetails = new CustomerDetails();
                // SQL is a shared field of the partial class, reused for the counter queries and
                // then for the main insert, and cleared in finally.
                SQL = new StringBuilder();
                // oConn is a class field: an accessor already set on this instance is reused,
                // otherwise a new one is created on the DCD database. Everything from the main
                // insert onward runs in its transaction.
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName); }
                // Starts with one slot for the counter update's date parameter, then is resized
                // and refilled for the main customer insert.
                System.Data.IDbDataParameter[] deal_param = new System.Data.IDbDataParameter[1];
                // Nine parameters, one for each placeholder of the DCD CustomerDetails insert
                // built in SbCustomerDetails.
                System.Data.IDbDataParameter[] oInParam = new System.Data.IDbDataParameter[9];
                // Holds the customer id, the login id and the 200-character error output of
                // USP_Insert_Customer_Token.
                System.Data.IDbDataParameter[] oInParam1 = new System.Data.IDbDataParameter[3];
                // Accessor for the token stored procedure; no transaction is begun on it in this
                // method.
                DCDDB_oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Dedicated to the number counter, so that its transaction can be committed
                // before, and independently of, the customer insert.
                IFINIQDBAccess DCDDB_oConn1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Both transactions open before any write. The counter one is committed just after
                // the number is read, while oConn stays open until one of the return paths.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                DCDDB_oConn1.BeginTransaction(OnErrorAction.RollBack);
                // Only boolean flags of the returned object are read below. Each true flag adds
                // one optional column to the column list, its placeholder to the VALUES list and a
                // parameter in a fixed slot.
                objCustomerDetails = GetColumns();
                // A COUNT query returns one row even when no CUSDTL row exists, so the branch
                // below is entered either way. With no such row, the later SELECT returns nothing,
                // lngCurrValue stays 0 and the fallback below supplies the number.
                SQL.AppendLine(" SELECT COUNT(DealNumber) FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealNumber " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE producttype='CUSDTL' ");
                dt = DCDDB_oConn1.GetDataTable(SQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealNumber WITH(ROWLOCK)");
                    // Increment first, then read back: the value read after the update is the
                    // number this call uses, so a counter holding 500 yields customer 501.
                    // UpdatedAt takes GlobalServerDate as text.
                    SQL.AppendLine(" SET DealNumber = DealNumber + 1, UpdatedAt =@GlobalServerDate, UpdatedBy = 'SYSTEM' WHERE producttype='CUSDTL'");
                    deal_param[0] = DCDDB_oConn1.GetINParameter("@GlobalServerDate", GlobalServerDate, DbType.String);
                    // The read-back happens only if the accessor reports the update as successful;
                    // otherwise lngCurrValue stays 0.
                    if (DCDDB_oConn1.ExecuteSQL(SQL.ToString(), deal_param) == true)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" SELECT DealNumber FROM " + PELRORIO_DBN.Instance().DCDDBName + "..LatestDealNumber " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE producttype='CUSDTL' ");
                        dt = DCDDB_oConn1.GetDataTable(SQL.ToString());
                        if (dt.Rows.Count > 0)
                        {
                            // This is an unboxing cast: the column value must be a boxed long. Any
                            // other runtime type throws InvalidCastException, which reaches the
                            // catch and rolls back oConn.
                            lngCurrValue = (long)dt.Rows[0][0];
                        }
                    }
                }
                // Committed here, so the incremented counter persists even if the customer insert
                // later rolls back or throws.
                DCDDB_oConn1.CommitTransaction(OnErrorAction.RollBack, true);

                // Fallback when the counter gave no number. The Use_Single_Database flag is read
                // with entity 0 rather than the customer's entity. It picks whether the next
                // CustomerID comes from the customer database's CustomerDetails or from the DCD
                // database's.
                if (lngCurrValue == 0)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_Single_Database", 0, ""))
                    {
                        lngCurrValue = DB_Com_Methods.GetNextValue(oConn, (PELRORIO_DBN.Instance().CustomerDbName + ".." + "CustomerDetails"), "CustomerID");
                    }
                    else
                    {
                        lngCurrValue = DB_Com_Methods.GetNextValue(oConn, (PELRORIO_DBN.Instance().DCDDBName + ".." + "CustomerDetails"), "CustomerID");

                    }
                }
                // Second insert, into the DCD database's CustomerDetails, with a short column set.
                // It is executed after the main insert, and only when Use_Single_Database is off.
                StringBuilder SbCustomerDetails = new StringBuilder();

                SbCustomerDetails.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerDetails WITH (ROWLOCK) (CustomerID,CustomerName,CustomerAddress,CustomerContactPerson,");
                SbCustomerDetails.AppendLine("CustomerTelephone,CustomerFax,CustomerEmailId,CustomerRegisterDate,CustomerActivationFlag");
                SbCustomerDetails.AppendLine(",Customer_Entity_Id");
                // IndexOf("|") < 1 holds when the name has no bar (-1) or starts with one (0).
                // With the setting on, the name "Lee" and number 1234 become "Lee|1234", while
                // "Lee|X" is left alone. The change is made before any parameter is created, so
                // both inserts store the altered name.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ConcatPANToCustomerName", Convert.ToInt32(CustManager.Customer_Entity_Id)) && CustManager.CustomerName.IndexOf("|") < 1)
                {
                    CustManager.CustomerName = CustManager.CustomerName + "|" + lngCurrValue.ToString(); ;
                }
                // BranchNo is overwritten, replacing whatever the caller sent. It becomes either
                // LongName joined to CDM_AIO_Account_No with a bar, or the possibly altered
                // CustomerName. It is stored later through the @BranchNo parameter of the main
                // insert.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AutoCreateCustomerGroupOnAccountCreation", Convert.ToInt64(CustManager.Customer_Entity_Id)))
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt64(CustManager.Customer_Entity_Id)))
                    {
                        CustManager.BranchNo = CustManager.LongName + "|" + CustManager.CDM_AIO_Account_No;
                    }
                    else
                    {
                        CustManager.BranchNo = CustManager.CustomerName;
                    }
                }

                SbCustomerDetails.AppendLine(") VALUES ");
                SbCustomerDetails.AppendLine("(");
                SbCustomerDetails.AppendLine("@lngNextID ,@CustomerName");
                SbCustomerDetails.AppendLine(" ,@Address ,@ContactPerson");
                SbCustomerDetails.AppendLine(" ,@PhoneNumber ,@FaxNumber");
                // The DCD copy always starts with activation flag 0, whatever
                // CustManager.CustomerActivationFlag holds; that property goes only to the main
                // insert.
                SbCustomerDetails.AppendLine(" ,@EmailId ,@CustomerRegisterDate,0");
                SbCustomerDetails.AppendLine(" ,@Customer_Entity_Id");
                SbCustomerDetails.AppendLine(")");

                // Every value in this set, the customer number included, is passed as
                // DbType.String.
                oInParam[0] = oConn.GetINParameter("@lngNextID", lngCurrValue.ToString(), DbType.String);
                oInParam[1] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName, DbType.String);
                oInParam[2] = oConn.GetINParameter("@Address", CustManager.Address, DbType.String);
                oInParam[3] = oConn.GetINParameter("@ContactPerson", CustManager.ContactPerson, DbType.String);
                oInParam[4] = oConn.GetINParameter("@PhoneNumber", CustManager.PhoneNumber, DbType.String);
                oInParam[5] = oConn.GetINParameter("@FaxNumber", CustManager.FaxNumber, DbType.String);
                oInParam[6] = oConn.GetINParameter("@EmailId", CustManager.EmailId, DbType.String);
                oInParam[7] = oConn.GetINParameter("@CustomerRegisterDate", CustManager.CustomerRegisterDate, DbType.String);
                oInParam[8] = oConn.GetINParameter("@Customer_Entity_Id", CustManager.Customer_Entity_Id.ToString(), DbType.String);

                // The caller's AccountNote is discarded and rebuilt. The number is zero-padded to
                // six digits and wrapped as N...C for NON-INDIVIDUAL (compared trimmed and
                // case-insensitively) or N...I otherwise: 7 gives "N000007I", 42 gives "N000042I".
                // A number of more than six digits makes the pad length negative, so new string
                // throws ArgumentOutOfRangeException and the catch rolls back.
                if (BlnAllowNotesACNo == true)
                {
                    CustManager.AccountNote = null;
                    if (lngCurrValue.ToString().Length <= 1)
                    { CustManager.AccountNote = "00000" + lngCurrValue.ToString(); }
                    else
                    { CustManager.AccountNote = new string('0', Convert.ToInt32(6 - lngCurrValue.ToString().Trim().Length)) + Convert.ToString(lngCurrValue); }
                    if (CustManager.CustomerType.ToString().Trim().ToUpper() == "NON-INDIVIDUAL")
                    { CustManager.AccountNote = "N" + CustManager.AccountNote + "C"; }
                    else
                    { CustManager.AccountNote = "N" + CustManager.AccountNote + "I"; }
                }

                // Same six-digit padding and type suffix as AccountNote, but with a C prefix:
                // number 42 for a NON-INDIVIDUAL customer gives "C000042C". The same
                // over-six-digit exception applies. AliasCode goes only to the main insert,
                // through @AliasCode.
                if (AllowCCYAcNo == true)
                {
                    CustManager.AliasCode = null;
                    if (lngCurrValue.ToString().Length <= 1)
                    { CustManager.AliasCode = "00000" + lngCurrValue.ToString(); }
                    else
                    { CustManager.AliasCode = new string('0', Convert.ToInt32(6 - lngCurrValue.ToString().Trim().Length)) + Convert.ToString(lngCurrValue); }
                    if (CustManager.CustomerType.ToString().Trim().ToUpper() == "NON-INDIVIDUAL")
                    { CustManager.AliasCode = "C" + CustManager.AliasCode + "C"; }
                    else
                    { CustManager.AliasCode = "C" + CustManager.AliasCode + "I"; }
                }

                SQL = new StringBuilder();
                // Main insert into the customer database. Each optional column is appended here,
                // again in the VALUES list at the same position, and given a parameter further
                // down. A change in one of these places needs the same change in the other two.
                SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails (CustomerId,CustomerName,Address,ContactPerson,PhoneNumber,");
                SQL.AppendLine("FaxNumber,EmailId,Unit,Building,Street,City,Country,ZipCode,CustomerType,InsertMode,");
                SQL.AppendLine("CustomerCategory,RelManager,State,DisabledFlag,JointAccountName1,JointAccountName2,");
                SQL.AppendLine("BranchName,ExternalId,AliasCode,BranchCode,BranchNo,BICCode,InCharge,AccountCcy,");
                SQL.AppendLine("AccountNo,AccountNote,BookName,LongName,ShortName,PrintName,CustomerRegisterDate,");
                SQL.AppendLine("ExternalKey,CustomerStatus,CustomerActivationFlag,CustomerMisc1,CustomerMisc2,");
                SQL.AppendLine("CustomerMisc3,CustomerMisc4,CustomerMisc5,ConfirmationType,OptionCutLocation,");
                SQL.AppendLine("OptionCutTime,ChangeAccess,ReadAccess,DealAccess,Address2,Address3,Contact1,Contact2,");
                SQL.AppendLine("Phone1,Phone2,Fax1,Fax2,Email1,Email2,SMS1,SMS2,CreditRating1,CreditRating2,BalanceLater,");
                SQL.AppendLine("BalanceAmount,BalanceCurrency,PrintName_Line2");
                // A text setting counts as on when it is non-empty and starts with Y or y, so "Y",
                // "yes" and "Yes" all switch the column on. The != "" test keeps Substring(0, 1)
                // from throwing on an empty value.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",ResidentYN");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",JAH_Name3,JAH_ID_Type3,JAH_ID_No3,JAH_Name4,JAH_ID_Type4,JAH_ID_No4,JAH_Name5,JAH_ID_Type5,JAH_ID_No5");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",Signatory_Name1,Signatory_Name2,Signatory_Name3,Signatory_Name4,Signatory_Name5,Signatory_CIN1,Signatory_CIN2,Signatory_CIN3,Signatory_CIN4,Signatory_CIN5");
                    SQL.AppendLine(",Signatory_Signatur1,Signatory_Signatur2,Signatory_Signatur3,Signatory_Signatur4,Signatory_Signatur5");
                }
                // Entity and language columns are always present, after the config-driven groups
                // and before the flag-driven ones.
                SQL.AppendLine(",Customer_Entity_Id,Language_Id");
                // Edited_At and Edited_By are written only when the caller passes EditedFields as
                // true.
                if (EditedFields == true)
                {
                    SQL.AppendLine(",Edited_At,Edited_By");
                }
                // This and the following flag-driven columns appear only when the matching
                // GetColumns flag is true.
                if (objCustomerDetails.Customer_Residency_YN)
                {
                    SQL.AppendLine(",Customer_Residency_YN");
                }

                if (objCustomerDetails.Customer_Tax_Status != false)
                {
                    SQL.AppendLine(",Customer_Tax_Status");
                }
                // Unlike the other optional columns, this one depends on the caller's value: a
                // null Use_Default_Tax_Rates leaves the column out of the insert entirely.
                if (CustManager.Use_Default_Tax_Rates != null)
                {
                    SQL.AppendLine(",Use_Default_Tax_Rates");
                }

                if (objCustomerDetails.Verification_Status != false)
                {
                    SQL.AppendLine(",verification_status");
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" && objCustomerDetails.Chinese_Name != false)
                {
                    SQL.AppendLine(",Chinese_Name");
                }
                if (objCustomerDetails.JAH_Name6 != false)
                {
                    SQL.AppendLine(",JAH_Name6");
                }
                if (objCustomerDetails.JAH_ID_Type6 != false)
                {
                    SQL.AppendLine(",JAH_ID_Type6");
                }
                if (objCustomerDetails.JAH_ID_No6 != false)
                {
                    SQL.AppendLine(",JAH_ID_No6");
                }
                if (objCustomerDetails.JAH_Name7 != false)
                {
                    SQL.AppendLine(",JAH_Name7");
                }
                if (objCustomerDetails.JAH_ID_Type7 != false)
                {
                    SQL.AppendLine(",JAH_ID_Type7");
                }
                if (objCustomerDetails.JAH_ID_No7 != false)
                {
                    SQL.AppendLine(",JAH_ID_No7");
                }
                // The placeholders below follow the column list above, group by group, under the
                // same tests.
                SQL.AppendLine(" ) VALUES (");

                SQL.AppendLine("@CustomerId,@CustomerName, @Address, @ContactPerson, @PhoneNumber, ");
                SQL.AppendLine("@FaxNumber,@EmailId,@Unit,@Building,@Street,@City,@Country,@ZipCode,@CustomerType,@InsertMode,");
                SQL.AppendLine("@CustomerCategory,@RelManager,@State,@DisabledFlag,@JointAccountName1,@JointAccountName2,");
                SQL.AppendLine("@BranchName,@ExternalId,@AliasCode,@BranchCode,@BranchNo,@BICCode,@InCharge,@AccountCcy,");
                SQL.AppendLine("@AccountNo,@AccountNote,@BookName,@LongName,@ShortName,@PrintName,@CustomerRegisterDate,");
                SQL.AppendLine("@ExternalKey,@CustomerStatus,@CustomerActivationFlag,@CustomerMisc1,@CustomerMisc2,");
                SQL.AppendLine("@CustomerMisc3,@CustomerMisc4,@CustomerMisc5,@ConfirmationType,@OptionCutLocation,");
                SQL.AppendLine("@OptionCutTime,@ChangeAccess,@ReadAccess,@DealAccess,@Address2,@Address3,@Contact1,@Contact2,");
                SQL.AppendLine("@Phone1,@Phone2,@Fax1,@Fax2,@Email1,@Email2,@SMS1,@SMS2,@CreditRating1,@CreditRating2,@BalanceLater,");
                SQL.AppendLine("@BalanceAmount,@BalanceCurrency,@PrintName_Line2");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",@ResidentYN");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",@JAH_Name3,@JAH_ID_Type3,@JAH_ID_No3,@JAH_Name4,@JAH_ID_Type4,@JAH_ID_No4,@JAH_Name5,@JAH_ID_Type5,@JAH_ID_No5");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",@Signatory_Name1,@Signatory_Name2,@Signatory_Name3,@Signatory_Name4,@Signatory_Name5,@Signatory_CIN1,@Signatory_CIN2,@Signatory_CIN3,@Signatory_CIN4,@Signatory_CIN5");
                    // Signature values are bound as SqlParameters and converted to VARBINARY(MAX)
                    // inside the statement itself.
                    SQL.AppendLine(",Convert(VARBINARY(MAX),@Signatory_Signatur1),Convert(VARBINARY(MAX),@Signatory_Signatur2),Convert(VARBINARY(MAX),@Signatory_Signatur3),Convert(VARBINARY(MAX),@Signatory_Signatur4),Convert(VARBINARY(MAX),@Signatory_Signatur5)");

                }
                SQL.AppendLine(",@Customer_Entity_Id,@Language_Id");
                if (EditedFields == true)
                {
                    SQL.AppendLine(",@Edited_At,@Edited_By");
                }
                if (objCustomerDetails.Customer_Residency_YN)
                {
                    SQL.AppendLine(",@Customer_Residency_YN");
                }
                if (objCustomerDetails.Customer_Tax_Status != false)
                {
                    SQL.AppendLine(",@Customer_Tax_Status");
                }
                if (CustManager.Use_Default_Tax_Rates != null)
                {
                    SQL.AppendLine(",@Use_Default_Tax_Rates");
                }
                if (objCustomerDetails.Verification_Status != false)
                {
                    SQL.AppendLine(",@verification_status");
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",@Chinese_Name");
                }
                if (objCustomerDetails.JAH_Name6 != false)
                {
                    SQL.AppendLine(",@JAH_Name6");
                }
                if (objCustomerDetails.JAH_ID_Type6 != false)
                {
                    SQL.AppendLine(",@JAH_ID_Type6");
                }
                if (objCustomerDetails.JAH_ID_No6 != false)
                {
                    SQL.AppendLine(",@JAH_ID_No6");
                }
                if (objCustomerDetails.JAH_Name7 != false)
                {
                    SQL.AppendLine(",@JAH_Name7");
                }
                if (objCustomerDetails.JAH_ID_Type7 != false)
                {
                    SQL.AppendLine(",@JAH_ID_Type7");
                }
                if (objCustomerDetails.JAH_ID_No7 != false)
                {
                    SQL.AppendLine(",@JAH_ID_No7");
                }
                SQL.AppendLine(")");

                // Array.Resize keeps slot 0 (the counter's date parameter) and grows the array to
                // 107; slot 0 is then overwritten. Slots are fixed per parameter: 0-66 base
                // columns, 67 residency, 68-76 joint holders 3-5, 77-91 signatories, 92-93 entity
                // and language, 94-95 edit stamp, 96-98 tax and verification, 99 InsertMode,
                // 100-105 joint holders 6-7, 106 Customer_Residency_YN. Slots for options that are
                // off stay null.
                Array.Resize(ref deal_param, 107);
                deal_param[0] = oConn.GetINParameter("@CustomerId", lngCurrValue.ToString(), DbType.String);
                deal_param[1] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName, DbType.String);
                deal_param[2] = oConn.GetINParameter("@Address", CustManager.Address, DbType.String);
                deal_param[3] = oConn.GetINParameter("@ContactPerson", CustManager.ContactPerson, DbType.String);
                deal_param[4] = oConn.GetINParameter("@PhoneNumber", CustManager.PhoneNumber, DbType.String);
                deal_param[5] = oConn.GetINParameter("@FaxNumber", CustManager.FaxNumber, DbType.String);
                deal_param[6] = oConn.GetINParameter("@EmailId", CustManager.EmailId, DbType.String);
                deal_param[7] = oConn.GetINParameter("@Unit", CustManager.Unit, DbType.String);
                deal_param[8] = oConn.GetINParameter("@Building", CustManager.Building, DbType.String);
                deal_param[9] = oConn.GetINParameter("@Street", CustManager.Street, DbType.String);
                deal_param[10] = oConn.GetINParameter("@City", CustManager.City, DbType.String);
                deal_param[11] = oConn.GetINParameter("@Country", CustManager.Country, DbType.String);
                deal_param[12] = oConn.GetINParameter("@ZipCode", CustManager.ZipCode, DbType.String);
                deal_param[13] = oConn.GetINParameter("@CustomerType", CustManager.CustomerType, DbType.String);
                deal_param[14] = oConn.GetINParameter("@CustomerCategory", CustManager.CustomerCategory, DbType.String);
                deal_param[15] = oConn.GetINParameter("@RelManager", CustManager.RelManager, DbType.String);
                deal_param[16] = oConn.GetINParameter("@State", CustManager.State, DbType.String);
                // Non-string values such as DisabledFlag are converted with ToString and sent as
                // text, like every other parameter here.
                deal_param[17] = oConn.GetINParameter("@DisabledFlag", CustManager.DisabledFlag.ToString(), DbType.String);
                deal_param[18] = oConn.GetINParameter("@JointAccountName1", CustManager.JointAccountName1, DbType.String);
                deal_param[19] = oConn.GetINParameter("@JointAccountName2", CustManager.JointAccountName2, DbType.String);
                deal_param[20] = oConn.GetINParameter("@BranchName", CustManager.BranchName, DbType.String);
                deal_param[21] = oConn.GetINParameter("@ExternalId", CustManager.ExternalId, DbType.String);
                deal_param[22] = oConn.GetINParameter("@AliasCode", CustManager.AliasCode, DbType.String);
                deal_param[23] = oConn.GetINParameter("@BranchCode", CustManager.BranchCode, DbType.String);
                deal_param[24] = oConn.GetINParameter("@BranchNo", CustManager.BranchNo, DbType.String);
                deal_param[25] = oConn.GetINParameter("@BICCode", CustManager.BICCode, DbType.String);
                deal_param[26] = oConn.GetINParameter("@InCharge", CustManager.Incharge, DbType.String);
                deal_param[27] = oConn.GetINParameter("@AccountCcy", CustManager.AccountCcy, DbType.String);
                deal_param[28] = oConn.GetINParameter("@AccountNo", CustManager.AccountNo, DbType.String);
                deal_param[29] = oConn.GetINParameter("@AccountNote", CustManager.AccountNote, DbType.String);
                deal_param[30] = oConn.GetINParameter("@BookName", CustManager.BookName, DbType.String);
                deal_param[31] = oConn.GetINParameter("@LongName", CustManager.LongName, DbType.String);
                deal_param[32] = oConn.GetINParameter("@ShortName", CustManager.ShortName, DbType.String);
                deal_param[33] = oConn.GetINParameter("@PrintName", CustManager.PrintName, DbType.String);
                deal_param[34] = oConn.GetINParameter("@CustomerRegisterDate", CustManager.CustomerRegisterDate, DbType.String);

                deal_param[35] = oConn.GetINParameter("@ExternalKey", CustManager.ExternalKey, DbType.String);
                deal_param[36] = oConn.GetINParameter("@CustomerStatus", CustManager.CustomerStatus, DbType.String);
                deal_param[37] = oConn.GetINParameter("@CustomerActivationFlag", CustManager.CustomerActivationFlag, DbType.String);
                deal_param[38] = oConn.GetINParameter("@CustomerMisc1", CustManager.CustomerMisc1, DbType.String);
                deal_param[39] = oConn.GetINParameter("@CustomerMisc2", CustManager.CustomerMisc2, DbType.String);
                deal_param[40] = oConn.GetINParameter("@CustomerMisc3", CustManager.CustomerMisc3, DbType.String);
                deal_param[41] = oConn.GetINParameter("@CustomerMisc4", CustManager.CustomerMisc4, DbType.String);
                deal_param[42] = oConn.GetINParameter("@CustomerMisc5", CustManager.CustomerMisc5, DbType.String);
                deal_param[43] = oConn.GetINParameter("@ConfirmationType", CustManager.ConfirmationType, DbType.String);
                deal_param[44] = oConn.GetINParameter("@OptionCutLocation", CustManager.OptionCutLocation, DbType.String);
                deal_param[45] = oConn.GetINParameter("@OptionCutTime", CustManager.OptionCutTime, DbType.String);
                deal_param[46] = oConn.GetINParameter("@ChangeAccess", CustManager.ChangeAccess, DbType.String);
                deal_param[47] = oConn.GetINParameter("@ReadAccess", CustManager.ReadAccess, DbType.String);
                deal_param[48] = oConn.GetINParameter("@DealAccess", CustManager.DealAccess, DbType.String);
                deal_param[49] = oConn.GetINParameter("@Address2", CustManager.Address2, DbType.String);
                deal_param[50] = oConn.GetINParameter("@Address3", CustManager.Address3, DbType.String);
                deal_param[51] = oConn.GetINParameter("@Contact1", CustManager.Contact1, DbType.String);
                deal_param[52] = oConn.GetINParameter("@Contact2", CustManager.Contact2, DbType.String);
                deal_param[53] = oConn.GetINParameter("@Phone1", CustManager.Phone1, DbType.String);
                deal_param[54] = oConn.GetINParameter("@Phone2", CustManager.Phone2, DbType.String);
                deal_param[55] = oConn.GetINParameter("@Fax1", CustManager.Fax1, DbType.String);
                deal_param[56] = oConn.GetINParameter("@Fax2", CustManager.Fax2, DbType.String);
                deal_param[57] = oConn.GetINParameter("@Email1", CustManager.Email1, DbType.String);
                deal_param[58] = oConn.GetINParameter("@Email2", CustManager.Email2, DbType.String);
                deal_param[59] = oConn.GetINParameter("@SMS1", CustManager.SMS1, DbType.String);
                deal_param[60] = oConn.GetINParameter("@SMS2", CustManager.SMS2, DbType.String);
                deal_param[61] = oConn.GetINParameter("@CreditRating1", CustManager.CreditRating1, DbType.String);
                deal_param[62] = oConn.GetINParameter("@CreditRating2", CustManager.CreditRating2, DbType.String);
                deal_param[63] = oConn.GetINParameter("@BalanceLater", CustManager.BalanceLater.ToString(), DbType.String);
                deal_param[64] = oConn.GetINParameter("@BalanceAmount", CustManager.BalanceAmount.ToString(), DbType.String);
                deal_param[65] = oConn.GetINParameter("@BalanceCurrency", CustManager.BalanceCurrency, DbType.String);
                deal_param[66] = oConn.GetINParameter("@PrintName_Line2", CustManager.PrintName_Line2, DbType.String);

                // Slot 67 is filled under the same Y test that added its column and placeholder.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    deal_param[67] = oConn.GetINParameter("@ResidentYN", CustManager.ResidentYN.ToString(), DbType.String);
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                {
                    deal_param[68] = oConn.GetINParameter("@JAH_Name3", CustManager.JAH_Name3, DbType.String);
                    deal_param[69] = oConn.GetINParameter("@JAH_ID_Type3", CustManager.JAH_ID_Type3, DbType.String);
                    deal_param[70] = oConn.GetINParameter("@JAH_ID_No3", CustManager.JAH_ID_No3, DbType.String);
                    deal_param[71] = oConn.GetINParameter("@JAH_Name4", CustManager.JAH_Name4, DbType.String);
                    deal_param[72] = oConn.GetINParameter("@JAH_ID_Type4", CustManager.JAH_ID_Type4, DbType.String);
                    deal_param[73] = oConn.GetINParameter("@JAH_ID_No4", CustManager.JAH_ID_No4, DbType.String);
                    deal_param[74] = oConn.GetINParameter("@JAH_Name5", CustManager.JAH_Name5, DbType.String);
                    deal_param[75] = oConn.GetINParameter("@JAH_ID_Type5", CustManager.JAH_ID_Type5, DbType.String);
                    deal_param[76] = oConn.GetINParameter("@JAH_ID_No5", CustManager.JAH_ID_No5, DbType.String);

                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerSignatories", Convert.ToInt64(CustManager.Customer_Entity_Id)))
                {
                    deal_param[77] = oConn.GetINParameter("@Signatory_Name1", CustManager.Signatory_Name1, DbType.String);
                    deal_param[78] = oConn.GetINParameter("@Signatory_Name2", CustManager.Signatory_Name2, DbType.String);
                    deal_param[79] = oConn.GetINParameter("@Signatory_Name3", CustManager.Signatory_Name3, DbType.String);
                    deal_param[80] = oConn.GetINParameter("@Signatory_Name4", CustManager.Signatory_Name4, DbType.String);
                    deal_param[81] = oConn.GetINParameter("@Signatory_Name5", CustManager.Signatory_Name5, DbType.String);
                    deal_param[82] = oConn.GetINParameter("@Signatory_CIN1 ", CustManager.Signatory_CIN1, DbType.String);
                    deal_param[83] = oConn.GetINParameter("@Signatory_CIN2", CustManager.Signatory_CIN2, DbType.String);
                    deal_param[84] = oConn.GetINParameter("@Signatory_CIN3 ", CustManager.Signatory_CIN3, DbType.String);
                    deal_param[85] = oConn.GetINParameter("@Signatory_CIN4", CustManager.Signatory_CIN4, DbType.String);
                    deal_param[86] = oConn.GetINParameter("@Signatory_CIN5", CustManager.Signatory_CIN5, DbType.String);
                    // Signatures bypass GetINParameter and are built as SqlParameter objects. A
                    // null value is replaced by DBNull.Value; a non-null value is passed as is,
                    // leaving SqlParameter to infer its type from the value.
                    if (CustManager.Signatory_Signatur1 == null)
                    {
                        deal_param[87] = new SqlParameter("@Signatory_Signatur1", System.DBNull.Value);
                    }
                    else
                    {
                        deal_param[87] = new SqlParameter("@Signatory_Signatur1", CustManager.Signatory_Signatur1);
                    }
                    if (CustManager.Signatory_Signatur2 == null)
                    {
                        deal_param[88] = new SqlParameter("@Signatory_Signatur2", System.DBNull.Value);
                    }
                    else
                    {
                        deal_param[88] = new SqlParameter("@Signatory_Signatur2", CustManager.Signatory_Signatur2);
                    }

                    if (CustManager.Signatory_Signatur3 == null)
                    {
                        deal_param[89] = new SqlParameter("@Signatory_Signatur3", System.DBNull.Value);
                    }
                    else
                    {
                        deal_param[89] = new SqlParameter("@Signatory_Signatur3", CustManager.Signatory_Signatur3);
                    }

                    if (CustManager.Signatory_Signatur4 == null)
                    {
                        deal_param[90] = new SqlParameter("@Signatory_Signatur4", System.DBNull.Value);
                    }
                    else
                    {
                        deal_param[90] = new SqlParameter("@Signatory_Signatur4", CustManager.Signatory_Signatur4);
                    }
                    if (CustManager.Signatory_Signatur5 == null)
                    {
                        deal_param[91] = new SqlParameter("@Signatory_Signatur5", System.DBNull.Value);
                    }
                    else
                    {
                        deal_param[91] = new SqlParameter("@Signatory_Signatur5", CustManager.Signatory_Signatur5);
                    }

                }
                // These two slots are always filled, matching the always-present entity and
                // language columns.
                deal_param[92] = oConn.GetINParameter("@Customer_Entity_Id", CustManager.Customer_Entity_Id.ToString(), DbType.String);
                deal_param[93] = oConn.GetINParameter("@Language_Id", CustManager.Language_Id.ToString(), DbType.String);
                if (EditedFields == true)
                {
                    // Edited_At is passed through Core_Date.PelroRioDateTime before being stored
                    // as text.
                    deal_param[94] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(CustManager.Edited_At.ToString()), DbType.String);
                    deal_param[95] = oConn.GetINParameter("@Edited_By", CustManager.Edited_By, DbType.String);
                }

                // This parameter sits in the last slot, 106, although its column comes right after
                // the edit stamp; slot numbers are fixed per parameter rather than following
                // column order.
                if (objCustomerDetails.Customer_Residency_YN)
                {
                    deal_param[106] = oConn.GetINParameter("@Customer_Residency_YN", CustManager.Customer_Residency_YN.ToString(), DbType.String);
                }
                if (objCustomerDetails.Customer_Tax_Status != false)
                {
                    deal_param[96] = oConn.GetINParameter("@Customer_Tax_Status", CustManager.Customer_Tax_Status, DbType.String);
                }
                if (CustManager.Use_Default_Tax_Rates != null)
                {
                    deal_param[97] = oConn.GetINParameter("@Use_Default_Tax_Rates", CustManager.Use_Default_Tax_Rates.ToString(), DbType.String);
                }
                if (objCustomerDetails.Verification_Status != false)
                {
                    deal_param[98] = oConn.GetINParameter("@verification_status", CustManager.Verification_Status, DbType.String);
                }
                // InsertMode belongs to the always-present base columns, yet its parameter sits in
                // slot 99 rather than among slots 0-66.
                deal_param[99] = oConn.GetINParameter("@InsertMode", CustManager.InsertMode, DbType.String);

                if (objCustomerDetails.JAH_Name6 != false)
                {
                    deal_param[100] = oConn.GetINParameter("@JAH_Name6", CustManager.JAH_Name6, DbType.String);
                }
                if (objCustomerDetails.JAH_ID_Type6 != false)
                {
                    deal_param[101] = oConn.GetINParameter("@JAH_ID_Type6", CustManager.JAH_ID_Type6, DbType.String);
                }
                if (objCustomerDetails.JAH_ID_No6 != false)
                {
                    deal_param[102] = oConn.GetINParameter("@JAH_ID_No6", CustManager.JAH_ID_No6, DbType.String);
                }
                if (objCustomerDetails.JAH_Name7 != false)
                {
                    deal_param[103] = oConn.GetINParameter("@JAH_Name7", CustManager.JAH_Name7, DbType.String);
                }
                if (objCustomerDetails.JAH_ID_Type7 != false)
                {
                    deal_param[104] = oConn.GetINParameter("@JAH_ID_Type7", CustManager.JAH_ID_Type7, DbType.String);
                }
                if (objCustomerDetails.JAH_ID_No7 != false)
                {
                    deal_param[105] = oConn.GetINParameter("@JAH_ID_No7", CustManager.JAH_ID_No7, DbType.String);
                }

                // The main insert runs first. Only if it succeeds is the DCD copy inserted, on the
                // same oConn transaction, so a failure of the copy rolls back the main row as
                // well.
                if (oConn.ExecuteSQL(SQL.ToString(), deal_param))
                {
                    if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_Single_Database", 0, ""))
                    {
                        if (!oConn.ExecuteSQL(SbCustomerDetails.ToString(), oInParam))
                        {
                            oConn.RollBackTransaction(true);
                            objInsertUpdateResponse.Status = false;
                            return objInsertUpdateResponse;
                        }
                    }
                    // From here on, the number is held on CustManager, which the helper calls
                    // below read, and in the response.
                    CustManager.CustomerID = lngCurrValue;
                    objInsertUpdateResponse.CustomerID = lngCurrValue;
                    #region Customer Login Token

                    // Runs through DCDDB_oConn, not oConn, so it sits outside the transaction that
                    // the later commit or rollback controls. Its return value and the
                    // @ErrorMessage output are not read.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableInsertCustomerTokenInAccountSetup", Convert.ToInt32(CustManager.Customer_Entity_Id)))
                    {
                        oInParam1[0] = DCDDB_oConn.GetINParameter("@CustomerID", lngCurrValue.ToString(), DbType.String);
                        oInParam1[1] = DCDDB_oConn.GetINParameter("@Login_ID", LoginID, DbType.String);
                        oInParam1[2] = DCDDB_oConn.GetOUTParameter("@ErrorMessage", 200, DbType.String);
                        DCDDB_oConn.ExecuteStoredProc("USP_Insert_Customer_Token", oInParam1);
                    }
                    #endregion

                    #region "Customer Accounting Export"

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoExportCustomerAccountDetails", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "")
                    {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoExportCustomerAccountDetails", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                        {
                        }
                    }
                    #endregion
                    //account holder lookup request
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                    {
                        // Passes the new id as text, the caller's AccountHolderData array and
                        // false. It runs on oConn, so these writes commit or roll back with the
                        // customer row.
                        DB_InsertUpdate_Customer_AH(CustManager.CustomerID.ToString(), AccountHolderData, false, oConn);
                    }

                    // "Additional Customer details"
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                    {
                        // Also runs on oConn, with LoginID and IPAddress passed through for the
                        // extra details.
                        DB_Insert_Update_Customer_Misc(CustManager, LoginID, IPAddress, oConn);
                    }
                    #region "Auto Create Customer Issuer Mapping"

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerIssuerMapping", Convert.ToInt32(CustManager.Customer_Entity_Id)))
                    {
                        // Issuer mapping runs on oConn as well. Like the helper steps above, its
                        // result is not checked, so only an exception from it stops the flow.
                        DB_Insert_Update_Issuer_Mapping(CustManager, oConn);
                    }
                    #endregion
                    #region "Capture Customer As Price Provider"
                    // The customer-type comparison is case-insensitive but not trimmed; only
                    // INTERBANK, COUNTERPARTY and ERROR qualify.
                    if (CustManager.CustomerType.ToString().ToUpper() == "INTERBANK" || CustManager.CustomerType.ToString().ToUpper() == "COUNTERPARTY" || CustManager.CustomerType.ToString().ToUpper() == "ERROR")
                    {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCustomerAsPriceProvider", Convert.ToInt32(CustManager.Customer_Entity_Id)))
                        {
                            // The price provider call must come first, because its returned number
                            // is the last argument of the counterparty master call.
                            lngNextCustomerID = DB_Insert_Update_Price_Provider(CustManager, oConn, LoginID);
                            DB_Insert_Update_Counterparty_Master(CustManager, oConn, LoginID, lngNextCustomerID);
                        }

                    }
                    #endregion
                    #region "Auto Customer Product Mapping"

                    // Product mapping shares the oConn transaction with the customer rows written
                    // above.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAutoCustomerProductMapping", Convert.ToInt32(CustManager.Customer_Entity_Id)))
                    {
                        DB_AutoCustomerProductMapping(CustManager, oConn);
                    }
                    #endregion
                    // The audit row is written with action "I" and the caller's EditedFields and
                    // blnVerifiedDeactivatedFields flags. Only when this call returns true does
                    // the method reach a commit.
                    if (DB_Insert_Update_CustomerAuditTrail(CustManager, "I", EditedFields, blnVerifiedDeactivatedFields, LoginID, GlobalServerDate, IPAddress, oConn) == true)
                    {
                        if (BlnAutoRCMapping == true)
                        {
                            // With group-based mapping on and RelManager exactly "", the customer
                            // is committed at once, and auto-mapping and both address steps are
                            // skipped. A null RelManager does not equal "" and goes on to
                            // auto-mapping.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", Convert.ToInt32(CustManager.Customer_Entity_Id)) && CustManager.RelManager == "")
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                objInsertUpdateResponse.Status = true;
                                return objInsertUpdateResponse;
                            }
                            // Auto-mapping runs on oConn. If it returns false, everything since
                            // the oConn transaction began, the customer rows included, is rolled
                            // back.
                            if (Do_Auto_Mapping_For_New_Customer(CustManager, false, GlobalServerDate, LoginID, IPAddress, oConn) == true)
                            {
                                // Hold-mail and different-address records are written only when
                                // their objects are present. Either helper returning false rolls
                                // back the whole insert.
                                if (CustManager.oCustHoldMailAddr != null)
                                {
                                    if (DB_Insert_Update_Hold_Mail_Address(CustManager, CustManager.CustomerID.ToString(), LoginID, oConn) == false)
                                    {
                                        oConn.RollBackTransaction(true);
                                        objInsertUpdateResponse.Status = false;
                                        return objInsertUpdateResponse;
                                    }
                                }

                                if (CustManager.oCustDiffAddr != null)
                                {
                                    if (DB_Insert_Update_Diff_Address(CustManager, CustManager.CustomerID.ToString(), LoginID, oConn) == false)
                                    {
                                        oConn.RollBackTransaction(true);
                                        objInsertUpdateResponse.Status = false;
                                        return objInsertUpdateResponse;
                                    }
                                }
                                // Success path with auto-mapping: the customer, audit trail,
                                // mapping and optional addresses commit together.
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                objInsertUpdateResponse.Status = true;
                                return objInsertUpdateResponse;
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                objInsertUpdateResponse.Status = false;
                                return objInsertUpdateResponse;
                            }
                        }
                        else
                        {
                            // Without auto-mapping, the commit happens right after the audit
                            // trail, and the hold-mail and different-address objects are not
                            // written on this path.
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            objInsertUpdateResponse.Status = true;
                            return objInsertUpdateResponse;
                        }
                    }
                }
                else
                {
                    // The main insert failed, so nothing of the customer is kept on oConn; only
                    // the counter increment committed earlier persists.
                    oConn.RollBackTransaction(true);
                    objInsertUpdateResponse.Status = false;
                    return objInsertUpdateResponse;
                }
                return objInsertUpdateResponse;
            }
            catch (Exception ex)
            {
                // Any exception, including those from Convert calls, padding or the helpers, rolls
                // back oConn and is rethrown wrapped. The counter increment already committed on
                // its own accessor is not undone here.
                oConn.RollBackTransaction(true);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                // The finally block runs after every return and after the rethrow. Clearing oConn
                // makes the next call on this instance create a fresh accessor at the null check
                // above.
                oConn = null;
                SQL = null;
                DCDDB_oConn = null;

            }
        }
        #endregion
    }
}
