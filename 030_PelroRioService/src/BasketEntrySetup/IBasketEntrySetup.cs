/*
 * Service contract for setting up basket templates. It lists, saves and deletes column
 * definitions, checks layout sequences, fills lookup lists for the setup screens, and manages
 * function definitions. It can also test-run a stored procedure. Ids are passed as strings here,
 * and no operation declares a fault contract.
 */
using System;
using System.ServiceModel;
using PelroRio.Service.DataContracts.BasketEntry;

namespace PelroRio.Service.BasketEntrySetup
{
    [ServiceContract]
    public interface IBasketEntrySetup
    {


        [OperationContract]
        DC_BasketArrayEntry[] DB_GetRecords(string templateID);

        [OperationContract]
        bool DB_Insert_Detail(DC_BasketArrayEntry[] struct_detail);

        /// <summary>
        /// Takes a template id and a layout number and answers with a bool.
        /// </summary>
        [OperationContract]
        bool check_Layout_Sequence(string templateID, string layoutNo);

        /// <summary>
        /// Deletes by a single BACM_ID, the key column of Basket_Array_Column_Metadata.
        /// </summary>
        [OperationContract]
        bool DB_Delete_Detail(string BACM_ID);

        [OperationContract]
        DC_Scheme[] DB_GetScheme(string ModuleID);

        [OperationContract]
        DC_Template[] DB_GetTemplate(string strScheme_Code);

        [OperationContract]
        DC_SourcingLink[] GetFillSourcingLinkCombo(string Type,string TemplateID);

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
        /// Takes a template id and an active flag; the next operation takes the same inputs but
        /// returns a different type.
        /// </summary>
        [OperationContract]
        DC_BasketArrayFuncDefEntry[] Get_BA_Function_Definition(string templateID, bool sActiveYN);

        [OperationContract]
        DC_BasketArrayFuncDefEntryActive[] Get_BA_Function_Definition_Active(string templateID, bool sActiveYN);

        [OperationContract]
        ucp_IntersectionFields_data[] DB_Get_IntersectionFields(string strTemplateId);

        [OperationContract]
        bool Functions_Insert_Detail(DC_FunctionDefinition[] struct_detail);

        [OperationContract]
        metadatafields[] DB_Get_UDFDATA(string strtemplateid);

        [OperationContract]
        Function_Name[] Get_Function_Name(string Function_Type,string DB_name);

        [OperationContract]
        DC_ModeRow[] GetRowTargetField(string strTemplateId);

        [OperationContract]
        DC_ModeRuleEngine[] GetRuleEngineTargetField(string strTemplateId);

        [OperationContract]
        FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname);
        
        /// <summary>
        /// Returns one string rather than an array.
        /// </summary>
        [OperationContract]
        string getBasketFields(string templateID);
        
        /// <summary>
        /// Takes a procedure name, a database name, parameter rows, a mode, a result argument and a
        /// table-value flag, and returns a single string.
        /// </summary>
        [OperationContract]
        string test_Execute_SP(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue);
      
    }

}
