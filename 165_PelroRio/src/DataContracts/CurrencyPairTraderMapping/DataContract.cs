/*
 * Holds the rows exchanged for pair-to-trader mapping: a login id, entity rows, pair code and id
 * rows, a single pair id as a mapping row, and a log row. Ids are longs, and codes, names and
 * flags are strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.CurrencyPairTraderMapping
{
    [DataContract]
    public class DB_Get_Login
    {
        [DataMember]
        public string L_ID { get; set; }
    }

    [DataContract]
    public class DB_Get_Entity
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public long Entity_Id { get; set; }
        [DataMember]
        public string Entity_Code { get; set; }
    }

    [DataContract]
    public class DB_Get_Pairs
    {
        /// <summary>
        /// CODE and ID are upper case, unlike the other classes. No Name is set on DataMember, so
        /// the serialized names match the property names exactly, including case.
        /// </summary>
        [DataMember]
        public string CODE { get; set; }
        [DataMember]
        public long ID { get; set; }
    }

    [DataContract]
    public class DB_Get_Mapping
    {
        [DataMember]
        public long AP_Pair_Id { get; set; }
    }

    /// <summary>
    /// One log row for a pair-trader map record. It carries the record's ids (AL_AP_ID, AL_Pair_ID,
    /// AL_Trader_ID and AL_Entity_ID), an active flag, a time zone id, created and updated stamps,
    /// five misc text slots and audit fields, plus Old_New_Flag, Action and Code.
    /// </summary>
    public class Asset_Pair_Trader_Map_Log
    {
        [DataMember]
        public long AL_ID { get; set; }
        [DataMember]
        public long AL_Sequence_No { get; set; }
        [DataMember]
        public long AL_AP_ID { get; set; }
        [DataMember]
        public long AL_Pair_ID { get; set; }
        [DataMember]
        public string AL_Trader_ID { get; set; }
        [DataMember]
        public string AL_ActiveYN_Flag { get; set; }
        [DataMember]
        public long AL_Time_Zone_ID { get; set; }
        [DataMember]
        public long AL_Entity_ID { get; set; }
        [DataMember]
        public string AL_Remark { get; set; }
        /// <summary>
        /// The created, updated and audit times are non-nullable DateTime values, so any that are
        /// not set hold DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime AL_Created_At { get; set; }
        [DataMember]
        public string AL_Created_By { get; set; }
        [DataMember]
        public DateTime AL_Updated_At { get; set; }
        [DataMember]
        public string AL_Updated_By { get; set; }
        [DataMember]
        public string AL_Misc1 { get; set; }
        [DataMember]
        public string AL_Misc2 { get; set; }
        [DataMember]
        public string AL_Misc3 { get; set; }
        [DataMember]
        public string AL_Misc4 { get; set; }
        [DataMember]
        public string AL_Misc5 { get; set; }
        [DataMember]
        public string AL_IUD_Flag { get; set; }
        [DataMember]
        public string AL_IP_Address { get; set; }
        [DataMember]
        public DateTime AL_Audit_At { get; set; }
        [DataMember]
        public string AL_Audit_By { get; set; }
        [DataMember]
        public string Old_New_Flag { get; set; }
        [DataMember]
        public string Action { get; set; }
        [DataMember]
        public string Code { get; set; }

    }
}
