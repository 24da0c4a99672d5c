/*
 * Exposes schedule operations for FX deals as a thin layer over a Schedule_DBProvider created once
 * per instance. Each method forwards its arguments to the provider. The read methods turn the
 * returned DataTable into typed arrays through ToList, and the save method turns an array into a
 * DataTable through ToDataTable. Read methods return null rather than an empty array when there
 * are no rows, and exceptions are rethrown, except in GetScheduleFromDeal, which wraps them in a
 * FaultException.
 */
using PelroRio.DataContracts.DealEntry.Schedule;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DealEntry.FX.DB_Provider;
using System;
using System.Data;

namespace PelroRio.Services.DealEntry.ScheduleGeneration
{
    public class FXScheduleGeneration : IFXScheduleGeneration
    {
        /// <summary>
        /// One provider per instance, shared by every call made on that instance.
        /// </summary>
        PelroRio.Services.DealEntry.FX.DB_Provider.Schedule_DBProvider oDB;

        public FXScheduleGeneration()
        {
            oDB = new PelroRio.Services.DealEntry.FX.DB_Provider.Schedule_DBProvider();
        }
        /// <summary>
        /// Returns null both for a null table and for a zero-row table, so callers must test for
        /// null, not for a Length of zero.
        /// </summary>
        public Schedule_table[] Get_Scheduler_DataTable_gen(string strScheduled)
        {
            try
            {
                DataTable dtTable = new DataTable("Schedule");
                dtTable = oDB.Schedtext(strScheduled);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        return dtTable.ToList<Schedule_table>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// The date arithmetic is done entirely by the provider; this layer adds nothing but the
        /// rethrow.
        /// </summary>
        public DateTime Get_Schedule_days(DateTime dat, DateTime datend, string Currency, int days, string addsub, string Intermidiate_Holiday_Currency)
        {
            try
            {
                return oDB.Get_Schedule_days(dat, datend, Currency, days, addsub, Intermidiate_Holiday_Currency);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public DateTime Get_BusinessDate(DateTime dat, DateTime datend, string Currency, bool prefol, string Intermidiate_Holiday_Currency)
        {
            try
            {
                return oDB.Get_BusinessDate(dat, datend, Currency, prefol, Intermidiate_Holiday_Currency);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        public string DB_CSV_Generation(ScheduleCSVGen CSVInputs)
        {
            try
            {
                return oDB.DB_CSV_Generation(CSVInputs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns exactly the provider's answer for the converted table; any conversion or
        /// database error propagates to the caller.
        /// </summary>
        public bool USP_Save_DealsFX_Drawdown(ScheduleDetails[] DealsFX_Drawdown, string DealNo)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = DealsFX_Drawdown.ToDataTable<ScheduleDetails>();
                if (oDB.USP_Save_DealsFX_Drawdown(dt, DealNo))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public bool DeleteSchedule(string DealNo)
        {
            try
            {
                return oDB.DeleteSchedule(DealNo);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so it can be reached only through an
        /// IFXScheduleGeneration reference. Errors become a FaultException carrying only the
        /// innermost exception's message, and no rows also yields null.
        /// </summary>
        ScheduleDetails[] IFXScheduleGeneration.GetScheduleFromDeal(string DealNo)
        {
            DataTable dtTable = null;
            try
            {
                dtTable = oDB.GetScheduleFromDeal(DealNo);
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                    {
                        return dtTable.ToList<ScheduleDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new System.ServiceModel.FaultException(e.GetBaseException().Message);
            }
        }
    }
}
