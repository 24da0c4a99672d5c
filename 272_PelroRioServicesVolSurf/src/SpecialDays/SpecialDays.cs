/*
 * Defines the WCF data contracts for currency-pair special days (holidays and weekend dates) and
 * the SpecialDays service that answers requests using them. Each service method creates its own
 * DB_SpecialDays, passes the request values through unchanged, and returns either the data layer's
 * bool or contract result, or a DataTable turned into a contract array by the ToList extension. No
 * state is kept between calls, so the methods can be called in any order. Failures are rethrown
 * either as PelroRioServiceException wrapping the original exception or as a FaultException that
 * carries only the innermost exception's message.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;
namespace PelroRio.Services.VolSurf.SpecialDays
{
    #region "service interface .. all exposed as seperate dataContracts to the calling program.."
    #region "data classes"

    /// <summary>
    /// One row to save for a currency pair. Every member is marked IsRequired, so
    /// DataContractSerializer rejects an incoming message that leaves any of them out instead of
    /// leaving the property null. Each wire name equals its property name, including the lowercase
    /// holiday_date. Apart from blnPerc, every value travels as text, and nothing in this class
    /// parses it.
    /// </summary>
    [DataContract]
    public class SaveSpecialDaysOfCurrencyPairRequest
    {
        [DataMember(Name = "ID", IsRequired = true)]
        public string ID
        {
            get;
            set;
        }
        [DataMember(Name = "Holiday_Type", IsRequired = true)]
        public string Holiday_Type
        {
            get;
            set;
        }
        [DataMember(Name = "Holiday_Day", IsRequired = true)]
        public string Holiday_Day
        {
            get;
            set;
        }
        [DataMember(Name = "holiday_date", IsRequired = true)]
        public string holiday_date
        {
            get;
            set;
        }
        [DataMember(Name = "Selection_Priority", IsRequired = true)]
        public string Selection_Priority
        {
            get;
            set;
        }
        [DataMember(Name = "Definition_Type", IsRequired = true)]
        public string Definition_Type
        {
            get;
            set;
        }
        [DataMember(Name = "Negate_YN", IsRequired = true)]
        public string Negate_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Holiday_Pair", IsRequired = true)]
        public string Holiday_Pair
        {
            get;
            set;
        }
        [DataMember(Name = "Reverse_YN", IsRequired = true)]
        public string Reverse_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Reverse_Pair", IsRequired = true)]
        public string Reverse_Pair
        {
            get;
            set;
        }
        [DataMember(Name = "Holiday_Volatility_YN", IsRequired = true)]
        public string Holiday_Volatility_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Value_Holiday_YN", IsRequired = true)]
        public string Value_Holiday_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Fixing_Holiday_YN", IsRequired = true)]
        public string Fixing_Holiday_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Daily_Volatility", IsRequired = true)]
        public string Daily_Volatility
        {
            get;
            set;
        }
        [DataMember(Name = "Updated_By", IsRequired = true)]
        public string Updated_By
        {
            get;
            set;
        }
        [DataMember(Name = "Updated_At", IsRequired = true)]
        public string Updated_At
        {
            get;
            set;
        }
        [DataMember(Name = "Active_YN", IsRequired = true)]
        public string Active_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Misc1", IsRequired = true)]
        public string Misc1
        {
            get;
            set;
        }
        [DataMember(Name = "Misc2", IsRequired = true)]
        public string Misc2
        {
            get;
            set;
        }
        [DataMember(Name = "Misc3", IsRequired = true)]
        public string Misc3
        {
            get;
            set;
        }

        [DataMember(Name = "Permanent_YN_Flag", IsRequired = true)]
        public string Permanent_YN_Flag
        {
            get;
            set;
        }

        [DataMember(Name = "DecayFactor", IsRequired = true)]
        public string DecayFactor
        {
            get;
            set;
        }
        [DataMember(Name = "PeriodVol", IsRequired = true)]
        public string PeriodVol
        {
            get;
            set;
        }
        [DataMember(Name = "Maturity", IsRequired = true)]
        public string Maturity
        {
            get;
            set;
        }
        [DataMember(Name = "SpecialDayVolType", IsRequired = true)]
        public string SpecialDayVolType
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only member that is not a string. A value that is missing or is not a valid
        /// boolean fails deserialization, where a bad string member would pass through as text.
        /// </summary>
        [DataMember(Name = "blnPerc", IsRequired = true)]
        public bool blnPerc
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Input for GetSpecialDaysOfCurrencyPair. The service hands the whole object to the data layer
    /// without reading or checking any of its members here. Because MaxMaturity is an int, a
    /// non-numeric value fails deserialization rather than reaching the data layer.
    /// </summary>
    [DataContract]
    public class SpecialDaysOfCurrencyPairRequest
    {
        [DataMember(Name = "CcyPair", IsRequired = true)]
        public string CcyPair
        {
            get;
            set;
        }
        [DataMember(Name = "MaxMaturity", IsRequired = true)]
        public int MaxMaturity
        {
            get;
            set;
        }

        [DataMember(Name = "UserCalculatingVolsLocal", IsRequired = true)]
        public string UserCalculatingVolsLocal
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Result row type for VolsurfGetSpecialDayMiscValue. Its DataMember attributes give no Name or
    /// IsRequired, so the wire names are the property names and any member missing from a message
    /// stays null.
    /// </summary>
    [DataContract]
    public class SpecialDayMiscResponse
    {
        [DataMember]
        public string dailyvolatilitypercentage
        {
            get;
            set;
        }
        [DataMember]
        public string DailyVolatility
        {
            get;
            set;
        }
        [DataMember]
        public string Misc2
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Result row type for GetSpecialDaysOfCurrencyPair, filled from the data layer's DataTable
    /// through the ToList extension. The Order values fix the element sequence on the wire, and all
    /// members are required when a message of this type is deserialized.
    /// </summary>
    [DataContract]
    public class SpecialDaysOfCurrencyPairResponse
    {
        [DataMember(Name = "CcyPair", IsRequired = true, Order = 0)]
        public string CcyPair
        {
            get;
            set;
        }
        [DataMember(Name = "Definition_Type", IsRequired = true, Order = 1)]
        public string Definition_Type
        {
            get;
            set;
        }
        [DataMember(Name = "Active_YN", IsRequired = true, Order = 2)]
        public string Active_YN
        {
            get;
            set;
        }
        [DataMember(Name = "Expiary_Days", IsRequired = true, Order = 3)]
        public string Expiary_Days
        {
            get;
            set;
        }
        [DataMember(Name = "Expiary_Date", IsRequired = true, Order = 4)]
        public string Expiary_Date
        {
            get;
            set;
        }
        [DataMember(Name = "Expiary_WeekDay", IsRequired = true, Order = 5)]
        public string Expiary_WeekDay
        {
            get;
            set;
        }
        [DataMember(Name = "Period_Volatility", IsRequired = true, Order = 6)]
        public string Period_Volatility
        {
            get;
            set;
        }
        [DataMember(Name = "Daily_Volatility", IsRequired = true, Order = 7)]
        public string Daily_Volatility
        {
            get;
            set;
        }
        [DataMember(Name = "Point_Type", IsRequired = true, Order = 8)]
        public string Point_Type
        {
            get;
            set;
        }
        [DataMember(Name = "Decay_Days", IsRequired = true, Order = 9)]
        public string Decay_Days
        {
            get;
            set;
        }
        [DataMember(Name = "Manual_Vol_Saved_At", IsRequired = true, Order = 10)]
        public string Manual_Vol_Saved_At
        {
            get;
            set;
        }
        [DataMember(Name = "Daily_VolStored_At", IsRequired = true, Order = 11)]
        public string Daily_VolStored_At
        {
            get;
            set;
        }
        /// <summary>
        /// This member shares Order 11 with Daily_VolStored_At and VolType. The serializer sorts
        /// members with the same Order by name, not by their order in the source, so adding or
        /// renaming one of the three can change their sequence on the wire.
        /// </summary>
        [DataMember(Name = "DailyVolPerc", IsRequired = true, Order = 11)]
        public string DailyVolPerc
        {
            get;
            set;
        }
        [DataMember(Name = "VolType", IsRequired = true, Order = 11)]
        public string VolType
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This type serves as both the request and the response of
    /// CheckSpecialDayDefinedForCurrencyPair. None of its members is required and none has an
    /// explicit Name, so absent strings deserialize as null and absent ints as 0.
    /// </summary>
    [DataContract]
    public class VolsurfDateOverrideResponse
    {
        [DataMember]
        public string strfixingcode
        {
            get;
            set;
        }
        [DataMember]
        public string strfixingdays
        {
            get;
            set;
        }
        [DataMember]
        public string strfixingdate
        {
            get;
            set;
        }
        [DataMember]
        public string str10dputs
        {
            get;
            set;
        }
        [DataMember]
        public string str25dputs
        {
            get;
            set;
        }
        [DataMember]
        public string strATM
        {
            get;
            set;
        }
        [DataMember]
        public string str25dcalls
        {
            get;
            set;
        }
        [DataMember]
        public string str10dcalls
        {
            get;
            set;
        }
        [DataMember]
        public string str10dstrangle
        {
            get;
            set;
        }
        [DataMember]
        public string str25dstrangle
        {
            get;
            set;
        }
        [DataMember]
        public string str10driskrev
        {
            get;
            set;
        }
        [DataMember]
        public string str25driskrev
        {
            get;
            set;
        }
        [DataMember]
        public string strbidaskspread
        {
            get;
            set;
        }
        [DataMember]
        public string strpremiumspreadbid
        {
            get;
            set;
        }
        [DataMember]
        public string strpremiumspreadoffer
        {
            get;
            set;
        }
        [DataMember]
        public string strexoticpremspdmut
        {
            get;
            set;
        }
        [DataMember]
        public string strstealthcharge
        {
            get;
            set;
        }
        [DataMember]
        public string strpremiumaddonspread
        {
            get;
            set;
        }
        [DataMember]
        public string strlastupdatedat
        {
            get;
            set;
        }
        [DataMember]
        public string strfixedpremspdcall
        {
            get;
            set;
        }
        [DataMember]
        public string strfixedpremspdput
        {
            get;
            set;
        }
        /// <summary>
        /// This is an int, like VDO_Entity_ID, VDO_Tenor_Days and VDO_Selection_Priority. If a
        /// message omits it, it reads as 0, which callers cannot tell apart from a real zero.
        /// </summary>
        [DataMember]
        public int VDO_ID
        {
            get;
            set;
        }
        [DataMember]
        public int VDO_Entity_ID
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Request_Type
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Pair_Type
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Pair_Code
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Transaction_Date
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Transaction_Day
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Tenor_Code
        {
            get;
            set;
        }
        [DataMember]
        public int VDO_Tenor_Days
        {
            get;
            set;
        }
        [DataMember]
        public int VDO_Selection_Priority
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Active_YN
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Negate_YN
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Reverse_YN
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Reverse_Pair
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Spot_Date
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Deposit_Date
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Fixing_Date
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Maturity_Date
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Action
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Updated_By
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Updated_At
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Remark
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Misc1
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Misc2
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Misc3
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Misc4
        {
            get;
            set;
        }
        [DataMember]
        public string VDO_Misc5
        {
            get;
            set;
        }
        [DataMember]
        public string I_Action_Screen
        {
            get;
            set;
        }
        [DataMember]
        public string I_Pair
        {
            get;
            set;
        }
        [DataMember]
        public string I_PairType
        {
            get;
            set;
        }
        [DataMember]
        public string I_UpdateMode
        {
            get;
            set;
        }
        [DataMember]
        public string I_RecordType
        {
            get;
            set;
        }
        [DataMember]
        public string O_RecordLinkId
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Result row type for VolsurfGetWeekendDates. It holds a date and a holiday type, both as
    /// required strings.
    /// </summary>
    [DataContract]
    public class VolSurfWeekendDays
    {
        [DataMember(Name = "Expiary_Date", IsRequired = true)]
        public string Expiary_Date
        {
            get;
            set;
        }
        [DataMember(Name = "Holiday_Type", IsRequired = true)]
        public string Holiday_Type
        {
            get;
            set;
        }

    }
    #endregion


    /// <summary>
    /// The class has no fields. Every operation builds a new DB_SpecialDays, so concurrent calls
    /// share nothing at this level.
    /// </summary>
    public class SpecialDays : ISpecialDays
    {
        /// <summary>
        /// The data layer returns a DataTable, and ToList maps it to response rows inside the
        /// return expression. C# evaluates that expression before the finally block runs, so the
        /// array is complete before the table is disposed. For example, a table of 5 rows comes
        /// back as a 5-element array, and the table is released afterwards.
        /// </summary>
        public SpecialDaysOfCurrencyPairResponse[] GetSpecialDaysOfCurrencyPair(SpecialDaysOfCurrencyPairRequest Request)
        {
            // The table starts as null so that the finally block can tell whether the data layer
            // ever handed back a table.
            DataTable Result = null;
            try
            {
                DB_SpecialDays SpecialDays = new DB_SpecialDays();
                Result = SpecialDays.GetSpecialDaysOfCurrencyPair(Request);
                return Result.ToList<SpecialDaysOfCurrencyPairResponse>().ToArray();
            }
            catch (Exception ex)
            {
                // Any failure, whether from the data layer or from the row conversion, reaches the
                // client wrapped in PelroRioServiceException rather than as the raw exception.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Result is still null when the data layer throws before returning, so this guard
                // skips Dispose in that case. Without it, the cleanup would throw a
                // NullReferenceException that hides the original error.
                if (Result != null)
                    Result.Dispose();
            }
        }


        /// <summary>
        /// Returns whatever the data layer reports; any exception reaches the caller as a
        /// PelroRioServiceException.
        /// </summary>
        public bool DeleteSpecialDaysOfCurrencyPair(DeleteSpecialDaysOfCurrencyPairRequest[] Request)
        {
            try
            {
                DB_SpecialDays SpecialDays = new DB_SpecialDays();
                // The whole request array goes to the data layer in a single call; this method
                // does not loop over the items or check them.
                return SpecialDays.DeleteSpecialDaysOfCurrencyPair(Request);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Passes the rows and the accompanying InserUpdatePairHolRequest to the data layer
        /// together in one call. The bool result comes straight from the data layer, and any
        /// exception is wrapped in PelroRioServiceException.
        /// </summary>
        public bool SaveSpecialDaysOfCurrencyPair(SaveSpecialDaysOfCurrencyPairRequest[] PairHolidayVolatilityRequest, InserUpdatePairHolRequest InserUpdatePairHolRequest)
        {
            try
            {
                DB_SpecialDays SpecialDays = new DB_SpecialDays();
                return SpecialDays.SaveSpecialDaysOfCurrencyPair(PairHolidayVolatilityRequest, InserUpdatePairHolRequest);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Sends both arguments, which share the VolsurfDateOverrideResponse type, to the data
        /// layer and returns the object it produces. Unlike the Get, Delete and Save operations,
        /// failures here become a plain FaultException.
        /// </summary>
        public VolsurfDateOverrideResponse CheckSpecialDayDefinedForCurrencyPair(VolsurfDateOverrideResponse Volsurf_Date_OverrideRequest, VolsurfDateOverrideResponse Volsurf_Date_OverrideResponse)
        {
            try
            {
                DB_SpecialDays SpecialDays = new DB_SpecialDays();
                VolsurfDateOverrideResponse DateOverrideDetails = new VolsurfDateOverrideResponse();
                return SpecialDays.CheckSpecialDayDefinedForCurrencyPair(Volsurf_Date_OverrideRequest, Volsurf_Date_OverrideResponse);
                
            }
            catch (Exception ex)
            {
                // GetBaseException walks InnerException to the innermost exception. The client
                // therefore sees only that exception's message text, without the outer exception
                // types or stack details.
                throw new FaultException(ex.GetBaseException().Message);
            }
           
        }

        /// <summary>
        /// Returns the data layer's bool for the given request unchanged. Failures follow the same
        /// FaultException path as CheckSpecialDayDefinedForCurrencyPair, so the client receives
        /// only the innermost message.
        /// </summary>
        public bool CheckSpecialDayOfTraderCurrency(CheckSpecialDayOfTraderCurrencyRequest Request)
        {
            try
            {
            
                DB_SpecialDays SpecialDays = new DB_SpecialDays();
                return SpecialDays.CheckSpecialDayOfTraderCurrency(Request);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            
        }

        public VolSurfWeekendDays[] VolsurfGetWeekendDates(string strCcyPair)
        {
            DataTable dtWeekendDates = new DataTable("dtWeekendDates");

            try
            {
                DB_SpecialDays SpecialDays = new DB_SpecialDays();
                // The pair code goes to the data layer as given, with no trimming or checking. The
                // DataTable it returns is mapped to VolSurfWeekendDays rows inside the return
                // expression.
                return SpecialDays.DB_VolsurfGetWeekendDates(strCcyPair).ToList<VolSurfWeekendDays>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }

        }

        /// <summary>
        /// CcyPair and Holidaydate are passed through as raw strings. Any format check on the date
        /// therefore happens in the data layer, not here.
        /// </summary>
        public SpecialDayMiscResponse[] VolsurfGetSpecialDayMiscValue(string CcyPair, string Holidaydate)
        {
            DataTable dtWeekendDates = new DataTable("dtWeekendDates");

            try
            {
                DB_SpecialDays SpecialDays = new DB_SpecialDays();
                // Maps each row of the returned DataTable to a SpecialDayMiscResponse. Because
                // that contract has no required members, a row missing one of its columns would be
                // expected to leave that property null rather than fail.
                return SpecialDays.DB_VolsurfGetSpecialDayMiscValue(CcyPair, Holidaydate).ToList<SpecialDayMiscResponse>().ToArray();
            }
            catch (Exception ex)
            {
                // As in the other query operations, errors are wrapped in
                // PelroRioServiceException, so the client sees the same fault handling for both
                // weekend-date and misc-value lookups.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }

        }
    }
    #endregion
}
