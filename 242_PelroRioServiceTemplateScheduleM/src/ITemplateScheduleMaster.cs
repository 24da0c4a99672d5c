/*
 * Declares a WCF service contract for template schedule data. It offers lookups of scheme codes,
 * template names, template IDs and frequency codes, and per-template frequency source and date
 * mapping lists. It also offers insert, update and delete operations on schedule records, each
 * returning a bool.
 */
using System.Data.SqlClient;
using System.ServiceModel;

namespace PelroRio.Service.TemplateScheduleMaster
{
    /// <summary>
    /// Only members marked OperationContract are exposed to WCF clients.
    /// </summary>
    [ServiceContract]
    public  interface ITemplateScheduleMaster
    {                 
        [OperationContract]
        DataContract[] FilteredData(string Template_Name, string Scheme_Name);

        [OperationContract]
        SchemeCodes[] getSchemeCodes();

        [OperationContract]
        SchemeCodes[] getTemplateName(string Scheme_Name);

        [OperationContract]
        FrequencySource[] getFrequencySourceDisplayNames(long TemplateID);

        [OperationContract]
        string getFrequencySource(long TemplateID, string Field_Display_Name);

        [OperationContract]
        Frequency[] getFrequencyCodes();

        [OperationContract]
        FrequencySource[] getDateMapping(long TemplateID);

        /// <summary>
        /// Returns the ID as a string, while the other lookups take a long TemplateID, so callers
        /// must convert it.
        /// </summary>
        [OperationContract]
        string getTemplateID(string Template_Name);

        /// <summary>
        /// WCF uses parameter names as message element names, so renaming any of these breaks
        /// existing clients.
        /// </summary>
        [OperationContract]
        bool DB_InsertData_TSM(
            string Template_ID,
            string ScheduleCode,
            string Frequency,
            string Active_YN,
            string Entity_Id,
            string Frequency_Source,
            string FixingDate_Mapping,
            string SettlementDate_Mapping,
            string User_Facing_event,
            string Transaction_Code,
            string SettlementCurrency,
            string IntermediateCurrency,
            string ResetLag,
            string ScheduleConfig,
            string DayBasis,
            string Created_By,
            string Created_At,
            string DateVisibilityYN);
        
        /// <summary>
        /// Matches the insert parameters in order, except that the first value is TSM_Id and the
        /// audit fields are Updated_By and Updated_At.
        /// </summary>
        [OperationContract]
        bool DB_UpdateData_TSM(
            string TSM_Id,
            string ScheduleCode,
            string Frequency,
            string Active_YN,
            string Entity_Id,
            string Frequency_Source,
            string FixingDate_Mapping,
            string SettlementDate_Mapping,
            string User_Facing_event,
            string Transaction_Code,
            string SettlementCurrency,
            string IntermediateCurrency,
            string ResetLag,
            string ScheduleConfig,
            string DayBasis,
            string Updated_By,
            string Updated_At,
            string DateVisibilityYN);
        
        [OperationContract]
        bool DB_DeleteData_TSM(string TSM_Id);
    }
}
