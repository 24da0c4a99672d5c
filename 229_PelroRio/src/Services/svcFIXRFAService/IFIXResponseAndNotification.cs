namespace PelroRio.Services.svcFIXRFAService {
    using System;
    using PelroRio.Services.ContractTypes;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="svcFIXRFAService.IFIXResponseAndNotification")]
    public interface IFIXResponseAndNotification {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IFIXResponseAndNotification/SendResponse")]
        void SendResponse(string NoteMasterID, string RFQID, string UserID);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IFIXResponseAndNotification/SendResponse")]
        System.Threading.Tasks.Task SendResponseAsync(string NoteMasterID, string RFQID, string UserID);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IFIXResponseAndNotification/SendEmailNotification")]
        void SendEmailNotification(EmailNotificationDetails EmailNotificationDetails);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IFIXResponseAndNotification/SendEmailNotification")]
        System.Threading.Tasks.Task SendEmailNotificationAsync(EmailNotificationDetails EmailNotificationDetails);
    }
}
