/*
 * Propagates a change to an account holder's identifiers into the customer tables. Both methods
 * read the Customer_Account_Holder rows for one account holder id, use each row's CAH_Sequence_Id
 * to pick which numbered column of the linked customer gets the new value, build each UPDATE as
 * SQL text, and run it through ExecuteSQLWithRecordCount. Update_Accounts_When_eBBSRelNo_Changed
 * writes a new relationship number into CustomerDetails_Misc. Update_Accounts_When_CIN_Changed
 * writes a new document type and number into CustomerDetails, can write an audit-trail entry
 * before each change, and then rewrites signatory references to the old document. Each method
 * begins, commits or rolls back a transaction only when it got the accessor from the factory, and
 * stops at the first failed update.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.Services.Static.CustomerAccount;
using PelroRio.Services.Static.CustomerAccount.DB_Provider;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    internal partial class DB_CustomerProfile
    {
           #region"Update_Accounts_When_eBBSRelNo_Changed"

           /// <summary>
           /// Writes I_str_AH_New_Relationship_No into the relationship-number slot of every
           /// customer linked to account holder I_lng_AH_ID. It returns true when at least one link
           /// exists and every per-customer UPDATE gets 1 back from ExecuteSQLWithRecordCount. It
           /// returns false when there are no links or when an update fails. Any exception is
           /// rethrown after an owned transaction is rolled back. The outcome text and flag are
           /// also stored on element 0 of O_objEditAHResponse as the method runs.
           /// </summary>
           internal bool Update_Accounts_When_eBBSRelNo_Changed(long I_lng_AH_ID, string I_str_AH_New_Relationship_No)
           {
               DataTable O_dltCustomerDetails = null;
               int O_intTemp = 0;
               bool O_blnErrorStatus = false;
               int O_intTotalRecords = 0;
               bool O_bln_IsSuccessful = false;
               StringBuilder O_objSQL = new StringBuilder();
               IDbCommand O_objCmd = null;
               IFINIQDBAccess O_objDBaccess = null;

               // Single-element response array. Only element 0 is written, with the outcome
               // message and the Response flag, on every exit path including the catch block.
               InsertEditAHResponse[] O_objEditAHResponse = new InsertEditAHResponse[] { new InsertEditAHResponse() };

               try
               {
                   // The success flag starts true and only a failed update clears it. The checks
                   // after the loop read it to choose between commit and rollback.
                   O_bln_IsSuccessful = true;
                   IFINIQDBAccess InArg_objDBAccess = null;
                   if (InArg_objDBAccess != null)
                   {
                       O_objDBaccess = InArg_objDBAccess;
                       O_blnErrorStatus = false;
                   }
                   else
                   {
                       // No external transaction
                       O_objDBaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                       // O_blnErrorStatus is set only when this method created the accessor
                       // itself. Every BeginTransaction, CommitTransaction and RollBackTransaction
                       // call below depends on it, so a transaction this method did not open is
                       // never ended here.
                       O_blnErrorStatus = true;
                   }

                   if (O_blnErrorStatus)
                   {
                       // The transaction is opened before the lookup SELECT. That way the lookup
                       // and every per-customer UPDATE go through the same accessor inside one
                       // unit of work, which a later failure can roll back together.
                       O_objDBaccess.BeginTransaction(OnErrorAction.RollBack);
                   }

                   O_intTotalRecords = 0;

                   //SQL Stamement
                   O_objSQL.AppendLine("SELECT CAH_Customer_Id,"
                       + "CAH_Account_Holder_Id,CAH_Sequence_Id FROM "
                       + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder ");
                   // The text returned by DB_Com_Methods.WRPC() is placed between the table name
                   // and the WHERE clause of the lookup. Any change to that helper therefore
                   // changes how the Customer_Account_Holder read is issued.
                   O_objSQL.Append(DB_Com_Methods.WRPC());
                   // The id is a long, so ToString() gives a bare numeric literal with no quotes.
                   // For example, account holder 1045 produces WHERE CAH_Account_Holder_Id = 1045.
                   O_objSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString());

                   O_dltCustomerDetails = O_objDBaccess.GetDataTable(O_objSQL.ToString());
                   // An empty result goes to the else branch. That branch rolls back an owned
                   // transaction and returns false, so an account holder with no linked customers
                   // is reported as a failure, not as a zero-row success.
                   if (O_dltCustomerDetails.Rows.Count > 0)
                   {
                       foreach (System.Data.DataRow O_row in O_dltCustomerDetails.Rows)
                       {
                           // A fresh builder for each row keeps the previous customer's UPDATE
                           // text out of the next statement. Reusing the builder from the lookup
                           // would join several statements into one.
                           O_objSQL = new StringBuilder();
                           O_objSQL.AppendLine("UPDATE "
                                   + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc " + DB_Com_Methods.WRLC() + " SET ");

                           // The sequence cell is read as text and trimmed, so a stored 3 and a
                           // padded ' 3 ' both match case "3". Each sequence maps to the column
                           // with the same suffix: sequence 3 sets CDM_Relationship_No_3 and
                           // leaves the other four slots unchanged.
                           switch (Convert.ToString(O_row["CAH_Sequence_Id"].ToString().Trim()))
                           {
                               case "1":
                                   // The new relationship number is passed through
                                   // Core_String.gFixSQLString before it goes between the quotes
                                   // of the SET value. The same wrapping is used in every case.
                                   O_objSQL.AppendLine("CDM_Relationship_No_1 = '" + Core_String.gFixSQLString(I_str_AH_New_Relationship_No) + "'");
                                   break;
                               case "2":
                                   O_objSQL.AppendLine("CDM_Relationship_No_2 = '" + Core_String.gFixSQLString(I_str_AH_New_Relationship_No) + "'");
                                   break;
                               case "3":
                                   O_objSQL.AppendLine("CDM_Relationship_No_3 = '" + Core_String.gFixSQLString(I_str_AH_New_Relationship_No) + "'");
                                   break;
                               case "4":
                                   O_objSQL.AppendLine("CDM_Relationship_No_4 = '" + Core_String.gFixSQLString(I_str_AH_New_Relationship_No) + "'");
                                   break;
                               case "5":
                                   O_objSQL.AppendLine("CDM_Relationship_No_5 = '" + Core_String.gFixSQLString(I_str_AH_New_Relationship_No) + "'");
                                   break;
                           }
                           // The customer id comes straight from the current link row. The UPDATE
                           // therefore touches only the CustomerDetails_Misc row of the customer
                           // on this link.
                           O_objSQL.AppendLine(" WHERE CDM_Customer_Id = " + O_row["CAH_Customer_Id"]);

                           // A return of 1 from ExecuteSQLWithRecordCount counts as success. The
                           // O_intTemp value passed as its count argument is then added to
                           // O_intTotalRecords. Any other return goes to the failure branch and
                           // ends the loop at that customer.
                           if (ExecuteSQLWithRecordCount(O_objDBaccess, O_objCmd, O_objSQL.ToString(), O_intTemp) == 1)
                           {
                               O_intTotalRecords = (O_intTotalRecords + O_intTemp);
                           }
                           else
                           {
                               // On failure the method records the error text, clears the flag and
                               // breaks. Later linked customers are not tried. The rollback below
                               // then discards the updates already issued in an owned transaction.
                               O_objEditAHResponse[0].ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS)";
                               O_objEditAHResponse[0].Response = false;
                               O_bln_IsSuccessful = false;
                               break;
                           }
                       }
                       if (O_bln_IsSuccessful)
                           O_objEditAHResponse[0].ErrorMessage = O_intTotalRecords.ToString() + " Customer account(s) updated for eBBS Relationship no !";
                       if(O_bln_IsSuccessful)
                       {
                           O_objEditAHResponse[0].Response = true;
                           // The commit runs only after every row succeeded and only when this
                           // method owns the transaction. Returning true from inside the try still
                           // runs the finally block.
                           if(O_blnErrorStatus)
                               O_objDBaccess.CommitTransaction(OnErrorAction.RollBack, true);
                           return true;
                       }
                       else
                       {
                           // A failed row leads here. The owned transaction is rolled back, so the
                           // customers updated earlier in the loop do not stay half-changed.
                           if(O_blnErrorStatus)
                               O_objDBaccess.RollBackTransaction(true);
                           return false; 
                       }
                   }
                   else
                   { //no records found
                       O_objEditAHResponse[0].ErrorMessage = "No dependent records found (UPDATE ACCOUNTS)";
                       if(O_blnErrorStatus)
                        O_objDBaccess.RollBackTransaction(true);
                       O_objEditAHResponse[0].Response = false;
                       return false;
                   }

               }
               catch (Exception O_objErr)
               {
                   // An exception from the lookup or any update marks the response as failed and
                   // rolls back an owned transaction. It is then rethrown, so the caller gets the
                   // exception rather than a false return.
                   O_objEditAHResponse[0].Response = false;
                   if(O_blnErrorStatus)
                    O_objDBaccess.RollBackTransaction(true);
                   throw O_objErr;
               }
               finally
               {
                   // Releases the reference to the lookup table on every exit path, including the
                   // returns from inside the try and the rethrow from the catch.
                   O_dltCustomerDetails = null;
               }
           }

           #endregion Update_Accounts_When_eBBSRelNo_Changed

        #region"Update_Accounts_When_CIN_Changed"

           /// <summary>
           /// Moves an account holder's identity document from the old type and number to the new
           /// ones. Phase one updates the ID columns of each linked customer, chosen by
           /// CAH_Sequence_Id. Phase two runs only if phase one succeeded: it finds customers whose
           /// Signatory_CIN columns hold the old value as 'type - number' and rewrites them. When
           /// the audit flag is on, each UPDATE is preceded by an audit-trail write of the edited
           /// customer snapshot. It returns true only when both phases succeed, and rethrows
           /// exceptions after rolling back an owned transaction.
           /// </summary>
           internal bool Update_Accounts_When_CIN_Changed(
               long I_lng_AH_ID,
               string I_str_New_Doc_Type,
               string I_str_Old_Doc_Type,
               string I_str_New_Doc_No,
               string I_str_Old_Doc_No,
               string I_strUseAdvancedAuditTrailLogic,
               string LoginID,
               string Global_server_Date,
               string IPAddress,
               long I_entityId = 0,
               string I_strAllowMultipleTaxRatesPerCustomer = "",
               string I_strCheckCustomerResidencyForTaxRate = "",
               string I_strEnableCustomerSignatories = "", IFINIQDBAccess I_dbAccess = null)
           {

               DataTable O_objCustomerAH = null;
               IFINIQDBAccess O_objDBaccess = null;
               bool O_blnErrorStatus = false;
               bool O_bln_IsSuccessful = false;
               StringBuilder O_objSQL = new StringBuilder();
               // Counters for this change. Only O_cntCustomer is ever added to, and only on the
               // audit-trail path of phase one, and it is the number the success message reports.
               udt_AHName_Update_Count O_objAHNameChangeAndUpdateCount = new udt_AHName_Update_Count();
               DataRow O_drow = null;

               // Customer-account service, used only for GetCustomer. That call loads the customer
               // snapshot that the audit-trail write receives.
               PelroRio.Services.Static.CustomerAccount.ICustomerAccount O_objCustomerRF = new PelroRio.Services.Static.CustomerAccount.CustomerAccount();
               IDbCommand O_objCmd = null;
               int I = 0;
               string O_strEHD_PrimaryKey_Relationsip_No;
               DataTable O_AH_Data;
               InsertEditAHResponse O_objEditAHResponse = new InsertEditAHResponse();
               // Provides DB_Insert_Update_CustomerAuditTrail, which is called before each UPDATE
               // on the audit-trail path in both phases.
               CustomerManager O_objCustManager = new CustomerManager();

               try
               {
                   O_objAHNameChangeAndUpdateCount.O_cntCustomer = 0;
                   O_objAHNameChangeAndUpdateCount.O_cntDeals = 0;
                   O_objAHNameChangeAndUpdateCount.O_cntFR = 0;
                   // The old identifier in the 'type - number' form that the Signatory_CIN columns
                   // hold, built from the old values as passed. For example, type PP and number
                   // A123 give 'PP - A123'.
                   O_strEHD_PrimaryKey_Relationsip_No = I_str_Old_Doc_Type + " - " + I_str_Old_Doc_No;
                   O_bln_IsSuccessful = true;

                   // A caller-supplied accessor is used as it is, and O_blnErrorStatus stays
                   // false. This method then never begins, commits or rolls back the caller's
                   // transaction. Only a factory-created accessor gets its own transaction.
                   if (I_dbAccess != null)
                   {
                       O_objDBaccess = I_dbAccess;
                       O_blnErrorStatus = false;
                   }
                   else
                   {
                       O_objDBaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                       O_blnErrorStatus = true;
                   }

                   if (O_blnErrorStatus)
                   {
                       O_objDBaccess.BeginTransaction(OnErrorAction.RollBack);
                   }

                   O_objSQL.AppendLine("SELECT CAH_Customer_Id,"
                       + "CAH_Account_Holder_Id,CAH_Sequence_Id FROM "
                       + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder ");
                   O_objSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString());
                   // The lookup reads from the common database through the same accessor. The
                   // updates below target the customer database named by
                   // PELRORIO_DBN.Instance().CustomerDbName.
                   O_objCustomerAH = O_objDBaccess.GetDataTable(O_objSQL.ToString());

                   // Only a null table takes the no-records branch. An empty table enters the loop
                   // with zero passes, leaves the success flag true and goes on to the signatory
                   // phase.
                   if (O_objCustomerAH != null)
                   {
                       // Holds the snapshot for the customer being processed. It is reused across
                       // passes and replaced each time the audit flag causes a new GetCustomer
                       // call.
                       CustomerManagerData[] O_objCustomerData_For_Audit_Trail = null;
                       for (I = 0; I <= O_objCustomerAH.Rows.Count - 1; I++)
                       {
                           // When the flag is exactly 'Y' or 'YES', the customer's current record
                           // is loaded before any change so the audit entry starts from its stored
                           // values. The (long) cast unboxes the CAH_Customer_ID cell, so that
                           // column must come back as a 64-bit integer.
                           if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                               O_objCustomerData_For_Audit_Trail = O_objCustomerRF.GetCustomer(I_entityId.ToString(), "", (long)O_objCustomerAH.Rows[I]["CAH_Customer_ID"], "", "", true, "");
                           O_drow = O_objCustomerAH.Rows[I];
                           O_objSQL = new StringBuilder();
                           // The sequence picks which ID column pair is replaced. Sequence 1 sets
                           // ExternalKey/ExternalId, 2 sets SMS1/CreditRating1, 3 sets
                           // SMS2/CreditRating2, 4 sets JAH_ID_Type3/JAH_ID_No3, and 5 sets
                           // JAH_ID_Type4/JAH_ID_No4. The new type and number are trimmed before
                           // they are written.
                           switch (Convert.ToString(O_drow["CAH_Sequence_Id"].ToString().Trim()))
                           {
                               case "1":
                                   O_objSQL.AppendLine("UPDATE "
                                   + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (ROWLOCK) SET ExternalKey = '" + Core_String.gFixSQLString(I_str_New_Doc_Type.ToString().Trim()) + "'");
                                   O_objSQL.AppendLine(",ExternalId = '" + Core_String.gFixSQLString(I_str_New_Doc_No.ToString().Trim()) + "'");
                                   if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                   {
                                       // The audit path copies the change onto the snapshot: the
                                       // new ID pair, LoginID as CustomerMisc5 and Edited_By, and
                                       // Edited_At parsed from Global_server_Date. The listed name
                                       // and branch fields are then passed through
                                       // Core_String.gFixSQLString before the snapshot goes to the
                                       // audit-trail call.
                                       O_objCustomerData_For_Audit_Trail[0].ExternalKey = I_str_New_Doc_Type.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].External_Id_1 = I_str_New_Doc_No.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                       O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                       O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                       O_objCustomerData_For_Audit_Trail[0].RelManager = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].RelManager);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerName);
                                       O_objCustomerData_For_Audit_Trail[0].BranchNo = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BranchNo);
                                       O_objCustomerData_For_Audit_Trail[0].BookName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BookName);
                                       O_objCustomerData_For_Audit_Trail[0].LongName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].LongName);
                                       O_objCustomerData_For_Audit_Trail[0].ShortName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ShortName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName_Line2 = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName_Line2);
                                       O_objCustomerData_For_Audit_Trail[0].ReadAccess = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ReadAccess);
                                       // The same editor fields are added to the SET list.
                                       // Edited_At, however, takes the database's getdate(), so
                                       // the stored timestamp can differ from the
                                       // Global_server_Date value in the audit snapshot.
                                       O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                       O_objSQL.AppendLine(",Edited_At= getdate() ");
                                       O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                   }
                                   // Sequence 1 matches on CustomerId alone. The primary holder's
                                   // ExternalKey and ExternalId are replaced whatever they held
                                   // before.
                                   O_objSQL.AppendLine(" WHERE CustomerId = " + O_drow["CAH_Customer_Id"]);
                                   break;
                               case "2":
                                   O_objSQL.AppendLine("UPDATE "
                                   + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (ROWLOCK) SET SMS1 = '" + Core_String.gFixSQLString(I_str_New_Doc_Type.ToString().Trim()) + "'");
                                   O_objSQL.AppendLine(",CreditRating1='" + Core_String.gFixSQLString(I_str_New_Doc_No.ToString().Trim()) + "'");
                                   if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                   {
                                       O_objCustomerData_For_Audit_Trail[0].SMS1 = I_str_New_Doc_Type.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].CreditRating1 = I_str_New_Doc_No.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].RelManager = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].RelManager);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerName);
                                       O_objCustomerData_For_Audit_Trail[0].BranchNo = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BranchNo);
                                       O_objCustomerData_For_Audit_Trail[0].BookName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BookName);
                                       O_objCustomerData_For_Audit_Trail[0].LongName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].LongName);
                                       O_objCustomerData_For_Audit_Trail[0].ShortName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ShortName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName_Line2 = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName_Line2);
                                       O_objCustomerData_For_Audit_Trail[0].ReadAccess = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ReadAccess);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                       O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                       O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                       O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                       O_objSQL.AppendLine(",Edited_At=getdate() ");
                                       O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                   }
                                   // Sequences 2 to 5 also require the slot to still hold the old
                                   // type and number. A co-holder slot that no longer carries the
                                   // old document is not changed by this statement. Whether the
                                   // loop treats that as failure depends on what
                                   // ExecuteSQLWithRecordCount returns.
                                   O_objSQL.AppendLine(" WHERE CustomerId = " + O_drow["CAH_Customer_Id"] + " AND SMS1 = '" + Core_String.gFixSQLString(I_str_Old_Doc_Type) + "' AND CreditRating1='" + Core_String.gFixSQLString(I_str_Old_Doc_No.ToString().Trim()) + "'");
                                   break;
                               case "3":
                                   O_objSQL.AppendLine("UPDATE "
                                   + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (ROWLOCK) SET SMS2 = '" + Core_String.gFixSQLString(I_str_New_Doc_Type.ToString().Trim()) + "'");
                                   O_objSQL.AppendLine(",CreditRating2='" + Core_String.gFixSQLString(I_str_New_Doc_No.ToString().Trim()) + "'");
                                   if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                   {
                                       O_objCustomerData_For_Audit_Trail[0].SMS2 = I_str_New_Doc_Type.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].CreditRating2 = I_str_New_Doc_No.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].RelManager = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].RelManager);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerName);
                                       O_objCustomerData_For_Audit_Trail[0].BranchNo = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BranchNo);
                                       O_objCustomerData_For_Audit_Trail[0].BookName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BookName);
                                       O_objCustomerData_For_Audit_Trail[0].LongName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].LongName);
                                       O_objCustomerData_For_Audit_Trail[0].ShortName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ShortName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName_Line2 = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName_Line2);
                                       O_objCustomerData_For_Audit_Trail[0].ReadAccess = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ReadAccess);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                       O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                       O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                       O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                       O_objSQL.AppendLine(",Edited_At= getdate() ");
                                       O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                   }
                                   // Same old-value guard as sequence 2, applied to SMS2 and
                                   // CreditRating2.
                                   O_objSQL.AppendLine(" WHERE CustomerId = " + O_drow["CAH_Customer_Id"] + " AND SMS2 = '" + Core_String.gFixSQLString(I_str_Old_Doc_Type) + "' AND CreditRating2='" + Core_String.gFixSQLString(I_str_Old_Doc_No.ToString().Trim()) + "'");
                                   break;
                               case "4":
                                   O_objSQL.AppendLine("UPDATE "
                                   + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (ROWLOCK) SET JAH_ID_Type3 = '" + Core_String.gFixSQLString(I_str_New_Doc_Type.ToString().Trim()) + "'");
                                   O_objSQL.AppendLine(",JAH_ID_No3='" + Core_String.gFixSQLString(I_str_New_Doc_No.ToString().Trim()) + "'");
                                   if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                   {
                                       O_objCustomerData_For_Audit_Trail[0].JAH_ID_Type3 = I_str_New_Doc_Type.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].JAH_ID_No3 = I_str_New_Doc_No.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].RelManager = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].RelManager);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerName);
                                       O_objCustomerData_For_Audit_Trail[0].BranchNo = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BranchNo);
                                       O_objCustomerData_For_Audit_Trail[0].BookName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BookName);
                                       O_objCustomerData_For_Audit_Trail[0].LongName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].LongName);
                                       O_objCustomerData_For_Audit_Trail[0].ShortName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ShortName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName_Line2 = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName_Line2);
                                       O_objCustomerData_For_Audit_Trail[0].ReadAccess = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ReadAccess);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                       O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                       O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                       O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                       O_objSQL.AppendLine(",Edited_At= getdate() ");
                                       O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                   }
                                   // Same old-value guard, applied to JAH_ID_Type3 and JAH_ID_No3.
                                   O_objSQL.AppendLine(" WHERE CustomerId = " + O_drow["CAH_Customer_Id"] + " AND JAH_ID_Type3 = '" + Core_String.gFixSQLString(I_str_Old_Doc_Type) + "' AND JAH_ID_No3='" + Core_String.gFixSQLString(I_str_Old_Doc_No.ToString().Trim()) + "'");
                                   break;
                               case "5":
                                   O_objSQL.AppendLine("UPDATE "
                                   + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (ROWLOCK) SET JAH_ID_Type4 = '" + Core_String.gFixSQLString(I_str_New_Doc_Type.ToString().Trim()) + "'");
                                   O_objSQL.AppendLine(",JAH_ID_No4='" + Core_String.gFixSQLString(I_str_New_Doc_No.ToString().Trim()) + "'");
                                   if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                   {
                                       O_objCustomerData_For_Audit_Trail[0].JAH_ID_Type4 = I_str_New_Doc_Type.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].JAH_ID_No4 = I_str_New_Doc_No.ToString().Trim();
                                       O_objCustomerData_For_Audit_Trail[0].RelManager = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].RelManager);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerName);
                                       O_objCustomerData_For_Audit_Trail[0].BranchNo = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BranchNo);
                                       O_objCustomerData_For_Audit_Trail[0].BookName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].BookName);
                                       O_objCustomerData_For_Audit_Trail[0].LongName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].LongName);
                                       O_objCustomerData_For_Audit_Trail[0].ShortName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ShortName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName);
                                       O_objCustomerData_For_Audit_Trail[0].PrintName_Line2 = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].PrintName_Line2);
                                       O_objCustomerData_For_Audit_Trail[0].ReadAccess = Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].ReadAccess);
                                       O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                       O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                       O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                       O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                       O_objSQL.AppendLine(",Edited_At=getdate() ");
                                       O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                   }
                                   // Same old-value guard, applied to JAH_ID_Type4 and JAH_ID_No4.
                                   O_objSQL.AppendLine(" WHERE CustomerId = " + O_drow["CAH_Customer_Id"] + " AND JAH_ID_Type4 = '" + Core_String.gFixSQLString(I_str_Old_Doc_Type) + "' AND JAH_ID_No4='" + Core_String.gFixSQLString(I_str_Old_Doc_No.ToString().Trim()) + "'");
                                   break;
                           }
                           // The first character of the audit flag picks the path. Any value not
                           // starting with Y runs the UPDATE directly. A value starting with Y
                           // writes the audit entry first and runs the UPDATE only if that write
                           // returns true.
                           if (I_strUseAdvancedAuditTrailLogic.Substring(0, 1) != "Y")
                           {
                               // A return of 1 counts as success. Any other result clears the flag
                               // and breaks out, which leaves later linked customers unprocessed
                               // and skips the signatory phase.
                               if (ExecuteSQLWithRecordCount(O_objDBaccess, O_objCmd, O_objSQL.ToString(), O_objAHNameChangeAndUpdateCount.O_intTemp) == 1)
                               {
                                   O_bln_IsSuccessful = true;
                               }
                               else
                               {
                                   O_bln_IsSuccessful = false;
                                   break;
                               }
                           }
                           else //Audit trail procedure
                           {
                               // The audit entry is written in mode 'U' before the UPDATE runs. If
                               // that call returns false, the loop stops without running this
                               // customer's UPDATE, and the whole change is rolled back when
                               // owned.
                               if (O_objCustManager.DB_Insert_Update_CustomerAuditTrail(O_objCustomerData_For_Audit_Trail[0], "U", true, false, LoginID, Global_server_Date, IPAddress))
                               {
                                   if (ExecuteSQLWithRecordCount(O_objDBaccess, O_objCmd, O_objSQL.ToString(), O_objAHNameChangeAndUpdateCount.O_intTemp) == 1)
                                   {
                                       // Only this branch adds to O_cntCustomer. It adds the
                                       // O_intTemp value passed to ExecuteSQLWithRecordCount, and
                                       // the final success message reports the total.
                                       O_objAHNameChangeAndUpdateCount.O_cntCustomer = O_objAHNameChangeAndUpdateCount.O_cntCustomer + O_objAHNameChangeAndUpdateCount.O_intTemp;
                                       O_bln_IsSuccessful = true;
                                   }
                                   else
                                   {
                                       O_objEditAHResponse.ErrorMessage = "Error : Update CustomerDetails (UPDATE ACCOUNTS) : CIN Change";
                                       O_bln_IsSuccessful = false;
                                       break;
                                   }
                               }
                               else
                               {
                                   O_bln_IsSuccessful = false;
                                   break;
                               }
                           }
                       }
                       // The signatory phase runs only if every linked customer was updated.
                       // Otherwise the else branch further down rolls back an owned transaction
                       // and returns false.
                       if (O_bln_IsSuccessful)
                       {
                           O_objSQL = new StringBuilder();
                           // Loads the five Signatory_CIN columns of customers whose
                           // Signatory_CIN1 to Signatory_CIN4 equal the old 'type - number'
                           // string. The query runs through the same accessor and transaction as
                           // phase one.
                           O_objSQL.AppendLine("SELECT CustomerId,Signatory_CIN1,Signatory_CIN2,Signatory_CIN3,Signatory_CIN4,Signatory_CIN5 FROM "
                               + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails" + DB_Com_Methods.WNLC() + " WHERE Signatory_CIN1='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "' OR Signatory_CIN2='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "' OR Signatory_CIN3='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "' OR Signatory_CIN4='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "'");

                           O_AH_Data = O_objDBaccess.GetDataTable(O_objSQL.ToString());
                           O_objSQL = new StringBuilder();
                           int i = 0;
                           // Finding no signatory rows is not an error. The loop is skipped, the
                           // flag stays true, and the method commits phase one.
                           if (O_AH_Data != null && O_AH_Data.Rows.Count > 0)
                           {
                               for (i = 0; i <= O_AH_Data.Rows.Count - 1; i++)
                               {
                                   O_objSQL = new StringBuilder();
                                   // Loads a fresh snapshot for this signatory-holding customer,
                                   // replacing the one left from phase one. Convert.ToInt64 turns
                                   // the CustomerId cell into the id that GetCustomer expects.
                                   if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                       O_objCustomerData_For_Audit_Trail = O_objCustomerRF.GetCustomer(I_entityId.ToString(), "", Convert.ToInt64(O_AH_Data.Rows[i]["CustomerId"]), "", "", true, "");
                                   // The else-if chain rewrites only the first slot, checked in
                                   // order 1 to 5, whose text equals the old value. A customer
                                   // that lists the old document in two slots has only the
                                   // lower-numbered one changed. The new value is written as 'type
                                   // - number', for example 'ID - 998877'.
                                   if (Convert.ToString(O_AH_Data.Rows[i]["Signatory_CIN1"]) == O_strEHD_PrimaryKey_Relationsip_No)
                                   {
                                       O_objSQL.AppendLine("UPDATE "
                                       + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WRLC() + " SET Signatory_CIN1='" + Core_String.gFixSQLString(I_str_New_Doc_Type) + " - " + Core_String.gFixSQLString(I_str_New_Doc_No) + "'");
                                       if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                       {
                                           // The snapshot gets the new signatory value and the
                                           // editor fields. Unlike phase one, the name and branch
                                           // fields are not passed through gFixSQLString on this
                                           // path.
                                           O_objCustomerData_For_Audit_Trail[0].Signatory_CIN1 = I_str_New_Doc_Type + " - " + I_str_New_Doc_No;
                                           O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                           O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                           O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                           O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                           O_objSQL.AppendLine(",Edited_At=getdate() ");
                                           O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                       }
                                       // The WHERE repeats the old-value check on the same slot.
                                       // The row changes only if it still holds the old signatory
                                       // value when the UPDATE runs.
                                       O_objSQL.AppendLine(" WHERE CustomerId=" + O_AH_Data.Rows[i]["CustomerId"] + " AND Signatory_CIN1='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "'");
                                   }
                                   else if (Convert.ToString(O_AH_Data.Rows[i]["Signatory_CIN2"]) == O_strEHD_PrimaryKey_Relationsip_No)
                                   {
                                       O_objSQL.AppendLine("UPDATE "
                                       + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WRLC() + " SET Signatory_CIN2='" + Core_String.gFixSQLString(I_str_New_Doc_Type) + " - " + Core_String.gFixSQLString(I_str_New_Doc_No) + "'");
                                       if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                       {
                                           O_objCustomerData_For_Audit_Trail[0].Signatory_CIN2 = I_str_New_Doc_Type + " - " + I_str_New_Doc_No;
                                           O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                           O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                           O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                           O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                           O_objSQL.AppendLine(",Edited_At=getdate() ");
                                           O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                       }
                                       O_objSQL.AppendLine(" WHERE CustomerId=" + O_AH_Data.Rows[i]["CustomerId"] + " AND Signatory_CIN2='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "'");
                                   }
                                   else if (Convert.ToString(O_AH_Data.Rows[i]["Signatory_CIN3"]) == O_strEHD_PrimaryKey_Relationsip_No)
                                   {
                                       O_objSQL.AppendLine("UPDATE "
                                       + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WRLC() + " SET Signatory_CIN3='" + Core_String.gFixSQLString(I_str_New_Doc_Type) + " - " + Core_String.gFixSQLString(I_str_New_Doc_No) + "'");
                                       if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                       {
                                           O_objCustomerData_For_Audit_Trail[0].Signatory_CIN3 = I_str_New_Doc_Type + " - " + I_str_New_Doc_No;
                                           O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                           O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                           O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                           O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                           O_objSQL.AppendLine(",Edited_At=getdate() ");
                                           O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                       }
                                       O_objSQL.AppendLine(" WHERE CustomerId=" + O_AH_Data.Rows[i]["CustomerId"] + " AND Signatory_CIN3='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "'");
                                   }
                                   else if (Convert.ToString(O_AH_Data.Rows[i]["Signatory_CIN4"]) == O_strEHD_PrimaryKey_Relationsip_No)
                                   {
                                       O_objSQL.AppendLine("UPDATE "
                                       + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WRLC() + " SET Signatory_CIN4='" + Core_String.gFixSQLString(I_str_New_Doc_Type) + " - " + Core_String.gFixSQLString(I_str_New_Doc_No) + "'");
                                       if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                       {
                                           O_objCustomerData_For_Audit_Trail[0].Signatory_CIN4 = I_str_New_Doc_Type + " - " + I_str_New_Doc_No;
                                           O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                           O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                           O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                           O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                           O_objSQL.AppendLine(",Edited_At=getdate() ");
                                           O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                       }
                                       O_objSQL.AppendLine(" WHERE CustomerId=" + O_AH_Data.Rows[i]["CustomerId"] + " AND Signatory_CIN4='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "'");
                                   }
                                   else if (Convert.ToString(O_AH_Data.Rows[i]["Signatory_CIN5"]) == O_strEHD_PrimaryKey_Relationsip_No)
                                   {
                                       O_objSQL.AppendLine("UPDATE "
                                       + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WRLC() + " SET Signatory_CIN5='" + Core_String.gFixSQLString(I_str_New_Doc_Type) + " - " + Core_String.gFixSQLString(I_str_New_Doc_No) + "'");
                                       if (I_strUseAdvancedAuditTrailLogic == "Y" | I_strUseAdvancedAuditTrailLogic == "YES")
                                       {
                                           O_objCustomerData_For_Audit_Trail[0].Signatory_CIN5 = I_str_New_Doc_Type + " - " + I_str_New_Doc_No;
                                           O_objCustomerData_For_Audit_Trail[0].CustomerMisc5 = LoginID; //trnsaction owner
                                           O_objCustomerData_For_Audit_Trail[0].Edited_At = Convert.ToDateTime(Core_Date.PelroRioDateTime(Global_server_Date));
                                           O_objCustomerData_For_Audit_Trail[0].Edited_By = LoginID;
                                           O_objSQL.AppendLine(",CustomerMisc5='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].CustomerMisc5) + "'");
                                           O_objSQL.AppendLine(",Edited_At=getdate() ");
                                           O_objSQL.AppendLine(",Edited_By='" + Core_String.gFixSQLString(O_objCustomerData_For_Audit_Trail[0].Edited_By) + "'");
                                       }
                                       O_objSQL.AppendLine(" WHERE CustomerId=" + O_AH_Data.Rows[i]["CustomerId"] + " AND Signatory_CIN5='" + Core_String.gFixSQLString(O_strEHD_PrimaryKey_Relationsip_No) + "'");
                                   }
                                   else
                                   {
                                       // A returned row where no slot equals the old string under
                                       // C# equality is skipped. It does not affect the outcome.
                                       continue;
                                   }
                                   // Same path choice and failure handling as phase one. No
                                   // counter is increased here, so the success message counts only
                                   // phase-one updates made on the audit path.
                                   if (I_strUseAdvancedAuditTrailLogic.Substring(0, 1) != "Y")
                                   {
                                       if (ExecuteSQLWithRecordCount(O_objDBaccess, O_objCmd, O_objSQL.ToString(), O_objAHNameChangeAndUpdateCount.O_intTemp) == 1)
                                       {
                                           O_bln_IsSuccessful = true;
                                       }
                                       else
                                       {

                                           O_bln_IsSuccessful = false;
                                           break;
                                       }
                                   }
                                   else //Audit trail procedure
                                   {
                                       // On the audit path the snapshot is written in mode 'U'
                                       // first. A false return stops the loop before this
                                       // customer's signatory UPDATE runs.
                                       if (O_objCustManager.DB_Insert_Update_CustomerAuditTrail(O_objCustomerData_For_Audit_Trail[0], "U", true, false, LoginID, Global_server_Date, IPAddress))
                                       {
                                           if (ExecuteSQLWithRecordCount(O_objDBaccess, O_objCmd, O_objSQL.ToString(), O_objAHNameChangeAndUpdateCount.O_intTemp) == 1)
                                           {
                                               O_bln_IsSuccessful = true;
                                           }
                                           else
                                           {
                                               O_bln_IsSuccessful = false;
                                               break;
                                           }
                                       }
                                       else
                                       {
                                           O_bln_IsSuccessful = false;
                                           break;
                                       }

                                   }
                               }
                           }
                           // Reached with the flag still true only when both phases finished
                           // without a failed update. The owned transaction is committed, and a
                           // caller's transaction is left open.
                           if (O_bln_IsSuccessful)
                           {
                               O_objEditAHResponse.ErrorMessage = O_objAHNameChangeAndUpdateCount.O_cntCustomer.ToString() + " Customer(s) updated ! for CIN Change";
                               O_objEditAHResponse.Response = true;
                               if (O_blnErrorStatus)
                                   O_objDBaccess.CommitTransaction(OnErrorAction.RollBack, true);
                               return true;
                           }
                           else
                           {
                               // Any failure in the signatory phase ends here. The owned
                               // transaction is rolled back, which also discards the phase-one
                               // updates made earlier in the same transaction.
                               O_objEditAHResponse.ErrorMessage = "Error : Update Signatory CIN (UPDATE ACCOUNTS) : CIN Change";
                               if (O_blnErrorStatus)
                                   O_objDBaccess.RollBackTransaction(true);
                               return false;
                           }
                       }
                       else
                       {
                           if (O_blnErrorStatus)
                               O_objDBaccess.RollBackTransaction(true);
                           return false;
                       }
                   }
                   else
                   {
                       //no records found
                       O_objEditAHResponse.ErrorMessage = "No dependent records found (UPDATE ACCOUNTS) : CIN Change";
                       // Reached only when the lookup returned null. The owned transaction is
                       // rolled back and false is returned.
                       if (O_blnErrorStatus)
                           O_objDBaccess.RollBackTransaction(true);
                       O_objEditAHResponse.Response = false;
                       return false;
                   }
               }
               catch (Exception O_objErr)
               {
                   O_objEditAHResponse.Response = false;
                   // The null check covers an exception thrown before the accessor was assigned,
                   // such as one from the factory. Rollback still happens only for an owned
                   // transaction, and the exception is then rethrown to the caller.
                   if (O_objDBaccess != null & O_blnErrorStatus)
                       O_objDBaccess.RollBackTransaction(true);
                   throw O_objErr;

               }
           }

        #endregion Update_Accounts_When_CIN_Changed


    }
}
