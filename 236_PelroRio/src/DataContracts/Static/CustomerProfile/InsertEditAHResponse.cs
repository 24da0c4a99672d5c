/*
 * Pairs a boolean Response with an ErrorMessage string; when not set, Response defaults to false
 * and ErrorMessage to null.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class InsertEditAHResponse
    {
        [DataMember]
        public string ErrorMessage { get; set; }
        [DataMember]
        public bool  Response { get; set; }
    }
}
