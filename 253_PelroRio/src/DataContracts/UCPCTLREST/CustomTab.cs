/*
 * Describes one custom tab entry with three strings, all marked IsRequired, so deserializing input
 * that omits any of them fails rather than leaving that property null.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.UCPCTLREST;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class CustomTab
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string FieldName { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string DisplayName { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Type { get; set; }
    }
}
