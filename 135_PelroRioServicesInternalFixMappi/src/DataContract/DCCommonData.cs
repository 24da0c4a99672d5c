/*
 * Holds one Data_Value entry from the Common_Data lookups.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InternalFixMappingDetails.DataContract
{
    public class DCCommonData
    {
        [DataMember(Order = 1)]
        public string Data_Value { get; set; }
    }
}
