namespace PelroRio.Services.MDI_EmailAlerts.V47.MDI_EmailAlerts {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MDI_EmailAlerts.IMDI_EmailAlerts")]
    public interface IMDI_EmailAlerts {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/SummaryReportMail", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/SummaryReportMailResponse")]
        bool SummaryReportMail(string from, string to, string recipients);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/SummaryReportMail", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/SummaryReportMailResponse")]
        System.Threading.Tasks.Task<bool> SummaryReportMailAsync(string from, string to, string recipients);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/DeadlockAlert", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/DeadlockAlertResponse")]
        bool DeadlockAlert();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/DeadlockAlert", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/DeadlockAlertResponse")]
        System.Threading.Tasks.Task<bool> DeadlockAlertAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/BottleneckAlert", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/BottleneckAlertResponse")]
        bool BottleneckAlert();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/BottleneckAlert", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/BottleneckAlertResponse")]
        System.Threading.Tasks.Task<bool> BottleneckAlertAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/MailWithoutCredential", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/MailWithoutCredentialResponse")]
        bool MailWithoutCredential();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/MailWithoutCredential", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/MailWithoutCredentialResponse")]
        System.Threading.Tasks.Task<bool> MailWithoutCredentialAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/CPUUtilizationGranularity", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/CPUUtilizationGranularityResponse")]
        bool CPUUtilizationGranularity();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMDI_EmailAlerts/CPUUtilizationGranularity", ReplyAction="http://tempuri.org/IMDI_EmailAlerts/CPUUtilizationGranularityResponse")]
        System.Threading.Tasks.Task<bool> CPUUtilizationGranularityAsync();
    }
}
