/*
 * Holds one rule detail record as fourteen string properties, including the sequence number, the
 * dates and the active marker. Any parsing of numbers or dates happens in the code that consumes
 * it.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPRuleDetails
{
    public class Rule_Detail_Source
    {
        # region Input Fields

        [DataMember(Order = 1)]
        public string RD_ID { get; set; }

        [DataMember(Order = 2)]
        public string RD_RM_ID { get; set; }

        [DataMember(Order = 3)]
        public string RD_Seq_No { get; set; }

        [DataMember(Order = 4)]
        public string RD_Condition_Text { get; set; }

        [DataMember(Order = 5)]
        public string RD_Result_Text { get; set; }

        /// <summary>
        /// The start and end dates are unparsed text, so nothing here checks their format or that
        /// the start precedes the end.
        /// </summary>
        [DataMember(Order = 6)]
        public string RD_Start_Date { get; set; }

        [DataMember(Order = 7)]
        public string RD_End_Date { get; set; }

        [DataMember(Order = 8)]
        public string RD_Active_YN { get; set; }

        [DataMember(Order = 9)]
        public string RD_Misc1 { get; set; }

        [DataMember(Order = 10)]
        public string RD_Misc2 { get; set; }

        [DataMember(Order = 11)]
        public string RD_Misc3 { get; set; }

        [DataMember(Order = 12)]
        public string RD_Payment_Type { get; set; }

        [DataMember(Order = 13)]
        public string RD_Asset { get; set; }

        [DataMember(Order = 14)]
        public string RD_Formula { get; set; }
        #endregion
    }
}
