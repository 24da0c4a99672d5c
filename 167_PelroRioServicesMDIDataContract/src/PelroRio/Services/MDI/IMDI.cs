namespace PelroRio.Services.MDI {
    using System;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System.ServiceModel;
    using PelroRio.Services.MDI.DataContract;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MDIService.IMDI")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IMDI {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_DBAvailability", ReplyAction="http://tempuri.org/IMDI/Check_DBAvailabilityResponse")]
        DB_Availability[] Check_DBAvailability();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_OrphanUsers", ReplyAction="http://tempuri.org/IMDI/Check_OrphanUsersResponse")]
        OrphanUsers[] Check_OrphanUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_DBWiseCPUActivity", ReplyAction="http://tempuri.org/IMDI/Check_DBWiseCPUActivityResponse")]
        DBWiseCPU_Activity[] Check_DBWiseCPUActivity();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_Fragmentation", ReplyAction="http://tempuri.org/IMDI/Check_FragmentationResponse")]
        GetData_Fragmentation Check_Fragmentation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_Deadlock", ReplyAction="http://tempuri.org/IMDI/GetData_DeadlockResponse")]
        GetData_DL[] GetData_Deadlock();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_SlowQueries", ReplyAction="http://tempuri.org/IMDI/GetData_SlowQueriesResponse")]
        getData_SQ[] GetData_SlowQueries();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_activeSessions", ReplyAction="http://tempuri.org/IMDI/Check_activeSessionsResponse")]
        activeSessions[] Check_activeSessions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_WaitStatistics", ReplyAction="http://tempuri.org/IMDI/GetData_WaitStatisticsResponse")]
        WaitStatistics GetData_WaitStatistics();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/SummaryReport", ReplyAction="http://tempuri.org/IMDI/SummaryReportResponse")]
        bool SummaryReport(string from, string to, string recipients);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_missingIndexes", ReplyAction="http://tempuri.org/IMDI/Check_missingIndexesResponse")]
        MissingIndexes[] Check_missingIndexes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_Deadlock", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_DeadlockResponse")]
        GetData_DL[] GetFilteredData_Deadlock(string from, string to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_Fragmentation", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_FragmentationResponse")]
        Fragmentation[] GetFilteredData_Fragmentation(string FilterFragmentationThreshhold);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_SlowQueries", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_SlowQueriesResponse")]
        getData_SQ[] GetFilteredData_SlowQueries(string from, string to, string duration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_WaitStatistics", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_WaitStatisticsResponse")]
        GetData_WaitStatistics[] GetFilteredData_WaitStatistics(string from, string to, string duration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Get_DBOrder_Trend", ReplyAction="http://tempuri.org/IMDI/Get_DBOrder_TrendResponse")]
        DBOrder_Trend[] Get_DBOrder_Trend(string ProductType, string TimeInterval, string OrderDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Get_RFQ_Trend", ReplyAction="http://tempuri.org/IMDI/Get_RFQ_TrendResponse")]
        RFQ_Trend[] Get_RFQ_Trend(string ProductType, string TimeInterval, string RFQDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/LiveWaits", ReplyAction="http://tempuri.org/IMDI/LiveWaitsResponse")]
        LiveWaits[] LiveWaits();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Get_DatabaseDetails", ReplyAction="http://tempuri.org/IMDI/Get_DatabaseDetailsResponse")]
        Database_Details[] Get_DatabaseDetails(string Action, string Object_Type, string Table_Name);
    }
}
