/*
 * Wraps a single int record count; an absent value deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Record_Count
    {
        [DataMember]
        public int intRecord_Count
        {
            get;
            set;
        }
    }
}
