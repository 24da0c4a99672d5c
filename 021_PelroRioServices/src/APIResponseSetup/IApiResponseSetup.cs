/*
 * Declares the WCF service contract for maintaining API response setup entries. Its operations
 * read entries by product and template, fill product, template and scheme lists, insert, update
 * and delete entries, and run two test operations that each take one string.
 */
namespace PelroRio.Services.APIResponseSetup
{
    using System.ServiceModel;

    /// <summary>
    /// interface to the APIResponseService
    /// </summary>
    [ServiceContract]
    public interface IApiResponseSetup
    {
        #region New added methods
        [OperationContract]
        DC_GetAPIResponseSetup[] Fill_APIResponseSetup(int API_Product_ID, int API_Template_ID, string check);

        [OperationContract]
        DC_GetAPIResponseSetup[] Fill_Product_Class();

        [OperationContract]
        DC_GetAPIResponseSetup[] Fill_Template_Class(int ID);

        [OperationContract]
        DC_GetAPIResponseSetup[] Fill_Scheme_Class(int ID);

        /// <summary>
        /// Every setup column is a separate parameter, with timestamps passed as strings.
        /// API_Function_Type, API_Function_Name, API_DB_Name and API_Class_Name share their names
        /// with the columns APIResponseProcess reads to choose and call a handler.
        /// </summary>
        [OperationContract]
        bool Insert_APIResponseSetup(int API_Product_ID, int API_Template_ID, int API_Entity_ID, string API_Event_Code, string API_Event_Name, string API_JsonInput, string API_Function_Type, string API_Function_Name, string API_Function_Prototype, string API_DB_Name, string API_Class_Name, string API_Misc1, string API_Misc2, string API_Misc3, string API_Misc4, string API_Misc5,
            string API_Active_YN, string API_Created_At, string API_Created_By, string API_Updated_By, string API_Updated_At, string API_SampleRequest, string API_SampleResponse);

        [OperationContract]
        bool Delete_APIResponseSetup(int API_Event_ID);

        /// <summary>
        /// Takes the same columns as the insert, plus the API_Event_ID that Delete_APIResponseSetup
        /// also uses to identify an entry.
        /// </summary>
        [OperationContract]
        bool Update_APIResponseSetup(int API_Event_ID, int API_Product_ID, int API_Template_ID, int API_Entity_ID, string API_Event_Code, string API_Event_Name, string API_JsonInput, string API_Function_Type, string API_Function_Name, string API_Function_Prototype, string API_DB_Name, string API_Class_Name, string API_Misc1, string API_Misc2, string API_Misc3, string API_Misc4, string API_Misc5,
            string API_Active_YN, string API_Created_At, string API_Created_By, string API_Updated_By, string API_Updated_At, string API_SampleRequest, string API_SampleResponse);

        /// <summary>
        /// The two test operations differ only in their input: one takes an XML string, the other a
        /// JSON string. Both return a string.
        /// </summary>
        [OperationContract]
        string TestAPIReflection(string strXML);
        [OperationContract]
        string TestAPIReflectionJSON(string JSONString);
        #endregion New added methods

    }
}
