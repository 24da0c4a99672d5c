/*
 * Declares a WCF contract for template master records. The search, insert-or-update and delete
 * operations all take a TemplateStrings argument. Template ids pass as strings, except in the
 * audit-trail call, which takes an int.
 */
namespace PelroRio.Services.TemplateMasterNew
{
    using PelroRio.DataContracts.EntityMaster;
    using System.ServiceModel;

    [ServiceContract]
    public interface ITemplate_Master_New
    {
        [OperationContract(Name = "DB_Get_Common_Data")]
        Common_Data[] DB_Get_Common_Data();


        /// <summary>
        /// I_strCode and I_strName default to empty strings through C# optional parameters. WCF
        /// metadata does not carry these defaults, so generated clients send the values explicitly.
        /// </summary>
        [OperationContract(Name="GetTemplateMasterData")]
        Template_Master_New[] GetTemplateMasterData(string I_strSearch, TemplateStrings TempString,string I_strCode = "",string I_strName = "");


        [OperationContract(Name="DB_Get_Template_Code")]
        string DB_Get_Template_Code(string I_Template_Id);

        [OperationContract(Name="DB_Check_Note_Master_Data")]
        Template[] DB_Check_Note_Master_Data(string I_Template_Id);


        [OperationContract(Name="DB_InsertUpdate_Template_Master")]
        bool DB_InsertUpdate_Template_Master(AppMode I_AppMode, Template_Master_New[] I_udtTemplate_Master, string ip_address, string UserID, TemplateStrings TempStrings);


        [OperationContract(Name="Get_Audit_Trail_Template_Master")]
        bool Get_Audit_Trail_Template_Master(string I_strOperation, int I_Template_Id, string ip_address, string UserID);


        [OperationContract(Name="DB_Delete_Template_Master_Data")]
        bool DB_Delete_Template_Master_Data(string I_Template_Id, TemplateStrings TempString);

        [OperationContract(Name="Is_Duplicate")]
        bool Is_Duplicate(Template_Master_New[] I_Template_Master);
    }
}
