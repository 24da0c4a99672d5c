#pragma warning disable 1591

namespace DorsaZa.ClientDefResponseSetup {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class Client_Def_Response_SetupClient : System.ServiceModel.ClientBase<IClient_Def_Response_Setup>, IClient_Def_Response_Setup {
        public DC_Client_Def_Response_Setup[] GetClientDefResponse_data(string Customer_Name, string Event_Name) {
            return base.Channel.GetClientDefResponse_data(Customer_Name, Event_Name);
        }
        
        public System.Threading.Tasks.Task<DC_Client_Def_Response_Setup[]> GetClientDefResponse_dataAsync(string Customer_Name, string Event_Name) {
            return base.Channel.GetClientDefResponse_dataAsync(Customer_Name, Event_Name);
        }
        
        public bool Get_InsertClientResponseData(DC_Client_Def_Response_Setup[] Dto, string CIF_No) {
            return base.Channel.Get_InsertClientResponseData(Dto, CIF_No);
        }
        
        public System.Threading.Tasks.Task<bool> Get_InsertClientResponseDataAsync(DC_Client_Def_Response_Setup[] Dto, string CIF_No) {
            return base.Channel.Get_InsertClientResponseDataAsync(Dto, CIF_No);
        }
        
        public bool Get_UpdateClientResponseData(DC_Client_Def_Response_Setup[] Dto, string CM_ID) {
            return base.Channel.Get_UpdateClientResponseData(Dto, CM_ID);
        }
        
        public System.Threading.Tasks.Task<bool> Get_UpdateClientResponseDataAsync(DC_Client_Def_Response_Setup[] Dto, string CM_ID) {
            return base.Channel.Get_UpdateClientResponseDataAsync(Dto, CM_ID);
        }
        
        public string Get_CIF_No(string Customername) {
            return base.Channel.Get_CIF_No(Customername);
        }
        
        public System.Threading.Tasks.Task<string> Get_CIF_NoAsync(string Customername) {
            return base.Channel.Get_CIF_NoAsync(Customername);
        }
        
        public DC_Client_Def_Response_Setup[] GetDuplicateRecors(string Customer_Name, string Event_Name, string Default_Response) {
            return base.Channel.GetDuplicateRecors(Customer_Name, Event_Name, Default_Response);
        }
        
        public System.Threading.Tasks.Task<DC_Client_Def_Response_Setup[]> GetDuplicateRecorsAsync(string Customer_Name, string Event_Name, string Default_Response) {
            return base.Channel.GetDuplicateRecorsAsync(Customer_Name, Event_Name, Default_Response);
        }
    }
}

#pragma warning restore 1591
