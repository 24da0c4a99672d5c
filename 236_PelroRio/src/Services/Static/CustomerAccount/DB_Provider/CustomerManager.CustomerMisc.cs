/*
 * Saves the miscellaneous customer details kept in CustomerDetails_Misc, choosing between INSERT
 * and UPDATE after a lookup by customer id. The statement text grows clause by clause from the
 * CustomerInfo flags, refreshed by GetColumns, and from per-entity settings read through
 * PELRORIO_ENTITY_CONFIG. Values travel in one fixed array of named parameters whose slot numbers
 * differ between the two branches. Before the statement runs,
 * DB_Insert_Update_Customer_Misc_AuditTrail records the change on the same connection, and the
 * shared oConn field carries that connection through every step. A caller can pass its own
 * accessor to make this save part of a larger transaction.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Static;
using PelroRio.SVCLib.Core.LSS;
namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager
    {
        /// <summary>
        /// Saves the miscellaneous details of one customer. It first checks whether a row exists
        /// for CustomerID, then builds either an INSERT or an UPDATE. Optional columns are added
        /// according to the CustomerInfo flags and per-entity configuration. The audit trail is
        /// written first, then the statement runs. Returns true only when both the audit write and
        /// the statement succeed. Any exception is wrapped in PelroRioServiceException after
        /// rolling back a transaction this method owns.
        /// </summary>
        internal bool DB_Insert_Update_Customer_Misc(CustomerManagerData CustManager,string LoginID, string IPAddress,IFINIQDBAccess I_dbConn = null)
        {
            // This flag records who owns the transaction. It is true only when this method opened
            // the connection itself. In that case it begins, commits and rolls back the
            // transaction. When a connection is passed in, the caller's transaction is used as it
            // stands, and this method never commits or rolls back.
            bool bExplicitTran = false;
            String action = null;
            // Assigned on both outcomes of the existence check, so it is always INSERT or UPDATE
            // by the time the branches are tested.
            InsertUpdateOptions option;
            try
            {
                if (I_dbConn == null)
                {
                    // With no connection supplied, a fresh accessor is created from the factory.
                    // This method then owns it, which makes it responsible for the transaction
                    // below.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    // Set only after the accessor exists. If the factory call throws, this flag is
                    // still false and the catch block attempts no rollback.
                    bExplicitTran = true;
                }
                else
                {
                    // The supplied accessor is used for the existence check, the booking-centre
                    // lookup, the audit write and the main statement, so all of them run inside
                    // whatever transaction the caller has open.
                    oConn = I_dbConn;
                    bExplicitTran = false;
                }

                // The transaction is started only for a self-opened connection. It is opened
                // before the existence check, so the read and the write happen inside the same
                // transaction.
                if (bExplicitTran)
                    oConn.BeginTransaction(OnErrorAction.RollBack);

                if (CustManager.CDM_CIES_No == null)
                {
                    // A null CIES number is turned into an empty string because CDM_CIES_No is
                    // always written, unconditionally, in both the INSERT and the UPDATE. It is
                    // therefore stored as an empty string rather than NULL.
                    CustManager.CDM_CIES_No = "";
                }
                // This one-slot array serves the existence check. It is rebuilt for the
                // booking-centre lookup.
                IDbDataParameter[] oParam = new IDbDataParameter[1];

                // There is one array of 98 slots for every optional parameter. Each branch fills
                // only the slots whose columns it placed in the SQL, so other slots stay null. The
                // numbering is not shared between the branches. From slot 80 on, the UPDATE branch
                // stores everything one slot higher than the INSERT branch, because it puts
                // @CDM_Update_Source at 80. If you add a parameter, check both branches and keep
                // the array size at least one more than the highest slot used.
                IDbDataParameter[] oParamValues = new IDbDataParameter[98];
                // This local builder hides the class field of the same name inside the try block.
                // The SQL = null in the finally block refers to the field, not to this builder.
                StringBuilder SQL = new StringBuilder();
                // This is called before any CustomerInfo flag is read. The INSERT branch calls it
                // again before building its column list. Keep it ahead of the flag checks.
                GetColumns();
                // Only the row count of this query is used. None of the selected columns is read
                // afterwards.
                SQL.AppendLine("SELECT CDM_Customer_ID,CDM_CustomerName,Signatory_Relationship1,Signatory_Relationship2,");
                SQL.AppendLine("Signatory_Relationship3,Signatory_Relationship4,Signatory_Relationship5,Active_YN,");
                SQL.AppendLine("Verified_YN , CDM_Misc1, CDM_Misc2, CDM_Misc3, CDM_Misc4, CDM_Misc5");
                // DB_Com_Methods.WNLC() is appended after the table name here, as after every
                // table reference in this class.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc ").Append(DB_Com_Methods.WNLC());
                // The customer id is the only filter, so the result is either empty or the rows
                // stored under that id.
                SQL.AppendLine(" WHERE CDM_Customer_Id = @CustomerID ");

                // CustomerID is sent as a string parameter, so its ToString() form is what the
                // WHERE clause compares.
                oParam[0] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);

                // The same variable is reused for the booking-centre lookup, so this result
                // matters only for choosing the branch.
                DataTable dtCustomer = oConn.GetDataTable(SQL.ToString(), oParam);

                // A null table or zero rows both lead to an INSERT. Any returned row, even more
                // than one, leads to an UPDATE keyed on the same CustomerID.
                if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                {
                    // Example: a customer id that already has one stored row leads here. An id
                    // with no stored row falls to INSERT.
                    option = InsertUpdateOptions.UPDATE;
                }
                else
                {
                    option = InsertUpdateOptions.INSERT;
                }
                // Starts empty so that, when the lookup finds no row, CDM_Region is bound as an
                // empty string.
                string bookingCenterfromEntity = "";
                // The booking centre is looked up only when CaptureBookingCenterOnAccountSetup is
                // on for the customer's entity. That same setting later decides whether CDM_Region
                // is written. The value comes from Entity_Master, never from the caller's data.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBookingCenterOnAccountSetup", Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                {
                    // A fresh parameter array and builder keep anything from the existence check
                    // out of this query.
                    oParam = new IDbDataParameter[1];
                    SQL = new StringBuilder();
                    dtCustomer = null;
                    // TOP 1 means only the first Booking_Center row is used if several match the
                    // entity.
                    SQL.AppendLine(" SELECT TOP 1 Booking_Center FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master  WHERE entity_id = @EntityID ");
                    // The entity id is sent as a string, in the same way as the customer id in the
                    // existence check.
                    oParam[0] = oConn.GetINParameter("@EntityID", CustManager.Customer_Entity_Id.ToString(), DbType.String);
                    dtCustomer = oConn.GetDataTable(SQL.ToString(), oParam);

                    // If no Entity_Master row exists, CDM_Region is still written, but as an empty
                    // string rather than NULL.
                    if (dtCustomer != null && dtCustomer.Rows.Count > 0)
                    {
                        // Rows[0][0] is the only selected column, Booking_Center. A database NULL
                        // there becomes an empty string through DBNull's ToString.
                        bookingCenterfromEntity = dtCustomer.Rows[0][0].ToString();
                    }
                    else
                    {
                        bookingCenterfromEntity = "";
                    }
                }


                // The action code "I" or "U" is handed to the audit trail so that it records which
                // kind of change was made.
                if (option == InsertUpdateOptions.INSERT)
                {
                    action = "I";
                    // A new builder drops the existence-check text before the INSERT is assembled.
                    SQL = new StringBuilder();
                    // The column list built here and the VALUES list built from line 525 must
                    // contain the same columns, in the same order, under exactly the same
                    // conditions. If a condition is changed on only one side, the column count and
                    // the value count no longer match. Even if the counts still match, values then
                    // land in the wrong columns.
                    SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc ( ");
                    // These fourteen columns are always written: id, name, five signatories,
                    // active, verified and five misc values. The first fourteen entries of the
                    // VALUES list match them.
                    SQL.AppendLine("CDM_Customer_ID,CDM_CustomerName,Signatory_Relationship1,");
                    SQL.AppendLine("Signatory_Relationship2,Signatory_Relationship3,Signatory_Relationship4,");
                    SQL.AppendLine("Signatory_Relationship5,Active_YN,Verified_YN,");
                    SQL.AppendLine("CDM_Misc1,CDM_Misc2,CDM_Misc3,CDM_Misc4,CDM_Misc5");

                    // Called again before the INSERT's CustomerInfo flags are read. The flags
                    // decide every optional column that follows.
                    GetColumns();

                    // Optional columns from here on are controlled by CustomerInfo flags. A column
                    // is included only when its flag is true, and the VALUES list must test the
                    // same flag.
                    if (CustomerInfo.ReturnedMail_YN)
                    {
                        // Every optional column starts with a comma because the fixed list ends
                        // without one.
                        SQL.AppendLine(",ReturnedMail_YN");
                    }
                    if (CustomerInfo.CDM_Customer_Entity_Id)
                    {
                        SQL.AppendLine(",CDM_Customer_Entity_Id");
                    }
                    // External ids 1 to 5 are filled from the CustManager properties External_Id_1
                    // to External_Id_5, which lack the CDM_ prefix that the column names carry.
                    if (CustomerInfo.CDM_External_Id_1)
                    {
                        SQL.AppendLine(",CDM_External_Id_1");
                    }
                    if (CustomerInfo.CDM_External_Id_2)
                    {
                        SQL.AppendLine(",CDM_External_Id_2");
                    }

                    if (CustomerInfo.CDM_External_Id_3)
                    {
                        SQL.AppendLine(",CDM_External_Id_3");
                    }
                    if (CustomerInfo.CDM_External_Id_4)
                    {
                        SQL.AppendLine(",CDM_External_Id_4");
                    }
                    if (CustomerInfo.CDM_External_Id_5)
                    {
                        SQL.AppendLine(",CDM_External_Id_5");
                    }
                    // A date column is listed whenever its flag is set, even if the date itself is
                    // null. In that case the VALUES list supplies a literal NULL in its position.
                    if (CustomerInfo.CDM_MiscDate1)
                    {
                        SQL.AppendLine(",CDM_MiscDate1");
                    }
                    if (CustomerInfo.CDM_MiscDate2)
                    {
                        SQL.AppendLine(",CDM_MiscDate2");
                    }
                    if (CustomerInfo.CDM_MiscDate3)
                    {
                        SQL.AppendLine(",CDM_MiscDate3");
                    }
                    if (CustomerInfo.CDM_MiscDate4)
                    {
                        SQL.AppendLine(",CDM_MiscDate4");
                    }
                    if (CustomerInfo.CDM_MiscDate5)
                    {
                        SQL.AppendLine(",CDM_MiscDate5");
                    }

                    // The short and long misc columns depend only on their flags. Their values are
                    // passed to GetINParameter as they stand, with no null handling in this
                    // method.
                    if (CustomerInfo.CDM_MiscShort1)
                    {
                        SQL.AppendLine(",CDM_MiscShort1");
                    }
                    if (CustomerInfo.CDM_MiscShort2)
                    {
                        SQL.AppendLine(",CDM_MiscShort2");
                    }
                    if (CustomerInfo.CDM_MiscShort3)
                    {
                        SQL.AppendLine(",CDM_MiscShort3");
                    }
                    if (CustomerInfo.CDM_MiscShort4)
                    {
                        SQL.AppendLine(",CDM_MiscShort4");
                    }
                    if (CustomerInfo.CDM_MiscShort5)
                    {
                        SQL.AppendLine(",CDM_MiscShort5");
                    }

                    if (CustomerInfo.CDM_MiscLong1)
                    {
                        SQL.AppendLine(",CDM_MiscLong1");
                    }
                    if (CustomerInfo.CDM_MiscLong2)
                    {
                        SQL.AppendLine(",CDM_MiscLong2");
                    }
                    if (CustomerInfo.CDM_MiscLong3)
                    {
                        SQL.AppendLine(",CDM_MiscLong3");
                    }
                    if (CustomerInfo.CDM_MiscLong4)
                    {
                        SQL.AppendLine(",CDM_MiscLong4");
                    }
                    if (CustomerInfo.CDM_MiscLong5)
                    {
                        SQL.AppendLine(",CDM_MiscLong5");
                    }

                    // Entity configuration values are tested by their first character only,
                    // compared case-insensitively with "Y". So "Y", "y" and "Yes" all switch the
                    // block on, while "N", any other text and an empty value do not. The
                    // empty-string test comes first because Substring(0, 1) on an empty string
                    // throws ArgumentOutOfRangeException.
                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"))
                    {
                        // All nine extra-field columns go in together, under one setting. The
                        // VALUES list at line 673 must add the same nine parameters in the same
                        // order.
                        SQL.AppendLine(",Doc_Issue_Country,Affiliate_code,Loan_grade,Borrower_grade,Connected_lending_party_indicator,credit_ac_no,EL_Per,PD,Asset_Class_Code");

                    }

                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerAsPriceProvider",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""))
                    {
                        // The column is added when CaptureInternalExternalTypeInCustomerSetup
                        // starts with Y, whatever the CustomerInfo flag says. It is also added
                        // when CaptureCustomerAsPriceProvider starts with Y and the flag is set.
                        // For example, settings Yes and N with the flag false add it. Settings N
                        // and Y add it only if the flag is true.
                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerAsPriceProvider",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Internal_External_Type))
                        {
                            SQL.AppendLine(",CDM_Internal_External_Type");
                        }
                    }

                    // The UPDATE branch has the same flag-gated input source clause, and adds a
                    // separate update-source clause next to it.
                    if (CustomerInfo.CDM_Input_Source)
                    {
                        SQL.AppendLine(",CDM_Input_Source");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_AC)
                    {
                        SQL.AppendLine(",CDM_Parent_Bank_AC");
                    }
                    if (CustomerInfo.CDM_Bank_Group_AC)
                    {
                        SQL.AppendLine(",CDM_Bank_Group_AC");
                    }
                    if (CustomerInfo.CDM_Counterparty_Code)
                    {
                        SQL.AppendLine(",CDM.CDM_Counterparty_Code ");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_Name)
                    {
                        SQL.AppendLine(",CDM_Parent_Bank_Name");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Name)
                    {
                        SQL.AppendLine(",CDM_Bank_Group_Name");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_Id)
                    {
                        SQL.AppendLine(" ,CDM_Parent_Bank_Id");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Id)
                    {
                        SQL.AppendLine(",CDM_Bank_Group_Id");
                    }
                    if (CustomerInfo.CDM_AIO_Account_No)
                    {
                        SQL.AppendLine(",CDM_AIO_Account_No");
                    }


                    // The SWIFT message flag, HKMA customer type code and party GL code each
                    // depend on their own CustomerInfo flag alone.
                    if (CustomerInfo.CDM_Swift_Msg_YN)
                    {
                        SQL.AppendLine(",CDM_Swift_Msg_YN");
                    }
                    if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                    {
                        SQL.AppendLine(",CDM_HKMA_Cust_Type_Code");
                    }
                    if (CustomerInfo.Customer_Party_GL_Code)
                    {
                        SQL.AppendLine(",Customer_Party_GL_Code");
                    }
                    // The limit status indicator needs both the entity setting and the
                    // CustomerInfo flag.
                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        && CustomerInfo.Limit_Status_Indicator)
                    {
                        // Example: with UseLimitStatusIndicatorForCustomer set to y but the flag
                        // false, the column is left out. With the setting N, it is left out
                        // whatever the flag says.
                        SQL.AppendLine(",Limit_Status_Indicator ");
                    }

                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup",
                       Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                       &&
                       PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup",
                       Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"))
                    {
                        // The six collateral columns are added as a group. Their parameters at
                        // line 756 follow the same order.
                        SQL.AppendLine(" ,CDM_Professional_Investor_YN  ");
                        SQL.AppendLine(" ,CDM_Without_Personal_Guarantor_YN");
                        SQL.AppendLine(" ,CDM_Loan_Purpose");
                        SQL.AppendLine(" ,CDM_Base_Rate_Interest_Spread");
                        SQL.AppendLine(" ,CDM_Loan_scheme");
                        SQL.AppendLine(" ,CDM_New_Loan_drawdown_Remark");
                    }

                    // The account approver depends only on its flag, and it comes after the
                    // collateral group.
                    if (CustomerInfo.CDM_Account_Approver)
                    {
                        SQL.AppendLine(" ,CDM_Account_Approver");
                    }
                    /* Suitability validity period */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureSuitabilityValidityPeriod",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureSuitabilityValidityPeriod",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_SD_Validity_Period)
                    {
                        // All five tests must pass: both suitability settings non-empty, both
                        // starting with Y, and the CDM_SD_Validity_Period flag set.
                        SQL.AppendLine(" ,CDM_SD_Validity_Period");
                    }
                    /* Suitability date */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SuitabilityDateCheckInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SuitabilityDateCheckInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Suitability_Date_Flag)
                    {
                        // Requires both CaptureCustomerSuitabilityDate and
                        // SuitabilityDateCheckInCustomerSetup to start with Y, as well as the
                        // CDM_Suitability_Date_Flag flag.
                        SQL.AppendLine(",CDM_Suitability_Date_Flag");
                    }
                    /* TR Entityid */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsTREntityId",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        CustomerInfo.CDM_TR_Entity_ID
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsTREntityId",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"
                        &&
                        CustomerInfo.CDM_TR_Entity_ID)
                    {
                        // The CDM_TR_Entity_ID flag appears twice in the condition. It comes down
                        // to that flag plus CaptureExtraFieldsTREntityId being non-empty and
                        // starting with Y.
                        SQL.AppendLine(",CDM_TR_Entity_ID");
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsCertifiedCCPYN",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsCertifiedCCPYN",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"
                        &&
                        CustomerInfo.CDM_CertifiedCCP_YN)
                    {
                        // Added when CaptureExtraFieldsCertifiedCCPYN starts with Y and the
                        // CDM_CertifiedCCP_YN flag is set.
                        SQL.AppendLine(",CDM_CertifiedCCP_YN");
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        // Relationship numbers 1 to 5 are gated twice: by the entity setting and
                        // by each one's own CustomerInfo flag.
                        if (CustomerInfo.CDM_Relationship_No_1)
                        {
                            // Example: with CaptureEBBSRelationshipNo set to Y and only the first
                            // two relationship flags on, the list gains CDM_Relationship_No_1 and
                            // CDM_Relationship_No_2 and nothing else from this block.
                            SQL.AppendLine(",CDM_Relationship_No_1");
                        }
                        if (CustomerInfo.CDM_Relationship_No_2)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_2");
                        }
                        if (CustomerInfo.CDM_Relationship_No_3)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_3");
                        }
                        if (CustomerInfo.CDM_Relationship_No_4)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_4");
                        }
                        if (CustomerInfo.CDM_Relationship_No_5)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_5");
                        }

                    }

                    // Salutation, Thai salutation and external ids 6 to 8 depend only on their
                    // flags. Their parameters are bound on every insert.
                    if (CustomerInfo.CDM_Salutation)
                    {
                        SQL.AppendLine(",CDM_Salutation");
                    }
                    if (CustomerInfo.CDM_NameThai_Salutation)
                    {
                        SQL.AppendLine(",CDM_NameThai_Salutation");
                    }
                    if (CustomerInfo.CDM_External_Id_6)
                    {
                        SQL.AppendLine(",CDM_External_Id_6");
                    }
                    if (CustomerInfo.CDM_External_Id_7)
                    {
                        SQL.AppendLine(",CDM_External_Id_7 ");
                    }

                    if (CustomerInfo.CDM_External_Id_8)
                    {
                        SQL.AppendLine(",CDM_External_Id_8");
                    }

                    // From document delivery onward, the parameter section binds a value only
                    // under the same flag that adds its column.
                    if (CustomerInfo.CDM_Doc_Delivery)
                    {
                        SQL.AppendLine(",CDM_Doc_Delivery");
                    }
                    if (CustomerInfo.Doc_Delivery_YN)
                    {
                        SQL.AppendLine(",Doc_Delivery_YN");
                    }

                    if (CustomerInfo.CDM_TLT_Id)
                    {
                        SQL.AppendLine(",CDM_TLT_Id");
                    }

                    if (CustomerInfo.CDM_CDS_Account_No)
                    {
                        SQL.AppendLine(",CDM_CDS_Account_No ");
                    }
                    if (CustomerInfo.CDM_GIA_Account_No)
                    {
                        SQL.AppendLine(",CDM_GIA_Account_No ");
                    }
                    if (CustomerInfo.CDM_Client_Code)
                    {
                        SQL.AppendLine(",CDM_Client_Code ");
                    }

                    if (CustomerInfo.CDM_SG_Code)
                    {
                        SQL.AppendLine(",CDM_SG_Code ");
                    }
                    if (CustomerInfo.CDM_Suspension_Remark)
                    {
                        SQL.AppendLine(",CDM_Suspension_Remark ");
                    }
                    // The CDT column needs both the boolean entity setting and its own flag. The
                    // parameter at line 1057 is bound under the same pair of conditions.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag",
                   Convert.ToInt32(CustManager.Customer_Entity_Id), "") && CustomerInfo.CDM_CDT_YN)
                    {
                        SQL.AppendLine(",CDM_CDT_YN ");
                    }

                    // The FATCA column is named CDM_FATCA_YN, but its flag is
                    // CustomerInfo.CDM_FATCA, and its value later comes from
                    // CustManager.CDM_FATCA.
                    if (CustomerInfo.CDM_PEP_YN)
                    {
                        SQL.AppendLine(",CDM_PEP_YN ");
                    }

                    if (CustomerInfo.CDM_FATCA)
                    {
                        SQL.AppendLine(",CDM_FATCA_YN ");
                    }

                    if (CustomerInfo.CDM_Vulnerable)
                    {
                        SQL.AppendLine(",CDM_Vulnerable ");
                    }

                    // CDM_CIES_No is the only optional-looking column added without any condition.
                    // This is why line 43 forces a non-null value.
                    SQL.AppendLine(",CDM_CIES_No ");


                    // Tenure and end date are added only under the entity setting, and then each
                    // under its own flag. An entity with the setting off never touches either
                    // column.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAgreementTenureAtCustomerAccountLevel",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Example: with the tenure setting on, CDM_Agreement_Tenure true and
                        // CDM_Agreement_End_Date false, only the tenure column is added.
                        if (CustomerInfo.CDM_Agreement_Tenure)
                        {
                            SQL.AppendLine(",CDM_Agreement_Tenure ");
                        }
                        if (CustomerInfo.CDM_Agreement_End_Date)
                        {
                            SQL.AppendLine(",CDM_Agreement_End_Date ");
                        }
                    }
                    
                    /* PortFolioFlag */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePortFolioMappingFlagOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Portfolio mapping, IA, AM and DAC each depend on a boolean entity
                        // setting alone, with no CustomerInfo flag involved.
                        SQL.AppendLine(", CDM_PortFolioAccMap");
                    }

                    /* IA */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowIAOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(", CDM_IA");
                    }

                    /* AM */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowAMOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(", CDM_AM");
                    }

                    /* DAC */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDACOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(", CDM_DAC");
                    }

                    /* Lombard , Email Indemnity , Call Indemnity , KYC Expiry */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Lombard, the two indemnity flags and the KYC expiry date form one group,
                        // controlled by a single setting. The matching parameters at line 922 are
                        // in the same order.
                        SQL.AppendLine(", CDM_Lombard_YN");
                        SQL.AppendLine(", CDM_Email_Indemnity_YN");
                        SQL.AppendLine(", CDM_Call_Indemnity_YN");
                        SQL.AppendLine(", CDM_KYC_Expiry_Date");
                    }

                    /* Limit Check Basis */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckBasisOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Here the limit check basis column follows
                        // EnableLimitCheckBasisOnAccountSetup. Its INSERT parameter is bound
                        // whichever way that setting goes.
                        SQL.AppendLine(", CDM_Limit_Check_Basis");
                    }

                    /* Source Branch */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSourceBranchOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // The source branch depends only on EnableSourceBranchOnAccountSetup.
                        SQL.AppendLine(", CDM_Source_Branch");
                    }
                   
                    /* Booking Center */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBookingCenterOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // CDM_Region is filled from the entity's booking centre looked up earlier,
                        // not from CustManager.
                        SQL.AppendLine(", CDM_Region");
                    }

                    // This VALUES list mirrors the column list above item for item. Every
                    // condition here must match its counterpart in the column list, or the
                    // statement's shape breaks.
                    SQL.AppendLine(" )");
                    // The VALUES list re-reads every entity setting instead of reusing the answers
                    // given for the column list. The two lists agree only if each setting returns
                    // the same value on both reads.
                    SQL.AppendLine(" VALUES ( ");
                    // @CustomerID and @CustomerName open the fourteen fixed values that match the
                    // fourteen fixed columns.
                    SQL.AppendLine("@CustomerID, @CustomerName");
                    SQL.AppendLine(",@Signatory_Relationship1");
                    SQL.AppendLine(",@Signatory_Relationship2");
                    SQL.AppendLine(",@Signatory_Relationship3");
                    SQL.AppendLine(",@Signatory_Relationship4");
                    SQL.AppendLine(",@Signatory_Relationship5");
                    SQL.AppendLine(",@Active_YN ");
                    SQL.AppendLine(",@Verified_YN ");
                    SQL.AppendLine(",@CDM_Misc1 ");
                    SQL.AppendLine(",@CDM_Misc2 ");
                    SQL.AppendLine(",@CDM_Misc3 ");
                    SQL.AppendLine(",@CDM_Misc4 ");
                    SQL.AppendLine(",@CDM_Misc5 ");

                    if (CustomerInfo.ReturnedMail_YN)
                    {
                        SQL.AppendLine(",@ReturnedMail_YN");
                    }

                    // The entity id value is placed under the same flag as its column.
                    if (CustomerInfo.CDM_Customer_Entity_Id)
                    {
                        SQL.AppendLine(",@CDM_Customer_Entity_Id");
                    }
                    if (CustomerInfo.CDM_External_Id_1)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_1");
                    }
                    if (CustomerInfo.CDM_External_Id_2)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_2");
                    }
                    if (CustomerInfo.CDM_External_Id_3)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_3");
                    }
                    if (CustomerInfo.CDM_External_Id_4)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_4");
                    }
                    if (CustomerInfo.CDM_External_Id_5)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_5");
                    }
                    if (CustomerInfo.CDM_MiscDate1)
                    {
                        // A null date writes a literal NULL into the SQL instead of the parameter.
                        // The @CDM_MiscDate1 parameter is still created further down, but it is
                        // not referenced in that case.
                        if (CustManager.CDM_MiscDate1 != null)
                        {
                            SQL.AppendLine(" ,@CDM_MiscDate1");
                        }
                        else
                        {
                            // The literal NULL keeps this value in its column position, so the
                            // column list above stays aligned.
                            SQL.AppendLine(" ,NULL");
                        }
                    }
                    // Example: with CDM_MiscDate2 flagged and null, this adds ", NULL", and the
                    // new row stores NULL in that date column.
                    if (CustomerInfo.CDM_MiscDate2)
                    {
                        if (CustManager.CDM_MiscDate2 != null)
                        {
                            SQL.AppendLine(" ,@CDM_MiscDate2");
                        }
                        else
                        {
                            SQL.AppendLine(" ,NULL");
                        }
                    }
                    if (CustomerInfo.CDM_MiscDate3)
                    {
                        if (CustManager.CDM_MiscDate3 != null)
                        {
                            SQL.AppendLine(" ,@CDM_MiscDate3");
                        }
                        else
                        {
                            SQL.AppendLine(" ,NULL");
                        }
                    }
                    if (CustomerInfo.CDM_MiscDate4)
                    {
                        if (CustManager.CDM_MiscDate4 != null)
                        {
                            SQL.AppendLine(" ,@CDM_MiscDate4");
                        }
                        else
                        {
                            SQL.AppendLine(" ,NULL");
                        }
                    }
                    if (CustomerInfo.CDM_MiscDate5)
                    {
                        if (CustManager.CDM_MiscDate5 != null)
                        {
                            SQL.AppendLine(" ,@CDM_MiscDate5");
                        }
                        else
                        {
                            SQL.AppendLine(" ,NULL");
                        }
                    }
                    // The short values that follow mirror the column list flag for flag.
                    if (CustomerInfo.CDM_MiscShort1)
                    {
                        SQL.AppendLine(" ,@CDM_MiscShort1");
                    }
                    if (CustomerInfo.CDM_MiscShort2)
                    {
                        SQL.AppendLine(" ,@CDM_MiscShort2");
                    }
                    if (CustomerInfo.CDM_MiscShort3)
                    {
                        SQL.AppendLine(" ,@CDM_MiscShort3");
                    }
                    if (CustomerInfo.CDM_MiscShort4)
                    {
                        SQL.AppendLine(" ,@CDM_MiscShort4");
                    }
                    if (CustomerInfo.CDM_MiscShort5)
                    {
                        SQL.AppendLine(" ,@CDM_MiscShort5");
                    }
                    if (CustomerInfo.CDM_MiscLong1)
                    {
                        SQL.AppendLine(" ,@CDM_MiscLong1");
                    }

                    if (CustomerInfo.CDM_MiscLong2)
                    {
                        SQL.AppendLine(" ,@CDM_MiscLong2");
                    }
                    if (CustomerInfo.CDM_MiscLong3)
                    {
                        SQL.AppendLine(" ,@CDM_MiscLong3");
                    }
                    if (CustomerInfo.CDM_MiscLong4)
                    {
                        SQL.AppendLine(" ,@CDM_MiscLong4");
                    }
                    if (CustomerInfo.CDM_MiscLong5)
                    {
                        SQL.AppendLine(" ,@CDM_MiscLong5");
                    }

                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"))
                    {
                        // The same nine names as the column list, in the same order, ending with
                        // EL_Per, PD and Asset_Class_Code.
                        SQL.AppendLine(",@Doc_Issue_Country,@Affiliate_code,@Loan_grade,@Borrower_grade,@Connected_lending_party_indicator,@credit_ac_no,@EL_Per,@PD,@Asset_Class_Code");

                    }

                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerAsPriceProvider",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""))
                    {
                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerAsPriceProvider",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Internal_External_Type))
                        {
                            // The same two-way test as in the column list, so the
                            // CaptureInternalExternalTypeInCustomerSetup path again ignores the
                            // CustomerInfo flag.
                            SQL.AppendLine(",@CDM_Internal_External_Type");
                        }
                    }
                    if (CustomerInfo.CDM_Input_Source)
                    {
                        SQL.AppendLine(",@CDM_Input_Source");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_AC)
                    {
                        SQL.AppendLine(" ,@CDM_Parent_Bank_AC");
                    }
                    if (CustomerInfo.CDM_Bank_Group_AC)
                    {
                        SQL.AppendLine(" ,@CDM_Bank_Group_AC");
                    }
                    if (CustomerInfo.CDM_Counterparty_Code)
                    {
                        SQL.AppendLine(" ,@CDM_Counterparty_Code ");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_Name)
                    {
                        SQL.AppendLine(" ,@CDM_Parent_Bank_Name");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Name)
                    {
                        SQL.AppendLine(" ,@CDM_Bank_Group_Name");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_Id)
                    {
                        SQL.AppendLine(" ,@CDM_Parent_Bank_Id");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Id)
                    {
                        SQL.AppendLine(",@CDM_Bank_Group_Id");
                    }
                    if (CustomerInfo.CDM_AIO_Account_No)
                    {
                        SQL.AppendLine(",@CDM_AIO_Account_No");
                    }


                    if (CustomerInfo.CDM_Swift_Msg_YN)
                    {
                        SQL.AppendLine(",@CDM_Swift_Msg_YN");
                    }
                    if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                    {
                        SQL.AppendLine(",@CDM_HKMA_Cust_Type_Code");
                    }
                    if (CustomerInfo.Customer_Party_GL_Code)
                    {
                        SQL.AppendLine(",@Customer_Party_GL_Code");
                    }
                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        && CustomerInfo.Limit_Status_Indicator)
                    {
                        SQL.AppendLine(",@Limit_Status_Indicator ");
                    }


                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup",
                       Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                       &&
                       PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup",
                       Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"))
                    {
                        SQL.AppendLine(" ,@CDM_Professional_Investor_YN  ");
                        SQL.AppendLine(" ,@CDM_Without_Personal_Guarantor_YN ");                        
                        SQL.AppendLine(" ,@CDM_Loan_Purpose");
                        SQL.AppendLine(" ,@CDM_Base_Rate_Interest_Spread");
                        SQL.AppendLine(" ,@CDM_Loan_scheme");
                        SQL.AppendLine(" ,@CDM_New_Loan_drawdown_Remark");
                    }

                    if (CustomerInfo.CDM_Account_Approver)
                    {
                        SQL.AppendLine(" ,@CDM_Account_Approver");
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        if (CustomerInfo.CDM_Relationship_No_1)
                        {
                            // The relationship values repeat both the entity setting and the
                            // individual flags of the column list.
                            SQL.AppendLine(" ,@CDM_Relationship_No_1");
                        }
                        if (CustomerInfo.CDM_Relationship_No_2)
                        {
                            SQL.AppendLine(" ,@CDM_Relationship_No_2");
                        }
                        if (CustomerInfo.CDM_Relationship_No_3)
                        {
                            SQL.AppendLine(" ,@CDM_Relationship_No_3");
                        }
                        if (CustomerInfo.CDM_Relationship_No_4)
                        {
                            SQL.AppendLine(" ,@CDM_Relationship_No_4");
                        }
                        if (CustomerInfo.CDM_Relationship_No_5)
                        {
                            SQL.AppendLine(" ,@CDM_Relationship_No_5");
                        }

                    }
                    if (CustomerInfo.CDM_Salutation)
                    {
                        SQL.AppendLine(" ,@CDM_Salutation");
                    }
                    if (CustomerInfo.CDM_NameThai_Salutation)
                    {
                        SQL.AppendLine(" ,@CDM_NameThai_Salutation");
                    }
                    if (CustomerInfo.CDM_External_Id_6)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_6");
                    }
                    if (CustomerInfo.CDM_External_Id_7)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_7 ");
                    }

                    if (CustomerInfo.CDM_External_Id_8)
                    {
                        SQL.AppendLine(" ,@CDM_External_Id_8");
                    }

                    if (CustomerInfo.CDM_Doc_Delivery)
                    {
                        SQL.AppendLine(",@CDM_Doc_Delivery");
                    }
                    if (CustomerInfo.Doc_Delivery_YN)
                    {
                        SQL.AppendLine(",@Doc_Delivery_YN");
                    }

                    if (CustomerInfo.CDM_TLT_Id)
                    {
                        SQL.AppendLine(",@CDM_TLT_Id");
                    }

                    if (CustomerInfo.CDM_CDS_Account_No)
                    {
                        SQL.AppendLine(",@CDM_CDS_Account_No ");
                    }
                    if (CustomerInfo.CDM_GIA_Account_No)
                    {
                        SQL.AppendLine(",@CDM_GIA_Account_No ");
                    }
                    if (CustomerInfo.CDM_Client_Code)
                    {
                        SQL.AppendLine(",@CDM_Client_Code ");
                    }

                    if (CustomerInfo.CDM_SG_Code)
                    {
                        SQL.AppendLine(",@CDM_SG_Code ");
                    }

                    if (CustomerInfo.CDM_Suspension_Remark)
                    {
                        SQL.AppendLine(",@CDM_Suspension_Remark ");
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag",
                       Convert.ToInt32(CustManager.Customer_Entity_Id), "") && CustomerInfo.CDM_CDT_YN)
                    {
                        // The CDT value needs the same boolean setting and flag pair as its
                        // column.
                        SQL.AppendLine(",@CDM_CDT_YN ");
                    }

                    if (CustomerInfo.CDM_PEP_YN)
                    {
                        SQL.AppendLine(",@CDM_PEP_YN ");
                    }

                    if (CustomerInfo.CDM_FATCA)
                    {
                        SQL.AppendLine(",@CDM_FATCA_YN ");
                    }

                    if (CustomerInfo.CDM_Vulnerable)
                    {
                        SQL.AppendLine(",@CDM_Vulnerable ");
                    }

                    // This is always present, matching the unconditional column at line 450.
                    SQL.AppendLine(",@CDM_CIES_No ");


                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAgreementTenureAtCustomerAccountLevel",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustomerInfo.CDM_Agreement_Tenure)
                        {
                            // The tenure and end-date values sit inside the same setting test as
                            // their columns.
                            SQL.AppendLine(",@CDM_Agreement_Tenure ");
                        }
                        if (CustomerInfo.CDM_Agreement_End_Date)
                        {
                            SQL.AppendLine(",@CDM_Agreement_End_Date ");
                        }
                    }
                    /* PortFolioFlag */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePortFolioMappingFlagOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(",@CDM_PortFolioAccMap ");
                    }

                    /* IA */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowIAOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(",@CDM_IA ");
                    }

                    /* AM */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowAMOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(",@CDM_AM ");
                    }

                    /* DAC */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDACOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(",@CDM_DAC ");
                    }

                    /* Lombard , Email Indemnity , Call Indemnity , KYC Expiry */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // The four values keep the column order: Lombard, email indemnity, call
                        // indemnity, KYC expiry.
                        SQL.AppendLine(",@CDM_Lombard_YN ");
                        SQL.AppendLine(",@CDM_Email_Indemnity_YN ");
                        SQL.AppendLine(",@CDM_Call_Indemnity_YN ");
                        SQL.AppendLine(",@CDM_KYC_Expiry_Date ");
                    }

                    /* Limit Check Basis */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckBasisOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(", @CDM_Limit_Check_Basis");
                    }

                    /* Source Branch */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSourceBranchOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(", @CDM_Source_Branch");
                    }

                    /* Booking Center */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBookingCenterOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // The region value comes last, matching CDM_Region, the last column in the
                        // list.
                        SQL.AppendLine(", @CDM_Region");
                    }

                    // Closes the VALUES list. An INSERT needs no WHERE clause, so the statement
                    // text ends here.
                    SQL.AppendLine(" )");
                    // The parameters are created by name. Every name used in the SQL needs a slot
                    // with the same name, but slots for columns that were left out may still be
                    // filled.
                    oParamValues[0] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);
                    oParamValues[1] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName, DbType.String);
                    oParamValues[2] = oConn.GetINParameter("@Signatory_Relationship1", CustManager.Signatory_Relationship1, DbType.String);
                    oParamValues[3] = oConn.GetINParameter("@Signatory_Relationship2", CustManager.Signatory_Relationship2, DbType.String);
                    oParamValues[4] = oConn.GetINParameter("@Signatory_Relationship3", CustManager.Signatory_Relationship3, DbType.String);
                    oParamValues[5] = oConn.GetINParameter("@Signatory_Relationship4", CustManager.Signatory_Relationship4, DbType.String);
                    oParamValues[6] = oConn.GetINParameter("@Signatory_Relationship5", CustManager.Signatory_Relationship5, DbType.String);
                    oParamValues[7] = oConn.GetINParameter("@Active_YN", CustManager.Active_YN, DbType.String);
                    oParamValues[8] = oConn.GetINParameter("@Verified_YN", CustManager.Verified_YN, DbType.String);
                    oParamValues[9] = oConn.GetINParameter("@CDM_Misc1", CustManager.CDM_Misc1, DbType.String);
                    oParamValues[10] = oConn.GetINParameter("@CDM_Misc2", CustManager.CDM_Misc2, DbType.String);
                    oParamValues[11] = oConn.GetINParameter("@CDM_Misc3", CustManager.CDM_Misc3, DbType.String);
                    oParamValues[12] = oConn.GetINParameter("@CDM_Misc4", CustManager.CDM_Misc4, DbType.String);
                    oParamValues[13] = oConn.GetINParameter("@CDM_Misc5", CustManager.CDM_Misc5, DbType.String);
                    // Slots 14 to 70 are filled on every insert, even when the flags have kept
                    // their columns out of the SQL.
                    oParamValues[14] = oConn.GetINParameter("@ReturnedMail_YN", CustManager.ReturnedMail_YN, DbType.String);
                    // The INSERT takes the entity id from CDM_Customer_Entity_Id. The UPDATE
                    // branch binds the same parameter name from Customer_Entity_Id.
                    oParamValues[15] = oConn.GetINParameter("@CDM_Customer_Entity_Id", CustManager.CDM_Customer_Entity_Id.ToString(), DbType.String);
                    oParamValues[16] = oConn.GetINParameter("@CDM_External_Id_1", CustManager.External_Id_1, DbType.String);
                    oParamValues[17] = oConn.GetINParameter("@CDM_External_Id_2", CustManager.External_Id_2, DbType.String);
                    oParamValues[18] = oConn.GetINParameter("@CDM_External_Id_3", CustManager.External_Id_3, DbType.String);
                    oParamValues[19] = oConn.GetINParameter("@CDM_External_Id_4", CustManager.External_Id_4, DbType.String);
                    oParamValues[20] = oConn.GetINParameter("@CDM_External_Id_5", CustManager.External_Id_5, DbType.String);
                    // Date 3 takes slot 21, and dates 1 and 2 take slots 22 and 23. The UPDATE
                    // branch fills 21 to 25 in date order. Each date goes through plain ToString,
                    // with none of the Core_Date helpers used for the end date or the KYC date.
                    oParamValues[22] = oConn.GetINParameter("@CDM_MiscDate1", CustManager.CDM_MiscDate1.ToString(), DbType.String);
                    oParamValues[23] = oConn.GetINParameter("@CDM_MiscDate2", CustManager.CDM_MiscDate2.ToString(), DbType.String);
                    oParamValues[21] = oConn.GetINParameter("@CDM_MiscDate3", CustManager.CDM_MiscDate3.ToString(), DbType.String);
                    oParamValues[24] = oConn.GetINParameter("@CDM_MiscDate4", CustManager.CDM_MiscDate4.ToString(), DbType.String);
                    oParamValues[25] = oConn.GetINParameter("@CDM_MiscDate5", CustManager.CDM_MiscDate5.ToString(), DbType.String);
                    oParamValues[26] = oConn.GetINParameter("@CDM_MiscShort1", CustManager.CDM_MiscShort1, DbType.String);
                    oParamValues[27] = oConn.GetINParameter("@CDM_MiscShort2", CustManager.CDM_MiscShort2, DbType.String);
                    oParamValues[28] = oConn.GetINParameter("@CDM_MiscShort3", CustManager.CDM_MiscShort3, DbType.String);
                    oParamValues[29] = oConn.GetINParameter("@CDM_MiscShort4", CustManager.CDM_MiscShort4, DbType.String);
                    oParamValues[30] = oConn.GetINParameter("@CDM_MiscShort5", CustManager.CDM_MiscShort5, DbType.String);
                    oParamValues[31] = oConn.GetINParameter("@CDM_MiscLong1", CustManager.CDM_MiscLong1, DbType.String);
                    oParamValues[32] = oConn.GetINParameter("@CDM_MiscLong2", CustManager.CDM_MiscLong2, DbType.String);
                    oParamValues[33] = oConn.GetINParameter("@CDM_MiscLong3", CustManager.CDM_MiscLong3, DbType.String);
                    oParamValues[34] = oConn.GetINParameter("@CDM_MiscLong4", CustManager.CDM_MiscLong4, DbType.String);
                    oParamValues[35] = oConn.GetINParameter("@CDM_MiscLong5", CustManager.CDM_MiscLong5, DbType.String);
                    // Slots 36 to 44 hold the nine extra-field values. They are filled even when
                    // CaptureExtraFieldsInCustomerSetup is off.
                    oParamValues[36] = oConn.GetINParameter("@Doc_Issue_Country", CustManager.Doc_Issue_Country, DbType.String);
                    oParamValues[37] = oConn.GetINParameter("@Affiliate_code", CustManager.Affiliate_code, DbType.String);
                    oParamValues[38] = oConn.GetINParameter("@Loan_grade", CustManager.Loan_grade, DbType.String);
                    oParamValues[39] = oConn.GetINParameter("@Borrower_grade", CustManager.Borrower_grade, DbType.String);
                    oParamValues[40] = oConn.GetINParameter("@Connected_lending_party_indicator", CustManager.Connected_lending_party_indicator, DbType.String);
                    oParamValues[41] = oConn.GetINParameter("@credit_ac_no", CustManager.credit_ac_no, DbType.String);
                    oParamValues[42] = oConn.GetINParameter("@EL_Per", CustManager.EL_Per, DbType.String);
                    oParamValues[43] = oConn.GetINParameter("@PD", CustManager.PD, DbType.String);
                    oParamValues[44] = oConn.GetINParameter("@Asset_Class_Code", CustManager.Asset_Class_Code, DbType.String);
                    // Bound whatever the internal/external type tests decide. The SQL refers to it
                    // only when those tests pass.
                    oParamValues[45] = oConn.GetINParameter("@CDM_Internal_External_Type", CustManager.CDM_Internal_External_Type, DbType.String);
                    oParamValues[46] = oConn.GetINParameter("@CDM_Input_Source", CustManager.CDM_Input_Source, DbType.String);
                    oParamValues[47] = oConn.GetINParameter("@CDM_Parent_Bank_AC", CustManager.CDM_Parent_Bank_AC, DbType.String);
                    oParamValues[48] = oConn.GetINParameter("@CDM_Bank_Group_AC", CustManager.CDM_Bank_Group_AC, DbType.String);
                    oParamValues[49] = oConn.GetINParameter("@CDM_Counterparty_Code", CustManager.CDM_Counterparty_Code, DbType.String);
                    oParamValues[50] = oConn.GetINParameter("@CDM_Parent_Bank_Name", CustManager.CDM_Parent_Bank_Name, DbType.String);
                    oParamValues[51] = oConn.GetINParameter("@CDM_Bank_Group_Name", CustManager.CDM_Bank_Group_Name, DbType.String);
                    // The parent bank id and bank group id are converted with ToString, so they
                    // are sent as text like the other values.
                    oParamValues[52] = oConn.GetINParameter("@CDM_Parent_Bank_Id", CustManager.CDM_Parent_Bank_Id.ToString(), DbType.String);
                    oParamValues[53] = oConn.GetINParameter("@CDM_Bank_Group_Id", CustManager.CDM_Bank_Group_Id.ToString(), DbType.String);
                    oParamValues[54] = oConn.GetINParameter("@CDM_AIO_Account_No", CustManager.CDM_AIO_Account_No, DbType.String);
                    oParamValues[55] = oConn.GetINParameter("@CDM_Swift_Msg_YN", CustManager.CDM_Swift_Msg_YN, DbType.String);
                    oParamValues[56] = oConn.GetINParameter("@CDM_HKMA_Cust_Type_Code", CustManager.CDM_HKMA_Cust_Type_Code, DbType.String);
                    oParamValues[57] = oConn.GetINParameter("@Customer_Party_GL_Code", CustManager.Customer_Party_GL_Code, DbType.String);
                    // The limit status value is bound even when the setting or the flag keeps its
                    // column out.
                    oParamValues[58] = oConn.GetINParameter("@Limit_Status_Indicator", CustManager.Limit_Status_Indicator, DbType.String);
                    // Slots 59 to 64 hold the six collateral values, in column order.
                    oParamValues[59] = oConn.GetINParameter("@CDM_Professional_Investor_YN", CustManager.CDM_Professional_Investor_YN, DbType.String);
                    oParamValues[60] = oConn.GetINParameter("@CDM_Without_Personal_Guarantor_YN", CustManager.CDM_Without_Personal_Guarantor_YN, DbType.String);
                    oParamValues[61] = oConn.GetINParameter("@CDM_Loan_Purpose", CustManager.CDM_Loan_Purpose, DbType.String);
                    oParamValues[62] = oConn.GetINParameter("@CDM_Base_Rate_Interest_Spread", CustManager.CDM_Base_Rate_Interest_Spread, DbType.String);
                    oParamValues[63] = oConn.GetINParameter("@CDM_Loan_scheme", CustManager.CDM_Loan_scheme, DbType.String);
                    oParamValues[64] = oConn.GetINParameter("@CDM_New_Loan_drawdown_Remark", CustManager.CDM_New_Loan_drawdown_Remark, DbType.String);
                    oParamValues[65] = oConn.GetINParameter("@CDM_Account_Approver", CustManager.CDM_Account_Approver, DbType.String);
                    
                    // Salutations and external ids 6 to 8 fill slots 66 to 70, the last slots
                    // bound without a condition before the flag-gated block.
                    oParamValues[66] = oConn.GetINParameter("@CDM_Salutation", CustManager.CDM_Salutation, DbType.String);
                    oParamValues[67] = oConn.GetINParameter("@CDM_NameThai_Salutation", CustManager.CDM_NameThai_Salutation, DbType.String);
                    oParamValues[68] = oConn.GetINParameter("@CDM_External_Id_6", CustManager.External_Id_6, DbType.String);
                    oParamValues[69] = oConn.GetINParameter("@CDM_External_Id_7", CustManager.External_Id_7, DbType.String);
                    oParamValues[70] = oConn.GetINParameter("@CDM_External_Id_8", CustManager.External_Id_8, DbType.String);
                    // From here on, a parameter is created only when its column was added. Its
                    // slot stays null otherwise.
                    if (CustomerInfo.CDM_Doc_Delivery)
                    {
                        // Document delivery takes slot 71 and its Y/N flag slot 72. When a flag is
                        // off, its slot stays null.
                        oParamValues[71] = oConn.GetINParameter("@CDM_Doc_Delivery", CustManager.CDM_Doc_Delivery, DbType.String);
                    }
                    if (CustomerInfo.Doc_Delivery_YN)
                    {
                        oParamValues[72] = oConn.GetINParameter("@Doc_Delivery_YN", CustManager.Doc_Delivery_YN, DbType.String);
                    }
                    if (CustomerInfo.CDM_TLT_Id)
                    {
                        oParamValues[73] = oConn.GetINParameter("@CDM_TLT_Id", CustManager.CDM_TLT_Id, DbType.String);
                    }

                    if (CustomerInfo.CDM_CDS_Account_No)
                    {
                        oParamValues[74] = oConn.GetINParameter("@CDM_CDS_Account_No", CustManager.CDM_CDS_Account_No, DbType.String);
                    }

                    if (CustomerInfo.CDM_GIA_Account_No)
                    {
                        oParamValues[75] = oConn.GetINParameter("@CDM_GIA_Account_No", CustManager.CDM_GIA_Account_No, DbType.String);
                    }

                    if (CustomerInfo.CDM_Client_Code)
                    {
                        oParamValues[76] = oConn.GetINParameter("@CDM_Client_Code", CustManager.CDM_Client_Code, DbType.String);
                    }
                    if (CustomerInfo.CDM_SG_Code)
                    {
                        oParamValues[77] = oConn.GetINParameter("@CDM_SG_Code", CustManager.CDM_SG_Code, DbType.String);
                    }
                    if (CustomerInfo.CDM_Suspension_Remark)
                    {
                        oParamValues[78] = oConn.GetINParameter("@CDM_Suspension_Remark", CustManager.CDM_Suspension_Remark, DbType.String);
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag",
                           Convert.ToInt32(CustManager.Customer_Entity_Id), "") && CustomerInfo.CDM_CDT_YN)
                    {
                        // Slot 79 depends on the same CaptureCDTFlag setting and flag pair as its
                        // column.
                        oParamValues[79] = oConn.GetINParameter("@CDM_CDT_YN", CustManager.CDM_CDT_YN, DbType.String);
                    }

                    if (CustomerInfo.CDM_PEP_YN)
                    {
                        // PEP takes slot 80 here. In the UPDATE branch it moves to 81.
                        oParamValues[80] = oConn.GetINParameter("@CDM_PEP_YN", CustManager.CDM_PEP_YN, DbType.String);
                    }

                    if (CustomerInfo.CDM_FATCA)
                    {
                        // The value for CDM_FATCA_YN is read from CustManager.CDM_FATCA.
                        oParamValues[81] = oConn.GetINParameter("@CDM_FATCA_YN", CustManager.CDM_FATCA, DbType.String);
                    }

                    if (CustomerInfo.CDM_Vulnerable)
                    {
                        oParamValues[82] = oConn.GetINParameter("@CDM_Vulnerable", CustManager.CDM_Vulnerable, DbType.String);
                    }

                    // Always bound, matching the always-present CIES column. The earlier null
                    // replacement ensures it is at least an empty string.
                    oParamValues[83] = oConn.GetINParameter("@CDM_CIES_No", CustManager.CDM_CIES_No, DbType.String);




                    // The parameter conditions mirror those of the column list, so each referenced
                    // name has a bound value.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAgreementTenureAtCustomerAccountLevel",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustomerInfo.CDM_Agreement_Tenure)
                        {
                            // Tenure is bound from the raw CustManager value, with no date
                            // formatting.
                            oParamValues[84] = oConn.GetINParameter("@CDM_Agreement_Tenure", CustManager.CDM_Agreement_Tenure, DbType.String);
                        }
                        if (CustomerInfo.CDM_Agreement_End_Date)
                        {
                            // The end date is passed through Core_Date.PelroRioDateTime as a
                            // string before binding, so the stored form depends on that helper's
                            // output.
                            oParamValues[85] = oConn.GetINParameter("@CDM_Agreement_End_Date", Core_Date.PelroRioDateTime(CustManager.CDM_Agreement_End_Date.ToString()), DbType.String);
                        }
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePortFolioMappingFlagOnAccountSetup",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // The portfolio mapping value is converted with ToString before binding.
                        oParamValues[86] = oConn.GetINParameter("@CDM_PortFolioAccMap", CustManager.CDM_PortFolioAccMap.ToString(), DbType.String);
                    }

                    /* IA */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowIAOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // A null IA value is stored as an empty string, not as NULL. The same rule
                        // applies to AM, DAC, the Lombard and indemnity flags, the KYC date, the
                        // limit check basis and the source branch.
                        if (CustManager.CDM_IA != null)
                        {
                            oParamValues[87] = oConn.GetINParameter("@CDM_IA", CustManager.CDM_IA.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[87] = oConn.GetINParameter("@CDM_IA", "", DbType.String);
                        }
                    }


                    /* AM */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowAMOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_AM != null)
                        {
                            oParamValues[88] = oConn.GetINParameter("@CDM_AM", CustManager.CDM_AM.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[88] = oConn.GetINParameter("@CDM_AM", "", DbType.String);
                        }
                    }

                    /* DAC */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDACOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_DAC != null)
                        {
                            oParamValues[89] = oConn.GetINParameter("@CDM_DAC", CustManager.CDM_DAC.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[89] = oConn.GetINParameter("@CDM_DAC", "", DbType.String);
                        }
                    }

                    /* Lombard , Email Indemnity , Call Indemnity , KYC Expiry */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_Lombard_YN != null)
                        {
                            // Lombard and the two indemnity flags are converted with ToString when
                            // present.
                            oParamValues[90] = oConn.GetINParameter("@CDM_Lombard_YN", CustManager.CDM_Lombard_YN.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[90] = oConn.GetINParameter("@CDM_Lombard_YN", "", DbType.String);
                        }
                        if (CustManager.CDM_Email_Indemnity_YN != null)
                        {
                            oParamValues[91] = oConn.GetINParameter("@CDM_Email_Indemnity_YN", CustManager.CDM_Email_Indemnity_YN.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[91] = oConn.GetINParameter("@CDM_Email_Indemnity_YN", "", DbType.String);
                        }
                        if (CustManager.CDM_Call_Indemnity_YN != null)
                        {
                            oParamValues[92] = oConn.GetINParameter("@CDM_Call_Indemnity_YN", CustManager.CDM_Call_Indemnity_YN.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[92] = oConn.GetINParameter("@CDM_Call_Indemnity_YN", "", DbType.String);
                        }
                        if (CustManager.CDM_KYC_Expiry_Date != null)
                        {
                            // The KYC expiry date is formatted with Core_Date.PelroRioDate,
                            // whereas the agreement end date uses PelroRioDateTime.
                            oParamValues[93] = oConn.GetINParameter("@CDM_KYC_Expiry_Date", Core_Date.PelroRioDate(CustManager.CDM_KYC_Expiry_Date.ToString()), DbType.String);

                        }
                        else
                        {
                            oParamValues[93] = oConn.GetINParameter("@CDM_KYC_Expiry_Date", "", DbType.String);
                        }
                    }

                    /* Limit Check Basis */
                    if (CustManager.CDM_Limit_Check_Basis != null)
                    {
                        // In this branch the limit check basis is bound with no setting test, so
                        // slot 94 is filled on every insert whether or not its column is present.
                        oParamValues[94] = oConn.GetINParameter("@CDM_Limit_Check_Basis", CustManager.CDM_Limit_Check_Basis.ToString(), DbType.String);
                    }
                    else
                    {
                        oParamValues[94] = oConn.GetINParameter("@CDM_Limit_Check_Basis", "", DbType.String);
                    }

                    /* Source Branch */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSourceBranchOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_Source_Branch != null)
                        {
                            oParamValues[95] = oConn.GetINParameter("@CDM_Source_Branch", CustManager.CDM_Source_Branch.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[95] = oConn.GetINParameter("@CDM_Source_Branch", "", DbType.String);
                        }
                    }

                    /* Booking Center */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBookingCenterOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // The bound value is the entity lookup result, which is empty when
                        // Entity_Master had no row.
                        oParamValues[96] = oConn.GetINParameter("@CDM_Region", bookingCenterfromEntity, DbType.String);
                    }

                }
                else if (option == InsertUpdateOptions.UPDATE)
                {
                    // The UPDATE rewrites the fixed columns every time. Optional columns change
                    // only when they appear in the SET list, so switched-off columns keep their
                    // stored values. The customer ID is never changed; it is used only in the
                    // WHERE clause.
                    action = "U";
                    // A new builder replaces the existence-check text, so the UPDATE starts from
                    // empty text.
                    SQL = new StringBuilder();
                    // The target is CustomerDetails_Misc in the customer database, written without
                    // an alias.
                    SQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc ");
                    SQL.AppendLine("SET ");
                    // Thirteen fixed assignments follow: name, five signatories, active, verified
                    // and five misc values.
                    SQL.AppendLine("CDM_CustomerName = @CustomerName,");
                    SQL.AppendLine("Signatory_Relationship1 = @Signatory_Relationship1 , ");
                    SQL.AppendLine("Signatory_Relationship2 = @Signatory_Relationship2 , ");
                    SQL.AppendLine("Signatory_Relationship3 = @Signatory_Relationship3 , ");
                    SQL.AppendLine("Signatory_Relationship4 = @Signatory_Relationship4 , ");
                    SQL.AppendLine("Signatory_Relationship5 = @Signatory_Relationship5 , ");
                    SQL.AppendLine("Active_YN =@Active_YN , ");
                    SQL.AppendLine("Verified_YN  =@Verified_YN , ");
                    SQL.AppendLine("CDM_Misc1 =@CDM_Misc1, ");
                    SQL.AppendLine("CDM_Misc2 =@CDM_Misc2, ");
                    SQL.AppendLine("CDM_Misc3 =@CDM_Misc3, ");
                    SQL.AppendLine("CDM_Misc4 =@CDM_Misc4, ");
                    // No trailing comma here, because every optional assignment below starts with
                    // its own comma.
                    SQL.AppendLine("CDM_Misc5 =@CDM_Misc5 ");

                    if (CustomerInfo.ReturnedMail_YN)
                    {
                        // Optional assignments use the same flags as the INSERT columns. A column
                        // whose flag is off keeps the value already stored in the row.
                        SQL.AppendLine(",ReturnedMail_YN= @ReturnedMail_YN");
                    }

                    if (CustomerInfo.CDM_Customer_Entity_Id)
                    {
                        // The value bound for this clause comes from Customer_Entity_Id.
                        SQL.AppendLine(", CDM_Customer_Entity_Id=@CDM_Customer_Entity_Id");
                    }
                    if (CustomerInfo.CDM_External_Id_1)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_1=@CDM_External_Id_1");
                    }
                    if (CustomerInfo.CDM_External_Id_2)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_2=@CDM_External_Id_2");
                    }
                    if (CustomerInfo.CDM_External_Id_3)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_3=@CDM_External_Id_3");
                    }
                    if (CustomerInfo.CDM_External_Id_4)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_4=@CDM_External_Id_4");
                    }
                    if (CustomerInfo.CDM_External_Id_5)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_5=@CDM_External_Id_5");
                    }

                    if (CustomerInfo.CDM_MiscDate1)
                    {
                        // Example: CDM_MiscDate1 flagged with a value binds the parameter. Flagged
                        // and null, it sets NULL. Not flagged, the stored date is left alone.
                        if (CustManager.CDM_MiscDate1 != null)
                        {
                            SQL.AppendLine(" ,CDM_MiscDate1=@CDM_MiscDate1");
                        }
                        else
                        {
                            // A null date sets the column to NULL directly, so an existing date is
                            // cleared rather than left in place.
                            SQL.AppendLine(" ,CDM_MiscDate1=NULL");
                        }
                    }
                    if (CustomerInfo.CDM_MiscDate2)
                    {
                        if (CustManager.CDM_MiscDate2 != null)
                        {
                            SQL.AppendLine(" ,CDM_MiscDate2=@CDM_MiscDate2");
                        }
                        else
                        {
                            SQL.AppendLine(" ,CDM_MiscDate2=NULL");
                        }
                    }
                    if (CustomerInfo.CDM_MiscDate3)
                    {
                        if (CustManager.CDM_MiscDate3 != null)
                        {
                            SQL.AppendLine(" ,CDM_MiscDate3=@CDM_MiscDate3");
                        }
                        else
                        {
                            SQL.AppendLine(" ,CDM_MiscDate3=NULL");
                        }
                    }
                    if (CustomerInfo.CDM_MiscDate4)
                    {
                        if (CustManager.CDM_MiscDate4 != null)
                        {
                            SQL.AppendLine(" ,CDM_MiscDate4=@CDM_MiscDate4");
                        }
                        else
                        {
                            SQL.AppendLine(" ,CDM_MiscDate4=NULL");
                        }
                    }
                    if (CustomerInfo.CDM_MiscDate5)
                    {
                        if (CustManager.CDM_MiscDate5 != null)
                        {
                            SQL.AppendLine(" ,CDM_MiscDate5=@CDM_MiscDate5");
                        }
                        else
                        {
                            SQL.AppendLine(" ,CDM_MiscDate5=NULL");
                        }
                    }

                    if (CustomerInfo.CDM_MiscShort1)
                    {
                        SQL.AppendLine(" ,CDM_MiscShort1=@CDM_MiscShort1");
                    }

                    if (CustomerInfo.CDM_MiscShort2)
                    {
                        SQL.AppendLine(" ,CDM_MiscShort2=@CDM_MiscShort2");
                    }
                    if (CustomerInfo.CDM_MiscShort3)
                    {
                        SQL.AppendLine(" ,CDM_MiscShort3=@CDM_MiscShort3");
                    }
                    if (CustomerInfo.CDM_MiscShort4)
                    {
                        SQL.AppendLine(" ,CDM_MiscShort4=@CDM_MiscShort4");
                    }
                    if (CustomerInfo.CDM_MiscShort5)
                    {
                        SQL.AppendLine(" ,CDM_MiscShort5=@CDM_MiscShort5");
                    }

                    if (CustomerInfo.CDM_MiscLong1)
                    {
                        SQL.AppendLine(" ,CDM_MiscLong1=@CDM_MiscLong1");
                    }
                    if (CustomerInfo.CDM_MiscLong2)
                    {
                        SQL.AppendLine(" ,CDM_MiscLong2=@CDM_MiscLong2");
                    }
                    if (CustomerInfo.CDM_MiscLong3)
                    {
                        SQL.AppendLine(" ,CDM_MiscLong3=@CDM_MiscLong3");
                    }
                    if (CustomerInfo.CDM_MiscLong4)
                    {
                        SQL.AppendLine(" ,CDM_MiscLong4=@CDM_MiscLong4");
                    }
                    if (CustomerInfo.CDM_MiscLong5)
                    {
                        SQL.AppendLine(" ,CDM_MiscLong5=@CDM_MiscLong5");
                    }
                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"))
                    {
                        // The nine extra fields are spread over three appended lines but remain
                        // one group under one setting.
                        SQL.AppendLine(",Doc_Issue_Country=@Doc_Issue_Country,Affiliate_code=@Affiliate_code");
                        SQL.AppendLine(" , Loan_grade=@Loan_grade,Borrower_grade=@Borrower_grade,Connected_lending_party_indicator=@Connected_lending_party_indicator ");
                        SQL.AppendLine(" ,credit_ac_no=@credit_ac_no,EL_Per=@EL_Per,PD=@PD,Asset_Class_Code=@Asset_Class_Code");

                    }
                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != "" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerAsPriceProvider",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""))
                    {
                        if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        || (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerAsPriceProvider",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_Internal_External_Type))
                        {
                            // The same two-way rule as in the INSERT decides whether the type is
                            // overwritten.
                            SQL.AppendLine(",CDM_Internal_External_Type=@CDM_Internal_External_Type");
                        }
                    }
                    if (CustomerInfo.CDM_Input_Source)
                    {
                        SQL.AppendLine(",CDM_Input_Source=@CDM_Input_Source");
                    }
                    // CDM_Update_Source appears only in the UPDATE. The INSERT writes
                    // CDM_Input_Source instead.
                    if (CustomerInfo.CDM_Update_Source)
                    {
                        // This clause has its own CustomerInfo flag. Its value sits in slot 80,
                        // which is why every later UPDATE slot is one higher than in the INSERT.
                        SQL.AppendLine(",CDM_Update_Source=@CDM_Update_Source");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_AC)
                    {
                        SQL.AppendLine(" ,CDM_Parent_Bank_AC=@CDM_Parent_Bank_AC");
                    }
                    if (CustomerInfo.CDM_Bank_Group_AC)
                    {
                        SQL.AppendLine(" ,CDM_Bank_Group_AC=@CDM_Bank_Group_AC");
                    }
                    if (CustomerInfo.CDM_Counterparty_Code)
                    {
                        SQL.AppendLine(" ,CDM_Counterparty_Code=@CDM_Counterparty_Code ");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_Name)
                    {
                        SQL.AppendLine(" ,CDM_Parent_Bank_Name=@CDM_Parent_Bank_Name");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Name)
                    {
                        SQL.AppendLine(" ,CDM_Bank_Group_Name=@CDM_Bank_Group_Name");
                    }
                    if (CustomerInfo.CDM_Parent_Bank_Id)
                    {
                        SQL.AppendLine(" ,CDM_Parent_Bank_Id=@CDM_Parent_Bank_Id");
                    }
                    if (CustomerInfo.CDM_Bank_Group_Id)
                    {
                        SQL.AppendLine(",CDM_Bank_Group_Id=@CDM_Bank_Group_Id");
                    }
                    if (CustomerInfo.CDM_AIO_Account_No)
                    {
                        SQL.AppendLine(",CDM_AIO_Account_No=@CDM_AIO_Account_No");
                    }


                    if (CustomerInfo.CDM_Swift_Msg_YN)
                    {
                        SQL.AppendLine(",CDM_Swift_Msg_YN=@CDM_Swift_Msg_YN");
                    }
                    if (CustomerInfo.CDM_HKMA_Cust_Type_Code)
                    {
                        SQL.AppendLine(",CDM_HKMA_Cust_Type_Code=@CDM_HKMA_Cust_Type_Code");
                    }
                    if (CustomerInfo.Customer_Party_GL_Code)
                    {
                        SQL.AppendLine(",Customer_Party_GL_Code=@Customer_Party_GL_Code");
                    }
                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                        && CustomerInfo.Limit_Status_Indicator)
                    {
                        // Example: with UseLimitStatusIndicatorForCustomer set to N, the indicator
                        // keeps its stored value whatever the flag says.
                        SQL.AppendLine(",Limit_Status_Indicator =@Limit_Status_Indicator ");
                    }

                    if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup",
                       Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                       &&
                       PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup",
                       Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y"))
                    {
                        // All six collateral fields are overwritten together when the setting
                        // starts with Y.
                        SQL.AppendLine(" ,CDM_Professional_Investor_YN=@CDM_Professional_Investor_YN  ");
                        SQL.AppendLine(" ,CDM_Without_Personal_Guarantor_YN=@CDM_Without_Personal_Guarantor_YN");
                        SQL.AppendLine(" ,CDM_Loan_Purpose=@CDM_Loan_Purpose");
                        SQL.AppendLine(" ,CDM_Base_Rate_Interest_Spread=@CDM_Base_Rate_Interest_Spread");
                        SQL.AppendLine(" ,CDM_Loan_scheme=@CDM_Loan_scheme");
                        SQL.AppendLine(" ,CDM_New_Loan_drawdown_Remark=@CDM_New_Loan_drawdown_Remark");
                    }

                    if (CustomerInfo.CDM_Account_Approver)
                    {
                        SQL.AppendLine(" ,CDM_Account_Approver=@CDM_Account_Approver");
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") != ""
                        &&
                        PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        if (CustomerInfo.CDM_Relationship_No_1)
                        {
                            // Relationship numbers are overwritten only for the flags that are
                            // set, and only inside the EBBS setting test.
                            SQL.AppendLine(" ,CDM_Relationship_No_1=@CDM_Relationship_No_1");
                        }
                        if (CustomerInfo.CDM_Relationship_No_2)
                        {
                            SQL.AppendLine(" ,CDM_Relationship_No_2=@CDM_Relationship_No_2");
                        }
                        if (CustomerInfo.CDM_Relationship_No_3)
                        {
                            SQL.AppendLine(" ,CDM_Relationship_No_3=@CDM_Relationship_No_3");
                        }
                        if (CustomerInfo.CDM_Relationship_No_4)
                        {
                            SQL.AppendLine(" ,CDM_Relationship_No_4=@CDM_Relationship_No_4");
                        }
                        if (CustomerInfo.CDM_Relationship_No_5)
                        {
                            SQL.AppendLine(" ,CDM_Relationship_No_5=@CDM_Relationship_No_5");
                        }

                    }
                    if (CustomerInfo.CDM_Salutation)
                    {
                        SQL.AppendLine(" ,CDM_Salutation=@CDM_Salutation");
                    }
                    if (CustomerInfo.CDM_NameThai_Salutation)
                    {
                        SQL.AppendLine(" ,CDM_NameThai_Salutation=@CDM_NameThai_Salutation");
                    }
                    if (CustomerInfo.CDM_External_Id_6)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_6=@CDM_External_Id_6");
                    }
                    if (CustomerInfo.CDM_External_Id_7)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_7=@CDM_External_Id_7 ");
                    }

                    if (CustomerInfo.CDM_External_Id_8)
                    {
                        SQL.AppendLine(" ,CDM_External_Id_8=@CDM_External_Id_8");
                    }

                    if (CustomerInfo.CDM_Doc_Delivery)
                    {
                        SQL.AppendLine(" ,CDM_Doc_Delivery=@CDM_Doc_Delivery");
                    }
                    if (CustomerInfo.Doc_Delivery_YN)
                    {
                        SQL.AppendLine(" ,Doc_Delivery_YN=@Doc_Delivery_YN");
                    }

                    if (CustomerInfo.CDM_TLT_Id)
                    {
                        SQL.AppendLine(" ,CDM_TLT_Id=@CDM_TLT_Id");
                    }

                    if (CustomerInfo.CDM_CDS_Account_No)
                    {
                        SQL.AppendLine(",CDM_CDS_Account_No = @CDM_CDS_Account_No ");
                    }
                    if (CustomerInfo.CDM_GIA_Account_No)
                    {
                        SQL.AppendLine(",CDM_GIA_Account_No = @CDM_GIA_Account_No ");
                    }
                    if (CustomerInfo.CDM_Client_Code)
                    {
                        SQL.AppendLine(",CDM_Client_Code = @CDM_Client_Code ");
                    }

                    if (CustomerInfo.CDM_SG_Code)
                    {
                        SQL.AppendLine(",CDM_SG_Code = @CDM_SG_Code ");
                    }

                    if (CustomerInfo.CDM_Suspension_Remark)
                    {
                        SQL.AppendLine(",CDM_Suspension_Remark = @CDM_Suspension_Remark ");
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), "") && CustomerInfo.CDM_CDT_YN)
                    {
                        // CDT needs both the boolean setting and the flag, as in the INSERT.
                        SQL.AppendLine(",CDM_CDT_YN = @CDM_CDT_YN ");
                    }

                    if (CustomerInfo.CDM_PEP_YN)
                    {
                        SQL.AppendLine(",CDM_PEP_YN = @CDM_PEP_YN ");
                    }

                    if (CustomerInfo.CDM_FATCA)
                    {
                        SQL.AppendLine(",CDM_FATCA_YN = @CDM_FATCA_YN ");
                    }

                    if (CustomerInfo.CDM_Vulnerable)
                    {
                        SQL.AppendLine(",CDM_Vulnerable = @CDM_Vulnerable ");
                    }
                    // This is always assigned, so an UPDATE with a null CIES number clears it to
                    // an empty string (see line 43).
                    SQL.AppendLine(",CDM_CIES_No = @CDM_CIES_No ");


                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAgreementTenureAtCustomerAccountLevel",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustomerInfo.CDM_Agreement_Tenure)
                        {
                            // With the tenure setting off, neither tenure nor end date is touched,
                            // even if their flags are set.
                            SQL.AppendLine(",CDM_Agreement_Tenure = @CDM_Agreement_Tenure ");
                        }
                        if (CustomerInfo.CDM_Agreement_End_Date)
                        {
                            SQL.AppendLine(",CDM_Agreement_End_Date= @CDM_Agreement_End_Date ");
                        }
                    }

                    /* PortFolioFlag */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePortFolioMappingFlagOnAccountSetup",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Portfolio map, IA, AM and DAC are overwritten whenever their boolean
                        // settings are on, with no CustomerInfo flag involved.
                        SQL.AppendLine(",CDM_PortFolioAccMap = @CDM_PortFolioAccMap ");
                    }

                    /* IA */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowIAOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(",CDM_IA = @CDM_IA ");
                    }

                    /* AM */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowAMOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(",CDM_AM = @CDM_AM ");
                    }

                    /* DAC */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDACOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(",CDM_DAC = @CDM_DAC ");
                    }

                    /* Lombard , Email Indemnity , Call Indemnity , KYC Expiry */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Lombard, both indemnity flags and the KYC expiry date are overwritten
                        // together under one setting.
                        SQL.AppendLine(",CDM_Lombard_YN = @CDM_Lombard_YN ");
                        SQL.AppendLine(",CDM_Email_Indemnity_YN = @CDM_Email_Indemnity_YN ");
                        SQL.AppendLine(",CDM_Call_Indemnity_YN = @CDM_Call_Indemnity_YN ");
                        SQL.AppendLine(",CDM_KYC_Expiry_Date = @CDM_KYC_Expiry_Date ");
                    }

                    /* Limit Check Basis */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckBasisOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Unlike the INSERT branch, the UPDATE binds the limit check basis only
                        // under this same setting.
                        SQL.AppendLine(",CDM_Limit_Check_Basis = @CDM_Limit_Check_Basis ");
                    }

                    /* Source Branch */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSourceBranchOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        SQL.AppendLine(", CDM_Source_Branch = @CDM_Source_Branch");
                    }

                    /* Booking Center */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBookingCenterOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // The region is overwritten with the entity's current booking centre, not
                        // with anything supplied in CustManager.
                        SQL.AppendLine(",CDM_Region = @CDM_Region ");
                    }

                    // The WHERE clause uses the same CustomerID string as the existence check, so
                    // the row found there is the one updated.
                    SQL.AppendLine(" WHERE CDM_Customer_ID = @CustomerID ");

                    // Slots 0 to 70 repeat the INSERT's bindings, except for the entity id source
                    // and the order of the date slots.
                    oParamValues[0] = oConn.GetINParameter("@CustomerID", CustManager.CustomerID.ToString(), DbType.String);
                    oParamValues[1] = oConn.GetINParameter("@CustomerName", CustManager.CustomerName, DbType.String);
                    oParamValues[2] = oConn.GetINParameter("@Signatory_Relationship1", CustManager.Signatory_Relationship1, DbType.String);
                    oParamValues[3] = oConn.GetINParameter("@Signatory_Relationship2", CustManager.Signatory_Relationship2, DbType.String);
                    oParamValues[4] = oConn.GetINParameter("@Signatory_Relationship3", CustManager.Signatory_Relationship3, DbType.String);
                    oParamValues[5] = oConn.GetINParameter("@Signatory_Relationship4", CustManager.Signatory_Relationship4, DbType.String);
                    oParamValues[6] = oConn.GetINParameter("@Signatory_Relationship5", CustManager.Signatory_Relationship5, DbType.String);
                    oParamValues[7] = oConn.GetINParameter("@Active_YN", CustManager.Active_YN, DbType.String);
                    oParamValues[8] = oConn.GetINParameter("@Verified_YN", CustManager.Verified_YN, DbType.String);
                    oParamValues[9] = oConn.GetINParameter("@CDM_Misc1", CustManager.CDM_Misc1, DbType.String);
                    oParamValues[10] = oConn.GetINParameter("@CDM_Misc2", CustManager.CDM_Misc2, DbType.String);
                    oParamValues[11] = oConn.GetINParameter("@CDM_Misc3", CustManager.CDM_Misc3, DbType.String);
                    oParamValues[12] = oConn.GetINParameter("@CDM_Misc4", CustManager.CDM_Misc4, DbType.String);
                    oParamValues[13] = oConn.GetINParameter("@CDM_Misc5", CustManager.CDM_Misc5, DbType.String);
                    oParamValues[14] = oConn.GetINParameter("@ReturnedMail_YN", CustManager.ReturnedMail_YN, DbType.String);
                    // The entity id bound here comes from Customer_Entity_Id and is sent as a
                    // string.
                    oParamValues[15] = oConn.GetINParameter("@CDM_Customer_Entity_Id", CustManager.Customer_Entity_Id.ToString(), DbType.String);
                    oParamValues[16] = oConn.GetINParameter("@CDM_External_Id_1", CustManager.External_Id_1, DbType.String);
                    oParamValues[17] = oConn.GetINParameter("@CDM_External_Id_2", CustManager.External_Id_2, DbType.String);
                    oParamValues[18] = oConn.GetINParameter("@CDM_External_Id_3", CustManager.External_Id_3, DbType.String);
                    oParamValues[19] = oConn.GetINParameter("@CDM_External_Id_4", CustManager.External_Id_4, DbType.String);
                    oParamValues[20] = oConn.GetINParameter("@CDM_External_Id_5", CustManager.External_Id_5, DbType.String);
                    // Dates 1 to 5 take slots 21 to 25 in order. A null date is still bound here,
                    // even though the SQL then assigns NULL directly and does not refer to it.
                    oParamValues[21] = oConn.GetINParameter("@CDM_MiscDate1", CustManager.CDM_MiscDate1.ToString(), DbType.String);
                    oParamValues[22] = oConn.GetINParameter("@CDM_MiscDate2", CustManager.CDM_MiscDate2.ToString(), DbType.String);
                    oParamValues[23] = oConn.GetINParameter("@CDM_MiscDate3", CustManager.CDM_MiscDate3.ToString(), DbType.String);
                    oParamValues[24] = oConn.GetINParameter("@CDM_MiscDate4", CustManager.CDM_MiscDate4.ToString(), DbType.String);
                    oParamValues[25] = oConn.GetINParameter("@CDM_MiscDate5", CustManager.CDM_MiscDate5.ToString(), DbType.String);
                    oParamValues[26] = oConn.GetINParameter("@CDM_MiscShort1", CustManager.CDM_MiscShort1, DbType.String);
                    oParamValues[27] = oConn.GetINParameter("@CDM_MiscShort2", CustManager.CDM_MiscShort2, DbType.String);
                    oParamValues[28] = oConn.GetINParameter("@CDM_MiscShort3", CustManager.CDM_MiscShort3, DbType.String);
                    oParamValues[29] = oConn.GetINParameter("@CDM_MiscShort4", CustManager.CDM_MiscShort4, DbType.String);
                    oParamValues[30] = oConn.GetINParameter("@CDM_MiscShort5", CustManager.CDM_MiscShort5, DbType.String);
                    oParamValues[31] = oConn.GetINParameter("@CDM_MiscLong1", CustManager.CDM_MiscLong1, DbType.String);
                    oParamValues[32] = oConn.GetINParameter("@CDM_MiscLong2", CustManager.CDM_MiscLong2, DbType.String);
                    oParamValues[33] = oConn.GetINParameter("@CDM_MiscLong3", CustManager.CDM_MiscLong3, DbType.String);
                    oParamValues[34] = oConn.GetINParameter("@CDM_MiscLong4", CustManager.CDM_MiscLong4, DbType.String);
                    oParamValues[35] = oConn.GetINParameter("@CDM_MiscLong5", CustManager.CDM_MiscLong5, DbType.String);
                    oParamValues[36] = oConn.GetINParameter("@Doc_Issue_Country", CustManager.Doc_Issue_Country, DbType.String);
                    oParamValues[37] = oConn.GetINParameter("@Affiliate_code", CustManager.Affiliate_code, DbType.String);
                    oParamValues[38] = oConn.GetINParameter("@Loan_grade", CustManager.Loan_grade, DbType.String);
                    oParamValues[39] = oConn.GetINParameter("@Borrower_grade", CustManager.Borrower_grade, DbType.String);
                    oParamValues[40] = oConn.GetINParameter("@Connected_lending_party_indicator", CustManager.Connected_lending_party_indicator, DbType.String);
                    oParamValues[41] = oConn.GetINParameter("@credit_ac_no", CustManager.credit_ac_no, DbType.String);
                    oParamValues[42] = oConn.GetINParameter("@EL_Per", CustManager.EL_Per, DbType.String);
                    oParamValues[43] = oConn.GetINParameter("@PD", CustManager.PD, DbType.String);
                    oParamValues[44] = oConn.GetINParameter("@Asset_Class_Code", CustManager.Asset_Class_Code, DbType.String);
                    oParamValues[45] = oConn.GetINParameter("@CDM_Internal_External_Type", CustManager.CDM_Internal_External_Type, DbType.String);
                    oParamValues[46] = oConn.GetINParameter("@CDM_Input_Source ", CustManager.CDM_Input_Source, DbType.String);
                    oParamValues[47] = oConn.GetINParameter("@CDM_Parent_Bank_AC", CustManager.CDM_Parent_Bank_AC, DbType.String);
                    oParamValues[48] = oConn.GetINParameter("@CDM_Bank_Group_AC", CustManager.CDM_Bank_Group_AC, DbType.String);
                    oParamValues[49] = oConn.GetINParameter("@CDM_Counterparty_Code", CustManager.CDM_Counterparty_Code, DbType.String);
                    oParamValues[50] = oConn.GetINParameter("@CDM_Parent_Bank_Name", CustManager.CDM_Parent_Bank_Name, DbType.String);
                    oParamValues[51] = oConn.GetINParameter("@CDM_Bank_Group_Name", CustManager.CDM_Bank_Group_Name, DbType.String);
                    // The ids are bound through ToString, as in the INSERT.
                    oParamValues[52] = oConn.GetINParameter("@CDM_Parent_Bank_Id", CustManager.CDM_Parent_Bank_Id.ToString(), DbType.String);
                    oParamValues[53] = oConn.GetINParameter("@CDM_Bank_Group_Id", CustManager.CDM_Bank_Group_Id.ToString(), DbType.String);
                    oParamValues[54] = oConn.GetINParameter("@CDM_AIO_Account_No", CustManager.CDM_AIO_Account_No, DbType.String);
                    oParamValues[55] = oConn.GetINParameter("@CDM_Swift_Msg_YN", CustManager.CDM_Swift_Msg_YN, DbType.String);
                    oParamValues[56] = oConn.GetINParameter("@CDM_HKMA_Cust_Type_Code", CustManager.CDM_HKMA_Cust_Type_Code, DbType.String);
                    oParamValues[57] = oConn.GetINParameter("@Customer_Party_GL_Code", CustManager.Customer_Party_GL_Code, DbType.String);
                    oParamValues[58] = oConn.GetINParameter("@Limit_Status_Indicator", CustManager.Limit_Status_Indicator, DbType.String);
                    oParamValues[59] = oConn.GetINParameter("@CDM_Professional_Investor_YN", CustManager.CDM_Professional_Investor_YN, DbType.String);
                    oParamValues[60] = oConn.GetINParameter("@CDM_Without_Personal_Guarantor_YN", CustManager.CDM_Without_Personal_Guarantor_YN, DbType.String);
                    oParamValues[61] = oConn.GetINParameter("@CDM_Loan_Purpose", CustManager.CDM_Loan_Purpose, DbType.String);
                    oParamValues[62] = oConn.GetINParameter("@CDM_Base_Rate_Interest_Spread", CustManager.CDM_Base_Rate_Interest_Spread, DbType.String);
                    oParamValues[63] = oConn.GetINParameter("@CDM_Loan_scheme", CustManager.CDM_Loan_scheme, DbType.String);
                    oParamValues[64] = oConn.GetINParameter("@CDM_New_Loan_drawdown_Remark", CustManager.CDM_New_Loan_drawdown_Remark, DbType.String);
                    oParamValues[65] = oConn.GetINParameter("@CDM_Account_Approver", CustManager.CDM_Account_Approver, DbType.String);

                    oParamValues[66] = oConn.GetINParameter("@CDM_Salutation", CustManager.CDM_Salutation, DbType.String);
                    oParamValues[67] = oConn.GetINParameter("@CDM_NameThai_Salutation", CustManager.CDM_NameThai_Salutation, DbType.String);
                    oParamValues[68] = oConn.GetINParameter("@CDM_External_Id_6", CustManager.External_Id_6, DbType.String);
                    oParamValues[69] = oConn.GetINParameter("@CDM_External_Id_7", CustManager.External_Id_7, DbType.String);
                    oParamValues[70] = oConn.GetINParameter("@CDM_External_Id_8", CustManager.External_Id_8, DbType.String);
                    // The flag-gated bindings from document delivery onward use the same slots, 71
                    // to 79, as the INSERT.
                    if (CustomerInfo.CDM_Doc_Delivery)
                    {
                        oParamValues[71] = oConn.GetINParameter("@CDM_Doc_Delivery", CustManager.CDM_Doc_Delivery, DbType.String);
                    }
                    if (CustomerInfo.Doc_Delivery_YN)
                    {
                        oParamValues[72] = oConn.GetINParameter("@Doc_Delivery_YN", CustManager.Doc_Delivery_YN, DbType.String);
                    }
                    if (CustomerInfo.CDM_TLT_Id)
                    {
                        oParamValues[73] = oConn.GetINParameter("@CDM_TLT_Id", CustManager.CDM_TLT_Id, DbType.String);
                    }

                    if (CustomerInfo.CDM_CDS_Account_No)
                    {
                        oParamValues[74] = oConn.GetINParameter("@CDM_CDS_Account_No", CustManager.CDM_CDS_Account_No, DbType.String);
                    }

                    if (CustomerInfo.CDM_GIA_Account_No)
                    {
                        oParamValues[75] = oConn.GetINParameter("@CDM_GIA_Account_No", CustManager.CDM_GIA_Account_No, DbType.String);
                    }

                    if (CustomerInfo.CDM_Client_Code)
                    {
                        oParamValues[76] = oConn.GetINParameter("@CDM_Client_Code", CustManager.CDM_Client_Code, DbType.String);
                    }
                    if (CustomerInfo.CDM_SG_Code)
                    {
                        oParamValues[77] = oConn.GetINParameter("@CDM_SG_Code", CustManager.CDM_SG_Code, DbType.String);
                    }
                    if (CustomerInfo.CDM_Suspension_Remark)
                    {
                        oParamValues[78] = oConn.GetINParameter("@CDM_Suspension_Remark", CustManager.CDM_Suspension_Remark, DbType.String);
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag",
                           Convert.ToInt32(CustManager.Customer_Entity_Id), "") && CustomerInfo.CDM_CDT_YN)
                    {
                        // Slot 79 depends on the same CDT setting and flag pair as its SET clause.
                        oParamValues[79] = oConn.GetINParameter("@CDM_CDT_YN", CustManager.CDM_CDT_YN, DbType.String);
                    }
                    // The update source parameter is bound unconditionally, even when its SET
                    // clause is absent.
                    oParamValues[80] = oConn.GetINParameter("@CDM_Update_Source ", CustManager.CDM_Update_Source, DbType.String);

                    if (CustomerInfo.CDM_PEP_YN)
                    {
                        // PEP, FATCA and vulnerable sit in slots 81 to 83 here, each one higher
                        // than in the INSERT.
                        oParamValues[81] = oConn.GetINParameter("@CDM_PEP_YN", CustManager.CDM_PEP_YN, DbType.String);
                    }

                    if (CustomerInfo.CDM_FATCA)
                    {
                        // The FATCA value again comes from CustManager.CDM_FATCA.
                        oParamValues[82] = oConn.GetINParameter("@CDM_FATCA_YN", CustManager.CDM_FATCA, DbType.String);
                    }

                    if (CustomerInfo.CDM_Vulnerable)
                    {
                        oParamValues[83] = oConn.GetINParameter("@CDM_Vulnerable", CustManager.CDM_Vulnerable, DbType.String);
                    }

                    // The CIES number sits at slot 84 here and at slot 83 in the INSERT branch,
                    // because of the extra update-source slot at 80.
                    oParamValues[84] = oConn.GetINParameter("@CDM_CIES_No", CustManager.CDM_CIES_No, DbType.String);


                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAgreementTenureAtCustomerAccountLevel",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustomerInfo.CDM_Agreement_Tenure)
                        {
                            // Tenure and end date take slots 85 and 86 under the same setting and
                            // flags as their SET clauses.
                            oParamValues[85] = oConn.GetINParameter("@CDM_Agreement_Tenure ", CustManager.CDM_Agreement_Tenure, DbType.String);
                        }
                        if (CustomerInfo.CDM_Agreement_End_Date)
                        {
                            oParamValues[86] = oConn.GetINParameter("@CDM_Agreement_End_Date ", Core_Date.PelroRioDateTime(CustManager.CDM_Agreement_End_Date.ToString()), DbType.String);
                        }
                        
                    }
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePortFolioMappingFlagOnAccountSetup",
                            Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // The portfolio mapping value takes slot 87 here, one above its INSERT
                        // slot.
                        oParamValues[87] = oConn.GetINParameter("@CDM_PortFolioAccMap", CustManager.CDM_PortFolioAccMap.ToString(), DbType.String);
                    }

                    /* IA */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowIAOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_IA != null)
                        {
                            // IA, AM and DAC use slots 88 to 90, and each binds an empty string
                            // for a null value.
                            oParamValues[88] = oConn.GetINParameter("@CDM_IA", CustManager.CDM_IA.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[88] = oConn.GetINParameter("@CDM_IA", "", DbType.String);
                        }
                    }
                    

                    /* AM */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowAMOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_AM != null)
                        {
                            oParamValues[89] = oConn.GetINParameter("@CDM_AM", CustManager.CDM_AM.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[89] = oConn.GetINParameter("@CDM_AM", "", DbType.String);
                        }
                    }

                    /* DAC */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDACOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_DAC != null)
                        {
                            oParamValues[90] = oConn.GetINParameter("@CDM_DAC", CustManager.CDM_DAC.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[90] = oConn.GetINParameter("@CDM_DAC", "", DbType.String);
                        }
                    }

                    /* Lombard , Email Indemnity , Call Indemnity , KYC Expiry */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_Lombard_YN != null)
                        {
                            // Lombard and the indemnity flags take slots 91 to 93 and the KYC date
                            // slot 94. Each is bound as an empty string when null.
                            oParamValues[91] = oConn.GetINParameter("@CDM_Lombard_YN", CustManager.CDM_Lombard_YN.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[91] = oConn.GetINParameter("@CDM_Lombard_YN", "", DbType.String);
                        }
                        if(CustManager.CDM_Email_Indemnity_YN != null)
                        {
                            oParamValues[92] = oConn.GetINParameter("@CDM_Email_Indemnity_YN", CustManager.CDM_Email_Indemnity_YN.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[92] = oConn.GetINParameter("@CDM_Email_Indemnity_YN", "", DbType.String);
                        }
                        if(CustManager.CDM_Call_Indemnity_YN != null)
                        {
                            oParamValues[93] = oConn.GetINParameter("@CDM_Call_Indemnity_YN", CustManager.CDM_Call_Indemnity_YN.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[93] = oConn.GetINParameter("@CDM_Call_Indemnity_YN", "", DbType.String);
                        }
                        if (CustManager.CDM_KYC_Expiry_Date != null)
                        {
                            // The KYC date is formatted with Core_Date.PelroRioDate, as in the
                            // INSERT.
                            oParamValues[94] = oConn.GetINParameter("@CDM_KYC_Expiry_Date", Core_Date.PelroRioDate(CustManager.CDM_KYC_Expiry_Date.ToString()), DbType.String);

                        }
                        else
                        {
                            oParamValues[94] = oConn.GetINParameter("@CDM_KYC_Expiry_Date", "", DbType.String);
                        }
                    }

                    /* Limit Check Basis */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckBasisOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_Limit_Check_Basis != null)
                        {
                            // Slot 95 is filled only when the setting that adds its SET clause is
                            // on.
                            oParamValues[95] = oConn.GetINParameter("@CDM_Limit_Check_Basis", CustManager.CDM_Limit_Check_Basis.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[95] = oConn.GetINParameter("@CDM_Limit_Check_Basis", "", DbType.String);
                        }
                    }

                    /* Source Branch */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSourceBranchOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        if (CustManager.CDM_Source_Branch != null)
                        {
                            // Slot 96 holds the source branch, with an empty string for a null
                            // value.
                            oParamValues[96] = oConn.GetINParameter("@CDM_Source_Branch", CustManager.CDM_Source_Branch.ToString(), DbType.String);
                        }
                        else
                        {
                            oParamValues[96] = oConn.GetINParameter("@CDM_Source_Branch", "", DbType.String);
                        }
                    }

                    /* Booking Center */
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureBookingCenterOnAccountSetup",
                        Convert.ToInt32(CustManager.Customer_Entity_Id), ""))
                    {
                        // Slot 97 is the highest index used, and it is the reason the array holds
                        // 98 entries.
                        oParamValues[97] = oConn.GetINParameter("@CDM_Region", bookingCenterfromEntity, DbType.String);
                    }
                }

                // The audit trail is written before the main INSERT or UPDATE runs, on the same
                // connection, so both share one transaction. If the audit helper returns false,
                // the main statement is never executed. When this method owns the transaction,
                // that case rolls back and returns false. When a caller passed in the connection,
                // the rollback is left to that caller.
                if (DB_Insert_Update_Customer_Misc_AuditTrail(CustManager, action,LoginID, IPAddress,oConn))
                {
                    // ExecuteSQL returning false is a failure without an exception. A transaction
                    // this method owns is rolled back, and false is returned.
                    if (oConn.ExecuteSQL(SQL.ToString(), oParamValues))
                    {
                        // The commit happens only after both the audit write and the main
                        // statement have succeeded.
                        if (bExplicitTran)
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        // A true result means both the audit record and the INSERT or UPDATE went
                        // through. With a caller's connection, nothing has been committed yet.
                        return true;
                    }
                    else
                    {
                        if (bExplicitTran)
                            oConn.RollBackTransaction(true);
                        // With a caller-supplied connection nothing is rolled back here, so the
                        // audit row written just before stays in the caller's open transaction.
                        return false;
                    }
                }
                else
                {
                    // The audit write failed, so the main statement was skipped. Rolling back also
                    // discards anything the audit helper wrote on this connection.
                    if (bExplicitTran)
                        oConn.RollBackTransaction(true);
                    // The caller receives the same false result for an audit failure as for a
                    // failed statement, with no exception to tell them apart.
                    return false;
                }
            }

            catch (Exception e)
            {
                // Only a transaction this method began is rolled back here. A caller-supplied
                // transaction is left for the caller to end, and the original error travels inside
                // PelroRioServiceException.
                if (bExplicitTran)
                    oConn.RollBackTransaction(true);
                // If BeginTransaction itself threw, bExplicitTran is already true, so a rollback
                // is still attempted before the error is wrapped.
                throw new PelroRioServiceException(e);

            }
            finally
            {
                // Only the shared SQL field is cleared. oConn keeps referring to the connection
                // that was used, whether this method opened it or a caller supplied it.
                SQL = null;
            }
        }
    }
}
