/*
 * Serves compliance rule data by passing each call to one of two database-provider objects and
 * converting between their DataTables and data-contract arrays. Read methods fetch a DataTable and
 * turn its rows into typed objects with the ToList extension. They return null when the table is
 * missing or has no rows, so callers must test for null rather than for an empty array. Save and
 * duplicate-check methods go the other way: they turn a contract array into a DataTable with
 * ToDataTable and return the provider's boolean unchanged. Rule definitions, details, lookup lists
 * and UDF templates go through oDB; customer maps, rule IDs and account, profile and group data go
 * through oDBCustMap.
 */
using System;
using System.Linq;
using PelroRio.Services.DB_Provider;
using PelroRio.Services.DB_Provider.Compliance;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.Compliance;

namespace PelroRio.Services.Static.Compliance
{
    /// <summary>
    /// Implements ICompliance_Rule. None of the public methods validates its arguments, so IDs,
    /// filter strings and date strings reach the provider layer exactly as received.
    /// </summary>
    public class Compliance_Rule : ICompliance_Rule
    {
        /// <summary>
        /// Provider for rule definitions, rule details, currency, currency-pair and purpose-code
        /// lookups, UDF templates, rule deletion, limit-history checks, and the definition and
        /// detail logs.
        /// </summary>
        DB_Compliance_Rule_Defination oDB;
        /// <summary>
        /// Provider for rule-to-customer mappings, rule IDs, account, profile and customer-group
        /// data, and the mapping log.
        /// </summary>
        DB_Compliance_RuleCustomerMap oDBCustMap;
        /// <summary>
        /// Both providers are created here, once per instance. Every method can therefore use them
        /// without null checks, and calls on the same instance share these two objects.
        /// </summary>
        public Compliance_Rule()
        {

            oDB = new DB_Compliance_Rule_Defination();
            oDBCustMap = new DB_Compliance_RuleCustomerMap();

        }

        public Rule_Definition[] Get_Compliance_Rule_Definition()
        {
            // The named empty table is only a placeholder, because the provider result replaces it
            // on the next assignment. A null from the provider therefore still reaches the null
            // check below.
            DataTable dt = new DataTable("dtRuleDef");
            try
            {

                dt = oDB.DB_Get_ComplianceRuleDefDetails();

                // Null and zero-row results are both reported to the caller as null. For example,
                // a provider table with 0 rows yields null, while one with 3 rows yields a
                // 3-element array.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Rule_Definition>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                // Any exception from the provider or from row mapping is passed on to the caller
                // rather than turned into a null or false result.
                throw e;
            }
        }

        /// <summary>
        /// RuleID is an int here, whereas the delete and history methods further down take a rule
        /// ID as a string.
        /// </summary>
        public Rule_Definition_Detail[] Get_Compliance_Rule_Details(int RuleID)
        {
            DataTable dt = new DataTable("dtRuleDetails");
            try
            {

                // Only details for the given RuleID are requested. If the provider returns no rows
                // for that ID, the caller gets null through the zero-row branch.
                dt = oDB.DB_Get_ComplianceRuleDetails(RuleID);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Rule_Definition_Detail>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Currency pairs are mapped into the same Currency_Code contract that Get_Currency uses
        /// for single currencies.
        /// </summary>
        public Currency_Code[] Get_Ccy_Pair()
        {
            DataTable dt = new DataTable("dtCcyPair");
            try
            {

                dt = oDB.DB_Get_Ccy_Pair();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Currency_Code>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Purpose codes follow the same null-on-empty rule as the other lookups.
        /// </summary>
        public Purpose_Code[] Get_Purpose_Code()
        {
            DataTable dt = new DataTable("dtPurpose_Code");
            try
            {

                dt = oDB.DB_Get_Purpose_Code();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Purpose_Code>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        public Currency_Code[] Get_Currency()
        {
            DataTable dt = new DataTable("dtCcy");
            try
            {

                dt = oDB.DB_Get_Ccy();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Currency_Code>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        public UDF_Template_Details[] Get_UDF_Template()
        {
            DataTable dt = new DataTable("dtTemplate");
            try
            {

                dt = oDB.DB_Get_UDF_Template();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<UDF_Template_Details>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }
        /// <summary>
        /// Uses the same contract as Get_UDF_Template but is filtered by temp_Id. The reused table
        /// name has no effect, because the placeholder is replaced.
        /// </summary>
        public UDF_Template_Details[] UDF_Template_fields(int temp_Id)
        {
            DataTable dt = new DataTable("dtTemplate");
            try
            {

                dt = oDB.DB_Get_UDF_Template_fields(temp_Id);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<UDF_Template_Details>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// The whole array goes to the provider as one DataTable. All rows are handed over in a
        /// single call, and one boolean is returned for the batch.
        /// </summary>
        public bool Save_Compliance_Rule_Definition(Rule_Definition[] objRuleDefinition)
        {
            DataTable dt = new DataTable("dtData");
            try
            {
                dt = objRuleDefinition.ToDataTable<Rule_Definition>();

                if (oDB.Insert_ComplianceRuleDef(dt))
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Works like Save_Compliance_Rule_Definition but for detail rows, and it builds the table
        /// directly without a placeholder.
        /// </summary>
        public bool Save_Compliance_Rule_Details(Rule_Definition_Detail[] objRuleDetails)
        {

            try
            {
                DataTable dtData = objRuleDetails.ToDataTable<Rule_Definition_Detail>();

                if (oDB.Insert_ComplianceRuleDtls(dtData))
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Builds the same table shape that Save_Compliance_Rule_Definition sends. The duplicate
        /// check and the save therefore see identical rows when called with the same array. True
        /// means the provider reported a duplicate.
        /// </summary>
        public bool IsDuplicateRecords_Compliance_Rule_Definition(Rule_Definition[] objRuleDefinition)
        {

            try
            {
                DataTable dt = objRuleDefinition.ToDataTable<Rule_Definition>();

                if (oDB.IsDuplicateRecords_ComplianceRuleDef(dt))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {

                throw e;
            }


        }

        /// <summary>
        /// Detail-row counterpart of the definition duplicate check, built from the same conversion
        /// that Save_Compliance_Rule_Details uses.
        /// </summary>
        public bool IsDuplicateRecords_Compliance_Rule_Details(Rule_Definition_Detail[] objRuleDetails)
        {

            try
            {
                DataTable dt = objRuleDetails.ToDataTable<Rule_Definition_Detail>();

                if (oDB.IsDuplicateRecords_ComplianceRuleDtls(dt))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {

                throw e;
            }


        }

        /// <summary>
        /// Reads every current rule-to-customer mapping through oDBCustMap, with the same
        /// null-on-empty rule.
        /// </summary>
        public Rule_Customer_Map[] Get_ComplianceRuleMapDetails()
        {
            DataTable dt = new DataTable("dtRuleCust");
            try
            {

                dt = oDBCustMap.DB_Get_ComplianceRuleMapDetails();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Rule_Customer_Map>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Rule_CustID is forwarded as a string without parsing, and the provider's boolean is
        /// returned as-is.
        /// </summary>
        public bool Delete_ComplianceRuleCustMapDtls(string Rule_CustID)
        {

            try
            {
                if (oDBCustMap.Delete_ComplianceRuleCustMapDtls(Rule_CustID))
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Rule IDs are returned through the Currency_Code contract, so each row is mapped into
        /// that type.
        /// </summary>
        public Currency_Code[] Get_ComplianceRuleID()
        {
            DataTable dt = new DataTable("dtRuleDef");
            try
            {

                dt = oDBCustMap.DB_Get_ComplianceRuleID();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Currency_Code>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// The provider receives the contract array itself rather than a DataTable, unlike
        /// Save_Compliance_Rule_Definition and Save_Compliance_Rule_Details.
        /// </summary>
        public bool Save_Compliance_Rule_Customer_Map(Rule_Customer_Map[] objRule_Customer_Map)
        {
            DataTable dt = new DataTable("dtData");
            try
            {
                dt = objRule_Customer_Map.ToDataTable<Rule_Customer_Map>();

                if (oDBCustMap.Insert_ComplianceRuleCustMap(objRule_Customer_Map))
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// The duplicate check for mappings passes a DataTable to the provider, while the matching
        /// save passes the raw array.
        /// </summary>
        public bool IsDuplicateRecords_ComplianceRuleCustMap(Rule_Customer_Map[] objRule_Customer_Map)
        {
            DataTable dt = new DataTable("dtData");
            try
            {
                dt = objRule_Customer_Map.ToDataTable<Rule_Customer_Map>();

                if (oDBCustMap.IsDuplicateRecords_ComplianceRuleCustMap(dt))
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        public Cust_Account_Profile_data[] Get_Compliance_AccountData()
        {
            DataTable dt = new DataTable("dtAccountData");
            try
            {

                dt = oDBCustMap.DB_Get_Compliance_AccountData();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Cust_Account_Profile_data>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// strAtt1 is forwarded as the only filter for the provider query.
        /// </summary>
        public Cust_Account_Profile_data[] Get_Compliance_AccountDataAtt2(string strAtt1)
        {
            DataTable dt = new DataTable("dtAccountData");
            try
            {

                dt = oDBCustMap.DB_Get_Compliance_AccountDataAtt2(strAtt1);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Cust_Account_Profile_data>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        public Cust_Account_Profile_data[] Get_Compliance_ProfileData()
        {
            DataTable dt = new DataTable("dtProfileData");
            try
            {

                dt = oDBCustMap.DB_Get_Compliance_ProfileData();

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Cust_Account_Profile_data>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }
        /// <summary>
        /// EntityID is a string here and selects which customer-group rows come back.
        /// </summary>
        public Cust_Account_Profile_data[] Get_Compliance_CustGroupData(string EntityID)
        {
            DataTable dt = new DataTable("dtCustGroupData");
            try
            {

                dt = oDBCustMap.DB_Get_Compliance_CustGroupData(EntityID);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Cust_Account_Profile_data>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Returns the provider's boolean unchanged. A false result is not turned into an
        /// exception.
        /// </summary>
        public bool Delete_Compliance_Rule_Definition(string RuleID)
        {

            try
            {
                if (oDB.Delete_ComplianceRuleDef(RuleID))
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Removes the detail rows for RuleID through the same provider as the definition delete.
        /// The two deletes are independent calls, with no transaction spanning them here.
        /// </summary>
        public bool Delete_Compliance_Rule_Details(string RuleID)
        {


            try
            {
                if (oDB.Delete_ComplianceRuleDtls(RuleID))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Only asks the provider whether limit history exists for the rule. Nothing is changed by
        /// this call.
        /// </summary>
        public bool ISExist_FX_Regulatory_Limit_History(string RuleID)
        {


            try
            {
                if (oDB.ISExist_FX_Regulatory_Limit_History(RuleID))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        #region Rule Customer Log
        /// <summary>
        /// strFrom and strTo are passed as strings, so their format is whatever the provider
        /// expects. No parsing or range check happens here.
        /// </summary>
        public Rule_Customer_Map_Log[] Get_ComplianceRuleMapDetails_Log(string strFrom, string strTo)
        {
            DataTable dt = new DataTable("dtRuleCust");
            try
            {

                dt = oDBCustMap.DB_Get_ComplianceRuleMapDetails_Log(strFrom, strTo);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Rule_Customer_Map_Log>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Log read for definitions, using the same string date range as the mapping log but going
        /// through oDB.
        /// </summary>
        public Rule_Definition_Log[] Get_Compliance_Rule_Definition_Log(string strFrom, string strTo)
        {
            DataTable dt = new DataTable("dtRuleDef");
            try
            {

                dt = oDB.DB_Get_ComplianceRuleDefDetails_Log(strFrom, strTo);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Rule_Definition_Log>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }

        /// <summary>
        /// Combines the RuleID filter of Get_Compliance_Rule_Details with the same string date
        /// range as the other log reads.
        /// </summary>
        public Rule_Definition_Detail_Log[] Get_Compliance_Rule_Details_Log(int RuleID, string strFrom, string strTo)
        {
            DataTable dt = new DataTable("dtRuleDetails");
            try
            {

                dt = oDB.DB_Get_ComplianceRuleDetails_Log(RuleID, strFrom, strTo);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Rule_Definition_Detail_Log>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }
        #endregion

    }
}
