/*
 * Declares a WCF service contract in which each member carries [OperationContract], so each is
 * exposed as a remote operation whose arguments and results are serialized across the service
 * boundary. Twelve of the operations take a template ID string. Most return arrays of
 * data-contract types; the insert, delete and check calls return bool, and two calls return a
 * string. The interface holds no state and sets no call order; the implementing class defines what
 * each operation does.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContract.BasketEntry;

namespace PelroRio.Services.UCP_BasketEntry
{
    /// <summary>
    /// No Name is set on the contract or its operations, so clients bind to the interface and
    /// method names as written. Renaming either changes the wire contract that existing clients
    /// use.
    /// </summary>
    [ServiceContract]
    public interface IUCP_BasketEntrySetup
    {


        [OperationContract]
        DC_BasketArrayEntry[] DB_GetRecords(string templateID);

        [OperationContract]
        bool DB_Insert_Detail(DC_BasketArrayEntry[] struct_detail);

        [OperationContract]
        bool check_Layout_Sequence(string templateID, string layoutNo);

        [OperationContract]
        bool DB_Delete_Detail(string BACM_ID);

        [OperationContract]
        DC_Scheme[] DB_GetScheme(string ModuleID);

        [OperationContract]
        DC_Template[] DB_GetTemplate(string strScheme_Code);

        [OperationContract]
        DC_SourcingLink[] GetFillSourcingLinkCombo(string Type, string TemplateID);

        [OperationContract]
        DC_FieldForWFL[] GetFillWFLButton(string TemplateID);

        [OperationContract]
        FieldForAnotherUCP[] GetTemplatenameforAnotherUCP(string TemplateName);

        [OperationContract]
        FieldForDefaultCombo[] FillDefaultCombo(string Type, string Commondatavalue);

        [OperationContract]
        FieldForFrequency[] GetFrequencyData(string EntityID);

        [OperationContract]
        FieldForRMdata[] GetRMData(string EntityID);

        [OperationContract]
        FieldForLogin[] GetLoginData(string EntityID);

        [OperationContract]
        FieldForAccountData[] GetAccountData(string CustType);

        [OperationContract]
        FieldforProduct[] GetProductClass();

        /// <summary>
        /// These three operations take the same parameters but return different contract types.
        /// Their names must stay distinct because WCF does not allow two operations on one contract
        /// to share a name.
        /// </summary>
        [OperationContract]
        DC_BasketArrayFuncDefEntry[] Get_BA_Function_Definition(string templateID, bool sActiveYN);

        [OperationContract]
        ucp_Function_Definition_data[] Get_BA_Function_Definition_Funcdef(string templateID, bool sActiveYN);

        [OperationContract]
        DC_BasketArrayFuncDefEntryActive[] Get_BA_Function_Definition_Active(string templateID, bool sActiveYN);

        [OperationContract]
        ucp_IntersectionFields_data[] DB_Get_IntersectionFields(string strTemplateId);

        [OperationContract]
        bool Functions_Insert_Detail(DC_FunctionDefinition[] struct_detail);

        [OperationContract]
        metadatafields[] DB_Get_UDFDATA(string strtemplateid);
        
        [OperationContract]
        Function_Name[] Get_Function_Name(string Function_Type, string DB_name);

        [OperationContract]
        DC_ModeRow[] GetRowTargetField(string strTemplateId);

        [OperationContract]
        DC_ModeRuleEngine[] GetRuleEngineTargetField(string strTemplateId);

        [OperationContract]
        FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname);

         /// <summary>
         /// This call returns a single string rather than an array of records.
         /// </summary>
         [OperationContract]
        string getBasketFields(string templateID);

         /// <summary>
         /// The param array crosses the service boundary as serialized copies of
         /// ucp_layoudesign_testDTO. SQLmode, retRes and istablevalue are passed through alongside
         /// it.
         /// </summary>
         [OperationContract]
         string test_Execute_SP(string SpName, string strDBName, 
             ucp_layoudesign_testDTO[] param, string SQLmode, 
             string retRes, bool istablevalue);
    }
}
