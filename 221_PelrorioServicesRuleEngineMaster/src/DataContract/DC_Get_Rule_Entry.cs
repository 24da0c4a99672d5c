/*
 * Flat data contract of seven int members, four DateTime? members, one long and the rest strings.
 * Each member is required and has an explicit Order, and DataContractSerializer writes elements
 * sorted by that number. Because every member has IsRequired = true, deserializing fails with a
 * SerializationException if any element is missing, even one the caller does not use. Null strings
 * and dates are still written, as nil elements, because EmitDefaultValue keeps its default.
 * Several wire names, such as RM_FixingCurrency and RM_ResetLag, also appear in
 * DC_Save_RM_Master_data, but there they have different Order numbers.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_Rule_Entry
    {
        /// <summary>
        /// CLICK, like the other int members, reads as 0 when an instance is built in code and
        /// never assigned. On the wire that looks the same as a real 0.
        /// </summary>
        [DataMember(Name = "CLICK", IsRequired = true, Order = 0)]
        public int CLICK { get; set; }

        [DataMember(Name = "RM_ID", IsRequired = true, Order = 1)]
        public int RM_ID { get; set; }

        [DataMember(Name = "UA_FIELD_NAME", IsRequired = true, Order = 2)]
        public string UA_FIELD_NAME { get; set; }

        [DataMember(Name = "RM_TEMPLATE_ID", IsRequired = true, Order = 3)]
        public int RM_TEMPLATE_ID { get; set; }

        [DataMember(Name = "RM_SEQ_NO", IsRequired = true, Order = 4)]
        public int RM_SEQ_NO { get; set; }

        [DataMember(Name = "RM_DESCRIPTION", IsRequired = true, Order = 5)]
        public string RM_DESCRIPTION { get; set; }

        [DataMember(Name = "RM_RULE_LEVEL", IsRequired = true, Order = 6)]
        public string RM_RULE_LEVEL { get; set; }

        [DataMember(Name = "RM_FREQUENCY", IsRequired = true, Order = 7)]
        public string RM_FREQUENCY { get; set; }

        /// <summary>
        /// The four date members are DateTime?, so unlike the int members they can hold no value.
        /// The element must still be present and is written as nil when null.
        /// </summary>
        [DataMember(Name = "RM_START_DATE", IsRequired = true, Order = 8)]
        public DateTime? RM_START_DATE { get; set; }

        [DataMember(Name = "RM_END_DATE", IsRequired = true, Order = 9)]
        public DateTime? RM_END_DATE { get; set; }

        /// <summary>
        /// RM_PRE_DAYS is a string, not a number, so this type does no numeric parsing and leaves
        /// that to whoever consumes the contract.
        /// </summary>
        [DataMember(Name = "RM_PRE_DAYS", IsRequired = true, Order = 10)]
        public string RM_PRE_DAYS { get; set; }

        [DataMember(Name = "RM_ACTION_CLASS", IsRequired = true, Order = 11)]
        public string RM_ACTION_CLASS { get; set; }

        [DataMember(Name = "RM_PAYMENT_YN", IsRequired = true, Order = 12)]
        public string RM_PAYMENT_YN { get; set; }

        [DataMember(Name = "ACTIVE_YN", IsRequired = true, Order = 13)]
        public string ACTIVE_YN { get; set; }

        [DataMember(Name = "RM_ENTITY_ID", IsRequired = true, Order = 14)]
        public int RM_ENTITY_ID { get; set; }

        [DataMember(Name = "ODD_AT_START", IsRequired = true, Order = 15)]
        public string ODD_AT_START { get; set; }

        [DataMember(Name = "RM_CREATED_AT", IsRequired = true, Order = 16)]
        public DateTime? RM_CREATED_AT { get; set; }

        [DataMember(Name = "RM_CREATED_BY", IsRequired = true, Order = 17)]
        public string RM_CREATED_BY { get; set; }

        [DataMember(Name = "RM_UPDATED_AT", IsRequired = true, Order = 18)]
        public DateTime? RM_UPDATED_AT { get; set; }

        [DataMember(Name = "RM_UPDATED_BY", IsRequired = true, Order = 19)]
        public string RM_UPDATED_BY { get; set; }

        /// <summary>
        /// TOTAL_SCHEDULES is an ordinary required int here. Nothing in this type computes or
        /// checks it against the other members.
        /// </summary>
        [DataMember(Name = "TOTAL_SCHEDULES", IsRequired = true, Order = 20)]
        public int TOTAL_SCHEDULES { get; set; }

        [DataMember(Name = "RM_PAYMENT_TYPE", IsRequired = true, Order = 21)]
        public string RM_PAYMENT_TYPE { get; set; }

        [DataMember(Name = "RM_ASSET", IsRequired = true, Order = 22)]
        public string RM_ASSET { get; set; }

        [DataMember(Name = "RM_FORMULA", IsRequired = true, Order = 23)]
        public string RM_FORMULA { get; set; }

        [DataMember(Name = "RM_OTHERWISE_TEXT", IsRequired = true, Order = 24)]
        public string RM_OTHERWISE_TEXT { get; set; }

        [DataMember(Name = "RM_MISC1", IsRequired = true, Order = 25)]
        public string RM_MISC1 { get; set; }

        [DataMember(Name = "GAM_ID", IsRequired = true, Order = 26)]
        public int GAM_ID { get; set; }

        [DataMember(Name = "GAM_AMOUNT_CODE", IsRequired = true, Order = 27)]
        public string GAM_AMOUNT_CODE { get; set; }

        [DataMember(Name = "RM_POINTER", IsRequired = true, Order = 28)]
        public string RM_POINTER { get; set; }

        [DataMember(Name = "RM_RULE_BATCH", IsRequired = true, Order = 29)]
        public string RM_RULE_BATCH { get; set; }

        [DataMember(Name = "RM_FREQUENCY_SOURCE", IsRequired = true, Order = 30)]
        public string RM_FREQUENCY_SOURCE { get; set; }

        [DataMember(Name = "TOKEN_INSERTYN", IsRequired = true, Order = 31)]
        public string TOKEN_INSERTYN { get; set; }

        [DataMember(Name = "USER_FACING_EVENT", IsRequired = true, Order = 32)]
        public string USER_FACING_EVENT { get; set; }

        [DataMember(Name = "RM_MISC2", IsRequired = true, Order = 33)]
        public string RM_MISC2 { get; set; }

        [DataMember(Name = "RMACTIONCODENAME", IsRequired = true, Order = 34)]
        public string RMACTIONCODENAME { get; set; }

        [DataMember(Name = "RM_FixingCurrency", IsRequired = true, Order = 35)]
        public string RM_FixingCurrency { get; set; }

        [DataMember(Name = "RM_SettlementCurrency", IsRequired = true, Order = 36)]
        public string RM_SettlementCurrency { get; set; }

        [DataMember(Name = "RM_IntermediateCurrency", IsRequired = true, Order = 37)]
        public string RM_IntermediateCurrency { get; set; }

        /// <summary>
        /// RM_ResetLag is the only long member. It accepts values above 2,147,483,647, which the
        /// int members here could not hold.
        /// </summary>
        [DataMember(Name = "RM_ResetLag", IsRequired = true, Order = 38)]
        public long RM_ResetLag { get; set; }

        /// <summary>
        /// Order jumps from 38 to 40. Sorting uses only the relative order, so RM_ScheduleConfig
        /// still comes right after RM_ResetLag and the gap produces no empty element.
        /// </summary>
        [DataMember(Name = "RM_ScheduleConfig", IsRequired = true, Order = 40)]
        public string RM_ScheduleConfig { get; set; }

        [DataMember(Name = "RM_DayBasis", IsRequired = true, Order = 41)]
        public string RM_DayBasis { get; set; }
    }
}
