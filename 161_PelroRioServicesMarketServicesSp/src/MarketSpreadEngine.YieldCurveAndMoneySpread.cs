using DB_YieldCurveEXE = PelroRio.Services.MarketServices.DB.DB_YieldCurveEXE;
using DB_MoneyYieldSpread = PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread;

namespace PelroRio.Services.MarketServices.SpreadEngine
{
    using PelroRio.NDLib.Core.Com;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.MarketData.SpreadEngine.DataContract;
    using PelroRio.Services.MarketData.DataContract;
    using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
    using PelroRio.Services.MarketServices.DataContract;
    using PelroRio.DataContracts.CVP;
    using PelroRio.SVCLib.Core;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.SVCLib.Core.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using PelroRio.Services.MarketServices.SpreadEngine.DB;

    public partial class MarketSpreadEngine : IMarketSpreadEngine
    {
        ///<summary>
        ///Get data from DataTable (BRT_DB_AssetDefCcy) to BRT_DB_AssetDefCcyDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of BRT_DB_AssetDefCcyDTO</returns>
        BRT_DB_AssetDefCcyDTO[] IMarketSpreadEngine.BRT_DB_AssetDefCcy()
        {
            try
            {
                // A new database object is created on every call and stored in the shared
                // objDBYieldCurve field. Concurrent calls on one service instance therefore
                // overwrite each other's reference.
                objDBYieldCurve = new DB_YieldCurveEXE();
                // A table with no rows gives an empty array, not null, unlike the methods further
                // down that use DB_MoneyYieldSpread.
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_AssetDefCcyDTO>(objDBYieldCurve.BRT_DB_AssetDefCcy()).ToArray();
            }
            catch (Exception ex)
            {
                // Only the message is logged; the full exception travels inside the
                // PelroRioServiceException that follows.
                oLogger.LogErrorMessage("BRT_DB_AssetDefCcy : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (BRT_DB_Get_Missing_QuotedDays) to BRT_DB_Get_Missing_QuotedDaysDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of BRT_DB_Get_Missing_QuotedDaysDTO</returns>
        BRT_DB_Get_Missing_QuotedDaysDTO[] IMarketSpreadEngine.BRT_DB_Get_Missing_QuotedDays(string strYield_Curve_Diff_Common_Data_Value)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_Get_Missing_QuotedDaysDTO>(objDBYieldCurve.BRT_DB_Get_Missing_QuotedDays(strYield_Curve_Diff_Common_Data_Value)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_Get_Missing_QuotedDays : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (BRT_DB_RateSet_RatesMoneyCcy) to BRT_DB_RateSet_RatesMoneyCcyDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of BRT_DB_RateSet_RatesMoneyCcyDTO</returns>
        BRT_DB_RateSet_RatesMoneyCcyDTO[] IMarketSpreadEngine.BRT_DB_RateSet_RatesMoneyCcy()
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_RateSet_RatesMoneyCcyDTO>(objDBYieldCurve.BRT_DB_RateSet_RatesMoneyCcy()).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_RateSet_RatesMoneyCcy : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (BRT_DB_GetQuotedDays_ALL) to BRT_DB_Get_Missing_QuotedDaysDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of BRT_DB_Get_Missing_QuotedDaysDTO</returns>
        BRT_DB_Get_Missing_QuotedDaysDTO[] IMarketSpreadEngine.BRT_DB_GetQuotedDays_ALL(string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_Get_Missing_QuotedDaysDTO>(objDBYieldCurve.BRT_DB_GetQuotedDays_ALL(strYield_Curve_Diff_Common_Data_Value, strYieldcurvetenorcodereference)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_GetQuotedDays_ALL : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Method used to return bool value by call DB dll and visa versa
        ///</summary>
        ///<returns>Return Object of bool</returns>
        public bool BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney(string CODE, string Data_Value, DateTime currentDateTime)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney(CODE, Data_Value, currentDateTime);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (DB_GetQuotedDays_YieldCurve) to BRT_DB_Get_Missing_QuotedDaysDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of BRT_DB_Get_Missing_QuotedDaysDTO</returns>
        BRT_DB_Get_Missing_QuotedDaysDTO[] IMarketSpreadEngine.DB_GetQuotedDays_YieldCurve(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_Get_Missing_QuotedDaysDTO>(objDBYieldCurve.DB_GetQuotedDays_YieldCurve(blnSoft_Maturity_MODE, strYieldcurvetenorcodereference)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays_YieldCurve : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (DB_GETCcyPairSpreads) to DB_GETCcyPairSpreadsDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of DB_GETCcyPairSpreadsDTO</returns>
        DB_GETCcyPairSpreadsDTO[] IMarketSpreadEngine.DB_GETCcyPairSpreads(bool blnMultiEntityFlag, bool blnSoft_Maturity_MODE,string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DB_GETCcyPairSpreadsDTO>(objDBYieldCurve.DB_GETCcyPairSpreads(blnMultiEntityFlag, blnSoft_Maturity_MODE, strYieldcurvetenorcodereference)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GETCcyPairSpreads : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (DB_GETCcyPairSpreads_Commodity) to DB_GETCcyPairSpreadsDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of DB_GETCcyPairSpreadsDTO</returns>
        DB_GETCcyPairSpreadsDTO[] IMarketSpreadEngine.DB_GETCcyPairSpreads_Commodity(bool blnMultiEntityFlag, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DB_GETCcyPairSpreadsDTO>(objDBYieldCurve.DB_GETCcyPairSpreads_Commodity(blnMultiEntityFlag, blnSoft_Maturity_MODE, strYieldcurvetenorcodereference)).ToArray();
            }
            catch (Exception ex)
            {
                // The log tag names DB_GETCcyPairSpreads, so commodity failures appear in the log
                // under the non-commodity method's name.
                oLogger.LogErrorMessage("DB_GETCcyPairSpreads : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (BRT_DB_CcyCodeCount) to BRT_DB_AssetDefCcyDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of BRT_DB_AssetDefCcyDTO</returns>
        BRT_DB_AssetDefCcyDTO[] IMarketSpreadEngine.BRT_DB_CcyCodeCount()
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_AssetDefCcyDTO>(objDBYieldCurve.BRT_DB_CcyCodeCount()).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_CcyCodeCount : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Method used to return bool value by call DB dll and visa versa
        ///</summary>
        ///<returns>Return Object of bool</returns>
        public bool DB_InsertIN_MMHistoy(string strCCy, string strMaturity, string strRate, DateTime currentDateTime)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_InsertIN_MMHistoy(strCCy, strMaturity, strRate, currentDateTime);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_InsertIN_MMHistoy : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Method used to return bool value by call DB dll and visa versa
        ///</summary>
        ///<returns>Return Object of bool</returns>
        public bool DB_InsertINTO_RatesYieldCurve(string strCCy, string strMaturity, string strRate, string strYieldcurvetenorcodereference, bool blnSoft_Maturity_MODE, string UserID, string CurrentHostIPAddress)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_InsertINTO_RatesYieldCurve(strCCy, strMaturity, strRate, strYieldcurvetenorcodereference, blnSoft_Maturity_MODE, UserID, CurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_InsertINTO_RatesYieldCurve : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (DB_GetQuotedDays) to BRT_DB_Get_Missing_QuotedDaysDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of BRT_DB_Get_Missing_QuotedDaysDTO</returns>
        public BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuotedDays(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_Get_Missing_QuotedDaysDTO>(objDBYieldCurve.DB_GetQuotedDays(blnSoft_Maturity_MODE, strYieldcurvetenorcodereference)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (DB_GETCcyPair_Spreads_DuringImport) to dtImportBoardRateDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of dtImportBoardRateDTO</returns>

        public dtImportBoardRateDTO[] DB_GETCcyPair_Spreads_DuringImport(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, string strCurrency)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<dtImportBoardRateDTO>(objDBYieldCurve.DB_GETCcyPair_Spreads_DuringImport(blnSoft_Maturity_MODE, g_EnableMultiEntity, strCurrency)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GETCcyPair_Spreads_DuringImport : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        ///<summary>
        ///Get data from DataTable (DB_Get_Entity_Rate_Details) to dtEntrateDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        ///</summary>
        ///<returns>Return Object of dtEntrateDTO</returns>
        public dtEntrateDTO[] DB_Get_Entity_Rate_Details(string EntityID, string strLoginId)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<dtEntrateDTO>(objDBYieldCurve.DB_Get_Entity_Rate_Details(EntityID, strLoginId)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Get_Entity_Rate_Details : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        ///Get data from DataTable (DB_GetQuotedDays_UpdateDayCount) to DB_Check_For_Common_DataDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        /// </summary>
        /// <returns>Return Object of DB_Check_For_Common_DataDTO</returns>
        public DB_Check_For_Common_DataDTO[] DB_GetQuotedDays_UpdateDayCount(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DB_Check_For_Common_DataDTO>(objDBYieldCurve.DB_GetQuotedDays_UpdateDayCount(blnSoft_Maturity_MODE, strYieldcurvetenorcodereference)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays_UpdateDayCount : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        ///Method used to return bool value by call DB dll and visa versa
        /// </summary>
        /// <returns>Return Object of bool</returns>
        public bool DB_InsertTenureIN_RatesYieldCurve(dtSaveDTO[] arrayobj)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_InsertTenureIN_RatesYieldCurve(arrayobj);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_InsertTenureIN_RatesYieldCurve : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Method used to return bool value by call DB dll and visa versa
        /// </summary>
        /// <returns>Return Object of bool</returns>
        public bool DB_Update_YieldCurve(string AppUser)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_Update_YieldCurve(AppUser);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Update_YieldCurve : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        ///Get data from DataTable (DB_GetQuoted_Days) to BRT_DB_Get_Missing_QuotedDaysDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        /// </summary>
        /// <returns>Return Object of BRT_DB_Get_Missing_QuotedDaysDTO</returns>
        public BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuoted_Days(bool condition, bool blnSoft_Maturity_MODE)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_Get_Missing_QuotedDaysDTO>(objDBYieldCurve.DB_GetQuoted_Days(condition, blnSoft_Maturity_MODE)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuoted_Days : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        ///Get data from DataTable (DB_Get_CCyCount) to BRT_DB_AssetDefCcyDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        /// </summary>
        /// <returns>Return Object of BRT_DB_AssetDefCcyDTO</returns>
        public BRT_DB_AssetDefCcyDTO[] DB_Get_CCyCount()
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<BRT_DB_AssetDefCcyDTO>(objDBYieldCurve.DB_Get_CCyCount()).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Get_CCyCount : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        ///Get data from DataTable (DB_Display_History) to DB_Display_HistoryDTO List by using Extension method
        ///and convert list to Array using ToArray then return to Client layer.
        /// </summary>
        /// <returns>Return Object of DB_Display_HistoryDTO</returns>
        public DB_Display_HistoryDTO[] DB_Display_History(bool blnSoft_Maturity_MODE, string strMaturitTOHistory, string strCCyTOHistory, DateTime ServerDate)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<DB_Display_HistoryDTO>(objDBYieldCurve.DB_Display_History(blnSoft_Maturity_MODE, strMaturitTOHistory, strCCyTOHistory, ServerDate)).ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Display_History : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns null rather than an empty array when the query yields no rows, so callers must
        /// check for null. Failures are wrapped with file logging only, and nothing is written
        /// through oLogger.
        /// </summary>
        public getGetEntityRateDetailsDTO[] GetEntityRateDetails(string strEntityID, string strLoginId)
        {
            DataTable dt = new DataTable();
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                dt = objDBYieldCurve.DB_Get_Entity_Rate_Details(strEntityID, strLoginId);
                // An empty result maps to null rather than to an empty array.
                if (dt.Rows.Count > 0)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<getGetEntityRateDetailsDTO>(dt).ToArray();
                }
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Unlike the methods around it, this checks only for a null table, so a table with no rows
        /// gives an empty array rather than null.
        /// </summary>
        public CVPair[] Get_RatesetNameValue(string strRateSetName, string strLoginId)
        {
            try
            {
                DataTable dt = DB_MoneyYieldSpread.GetInstance().DB_Get_FXFP_RateSet_Details(strRateSetName, strLoginId);
                if (dt != null)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<CVPair>(dt).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns null when no quoted days are found. Callers must tell null apart from an empty
        /// array.
        /// </summary>
        public getQuotedDaysDTO[] GetQuotedDays_MoneySpread(bool blnSoft_Maturity_MODE)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = DB_MoneyYieldSpread.GetInstance().DB_GetQuotedDays(blnSoft_Maturity_MODE);
                if (dt.Rows.Count > 0)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<getQuotedDaysDTO>(dt).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// The entity id and the click flag are passed through unchanged. Returns null when no
        /// pairs match.
        /// </summary>
        public getCcyPair_SpreadsDTO[] GetCcyPair_Spreads(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, long I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = DB_MoneyYieldSpread.GetInstance().DB_GETCcyPair_Spreads(blnSoft_Maturity_MODE, g_EnableMultiEntity, I_vntROS_Entity_ID.ToString(), strCmdLoanRate_IS_Clicked);
                if (dt.Rows.Count > 0)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<getCcyPair_SpreadsDTO>(dt).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Same shape as GetCcyPair_Spreads but reads the commodity spreads. Returns null when
        /// there are no rows.
        /// </summary>
        public getCcyPair_SpreadsDTO[] GetCcyPair_Spreads_Commodity(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, long I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = DB_MoneyYieldSpread.GetInstance().DB_GETCcyPair_Spreads_Commodity(blnSoft_Maturity_MODE, g_EnableMultiEntity, I_vntROS_Entity_ID, strCmdLoanRate_IS_Clicked);
                if (dt.Rows.Count > 0)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<getCcyPair_SpreadsDTO>(dt).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Any count that is not positive, including a negative one, is reported as 0.
        /// </summary>
        public int GetCCyCount()
        {
            try
            {
                int result = DB_MoneyYieldSpread.GetInstance().DB_GetCCyCount();
                if (result > 0)
                {
                    return result;
                }
                return 0;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// The response object is created before the database call so that its ResponseMessage can
        /// be handed to the database layer. Since a string is passed by value, any message the
        /// database layer builds does not come back through this argument. The sMsg parameter is
        /// not used.
        /// </summary>
        public PelroRioCommonResponse UpdateRateset_RatesMoneySpreadDetails(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityID, string UserID, string sMsg)
        {
            PelroRioCommonResponse pelroRioCommonResponse = new PelroRioCommonResponse();
            try
            {
                // A false return from the database layer becomes Failed, while an exception
                // bypasses the response and is thrown to the caller instead.
                if (DB_MoneyYieldSpread.GetInstance().DB_Update_Rateset_RatesMoney_Spread_Details(ratesDTO, strEntity, intEntityID, UserID, pelroRioCommonResponse.ResponseMessage))
                {
                    pelroRioCommonResponse.Status = PelroRioProcessStatus.Succeed;
                }
                else
                {
                    pelroRioCommonResponse.Status = PelroRioProcessStatus.Failed;
                }
                return pelroRioCommonResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns null when the entity has no currencies defined.
        /// </summary>
        public AssetDefCcyDTO[] GetAssetDefCcy(int I_RMY_Entity_ID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = DB_MoneyYieldSpread.GetInstance().DB_AssetDefCcy(I_RMY_Entity_ID);
                if (dt.Rows.Count > 0)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<AssetDefCcyDTO>(dt).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns null when no spreads exist for the currency.
        /// </summary>
        public AssetDefCcyDTO[] GetCcyPairSpreads_DuringImport(string strCurrency)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = DB_MoneyYieldSpread.GetInstance().DB_GETCcyPair_Spreads_DuringImport(strCurrency);
                if (dt.Rows.Count > 0)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<AssetDefCcyDTO>(dt).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Returns null when no quoted days exist for the entity.
        /// </summary>
        public GetQuotedDaysNDTO[] GetQuotedDaysN(int I_RMY_Entity_ID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = DB_MoneyYieldSpread.GetInstance().DB_GetQuotedDaysN(I_RMY_Entity_ID);
                if (dt.Rows.Count > 0)
                {
                    return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<GetQuotedDaysNDTO>(dt).ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Succeed or Failed mirrors the boolean from the database layer. Exceptions are thrown
        /// rather than reported through the response.
        /// </summary>
        public PelroRioCommonResponse InsertMissingCcyInRatesetRatesMoney(string I_strCcy, string I_strEntityName, int I_intRMY_Entity_ID, string I_Data_Value, int I_intCcyID, string UserID, string strBoardRateAuditTrail)
        {
            PelroRioCommonResponse pelroRioCommonResponse = new PelroRioCommonResponse();
            try
            {
                if (DB_MoneyYieldSpread.GetInstance().DB_InsertMissingCcy_In_Rateset_RatesMoney(I_strCcy, I_strEntityName, I_intRMY_Entity_ID, I_Data_Value, I_intCcyID, UserID, strBoardRateAuditTrail))
                {
                    pelroRioCommonResponse.Status = PelroRioProcessStatus.Succeed;
                }
                else
                {
                    pelroRioCommonResponse.Status = PelroRioProcessStatus.Failed;
                }
                return pelroRioCommonResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Succeed or Failed mirrors the boolean from the database layer. No user id is passed,
        /// unlike UpdateRateset_RatesMoneySpreadDetails.
        /// </summary>
        public PelroRioCommonResponse  SaveYieldSpred_MaturityBR(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityID)
        {
            PelroRioCommonResponse pelroRioCommonResponse = new PelroRioCommonResponse();
            try
            {
                if (DB_MoneyYieldSpread.GetInstance().DB_SaveYieldSpred_MaturityBR(ratesDTO, strEntity, intEntityID))
                {
                    pelroRioCommonResponse.Status = PelroRioProcessStatus.Succeed;
                }
                else
                {
                    pelroRioCommonResponse.Status = PelroRioProcessStatus.Failed;
                }
                return pelroRioCommonResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Saves the uploaded workbook under the entity's temp directory, reads Sheet1 through OLE
        /// DB and renames the spreadsheet headers to the property names of the import contract. The
        /// column renames must match the contract members, because the mapping into contracts goes
        /// by column name.
        /// </summary>
        public PelroRio.Services.MarketServices.DataContract.FixingSpotRate_USD_ImportContracts[] GenerateFilesFromByteUSD(long ientity, byte[] FileData, string name)
        {
            try
            {
                string strDirectoryPath = string.Empty;
                string sConnectionString = string.Empty;
                DataTable dtFixingSpotRate_USD = new DataTable();
                string Excel08OleDbProvider = "";

                strDirectoryPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");

                // The lookup returns an empty string when no value is configured for the entity,
                // and only then is the fixed fallback used.
                if (strDirectoryPath == string.Empty)
                {
                    strDirectoryPath = @"C:\temp";
                }
                // The file name is the caller's name with ".xlsx" appended, so an upload under a
                // name already used in the same directory overwrites the earlier file.
                string strFilePath = strDirectoryPath + @"\" + name + ".xlsx";
                // Both paths are resolved to full form before comparing, so "..\" segments or a
                // rooted name in the file name cannot land the file outside the directory. The
                // trailing separator is forced so that a sibling such as "C:\temp2" does not pass
                // as a prefix of "C:\temp".
                string strFullDirectory = Path.GetFullPath(strDirectoryPath).TrimEnd('\\', '/') + @"\";
                // The comparison ignores case to match Windows path rules. A name that resolves
                // outside the directory is rejected before anything is written.
                if (!Path.GetFullPath(strFilePath).StartsWith(strFullDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("Invalid file name.", "name");
                }
                File.WriteAllBytes(strFilePath, (Byte[])FileData);

                // The OLE DB provider name comes from the INI file rather than being fixed in
                // code, so the machine's installed provider can be named there. A missing entry
                // stops the import here, after the file has already been written to disk.
                Excel08OleDbProvider = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
                if (Excel08OleDbProvider == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }

                OleDbConnectionStringBuilder connectionBuilder = new OleDbConnectionStringBuilder();
                connectionBuilder.Provider = Excel08OleDbProvider;
                connectionBuilder.DataSource = strFilePath;
                // The workbook is read as "Excel 8.0" through the provider named above; whether
                // that combination can open an .xlsx file depends on the configured provider.
                connectionBuilder["Extended Properties"] = "Excel 8.0";
                sConnectionString = connectionBuilder.ConnectionString;

                // Only the sheet named Sheet1 is read, and every column is taken. The first row
                // supplies the column names used in the renames below.
                OleDbDataAdapter dataAdapter = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", sConnectionString);
                dataAdapter.TableMappings.Add("Table", "ExcelTest");
                dataAdapter.Fill(dtFixingSpotRate_USD);

                // Each rename looks the column up by its exact header text. If the sheet lacks any
                // of these headers, the indexer returns null and the assignment throws, so the
                // import fails as a whole rather than returning partial records.
                dtFixingSpotRate_USD.Columns["Currency Pair"].ColumnName = "Code";
                dtFixingSpotRate_USD.Columns["Old Fixing Rate"].ColumnName = "CurrencySpotRate";
                dtFixingSpotRate_USD.Columns["Old Date-Time"].ColumnName = "CurrencyDate";
                dtFixingSpotRate_USD.Columns["Rounding"].ColumnName = "DecimalRate";
                dtFixingSpotRate_USD.Columns["Fixing Rate"].ColumnName = "fixingRate";
                dtFixingSpotRate_USD.Columns["New Date-Time"].ColumnName = "newDateTime";
                dtFixingSpotRate_USD.Columns["% Diff"].ColumnName = "Diff";

                return PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<PelroRio.Services.MarketServices.DataContract.FixingSpotRate_USD_ImportContracts>(dtFixingSpotRate_USD).ToArray();
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this line, and unlike the
                // other methods in this class the exception is neither logged nor wrapped in
                // PelroRioServiceException.
                throw ex;
            }
        }
    }
}
