/*
 * Declares the service contract for schedule work: building schedule rows from a string, moving
 * dates by a number of days or to a business date, producing CSV text, and saving, deleting and
 * reading a deal's schedule details.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;

using PelroRio.DataContracts.DealEntry.Schedule;

using PelroRio.SVCLib.Core;


namespace PelroRio.Services.DealEntry.ScheduleGeneration
{
    [ServiceContract()]
    internal interface IFXScheduleGeneration
    {
        [OperationContract()]
        Schedule_table[] Get_Scheduler_DataTable_gen(string strSchedulede);

        /// <summary>
        /// The add/subtract choice and both currency inputs arrive as plain strings, so the
        /// contract itself does not restrict their values.
        /// </summary>
        [OperationContract()]
        DateTime Get_Schedule_days(DateTime dat, DateTime datend, string Currency, int days, string addsub, string Intermidiate_Holiday_Currency);

        [OperationContract()]
        DateTime Get_BusinessDate(DateTime dat, DateTime datend, string Currency, bool prefol, string Intermidiate_Holiday_Currency);

        [OperationContract()]
        string DB_CSV_Generation(ScheduleCSVGen CSVInputs);

        [OperationContract()]
        Boolean USP_Save_DealsFX_Drawdown(ScheduleDetails[] SCH, string DealNo);

        [OperationContract()]
        bool DeleteSchedule(string DealNo);

        [OperationContract()]
        ScheduleDetails[] GetScheduleFromDeal(string DealNo);

    }

}
