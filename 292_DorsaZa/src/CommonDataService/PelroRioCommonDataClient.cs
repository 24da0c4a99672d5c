namespace DorsaZa.CommonDataService
{
    using ServiceModel = System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRioCommonDataClient : ServiceModel.ClientBase<IPelroRioCommonData>, IPelroRioCommonData
    {
        public DataTypeDC[] Fill_DataType()
        {
            return base.Channel.Fill_DataType();
        }
        
        public System.Threading.Tasks.Task<DataTypeDC[]> Fill_DataTypeAsync()
        {
            return base.Channel.Fill_DataTypeAsync();
        }
        
        public DataTypeDC[] Fill_Grid(string strdatatype)
        {
            return base.Channel.Fill_Grid(strdatatype);
        }
        
        public System.Threading.Tasks.Task<DataTypeDC[]> Fill_GridAsync(string strdatatype)
        {
            return base.Channel.Fill_GridAsync(strdatatype);
        }
        
        public bool CheckDuplicate_Records(string strDataType, string strDataValue)
        {
            return base.Channel.CheckDuplicate_Records(strDataType, strDataValue);
        }
        
        public System.Threading.Tasks.Task<bool> CheckDuplicate_RecordsAsync(string strDataType, string strDataValue)
        {
            return base.Channel.CheckDuplicate_RecordsAsync(strDataType, strDataValue);
        }
        
        public bool Insert_GridRecords(string str_DataType, string str_DataValue, string str_LongName, string str_MiscInfo)
        {
            return base.Channel.Insert_GridRecords(str_DataType, str_DataValue, str_LongName, str_MiscInfo);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_GridRecordsAsync(string str_DataType, string str_DataValue, string str_LongName, string str_MiscInfo)
        {
            return base.Channel.Insert_GridRecordsAsync(str_DataType, str_DataValue, str_LongName, str_MiscInfo);
        }
        
        public DataTypeDC[] Find_DataType(string strFind)
        {
            return base.Channel.Find_DataType(strFind);
        }
        
        public System.Threading.Tasks.Task<DataTypeDC[]> Find_DataTypeAsync(string strFind)
        {
            return base.Channel.Find_DataTypeAsync(strFind);
        }
        
        public bool Delete_Records(string strDataType, string strDataValue)
        {
            return base.Channel.Delete_Records(strDataType, strDataValue);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_RecordsAsync(string strDataType, string strDataValue)
        {
            return base.Channel.Delete_RecordsAsync(strDataType, strDataValue);
        }
    }
}
