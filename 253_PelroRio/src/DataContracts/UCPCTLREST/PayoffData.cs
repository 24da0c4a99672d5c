/*
 * Pairs a template id string with a file image as raw bytes; both members are optional and may
 * arrive null.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.Services.UCPCTLREST;
namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class PayoffData
    {

        [DataMember(Order = 1)]
        public string Template_ID { get; set; }

        [DataMember(Order = 2)]
        public Byte[] File_Image { get; set; }
    }
}
