/*
 * Carries the input parameters for a customer-transaction request as a data contract. All six
 * members are [DataMember] strings, so any absent element deserializes to null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// Description of ParameterForCustomerTransactionDataContract class --Contain input parameter data.
    /// </summary>
    [DataContract]
    public class ParameterForCustomerTransactionDataContract
    {
        [DataMember]
        public string USER_Action { get; set; }

        [DataMember]
        public string PELRORIO_PRODUCT_INTERNAL_CODE { get; set; }

        [DataMember]
        public string METAL_NON_METAL_DEAL { get; set; }

        [DataMember]
        public string AMENDMENT_CUSTOMER_ACTION { get; set; }

        /// <summary>
        /// The property name, including its I_str prefix, is the serialized element name exactly as
        /// written.
        /// </summary>
        [DataMember]
        public string I_strUseDBDateAsLastTxnDate { get; set; }

        [DataMember]
        public string TRANSACTION_SUMMARY_MODE { get; set; }
    }
}
