/*
 * Exchange record holding a short name and a long name as strings for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class Exchange
    {
        [DataMember]
        public string Exchange_Name { get; set; }

        [DataMember]
        public string Long_Name { get; set; }
    }
}
