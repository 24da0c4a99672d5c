namespace PelroRio.Services.MDI_EmailAlerts.V47.MDIService {
    using System;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MDIService.IMDI")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IMDI {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_DBAvailability", ReplyAction="http://tempuri.org/IMDI/Check_DBAvailabilityResponse")]
        DB_Availability[] Check_DBAvailability();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_DBAvailability", ReplyAction="http://tempuri.org/IMDI/Check_DBAvailabilityResponse")]
        System.Threading.Tasks.Task<DB_Availability[]> Check_DBAvailabilityAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_OrphanUsers", ReplyAction="http://tempuri.org/IMDI/Check_OrphanUsersResponse")]
        OrphanUsers[] Check_OrphanUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_OrphanUsers", ReplyAction="http://tempuri.org/IMDI/Check_OrphanUsersResponse")]
        System.Threading.Tasks.Task<OrphanUsers[]> Check_OrphanUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_DBWiseCPUActivity", ReplyAction="http://tempuri.org/IMDI/Check_DBWiseCPUActivityResponse")]
        DBWiseCPU_Activity[] Check_DBWiseCPUActivity();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_DBWiseCPUActivity", ReplyAction="http://tempuri.org/IMDI/Check_DBWiseCPUActivityResponse")]
        System.Threading.Tasks.Task<DBWiseCPU_Activity[]> Check_DBWiseCPUActivityAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_Fragmentation", ReplyAction="http://tempuri.org/IMDI/Check_FragmentationResponse")]
        GetData_Fragmentation Check_Fragmentation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_Fragmentation", ReplyAction="http://tempuri.org/IMDI/Check_FragmentationResponse")]
        System.Threading.Tasks.Task<GetData_Fragmentation> Check_FragmentationAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_Deadlock", ReplyAction="http://tempuri.org/IMDI/GetData_DeadlockResponse")]
        GetData_DL[] GetData_Deadlock();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_Deadlock", ReplyAction="http://tempuri.org/IMDI/GetData_DeadlockResponse")]
        System.Threading.Tasks.Task<GetData_DL[]> GetData_DeadlockAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_SlowQueries", ReplyAction="http://tempuri.org/IMDI/GetData_SlowQueriesResponse")]
        getData_SQ[] GetData_SlowQueries();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_SlowQueries", ReplyAction="http://tempuri.org/IMDI/GetData_SlowQueriesResponse")]
        System.Threading.Tasks.Task<getData_SQ[]> GetData_SlowQueriesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_activeSessions", ReplyAction="http://tempuri.org/IMDI/Check_activeSessionsResponse")]
        activeSessions[] Check_activeSessions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_activeSessions", ReplyAction="http://tempuri.org/IMDI/Check_activeSessionsResponse")]
        System.Threading.Tasks.Task<activeSessions[]> Check_activeSessionsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_WaitStatistics", ReplyAction="http://tempuri.org/IMDI/GetData_WaitStatisticsResponse")]
        WaitStatistics GetData_WaitStatistics();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetData_WaitStatistics", ReplyAction="http://tempuri.org/IMDI/GetData_WaitStatisticsResponse")]
        System.Threading.Tasks.Task<WaitStatistics> GetData_WaitStatisticsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/SummaryReport", ReplyAction="http://tempuri.org/IMDI/SummaryReportResponse")]
        bool SummaryReport(string from, string to, string recipients);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/SummaryReport", ReplyAction="http://tempuri.org/IMDI/SummaryReportResponse")]
        System.Threading.Tasks.Task<bool> SummaryReportAsync(string from, string to, string recipients);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_missingIndexes", ReplyAction="http://tempuri.org/IMDI/Check_missingIndexesResponse")]
        MissingIndexes[] Check_missingIndexes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Check_missingIndexes", ReplyAction="http://tempuri.org/IMDI/Check_missingIndexesResponse")]
        System.Threading.Tasks.Task<MissingIndexes[]> Check_missingIndexesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_Deadlock", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_DeadlockResponse")]
        GetData_DL[] GetFilteredData_Deadlock(string from, string to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_Deadlock", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_DeadlockResponse")]
        System.Threading.Tasks.Task<GetData_DL[]> GetFilteredData_DeadlockAsync(string from, string to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_SlowQueries", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_SlowQueriesResponse")]
        getData_SQ[] GetFilteredData_SlowQueries(string from, string to, string duration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_SlowQueries", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_SlowQueriesResponse")]
        System.Threading.Tasks.Task<getData_SQ[]> GetFilteredData_SlowQueriesAsync(string from, string to, string duration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_WaitStatistics", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_WaitStatisticsResponse")]
        GetData_WaitStatistics[] GetFilteredData_WaitStatistics(string from, string to, string duration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/GetFilteredData_WaitStatistics", ReplyAction="http://tempuri.org/IMDI/GetFilteredData_WaitStatisticsResponse")]
        System.Threading.Tasks.Task<GetData_WaitStatistics[]> GetFilteredData_WaitStatisticsAsync(string from, string to, string duration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Get_RFQ_Trend", ReplyAction="http://tempuri.org/IMDI/Get_RFQ_TrendResponse")]
        RFQ_Trend[] Get_RFQ_Trend(string ProductType, string TimeInterval, string RFQDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/Get_RFQ_Trend", ReplyAction="http://tempuri.org/IMDI/Get_RFQ_TrendResponse")]
        System.Threading.Tasks.Task<RFQ_Trend[]> Get_RFQ_TrendAsync(string ProductType, string TimeInterval, string RFQDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/LiveWaits", ReplyAction="http://tempuri.org/IMDI/LiveWaitsResponse")]
        LiveWaits[] LiveWaits();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/LiveWaits", ReplyAction="http://tempuri.org/IMDI/LiveWaitsResponse")]
        System.Threading.Tasks.Task<LiveWaits[]> LiveWaitsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/DBWiseCPUUtilisation_Granularity", ReplyAction="http://tempuri.org/IMDI/DBWiseCPUUtilisation_GranularityResponse")]
        DBWiseCPUUtilisation_Granularity[] DBWiseCPUUtilisation_Granularity();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI/DBWiseCPUUtilisation_Granularity", ReplyAction="http://tempuri.org/IMDI/DBWiseCPUUtilisation_GranularityResponse")]
        System.Threading.Tasks.Task<DBWiseCPUUtilisation_Granularity[]> DBWiseCPUUtilisation_GranularityAsync();
    }
}
