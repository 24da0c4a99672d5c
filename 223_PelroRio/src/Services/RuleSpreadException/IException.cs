/*
 * A WCF service contract for rule spread exceptions. One query returns the exception rows for an
 * entity, product, dealer, currency, book and band mode. A set of lookup operations return arrays
 * of data contracts for filling selection lists. Three operations insert, update or delete quote
 * validity time data and report the outcome as a bool. Each method marked OperationContract is
 * part of the wire contract, so renaming it or changing its parameters changes what clients must
 * send.
 */
using System.ServiceModel;
using PelroRio.Services.RuleSpread.DataContract;

namespace PelroRio.Services.RuleSpreadException
{
    /// <summary>The rule exception service's contract, written from its service class RuleSpreadException (the contract was not among the part's files).</summary>
    [ServiceContract]
    public interface IException
    {
        /// <summary>
        /// The feature flags travel as strings, while p_blnColExists is a bool that the caller
        /// works out and passes in.
        /// </summary>
        [OperationContract]
        DC_Select_Exception[] SelectException(string strCustomerLoadForNonLRC, string Entity_ID, string I_ProductCode, string I_DealerCode, string I_DepCcy, string I_BkCode, string I_BandMode, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strValidateCustomerDormancyPeriod, bool p_blnColExists);

        [OperationContract]
        DC_FillCustomerControl[] FillCustomerControl(long I_vntEntity_Id);

        [OperationContract]
        DC_FillAssetsPairControl[] FillAssetsPairControl(string Code);

        [OperationContract]
        DC_GetAll_CustomerGroup[] GetAllCustomerGroup(long I_vntEntity_Id);

        /// <summary>
        /// The entity is passed here as a string, whereas FillCustomerControl and most of the list
        /// lookups take it as a long, so callers must convert it to match each signature.
        /// </summary>
        [OperationContract]
        DC_FillNotionalband[] FillNotionalband(string I_vntEntity_Id, string strproduct, string strUseProductBasedNotionalTier);

        [OperationContract]
        DC_FillMaturityBand[] FillMaturityBand(string I_vntEntity_Id, string strProduct, string strUseProductBasedMaturityTier);

        [OperationContract]
        DC_Fill_User_Combo[] FillUserCombo(long l_EntityID);

        [OperationContract]
        DC_Fill_CounterParty_Combo[] FillCounterPartyCombo(long l_EntityID);

        [OperationContract]
        DC_Fill_UserGroup_Combo[] FillUserGroup_Combo(long l_EntityID);

        [OperationContract]
        DC_FillTrader_Combo[] FillTraderCombo(long l_EntityID);

        [OperationContract]
        DC_FillTraderGroup_Combo[] FillTraderGroupCombo(long l_EntityID);

        [OperationContract]
        DC_FillLoginUser[] FillLoginUser(long l_EntityID);

        [OperationContract]
        DC_FillLoginUserGroup[] FillLoginUserGroup(long l_EntityID);

        [OperationContract]
        DC_FillTradeBookCode[] FillTradeBookCode(string I_vntEntity_Id, string I_BookKey);

        [OperationContract]
        DC_Get_ProductCode[] GetProductCode(string strProduct);

        [OperationContract]
        DC_Get_LocationName[] Get_LocationName(string strLocationName);

        /// <summary>
        /// This operation, like FillAssetsControl and FillDealerType, takes no entity or other
        /// filter.
        /// </summary>
        [OperationContract]
        DC_Get_RateSet_Details[] GetRateSetDetails();

        [OperationContract]
        DC_FillDeltaBand[] FillDeltaBand(long I_vntEntity_Id, string strproduct);

        [OperationContract]
        DC_FillTimeBand[] FillTimeBand(long I_vntEntity_Id);

        [OperationContract]
        bool ExceptionInsertQuoteValidityTimeData(GrdExeptionInsertUpdateColumn drproduct, string I_BandMode, long l_EntityID, string strProductCode, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strShowRoutetoDealerOnRuleException);

        /// <summary>
        /// The update identifies its row by the int I_RuleId alongside the long entity id, and it
        /// takes two bool flags from the caller.
        /// </summary>
        [OperationContract]
        bool ExceptionUpdateQuoteValidityTimeData(GrdExeptionInsertUpdateColumn drproduct, int I_RuleId, string I_BandMode, long L_EntityId, string strProduct, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, bool p_blnCouterpartyIdExists, bool p_blnColExists, string strShowRoutetoDealerOnRuleException);

        /// <summary>
        /// The row to delete is named by I_QVTID, which is passed as a string.
        /// </summary>
        [OperationContract]
        bool DeleteExceptionQuoteValidityTime(GrdExeptionInsertUpdateColumn drproduct, long l_EntityId, string I_QVTID, string I_BandMode);

        [OperationContract]
        DC_FillAssetsControl[] FillAssetsControl();

        [OperationContract]
        DC_FillDealerType[] FillDealerType();
    }
}
