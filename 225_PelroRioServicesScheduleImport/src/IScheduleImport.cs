/*
 * Declares the WCF service contract for importing and maintaining payment schedules: lookups for
 * products, events and frequencies, creation of rule masters and checks for duplicates, insert,
 * update and delete of schedule rows singly or in bulk, turning an uploaded file's bytes into
 * Rule_Details rows, and bond and note-master queries. Most identifiers, dates and flags cross the
 * wire as strings, and results come back as arrays of the data contracts or as bool or string
 * outcomes.
 */
using PelroRio.Services.ScheduleImport.DataContract;
using System;
using System.ServiceModel;

namespace PelroRio.Services.ScheduleImport

{
    /// <summary>
    /// Each method marked OperationContract becomes a service operation named after the method; WCF
    /// rejects two operations with the same name, so an overload added here needs a distinct Name
    /// on its attribute.
    /// </summary>
    [ServiceContract]
    public interface IScheduleImport
    {
        [OperationContract]
        Product_Details[] Get_Product(string I_txtSearch);

        [OperationContract]
        ProductForAllScheme_Details[] Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strServerDate);
        [OperationContract]
        TEM_Details[] Get_Events();

        [OperationContract]
        Frequency_Details[] Get_Frequency();

        [OperationContract]
        bool Insert_Rule_Master_Data(RuleMasterData_Req oRuleMasterData_Req);

        /// <summary>
        /// The schedule rows arrive as an array alongside a single note-master ID string, so one
        /// call carries a batch of rows for that ID.
        /// </summary>
        [OperationContract]
        bool Insert_Rule_Schedule_Data(RuleScheduleData_Req[] oRuleScheduleData_Req, string strNote_Master_ID);

        [OperationContract]
        RuleHeader_Details[] Get_Rule_Header_Details(string I_strProduct, string I_strEvent, string I_strISIN);

        [OperationContract]
        Rule_Details[] Get_Rule_Details(string I_strRMID);

        [OperationContract]
        bool Update_Schedule_Import_Details(string strRS_ID, string strscheduledate, string I_strUser, string strdependentdate, string strActiveYN, string strRemark, string strCallPrice, string strStartDate, string strEndDate, string strCouponRate, string Frequency);

        [OperationContract]
        bool Delete_ScheduleData(string ID);

        [OperationContract]
        bool Insert_ScheduleData(string str_ScheduleDate, string str_DependantDate, string str_Remark, string str_Exclude, string str_AccrualStartDate, string str_AccrualEndDate, string str_ActiveYN, string str_RS_RM_ID);

        [OperationContract]
        RMID_Details[] Check_Duplicate_Rule_Master_Data(string strNoreMasterID, string strEventName);

        [OperationContract]
        bool SaveBulkSchedule(string StrUser, Rule_Details[] oRule_Details);

        [OperationContract]
        bool Delete_ScheduleData_All(string strNoreMasterID, string strEventName, string RMID);

        [OperationContract]
        NoteMaster_Details[] Get_Note_Master_Data(string I_strNoteMasterID);

        [OperationContract]
        bool DB_Update_Rule_Master_And_Details_Data(string I_strDescription, string I_strUser, string I_RM_ID, string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays, string RM_Active_YN);

        [OperationContract]
        bool DB_Update_Schedule_Details(string strRS_ID, string strscheduledate, string I_strUser, string strdependentdate, string RS_ActiveYN, string strRemarks, string strPeriodStartdate, string strPeriodEnddate);

        [OperationContract]
        bool DB_Update_Rule_Schedule_DataforUpdatedRuleMaster(string I_RM_ID, string RM_Active_YN, RuleScheduleData_Req[] oRuleScheduleData_Req);

        [OperationContract]
        Interest_Rate_DTO[] DB_Get_BondDetails(string I_strNoteMasterID);

        /// <summary>
        /// Takes raw file content as a byte array plus an entity number and a name, and returns
        /// rows in the same Rule_Details shape that SaveBulkSchedule and SaveBulkScheduleData
        /// accept.
        /// </summary>
        [OperationContract]
        Rule_Details[] GenerateFilesFromByte(byte[] FileData, long ientity, string name);

        [OperationContract]
        String DB_Get_RM_ID(string ISIN);

        /// <summary>
        /// DC_Global_Var is both a parameter and the return value; since WCF sends a serialized
        /// copy, the caller must read settings from the returned instance, not from the object it
        /// passed in.
        /// </summary>
        [OperationContract]
        DC_Global_Var Get_ImportFilePath(DC_Global_Var Obj_Global, string ProductName, string TemplateName, int strEntityID, string EventName, string LoginID, string strLogPath);
       
        [OperationContract]
        string GetRedem_Ccy(string I_strNoteMasterID);

        [OperationContract]
        Boolean Delete_Product_Schedule(string I_strNoteMasterID);

        [OperationContract]
        string Get_TSM_ID(string I_strNoteMasterID);

        [OperationContract]
        Rule_Details[] Get_Rule_DetailsBulk(string I_strRMID);

        /// <summary>
        /// Unlike SaveBulkSchedule, which returns bool, this also takes an event name and returns a
        /// string.
        /// </summary>
        [OperationContract]
        string SaveBulkScheduleData(string StrUser, string str_Event, Rule_Details[] oRule_Details);
        [OperationContract]
        Boolean UpdateAmtOutstanding_INRBonds(string RM_ID);
    }
}
