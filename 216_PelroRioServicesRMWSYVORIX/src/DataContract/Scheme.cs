/*
 * Scheme record with a numeric code, a name and an alias, serialized in alphabetical member order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class Scheme
    {
        /// <summary>
        /// A long, so a missing element reads as 0.
        /// </summary>
        [DataMember]
        public long Scheme_Code { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Scheme_Alias { get; set; }
        }
}
