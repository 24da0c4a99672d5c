/*
 * Carries four string values as a data contract; each DataMember pins the wire name to the
 * property name and writes the members in the order Data_Type, Data_Value, Misc1, Field_Value.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class Common_Data
    {

        [DataMember(Order = 1, Name = "Data_Type")]
        public string Data_Type { get; set; }

        [DataMember(Order = 2, Name = "Data_Value")]
        public string Data_Value { get; set; }

        [DataMember(Order = 3, Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMember(Order = 4, Name = "Field_Value")]
        public string Field_Value { get; set; }
    }
}
