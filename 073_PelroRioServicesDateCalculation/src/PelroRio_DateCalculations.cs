/*
 * Passes date-calculation inputs to the data layer and converts its rows into Dates objects with
 * the ToList extension. Both entry points share one data-layer object made in the constructor. The
 * first runs the plain query. The second adds fixing and settlement frequencies and, when its flag
 * is set, switches to an alternative query. That alternative query is seeded with a first fixing
 * date and final dates loaded earlier.
 */
using System;
using System.Data;
using System.Collections.Generic;

using PelroRio.Services.Date_Calculation.DBClass;
using PelroRio.Services.Date_Calculation.PelroRio_Date_DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Date_Calculation
{
    /// <summary>
    /// Turns data-layer date rows into a Dates array and wraps any failure in
    /// PelroRioServiceException.
    /// </summary>
    public class PelroRio_DateCalculations : IPelroRio_DateCalculations
    {
        /// <summary>
        /// The only state of the class; it is created once per instance and reused by both methods.
        /// </summary>
        private PelroRio_DBDate_Cal ODB;

        public PelroRio_DateCalculations()
        {
            ODB = new PelroRio_DBDate_Cal();
        }

        /// <summary>
        /// The data-layer call takes these arguments in a different order: Tenor_Code, the rollover
        /// settings and optioncut come before the settlement days. A new parameter must therefore
        /// be placed carefully in both lists.
        /// </summary>
        public Dates[] PelroRio_CalculateDates(string DepoCcy, string AltCcy, string TradeDate, string Tenor,
                    string DR_Settlement_Days,
                    string CR_Settlement_Days,
                    string CheckHomeLocalCcyHoliday,
                    string IsRollOverMode,
                    string RollOver_ValueDate,
                    int iEntityID,
                    string Tenor_Code,
                    string Prem_Settlement_Days,
                    int iProductId,
                    string I_ProductCode,
                    string I_Mode,
                    string optioncut)
        {
            try
            {
                List<Dates> ReturnData = new List<Dates>();

                ReturnData = ODB.DB_GetDates_List(DepoCcy, AltCcy, TradeDate, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate,
                    optioncut, DR_Settlement_Days, CR_Settlement_Days, Prem_Settlement_Days,
                    CheckHomeLocalCcyHoliday, iEntityID, iProductId, I_ProductCode, I_Mode).ToList<Dates>();

                // Copies the list into the array shape the interface returns; an empty result
                // gives an empty array.
                return ReturnData.ToArray();

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }


        /// <summary>
        /// Takes the same inputs as PelroRio_CalculateDates plus two frequencies. The four optional
        /// parameters reach the data layer only when firstFixingChange is true and are ignored
        /// otherwise.
        /// </summary>
        public Dates[] PelroRio_CalculateDatesWithoutStubbing(string DepoCcy, string AltCcy, string TradeDate, string Tenor,
        string DR_Settlement_Days,
        string CR_Settlement_Days,
        string CheckHomeLocalCcyHoliday,
        string IsRollOverMode,
        string RollOver_ValueDate,
        int iEntityID,
        string Tenor_Code,
        string Prem_Settlement_Days,
        int iProductId,
        string I_ProductCode,
        string I_Mode,
        string optioncut,
        string Fixing_Frequency,
        string Settlement_Frequency,
        bool firstFixingChange = false,
        string firstFixingDate = "",
        string FinalFixingDateOnLoad = "",
        string FinalSettlementDateOnLoad = "")  
        {
            try
            {
                DataTable retData = null;
                // True selects the query that also receives the first fixing date and the final
                // fixing and settlement dates loaded earlier.
                if (firstFixingChange)
                {
                    retData = ODB.DB_GetDates_List_For_First_Fixing(DepoCcy, AltCcy, TradeDate, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate,
                    optioncut, DR_Settlement_Days, CR_Settlement_Days, Prem_Settlement_Days,
                    CheckHomeLocalCcyHoliday, iEntityID, iProductId, I_ProductCode, I_Mode, Fixing_Frequency, Settlement_Frequency
                    ,firstFixingDate,FinalFixingDateOnLoad,FinalSettlementDateOnLoad);

                }
                else
                {
                    // A frequency-aware overload of the query used by PelroRio_CalculateDates,
                    // with the same argument order plus the two frequencies at the end.
                    retData = ODB.DB_GetDates_List(DepoCcy, AltCcy, TradeDate, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate,
                        optioncut, DR_Settlement_Days, CR_Settlement_Days, Prem_Settlement_Days,
                        CheckHomeLocalCcyHoliday, iEntityID, iProductId, I_ProductCode, I_Mode, Fixing_Frequency,Settlement_Frequency);
                }
                

                // A null DataTable from either query would fail here and come back as
                // PelroRioServiceException.
                return retData.ToList<Dates>().ToArray();

            }
            catch (Exception Ex)
            {
                // The original exception is passed in as the argument, so callers see this one
                // type whichever query or conversion failed.
                throw new PelroRioServiceException(Ex);
            }
        }
   
    }
}
