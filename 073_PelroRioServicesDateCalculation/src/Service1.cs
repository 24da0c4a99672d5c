/*
 * Hosts the service classes: a sample service that echoes input, and a wrapper that prepares
 * inputs for date calculation. The wrapper takes debit, credit and premium settlement days from a
 * per-pair data-layer lookup when the entity enables it, or from a CAD-versus-other default. It
 * then reads the entity's holiday and rollover settings. The product's stubbing setting and the
 * first-fixing inputs decide which of three calls on PelroRio_DateCalculations runs. A second
 * wrapper method forwards a fixing or maturity date request straight to the data layer. Both
 * wrapper methods append failures to a log file under the configured path before rethrowing.
 */
using System;
using System.Data;
using PelroRio.Services.Date_Calculation.PelroRio_Date_DataContract;
using PelroRio.Services.Date_Calculation.DBClass;


namespace PelroRio.Services.Date_Calculation
{
    public class Service1 : IService1
    {
        /// <summary>
        /// Formats the integer into a fixed message; there is no validation and no state.
        /// </summary>
        public string GetData(int value)
        {
            return string.Format("You entered: {0}", value);
        }

        /// <summary>
        /// Changes and returns the same instance. When BoolValue is true, "Suffix" is appended, so
        /// the default "Hello " becomes "Hello Suffix". A null argument throws
        /// ArgumentNullException.
        /// </summary>
        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }
    }
    /// <summary>
    /// Entry point that picks settlement days and the calculation path from entity and product
    /// settings before handing off to PelroRio_DateCalculations.
    /// </summary>
    public class DateCalculationWrapper : IDateCalculationWrapper
    {

        /// <summary>
        /// Reads ServiceLogPath from the INI reader three times, creates the folder if it is
        /// missing and appends one timestamped entry. Any I/O error here escapes the calling catch
        /// block and replaces the exception being logged.
        /// </summary>
        private void writeDebugLog(string text)
        {


             
            if (!System.IO.Directory.Exists(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", "")))
            {
                System.IO.Directory.CreateDirectory(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", ""));
            }
            // The entry is the short date, a tab and a 12-hour time with six fraction digits, such
            // as 03:07:09.123456, wrapped in newlines.
            string strLogText = System.Environment.NewLine + System.DateTime.Now.ToShortDateString() + "\t" + System.DateTime.Now.ToString("hh:mm:ss.ffffff") + " " + text + System.Environment.NewLine;

            System.IO.File.AppendAllText(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", "") + @"\\Wrapper_DateCalculation_DebugLogNoUser.txt", strLogText);


         }

         

        // Returns an array of dates
        public Dates[] Get_PelroRio_CalculateDatesWrapper(string DepoCcy, string AltCcy, string CurrencyPair, string TradeDate, string Tenor, int iEntityID, string Tenor_Code, int iProductId, string I_ProductCode, string I_Mode, string optioncut,	string Fixing_Frequency,string Settlement_Frequency,string FirstFixingChangeYN, string FirstFixingDate,string DefaultFixingDate,string DefaultSettDate)
        {
            // Every failure below, including data-layer errors, goes to the catch block that logs
            // and rethrows.
            try {
                 Dates[] RetArrayy ;

                 DataTable ReturnDT = new DataTable(); ;
                 // DBFunction serves the settlement-day lookup and DBLayerClass the stubbing
                 // setting; both are the same data-layer type.
                 PelroRio_DBDate_Cal DBFunction = new PelroRio_DBDate_Cal();
                PelroRio_DateCalculations DateCalServicesObj = new PelroRio_DateCalculations();
                PelroRio_DBDate_Cal DBLayerClass = new PelroRio_DBDate_Cal();
                // The numeric product id, not I_ProductCode, is the product key for both the
                // stubbing lookup and the settlement-day lookup.
                string productCode = iProductId.ToString();
                string StubConfig = DBLayerClass.GetStubbingConfigValue(productCode);
                // Null or empty means no first-fixing change: null becomes "N", while "Y" passes
                // through unchanged.
                string strFirstFixingChangeYN = (FirstFixingChangeYN == null) || (FirstFixingChangeYN == "") ? "N" : FirstFixingChangeYN;

                string Dr_settlement_Days = "";
                string cr_settlement_Days = "";
                string prem_settlement_Days = "";
                // This entity flag decides whether settlement days come from the per-pair lookup.
                // Because of ToUpper().Contains("Y"), any value containing a y in either case
                // counts as enabled.
                string strEntityGetTradablePairSettlementDays = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEntityTradablePairSettlementDays", iEntityID, "");
                DataTable dtTradPairSetDays = new DataTable();
                if (strEntityGetTradablePairSettlementDays.ToUpper().Contains("Y"))
                {
                    // The result of this lookup is stored in ReturnDT and checked for null; the
                    // three day counts are read from its first row.
                    if ((ReturnDT = DBFunction.DB_getDrCrSettlementDays(CurrencyPair, productCode, iEntityID.ToString())) != null)
                    {
                            // A non-null table with no rows leaves all three day counts empty, and
                            // the CAD and two-day fallbacks are not applied.
                            if (ReturnDT.Rows.Count > 0)
                            {
                                Dr_settlement_Days  = ReturnDT.Rows[0]["DrSettlementDays"].ToString();
                                cr_settlement_Days = ReturnDT.Rows[0]["CrSettlementDays"].ToString();
                                prem_settlement_Days = ReturnDT.Rows[0]["PremSettlementDays"].ToString();
                            }
                    }
                    else if (DepoCcy.ToUpper() == "CAD" || AltCcy.ToUpper() == "CAD")
                    {
                        // If either leg is CAD, all three counts get one day. The test is
                        // case-insensitive, so "cad" also matches.
                        Dr_settlement_Days = "1";
                        cr_settlement_Days = "1";
                        prem_settlement_Days = "1";
                    }
                    else
                    {
                        // Any other pair, for example EUR/USD, gets two days for all three counts.
                        Dr_settlement_Days = "2";
                        cr_settlement_Days = "2";
                        prem_settlement_Days = "2";
                    }
                }
                else if (DepoCcy.ToUpper() == "CAD" || AltCcy.ToUpper() == "CAD")
                {
                    // The same CAD and two-day defaults apply when the entity does not enable the
                    // per-pair lookup.
                    Dr_settlement_Days = "1";
                    cr_settlement_Days = "1";
                    prem_settlement_Days = "1";
                }
                else
                {
                    Dr_settlement_Days = "2";
                    cr_settlement_Days = "2";
                    prem_settlement_Days = "2";
                }

                // These three settings are read as raw strings and passed unchanged down to the
                // data layer.
                string CheckHomeLocalCcyHoliday = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckHomeLocalCcyHoliday", iEntityID, "");
                string IsRollOverMode = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IsRollOverMode", iEntityID, "");
                string RollOver_ValueDate = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RollOverValueDate", iEntityID, "");
                //STRUBBING CHANGES
                if (StubConfig.ToUpper().Contains("Y"))
                {
                    // The first-fixing path needs a Y in the flag and all three dates non-empty.
                    // If any of these is missing, control falls through to the ordinary call after
                    // this block.
                    if (strFirstFixingChangeYN.ToUpper().Contains("Y"))
                    {
                        if ((FirstFixingDate != null) && (FirstFixingDate != ""))
                        {
                            if ((DefaultFixingDate != null) && (DefaultFixingDate != ""))
                            {
                                if ((DefaultSettDate != null) && (DefaultSettDate != ""))
                                {
                                    // Passing true selects the first-fixing query, with
                                    // DefaultFixingDate and DefaultSettDate filling the final
                                    // fixing and settlement parameters.
                                    RetArrayy = DateCalServicesObj.PelroRio_CalculateDatesWithoutStubbing(DepoCcy, AltCcy, TradeDate, Tenor, Dr_settlement_Days, cr_settlement_Days, CheckHomeLocalCcyHoliday, IsRollOverMode, RollOver_ValueDate, iEntityID, Tenor_Code, prem_settlement_Days, iProductId, I_ProductCode, I_Mode, optioncut, Fixing_Frequency, Settlement_Frequency , true,FirstFixingDate,DefaultFixingDate,DefaultSettDate);

                                    return RetArrayy;
                                }
                            }
                        }
                    }
                            
                        // Also reached when stubbing is on but the first-fixing inputs are
                        // incomplete.
                        RetArrayy = DateCalServicesObj.PelroRio_CalculateDatesWithoutStubbing(DepoCcy, AltCcy, TradeDate, Tenor, Dr_settlement_Days, cr_settlement_Days, CheckHomeLocalCcyHoliday, IsRollOverMode, RollOver_ValueDate, iEntityID, Tenor_Code, prem_settlement_Days, iProductId, I_ProductCode, I_Mode, optioncut, Fixing_Frequency, Settlement_Frequency);

                    }
                else
                {
                    // Without stubbing, the frequencies and first-fixing inputs are not passed at
                    // all.
                    RetArrayy = DateCalServicesObj.PelroRio_CalculateDates(DepoCcy, AltCcy, TradeDate, Tenor, Dr_settlement_Days, cr_settlement_Days, CheckHomeLocalCcyHoliday, IsRollOverMode, RollOver_ValueDate, iEntityID, Tenor_Code, prem_settlement_Days, iProductId, I_ProductCode, I_Mode, optioncut);
                }
                
                return RetArrayy;
            }
            catch (Exception ex)
            {

                // The null-conditional operators let logging continue when there is no inner
                // exception or source.
                writeDebugLog(ex.Message.ToString()  + "----"  + ex.InnerException?.ToString()  + "-----"  + ex.Source?.ToString());
                throw ex ;

            }
        }

        /// <summary>
        /// Forwards every argument to the data layer and returns its string unchanged. No
        /// settlement-day, holiday or stubbing logic applies on this path.
        /// </summary>
        public string Get_PelroRio_FixingMaturityDatesWrapper(string DepoCcy, string AltCcy,  string TradeDate,  int iEntityID, string Tenor_Code,  int iProductId, string I_Mode, string optioncut, string FixingOrMaturityDate, string pageImplemented, string user)
        {
            try
            {
                PelroRio_DBDate_Cal DBLayerClass = new PelroRio_DBDate_Cal();
                string strGetDate = DBLayerClass.DB_GetFixingOrMaturityDateFromVolsurDLL(DepoCcy, AltCcy, TradeDate, iEntityID, Tenor_Code, iProductId, I_Mode, optioncut, FixingOrMaturityDate, pageImplemented, user);
                return strGetDate;

            }

            catch (Exception ex)
            {
                // Logs in the same format as the date wrapper before rethrowing.
                writeDebugLog(ex.Message.ToString() + "----" + ex.InnerException?.ToString() + "-----" + ex.Source?.ToString());
                throw ex;

            }
        }
    }
}
