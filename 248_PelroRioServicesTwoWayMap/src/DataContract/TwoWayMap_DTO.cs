/*
 * Data contract for one two-way map row. It carries a mode and id, the provider, buyer entity and
 * product, a pair of issuer and buyer willing YN flags for the row and similar pairs for each
 * product type. It also holds a time window, audit fields and a block of login and access fields.
 * The first eight members, and everything from Buyer_Entity_ID onward, are required. The per-type
 * flags, valEntity_ID and the window fields are optional and stay null when a message omits them.
 * The same type is returned in arrays by the service and sent back for inserts, updates and
 * duplicate checks.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.TwoWayMap.DataContract
{
    [DataContract]
    internal class TwoWayMap_DTO
    {
        /// <summary>
        /// A message missing Mode, id or any other IsRequired element fails deserialization with a
        /// SerializationException.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Mode { get; set; }
        [DataMember(IsRequired = true)]
        public string id { get; set; }
        [DataMember(IsRequired = true)]
        public string Price_Provider { get; set; }
        [DataMember(IsRequired = true)]
        public string Buyer_Entity { get; set; }
        [DataMember(IsRequired = true)]
        public string Product { get; set; }
        [DataMember(IsRequired = true)]
        public string DeptName { get; set; }
        [DataMember(IsRequired = true)]
        public string Issuer_Willing_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string Buyer_Willing_YN { get; set; }
        /// <summary>
        /// From here through Window_YN no member sets IsRequired. Senders that omit a product
        /// type's flags still deserialize, and those properties are left null, so readers must
        /// expect null as well as a flag value.
        /// </summary>
        [DataMember]
        public string ELN_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string valEntity_ID { get; set; }
        [DataMember]
        public string ELN_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string ACC_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string ACC_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string DAC_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string DAC_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string DRA_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string DRA_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string FCN_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string FCN_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string EQO_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string EQO_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string BEN_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string BEN_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string PHX_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string PHX_Buyer_Willing_YN { get; set; }
        /// <summary>
        /// The ELIFC and ELIDD issuer flags are declared before their buyer flags. With no Order
        /// set, DataContractSerializer writes members alphabetically, so declaration order does not
        /// change the wire layout.
        /// </summary>
        [DataMember]
        public string ELIFC_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string ELIDD_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string ELIFC_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string ELIDD_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string ELICertPlus_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string ELICertPlus_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string FCSWAP_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string FCSWAP_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string DRASwap_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string DRASwap_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string SnowballSwap_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string SnowballSwap_Buyer_Willing_YN { get; set; }
        [DataMember]
        public string WOBasketAutocall_Issuer_Willing_YN { get; set; }
        [DataMember]
        public string WOBasketAutocall_Buyer_Willing_YN { get; set; }
        /// <summary>
        /// Start_Time and End_Time are strings, so deserialization neither validates the window
        /// bounds nor compares them as times.
        /// </summary>
        [DataMember]
        public string Start_Time { get; set; }
        [DataMember]
        public string End_Time { get; set; }
        [DataMember]
        public string Window_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string Buyer_Entity_ID { get; set; }
        [DataMember(IsRequired = true)]
        public string Issuer_Entity_ID { get; set; }
        /// <summary>
        /// Updated_At is the only non-string member. As a required DateTime it must appear in every
        /// incoming message and cannot be null, and when left unset it serializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime Updated_At { get; set; }
        [DataMember(IsRequired = true)]
        public string Updated_By { get; set; }
        /// <summary>
        /// The login fields from L_Id down to L_Status_Reason are also required. A message that
        /// only changes map flags must still include every one of them.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string L_Id { get; set; }
        [DataMember(IsRequired = true)]
        public string L_Status { get; set; }
        [DataMember(IsRequired = true)]
        public string Active { get; set; }
        [DataMember(IsRequired = true)]
        public string U_Id { get; set; }
        [DataMember(IsRequired = true)]
        public string Password_1 { get; set; }
        [DataMember(IsRequired = true)]
        public string Password_2 { get; set; }
        [DataMember(IsRequired = true)]
        public string Select_Access { get; set; }
        [DataMember(IsRequired = true)]
        public string Insert_Access { get; set; }
        [DataMember(IsRequired = true)]
        public string Update_Access { get; set; }
        [DataMember(IsRequired = true)]
        public string Delete_Access { get; set; }
        [DataMember(IsRequired = true)]
        public string IP_Address { get; set; }
        [DataMember(IsRequired = true)]
        public string Host { get; set; }
        [DataMember(IsRequired = true)]
        public string Printer { get; set; }
        [DataMember(IsRequired = true)]
        public string L_Password_Changed { get; set; }
        [DataMember(IsRequired = true)]
        public string L_Password_Expiry { get; set; }
        [DataMember(IsRequired = true)]
        public string Misc1 { get; set; }
        [DataMember(IsRequired = true)]
        public string Misc2 { get; set; }
        [DataMember(IsRequired = true)]
        public string Misc3 { get; set; }
        [DataMember(IsRequired = true)]
        public string Misc4 { get; set; }
        [DataMember(IsRequired = true)]
        public string Login_Entity_Id { get; set; }
        [DataMember(IsRequired = true)]
        public string External_ID { get; set; }
        [DataMember(IsRequired = true)]
        public string Primary_Email_Address { get; set; }
        [DataMember(IsRequired = true)]
        public string L_Status_Reason { get; set; }
    }
}
