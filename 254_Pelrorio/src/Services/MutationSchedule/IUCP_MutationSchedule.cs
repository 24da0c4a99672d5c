/*
 * WCF contract for mutation schedules: read a note master's mutation history for a mode, and for a
 * template read its mutating fields, its metadata details and its schedule sub-codes, plus its
 * mutation schedule codes for a given set of schedule codes.
 */
namespace PelroRio.Services.MutationSchedule {
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IUCP_MutationSchedule {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.UCPCTL.MutatingSchedule[] GetMutationHistory(int iNoteMasterId, string UCPMODE);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.UCP_Mutation.MutatingFieldsData[] GetMutatingFields(int iTemplateId);
        
        /// <summary>
        /// This returns the same MutatingFieldsData type as GetMutatingFields.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.UCP_Mutation.MutatingFieldsData[] Get_MetaDataDetails(int iTemplateId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.UCP_Mutation.Schedule_SubCodes[] GetTemplate_Schedule_SubCodes(int iTemplateId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.UCP_Mutation.Mutation_Schedule_Codes[] Get_Mutation_Template_ScheduleCodes(int iTemplateId, string[] TSM_ScheduleCode);
    }
}
