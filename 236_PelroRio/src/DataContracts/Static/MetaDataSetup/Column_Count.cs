/*
 * Wraps a single int column count as a data contract; an absent value deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Column_Count
    {
        [DataMember]
        public int intCOLUMN_COUNT
        {
            get;
            set;
        }
    }
}
