/*
 * Wraps a single Scheme_Code string in a WCF data contract so it can be serialized.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class DC_UDF_SchemeCode
    {
        [DataMember]
        public string Scheme_Code { get; set; }        
    }
}
