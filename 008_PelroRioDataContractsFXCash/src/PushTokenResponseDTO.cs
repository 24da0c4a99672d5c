/*
 * Returns a deal number as a long together with a queue name, under the default contract
 * namespace.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
    public class PushTokenResponseDTO
    {
        #region"Data Contracts"

        [DataMember]
        public long Deal_No { set; get; }

        [DataMember]
        public string QueueName { set; get; }
        #endregion
    }
}
