/*
 * Data contract of eleven required strings. Four numbered pairs, I_STRFIELDNAME/I_STRFIELDVALUE
 * through I_STRFIELDNAME4/I_STRFIELDVALUE4, follow I_STRTABLENAME and are interleaved in Order,
 * with MODE and I_ENTITY_ID last. Because every member is required, a caller that fills fewer than
 * four pairs must still send the unused ones, for example as nil.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_IsValueExist_Parm
    {
        [DataMember(Name = "I_STRTABLENAME", IsRequired = true, Order = 0)]
        public string I_STRTABLENAME { get; set; }

        [DataMember(Name = "I_STRFIELDNAME", IsRequired = true, Order = 1)]
        public string I_STRFIELDNAME { get; set; }

        /// <summary>
        /// Each value member directly follows its name member in Order, so the serialized elements
        /// come out name, value, name, value for pairs one to four.
        /// </summary>
        [DataMember(Name = "I_STRFIELDVALUE", IsRequired = true, Order = 2)]
        public string I_STRFIELDVALUE { get; set; }

        [DataMember(Name = "I_STRFIELDNAME2", IsRequired = true, Order = 3)]
        public string I_STRFIELDNAME2 { get; set; }

        [DataMember(Name = "I_STRFIELDVALUE2", IsRequired = true, Order = 4)]
        public string I_STRFIELDVALUE2 { get; set; }

        [DataMember(Name = "I_STRFIELDNAME3", IsRequired = true, Order = 5)]
        public string I_STRFIELDNAME3 { get; set; }

        [DataMember(Name = "I_STRFIELDVALUE3", IsRequired = true, Order = 6)]
        public string I_STRFIELDVALUE3 { get; set; }

        [DataMember(Name = "I_STRFIELDNAME4", IsRequired = true, Order = 7)]
        public string I_STRFIELDNAME4 { get; set; }

        [DataMember(Name = "I_STRFIELDVALUE4", IsRequired = true, Order = 8)]
        public string I_STRFIELDVALUE4 { get; set; }

        [DataMember(Name = "MODE", IsRequired = true, Order = 9)]
        public string MODE { get; set; }

        /// <summary>
        /// I_ENTITY_ID is a string here, while DC_Get_Rule_Entry carries RM_ENTITY_ID as an int. A
        /// number such as 7 must be passed as the text "7".
        /// </summary>
        [DataMember(Name = "I_ENTITY_ID", IsRequired = true, Order = 10)]
        public string I_ENTITY_ID { get; set; }
    }
}
