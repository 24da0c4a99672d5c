namespace DorsaZa.BBEMSX_Service {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BBEMSXClient : System.ServiceModel.ClientBase<IBBEMSX>, IBBEMSX {
        public bool update_Link_Update(string PP_ID, string status) {
            return base.Channel.update_Link_Update(PP_ID, status);
        }
        
        public System.Threading.Tasks.Task<bool> update_Link_UpdateAsync(string PP_ID, string status) {
            return base.Channel.update_Link_UpdateAsync(PP_ID, status);
        }
        
        public DC_PriceProvider[] get_Price_Provider_ID(string ppcode) {
            return base.Channel.get_Price_Provider_ID(ppcode);
        }
        
        public System.Threading.Tasks.Task<DC_PriceProvider[]> get_Price_Provider_IDAsync(string ppcode) {
            return base.Channel.get_Price_Provider_IDAsync(ppcode);
        }
        
        public DC_OrderDetails[] getPendingOrderDetails() {
            return base.Channel.getPendingOrderDetails();
        }
        
        public System.Threading.Tasks.Task<DC_OrderDetails[]> getPendingOrderDetailsAsync() {
            return base.Channel.getPendingOrderDetailsAsync();
        }
        
        public DC_OrderCancelDetails[] getCancelOrderDetails() {
            return base.Channel.getCancelOrderDetails();
        }
        
        public System.Threading.Tasks.Task<DC_OrderCancelDetails[]> getCancelOrderDetailsAsync() {
            return base.Channel.getCancelOrderDetailsAsync();
        }
        
        public DC_OrderCancelReplaceDetails[] getCancelReplaceOrderDetails() {
            return base.Channel.getCancelReplaceOrderDetails();
        }
        
        public System.Threading.Tasks.Task<DC_OrderCancelReplaceDetails[]> getCancelReplaceOrderDetailsAsync() {
            return base.Channel.getCancelReplaceOrderDetailsAsync();
        }
        
        public bool Insert_Bond_Order_Response_Details(string xml, string UniqueID, string ClientID, string ExecType, string PartyID, string partialFlag, string fix_message) {
            return base.Channel.Insert_Bond_Order_Response_Details(xml, UniqueID, ClientID, ExecType, PartyID, partialFlag, fix_message);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_Bond_Order_Response_DetailsAsync(string xml, string UniqueID, string ClientID, string ExecType, string PartyID, string partialFlag, string fix_message) {
            return base.Channel.Insert_Bond_Order_Response_DetailsAsync(xml, UniqueID, ClientID, ExecType, PartyID, partialFlag, fix_message);
        }
        
        public bool Update_Order_Request_YN(string clOrdID, string Order_Requested_YN) {
            return base.Channel.Update_Order_Request_YN(clOrdID, Order_Requested_YN);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Order_Request_YNAsync(string clOrdID, string Order_Requested_YN) {
            return base.Channel.Update_Order_Request_YNAsync(clOrdID, Order_Requested_YN);
        }
        
        public bool Update_Order_Response_YN(string UniqueID, string OrderID, string ExecID, string ExecType, string ordStatus, string ackBy) {
            return base.Channel.Update_Order_Response_YN(UniqueID, OrderID, ExecID, ExecType, ordStatus, ackBy);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Order_Response_YNAsync(string UniqueID, string OrderID, string ExecID, string ExecType, string ordStatus, string ackBy) {
            return base.Channel.Update_Order_Response_YNAsync(UniqueID, OrderID, ExecID, ExecType, ordStatus, ackBy);
        }
        
        public bool Update_Order_Cancel_Request(string OrigClOrdID, string ClOrdID) {
            return base.Channel.Update_Order_Cancel_Request(OrigClOrdID, ClOrdID);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Order_Cancel_RequestAsync(string OrigClOrdID, string ClOrdID) {
            return base.Channel.Update_Order_Cancel_RequestAsync(OrigClOrdID, ClOrdID);
        }
        
        public bool Update_Order_Replace_Request(string OrigClOrdID, string ClOrdID) {
            return base.Channel.Update_Order_Replace_Request(OrigClOrdID, ClOrdID);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Order_Replace_RequestAsync(string OrigClOrdID, string ClOrdID) {
            return base.Channel.Update_Order_Replace_RequestAsync(OrigClOrdID, ClOrdID);
        }
        
        public bool Update_TSOX_Order_Mapping(string ClOrdID, string OrdStatus, string execType) {
            return base.Channel.Update_TSOX_Order_Mapping(ClOrdID, OrdStatus, execType);
        }
        
        public System.Threading.Tasks.Task<bool> Update_TSOX_Order_MappingAsync(string ClOrdID, string OrdStatus, string execType) {
            return base.Channel.Update_TSOX_Order_MappingAsync(ClOrdID, OrdStatus, execType);
        }
        
        public bool Insert_CounterParty_Deal(string ClOrdID, string PartyID, string xml) {
            return base.Channel.Insert_CounterParty_Deal(ClOrdID, PartyID, xml);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_CounterParty_DealAsync(string ClOrdID, string PartyID, string xml) {
            return base.Channel.Insert_CounterParty_DealAsync(ClOrdID, PartyID, xml);
        }
        
        public bool Workflow_Push_Next_Wrapper(string ClOrdID, string OrdStatus, string UserId, string Remark, string WebSocketURI) {
            return base.Channel.Workflow_Push_Next_Wrapper(ClOrdID, OrdStatus, UserId, Remark, WebSocketURI);
        }
        
        public System.Threading.Tasks.Task<bool> Workflow_Push_Next_WrapperAsync(string ClOrdID, string OrdStatus, string UserId, string Remark, string WebSocketURI) {
            return base.Channel.Workflow_Push_Next_WrapperAsync(ClOrdID, OrdStatus, UserId, Remark, WebSocketURI);
        }
        
        public bool Workflow_Push_Back_Wrapper(string ClOrdID, string OrdStatus, string UserId, string Remark) {
            return base.Channel.Workflow_Push_Back_Wrapper(ClOrdID, OrdStatus, UserId, Remark);
        }
        
        public System.Threading.Tasks.Task<bool> Workflow_Push_Back_WrapperAsync(string ClOrdID, string OrdStatus, string UserId, string Remark) {
            return base.Channel.Workflow_Push_Back_WrapperAsync(ClOrdID, OrdStatus, UserId, Remark);
        }
        
        public bool Workflow_Push_Next_Cancel_Amend_Wrapper(string ClOrdID, string OrdStatus, string UserId, string Remark) {
            return base.Channel.Workflow_Push_Next_Cancel_Amend_Wrapper(ClOrdID, OrdStatus, UserId, Remark);
        }
        
        public System.Threading.Tasks.Task<bool> Workflow_Push_Next_Cancel_Amend_WrapperAsync(string ClOrdID, string OrdStatus, string UserId, string Remark) {
            return base.Channel.Workflow_Push_Next_Cancel_Amend_WrapperAsync(ClOrdID, OrdStatus, UserId, Remark);
        }
        
        public DC_CustomerDetails[] Get_Customer_Deal_Details_With_WeightedAvgPrice(string ClOrdID, string FxRate_MD) {
            return base.Channel.Get_Customer_Deal_Details_With_WeightedAvgPrice(ClOrdID, FxRate_MD);
        }
        
        public System.Threading.Tasks.Task<DC_CustomerDetails[]> Get_Customer_Deal_Details_With_WeightedAvgPriceAsync(string ClOrdID, string FxRate_MD) {
            return base.Channel.Get_Customer_Deal_Details_With_WeightedAvgPriceAsync(ClOrdID, FxRate_MD);
        }
        
        public bool Update_Customer_Deal(string xml, string ClOrdID, double WeightedAvgPrice, string OrdStatus, string PartyID, double WeightedAvgFXRate, string WebSocketURI) {
            return base.Channel.Update_Customer_Deal(xml, ClOrdID, WeightedAvgPrice, OrdStatus, PartyID, WeightedAvgFXRate, WebSocketURI);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Customer_DealAsync(string xml, string ClOrdID, double WeightedAvgPrice, string OrdStatus, string PartyID, double WeightedAvgFXRate, string WebSocketURI) {
            return base.Channel.Update_Customer_DealAsync(xml, ClOrdID, WeightedAvgPrice, OrdStatus, PartyID, WeightedAvgFXRate, WebSocketURI);
        }
        
        public string Get_Root_OrderID(string OrderId) {
            return base.Channel.Get_Root_OrderID(OrderId);
        }
        
        public System.Threading.Tasks.Task<string> Get_Root_OrderIDAsync(string OrderId) {
            return base.Channel.Get_Root_OrderIDAsync(OrderId);
        }
        
        public bool Insert_TSOX_Message_logs(string OrderID, string fix_message, string Message_Type, string In_Out, string Created_By) {
            return base.Channel.Insert_TSOX_Message_logs(OrderID, fix_message, Message_Type, In_Out, Created_By);
        }
        
        public System.Threading.Tasks.Task<bool> Insert_TSOX_Message_logsAsync(string OrderID, string fix_message, string Message_Type, string In_Out, string Created_By) {
            return base.Channel.Insert_TSOX_Message_logsAsync(OrderID, fix_message, Message_Type, In_Out, Created_By);
        }
        
        public bool Update_TSOX_Request_Message_logs(string OrderID, string fix_message, string Message_Type) {
            return base.Channel.Update_TSOX_Request_Message_logs(OrderID, fix_message, Message_Type);
        }
        
        public System.Threading.Tasks.Task<bool> Update_TSOX_Request_Message_logsAsync(string OrderID, string fix_message, string Message_Type) {
            return base.Channel.Update_TSOX_Request_Message_logsAsync(OrderID, fix_message, Message_Type);
        }
        
        public bool check_isSetAckFlag(string OrderID) {
            return base.Channel.check_isSetAckFlag(OrderID);
        }
        
        public System.Threading.Tasks.Task<bool> check_isSetAckFlagAsync(string OrderID) {
            return base.Channel.check_isSetAckFlagAsync(OrderID);
        }
        
        public bool check_isSetRejectFlag(string OrderID) {
            return base.Channel.check_isSetRejectFlag(OrderID);
        }
        
        public System.Threading.Tasks.Task<bool> check_isSetRejectFlagAsync(string OrderID) {
            return base.Channel.check_isSetRejectFlagAsync(OrderID);
        }
        
        public bool check_isSetCancelFlag(string OrderID) {
            return base.Channel.check_isSetCancelFlag(OrderID);
        }
        
        public System.Threading.Tasks.Task<bool> check_isSetCancelFlagAsync(string OrderID) {
            return base.Channel.check_isSetCancelFlagAsync(OrderID);
        }
        
        public bool check_isDuplicatePartialFill(string OrderID, double CumQty) {
            return base.Channel.check_isDuplicatePartialFill(OrderID, CumQty);
        }
        
        public System.Threading.Tasks.Task<bool> check_isDuplicatePartialFillAsync(string OrderID, double CumQty) {
            return base.Channel.check_isDuplicatePartialFillAsync(OrderID, CumQty);
        }
        
        public bool Update_NORM(string xml, string UniqueID, string ClientID, string ExecType, string PartyID, string partialFlag) {
            return base.Channel.Update_NORM(xml, UniqueID, ClientID, ExecType, PartyID, partialFlag);
        }
        
        public System.Threading.Tasks.Task<bool> Update_NORMAsync(string xml, string UniqueID, string ClientID, string ExecType, string PartyID, string partialFlag) {
            return base.Channel.Update_NORMAsync(xml, UniqueID, ClientID, ExecType, PartyID, partialFlag);
        }
        
        public System.DateTime COnvertUTCToLocalDate(System.DateTime UTCdatetime, bool InvertFunction) {
            return base.Channel.COnvertUTCToLocalDate(UTCdatetime, InvertFunction);
        }
        
        public System.Threading.Tasks.Task<System.DateTime> COnvertUTCToLocalDateAsync(System.DateTime UTCdatetime, bool InvertFunction) {
            return base.Channel.COnvertUTCToLocalDateAsync(UTCdatetime, InvertFunction);
        }
        
        public string GetPriceType(string OrderID) {
            return base.Channel.GetPriceType(OrderID);
        }
        
        public System.Threading.Tasks.Task<string> GetPriceTypeAsync(string OrderID) {
            return base.Channel.GetPriceTypeAsync(OrderID);
        }
        
        public double GetParValue(string ISIN) {
            return base.Channel.GetParValue(ISIN);
        }
        
        public System.Threading.Tasks.Task<double> GetParValueAsync(string ISIN) {
            return base.Channel.GetParValueAsync(ISIN);
        }
        
        public bool UpdateNoteDealForTradeCancel(string ClOrdID) {
            return base.Channel.UpdateNoteDealForTradeCancel(ClOrdID);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateNoteDealForTradeCancelAsync(string ClOrdID) {
            return base.Channel.UpdateNoteDealForTradeCancelAsync(ClOrdID);
        }
        
        public string getorderqty(string Mkt_id, double cumqty, double Lastqty) {
            return base.Channel.getorderqty(Mkt_id, cumqty, Lastqty);
        }
        
        public System.Threading.Tasks.Task<string> getorderqtyAsync(string Mkt_id, double cumqty, double Lastqty) {
            return base.Channel.getorderqtyAsync(Mkt_id, cumqty, Lastqty);
        }
        
        public bool Workflow_Push_Next_Trade_Wrapper(string ClOrdID, string OrdStatus, string UserId, string Remark) {
            return base.Channel.Workflow_Push_Next_Trade_Wrapper(ClOrdID, OrdStatus, UserId, Remark);
        }
        
        public System.Threading.Tasks.Task<bool> Workflow_Push_Next_Trade_WrapperAsync(string ClOrdID, string OrdStatus, string UserId, string Remark) {
            return base.Channel.Workflow_Push_Next_Trade_WrapperAsync(ClOrdID, OrdStatus, UserId, Remark);
        }
        
        public bool Update_Order_Response_Details(string OrderXML, string MessageType) {
            return base.Channel.Update_Order_Response_Details(OrderXML, MessageType);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Order_Response_DetailsAsync(string OrderXML, string MessageType) {
            return base.Channel.Update_Order_Response_DetailsAsync(OrderXML, MessageType);
        }
        
        public Equity_Order_Details[] Get_Equity_Order_Details(string TI_ID) {
            return base.Channel.Get_Equity_Order_Details(TI_ID);
        }
        
        public System.Threading.Tasks.Task<Equity_Order_Details[]> Get_Equity_Order_DetailsAsync(string TI_ID) {
            return base.Channel.Get_Equity_Order_DetailsAsync(TI_ID);
        }
        
        public string Update_Manual_Order_Execution_Details(EQ_OrderExecutionDetails objExecutionDetails, string Mode) {
            return base.Channel.Update_Manual_Order_Execution_Details(objExecutionDetails, Mode);
        }
        
        public System.Threading.Tasks.Task<string> Update_Manual_Order_Execution_DetailsAsync(EQ_OrderExecutionDetails objExecutionDetails, string Mode) {
            return base.Channel.Update_Manual_Order_Execution_DetailsAsync(objExecutionDetails, Mode);
        }
        
        public string Update_Manual_Order_Execution_Details_SN(EQ_OrderExecutionDetails objExecutionDetails, string Mode) {
            return base.Channel.Update_Manual_Order_Execution_Details_SN(objExecutionDetails, Mode);
        }
        
        public System.Threading.Tasks.Task<string> Update_Manual_Order_Execution_Details_SNAsync(EQ_OrderExecutionDetails objExecutionDetails, string Mode) {
            return base.Channel.Update_Manual_Order_Execution_Details_SNAsync(objExecutionDetails, Mode);
        }
        
        public string Update_SendToEMSX_Order_Details(EQ_OrderExecutionDetails objExecutionDetails, string Mode) {
            return base.Channel.Update_SendToEMSX_Order_Details(objExecutionDetails, Mode);
        }
        
        public System.Threading.Tasks.Task<string> Update_SendToEMSX_Order_DetailsAsync(EQ_OrderExecutionDetails objExecutionDetails, string Mode) {
            return base.Channel.Update_SendToEMSX_Order_DetailsAsync(objExecutionDetails, Mode);
        }
        
        public POID_Details[] Get_Aggregated_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Orders(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_Aggregated_OrdersAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_OrdersAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public Equity_Order_Details[] Get_SN_Order_Details(string TI_ID) {
            return base.Channel.Get_SN_Order_Details(TI_ID);
        }
        
        public System.Threading.Tasks.Task<Equity_Order_Details[]> Get_SN_Order_DetailsAsync(string TI_ID) {
            return base.Channel.Get_SN_Order_DetailsAsync(TI_ID);
        }
        
        public POID_Details[] Get_Aggregated_Orders_SN(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Orders_SN(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_Aggregated_Orders_SNAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Orders_SNAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public Equity_Order_Details[] Get_SN_Counterparty_Order_Details(string TI_ID) {
            return base.Channel.Get_SN_Counterparty_Order_Details(TI_ID);
        }
        
        public System.Threading.Tasks.Task<Equity_Order_Details[]> Get_SN_Counterparty_Order_DetailsAsync(string TI_ID) {
            return base.Channel.Get_SN_Counterparty_Order_DetailsAsync(TI_ID);
        }
        
        public POID_Details[] Get_View_Ticket_SN(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_View_Ticket_SN(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_View_Ticket_SNAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_View_Ticket_SNAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public POID_Details[] Get_Aggregated_Counter_Orders_SN(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Counter_Orders_SN(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_Aggregated_Counter_Orders_SNAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Counter_Orders_SNAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public POID_Details[] Get_Aggregated_Other_Orders_SN(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Other_Orders_SN(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_Aggregated_Other_Orders_SNAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Other_Orders_SNAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public string Update_EMSX_Order_Execution_Details(string OrderXML, string MessageType) {
            return base.Channel.Update_EMSX_Order_Execution_Details(OrderXML, MessageType);
        }
        
        public System.Threading.Tasks.Task<string> Update_EMSX_Order_Execution_DetailsAsync(string OrderXML, string MessageType) {
            return base.Channel.Update_EMSX_Order_Execution_DetailsAsync(OrderXML, MessageType);
        }
        
        public POID_Details[] Get_Aggregated_Counter_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Counter_Orders(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_Aggregated_Counter_OrdersAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Counter_OrdersAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public POID_Details[] Get_Aggregated_Other_Orders(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Other_Orders(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_Aggregated_Other_OrdersAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_Aggregated_Other_OrdersAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public Equity_Order_Details[] Get_Equity_Counterparty_Order_Details(string TI_ID) {
            return base.Channel.Get_Equity_Counterparty_Order_Details(TI_ID);
        }
        
        public System.Threading.Tasks.Task<Equity_Order_Details[]> Get_Equity_Counterparty_Order_DetailsAsync(string TI_ID) {
            return base.Channel.Get_Equity_Counterparty_Order_DetailsAsync(TI_ID);
        }
        
        public string UpdateCpty_OrderAndDeal(EQ_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID) {
            return base.Channel.UpdateCpty_OrderAndDeal(objExecutionDetails, Mode, MarketOrderID, cptyDealID);
        }
        
        public System.Threading.Tasks.Task<string> UpdateCpty_OrderAndDealAsync(EQ_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID) {
            return base.Channel.UpdateCpty_OrderAndDealAsync(objExecutionDetails, Mode, MarketOrderID, cptyDealID);
        }
        
        public string UpdateCpty_OrderAndDeal_SN(EQ_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID) {
            return base.Channel.UpdateCpty_OrderAndDeal_SN(objExecutionDetails, Mode, MarketOrderID, cptyDealID);
        }
        
        public System.Threading.Tasks.Task<string> UpdateCpty_OrderAndDeal_SNAsync(EQ_OrderExecutionDetails objExecutionDetails, string Mode, string MarketOrderID, string cptyDealID) {
            return base.Channel.UpdateCpty_OrderAndDeal_SNAsync(objExecutionDetails, Mode, MarketOrderID, cptyDealID);
        }
        
        public bool Add_NORM_Order(string RO_ID, string LoginID) {
            return base.Channel.Add_NORM_Order(RO_ID, LoginID);
        }
        
        public System.Threading.Tasks.Task<bool> Add_NORM_OrderAsync(string RO_ID, string LoginID) {
            return base.Channel.Add_NORM_OrderAsync(RO_ID, LoginID);
        }
        
        public POID_Details[] Get_View_Ticket(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_View_Ticket(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public System.Threading.Tasks.Task<POID_Details[]> Get_View_TicketAsync(string noteMasterID, string BuySellDirection, string EntityID, string LoginID, string RO_ID) {
            return base.Channel.Get_View_TicketAsync(noteMasterID, BuySellDirection, EntityID, LoginID, RO_ID);
        }
        
        public DC_GetMarketIds[] GetMarketIds(string RO_ID) {
            return base.Channel.GetMarketIds(RO_ID);
        }
        
        public System.Threading.Tasks.Task<DC_GetMarketIds[]> GetMarketIdsAsync(string RO_ID) {
            return base.Channel.GetMarketIdsAsync(RO_ID);
        }
        
        public bool Update_NORM_ND(string RO_ID) {
            return base.Channel.Update_NORM_ND(RO_ID);
        }
        
        public System.Threading.Tasks.Task<bool> Update_NORM_NDAsync(string RO_ID) {
            return base.Channel.Update_NORM_NDAsync(RO_ID);
        }
    }
}
