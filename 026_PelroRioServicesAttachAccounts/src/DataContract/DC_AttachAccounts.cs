/*
 * Data contracts the attach-accounts service passes through WCF serialization, carrying metal pair
 * rows, per-pair currency details and attach-account configuration switches. Each property marked
 * DataMember is serialized. No property has a default, so an unset value arrives as null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.AttachAccounts.DataContract
{
    /// <summary>
    /// Every field is a string, including the Asset1_Metal, Asset2_Metal and GoodOrderYN markers.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_Metals
    {
        [DataMember()]
        public string CurrencyPair { get; set; }
        [DataMember()]
        public string SubProductCode { get; set; }
        [DataMember()]
        public string Code { get; set; }
        [DataMember()]
        public string Asset1_Metal { get; set; }
        [DataMember()]
        public string Asset2_Metal { get; set; }
        [DataMember()]
        public string goodOrderLabel { get; set; }
        [DataMember()]
        public string GoodOrderYN { get; set; }
    }

    /// <summary>
    /// Filled by DB_GetMetalCurrencyPairDetails, which sets CurrencyPair, the two currencies and
    /// the two Y/N flags. MetalCurrencyGroupName and SubProductCode are not set there.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_Metals_CurrencyPair_Details
    {
        [DataMember()]
        public string MetalCurrencyGroupName { get; set; }
        [DataMember()]
        public string CurrencyPair { get; set; }
        /// <summary>
        /// Taken from the six-character pair label: in label order when GoodOrderYN is Y, and
        /// swapped otherwise.
        /// </summary>
        [DataMember()]
        public string DepositCurrency { get; set; }
        [DataMember()]
        public string AlternateCurrency { get; set; }
        [DataMember()]
        public string SubProductCode { get; set; }
        /// <summary>
        /// Y or N, set from Asset1_Metal and Asset2_Metal respectively; unlike the currencies,
        /// these flags are not swapped.
        /// </summary>
        [DataMember()]
        public string DepositCurrency_Metal_YN { get; set; }
        [DataMember()]
        public string AlternateCurrency_Metal_YN{ get; set; }
    }

    /// <summary>
    /// Every switch is a plain string; this class does no parsing and supplies no defaults.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_Config
    {
        [DataMember()]
        public string SaveDCFSIFromATTACC { get; set; }
        [DataMember()]
        public string SaveTWXSIFromATTACC { get; set; }
        [DataMember()]
        public string AddConfoTypeDetailsFromATTACC { get; set; }
        [DataMember()]
        public string CrAccInstSameAsDeAccInst { get; set; }
        [DataMember()]
        public string SaveTCDSIFromATTACC { get; set; }
        [DataMember()]
        public string EnableCustomerAccHolderLookup { get; set; }
        [DataMember()]
        public string AllowManualRolloverLinkInATTACC { get; set; }
        [DataMember()]
        public string GenSrcOfFundATTACC { get; set; }
        [DataMember()]
        public string AllowCustSuitATTACC { get; set; }
        [DataMember()]
        public string ShowBranchCodeDDATTACC { get; set; }
        [DataMember()]
        public string DCDMODCapturePledgeInfo { get; set; }
        [DataMember()]
        public string IgnoreProductClassATTACC { get; set; }
        [DataMember()]
        public string AllowIndividualSettlementInfoVerification { get; set; }
        [DataMember()]
        public string AllowTenorAtMat { get; set; }
        [DataMember()]
        public string UseThirdPartyBank { get; set; }
        [DataMember()]
        public string CaptureBankSwiftInfoInDRInstruction { get; set; }
        [DataMember()]
        public string AllowDiffCcySSISelectionINATTACC { get; set; }
    }
}
