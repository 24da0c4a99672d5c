/*
 * Declares the WCF contract for the function definitions of a template. It covers reading and
 * saving definitions, and lookups of intersection fields, tab buttons, UDF fields, function names
 * and prototypes, table columns and workflow buttons.
 */
using System.ServiceModel;

namespace Pelrorio.Services.UCP_FunctionDefination
{
    /// <summary>
    /// Service contract of the function definitions (written from UCP_FunctionDefination, which implements it: its public operations).
    /// </summary>
    [ServiceContract]
    public interface IUCP_FunctionDefination
    {
        /// <summary>
        /// No using directive imports the data contracts. C# resolves DataContract by searching the
        /// enclosing namespaces, so moving this interface to another namespace can break every
        /// return type here.
        /// </summary>
        [OperationContract]
        DataContract.UCP_FunctionDefination.ucp_Function_Definition_data[] Function_Definition_details(string strTemplateId, bool verifyFlag);

        [OperationContract]
        DataContract.UCP_FunctionDefination.ucp_IntersectionFields_data[] IntersectionFields_details(string strTemplateId);

        [OperationContract]
        DataContract.UCP_FunctionDefination.ucp_Edit_Rights[] Get_ButtonTargetField(string strTabName);

        /// <summary>
        /// Takes the template ID as an int, while the other template lookups in this contract take
        /// it as a string.
        /// </summary>
        [OperationContract]
        DataContract.UCP_FunctionDefination.ucp_meta_data1[] Get_UDFFields(int templateID);

        [OperationContract]
        DataContract.UCP_FunctionDefination.Function_Name[] Get_Function_Name(string Function_Type,string DB_name);

        [OperationContract]
        DataContract.UCP_FunctionDefination.CustomField[] CustomTab_Fields(string sTemplateID,string sTabType);

        [OperationContract]
        DataContract.UCP_FunctionDefination.FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname);

        [OperationContract]
        bool Insert_Update_UCP_Function_Definition(DataContract.UCP_FunctionDefination.ucp_FunctionDetails_data[] objFunctionDetails, string sUserID);

        [OperationContract]
        DataContract.UCP_FunctionDefination.ucp_information_schema[] Get_ColumnNameFields(string sTableName);

        [OperationContract]
        DataContract.UCP_FunctionDefination.FieldForWFL[] GetFillWFLButton(string TemplateID);
    }
}
