/*
 * Works out the spot, value, fixing and maturity dates for a currency pair and tenor, and returns
 * them as a one-row DataTable with day counts derived from those dates. Each public entry point
 * first loads a PelroRio_DateConfig for the entity, mode and product. That configuration decides
 * whether the dates come from the VolsurfDateCalculation library or from stored procedures in the
 * common database. The stored-procedure paths fill long positional parameter arrays, read the
 * dates back as strings from output parameters and, for weekly, biweekly or
 * daily-with-weekly-settlement schedules, may call a second procedure to realign the final fixing
 * date. The accessor and configuration live in fields that every call overwrites, and two further
 * queries read the stubbing setting and the default settlement days.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.VolsurfDateCalculation;

namespace PelroRio.Services.Date_Calculation.DBClass
{
    /// <summary>
    /// Date calculation data access for one request at a time. The configuration and accessor
    /// fields are replaced on every call, so an instance only reflects the most recent call. The
    /// private helpers read that configuration and must run after a public method has loaded it.
    /// </summary>
    internal class PelroRio_DBDate_Cal
    {

        /// <summary>
        /// Accessor for the common database, obtained from PELRORIO_DB_FACTORY inside each method
        /// that queries or runs a procedure. Most methods set it back to null in their finally
        /// block. GetStubbingConfigValue and DB_getDrCrSettlementDays leave it assigned.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Settings for the current entity, mode and product. Every date method rebuilds it at
        /// entry, and GetDateCalculationLogic, GetUseDateLookupValue and the parameter-building
        /// code all read it. The helpers therefore give results for whichever request loaded it
        /// last.
        /// </summary>
        PelroRio_DateConfig oDCOnfig;
         
        /// <summary>
        /// Query text builder, recreated at the start of GetStubbingConfigValue on every call.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Parameter list, recreated at the start of GetStubbingConfigValue on every call.
        /// </summary>
        List<IDbDataParameter> ParamList;


        /// <summary>
        /// Reduces a yes/no style setting to its upper-cased first character, or returns the
        /// supplied default when the setting is the empty string. For example "yes" gives "Y", "No"
        /// gives "N", "On" gives "O", and "" with default "N" gives "N". Callers compare the result
        /// with "Y", so any value starting with another letter counts as off.
        /// </summary>
        string GetYNConfigValue(string val, string defaultval)
        {
            return val != "" ? val.Substring(0,1).ToUpper() : defaultval;
        }


        /// <summary>
        /// Chooses the date calculation logic that is sent to the stored procedures, based on the
        /// threshold mode held in the loaded configuration. Only Tenor and Tenor_Code influence the
        /// choice, and the mode comparisons are case-sensitive, so "hard" or "soft" fall through to
        /// the default branch.
        /// </summary>
        string GetDateCalculationLogic(int Tenor,string Tenor_Code,string Mode,int ProductId,string ProductCode)
        {
            // HARD mode compares the numeric tenor with a configured threshold. With a threshold
            // of "7", a tenor of 10 gives LONGDATED, while 7 or less gives FIXINGFIRST.
            if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThresholdBasedOn == "HARD")
            {
                // A blank threshold switches the comparison off and the configured logic is used
                // unchanged, even when it is empty.
                if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThreshold.Trim() != "")
                {
                    // The threshold must hold an integer string here, or Convert.ToInt32 throws
                    // and the exception reaches the caller of the date method.
                    if (Tenor > Convert.ToInt32( oDCOnfig.DCDDEN_SpecialShortTermMaturityThreshold))
                    {
                        return "LONGDATED";
                    }
                    else
                    {
                        return "FIXINGFIRST";
                    }
                }
                else
                {
                    return oDCOnfig.DCDDEN_DateCalculationLogic;
                }
            }
            else if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThresholdBasedOn == "SOFT")
            {
                // SOFT mode looks only at the unit letter at the end of the tenor code. "3M" and
                // "1Y" give LONGDATED, while "2W" or "5D" give FIXINGFIRST. The tenor code must be
                // non-empty after trimming, because taking the last character of an empty string
                // throws.
                string sTenorCode = Tenor_Code.Trim().ToUpper();
                string sLastTenor = sTenorCode.Substring(sTenorCode.Length - 1, 1);
                if (sLastTenor == "M" || sLastTenor == "Y")
                {
                    return "LONGDATED";
                }
                else
                {
                    return "FIXINGFIRST";
                }
            }
            else
            {
                // With no threshold mode configured, an empty logic setting defaults to LONGDATED,
                // and otherwise the configured text is passed through as it stands.
                if (oDCOnfig.DCDDEN_DateCalculationLogic == "")
                {
                    return "LONGDATED";
                }
                else
                {
                    return oDCOnfig.DCDDEN_DateCalculationLogic;
                }
            }
        }

        string GetUseDateLookupValue(string Mode, string ProductCode)
        {
            switch (Mode)
            {
                // Quick-entry style DCD modes. The DCX product uses the entity-level lookup
                // switch, and every other product uses the DCD quick-entry switch.
                case "DCDQEN":
                case "DCDQEC":
                case "DCDTEN":
                case "DCDREN":
                    if (ProductCode == "DCX")
                    {
                        return GetYNConfigValue(oDCOnfig.UseEntityDateLookUp_DCXDEN, "N");
                    }
                    else
                    {
                        return GetYNConfigValue(oDCOnfig.UseDateLookupInDCDQuickEntry, "N");
                    }
                // Solver-entry style DCD modes follow the same DCX split, but non-DCX products
                // read the solver-entry switch instead.
                case "DCDSEN":
                case "DCDSEC":
                case "DCDSLN":
                case "DCDSRN":
                    if (ProductCode == "DCX")
                    {
                        return GetYNConfigValue(oDCOnfig.UseEntityDateLookUp_DCXDEN, "N");

                    }
                    else
                    {
                        return GetYNConfigValue(oDCOnfig.UseDateLookupInDCDSolverEntry, "N");
                    }


                // Publish mode has a single switch, and the product code is not consulted.
                case "DCDMCP":
                    return GetYNConfigValue(oDCOnfig.UseDateLookupInDCDPublish, "N");
                // All six FXO modes share the FXO quick-entry switch.
                case "FXOQEC":
                case "FXOQEN":
                case "FXOAMD":
                case "FXOCAN":
                case "FXOFFI":
                case "FXOMCP":
                    return GetYNConfigValue(oDCOnfig.UseDateLookupInFXOQuickEntry, "N");
                // Both OPT modes share the OPT quick-entry switch, which is also the setting the
                // Volsurf request builders send unchanged.
                case "OPTDEN":
                case "OPTFFI":
                    return GetYNConfigValue(oDCOnfig.UseDateLookupInOPTQuickEntry, "N");
                // Any other mode, including an empty one, disables the date lookup.
                default:
                    return "N";
            }
        }








        /// <summary>
        /// Gets the dates from the VolsurfDateCalculation library instead of the database. Only the
        /// currency pair, trade date, tenor code, rollover flag and value date, entity, product and
        /// the last optioncut argument reach the request. The other parameters are accepted so the
        /// signature matches the stored-procedure methods. The result has the same nine-column
        /// layout as those methods, always holds exactly one row, and any failure from the library
        /// or from parsing propagates.
        /// </summary>
        public DataTable DB_GetDatesFromVolSurfDll(string DepoCcy, string AltCcy, string TradeDate, string Tenor, string Tenor_Code, string IsRollOverMode, string RollOver_ValueDate, string optionCut, string DR_Settlement_Days, string CR_Settlement_Days,
       string Prem_Settlement_Days, string CheckHomeLocalCcyHoliday, int iEntityID, int iProductId, string ProductCode, string Mode, string optioncut="")
        {
            try
            {
                // Configuration is reloaded here even when a caller has just loaded it, because
                // this method can also be called directly.
                oDCOnfig = new PelroRio_DateConfig(iEntityID, Mode,iProductId);
               
                // The same nine columns, in the same order, are built by every DataTable-returning
                // date method, so callers can read any result the same way.
                DataTable oDataTable = new DataTable("DATE");
                oDataTable.Columns.Add("SpotDate");
                oDataTable.Columns.Add("ValueDate");
                oDataTable.Columns.Add("FixingDate");
                oDataTable.Columns.Add("MaturityDate");
                oDataTable.Columns.Add("ExpiryDays");
                oDataTable.Columns.Add("FwdDays");
                oDataTable.Columns.Add("DepositDays");
                oDataTable.Columns.Add("RollOver_ValueDays");
                oDataTable.Columns.Add("IsDateLookUpUsed");
                DateTime stDate_Spot, stDate_Value, stDate_Expiry, stDate_Delivery;


                // The request takes the configured DateCalculationLogic as it stands. The
                // HARD/SOFT threshold choice made by GetDateCalculationLogic applies only to the
                // stored-procedure paths.
                DC_DateCalculationRequest arrDCDatesRequest = new DC_DateCalculationRequest();
                DC_PelroRioDateCalculationCrossVOLSURFResponse orgVolsurfResp = new DC_PelroRioDateCalculationCrossVOLSURFResponse();
                VolsurfDateCalculation orgVolsurfDates = new VolsurfDateCalculation();

                   arrDCDatesRequest.BankLocalCurrency = oDCOnfig.BankLocalCurrency;
                    // The home-currency holiday check is sent as "YES" whatever value the
                    // CheckHomeLocalCcyHoliday parameter holds.
                    arrDCDatesRequest.CheckHomeLocalCcyHoliday = "YES";

                    // The pair is passed as the two codes joined by " - ", for example deposit and
                    // alternate currencies A and B become "A - B".
                    arrDCDatesRequest.CurrencyPair = DepoCcy + " - " + AltCcy;
                    arrDCDatesRequest.DateCalculationLogic = oDCOnfig.DCDDEN_DateCalculationLogic;
                    arrDCDatesRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = oDCOnfig.DCDDEN_CheckValueDateHolidayForTPlus0Deal;
                    // The dynamic weekend flag is reduced to its first letter with a default of
                    // "N", the same treatment the stored-procedure paths use.
                    arrDCDatesRequest.EnableDynamicWeekendCheck = GetYNConfigValue(oDCOnfig.DCDDEN_EnableDynamicWeekendCheck, "N");
                    arrDCDatesRequest.EnableMonthEndConceptForFixingFirst = oDCOnfig.EnableMonthEndConcept;
                    arrDCDatesRequest.EntityId = iEntityID.ToString();
                    // The Y/N rollover flag is translated to the "1"/"0" form that the request
                    // expects. Any value other than exactly "Y" means no rollover.
                    if (IsRollOverMode == "Y")
                    {
                        arrDCDatesRequest.IsRollOverMode = "1";
                    }
                    else
                    {
                        arrDCDatesRequest.IsRollOverMode = "0";
                    }
                    arrDCDatesRequest.Product_Id = iProductId.ToString();
                    arrDCDatesRequest.RollOver_ValueDate = RollOver_ValueDate;
                    // Rollover value days are always requested as "2" on this path, and the result
                    // row leaves that column blank.
                    arrDCDatesRequest.RollOver_ValueDays = "2";
                    arrDCDatesRequest.TenorCode = Tenor_Code;
                    arrDCDatesRequest.TodayDate = TradeDate;
                arrDCDatesRequest.UseDateLookUp = oDCOnfig.UseDateLookupInOPTQuickEntry;
                    arrDCDatesRequest.UseSoftTenorForCalc = oDCOnfig.DCDDEN_UseSoftTenorForCalculation;
                    arrDCDatesRequest.BankLocalCurrency = oDCOnfig.BankLocalCurrency;
                    // The trailing optioncut argument, not the positional optionCut parameter, is
                    // the cut that reaches the library. The wrappers pass the same value in both
                    // places.
                    orgVolsurfResp = orgVolsurfDates.getDatesThroughTenor(arrDCDatesRequest, optioncut);
               
               
                DataRow oDatarow = oDataTable.NewRow();
                // Each response date is turned to a string and normalised through
                // Core_Date.PelroRioDate before it is stored, so the row holds the same date text
                // format as the database paths.
                oDatarow["SpotDate"] = Core_Date.PelroRioDate (orgVolsurfResp.Spot_Date.ToString());
                oDatarow["ValueDate"] = Core_Date.PelroRioDate(orgVolsurfResp.Value_Date.ToString());
                oDatarow["FixingDate"] = Core_Date.PelroRioDate(orgVolsurfResp.Fixing_Date.ToString());
                oDatarow["MaturityDate"] = Core_Date.PelroRioDate(orgVolsurfResp.Maturity_Date.ToString());



                // The same normalised strings are parsed again to DateTime so that the day
                // differences below can be computed.
                stDate_Spot = DateTime.Parse(Core_Date.PelroRioDate(orgVolsurfResp.Spot_Date.ToString()));
                stDate_Value = DateTime.Parse(Core_Date.PelroRioDate(orgVolsurfResp.Value_Date.ToString()));
                stDate_Expiry = DateTime.Parse(Core_Date.PelroRioDate(orgVolsurfResp.Fixing_Date.ToString()));
                stDate_Delivery = DateTime.Parse(Core_Date.PelroRioDate(orgVolsurfResp.Maturity_Date.ToString()));

                
               
                    // The library path never reports a date lookup, so the flag is always "N"
                    // here.
                    oDatarow["IsDateLookUpUsed"] = "N";



                oDatarow["RollOver_ValueDays"] = "";
                // ExpiryDays counts calendar days from the trade date to the fixing date. For
                // example, a fixing 30 days after the trade date gives "30", because TotalDays
                // prints without decimals for whole days. TradeDate must be parseable by
                // DateTime.Parse, or the call fails.
                oDatarow["ExpiryDays"] = (stDate_Expiry - DateTime.Parse(TradeDate.ToString())).TotalDays.ToString();
                // FwdDays spans spot to maturity, and DepositDays spans value date to maturity.
                // Both are plain calendar-day differences and turn negative if maturity comes
                // first.
                oDatarow["FwdDays"] = (stDate_Delivery - stDate_Spot).TotalDays.ToString();
                oDatarow["DepositDays"] = (stDate_Delivery - stDate_Value).TotalDays.ToString();

               


                oDataTable.Rows.Add(oDatarow);
                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The accessor is cleared even though this path never opens one, so the field does
                // not keep a connection from an earlier call.
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the dates for a plain tenor, either from the Volsurf library or from the
        /// metadata-based stored procedure, depending on configuration. On the database path, a row
        /// is only added when the procedure returns usable dates. Otherwise the table comes back
        /// with its columns and no rows, so callers must check Rows.Count.
        /// </summary>
        public DataTable DB_GetDates_List(string DepoCcy, string AltCcy, string TradeDate, string Tenor, string Tenor_Code, string IsRollOverMode, string RollOver_ValueDate, string optionCut, string DR_Settlement_Days, string CR_Settlement_Days, 
            string Prem_Settlement_Days, string CheckHomeLocalCcyHoliday, int iEntityID, int iProductId, string ProductCode, string Mode)
        {
            
            // Sized for thirty slots, of which the procedure call below fills twenty-eight,
            // leaving slots 28 and 29 unset.
            IDbDataParameter[] oParamArray = new IDbDataParameter[30];

            try
            {
                oDCOnfig = new PelroRio_DateConfig(iEntityID, Mode,iProductId);
              

                DataTable oDataTable = new DataTable("DATE");
                oDataTable.Columns.Add("SpotDate");
                oDataTable.Columns.Add("ValueDate");
                oDataTable.Columns.Add("FixingDate");
                oDataTable.Columns.Add("MaturityDate");
                oDataTable.Columns.Add("ExpiryDays");
                oDataTable.Columns.Add("FwdDays");
                oDataTable.Columns.Add("DepositDays");
                oDataTable.Columns.Add("RollOver_ValueDays");
                oDataTable.Columns.Add("IsDateLookUpUsed");

                #region UseVolSurf
                // Volsurf is the default. An empty setting or a trimmed, case-insensitive "Y",
                // "YES" or "ON" selects it, and any other value, including whitespace only, routes
                // to the stored procedure.
                if (oDCOnfig.UseVolSurfServiceForDateCalculation == "" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "Y" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "YES" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "ON")
                {
                    // optionCut is passed twice so that it fills both the positional parameter and
                    // the trailing optioncut argument that the library call actually uses.
                    return DB_GetDatesFromVolSurfDll(DepoCcy, AltCcy, TradeDate, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate, optionCut, DR_Settlement_Days, CR_Settlement_Days,
       Prem_Settlement_Days, CheckHomeLocalCcyHoliday, iEntityID, iProductId, ProductCode, Mode, optionCut);
                }
                else
                #endregion

                {
                    // Every parameter is created through this accessor, so it has to exist before
                    // the array is filled.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    
                // The slot order matters. Output values are read back later by index (7 to 11 and
                // 17), so adding or moving a parameter requires updating those reads.
                oParamArray[0] = oConn.GetINParameter("@Deposit_Currency", DepoCcy, DbType.String);
                oParamArray[1] = oConn.GetINParameter("@Alternate_Currency", AltCcy, DbType.String);
                oParamArray[2] = oConn.GetINParameter("@BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                oParamArray[3] = oConn.GetINParameter("@Trade_Date", TradeDate, DbType.String);
                // Tenor is sent as text here and is also converted to int further down for
                // GetDateCalculationLogic, where a non-numeric tenor throws FormatException.
                oParamArray[4] = oConn.GetINParameter("@Tenor", Tenor.ToString(), DbType.String);
                oParamArray[5] = oConn.GetINParameter("@DR_Settlement_Days", DR_Settlement_Days, DbType.String);
                oParamArray[6] = oConn.GetINParameter("@CR_Settlement_Days", CR_Settlement_Days, DbType.String);


                // Output parameters are sized to 25 characters. Dates come back as strings and are
                // normalised through Core_Date.PelroRioDate before parsing.
                oParamArray[7] = oConn.GetOUTParameter("@Spot_Date", 25, DbType.String);
                oParamArray[8] = oConn.GetOUTParameter("@Value_Date", 25, DbType.String);
                oParamArray[9] = oConn.GetOUTParameter("@Fixing_Date", 25, DbType.String);
                oParamArray[10] = oConn.GetOUTParameter("@Maturity_Date ", 25, DbType.String);
                oParamArray[11] = oConn.GetOUTParameter("@DateLookUpUsedYN ", 25, DbType.String);

                // The logic sent to the procedure depends on the HARD/SOFT threshold rules and can
                // differ from the raw configured value.
                oParamArray[12] = oConn.GetINParameter("@DateCalculationLogic", GetDateCalculationLogic(Convert.ToInt32(Tenor), Tenor_Code, Mode, iProductId, ProductCode), DbType.String);
                oParamArray[13] = oConn.GetINParameter("@EnableDynamicWeekendCheck", GetYNConfigValue(oDCOnfig.DCDDEN_EnableDynamicWeekendCheck, "N"), DbType.String);

                oParamArray[14] = oConn.GetINParameter("@CheckHomeLocalCcyHoliday", CheckHomeLocalCcyHoliday, DbType.String);
                // Same Y to "1", anything else to "0" translation as the Volsurf request.
                if (IsRollOverMode == "Y")
                {
                    oParamArray[15] = oConn.GetINParameter("@IsRollOverMode", "1", DbType.String);

                }
                else
                {
                    oParamArray[15] = oConn.GetINParameter("@IsRollOverMode", "0", DbType.String);

                }
                oParamArray[16] = oConn.GetINParameter("@RollOver_ValueDate", RollOver_ValueDate, DbType.String);
                oParamArray[17] = oConn.GetOUTParameter("@RollOver_ValueDays ", 25, DbType.String);

                oParamArray[18] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                oParamArray[19] = oConn.GetINParameter("@Home_BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                // The lookup flag depends on both Mode and ProductCode, so the same entity can use
                // the lookup on one screen and not on another.
                oParamArray[20] = oConn.GetINParameter("@UseDateLookUp", GetUseDateLookupValue(Mode, ProductCode), DbType.String);
                oParamArray[21] = oConn.GetINParameter("@Tenor_Code", Tenor_Code, DbType.String);

                oParamArray[22] = oConn.GetINParameter("@Prem_Settlement_Days", Prem_Settlement_Days, DbType.String);
                oParamArray[23] = oConn.GetINParameter("@EnableMonthEndConcept", oDCOnfig.EnableMonthEndConcept , DbType.String);

                // Soft tenors are enabled either by SOFT threshold mode or by the explicit
                // soft-tenor switch, with either one alone sufficient.
                if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThresholdBasedOn == "SOFT" || GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                {
                    oParamArray[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "Y", DbType.String);
                }
                else
                {
                    oParamArray[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "N", DbType.String);
                }

                // The option cut is forwarded only when option-cut holiday handling is configured
                // as exactly "Y". Otherwise an empty cut is sent.
                if (oDCOnfig.DCDDEN_EnableOptionCutBasedHolidayHandling == "Y")
                {
                    oParamArray[25] = oConn.GetINParameter("@OptionCut", optionCut, DbType.String);
                }
                else
                {
                    oParamArray[25] = oConn.GetINParameter("@OptionCut", "", DbType.String);
                }

                // The product id is only sent when the soft-tenor switch itself is on. SOFT
                // threshold mode on its own still sends an empty product id.
                if (GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                {
                    oParamArray[26] = oConn.GetINParameter("@Product_Id", iProductId.ToString(), DbType.String);
                }
                else
                {
                    oParamArray[26] = oConn.GetINParameter("@Product_Id", "", DbType.String);
                }
                oParamArray[27] = oConn.GetINParameter("@DCDDEN_CheckValueDateHolidayForTPlus0Deal", GetYNConfigValue(oDCOnfig.DCDDEN_CheckValueDateHolidayForTPlus0Deal, "N"), DbType.String);

                // The procedure fills the output parameters in place, and the checks below read
                // them back from the same array.
                oConn.ExecuteStoredProc("usp_PelroRio_Date_Calculation_Metadata_Based", oParamArray);

                DateTime oDate_Temp;
         

                // A row is produced only if all four output dates are non-empty and the value,
                // fixing and maturity dates parse as DateTime. The spot date is checked only for
                // emptiness. If either test fails, the table is returned empty rather than raising
                // an error.
                if (oParamArray[7].Value.ToString() != "" & oParamArray[8].Value.ToString() != "" & oParamArray[9].Value.ToString() != "" & oParamArray[10].Value.ToString() != "" && DateTime.TryParse(oParamArray[8].Value.ToString(), out oDate_Temp) && DateTime.TryParse(oParamArray[9].Value.ToString(), out oDate_Temp)&& DateTime.TryParse(oParamArray[10].Value.ToString(), out oDate_Temp))
                {

                    DataRow oDatarow = oDataTable.NewRow();
                    oDatarow["SpotDate"] = Core_Date.PelroRioDate(oParamArray[7].Value.ToString());
                    oDatarow["ValueDate"] = Core_Date.PelroRioDate(oParamArray[8].Value.ToString());
                    oDatarow["FixingDate"] = Core_Date.PelroRioDate(oParamArray[9].Value.ToString());
                    oDatarow["MaturityDate"] = Core_Date.PelroRioDate(oParamArray[10].Value.ToString());

                    DateTime stDate_Spot, stDate_Value, stDate_Expiry, stDate_Delivery;

                    stDate_Spot = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[7].Value.ToString()));
                    stDate_Value = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[8].Value.ToString()));
                    stDate_Expiry = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[9].Value.ToString()));
                    stDate_Delivery = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[10].Value.ToString()));



                    // Day counts use the same definitions as the Volsurf path, measured from the
                    // caller's TradeDate.
                    oDatarow["ExpiryDays"] = (stDate_Expiry - DateTime.Parse(TradeDate.ToString())).TotalDays.ToString();
                    oDatarow["FwdDays"] = (stDate_Delivery - stDate_Spot).TotalDays.ToString();
                    oDatarow["DepositDays"] = (stDate_Delivery - stDate_Value).TotalDays.ToString();



                    // Only an exact "Y" from the procedure marks the lookup as used, so "y" or "
                    // Y" yield "N".
                    if (oParamArray[11].Value.ToString().Trim() != "" && oParamArray[11].Value.ToString() == "Y")
                    {
                        oDatarow["IsDateLookUpUsed"] = "Y";
                    }
                    else
                    {
                        oDatarow["IsDateLookUpUsed"] = "N";
                    }

                    // Rollover days are copied only for the three rollover-capable modes and only
                    // when IsRollOverMode equals "1". In every other case the column is blank.
                    if (Mode == "DCDSRN" || Mode == "DCDREN" || Mode == "DCDREN_NCB")
                    {
                        if (IsRollOverMode == "1")
                        {
                            oDatarow["RollOver_ValueDays"] = oParamArray[17].Value.ToString();

                        }
                        else
                        {
                            oDatarow["RollOver_ValueDays"] = "";
                        }
                    }
                    else
                    {
                        oDatarow["RollOver_ValueDays"] = "";
                    }
                    oDataTable.Rows.Add(oDatarow);
                }

                // Reached both with and without a row, depending on the validation above.
                return oDataTable;
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the dates for a schedule whose first fixing date the user has chosen. The
        /// calculation start is moved back one period from that first fixing, so that one period
        /// forward lands on the chosen fixing date. For weekly, biweekly and
        /// daily-with-weekly-settlement schedules, the final fixing date may be recalculated so
        /// that its weekday and observation count match the schedule. Missing or unusable procedure
        /// output gives an empty table.
        /// </summary>
        public DataTable DB_GetDates_List_For_First_Fixing(string DepoCcy, string AltCcy, string TradeDate, string Tenor, string Tenor_Code, string IsRollOverMode, string RollOver_ValueDate, string optionCut, string DR_Settlement_Days, string CR_Settlement_Days,
            string Prem_Settlement_Days, string CheckHomeLocalCcyHoliday, int iEntityID, int iProductId, string ProductCode, string Mode,string Fixing_Frequency,string Settlement_Frequency,string firstFixingDate,string FinalFixingDateOnLoad, string FinalSettlementDateOnLoad)
        {
            // Thirty slots, all filled for the first-fixing procedure below.
            IDbDataParameter[] oParamArray = new IDbDataParameter[30];

            try
            {
                oDCOnfig = new PelroRio_DateConfig(iEntityID, Mode,iProductId);

                #region GetTradeDateForDateCalculation
                // The date the calculation starts from. It is firstFixingDate shifted back one
                // period for matching weekly, biweekly or monthly frequencies, and TradeDate
                // otherwise.
                string sTradeDateForCalculation = string.Empty;
                // Expected number of observations derived from the final fixing date shown on
                // load. It stays 0 when unknown, when parsing fails, or for monthly schedules, and
                // 0 switches off the count comparison later.
                int iNoOfObservation = 0;
                // Observation count implied by the fixing date the procedure returns, compared
                // later with iNoOfObservation.
                int iNoOfDatesForDateCalculation = 0;
                // Both frequencies must be present. If either is empty, the calculation simply
                // starts from the trade date.
                if ((Fixing_Frequency != "") && (Settlement_Frequency != ""))
                {
                    // Frequencies are compared case-insensitively, and both fixing and settlement
                    // must have the same value for a shift to apply.
                    if ((Fixing_Frequency.ToUpper() == "Weekly".ToUpper()) && (Settlement_Frequency.ToUpper() == "Weekly".ToUpper()))
                    {
                        // firstFixingDate is converted outside the inner try, so an unparseable
                        // first fixing date throws to the caller.
                        DateTime dateForCalc = Convert.ToDateTime(firstFixingDate);
                        // Weekly schedules start seven days before the first fixing, formatted
                        // through the PelroRioDate extension.
                        sTradeDateForCalculation = dateForCalc.AddDays(-7).PelroRioDate().ToString();
                        try
                        {
                            // Whole observations between trade date and the final fixing date
                            // shown on load, using integer division. For example, 30 days gives 30
                            // / 7 = 4.
                            TimeSpan ts = DateTime.Parse(FinalFixingDateOnLoad) - DateTime.Parse(TradeDate);
                            int NumbOfDay = ts.Days;
                            iNoOfObservation = int.Parse((NumbOfDay / 7).ToString());

                        }
                        catch
                        { 
                        // An empty or invalid final fixing date leaves the count at 0, which
                        // disables the count comparison instead of failing the request.
                        iNoOfObservation = 0;
                        }
                    }
                    else if ((Fixing_Frequency.ToUpper() == "BiWeekly".ToUpper()) && (Settlement_Frequency.ToUpper() == "BiWeekly".ToUpper()))
                    {
                        DateTime dateForCalc = Convert.ToDateTime(firstFixingDate);
                        // Biweekly schedules start fourteen days before the first fixing.
                        sTradeDateForCalculation = dateForCalc.AddDays(-14).PelroRioDate().ToString();
                        try
                        {
                            TimeSpan ts = DateTime.Parse(FinalFixingDateOnLoad) - DateTime.Parse(TradeDate);
                            int NumbOfDay = ts.Days;
                            // Integer division by 14. For example, 30 days gives 2 observations.
                            iNoOfObservation = int.Parse((NumbOfDay / 14).ToString());

                        }
                        catch
                        {
                            iNoOfObservation = 0;
                        }
                    }
                    else if ((Fixing_Frequency.ToUpper() == "Monthly".ToUpper()) && (Settlement_Frequency.ToUpper() == "Monthly".ToUpper()))
                    {
                        DateTime dateForCalc = Convert.ToDateTime(firstFixingDate);

                        // Monthly schedules start one calendar month before the first fixing. No
                        // observation count is computed, so it stays 0.
                        sTradeDateForCalculation = dateForCalc.AddMonths(-1).PelroRioDate().ToString();
                    }
                    else
                    {
                        // Other frequency combinations, such as daily fixing with weekly
                        // settlement, keep the trade date unchanged.
                        sTradeDateForCalculation = TradeDate;
                    }
                }
                else
                {
                    sTradeDateForCalculation = TradeDate;
                }

                #endregion

                #region UseVolSurf
                if (oDCOnfig.UseVolSurfServiceForDateCalculation == "" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "Y" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "YES" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "ON")
                {
                    // The Volsurf path receives the shifted start date in place of the trade date.
                    // For monthly fixing it moves that date back further by the credit settlement
                    // days.
                    return DB_GetDates_List_First_Fixing_VolSurfDll(DepoCcy, AltCcy, sTradeDateForCalculation, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate, 
                    optionCut, DR_Settlement_Days, CR_Settlement_Days, Prem_Settlement_Days, CheckHomeLocalCcyHoliday, iEntityID, iProductId, ProductCode, Mode, 
                    Fixing_Frequency, Settlement_Frequency, iNoOfObservation);
                }
                else
                #endregion

                {
                    // Table layout matches the other date methods.
                    DataTable oDataTable = new DataTable("DATE");
                    oDataTable.Columns.Add("SpotDate");
                    oDataTable.Columns.Add("ValueDate");
                    oDataTable.Columns.Add("FixingDate");
                    oDataTable.Columns.Add("MaturityDate");
                    oDataTable.Columns.Add("ExpiryDays");
                    oDataTable.Columns.Add("FwdDays");
                    oDataTable.Columns.Add("DepositDays");
                    oDataTable.Columns.Add("RollOver_ValueDays");
                    oDataTable.Columns.Add("IsDateLookUpUsed");
                  
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    oParamArray[0] = oConn.GetINParameter("@Deposit_Currency", DepoCcy, DbType.String);
                    oParamArray[1] = oConn.GetINParameter("@Alternate_Currency", AltCcy, DbType.String);
                    oParamArray[2] = oConn.GetINParameter("@BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                    // The first-fixing procedure takes the shifted start date under
                    // @FirstFixingDate in slot 3, where the other procedures expect @Trade_Date.
                    oParamArray[3] = oConn.GetINParameter("@FirstFixingDate", sTradeDateForCalculation, DbType.String);
                    oParamArray[4] = oConn.GetINParameter("@Tenor", Tenor.ToString(), DbType.String);
                    oParamArray[5] = oConn.GetINParameter("@DR_Settlement_Days", DR_Settlement_Days, DbType.String);
                    oParamArray[6] = oConn.GetINParameter("@CR_Settlement_Days", CR_Settlement_Days, DbType.String);


                    // Outputs are in the same slots as in the metadata-based call, so the shared
                    // read-back code uses indexes 7 to 11 and 17.
                    oParamArray[7] = oConn.GetOUTParameter("@Spot_Date", 25, DbType.String);
                    oParamArray[8] = oConn.GetOUTParameter("@Value_Date", 25, DbType.String);
                    oParamArray[9] = oConn.GetOUTParameter("@Fixing_Date", 25, DbType.String);
                    oParamArray[10] = oConn.GetOUTParameter("@Maturity_Date ", 25, DbType.String);
                    oParamArray[11] = oConn.GetOUTParameter("@DateLookUpUsedYN ", 25, DbType.String);

                    // The logic choice depends only on tenor and tenor code, not on the fixing
                    // frequency.
                    oParamArray[12] = oConn.GetINParameter("@DateCalculationLogic", GetDateCalculationLogic(Convert.ToInt32(Tenor), Tenor_Code, Mode, iProductId, ProductCode), DbType.String);
                    oParamArray[13] = oConn.GetINParameter("@EnableDynamicWeekendCheck", GetYNConfigValue(oDCOnfig.DCDDEN_EnableDynamicWeekendCheck, "N"), DbType.String);

                    oParamArray[14] = oConn.GetINParameter("@CheckHomeLocalCcyHoliday", CheckHomeLocalCcyHoliday, DbType.String);
                    if (IsRollOverMode == "Y")
                    {
                        oParamArray[15] = oConn.GetINParameter("@IsRollOverMode", "1", DbType.String);

                    }
                    else
                    {
                        oParamArray[15] = oConn.GetINParameter("@IsRollOverMode", "0", DbType.String);

                    }
                    oParamArray[16] = oConn.GetINParameter("@RollOver_ValueDate", RollOver_ValueDate, DbType.String);
                    // Rollover days come back in slot 17 and are only used for the rollover modes
                    // below.
                    oParamArray[17] = oConn.GetOUTParameter("@RollOver_ValueDays ", 25, DbType.String);

                    oParamArray[18] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                    oParamArray[19] = oConn.GetINParameter("@Home_BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                    oParamArray[20] = oConn.GetINParameter("@UseDateLookUp", GetUseDateLookupValue(Mode, ProductCode), DbType.String);
                    oParamArray[21] = oConn.GetINParameter("@Tenor_Code", Tenor_Code, DbType.String);

                    oParamArray[22] = oConn.GetINParameter("@Prem_Settlement_Days", Prem_Settlement_Days, DbType.String);
                    oParamArray[23] = oConn.GetINParameter("@EnableMonthEndConcept", oDCOnfig.EnableMonthEndConcept, DbType.String);

                    if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThresholdBasedOn == "SOFT" || GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                    {
                        oParamArray[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "Y", DbType.String);
                    }
                    else
                    {
                        oParamArray[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "N", DbType.String);
                    }

                    if (oDCOnfig.DCDDEN_EnableOptionCutBasedHolidayHandling == "Y")
                    {
                        oParamArray[25] = oConn.GetINParameter("@OptionCut", optionCut, DbType.String);
                    }
                    else
                    {
                        oParamArray[25] = oConn.GetINParameter("@OptionCut", "", DbType.String);
                    }

                    if (GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                    {
                        oParamArray[26] = oConn.GetINParameter("@Product_Id", iProductId.ToString(), DbType.String);
                    }
                    else
                    {
                        oParamArray[26] = oConn.GetINParameter("@Product_Id", "", DbType.String);
                    }
                    oParamArray[27] = oConn.GetINParameter("@DCDDEN_CheckValueDateHolidayForTPlus0Deal", GetYNConfigValue(oDCOnfig.DCDDEN_CheckValueDateHolidayForTPlus0Deal, "N"), DbType.String);
                    // The last two slots carry the fixing frequency and the year-level month-end
                    // setting, which only this procedure takes.
                    oParamArray[28] = oConn.GetINParameter("@FixingFrequency", Fixing_Frequency, DbType.String);
                    oParamArray[29] = oConn.GetINParameter("@EnableMonthEndConceptForYear", oDCOnfig.EnableMonthEndConceptForYear, DbType.String);

                    // Runs the first-fixing procedure. Its fixing and maturity dates may be
                    // replaced further down by the realignment call.
                    oConn.ExecuteStoredProc("usp_PelroRio_Date_Calculation_For_First_Fixing", oParamArray);



                    DateTime oDate_Temp;


                    // Same usability test as the plain calculation. If any date is missing or does
                    // not parse, the table is returned with no rows and the realignment step is
                    // skipped.
                    if (oParamArray[7].Value.ToString() != "" & oParamArray[8].Value.ToString() != "" & oParamArray[9].Value.ToString() != "" & oParamArray[10].Value.ToString() != "" && DateTime.TryParse(oParamArray[8].Value.ToString(), out oDate_Temp) && DateTime.TryParse(oParamArray[9].Value.ToString(), out oDate_Temp) && DateTime.TryParse(oParamArray[10].Value.ToString(), out oDate_Temp))
                    {

                        DataRow oDatarow = oDataTable.NewRow();
                        oDatarow["SpotDate"] = Core_Date.PelroRioDate(oParamArray[7].Value.ToString());
                        oDatarow["ValueDate"] = Core_Date.PelroRioDate(oParamArray[8].Value.ToString());
                        oDatarow["FixingDate"] = Core_Date.PelroRioDate(oParamArray[9].Value.ToString());
                        oDatarow["MaturityDate"] = Core_Date.PelroRioDate(oParamArray[10].Value.ToString());

                        DateTime stDate_Spot, stDate_Value, stDate_Expiry, stDate_Delivery;

                        stDate_Spot = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[7].Value.ToString()));
                        stDate_Value = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[8].Value.ToString()));
                        stDate_Expiry = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[9].Value.ToString()));
                        stDate_Delivery = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[10].Value.ToString()));



                        // ExpiryDays is measured from the caller's TradeDate, not from the shifted
                        // start date, so it covers the whole period up to the final fixing.
                        oDatarow["ExpiryDays"] = (stDate_Expiry - DateTime.Parse(TradeDate.ToString())).TotalDays.ToString();
                        oDatarow["FwdDays"] = (stDate_Delivery - stDate_Spot).TotalDays.ToString();
                        oDatarow["DepositDays"] = (stDate_Delivery - stDate_Value).TotalDays.ToString();




                        if (oParamArray[11].Value.ToString().Trim() != "" && oParamArray[11].Value.ToString() == "Y")
                        {
                            oDatarow["IsDateLookUpUsed"] = "Y";
                        }
                        else
                        {
                            oDatarow["IsDateLookUpUsed"] = "N";
                        }

                        // Rollover days are only kept for the rollover modes and only when
                        // IsRollOverMode is "1".
                        if (Mode == "DCDSRN" || Mode == "DCDREN" || Mode == "DCDREN_NCB")
                        {
                            if (IsRollOverMode == "1")
                            {
                                oDatarow["RollOver_ValueDays"] = oParamArray[17].Value.ToString();

                            }
                            else
                            {
                                oDatarow["RollOver_ValueDays"] = "";
                            }
                        }
                        else
                        {
                            oDatarow["RollOver_ValueDays"] = "";
                        }

                        // Counts how many whole periods the returned fixing date lies after the
                        // shifted start date. For example, a fixing 28 days after the start gives
                        // 4 weekly periods.
                        if ((Fixing_Frequency.ToUpper() == "Weekly".ToUpper()) && (Settlement_Frequency.ToUpper() == "Weekly".ToUpper()))
                        {
                            try
                            {

                                TimeSpan ts = stDate_Expiry - DateTime.Parse(sTradeDateForCalculation);
                                int NumbOfDay = ts.Days;
                                // Integer division, so 27 days gives 3 and not 4.
                                iNoOfDatesForDateCalculation = int.Parse((NumbOfDay / 7).ToString());

                            }
                            catch
                            {
                                // A parse failure leaves 0, which only affects the count
                                // comparison when an expected count is known.
                                iNoOfDatesForDateCalculation = 0;
                            }
                        }
                        else if ((Fixing_Frequency.ToUpper() == "BiWeekly".ToUpper()) && (Settlement_Frequency.ToUpper() == "BiWeekly".ToUpper()))
                        {
                            try
                            {

                                TimeSpan ts = stDate_Expiry - DateTime.Parse(sTradeDateForCalculation);
                                int NumbOfDay = ts.Days;
                                // For biweekly schedules, 28 days gives 2 and 41 days also gives
                                // 2.
                                iNoOfDatesForDateCalculation = int.Parse((NumbOfDay / 14).ToString());

                            }
                            catch
                            {
                                iNoOfDatesForDateCalculation = 0;
                            }
                        }

                        #region Logic To Check Final Fixing Date Weekday and TradeDateForCalculation Weekday need to be same
                        // Realignment only applies when both frequencies are given.
                        if ((Fixing_Frequency != "") && (Settlement_Frequency != ""))
                        {
                            // Realignment applies to weekly or biweekly fixing with any settlement
                            // frequency, and to daily fixing with weekly settlement. Monthly
                            // schedules keep the first-fixing procedure's dates.
                            if ((Fixing_Frequency.ToUpper() == "Weekly".ToUpper()) || (Fixing_Frequency.ToUpper() == "BiWeekly".ToUpper()) || ((Fixing_Frequency.ToUpper() == "Daily".ToUpper()) && (Settlement_Frequency.ToUpper() == "Weekly".ToUpper())))
                            {
                                //check if the selected FinalFixing date is same as Week of TradeDate. If the Week is different then set these dates to same date
                                int NoOfWeeks = 0;
                                TimeSpan ts = stDate_Expiry - DateTime.Parse(sTradeDateForCalculation.ToString());
                                // Convert.ToInt32 rounds to the nearest integer, with midpoints
                                // going to the even value, so 31 days gives 4.43 and then 4, while
                                // 25 days gives 3.57 and then 4.
                                NoOfWeeks = Convert.ToInt32(ts.TotalDays / 7);


                                // Thirty-four slots, of which the procedure call fills
                                // thirty-three.
                                IDbDataParameter[] oParamArray1 = new IDbDataParameter[34];
                                DateTime sttFirstFixingDate = Convert.ToDateTime(sTradeDateForCalculation);
                                // Recalculates when any of three checks fails: the final fixing
                                // falls on a different weekday from the start date, a
                                // biweekly/biweekly schedule spans an odd number of weeks, or a
                                // known expected observation count differs from the count just
                                // derived. For example, a Monday start and a Wednesday fixing
                                // trigger the call.
                                if ((sttFirstFixingDate.DayOfWeek != stDate_Expiry.DayOfWeek)||((Fixing_Frequency.ToUpper() == "BiWeekly".ToUpper()) && (Settlement_Frequency.ToUpper() == "BiWeekly".ToUpper()) && NoOfWeeks % 2 != 0) || (iNoOfObservation != 0 && iNoOfDatesForDateCalculation != iNoOfObservation)) //re-Swap called when final fixing date and day is mismatch.
                                {
                                    // The accessor is replaced with a fresh one from the factory
                                    // before the second procedure call.
                                    oConn = null;
                                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                                    // Re-Swap the dates as when the first fixing date is chosen FinalFixingDate is getting shifted properly.


                                    oParamArray1[0] = oConn.GetINParameter("@Deposit_Currency", DepoCcy, DbType.String);
                                    oParamArray1[1] = oConn.GetINParameter("@Alternate_Currency", AltCcy, DbType.String);
                                    oParamArray1[2] = oConn.GetINParameter("@BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                                    // The shifted start date is sent both as @Trade_Date here and
                                    // as @First_Fixing_Date further down.
                                    oParamArray1[3] = oConn.GetINParameter("@Trade_Date", sTradeDateForCalculation, DbType.String);
                                    oParamArray1[4] = oConn.GetINParameter("@Tenor", Tenor.ToString(), DbType.String);
                                    oParamArray1[5] = oConn.GetINParameter("@DR_Settlement_Days", DR_Settlement_Days, DbType.String);
                                    oParamArray1[6] = oConn.GetINParameter("@CR_Settlement_Days", CR_Settlement_Days, DbType.String);


                                    oParamArray1[7] = oConn.GetOUTParameter("@Spot_Date", 25, DbType.String);
                                    oParamArray1[8] = oConn.GetOUTParameter("@Value_Date", 25, DbType.String);
                                    oParamArray1[9] = oConn.GetOUTParameter("@Fixing_Date", 25, DbType.String);
                                    oParamArray1[10] = oConn.GetOUTParameter("@Maturity_Date ", 25, DbType.String);
                                    oParamArray1[11] = oConn.GetOUTParameter("@DateLookUpUsedYN ", 25, DbType.String);

                                    // The remaining inputs up to slot 27 repeat the first call, so
                                    // both procedures see the same configuration.
                                    oParamArray1[12] = oConn.GetINParameter("@DateCalculationLogic", GetDateCalculationLogic(Convert.ToInt32(Tenor), Tenor_Code, Mode, iProductId, ProductCode), DbType.String);
                                    oParamArray1[13] = oConn.GetINParameter("@EnableDynamicWeekendCheck", GetYNConfigValue(oDCOnfig.DCDDEN_EnableDynamicWeekendCheck, "N"), DbType.String);

                                    oParamArray1[14] = oConn.GetINParameter("@CheckHomeLocalCcyHoliday", CheckHomeLocalCcyHoliday, DbType.String);
                                    if (IsRollOverMode == "Y")
                                    {
                                        oParamArray1[15] = oConn.GetINParameter("@IsRollOverMode", "1", DbType.String);

                                    }
                                    else
                                    {
                                        oParamArray1[15] = oConn.GetINParameter("@IsRollOverMode", "0", DbType.String);

                                    }
                                    oParamArray1[16] = oConn.GetINParameter("@RollOver_ValueDate", RollOver_ValueDate, DbType.String);
                                    oParamArray1[17] = oConn.GetOUTParameter("@RollOver_ValueDays ", 25, DbType.String);

                                    oParamArray1[18] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                                    oParamArray1[19] = oConn.GetINParameter("@Home_BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                                    oParamArray1[20] = oConn.GetINParameter("@UseDateLookUp", GetUseDateLookupValue(Mode, ProductCode), DbType.String);
                                    oParamArray1[21] = oConn.GetINParameter("@Tenor_Code", Tenor_Code, DbType.String);

                                    oParamArray1[22] = oConn.GetINParameter("@Prem_Settlement_Days", Prem_Settlement_Days, DbType.String);
                                    oParamArray1[23] = oConn.GetINParameter("@EnableMonthEndConcept", oDCOnfig.EnableMonthEndConcept, DbType.String);

                                    if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThresholdBasedOn == "SOFT" || GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                                    {
                                        oParamArray1[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "Y", DbType.String);
                                    }
                                    else
                                    {
                                        oParamArray1[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "N", DbType.String);
                                    }

                                    if (oDCOnfig.DCDDEN_EnableOptionCutBasedHolidayHandling == "Y")
                                    {
                                        oParamArray1[25] = oConn.GetINParameter("@OptionCut", optionCut, DbType.String);
                                    }
                                    else
                                    {
                                        oParamArray1[25] = oConn.GetINParameter("@OptionCut", "", DbType.String);
                                    }

                                    if (GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                                    {
                                        oParamArray1[26] = oConn.GetINParameter("@Product_Id", iProductId.ToString(), DbType.String);
                                    }
                                    else
                                    {
                                        oParamArray1[26] = oConn.GetINParameter("@Product_Id", "", DbType.String);
                                    }
                                    oParamArray1[27] = oConn.GetINParameter("@DCDDEN_CheckValueDateHolidayForTPlus0Deal", GetYNConfigValue(oDCOnfig.DCDDEN_CheckValueDateHolidayForTPlus0Deal, "N"), DbType.String);
                                    oParamArray1[28] = oConn.GetINParameter("@First_Fixing_Date", sTradeDateForCalculation, DbType.String);
                                    // The fixing date just returned by the first-fixing procedure
                                    // is passed in as the final fixing date to be adjusted,
                                    // normalised to the PelroRioDate text form.
                                    oParamArray1[29] = oConn.GetINParameter("@Final_Fixing_Date", Core_Date.PelroRioDate(stDate_Expiry.ToString()), DbType.String);// Date calculated by SP
                                    oParamArray1[30] = oConn.GetINParameter("@Fixing_Frequency", Fixing_Frequency.ToString(), DbType.String);
                                    oParamArray1[31] = oConn.GetINParameter("@Settlement_Frequency", Settlement_Frequency.ToString(), DbType.String);
                                    // The expected observation count goes in as text, with "0"
                                    // when it is unknown.
                                    oParamArray1[32] = oConn.GetINParameter("@NoOfObservation", iNoOfObservation.ToString(), DbType.String);

                                    // Runs the realignment procedure. Only its fixing and maturity
                                    // outputs are used.
                                    oConn.ExecuteStoredProc("usp_PelroRio_Date_Calculation_Without_Stubbing", oParamArray1);

                                    // Only fixing and maturity are replaced. Spot and value dates
                                    // keep the first-fixing procedure's results, and these outputs
                                    // are parsed without the emptiness check used for the first
                                    // call.
                                    stDate_Expiry = DateTime.Parse(Core_Date.PelroRioDate(oParamArray1[9].Value.ToString()));
                                    stDate_Delivery = DateTime.Parse(Core_Date.PelroRioDate(oParamArray1[10].Value.ToString()));
                                }
                                // The row is rewritten whether or not realignment ran. Without it
                                // the values match what was already stored, and with it the new
                                // fixing and maturity dates feed all three day counts.
                                oDatarow["FixingDate"] = Core_Date.PelroRioDate(stDate_Expiry.ToString());
                                oDatarow["MaturityDate"] = Core_Date.PelroRioDate(stDate_Delivery.ToString());
                                oDatarow["ExpiryDays"] = (stDate_Expiry - DateTime.Parse(TradeDate.ToString())).TotalDays.ToString();
                                oDatarow["FwdDays"] = (stDate_Delivery - stDate_Spot).TotalDays.ToString();
                                oDatarow["DepositDays"] = (stDate_Delivery - stDate_Value).TotalDays.ToString();

                            }
                        }
                        #endregion
                            // The row is added once, after any realignment, so callers always see
                            // the final dates.
                            oDataTable.Rows.Add(oDatarow);
                    }
                    
                    
                    // Returned with one row on success, or with none when the first procedure's
                    // output was unusable.
                    return oDataTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Overload for products with fixing and settlement frequencies. It calculates the dates
        /// like the plain DB_GetDates_List and then, for weekly, biweekly or
        /// daily-with-weekly-settlement schedules, realigns the fixing date to the trade date's
        /// weekday through a second procedure. On the Volsurf path the frequencies play no part, so
        /// no realignment happens there.
        /// </summary>
        public DataTable DB_GetDates_List(string DepoCcy, string AltCcy, string TradeDate, string Tenor, string Tenor_Code, string IsRollOverMode, string RollOver_ValueDate, string optionCut, string DR_Settlement_Days, string CR_Settlement_Days,
            string Prem_Settlement_Days, string CheckHomeLocalCcyHoliday, int iEntityID, int iProductId, string ProductCode, string Mode, string Fixing_Frequency, string Settlement_Frequency)
        {
            // Thirty slots, twenty-eight filled for the metadata-based procedure.
            IDbDataParameter[] oParamArray = new IDbDataParameter[30];

            try
            {
                oDCOnfig = new PelroRio_DateConfig(iEntityID, Mode, iProductId);

                #region UseVolSurf
                // Same Volsurf switch test as the other entry points. When it passes, the method
                // returns before any table or accessor is created here.
                if (oDCOnfig.UseVolSurfServiceForDateCalculation == "" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "Y" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "YES" || oDCOnfig.UseVolSurfServiceForDateCalculation.ToUpper().Trim() == "ON")
                {
                    return DB_GetDates_List_VolSurfDll(DepoCcy, AltCcy, TradeDate, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate, optionCut, DR_Settlement_Days, CR_Settlement_Days,
                        Prem_Settlement_Days, CheckHomeLocalCcyHoliday, iEntityID, iProductId, ProductCode, Mode, Fixing_Frequency, Settlement_Frequency);
                }
                #endregion

                DataTable oDataTable = new DataTable("DATE");
                oDataTable.Columns.Add("SpotDate");
                oDataTable.Columns.Add("ValueDate");
                oDataTable.Columns.Add("FixingDate");
                oDataTable.Columns.Add("MaturityDate");
                oDataTable.Columns.Add("ExpiryDays");
                oDataTable.Columns.Add("FwdDays");
                oDataTable.Columns.Add("DepositDays");
                oDataTable.Columns.Add("RollOver_ValueDays");
                oDataTable.Columns.Add("IsDateLookUpUsed");

                // The accessor has to be created before any parameter, since each one is built
                // through it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParamArray[0] = oConn.GetINParameter("@Deposit_Currency", DepoCcy, DbType.String);
                oParamArray[1] = oConn.GetINParameter("@Alternate_Currency", AltCcy, DbType.String);
                oParamArray[2] = oConn.GetINParameter("@BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                oParamArray[3] = oConn.GetINParameter("@Trade_Date", TradeDate, DbType.String);
                oParamArray[4] = oConn.GetINParameter("@Tenor", Tenor.ToString(), DbType.String);
                oParamArray[5] = oConn.GetINParameter("@DR_Settlement_Days", DR_Settlement_Days, DbType.String);
                oParamArray[6] = oConn.GetINParameter("@CR_Settlement_Days", CR_Settlement_Days, DbType.String);

                // Output slots 7 to 11 and 17 are read back by index below, so their positions
                // have to stay fixed.
                oParamArray[7] = oConn.GetOUTParameter("@Spot_Date", 25, DbType.String);
                oParamArray[8] = oConn.GetOUTParameter("@Value_Date", 25, DbType.String);
                oParamArray[9] = oConn.GetOUTParameter("@Fixing_Date", 25, DbType.String);
                oParamArray[10] = oConn.GetOUTParameter("@Maturity_Date ", 25, DbType.String);
                oParamArray[11] = oConn.GetOUTParameter("@DateLookUpUsedYN ", 25, DbType.String);

                oParamArray[12] = oConn.GetINParameter("@DateCalculationLogic", GetDateCalculationLogic(Convert.ToInt32(Tenor), Tenor_Code, Mode, iProductId, ProductCode), DbType.String);
                oParamArray[13] = oConn.GetINParameter("@EnableDynamicWeekendCheck", GetYNConfigValue(oDCOnfig.DCDDEN_EnableDynamicWeekendCheck, "N"), DbType.String);

                oParamArray[14] = oConn.GetINParameter("@CheckHomeLocalCcyHoliday", CheckHomeLocalCcyHoliday, DbType.String);
                if (IsRollOverMode == "Y")
                {
                    oParamArray[15] = oConn.GetINParameter("@IsRollOverMode", "1", DbType.String);
                }
                else
                {
                    oParamArray[15] = oConn.GetINParameter("@IsRollOverMode", "0", DbType.String);
                }
                oParamArray[16] = oConn.GetINParameter("@RollOver_ValueDate", RollOver_ValueDate, DbType.String);
                oParamArray[17] = oConn.GetOUTParameter("@RollOver_ValueDays ", 25, DbType.String);

                oParamArray[18] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                oParamArray[19] = oConn.GetINParameter("@Home_BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                oParamArray[20] = oConn.GetINParameter("@UseDateLookUp", GetUseDateLookupValue(Mode, ProductCode), DbType.String);
                oParamArray[21] = oConn.GetINParameter("@Tenor_Code", Tenor_Code, DbType.String);

                oParamArray[22] = oConn.GetINParameter("@Prem_Settlement_Days", Prem_Settlement_Days, DbType.String);
                oParamArray[23] = oConn.GetINParameter("@EnableMonthEndConcept", oDCOnfig.EnableMonthEndConcept, DbType.String);

                if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThresholdBasedOn == "SOFT" || GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                {
                    oParamArray[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "Y", DbType.String);
                }
                else
                {
                    oParamArray[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "N", DbType.String);
                }

                if (oDCOnfig.DCDDEN_EnableOptionCutBasedHolidayHandling == "Y")
                {
                    oParamArray[25] = oConn.GetINParameter("@OptionCut", optionCut, DbType.String);
                }
                else
                {
                    oParamArray[25] = oConn.GetINParameter("@OptionCut", "", DbType.String);
                }

                if (GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                {
                    oParamArray[26] = oConn.GetINParameter("@Product_Id", iProductId.ToString(), DbType.String);
                }
                else
                {
                    oParamArray[26] = oConn.GetINParameter("@Product_Id", "", DbType.String);
                }
                oParamArray[27] = oConn.GetINParameter("@DCDDEN_CheckValueDateHolidayForTPlus0Deal", GetYNConfigValue(oDCOnfig.DCDDEN_CheckValueDateHolidayForTPlus0Deal, "N"), DbType.String);

                // Same procedure as the plain overload. The frequencies only matter in the
                // realignment step.
                oConn.ExecuteStoredProc("usp_PelroRio_Date_Calculation_Metadata_Based", oParamArray);

                DateTime oDate_Temp;

                // A row is built only if all four outputs are present and the value, fixing and
                // maturity dates parse. Otherwise the empty table is returned and no realignment
                // is attempted.
                if (oParamArray[7].Value.ToString() != "" & oParamArray[8].Value.ToString() != "" & oParamArray[9].Value.ToString() != "" & oParamArray[10].Value.ToString() != "" && DateTime.TryParse(oParamArray[8].Value.ToString(), out oDate_Temp) && DateTime.TryParse(oParamArray[9].Value.ToString(), out oDate_Temp) && DateTime.TryParse(oParamArray[10].Value.ToString(), out oDate_Temp))
                {
                    DataRow oDatarow = oDataTable.NewRow();
                    oDatarow["SpotDate"] = Core_Date.PelroRioDate(oParamArray[7].Value.ToString());
                    oDatarow["ValueDate"] = Core_Date.PelroRioDate(oParamArray[8].Value.ToString());
                    oDatarow["FixingDate"] = Core_Date.PelroRioDate(oParamArray[9].Value.ToString());
                    oDatarow["MaturityDate"] = Core_Date.PelroRioDate(oParamArray[10].Value.ToString());

                    DateTime stDate_Spot, stDate_Value, stDate_Expiry, stDate_Delivery;

                    stDate_Spot = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[7].Value.ToString()));
                    stDate_Value = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[8].Value.ToString()));
                    stDate_Expiry = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[9].Value.ToString()));
                    stDate_Delivery = DateTime.Parse(Core_Date.PelroRioDate(oParamArray[10].Value.ToString()));

                    // Day counts as in the other paths. They are recomputed below if realignment
                    // changes fixing or maturity.
                    oDatarow["ExpiryDays"] = (stDate_Expiry - DateTime.Parse(TradeDate.ToString())).TotalDays.ToString();
                    oDatarow["FwdDays"] = (stDate_Delivery - stDate_Spot).TotalDays.ToString();
                    oDatarow["DepositDays"] = (stDate_Delivery - stDate_Value).TotalDays.ToString();

                    // Only an exact "Y" counts as a used lookup.
                    if (oParamArray[11].Value.ToString().Trim() != "" && oParamArray[11].Value.ToString() == "Y")
                    {
                        oDatarow["IsDateLookUpUsed"] = "Y";
                    }
                    else
                    {
                        oDatarow["IsDateLookUpUsed"] = "N";
                    }

                    // Rollover days are copied only for the rollover modes when IsRollOverMode
                    // equals "1".
                    if (Mode == "DCDSRN" || Mode == "DCDREN" || Mode == "DCDREN_NCB")
                    {
                        if (IsRollOverMode == "1")
                        {
                            oDatarow["RollOver_ValueDays"] = oParamArray[17].Value.ToString();
                        }
                        else
                        {
                            oDatarow["RollOver_ValueDays"] = "";
                        }
                    }
                    else
                    {
                        oDatarow["RollOver_ValueDays"] = "";
                    }

                    #region Logic To Check Final Fixing Date Weekday and TradeDate Weekday need to be same
                    // The realignment step starts here, and it is skipped when either frequency is
                    // empty.
                    if ((Fixing_Frequency != "") && (Settlement_Frequency != ""))
                    {
                        // Weekly or biweekly fixing with any settlement frequency, or daily fixing
                        // with weekly settlement.
                        if ((Fixing_Frequency.ToUpper() == "Weekly".ToUpper()) || (Fixing_Frequency.ToUpper() == "BiWeekly".ToUpper()) || ((Fixing_Frequency.ToUpper() == "Daily".ToUpper()) && (Settlement_Frequency.ToUpper() == "Weekly".ToUpper())))
                        {
                            // Weeks from trade date to fixing, rounded to the nearest whole
                            // number. For example, 21 days gives 3 and 17 days gives 2.43, which
                            // rounds to 2.
                            int NoOfWeeks = Convert.ToInt32((stDate_Expiry - DateTime.Parse(TradeDate.ToString())).TotalDays / 7);
                            // Recalculates when the fixing weekday differs from the trade date
                            // weekday, or when biweekly fixing spans an odd week count. Unlike the
                            // first-fixing variant, the settlement frequency is not part of the
                            // biweekly test. For example, a biweekly fixing 21 days out on the
                            // same weekday still triggers, because 3 is odd.
                            if ((Convert.ToDateTime(TradeDate).DayOfWeek != stDate_Expiry.DayOfWeek) || ((Fixing_Frequency.ToUpper() == "BiWeekly".ToUpper()) && NoOfWeeks % 2 != 0))
                            {
                                // A fresh accessor is taken from the factory for the second
                                // procedure call.
                                oConn = null;
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                                // Thirty-two slots, all filled. There is no observation-count
                                // parameter in this variant.
                                IDbDataParameter[] oParamArray1 = new IDbDataParameter[32];
                                oParamArray1[0] = oConn.GetINParameter("@Deposit_Currency", DepoCcy, DbType.String);
                                oParamArray1[1] = oConn.GetINParameter("@Alternate_Currency", AltCcy, DbType.String);
                                oParamArray1[2] = oConn.GetINParameter("@BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                                // The unshifted trade date is used as the start here, and again as
                                // @First_Fixing_Date further down.
                                oParamArray1[3] = oConn.GetINParameter("@Trade_Date", TradeDate, DbType.String);
                                oParamArray1[4] = oConn.GetINParameter("@Tenor", Tenor.ToString(), DbType.String);
                                oParamArray1[5] = oConn.GetINParameter("@DR_Settlement_Days", DR_Settlement_Days, DbType.String);
                                oParamArray1[6] = oConn.GetINParameter("@CR_Settlement_Days", CR_Settlement_Days, DbType.String);

                                oParamArray1[7] = oConn.GetOUTParameter("@Spot_Date", 25, DbType.String);
                                oParamArray1[8] = oConn.GetOUTParameter("@Value_Date", 25, DbType.String);
                                oParamArray1[9] = oConn.GetOUTParameter("@Fixing_Date", 25, DbType.String);
                                oParamArray1[10] = oConn.GetOUTParameter("@Maturity_Date ", 25, DbType.String);
                                oParamArray1[11] = oConn.GetOUTParameter("@DateLookUpUsedYN ", 25, DbType.String);

                                // Inputs up to slot 27 repeat the first call's values.
                                oParamArray1[12] = oConn.GetINParameter("@DateCalculationLogic", GetDateCalculationLogic(Convert.ToInt32(Tenor), Tenor_Code, Mode, iProductId, ProductCode), DbType.String);
                                oParamArray1[13] = oConn.GetINParameter("@EnableDynamicWeekendCheck", GetYNConfigValue(oDCOnfig.DCDDEN_EnableDynamicWeekendCheck, "N"), DbType.String);

                                oParamArray1[14] = oConn.GetINParameter("@CheckHomeLocalCcyHoliday", CheckHomeLocalCcyHoliday, DbType.String);
                                if (IsRollOverMode == "Y")
                                {
                                    oParamArray1[15] = oConn.GetINParameter("@IsRollOverMode", "1", DbType.String);
                                }
                                else
                                {
                                    oParamArray1[15] = oConn.GetINParameter("@IsRollOverMode", "0", DbType.String);
                                }
                                oParamArray1[16] = oConn.GetINParameter("@RollOver_ValueDate", RollOver_ValueDate, DbType.String);
                                oParamArray1[17] = oConn.GetOUTParameter("@RollOver_ValueDays ", 25, DbType.String);

                                oParamArray1[18] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                                oParamArray1[19] = oConn.GetINParameter("@Home_BankLocalCurrency", oDCOnfig.BankLocalCurrency, DbType.String);
                                oParamArray1[20] = oConn.GetINParameter("@UseDateLookUp", GetUseDateLookupValue(Mode, ProductCode), DbType.String);
                                oParamArray1[21] = oConn.GetINParameter("@Tenor_Code", Tenor_Code, DbType.String);

                                oParamArray1[22] = oConn.GetINParameter("@Prem_Settlement_Days", Prem_Settlement_Days, DbType.String);
                                oParamArray1[23] = oConn.GetINParameter("@EnableMonthEndConcept", oDCOnfig.EnableMonthEndConcept, DbType.String);

                                if (oDCOnfig.DCDDEN_SpecialShortTermMaturityThresholdBasedOn == "SOFT" || GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                                {
                                    oParamArray1[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "Y", DbType.String);
                                }
                                else
                                {
                                    oParamArray1[24] = oConn.GetINParameter("@UseSoftTenorForCalc", "N", DbType.String);
                                }

                                if (oDCOnfig.DCDDEN_EnableOptionCutBasedHolidayHandling == "Y")
                                {
                                    oParamArray1[25] = oConn.GetINParameter("@OptionCut", optionCut, DbType.String);
                                }
                                else
                                {
                                    oParamArray1[25] = oConn.GetINParameter("@OptionCut", "", DbType.String);
                                }

                                if (GetYNConfigValue(oDCOnfig.DCDDEN_UseSoftTenorForCalculation, "N") == "Y")
                                {
                                    oParamArray1[26] = oConn.GetINParameter("@Product_Id", iProductId.ToString(), DbType.String);
                                }
                                else
                                {
                                    oParamArray1[26] = oConn.GetINParameter("@Product_Id", "", DbType.String);
                                }
                                oParamArray1[27] = oConn.GetINParameter("@DCDDEN_CheckValueDateHolidayForTPlus0Deal", GetYNConfigValue(oDCOnfig.DCDDEN_CheckValueDateHolidayForTPlus0Deal, "N"), DbType.String);
                                // The trade date itself is treated as the first fixing date.
                                oParamArray1[28] = oConn.GetINParameter("@First_Fixing_Date", TradeDate, DbType.String);
                                // The fixing date from the first procedure is handed over for
                                // adjustment in PelroRioDate form.
                                oParamArray1[29] = oConn.GetINParameter("@Final_Fixing_Date", Core_Date.PelroRioDate(stDate_Expiry.ToString()), DbType.String);// Date calculated by SP
                                oParamArray1[30] = oConn.GetINParameter("@Fixing_Frequency", Fixing_Frequency.ToString(), DbType.String);
                                oParamArray1[31] = oConn.GetINParameter("@Settlement_Frequency", Settlement_Frequency.ToString(), DbType.String);

                                // Runs the realignment procedure and reads back its fixing and
                                // maturity dates.
                                oConn.ExecuteStoredProc("usp_PelroRio_Date_Calculation_Without_Stubbing", oParamArray1);

                                // Only fixing and maturity change. Spot and value dates stay as
                                // the first procedure returned them, and the outputs are parsed
                                // without the earlier emptiness check.
                                stDate_Expiry = DateTime.Parse(Core_Date.PelroRioDate(oParamArray1[9].Value.ToString()));
                                stDate_Delivery = DateTime.Parse(Core_Date.PelroRioDate(oParamArray1[10].Value.ToString()));
                                // The new dates and all three day counts replace the row's earlier
                                // values, and this happens only when realignment ran.
                                oDatarow["FixingDate"] = Core_Date.PelroRioDate(oParamArray1[9].Value.ToString());
                                oDatarow["MaturityDate"] = Core_Date.PelroRioDate(oParamArray1[10].Value.ToString());
                                oDatarow["ExpiryDays"] = (stDate_Expiry - DateTime.Parse(TradeDate.ToString())).TotalDays.ToString();
                                oDatarow["FwdDays"] = (stDate_Delivery - stDate_Spot).TotalDays.ToString();
                                oDatarow["DepositDays"] = (stDate_Delivery - stDate_Value).TotalDays.ToString();
                            }
                        }
                    }
                    #endregion
                    // One row is added, with either the original or the realigned dates.
                    oDataTable.Rows.Add(oDatarow);
                }

                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }




            #region Getting StubbingConfigValue from the Best_Price_ProductConfigTable

            /// <summary>
            /// Reads the OPTDEN_RemoveStubbingYN product setting for one product. It returns the
            /// Config_Value of the first matching row, or an empty string when there is no row. The
            /// setting id comes from a scalar subquery, so more than one matching setting name
            /// makes SQL Server raise an error, which is rethrown.
            /// </summary>
            public string GetStubbingConfigValue(String Product_ID)
        {
            IDbDataParameter[] oParamArray = new IDbDataParameter[1];
            try
            {
                // The builder and parameter list fields are recreated on every call, so text from
                // an earlier call is never appended to.
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("Select Config_Value from Best_Price_Product_Config where Setting_Id = ");
                strSQL.AppendLine("(Select Setting_ID from Best_Price_Config_Master where Setting_Name like 'OPTDEN_RemoveStubbingYN') ");
                strSQL.AppendLine("and Product_Id = @Product_ID");
                // The product id travels as a SqlParameter rather than being concatenated into the
                // query text.
                oParamArray[0] = new SqlParameter("@product_ID", Product_ID); 
                DataTable dt = oConn.GetDataTable(strSQL.ToString(), oParamArray);
                // A missing setting yields an empty string, so callers must treat "" as not
                // configured.
                if (dt == null || dt.Rows.Count == 0)
                {
                    return "";
                }
                return dt.Rows[0]["Config_Value"].ToString();
            }
            catch (Exception ex) 
            {
                throw ex;
            }

        }
        
        #endregion

        /// <summary>
        /// Reads the default debit, credit and premium settlement day counts for a currency pair,
        /// product and entity, stripping their prefixes so that only the number text remains. The
        /// table is returned as read and may be empty. The pair must match CrossDef.Code exactly as
        /// stored.
        /// </summary>
        internal DataTable DB_getDrCrSettlementDays(String CurrencyPair,string Product_Id,string EntityId)
        {
            // A local builder that hides the strSQL field, so this method leaves the field
            // untouched.
            StringBuilder strSQL;
            IDbDataParameter[] oParamArray = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // Spaces are removed first, then the "T+" prefix. For example " T+ 2" becomes
                // "T+2" and then "2". The credit column strips "M-" instead, so "M-1" gives "1".
                strSQL.AppendLine(" SELECT REPLACE(REPLACE(ETSD_Default_Dr_Days, ' ', ''), 'T+', '') as DrSettlementDays, ");
                strSQL.AppendLine(" REPLACE(REPLACE(ETSD_Default_Cr_Days, ' ', ''), 'M-', '') as CrSettlementDays, ");
                strSQL.AppendLine(" REPLACE(REPLACE(ETSD_Default_prem_Days, ' ', ''), 'T+', '') as PremSettlementDays ");
                // Database names come from PELRORIO_DBN and are concatenated into the text, while
                // all filter values are bound as parameters. The NOLOCK hints read without taking
                // shared locks.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tradable_Settlement_Days ETS WITH  (NOLOCK) ");
                strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK) ON ETSD_Pair_ID = CD.ID ");
                strSQL.AppendLine(" WHERE ETS.ETSD_Product_Id = @Product_Id AND CD.Code = ");
                strSQL.AppendLine(" @CurrencyPair AND ETS.ETSD_Entity_ID = @EntityId");

                // Parameter names match the @ placeholders in the query text.
                oParamArray[0] = new SqlParameter("@CurrencyPair", CurrencyPair);
                oParamArray[1] = new SqlParameter("@Product_Id", Product_Id);
                oParamArray[2] = new SqlParameter("@EntityId", EntityId);
                return oConn.GetDataTable(strSQL.ToString(), oParamArray);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears only the local builder. The accessor field remains assigned after this
                // call.
                strSQL = null;
            }
        }

        /// <summary>
        /// Volsurf route for the frequency-aware DB_GetDates_List. It forwards to
        /// DB_GetDatesFromVolSurfDll and drops both frequencies, so no weekday realignment is
        /// applied on this path.
        /// </summary>
        public DataTable DB_GetDates_List_VolSurfDll(string DepoCcy, string AltCcy, string TradeDate, string Tenor, string Tenor_Code, string IsRollOverMode, string RollOver_ValueDate, string optionCut, string DR_Settlement_Days, string CR_Settlement_Days,
          string Prem_Settlement_Days, string CheckHomeLocalCcyHoliday, int iEntityID, int iProductId, string ProductCode, string Mode, string Fixing_Frequency, string Settlement_Frequency)
        {
            try
           {
                // optionCut is supplied in both option-cut positions, and the trailing one is what
                // reaches the library request.
                return DB_GetDatesFromVolSurfDll(DepoCcy, AltCcy, TradeDate, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate, optionCut, DR_Settlement_Days, CR_Settlement_Days,
      Prem_Settlement_Days, CheckHomeLocalCcyHoliday, iEntityID, iProductId, ProductCode, Mode, optionCut);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

            /// <summary>
            /// Volsurf route for the first-fixing calculation. TradeDateForCalculation has already
            /// been moved back one period by the caller. For monthly fixing this method moves it
            /// back again by the credit settlement days before asking the library for dates. The
            /// noOfObservation argument is not used in the request.
            /// </summary>
            public DataTable DB_GetDates_List_First_Fixing_VolSurfDll(string DepoCcy, string AltCcy, string TradeDateForCalculation, string Tenor, string Tenor_Code, string IsRollOverMode, string RollOver_ValueDate, string optionCut, string DR_Settlement_Days, string CR_Settlement_Days,
                  string Prem_Settlement_Days, string CheckHomeLocalCcyHoliday, int iEntityID, int iProductId, string ProductCode, string Mode, string Fixing_Frequency, string Settlement_Frequency, int noOfObservation)
        {
            try
            {
                // Credit settlement days as a short integer, defaulting to 2 when the text is
                // empty or not a whole number.
                short CRDays;
                if (!short.TryParse(CR_Settlement_Days.ToString(), out CRDays))
                {
                    CRDays = 2;
                }
                // The comparison is case-insensitive, and only the fixing frequency is checked,
                // whatever the settlement frequency is.
                if (Fixing_Frequency.ToUpper() == "MONTHLY")
                {
                    // The start date moves back by CRDays calendar days. For example, with "3"
                    // credit days a monthly start is pulled back three more days, and with an
                    // unparseable value it moves back two.
                    TradeDateForCalculation = DateTime.Parse(TradeDateForCalculation.ToString()).AddDays(-1 * CRDays).PelroRioDate();
                }

                // The adjusted date is sent in place of the trade date, and optionCut fills both
                // cut positions.
                return DB_GetDatesFromVolSurfDll(DepoCcy, AltCcy, TradeDateForCalculation, Tenor, Tenor_Code, IsRollOverMode, RollOver_ValueDate, 
                    optionCut, DR_Settlement_Days, CR_Settlement_Days, Prem_Settlement_Days, CheckHomeLocalCcyHoliday, iEntityID, iProductId, ProductCode, Mode, optionCut);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

            /// <summary>
            /// Asks the Volsurf library for a single fixing or maturity date, given as a string,
            /// for a tenor code. The configuration is loaded with an empty mode, and the request
            /// always has rollover switched off. The ffi flag is false only when I_Mode is
            /// "FIXING", compared case-insensitively, and true for any other value.
            /// </summary>
            public string DB_GetFixingOrMaturityDateFromVolsurDLL(string DepoCcy, string AltCcy, string TradeDate, int iEntityID, string Tenor_Code, int iProductId, string I_Mode, string optioncut, string FixingOrMaturityDate, string pageImplemented, string user)
            {
                try
                {
                    bool ffi = false;
                    
                    // An empty mode is passed to the configuration, unlike the other entry points,
                    // which pass the caller's mode.
                    oDCOnfig = new PelroRio_DateConfig(iEntityID, "",iProductId);
               
                    DC_DateCalculationRequest arrDCDatesRequest = new DC_DateCalculationRequest();
                    VolsurfDateCalculation orgVolsurfDates = new VolsurfDateCalculation();

                    arrDCDatesRequest.BankLocalCurrency = oDCOnfig.BankLocalCurrency;
                    // The home-currency holiday check is always requested, as in the other Volsurf
                    // path.
                    arrDCDatesRequest.CheckHomeLocalCcyHoliday = "YES";
                    arrDCDatesRequest.CurrencyPair = DepoCcy + " - " + AltCcy;
                    arrDCDatesRequest.DateCalculationLogic = oDCOnfig.DCDDEN_DateCalculationLogic;
                    arrDCDatesRequest.DCDDEN_CheckValueDateHolidayForTPlus0Deal = oDCOnfig.DCDDEN_CheckValueDateHolidayForTPlus0Deal;
                    arrDCDatesRequest.EnableDynamicWeekendCheck = GetYNConfigValue(oDCOnfig.DCDDEN_EnableDynamicWeekendCheck, "N");
                    arrDCDatesRequest.EnableMonthEndConceptForFixingFirst = oDCOnfig.EnableMonthEndConcept;
                    arrDCDatesRequest.EntityId = iEntityID.ToString();
                    // Rollover is always off here, with no rollover date and zero rollover days.
                    arrDCDatesRequest.IsRollOverMode = "0";
                    arrDCDatesRequest.Product_Id = iProductId.ToString();
                    arrDCDatesRequest.RollOver_ValueDate ="";
                    arrDCDatesRequest.RollOver_ValueDays = "0";
                    arrDCDatesRequest.TenorCode = Tenor_Code;
                    arrDCDatesRequest.TodayDate = TradeDate;
                    // The OPT quick-entry lookup switch is sent for every product on this path.
                    arrDCDatesRequest.UseDateLookUp = oDCOnfig.UseDateLookupInOPTQuickEntry;
                    arrDCDatesRequest.UseSoftTenorForCalc = oDCOnfig.DCDDEN_UseSoftTenorForCalculation;
                    // I_Mode must not be null, because ToUpper is called on it. Values such as
                    // "fixing" or "Fixing" also select the fixing branch.
                    if (I_Mode.ToUpper() == "FIXING")
                    {
                        ffi = false;
                    }
                    else
                    {
                        ffi = true;
                    }
                    // The library's string result is returned unchanged. The page and user values
                    // are passed through to it without being used here.
                    return orgVolsurfDates.getMaturityFixingDate(arrDCDatesRequest, FixingOrMaturityDate, optioncut, ffi, pageImplemented,user);
                    
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Clears the accessor field, although this path never opens a database
                    // accessor.
                    oConn = null;
                }
            }
    }
}
