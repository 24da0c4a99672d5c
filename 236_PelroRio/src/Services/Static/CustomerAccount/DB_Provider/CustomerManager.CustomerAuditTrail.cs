/*
 * Writes audit-trail rows for a customer insert, update or delete into Q_CustomerDetails_Log or
 * CustomerDetails_Log, whichever the entity's EnableQBasedAuditTrail setting selects. For "I" it
 * inserts one new-values row with SequenceId 1. For "U" it first copies the customer's stored
 * CustomerDetails row into the log as an old image ('O') and then inserts the new values ('N'),
 * both carrying the same next SequenceId; "D" follows the same path but skips the copy. Column
 * lists and VALUES lists are built as text that grows with per-entity config switches and
 * CustomerInfo flags, so each list must keep its optional blocks in the same order. The work runs
 * on the class-level connection oConn, which is committed or rolled back only when this method
 * opened it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
	internal partial class CustomerManager
	{
		/// <summary>
		/// Returns true when the audit rows were written, and also when IUDTFlag is none of I, U or
		/// D, in which case nothing is written. Returns false when an ExecuteSQL call reports
		/// failure. If I_objDBConn is supplied, the caller keeps control of its transaction and
		/// this method neither commits nor rolls it back. EditedFields and
		/// blnVerifiedDeactivatedFields decide whether the edit columns and the
		/// deactivation/verification columns appear in the new-values insert. Exceptions are
		/// rethrown after an owned connection is rolled back.
		/// </summary>
		internal bool DB_Insert_Update_CustomerAuditTrail(CustomerManagerData CustManager, string IUDTFlag,
				   bool EditedFields, bool blnVerifiedDeactivatedFields, string LoginID, string GlobalServerDate, string IPAddress , IFINIQDBAccess I_objDBConn=null)
		{
			// Holds the result of the Q-table existence probe and then the MAX(SequenceId) lookup;
			// it is reset between the two.
			DataTable oDTCustomer = null;

			// SequenceId written to every row of this call: 1 for inserts, and the customer's
			// highest existing value plus one for updates and deletes.
			int iSequenceID = 0;

			// Set for I, U and D. Any other flag leaves it false, so the write block is skipped
			// and the method returns true without touching the database.
			bool blnRecordExists = false;
			StringBuilder SQLMax = null;
			StringBuilder SQLInsert = null;

			// Target log table for every INSERT built below, chosen once per call.
			string strCustomerAuditTable = null;

			StringBuilder SQLDelete = null;

			// True only when Q-based auditing is switched on and the customer already has rows in
			// Q_CustomerDetails_Log. It decides which log table the sequence number is read from.
			bool blnQFlag = false;
			// True when this method opened the connection itself, so only then does it commit or
			// roll back. False leaves transaction control with whoever passed I_objDBConn.
			bool blnNewFlag = false;

			StringBuilder SQLAudit = null;

			// SQL is a class-level builder, not a local. It is set here and cleared in the finally
			// block on every exit path.
			SQL = new StringBuilder();
			SQLMax = new StringBuilder();
			SQLInsert = new StringBuilder();
			SQLDelete = new StringBuilder();
			SQLAudit = new StringBuilder();
			// Six slots, but only index 0 is filled before the array is resized for the statements
			// below.
			IDbDataParameter[] parameters = new IDbDataParameter[6];

			try
			{
				// oConn is not declared in this method, so either branch replaces the class-level
				// connection reference.
				if (I_objDBConn != null)
				{
					oConn = I_objDBConn;
					blnNewFlag = false;
				}
				else
				{
					// Opens an accessor on the customer database; blnNewFlag marks it as owned by
					// this call.
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
					blnNewFlag = true;
				}

				// The target table comes from the boolean config reader, with the entity id
				// converted to int as the key. The Q existence check below instead tests the first
				// letter of the string value of the same key.
				if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableQBasedAuditTrail",
				Convert.ToInt32(CustManager.Customer_Entity_Id)))
					strCustomerAuditTable = "Q_CustomerDetails_Log";
				else
					strCustomerAuditTable = "CustomerDetails_Log";

				// This test trims and upper-cases the flag, so " i " counts as insert here. The
				// statement-building branches further down compare the raw flag exactly with "I",
				// "U" and "D".
				if (IUDTFlag.ToUpper().Trim() == "I")
				{
					// A new customer starts its audit history at SequenceId 1, so no lookup is
					// needed.
					iSequenceID = 1;
					blnRecordExists = true;

				}

				else if (IUDTFlag.ToUpper().Trim() == "U" | IUDTFlag.ToUpper().Trim() == "D")
				{
					// Updates and deletes first find the customer's latest SequenceId. The
					// non-short-circuit | in the test evaluates both comparisons but gives the
					// same result as ||.
					blnRecordExists = true;
					// An empty config value skips the Q check and leaves blnQFlag false. The != ""
					// test runs first, so Substring(0, 1) is never reached on an empty string.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(
					"EnableQBasedAuditTrail", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "")
					{
						// Only the first letter counts after upper-casing: "Yes" or "y" enables
						// the Q check, while "N" or any other letter disables it.
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(
						"EnableQBasedAuditTrail", Convert.ToInt32(CustManager.Customer_Entity_Id))
						.Substring(0, 1).ToUpper() == "Y")
						{
							// Existence probe only: any row for this customer in the Q log sets
							// blnQFlag. DB_Com_Methods.WNLC() is appended after the table name, as
							// in the other reads in this method.
							SQLDelete.AppendLine("SELECT CustomerId FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Q_CustomerDetails_Log").Append(DB_Com_Methods.WNLC());
							SQLDelete.AppendLine(" WHERE CustomerId=@CustomerID");
							// CustomerID is sent as a string parameter rather than spliced into
							// the SQL text.
							parameters[0] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);


							oDTCustomer = oConn.GetDataTable(SQLDelete.ToString(), parameters);

							// A null table and an empty table both count as having no Q history.
							if (oDTCustomer != null && oDTCustomer.Rows.Count > 0)
							{
								blnQFlag = true;
							}

							else
							{
								blnQFlag = false;
							}
							oDTCustomer = null;
						}
						else
						{
							blnQFlag = false;
						}
					}
					// Example: Q auditing is on, the customer has no Q rows yet, and
					// CustomerDetails_Log holds SequenceIds 1 to 5 for them. The number is then
					// read from CustomerDetails_Log, so this call writes SequenceId 6 into
					// whichever table strCustomerAuditTable named.
					if (!(blnQFlag))
					{
						//Q Based entry not exists so get SequenceID for insert based on CustomerId in CustomerDetails_Log 
						SQLMax.AppendLine("SELECT COALESCE(MAX(SequenceId),0) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Log " + DB_Com_Methods.WNLC());
						SQLMax.AppendLine(" WHERE CustomerId=@CustomerID");

					}
					else
					{
						//Q Based entries exists so get SequenceID for insert based on CustomerId in Q_CustomerDetails_Log
						SQLMax.AppendLine("SELECT COALESCE(MAX(SequenceId),0) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Q_CustomerDetails_Log " + DB_Com_Methods.WNLC());
						SQLMax.AppendLine(" WHERE CustomerId=@CustomerID");

					}

					// Rebinds index 0 for the MAX query; the other five slots stay null for this
					// lookup.
					parameters[0] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);


					// COALESCE turns "no rows for this customer" into 0, and an aggregate without
					// GROUP BY returns one row, so Cnt is normally present.
					oDTCustomer = oConn.GetDataTable(SQLMax.ToString(), parameters);

					if (oDTCustomer.Rows.Count != 0)
					{
						if ((oDTCustomer.Rows[0]["Cnt"].ToString() == null) || (oDTCustomer.Rows[0]["Cnt"] == null))
						{
							iSequenceID = 1;
						}

						else
						{
							// ItemArray[0] is the same Cnt column. Example: a highest SequenceId
							// of 7 gives 8, and no prior rows gives 0 + 1 = 1. Convert.ToInt16
							// throws OverflowException above 32767; that exception reaches the
							// catch block, which rolls back an owned connection and rethrows.
							iSequenceID = Convert.ToInt16(oDTCustomer.Rows[0].ItemArray[0]) + 1;
						}
					}

				}

				// Reached for I, U and D. SQLInsert holds the column list shared by the insert
				// path and by the new-values row of the update path.
				if (blnRecordExists == true)
				{
					// Column list only. The VALUES part is appended per flag below, and each value
					// must sit at the same position as its column here.
					SQLInsert.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + ".." + strCustomerAuditTable);
					SQLInsert.AppendLine(" (auditId,CustomerId,CustomerName,Address,ContactPerson,PhoneNumber,");
					SQLInsert.AppendLine("FaxNumber,EmailId,Unit,Building,Street,City,Country,ZipCode,CustomerType,");
					SQLInsert.AppendLine("CustomerCategory,RelManager,State,DisabledFlag,JointAccountName1,JointAccountName2,");
					SQLInsert.AppendLine("BranchName,ExternalId,AliasCode,BranchCode,BranchNo,BICCode,InCharge,AccountCcy,");
					SQLInsert.AppendLine("AccountNo,AccountNote,BookName,LongName,ShortName,PrintName,CustomerRegisterDate,");
					SQLInsert.AppendLine("ExternalKey,CustomerStatus,CustomerActivationFlag,CustomerMisc1,CustomerMisc2,");
					SQLInsert.AppendLine("CustomerMisc3,CustomerMisc4,CustomerMisc5,ConfirmationType,OptionCutLocation,");
					SQLInsert.AppendLine("OptionCutTime,ChangeAccess,ReadAccess,DealAccess,Address2,Address3,Contact1,Contact2,");
					SQLInsert.AppendLine("Phone1,Phone2,Fax1,Fax2,Email1,Email2,SMS1,SMS2,CreditRating1,CreditRating2,BalanceLater,");
					SQLInsert.AppendLine("BalanceAmount,BalanceCurrency,PrintName_Line2");

					// Optional blocks add columns in this order: edited, verified/deactivated,
					// ResidentYN, joint holders 3-4, signatories, entity and language, audit
					// fields, residency, verification status, Chinese name. Both VALUES builders
					// repeat that order.
					if (EditedFields == true)
					{
						SQLInsert.AppendLine(",Edited_At,Edited_By");
					}
					if (blnVerifiedDeactivatedFields == true)
					{
						SQLInsert.AppendLine(",Deactivated_At,Deactivated_By,Verified_at");
					}
					// This switch test is repeated in both VALUES builders and in the parameter
					// binding. All of them must agree, or the column count and value count differ.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
																			&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
					{
						SQLInsert.AppendLine(",ResidentYN");
					}
					// Adds only joint-holder 3 and 4 fields; holder 5 fields appear solely in the
					// old-image copy below.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount",
																		  Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
																		  &&
																	PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() ==
																	"Y")
					{
						SQLInsert.AppendLine(",JAH_Name3,JAH_ID_Type3,JAH_ID_No3,JAH_Name4,JAH_ID_Type4,JAH_ID_No4");
					}
					//Customer Parameter Changes -12 Jun 2009 -Added ForCustomer Signatories
					//Currency Separation -23 June 2009 - Added Entity ID for insert & update query

					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
					&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
					{
						// Column order is CIN1-5, then Name1-5, then signatures 1-5, and the
						// VALUES lists repeat that order.
						SQLInsert.AppendLine(",Signatory_CIN1,Signatory_CIN2,Signatory_CIN3,Signatory_CIN4,Signatory_CIN5,Signatory_Name1,Signatory_Name2,Signatory_Name3,Signatory_Name4,Signatory_Name5");
						SQLInsert.AppendLine(",Signatory_Signatur1,Signatory_Signatur2,Signatory_Signatur3,Signatory_Signatur4,Signatory_Signatur5");
					}
					// Always present, whatever the switches.
					SQLInsert.AppendLine(",Customer_Entity_Id,Language_Id");

					// Audit bookkeeping columns. Their values supply the action type, login, date,
					// five empty misc strings, IP address, old/new flag and sequence number.
					SQLInsert.AppendLine(",iudtype,auditactionby,auditactionat,auditmisc1,auditmisc2,auditmisc3,auditmisc4,auditmisc5,auditIp,old_new_flag,SequenceId");

					// Needs both the entity switch and the CustomerInfo flag. The parameter
					// binding further down checks only the CustomerInfo flag.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
					 PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
					 CustomerInfo.Customer_Residency_YN)
					{
						SQLInsert.AppendLine(",Customer_Residency_YN");
					}
					// Controlled only by CustomerInfo, with no entity switch involved.
					if (CustomerInfo.Verification_Status)
					{
						SQLInsert.AppendLine(",Verification_Status");
					}
					// Same two-part condition as residency: an entity switch plus a CustomerInfo
					// flag.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
					 PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
					 CustomerInfo.Chinese_Name)
					{
						SQLInsert.AppendLine(",Chinese_Name");
					}


					// Closes the column list. SQLInsert is reused unchanged for the U path's
					// second statement.
					SQLInsert.AppendLine(")");

					// Insert path: a single row holding the new values, with action type 'I' and
					// flag 'N'.
					if (IUDTFlag == "I")
					{
						// Appends " VALUES ( " after the closing bracket of the column list.
						SQLAudit.AppendLine(SQLInsert.ToString()).Append(" VALUES ( ");
						// The AuditId comes from GetNextValue on the target table and is written
						// into the SQL text as a literal, not as a parameter.
						SQLAudit.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CustomerDbName + ".." + strCustomerAuditTable, "AuditId").ToString());
						// From here the values follow the column order of SQLInsert.
						SQLAudit.AppendLine(",@CustomerID ,@CustomerName,");
						SQLAudit.AppendLine("@Address ,@ContactPerson ,@PhoneNumber,");
						SQLAudit.AppendLine("@FaxNumber ,@EmailId ,@Unit ,@Building, ");
						SQLAudit.AppendLine("@Street ,@City , @Country ,@ZipCode , ");
						SQLAudit.AppendLine("@CustomerType ,@CustomerCategory ,@RelManager, ");
						SQLAudit.AppendLine("@State ,@DisabledFlag ,@JointAccountName1,");
						SQLAudit.AppendLine("@JointAccountName2 ,@BranchName , @ExternalId ,@AliasCode ,");
						SQLAudit.AppendLine("@BranchCode ,@BranchNo ,@BICCode ,@InCharge ,");
						SQLAudit.AppendLine("@AccountCcy ,@AccountNo ,@AccountNote , ");
						SQLAudit.AppendLine("@BookName ,@LongName ,@ShortName ,");
						// @DocumentType sits at the ExternalKey column's position and is bound
						// below to CustManager.ExternalKey.
						SQLAudit.AppendLine("@PrintName ,@CustomerRegisterDate ,@DocumentType ,");
						SQLAudit.AppendLine("@CustomerStatus ,@CustomerActivationFlag ,@CustomerMisc1 ,");
						SQLAudit.AppendLine("@CustomerMisc2 ,@CustomerMisc3 ,@CustomerMisc4 ,@CustomerMisc5");
						SQLAudit.AppendLine(",@ConfirmationType ,@OptionCutLocation ,@OptionCutTime ,");
						SQLAudit.AppendLine("@ChangeAccess ,@ReadAccess ,@DealAccess ,");
						SQLAudit.AppendLine("@Address2 ,@Address3 ,@Contact1 ,@Contact2 ,");
						SQLAudit.AppendLine("@Phone1 ,@Phone2 ,@Fax1 ,@Fax2 ,");
						SQLAudit.AppendLine("@Email1 ,@Email2 ,@SMS1 ,@SMS2,");
						SQLAudit.AppendLine("@CreditRating1 ,@CreditRating2 ,");
						SQLAudit.AppendLine("@BalanceLater ,@BalanceAmount ,@BalanceCurrency ,@PrintName_Line2 ");

						// Edited_At becomes a literal NULL when its text is empty, so no parameter
						// is needed in that case. Edited_By is always referenced.
						if (EditedFields == true)
						{
							if (CustManager.Edited_At.ToString().Length > 0)
							{
								SQLAudit.AppendLine(",@Edited_At ");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}
							SQLAudit.AppendLine(",@Edited_By ");
						}
						// Each of the three fields falls back to a literal NULL when its text is
						// empty. Deactivated_By also falls back when it is null.
						if (blnVerifiedDeactivatedFields == true)
						{
							if (CustManager.Deactivated_At.ToString().Length > 0)
							{
								SQLAudit.AppendLine(",@Deactivated_At ");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}
							// The null test comes first so ToString() is never called on a null
							// Deactivated_By.
							if (CustManager.Deactivated_By != null && CustManager.Deactivated_By.ToString().Length > 0)
							{
								SQLAudit.AppendLine(",@Deactivated_By ");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}
							if (CustManager.Verified_At.ToString().Length > 0)
							{
								SQLAudit.AppendLine(",@Verified_At ");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}

						}

						// Same switch as the ResidentYN column, which keeps the values aligned
						// with the columns.
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
						&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
						{
							SQLAudit.AppendLine(",@ResidentYN");
						}
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
						&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
						{
							SQLAudit.AppendLine(",@JAH_Name3 ,@JAH_ID_Type3 ,@JAH_ID_No3 ,@JAH_Name4 ,@JAH_ID_Type4 ,@JAH_ID_No4 ");
						}
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
						&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
						{
							SQLAudit.AppendLine(",@Signatory_CIN1 ,@Signatory_CIN2 ,@Signatory_CIN3 ,@Signatory_CIN4 ,@Signatory_CIN5 ");
							SQLAudit.AppendLine(",@Signatory_Name1 ,@Signatory_Name2 ,@Signatory_Name3 ,@Signatory_Name4 ,@Signatory_Name5 ");
							// Signature parameters are converted to VARBINARY(MAX) in SQL. Null
							// signatures are bound as DBNull below, which yields NULL.
							SQLAudit.AppendLine(",Convert(VARBINARY(MAX),@Signatory_Signatur1),Convert(VARBINARY(MAX),@Signatory_Signatur2),Convert(VARBINARY(MAX),@Signatory_Signatur3),Convert(VARBINARY(MAX),@Signatory_Signatur4),Convert(VARBINARY(MAX),@Signatory_Signatur5)");
						}
						// Bound at parameter indexes 89 and 90.
						SQLAudit.AppendLine(",@Customer_Entity_Id ,@Language_Id");
						// 'I' is the action type, five empty strings fill the misc columns, and
						// 'N' marks the new-values image.
						SQLAudit.AppendLine(",'I',@LoginID,@Date,'','','','','',@ip_address,'N' ,@strSequenceId ");

						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						  PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						  CustomerInfo.Customer_Residency_YN)
						{
							SQLAudit.AppendLine(",@Customer_Residency_YN");
						}
						if (CustomerInfo.Verification_Status)
						{
							SQLAudit.AppendLine(",@Verification_Status");
						}
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						  PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						  CustomerInfo.Chinese_Name)
						{
							SQLAudit.AppendLine(",@Chinese_Name");
						}
						// Closes VALUES. The whole SQLAudit text runs as one statement at the end
						// of the method.
						SQLAudit.AppendLine(" )");
					}

					else if (IUDTFlag == "U" | IUDTFlag == "D")
					{
						// Update/delete path. The first statement copies the row currently stored
						// in CustomerDetails into the log as the old image, before the new values
						// are written.
						SQLAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CustomerDbName + ".." + strCustomerAuditTable);

						SQLAudit.AppendLine("( ");

						// This list is fixed apart from its optional blocks and differs from
						// SQLInsert: it always includes JAH fields 3-5, ResidentYN, the edit,
						// verify and deactivate columns, and Use_Default_Tax_Rates.
						SQLAudit.AppendLine("AuditID");
						SQLAudit.AppendLine(",CustomerId,CustomerName,Address,Address2,Address3,ContactPerson,Contact1,Contact2");
						SQLAudit.AppendLine(",PhoneNumber,Phone1,Phone2,FaxNumber,Fax1,Fax2,EmailId,Email1,Email2,SMS1,SMS2,Unit,Building");
						SQLAudit.AppendLine(",Street,City,State,Country,ZipCode,CustomerType,CustomerCategory,RelManager,DisabledFlag");
						SQLAudit.AppendLine(",JointAccountName1,JointAccountName2,CreditRating1,CreditRating2,BranchNo,BranchName,ChangeAccess");
						SQLAudit.AppendLine(",ReadAccess,DealAccess,ExternalId,AliasCode,CustomerActivationFlag,BalanceAmount,BalanceCurrency");
						SQLAudit.AppendLine(",BranchCode,InCharge,AccountCcy,BalanceLater,AccountNote,BICCode,AccountNo,BookName,CustomerRegisterDate");
						SQLAudit.AppendLine(",LongName,PrintName,ConfirmationType,OptionCutLocation,OptionCutTime,ExternalKey,CustomerStatus");
						SQLAudit.AppendLine(",CustomerMisc1,CustomerMisc2,CustomerMisc3,CustomerMisc4,CustomerMisc5,ShortName,JAH_Name3,JAH_Name4");
						SQLAudit.AppendLine(",JAH_Name5,JAH_ID_Type3,JAH_ID_Type4,JAH_ID_Type5,JAH_ID_No3,JAH_ID_No4,JAH_ID_No5,PrintName_Line2");
						SQLAudit.AppendLine(",IUDType, AuditActionBy, AuditActionAt , AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5");
						SQLAudit.AppendLine(",AuditIp,Old_New_Flag,SequenceId");

						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(
						"EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
						&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(
						"EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
						{
							SQLAudit.AppendLine(",Signatory_CIN1,Signatory_CIN2,Signatory_CIN3,Signatory_CIN4,Signatory_CIN5,Signatory_Name1,Signatory_Name2");
							SQLAudit.AppendLine(",Signatory_Name3,Signatory_Name4,Signatory_Name5");
							SQLAudit.AppendLine(",Signatory_Signatur1,Signatory_Signatur2,Signatory_Signatur3,Signatory_Signatur4,Signatory_Signatur5");

						}
						// These always-present columns are filled from the CustomerDetails columns
						// of the same names in the SELECT below.
						SQLAudit.AppendLine(",ResidentYN,Edited_By,Edited_At,Language_Id,Customer_Entity_Id,Verified_At,Deactivated_At,Deactivated_By,Use_Default_Tax_Rates");
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						   PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						   CustomerInfo.Customer_Residency_YN)
						{
							SQLAudit.AppendLine(",Customer_Residency_YN");
						}
						if (CustomerInfo.Verification_Status)
						{
							SQLAudit.AppendLine(",Verification_Status");
						}
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						   PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						   CustomerInfo.Chinese_Name)
						{
							SQLAudit.AppendLine(",Chinese_Name");
						}


						SQLAudit.AppendLine(" )");
						// The old image's AuditID comes from GetNextValue on CustomerDetails_Log,
						// whatever strCustomerAuditTable is, and is spliced in as a literal.
						SQLAudit.AppendLine(" SELECT " + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Log", "AuditID") + " As AuditID");

						SQLAudit.AppendLine(" ,CustomerId,CustomerName,Address,Address2,Address3,ContactPerson,Contact1,Contact2");
						SQLAudit.AppendLine(",PhoneNumber,Phone1,Phone2,FaxNumber,Fax1,Fax2,EmailId,Email1,Email2,SMS1,SMS2,Unit,Building");
						SQLAudit.AppendLine(",Street,City,State,Country,ZipCode,CustomerType,CustomerCategory,RelManager,DisabledFlag");
						SQLAudit.AppendLine(",JointAccountName1,JointAccountName2,CreditRating1,CreditRating2,BranchNo,BranchName,ChangeAccess");
						SQLAudit.AppendLine(",ReadAccess,DealAccess,ExternalId,AliasCode,CustomerActivationFlag,BalanceAmount,BalanceCurrency");
						SQLAudit.AppendLine(",BranchCode,InCharge,AccountCcy,BalanceLater,AccountNote,BICCode,AccountNo,BookName,CustomerRegisterDate");
						SQLAudit.AppendLine(",LongName,PrintName,ConfirmationType,OptionCutLocation,OptionCutTime,ExternalKey,CustomerStatus");
						SQLAudit.AppendLine(",CustomerMisc1,CustomerMisc2,CustomerMisc3,CustomerMisc4,CustomerMisc5,ShortName,JAH_Name3,JAH_Name4");
						SQLAudit.AppendLine(",JAH_Name5,JAH_ID_Type3,JAH_ID_Type4,JAH_ID_Type5,JAH_ID_No3,JAH_ID_No4,JAH_ID_No5,PrintName_Line2");
						// A literal 'U' is written as the action type. Only the login, date, IP
						// address and sequence number come from parameters.
						SQLAudit.AppendLine(" ,'U' as IUDType,@LoginId As AuditActionBy,@Date as AuditActionAt");
						SQLAudit.AppendLine(",'' as AuditMisc1,'' as AuditMisc2,'' as AuditMisc3,'' as AuditMisc4,'' as AuditMisc5");
						// 'O' marks the old image. Its SequenceId equals the new-values row's,
						// which pairs the two rows: with sequence 8, the old row is ('O', 8) and
						// the new row is ('N', 8).
						SQLAudit.AppendLine(",@ip_address  As AuditIp,'O' as Old_New_Flag,@strSequenceId  As SequenceId");

						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(
							"EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
							&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(
							"EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
						{
							SQLAudit.AppendLine(",Signatory_CIN1,Signatory_CIN2,Signatory_CIN3,Signatory_CIN4,Signatory_CIN5,Signatory_Name1,Signatory_Name2");
							SQLAudit.AppendLine(",Signatory_Name3,Signatory_Name4,Signatory_Name5");
							SQLAudit.AppendLine(",Signatory_Signatur1,Signatory_Signatur2,Signatory_Signatur3,Signatory_Signatur4,Signatory_Signatur5");

						}
						SQLAudit.AppendLine(",ResidentYN,Edited_By,Edited_At,Language_Id,Customer_Entity_Id");
						SQLAudit.AppendLine(",Verified_At,Deactivated_At,Deactivated_By,Use_Default_Tax_Rates");

						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						   PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						   CustomerInfo.Customer_Residency_YN)
						{
							SQLAudit.AppendLine(",Customer_Residency_YN");
						}
						if (CustomerInfo.Verification_Status)
						{
							SQLAudit.AppendLine(",Verification_Status");
						}

						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						   PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						   CustomerInfo.Chinese_Name)
						{
							SQLAudit.AppendLine(",Chinese_Name");
						}


						// Reads the stored customer row. If no row matches CustomerID, the INSERT
						// ... SELECT adds zero rows.
						SQLAudit.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails ").Append(DB_Com_Methods.WNLC());
						SQLAudit.AppendLine(" WHERE CustomerId=@CustomerID");

						// For "D" this copy is built but never executed, so only the new-values
						// statement below writes a row, and that row carries action type 'U'.
						if (IUDTFlag != "D")              //For Deletion this insert statement won't come in original code
						{
							// Shrinks the array to exactly the five parameters the copy statement
							// uses. A later resize reuses the same array.
							Array.Resize(ref parameters, 5);
							parameters[0] = oConn.GetINParameter("@LoginId", LoginID, DbType.String);
							parameters[1] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), DbType.String);
							parameters[2] = oConn.GetINParameter("@ip_address", IPAddress, DbType.String); 
							parameters[3] = oConn.GetINParameter("@strSequenceId", iSequenceID.ToString(), DbType.String);
							
							parameters[4] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);

							// If the copy fails, the call ends before the new-values row is
							// written, and an owned connection is rolled back.
							if (oConn.ExecuteSQL(SQLAudit.ToString(), parameters) == false)
							{
								if (blnNewFlag) 
									oConn.RollBackTransaction(true);
								return false;
							}
						
						}

						// Fresh builder: the old-image text has already run, or been skipped for
						// D, so the second statement is built from scratch.
						SQLAudit = new StringBuilder();
						SQLAudit.AppendLine(SQLInsert.ToString()).Append(" VALUES ( ");

						// GetNextValue is called here on strCustomerAuditTable, after the copy
						// statement has executed.
						SQLAudit.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CustomerDbName + ".." + strCustomerAuditTable, "AuditId") + ",@CustomerID ,@CustomerName,");
						SQLAudit.AppendLine("@Address,@ContactPerson ,@PhoneNumber ,");
						SQLAudit.AppendLine("@FaxNumber ,@EmailId ,@Unit ,@Building,");
						SQLAudit.AppendLine("@Street,@City,@Country,@ZipCode,");
						SQLAudit.AppendLine("@CustomerType ,@CustomerCategory ,@RelManager,");
						SQLAudit.AppendLine("@State ,@DisabledFlag ,@JointAccountName1,");
						SQLAudit.AppendLine("@JointAccountName2,@BranchName ,@ExternalId ,@AliasCode ,");
						SQLAudit.AppendLine("@BranchCode ,@BranchNo,@BICCode ,@InCharge ,");
						SQLAudit.AppendLine("@AccountCcy ,@AccountNo ,@AccountNote ,");
						SQLAudit.AppendLine("@BookName ,@LongName,@ShortName,");
						SQLAudit.AppendLine("@PrintName ,@CustomerRegisterDate ,@DocumentType ,");
						SQLAudit.AppendLine("@CustomerStatus ,@CustomerActivationFlag ,@CustomerMisc1 ,");
						SQLAudit.AppendLine("@CustomerMisc2 ,@CustomerMisc3 ,@CustomerMisc4 ,@CustomerMisc5,");
						SQLAudit.AppendLine("@ConfirmationType ,@OptionCutLocation ,@OptionCutTime ,");
						SQLAudit.AppendLine("@ChangeAccess ,@ReadAccess ,@DealAccess ,");
						SQLAudit.AppendLine("@Address2 ,@Address3 ,@Contact1 ,@Contact2 ,");
						SQLAudit.AppendLine("@Phone1 ,@Phone2 ,@Fax1 ,@Fax2, ");
						SQLAudit.AppendLine("@Email1 ,@Email2 , @SMS1 ,@SMS2,");
						SQLAudit.AppendLine("@CreditRating1 ,@CreditRating2 ,");
						SQLAudit.AppendLine("@BalanceLater ,@BalanceAmount ,@BalanceCurrency ,@PrintName_Line2");

						if (EditedFields == true)
						{
							if (CustManager.Edited_At.ToString().Length > 0)
							{
								SQLAudit.AppendLine(",@Edited_At ");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}
							SQLAudit.AppendLine(",@Edited_By ");
						}
						if (blnVerifiedDeactivatedFields == true)
						{
							if (CustManager.Deactivated_At.ToString().Length > 0)
							{
								SQLAudit.AppendLine(",@Deactivated_At ");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}
							if (CustManager.Deactivated_By != null)
							{
								SQLAudit.AppendLine(",@Deactivated_By ");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}
							if (CustManager.Verified_At.ToString().Length > 0)
							{
								SQLAudit.AppendLine(",@Verified_At");
							}
							else
							{
								SQLAudit.AppendLine(",NULL");
							}

						}

						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
						&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
						{
							SQLAudit.AppendLine(",@ResidentYN");
						}
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount",
																						Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
																						&&
																					PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount",
																							Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() ==
																					"Y")
						{
							SQLAudit.AppendLine(",@JAH_Name3 ,@JAH_ID_Type3 ,@JAH_ID_No3 ,@JAH_Name4 ,@JAH_ID_Type4 ,@JAH_ID_No4 ");
						}

						//Customer Parameter Changes -12 Jun 2009 -Added ForCustomer Signatories
						//Currency Separation -23 June 2009 - Added Entity ID for insert & update query
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
						&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
						{
							SQLAudit.AppendLine(",@Signatory_CIN1 ,@Signatory_CIN2 ,@Signatory_CIN3 ,@Signatory_CIN4 ,@Signatory_CIN5 ");
							SQLAudit.AppendLine(",@Signatory_Name1 ,@Signatory_Name2 ,@Signatory_Name3 ,@Signatory_Name4 ,@Signatory_Name5 ");
							SQLAudit.AppendLine(",Convert(VARBINARY(MAX),@Signatory_Signatur1),Convert(VARBINARY(MAX),@Signatory_Signatur2),Convert(VARBINARY(MAX),@Signatory_Signatur3),Convert(VARBINARY(MAX),@Signatory_Signatur4),Convert(VARBINARY(MAX),@Signatory_Signatur5)");
						}
						SQLAudit.AppendLine(",@Customer_Entity_Id ,@Language_Id");
						// Same layout as the insert path, but with action type 'U' (also used for
						// D) and 'N' for the new image.
						SQLAudit.AppendLine(",'U',@LoginID,@Date,'','','','','',@ip_address,'N',@strSequenceId ");

						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						  PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						  CustomerInfo.Customer_Residency_YN)
						{
							SQLAudit.AppendLine(",@Customer_Residency_YN");
						}
						if (CustomerInfo.Verification_Status)
						{
							SQLAudit.AppendLine(",@Verification_Status");
						}
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)) != "" &&
						  PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y" &&
						  CustomerInfo.Chinese_Name)
						{


							SQLAudit.AppendLine(",@Chinese_Name");//	Chinese_Name
						}
						SQLAudit.AppendLine(" )");
					}

					// 106 slots (4 + 102). Array.Resize keeps the existing entries, but indexes
					// 0-4 are overwritten next. Slots whose options are off stay null, and indexes
					// 104 and 105 are never assigned.
					Array.Resize(ref parameters, 4 + 102);
					// Slots 0-66 are always bound, 67-99 depend on switches or flags, and 100-103
					// hold the audit values. Values are matched to the SQL text by parameter name,
					// so the index only has to avoid collisions.
					parameters[0] = oConn.GetINParameter("@CustomerId", CustManager.CustomerID.ToString(), DbType.String);
					parameters[1] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName, DbType.String);
					parameters[2] = oConn.GetINParameter("@Address", CustManager.Address, DbType.String);
					parameters[3] = oConn.GetINParameter("@ContactPerson", CustManager.ContactPerson, DbType.String);
					parameters[4] = oConn.GetINParameter("@PhoneNumber", CustManager.PhoneNumber, DbType.String);
					parameters[5] = oConn.GetINParameter("@FaxNumber", CustManager.FaxNumber, DbType.String);
					parameters[6] = oConn.GetINParameter("@EmailId", CustManager.EmailId, DbType.String);
					parameters[7] = oConn.GetINParameter("@Unit", CustManager.Unit, DbType.String);
					parameters[8] = oConn.GetINParameter("@Building", CustManager.Building, DbType.String);
					parameters[9] = oConn.GetINParameter("@Street", CustManager.Street, DbType.String);
					parameters[10] = oConn.GetINParameter("@City", CustManager.City, DbType.String);
					parameters[11] = oConn.GetINParameter("@Country", CustManager.Country, DbType.String);
					parameters[12] = oConn.GetINParameter("@ZipCode", CustManager.ZipCode, DbType.String);
					parameters[13] = oConn.GetINParameter("@CustomerType", CustManager.CustomerType, DbType.String);
					parameters[14] = oConn.GetINParameter("@CustomerCategory", CustManager.CustomerCategory, DbType.String);
					parameters[15] = oConn.GetINParameter("@RelManager", CustManager.RelManager, DbType.String);
					parameters[16] = oConn.GetINParameter("@State", CustManager.State, DbType.String);
					parameters[17] = oConn.GetINParameter("@DisabledFlag", CustManager.DisabledFlag.ToString(), DbType.String);
					parameters[18] = oConn.GetINParameter("@JointAccountName1", CustManager.JointAccountName1, DbType.String);
					parameters[19] = oConn.GetINParameter("@JointAccountName2", CustManager.JointAccountName2, DbType.String);
					parameters[20] = oConn.GetINParameter("@BranchName", CustManager.BranchName, DbType.String);
					parameters[21] = oConn.GetINParameter("@ExternalId", CustManager.ExternalId, DbType.String);
					parameters[22] = oConn.GetINParameter("@AliasCode", CustManager.AliasCode, DbType.String);
					parameters[23] = oConn.GetINParameter("@BranchCode", CustManager.BranchCode, DbType.String);
					parameters[24] = oConn.GetINParameter("@BranchNo", CustManager.BranchNo, DbType.String);
					parameters[25] = oConn.GetINParameter("@BICCode", CustManager.BICCode, DbType.String);
					parameters[26] = oConn.GetINParameter("@InCharge", CustManager.Incharge, DbType.String);
					parameters[27] = oConn.GetINParameter("@AccountCcy", CustManager.AccountCcy, DbType.String);
					parameters[28] = oConn.GetINParameter("@AccountNo", CustManager.AccountNo, DbType.String);
					parameters[29] = oConn.GetINParameter("@AccountNote", CustManager.AccountNote, DbType.String);
					parameters[30] = oConn.GetINParameter("@BookName", CustManager.BookName, DbType.String);
					parameters[31] = oConn.GetINParameter("@LongName", CustManager.LongName, DbType.String);
					parameters[32] = oConn.GetINParameter("@ShortName", CustManager.ShortName, DbType.String);
					parameters[33] = oConn.GetINParameter("@PrintName", CustManager.PrintName, DbType.String);
					parameters[34] = oConn.GetINParameter("@CustomerRegisterDate", CustManager.CustomerRegisterDate, DbType.String);
					// Named @DocumentType but carries ExternalKey, matching the ExternalKey
					// position in the column lists.
					parameters[35] = oConn.GetINParameter("@DocumentType", CustManager.ExternalKey, DbType.String);
					parameters[36] = oConn.GetINParameter("@CustomerStatus", CustManager.CustomerStatus, DbType.String);
					parameters[37] = oConn.GetINParameter("@CustomerActivationFlag", CustManager.CustomerActivationFlag, DbType.String);
					parameters[38] = oConn.GetINParameter("@CustomerMisc1", CustManager.CustomerMisc1, DbType.String);
					parameters[39] = oConn.GetINParameter("@CustomerMisc2", CustManager.CustomerMisc2, DbType.String);
					parameters[40] = oConn.GetINParameter("@CustomerMisc3", CustManager.CustomerMisc3, DbType.String);
					parameters[41] = oConn.GetINParameter("@CustomerMisc4", CustManager.CustomerMisc4, DbType.String);
					parameters[42] = oConn.GetINParameter("@CustomerMisc5", CustManager.CustomerMisc5, DbType.String);

					parameters[43] = oConn.GetINParameter("@ConfirmationType", CustManager.ConfirmationType, DbType.String);
					parameters[44] = oConn.GetINParameter("@OptionCutLocation", CustManager.OptionCutLocation, DbType.String);
					parameters[45] = oConn.GetINParameter("@OptionCutTime", CustManager.OptionCutTime, DbType.String);
					parameters[46] = oConn.GetINParameter("@ChangeAccess", CustManager.ChangeAccess, DbType.String);
					parameters[47] = oConn.GetINParameter("@ReadAccess", CustManager.ReadAccess, DbType.String);
					parameters[48] = oConn.GetINParameter("@DealAccess", CustManager.DealAccess, DbType.String);
					parameters[49] = oConn.GetINParameter("@Address2", CustManager.Address2, DbType.String);
					parameters[50] = oConn.GetINParameter("@Address3", CustManager.Address3, DbType.String);
					parameters[51] = oConn.GetINParameter("@Contact1", CustManager.Contact1, DbType.String);
					parameters[52] = oConn.GetINParameter("@Contact2", CustManager.Contact2, DbType.String);
					parameters[53] = oConn.GetINParameter("@Phone1", CustManager.Phone1, DbType.String);
					parameters[54] = oConn.GetINParameter("@Phone2", CustManager.Phone2, DbType.String);
					parameters[55] = oConn.GetINParameter("@Fax1", CustManager.Fax1, DbType.String);
					parameters[56] = oConn.GetINParameter("@Fax2", CustManager.Fax2, DbType.String);
					parameters[57] = oConn.GetINParameter("@Email1", CustManager.Email1, DbType.String);
					parameters[58] = oConn.GetINParameter("@Email2", CustManager.Email2, DbType.String);
					parameters[59] = oConn.GetINParameter("@SMS1", CustManager.SMS1, DbType.String);
					parameters[60] = oConn.GetINParameter("@SMS2", CustManager.SMS2, DbType.String);
					parameters[61] = oConn.GetINParameter("@CreditRating1", CustManager.CreditRating1, DbType.String);
					parameters[62] = oConn.GetINParameter("@CreditRating2", CustManager.CreditRating2, DbType.String);

					// Non-string fields are converted with ToString() and sent as DbType.String.
					parameters[63] = oConn.GetINParameter("@BalanceLater", CustManager.BalanceLater.ToString(), DbType.String);
					parameters[64] = oConn.GetINParameter("@BalanceAmount", CustManager.BalanceAmount.ToString(), DbType.String);
					parameters[65] = oConn.GetINParameter("@BalanceCurrency", CustManager.BalanceCurrency, DbType.String);
					parameters[66] = oConn.GetINParameter("@PrintName_Line2", CustManager.PrintName_Line2, DbType.String);
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
						&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
					{
						// Bound under the same switch that adds @ResidentYN to the VALUES text.
						parameters[67] = oConn.GetINParameter("@ResidentYN", CustManager.ResidentYN.ToString(), DbType.String);
					}
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount",
																		Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
																		&&
																	PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableFiveNamesInJointAccount",
																			Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() ==
																	"Y")
					{
						// Slots 68-73 cover the six holder 3 and 4 fields referenced by the VALUES
						// lists.
						parameters[68] = oConn.GetINParameter("@JAH_Name3", CustManager.JAH_Name3, DbType.String);
						parameters[69] = oConn.GetINParameter("@JAH_ID_Type3", CustManager.JAH_ID_Type3, DbType.String);
						parameters[70] = oConn.GetINParameter("@JAH_ID_No3", CustManager.JAH_ID_No3, DbType.String);
						parameters[71] = oConn.GetINParameter("@JAH_Name4", CustManager.JAH_Name4, DbType.String);
						parameters[72] = oConn.GetINParameter("@JAH_ID_Type4", CustManager.JAH_ID_Type4, DbType.String);
						parameters[73] = oConn.GetINParameter("@JAH_ID_No4", CustManager.JAH_ID_No4, DbType.String);
					}

					//Customer Parameter Changes -12 Jun 2009 -Added ForCustomer Signatories
					//Currency Separation -23 June 2009 - Added Entity ID for insert & update query
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)) != ""
					&& PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", Convert.ToInt32(CustManager.Customer_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
					{
						// Slots 74-88. Names come before CINs here, unlike the SQL order, which
						// works because binding is by name.
						parameters[74] = oConn.GetINParameter("@Signatory_Name1", CustManager.Signatory_Name1, DbType.String);
						parameters[75] = oConn.GetINParameter("@Signatory_Name2", CustManager.Signatory_Name2, DbType.String);
						parameters[76] = oConn.GetINParameter("@Signatory_Name3", CustManager.Signatory_Name3, DbType.String);
						parameters[77] = oConn.GetINParameter("@Signatory_Name4", CustManager.Signatory_Name4, DbType.String);
						parameters[78] = oConn.GetINParameter("@Signatory_Name5", CustManager.Signatory_Name5, DbType.String);

						parameters[79] = oConn.GetINParameter("@Signatory_CIN1", CustManager.Signatory_CIN1, DbType.String);
						parameters[80] = oConn.GetINParameter("@Signatory_CIN2", CustManager.Signatory_CIN2, DbType.String);
						parameters[81] = oConn.GetINParameter("@Signatory_CIN3", CustManager.Signatory_CIN3, DbType.String);
						parameters[82] = oConn.GetINParameter("@Signatory_CIN4", CustManager.Signatory_CIN4, DbType.String);
						parameters[83] = oConn.GetINParameter("@Signatory_CIN5", CustManager.Signatory_CIN5, DbType.String);

						// Signatures bypass GetINParameter. A null signature becomes DBNull, so
						// the VARBINARY conversion yields NULL; otherwise SqlParameter infers the
						// type from the value.
						if (CustManager.Signatory_Signatur1 == null)
							parameters[84] = new SqlParameter("@Signatory_Signatur1", System.DBNull.Value);
						else
							parameters[84] = new SqlParameter("@Signatory_Signatur1", CustManager.Signatory_Signatur1);

						if (CustManager.Signatory_Signatur2 == null)
							parameters[85] = new SqlParameter("@Signatory_Signatur2", System.DBNull.Value);
						else
							parameters[85] = new SqlParameter("@Signatory_Signatur2", CustManager.Signatory_Signatur2);

						if (CustManager.Signatory_Signatur3 == null)
							parameters[86] = new SqlParameter("@Signatory_Signatur3", System.DBNull.Value);
						else
							parameters[86] = new SqlParameter("@Signatory_Signatur3", CustManager.Signatory_Signatur3);

						if (CustManager.Signatory_Signatur4 == null)
							parameters[87] = new SqlParameter("@Signatory_Signatur4", System.DBNull.Value);
						else
							parameters[87] = new SqlParameter("@Signatory_Signatur4", CustManager.Signatory_Signatur4);

						if (CustManager.Signatory_Signatur5 == null)
							parameters[88] = new SqlParameter("@Signatory_Signatur5", System.DBNull.Value);
						else
							parameters[88] = new SqlParameter("@Signatory_Signatur5", CustManager.Signatory_Signatur5);

					}
					//Addedd For Entity Config changes
					parameters[89] = oConn.GetINParameter("@Customer_Entity_Id", CustManager.Customer_Entity_Id.ToString(), DbType.String);
					// Entity and language are always bound because their columns are always
					// present.
					parameters[90] = oConn.GetINParameter("@Language_Id", CustManager.Language_Id.ToString(), DbType.String);

					if (EditedFields == true)
					{
						// An empty Edited_At leaves slot 91 null; the SQL then carries a NULL
						// literal instead of @Edited_At.
						if (CustManager.Edited_At.ToString().Trim().Length > 0)
						{
							// Edited_At and Verified_At are passed through
							// Core_Date.PelroRioDateTime. Deactivated_At is sent as its raw
							// string.
							parameters[91] = oConn.GetINParameter("@Edited_At", Core_Date.PelroRioDateTime(CustManager.Edited_At.ToString()), DbType.String);
						}
						// Bound whenever EditedFields is set, matching the unconditional
						// @Edited_By in the VALUES text.
						parameters[92] = oConn.GetINParameter("@Edited_By", CustManager.Edited_By, DbType.String);

					}
					if (blnVerifiedDeactivatedFields == true)
					{
						if (CustManager.Deactivated_At.ToString().Length > 0)
						{
							parameters[93] = oConn.GetINParameter("@Deactivated_At", CustManager.Deactivated_At.ToString(), DbType.String);
						}

						if (CustManager.Deactivated_By != null)
						{
							parameters[94] = oConn.GetINParameter("@Deactivated_By", CustManager.Deactivated_By, DbType.String);
						}

						if (CustManager.Verified_At.ToString().Length > 0)
						{
							parameters[95] = oConn.GetINParameter("@Verified_At", Core_Date.PelroRioDateTime(CustManager.Verified_At.ToString()), DbType.String);
						}

					}

					// Only the CustomerInfo flag is checked here, so the parameter is bound even
					// when the entity switch leaves @Customer_Residency_YN out of the SQL.
					if (CustomerInfo.Customer_Residency_YN)
					{
						parameters[96] = oConn.GetINParameter("@Customer_Residency_YN", CustManager.Customer_Residency_YN.ToString(), DbType.String);
					}
					if (CustomerInfo.Verification_Status)
					{
						parameters[97] = oConn.GetINParameter("@Verification_Status", CustManager.Verification_Status.ToString(), DbType.String);
					}


					// Bound when the CustomerInfo flag is set; a null tax status is sent as an
					// empty string.
					if (CustomerInfo.Customer_Tax_Status)
					{
						if (CustManager.Customer_Tax_Status != null)
						{
							parameters[98] = oConn.GetINParameter("@Customer_Tax_Status", CustManager.Customer_Tax_Status.ToString(), DbType.String);
						}
						else
						{
							parameters[98] = oConn.GetINParameter("@Customer_Tax_Status", "", DbType.String);
						}
					}
					// Bound only when the nullable value is set. The old-image copy takes
					// Use_Default_Tax_Rates from CustomerDetails instead.
					if (CustManager.Use_Default_Tax_Rates.HasValue)
					{

						parameters[99] = oConn.GetINParameter("@Use_Default_Tax_Rates", CustManager.Use_Default_Tax_Rates.ToString(), DbType.String);
					}
					// Slots 100-103 repeat the audit values under the same names the copy
					// statement used.
					parameters[100] = oConn.GetINParameter("@LoginId", LoginID, DbType.String);
					parameters[101] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), DbType.String);
					parameters[102] = oConn.GetINParameter("@ip_address", IPAddress, DbType.String);
					parameters[103] = oConn.GetINParameter("@strSequenceId", iSequenceID.ToString(), DbType.String);


					// Runs the insert-path statement, or for U and D the new-values statement.
					if (oConn.ExecuteSQL(SQLAudit.ToString(), parameters) == true)
					{
						// Only an owned connection is committed here; a supplied connection is
						// left for the caller to commit.
						if (blnNewFlag == true)
							oConn.CommitTransaction(OnErrorAction.DoNothing, true);

						return true;
					}
					else
					{
						// On failure an owned connection is rolled back, and false is returned
						// either way.
						if (blnNewFlag == true) oConn.RollBackTransaction(true);

						return false;
					}

				}
				// Reached only when blnRecordExists is false, that is when the trimmed,
				// upper-cased flag is not I, U or D. Nothing is written and true is returned.
				return true; }
			catch (System.Exception e)
			{
				// Any exception, including a null IUDTFlag or an Int16 overflow of the sequence,
				// rolls back an owned connection before being rethrown.
				if (blnNewFlag == true) oConn.RollBackTransaction(true);
				throw e;
			}
			finally
			{
				// Clears the class-level SQL builder on every exit path, including early returns
				// and rethrown exceptions.
				SQL = null;
			}
		}
	}
}
