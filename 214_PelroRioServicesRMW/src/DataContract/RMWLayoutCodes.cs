/*
 * Wraps a single layout code string for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class RMWLayoutCodes
    {
        [DataMember]
        public string LayoutCode { get; set; }
    }
}
