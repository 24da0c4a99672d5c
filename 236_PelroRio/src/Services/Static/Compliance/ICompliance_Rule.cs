/*
 * Declares the WCF contract for compliance rules. It covers reads, saves, duplicate checks and
 * deletes for rule definitions, rule details and rule-to-customer mappings. It also offers lookups
 * of currencies, purpose codes, UDF templates and account, profile and customer-group data, and
 * log reads over a from/to range. Each member is an [OperationContract], so every one is a
 * separate service operation with no overloads.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.DataContracts.Compliance;

namespace PelroRio.Services.Static.Compliance
{
    [ServiceContract]
    public interface ICompliance_Rule
    {
        [OperationContract]
        Rule_Definition[] Get_Compliance_Rule_Definition();
        /// <summary>
        /// Rule ids are int in this read and in the detail log read but string in the deletes and
        /// the history check, so callers convert the same id between types.
        /// </summary>
        [OperationContract]
        Rule_Definition_Detail[] Get_Compliance_Rule_Details(int RuleID);
        [OperationContract]
        Currency_Code[] Get_Ccy_Pair();
        [OperationContract]
        Purpose_Code[] Get_Purpose_Code();
        [OperationContract]
        Currency_Code[] Get_Currency();
        [OperationContract]
        UDF_Template_Details[] Get_UDF_Template();
        [OperationContract]
        UDF_Template_Details[] UDF_Template_fields(int temp_Id);
        [OperationContract]
        bool Save_Compliance_Rule_Definition(Rule_Definition[] objRuleDefinition);
        [OperationContract]
        bool Save_Compliance_Rule_Details(Rule_Definition_Detail[] objRuleDetails);
        /// <summary>
        /// Each duplicate check takes the same array type as the matching save, so a client can
        /// check a batch before saving it. The contract itself does not enforce that order.
        /// </summary>
        [OperationContract]
        bool IsDuplicateRecords_Compliance_Rule_Definition(Rule_Definition[] objRuleDefinition);
        [OperationContract]
        bool IsDuplicateRecords_Compliance_Rule_Details(Rule_Definition_Detail[] objRuleDetails);
        [OperationContract]
        bool Delete_Compliance_Rule_Definition(string RuleID);
        [OperationContract]
        bool Delete_Compliance_Rule_Details(string RuleID);
        [OperationContract]
        Rule_Customer_Map[] Get_ComplianceRuleMapDetails();
        [OperationContract]
        bool Delete_ComplianceRuleCustMapDtls(string Rule_CustID);
        [OperationContract]
        Currency_Code[] Get_ComplianceRuleID();
        [OperationContract]
        bool Save_Compliance_Rule_Customer_Map(Rule_Customer_Map[] objRule_Customer_Map);
        [OperationContract]
        bool IsDuplicateRecords_ComplianceRuleCustMap(Rule_Customer_Map[] objRule_Customer_Map);
        [OperationContract]
        Cust_Account_Profile_data[] Get_Compliance_AccountData();
        [OperationContract]
        Cust_Account_Profile_data[] Get_Compliance_AccountDataAtt2(string strAtt1);
        [OperationContract]
        Cust_Account_Profile_data[] Get_Compliance_ProfileData();
        [OperationContract]
        Cust_Account_Profile_data[] Get_Compliance_CustGroupData(string EntityID);
        [OperationContract]
        bool ISExist_FX_Regulatory_Limit_History(string RuleID);
        /// <summary>
        /// Range bounds are strings; their format and whether they are inclusive are left to the
        /// implementing service.
        /// </summary>
        [OperationContract]
        Rule_Customer_Map_Log[] Get_ComplianceRuleMapDetails_Log(string strFrom, string strTo);
        [OperationContract]
        Rule_Definition_Log[] Get_Compliance_Rule_Definition_Log(string strFrom, string strTo);
        [OperationContract]
        Rule_Definition_Detail_Log[] Get_Compliance_Rule_Details_Log(int RuleID, string strFrom, string strTo);
    }
}
