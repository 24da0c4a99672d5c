/*
 * Declares the WCF service contract for saving and reading RFQs, deals, note masters, package
 * pricer records and trade import tracking rows, along with a handful of single-value lookups.
 * Only members marked [OperationContract] become callable operations. The interface holds no state
 * and fixes no call order, so any rule about sequencing, locking or validation lives in the class
 * that implements it. Most keys cross the wire as strings, although PQR_ID is a long in the
 * package save methods and a string in the package getters.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// Without Name or Namespace set on the attribute, WCF derives the contract name from the
    /// interface name, so renaming the interface changes the contract clients bind to.
    /// </summary>
    [ServiceContract]
    public interface IDCDSaveData
    {
        /// <summary>
        /// The whole RFQ arrives as one XML string, so the contract imposes no structure on it. The
        /// long result is the only value handed back to the caller.
        /// </summary>
        [OperationContract]
        long SaveDCDRFQ(string RFQXML, string productcode, string mode, string productid);

        [OperationContract]
        DC_CheckDuplicateDeal PELRORIO_CLSFUN_CheckDuplicateDeal(string EntityID, string LoginID, string DCD_RFQ_ID);


        [OperationContract]
        bool RollOver_Update_ParentDeal(string iParentDealId, string UserID);

        [OperationContract]
        DC_Note_Master[] Get_Note_Data(string notemasterid);


        /// <summary>
        /// Takes twelve parameters with no defaults. String flags such as
        /// AutoGenOptionExportDetailsYN sit next to a typed Boolean ISDeal and int iNoteMasterId,
        /// so each flag's encoding depends on its declared type.
        /// </summary>
        [OperationContract]
        DC_SaveDeal DB_Save_Deals_V2(string sDealsXSD, string sDealsFXXSD, string LegCount, String AutoGenOptionExportDetailsYN, string SaveAdditionalFields, String OptionExportCustomerPremiumValue, string EntityID, string UserID, string sReferenceNoPrefix, int iNoteMasterId, Boolean ISDeal, string strRemarks);






        [OperationContract]
        string Get_Note_Deals(string Note_masterId);
        [OperationContract]
        DC_note_Data Get_Note_Master_Data(string Note_masterId);
        [OperationContract]
        string getnoteM(string notemasterid);
        [OperationContract]
        string getnoteD(string notemasterid);

        /// <summary>
        /// Get_Note_Deals_Data and GetNote_Deals_Data differ only by an underscore. WCF keys
        /// operations by name, so they are two separate operations and a client must call the exact
        /// spelling.
        /// </summary>
        [OperationContract]
        string Get_Note_Deals_Data(string Note_masterId);
        [OperationContract]
        string GetNote_Deals_Data(string Note_masterId);


        [OperationContract]
        bool DB_Update_DCDRFQ_STATUS(string NewRFQStatus, string DCDRFQId, string DealNum);

        [OperationContract]
        bool Set_ComplianceDetails(string ComplianceUpdFor, string RFQIDorDEALNO, string LoginID, string EntityID);

        [OperationContract]
        DC_Leg_Details[] DB_Get_Leg_Details(string DCDRFQID, string FXORFQID);

        [OperationContract]
        DC_CustDetails[] DB_Get_Customer_Details(string FMID);

        [OperationContract]
        string GetCustomerCIFbyCustID(string CustomerID);

        /// <summary>
        /// Unlike most members here, the RFQ key is typed as long while the payload is an XML
        /// string.
        /// </summary>
        [OperationContract]
        string Save_PriceLog_WithNoteMastrID(string strXML, long RDFQID);

        [OperationContract]
        bool Save_RouteToDealerRFQ(string sDealLifeCycleXSD, string DCDRFQID, string Note_Master_ID, string UserID);

        [OperationContract]
        bool GetPriceButtonProperty(string sNoteMasterId);

        [OperationContract]
        DC_Resp_KYCTokenID GetKYCTokenID(DC_Req_SaveKYCTokenDetails oReq);

        [OperationContract]
        DC_PackagePricerSave Save_PackagePricer(string XMLSettings, string XMLPackageLegs, long PQR_ID, long legCount, string PQR_Caption, DateTime CreatedAt, string CreatedBy);


        [OperationContract]
        DC_PackagePricerMaster[] Get_PackagePricer_master(string CreatedBy, string PQR_ID, string FromDate, string ToDate, string IgnoreDateFlag);

        [OperationContract]
        DC_PackagePricerSettings[] Get_PackagePricer_Settings(string PQR_ID);


        [OperationContract]
        DC_PackagePricerLegs[] Get_PackagePricer_Legs(string PQR_ID);


        [OperationContract]
        bool UpdatePackagePremium(string PQR_ID, DC_PackagePricerLegsInput[] oPackageLegs);

        /// <summary>
        /// Takes the same header fields as Save_PackagePricer and returns the same
        /// DC_PackagePricerSave type. The difference is that legs arrive as a typed
        /// DC_PackagePricerLegsInput array instead of an XML string.
        /// </summary>
        [OperationContract]
        DC_PackagePricerSave Save_PackagePricer_UDT(string XMLSettings, DC_PackagePricerLegsInput[] oPackageLegs, long PQR_ID, long legCount, string PQR_Caption, DateTime CreatedAt, string CreatedBy);


        [OperationContract]
        bool SaveRequiredInfoForTradeBooking(DC_SaveInfoRequiredForTradeBooking ObjReq);

        [OperationContract]
        string GetLegSummary(string BSdirection, string ccypair, string Ccy2OptionType, string Invccy, string Notional, string OptionType, string CallPut);

        [OperationContract]
        DC_PackagePricerSettings[] Get_PackagePricer_DefaultSettings();

        [OperationContract]

        bool DB_Save_TradeRecommendation(string RFQID, int NoteMasterID, string UserID);

        [OperationContract]
        bool UpdatePackagePricerDefaultSettings(DC_PackagePricerSettings oPackageDefaultSettings);


        /// <summary>
        /// Without [OperationContract] this member is not part of the WCF contract. Clients of the
        /// service cannot call it; only code that holds the implementing object can.
        /// </summary>
        bool DeletePackage(long PQR_ID);

        [OperationContract]
        string Cancel_Trade(string ExternalTradeRef, string product);

        [OperationContract]
        DC_Exercise_Trade Exercise_Trade(string ExternalTradeRef,string Event, string product, string dir);

        [OperationContract]
        string GetClientType(string StrCIF,string StrFMID);

        [OperationContract]
        string GetCurrentSpotRate(string StrCcy, string StrCcy2);

        [OperationContract]
        string GetEntityID(string StrEntityCode);

        [OperationContract]
        Boolean SaveFXDAdditionalFields(DC_Note_Master oReq, string DealNo);

        [OperationContract]
        bool SaveBrarariaTrade_ImportTracking(string ExtMsgId, string ExtRefNumber, string MMMsgId, string MMRefNumber, string ErrorMessage, string ErrorCode, string Event);


        /// <summary>
        /// Arguments are in a different order from SaveBrarariaTrade_ImportTracking: MMRefNumber
        /// comes first and ExtRefNumber fourth. Because every parameter is a string, swapping two
        /// of them still compiles.
        /// </summary>
        [OperationContract]
        bool UpdateBrarariaTrade_ImportTracking(string MMRefNumber, string ErrorCode, string ErrorMessage, string ExtRefNumber,string Event);

        [OperationContract]
        Boolean SaveRemark(String remark, String NMID);

        [OperationContract]
        string GetDealerID(string PSID);


        [OperationContract]
        Boolean UpdateExerciseType_Unwinde(string oldDealNoteMaster, string newDealTradeNumber, string strExerciseType);
        [OperationContract]
        bool UnLockNoteMasterIDForDI(string NoteMasterID, string LoginID);
        [OperationContract]
        string GetMetalNonMetal(string CCyCode);



        [OperationContract]
        bool UpdateNoteMasterForUwind(string Note_Master_ID);

        [OperationContract]
        string GetPP_ID(string PP_Name);
        [OperationContract]
        string Get_PointShift(string CCyPair);

        #region Brararia trade status tracking
        [OperationContract]
        bool checkCustomerEntityForDecisionMaker(string customerID, string DealerName, string entityID);
        [OperationContract]
        string getBookingCenter(string entityID);
        [OperationContract]
        string checkSabreTradeID(string SaberID);
        [OperationContract]
        string checkTradeID(string FiniqtradeNo, string SaberID);


        /// <summary>
        /// Returns the same DC_Exercise_Trade type as Exercise_Trade but takes only the external
        /// trade reference.
        /// </summary>
        [OperationContract]
        DC_Exercise_Trade BrarariaKnockOut(string ExternalTradeRef);
        #endregion

        #region
        /// <summary>
        /// Takes one config name and returns one string, so any lookup or typing of the value is
        /// left to the caller.
        /// </summary>
        [OperationContract]
        string GetConfigValue(string ConfigName);

        #endregion
    }
}
