/*
 * Customer setup settings are read lazily from PELRORIO_ENTITY_CONFIG, and in a few getters from
 * PELRORIO_INI_READER, then cached as strings on one shared object per entity. Instance(EntityID)
 * returns a static object and replaces it with a new, empty one whenever a different entity id is
 * requested, so every cached value belongs to the entity last asked for. Each getter treats an
 * empty backing field as not yet loaded and fetches its config key. Most flag getters then keep
 * one upper-cased character through Substring(1, 1); others keep the whole text, and some fill in
 * a default or override the value from another setting. Several getters read other properties,
 * such as ConcatPANToCustomerName reading CustomerLayoutType and CaptureCustomerExternalId reading
 * CustomerAccountUniquenessMethod, which reads ValidateDocTypeAndDocIdInCustomerSetup. One getter
 * reads another's backing field directly, so the order of reads can change results.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
	/// <summary>
	/// Each instance field carries [DataMemberAttribute], so a serialized object includes every
	/// cached string as it stands at that moment, including "" for settings that have not been read
	/// yet.
	/// </summary>
	[DataContract]
	internal class Customer_Settings
	{
		/// <summary>
		/// The constructor sets every string field to "", and the getters use "" to mean not
		/// loaded. Getters that keep the full config text leave "" in place when configuration
		/// returns nothing, so they fetch again on every read. Getters that apply Substring(1, 1)
		/// end with exactly one character or throw, so a successful load happens once per object.
		/// </summary>
		[DataMemberAttribute]
		private string sMasterDateFormat;
		[DataMemberAttribute]
		private string sAllowJointAccount;
		[DataMemberAttribute]
		private string sMaxNoOfJointAcc;
		[DataMemberAttribute]
		private string sAllowTaxDef;
		[DataMemberAttribute]
		private string sDefaultCountryCode;
		[DataMemberAttribute]
		private string sUseCustomerTypes;
		[DataMemberAttribute]
		private string sAllowMultipleDocId;
		[DataMemberAttribute]
		private string sCustomerMasterCodeLabel;
		[DataMemberAttribute]
		private string sCustomerMasterCodeMandatory;
		[DataMemberAttribute]
		private string sCustomerMasterCodeLength;
		[DataMemberAttribute]
		private string sUseDocumentTypes;
		[DataMemberAttribute]
		private string sAllowMultipleTaxRatesPerCustomer;
		[DataMemberAttribute]
		private string sAllowCustomerLevelOptionCutEditing;
		[DataMemberAttribute]
		private string sCheckCustomerResidencyForTaxRate;
		[DataMemberAttribute]
		private string sUseSixCharacterModuleNames;
		[DataMemberAttribute]
		private string sEnableCustomerSignatories;
		[DataMemberAttribute]
		private string sAllowCustomerMultiTaxOverride;
		[DataMemberAttribute]
		private string sEnableDoubleByteInputUsingExcel;
		[DataMemberAttribute]
		private string sCustomerDetailsPrimaryGroupAllowUpdate;
		[DataMemberAttribute]
		private string sEnableDSRCaptureAtCustomerLevel;
		[DataMemberAttribute]
		private string sAllowVerifiedCustomerEdit;
		[DataMemberAttribute]
		private string sAllowCustomerProductMapping;
		[DataMemberAttribute]
		private string sEnableCustomerAccountHolderLookup;
		[DataMemberAttribute]
		private string sConcatPANToCustomerName;
		[DataMemberAttribute]
		private string sAutoVerifyCustomerAccount;
		[DataMemberAttribute]
		private string sEnableAdvancedCustomerMetaDataSetup;
		[DataMemberAttribute]
		private string sAdditionalFieldsInCustomerSetup;
		[DataMemberAttribute]
		private string sDefaultCustomerCodeToAccountName;
		[DataMemberAttribute]
		private string sDisableOptionCutAtAccountLevel;
		[DataMemberAttribute]
		private string sUseDefaultJointAccountNameSeparator;
		[DataMemberAttribute]
		private string sUseDefaultPrintNameGenerationLogic;
		[DataMemberAttribute]
		private string sFilterWithinEntityBasedOn;
		[DataMemberAttribute]
		private string sFilterWithinEntityValue;
		[DataMemberAttribute]
		private string sValidateAccountNameRelationship;
		[DataMemberAttribute]
		private string sCheckCustTypeInAccountNameValidation;
		[DataMemberAttribute]
		private string sAllowBackDatedSuitabilityDate;
		[DataMemberAttribute]
		private string sLicensee;
		[DataMemberAttribute]
		private string sCaptureCustomerSubStatus;
		[DataMemberAttribute]
		private string sCustomerAgreementNumberLabel;
		[DataMemberAttribute]
		private string sCustomerAccountUniquenessMethod;
		[DataMemberAttribute]
		private string sAccountNameEditableInCustomerSetup;
		[DataMemberAttribute]
		private string sPrintNameEditableInCustomerSetup;
		[DataMemberAttribute]
		private string sSaveAdditionalCustomerDetails;
		[DataMemberAttribute]
		private string sCaptureCustomerResidency;
		[DataMemberAttribute]
		private string sCaptureCustomerExternalId;
		[DataMemberAttribute]
		private string sOptionCutLocation;
		[DataMemberAttribute]
		private string sOptionCutTime;
		[DataMemberAttribute]
		private string sAllowMultipleCONSOLCustomers;
		[DataMemberAttribute]
		private string sAllowMultiplePROXYCustomers;
		[DataMemberAttribute]
		private string sCaptureCustomerSuitabilityDate;
		[DataMemberAttribute]
		private string sEnableCustomerRMMapHistory;
		[DataMemberAttribute]
		private string sEnableFiveNamesInJointAccount;
		[DataMemberAttribute]
		private string sUnverifyCustomerOnActivationChange;
		[DataMemberAttribute]
		private string sCustomerVerificationSource;
		[DataMemberAttribute]
		private string sAllowSameUserToVerifyCustomer;
		[DataMemberAttribute]
		private string sEnableAccreditedInvestorFlag;
		[DataMemberAttribute]
		private string sUseUniqueCINAcrossEntities;
		[DataMemberAttribute]
		private string sEnableQBasedAuditTrail;
		[DataMemberAttribute]
		private string sCaptureCustomerReturnMailAlert;
		[DataMemberAttribute]
		private string sCustomerExternalIdLabel;
		[DataMemberAttribute]
		private string sShowTransactionSummaryInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureCustomerSCCode;
		[DataMemberAttribute]
		private string sAccountNumberValidationMethod;
		[DataMemberAttribute]
		private string sValidateCustomerAccountNumber;
		[DataMemberAttribute]
		private string sHideDeactivatedCheckBoxOnCustomerSetup;
		[DataMemberAttribute]
		private string sEnableSameValueCheckForARMandRM;
		[DataMemberAttribute]
		private string sCaptureProfileExternalId;
		[DataMemberAttribute]
		private string sCaptureOptionalFieldsInAccountSetup;
		[DataMemberAttribute]
		private string sCaptureDynamicAlertReasonForAccount;
		[DataMemberAttribute]
		private string sCaptureEmailIdInAccountSetup;
		[DataMemberAttribute]
		private string sAllowDuplicateExternalIdWithinSameEntity;
		[DataMemberAttribute]
		private string sAllowIndividualSettlementInfoVerification;
		[DataMemberAttribute]
		private string sUnverifyCustomerOnCustomerEdit;
		[DataMemberAttribute]
		private string sValidateCustomerAgeAndFirstDCDDealNo;
		[DataMemberAttribute]
		private string sValidateRiskDeclarationFields;
		[DataMemberAttribute]
		private string sEnableCrossEntityStaticSetup;
		[DataMemberAttribute]
		private string sEnableCustomerIssuerMapping;
		[DataMemberAttribute]
		private string sStoreIDFieldsInLRCMappingTables;
		[DataMemberAttribute]
		private string sCaptureExtraFieldsInCustomerSetup;
		[DataMemberAttribute]
		private string sAllowDynamicCustomerProductMapping;
		[DataMemberAttribute]
		private string sAutoMapAllProductsToCustomer;
		[DataMemberAttribute]
		private string sIncludePelroRioDefaultMailingCodes;
		[DataMemberAttribute]
		private string sEnableAdditionalFieldsInCustomerProfile;
		[DataMemberAttribute]
		private string sValidateNonIndividualAccountHolder;
		[DataMemberAttribute]
		private string sValidateIndividualAccountHolder;
		[DataMemberAttribute]
		private string sUseAdvancedAuditTrailLogicInCustomerProfile;
		[DataMemberAttribute]
		private string sAccountHolderNameEditableInCustomerProfile;
		[DataMemberAttribute]
		private string sAutoVerifyAccountHolder;
		[DataMemberAttribute]
		private string sAutoAuthorizeCustProfile;
		[DataMemberAttribute]
		private string sAutoExportAccountHolders;
		[DataMemberAttribute]
		private string sShowReadOnlyCustomerProfileSetup;
		[DataMemberAttribute]
		private string sShowExtendedAHNameFieldWidth;
		[DataMemberAttribute]
		private string sIndividualAccountHolderMinimumAge;
		[DataMemberAttribute]
		private string sCaptureCustomerProfileReturnMailAlert;
		[DataMemberAttribute]
		private string sAH_Name_Edit_Log_FileName;
		[DataMemberAttribute]
		private string sMandatoryRelationshipPackageCode;
		[DataMemberAttribute]
		private string sUpdateELNTablesWhenAHNameChangedInCustomerProfile;
		[DataMemberAttribute]
		private string sCustomerLayoutType;
		[DataMemberAttribute]
		private string sAllowDuplicateCreditAccountNo;
		[DataMemberAttribute]
		private string sCaptureInternalExternalTypeInCustomerSetup;
		[DataMemberAttribute]
		private string sCounterpartyHierarchySetupInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureAIOAccountNoInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureCreditAccountNoInCustomerSetup;
		[DataMemberAttribute]
		private string sAllowCustomerProductMappingPhysicalDeletion;
		[DataMemberAttribute]
		private string sCustomerExternalIdMandatoryInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureCounterpartyCodeInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureEligibilityCheckFieldsOnCustomerProfile;
		[DataMemberAttribute]
		private string sCaptureGenerateSwiftMsgYNInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureCustomerAsPriceProvider;
		[DataMemberAttribute]
		private string sCaptureProfessionalInvestorFlagIncustomerSetup;
		[DataMemberAttribute]
		private string sCaptureHKMACustomerType;
		[DataMemberAttribute]
		private string sEnableCustomerEligibilityCheck;
		[DataMemberAttribute]
		private string sCaptureCustomerMultipleAddress;
		[DataMemberAttribute]
		private string sUseLimitStatusIndicatorForCustomer;
		[DataMemberAttribute]
		private string sMapCustomerToDefaultSchemeFromCustomerSetup;
		[DataMemberAttribute]
		private string sEnableAccountStatusToSubAccountStatusMapping;
		[DataMemberAttribute]
		private string sAutoCreateCustomerGroupOnAccountCreation;
		[DataMemberAttribute]
		private string sCaptureRemarksInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureCollateralFieldsInCustomerSetup;
		[DataMemberAttribute]
		private string sAllowECommerceCustomerSetup;
		[DataMemberAttribute]
		private string sECommerceLoginGroupName;
		[DataMemberAttribute]
		private string sEnableAdvancedAccountHolderMetaDataSetup;
		[DataMemberAttribute]
		private string sJointAccountNameSeparatorValue;
		[DataMemberAttribute]
		private string sValidateSSIInfoBeforeAccountVerification;
		[DataMemberAttribute]
		private string sValidateKYCInfoBeforeAccountVerification;
		/// <summary>
		/// The single object handed out by Instance. It is replaced, and all its cached strings are
		/// dropped, whenever Instance is called with an id different from CurrentEntityID.
		/// </summary>
		[DataMemberAttribute]
		private static Customer_Settings _instance;
		[DataMemberAttribute]
		private string sCaptureOtherContactInfoInCustomerSetup;
		[DataMemberAttribute]
		private string sStoreCountryCodeForRegCountryInCustomerProfile;
		[DataMemberAttribute]
		private string sAllowOneTimeSSIKYCSetup;
		[DataMemberAttribute]
		private string sEnableForeignAddressInCustomerProfileSetup;
		[DataMemberAttribute]
		private string sCaptureSuitabilityValidityPeriod;
		[DataMemberAttribute]
		private string sSuitabilityDateCheckInCustomerSetup;
		[DataMemberAttribute]
		private string sEnableAuditTrailOnAHNameChange;
		[DataMemberAttribute]
		private string sCaptureCustodianAcNoInCustomerSetup;
		[DataMemberAttribute]
		private string sCustodianAcNoMandatoryInCustomerSetup;
		[DataMemberAttribute]
		private string sDisallowAccountActivationInEditMode;
		[DataMemberAttribute]
		private string sAutoCreateCustGrpOnAccountCreationForIndividualOnly;
		[DataMemberAttribute]
		private string sCaptureStatementPrintName;
		[DataMemberAttribute]
		private string sAllowCustomerSchemeMapping;
		[DataMemberAttribute]
		private string sEnableGroupBasedKYCCheck;
		[DataMemberAttribute]
		private string sBackGroundColourTheme;
		[DataMemberAttribute]
		private string sCaptureSubAccountNoInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureExtraFieldsTREntityId;
		[DataMemberAttribute]
		private string sCaptureExtraFieldsCertifiedCCPYN;
		[DataMemberAttribute]
		private string sCaptureEBBSRelationshipNo;
		[DataMemberAttribute]
		private string sSpecialCharactersAllowedInEBBSNo;
		[DataMemberAttribute]
		private string sAutoExportCustomerAccountDetails;
		[DataMemberAttribute]
		private string sCaptureAddressSyncFlagInCustomerSetup;
		[DataMemberAttribute]
		private string sUpdateDealsOnCustomerNameChange;
		[DataMemberAttribute]
		private string sCustomerSearchByAccountNoInCustomerSetup;
		[DataMemberAttribute]
		private string sValidateDocTypeAndDocIdInCustomerSetup;
		[DataMemberAttribute]
		private string sAllowCustomerAccountMappingInCustomerSetup;
		[DataMemberAttribute]
		private string sHideMailingAddressOnCustomerAccountSetup;
		[DataMemberAttribute]
		private string sCopyLongNameInAccountNoInCustomerSetup;
		[DataMemberAttribute]
		private string sCapturePortfolioSetupInCustomerSetup;
		[DataMemberAttribute]
		private string sDCDMOD_EnableMultiPeriodTaxSetup;
		[DataMemberAttribute]
		private string sEnableMultiPeriodTaxSetupAtAccountLevel;
		[DataMemberAttribute]
		private string sShowCustomerEnquiryOnCustomerSetup;
		[DataMemberAttribute]
		private string sSaveCustomerCategoryValueSameAsVBInCustomerSetup;
		[DataMemberAttribute]
		private string sShowAgreementDateInCustomerSetup;
		[DataMemberAttribute]
		private string sCaptureHandPhoneInCustomerSetup;
		[DataMemberAttribute]
		private string sTransactionSummarySourceInCustomerSetup;
		[DataMemberAttribute]
		private string sAllowSpecialProcessingForMetalsInDCD;
		[DataMemberAttribute]
		private string sAllowedCustomerTransactionDormancyPeriod;
		[DataMemberAttribute]
		private string sCustomerTransactionDormancyPeriodInMonths;
		[DataMemberAttribute]
		private string sValidateAccountHoldersAge;
		[DataMemberAttribute]
		private string sAccountHoldersAge;
		[DataMemberAttribute]
		private string sTransactionSummaryModeInCustomerSetup;
		[DataMemberAttribute]
		private string sDisallowAccountVerificationInEditMode;
		[DataMemberAttribute]
		private string sShowHideCustomerGroupAsPerVBInCustomerSetup;
		[DataMemberAttribute]
		private string sRearrangeNonIndividualFieldsOnCustomerProfileSetup;
		[DataMemberAttribute]
		private string sCaptureResidentYNFlagOnCustomerProfileSetupForIXVITO;
		[DataMemberAttribute]
		private string sAccountNameLabelInCustomerSetup;
		[DataMemberAttribute]
		private string sDisplayIDTypeNoAsDocTypeNo;
		[DataMemberAttribute]
		private string sCaptureRiskLevelAndReasonOnCustomerSetup;
		[DataMemberAttribute]
		private string sHideNonIXVITOFieldsOnCustomerProfileAndAccountSetup;
		[DataMemberAttribute]
		private string sWebServicePath;
		/// <summary>
		/// Entity id passed to nearly every config lookup below. It starts at -1 and is overwritten
		/// by each constructor call. Because it is static, every Customer_Settings object reads the
		/// same id, so building an object directly with another id changes the entity that the
		/// shared instance's later lookups use.
		/// </summary>
		[DataMemberAttribute]
		private static long CurrentEntityID = -1;
		/// <summary>
		/// Records the entity id in the shared static and puts every backing field into the
		/// not-loaded state, so the first read of each property goes to configuration. The
		/// constructor is public, so it can be called without going through Instance.
		/// </summary>
		public Customer_Settings(long EntityID)
		{
			CurrentEntityID = EntityID;
			// The fields must start as "" and not null. The getters compare against "" and several
			// call Trim() on the field, so a null field would never load and Trim() would throw
			// NullReferenceException.
			this.sMasterDateFormat = "";
			this.sAllowJointAccount = "";
			this.sMaxNoOfJointAcc = "";
			this.sAllowTaxDef = "";
			this.sDefaultCountryCode = "";
			this.sUseCustomerTypes = "";
			this.sAllowMultipleDocId = "";
			this.sCustomerMasterCodeLabel = "";
			this.sCustomerMasterCodeMandatory = "";
			this.sCustomerMasterCodeLength = "";
			this.sUseDocumentTypes = "";
			this.sAllowMultipleTaxRatesPerCustomer = "";
			this.sAllowCustomerLevelOptionCutEditing = "";
			this.sCheckCustomerResidencyForTaxRate = "";
			this.sUseSixCharacterModuleNames = "";
			this.sEnableCustomerSignatories = "";
			this.sAllowCustomerMultiTaxOverride = "";
			this.sEnableDoubleByteInputUsingExcel = "";
			this.sCustomerDetailsPrimaryGroupAllowUpdate = "";
			this.sEnableDSRCaptureAtCustomerLevel = "";
			this.sAllowVerifiedCustomerEdit = "";
			this.sAllowCustomerProductMapping = "";
			this.sEnableCustomerAccountHolderLookup = "";
			this.sConcatPANToCustomerName = "";
			this.sAutoVerifyCustomerAccount = "";
			this.sEnableAdvancedCustomerMetaDataSetup = "";
			this.sAdditionalFieldsInCustomerSetup = "";
			this.sDefaultCustomerCodeToAccountName = "";
			this.sDisableOptionCutAtAccountLevel = "";
			this.sUseDefaultJointAccountNameSeparator = "";
			this.sUseDefaultPrintNameGenerationLogic = "";
			this.sFilterWithinEntityBasedOn = "";
			this.sFilterWithinEntityValue = "";
			this.sValidateAccountNameRelationship = "";
			this.sCheckCustTypeInAccountNameValidation = "";
			this.sAllowBackDatedSuitabilityDate = "";
			this.sLicensee = "";
			this.sCaptureCustomerSubStatus = "";
			this.sCustomerAgreementNumberLabel = "";
			this.sCustomerAccountUniquenessMethod = "";
			this.sAccountNameEditableInCustomerSetup = "";
			this.sPrintNameEditableInCustomerSetup = "";
			this.sSaveAdditionalCustomerDetails = "";
			this.sCaptureCustomerResidency = "";
			this.sCaptureCustomerExternalId = "";
			this.sOptionCutLocation = "";
			this.sOptionCutTime = "";
			this.sAllowMultipleCONSOLCustomers = "";
			this.sAllowMultiplePROXYCustomers = "";
			this.sCaptureCustomerSuitabilityDate = "";
			this.sEnableCustomerRMMapHistory = "";
			this.sEnableFiveNamesInJointAccount = "";
			this.sUnverifyCustomerOnActivationChange = "";
			this.sCustomerVerificationSource = "";
			this.sAllowSameUserToVerifyCustomer = "";
			this.sEnableAccreditedInvestorFlag = "";
			this.sUseUniqueCINAcrossEntities = "";
			this.sEnableQBasedAuditTrail = "";
			this.sCaptureCustomerReturnMailAlert = "";
			this.sCustomerExternalIdLabel = "";
			this.sShowTransactionSummaryInCustomerSetup = "";
			this.sCaptureCustomerSCCode = "";
			this.sAccountNumberValidationMethod = "";
			this.sValidateCustomerAccountNumber = "";
			this.sHideDeactivatedCheckBoxOnCustomerSetup = "";
			this.sEnableSameValueCheckForARMandRM = "";
			this.sCaptureProfileExternalId = "";
			this.sCaptureOptionalFieldsInAccountSetup = "";
			this.sCaptureDynamicAlertReasonForAccount = "";
			this.sCaptureEmailIdInAccountSetup = "";
			this.sAllowDuplicateExternalIdWithinSameEntity = "";
			this.sAllowIndividualSettlementInfoVerification = "";
			this.sUnverifyCustomerOnCustomerEdit = "";
			this.sValidateCustomerAgeAndFirstDCDDealNo = "";
			this.sValidateRiskDeclarationFields = "";
			this.sEnableCrossEntityStaticSetup = "";
			this.sEnableCustomerIssuerMapping = "";
			this.sStoreIDFieldsInLRCMappingTables = "";
			this.sCaptureExtraFieldsInCustomerSetup = "";
			this.sAllowDynamicCustomerProductMapping = "";
			this.sAutoMapAllProductsToCustomer = "";
			this.sIncludePelroRioDefaultMailingCodes = "";
			this.sEnableAdditionalFieldsInCustomerProfile = "";
			this.sValidateNonIndividualAccountHolder = "";
			this.sValidateIndividualAccountHolder = "";
			this.sUseAdvancedAuditTrailLogicInCustomerProfile = "";
			this.sAccountHolderNameEditableInCustomerProfile = "";
			this.sAutoVerifyAccountHolder = "";
			this.sAutoAuthorizeCustProfile = "";
			this.sAutoExportAccountHolders = "";
			this.sShowReadOnlyCustomerProfileSetup = "";
			this.sShowExtendedAHNameFieldWidth = "";
			this.sIndividualAccountHolderMinimumAge = "";
			this.sCaptureCustomerProfileReturnMailAlert = "";
			this.sAH_Name_Edit_Log_FileName = "";
			this.sMandatoryRelationshipPackageCode = "";
			this.sUpdateELNTablesWhenAHNameChangedInCustomerProfile = "";
			this.sCustomerLayoutType = "";
			this.sAllowDuplicateCreditAccountNo = "";
			this.sCaptureInternalExternalTypeInCustomerSetup = "";
			this.sCounterpartyHierarchySetupInCustomerSetup = "";
			this.sCaptureAIOAccountNoInCustomerSetup = "";
			this.sCaptureCreditAccountNoInCustomerSetup = "";
			this.sAllowCustomerProductMappingPhysicalDeletion = "";
			this.sCustomerExternalIdMandatoryInCustomerSetup = "";
			this.sCaptureCounterpartyCodeInCustomerSetup = "";
			this.sCaptureEligibilityCheckFieldsOnCustomerProfile = "";
			this.sCaptureGenerateSwiftMsgYNInCustomerSetup = "";
			this.sCaptureCustomerAsPriceProvider = "";
			this.sCaptureProfessionalInvestorFlagIncustomerSetup = "";
			this.sCaptureHKMACustomerType = "";
			this.sEnableCustomerEligibilityCheck = "";
			this.sCaptureCustomerMultipleAddress = "";
			this.sUseLimitStatusIndicatorForCustomer = "";
			this.sMapCustomerToDefaultSchemeFromCustomerSetup = "";
			this.sEnableAccountStatusToSubAccountStatusMapping = "";
			this.sAutoCreateCustomerGroupOnAccountCreation = "";
			this.sCaptureRemarksInCustomerSetup = "";
			this.sCaptureCollateralFieldsInCustomerSetup = "";
			this.sAllowECommerceCustomerSetup = "";
			this.sECommerceLoginGroupName = "";
			this.sEnableAdvancedAccountHolderMetaDataSetup = "";
			this.sJointAccountNameSeparatorValue = "";
			this.sValidateSSIInfoBeforeAccountVerification = "";
			this.sValidateKYCInfoBeforeAccountVerification = "";
			this.sCaptureOtherContactInfoInCustomerSetup = "";
			this.sStoreCountryCodeForRegCountryInCustomerProfile = "";
			this.sAllowOneTimeSSIKYCSetup = "";
			this.sEnableForeignAddressInCustomerProfileSetup = "";
			this.sCaptureSuitabilityValidityPeriod = "";
			this.sSuitabilityDateCheckInCustomerSetup = "";
			this.sEnableAuditTrailOnAHNameChange = "";
			this.sCaptureCustodianAcNoInCustomerSetup = "";
			this.sCustodianAcNoMandatoryInCustomerSetup = "";
			this.sDisallowAccountActivationInEditMode = "";
			this.sAutoCreateCustGrpOnAccountCreationForIndividualOnly = "";
			this.sCaptureStatementPrintName = "";
			this.sAllowCustomerSchemeMapping = "";
			this.sEnableGroupBasedKYCCheck = "";
			this.sBackGroundColourTheme = "";
			this.sCaptureSubAccountNoInCustomerSetup = "";
			this.sCaptureExtraFieldsTREntityId = "";
			this.sCaptureExtraFieldsCertifiedCCPYN = "";
			this.sCaptureEBBSRelationshipNo = "";
			this.sAutoExportCustomerAccountDetails = "";
			this.sCustomerSearchByAccountNoInCustomerSetup = "";
			this.sSpecialCharactersAllowedInEBBSNo = "";
			this.sUpdateDealsOnCustomerNameChange = "";
			this.sCaptureAddressSyncFlagInCustomerSetup = "";
			this.sValidateDocTypeAndDocIdInCustomerSetup = "";
			this.sAllowCustomerAccountMappingInCustomerSetup = "";
			this.sHideMailingAddressOnCustomerAccountSetup = "";
			this.sCopyLongNameInAccountNoInCustomerSetup = "";
			this.sCapturePortfolioSetupInCustomerSetup = "";
			this.sDCDMOD_EnableMultiPeriodTaxSetup = "";
			this.sEnableMultiPeriodTaxSetupAtAccountLevel = "";
			this.sShowCustomerEnquiryOnCustomerSetup = "";
			this.sSaveCustomerCategoryValueSameAsVBInCustomerSetup = "";
			this.sShowAgreementDateInCustomerSetup = "";
			this.sCaptureHandPhoneInCustomerSetup = "";
			this.sTransactionSummarySourceInCustomerSetup = "";
			this.sAllowSpecialProcessingForMetalsInDCD = "";
			this.sAllowedCustomerTransactionDormancyPeriod = "";
			this.sCustomerTransactionDormancyPeriodInMonths = "";
			this.sValidateAccountHoldersAge = "";
			this.sAccountHoldersAge = "";
			this.sTransactionSummaryModeInCustomerSetup = "";
			this.sDisallowAccountVerificationInEditMode = "";
			this.sShowHideCustomerGroupAsPerVBInCustomerSetup = "";
			this.sRearrangeNonIndividualFieldsOnCustomerProfileSetup = "";
			this.sCaptureResidentYNFlagOnCustomerProfileSetupForIXVITO = "";
			this.sAccountNameLabelInCustomerSetup = "";
			this.sDisplayIDTypeNoAsDocTypeNo = "";
			this.sCaptureRiskLevelAndReasonOnCustomerSetup = "";
			this.sHideNonIXVITOFieldsOnCustomerProfileAndAccountSetup = "";
			this.sWebServicePath = "";

		}

		/// <summary>
		/// Returns the shared object, building it on first use or when EntityID differs from the
		/// last id. Example: Instance(5) twice returns the same object with its cache intact.
		/// Instance(7) then builds a new empty object and sets CurrentEntityID to 7. A later
		/// Instance(5) builds yet another object, so switching back and forth between entities
		/// reloads every setting each time.
		/// </summary>
		public static Customer_Settings Instance(long EntityID)
		{
			if (_instance == null || CurrentEntityID != EntityID)
			{
				_instance = new Customer_Settings(EntityID);
			}
			return _instance;
		}

		/// <summary>
		/// Reads key AllowJointAccount and keeps one upper-cased character. MaxNoOfJointAcc reads
		/// this property to pick its fallback.
		/// </summary>
		public string AllowJointAccount
		{
			get
			{
				// Unlike most getters, this one tests the trimmed value. If the character taken
				// from configuration is a space, Trim makes it "", so the key is fetched again on
				// every read.
				if (sAllowJointAccount.Trim() == "")
				{
					// Substring(1, 1) keeps only the character at index 1. For example, a stored
					// "xy" gives "y", which ToUpper turns into "Y". A stored value shorter than
					// two characters makes Substring throw ArgumentOutOfRangeException. Every
					// getter below that uses Substring(1, 1) follows the same rule.
					sAllowJointAccount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowJointAccount", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowJointAccount;
			}
		}

		/// <summary>
		/// The maximum joint-account count is returned as text, taken in full from configuration
		/// rather than cut to one character.
		/// </summary>
		public string MaxNoOfJointAcc
		{
			get
			{
				if (sMaxNoOfJointAcc == "")
				{
					// The config key is MaxNoOfJointAccounts, not the property name. The whole
					// value is kept, for example "5" stays "5".
					sMaxNoOfJointAcc = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MaxNoOfJointAccounts", CurrentEntityID, "").ToUpper();
				}
				// The fallback below is computed on each read and never stored. While
				// configuration has no value, every read fetches MaxNoOfJointAccounts again before
				// falling back.
				if (sMaxNoOfJointAcc == "")
				{
					// This reads the AllowJointAccount property, which loads the flag if needed, so
					// the "3" default applies whenever joint accounts are allowed.
					if (AllowJointAccount == "Y")
					{
						return "3";
					}
					// Any other AllowJointAccount value, for example "N", gives "0".
					return "0";
				}
				return sMaxNoOfJointAcc;
			}
		}

		/// <summary>
		/// Reads key AllowTaxDefinition, not the property name, and keeps one upper-cased
		/// character, loaded once per object.
		/// </summary>
		public string AllowTaxDef
		{
			get
			{
				if (sAllowTaxDef == "")
				{
					sAllowTaxDef = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowTaxDefinition", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowTaxDef;
			}
		}

		/// <summary>
		/// Reads key Default_Country_Code and keeps the whole value upper-cased, so "ab" becomes
		/// "AB". An empty result is fetched again on the next read.
		/// </summary>
		public string DefaultCountryCode
		{
			get
			{
				if (sDefaultCountryCode == "")
				{
					sDefaultCountryCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Default_Country_Code", CurrentEntityID, "").ToUpper();
				}
				return sDefaultCountryCode;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value, not a single character, so a stored "Yes" is returned
		/// as "YES".
		/// </summary>
		public string UseCustomerTypes
		{
			get
			{
				if (sUseCustomerTypes == "")
				{
					sUseCustomerTypes = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseCustomerTypes", CurrentEntityID, "").ToUpper();
				}
				return sUseCustomerTypes;
			}
		}

		/// <summary>
		/// One upper-cased character from key AllowMultipleDocId, loaded once per object.
		/// </summary>
		public string AllowMultipleDocId
		{
			get
			{
				if (sAllowMultipleDocId == "")
				{
					sAllowMultipleDocId = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowMultipleDocId", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowMultipleDocId;
			}
		}

		/// <summary>
		/// The label text is upper-cased in full, so mixed-case text in configuration is returned
		/// in capitals. An empty result is fetched again on each read.
		/// </summary>
		public string CustomerMasterCodeLabel
		{
			get
			{
				if (sCustomerMasterCodeLabel == "")
				{
					sCustomerMasterCodeLabel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerMasterCodeLabel", CurrentEntityID, "").ToUpper();
				}
				return sCustomerMasterCodeLabel;
			}
		}

		/// <summary>
		/// This getter differs from its neighbours in three ways. It reads key
		/// CUSTOMERSCREENCUSTOMERMASTERCODEMANDATORY, it passes 0 as the entity argument instead of
		/// CurrentEntityID, and it does not upper-case the character it keeps, so a lower-case
		/// letter in configuration comes back lower-case.
		/// </summary>
		public string CustomerMasterCodeMandatory
		{
			get
			{
				if (sCustomerMasterCodeMandatory == "")
				{
					sCustomerMasterCodeMandatory = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CUSTOMERSCREENCUSTOMERMASTERCODEMANDATORY", 0, "").Substring(1, 1);
				}
				return sCustomerMasterCodeMandatory;
			}
		}

		/// <summary>
		/// The length is returned as upper-cased text with no numeric check, so callers get exactly
		/// what is configured, or "" when nothing is.
		/// </summary>
		public string CustomerMasterCodeLength
		{
			get
			{
				if (sCustomerMasterCodeLength == "")
				{
					sCustomerMasterCodeLength = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerMasterCodeLength", CurrentEntityID, "").ToUpper();
				}
				return sCustomerMasterCodeLength;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value of key UseDocumentTypes, not one character.
		/// </summary>
		public string UseDocumentTypes
		{
			get
			{
				if (sUseDocumentTypes == "")
				{
					sUseDocumentTypes = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDocumentTypes", CurrentEntityID, "").ToUpper();
				}
				return sUseDocumentTypes;
			}
		}

		/// <summary>
		/// One upper-cased character, cached after the first successful read for the current
		/// entity.
		/// </summary>
		public string AllowMultipleTaxRatesPerCustomer
		{
			get
			{
				if (sAllowMultipleTaxRatesPerCustomer == "")
				{
					sAllowMultipleTaxRatesPerCustomer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowMultipleTaxRatesPerCustomer", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowMultipleTaxRatesPerCustomer;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string AllowCustomerLevelOptionCutEditing
		{
			get
			{
				if (sAllowCustomerLevelOptionCutEditing == "")
				{
					sAllowCustomerLevelOptionCutEditing = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowCustomerLevelOptionCutEditing", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowCustomerLevelOptionCutEditing;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name, loaded once per object.
		/// </summary>
		public string CheckCustomerResidencyForTaxRate
		{
			get
			{
				if (sCheckCustomerResidencyForTaxRate == "")
				{
					sCheckCustomerResidencyForTaxRate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerResidencyForTaxRate", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCheckCustomerResidencyForTaxRate;
			}
		}

		/// <summary>
		/// One upper-cased character. The setting is per entity, since it passes CurrentEntityID.
		/// </summary>
		public string UseSixCharacterModuleNames
		{
			get
			{
				if (sUseSixCharacterModuleNames == "")
				{
					sUseSixCharacterModuleNames = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseSixCharacterModuleNames", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sUseSixCharacterModuleNames;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableCustomerSignatories
		{
			get
			{
				if (sEnableCustomerSignatories == "")
				{
					sEnableCustomerSignatories = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerSignatories", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableCustomerSignatories;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string AllowCustomerMultiTaxOverride
		{
			get
			{
				if (sAllowCustomerMultiTaxOverride == "")
				{
					sAllowCustomerMultiTaxOverride = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowCustomerMultiTaxOverride", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowCustomerMultiTaxOverride;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableDoubleByteInputUsingExcel
		{
			get
			{
				if (sEnableDoubleByteInputUsingExcel == "")
				{
					sEnableDoubleByteInputUsingExcel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableDoubleByteInputUsingExcel", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableDoubleByteInputUsingExcel;
			}
		}

		/// <summary>
		/// One upper-cased character from key CustomerDetailsPrimaryGroupAllowUpdate.
		/// </summary>
		public string CustomerDetailsPrimaryGroupAllowUpdate
		{
			get
			{
				if (sCustomerDetailsPrimaryGroupAllowUpdate == "")
				{
					sCustomerDetailsPrimaryGroupAllowUpdate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerDetailsPrimaryGroupAllowUpdate", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCustomerDetailsPrimaryGroupAllowUpdate;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableDSRCaptureAtCustomerLevel
		{
			get
			{
				if (sEnableDSRCaptureAtCustomerLevel == "")
				{
					sEnableDSRCaptureAtCustomerLevel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableDSRCaptureAtCustomerLevel", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableDSRCaptureAtCustomerLevel;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string AllowVerifiedCustomerEdit
		{
			get
			{
				if (sAllowVerifiedCustomerEdit == "")
				{
					sAllowVerifiedCustomerEdit = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowVerifiedCustomerEdit", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowVerifiedCustomerEdit;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowCustomerProductMapping
		{
			get
			{
				if (sAllowCustomerProductMapping == "")
				{
					sAllowCustomerProductMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowCustomerProductMapping", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowCustomerProductMapping;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string EnableCustomerAccountHolderLookup
		{
			get
			{
				if (sEnableCustomerAccountHolderLookup == "")
				{
					sEnableCustomerAccountHolderLookup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerAccountHolderLookup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableCustomerAccountHolderLookup;
			}
		}

		/// <summary>
		/// Loads one upper-cased character once, but the layout-type override below is checked
		/// again on every read.
		/// </summary>
		public string ConcatPANToCustomerName
		{
			get
			{
				if (sConcatPANToCustomerName == "")
				{
					sConcatPANToCustomerName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ConcatPANToCustomerName", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				// When the layout type is ALNOVIA or TWOSTEP, the cached flag is overwritten with
				// "Y" whatever configuration says. For example, a config value "xN" loads "N" and
				// then becomes "Y". The layout type is read through Instance(CurrentEntityID)
				// rather than this object. The non-short-circuit | evaluates both sides, so
				// CustomerLayoutType is read twice per call.
				if (Instance(CurrentEntityID).CustomerLayoutType == "ALNOVIA" | Instance(CurrentEntityID).CustomerLayoutType == "TWOSTEP")
				{
					sConcatPANToCustomerName = "Y";
				}
				return sConcatPANToCustomerName;
			}
		}

		/// <summary>
		/// One upper-cased character. When this is "Y", UnverifyCustomerOnCustomerEdit forces its
		/// own value to "N" at load time.
		/// </summary>
		public string AutoVerifyCustomerAccount
		{
			get
			{
				if (sAutoVerifyCustomerAccount == "")
				{
					sAutoVerifyCustomerAccount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoVerifyCustomerAccount", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAutoVerifyCustomerAccount;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableAdvancedCustomerMetaDataSetup
		{
			get
			{
				if (sEnableAdvancedCustomerMetaDataSetup == "")
				{
					sEnableAdvancedCustomerMetaDataSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableAdvancedCustomerMetaDataSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableAdvancedCustomerMetaDataSetup;
			}
		}

		/// <summary>
		/// One upper-cased character. CaptureAddressSyncFlagInCustomerSetup reads this property's
		/// backing field rather than the property, so its "Y" override only takes effect after this
		/// getter has run on the same object.
		/// </summary>
		public string AdditionalFieldsInCustomerSetup
		{
			get
			{
				if (sAdditionalFieldsInCustomerSetup == "")
				{
					sAdditionalFieldsInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AdditionalFieldsInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAdditionalFieldsInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string DefaultCustomerCodeToAccountName
		{
			get
			{
				if (sDefaultCustomerCodeToAccountName == "")
				{
					sDefaultCustomerCodeToAccountName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DefaultCustomerCodeToAccountName", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sDefaultCustomerCodeToAccountName;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string DisableOptionCutAtAccountLevel
		{
			get
			{
				if (sDisableOptionCutAtAccountLevel == "")
				{
					sDisableOptionCutAtAccountLevel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableOptionCutAtAccountLevel", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sDisableOptionCutAtAccountLevel;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string UseDefaultJointAccountNameSeparator
		{
			get
			{
				if (sUseDefaultJointAccountNameSeparator == "")
				{
					sUseDefaultJointAccountNameSeparator = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDefaultJointAccountNameSeparator", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sUseDefaultJointAccountNameSeparator;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string UseDefaultPrintNameGenerationLogic
		{
			get
			{
				if (sUseDefaultPrintNameGenerationLogic == "")
				{
					sUseDefaultPrintNameGenerationLogic = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDefaultPrintNameGenerationLogic", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sUseDefaultPrintNameGenerationLogic;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value. An empty result is fetched again on each read.
		/// </summary>
		public string FilterWithinEntityBasedOn
		{
			get
			{
				if (sFilterWithinEntityBasedOn == "")
				{
					sFilterWithinEntityBasedOn = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FilterWithinEntityBasedOn", CurrentEntityID, "").ToUpper();
				}
				return sFilterWithinEntityBasedOn;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value, so comparisons against it see capitals only. An empty
		/// result is fetched again on each read.
		/// </summary>
		public string FilterWithinEntityValue
		{
			get
			{
				if (sFilterWithinEntityValue == "")
				{
					sFilterWithinEntityValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FilterWithinEntityValue", CurrentEntityID, "").ToUpper();
				}
				return sFilterWithinEntityValue;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ValidateAccountNameRelationship
		{
			get
			{
				if (sValidateAccountNameRelationship == "")
				{
					sValidateAccountNameRelationship = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateAccountNameRelationship", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sValidateAccountNameRelationship;
			}
		}

		/// <summary>
		/// One upper-cased character from key CheckCustTypeInAccountNameValidation.
		/// </summary>
		public string CheckCustTypeInAccountNameValidation
		{
			get
			{
				if (sCheckCustTypeInAccountNameValidation == "")
				{
					sCheckCustTypeInAccountNameValidation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustTypeInAccountNameValidation", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCheckCustTypeInAccountNameValidation;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowBackDatedSuitabilityDate
		{
			get
			{
				if (sAllowBackDatedSuitabilityDate == "")
				{
					sAllowBackDatedSuitabilityDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowBackDatedSuitabilityDate", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowBackDatedSuitabilityDate;
			}
		}

		/// <summary>
		/// Passes 0 as the entity argument instead of CurrentEntityID and keeps the whole
		/// upper-cased value. The cache is still per object, so it is reloaded whenever Instance
		/// switches entity.
		/// </summary>
		public string Licensee
		{
			get
			{
				if (sLicensee == "")
				{
					sLicensee = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", 0, "").ToUpper();
				}
				return sLicensee;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureCustomerSubStatus
		{
			get
			{
				if (sCaptureCustomerSubStatus == "")
				{
					sCaptureCustomerSubStatus = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSubStatus", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureCustomerSubStatus;
			}
		}

		/// <summary>
		/// The one label getter here whose casing depends on its content.
		/// </summary>
		public string CustomerAgreementNumberLabel
		{
			get
			{
				if (sCustomerAgreementNumberLabel == "")
				{
					// Contains is case-sensitive, so only an upper-case "BCFX" inside the text
					// keeps the label's original casing. For example, "BCFX Agreement No" is kept
					// as is, while "Agreement No" becomes "AGREEMENT NO". Configuration is queried
					// twice on either branch, once for the test and once for the stored value.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerAgreementNumberLabel", CurrentEntityID, "").Contains("BCFX"))
					{
						sCustomerAgreementNumberLabel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerAgreementNumberLabel", CurrentEntityID, "");
					}
					else
					{
						sCustomerAgreementNumberLabel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerAgreementNumberLabel", CurrentEntityID, "").ToUpper();
					}
				}
				return sCustomerAgreementNumberLabel;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased method name. CaptureCustomerExternalId compares the result
		/// with OCIS and CIF.
		/// </summary>
		public string CustomerAccountUniquenessMethod
		{
			get
			{
				if (sCustomerAccountUniquenessMethod == "")
				{
					sCustomerAccountUniquenessMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerAccountUniquenessMethod", CurrentEntityID, "").ToUpper();
				}
				// This reads the ValidateDocTypeAndDocIdInCustomerSetup property, which loads it if
				// needed. It only matches an explicit "N", since that property's default is "Y".
				if (ValidateDocTypeAndDocIdInCustomerSetup == "N")
				{
					// Clearing the field returns it to the not-loaded state. Each later read
					// fetches the key again and clears it again for as long as the doc-type check
					// holds "N".
					sCustomerAccountUniquenessMethod = "";
				}
				return sCustomerAccountUniquenessMethod;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AccountNameEditableInCustomerSetup
		{
			get
			{
				if (sAccountNameEditableInCustomerSetup == "")
				{
					sAccountNameEditableInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccountNameEditableInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAccountNameEditableInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string PrintNameEditableInCustomerSetup
		{
			get
			{
				if (sPrintNameEditableInCustomerSetup == "")
				{
					sPrintNameEditableInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PrintNameEditableInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sPrintNameEditableInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string SaveAdditionalCustomerDetails
		{
			get
			{
				if (sSaveAdditionalCustomerDetails == "")
				{
					sSaveAdditionalCustomerDetails = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sSaveAdditionalCustomerDetails;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureCustomerResidency.
		/// </summary>
		public string CaptureCustomerResidency
		{
			get
			{
				if (sCaptureCustomerResidency == "")
				{
					sCaptureCustomerResidency = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerResidency", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureCustomerResidency;
			}
		}

		/// <summary>
		/// The flag is loaded once, then may be overridden by the uniqueness method.
		/// </summary>
		public string CaptureCustomerExternalId
		{
			get
			{
				if (sCaptureCustomerExternalId == "")
				{
					sCaptureCustomerExternalId = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerExternalId", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				// Checked on every read. When the uniqueness method is OCIS or CIF, the flag
				// becomes "Y" and stays "Y" in the cache. This check also triggers the loads of
				// CustomerAccountUniquenessMethod and, through it,
				// ValidateDocTypeAndDocIdInCustomerSetup.
				if (CustomerAccountUniquenessMethod == "OCIS" | CustomerAccountUniquenessMethod == "CIF")
				{
					sCaptureCustomerExternalId = "Y";
				}
				return sCaptureCustomerExternalId;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value. An empty result is fetched again on each read.
		/// </summary>
		public string OptionCutLocation
		{
			get
			{
				if (sOptionCutLocation == "")
				{
					sOptionCutLocation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OptionCutLocation", CurrentEntityID, "").ToUpper();
				}
				return sOptionCutLocation;
			}
		}

		/// <summary>
		/// Reads key ENTITYCUTOFFTIMEGMT, not the property name, and keeps the whole value
		/// upper-cased.
		/// </summary>
		public string OptionCutTime
		{
			get
			{
				if (sOptionCutTime == "")
				{
					sOptionCutTime = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ENTITYCUTOFFTIMEGMT", CurrentEntityID, "").ToUpper();
				}
				return sOptionCutTime;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowMultipleCONSOLCustomers
		{
			get
			{
				if (sAllowMultipleCONSOLCustomers == "")
				{
					sAllowMultipleCONSOLCustomers = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowMultipleCONSOLCustomers", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowMultipleCONSOLCustomers;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string AllowMultiplePROXYCustomers
		{
			get
			{
				if (sAllowMultiplePROXYCustomers == "")
				{
					sAllowMultiplePROXYCustomers = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowMultiplePROXYCustomers", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowMultiplePROXYCustomers;
			}
		}

		/// <summary>
		/// Returns a .NET-style date format string, defaulting to "dd-MMM-yyyy".
		/// </summary>
		public string MasterDateFormat
		{
			get
			{
				if (sMasterDateFormat == "")
				{
					// The raw value is not upper-cased, because the steps below change case letter
					// by letter.
					sMasterDateFormat = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MasterDateFormat", CurrentEntityID, "");
					// A missing or whitespace-only value falls back to the built-in format. The
					// fallback is stored, so configuration is not read again.
					if (String.IsNullOrEmpty(sMasterDateFormat.Trim()))
					{
						sMasterDateFormat = "dd-MMM-yyyy";
					}
					else
					{
						// Upper-case D and Y become lower case, and lower-case m becomes upper
						// case, so day, month and year letters follow .NET patterns. For example,
						// "DD-mmm-YYYY" becomes "dd-MMM-yyyy". Any lower-case m, even one intended
						// as minutes, ends up as M.
						if (sMasterDateFormat.Contains("D"))
						{
							sMasterDateFormat = sMasterDateFormat.Replace("D", "d");
						}
						if (sMasterDateFormat.Contains("m"))
						{
							sMasterDateFormat = sMasterDateFormat.Replace("m", "M");
						}
						if (sMasterDateFormat.Contains("Y"))
						{
							sMasterDateFormat = sMasterDateFormat.Replace("Y", "y");
						}
					}
				}
				return sMasterDateFormat;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureCustomerSuitabilityDate
		{
			get
			{
				if (sCaptureCustomerSuitabilityDate == "")
				{
					sCaptureCustomerSuitabilityDate = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSuitabilityDate", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureCustomerSuitabilityDate;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string EnableCustomerRMMapHistory
		{
			get
			{
				if (sEnableCustomerRMMapHistory == "")
				{
					sEnableCustomerRMMapHistory = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableCustomerRMMapHistory;
			}
		}

		/// <summary>
		/// Read from the INI file's Parameters section, not from entity config, and not
		/// upper-cased, so a lower-case letter there stays lower-case. It is still cached per
		/// object and reloaded when Instance switches entity.
		/// </summary>
		public string EnableFiveNamesInJointAccount
		{
			get
			{
				if (sEnableFiveNamesInJointAccount == "")
				{
					sEnableFiveNamesInJointAccount = PELRORIO_INI_READER.Instance().Read("Parameters", "EnableFiveNamesInJointAccount", "").Substring(1, 1);
				}
				return sEnableFiveNamesInJointAccount;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string UnverifyCustomerOnActivationChange
		{
			get
			{
				if (sUnverifyCustomerOnActivationChange == "")
				{
					sUnverifyCustomerOnActivationChange = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UnverifyCustomerOnActivationChange", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sUnverifyCustomerOnActivationChange;
			}
		}

		/// <summary>
		/// The result is always SETUP, VERIFY or ALL.
		/// </summary>
		public string CustomerVerificationSource
		{
			get
			{
				if (sCustomerVerificationSource == "")
				{
					sCustomerVerificationSource = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerVerificationSource", CurrentEntityID, "").ToUpper();
					// Values are upper-cased first, so "setup" is kept as "SETUP". Anything else,
					// including an empty value or "X", becomes "ALL", which is stored, so the key
					// is read only once.
					if (sCustomerVerificationSource != "SETUP" && sCustomerVerificationSource != "VERIFY")
					{
						sCustomerVerificationSource = "ALL";
					}
				}
				return sCustomerVerificationSource;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowSameUserToVerifyCustomer
		{
			get
			{
				if (sAllowSameUserToVerifyCustomer == "")
				{
					sAllowSameUserToVerifyCustomer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowSameUserToVerifyCustomer", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowSameUserToVerifyCustomer;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string EnableAccreditedInvestorFlag
		{
			get
			{
				if (sEnableAccreditedInvestorFlag == "")
				{
					sEnableAccreditedInvestorFlag = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableAccreditedInvestorFlag", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableAccreditedInvestorFlag;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string UseUniqueCINAcrossEntities
		{
			get
			{
				if (sUseUniqueCINAcrossEntities == "")
				{
					sUseUniqueCINAcrossEntities = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseUniqueCINAcrossEntities", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sUseUniqueCINAcrossEntities;
			}
		}

		/// <summary>
		/// One upper-cased character from key EnableQBasedAuditTrail.
		/// </summary>
		public string EnableQBasedAuditTrail
		{
			get
			{
				if (sEnableQBasedAuditTrail == "")
				{
					sEnableQBasedAuditTrail = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableQBasedAuditTrail", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableQBasedAuditTrail;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureCustomerReturnMailAlert
		{
			get
			{
				if (sCaptureCustomerReturnMailAlert == "")
				{
					sCaptureCustomerReturnMailAlert = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerReturnMailAlert", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureCustomerReturnMailAlert;
			}
		}

		/// <summary>
		/// The label keeps its configured casing.
		/// </summary>
		public string CustomerExternalIdLabel
		{
			get
			{
				if (sCustomerExternalIdLabel == "")
				{
					sCustomerExternalIdLabel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerExternalIdLabel", CurrentEntityID, "");
					// Missing or whitespace-only text becomes "CIF No.". The default is stored, so
					// the key is read once.
					if (String.IsNullOrEmpty(sCustomerExternalIdLabel.Trim()))
					{
						sCustomerExternalIdLabel = "CIF No.";
					}
				}
				return sCustomerExternalIdLabel;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ShowTransactionSummaryInCustomerSetup
		{
			get
			{
				if (sShowTransactionSummaryInCustomerSetup == "")
				{
					sShowTransactionSummaryInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowTransactionSummaryInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sShowTransactionSummaryInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureCustomerSCCode
		{
			get
			{
				if (sCaptureCustomerSCCode == "")
				{
					sCaptureCustomerSCCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSCCode", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureCustomerSCCode;
			}
		}

		/// <summary>
		/// Entity config is tried first and the INI file second.
		/// </summary>
		public string AccountNumberValidationMethod
		{
			get
			{
				if (sAccountNumberValidationMethod == "")
				{
					sAccountNumberValidationMethod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccountNumberValidationMethod", CurrentEntityID, "").ToUpper();
					// A blank or whitespace-only entity value is replaced by the Settlements
					// section of the INI file. If that is empty too, the field stays "" and both
					// sources are queried again on the next read.
					if (String.IsNullOrEmpty(sAccountNumberValidationMethod.Trim()))
					{
						sAccountNumberValidationMethod = PELRORIO_INI_READER.Instance().Read("Settlements", "AccountNumberValidationMethod", "").ToUpper();
					}
				}
				return sAccountNumberValidationMethod;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ValidateCustomerAccountNumber
		{
			get
			{
				if (sValidateCustomerAccountNumber == "")
				{
					sValidateCustomerAccountNumber = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateCustomerAccountNumber", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sValidateCustomerAccountNumber;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string HideDeactivatedCheckBoxOnCustomerSetup
		{
			get
			{
				if (sHideDeactivatedCheckBoxOnCustomerSetup == "")
				{
					sHideDeactivatedCheckBoxOnCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("HideDeactivatedCheckBoxOnCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sHideDeactivatedCheckBoxOnCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableSameValueCheckForARMandRM
		{
			get
			{
				if (sEnableSameValueCheckForARMandRM == "")
				{
					sEnableSameValueCheckForARMandRM = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableSameValueCheckForARMandRM", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableSameValueCheckForARMandRM;
			}
		}

		/// <summary>
		/// Loaded once, and the AutoVerifyCustomerAccount rule is applied only at load time.
		/// </summary>
		public string UnverifyCustomerOnCustomerEdit
		{
			get
			{
				if (sUnverifyCustomerOnCustomerEdit == "")
				{
					sUnverifyCustomerOnCustomerEdit = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UnverifyCustomerOnCustomerEdit", CurrentEntityID, "").Substring(1, 1).ToUpper();

					// Auto-verification wins: when AutoVerifyCustomerAccount is "Y", the
					// configured value is replaced by "N". For example, config "xY" with
					// auto-verify "Y" gives "N".
					if (AutoVerifyCustomerAccount == "Y")
					{
						sUnverifyCustomerOnCustomerEdit = "N";
					}
				}
				return sUnverifyCustomerOnCustomerEdit;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureProfileExternalId
		{
			get
			{
				if (sCaptureProfileExternalId == "")
				{
					sCaptureProfileExternalId = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureProfileExternalId", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureProfileExternalId;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureOptionalFieldsInAccountSetup
		{
			get
			{
				if (sCaptureOptionalFieldsInAccountSetup == "")
				{
					sCaptureOptionalFieldsInAccountSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureOptionalFieldsInAccountSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureOptionalFieldsInAccountSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureDynamicAlertReasonForAccount
		{
			get
			{
				if (sCaptureDynamicAlertReasonForAccount == "")
				{
					sCaptureDynamicAlertReasonForAccount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureDynamicAlertReasonForAccount", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureDynamicAlertReasonForAccount;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureEmailIdInAccountSetup.
		/// </summary>
		public string CaptureEmailIdInAccountSetup
		{
			get
			{
				if (sCaptureEmailIdInAccountSetup == "")
				{
					sCaptureEmailIdInAccountSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEmailIdInAccountSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureEmailIdInAccountSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowDuplicateExternalIdWithinSameEntity
		{
			get
			{
				if (sAllowDuplicateExternalIdWithinSameEntity == "")
				{
					sAllowDuplicateExternalIdWithinSameEntity = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowDuplicateExternalIdWithinSameEntity", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowDuplicateExternalIdWithinSameEntity;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string AllowIndividualSettlementInfoVerification
		{
			get
			{
				if (sAllowIndividualSettlementInfoVerification == "")
				{
					sAllowIndividualSettlementInfoVerification = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowIndividualSettlementInfoVerification", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}

				if (sAllowIndividualSettlementInfoVerification == "")
				{
					sAllowIndividualSettlementInfoVerification = "N";
				}
				return sAllowIndividualSettlementInfoVerification;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ValidateCustomerAgeAndFirstDCDDealNo
		{
			get
			{
				if (sValidateCustomerAgeAndFirstDCDDealNo == "")
				{
					sValidateCustomerAgeAndFirstDCDDealNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateCustomerAgeAndFirstDCDDealNo", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sValidateCustomerAgeAndFirstDCDDealNo;
			}
		}

		/// <summary>
		/// One upper-cased character from key ValidateRiskDeclarationFields.
		/// </summary>
		public string ValidateRiskDeclarationFields
		{
			get
			{
				if (sValidateRiskDeclarationFields == "")
				{
					sValidateRiskDeclarationFields = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateRiskDeclarationFields", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sValidateRiskDeclarationFields;
			}
		}

		/// <summary>
		/// The loaded character is checked for blankness after trimming.
		/// </summary>
		public string EnableCrossEntityStaticSetup
		{
			get
			{
				if (sEnableCrossEntityStaticSetup == "")
				{
					sEnableCrossEntityStaticSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCrossEntityStaticSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();

					// Because the test trims, a space taken from configuration becomes "N". The
					// result is then stored, so the key is not read again.
					if (String.IsNullOrEmpty(sEnableCrossEntityStaticSetup.Trim()))
					{
						sEnableCrossEntityStaticSetup = "N";
					}
				}

				return sEnableCrossEntityStaticSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableCustomerIssuerMapping
		{
			get
			{
				if (sEnableCustomerIssuerMapping == "")
				{
					sEnableCustomerIssuerMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerIssuerMapping", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableCustomerIssuerMapping;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string StoreIDFieldsInLRCMappingTables
		{
			get
			{
				if (sStoreIDFieldsInLRCMappingTables == "")
				{
					sStoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sStoreIDFieldsInLRCMappingTables;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureExtraFieldsInCustomerSetup
		{
			get
			{
				if (sCaptureExtraFieldsInCustomerSetup == "")
				{
					sCaptureExtraFieldsInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureExtraFieldsInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key AllowDynamicCustomerProductMapping.
		/// </summary>
		public string AllowDynamicCustomerProductMapping
		{
			get
			{
				if (sAllowDynamicCustomerProductMapping == "")
				{
					sAllowDynamicCustomerProductMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowDynamicCustomerProductMapping", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}

				return sAllowDynamicCustomerProductMapping;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AutoMapAllProductsToCustomer
		{
			get
			{
				if (sAutoMapAllProductsToCustomer == "")
				{
					sAutoMapAllProductsToCustomer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoMapAllProductsToCustomer", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}

				return sAutoMapAllProductsToCustomer;
			}
		}

		/// <summary>
		/// One upper-cased character from key IncludePelroRioDefaultMailingCodes, cached per
		/// object.
		/// </summary>
		public string IncludePelroRioDefaultMailingCodes
		{
			get
			{
				if (sIncludePelroRioDefaultMailingCodes == "")
				{
					sIncludePelroRioDefaultMailingCodes = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IncludePelroRioDefaultMailingCodes", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sIncludePelroRioDefaultMailingCodes == "")
				{
					sIncludePelroRioDefaultMailingCodes = "Y";
				}

				return sIncludePelroRioDefaultMailingCodes;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableAdditionalFieldsInCustomerProfile
		{
			get
			{
				if (sEnableAdditionalFieldsInCustomerProfile == "")
				{
					sEnableAdditionalFieldsInCustomerProfile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableAdditionalFieldsInCustomerProfile", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sEnableAdditionalFieldsInCustomerProfile;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string ValidateNonIndividualAccountHolder
		{
			get
			{
				if (sValidateNonIndividualAccountHolder == "")
				{
					sValidateNonIndividualAccountHolder = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateNonIndividualAccountHolder", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sValidateNonIndividualAccountHolder;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ValidateIndividualAccountHolder
		{
			get
			{
				if (sValidateIndividualAccountHolder == "")
				{
					sValidateIndividualAccountHolder = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateIndividualAccountHolder", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sValidateIndividualAccountHolder;
			}
		}

		/// <summary>
		/// One upper-cased character from key UseAdvancedAuditTrailLogicInCustomerProfile.
		/// </summary>
		public string UseAdvancedAuditTrailLogicInCustomerProfile
		{
			get
			{
				if (sUseAdvancedAuditTrailLogicInCustomerProfile == "")
				{
					sUseAdvancedAuditTrailLogicInCustomerProfile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseAdvancedAuditTrailLogicInCustomerProfile", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sUseAdvancedAuditTrailLogicInCustomerProfile;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AccountHolderNameEditableInCustomerProfile
		{
			get
			{
				if (sAccountHolderNameEditableInCustomerProfile == "")
				{
					sAccountHolderNameEditableInCustomerProfile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccountHolderNameEditableInCustomerProfile", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAccountHolderNameEditableInCustomerProfile;
			}
		}

		/// <summary>
		/// One upper-cased character from key AutoVerifyAccountHolder, cached per object.
		/// </summary>
		public string AutoVerifyAccountHolder
		{
			get
			{
				if (sAutoVerifyAccountHolder == "")
				{
					sAutoVerifyAccountHolder = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoVerifyAccountHolder", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}

				if (sAutoVerifyAccountHolder == "")
				{
					sAutoVerifyAccountHolder = PELRORIO_INI_READER.Instance().Read("StaticDataOptions", "AutoAuthorizeCustProfile", "NO");
				}
				return sAutoVerifyAccountHolder;
			}
		}

		/// <summary>
		/// One upper-cased character from key AutoAuthorizeCustProfile, cached per object.
		/// </summary>
		public string AutoAuthorizeCustProfile
		{
			get
			{
				if (sAutoAuthorizeCustProfile == "")
				{
					sAutoAuthorizeCustProfile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoAuthorizeCustProfile", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}

				if (sAutoAuthorizeCustProfile == "")
				{
					sAutoAuthorizeCustProfile = PELRORIO_INI_READER.Instance().Read("StaticDataOptions", "AutoAuthorizeCustProfile", "NO");
				}
				return sAutoAuthorizeCustProfile;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AutoExportAccountHolders
		{
			get
			{
				if (sAutoExportAccountHolders == "")
				{
					sAutoExportAccountHolders = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoExportAccountHolders", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAutoExportAccountHolders;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string ShowReadOnlyCustomerProfileSetup
		{
			get
			{
				if (sShowReadOnlyCustomerProfileSetup == "")
				{
					sShowReadOnlyCustomerProfileSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowReadOnlyCustomerProfileSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sShowReadOnlyCustomerProfileSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ShowExtendedAHNameFieldWidth
		{
			get
			{
				if (sShowExtendedAHNameFieldWidth == "")
				{
					sShowExtendedAHNameFieldWidth = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowExtendedAHNameFieldWidth", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sShowExtendedAHNameFieldWidth;
			}
		}

		/// <summary>
		/// Returns the minimum age as text and guarantees that it parses as an int.
		/// </summary>
		public string IndividualAccountHolderMinimumAge
		{
			get
			{
				if (sIndividualAccountHolderMinimumAge == "")
				{
					sIndividualAccountHolderMinimumAge = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("IndividualAccountHolderMinimumAge", CurrentEntityID, "").ToUpper();
				}

				// An empty value becomes "21". The default is stored, so configuration is not read
				// again.
				if (sIndividualAccountHolderMinimumAge == "")
				{
					sIndividualAccountHolderMinimumAge = "21";
				}
				else
				{
					int n;
					// Text that int.TryParse rejects also becomes "21". For example, "18" is kept
					// and "ABC" becomes "21". TryParse's default style accepts a sign and
					// surrounding spaces, so "-5" or " 18 " are kept unchanged.
					if(!(int.TryParse(sIndividualAccountHolderMinimumAge, out n)))
					{
						sIndividualAccountHolderMinimumAge = "21";
					}
				}
				return sIndividualAccountHolderMinimumAge;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureCustomerProfileReturnMailAlert
		{
			get
			{
				if (sCaptureCustomerProfileReturnMailAlert == "")
				{
					sCaptureCustomerProfileReturnMailAlert = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerProfileReturnMailAlert", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureCustomerProfileReturnMailAlert;
			}
		}

		/// <summary>
		/// Returns a log file path, taken from configuration or the built-in default.
		/// </summary>
		public string AH_Name_Edit_Log_FileName
		{
			get
			{
				if (sAH_Name_Edit_Log_FileName == "")
				{
					// A configured path is upper-cased in full before use.
					sAH_Name_Edit_Log_FileName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AH_Name_Edit_Log_FileName", CurrentEntityID, "").ToUpper();
				}

				// The built-in path is used when nothing is configured. It is stored as written,
				// not upper-cased, and is not read from configuration again.
				if (sAH_Name_Edit_Log_FileName == "")
				{
					sAH_Name_Edit_Log_FileName = @"C:\PelroRio\Dat\AH_Name_Edit_Log.log";
				}
				return sAH_Name_Edit_Log_FileName;
			}
		}

		/// <summary>
		/// Like the flags, this keeps a single upper-cased character of the configured value.
		/// </summary>
		public string MandatoryRelationshipPackageCode
		{
			get
			{
				if (sMandatoryRelationshipPackageCode == "")
				{
					sMandatoryRelationshipPackageCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MandatoryRelationshipPackageCode", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sMandatoryRelationshipPackageCode;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name, loaded once per object.
		/// </summary>
		public string UpdateELNTablesWhenAHNameChangedInCustomerProfile
		{
			get
			{
				if (sUpdateELNTablesWhenAHNameChangedInCustomerProfile == "")
				{
					sUpdateELNTablesWhenAHNameChangedInCustomerProfile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UpdateELNTablesWhenAHNameChangedInCustomerProfile", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sUpdateELNTablesWhenAHNameChangedInCustomerProfile;
			}
		}

		/// <summary>
		/// Layout type, upper-cased. ConcatPANToCustomerName compares it against ALNOVIA and
		/// TWOSTEP.
		/// </summary>
		public string CustomerLayoutType
		{
			get
			{
				// An empty layout type is fetched again on every read. Each
				// ConcatPANToCustomerName read calls this getter twice.
				if (sCustomerLayoutType == "")
				{
					sCustomerLayoutType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerLayoutType", CurrentEntityID, "").ToUpper();
				}
				return sCustomerLayoutType;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowDuplicateCreditAccountNo
		{
			get
			{
				if (sAllowDuplicateCreditAccountNo == "")
				{
					sAllowDuplicateCreditAccountNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowDuplicateCreditAccountNo", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sAllowDuplicateCreditAccountNo;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureInternalExternalTypeInCustomerSetup
		{
			get
			{
				if (sCaptureInternalExternalTypeInCustomerSetup == "")
				{
					sCaptureInternalExternalTypeInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureInternalExternalTypeInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureInternalExternalTypeInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CounterpartyHierarchySetupInCustomerSetup
		{
			get
			{
				if (sCounterpartyHierarchySetupInCustomerSetup == "")
				{
					sCounterpartyHierarchySetupInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CounterpartyHierarchySetupInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCounterpartyHierarchySetupInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureAIOAccountNoInCustomerSetup.
		/// </summary>
		public string CaptureAIOAccountNoInCustomerSetup
		{
			get
			{
				if (sCaptureAIOAccountNoInCustomerSetup == "")
				{
					sCaptureAIOAccountNoInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				return sCaptureAIOAccountNoInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureCreditAccountNoInCustomerSetup
		{
			get
			{
				if (sCaptureCreditAccountNoInCustomerSetup == "")
				{
					sCaptureCreditAccountNoInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCreditAccountNoInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureCreditAccountNoInCustomerSetup == "")
				{
					sCaptureCreditAccountNoInCustomerSetup = "N";
				}

				return sCaptureCreditAccountNoInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string AllowCustomerProductMappingPhysicalDeletion
		{
			get
			{
				if (sAllowCustomerProductMappingPhysicalDeletion == "")
				{
					sAllowCustomerProductMappingPhysicalDeletion = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowCustomerProductMappingPhysicalDeletion", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAllowCustomerProductMappingPhysicalDeletion == "")
				{
					sAllowCustomerProductMappingPhysicalDeletion = "N";
				}
				return sAllowCustomerProductMappingPhysicalDeletion;
			}
		}

		/// <summary>
		/// One upper-cased character from key CustomerExternalIdMandatoryInCustomerSetup, cached
		/// per object.
		/// </summary>
		public string CustomerExternalIdMandatoryInCustomerSetup
		{
			get
			{
				if (sCustomerExternalIdMandatoryInCustomerSetup == "")
				{
					sCustomerExternalIdMandatoryInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerExternalIdMandatoryInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCustomerExternalIdMandatoryInCustomerSetup == "")
				{
					sCustomerExternalIdMandatoryInCustomerSetup = "Y";
				}
				return sCustomerExternalIdMandatoryInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureCounterpartyCodeInCustomerSetup
		{
			get
			{
				if (sCaptureCounterpartyCodeInCustomerSetup == "")
				{
					sCaptureCounterpartyCodeInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCounterpartyCodeInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureCounterpartyCodeInCustomerSetup == "")
				{
					sCaptureCounterpartyCodeInCustomerSetup = "N";
				}
				return sCaptureCounterpartyCodeInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureEligibilityCheckFieldsOnCustomerProfile
		{
			get
			{
				if (sCaptureEligibilityCheckFieldsOnCustomerProfile == "")
				{
					sCaptureEligibilityCheckFieldsOnCustomerProfile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEligibilityCheckFieldsOnCustomerProfile", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureEligibilityCheckFieldsOnCustomerProfile == "")
				{
					sCaptureEligibilityCheckFieldsOnCustomerProfile = "N";
				}
				return sCaptureEligibilityCheckFieldsOnCustomerProfile;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureGenerateSwiftMsgYNInCustomerSetup
		{
			get
			{
				if (sCaptureGenerateSwiftMsgYNInCustomerSetup == "")
				{
					sCaptureGenerateSwiftMsgYNInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureGenerateSwiftMsgYNInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureGenerateSwiftMsgYNInCustomerSetup == "")
				{
					sCaptureGenerateSwiftMsgYNInCustomerSetup = "N";
				}
				return sCaptureGenerateSwiftMsgYNInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureCustomerAsPriceProvider.
		/// </summary>
		public string CaptureCustomerAsPriceProvider
		{
			get
			{
				if (sCaptureCustomerAsPriceProvider == "")
				{
					sCaptureCustomerAsPriceProvider = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerAsPriceProvider", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureCustomerAsPriceProvider == "")
				{
					sCaptureCustomerAsPriceProvider = "N";
				}
				return sCaptureCustomerAsPriceProvider;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureProfessionalInvestorFlagIncustomerSetup
		{
			get
			{
				if (sCaptureProfessionalInvestorFlagIncustomerSetup == "")
				{
					sCaptureProfessionalInvestorFlagIncustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureProfessionalInvestorFlagIncustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureProfessionalInvestorFlagIncustomerSetup == "")
				{
					sCaptureProfessionalInvestorFlagIncustomerSetup = "N";
				}
				return sCaptureProfessionalInvestorFlagIncustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureHKMACustomerType
		{
			get
			{
				if (sCaptureHKMACustomerType == "")
				{
					sCaptureHKMACustomerType = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureHKMACustomerType", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureHKMACustomerType == "")
				{
					sCaptureHKMACustomerType = "N";
				}
				return sCaptureHKMACustomerType;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableCustomerEligibilityCheck
		{
			get
			{
				if (sEnableCustomerEligibilityCheck == "")
				{
					sEnableCustomerEligibilityCheck = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerEligibilityCheck", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sEnableCustomerEligibilityCheck == "")
				{
					sEnableCustomerEligibilityCheck = "N";
				}
				return sEnableCustomerEligibilityCheck;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureCustomerMultipleAddress.
		/// </summary>
		public string CaptureCustomerMultipleAddress
		{
			get
			{
				if (sCaptureCustomerMultipleAddress == "")
				{
					sCaptureCustomerMultipleAddress = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerMultipleAddress", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureCustomerMultipleAddress == "")
				{
					sCaptureCustomerMultipleAddress = "N";
				}
				return sCaptureCustomerMultipleAddress;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string UseLimitStatusIndicatorForCustomer
		{
			get
			{
				if (sUseLimitStatusIndicatorForCustomer == "")
				{
					sUseLimitStatusIndicatorForCustomer = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseLimitStatusIndicatorForCustomer", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sUseLimitStatusIndicatorForCustomer == "")
				{
					sUseLimitStatusIndicatorForCustomer = "N";
				}
				return sUseLimitStatusIndicatorForCustomer;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string MapCustomerToDefaultSchemeFromCustomerSetup
		{
			get
			{
				if (sMapCustomerToDefaultSchemeFromCustomerSetup == "")
				{
					sMapCustomerToDefaultSchemeFromCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MapCustomerToDefaultSchemeFromCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sMapCustomerToDefaultSchemeFromCustomerSetup == "")
				{
					sMapCustomerToDefaultSchemeFromCustomerSetup = "N";
				}
				return sMapCustomerToDefaultSchemeFromCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableAccountStatusToSubAccountStatusMapping
		{
			get
			{
				if (sEnableAccountStatusToSubAccountStatusMapping == "")
				{
					sEnableAccountStatusToSubAccountStatusMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableAccountStatusToSubAccountStatusMapping", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sEnableAccountStatusToSubAccountStatusMapping == "")
				{
					sEnableAccountStatusToSubAccountStatusMapping = "N";
				}
				return sEnableAccountStatusToSubAccountStatusMapping;
			}
		}

		/// <summary>
		/// One upper-cased character from key AutoCreateCustomerGroupOnAccountCreation.
		/// </summary>
		public string AutoCreateCustomerGroupOnAccountCreation
		{
			get
			{
				if (sAutoCreateCustomerGroupOnAccountCreation == "")
				{
					sAutoCreateCustomerGroupOnAccountCreation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoCreateCustomerGroupOnAccountCreation", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAutoCreateCustomerGroupOnAccountCreation == "")
				{
					sAutoCreateCustomerGroupOnAccountCreation = "N";
				}
				return sAutoCreateCustomerGroupOnAccountCreation;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureRemarksInCustomerSetup
		{
			get
			{
				if (sCaptureRemarksInCustomerSetup == "")
				{
					sCaptureRemarksInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureRemarksInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureRemarksInCustomerSetup == "")
				{
					sCaptureRemarksInCustomerSetup = "N";
				}
				return sCaptureRemarksInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureCollateralFieldsInCustomerSetup
		{
			get
			{
				if (sCaptureCollateralFieldsInCustomerSetup == "")
				{
					sCaptureCollateralFieldsInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCollateralFieldsInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureCollateralFieldsInCustomerSetup == "")
				{
					sCaptureCollateralFieldsInCustomerSetup = "N";
				}
				return sCaptureCollateralFieldsInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowECommerceCustomerSetup
		{
			get
			{
				if (sAllowECommerceCustomerSetup == "")
				{
					sAllowECommerceCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowECommerceCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAllowECommerceCustomerSetup == "")
				{
					sAllowECommerceCustomerSetup = "N";
				}
				return sAllowECommerceCustomerSetup;
			}
		}

		/// <summary>
		/// Keeps the group name exactly as configured, with no trimming or case change. An empty
		/// result is fetched again on every read.
		/// </summary>
		public string ECommerceLoginGroupName
		{
			get
			{
				if (sECommerceLoginGroupName == "")
				{
					sECommerceLoginGroupName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ECommerceLoginGroupName", CurrentEntityID, "");
				}
				return sECommerceLoginGroupName;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableAdvancedAccountHolderMetaDataSetup
		{
			get
			{
				if (sEnableAdvancedAccountHolderMetaDataSetup == "")
				{
					sEnableAdvancedAccountHolderMetaDataSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableAdvancedAccountHolderMetaDataSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sEnableAdvancedAccountHolderMetaDataSetup == "")
				{
					sEnableAdvancedAccountHolderMetaDataSetup = "N";
				}
				return sEnableAdvancedAccountHolderMetaDataSetup;
			}
		}

		/// <summary>
		/// Returns the separator text as configured, with its case and spacing unchanged.
		/// </summary>
		public string JointAccountNameSeparatorValue
		{
			get
			{
				if (sJointAccountNameSeparatorValue == "")
				{
					sJointAccountNameSeparatorValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("JointAccountNameSeparatorValue", CurrentEntityID, "");
				}
				// Only a truly empty value falls back to "/". A value such as " & " is kept as is,
				// spaces included. The default is stored, so configuration is read once.
				if (sJointAccountNameSeparatorValue == "")
				{
					sJointAccountNameSeparatorValue = "/";
				}
				return sJointAccountNameSeparatorValue;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ValidateSSIInfoBeforeAccountVerification
		{
			get
			{
				if (sValidateSSIInfoBeforeAccountVerification == "")
				{
					sValidateSSIInfoBeforeAccountVerification = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateSSIInfoBeforeAccountVerification", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sValidateSSIInfoBeforeAccountVerification == "")
				{
					sValidateSSIInfoBeforeAccountVerification = "N";
				}
				return sValidateSSIInfoBeforeAccountVerification;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string ValidateKYCInfoBeforeAccountVerification
		{
			get
			{
				if (sValidateKYCInfoBeforeAccountVerification == "")
				{
					sValidateKYCInfoBeforeAccountVerification = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateKYCInfoBeforeAccountVerification", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sValidateKYCInfoBeforeAccountVerification == "")
				{
					sValidateKYCInfoBeforeAccountVerification = "N";
				}
				return sValidateKYCInfoBeforeAccountVerification;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureOtherContactInfoInCustomerSetup
		{
			get
			{
				if (sCaptureOtherContactInfoInCustomerSetup == "")
				{
					sCaptureOtherContactInfoInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureOtherContactInfoInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureOtherContactInfoInCustomerSetup == "")
				{
					sCaptureOtherContactInfoInCustomerSetup = "N";
				}
				return sCaptureOtherContactInfoInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key StoreCountryCodeForRegCountryInCustomerProfile.
		/// </summary>
		public string StoreCountryCodeForRegCountryInCustomerProfile
		{
			get
			{
				if (sStoreCountryCodeForRegCountryInCustomerProfile == "")
				{
					sStoreCountryCodeForRegCountryInCustomerProfile = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreCountryCodeForRegCountryInCustomerProfile", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sStoreCountryCodeForRegCountryInCustomerProfile == "")
				{
					sStoreCountryCodeForRegCountryInCustomerProfile = "N";
				}
				return sStoreCountryCodeForRegCountryInCustomerProfile;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowOneTimeSSIKYCSetup
		{
			get
			{
				if (sAllowOneTimeSSIKYCSetup == "")
				{
					sAllowOneTimeSSIKYCSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowOneTimeSSIKYCSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAllowOneTimeSSIKYCSetup == "")
				{
					sAllowOneTimeSSIKYCSetup = "N";
				}
				return sAllowOneTimeSSIKYCSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string EnableForeignAddressInCustomerProfileSetup
		{
			get
			{
				if (sEnableForeignAddressInCustomerProfileSetup == "")
				{
					sEnableForeignAddressInCustomerProfileSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableForeignAddressInCustomerProfileSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sEnableForeignAddressInCustomerProfileSetup == "")
				{
					sEnableForeignAddressInCustomerProfileSetup = "N";
				}
				return sEnableForeignAddressInCustomerProfileSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureSuitabilityValidityPeriod
		{
			get
			{
				if (sCaptureSuitabilityValidityPeriod == "")
				{
					sCaptureSuitabilityValidityPeriod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureSuitabilityValidityPeriod", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureSuitabilityValidityPeriod == "")
				{
					sCaptureSuitabilityValidityPeriod = "N";
				}
				return sCaptureSuitabilityValidityPeriod;
			}
		}

		/// <summary>
		/// One upper-cased character from key SuitabilityDateCheckInCustomerSetup.
		/// </summary>
		public string SuitabilityDateCheckInCustomerSetup
		{
			get
			{
				if (sSuitabilityDateCheckInCustomerSetup == "")
				{
					sSuitabilityDateCheckInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SuitabilityDateCheckInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sSuitabilityDateCheckInCustomerSetup == "")
				{
					sSuitabilityDateCheckInCustomerSetup = "N";
				}
				return sSuitabilityDateCheckInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string EnableAuditTrailOnAHNameChange
		{
			get
			{
				if (sEnableAuditTrailOnAHNameChange == "")
				{
					sEnableAuditTrailOnAHNameChange = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableAuditTrailOnAHNameChange", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sEnableAuditTrailOnAHNameChange == "")
				{
					sEnableAuditTrailOnAHNameChange = "N";
				}
				return sEnableAuditTrailOnAHNameChange;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureCustodianAcNoInCustomerSetup
		{
			get
			{
				if (sCaptureCustodianAcNoInCustomerSetup == "")
				{
					sCaptureCustodianAcNoInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustodianAcNoInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureCustodianAcNoInCustomerSetup == "")
				{
					sCaptureCustodianAcNoInCustomerSetup = "N";
				}
				return sCaptureCustodianAcNoInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CustodianAcNoMandatoryInCustomerSetup
		{
			get
			{
				if (sCustodianAcNoMandatoryInCustomerSetup == "")
				{
					sCustodianAcNoMandatoryInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustodianAcNoMandatoryInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCustodianAcNoMandatoryInCustomerSetup == "")
				{
					sCustodianAcNoMandatoryInCustomerSetup = "N";
				}
				return sCustodianAcNoMandatoryInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key DisallowAccountActivationInEditMode.
		/// </summary>
		public string DisallowAccountActivationInEditMode
		{
			get
			{
				if (sDisallowAccountActivationInEditMode == "")
				{
					sDisallowAccountActivationInEditMode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisallowAccountActivationInEditMode", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sDisallowAccountActivationInEditMode == "")
				{
					sDisallowAccountActivationInEditMode = "N";
				}
				return sDisallowAccountActivationInEditMode;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AutoCreateCustGrpOnAccountCreationForIndividualOnly
		{
			get
			{
				if (sAutoCreateCustGrpOnAccountCreationForIndividualOnly == "")
				{
					sAutoCreateCustGrpOnAccountCreationForIndividualOnly = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoCreateCustGrpOnAccountCreationForIndividualOnly", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAutoCreateCustGrpOnAccountCreationForIndividualOnly == "")
				{
					sAutoCreateCustGrpOnAccountCreationForIndividualOnly = "N";
				}
				return sAutoCreateCustGrpOnAccountCreationForIndividualOnly;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureStatementPrintName
		{
			get
			{
				if (sCaptureStatementPrintName == "")
				{
					sCaptureStatementPrintName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureStatementPrintName", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureStatementPrintName == "")
				{
					sCaptureStatementPrintName = "N";
				}

				return sCaptureStatementPrintName;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowCustomerSchemeMapping
		{
			get
			{
				if (sAllowCustomerSchemeMapping == "")
				{
					sAllowCustomerSchemeMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowCustomerSchemeMapping", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAllowCustomerSchemeMapping == "")
				{
					sAllowCustomerSchemeMapping = "N";
				}

				return sAllowCustomerSchemeMapping;
			}
		}

		/// <summary>
		/// One upper-cased character from key EnableGroupBasedKYCCheck.
		/// </summary>
		public string EnableGroupBasedKYCCheck
		{
			get
			{
				if (sEnableGroupBasedKYCCheck == "")
				{
					sEnableGroupBasedKYCCheck = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedKYCCheck", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sEnableGroupBasedKYCCheck == "")
				{
					sEnableGroupBasedKYCCheck = "N";
				}

				return sEnableGroupBasedKYCCheck;
			}
		}

		/// <summary>
		/// Passes 0 as the entity argument instead of CurrentEntityID and keeps the whole
		/// upper-cased theme name.
		/// </summary>
		public string BackGroundColourTheme
		{
			get
			{
				if (sBackGroundColourTheme == "")
				{
					sBackGroundColourTheme = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BackGroundColourTheme", 0, "").ToUpper();
				}
				// An empty theme becomes "BLACK", which is stored, so the key is read once per
				// object.
				if (sBackGroundColourTheme == "")
				{
					sBackGroundColourTheme = "BLACK";
				}
				return sBackGroundColourTheme;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureSubAccountNoInCustomerSetup
		{
			get
			{
				if (sCaptureSubAccountNoInCustomerSetup == "")
				{
					sCaptureSubAccountNoInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureSubAccountNoInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureSubAccountNoInCustomerSetup == "")
				{
					sCaptureSubAccountNoInCustomerSetup = "N";
				}

				return sCaptureSubAccountNoInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureExtraFieldsTREntityId
		{
			get
			{
				if (sCaptureExtraFieldsTREntityId == "")
				{
					sCaptureExtraFieldsTREntityId = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsTREntityId", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureExtraFieldsTREntityId == "")
				{
					sCaptureExtraFieldsTREntityId = "N";
				}

				return sCaptureExtraFieldsTREntityId;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CaptureExtraFieldsCertifiedCCPYN
		{
			get
			{
				if (sCaptureExtraFieldsCertifiedCCPYN == "")
				{
					sCaptureExtraFieldsCertifiedCCPYN = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureExtraFieldsCertifiedCCPYN", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureExtraFieldsCertifiedCCPYN == "")
				{
					sCaptureExtraFieldsCertifiedCCPYN = "N";
				}

				return sCaptureExtraFieldsCertifiedCCPYN;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureEBBSRelationshipNo.
		/// </summary>
		public string CaptureEBBSRelationshipNo
		{
			get
			{
				if (sCaptureEBBSRelationshipNo == "")
				{
					sCaptureEBBSRelationshipNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureEBBSRelationshipNo == "")
				{
					sCaptureEBBSRelationshipNo = "N";
				}

				return sCaptureEBBSRelationshipNo;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AutoExportCustomerAccountDetails
		{
			get
			{
				if (sAutoExportCustomerAccountDetails == "")
				{
					sAutoExportCustomerAccountDetails = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoExportCustomerAccountDetails", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAutoExportCustomerAccountDetails == "")
				{
					sAutoExportCustomerAccountDetails = "N";
				}
				return sAutoExportCustomerAccountDetails;
			}
		}

		/// <summary>
		/// Configuration is read on every access, with no not-loaded check, so the field always
		/// reflects the latest lookup.
		/// </summary>
		public string CaptureAddressSyncFlagInCustomerSetup
		{
			get
			{
				sCaptureAddressSyncFlagInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAddressSyncFlagInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();

				// When the character read is "N" and the AdditionalFieldsInCustomerSetup backing
				// field already holds "Y", the result becomes "Y". That field is only filled once
				// the AdditionalFieldsInCustomerSetup getter has run, so reading this property
				// first returns the configured "N".
				if ((String.IsNullOrEmpty(sCaptureAddressSyncFlagInCustomerSetup) | sCaptureAddressSyncFlagInCustomerSetup == "N") && sAdditionalFieldsInCustomerSetup == "Y")
				{
					sCaptureAddressSyncFlagInCustomerSetup = "Y";
				}
				return sCaptureAddressSyncFlagInCustomerSetup;
			}
		}

		public string CustomerSearchByAccountNoInCustomerSetup
		{
			get
			{
				if (sCustomerSearchByAccountNoInCustomerSetup == "")
				{
					sCustomerSearchByAccountNoInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerSearchByAccountNoInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCustomerSearchByAccountNoInCustomerSetup == "")
				{
					sCustomerSearchByAccountNoInCustomerSetup = "N";
				}
				return sCustomerSearchByAccountNoInCustomerSetup;
			}
		}

		/// <summary>
		/// Configuration is fetched on every read, and the full text is returned with its case
		/// unchanged.
		/// </summary>
		public string SpecialCharactersAllowedInEBBSNo
		{
			get
			{
				sSpecialCharactersAllowedInEBBSNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SpecialCharactersAllowedInEBBSNo", CurrentEntityID, "");
				return sSpecialCharactersAllowedInEBBSNo;
			}
		}

		public string UpdateDealsOnCustomerNameChange
		{
			get
			{
				if (sUpdateDealsOnCustomerNameChange == "")
				{
					sUpdateDealsOnCustomerNameChange = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UpdateDealsOnCustomerNameChange", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sUpdateDealsOnCustomerNameChange == "")
				{
					sUpdateDealsOnCustomerNameChange = "N";
				}

				return sUpdateDealsOnCustomerNameChange;
			}
		}

		/// <summary>
		/// Defaults to "Y". CustomerAccountUniquenessMethod reads this property and clears
		/// its own value only when this holds "N".
		/// </summary>
		public string ValidateDocTypeAndDocIdInCustomerSetup
		{
			// The one-character value is loaded once per object. CustomerAccountUniquenessMethod,
			// and through it CaptureCustomerExternalId, trigger this load.
			get
			{
				if (sValidateDocTypeAndDocIdInCustomerSetup == "")
				{
					sValidateDocTypeAndDocIdInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateDocTypeAndDocIdInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sValidateDocTypeAndDocIdInCustomerSetup == "")
				{
					sValidateDocTypeAndDocIdInCustomerSetup = "Y";
				}

				return sValidateDocTypeAndDocIdInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string AllowCustomerAccountMappingInCustomerSetup
		{
			get
			{
				if (sAllowCustomerAccountMappingInCustomerSetup == "")
				{
					sAllowCustomerAccountMappingInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowCustomerAccountMappingInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sAllowCustomerAccountMappingInCustomerSetup == "")
				{
					sAllowCustomerAccountMappingInCustomerSetup = "N";
				}

				return sAllowCustomerAccountMappingInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string HideMailingAddressOnCustomerAccountSetup
		{
			get
			{
				if (sHideMailingAddressOnCustomerAccountSetup == "")
				{
					sHideMailingAddressOnCustomerAccountSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("HideMailingAddressOnCustomerAccountSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sHideMailingAddressOnCustomerAccountSetup == "")
				{
					sHideMailingAddressOnCustomerAccountSetup = "N";
				}

				return sHideMailingAddressOnCustomerAccountSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string CopyLongNameInAccountNoInCustomerSetup
		{
			get
			{
				if (sCopyLongNameInAccountNoInCustomerSetup == "")
				{
					sCopyLongNameInAccountNoInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CopyLongNameInAccountNoInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCopyLongNameInAccountNoInCustomerSetup == "")
				{
					sCopyLongNameInAccountNoInCustomerSetup = "N";
				}

				return sCopyLongNameInAccountNoInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key CapturePortfolioSetupInCustomerSetup, cached per
		/// object.
		/// </summary>
		public string CapturePortfolioSetupInCustomerSetup
		{
			get
			{
				if (sCapturePortfolioSetupInCustomerSetup == "")
				{
					sCapturePortfolioSetupInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CapturePortfolioSetupInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCapturePortfolioSetupInCustomerSetup == "")
				{
					sCapturePortfolioSetupInCustomerSetup = "Y";
				}

				return sCapturePortfolioSetupInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// EnableMultiPeriodTaxSetupAtAccountLevel reads only when this is "Y".
		/// </summary>
		public string DCDMOD_EnableMultiPeriodTaxSetup
		{
			get
			{
				if (sDCDMOD_EnableMultiPeriodTaxSetup == "")
				{
					sDCDMOD_EnableMultiPeriodTaxSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDMOD_EnableMultiPeriodTaxSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sDCDMOD_EnableMultiPeriodTaxSetup == "")
				{
					sDCDMOD_EnableMultiPeriodTaxSetup = "N";
				}

				return sDCDMOD_EnableMultiPeriodTaxSetup;
			}
		}

		/// <summary>
		/// The account-level setting depends on DCDMOD_EnableMultiPeriodTaxSetup.
		/// </summary>
		public string EnableMultiPeriodTaxSetupAtAccountLevel
		{
			get
			{
				// When the module flag is "Y", the key is fetched again on every read. Otherwise
				// the field is returned untouched, which is "" unless an earlier read loaded it.
				// For example, module "N" gives "", and module "Y" with config "xN" gives "N".
				if (DCDMOD_EnableMultiPeriodTaxSetup == "Y")
				{
					sEnableMultiPeriodTaxSetupAtAccountLevel = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMultiPeriodTaxSetupAtAccountLevel", CurrentEntityID, "").Substring(1, 1).ToUpper();
					if (sEnableMultiPeriodTaxSetupAtAccountLevel == "")
					{
						sEnableMultiPeriodTaxSetupAtAccountLevel = "Y";
					}
				}

				return sEnableMultiPeriodTaxSetupAtAccountLevel;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string ShowCustomerEnquiryOnCustomerSetup
		{
			get
			{
				if (sShowCustomerEnquiryOnCustomerSetup == "")
				{
					sShowCustomerEnquiryOnCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowCustomerEnquiryOnCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sShowCustomerEnquiryOnCustomerSetup == "")
				{
					sShowCustomerEnquiryOnCustomerSetup = "N";
				}

				return sShowCustomerEnquiryOnCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string SaveCustomerCategoryValueSameAsVBInCustomerSetup
		{
			get
			{
				if (sSaveCustomerCategoryValueSameAsVBInCustomerSetup == "")
				{
					sSaveCustomerCategoryValueSameAsVBInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveCustomerCategoryValueSameAsVBInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sSaveCustomerCategoryValueSameAsVBInCustomerSetup == "")
				{
					sSaveCustomerCategoryValueSameAsVBInCustomerSetup = "N";
				}

				return sSaveCustomerCategoryValueSameAsVBInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key ShowAgreementDateInCustomerSetup, cached per object.
		/// </summary>
		public string ShowAgreementDateInCustomerSetup
		{
			get
			{
				if (sShowAgreementDateInCustomerSetup == "")
				{
					sShowAgreementDateInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowAgreementDateInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sShowAgreementDateInCustomerSetup == "")
				{
					sShowAgreementDateInCustomerSetup = "Y";
				}

				return sShowAgreementDateInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureHandPhoneInCustomerSetup, cached per object.
		/// </summary>
		public string CaptureHandPhoneInCustomerSetup
		{
			get
			{
				if (sCaptureHandPhoneInCustomerSetup == "")
				{
					sCaptureHandPhoneInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureHandPhoneInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureHandPhoneInCustomerSetup == "")
				{
					sCaptureHandPhoneInCustomerSetup = "Y";
				}

				return sCaptureHandPhoneInCustomerSetup;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased source name. TransactionSummaryModeInCustomerSetup compares
		/// it with "STORED_DATA".
		/// </summary>
		public string TransactionSummarySourceInCustomerSetup
		{
			get
			{
				if (sTransactionSummarySourceInCustomerSetup == "")
				{
					sTransactionSummarySourceInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TransactionSummarySourceInCustomerSetup", CurrentEntityID, "").ToUpper();
				}
				// Only null or empty falls back to "STORED_DATA", with no trimming. A
				// whitespace-only value such as " " is kept, so
				// TransactionSummaryModeInCustomerSetup then returns "SUMMARY_DATA".
				if (String.IsNullOrEmpty(sTransactionSummarySourceInCustomerSetup))
				{
					sTransactionSummarySourceInCustomerSetup = "STORED_DATA";
				}

				return sTransactionSummarySourceInCustomerSetup;
			}
		}

		/// <summary>
		/// Exposes the one-character flag as a bool.
		/// </summary>
		public bool AllowSpecialProcessingForMetalsInDCD
		{
			get
			{
				if (sAllowSpecialProcessingForMetalsInDCD == "")
				{
					sAllowSpecialProcessingForMetalsInDCD = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowSpecialProcessingForMetalsInDCD", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				// The trimmed test turns a space character into "N". The method returns true only
				// when the cached character is "Y", so any other letter gives false.
				if (String.IsNullOrEmpty(sAllowSpecialProcessingForMetalsInDCD.Trim()))
				{
					sAllowSpecialProcessingForMetalsInDCD = "N";
				}
				return sAllowSpecialProcessingForMetalsInDCD.StartsWith("Y");
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value as text.
		/// </summary>
		public string AllowedCustomerTransactionDormancyPeriod
		{
			get
			{
				if (sAllowedCustomerTransactionDormancyPeriod == "")
				{
					sAllowedCustomerTransactionDormancyPeriod = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowedCustomerTransactionDormancyPeriod", CurrentEntityID, "").ToUpper();
				}
				// A missing or whitespace-only value becomes "0", which is stored, so the key is
				// read once. No numeric check is made, so non-numeric text is returned as
				// configured.
				if (String.IsNullOrEmpty(sAllowedCustomerTransactionDormancyPeriod.Trim()))
				{
					sAllowedCustomerTransactionDormancyPeriod = "0";
				}
				return sAllowedCustomerTransactionDormancyPeriod;
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value as text.
		/// </summary>
		public string CustomerTransactionDormancyPeriodInMonths
		{
			get
			{
				if (sCustomerTransactionDormancyPeriodInMonths == "")
				{
					sCustomerTransactionDormancyPeriodInMonths = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerTransactionDormancyPeriodInMonths", CurrentEntityID, "").ToUpper();
				}
				// A missing or whitespace-only value becomes "". This leaves the field not-loaded,
				// so every read fetches the key again, and a value of spaces is returned as "".
				if (String.IsNullOrEmpty(sCustomerTransactionDormancyPeriodInMonths.Trim()))
				{
					sCustomerTransactionDormancyPeriodInMonths = "";
				}
				return sCustomerTransactionDormancyPeriodInMonths;
			}
		}

		/// <summary>
		/// Exposes the one-character flag as a bool.
		/// </summary>
		public bool ValidateAccountHoldersAge
		{
			get
			{
				if (sValidateAccountHoldersAge == "")
				{
					sValidateAccountHoldersAge = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ValidateAccountHoldersAge", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				// A space character becomes "N". The method returns true only when the cached
				// character is "Y".
				if (String.IsNullOrEmpty(sValidateAccountHoldersAge.Trim()))
				{
					sValidateAccountHoldersAge = "N";
				}
				return sValidateAccountHoldersAge.StartsWith("Y");
			}
		}

		/// <summary>
		/// Keeps the whole upper-cased value. A blank or whitespace-only value becomes the cached
		/// "0". Unlike IndividualAccountHolderMinimumAge, the text is not checked to be numeric.
		/// </summary>
		public string AccountHoldersAge
		{
			get
			{
				if (sAccountHoldersAge == "")
				{
					sAccountHoldersAge = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccountHoldersAge", CurrentEntityID, "").ToUpper();
				}
				if (String.IsNullOrEmpty(sAccountHoldersAge.Trim()))
				{
					sAccountHoldersAge = "0";
				}
				return sAccountHoldersAge;
			}
		}

		/// <summary>
		/// The mode is recomputed on every read, since the field is assigned on both branches
		/// without a not-loaded check.
		/// </summary>
		public string TransactionSummaryModeInCustomerSetup
		{
			get
			{
				// The source is read through Instance(CurrentEntityID). When it is "STORED_DATA",
				// the mode key is fetched again and a blank value becomes "DETAIL_DATA". Any other
				// source gives "SUMMARY_DATA". For example, an empty source defaults to
				// "STORED_DATA", so the mode comes from configuration.
				if (Instance(CurrentEntityID).TransactionSummarySourceInCustomerSetup == "STORED_DATA")
				{
					sTransactionSummaryModeInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TransactionSummaryModeInCustomerSetup", CurrentEntityID, "").ToUpper();
					if (String.IsNullOrEmpty(sTransactionSummaryModeInCustomerSetup.Trim()))
					{
						sTransactionSummaryModeInCustomerSetup = "DETAIL_DATA";
					}
				}
				else
				{
					sTransactionSummaryModeInCustomerSetup = "SUMMARY_DATA";
				}
				return sTransactionSummaryModeInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string DisallowAccountVerificationInEditMode
		{
			get
			{
				if (sDisallowAccountVerificationInEditMode == "")
				{
					sDisallowAccountVerificationInEditMode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisallowAccountVerificationInEditMode", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sDisallowAccountVerificationInEditMode == "")
				{
					sDisallowAccountVerificationInEditMode = "N";
				}

				return sDisallowAccountVerificationInEditMode;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string ShowHideCustomerGroupAsPerVBInCustomerSetup
		{
			get
			{
				if (sShowHideCustomerGroupAsPerVBInCustomerSetup == "")
				{
					sShowHideCustomerGroupAsPerVBInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowHideCustomerGroupAsPerVBInCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sShowHideCustomerGroupAsPerVBInCustomerSetup == "")
				{
					sShowHideCustomerGroupAsPerVBInCustomerSetup = "N";
				}

				return sShowHideCustomerGroupAsPerVBInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string RearrangeNonIndividualFieldsOnCustomerProfileSetup
		{
			get
			{
				if (sRearrangeNonIndividualFieldsOnCustomerProfileSetup == "")
				{
					sRearrangeNonIndividualFieldsOnCustomerProfileSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RearrangeNonIndividualFieldsOnCustomerProfileSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sRearrangeNonIndividualFieldsOnCustomerProfileSetup == "")
				{
					sRearrangeNonIndividualFieldsOnCustomerProfileSetup = "N";
				}

				return sRearrangeNonIndividualFieldsOnCustomerProfileSetup;
			}
		}

		/// <summary>
		/// One upper-cased character from key CaptureResidentYNFlagOnCustomerProfileSetupForIXVITO.
		/// </summary>
		public string CaptureResidentYNFlagOnCustomerProfileSetupForIXVITO
		{
			get
			{
				if (sCaptureResidentYNFlagOnCustomerProfileSetupForIXVITO == "")
				{
					sCaptureResidentYNFlagOnCustomerProfileSetupForIXVITO = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureResidentYNFlagOnCustomerProfileSetupForIXVITO", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureResidentYNFlagOnCustomerProfileSetupForIXVITO == "")
				{
					sCaptureResidentYNFlagOnCustomerProfileSetupForIXVITO = "N";
				}

				return sCaptureResidentYNFlagOnCustomerProfileSetupForIXVITO;
			}
		}

		/// <summary>
		/// Keeps the label exactly as configured, with no case change. An empty result is fetched
		/// again on every read.
		/// </summary>
		public string AccountNameLabelInCustomerSetup
		{
			get
			{
				if (sAccountNameLabelInCustomerSetup == "")
				{
					sAccountNameLabelInCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccountNameLabelInCustomerSetup", CurrentEntityID, "");
				}
				return sAccountNameLabelInCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string DisplayIDTypeNoAsDocTypeNo
		{
			get
			{
				if (sDisplayIDTypeNoAsDocTypeNo == "")
				{
					sDisplayIDTypeNoAsDocTypeNo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisplayIDTypeNoAsDocTypeNo", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sDisplayIDTypeNoAsDocTypeNo == "")
				{
					sDisplayIDTypeNoAsDocTypeNo = "N";
				}

				return sDisplayIDTypeNoAsDocTypeNo;
			}
		}

		/// <summary>
		/// One upper-cased character from the key of the same name.
		/// </summary>
		public string CaptureRiskLevelAndReasonOnCustomerSetup
		{
			get
			{
				if (sCaptureRiskLevelAndReasonOnCustomerSetup == "")
				{
					sCaptureRiskLevelAndReasonOnCustomerSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureRiskLevelAndReasonOnCustomerSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sCaptureRiskLevelAndReasonOnCustomerSetup == "")
				{
					sCaptureRiskLevelAndReasonOnCustomerSetup = "N";
				}

				return sCaptureRiskLevelAndReasonOnCustomerSetup;
			}
		}

		/// <summary>
		/// One upper-cased character, loaded once per object.
		/// </summary>
		public string HideNonIXVITOFieldsOnCustomerProfileAndAccountSetup
		{
			get
			{
				if (sHideNonIXVITOFieldsOnCustomerProfileAndAccountSetup == "")
				{
					sHideNonIXVITOFieldsOnCustomerProfileAndAccountSetup = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("HideNonIXVITOFieldsOnCustomerProfileAndAccountSetup", CurrentEntityID, "").Substring(1, 1).ToUpper();
				}
				if (sHideNonIXVITOFieldsOnCustomerProfileAndAccountSetup == "")
				{
					sHideNonIXVITOFieldsOnCustomerProfileAndAccountSetup = "N";
				}

				return sHideNonIXVITOFieldsOnCustomerProfileAndAccountSetup;
			}
		}

		/// <summary>
		/// The configured path is upper-cased in full. An empty result is fetched again on every
		/// read.
		/// </summary>
		public string WebServicePath
		{
			get
			{
				if (sWebServicePath == "")
				{
					sWebServicePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("WebServicePath", CurrentEntityID, "").ToUpper();
				}
				return sWebServicePath;
			}
		}
	}
}
