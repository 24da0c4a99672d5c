namespace DorsaZa.DataFetchService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DataFetchClient : System.ServiceModel.ClientBase<IDataFetch>, IDataFetch {
        
        public DataBaseName[] GetDatabaseNames() {
            return base.Channel.GetDatabaseNames();
        }
        
        public System.Threading.Tasks.Task<DataBaseName[]> GetDatabaseNamesAsync() {
            return base.Channel.GetDatabaseNamesAsync();
        }
        
        public DataFromSQL GetDataForSQL(string strSQLstring) {
            return base.Channel.GetDataForSQL(strSQLstring);
        }
        
        public System.Threading.Tasks.Task<DataFromSQL> GetDataForSQLAsync(string strSQLstring) {
            return base.Channel.GetDataForSQLAsync(strSQLstring);
        }
        
        public int InsertUpdateDataForSQL(string strSQLstring) {
            return base.Channel.InsertUpdateDataForSQL(strSQLstring);
        }
        
        public System.Threading.Tasks.Task<int> InsertUpdateDataForSQLAsync(string strSQLstring) {
            return base.Channel.InsertUpdateDataForSQLAsync(strSQLstring);
        }
    }
}
