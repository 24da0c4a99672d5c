/*
 * Declares the WCF service contract for managing UDF attribute sources. It offers lookups for
 * schemes, a scheme's templates, a template table's columns, existing attribute-source rows and
 * selectable link targets, plus save, existence check and delete. Lookup results are returned as
 * arrays of data-contract types.
 */
namespace PelroRio.Services.UDFAttributeSourceLibrary
{
    using System.ServiceModel;
    using UDFLibrary.DataContract;

    [ServiceContract]
    public interface IUDFLibrary
    {
        [OperationContract]
        UDF_Attribute[] DB_getSchemeCodes();

        [OperationContract]
        UDF_Template[] DB_getTemplate(string I_strSchemeID);

        [OperationContract]
        UDF_Information_schema[] DB_Get_Target_Fields(string I_Template_Name);

        /// <summary>
        /// An empty I_Template_ID leaves the template filter off, so every row for the scheme alias
        /// is returned.
        /// </summary>
        [OperationContract]
        UDF_Source[] DB_Get_UDF_Attributes_Source(string I_Scheme_Alias, string I_Template_ID = "");

        [OperationContract]
        UDF_Rule_Master[] DB_Get_Link(string strScheme = "", string strTemplateID = "", string strActionType = "");

        [OperationContract]
        bool DB_save_UDF_Attributes(UDF_AttributesSource[] EditedRows, string UserID);

        [OperationContract]
        bool Check_UA_ID_Present(int UA_Id);

        [OperationContract]
        bool Delete_from_UDF_Attribute_Source(string I_strUA_ID);


    }
}
