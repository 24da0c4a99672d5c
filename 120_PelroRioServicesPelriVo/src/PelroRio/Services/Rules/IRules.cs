/*
 * Declares an internal WCF contract for rules. Reads return distinct frequencies and schedules for
 * a template, and rule master records by template and frequency. Others return rule details by
 * rule master ID, index rule details, placeholder names and ID lists. Two writes save or delete
 * rule data. System is imported for the System.Array parameters of those writes.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Data.OleDb;
using System.Data.SqlClient; 
using PelroRio.Services.PelriVo;


namespace Pelrorio.Services.Rules
{
    /// <summary>
    /// Rules contract. Its data types come from PelroRio.Services.PelriVo, while the contract lives
    /// in a separately cased namespace.
    /// </summary>
    [ServiceContract]
    interface IRules
    {
        [OperationContract]
        Rules_DistinctFrequencies[] DB_Get_Distinct_Frequencies(string templateId);

        [OperationContract]
        Rules_DistinctSchedules[] DB_Get_Distinct_Schedules(string templateId);


        /// <summary>
        /// Needs a frequency besides the template ID, unlike the distinct-frequency and
        /// distinct-schedule reads, which take the template ID alone.
        /// </summary>
        [OperationContract]
        Rules_RuleMasterRecords[] DB_Get_RuleMasterRecords(string templateId, string freq);

        
        [OperationContract]
        Rules_UDFASFieldName[] DB_Get_UDFASFieldName(string templateId,string rmId);


        [OperationContract]
        Rules_RuleDetailRecords[] DB_Get_RuleDetailRecords(string rmId);
        
        [OperationContract]
        Rules_ScheduleDisplayName[] DB_Get_FieldNameForSchedule(string rmId,string actionType);

        
        [OperationContract]
        Rules_IndexRulesDetails[] DB_Get_IndexRuleDetails(string templateId);

        [OperationContract]
        Rules_UASM_PlaceHolderName[] DB_Get_UASM_PlaceHolder(string uasmPlaceHolderId);


        /// <summary>
        /// Takes no argument, while its details counterpart Is_identity_rule_details_source takes a
        /// name; both return Rules_isIndentity items.
        /// </summary>
        [OperationContract]
        Rules_isIndentity[] Is_identity_rule_master_source();

        [OperationContract]
        Rules_RM_Id[] Get_all_Rm_Ids(string template_id);

        [OperationContract]
        Rules_UA_Field_Name[] Get_indexFieldName(string template_id);
        
        [OperationContract]
        Rules_RD_RM_id[] Get_all_Rd_Ids(string RD_RM_id);

        [OperationContract]
        Rules_isIndentity[] Is_identity_rule_details_source(string name);

        /// <summary>
        /// The rules arrive as typed Rules_EachRuleData items, but the detail IDs and index names
        /// come as untyped System.Array, so the contract does not fix their element type. The
        /// result is a Rules_returnValue object rather than a bool.
        /// </summary>
        [OperationContract]
        Rules_returnValue Update_Insert_RuleData(Rules_EachRuleData[] obj, string templateId, string freqName, string loginID, Array rd_idList, Array indexNameList, string mode);

        /// <summary>
        /// Rule master IDs, rule detail IDs and index names each come as an untyped Array alongside
        /// the template ID; the bool reports the outcome.
        /// </summary>
        [OperationContract]
        bool delete_Rule(string templateId, Array rm_idArray,Array rd_idArray, Array indexNameArray);

    }
}
