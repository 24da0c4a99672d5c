/*
 * Carries a set of configuration values under the Customer_Group_Mapping contracts as a single
 * data contract with no logic. Every member except CurrentEntityId is a string, so each setting
 * travels as text and arrives as null when the sender omits it. No member has an Order, so the
 * serializer writes members in ordinal name order. Ordinal order puts the capitalized names ahead
 * of all s-prefixed ones. Any meaning of a value is decided by the code that fills and reads this
 * object.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    /// <summary>
    /// With no Name argument, the contract name is the class name. The contract namespace is
    /// derived from PelroRio.DataContracts.Customer_Group_Mapping, so renaming or moving the class
    /// changes what clients see.
    /// </summary>
    [DataContract()]
    public class ConfigVariable_Data
    {
        /// <summary>
        /// This is the only numeric member. It is a long that deserializes as 0 when absent, so 0
        /// cannot be told apart from a missing value.
        /// </summary>
        [DataMember()]
        public long CurrentEntityId
        {
            get;
            set;
        }

        /// <summary>
        /// Worked ordering: AutoCreateCustomerGroupOnAccountCreation,
        /// CaptureAIOAccountNoInCustomerSetup and CurrentEntityId come first, because uppercase
        /// letters precede lowercase 's'. Among those, 'Ca' precedes 'Cu'. After them come the
        /// s-prefixed members, starting with sAllowCrossEntityLRMapping.
        /// </summary>
        [DataMember]
        public string sEnableCrossEntityStaticSetup
        {
            get;
            set;
        }

        [DataMember]
        public string sCustomerLayoutType
        {
            get;
            set;
        }

        [DataMember]
        public string sExportToExcelPath
        {
            get;
            set;
        }
        
        [DataMember]        
        public string sExcelLaunchSaveOption
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableCustomerRMMapHistory
        {
            get;
            set;
        }

        [DataMember()]
        public string sStoreIDFieldsInLRCMappingTables
        {
            get;
            set;
        }

        [DataMember()]
        public string sAutoRefreshLRCForNewCustomer
        {
            get;
            set;
        }

        [DataMember]
        public string sOptionCounterpartyLinkType
        {
            get;
            set;
        }

		[DataMember()]
		public string sCaptureCityAsLocationInBookSetup
        {
            get;
            set;
        }
        
        [DataMember()]
        public string sMandatoryBookOwner
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableDuplicateStaffIdValidation
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableSalesAndSharedDistribution
        {
            get;
            set;
        }

        [DataMember()]
        public string sValidateSalesIDInDealerRMSetup
        {
            get;
            set;
        }

        [DataMember()]
        public string sCheckRMDealOrderReference
        {
            get;
            set;
        }

        [DataMember()]
        public string sLicensee
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableMainRMGroupHistory
        {
            get;
            set;
        }

        [DataMember()]
        public string sInsertAuditTrailForAutoLRCMapping
        {
            get;
            set;
        }

        [DataMember()]
        public string sAutoRefreshLRCConfirmationMessage
        {
            get;
            set;
        }

        [DataMember()]
        public string sDelayAutoMappingInRMGrouping
        {
            get;
            set;
        }

        /// <summary>
        /// This member differs from sDelayAutoMappingInRMGrouping only by the RC in its name. The
        /// two are independent members with separate values.
        /// </summary>
        [DataMember()]
        public string sDelayAutoRCMappingInRMGrouping
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableGroupBasedAutoLRMap
        {
            get;
            set;
        }

        [DataMember()]
        public string sAutoRefreshLRCForNewRM
        {
            get;
            set;
        }

        [DataMember()]
        public string sShowDeactivatedRMsInMappingList
        {
            get;
            set;
        }

        [DataMember()]
        public string sRMGroupSetupDisplayOrderKey
        {
            get;
            set;
        }

        [DataMember()]
        public string sAllowCrossEntityLRMapping
        {
            get;
            set;
        }

        [DataMember()]
        public string sCustomerLoadForNonLRC
        {
            get;
            set;
        }

        [DataMember()]
        public string sDisableMMCustomerToRMMapping
        {
            get;
            set;
        }

        [DataMember()]
        public string sLoginDefaultSettingHideBook
        {
            get;
            set;
        }

        [DataMember()]
        public string sLoginDefaultSettingHideCustomer
        {
            get;
            set;
        }

        [DataMember()]
        public string sShowAuthorizedLoginsInDefaultSetting
        {
            get;
            set;
        }

        /// <summary>
        /// This is a separate member from sEnableCrossEntityStaticSetup. The shared prefix does not
        /// link their values.
        /// </summary>
        [DataMember()]
        public string sEnableCrossEntityStaticSetupLDS
        {
            get;
            set;
        }

        [DataMember()]
        public string sUpdateLatestARMCodeInCustomerSetup
        {
            get;
            set;
        }

        /// <summary>
        /// This member and sCaptureAIOAccountNoInCustomerSetup further down are two distinct wire
        /// members. Setting one leaves the other null, and each is read only under its own name.
        /// </summary>
        [DataMember()]
        public string CaptureAIOAccountNoInCustomerSetup
        {
            get;
            set;
        }

        [DataMember()]
        public string sShowRMIdAndTLTIdOnCustomerGroupMap
        {
            get;
            set;
        }

        [DataMember()]
        public string sCaptureSeparateCGMassMarketInCustGroupSetup
        {
            get;
            set;
        }

        /// <summary>
        /// This is distinct from sAutoCreateCustomerGroupOnAccountCreation further down. The two
        /// names serialize as separate elements, and a client that sends only one leaves the other
        /// null.
        /// </summary>
        [DataMember()]
        public string AutoCreateCustomerGroupOnAccountCreation
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableCustomerGroupMakerChecker
        {
            get;
            set;
        }

        [DataMember()]
        public string sCollateralEnableAuditTrail
        {
            get;
            set;
        }

        [DataMember()]
        public string sCollateralCaptureDeleteAction
        {
            get;
            set;
        }

        /// <summary>
        /// Although it shares a name stem with CaptureAIOAccountNoInCustomerSetup, ordinal name
        /// ordering places this member after every capitalized member.
        /// </summary>
        [DataMember()]
        public string sCaptureAIOAccountNoInCustomerSetup
        {
            get;
            set;
        }

        [DataMember()]
        public string sAutoCreateCustomerGroupOnAccountCreation
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableGroupBasedMapping
        {
            get;
            set;
        }

        [DataMember()]
        public string sShowCustomerGroupFilterInCustGroupSetUp
        {
            get;
            set;
        }

        [DataMember()]
        public string sCollateralEnableMakerChecker
        {
            get;
            set;
        }

        [DataMember()]
        public string sCaptureTargetFrequencyFieldsInRMSetup
        {
            get;
            set;
        }

        [DataMember()]
        public string sDisableDealerRMPhysicalDeletion
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnableAddressFieldInDealerRMSetup
        {
            get;
            set;
        }

        [DataMember()]
        public string sDisableGroupCodeInCustomerGroup
        {
            get;
            set;
        }

        [DataMember()]
        public string sCaptureCollateralCalculationFlagInCustGroupSetUp
        {
            get;
            set;
        }

        [DataMember()]
        public string sHideCustomerFilterOnViewStaticData
        {
            get;
            set;
        }

        [DataMember()]
        public string sCaptureLoginGroupToRMMapping
        {
            get;
            set;
        }

        [DataMember()]
        public string sCheckDualEntityCrossLRMapping
        {
            get;
            set;
        }

        /// <summary>
        /// sDealerRMNameLabel and sDealerRMLongNameLabel are passed through as text. Nothing in
        /// this contract checks or limits their content.
        /// </summary>
        [DataMember()]
        public string sDealerRMNameLabel
        {
            get;
            set;
        }

        [DataMember()]
        public string sDealerRMLongNameLabel
        {
            get;
            set;
        }

        [DataMember()]
        public string sEnablePrimaryRMGroupMapping
        {
            get;
            set;
        }

    }
}
