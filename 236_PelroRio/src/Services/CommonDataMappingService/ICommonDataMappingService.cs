/*
 * Declares a WCF service contract for reading common data types and values, inserting and deleting
 * type records passed as arrays, and querying mappings between common data IDs. Each operation
 * fixes its wire name to its method name, so renaming a C# method leaves the SOAP operation name
 * and action unchanged.
 */
using PelroRio.Services.DataContract.CommonDataMapping;
using System.ServiceModel;

namespace PelroRio.Services.CommonDataMappingService
{
    [ServiceContract]
    public interface ICommonDataMappingService
    {
        [OperationContract(Name = "Get_CommonData_DataType")]
        DataType_Table[] Get_CommonData_DataType();


        [OperationContract(Name = "Get_CommonData_DataValue")]
        DataValue_Table[] Get_CommonData_DataValue(string DataType);


        [OperationContract(Name = "Insert_DataType")]
        bool Insert_DataType(CommonData_IDS[] oCommonData_IDS);


        [OperationContract(Name = "Get_Mapped_CommonDataIDs")]
        DataValue_Table[] Get_Mapped_CommonDataIDs(string MainCommondataID);


        [OperationContract(Name = "Is_Mapping_Exist")]
        bool Is_Mapping_Exist(string MainCommonDataID, string MappedCommonDataID);


        [OperationContract(Name = "Delete_DataType")]
        bool Delete_DataType(CommonData_IDS[] oCommonData_IDS);
    }
}
