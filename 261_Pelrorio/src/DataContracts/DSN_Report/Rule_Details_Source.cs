/*
 * Carries one rule detail row, with ids, condition and result text, formula, asset and payment
 * type, as eight strings serialized in Order 1 to 8.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class Rule_Details_Source
    {
        [DataMember(Order = 1)]
        public string RD_ID { get; set; }

        /// <summary>
        /// RD_RM_ID is a string with no typed link to any other contract, so matching it against
        /// another id is a plain text comparison left to callers.
        /// </summary>
        [DataMember(Order = 2)]
        public string RD_RM_ID { get; set; }

        [DataMember(Order = 3)]
        public string RD_Condition_Text { get; set; }

        [DataMember(Order = 4)]
        public string RD_Result_Text { get; set; }

        [DataMember(Order = 5)]
        public string RD_Active_YN { get; set; }

        [DataMember(Order = 6)]
        public string RD_Formula { get; set; }

        [DataMember(Order = 7)]
        public string RD_Asset { get; set; }

        [DataMember(Order = 8)]
        public string RD_Payment_Type { get; set; }
    }
}
