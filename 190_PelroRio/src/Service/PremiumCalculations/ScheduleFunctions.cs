/*
 * Turns a schedule CSV into a DataTable of fixings and derives day counts from it. Each public
 * entry point parses the CSV through the shared ScheduleGeneration instance and converts the
 * resulting ScheduleText items into rows. The two accumulator variants then drop fixings already
 * reached by the given date, add FixingDays and MaturityDays columns and fill them, one with a
 * running index and the other with running day totals. GetObservationDaysFromSchedule keeps every
 * fixing and reports the business days from the trade date to each one as a comma-separated
 * string.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContract.ScheduleGeneration;

namespace PelroRio.Service.PremiumCalculations
{
    namespace ServiceFunctions
    {
        public class ScheduleFunctions
        {
            PelroRio.Services.ScheduleGeneration.ScheduleGeneration oScheduleGeneration;
            /// <summary>
            /// The schedule generator is supplied by the caller and used for both CSV parsing and
            /// business-day counts.
            /// </summary>
            public ScheduleFunctions(PelroRio.Services.ScheduleGeneration.ScheduleGeneration _oScheduleGeneration)
            {
                oScheduleGeneration = _oScheduleGeneration;
            }



            /// <summary>
            /// Only the CSV and currentDate affect the result. FixingDays and MaturityDays are both
            /// set to the row's 1-based position among the fixings remaining after currentDate.
            /// </summary>
            public DataTable GetAccumulatorSchedule(
                string scheduleCSV,
                DateTime currentDate,
                string productType,
                string clientDirection,
                int leverageRatio,
                double notional,
                string guaranteedYN,
                int guaranteedPeriod)
            {

                DataTable dtScheduleData = new DataTable();
                string msg = string.Empty;
                string topic = string.Empty;

                try
                {
                    dtScheduleData = oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV).ToDataTable<ScheduleText>();
                    // Removes fixings on or before currentDate, so the numbering below starts at 1
                    // with the first future fixing.
                    dtScheduleData = GetAccumulatorMTMSchedule(dtScheduleData, currentDate);

                    // If every fixing has passed, the empty table is returned without the two
                    // extra columns.
                    if (dtScheduleData.Rows.Count > 0)
                    {
                        AddColumnsToAccumulatorScheduleDatatable(ref dtScheduleData);

                        for (int iIndex = 0; iIndex <= dtScheduleData.Rows.Count - 1; iIndex++)
                        {
                            dtScheduleData.Rows[iIndex]["FixingDays"] = iIndex + 1;
                            dtScheduleData.Rows[iIndex]["MaturityDays"] = iIndex + 1;

                        }
                    }
                    return dtScheduleData;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            /// <summary>
            /// Works on the table passed in, not a copy, so the caller's table loses the past rows
            /// as well and the same instance is returned.
            /// </summary>
            public DataTable GetAccumulatorMTMSchedule(DataTable ScheduleData, DateTime mtmDate)
            {
                DataTable dtScheduleData;
                dtScheduleData = ScheduleData;

                try
                {

                    for (int t = 0; t <= (ScheduleData.Rows.Count - 1); t++)
                    {
                        // A fixing falling exactly on mtmDate counts as passed and is dropped.
                        if (mtmDate >= Convert.ToDateTime(ScheduleData.Rows[t]["FixingDate"]))
                        {
                            dtScheduleData.Rows[t].Delete();
                        }
                    }
                    // Commits the deletions so the removed rows no longer appear in Rows for the
                    // callers that index it afterwards.
                    dtScheduleData.AcceptChanges();
                    return dtScheduleData;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            /// <summary>
            /// Calling this again on a table that already has the columns changes nothing, because
            /// each add is guarded by a Contains check.
            /// </summary>
            public void AddColumnsToAccumulatorScheduleDatatable(ref DataTable scheduleData)
            {
                try
                {
                    AddColumnToScheduleDatatable(ref scheduleData, "FixingDays");
                    AddColumnToScheduleDatatable(ref scheduleData, "MaturityDays");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }



            /// <summary>
            /// Same filtering as GetAccumulatorSchedule, but the two columns hold running totals of
            /// each row's Days value, so the schedule must supply a Days field convertible to an
            /// integer.
            /// </summary>
            public DataTable GetFXFPAccumulatorSchedule(
                               string scheduleCSV,
                               DateTime currentDate,
                               string productType,
                               string clientDirection,
                               int leverageRatio,
                               double notional,
                                string guaranteedYN,
                               int guaranteedPeriod)
            {

                DataTable dtScheduleData = new DataTable();
                string msg = string.Empty;
                string topic = string.Empty;

                try
                {
                    dtScheduleData = oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV).ToDataTable<ScheduleText>();
                    dtScheduleData = GetAccumulatorMTMSchedule(dtScheduleData, currentDate);

                    if (dtScheduleData.Rows.Count > 0)
                    {
                        AddColumnsToAccumulatorScheduleDatatable(ref dtScheduleData);

                        for (int iIndex = 0; iIndex <= dtScheduleData.Rows.Count - 1; iIndex++)
                        {
                            dtScheduleData.Rows[iIndex]["FixingDays"] = 0;
                            dtScheduleData.Rows[iIndex]["MaturityDays"] = 0;

                        }
                        // Running sum over Days: values 30, 31 and 28 give FixingDays 30, 61 and
                        // 89.
                        for (int iIndex = 0; iIndex <= dtScheduleData.Rows.Count - 1; iIndex++)
                        {
                            if (iIndex == 0)
                            {
                                dtScheduleData.Rows[iIndex]["FixingDays"] = Convert.ToInt32(dtScheduleData.Rows[iIndex]["Days"]);
                                dtScheduleData.Rows[iIndex]["MaturityDays"] = Convert.ToInt32(dtScheduleData.Rows[iIndex]["Days"]);
                            }
                            else
                            {
                                dtScheduleData.Rows[iIndex]["FixingDays"] = Convert.ToInt32(dtScheduleData.Rows[iIndex - 1]["FixingDays"]) + Convert.ToInt32(dtScheduleData.Rows[iIndex]["Days"]); ;
                                // MaturityDays is built from the previous row's FixingDays, so it
                                // always equals FixingDays on the same row.
                                dtScheduleData.Rows[iIndex]["MaturityDays"] = Convert.ToInt32(dtScheduleData.Rows[iIndex - 1]["FixingDays"]) + Convert.ToInt32(dtScheduleData.Rows[iIndex]["Days"]); ;
                            }
                        }
                    }
                    return dtScheduleData;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            /// <summary>
            /// Adding a column without a type makes it a string column; values written to it are
            /// stored as text and read back through Convert.ToInt32.
            /// </summary>
            public void AddColumnToScheduleDatatable(ref DataTable scheduleData, string fieldName)
            {
                try
                {
                    if (!scheduleData.Columns.Contains(fieldName))
                    {
                        scheduleData.Columns.Add(fieldName);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }


            /// <summary>
            /// Past fixings are not removed here, so every row of the schedule contributes one
            /// entry.
            /// </summary>
            public string GetObservationDaysFromSchedule(string scheduleCSV, string tradeDate, string exchangeName)
            {
                string csvString = string.Empty;
                double[] daysToExpiry = new double[] { };
                DataTable ScheduleData = new DataTable();
                string[] obsDays;
                try
                {
                    csvString = scheduleCSV;

                    ScheduleData = oScheduleGeneration.GenerateScheduleFromCSV(csvString).ToDataTable<ScheduleText>();
                    daysToExpiry = new double[ScheduleData.Rows.Count];
                    obsDays = new string[ScheduleData.Rows.Count];
                    for (int iIndex = 0; iIndex < ScheduleData.Rows.Count; iIndex++)
                    {

                        // Counts business days from tradeDate to each fixing date on the given
                        // exchange and rounds the count to four decimals.
                        daysToExpiry[iIndex] = Math.Round(Convert.ToDouble(oScheduleGeneration.GetNumberOfBusinessDays(tradeDate, ScheduleData.Rows[iIndex]["FixingDate"].ToString(),exchangeName)), 4);
                        // Formatted with two decimals, so 21 becomes "21.00" and a schedule of 21
                        // and 42 days yields "21.00,42.00"; an empty schedule yields an empty
                        // string.
                        obsDays[iIndex] = String.Format("{0:0.00}", daysToExpiry[iIndex]);
                    }

                    return string.Join(",", obsDays);
                }
                catch (PelroRio.SVCLib.Core.Com.PelroRioServiceException ex)
                {
                    // Only PelroRioServiceException is caught here; any other exception from
                    // parsing or counting passes straight to the caller.
                    throw ex;
                }

            }
        }
    }
}
