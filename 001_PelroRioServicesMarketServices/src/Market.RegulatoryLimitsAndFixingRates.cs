/*
 * Exposes IMarket operations for regulatory limits, off-market exception rules, cross and asset
 * definitions, volatility smiles and fixing rates by handing each call to one of six
 * database-layer classes. Read operations get a DataTable back and turn it into an array of data
 * contracts with the ToList<T> extension. Most of them return null instead of an empty array when
 * the table is null or has no rows, so callers must test for null before iterating. Write and
 * lookup operations return the database layer's bool, int, double, string or contract result
 * unchanged. The code here keeps no state between calls and fetches the database instance again on
 * every call.
 */
using System;
using System.Data;
using PelroRio.NDLib;
using PelroRio.DataContracts.CVP;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.MarketServices.DB;
using PelroRio.Services.MarketServices.DataContract;



namespace PelroRio.Services.MarketServices
{
    public partial class Market : IMarket
    {
        /// <summary>
        /// Every method in this partial class follows one pattern. It takes the shared instance
        /// from GetInstance() on a database-layer class, passes the arguments through unchanged,
        /// and wraps any exception in PelroRioServiceException. A caller therefore sees only that
        /// exception type, whether the failure came from the query or from mapping rows to
        /// contracts.
        /// </summary>
        public CVPair[] Get_PricingComponent_Code_Data()
        {
            // This reader tests only the row count, not the table itself. A null table fails on
            // Rows inside the try and reaches the caller as PelroRioServiceException, not as null.
            try
            {
                // default(DataTable) is null, and the next line overwrites it before any read.
                DataTable _DataTable = default(DataTable);
                _DataTable = ExpRuleForOffMktContl.GetInstance().DB_Get_PricingComponent_Code_Data();
                // Zero rows gives null rather than an empty CVPair array, so callers must check
                // for null before looping.
                if (_DataTable.Rows.Count > 0)
                    return _DataTable.ToList<CVPair>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Delete_ExceptionRuleForOffMarketControlData(string I_Id, string UserID, string CurrentHostIPAddress)
        {
            try
            {
                // I_Id, UserID and CurrentHostIPAddress go through unchanged and in that order. A
                // false result from the database layer is returned as false, not turned into an
                // exception.
                return ExpRuleForOffMktContl.GetInstance().DB_Delete_ExceptionRuleForOffMarketControlData(I_Id, UserID, CurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                // The catch takes every Exception, so a PelroRioServiceException already thrown
                // below is wrapped in a new one rather than passed on as it is.
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Save_ExceptionRuleOffMktControl(DCExceptionRuleOffMktControl[] I_UdtFX_ExceptionruleOffMarketCont, string UserID, string CurrentHostIPAddress)
        {
            try
            {
                // The contract array is forwarded as received, so a null or empty array is left
                // for the database layer to accept or reject; no check is made here.
                return ExpRuleForOffMktContl.GetInstance().DB_Save_ExceptionRuleOffMktControl(I_UdtFX_ExceptionruleOffMarketCont, UserID, CurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

     
        /// <summary>
        /// This service method carries the DB_ prefix and calls a LimitSetUp_DB overload of the
        /// same name. The nine-string overload is picked by argument count, while
        /// Get_RegulatoryLimit below reaches the two-argument overload.
        /// </summary>
        public DC_GetRegulatoryLimit[] DB_Get_RegulatoryLimit(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string RSID)
        {
            // Declared before the try but only used inside it; null here just means no result yet.
            DataTable _DataTable = null;
            try
            {
                _DataTable = LimitSetUp_DB.GetInstance().DB_Get_RegulatoryLimit(I_str1, I_str2, I_str3, I_str4, I_str5, I_str6, I_str7, I_str8, RSID);
                // The two nested checks return null both for a null table and for a table with
                // zero rows. Only a table with at least one row is converted.
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<DC_GetRegulatoryLimit>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] Get_CCY_Common_Data()
        {
            try
            {
                // The same rule applies: when dtresult is null or its Rows.Count is 0, the method
                // returns null.
                DataTable dtresult = LimitSetUp_DB.GetInstance().DB_Get_CCY_Common_Data();
                if (dtresult != null)
                {
                    if (dtresult.Rows.Count > 0)
                        return dtresult.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        public CVPair[] Get_Purpose_Code_Data()
        {
            try
            {
                // Nothing is cached, so each call reaches LimitSetUp_DB again and then applies the
                // same null-then-empty rule.
                DataTable dtresult = LimitSetUp_DB.GetInstance().DB_Get_Purpose_Code_Data();
                if (dtresult != null)
                {
                    if (dtresult.Rows.Count > 0)
                        return dtresult.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_Delete_RegulatoryData(string I_Limit_Id)
        {
            try
            {
                // I_Limit_Id stays a string and is not parsed or checked here. Unlike the
                // exception-rule delete, no user id or host address is passed with it.
                return LimitSetUp_DB.GetInstance().DB_Delete_RegulatoryData(I_Limit_Id);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_Save_Regulatory_Limit(DC_SaveRegulatoryLimit[] I_UdtFX_RegulatoryData)
        {
            try
            {
                // Unlike Save_ExceptionRuleOffMktControl, only the contract array reaches the
                // database layer, with no user id or host address.
                return LimitSetUp_DB.GetInstance().DB_Save_Regulatory_Limit(I_UdtFX_RegulatoryData);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public GetLimitDetailsResponse[] IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(bool blnIsLog)
        {
            DataTable _DataTable = null;
            try
            {

                // blnIsLog is the only argument, and this method does not branch on it. Any
                // difference between true and false is decided inside LimitSetUp_DB.
                _DataTable = LimitSetUp_DB.GetInstance().DB_IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(blnIsLog);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<GetLimitDetailsResponse>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public GetRegulatoryLimitResponse[] Get_RegulatoryLimit(string Agg_ID, bool isREG_Normal_Mode)
        {
            DataTable _DataTable = null;
            try
            {
                // Agg_ID and isREG_Normal_Mode select the two-argument overload of
                // DB_Get_RegulatoryLimit. Rows map to GetRegulatoryLimitResponse, a different
                // contract from the one the nine-string reader above produces.
                _DataTable = LimitSetUp_DB.GetInstance().DB_Get_RegulatoryLimit(Agg_ID, isREG_Normal_Mode);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<GetRegulatoryLimitResponse>().ToArray();
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public GetRegulatoryLimitResponse_Log[] Get_RegulatoryLimit_Log(string Agg_ID, bool isREG_Normal_Mode)
        {
            DataTable _DataTable = null;
            try
            {
                // Takes the same arguments as Get_RegulatoryLimit but makes a separate database
                // call and maps to GetRegulatoryLimitResponse_Log, so the two result shapes can
                // change independently.
                _DataTable = LimitSetUp_DB.GetInstance().DB_Get_RegulatoryLimit_Log(Agg_ID, isREG_Normal_Mode);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<GetRegulatoryLimitResponse_Log>().ToArray();
                    else
                        return null;
                }
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public GetTypeDetailsResponse[] IXVITO_Regulatory_Consol_Type_Get_Type_Details()
        {
            DataTable _DataTable = null;
            try
            {

                // Takes no arguments and returns null for a null or empty table, like the other
                // LimitSetUp_DB readers.
                _DataTable = LimitSetUp_DB.GetInstance().DB_IXVITO_Regulatory_Consol_Type_Get_Type_Details();
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<GetTypeDetailsResponse>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public DCGetCrossDefDetails[] Get_CrossDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString)
        {
            try
            {
                // I_AssetType, I_ActiveFlag and I_SearchString pass through with no trimming or
                // defaulting. The same three parameters feed Get_AssetDef_Details below, which
                // calls a different method on the same class.
                DataTable _DataTable = DB_Market_Parameter_Update.GetInstance().DB_Get_CrossDef_Details(I_AssetType, I_ActiveFlag, I_SearchString);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<DCGetCrossDefDetails>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The first and third parameters are both strings whose names differ by one letter.
        /// Swapping them still compiles, so callers must match them by name. intIndex defaults to
        /// 0.
        /// </summary>
        public bool Update_CrossDef_Details(string strSaveAdditionalFieldInDCDDeals, DCPairCrossDef[] I_udtCrossDef, string strSaveAdditionalFieldsInDCDDeals, int intIndex=0)
        {
            try
            {
                // The arguments keep the signature's order: the singular-named string, then the
                // array, then the plural-named string, then intIndex. The default index is
                // therefore always sent explicitly.
                return DB_Market_Parameter_Update.GetInstance().DB_Update_CrossDef_Details(strSaveAdditionalFieldInDCDDeals, I_udtCrossDef, strSaveAdditionalFieldsInDCDDeals, intIndex);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool CrossDef_Check_Column_Exists(ref string I_ColumnName)
        {
            try
            {
                // I_ColumnName is passed by ref all the way down. Any assignment the database
                // layer makes to it lands on the caller's own variable, even if an exception
                // follows.
                return DB_Market_Parameter_Update.GetInstance().DB_CrossDef_Check_Column_Exists(ref I_ColumnName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
     
        public DCGetAssetDefDetails[] Get_AssetDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString)
        {
            try
            {
                // The same null-then-empty rule as the cross-definition reader applies; only a
                // table with rows becomes a DCGetAssetDefDetails array.
                DataTable _DataTable = DB_Market_Parameter_Update.GetInstance().DB_Get_AssetDef_Details(I_AssetType, I_ActiveFlag, I_SearchString);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<DCGetAssetDefDetails>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool DB_Update_AssetDef_Details(DCAssetDef_Details[] I_udtAssetDef, string I_strIUDTYPE, bool Rate_Interpolation_Basis)
        {
            try
            {
                // I_strIUDTYPE and Rate_Interpolation_Basis go through unchanged; this method adds
                // no branching on either.
                return DB_Market_Parameter_Update.GetInstance().DB_Update_AssetDef_Details(I_udtAssetDef, I_strIUDTYPE, Rate_Interpolation_Basis);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCGetVolsWithSmile2[] GetVolsWithSmile(string pair, string strccy1, string strccy2, string StrVolUseBidAskPremiumSpread, string AppMode,string strg_ID_2)
        {
            try
            {
                // The six strings are forwarded in declared order, with AppMode fifth and
                // strg_ID_2 last.
                DataTable result = DB_Volatility_Editor.GetInstance().GetVolsWithSmile(pair, strccy1, strccy2, StrVolUseBidAskPremiumSpread, AppMode, strg_ID_2); 
                // Unlike most readers here, this converts without a null or row-count check. An
                // empty table yields whatever ToList gives for no rows, not null, and a null table
                // fails and comes back wrapped.
                return result.ToList<DCGetVolsWithSmile2>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Delete_Voleditor(string strpair, string I_SoftMaturity,int RSVID)
        {
            try
            {
                // Only strpair, I_SoftMaturity and the int RSVID reach the delete. Unlike
                // RatesVolatilitySmile_log_AuditSQL below, no user id or host address goes with
                // it.
                return DB_Volatility_Editor.GetInstance().DB_Delete_Voleditor(strpair, I_SoftMaturity,RSVID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool RatesVolatilitySmile_log_AuditSQL(string Pair, string softmaturity, string insertUpdateFlag, int RSV_ID, string strUserID, string strCurrentHostIPAddress)
        {
            try
            {
                // insertUpdateFlag is a free string passed through as it is; its value is not
                // checked here.
                return DB_Volatility_Editor.GetInstance().RatesVolatilitySmile_log_AuditSQL(Pair, softmaturity, insertUpdateFlag, RSV_ID, strUserID, strCurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] DB_Get_Source()
        {
            try
            {
                // Takes no arguments; a null table or one with zero rows returns null.
                DataTable _DataTable = DB_Volatility_Editor.GetInstance().DB_Get_Source();
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] DB_FillCurrencyCombo(string strAssetType)
        {
            try
            {
                // strAssetType is forwarded untouched, and an empty result again comes back as
                // null, not as an empty array.
                DataTable _DataTable = DB_Volatility_Editor.GetInstance().DB_FillCurrencyCombo(strAssetType);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool InsertVolsWithSmile(string strpair, string Todate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread,
            DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string StrGlobal_Server_Date, string AppMode, string strUserID, string strCurrentHostIPAddress,
            int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread)
        {
            try
            {
                // strAddEdit travels by ref, so whatever the database layer writes into it is seen
                // by the caller. I_Dt and I_datagrid are passed as the same references the caller
                // holds, not as copies. StrGlobal_Server_Date and Global_Server_Date are separate
                // parameters, each sent to its own position.
                return DB_Volatility_Editor.GetInstance().InsertVolsWithSmile(strpair, Todate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread, I_datagrid,
                    TimeStampBy, StrGlobal_Server_Date, AppMode, strUserID, strCurrentHostIPAddress, strEntityID, Global_Server_Date, strSaveDefaultValueInBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_Update_Voleditor(string strpair, string StrTodate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread,
            DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string strUserID, string strCurrentHostIPAddress, string Global_Server_Date,
            int StrEntityID, string AppMode, string strSaveDefaultValueInBidAskSpread)
        {
            try
            {
                // In this call strUserID and strCurrentHostIPAddress come before
                // Global_Server_Date, StrEntityID and AppMode. That order differs from both insert
                // methods, so arguments must follow this signature.
                return DB_Volatility_Editor.GetInstance().DB_Update_Voleditor(strpair, StrTodate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread, I_datagrid, TimeStampBy,
                    strUserID, strCurrentHostIPAddress, Global_Server_Date, StrEntityID, AppMode, strSaveDefaultValueInBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public int DB_Insert_Voleditor(string strpair, string Todate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread,
            DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string AppMode, string strUserID, string strCurrentHostIPAddress,
            int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread)
        {
            try
            {
                // Returns the database layer's int rather than a bool. The parameters match
                // InsertVolsWithSmile without StrGlobal_Server_Date, in the same order otherwise.
                return DB_Volatility_Editor.GetInstance().DB_Insert_Voleditor(strpair, Todate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread, I_datagrid, TimeStampBy,
                    AppMode, strUserID, strCurrentHostIPAddress, strEntityID, Global_Server_Date, strSaveDefaultValueInBidAskSpread);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCRead_FixingRateData[] Read_USD_NUSDFixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, long l_PriceProvider = 0, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            try
            {

                // Every parameter, the optional ones included, is passed explicitly. When a caller
                // omits them, the database layer therefore receives this method's defaults: 0, an
                // empty string, "N" and false.
                DataTable _DataTable = DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Read_USD_NUSDFixingRate_Data(strAllowMultipleOptionCut, IO_udtFixingSpotRate, I_strAsset_Type, I_blnUSDBased, I_strPair_Like, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, l_PriceProvider, I_strOCL, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<DCRead_FixingRateData>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public DCRead_FixingRateData[] Read_FixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, long l_PriceProvider = 0, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            try
            {
                // Same signature, defaults and null-then-empty handling as
                // Read_USD_NUSDFixingRate_Data. The only difference is that this calls
                // DB_Read_FixingRate_Data on the same class.
                DataTable _DataTable = DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Read_FixingRate_Data(strAllowMultipleOptionCut, IO_udtFixingSpotRate, I_strAsset_Type, I_blnUSDBased, I_strPair_Like, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, l_PriceProvider, I_strOCL, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<DCRead_FixingRateData>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public double DB_Get_FXRate_USD(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0)
        {
            try
            {
                // ManualEntryOnOff and hwnd default to 0 and are always forwarded. The double
                // comes back exactly as returned, with no rounding here.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Get_FXRate_USD(strCcy1, strCcy2, ManualEntryOnOff, hwnd);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public CVPair[] GetCrossDefData()
        {
            try
            {
                // Reads from the USD-based class. Get_NUSD_CrossDefData below reads the same kind
                // of pair list from DB_Fixing_Exer_Spot_Non_USD_Based instead.
                DataTable _DataTable = DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetCrossDefData();
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public CVPair[] Get_PriceProviderUSD()
        {
            try
            {
                // Takes no arguments; a null table or one with zero rows returns null.
                DataTable _DataTable = DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Get_PriceProviderUSD();
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool IsReciprocalCcyExist(string I_strCcyPair)
        {
            try
            {
                // I_strCcyPair is not split or validated here, and the bool is returned as
                // received.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().IsReciprocalCcyExist(I_strCcyPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Unlike Save_FSRData, this version has no strBusinessDate, and its last two parameters
        /// are optional. It also sends strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen before
        /// the host address and AllowFixingRateUpdateInIndexTables.
        /// </summary>
        public bool DB_Save_FSR_Data(DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_ID, string I_strAllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string Global_Server_Date, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false)
        {
            try
            {
                // The optional strShowPriceProvider ("N") and p_blnIs_PriceProvider_ID_Exists
                // (false) are always sent explicitly, so these defaults are what the database
                // layer sees.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Save_FSR_Data(IA_udtFixingSpotRate, I_strOCL, l_PP_ID, I_strAllowUserToSaveFixingDate, strAllowMultipleOptionCut, strEnableAuditTrailFunctionalityForRatesImport, StrUserID, Global_Server_Date, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, StrCurrentHostIPAddress, AllowFixingRateUpdateInIndexTables, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public double getCurrencyPairId(string IPair)
        {
            try
            {
                // The pair id comes back as a double, exactly as the database layer returns it.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().getCurrencyPairId(IPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        public string GetDepositCcy(string I_CcyPair)
        {
            try
            {
                // GetDepositCcy and DepositCcy are separate database calls on the same class. Each
                // takes a pair string and returns its string unchanged, so a null or empty answer
                // from below reaches the caller as it is.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetDepositCcy(I_CcyPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        public string GetAlternateCcy(string I_CcyPair)
        {
            try
            {
                // GetAlternateCcy and AlternateCcy likewise call two different methods of
                // DB_Fixing_Exer_Spot_USD_Based with the same kind of input.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetAlternateCcy(I_CcyPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
   
        public string GetSwapCcy(string I_CurrencyPair)
        {
            try
            {
                // The parameter is named I_CurrencyPair rather than I_CcyPair, but it is handled
                // the same way: forwarded, with its string result returned untouched.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().GetSwapCcy(I_CurrencyPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        public string AlternateCcy(string IPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().AlternateCcy(IPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public string DepositCcy(string IPair)
        {
            try
            {
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().DepositCcy(IPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public double ZeroCheck(double dblInput)
        {
            try
            {
                // The double goes to DB_Fixing_Exer_Spot_USD_Based and its double comes back
                // untouched; no arithmetic is done here.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().ZeroCheck(dblInput);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public CVPair[] Read_All_OptionCutLoc(string I_EventType)
        {
            try
            {
                // Conversion is chained straight onto the returned table with no null or row
                // check. So this reader does not turn an empty result into null the way
                // DB_Read_NUSD_AllOptionCutLoc does, and a null table fails and is wrapped.
                return DB_Fixing_Exer_Spot_USD_Based.GetInstance().DB_Read_All_OptionCutLoc(I_EventType).ToList<CVPair>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public CVPair[] DB_Read_NUSD_AllOptionCutLoc(string I_EventType)
        {
            try
            {
                // Calls DB_Rea_NUSD_AllOptionCutLoc on the non-USD class. With the checks below,
                // it returns null where Read_All_OptionCutLoc would return a converted result.
                DataTable _DataTable = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Rea_NUSD_AllOptionCutLoc(I_EventType);
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public CVPair[] Get_NUSD_CrossDefData()
        {
            try
            {
                // Non-USD counterpart of GetCrossDefData with the same null-then-empty rule.
                DataTable _DataTable = DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().Get_NUSD_CrossDefData();
                if (_DataTable != null)
                {
                    if (_DataTable.Rows.Count > 0)
                        return _DataTable.ToList<CVPair>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public string Get_NUSD_DepositCcy(string IPair)
        {
            try
            {
                // Non-USD counterpart of DepositCcy; the string result passes through unchanged.
                return DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().Get_NUSD_DepositCcy(IPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        public DCGetCurrencyCrossRate_NUSD GetCurrencyCrossRate_NUSD(string I_strCrossRatePair, string strAllowMultipleOptionCut, string I_strOptionCut = "")
        {
            try
            {
                // Returns a single DCGetCurrencyCrossRate_NUSD, not an array. I_strOptionCut
                // defaults to an empty string and is always forwarded, and whatever comes back,
                // null included, passes straight through.
                return DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_GetCurrencyCrossRate(I_strCrossRatePair, strAllowMultipleOptionCut, I_strOptionCut);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
       
        public bool Save_FSRData(DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_Id, string I_AllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strBusinessDate, string Global_Server_Date, string strShowPriceProvider, bool p_blnIs_PriceProvider_ID_Exists)
        {
            try
            {
                // All fourteen parameters are required, and strBusinessDate appears only here.
                // AllowFixingRateUpdateInIndexTables precedes
                // strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen here but follows it in
                // DB_Save_FSR_Data, so arguments cannot be copied from one call to the other by
                // position.
                return DB_Fixing_Exer_Spot_Non_USD_Based.GetInstance().DB_Save_FSRData(IA_udtFixingSpotRate, I_strOCL, l_PP_Id, I_AllowUserToSaveFixingDate, strAllowMultipleOptionCut, strEnableAuditTrailFunctionalityForRatesImport, StrUserID, StrCurrentHostIPAddress, AllowFixingRateUpdateInIndexTables, strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, strBusinessDate, Global_Server_Date, strShowPriceProvider, p_blnIs_PriceProvider_ID_Exists);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }


}
