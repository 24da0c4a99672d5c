/*
 * Defines one flat contract with 59 string members for a single record. The members cover
 * identifiers, dates, bank and counterparty details, amounts and currencies, file settings,
 * remarks, audit stamps and free slots. Because every value, dates and amounts included, is text,
 * the class does no conversion or validation and leaves format rules to whoever fills and reads
 * it. Members are numbered Order 1 to 59 with no gaps, so the element order on the wire follows
 * the declaration order shown.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContracts.UCP_Payment
{
    [DataContract]
    public class TrafficMonitor
    {
        [DataMember(Order = 1)]
        public string TPS_ID { get; set; }
        [DataMember(Order = 2)]
        public string TPS_Entity_ID { get; set; }
        [DataMember(Order = 3)]
        public string TPS_Package_No { get; set; }
        [DataMember(Order = 4)]
        public string TPS_Event { get; set; }
        [DataMember(Order = 5)]
        public string TPS_Payment_Direction { get; set; }
        [DataMember(Order = 6)]
        public string TPS_Product_Code { get; set; }
        [DataMember(Order = 7)]
        public string TPS_Message_Type { get; set; }
        /// <summary>
        /// TPS_Trade_Date through TPS_Maturity_Date are strings, so two records can hold the same
        /// date written in different formats. Comparing or sorting them as text follows character
        /// order, where "10" sorts before "9", not calendar order.
        /// </summary>
        [DataMember(Order = 8)]
        public string TPS_Trade_Date { get; set; }
        [DataMember(Order = 9)]
        public string TPS_Value_Date { get; set; }
        [DataMember(Order = 10)]
        public string TPS_Settlement_Date { get; set; }
        [DataMember(Order = 11)]
        public string TPS_Fixing_Date { get; set; }
        [DataMember(Order = 12)]
        public string TPS_Maturity_Date { get; set; }
        [DataMember(Order = 13)]
        public string TPS_Bank_Main_BIC { get; set; }
        [DataMember(Order = 14)]
        public string TPS_Bank_Agent_BIC { get; set; }
        [DataMember(Order = 15)]
        public string TPS_Bank_Intermediary_BIC { get; set; }
        [DataMember(Order = 16)]
        public string TPS_Bank_Agent_Account { get; set; }
        [DataMember(Order = 17)]
        public string TPS_Bank_Intermediary_Account { get; set; }
        [DataMember(Order = 18)]
        public string TPS_Counterparty_Main_BIC { get; set; }
        [DataMember(Order = 19)]
        public string TPS_Counterparty_Agent_BIC { get; set; }
        [DataMember(Order = 20)]
        public string TPS_Counterparty_Intermediary_BIC { get; set; }
        [DataMember(Order = 21)]
        public string TPS_Counterparty_Agent_Account { get; set; }
        [DataMember(Order = 22)]
        public string TPS_Counterparty_Intermediary_Account { get; set; }
        [DataMember(Order = 23)]
        public string TPS_Currency { get; set; }
        /// <summary>
        /// TPS_Amount and the buy, sell and premium amounts are text, so parse them with a fixed
        /// culture. For example, "1,000.50" parses as 1000.5 under the invariant culture but fails
        /// or reads differently under a culture that uses a comma as the decimal separator.
        /// </summary>
        [DataMember(Order = 24)]
        public string TPS_Amount { get; set; }
        [DataMember(Order = 25)]
        public string TPS_Bank_Buy_Currency { get; set; }
        [DataMember(Order = 26)]
        public string TPS_Bank_Buy_Amount { get; set; }
        [DataMember(Order = 27)]
        public string TPS_Bank_Sell_Currency { get; set; }
        [DataMember(Order = 28)]
        public string TPS_Bank_Sell_Amount { get; set; }
        [DataMember(Order = 29)]
        public string TPS_Deal_Rate { get; set; }
        [DataMember(Order = 30)]
        public string TPS_Premium_Pct { get; set; }
        [DataMember(Order = 31)]
        public string TPS_Premium_Amt { get; set; }
        [DataMember(Order = 32)]
        public string TPS_Premium_Currency { get; set; }
        [DataMember(Order = 33)]
        public string TPS_PelroRio_Transaction_Ref_No { get; set; }
        /// <summary>
        /// TPS_PelroRio_Transaction_Ref_No, TPS_Common_Reference_No, TPS_Linked_ID and TPS_TI_ID
        /// are all unconstrained text. The contract does not guarantee that any of them is present
        /// or unique.
        /// </summary>
        [DataMember(Order = 34)]
        public string TPS_Common_Reference_No { get; set; }
        [DataMember(Order = 35)]
        public string TPS_File_Mode { get; set; }
        [DataMember(Order = 36)]
        public string TPS_File_Direction { get; set; }
        [DataMember(Order = 37)]
        public string TPS_File_Path { get; set; }
        [DataMember(Order = 38)]
        public string TPS_Source { get; set; }
        [DataMember(Order = 39)]
        public string TPS_Destination { get; set; }
        [DataMember(Order = 40)]
        public string TPS_Active_YN { get; set; }
        [DataMember(Order = 41)]
        public string TPS_Manual_Process_YN { get; set; }
        /// <summary>
        /// TPS_Sequence_No is a string, so ordering by it as text puts "10" before "2". Parse it
        /// before sorting numerically.
        /// </summary>
        [DataMember(Order = 42)]
        public string TPS_Sequence_No { get; set; }
        [DataMember(Order = 43)]
        public string TPS_Remark1 { get; set; }
        [DataMember(Order = 44)]
        public string TPS_Remark2 { get; set; }
        [DataMember(Order = 45)]
        public string TPS_Remark3 { get; set; }
        /// <summary>
        /// The created and updated stamps are strings as well, so the contract fixes no time zone
        /// or format. Two stamps are comparable only if their producer wrote them in the same
        /// layout.
        /// </summary>
        [DataMember(Order = 46)]
        public string TPS_Created_At { get; set; }
        [DataMember(Order = 47)]
        public string TPS_Created_By { get; set; }
        [DataMember(Order = 48)]
        public string TPS_Updated_At { get; set; }
        [DataMember(Order = 49)]
        public string TPS_Updated_By { get; set; }
        /// <summary>
        /// TPS_Misc1 to TPS_Misc5, like the three remarks above, are open text slots that the
        /// contract gives no structure.
        /// </summary>
        [DataMember(Order = 50)]
        public string TPS_Misc1 { get; set; }
        [DataMember(Order = 51)]
        public string TPS_Misc2 { get; set; }
        [DataMember(Order = 52)]
        public string TPS_Misc3 { get; set; }
        [DataMember(Order = 53)]
        public string TPS_Misc4 { get; set; }
        [DataMember(Order = 54)]
        public string TPS_Misc5 { get; set; }
        [DataMember(Order = 55)]
        public string TPS_MQ_Exported_YN { get; set; }
        [DataMember(Order = 56)]
        public string TPS_Linked_ID { get; set; }
        [DataMember(Order = 57)]
        public string TPS_TI_ID { get; set; }
        /// <summary>
        /// TPS_Swift_Msg carries the whole message as one string, and this contract sets no length
        /// limit or line structure on it.
        /// </summary>
        [DataMember(Order = 58)]
        public string TPS_Swift_Msg { get; set; }
        [DataMember(Order = 59)]
        public string TPS_Counterparty_Agent_SORT_Code { get; set; }
    }
}
