/*
 * Declares the WCF service contract for the DSN report look-ups. Each [OperationContract] method
 * is exposed as a service operation and returns an array of data contract objects, most of them
 * keyed by a template ID passed as a string.
 */
using PelroRio.DataContracts.DSN_Report;
using System.ServiceModel;

namespace PelroRio.Services.DSN_Report
{
    /// <summary>
    /// Service contract of the DSN report look-ups (written from UCP_DSN_Report, which implements it: its public operations).
    /// </summary>
    [ServiceContract]
    public interface IUCP_DSN_Report
    {
        /// <summary>
        /// Operation names default to the method names, so renaming a method here changes the
        /// operation that clients call. The two flags and the target field narrow which function
        /// definitions come back.
        /// </summary>
        [OperationContract]
        ucp_Function_Definition_data[] Function_Definition_details(string strTemplateId, bool verifyFlag, string sMode, string sTargetField);

        /// <summary>
        /// One of the few operations not keyed by a template; it takes a function name and a
        /// database name instead.
        /// </summary>
        [OperationContract]
        FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname);

        [OperationContract]
        ucp_IntersectionFields_data[] IntersectionFields_details(string strTemplateId);

        [OperationContract]
        UCP_TabControl[] Get_Tab_Fields(string ID);

        [OperationContract]
        CustomerGridMappingDTO[] GetcustomerGridMapping(string strTemplateId);

        [OperationContract]
        ucp_LayoutOverrideMapping_GetDefaultLogins[] LayoutOverrideMapping(string strTemplateId);

        [OperationContract]
        CustomTabFieldResponse[] GetCustomTabFields(string strtemplateid);

        [OperationContract]
        UCP_Dynamic_Customer_Grid_Mapping[] Get_Dynamic_customerGridMapping(string TemplateID);

        [OperationContract]
        FieldTabMapping[] GetfieldVsTabFields(string strTemplateID);

        [OperationContract]
        UDFMetaData[] GetUDFMetaData(string strtemplateid);

        [OperationContract]
        ucp_Get_CustomArray_Fields[] Get_CustomArray_Fields(string strTemplateId);

        /// <summary>
        /// The ID is a string despite its i prefix, like the other template IDs in this contract.
        /// </summary>
        [OperationContract]
        Edit_Rights[] Get_Edit_Rights_Details(string iTemplateID);

        [OperationContract]
        Product_Recepie[] GetProductRecipeData(string templateid);

        /// <summary>
        /// Looks templates up by name, code and name fields rather than by template ID.
        /// </summary>
        [OperationContract]
        FieldForTemplateData[] GetTemplateData(string TemplateName, string Code,string Name);

        [OperationContract]
        Rule_Master_Source[] GetRule_Master_Source(string TemplateID);

        [OperationContract]
        Rule_Details_Source[] GetRule_Details_Source(string TemplateID);

        [OperationContract]
        Template_Workflow_Map[] GetTemplate_Workflow_Map(string TemplateID);
    }
}
