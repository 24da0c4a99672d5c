/*
 * Builds the IRS, EDF and LIBOR schedules for one system date in three sections, and each section
 * runs only when its stored table already has rows. The stored tables are read once through
 * DataBaseFunctions. Functions works out O/N and T/N dates under holiday filters and computes date
 * lists from them. Those dates are turned into invariant yyyy-MM-dd strings and passed back to
 * DataBaseFunctions, which rewrites the tables and carries the stored rates over. The IRS section
 * runs before the LIBOR section, and the last step of the LIBOR section links the schedule rows to
 * the master's 20Y row. Any exception, or a -1 from a date calculation, ends the run with false
 * and leaves earlier sections' writes in place.
 */
using System;
using System.ServiceModel;
using PelroRio.ServiceContract.Schedule;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Linq;
using PelroRio.Services.ScheduleService.DbFunctions;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace PelroRio.Services.ScheduleService
{
    public class Schedule : ISchedule
    {
        private Functions objFunctions = null;
        private Logger objLogger = null;
        private DataBaseFunctions objDBFunctions = null;
        /// <summary>
        /// Filled by GetYieldCurveData at the start of a run and passed back to the Update methods
        /// so that existing rates are copied into the rebuilt rows.
        /// </summary>
        private DataTable dtLIBOR;
        private DataTable dtEDF;
        private DataTable dtIRS;

        /// <summary>
        /// The three helpers share one logger named BootstrapSchedule. finally in
        /// BootstrapScheduleGeneration clears them and only this constructor sets them, so each
        /// instance serves a single call.
        /// </summary>
        public Schedule()
        {
            objFunctions = new Functions();
            objLogger = objFunctions.InitializeLogger("BootstrapSchedule", "SYSTEM", false);
            objDBFunctions = new DataBaseFunctions(objLogger);
        }

        public bool BootstrapScheduleGeneration(DateTime SystemDate, int EDFFlag)
        {
            try
            {
                objLogger.WriteLog(Core_Log.LogType.Info_Log, "********************************************************************");
                objLogger.WriteMethodBeginDebugSymbol();
                objLogger.WriteLog(Core_Log.LogType.Info_Log, "Input System Date : " + SystemDate.ToString() + ", Input EDF Flag : " + EDFFlag.ToString());

                // Drops the time of day, so the stored system date and every date computed from it
                // fall at midnight.
                SystemDate = SystemDate.Date;
                SystemDate = Convert.ToDateTime(SystemDate);

                int IRSMaxLength = 20;
                DateTime O_N_Date = new DateTime(), T_N_Date = new DateTime();
                DateTime EndDate;
                DateTime[] IRSFixedPaymentDate;
                DateTime[] IRSFloatPaymentDate, IRSFloatFixingEndDate;
                List<short> tenorList = null;

                // Existing rows must be read first because the Update calls below delete these
                // same tables.
                objDBFunctions.GetYieldCurveData(ref dtLIBOR, ref dtEDF, ref dtIRS);

                if (dtIRS != null && dtIRS.Rows.Count > 0)
                {
                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"Beginning IRS Section");
                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"IRS Master Row Count in Database : " + dtIRS.Rows.Count);

                    //Calling GetIRSMaxTenor to get IRSMaxTenor & to calculate the rows that are to be created from IRS Master DB Table.

                    IRSMaxLength = objFunctions.GetIRSMaxTenor(dtIRS, ref tenorList);

                    // Two fixed dates per unit of IRSMaxLength, and four float dates below. A
                    // value of 10 gives 20 fixed and 40 float dates. UpdateIRSscheduleInIRSMaster
                    // reads index tenor*2-1, so each tenor must fit within IRSMaxLength.
                    IRSFixedPaymentDate = new DateTime[IRSMaxLength * 2];

                    // The T/N date under the combined GBP and USD filter starts both legs. A -1
                    // result returns false before any table has been rewritten.
                    if (objFunctions.CalculateONandTNDate1("HolidayCcy in ('GBP','USD')", SystemDate, ref O_N_Date, ref T_N_Date) == -1)
                        return false;

                    EndDate = T_N_Date;
                    //calling fixed pay schedule function
                    objFunctions.CalculateFixedIRSSchedule(EndDate, ref IRSFixedPaymentDate);

                    //calling float pay schedule function
                    int IRSMaxLengthOutput = IRSMaxLength * 4;
                    IRSFloatPaymentDate = new DateTime[IRSMaxLengthOutput];
                    IRSFloatFixingEndDate = new DateTime[IRSMaxLengthOutput];
                    objFunctions.CalculateFloatIRSschedule(EndDate, ref IRSFloatPaymentDate, ref IRSFloatFixingEndDate);

                    string strSystemDate = SystemDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); ;
                    string strONDate = O_N_Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); ;
                    string strTNDate = T_N_Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); ;

                    string[] strFixedPaymentDate = new string[IRSFixedPaymentDate.Length];
                    string[] strFlFixingEndDate = new string[IRSFloatFixingEndDate.Length];
                    string[] strFlPaymentDate = new string[IRSFloatPaymentDate.Length];

                    for (int i = 0; i < IRSFixedPaymentDate.Length; i++)
                    {
                        strFixedPaymentDate[i] = IRSFixedPaymentDate[i].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    for (int i = 0; i < IRSFloatFixingEndDate.Length; i++)
                    {
                        strFlFixingEndDate[i] = IRSFloatFixingEndDate[i].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    for (int i = 0; i < IRSFloatPaymentDate.Length; i++)
                    {
                        strFlPaymentDate[i] = IRSFloatPaymentDate[i].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }

                    // The schedule is written before the master. Both read strFixedPaymentDate,
                    // but the master reads only the date at each tenor's index.
                    objDBFunctions.UpdateIRSscheduleInDB(strSystemDate, strTNDate, strFixedPaymentDate, strFlPaymentDate, strFlFixingEndDate);
                    objDBFunctions.UpdateIRSscheduleInIRSMaster(strTNDate, strFixedPaymentDate, tenorList, dtIRS);

                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"End of IRS Section");
                }

                if (dtEDF != null && dtEDF.Rows.Count > 0)
                {
                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"Beginning EDF Section");
                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"EDF Row Count in Database : " + dtEDF.Rows.Count);
                    // The arrays are sized from the stored EDF row count. UpdateEDFscheduleInDB
                    // needs that count to match before it copies rates across.
                    int EDFMaxLength = dtEDF.Rows.Count;
                    DateTime firstEDFExpDate = new DateTime();
                    DateTime[] EDFMaturityDate = new DateTime[EDFMaxLength];
                    DateTime[] EDFStartDate = new DateTime[EDFMaxLength];
                    DateTime[] EDFEndDate = new DateTime[EDFMaxLength];

                    objFunctions.getFirstEDFExpDate(SystemDate, ref firstEDFExpDate);

                    // A -1 here returns false after the IRS section may already have rewritten its
                    // tables.
                    if (objFunctions.CalculateONandTNDate1("HolidayCcy in ('GBP','USD')", SystemDate, ref O_N_Date, ref T_N_Date) == -1)
                        return false;

                    // EDFFlag is only logged and passed on to CalculateEDFschedule; nothing else
                    // in this method reads it.
                    objFunctions.CalculateEDFschedule(EDFFlag, firstEDFExpDate, ref EDFMaturityDate, ref EDFStartDate, ref EDFEndDate);

                    string strSystemDate = SystemDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); ;
                    string strONDate = O_N_Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); ;
                    string strTNDate = T_N_Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); ;

                    // The yyyy-MM-dd layout matters downstream: the EDF label code takes the
                    // year's last digit from character index 3.
                    string[] strEDFMaturityDate = new string[EDFMaturityDate.Length];
                    string[] strEDFStartDate = new string[EDFStartDate.Length];
                    string[] strEDFEndDate = new string[EDFEndDate.Length];

                    for (int i = 0; i < EDFMaturityDate.Length; i++)
                    {
                        strEDFMaturityDate[i] = EDFMaturityDate[i].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    for (int i = 0; i < EDFStartDate.Length; i++)
                    {
                        strEDFStartDate[i] = EDFStartDate[i].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    for (int i = 0; i < EDFEndDate.Length; i++)
                    {
                        strEDFEndDate[i] = EDFEndDate[i].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }

                    objDBFunctions.UpdateEDFscheduleInDB(strEDFMaturityDate, strEDFStartDate, strEDFEndDate, dtEDF);

                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"End of EDF Section");
                }

                if (dtLIBOR != null && dtLIBOR.Rows.Count > 0)
                {
                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"Beginning LIBOR Section");
                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"LIBOR Row Count in Database : " + dtLIBOR.Rows.Count);
                    // One maturity per stored row. UpdateLIBORscheduleInDB has labels for at most
                    // 15 rows.
                    int LIBORMaxLength = dtLIBOR.Rows.Count;
                    DateTime T_N_Date1 = new DateTime();
                    DateTime O_N_Date1 = new DateTime();
                    DateTime[] LIBORMaturityDate = new DateTime[LIBORMaxLength];

                    // Two calendars are used here. The USD-only O/N and T/N dates start the T/N
                    // and 1W rows. The T/N date under GBP and USD becomes the fixing start for
                    // every longer tenor.
                    if (objFunctions.CalculateONandTNDate("HolidayCcy = 'USD'", SystemDate, ref O_N_Date, ref T_N_Date) == -1)
                        return false;

                    if (objFunctions.CalculateONandTNDate1("HolidayCcy in ('GBP','USD')", SystemDate, ref O_N_Date1, ref T_N_Date1) == -1)
                        return false;
                    EndDate = T_N_Date1;

                    // LIBORMaturityDate is passed without ref, but since it is an array, the
                    // callee can still fill its elements in place.
                    objFunctions.CalculateLIBORschedule(EndDate, O_N_Date, T_N_Date, LIBORMaturityDate);

                    string strSystemDate = SystemDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string strONDate = O_N_Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string strTNDate = T_N_Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                    EndDate = T_N_Date1;
                    string strFixingStartDate = EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    string[] strLIBORMaturityDate = new string[LIBORMaturityDate.Length];

                    for (int i = 0; i < LIBORMaturityDate.Length; i++)
                    {
                        strLIBORMaturityDate[i] = LIBORMaturityDate[i].ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }

                    objDBFunctions.UpdateLIBORscheduleInDB(strSystemDate, strONDate, strTNDate, strFixingStartDate, strLIBORMaturityDate, dtLIBOR);
                    // Runs last, after any IRS master rebuild in this call, so it reads the 20Y ID
                    // from the current master rows. It runs only when LIBOR rows exist.
                    objDBFunctions.UpDateIRSM_ID();

                    objLogger.WriteLog(Core_Log.LogType.Info_Log, @"Enf of LIBOR Section");
                }
                return true;
            }
            catch (Exception ex)
            {
                // A PelroRioServiceException from DataBaseFunctions is caught here too, so the
                // caller sees only false and the logged message.
                objLogger.WriteLog(Core_Log.LogType.Error_log, ex.Message);
                return false;
            }
            finally
            {
                objLogger.WriteMethodEndDebugSymbol();
                objLogger.WriteLog(Core_Log.LogType.Info_Log, "********************************************************************");
                objLogger = null;
                objFunctions = null;
                objDBFunctions = null;
            }
        }
    }
}
