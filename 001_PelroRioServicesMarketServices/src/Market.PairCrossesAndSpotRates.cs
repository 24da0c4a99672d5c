using System;
using System.Web;
using System.Data;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

using PelroRio.DataContracts.CVP;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices
{
    /// <summary>
    /// Market Services Main Class
    /// </summary>
    public partial class Market : IMarket
    {
        #region Asset Def Details
        ///<summary>
        ///GetAssetDeatilsWithFilter_AssetDef_EQC- to get the asset definition details based on the filter.
        ///</summary>
        /// <param name="MarketType">Capture the Market type details(CM,MM) into the object</param>
        /// <param name="AssetType">Capture the Asset Code details into the object</param>
        /// <param name="strActiveFlag">Capture the activatedeactivate details into the object</param>
        /// <param name="Code">Capture the code details into the object</param>
        /// <param name="_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType">Capture the _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType details into the object</param>
        /// <param name="ShowExtraFieldforChineasesupport">Capture the ShowExtraFieldforChineasesupport details into the object</param>
        /// <param name="strUseNDFField">Capture the strUseNDFField details into the object</param>
        /// <param name="StrUseMakerCheckerInAssetDef">Capture the StrUseMakerCheckerInAssetDef details into the object</param>
        /// <param name="isMakerModeON">Capture the isMakerModeON details into the object</param>
        /// <param name="StrViewData">Capture the StrViewData details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCGetAssetDeatilsWithFilter_EQC[] GetAssetDeatilsWithFilter_AssetDef_EQC(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_AssetDef.GetInstance().DB_GetAssetDeatilsWithFilter_EQC(MarketType, AssetType, strActiveFlag, Code, _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, ShowExtraFieldforChineasesupport, strUseNDFField, StrUseMakerCheckerInAssetDef, isMakerModeON, StrViewData);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCGetAssetDeatilsWithFilter_EQC>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }
        #endregion

        #region PairCross Definition (Function declarations)

        /// <summary>
        ///GetAssetCrossPrioOrderDetails_PairCrosses-Get the asset cross details.
        ///</summary>
        /// <param name="MarketType">Capture the Market type details(CM,MM) into the object</param>
        /// <param name="AssetType">Capture the Asset Code details into the object</param>
        /// <param name="CPID">Capture the CPID details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses(string MarketType, string AssetType, string CPID)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_PairCrosses.GetInstance().DB_GetAssetCrossPrioOrderDetails(MarketType, AssetType, CPID);

                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCPairCrossesReq>().ToArray();
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }


        ///<summary>
        ///GetAllAssetCrossPrioOrderDetails_PairCrosses-Get All asset cross details.
        ///</summary>
        /// <param name="strCaptureExternalCodeForYearBasis">Capture the strCaptureExternalCodeForYearBasis details into the object</param>
        /// <param name="strUseNDFField">Capture the strUseNDFField details into the object</param>
        /// <param name="StrSearch">Capture the strid details into the object</param>
        /// <param name="MarketType">Capture the Market type details(CM,MM) into the object</param>
        /// <param name="AssetType">Capture the Asset Code details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCAllAssetCrossPrioOrderDetails[] GetAllAssetCrossPrioOrderDetails_PairCrosses(string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType, string AssetType)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_GetAllAssetCrossPrioOrderDetails(strCaptureExternalCodeForYearBasis, strUseNDFField, StrSearch, MarketType, AssetType).ToList<DCAllAssetCrossPrioOrderDetails>().ToArray();
                
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC Get All asset cross details.
        ///</summary>
        /// <param name="strCaptureExternalCodeForYearBasis">Capture the strCaptureExternalCodeForYearBasis  details into the object</param>
        /// <param name="strUseNDFField">Capture the strUseNDFField details into the object</param>
        /// <param name="StrSearch">Capture the strid details into the object</param>
        /// <param name="MarketType">Capture the Market type details(CM,MM) into the object</param>
        /// <param name="AssetType">Capture the Asset Code details into the object</param>
        /// <param name="viewType">Capture the strid details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCAllAssetCrossPrioOrderDetails_EQC[] GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC(string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType, string AssetType,string viewType)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_PairCrosses.GetInstance().DB_GetAllAssetCrossPrioOrderDetails_EQC(strCaptureExternalCodeForYearBasis, strUseNDFField, StrSearch, MarketType, AssetType, viewType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCAllAssetCrossPrioOrderDetails_EQC>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetAssetGroupDetails_PairCrosses - Get the asset group details.
        ///</summary>
        /// <returns>Returned the result object to caller</returns>
        public CVPair[] GetAssetGroupDetails_PairCrosses()
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_PairCrosses.GetInstance().DB_GetAssetGroupDetails();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CVPair>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetStaticFieldDataDetails_PairCrosses-Get the cross def static field details.
        ///</summary>
        public CVPair[] GetStaticFieldDataDetails_PairCrosses()
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_PairCrosses.GetInstance().DB_GetStaticFieldDataDetails();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetAssetIDMnemonic_PairCrosses-Get the highest priced currency or asset
        ///</summary>
        /// <param name="I_strTableName">Capture the table name details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public CVPair[] GetAssetIDMnemonic_PairCrosses(string I_strTableName)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_PairCrosses.GetInstance().DB_GetAssetIDMnemonic(I_strTableName);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///ActivateDeactivate_PairCrosses-activate or deactivate the cross details.
        ///</summary>
        /// <param name="intID">Capture the integer id details into the object</param>
        /// <param name="strADFlag">Capture the master/slave details into the object</param>
        /// <param name="strTableNAme">Capture the table name details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean ActivateDeactivate_PairCrosses(int intID, string strADFlag, string strTableNAme)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_ActivateDeactivateCrossDef(intID, strADFlag, strTableNAme);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///ActivateDeactivate_PairCrosses_NEW-activate or deactivate the cross details.
        ///</summary>
        /// <param name="intID">Capture the integer id  details into the object</param>
        /// <param name="strADFlag">Capture the master/slave details into the object</param>
        /// <param name="strTableNAme">Capture the table name details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean ActivateDeactivate_PairCrosses_NEW(int intID, string strADFlag, string strTableNAme)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_ActivateDeactivateCrossDef_NEW(intID, strADFlag, strTableNAme);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertUpdate_PairCrosses-To Update/Insert the cross def details.
        ///</summary>
        /// <param name="strShowCutOffTimeOnCrodssDef">Capture the strShowCutOffTimeOnCrodssDef details into the object</param>
        /// <param name="strFXBOS_ShowAdditional_Fields_For_EQ_AssetType">Capture the strFXBOS_ShowAdditional_Fields_For_EQ_AssetType details into the object</param>
        /// <param name="strCaptureExternalOptionPositionSystemStaticField1">Capture the strCaptureExternalOptionPositionSystemStaticField1 details into the object</param>
        /// <param name="strCaptureExternalCodeForYearBasis">Capture the strCaptureExternalCodeForYearBasis details into the object</param>
        /// <param name="strUsePairLevelDeltaHedgeSpotSpread">Capture the strUsePairLevelDeltaHedgeSpotSpread details into the object</param>
        /// <param name="I_InsertUpdateType">Capture the I_InsertUpdateType details into the object</param>
        /// <param name="IUdt_CrossDef">Capture the IUdt_CrossDef details into the object</param>
        /// <param name="lngCDId">Capture the lngCDId details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <param name="strUseNDFField">Capture the strUseNDFField details into the object</param>
        /// <param name="ShowDeltaAndInterpolationSettingsOnCcyPair">Capture the ShowDeltaAndInterpolationSettingsOnCcyPair details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertUpdate_PairCrosses(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis, string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId,string UseSpotTwoWayQuote, string strUseNDFField, string ShowDeltaAndInterpolationSettingsOnCcyPair, string strVOLSRF_GetVolSourceMode)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_InsertUpdateCrossDefDetails(strShowCutOffTimeOnCrodssDef, strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, strCaptureExternalOptionPositionSystemStaticField1, strCaptureExternalCodeForYearBasis, strUsePairLevelDeltaHedgeSpotSpread, I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote,strUseNDFField, ShowDeltaAndInterpolationSettingsOnCcyPair, strVOLSRF_GetVolSourceMode);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///UpdateCrossDefDeatis_CrossDef-To Update the update  details.
        ///</summary>
        /// <param name="IUdt_CrossDef">Capture the IUdt_CrossDef details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean UpdateCrossDefDeatis_CrossDef(DCPairCrossesReq[] IUdt_CrossDef)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_UpdateCrossDefDetails(IUdt_CrossDef);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertUpdate_PairCrosses_EQC-To Update/Insert the cross def details.
        ///</summary>
        ///  <param name="strFXBOS_ShowAdditional_Fields_For_EQ_AssetType">Capture the strFXBOS_ShowAdditional_Fields_For_EQ_AssetType details into the object</param>
        /// <param name="strCaptureExternalOptionPositionSystemStaticField1">Capture the strCaptureExternalOptionPositionSystemStaticField1 details into the object</param>
        /// <param name="strShowCutOffTimeOnCrodssDef">Capture the strShowCutOffTimeOnCrodssDef details into the object</param>
        /// <param name="strUsePairLevelDeltaHedgeSpotSpread">Capture the strUsePairLevelDeltaHedgeSpotSpread details into the object</param>
        /// <param name="strCaptureExternalCodeForYearBasis">Capture the strCaptureExternalCodeForYearBasis details into the object</param>
        /// <param name="I_InsertUpdateType">Capture the I_InsertUpdateType details into the object</param>
        /// <param name="IUdt_CrossDef">Capture the IUdt_CrossDef details into the object</param>
        /// <param name="lngCDId">Capture the lngCDId details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <param name="strUseNDFField">Capture the strUseNDFField details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertUpdate_PairCrosses_EQC(string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strShowCutOffTimeOnCrodssDef, string strUsePairLevelDeltaHedgeSpotSpread, string strCaptureExternalCodeForYearBasis, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote,string strUseNDFField)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_InsertUpdateCrossDefDetails_EQC(strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, strCaptureExternalOptionPositionSystemStaticField1, strShowCutOffTimeOnCrodssDef, strUsePairLevelDeltaHedgeSpotSpread, strCaptureExternalCodeForYearBasis, I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote, strUseNDFField);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///UpdateCrossDefLog_PairCrosses-To log the cross def deatils in txn log table.
        ///</summary>
        /// <param name="ID">Capture the ID details into the object</param>
        /// <param name="strIUDType">Capture the strIUDType details into the object</param>
        /// <param name="strUserID">Capture the strUserID details into the object</param>
        /// <param name="strCurrentHostIPAddress">Capture the strCurrentHostIPAddress details into the object</param>
        /// <param name="StrNowDate">Capture the StrNowDate details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean UpdateCrossDefLog_PairCrosses(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, string StrNowDate)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_UpdateCrossDefLog(ID, strIUDType, strUserID, strCurrentHostIPAddress, StrNowDate);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///UpdateCrossDefLog_PairCrosses_EQC-To log the cross def deatils in txn log table.
        ///</summary>
        /// <param name="ID">Capture the ID details into the object</param>
        /// <param name="strIUDType">Capture the strIUDType details into the object</param>
        /// <param name="strUserID">Capture the strUserID details into the object</param>
        /// <param name="strCurrentHostIPAddress">Capture the strCurrentHostIPAddress details into the object</param>
        /// <param name="StrNowDate">Capture the StrNowDate details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean UpdateCrossDefLog_PairCrosses_EQC(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_UpdateCrossDefLog_EQC(ID, strIUDType, strUserID, strCurrentHostIPAddress, StrNowDate);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertAuditDetails_PairCrosses-To Captured the audit details based upon the parameter.
        ///</summary>
        /// <param name="I_strAuditDBName">Capture the audit db name details into the object</param>
        /// <param name="Object1">Capture the Object1 details into the object</param>
        /// <param name="Key">Capture the Key details into the object</param>
        /// <param name="strDate">Capture the strDate details into the object</param>
        /// <param name="strTime">Capture the strTime details into the object</param>
        /// <param name="SQLStatement">Capture the SQLStatement details into the object</param>
        /// <param name="SQLStatement2">Capture the SQLStatement2 details into the object</param>
        /// <param name="objAcc">Capture the IFINIQDBAccess details into the object</param>
        /// <param name="strP_IntAuditInsertID">Capture the strP_IntAuditInsertID details into the object</param>
        /// <param name="strg_SS_Time">Capture the strg_SS_Time details into the object</param>
        /// <param name="strg_DB_User">Capture the strg_DB_User details into the object</param>
        /// <param name="strg_DB_Type">Capture the strg_DB_Type details into the object</param>
        /// <param name="strUserID">Capture the strUserID details into the object</param>
        /// <param name="strg_AP_Mode">Capture the strg_AP_Mode details into the object</param>
        /// <param name="strg_AP_Path">Capture the strg_AP_Path details into the object</param>
        /// <param name="strg_SS_IP">Capture the strg_SS_IP details into the object</param>
        /// <param name="strg_SS_OS">Capture the strg_SS_OS details into the object</param>
        /// <param name="strg_ID_1">Capture the strg_ID_1 details into the object</param>
        /// <param name="strg_ID_2">Capture the strg_ID_2 details into the object</param>
        /// <param name="strg_ID_3">Capture the strg_ID_3 details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertAuditDetails_PairCrosses(string I_strAuditDBName, string Object1, string Key, string strDate, string strTime, string SQLStatement = "", string SQLStatement2 = "", IFINIQDBAccess objAcc = null, string strP_IntAuditInsertID = "", string strg_SS_Time = "", string strg_DB_User = "", string strg_DB_Type = "", string strUserID = "", string strg_AP_Mode = "", string strg_AP_Path = "", string strg_SS_IP = "", string strg_SS_OS = "", string strg_ID_1 = "", string strg_ID_2 = "", string strg_ID_3 = "")
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_InsertAuditDetailsPairCrosses(I_strAuditDBName, Object1, Key, strDate, strTime, SQLStatement, SQLStatement2, objAcc, strP_IntAuditInsertID, strg_SS_Time, strg_DB_User, strg_DB_Type, strUserID, strg_AP_Mode, strg_AP_Path, strg_SS_IP, strg_SS_OS, strg_ID_1, strg_ID_2, strg_ID_3);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }
        ///<summary>
        ///InsertUpdate_RatesSpotRate_PairCrosses-To update  in inser the  rate details based on the cross def details.
        ///</summary>
        /// <param name="I_InsertUpdateType">Capture the I_InsertUpdateType details into the object</param>
        /// <param name="mUdf_CrossDef">Capture the mUdf_CrossDef details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertUpdate_RatesSpotRate_PairCrosses(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_InsertUpdate_RatesSpotRatePairCrosses(I_InsertUpdateType, mUdf_CrossDef);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///DB_Check_Column_Exists-To check for the received column name.
        ///</summary>
        /// <param name="I_ColumnName">Capture the column name details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean DB_Check_Column_Exists(string I_ColumnName)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_Check_Column_Exists(I_ColumnName);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///DB_Delete_Rate_Record()-To delete the record based on the received data in the respective table.
        ///</summary>
        /// <param name="I_strTableName">Capture the table name details into the object</param>
        /// <param name="I_strFieldName">Capture the column name details into the object</param>
        /// <param name="I_strFieldValue">Capture the column value details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean DB_Delete_Rate_Record(string I_strTableName, string I_strFieldName, string I_strFieldValue)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_Delete_Rate_Record(I_strTableName, I_strFieldName, I_strFieldValue);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///DB_GetFXRate()-To get the currency rate based on the request data.
        ///</summary>
        /// <param name="strCcy1">Capture the first currency pair details into the object</param>
        /// <param name="strCcy2">Capture the second currency pair details into the object</param>
        /// <param name="ManualEntryOnOff">Capture the ManualEntryOnOff details into the object</param>
        /// <param name="hwnd">Capture the hwnd details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public double DB_GetFXRate(string strCcy1, string strCcy2,long ManualEntryOnOff=0,long hwnd=0)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_GetFXRate(strCcy1, strCcy2, ManualEntryOnOff, hwnd);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///DB_GetSimpleCrossRate()-To get the currency rate based on the request data.
        ///</summary>
        /// <param name="strCcy1">Capture the first currency pair details into the object</param>
        /// <param name="strCcy2">Capture the second currency pair details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public double DB_GetSimpleCrossRate(string strCcy1, string strCcy2)
        {
            try
            {
                return DB.DB_PairCrosses.GetInstance().DB_GetSimpleCrossRate(strCcy1, strCcy2);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///CreateLeft_RightPair_IXVITO()-To reorder the currency pair on the received input.
        ///</summary>
        /// <param name="strCcy1">Capture the first currency pair details into the object</param>
        /// <param name="strCcy2">Capture the second currency pair details into the object</param>
        /// <param name="strSelOption">Capture the selected Option details into the object</param>
        /// <param name="I_IDCode">Capture the IDCode details into the object</param>
        /// <param name="I_AssetOrder">Capture the AssetOrder details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCCreateLeft_RightPair_IXVITO[] CreateLeft_RightPair_IXVITO(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_PairCrosses.GetInstance().CreateLeft_RightPair_IXVITO(strCcy1,strCcy2,strSelOption, I_IDCode,I_AssetOrder);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCCreateLeft_RightPair_IXVITO>().ToArray();
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }            
        }

        ///<summary>
        ///CreateLeft_RightPair()-To reorder the currency pair on the received input.
        ///</summary>
        /// <param name="strCcy1">Capture the first currency pair details into the object</param>
        /// <param name="strCcy2">Capture the second currency pair details into the object</param>
        /// <param name="strSelOption">Capture the selected Option details into the object</param>
        /// <param name="I_IDCode">Capture the IDCode details into the object</param>
        /// <param name="I_AssetOrder">Capture the AssetOrder details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCCreateLeft_RightPair[] CreateLeft_RightPair(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_PairCrosses.GetInstance().CreateLeft_RightPair(strCcy1, strCcy2,strSelOption, I_IDCode,I_AssetOrder);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCCreateLeft_RightPair>().ToArray();
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }           
        }
        #endregion PairCross Definition (Function declarations)

        #region Spot Rate Viewer
        ///<summary>
        ///GetRateSetCodeDetails_SpotRate()-To get the ratesetcode details based on the request data.
        ///</summary>
        /// <returns>Returned the result object to caller</returns>
        public DCGetRateSetCodeDetails[] GetRateSetCodeDetails_SpotRate()
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_GetRateSetCodeDetails();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCGetRateSetCodeDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetSpotRatesTHBDetails_SpotRate()-To get the spot rate THB details based on the request data.
        ///</summary>
        /// <param name="I_SearchString">Capture the search string details into the object</param>
        /// <param name="P_strAssetFilterType">Capture the asset filter type details into the object</param>
        /// <param name="P_strPairFilterType">Capture the pair filter type details into the object</param>
        /// <param name="strUseAdditionalColumnsInRealTimeSpotRate">Capture the strUseAdditionalColumnsInRealTimeSpotRate details into the object</param>
        /// <param name="strShowSubstactedBidAskOnSpotRate">Capture the strShowSubstactedBidAskOnSpotRate details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <param name="strrateset">Capture the strrateset details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCGetSpotRatesTHBDetails[] GetSpotRatesTHBDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_SpotRatesTHBDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, strUseAdditionalColumnsInRealTimeSpotRate, strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCGetSpotRatesTHBDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        //DataTable tables list based upon the query execution, table reading logic changed into list.
        ///<summary>
        ///GetSpotRatesDetails_SpotRate()-To get the spot rate usd details based on the request data.
        ///</summary>
        /// <param name="I_SearchString">Capture the search string details into the object</param>
        /// <param name="P_strAssetFilterType">Capture the asset filter type details into the object</param>
        /// <param name="P_strPairFilterType">Capture the pair filter type details into the object</param>
        /// <param name="strUseAdditionalColumnsInRealTimeSpotRate">Capture the strUseAdditionalColumnsInRealTimeSpotRate details into the object</param>
        /// <param name="strShowSubstactedBidAskOnSpotRate">Capture the strShowSubstactedBidAskOnSpotRate details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <param name="strrateset">Capture the strrateset details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_SpotRatesDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, strUseAdditionalColumnsInRealTimeSpotRate, strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCUSDGetSpotRatesDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetSpotRatesDetails_SpotRate_Fund()-To get the spot rate fund details based on the request data.
        ///</summary>
        /// <param name="I_SearchString">Capture the search string details into the object</param>
        /// <param name="P_strPairFilterType">Capture the pair filter type details into the object</param>
        /// <param name="strUseAdditionalColumnsInRealTimeSpotRate">Capture the strUseAdditionalColumnsInRealTimeSpotRate details into the object</param>
        /// <param name="strShowSubstactedBidAskOnSpotRate">Capture the strShowSubstactedBidAskOnSpotRate details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <param name="strrateset">Capture the strrateset details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate_Fund(string I_SearchString, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_SpotRatesDetails_Fund(I_SearchString, P_strPairFilterType, strUseAdditionalColumnsInRealTimeSpotRate, strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCUSDGetSpotRatesDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetPriceHistory()-To get the spot rate fund details based on the request data.
        ///</summary>
        /// <param name="I_PairCode">Capture the pair code details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCUSDGetSpotRatesCrossDetails_Fund[] GetPriceHistory(string I_PairCode)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_GetPriceHistory(I_PairCode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCUSDGetSpotRatesCrossDetails_Fund>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetSpotRatesCrossDetails_SpotRate()-To get the spot rate cross details based on the request data.
        ///</summary>
        /// <param name="I_SearchString">Capture the search string details into the object</param>
        /// <param name="P_strAssetFilterType">Capture the asset filter type details into the object</param>
        /// <param name="P_strPairFilterType">Capture the pair filter type details into the object</param>
        /// <param name="strUseAdditionalColumnsInRealTimeSpotRate">Capture the strUseAdditionalColumnsInRealTimeSpotRate details into the object</param>
        /// <param name="strShowSubstactedBidAskOnSpotRate">Capture the strShowSubstactedBidAskOnSpotRate details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <param name="strrateset">Capture the strrateset details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCUSDGetSpotRatesCrossDetails[] GetSpotRatesCrossDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_SpotRatesCrossDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, strUseAdditionalColumnsInRealTimeSpotRate, strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCUSDGetSpotRatesCrossDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetRatesViewerDetails_SpotRate()-To get the ratesviewer details based on the request data.
        ///</summary>
        /// <param name="I_SearchString">Capture the search string details into the object</param>
        /// <param name="P_strAssetFilterType">Capture the asset filter type details into the object</param>
        /// <param name="P_strPairFilterType">Capture the pair filter type details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCGetRatesViewerDetails[] GetRatesViewerDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_RatesViewerDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, UseSpotTwoWayQuote);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCGetRatesViewerDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }
        ///<summary>
        ///GetHistoricalRatesViewerDetails_SpotRate()-To get the ratesviewer details based on the request data.
        ///</summary>
        /// <param name="I_SearchString">Capture the search string details into the object</param>
        /// <param name="P_strAssetFilterType">Capture the asset filter type details into the object</param>
        /// <param name="P_strPairFilterType">Capture the pair filter type details into the object</param>
        /// <param name="UseSpotTwoWayQuote">Capture the UseSpotTwoWayQuote details into the object</param>
        /// <param name="ClosingDate">Capture the ClosingDate details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCGetRatesViewerDetails[] GetHistoricalRatesViewerDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote, string ClosingDate)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_HistoricalRatesViewerDetails(I_SearchString, P_strAssetFilterType, P_strPairFilterType, UseSpotTwoWayQuote, ClosingDate);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCGetRatesViewerDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetSpotRatesCrossDetails_SpotRate_Fund()-To spot rate cross details based on the request data.
        ///</summary>
        /// <param name="I_SearchString">Capture the search string details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCUSDGetSpotRatesCrossDetails_Fund[] GetSpotRatesCrossDetails_SpotRate_Fund(string I_SearchString)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SpotRates.GetInstance().DB_SpotRatesCrossDetails_Fund(I_SearchString);
                if(dt != null)
                {
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCUSDGetSpotRatesCrossDetails_Fund>().ToArray();
                }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///DB_UpdateIndexTableTHBDetails()-To share name,closerate, username based on the request data.
        ///</summary>
        /// <param name="strShareName">Capture the sharename details into the object</param>
        /// <param name="strCloseRate">Capture the closerate details into the object</param>
        /// <param name="strUserName">Capture the username details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean DB_UpdateIndexTableTHBDetails(string strShareName, string strCloseRate, string strUserName)
        {
            try
            {
                return DB.DB_SpotRates.GetInstance().DB_UpdateIndexTableTHBDetails(strShareName, strCloseRate, strUserName);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertUpdateSpotRatesTHBDetails_SpotRate()-To update/insert spot rate thb details based on the request data.
        ///</summary>
        /// <param name="OA_udfSpotRate">Capture the OA_udfSpotRate details into the object</param>
        /// <param name="intCount">Capture the intCount details into the object</param>
        /// <param name="strRatesetName">Capture the strRatesetName details into the object</param>
        /// <param name="strEntityID">Capture the strEntityID details into the object</param>
        /// <param name="strUserID">Capture the strUserID details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertUpdateSpotRatesTHBDetails_SpotRate(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID)
        {
            try
            {
                return DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesTHBDetails(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertUpdateSpotRatesDetails()-To update/insert Spot rate USD deatils based on the request data.
        ///</summary>
        /// <param name="OA_udfSpotRate">Capture the OA_udfSpotRate details into the object</param>
        /// <param name="intCount">Capture the intCount details into the object</param>
        /// <param name="strRatesetName">Capture the strRatesetName details into the object</param>
        /// <param name="strEntityID">Capture the strEntityID details into the object</param>
        /// <param name="strUserID">Capture the strUserID details into the object</param>
        /// <param name="strUseAdditionalColumnsInRealTimeSpotRate">Capture the strUseAdditionalColumnsInRealTimeSpotRate details into the object</param>
        /// <param name="StrCurrentHostIPAddress">Capture the StrCurrentHostIPAddress details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertUpdateSpotRatesDetails(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            try
            {
                return DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesDetails(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID, strUseAdditionalColumnsInRealTimeSpotRate, StrCurrentHostIPAddress);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertUpdateSpotRatesDetails_Fund()-To update/insert Spot rate fund deatils based on the request data.
        ///</summary>
        /// <param name="OA_udfSpotRate">Capture the OA_udfSpotRate details into the object</param>
        /// <param name="intCount">Capture the intCount details into the object</param>
        /// <param name="strRatesetName">Capture the strRatesetName details into the object</param>
        /// <param name="strEntityID">Capture the strEntityID details into the object</param>
        /// <param name="strUserID">Capture the strUserID details into the object</param>
        /// <param name="strUseAdditionalColumnsInRealTimeSpotRate">Capture the strUseAdditionalColumnsInRealTimeSpotRate details into the object</param>
        /// <param name="StrCurrentHostIPAddress">Capture the StrCurrentHostIPAddress details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertUpdateSpotRatesDetails_Fund(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            try
            {
                return DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesDetails_Fund(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID, strUseAdditionalColumnsInRealTimeSpotRate, StrCurrentHostIPAddress);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertUpdateSpotRatesDetails_Collateral()-To update/insert Spot rate collateral deatils based on the request data.
        ///</summary>
        /// <param name="OA_udfSpotRate">Capture the OA_udfSpotRate details into the object</param>
        /// <param name="intCount">Capture the intCount details into the object</param>
        /// <param name="strRatesetName">Capture the strRatesetName details into the object</param>
        /// <param name="strEntityID">Capture the strEntityID details into the object</param>
        /// <param name="strUserID">Capture the strUserID details into the object</param>
        /// <param name="strUseAdditionalColumnsInRealTimeSpotRate">Capture the strUseAdditionalColumnsInRealTimeSpotRate details into the object</param>
        /// <param name="StrCurrentHostIPAddress">Capture the StrCurrentHostIPAddress details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertUpdateSpotRatesDetails_Collateral(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress)
        {
            try
            {
                return DB.DB_SpotRates.GetInstance().DB_InsertUpdateSpotRatesDetails_Collateral(OA_udfSpotRate, intCount, strRatesetName, strEntityID, strUserID, strUseAdditionalColumnsInRealTimeSpotRate, StrCurrentHostIPAddress);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }
        #endregion Spot Rate Viewer

        #region Swap Point Setup
        ///<summary>
        ///GetSwapCodeDetails_SwapPoint()-To get the swapcode details based on the request data.
        ///</summary>
        /// <returns>Returned the result object to caller</returns>
        public CVPair[] GetSwapCodeDetails_SwapPoint()
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SwapPointSetup.GetInstance().DB_GetSwapCodeDetails();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CVPair>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///InsertRatesNDFRate_SwapPoint()-To insert Rates NDF Rate swap point  based on the request data.
        ///</summary>
        /// <param name="strCCy">Capture the Currency details into the object</param>
        /// <param name="strMaturity">Capture the Maturity details into the object</param>
        /// <param name="strRate">Capture the Rate details into the object</param>
        /// <param name="strMode">Capture the Maturity details into the object</param>
        /// <param name="strBidSpot">Capture the Rate details into the object</param>
        /// <param name="strAskSpot">Capture the Maturity details into the object</param>
        /// <param name="strBidAskFwd">Capture the Rate details into the object</param>
        /// <param name="I_Id">Capture the Maturity details into the object</param>
        /// <param name="I_Pair">Capture the Rate details into the object</param>
        /// <param name="StrTenorCode">Capture the Maturity details into the object</param>
        /// <param name="strRSPSwapPointsCode">Capture the Rate details into the object</param>
        /// <param name="strTenorDays">Capture the Maturity details into the object</param>
        /// <param name="strUserID">Capture the Rate details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public Boolean InsertRatesNDFRate_SwapPoint(string strCCy, string strMaturity, string strRate, string strMode, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strRSPSwapPointsCode, string strTenorDays, string strUserID)
        {
            try
            {
                return DB.DB_SwapPointSetup.GetInstance().DB_InsertRatesNDFRateSwapPointDetails(strCCy, strMaturity, strRate, strMode, strBidSpot, strAskSpot, strBidAskFwd, I_Id, I_Pair, StrTenorCode, strRSPSwapPointsCode, strTenorDays, strUserID);
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }

        ///<summary>
        ///GetSwapCcyPairSpreadsDetails_SwapPoint()-To get Swap ccy pair spread details based on the request data.
        ///</summary>
        /// <param name="strMM_LIBOR">Capture the strMM_LIBOR details into the object</param>
        /// <param name="strSwapCode">Capture the strSwapCode details into the object</param>
        /// <returns>Returned the result object to caller</returns>
        public DCGetSwapCcyPairSpreadsDetails[] GetSwapCcyPairSpreadsDetails_SwapPoint(string strMM_LIBOR, string strSwapCode)
        {
            DataTable dt = null;
            try
            {
                dt = DB.DB_SwapPointSetup.GetInstance().DB_GetSwapCcyPairSpreadsDetails(strMM_LIBOR, strSwapCode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCGetSwapCcyPairSpreadsDetails>().ToArray();
                    }
                }
                return null;
            }
            catch (Exception Cr_TCException)
            {
                throw new PelroRioServiceException(Cr_TCException);
            }
        }
        #endregion Swap Point Setup
    }
}
