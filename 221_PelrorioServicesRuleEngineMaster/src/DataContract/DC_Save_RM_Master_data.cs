/*
 * Carries forty settable properties, all strings except RM_ResetLag, which is a long. Each has a
 * DataMember attribute that repeats the property name as its wire name and marks it required.
 * Orders run from 0 to 40, and 24 is not used. Identifiers and dates that DC_Get_Rule_Entry types
 * as int or DateTime? are strings here, so this type does no parsing or date conversion. Callers
 * must supply the text themselves.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    public class DC_Save_RM_Master_data
    {
        /// <summary>
        /// STRRM_ID is a string, although the matching RM_ID in DC_Get_Rule_Entry is an int. A
        /// value read there as 42 must be converted to the text "42" before it is set here.
        /// </summary>
        [DataMember(Name = "STRRM_ID", IsRequired = true, Order = 0)]
        public string STRRM_ID { get; set; }

        [DataMember(Name = "STRRM_TARGET", IsRequired = true, Order = 1)]
        public string STRRM_TARGET { get; set; }

        [DataMember(Name = "STRRM_NOTE_MASTER_ID", IsRequired = true, Order = 2)]
        public string STRRM_NOTE_MASTER_ID { get; set; }

        [DataMember(Name = "STRRM_TEMPLATE_ID", IsRequired = true, Order = 3)]
        public string STRRM_TEMPLATE_ID { get; set; }

        [DataMember(Name = "STRRM_SEQ_NO", IsRequired = true, Order = 4)]
        public string STRRM_SEQ_NO { get; set; }

        [DataMember(Name = "STRRM_DESCRIPTION", IsRequired = true, Order = 5)]
        public string STRRM_DESCRIPTION { get; set; }

        [DataMember(Name = "STRRM_RULE_LEVEL", IsRequired = true, Order = 6)]
        public string STRRM_RULE_LEVEL { get; set; }

        [DataMember(Name = "STRRM_OTHERWISE_TEXT", IsRequired = true, Order = 7)]
        public string STRRM_OTHERWISE_TEXT { get; set; }

        [DataMember(Name = "STRRM_PAYMENT_TYPE", IsRequired = true, Order = 8)]
        public string STRRM_PAYMENT_TYPE { get; set; }

        [DataMember(Name = "STRRM_ASSET", IsRequired = true, Order = 9)]
        public string STRRM_ASSET { get; set; }

        [DataMember(Name = "STRRM_FORMULA", IsRequired = true, Order = 10)]
        public string STRRM_FORMULA { get; set; }

        [DataMember(Name = "STRRM_FREQUENCY", IsRequired = true, Order = 11)]
        public string STRRM_FREQUENCY { get; set; }

        /// <summary>
        /// The start and end dates are plain strings, unlike the DateTime? members of
        /// DC_Get_Rule_Entry. This type checks no format, so any text is accepted.
        /// </summary>
        [DataMember(Name = "STRRM_START_DATE", IsRequired = true, Order = 12)]
        public string STRRM_START_DATE { get; set; }

        [DataMember(Name = "STRRM_END_DATE", IsRequired = true, Order = 13)]
        public string STRRM_END_DATE { get; set; }

        /// <summary>
        /// STRRM_PRE_DAYS (Order 14) and RM_Pre_Days (Order 40) are separate properties with
        /// distinct wire names. Setting one leaves the other unchanged, which means null by
        /// default.
        /// </summary>
        [DataMember(Name = "STRRM_PRE_DAYS", IsRequired = true, Order = 14)]
        public string STRRM_PRE_DAYS { get; set; }

        [DataMember(Name = "STRRM_ACTION_TYPE_YN", IsRequired = true, Order = 15)]
        public string STRRM_ACTION_TYPE_YN { get; set; }

        [DataMember(Name = "STRRM_PAYMENT_YN", IsRequired = true, Order = 16)]
        public string STRRM_PAYMENT_YN { get; set; }

        [DataMember(Name = "STRRM_ACTIVE_YN", IsRequired = true, Order = 17)]
        public string STRRM_ACTIVE_YN { get; set; }

        [DataMember(Name = "STRRM_ACTION_CODE_NAME", IsRequired = true, Order = 18)]
        public string STRRM_ACTION_CODE_NAME { get; set; }

        [DataMember(Name = "STRRM_ODD_AT_START", IsRequired = true, Order = 19)]
        public string STRRM_ODD_AT_START { get; set; }

        [DataMember(Name = "STRRM_CREATED_AT", IsRequired = true, Order = 20)]
        public string STRRM_CREATED_AT { get; set; }

        [DataMember(Name = "STRRM_CREATED_BY", IsRequired = true, Order = 21)]
        public string STRRM_CREATED_BY { get; set; }

        [DataMember(Name = "STRRM_UPDATED_AT", IsRequired = true, Order = 22)]
        public string STRRM_UPDATED_AT { get; set; }

        [DataMember(Name = "STRRM_UPDATED_BY", IsRequired = true, Order = 23)]
        public string STRRM_UPDATED_BY { get; set; }

        /// <summary>
        /// Order goes from 23 straight to 25, so no member has Order 24.
        /// </summary>
        [DataMember(Name = "STRGL_AMOUNT_CODE", IsRequired = true, Order = 25)]
        public string STRGL_AMOUNT_CODE { get; set; }

        /// <summary>
        /// LNGENTITYID is held as a string, whereas DC_Get_Rule_Entry holds RM_ENTITY_ID as an int.
        /// </summary>
        [DataMember(Name = "LNGENTITYID", IsRequired = true, Order = 26)]
        public string LNGENTITYID { get; set; }

        [DataMember(Name = "STRRM_TEMPLATE_CODE", IsRequired = true, Order = 27)]
        public string STRRM_TEMPLATE_CODE { get; set; }

        [DataMember(Name = "STRPOINTER", IsRequired = true, Order = 28)]
        public string STRPOINTER { get; set; }

        [DataMember(Name = "STR_FREQUENCYSOURCE", IsRequired = true, Order = 29)]
        public string STR_FREQUENCYSOURCE { get; set; }

        [DataMember(Name = "STRRMRULEBATCH", IsRequired = true, Order = 30)]
        public string STRRMRULEBATCH { get; set; }

        [DataMember(Name = "STRTOKEN_YN", IsRequired = true, Order = 31)]
        public string STRTOKEN_YN { get; set; }

        [DataMember(Name = "USERFACING_EVENT", IsRequired = true, Order = 32)]
        public string USERFACING_EVENT { get; set; }

        [DataMember(Name = "USERFACING_SEQUENCE", IsRequired = true, Order = 33)]
        public string USERFACING_SEQUENCE { get; set; }

        /// <summary>
        /// The currency, reset-lag, schedule and day-basis members use the same wire names as in
        /// DC_Get_Rule_Entry. Here their Orders are 34 to 39, while there they are 35 to 38, 40 and
        /// 41.
        /// </summary>
        [DataMember(Name = "RM_FixingCurrency", IsRequired = true, Order = 34)]
        public string RM_FixingCurrency { get; set; }

        [DataMember(Name = "RM_SettlementCurrency", IsRequired = true, Order = 35)]
        public string RM_SettlementCurrency { get; set; }

        [DataMember(Name = "RM_IntermediateCurrency", IsRequired = true, Order = 36)]
        public string RM_IntermediateCurrency { get; set; }

        /// <summary>
        /// RM_ResetLag is the only member that is not a string. As a long value type it reads as 0,
        /// not null, when never set.
        /// </summary>
        [DataMember(Name = "RM_ResetLag", IsRequired = true, Order = 37)]
        public long RM_ResetLag { get; set; }

        [DataMember(Name = "RM_ScheduleConfig", IsRequired = true, Order = 38)]
        public string RM_ScheduleConfig { get; set; }

        [DataMember(Name = "RM_DayBasis", IsRequired = true, Order = 39)]
        public string RM_DayBasis { get; set; }

        [DataMember(Name = "RM_Pre_Days", IsRequired = true, Order = 40)]
        public string RM_Pre_Days { get; set; }
    }
}
