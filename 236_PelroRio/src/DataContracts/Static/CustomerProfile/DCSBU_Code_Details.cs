/*
 * Serializable pair of a data type label and its value, plus a misc string, exchanged through WCF
 * as a data contract.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    [DataContract]
    public class DCSBU_Code_Details
    {
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }

    }
}
