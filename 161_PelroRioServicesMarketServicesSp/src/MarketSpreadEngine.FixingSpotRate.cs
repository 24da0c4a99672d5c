/*
 * Exposes volatility-editor, fixing spot rate, currency lookup, option-cut, maturity and strike,
 * holiday, option-spread, sales-spread and yield-curve operations as thin service methods. Each
 * method forwards its arguments unchanged to a database-layer class. Public methods reach that
 * class through its GetInstance() call. The explicit IMarketSpreadEngine members instead create a
 * new DB_OptionSpread, DB_SalesSpread or DB_YieldCurveEXE on each call and assign it to a field
 * before using it. Table results are converted into data-contract arrays with ToList, and some
 * methods turn a null or empty table into null. Every exception is rethrown as
 * PelroRioServiceException, and the interface members log its message first.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.Services.MarketServices.SpreadEngine.DB;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.CVP;

using DB_Volatility_Editor = PelroRio.Services.MarketServices.DB.DB_Volatility_Editor;
using DB_Fixing_Exer_Spot_Non_USD_Based = PelroRio.Services.MarketServices.DB.DB_Fixing_Exer_Spot_Non_USD_Based;
using DB_OptionSpread = PelroRio.Services.MarketServices.DB.DB_OptionSpread;
using DB_YieldCurveEXE = PelroRio.Services.MarketServices.DB.DB_YieldCurveEXE;
using DB_OnlinePublish = PelroRio.Services.MarketServices.DB.DB_OnlinePublish;

namespace PelroRio.Services.MarketServices.SpreadEngine
{
    public partial class MarketSpreadEngine : IMarketSpreadEngine
    {

        #region "DB_VOLEDITOR (PelroRio)"

        /// <summary>
        /// Passes all thirteen arguments to DB_Volatility_Editor in the same order. strAddEdit is
        /// taken by ref, so any value the database layer assigns to it reaches the caller. The int
        /// result comes back untouched.
        /// </summary>
        public int DB_Insert_Voleditor(string strpair, string Todate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread, PelroRio.Services.MarketServices.DataContract.DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string AppMode, string strUserID, string strCurrentHostIPAddress, int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread)
        {

            try
            {
                return DB_Volatility_Editor.GetInstance().DB_Insert_Voleditor(strpair, Todate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread, I_datagrid, TimeStampBy, AppMode, strUserID, strCurrentHostIPAddress, strEntityID, Global_Server_Date, strSaveDefaultValueInBidAskSpread);
            }
            catch (Exception exp)
            {
                // Every failure is wrapped in PelroRioServiceException so the service contract
                // surfaces a single exception type; the original exception is kept as the inner
                // cause.
                throw new PelroRioServiceException(exp);
            }

        }
        #endregion

        #region "DB_FixingSpotRate PelroRio_COM"

        /// <summary>
        /// Reads fixing rate rows through the USD-based fixing class and converts them to
        /// DCRead_FixingRateData contracts. The last four parameters are optional and default to 0,
        /// an empty I_strOCL, "N" and false. Callers that omit them still send those values to the
        /// database layer.
        /// </summary>
        public DCRead_FixingRateData[] Read_FixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, long l_PriceProvider = 0, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {

            try
            {
                DataTable objDs = DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Read_FixingRate_Data(strAllowMultipleOptionCut, IO_udtFixingSpotRate, I_strAsset_Type, I_blnUSDBased, I_strPair_Like, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, l_PriceProvider, I_strOCL, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);

                // A null table and a table with zero rows both give null, not an empty array.
                // Callers must null-check the result before iterating. Only a table with at least
                // one row reaches the conversion.
                if (objDs != null)
                {
                    if (objDs.Rows.Count > 0)
                    {
                        // ToList<DCRead_FixingRateData>() from the extended-methods library turns
                        // the table into a typed list, which ToArray copies into the array
                        // returned over the service contract.
                        return objDs.ToList<DCRead_FixingRateData>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Forwards both currency codes and the two optional long flags, which default to 0,
        /// unchanged. The rate is whatever the USD-based class returns, with no check or rounding
        /// in this layer.
        /// </summary>
        public double DB_Get_FXRate_USD(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0)
        {

            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Get_FXRate_USD(strCcy1, strCcy2, ManualEntryOnOff, hwnd);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Follows the same null-or-empty-to-null rule as Read_FixingRate_Data, but converts rows
        /// to CVPair items.
        /// </summary>
        public CVPair[] GetCrossDefData()
        {

            try
            {
                DataTable objDt = DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetCrossDefData();

                if (objDt != null)
                {
                    if (objDt.Rows.Count > 0)
                    {
                        return objDt.ToList<CVPair>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// The service name differs from the database method it calls, DB_Get_PriceProviderUSD.
        /// Rows are converted to CVPair, and a null or empty table gives null.
        /// </summary>
        public CVPair[] Get_PriceProviderUSD()
        {

            try
            {
                DataTable objDt = DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Get_PriceProviderUSD();

                if (objDt != null)
                {
                    if (objDt.Rows.Count > 0)
                    {
                        return objDt.ToList<CVPair>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// This is the USD-based check. Is_ReciprocalCcyExist further down differs only by an
        /// underscore in its name, yet it calls DB_Fixing_Exer_Spot_Non_USD_Based, so the two are
        /// not interchangeable.
        /// </summary>
        public bool IsReciprocalCcyExist(string I_strCcyPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().IsReciprocalCcyExist(I_strCcyPair);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Forwards the rate array and settings by position to the USD-based save. Nearly every
        /// parameter is a string, so swapping two still compiles; keep this order in step with
        /// DB_Fixing_Exer_Spot_USD_Based.DB_Save_FSR_Data. The non-USD Save_FSRData uses a
        /// different order: the host IP comes before the index-table flag and strBusinessDate is
        /// added. Calls therefore cannot be moved from one to the other unchanged.
        /// </summary>
        public bool DB_Save_FSR_Data(PelroRio.Services.MarketServices.DataContract.DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_ID, string I_strAllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string Global_Server_Date, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {

            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Save_FSR_Data(IA_udtFixingSpotRate, I_strOCL, l_PP_ID, I_strAllowUserToSaveFixingDate, strAllowMultipleOptionCut, strEnableAuditTrailFunctionalityForRatesImport, StrUserID, Global_Server_Date, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, StrCurrentHostIPAddress, AllowFixingRateUpdateInIndexTables, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// The pair identifier is typed double here. A caller that uses it as an integer key has to
        /// convert it explicitly.
        /// </summary>
        public double getCurrencyPairId(string IPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().getCurrencyPairId(IPair);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        #endregion

        #region "DB_Ccys (PelroRio)"
        /// <summary>
        /// Returns the USD-based class's string for the pair without trimming or validation.
        /// GetDepositCcy and DepositCcy call two different database methods, so they are not
        /// assumed to give the same answer.
        /// </summary>
        public string GetDepositCcy(string I_CcyPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetDepositCcy(I_CcyPair);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Like GetDepositCcy, this is a straight pass-through. AlternateCcy further down calls a
        /// different database method of the same class.
        /// </summary>
        public string GetAlternateCcy(string I_CcyPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetAlternateCcy(I_CcyPair);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Returns the swap currency string exactly as the USD-based class produces it for
        /// I_CurrencyPair.
        /// </summary>
        public string GetSwapCcy(string I_CurrencyPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetSwapCcy(I_CurrencyPair);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }
        /// <summary>
        /// Calls AlternateCcy on the USD-based class, which is separate from the GetAlternateCcy
        /// method used above.
        /// </summary>
        public string AlternateCcy(string IPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().AlternateCcy(IPair);

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
        }
        /// <summary>
        /// Calls DepositCcy on the USD-based class, which is separate from the GetDepositCcy method
        /// used above.
        /// </summary>
        public string DepositCcy(string IPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().DepositCcy(IPair);

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }
        #endregion

        #region "PelroRio SubCodes"
        /// <summary>
        /// Leaves the whole check to the USD-based class's ZeroCheck. Holding the instance in
        /// objZero behaves the same as the chained calls used elsewhere.
        /// </summary>
        public double ZeroCheck(double dblInput)
        {
            try
            {
                DB_Fixing_Exer_Spot_USD_Based objZero = DB_Fixing_Exer_Spot_USD_Based.GetInstance();
                return objZero.ZeroCheck(dblInput);

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
        }


        #endregion

        #region "DB_Exersise USD Based (PelroRio)"

        /// <summary>
        /// Reads option-cut locations for the given event type through the USD-based class. A null
        /// table or zero rows give null.
        /// </summary>
        public CVPair[] Read_All_OptionCutLoc(string I_EventType)
        {
            try
            {
                DataTable objDt = DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Read_All_OptionCutLoc(I_EventType);

                if (objDt != null)
                {
                    if (objDt.Rows.Count > 0)
                    {
                        return objDt.ToList<CVPair>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }


        }

        #endregion


        #region "DB_Exercise NUSD Based (PelroRio)"

        /// <summary>
        /// Non-USD counterpart of Read_All_OptionCutLoc. It reads through
        /// DB_Fixing_Exer_Spot_Non_USD_Based with the same null-or-empty-to-null rule.
        /// </summary>
        public CVPair[] DB_Read_NUSD_AllOptionCutLoc(string I_EventType)
        {
            try
            {
                DataTable objDt = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Rea_NUSD_AllOptionCutLoc(I_EventType);

                if (objDt != null)
                {
                    if (objDt.Rows.Count > 0)
                    {
                        return objDt.ToList<CVPair>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Non-USD version of GetCrossDefData. It converts rows to CVPair and returns null when
        /// there is nothing to convert.
        /// </summary>
        public CVPair[] Get_NUSD_CrossDefData()
        {

            try
            {
                DataTable objDt = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().Get_NUSD_CrossDefData();

                if (objDt != null)
                {
                    if (objDt.Rows.Count > 0)
                    {
                        return objDt.ToList<CVPair>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Returns the non-USD class's deposit currency string for the pair without change.
        /// </summary>
        public string Get_NUSD_DepositCcy(string IPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().Get_NUSD_DepositCcy(IPair);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// The database layer already returns a DCGetCurrencyCrossRate_NUSD, so it is passed back
        /// as is, with no conversion or null check. I_strOptionCut defaults to an empty string when
        /// omitted.
        /// </summary>
        public DCGetCurrencyCrossRate_NUSD GetCurrencyCrossRate_NUSD(string I_strCrossRatePair, string strAllowMultipleOptionCut, string I_strOptionCut = "")
        {

            try
            {
                return DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_GetCurrencyCrossRate(I_strCrossRatePair, strAllowMultipleOptionCut, I_strOptionCut);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }
        #endregion


        #region "DB_FixingSpot NonUSD Based (PelroRio)"

        /// <summary>
        /// Unlike DB_Save_FSR_Data, the last two parameters here have no defaults. Every caller
        /// must pass the show-provider flag and the provider-ID flag explicitly.
        /// </summary>
        public bool Save_FSRData(PelroRio.Services.MarketServices.DataContract.DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_Id, string I_AllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strBusinessDate, string Global_Server_Date, string strShowPriceProvider, bool p_blnIs_PriceProvider_ID_Exists)
        {

            try
            {
                return DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Save_FSRData(IA_udtFixingSpotRate, I_strOCL, l_PP_Id, I_AllowUserToSaveFixingDate, strAllowMultipleOptionCut, strEnableAuditTrailFunctionalityForRatesImport, StrUserID, StrCurrentHostIPAddress, AllowFixingRateUpdateInIndexTables, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, strBusinessDate, Global_Server_Date, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Here l_PriceProvider is a required fourth parameter, whereas the USD reader takes it as
        /// an optional seventh. Positional calls cannot be copied between the two. The conversion
        /// and null rules match Read_FixingRate_Data.
        /// </summary>
        public DCRead_FixingRateData[] Read_FixingRateData_NUSD(string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, long l_PriceProvider, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strAllowMultipleOptionCut, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {

            try
            {
                DataTable objDs = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Read_FixingRateData(I_strAsset_Type, I_blnUSDBased, I_strPair_Like, l_PriceProvider, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, strAllowMultipleOptionCut, I_strOCL, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);

                if (objDs != null)
                {
                    if (objDs.Rows.Count > 0)
                    {
                        return objDs.ToList<DCRead_FixingRateData>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Takes no pair filter and no price provider. It passes only the option-cut setting, asset
        /// type, base flag, cut-off setting and optional I_strOCL to DB_Read_FixingRate_Data1.
        /// Empty results still come back as null.
        /// </summary>
        public DCRead_FixingRateData[] Read_FixingRate_Data1_NUSD(string strAllowMultipleOptionCut, string I_strAsset_Type, bool I_blnUSDBased, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string I_strOCL = "")
        {

            try
            {
                DataTable objDs = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Read_FixingRate_Data1(strAllowMultipleOptionCut, I_strAsset_Type, I_blnUSDBased, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, I_strOCL);

                if (objDs != null)
                {
                    if (objDs.Rows.Count > 0)
                    {
                        return objDs.ToList<DCRead_FixingRateData>().ToArray();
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
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        /// <summary>
        /// Non-USD reciprocal check, answered by DB_Fixing_Exer_Spot_Non_USD_Based.
        /// </summary>
        public bool Is_ReciprocalCcyExist(string I_strCcyPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().Is_ReciprocalCcyExist(I_strCcyPair);
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }

        }

        #endregion

        #region "DB_FillMatStrike (PelroRio)"

        /// <summary>
        /// There is no null or row-count check here, unlike the fixing-rate readers. An empty table
        /// is not turned into null; the table goes straight from ToList to an array.
        /// </summary>
        public DCMaturity[] FillMaturityMaster()
        {
            try
            {
                return DB_OnlinePublish.GetInstance().FillMaturityMaster().ToList<DCMaturity>().ToArray();
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
        }

        /// <summary>
        /// Same shape as FillMaturityMaster, converting the DB_OnlinePublish strike table to
        /// DCStrike without a null guard.
        /// </summary>
        public DCStrike[] FillStrikeMaster()
        {
            try
            {
                return DB_OnlinePublish.GetInstance().FillStrikeMaster().ToList<DCStrike>().ToArray();

            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
        }
        #endregion

        #region "DB_HolidayCcyPairs (ROS)"

        /// <summary>
        /// Passes the cache length in days and the start date to DB_PelroRioCalenderFunction
        /// unchanged. No range check is done here, so a zero or negative _HolidayCacheDays reaches
        /// that class as is.
        /// </summary>
        public DCGet_HolidayCcyPairs[] GetHolidayCcyPairs(int _HolidayCacheDays, DateTime _HolidayRangeFrom)
        {
            try
            {
                return DB_PelroRioCalenderFunction.GetInstance().GetHolidayCcyPairs(_HolidayCacheDays, _HolidayRangeFrom).ToList<DCGet_HolidayCcyPairs>().ToArray();
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp);
            }
        }
        #endregion

        #region "DB_OptionSpread"

        /// <summary>
        /// Explicit interface member, so it can be called only through an IMarketSpreadEngine
        /// reference, not a MarketSpreadEngine variable. Each call builds a new DB_OptionSpread and
        /// assigns it to objDbOptionSpread before using it, replacing whatever the field held.
        /// </summary>
        EntityDTO[] IMarketSpreadEngine.GetEntity()
        {
            TransactionStatus objTranStatus = new TransactionStatus();

            objTranStatus.SaveSuccessful = true;

            DataTable objDt = new DataTable("Dummy");
            try
            {
                objDbOptionSpread = new DB_OptionSpread();

                return objDbOptionSpread.Db_GetEntity().ToList<EntityDTO>().ToArray();

            }
            catch (Exception exp)
            {

                // Logs only the member name and the exception message, for example "GetEntity : "
                // followed by the message. The full exception is not written to this log.
                oLogger.LogErrorMessage("GetEntity : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }


        /// <summary>
        /// Passes the entity id to a new DB_OptionSpread and converts the table to
        /// DB_CrossDefCcyDTO. There is no null or empty guard, so callers get whatever array the
        /// conversion yields.
        /// </summary>
        DB_CrossDefCcyDTO[] IMarketSpreadEngine.DB_CrossDefCcy(Int32 I_ROS_Entity_ID)
        {
            DataTable objDt = new DataTable("Dummy");
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_CrossDefCcy(I_ROS_Entity_ID).ToList<DB_CrossDefCcyDTO>().ToArray();

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_CrossDefCcy : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Returns the same DTO type as DB_CrossDefCcy, but reads through a new DB_SalesSpread
        /// assigned to objDbSalesSpread, even though it sits among the option-spread members.
        /// </summary>
        DB_CrossDefCcyDTO[] IMarketSpreadEngine.DB_SalesSpreadCrossDefCcy(Int32 I_ROS_Entity_ID)
        {
            DataTable objDt = new DataTable("Dummy");
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_SalesSpreadCrossDefCcy(I_ROS_Entity_ID).ToList<DB_CrossDefCcyDTO>().ToArray();

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_SalesSpreadCrossDefCcy : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Converts the option-spread quoted-days table to OptionSpread_CommonDataDTO, using a
        /// fresh DB_OptionSpread.
        /// </summary>
        OptionSpread_CommonDataDTO[] IMarketSpreadEngine.DB_GetQuotedDays_OptionSpread()
        {
            DataTable objDt = new DataTable("Dummy");
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_GetQuotedDays_OptionSpread().ToList<OptionSpread_CommonDataDTO>().ToArray();

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_GetQuotedDays_OptionSpread : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// All identifying values arrive as strings and are forwarded by position. The caller's
        /// currentDateTime is passed on instead of reading a clock here, so the database layer
        /// works with the time the caller chose.
        /// </summary>
        bool IMarketSpreadEngine.DB_InsertMissingCcyPair_In_Rateset_Optionspread(string ID, string CODE, string CvpEntityText, string I_ROS_Entity_ID, string Data_Value, DateTime currentDateTime)
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_InsertMissingCcyPair_In_Rateset_Optionspread(ID, CODE, CvpEntityText, I_ROS_Entity_ID, Data_Value, currentDateTime);

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_InsertMissingCcyPair_In_Rateset_Optionspread : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Returns the count from a new DB_OptionSpread as is. A failed query raises rather than
        /// returning zero.
        /// </summary>
        Int32 IMarketSpreadEngine.DB_GetCCyCount()
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_GetCCyCount();

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_GetCCyCount : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// EntityID and the string flag strEnableMultiEntity are forwarded as they are. How they
        /// narrow the rows is decided by DB_OptionSpread.
        /// </summary>
        GetSpreadTableDTO[] IMarketSpreadEngine.DB_GetCcyPair_Spreads_optionSpread(Int32 EntityID, string strEnableMultiEntity)
        {
            DataTable objDt = new DataTable("Dummy");
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_GetCcyPair_Spreads_optionSpread(EntityID, strEnableMultiEntity).ToList<GetSpreadTableDTO>().ToArray();

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_GetCcyPair_Spreads_optionSpread : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// This method and DB_Update_OptionSpread_Details accept the same DTO array and time, but
        /// they call different DB_OptionSpread methods. The bool is passed back unchanged, and
        /// thrown failures are logged and wrapped instead of becoming false.
        /// </summary>
        bool IMarketSpreadEngine.DB_Update_RatesSet_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_Update_RatesSet_OptionSpread_Details(arrayobj, currentDateTime);

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_Update_RatesSet_OptionSpread_Details : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Companion to DB_Update_RatesSet_OptionSpread_Details with the same inputs and error
        /// handling, calling DB_Update_OptionSpread_Details on a new DB_OptionSpread.
        /// </summary>
        bool IMarketSpreadEngine.DB_Update_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_Update_OptionSpread_Details(arrayobj, currentDateTime);

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_Update_OptionSpread_Details : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        #endregion

        #region "DB_SalesSpread"

        /// <summary>
        /// Converts to OptionSpread_CommonDataDTO, the same type the option-spread quoted-days
        /// member returns, so both results share one shape.
        /// </summary>
        OptionSpread_CommonDataDTO[] IMarketSpreadEngine.DB_GetQuotedDays_SalesSpread()
        {
            DataTable objDt = new DataTable("Dummy");
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_GetQuotedDays_SalesSpread().ToList<OptionSpread_CommonDataDTO>().ToArray();

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_GetQuotedDays_SalesSpread : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Sales-spread counterpart of the option-spread insert. It takes the same string arguments
        /// and caller-supplied time and forwards them to a new DB_SalesSpread.
        /// </summary>
        bool IMarketSpreadEngine.DB_InsertMissingCcyPair_In_Rateset_Salesspread(string ID, string CODE, string CvpEntityText, string I_ROS_Entity_ID, string Data_Value, DateTime currentDateTime)
        {
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_InsertMissingCcyPair_In_Rateset_Salesspread(ID, CODE, CvpEntityText, I_ROS_Entity_ID, Data_Value, currentDateTime);

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_InsertMissingCcyPair_In_Rateset_Salesspread : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Returns GetSalesSpreadTableDTO rather than the GetSpreadTableDTO used by the
        /// option-spread version, so the two result arrays are different types.
        /// </summary>
        GetSalesSpreadTableDTO[] IMarketSpreadEngine.DB_GetCcyPair_Spreads_SalesSpread(Int32 EntityID, string strEnableMultiEntity)
        {
            DataTable objDt = new DataTable("Dummy");
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_GetCcyPair_Spreads_SalesSpread(EntityID, strEnableMultiEntity).ToList<GetSalesSpreadTableDTO>().ToArray();

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_GetCcyPair_Spreads_SalesSpread : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Reuses Update_RatesSet_OptionSpread_DetailsDTO for sales spreads. A change to that DTO
        /// therefore affects both the option-spread and sales-spread updates.
        /// </summary>
        bool IMarketSpreadEngine.DB_Update_RatesSet_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_Update_RatesSet_SalesSpread_Details(arrayobj, currentDateTime);

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_Update_RatesSet_SalesSpread_Details : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Companion sales-spread update with the same DTO array, time and bool result, calling
        /// DB_Update_SalesSpread_Details.
        /// </summary>
        bool IMarketSpreadEngine.DB_Update_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_Update_SalesSpread_Details(arrayobj, currentDateTime);

            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_Update_SalesSpread_Details : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }
        #endregion

        #region "DB_YieldCurveEXE"

        /// <summary>
        /// Creates a new DB_YieldCurveEXE in objDBYieldCurve on each call. It forwards the
        /// condition flag and both strings, then converts the table to DB_Check_For_Common_DataDTO.
        /// </summary>
        DB_Check_For_Common_DataDTO[] IMarketSpreadEngine.DB_Check_For_Common_Data(bool Condition, string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference)
        {
            DataTable objdt = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_Check_For_Common_Data(Condition, strYield_Curve_Diff_Common_Data_Value, strYieldcurvetenorcodereference).ToList<DB_Check_For_Common_DataDTO>().ToArray();
            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_Check_For_Common_Data : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }

        /// <summary>
        /// Returns the bool from DB_YieldCurveEXE. A thrown failure is logged and wrapped, so a
        /// caller sees false only when that class itself returns it.
        /// </summary>
        bool IMarketSpreadEngine.DB_Delete_Previous_RatesYieldCurve_Details(string strYield_Curve_Diff_Common_Data_Value, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_Delete_Previous_RatesYieldCurve_Details(strYield_Curve_Diff_Common_Data_Value, blnSoft_Maturity_MODE, strYieldcurvetenorcodereference);
            }
            catch (Exception exp)
            {

                oLogger.LogErrorMessage("DB_Delete_Previous_RatesYieldCurve_Details : " + exp.Message);
                throw new PelroRioServiceException(exp);

            }
        }
        #endregion
    }
}
