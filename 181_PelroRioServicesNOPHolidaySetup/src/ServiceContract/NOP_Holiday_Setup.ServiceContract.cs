/*
 * Declares the WCF operations of the holiday setup service: five reads return DC_NOP_Holiday_Setup
 * arrays, three writes take DC_NOP_Holiday_Setup_parameter arrays, one returns the highest
 * priority, and one returns audit rows for a report.
 */
namespace PelroRio.Services.NOP_Holiday_Setup.ServiceContract
{
    [System.ServiceModel.ServiceContract()]
    public interface INOP_Holiday_Setup
    {
        //Get all records
        [System.ServiceModel.OperationContract]
        PelroRio.Services.NOP_Holiday_Setup.DataContract.DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup_allrecords();

        /// <summary>
        /// Returns a string rather than DC_Max_Priority, so callers receive the priority as text
        /// and must parse it themselves.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string get_max_holiday_priority();

        //Weekday
        [System.ServiceModel.OperationContract]
        PelroRio.Services.NOP_Holiday_Setup.DataContract.DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup_weekday(string startday, string endday, string strMode);

        //weekend
        [System.ServiceModel.OperationContract]
        PelroRio.Services.NOP_Holiday_Setup.DataContract.DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup_weekend(string startdayweekend, string enddayweekend, string strMode);


        //START,END,HOLIDAY
        [System.ServiceModel.OperationContract]
        PelroRio.Services.NOP_Holiday_Setup.DataContract.DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup(string fromdate, string enddate,string strMode);
        /// <summary>
        /// With no Name set, each operation is exposed under its method name, so renaming a method
        /// breaks existing clients. The write operations take arrays so that several rows travel in
        /// one call.
        /// </summary>
        [System.ServiceModel.OperationContract]
        string Insert_Update_Data(DataContract.DC_NOP_Holiday_Setup_parameter[] oNOPHoliday_Setup_Paramter);
        [System.ServiceModel.OperationContract]
        bool verify_data(DataContract.DC_NOP_Holiday_Setup_parameter[] oNOPHoliday_Setup_Paramter);

        [System.ServiceModel.OperationContract]
        bool Reject_data(DataContract.DC_NOP_Holiday_Setup_parameter[] oNOPHoliday_Setup_Paramter);
        

        /// <summary>
        /// All nine values are positional parameters of one operation, so adding or removing one
        /// changes its message shape for every client.
        /// </summary>
        [System.ServiceModel.OperationContract]
        DataContract.DC_NOP_Holiday_Setup_Log[] NOP_Holiday_Setup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
        
        //Get All Holiday Types
        [System.ServiceModel.OperationContract]
        DataContract.DC_NOP_Holiday_Setup[] GetAllHolidayTypes();
    }


}
