namespace DorsaZa.DCI_SaveLibraryService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRio_SaveAll_DCI_DataClient : System.ServiceModel.ClientBase<DorsaZa.DCI_SaveLibraryService.IPelroRio_SaveAll_DCI_Data>, DorsaZa.DCI_SaveLibraryService.IPelroRio_SaveAll_DCI_Data {
        
        public long DB_SaveAll_DCI_Data(DorsaZa.DCI_SaveLibraryService.DCI_SaveAll_Deal_Data I_DCI_SaveAll_Deal_Data, string I_ProductCode, string I_Mode) {
            return base.Channel.DB_SaveAll_DCI_Data(I_DCI_SaveAll_Deal_Data, I_ProductCode, I_Mode);
        }
        
        public System.Threading.Tasks.Task<long> DB_SaveAll_DCI_DataAsync(DorsaZa.DCI_SaveLibraryService.DCI_SaveAll_Deal_Data I_DCI_SaveAll_Deal_Data, string I_ProductCode, string I_Mode) {
            return base.Channel.DB_SaveAll_DCI_DataAsync(I_DCI_SaveAll_Deal_Data, I_ProductCode, I_Mode);
        }
        
        public long DB_Save_PriceLog(DorsaZa.DCI_SaveLibraryService.DCI_SaveAll_RFQ_Data I_DCI_SaveAll_RFQ_Data, string I_ProductCode, string I_Mode) {
            return base.Channel.DB_Save_PriceLog(I_DCI_SaveAll_RFQ_Data, I_ProductCode, I_Mode);
        }
        
        public System.Threading.Tasks.Task<long> DB_Save_PriceLogAsync(DorsaZa.DCI_SaveLibraryService.DCI_SaveAll_RFQ_Data I_DCI_SaveAll_RFQ_Data, string I_ProductCode, string I_Mode) {
            return base.Channel.DB_Save_PriceLogAsync(I_DCI_SaveAll_RFQ_Data, I_ProductCode, I_Mode);
        }
        
        public bool Update_Deal_number_in_FEA_Monitor(string I_DealNum, string I_FEA_ID) {
            return base.Channel.Update_Deal_number_in_FEA_Monitor(I_DealNum, I_FEA_ID);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Deal_number_in_FEA_MonitorAsync(string I_DealNum, string I_FEA_ID) {
            return base.Channel.Update_Deal_number_in_FEA_MonitorAsync(I_DealNum, I_FEA_ID);
        }
        
        public bool Save_RouteToDealerRFQ(DorsaZa.DCI_SaveLibraryService.Request_DCI_RouteToDealer_RFQData oReq_RouteToDealerData) {
            return base.Channel.Save_RouteToDealerRFQ(oReq_RouteToDealerData);
        }
        
        public System.Threading.Tasks.Task<bool> Save_RouteToDealerRFQAsync(DorsaZa.DCI_SaveLibraryService.Request_DCI_RouteToDealer_RFQData oReq_RouteToDealerData) {
            return base.Channel.Save_RouteToDealerRFQAsync(oReq_RouteToDealerData);
        }
        
        public bool Update_DCDRFQ_STATUS_OnDealSave(DorsaZa.DCI_SaveLibraryService.Request_DCI_UpdateRFQStatus oReq_UpdateRFQStatus) {
            return base.Channel.Update_DCDRFQ_STATUS_OnDealSave(oReq_UpdateRFQStatus);
        }
        
        public System.Threading.Tasks.Task<bool> Update_DCDRFQ_STATUS_OnDealSaveAsync(DorsaZa.DCI_SaveLibraryService.Request_DCI_UpdateRFQStatus oReq_UpdateRFQStatus) {
            return base.Channel.Update_DCDRFQ_STATUS_OnDealSaveAsync(oReq_UpdateRFQStatus);
        }
        
        public bool Update_DCDRFQ_STATUS_RouteToDealer(DorsaZa.DCI_SaveLibraryService.Request_DCI_UpdateRouteToDealerRFQStatus oReq_UpdateRFQStatus) {
            return base.Channel.Update_DCDRFQ_STATUS_RouteToDealer(oReq_UpdateRFQStatus);
        }
        
        public System.Threading.Tasks.Task<bool> Update_DCDRFQ_STATUS_RouteToDealerAsync(DorsaZa.DCI_SaveLibraryService.Request_DCI_UpdateRouteToDealerRFQStatus oReq_UpdateRFQStatus) {
            return base.Channel.Update_DCDRFQ_STATUS_RouteToDealerAsync(oReq_UpdateRFQStatus);
        }
        
        public DorsaZa.DCI_SaveLibraryService.Response_DCI_ExecutionDetails Get_Order_Execution_Details(DorsaZa.DCI_SaveLibraryService.Request_DCI_ExecutionDetails oReqExecDtl) {
            return base.Channel.Get_Order_Execution_Details(oReqExecDtl);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.Response_DCI_ExecutionDetails> Get_Order_Execution_DetailsAsync(DorsaZa.DCI_SaveLibraryService.Request_DCI_ExecutionDetails oReqExecDtl) {
            return base.Channel.Get_Order_Execution_DetailsAsync(oReqExecDtl);
        }
        
        public DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_Response SaveUCPTablesFromPCI(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_Request oReq) {
            return base.Channel.SaveUCPTablesFromPCI(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_Response> SaveUCPTablesFromPCIAsync(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_Request oReq) {
            return base.Channel.SaveUCPTablesFromPCIAsync(oReq);
        }
        
        public DorsaZa.DCI_SaveLibraryService.DCI_InsertEmailRecordForPCI_Response SaveEmailRecordForPCI(DorsaZa.DCI_SaveLibraryService.DCI_InsertEmailRecordForPCI_Request oReq) {
            return base.Channel.SaveEmailRecordForPCI(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.DCI_InsertEmailRecordForPCI_Response> SaveEmailRecordForPCIAsync(DorsaZa.DCI_SaveLibraryService.DCI_InsertEmailRecordForPCI_Request oReq) {
            return base.Channel.SaveEmailRecordForPCIAsync(oReq);
        }
        
        public DorsaZa.DCI_SaveLibraryService.Response_DCI_RollOver_Update_ParentDeal RollOver_Update_ParentDeal(DorsaZa.DCI_SaveLibraryService.Request_DCI_RollOver_Update_ParentDeal oReq) {
            return base.Channel.RollOver_Update_ParentDeal(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.Response_DCI_RollOver_Update_ParentDeal> RollOver_Update_ParentDealAsync(DorsaZa.DCI_SaveLibraryService.Request_DCI_RollOver_Update_ParentDeal oReq) {
            return base.Channel.RollOver_Update_ParentDealAsync(oReq);
        }
        
        public DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_TradeIdea_Response SaveUCPTablesFromPCI_TradeIdea(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_TradeIdea_Request oReq) {
            return base.Channel.SaveUCPTablesFromPCI_TradeIdea(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_TradeIdea_Response> SaveUCPTablesFromPCI_TradeIdeaAsync(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_TradeIdea_Request oReq) {
            return base.Channel.SaveUCPTablesFromPCI_TradeIdeaAsync(oReq);
        }
        
        public DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Response Save_UCPTablesFromPCI_DI(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Request oReq) {
            return base.Channel.Save_UCPTablesFromPCI_DI(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Response> Save_UCPTablesFromPCI_DIAsync(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Request oReq) {
            return base.Channel.Save_UCPTablesFromPCI_DIAsync(oReq);
        }
        
        public DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Response Save_UCPTablesFromPCI_DI_RejectRFQ(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Request oReq) {
            return base.Channel.Save_UCPTablesFromPCI_DI_RejectRFQ(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Response> Save_UCPTablesFromPCI_DI_RejectRFQAsync(DorsaZa.DCI_SaveLibraryService.DCI_InsertUCPTablesFromPCI_DI_Request oReq) {
            return base.Channel.Save_UCPTablesFromPCI_DI_RejectRFQAsync(oReq);
        }
        
        public DorsaZa.DCI_SaveLibraryService.DCI_AmendRemark_Response AmendRMDealerRemark(DorsaZa.DCI_SaveLibraryService.DCI_AmendRemark_Request oReq) {
            return base.Channel.AmendRMDealerRemark(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.DCI_AmendRemark_Response> AmendRMDealerRemarkAsync(DorsaZa.DCI_SaveLibraryService.DCI_AmendRemark_Request oReq) {
            return base.Channel.AmendRMDealerRemarkAsync(oReq);
        }
        
        public DorsaZa.DCI_SaveLibraryService.CheckDuplicateDeal_Response CheckDuplicateDeal(DorsaZa.DCI_SaveLibraryService.CheckDuplicateDeal_Request oReq) {
            return base.Channel.CheckDuplicateDeal(oReq);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.DCI_SaveLibraryService.CheckDuplicateDeal_Response> CheckDuplicateDealAsync(DorsaZa.DCI_SaveLibraryService.CheckDuplicateDeal_Request oReq) {
            return base.Channel.CheckDuplicateDealAsync(oReq);
        }
    }
}
