using System.ServiceModel;

namespace PelroRio.Service.Product_Schedule
{
    /// <summary>
    /// The Web Service Interface For Product_Schedule.
    /// </summary>
    [ServiceContract]
    public interface IProduct_Schedule
    {
        /// <summary>
        /// OperationContract for fillDropDownTemplateName.
        /// </summary>
        [OperationContract]
        DropDownTemplateName[] fillDropDownTemplateName();

        /// <summary>
        /// OperationContract for fillDropDownRuleCode.
        /// </summary>
        [OperationContract]
        DropDownRuleCode[] fillDropDownRuleCode(int productID);

        /// <summary>
        /// OperationContract for fillTemplateName.
        /// </summary>
        [OperationContract]
        DropDownTemplateName[] fillTemplateName(int productID);

        /// <summary>
        /// OperationContract for fillDate.
        /// </summary>
        [OperationContract]
        GetDate[] fillDate(int productID);

        /// <summary>
        /// OperationContract for getTable.
        /// </summary>
        [OperationContract]
        TableColumns[] getTable(string fromDateFixing, string toDateFixing, string fromDateSettlement, string toDateSettlement, string templateName, string ruleCode,
                                int NMID, bool deactivated, bool processed, int rowsPerPage, int pageNumber);

        /// <summary>
        /// OperationContract for deleteRowFromProductSchedule.
        /// </summary>
        [OperationContract]
        bool deleteRowFromProductSchedule(int PS_ID);

        /// <summary>
        /// OperationContract for updateRowInProductSchedule.
        /// </summary>
        [OperationContract]
        bool updateRowInProductSchedule(int PS_ID, string ruleCode, string fixingDate, string settlementDate, string accrualStartDate, string accrualEndDate, string ifActive);

        /// <summary>
        /// OperationContract for insertFromImportExcel.
        /// </summary>
        [OperationContract]
        bool insertFromImportExcel(string AppUser, UDT_Schema[] dt, int productID);

        /// <summary>
        /// OperationContract for getCountOfRecords.
        /// </summary>
        [OperationContract]
        long getCountOfRecords(string fromDateFixing, string toDateFixing, string fromDateSettlement, string toDateSettlement, string ruleCode, int NMID,
                               bool deactivated, bool processed);
    }
   
}
