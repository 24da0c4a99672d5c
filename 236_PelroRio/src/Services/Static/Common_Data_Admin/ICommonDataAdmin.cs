/*
 * Declares the WCF service contract for administering common data grouped by data type. It covers
 * reading data types and their values, inserting, deleting and verifying records, and returning
 * insert SQL for one record. Every method carries [OperationContract], so each is exposed to
 * clients as its own operation.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.DataContracts.Static.Common_Data;

namespace PelroRio.Services.Static.Common_Data_Admin
{ 
    [ServiceContract]
    public interface ICommonDataAdmin
    {
        [OperationContract]
        Data_Type_Details[] DB_GetDataTypes();
        [OperationContract]
        Data_Type_Details[] DB_GetModewiseDataTypes(string I_strDataType, string ActionMode);
        [OperationContract]
        Data_Type_Details[] DB_Read_Searched_DataType_CommonData(string I_strDataType);
        [OperationContract]
        CommonDataContract[] DB_Read_Searched_DataType_Details_CommonData(string I_strDataType);
        [OperationContract]
        CommonDataContract[] DB_GetAllData(string I_strDataType);
        [OperationContract]
        bool DB_DeleteData(CommonDataContract[] I_UdtCommonData, string str_Ip_address, string strUser);
        [OperationContract]
        bool DB_InsertData(string mode, string I_strData_Type, string I_strData_Value, 
			string I_LongName, string I_Misc2, string I_Misc3, string I_Misc4, string str_Ip_address, string strUser);
        /// <summary>
        /// Unlike DB_InsertData, this call has no leading mode argument and instead takes
        /// ChangeTime and ActionMode at the end. All of them are plain strings whose format the
        /// contract does not fix.
        /// </summary>
        [OperationContract]
        bool DB_InsertModewiseData(string I_strData_Type, string I_strData_Value, 
            string I_LongName, string I_Misc2, string I_Misc3, string I_Misc4,
            string str_Ip_address,  string strUser, string  ChangeTime, string ActionMode);
        [OperationContract]
        bool DB_VerifyData(CommonDataContract[] I_UdtCommonData);
        [OperationContract]
        string GetInsertSQL(CommonDataContract I_UdtCommonData);

    }
    
}
