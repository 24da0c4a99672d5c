/*
 * Builds and runs parameterised INSERT statements that record a customer's miscellaneous details
 * in CustomerDetails_Misc_Log, using one transaction that is opened here only when no connection
 * is passed in. The steps run in a fixed order: choose the connection, begin any local
 * transaction, work out the SequenceId, call GetColumns, build the shared column list, then build
 * and run the statement with its parameters, and commit or roll back. The column list, VALUES list
 * and snapshot SELECT list each repeat the same flag and setting tests so their entries line up by
 * position. The oConn and CustomerInfo members are shared with the rest of the class.
 */
using PelroRio.DataContracts.Common;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.Static.CustomerAccount;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    partial class CustomerManager
    {
        /// <summary>
        /// Writes audit rows to CustomerDetails_Misc_Log for one customer. IUDAction is "I", "U" or
        /// "D", compared after trimming and upper-casing. "I" writes one row of the passed values
        /// with old_new_flag 'N'. "U" first copies the stored CustomerDetails_Misc row as an 'O'
        /// row, then writes the passed values as an 'N' row. Both rows carry the same SequenceId.
        /// Any other action writes nothing and returns true. Returns false when an insert reports
        /// failure. Exceptions are rethrown wrapped in PelroRioServiceException.
        /// </summary>
        internal bool DB_Insert_Update_Customer_Misc_AuditTrail(PelroRio.DataContracts.Static.CustomerAccount.CustomerManagerData CustManager, string IUDAction, string LoginID, string IPAddress, IFINIQDBAccess I_dbConn = null)
        {
            // The SequenceId for every row this call writes. For "I" it becomes 1, and for "U" or
            // "D" it becomes the stored maximum plus one. It is bound later as a string, such as
            // "1" or "5". For any other action it keeps 0, but it is never bound because no insert
            // is built.
            int selCnt = 0;
            // Holds the result of the MAX lookup. It is assigned only on the "U"/"D" path and
            // stays null for "I", which makes no lookup.
            DataTable dtselect = null;
            // Records whether the action is one this method logs. Only the "I", "U" and "D"
            // branches set it, and it is the only gate in front of the whole insert-building
            // block.
            Boolean insUpDelFlag = false;
            // Holds only the INSERT header and column list, never a complete statement. It is
            // finished once and then copied into Query1 as the head of a VALUES statement, either
            // at once for "I" or after the snapshot has run for "U".
            StringBuilder Query = new StringBuilder();
            // Holds the statement that is actually executed. For "U" it first holds the snapshot
            // INSERT ... SELECT and is then replaced with a new builder for the new-values row.
            // Whatever it holds when the final ExecuteSQL runs is what gets written.
            StringBuilder Query1 = new StringBuilder();
            // Holds the SequenceId lookup SQL. That text is executed once, for the lookup, and is
            // not run again later in the method.
            StringBuilder selectQuery = new StringBuilder();
            // Filled only on the "U" path, just before the new-values row is built, where it is
            // bound as @AuditId. The "I" statement puts its id straight into the SQL text instead.
            string auditId = null;
            // Must start as false. The catch block tests it, so if an exception is thrown before a
            // local connection exists, no rollback is tried on a connection this method never
            // opened.
            Boolean LocalConnection = false;
            try
            {
                // The connection owner decides who controls the transaction. With a
                // caller-supplied connection, this method never begins, commits or rolls back, so
                // the caller's transaction covers these inserts. With a local connection, all of
                // that happens here.
                if (I_dbConn != null)
                {
                    // oConn is not declared in this method, so this assignment changes class-level
                    // state. After the method returns, the member still refers to the caller's
                    // accessor.
                    oConn = I_dbConn;
                    LocalConnection = false;
                }
                else
                {
                    // A new accessor on the customer database is obtained from the factory. If
                    // CreateFactory or GetAccessor throws, LocalConnection is still false, so the
                    // catch block only wraps the exception and does not roll back.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    // From this point the catch block and the failure paths roll back. A failure
                    // in BeginTransaction itself is also followed by a rollback attempt.
                    LocalConnection = true;
                }
                // The transaction begins before the SequenceId read, so the read and the inserts
                // run in the same transaction.
                if (LocalConnection) oConn.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.DoNothing);
                // This starts with two slots because the SequenceId lookup needs only @CustomerID.
                // It is resized to 85 before the inserts are built.
                IDbDataParameter[] spValues = new IDbDataParameter[2];
                // A null IUDAction throws at Trim(). The catch block wraps that exception like any
                // other.
                if ((IUDAction.Trim().ToUpper()) == "I")
                {
                    // A new customer has no earlier log rows, so its first sequence is 1 and no
                    // lookup is made.
                    selCnt = 1;
                    // "I" skips the lookup entirely, so dtselect stays null and parameter slot 0
                    // stays empty until the "I" branch fills it.
                    insUpDelFlag = true;
                }
                else if ((IUDAction.Trim().ToUpper()) == "U" || ((IUDAction.Trim().ToUpper()) == "D"))
                {
                    // "D" sets the same flag as "U", so a delete also gets a SequenceId and
                    // reaches the insert-building block below.
                    insUpDelFlag = true;
                    // The next SequenceId for this customer is the stored maximum plus one.
                    // COALESCE turns "no rows" into 0, so the first change after creation gets 1
                    // unless rows already exist. Example: if the stored maximum is 4, both rows of
                    // this update get 5.
                    selectQuery.AppendLine("SELECT COALESCE(MAX(SequenceId),0) AS 'Cnt' FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc_Log ").Append(DB_Com_Methods.WNLC());
                    // The customer id is sent as a parameter, not concatenated into the text. The
                    // value is CustomerID converted to a string, and it is compared with
                    // CDM_Customer_Id in the log table.
                    selectQuery.AppendLine(" WHERE CDM_Customer_Id=@CustomerID");
                    // Slot 0 is the only slot the lookup fills. The "I" branch never reaches this
                    // line, and both value-building branches later write their own parameter into
                    // slot 0.
                    spValues[0] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);
                    // An aggregate with no GROUP BY returns exactly one row even when the customer
                    // has no log rows. With COALESCE that row holds either the stored maximum or
                    // 0, so a normal return has one row. The lookup runs on oConn, after the local
                    // transaction, if any, has begun.
                    dtselect = oConn.GetDataTable(selectQuery.ToString(), spValues);
                    if ((dtselect != null) && (dtselect.Rows.Count != 0))
                    {
                        // Convert.ToInt16 limits the sequence to 32767. A larger stored maximum
                        // throws OverflowException, which surfaces as PelroRioServiceException.
                        selCnt = ((Convert.ToInt16(dtselect.Rows[0].ItemArray[0]) + 1));
                    }
                    else if ((IsNullEmptyNothing(dtselect.Rows[0]["Cnt"])) || (dtselect.Rows[0]["Cnt"] == null))
                    {
                        selCnt = 1;
                    }
                }
                // Stays false only for an action other than I, U or D. In that case the method
                // skips to the final return true without touching the log.
                if (insUpDelFlag == true)
                {
                    // Query holds only the INSERT column list. It is built once and reused both by
                    // the "I" insert and by the 'N' row of an update, so the two share one column
                    // order.
                    Query.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc_Log ( ");
                    // The fixed part of the list has 26 columns: auditId, the customer id and
                    // name, five signatory relationships, Active_YN and Verified_YN, five CDM_Misc
                    // columns, then eleven audit columns ending in SequenceId. Every VALUES or
                    // SELECT list must start with exactly 26 matching entries in this order.
                    Query.AppendLine("auditId,CDM_Customer_ID,CDM_CustomerName,Signatory_Relationship1,");
                    Query.AppendLine("Signatory_Relationship2,Signatory_Relationship3,Signatory_Relationship4,");
                    Query.AppendLine("Signatory_Relationship5,Active_YN,Verified_YN,");
                    Query.AppendLine("CDM_Misc1,CDM_Misc2,CDM_Misc3,CDM_Misc4,CDM_Misc5");
                    // Each row type fills these eleven audit columns differently. An "I" row gets
                    // 'I' and 'N'. The snapshot row of an update gets 'U' and 'O'. The new-values
                    // row of an update gets 'U' and 'N'. Each row gets the login, time, IP address
                    // and SequenceId of this call.
                    Query.AppendLine(",iudtype,auditactionby,auditactionat,auditmisc1,auditmisc2,auditmisc3,auditmisc4,auditmisc5,auditIp,old_new_flag,SequenceId");
                    // GetColumns sets the CustomerInfo flags that decide which optional columns
                    // are logged. Every column appended below must be matched by a value appended
                    // under the same condition and in the same position in each VALUES or SELECT
                    // list. Otherwise the column and value counts differ and the insert fails.
                    GetColumns();
                    // Every optional entry starts with a comma because at least the 26 fixed
                    // columns always come before it. Each entry can therefore be added or left out
                    // on its own without breaking the list.
                    if (CustomerInfo.ReturnedMail_YN)
                    {
                        Query.AppendLine(",ReturnedMail_YN");
                    }
                    // The logged value comes from CDM_Customer_Entity_Id. Customer_Entity_Id is a
                    // different property: after Convert.ToInt32 it chooses which entity's settings
                    // the tests below read.
                    if (CustomerInfo.CDM_Customer_Entity_Id)
                    {
                        Query.AppendLine(",CDM_Customer_Entity_Id");
                    }
                    // External ids 1 to 5 come here, but 6 to 8 come much later, after the two
                    // salutation columns. Each value list follows that same split, so a new
                    // external id must be added in the same place in all of them.
                    if (CustomerInfo.CDM_External_Id_1)
                    {
                        Query.AppendLine(",CDM_External_Id_1");
                    }
                    if (CustomerInfo.CDM_External_Id_2)
                    {
                        Query.AppendLine(",CDM_External_Id_2");
                    }
                    if (CustomerInfo.CDM_External_Id_3)
                    {
                        Query.AppendLine(",CDM_External_Id_3");
                    }
                    if (CustomerInfo.CDM_External_Id_4)
                    {
                        Query.AppendLine(",CDM_External_Id_4");
                    }
                    if (CustomerInfo.CDM_External_Id_5)
                    {
                        Query.AppendLine(",CDM_External_Id_5");
                    }
                    // The flag alone decides whether a date column appears. On the value side, the
                    // date itself only chooses between a placeholder and a literal NULL, so a null
                    // date never removes the column.
                    if (CustomerInfo.CDM_MiscDate1)
                    {
                        Query.AppendLine(",CDM_MiscDate1");
                    }
                    if (CustomerInfo.CDM_MiscDate2)
                    {
                        Query.AppendLine(",CDM_MiscDate2");
                    }
                    if (CustomerInfo.CDM_MiscDate3)
                    {
                        Query.AppendLine(",CDM_MiscDate3");
                    }
                    if (CustomerInfo.CDM_MiscDate4)
                    {
                        Query.AppendLine(",CDM_MiscDate4");
                    }
                    if (CustomerInfo.CDM_MiscDate5)
                    {
                        Query.AppendLine(",CDM_MiscDate5");
                    }
                    // Five short columns and then five long ones are each gated only by their
                    // CustomerInfo flags. In the "I" branch all ten values are bound whether or
                    // not their flags are set.
                    if (CustomerInfo.CDM_MiscShort1)
                    {
                        Query.AppendLine(",CDM_MiscShort1");
                    }
                    if (CustomerInfo.CDM_MiscShort2)
                    {
                        Query.AppendLine(",CDM_MiscShort2");
                    }
                    if (CustomerInfo.CDM_MiscShort3)
                    {
                        Query.AppendLine(",CDM_MiscShort3");
                    }
                    if (CustomerInfo.CDM_MiscShort4)
                    {
                        Query.AppendLine(",CDM_MiscShort4");
                    }
                    if (CustomerInfo.CDM_MiscShort5)
                    {
                        Query.AppendLine(",CDM_MiscShort5");
                    }
                    if (CustomerInfo.CDM_MiscLong1)
                    {
                        Query.AppendLine(",CDM_MiscLong1");
                    }
                    if (CustomerInfo.CDM_MiscLong2)
                    {
                        Query.AppendLine(",CDM_MiscLong2");
                    }
                    if (CustomerInfo.CDM_MiscLong3)
                    {
                        Query.AppendLine(",CDM_MiscLong3");
                    }
                    if (CustomerInfo.CDM_MiscLong4)
                    {
                        Query.AppendLine(",CDM_MiscLong4");
                    }
                    if (CustomerInfo.CDM_MiscLong5)
                    {
                        Query.AppendLine(",CDM_MiscLong5");
                    }
                    // This is the pattern for an entity setting. The setting is on only when its
                    // value is non-empty and starts with "Y" in either case, such as "Y" or "yes".
                    // The empty check comes first so that Substring(0, 1) is never called on an
                    // empty string, which would throw.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        // The nine extra-field columns come as one comma-separated run under a
                        // single setting. With the setting on, the list grows by nine. Each value
                        // list then adds nine placeholders under the same test, so the counts
                        // still match.
                        Query.AppendLine(",Doc_Issue_Country,Affiliate_code,Loan_grade,Borrower_grade,Connected_lending_party_indicator,credit_ac_no,EL_Per,PD,Asset_Class_Code");     
                    }
                    // This column needs both the entity setting and the CustomerInfo flag. The
                    // matching value lists test the same pair.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Internal_External_Type)
                    {
                        // Example: with the setting read as "No" and the flag true, this column is
                        // left out. Every value list repeats the same two-part test, so its
                        // placeholder is left out as well.
                        Query.AppendLine(",CDM_Internal_External_Type");  
                    }
                    // The input-source and update-source columns follow directly after the
                    // internal/external type. Each value list keeps this order, although the
                    // update-source parameter has a slot number outside the run its neighbours
                    // use.
                    if (CustomerInfo.CDM_Input_Source)
                    {
                        Query.AppendLine(",CDM_Input_Source");
                    }
                    if (CustomerInfo.CDM_Update_Source)
                    {
                        Query.AppendLine(",CDM_Update_Source");
                    }
                    // The four bank account and name columns and the two bank id columns are split
                    // by the counterparty code. The value lists reproduce that split exactly.
                    if (CustomerInfo.CDM_Parent_Bank_AC)
                    {
                        Query.AppendLine(",CDM_Parent_Bank_AC");
                    }
                    if (CustomerInfo.CDM_Bank_Group_AC)
                    {
                        Query.AppendLine(",CDM_Bank_Group_AC");
                    }
                    // This column is gated by both the entity setting and the CustomerInfo flag,
                    // the same as the value lists.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Counterparty_Code)
                    {
                        // The setting is read through two separate GetConfigValue calls in each
                        // test, and the test is repeated for every list. The lists agree only
                        // while the setting returns the same value for the whole call.
                        Query.AppendLine(" ,CDM_Counterparty_Code ");
                    }

                    if (CustomerInfo.CDM_Parent_Bank_Name)
                    {
                        Query.AppendLine(",CDM_Parent_Bank_Name");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Name)
                    {
                        Query.AppendLine(",CDM_Bank_Group_Name");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_Id)
                    {
                        Query.AppendLine(" ,CDM_Parent_Bank_Id");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Id)
                    {
                        Query.AppendLine(",CDM_Bank_Group_Id");
                    }
                    // This column is gated by both the entity setting and the CustomerInfo flag.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_AIO_Account_No)
                    {
                        // This and the three plain flags that follow are single columns. The
                        // setting test here has the same shape as the counterparty one.
                        Query.AppendLine(",CDM_AIO_Account_No");
                    }
                    // The Swift message, type code and party GL code columns depend only on their
                    // CustomerInfo flags, with no entity setting involved.
                    if (CustomerInfo.CDM_Swift_Msg_YN)
                    {
                        Query.AppendLine(",CDM_Swift_Msg_YN");
                    }
                    if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                    {
                        Query.AppendLine(",CDM_HKMA_Cust_Type_Code");
                    }
                    if (CustomerInfo.Customer_Party_GL_Code)
                    {
                        Query.AppendLine(",Customer_Party_GL_Code");
                    }
                    // This column is gated by both the entity setting and the CustomerInfo flag.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.Limit_Status_Indicator)
                    {
                        // In both value lists the parameter for this column is created only inside
                        // the same test, so it is bound only when the column is present.
                        Query.AppendLine(",Limit_Status_Indicator ");
                    }
                    // The six collateral columns are all added or all left out on this one
                    // setting. No per-column flag applies.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        // Example: with this setting on, six columns are added here. The "I"
                        // branch then adds six placeholders bound to slots 59 to 64, and the
                        // update's new-values row adds six bound to slots 64 to 69.
                        Query.AppendLine(" ,CDM_Professional_Investor_YN  ");
                        Query.AppendLine(" ,CDM_Without_Personal_Guarantor_YN");
                        Query.AppendLine(" ,CDM_Loan_Purpose");
                        Query.AppendLine(" ,CDM_Base_Rate_Interest_Spread");
                        Query.AppendLine(" ,CDM_Loan_scheme");
                        Query.AppendLine(" ,CDM_New_Loan_drawdown_Remark");
                    }
                    // The approver column depends only on its flag. Both value lists bind its
                    // parameter only when the placeholder is added.
                    if (CustomerInfo.CDM_Account_Approver)
                    {
                        Query.AppendLine(" ,CDM_Account_Approver");
                    }
                    // This column is logged only when the setting is present and starts with "Y"
                    // and the CustomerInfo flag is set.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && CustomerInfo.CDM_Verified_For_FirstTime && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        // The flag is tested between the two reads of the setting. Because &&
                        // stops at the first false part, Substring is still reached only after the
                        // empty check has passed.
                        Query.AppendLine(",CDM_Verified_For_FirstTime ");
                    }
                    // This block appends no column either way, so it leaves the column list
                    // unchanged.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        String captureSuitability = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureSuitabilityValidityPeriod", Convert.ToInt32(CustManager.Customer_Entity_Id), "");
                        if (captureSuitability != "" && captureSuitability.Substring(0, 1).ToUpper() == "Y")
                        {

                        }
                    }
                    // The five relationship-number columns are considered only when this setting
                    // is on. Each one still needs its own CustomerInfo flag.
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        // Inside the setting test, each of the five relationship-number flags adds
                        // its column on its own. For example, flags 1 and 3 alone add two columns.
                        if (CustomerInfo.CDM_Relationship_No_1)
                        {
                            Query.AppendLine(",CDM_Relationship_No_1");
                        }
                        if (CustomerInfo.CDM_Relationship_No_2)
                        {
                            Query.AppendLine(",CDM_Relationship_No_2");
                        }
                        if (CustomerInfo.CDM_Relationship_No_3)
                        {
                            Query.AppendLine(",CDM_Relationship_No_3");
                        }
                        if (CustomerInfo.CDM_Relationship_No_4)
                        {
                            Query.AppendLine(",CDM_Relationship_No_4");
                        }
                        if (CustomerInfo.CDM_Relationship_No_5)
                        {
                            Query.AppendLine(",CDM_Relationship_No_5");
                        }
                    }    
                    // The plain salutation and the Thai salutation follow the relationship
                    // numbers, and each depends only on its flag.
                    if (CustomerInfo.CDM_Salutation)
                    {
                        Query.AppendLine(",CDM_Salutation");
                    }
                    if (CustomerInfo.CDM_NameThai_Salutation)
                    {
                        Query.AppendLine(",CDM_NameThai_Salutation");
                    }
                    // External ids 6 to 8 come here, away from ids 1 to 5. The snapshot statement
                    // built for updates has no entries for them.
                    if (CustomerInfo.CDM_External_Id_6)
                    {
                        Query.AppendLine(",CDM_External_Id_6");
                    }
                    if (CustomerInfo.CDM_External_Id_7)
                    {
                        Query.AppendLine(",CDM_External_Id_7 ");
                    }
                    if (CustomerInfo.CDM_External_Id_8)
                    {
                        Query.AppendLine(",CDM_External_Id_8");
                    }
                    // The CDS account, GIA account, client code, SG code and suspension remark
                    // columns each depend only on their flags, in this order.
                    if (CustomerInfo.CDM_CDS_Account_No)
                    {
                        Query.AppendLine(",CDM_CDS_Account_No ");
                    }
                    if (CustomerInfo.CDM_GIA_Account_No)
                    {
                        Query.AppendLine(",CDM_GIA_Account_No ");
                    }
                    if (CustomerInfo.CDM_Client_Code)
                    {
                        Query.AppendLine(",CDM_Client_Code ");
                    }
                    if (CustomerInfo.CDM_SG_Code)
                    {
                        Query.AppendLine(",CDM_SG_Code ");
                    }
                    if (CustomerInfo.CDM_Suspension_Remark)
                    {
                        Query.AppendLine(",CDM_Suspension_Remark ");
                    }
                    // This flag is read with GetBoolConfigValue instead of the first-letter "Y"
                    // test used for the other settings.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag", Convert.ToInt32(CustManager.Customer_Entity_Id), "") == true && CustomerInfo.CDM_CDT_YN)
                    {
                        // The CDT column is the last optional column in every list, so it always
                        // comes just before the closing parenthesis.
                        Query.AppendLine(",CDM_CDT_YN ");
                    }
                    // Closes the column list. Everything after this point builds the matching
                    // values.
                    Query.AppendLine(" )");
                    // The action is trimmed and upper-cased again at each test. An input such as "
                    // i " reaches this branch the same way "I" does.
                    if ((IUDAction.Trim().ToUpper()) == "I")
                    {
                        // The "I" statement is the shared column list followed by a VALUES list
                        // built in the same order.
                        Query1.AppendLine(" ").Append(Query.ToString()).Append(" Values ( ");
                        // The AuditId from GetNextValue goes into the SQL text as a literal, not
                        // as a parameter.
                        Query1.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc_Log", "AuditId").ToString());
                        // The 26 fixed values are the literal AuditId, @CustomerID and
                        // @CustomerName (3), five signatory placeholders (8), the two flags (10),
                        // five misc values (15), ten audit values (25) and @SequenceId (26). That
                        // matches the 26 fixed columns.
                        Query1.AppendLine(" ,@CustomerID, @CustomerName");
                        // Each parameter has a fixed slot in the 85-entry array. Slots for columns
                        // that are not logged, or whose value is written as a literal NULL, are
                        // left unset.
                        Array.Resize(ref spValues, 85);
                        // The lookup did not run for "I", so slots 0 and 1 are filled here for the
                        // first time.
                        spValues[0] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);
                        spValues[1] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName, DbType.String);
                        // Slots 2 to 13 hold the five signatory relationships, the two Y/N flags
                        // and the five CDM_Misc values, in the same order as their placeholders.
                        Query1.AppendLine(",@Signatory_Relationship1");
                        spValues[2] = oConn.GetINParameter("@Signatory_Relationship1", CustManager.Signatory_Relationship1, DbType.String);
                        Query1.AppendLine(",@Signatory_Relationship2");
                        spValues[3] = oConn.GetINParameter("@Signatory_Relationship2", CustManager.Signatory_Relationship2, DbType.String);
                        Query1.AppendLine(",@Signatory_Relationship3");
                        spValues[4] = oConn.GetINParameter("@Signatory_Relationship3", CustManager.Signatory_Relationship3, DbType.String);
                        Query1.AppendLine(",@Signatory_Relationship4");
                        spValues[5] = oConn.GetINParameter("@Signatory_Relationship4", CustManager.Signatory_Relationship4, DbType.String);
                        Query1.AppendLine(",@Signatory_Relationship5");
                        spValues[6] = oConn.GetINParameter("@Signatory_Relationship5", CustManager.Signatory_Relationship5, DbType.String);
                        Query1.AppendLine(",@Active_YN ");
                        spValues[7] = oConn.GetINParameter("@Active_YN", CustManager.Active_YN, DbType.String);
                        Query1.AppendLine(",@Verified_YN ");
                        spValues[8] = oConn.GetINParameter("@Verified_YN", CustManager.Verified_YN, DbType.String);
                        Query1.AppendLine(",@CDM_Misc1 ");
                        spValues[9] = oConn.GetINParameter("@CDM_Misc1", CustManager.CDM_Misc1, DbType.String);
                        Query1.AppendLine(",@CDM_Misc2 ");
                        spValues[10] = oConn.GetINParameter("@CDM_Misc2", CustManager.CDM_Misc2, DbType.String);
                        Query1.AppendLine(",@CDM_Misc3 ");
                        spValues[11] = oConn.GetINParameter("@CDM_Misc3", CustManager.CDM_Misc3, DbType.String);
                        Query1.AppendLine(",@CDM_Misc4 ");
                        spValues[12] = oConn.GetINParameter("@CDM_Misc4", CustManager.CDM_Misc4, DbType.String);
                        Query1.AppendLine(",@CDM_Misc5 ");
                        spValues[13] = oConn.GetINParameter("@CDM_Misc5", CustManager.CDM_Misc5, DbType.String);
                        // These are the fixed audit values for a creation: iudtype 'I', blank
                        // auditmisc1 to auditmisc5 and old_new_flag 'N'. Their order must follow
                        // the column list in Query.
                        Query1.AppendLine(" ,'I',@LoginID,@Date,'','','','','',@IPAddress,'N'");
                        Query1.AppendLine(" ,@SequenceId ");
                        // Slots 72 to 75 hold the four bound audit values. The literal 'I', the
                        // five blank misc values and 'N' need no parameters.
                        spValues[72] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                        // The date is read from Core_Date at the moment the parameter is built and
                        // is bound as a string. On the update path each statement reads it again,
                        // so the two rows can carry slightly different times.
                        spValues[73] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                        spValues[74] = oConn.GetINParameter("@IPAddress", IPAddress, DbType.String);
                        // Example: for a new customer selCnt is 1, so the row is written with
                        // SequenceId "1".
                        spValues[75] = oConn.GetINParameter("@SequenceId", selCnt.ToString(), DbType.String);
                        if (CustomerInfo.ReturnedMail_YN)
                        {
                            Query1.AppendLine(",@ReturnedMail_YN");
                            // Slot 14 is filled only when the returned-mail column is present.
                            spValues[14] = oConn.GetINParameter("@ReturnedMail_YN", CustManager.ReturnedMail_YN, DbType.String);
                        }
                        if (CustomerInfo.CDM_Customer_Entity_Id)
                        {
                            Query1.AppendLine(",@CDM_Customer_Entity_Id");
                        }
                        // The parameter is created whether or not its placeholder is in the SQL.
                        // Only the placeholder follows the CustomerInfo flag.
                        spValues[15] = oConn.GetINParameter("@CDM_Customer_Entity_Id", CustManager.CDM_Customer_Entity_Id.ToString(), DbType.String);
                        if (CustomerInfo.CDM_External_Id_1)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_1");
                        }
                        // Slots 16 to 20 carry External_Id_1 to External_Id_5. Each is bound even
                        // when its flag leaves the placeholder out of the SQL.
                        spValues[16] = oConn.GetINParameter("@CDM_External_Id_1", CustManager.External_Id_1, DbType.String);
                        if (CustomerInfo.CDM_External_Id_2)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_2");
                        }
                        spValues[17] = oConn.GetINParameter("@CDM_External_Id_2", CustManager.External_Id_2, DbType.String);
                        if (CustomerInfo.CDM_External_Id_3)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_3");
                        }
                        spValues[18] = oConn.GetINParameter("@CDM_External_Id_3", CustManager.External_Id_3, DbType.String);
                        if (CustomerInfo.CDM_External_Id_4)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_4");
                        }
                        spValues[19] = oConn.GetINParameter("@CDM_External_Id_4", CustManager.External_Id_4, DbType.String);
                        if (CustomerInfo.CDM_External_Id_5)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_5");
                        }
                        spValues[20] = oConn.GetINParameter("@CDM_External_Id_5", CustManager.External_Id_5, DbType.String);
                        if (CustomerInfo.CDM_MiscDate1)
                        {
                            // A null date is written as a literal NULL and gets no parameter. The
                            // column position is still filled, so the column and value counts stay
                            // equal.
                            if (CustManager.CDM_MiscDate1 != null)
                            {

                                Query1.AppendLine(" ,@CDM_MiscDate1");
                                // Date 1 uses slot 22, and dates 3 to 5 use slots 23 to 25. Each
                                // value is converted with ToString and bound as a string.
                                spValues[22] = oConn.GetINParameter("@CDM_MiscDate1", CustManager.CDM_MiscDate1.ToString(), DbType.String);
                            }
                            else
                            {
                                Query1.AppendLine(" ,NULL");

                            }

                        }
                        // Same as above for this date. Its parameter slot is 78, outside the run
                        // used for the other dates.
                        if (CustomerInfo.CDM_MiscDate2)
                        {
                            if (CustManager.CDM_MiscDate2 != null)
                            {
                                Query1.AppendLine(" ,@CDM_MiscDate2");
                                spValues[78] = oConn.GetINParameter("@CDM_MiscDate2", CustManager.CDM_MiscDate2.ToString(), DbType.String);
                            }
                            else
                            {
                                Query1.AppendLine(" ,NULL");

                            }

                        }
                        if (CustomerInfo.CDM_MiscDate3)
                        {
                            if (CustManager.CDM_MiscDate3 != null)
                            {
                                Query1.AppendLine(" ,@CDM_MiscDate3");
                                spValues[23] = oConn.GetINParameter("@CDM_MiscDate3", CustManager.CDM_MiscDate3.ToString(), DbType.String);
                            }
                            else
                            {
                                Query1.AppendLine(" ,NULL");

                            }

                        }
                        if (CustomerInfo.CDM_MiscDate4)
                        {
                            if (CustManager.CDM_MiscDate4 != null)
                            {
                                Query1.AppendLine(" ,@CDM_MiscDate4");
                                spValues[24] = oConn.GetINParameter("@CDM_MiscDate4", CustManager.CDM_MiscDate4.ToString(), DbType.String);
                            }
                            else
                            {
                                Query1.AppendLine(" ,NULL");

                            }

                        }
                        if (CustomerInfo.CDM_MiscDate5)
                        {
                            if (CustManager.CDM_MiscDate5 != null)
                            {
                                Query1.AppendLine(" ,@CDM_MiscDate5");
                                spValues[25] = oConn.GetINParameter("@CDM_MiscDate5", CustManager.CDM_MiscDate5.ToString(), DbType.String);
                            }
                            else
                            {
                                Query1.AppendLine(" ,NULL");

                            }

                        }
                        // The placeholders come first and the ten short/long parameters are bound
                        // together below. Their positions in the VALUES list follow the column
                        // list, not the slot numbers.
                        if (CustomerInfo.CDM_MiscShort1)
                        {
                            Query1.AppendLine(" ,@CDM_MiscShort1");
                        }
                        if (CustomerInfo.CDM_MiscShort2)
                        {
                            Query1.AppendLine(" ,@CDM_MiscShort2");
                        }
                        if (CustomerInfo.CDM_MiscShort3)
                        {
                            Query1.AppendLine(" ,@CDM_MiscShort3");
                        }
                        if (CustomerInfo.CDM_MiscShort4)
                        {
                            Query1.AppendLine(" ,@CDM_MiscShort4");
                        }
                        if (CustomerInfo.CDM_MiscShort5)
                        {
                            Query1.AppendLine(" ,@CDM_MiscShort5");
                        }
                        if (CustomerInfo.CDM_MiscLong1)
                        {
                            Query1.AppendLine(" ,@CDM_MiscLong1");
                        }
                        if (CustomerInfo.CDM_MiscLong2)
                        {
                            Query1.AppendLine(" ,@CDM_MiscLong2");
                        }
                        if (CustomerInfo.CDM_MiscLong3)
                        {
                            Query1.AppendLine(" ,@CDM_MiscLong3");
                        }
                        if (CustomerInfo.CDM_MiscLong4)
                        {
                            Query1.AppendLine(" ,@CDM_MiscLong4");
                        }
                        if (CustomerInfo.CDM_MiscLong5)
                        {
                            Query1.AppendLine(" ,@CDM_MiscLong5");
                        }
                        // The ten short and long values take slots 26 to 35 in a fixed order,
                        // whichever of their placeholders were added above.
                        spValues[26] = oConn.GetINParameter("@CDM_MiscShort1", CustManager.CDM_MiscShort1, DbType.String);
                        spValues[27] = oConn.GetINParameter("@CDM_MiscShort2", CustManager.CDM_MiscShort2, DbType.String);
                        spValues[28] = oConn.GetINParameter("@CDM_MiscShort3", CustManager.CDM_MiscShort3, DbType.String);
                        spValues[29] = oConn.GetINParameter("@CDM_MiscShort4", CustManager.CDM_MiscShort4, DbType.String);
                        spValues[30] = oConn.GetINParameter("@CDM_MiscShort5", CustManager.CDM_MiscShort5, DbType.String);
                        spValues[31] = oConn.GetINParameter("@CDM_MiscLong1", CustManager.CDM_MiscLong1, DbType.String);
                        spValues[32] = oConn.GetINParameter("@CDM_MiscLong2", CustManager.CDM_MiscLong2, DbType.String);
                        spValues[33] = oConn.GetINParameter("@CDM_MiscLong3", CustManager.CDM_MiscLong3, DbType.String);
                        spValues[34] = oConn.GetINParameter("@CDM_MiscLong4", CustManager.CDM_MiscLong4, DbType.String);
                        spValues[35] = oConn.GetINParameter("@CDM_MiscLong5", CustManager.CDM_MiscLong5, DbType.String);
                        // The nine extra-field values are appended as one block under the same
                        // setting as the nine columns, so both lists stay the same length.
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            // The nine extra-field placeholders and their slots 36 to 44 are
                            // filled only together, under the setting test that added the nine
                            // columns.
                            Query1.AppendLine(",@Doc_Issue_Country,@Affiliate_code,@Loan_grade,@Borrower_grade,@Connected_lending_party_indicator,@credit_ac_no,@EL_Per,@PD,@Asset_Class_Code");
                            spValues[36] = oConn.GetINParameter("@Doc_Issue_Country", CustManager.Doc_Issue_Country, DbType.String);
                            spValues[37] = oConn.GetINParameter("@Affiliate_code", CustManager.Affiliate_code, DbType.String);
                            spValues[38] = oConn.GetINParameter("@Loan_grade", CustManager.Loan_grade, DbType.String);
                            spValues[39] = oConn.GetINParameter("@Borrower_grade", CustManager.Borrower_grade, DbType.String);
                            spValues[40] = oConn.GetINParameter("@Connected_lending_party_indicator", CustManager.Connected_lending_party_indicator, DbType.String);
                            spValues[41] = oConn.GetINParameter("@credit_ac_no", CustManager.credit_ac_no, DbType.String);
                            spValues[42] = oConn.GetINParameter("@EL_Per", CustManager.EL_Per, DbType.String);
                            spValues[43] = oConn.GetINParameter("@PD", CustManager.PD, DbType.String);
                            spValues[44] = oConn.GetINParameter("@Asset_Class_Code", CustManager.Asset_Class_Code, DbType.String);
                        }
                        // The placeholder needs the setting and the flag, as on the column side.
                        // The parameter at slot 45 is created either way.
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Internal_External_Type)
                        {
                            Query1.AppendLine(",@CDM_Internal_External_Type");
                            
                        }
                        spValues[45] = oConn.GetINParameter("@CDM_Internal_External_Type", CustManager.CDM_Internal_External_Type, DbType.String);
                        if (CustomerInfo.CDM_Input_Source)
                        {
                            Query1.AppendLine(",@CDM_Input_Source");
                        }
                        spValues[46] = oConn.GetINParameter("@CDM_Input_Source", CustManager.CDM_Input_Source, DbType.String);
                        if (CustomerInfo.CDM_Update_Source)
                        {
                            Query1.AppendLine(",@CDM_Update_Source");
                        }
                        // In this branch the update source goes to slot 76 and date 2 to slot 78.
                        // The update branch further down uses different slots for both.
                        spValues[76] = oConn.GetINParameter("@CDM_Update_Source", CustManager.CDM_Update_Source, DbType.String);
                        if (CustomerInfo.CDM_Parent_Bank_AC)
                        {
                            Query1.AppendLine(" ,@CDM_Parent_Bank_AC");
                        }
                        // Slots 47 to 53 hold the bank account, counterparty, bank name and bank
                        // id values, in placeholder order. The two ids are converted with
                        // ToString.
                        spValues[47] = oConn.GetINParameter("@CDM_Parent_Bank_AC", CustManager.CDM_Parent_Bank_AC, DbType.String);
                        if (CustomerInfo.CDM_Bank_Group_AC)
                        {
                            Query1.AppendLine(" ,@CDM_Bank_Group_AC");
                        }
                        spValues[48] = oConn.GetINParameter("@CDM_Bank_Group_AC", CustManager.CDM_Bank_Group_AC, DbType.String);
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Counterparty_Code)
                        {
                            Query1.AppendLine(" ,@CDM_Counterparty_Code ");
                        }
                        spValues[49] = oConn.GetINParameter("@CDM_Counterparty_Code", CustManager.CDM_Counterparty_Code, DbType.String);
                        if (CustomerInfo.CDM_Parent_Bank_Name)
                        {
                            Query1.AppendLine(" ,@CDM_Parent_Bank_Name");
                        }
                        spValues[50] = oConn.GetINParameter("@CDM_Parent_Bank_Name", CustManager.CDM_Parent_Bank_Name, DbType.String);
                        if (CustomerInfo.CDM_Bank_Group_Name)
                        {
                            Query1.AppendLine(" ,@CDM_Bank_Group_Name");
                        }
                        spValues[51] = oConn.GetINParameter("@CDM_Bank_Group_Name", CustManager.CDM_Bank_Group_Name, DbType.String);
                        if (CustomerInfo.CDM_Parent_Bank_Id)
                        {
                            Query1.AppendLine(" ,@CDM_Parent_Bank_Id");
                        }
                        spValues[52] = oConn.GetINParameter("@CDM_Parent_Bank_Id", CustManager.CDM_Parent_Bank_Id.ToString(), DbType.String);
                        if (CustomerInfo.CDM_Bank_Group_Id)
                        {
                            Query1.AppendLine(",@CDM_Bank_Group_Id");
                        }
                        spValues[53] = oConn.GetINParameter("@CDM_Bank_Group_Id", CustManager.CDM_Bank_Group_Id.ToString(), DbType.String);
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_AIO_Account_No)
                        {
                            Query1.AppendLine(",@CDM_AIO_Account_No");
                        }
                        // Slots 54 to 57 hold the AIO account, Swift flag, type code and GL code.
                        // Each is bound even when its column is left out.
                        spValues[54] = oConn.GetINParameter("@CDM_AIO_Account_No", CustManager.CDM_AIO_Account_No, DbType.String);
                        if (CustomerInfo.CDM_Swift_Msg_YN)
                        {
                            Query1.AppendLine(",@CDM_Swift_Msg_YN");
                        }
                        spValues[55] = oConn.GetINParameter("@CDM_Swift_Msg_YN", CustManager.CDM_Swift_Msg_YN, DbType.String);
                        if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                        {
                            Query1.AppendLine(",@CDM_HKMA_Cust_Type_Code");
                        }
                        spValues[56] = oConn.GetINParameter("@CDM_HKMA_Cust_Type_Code", CustManager.CDM_HKMA_Cust_Type_Code, DbType.String);
                        if (CustomerInfo.Customer_Party_GL_Code)
                        {
                            Query1.AppendLine(",@Customer_Party_GL_Code");
                        }
                        spValues[57] = oConn.GetINParameter("@Customer_Party_GL_Code", CustManager.Customer_Party_GL_Code, DbType.String);
                        // The parameter is created only when its placeholder is added.
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.Limit_Status_Indicator)
                        {
                            Query1.AppendLine(",@Limit_Status_Indicator ");
                            spValues[58] = oConn.GetINParameter("@Limit_Status_Indicator", CustManager.Limit_Status_Indicator, DbType.String);
                        }
                        // All six collateral placeholders are added together, matching the six
                        // columns appended under the same setting.
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(" ,@CDM_Professional_Investor_YN  ");
                            // Each collateral placeholder is added together with its parameter, so
                            // slots 59 to 64 are filled only when this setting is on.
                            spValues[59] = oConn.GetINParameter("@CDM_Professional_Investor_YN", CustManager.CDM_Professional_Investor_YN, DbType.String);
                            Query1.AppendLine(" ,@CDM_Without_Personal_Guarantor_YN");
                            spValues[60] = oConn.GetINParameter("@CDM_Without_Personal_Guarantor_YN", CustManager.CDM_Without_Personal_Guarantor_YN, DbType.String);
                            Query1.AppendLine(" ,@CDM_Loan_Purpose");
                            spValues[61] = oConn.GetINParameter("@CDM_Loan_Purpose", CustManager.CDM_Loan_Purpose, DbType.String);
                            Query1.AppendLine(" ,@CDM_Base_Rate_Interest_Spread");
                            spValues[62] = oConn.GetINParameter("@CDM_Base_Rate_Interest_Spread", CustManager.CDM_Base_Rate_Interest_Spread, DbType.String);
                            Query1.AppendLine(" ,@CDM_Loan_scheme");
                            spValues[63] = oConn.GetINParameter("@CDM_Loan_scheme", CustManager.CDM_Loan_scheme, DbType.String);
                            Query1.AppendLine(" ,@CDM_New_Loan_drawdown_Remark");
                            spValues[64] = oConn.GetINParameter("@CDM_New_Loan_drawdown_Remark", CustManager.CDM_New_Loan_drawdown_Remark, DbType.String);
                        }
                        if (CustomerInfo.CDM_Account_Approver)
                        {
                            Query1.AppendLine(" ,@CDM_Account_Approver");
                            // Slot 65 is filled only when the approver placeholder is present.
                            spValues[65] = oConn.GetINParameter("@CDM_Account_Approver", CustManager.CDM_Account_Approver, DbType.String);
                        }
                        // A null value is bound as an empty string rather than omitted, so the
                        // placeholder always has a value.
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && CustomerInfo.CDM_Verified_For_FirstTime && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(",@CDM_Verified_For_FirstTime ");
                            if (CustManager.CDM_Verified_For_FirstTime == null)
                            {
                                // Slot 71 is used in both branches for this value. An empty string
                                // is bound when the property is null.
                                spValues[71] = oConn.GetINParameter("@CDM_Verified_For_FirstTime", "", DbType.String);
                            }
                            else
                            {
                                spValues[71] = oConn.GetINParameter("@CDM_Verified_For_FirstTime", CustManager.CDM_Verified_For_FirstTime, DbType.String);
                            }
                        }
                        // The relationship-number placeholders are gated the same way as their
                        // columns. This branch binds no parameters for them.
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            if (CustomerInfo.CDM_Relationship_No_1)
                            {
                                Query1.AppendLine(" ,@CDM_Relationship_No_1");
                            }
                            if (CustomerInfo.CDM_Relationship_No_2)
                            {
                                Query1.AppendLine(" ,@CDM_Relationship_No_2");
                            }
                            if (CustomerInfo.CDM_Relationship_No_3)
                            {
                                Query1.AppendLine(" ,@CDM_Relationship_No_3");
                            }
                            if (CustomerInfo.CDM_Relationship_No_4)
                            {
                                Query1.AppendLine(" ,@CDM_Relationship_No_4");
                            }
                            if (CustomerInfo.CDM_Relationship_No_5)
                            {
                                Query1.AppendLine(" ,@CDM_Relationship_No_5");
                            }
                        }
                       if (CustomerInfo.CDM_Salutation)
                        {
                            Query1.AppendLine(" ,@CDM_Salutation");
                        }
                        // Slots 66 to 70 carry the two salutations and External_Id_6 to 8. Each is
                        // bound even when its placeholder is left out.
                        spValues[66] = oConn.GetINParameter("@CDM_Salutation", CustManager.CDM_Salutation, DbType.String);
                        if (CustomerInfo.CDM_NameThai_Salutation)
                        {
                            Query1.AppendLine(" ,@CDM_NameThai_Salutation");
                        }
                        spValues[67] = oConn.GetINParameter("@CDM_NameThai_Salutation", CustManager.CDM_NameThai_Salutation, DbType.String);
                        if (CustomerInfo.CDM_External_Id_6)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_6");
                        }
                        spValues[68] = oConn.GetINParameter("@CDM_External_Id_6", CustManager.External_Id_6, DbType.String);
                        if (CustomerInfo.CDM_External_Id_7)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_7 ");
                        }
                        spValues[69] = oConn.GetINParameter("@CDM_External_Id_7", CustManager.External_Id_7, DbType.String);
                        if (CustomerInfo.CDM_External_Id_8)
                        {
                            Query1.AppendLine(" ,@CDM_External_Id_8");
                        }
                        spValues[70] = oConn.GetINParameter("@CDM_External_Id_8", CustManager.External_Id_8, DbType.String);    
                        // This and the following optional fields bind a parameter only when their
                        // placeholder is appended.
                        if (CustomerInfo.CDM_CDS_Account_No)
                        {
                            Query1.AppendLine(",@CDM_CDS_Account_No ");
                            // Slots 79 to 84 are filled only alongside their placeholders in this
                            // branch. The update branch binds 79 to 83 whether or not the
                            // placeholder is there.
                            spValues[79] = oConn.GetINParameter("@CDM_CDS_Account_No", CustManager.CDM_CDS_Account_No, DbType.String);
                        }
                        if (CustomerInfo.CDM_GIA_Account_No)
                        {
                            Query1.AppendLine(",@CDM_GIA_Account_No ");
                            spValues[80] = oConn.GetINParameter("@CDM_GIA_Account_No", CustManager.CDM_GIA_Account_No, DbType.String);
                        }
                        if (CustomerInfo.CDM_Client_Code)
                        {
                            Query1.AppendLine(",@CDM_Client_Code ");
                            spValues[81] = oConn.GetINParameter("@CDM_Client_Code", CustManager.CDM_Client_Code, DbType.String);
                        }
                        if (CustomerInfo.CDM_SG_Code)
                        {
                            Query1.AppendLine(",@CDM_SG_Code ");
                            spValues[82] = oConn.GetINParameter("@CDM_SG_Code", CustManager.CDM_SG_Code, DbType.String);
                        }
                        if (CustomerInfo.CDM_Suspension_Remark)
                        {
                            Query1.AppendLine(",@CDM_Suspension_Remark ");
                            spValues[83] = oConn.GetINParameter("@CDM_Suspension_Remark", CustManager.CDM_Suspension_Remark, DbType.String);
                        }
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag", Convert.ToInt32(CustManager.Customer_Entity_Id), "") == true && CustomerInfo.CDM_CDT_YN)
                        {
                            Query1.AppendLine(",@CDM_CDT_YN ");
                            spValues[84] = oConn.GetINParameter("@CDM_CDT_YN", CustManager.CDM_CDT_YN, DbType.String);
                        }
                        // Query1 now holds the whole "I" statement. It runs once, at the final
                        // ExecuteSQL, with the 85-slot spValues array.
                        Query1.AppendLine(" )");
                    }
                    else if (((IUDAction.Trim().ToUpper()) == "U") || ((IUDAction.Trim().ToUpper()) == "D"))
                    {
                        // An update or delete first builds an INSERT ... SELECT. It copies the row
                        // currently stored in CustomerDetails_Misc into the log before the new
                        // values are logged.
                        Query1.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc_Log ( ");
                        // Query is not reused for the snapshot statement. This list leaves out the
                        // entity id and External_Id_6 to 8, which Query includes, so it is built
                        // as a separate copy of the column list.
                        Query1.AppendLine("AuditID ,CDM_Customer_ID,CDM_CustomerName,Signatory_Relationship1,");
                        Query1.AppendLine("Signatory_Relationship2,Signatory_Relationship3,Signatory_Relationship4,");
                        Query1.AppendLine("Signatory_Relationship5,Active_YN,Verified_YN,");
                        Query1.AppendLine("CDM_Misc1,CDM_Misc2,CDM_Misc3,CDM_Misc4,CDM_Misc5");
                        Query1.AppendLine(",iudtype,auditactionby,auditactionat,auditmisc1,auditmisc2,auditmisc3,auditmisc4,auditmisc5,auditIp,old_new_flag,SequenceId");
                        // This is called again so the SELECT-based insert uses the same flags as
                        // the column list built in Query.
                        GetColumns();
                        if (CustomerInfo.ReturnedMail_YN)
                        {
                            Query1.AppendLine(",ReturnedMail_YN");
                        }
                        if (CustomerInfo.CDM_Customer_Entity_Id)
                        {
                            // This appends to selectQuery, not Query1. The stored entity id is
                            // therefore not part of this column list, and the SELECT below leaves
                            // it out in the same way.
                            selectQuery.AppendLine(",CDM_Customer_Entity_Id");
                        }
                        // From here the optional columns follow the same tests and order as in
                        // Query. The only differences are the two places named in this branch's
                        // comments.
                        if (CustomerInfo.CDM_External_Id_1)
                        {
                            Query1.AppendLine(",CDM_External_Id_1");
                        }
                        if (CustomerInfo.CDM_External_Id_2)
                        {
                            Query1.AppendLine(",CDM_External_Id_2");
                        }
                        if (CustomerInfo.CDM_External_Id_3)
                        {
                            Query1.AppendLine(",CDM_External_Id_3");
                        }
                        if (CustomerInfo.CDM_External_Id_4)
                        {
                            Query1.AppendLine(",CDM_External_Id_4");
                        }
                        if (CustomerInfo.CDM_External_Id_5)
                        {
                            Query1.AppendLine(",CDM_External_Id_5");
                        }
                        if (CustomerInfo.CDM_MiscDate1)
                        {
                            Query1.AppendLine(",CDM_MiscDate1");
                        }
                        if (CustomerInfo.CDM_MiscDate2)
                        {
                            Query1.AppendLine(",CDM_MiscDate2");
                        }
                        if (CustomerInfo.CDM_MiscDate3)
                        {
                            Query1.AppendLine(",CDM_MiscDate3");
                        }
                        if (CustomerInfo.CDM_MiscDate4)
                        {
                            Query1.AppendLine(",CDM_MiscDate4");
                        }
                        if (CustomerInfo.CDM_MiscDate5)
                        {
                            Query1.AppendLine(",CDM_MiscDate5");
                        }
                        if (CustomerInfo.CDM_MiscShort1)
                        {
                            Query1.AppendLine(",CDM_MiscShort1");
                        }
                        if (CustomerInfo.CDM_MiscShort2)
                        {
                            Query1.AppendLine(",CDM_MiscShort2");
                        }
                        if (CustomerInfo.CDM_MiscShort3)
                        {
                            Query1.AppendLine(",CDM_MiscShort3");
                        }
                        if (CustomerInfo.CDM_MiscShort4)
                        {
                            Query1.AppendLine(",CDM_MiscShort4");
                        }
                        if (CustomerInfo.CDM_MiscShort5)
                        {
                            Query1.AppendLine(",CDM_MiscShort5");
                        }
                        if (CustomerInfo.CDM_MiscLong1)
                        {
                            Query1.AppendLine(",CDM_MiscLong1");
                        }
                        if (CustomerInfo.CDM_MiscLong2)
                        {
                            Query1.AppendLine(",CDM_MiscLong2");
                        }
                        if (CustomerInfo.CDM_MiscLong3)
                        {
                            Query1.AppendLine(",CDM_MiscLong3");
                        }
                        if (CustomerInfo.CDM_MiscLong4)
                        {
                            Query1.AppendLine(",CDM_MiscLong4");
                        }
                        if (CustomerInfo.CDM_MiscLong5)
                        {
                            Query1.AppendLine(",CDM_MiscLong5");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(",Doc_Issue_Country,Affiliate_code,Loan_grade,Borrower_grade,Connected_lending_party_indicator,credit_ac_no,EL_Per,PD,Asset_Class_Code");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && (CustomerInfo.CDM_Internal_External_Type))
                        {
                            Query1.AppendLine(",CDM_Internal_External_Type");
                        }
                        if (CustomerInfo.CDM_Input_Source)
                        {
                            Query1.AppendLine(",CDM_Input_Source");
                        }
                        if (CustomerInfo.CDM_Update_Source)
                        {
                            Query1.AppendLine(",CDM_Update_Source");
                        }
                        if (CustomerInfo.CDM_Parent_Bank_AC)
                        {
                            Query1.AppendLine(",CDM_Parent_Bank_AC");
                        }
                        if (CustomerInfo.CDM_Bank_Group_AC)
                        {
                            Query1.AppendLine(",CDM_Bank_Group_AC");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && (CustomerInfo.CDM_Counterparty_Code))
                        {
                            Query1.AppendLine(" ,CDM_Counterparty_Code ");
                        }
                        if (CustomerInfo.CDM_Parent_Bank_Name)
                        {
                            Query1.AppendLine(",CDM_Parent_Bank_Name");
                        }
                        if (CustomerInfo.CDM_Bank_Group_Name)
                        {
                            Query1.AppendLine(",CDM_Bank_Group_Name");
                        }
                        if (CustomerInfo.CDM_Parent_Bank_Id)
                        {
                            Query1.AppendLine(" ,CDM_Parent_Bank_Id");
                        }
                        if (CustomerInfo.CDM_Bank_Group_Id)
                        {
                            Query1.AppendLine(",CDM_Bank_Group_Id");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && (CustomerInfo.CDM_AIO_Account_No))
                        {
                            Query1.AppendLine(",CDM_AIO_Account_No");
                        }
                        if (CustomerInfo.CDM_Swift_Msg_YN)
                        {
                            Query1.AppendLine(",CDM_Swift_Msg_YN");
                        }
                        if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                        {
                            Query1.AppendLine(",CDM_HKMA_Cust_Type_Code");
                        }
                        if (CustomerInfo.Customer_Party_GL_Code)
                        {
                            Query1.AppendLine(",Customer_Party_GL_Code");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && (CustomerInfo.Limit_Status_Indicator))
                        {
                            Query1.AppendLine(",Limit_Status_Indicator ");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(" ,CDM_Professional_Investor_YN  ");
                            Query1.AppendLine(" ,CDM_Without_Personal_Guarantor_YN");
                            Query1.AppendLine(" ,CDM_Loan_Purpose");
                            Query1.AppendLine(" ,CDM_Base_Rate_Interest_Spread");
                            Query1.AppendLine(" ,CDM_Loan_scheme");
                            Query1.AppendLine(" ,CDM_New_Loan_drawdown_Remark");
                        }
                        if (CustomerInfo.CDM_Account_Approver)
                        {
                            Query1.AppendLine(" ,CDM_Account_Approver");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && (CustomerInfo.CDM_Verified_For_FirstTime) && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(",CDM_Verified_For_FirstTime ");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            if (CustomerInfo.CDM_Relationship_No_1)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_1");
                            }
                            if (CustomerInfo.CDM_Relationship_No_2)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_2");
                            }
                            if (CustomerInfo.CDM_Relationship_No_3)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_3");
                            }
                            if (CustomerInfo.CDM_Relationship_No_4)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_4");
                            }
                            if (CustomerInfo.CDM_Relationship_No_5)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_5");
                            }
                        }
                        if (CustomerInfo.CDM_Salutation)
                        {
                            Query1.AppendLine(",CDM_Salutation");
                        }
                        if (CustomerInfo.CDM_NameThai_Salutation)
                        {
                            Query1.AppendLine(",CDM_NameThai_Salutation");
                        }
                        // The list goes straight from the salutations to the CDS account number.
                        // External_Id_6 to 8 are not copied from the stored row, and the SELECT
                        // list below leaves them out in the same place.
                        if (CustomerInfo.CDM_CDS_Account_No)
                        {
                            Query1.AppendLine(",CDM_CDS_Account_No ");
                        }
                        if (CustomerInfo.CDM_GIA_Account_No)
                        {
                            Query1.AppendLine(",CDM_GIA_Account_No ");
                        }
                        if (CustomerInfo.CDM_Client_Code)
                        {
                            Query1.AppendLine(",CDM_Client_Code ");
                        }
                        if (CustomerInfo.CDM_SG_Code)
                        {
                            Query1.AppendLine(",CDM_SG_Code ");
                        }
                        if (CustomerInfo.CDM_Suspension_Remark)
                        {
                            Query1.AppendLine(",CDM_Suspension_Remark ");
                        }
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag", Convert.ToInt32(CustManager.Customer_Entity_Id), "") == true && CustomerInfo.CDM_CDT_YN)
                        {
                            Query1.AppendLine(",CDM_CDT_YN ");
                        }
                        // This closes the column list. The rows are then supplied by a SELECT
                        // instead of a VALUES list.
                        Query1.AppendLine(" )");
                        // The SELECT supplies the audit columns itself: a new AuditID, iudtype
                        // 'U', old_new_flag 'O', and the same SequenceId as the 'N' row written
                        // afterwards. The remaining values are read from the stored row.
                        Query1.AppendLine(" SELECT " + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc_Log", "AuditID").ToString() + "As AuditID");
                        // INSERT ... SELECT pairs values with columns by position, not by name or
                        // alias. The aliases in this SELECT are only labels, and what matters is
                        // that each item lines up with its column.
                        Query1.AppendLine(",CDM_Customer_Id,CDM_CustomerName,Signatory_Relationship1,Signatory_Relationship2,Signatory_Relationship3");
                        Query1.AppendLine(",Signatory_Relationship4,Signatory_Relationship5");
                        Query1.AppendLine(",Active_YN,Verified_YN,CDM_Misc1,CDM_Misc2,CDM_Misc3,CDM_Misc4,CDM_Misc5");
                        // @LoginID, @Date and @IPAddress are bound from spValues1, not from
                        // spValues. The 'U' and 'O' values are literals.
                        Query1.AppendLine(",'U' as IUDType,@LoginID As AuditActionBy,@Date as AuditActionAt");
                        Query1.AppendLine(",'' as AuditMisc1,'' as AuditMisc2,'' as AuditMisc3,'' as AuditMisc4,'' as AuditMisc5");
                        // The 26 fixed items are the AuditID literal (1), the id and name (3),
                        // five signatories (8), two flags and five misc values (15), 'U' with the
                        // login and date (18), five blanks (23), then the IP, 'O' and the sequence
                        // (26).
                        Query1.AppendLine(",@IPAddress As AuditIp,'O' as Old_New_Flag,@SequenceId  As SequenceId");
                        // The SELECT list must name the same optional columns in the same order as
                        // the column list above. These blocks mirror that list one for one.
                        GetColumns();
                        if (CustomerInfo.ReturnedMail_YN)
                        {
                            Query1.AppendLine(",ReturnedMail_YN");
                        }
                        if (CustomerInfo.CDM_Customer_Entity_Id)
                        {
                            // This mirrors the column list above. The entity id goes to
                            // selectQuery, so it appears in neither list of this statement.
                            selectQuery.AppendLine(",CDM_Customer_Entity_Id");
                        }
                        // From here the SELECT reads the stored optional columns under the same
                        // tests and in the same order as the column list it mirrors.
                        if (CustomerInfo.CDM_External_Id_1)
                        {
                            Query1.AppendLine(",CDM_External_Id_1");
                        }
                        if (CustomerInfo.CDM_External_Id_2)
                        {
                            Query1.AppendLine(",CDM_External_Id_2");
                        }
                        if (CustomerInfo.CDM_External_Id_3)
                        {
                            Query1.AppendLine(",CDM_External_Id_3");
                        }
                        if (CustomerInfo.CDM_External_Id_4)
                        {
                            Query1.AppendLine(",CDM_External_Id_4");
                        }
                        if (CustomerInfo.CDM_External_Id_5)
                        {
                            Query1.AppendLine(",CDM_External_Id_5");
                        }
                        if (CustomerInfo.CDM_MiscDate1)
                        {
                            Query1.AppendLine(",CDM_MiscDate1");
                        }
                        if (CustomerInfo.CDM_MiscDate2)
                        {
                            Query1.AppendLine(",CDM_MiscDate2");
                        }
                        if (CustomerInfo.CDM_MiscDate3)
                        {
                            Query1.AppendLine(",CDM_MiscDate3");
                        }
                        if (CustomerInfo.CDM_MiscDate4)
                        {
                            Query1.AppendLine(",CDM_MiscDate4");
                        }
                        if (CustomerInfo.CDM_MiscDate5)
                        {
                            Query1.AppendLine(",CDM_MiscDate5");
                        }
                        if (CustomerInfo.CDM_MiscShort1)
                        {
                            Query1.AppendLine(",CDM_MiscShort1");
                        }
                        if (CustomerInfo.CDM_MiscShort2)
                        {
                            Query1.AppendLine(",CDM_MiscShort2");
                        }
                        if (CustomerInfo.CDM_MiscShort3)
                        {
                            Query1.AppendLine(",CDM_MiscShort3");
                        }
                        if (CustomerInfo.CDM_MiscShort4)
                        {
                            Query1.AppendLine(",CDM_MiscShort4");
                        }
                        if (CustomerInfo.CDM_MiscShort5)
                        {
                            Query1.AppendLine(",CDM_MiscShort5");
                        }
                        if (CustomerInfo.CDM_MiscLong1)
                        {
                            Query1.AppendLine(",CDM_MiscLong1");
                        }
                        if (CustomerInfo.CDM_MiscLong2)
                        {
                            Query1.AppendLine(",CDM_MiscLong2");
                        }
                        if (CustomerInfo.CDM_MiscLong3)
                        {
                            Query1.AppendLine(",CDM_MiscLong3");
                        }
                        if (CustomerInfo.CDM_MiscLong4)
                        {
                            Query1.AppendLine(",CDM_MiscLong4");
                        }
                        if (CustomerInfo.CDM_MiscLong5)
                        {
                            Query1.AppendLine(",CDM_MiscLong5");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(",Doc_Issue_Country,Affiliate_code,Loan_grade,Borrower_grade,Connected_lending_party_indicator,credit_ac_no,EL_Per,PD,Asset_Class_Code");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Internal_External_Type)
                        {
                            Query1.AppendLine(",CDM_Internal_External_Type");
                        }
                        if (CustomerInfo.CDM_Input_Source)
                        {
                            Query1.AppendLine(",CDM_Input_Source");
                        }
                        if (CustomerInfo.CDM_Update_Source)
                        {
                            Query1.AppendLine(",CDM_Update_Source");
                        }
                        if (CustomerInfo.CDM_Parent_Bank_AC)
                        {
                            Query1.AppendLine(",CDM_Parent_Bank_AC");
                        }
                        if (CustomerInfo.CDM_Bank_Group_AC)
                        {
                            Query1.AppendLine(",CDM_Bank_Group_AC");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Counterparty_Code)
                        {
                            Query1.AppendLine(" ,CDM_Counterparty_Code ");
                        }
                       if (CustomerInfo.CDM_Parent_Bank_Name)
                        {
                            Query1.AppendLine(",CDM_Parent_Bank_Name");
                        }
                        if (CustomerInfo.CDM_Bank_Group_Name)
                        {
                            Query1.AppendLine(",CDM_Bank_Group_Name");
                        }
                        if (CustomerInfo.CDM_Parent_Bank_Id)
                        {
                            Query1.AppendLine(" ,CDM_Parent_Bank_Id");
                        }
                        if (CustomerInfo.CDM_Bank_Group_Id)
                        {
                            Query1.AppendLine(",CDM_Bank_Group_Id");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_AIO_Account_No)
                        {
                            Query1.AppendLine(",CDM_AIO_Account_No");
                        }
                        if (CustomerInfo.CDM_Swift_Msg_YN)
                        {
                            Query1.AppendLine(",CDM_Swift_Msg_YN");
                        }
                        if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                        {
                            Query1.AppendLine(",CDM_HKMA_Cust_Type_Code");
                        }
                        if (CustomerInfo.Customer_Party_GL_Code)
                        {
                            Query1.AppendLine(",Customer_Party_GL_Code");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.Limit_Status_Indicator)
                        {
                            Query1.AppendLine(",Limit_Status_Indicator ");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(" ,CDM_Professional_Investor_YN  ");
                            Query1.AppendLine(" ,CDM_Without_Personal_Guarantor_YN");
                            Query1.AppendLine(" ,CDM_Loan_Purpose");
                            Query1.AppendLine(" ,CDM_Base_Rate_Interest_Spread");
                            Query1.AppendLine(" ,CDM_Loan_scheme");
                            Query1.AppendLine(" ,CDM_New_Loan_drawdown_Remark");
                        }
                        if (CustomerInfo.CDM_Account_Approver)
                        {
                            Query1.AppendLine(" ,CDM_Account_Approver");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && CustomerInfo.CDM_Verified_For_FirstTime && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            Query1.AppendLine(",CDM_Verified_For_FirstTime ");
                        }
                        if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        {
                            if (CustomerInfo.CDM_Relationship_No_1)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_1");
                            }
                            if (CustomerInfo.CDM_Relationship_No_2)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_2");
                            }
                            if (CustomerInfo.CDM_Relationship_No_3)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_3");
                            }
                            if (CustomerInfo.CDM_Relationship_No_4)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_4");
                            }
                            if (CustomerInfo.CDM_Relationship_No_5)
                            {
                                Query1.AppendLine(",CDM_Relationship_No_5");
                            }
                        }
                        if (CustomerInfo.CDM_Salutation)
                        {
                            Query1.AppendLine(",CDM_Salutation");
                        }
                        if (CustomerInfo.CDM_NameThai_Salutation)
                        {
                            Query1.AppendLine(",CDM_NameThai_Salutation");
                        }
                        if (CustomerInfo.CDM_CDS_Account_No)
                        {
                            Query1.AppendLine(",CDM_CDS_Account_No ");
                        }
                        if (CustomerInfo.CDM_GIA_Account_No)
                        {
                            Query1.AppendLine(",CDM_GIA_Account_No ");
                        }
                        if (CustomerInfo.CDM_Client_Code)
                        {
                            Query1.AppendLine(",CDM_Client_Code ");
                        }
                        if (CustomerInfo.CDM_SG_Code)
                        {
                            Query1.AppendLine(",CDM_SG_Code ");
                        }
                        if (CustomerInfo.CDM_Suspension_Remark)
                        {
                            Query1.AppendLine(",CDM_Suspension_Remark ");
                        }
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag", Convert.ToInt32(CustManager.Customer_Entity_Id), "") == true && CustomerInfo.CDM_CDT_YN)
                        {
                            Query1.AppendLine(",CDM_CDT_YN ");
                        }
                        // The snapshot comes only from this customer's stored row. If no row is
                        // stored, the insert copies nothing.
                        Query1.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc");
                        // The snapshot is restricted to this customer through the @CustomerID
                        // parameter, which is bound in slot 4 of spValues1.
                        Query1.AppendLine(" WHERE CDM_Customer_Id=@CustomerID");

                        // The 'O' statement uses only these five parameters, since every other
                        // value comes from the stored row.
                        IDbDataParameter[] spValues1 = new IDbDataParameter[5];
                        // spValues1 has exactly the five values the SELECT needs. It is separate
                        // from spValues, which keeps its two-slot lookup array until the
                        // new-values row resizes it.
                        spValues1[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                        spValues1[1] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                        spValues1[2] = oConn.GetINParameter("@IPAddress", IPAddress, DbType.String);

                        // This uses the same selCnt as the new-values row. Example: a stored
                        // maximum of 4 gives both rows SequenceId "5".
                        spValues1[3] = oConn.GetINParameter("@SequenceId", selCnt.ToString(), DbType.String);
                        spValues1[4] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);
                        // For "D" no new-values row is built. Query1 still holds the snapshot
                        // statement, which runs at the final ExecuteSQL with spValues, so a delete
                        // logs only the pre-delete state.
                        if (!((IUDAction.Trim().ToUpper()) == "D"))
                        {
                            // The new-values row is built only after the stored row has been
                            // copied. If the copy fails, no 'N' row is written.
                            if (oConn.ExecuteSQL(Query1.ToString(), spValues1))
                            {
                                // Query1 is replaced by a fresh builder. This keeps the snapshot
                                // SQL out of the new-values statement.
                                Query1 = new StringBuilder();
                                // Query, built before the branch split, becomes the head of the
                                // new-values statement, so this row uses the same column list as
                                // an "I" row.
                                Query1.AppendLine(" ").Append(Query.ToString()).Append(" Values ( ");
                                // The next AuditId is fetched only after the snapshot insert has
                                // run on oConn, and it is kept as a string for binding.
                                auditId = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc_Log", "AuditId").ToString();
                                // The AuditId is bound as a parameter here, unlike the "I" branch
                                // where it is a literal.
                                Query1.AppendLine("@AuditId ,@CustomerID,@CustomerName");
                                // The placeholders follow the 26 fixed columns in order. Here the
                                // misc values are named @Misc1 to @Misc5, not the @CDM_Misc names
                                // used by the "I" statement.
                                Query1.AppendLine(" ,@Signatory_Relationship1 ,@Signatory_Relationship2 ,@Signatory_Relationship3 ");
                                Query1.AppendLine(" ,@Signatory_Relationship4");
                                Query1.AppendLine(" ,@Signatory_Relationship5 ");
                                Query1.AppendLine(" ,@Active_YN ");
                                Query1.AppendLine(" ,@Verified_YN  ");
                                Query1.AppendLine(" ,@Misc1 ");
                                Query1.AppendLine(" ,@Misc2 ");
                                Query1.AppendLine(" ,@Misc3 ");
                                Query1.AppendLine(" ,@Misc4 ");
                                Query1.AppendLine(" ,@Misc5 ");
                                // These are the fixed audit values for the new side of an update:
                                // iudtype 'U' and old_new_flag 'N'. @SequenceId matches the 'O'
                                // row so the pair can be read together.
                                Query1.AppendLine(" ,'U',@LoginID,@Date,'','','','','',@IPAddress,'N'");
                                Query1.AppendLine(" ,@SequenceId ");

                                // The array is resized to the fixed 85-slot layout. Slot numbers
                                // here differ from the "I" branch because @AuditId takes slot 0.
                                Array.Resize(ref spValues, 85);
                                // Slot 0 now holds @AuditId, which replaces the customer-id
                                // parameter written there by the SequenceId lookup.
                                spValues[0] = oConn.GetINParameter("@AuditId", auditId, DbType.String);
                                spValues[1] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);
                                // Here CustomerName has ToString called on it, unlike the "I"
                                // branch, which passes it directly. A null name throws at this
                                // point and reaches the catch block.
                                spValues[2] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName.ToString(), DbType.String);
                                spValues[3] = oConn.GetINParameter("@Signatory_Relationship1", CustManager.Signatory_Relationship1, DbType.String);
                                spValues[4] = oConn.GetINParameter("@Signatory_Relationship2", CustManager.Signatory_Relationship2, DbType.String);
                                spValues[5] = oConn.GetINParameter("@Signatory_Relationship3", CustManager.Signatory_Relationship3, DbType.String);
                                spValues[6] = oConn.GetINParameter("@Signatory_Relationship4", CustManager.Signatory_Relationship4, DbType.String);
                                spValues[7] = oConn.GetINParameter("@Signatory_Relationship5", CustManager.Signatory_Relationship5, DbType.String);
                                spValues[8] = oConn.GetINParameter("@Active_YN", CustManager.Active_YN, DbType.String);
                                // Several parameter names in this block end in a space, for
                                // example "@Verified_YN ". The placeholders in the SQL text have
                                // no trailing space.
                                spValues[9] = oConn.GetINParameter("@Verified_YN ", CustManager.Verified_YN, DbType.String);
                                spValues[10] = oConn.GetINParameter("@Misc1 ", CustManager.CDM_Misc1, DbType.String);
                                spValues[11] = oConn.GetINParameter("@Misc2 ", CustManager.CDM_Misc2, DbType.String);
                                spValues[12] = oConn.GetINParameter("@Misc3 ", CustManager.CDM_Misc3, DbType.String);
                                spValues[13] = oConn.GetINParameter("@Misc4 ", CustManager.CDM_Misc4, DbType.String);
                                spValues[14] = oConn.GetINParameter("@Misc5 ", CustManager.CDM_Misc5, DbType.String);
                                spValues[15] = oConn.GetINParameter("@LoginID ", LoginID, DbType.String);
                                spValues[16] = oConn.GetINParameter("@Date ", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                                spValues[17] = oConn.GetINParameter("@IPAddress ", IPAddress, DbType.String);
                                spValues[18] = oConn.GetINParameter("@SequenceId ", selCnt.ToString(), DbType.String);

                                if (CustomerInfo.ReturnedMail_YN)
                                {
                                    Query1.AppendLine(",@ReturnedMail_YN");
                                    // Slot 19 is filled only when the returned-mail column is
                                    // present.
                                    spValues[19] = oConn.GetINParameter("@ReturnedMail_YN", CustManager.ReturnedMail_YN, DbType.String);

                                }
                                if (CustomerInfo.CDM_Customer_Entity_Id)
                                {
                                    Query1.AppendLine(",@CDM_Customer_Entity_Id");
                                }
                                // The entity id and External_Id_1 to 5 take slots 20 to 25. They
                                // are bound whether or not their placeholders are present.
                                spValues[20] = oConn.GetINParameter("@CDM_Customer_Entity_Id", CustManager.CDM_Customer_Entity_Id.ToString(), DbType.String);
                                if (CustomerInfo.CDM_External_Id_1)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_1");
                                }
                                spValues[21] = oConn.GetINParameter("@CDM_External_Id_1", CustManager.External_Id_1, DbType.String);
                                if (CustomerInfo.CDM_External_Id_2)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_2");
                                }
                                spValues[22] = oConn.GetINParameter("@CDM_External_Id_2", CustManager.External_Id_2, DbType.String);
                                if (CustomerInfo.CDM_External_Id_3)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_3");
                                }
                                spValues[23] = oConn.GetINParameter("@CDM_External_Id_3", CustManager.External_Id_3, DbType.String);
                                if (CustomerInfo.CDM_External_Id_4)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_4");
                                }
                                spValues[24] = oConn.GetINParameter("@CDM_External_Id_4", CustManager.External_Id_4, DbType.String);
                                if (CustomerInfo.CDM_External_Id_5)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_5");
                                }
                                spValues[25] = oConn.GetINParameter("@CDM_External_Id_5", CustManager.External_Id_5, DbType.String);
                                // A null date is written as a literal NULL with no parameter,
                                // which keeps the value count equal to the column count.
                                if (CustomerInfo.CDM_MiscDate1)
                                {
                                    if (CustManager.CDM_MiscDate1 != null)
                                    {

                                        Query1.AppendLine(" ,@CDM_MiscDate1");
                                        // In this branch the five dates use slots 26 to 30 in
                                        // order. No date value gets a slot when it is null.
                                        spValues[26] = oConn.GetINParameter("@CDM_MiscDate1", CustManager.CDM_MiscDate1.ToString(), DbType.String);
                                    }
                                    else
                                    {
                                        Query1.AppendLine(" ,NULL");

                                    }

                                }
                                if (CustomerInfo.CDM_MiscDate2)
                                {
                                    if (CustManager.CDM_MiscDate2 != null)
                                    {
                                        Query1.AppendLine(" ,@CDM_MiscDate2");
                                        spValues[27] = oConn.GetINParameter("@CDM_MiscDate2", CustManager.CDM_MiscDate2.ToString(), DbType.String);
                                    }
                                    else
                                    {
                                        Query1.AppendLine(" ,NULL");

                                    }

                                }
                                if (CustomerInfo.CDM_MiscDate3)
                                {
                                    if (CustManager.CDM_MiscDate3 != null)
                                    {
                                        Query1.AppendLine(" ,@CDM_MiscDate3");
                                        spValues[28] = oConn.GetINParameter("@CDM_MiscDate3", CustManager.CDM_MiscDate3.ToString(), DbType.String);
                                    }
                                    else
                                    {
                                        Query1.AppendLine(" ,NULL");

                                    }

                                }
                                if (CustomerInfo.CDM_MiscDate4)
                                {
                                    if (CustManager.CDM_MiscDate4 != null)
                                    {
                                        Query1.AppendLine(" ,@CDM_MiscDate4");
                                        spValues[29] = oConn.GetINParameter("@CDM_MiscDate4", CustManager.CDM_MiscDate4.ToString(), DbType.String);
                                    }
                                    else
                                    {
                                        Query1.AppendLine(" ,NULL");

                                    }

                                }
                                if (CustomerInfo.CDM_MiscDate5)
                                {
                                    if (CustManager.CDM_MiscDate5 != null)
                                    {
                                        Query1.AppendLine(" ,@CDM_MiscDate5");
                                        spValues[30] = oConn.GetINParameter("@CDM_MiscDate5", CustManager.CDM_MiscDate5.ToString(), DbType.String);
                                    }
                                    else
                                    {
                                        Query1.AppendLine(" ,NULL");

                                    }

                                }
                                if (CustomerInfo.CDM_MiscShort1)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscShort1");
                                }
                                if (CustomerInfo.CDM_MiscShort2)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscShort2");
                                }
                                if (CustomerInfo.CDM_MiscShort3)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscShort3");
                                }
                                if (CustomerInfo.CDM_MiscShort4)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscShort4");
                                }
                                if (CustomerInfo.CDM_MiscShort5)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscShort5");
                                }
                                if (CustomerInfo.CDM_MiscLong1)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscLong1");
                                }
                                if (CustomerInfo.CDM_MiscLong2)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscLong2");
                                }
                                if (CustomerInfo.CDM_MiscLong3)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscLong3");
                                }
                                if (CustomerInfo.CDM_MiscLong4)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscLong4");
                                }
                                if (CustomerInfo.CDM_MiscLong5)
                                {
                                    Query1.AppendLine(" ,@CDM_MiscLong5");
                                }
                                // The ten short and long values take slots 31 to 40, regardless of
                                // which placeholders were added.
                                spValues[31] = oConn.GetINParameter("@CDM_MiscShort1", CustManager.CDM_MiscShort1, DbType.String);
                                spValues[32] = oConn.GetINParameter("@CDM_MiscShort2", CustManager.CDM_MiscShort2, DbType.String);
                                spValues[33] = oConn.GetINParameter("@CDM_MiscShort3", CustManager.CDM_MiscShort3, DbType.String);
                                spValues[34] = oConn.GetINParameter("@CDM_MiscShort4", CustManager.CDM_MiscShort4, DbType.String);
                                spValues[35] = oConn.GetINParameter("@CDM_MiscShort5", CustManager.CDM_MiscShort5, DbType.String);
                                spValues[36] = oConn.GetINParameter("@CDM_MiscLong1", CustManager.CDM_MiscLong1, DbType.String);
                                spValues[37] = oConn.GetINParameter("@CDM_MiscLong2", CustManager.CDM_MiscLong2, DbType.String);
                                spValues[38] = oConn.GetINParameter("@CDM_MiscLong3", CustManager.CDM_MiscLong3, DbType.String);
                                spValues[39] = oConn.GetINParameter("@CDM_MiscLong4", CustManager.CDM_MiscLong4, DbType.String);
                                spValues[40] = oConn.GetINParameter("@CDM_MiscLong5", CustManager.CDM_MiscLong5, DbType.String);
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                                {
                                    Query1.AppendLine(",@Doc_Issue_Country,@Affiliate_code,@Loan_grade,@Borrower_grade,@Connected_lending_party_indicator,@credit_ac_no,@EL_Per,@PD,@Asset_Class_Code");
                                    // The nine extra-field values use slots 41 to 49 and are
                                    // filled only under the same setting that added their columns.
                                    spValues[41] = oConn.GetINParameter("@Doc_Issue_Country", CustManager.Doc_Issue_Country, DbType.String);
                                    spValues[42] = oConn.GetINParameter("@Affiliate_code", CustManager.Affiliate_code, DbType.String);
                                    spValues[43] = oConn.GetINParameter("@Loan_grade", CustManager.Loan_grade, DbType.String);
                                    spValues[44] = oConn.GetINParameter("@Borrower_grade", CustManager.Borrower_grade, DbType.String);
                                    spValues[45] = oConn.GetINParameter("@Connected_lending_party_indicator", CustManager.Connected_lending_party_indicator, DbType.String);
                                    spValues[46] = oConn.GetINParameter("@credit_ac_no", CustManager.credit_ac_no, DbType.String);
                                    spValues[47] = oConn.GetINParameter("@EL_Per", CustManager.EL_Per, DbType.String);
                                    spValues[48] = oConn.GetINParameter("@PD", CustManager.PD, DbType.String);
                                    spValues[49] = oConn.GetINParameter("@Asset_Class_Code", CustManager.Asset_Class_Code, DbType.String);
                                }
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Internal_External_Type)
                                {
                                    Query1.AppendLine(",@CDM_Internal_External_Type");
                                }
                                // Slot 50 is bound even when the setting or the flag leaves its
                                // placeholder out.
                                spValues[50] = oConn.GetINParameter("@CDM_Internal_External_Type", CustManager.CDM_Internal_External_Type, DbType.String);
                                if (CustomerInfo.CDM_Input_Source)
                                {
                                    Query1.AppendLine(",@CDM_Input_Source");
                                }
                                spValues[51] = oConn.GetINParameter("@CDM_Input_Source", CustManager.CDM_Input_Source, DbType.String);
                                if (CustomerInfo.CDM_Update_Source)
                                {
                                    Query1.AppendLine(",@CDM_Update_Source");
                                }
                                // The update-source parameter is stored in slot 78, out of
                                // sequence with its neighbours.
                                spValues[78] = oConn.GetINParameter("@CDM_Update_Source", CustManager.CDM_Update_Source, DbType.String);
                                if (CustomerInfo.CDM_Parent_Bank_AC)
                                {
                                    Query1.AppendLine(" ,@CDM_Parent_Bank_AC");
                                }
                                // Slots 51 to 58 hold the input source, the bank account,
                                // counterparty, name and id values, with the update source kept
                                // apart in slot 78.
                                spValues[52] = oConn.GetINParameter("@CDM_Parent_Bank_AC", CustManager.CDM_Parent_Bank_AC, DbType.String);
                                if (CustomerInfo.CDM_Bank_Group_AC)
                                {
                                    Query1.AppendLine(" ,@CDM_Bank_Group_AC");
                                }
                                spValues[53] = oConn.GetINParameter("@CDM_Bank_Group_AC", CustManager.CDM_Bank_Group_AC, DbType.String);
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Counterparty_Code)
                                {
                                    Query1.AppendLine(" ,@CDM_Counterparty_Code ");
                                }
                                spValues[54] = oConn.GetINParameter("@CDM_Counterparty_Code", CustManager.CDM_Counterparty_Code, DbType.String);
                                if (CustomerInfo.CDM_Parent_Bank_Name)
                                {
                                    Query1.AppendLine(" ,@CDM_Parent_Bank_Name");
                                }
                                spValues[55] = oConn.GetINParameter("@CDM_Parent_Bank_Name", CustManager.CDM_Parent_Bank_Name, DbType.String);
                                if (CustomerInfo.CDM_Bank_Group_Name)
                                {
                                    Query1.AppendLine(" ,@CDM_Bank_Group_Name");
                                }
                                spValues[56] = oConn.GetINParameter("@CDM_Bank_Group_Name", CustManager.CDM_Bank_Group_Name, DbType.String);
                                if (CustomerInfo.CDM_Parent_Bank_Id)
                                {
                                    Query1.AppendLine(" ,@CDM_Parent_Bank_Id");
                                }
                                spValues[57] = oConn.GetINParameter("@CDM_Parent_Bank_Id", CustManager.CDM_Parent_Bank_Id.ToString(), DbType.String);
                                if (CustomerInfo.CDM_Bank_Group_Id)
                                {
                                    Query1.AppendLine(",@CDM_Bank_Group_Id");
                                }
                                spValues[58] = oConn.GetINParameter("@CDM_Bank_Group_Id", CustManager.CDM_Bank_Group_Id.ToString(), DbType.String);
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_AIO_Account_No)
                                {
                                    Query1.AppendLine(",@CDM_AIO_Account_No");
                                }
                                // Slots 59 to 62 hold the AIO account, Swift flag, type code and
                                // GL code. Each is bound whether or not its column is present.
                                spValues[59] = oConn.GetINParameter("@CDM_AIO_Account_No", CustManager.CDM_AIO_Account_No, DbType.String);
                                if (CustomerInfo.CDM_Swift_Msg_YN)
                                {
                                    Query1.AppendLine(",@CDM_Swift_Msg_YN");
                                }
                                spValues[60] = oConn.GetINParameter("@CDM_Swift_Msg_YN", CustManager.CDM_Swift_Msg_YN, DbType.String);
                                if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                                {
                                    Query1.AppendLine(",@CDM_HKMA_Cust_Type_Code");
                                }
                                spValues[61] = oConn.GetINParameter("@CDM_HKMA_Cust_Type_Code", CustManager.CDM_HKMA_Cust_Type_Code, DbType.String);
                                if (CustomerInfo.Customer_Party_GL_Code)
                                {
                                    Query1.AppendLine(",@Customer_Party_GL_Code");
                                }
                                spValues[62] = oConn.GetINParameter("@Customer_Party_GL_Code", CustManager.Customer_Party_GL_Code, DbType.String);
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.Limit_Status_Indicator)
                                {
                                    Query1.AppendLine(",@Limit_Status_Indicator ");
                                    // Slot 63 is filled only inside the same setting-and-flag test
                                    // that adds the placeholder.
                                    spValues[63] = oConn.GetINParameter("@Limit_Status_Indicator", CustManager.Limit_Status_Indicator, DbType.String);
                                }
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                                {
                                    Query1.AppendLine(" ,@CDM_Professional_Investor_YN  ");
                                    // Slots 64 to 69 hold the six collateral values and are filled
                                    // only when the collateral setting is on.
                                    spValues[64] = oConn.GetINParameter("@CDM_Professional_Investor_YN", CustManager.CDM_Professional_Investor_YN, DbType.String);
                                    Query1.AppendLine(" ,@CDM_Without_Personal_Guarantor_YN");
                                    spValues[65] = oConn.GetINParameter("@CDM_Without_Personal_Guarantor_YN", CustManager.CDM_Without_Personal_Guarantor_YN, DbType.String);
                                    Query1.AppendLine(" ,@CDM_Loan_Purpose");
                                    spValues[66] = oConn.GetINParameter("@CDM_Loan_Purpose", CustManager.CDM_Loan_Purpose, DbType.String);
                                    Query1.AppendLine(" ,@CDM_Base_Rate_Interest_Spread");
                                    spValues[67] = oConn.GetINParameter("@CDM_Base_Rate_Interest_Spread", CustManager.CDM_Base_Rate_Interest_Spread, DbType.String);
                                    Query1.AppendLine(" ,@CDM_Loan_scheme");
                                    spValues[68] = oConn.GetINParameter("@CDM_Loan_scheme", CustManager.CDM_Loan_scheme, DbType.String);
                                    Query1.AppendLine(" ,@CDM_New_Loan_drawdown_Remark");
                                    spValues[69] = oConn.GetINParameter("@CDM_New_Loan_drawdown_Remark", CustManager.CDM_New_Loan_drawdown_Remark, DbType.String);
                                }
                                if (CustomerInfo.CDM_Account_Approver)
                                {
                                    Query1.AppendLine(" ,@CDM_Account_Approver");
                                    // Slot 70 is filled only when the approver placeholder is
                                    // added.
                                    spValues[70] = oConn.GetINParameter("@CDM_Account_Approver", CustManager.CDM_Account_Approver, DbType.String);
                                }
                                // A null value is bound as an empty string.
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && CustomerInfo.CDM_Verified_For_FirstTime && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                                {
                                    Query1.AppendLine(",@CDM_Verified_For_FirstTime ");
                                    if (CustManager.CDM_Verified_For_FirstTime == null)
                                    {
                                        spValues[71] = oConn.GetINParameter("@CDM_Verified_For_FirstTime", "", DbType.String);
                                    }
                                    else
                                    {
                                        spValues[71] = oConn.GetINParameter("@CDM_Verified_For_FirstTime", CustManager.CDM_Verified_For_FirstTime, DbType.String);
                                    }
                                }
                                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" && PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                                {
                                    if (CustomerInfo.CDM_Relationship_No_1)
                                    {
                                        Query1.AppendLine(" ,@CDM_Relationship_No_1");
                                    }
                                    if (CustomerInfo.CDM_Relationship_No_2)
                                    {
                                        Query1.AppendLine(" ,@CDM_Relationship_No_2");
                                    }
                                    if (CustomerInfo.CDM_Relationship_No_3)
                                    {
                                        Query1.AppendLine(" ,@CDM_Relationship_No_3");
                                    }
                                    if (CustomerInfo.CDM_Relationship_No_4)
                                    {
                                        Query1.AppendLine(" ,@CDM_Relationship_No_4");
                                    }
                                    if (CustomerInfo.CDM_Relationship_No_5)
                                    {
                                        Query1.AppendLine(" ,@CDM_Relationship_No_5");
                                    }
                                }
                                if (CustomerInfo.CDM_Salutation)
                                {
                                    Query1.AppendLine(" ,@CDM_Salutation");
                                }
                                // Slots 73 to 77 carry the two salutations and External_Id_6 to 8,
                                // each bound whether or not its flag added the placeholder.
                                spValues[73] = oConn.GetINParameter("@CDM_Salutation", CustManager.CDM_Salutation, DbType.String);
                                if (CustomerInfo.CDM_NameThai_Salutation)
                                {
                                    Query1.AppendLine(" ,@CDM_NameThai_Salutation");
                                }
                                spValues[74] = oConn.GetINParameter("@CDM_NameThai_Salutation", CustManager.CDM_NameThai_Salutation, DbType.String);
                                if (CustomerInfo.CDM_External_Id_6)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_6");
                                }
                                spValues[75] = oConn.GetINParameter("@CDM_External_Id_6", CustManager.External_Id_6, DbType.String);
                                if (CustomerInfo.CDM_External_Id_7)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_7 ");
                                }
                                spValues[76] = oConn.GetINParameter("@CDM_External_Id_7", CustManager.External_Id_7, DbType.String);
                                if (CustomerInfo.CDM_External_Id_8)
                                {
                                    Query1.AppendLine(" ,@CDM_External_Id_8");
                                }
                                spValues[77] = oConn.GetINParameter("@CDM_External_Id_8", CustManager.External_Id_8, DbType.String);
                                if (CustomerInfo.CDM_CDS_Account_No)
                                {
                                    Query1.AppendLine(",@CDM_CDS_Account_No ");
                                }
                                // In this branch slots 79 to 83 are bound whether or not their
                                // placeholders are present. The "I" branch binds them only with
                                // the placeholder.
                                spValues[79] = oConn.GetINParameter("@CDM_CDS_Account_No", CustManager.CDM_CDS_Account_No, DbType.String);
                                if (CustomerInfo.CDM_GIA_Account_No)
                                {
                                    Query1.AppendLine(",@CDM_GIA_Account_No ");
                                }
                                spValues[80] = oConn.GetINParameter("@CDM_GIA_Account_No", CustManager.CDM_GIA_Account_No, DbType.String);
                                if (CustomerInfo.CDM_Client_Code)
                                {
                                    Query1.AppendLine(",@CDM_Client_Code ");
                                }
                                spValues[81] = oConn.GetINParameter("@CDM_Client_Code", CustManager.CDM_Client_Code, DbType.String);
                                if (CustomerInfo.CDM_SG_Code)
                                {
                                    Query1.AppendLine(",@CDM_SG_Code ");
                                }
                                spValues[82] = oConn.GetINParameter("@CDM_SG_Code", CustManager.CDM_SG_Code, DbType.String);
                                if (CustomerInfo.CDM_Suspension_Remark)
                                {
                                    Query1.AppendLine(",@CDM_Suspension_Remark ");
                                }
                                spValues[83] = oConn.GetINParameter("@CDM_Suspension_Remark", CustManager.CDM_Suspension_Remark, DbType.String);
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag", Convert.ToInt32(CustManager.Customer_Entity_Id), "") == true && CustomerInfo.CDM_CDT_YN)
                                {
                                    Query1.AppendLine(",@CDM_CDT_YN ");
                                    // Slot 84 is filled only together with the CDT placeholder, as
                                    // in the "I" branch.
                                    spValues[84] = oConn.GetINParameter("@CDM_CDT_YN", CustManager.CDM_CDT_YN, DbType.String);
                                }
                                // Query1 now holds the complete new-values statement, which runs
                                // at the final ExecuteSQL with the 85-slot spValues array.
                                Query1.AppendLine(" )");
                            }
                            else
                            {
                                // Returns false without running the new-values insert.
                                if (LocalConnection) oConn.RollBackTransaction(true);
                                // With a caller-supplied connection no rollback happens here. The
                                // caller gets false and decides what happens to its transaction.
                                return false;
                            }
                        }
                    }
                    // This one call executes whichever statement Query1 holds at this point. For
                    // "I" that is the single new row, for "U" the 'N' row, and for "D" the
                    // snapshot.
                    if (oConn.ExecuteSQL(Query1.ToString(), spValues))
                    {
                        // Only a locally opened connection is committed here. A caller-supplied
                        // connection is left for the caller to commit.
                        if (LocalConnection) oConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.DoNothing, true);
                        // For a local connection, true is returned only after the commit call.
                        return true;
                    }
                    else
                    {
                        // A rollback happens here only for a local connection. With a
                        // caller-supplied connection, the false return leaves the outcome to the
                        // caller.
                        if (LocalConnection) oConn.RollBackTransaction(true);
                        // false here means the last insert reported failure. Only a local
                        // transaction is rolled back before returning.
                        return false;
                    }
                }
                // Reached only when IUDAction is not I, U or D. Nothing was logged.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure rolls back a local transaction, then is rethrown wrapped in
                // PelroRioServiceException. A caller-supplied connection is not rolled back here.
                if (LocalConnection) oConn.RollBackTransaction(true);
                // Every exception leaves through this line, whether it comes from a null action, a
                // failed conversion, an overflowing SequenceId or the database. A local
                // transaction has been rolled back first.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // This runs on every exit path, including each return and the rethrow from the
                // catch block.
                selectQuery = null;
            }
        }

    }
}
