/*
 * Carries one audit row for an entity's tradable pair, written in Order 0 to 9. No member is
 * required, so absent elements leave the strings null, the int id at 0 and the timestamp at
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_Entity_Tradable_Pair_Rpt
    {

        [DataMember(Order = 0, Name = "Audit_No")]
        public string Audit_No { get; set; }
        [DataMember(Order = 1, Name = "Record_Id")]
        public string Record_Id { get; set; }
        [DataMember(Order = 2, Name = "Entity_Tradable_Pair_Id")]
        public int Entity_Tradable_Pair_Id { get; set; }
        [DataMember(Order = 3, Name = "Main_EntityName")]
        public string Main_EntityName { get; set; }
        [DataMember(Order = 4, Name = "Main_PairType")]
        public string Main_PairType { get; set; }
        [DataMember(Order = 5, Name = "Main_CrossPair")]
        public string Main_CrossPair { get; set; }

        [DataMember(Order = 6, Name = "Action")]
        public string Action { get; set; }

        [DataMember(Order = 7, Name = "Image")]
        public string Image { get; set; }

        /// <summary>
        /// The contract name " AuditActionAt " has both a leading and a trailing space. The value
        /// is a DateTime rather than a string, so the serializer writes it in its own date format.
        /// </summary>
        [DataMember(Order = 8, Name = " AuditActionAt ")]
        public DateTime AuditActionAt { get; set; }

        [DataMember(Order = 9, Name = "Main_AuditActionBy")]
        public string Main_AuditActionBy { get; set; }
    }
}
