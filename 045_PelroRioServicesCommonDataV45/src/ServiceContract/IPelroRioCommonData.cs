using System;
using System.ServiceModel;
using PelroRio.Services.CommonDataV45.DataContract;



namespace PelroRio.Services.CommonDataV45.ServiceContract
{
    /// <summary>
    /// Contract for maintaining the Common_Data reference table. Rows are keyed by type and value
    /// together; reads return DataTypeDC arrays and writes return a Boolean.
    /// </summary>
    [ServiceContract]
    interface IPelroRioCommonData
    {
        #region Master Screen Service Methods
            /// <summary>
            /// Service contract method to fill datatype
            /// </summary>
            /// <returns></returns>
        [OperationContract]
        DataTypeDC[] Fill_DataType();

            /// <summary>
            /// Service contract method to fill grid
            /// </summary>
            /// <param name="strdatatype"></param>
            /// <returns></returns>
        [OperationContract]
        DataTypeDC[] Fill_Grid(string strdatatype);

            /// <summary>
            /// Service contract method to check duplicate records
            /// </summary>
            /// <param name="strDataType"></param>
            /// <param name="strDataValue"></param>
            /// <returns></returns>
        [OperationContract]
        Boolean CheckDuplicate_Records(string strDataType, string strDataValue);

            /// <summary>
            /// Service contract method to Inser_GridRecords
            /// </summary>
            /// <param name="str_DataType"></param>
            /// <param name="str_DataValue"></param>
            /// <param name="str_LongName"></param>
            /// <param name="str_MiscInfo"></param>
            /// <returns></returns>
        [OperationContract]
        Boolean Insert_GridRecords(string str_DataType, string str_DataValue, string str_LongName, string str_MiscInfo);

            /// <summary>
            /// Service contract method to find datatype
            /// </summary>
            /// <param name="strFind"></param>
            /// <returns></returns>
        [OperationContract]
        DataTypeDC[] Find_DataType(string strFind);

            /// <summary>
            /// Service contract method to Delete_Records
            /// </summary>
            /// <param name="strDataType"></param>
            /// <param name="strDataValue"></param>
            /// <returns></returns>
        [OperationContract]
        Boolean Delete_Records(string strDataType, string strDataValue);
        #endregion
    }

}
