/*
 * Declares the WCF contract for common data grouped by data type: listing types, reading and
 * searching values with optional filters or a mode, a duplicate check, and insert, update and
 * delete. Writes take the user and IP address along with the data. Insert passes each field as its
 * own string, while update and delete take arrays of CommonDataContract, so a batch changes
 * several rows in one call.
 */
namespace PelroRio.Services.Static.Common_Data {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface ICommonData {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.Common_Data.DatatypeDetails[] DB_GetDataTypes(string strUser);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.Common_Data.DatatypeDetails[] DB_Read_Searched_DataType_CommonData(string I_strDataType, string I_strLoginId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.Common_Data.CommonDataContract[] DB_Read_Searched_DataType_Details_CommonData(string I_strDataType, string I_strLoginId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.Common_Data.CommonDataContract[] DB_Read_Sel_DataType_CommonData(string I_strDataType);
        
        /// <summary>
        /// Misc1 to Misc3 and the entity id are all strings, so a swapped order compiles.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.Common_Data.CommonDataContract[] DB_Read_DataType_CommonData_WithFilters(string I_strDataType, string Misc1, string Misc2, string Misc3, string EntityID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.Common_Data.CommonDataContract[] DB_Read_Sel_DataType_Modewise_CommonData(string I_strDataType, string ActionMode);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.Static.Common_Data.CommonDataContract[] DB_GetAllData(string I_strDataType, string strUser);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_DeleteData(PelroRio.DataContracts.Static.Common_Data.CommonDataContract[] I_UdtCommonData, string str_Ip_address, string strUser);
        
        /// <summary>
        /// Returns a string rather than a bool, so callers have to interpret the text.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        string DB_IsDuplicateData(string I_strDataType, string I_strDataValue);
        
        /// <summary>
        /// Eight adjacent strings; the misc fields start at I_Misc2, and a wrong order is not
        /// caught at compile time.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_InsertData(string I_strData_Type, string I_strData_Value, string I_LongName, string I_Misc2, string I_Misc3, string I_Misc4, string I_strloginid, string strIPAdress);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_UpdateData(PelroRio.DataContracts.Static.Common_Data.CommonDataContract[] I_UdtCommonData, string I_str_IPAddress, string I_StrUser);
    }
}
