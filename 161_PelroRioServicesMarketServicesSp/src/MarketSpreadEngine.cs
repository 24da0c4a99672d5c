using System;
using System.Data;
using System.Linq;
using System.IO;

using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.CVP;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

using PelroRio.Services.MarketServices.SpreadEngine.DB;
using PelroRio.Services.MarketData.SpreadEngine.DataContract;
using PelroRio.Services.MarketData.DataContract;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;

using PelroRio.NDLib.Core.ExtendedMethods;






using DB_YieldCurve = PelroRio.Services.MarketServices.DB.DB_YieldCurve;

namespace PelroRio.Services.MarketServices.SpreadEngine
{
    public partial class MarketSpreadEngine : IMarketSpreadEngine
    {
        private Logger oLogger = null;
        private MarketServices.DB.DB_OptionSpread objDbOptionSpread = null;
        private DB.DB_SalesSpread objDbSalesSpread = null;
        private MarketServices.DB.DB_YieldCurveEXE objDBYieldCurve = null;
        DCPairCrossesReq obj = new DCPairCrossesReq();
        public MarketSpreadEngine()
        {
            this.InitializeLogger("AUTO");
        }
        private void InitializeLogger(string LoginId = "AUTO")
        {
            if (this.oLogger == null)
            {
                try
                {
                    this.oLogger = new Logger(LoginId, "FIXEDLENGTH", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception Ex)
                {
                    this.oLogger = new Logger("", "FIXEDLENGTH", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }

        #region Special Rates

        public SpecialRatesDTO[] GetSpecialRates()
        {
            DataTable p_DT = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                p_DT = new DataTable("Rateset");


                return LimitSetUp_DB.GetInstance().DB_GetSpecialRates().ToList<SpecialRatesDTO>().ToArray();


            }
            catch (System.Exception Ex)
            {
                throw new PelroRioServiceException(Ex);

            }

        }



        public MarketCVPair[] DB_GetDacimalRatePlacesSwapSpecialRate(string StrCurrency)
        {
            try
            {
                return LimitSetUp_DB.GetInstance().DB_GetDacimalRatePlacesSwap(StrCurrency).ToList<MarketCVPair>().ToArray();
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);

            }

        }

        public bool VerifySpecialRates(SpecialRatesDTO[] specialrates)
        {
            try
            {

                int RowCnt;
                bool returnvalue = false;
                for (RowCnt = 0; RowCnt <= specialrates.Length - 1; RowCnt++)
                {

                    if (LimitSetUp_DB.GetInstance().DB_VerifySpecialRates(specialrates[RowCnt].CurrencyPairMnemonic, specialrates[RowCnt].RBR_Ask, specialrates[RowCnt].RBR_Ask_2,specialrates[RowCnt].RBR_Bid, specialrates[RowCnt].RBR_Bid_2,
                           specialrates[RowCnt].RBR_Updated_At, specialrates[RowCnt].RBR_Updated_By))
                    {
                        returnvalue = true;
                    }
                    else
                    {
                        return false;

                    }
                }

                return returnvalue;
            }
            catch (Exception Ex)
            {

                throw new PelroRioServiceException(Ex);

            }
        }
        #endregion

        #region AssetDef
        public DCGetAssetDeatils[] GetAssetDeatils()
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_GetAssetDeatils().ToList<DCGetAssetDeatils>().ToArray();
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public DCGetAllAssetDeatils[] GetAllAssetDeatils_AssetDef(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField)
        {
            DataTable dt = null;

            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetAllAssetDeatils(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, ShowExtraFieldforChineasesupport, strUseNDFField);

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGetAllAssetDeatils>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] GetNoteExchange_AssetDef()
        {
            DataTable dt = null;

            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetNoteExchange();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public DCGetAssetDeatilsWithFilter[] GetAssetDeatilsWithFilter_AssetDef(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField)
        {
            DataTable dt = null;

            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetAssetDeatilsWithFilter(MarketType, AssetType, strActiveFlag, Code, _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, ShowExtraFieldforChineasesupport, strUseNDFField);

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGetAssetDeatilsWithFilter>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        public CVPair[] DB_GetVolTheme(string StrEntityID)
        {
            DataTable dt = null;

            try
            {
                dt = MarketServices.DB.DB_AssetDef.GetInstance().DB_GetVolTheme(StrEntityID);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        public CVPair[] DB_GetDacimalRatePlacesSwap(string StrCurrency)
        {
            DataTable dt = null;
            try
            {
                dt = DB_YieldCurve.GetInstance().DB_GetDacimalRatePlacesSwap(StrCurrency);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] DB_GetDacimalRatePlacesYield(string StrCurrency)
        {
            DataTable dt = null;
            try
            {
                dt = DB_YieldCurve.GetInstance().DB_GetDacimalRatePlacesYield(StrCurrency);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        public bool DB_ActivateDeactivateAssetDef(int intID, String strADFlag, String strStanderdPair, String strReversePair)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_ActivateDeactivateAssetDef(intID, strADFlag, strStanderdPair, strReversePair);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);

            }
        }

        public bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistForAliasRatesDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistForAliasDCDDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool IsValueExistForAliasDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistForAliasDefinitionDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool IsValueExistDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistDefinitionDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strWhereCond);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);

            }
        }

        public bool IsValueExistRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
           
                try
                {
                    return DB_AssetDef.GetInstance().IsValueExistRatesDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strWhereCond);
                }
                catch (System.Exception Ex)
                {

                    throw new PelroRioServiceException(Ex);

                }
           
        }

        public bool GetIsColumnExists_AssetDef(string strTblName, string strFieldName)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_IsColumnExists(strTblName, strFieldName);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool GetIsColumnExists_FixSptRateUSD(string strTblName, string strFieldName)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_IsColumnExists_FixSptRateUSD(strTblName, strFieldName);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

#if MISSING_IN_CODE // its data layer takes another contract (DCAssetDef_Temp_EQC) and more arguments than it passes (see README)
        public bool InsertUpdateAssetDefDeatis_AssetDef(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, long _EntityID)
        {
            try
            {
                return MarketServices.DB.DB_AssetDef.GetInstance().DB_InsertUpdateAssetDefDetails(ShowExtraFieldforChineasesupport, strUseNDFField, I_InsertUpdateType, IUdt_AssetDef, null);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
#endif

#if MISSING_IN_CODE // its data layer takes another contract (DCAssetDef_Temp_EQC) and more arguments than it passes (see README)
        public bool InsertUpdateAssetDefDetails_Collateral_AssetDef(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string Global_Server_Date, string userID, string strLendingRatioYN_VALBETRO)
        {
            try
            {
                return MarketServices.DB.DB_AssetDef.GetInstance().DB_InsertUpdateAssetDefDetails_Collateral(ShowExtraFieldforChineasesupport, strUseNDFField, I_InsertUpdateType, IUdt_AssetDef, Global_Server_Date, userID, strLendingRatioYN_VALBETRO, null);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
#endif

        public CVPair[] DB_getBloombergandISINCode(string Id)
        {

            DataTable dt = null;

            try
            {
                dt = DB_AssetDef.GetInstance().DB_getBloombergandISINCode(Id);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool DB_Update_AssetDef_Log(string ID, string strIUDType, string strCurrentHostIPAddress, string StrUserID,string StrNowDate)
        {
            try
            {
                return MarketServices.DB.DB_AssetDef.GetInstance().DB_Update_AssetDef_Log(ID, strIUDType, strCurrentHostIPAddress, StrUserID, StrNowDate);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] DB_Get_AssetDef_CcyPair_Id(string strAssetDef)
        {

            DataTable dt = null;

            try
            {
                dt = MarketServices.DB.DB_AssetDef.GetInstance().DB_Get_AssetDef_CcyPair_Id(strAssetDef);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        #region AssetDefAssociates
        public CVPair[] DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair)
        {

            DataTable dt = null;

            try
            {
                dt = MarketServices.DB.DB_AssetDef.GetInstance().DB_Get_CrossDef_CcyPair_Id(I_strCcyPair);

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2)
        {

            try
            {
                return MarketServices.DB.DB_AssetDef.GetInstance().DB_GetVolThemeCodeForCrossdef(strAsset1, StrAsset2).ToList<CVPair>().ToArray();

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
      
        public long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType,DCPairCrossesReq mUdf_CrossDef)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_RatesSpotBidAsk(I_InsertUpdateType, mUdf_CrossDef);


            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);

            }
        }

        public bool DB_InsertUpdate_DCDAssets(string I_InsertUpdateType, string I_strCode, string I_strName, string I_strAssetType)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_DCDAssets(I_InsertUpdateType, I_strCode, I_strName, I_strAssetType);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic,
                                                        string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag)
        {

            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_DCD_CurrencyDetails(strCurrencyName,strCurrencyMnemonic, strCurrencyUnit,strCurrencyDaysInYear,strCurrencyActivationFlag);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit,
                                                        string strCurrencyAlternate, string strCurrencyPairActivationFlag)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_DCD_CurrencyPair(strCurrencyPairId, strCurrencyDeposit, strCurrencyAlternate, strCurrencyPairActivationFlag);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
       

        public DCEquityClassMaster[] DB_EquityClassMaster()
        {
            DataTable dt = null;

            try
            {
                dt = DB_AssetDef.GetInstance().DB_EquityClassMaster();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCEquityClassMaster>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }

        }

        public DCAssetCrossPrioOrderDetails[] DB_Read_CrossDef_CcyPair_Data(string I_strPair)
        {
            DataTable dt = null;
            try
            {
                dt = DB_AssetDef.GetInstance().DB_Read_CrsosDef_CcyPair_Data(I_strPair);

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCAssetCrossPrioOrderDetails>().ToArray();
                }
                return null;


            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        #region DCD
        public DCGetCurrencyPairs[] GetCurrencyPairs()
        {

            DataTable dt = null;
            try
            {
                dt = DB_PelroRioCalenderFunction.GetInstance().GetCurrencyPairs();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGetCurrencyPairs>().ToArray();
                }
                return null;

            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] GetQuotedAgainst()
        {
            DataTable dt = null;


            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetQuotedAgainst();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] GetIndustrySector()
        {
            DataTable dt = null;


            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetIndustrySector();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] GetSubSector()
        {
            DataTable dt = null;


            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetSubSector();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public CVPair[] GetCity()
        {
            DataTable dt = null;


            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetCity();

                if (dt == null) { return null; }
                else { return dt.ToList<CVPair>().ToArray(); }
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        

        public CVPair[] GetSectorFieldData()
        {
            DataTable dt = null;


            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetSectorFieldData();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        

        public CVPair[] GetCountry()
        {
            DataTable dt = null;


            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetCountry();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
        

        public CVPair[] GetStockTypeFieldData()
        {
            DataTable dt = null;


            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetStockTypeFieldData();

                if (dt == null) { return null; }
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

       
        #endregion
        public bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType, string strCurrentHostIPAddress, string StrUserID,string StrNowDate)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_Update_AssetDef_Log_EQC(ID, strIUDType, strCurrentHostIPAddress, StrUserID, StrNowDate);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public DCGetAssetDeatils_EQC[] GetAssetDeatils_EQC()
        {
            DataTable dt = null;

            try
            {
                dt = DB_AssetDef.GetInstance().DB_GetAssetDeatils_EQC();

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGetAssetDeatils_EQC>().ToArray();
                }
                return null;
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool DB_ActivateDeactivateAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair, string strLendingRatioYN_VALBETRO, string StrCode = "")
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_ActivateDeactivateAssetDef_EQC(intID, strADFlag, strStanderdPair, strReversePair, strLendingRatioYN_VALBETRO, StrCode);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);

            }
        }

        public bool Update_VerifiyFlagAssetDef(int intID, String strverifyFlag, String strUserID)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_Update_VerifiyFlagAssetDef(intID, strverifyFlag, strUserID);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);

            }
        }

        public bool Update_RejectFlagAssetDef_MIDENO(int intID, String Rejected_YN, String Rejected_At, String Rejected_By)
        {
            try
            {

                return DB_AssetDef.GetInstance().DB_Update_RejectFlagAssetDef_MIDENO(intID, Rejected_YN, Rejected_At, Rejected_By);
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }

        public bool InsertUpdateAssetDefDeatis_AssetDef_EQC(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, String StrUseMakerCheckerInAssetDef, string userID)
        {
            try
            {
                return MarketServices.DB.DB_AssetDef.GetInstance().DB_InsertUpdateAssetDefDetails_EQC(ShowExtraFieldforChineasesupport, strUseNDFField, I_InsertUpdateType, IUdt_AssetDef, StrUseMakerCheckerInAssetDef, userID, null);                
            }
            catch (System.Exception Ex)
            {

                throw new PelroRioServiceException(Ex);
            }
        }
    }

}
