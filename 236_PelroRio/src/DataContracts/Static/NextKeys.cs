/*
 * Holds a pair of long values, Next_Key and Max_Key, as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class NextKeys
    {
        [DataMember]
        public long Next_Key
        {
            get;
            set;
        }

        [DataMember]
        public long Max_Key
        {
            get;
            set;
        }

        /// <summary>
        /// DataContractSerializer does not run this constructor when it deserializes, so the
        /// constructor runs only for code that calls new NextKeys().
        /// </summary>
        public NextKeys()
        {
        }
    }
}
