/*
 * Links a customer to an issuer for serialization, with agreement and SCA agreement dates,
 * matching active flags, entity ids and five Misc text slots.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class Customer_Issuer_Map
    {
        /// <summary>
        /// Every member, ids and dates included, is a string, so an omitted element deserializes as
        /// null and nothing is parsed or checked here.
        /// </summary>
        [DataMember]
        public string CustomerId { get; set; }
        [DataMember]
        public string AccountNote { get; set; }
        [DataMember]
        public string Issuer_Id { get; set; }
        [DataMember]
        public string Issuer_Name { get; set; }
        [DataMember]
        public string Agreement_Date { get; set; }
        [DataMember]
        public string SCA_Agreement_Date { get; set; }
        [DataMember]
        public string Active_YN { get; set; }
        [DataMember]
        public string SCA_Active_YN { get; set; }
        /// <summary>
        /// Entity_ID and Customer_Entity_Id are separate members with no rule here tying them.
        /// </summary>
        [DataMember]
        public string Entity_ID { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Customer_Entity_Id { get; set; }
    }
}
