namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Namespace is part of the wire contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/16/APR/2018/FXCashPricerMetaDataRequestDTO")]
    public class FXCashPricerMetaDataRequestDTO
    {
        /// <summary>
        /// Gets or sets the type of entry mode.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string EntryMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the entity ID.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public long EntityId
        {
            get;
            set;
        }
    }
}
