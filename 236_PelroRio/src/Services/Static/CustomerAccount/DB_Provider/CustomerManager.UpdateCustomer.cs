/*
 * Saves an edit to one customer record inside one database transaction on a connection field
 * shared with the helper methods it calls. First it derives any blank account-note and alias codes
 * from the customer ID. It then runs a short update of the customer table in the DCD database,
 * which single-database mode skips, and a wide update of the customer table in the customer
 * database, whose SET list grows with per-entity configuration settings. The audit row is written
 * just before the wide update so that both fall in the same transaction. Linked records follow:
 * account holders, extra details, issuer mapping, price provider, relationship-manager mapping,
 * addresses and deal names. A checked false result rolls everything back, and the connection field
 * is created on demand at entry and cleared on every exit.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;

using PelroRio.DataContracts.Static.CustomerAccount;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager        
    {       
        /// <summary>
        /// Saves an edited customer in one transaction: it fills blank account and alias codes,
        /// updates the customer table in both databases, then writes the audit trail and the
        /// optional linked records. It returns true only after a commit. It returns false after a
        /// rollback, and it rolls back and rethrows any exception as PelroRioServiceException.
        /// </summary>
        internal Boolean DB_UpdateCustomer(CustomerManagerData CustomManager, Boolean BlnAllowNotesACNo, Boolean AllowCCYAcNo, bool EditedFields, bool BlnReMapRM, bool BlnARMChanged
                                                            , bool blnVerifiedDeactivatedFields, bool I_blnUpdateDealsOnCustomerNameChange, string GlobalServerDate, CustomerAccountHolderData[] AccountHolderData, string LoginID, bool blnCustomerNameChanged, string IPAddress)
        {            
            // Stays 0 unless the price-provider step runs; it then carries the provider ID from
            // that write into the counterparty write.
            long lngProviderID = 0;
            // Every exit from this try goes through the finally block below, including the
            // successful returns after a commit. Each checked failure rolls back before returning
            // false.
            try
            {
                // oConn is a class field that the helper calls below also receive. It is created
                // here only when empty, and the finally block resets it to null, so each call
                // normally starts with a new accessor on the DCD database.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // Eight slots, one per placeholder in the first UPDATE; the array is later resized
                // and reused for the second statement.
                IDbDataParameter[] INParams = new IDbDataParameter[8];
               
                StringBuilder sb = new StringBuilder();

                GetColumns();
                // Fills a blank account note only when the notes option is on. A null AccountNote
                // throws on the Length check and ends in the catch block.
                if (BlnAllowNotesACNo == true && CustomManager.AccountNote.Length< 1 )
                {
                   
                    CustomManager.AccountNote =null;
                    // One-digit IDs take the literal five-zero prefix, and longer IDs get 6 minus
                    // their trimmed length in zeros, so both branches give six digits: 7 becomes
                    // 000007 and 123 becomes 000123. An ID longer than six digits makes the pad
                    // count negative, and new string then throws.
                    if (CustomManager.CustomerID.ToString().Length <= 1)
                        CustomManager.AccountNote = "00000"+CustomManager.CustomerID;
                    else
                        CustomManager.AccountNote = new string('0', Convert.ToInt32(6 - CustomManager.CustomerID.ToString().Trim().Length)) + Convert.ToString(CustomManager.CustomerID);

                    // The type test trims and upper-cases, so padded or mixed-case NON-INDIVIDUAL
                    // still selects the C suffix, as in N000123C. Any other value, blank included,
                    // selects I, giving N000123I.
                    if (CustomManager.CustomerType.ToString().Trim().ToUpper() == "NON-INDIVIDUAL")
                        CustomManager.AccountNote = "N" + CustomManager.AccountNote + "C";
                    else
                        CustomManager.AccountNote = "N" + CustomManager.AccountNote + "I";
                }
                // Same derivation as the account note, with a C prefix instead of N: customer 123
                // of type NON-INDIVIDUAL gets alias C000123C. It runs only when the
                // currency-account option is on and the alias is blank, and a null alias throws
                // here too.
                if (AllowCCYAcNo == true && CustomManager.AliasCode.Length <1)
                {
                    
                    CustomManager.AliasCode = null;
                    if (CustomManager.CustomerID.ToString().Length <= 1)
                        CustomManager.AliasCode = "00000"+ CustomManager.CustomerID;
                    else
                        CustomManager.AliasCode = new string('0', Convert.ToInt32(6 - CustomManager.CustomerID.ToString().Trim().Length)) + Convert.ToString(CustomManager.CustomerID);

                    if (CustomManager.CustomerType.ToString().Trim().ToUpper() == "NON-INDIVIDUAL")
                        CustomManager.AliasCode = "C" + CustomManager.AliasCode + "C";
                    else
                        CustomManager.AliasCode = "C" + CustomManager.AliasCode + "I";

                }
                // The first statement touches only the DCD database's customer table. Its columns
                // carry different names, such as CustomerAddress and CustomerTelephone, from those
                // written by the second statement.
                sb.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerDetails ");
                sb.AppendLine(" Set CustomerName =@CustomerName , CustomerAddress = @Address  ");
                sb.AppendLine(",CustomerContactPerson = @ContactPerson , CustomerTelephone = @PhoneNumber ");
                sb.AppendLine(", CustomerFax = @FaxNumber , CustomerEmailId = @EmailId ");
                sb.AppendLine(", CustomerActivationFlag = @CustomerActivationFlag ");
                sb.AppendLine(" WHERE CustomerId = @CustomerID ");

                // Every value in this statement, CustomerID included, passes through gFixSQLString
                // and is bound as a string.
                INParams[0] = oConn.GetINParameter("@CustomerName", Core_String.gFixSQLString(CustomManager.CustomerName), DbType.String);
                INParams[1] = oConn.GetINParameter("@Address", Core_String.gFixSQLString(CustomManager.Address), DbType.String);
                INParams[2] = oConn.GetINParameter("@ContactPerson", Core_String.gFixSQLString(CustomManager.ContactPerson), DbType.String);
                INParams[3] = oConn.GetINParameter("@PhoneNumber", Core_String.gFixSQLString(CustomManager.PhoneNumber), DbType.String);
                INParams[4] = oConn.GetINParameter("@FaxNumber", Core_String.gFixSQLString(CustomManager.FaxNumber), DbType.String);
                INParams[5] = oConn.GetINParameter("@EmailId", Core_String.gFixSQLString(CustomManager.EmailId), DbType.String);
                INParams[6] = oConn.GetINParameter("@CustomerActivationFlag", Core_String.gFixSQLString(CustomManager.CustomerActivationFlag), DbType.String);
                INParams[7] = oConn.GetINParameter("@CustomerID", Core_String.gFixSQLString(CustomManager.CustomerID.ToString()), DbType.String);
                
                // The transaction starts only after the code derivation and the first parameter
                // set are ready. It covers the DCD update, the customer-database update, the audit
                // row and the linked writes, so a rollback anywhere undoes all of them.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Single-database mode is read with entity 0, not the customer's entity. When it
                // is on, the DCD update is skipped and only the second statement changes
                // CustomerDetails.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_Single_Database", 0) == false)
                {
                    // A false result here ends the call before the audit trail or the main update
                    // is attempted.
                    if (oConn.ExecuteSQL(sb.ToString(), INParams) == false)
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                 // A fresh builder for the second statement. The fixed SET list ends without a
                 // trailing comma because each optional clause appended later begins with its own
                 // comma.
                 sb = new StringBuilder();   
                sb.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails ");
                 sb.AppendLine(" SET [CustomerName]= @CustomerName ,Address = @Address, ");
                sb.AppendLine("ContactPerson = @ContactPerson , PhoneNumber = @PhoneNumber, ");
                sb.AppendLine("FaxNumber = @FaxNumber , EmailId = @EmailId , Unit = @Unit,");
                sb.AppendLine("Building = @Building , Street = @Street, ");
                sb.AppendLine("City = @City , Country = @Country,");
                sb.AppendLine("ZipCode = @ZipCode , CustomerType = @CustomerType , ");
                sb.AppendLine("CustomerCategory = @CustomerCategory , RelManager = @RelManager ,");
                sb.AppendLine("State=@State , DisabledFlag = @DisabledFlag ,");
                sb.AppendLine("JointAccountName1 = @JointAccountName1 , ");
                sb.AppendLine("JointAccountName2 = @JointAccountName2 , ");
                sb.AppendLine("BranchName = @BranchName , ExternalId = @ExternalId , ");
                sb.AppendLine("AliasCode = @AliasCode , BranchCode = @BranchCode , ");
                sb.AppendLine("BranchNo = @BranchNo , BICCode = @BICCode , ");
                sb.AppendLine("InCharge = @InCharge , AccountCcy = @AccountCcy , ");
                sb.AppendLine("AccountNo = @AccountNo , AccountNote = @AccountNote , ");
                sb.AppendLine("BookName = @BookName , LongName = @LongName , ");
                sb.AppendLine("ShortName = @ShortName , PrintName = @PrintName , ");
                sb.AppendLine("ExternalKey = @ExternalKey , CustomerStatus = @CustomerStatus , ");
                sb.AppendLine("CustomerActivationFlag = @CustomerActivationFlag , ");
                sb.AppendLine("CustomerMisc1 = @CustomerMisc1 , CustomerMisc2 = @CustomerMisc2 , ");
                sb.AppendLine("CustomerMisc3 = @CustomerMisc3 , ");
                sb.AppendLine("CustomerMisc5 = @CustomerMisc5 , ");
                sb.AppendLine("ConfirmationType = @ConfirmationType , ");
                sb.AppendLine("OptionCutLocation = @OptionCutLocation , OptionCutTime = @OptionCutTime , ");
                sb.AppendLine("ChangeAccess = @ChangeAccess , ");
                sb.AppendLine("ReadAccess = @ReadAccess , DealAccess = @DealAccess , ");
                sb.AppendLine("Address2 = @Address2 , Address3 = @Address3 , ");
                sb.AppendLine("Contact1 = @Contact1 , Contact2 = @Contact2 , ");
                sb.AppendLine("Phone1 = @Phone1 , Phone2 = @Phone2 , ");
                sb.AppendLine("Fax1 = @Fax1 , Fax2 = @Fax2 , Email1 = @Email1 ,");
                sb.AppendLine("Email2 = @Email2 , SMS1 = @SMS1 , ");
                sb.AppendLine("SMS2 = @SMS2 , CreditRating1 = @CreditRating1 , ");
                sb.AppendLine("CreditRating2 = @CreditRating2 , BalanceLater = @BalanceLater , ");
                sb.AppendLine("BalanceAmount = @BalanceAmount , ");
                sb.AppendLine("InsertMode = @InsertMode , ");
                sb.AppendLine("BalanceCurrency = @BalanceCurrency ,PrintName_Line2=@PrintName_Line2");

                // Resizing keeps the first eight entries, but indexes 0 to 7 are overwritten just
                // below with this statement's values. Each field owns a fixed index, so slots for
                // clauses that are not appended stay null. Indexes 96 to 109 are never filled in
                // this method.
                Array.Resize<IDbDataParameter>(ref INParams, 110);
                // CustomerName, LongName, PrintName, PrintName_Line2 and RelManager are bound as
                // they are, without gFixSQLString, unlike the other text fields. CustomerName and
                // ContactPerson go through ToString, which throws if they are null.
                INParams[0] = oConn.GetINParameter("@CustomerName", CustomManager.CustomerName.ToString(), DbType.String);
                INParams[1] = oConn.GetINParameter("@Address", Core_String.gFixSQLString(CustomManager.Address), DbType.String);
                INParams[2] = oConn.GetINParameter("@ContactPerson", Core_String.gFixSQLString(CustomManager.ContactPerson.ToString()), DbType.String);
                INParams[3] = oConn.GetINParameter("@PhoneNumber", Core_String.gFixSQLString(CustomManager.PhoneNumber), DbType.String);
                INParams[4] = oConn.GetINParameter("@FaxNumber", Core_String.gFixSQLString(CustomManager.FaxNumber), DbType.String);
                INParams[5] = oConn.GetINParameter("@EmailId", Core_String.gFixSQLString(CustomManager.EmailId), DbType.String);
                INParams[6] = oConn.GetINParameter("@Unit", Core_String.gFixSQLString(CustomManager.Unit), DbType.String);
                INParams[7] = oConn.GetINParameter("@Building", Core_String.gFixSQLString(CustomManager.Building), DbType.String);
                INParams[8] = oConn.GetINParameter("@Street", Core_String.gFixSQLString(CustomManager.Street), DbType.String);
                INParams[9] = oConn.GetINParameter("@City", Core_String.gFixSQLString(CustomManager.City), DbType.String);
                INParams[10] = oConn.GetINParameter("@Country", Core_String.gFixSQLString(CustomManager.Country), DbType.String);
                INParams[11] = oConn.GetINParameter("@ZipCode", Core_String.gFixSQLString(CustomManager.ZipCode), DbType.String);
                INParams[12] = oConn.GetINParameter("@CustomerType", Core_String.gFixSQLString(CustomManager.CustomerType), DbType.String);
                INParams[13] = oConn.GetINParameter("@CustomerCategory", Core_String.gFixSQLString(CustomManager.CustomerCategory), DbType.String);
                INParams[14] = oConn.GetINParameter("@State", Core_String.gFixSQLString(CustomManager.State), DbType.String);
                INParams[15] = oConn.GetINParameter("@DisabledFlag", Core_String.gFixSQLString(CustomManager.DisabledFlag.ToString()), DbType.String);
                INParams[16] = oConn.GetINParameter("@JointAccountName1", Core_String.gFixSQLString(CustomManager.JointAccountName1), DbType.String);
                INParams[17] = oConn.GetINParameter("@JointAccountName2", Core_String.gFixSQLString(CustomManager.JointAccountName2), DbType.String);
                INParams[18] = oConn.GetINParameter("@BranchName", Core_String.gFixSQLString(CustomManager.BranchName), DbType.String);
                INParams[19] = oConn.GetINParameter("@ExternalId", Core_String.gFixSQLString(CustomManager.ExternalId), DbType.String);
                INParams[20] = oConn.GetINParameter("@AliasCode", Core_String.gFixSQLString(CustomManager.AliasCode), DbType.String);
                INParams[21] = oConn.GetINParameter("@BranchCode", Core_String.gFixSQLString(CustomManager.BranchCode), DbType.String);
                INParams[22] = oConn.GetINParameter("@BranchNo", Core_String.gFixSQLString(CustomManager.BranchNo), DbType.String);
                INParams[23] = oConn.GetINParameter("@BICCode", Core_String.gFixSQLString(CustomManager.BICCode), DbType.String);
                INParams[24] = oConn.GetINParameter("@InCharge", Core_String.gFixSQLString(CustomManager.Incharge), DbType.String);
                INParams[25] = oConn.GetINParameter("@AccountCcy", Core_String.gFixSQLString(CustomManager.AccountCcy), DbType.String);
                INParams[26] = oConn.GetINParameter("@AccountNo", Core_String.gFixSQLString(CustomManager.AccountNo), DbType.String);
                INParams[27] = oConn.GetINParameter("@AccountNote", Core_String.gFixSQLString(CustomManager.AccountNote), DbType.String);
                INParams[28] = oConn.GetINParameter("@BookName", Core_String.gFixSQLString(CustomManager.BookName), DbType.String);
                INParams[29] = oConn.GetINParameter("@LongName", CustomManager.LongName, DbType.String);
                INParams[30] = oConn.GetINParameter("@ShortName", Core_String.gFixSQLString(CustomManager.ShortName), DbType.String);
                INParams[31] = oConn.GetINParameter("@PrintName", CustomManager.PrintName, DbType.String);
                INParams[32] = oConn.GetINParameter("@ExternalKey", Core_String.gFixSQLString(CustomManager.ExternalKey), DbType.String);
                INParams[33] = oConn.GetINParameter("@CustomerStatus", Core_String.gFixSQLString(CustomManager.CustomerStatus), DbType.String);
                INParams[34] = oConn.GetINParameter("@CustomerActivationFlag", Core_String.gFixSQLString(CustomManager.CustomerActivationFlag), DbType.String);
                INParams[35] = oConn.GetINParameter("@CustomerMisc1", Core_String.gFixSQLString(CustomManager.CustomerMisc1), DbType.String);
                INParams[36] = oConn.GetINParameter("@CustomerMisc2", Core_String.gFixSQLString(CustomManager.CustomerMisc2), DbType.String);
                INParams[37] = oConn.GetINParameter("@CustomerMisc3", Core_String.gFixSQLString(CustomManager.CustomerMisc3), DbType.String);
                INParams[38] = oConn.GetINParameter("@CustomerMisc5", Core_String.gFixSQLString(CustomManager.CustomerMisc5), DbType.String);
                INParams[39] = oConn.GetINParameter("@ConfirmationType", Core_String.gFixSQLString(CustomManager.ConfirmationType), DbType.String);
                INParams[40] = oConn.GetINParameter("@OptionCutLocation", Core_String.gFixSQLString(CustomManager.OptionCutLocation), DbType.String);
                INParams[41] = oConn.GetINParameter("@OptionCutTime", Core_String.gFixSQLString(CustomManager.OptionCutTime), DbType.String);
                INParams[42] = oConn.GetINParameter("@ChangeAccess", Core_String.gFixSQLString(CustomManager.ChangeAccess), DbType.String);
                INParams[43] = oConn.GetINParameter("@ReadAccess", Core_String.gFixSQLString(CustomManager.ReadAccess), DbType.String);
                INParams[44] = oConn.GetINParameter("@DealAccess", Core_String.gFixSQLString(CustomManager.DealAccess), DbType.String);
                INParams[45] = oConn.GetINParameter("@Address2", Core_String.gFixSQLString(CustomManager.Address2), DbType.String);
                INParams[46] = oConn.GetINParameter("@Address3", Core_String.gFixSQLString(CustomManager.Address3), DbType.String);
                INParams[47] = oConn.GetINParameter("@Contact1", Core_String.gFixSQLString(CustomManager.Contact1), DbType.String);
                INParams[48] = oConn.GetINParameter("@Contact2", Core_String.gFixSQLString(CustomManager.Contact2), DbType.String);
                INParams[49] = oConn.GetINParameter("@Phone1", Core_String.gFixSQLString(CustomManager.Phone1), DbType.String);
                INParams[50] = oConn.GetINParameter("@Phone2", Core_String.gFixSQLString(CustomManager.Phone2), DbType.String);
                INParams[51] = oConn.GetINParameter("@Fax1", Core_String.gFixSQLString(CustomManager.Fax1), DbType.String);
                INParams[52] = oConn.GetINParameter("@Fax2", Core_String.gFixSQLString(CustomManager.Fax2), DbType.String);
                INParams[53] = oConn.GetINParameter("@Email1", Core_String.gFixSQLString(CustomManager.Email1), DbType.String);
                INParams[54] = oConn.GetINParameter("@Email2", Core_String.gFixSQLString(CustomManager.Email2), DbType.String);
                INParams[55] = oConn.GetINParameter("@SMS1", Core_String.gFixSQLString(CustomManager.SMS1), DbType.String);
                INParams[56] = oConn.GetINParameter("@SMS2", Core_String.gFixSQLString(CustomManager.SMS2), DbType.String);
                INParams[57] = oConn.GetINParameter("@CreditRating1", Core_String.gFixSQLString(CustomManager.CreditRating1), DbType.String);
                INParams[58] = oConn.GetINParameter("@CreditRating2", Core_String.gFixSQLString(CustomManager.CreditRating2), DbType.String);
                INParams[59] = oConn.GetINParameter("@BalanceLater", Core_String.gFixSQLString(CustomManager.BalanceLater.ToString()), DbType.String);
                INParams[60] = oConn.GetINParameter("@BalanceAmount", Core_String.gFixSQLString(CustomManager.BalanceAmount.ToString()), DbType.String);
                INParams[61] = oConn.GetINParameter("@BalanceCurrency", Core_String.gFixSQLString(CustomManager.BalanceCurrency), DbType.String);
                INParams[62] = oConn.GetINParameter("@PrintName_Line2", CustomManager.PrintName_Line2, DbType.String);

                // The verification time is written only when the caller asks for it. A null
                // Verified_At writes a literal NULL, yet slot 63 is still built from the value.
                if (blnVerifiedDeactivatedFields)
                {
                    if (CustomManager.Verified_At != null)
                        sb.AppendLine(",Verified_At=@Verified_At ");
                    else
                        sb.AppendLine(",Verified_At=NULL");

                    INParams[63] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(CustomManager.Verified_At.ToString()), DbType.String);
                }

                // Entity settings are read by the customer's entity ID and count as on when they
                // are non-empty and start with Y in either case: Yes or y turn the block on, while
                // N, No or an empty value do not. Each setting is fetched twice, once for the
                // empty check that guards Substring and once for the letter test.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustomManager.Customer_Entity_Id), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustomManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                {
                    sb.AppendLine(",ResidentYN=@ResidentYN");
                    INParams[64] = oConn.GetINParameter("@ResidentYN", CustomManager.ResidentYN.ToString(), DbType.String);
                }
                // Adds name, ID type and ID number for joint holders 3 and 4, in slots 65 to 70.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustomManager.Customer_Entity_Id), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustomManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                {
                    sb.AppendLine(",JAH_Name3=@JAH_Name3 , JAH_ID_Type3=@JAH_ID_Type3 , JAH_ID_No3=@JAH_ID_No3 ,");
                    sb.AppendLine(" JAH_Name4=@JAH_Name4 , JAH_ID_Type4=@JAH_ID_Type4 , JAH_ID_No4=@JAH_ID_No4 ");

                    INParams[65] = oConn.GetINParameter("@JAH_Name3", Core_String.gFixSQLString(CustomManager.JAH_Name3), DbType.String);
                    INParams[66] = oConn.GetINParameter("@JAH_ID_Type3", Core_String.gFixSQLString(CustomManager.JAH_ID_Type3), DbType.String);
                    INParams[67] = oConn.GetINParameter("@JAH_ID_No3", Core_String.gFixSQLString(CustomManager.JAH_ID_No3), DbType.String);
                    INParams[68] = oConn.GetINParameter("@JAH_Name4", Core_String.gFixSQLString(CustomManager.JAH_Name4), DbType.String);
                    INParams[69] = oConn.GetINParameter("@JAH_ID_Type4", Core_String.gFixSQLString(CustomManager.JAH_ID_Type4), DbType.String);
                    INParams[70] = oConn.GetINParameter("@JAH_ID_No4", Core_String.gFixSQLString(CustomManager.JAH_ID_No4), DbType.String);
                }

                // Signatory names, IDs and signature images are written as one group under the
                // entity's signatory setting. The images are converted to VARBINARY(MAX) in the
                // SQL itself.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustomManager.Customer_Entity_Id), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustomManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                {
                    sb.AppendLine(",Signatory_Name1=@Signatory_Name1 ,Signatory_Name2=@Signatory_Name2 ,Signatory_Name3=@Signatory_Name3 ");
                    sb.AppendLine(",Signatory_Name4=@Signatory_Name4 ,Signatory_Name5=@Signatory_Name5 ,Signatory_CIN1=@Signatory_CIN1 ");
                    sb.AppendLine(",Signatory_CIN2=@Signatory_CIN2 ,Signatory_CIN3=@Signatory_CIN3 ,Signatory_CIN4=@Signatory_CIN4 ");
                    sb.AppendLine(",Signatory_CIN5=@Signatory_CIN5");
                    sb.AppendLine(",Signatory_Signatur1=Convert(VARBINARY(MAX),@Signatory_Signatur1) ,Signatory_Signatur2=Convert(VARBINARY(MAX),@Signatory_Signatur2) ,Signatory_Signatur3=Convert(VARBINARY(MAX),@Signatory_Signatur3) ,Signatory_Signatur4=Convert(VARBINARY(MAX),@Signatory_Signatur4),Signatory_Signatur5=Convert(VARBINARY(MAX),@Signatory_Signatur5)");

                    INParams[71] = oConn.GetINParameter("@Signatory_Name1", Core_String.gFixSQLString(CustomManager.Signatory_Name1), DbType.String);
                    INParams[72] = oConn.GetINParameter("@Signatory_Name2", Core_String.gFixSQLString(CustomManager.Signatory_Name2), DbType.String);
                    INParams[73] = oConn.GetINParameter("@Signatory_Name3", Core_String.gFixSQLString(CustomManager.Signatory_Name3), DbType.String);
                    INParams[74] = oConn.GetINParameter("@Signatory_Name4", Core_String.gFixSQLString(CustomManager.Signatory_Name4), DbType.String);
                    INParams[75] = oConn.GetINParameter("@Signatory_Name5", Core_String.gFixSQLString(CustomManager.Signatory_Name5), DbType.String);
                    INParams[76] = oConn.GetINParameter("@Signatory_CIN1", Core_String.gFixSQLString(CustomManager.Signatory_CIN1), DbType.String);
                    INParams[77] = oConn.GetINParameter("@Signatory_CIN2", Core_String.gFixSQLString(CustomManager.Signatory_CIN2), DbType.String);
                    INParams[78] = oConn.GetINParameter("@Signatory_CIN3", Core_String.gFixSQLString(CustomManager.Signatory_CIN3), DbType.String);
                    INParams[79] = oConn.GetINParameter("@Signatory_CIN4", Core_String.gFixSQLString(CustomManager.Signatory_CIN4), DbType.String);
                    INParams[80] = oConn.GetINParameter("@Signatory_CIN5", Core_String.gFixSQLString(CustomManager.Signatory_CIN5), DbType.String);
                    
                    // A missing signature is sent as DBNull.Value, because a SqlParameter whose
                    // Value is null counts as not supplied and the statement would fail on that
                    // placeholder. These parameters are built directly as SqlParameter objects, so
                    // their type is inferred from the value rather than set to DbType.String.
                    if (CustomManager.Signatory_Signatur1 == null)
                        INParams[81] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur1", System.DBNull.Value);
                    else
                        INParams[81] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur1", CustomManager.Signatory_Signatur1);

                    if (CustomManager.Signatory_Signatur2 == null)
                        INParams[82] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur2", System.DBNull.Value);
                    else
                        INParams[82] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur2", CustomManager.Signatory_Signatur2);

                    if (CustomManager.Signatory_Signatur3 == null)
                        INParams[83] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur3", System.DBNull.Value);
                    else
                        INParams[83] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur3", CustomManager.Signatory_Signatur3);

                    if (CustomManager.Signatory_Signatur4 == null)
                        INParams[84] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur4", System.DBNull.Value);
                    else
                        INParams[84] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur4", CustomManager.Signatory_Signatur4);

                    if (CustomManager.Signatory_Signatur5 == null)
                        INParams[85] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur5", System.DBNull.Value);
                    else
                        INParams[85] = new System.Data.SqlClient.SqlParameter("@Signatory_Signatur5", CustomManager.Signatory_Signatur5);                  
                }
                // Language_Id is always written, after whichever optional blocks were appended
                // above.
                sb.AppendLine(",Language_Id=@Language_Id");
                INParams[86] = oConn.GetINParameter("@Language_Id", Core_String.gFixSQLString(CustomManager.Language_Id.ToString()), DbType.String);

                // Edit time and user are written only when the caller flags edited fields, and
                // Edited_By is bound in either branch of the check below.
                if (EditedFields)
                {
                    if (CustomManager.Edited_At.ToString() != null)
                        sb.AppendLine(",Edited_At = @Edited_At ,Edited_By=@Edited_By ");
                    else
                        sb.AppendLine(",Edited_At = NULL ,Edited_By=@Edited_By ");

                    // Edited_At is turned into text by Core_Date.PelroRioDateTime before binding,
                    // as Verified_At is above.
                    INParams[87] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(CustomManager.Edited_At.ToString()), DbType.String);
                    INParams[88] = oConn.GetINParameter("@Edited_By", Core_String.gFixSQLString(CustomManager.Edited_By), DbType.String);
                }
                // The residency and tax-status columns are gated by flags on CustomerInfo, which
                // this method reads but never sets. The values themselves come from the customer
                // data.
                if (CustomerInfo.Customer_Residency_YN == true)
                {
                    sb.AppendLine(",Customer_Residency_YN=@Customer_Residency_YN");
                    INParams[89] = oConn.GetINParameter("@Customer_Residency_YN", Core_String.gFixSQLString(CustomManager.Customer_Residency_YN.ToString()), DbType.String);
                }

                if (CustomerInfo.Customer_Tax_Status == true)
                {
                    sb.AppendLine(",Customer_Tax_Status=@Customer_Tax_Status ");
                    INParams[90] = oConn.GetINParameter("@Customer_Tax_Status", Core_String.gFixSQLString(CustomManager.Customer_Tax_Status), DbType.String);
                }

                // These two columns are written only when a value is present, so a null leaves the
                // stored value unchanged.
                if (CustomManager.Use_Default_Tax_Rates != null)
                {
                    sb.AppendLine(",Use_Default_Tax_Rates = @Use_Default_Tax_Rates");
                    INParams[91] = oConn.GetINParameter("@Use_Default_Tax_Rates", Core_String.gFixSQLString(CustomManager.Use_Default_Tax_Rates.ToString()), DbType.String);
                }               

                if (CustomManager.Verification_Status != null)
                {
                    sb.AppendLine(",Verification_Status = @Verification_Status");
                    INParams[92] = oConn.GetINParameter("@Verification_Status", Core_String.gFixSQLString(CustomManager.Verification_Status.ToString()), DbType.String);
                }
                // InsertMode always gets a parameter because its clause is in the fixed part of
                // the SET list.
                INParams[93] = oConn.GetINParameter("@InsertMode", Core_String.gFixSQLString(CustomManager.InsertMode), DbType.String);
                
                // The WHERE clause must come after every optional SET clause; a SET clause
                // appended after it would make the statement invalid.
                sb.AppendLine(" WHERE CustomerId = @CustomerID");
                INParams[94] = oConn.GetINParameter("@CustomerID", Core_String.gFixSQLString(CustomManager.CustomerID.ToString()), DbType.String);
                // RelManager's clause sits in the fixed SET list but its parameter takes slot 95,
                // so slot numbers do not follow the order of the clauses.
                INParams[95] = oConn.GetINParameter("@RelManager", CustomManager.RelManager, DbType.String);
                // The audit trail goes first, with action U and the same connection, so it joins
                // the transaction. If it reports failure, the main update never runs and the call
                // returns false after a rollback.
                if (DB_Insert_Update_CustomerAuditTrail(CustomManager, "U", EditedFields, blnVerifiedDeactivatedFields, LoginID, GlobalServerDate, IPAddress, oConn))
                {
                    // The main update runs only after the audit write succeeds, and the linked
                    // writes run only if this update succeeds.
                    if (oConn.ExecuteSQL(sb.ToString(), INParams))
                    {
                        // Account holders are saved only when an array is given and its first
                        // entry has a positive customer ID; an empty array throws here. This
                        // helper's result does not decide commit or rollback, and only an
                        // exception from it does, through the catch block. The same holds for the
                        // extra-details, issuer-mapping and price-provider steps below.
                        if (AccountHolderData != null)
                            if (AccountHolderData[0].CAH_Customer_Id > 0)
                                DB_InsertUpdate_Customer_AH(CustomManager.CustomerID.ToString(), AccountHolderData, false, oConn);                        

                        // Extra details are saved under the same Y-prefix rule used for the
                        // optional SET clauses.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", Convert.ToInt32(CustomManager.Customer_Entity_Id), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", Convert.ToInt32(CustomManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                            DB_Insert_Update_Customer_Misc(CustomManager, LoginID, IPAddress, oConn);

                        // Issuer mapping uses the boolean config reader with the customer's
                        // entity, not the Y-prefix string check.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerIssuerMapping", Convert.ToInt32(CustomManager.Customer_Entity_Id)))
                            DB_Insert_Update_Issuer_Mapping(CustomManager, oConn);

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCustomerAsPriceProvider", Convert.ToInt32(CustomManager.Customer_Entity_Id)))
                        {
                            // The price-provider write must come first because it returns the
                            // provider ID that the counterparty write stores.
                            lngProviderID = DB_Insert_Update_Price_Provider(CustomManager, oConn, LoginID);
                            DB_Insert_Update_Counterparty_Master(CustomManager, oConn, LoginID, lngProviderID);
                        }

                        // When remapping is requested, this branch decides the outcome on its own.
                        // It commits and returns true once the mapping and address writes succeed,
                        // so it never reaches the deal-name update further down.
                        if (BlnReMapRM == true)
                        {
                            if (Do_Auto_Mapping_For_New_Customer(CustomManager, BlnReMapRM, GlobalServerDate, LoginID, IPAddress, oConn))
                            {
                                // Hold-mail and alternate-address records are saved only when
                                // their objects are set. A false result from either rolls back the
                                // whole edit, audit row included.
                                if (CustomManager.oCustHoldMailAddr != null)
                                {
                                    if(DB_Insert_Update_Hold_Mail_Address(CustomManager, CustomManager.CustomerID.ToString(), LoginID, oConn) == false)
                                    {
                                        oConn.RollBackTransaction(true);
                                        return false;
                                    }
                                }
                                if (CustomManager.oCustDiffAddr != null)
                                {
                                    if (DB_Insert_Update_Diff_Address(CustomManager, CustomManager.CustomerID.ToString(), LoginID, oConn) == false)
                                    {
                                        oConn.RollBackTransaction(true);
                                        return false;
                                    }
                                }
                                // Commits both table updates, the audit row and every linked write
                                // made so far, all together.
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                // A failed mapping rolls back the updates already run and the
                                // audit row.
                                oConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        // Deal details are renamed according to the data object's own
                        // CustomerNameChanged flag, inside the same transaction and before the
                        // commit.
                        if (CustomManager.CustomerNameChanged)
                            UpdateCustomerNameInDealDetails(CustomManager.CustomerName, CustomManager.CustomerID.ToString(), Convert.ToInt64(CustomManager.Customer_Entity_Id), oConn);
                        
                        // Reached only on the path without remapping, after all the linked writes
                        // above have run without an exception.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;

                    }
                    else
                    {
                        // The main update failed, so the audit row written just before it is
                        // undone too.
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    // The audit trail reported failure before any change in the customer database.
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception exp)
            {
                // Exceptions raised before BeginTransaction, such as the null or padding failures
                // in the code derivation, also reach this rollback call.
                oConn.RollBackTransaction(true);
                throw new PelroRioServiceException(exp);
            }           
            finally
            {
                // Clearing the connection field on every exit, including after a commit, makes the
                // next call create a new accessor at the top of the method. The SQL field is
                // cleared along with it.
                oConn = null;
                SQL = null;
            }
        }
    }
}
