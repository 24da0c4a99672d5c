/*
 * Holds one row of grid column properties as fifteen required members in fixed order 1 to 15, so a
 * payload missing any one of them fails to deserialize.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class CustomerGridProperties
    {
        /// <summary>
        /// An int key, while UDM_Template_ID next to it is a string, so template ids travel as text
        /// even when they look numeric.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int UDM_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string UDM_Template_ID { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string UDM_Type { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string UDM_FieldName { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string UDM_DisplayName { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string UDM_Misc1 { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string UDM_Misc2 { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string UDM_Misc3 { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string UDM_Misc4 { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public string UDM_Misc5 { get; set; }

        /// <summary>
        /// A string rather than a bool or char, so the serializer accepts any text here and does
        /// not limit it to a fixed set of flag values.
        /// </summary>
        [DataMember(Order = 11, IsRequired = true)]
        public string UDM_Active_YN { get; set; }

        /// <summary>
        /// DateTime is a value type, so an unset value is written as DateTime.MinValue instead of
        /// being left out, and because the member is required, every incoming payload has to carry
        /// it.
        /// </summary>
        [DataMember(Order = 12, IsRequired = true)]
        public DateTime UDM_Created_At { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public string UDM_Created_By { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string UDM_Mode { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public string UDM_UCPMode { get; set; }
    }

}
