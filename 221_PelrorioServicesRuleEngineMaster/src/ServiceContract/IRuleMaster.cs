/*
 * Declares the WCF operations a rule master service exposes: lookups that return arrays of
 * data-contract types, and save, copy, check and deactivate operations that return a bool or, in
 * one case, a string. The interface holds no state, and clients reach its operations through a
 * channel or generated proxy built from this contract.
 */
using System.ServiceModel;
using Pelrorio.Services.RuleEngineMaster.DataContract;

namespace Pelrorio.Services.RuleEngineMaster.ServiceContract
{
    /// <summary>
    /// Only members marked OperationContract are published to clients, and every member here
    /// carries that attribute.
    /// </summary>
    [ServiceContract]
    public interface IRuleMaster
    {
        [OperationContract]
        DC_Get_Batch[] Get_Batch();

        [OperationContract]
        DC_Get_Template[] Get_Template();

        [OperationContract]
        DC_Get_Action_Type[] Get_Action_Type();

        [OperationContract]
        DC_Get_Product[] Get_Product(string strTRNAutoActivateProduct, string I_strSearchText);

        [OperationContract]
        DC_Get_Prod_Active_Flag[] Get_Product_Activation_Flag(string I_ProductId);

        [OperationContract]
        DC_Get_GL_Amt_Code[] Get_GL_Amount_Code();

        /// <summary>
        /// Parameter names and order form part of the WCF message, so renaming or reordering them
        /// changes the wire contract that existing clients depend on.
        /// </summary>
        [OperationContract]
        DC_Get_Rule_Entry[] Get_Rule_Entry(int I_Product_ID, string I_Template_ID, string batch,bool templateChecked,bool deactiveflg);

        [OperationContract]
        DC_Get_Temp_Code[] Get_Temp_Code(int I_NoteMaster,string strTRNAutoActivateProduct);

        [OperationContract]
        DC_Get_UDF_Products_Field_Names[] Get_UDF_Products_Field_Names(string strTemplate_Code);

        [OperationContract]
        DC_Get_Action_Code_TEM[] Get_Action_Code_TEM(string I_Action_Longname);


        [OperationContract]
        bool IsValueExist(DC_IsValueExist_Parm I_IsValueExist);


        /// <summary>
        /// The second argument arrives as a serialized array, so a client may send several detail
        /// rows in one call.
        /// </summary>
        [OperationContract]
        bool Save_RM_Master_data(DC_Save_Data I_Save_Data, DC_Save_RM_Master_data[] I_Udt_RM_Master_Details);

        [OperationContract]
        DC_CCy_Share[] Get_CCy_Share(string I_strMode);

        [OperationContract]
        bool CopyAll_RM_Master_Detail_data(DC_Copy_All_Details Copy_All_Details);

        [OperationContract]
        DC_GetProductName[] DB_GetProduct(string NM_Id );

        [OperationContract]
        bool DB_CopyAll_RM_Master_Detail(string ProductIdMain, string ProductIdCopy);

        [OperationContract]
        bool DB_Checkforsametemplate(string ProductIdMain, string ProductIdCopy);

        [OperationContract]
        DC_GetTemplateName[] DB_GetTemplateName(string NoteMasterId);

        [OperationContract]
        string DB_GetRM_OTHERWISE_TEXT(string Code);

        [OperationContract]
        bool DB_Deactivate_Rules(string I_ProductId);
    }
}
