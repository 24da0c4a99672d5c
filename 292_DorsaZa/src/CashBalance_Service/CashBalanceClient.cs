#pragma warning disable 1591

namespace DorsaZa.CashBalance_Service {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CashBalanceClient : System.ServiceModel.ClientBase<ICashBalance>, ICashBalance {
        public bool Import_File(string UserID, long EntityId, string strImportFilePath, string inputmode) {
            return base.Channel.Import_File(UserID, EntityId, strImportFilePath, inputmode);
        }
        
        public System.Threading.Tasks.Task<bool> Import_FileAsync(string UserID, long EntityId, string strImportFilePath, string inputmode) {
            return base.Channel.Import_FileAsync(UserID, EntityId, strImportFilePath, inputmode);
        }
    }
}

#pragma warning restore 1591
