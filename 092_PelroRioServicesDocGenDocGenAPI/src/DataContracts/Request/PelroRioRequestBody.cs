/*
 * Product payload: a name plus an XML string of details that validation parses and SaveUCP stores.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Request
{
    [DataContract(Name="Body")]
    public class PelroRioRequestBody
    {
        [DataMember(Order=1, IsRequired = true)]
        public string ProductName { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string ProductDetailsXml { get; set; }

    }
}
