/*
 * Defines a WCF data contract of three strings that pairs a field value with its display alias and
 * display name, serialized as given.
 */
using System.Data.SqlClient;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization;
namespace PelroRio.Services.RFQLOG_EQC
{
    [DataContract]
    public class OrderDisplayStatus_DC
    {
        [DataMember]
        public string Field_Value { get; set; }
        [DataMember]
        public string Field_DisplayAliasName { get; set; }
        [DataMember]
        public string Field_DisplayName { get; set; }
    }
}
