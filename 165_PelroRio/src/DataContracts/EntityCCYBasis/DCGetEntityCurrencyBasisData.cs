/*
 * Carries entity currency basis rows and combo-box lists of currencies and entities. All members
 * are strings. Two further single-string wrappers each hold one config value as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.EntityCCYBasis
{
    [DataContract]
    public class DCGetEntityCurrencyBasisData
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Basis { get; set; }
        [DataMember]
        public string Leapyear_Basis { get; set; }
        /// <summary>
        /// EntCCy_Id and entccy_id differ only in case. Serialized member names are case-sensitive,
        /// so they stay two separate members.
        /// </summary>
        [DataMember]
        public string EntCCy_Id { get; set; }
        /// <summary>
        /// entity_id is a string here, while ECB.ENTITY_ID is an int, so moving a value between the
        /// two needs parsing.
        /// </summary>
        [DataMember]
        public string entity_id { get; set; } 
        [DataMember]
        public string ccy_id { get; set; }
        [DataMember]
        public string entccy_id { get; set; }
    }

    [DataContract]
    public class DCComboCollectionForCCY
    {
        [DataMember]
        public string Code { get; set; }
    }

    [DataContract]
    public class DCGetComboCollectionForEntity
    {
        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public string entity_id { get; set; }
        
        [DataMember]
        public string Entity_Code { get; set; }       
    }

    /// <summary>
    /// Wraps one config value as text. The class and property names are kept as spelled, because
    /// they are the serialized names.
    /// </summary>
    [DataContract]
    public class Config_CalculateSplitInterestWihtSpecialLeapyearBasis
    {
        [DataMember]
        public string strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis { get; set; }
    }

    [DataContract]
    public class CcyBasisenablebackwardcompatibility
    {
        [DataMember]
        public string strCcyBasisenablebackwardcompatibility { get; set; }
    }
}
