/*
 * Data contract wrapping a single string member, CSANUM, for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class CSANumber
    {
        [DataMember]
        public string CSANUM { get; set; }
    }
}
