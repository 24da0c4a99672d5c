using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.Services.ScheduleGeneration;
using System;
using System.Data;
namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Builds accumulator schedule tables from a schedule text, keeping only fixings after the
    /// valuation date.
    /// </summary>
    internal class ScheduleFunctions
    {
        ScheduleGeneration.ScheduleGeneration oScheduleGeneration = null;

        public ScheduleFunctions(ScheduleGeneration.ScheduleGeneration _oScheduleGeneration)
        {
            this.oScheduleGeneration = _oScheduleGeneration;
        }

       

        /// <summary>
        /// This function return the full schedule for an Accumulator
        /// </summary>
        /// <param name="scheduleCSV"> String contain schedule generation variables</param>
        /// <param name="currentDate">Current Date</param>
        /// <param name="productType">Type of Product:  FXFP or FX Accumulator</param>
        /// <param name="clientDirection">Client Direction: Buy or Sell</param>
        /// <param name="leverageRatio">Leverage Ratio</param>
        /// <param name="notional">Notional Amount</param>
        /// <param name="guaranteedYN"> Guarantee Period or Not: Yes or No</param>
        /// <param name="guaranteedPeriod">Value of Guaranteed Period: gain</param>
        public DataTable GetAccumulatorSchedule(string scheduleCSV, DateTime currentDate, string productType, string clientDirection, int leverageRatio, double notional, string guaranteedYN, Int32 guaranteedPeriod)
        {
            DataTable dsResult = new DataTable();
            try
            {
                dsResult = oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV).ToDataTable<ScheduleText>();
                // Fixings on or before the current date are removed before counting, so the counts
                // start at the first remaining fixing.
                dsResult = GetAccumulatorMTMSchedule(dsResult, currentDate);
                // An empty schedule is returned without the FixingDays and MaturityDays columns.
                if (dsResult.Rows.Count > 0)
                {
                    AddColumnsToAccumulatorScheduleDatatable(ref dsResult);
                    // Both counts are the 1-based position of the fixing among the remaining ones,
                    // e.g. 1, 2, 3 for three fixings.
                    for (int mc = 0; mc <= dsResult.Rows.Count - 1; mc++)
                    {
                        dsResult.Rows[mc]["FixingDays"] = mc + 1;
                        dsResult.Rows[mc]["MaturityDays"] = mc + 1;
                    }
                }
                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function will reduce the schedule upto the input date provided.
        /// </summary>
        /// <param name="ScheduleData">Schedule matrix</param>
        /// <param name="mtmDate">Input date</param>
        public DataTable GetAccumulatorMTMSchedule(DataTable ScheduleData, DateTime mtmDate)
        {
            // The returned table is the same instance as the input, so the caller's table is
            // changed too.
            DataTable dsResult = new DataTable();
            dsResult = ScheduleData;
            try
            {
                for (int lop = 0; lop <= ScheduleData.Rows.Count - 1; lop++)
                {
                    // A fixing dated exactly on the valuation date counts as past and is dropped.
                    if (mtmDate >= Convert.ToDateTime(ScheduleData.Rows[lop]["FixingDate"]))
                    {
                        dsResult.Rows[lop].Delete();
                    }
                }
                // Commits the row removals so that later row counts and indexes see only the kept
                // fixings.
                dsResult.AcceptChanges();
                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function will add columns to the schedule for fxfp or fxaccumulator
        /// </summary>
        /// <param name="scheduleData">Output schedule matrix</param>
        /// <remarks>FixingDays, MaturityDays</remarks>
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
        /// This function returns the schedule matrix of the product with the fixing and maturity days accumulated over the remaining fixings.
        /// </summary>
        /// <param name="scheduleCSV">String contain schedule generation variables</param>
        /// <param name="currentDate">MTM Date</param>
        /// <returns>Schedule dataset</returns>
        public DataTable GetFXFPAccumulatorSchedule(string scheduleCSV, DateTime currentDate, string productType, string clientDirection, int leverageRatio, double notional, string guaranteedYN, Int32 guaranteedPeriod)
        {
            DataTable dsResult = new DataTable();
            try
            {
                dsResult = oScheduleGeneration.GenerateScheduleFromCSV(scheduleCSV).ToDataTable<ScheduleText>();
                dsResult = GetAccumulatorMTMSchedule(dsResult, currentDate);
                if (dsResult.Rows.Count > 0)
                {
                    AddColumnsToAccumulatorScheduleDatatable(ref dsResult);
                    // Zeroes both columns first so that every row holds a value before the running
                    // totals are written.
                    for (int mc = 0; mc <= dsResult.Rows.Count - 1; mc++)
                    {
                        dsResult.Rows[mc]["FixingDays"] = 0;
                        dsResult.Rows[mc]["MaturityDays"] = 0;
                    }
                    // Running total of Days over the remaining fixings, e.g. Days 30, 31, 28 give
                    // FixingDays 30, 61, 89.
                    for (int cnt = 0; cnt <= dsResult.Rows.Count - 1; cnt++)
                    {
                        if (cnt == 0)
                        {
                            dsResult.Rows[cnt]["FixingDays"] = Convert.ToInt32(dsResult.Rows[cnt]["Days"]);
                            dsResult.Rows[cnt]["MaturityDays"] = Convert.ToInt32(dsResult.Rows[cnt]["Days"]);
                        }
                        else
                        {
                            dsResult.Rows[cnt]["FixingDays"] = Convert.ToInt32(dsResult.Rows[cnt - 1]["FixingDays"]) + Convert.ToInt32(dsResult.Rows[cnt]["Days"]);
                            // MaturityDays takes the previous FixingDays plus this row's Days, so
                            // it always equals FixingDays on the same row.
                            dsResult.Rows[cnt]["MaturityDays"] = Convert.ToInt32(dsResult.Rows[cnt - 1]["FixingDays"]) + Convert.ToInt32(dsResult.Rows[cnt]["Days"]);
                        }
                    }

                }
                return dsResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function is to add a field in a schedule matrix
        /// </summary>
        /// <param name="scheduleData"> Schedule Matrix</param>
        /// <param name="fieldName">Field Name</param>
        public void AddColumnToScheduleDatatable(ref DataTable scheduleData, string fieldName)
        {
            try
            {
                if (!scheduleData.Columns.Contains(fieldName))
                {
                    // With no type given the column holds strings, so readers convert the values
                    // back with Convert.ToInt32.
                    scheduleData.Columns.Add(fieldName);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
