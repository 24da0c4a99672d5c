/*
 * Defines two data contracts: an entity id and name pair, and a counterparty row. Every property
 * carries DataMember, so each one crosses the service boundary.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CounterPartySetup
{
    [DataContract]
    public class DB_Get_Entity_Details
    {
        [DataMember]
        public long ENTITY_ID { get; set; }
        [DataMember]
        public string ENTITY_NAME { get; set; }
    }

    [DataContract]
    public class DB_Get_CounterParty_By_EntityId
    {
        [DataMember]
        public long CM_ID { get; set; }
        [DataMember]
        public string CM_Code { get; set; }
        [DataMember]
        public string CM_Name { get; set; }
        [DataMember]
        public string CM_Behaviour { get; set; }
        [DataMember]
        public string CM_Active_YN { get; set; }
        /// <summary>
        /// CM_Entity_ID is a string here, while DB_Get_Entity_Details.ENTITY_ID is a long, so
        /// matching a counterparty to an entity needs a conversion.
        /// </summary>
        [DataMember]
        public string CM_Entity_ID { get; set; }
        /// <summary>
        /// This DateTime is not nullable, so when it is not set it keeps DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
    }
}
