/*
 * Returns one customer grid mapping entry: the id and template id as long, plus type, field and
 * display names, a registration date, spare misc values, active flag, audit fields and modes as
 * strings. It mirrors CustomerGridMappingDTO, but here the two ids are numeric and the created
 * time is a string, the reverse of that type, so converting between them needs parsing and
 * formatting. Members are opt-in through DataMember and serialize under their property names.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class getCustGridMappingResponse
    {
        /// <summary>
        /// The id is a long, not nullable, so when its element is absent the entry deserializes
        /// with 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UDM_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UDM_Template_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_FieldName
        {
            get;
            set;
        }
        /// <summary>
        /// Keep the spelling as is; the property name is the serialized element name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RegisterationDate
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_DisplayName
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Misc1
        {
            get;
            set;
        }
        /// <summary>
        /// AppMisc1 has no UDM_ prefix, unlike the rest; as a data member its name is matched
        /// exactly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppMisc1
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Active_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Created_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Created_By
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Mode
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_UCPMode
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Updated_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UDM_Updated_By
        {
            get;
            set;
        }
    }
}
