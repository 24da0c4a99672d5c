/*
 * Declares the rule-processing WCF service contract and the status enum that its reset operation
 * returns. Callers can read a note's rule expression, event-fix process rows, pending and
 * processed events, the entities for a user, the schemes, a scheme's templates and a template's
 * schedule names, and can reset events. Every filter is passed as a string, date ranges included.
 */
namespace PelroRio.Service.RuleProcessing {
    /// <summary>
    /// The values are explicit ints: zero means no rules were found, one means success and minus
    /// one means an error, so the sign alone separates failure from non-failure.
    /// </summary>
    public enum DC_Rule_Reset_Status : int {
        
        NO_RULES_FOUND = 0,
        
        SUCCESS = 1,
        
        ERROR = -1,
    }
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IRuleProcessing {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.DC_RuleDetails fetchRuleExp(string strNoteMasterID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.EVTFIX_Process_Details[] EVTFIX_Process_Detail(string Fromdate, string Todate, string Issuer, string Ccy, string Scheme, string Template_Id, string Note_Master_ID, string ND_Entity_ID, string DateFilterType);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.EntityDetails[] GetEntityDetails(string appUser);
        
        /// <summary>
        /// This returns the enum rather than a bool, so a caller can tell a reset that found no
        /// rules apart from a reset that failed.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.DC_Rule_Reset_Status ResetEvents(string NoteMasterID, string LoginID, string FromDate, string ToDate, string RuleBatch);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.DC_getPendingEventsData[] GetPendingEventData(string NoteMasterID, string FromDate, string ToDate, string EntityID, string TemplateID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.DC_getProcessedEventsData[] GetProcessedEventData(string NoteMasterID, string FromDate, string ToDate, string EntityID, string TemplateID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.SchemeDetails[] getSchemeDetails();
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.TemplateDetails[] getTemplateDetails(string schemeName);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Service.RuleProcessing.DC_Scheme_Template_names[] gettemplate_schedule_names(string template_id);
    }
}
