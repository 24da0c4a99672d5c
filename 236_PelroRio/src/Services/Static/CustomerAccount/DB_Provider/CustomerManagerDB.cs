/*
 * Builds and runs one parameterised SELECT that loads customer rows from the CustomerDetails
 * table, with the column list and joins shaped by per-entity configuration. LoadCustomer first
 * makes sure the shared oConn accessor exists. It then writes a fixed base column list and appends
 * optional columns, most of them gated by entity settings and by boolean flags on the shared
 * CustomerInfo object, which GetColumns refills when additional customer details are saved. The
 * same settings decide whether CustomerDetails_Misc is left-joined and Customer_Account_Holder is
 * inner-joined. One search key is chosen in priority order for the WHERE clause, the entity filter
 * is added, and the query runs with five string parameters; the finally block clears oConn.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Text;
using System.Data;
using System.Linq;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager
    {
        #region "Load Customer Details"

        /// <summary>
        /// Returns the customer rows matching one search key within an entity, with columns chosen
        /// by that entity's settings. EntityID is passed to int.Parse many times, so it must be a
        /// numeric string such as "12"; text like "abc" throws FormatException before any SQL runs.
        /// CustomerName, NotesACNo and AccountNo are trimmed or converted with ToString, so they
        /// must not be null; pass "" to leave a key unused. CustomePAN uses -1 to mean no customer
        /// id. EditedCols and CustomerLRCCheck are not read here.
        /// </summary>
        internal DataTable LoadCustomer(string EntityID, string CustomerName, long CustomePAN, string NotesACNo, string AccountNo , bool EditedCols , string CustomerLRCCheck)
        {
            // Stays null until the query runs, so an exception thrown while building the SQL
            // leaves nothing to return.
            DataTable dtCustomer = null;
            StringBuilder SQL = new StringBuilder();
            try
            {
                #region "Variable Declaration"

                PelroRio.DataContracts.Static.CustomerAccount.CustomerAccountHolderData AccountHolder = new PelroRio.DataContracts.Static.CustomerAccount.CustomerAccountHolderData();

                #endregion

                // oConn is a class field shared with other members of the partial class. It is
                // created only when absent and is cleared in the finally block, so each call to
                // this method ends up creating a new accessor for the customer database.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }

                #region "Query"
                // Exactly five slots, filled in a fixed order just before the query runs: name,
                // customer id, notes account, account number, entity. Every parameter is bound
                // whether or not the chosen WHERE branch uses it.
                System.Data.IDbDataParameter[] parms = new System.Data.IDbDataParameter[5];


                // The base column list has no trailing comma, and every optional fragment appended
                // after it begins with its own comma. Because of that rule, any subset of optional
                // columns yields a valid list; a new fragment must also start with a comma.
                SQL.AppendLine(" SELECT CD.CustomerID,CustomerName,Address,Address2,Address3,CD.InsertMode,");
                SQL.AppendLine(" ContactPerson,Contact1,Contact2,PhoneNumber,Phone1,Phone2,");
                SQL.AppendLine(" FaxNumber,Fax1,Fax2,EmailId,Email1,Email2,SMS1,SMS2,Unit,");
                SQL.AppendLine(" Building,Street,City,State,Country,ZipCode,CustomerType,CustomerCategory,");
                SQL.AppendLine(" RelManager,DisabledFlag,JointAccountName1,JointAccountName2,CreditRating1,");
                SQL.AppendLine(" CreditRating2,BranchNo,BranchName,ChangeAccess,ReadAccess,DealAccess,ExternalId,AliasCode,");
                SQL.AppendLine(" CustomerActivationFlag,BalanceAmount,BalanceCurrency,BranchCode,Incharge,AccountCcy,BalanceLater,");
                SQL.AppendLine(" AccountNote,BICCode,AccountNo,BookName,CustomerRegisterDate,LongName,PrintName,ConfirmationType,");
                SQL.AppendLine(" OptionCutLocation,OptionCutTime,ExternalKey,CustomerStatus,CustomerMisc1,CustomerMisc2,CustomerMisc3,");
                SQL.AppendLine(" CustomerMisc4 , CustomerMisc5, JAH_Name3, JAH_Name4, JAH_Name5, JAH_ID_Type3, JAH_ID_Type4, JAH_ID_Type5,");
                SQL.AppendLine(" JAH_ID_No3,JAH_ID_No4,JAH_ID_No5,PrintName_Line2,ShortName,Signatory_CIN1,Signatory_CIN2,");
                SQL.AppendLine(" Signatory_CIN3 , Signatory_CIN4, Signatory_CIN5, Signatory_Name1, Signatory_Name2, Signatory_Name3, Signatory_Name4,");
                SQL.AppendLine(" Signatory_Name5,ResidentYN,Customer_Entity_Id,Language_Id,Edited_By,Edited_At,");
                SQL.AppendLine(" Verified_At , Deactivated_At, Deactivated_By, Use_Default_Tax_Rates");

                // The five signature columns are read only when this entity setting is true;
                // otherwise they are missing from the result table, and callers must not index
                // them.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerSignatories", int.Parse(EntityID), ""))
                {
                    SQL.AppendLine(" , Signatory_Signatur1 , Signatory_Signatur2, Signatory_Signatur3, Signatory_Signatur4,Signatory_Signatur5");
                }

                // A setting counts as on when it is non-empty and its first character,
                // upper-cased, is "Y". For example, "yes" gives "Y" and passes, "No" gives "N" and
                // fails. The emptiness test must come first: Substring(0, 1) on "" throws, and &&
                // skips it once the value is empty. The same test pattern recurs for every string
                // setting below.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                    // These columns come from the CDM alias, which exists only when the LEFT OUTER
                    // JOIN to CustomerDetails_Misc further down is written. That join uses the
                    // same SaveAdditionalCustomerDetails test as this branch.
                    SQL.AppendLine(",CDM_Customer_ID,CDM_CustomerName,Signatory_Relationship1 ");
                    SQL.AppendLine(", Signatory_Relationship2,Signatory_Relationship3,Signatory_Relationship4 ");
                    SQL.AppendLine(", Signatory_Relationship5,Active_YN,CDM.Verified_YN,CDM_Misc1,CDM_Misc2 ");
                    SQL.AppendLine(", CDM_Misc3,CDM_Misc4,CDM_Misc5 ");

                    // This is the only assignment of CustomerInfo in this method. Later checks
                    // outside this branch, such as Customer_Residency_YN or the external id 6 to 8
                    // flags, read whatever CustomerInfo holds. When this setting is off, the
                    // object must already have been set by other code.
                    CustomerInfo = GetColumns();

                    // Each boolean on CustomerInfo decides whether one column of the same name is
                    // selected. A false flag leaves the column out of the result rather than
                    // returning it empty.
                    if (CustomerInfo.ReturnedMail_YN == true)
                    {
                        SQL.AppendLine(",ReturnedMail_YN");
                    }
                    if (CustomerInfo.CDM_External_Id_1 == true)
                    {
                        SQL.AppendLine(",CDM_External_Id_1");
                    }

                    if (CustomerInfo.CDM_External_Id_2 == true)
                    {
                        SQL.AppendLine(",CDM_External_Id_2");
                    }

                    if (CustomerInfo.CDM_External_Id_3 == true)
                    {
                        SQL.AppendLine(",CDM_External_Id_3");
                    }

                    if (CustomerInfo.CDM_External_Id_4 == true)
                    {
                        SQL.AppendLine(",CDM_External_Id_4");
                    }

                    if (CustomerInfo.CDM_External_Id_5 == true)
                    {
                        SQL.AppendLine(",CDM_External_Id_5");
                    }

                    if (CustomerInfo.SC_Code == true)
                    {
                        SQL.AppendLine(",SC_Code");
                    }
                    if (CustomerInfo.CDM_MiscDate1 == true)
                    {
                        SQL.AppendLine(",CDM_MiscDate1");
                    }

                    if (CustomerInfo.CDM_MiscDate2 == true)
                    {
                        SQL.AppendLine(",CDM_MiscDate2");
                    }

                    if (CustomerInfo.CDM_MiscDate3 == true)
                    {
                        SQL.AppendLine(",CDM_MiscDate3");
                    }

                    if (CustomerInfo.CDM_MiscDate4 == true)
                    {
                        SQL.AppendLine(",CDM_MiscDate4");
                    }

                    if (CustomerInfo.CDM_MiscDate5 == true)
                    {
                        SQL.AppendLine(",CDM_MiscDate5");
                    }

                    if (CustomerInfo.CDM_MiscShort1 == true)
                    {
                        SQL.AppendLine(",CDM_MiscShort1");
                    }

                    if (CustomerInfo.CDM_MiscShort2 == true)
                    {
                        SQL.AppendLine(",CDM_MiscShort2");
                    }

                    if (CustomerInfo.CDM_MiscShort3 == true)
                    {
                        SQL.AppendLine(",CDM_MiscShort3");
                    }

                    if (CustomerInfo.CDM_MiscShort4 == true)
                    {
                        SQL.AppendLine(",CDM_MiscShort4");
                    }

                    if (CustomerInfo.CDM_MiscShort5 == true)
                    {
                        SQL.AppendLine(",CDM_MiscShort5");
                    }

                    if (CustomerInfo.CDM_MiscLong1 == true)
                    {
                        SQL.AppendLine(",CDM_MiscLong1");
                    }

                    if (CustomerInfo.CDM_MiscLong2 == true)
                    {
                        SQL.AppendLine(",CDM_MiscLong2");
                    }

                    if (CustomerInfo.CDM_MiscLong3 == true)
                    {
                        SQL.AppendLine(",CDM_MiscLong3");
                    }

                    if (CustomerInfo.CDM_MiscLong4 == true)
                    {
                        SQL.AppendLine(",CDM_MiscLong4");
                    }

                    if (CustomerInfo.CDM_MiscLong5 == true)
                    {
                        SQL.AppendLine(",CDM_MiscLong5");
                    }

                    if (CustomerInfo.CDM_Input_Source == true)
                    {
                        SQL.AppendLine(",CDM_Input_Source");
                    }

                    if (CustomerInfo.CDM_Update_Source == true)
                    {
                        SQL.AppendLine(",CDM_Update_Source");
                    }

                    if (CustomerInfo.CDM_Parent_Bank_AC == true)
                    {
                        SQL.AppendLine(",CDM_Parent_Bank_AC");
                    }

                    if (CustomerInfo.CDM_Bank_Group_AC == true)
                    {
                        SQL.AppendLine(",CDM_Bank_Group_AC");
                    }
                    if (CustomerInfo.CDM_Internal_External_Type == true)
                    {
                        // Qualified with the CDM alias; the unqualified names around it are
                        // resolved by the database against whichever joined table holds them.
                        SQL.AppendLine(",CDM.CDM_Internal_External_Type");
                    }

                    if (CustomerInfo.CDM_Counterparty_Code == true)
                    {
                        SQL.AppendLine(",CDM.CDM_Counterparty_Code ");
                    }

                    if (CustomerInfo.CDM_Parent_Bank_Name == true)
                    {
                        SQL.AppendLine(",CDM_Parent_Bank_Name");
                    }

                    if (CustomerInfo.CDM_Bank_Group_Name == true)
                    {
                        SQL.AppendLine(",CDM_Bank_Group_Name");
                    }

                    if (CustomerInfo.CDM_Parent_Bank_Id == true)
                    {

                        SQL.AppendLine(" ,CDM_Parent_Bank_Id");
                    }

                    if (CustomerInfo.CDM_Bank_Group_Id == true)
                    {

                        SQL.AppendLine(",CDM_Bank_Group_Id");
                    }

                    if (CustomerInfo.CDM_AIO_Account_No == true)
                    {
                        SQL.AppendLine(",CDM_AIO_Account_No");
                    }

                    //UAT-3501

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsTREntityId", int.Parse(EntityID), "") != ""
                        && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsTREntityId", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_TR_Entity_ID == true)
                    {
                        // This column needs three things at once: SaveAdditionalCustomerDetails
                        // on, the CaptureExtraFieldsTREntityId setting starting with Y, and the
                        // matching CustomerInfo flag.
                        SQL.AppendLine(",CDM_TR_Entity_ID");
                    }

                    //UAT-3510

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsCertifiedCCPYN", int.Parse(EntityID), "") != ""
                        && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsCertifiedCCPYN", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_CertifiedCCP_YN == true)
                    {
                        // Gated the same way as the column above, by its own setting plus its
                        // CustomerInfo flag.
                        SQL.AppendLine(",CDM_CertifiedCCP_YN");
                    }

                    // The setting opens the group, and each of the five relationship-number
                    // columns is then checked on its own flag. So a result may hold, for example,
                    // numbers 1 and 3 only.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", int.Parse(EntityID), "") != ""
                        && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                    {

                        if (CustomerInfo.CDM_Relationship_No_1 == true)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_1");
                        }

                        if (CustomerInfo.CDM_Relationship_No_2 == true)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_2");
                        }

                        if (CustomerInfo.CDM_Relationship_No_3 == true)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_3");
                        }

                        if (CustomerInfo.CDM_Relationship_No_4 == true)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_4");
                        }

                        if (CustomerInfo.CDM_Relationship_No_5 == true)
                        {
                            SQL.AppendLine(",CDM_Relationship_No_5");
                        }
                    }

                    // These setting-driven columns have no CustomerInfo flag behind them, so a
                    // true setting selects the column unconditionally.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePortFolioMappingFlagOnAccountSetup", int.Parse(EntityID), ""))
                    {
                        SQL.AppendLine(",CDM_PortFolioAccMap");
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowIAOnAccountSetup", int.Parse(EntityID), ""))
                    {
                        SQL.AppendLine(",CDM_IA");
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAllowAMOnAccountSetup", int.Parse(EntityID), ""))
                    {
                        SQL.AppendLine(",CDM_AM");
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDACOnAccountSetup", int.Parse(EntityID), ""))
                    {
                        SQL.AppendLine(",CDM_DAC");
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableOrderIndemnityOnAccountSetup", int.Parse(EntityID), ""))
                    {
                        // The four indemnity and KYC columns are switched together by one setting;
                        // none of them can appear alone.
                        SQL.AppendLine(",CDM_Lombard_YN");
                        SQL.AppendLine(",CDM_Email_Indemnity_YN");
                        SQL.AppendLine(",CDM_Call_Indemnity_YN");
                        SQL.AppendLine(",CDM_KYC_Expiry_Date");
                    }

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLimitCheckBasisOnAccountSetup", int.Parse(EntityID), ""))
                    {
                        SQL.AppendLine(",CDM_Limit_Check_Basis");
                    }
                    //UAT-3709
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSourceBranchOnAccountSetup", int.Parse(EntityID), ""))
                    {
                        SQL.AppendLine(",CDM_Source_Branch");
                    }
                }

                // The account-holder columns belong to the CAH table, joined below under the
                // identical EnableCustomerAccountHolderLookup test. The two conditions have to
                // match for the column names to resolve.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                    SQL.AppendLine(",CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Misc1,CAH_Misc2,CAH_Sequence_Id");
                }

                // This test and the next run outside the SaveAdditionalCustomerDetails branch and
                // rely only on the CustomerInfo flags.
                if (CustomerInfo.Customer_Residency_YN == true)
                {
                    SQL.AppendLine(",Customer_Residency_YN");
                }

                if (CustomerInfo.Customer_Tax_Status == true)
                {
                    SQL.AppendLine(",Customer_Tax_Status");
                }

                // A fixed set of nine regulatory columns added together when the setting starts
                // with Y; there are no per-column flags here.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", int.Parse(EntityID), "") != ""
                 && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                    //Case 133081:[CUSTOMISATION] - HK - Regulatory Reporting Fields - SBL Loan Module - Files 1 to 15
                    SQL.AppendLine(",Doc_Issue_Country,Affiliate_code,Loan_grade,Borrower_grade,Connected_lending_party_indicator,credit_ac_no,EL_Per,PD,Asset_Class_Code");
                }
                // This is on only when both CaptureHKMACustomerType and
                // SaveAdditionalCustomerDetails start with Y.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureHKMACustomerType", int.Parse(EntityID), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureHKMACustomerType", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                    // Inside the double setting check, each of the two columns is still subject to
                    // its own CustomerInfo flag.
                    if (CustomerInfo.CDM_HKMA_Cust_Type_Code == true)
                    {
                        SQL.AppendLine(",CDM_HKMA_Cust_Type_Code ");
                    }
                    if (CustomerInfo.Customer_Party_GL_Code == true)
                    {
                        SQL.AppendLine(",Customer_Party_GL_Code");
                    }
                }
                // UAT-1866 
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y"
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y"
                    && CustomerInfo.Limit_Status_Indicator)
                {
                    // Selected only when five conditions hold: both settings are non-empty, both
                    // start with Y, and CustomerInfo.Limit_Status_Indicator is true.
                    SQL.AppendLine(",Limit_Status_Indicator ");
                }

                //10141	[CUSTOMISATION] - M74 - Sub-Module Account Setup - Collateral Tab - Data capturing


                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", int.Parse(EntityID), "") != ""
                       && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y"
                     && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                    //case: 5035 - SBL Additional Field


                    SQL.AppendLine(" ,CDM_Professional_Investor_YN  ");
                    // The collateral block adds six columns as one unit, with no per-column flags,
                    // once both settings start with Y.
                    SQL.AppendLine(" ,CDM_Without_Personal_Guarantor_YN");
                    SQL.AppendLine(" ,CDM_Loan_Purpose");
                    SQL.AppendLine(" ,CDM_Base_Rate_Interest_Spread");
                    SQL.AppendLine(" ,CDM_Loan_scheme");
                    SQL.AppendLine(" ,CDM_New_Loan_drawdown_Remark");
                }
                //UAT-5276
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                   && CustomerInfo.CDM_Account_Approver
                   && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                    // The flag test sits between the emptiness test and the Substring call. Order
                    // does not matter for safety here, because the non-empty test already guards
                    // Substring.
                    SQL.AppendLine(" ,CDM_Account_Approver");

                }
                //UAT-5638
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", int.Parse(EntityID), "") != ""
                       && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y"
                     && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {

                    // Selected when AllowOneTimeSSIKYCSetup and SaveAdditionalCustomerDetails both
                    // start with Y; no CustomerInfo flag is involved.
                    SQL.AppendLine(" ,CDM_Verified_For_FirstTime");


                }//5558
                // The suitability validity column needs both settings non-empty, both starting
                // with Y, and its CustomerInfo flag true.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate", int.Parse(EntityID), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != "" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y" && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y" && CustomerInfo.CDM_SD_Validity_Period == true)
                {
                    SQL.AppendLine(" ,CDM_SD_Validity_Period");
                }

                // Builds on the condition above and adds a third setting,
                // SuitabilityDateCheckInCustomerSetup, which must also start with Y before the
                // suitability date flag column is selected.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y"
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y"
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SuitabilityDateCheckInCustomerSetup", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SuitabilityDateCheckInCustomerSetup", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y"
                    && CustomerInfo.CDM_Suitability_Date_Flag == true)
                {
                    //UAT-2614
                    SQL.AppendLine(",CDM_Suitability_Date_Flag");


                }
                // Here SaveAdditionalCustomerDetails is read through GetBoolConfigValue instead of
                // the first-letter test. The result for a given stored value therefore depends on
                // how GetBoolConfigValue interprets it, which may differ from the "Y" test.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") && CustomerInfo.CDM_Salutation == true)
                {
                    SQL.AppendLine(",CDM_Salutation");
                }

                // Appended on every call, with no setting or flag check.
                SQL.AppendLine(",CDM_CIES_No");

                //case:6484 EOD-Exchange Data Channel
                if (CustomerInfo.CDM_External_Id_6 == true)
                {
                    SQL.AppendLine(",CDM_External_Id_6");
                }
                if (CustomerInfo.CDM_External_Id_7 == true)
                {
                    SQL.AppendLine(",CDM_External_Id_7 ");
                }
                if (CustomerInfo.CDM_External_Id_8 == true)
                {
                    SQL.AppendLine(",CDM_External_Id_8");
                }
                // Joint holder name, id type and id number for holders 6 and 7 are each switched
                // by their own flag, so any mix of the six columns can appear.
                if (CustomerInfo.JAH_Name6 == true)
                {
                    SQL.AppendLine(",JAH_Name6 ");
                }
                if (CustomerInfo.JAH_ID_Type6 == true)
                {
                    SQL.AppendLine(",JAH_ID_Type6 ");
                }
                if (CustomerInfo.JAH_ID_No6 == true)
                {
                    SQL.AppendLine(",JAH_ID_No6 ");
                }
                if (CustomerInfo.JAH_Name7 == true)
                {
                    SQL.AppendLine(",JAH_Name7 ");
                }
                if (CustomerInfo.JAH_ID_Type7 == true)
                {
                    SQL.AppendLine(",JAH_ID_Type7 ");
                }
                if (CustomerInfo.JAH_ID_No7 == true)
                {
                    SQL.AppendLine(",JAH_ID_No7 ");
                }
                if (CustomerInfo.CDM_GoodGuy_Flag == true)
                {
                    SQL.AppendLine(",CDM_GoodGuy_Flag ");
                }
                if (CustomerInfo.CDM_Doc_Delivery == true)
                {
                    SQL.AppendLine(",CDM_Doc_Delivery ");
                }
                if (CustomerInfo.Doc_Delivery_YN == true)
                {
                    SQL.AppendLine(",Doc_Delivery_YN ");
                }
                if (CustomerInfo.CDM_PIPRPT_Flag == true)
                {
                    SQL.AppendLine(",CDM_PIPRPT_Flag ");
                }
                if (CustomerInfo.CDM_IPIRPT_Flag == true)
                {
                    SQL.AppendLine(",CDM_IPIRPT_Flag ");
                }
                if (CustomerInfo.CDM_TLT_Id == true)
                {
                    SQL.AppendLine(",CDM_TLT_Id ");
                }
                if (CustomerInfo.CDM_Service_Code == true)
                {
                    SQL.AppendLine(",CDM_Service_Code ");
                }
                if (CustomerInfo.CDM_CDS_Account_No == true)
                {
                    SQL.AppendLine(",CDM_CDS_Account_No ");
                }
                if (CustomerInfo.CDM_GIA_Account_No == true)
                {
                    SQL.AppendLine(",CDM_GIA_Account_No ");
                }
                if (CustomerInfo.CDM_Client_Code == true)
                {
                    SQL.AppendLine(",CDM_Client_Code ");
                }
                if (CustomerInfo.CDM_SG_Code == true)
                {
                    SQL.AppendLine(",CDM_SG_Code ");
                }
                if (CustomerInfo.CDM_Suspension_Remark == true)
                {
                    SQL.AppendLine(",CDM_Suspension_Remark ");
                }
                // The CDT column needs both the boolean entity setting and the CustomerInfo flag.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCDTFlag", int.Parse(EntityID), "")
                    && CustomerInfo.CDM_CDT_YN == true)
                {
                    SQL.AppendLine(",CDM_CDT_YN ");
                }
                if (CustomerInfo.Verification_Status == true)
                {
                    SQL.AppendLine(",Verification_Status ");
                }
                if (CustomerInfo.CDM_PEP_YN == true)
                {
                    SQL.AppendLine(",CDM_PEP_YN ");
                }
                //UAT:6463
                if (CustomerInfo.CDM_FATCA == true)
                {
                    // The column is renamed in the result to CDM_FATCA, so callers read it under
                    // the flag's name, not under CDM_FATCA_YN.
                    SQL.AppendLine(",CDM_FATCA_YN AS CDM_FATCA ");
                }
                if(CustomerInfo.CDM_Vulnerable == true)
                {
                    SQL.AppendLine(",CDM_Vulnerable ");
                }
                // Agreement tenure is selected only when the entity setting and the CustomerInfo
                // flag are both true.
                if(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAgreementTenureAtCustomerAccountLevel", 
                    int.Parse(EntityID), "") && CustomerInfo.CDM_Agreement_Tenure)
                {
                    SQL.AppendLine(",CDM_Agreement_Tenure ");
                }

                // The column list is closed here; every optional column must be appended before
                // this point.
                SQL.AppendLine(" FROM ");
                // The table is named as database..table, the form that omits the schema. The
                // database name comes from PELRORIO_DBN, and the text returned by
                // DB_Com_Methods.WNLC() follows the CD alias.
                SQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ")
                    .Append(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                // The left outer join keeps customers that have no CustomerDetails_Misc row; for
                // them every CDM column comes back as DBNull rather than dropping the customer.
                SQL.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CustomerDbName).
                    Append("..CustomerDetails_Misc CDM ")
                    .Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(" ON CD.CustomerId = CDM.CDM_Customer_Id ");

                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                // Unlike the misc join, this is an inner join restricted to CAH_Sequence_Id=1.
                // With the lookup on, a customer without a sequence 1 holder row is not returned
                // at all, and each returned row carries sequence 1.
                SQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).
                    Append("..Customer_Account_Holder CAH ")
                    .Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(" ON CD.CustomerId = CAH_Customer_Id AND CAH_Sequence_Id=1 ");

                }

                // Only one search key is used, in fixed priority: name, then customer id, then
                // notes account, then account number. The account number key applies only when
                // CustomerSearchByAccountNoInCustomerSetup starts with Y. For example, name "" and
                // CustomePAN 1001 give WHERE CD.CustomerID = @CustomePAN, and NotesACNo is
                // ignored. When no key is given, only the entity filter remains, so every customer
                // of the entity is returned.
                if (CustomerName.Trim() != "")
                {
                    SQL.AppendLine(" WHERE CD.CustomerName =@CustomerName");
                }
                else if (CustomePAN != -1)
                {
                    SQL.AppendLine(" WHERE CD.CustomerID = @CustomePAN");
                }
                else if (NotesACNo.Trim() != "")
                {
                    SQL.AppendLine(" WHERE CD.AccountNote = @NotesACNo ");
                }
                else if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerSearchByAccountNoInCustomerSetup", Convert.ToInt32(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerSearchByAccountNoInCustomerSetup", Convert.ToInt32(EntityID), "").Substring(0, 1).ToUpper() == "Y" && AccountNo.Trim() != "")
                {
                    //1919 Customer Approval on Account Number Basis
                    SQL.AppendLine(" WHERE CD.AccountNo = @AccountNo");
                }

                // The entity filter is appended with AND when one of the WHERE branches above
                // has been written, and starts the WHERE clause otherwise.
                if (EntityID != null)
                {
                    // The test looks for " WHERE " with spaces on both sides, which each key
                    // branch writes. With the key Jones and entity "12", the text ends in WHERE
                    // CD.CustomerName =@CustomerName AND Customer_Entity_Id = @EntityID.
                    SQL.AppendLine(SQL.ToString().Contains(" WHERE ") ? " AND Customer_Entity_Id = @EntityID " : " WHERE Customer_Entity_Id = @EntityID ");
                }

                // Every value is bound as DbType.String, including the numeric customer id and
                // entity. For example, CustomePAN 1001 is sent as "1001", and -1 is sent as "-1"
                // even though no clause uses it then.
                parms[0] = oConn.GetINParameter("@CustomerName", CustomerName, DbType.String);
                parms[1] = oConn.GetINParameter("@CustomePAN", CustomePAN.ToString(), DbType.String);
                parms[2] = oConn.GetINParameter("@NotesACNo", NotesACNo.ToString(), DbType.String);
                parms[3] = oConn.GetINParameter("@AccountNo", AccountNo.ToString(), DbType.String);
                parms[4] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                //UAT-1919
                PelroRio.DataContracts.Static.CustomerAccount.CustomerData dataContractObj = new PelroRio.DataContracts.Static.CustomerAccount.CustomerData();                
                // Runs the assembled text once with all five parameters. The DataTable's columns
                // are exactly those appended above, so callers must check that a column exists
                // before reading one that is optional.
                dtCustomer = oConn.GetDataTable(SQL.ToString(), parms);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", int.Parse(EntityID), "") != ""
                    && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", int.Parse(EntityID), "").Substring(0, 1).ToUpper() == "Y")
                {
                    foreach (DataRow dr in dtCustomer.Rows)
                    {
                        if (dr["CAH_Sequence_Id"].ToString() == "1")
                        {
                            AccountHolder.CAH_CIN = dr["ExternalKey"]?.ToString() + " - " + dr["ExternalId"]?.ToString();
                            AccountHolder.CAH_AH_Name = dr["LongName"].ToString();
                        }
                        else if (dr["CAH_Sequence_Id"].ToString() == "2")
                        {
                            AccountHolder.CAH_CIN = dr["SMS1"]?.ToString() + " - " + dr["CreditRating1"]?.ToString();
                            if (IsNullEmptyNothing(dr["JointAccountName1"].ToString()))
                            {
                                AccountHolder.CAH_AH_Name = "";
                            }
                            else
                            {
                                AccountHolder.CAH_AH_Name = dr["JointAccountName1"].ToString();
                            }
                        }
                        else if (dr["CAH_Sequence_Id"].ToString() == "3")
                        {
                            AccountHolder.CAH_CIN = dr["SMS2"]?.ToString() + " - " + dr["CreditRating2"]?.ToString();
                            if (IsNullEmptyNothing(dr["JointAccountName2"].ToString()))
                            {
                                AccountHolder.CAH_AH_Name = "";
                            }
                            else
                            {
                                AccountHolder.CAH_AH_Name = dr["JointAccountName2"].ToString();
                            }
                        }
                        else if (dr["CAH_Sequence_Id"].ToString() == "4")
                        {
                            AccountHolder.CAH_CIN = dr["JAH_ID_Type3"]?.ToString() + " - " + dr["JAH_ID_No3"]?.ToString();
                            if (IsNullEmptyNothing(dr["JAH_Name3"].ToString()))
                            {
                                AccountHolder.CAH_AH_Name = "";
                            }
                            else
                            {
                                AccountHolder.CAH_AH_Name = dr["JAH_Name3"].ToString();
                            }
                        }
                        else if (dr["CAH_Sequence_Id"].ToString() == "4")
                        {
                            AccountHolder.CAH_CIN = dr["JAH_ID_Type4"]?.ToString() + " - " + dr["JAH_ID_No4"]?.ToString();
                            if (IsNullEmptyNothing(dr["JAH_Name4"].ToString()))
                            {
                                AccountHolder.CAH_AH_Name = "";
                            }
                            else
                            {
                                AccountHolder.CAH_AH_Name = dr["JAH_Name4"].ToString();
                            }
                        }
                    }
                }
                #endregion
                // Returns the table as filled by GetDataTable; the rows are not filtered or
                // changed afterwards.
                return dtCustomer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure. Because oConn is cleared here, the next call to
                // this method sees null and creates a new accessor through the factory.
                oConn = null;
                SQL = null;
            }
        }
        #endregion
    }
}
