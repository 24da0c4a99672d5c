using DB_RateSetMasterSetUp = PelroRio.Services.MarketServices.DB.DB_RateSetMasterSetUp;
using DB_RatesetSpreadSetup = PelroRio.Services.MarketServices.DB.DB_RatesetSpreadSetup;
using ExpRuleForOffMktContl = PelroRio.Services.MarketServices.DB.ExpRuleForOffMktContl;
using DB_Market_Parameter_Update = PelroRio.Services.MarketServices.DB.DB_Market_Parameter_Update;
using DB_Volatility_Editor = PelroRio.Services.MarketServices.DB.DB_Volatility_Editor;

namespace PelroRio.Services.MarketServices.SpreadEngine;

using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices.SpreadEngine.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.CVP;
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

public partial class MarketSpreadEngine : IMarketSpreadEngine
{
    #region RateSetMasterSetUp Service
#if MISSING_IN_CODE // its data layer DB_RateSetMasterSetUp.DB_GetAuditTrail_LogRpt is nowhere in the code (see README)
    /// <summary>
    /// Returns the rate-set master audit rows for the entity, login and date window. The five flags
    /// are forwarded as-is to pick which kinds of change appear. An empty result gives null, not an
    /// empty array.
    /// </summary>
    public DCFXRateSetMaster_LOG[] GetAudtiTrail_Log(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
    {
        DataTable Dt = null;

        try
        {
            // This table is replaced on the next line by the one the data layer returns.
            Dt = new DataTable();
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_GetAuditTrail_LogRpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);

            // The data-layer table is read without a null check, so a null table raises here and
            // reaches the caller wrapped in the service error.
            if ((Dt.Rows.Count > 0))
            {
                return Dt.ToList<DCFXRateSetMaster_LOG>().ToArray();
            }
            else
            {
                return null;
            }

        }
        catch (Exception ex)
        {
            // Every failure, including ones raised by the mapping to data contracts, reaches the
            // client as PelroRioServiceException built from the caught exception, so the client
            // sees one fault type.
            throw new PelroRioServiceException(ex);
        }
    }
#endif
    /// <summary>
    /// Code/value pairs for the rate-set master screen. Null means no rows. A null table is not
    /// checked here and ends up as a service error.
    /// </summary>
    public PelroRio.DataContracts.CVP.CVPair[] DB_Get_FX_Rateset_Master_Common_Data()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master_Common_Data();
            if ((Dt.Rows.Count > 0))
            {
                return Dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public PelroRio.DataContracts.CVP.CVPair[] DB_Get_Currency()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_Currency();
            // A null table and an empty table both give null, so the client cannot tell the two
            // apart.
            if ((Dt == null))
            {
                return null;
            }
            if ((Dt.Rows.Count > 0))
            {
                return Dt.ToList<CVPair>().ToArray();
            }
            else
            {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public PelroRio.DataContracts.CVP.CVPair[] DB_Get_FX_Rateset_Master()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master();
            if ((Dt == null)) {
                return null;
            }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public PelroRio.DataContracts.CVP.CVPair[] DB_Get_Customer_Segment()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_Customer_Segment();
            if ((Dt == null)) {
                return null;
            }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public PelroRio.DataContracts.CVP.CVPair[] DB_Get_TransactionType()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_TransactionType();
            if ((Dt == null)) {
                return null;
            }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public PelroRio.DataContracts.CVP.CVPair[] Get_Rate_Type()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_Rate_Type();
            if ((Dt == null)) {
                return null;
            }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public PelroRio.DataContracts.CVP.CVPair[] DB_Get_TRDS_Code()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_TRDS_Code();
            if ((Dt == null)) {
                return null;
            }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Returns the data layer's result unchanged. The user ID and host IP are handed through with
    /// the delete.
    /// </summary>
    public bool DB_Delete_FX_Rateset_Master(string I_FXRateset_Id, string strUserID, string StrCurrentHostIPAddress)
    {
        try
        {
            return DB_RateSetMasterSetUp.GetInstance().DB_Delete_FX_Rateset_Master(I_FXRateset_Id, strUserID, StrCurrentHostIPAddress);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Forwards the min/max bounds and customer segment type as strings. What true means is decided
    /// entirely by the data layer.
    /// </summary>
    public bool Get_FX_Rateset_Master_Min_Max(string I_strMin, string I_strMax, string I_CustSegType)
    {
        try
        {
            return DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master_Min_Max(I_strMin, I_strMax, I_CustSegType);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Duplicate check on a min/max band for a rate set. I_RatesetID is passed along with the band,
    /// and the boolean result is returned untouched.
    /// </summary>
    public bool Chk_Dubli_Min_Max(string I_strMin, string I_strMax, string I_RatesetID)
    {
        try
        {
            return DB_RateSetMasterSetUp.GetInstance().DB_Chk_Dubli_Min_Max(I_strMin, I_strMax, I_RatesetID);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    #endregion
    #region RatesetSpreadSetUp service
    /// <summary>
    /// Currency rows for the spread setup grid, filtered by transaction type, status and local
    /// currency. StrShowAllCurrencyPair is passed as a string flag. Null covers both a null table
    /// and no rows.
    /// </summary>
    public DCGetCurrencyRSSP[] GetRatesetSpreadSetup(string TransactionType, string Status, string BankLocalCurrency, string StrShowAllCurrencyPair)
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RatesetSpreadSetup.GetInstance().GetCurrency(TransactionType, Status, BankLocalCurrency, StrShowAllCurrencyPair);
            if ((Dt == null)) { return null; }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<DCGetCurrencyRSSP>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public CVPair[] GetRateSetData(string strTranType)
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RatesetSpreadSetup.GetInstance().GetRateSetData(strTranType);
            // No null guard here, unlike GetRateSetData's neighbours, so a null table turns into a
            // service error rather than a null result.
            if ((Dt.Rows.Count > 0)) {

                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Returns the data layer's string for the given rate-set name without any mapping.
    /// </summary>
    public string GetRateSetID(string FXRateSet_Name)
    {
        try
        {
            return DB_RatesetSpreadSetup.GetInstance().GetRateSetID(FXRateSet_Name);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public CVPair[] Get_TransactionType()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RatesetSpreadSetup.GetInstance().DB_Get_TransactionType();
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public CVPair[] GetEntityRSSST()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = DB_RatesetSpreadSetup.GetInstance().DB_GetEntity();
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// isVerified defaults to false, so callers that omit it save the rows as unverified. The
    /// entity, user and IP are sent with the whole array in one call.
    /// </summary>
    public bool InsertRateSetData(DCInsertRateSetData[] INRateSetSpreadData, string EntityID, string UserID, string UserIP, bool isVerified = false)
    {
        try
        {
            return DB_RatesetSpreadSetup.GetInstance().DB_InsertRateSetData(INRateSetSpreadData, EntityID, UserID, UserIP, isVerified);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    #endregion
    #region Exception rule for off market control service
    /// <summary>
    /// The nine positional filter strings and RSID are forwarded in order. Their meaning lives in
    /// the data layer, so do not reorder them. Null means no match.
    /// </summary>
    public DCSaveExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string I_str9, string RSID)
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = ExpRuleForOffMktContl.GetInstance().ExceptionRuleForOffMarketControl(I_str1, I_str2, I_str3, I_str4, I_str5, I_str6, I_str7, I_str8, I_str9, RSID);
            if ((Dt == null)) {
                return null;
            }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<DCSaveExceptionRuleOffMktControl>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Takes the same argument shape as the rule query but maps to the audit-trail contract. Keep
    /// both signatures in step.
    /// </summary>
    public DCAudit_Trail_ExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl_Audit_Trail(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string I_str9, string RSID)
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = ExpRuleForOffMktContl.GetInstance().ExceptionRuleForOffMarketControl_Audit_Trail(I_str1, I_str2, I_str3, I_str4, I_str5, I_str6, I_str7, I_str8, I_str9, RSID);
            if ((Dt == null)) {
                return null;
            }
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<DCAudit_Trail_ExceptionRuleOffMktControl>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Currency list for the off-market exception screen. A null table is not guarded and surfaces
    /// as a service error.
    /// </summary>
    public CVPair[] Get_CCY_Common_Data_EROMKT()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = ExpRuleForOffMktContl.GetInstance().DB_Get_CCY_Common_Data();
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    public CVPair[] Get_PricingComponent_Code_Data()
    {
        try
        {
            System.Data.DataTable Dt = null;
            Dt = ExpRuleForOffMktContl.GetInstance().DB_Get_PricingComponent_Code_Data();
            if ((Dt.Rows.Count > 0)) {
                return Dt.ToList<CVPair>().ToArray();
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Deletes one exception rule by id, passing the user and IP through for the data layer to
    /// record.
    /// </summary>
    public bool Delete_ExceptionRuleForOffMarketControlData(string I_Id, string UserID, string CurrentHostIPAddress)
    {
        try
        {
            return ExpRuleForOffMktContl.GetInstance().DB_Delete_ExceptionRuleForOffMarketControlData(I_Id, UserID, CurrentHostIPAddress);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Saves the whole rule array in one data-layer call, and its boolean is returned as-is.
    /// </summary>
    public bool Save_ExceptionRuleOffMktControl(DCExceptionRuleOffMktControl[] I_UdtFX_ExceptionruleOffMarketCont, string UserID, string CurrentHostIPAddress)
    {
        try
        {
            return ExpRuleForOffMktContl.GetInstance().DB_Save_ExceptionRuleOffMktControl(I_UdtFX_ExceptionruleOffMarketCont, UserID, CurrentHostIPAddress);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    #endregion
    #region LimitSetUp service
    /// <summary>
    /// Eight positional filter strings plus RSID, forwarded in order. Null means either no table or
    /// no rows.
    /// </summary>
    public DC_GetRegulatoryLimit[] DB_Get_RegulatoryLimit(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string RSID)
    {
        DataTable Dt = null;
        try
        {
            Dt = LimitSetUp_DB.GetInstance().DB_Get_RegulatoryLimit(I_str1, I_str2, I_str3, I_str4, I_str5, I_str6, I_str7, I_str8, RSID);
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<DC_GetRegulatoryLimit>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    public CVPair[] Get_CCY_Common_Data()
    {
        try
        {
            DataTable Dt = LimitSetUp_DB.GetInstance().DB_Get_CCY_Common_Data();
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<CVPair>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    public CVPair[] Get_Purpose_Code_Data()
    {
        try
        {
            DataTable Dt = LimitSetUp_DB.GetInstance().DB_Get_Purpose_Code_Data();
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<CVPair>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Delete by limit id. No user or IP is passed, unlike the other deletes in this service.
    /// </summary>
    public bool DB_Delete_RegulatoryData(string I_Limit_Id)
    {
        try
        {

            return LimitSetUp_DB.GetInstance().DB_Delete_RegulatoryData(I_Limit_Id);

        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// The full array goes to the data layer in a single call, and the result is returned
    /// unchanged.
    /// </summary>
    public bool DB_Save_Regulatory_Limit(DC_SaveRegulatoryLimit[] I_UdtFX_RegulatoryData)
    {
        try
        {

            return LimitSetUp_DB.GetInstance().DB_Save_Regulatory_Limit(I_UdtFX_RegulatoryData);

        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// blnIsLog is forwarded to choose which limit details the data layer reads. Null means none
    /// were found.
    /// </summary>
    public GetLimitDetailsResponse[] IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(bool blnIsLog)
    {
        DataTable Dt = null;
        try
        {
            Dt = LimitSetUp_DB.GetInstance().DB_IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(blnIsLog);
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<GetLimitDetailsResponse>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Overload of the data-layer DB_Get_RegulatoryLimit by argument types. This one takes the
    /// aggregate id and mode flag, not the nine filter strings.
    /// </summary>
    public GetRegulatoryLimitResponse[] Get_RegulatoryLimit(string Agg_ID, bool isREG_Normal_Mode)
    {
        DataTable Dt = null;
        try
        {
            Dt = LimitSetUp_DB.GetInstance().DB_Get_RegulatoryLimit(Agg_ID, isREG_Normal_Mode);
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<GetRegulatoryLimitResponse>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Log counterpart of Get_RegulatoryLimit with the same arguments, mapped to the log contract.
    /// </summary>
    public GetRegulatoryLimitResponse_Log[] Get_RegulatoryLimit_Log(string Agg_ID, bool isREG_Normal_Mode)
    {
        DataTable Dt = null;
        try
        {
            Dt = LimitSetUp_DB.GetInstance().DB_Get_RegulatoryLimit_Log(Agg_ID, isREG_Normal_Mode);
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<GetRegulatoryLimitResponse_Log>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// No inputs. Returns consolidation type details, or null when there are none.
    /// </summary>
    public GetTypeDetailsResponse[] IXVITO_Regulatory_Consol_Type_Get_Type_Details()
    {
        DataTable Dt = null;
        try
        {
            Dt = LimitSetUp_DB.GetInstance().DB_IXVITO_Regulatory_Consol_Type_Get_Type_Details();
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<GetTypeDetailsResponse>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    #endregion
    #region Market parameter update_service
    /// <summary>
    /// Cross definitions filtered by asset type, active flag and search text. All three are passed
    /// as strings.
    /// </summary>
    public DCGetCrossDefDetails[] Get_CrossDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString)
    {
        try
        {
            DataTable Dt = DB_Market_Parameter_Update.GetInstance().DB_Get_CrossDef_Details(I_AssetType, I_ActiveFlag, I_SearchString);
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<DCGetCrossDefDetails>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Two similarly named strings, strSaveAdditionalFieldInDCDDeals and
    /// strSaveAdditionalFieldsInDCDDeals, sit first and third. Keep their positions when calling.
    /// </summary>
    public bool Update_CrossDef_Details(string strSaveAdditionalFieldInDCDDeals, DCPairCrossDef[] I_udtCrossDef, string strSaveAdditionalFieldsInDCDDeals, int intIndex = 0)
    {
        try
        {
            // The caller's intIndex value is handed to the data layer as given.
            return DB_Market_Parameter_Update.GetInstance().DB_Update_CrossDef_Details(strSaveAdditionalFieldInDCDDeals, I_udtCrossDef, strSaveAdditionalFieldsInDCDDeals, intIndex);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// I_ColumnName is passed by ref down to the data layer, so whatever value that layer leaves in
    /// it is what the caller sees afterwards.
    /// </summary>
    public bool CrossDef_Check_Column_Exists(ref string I_ColumnName)
    {
        try
        {

            return DB_Market_Parameter_Update.GetInstance().DB_CrossDef_Check_Column_Exists(ref I_ColumnName);

        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Asset definitions with the same filter shape as Get_CrossDef_Details. Null means no table or
    /// no rows.
    /// </summary>
    public DCGetAssetDefDetails[] Get_AssetDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString)
    {
        try
        {
            System.Data.DataTable Dt = DB_Market_Parameter_Update.GetInstance().DB_Get_AssetDef_Details(I_AssetType, I_ActiveFlag, I_SearchString);
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<DCGetAssetDefDetails>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// I_strIUDTYPE and Rate_Interpolation_Basis go with the array to a single data-layer update,
    /// and the result is returned unchanged.
    /// </summary>
    public bool DB_Update_AssetDef_Details(DCAssetDef_Details[] I_udtAssetDef, string I_strIUDTYPE, bool Rate_Interpolation_Basis)
    {
        try
        {

            return DB_Market_Parameter_Update.GetInstance().DB_Update_AssetDef_Details(I_udtAssetDef, I_strIUDTYPE, Rate_Interpolation_Basis);

        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    #endregion
    #region Volatility editor
    public DCGetVolsWithSmile2[] GetVolsWithSmile(string pair, string strccy1, string strccy2, string StrVolUseBidAskPremiumSpread, string AppMode, string strg_ID_2)
    {
        try
        {
            // Unlike the other readers, this one has no null or row-count check, so an empty
            // result comes back as an empty array rather than null. Callers of the smile grid
            // should not test for null to detect "no data".
            return DB_Volatility_Editor.GetInstance().GetVolsWithSmile(pair, strccy1, strccy2, StrVolUseBidAskPremiumSpread, AppMode, strg_ID_2).ToList<DCGetVolsWithSmile2>().ToArray();

        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Deletes a smile by pair, soft maturity and RSVID.
    /// </summary>
    public bool Delete_Voleditor(string strpair, string I_SoftMaturity, int RSVID)
    {

        try
        {
            return DB_Volatility_Editor.GetInstance().DB_Delete_Voleditor(strpair, I_SoftMaturity, RSVID);

        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Writes the smile audit entry. insertUpdateFlag is passed as a string and is read by the data
    /// layer.
    /// </summary>
    public bool RatesVolatilitySmile_log_AuditSQL(string Pair, string softmaturity, string insertUpdateFlag, int RSV_ID, string strUserID, string strCurrentHostIPAddress)
    {

        try
        {
            return DB_Volatility_Editor.GetInstance().RatesVolatilitySmile_log_AuditSQL(Pair, softmaturity, insertUpdateFlag, RSV_ID, strUserID, strCurrentHostIPAddress);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    /// <summary>
    /// Source list for the volatility editor. Null means no table or no rows.
    /// </summary>
    public CVPair[] DB_Get_Source()
    {

        try
        {
            DataTable Dt = DB_Volatility_Editor.GetInstance().DB_Get_Source();
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<CVPair>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Currency combo values for the given asset type. Null means no table or no rows.
    /// </summary>
    public CVPair[] DB_FillCurrencyCombo(string strAssetType)
    {
        try
        {
            DataTable Dt = DB_Volatility_Editor.GetInstance().DB_FillCurrencyCombo(strAssetType);
            if ((Dt != null))
            {
                if (Dt.Rows.Count > 0)
                {
                    return Dt.ToList<CVPair>().ToArray();
                }
                else {

                    return null;
                }
            }
            else {
                return null;
            }
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// strAddEdit is passed by ref to the data layer and may come back changed; callers read it
    /// after the call. Both StrGlobal_Server_Date and Global_Server_Date are forwarded unchanged
    /// and in this order, so argument position matters when editing the signature.
    /// </summary>
    public bool InsertVolsWithSmile(string strpair, string Todate, ref string strAddEdit, System.Data.DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string StrGlobal_Server_Date, string AppMode, string strUserID, string strCurrentHostIPAddress, int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread)
    {
        try
        {

            return DB_Volatility_Editor.GetInstance().InsertVolsWithSmile(strpair, Todate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread, I_datagrid, TimeStampBy, StrGlobal_Server_Date, AppMode, strUserID, strCurrentHostIPAddress, strEntityID, Global_Server_Date, strSaveDefaultValueInBidAskSpread);

        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);

        }
    }
    /// <summary>
    /// Same ref contract on strAddEdit as the insert path. The parameter order here differs from
    /// InsertVolsWithSmile (entity and AppMode are swapped in position), so keep each call matched
    /// to its own data-layer signature.
    /// </summary>
    public bool DB_Update_Voleditor(string strpair, string StrTodate, ref string strAddEdit, System.Data.DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string strUserID, string strCurrentHostIPAddress, string Global_Server_Date, int StrEntityID, string AppMode, string strSaveDefaultValueInBidAskSpread)
    {
        try
        {
            return DB_Volatility_Editor.GetInstance().DB_Update_Voleditor(strpair, StrTodate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread, I_datagrid, TimeStampBy, strUserID, strCurrentHostIPAddress, Global_Server_Date, StrEntityID, AppMode, strSaveDefaultValueInBidAskSpread);
        }
        catch ( Exception ex)
        {
            throw new PelroRioServiceException(ex);
        }
    }
    #endregion

}
