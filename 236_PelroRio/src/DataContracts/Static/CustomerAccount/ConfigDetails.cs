/*
 * Names the configuration keys for customer and account setup. They range from extra capture
 * fields and suitability checks to entity filtering, audit trails and residency. As a DataContract
 * enum whose members all carry EnumMember, each value travels by its name, so renaming a member
 * changes what callers receive, and callers built before a new member cannot read that member.
 * Numeric values run from 0 in declaration order, so inserting a member mid-list shifts every
 * later number.
 */
using System.Security.Policy;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public enum ConfigDetails
    {
        /// <summary>
        /// This first member has value 0, which is also what an uninitialized ConfigDetails
        /// variable holds.
        /// </summary>
        [EnumMember]
        SaveAdditionalCustomerDetails,
        [EnumMember]
        CaptureEBBSRelationshipNo,
        [EnumMember]
        EnableCustomerAccountHolderLookup,
        [EnumMember]
        CaptureExtraFieldsInCustomerSetup,
        [EnumMember]
        CaptureGenerateSwiftMsgYNInCustomerSetup,
        [EnumMember]
        CaptureHKMACustomerType,
        [EnumMember]
        UseLimitStatusIndicatorForCustomer,
        [EnumMember]
        CaptureCollateralFieldsInCustomerSetup,
        [EnumMember]
        CaptureCustomerSuitabilityDate,
        [EnumMember]
        CaptureSuitabilityValidityPeriod,
        [EnumMember]
        SuitabilityDateCheckInCustomerSetup,
        [EnumMember]
        CaptureStatementPrintName,
        [EnumMember]
        DisplayCurrencyPreferenceOnAccountSetup,
        [EnumMember]
        CustomerSearchByAccountNoInCustomerSetup,
        [EnumMember]
        CheckCustomerResidencyForTaxRate,
        [EnumMember]
        MasterDateFormat,
        [EnumMember]
        EnableFiveNamesInJointAccount,
        [EnumMember]
        EnableCustomerSignatories,
        [EnumMember]
        AllowMultipleDocId,
        [EnumMember]
        AllowTaxDef,
        [EnumMember]
        CaptureExtraFieldsTREntityId,
        [EnumMember]
        CaptureExtraFieldsCertifiedCCPYN,
        [EnumMember]
        AllowCustomerProductMapping,
        [EnumMember]
        AllowCustomerAccountMappingInCustomerSetup,
        [EnumMember]
        AllowOneTimeSSIKYCSetup,
        [EnumMember]
        CaptureDynamicAlertReasonForAccount,
        [EnumMember]
        EnableGroupBasedMapping,
        /// <summary>
        /// IsMultiEntityEnabled has the numeric value 27, its position counting from zero.
        /// </summary>
        [EnumMember]
        IsMultiEntityEnabled,
        [EnumMember]
        ConcatPANToCustomerName,
        [EnumMember]
        AutoCreateCustomerGroupOnAccountCreation,
        [EnumMember]
        CaptureAIOAccountNoInCustomerSetup,
        [EnumMember]
        AutoExportCustomerAccountDetails,
        [EnumMember]
        CaptureInternalExternalTypeInCustomerSetup,
        [EnumMember]
        CaptureCustomerAsPriceProvider,
        [EnumMember]
        CaptureCounterpartyCodeInCustomerSetup,
        [EnumMember]
        MapCustomerToDefaultSchemeFromCustomerSetup,
        [EnumMember]
        EnableQBasedAuditTrail,
        [EnumMember]
        CollateralEnableAuditTrail,
        [EnumMember]
        UseUniqueCINAcrossEntities,
        [EnumMember]
        FilterWithinEntityBasedOn,
        [EnumMember]
        FilterWithinEntityValue,
        [EnumMember]
        CheckCustTypeInAccountNameValidation,
        [EnumMember]
        StoreIDFieldsInLRCMappingTables,
        /// <summary>
        /// CaptureCustomerResidency is last, at value 43 of 44 members. Appending after it keeps
        /// every earlier number unchanged.
        /// </summary>
        [EnumMember]
        CaptureCustomerResidency

    };

}
