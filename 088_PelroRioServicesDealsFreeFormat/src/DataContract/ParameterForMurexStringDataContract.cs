/*
 * Bundles the inputs for the interface-string operation of IDealsFreeFormat into a WCF data
 * contract whose properties are all serialized by name through [DataMember].
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// No member sets Order or IsRequired, so DataContractSerializer writes members alphabetically
    /// and leaves any missing one at its default: null strings, false flags, 0 for the double;
    /// renaming a property changes its wire name.
    /// </summary>
    [DataContract]
    public class ParameterForMurexStringDataContract
    {
        [DataMember]
        public string DealNum { get; set; }
        [DataMember]
        public string InputSystem { get; set; }
        [DataMember]
        public string OutputSystem { get; set; }
        [DataMember]
        public string ProductType { get; set; }
        [DataMember]
        public string AutoExportYN { get; set; }
        [DataMember]
        public string ExportReadyYN { get; set; }
        /// <summary>
        /// Boolean and bool both name System.Boolean, so these flags serialize identically.
        /// </summary>
        [DataMember]
        public Boolean I_blnIsMultiEntry { get; set; }
        /// <summary>
        /// This object is passed by value, so anything the service writes into Return_OutputString,
        /// O_strDealRefNumber or O_blnIsDBExecuteSuccessful stays on the service; only the
        /// operation's bool result and ref string go back.
        /// </summary>
        [DataMember]
        public string Return_OutputString { get; set; }
        [DataMember]
        public string I_strMX_SOURCE_AC { get; set; }
        [DataMember]
        public string I_strMX_Dest_Ac { get; set; }
        [DataMember]
        public string I_str_MX_UDT1104_SALES_TRADER { get; set; }
        [DataMember]
        public string I_strEnableBarrierOption { get; set; }
        [DataMember]
        public Boolean blnIsMultiLegDeal { get; set; }
        [DataMember]
        public string O_strDealRefNumber { get; set; }
        [DataMember]
        public string strDirection { get; set; }
        [DataMember]
        public double dblBankBase_CcyAmount_Rounding { get; set; }
        [DataMember]
        public Boolean blnInsertIntoExportMessages { get; set; }
        [DataMember]
        public string I_strOptionPremAsTotalIntMinusOrdInt { get; set; }
        [DataMember]
        public Boolean O_blnIsDBExecuteSuccessful { get; set; }
        [DataMember]
        public string strUSE_FIXED_MARKETER_IN_MX_STRING { get; set; }
        [DataMember]
        public string strUSE_FIXED_SOURCE_TRADER_IN_MX_STRING { get; set; }
        [DataMember]
        public string strDEFAULT_MX_SOURCE_TRADER { get; set; }
        [DataMember]
        public bool I_blnB2B_Leg { get; set; }
        [DataMember]
        public string strBlankOffSourceCommentsFields { get; set; }
        [DataMember]
        public string strExport_Zero_Sales_Margin_In_Option_Export { get; set; }
        [DataMember]
        public bool blnIsPPLeg { get; set; }
    }
}
