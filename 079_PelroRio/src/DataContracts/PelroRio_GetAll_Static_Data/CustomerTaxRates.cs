/*
 * Describes one tax rule for a customer as a flat data contract. It covers type, rate, tax-free
 * slab amount and currency, threshold, rounding method and residency. Every member is a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class CustomerTaxRates
    {
        [DataMember]
        public string Tax_Type { get; set; }

        /// <summary>
        /// Tax_Rate, Tax_FreeSlab_Amt and Tax_Threshold are strings, so callers must parse them
        /// before any arithmetic. No numeric check happens here.
        /// </summary>
        [DataMember]
        public string Tax_Rate { get; set; }

        [DataMember]
        public string Tax_FreeSlab_Amt { get; set; }

        [DataMember]
        public string Tax_FreeSlab_Ccy { get; set; }

        [DataMember]
        public string Tax_Underlined_Type { get; set; }

        [DataMember]
        public string Tax_Threshold { get; set; }
        [DataMember]
        public string Multi_Leg { get; set; }

        [DataMember]
        public string Rounding_Method { get; set; }

        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string ResidentYN { get; set; }

    }
}
