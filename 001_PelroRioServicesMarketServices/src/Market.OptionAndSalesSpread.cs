#pragma warning disable 1591

namespace PelroRio.Services.MarketServices {
    #region Using .Net and Framework Libraries
    using System;
    using System.Data;
    using System.Linq;
    using DataContract;
    #endregion

    #region Using PelroRio API's
    using PelroRio.Services.MarketServices.DB;
    using PelroRio.Services.MarketServices.DataContract;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.Services.MarketServices.DB;
    #endregion

public partial class Market : IMarket
        {

        #region Service Methods Begins

        /// <summary>
        /// Passes all nine arguments unchanged, in the same order, to DB_Read_FixingRateData on the
        /// instance returned by DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance(). Callers that leave
        /// out the last three get an empty OCL string, "N" for the show-price-provider flag and
        /// false for the provider ID flag.
        /// </summary>
        public DCRead_FixingRateData[] Read_FixingRateData_NUSD(string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, long l_PriceProvider, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strAllowMultipleOptionCut, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            try
            {
                DataTable dtTable = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Read_FixingRateData(

                 I_strAsset_Type
                , I_blnUSDBased
                , I_strPair_Like
                , l_PriceProvider
                , strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen
                , strAllowMultipleOptionCut
                , I_strOCL
                , strShowPriceProvider
                , p_blnIs_PriceProvider_ID_Exists
                );

                // A null table and a table with zero rows both come back as null, not as an empty
                // array, so callers must test for null before reading Length. For example, a pair
                // filter that matches nothing gives null rather than DCRead_FixingRateData[0].
                if (dtTable == null)
                return null;
                else if (dtTable.Rows.Count == 0)
                return null;

                // Each remaining row becomes one DCRead_FixingRateData through the ToList
                // extension. Any exception thrown while mapping is caught below and rethrown like
                // a data-layer failure.
                return dtTable.ToList<DCRead_FixingRateData>().ToArray();

            }
            catch (Exception ex)
            {
                // Every failure, including a mapping error, reaches the client wrapped in
                // PelroRioServiceException. Unlike the option and sales spread methods further
                // down, nothing is logged here.
                throw new PelroRioServiceException(ex);
            }            
        }            

        /// <summary>
        /// Uses the same contract and the same null-on-empty rule as Read_FixingRateData_NUSD, with
        /// fewer filters. Its argument order differs: strAllowMultipleOptionCut comes first here,
        /// so positional calls copied from the other method would bind the strings to the wrong
        /// parameters.
        /// </summary>
        public DCRead_FixingRateData[] Read_FixingRate_Data1_NUSD(string strAllowMultipleOptionCut, string I_strAsset_Type, bool I_blnUSDBased, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string I_strOCL = "")
        {
            try
            {
                // Arguments reach DB_Read_FixingRate_Data1 in the order declared above. I_strOCL
                // is an empty string when the caller leaves it out.
                DataTable dtTable = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Read_FixingRate_Data1(

                 strAllowMultipleOptionCut
                , I_strAsset_Type
                , I_blnUSDBased
                , strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen
                , I_strOCL
                );

                // This matches the check in Read_FixingRateData_NUSD, so both fixing reads give
                // callers the same null result when nothing is found.
                if (dtTable == null)
                return null;
                else if (dtTable.Rows.Count == 0)
                return null;

                return dtTable.ToList<DCRead_FixingRateData>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }            
        }     

        /// <summary>
        /// Returns the bool that the non-USD fixing instance reports for the pair string.
        /// I_strCcyPair is not trimmed or validated here; the only change this method makes is
        /// rethrowing failures as PelroRioServiceException.
        /// </summary>
        public bool Is_ReciprocalCcyExist(string I_strCcyPair)
        {
            try
            {
            return PelroRio.Services.MarketServices.DB.DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().Is_ReciprocalCcyExist(I_strCcyPair);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maturity master rows mapped to DCMaturity. There is no null or empty guard, so a null
        /// table from the data layer ends up inside the catch and surfaces as
        /// PelroRioServiceException.
        /// </summary>
        public DCMaturity[] FillMaturityMaster()
        {
            try
            {
                return DB_OnlinePublish.GetInstance().FillMaturityMaster().ToList<DCMaturity>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Built like FillMaturityMaster: the strike table from DB_OnlinePublish.GetInstance() is
        /// mapped to DCStrike with no null or empty guard. The caller therefore gets whatever
        /// ToList yields, unlike the fixing reads above, which turn an empty table into null.
        /// </summary>
        public DCStrike[] FillStrikeMaster()
        {
            try
            {
                return DB_OnlinePublish.GetInstance().FillStrikeMaster().ToList<DCStrike>().ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }    
        }

        /// <summary>
        /// Both arguments go unchanged to GetHolidayCcyPairs on the calendar instance, and the rows
        /// map to DCGet_HolidayCcyPairs. There is no null or empty check here, so the result
        /// depends only on the data layer and the ToList mapping.
        /// </summary>
        public DCGet_HolidayCcyPairs[] GetHolidayCcyPairs(int _HolidayCacheDays, DateTime _HolidayRangeFrom)
        {           
            try
            {
                return PelroRio.Services.MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance().GetHolidayCcyPairs(_HolidayCacheDays, _HolidayRangeFrom).ToList<DCGet_HolidayCcyPairs>().ToArray();


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        #endregion Service According to the consumer

        /// <summary>
        /// Explicit IMarket implementation, so it can be called only through an IMarket reference,
        /// not through a variable typed as Market. Each call assigns a new DB_OptionSpread to
        /// objDbOptionSpread, so afterwards the field holds the instance created by the latest
        /// option spread call of any kind.
        /// </summary>
        EntityDTO[] IMarket.GetEntity()
        {
            TransactionStatus Status = new TransactionStatus();
            Status.SaveSuccessful = true;
            DataTable dtQueryResultsdtEntityName = new DataTable("Dummy");
            try
            {
                // Every option spread method in this class writes to this same field rather than
                // to a local variable. The return line reads the field back to make the call.
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.Db_GetEntity().ToList<EntityDTO>().ToArray();
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, after the method name. The full exception object is
                // handed to the PelroRioServiceException constructor on the next line.
                oLogger.LogErrorMessage("GetEntity : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the entity ID unchanged and maps the rows to DB_CrossDefCcyDTO. The sales spread
        /// method below returns the same DTO type, so clients can handle both results with one
        /// type.
        /// </summary>
        DB_CrossDefCcyDTO[] IMarket.DB_CrossDefCcy(int I_ROS_Entity_ID)
        {
            DataTable dtQueryResultdt_Cross_Def_Ccy = new DataTable("Dummy");
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_CrossDefCcy(I_ROS_Entity_ID).ToList<DB_CrossDefCcyDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_CrossDefCcy : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Creates a new DB_SalesSpread and stores it in objDbSalesSpread, which all sales spread
        /// methods share just as the option spread methods share objDbOptionSpread. The rows still
        /// map to DB_CrossDefCcyDTO.
        /// </summary>
        DB_CrossDefCcyDTO[] IMarket.DB_SalesSpreadCrossDefCcy(int I_ROS_Entity_ID)
        {
            DataTable dtQueryResultdt_Cross_Def_Ccy = new DataTable("Dummy");
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_SalesSpreadCrossDefCcy(I_ROS_Entity_ID).ToList<DB_CrossDefCcyDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_SalesSpreadCrossDefCcy : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Rows map to OptionSpread_CommonDataDTO. DB_GetQuotedDays_SalesSpread reuses this type,
        /// so changing the contract affects both methods.
        /// </summary>
        OptionSpread_CommonDataDTO[] IMarket.DB_GetQuotedDays_OptionSpread()
        {
            DataTable dtCommonData_OptionSpread = new DataTable("Dummy");
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_GetQuotedDays_OptionSpread().ToList<OptionSpread_CommonDataDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays_OptionSpread : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// All six arguments go to the data layer unchanged; the entity ID is a string here,
        /// whereas the read methods take an int. The bool result is returned as is, so a false
        /// result is not turned into an exception.
        /// </summary>
        bool IMarket.DB_InsertMissingCcyPair_In_Rateset_Optionspread(string ID, string CODE, string CvpEntityText, string I_ROS_Entity_ID, string Data_Value, DateTime currentDateTime)
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_InsertMissingCcyPair_In_Rateset_Optionspread(ID, CODE, CvpEntityText, I_ROS_Entity_ID, Data_Value, currentDateTime);
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_InsertMissingCcyPair_In_Rateset_Optionspread : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the data layer's int directly, with no mapping or range check.
        /// </summary>
        int IMarket.DB_GetCCyCount()
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_GetCCyCount();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetCCyCount : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// EntityID and the strEnableMultiEntity string flag are passed through without being read
        /// here. The rows map to GetSpreadTableDTO.
        /// </summary>
        GetSpreadTableDTO[] IMarket.DB_GetCcyPair_Spreads_optionSpread(int EntityID, string strEnableMultiEntity)
        {
            DataTable dtSpreadTable = new DataTable("Dummy");
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_GetCcyPair_Spreads_optionSpread(EntityID, strEnableMultiEntity).ToList<GetSpreadTableDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetCcyPair_Spreads_optionSpread : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The caller's array and timestamp are handed over as is, with no null or length check in
        /// this method. The returned bool comes straight from the data layer.
        /// </summary>
        bool IMarket.DB_Update_RatesSet_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_Update_RatesSet_OptionSpread_Details(arrayobj, currentDateTime);
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Update_RatesSet_OptionSpread_Details : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes the same DTO array and timestamp as DB_Update_RatesSet_OptionSpread_Details but
        /// calls a separate data-layer method. Nothing here links the two calls, so any order
        /// between them is up to the caller.
        /// </summary>
        bool IMarket.DB_Update_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbOptionSpread = new DB_OptionSpread();
                return objDbOptionSpread.DB_Update_OptionSpread_Details(arrayobj, currentDateTime);
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Update_OptionSpread_Details : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Sales spread quoted days map to OptionSpread_CommonDataDTO, the same contract the option
        /// spread version returns.
        /// </summary>
        OptionSpread_CommonDataDTO[] IMarket.DB_GetQuotedDays_SalesSpread()
        {
            DataTable dtCommonData_SalesSpread = new DataTable("Dummy");
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_GetQuotedDays_SalesSpread().ToList<OptionSpread_CommonDataDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays_SalesSpread : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Mirrors the option spread insert argument for argument, including the string entity ID
        /// and the caller's timestamp, but writes through DB_SalesSpread.
        /// </summary>
        bool IMarket.DB_InsertMissingCcyPair_In_Rateset_Salesspread(string ID, string CODE, string CvpEntityText, string I_ROS_Entity_ID, string Data_Value, DateTime currentDateTime)
        {
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_InsertMissingCcyPair_In_Rateset_Salesspread(ID, CODE, CvpEntityText, I_ROS_Entity_ID, Data_Value, currentDateTime);
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_InsertMissingCcyPair_In_Rateset_Salesspread : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Unlike the option spread version, the rows map to GetSalesSpreadTableDTO; EntityID and
        /// the flag string are forwarded unchanged.
        /// </summary>
        GetSalesSpreadTableDTO[] IMarket.DB_GetCcyPair_Spreads_SalesSpread(int EntityID, string strEnableMultiEntity)
        {
            DataTable dtQueryResultCcyPairSpreads_Salesspread = new DataTable("Dummy");
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_GetCcyPair_Spreads_SalesSpread(EntityID, strEnableMultiEntity).ToList<GetSalesSpreadTableDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetCcyPair_Spreads_SalesSpread : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Sales spread updates take Update_RatesSet_OptionSpread_DetailsDTO, the same element type
        /// as the option spread updates, so one array shape serves both.
        /// </summary>
        bool IMarket.DB_Update_RatesSet_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_Update_RatesSet_SalesSpread_Details(arrayobj, currentDateTime);
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Update_RatesSet_SalesSpread_Details : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Separate from DB_Update_RatesSet_SalesSpread_Details although the arguments match. Each
        /// call uses its own new DB_SalesSpread.
        /// </summary>
        bool IMarket.DB_Update_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            try
            {
                objDbSalesSpread = new DB_SalesSpread();
                return objDbSalesSpread.DB_Update_SalesSpread_Details(arrayobj, currentDateTime);
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Update_SalesSpread_Details : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// From here on, each yield curve method stores a new DB_YieldCurveEXE in objDBYieldCurve
        /// before calling it. Condition and both strings are forwarded unchanged, and the rows map
        /// to DB_Check_For_Common_DataDTO.
        /// </summary>
        DB_Check_For_Common_DataDTO[] IMarket.DB_Check_For_Common_Data(bool Condition, string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference)
        {
            DataTable dtResult = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_Check_For_Common_Data(Condition, strYield_Curve_Diff_Common_Data_Value, strYieldcurvetenorcodereference).ToList<DB_Check_For_Common_DataDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Check_For_Common_Data : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the data layer's bool. blnSoft_Maturity_MODE and the tenor code reference are
        /// forwarded without being checked.
        /// </summary>
        bool IMarket.DB_Delete_Previous_RatesYieldCurve_Details(string strYield_Curve_Diff_Common_Data_Value, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_Delete_Previous_RatesYieldCurve_Details(strYield_Curve_Diff_Common_Data_Value, blnSoft_Maturity_MODE, strYieldcurvetenorcodereference);
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Delete_Previous_RatesYieldCurve_Details : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes no arguments and maps to BRT_DB_AssetDefCcyDTO, the same contract that
        /// BRT_DB_CcyCodeCount returns.
        /// </summary>
        BRT_DB_AssetDefCcyDTO[] IMarket.BRT_DB_AssetDefCcy()
        {
            DataTable dtAssetDefCcy = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.BRT_DB_AssetDefCcy().ToList<BRT_DB_AssetDefCcyDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_AssetDefCcy : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Rows map to BRT_DB_Get_Missing_QuotedDaysDTO. BRT_DB_GetQuotedDays_ALL,
        /// DB_GetQuotedDays_YieldCurve and DB_GetQuotedDays also return this type.
        /// </summary>
        BRT_DB_Get_Missing_QuotedDaysDTO[] IMarket.BRT_DB_Get_Missing_QuotedDays(string strYield_Curve_Diff_Common_Data_Value)
        {
            DataTable dtGetQuotedDays = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.BRT_DB_Get_Missing_QuotedDays(strYield_Curve_Diff_Common_Data_Value).ToList<BRT_DB_Get_Missing_QuotedDaysDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_Get_Missing_QuotedDays : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes no arguments; the rows map to BRT_DB_RateSet_RatesMoneyCcyDTO.
        /// </summary>
        BRT_DB_RateSet_RatesMoneyCcyDTO[] IMarket.BRT_DB_RateSet_RatesMoneyCcy()
        {
            DataTable dtQueryResultCcyCount = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.BRT_DB_RateSet_RatesMoneyCcy().ToList<BRT_DB_RateSet_RatesMoneyCcyDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_RateSet_RatesMoneyCcy : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses the same row contract as BRT_DB_Get_Missing_QuotedDays and also forwards the tenor
        /// code reference.
        /// </summary>
        BRT_DB_Get_Missing_QuotedDaysDTO[] IMarket.BRT_DB_GetQuotedDays_ALL(string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference)
        {
            DataTable dtGetQuotedDays_AllData = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.BRT_DB_GetQuotedDays_ALL(strYield_Curve_Diff_Common_Data_Value, strYieldcurvetenorcodereference).ToList<BRT_DB_Get_Missing_QuotedDaysDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_GetQuotedDays_ALL : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Declared public rather than as an explicit IMarket member, so it can be called on a
        /// Market variable directly. Failures are logged and rethrown as in the explicit members.
        /// </summary>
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

        /// <summary>
        /// Forwards the soft maturity flag and tenor code reference; the rows map to
        /// BRT_DB_Get_Missing_QuotedDaysDTO.
        /// </summary>
        BRT_DB_Get_Missing_QuotedDaysDTO[] IMarket.DB_GetQuotedDays_YieldCurve(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            DataTable dtYieldCurveData = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_GetQuotedDays_YieldCurve(blnSoft_Maturity_MODE, strYieldcurvetenorcodereference).ToList<BRT_DB_Get_Missing_QuotedDaysDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays_YieldCurve : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Both bool flags and the tenor code reference are forwarded in order, and the rows map to
        /// DB_GETCcyPairSpreadsDTO.
        /// </summary>
        DB_GETCcyPairSpreadsDTO[] IMarket.DB_GETCcyPairSpreads(bool blnMultiEntityFlag, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            DataTable dtYieldCurveData = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_GETCcyPairSpreads(blnMultiEntityFlag, blnSoft_Maturity_MODE, strYieldcurvetenorcodereference).ToList<DB_GETCcyPairSpreadsDTO>().ToArray();                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GETCcyPairSpreads : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the same DB_GETCcyPairSpreadsDTO as DB_GETCcyPairSpreads but reads through
        /// DB_GETCcyPairSpreads_Commodity.
        /// </summary>
        DB_GETCcyPairSpreadsDTO[] IMarket.DB_GETCcyPairSpreads_Commodity(bool blnMultiEntityFlag, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            DataTable dtYieldCurveData = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_GETCcyPairSpreads_Commodity(blnMultiEntityFlag, blnSoft_Maturity_MODE, strYieldcurvetenorcodereference).ToList<DB_GETCcyPairSpreadsDTO>().ToArray();
            }
            catch (Exception ex)
            {
                // The log prefix here is DB_GETCcyPairSpreads, so a log search by that prefix
                // returns failures from both this method and DB_GETCcyPairSpreads.
                oLogger.LogErrorMessage("DB_GETCcyPairSpreads : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Although named as a count, this returns an array of BRT_DB_AssetDefCcyDTO rows, not an
        /// int.
        /// </summary>
        BRT_DB_AssetDefCcyDTO[] IMarket.BRT_DB_CcyCodeCount()
        {
            DataTable dtQueryResultCcyCount = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.BRT_DB_CcyCodeCount().ToList<BRT_DB_AssetDefCcyDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("BRT_DB_CcyCodeCount : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Currency, maturity and rate arrive as strings and are passed on without parsing, and the
        /// timestamp comes from the caller.
        /// </summary>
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

        /// <summary>
        /// UserID and CurrentHostIPAddress are forwarded along with the rate fields; this method
        /// records nothing itself apart from the error log.
        /// </summary>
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

        /// <summary>
        /// Takes the same arguments and returns the same row type as DB_GetQuotedDays_YieldCurve
        /// but calls DB_GetQuotedDays in the data layer.
        /// </summary>
        public BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuotedDays(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            DataTable dtGetQuotedDays = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_GetQuotedDays(blnSoft_Maturity_MODE, strYieldcurvetenorcodereference).ToList<BRT_DB_Get_Missing_QuotedDaysDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes the multi-entity setting as the string g_EnableMultiEntity, whereas
        /// DB_GETCcyPairSpreads takes blnMultiEntityFlag as a bool. Neither value is converted
        /// here.
        /// </summary>
        public dtImportBoardRateDTO[] DB_GETCcyPair_Spreads_DuringImport(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, string strCurrency)
        {
            DataTable dtYieldCurveData = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_GETCcyPair_Spreads_DuringImport(blnSoft_Maturity_MODE, g_EnableMultiEntity, strCurrency).ToList<dtImportBoardRateDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GETCcyPair_Spreads_DuringImport : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Both IDs are strings and pass through unchanged; the rows map to dtEntrateDTO.
        /// </summary>
        public dtEntrateDTO[] DB_Get_Entity_Rate_Details(string EntityID, string strLoginId)
        {
            DataTable dt = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_Get_Entity_Rate_Details(EntityID, strLoginId).ToList<dtEntrateDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Get_Entity_Rate_Details : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reads quoted days but maps them to DB_Check_For_Common_DataDTO, not the
        /// BRT_DB_Get_Missing_QuotedDaysDTO used by DB_GetQuotedDays.
        /// </summary>
        public DB_Check_For_Common_DataDTO[] DB_GetQuotedDays_UpdateDayCount(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference)
        {
            DataTable dtYieldCurveData = new DataTable("Dummy");
            try
            {
                objDBYieldCurve = new DB_YieldCurveEXE();
                return objDBYieldCurve.DB_GetQuotedDays_UpdateDayCount(blnSoft_Maturity_MODE, strYieldcurvetenorcodereference).ToList<DB_Check_For_Common_DataDTO>().ToArray();
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_GetQuotedDays_UpdateDayCount : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The dtSaveDTO array goes to the data layer as is, with no null or empty check here.
        /// </summary>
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
        /// Only the AppUser string is passed, and the bool comes straight from the data layer.
        /// </summary>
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
    }
}
