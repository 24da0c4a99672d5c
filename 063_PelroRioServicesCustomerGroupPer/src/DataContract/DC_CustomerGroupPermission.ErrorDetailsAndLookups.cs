/*
 * Defines WCF data contracts for the customer group permission service: an error record returned
 * by the write operations, plus lookup rows for currency pairs, groups, mapped permissions, tenors
 * and currency pair groups. Every member is a string, so any numeric meaning is left to the
 * caller.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.CustomerGroupPermission.DataContract
{
    /// <summary>
    /// Explicit Order values 0 to 3 keep the serialized order the same as the declaration order;
    /// without them DataContractSerializer would sort these members alphabetically.
    /// </summary>
    [DataContract]
    public class DC_ErrorDetails
    {
        // Record ID
        [DataMember(Order = 0)]
        public string Record_ID { get; set; }
        // Error Number
        [DataMember(Order = 1)]
        public string ErrorNumber { get; set; }
        // Error Message
        [DataMember(Order = 2)]
        public string ErrorMsg { get; set; }
        // Error Triggered Where
        [DataMember(Order = 3)]
        public string ErrorLine { get; set; }
    }

    /// <summary>
    /// No Order is set, so DataContractSerializer writes these members alphabetically (Asset1,
    /// Asset2, Code, ID), not in declaration order.
    /// </summary>
    [DataContract]
    public class DC_CurrencyPair
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Asset2 { get; set; }
        [DataMember]
        public string Asset1 { get; set; }
    }

    [DataContract]
    public class DC_Groupname
    {
        [DataMember]
        public string Group_Name { get; set; }
        [DataMember]
        public string Group_Code { get; set; }
        [DataMember]
        public string Group_Id { get; set; }
    }

    [DataContract]
    public class DC_CustomerGroupMappedPermission
    {
        [DataMember]
        public string PairID { get; set; }
        [DataMember]
        public string CustomerGroupPermissionID { get; set; }
    }

    [DataContract]
    public class DisplayTenorDays_DTO
    {
        // Tenor Days
        [DataMember(Order = 1)]
        public string TenorDays { get; set; }
    }

    /// <summary>
    /// No DataMember sets a Name, so element names keep the exact property casing, including
    /// lowercase member_type and misc5; renaming a property changes the wire contract.
    /// </summary>
    [DataContract]
    public class DisplayTenor_DTO
    {
        // Entity name
        [DataMember(Order = 1)]
        public string Entity_Name { get; set; }
        // Member type
        [DataMember(Order = 2)]
        public string member_type { get; set; }
        // Member id
        [DataMember(Order = 3)]
        public string Member_Id { get; set; }
        // Entity member map id
        [DataMember(Order = 4)]
        public string Entity_MemberMap_Id { get; set; }
        // Misc 5
        [DataMember(Order = 5)]
        public string misc5 { get; set; }
        //Priority
        [DataMember(Order = 6)]
        public string TenorPriority { get; set; }
    }

    [DataContract]
    public class CurrencyPairGroup_DTO
    {
        // Currency_Pair_Group
        [DataMember(Order = 1)]
        public string CurrencyPairGroup { get; set; }
    }

}
