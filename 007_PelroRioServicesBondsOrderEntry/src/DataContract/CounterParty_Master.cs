/*
 * Holds one counterparty master record as a WCF data contract. It has twenty string members and
 * two int identifiers, each serialized under the Name in its DataMember attribute and in ascending
 * Order from 1 to 22. Timestamps such as Created_At and Updated_At travel as plain text, so the
 * contract parses no dates.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    /// <summary>
    /// Name fixes the wire name as CounterParty_Master, so renaming the class leaves the contract
    /// unchanged. No Namespace is set, so the default data contract namespace derived from the CLR
    /// namespace applies.
    /// </summary>
    [DataContract(Name = "CounterParty_Master")]
    public class CounterParty_Master
    {
        /// <summary>
        /// DataContractSerializer expects elements in Order sequence and does not match an element
        /// that arrives out of sequence, so these Order values are part of the contract.
        /// </summary>
        [DataMember(Name = "CM_Code", Order = 1)]
        public string CM_Code { get; set; }

        [DataMember(Name = "CM_Name", Order = 2)]
        public string CM_Name { get; set; }

        [DataMember(Name = "CM_Behaviour", Order = 3)]
        public string CM_Behaviour { get; set; }

        [DataMember(Name = "Misc1", Order = 4)]
        public string Misc1 { get; set; }

        [DataMember(Name = "Created_By", Order = 5)]
        public string Created_By { get; set; }

        [DataMember(Name = "Created_At", Order = 6)]
        public string Created_At { get; set; }

        /// <summary>
        /// CM_ID is a non-nullable int, so a message without this element deserializes it as 0.
        /// </summary>
        [DataMember(Name = "CM_ID", Order = 7)]
        public int CM_ID { get; set; }

        [DataMember(Name = "CM_Active_YN", Order = 8)]
        public string CM_Active_YN { get; set; }

        [DataMember(Name = "Misc5", Order = 9)]
        public string Misc5 { get; set; }

        [DataMember(Name = "T24_Code", Order = 10)]
        public string T24_Code { get; set; }

        [DataMember(Name = "L_Id", Order = 11)]
        public string L_Id { get; set; }

        [DataMember(Name = "Bloomberg_Code", Order = 12)]
        public string Bloomberg_Code { get; set; }

        [DataMember(Name = "CM_Entity_Id", Order = 13)]
        public int CM_Entity_Id { get; set; }

        [DataMember(Name = "CM_Portfolio_Trader", Order = 14)]
        public string CM_Portfolio_Trader { get; set; }

        [DataMember(Name = "CM_Portfolio_Sales", Order = 15)]
        public string CM_Portfolio_Sales { get; set; }

        [DataMember(Name = "Updated_At", Order = 16)]
        public string Updated_At { get; set; }

        [DataMember(Name = "Updated_By", Order = 17)]
        public string Updated_By { get; set; }

        [DataMember(Name = "Verification_Status", Order = 18)]
        public string Verification_Status { get; set; }

        [DataMember(Name = "Last_Updated_By", Order = 19)]
        public string Last_Updated_By { get; set; }

        /// <summary>
        /// The wire name keeps the lowercase u in Last_updated_At, and names are matched
        /// case-sensitively.
        /// </summary>
        [DataMember(Name = "Last_updated_At", Order = 20)]
        public string Last_updated_At { get; set; }

        [DataMember(Name = "CM_Currency", Order = 21)]
        public string CM_Currency { get; set; }

        [DataMember(Name = "CM_Location", Order = 22)]
        public string CM_Location { get; set; }

    }
}
